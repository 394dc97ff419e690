/*
 * Edits a list of special order skus and the third-party skus assigned to each one, keeping every
 * change in an in-memory DataSet until Save writes it to the database. On Load, CreateTables
 * builds four tables. Populate then fills tblProducts_SO and tblMSkus_SO from the database and
 * rebuilds the two grid view tables, and Bind attaches the grids to those views. Edits never
 * remove rows: they set an Operation column to 0 (unchanged), 1 (new) or 2 (marked for deletion),
 * and the grids hide Operation 2. Save turns codes 1 and 2 into INSERT and DELETE statements.
 * m_iCurrentProductID, set when the left grid's row changes, filters the right grid and keys every
 * new third-party row.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
    /// <summary>
    /// Dialog form over two C1TrueDBGrid grids, each bound to a view table that is rebuilt from a
    /// working table after every change. Callers read dbTablesUpdatedYN after the form closes.
    /// </summary>
    public class frmEditor_SOproducts : Form
    {
        #region DECLARATIONS
        private const string CLASS_TITLE = "Editor SO";
        /// <summary>
        /// Set to true by each successful add or delete and back to false only at the end of Save.
        /// FormClosing uses it to decide whether to offer saving.
        /// </summary>
        private bool m_RecordsModifiedYN;
        /// <summary>
        /// Becomes true only when Save reaches its end without an exception. It never returns to
        /// false while this form instance lives, except when Load runs.
        /// </summary>
        private bool m_dbTablesUpdatedYN;
        /// <summary>
        /// ID of the special order sku selected in the left grid. It stays 0 until a row is
        /// selected, and while it is 0 the right grid filters on ProductID = 0.
        /// </summary>
        private int m_iCurrentProductID;
        /// <summary>
        /// Scratch strings shared by every method: m_strMsg holds prompt text, m_strSQL holds
        /// database statements, and m_strExpr and m_strSort hold DataTable.Select filter and sort
        /// text. Each method overwrites them before use, so no value carries over between calls.
        /// </summary>
        private string m_strMsg;
        private string m_strSQL;
        private string m_strExpr;
        private string m_strSort;
        /// <summary>
        /// Third-party app labels offered by RecordAdd. The list is refilled on each Populate, and
        /// its first entry is the only one with a pick-list branch in RecordAdd.
        /// </summary>
        private ArrayList objAL_3rdPartyApps;
        /// <summary>
        /// Holds the four tables built by CreateTables plus the pick-list tables that the
        /// DisplayProducts_ methods add on first use.
        /// </summary>
        private DataSet objDS;
        /// <summary>
        /// Shared data object passed in by the caller. Its dsData table tblLPakSkus feeds
        /// DisplayProducts_DTools, and PopulateDToolsData fills that table when it is empty.
        /// </summary>
        private clsData objData;
        /// <summary>
        /// Helper used for error messages, list and text prompts, and the format_string call
        /// applied to every sku before it goes into a filter or SQL text.
        /// </summary>
        private Misc objMsg;
        private IContainer components;
        private GroupBox grpSOskus;
        private GroupBox groupBox2;
        private StatusStrip statusStrip1;
        private ToolStripDropDownButton tsBtnClose;
        private C1TrueDBGrid c1Grid_SOskus;
        private C1TrueDBGrid c1Grid_3rdPartySkus;
        private ToolStrip toolStrip1;
        private ToolStripButton btnSave;
        private ToolStripButton btnNew;
        private ToolStripButton btnDelete;
        #endregion DECLARATIONS

        #region INITIALIZATION

        /// <summary>
        /// Only stores the caller's data object and creates empty containers. The tables are built
        /// and filled in the Load handler, not here.
        /// </summary>
        public frmEditor_SOproducts(clsData objData)
        {
            InitializeComponent();

            objMsg = new Misc();
            objDS = new DataSet();
            objAL_3rdPartyApps = new ArrayList();
            this.objData = objData;
        }
        #endregion INITIALIZATION

        #region PROPERTIES

        /// <summary>
        /// True once Save has completed at least once, which tells the caller that the database
        /// tables changed.
        /// </summary>
        public bool dbTablesUpdatedYN
        {
            get { return m_dbTablesUpdatedYN; }
        }
        #endregion PROPERTIES

        #region EVENTS

        /// <summary>
        /// The order of these calls matters. Populate and Bind both look up tables by name, so
        /// CreateTables must run first, and Bind needs the view tables that CreateTables adds. Load
        /// runs once per instance, so the Tables.Add calls in CreateTables never meet an existing
        /// name.
        /// </summary>
        private void frmEditor_SOproducts_Load(object sender, EventArgs e)
        {
            m_RecordsModifiedYN = false;
            m_dbTablesUpdatedYN = false;
            m_iCurrentProductID = 0;
            CreateTables();
            Populate();
            Bind();
        }

        /// <summary>
        /// Asks only when unsaved edits exist. Yes runs Save, and No closes without writing. The
        /// close is never cancelled here, so a failing Save still lets the form close.
        /// </summary>
        private void frmEditor_SOproducts_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_RecordsModifiedYN)
            {
                m_strMsg = "Records have been modified ! Save Changes ?";
                m_strMsg += "\nPress Yes to Save\nNo to Cancel";
                if (MessageBox.Show(m_strMsg, "Save Changes", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    Save();
            }
        }

        private void tsBtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            RecordAdd();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RecordDelete();
        }

        /// <summary>
        /// Reads the selected row's ID from tblGrid_SOskus using the grid's Row index. This works
        /// because the grid is bound to that table and has sorting disabled, so grid row n is table
        /// row n. It then rebuilds the right grid for that ID.
        /// </summary>
        private void c1Grid_SOskus_RowColChange(object sender, RowColChangeEventArgs e)
        {
            string strTableName = "tblGrid_SOskus";

            try
            {
                // An empty view table has no row to index, so the current ID is left unchanged.
                if (objDS.Tables[strTableName].Rows.Count == 0)
                    return;

                // Column 0 of tblGrid_SOskus is ID. For example, if view row 2 holds (7, "X"), the
                // current product becomes 7.
                m_iCurrentProductID = (int)objDS.Tables[strTableName].Rows[c1Grid_SOskus.Row][0];

                UpdateGrid_3rdPartyApps();
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:c1GSO RCC", true, true);
            }
        }

        /// <summary>
        /// Supplies values for unbound grid columns by caption. Only a column captioned Sku gets a
        /// value, taken from column 1 (SOsku) of the view row with the same index; other captions
        /// are left untouched.
        /// </summary>
        private void c1Grid_SOskus_UnboundColumnFetch(object sender, UnboundColumnFetchEventArgs e)
        {
            string strTableName = "tblGrid_SOskus";

            try
            {
                switch (c1Grid_SOskus.Columns[e.Col].Caption)
                {
                    case "Sku":
                        e.Value = objDS.Tables[strTableName].Rows[e.Row].ItemArray[1].ToString();
                        break;
                }
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:c1GSO UCF", true, true);
            }
        }

        /// <summary>
        /// Same pattern for the right grid: the caption 3rdPartyApp maps to view column 0
        /// (ThirdPartyApp) and the caption Sku maps to view column 1 (ThirdPartySku).
        /// </summary>
        private void c1Grid_3rdPartySkus_UnboundColumnFetch(object sender, UnboundColumnFetchEventArgs e)
        {
            string strTableName = "tblGrid_3rdPartySkus";

            try
            {
                switch (c1Grid_3rdPartySkus.Columns[e.Col].Caption)
                {
                    case "3rdPartyApp":
                        e.Value = objDS.Tables[strTableName].Rows[e.Row].ItemArray[0].ToString();
                        break;

                    case "Sku":
                        e.Value = objDS.Tables[strTableName].Rows[e.Row].ItemArray[1].ToString();
                        break;
                }
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:c1G3P UCF", true, true);
            }
        }

        #endregion EVENTS

        #region METHODS

        /// <summary>
        /// Binds each grid to its view table inside objDS. The third argument, true, keeps the
        /// grid's existing column layout instead of generating new columns from the table.
        /// </summary>
        private void Bind()
        {
            string strTableName = "";

            try
            {
                strTableName = "tblGrid_SOskus";
                c1Grid_SOskus.SetDataBinding(objDS, objDS.Tables[strTableName].TableName, true);

                strTableName = "tblGrid_3rdPartySkus";
                c1Grid_3rdPartySkus.SetDataBinding(objDS, objDS.Tables[strTableName].TableName, true);
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:Bind", true, true);
            }
        }

        /// <summary>
        /// Removes the rows but keeps the table object and its columns, so grid bindings to it stay
        /// valid. A table name that is not in objDS is ignored.
        /// </summary>
        private void ClearTable(string strTableName)
        {
            try
            {
                if (objDS.Tables[strTableName] != null)
                    objDS.Tables[strTableName].Rows.Clear();

            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:ClrT", true, true);
            }
        }

        /// <summary>
        /// Builds the schemas for the working and view tables. Other methods reach columns by
        /// position (for example fila[2] is Operation in tblProducts_SO and fila[3] is Operation in
        /// tblMSkus_SO), so reordering the columns here breaks Save, Populate and the edit methods.
        /// </summary>
        private void CreateTables()
        {
            DataColumn colData;
            DataTable tblData;

            try
            {
                // Working copy of the special order skus: ID and SOsku mirror the database table,
                // and Operation is the local change code.
                tblData = new DataTable("tblProducts_SO");

                colData = new DataColumn();
                colData.DataType = Type.GetType("System.Int32");
                colData.ColumnName = "ID";
                tblData.Columns.Add(colData);

                colData = new DataColumn();
                colData.DataType = Type.GetType("System.String");
                colData.ColumnName = "SOsku";
                tblData.Columns.Add(colData);

                colData = new DataColumn();
                colData.DataType = Type.GetType("System.Int32");
                colData.ColumnName = "Operation";
                tblData.Columns.Add(colData);

                // Once added to objDS, the table can be looked up by name by PopulateTable, Select
                // and the grid binding.
                objDS.Tables.Add(tblData);

                // View table for the left grid. It holds only the rows whose Operation is below 2,
                // sorted by SOsku, and is rebuilt by UpdateGrid_ProductsSO.
                tblData = new DataTable("tblGrid_SOskus");

                colData = new DataColumn();
                colData.DataType = Type.GetType("System.Int32");
                colData.ColumnName = "ID";
                tblData.Columns.Add(colData);

                colData = new DataColumn();
                colData.DataType = Type.GetType("System.String");
                colData.ColumnName = "SOsku";
                tblData.Columns.Add(colData);

                objDS.Tables.Add(tblData);

                // Working copy of third-party assignments: ProductID links to tblProducts_SO.ID,
                // and Operation is the same local change code.
                tblData = new DataTable("tblMSkus_SO");

                colData = new DataColumn();
                colData.DataType = Type.GetType("System.Int32");
                colData.ColumnName = "ProductID";
                tblData.Columns.Add(colData);

                colData = new DataColumn();
                colData.DataType = Type.GetType("System.String");
                colData.ColumnName = "ThirdPartyApp";
                tblData.Columns.Add(colData);

                colData = new DataColumn();
                colData.DataType = Type.GetType("System.String");
                colData.ColumnName = "ThirdPartySku";
                tblData.Columns.Add(colData);

                colData = new DataColumn();
                colData.DataType = Type.GetType("System.Int32");
                colData.ColumnName = "Operation";
                tblData.Columns.Add(colData);

                objDS.Tables.Add(tblData);

                // View table for the right grid. It holds the app and sku of the current product's
                // rows, rebuilt by UpdateGrid_3rdPartyApps.
                tblData = new DataTable("tblGrid_3rdPartySkus");

                colData = new DataColumn();
                colData.DataType = Type.GetType("System.String");
                colData.ColumnName = "ThirdPartyApp";
                tblData.Columns.Add(colData);

                colData = new DataColumn();
                colData.DataType = Type.GetType("System.String");
                colData.ColumnName = "ThirdPartySku";
                tblData.Columns.Add(colData);

                objDS.Tables.Add(tblData);
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:CT", true, true);
            }

        }

        /// <summary>
        /// Offers the skus in objData's tblLPakSkus through frmGrid_ProductSelect and adds the
        /// chosen ones to tblMSkus_SO under the current product. It returns true when the user went
        /// through with the selection, and false on an empty selection, Cancel or an error. The
        /// other three DisplayProducts_ methods follow the same prompt, replace and add steps and
        /// differ only in their source table.
        /// </summary>
        private bool DisplayProducts_DTools()
        {
            ArrayList objAL = new ArrayList();

            try
            {
                DataRow drNew;
                DataRow[] dr;
                string strSku;

                //Read Skus from tblLPakSkus
                frmGrid_ProductSelect objfrmGrid = new frmGrid_ProductSelect(
                    objData,
                    objData.dsData.Tables["tblLPakSkus"],
                    "tblLPakSkus");

                // ShowDialog blocks until the picker closes. Its m_objAL list is read before
                // Dispose so the selection is taken while the form object is still intact.
                objfrmGrid.ShowDialog();
                objAL = objfrmGrid.m_objAL;
                objfrmGrid.Dispose();

                // Nothing was chosen, so no rows change and the caller leaves m_RecordsModifiedYN
                // alone.
                if (objAL.Count == 0)
                    return false;

                bool bDeleteFlag = false;

                //Ask to append or replace existing records ?
                m_strExpr = "ProductID = " + m_iCurrentProductID + " AND ThirdPartyApp = 'Design Tools'";
                // This filter has no Operation term, so rows already marked 2 also count as
                // existing and also bring up the prompt.
                dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);
                if (dr.Length > 0)
                {
                    m_strMsg = "Append or Replace existing Products assigned to SO Sku ?";
                    m_strMsg += "\nClick YES to Append";
                    m_strMsg += "\nClick NO to Replace";
                    m_strMsg += "\nClick Cancel to exit operation";
                    // Yes appends, No replaces by marking the current rows for deletion, and
                    // Cancel returns false before any row is touched.
                    DialogResult iAnswer = MessageBox.Show(m_strMsg, "Select Records",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (iAnswer == DialogResult.Cancel)
                        return false;

                    if (iAnswer == DialogResult.No)
                        bDeleteFlag = true;
                }

                // The wait cursor is restored in the finally block, including on the early returns
                // below.
                this.Cursor = Cursors.WaitCursor;

                //Delete existing records ?
                if (bDeleteFlag)
                {
                    m_strExpr = "ProductID = " + m_iCurrentProductID + " AND ThirdPartyApp = 'Design Tools'";
                    dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);
                    foreach (DataRow fila in dr)
                    {
                        // The row is marked 2 instead of removed, so Save still finds it and
                        // issues a DELETE, while the right grid hides it.
                        fila[3] = 2;
                    }
                }

                //Add selected records if don't exist already
                foreach (Object objSku in objAL)
                {
                    // The formatted sku is used both in the filter text and as the stored value,
                    // so later filters built with the same formatting match it.
                    strSku = objSku.ToString();
                    strSku = objMsg.format_string(strSku, 1);

                    m_strExpr = "ProductID = " + m_iCurrentProductID;
                    m_strExpr += " AND ThirdPartyApp = 'Design Tools'";
                    m_strExpr += " AND ThirdPartySku = '" + strSku + "'";
                    // The Operation < 2 term ignores rows marked for deletion. Under Replace, a
                    // sku that is picked again gets a fresh row with Operation 1 next to its old
                    // row marked 2. For example, with ProductID 7 and sku "A1", the filter is
                    // ProductID = 7 AND ThirdPartyApp = (the fixed label) AND ThirdPartySku = 'A1'
                    // AND Operation < 2.
                    m_strExpr += " AND Operation < 2";
                    dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);

                    if (dr.Length == 0)
                    {
                        drNew = objDS.Tables["tblMSkus_SO"].NewRow();
                        drNew[0] = m_iCurrentProductID;
                        drNew[1] = "Design Tools";
                        drNew[2] = strSku;
                        // Operation 1 makes the second pass of Save insert the row if the database
                        // has no matching record.
                        drNew[3] = 1;
                        objDS.Tables["tblMSkus_SO"].Rows.Add(drNew);
                    }
                }

                return true;
            }

            catch (Exception ex)
            {
                // Rows changed before the exception stay changed, but false tells the caller not
                // to refresh or set the modified flag.
                objMsg.displayMessage(ex.Message, "Editor SO:DP DT", true, true);
                return false;
            }

            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same flow as DisplayProducts_DTools, but the source list is tblDToolsEngHdrs, built from
        /// EngHeaderSkus.txt on first use and then kept in objDS for later calls on this form.
        /// </summary>
        private bool DisplayProducts_EngHeaders()
        {
            string strLine = "";
            ArrayList objAL = new ArrayList();

            DataRow drNew;
            DataTable dtNew;
            DataRow[] dr;
            FileStream fs = null;
            StreamReader sR = null;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Only the first call reads the file, because later calls find the table already
                // in objDS.
                if (objDS.Tables["tblDToolsEngHdrs"] == null)
                {
                    //Create empty table
                    dtNew = new DataTable("tblDToolsEngHdrs");
                    // IncludeYN starts false on every row. The picker receives the whole table
                    // along with its name.
                    dtNew.Columns.Add(new DataColumn("Sku", typeof(System.String)));
                    dtNew.Columns.Add(new DataColumn("Name", typeof(System.String)));
                    dtNew.Columns.Add(new DataColumn("IncludeYN", typeof(System.Boolean)));
                    objDS.Tables.Add(dtNew);

                    clsGlobal objGlobal = new clsGlobal();
                    string strDtoolsPath = objGlobal.GET_DTOOLS_PATH(false);

                    //Read values in file
                    string strFile = strDtoolsPath + "\\Material\\EngHeaderSkus.txt";
                    // With no file, the method returns false before the picker opens. The empty
                    // table stays in objDS.
                    if (!File.Exists(strFile))
                        return false;

                    // Both readers are closed in the finally block on every path.
                    fs = new FileStream(strFile, FileMode.Open);
                    sR = new StreamReader(fs, Encoding.UTF8);

                    // The first read and the extra read in the first loop pass together drop the
                    // file's first line. After that, each record takes three lines: a sku line, a
                    // name line, and one line that is read and discarded. For example, after the
                    // first line, "sku H1" / "name Beam" / (any line) / "sku H2" gives one row
                    // (H1, Beam) and leaves "sku H2" as the next line to test.
                    bool bFullBanner = true;
                    string sku = "";
                    string name = "";
                    strLine = sR.ReadLine();

                    //Top of file doesn't matter
                    while (strLine != null)
                    {
                        if (bFullBanner)
                        {
                            strLine = sR.ReadLine();
                            bFullBanner = false;
                        }

                        // "sku " is four characters, so Substring(4) of "sku  H1" leaves " H1",
                        // and Trim gives "H1".
                        if (strLine.StartsWith("sku"))
                        {
                            sku = strLine.Substring(4);
                            sku = sku.Trim();
                            strLine = sR.ReadLine();
                        }

                        // "name " is five characters. A name line without a preceding sku line
                        // produces a row with an empty Sku, because sku is reset after each row.
                        if (strLine.StartsWith("name"))
                        {
                            name = strLine.Substring(5);
                            name = name.Trim();

                            drNew = objDS.Tables["tblDToolsEngHdrs"].NewRow();
                            drNew[0] = sku;
                            drNew[1] = name;
                            drNew[2] = false;
                            objDS.Tables["tblDToolsEngHdrs"].Rows.Add(drNew);

                            // Clearing both values stops them from leaking into the next record.
                            // The next read takes the separator line, which the read at the bottom
                            // of the loop then replaces.
                            sku = "";
                            name = "";
                            strLine = sR.ReadLine();
                        }

                        strLine = sR.ReadLine();
                    }
                }

                //Select records
                frmGrid_ProductSelect objfrmGrid = new frmGrid_ProductSelect(null, 
                        objDS.Tables["tblDToolsEngHdrs"],
                        "tblDToolsEngHdrs");

                // The picker is given null instead of objData because its list comes from this
                // form's own table.
                objfrmGrid.ShowDialog();
                objAL = objfrmGrid.m_objAL;
                objfrmGrid.Dispose();

                // An empty selection leaves tblMSkus_SO unchanged.
                if (objAL.Count == 0)
                    return false;

                //Ask to append or replace existing records ?
                bool bDeleteFlag = false;
                m_strExpr = "ProductID = " + m_iCurrentProductID + " AND ThirdPartyApp = 'Design Tools'";
                // Same append-or-replace check as in DisplayProducts_DTools, again counting rows
                // of every Operation for the current product and the fixed app label.
                dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);

                if (dr.Length > 0)
                {
                    m_strMsg = "Append or Replace existing Products assigned to SO Sku ?";
                    m_strMsg += "\nClick YES to Append";
                    m_strMsg += "\nClick NO to Replace";
                    m_strMsg += "\nClick Cancel to exit operation";
                    DialogResult iAnswer = MessageBox.Show(m_strMsg, "Select Records",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (iAnswer == DialogResult.Cancel)
                        return false;

                    if (iAnswer == DialogResult.No)
                        bDeleteFlag = true;
                }

                //Delete existing records ?
                if (bDeleteFlag)
                {
                    m_strExpr = "ProductID = " + m_iCurrentProductID + " AND ThirdPartyApp = 'Design Tools'";
                    dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);
                    foreach (DataRow fila in dr)
                    {
                        // Operation 2 marks the row for a database DELETE on Save and hides it
                        // from the right grid.
                        fila[3] = 2;
                    }
                }

                //Add selected records
                foreach (Object objSku in objAL)
                {
                    strLine = objSku.ToString();
                    // strLine is reused here to hold the formatted sku; the file has already been
                    // read by this point.
                    strLine = objMsg.format_string(strLine, 1);
                    m_strExpr = "ProductID = " + m_iCurrentProductID;
                    m_strExpr += " AND ThirdPartyApp = 'Design Tools'";
                    m_strExpr += " AND ThirdPartySku = '" + strLine + "'";
                    // Skips skus already assigned to this product and not marked for deletion, so
                    // repeated picks add no duplicates.
                    m_strExpr += " AND Operation < 2";
                    dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);

                    if (dr.Length == 0)
                    {
                        drNew = objDS.Tables["tblMSkus_SO"].NewRow();
                        drNew[0] = m_iCurrentProductID;
                        drNew[1] = "Design Tools";
                        drNew[2] = strLine;
                        // New assignment, inserted by Save's second pass.
                        drNew[3] = 1;
                        objDS.Tables["tblMSkus_SO"].Rows.Add(drNew);
                    }
                }

                return true;
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:DP DTEH", true, true);
                return false;
            }

            finally
            {
                // Closing the StreamReader also closes the FileStream under it. Closing an already
                // closed stream does nothing, so the order of these two calls does not matter.
                if (fs != null)
                    fs.Close();

                if (sR != null)
                    sR.Close();

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same as DisplayProducts_EngHeaders but reads EngPostSkus.txt into tblDToolsEngPosts,
        /// which is likewise kept in objDS after the first call.
        /// </summary>
        private bool DisplayProducts_EngPosts()
        {
            string strLine = "";
            ArrayList objAL = new ArrayList();

            DataRow drNew;
            DataTable dtNew;
            DataRow[] dr;
            FileStream fs = null;
            StreamReader sR = null;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Only the first call builds and fills the table.
                if (objDS.Tables["tblDToolsEngPosts"] == null)
                {
                    //Create empty table
                    dtNew = new DataTable("tblDToolsEngPosts");
                    dtNew.Columns.Add(new DataColumn("Sku", typeof(System.String)));
                    dtNew.Columns.Add(new DataColumn("Name", typeof(System.String)));
                    dtNew.Columns.Add(new DataColumn("IncludeYN", typeof(System.Boolean)));
                    objDS.Tables.Add(dtNew);

                    clsGlobal objGlobal = new clsGlobal();
                    string strDtoolsPath = objGlobal.GET_DTOOLS_PATH(false);

                    //Read values in file
                    string strFile = strDtoolsPath + "\\Material\\EngPostSkus.txt";
                    // With no file, the method returns false before the picker opens.
                    if (!File.Exists(strFile))
                        return false;

                    fs = new FileStream(strFile, FileMode.Open);
                    sR = new StreamReader(fs, Encoding.UTF8);

                    // Same line layout as the headers file: the first line is dropped, then each
                    // record is a sku line, a name line and one discarded line.
                    bool bFullBanner = true;
                    string sku = "";
                    string name = "";
                    strLine = sR.ReadLine();

                    //Top of file doesn't matter
                    while (strLine != null)
                    {
                        if (bFullBanner)
                        {
                            strLine = sR.ReadLine();
                            bFullBanner = false;
                        }

                        if (strLine.StartsWith("sku"))
                        {
                            // Substring(3) keeps the character that follows "sku", and Trim
                            // removes it when it is whitespace. For example, "sku P4" gives " P4",
                            // which becomes "P4".
                            sku = strLine.Substring(3);
                            sku = sku.Trim();
                            strLine = sR.ReadLine();
                        }

                        if (strLine.StartsWith("name"))
                        {
                            // The name starts after five characters and is trimmed. Each name line
                            // adds one row.
                            name = strLine.Substring(5);
                            name = name.Trim();

                            drNew = objDS.Tables["tblDToolsEngPosts"].NewRow();
                            drNew[0] = sku;
                            drNew[1] = name;
                            drNew[2] = false;
                            objDS.Tables["tblDToolsEngPosts"].Rows.Add(drNew);

                            sku = "";
                            name = "";
                            strLine = sR.ReadLine();
                        }

                        strLine = sR.ReadLine();
                    }
                }

                //Select records
                frmGrid_ProductSelect objfrmGrid = new frmGrid_ProductSelect(null,
                    objDS.Tables["tblDToolsEngPosts"], "tblDToolsEngPosts");

                // The modal picker returns its selection in m_objAL.
                objfrmGrid.ShowDialog();
                objAL = objfrmGrid.m_objAL;
                objfrmGrid.Dispose();

                if (objAL.Count == 0)
                    return false;

                bool bDeleteFlag = false;

                //Ask to append or replace existing records ?
                m_strExpr = "ProductID = " + m_iCurrentProductID + " AND ThirdPartyApp = 'Design Tools'";
                // Rows of every Operation for this product and the fixed label trigger the
                // append-or-replace prompt.
                dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);
                if (dr.Length > 0)
                {
                    m_strMsg = "Append or Replace existing Products assigned to SO Sku ?";
                    m_strMsg += "\nClick YES to Append";
                    m_strMsg += "\nClick NO to Replace";
                    m_strMsg += "\nClick Cancel to exit operation";
                    DialogResult iAnswer = MessageBox.Show(m_strMsg, "Select Records",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (iAnswer == DialogResult.Cancel)
                        return false;

                    if (iAnswer == DialogResult.No)
                        bDeleteFlag = true;
                }

                //Delete existing records ?
                if (bDeleteFlag)
                {
                    m_strExpr = "ProductID = " + m_iCurrentProductID + " AND ThirdPartyApp = 'Design Tools'";
                    dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);
                    foreach (DataRow fila in dr)
                    {
                        // Replace marks the rows 2 instead of removing them, so Save can delete
                        // them in the database.
                        fila[3] = 2;
                    }
                }

                //Add selected records
                foreach (Object objSku in objAL)
                {
                    strLine = objSku.ToString();
                    strLine = objMsg.format_string(strLine, 1);
                    m_strExpr = "ProductID = " + m_iCurrentProductID;
                    m_strExpr += " AND ThirdPartyApp = 'Design Tools'";
                    m_strExpr += " AND ThirdPartySku = '" + strLine + "'";
                    // Only rows not marked for deletion count as duplicates.
                    m_strExpr += " AND Operation < 2";
                    dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);

                    if (dr.Length == 0)
                    {
                        drNew = objDS.Tables["tblMSkus_SO"].NewRow();
                        drNew[0] = m_iCurrentProductID;
                        drNew[1] = "Design Tools";
                        drNew[2] = strLine;
                        // Operation 1 queues the row for insertion on Save.
                        drNew[3] = 1;
                        objDS.Tables["tblMSkus_SO"].Rows.Add(drNew);
                    }
                }

                return true;
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:DP DTEP", true, true);
                return false;
            }

            finally
            {
                // Both readers are closed whether the method returns, fails or exits early.
                if (fs != null)
                    fs.Close();

                if (sR != null)
                    sR.Close();

                this.Cursor = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Same selection flow, with the source list tblDToolsMetskin read from the comma-separated
        /// file metskin2.sku on first use.
        /// </summary>
        private bool DisplayProducts_DToolsMetskins()
        {
            ArrayList objAL = new ArrayList();
            DataRow drNew;
            DataTable dtNew;
            DataRow[] dr;
            string strSku;
            string strLine = "";
            string[] strSkuDescr;
            // String.Split has no quote handling, so a comma inside a field shifts every later
            // field position.
            char[] delimiter = new char[] { ',' };
            FileStream fs = null;
            StreamReader sR = null;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Only the first call builds and fills the table.
                if (objDS.Tables["tblDToolsMetskin"] == null)
                {
                    //Create empty table
                    dtNew = new DataTable("tblDToolsMetskin");
                    dtNew.Columns.Add(new DataColumn("Sku", typeof(System.String)));
                    dtNew.Columns.Add(new DataColumn("Description", typeof(System.String)));
                    dtNew.Columns.Add(new DataColumn("IncludeYN", typeof(System.Boolean)));
                    objDS.Tables.Add(dtNew);

                    clsGlobal objGlobal = new clsGlobal();
                    string strDtoolsPath = objGlobal.GET_DTOOLS_PATH(false);

                    //Read values in file
                    string strFile = strDtoolsPath + "\\Material\\metskin2.sku";
                    // With no file, the method returns false and the picker does not open.
                    if (!File.Exists(strFile))
                        return false;

                    fs = new FileStream(strFile, FileMode.Open);
                    sR = new StreamReader(fs, Encoding.UTF8);
                    strLine = sR.ReadLine();

                    // Every line becomes one row, including blank or header lines, which give
                    // empty values.
                    while (strLine != null)
                    {
                        strSku = "";
                        string strDescr = "";
                        string strPart = "";
                        strSkuDescr = strLine.Split(delimiter);
                        // Walking every index with a switch takes field 10 as Sku and field 11 as
                        // Description, counting from zero. A line with fewer than 11 fields leaves
                        // Sku empty instead of throwing. For example, "a,b,c,d,e,f,g,h,i,j, M-100
                        // , Steel" gives Sku "M-100" and Description "Steel".
                        for (int i = 0; i <= strSkuDescr.GetUpperBound(0); i++)
                        {
                            switch (i)
                            {
                                case 10:
                                    strPart = strSkuDescr[i];
                                    strSku = strPart.Trim();
                                    break;

                                case 11:
                                    strPart = strSkuDescr[i];
                                    strDescr = strPart.Trim();
                                    break;
                            }
                        }

                        drNew = objDS.Tables["tblDToolsMetskin"].NewRow();
                        drNew[0] = strSku;
                        drNew[1] = strDescr;
                        drNew[2] = false;
                        objDS.Tables["tblDToolsMetskin"].Rows.Add(drNew);
                        strLine = sR.ReadLine();
                    }
                }

                //Select records
                frmGrid_ProductSelect objfrmGrid = new frmGrid_ProductSelect(null, 
                        objDS.Tables["tblDToolsMetskin"], "tblDToolsMetskin");

                // The modal picker's selection arrives in m_objAL.
                objfrmGrid.ShowDialog();
                objAL = objfrmGrid.m_objAL;
                objfrmGrid.Dispose();

                if (objAL.Count == 0)
                    return false;

                bool bDeleteFlag = false;

                //Ask to append or replace existing records ?
                m_strExpr = "ProductID = " + m_iCurrentProductID + " AND ThirdPartyApp = 'Design Tools'";
                // The same prompt is shown when the current product already has rows under the
                // fixed label.
                dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);
                if (dr.Length > 0)
                {
                    m_strMsg = "Append or Replace existing Products assigned to SO Sku ?";
                    m_strMsg += "\nClick YES to Append";
                    m_strMsg += "\nClick NO to Replace";
                    m_strMsg += "\nClick Cancel to exit operation";
                    DialogResult iAnswer = MessageBox.Show(m_strMsg, "Select Records",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (iAnswer == DialogResult.Cancel)
                        return false;

                    if (iAnswer == DialogResult.No)
                        bDeleteFlag = true;
                }

                //Delete existing records ?
                if (bDeleteFlag)
                {
                    m_strExpr = "ProductID = " + m_iCurrentProductID + " AND ThirdPartyApp = 'Design Tools'";
                    dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);
                    foreach (DataRow fila in dr)
                    {
                        // These rows are hidden locally and deleted from the database on Save.
                        fila[3] = 2;
                    }
                }

                //Add selected records
                foreach (object objSku in objAL)
                {
                    strSku = objSku.ToString();
                    strSku = objMsg.format_string(strSku, 1);
                    m_strExpr = "ProductID = " + m_iCurrentProductID;
                    m_strExpr += " AND ThirdPartyApp = 'Design Tools'";
                    m_strExpr += " AND ThirdPartySku = '" + strSku + "'";
                    // Skips skus already assigned and not marked for deletion.
                    m_strExpr += " AND Operation < 2";
                    dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);

                    if (dr.Length == 0)
                    {
                        drNew = objDS.Tables["tblMSkus_SO"].NewRow();
                        drNew[0] = m_iCurrentProductID;
                        drNew[1] = "Design Tools";
                        drNew[2] = strSku;
                        // Queued for insertion by Save.
                        drNew[3] = 1;
                        objDS.Tables["tblMSkus_SO"].Rows.Add(drNew);
                    }
                }

                return true;
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:DP DTM", true, true);
                return false;
            }

            finally
            {
                // The finally block releases the file handles on every exit path.
                if (fs != null)
                    fs.Close();

                if (sR != null)
                    sR.Close();

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same selection flow, with the source list tblDToolsMetTrim read from the comma-separated
        /// file mettrim.sku on first use.
        /// </summary>
        private bool DisplayProducts_DToolsMetTrim()
        {
            ArrayList objAL = new ArrayList();
            DataRow drNew;
            DataTable dtNew;
            DataRow[] dr;
            string strSku;
            string strLine = "";
            string[] strSkuDescr;
            char[] delimiter = new char[] { ',' };
            FileStream fs = null;
            StreamReader sR = null;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Only the first call builds and fills the table.
                if (objDS.Tables["tblDToolsMetTrim"] == null)
                {
                    //Create empty table
                    dtNew = new DataTable("tblDToolsMetTrim");
                    dtNew.Columns.Add(new DataColumn("Sku", typeof(System.String)));
                    dtNew.Columns.Add(new DataColumn("Description", typeof(System.String)));
                    dtNew.Columns.Add(new DataColumn("IncludeYN", typeof(System.Boolean)));
                    objDS.Tables.Add(dtNew);

                    clsGlobal objGlobal = new clsGlobal();
                    string strDtoolsPath = objGlobal.GET_DTOOLS_PATH(false);

                    //Read values in file
                    string strFile = strDtoolsPath + "\\Material\\mettrim.sku";
                    // With no file, the method returns false before the picker opens.
                    if (!File.Exists(strFile))
                        return false;

                    fs = new FileStream(strFile, FileMode.Open);
                    sR = new StreamReader(fs, Encoding.UTF8);
                    strLine = sR.ReadLine();

                    while (strLine != null)
                    {
                        strSku = "";
                        string strDescr = "";
                        string strPart = "";
                        strSkuDescr = strLine.Split(delimiter);
                        // Field 1 becomes Sku and field 2 becomes Description, counting from zero.
                        // A line with one field gives an empty Sku. For example, "x, T-20 , Drip
                        // edge" gives Sku "T-20" and Description "Drip edge".
                        for (int i = 0; i <= strSkuDescr.GetUpperBound(0); i++)
                        {
                            switch (i)
                            {
                                case 1:
                                    strPart = strSkuDescr[i];
                                    strSku = strPart.Trim();
                                    break;

                                case 2:
                                    strPart = strSkuDescr[i];
                                    strDescr = strPart.Trim();
                                    break;
                            }
                        }

                        drNew = objDS.Tables["tblDToolsMetTrim"].NewRow();
                        drNew[0] = strSku;
                        drNew[1] = strDescr;
                        drNew[2] = false;
                        objDS.Tables["tblDToolsMetTrim"].Rows.Add(drNew);
                        strLine = sR.ReadLine();
                    }
                }

                //Select records
                frmGrid_ProductSelect objfrmGrid = new frmGrid_ProductSelect(null, 
                            objDS.Tables["tblDToolsMetTrim"], "tblDToolsMettrim");

                // The selection comes back in m_objAL once the picker closes.
                objfrmGrid.ShowDialog();
                objAL = objfrmGrid.m_objAL;
                objfrmGrid.Dispose();

                if (objAL.Count == 0)
                    return false;

                bool bDeleteFlag = false;

                //Ask to append or replace existing records ?
                m_strExpr = "ProductID = " + m_iCurrentProductID + " AND ThirdPartyApp = 'Design Tools'";
                // Rows of every Operation for the current product and the fixed label trigger the
                // prompt.
                dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);
                if (dr.Length > 0)
                {
                    m_strMsg = "Append or Replace existing Products assigned to SO Sku ?";
                    m_strMsg += "\nClick YES to Append";
                    m_strMsg += "\nClick NO to Replace";
                    m_strMsg += "\nClick Cancel to exit operation";
                    DialogResult iAnswer = MessageBox.Show(m_strMsg, "Select Records",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (iAnswer == DialogResult.Cancel)
                        return false;

                    if (iAnswer == DialogResult.No)
                        bDeleteFlag = true;
                }

                //Delete existing records ?
                if (bDeleteFlag)
                {
                    m_strExpr = "ProductID = " + m_iCurrentProductID + " AND ThirdPartyApp = 'Design Tools'";
                    dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);
                    foreach (DataRow fila in dr)
                    {
                        // Marked 2 so Save deletes these rows and the grid hides them.
                        fila[3] = 2;
                    }
                }

                //Add selected records
                foreach (Object objSku in objAL)
                {
                    strSku = objSku.ToString();
                    strSku = objMsg.format_string(strSku, 1);
                    m_strExpr = "ProductID = " + m_iCurrentProductID;
                    m_strExpr += " AND ThirdPartyApp = 'Design Tools'";
                    m_strExpr += " AND ThirdPartySku = '" + strSku + "'";
                    // Only live rows (Operation below 2) count as duplicates.
                    m_strExpr += " AND Operation < 2";
                    dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);

                    if (dr.Length == 0)
                    {
                        drNew = objDS.Tables["tblMSkus_SO"].NewRow();
                        drNew[0] = m_iCurrentProductID;
                        drNew[1] = "Design Tools";
                        drNew[2] = strSku;
                        // Operation 1 queues the row for insertion.
                        drNew[3] = 1;
                        objDS.Tables["tblMSkus_SO"].Rows.Add(drNew);
                    }
                }

                return true;
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:DP DTMT", true, true);
                return false;
            }

            finally
            {
                // Both readers are closed in the finally block.
                if (fs != null)
                    fs.Close();

                if (sR != null)
                    sR.Close();

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true only when the sku has no mapping. It first checks LPakSku in tblProducts by
        /// Sku, then five sku columns of tblMSkus by UserSku, and stops with false at the first
        /// non-empty value. An exception also returns false, so RecordAdd refuses the sku when the
        /// lookup fails.
        /// </summary>
        private bool IsMapped(string strSku)
        {
            string strValue = "";

            try
            {
                object objSku;
                clsDB_SQL objDB = new clsDB_SQL();
                // The sku is formatted once here and reused in all six queries.
                strSku = objMsg.format_string(strSku, 1);

                m_strSQL = "SELECT LPakSku FROM tblProducts";
                m_strSQL += " WHERE Sku = '" + strSku + "'";
                objSku = objDB.GetValue(m_strSQL);
                // A null result or DBNull counts as no mapping. A non-string value makes the cast
                // throw, and the catch turns that into false.
                if (DBNull.Value.Equals(objSku) || objSku == null)
                    strValue = "";
                else
                    strValue = (string)objSku;
                if (!string.IsNullOrEmpty(strValue))
                    return false;

                // The remaining five checks share one pattern: each reads one column of tblMSkus
                // for the same UserSku and returns false on a non-empty value.
                m_strSQL = "SELECT CadSoftSku FROM tblMSkus";
                m_strSQL += " WHERE UserSku = '" + strSku + "'";
                objSku = objDB.GetValue(m_strSQL);
                if (DBNull.Value.Equals(objSku) || objSku == null)
                    strValue = "";
                else
                    strValue = (string)objSku;
                if (!string.IsNullOrEmpty(strValue))
                    return false;

                m_strSQL = "SELECT OseSku FROM tblMSkus";
                m_strSQL += " WHERE UserSku = '" + strSku + "'";
                objSku = objDB.GetValue(m_strSQL);
                if (DBNull.Value.Equals(objSku) || objSku == null)
                    strValue = "";
                else
                    strValue = (string)objSku;
                if (!string.IsNullOrEmpty(strValue))
                    return false;

                m_strSQL = "SELECT WeyerhaeuserSku FROM tblMSkus";
                m_strSQL += " WHERE UserSku = '" + strSku + "'";
                objSku = objDB.GetValue(m_strSQL);
                if (DBNull.Value.Equals(objSku) || objSku == null)
                    strValue = "";
                else
                    strValue = (string)objSku;
                if (!string.IsNullOrEmpty(strValue))
                    return false;

                m_strSQL = "SELECT Twenty20Sku FROM tblMSkus";
                m_strSQL += " WHERE UserSku = '" + strSku + "'";
                objSku = objDB.GetValue(m_strSQL);
                if (DBNull.Value.Equals(objSku) || objSku == null)
                    strValue = "";
                else
                    strValue = (string)objSku;
                if (!string.IsNullOrEmpty(strValue))
                    return false;

                m_strSQL = "SELECT PeSku FROM tblMSkus";
                m_strSQL += " WHERE UserSku = '" + strSku + "'";
                objSku = objDB.GetValue(m_strSQL);
                if (DBNull.Value.Equals(objSku) || objSku == null)
                    strValue = "";
                else
                    strValue = (string)objSku;
                if (!string.IsNullOrEmpty(strValue))
                    return false;

                // Reached only when all six lookups came back empty.
                return true;
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:IM", true, true);
                return false;
            }
        }

        /// <summary>
        /// Reloads both working tables from the database, resets their Operation codes, refills the
        /// app list and rebuilds both grid views. iProcess numbers the stage for error messages: 1
        /// is the special order skus, 2 is the assignments and 3 is the app list.
        /// </summary>
        private void Populate()
        {
            int iProcess = 1;

            //Variables
            string strTableName = "";

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                clsDB_SQL objDB = new clsDB_SQL();

                //Clear tables
                strTableName = "tblProducts_SO";
                // The rows are cleared first so the reload replaces them instead of adding to
                // them.
                ClearTable(strTableName);

                //Copy SO Skus
                m_strSQL = "SELECT * FROM tblProducts_SO";
                m_strSQL += " ORDER BY SOsku ASC";
                // A failed fill only shows a message and then continues, so the rest of the form
                // still loads.
                if (!objDB.PopulateTable(m_strSQL, strTableName, objDS))
                {
                    m_strMsg = "Error on Process #" + iProcess;
                    objMsg.displayMessage(m_strMsg, "Editor SO:PoP", true, true);
                }
                // Every loaded row is set to 0 so the grid filter (Operation < 2) shows it and
                // Save (Operation > 0) skips it until it is edited.
                foreach (DataRow fila in objDS.Tables[strTableName].Rows)
                {
                    fila[2] = 0;
                }

                iProcess++;
                //Clear tables
                strTableName = "tblMSkus_SO";
                ClearTable(strTableName);

                //Copy Skus
                m_strSQL = "SELECT * FROM tblMSkus_SO";
                m_strSQL += " ORDER BY ProductID ASC";
                if (!objDB.PopulateTable(m_strSQL, strTableName, objDS))
                {
                    m_strMsg = "Error on Process #" + iProcess;
                    objMsg.displayMessage(m_strMsg, "Editor SO:PoP", true, true);
                }
                // Same reset for the assignment rows, whose Operation column is at position 3.
                foreach (DataRow fila in objDS.Tables[strTableName].Rows)
                {
                    fila[3] = 0;
                }

                iProcess++;
                //3rd party apps
                objAL_3rdPartyApps.Clear();
                objAL_3rdPartyApps.TrimToSize();
                // The order here is the order offered in RecordAdd. The first label has its own
                // pick-list branch there, and every other label uses the typed-sku branch.
                objAL_3rdPartyApps.Add("Design Tools");
                objAL_3rdPartyApps.Add("20-20 Kitchen");
                objAL_3rdPartyApps.Add("CadSoft");
                objAL_3rdPartyApps.Add("On-Site Estimator");
                objAL_3rdPartyApps.Add("Professional Estimating");
                objAL_3rdPartyApps.Add("Weyerhaeuser");

                // The left view is rebuilt before the right one. m_iCurrentProductID is 0 at Load,
                // so the right grid starts with the rows that have ProductID 0.
                UpdateGrid_ProductsSO();
                UpdateGrid_3rdPartyApps();
            }

            catch (Exception ex)
            {
                m_strMsg = ex.Message + "\nError on Process #" + iProcess;
                objMsg.displayMessage(m_strMsg, "Editor SO:PoP", true, true); 
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Adds either a new special order sku or a third-party sku for the current one, depending
        /// on the first list choice. An empty choice at any prompt ends the method with nothing
        /// changed.
        /// </summary>
        private void RecordAdd()
        {
            bool bIsMapped = true;
            int iMaxID = 0;
            string strSku = "";

            try
            {
                DataRow[] objRow;
                DataRow drNew;

                ArrayList objAL_Skus = new ArrayList();
                objAL_Skus.Add("Special Order Sku");
                objAL_Skus.Add("3rd Party Sku");
                string strSkuName = objMsg.displayListbox("Select Sku Type", objAL_Skus);
                if (string.IsNullOrEmpty(strSkuName))
                    return;

                clsDB_SQL objDB = new clsDB_SQL();

                //Add SO Sku to list
                if (strSkuName == "3rd Party Sku")
                {
                    // Third-party skus need a special order sku to attach to, so an empty
                    // tblProducts_SO stops the add.
                    if (objDS.Tables["tblProducts_SO"].Rows.Count == 0)
                    {
                        m_strMsg = "Special Order Skus must exist before\nassigning to a #3rd Party App.\nOperation Cancelled !";
                        MessageBox.Show(m_strMsg, "New Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    string str3rdPartyApp = objMsg.displayListbox("Select 3rdParty App", objAL_3rdPartyApps);
                    if (string.IsNullOrEmpty(str3rdPartyApp))
                        return;

                    // The first app label leads to a choice of five pick lists. Every other label
                    // asks for a typed sku.
                    switch (str3rdPartyApp)
                    {
                        case "Design Tools":
                            ArrayList objAL_Products = new ArrayList();
                            objAL_Products.Add("Engineered Headers");
                            objAL_Products.Add("Engineered Posts");
                            objAL_Products.Add("Metal");
                            objAL_Products.Add("Metal Trim");
                            objAL_Products.Add("Products");

                            //Select file to for 3rdPartyApp Skus
                            string strSelection = objMsg.displayListbox("Select DTools Sku list", objAL_Products);
                            if (string.IsNullOrEmpty(strSelection))
                                return;

                            // Each list has its own loader. Only a true return refreshes the right
                            // grid and sets the modified flag. The "Products" choice breaks out to
                            // the objData-backed list, and any other value returns.
                            switch (strSelection)
                            {
                                case "Engineered Headers":
                                    if (DisplayProducts_EngHeaders())
                                    {
                                        UpdateGrid_3rdPartyApps();
                                        m_RecordsModifiedYN = true;
                                    }
                                    return;

                                case "Engineered Posts":
                                    if (DisplayProducts_EngPosts())
                                    {
                                        UpdateGrid_3rdPartyApps();
                                        m_RecordsModifiedYN = true;
                                    }
                                    return;

                                case "Metal":
                                    if (DisplayProducts_DToolsMetskins())
                                    {
                                        UpdateGrid_3rdPartyApps();
                                        m_RecordsModifiedYN = true;
                                    }
                                    return;

                                case "Metal Trim":
                                    if (DisplayProducts_DToolsMetTrim())
                                    {
                                        UpdateGrid_3rdPartyApps();
                                        m_RecordsModifiedYN = true;
                                    }
                                    return;

                                case "Products":
                                    break;
                                default:
                                    return;
                            }

                            // The shared tblLPakSkus is filled only when it is empty, so the first
                            // use may be slower than later ones.
                            if (objData.dsData.Tables["tblLPakSkus"].Rows.Count == 0)
                                objData.PopulateDToolsData();

                            if (DisplayProducts_DTools())
                            {
                                UpdateGrid_3rdPartyApps();
                                m_RecordsModifiedYN = true;
                            }

                            break;

                        default:
                            // Typed skus for the other apps pass the mapping check and the
                            // duplicate check before a row is added.
                            strSku = objMsg.displayStrDialogbox("Enter Sku", false);
                            if (string.IsNullOrEmpty(strSku))
                                return;

                            // IsMapped returns false both for a sku that already has a mapping and
                            // for a failed lookup, and both cases cancel the add.
                            bIsMapped = IsMapped(strSku);
                            if (!bIsMapped)
                            {
                                m_strMsg = "Mapped Skus cannot be used for Special Order Skus.\nOperation Cancelled !";
                                MessageBox.Show(m_strMsg, "New Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            //Verify that this record doesn't already exist in the table
                            string strThirdPartySku = objMsg.format_string(strSku, 1);

                            // The filter has no Operation term, so a row already marked 2 with the
                            // same app and sku also blocks the add.
                            m_strExpr = "ProductID = " + m_iCurrentProductID;
                            m_strExpr += " AND ThirdPartyApp = '" + str3rdPartyApp + "'";
                            m_strExpr += " AND ThirdPartySku = '" + strThirdPartySku + "'";
                            objRow = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);
                            if (objRow.Length > 0)
                            {
                                m_strMsg = "3rdParty Sku already assigned to Special Order Sku.\nOperation Cancelled !";
                                MessageBox.Show(m_strMsg, "New Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            drNew = objDS.Tables["tblMSkus_SO"].NewRow();
                            drNew[0] = m_iCurrentProductID;
                            drNew[1] = str3rdPartyApp;
                            drNew[2] = strSku;
                            // Operation 1 queues the row for insertion by Save.
                            drNew[3] = 1;
                            objDS.Tables["tblMSkus_SO"].Rows.Add(drNew);
                            UpdateGrid_3rdPartyApps();
                            m_RecordsModifiedYN = true;
                            break;
                    }
                }

                else
                {
                    strSku = objMsg.displayStrDialogbox("Enter Special Order Sku", false);
                    if (string.IsNullOrEmpty(strSku))
                        return;

                    //The maximum ID
                    m_strExpr = "ID >= 0";
                    m_strSort = "ID Desc";
                    objRow = objDS.Tables["tblProducts_SO"].Select(m_strExpr, m_strSort);
                    if (objRow.Length > 0)
                        iMaxID = (int)objRow[0][0];
                    iMaxID++;

                    drNew = objDS.Tables["tblProducts_SO"].NewRow();
                    drNew[0] = iMaxID;
                    drNew[1] = strSku;
                    // Operation 1 makes Save's first pass insert the product and any assignments
                    // that carry its ID.
                    drNew[2] = 1;
                    objDS.Tables["tblProducts_SO"].Rows.Add(drNew);
                    UpdateGrid_ProductsSO();
                    UpdateGrid_3rdPartyApps();

                    //Select data
                    if (objDS.Tables["tblProducts_SO"].Rows.Count > 0)
                    {
                        // With a single row, the current ID is read directly from the view row at
                        // the grid's current index and the right grid is refreshed.
                        if (objDS.Tables["tblProducts_SO"].Rows.Count == 1)
                        {
                            m_iCurrentProductID = (int)objDS.Tables["tblGrid_SOskus"].Rows[c1Grid_SOskus.Row][0];
                            UpdateGrid_3rdPartyApps();
                        }
                        else
                            c1Grid_SOskus.Row = objDS.Tables["tblProducts_SO"].Rows.Count - 1;
                    }

                    m_RecordsModifiedYN = true;
                }
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:RA", true, true);
            }
        }

        /// <summary>
        /// Marks the selected rows of either grid for deletion instead of removing them, then
        /// rebuilds the views. Deleting a special order sku also marks every assignment with its
        /// ID. Save performs the matching database deletes.
        /// </summary>
        private void RecordDelete()
        {
            try
            {
                // With nothing selected in either grid, a message is shown and no flag changes.
                if (c1Grid_SOskus.SelectedRows.Count == 0 && c1Grid_3rdPartySkus.SelectedRows.Count == 0)
                {
                    m_strMsg = "No records selected\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Delete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                DataRow[] drList;
                if (c1Grid_SOskus.SelectedRows.Count > 0)
                {
                    // SelectedRows holds indexes into the view table the grid is bound to. They
                    // are all read before the views are rebuilt below.
                    foreach (int iRowIndex in c1Grid_SOskus.SelectedRows)
                    {
                        // Column 0 of the view row is the product ID, used to find the working
                        // rows.
                        int iProductID = (int)objDS.Tables["tblGrid_SOskus"].Rows[iRowIndex][0];

                        m_strExpr = "ID = " + iProductID;
                        drList = objDS.Tables["tblProducts_SO"].Select(m_strExpr);
                        foreach (DataRow fila in drList)
                        {
                            fila[2] = 2;
                        }

                        m_strExpr = "ProductID = " + iProductID;
                        drList = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);
                        foreach (DataRow fila in drList)
                        {
                            // Cascades the mark to the product's assignments.
                            fila[3] = 2;
                        }
                    }

                    // AcceptChanges only commits the DataRow states; the rows and their Operation
                    // value 2 remain for Save to act on.
                    objDS.Tables["tblProducts_SO"].AcceptChanges();
                    objDS.Tables["tblMSkus_SO"].AcceptChanges();
                    // The rebuild drops the marked rows from both views.
                    UpdateGrid_ProductsSO();
                    UpdateGrid_3rdPartyApps();
                }

                if (c1Grid_3rdPartySkus.SelectedRows.Count > 0)
                {
                    foreach (int iRowIndex in c1Grid_3rdPartySkus.SelectedRows)
                    {
                        // The right view holds only the current product's rows, so app plus sku
                        // plus m_iCurrentProductID identify the working row.
                        string strThirdPartyApp = objDS.Tables["tblGrid_3rdPartySkus"].Rows[iRowIndex][0].ToString();
                        string strThirdPartySku = objDS.Tables["tblGrid_3rdPartySkus"].Rows[iRowIndex][1].ToString();

                        m_strExpr = "ProductID = " + m_iCurrentProductID;
                        m_strExpr += " AND ThirdPartyApp = '" + strThirdPartyApp + "'";
                        m_strExpr += " AND ThirdPartySku = '" + strThirdPartySku + "'";
                        drList = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);
                        foreach (DataRow fila in drList)
                        {
                            fila[3] = 2;
                        }
                    }

                    objDS.Tables["tblMSkus_SO"].AcceptChanges();
                    UpdateGrid_3rdPartyApps();
                }

                // Set whenever the method got past the empty-selection check.
                m_RecordsModifiedYN = true;
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:RD", true, true);
            }
        }

        /// <summary>
        /// Writes the queued changes in two passes. The first pass walks tblProducts_SO rows with
        /// Operation above 0 and the second walks tblMSkus_SO rows with Operation above 0. Code 1
        /// becomes an INSERT that is skipped when COUNT(*) finds the key, and code 2 becomes a
        /// DELETE. The statements run one at a time, and an exception stops the rest and leaves
        /// both flags unchanged.
        /// </summary>
        private void Save()
        {
            //Variables
            string strTableName = "";

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataRow[] drData, drSkus;

                clsDB_SQL objDB = new clsDB_SQL();

                //Determine write operation
                strTableName = "tblProducts_SO";
                m_strExpr = "Operation > 0";
                drData = objDS.Tables[strTableName].Select(m_strExpr);
                foreach (DataRow fila in drData)
                {
                    int iID = (int)fila[0];
                    string strSku = fila[1].ToString();
                    // iTable holds the row's Operation code (1 or 2).
                    int iTable = (int)fila[2];

                    //Format special characters
                    strSku = objMsg.format_string(strSku, 1);

                    switch (iTable)
                    {
                        case 1:
                            int iRecordCount = 0;
                            m_strSQL = "SELECT COUNT(*) FROM tblProducts_SO";
                            m_strSQL += " WHERE ID = " + iID;
                            // The count guard means re-saving a product that already exists in the
                            // database issues no second INSERT for it.
                            iRecordCount = objDB.CountTableRecords(m_strSQL);
                            if (iRecordCount == 0)
                            {
                                // VALUES is positional, so the database table must list ID first
                                // and then the sku.
                                m_strSQL = "INSERT INTO tblProducts_SO ";
                                m_strSQL += "VALUES (";
                                m_strSQL += iID + ", ";
                                m_strSQL += "'" + strSku + "'";
                                m_strSQL += ")";
                                objDB.ExecuteNonQuery(m_strSQL);
                            }

                            // Each assignment row that carries the new product's ID is inserted
                            // here and reset to 0 at the end of this loop.
                            m_strExpr = "ProductID = " + iID;
                            drSkus = objDS.Tables["tblMSkus_SO"].Select(m_strExpr);
                            foreach (DataRow fila2 in drSkus)
                            {
                                string str3rdPartyApp = fila2[1].ToString();
                                string str3rdPartySku = fila2[2].ToString();

                                //Format special characters
                                str3rdPartyApp = objMsg.format_string(str3rdPartyApp, 1);
                                str3rdPartySku = objMsg.format_string(str3rdPartySku, 1);

                                m_strSQL = "INSERT INTO tblMSkus_SO ";
                                m_strSQL += "VALUES (";
                                m_strSQL += iID + ", ";
                                m_strSQL += "'" + str3rdPartyApp + "', ";
                                m_strSQL += "'" + str3rdPartySku + "'";
                                m_strSQL += ")";
                                objDB.ExecuteNonQuery(m_strSQL);

                                // The reset keeps the second pass from inserting the same row
                                // again.
                                fila2[3] = 0;
                            }
                            break;

                        case 2:
                            // Removes the product and then every assignment with its ID in the
                            // database. The second pass may then issue DELETEs that match no rows.
                            m_strSQL = "DELETE FROM tblProducts_SO";
                            m_strSQL += " WHERE ID = " + iID;
                            objDB.ExecuteNonQuery(m_strSQL);

                            m_strSQL = "DELETE FROM tblMSkus_SO";
                            m_strSQL += " WHERE ProductID = " + iID;
                            objDB.ExecuteNonQuery(m_strSQL);

                            break;
                    }
                }

                strTableName = "tblMSkus_SO";
                m_strExpr = "Operation > 0";
                // Handles assignments of products that were not new, plus any row not reset in the
                // first pass.
                drData = objDS.Tables[strTableName].Select(m_strExpr);
                foreach (DataRow fila in drData)
                {
                    int iID = (int)fila[0];
                    string str3rdPartyApp = fila[1].ToString();
                    string str3rdPartySku = fila[2].ToString();
                    int iTable = (int)fila[3];

                    //Format special characters
                    str3rdPartyApp = objMsg.format_string(str3rdPartyApp, 1);
                    str3rdPartySku = objMsg.format_string(str3rdPartySku, 1);

                    switch (iTable)
                    {
                        case 1:
                            int iRecordCount = 0;
                            m_strSQL = "SELECT COUNT(*) FROM tblMSkus_SO";
                            m_strSQL += " WHERE ProductID = " + iID;
                            m_strSQL += " AND ThirdPartyApp = '" + str3rdPartyApp + "'";
                            m_strSQL += " AND ThirdPartySku = '" + str3rdPartySku + "'";
                            // Inserts only when the exact ProductID, app and sku triple is absent
                            // from the database. The Operation code is reset to 0 only when an
                            // insert happens.
                            iRecordCount = objDB.CountTableRecords(m_strSQL);
                            if (iRecordCount == 0)
                            {
                                m_strSQL = "INSERT INTO tblMSkus_SO ";
                                m_strSQL += "VALUES (";
                                m_strSQL += iID + ", ";
                                m_strSQL += "'" + str3rdPartyApp + "', ";
                                m_strSQL += "'" + str3rdPartySku + "'";
                                m_strSQL += ")";
                                objDB.ExecuteNonQuery(m_strSQL);

                                fila[3] = 0;
                            }

                            break;

                        case 2:
                            // Deletes only the exact triple, so other assignments of the same
                            // product remain.
                            m_strSQL = "DELETE FROM tblMSkus_SO";
                            m_strSQL += " WHERE ProductID = " + iID;
                            m_strSQL += " AND ThirdPartyApp = '" + str3rdPartyApp + "'";
                            m_strSQL += " AND ThirdPartySku = '" + str3rdPartySku + "'";
                            objDB.ExecuteNonQuery(m_strSQL);

                            break;
                    }
                }

                // Reached only when every statement succeeded. FormClosing then stops asking to
                // save.
                m_dbTablesUpdatedYN = true;
                m_RecordsModifiedYN = false;
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:SV", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds tblGrid_SOskus from the working rows with Operation below 2, sorted by SOsku,
        /// and then rebinds the grid. The grid's row indexes follow this sorted order, and
        /// RowColChange and RecordDelete read from the view by those indexes.
        /// </summary>
        private void UpdateGrid_ProductsSO()
        {
            string strTableName = "tblGrid_SOskus";

            try
            {
                // Clearing first keeps earlier copies out of the view. Only ID and SOsku are
                // copied into it.
                ClearTable(strTableName);

                m_strExpr = "Operation < 2";
                m_strSort = "SOsku Asc";
                DataRow[] dr = objDS.Tables["tblProducts_SO"].Select(m_strExpr, m_strSort);
                foreach (DataRow fila in dr)
                {
                    DataRow drNew = objDS.Tables[strTableName].NewRow();
                    drNew[0] = fila[0];
                    drNew[1] = fila[1];
                    objDS.Tables[strTableName].Rows.Add(drNew);
                }

                // Rebind(true) refreshes the grid from the rebuilt table and keeps its column
                // layout.
                c1Grid_SOskus.Rebind(true);
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:UG PSO", true, true);
            }
        }

        /// <summary>
        /// Rebuilds tblGrid_3rdPartySkus from the assignments of m_iCurrentProductID with Operation
        /// below 2, sorted by app and then sku. It is called after every change to tblMSkus_SO and
        /// after every selection change.
        /// </summary>
        private void UpdateGrid_3rdPartyApps()
        {
            string strTableName = "tblGrid_3rdPartySkus";

            try
            {
                ClearTable(strTableName);

                // For example, with current product 7 this keeps only ProductID 7 rows, hides
                // those marked 2, and copies their app and sku columns.
                m_strExpr = "ProductID = " + m_iCurrentProductID + " AND Operation < 2";
                m_strSort = "ThirdPartyApp Asc, ThirdPartySku Asc";
                DataRow[] dr = objDS.Tables["tblMSkus_SO"].Select(m_strExpr, m_strSort);
                foreach (DataRow fila in dr)
                {
                    DataRow drNew = objDS.Tables[strTableName].NewRow();
                    drNew[0] = fila[1];
                    drNew[1] = fila[2];
                    objDS.Tables[strTableName].Rows.Add(drNew);
                }

                // Refreshes the right grid from the rebuilt table and keeps its column layout.
                c1Grid_3rdPartySkus.Rebind(true);
            }

            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Editor SO:UG 3P", true, true);
            }
        }
        #endregion METHODS

        #region CLASS_GENERATED_CODE
        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires every event handler of this form. The grids
        /// get their column definitions from the PropBag resource strings. Sorting is turned off on
        /// both grids, which keeps grid row indexes equal to view table indexes. Only the left grid
        /// raises RowColChange, so only it changes m_iCurrentProductID.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_SOproducts));
            this.grpSOskus = new System.Windows.Forms.GroupBox();
            this.c1Grid_SOskus = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.c1Grid_3rdPartySkus = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.grpSOskus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid_SOskus)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid_3rdPartySkus)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSOskus
            // 
            this.grpSOskus.Controls.Add(this.c1Grid_SOskus);
            this.grpSOskus.Location = new System.Drawing.Point(12, 28);
            this.grpSOskus.Name = "grpSOskus";
            this.grpSOskus.Size = new System.Drawing.Size(239, 245);
            this.grpSOskus.TabIndex = 0;
            this.grpSOskus.TabStop = false;
            this.grpSOskus.Text = "Special Order Skus";
            // 
            // c1Grid_SOskus
            // 
            this.c1Grid_SOskus.AllowColSelect = false;
            this.c1Grid_SOskus.AllowFilter = false;
            this.c1Grid_SOskus.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1Grid_SOskus.AllowSort = false;
            this.c1Grid_SOskus.ColumnHeaders = false;
            this.c1Grid_SOskus.EmptyRows = true;
            this.c1Grid_SOskus.ExtendRightColumn = true;
            this.c1Grid_SOskus.GroupByCaption = "Drag a column header here to group by that column";
            this.c1Grid_SOskus.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid_SOskus.Images"))));
            this.c1Grid_SOskus.Location = new System.Drawing.Point(6, 19);
            this.c1Grid_SOskus.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
            this.c1Grid_SOskus.Name = "c1Grid_SOskus";
            this.c1Grid_SOskus.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1Grid_SOskus.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1Grid_SOskus.PreviewInfo.ZoomFactor = 75;
            this.c1Grid_SOskus.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1Grid_SOskus.PrintInfo.PageSettings")));
            this.c1Grid_SOskus.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Grid_SOskus.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.None;
            this.c1Grid_SOskus.Size = new System.Drawing.Size(223, 212);
            this.c1Grid_SOskus.TabAcrossSplits = true;
            this.c1Grid_SOskus.TabAction = C1.Win.C1TrueDBGrid.TabActionEnum.ColumnNavigation;
            this.c1Grid_SOskus.TabIndex = 39;
            this.c1Grid_SOskus.Text = "c1TrueDBGrid1";
            this.c1Grid_SOskus.WrapCellPointer = true;
            this.c1Grid_SOskus.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.c1Grid_SOskus_RowColChange);
            this.c1Grid_SOskus.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid_SOskus_UnboundColumnFetch);
            this.c1Grid_SOskus.PropBag = resources.GetString("c1Grid_SOskus.PropBag");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.c1Grid_3rdPartySkus);
            this.groupBox2.Location = new System.Drawing.Point(274, 28);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(393, 245);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "3rd Party Skus assigned to Special Order Sku";
            // 
            // c1Grid_3rdPartySkus
            // 
            this.c1Grid_3rdPartySkus.AllowColSelect = false;
            this.c1Grid_3rdPartySkus.AllowFilter = false;
            this.c1Grid_3rdPartySkus.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1Grid_3rdPartySkus.AllowSort = false;
            this.c1Grid_3rdPartySkus.AlternatingRows = true;
            this.c1Grid_3rdPartySkus.EmptyRows = true;
            this.c1Grid_3rdPartySkus.ExtendRightColumn = true;
            this.c1Grid_3rdPartySkus.GroupByCaption = "Drag a column header here to group by that column";
            this.c1Grid_3rdPartySkus.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid_3rdPartySkus.Images"))));
            this.c1Grid_3rdPartySkus.Location = new System.Drawing.Point(25, 19);
            this.c1Grid_3rdPartySkus.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
            this.c1Grid_3rdPartySkus.Name = "c1Grid_3rdPartySkus";
            this.c1Grid_3rdPartySkus.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1Grid_3rdPartySkus.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1Grid_3rdPartySkus.PreviewInfo.ZoomFactor = 75;
            this.c1Grid_3rdPartySkus.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1Grid_3rdPartySkus.PrintInfo.PageSettings")));
            this.c1Grid_3rdPartySkus.Size = new System.Drawing.Size(362, 212);
            this.c1Grid_3rdPartySkus.TabAcrossSplits = true;
            this.c1Grid_3rdPartySkus.TabAction = C1.Win.C1TrueDBGrid.TabActionEnum.ColumnNavigation;
            this.c1Grid_3rdPartySkus.TabIndex = 40;
            this.c1Grid_3rdPartySkus.Text = "c1TrueDBGrid1";
            this.c1Grid_3rdPartySkus.WrapCellPointer = true;
            this.c1Grid_3rdPartySkus.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid_3rdPartySkus_UnboundColumnFetch);
            this.c1Grid_3rdPartySkus.PropBag = resources.GetString("c1Grid_3rdPartySkus.PropBag");
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose});
            this.statusStrip1.Location = new System.Drawing.Point(0, 283);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(679, 22);
            this.statusStrip1.TabIndex = 35;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsBtnClose
            // 
            this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
            this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnClose.Image")));
            this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnClose.Name = "tsBtnClose";
            this.tsBtnClose.ShowDropDownArrow = false;
            this.tsBtnClose.Size = new System.Drawing.Size(37, 20);
            this.tsBtnClose.Text = "Close";
            this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSave,
            this.btnNew,
            this.btnDelete});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(679, 25);
            this.toolStrip1.TabIndex = 38;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 22);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnNew
            // 
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Margin = new System.Windows.Forms.Padding(25, 1, 0, 2);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 22);
            this.btnNew.Text = "New ";
            this.btnNew.ToolTipText = "New record ";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // frmEditor_SOproducts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(679, 305);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grpSOskus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditor_SOproducts";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Special Order Products";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditor_SOproducts_FormClosing);
            this.Load += new System.EventHandler(this.frmEditor_SOproducts_Load);
            this.grpSOskus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid_SOskus)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid_3rdPartySkus)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion CLASS_GENERATED_CODE
    }
}
