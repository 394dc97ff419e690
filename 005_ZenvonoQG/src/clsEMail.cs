/*
 * Collects SMTP settings and message fields through properties, then sends one e-mail. SEND calls
 * Validate, builds a MailMessage with an optional file attachment, and hands it to an SmtpClient.
 * The constructor creates the Misc helper and then resets every field through ClearMembers, so
 * strings start empty rather than null and the port starts at 25. Validate reports the first
 * problem in a message box and returns false. It also writes a default subject and body back into
 * the fields. Exceptions are caught in each method and shown through Misc.displayMessage, so SEND
 * never throws to its caller and returns no result.
 */
using ZENVONO;
using System;
using System.Net.Mail;
using System.IO;
using System.Windows.Forms;

namespace Zenvono.QG
{
    class clsEMail
    {
        /// <summary>
        /// Prefix for the displayMessage titles, combined with a method tag such as ":Send" to give
        /// "C_EMail:Send".
        /// </summary>
        private const string MSG_TITLE = "C_EMail";
        /*
         * This class provides a means of sending E-Mails.
        */
        protected bool m_IncludeAttachmentYN;
        protected bool m_RequiresAuthenticationYN;
        protected int m_iPort;
        protected string m_strHost;
        protected string m_strUserName;
        protected string m_strUserPassword;
        protected string m_strEMail_To;
        protected string m_strEMail_From;
        protected string m_strEMail_Subject;
        protected string m_strEMail_Body;
        protected string m_strAttachedFile;
        /// <summary>
        /// Holds the text of the last message box or error shown by Validate or SEND.
        /// </summary>
        protected string m_strMsg;

        /// <summary>
        /// Must exist before ClearMembers runs, because ClearMembers' catch block reports through
        /// it.
        /// </summary>
        protected Misc objMisc;

        public clsEMail()
        {
            objMisc = new Misc();
            // Runs after objMisc is created so that an error raised here can still be displayed.
            ClearMembers();
        }

        #region Initialization methods
        public bool RequiresAuthenticationYN
        {
            get { return this.m_RequiresAuthenticationYN; }
            set { this.m_RequiresAuthenticationYN = value; }
        }
        public bool IncludeAttachmentYN
        {
            get { return this.m_IncludeAttachmentYN; }
            set { this.m_IncludeAttachmentYN = value; }
        }
        public int iPort
        {
            get { return this.m_iPort; }
            set { this.m_iPort = value; }
        }
        public string strHost
        {
            get { return this.m_strHost; }
            set { this.m_strHost = value; }
        }
        public string strUserName
        {
            get { return this.m_strUserName; }
            set { this.m_strUserName = value; }
        }
        public string strUserPassword
        {
            get { return this.m_strUserPassword; }
            set { this.m_strUserPassword = value; }
        }
        public string strEMail_To
        {
            get { return this.m_strEMail_To; }
            set { this.m_strEMail_To = value; }
        }
        public string strEMail_From
        {
            get { return this.m_strEMail_From; }
            set { this.m_strEMail_From = value; }
        }
        public string strEMail_Subject
        {
            get { return this.m_strEMail_Subject; }
            set { this.m_strEMail_Subject = value; }
        }
        public string strEMail_Body
        {
            get { return this.m_strEMail_Body; }
            set { this.m_strEMail_Body = value; }
        }
        public string strAttachedFile
        {
            get { return this.m_strAttachedFile; }
            set { this.m_strAttachedFile = value; }
        }
        #endregion Initialization methods

