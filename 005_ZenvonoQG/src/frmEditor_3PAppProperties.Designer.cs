namespace Zenvono.QG
{
    partial class frmEditor_3PAppProperties
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_3PAppProperties));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsBtnOK = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.lblDTools1 = new System.Windows.Forms.Label();
            this.lblPath = new System.Windows.Forms.Label();
            this.lblDTools2 = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.tsBtnOK});
            this.statusStrip1.Location = new System.Drawing.Point(0, 97);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(473, 22);
            this.statusStrip1.TabIndex = 36;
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
            this.tsBtnClose.Size = new System.Drawing.Size(43, 20);
            this.tsBtnClose.Text = "Cancel";
            this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
            // 
            // tsBtnOK
            // 
            this.tsBtnOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnOK.ForeColor = System.Drawing.Color.Blue;
            this.tsBtnOK.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnOK.Image")));
            this.tsBtnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnOK.Margin = new System.Windows.Forms.Padding(325, 2, 0, 0);
            this.tsBtnOK.Name = "tsBtnOK";
            this.tsBtnOK.ShowDropDownArrow = false;
            this.tsBtnOK.Size = new System.Drawing.Size(27, 20);
            this.tsBtnOK.Text = "OK";
            this.tsBtnOK.Click += new System.EventHandler(this.tsBtnOK_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(405, 48);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(61, 23);
            this.btnBrowse.TabIndex = 38;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(15, 22);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(451, 20);
            this.txtFile.TabIndex = 39;
            this.txtFile.TextChanged += new System.EventHandler(this.txtFile_TextChanged);
            // 
            // lblDTools1
            // 
            this.lblDTools1.AutoSize = true;
            this.lblDTools1.Location = new System.Drawing.Point(15, 58);
            this.lblDTools1.Name = "lblDTools1";
            this.lblDTools1.Size = new System.Drawing.Size(239, 13);
            this.lblDTools1.TabIndex = 40;
            this.lblDTools1.Text = "To use Registry settings leave Folder Path 'blank'";
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(15, 6);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(48, 13);
            this.lblPath.TabIndex = 41;
            this.lblPath.Text = "File Path";
            // 
            // lblDTools2
            // 
            this.lblDTools2.AutoSize = true;
            this.lblDTools2.Location = new System.Drawing.Point(15, 71);
            this.lblDTools2.Name = "lblDTools2";
            this.lblDTools2.Size = new System.Drawing.Size(255, 13);
            this.lblDTools2.TabIndex = 42;
            this.lblDTools2.Text = "Note: Wood.typ must exist in same folder as Sku.sku";
            // 
            // frmEditor_3PAppProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(473, 119);
            this.Controls.Add(this.lblDTools2);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.lblDTools1);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditor_3PAppProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "3rd Party App Properties";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditor_3PAppProperties_FormClosing);
            this.Load += new System.EventHandler(this.frmEditor_3PAppProperties_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Label lblDTools1;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.Label lblDTools2;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnOK;
    }
}
