/*
 * Dialog that edits the file path stored for one named third-party app, in column 9 of the
 * matching tblImportSchema rows. Load fills the text box through Populate. Typing, browsing or
 * pressing OK sets DataModifiedYN, and Cancel clears it. FormClosing then asks whether to save,
 * and Save writes the text back to every matching row before calling saveImportSchema. The Browse
 * button's caption also works as its mode: "Browse" opens a file dialog, and "Clear" empties the
 * path.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace Zenvono.QG
{
    public partial class frmEditor_3PAppProperties : Form
    {
        #region Class properties & variables
        private const string MSG_TITLE = "F_3PAP";

        private string m_str3PAppname;
		private string m_strMsg;
		private string m_strExpr;

        private Misc objMsg;

        protected clsData objData;

        public bool DataModifiedYN;
        #endregion

        #region Constructor & Destructor
        /// <summary>
        /// objData must already hold tblImportSchema; Populate and Save look it up by name.
        /// </summary>
        public frmEditor_3PAppProperties(string str3PAppName, clsData objData)
        {
            InitializeComponent();

            objMsg = new Misc();

            m_str3PAppname = str3PAppName;
            this.objData = objData;
        }
        #endregion

        #region Form events
        private void frmEditor_3PAppProperties_Load(object sender, EventArgs e)
        {
			this.Text = m_str3PAppname + " Properties";

            // Only "Zenvono DesignTools" shows the notes about leaving the path blank for registry
            // settings and about Wood.typ, matching the *.sku filter in SelectFile.
            if (m_str3PAppname == "Zenvono DesignTools")
            {
                lblDTools1.Visible = true;
                lblDTools2.Visible = true;
            }
            else
            {
                lblDTools1.Visible = false;
                lblDTools2.Visible = false;
            }

            // Setting the text here and in Populate fires txtFile_TextChanged, which sets
            // DataModifiedYN.
            txtFile.Text = "";
            btnBrowse.Text = "Browse";
            
            Populate();
            
            // Resets the flag after those programmatic changes so that merely opening the form
            // does not trigger the save prompt.
            DataModifiedYN = false;
        }

        private void frmEditor_3PAppProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering No closes without saving. The close is never cancelled, even when Save
            // reports an error.
            if (DataModifiedYN)
            {
                m_strMsg = "Data has been modified ! Save Changes ?";
                m_strMsg += "\nPress Yes to Save";
                m_strMsg += "\nNo to Cancel";

                if (MessageBox.Show(m_strMsg, "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Save();
                }
            }
        }

        private void tsBtnClose_Click(object sender, EventArgs e)
        {
            DataModifiedYN = false;
            Close();
        }

        /// <summary>
        /// OK forces the flag on, so the Yes/No prompt appears even when nothing was edited.
        /// </summary>
        private void tsBtnOK_Click(object sender, EventArgs e)
        {
            DataModifiedYN = true;
            Close();
        }
        #endregion

        #region Control events
        private void txtFile_TextChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtFile.Text))
            {
                btnBrowse.Text = "Browse";
            }
            else
            {
                btnBrowse.Text = "Clear";
            }

            // Every text change counts as an edit, including the ones made by Browse and Clear.
            DataModifiedYN = true;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if(btnBrowse.Text == "Browse")
            {
                string strFile = SelectFile();
                
                // SelectFile returns "CANCEL" when the user dismisses the dialog, and the path
                // stays unchanged. If the dialog throws, it returns "" instead, and that empty
                // string is written into the box.
                if(strFile != "CANCEL")
                {
                    txtFile.Text = strFile;
                    DataModifiedYN = true;
                    btnBrowse.Text = "Clear";
                }
            }
            else
            {
                // Emptying the box fires TextChanged, which also sets the caption to "Browse" and
                // marks the data modified.
                txtFile.Text = "";
                btnBrowse.Text = "Browse";
            }
        }
        #endregion

        #region Helpers
        private void Populate()
        {
            try
            {
                // Single quotes are doubled for the DataTable.Select expression, so O'Brien
                // becomes 'O''Brien'. A null name matches Name = ''.
                m_strExpr = "Name = '" + (m_str3PAppname ?? "").Replace("'", "''") + "'";

                foreach (DataRow dr in objData.dsData.Tables["tblImportSchema"].Select(m_strExpr))
                {
                    // When several rows match, the last one's value wins. When none match, the box
                    // stays empty.
                    txtFile.Text = dr[9].ToString();
                }

                if (String.IsNullOrEmpty(txtFile.Text))
                {
                    btnBrowse.Text = "Browse";
                }
                else
                {
                    btnBrowse.Text = "Clear";
                }
            }
            catch (Exception e)
            {
                objMsg.displayMessage(e.Message, MSG_TITLE + ":PoP", true, true);
            }
        }

		private void Save()
		{
			try
			{
                m_strExpr = "Name = '" + (m_str3PAppname ?? "").Replace("'", "''") + "'";

                foreach (DataRow dr in objData.dsData.Tables["tblImportSchema"].Select(m_strExpr))
                {
                    // Every row with this name gets the same path.
                    dr[9] = txtFile.Text;
                }

                objData.saveImportSchema();
			}
			catch(Exception e)
			{
				objMsg.displayMessage(e.Message,MSG_TITLE + ":Sv",true, true);
			}
		}

		private string SelectFile()
		{
            string strRtn = "";

            try
            {
                OpenFileDialog ofdFileSelect = new OpenFileDialog();

                ofdFileSelect.Multiselect = false;
                ofdFileSelect.Title = "Select 3rdParty App File";

                ofdFileSelect.InitialDirectory = Application.StartupPath;

                // Only this app name restricts the choice to *.sku files, matching the Wood.typ
                // and Sku.sku note shown in Load.
                if (m_str3PAppname == "Zenvono DesignTools")
                {
                    ofdFileSelect.Filter = "Sku File (*.sku)|*.sku";
                }
                else
                {
                    ofdFileSelect.Filter = "File (*.*)|*.*";
                }

                if (ofdFileSelect.ShowDialog() == DialogResult.OK)
                {
                    strRtn = ofdFileSelect.FileName;
                }
                else
                {
                    strRtn = "CANCEL";
                }
            }
            catch (Exception e)
            {
                objMsg.displayMessage(e.Message, MSG_TITLE + ":SF", true, true);
            }

            return strRtn;
		}
		#endregion
    }
}
