using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvono.QG 
{
    /// <summary>
    /// Modal dialog that asks for one line of text (a name, a password, an address, a search
    /// string). After it closes, read InputName: the text entered on OK or Enter, or the
    /// returnStringValidation value given to the constructor after Cancel or Escape (callers
    /// that pass "" treat an empty name as a cancel). When the two radio captions are given,
    /// iRBtnID tells which of the two was chosen (1 or 2).
    /// </summary>
    public class frmStringInput : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.RadioButton rbtn1;
        private System.Windows.Forms.RadioButton rbtn2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;

        private string m_strCancelValue;

        /// <summary>
        /// The entered text after OK or Enter; the cancel value after Cancel or Escape.
        /// </summary>
        public string InputName;

        /// <summary>
        /// 1 when the first radio button is checked (the default), 2 for the second.
        /// </summary>
        public int iRBtnID;

        public frmStringInput(string InputString, string Title, string LabelText, string returnStringValidation, bool PasswordYN, string strRadioBtn1, string strRadioBtn2)
        {
            // Title first: Mono leaves room for a caption bar only if the form has a title when its border is set.
            this.Text = Title;
            InitializeComponent();
            // Don't forget the Cancel button
            this.CancelButton = this.btnClose;
            this.AcceptButton = this.btnOK;

            m_strCancelValue = returnStringValidation;
            InputName = m_strCancelValue;
            iRBtnID = 1;

            txtInput.Text = InputString;
            lblText.Text = LabelText;
            if (PasswordYN)
            {
                txtInput.PasswordChar = '*';
            }
            // The radio pair is shown only when both captions are given.
            if (!string.IsNullOrEmpty(strRadioBtn1) && !string.IsNullOrEmpty(strRadioBtn2))
            {
                rbtn1.Text = strRadioBtn1;
                rbtn2.Text = strRadioBtn2;
                rbtn1.Visible = true;
                rbtn2.Visible = true;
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
            this.lblText = new System.Windows.Forms.Label();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.rbtn1 = new System.Windows.Forms.RadioButton();
            this.rbtn2 = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(8, 8);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(320, 16);
            this.lblText.TabIndex = 4;
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(8, 28);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(320, 20);
            this.txtInput.TabIndex = 0;
            // 
            // rbtn1
            // 
            this.rbtn1.Checked = true;
            this.rbtn1.Location = new System.Drawing.Point(8, 54);
            this.rbtn1.Name = "rbtn1";
            this.rbtn1.Size = new System.Drawing.Size(150, 20);
            this.rbtn1.TabIndex = 1;
            this.rbtn1.TabStop = true;
            this.rbtn1.Visible = false;
            // 
            // rbtn2
            // 
            this.rbtn2.Location = new System.Drawing.Point(168, 54);
            this.rbtn2.Name = "rbtn2";
            this.rbtn2.Size = new System.Drawing.Size(150, 20);
            this.rbtn2.TabIndex = 2;
            this.rbtn2.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Window;
            this.btnOK.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnOK.Location = new System.Drawing.Point(280, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(48, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Window;
            this.btnClose.ForeColor = System.Drawing.Color.Red;
            this.btnClose.Location = new System.Drawing.Point(8, 80);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(48, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmStringInput
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(336, 108);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rbtn2);
            this.Controls.Add(this.rbtn1);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmStringInput";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            InputName = txtInput.Text;
            iRBtnID = rbtn2.Checked ? 2 : 1;
            Close();
        }
		
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            InputName = m_strCancelValue;
            Close();
        }
    } //CLASS
} //NAMESPACE
