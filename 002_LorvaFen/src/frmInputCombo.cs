/*
 * Shows a drop-down of values and leaves the picked text in strReturnValue for the caller to read
 * after the dialog closes. The list is filled from the constructor's items when the form loads,
 * each turned into text with ToString. The result is therefore always a string, never the original
 * object.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace LorvaFen
{
    /// <summary>
    /// Asks the user to pick one of a list of values (made as frmInputString is).
    /// </summary>
    public partial class frmInputCombo : Form
    {
        private const string CLASS_TITLE = "Input Combo";

        protected ArrayList m_objItems;

        private clsMessaging objMsg;

        public string strReturnValue;

        /// <summary>
        /// objItems fills the drop-down list; strReturnValue is "" after Cancel.
        /// </summary>
        public frmInputCombo(string strTitle, string strLabel, ArrayList objItems)
        {
            InitializeComponent();
            objMsg = new clsMessaging();
            this.Text = strTitle;
            this.lblTitle.Text = strLabel;
            m_objItems = objItems;
        } // end New

        private void frmInputCombo_Load(object sender, EventArgs e)
        {
            try
            {
                // Reset here as well, so closing through the window's close box also leaves an
                // empty result.
                strReturnValue = "";
                this.cboInput.Items.Clear();
                // A null item list throws here; the catch shows the error and the drop-down stays
                // empty.
                foreach (object objItem in m_objItems)
                {
                    this.cboInput.Items.Add(objItem.ToString());
                }
            }
            catch (Exception exMsg)
            {
                objMsg.displayMessage(exMsg.Message, CLASS_TITLE + ":Load", true, true);
            }
        } //end frmInputCombo_Load

        private void btnExit_Click(object sender, EventArgs e)
        {
            strReturnValue = "";
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing picked, the message is shown and the dialog stays open; the user must
            // choose a value or cancel.
            if (this.cboInput.SelectedIndex < 0)
            {
                string strMsg = "Selection required." + "\nOperation Cancelled !";
                objMsg.displayMessage(strMsg, "Select Value", false, false);
                return;
            }
            else
            {
                // The drop-down only allows list entries, so this is always one of the item
                // strings.
                strReturnValue = this.cboInput.Text;
            }
            this.Close();
        } // end btnOK_Click

   } // end frmInputCombo
} // end LorvaFen
