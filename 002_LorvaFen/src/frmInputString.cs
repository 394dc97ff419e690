/*
 * Prompt form that collects one non-empty string. The constructor sets the caption, label and
 * note, and Load clears the box and masks typing with '*' when asked. The caller reads
 * strReturnValue after the form closes: the typed text after OK, or "" after Cancel or any other
 * close.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using C1.C1Excel;

namespace LorvaFen
{
    public partial class frmInputString : Form
    {
        private const string CLASS_TITLE = "Input String";

        /// <summary>
        /// Only masks what is shown; strReturnValue still receives the plain text.
        /// </summary>
        protected bool m_EncryptTextYN;
        protected string m_strMsg;

        private clsMessaging objMsg;

        /// <summary>
        /// Set to "" in Load so a close without OK leaves it empty.
        /// </summary>
        public string strReturnValue;

        public frmInputString(string strTitle, string strLabel, string strNote, bool EncryptTextYN)
        {
            InitializeComponent();
            objMsg = new clsMessaging();
            this.Text = strTitle;
            this.lblTitle.Text = strLabel;
            this.lblMsg.Text = strNote;
            m_EncryptTextYN = EncryptTextYN; 
        } // end New

        private void frmInputString_Load(object sender, EventArgs e)
        {
            try
            {
                strReturnValue = "";
                this.txtInput.Text = strReturnValue;
                if (m_EncryptTextYN) { this.txtInput.PasswordChar = '*'; }            
            }
            catch (Exception exMsg)
            {
                objMsg.displayMessage(exMsg.Message, CLASS_TITLE + ":Load", true, true);
            }
        } //end frInputString_Load

        private void btnExit_Click(object sender, EventArgs e)
        {
            strReturnValue = "";
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Empty input shows a notice, not logged, and returns without closing, so the user can
            // retry.
            if (this.txtInput.Text.Length == 0)
            {
                string strMsg = "String Input required." + "\nOperation Cancelled !";
                objMsg.displayMessage(strMsg, "Enter String Value", false, false);
                return;
            }
            else
            {
                strReturnValue = this.txtInput.Text;
            }
            this.Close();
        } // end btnOK_Click

        private void txtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter goes through btnOK so the same empty-input check applies.
                if (e.KeyChar == (char)13)
                {
                    this.btnOK.PerformClick();
                }
            }
            catch (Exception exMsg)
            {
                objMsg.displayMessage(exMsg.Message, CLASS_TITLE + ":Input (KP)", true, true);
            }
        } // end txtInput_KeyPress

   } // end frmInputString
} // end LorvaFen
