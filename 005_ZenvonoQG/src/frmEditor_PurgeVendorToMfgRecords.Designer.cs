namespace Zenvono.QG
{
    partial class frmEditor_PurgeVendorToMfgRecords
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_PurgeVendorToMfgRecords));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsBtnDelete = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.c1Grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lblFilterCategory = new System.Windows.Forms.ToolStripLabel();
            this.cboFilterByCategory = new System.Windows.Forms.ToolStripComboBox();
            this.btnUnSelectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.tsBtnDelete,
            this.tsLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 554);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(780, 26);
            this.statusStrip1.TabIndex = 71;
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
            this.tsBtnClose.Size = new System.Drawing.Size(44, 24);
            this.tsBtnClose.Text = "Close";
            this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // tsBtnDelete
            // 
            this.tsBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnDelete.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnDelete.Image")));
            this.tsBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnDelete.Margin = new System.Windows.Forms.Padding(50, 2, 0, 0);
            this.tsBtnDelete.Name = "tsBtnDelete";
            this.tsBtnDelete.ShowDropDownArrow = false;
            this.tsBtnDelete.Size = new System.Drawing.Size(60, 24);
            this.tsBtnDelete.Text = "PURGE";
            this.tsBtnDelete.ToolTipText = "Deletes selected records";
            this.tsBtnDelete.Click += new System.EventHandler(this.tsBtnDelete_Click);
            // 
            // tsLabel1
            // 
            this.tsLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsLabel1.ForeColor = System.Drawing.Color.Blue;
            this.tsLabel1.Margin = new System.Windows.Forms.Padding(50, 3, 0, 2);
            this.tsLabel1.Name = "tsLabel1";
            this.tsLabel1.Size = new System.Drawing.Size(0, 21);
            // 
            // c1Grid
            // 
            this.c1Grid.AlternatingRows = true;
            this.c1Grid.EmptyRows = true;
            this.c1Grid.ExtendRightColumn = true;
            this.c1Grid.GroupByCaption = "Drag a column header here to group by that column";
            this.c1Grid.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid.Images"))));
            this.c1Grid.Location = new System.Drawing.Point(7, 90);
            this.c1Grid.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.c1Grid.Name = "c1Grid";
            this.c1Grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1Grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1Grid.PreviewInfo.ZoomFactor = 75D;
            this.c1Grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1Grid.PrintInfo.PageSettings")));
            this.c1Grid.Size = new System.Drawing.Size(757, 446);
            this.c1Grid.TabIndex = 78;
            this.c1Grid.Text = "c1TrueDBGrid1";
            this.c1Grid.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid_UnboundColumnFetch);
            this.c1Grid.PropBag = resources.GetString("c1Grid.PropBag");
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblFilterCategory,
            this.cboFilterByCategory});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(780, 28);
            this.toolStrip1.TabIndex = 79;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // lblFilterCategory
            // 
            this.lblFilterCategory.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.lblFilterCategory.Name = "lblFilterCategory";
            this.lblFilterCategory.Size = new System.Drawing.Size(93, 25);
            this.lblFilterCategory.Text = "Filter by Mfg";
            // 
            // cboFilterByCategory
            // 
            this.cboFilterByCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFilterByCategory.DropDownWidth = 150;
            this.cboFilterByCategory.Name = "cboFilterByCategory";
            this.cboFilterByCategory.Size = new System.Drawing.Size(199, 28);
            this.cboFilterByCategory.SelectedIndexChanged += new System.EventHandler(this.cboFilterByCategory_SelectedIndexChanged);
            // 
            // btnUnSelectAll
            // 
            this.btnUnSelectAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnUnSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUnSelectAll.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnUnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnUnSelectAll.Image")));
            this.btnUnSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUnSelectAll.Location = new System.Drawing.Point(640, 53);
            this.btnUnSelectAll.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnUnSelectAll.Name = "btnUnSelectAll";
            this.btnUnSelectAll.Size = new System.Drawing.Size(124, 30);
            this.btnUnSelectAll.TabIndex = 81;
            this.btnUnSelectAll.Text = "unSelect All";
            this.btnUnSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUnSelectAll.UseVisualStyleBackColor = false;
            this.btnUnSelectAll.Click += new System.EventHandler(this.btnUnSelectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectAll.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.Image")));
            this.btnSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectAll.Location = new System.Drawing.Point(7, 53);
            this.btnSelectAll.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(105, 30);
            this.btnSelectAll.TabIndex = 80;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // frmEditor_PurgeVendorToMfgRecords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(780, 580);
            this.Controls.Add(this.btnUnSelectAll);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.c1Grid);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditor_PurgeVendorToMfgRecords";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Purge Record Editor - Vendor to Mfg Skus";
            this.Load += new System.EventHandler(this.frmEditor_PurgeRecords_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
        private System.Windows.Forms.ToolStripStatusLabel tsLabel1;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1Grid;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel lblFilterCategory;
        private System.Windows.Forms.ToolStripComboBox cboFilterByCategory;
        private System.Windows.Forms.Button btnUnSelectAll;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnDelete;
    }
}
