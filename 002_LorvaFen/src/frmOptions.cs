/*
 * Edits the settings held in the clsData object passed to the constructor. It covers the import
 * source (POS type, local files, remote server or web service), paths and logins for export apps
 * in the tblAppDetails table, and a special-order SKU filter. Load clears the controls and fills
 * them from objOptions while m_FormLoadingYN is true, so the change handlers do nothing during
 * setup. After that, each handler writes its control's value straight into objOptions or the
 * matching table rows and sets m_DataModifiedYN. FormClosing calls Save only when that flag is
 * set. SetControls_POS and SetControls_ConnectionMethod decide which groups and fields are
 * visible, and the second one also writes the connection flags into objOptions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace LorvaFen
{
	public partial class frmOptions : Form
	{
		#region Member Variables ...
		/// <summary>
		/// Prefix for error message titles; each catch adds a short tag naming the handler that
		/// failed.
		/// </summary>
		private const string CLASS_TITLE = "F_Options";

		/// <summary>
		/// Set by every handler that changes a setting and read by FormClosing to decide whether to
		/// call Save; Load resets it to false once setup is done.
		/// </summary>
		protected bool m_DataModifiedYN;
		/// <summary>
		/// True only while Load runs. Handlers return early while it is set, so filling controls
		/// from objOptions does not write the same values back. SetControls_POS also uses it to
		/// skip clearing fields.
		/// </summary>
		protected bool m_FormLoadingYN;
		/// <summary>
		/// Name of the app chosen in cbo3rdPartyApp; used to build the AppName filter when the path
		/// box or its browse button changes the row.
		/// </summary>
		protected string m_str3rdPartyApp;
		protected string m_strMsg;
		/// <summary>
		/// Scratch filter and sort strings for DataTable.Select; each use overwrites them, so they
		/// carry no state between methods.
		/// </summary>
		protected string m_strExpr;
		protected string m_strSort;
		protected clsMessaging objMsg;
		/// <summary>
		/// The instance supplied by the caller; all edits go into it, and Save is called on it when
		/// the form closes.
		/// </summary>
		protected clsData objOptions;
		#endregion Member Variables

		#region Constructor ...
		public frmOptions(clsData objOptions)
		{
			// Controls must exist before objOptions is used, since Load reads and writes them.
			InitializeComponent();
			objMsg = new clsMessaging();
			this.objOptions = objOptions;
		}
		#endregion Constructor

		#region Events ...
		private void frmOptions_Load(object sender, EventArgs e)
		{
			// Must be set before ClearMembers and Populate. Setting control text raises
			// TextChanged, and without this flag, ClearMembers setting txtDbase_ServerAddress.Text
			// to "" would store "" in Import_strServerAddress.
			m_FormLoadingYN = true;
			ClearMembers(true);
			Populate();
			// Runs while the loading flag is still true, so it skips ClearMembers(false) and the
			// forced local-folder click. It must come before SetControls_ConnectionMethod, which
			// then overrides the visibility of grpLocal and grpRemote.
			SetControls_POS();
			// The local folder flag wins over the web service flag, and remote server is the
			// fallback. Checking a radio raises CheckedChanged, but the handler returns during
			// loading, so the layout call is made here. Modes 1 and 3 also set
			// FTP_DeleteSourceFileYN to false in objOptions.
			if (objOptions.Import_UseLocalFolderYN)
			{
				rBtnLocalFolder.Checked = true;
				SetControls_ConnectionMethod(1);
			}
			else if (objOptions.Import_UseWebServicesYN)
			{
				rBtnWebService.Checked = true;
				SetControls_ConnectionMethod(3);
			}
			else
			{
				rBtnRemoteServer.Checked = true;
				SetControls_ConnectionMethod(2);
			}
			// SetControls_ConnectionMethod always sets the flag, so it is reset here. Values
			// written to objOptions during setup, such as the Spruce SQL default database name,
			// are saved only if the user later changes something.
			m_DataModifiedYN = false;
			m_FormLoadingYN = false;
		}

		private void frmOptions_FormClosing(object sender, FormClosingEventArgs e)
		{
			// No prompt and no cancel: any change made through the form is saved when it closes,
			// however it is closed.
			if (m_DataModifiedYN)
			{
				objOptions.Save();
			}
		}
		private void BtnClose_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, which performs the save.
			Close();
		}
		private void btnDbase_LocalFile_Click(object sender, EventArgs e)
		{
			// The button caption decides whether this browses or clears; see setFilePath.
			setFilePath("LocalFile");
		}
		private void btnDbase_RemoteFolderClear_Click(object sender, EventArgs e)
		{
			// Clearing the box raises its TextChanged handler, which stores "" in
			// Import_strServerFolder and marks the form modified.
			txtDbase_RemoteFile.Text = "";
		}
		private void btnDbase_Test_Click(object sender, EventArgs e)
		{
			// Reads connection values from objOptions rather than from the controls. They match
			// because each control's handler writes through at once. The customer remote file is
			// not passed.
			try
			{
				clsFTP objFTP = new clsFTP();
				objFTP.FtpServerAddress = objOptions.Import_strServerAddress;
				objFTP.FtpUserName = objOptions.Import_strUserName;
				objFTP.FtpPassword = objOptions.Import_strPassword;
				objFTP.FtpConnectMode = objOptions.Import_strTransferMode;
				objFTP.FtpTransferProtocol = objOptions.Import_strTransferProtocol;
				objFTP.FtpServerPort = objOptions.Import_iServerPort;
				objFTP.FtpServerFolder = objOptions.Import_strServerFolder;

				objFTP.TEST_FOR_FILE();
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":bDB Test", true, false);
			}
		}
		private void rBtnLocalFolder_CheckedChanged(object sender, EventArgs e)
		{
			// During Load the radio is set programmatically and the layout is applied by Load
			// itself.
			if (m_FormLoadingYN) return;
			// Both the button being unchecked and the one being checked raise CheckedChanged; only
			// the one now checked acts. Mode 1 is local folder, 2 remote server, 3 web service.
			if (rBtnLocalFolder.Checked)
			{
				SetControls_ConnectionMethod(1);
			}
		}
		private void rBtnRemoteServer_CheckedChanged(object sender, EventArgs e)
		{
			if (m_FormLoadingYN) return;
			if (rBtnRemoteServer.Checked)
			{
				SetControls_ConnectionMethod(2);
			}
		}
		private void rBtnWebService_CheckedChanged(object sender, EventArgs e)
		{
			if (m_FormLoadingYN) return;
			if (rBtnWebService.Checked)
			{
				SetControls_ConnectionMethod(3);
			}
		}
		private void txtDbase_LocalFile_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// Writes through on every keystroke, so objOptions always holds the current box
				// text; a guard like this is needed in each handler, or Populate would echo values
				// back.
				if (!m_FormLoadingYN)
				{
					objOptions.Import_strLocalFolder = txtDbase_LocalFile.Text;
					m_DataModifiedYN = true;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":tLF_TC", true, true);
			}
		}
		private void txtDbase_ServerAddress_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_FormLoadingYN)
				{
					objOptions.Import_strServerAddress = txtDbase_ServerAddress.Text;
					m_DataModifiedYN = true;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":tSA_TC", true, true);
			}
		}
		private void txtDbase_UserName_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_FormLoadingYN)
				{
					objOptions.Import_strUserName = txtDbase_UserName.Text;
					m_DataModifiedYN = true;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":tUN_TC", true, true);
			}
		}
		private void txtDbase_Password_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_FormLoadingYN)
				{
					objOptions.Import_strPassword = txtDbase_Password.Text;
					m_DataModifiedYN = true;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":tP_TC", true, true);
			}
		}
		private void txtDbase_RemoteFile_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_FormLoadingYN)
				{
					objOptions.Import_strServerFolder = txtDbase_RemoteFile.Text;
					m_DataModifiedYN = true;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":tRF_TC", true, true);
			}
		}
		private void txtDbase_RemoteFile_Customer_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_FormLoadingYN)
				{
					objOptions.Import_strServerFolder_Customer = txtDbase_RemoteFile_Customer.Text;
					m_DataModifiedYN = true;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":tRF_TCC", true, true);
			}
		}
		private void checkDeleteFTPfile_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_FormLoadingYN)
				{
					// Copies the check state into objOptions; ClearMembers and
					// SetControls_ConnectionMethod modes 1 and 3 can also reset this setting to
					// false.
					if (checkDeleteFTPfile.Checked)
					{
						objOptions.FTP_DeleteSourceFileYN = true;
					}
					else
					{
						objOptions.FTP_DeleteSourceFileYN = false;
					}
					m_DataModifiedYN = true;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":tRF_TC", true, true);
			}
		}
		private void numericDbase_ServerPort_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_FormLoadingYN)
				{
					// The range is 0 to 100000, set in InitializeComponent, and whole numbers
					// only, so the cast to int does not lose a fraction.
					objOptions.Import_iServerPort = (int)numericDbase_ServerPort.Value;
					m_DataModifiedYN = true;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":tSP_TC", true, true);
			}
		}
		private void cboDbase_TransferMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_FormLoadingYN)
				{
					// Stores the item text, not its index, so Populate can restore it only by text
					// that matches a list item.
					objOptions.Import_strTransferMode = cboDbase_TransferMode.Text;
					m_DataModifiedYN = true;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":cboTM_SIC", true, true);
			}
		}
		private void cboDbase_TransferProtocol_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_FormLoadingYN)
				{
					// Stores the displayed text; this combo is not a DropDownList, unlike the
					// transfer mode combo.
					objOptions.Import_strTransferProtocol = cboDbase_TransferProtocol.Text;
					m_DataModifiedYN = true;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":cboTP_SIC", true, true);
			}
		}
		private void cboPOS_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Populate sets cboPOS.Text while loading; only a user choice continues past here.
				if (m_FormLoadingYN) return;
				objOptions.strDefaultPOS = cboPOS.Text;
				// Outside loading, this clears fields through ClearMembers(false) and clicks the
				// local folder radio. Each cleared box then pushes its default into objOptions:
				// the server address and user name become "", the port 21, the mode Active, and
				// the protocol FTP.
				SetControls_POS();
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":cboPOS SIC", true, true);
			}
		}
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int iSelectedTab = tabControl1.SelectedIndex;
				// Index 1 is the Export Options tab. Each visit starts with no app selected.
				if (iSelectedTab == 1)
				{
					// Cleared before the path box is emptied. The path's TextChanged handler then
					// filters on AppName = '' instead of the previously chosen app, so that app's
					// stored path is not erased.
					m_str3rdPartyApp = "";
					cbo3rdPartyApp.SelectedIndex = -1;
					txt3rdPartyAppPath.Text = "";
					btn3rdPartyAppBrowse.Text = "Browse";
					// Called directly so the default layout (path visible, URL and login hidden)
					// is applied for the empty selection.
					cbo3rdPartyApp_SelectedIndexChanged(this, new EventArgs());
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":TAB SIC", true, true);
			}
		}
		private void cbo3rdPartyApp_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_FormLoadingYN) return;
				m_str3rdPartyApp = cbo3rdPartyApp.Text;
				// "MSP" is edited through URL, user name and password fields; every other app, and
				// the empty selection, through a folder path.
				switch (m_str3rdPartyApp)
				{
					case "MSP":
						lbl3rdPartyAppPath.Visible = false;
						txt3rdPartyAppPath.Visible = false;
						txt3rdPartyAppPath.Enabled = false;
						btn3rdPartyAppBrowse.Enabled = false;
						btn3rdPartyAppBrowse.Visible = false;

						lblExportURL.Visible = true;
						txtExportURL.Enabled = true;
						txtExportURL.Visible = true;
						lblExportLName.Visible = true;
						txtExportLName.Enabled = true;
						txtExportLName.Visible = true;
						lblExportLPswrd.Visible = true;
						txtExportLPswrd.Enabled = true;
						txtExportLPswrd.Visible = true;

						m_strExpr = "AppName = '" + m_str3rdPartyApp + "'";
						// Filled from columns 9, 10 and 11 of the matching row. If several rows
						// match, the last one is shown. Assigning the boxes raises their
						// TextChanged handlers, which write the same values back and mark the form
						// modified whenever the text differs.
						DataRow[] drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
						foreach (DataRow dr in drs)
						{
							txtExportURL.Text = dr[9].ToString();
							txtExportLName.Text = dr[10].ToString();
							txtExportLPswrd.Text = dr[11].ToString();
						}
						break;

					default:
						lbl3rdPartyAppPath.Visible = true;
						txt3rdPartyAppPath.Enabled = true;
						txt3rdPartyAppPath.Visible = true;
						btn3rdPartyAppBrowse.Enabled = true;
						btn3rdPartyAppBrowse.Visible = true;

						lblExportURL.Visible = false;
						txtExportURL.Enabled = false;
						txtExportURL.Visible = false;
						lblExportLName.Visible = false;
						txtExportLName.Enabled = false;
						txtExportLName.Visible = false;
						lblExportLPswrd.Visible = false;
						txtExportLPswrd.Enabled = false;
						txtExportLPswrd.Visible = false;

						m_strExpr = "AppName = '" + m_str3rdPartyApp + "'";
						// Column 8 holds the path; the browse button caption follows whether it is
						// empty, matching the toggle in setFilePath.
						DataRow[]drx = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
						foreach (DataRow dr in drx)
						{
							txt3rdPartyAppPath.Text = dr[8].ToString();
							if (string.IsNullOrEmpty(txt3rdPartyAppPath.Text))
							{
								btn3rdPartyAppBrowse.Text = "Browse";
							}
							else
							{
								btn3rdPartyAppBrowse.Text = "Clear";
							}
						}
						break;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":cbo3P SIC", true, true);
			}
		}
		private void txt3rdPartyAppPath_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_FormLoadingYN) return;
				
				// Every row with the selected app name gets the new path in column 8. With no app
				// selected, the filter is AppName = ''.
				m_strExpr = "AppName = '" + m_str3rdPartyApp + "'";
				DataRow[] drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
				foreach (DataRow dr in drs)
				{
					dr[8] = txt3rdPartyAppPath.Text;
				}
				m_DataModifiedYN = true;
				// Keeps the caption in step with the box, since setFilePath reads the caption to
				// choose between browse and clear.
				if (string.IsNullOrEmpty(txt3rdPartyAppPath.Text))
				{
					btn3rdPartyAppBrowse.Text = "Browse";
				}
				else
				{
					btn3rdPartyAppBrowse.Text = "Clear";
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":txt3P_TC", true, true);
			}
		}
		private void btn3rdPartyAppBrowse_Click(object sender, EventArgs e)
		{
			setFilePath("3rdPartyApp");
		}
		private void txtLocalFile_Customers_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_FormLoadingYN) return;
				objOptions.Import_strLocalFolder_Customers = txtLocalFile_Customers.Text;
				m_DataModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":tLF_TC", true, true);
			}
		}
		private void txtSQLname_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_FormLoadingYN) return;
				objOptions.Import_strSQL_ServerLoginName = txtSQLname.Text;
				m_DataModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":tSQLN_TC", true, true);
			}
		}
		private void txtSQLpswrd_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_FormLoadingYN) return;
				objOptions.Import_strSQL_ServerLoginPswrd = txtSQLpswrd.Text;
				m_DataModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":tSQLP_TC", true, true);
			}
		}
		private void btnLocalFile_Customers_Click(object sender, EventArgs e)
		{
			setFilePath("LocalFile_Customers");
		}
		private void btnBrowsePathQG_Click(object sender, EventArgs e)
		{
			setFilePath("QG");
		}
		private void btnBrowsePathOSE_Click(object sender, EventArgs e)
		{
			setFilePath("OSE");
		}
		private void txtPathQG_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_FormLoadingYN) return;
				// Fixed app name, so this works regardless of the cbo3rdPartyApp selection; the
				// OSE and QG SQL boxes follow the same pattern.
				m_strExpr = "AppName = 'QUOTE GENERATOR'";
				DataRow[] drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
				foreach (DataRow dr in drs)
				{
					dr[8] = txtPathQG.Text;
				}
				m_DataModifiedYN = true;
				if (string.IsNullOrEmpty(txtPathQG.Text))
				{
					btnBrowsePathQG.Text = "Browse";
				}
				else
				{
					btnBrowsePathQG.Text = "Clear";
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":txtQG_TC", true, true);
			}
		}
		private void txtPathOSE_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_FormLoadingYN) return;
				m_strExpr = "AppName = 'ONSITE ESTIMATOR'";
				DataRow[] drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
				foreach (DataRow dr in drs)
				{
					dr[8] = txtPathOSE.Text;
				}
				m_DataModifiedYN = true;
				if (string.IsNullOrEmpty(txtPathOSE.Text))
				{
					btnBrowsePathOSE.Text = "Browse";
				}
				else
				{
					btnBrowsePathOSE.Text = "Clear";
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":txtOSE_TC", true, true);
			}
		}
		private void btnQGSQL_Click(object sender, EventArgs e)
		{
			setFilePath("QGSQL");
		}
		private void txtQGSQL_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_FormLoadingYN) return;
				m_strExpr = "AppName = 'QUOTE GENERATOR SQL'";
				DataRow[] drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
				foreach (DataRow dr in drs)
				{
					dr[8] = txtQGSQL.Text;
				}
				m_DataModifiedYN = true;
				if (string.IsNullOrEmpty(txtQGSQL.Text))
				{
					btnQGSQL.Text = "Browse";
				}
				else
				{
					btnQGSQL.Text = "Clear";
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":txtQGSQL_TC", true, true);
			}
		}
		private void checkSO_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Unchecking clears both the controls and the stored option and value, so a
				// disabled filter leaves nothing behind to restore.
				if (!m_FormLoadingYN)
				{
					if (checkSO.Checked)
					{
						objOptions.strFilter_SO_EnableYN = true;
						cboSO.Enabled = true;
						txtSO.Enabled = true;
					}
					else
					{
						objOptions.strFilter_SO_EnableYN = false;
						// Setting the index to -1 raises cboSO_SelectedIndexChanged, which ignores
						// -1, so the stored option is cleared explicitly next.
						cboSO.SelectedIndex = -1;
						objOptions.strFilter_SO_Option = "";
						cboSO.Enabled = false;
						txtSO.Text = "";
						objOptions.strFilter_SO_OptionValue = "";
						txtSO.Enabled = false;
					}
					m_DataModifiedYN = true;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":chk SO", true, true);
			}
		}
		private void cboSO_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{ 
				if (m_FormLoadingYN) return;
				// A cleared selection leaves the stored option unchanged; only
				// checkSO_CheckedChanged erases it.
				if (cboSO.SelectedIndex > -1)
				{
					objOptions.strFilter_SO_Option = cboSO.Text;
				}
				m_DataModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":cboSO SIC", true, true);
			}
		}
		private void txtSO_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_FormLoadingYN) return;
				objOptions.strFilter_SO_OptionValue = txtSO.Text;
				m_DataModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":SO TC", true, true);
			}
		}
		private void txtExportURL_TextChanged(object sender, EventArgs e)
		{
			string strAppName = "";
			try
			{
				if (m_FormLoadingYN) return;
				// Uses the combo text directly; after a selection this equals m_str3rdPartyApp.
				// Column 9 holds the URL, and the two handlers below use column 10 for the login
				// name and 11 for the password.
				strAppName = cbo3rdPartyApp.Text;
				m_strExpr = "AppName = '" + strAppName + "'";
				DataRow[] drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
				foreach (DataRow dr in drs)
				{
					dr[9] = txtExportURL.Text;
				}
				m_DataModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":URL TC", true, true);
			}
		}
		private void txtExportLName_TextChanged(object sender, EventArgs e)
		{
			string strAppName = "";
			try
			{
				if (m_FormLoadingYN) return;
				strAppName = cbo3rdPartyApp.Text;
				m_strExpr = "AppName = '" + strAppName + "'";
				DataRow[] drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
				foreach (DataRow dr in drs)
				{
					dr[10] = txtExportLName.Text;
				}
				m_DataModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":LN TC", true, true);
			}
		}
		private void txtExportLPswrd_TextChanged(object sender, EventArgs e)
		{
			string strAppName = "";
			try
			{
				if (m_FormLoadingYN) return;
				strAppName = cbo3rdPartyApp.Text;
				m_strExpr = "AppName = '" + strAppName + "'";
				DataRow[] drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
				foreach (DataRow dr in drs)
				{
					dr[11] = txtExportLPswrd.Text;
				}
				m_DataModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":LP TC", true, true);
			}
		}
		#endregion Events

		#region Form Methods ...
		/// <summary>
		/// Resets controls to their defaults: empty text, port 21, Active, FTP, SO filter off and
		/// disabled, and Browse captions. During Load the handlers ignore these changes. After a
		/// POS change they write each default into objOptions. AllYN also resets the POS combo,
		/// which the POS change path must keep.
		/// </summary>
		private void ClearMembers(bool AllYN)
		{
			try
			{
				txtSQLname.Text = "";
				txtSQLpswrd.Text = "";
				txtDbase_ServerAddress.Text = "";
				txtDbase_UserName.Text = "";
				txtDbase_Password.Text = "";
				txtDbase_RemoteFile.Text = "";
				checkDeleteFTPfile.Checked = false;
				numericDbase_ServerPort.Value = 21;
				cboDbase_TransferMode.Text = "Active";
				cboDbase_TransferProtocol.Text = "FTP";
				checkSO.Checked = false;
				cboSO.SelectedIndex = -1;
				cboSO.Enabled = false;
				txtSO.Text = "";
				txtSO.Enabled = false;
				txtDbase_LocalFile.Text = "";
				btnDbase_LocalFile.Text = "Browse";
				txtLocalFile_Customers.Text = "";
				btnLocalFile_Customers.Text = "Browse"; 
				m_str3rdPartyApp = "";
				cbo3rdPartyApp.SelectedIndex = -1;
				txt3rdPartyAppPath.Text = "";
				btn3rdPartyAppBrowse.Text = "Browse";
				txtPathQG.Text = "";
				btnBrowsePathQG.Text = "Browse";
				txtPathOSE.Text = "";
				btnBrowsePathOSE.Text = "Browse";

				// Only Load passes true; the POS change passes false so the new POS choice
				// survives.
				if (AllYN) cboPOS.Text = "NONE";
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Clr", true, true);
			}
		}
		/// <summary>
		/// Fills every control from objOptions and the two tables. It is meant to run while
		/// m_FormLoadingYN is true, so none of these assignments write back.
		/// </summary>
		private void Populate()
		{
			try
			{
				txtDbase_LocalFile.Text = objOptions.Import_strLocalFolder;
				if (string.IsNullOrEmpty(objOptions.Import_strLocalFolder))
				{
					btnDbase_LocalFile.Text = "Browse";
				}
				else
				{
					btnDbase_LocalFile.Text = "Clear";
				}
				txtLocalFile_Customers.Text = objOptions.Import_strLocalFolder_Customers;
				if (string.IsNullOrEmpty(objOptions.Import_strLocalFolder_Customers))
				{
					btnLocalFile_Customers.Text = "Browse";
				}
				else
				{
					btnLocalFile_Customers.Text = "Clear";
				}
				txtSQLname.Text = objOptions.Import_strSQL_ServerLoginName;
				txtSQLpswrd.Text = objOptions.Import_strSQL_ServerLoginPswrd;
				txtDbase_ServerAddress.Text = objOptions.Import_strServerAddress;
				txtDbase_UserName.Text = objOptions.Import_strUserName;
				txtDbase_Password.Text = objOptions.Import_strPassword;
				txtDbase_RemoteFile.Text = objOptions.Import_strServerFolder;
				txtDbase_RemoteFile_Customer.Text = objOptions.Import_strServerFolder_Customer;
				// NumericUpDown throws if the stored port is outside 0 to 100000. The catch then
				// skips every later step, including the lists and paths below.
				numericDbase_ServerPort.Value = objOptions.Import_iServerPort;
				if (objOptions.FTP_DeleteSourceFileYN)
				{
					checkDeleteFTPfile.Checked = true;
				}
				else
				{
					checkDeleteFTPfile.Checked = false;
				}
				cboDbase_TransferMode.Text = objOptions.Import_strTransferMode;
				cboDbase_TransferProtocol.Text = objOptions.Import_strTransferProtocol;
				// Cleared first so the list is rebuilt rather than appended to.
				cboPOS.Items.Clear();
				m_strExpr = "ID > -1";
				m_strSort = "Name Asc";
				// Every row with ID above -1, sorted by Name; column 1 is the text shown in the
				// list.
				DataRow[] drs = objOptions.objData.Tables["tblImport"].Select(m_strExpr, m_strSort);
				foreach (DataRow dr in drs)
				{
					cboPOS.Items.Add(dr[1]);
				}
				// Selects the item matching the stored POS name; its change handler returns
				// because loading is still true.
				cboPOS.Text = objOptions.strDefaultPOS;

				cbo3rdPartyApp.Items.Clear();
				// Only rows with AppID above 0 and UpdateTypeID 1 are listed, sorted by AppName,
				// with column 1 shown.
				m_strExpr = "AppID > 0 AND UpdateTypeID = 1";
				m_strSort = "AppName Asc";
				drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr, m_strSort);
				foreach (DataRow dr in drs)
				{
					cbo3rdPartyApp.Items.Add(dr[1]);
				}
				cbo3rdPartyApp.SelectedIndex = -1;

				m_strExpr = "AppName = 'QUOTE GENERATOR'";
				drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
				foreach (DataRow dr in drs)
				{
					txtPathQG.Text = dr[8].ToString();
				}
				// If no row matched, the box keeps the "" set by ClearMembers and the caption
				// becomes Browse.
				if (!string.IsNullOrEmpty(txtPathQG.Text))
				{
					btnBrowsePathQG.Text = "Clear";
				}
				else
				{
					btnBrowsePathQG.Text = "Browse";
				}
				m_strExpr = "AppName = 'QUOTE GENERATOR SQL'";
				drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
				foreach (DataRow dr in drs)
				{
					txtQGSQL.Text = dr[8].ToString();
				}
				if (!string.IsNullOrEmpty(txtQGSQL.Text))
				{
					btnQGSQL.Text = "Clear";
				}
				else
				{
					btnQGSQL.Text = "Browse";
				}
				m_strExpr = "AppName = 'ONSITE ESTIMATOR'";
				drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
				foreach (DataRow dr in drs)
				{
					txtPathOSE.Text = dr[8].ToString();
				}
				if (!string.IsNullOrEmpty(txtPathOSE.Text))
				{
					btnBrowsePathOSE.Text = "Clear";
				}
				else
				{
					btnBrowsePathOSE.Text = "Browse";
				}
				// When the filter is off, the disabled, empty state set by ClearMembers stays.
				if (objOptions.strFilter_SO_EnableYN)
				{
					checkSO.Checked = true;
					cboSO.Enabled = true;
					txtSO.Enabled = true;
					if (string.IsNullOrEmpty(objOptions.strFilter_SO_Option))
					{
						cboSO.SelectedIndex = -1;
					}
					else
					{
						// FindStringExact returns -1 for a stored option that is not in the list,
						// leaving nothing selected.
						cboSO.SelectedIndex = cboSO.FindStringExact(objOptions.strFilter_SO_Option);
					}
					txtSO.Text = objOptions.strFilter_SO_OptionValue;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":PoP", true, true);
			}
		}
		private void SetControls_POS()
		{
			try
			{
				// Resets shared controls to a base layout first, so each POS case below only
				// changes what differs from it.
				grpConnectionType.Enabled = true;
				grpConnectionType.Visible = true;
				btnDbase_LocalFile.Visible = true;
				btnDbase_LocalFile.Enabled = true;
				btnLocalFile_Customers.Enabled = false;
				btnLocalFile_Customers.Visible = false;
				lblLocalFile_Customers.Visible = false;
				txtLocalFile_Customers.Enabled = false;
				txtLocalFile_Customers.Visible = false;
				lblSQLname.Visible = false;
				lblSQLpswrd.Visible = false;
				txtSQLname.Enabled = false;
				txtSQLname.Visible = false;
				txtSQLpswrd.Enabled = false;
				txtSQLpswrd.Visible = false;
				lblDbase_LocalFile.Text = "Product File";
				lblLocalFile_Customers.Text = "Customer File";

				if(!m_FormLoadingYN)
				{
					// Skipped during Load so saved values are not wiped. After a user change of
					// POS, old settings are cleared and the local folder mode is forced through
					// the radio's click.
					ClearMembers(false);
					rBtnLocalFolder.PerformClick();
				}

				switch (cboPOS.Text)
				{
					// Local files only: no connection choice, with the customer file field shown.
					case "Regal":
						grpConnectionType.Visible = false;
						grpConnectionType.Enabled = false;
						grpLocal.Visible = true;
						grpLocal.Enabled = true;
						grpRemote.Visible = false;
						grpRemote.Enabled = false;
						btnLocalFile_Customers.Enabled = true;
						btnLocalFile_Customers.Visible = true;
						lblLocalFile_Customers.Visible = true;
						txtLocalFile_Customers.Enabled = true;
						txtLocalFile_Customers.Visible = true;
						break;
					// These two reuse the local fields: the product file box becomes a database
					// name, the customer box a SQL server name, and the SQL login fields are
					// shown. The file browse button is hidden.
					case "MS Dynamics 2013":
					case "Spruce SQL":
						grpConnectionType.Visible = false;
						grpConnectionType.Enabled = false;
						grpLocal.Visible = true;
						grpLocal.Enabled = true;
						grpRemote.Visible = false;
						grpRemote.Enabled = false;
						btnDbase_LocalFile.Visible = false;
						btnDbase_LocalFile.Enabled = false;
						lblDbase_LocalFile.Visible = true;
						lblDbase_LocalFile.Text = "Database Name";
						txtDbase_LocalFile.Enabled = true;
						txtDbase_LocalFile.Visible = true;
						// An empty name gets a default written to objOptions and then shown:
						// "SpruceDotNet" for Spruce SQL, "" for MS Dynamics 2013.
						if (string.IsNullOrEmpty(txtDbase_LocalFile.Text))
						{
							if (cboPOS.Text == "Spruce SQL")
							{
								objOptions.Import_strLocalFolder = "SpruceDotNet";
							}
							else
							{
								objOptions.Import_strLocalFolder = "";
							}
							txtDbase_LocalFile.Text = objOptions.Import_strLocalFolder;
						}
						lblLocalFile_Customers.Visible = true;
						lblLocalFile_Customers.Text = "SQL Server Name";
						txtLocalFile_Customers.Enabled = true;
						txtLocalFile_Customers.Visible = true;
						lblSQLname.Visible = true;
						lblSQLpswrd.Visible = true;
						txtSQLname.Enabled = true;
						txtSQLname.Visible = true;
						txtSQLpswrd.Enabled = true;
						txtSQLpswrd.Visible = true;
						break;
					// Any other POS, including "NONE", can choose among local, remote and web
					// service.
					default:
						grpConnectionType.Visible = true;
						grpConnectionType.Enabled = true;
						grpLocal.Visible = true;
						grpLocal.Enabled = true;
						grpRemote.Visible = false;
						grpRemote.Enabled = false;
						btnLocalFile_Customers.Enabled = true;
						btnLocalFile_Customers.Visible = true;
						lblLocalFile_Customers.Visible = true;
						txtLocalFile_Customers.Enabled = true;
						txtLocalFile_Customers.Visible = true;
						break;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":SC", true, true);
			}
		}
		private void SetControls_ConnectionMethod(int iMode)
		{
			try
			{
				// Writes the matching import flags into objOptions and shows the group for that
				// mode. A value other than 1, 2 or 3 changes nothing but still marks the form
				// modified.
				switch (iMode)
				{
					case 1:
						objOptions.Import_UseLocalFolderYN = true;
						// Local mode and web service mode turn off deleting the source file;
						// remote mode keeps the stored choice.
						objOptions.FTP_DeleteSourceFileYN = false;
						objOptions.Import_UseWebServicesYN = false;
						grpLocal.Enabled = true;
						grpLocal.Visible = true;
						grpRemote.Enabled = false;
						grpRemote.Visible = false;
						break;
					case 2:
						objOptions.Import_UseLocalFolderYN = false;
						objOptions.Import_UseWebServicesYN = false;
						grpLocal.Enabled = false;
						grpLocal.Visible = false;
						grpRemote.Enabled = true;
						grpRemote.Visible = true;
						grpRemote.Text = "Remote Server";
						lblDbase_RemoteFile.Enabled = true;
						lblDbase_RemoteFile.Visible = true;
						lblDbase_RemotePathMemo.Enabled = true;
						lblDbase_RemotePathMemo.Visible = true;
						lblDbase_ServerPort.Enabled = true;
						lblDbase_ServerPort.Visible = true;
						lblDbase_ConnectionMode.Enabled = true;
						lblDbase_ConnectionMode.Visible = true;
						lblDbase_TransferProtocol.Enabled = true;
						lblDbase_TransferProtocol.Visible = true;
						checkDeleteFTPfile.Enabled = true;
						checkDeleteFTPfile.Visible = true;
						txtDbase_RemoteFile.Enabled = true;
						txtDbase_RemoteFile.Visible = true;
						numericDbase_ServerPort.Enabled = true;
						numericDbase_ServerPort.Visible = true;
						cboDbase_TransferMode.Enabled = true;
						cboDbase_TransferMode.Visible = true;
						cboDbase_TransferProtocol.Enabled = true;
						cboDbase_TransferProtocol.Visible = true;
						btnDbase_RemoteFolderClear.Enabled = true;
						btnDbase_RemoteFolderClear.Visible = true;
						btnDbase_Test.Enabled = true;
						btnDbase_Test.Visible = true;
						break;
					// Web service mode reuses the remote group under a new title and hides the
					// FTP-only fields. Controls this case does not touch, such as URL, user name
					// and password, keep their state.
					case 3:
						objOptions.Import_UseLocalFolderYN = false;
						objOptions.FTP_DeleteSourceFileYN = false;
						objOptions.Import_UseWebServicesYN = true;
						grpLocal.Enabled = false;
						grpLocal.Visible = false;
						grpRemote.Enabled = true;
						grpRemote.Visible = true;
						grpRemote.Text = "WEB Service";
						lblDbase_RemoteFile.Enabled = false;
						lblDbase_RemoteFile.Visible = false;
						lblDbase_RemotePathMemo.Enabled = false;
						lblDbase_RemotePathMemo.Visible = false;
						lblDbase_ServerPort.Enabled = false;
						lblDbase_ServerPort.Visible = false;
						lblDbase_ConnectionMode.Enabled = false;
						lblDbase_ConnectionMode.Visible = false;
						lblDbase_TransferProtocol.Enabled = false;
						lblDbase_TransferProtocol.Visible = false;
						checkDeleteFTPfile.Enabled = false;
						checkDeleteFTPfile.Visible = false;
						txtDbase_RemoteFile.Enabled = false;
						txtDbase_RemoteFile.Visible = false;
						numericDbase_ServerPort.Enabled = false;
						numericDbase_ServerPort.Visible = false;
						cboDbase_TransferMode.Enabled = false;
						cboDbase_TransferMode.Visible = false;
						cboDbase_TransferProtocol.Enabled = false;
						cboDbase_TransferProtocol.Visible = false;
						btnDbase_RemoteFolderClear.Enabled = false;
						btnDbase_RemoteFolderClear.Visible = false;
						btnDbase_Test.Enabled = false;
						btnDbase_Test.Visible = false;
						break;
				}
				// Set even when called from Load; Load resets it afterwards.
				m_DataModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":SC CM", true, true);
			}
		}
		private void setFilePath(string strControlName)
		{
			try
			{
				// The button caption is the state: "Clear" empties the box and sets Browse; any
				// other caption opens a dialog and sets Clear.
				switch (strControlName)
				{
					case "LocalFile":
						if (btnDbase_LocalFile.Text == "Clear")
						{
							txtDbase_LocalFile.Text = "";
							btnDbase_LocalFile.Text = "Browse";
						}
						else
						{
							// "ALL" has no case in SelectFile, so it falls to the all-files
							// filter. The box's TextChanged handler stores the path in objOptions.
							txtDbase_LocalFile.Text = SelectFile("ALL");
							btnDbase_LocalFile.Text = "Clear";
						}
						break;
					case "LocalFile_Customers":
						if (btnLocalFile_Customers.Text == "Clear")
						{
							txtLocalFile_Customers.Text = "";
							btnLocalFile_Customers.Text = "Browse";
						}
						else
						{
							txtLocalFile_Customers.Text = SelectFile("ALL");
							btnLocalFile_Customers.Text = "Clear";
						}
						break;
					case "3rdPartyApp":
						if (btn3rdPartyAppBrowse.Text == "Clear")
						{
							txt3rdPartyAppPath.Text = "";
							btn3rdPartyAppBrowse.Text = "Browse";
						}
						else
						{
							// A folder, not a file, is chosen for these apps. Column 8 of the
							// selected app's row is also written here.
							txt3rdPartyAppPath.Text = SelectPath();
							btn3rdPartyAppBrowse.Text = "Clear";
							m_strExpr = "AppName = '" + m_str3rdPartyApp + "'";
							DataRow[] drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
							foreach (DataRow dr in drs)
							{
								dr[8] = txt3rdPartyAppPath.Text;
							}
						}
						break;
					case "QG":
						if (btnBrowsePathQG.Text == "Clear")
						{
							txtPathQG.Text = "";
							btnBrowsePathQG.Text = "Browse";
						}
						else
						{
							// QG picks a .mdb file, while QG SQL and OSE below pick .sdf files.
							txtPathQG.Text = SelectFile("MDB");
							btnBrowsePathQG.Text = "Clear";
							m_strExpr = "AppName = 'QUOTE GENERATOR'";
							DataRow[] drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
							foreach (DataRow dr in drs)
							{
								dr[8] = txtPathQG.Text;
							}
						}
						break;
					case "QGSQL":
						if (btnQGSQL.Text == "Clear")
						{
							txtQGSQL.Text = "";
							btnQGSQL.Text = "Browse";
						}
						else
						{
							txtQGSQL.Text = SelectFile("SDF");
							btnQGSQL.Text = "Clear";
							m_strExpr = "AppName = 'QUOTE GENERATOR SQL'";
							DataRow[] drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
							foreach (DataRow dr in drs)
							{
								dr[8] = txtQGSQL.Text;
							}
						}
						break;
					case "OSE":
						if (btnBrowsePathOSE.Text == "Clear")
						{
							txtPathOSE.Text = "";
							btnBrowsePathOSE.Text = "Browse";
						}
						else
						{
							txtPathOSE.Text = SelectFile("SDF");
							btnBrowsePathOSE.Text = "Clear";
							m_strExpr = "AppName = 'ONSITE ESTIMATOR'";
							DataRow[] drs = objOptions.objData.Tables["tblAppDetails"].Select(m_strExpr);
							foreach (DataRow dr in drs)
							{
								dr[8] = txtPathOSE.Text;
							}
						}
						break;
				}
				m_DataModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":SFP", true, true);
			}
		}
		/// <summary>
		/// Returns the chosen file's full path, or "" when the dialog is cancelled or fails. The
		/// dialog starts in the application's startup folder, and strFilter picks the file type
		/// list, e.g. "MDB" limits it to *.mdb.
		/// </summary>
		private string SelectFile(string strFilter)
		{
			string strFile = "";
			try
			{
				OpenFileDialog ofdSelectFile = new OpenFileDialog();
				ofdSelectFile.Multiselect = false;
				ofdSelectFile.Title = "Select a File";
				ofdSelectFile.InitialDirectory = Application.StartupPath;
				switch (strFilter)
				{
					case "GRAPHIC":
						ofdSelectFile.Filter = "BMP (*.bmp)|*.bmp" +
													"|GIF (*.gif)|*.gif" +
													"|JPEG (*.jpg)|*.jpg" +
													"|PNG (*.png)|*.png";
						break;
					case "TEXT":
						ofdSelectFile.Filter = "Text Files (*.txt)|*.txt";
						break;
					case "MDB":
						ofdSelectFile.Filter = "dBase Files (*.mdb)|*.mdb";
						break;
					case "SDF":
						ofdSelectFile.Filter = "dBase Files (*.sdf)|*.sdf";
						break;
					default:
						ofdSelectFile.Filter = "Files (*.*)|*.*";
						break;
				}
				if (ofdSelectFile.ShowDialog() == DialogResult.OK)
				{
					strFile = ofdSelectFile.FileName;
				}

				ofdSelectFile.Dispose();
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":SF", true, true);
			}
			return strFile;
		}
		/// <summary>
		/// Returns the chosen folder, or "" when the dialog is cancelled or fails.
		/// </summary>
		private string SelectPath()
		{
			string strFile = "";
			try
			{
				FolderBrowserDialog fdbSelectPath = new FolderBrowserDialog();
				fdbSelectPath.Description = "Select Target Folder";
				if (fdbSelectPath.ShowDialog() == DialogResult.OK)
				{
					strFile = fdbSelectPath.SelectedPath;
				}
				fdbSelectPath.Dispose();
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":SP", true, true);
			}
			return strFile;
		}
		#endregion Form Methods
	}
}
