/*
 * Drives an update from the selected POS source into the configured applications, with dialogs for
 * the options, an FTP browser and the log. Load upgrades and reads the options into objOptions,
 * which the import, export and upload classes and the options dialog all share; SetInfo repaints
 * the labels from it. RunUpdate runs its steps in order on the UI thread: a download when the
 * source is remote, then the import, the customer filter, one export per application, a web upload
 * and the deletion of the source files on the server. Progress goes to the status strip and the
 * log file.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace LorvaFen
{
    /// <summary>
    /// The main window: opens the options, the FTP browser and the log, and runs the update
    /// (fetch the source files, import them, export them to each configured application, upload
    /// for MS Dynamics 2013 and delete the source files on the server when set).
    /// </summary>
    public partial class frmMain : Form
    {
        #region Member Variables ...
        private const string CLASS_TITLE = "F_Main";
        private const string DOWNLOAD_FOLDER = "Downloads";

        /// <summary>
        /// Scratch text built just before each message is shown or logged.
        /// </summary>
        protected string m_strMsg;
        /// <summary>
        /// /P1= on the command line: only customers whose ID starts with it are exported.
        /// </summary>
        protected string m_strCustomerFilter;
        /// <summary>
        /// Set only in Load; if Load fails before that, later handlers throw on it and show the
        /// error through their own catch blocks.
        /// </summary>
        protected clsData objOptions;
        protected clsUOM objUOM;
        protected clsMessaging objMsg;
        #endregion Member Variables

        #region Constructor ...
        public frmMain(string strCustomerFilter, string strCmdLineParam2)
        {
            InitializeComponent();
            objMsg = new clsMessaging();
            // Kept as given; RunUpdate compares it against upper-cased customer IDs.
            m_strCustomerFilter = strCustomerFilter;
        }
        #endregion Constructor

        #region Events ...
        /// <summary>
        /// An options file of an older layout is upgraded before the options are loaded.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                clsRegistry objReg = new clsRegistry();
                string strDataPath = objReg.readRegistry("MilaFen", "DataPath");
                // A missing data path is reported, but loading goes on, so clsData is still built
                // and SetInfo still runs.
                if (String.IsNullOrEmpty(strDataPath))
                {
                    m_strMsg = "MilaFen Data Path NOT Found.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Load", true, false);
                }
                else if (System.IO.File.Exists(strDataPath + "\\" + clsData.OPTIONS_FILE))
                {
                    clsUpdateXML objUpdateXML = new clsUpdateXML();
                    objUpdateXML.ValidateXML(strDataPath + "\\" + clsData.OPTIONS_FILE);
                }
                // Built after the upgrade so that clsData reads the options file in its current
                // layout.
                objOptions = new clsData();
                objUOM = new clsUOM();
                SetInfo();
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Load", true, true);
            }
        }
        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void btnOptions_Click(object sender, EventArgs e)
        {
            try
            {
                // frmOptions gets the same objOptions instance and changes it in place; SetInfo
                // afterwards shows the new POS, source and filter.
                frmOptions frm = new frmOptions(objOptions);
                frm.ShowDialog(this);
                frm.Dispose();
                SetInfo();
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Options", true, true);
            }
        }
        private void btnBrowseFTP_Click(object sender, EventArgs e)
        {
            try
            {
                frmBrowseFTP frm = new frmBrowseFTP();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Browse FTP", true, true);
            }
        }
        private void btnLOG_Click(object sender, EventArgs e)
        {
            try
            {
                frmLOG frm = new frmLOG();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":LOG", true, true);
            }
        }
        private void btnRun_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled so that a second click cannot start another update while this one runs;
                // the finally block re-enables it and restores the cursor even when RunUpdate
                // throws.
                btnRun.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;
                if (RunUpdate())
                {
                    tbLabel2.Text = "Update complete.";
                }
                else
                {
                    tbLabel2.Text = "Update NOT complete (see LOG).";
                }
                // The work runs on the UI thread, so the strip is repainted explicitly; it would
                // otherwise keep its old text until the handler returns.
                statusStrip1.Refresh();
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Run", true, true);
            }
            finally
            {
                btnRun.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion Events

        #region Form Methods ...
        private void SetInfo()
        {
            lblPOS.Text = "POS: " + objOptions.strDefaultPOS;
            // Same precedence that RunUpdate uses: the local folder wins over the web service,
            // which wins over the remote server.
            if (objOptions.Import_UseLocalFolderYN)
            {
                lblSource.Text = "Source: Local Folder";
            }
            else if (objOptions.Import_UseWebServicesYN)
            {
                lblSource.Text = "Source: WEB Service";
            }
            else
            {
                lblSource.Text = "Source: Remote Server (" + objOptions.Import_strServerAddress + ")";
            }
            lblFilter.Text = "Customer Filter: " + m_strCustomerFilter;
        }

        /// <summary>
        /// A clsFTP set from the import options, for one file on the server.
        /// </summary>
        private clsFTP GetFTP(string strServerFile)
        {
            // Each call builds a new instance from the current options; RunUpdate passes a file's
            // full server path, so FtpServerFolder names a file here rather than only a folder.
            clsFTP objFTP = new clsFTP();
            objFTP.FtpServerAddress = objOptions.Import_strServerAddress;
            objFTP.FtpUserName = objOptions.Import_strUserName;
            objFTP.FtpPassword = objOptions.Import_strPassword;
            objFTP.FtpConnectMode = objOptions.Import_strTransferMode;
            objFTP.FtpTransferProtocol = objOptions.Import_strTransferProtocol;
            objFTP.FtpServerPort = objOptions.Import_iServerPort;
            objFTP.FtpServerFolder = strServerFile;
            return objFTP;
        }

        /// <summary>
        /// The whole update; false when a step stops it (the step has logged or shown why).
        /// </summary>
        private bool RunUpdate()
        {
            // These defaults serve the local-folder case; the remote branch replaces both with the
            // downloaded copies.
            string strPOS = objOptions.strDefaultPOS;
            string strFileName = objOptions.Import_strLocalFolder;
            string strFileName_Customers = objOptions.Import_strLocalFolder_Customers;
            bool bRemoteYN = false;
            clsStrings objStrings = new clsStrings();

            // NONE marks that no POS has been chosen; this check comes before anything is logged
            // or downloaded.
            if (String.IsNullOrEmpty(strPOS) || strPOS == "NONE")
            {
                m_strMsg = "No POS selected in Options.\nOperation Cancelled !";
                objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Run", false, false);
                return false;
            }
            objMsg.writeMessageToFile("Update started for POS " + strPOS, CLASS_TITLE + ":Run", false);

            // 1. Source files (the SQL Server sources name their database and server instead)
            if (strPOS != "Spruce SQL" && strPOS != "MS Dynamics 2013" && !objOptions.Import_UseLocalFolderYN)
            {
                // Only this branch downloads anything: the two SQL-based POS values and the
                // local-folder option skip it, so bRemoteYN stays false and step 5 deletes
                // nothing.
                if (objOptions.Import_UseWebServicesYN)
                {
                    m_strMsg = "Importing from a WEB Service is not available.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Run", false, true);
                    return false;
                }
                clsRegistry objReg = new clsRegistry();
                // Downloads go under the data path read from the registry; CreateDirectory does
                // nothing when the folder already exists.
                string strTargetPath = objReg.readRegistry("MilaFen", "DataPath") + "\\" + DOWNLOAD_FOLDER;
                System.IO.Directory.CreateDirectory(strTargetPath);
                // Only the Excel POS is transferred as Binary; the customer file below is always
                // fetched as ASCii.
                string strTransferType = (strPOS == "Zenvono Generic (Excel)") ? "Binary" : "ASCii";

                tbLabel2.Text = "Downloading " + objOptions.Import_strServerFolder;
                statusStrip1.Refresh();
                // A failed download ends the run before anything is imported.
                if (!GetFTP(objOptions.Import_strServerFolder).DOWNLOAD_FILE(strTargetPath, strTransferType))
                {
                    return false;
                }
                // The import reads the local copy: the download folder joined with the file name
                // that ExtractFileFromPath takes from the server path.
                strFileName = strTargetPath + "\\" + objStrings.ExtractFileFromPath(objOptions.Import_strServerFolder);
                // Cleared so the local customers path is never used for a remote source; it stays
                // empty when no customer file is set on the server.
                strFileName_Customers = "";
                if (!String.IsNullOrEmpty(objOptions.Import_strServerFolder_Customer))
                {
                    tbLabel2.Text = "Downloading " + objOptions.Import_strServerFolder_Customer;
                    statusStrip1.Refresh();
                    if (!GetFTP(objOptions.Import_strServerFolder_Customer).DOWNLOAD_FILE(strTargetPath, "ASCii"))
                    {
                        return false;
                    }
                    strFileName_Customers = strTargetPath + "\\" + objStrings.ExtractFileFromPath(objOptions.Import_strServerFolder_Customer);
                }
                bRemoteYN = true;
            }

            // 2. Import
            clsImport objImport = new clsImport(objOptions, statusStrip1, tbLabel2, strFileName, strFileName_Customers);
            // A failed import returns false at once, so no export, upload or server deletion runs.
            if (!objImport.IMPORT())
            {
                objMsg.writeMessageToFile("Import from " + strPOS + " failed. Update Cancelled !", CLASS_TITLE + ":Run", false);
                return false;
            }

            // /P1= customer filter
            if (!String.IsNullOrEmpty(m_strCustomerFilter))
            {
                DataTable dtCustomers = objOptions.objData.Tables["tblCustomers"];
                // Walks backwards so that RemoveAt does not shift rows still waiting to be
                // checked. Only the ID in column 0 is upper-cased: with the filter AB, abc1
                // becomes ABC1 and is kept, while XAB1 is removed.
                for (int i = dtCustomers.Rows.Count - 1; i >= 0; i--)
                {
                    if (!dtCustomers.Rows[i][0].ToString().ToUpper().StartsWith(m_strCustomerFilter))
                    {
                        dtCustomers.Rows.RemoveAt(i);
                    }
                }
            }

            // 3. Exports, to every application with a path set
            bool bResult = true;
            bool bOSEupdatedYN = false;
            // Applications run in ascending AppID order, and only those with an AppID above 0; a
            // failure clears bResult, but the loop still goes on to the next application.
            foreach (DataRow dr in objOptions.objData.Tables["tblAppDetails"].Select("AppID > 0", "AppID Asc"))
            {
                string strAppName = dr[1].ToString();
                // An empty column 8 skips the application; the MSP row is used only by the upload
                // in step 4, with its columns 9 to 11.
                if (String.IsNullOrEmpty(dr[8].ToString()) || strAppName == "MSP")
                {
                    continue;
                }
                // The Access database goes through OleDb, which Mono lacks: an OleDbConnection ends
                // the process there when it is finalized.
                if (strAppName.ToUpper() == "QUOTE GENERATOR" && Type.GetType("Mono.Runtime") != null)
                {
                    objMsg.writeMessageToFile("Export to " + strAppName + " (Access database through OleDb) is not available under Mono.", CLASS_TITLE + ":Run", false);
                    // Counted as a failure, so under Mono the run reports that it is NOT complete.
                    bResult = false;
                    continue;
                }
                tbLabel2.Text = "Exporting to " + strAppName;
                statusStrip1.Refresh();
                // A new clsExport is built for each application; only the estimator's instance is
                // asked whether it updated its database.
                clsExport objExport = new clsExport(objOptions, objUOM, statusStrip1, tbLabel2);
                if (objExport.EXPORT(strAppName))
                {
                    objMsg.writeMessageToFile("Export to " + strAppName + " done.", CLASS_TITLE + ":Run", false);
                }
                else
                {
                    objMsg.writeMessageToFile("Export to " + strAppName + " failed.", CLASS_TITLE + ":Run", false);
                    bResult = false;
                }
                if (strAppName.ToUpper() == "ONSITE ESTIMATOR")
                {
                    // If the estimator row is skipped or absent, the flag stays false and step 4
                    // does nothing.
                    bOSEupdatedYN = objExport.MSP_OSE_dbaseUpdatedYN;
                }
            }

            // 4. Web upload of the estimator's MS Dynamics data
            if (strPOS == "MS Dynamics 2013" && bOSEupdatedYN)
            {
                // Every MSP row is uploaded, each with its own columns 9, 10 and 11; no MSP row
                // means no upload and no failure.
                foreach (DataRow dr in objOptions.objData.Tables["tblAppDetails"].Select("AppName = 'MSP'"))
                {
                    clsUpload objUpload = new clsUpload(objOptions, statusStrip1, tbLabel2);
                    if (!objUpload.UPLOAD(strPOS, dr[9].ToString(), dr[10].ToString(), dr[11].ToString()))
                    {
                        bResult = false;
                    }
                }
            }

            // 5. Source files deleted on the server
            if (bRemoteYN && objOptions.FTP_DeleteSourceFileYN)
            {
                // Runs even when an export or upload failed, since only bRemoteYN and the option
                // are tested; the results of DELETE_FILE do not change bResult.
                GetFTP(objOptions.Import_strServerFolder).DELETE_FILE();
                if (!String.IsNullOrEmpty(objOptions.Import_strServerFolder_Customer))
                {
                    GetFTP(objOptions.Import_strServerFolder_Customer).DELETE_FILE();
                }
            }

            // Logged whether or not every step succeeded; the return value carries that outcome to
            // the status text.
            objMsg.writeMessageToFile("Update finished for POS " + strPOS, CLASS_TITLE + ":Run", false);
            return bResult;
        }
        #endregion Form Methods
    }
}
