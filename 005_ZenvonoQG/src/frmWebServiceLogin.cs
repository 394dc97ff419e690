/*
 * Modal login prompt whose results are read from its public fields after it closes, not from
 * DialogResult. OK copies the trimmed name and the password as typed. Cancel, Escape or any other
 * close leaves the "CANCEL" marker and the empty password set in the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvono.QG
{
    /// <summary>
    /// Asks for the web portal login when the database holds none (clsMVP_Upload). After it closes,
    /// read strLoginName and strLoginPswrd: the values entered on OK, or strLoginName = "CANCEL"
    /// (and an empty password) after Cancel or Escape.
    /// </summary>
    public class frmWebServiceLogin : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblLoginName;
        private System.Windows.Forms.TextBox txtLoginName;
        private System.Windows.Forms.Label lblLoginPswrd;
        private System.Windows.Forms.TextBox txtLoginPswrd;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// The login name entered on OK; "CANCEL" after Cancel.
        /// </summary>
        public string strLoginName;

        /// <summary>
        /// The password entered on OK; empty after Cancel.
        /// </summary>
        public string strLoginPswrd;

        public frmWebServiceLogin(string strTitle)
        {
            InitializeComponent();
            this.Text = strTitle;
            this.CancelButton = this.btnClose;
            // Enter clicks OK and Escape clicks Cancel; with ControlBox off, these two buttons are
            // the only close controls on the window.
            this.AcceptButton = this.btnOK;

            // Closing the window any other way than OK counts as a cancel.
            strLoginName = "CANCEL";
            strLoginPswrd = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblLoginName = new System.Windows.Forms.Label();
            this.txtLoginName = new System.Windows.Forms.TextBox();
            this.lblLoginPswrd = new System.Windows.Forms.Label();
            this.txtLoginPswrd = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLoginName
            // 
            this.lblLoginName.Location = new System.Drawing.Point(8, 8);
            this.lblLoginName.Name = "lblLoginName";
            this.lblLoginName.Size = new System.Drawing.Size(320, 16);
            this.lblLoginName.TabIndex = 4;
            this.lblLoginName.Text = "Login Name";
            // 
            // txtLoginName
            // 
            this.txtLoginName.Location = new System.Drawing.Point(8, 26);
            this.txtLoginName.Name = "txtLoginName";
            this.txtLoginName.Size = new System.Drawing.Size(320, 20);
            this.txtLoginName.TabIndex = 0;
            // 
            // lblLoginPswrd
            // 
            this.lblLoginPswrd.Location = new System.Drawing.Point(8, 54);
            this.lblLoginPswrd.Name = "lblLoginPswrd";
            this.lblLoginPswrd.Size = new System.Drawing.Size(320, 16);
            this.lblLoginPswrd.TabIndex = 5;
            this.lblLoginPswrd.Text = "Password";
            // 
            // txtLoginPswrd
            // 
            this.txtLoginPswrd.Location = new System.Drawing.Point(8, 72);
            this.txtLoginPswrd.Name = "txtLoginPswrd";
            this.txtLoginPswrd.PasswordChar = '*';
            this.txtLoginPswrd.Size = new System.Drawing.Size(320, 20);
            this.txtLoginPswrd.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Window;
            this.btnOK.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnOK.Location = new System.Drawing.Point(280, 102);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(48, 20);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Window;
            this.btnClose.ForeColor = System.Drawing.Color.Red;
            this.btnClose.Location = new System.Drawing.Point(8, 102);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(48, 20);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmWebServiceLogin
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(336, 130);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtLoginPswrd);
            this.Controls.Add(this.lblLoginPswrd);
            this.Controls.Add(this.txtLoginName);
            this.Controls.Add(this.lblLoginName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWebServiceLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Login";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the name is trimmed, so spaces around the password are kept as typed. An empty
            // name is accepted and returned as "".
            strLoginName = txtLoginName.Text.Trim();
            strLoginPswrd = txtLoginPswrd.Text;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Sets the cancel marker again, so a name typed before Cancel is not passed back.
            strLoginName = "CANCEL";
            strLoginPswrd = "";
            this.Close();
        }
    }
}
