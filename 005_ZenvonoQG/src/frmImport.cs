/*
 * Lets the user choose which third-party sources to import, attach a file to each, set import
 * options, and queue the chosen sources for the parent form. On load, schema rows whose
 * AllowImportYN is true are copied from objData.dsData's tblImportSchema into a local
 * tblGridImports table that backs the grid. Grid edits and file or folder picks write into that
 * table by column position: 1 is ImportYN, 7 is FileName and 10 is DefaultFolder. Save copies
 * those three columns back into the schema rows with the same ID and persists them. Import checks
 * every checked row and appends one row per source to objQuote.dsQuote's tblImports, then closes;
 * on an empty queue FormClosing sets operationCancelledYN.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Zenvono.QG;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
    public class frmImport : System.Windows.Forms.Form {

        #region "Class/Project-level variables"

        private const string MSG_TITLE = "Import";
        private const double SchemaVersion = 1;

        private C1TrueDBGrid   c1GridImportSetup;
        private System.ComponentModel.Container components = null;
        Button btnDefault;
        private System.Windows.Forms.CheckBox checkImportComments;
        private System.Windows.Forms.CheckBox checkNAcategories;
        private System.Windows.Forms.CheckBox checkNAcphases;
        private System.Windows.Forms.CheckBox checkNAmfgs;
        private System.Windows.Forms.GroupBox grpOptions;
        private bool ImportQuotesYN;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private ToolStripDropDownButton sbBtnImport;
        private ToolStripDropDownButton btnClose;
        private Button btnExtraProducts;
        private Button btnClearFPaths;
        /// <summary>
        /// Set by SetPaths. SelectFile opens here when a row has no default folder.
        /// </summary>
        private string subFolderImports;
        /// <summary>
        /// Set by SetPaths. A schema file name from a row with schema type 2 is looked up in this
        /// folder.
        /// </summary>
        private string subFolderSchemas;
        /// <summary>
        /// Scratch fields shared by several handlers. Each handler assigns them before reading
        /// them, so no value carries from one event to the next.
        /// </summary>
        private string msg;
        private string strExpr;
        private System.Data.DataRow   gridRow;
        private System.Data.DataRow[] foundRows;

        private System.Data.DataSet dsImports;
        private Zenvono.QG.Misc classMisc;
        private Zenvono.QG.clsQuote objQuote; 
        private Zenvono.QG.clsData objData;
        /// <summary>
        /// The parent's status panel. The import and save handlers write progress text to it and
        /// then blank it.
        /// </summary>
        private StatusBarPanel panel1;
        /// <summary>
        /// Reset to false at the end of a successful load. FormClosing sets it to true whenever
        /// tblImports is empty at close.
        /// </summary>
        public bool operationCancelledYN;
        #endregion

        #region "Constructur"

        /// <summary>
        /// Keeps the parent's objQuote, objData and status panel. The queue table, the schema table
        /// and the option flags are all read and written through these.
        /// </summary>
        public frmImport(frmMain parent, bool ImportQuotesYN) {
            //Required for Windows Form Designer support
            InitializeComponent();

            classMisc   = new Misc();
            dsImports   = new System.Data.DataSet();

            this.ImportQuotesYN = ImportQuotesYN;
            objQuote = parent.objQuote;
            objData = parent.objData;
            panel1 = parent.sbPanel1;
        }

        #endregion

        #region "Dispose()"

        /// <summary>
        /// Releases the designer container only when disposing is true, then passes the call to the
        /// base Form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region frmImport_Load()

        /// <summary>
        /// Order matters here. The local table must exist before rows are copied into it, and the
        /// queue is emptied before anything can be added. Because of that, a close without a
        /// successful import leaves tblImports empty, and FormClosing reports it as cancelled.
        /// </summary>
        private void frmImport_Load(object sender, System.EventArgs e) {
            try {
                bool AllowOperationYN = true;
                //Determine Edition Specific Load
                clsVersion objVersion = new clsVersion();
                AllowOperationYN = objVersion.ALLOW_OPERATION_YN("IMPORT");
                // When the edition refuses IMPORT, the Import button is hidden and disabled. The
                // grid, the checkboxes and Save still work, so options can still be set and saved.
                if( !AllowOperationYN) {
                    msg = "This Version allows Import Options to be set";
                    msg += "\nbut does not allow Imports from 3rd Party Apps";
                    classMisc.displayMessage(msg, MSG_TITLE, false, false);
                    sbBtnImport.Enabled = false;
                    sbBtnImport.Visible = false;
                }

                //Set Directory Paths for Data and - Boards
                SetPaths();
                // Must run before the rows are copied below. Those copies look the table up by
                // name, and the grid binding does too.
                createDsTables();

                //Reset Datatable used for receiving Import Results
                objQuote.dsQuote.Tables["tblImports"].Rows.Clear();

                //Checkboxes
                if( objData.ImportCommentRecordsYN) {
                    // Setting Checked raises CheckedChanged only when the value actually changes.
                    // That handler writes the same flag back into objData, so mirroring the flags
                    // here leaves objData unchanged.
                    checkImportComments.Checked = true;
                }
                else {
                    checkImportComments.Checked = false;
                }
                if( objData.ImportNonAssignedCategoriesYN) {
                    checkNAcategories.Checked = true;
                }
                else {
                    checkNAcategories.Checked = false;
                }
                if( objData.ImportNonAssignedCPhasesYN) {
                    checkNAcphases.Checked = true;
                }
                else {
                    checkNAcphases.Checked = false;
                }
                if( objData.ImportNonAssignedMfgsYN) {
                    checkNAmfgs.Checked = true;
                }
                else {
                    checkNAmfgs.Checked = false;
                }

                // Schema rows with AllowImportYN false never reach the grid. They cannot be queued
                // from this form, and Save cannot update them.
                strExpr = "AllowImportYN = True";
                foundRows = objData.dsData.Tables["tblImportSchema"].Select(strExpr);
                foreach(System.Data.DataRow gridRow in foundRows ) {
                    // ImportRow copies values by column name. Schema columns that tblGridImports
                    // lacks are dropped, and tblGridImports columns that the schema lacks stay
                    // null.
                    dsImports.Tables["tblGridImports"].ImportRow(gridRow);                
                }
            
                c1GridImportSetup.SetDataBinding(dsImports,
                                     dsImports.Tables["tblGridImports"].TableName, 
                                     true);

                operationCancelledYN = false;

            }
            catch(Exception err) {
                // An exception here skips the remaining steps, such as binding or resetting
                // operationCancelledYN. The message is shown and the form stays open.
                classMisc.displayMessage(err.Message,"Import:Load",true,true);
            }
         }      
        //frmImport_Load()

        #endregion

        #region "frmImport_FormClosing()"

        private void frmImport_FormClosing(
            object sender,
            FormClosingEventArgs e) {
            // The Close button and the Import button's failure paths both empty tblImports before
            // the form closes. Only a fully successful import leaves rows behind, so
            // operationCancelledYN stays false only in that case.
            try {
                //ensure operation is cancelled
                //if Cancel Button was not clicked.
                if (objQuote.dsQuote.Tables["tblImports"].Rows.Count == 0) {
                    operationCancelledYN = true;
                }
            }
            catch (Exception err) {
                classMisc.displayMessage(err.Message, "Import:bEP C", true, true);
            }
         }

        #endregion

        #region "btnClose_Click()"

        private void btnClose_Click(
            object sender, 
            System.EventArgs e) {
            // Emptying the queue first makes FormClosing set operationCancelledYN to true.
            objQuote.dsQuote.Tables["tblImports"].Rows.Clear();
            this.Close();
        }

        private void btnExtraProducts_Click(object sender, EventArgs e) {
            try {
                // The editor gets this form's objData and runs as a modal dialog. Control returns
                // here only after the user closes it.
                frmEditor_ImportExtraProducts objForm = new frmEditor_ImportExtraProducts(objData);
                objForm.ShowDialog();
                //ALWAYS DISPOSE OF THE FORM when Modal
                objForm.Dispose();
            }
            catch (Exception err) {
                classMisc.displayMessage(err.Message, "Import:bEP C", true, true);
            }
        }

        #endregion

        #region "btnClearFPaths_Click()"

        private void btnClearFPaths_Click(object sender, EventArgs e) {
            try {
                foreach (System.Data.DataRow gRow 
                            in dsImports.Tables["tblGridImports"].Rows) {
                    // Position 7 is FileName. Only the local grid table changes; the schema keeps
                    // its saved paths until Save is clicked.
                    gRow[7] = "";
                }

            }
            catch (Exception err) {
                classMisc.displayMessage(err.Message, "Import:bClr C", true, true);
            }
        }

        #endregion

        #region "sbBtnImport_Click()"

        private void sbBtnImport_Click(
            object sender, 
            System.EventArgs e) {
            // importQueuedYN becomes true only after every checked row has passed its checks.
            // queueResetYN marks that this click has emptied tblImports. Together they let the
            // finally block remove a partial queue after any early return or exception.
            bool importQueuedYN = false;
            bool queueResetYN = false;
            try {

                #region "Need to test for DEFAULT sort order"

                //need to test for GROUP ORDER since designer requires it
                if (!objQuote.DEFAULT_DISPLAY_ORDER()) {
                    msg = "Records must be in the 'Default' Group-Sort";
                    msg += "\norder to Import Quotes.";
                    msg += "\nOperation Cancelled !";

                    MessageBox.Show(msg, MSG_TITLE, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return;
                }

                #endregion

                Cursor.Current = Cursors.WaitCursor;
                panel1.Text = "Importing Quotes !";

                // Reset objQuote.dsQuote.Tables["tblImports"] before SBEntry
                objQuote.dsQuote.Tables["tblImports"].Rows.Clear();
                queueResetYN = true;

                #region "Select Datarows with ImportYN = TRUE"

                strExpr = "ImportYN = true";
                // Selects on the Boolean ImportYN column. Unchecked rows, and rows whose ImportYN
                // is null, are left out.
                foundRows = dsImports.Tables["tblGridImports"].Select(strExpr);
                if (foundRows.Length == 0) {
                    msg = "No 3rd Party Apps were selected for Importing";
                    msg += "\nOperation Cancelled !";
                    MessageBox.Show(msg, MSG_TITLE, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return;
                }


                #endregion

                #region "PROCESS Each Checked Import Record"

                string Unit;
                int schemaType;
                int ID;

                string strXLSfile;
                string strSchemaFile;
                string strSchemaPath;

                System.Data.DataRow[] foundImportRow;
                string strImportName;
                int iCount;

                int ImportCount = 1;

                // Each return below leaves the form open. Rows queued for earlier entries are
                // cleared from tblImports when the click ends without closing.
                foreach (System.Data.DataRow rowExcel in foundRows) {
                    // Values are read by position: 0 is Name, 2 is SchemaType and 4 is ID. A null
                    // SchemaType or ID converts to an empty string, and Convert.ToInt32 then
                    // throws. The catch shows the error and the finally block discards the partial
                    // queue.
                    Unit = rowExcel[0].ToString();
                    schemaType = Convert.ToInt32(rowExcel[2].ToString());
                    ID = Convert.ToInt32(rowExcel[4].ToString());

                    strXLSfile = rowExcel[7].ToString();
                    strSchemaFile = "";

                    #region "Import File exists" 
                    // One bad row stops the whole import, even if earlier rows have already been
                    // queued.
                    if (String.IsNullOrEmpty(strXLSfile)) {
                        msg = "Error";
                        msg += "\nNo File assigned to 3rd Party App " + Unit;
                        msg += "\nOperation Cancelled !";
                        MessageBox.Show(msg, MSG_TITLE, MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        return;
                    }
                    // File.Exists returns false on a bad path and does not throw, so an invalid
                    // path ends up in this message branch as well.
                    if (!System.IO.File.Exists(strXLSfile)) {
                        msg = "Error";
                        msg += "\n" + Unit + " File Not not found";
                        msg += "\nOperation Cancelled !";

                        MessageBox.Show(msg, MSG_TITLE, MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        return;
                    }

                    #endregion

                    #region "Verify Schema file exists (if Used)"

                    // Only schema type 2 needs a schema file. Other types skip this check, and an
                    // empty SchemaFile is queued for them.
                    if (schemaType == 2) {
                        strSchemaFile = rowExcel[3].ToString();
                        // For example, SchemaFile "a.xsd" is looked for as subFolderSchemas
                        // followed by a backslash and then "a.xsd".
                        strSchemaPath = subFolderSchemas + @"\" + strSchemaFile;
                        if (!System.IO.File.Exists(strSchemaPath)) {
                            msg = "Error";
                            msg += "\n" + Unit + "'s Schema File '" + strSchemaFile
                            + "' Not not found";

                            msg += strSchemaFile + " file NOT found\n";
                            msg += "\nOperation Cancelled !";

                            MessageBox.Show(msg, MSG_TITLE, MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                            return;
                        }
                    }

                    #endregion

                    #region "Verify UNIQUE Import Name"

                    // ID is an int, so it goes into the filter expression with no quotes.
                    strExpr = "ID = " + ID;
                    foundImportRow = objQuote.dsQuote.Tables["tblImports"].Select(strExpr);

                    //Add results count to Import Name
                    if (foundImportRow.Length > 0) {
                        // Gives queue rows that share an ID different names. If two checked rows
                        // both have ID 5 and Name "X", the first is queued as "X". When the second
                        // is reached, one matching row exists, so iCount is 2 and it is queued as
                        // "X2". A third would become "X3".
                        iCount = foundImportRow.Length + 1;
                        Unit += iCount.ToString();
                    }

                    #endregion

                    #region "Add Row to Results objQuote.dsQuote.Tables["tblImports"]"

                    // Values are written by position: name, file path, schema type, schema file,
                    // ID. The columns of tblImports must follow that order.
                    gridRow = objQuote.dsQuote.Tables["tblImports"].NewRow();
                    gridRow[0] = Unit;
                    gridRow[1] = strXLSfile;
                    gridRow[2] = schemaType;
                    gridRow[3] = strSchemaFile;
                    gridRow[4] = ID;

                    objQuote.dsQuote.Tables["tblImports"].Rows.Add(gridRow);

                    #endregion
                }

                #endregion

                // Set before Close so the finally block keeps the finished queue. FormClosing then
                // sees rows and leaves operationCancelledYN false.
                importQueuedYN = true;
                Close();

            }
            catch (Exception err) {
                classMisc.displayMessage(err.Message, "Import:bImp C", true, true);
            }
            finally {
                // Runs after every return above. Any queue this click built is discarded unless it
                // completed. The cursor and status text are always reset.
                if (queueResetYN && !importQueuedYN) {
                    objQuote.dsQuote.Tables["tblImports"].Rows.Clear();
                }
                Cursor.Current = Cursors.Default;
                panel1.Text = "";
            }
        }

        #endregion

        #region "btnDefault_Click()"

        /// <summary>
        /// Copies the three columns a user can edit (ImportYN, FileName and DefaultFolder) from
        /// each grid row into every schema row with the same ID. objData.saveImportSchema then
        /// persists them. The checkbox options are not part of this copy; they already live in
        /// objData.
        /// </summary>
        private void btnDefault_Click(object sender, System.EventArgs e) {
            try {
                Cursor.Current = Cursors.WaitCursor;
                panel1.Text = "Saving Import options !";

            #region "Update Schema Datatable with grid values"

                int ID;
                foreach (System.Data.DataRow impRow 
                            in dsImports.Tables["tblGridImports"].Rows) {

                    ID = Convert.ToInt32(impRow[4].ToString());
                    strExpr = "ID = " + ID;
                    foundRows = objData.dsData.Tables["tblImportSchema"].Select(strExpr);
                    foreach (System.Data.DataRow schmRow in foundRows) {
                        // Positions 1, 7 and 10 are written by index in both tables. This relies
                        // on tblImportSchema putting those fields at the same positions as
                        // tblGridImports.
                        schmRow[1] = impRow[1];
                        schmRow[7] = impRow[7];
                        schmRow[10] = impRow[10];
                    }
                }

                objData.saveImportSchema();

            #endregion

                // The cursor and status text are reset only here, on success. After an exception
                // the catch shows the message without resetting them.
                Cursor.Current = Cursors.Default;
                panel1.Text = "";

            }
            catch (Exception err) {
                classMisc.displayMessage(err.Message, "Import:bDefault_C", true, true);
            }
        }

        #endregion

        #region "CheckImportComments_CheckedChanged()"

        /// <summary>
        /// Writes the option straight into objData on every toggle. No Save click is needed for the
        /// new value to be seen by later code that uses objData.
        /// </summary>
        private void checkImportComments_CheckedChanged(System.Object sender, System.EventArgs e) {
            try {
                if (checkImportComments.Checked) {
                    objData.ImportCommentRecordsYN = true;
                }
                else {
                    objData.ImportCommentRecordsYN = false;
                }
            }
            catch (Exception err) {
                classMisc.displayMessage(err.Message, "Import:checkImportComments_CheckedChanged()", true, true);
            }
        }

        #endregion

        #region "CheckNAcategories_CheckedChanged()"

        /// <summary>
        /// Same write-through as the comments option, for the non-assigned categories flag.
        /// </summary>
        private void checkNAcategories_CheckedChanged(System.Object sender, System.EventArgs e) {
            try {
                if (checkNAcategories.Checked) {
                    objData.ImportNonAssignedCategoriesYN = true;
                }
                else {
                    objData.ImportNonAssignedCategoriesYN = false;
                }
            }
            catch (Exception err) {
                classMisc.displayMessage(err.Message, "Import:checkImportComments_CheckedChanged()", true, true);
            }
        }

        #endregion

        #region "CheckNACPhases_CheckedChanged()"

        /// <summary>
        /// Same write-through, for the non-assigned CPhases flag.
        /// </summary>
        private void checkNAcphases_CheckedChanged(System.Object sender, System.EventArgs e) {
            try {
                if (checkNAcphases.Checked) {
                    objData.ImportNonAssignedCPhasesYN = true;
                }
                else {
                    objData.ImportNonAssignedCPhasesYN = false;
                }
            }
            catch (Exception err) {
                classMisc.displayMessage(err.Message, "Import:checkImportComments_CheckedChanged()", true, true);
            }
        }

        #endregion

        #region "CheckNAmfgs_CheckedChanged()"

        /// <summary>
        /// Same write-through, for the non-assigned manufacturers flag.
        /// </summary>
        private void checkNAmfgs_CheckedChanged(System.Object sender, System.EventArgs e) {
            try {
                if (checkNAmfgs.Checked) {
                    objData.ImportNonAssignedMfgsYN = true;
                }
                else {
                    objData.ImportNonAssignedMfgsYN = false;
                }
            }
            catch (Exception err) {
                classMisc.displayMessage(err.Message, "Import:checkImportComments_CheckedChanged()", true, true);
            }
        }

        #endregion

        #region "c1GridImportSetup_BeforeColUpdate()"

        /// <summary>
        /// Copies an edited grid cell into the local table before the grid commits it. Grid column
        /// 1 maps to ImportYN, 2 to FileName (position 7) and 3 to DefaultFolder (position 10).
        /// This is the same mapping that UnboundColumnFetch reads. The grid's current row is used
        /// directly as the table row index.
        /// </summary>
        private void c1GridImportSetup_BeforeColUpdate(
            object sender,
            C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e) {
        int iRow = c1GridImportSetup.Row;

            try {
                bool CheckImportYN;

                switch (e.ColIndex) {
                    case 1://Import checkbox
                        // An empty cell makes Convert.ToBoolean throw. The catch shows the message
                        // and the table keeps its old value.
                        CheckImportYN = Convert.ToBoolean(c1GridImportSetup.Columns[e.ColIndex].Value.ToString());
                        // The Boolean column takes the string "True" or "False" and stores it as a
                        // bool.
                        dsImports.Tables["tblGridImports"].Rows[iRow][1] = CheckImportYN.ToString();
                        break;
                    case 2://import path
                        dsImports.Tables["tblGridImports"].Rows[iRow][7] = c1GridImportSetup.Columns[e.ColIndex].Value.ToString();
                        break;
                    case 3://default folder Path
                        dsImports.Tables["tblGridImports"].Rows[iRow][10] = c1GridImportSetup.Columns[e.ColIndex].Value.ToString();
                        break;
                }

                // Rebind makes the grid fetch the cell values again. The current row is saved
                // first and restored afterwards, so the grid stays on the row being edited.
                int hold = c1GridImportSetup.Row;
                c1GridImportSetup.Rebind(true);
                c1GridImportSetup.Row = hold;

            }
            catch (Exception err) {
                classMisc.displayMessage(err.Message, "Import:c1G BCU", true, true);
            }
         }

        #endregion

        #region  "c1GridImportSetup_ButtonClick()"

        /// <summary>
        /// Handles the cell buttons. Column 2 opens a file picker that starts in the row's
        /// DefaultFolder and is filtered by the row's Name. Column 3 opens a folder picker. Each
        /// result is written into the local table only.
        /// </summary>
        private void c1GridImportSetup_ButtonClick(object sender, ColEventArgs e) {
            string SamplesFolder="";

            try {
                string Unit = this.dsImports.Tables["tblGridImports"].Rows[this.c1GridImportSetup.Row][0].ToString();

                switch (e.ColIndex) {
                    case 2://Sample QuoteFile
                        SamplesFolder = dsImports.Tables["tblGridImports"].Rows[c1GridImportSetup.Row][10].ToString();
                        string strFPath = SelectFile("Import Quote", 
                                                    SamplesFolder, Unit); 
                        // "CANCEL" is what SelectFile returns when the dialog is dismissed, and it
                        // leaves the old path in place. If SelectFile caught an exception it
                        // returns an empty string instead, which passes this test and blanks the
                        // path.
                        if (strFPath.ToUpper() != "CANCEL") {
                            dsImports.Tables["tblGridImports"].Rows[c1GridImportSetup.Row][7] = strFPath;
                        }
                        break;
                    case 3://Default Folder Path
                        SamplesFolder = SelectDefaultFolder(Unit + " Default Folder");
                        // SelectDefaultFolder returns an empty string on cancel or error, so the
                        // existing folder is kept in both cases.
                        if (!String.IsNullOrEmpty(SamplesFolder)) {
                            dsImports.Tables["tblGridImports"].Rows[c1GridImportSetup.Row][10] = SamplesFolder;
                        }
                        break;
                }
            }
            catch (Exception err) {
                classMisc.displayMessage(err.Message, "Import:c1G BC", true, true);
            }
        }

        #endregion

        #region "c1GridImportSetup_FetchCellTips()"

        private void c1GridImportSetup_FetchCellTips(object sender, FetchCellTipsEventArgs e) {

        }

        #endregion

        #region  "c1GridImportSetup_UnboundColumnFetch()"

        /// <summary>
        /// Fills the four unbound grid columns from table positions 0, 1, 7 and 10. e.Row is used
        /// as the row index in tblGridImports. Every value is passed as a string, so ImportYN
        /// appears as "True" or "False".
        /// </summary>
        private void c1GridImportSetup_UnboundColumnFetch(
                object sender,
                UnboundColumnFetchEventArgs e) {				
            try {

                switch (e.Col) {
                    case 0:
                        e.Value = this.dsImports.Tables["tblGridImports"].Rows[e.Row].ItemArray[0].ToString();
                        break;
                    case 1:
                        e.Value = this.dsImports.Tables["tblGridImports"].Rows[e.Row].ItemArray[1].ToString();
                        break;
                    case 2:
                        e.Value = this.dsImports.Tables["tblGridImports"].Rows[e.Row].ItemArray[7].ToString();
                        break;
                    case 3:
                        e.Value = this.dsImports.Tables["tblGridImports"].Rows[e.Row].ItemArray[10].ToString();
                        break;
                }
            }
            catch (Exception err) {
                classMisc.displayMessage(err.Message,"Import:c1G UCF",true,true);
            }
        }

        #endregion

        #region "createDsTables()"

        /**  The tblGridImports datatable holds the import setup rows.
            *  It is used to populate the 'c1GridImportSetup' c1grid
        **/
        private void createDsTables() {  
            // Eleven columns are added, in order, at positions 0 to 10. The handlers depend on
            // those positions: 0 Name, 1 ImportYN, 2 SchemaType, 3 SchemaFile, 4 ID, 7 FileName
            // and 10 DefaultFolder. The names must match tblImportSchema, because ImportRow copies
            // by name. A second call would fail when adding the table, since a table named
            // tblGridImports would already exist in dsImports.
            try  {
                //Create Import Table
                System.Data.DataTable chkTable = new System.Data.DataTable("tblGridImports");

                System.Data.DataColumn chkColumn = new System.Data.DataColumn();
                chkColumn.DataType = System.Type.GetType("System.String");
                chkColumn.ColumnName = "Name";
                chkTable.Columns.Add(chkColumn);

                chkColumn = new System.Data.DataColumn();
                chkColumn.DataType = System.Type.GetType("System.Boolean");
                chkColumn.ColumnName = "ImportYN";
                chkTable.Columns.Add(chkColumn);

                chkColumn = new System.Data.DataColumn();
                chkColumn.DataType = System.Type.GetType("System.Int32");
                chkColumn.ColumnName = "SchemaType";
                chkTable.Columns.Add(chkColumn);

                chkColumn = new System.Data.DataColumn();
                chkColumn.DataType = System.Type.GetType("System.String");
                chkColumn.ColumnName = "SchemaFile";
                chkTable.Columns.Add(chkColumn);

                chkColumn = new System.Data.DataColumn();
                chkColumn.DataType = System.Type.GetType("System.Int32");
                chkColumn.ColumnName = "ID";
                chkTable.Columns.Add(chkColumn);

                chkColumn = new System.Data.DataColumn();
                chkColumn.DataType = System.Type.GetType("System.Boolean");
                chkColumn.ColumnName = "AllowImportYN";
                chkTable.Columns.Add(chkColumn);

                chkColumn = new System.Data.DataColumn();
                chkColumn.DataType = System.Type.GetType("System.Boolean");
                chkColumn.ColumnName = "AcceptQGexportYN";
                chkTable.Columns.Add(chkColumn);

                chkColumn = new System.Data.DataColumn();
                chkColumn.DataType = System.Type.GetType("System.String");
                chkColumn.ColumnName = "FileName";
                chkTable.Columns.Add(chkColumn);

                chkColumn = new System.Data.DataColumn();
                chkColumn.DataType = System.Type.GetType("System.Boolean");
                chkColumn.ColumnName = "MapEditorYN";
                chkTable.Columns.Add(chkColumn);

                chkColumn = new System.Data.DataColumn();
                chkColumn.DataType = System.Type.GetType("System.String");
                chkColumn.ColumnName = "MapDataFile";
                chkTable.Columns.Add(chkColumn);

                chkColumn = new System.Data.DataColumn();
                chkColumn.DataType = System.Type.GetType("System.String");
                chkColumn.ColumnName = "DefaultFolder";
                chkTable.Columns.Add(chkColumn);

                //add datatbl to ds
                dsImports.Tables.Add(chkTable);
            
            }
            catch (Exception err) {
                classMisc.displayMessage(err.Message,"Import:CT",true,true);
            }
        }		
        //end createTable

        #endregion

        #region "Components Designer code"

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImport));
            this.c1GridImportSetup = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.btnDefault = new System.Windows.Forms.Button();
            this.checkImportComments = new System.Windows.Forms.CheckBox();
            this.checkNAcategories = new System.Windows.Forms.CheckBox();
            this.checkNAcphases = new System.Windows.Forms.CheckBox();
            this.checkNAmfgs = new System.Windows.Forms.CheckBox();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.btnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.sbBtnImport = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnExtraProducts = new System.Windows.Forms.Button();
            this.btnClearFPaths = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridImportSetup)).BeginInit();
            this.grpOptions.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1GridImportSetup
            // 
            this.c1GridImportSetup.AllowRowSelect = false;
            this.c1GridImportSetup.AlternatingRows = true;
            this.c1GridImportSetup.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
            this.c1GridImportSetup.EmptyRows = true;
            this.c1GridImportSetup.ExtendRightColumn = true;
            this.c1GridImportSetup.GroupByCaption = "Drag a column header here to group by that column";
            this.c1GridImportSetup.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridImportSetup.Images"))));
            this.c1GridImportSetup.Location = new System.Drawing.Point(0, 6);
            this.c1GridImportSetup.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
            this.c1GridImportSetup.Name = "c1GridImportSetup";
            this.c1GridImportSetup.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1GridImportSetup.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1GridImportSetup.PreviewInfo.ZoomFactor = 75;
            this.c1GridImportSetup.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridImportSetup.PrintInfo.PageSettings")));
            this.c1GridImportSetup.RecordSelectors = false;
            this.c1GridImportSetup.Size = new System.Drawing.Size(864, 329);
            this.c1GridImportSetup.TabIndex = 0;
            this.c1GridImportSetup.Text = "c1TrueDBGrid1";
            this.c1GridImportSetup.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridImportSetup_BeforeColUpdate);
            this.c1GridImportSetup.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridImportSetup_UnboundColumnFetch);
            this.c1GridImportSetup.ButtonClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1GridImportSetup_ButtonClick);
            this.c1GridImportSetup.FetchCellTips += new C1.Win.C1TrueDBGrid.FetchCellTipsEventHandler(this.c1GridImportSetup_FetchCellTips);
            this.c1GridImportSetup.PropBag = resources.GetString("c1GridImportSetup.PropBag");
            // 
            // btnDefault
            // 
            this.btnDefault.BackColor = System.Drawing.SystemColors.Control;
            this.btnDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDefault.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnDefault.Location = new System.Drawing.Point(942, 307);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(103, 28);
            this.btnDefault.TabIndex = 1;
            this.btnDefault.Text = "Save";
            this.btnDefault.UseVisualStyleBackColor = false;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // checkImportComments
            // 
            this.checkImportComments.BackColor = System.Drawing.SystemColors.Window;
            this.checkImportComments.Location = new System.Drawing.Point(7, 22);
            this.checkImportComments.Name = "checkImportComments";
            this.checkImportComments.Size = new System.Drawing.Size(240, 18);
            this.checkImportComments.TabIndex = 5;
            this.checkImportComments.Text = "Import Comment records";
            this.checkImportComments.UseVisualStyleBackColor = false;
            this.checkImportComments.CheckedChanged += new System.EventHandler(this.checkImportComments_CheckedChanged);
            // 
            // checkNAcategories
            // 
            this.checkNAcategories.BackColor = System.Drawing.SystemColors.Window;
            this.checkNAcategories.Location = new System.Drawing.Point(7, 47);
            this.checkNAcategories.Name = "checkNAcategories";
            this.checkNAcategories.Size = new System.Drawing.Size(240, 19);
            this.checkNAcategories.TabIndex = 6;
            this.checkNAcategories.Text = "Import non-Assigned Categories";
            this.checkNAcategories.UseVisualStyleBackColor = false;
            this.checkNAcategories.CheckedChanged += new System.EventHandler(this.checkNAcategories_CheckedChanged);
            // 
            // checkNAcphases
            // 
            this.checkNAcphases.BackColor = System.Drawing.SystemColors.Window;
            this.checkNAcphases.Location = new System.Drawing.Point(7, 73);
            this.checkNAcphases.Name = "checkNAcphases";
            this.checkNAcphases.Size = new System.Drawing.Size(240, 18);
            this.checkNAcphases.TabIndex = 7;
            this.checkNAcphases.Text = "Import  non-Assigned CPhases";
            this.checkNAcphases.UseVisualStyleBackColor = false;
            this.checkNAcphases.CheckedChanged += new System.EventHandler(this.checkNAcphases_CheckedChanged);
            // 
            // checkNAmfgs
            // 
            this.checkNAmfgs.BackColor = System.Drawing.SystemColors.Window;
            this.checkNAmfgs.Location = new System.Drawing.Point(7, 98);
            this.checkNAmfgs.Name = "checkNAmfgs";
            this.checkNAmfgs.Size = new System.Drawing.Size(241, 19);
            this.checkNAmfgs.TabIndex = 8;
            this.checkNAmfgs.Text = "Import  non-Assigned Manufacturers";
            this.checkNAmfgs.UseVisualStyleBackColor = false;
            this.checkNAmfgs.CheckedChanged += new System.EventHandler(this.checkNAmfgs_CheckedChanged);
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.checkImportComments);
            this.grpOptions.Controls.Add(this.checkNAmfgs);
            this.grpOptions.Controls.Add(this.checkNAcategories);
            this.grpOptions.Controls.Add(this.checkNAcphases);
            this.grpOptions.Location = new System.Drawing.Point(871, 0);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(256, 157);
            this.grpOptions.TabIndex = 9;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.sbBtnImport});
            this.statusStrip1.Location = new System.Drawing.Point(0, 355);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1147, 26);
            this.statusStrip1.TabIndex = 179;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // btnClose
            // 
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClose.ForeColor = System.Drawing.Color.Red;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.ShowDropDownArrow = false;
            this.btnClose.Size = new System.Drawing.Size(49, 24);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // sbBtnImport
            // 
            this.sbBtnImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sbBtnImport.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbBtnImport.ForeColor = System.Drawing.Color.Blue;
            this.sbBtnImport.Image = ((System.Drawing.Image)(resources.GetObject("sbBtnImport.Image")));
            this.sbBtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbBtnImport.Margin = new System.Windows.Forms.Padding(750, 2, 0, 0);
            this.sbBtnImport.Name = "sbBtnImport";
            this.sbBtnImport.ShowDropDownArrow = false;
            this.sbBtnImport.Size = new System.Drawing.Size(68, 24);
            this.sbBtnImport.Text = "IMPORT";
            this.sbBtnImport.ToolTipText = "Imports selected Files";
            this.sbBtnImport.Click += new System.EventHandler(this.sbBtnImport_Click);
            // 
            // btnExtraProducts
            // 
            this.btnExtraProducts.BackColor = System.Drawing.SystemColors.Control;
            this.btnExtraProducts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExtraProducts.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnExtraProducts.Location = new System.Drawing.Point(918, 233);
            this.btnExtraProducts.Name = "btnExtraProducts";
            this.btnExtraProducts.Size = new System.Drawing.Size(169, 28);
            this.btnExtraProducts.TabIndex = 180;
            this.btnExtraProducts.Text = "Extra Products";
            this.btnExtraProducts.UseVisualStyleBackColor = false;
            this.btnExtraProducts.Click += new System.EventHandler(this.btnExtraProducts_Click);
            // 
            // btnClearFPaths
            // 
            this.btnClearFPaths.BackColor = System.Drawing.SystemColors.Control;
            this.btnClearFPaths.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearFPaths.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnClearFPaths.Location = new System.Drawing.Point(942, 163);
            this.btnClearFPaths.Name = "btnClearFPaths";
            this.btnClearFPaths.Size = new System.Drawing.Size(104, 28);
            this.btnClearFPaths.TabIndex = 181;
            this.btnClearFPaths.Text = "Clear Paths";
            this.btnClearFPaths.UseVisualStyleBackColor = false;
            this.btnClearFPaths.Click += new System.EventHandler(this.btnClearFPaths_Click);
            // 
            // frmImport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1147, 381);
            this.Controls.Add(this.btnClearFPaths);
            this.Controls.Add(this.btnExtraProducts);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.c1GridImportSetup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Quotes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImport_FormClosing);
            this.Load += new System.EventHandler(this.frmImport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.c1GridImportSetup)).EndInit();
            this.grpOptions.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    
        #endregion

        #region "SELECT IMPORT FILES"    
   
		#region "SelectFile()"

		/// <summary>
		/// Shows an open-file dialog for one file and returns its full path. It returns "CANCEL"
		/// when the user dismisses the dialog, and an empty string if an exception is caught. An
		/// empty default folder falls back to subFolderImports.
		/// </summary>
		private string SelectFile(string Title, string strDefaultFolder, string str3PApp)
			{	
            string sFPath = "";
			try 
				{
                if (String.IsNullOrEmpty(strDefaultFolder)) {
                    strDefaultFolder = subFolderImports;
                }
                System.Windows.Forms.OpenFileDialog oDialog = new OpenFileDialog();
                oDialog.Multiselect = false;
                oDialog.Title = Title;
                oDialog.InitialDirectory = strDefaultFolder;

                // The filter is picked by exact match on the source name. Names in the same case
                // group share one extension, and any name not listed gets all files. Each filter
                // string is a list of label|pattern pairs. The Excel case offers two pairs, and
                // the first one (*.xlsx) is selected when the dialog opens.
                switch (str3PApp) {
                case "Atrium Windows":
                case "Envisioneer":
                    oDialog.Filter = " (*.txt)|*.txt";
                    break;
                case "Zenvono Generic":
                    oDialog.Filter = "(*.xlsx)|*.xlsx|(*.xls)|*.xls";
                    break;
                    case "20-20 Kitchen":
                    case "Zenvono DesignTools":
                    case "Zenvono OnsSite Estimator":
                    case "ZenvonoTakeoff":
                    case "Milgard Windows":
                    case "WeatherShield":
                    case "Wausau Supply":
                    oDialog.Filter = " (*.xml)|*.xml";
                    break;
                    case "iStruct":
                    case "Weyerhaeuser":
                    case "Windows by Unlimited":
                    case "Woolf Distributing":
                    oDialog.Filter = " (*.csv)|*.csv";
                    break;
                    case "Kolbe Windows":
                    oDialog.Filter = " (*.dat)|*.dat";
                    break;
                    case "Professional Estimating":
                        oDialog.Filter = " (*.bm6)|*.bm6";
                        break;
                default:
                    oDialog.Filter = " (*.*)|*.*";
                    break;
                }

                if (oDialog.ShowDialog() == DialogResult.OK) {
                    sFPath = oDialog.FileName;
                    } 
                else {
                    sFPath = "CANCEL";
                    }
				
				}
		
			catch (Exception err) 
				{
				classMisc.displayMessage(err.Message,"Import:SF",true,true);
				}
		
			return (sFPath);

			}	//SelectFile()

		#endregion

        #region "SelectDefaultFolder()"

        /// <summary>
        /// Returns the chosen folder path. It returns an empty string if the user cancels or an
        /// exception is caught. The dialog is disposed after it closes.
        /// </summary>
        private string SelectDefaultFolder(string strTitle) {
            string sPath = "";

            try {
                FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();
                folderBrowserDlg.Description = strTitle;

                if (folderBrowserDlg.ShowDialog() == DialogResult.OK) {
                    sPath = folderBrowserDlg.SelectedPath;
                }

                folderBrowserDlg.Dispose();
            }

            catch (Exception err) {
                classMisc.displayMessage(err.Message, "Import:SDF", true, true);
            }

            return (sPath);

        }	//SelectDefaultFolder()

        #endregion

		#region  "SetPaths()"
		
		/// <summary>
		/// The registry value is used as a prefix, and the subfolder names are appended directly. A
		/// value such as D:\Data\ gives D:\Data\Imports, so the stored path must end with a
		/// backslash. A missing or empty value falls back to the built-in default folder.
		/// </summary>
		private void SetPaths()
			{
			try 
				{
                String strDataPath = clsRegistry.ReadRegistry("QG", "DataPath");
                if (String.IsNullOrEmpty(strDataPath)) {
                    strDataPath = @"C:\Users\Public\Documents\Zenvono\QG\";
                }
                subFolderImports = strDataPath + @"Imports";
                subFolderSchemas = strDataPath + @"Schemas";

				}

			catch (Exception err)
				{
				classMisc.displayMessage(err.Message,"Import:SP",true,true);
				}
			}

		#endregion

		#endregion
	
	}


}
