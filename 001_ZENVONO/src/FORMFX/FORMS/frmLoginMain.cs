/*
 * Shows a login dialog filled in with a user name, password, the two checkbox states and a
 * message, then hands what the user entered to the handlers of LogonAttemptEvent. The attempt
 * count given to the constructor goes unchanged into every event's arguments, so the caller does
 * its own counting. Handlers run while the dialog is still open, before setting DialogResult
 * closes it.
 */
using System;
using System.Windows.Forms;

namespace ZENVONO.FORMFX.FORMS
{
    /// <summary>
    /// Network login dialog shown by clsLogin: OK raises LogonAttemptEvent with the entered values
    /// and closes with DialogResult.OK; Cancel closes with DialogResult.Cancel and raises nothing.
    /// </summary>
    public partial class frmLoginMain : Form
    {
        /// <summary>
        /// Never changed here; it is only copied into each LogonAttemptEventArgs.
        /// </summary>
        private int m_NumberOfAttempts;

        public event LogonAttemptHandler LogonAttemptEvent;

        public frmLoginMain(string strUserName, string strPassword, bool blnRememberLogin, bool blnAutoLogin, int intNumberOfAttempts, string strMessage)
        {
            InitializeComponent();
            this.txtUserName.Text = strUserName;
            this.txtPassword.Text = strPassword;
            this.chkRememberLogin.Checked = blnRememberLogin;
            this.chkAutoLogin.Checked = blnAutoLogin;
            this.lblMessage.Text = strMessage;
            this.m_NumberOfAttempts = intNumberOfAttempts;
        }

        //------------------------------------------------------------
        private void btnOK_Click(object sender, EventArgs e)
        {
            LogonAttemptEventArgs args = new LogonAttemptEventArgs(this.m_NumberOfAttempts, this.txtUserName.Text, this.txtPassword.Text, this.chkRememberLogin.Checked, this.chkAutoLogin.Checked);
            // With no handler attached, OK still closes the dialog, and the entered values reach
            // no one but the caller reading the form.
            if (this.LogonAttemptEvent != null)
            {
                this.LogonAttemptEvent(this, args);
            }
            // Setting DialogResult on a modally shown form closes it; pressing Enter also lands
            // here because btnOK is the AcceptButton.
            this.DialogResult = DialogResult.OK;
        }

        //------------------------------------------------------------
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