        #region Class Helpers
        private void ClearMembers()
        {
            try
            {
                m_IncludeAttachmentYN = false;
                m_RequiresAuthenticationYN = false;
                // Port 25 is the standard SMTP port. Validate rejects any value of zero or less.
                m_iPort = 25;
                m_strEMail_To = "";
                m_strEMail_From = "";
                m_strHost = "";
                m_strUserName = "";
                m_strUserPassword = "";
                m_strEMail_Subject = "";
                m_strEMail_Body = "";
                m_strAttachedFile = "";
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":Clear", true, true);
            }
        }
        /// <summary>
        /// Checks run in a fixed order: To, From, host, port, then credentials and attachment when
        /// those flags are set. The first failure shows a message and returns false. It returns
        /// true only when every check passes.
        /// </summary>
        private bool Validate()
        {
            bool blnReturn = true;
            int iEAt = -1;
            int iDot= -1;
            try
            {
                if (m_strEMail_To.Length == 0)
                {
                    m_strMsg = "Receipiant E-Mail address required.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, System.Reflection.MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK);
                    return false;
                }
                iEAt = -1;
                // Only the presence of '@' and '.' anywhere in the address is tested, not their
                // order. "a.b@c" passes, while "user@host" fails for lack of a dot. A malformed
                // address that passes here can still make the MailAddress constructor in SEND
                // throw.
                iEAt = m_strEMail_To.IndexOf('@');
                iDot = -1;
                iDot = m_strEMail_To.IndexOf('.');
                if (iEAt == -1 || iDot == -1)
                {
                    m_strMsg = "Invalid E-Mail 'To' address.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, System.Reflection.MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK);
                    return false;
                }

                if (m_strEMail_From.Length == 0)
                {
                    m_strMsg = "Sender E-Mail address required.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, System.Reflection.MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK);
                    return false;
                }
                iEAt = -1;
                iEAt = m_strEMail_From.IndexOf('@');
                iDot = -1;
                iDot = m_strEMail_From.IndexOf('.');
                if (iEAt == -1 || iDot == -1)
                {
                    m_strMsg = "Invalid E-Mail 'From' address.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, System.Reflection.MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK);
                    return false;
                }

                if (m_strHost.Length == 0)
                {
                    m_strMsg = "Invalid Server Name.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, System.Reflection.MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK);
                    return false;
                }

                if (m_iPort <= 0)
                {
                    m_strMsg = "Invalid Server Port.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, System.Reflection.MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK);
                    return false;
                }

                // The user name and password are only required when authentication is turned on.
                // Otherwise their values are ignored.
                if (m_RequiresAuthenticationYN)
                {
                    if (m_strUserName.Length == 0)
                    {
                        m_strMsg = "User(Account) Name required.\nOperation Cancelled !";
                        MessageBox.Show(m_strMsg, System.Reflection.MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK);
                        return false;
                    }
                    if (m_strUserPassword.Length == 0)
                    {
                        m_strMsg = "User Password required.\nOperation Cancelled !";
                        MessageBox.Show(m_strMsg, System.Reflection.MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK);
                        return false;
                    }
                }

                if (m_IncludeAttachmentYN)
                {
                    // File.Exists returns false for an empty or null path. An attachment flag left
                    // on with no path therefore fails here.
                    if (!File.Exists(m_strAttachedFile))
                    {
                        m_strMsg = "File to be included with E-Mail cannot be found.\nOperation Cancelled !";
                        MessageBox.Show(m_strMsg, System.Reflection.MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK);
                        return false;
                    }
                }

                // The defaults are written back into the fields, so they persist for later SEND
                // calls on the same instance. The default body embeds the From address.
                if (m_strEMail_Subject.Length == 0)
                    m_strEMail_Subject = "Quote Generator Report";
                if (m_strEMail_Body.Length == 0)
                    m_strEMail_Body = "Following (attached) Report was created by Zenvono's Quote Generator and sent to you from " + m_strEMail_From;
            }
            catch (Exception ex)
            {
                // Also catches a NullReferenceException when a string property has been set to
                // null, because .Length is read on it. In that case Validate returns false.
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":" + System.Reflection.MethodInfo.GetCurrentMethod().Name, true, true);
                blnReturn = false;
            }
            return blnReturn;
        }

        #endregion Class Helpers

        #region Public methods
        /// <summary>
        /// Does nothing further when Validate fails, apart from the message Validate already
        /// showed. A success message box appears only after smtpclient.Send returns without
        /// throwing.
        /// </summary>
        public void SEND()
        {
            // Created outside the try block so the finally block can dispose it on every path.
            MailMessage mailmessage = new MailMessage();
            try
            {
                if (Validate())
                {
                    mailmessage.From = new MailAddress(m_strEMail_From);
                    mailmessage.To.Add(new MailAddress(m_strEMail_To));
                    mailmessage.Subject = m_strEMail_Subject;
                    mailmessage.Body = m_strEMail_Body;
                    // The body is sent as HTML, so any markup characters in it are interpreted by
                    // the mail reader.
                    mailmessage.IsBodyHtml = true;

                    mailmessage.Priority = System.Net.Mail.MailPriority.Normal;
                    Attachment attachment;

                    if (m_IncludeAttachmentYN)
                    {
                        // Opens the file named in m_strAttachedFile. The file is released when the
                        // message is disposed in the finally block.
                        attachment = new Attachment(m_strAttachedFile);
                        mailmessage.Attachments.Add(attachment);
                    }

                    // EnableSsl is left at its default, and only host and port are set here.
                    SmtpClient smtpclient = new SmtpClient();
                    smtpclient.Host = m_strHost;
                    smtpclient.Port = m_iPort;
                    if (m_RequiresAuthenticationYN)
                    {
                        // Credentials are attached only when the authentication flag is set.
                        // Otherwise the client sends without them.
                        smtpclient.Credentials = new System.Net.NetworkCredential(m_strUserName, m_strUserPassword);
                    }
                    smtpclient.Send(mailmessage);
                    m_strMsg = "E-Mail sent !";
                    MessageBox.Show(m_strMsg, "Send", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                // When InnerException is null, nothing is inserted, so the text ends with an empty
                // "(Additional information:" section.
                m_strMsg = ex.Message + "\n(Additional information:\n" + ex.InnerException + ")";
                objMisc.displayMessage(m_strMsg, MSG_TITLE + ":Send", true, true);
            }
            finally
            {
                // Disposing the message also disposes its attachments, which releases the attached
                // file.
                if (mailmessage != null)
                    mailmessage.Dispose();
            }
        }

        #endregion Public methods
    }
}
