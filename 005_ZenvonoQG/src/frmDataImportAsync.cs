/*
 * Imports product, client or factor-list data from a spreadsheet or text file on a
 * BackgroundWorker and writes it to a SQL Server Compact database. The START button runs DoWork,
 * which picks a reader by the import-type key given to the constructor. Each reader fills
 * m_objTable or a table in m_objData, reporting progress per row, then calls an UpdateDbase_
 * writer that opens its own connection and writes row by row. Readers and writers share m_strMsg,
 * m_strSQL and m_strExpr as scratch text. They catch their own exceptions and show them through
 * m_objMsg.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Globalization;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;
using C1.C1Report;
using C1.C1Excel;
using System.Data.SqlServerCe;

namespace Zenvono.QG
{
	/// <summary>
	/// Keeps references to the DataTables the caller passes in and fills them in place, so after a
	/// run the caller's own table objects hold the parsed rows. Every reader addresses those tables
	/// by column ordinal, so the caller's column order has to match the layout each reader writes.
	/// </summary>
	public class frmDataImportAsync : System.Windows.Forms.Form
	{
        /// <summary>
        /// Prefix for log and message titles. Readers append ":Imp " and the import key; writers
        /// append a short step tag such as ":UDB P".
        /// </summary>
        private const string MSG_TITLE = "fDIA";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolStripStatusLabel tsLabel1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnStart;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnCancel;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Scratch text for log lines and error messages. Each step overwrites it before writing,
        /// so after a run it holds only the last message built.
        /// </summary>
        private string m_strMsg;
        /// <summary>
        /// Import-type key chosen by the caller. DoWork switches on it to pick a reader and the
        /// title bar shows it. Most readers pass it on as strSrcApp, where the product writer
        /// compares it with fixed keys to decide which tblMSkus columns to fill.
        /// </summary>
        private string m_strImportType;
        /// <summary>
        /// Path of the file to import. The text readers open it twice, once to count lines and once
        /// to parse, so it must not change between the two passes.
        /// </summary>
        private string m_strFileName;

        /// <summary>
        /// Command text for every SqlCeCommand. Each statement starts with a plain assignment
        /// before the += appends, so text from the previous command never carries over.
        /// </summary>
        private string m_strSQL;
        /// <summary>
        /// Filter expression for DataTable.Select calls, rebuilt before each use.
        /// </summary>
        private string m_strExpr;
        /// <summary>
        /// Sort order for DataTable.Select. Only the catalog branch of the factor-list reader
        /// assigns it ("ID Desc"). The sell-factor branch passes whatever it holds, which is null
        /// until a catalog has needed a new ID.
        /// </summary>
        private string m_strSort;

        /// <summary>
        /// Caller's target table. Product readers write ordinals 0 to 32 (one Excel reader only 0
        /// to 21) and the factor-list reader writes 0 to 9. The writers read the same ordinals
        /// back, so each column's meaning is fixed by position, not by name.
        /// </summary>
        private System.Data.DataTable m_objTable;
        /// <summary>
        /// Catalog table shared with the caller: ordinal 0 is an int ID, 1 the name and 2 the
        /// one-style flag. The factor-list reader looks up and appends catalogs here.
        /// UpdateDbase_FactorList2 writes every row in it, including rows the caller loaded.
        /// </summary>
        private System.Data.DataTable m_objTable_Catalogs;
        /// <summary>
        /// Sell-factor levels shared with the caller: ordinal 0 is an int ID and 2 the display
        /// name. The factor-list reader renames levels here, and UpdateDbase_FactorList3 pushes
        /// each row's display name to the database.
        /// </summary>
        private System.Data.DataTable m_objTable_SellFactorLevels;

        /// <summary>
        /// Helper used for user-visible error messages and for the string checks and clean-ups that
        /// readers and writers apply: the numeric test, quote handling, format_string and length
        /// limits.
        /// </summary>
        private Misc m_objMsg;
        /// <summary>
        /// Private DataSet for the tables built by CreateTable (customers, price levels, product
        /// prices). It lives as long as the form, so a table made on one run is still there, with
        /// its rows, on the next run unless cleared.
        /// </summary>
        private System.Data.DataSet m_objData;

        public bool DataModifiedYN;

        /// <summary>
        /// Disposes the designer container, which also owns timer1 because the timer is constructed
        /// with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: a status strip with Close, Cancel and START buttons and a status
        /// label, plus a progress bar and a note label. The worker is set to report progress and
        /// accept cancellation. timer1 is enabled with a 1000 ms interval, so it ticks from
        /// construction on, but its handler only changes the label while the text is a loading
        /// message.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataImportAsync));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsBtnCancel = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsBtnStart = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.tsBtnCancel,
            this.tsBtnStart,
            this.tsLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 59);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(408, 22);
            this.statusStrip1.TabIndex = 37;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsBtnClose
            // 
            this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnClose.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnClose.Image")));
            this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnClose.Name = "tsBtnClose";
            this.tsBtnClose.ShowDropDownArrow = false;
            this.tsBtnClose.Size = new System.Drawing.Size(37, 20);
            this.tsBtnClose.Text = "Close";
            this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
            // 
            // tsBtnCancel
            // 
            this.tsBtnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnCancel.ForeColor = System.Drawing.Color.Red;
            this.tsBtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnCancel.Image")));
            this.tsBtnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnCancel.Margin = new System.Windows.Forms.Padding(25, 2, 0, 0);
            this.tsBtnCancel.Name = "tsBtnCancel";
            this.tsBtnCancel.ShowDropDownArrow = false;
            this.tsBtnCancel.Size = new System.Drawing.Size(47, 20);
            this.tsBtnCancel.Text = "Cancel";
            this.tsBtnCancel.Click += new System.EventHandler(this.tsBtnCancel_Click);
            // 
            // tsBtnStart
            // 
            this.tsBtnStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnStart.ForeColor = System.Drawing.Color.Blue;
            this.tsBtnStart.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnStart.Image")));
            this.tsBtnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnStart.Margin = new System.Windows.Forms.Padding(20, 2, 0, 0);
            this.tsBtnStart.Name = "tsBtnStart";
            this.tsBtnStart.ShowDropDownArrow = false;
            this.tsBtnStart.Size = new System.Drawing.Size(44, 20);
            this.tsBtnStart.Text = "START";
            this.tsBtnStart.Click += new System.EventHandler(this.tsBtnStart_Click);
            // 
            // tsLabel1
            // 
            this.tsLabel1.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.tsLabel1.Name = "tsLabel1";
            this.tsLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(10, 35);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(385, 14);
            this.progressBar1.TabIndex = 41;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(35, 9);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(325, 13);
            this.lblMsg.TabIndex = 42;
            this.lblMsg.Text = "Note that Large size spreadsheets can take several Minutes to load";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmDataImportAsync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(408, 81);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataImportAsync";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Import:";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDataImportAsync_FormClosing);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmDataImportAsync_MouseMove);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Only stores its inputs and prepares the buttons; no file or database is touched until
        /// START is clicked. objTable, objTable_Catalogs and objTable_SellFactorLevels are kept by
        /// reference and filled in place later, so the caller must create them with the column
        /// layout the chosen reader expects.
        /// </summary>
        public frmDataImportAsync(string strImportType, string strFileName, System.Data.DataTable objTable, System.Data.DataTable objTable_Catalogs, System.Data.DataTable objTable_SellFactorLevels)
        {
			// Must run first, because the lines below set properties on controls it creates.
			InitializeComponent();

            m_objMsg = new Misc();
            // A new DataSet per form instance, so tables made by CreateTable are never shared
            // between two dialogs.
            m_objData = new System.Data.DataSet();

            m_strImportType = strImportType;
            m_strFileName = strFileName;

            m_objTable = objTable;
            m_objTable_Catalogs = objTable_Catalogs;
            m_objTable_SellFactorLevels = objTable_SellFactorLevels;

            // Appends the key to the designer title, giving for example "Data
            // Import:GenericClientsExcel", with no separator added.
            this.Text += m_strImportType;
            // An empty status text keeps the timer handler idle until a reader sets a loading
            // message.
            this.tsLabel1.Text = "";

            // Cancel stays disabled until a run starts; START is left enabled so the first run can
            // begin.
            tsBtnCancel.Enabled = false;
            tsBtnClose.Enabled = true;

            // Same settings as the designer. ReportProgress and CancelAsync throw
            // InvalidOperationException when these flags are false, and every reader and writer
            // calls ReportProgress.
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
        }

        private void frmDataImportAsync_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void frmDataImportAsync_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void tsBtnClose_Click(object sender, System.EventArgs e)
        {
            // Close is enabled only while no run is active: START disables it, and
            // RunWorkerCompleted or Cancel re-enable it.
            Close();
        }

        private void tsBtnStart_Click(object sender, System.EventArgs e)
        {
            // Guards against a second RunWorkerAsync while one is running, which the
            // BackgroundWorker would reject with InvalidOperationException.
            if (backgroundWorker1.IsBusy != true)
            {
                // Buttons are switched before the run so only Cancel is usable during it;
                // RunWorkerCompleted restores them.
                tsBtnCancel.Enabled = true;
                tsBtnClose.Enabled = false;
                tsBtnStart.Enabled = false;

                // No argument is passed. DoWork reads the import key, path and tables from the
                // fields set in the constructor.
                backgroundWorker1.RunWorkerAsync();
            }
        }

        private void tsBtnCancel_Click(object sender, System.EventArgs e)
        {
            // CancelAsync only sets CancellationPending. The readers never test it, so a cancel
            // during file parsing takes effect once a writer starts. UpdateDbase_Products,
            // UpdateDbase_Clients and the three factor-list writers check it before every row.
            // Rows committed before the cancel stay in the database.
            backgroundWorker1.CancelAsync();

            // The label changes at once, before the worker has actually stopped.
            tsLabel1.Text = "Operation Canceled ! Close to Re-Start.";
            statusStrip1.Refresh();

            // Close is re-enabled here, before RunWorkerCompleted fires; START stays disabled
            // until that event.
            tsBtnCancel.Enabled = false;
            tsBtnClose.Enabled = true;
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Cycles the four loading texts once per tick, about once a second: "Loading
            // Spreadsheet", then with " .", " ..", " ..." appended, then back to the bare text.
            // Any other label text is left unchanged, so setting a different message stops the
            // animation without stopping the timer.
            switch (tsLabel1.Text)
            {
                case "Loading Spreadsheet":
                    tsLabel1.Text = "Loading Spreadsheet .";
                    break;

                case "Loading Spreadsheet .":
                    tsLabel1.Text = "Loading Spreadsheet ..";
                    break;

                case "Loading Spreadsheet ..":
                    tsLabel1.Text = "Loading Spreadsheet ...";
                    break;

                case "Loading Spreadsheet ...":
                    tsLabel1.Text = "Loading Spreadsheet";
                    break;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Each reader both parses the file and calls its database
        /// writer, so the whole import finishes inside this call. A key that matches no case does
        /// nothing, and the run completes normally.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Get the BackgroundWorker that raised this event.
            BackgroundWorker worker = sender as BackgroundWorker;

            switch (m_strImportType)
            {
                case "2020Products":
                    ImportExcel_2020Products(worker, e);
                    break;

                case "2020FactorList":
                    ImportTAB_2020FactorList(worker, e);
                    break;

                case "GenericClientsExcel":
                    ImportExcel_GenericClients(worker, e);
                    break;

                // Both keys share the generic Excel reader. The writer key it passes on is decided
                // by the file's cell A1, not by this key.
                case "GenericProductsExcel":
                case "GenericProducts2020":
                    ImportExcel_GenericProducts(worker, e);
                    break;

                case "CadsoftProductsCSV":
                    ImportCSV_Products(worker, e);
                    break;
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. The value must lie within the bar's default 0 to 100 range.
            // The readers and writers keep per-row values below 100 and send 100 once at the end.
            this.progressBar1.Value = e.ProgressPercentage;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Error is set only by an exception that escapes DoWork. Readers and writers catch
            // their own, so most failures are shown by m_objMsg and this branch is not reached. A
            // run ended by e.Cancel arrives with Cancelled true and Error null, and also takes the
            // else branch.
            if (e.Error != null)
            {
                tsLabel1.Text = "Error ! see LOG";

                // Writes the failure through clsLog, with the import key and the exception message
                // in the text.
                clsLog objLog = new clsLog();
                m_strMsg = "Error Details on Import '" + m_strImportType + "': " + e.Error.Message;
                objLog.writeMessageToFile(m_strMsg, "fDIA:Import", true);
            }
            else
            {
                // Shown for successful runs, and also for runs a reader cancelled with e.Cancel;
                // the reason for a cancel appears only in the log.
                tsLabel1.Text = "Operation Complete !";
            }

            // Forces the status strip to repaint at once.
            statusStrip1.Refresh();

            // Restores the idle button state so another run, or Close, is possible.
            tsBtnCancel.Enabled = false;
            tsBtnClose.Enabled = true;
            tsBtnStart.Enabled = true;
        }

        /// <summary>
        /// Adds one of three fixed-schema tables to m_objData if it is not there yet; any other
        /// name does nothing. Rows are filled by ordinal, so the column order here is the contract
        /// between the readers and UpdateDbase_Clients or UpdateDbase_Products_NEW.
        /// </summary>
        private void CreateTable(string strTableName)
        {
            try
            {
                System.Data.DataTable objTable;

                switch (strTableName)
                {
                    case "tblCustomer":
                        // Skips creation when the table already exists, so a second run reuses it
                        // instead of Tables.Add throwing DuplicateNameException.
                        if (m_objData.Tables["tblCustomer"] == null)
                        {
                            objTable = new System.Data.DataTable("tblCustomer");
                            // Ordinals 0 to 12 are text fields copied straight from the sheet, and
                            // UpdateDbase_Clients reads them back in the same order.
                            objTable.Columns.Add(new System.Data.DataColumn("CustID", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("CompanyName", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("FirstName", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("LastName", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("Address", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("City", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("State", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("Zip", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("Country", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("Phone", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("Fax", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("Cellular", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("EMail", typeof(string)));
                            // The only non-text column. The client reader stores 0 here, and the
                            // client writer casts it with (int) when inserting.
                            objTable.Columns.Add(new System.Data.DataColumn("PriceLevelID", typeof(int)));
                            m_objData.Tables.Add(objTable);
                        }
                        break;

                    case "tblPriceLevels":
                        if (m_objData.Tables["tblPriceLevels"] == null)
                        {
                            objTable = new System.Data.DataTable("tblPriceLevels");
                            // Ordinal 0 starts as the position of the name in the header (1, 2,
                            // ...). UpdateDbase_Products_NEW overwrites it with the database ID
                            // before prices are linked.
                            objTable.Columns.Add(new System.Data.DataColumn("PriceLevelID", typeof(int)));
                            objTable.Columns.Add(new System.Data.DataColumn("Name", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("Mfg", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("DisplayName", typeof(string)));
                            m_objData.Tables.Add(objTable);
                        }
                        break;

                    case "tblProductPrices":
                        if (m_objData.Tables["tblProductPrices"] == null)
                        {
                            objTable = new System.Data.DataTable("tblProductPrices");
                            // Ordinal 0 holds the price-level name, which UpdateDbase_Products_NEW
                            // looks up in tblPriceLevels to get the numeric level. The readers
                            // store 0 in ordinal 3.
                            objTable.Columns.Add(new System.Data.DataColumn("PriceLevel", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("UserSku", typeof(string)));
                            objTable.Columns.Add(new System.Data.DataColumn("Price", typeof(double)));
                            objTable.Columns.Add(new System.Data.DataColumn("ColumnID", typeof(string)));
                            m_objData.Tables.Add(objTable);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Errors are shown to the user and swallowed, and the caller then uses the table
                // by name. If creation failed, that lookup returns null and the caller's next
                // access throws into its own catch.
                m_objMsg.displayMessage(e.Message, MSG_TITLE + ":CT", true, true);
            }
        }

        /// <summary>
        /// Reads the first sheet of an Excel workbook in which every row may be a product: column 0
        /// is the sku, 3 the description, and columns 8 to 11 hold alternative prices whose
        /// position decides the unit. Each accepted sheet row appends one product row to
        /// m_objTable. Counts of rejected rows are logged, and UpdateDbase_Products writes the
        /// result with this form's import key.
        /// </summary>
        private void ImportExcel_2020Products(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // intRecCount counts every sheet row processed, including skipped ones, and drives
            // both progress and the record number in error messages.
            int intProgress = 0;
            long intRecCount = 0;
            // Tallies both rows without a sku and rows that have a sku but no description.
            long intRec_ZeroLengthSkus = 0;
            long intRec_GreaterThan50CharSkus = 0;
            // Rows actually appended to m_objTable by this run, used in the summary log line.
            long intRecordsToImport = 0;

            // Value from column 12, stored in ordinal 21, which UpdateDbase_Products writes to the
            // Weight column.
            double dblLF = 0;
            // Declared outside the try so the catch can name the last sku read.
            string strSku = "";

            try
            {
                System.Data.DataRow objDataRow;

                clsCultural objCult = new clsCultural();
                clsLog objLog = new clsLog();

                // The text must be exactly this for timer1_Tick to animate it while the workbook
                // loads.
                tsLabel1.Text = "Loading Spreadsheet";
                timer1.Start();

                // The whole workbook is loaded in one call, the step the lblMsg note warns can
                // take minutes for large files.
                C1XLBook objBook = new C1XLBook();
                objBook.Load(m_strFileName, true);
                // Only the first sheet is read; any other sheets are ignored.
                XLSheet objSheet1 = objBook.Sheets[0];

                // Stops the animation once loading is done; the label then shows a fixed reading
                // message.
                timer1.Stop();
                tsLabel1.Text = "Reading records !";

                // Every row is visited starting at index 0. There is no header row, and rows whose
                // sku begins with "!!*" act as comments.
                for (int intRow = 0; intRow <= objSheet1.Rows.Count - 1; intRow++)
                {
                    // Per-row values are reset on each pass so a blank cell never inherits the
                    // previous row's value.
                    bool blnImportRecord = true;
                    double dblPrice = 0;

                    strSku = "";
                    string strDescription = "";
                    string strUnit = "";
                    string strMfg = "";

                    string strBlumSku = "";
                    string strKeeneySku = "";
                    string strKeeneyColor = "";
                    string strColumnID = "";
                    string strPrice1 = "";

                    dblLF = 0;

                    // Walks every column, but the switch reads only 0, 3 and 8 to 12. A null cell
                    // leaves the field as an empty string.
                    for (int intCol = 0; intCol <= objSheet1.Columns.Count - 1; intCol++)
                    {
                        switch (intCol)
                        {
                            case 0: // Sku
                                if (objSheet1[intRow, intCol].Value != null)
                                    strSku = objSheet1[intRow, intCol].Value.ToString();

                                break;

                            case 3: // Description
                                if (objSheet1[intRow, intCol].Value != null)
                                    strDescription = objSheet1[intRow, intCol].Value.ToString();

                                break;

                            case 8:
                                if (objSheet1[intRow, intCol].Value != null)
                                    strBlumSku = objSheet1[intRow, intCol].Value.ToString();

                                break;

                            case 9:
                                if (objSheet1[intRow, intCol].Value != null)
                                    strKeeneySku = objSheet1[intRow, intCol].Value.ToString();

                                break;

                            case 10:
                                if (objSheet1[intRow, intCol].Value != null)
                                    strKeeneyColor = objSheet1[intRow, intCol].Value.ToString();

                                break;

                            case 11:
                                if (objSheet1[intRow, intCol].Value != null)
                                    strColumnID = objSheet1[intRow, intCol].Value.ToString();

                                break;

                            case 12:
                                if (objSheet1[intRow, intCol].Value != null)
                                    strPrice1 = objSheet1[intRow, intCol].Value.ToString();

                                break;
                        }
                    }

                    // Comment rows are dropped and are not counted in either rejection tally; each
                    // test below excludes them.
                    if (strSku.StartsWith("!!*"))
                        blnImportRecord = false;

                    // For example, an empty sku cell leaves strSku as "", so the row is dropped
                    // and counted as having no sku.
                    if (strSku.StartsWith("!!*") == false && strSku == string.Empty)
                    {
                        blnImportRecord = false;
                        intRec_ZeroLengthSkus++;
                    }

                    // A sku longer than 50 characters is dropped and tallied separately. If the
                    // same row also has no description, the next test counts it again in the
                    // no-sku tally, so one row can appear in both log lines.
                    if (strSku.StartsWith("!!*") == false && strSku.Length > 50)
                    {
                        blnImportRecord = false;
                        intRec_GreaterThan50CharSkus++;
                    }

                    // A sku without a description is rejected too. It is counted in the no-sku
                    // tally rather than in a tally of its own.
                    if (strSku.StartsWith("!!*") == false && strSku != string.Empty && strDescription == string.Empty)
                    {
                        blnImportRecord = false;
                        intRec_ZeroLengthSkus++;
                    }

                    // The first non-empty cell of columns 8, 9, 10 and 11, in that order, supplies
                    // the price and sets the unit: 8 or 9 give "Each", 10 gives "LF", 11 gives
                    // "SqFt". If all four are empty, the unit is "" and the price 0. Example: 8
                    // empty and 9 = "12.5" give 12.5 Each. If 9 holds text that
                    // testForNonNumericCharacters flags, the result is 0 Each, because the unit is
                    // set even when the number is rejected.
                    if (blnImportRecord == true)
                    {
                        if (strBlumSku == string.Empty)
                        {
                            if (strKeeneySku == string.Empty)
                            {
                                if (strKeeneyColor == string.Empty)
                                {
                                    if (strColumnID != string.Empty)
                                    {
                                        // Convert_StringToDouble runs only when
                                        // testForNonNumericCharacters returns false; otherwise
                                        // dblPrice keeps its 0.
                                        if (m_objMsg.testForNonNumericCharacters(strColumnID, true, false) == false)
                                            dblPrice = objCult.Convert_StringToDouble(strColumnID);

                                        strUnit = "SqFt";
                                    }
                                }
                                else
                                {
                                    if (m_objMsg.testForNonNumericCharacters(strKeeneyColor, true, false) == false)
                                        dblPrice = objCult.Convert_StringToDouble(strKeeneyColor);

                                    strUnit = "LF";
                                }
                            }
                            else
                            {
                                if (m_objMsg.testForNonNumericCharacters(strKeeneySku, true, false) == false)
                                    dblPrice = objCult.Convert_StringToDouble(strKeeneySku);

                                strUnit = "Each";
                            }
                        }
                        else
                        {
                            if (m_objMsg.testForNonNumericCharacters(strBlumSku, true, false) == false)
                                dblPrice = objCult.Convert_StringToDouble(strBlumSku);

                            strUnit = "Each";
                        }

                        // Column 12 is optional; an empty or rejected value leaves dblLF at 0.
                        if (strPrice1 != string.Empty)
                        {
                            if (m_objMsg.testForNonNumericCharacters(strPrice1, true, false) == false)
                                dblLF = objCult.Convert_StringToDouble(strPrice1);
                        }

                        // Builds the row by ordinal for UpdateDbase_Products, which reads ordinal
                        // 4 as Cost, 11 as MfgSku, 12 as MfgID, 16 and 17 as replacement and
                        // market cost, 19 as the unit description and 21 as Weight. So the chosen
                        // price becomes the cost and both extra costs, the sku is repeated as
                        // MfgSku, a fixed label becomes MfgID, and dblLF lands in Weight.
                        objDataRow = m_objTable.NewRow();

                        objDataRow[0] = strSku;
                        objDataRow[1] = strDescription;
                        objDataRow[2] = strUnit;
                        // strMfg is never set from the sheet, so the manufacturer field is empty
                        // for every row of this import.
                        objDataRow[3] = strMfg;

                        objDataRow[4] = dblPrice;
                        // Retail columns 1 to 5 are written as 0 for this import.
                        objDataRow[5] = 0;
                        objDataRow[6] = 0;
                        objDataRow[7] = 0;
                        objDataRow[8] = 0;
                        objDataRow[9] = 0;

                        objDataRow[10] = "";

                        objDataRow[11] = strSku;
                        objDataRow[12] = "2020 Kitchen";
                        objDataRow[13] = "";

                        objDataRow[14] = false;
                        objDataRow[15] = true;

                        objDataRow[16] = dblPrice;
                        objDataRow[17] = dblPrice;
                        objDataRow[18] = true;
                        objDataRow[19] = strUnit;

                        objDataRow[20] = 0;
                        objDataRow[21] = dblLF;

                        m_objTable.Rows.Add(objDataRow);
                        // Counts only rows added, unlike intRecCount, which counts every sheet
                        // row.
                        intRecordsToImport++;
                    }

                    intRecCount++;
                    // Integer percent of sheet rows done, truncated: row 3 of 8 gives 37. The last
                    // row yields exactly 100, which the guard holds back, so the single
                    // ReportProgress(100) after the loop is the only report at 100.
                    intProgress = (int)((float)intRecCount / (float)objSheet1.Rows.Count * 100);

                    if (intProgress < 100)
                        worker.ReportProgress(intProgress);
                }

                worker.ReportProgress(100);

                // This reader does not clear m_objTable. Rows the caller already had count toward
                // this test and are also written by the writer.
                if (m_objTable.Rows.Count == 0)
                {
                    m_strMsg = m_strFileName + " contained NO records to Import." +
                        "\nOperation Cancelled !";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);

                    // Setting e.Cancel and returning skips the database step; RunWorkerCompleted
                    // then sees Cancelled rather than Error.
                    e.Cancel = true;
                    return;
                }

                // Reports accepted rows against all sheet rows, comment rows included.
                m_strMsg = intRecordsToImport + " of the " + objSheet1.Rows.Count +
                    " records in the Import File were identified as Products.";
                objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                    false);

                if (intRec_GreaterThan50CharSkus > 0)
                {
                    m_strMsg = "Import File contained " + intRec_GreaterThan50CharSkus.ToString() +
                        " Product records where Sku Length exceeded 50 characters. These records were not Imported.";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);
                }

                if (intRec_ZeroLengthSkus > 0)
                {
                    m_strMsg = "Import File contained " + intRec_ZeroLengthSkus.ToString() +
                        " Product records with NO Sku. These records were not Imported.";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);
                }

                // The writer gets this form's import key, which matches none of the keys its
                // tblMSkus step tests, so new mapping rows get both column pairs empty.
                UpdateDbase_Products(worker, e, m_strImportType);
            }
            catch (Exception ex)
            {
                // intRecCount is incremented only after a row is finished, so it equals the
                // zero-based index of the failing row: a failure on the third sheet row reports
                // record #2.
                m_strMsg = ex.Message + "\nLast processed Sku: " + strSku +
                    "(record #" + intRecCount + ")";
                // The exception is shown and swallowed, so DoWork returns normally and the run
                // ends with "Operation Complete !".
                m_objMsg.displayMessage(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                    true, true);
            }
        }

        /// <summary>
        /// Reads client records from the first sheet. Cell A1 must say CUSTOMERUPDATE and the next
        /// sheet row is skipped. From the third row on, columns 0 to 12 are copied as text into
        /// tblCustomer in m_objData. Rows without a client ID are left out and noted once in the
        /// log; the rest go to UpdateDbase_Clients.
        /// </summary>
        private void ImportExcel_GenericClients(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Set as soon as any data row lacks an ID. Only its existence is logged, not how many
            // rows.
            bool blnClientsWithNoClientIDExist = false;
            int intProgress = 0;
            long intRecCount = 0;

            string strClientID = "";

            try
            {
                System.Data.DataRow objDataRow;

                clsCultural objCult = new clsCultural();
                clsLog objLog = new clsLog();

                tsLabel1.Text = "Loading Spreadsheet";

                // The table outlives a single run, so it is cleared here. Without this, a second
                // import on the same form would write the previous file's clients again.
                CreateTable("tblCustomer");
                m_objData.Tables["tblCustomer"].Rows.Clear();

                // The label was set before CreateTable, so the animation starts from the text
                // timer1_Tick expects.
                timer1.Start();

                C1XLBook objBook = new C1XLBook();
                // The whole workbook is read into memory here, and only its first sheet is used.
                objBook.Load(m_strFileName, true);
                XLSheet objSheet1 = objBook.Sheets[0];

                timer1.Stop();

                for (int intRow = 0; intRow <= objSheet1.Rows.Count - 1; intRow++)
                {
                    string strCustID = "";
                    string strCompanyName = "";
                    string strFirstName = "";
                    string strLastName = "";
                    string strAddress = "";
                    string strCity = "";
                    string strState = "";
                    string strZip = "";
                    string strCountry = "";
                    string strPhone = "";
                    string strFax = "";
                    string strCellular = "";
                    string strEMail = "";
                    // No column feeds this, so every imported client gets price level 0.
                    int intPriceLevel = 0;

                    // The header test runs on the first pass, so a wrong file stops before any row
                    // is added.
                    if (intRow == 0) // Cell A1 holds the file type
                    {
                        string strCell_A1 = "";

                        if (objSheet1[intRow, 0].Value != null)
                            strCell_A1 = objSheet1[intRow, 0].Value.ToString();

                        // Trimmed and compared in upper case, so " customerupdate " is accepted.
                        strCell_A1 = strCell_A1.Trim();

                        if (strCell_A1.ToUpper() != "CUSTOMERUPDATE")
                        {
                            m_strMsg = m_strFileName + " is NOT a Generic Customer File." +
                                "\nOperation Cancelled !";
                            objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                                false);

                            // Cancelling here bypasses both the empty-table check and the writer.
                            e.Cancel = true;
                            return;
                        }
                    }

                    // Sheet rows 0 and 1 are never imported; data starts at index 2. Row 0 is the
                    // type marker, and row 1 is passed over without being read.
                    if (intRow > 1)
                    {
                        // Columns beyond 12 are ignored; missing or null cells leave empty
                        // strings.
                        for (int intCol = 0; intCol <= objSheet1.Columns.Count - 1; intCol++)
                        {
                            switch (intCol)
                            {
                                case 0: // Client ID
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strCustID = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 1: // Company Name
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strCompanyName = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 2: // First Name
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strFirstName = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 3: // Last Name
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strLastName = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 4: // Address
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strAddress = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 5: // City
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strCity = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 6: // State
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strState = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 7: // Zip
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strZip = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 8: // Country
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strCountry = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 9: // Phone
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strPhone = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 10: // Fax
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strFax = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 11: // Cellular
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strCellular = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 12: // EMail
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strEMail = objSheet1[intRow, intCol].Value.ToString();

                                    break;
                            }
                        }

                        // Only an exactly empty ID is rejected. An ID made of spaces is kept,
                        // because the value is not trimmed.
                        if (strCustID != string.Empty)
                        {
                            objDataRow = m_objData.Tables["tblCustomer"].NewRow();

                            objDataRow[0] = strCustID;
                            objDataRow[1] = strCompanyName;
                            objDataRow[2] = strFirstName;
                            objDataRow[3] = strLastName;

                            objDataRow[4] = strAddress;
                            objDataRow[5] = strCity;
                            objDataRow[6] = strState;
                            objDataRow[7] = strZip;
                            objDataRow[8] = strCountry;

                            objDataRow[9] = strPhone;
                            objDataRow[10] = strFax;
                            objDataRow[11] = strCellular;
                            objDataRow[12] = strEMail;

                            // Stored in the int column; UpdateDbase_Clients uses it only when
                            // inserting a new client.
                            objDataRow[13] = intPriceLevel;

                            m_objData.Tables["tblCustomer"].Rows.Add(objDataRow);
                        }
                        else
                        {
                            blnClientsWithNoClientIDExist = true;
                        }
                    }

                    // Progress counts the two header rows as well: after 2 of 10 rows it shows 20
                    // before any client is added.
                    intRecCount++;
                    intProgress = (int)((float)intRecCount / (float)objSheet1.Rows.Count * 100);

                    if (intProgress < 100)
                        worker.ReportProgress(intProgress);
                }

                worker.ReportProgress(100);

                // Zero here means no data row had an ID, or the sheet had fewer than three rows.
                if (m_objData.Tables["tblCustomer"].Rows.Count == 0)
                {
                    m_strMsg = m_strFileName + " contained NO records to Import." +
                        "\nOperation Cancelled !";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);

                    e.Cancel = true;
                    return;
                }

                if (blnClientsWithNoClientIDExist == true)
                {
                    m_strMsg = "Import File contained records with NO ClientID. These records were not Imported.";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);
                }

                // Called with the form's import key, which the writer uses only in its summary log
                // line.
                UpdateDbase_Clients(worker, e, m_strImportType);
            }
            catch (Exception ex)
            {
                m_strMsg = ex.Message + "\nLast processed Sku: " + strClientID +
                    "(record #" + intRecCount + ")";
                m_objMsg.displayMessage(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                    true, true);
            }
        }

        /// <summary>
        /// Reads the generic product sheet. Cell A1 must hold one of three PRODUCTUPDATE markers,
        /// and sheet rows 1 to 4 are skipped. From index 5, each row with a sku becomes a 33-column
        /// product row in m_objTable. Duplicate skus are only logged; then the A1 marker decides
        /// which source key UpdateDbase_Products receives.
        /// </summary>
        private void ImportExcel_GenericProducts(BackgroundWorker worker, DoWorkEventArgs e)
        {
            bool blnProductsWithNoSkuExist = false;
            int intProgress = 0;
            long intRecCount = 0;

            string strSku = "";
            // Kept from the A1 check to the end of the method, because the final switch reuses it
            // to pick the writer's key.
            string strSourceApp = "";

            try
            {
                System.Data.DataRow objDataRow;
                // Holds the matches of each duplicate-sku query.
                System.Data.DataRow[] objSkus;

                clsCultural objCult = new clsCultural();
                clsLog objLog = new clsLog();

                tsLabel1.Text = "Loading Spreadsheet";
                timer1.Start();

                C1XLBook objBook = new C1XLBook();
                // The whole workbook is read into memory in one call, while the loading animation
                // runs.
                objBook.Load(m_strFileName, true);
                XLSheet objSheet1 = objBook.Sheets[0];

                timer1.Stop();

                for (int intRow = 0; intRow <= objSheet1.Rows.Count - 1; intRow++)
                {
                    // All per-row values start at 0 or "", so a blank or rejected cell writes a
                    // zero or empty field.
                    int intLength_Feet = 0;
                    int intLength_Inches = 0;
                    int intLength_X16 = 0;
                    int intThickness_Inches = 0;
                    int intThickness_X16 = 0;
                    int intWidth_Inches = 0;
                    int intWidth_X16 = 0;

                    double dblRetail1 = 0;
                    double dblRetail2 = 0;
                    double dblRetail3 = 0;
                    double dblRetail4 = 0;
                    double dblRetail5 = 0;
                    double dblReplacementCost = 0;
                    double dblMarketCost = 0;
                    double dblCuFt = 0;
                    double dblCost = 0;

                    string strBaseCatalogSku = "";
                    string strDescription = "";
                    string strSupplierSku = "";
                    string strSupplierName = "";
                    string strUnit = "";
                    string strMfg = "";
                    string strValue = "";

                    // Reset per row; it is also what the catch reports if parsing fails.
                    strSku = "";

                    if (intRow == 0) // Cell A1 holds the file type
                    {
                        if (objSheet1[intRow, 0].Value != null)
                            strSourceApp = objSheet1[intRow, 0].Value.ToString();

                        strSourceApp = strSourceApp.Trim();

                        // Three markers are accepted, compared in upper case after trimming, so "
                        // productupdate " passes.
                        if (strSourceApp.ToUpper() != "PRODUCTUPDATE"
                            && strSourceApp.ToUpper() != "PRODUCTUPDATE-CADSOFT"
                            && strSourceApp.ToUpper() != "PRODUCTUPDATE-2020")
                        {
                            m_strMsg = m_strFileName + " is NOT a Generic Product File." +
                                "\nOperation Cancelled !";
                            objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                                false);

                            e.Cancel = true;
                            return;
                        }
                    }

                    // Index 5 is the sixth sheet row; indices 1 to 4 are never read by this
                    // reader.
                    if (intRow > 4)
                    {
                        for (int intCol = 0; intCol <= objSheet1.Columns.Count - 1; intCol++)
                        {
                            switch (intCol)
                            {
                                case 0: // Sku
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strSku = objSheet1[intRow, intCol].Value.ToString();

                                    // Only one leading "DT-" is removed, and the test is
                                    // case-sensitive: "DT-1042" becomes "1042", "dt-1042" stays as
                                    // it is, and "DT-DT-9" becomes "DT-9".
                                    if (strSku.StartsWith("DT-") == true)
                                    {
                                        strSku = strSku.Remove(0, 3);
                                    }

                                    break;

                                case 1: // Description
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strDescription = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 2: // unit
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strUnit = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 3: // mfg
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strMfg = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                // Each numeric column follows this pattern. A null cell, an empty
                                // string, or text that testForNonNumericCharacters flags leaves
                                // the value at 0; otherwise Convert_StringToDouble parses it, here
                                // with the sku passed along as well.
                                case 4: // cost
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblCost = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    break;

                                case 5: // retail1
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblRetail1 = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    break;

                                case 6: // retail2
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblRetail2 = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    break;

                                case 7: // retail3
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblRetail3 = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    break;

                                case 8: // retail4
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblRetail4 = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    break;

                                case 9: // retail5
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblRetail5 = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    break;

                                // Stored in ordinal 11, which UpdateDbase_Products writes as
                                // MfgSku.
                                case 10: // baseCatalogSku
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strBaseCatalogSku = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                // Stored in ordinal 12, which UpdateDbase_Products writes as
                                // MfgID.
                                case 11: // suppName
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strSupplierName = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 12: // replacementCost
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblReplacementCost = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    break;

                                case 13: // marketCost
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblMarketCost = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    break;

                                // Columns 14, 15, 23 and 24 are skipped by the switch. The
                                // dimension columns from here to 22 are whole numbers.
                                // System.Convert.ToInt32 throws FormatException on text it cannot
                                // read as an integer, such as "2.5" if that passes the check, and
                                // that ends the whole import through the catch.
                                case 16: // length feet
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intLength_Feet = System.Convert.ToInt32(strValue);
                                        }
                                    }

                                    break;

                                case 17: // length inches
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intLength_Inches = System.Convert.ToInt32(strValue);
                                        }
                                    }
                                    break;

                                case 18: // length x16
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intLength_X16 = System.Convert.ToInt32(strValue);
                                        }
                                    }

                                    break;

                                case 19: // width inches
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intWidth_Inches = System.Convert.ToInt32(strValue);
                                        }
                                    }

                                    break;

                                case 20: // width x16
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intWidth_X16 = System.Convert.ToInt32(strValue);
                                        }
                                    }

                                    break;

                                case 21: // thickness inches
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intThickness_Inches = System.Convert.ToInt32(strValue);
                                        }
                                    }

                                    break;

                                case 22: // thickness x16
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intThickness_X16 = System.Convert.ToInt32(strValue);
                                        }
                                    }

                                    break;

                                // Cubic feet go to ordinal 20, which UpdateDbase_Products writes
                                // to CuFt.
                                case 25: // cuFt
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblCuFt = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    break;

                                // Stored in ordinal 30, the writer's SupplierSku.
                                case 26: // supplier sku
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strSupplierSku = objSheet1[intRow, intCol].Value.ToString();

                                    break;
                            }
                        }

                        // A row is kept only when the sku is non-empty after the "DT-" strip. A
                        // cell holding just "DT-" becomes "" and is rejected.
                        if (strSku != string.Empty)
                        {
                            // Ordinal layout shared with UpdateDbase_Products: 0 to 3 text, 4
                            // cost, 5 to 9 retail, 11 and 12 base catalog sku and supplier name,
                            // 16 and 17 replacement and market cost, 19 the unit text again, 20
                            // cuFt, 21 weight (0 here), 23 to 29 thickness, width and length
                            // parts, 30 supplier sku. Ordinals 10, 13 to 15, 18, 22, 31 and 32 are
                            // fixed fillers.
                            objDataRow = m_objTable.NewRow();

                            objDataRow[0] = strSku;
                            objDataRow[1] = strDescription;
                            objDataRow[2] = strUnit;
                            objDataRow[3] = strMfg;

                            objDataRow[4] = dblCost;

                            objDataRow[5] = dblRetail1;
                            objDataRow[6] = dblRetail2;
                            objDataRow[7] = dblRetail3;
                            objDataRow[8] = dblRetail4;
                            objDataRow[9] = dblRetail5;

                            objDataRow[10] = "";

                            objDataRow[11] = strBaseCatalogSku;
                            objDataRow[12] = strSupplierName;
                            objDataRow[13] = "";

                            objDataRow[14] = false;
                            objDataRow[15] = true;

                            objDataRow[16] = dblReplacementCost;
                            objDataRow[17] = dblMarketCost;

                            objDataRow[18] = true;
                            objDataRow[19] = strUnit;

                            objDataRow[20] = dblCuFt;
                            objDataRow[21] = 0;
                            objDataRow[22] = 1;

                            objDataRow[23] = intThickness_Inches;
                            objDataRow[24] = intThickness_X16;
                            objDataRow[25] = intWidth_Inches;
                            objDataRow[26] = intWidth_X16;
                            objDataRow[27] = intLength_Feet;
                            objDataRow[28] = intLength_Inches;
                            objDataRow[29] = intLength_X16;

                            objDataRow[30] = strSupplierSku;
                            objDataRow[31] = "";
                            objDataRow[32] = "";

                            m_objTable.Rows.Add(objDataRow);
                        }
                        else
                        {
                            // Only the fact is kept; the log line does not say how many rows were
                            // affected.
                            blnProductsWithNoSkuExist = true;
                        }
                    }

                    intRecCount++;
                    intProgress = (int)((float)intRecCount / (float)objSheet1.Rows.Count * 100);

                    if (intProgress < 100)
                        worker.ReportProgress(intProgress);
                }

                worker.ReportProgress(100);

                // The caller's table is not cleared, so rows it already held also satisfy this
                // test and are written again.
                if (m_objTable.Rows.Count == 0)
                {
                    m_strMsg = m_strFileName + " contained NO records to Import." +
                        "\nOperation Cancelled !";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);

                    e.Cancel = true;
                    return;
                }

                // Each row runs a Select for its own sku, so the scan is quadratic in the row
                // count. A sku found more than once is added to objList only the first time.
                // Example: skus A, B, A give the log line "Duplicate Skus found ! | A", and the
                // import continues with both A rows.
                int intRecIndex = -1;
                System.Collections.ArrayList objList = new System.Collections.ArrayList();

                foreach (System.Data.DataRow objDataRow1 in m_objTable.Rows)
                {
                    strSku = objDataRow1[0].ToString();

                    // The sku passes through format_string before it goes into the filter, so the
                    // list holds the formatted text.
                    strSku = m_objMsg.format_string(strSku, 1);

                    m_strExpr = "Sku = '" + strSku + "'";
                    // Select returns every row whose Sku equals that value; more than one row
                    // means a duplicate.
                    objSkus = m_objTable.Select(m_strExpr);

                    if (objSkus.Length > 1)
                    {
                        intRecIndex = objList.IndexOf(strSku);
                        if (intRecIndex == -1)
                            objList.Add(strSku);
                    }
                }

                // The log line lists each duplicate once, separated by " | ".
                if (objList.Count > 0)
                {
                    m_strMsg = "Duplicate Skus found !";

                    IEnumerator objEnum = objList.GetEnumerator();
                    while (objEnum.MoveNext())
                    {
                        m_strMsg += " | " + objEnum.Current.ToString();
                    }

                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);
                }

                if (blnProductsWithNoSkuExist == true)
                {
                    m_strMsg = "Import File contained (non-comment) records with NO Sku. These records were not Imported.";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);
                }

                // A plain PRODUCTUPDATE marker passes the form's import key. The two suffixed
                // markers pass their own upper-case names, which UpdateDbase_Products matches to
                // decide which pair of tblMSkus columns receives the sku and description.
                switch (strSourceApp.ToUpper())
                {
                    case "PRODUCTUPDATE-CADSOFT":
                        UpdateDbase_Products(worker, e, "PRODUCTUPDATE-CADSOFT");
                        break;

                    case "PRODUCTUPDATE-2020":
                        UpdateDbase_Products(worker, e, "PRODUCTUPDATE-2020");
                        break;

                    default:
                        UpdateDbase_Products(worker, e, m_strImportType);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Same record numbering as the other Excel readers: the zero-based index of the
                // row being parsed.
                m_strMsg = ex.Message + "\nLast processed Sku: " + strSku +
                    "(record #" + intRecCount + ")";
                m_objMsg.displayMessage(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                    true, true);
            }
        }

        /// <summary>
        /// Variant of the generic product reader that keeps per-level prices separate. Sheet row
        /// index 4 names up to five price levels in columns 5 to 9. Every data row adds one
        /// tblProductPrices row per level column, and product rows carry 0 in all retail ordinals.
        /// A plain PRODUCTUPDATE marker hands off to UpdateDbase_Products_NEW, which writes levels
        /// and prices; the suffixed markers still go to UpdateDbase_Products.
        /// </summary>
        private void ImportExcel_GenericProducts_NEW(BackgroundWorker worker, DoWorkEventArgs e)
        {
            bool blnProductsWithNoSkuExist = false;
            int intProgress = 0;
            // Provisional level number given to each header name, counting from 1 in column order.
            int intColIndex = 1;
            // Written into ordinal 3 of every price row and never changed, so that ordinal is 0
            // throughout.
            int intColumnID = 0;
            long intRecCount = 0;

            string strSku = "";
            string strSourceApp = "";

            try
            {
                // Both helper tables persist in m_objData, so they are created if needed and
                // emptied before this run fills them.
                CreateTable("tblPriceLevels");
                m_objData.Tables["tblPriceLevels"].Rows.Clear();

                CreateTable("tblProductPrices");
                m_objData.Tables["tblProductPrices"].Rows.Clear();

                System.Data.DataRow objDataRow;
                System.Data.DataRow[] objSkusCol;

                clsCultural objCult = new clsCultural();
                clsLog objLog = new clsLog();

                tsLabel1.Text = "Loading Spreadsheet";
                timer1.Start();

                C1XLBook objBook = new C1XLBook();
                objBook.Load(m_strFileName, true);
                XLSheet objSheet1 = objBook.Sheets[0];

                timer1.Stop();

                for (int intRow = 0; intRow <= objSheet1.Rows.Count - 1; intRow++)
                {
                    int intLength_Feet = 0;
                    int intLength_Inches = 0;
                    int intLength_X16 = 0;
                    int intThickness_Inches = 0;
                    int intThickness_X16 = 0;
                    int intWidth_Inches = 0;
                    int intWidth_X16 = 0;

                    double dblReplacementCost = 0;
                    double dblMarketCost = 0;
                    double dblCuFt = 0;
                    double dblCost = 0;

                    string strBaseCatalogSku = "";
                    string strDescription = "";
                    string strSupplierSku = "";
                    string strSupplierName = "";
                    string strUnit = "";
                    string strMfg = "";
                    string strValue = "";

                    strSku = "";

                    if (intRow == 0) // Cell A1 holds the file type
                    {
                        if (objSheet1[intRow, 0].Value != null)
                            strSourceApp = objSheet1[intRow, 0].Value.ToString();

                        strSourceApp = strSourceApp.Trim();

                        if (strSourceApp.ToUpper() != "PRODUCTUPDATE"
                            && strSourceApp.ToUpper() != "PRODUCTUPDATE-CADSOFT"
                            && strSourceApp.ToUpper() != "PRODUCTUPDATE-2020")
                        {
                            m_strMsg = m_strFileName + " is NOT a Generic Product File." +
                                "\nOperation Cancelled !";
                            objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                                false);

                            e.Cancel = true;
                            return;
                        }
                    }

                    // Sheet row index 4 is the price-level header. Each non-null cell in columns 5
                    // to 9 becomes a tblPriceLevels row, numbered from 1 and skipping null cells:
                    // names in columns 5 and 7 only become levels 1 and 2.
                    if (intRow == 4)
                    {
                        intColIndex = 1;

                        for (int intCol = 0; intCol <= objSheet1.Columns.Count - 1; intCol++)
                        {
                            string strColumnID = "";

                            if (intCol > 4 && intCol < 10)
                            {
                                if (objSheet1[intRow, intCol].Value != null)
                                {
                                    strColumnID = objSheet1[intRow, intCol].Value.ToString();

                                    objDataRow = m_objData.Tables["tblPriceLevels"].NewRow();

                                    objDataRow[0] = intColIndex;
                                    objDataRow[1] = strColumnID;
                                    objDataRow[2] = "";
                                    objDataRow[3] = "";

                                    m_objData.Tables["tblPriceLevels"].Rows.Add(objDataRow);

                                    intColIndex += 1;
                                }
                            }
                        }
                    }

                    if (intRow > 4)
                    {
                        for (int intCol = 0; intCol <= objSheet1.Columns.Count - 1; intCol++)
                        {
                            // Reset per column, so a blank or rejected price cell records 0 rather
                            // than the previous level's price.
                            double dblPrice = 0;
                            string strColumnID = "";

                            switch (intCol)
                            {
                                case 0: // Sku
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strSku = objSheet1[intRow, intCol].Value.ToString();

                                    if (strSku.StartsWith("DT-") == true)
                                    {
                                        strSku = strSku.Remove(0, 3);
                                    }

                                    break;

                                case 1: // Description
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strDescription = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 2: // unit
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strUnit = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 3: // mfg
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strMfg = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 4: // cost
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblCost = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    break;

                                case 5: // retail1
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblPrice = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    // The level name comes from the header cell in sheet row 4 of
                                    // the same column. Every retail column needs a non-empty
                                    // header there: a null cell makes Value.ToString throw, and
                                    // the import stops in the catch.
                                    strColumnID = objSheet1[4, intCol].Value.ToString();

                                    // One price row is added per retail column per product, even
                                    // when the price cell is empty; its price is then 0.
                                    objDataRow = m_objData.Tables["tblProductPrices"].NewRow();

                                    objDataRow[0] = strColumnID;
                                    objDataRow[1] = strSku;
                                    objDataRow[2] = dblPrice;
                                    objDataRow[3] = intColumnID;

                                    m_objData.Tables["tblProductPrices"].Rows.Add(objDataRow);

                                    break;

                                case 6: // retail2
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblPrice = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    strColumnID = objSheet1[4, intCol].Value.ToString();

                                    objDataRow = m_objData.Tables["tblProductPrices"].NewRow();

                                    objDataRow[0] = strColumnID;
                                    objDataRow[1] = strSku;
                                    objDataRow[2] = dblPrice;
                                    objDataRow[3] = intColumnID;

                                    m_objData.Tables["tblProductPrices"].Rows.Add(objDataRow);

                                    break;

                                case 7: // retail3
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblPrice = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    strColumnID = objSheet1[4, intCol].Value.ToString();

                                    objDataRow = m_objData.Tables["tblProductPrices"].NewRow();

                                    objDataRow[0] = strColumnID;
                                    objDataRow[1] = strSku;
                                    objDataRow[2] = dblPrice;
                                    objDataRow[3] = intColumnID;

                                    m_objData.Tables["tblProductPrices"].Rows.Add(objDataRow);

                                    break;

                                case 8: // retail4
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblPrice = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    strColumnID = objSheet1[4, intCol].Value.ToString();

                                    objDataRow = m_objData.Tables["tblProductPrices"].NewRow();

                                    objDataRow[0] = strColumnID;
                                    objDataRow[1] = strSku;
                                    objDataRow[2] = dblPrice;
                                    objDataRow[3] = intColumnID;

                                    m_objData.Tables["tblProductPrices"].Rows.Add(objDataRow);

                                    break;

                                case 9: // retail5
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblPrice = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    strColumnID = objSheet1[4, intCol].Value.ToString();

                                    objDataRow = m_objData.Tables["tblProductPrices"].NewRow();

                                    objDataRow[0] = strColumnID;
                                    objDataRow[1] = strSku;
                                    objDataRow[2] = dblPrice;
                                    objDataRow[3] = intColumnID;

                                    m_objData.Tables["tblProductPrices"].Rows.Add(objDataRow);

                                    break;

                                case 10: // baseCatalogSku
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strBaseCatalogSku = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 11: // suppName
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strSupplierName = objSheet1[intRow, intCol].Value.ToString();

                                    break;

                                case 12: // replacementCost
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblReplacementCost = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    break;

                                case 13: // marketCost
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblMarketCost = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    break;

                                case 16: // length feet
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intLength_Feet = System.Convert.ToInt32(strValue);
                                        }
                                    }

                                    break;

                                case 17: // length inches
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intLength_Inches = System.Convert.ToInt32(strValue);
                                        }
                                    }
                                    break;

                                case 18: // length x16
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intLength_X16 = System.Convert.ToInt32(strValue);
                                        }
                                    }

                                    break;

                                case 19: // width inches
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intWidth_Inches = System.Convert.ToInt32(strValue);
                                        }
                                    }

                                    break;

                                case 20: // width x16
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intWidth_X16 = System.Convert.ToInt32(strValue);
                                        }
                                    }

                                    break;

                                case 21: // thickness inches
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intThickness_Inches = System.Convert.ToInt32(strValue);
                                        }
                                    }

                                    break;

                                case 22: // thickness x16
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            intThickness_X16 = System.Convert.ToInt32(strValue);
                                        }
                                    }

                                    break;

                                case 25: // cuFt
                                    if (objSheet1[intRow, intCol].Value != null)
                                    {
                                        strValue = objSheet1[intRow, intCol].Value.ToString();

                                        if (strValue != string.Empty &&
                                            m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                        {
                                            dblCuFt = objCult.Convert_StringToDouble(strValue, strSku);
                                        }
                                    }

                                    break;

                                case 26: // supplier sku
                                    if (objSheet1[intRow, intCol].Value != null)
                                        strSupplierSku = objSheet1[intRow, intCol].Value.ToString();

                                    break;
                            }
                        }

                        if (strSku != string.Empty)
                        {
                            objDataRow = m_objTable.NewRow();

                            objDataRow[0] = strSku;
                            objDataRow[1] = strDescription;
                            objDataRow[2] = strUnit;
                            objDataRow[3] = strMfg;

                            objDataRow[4] = dblCost;

                            // Retail ordinals are 0 because the prices travel in tblProductPrices.
                            objDataRow[5] = 0;
                            objDataRow[6] = 0;
                            objDataRow[7] = 0;
                            objDataRow[8] = 0;
                            objDataRow[9] = 0;

                            objDataRow[10] = "";

                            objDataRow[11] = strBaseCatalogSku;
                            objDataRow[12] = strSupplierName;
                            objDataRow[13] = "";

                            objDataRow[14] = false;
                            objDataRow[15] = true;

                            objDataRow[16] = dblReplacementCost;
                            objDataRow[17] = dblMarketCost;

                            objDataRow[18] = true;
                            objDataRow[19] = strUnit;

                            objDataRow[20] = dblCuFt;
                            objDataRow[21] = 0;
                            objDataRow[22] = 1;

                            objDataRow[23] = intThickness_Inches;
                            objDataRow[24] = intThickness_X16;
                            objDataRow[25] = intWidth_Inches;
                            objDataRow[26] = intWidth_X16;
                            objDataRow[27] = intLength_Feet;
                            objDataRow[28] = intLength_Inches;
                            objDataRow[29] = intLength_X16;

                            objDataRow[30] = strSupplierSku;
                            objDataRow[31] = "";
                            objDataRow[32] = "";

                            m_objTable.Rows.Add(objDataRow);
                        }
                        else
                        {
                            blnProductsWithNoSkuExist = true;
                        }
                    }

                    intRecCount++;
                    intProgress = (int)((float)intRecCount / (float)objSheet1.Rows.Count * 100);

                    if (intProgress < 100)
                        worker.ReportProgress(intProgress);
                }

                worker.ReportProgress(100);

                if (m_objTable.Rows.Count == 0)
                {
                    m_strMsg = m_strFileName + " contained NO records to Import." +
                        "\nOperation Cancelled !";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);

                    e.Cancel = true;
                    return;
                }

                int intRecIndex = -1;
                System.Collections.ArrayList objList = new System.Collections.ArrayList();

                foreach (System.Data.DataRow objDataRow1 in m_objTable.Rows)
                {
                    strSku = objDataRow1[0].ToString();

                    strSku = m_objMsg.format_string(strSku, 1);

                    m_strExpr = "Sku = '" + strSku + "'";
                    objSkusCol = m_objTable.Select(m_strExpr);

                    if (objSkusCol.Length > 1)
                    {
                        intRecIndex = objList.IndexOf(strSku);
                        if (intRecIndex == -1)
                            objList.Add(strSku);
                    }
                }

                if (objList.Count > 0)
                {
                    m_strMsg = "Duplicate Skus found !";

                    IEnumerator objEnum = objList.GetEnumerator();
                    while (objEnum.MoveNext())
                    {
                        m_strMsg += " | " + objEnum.Current.ToString();
                    }

                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);
                }

                if (blnProductsWithNoSkuExist == true)
                {
                    m_strMsg = "Import File contained (non-comment) records with NO Sku. These records were not Imported.";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);
                }

                // Only the default branch writes the price tables. The suffixed markers use
                // UpdateDbase_Products, which ignores tblPriceLevels and tblProductPrices.
                switch (strSourceApp.ToUpper())
                {
                    case "PRODUCTUPDATE-CADSOFT":
                        UpdateDbase_Products(worker, e, "PRODUCTUPDATE-CADSOFT");
                        break;

                    case "PRODUCTUPDATE-2020":
                        UpdateDbase_Products(worker, e, "PRODUCTUPDATE-2020");
                        break;

                    default:
                        UpdateDbase_Products_NEW(worker, e, m_strImportType);
                        break;
                }
            }
            catch (Exception ex)
            {
                m_strMsg = ex.Message + "\nLast processed Sku: " + strSku +
                    "(record #" + intRecCount + ")";
                m_objMsg.displayMessage(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                    true, true);
            }
        }

        /// <summary>
        /// Reads a tab-delimited factor list in two passes. The first pass only counts lines so
        /// progress can be shown as a percentage. The second pass parses the file. Line 1 must read
        /// "*!! ZENVONO FACTORLIST" after trimming, compared case-insensitively.
        /// </summary>
        private void ImportTAB_2020FactorList(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // The one-style flag from the latest "*Catalog Option" line. It starts true and is
            // rewritten by each such line.
            bool blnOneStyleAppliedToAllCabinets = true;
            // Reused to hold the position of the colon in a "*SellFactorName" line.
            int intRecIndex = -1;
            // ID of the catalog named by the latest "*Catalog:" line, stamped into ordinal 8 of
            // every factor row that follows. Rows before any catalog line get 0.
            int intCatalogID = 0;
            int intProgress = 0;
            // One-based number of the line being parsed, used for progress and in the error
            // message.
            long intCurrentLine = 1;
            // Total line count from the counting pass; the divisor for progress.
            long intFileLength = 0;

            string[] objLine;
            string strLine;
            string strLevel;
            string strType = "";

            // Tab is the only field separator; quotes around fields get no special treatment in
            // the split.
            char[] objChars = { '\t' };

            FileStream objFS = null;
            StreamReader objReader = null;

            try
            {
                System.Data.DataRow objDataRow;
                System.Data.DataRow[] objRows;

                clsCultural objCult = new clsCultural();
                clsLog objLog = new clsLog();

                tsLabel1.Text = "Loading File !";

                // FileStream(path, FileMode.Open) asks for read and write access. A read-only
                // file, or one locked by another program, fails here with an exception the catch
                // reports.
                objFS = new FileStream(m_strFileName, FileMode.Open);
                // Text is decoded as UTF-8, and this StreamReader constructor also honours a
                // byte-order mark at the start.
                objReader = new StreamReader(objFS, Encoding.UTF8);
                strLine = objReader.ReadLine();

                // Counting stops at the first null from ReadLine. A final line without a line
                // break still counts.
                while (strLine != null)
                {
                    intFileLength++;
                    strLine = objReader.ReadLine();
                }

                // The first pass's reader and stream are closed and set to null before reopening,
                // so the finally block only ever closes the second pair.
                if (objReader != null)
                    objReader.Close();

                objReader = null;

                if (objFS != null)
                    objFS.Close();

                objFS = null;

                intCurrentLine = 1;
                objFS = new FileStream(m_strFileName, FileMode.Open);
                objReader = new StreamReader(objFS, Encoding.UTF8);
                strLine = objReader.ReadLine();

                while (strLine != null)
                {
                    // Each line starts as importable; the marker tests below can only turn this
                    // off.
                    bool blnImportRecord = true;

                    double dblCostFactor = 0;
                    double dblSellFactor0 = 0;
                    double dblSellFactor1 = 0;
                    double dblSellFactor2 = 0;
                    double dblSellFactor3 = 0;
                    double dblSellFactor4 = 0;

                    string strName = "";
                    string strDesignName = "";
                    string strValue = "";

                    strLevel = "";

                    if (intCurrentLine == 1) // first line holds the file type
                    {
                        objLine = strLine.Split(objChars);

                        strLevel = objLine.GetValue(0).ToString();
                        strLevel = strLevel.Trim();

                        if (strLevel.ToUpper() != "*!! ZENVONO FACTORLIST")
                        {
                            m_strMsg = m_strFileName + " is NOT a Zenvono FactorList File." +
                                "\nOperation Cancelled !";
                            objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                                false);

                            e.Cancel = true;
                            return;
                        }
                    }

                    strLevel = strLine.Trim();

                    // Comment lines start with "*!!", optionally behind a double quote, and are
                    // skipped.
                    if (strLevel.StartsWith("*!!") || strLevel.StartsWith("\"*!!"))
                    {
                        blnImportRecord = false;
                    }

                    // A catalog line switches the current catalog. The name after the first colon
                    // is looked up in m_objTable_Catalogs. When no row has that name, a new row is
                    // appended with the highest existing ID plus one: IDs 3 and 7 present give 8,
                    // and an empty table gives 1.
                    if (strLevel.StartsWith("*Catalog:") || strLevel.StartsWith("\"*Catalog:"))
                    {
                        intCatalogID = 0;
                        // Everything up to and including the first colon is removed, so the
                        // remaining text is the catalog name, whether or not the line starts with
                        // a quote.
                        strType = strLevel.Remove(0, strLevel.IndexOf(":") + 1);
                        strType = strType.Trim();

                        // Single quotes are doubled for the Select filter, so a name like A'B is
                        // searched as 'A''B'.
                        m_strExpr = "Name = '" + strType.Replace("'", "''") + "'";
                        objRows = m_objTable_Catalogs.Select(m_strExpr);

                        // If several rows share the name, the last one returned wins.
                        foreach (System.Data.DataRow objRec in objRows)
                        {
                            // Ordinal 0 must hold an int, as the direct cast requires.
                            intCatalogID = (int)objRec[0];
                        }

                        if (intCatalogID == 0)
                        {
                            m_strExpr = "ID > 0";
                            m_strSort = "ID Desc";
                            // Sorted by ID descending, so the first row holds the highest ID; IDs
                            // of 0 or below are excluded by the filter.
                            objRows = m_objTable_Catalogs.Select(m_strExpr, m_strSort);

                            if (objRows.Length > 0)
                                intCatalogID = (int)objRows[0][0];

                            intCatalogID += 1;

                            // Only ID and name are set on the new row. Ordinal 2 keeps the table's
                            // default until a "*Catalog Option" line for this catalog assigns it.
                            objDataRow = m_objTable_Catalogs.NewRow();

                            objDataRow[0] = intCatalogID;
                            objDataRow[1] = strType;

                            m_objTable_Catalogs.Rows.Add(objDataRow);
                        }

                        // Catalog lines never become factor rows.
                        blnImportRecord = false;
                    }

                    // An option line is read only when it is exactly 54 characters long after
                    // trimming; its last character then decides the flag, "0" giving false and
                    // anything else true. Any other length sets true. Example: a 54-character line
                    // ending in 0 gives false, while the same line with one more character gives
                    // true.
                    if (strLevel.StartsWith("*Catalog Option") || strLevel.StartsWith("\"*Catalog Option"))
                    {
                        if (strLevel.Length == 54)
                        {
                            // Leaves only the character at index 53, the 54th and last one.
                            strValue = strLevel.Remove(0, 53);
                            strValue = strValue.Trim();

                            if (strValue == "0")
                            {
                                blnOneStyleAppliedToAllCabinets = false;
                            }
                            else
                            {
                                blnOneStyleAppliedToAllCabinets = true;
                            }
                        }
                        else
                        {
                            blnOneStyleAppliedToAllCabinets = true;
                        }

                        // The flag goes to the current catalog's row. Before any catalog line the
                        // ID is 0, so only a catalog with ID 0 would receive it.
                        m_strExpr = "ID = " + intCatalogID;
                        objRows = m_objTable_Catalogs.Select(m_strExpr);

                        foreach (System.Data.DataRow objCatalog in objRows)
                        {
                            objCatalog[2] = blnOneStyleAppliedToAllCabinets;
                        }

                        blnImportRecord = false;
                    }

                    // The text after the first colon becomes the level's display name, and the
                    // single character just before the colon is the level number. Example:
                    // "*SellFactorName3: Contractor" sets ordinal 2 of the level with ID 3 to
                    // "Contractor". Only one digit is read, so a level 12 would be taken as 2.
                    if (strLevel.StartsWith("*SellFactorName") || strLevel.StartsWith("\"*SellFactorName"))
                    {
                        intRecIndex = -1;
                        intRecIndex = strLevel.IndexOf(":");
                        // A colon at index 0, or no colon at all (-1), leaves the levels
                        // unchanged.
                        if (intRecIndex > 0)
                        {
                            int intCounter = 0;
                            string strCounter = "";
                            string strSellFactorName = "";

                            strSellFactorName = strLevel.Substring(intRecIndex + 1, strLevel.Length - intRecIndex - 1);
                            strSellFactorName = strSellFactorName.Trim();

                            // The single character before the colon. With a quote in front, the
                            // positions shift but the rule is the same.
                            strCounter = strLevel.Substring(intRecIndex - 1, 1);
                            strCounter = strCounter.Trim();

                            // The digit is parsed only when testForNonNumericCharacters returns
                            // false for it.
                            if (m_objMsg.testForNonNumericCharacters(strCounter, false, false) == false)
                            {
                                intCounter = int.Parse(strCounter);

                                m_strExpr = "ID = " + intCounter;
                                // Passes m_strSort, which is null or "ID Desc" depending on
                                // earlier catalog lines. The order of the matched rows does not
                                // change which rows are renamed.
                                objRows = m_objTable_SellFactorLevels.Select(m_strExpr, m_strSort);

                                foreach (System.Data.DataRow objCounter in objRows)
                                {
                                    objCounter[2] = strSellFactorName;
                                }
                            }
                        }

                        blnImportRecord = false;
                    }

                    // A factor row holds tab-separated name, design name, cost factor and five
                    // sell factors. Fields past the eighth are ignored, and a short line leaves
                    // the missing ones at 0 or "".
                    if (blnImportRecord == true)
                    {
                        objLine = strLine.Split(objChars);

                        // GetUpperBound(0) is the last index, so a line with 8 fields runs intCol
                        // from 0 to 7.
                        for (int intCol = 0; intCol <= objLine.GetUpperBound(0); intCol++)
                        {
                            switch (intCol)
                            {

                                case 0: // Name
                                    strName = objLine[intCol];
                                    break;

                                case 1: // DesignName
                                    strDesignName = objLine[intCol];
                                    break;

                                // Numeric fields are parsed only when non-empty and accepted by
                                // testForNonNumericCharacters; otherwise the factor stays 0.
                                case 2: // CostFactor
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblCostFactor = objCult.Convert_StringToDouble(strValue);
                                    }
                                    break;

                                // The numbering shifts here. Field 3 goes into dblSellFactor0,
                                // stored at ordinal 3, which UpdateDbase_FactorList1 writes as
                                // SellFactor1; field 7 likewise ends up as SellFactor5.
                                case 3: // SellFactor1
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblSellFactor0 = objCult.Convert_StringToDouble(strValue);
                                    }
                                    break;

                                case 4: // SellFactor2
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblSellFactor1 = objCult.Convert_StringToDouble(strValue);
                                    }
                                    break;

                                case 5: // SellFactor3
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblSellFactor2 = objCult.Convert_StringToDouble(strValue);
                                    }
                                    break;

                                case 6: // SellFactor4
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblSellFactor3 = objCult.Convert_StringToDouble(strValue);
                                    }
                                    break;

                                case 7: // SellFactor5
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblSellFactor4 = objCult.Convert_StringToDouble(strValue);
                                    }
                                    break;
                            }
                        }

                        // Rows with an empty name are dropped without a log entry. The name is not
                        // trimmed here; the writer passes it through
                        // RemoveDoubleQuotes_BeginAndEnd and format_string.
                        if (strName != string.Empty)
                        {
                            objDataRow = m_objTable.NewRow();

                            // Ordinal 0 is a placeholder 0; the writer computes the real ID from
                            // the database. Ordinal 8 is the catalog current at this line, and 9
                            // is the design name.
                            objDataRow[0] = 0;
                            objDataRow[1] = strName;
                            objDataRow[2] = dblCostFactor;
                            objDataRow[3] = dblSellFactor0;
                            objDataRow[4] = dblSellFactor1;
                            objDataRow[5] = dblSellFactor2;
                            objDataRow[6] = dblSellFactor3;
                            objDataRow[7] = dblSellFactor4;
                            objDataRow[8] = intCatalogID;
                            objDataRow[9] = strDesignName;

                            m_objTable.Rows.Add(objDataRow);
                        }
                    }

                    // The counter is advanced before dividing, so the first line already counts as
                    // 2 of N: in a 50-line file that is 4 percent.
                    intCurrentLine++;
                    intProgress = (int)((float)intCurrentLine / (float)intFileLength * 100);

                    if (intProgress < 100)
                        worker.ReportProgress(intProgress);

                    strLine = objReader.ReadLine();
                }

                worker.ReportProgress(100);

                // The caller's factor table is not cleared here, so rows it already held also
                // count and are written.
                if (m_objTable.Rows.Count == 0)
                {
                    m_strMsg = m_strFileName + " contained NO records to Import." +
                        "\nOperation Cancelled !";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);

                    e.Cancel = true;
                    return;
                }

                // Writers run in this order: factor rows, then catalogs if the catalog table has
                // any rows, then sell-factor names if that table has rows. Each opens its own
                // connection. Each checks CancellationPending before every row, so after a cancel
                // each stops at its first row.
                UpdateDbase_FactorList1(worker, e, m_strImportType);

                if (m_objTable_Catalogs.Rows.Count > 0)
                {
                    UpdateDbase_FactorList2(worker, e, m_strImportType);
                }

                if (m_objTable_SellFactorLevels.Rows.Count > 0)
                {
                    UpdateDbase_FactorList3(worker, e, m_strImportType);
                }
            }
            catch (Exception ex)
            {
                // Here the number is the one-based line being parsed, since intCurrentLine starts
                // at 1.
                m_strMsg = ex.Message + "\nLast processed record #" + intCurrentLine + ")";
                m_objMsg.displayMessage(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                    true, true);
            }
            finally
            {
                // Runs on every exit, including the early returns after e.Cancel.
                if (objFS != null)
                    objFS.Close();

                if (objReader != null)
                    objReader.Close();
            }
        }

        private void ImportCSV_Products(BackgroundWorker worker, DoWorkEventArgs e)
        {
            bool blnProductsWithNoSkuExist = false;
            int intProgress = 0;
            // One-based line counter for the parse pass. The header test below also keys on it.
            long intRecCount = 1;
            long intFileLength = 0;

            string strSku = "";
            string strValue = "";

            string[] objLine;
            string strLine;
            // Split on commas with no quote handling. A quoted field such as "Oak, 30in" is cut in
            // two, and every later field shifts one column.
            char[] objChars = { ',' };

            FileStream objFS = null;
            StreamReader objReader = null;

            try
            {
                System.Data.DataRow objDataRow;
                System.Data.DataRow[] objSkus;

                clsCultural objCult = new clsCultural();
                clsLog objLog = new clsLog();

                tsLabel1.Text = "Loading File !";

                // Opened for reading and writing by this constructor, so the file must not be
                // read-only or locked.
                objFS = new FileStream(m_strFileName, FileMode.Open);
                objReader = new StreamReader(objFS, Encoding.UTF8);
                strLine = objReader.ReadLine();

                while (strLine != null)
                {
                    intFileLength++;
                    strLine = objReader.ReadLine();
                }

                if (objReader != null)
                    objReader.Close();

                objReader = null;

                if (objFS != null)
                    objFS.Close();

                objFS = null;

                // Reset for the parse pass; the header branch below relies on it being 1 for the
                // first line.
                intRecCount = 1;
                objFS = new FileStream(m_strFileName, FileMode.Open);
                objReader = new StreamReader(objFS, Encoding.UTF8);
                strLine = objReader.ReadLine();

                while (strLine != null)
                {
                    double dblCost = 0;
                    double dblRetail1 = 0;
                    double dblRetail2 = 0;
                    double dblRetail3 = 0;
                    double dblRetail4 = 0;
                    double dblRetail5 = 0;
                    double dblDim0 = 0;
                    double dblDim1 = 0;
                    double dblCuFt = 0;
                    double dblWeight = 0;

                    strSku = "";
                    string strDescription = "";
                    string strClass = "";
                    string strDept = "";
                    string strUnit = "";
                    string strUnitDescrip = "";
                    string strSupplierSku = "";

                    // This branch runs only while intRecCount is 1, which is only for the first
                    // line read. It advances the reader and the counter itself and skips the
                    // shared code at the bottom of the loop.
                    if (intRecCount <= 1)
                    {
                        strLine = objReader.ReadLine();
                        intRecCount++;
                        continue;
                    }
                    else
                    {
                        // Columns 0 to 13 are read and anything after them is ignored. Missing
                        // trailing fields stay empty or 0.
                        objLine = strLine.Split(objChars);

                        for (int intCol = 0; intCol <= objLine.GetUpperBound(0); intCol++)
                        {
                            switch (intCol)
                            {
                                // The sku is taken as it stands, without trimming.
                                case 0: // Sku
                                    strSku = objLine[intCol];
                                    break;

                                case 1: // description
                                    strDescription = objLine[intCol];
                                    break;

                                case 2: // class
                                    strClass = objLine[intCol];
                                    break;

                                case 3: // dept
                                    strDept = objLine[intCol];
                                    break;

                                // Numeric columns follow one pattern: an empty value, or text
                                // flagged by testForNonNumericCharacters, leaves 0; otherwise
                                // Convert_StringToDouble parses it.
                                case 4: // cost
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblCost = objCult.Convert_StringToDouble(strValue);
                                    }

                                    break;

                                case 5: // retail1
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblRetail1 = objCult.Convert_StringToDouble(strValue);
                                    }

                                    break;

                                case 6: // retail2
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblRetail2 = objCult.Convert_StringToDouble(strValue);
                                    }

                                    break;

                                case 7: // retail3
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblRetail3 = objCult.Convert_StringToDouble(strValue);
                                    }

                                    break;

                                case 8: // retail4
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblRetail4 = objCult.Convert_StringToDouble(strValue);
                                    }

                                    break;

                                case 9: // retail5
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblRetail5 = objCult.Convert_StringToDouble(strValue);
                                    }

                                    break;

                                case 10: // unit
                                    strUnit = objLine[intCol];
                                    break;

                                case 11: // unitDescrip
                                    strUnitDescrip = objLine[intCol];
                                    break;

                                case 12: // dim0
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblDim0 = objCult.Convert_StringToDouble(strValue);
                                    }

                                    break;

                                case 13: // dim1
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblDim1 = objCult.Convert_StringToDouble(strValue);
                                    }

                                    break;
                            }
                        }

                        // An empty sku field, including a blank line that splits into one empty
                        // field, only sets the flag.
                        if (strSku == string.Empty)
                        {
                            blnProductsWithNoSkuExist = true;
                        }
                        else
                        {
                            // Traced through UpdateDbase_Products, this layout stores class as
                            // Unit, dept as Mfg, unit as MfgSku, unit description as MfgID, dim0
                            // as ReplacementCost and dim1 as MarketCost. QG_PUnit gets "" from
                            // ordinal 19, and CuFt and Weight stay 0.
                            objDataRow = m_objTable.NewRow();

                            objDataRow[0] = strSku;
                            objDataRow[1] = strDescription;
                            objDataRow[2] = strClass;
                            objDataRow[3] = strDept;

                            objDataRow[4] = dblCost;

                            objDataRow[5] = dblRetail1;
                            objDataRow[6] = dblRetail2;
                            objDataRow[7] = dblRetail3;
                            objDataRow[8] = dblRetail4;
                            objDataRow[9] = dblRetail5;

                            objDataRow[10] = "";

                            objDataRow[11] = strUnit;
                            objDataRow[12] = strUnitDescrip;
                            objDataRow[13] = "";

                            objDataRow[14] = false;
                            objDataRow[15] = true;

                            objDataRow[16] = dblDim0;
                            objDataRow[17] = dblDim1;

                            objDataRow[18] = false;
                            objDataRow[19] = "";

                            objDataRow[20] = dblCuFt;
                            objDataRow[21] = dblWeight;
                            objDataRow[22] = 1;

                            objDataRow[23] = 0;
                            objDataRow[24] = 0;
                            objDataRow[25] = 0;
                            objDataRow[26] = 0;
                            objDataRow[27] = 0;
                            objDataRow[28] = 0;
                            objDataRow[29] = 0;

                            objDataRow[30] = strSupplierSku;
                            objDataRow[31] = "";
                            objDataRow[32] = "";

                            m_objTable.Rows.Add(objDataRow);
                        }
                    }

                    intRecCount++;
                    intProgress = (int)((float)intRecCount / (float)intFileLength * 100);

                    if (intProgress < 100)
                        worker.ReportProgress(intProgress);

                    strLine = objReader.ReadLine();
                }

                worker.ReportProgress(100);

                if (m_objTable.Rows.Count == 0)
                {
                    m_strMsg = m_strFileName + " contained NO records to Import." +
                        "\nOperation Cancelled !";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);

                    e.Cancel = true;
                    return;
                }

                // Unlike the Excel product reader, which only logs duplicates, a single repeated
                // sku here cancels the import: skus X, Y, X mean nothing is written.
                bool blnRecordRejected = false;
                foreach (System.Data.DataRow objDataRow1 in m_objTable.Rows)
                {
                    strSku = objDataRow1[0].ToString();

                    // Formatted with format_string before it goes into the Select filter.
                    strSku = m_objMsg.format_string(strSku, 1);

                    m_strExpr = "Sku = '" + strSku + "'";
                    objSkus = m_objTable.Select(m_strExpr);

                    if (objSkus.Length > 1)
                    {
                        blnRecordRejected = true;
                    }
                }

                if (blnRecordRejected == true)
                {
                    m_strMsg = "File contains records with Duplicate records." +
                        "\nOperation Cancelled !";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);

                    e.Cancel = true;
                    return;
                }


                if (blnProductsWithNoSkuExist == true)
                {
                    m_strMsg = "Import File contained (non-comment) records with NO Sku. These records were not Imported.";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);
                }

                // Passes the form's import key, which the writer matches to fill the first pair of
                // tblMSkus columns.
                UpdateDbase_Products(worker, e, m_strImportType);
            }
            catch (Exception ex)
            {
                // Line numbers here are one-based, unlike the Excel readers' zero-based record
                // numbers.
                m_strMsg = ex.Message + "\nLast processed Sku: " + strSku +
                    "(record #" + intRecCount + ")";
                m_objMsg.displayMessage(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                    true, true);
            }
            finally
            {
                // Closes the second-pass stream on every exit, including the duplicate cancel.
                if (objFS != null)
                    objFS.Close();

                if (objReader != null)
                    objReader.Close();
            }
        }

        /// <summary>
        /// Comma-separated variant that keeps per-level prices separate. The header's columns 5 to
        /// 9 become tblPriceLevels rows. Every data line adds one tblProductPrices row for each of
        /// those columns, labelled "Retail 1" to "Retail 5", and product rows carry 0 in all retail
        /// ordinals.
        /// </summary>
        private void ImportCSV_Products_NEW(BackgroundWorker worker, DoWorkEventArgs e)
        {
            bool blnProductsWithNoSkuExist = false;
            int intProgress = 0;
            int intColumnID = 0;
            long intRecCount = 1;
            long intFileLength = 0;
            // Holds either a header field or the fixed retail label, depending on the branch.
            string strPriceLevel;

            string strSku = "";
            string strValue = "";

            string[] objLine;
            string strLine;
            char[] objChars = { ',' };

            FileStream objFS = null;
            StreamReader objReader = null;

            try
            {
                System.Data.DataRow objDataRow;
                System.Data.DataRow[] objSkus;

                clsCultural objCult = new clsCultural();
                clsLog objLog = new clsLog();

                tsLabel1.Text = "Loading File !";

                CreateTable("tblPriceLevels");
                m_objData.Tables["tblPriceLevels"].Rows.Clear();

                CreateTable("tblProductPrices");
                m_objData.Tables["tblProductPrices"].Rows.Clear();

                objFS = new FileStream(m_strFileName, FileMode.Open);
                objReader = new StreamReader(objFS, Encoding.UTF8);
                strLine = objReader.ReadLine();

                while (strLine != null)
                {
                    intFileLength++;
                    strLine = objReader.ReadLine();
                }

                if (objReader != null)
                    objReader.Close();

                objReader = null;

                if (objFS != null)
                    objFS.Close();

                objFS = null;

                intRecCount = 1;
                objFS = new FileStream(m_strFileName, FileMode.Open);
                objReader = new StreamReader(objFS, Encoding.UTF8);
                strLine = objReader.ReadLine();

                while (strLine != null)
                {
                    double dblCost = 0;
                    double dblDim0 = 0;
                    double dblDim1 = 0;
                    double dblCuFt = 0;
                    double dblWeight = 0;

                    strSku = "";
                    string strDescription = "";
                    string strClass = "";
                    string strDept = "";
                    string strUnit = "";
                    string strUnitDescrip = "";
                    string strSupplierSku = "";

                    // Header line: each non-empty field in columns 5 to 9 becomes a level numbered
                    // from 1. The price rows below use the fixed labels "Retail 1" to "Retail 5",
                    // so a level created here matches them only when its header text is exactly
                    // that label.
                    if (intRecCount <= 1)
                    {
                        int intIndex = 1;
                        objLine = strLine.Split(objChars);

                        for (int intCol = 0; intCol <= objLine.GetUpperBound(0); intCol++)
                        {
                            // Cleared per column, so only columns 5 to 9 can yield a level.
                            strPriceLevel = "";

                            switch (intCol)
                            {
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                    strPriceLevel = objLine[intCol];
                                    break;
                            }

                            if (strPriceLevel != string.Empty)
                            {
                                objDataRow = m_objData.Tables["tblPriceLevels"].NewRow();

                                objDataRow[0] = intIndex;
                                objDataRow[1] = strPriceLevel;
                                objDataRow[2] = "";
                                objDataRow[3] = "";

                                m_objData.Tables["tblPriceLevels"].Rows.Add(objDataRow);

                                intIndex += 1;
                            }
                        }

                        strLine = objReader.ReadLine();
                        intRecCount++;
                    }
                    else
                    {
                        objLine = strLine.Split(objChars);

                        for (int intCol = 0; intCol <= objLine.GetUpperBound(0); intCol++)
                        {
                            // Reset per column, so an empty or rejected price records 0.
                            double dblPrice = 0;

                            switch (intCol)
                            {
                                case 0: // Sku
                                    strSku = objLine[intCol];
                                    break;

                                case 1: // description
                                    strDescription = objLine[intCol];
                                    break;

                                case 2: // class
                                    strClass = objLine[intCol];
                                    break;

                                case 3: // dept
                                    strDept = objLine[intCol];
                                    break;

                                case 4: // cost
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblCost = objCult.Convert_StringToDouble(strValue);
                                    }

                                    break;

                                case 5: // retail1
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblPrice = objCult.Convert_StringToDouble(strValue);
                                    }

                                    // Fixed label used as the price row's level name, regardless
                                    // of the header text.
                                    strPriceLevel = "Retail 1";

                                    objDataRow = m_objData.Tables["tblProductPrices"].NewRow();

                                    objDataRow[0] = strPriceLevel;
                                    objDataRow[1] = strSku;
                                    objDataRow[2] = dblPrice;
                                    // intColumnID never changes in this method, so ordinal 3 is 0
                                    // on every price row.
                                    objDataRow[3] = intColumnID;

                                    m_objData.Tables["tblProductPrices"].Rows.Add(objDataRow);

                                    break;

                                case 6: // retail2
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblPrice = objCult.Convert_StringToDouble(strValue);
                                    }

                                    strPriceLevel = "Retail 2";

                                    objDataRow = m_objData.Tables["tblProductPrices"].NewRow();

                                    objDataRow[0] = strPriceLevel;
                                    objDataRow[1] = strSku;
                                    objDataRow[2] = dblPrice;
                                    objDataRow[3] = intColumnID;

                                    m_objData.Tables["tblProductPrices"].Rows.Add(objDataRow);

                                    break;

                                case 7: // retail3
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblPrice = objCult.Convert_StringToDouble(strValue);
                                    }

                                    strPriceLevel = "Retail 3";

                                    objDataRow = m_objData.Tables["tblProductPrices"].NewRow();

                                    objDataRow[0] = strPriceLevel;
                                    objDataRow[1] = strSku;
                                    objDataRow[2] = dblPrice;
                                    objDataRow[3] = intColumnID;

                                    m_objData.Tables["tblProductPrices"].Rows.Add(objDataRow);

                                    break;

                                case 8: // retail4
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblPrice = objCult.Convert_StringToDouble(strValue);
                                    }

                                    strPriceLevel = "Retail 4";

                                    objDataRow = m_objData.Tables["tblProductPrices"].NewRow();

                                    objDataRow[0] = strPriceLevel;
                                    objDataRow[1] = strSku;
                                    objDataRow[2] = dblPrice;
                                    objDataRow[3] = intColumnID;

                                    m_objData.Tables["tblProductPrices"].Rows.Add(objDataRow);

                                    break;

                                case 9: // retail5
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblPrice = objCult.Convert_StringToDouble(strValue);
                                    }

                                    strPriceLevel = "Retail 5";

                                    objDataRow = m_objData.Tables["tblProductPrices"].NewRow();

                                    objDataRow[0] = strPriceLevel;
                                    objDataRow[1] = strSku;
                                    objDataRow[2] = dblPrice;
                                    objDataRow[3] = intColumnID;

                                    m_objData.Tables["tblProductPrices"].Rows.Add(objDataRow);

                                    break;

                                case 10: // unit
                                    strUnit = objLine[intCol];
                                    break;

                                case 11: // unitDescrip
                                    strUnitDescrip = objLine[intCol];
                                    break;

                                case 12: // dim0
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblDim0 = objCult.Convert_StringToDouble(strValue);
                                    }

                                    break;

                                case 13: // dim1
                                    strValue = objLine[intCol];

                                    if (strValue != string.Empty &&
                                        m_objMsg.testForNonNumericCharacters(strValue, true, false) == false)
                                    {
                                        dblDim1 = objCult.Convert_StringToDouble(strValue);
                                    }

                                    break;
                            }
                        }

                        if (strSku == string.Empty)
                        {
                            blnProductsWithNoSkuExist = true;
                        }
                        else
                        {
                            objDataRow = m_objTable.NewRow();

                            objDataRow[0] = strSku;
                            objDataRow[1] = strDescription;
                            objDataRow[2] = strClass;
                            objDataRow[3] = strDept;

                            objDataRow[4] = dblCost;

                            // Retail ordinals are zeroed; the prices travel in tblProductPrices
                            // instead.
                            objDataRow[5] = 0;
                            objDataRow[6] = 0;
                            objDataRow[7] = 0;
                            objDataRow[8] = 0;
                            objDataRow[9] = 0;

                            objDataRow[10] = "";

                            objDataRow[11] = strUnit;
                            objDataRow[12] = strUnitDescrip;
                            objDataRow[13] = "";

                            objDataRow[14] = false;
                            objDataRow[15] = true;

                            objDataRow[16] = dblDim0;
                            objDataRow[17] = dblDim1;

                            objDataRow[18] = false;
                            objDataRow[19] = "";

                            objDataRow[20] = dblCuFt;
                            objDataRow[21] = dblWeight;
                            objDataRow[22] = 1;

                            objDataRow[23] = 0;
                            objDataRow[24] = 0;
                            objDataRow[25] = 0;
                            objDataRow[26] = 0;
                            objDataRow[27] = 0;
                            objDataRow[28] = 0;
                            objDataRow[29] = 0;

                            objDataRow[30] = strSupplierSku;
                            objDataRow[31] = "";
                            objDataRow[32] = "";

                            m_objTable.Rows.Add(objDataRow);
                        }
                    }

                    intRecCount++;
                    intProgress = (int)((float)intRecCount / (float)intFileLength * 100);

                    if (intProgress < 100)
                        worker.ReportProgress(intProgress);

                    strLine = objReader.ReadLine();
                }

                worker.ReportProgress(100);

                if (m_objTable.Rows.Count == 0)
                {
                    m_strMsg = m_strFileName + " contained NO records to Import." +
                        "\nOperation Cancelled !";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);

                    e.Cancel = true;
                    return;
                }

                // Same all-or-nothing duplicate rule as the plain CSV reader: any repeated sku
                // cancels the import.
                bool blnRecordRejected = false;
                foreach (System.Data.DataRow objDataRow1 in m_objTable.Rows)
                {
                    strSku = objDataRow1[0].ToString();

                    strSku = m_objMsg.format_string(strSku, 1);

                    m_strExpr = "Sku = '" + strSku + "'";
                    objSkus = m_objTable.Select(m_strExpr);

                    if (objSkus.Length > 1)
                    {
                        blnRecordRejected = true;
                    }
                }

                if (blnRecordRejected == true)
                {
                    m_strMsg = "File contains records with Duplicate records." +
                        "\nOperation Cancelled !";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);

                    e.Cancel = true;
                    return;
                }


                if (blnProductsWithNoSkuExist == true)
                {
                    m_strMsg = "Import File contained (non-comment) records with NO Sku. These records were not Imported.";
                    objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                        false);
                }

                UpdateDbase_Products(worker, e, m_strImportType);
            }
            catch (Exception ex)
            {
                m_strMsg = ex.Message + "\nLast processed Sku: " + strSku +
                    "(record #" + intRecCount + ")";
                m_objMsg.displayMessage(m_strMsg, MSG_TITLE + ":Imp " + m_strImportType,
                    true, true);
            }
            finally
            {
                if (objFS != null)
                    objFS.Close();

                if (objReader != null)
                    objReader.Close();
            }
        }

        /// <summary>
        /// Binds a text value to a named parameter after turning every doubled single quote back
        /// into one: "it''s" becomes "it's", and "a''''b" becomes "a''b". The value is bound as a
        /// string through AddWithValue, so it never appears in the SQL text.
        /// </summary>
        private static void AddTextParameter(SqlCeCommand objCmd, string strName, string strValue)
        {
            // Text fields are prepared with single quotes doubled; bind the text such a quoted literal stands for.
            objCmd.Parameters.AddWithValue(strName, strValue.Replace("''", "'"));
        }

        /// <summary>
        /// Writes each parsed factor row to tblFactorList, matching on Name together with
        /// CatalogID. A match is updated with the new factors and design name; otherwise a row is
        /// inserted with the next free ID. Each row gets its own transaction, and counts of added
        /// and updated rows are logged at the end.
        /// </summary>
        private void UpdateDbase_FactorList1(BackgroundWorker worker, DoWorkEventArgs e, string strSrcApp)
        {
            // Progress works as in the other writers: intCurrentLine starts at 1 and is advanced
            // before the percentage is taken.
            int intProgress = 0;
            long intCurrentLine = 1;
            long intRecNew = 0;
            long intRecUpdate = 0;

            object objResult = null;
            SqlCeCommand objCmd = null;
            SqlCeConnection objConn = null;
            SqlCeTransaction objTrans = null;

            try
            {
                tsLabel1.Text = "Updating Database !";

                clsDB_SQL objDBApp = new clsDB_SQL();
                objConn = new SqlCeConnection();
                objConn.ConnectionString = objDBApp.dbConnectionString;
                // One connection serves every command in the loop and is closed in finally,
                // whatever the exit.
                objConn.Open();

                foreach (System.Data.DataRow objRow in m_objTable.Rows)
                {
                    // Checked before each row. Returning here leaves all earlier rows committed
                    // and skips the summary log.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    objResult = null;

                    int intRecCount = 0;
                    int intRecID = 0;
                    int intCatalogID = 0;
                    double dblCostFactor = 0;
                    double dblSellFactor1 = 0;
                    double dblSellFactor2 = 0;
                    double dblSellFactor3 = 0;
                    double dblSellFactor4 = 0;
                    double dblSellFactor5 = 0;
                    string strType = "";
                    string strDesignName = "";

                    strType = objRow[1].ToString();
                    // Direct casts require the factor table to hold doubles at ordinals 2 to 7 and
                    // an int at 8, as the factor-list reader stores them.
                    dblCostFactor = (double)objRow[2];
                    dblSellFactor1 = (double)objRow[3];
                    dblSellFactor2 = (double)objRow[4];
                    dblSellFactor3 = (double)objRow[5];
                    dblSellFactor4 = (double)objRow[6];
                    dblSellFactor5 = (double)objRow[7];
                    intCatalogID = (int)objRow[8];
                    strDesignName = objRow[9].ToString();

                    // Remove Double Quotes from Begin and End of String for following fields !
                    strType = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strType);
                    strDesignName = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strDesignName);

                    // Ensure fields are below character limit !
                    strType = m_objMsg.format_string(strType, 1);
                    strDesignName = m_objMsg.format_string(strDesignName, 1);

                    #region Find Next ID Number for tblFactorList
                    objResult = null;
                    // Computed for every row, even one that will be updated; only the INSERT uses
                    // it. Example: MAX(ID) = 41 gives ID 42. On an empty table MAX returns DBNull,
                    // intRecID stays 0, and the first insert gets ID 0.
                    m_strSQL = "SELECT MAX (ID) FROM tblFactorList";

                    objCmd = new SqlCeCommand(m_strSQL, objConn);
                    objResult = objCmd.ExecuteScalar();

                    if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                    {
                        // Parsed from the scalar's text form, so any numeric column type converts.
                        intRecID = System.Convert.ToInt32(objResult.ToString());
                        intRecID += 1;
                    }

                    // Each command is disposed after use, and a new one is built for the next
                    // statement.
                    objCmd.Dispose();

                    #endregion
                    #region Identify Records to Create or Update
                    objResult = null;
                    m_strSQL = "SELECT COUNT(*)";
                    m_strSQL += " FROM tblFactorList";
                    // Name is bound as a parameter, while the int catalog ID is written into the
                    // text.
                    m_strSQL += " WHERE tblFactorList.Name = @Name"
                        + " AND tblFactorList.CatalogID = " + intCatalogID;

                    objCmd = new SqlCeCommand(m_strSQL, objConn);
                    AddTextParameter(objCmd, "@Name", strType);
                    objResult = objCmd.ExecuteScalar();

                    // COUNT(*) yields a number even when nothing matches, so this guard only
                    // covers an unexpected null.
                    if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                    {
                        intRecCount = (int)objResult;
                    }

                    objCmd.Dispose();

                    #endregion

                    // Each row commits separately, and the lookups above run outside the
                    // transaction. If a statement fails, earlier rows stay written and the catch
                    // ends the loop.
                    objTrans = objConn.BeginTransaction();

                    if (intRecCount > 0)
                    {
                        #region Update rec in tblFactorList
                        m_strSQL = "UPDATE tblFactorList SET ";
                        // Numbers are inlined using invariant-culture double-to-string conversion.
                        // Text goes through parameters.
                        m_strSQL += "CostFactor = " + dblCostFactor.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "SellFactor1 = " + dblSellFactor1.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "SellFactor2 = " + dblSellFactor2.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "SellFactor3 = " + dblSellFactor3.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "SellFactor4 = " + dblSellFactor4.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "SellFactor5 = " + dblSellFactor5.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "DesignName = @DesignName ";
                        // The update keeps the row's ID and CatalogID and overwrites every factor,
                        // so blank fields in the file write 0.
                        m_strSQL += " WHERE tblFactorList.Name = @Name"
                            + " AND tblFactorList.CatalogID = " + intCatalogID;

                        objCmd = new SqlCeCommand(m_strSQL, objConn, objTrans);
                        AddTextParameter(objCmd, "@DesignName", strDesignName);
                        AddTextParameter(objCmd, "@Name", strType);
                        objCmd.ExecuteNonQuery();
                        objCmd.Dispose();

                        intRecUpdate++;
                        #endregion
                    }
                    else
                    {
                        #region Add new rec to tblFactorList
                        // No column list is given. The ten values must follow tblFactorList's
                        // column order: ID, Name, CostFactor, SellFactor1 to 5, CatalogID and
                        // DesignName.
                        m_strSQL = "INSERT INTO tblFactorList ";
                        m_strSQL += "VALUES (";
                        m_strSQL += intRecID + ", ";
                        m_strSQL += "@Name, ";
                        m_strSQL += dblCostFactor.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += dblSellFactor1.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += dblSellFactor2.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += dblSellFactor3.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += dblSellFactor4.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += dblSellFactor5.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += intCatalogID + ", ";
                        m_strSQL += "@DesignName";
                        m_strSQL += ")";

                        objCmd = new SqlCeCommand(m_strSQL, objConn, objTrans);
                        AddTextParameter(objCmd, "@Name", strType);
                        AddTextParameter(objCmd, "@DesignName", strDesignName);
                        objCmd.ExecuteNonQuery();
                        objCmd.Dispose();

                        intRecNew++;
                        #endregion
                    }

                    objTrans.Commit();

                    intCurrentLine += 1;
                    // With 4 rows, the first finished row reports 2 of 4 = 50 percent. The last
                    // computes 125, which the guard holds back, and 100 is sent after the loop.
                    intProgress = (int)((float)intCurrentLine / (float)m_objTable.Rows.Count * 100);

                    if (intProgress < 100)
                        worker.ReportProgress(intProgress);
                }

                worker.ReportProgress(100);

                // Logged once, and only when the loop runs to the end.
                m_strMsg = "Import Type = " + strSrcApp;
                m_strMsg += ", Total Records = " + m_objTable.Rows.Count.ToString();
                m_strMsg += ", Records Added to dBase = " + intRecNew.ToString();
                m_strMsg += ", Records Updated to dBase = " + intRecUpdate.ToString();

                clsLog objLog = new clsLog();
                objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Import FL1 Records", false);
            }
            catch (Exception ex)
            {
                // intCurrentLine counts finished rows plus one, so it is the one-based number of
                // the failing row.
                m_strMsg = ex.Message + "\nLast processed record #" + intCurrentLine;
                m_objMsg.displayMessage(m_strMsg, MSG_TITLE + ":UDB FL1",
                    true, true);
            }
            finally
            {
                if (objConn != null)
                {
                    objConn.Close();
                    objConn.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes every row of the catalog table to tblCatalogs by ID. An existing ID gets its name
        /// and one-style flag updated; a new ID is inserted. Rows the caller loaded into the table
        /// are written back along with catalogs the reader appended.
        /// </summary>
        private void UpdateDbase_FactorList2(BackgroundWorker worker, DoWorkEventArgs e, string strSrcApp)
        {
            int intProgress = 0;
            long intCurrentLine = 1;
            long intRecNew = 0;
            long intRecUpdate = 0;

            object objResult = null;
            SqlCeCommand objCmd = null;
            SqlCeConnection objConn = null;
            SqlCeTransaction objTrans = null;

            try
            {
                tsLabel1.Text = "Updating Database !";

                clsDB_SQL objDBApp = new clsDB_SQL();
                objConn = new SqlCeConnection();
                objConn.ConnectionString = objDBApp.dbConnectionString;
                objConn.Open();

                foreach (System.Data.DataRow objRow in m_objTable_Catalogs.Rows)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    objResult = null;

                    int intRecCount = 0;
                    int intCatalogID = 0;
                    bool blnOneStyleAppliedToAllCabinets = true;
                    string strCatalog = "";

                    intCatalogID = (int)objRow[0];
                    strCatalog = objRow[1].ToString();
                    // Convert.ToBoolean on the text form accepts "True" or "False" in any case,
                    // which is how a stored bool prints. Ordinal 2 must hold a boolean or such
                    // text; otherwise FormatException ends this writer.
                    blnOneStyleAppliedToAllCabinets = System.Convert.ToBoolean(objRow[2].ToString());

                    // Remove Double Quotes from Begin and End of String for following fields !
                    strCatalog = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strCatalog);

                    // Ensure fields are below character limit !
                    strCatalog = m_objMsg.format_string(strCatalog, 1);

                    #region Identify Records to Create or Update
                    objResult = null;
                    m_strSQL = "SELECT COUNT(*)";
                    m_strSQL += " FROM tblCatalogs";
                    // Matched on ID only, so the name is free to change.
                    m_strSQL += " WHERE tblCatalogs.ID = " + intCatalogID;

                    // The ID goes straight into the SQL text; an int needs no parameter.
                    objCmd = new SqlCeCommand(m_strSQL, objConn);
                    objResult = objCmd.ExecuteScalar();

                    if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                    {
                        intRecCount = (int)objResult;
                    }

                    objCmd.Dispose();

                    #endregion

                    objTrans = objConn.BeginTransaction();

                    if (intRecCount > 0)
                    {
                        #region Update rec in tblCatalogs
                        m_strSQL = "UPDATE tblCatalogs SET ";
                        m_strSQL += "Name = @Name, ";

                        // The flag is written into the SQL text as 1 or 0.
                        if (blnOneStyleAppliedToAllCabinets == true)
                        {
                            m_strSQL += "OneStyleAppliedToAllCabinetsYN = 1";
                        }
                        else
                        {
                            m_strSQL += "OneStyleAppliedToAllCabinetsYN = 0";
                        }

                        m_strSQL += " WHERE tblCatalogs.ID = " + intCatalogID;

                        objCmd = new SqlCeCommand(m_strSQL, objConn, objTrans);
                        AddTextParameter(objCmd, "@Name", strCatalog);
                        objCmd.ExecuteNonQuery();
                        objCmd.Dispose();

                        intRecUpdate++;
                        #endregion
                    }
                    else
                    {
                        #region Add new rec to tblCatalogs
                        // Positional INSERT of ID, Name and the flag, in the table's column order.
                        m_strSQL = "INSERT INTO tblCatalogs ";
                        m_strSQL += "VALUES (";
                        m_strSQL += intCatalogID + ", ";
                        m_strSQL += "@Name, ";

                        if (blnOneStyleAppliedToAllCabinets == true)
                        {
                            m_strSQL += "1";
                        }
                        else
                        {
                            m_strSQL += "0";
                        }

                        m_strSQL += ")";

                        objCmd = new SqlCeCommand(m_strSQL, objConn, objTrans);
                        AddTextParameter(objCmd, "@Name", strCatalog);
                        objCmd.ExecuteNonQuery();
                        objCmd.Dispose();

                        intRecNew++;
                        #endregion
                    }

                    objTrans.Commit();

                    intCurrentLine += 1;
                    // Progress is relative to the catalog count: with 2 catalogs, the first gives
                    // 100, which the guard holds back.
                    intProgress = (int)((float)intCurrentLine / (float)m_objTable_Catalogs.Rows.Count * 100);

                    if (intProgress < 100)
                        worker.ReportProgress(intProgress);
                }

                worker.ReportProgress(100);

                m_strMsg = "Import Type = " + strSrcApp;
                m_strMsg += ", Total Records = " + m_objTable_Catalogs.Rows.Count.ToString();
                m_strMsg += ", Records Added to dBase = " + intRecNew.ToString();
                m_strMsg += ", Records Updated to dBase = " + intRecUpdate.ToString();

                clsLog objLog = new clsLog();
                objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Import FL2 Records", false);
            }
            catch (Exception ex)
            {
                m_strMsg = ex.Message + "\nLast processed record #" + intCurrentLine;
                m_objMsg.displayMessage(m_strMsg, MSG_TITLE + ":UDB FL2",
                    true, true);
            }
            finally
            {
                if (objConn != null)
                {
                    objConn.Close();
                    objConn.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies each sell-factor level's display name to tblSellFactorLevels by ID. It only
        /// updates: a level ID missing from the database changes nothing. No per-row progress is
        /// sent, only 100 at the end.
        /// </summary>
        private void UpdateDbase_FactorList3(BackgroundWorker worker, DoWorkEventArgs e, string strSrcApp)
        {
            long intCurrentLine = 1;
            long intRecUpdate = 0;

            // Affected-row count of the latest UPDATE, reset to -1 before each row; after the loop
            // it describes the last row alone.
            long intResult = 0;
            SqlCeCommand objCmd = null;
            SqlCeConnection objConn = null;
            SqlCeTransaction objTrans = null;

            try
            {
                tsLabel1.Text = "Updating Database !";

                clsDB_SQL objDBApp = new clsDB_SQL();
                objConn = new SqlCeConnection();
                objConn.ConnectionString = objDBApp.dbConnectionString;
                objConn.Open();

                foreach (System.Data.DataRow objRow in m_objTable_SellFactorLevels.Rows)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    intResult = -1;

                    int intIndex = 0;
                    string strDisplayName = "";

                    intIndex = (int)objRow[0];
                    // Ordinal 2 holds the name set by "*SellFactorName" lines, or whatever the
                    // caller loaded for levels the file did not rename.
                    strDisplayName = objRow[2].ToString();

                    // Remove Double Quotes from Begin and End of String for following fields !
                    strDisplayName = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strDisplayName);

                    // Ensure fields are below character limit !
                    strDisplayName = m_objMsg.format_string(strDisplayName, 1);

                    // One transaction per level, holding a single UPDATE.
                    objTrans = objConn.BeginTransaction();

                    #region Update tblSellFactorLevels
                    m_strSQL = "UPDATE tblSellFactorLevels SET ";
                    m_strSQL += "DisplayName = @DisplayName";
                    // The ID is an int written into the text; only the display name is bound.
                    m_strSQL += " WHERE tblSellFactorLevels.ID = " + intIndex;

                    objCmd = new SqlCeCommand(m_strSQL, objConn, objTrans);
                    AddTextParameter(objCmd, "@DisplayName", strDisplayName);
                    intResult = objCmd.ExecuteNonQuery();
                    objCmd.Dispose();

                    objTrans.Commit();

                    intCurrentLine++;
                    #endregion
                }

                worker.ReportProgress(100);

                // The two counts logged are intRecUpdate, which this loop never changes, and
                // intResult from the last UPDATE.
                m_strMsg = "Import Type = " + strSrcApp;
                m_strMsg += ", Total Records = " + m_objTable_SellFactorLevels.Rows.Count.ToString();
                m_strMsg += ", Records Added to dBase = " + intRecUpdate.ToString();
                m_strMsg += ", Records Updated to dBase = " + intResult.ToString();

                clsLog objLog = new clsLog();
                objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Import FL3 Records", false);
            }
            catch (Exception ex)
            {
                m_strMsg = ex.Message + "\nLast processed record #" + intCurrentLine;
                m_objMsg.displayMessage(m_strMsg, MSG_TITLE + ":UDB FL3",
                    true, true);
            }
            finally
            {
                if (objConn != null)
                {
                    objConn.Close();
                    objConn.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes every client from tblCustomer in m_objData to the database table of the same
        /// name, keyed on CustID. Existing clients get their contact fields updated. New clients
        /// are inserted with the price level from the row and an empty logo. Each client is written
        /// in its own transaction, and a summary is logged.
        /// </summary>
        private void UpdateDbase_Clients(BackgroundWorker worker, DoWorkEventArgs e, string strSrcApp)
        {
            int intProgress = 0;
            // Declared outside the loop, but overwritten by every COUNT(*) result.
            int intRecCount = 0;
            long intCurrentLine = 1;
            long intRecNew = 0;
            long intRecUpdate = 0;

            object objResult = null;
            SqlCeCommand objCmd = null;
            SqlCeConnection objConn = null;
            SqlCeTransaction objTrans = null;

            try
            {
                tsLabel1.Text = "Updating Database !";

                clsDB_SQL objDBApp = new clsDB_SQL();
                objConn = new SqlCeConnection();
                objConn.ConnectionString = objDBApp.dbConnectionString;
                objConn.Open();

                foreach (System.Data.DataRow objRow in m_objData.Tables["tblCustomer"].Rows)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // The logo is never read from the file, so new clients get an empty string.
                    string strLogo = "";
                    string strCustID = "";
                    string strCompanyName = "";
                    string strFirstName = "";
                    string strLastName = "";

                    string strAddress = "";
                    string strCity = "";
                    string strState = "";
                    string strZip = "";
                    string strCountry = "";

                    string strPhone = "";
                    string strFax = "";
                    string strCellular = "";
                    string strEMail = "";

                    int intPriceLevel = 0;

                    strCustID = objRow[0].ToString();
                    strCompanyName = objRow[1].ToString();
                    strFirstName = objRow[2].ToString();
                    strLastName = objRow[3].ToString();

                    strAddress = objRow[4].ToString();
                    strCity = objRow[5].ToString();
                    strState = objRow[6].ToString();
                    strZip = objRow[7].ToString();
                    strCountry = objRow[8].ToString();

                    strPhone = objRow[9].ToString();
                    strFax = objRow[10].ToString();
                    strCellular = objRow[11].ToString();
                    strEMail = objRow[12].ToString();

                    // The int cast matches the PriceLevelID column that CreateTable defines.
                    intPriceLevel = (int)objRow[13];

                    // Ensure that if any single/double quote found, it is doubled for SQL !
                    strCustID = m_objMsg.format_string(strCustID, 1);
                    strCompanyName = m_objMsg.format_string(strCompanyName, 1);
                    strFirstName = m_objMsg.format_string(strFirstName, 1);
                    strLastName = m_objMsg.format_string(strLastName, 1);

                    strAddress = m_objMsg.format_string(strAddress, 1);
                    strCity = m_objMsg.format_string(strCity, 1);
                    strState = m_objMsg.format_string(strState, 1);
                    strZip = m_objMsg.format_string(strZip, 1);
                    strCountry = m_objMsg.format_string(strCountry, 1);

                    strPhone = m_objMsg.format_string(strPhone, 1);
                    strFax = m_objMsg.format_string(strFax, 1);
                    strCellular = m_objMsg.format_string(strCellular, 1);
                    strEMail = m_objMsg.format_string(strEMail, 1);

                    // Remove Double Quotes from Begin and End of String for following fields !
                    strCustID = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strCustID);
                    strCompanyName = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strCompanyName);
                    strFirstName = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strFirstName);
                    strLastName = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strLastName);

                    strAddress = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strAddress);
                    strCity = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strCity);
                    strState = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strState);
                    strZip = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strZip);
                    strCountry = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strCountry);

                    strPhone = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strPhone);
                    strFax = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strFax);
                    strCellular = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strCellular);
                    strEMail = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strEMail);

                    // Any "''" left in these values is collapsed to "'" by AddTextParameter when
                    // it is bound.
                    objResult = null;

                    #region Identify Records to Create or Update
                    m_strSQL = "SELECT COUNT(*) ";
                    m_strSQL += "FROM tblCustomer ";
                    // Lookup by the cleaned CustID, bound as a parameter.
                    m_strSQL += "WHERE tblCustomer.CustID = @CustID";

                    objCmd = new SqlCeCommand(m_strSQL, objConn);
                    AddTextParameter(objCmd, "@CustID", strCustID);
                    objResult = objCmd.ExecuteScalar();

                    if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                    {
                        intRecCount = (int)objResult;
                    }

                    objCmd.Dispose();

                    #endregion

                    // Starts after the lookup, so the count and the write are not in one
                    // transaction.
                    objTrans = objConn.BeginTransaction();

                    if (intRecCount > 0)
                    {
                        #region Update rec in tblCustomer
                        // The update leaves PriceLevelID and Logo untouched, so those values
                        // survive a re-import.
                        m_strSQL = "UPDATE tblCustomer SET ";
                        m_strSQL += "CompanyName = @CompanyName, ";
                        m_strSQL += "FirstName = @FirstName, ";
                        m_strSQL += "LastName = @LastName, ";

                        m_strSQL += "Address = @Address, ";
                        m_strSQL += "City = @City, ";
                        m_strSQL += "State = @State, ";
                        m_strSQL += "Zip = @Zip, ";
                        m_strSQL += "Country = @Country, ";

                        m_strSQL += "Phone = @Phone, ";
                        m_strSQL += "Fax = @Fax, ";
                        m_strSQL += "Cellular = @Cellular, ";
                        m_strSQL += "EMail = @EMail ";

                        m_strSQL += "WHERE tblCustomer.CustID = @CustID";

                        objCmd = new SqlCeCommand(m_strSQL, objConn, objTrans);
                        AddTextParameter(objCmd, "@CompanyName", strCompanyName);
                        AddTextParameter(objCmd, "@FirstName", strFirstName);
                        AddTextParameter(objCmd, "@LastName", strLastName);
                        AddTextParameter(objCmd, "@Address", strAddress);
                        AddTextParameter(objCmd, "@City", strCity);
                        AddTextParameter(objCmd, "@State", strState);
                        AddTextParameter(objCmd, "@Zip", strZip);
                        AddTextParameter(objCmd, "@Country", strCountry);
                        AddTextParameter(objCmd, "@Phone", strPhone);
                        AddTextParameter(objCmd, "@Fax", strFax);
                        AddTextParameter(objCmd, "@Cellular", strCellular);
                        AddTextParameter(objCmd, "@EMail", strEMail);
                        AddTextParameter(objCmd, "@CustID", strCustID);
                        objCmd.ExecuteNonQuery();
                        objCmd.Dispose();

                        intRecUpdate++;
                        #endregion
                    }
                    else
                    {
                        #region Add new rec to tblCustomer
                        // Positional INSERT of fifteen values: the thirteen text fields in file
                        // order, then the price level as a literal and the logo parameter.
                        // tblCustomer's columns must be in that order.
                        m_strSQL = "INSERT INTO tblCustomer ";
                        m_strSQL += "VALUES (";
                        m_strSQL += "@CustID, ";

                        m_strSQL += "@CompanyName, ";
                        m_strSQL += "@FirstName, ";
                        m_strSQL += "@LastName, ";

                        m_strSQL += "@Address, ";
                        m_strSQL += "@City, ";
                        m_strSQL += "@State, ";
                        m_strSQL += "@Zip, ";
                        m_strSQL += "@Country, ";

                        m_strSQL += "@Phone, ";
                        m_strSQL += "@Fax, ";
                        m_strSQL += "@Cellular, ";
                        m_strSQL += "@EMail, ";

                        m_strSQL += intPriceLevel + ", ";
                        m_strSQL += "@Logo";

                        m_strSQL += ")";

                        objCmd = new SqlCeCommand(m_strSQL, objConn, objTrans);
                        AddTextParameter(objCmd, "@CustID", strCustID);
                        AddTextParameter(objCmd, "@CompanyName", strCompanyName);
                        AddTextParameter(objCmd, "@FirstName", strFirstName);
                        AddTextParameter(objCmd, "@LastName", strLastName);
                        AddTextParameter(objCmd, "@Address", strAddress);
                        AddTextParameter(objCmd, "@City", strCity);
                        AddTextParameter(objCmd, "@State", strState);
                        AddTextParameter(objCmd, "@Zip", strZip);
                        AddTextParameter(objCmd, "@Country", strCountry);
                        AddTextParameter(objCmd, "@Phone", strPhone);
                        AddTextParameter(objCmd, "@Fax", strFax);
                        AddTextParameter(objCmd, "@Cellular", strCellular);
                        AddTextParameter(objCmd, "@EMail", strEMail);
                        AddTextParameter(objCmd, "@Logo", strLogo);
                        objCmd.ExecuteNonQuery();
                        objCmd.Dispose();

                        intRecNew++;
                        #endregion
                    }

                    objTrans.Commit();

                    intCurrentLine += 1;
                    // Divided by the client count; the final 100 is sent after the loop.
                    intProgress = (int)((float)intCurrentLine / (float)m_objData.Tables["tblCustomer"].Rows.Count * 100);

                    if (intProgress < 100)
                        worker.ReportProgress(intProgress);
                }

                worker.ReportProgress(100);

                m_strMsg = "Import Type = " + strSrcApp;
                m_strMsg += ", Total Records = " + m_objData.Tables["tblCustomer"].Rows.Count.ToString();
                m_strMsg += ", Records Added to dBase = " + intRecNew.ToString();
                m_strMsg += ", Records Updated to dBase = " + intRecUpdate.ToString();

                clsLog objLog = new clsLog();
                objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Import Client Records", false);
            }
            catch (Exception ex)
            {
                // The one-based number of the client being written when the error occurred.
                m_strMsg = ex.Message + "\nLast processed record #" + intCurrentLine;
                m_objMsg.displayMessage(m_strMsg, MSG_TITLE + ":UDB C",
                    true, true);
            }
            finally
            {
                if (objConn != null)
                {
                    objConn.Close();
                    objConn.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes each product row of m_objTable to tblProducts keyed on Sku, updating a match or
        /// inserting a new row. It then keeps tblMSkus in step: a missing mapping row is created,
        /// and an existing one has one pair of columns refreshed, chosen by strSrcApp. Product
        /// writes are committed per row in a transaction; the mapping commands run afterwards
        /// without one.
        /// </summary>
        private void UpdateDbase_Products(BackgroundWorker worker, DoWorkEventArgs e, string strSrcApp)
        {
            int intProgress = 0;
            int intRecCount = 0;
            long intCurrentLine = 1;
            long intRecNew = 0;
            long intRecUpdate = 0;

            object objResult = null;
            SqlCeCommand objCmd = null;
            SqlCeConnection objConn = null;
            SqlCeTransaction objTrans = null;

            // Kept outside the loop so the catch can report the sku and which table was being
            // written.
            string strSku = "";
            string strSkuText = "";

            try
            {
                tsLabel1.Text = "Updating Database !";

                clsDB_SQL objDBApp = new clsDB_SQL();
                objConn = new SqlCeConnection();
                objConn.ConnectionString = objDBApp.dbConnectionString;
                objConn.Open();

                foreach (System.Data.DataRow objRow in m_objTable.Rows)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    strSku = "";

                    // Fixed values used only by the INSERT (not discontinued, standard, charge
                    // corners), written as 0, 1 and 1.
                    bool blnDiscontinued = false;
                    bool blnStandard_YN = true;
                    bool blnCharge_LF_Corners = true;
                    int intLength_Feet = 0;
                    int intLength_Inches = 0;
                    int intLength_X16 = 0;
                    int intThickness_Inches = 0;
                    int intThickness_X16 = 0;
                    int intWidth_Inches = 0;
                    int intWidth_X16 = 0;
                    double dblRetail1 = 0;
                    double dblRetail2 = 0;
                    double dblRetail3 = 0;
                    double dblRetail4 = 0;
                    double dblRetail5 = 0;
                    double dblReplacementCost = 0;
                    double dblMarketCost = 0;
                    double dblCuFt = 0;
                    double dblWeight = 0;
                    double dblCost = 0;
                    string strDescription = "";
                    string strSupplierSku = "";
                    string strSupplierName = "";
                    string strUnit = "";
                    string strUnitDescrip = "";
                    string strMfg = "";
                    string strMfgSku = "";
                    string strMfgID = "";

                    // Reads ordinals 0 to 9, 11, 12, 16, 17, 19 to 21 and 23 to 30; the rest are
                    // reader fillers. Every numeric ordinal is unboxed with a direct cast, so it
                    // must hold a double or int as the readers store it.
                    strSku = objRow[0].ToString();
                    strDescription = objRow[1].ToString();
                    strUnit = objRow[2].ToString();
                    strMfg = objRow[3].ToString();

                    dblCost = (double)objRow[4];
                    dblRetail1 = (double)objRow[5];
                    dblRetail2 = (double)objRow[6];
                    dblRetail3 = (double)objRow[7];
                    dblRetail4 = (double)objRow[8];
                    dblRetail5 = (double)objRow[9];

                    // Ordinals 11 and 12 mean different things per reader and become MfgSku and
                    // MfgID here; from the generic Excel reader they are the base catalog sku and
                    // supplier name.
                    strMfgSku = objRow[11].ToString();
                    strMfgID = objRow[12].ToString();

                    dblReplacementCost = (double)objRow[16];
                    dblMarketCost = (double)objRow[17];

                    strUnitDescrip = objRow[19].ToString();
                    dblCuFt = (double)objRow[20];
                    dblWeight = (double)objRow[21];

                    intThickness_Inches = (int)objRow[23];
                    intThickness_X16 = (int)objRow[24];
                    intWidth_Inches = (int)objRow[25];
                    intWidth_X16 = (int)objRow[26];
                    intLength_Feet = (int)objRow[27];
                    intLength_Inches = (int)objRow[28];
                    intLength_X16 = (int)objRow[29];

                    strSupplierSku = objRow[30].ToString();

                    // Ensure that if any single/double quote found, it is doubled for SQL !
                    strSku = m_objMsg.format_string(strSku, 1);
                    strDescription = m_objMsg.format_string(strDescription, 1);
                    strMfg = m_objMsg.format_string(strMfg, 1);
                    strMfgID = m_objMsg.format_string(strMfgID, 1);
                    strMfgSku = m_objMsg.format_string(strMfgSku, 1);
                    strUnit = m_objMsg.format_string(strUnit, 1);
                    strUnitDescrip = m_objMsg.format_string(strUnitDescrip, 1);
                    strSupplierSku = m_objMsg.format_string(strSupplierSku, 1);

                    // Remove Double Quotes from Begin and End of String for following fields !
                    strDescription = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strDescription);
                    strMfg = m_objMsg.RemoveDoubleQuotes_SecondSet(strMfg);
                    strMfgID = m_objMsg.RemoveDoubleQuotes_SecondSet(strMfgID);
                    strMfgSku = m_objMsg.RemoveDoubleQuotes_SecondSet(strMfgSku);
                    strUnit = m_objMsg.RemoveDoubleQuotes_SecondSet(strUnit);
                    strUnitDescrip = m_objMsg.RemoveDoubleQuotes_SecondSet(strUnitDescrip);
                    strSupplierSku = m_objMsg.RemoveDoubleQuotes_SecondSet(strSupplierSku);

                    // Ensure fields are below character limit !
                    strDescription = m_objMsg.testStringLength(strDescription, 250);
                    strMfg = m_objMsg.testStringLength(strMfg, 50);
                    strMfgID = m_objMsg.testStringLength(strMfgID, 50);
                    strMfgSku = m_objMsg.testStringLength(strMfgSku, 50);
                    strUnit = m_objMsg.testStringLength(strUnit, 50);
                    strUnitDescrip = m_objMsg.testStringLength(strUnitDescrip, 50);
                    strSupplierSku = m_objMsg.testStringLength(strSupplierSku, 50);

                    // Marks the product-table step for the error message; it switches to "tblM"
                    // for the mapping step.
                    strSkuText = "tblP";
                    objResult = null;

                    #region Identify Records to Create or Update
                    m_strSQL = "SELECT COUNT(*) ";
                    m_strSQL += "FROM tblProducts ";
                    // Sku is compared through a parameter, using the value after format_string.
                    m_strSQL += "WHERE Sku = @Sku";

                    objCmd = new SqlCeCommand(m_strSQL, objConn);
                    AddTextParameter(objCmd, "@Sku", strSku);
                    objResult = objCmd.ExecuteScalar();

                    if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                    {
                        // COUNT(*) yields a number on every call, so this replaces the previous
                        // row's count each time.
                        intRecCount = (int)objResult;
                    }

                    objCmd.Dispose();

                    #endregion

                    // Begins after the lookup and covers only the single UPDATE or INSERT.
                    objTrans = objConn.BeginTransaction();

                    if (intRecCount > 0)
                    {
                        #region Update rec in tblProducts
                        // The update sets DiscontinuedYN back to 0 and leaves Mfg unchanged, since
                        // Mfg is not in the SET list; only the insert writes Mfg.
                        m_strSQL = "UPDATE tblProducts SET ";
                        m_strSQL += "Description = @Description, ";
                        m_strSQL += "Unit = @Unit, ";
                        // Invariant culture keeps '.' as the decimal separator whatever the user's
                        // locale: 12.5 is written 12.5, never 12,5, whose comma would break the
                        // statement's list of values.
                        m_strSQL += "Cost = " + dblCost.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "Retail1 = " + dblRetail1.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "Retail2 = " + dblRetail2.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "Retail3 = " + dblRetail3.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "Retail4 = " + dblRetail4.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "Retail5 = " + dblRetail5.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "MfgSku = @MfgSku, ";
                        m_strSQL += "MfgID = @MfgID, ";
                        m_strSQL += "DiscontinuedYN = 0, ";
                        m_strSQL += "ReplacementCost = " + dblReplacementCost.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "MarketCost = " + dblMarketCost.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "QG_PUnit = @QG_PUnit, ";
                        m_strSQL += "CuFt = " + dblCuFt.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += "Weight = " + dblWeight.ToString(CultureInfo.InvariantCulture) + ", ";
                        // Integers are written as plain digits and need no culture handling.
                        m_strSQL += "LengthFt = " + intLength_Feet + ", ";
                        m_strSQL += "LengthIn = " + intLength_Inches + ", ";
                        m_strSQL += "LengthX16 = " + intLength_X16 + ", ";
                        m_strSQL += "ThicknessIn = " + intThickness_Inches + ", ";
                        m_strSQL += "ThicknessX16 = " + intThickness_X16 + ", ";
                        m_strSQL += "WidthIn = " + intWidth_Inches + ", ";
                        m_strSQL += "WidthX16 = " + intWidth_X16 + ", ";
                        m_strSQL += "SupplierSku = @SupplierSku, ";
                        m_strSQL += "SupplierName = @SupplierName, ";
                        m_strSQL += "SecondaryCategory = @SecondaryCategory ";
                        m_strSQL += "WHERE Sku = @Sku";

                        objCmd = new SqlCeCommand(m_strSQL, objConn, objTrans);
                        AddTextParameter(objCmd, "@Description", strDescription);
                        AddTextParameter(objCmd, "@Unit", strUnit);
                        AddTextParameter(objCmd, "@MfgSku", strMfgSku);
                        AddTextParameter(objCmd, "@MfgID", strMfgID);
                        AddTextParameter(objCmd, "@QG_PUnit", strUnitDescrip);
                        AddTextParameter(objCmd, "@SupplierSku", strSupplierSku);
                        AddTextParameter(objCmd, "@SupplierName", strSupplierName);
                        AddTextParameter(objCmd, "@SecondaryCategory", strSupplierName);
                        AddTextParameter(objCmd, "@Sku", strSku);
                        objCmd.ExecuteNonQuery();
                        objCmd.Dispose();

                        intRecUpdate++;
                        #endregion
                    }
                    else
                    {
                        #region Add new rec to tblProducts
                        // No column list is given. The 33 values follow tblProducts' column order,
                        // with two empty-string literals, the three flags, a literal 1 after
                        // Weight, and the dimensions in length, thickness, width order.
                        m_strSQL = "INSERT INTO tblProducts ";
                        m_strSQL += "VALUES (";
                        m_strSQL += "@Sku, ";
                        m_strSQL += "@Description, ";
                        m_strSQL += "@Unit, ";
                        m_strSQL += "@Mfg, ";
                        m_strSQL += dblCost.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += dblRetail1.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += dblRetail2.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += dblRetail3.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += dblRetail4.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += dblRetail5.ToString(CultureInfo.InvariantCulture) + ", ";
                        // Literal empty strings fill two columns this import does not supply.
                        m_strSQL += "'', ";
                        m_strSQL += "@MfgSku, ";
                        m_strSQL += "@MfgID, ";
                        m_strSQL += "'', ";
                        
                        if (blnDiscontinued == true)
                        {
                            m_strSQL += "1, ";
                        }
                        else
                        {
                            m_strSQL += "0, ";
                        }

                        if (blnStandard_YN == true)
                        {
                            m_strSQL += "1, ";
                        }
                        else
                        {
                            m_strSQL += "0, ";
                        }

                        m_strSQL += dblReplacementCost.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += dblMarketCost.ToString(CultureInfo.InvariantCulture) + ", ";

                        if (blnCharge_LF_Corners == true)
                        {
                            m_strSQL += "1, ";
                        }
                        else
                        {
                            m_strSQL += "0, ";
                        }

                        m_strSQL += "@QG_PUnit, ";
                        m_strSQL += dblCuFt.ToString(CultureInfo.InvariantCulture) + ", ";
                        m_strSQL += dblWeight.ToString(CultureInfo.InvariantCulture) + ", ";
                        // A fixed 1 for the column after Weight on every new product.
                        m_strSQL += "1, ";
                        m_strSQL += intLength_Feet + ", ";
                        m_strSQL += intLength_Inches + ", ";
                        m_strSQL += intLength_X16 + ", ";
                        m_strSQL += intThickness_Inches + ", ";
                        m_strSQL += intThickness_X16 + ", ";
                        m_strSQL += intWidth_Inches + ", ";
                        m_strSQL += intWidth_X16 + ", ";
                        m_strSQL += "@SupplierSku, ";
                        m_strSQL += "@SupplierName, ";
                        m_strSQL += "@SecondaryCategory";

                        m_strSQL += ")";

                        objCmd = new SqlCeCommand(m_strSQL, objConn, objTrans);
                        AddTextParameter(objCmd, "@Sku", strSku);
                        AddTextParameter(objCmd, "@Description", strDescription);
                        AddTextParameter(objCmd, "@Unit", strUnit);
                        AddTextParameter(objCmd, "@Mfg", strMfg);
                        AddTextParameter(objCmd, "@MfgSku", strMfgSku);
                        AddTextParameter(objCmd, "@MfgID", strMfgID);
                        AddTextParameter(objCmd, "@QG_PUnit", strUnitDescrip);
                        AddTextParameter(objCmd, "@SupplierSku", strSupplierSku);
                        AddTextParameter(objCmd, "@SupplierName", strSupplierName);
                        AddTextParameter(objCmd, "@SecondaryCategory", strSupplierName);
                        objCmd.ExecuteNonQuery();
                        objCmd.Dispose();

                        intRecNew++;
                        #endregion
                    }

                    // The product change is committed before the mapping step, so a failure there
                    // leaves the product written.
                    objTrans.Commit();

                    // Now manage tblMSkus - begin
                    intRecCount = 0;
                    objResult = null;
                    strSkuText = "tblM";
                    string strCadsoftSku = "";
                    string strCadsoftDescription = "";
                    string strTwenty20Sku = "";
                    string strTwenty20Description = "";

                    // The source key alone decides the pair. The CSV key and the suffixed marker
                    // tested here fill the first pair with the sku and description. The other
                    // suffixed marker, tested below, fills the second pair. Any other key leaves
                    // both pairs empty.
                    if (strSrcApp == "CadsoftProductsCSV" || strSrcApp == "PRODUCTUPDATE-CADSOFT")
                    {
                        strCadsoftSku = strSku;
                        strCadsoftDescription = strDescription;
                    }

                    if (strSrcApp == "PRODUCTUPDATE-2020")
                    {
                        strTwenty20Sku = strSku;
                        strTwenty20Description = strDescription;
                    }

                    #region Identify Records to Create or Update
                    m_strSQL = "SELECT COUNT(*) ";
                    m_strSQL += "FROM tblMSKus ";
                    // Mapping rows are keyed on UserSku, the same cleaned sku as the product row.
                    m_strSQL += "WHERE tblMSKus.UserSku = @UserSku";

                    objCmd = new SqlCeCommand(m_strSQL, objConn);
                    AddTextParameter(objCmd, "@UserSku", strSku);
                    objResult = objCmd.ExecuteScalar();

                    if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                    {
                        intRecCount = (int)objResult;
                    }

                    objCmd.Dispose();

                    #endregion

                    // A new mapping row has thirteen positional values: UserSku, the first pair,
                    // four empty strings, the second pair and four more empty strings. For keys
                    // matching neither pair it holds only the sku.
                    if (intRecCount == 0)
                    {
                        #region Add new rec to tblMSkus
                        m_strSQL = "INSERT INTO tblMSkus ";
                        m_strSQL += "VALUES (";
                        m_strSQL += "@UserSku, ";
                        m_strSQL += "@CadSoftSku, ";
                        m_strSQL += "@CadSoftDescription, ";
                        m_strSQL += "'', ";
                        m_strSQL += "'', ";
                        m_strSQL += "'', ";
                        m_strSQL += "'', ";
                        m_strSQL += "@Twenty20Sku, ";
                        m_strSQL += "@Twenty20Description, ";
                        m_strSQL += "'', ";
                        m_strSQL += "'', ";
                        m_strSQL += "'', ";
                        m_strSQL += "''";

                        m_strSQL += ")";

                        // Built without objTrans, so each mapping command commits on its own.
                        objCmd = new SqlCeCommand(m_strSQL, objConn);
                        AddTextParameter(objCmd, "@UserSku", strSku);
                        AddTextParameter(objCmd, "@CadSoftSku", strCadsoftSku);
                        AddTextParameter(objCmd, "@CadSoftDescription", strCadsoftDescription);
                        AddTextParameter(objCmd, "@Twenty20Sku", strTwenty20Sku);
                        AddTextParameter(objCmd, "@Twenty20Description", strTwenty20Description);
                        objCmd.ExecuteNonQuery();
                        objCmd.Dispose();
                        #endregion
                    }
                    else
                    {
                        // For an existing mapping row, only the pair belonging to the source key
                        // is overwritten; with any other key nothing changes.
                        if (strSrcApp == "CadsoftProductsCSV" || strSrcApp == "PRODUCTUPDATE-CADSOFT")
                        {
                            m_strSQL = "UPDATE tblMSkus SET ";
                            m_strSQL += "CadSoftSku = @CadSoftSku, ";
                            m_strSQL += "CadSoftDescription = @CadSoftDescription ";
                            m_strSQL += "WHERE tblMSKus.UserSku = @UserSku";

                            objCmd = new SqlCeCommand(m_strSQL, objConn);
                            AddTextParameter(objCmd, "@CadSoftSku", strCadsoftSku);
                            AddTextParameter(objCmd, "@CadSoftDescription", strCadsoftDescription);
                            AddTextParameter(objCmd, "@UserSku", strSku);
                            objCmd.ExecuteNonQuery();
                            objCmd.Dispose();
                        }

                        if (strSrcApp == "PRODUCTUPDATE-2020")
                        {
                            m_strSQL = "UPDATE tblMSkus SET ";
                            m_strSQL += "Twenty20Sku = @Twenty20Sku, ";
                            m_strSQL += "Twenty20Description = @Twenty20Description ";
                            m_strSQL += "WHERE tblMSKus.UserSku = @UserSku";

                            objCmd = new SqlCeCommand(m_strSQL, objConn);
                            AddTextParameter(objCmd, "@Twenty20Sku", strTwenty20Sku);
                            AddTextParameter(objCmd, "@Twenty20Description", strTwenty20Description);
                            AddTextParameter(objCmd, "@UserSku", strSku);
                            objCmd.ExecuteNonQuery();
                            objCmd.Dispose();
                        }
                    }

                    // Now manage tblMSkus - end

                    intCurrentLine += 1;
                    // Same progress rule as the other writers: one-based, advanced before
                    // dividing, and 100 sent after the loop.
                    intProgress = (int)((float)intCurrentLine / (float)m_objTable.Rows.Count * 100);

                    if (intProgress < 100)
                        worker.ReportProgress(intProgress);
                }

                worker.ReportProgress(100);

                m_strMsg = "Import Type = " + strSrcApp;
                m_strMsg += ", Total Records = " + m_objTable.Rows.Count.ToString();
                m_strMsg += ", Records Added to dBase = " + intRecNew.ToString();
                m_strMsg += ", Records Updated to dBase = " + intRecUpdate.ToString();

                clsLog objLog = new clsLog();
                objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Import Product Records", false);
            }
            catch (Exception ex)
            {
                // strSkuText tells which table was being written, "tblP" or "tblM", and the record
                // number is the one-based row being processed.
                m_strMsg = ex.Message + "\nLast processed Sku: " + strSku + " on DBT: " +
                    strSkuText + "(record #" + intCurrentLine + ")";
                m_objMsg.displayMessage(m_strMsg, MSG_TITLE + ":UDB P", true, true);
            }
            finally
            {
                if (objConn != null)
                {
                    objConn.Close();
                    objConn.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs three steps on one connection. First it maps each price-level name from the file to
        /// a tblPriceLevels ID, inserting names the database lacks. Then it empties
        /// tblProductPrices and inserts every price row with its level ID. Last it writes products
        /// and tblMSkus as UpdateDbase_Products does, except that the retail columns are written as
        /// 0.
        /// </summary>
        private void UpdateDbase_Products_NEW(BackgroundWorker worker, DoWorkEventArgs e, string strSrcApp)
        {
            // Step number, 1 to 3, shown in the error message to tell which step failed.
            int intProcess = 1;
            int intProgress = 0;
            int intRecCount = 0;
            int intCurrentLine = 1;
            long intRecNew = 0;
            long intRecUpdate = 0;

            string strSku = "";
            string strSkuText = "";

            System.Data.DataRow[] objPricing;
            object objResult = null;
            SqlCeCommand objCmd = null;
            SqlCeConnection objConn = null;
            SqlCeTransaction objTrans = null;

            try
            {
                tsLabel1.Text = "Updating Database !";

                clsDB_SQL objDBApp = new clsDB_SQL();
                objConn = new SqlCeConnection();
                objConn.ConnectionString = objDBApp.dbConnectionString;
                objConn.Open();

                #region Process PriceLevels File
                // Step 1 resolves each provisional level to a database ID and writes that ID back
                // into ordinal 0, so step 2 can map names to real IDs.
                foreach (System.Data.DataRow objRow in m_objData.Tables["tblPriceLevels"].Rows)
                {
                    intRecUpdate = -1;

                    int intPriceLevel = 0;
                    string strPriceLevel = "";

                    // Level name from the header. It is then cleaned with format_string mode 3,
                    // the same mode step 2 applies, so both steps compare names in the same form.
                    strPriceLevel = objRow[1].ToString();

                    // Ensure fields are below character limit !
                    strPriceLevel = m_objMsg.format_string(strPriceLevel, 3);

                    #region Identify Records to Create or Update
                    objResult = null;
                    m_strSQL = "SELECT PriceLevelID";
                    m_strSQL += " FROM tblPriceLevels";
                    m_strSQL += " WHERE Name = @Name";

                    objCmd = new SqlCeCommand(m_strSQL, objConn);
                    AddTextParameter(objCmd, "@Name", strPriceLevel);
                    // The scalar is the level's ID when the name exists. With no matching row,
                    // ExecuteScalar returns null and intPriceLevel stays 0.
                    objResult = objCmd.ExecuteScalar();

                    if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                    {
                        intPriceLevel = (int)objResult;
                    }

                    objCmd.Dispose();

                    #endregion

                    // Zero means the name was not found in the database.
                    if (intPriceLevel == 0)
                    {
                        #region Find Next ID Number for tblPriceLevels
                        objResult = null;
                        // The new ID is MAX + 1: if levels 1 to 3 exist, a new name gets 4, and an
                        // empty table gives 1.
                        m_strSQL = "SELECT MAX (PriceLevelID) FROM tblPriceLevels";

                        objCmd = new SqlCeCommand(m_strSQL, objConn);
                        objResult = objCmd.ExecuteScalar();

                        if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                        {
                            intPriceLevel = (int)objResult;
                        }

                        objCmd.Dispose();

                        intPriceLevel += 1;
                        objRow[0] = intPriceLevel;
                        #endregion
                        #region Add new rec to tblPriceLevels
                        m_strSQL = "INSERT INTO tblPriceLevels ";
                        m_strSQL += "VALUES (";
                        m_strSQL += intPriceLevel + ", ";
                        m_strSQL += "@Name, ";
                        // The third column gets an empty string literal.
                        m_strSQL += "'" + "" + "'";

                        m_strSQL += ")";

                        // objTrans is still null here, so each level insert commits at once.
                        objCmd = new SqlCeCommand(m_strSQL, objConn, objTrans);
                        AddTextParameter(objCmd, "@Name", strPriceLevel);
                        intRecUpdate = objCmd.ExecuteNonQuery();
                        // The affected-row count is discarded.
                        intRecUpdate = -1;
                        objCmd.Dispose();
                        #endregion
                    }
                    else
                    {
                        objRow[0] = intPriceLevel;
                    }
                }

                // One fixed progress step after all levels; no progress is sent per level.
                worker.ReportProgress(25);

                #endregion

                intProcess++;

                #region Process ProductPrices File

                #region Clear Pricing Table First
                // Step 2 starts by deleting every row of tblProductPrices, not just those for the
                // skus in the file, so the table then holds only this file's prices.
                m_strSQL = "DELETE FROM tblProductPrices";
                objCmd = new SqlCeCommand(m_strSQL, objConn);
                // Runs without a transaction, so the delete is committed before any insert.
                intRecUpdate = objCmd.ExecuteNonQuery();
                objCmd.Dispose();

                intRecUpdate = -1;
                #endregion

                foreach (System.Data.DataRow objRow in m_objData.Tables["tblProductPrices"].Rows)
                {
                    int intPriceLevel = 0;
                    double dblPrice = 0;

                    string strPriceLevel = "";
                    strSku = "";

                    strPriceLevel = objRow[0].ToString();
                    strSku = objRow[1].ToString();
                    dblPrice = (double)objRow[2];

                    // Ensure fields are below character limit !
                    strPriceLevel = m_objMsg.format_string(strPriceLevel, 3);

                    #region get intPriceLevel from m_objData.Tables["tblPriceLevels"]
                    // Looks the level up in the in-memory table, whose ordinal 0 step 1 replaced
                    // with the database ID. No match leaves the level at 0, and with duplicate
                    // names the last row wins.
                    m_strExpr = "Name = '" + strPriceLevel + "'";
                    objPricing = m_objData.Tables["tblPriceLevels"].Select(m_strExpr);

                    foreach (System.Data.DataRow objPrice in objPricing)
                    {
                        intPriceLevel = (int)objPrice[0];
                    }
                    #endregion

                    #region Add new rec to tblProductPrices
                    // Positional INSERT of level ID, sku and price, in tblProductPrices' column
                    // order.
                    m_strSQL = "INSERT INTO tblProductPrices ";
                    m_strSQL += "VALUES (";
                    m_strSQL += intPriceLevel + ", ";
                    m_strSQL += "@UserSku, ";
                    m_strSQL += dblPrice;

                    m_strSQL += ")";

                    // No transaction is active in this step, so each price row commits on its own.
                    objCmd = new SqlCeCommand(m_strSQL, objConn, objTrans);
                    AddTextParameter(objCmd, "@UserSku", strSku);
                    intRecUpdate = objCmd.ExecuteNonQuery();
                    intRecUpdate = -1;
                    objCmd.Dispose();
                    #endregion
                }

                #endregion

                // Step 3 repeats the product and mapping logic of UpdateDbase_Products.
                intProcess++;

                #region Process Product File
                foreach (System.Data.DataRow objRow in m_objTable.Rows)
                {
                    strSku = "";

                    bool blnDiscontinued = false;
                    bool blnStandard_YN = true;
                    bool blnCharge_LF_Corners = true;
                    int intLength_Feet = 0;
                    int intLength_Inches = 0;
                    int intLength_X16 = 0;
                    int intThickness_Inches = 0;
                    int intThickness_X16 = 0;
                    int intWidth_Inches = 0;
                    int intWidth_X16 = 0;
                    // Retail1 to 5 are not read from the row here and stay 0, so both the update
                    // and the insert write 0 retail prices.
                    double dblRetail1 = 0;
                    double dblRetail2 = 0;
                    double dblRetail3 = 0;
                    double dblRetail4 = 0;
                    double dblRetail5 = 0;
                    double dblReplacementCost = 0;
                    double dblMarketCost = 0;
                    double dblCuFt = 0;
                    double dblWeight = 0;
                    double dblCost = 0;
                    string strDescription = "";
                    string strSupplierSku = "";
                    string strSupplierName = "";
                    string strUnit = "";
                    string strUnitDescrip = "";
                    string strMfg = "";
                    string strMfgSku = "";
                    string strMfgID = "";

                    // Same ordinals as UpdateDbase_Products, apart from the retail columns that
                    // are not read.
                    strSku = objRow[0].ToString();
                    strDescription = objRow[1].ToString();
                    strUnit = objRow[2].ToString();
                    strMfg = objRow[3].ToString();

                    dblCost = (double)objRow[4];

                    strMfgSku = objRow[11].ToString();
                    strMfgID = objRow[12].ToString();

                    dblReplacementCost = (double)objRow[16];
                    dblMarketCost = (double)objRow[17];

                    strUnitDescrip = objRow[19].ToString();
                    dblCuFt = (double)objRow[20];
                    dblWeight = (double)objRow[21];

                    intThickness_Inches = (int)objRow[23];
                    intThickness_X16 = (int)objRow[24];
                    intWidth_Inches = (int)objRow[25];
                    intWidth_X16 = (int)objRow[26];
                    intLength_Feet = (int)objRow[27];
                    intLength_Inches = (int)objRow[28];
                    intLength_X16 = (int)objRow[29];

                    strSupplierSku = objRow[30].ToString();

                    // Ensure that if any single/double quote found, it is doubled for SQL !
                    strSku = m_objMsg.format_string(strSku, 1);
                    strDescription = m_objMsg.format_string(strDescription, 1);
                    strMfg = m_objMsg.format_string(strMfg, 1);
                    strMfgID = m_objMsg.format_string(strMfgID, 1);
                    strMfgSku = m_objMsg.format_string(strMfgSku, 1);
                    strUnit = m_objMsg.format_string(strUnit, 1);
                    strUnitDescrip = m_objMsg.format_string(strUnitDescrip, 1);
                    strSupplierSku = m_objMsg.format_string(strSupplierSku, 1);

                    // Remove Double Quotes from Begin and End of String for following fields !
                    strDescription = m_objMsg.RemoveDoubleQuotes_BeginAndEnd(strDescription);
                    strMfg = m_objMsg.RemoveDoubleQuotes_SecondSet(strMfg);
                    strMfgID = m_objMsg.RemoveDoubleQuotes_SecondSet(strMfgID);
                    strMfgSku = m_objMsg.RemoveDoubleQuotes_SecondSet(strMfgSku);
                    strUnit = m_objMsg.RemoveDoubleQuotes_SecondSet(strUnit);
                    strUnitDescrip = m_objMsg.RemoveDoubleQuotes_SecondSet(strUnitDescrip);
                    strSupplierSku = m_objMsg.RemoveDoubleQuotes_SecondSet(strSupplierSku);

                    // Ensure fields are below character limit !
                    strDescription = m_objMsg.testStringLength(strDescription, 250);
                    strMfg = m_objMsg.testStringLength(strMfg, 50);
                    strMfgID = m_objMsg.testStringLength(strMfgID, 50);
                    strMfgSku = m_objMsg.testStringLength(strMfgSku, 50);
                    strUnit = m_objMsg.testStringLength(strUnit, 50);
                    strUnitDescrip = m_objMsg.testStringLength(strUnitDescrip, 50);
                    strSupplierSku = m_objMsg.testStringLength(strSupplierSku, 50);

                    strSkuText = "tblP";
                    objResult = null;
                    
                    #region Identify Records to Create or Update
                    m_strSQL = "SELECT COUNT(*) ";
                    m_strSQL += "FROM tblProducts ";
                    m_strSQL += "WHERE Sku = @Sku";

                    objCmd = new SqlCeCommand(m_strSQL, objConn);
                    AddTextParameter(objCmd, "@Sku", strSku);
                    objResult = objCmd.ExecuteScalar();

                    if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                    {
                        intRecCount = (int)objResult;
                    }

                    objCmd.Dispose();

                    #endregion

                    // From here on, transactions are per product row, as in UpdateDbase_Products.
                    objTrans = objConn.BeginTransaction();

                    if (intRecCount > 0)
                    {
                        #region Update rec in tblProducts
                        m_strSQL = "UPDATE tblProducts SET ";
                        m_strSQL += "Description = @Description, ";
                        m_strSQL += "Unit = @Unit, ";
                        m_strSQL += "Cost = " + dblCost + ", ";
                        m_strSQL += "Retail1 = " + dblRetail1 + ", ";
                        m_strSQL += "Retail2 = " + dblRetail2 + ", ";
                        m_strSQL += "Retail3 = " + dblRetail3 + ", ";
                        m_strSQL += "Retail4 = " + dblRetail4 + ", ";
                        m_strSQL += "Retail5 = " + dblRetail5 + ", ";
                        m_strSQL += "MfgSku = @MfgSku, ";
                        m_strSQL += "MfgID = @MfgID, ";
                        // As in the other product writer, an update clears DiscontinuedYN and does
                        // not touch Mfg.
                        m_strSQL += "DiscontinuedYN = 0, ";
                        m_strSQL += "ReplacementCost = " + dblReplacementCost + ", ";
                        m_strSQL += "MarketCost = " + dblMarketCost + ", ";
                        m_strSQL += "QG_PUnit = @QG_PUnit, ";
                        m_strSQL += "CuFt = " + dblCuFt + ", ";
                        m_strSQL += "Weight = " + dblWeight + ", ";
                        m_strSQL += "LengthFt = " + intLength_Feet + ", ";
                        m_strSQL += "LengthIn = " + intLength_Inches + ", ";
                        m_strSQL += "LengthX16 = " + intLength_X16 + ", ";
                        m_strSQL += "ThicknessIn = " + intThickness_Inches + ", ";
                        m_strSQL += "ThicknessX16 = " + intThickness_X16 + ", ";
                        m_strSQL += "WidthIn = " + intWidth_Inches + ", ";
                        m_strSQL += "WidthX16 = " + intWidth_X16 + ", ";
                        m_strSQL += "SupplierSku = @SupplierSku, ";
                        m_strSQL += "SupplierName = @SupplierName, ";
                        m_strSQL += "SecondaryCategory = @SecondaryCategory ";
                        m_strSQL += "WHERE Sku = @Sku";

                        objCmd = new SqlCeCommand(m_strSQL, objConn, objTrans);
                        AddTextParameter(objCmd, "@Description", strDescription);
                        AddTextParameter(objCmd, "@Unit", strUnit);
                        AddTextParameter(objCmd, "@MfgSku", strMfgSku);
                        AddTextParameter(objCmd, "@MfgID", strMfgID);
                        AddTextParameter(objCmd, "@QG_PUnit", strUnitDescrip);
                        AddTextParameter(objCmd, "@SupplierSku", strSupplierSku);
                        AddTextParameter(objCmd, "@SupplierName", strSupplierName);
                        AddTextParameter(objCmd, "@SecondaryCategory", strSupplierName);
                        AddTextParameter(objCmd, "@Sku", strSku);
                        objCmd.ExecuteNonQuery();
                        objCmd.Dispose();

                        intRecUpdate++;
                        #endregion
                    }
                    else
                    {
                        #region Add new rec to tblProducts
                        // Same 33-value positional insert as UpdateDbase_Products, so tblProducts'
                        // column order must match.
                        m_strSQL = "INSERT INTO tblProducts ";
                        m_strSQL += "VALUES (";
                        m_strSQL += "@Sku, ";
                        m_strSQL += "@Description, ";
                        m_strSQL += "@Unit, ";
                        m_strSQL += "@Mfg, ";
                        m_strSQL += dblCost + ", ";
                        m_strSQL += dblRetail1 + ", ";
                        m_strSQL += dblRetail2 + ", ";
                        m_strSQL += dblRetail3 + ", ";
                        m_strSQL += dblRetail4 + ", ";
                        m_strSQL += dblRetail5 + ", ";
                        m_strSQL += "'', ";
                        m_strSQL += "@MfgSku, ";
                        m_strSQL += "@MfgID, ";
                        m_strSQL += "'', ";

                        if (blnDiscontinued == true)
                        {
                            m_strSQL += "1, ";
                        }
                        else
                        {
                            m_strSQL += "0, ";
                        }

                        if (blnStandard_YN == true)
                        {
                            m_strSQL += "1, ";
                        }
                        else
                        {
                            m_strSQL += "0, ";
                        }

                        m_strSQL += dblReplacementCost + ", ";
                        m_strSQL += dblMarketCost + ", ";

                        if (blnCharge_LF_Corners == true)
                        {
                            m_strSQL += "1, ";
                        }
                        else
                        {
                            m_strSQL += "0, ";
                        }

                        m_strSQL += "@QG_PUnit, ";
                        m_strSQL += dblCuFt + ", ";
                        m_strSQL += dblWeight + ", ";
                        m_strSQL += "1, ";
                        m_strSQL += intLength_Feet + ", ";
                        m_strSQL += intLength_Inches + ", ";
                        m_strSQL += intLength_X16 + ", ";
                        m_strSQL += intThickness_Inches + ", ";
                        m_strSQL += intThickness_X16 + ", ";
                        m_strSQL += intWidth_Inches + ", ";
                        m_strSQL += intWidth_X16 + ", ";
                        m_strSQL += "@SupplierSku, ";
                        m_strSQL += "@SupplierName, ";
                        m_strSQL += "@SecondaryCategory";

                        m_strSQL += ")";

                        objCmd = new SqlCeCommand(m_strSQL, objConn, objTrans);
                        AddTextParameter(objCmd, "@Sku", strSku);
                        AddTextParameter(objCmd, "@Description", strDescription);
                        AddTextParameter(objCmd, "@Unit", strUnit);
                        AddTextParameter(objCmd, "@Mfg", strMfg);
                        AddTextParameter(objCmd, "@MfgSku", strMfgSku);
                        AddTextParameter(objCmd, "@MfgID", strMfgID);
                        AddTextParameter(objCmd, "@QG_PUnit", strUnitDescrip);
                        AddTextParameter(objCmd, "@SupplierSku", strSupplierSku);
                        AddTextParameter(objCmd, "@SupplierName", strSupplierName);
                        AddTextParameter(objCmd, "@SecondaryCategory", strSupplierName);
                        objCmd.ExecuteNonQuery();
                        objCmd.Dispose();

                        intRecNew++;
                        #endregion
                    }

                    // Commits the product write before the mapping step, which runs outside any
                    // transaction.
                    objTrans.Commit();

                    // Now manage tblMSkus - begin
                    intRecCount = 0;
                    objResult = null;
                    strSkuText = "tblM";
                    string strCadsoftSku = "";
                    string strCadsoftDescription = "";
                    string strTwenty20Sku = "";
                    string strTwenty20Description = "";

                    // Same key rule as UpdateDbase_Products for choosing which tblMSkus pair is
                    // filled.
                    if (strSrcApp == "CadsoftProductsCSV" || strSrcApp == "PRODUCTUPDATE-CADSOFT")
                    {
                        strCadsoftSku = strSku;
                        strCadsoftDescription = strDescription;
                    }

                    if (strSrcApp == "PRODUCTUPDATE-2020")
                    {
                        strTwenty20Sku = strSku;
                        strTwenty20Description = strDescription;
                    }

                    #region Identify Records to Create or Update
                    m_strSQL = "SELECT COUNT(*) ";
                    m_strSQL += "FROM tblMSKus ";
                    m_strSQL += "WHERE tblMSKus.UserSku = @UserSku";

                    objCmd = new SqlCeCommand(m_strSQL, objConn);
                    AddTextParameter(objCmd, "@UserSku", strSku);
                    objResult = objCmd.ExecuteScalar();

                    if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                    {
                        intRecCount = (int)objResult;
                    }

                    objCmd.Dispose();

                    #endregion

                    // New mapping rows follow the same thirteen-value layout as in
                    // UpdateDbase_Products.
                    if (intRecCount == 0)
                    {
                        #region Add new rec to tblMSkus
                        m_strSQL = "INSERT INTO tblMSkus ";
                        m_strSQL += "VALUES (";
                        m_strSQL += "@UserSku, ";
                        m_strSQL += "@CadSoftSku, ";
                        m_strSQL += "@CadSoftDescription, ";
                        m_strSQL += "'', ";
                        m_strSQL += "'', ";
                        m_strSQL += "'', ";
                        m_strSQL += "'', ";
                        m_strSQL += "@Twenty20Sku, ";
                        m_strSQL += "@Twenty20Description, ";
                        m_strSQL += "'', ";
                        m_strSQL += "'', ";
                        m_strSQL += "'', ";
                        m_strSQL += "''";

                        m_strSQL += ")";

                        objCmd = new SqlCeCommand(m_strSQL, objConn);
                        AddTextParameter(objCmd, "@UserSku", strSku);
                        AddTextParameter(objCmd, "@CadSoftSku", strCadsoftSku);
                        AddTextParameter(objCmd, "@CadSoftDescription", strCadsoftDescription);
                        AddTextParameter(objCmd, "@Twenty20Sku", strTwenty20Sku);
                        AddTextParameter(objCmd, "@Twenty20Description", strTwenty20Description);
                        objCmd.ExecuteNonQuery();
                        objCmd.Dispose();
                        #endregion
                    }
                    else
                    {
                        if (strSrcApp == "CadsoftProductsCSV" || strSrcApp == "PRODUCTUPDATE-CADSOFT")
                        {
                            m_strSQL = "UPDATE tblMSkus SET ";
                            m_strSQL += "CadSoftSku = @CadSoftSku, ";
                            m_strSQL += "CadSoftDescription = @CadSoftDescription ";
                            m_strSQL += "WHERE tblMSKus.UserSku = @UserSku";

                            objCmd = new SqlCeCommand(m_strSQL, objConn);
                            AddTextParameter(objCmd, "@CadSoftSku", strCadsoftSku);
                            AddTextParameter(objCmd, "@CadSoftDescription", strCadsoftDescription);
                            AddTextParameter(objCmd, "@UserSku", strSku);
                            objCmd.ExecuteNonQuery();
                            objCmd.Dispose();
                        }

                        if (strSrcApp == "PRODUCTUPDATE-2020")
                        {
                            m_strSQL = "UPDATE tblMSkus SET ";
                            m_strSQL += "Twenty20Sku = @Twenty20Sku, ";
                            m_strSQL += "Twenty20Description = @Twenty20Description ";
                            m_strSQL += "WHERE tblMSKus.UserSku = @UserSku";

                            objCmd = new SqlCeCommand(m_strSQL, objConn);
                            AddTextParameter(objCmd, "@Twenty20Sku", strTwenty20Sku);
                            AddTextParameter(objCmd, "@Twenty20Description", strTwenty20Description);
                            AddTextParameter(objCmd, "@UserSku", strSku);
                            objCmd.ExecuteNonQuery();
                            objCmd.Dispose();
                        }
                    }

                    // Now manage tblMSkus - end

                    intCurrentLine += 1;
                    // Step 3 progress is relative to the product count, so after the 25 from step
                    // 1 the bar can move back: 2 of 10 shows 20.
                    intProgress = (int)((float)intCurrentLine / (float)m_objTable.Rows.Count * 100);

                    if (intProgress < 100)
                        worker.ReportProgress(intProgress);
                }

                #endregion

                // Sent once, after all three steps.
                worker.ReportProgress(100);

                m_strMsg = "Import Type = " + strSrcApp;
                m_strMsg += ", Total Records = " + m_objTable.Rows.Count.ToString();
                m_strMsg += ", Records Added to dBase = " + intRecNew.ToString();
                m_strMsg += ", Records Updated to dBase = " + intRecUpdate.ToString();

                clsLog objLog = new clsLog();
                objLog.writeMessageToFile(m_strMsg, MSG_TITLE + ":Import Product Records", false);
            }
            catch (Exception ex)
            {
                // Adds the step number to the usual sku, table marker and record number.
                m_strMsg = ex.Message + "\non Process #" + intProcess +
                    "\nLast processed Sku: " + strSku + " on DBT: " +
                    strSkuText + "(record #" + intCurrentLine + ")";
                m_objMsg.displayMessage(m_strMsg, MSG_TITLE + ":UDB P", true, true);
            }
            finally
            {
                if (objConn != null)
                {
                    objConn.Close();
                    objConn.Dispose();
                }
            }
        }
	}
}
