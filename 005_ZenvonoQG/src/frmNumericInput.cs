/*
 * A modal prompt that asks for one number and returns it in the public field dblValue. OK, the
 * Enter key or the form's accept button stores the spinner value and closes the form, and Cancel
 * stores -1.0. Passing false for ReturnDoubleYN makes the spinner show whole numbers only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvono.QG 
{
    public class frmNumericInput : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Button btnClose;
        
        /// <summary>
        /// Set to 1.0 on Load. The spinner's minimum is left at its default of 0, so -1.0 can only
        /// come from Cancel.
        /// </summary>
        public double dblValue;

        public frmNumericInput(string Title, bool ReturnDoubleYN)
        {
            // Title first: Mono leaves room for a caption bar only if the form has a title when its border is set.
            this.Text = Title;
            InitializeComponent();
            // Don't forget the Cancel button
            this.CancelButton = this.btnClose;
            this.AcceptButton = this.btnOK;
            if (!ReturnDoubleYN)
            {
                // The designer sets two decimal places, and this line overrides that to zero.
                numericUpDown1.DecimalPlaces = 0;
            }
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.btnOK = new System.Windows.Forms.Button();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Window;
            this.btnOK.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnOK.Location = new System.Drawing.Point(128, 40);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(40, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.BackColor = System.Drawing.SystemColors.Control;
            this.numericUpDown1.DecimalPlaces = 2;
            this.numericUpDown1.Location = new System.Drawing.Point(48, 8);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(96, 20);
            this.numericUpDown1.TabIndex = 0;
            this.numericUpDown1.ThousandsSeparator = true;
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown1_KeyPress);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Window;
            this.btnClose.ForeColor = System.Drawing.Color.Red;
            this.btnClose.Location = new System.Drawing.Point(8, 40);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(48, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmNumericInput
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(178, 66);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmNumericInput";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmNumericInput_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);

		}
		
        private void frmNumericInput_Load(object sender, System.EventArgs e)
        {
            dblValue = 1.0;
            numericUpDown1.Value = (decimal)dblValue;
        }
		
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            ProcessValue();
        }
		
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            dblValue = -1.0;
            Close();
        }
		
        private void numericUpDown1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter typed in the spinner calls ProcessValue directly, on top of the AcceptButton
            // set in the constructor.
            if(e.KeyChar == (char)Keys.Enter)
            {
                ProcessValue();
            }
        }
		
        private void ProcessValue()
        {
            // The spinner's maximum is 999999, so the cast to double always fits.
            dblValue = (double)numericUpDown1.Value;
            Close();
        }
    } //CLASS
} //NAMESPACE
