namespace Zenvono.QG
{
	partial class frmEditor_ConsolidatedProductPrices
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_ConsolidatedProductPrices));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.c1Grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.txtLabel = new System.Windows.Forms.TextBox();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Grid)).BeginInit();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsBtnClose});
			this.statusStrip1.Location = new System.Drawing.Point(0, 443);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(652, 22);
			this.statusStrip1.TabIndex = 37;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tsBtnClose
			// 
			this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
			this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnClose.Image")));
			this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnClose.Name = "tsBtnClose";
			this.tsBtnClose.ShowDropDownArrow = false;
			this.tsBtnClose.Size = new System.Drawing.Size(37, 20);
			this.tsBtnClose.Text = "Close";
			this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
			// 
			// c1Grid
			// 
			this.c1Grid.AllowColSelect = false;
			this.c1Grid.AllowFilter = false;
			this.c1Grid.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
			this.c1Grid.AllowSort = false;
			this.c1Grid.AlternatingRows = true;
			this.c1Grid.EmptyRows = true;
			this.c1Grid.ExtendRightColumn = true;
			this.c1Grid.GroupByCaption = "Drag a column header here to group by that column";
			this.c1Grid.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid.Images"))));
			this.c1Grid.Location = new System.Drawing.Point(5, 55);
			this.c1Grid.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
			this.c1Grid.Name = "c1Grid";
			this.c1Grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1Grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1Grid.PreviewInfo.ZoomFactor = 75D;
			this.c1Grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1Grid.PrintInfo.PageSettings")));
			this.c1Grid.Size = new System.Drawing.Size(635, 385);
			this.c1Grid.TabAcrossSplits = true;
			this.c1Grid.TabAction = C1.Win.C1TrueDBGrid.TabActionEnum.ColumnNavigation;
			this.c1Grid.TabIndex = 40;
			this.c1Grid.Text = "c1TrueDBGrid1";
			this.c1Grid.WrapCellPointer = true;
			this.c1Grid.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1Grid_BeforeColUpdate);
			this.c1Grid.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid_UnboundColumnFetch);
			this.c1Grid.PropBag = resources.GetString("c1Grid.PropBag");
			// 
			// txtLabel
			// 
			this.txtLabel.BackColor = System.Drawing.SystemColors.Window;
			this.txtLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtLabel.Location = new System.Drawing.Point(5, 12);
			this.txtLabel.Multiline = true;
			this.txtLabel.Name = "txtLabel";
			this.txtLabel.ReadOnly = true;
			this.txtLabel.Size = new System.Drawing.Size(635, 32);
			this.txtLabel.TabIndex = 41;
			this.txtLabel.Text = resources.GetString("txtLabel.Text");
			this.txtLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// frmEditor_ConsolidatedProductPrices
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(652, 465);
			this.Controls.Add(this.txtLabel);
			this.Controls.Add(this.c1Grid);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditor_ConsolidatedProductPrices";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Consolidated Product Price Editor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditor_ConsolidatedProductPrices_FormClosing);
			this.Load += new System.EventHandler(this.frmEditor_ConsolidatedProductPrices_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Grid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1Grid;
		private System.Windows.Forms.TextBox txtLabel;
	}
}
