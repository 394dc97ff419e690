/*
 * Lets the user keep and run a list of EDI exports and reports for the current quote. The list is
 * edited in memory and written back to the database only on Save. Each listing row lives in
 * tblFinalListings, where the UpdateStatus column marks it as unchanged (0), added (1), changed
 * (2) or deleted (3). tblGrid is a display copy of the rows not marked deleted, and UpdateGrid
 * rebuilds it after every structural change. Edits made in the grid are pushed back to
 * tblFinalListings through UpdateRecord. Run walks the enabled grid rows, EDIs first and then
 * reports, and writes each outcome into the grid's status column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;          // xml

namespace Zenvono.QG
{
    public partial class frmFinalListings : Form
    {
        private const string CLASS_TITLE = "frmFL";  //for error messages

        /// <summary>
        /// Set by every edit, add, delete and cell change, and cleared by Load and by a Save that
        /// completes; FormClosing offers to save only while it is true.
        /// </summary>
        private bool m_RecordsModifiedYN;
        /// <summary>
        /// Base data folder read from the registry by SetPaths; Populate builds the reports XML and
        /// schema paths from it, so SetPaths must run first.
        /// </summary>
        private string m_strPath_Data;
        private string m_strMsg;
        /// <summary>
        /// Scratch strings shared by several methods; each method assigns them before use, so no
        /// value carries over between calls.
        /// </summary>
        private string m_strSQL;
        private string m_strExpr;
        private string m_strSort;

        /// <summary>
        /// Holds RD_GRID_tblReport (report definitions from XML), tblFinalListings (stored listings
        /// with change markers) and tblGrid (the rows the grid shows).
        /// </summary>
        private DataSet m_objDS;
        private Misc objMsg;
        /// <summary>
        /// Set to null in the constructor and passed unchanged to every clsExport that Run creates.
        /// </summary>
        private StatusBarPanel m_panel1;
        private clsData m_objData;
        private clsQuote m_objQuote;

        /// <summary>
        /// Only stores the collaborators; tables are created and loaded later, in the Load handler.
        /// </summary>
        public frmFinalListings(clsQuote objQuote, clsData objData)
        {
            InitializeComponent();
            objMsg = new Misc();
            m_objDS = new DataSet();
            m_objQuote = objQuote;
            m_objData = objData;
            m_panel1 = null;
        }

        /// <summary>
        /// The order matters: paths are needed by Populate, the tables must exist before binding
        /// and loading, and UpdateGrid copies the loaded listings into tblGrid.
        /// </summary>
        private void frmFinalListings_Load(object sender, System.EventArgs e)
        {
            tsLabel1.Text = "";
            statusStrip1.Refresh();
            SetPaths();
            CreateTables();
            Bind();         //must be after tables creation
            Populate();         
            UpdateGrid();
            // Loading sets UpdateStatus values and fills tables, so the flag is reset afterwards
            // to avoid a save prompt on a form nobody edited.
            m_RecordsModifiedYN = false;
        }

        /// <summary>
        /// Answering No closes without saving, so all pending adds, edits and deletes in memory are
        /// lost; Yes saves and then lets the close go ahead.
        /// </summary>
        private void frmFinalListings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_RecordsModifiedYN)
            {
                m_strMsg = "Records have been modified ! Save Changes ?";
                m_strMsg += "\nPress Yes to Save\nNo to Cancel";
                if (MessageBox.Show(m_strMsg, "Save Changes", 
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) 
                {
                    Save();
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            Run();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            RecordNew();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RecordDelete();
        }

        /// <summary>
        /// Handles a change to the Enable cell, copying the new value into both tblGrid and
        /// tblFinalListings so Save will write it.
        /// </summary>
        private void c1Grid_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            bool boolValue = true ;
            string strTable = "tblGrid";

            try
            {
                // Guards against an empty grid or a current row past the last tblGrid row, for
                // example the blank row shown by EmptyRows.
                if (m_objDS.Tables[strTable].Rows.Count == 0) { return; }
                if (m_objDS.Tables[strTable].Rows.Count < (c1Grid.Row + 1)) { return; }

                // A cancelled update is turned back into an accepted one with the old value
                // restored, so the code below then writes the unchanged value.
                if (e.Cancel)
                {
                    e.Cancel = false;
                    c1Grid.Columns[e.ColIndex].Value = e.OldValue;
                }

                // Column 0 of tblGrid holds the UID, which is the key UpdateRecord uses to find
                // the matching tblFinalListings row.
                int iUID = Convert.ToInt32(m_objDS.Tables[strTable].Rows[c1Grid.Row][0].ToString());

                string strCol = c1Grid.Columns[e.ColIndex].Caption;
                switch (strCol)
                {
                    case "Enable" :
                        // Column 3 is EnabledYN in both tables, so the same index updates the grid
                        // copy here and the stored row through UpdateRecord.
                        boolValue = Convert.ToBoolean(c1Grid.Columns[e.ColIndex].Value.ToString());
                        m_objDS.Tables[strTable].Rows[c1Grid.Row][3] = boolValue;
                        UpdateRecord(iUID, 3, boolValue);
                        break;
                }

                c1Grid.Refresh();
                // Set after any column update, even one whose caption is not handled in the
                // switch.
                m_RecordsModifiedYN = true;
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":c1G BCU", true, true);
            }
        }

        /// <summary>
        /// Handles the button in the Target column by asking for a folder and storing it as column
        /// 4 of the stored listing.
        /// </summary>
        private void c1Grid_ButtonClick(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            string strValue = "";
            string strTable = "tblGrid";

            try
            {
                if (m_objDS.Tables[strTable].Rows.Count == 0) { return; }
                if (m_objDS.Tables[strTable].Rows.Count < (c1Grid.Row + 1)) { return; }

                int iUID = Convert.ToInt32(m_objDS.Tables[strTable].Rows[c1Grid.Row][0].ToString());

                string strCol = c1Grid.Columns[e.ColIndex].Caption;
                switch (strCol)
                {
                    case "Target":
                        FolderBrowserDialog dlg = new FolderBrowserDialog();
                        dlg.Description = "Select Target Folder";
                        // If the dialog is cancelled the method returns before UpdateGrid, so
                        // neither the grid nor the modified flag changes.
                        if (dlg.ShowDialog() != DialogResult.OK) { dlg.Dispose(); return; }
                        strValue = dlg.SelectedPath;
                        dlg.Dispose();
                        UpdateRecord(iUID, 4, strValue);
                        break;
                }
                // A full rebuild rather than a refresh, because tblGrid itself was not edited and
                // the new Target is only in tblFinalListings.
                UpdateGrid();
                m_RecordsModifiedYN = true;
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":c1G BC", true, true);
            }
        }

        /// <summary>
        /// Supplies the value of each grid cell from tblGrid by column caption; for example the
        /// Status caption reads index 5, the RunStatus text written by Run. Captions not listed
        /// leave the value untouched.
        /// </summary>
        private void c1Grid_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            string strTable = "tblGrid";

            try
            {
                string strname = c1Grid.Columns[e.Col].Caption;
                switch (strname)
                {
                    case "Type":
                        e.Value = m_objDS.Tables[strTable].Rows[e.Row].ItemArray[1].ToString();
                        break;
                    case "Name":
                        e.Value = m_objDS.Tables[strTable].Rows[e.Row].ItemArray[2].ToString();
                        break;
                    case "Enable":
                        e.Value = m_objDS.Tables[strTable].Rows[e.Row].ItemArray[3].ToString();
                        break;
                    case "Target":
                        e.Value = m_objDS.Tables[strTable].Rows[e.Row].ItemArray[4].ToString();
                        break;
                    case "Status":
                        e.Value = m_objDS.Tables[strTable].Rows[e.Row].ItemArray[5].ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":c1G UCF", true, true);
            }
        }

        /// <summary>
        /// Binds the grid to tblGrid, so the table must already exist; a missing table gives a null
        /// reference that the catch reports.
        /// </summary>
        private void Bind()
        {
            string strTable = "" ;
            try
            {
                strTable = "tblGrid";
                c1Grid.SetDataBinding(m_objDS, m_objDS.Tables[strTable].TableName, true);
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Bind", true, true);
            }
        }

        /// <summary>
        /// Removes only the rows and keeps the columns, so the grid binding stays valid; a table
        /// name that does not exist is ignored.
        /// </summary>
        private void ClearTable(string strTableName)
        {
            try
            {
                if (m_objDS.Tables[strTableName] != null) { m_objDS.Tables[strTableName].Rows.Clear(); }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":ClrT", true, true);
            }
        }

        /// <summary>
        /// Each table is created only if absent, so calling this again keeps existing tables and
        /// their rows.
        /// </summary>
        private void CreateTables()
        {
            try
            {
                DataTable objTable;

                #region Report Def Table

                // Filled by Populate from the reports XML; RecordNew lists the ReportName of the
                // active entries from it.
                if (m_objDS.Tables["RD_GRID_tblReport"] == null)
                {
                    objTable = new DataTable("RD_GRID_tblReport");

                    // primary and foreign keys
                    objTable.Columns.Add(new DataColumn("ReportID", typeof(int)));

                    // fields
                    objTable.Columns.Add(new DataColumn("ReportName", typeof(string)));
                    objTable.Columns.Add(new DataColumn("ReportTitle", typeof(string)));
                    objTable.Columns.Add(new DataColumn("ActiveYN", typeof(bool)));
                    objTable.Columns.Add(new DataColumn("Seq", typeof(int)));
                    objTable.Columns.Add(new DataColumn("ProgramReportYN", typeof(bool)));
                    objTable.Columns.Add(new DataColumn("BomReportYN", typeof(bool)));
                    m_objDS.Tables.Add(objTable);
                }

                #endregion

                #region Final Listings Table

                // Column order matters: the rest of the file uses indexes 0 to 5, and UpdateStatus
                // at index 5 holds 0 unchanged, 1 added, 2 updated or 3 marked for deletion.
                if (m_objDS.Tables["tblFinalListings"] == null)
                {
                    objTable = new DataTable("tblFinalListings");

                    // fields
                    objTable.Columns.Add(new DataColumn("UID", typeof(int)));
                    objTable.Columns.Add(new DataColumn("Type", typeof(string)));
                    objTable.Columns.Add(new DataColumn("Name", typeof(string)));
                    objTable.Columns.Add(new DataColumn("EnabledYN", typeof(bool)));
                    objTable.Columns.Add(new DataColumn("Target", typeof(string)));
                    objTable.Columns.Add(new DataColumn("UpdateStatus", typeof(int)));

                    m_objDS.Tables.Add(objTable);
                }

                #endregion

                #region Grid Table

                // Same first five columns as tblFinalListings, but index 5 is the RunStatus text
                // shown in the grid instead of the change marker.
                if (m_objDS.Tables["tblGrid"] == null)
                {
                    objTable = new DataTable("tblGrid");

                    // fields
                    objTable.Columns.Add(new DataColumn("UID", typeof(int)));
                    objTable.Columns.Add(new DataColumn("Type", typeof(string)));
                    objTable.Columns.Add(new DataColumn("Name", typeof(string)));
                    objTable.Columns.Add(new DataColumn("EnabledYN", typeof(bool)));
                    objTable.Columns.Add(new DataColumn("Target", typeof(string)));
                    objTable.Columns.Add(new DataColumn("RunStatus", typeof(string)));

                    m_objDS.Tables.Add(objTable);
                }

                #endregion
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":CT", true, true);
            } 
        }

        /// <summary>
        /// Loads the stored listings from the database, then imports the report definitions from
        /// the XML file. iProcess records which of the two steps failed.
        /// </summary>
        private void Populate()
        {
            int iProcess = 1;       //track process in combination with try/catch
            string strTable = "";

            string strFinalListingsFile = "";

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                clsDB_SQL objDB = new clsDB_SQL();

                strTable = "tblFinalListings";
                ClearTable(strTable);
                m_strSQL = "SELECT * FROM " + strTable;
                m_strSQL += " ORDER BY UID ASC";
                // A failed database load is only reported; the method goes on to mark the rows and
                // load the reports.
                if (!objDB.PopulateTable(m_strSQL, strTable, m_objDS))
                {
                    m_strMsg = "Error on Process #" + iProcess;
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":PoP", true, true);
                }

                //initialize update status
                foreach (DataRow objDR in m_objDS.Tables[strTable].Rows)
                {
                    // Every row loaded from the database starts as unchanged, so Save writes
                    // nothing until a row is edited, added or deleted.
                    objDR[5] = 0;
                }

                iProcess += 1;
                // The XML is read against the separate schema file with IgnoreSchema, so the table
                // structure comes from the .xsd and not from any inline schema.
                strFinalListingsFile = m_strPath_Data + "\\Data\\QGreports.xml";
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(m_strPath_Data + "Schemas\\QGreport.xsd");
                ds.ReadXml(strFinalListingsFile, XmlReadMode.IgnoreSchema);
                // Create a data binder.
                XmlDataDocument xmlReports = new XmlDataDocument(ds);
                foreach (DataRow objDR in ds.Tables["tblReport"].Rows)
                {
                    // ImportRow copies the values of columns whose names match RD_GRID_tblReport,
                    // keeping the report definitions after the temporary dataset is disposed.
                    m_objDS.Tables["RD_GRID_tblReport"].ImportRow(objDR);
                }
                ds.Dispose();
            }
            catch (Exception ex)
            {
                m_strMsg = ex.Message + "\nerror on Process" + iProcess;
                objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":PoP", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Marks the selected listings for deletion instead of removing them, so Save can issue a
        /// DELETE for each one.
        /// </summary>
        private void RecordDelete()
        {
            DataRow[] objDRs;
            ArrayList objAL = new System.Collections.ArrayList ();

            try
            {
                if (c1Grid.SelectedRows.Count == 0)
                {
                    m_strMsg = "No records selected.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Delete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                int iUID;
                // SelectedRows holds grid row indexes; they are turned into UIDs first, because
                // these indexes point into tblGrid and not into tblFinalListings.
                foreach (int i in c1Grid.SelectedRows)
                {
                    iUID = Convert.ToInt32(m_objDS.Tables["tblGrid"].Rows[i][0].ToString());
                    objAL.Add(iUID);
                }

                foreach (int i in objAL)
                {
                    m_strExpr = "UID = " + i;
                    objDRs = m_objDS.Tables["tblFinalListings"].Select(m_strExpr);
                    foreach (DataRow objDR in objDRs)
                    {
                        // UpdateGrid leaves out rows with status 3, so they disappear from the
                        // grid at once while staying in tblFinalListings.
                        objDR[5] = 3;     // ready for deletion
                    }
                }
                UpdateGrid();
                m_RecordsModifiedYN = true;
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":RD", true, true);
            }
        }

        /// <summary>
        /// Adds a listing after two list prompts: first the type (EDI or Report), then the name.
        /// Leaving either prompt empty cancels with no change.
        /// </summary>
        private void RecordNew()
        {
            int iUID = 0;
            string strMsg = "";
            string strListingType = "";
            string strTable = "";
            string strEDIname = "";
            string strFinalListingsFile = "";

            DataRow[] objDRs;
            DataRow objDR;
            ArrayList objAL = new ArrayList();

            strTable = "tblFinalListings";

            try
            {
                objAL.Add("EDI");
                objAL.Add("Report");
                strListingType = objMsg.displayListbox("Select Listing Type", objAL);
                if (string.IsNullOrEmpty(strListingType)) { return; }

                objAL.Clear();
                objAL.TrimToSize();

                // EDI names come from column 0 of tblImportSchema in the shared data, limited to
                // entries with ID above 0 that accept quote exports.
                if (strListingType == "EDI")
                {
                    strMsg = "Select EDI";
                    m_strExpr = "ID > 0 AND AcceptQGexportYN = True";       // 2019-03-18
                    m_strSort = "Name ASC";
                    objDRs = m_objData.dsData.Tables["tblImportSchema"].Select(m_strExpr, m_strSort);
                    foreach (DataRow objDR1 in objDRs)
                    {
                        objAL.Add(objDR1[0].ToString());
                    }
                }
                else
                {
                    // Report names come from column 1, ReportName, of the active report
                    // definitions loaded from XML.
                    strMsg = "Select Report";
                    m_strExpr = "ActiveYN = True";
                    m_strSort = "ReportName ASC";
                    objDRs = m_objDS.Tables["RD_GRID_tblReport"].Select(m_strExpr, m_strSort);
                    foreach (DataRow objDR1 in objDRs)
                    {
                        objAL.Add(objDR1[1].ToString());
                    }
                }

                strEDIname = objMsg.displayListbox(strMsg, objAL);
                if (string.IsNullOrEmpty(strEDIname)) { return; }

                m_strExpr = "UID > 0";
                m_strSort = "UID DESC";
                // The highest UID gives the next key; for example with UIDs 3 and 7 the new row
                // gets 8 and takes its Target from the row with UID 7. With no rows it gets 1 and
                // an empty Target.
                objDRs = m_objDS.Tables[strTable].Select(m_strExpr, m_strSort);
                if (objDRs.Length > 0)
                {
                    iUID = (int)objDRs[0][0];
                    strFinalListingsFile = objDRs[0][4].ToString();
                }
                iUID = iUID + 1;

                objDR = m_objDS.Tables[strTable].NewRow();
                objDR[0] = iUID;
                objDR[1] = strListingType;
                objDR[2] = strEDIname;
                objDR[3] = true;
                objDR[4] = strFinalListingsFile;
                // Status 1 makes Save insert the row; deleted rows still count toward the highest
                // UID, so their numbers are not reused before a save.
                objDR[5] = 1;     // added          // 2019-03-18
                m_objDS.Tables[strTable].Rows.Add(objDR);

                UpdateGrid();
                m_RecordsModifiedYN = true;
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":RN", true, true);
            }
        }

        /// <summary>
        /// Creates every enabled listing for the saved quote, EDIs first and then reports, each in
        /// UID order, and writes the outcome into the grid row.
        /// </summary>
        private void Run()
        {
            string strTable = "tblGrid";

            try
            {
                // Needs at least one tblOrder row and a quote file name, because every output file
                // name is built from QuoteFileName.
                if (m_objQuote.dsQuote.Tables["tblOrder"].Rows.Count == 0)
                {
                    m_strMsg = "NO records to Export.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Run", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (string.IsNullOrEmpty(m_objQuote.QuoteFileName))
                {
                    m_strMsg = "Quote must be Saved before running Final Listings\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Run", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Clears the results of an earlier run before any new outcome is written.
                foreach (DataRow objDR in m_objDS.Tables[strTable].Rows)
                {
                    objDR[5] = "";
                }
                c1Grid.Refresh();

                #region Run EDIs

                m_strExpr = "Type = 'EDI' AND EnabledYN = True";
                m_strSort = "UID Asc";
                // Selects from tblGrid, so rows marked for deletion are skipped and enabled flags
                // not yet saved still apply.
                DataRow[] objDRs = m_objDS.Tables[strTable].Select(m_strExpr, m_strSort);

                foreach (DataRow objDR in objDRs)
                {
                    string strFormat = objDR[2].ToString();
                    string strTarget = objDR[4].ToString();
                    string strFileName = objMsg.formatFileName(m_objQuote.QuoteFileName, true, false);
                    // The name field of the row becomes the EDI format and a file name suffix; for
                    // example if the formatted name is Q100.xml it becomes Q100_ followed by that
                    // name.
                    if (strFileName.EndsWith(".xml")) { strFileName = strFileName.Remove((strFileName.Length -4), 4); }
                    strFileName = strFileName + "_" + strFormat;

                    // A row with no Target gets an error status and is skipped, and the loop
                    // carries on with the next row.
                    if (string.IsNullOrEmpty(strTarget)) 
                    { 
                        m_strMsg = "ERROR ! Target not defined.";
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        tsLabel1.Text = "Creating EDI: " + strFileName;
                        statusStrip1.Refresh();
                        // A new export object is made for each row, so each export starts from the
                        // same quote and data objects.
                        clsExport objEDI = new clsExport(m_objQuote, m_objData, m_panel1);
                        if (objEDI.EXPORT_QUOTE(strTarget, strFormat, strFileName, "DESKTOP", false, m_objQuote.QuoteFileName))
                        {
                            m_strMsg = "Success !";
                        }
                        else
                        {
                            m_strMsg = "ERROR ! see LOG for details";
                        }
                    }
                    // Written into tblGrid only, so the result shows after the refresh and is
                    // cleared by the next UpdateGrid.
                    objDR[5] = m_strMsg;
                    c1Grid.Refresh();
                }

                #endregion

                #region Run Reports

                m_strExpr = "Type = 'Report' AND EnabledYN = True";
                m_strSort = "UID Asc";
                objDRs = m_objDS.Tables[strTable].Select(m_strExpr, m_strSort);

                foreach (DataRow objDR in objDRs)
                {
                    // The first column, the listing UID, is what GENERATE_REPORT receives as the
                    // report identifier.
                    int iReportID = (int)objDR[0];
                    string strFormat = objDR[2].ToString();
                    string strTarget = objDR[4].ToString();
                    string strFileName = objMsg.formatFileName(m_objQuote.QuoteFileName, true, false);
                    if (strFileName.EndsWith(".xml")) { strFileName = strFileName.Remove((strFileName.Length - 4), 4); }
                    strFileName = strFileName + "_" + strFormat;

                    // An empty Target blocks a report too, although the target is not among the
                    // values passed to GENERATE_REPORT.
                    if (string.IsNullOrEmpty(strTarget))
                    {
                        m_strMsg = "ERROR ! Target not defined.";
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        tsLabel1.Text = "Creating Report: " + strFileName;
                        statusStrip1.Refresh();
                        frmReports objReport = new frmReports(m_objQuote, m_objData);
                        if (objReport.GENERATE_REPORT(iReportID, strFileName, m_objDS))                     // 2019-04-05
                        {
                            m_strMsg = "Success !";
                        }
                        else
                        {
                            m_strMsg = "ERROR ! see LOG for details";
                        }
                    }
                    objDR[5] = m_strMsg;
                    c1Grid.Refresh();
                }

                #endregion
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":R", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                tsLabel1.Text = "";
                statusStrip1.Refresh();
            }
        }

        /// <summary>
        /// Writes each changed listing to the database by its UpdateStatus: 1 inserts, 2 updates
        /// Target and EnabledYN, 3 deletes.
        /// </summary>
        private void Save()
        {
            string strTable = "tblFinalListings";

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataRow[] objDRs;
                clsDB_SQL objDB = new clsDB_SQL();

                // Rows with status 0 are unchanged and are skipped.
                m_strExpr = "UpdateStatus > 0";
                objDRs = m_objDS.Tables[strTable].Select(m_strExpr);

                foreach (DataRow objDR in objDRs)
                {
                    int iUID = (int)objDR[0];
                    // Single quotes are doubled for the SQL text; for example a target of O'Neil
                    // becomes O''Neil inside the quoted literal.
                    string strType = objDR[1].ToString().Replace("'", "''");
                    string strName = objDR[2].ToString().Replace("'", "''");
                    bool boolEnabled = (bool)objDR[3];
                    string strTarget = objDR[4].ToString().Replace("'", "''");
                    int iUpdateStatus = (int)objDR[5];

                    switch (iUpdateStatus)
                    {
                        case 1:     // INSERT

                            // No column list is given, so the five values must match the first
                            // five columns of the database table in order.
                            m_strSQL = "INSERT INTO tblFinalListings ";
                            m_strSQL += "VALUES (";
                            m_strSQL += iUID + ", ";
                            m_strSQL += "'" + strType + "', ";
                            m_strSQL += "'" + strName + "', ";
                            // The boolean is written as 1 or 0.
                            if (boolEnabled) {m_strSQL += "1, ";} else {m_strSQL += "0, ";}
                            m_strSQL += "'" + strTarget + "'";
                            m_strSQL += ")";
                            objDB.ExecuteNonQuery(m_strSQL);

                            break;

                        case 2:     // UPDATE

                            // Only Target and EnabledYN are written; Type and Name are never
                            // changed by an update.
                            m_strSQL = "UPDATE tblFinalListings SET ";
                            m_strSQL += "Target = '" + strTarget + "', ";
                            if (boolEnabled) {m_strSQL += "EnabledYN = 1 ";} else {m_strSQL += "EnabledYN = 0 ";}
                            m_strSQL += "WHERE tblFinalListings.UID = " + iUID;                    
                            objDB.ExecuteNonQuery(m_strSQL);

                            break;

                        case 3:     // DELETE

                            m_strSQL = "DELETE FROM tblFinalListings ";
                            m_strSQL += "WHERE tblFinalListings.UID = " + iUID;
                            objDB.ExecuteNonQuery(m_strSQL);

                            break;
                    }
                    // Inserted and updated rows go back to 0; deleted rows stay at 3, so they
                    // remain hidden from the grid and are sent to the database again on a later
                    // Save.
                    if (iUpdateStatus < 3) { objDR[5] = 0; }
                }

                // Reached only if every statement runs without throwing; after a failure the flag
                // stays set, so closing still offers to save.
                m_RecordsModifiedYN = false;
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":SV", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                tsLabel1.Text = "";
                statusStrip1.Refresh();
            }
        }

        /// <summary>
        /// Uses the registry value when present, otherwise a fixed folder under the public
        /// documents directory that ends in a backslash.
        /// </summary>
        private void SetPaths()
        {
            try
            {
                m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");
                if (string.IsNullOrEmpty(m_strPath_Data))
                {
                    m_strPath_Data = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":SP", true, true);
            }
        }

        /// <summary>
        /// Rebuilds tblGrid from tblFinalListings, leaving out UID 0 and below and rows marked for
        /// deletion, in UID order. All RunStatus text is reset to empty.
        /// </summary>
        private void UpdateGrid()
        {
            string strTable = "tblGrid";

            try
            {
                ClearTable(strTable);

                // BeginLoadData suspends notifications and constraint checks while the rows are
                // added; EndLoadData turns them back on.
                m_objDS.Tables[strTable].BeginLoadData();

                m_strExpr = "UID > 0 AND UpdateStatus < 3";
                m_strSort = "UID ASC";
                DataRow[] objDRs1 = m_objDS.Tables["tblFinalListings"].Select(m_strExpr, m_strSort);
                foreach (DataRow objDR1 in objDRs1)
                {
                    DataRow objDR = m_objDS.Tables[strTable].NewRow();
                    objDR[0] = objDR1[0];
                    objDR[1] = objDR1[1];
                    objDR[2] = objDR1[2];
                    objDR[3] = objDR1[3];
                    objDR[4] = objDR1[4];
                    objDR[5] = "";
                    m_objDS.Tables[strTable].Rows.Add(objDR);
                }
                m_objDS.Tables[strTable].EndLoadData();
                c1Grid.Refresh();
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":UG", true, true);
            }
        }

        /// <summary>
        /// Writes one column of the stored listing with the given UID and marks it for update when
        /// it was unchanged.
        /// </summary>
        private void UpdateRecord(int iUID, int iCol, object objValue)
        {
            string strTable = "tblFinalListings";

            try
            {
                m_strExpr = "UID = " + iUID;
                DataRow[] objDRs = m_objDS.Tables[strTable].Select(m_strExpr);
                foreach (DataRow objDR in objDRs)
                {
                    // For example an added row (1) keeps status 1 so Save inserts it with the new
                    // value, and a deleted row (3) stays marked for deletion.
                    int iUpdateStatus = (int)objDR[5];
                    objDR[iCol] = objValue;
                    if (iUpdateStatus == 0) { objDR[5] = 2; }     // only if Update = 0, otherwise INSERT will change to UPDATE
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":UR", true, true);
            }
        }

    }
}
