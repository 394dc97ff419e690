namespace LorvaFen
{
    partial class frmMain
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

        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.BtnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnRun = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnBrowseFTP = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnLOG = new System.Windows.Forms.ToolStripDropDownButton();
            this.tbLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblPOS = new System.Windows.Forms.Label();
            this.lblSource = new System.Windows.Forms.Label();
            this.lblFilter = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnClose,
            this.btnRun,
            this.btnOptions,
            this.btnBrowseFTP,
            this.btnLOG,
            this.tbLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 96);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(494, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // BtnClose
            // 
            this.BtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnClose.ForeColor = System.Drawing.Color.Red;
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.ShowDropDownArrow = false;
            this.BtnClose.Size = new System.Drawing.Size(42, 20);
            this.BtnClose.Text = "Close";
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // btnRun
            // 
            this.btnRun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnRun.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRun.ForeColor = System.Drawing.Color.Green;
            this.btnRun.Name = "btnRun";
            this.btnRun.ShowDropDownArrow = false;
            this.btnRun.Size = new System.Drawing.Size(78, 20);
            this.btnRun.Text = "Run Update";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnOptions
            // 
            this.btnOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOptions.ForeColor = System.Drawing.Color.Teal;
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.ShowDropDownArrow = false;
            this.btnOptions.Size = new System.Drawing.Size(56, 20);
            this.btnOptions.Text = "Options";
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // btnBrowseFTP
            // 
            this.btnBrowseFTP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnBrowseFTP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseFTP.ForeColor = System.Drawing.Color.Teal;
            this.btnBrowseFTP.Name = "btnBrowseFTP";
            this.btnBrowseFTP.ShowDropDownArrow = false;
            this.btnBrowseFTP.Size = new System.Drawing.Size(76, 20);
            this.btnBrowseFTP.Text = "Browse FTP";
            this.btnBrowseFTP.Click += new System.EventHandler(this.btnBrowseFTP_Click);
            // 
            // btnLOG
            // 
            this.btnLOG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnLOG.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLOG.ForeColor = System.Drawing.Color.Teal;
            this.btnLOG.Name = "btnLOG";
            this.btnLOG.ShowDropDownArrow = false;
            this.btnLOG.Size = new System.Drawing.Size(64, 20);
            this.btnLOG.Text = "View LOG";
            this.btnLOG.Click += new System.EventHandler(this.btnLOG_Click);
            // 
            // tbLabel2
            // 
            this.tbLabel2.Name = "tbLabel2";
            this.tbLabel2.Size = new System.Drawing.Size(0, 17);
            // 
            // lblPOS
            // 
            this.lblPOS.AutoSize = true;
            this.lblPOS.Location = new System.Drawing.Point(12, 12);
            this.lblPOS.Name = "lblPOS";
            this.lblPOS.Size = new System.Drawing.Size(32, 13);
            this.lblPOS.TabIndex = 1;
            this.lblPOS.Text = "POS:";
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(12, 36);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(44, 13);
            this.lblSource.TabIndex = 2;
            this.lblSource.Text = "Source:";
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(12, 60);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(82, 13);
            this.lblFilter.TabIndex = 3;
            this.lblFilter.Text = "Customer Filter:";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 118);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.lblPOS);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MilaFen";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton BtnClose;
        private System.Windows.Forms.ToolStripDropDownButton btnRun;
        private System.Windows.Forms.ToolStripDropDownButton btnOptions;
        private System.Windows.Forms.ToolStripDropDownButton btnBrowseFTP;
        private System.Windows.Forms.ToolStripDropDownButton btnLOG;
        private System.Windows.Forms.ToolStripStatusLabel tbLabel2;
        private System.Windows.Forms.Label lblPOS;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Label lblFilter;
    }
}
