namespace Zenvono.QG
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using C1.Win.C1TrueDBGrid;

	partial class frmEditor_Products : System.Windows.Forms.Form
	{

		
		//Required designer variable.
		
		private System.ComponentModel.IContainer components = null;
		private StatusStrip statusStrip1;
		private ToolStripDropDownButton tsBtnClose;
		
		private ToolStripStatusLabel tsLabel1;
		private ToolStrip toolStrip1;
		private ToolStripButton tsBtnSave;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridMain;
		private ToolStripButton tsBtnSearch;
		private ToolStripButton tsBtnSort;
		private ToolStripButton tsBtnFilter;
		
		private ToolStripStatusLabel tsLabel2;
		
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		
		private void InitializeComponent ()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEditor_Products));

			statusStrip1 = new System.Windows.Forms.StatusStrip();
			tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			tsLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			toolStrip1 = new System.Windows.Forms.ToolStrip();
			tsBtnSave = new System.Windows.Forms.ToolStripButton();
			tsBtnSearch = new System.Windows.Forms.ToolStripButton();
			tsBtnSort = new System.Windows.Forms.ToolStripButton();
			tsBtnFilter = new System.Windows.Forms.ToolStripButton();
			c1GridMain = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.statusStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.c1GridMain).BeginInit();
			this.SuspendLayout();
			//
			//statusStrip1
			//
			this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.tsBtnClose, this.tsLabel1, this.tsLabel2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 457);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(588, 22);
			this.statusStrip1.TabIndex = 34;
			this.statusStrip1.Text = "statusStrip1";
			//
			//tsBtnClose
			//
			this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
			this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnClose.Image")));
			this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnClose.Name = "tsBtnClose";
			this.tsBtnClose.ShowDropDownArrow = false;
			this.tsBtnClose.Size = new System.Drawing.Size(41, 20);
			this.tsBtnClose.Text = "Close";
			this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
			//
			//tsLabel1
			//
			this.tsLabel1.ForeColor = System.Drawing.Color.Blue;
			this.tsLabel1.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Size = new System.Drawing.Size(0, 17);
			//
			//tsLabel2
			//
			this.tsLabel2.ForeColor = System.Drawing.Color.Red;
			this.tsLabel2.Name = "tsLabel2";
			this.tsLabel2.Size = new System.Drawing.Size(0, 17);
			//
			//toolStrip1
			//
			this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.tsBtnSave, this.tsBtnSearch, this.tsBtnSort, this.tsBtnFilter});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(588, 25);
			this.toolStrip1.TabIndex = 37;
			this.toolStrip1.Text = "toolStrip1";
			//
			//tsBtnSave
			//
			this.tsBtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnSave.Image")));
			this.tsBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnSave.Name = "tsBtnSave";
			this.tsBtnSave.Size = new System.Drawing.Size(23, 22);
			this.tsBtnSave.Text = "Save";
			this.tsBtnSave.Click += new System.EventHandler(this.tsBtnSave_Click);
			//
			//tsBtnSearch
			//
			this.tsBtnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnSearch.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnSearch.Image")));
			this.tsBtnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnSearch.Margin = new System.Windows.Forms.Padding(100, 1, 0, 2);
			this.tsBtnSearch.Name = "tsBtnSearch";
			this.tsBtnSearch.Size = new System.Drawing.Size(23, 22);
			this.tsBtnSearch.Text = "Search";
			this.tsBtnSearch.ToolTipText = "Search for a record";
			this.tsBtnSearch.Click += new System.EventHandler(this.tsBtnSearch_Click);
			//
			//tsBtnSort
			//
			this.tsBtnSort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnSort.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnSort.Image")));
			this.tsBtnSort.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnSort.Name = "tsBtnSort";
			this.tsBtnSort.Size = new System.Drawing.Size(23, 22);
			this.tsBtnSort.Text = "Sort";
			this.tsBtnSort.ToolTipText = "Sort records";
			this.tsBtnSort.Click += new System.EventHandler(this.tsBtnSort_Click);
			//
			//tsBtnFilter
			//
			this.tsBtnFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnFilter.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnFilter.Image")));
			this.tsBtnFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnFilter.Name = "tsBtnFilter";
			this.tsBtnFilter.Size = new System.Drawing.Size(23, 22);
			this.tsBtnFilter.Text = "Filter";
			this.tsBtnFilter.ToolTipText = "Filter  records";
			this.tsBtnFilter.Click += new System.EventHandler(this.tsBtnFilter_Click);
			//
			//c1GridMain
			//
			this.c1GridMain.AllowColSelect = false;
			this.c1GridMain.AllowFilter = false;
			this.c1GridMain.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
			this.c1GridMain.AllowSort = false;
			this.c1GridMain.AlternatingRows = true;
			this.c1GridMain.EmptyRows = true;
			this.c1GridMain.ExtendRightColumn = true;
			this.c1GridMain.GroupByCaption = "Drag a column header here to group by that column";
			this.c1GridMain.Images.Add((System.Drawing.Image)resources.GetObject("c1GridMain.Images"));
			this.c1GridMain.Location = new System.Drawing.Point(0, 28);
			this.c1GridMain.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
			this.c1GridMain.Name = "c1GridMain";
			this.c1GridMain.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1GridMain.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1GridMain.PreviewInfo.ZoomFactor = 75;
			this.c1GridMain.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1GridMain.PrintInfo.PageSettings");
			this.c1GridMain.Size = new System.Drawing.Size(588, 427);
			this.c1GridMain.TabAcrossSplits = true;
			this.c1GridMain.TabAction = C1.Win.C1TrueDBGrid.TabActionEnum.ColumnNavigation;
			this.c1GridMain.TabIndex = 38;
			this.c1GridMain.Text = "c1TrueDBGrid1";
			this.c1GridMain.WrapCellPointer = true;
			this.c1GridMain.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.c1GridMain_RowColChange);
			this.c1GridMain.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridMain_UnboundColumnFetch);
			this.c1GridMain.ButtonClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1GridMain_ButtonClick);
			this.c1GridMain.ComboSelect += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1GridMain_ComboSelect);
			this.c1GridMain.FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(this.c1GridMain_FetchCellStyle);
			this.c1GridMain.PropBag = resources.GetString("c1GridMain.PropBag");
			//
			//frmEditor_Products
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.ClientSize = new System.Drawing.Size(588, 479);
			this.Controls.Add(this.c1GridMain);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditor_Products";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Product Editor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditor_Products_FormClosing);
			this.Load += new System.EventHandler(this.frmEditor_Products_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.c1GridMain).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
