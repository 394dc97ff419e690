namespace Zenvono.QG {
    partial class frmSelect_List {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelect_List));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.btnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnOK = new System.Windows.Forms.ToolStripDropDownButton();
            this.lbl3P = new System.Windows.Forms.Label();
            this.txt3PSku = new System.Windows.Forms.TextBox();
            this.lblPOS = new System.Windows.Forms.Label();
            this.c1Grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.txt3PDescription = new System.Windows.Forms.TextBox();
            this.btnCancelOp = new System.Windows.Forms.ToolStripDropDownButton();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnCancelOp,
            this.btnOK});
            this.statusStrip1.Location = new System.Drawing.Point(0, 239);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(452, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // btnClose
            // 
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClose.ForeColor = System.Drawing.Color.Red;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.ShowDropDownArrow = false;
            this.btnClose.Size = new System.Drawing.Size(67, 20);
            this.btnClose.Text = "Don't Map";
            this.btnClose.ToolTipText = "No matching record, don't Map";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOK.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.Blue;
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Margin = new System.Windows.Forms.Padding(100, 2, 0, 0);
            this.btnOK.Name = "btnOK";
            this.btnOK.ShowDropDownArrow = false;
            this.btnOK.Size = new System.Drawing.Size(27, 20);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lbl3P
            // 
            this.lbl3P.AutoSize = true;
            this.lbl3P.Location = new System.Drawing.Point(12, 9);
            this.lbl3P.Name = "lbl3P";
            this.lbl3P.Size = new System.Drawing.Size(204, 13);
            this.lbl3P.TabIndex = 2;
            this.lbl3P.Text = "MAP 3rd Party Product (Sku | Description)";
            // 
            // txt3PSku
            // 
            this.txt3PSku.Location = new System.Drawing.Point(12, 25);
            this.txt3PSku.Name = "txt3PSku";
            this.txt3PSku.ReadOnly = true;
            this.txt3PSku.Size = new System.Drawing.Size(156, 20);
            this.txt3PSku.TabIndex = 3;
            this.txt3PSku.TabStop = false;
            // 
            // lblPOS
            // 
            this.lblPOS.AutoSize = true;
            this.lblPOS.Location = new System.Drawing.Point(12, 71);
            this.lblPOS.Name = "lblPOS";
            this.lblPOS.Size = new System.Drawing.Size(301, 13);
            this.lblPOS.TabIndex = 4;
            this.lblPOS.Text = "To following POS Product (Select 1 record from Grid, click OK)";
            // 
            // c1Grid
            // 
            this.c1Grid.AllowColMove = false;
            this.c1Grid.AllowColSelect = false;
            this.c1Grid.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1Grid.AlternatingRows = true;
            this.c1Grid.EmptyRows = true;
            this.c1Grid.ExtendRightColumn = true;
            this.c1Grid.GroupByCaption = "Drag a column header here to group by that column";
            this.c1Grid.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid.Images"))));
            this.c1Grid.Location = new System.Drawing.Point(12, 97);
            this.c1Grid.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
            this.c1Grid.Name = "c1Grid";
            this.c1Grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1Grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1Grid.PreviewInfo.ZoomFactor = 75D;
            this.c1Grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1Grid.PrintInfo.PageSettings")));
            this.c1Grid.Size = new System.Drawing.Size(433, 139);
            this.c1Grid.TabIndex = 5;
            this.c1Grid.Text = "c1TrueDBGrid1";
            this.c1Grid.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid_UnboundColumnFetch);
            this.c1Grid.PropBag = resources.GetString("c1Grid.PropBag");
            // 
            // txt3PDescription
            // 
            this.txt3PDescription.Location = new System.Drawing.Point(174, 25);
            this.txt3PDescription.Name = "txt3PDescription";
            this.txt3PDescription.ReadOnly = true;
            this.txt3PDescription.Size = new System.Drawing.Size(271, 20);
            this.txt3PDescription.TabIndex = 6;
            this.txt3PDescription.TabStop = false;
            // 
            // btnCancelOp
            // 
            this.btnCancelOp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCancelOp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelOp.ForeColor = System.Drawing.Color.DimGray;
            this.btnCancelOp.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelOp.Image")));
            this.btnCancelOp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancelOp.Margin = new System.Windows.Forms.Padding(100, 2, 0, 0);
            this.btnCancelOp.Name = "btnCancelOp";
            this.btnCancelOp.ShowDropDownArrow = false;
            this.btnCancelOp.Size = new System.Drawing.Size(103, 20);
            this.btnCancelOp.Text = "Cancel Operation";
            this.btnCancelOp.ToolTipText = "Stop Alias Mapping";
            this.btnCancelOp.Click += new System.EventHandler(this.btnCancelOp_Click);
            // 
            // frmSelect_List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(452, 261);
            this.Controls.Add(this.txt3PDescription);
            this.Controls.Add(this.c1Grid);
            this.Controls.Add(this.lblPOS);
            this.Controls.Add(this.txt3PSku);
            this.Controls.Add(this.lbl3P);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelect_List";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmSelect_List_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton btnClose;
        private System.Windows.Forms.ToolStripDropDownButton btnOK;
        private System.Windows.Forms.Label lbl3P;
        private System.Windows.Forms.TextBox txt3PSku;
        private System.Windows.Forms.Label lblPOS;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1Grid;
        private System.Windows.Forms.TextBox txt3PDescription;
        private System.Windows.Forms.ToolStripDropDownButton btnCancelOp;
    }
}
