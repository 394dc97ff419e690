/*
 * Lets the user pick a downloaded MSP order file to open, after optionally fetching new ones. On
 * Load, SetPaths reads the data folder from the registry, and ListOrders fills a sorted list from
 * the .xml files in its WebDownloads subfolder. Download reads the portal address and login from
 * tblSqlParameters, calls the web service, then lists the folder again so newly written files
 * appear. Open or a double-click stores the selected name in strTakeoffFileName and closes the
 * form; Close and Escape clear it, so the caller sees either a file name or an empty string.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Zenvono.QG
{
    /// <summary>
    /// MSP Orders (File menu): lists the orders already downloaded to Data\WebDownloads, downloads
    /// new ones from the web portal through ValvoRio.clsWebService.DownloadOrdersMSP (URL and login
    /// from the "MSP Coffman" row of tblSqlParameters, set in the Product Mapper Editor), and hands
    /// back the picked order. After it closes, read strTakeoffFileName: the file name (without
    /// ".xml") of the order chosen with Open, or "" when none was chosen.
    /// </summary>
    public class frmWebServiceDownload : System.Windows.Forms.Form
    {
        private const string MSG_TITLE = "MSP Orders";
        private const string MSP_APP_NAME = "MSP Coffman";
        private const int WEB_SERVICE_CALLING_APP_ID = 2;

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblOrders;
        private System.Windows.Forms.ListBox lstOrders;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsLabel1;

        /// <summary>
        /// Data folder root, set by SetPaths on Load; ListOrders appends "WebDownloads" to it
        /// directly, so it is expected to end with a path separator, as the fallback path does.
        /// </summary>
        private string m_strPath_Data;
        private string m_strMsg;
        private Misc objMisc;

        /// <summary>
        /// The name of the order file to open (no folder, no extension); "" when none was chosen.
        /// </summary>
        public string strTakeoffFileName;

        public frmWebServiceDownload()
        {
            InitializeComponent();
            // Escape clicks btnClose, so it takes the same path as Close and clears the result.
            this.CancelButton = this.btnClose;
            objMisc = new Misc();
            // Starts empty so that closing with the title bar, without Open, also reports no
            // order.
            strTakeoffFileName = "";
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
            this.lblOrders = new System.Windows.Forms.Label();
            this.lstOrders = new System.Windows.Forms.ListBox();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOrders
            // 
            this.lblOrders.Location = new System.Drawing.Point(8, 8);
            this.lblOrders.Name = "lblOrders";
            this.lblOrders.Size = new System.Drawing.Size(420, 16);
            this.lblOrders.TabIndex = 4;
            this.lblOrders.Text = "Downloaded MSP Orders";
            // 
            // lstOrders
            // 
            this.lstOrders.Location = new System.Drawing.Point(8, 26);
            this.lstOrders.Name = "lstOrders";
            this.lstOrders.Size = new System.Drawing.Size(420, 225);
            this.lstOrders.Sorted = true;
            this.lstOrders.TabIndex = 0;
            this.lstOrders.DoubleClick += new System.EventHandler(this.lstOrders_DoubleClick);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(8, 260);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(130, 25);
            this.btnDownload.TabIndex = 1;
            this.btnDownload.Text = "Download new Orders";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(298, 260);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(130, 25);
            this.btnOpen.TabIndex = 2;
            this.btnOpen.Text = "Open Order";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.ForeColor = System.Drawing.Color.Red;
            this.btnClose.Location = new System.Drawing.Point(178, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 25);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 294);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(436, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsLabel1
            // 
            this.tsLabel1.Name = "tsLabel1";
            this.tsLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // frmWebServiceDownload
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(436, 316);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.lstOrders);
            this.Controls.Add(this.lblOrders);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWebServiceDownload";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = MSG_TITLE;
            this.Load += new System.EventHandler(this.frmWebServiceDownload_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Events

        private void frmWebServiceDownload_Load(object sender, EventArgs e)
        {
            SetPaths();
            ListOrders();
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // ListOrders runs after every download attempt, failed or cancelled, so the list is
            // rebuilt from what is on disk.
            DownloadOrders();
            ListOrders();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenOrder();
        }

        private void lstOrders_DoubleClick(object sender, EventArgs e)
        {
            OpenOrder();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            strTakeoffFileName = "";
            this.Close();
        }

        #endregion

        #region Methods

        private void SetPaths()
        {
            try
            {
                // The registry value wins when present; an empty or missing value falls back to
                // the default folder. If the read throws, the error is shown and the path stays
                // unset.
                m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");
                if (String.IsNullOrEmpty(m_strPath_Data))
                {
                    m_strPath_Data = @"C:\Users\Public\Documents\Zenvono\QG\";
                }
            }
            catch (Exception ex)
            {
                // The suffix after the title marks which method failed (SP, LO or DO).
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":SP", true, true);
            }
        }

        /// <summary>
        /// Fills the list with the order files waiting in Data\WebDownloads (opened orders are
        /// moved on to WebDownloads\MSP by the caller).
        /// </summary>
        private void ListOrders()
        {
            try
            {
                // Cleared first because this runs again after each download; without it, names
                // would be listed twice.
                lstOrders.Items.Clear();
                string strFolder = m_strPath_Data + "WebDownloads";
                if (Directory.Exists(strFolder))
                {
                    foreach (string strFile in Directory.GetFiles(strFolder, "*.xml"))
                    {
                        // Only the bare name is kept, so ...\WebDownloads\A12.xml shows as A12,
                        // and OpenOrder hands this name back unchanged.
                        lstOrders.Items.Add(Path.GetFileNameWithoutExtension(strFile));
                    }
                }
                if (lstOrders.Items.Count > 0)
                {
                    // lstOrders is Sorted, so this selects the alphabetically first order: files
                    // B.xml and A.xml list as A, B with A selected and the status reading "2
                    // Order(s)". A missing folder leaves the list empty and shows "0 Order(s)".
                    lstOrders.SelectedIndex = 0;
                }
                tsLabel1.Text = lstOrders.Items.Count + " Order(s)";
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":LO", true, true);
            }
        }

        /// <summary>
        /// Downloads the waiting orders from the web portal; the web service class writes each one
        /// to WebDownloads and logs it in tblWebDownloadLOG.
        /// </summary>
        private void DownloadOrders()
        {
            string strURL = "";
            string strLoginName = "";
            string strLoginPswrd = "";

            try
            {
                DataSet objDS = new DataSet();
                clsDB_SQL objSQL = new clsDB_SQL();
                if (objSQL.PopulateTable("SELECT * FROM tblSqlParameters", "tblSqlParameters", objDS)
                    && objDS.Tables["tblSqlParameters"] != null)
                {
                    // Each matching row overwrites the three values, so with duplicate rows the
                    // last one wins; with no row, or when PopulateTable fails, all three stay
                    // empty and the URL check below cancels.
                    foreach (DataRow row in objDS.Tables["tblSqlParameters"].Select("AppName = '" + MSP_APP_NAME + "'"))
                    {
                        strURL = row["ServerName"].ToString();
                        strLoginName = row["LoginName"].ToString();
                        strLoginPswrd = row["LoginPswrd"].ToString();
                    }
                }

                if (string.IsNullOrEmpty(strURL))
                {
                    m_strMsg = "Invalid URL. Check MSP Properties (Product Mapper Editor).\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning inside try still runs finally, which resets the cursor and clears
                    // the status text.
                    return;
                }
                if (string.IsNullOrEmpty(strLoginName) || string.IsNullOrEmpty(strLoginPswrd))
                {
                    m_strMsg = "Invalid Login. Check MSP Properties (Product Mapper Editor).\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                tsLabel1.Text = "Downloading MSP Orders !";
                // Refresh paints the status text now, because the download call below blocks the
                // UI thread until it returns.
                statusStrip1.Refresh();

                ValvoRio.clsWebService ws = new ValvoRio.clsWebService(WEB_SERVICE_CALLING_APP_ID);
                int iErrorCode = ws.DownloadOrdersMSP(strLoginName, strLoginPswrd, strURL);
                // Only a negative code counts as failure; zero or a positive code shows nothing,
                // and the caller then lists the folder to show what arrived.
                if (iErrorCode < 0)
                {
                    m_strMsg = "Error Connecting to Web Service !";
                    MessageBox.Show(m_strMsg, MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":DO", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                tsLabel1.Text = "";
            }
        }

        private void OpenOrder()
        {
            // SelectedItem is null when the list is empty, since ListOrders selects an item only
            // when one exists.
            if (lstOrders.SelectedItem == null)
            {
                m_strMsg = "No Order selected.\nOperation Cancelled !";
                MessageBox.Show(m_strMsg, MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The caller gets the name without folder or extension and must add both itself.
            strTakeoffFileName = lstOrders.SelectedItem.ToString();
            this.Close();
        }

        #endregion
    }
}
