/*
 * Edits the door rate rows of one kit: each row is a size range (MinSize to MaxSize) with four
 * rate values (Assembly, CNC, Painting, Sanding). The rows are held in an in-memory DataSet. On
 * load the form creates three tables and binds the grid to the display table "tblGrid". It then
 * loads the kit's rows from the database into the working table "tblKitDoorRates" and copies the
 * visible ones into tblGrid. Grid edits, New, Copy and Delete change only the working table,
 * recording each row's state in its UpdateStatus column (0 loaded, 1 new, 2 edited, 3 deleted),
 * and then rebuild tblGrid. When the form closes with the modified flag set, Save turns those
 * states into INSERT, UPDATE and DELETE statements keyed by UID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace Zenvono.QG
{
    /// <summary>
    /// Dialog form that must be constructed with a kit id and a kit lookup table; no data is read
    /// until its Load event fires.
    /// </summary>
    public class frmEditor_KitDoorRates : Form
    {
        #region "Constants"

        private const string MSG_TITLE = "fKitDR";

        #endregion

        #region "Global Variables"

        /// <summary>
        /// Set by every editing path, cleared on load and at the end of a Save that threw nothing;
        /// FormClosing reads it to decide whether Save runs at all.
        /// </summary>
        private bool m_RecordsModifiedYN;

        /// <summary>
        /// Kit being edited: it filters the load query and the grid rebuild, and it is written into
        /// KitID of every new or copied row.
        /// </summary>
        private int m_iKitID;
        /// <summary>
        /// Last UID handed out, seeded from MAX(UID) across the whole database table and
        /// incremented before each use, so with a maximum of 41 the next new row gets 42 and the
        /// one after 43.
        /// </summary>
        private int m_iNextAvailableUID;

        /// <summary>
        /// Scratch strings shared by all methods; each method overwrites them before use, so they
        /// carry nothing from one call to the next.
        /// </summary>
        private string m_strMsg;
        private string m_strExpr;
        private string m_strSort;
        private string m_strSQL;

        /// <summary>
        /// Kit lookup table supplied by the caller; GetKitID and GetKitName filter it on its Name
        /// and UID columns and read column 0 as the id and column 1 as the name.
        /// </summary>
        private DataTable m_objTable_Kits;

        private Misc objMisc;
        /// <summary>
        /// Holds tblKitDoorRates (the working copy, whose column 8 is UpdateStatus),
        /// tblKitDoorRates_Src (staging for Copy) and tblGrid (what the grid shows).
        /// </summary>
        private DataSet m_objDS;

        #endregion

        #region "Windows Form Designer generated code"

        private IContainer components;
        private StatusStrip statusStrip1;
        private ToolStripDropDownButton tsBtnClose;
        private ToolStripStatusLabel lbl1;
        /// <summary>
        /// Bound to tblGrid; the handlers below find its columns by caption, so renaming a caption
        /// in the designer breaks the matching switch cases.
        /// </summary>
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1Grid;
        private ToolStrip toolStrip1;
        private ToolStripButton btnNew;
        private ToolStripButton btnDelete;
        private ToolStripButton btnCopy;

        #endregion

        #region "Constructor"

        /// <summary>
        /// Only stores the arguments; tables, binding and database reads happen later in the Load
        /// handler.
        /// </summary>
        public frmEditor_KitDoorRates(int iKitID, DataTable objTable_Kits)
        {
            // This call is required by the designer.
            InitializeComponent();

            objMisc = new Misc();
            m_objDS = new DataSet();

            m_iKitID = iKitID;
            m_objTable_Kits = objTable_Kits;
        }

        #endregion

        #region "Event Handlers"

        private void frmEditor_KitDoorRates_Load(object sender, EventArgs e)
        {
            // Reset before Populate reseeds it; if the database table is empty, MAX returns no
            // value, the counter stays 0 and the first new UID is 1.
            m_iNextAvailableUID = 0;

            // The order matters: Bind reads Tables["tblGrid"], so the tables must exist first, and
            // UpdateGrid copies from the working table, so Populate must have filled it.
            CreateTables();
            Bind();
            Populate();
            UpdateGrid();

            //publish flag
            m_RecordsModifiedYN = false;
        }

        private void frmEditor_KitDoorRates_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving is automatic with no prompt, and the close still proceeds if Save fails,
            // because Save reports its own errors and e.Cancel is never set here.
            if (m_RecordsModifiedYN)
            {
                Save();
            }
        }

        private void tsBtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            Record_New();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            Record_Copy();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Record_Delete();
        }

        #endregion

        #region "<<< THE C1TRUEDBGRID LIVES HERE >>>"

        /// <summary>
        /// Pushes one edited cell into both tblGrid and the working table, where UpdateRecord also
        /// marks the row as edited.
        /// </summary>
        private void c1Grid_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            double dValue = 0;

            string strTableName = "tblGrid";

            int iUID;

            try
            {
                // No rows means nothing to update.
                if (m_objDS.Tables[strTableName].Rows.Count == 0)
                {
                    return;
                }

                // The grid's current row can lie past the end of tblGrid, for example on one of
                // the empty rows the grid shows (EmptyRows), so there is no data row to write to.
                if (m_objDS.Tables[strTableName].Rows.Count < (c1Grid.Row + 1))
                {
                    return;
                }

                // A cancelled edit is un-cancelled and the column gets its old value back; the
                // switch below then reads the column value and writes it into the tables and
                // through UpdateRecord.
                if (e.Cancel)
                {
                    e.Cancel = false;
                    c1Grid.Columns[e.ColIndex].Value = e.OldValue;
                }

                // UID is column 0 of tblGrid at the grid's current row index, which assumes the
                // grid shows tblGrid rows in their stored order.
                iUID = Convert.ToInt32(m_objDS.Tables[strTableName].Rows[c1Grid.Row][0].ToString());

                switch (c1Grid.Columns[e.ColIndex].Caption)
                {
                    case "Min Size":
                        dValue = Convert.ToDouble(c1Grid.Columns["Min Size"].Value.ToString());
                        m_objDS.Tables[strTableName].Rows[c1Grid.Row][1] = dValue;
                        UpdateRecord(iUID, 2, dValue);
                        break;

                    case "Max Size":
                        dValue = Convert.ToDouble(c1Grid.Columns["Max Size"].Value.ToString());
                        m_objDS.Tables[strTableName].Rows[c1Grid.Row][2] = dValue;
                        UpdateRecord(iUID, 3, dValue);
                        break;

                    case "Assembly":
                        dValue = Convert.ToDouble(c1Grid.Columns["Assembly"].Value.ToString());
                        m_objDS.Tables[strTableName].Rows[c1Grid.Row][3] = dValue;
                        UpdateRecord(iUID, 4, dValue);
                        break;

                    case "CNC":
                        dValue = Convert.ToDouble(c1Grid.Columns["CNC"].Value.ToString());
                        m_objDS.Tables[strTableName].Rows[c1Grid.Row][4] = dValue;
                        UpdateRecord(iUID, 5, dValue);
                        break;

                    case "Painting":
                        dValue = Convert.ToDouble(c1Grid.Columns["Painting"].Value.ToString());
                        m_objDS.Tables[strTableName].Rows[c1Grid.Row][5] = dValue;
                        UpdateRecord(iUID, 6, dValue);
                        break;

                    case "Sanding":
                        dValue = Convert.ToDouble(c1Grid.Columns["Sanding"].Value.ToString());
                        m_objDS.Tables[strTableName].Rows[c1Grid.Row][6] = dValue;
                        UpdateRecord(iUID, 7, dValue);
                        break;

                }

                // Repaints so the unbound columns are fetched again from the updated tblGrid.
                c1Grid.Refresh();

                //publish flag
                m_RecordsModifiedYN = true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fKitDR:c1g BCU", true, true);
            }
        }

        /// <summary>
        /// Supplies display text for the grid's unbound columns, reading tblGrid row e.Row at the
        /// same column offsets (1 to 6) used in BeforeColUpdate.
        /// </summary>
        private void c1Grid_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            string strTableName = "tblGrid";

            try
            {
                switch (c1Grid.Columns[e.Col].Caption)
                {
                    case "Min Size":
                        e.Value = m_objDS.Tables[strTableName].Rows[e.Row].ItemArray[1].ToString();
                        break;

                    case "Max Size":
                        e.Value = m_objDS.Tables[strTableName].Rows[e.Row].ItemArray[2].ToString();
                        break;

                    case "Assembly":
                        e.Value = m_objDS.Tables[strTableName].Rows[e.Row].ItemArray[3].ToString();
                        break;

                    case "CNC":
                        e.Value = m_objDS.Tables[strTableName].Rows[e.Row].ItemArray[4].ToString();
                        break;

                    case "Painting":
                        e.Value = m_objDS.Tables[strTableName].Rows[e.Row].ItemArray[5].ToString();
                        break;

                    case "Sanding":
                        e.Value = m_objDS.Tables[strTableName].Rows[e.Row].ItemArray[6].ToString();
                        break;

                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fKitDR:c1g UCF", true, true);
            }
        }

        #endregion

        #region "*** UTILITY FUNCTIONS ***"

        /// <summary>
        /// Requires CreateTables to have run; otherwise Tables["tblGrid"] is null and the resulting
        /// exception is only displayed.
        /// </summary>
        private void Bind()
        {
            string strTable = "";

            try
            {
                strTable = "tblGrid";
                c1Grid.SetDataBinding(m_objDS, m_objDS.Tables[strTable].TableName, true);
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fKitDR:B", true, true);
            }
        }

        /// <summary>
        /// Removes all rows; an unknown table name throws on the null table and is reported.
        /// </summary>
        private void ClearTable(string strTableName)
        {
            try
            {
                m_objDS.Tables[strTableName].Rows.Clear();
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fKitDR:ClrT", true, true);
            }
        }

        /// <summary>
        /// Each table is created only when absent, so a repeated call leaves existing tables and
        /// their rows alone. The rest of the class reads columns by position, so the column order
        /// here must not change.
        /// </summary>
        private void CreateTables()
        {
            DataTable objTable;

            try
            {
                if (m_objDS.Tables["tblKitDoorRates_Src"] == null)
                {
                    // Mirrors the database columns; Record_Copy loads the chosen source kit's rows
                    // into it.
                    objTable = new DataTable("tblKitDoorRates_Src");

                    objTable.Columns.Add(new DataColumn("UID", typeof(int)));
                    objTable.Columns.Add(new DataColumn("KitID", typeof(int)));
                    objTable.Columns.Add(new DataColumn("MinSize", typeof(double)));
                    objTable.Columns.Add(new DataColumn("MaxSize", typeof(double)));
                    objTable.Columns.Add(new DataColumn("Assembly", typeof(double)));
                    objTable.Columns.Add(new DataColumn("CNC", typeof(double)));
                    objTable.Columns.Add(new DataColumn("Painting", typeof(double)));
                    objTable.Columns.Add(new DataColumn("Sanding", typeof(double)));
                    m_objDS.Tables.Add(objTable);
                }


                if (m_objDS.Tables["tblKitDoorRates"] == null)
                {
                    // Same columns plus UpdateStatus at position 8, which exists only in memory:
                    // Populate sets it to 0 after loading and Save's INSERT writes just the first
                    // eight values.
                    objTable = new DataTable("tblKitDoorRates");

                    objTable.Columns.Add(new DataColumn("UID", typeof(int)));
                    objTable.Columns.Add(new DataColumn("KitID", typeof(int)));
                    objTable.Columns.Add(new DataColumn("MinSize", typeof(double)));
                    objTable.Columns.Add(new DataColumn("MaxSize", typeof(double)));
                    objTable.Columns.Add(new DataColumn("Assembly", typeof(double)));
                    objTable.Columns.Add(new DataColumn("CNC", typeof(double)));
                    objTable.Columns.Add(new DataColumn("Painting", typeof(double)));
                    objTable.Columns.Add(new DataColumn("Sanding", typeof(double)));
                    //update control
                    objTable.Columns.Add(new DataColumn("UpdateStatus", typeof(int)));
                    m_objDS.Tables.Add(objTable);
                }


                if (m_objDS.Tables["tblGrid"] == null)
                {
                    // Display copy without KitID and UpdateStatus, which is why its columns sit
                    // one position left of the working table's.
                    objTable = new DataTable("tblGrid");

                    objTable.Columns.Add(new DataColumn("UID", typeof(int)));
                    objTable.Columns.Add(new DataColumn("MinSize", typeof(double)));
                    objTable.Columns.Add(new DataColumn("MaxSize", typeof(double)));
                    objTable.Columns.Add(new DataColumn("Assembly", typeof(double)));
                    objTable.Columns.Add(new DataColumn("CNC", typeof(double)));
                    objTable.Columns.Add(new DataColumn("Painting", typeof(double)));
                    objTable.Columns.Add(new DataColumn("Sanding", typeof(double)));
                    m_objDS.Tables.Add(objTable);
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fKitDR:CT", true, true);
            }
        }

        /// <summary>
        /// Builds a Select filter with single quotes doubled so names containing quotes still
        /// parse; for example Oak 'Classic' becomes 'Oak ''Classic'''. Returns the id of the last
        /// matching row, or 0 when none match or the filter fails.
        /// </summary>
        private int GetKitID(string strName)
        {
            int iID = 0;

            try
            {
                m_strExpr = "Name = '" + (strName ?? string.Empty).Replace("'", "''") + "'";
                DataRow[] objFoundRows = m_objTable_Kits.Select(m_strExpr);
                foreach (DataRow drwData in objFoundRows)
                {
                    iID = (int)drwData[0];
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fKitDR:GKID", true, true);
            }

            return iID;
        }

        /// <summary>
        /// Returns column 1 of the last kit row whose UID equals iID, or an empty string when none
        /// match.
        /// </summary>
        private string GetKitName(int iID)
        {
            string strName = "";

            try
            {
                m_strExpr = "UID = " + iID;
                DataRow[] objFoundRows = m_objTable_Kits.Select(m_strExpr);
                foreach (DataRow drwData in objFoundRows)
                {
                    strName = drwData[1].ToString();
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fKitDR:GKN", true, true);
            }

            return strName;
        }

        /// <summary>
        /// Seeds the UID counter, then replaces the working table's contents with this kit's
        /// database rows and marks each of them as loaded (0).
        /// </summary>
        private void Populate()
        {
            int iProcess = 1;
            string strTable = "";

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                object objValue;
                clsDB_SQL objSQL = new clsDB_SQL();

                //get next available UID
                m_strSQL = "SELECT MAX (UID) FROM tblKitDoorRates";
                objValue = objSQL.GetValue(m_strSQL);
                // MAX over an empty table yields DBNull, in which case the counter keeps its
                // current value.
                if (!((objValue == Convert.DBNull) || (objValue == null)))
                {
                    m_iNextAvailableUID = Convert.ToInt32(objValue.ToString());
                }

                //Door Type Control
                strTable = "tblKitDoorRates";
                ClearTable(strTable);
                m_strSQL = "SELECT * FROM " + strTable;
                m_strSQL += " WHERE KitID = " + m_iKitID;
                // A load failure is reported, but the loop below still runs over whatever rows the
                // table holds.
                if (!objSQL.PopulateTable(m_strSQL, strTable, m_objDS))
                {
                    m_strMsg = "Error on Process #" + iProcess;
                    objMisc.displayMessage(m_strMsg, "fKitDR:PoP", true, true);
                }

                foreach (DataRow objRow in m_objDS.Tables[strTable].Rows)
                {
                    // Status 0 matters: UpdateRecord only promotes 0 to 2, so rows added in this
                    // session keep status 1 and are still inserted rather than updated.
                    objRow[8] = 0;
                }
            }
            catch (Exception ex)
            {
                m_strMsg = ex.Message + "\nerror on Process" + iProcess;
                objMisc.displayMessage(m_strMsg, "fKitDR:PoP", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Replaces this kit's rates with copies of another kit's. It confirms with the user, lists
        /// the distinct kit ids that have rates, maps them to names and lets the user pick one. It
        /// then marks the current rows deleted and appends the chosen kit's rows under new UIDs
        /// with status 1.
        /// </summary>
        private void Record_Copy()
        {
            int iNewID;
            int iCounter = 0;

            string strKitName;
            string strTable = "tblKitDoorRates";

            ArrayList objTempList1 = new ArrayList();
            ArrayList objTempList2 = new ArrayList();
            ArrayList objTempList3 = new ArrayList();

            DataRow[] objFoundRows;
            DataRow objNewRow;

            try
            {
                //warn user
                m_strMsg = "This operation will Replace existing records";
                m_strMsg += "\n\nPress YES to Continue";
                m_strMsg += "\nPress NO to Cancel operation";

                DialogResult dlgResult = MessageBox.Show(m_strMsg, "Copy", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.No)
                {
                    return;
                }

                clsDB_SQL objSQL = new clsDB_SQL();
                m_strSQL = "SELECT KitID FROM tblKitDoorRates";
                m_strSQL += " ORDER BY KitID ASC";
                // Fills objTempList2 with every KitID in the rates table; ascending order puts
                // duplicates next to each other, which the loop below depends on.
                if (!objSQL.PopulateArray1D(m_strSQL, objTempList2))
                {
                    m_strMsg = "Error on Process #1\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, "fKitDR:Copy", true, true);
                    return;
                }


                //make sure the array list
                //contains only unique numbers
                foreach (object objItem in objTempList2)
                {
                    iNewID = Convert.ToInt32(objItem.ToString());
                    // Keeps an id only when it differs from the last kept one and is positive, so
                    // 3, 3, 5, 5, 7 becomes 3, 5, 7; the current kit can appear in the list too.
                    if ((iNewID > 0) && (iNewID != iCounter))
                    {
                        objTempList1.Add(iNewID);
                        iCounter = iNewID;
                    }
                }

                foreach (int iID in objTempList1)
                {
                    strKitName = GetKitName(iID);
                    // Ids with no row in the kits table are dropped from the choice list.
                    if (!string.IsNullOrEmpty(strKitName))
                    {
                        objTempList3.Add(strKitName);
                    }
                }

                if (objTempList3.Count == 0)
                {
                    m_strMsg = "No records have been\nassigned to any Kits.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Copy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string strSelectedKit = objMisc.displayListbox("Kits with Rates", objTempList3);
                // A null or empty choice ends the copy before any row changes.
                if (string.IsNullOrEmpty(strSelectedKit))
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                //remove existig records
                m_strExpr = "KitID = " + m_iKitID;
                // Rows are marked 3 rather than removed so Save can issue DELETE statements for
                // them; UpdateGrid's "UpdateStatus < 3" filter hides them meanwhile. Rows added
                // this session and not yet saved are marked the same way.
                objFoundRows = m_objDS.Tables[strTable].Select(m_strExpr);
                foreach (DataRow objRow in objFoundRows)
                {
                    objRow[8] = 3;
                }


                // iNewID is reused here to hold the source kit's id; a name missing from the kits
                // table gives 0.
                iNewID = GetKitID(strSelectedKit);
                // Cleared so rows staged by an earlier copy are not appended again.
                m_objDS.Tables["tblKitDoorRates_Src"].Clear();

                m_strSQL = "SELECT * FROM tblKitDoorRates";
                m_strSQL += " WHERE KitID = " + iNewID;
                m_strSQL += " ORDER BY MinSize ASC ";
                if (!objSQL.PopulateTable(m_strSQL, "tblKitDoorRates_Src", m_objDS))
                {
                    m_strMsg = "Error on Process #2\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, "fKitDR:Copy", true, true);
                    return;
                }

                foreach (DataRow objRow1 in m_objDS.Tables["tblKitDoorRates_Src"].Rows)
                {
                    // Each copied row gets the next UID and this kit's id, takes columns 2 to 7
                    // from the source row, and gets status 1 so Save inserts it.
                    m_iNextAvailableUID += 1;
                    objNewRow = m_objDS.Tables[strTable].NewRow();

                    objNewRow[0] = m_iNextAvailableUID;
                    objNewRow[1] = m_iKitID;
                    objNewRow[2] = objRow1[2];
                    objNewRow[3] = objRow1[3];
                    objNewRow[4] = objRow1[4];
                    objNewRow[5] = objRow1[5];
                    objNewRow[6] = objRow1[6];
                    objNewRow[7] = objRow1[7];
                    objNewRow[8] = 1;

                    m_objDS.Tables[strTable].Rows.Add(objNewRow);
                }

                UpdateGrid();

                //publish flag
                m_RecordsModifiedYN = true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fKitDR:RC", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes the selected grid rows. Their UIDs are collected before any deletion, and both
        /// tables are then matched by UID rather than by row index.
        /// </summary>
        private void Record_Delete()
        {
            string strTable = "tblGrid";

            ArrayList objList = new ArrayList();

            DataRow[] objFoundRows;

            try
            {
                if (c1Grid.SelectedRows.Count == 0)
                {
                    m_strMsg = "No records selected.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Delete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                int iUID;
                // SelectedRows holds grid row indexes, used here directly as tblGrid row indexes;
                // deleting first would shift those indexes.
                foreach (int i in c1Grid.SelectedRows)
                {
                    iUID = (int)m_objDS.Tables[strTable].Rows[i][0];
                    objList.Add(iUID);
                }

                foreach (int iUID1 in objList)
                {
                    m_strExpr = "UID = " + iUID1;
                    objFoundRows = m_objDS.Tables[strTable].Select(m_strExpr);
                    foreach (DataRow drwData in objFoundRows)
                    {
                        // Removes the row from the display table; the UpdateGrid call below
                        // rebuilds tblGrid from the working table anyway.
                        drwData.Delete();
                    }

                    m_strExpr = "UID = " + iUID1;
                    objFoundRows = m_objDS.Tables["tblKitDoorRates"].Select(m_strExpr);
                    foreach (DataRow drwData in objFoundRows)
                    {
                        // Marked 3 so Save deletes it from the database and UpdateGrid stops
                        // showing it.
                        drwData[8] = 3;
                    }
                }

                UpdateGrid();

                //publish flag
                m_RecordsModifiedYN = true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fKitDR:RD", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks for the two sizes and adds a row with every rate set to 1.0 and status 1. A dialog
        /// result of -1 means cancel, so -1 can never be entered as a size.
        /// </summary>
        private void Record_New()
        {
            double dMinSize = 0;
            double dMaxSize = 0;
            double dAssembly = 1.0;
            double dCNC = 1.0;
            double dPainting = 1.0;
            double dSanding = 1.0;

            string strTable = "tblKitDoorRates";

            try
            {
                dMinSize = objMisc.displayNumericDialogbox("Enter Minimum Size", false);
                if (dMinSize == -1)
                {
                    return;
                }

                dMaxSize = objMisc.displayNumericDialogbox("Enter Maximum Size", false);
                if (dMaxSize == -1)
                {
                    return;
                }

                //get next available id
                m_iNextAvailableUID += 1;

                // The counter was incremented first, so this row takes the UID one above the
                // previous highest.
                DataRow objNewRow = m_objDS.Tables[strTable].NewRow();
                objNewRow[0] = m_iNextAvailableUID;
                objNewRow[1] = m_iKitID;
                objNewRow[2] = dMinSize;
                objNewRow[3] = dMaxSize;
                objNewRow[4] = dAssembly;
                objNewRow[5] = dCNC;
                objNewRow[6] = dPainting;
                objNewRow[7] = dSanding;
                objNewRow[8] = 1;

                m_objDS.Tables[strTable].Rows.Add(objNewRow);
                UpdateGrid();

                //publish flag
                m_RecordsModifiedYN = true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fKitDR:RN", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes the working table's changes in three passes chosen by UpdateStatus: 1 inserts, 2
        /// updates, 3 deletes. All numbers go through the invariant culture, so 1.5 is written as
        /// 1.5 and never as 1,5 whatever the machine's locale.
        /// </summary>
        private void Save()
        {
            int iProcess = 1;

            string strTable = "tblKitDoorRates";

            DataRow[] objFoundRows;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                clsDB_SQL objSQL = new clsDB_SQL();

                #region "New Records - STEP 1"

                m_strExpr = "UpdateStatus = 1";
                // Rows with status 1 are new or copied in this session.
                objFoundRows = m_objDS.Tables[strTable].Select(m_strExpr);

                int iUID;
                int iKitID;

                double dMinSize;
                double dMaxSize;
                double dAssembly;
                double dCNC;
                double dPainting;
                double dSanding;

                foreach (DataRow objRow in objFoundRows)
                {
                    iUID = (int)objRow[0];
                    iKitID = (int)objRow[1];
                    dMinSize = (double)objRow[2];
                    dMaxSize = (double)objRow[3];
                    dAssembly = (double)objRow[4];
                    dCNC = (double)objRow[5];
                    dPainting = (double)objRow[6];
                    dSanding = (double)objRow[7];

                    // Deleting by UID before the insert means a database row that already has this
                    // UID is replaced rather than duplicated.
                    m_strSQL = "DELETE FROM tblKitDoorRates ";
                    m_strSQL += " WHERE tblKitDoorRates.UID = " + iUID;

                    objSQL.ExecuteNonQuery(m_strSQL);

                    // The INSERT names no columns, so the database table's column order must be
                    // UID, KitID, MinSize, MaxSize, Assembly, CNC, Painting, Sanding, matching the
                    // values below.
                    m_strSQL = "INSERT INTO tblKitDoorRates ";
                    m_strSQL += "VALUES (";
                    m_strSQL += iUID + ", ";
                    m_strSQL += iKitID + ", ";
                    m_strSQL += dMinSize.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += dMaxSize.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += dAssembly.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += dCNC.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += dPainting.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += dSanding.ToString(CultureInfo.InvariantCulture);
                    m_strSQL += ")";

                    objSQL.ExecuteNonQuery(m_strSQL);
                }
                #endregion

                iProcess += 1;

                #region "Updated Records - STEP 2"

                m_strExpr = "UpdateStatus = 2";
                // Rows with status 2 were loaded and then edited; every field is written back,
                // matched on UID.
                objFoundRows = m_objDS.Tables[strTable].Select(m_strExpr);
                foreach (DataRow objRow in objFoundRows)
                {
                    iUID = (int)objRow[0];
                    iKitID = (int)objRow[1];
                    dMinSize = (double)objRow[2];
                    dMaxSize = (double)objRow[3];
                    dAssembly = (double)objRow[4];
                    dCNC = (double)objRow[5];
                    dPainting = (double)objRow[6];
                    dSanding = (double)objRow[7];

                    m_strSQL = "UPDATE tblKitDoorRates SET ";
                    m_strSQL += "KitID = " + iKitID + ", ";
                    m_strSQL += "MinSize = " + dMinSize.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += "MaxSize = " + dMaxSize.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += "Assembly = " + dAssembly.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += "CNC = " + dCNC.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += "Painting = " + dPainting.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += "Sanding = " + dSanding.ToString(CultureInfo.InvariantCulture);
                    m_strSQL += " WHERE tblKitDoorRates.UID = " + iUID;

                    objSQL.ExecuteNonQuery(m_strSQL);
                }
                #endregion

                iProcess += 1;

                #region "Deleted Records - STEP 3"

                m_strExpr = "UpdateStatus = 3";
                // Rows with status 3 are deleted from the database and then removed from the
                // working table.
                objFoundRows = m_objDS.Tables[strTable].Select(m_strExpr);
                foreach (DataRow objRow in objFoundRows)
                {
                    iUID = (int)objRow[0];

                    m_strSQL = "DELETE FROM tblKitDoorRates ";
                    m_strSQL += " WHERE tblKitDoorRates.UID = " + iUID;

                    objSQL.ExecuteNonQuery(m_strSQL);

                    // Marks the in-memory row deleted; the AcceptChanges call below removes it
                    // from the table.
                    objRow.Delete();
                }
                #endregion

                // Commits the row deletions above; an exception in any pass skips this and leaves
                // the modified flag set.
                m_objDS.Tables[strTable].AcceptChanges();

                //publish flag
                m_RecordsModifiedYN = false;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fKitDR:Sv", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds tblGrid from this kit's working rows whose status is below 3, sorted by MinSize
        /// ascending, leaving out KitID and UpdateStatus. For example, rows with MinSize 30 (status
        /// 0), 10 (status 1) and 20 (status 3) show as 10 then 30.
        /// </summary>
        private void UpdateGrid()
        {
            string strTable = "tblGrid";

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Cleared first, so rows hidden since the last rebuild disappear from the grid.
                ClearTable(strTable);

                m_strExpr = "UpdateStatus < 3";
                m_strExpr += " AND KitID = " + m_iKitID;

                m_strSort = "MinSize ASC";
                DataRow objNewRow;
                DataRow[] objFoundRows = m_objDS.Tables["tblKitDoorRates"].Select(m_strExpr, m_strSort);
                foreach (DataRow objRow in objFoundRows)
                {
                    objNewRow = m_objDS.Tables[strTable].NewRow();
                    objNewRow[0] = objRow[0];
                    objNewRow[1] = objRow[2];
                    objNewRow[2] = objRow[3];
                    objNewRow[3] = objRow[4];
                    objNewRow[4] = objRow[5];
                    objNewRow[5] = objRow[6];
                    objNewRow[6] = objRow[7];
                    m_objDS.Tables[strTable].Rows.Add(objNewRow);
                }

                m_objDS.Tables[strTable].EndLoadData();
                // Repaints so UnboundColumnFetch reads the new rows.
                c1Grid.Refresh();
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fKitDR:UG", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets column iCol on the working row with this UID. Status changes only from 0 to 2, so a
        /// new row (1) stays an insert; deleted rows (3) are hidden from the grid and are not
        /// edited through it.
        /// </summary>
        private void UpdateRecord(int iUID, int iCol, object objValue)
        {
            string strTable = "tblKitDoorRates";

            try
            {
                m_strExpr = "UID = " + iUID;
                DataRow[] objFoundRows = m_objDS.Tables[strTable].Select(m_strExpr);
                foreach (DataRow drwData in objFoundRows)
                {
                    drwData[iCol] = objValue;

                    int iStatus;
                    iStatus = (int)drwData[8];
                    if (iStatus == 0)
                    {
                        drwData[8] = 2;
                    }
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fKitDR:UR", true, true);
            }
        }
        #endregion

        #region "Dispose"

        /// <summary>
        /// Releases the designer's component container before the base form's disposal.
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
        /// Designer layout: it wires the Load, FormClosing, button and grid handlers used above,
        /// and the grid's columns and captions come from the PropBag resource string; the status
        /// label says the rates are per-minute costs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_KitDoorRates));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.lbl1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.c1Grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.lbl1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 235);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(486, 22);
            this.statusStrip1.TabIndex = 73;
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
            // lbl1
            // 
            this.lbl1.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(156, 17);
            this.lbl1.Text = "Rates based on Cost/Minute";
            // 
            // c1Grid
            // 
            this.c1Grid.AlternatingRows = true;
            this.c1Grid.EmptyRows = true;
            this.c1Grid.ExtendRightColumn = true;
            this.c1Grid.GroupByCaption = "Drag a column header here to group by that column";
            this.c1Grid.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid.Images"))));
            this.c1Grid.Location = new System.Drawing.Point(12, 28);
            this.c1Grid.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.FloatingEditor;
            this.c1Grid.Name = "c1Grid";
            this.c1Grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1Grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1Grid.PreviewInfo.ZoomFactor = 75D;
            this.c1Grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1Grid.PrintInfo.PageSettings")));
            this.c1Grid.Size = new System.Drawing.Size(462, 201);
            this.c1Grid.TabIndex = 74;
            this.c1Grid.Text = "c1TrueDBGrid1";
            this.c1Grid.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1Grid_BeforeColUpdate);
            this.c1Grid.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid_UnboundColumnFetch);
            this.c1Grid.PropBag = resources.GetString("c1Grid.PropBag");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnCopy,
            this.btnDelete});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(486, 25);
            this.toolStrip1.TabIndex = 90;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnNew
            // 
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 22);
            this.btnNew.Text = "New";
            this.btnNew.ToolTipText = "New Record";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Margin = new System.Windows.Forms.Padding(25, 1, 0, 2);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(23, 22);
            this.btnCopy.Text = "Copy";
            this.btnCopy.ToolTipText = "Import Records";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Margin = new System.Windows.Forms.Padding(75, 1, 0, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.ToolTipText = "Delete Record";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // frmEditor_KitDoorRates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(486, 257);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.c1Grid);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditor_KitDoorRates";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Door Rates";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditor_KitDoorRates_FormClosing);
            this.Load += new System.EventHandler(this.frmEditor_KitDoorRates_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
