namespace TALDEVIO
{
	partial class frmOptimize: System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grpOptimizeOn;
		private System.Windows.Forms.GroupBox grpOptions;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripSplitButton sbBtnClose;
		private System.Windows.Forms.ComboBox cboOptimizeOn;
		private System.Windows.Forms.NumericUpDown numericMin;
		private System.Windows.Forms.Label lblMin;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label lblOptimize;
		private System.Windows.Forms.NumericUpDown numericOptimize;
		private System.Windows.Forms.Label lblMax;
		private System.Windows.Forms.NumericUpDown numericMax;
		private System.Windows.Forms.Label lblOptimizeOptions;
		private System.Windows.Forms.TextBox txtKeyword;
		private System.Windows.Forms.Label lblKeyword;
		private System.Windows.Forms.TextBox txtKeywordDescription;
		private System.Windows.Forms.ToolStripSplitButton sbBtnOptimize;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptimize));
			this.grpOptimizeOn = new System.Windows.Forms.GroupBox();
			this.cboOptimizeOn = new System.Windows.Forms.ComboBox();
			this.grpOptions = new System.Windows.Forms.GroupBox();
			this.txtKeywordDescription = new System.Windows.Forms.TextBox();
			this.txtKeyword = new System.Windows.Forms.TextBox();
			this.lblKeyword = new System.Windows.Forms.Label();
			this.lblOptimizeOptions = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.lblOptimize = new System.Windows.Forms.Label();
			this.numericOptimize = new System.Windows.Forms.NumericUpDown();
			this.lblMax = new System.Windows.Forms.Label();
			this.numericMax = new System.Windows.Forms.NumericUpDown();
			this.lblMin = new System.Windows.Forms.Label();
			this.numericMin = new System.Windows.Forms.NumericUpDown();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.sbBtnClose = new System.Windows.Forms.ToolStripSplitButton();
			this.sbBtnOptimize = new System.Windows.Forms.ToolStripSplitButton();
			this.grpOptimizeOn.SuspendLayout();
			this.grpOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericOptimize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMin)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpOptimizeOn
			// 
			this.grpOptimizeOn.Controls.Add(this.cboOptimizeOn);
			this.grpOptimizeOn.Location = new System.Drawing.Point(10, 11);
			this.grpOptimizeOn.Name = "grpOptimizeOn";
			this.grpOptimizeOn.Size = new System.Drawing.Size(425, 58);
			this.grpOptimizeOn.TabIndex = 0;
			this.grpOptimizeOn.TabStop = false;
			this.grpOptimizeOn.Text = "Optimize On";
			// 
			// cboOptimizeOn
			// 
			this.cboOptimizeOn.BackColor = System.Drawing.SystemColors.Control;
			this.cboOptimizeOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboOptimizeOn.FormattingEnabled = true;
			this.cboOptimizeOn.Items.AddRange(new object[] {
				"Dimensional Lumber",
				"Innovative Rails"});
			this.cboOptimizeOn.Location = new System.Drawing.Point(63, 19);
			this.cboOptimizeOn.Name = "cboOptimizeOn";
			this.cboOptimizeOn.Size = new System.Drawing.Size(301, 21);
			this.cboOptimizeOn.TabIndex = 0;
			// 
			// grpOptions
			// 
			this.grpOptions.Controls.Add(this.txtKeywordDescription);
			this.grpOptions.Controls.Add(this.txtKeyword);
			this.grpOptions.Controls.Add(this.lblKeyword);
			this.grpOptions.Controls.Add(this.lblOptimizeOptions);
			this.grpOptions.Controls.Add(this.comboBox1);
			this.grpOptions.Controls.Add(this.lblOptimize);
			this.grpOptions.Controls.Add(this.numericOptimize);
			this.grpOptions.Controls.Add(this.lblMax);
			this.grpOptions.Controls.Add(this.numericMax);
			this.grpOptions.Controls.Add(this.lblMin);
			this.grpOptions.Controls.Add(this.numericMin);
			this.grpOptions.Location = new System.Drawing.Point(10, 75);
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.Size = new System.Drawing.Size(425, 134);
			this.grpOptions.TabIndex = 1;
			this.grpOptions.TabStop = false;
			this.grpOptions.Tag = "";
			this.grpOptions.Text = "Settings";
			// 
			// txtKeywordDescription
			// 
			this.txtKeywordDescription.BackColor = System.Drawing.SystemColors.Window;
			this.txtKeywordDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtKeywordDescription.Location = new System.Drawing.Point(176, 91);
			this.txtKeywordDescription.Multiline = true;
			this.txtKeywordDescription.Name = "txtKeywordDescription";
			this.txtKeywordDescription.ReadOnly = true;
			this.txtKeywordDescription.Size = new System.Drawing.Size(232, 29);
			this.txtKeywordDescription.TabIndex = 10;
			this.txtKeywordDescription.TabStop = false;
			this.txtKeywordDescription.Text = "Choose the Keyword that will Trigger any material to be Optimized";
			// 
			// txtKeyword
			// 
			this.txtKeyword.BackColor = System.Drawing.SystemColors.Control;
			this.txtKeyword.Location = new System.Drawing.Point(176, 64);
			this.txtKeyword.Name = "txtKeyword";
			this.txtKeyword.Size = new System.Drawing.Size(172, 20);
			this.txtKeyword.TabIndex = 9;
			// 
			// lblKeyword
			// 
			this.lblKeyword.AutoSize = true;
			this.lblKeyword.Location = new System.Drawing.Point(360, 67);
			this.lblKeyword.Name = "lblKeyword";
			this.lblKeyword.Size = new System.Drawing.Size(48, 13);
			this.lblKeyword.TabIndex = 8;
			this.lblKeyword.Text = "Keyword";
			// 
			// lblOptimizeOptions
			// 
			this.lblOptimizeOptions.AutoSize = true;
			this.lblOptimizeOptions.Location = new System.Drawing.Point(322, 24);
			this.lblOptimizeOptions.Name = "lblOptimizeOptions";
			this.lblOptimizeOptions.Size = new System.Drawing.Size(86, 13);
			this.lblOptimizeOptions.TabIndex = 7;
			this.lblOptimizeOptions.Text = "Optimize Options";
			// 
			// comboBox1
			// 
			this.comboBox1.BackColor = System.Drawing.SystemColors.Control;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] {
				"Innovative Rails",
				"Dimensional Lumber",
				"Other"});
			this.comboBox1.Location = new System.Drawing.Point(176, 21);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(140, 21);
			this.comboBox1.TabIndex = 6;
			// 
			// lblOptimize
			// 
			this.lblOptimize.AutoSize = true;
			this.lblOptimize.Location = new System.Drawing.Point(83, 21);
			this.lblOptimize.Name = "lblOptimize";
			this.lblOptimize.Size = new System.Drawing.Size(72, 13);
			this.lblOptimize.TabIndex = 5;
			this.lblOptimize.Text = "Optimal Value";
			// 
			// numericOptimize
			// 
			this.numericOptimize.BackColor = System.Drawing.SystemColors.Control;
			this.numericOptimize.Location = new System.Drawing.Point(13, 19);
			this.numericOptimize.Name = "numericOptimize";
			this.numericOptimize.Size = new System.Drawing.Size(64, 20);
			this.numericOptimize.TabIndex = 4;
			// 
			// lblMax
			// 
			this.lblMax.AutoSize = true;
			this.lblMax.Location = new System.Drawing.Point(83, 107);
			this.lblMax.Name = "lblMax";
			this.lblMax.Size = new System.Drawing.Size(81, 13);
			this.lblMax.TabIndex = 3;
			this.lblMax.Text = "Maximum Value";
			// 
			// numericMax
			// 
			this.numericMax.BackColor = System.Drawing.SystemColors.Control;
			this.numericMax.Location = new System.Drawing.Point(13, 105);
			this.numericMax.Name = "numericMax";
			this.numericMax.Size = new System.Drawing.Size(64, 20);
			this.numericMax.TabIndex = 2;
			// 
			// lblMin
			// 
			this.lblMin.AutoSize = true;
			this.lblMin.Location = new System.Drawing.Point(83, 81);
			this.lblMin.Name = "lblMin";
			this.lblMin.Size = new System.Drawing.Size(78, 13);
			this.lblMin.TabIndex = 1;
			this.lblMin.Text = "Minimum Value";
			// 
			// numericMin
			// 
			this.numericMin.BackColor = System.Drawing.SystemColors.Control;
			this.numericMin.Location = new System.Drawing.Point(13, 79);
			this.numericMin.Name = "numericMin";
			this.numericMin.Size = new System.Drawing.Size(64, 20);
			this.numericMin.TabIndex = 0;
			// 
			// statusStrip1
			// 
			this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.sbBtnClose,
				this.sbBtnOptimize});
			this.statusStrip1.Location = new System.Drawing.Point(0, 222);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(449, 22);
			this.statusStrip1.TabIndex = 177;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// sbBtnClose
			// 
			this.sbBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.sbBtnClose.Enabled = false;
			this.sbBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sbBtnClose.ForeColor = System.Drawing.Color.Red;
			this.sbBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("sbBtnClose.Image")));
			this.sbBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sbBtnClose.Name = "sbBtnClose";
			this.sbBtnClose.Size = new System.Drawing.Size(60, 20);
			this.sbBtnClose.Text = "Cancel";
			this.sbBtnClose.Visible = false;
			// 
			// sbBtnOptimize
			// 
			this.sbBtnOptimize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.sbBtnOptimize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sbBtnOptimize.ForeColor = System.Drawing.Color.Blue;
			this.sbBtnOptimize.Image = ((System.Drawing.Image)(resources.GetObject("sbBtnOptimize.Image")));
			this.sbBtnOptimize.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sbBtnOptimize.Margin = new System.Windows.Forms.Padding(10, 2, 0, 0);
			this.sbBtnOptimize.Name = "sbBtnOptimize";
			this.sbBtnOptimize.Size = new System.Drawing.Size(64, 20);
			this.sbBtnOptimize.Text = "Optimize";
			// 
			// frmOptimize
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(449, 244);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.grpOptions);
			this.Controls.Add(this.grpOptimizeOn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptimize";
			this.Text = "Optimizer";
			this.grpOptimizeOn.ResumeLayout(false);
			this.grpOptions.ResumeLayout(false);
			this.grpOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericOptimize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMin)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
