/*
 * Edits the list of extra products that are added to a quote whenever data is imported from a
 * given third-party app, keeping a working copy in a private DataSet until it is saved. On load,
 * the form reads the saved rows from the database into tblImportExtraProducts, tags each with an
 * UpdateStatus of 0, and copies the visible ones into tblGrid, which the grid is bound to. New,
 * edit and delete actions change the master table and its status codes (0 original, 1 new, 2
 * edited, 3 deleted), then rebuild tblGrid. Save replays those codes as SQL statements, and
 * closing the form saves automatically if anything changed. Each method catches its own exceptions
 * and reports them through objMisc.displayMessage, with a short suffix on the title that names the
 * method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
    public partial class frmEditor_ImportExtraProducts : Form
    {
        #region Declarations
        
        /// <summary>
        /// Prefix for the titles of error messages; each handler appends its own tag, such as ":RD"
        /// or ":Sv", so a message shows which method failed.
        /// </summary>
        private const string MSG_TITLE = "fIEP";
        /// <summary>
        /// Set by every change to the data and cleared by Load and by a successful Save; the
        /// FormClosing handler reads it to decide whether to save.
        /// </summary>
        private bool m_RecordsModifiedYN;
        /// <summary>
        /// Holds the highest UID handed out so far. Populate seeds it from MAX(UID) in the
        /// database, and Record_New increments it before each use, so if the maximum is 7 the next
        /// new row gets 8.
        /// </summary>
        private int m_iNextAvailableUID = 0;
        private string m_strMsg;
        /// <summary>
        /// Shared filter string that is rewritten by Delete, New, Save, UpdateGrid and UpdateRecord
        /// before each Select, so its value is meaningful only right after it is set.
        /// </summary>
        private string m_strExpr;
        private string m_strSort;
        private string m_strSQL;

        //Class Level Objects
        private Misc objMisc;
        private ArrayList m_objAL_3PApps;
        private DataTable m_objTable_Products;
        private DataSet m_objDS;
        /// <summary>
        /// Shared data object passed in by the caller; its dsData supplies the tblImportSchema and
        /// tblProducts tables that Record_New offers for selection.
        /// </summary>
        private clsData m_objData;

        #endregion

        #region Events
        /// <summary>
        /// Creates only an empty DataSet; the tables inside it are built later, in the Load
        /// handler.
        /// </summary>
        public frmEditor_ImportExtraProducts(clsData objData)
        {
            InitializeComponent();
            
            objMisc = new Misc();
            m_objDS = new System.Data.DataSet();

            //SET TO CLASS LEVEL OBJECT (PASS BY REF!)
            m_objData = objData;
        }

        private void frmEditor_ImportExtraProducts_Load(object sender, EventArgs e)
        {
            //INIT
            m_iNextAvailableUID = 0;

            // Order matters: Bind looks up tblGrid, so CreateTables must run first, and UpdateGrid
            // copies from the table that Populate has just filled.
            CreateTables();
            Bind();
            Populate();
            UpdateGrid();
            // Cleared last so that the loading steps do not count as user changes.
            m_RecordsModifiedYN = false;
        }

        private void frmEditor_ImportExtraProducts_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves on close without asking the user, whether the close comes from the Close
            // button or from the window's own close control.
            if (m_RecordsModifiedYN)
            {
                Save();
            }
        }

        private void tsBtnClose_Click(object sender, EventArgs e)
        {
            //CLOSE
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            //SAVE
            Save();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            Record_New();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Record_Delete();
        }

        private void c1Grid_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
        {
            double fltQty = 0;
            string strTable = "tblGrid";

            try
            {
                // Guards against an edit on an empty grid, or on a grid row past the end of
                // tblGrid. For example, with 5 rows, grid row 5 needs 6 rows, and 5 < 6 returns.
                if (m_objDS.Tables[strTable].Rows.Count == 0) { return; }
                if (m_objDS.Tables[strTable].Rows.Count < (c1Grid.Row + 1)) { return; }

                // If the edit arrives already cancelled, it is un-cancelled and the cell is put
                // back to its old value before the code below runs.
                if (e.Cancel == true)
                {
                    e.Cancel = false;
                    c1Grid.Columns[e.ColIndex].Value = e.OldValue;
                }

                // Column 0 of tblGrid is the UID, which links this display row back to its row in
                // tblImportExtraProducts.
                int iUID = Convert.ToInt32(m_objDS.Tables[strTable].Rows[c1Grid.Row][0].ToString());
                string strCol = c1Grid.Columns[e.ColIndex].Caption;

                switch (strCol)
                {
                    case "Qty":
                        fltQty = Convert.ToDouble(c1Grid.Columns["Qty"].Value.ToString());
                        m_objDS.Tables[strTable].Rows[c1Grid.Row][3] = fltQty;
                        UpdateRecord(iUID, 3, fltQty);
                        break;
                    default:
                        break;
                }

                // Reached for any column caption, not only Qty, so any completed column edit marks
                // the form as modified.
                c1Grid.Refresh();
                m_RecordsModifiedYN = true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":c1g BCU", true, true);
            }
            
        }

        /// <summary>
        /// Supplies the text for the unbound columns by mapping each caption to a tblGrid column
        /// index: "3P App" to 1, "Product Sku" to 2 and "Qty" to 3. Other captions leave e.Value
        /// unset.
        /// </summary>
        private void c1Grid_UnboundColumnFetch(object sender, UnboundColumnFetchEventArgs e)
        { 
            string strTable = "tblGrid";
            
            try
            {
                switch (c1Grid.Columns[e.Col].Caption)
                {
                    case "Product Sku":
                        e.Value = m_objDS.Tables[strTable].Rows[e.Row].ItemArray[2].ToString();
                        break;
                    case "Qty":
                        e.Value = m_objDS.Tables[strTable].Rows[e.Row].ItemArray[3].ToString();
                        break;
                    case "3P App":
                        e.Value = m_objDS.Tables[strTable].Rows[e.Row].ItemArray[1].ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":c1g UCF", true, true);
            }
        }

        #endregion        
        #region Methods

        private void Bind()
        {
            //THIS MTHOD BINDS THE GRID TO THE DATASET
            string strTable = "";

            try
            {
                    //GRID LINE ITEMS
                    strTable = "tblGrid";
                    // Binds to tblGrid, never to the master table, so the grid shows only the rows
                    // that UpdateGrid copies in.
                    c1Grid.SetDataBinding(m_objDS, m_objDS.Tables[strTable].TableName, true);
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":B", true, true);
            }
        }

        /// <summary>
        /// Empties a table in m_objDS by name. An unknown name makes the indexer return null, and
        /// the resulting exception is reported rather than thrown.
        /// </summary>
        private void ClearTable(string strTableName)
        {
            try
            {
                m_objDS.Tables[strTableName].Rows.Clear();
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":ClrT", true, true);
            }
        }

        /// <summary>
        /// Builds the two in-memory tables once. tblImportExtraProducts has an extra UpdateStatus
        /// column (index 4) that tracks changes for Save, while tblGrid holds only the four
        /// displayed fields. Both keep the same column order, so indexes 0 to 3 mean the same thing
        /// in each.
        /// </summary>
        private void CreateTables()
        {
            try
            {
                DataTable objTable;

                if (m_objDS.Tables["tblImportExtraProducts"] == null)
                {
                    objTable = new DataTable("tblImportExtraProducts");

                    objTable.Columns.Add(new DataColumn("UID", System.Type.GetType("System.Int32")));
                    objTable.Columns.Add(new DataColumn("AppName", System.Type.GetType("System.String")));
                    objTable.Columns.Add(new DataColumn("Sku", System.Type.GetType("System.String")));
                    objTable.Columns.Add(new DataColumn("Qty", System.Type.GetType("System.Double")));
                    objTable.Columns.Add(new DataColumn("UpdateStatus", System.Type.GetType("System.Int32")));

                    m_objDS.Tables.Add(objTable);
                }

                if (m_objDS.Tables["tblGrid"] == null)
                {
                    objTable = new DataTable("tblGrid");

                    objTable.Columns.Add(new DataColumn("UID", System.Type.GetType("System.Int32")));
                    objTable.Columns.Add(new DataColumn("AppName", System.Type.GetType("System.String")));
                    objTable.Columns.Add(new DataColumn("Sku", System.Type.GetType("System.String")));
                    objTable.Columns.Add(new DataColumn("Qty", System.Type.GetType("System.Double")));

                    m_objDS.Tables.Add(objTable);
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":CT", true, true);
            }
        }
        
        /// <summary>
        /// Loads the saved rows and the starting UID, then sets the UpdateStatus of every loaded
        /// row to 0 so that Save ignores them until they change. iProcessNum records which step
        /// failed for the error message.
        /// </summary>
        private void Populate()
        {
            //THIS FUNCTION IS USED TO POPULATE THE FORM
            int iProcessNum = 1;
            string strTable = "";
            object objValue;

            clsDB_SQL objDB_SQL;

            //SHOW WAIT CURSOR
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            try
            {
                //GET NEXT AVAILABLE ID
                objDB_SQL = new clsDB_SQL();

                m_strSQL = "SELECT MAX (UID) FROM tblImportExtraProducts";
                objValue = objDB_SQL.GetValue(m_strSQL);

                // An empty database table gives DBNull for MAX, which leaves the counter at 0 so
                // that the first new row gets UID 1.
                if (System.DBNull.Value.Equals(objValue) == false)
                {
                    if (objValue != null)
                    {
                        m_iNextAvailableUID = Convert.ToInt32(objValue.ToString ());
                    }
                }

                iProcessNum = iProcessNum + 1;
                
                strTable = "tblImportExtraProducts";
                // Emptied before the refill so that reloading does not duplicate rows already in
                // the DataSet.
                ClearTable(strTable);

                m_strSQL = "SELECT * FROM " + strTable;
                if (!objDB_SQL.PopulateTable(m_strSQL, strTable, m_objDS))
                {
                    m_strMsg = "Error on Process #" + iProcessNum;
                    objMisc.displayMessage(m_strMsg, MSG_TITLE + ":PoP", true, true);
                }
               
                //SET Record Status
                foreach (DataRow objRow in m_objDS.Tables[strTable].Rows)
                {
                    //RecordStatus: 0-Original, 1-New, 2-Edited
                    objRow[4] = 0;
                }
            
            }
            catch (Exception ex)
            {
                m_strMsg = ex.Message + "\nerror on Process" + iProcessNum;
                objMisc.displayMessage(m_strMsg, MSG_TITLE + ":PoP", true, true);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Removes the selected rows from the display and marks the matching master rows with
        /// status 3. The database is changed only when Save runs.
        /// </summary>
        private void Record_Delete()
        {
            //DELETE RECORD
            string strTable = "tblGrid";
            System.Collections.Generic.List<object> objDeleteAL = new System.Collections.Generic.List<object>();

            try
            {
                // Nothing selected means nothing to do; the user is told and the method returns
                // before the wait cursor is shown.
                if (c1Grid.SelectedRows.Count == 0)
                {
                    //There are no records to be deleted so exit
                    m_strMsg = "No records selected.\nOperation Cancelled !";
                    System.Windows.Forms.MessageBox.Show(m_strMsg, "Delete", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }

                //SHOW WAIT CURSOR
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                DataRow[] objRows;

                // UIDs are collected before anything is deleted, because deleting rows from
                // tblGrid can shift the row indexes that SelectedRows refers to.
                foreach (int iRow in c1Grid.SelectedRows)
                {
                    int iID = (int)m_objDS.Tables[strTable].Rows[iRow][0];
                    objDeleteAL.Add(iID);
                }


                //REMOVE FROM DATA TABLE
                foreach (int iID in objDeleteAL)
                {
                    // Each UID is matched in both tables: tblGrid rows are deleted outright, while
                    // master rows are only marked with status 3 so that Save can issue the DELETE.
                    m_strExpr = "UID = " + iID;

                    //REMOVE SELECTED RECORDS IN (tblGrid)
                    objRows = m_objDS.Tables[strTable].Select(m_strExpr);
                    foreach (DataRow objRow in objRows)
                    {
                        objRow.Delete();
                    }

                    //REMOVE SELECTED RECORDS IN (tblImportExtraProducts)
                    objRows = m_objDS.Tables["tblImportExtraProducts"].Select(m_strExpr);
                    foreach (DataRow objRow in objRows)
                    {
                        objRow[4] = 3;          //RecordStatus=DELETE
                    }
                }

                // The rebuild filters out rows with status 3, so the marked rows disappear from
                // the grid.
                UpdateGrid();
                m_RecordsModifiedYN = true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":RD", true, true);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Adds one master row for each SKU the user picks, all under a single chosen app and with
        /// a default quantity of 1. Cancelling either picker returns before any row is added.
        /// </summary>
        private void Record_New()
        {
            double fltQty = 1;
            string strSkuCode = "";
            string strAppName = "";
            string strTable =  "tblImportExtraProducts";

            try
            {
                //GET 3P APP NAME
                DataRow[] objDataRows;
                DataRow objDR;
                ArrayList objAL = new ArrayList();

                // Only apps whose import is allowed are offered; column 0 of each schema row holds
                // the app name, and the list is sorted before it is shown.
                m_strExpr = "AllowImportYN" + " = " + "True";
                objDataRows = m_objData.dsData.Tables["tblImportSchema"].Select(m_strExpr);

                foreach (DataRow objRow in objDataRows)
                {
                    objAL.Add(objRow[0]);
                }
                objAL.Sort();
                
                // An empty or null result means the user cancelled, so nothing is added.
                strAppName = objMisc.displayListbox("Select 3rd Party App", objAL);
                if (string.IsNullOrEmpty(strAppName)) { return; }


                //GET PRODUCT SKUS
                ArrayList objAL_ProdSkus = new ArrayList();
                {
                    // The product picker returns the chosen SKUs in its m_objAL list, which is
                    // read after ShowDialog returns and before the form is disposed.
                    frmGrid_ProductSelect objFrm = new frmGrid_ProductSelect(null, m_objData.dsData.Tables["tblProducts"], "tblProducts");
                    objFrm.ShowDialog();
                    objAL_ProdSkus = objFrm.m_objAL;
                    objFrm.Dispose();
                    if (objAL_ProdSkus.Count == 0) { return; }

                    //Insert into ImportExtraProd table
                    foreach (object objSku in objAL_ProdSkus)
                    {
                        strSkuCode = objSku.ToString();

                        // Incremented before assignment, so UIDs stay one above the last one
                        // handed out, including those already used in this session.
                        m_iNextAvailableUID = m_iNextAvailableUID + 1;
                        objDR = m_objDS.Tables[strTable].NewRow();
                        objDR[0] = m_iNextAvailableUID;
                        objDR[1] = strAppName;
                        objDR[2] = strSkuCode;
                        objDR[3] = fltQty;
                        // Status 1 marks the row as new, so Save inserts it. Later quantity edits
                        // keep it at 1, so the insert carries the latest value.
                        objDR[4] = 1;
                        m_objDS.Tables[strTable].Rows.Add(objDR);
                    }
                }


                //UPDATE GRID
                UpdateGrid();
                m_RecordsModifiedYN = true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":RN", true, true);
            }
        }

        /// <summary>
        /// Writes the pending changes to the database in three passes (new, edited, deleted), each
        /// chosen by its UpdateStatus. iProcessNum reports which pass failed.
        /// </summary>
        private void Save()
        {
            //SAVE
            int iProcessNum = 1;
            string strTable = "tblImportExtraProducts";

            try
            {
                //SHOW WAIT CURSOR
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                
                DataRow[] objRows;
                clsDB_SQL objDB_SQL = new clsDB_SQL();
                String strSQL;

                //************************************************
                //***************   NEW RECORDS ******************
                //************************************************

                m_strExpr = "UpdateStatus = 1";
                objRows = m_objDS.Tables[strTable].Select(m_strExpr);

                foreach (DataRow objRow in objRows)
                {
                    int iUID = (int)objRow[0];
                    string strAppName = objRow[1].ToString();
                    string strSku = objRow[2].ToString();
                    double fltQty = (double)objRow[3];
                   
                    //Check Apostrophe
                    strAppName = objMisc.format_string(strAppName, 1);
                    strSku = objMisc.format_string(strSku, 1);

                    // Deleting by UID first means that running the insert again for the same row
                    // replaces the existing record rather than adding a second one.
                    strSQL = "DELETE FROM tblImportExtraProducts ";
                    strSQL = strSQL + " WHERE tblImportExtraProducts.UID = " + iUID;
                    objDB_SQL.ExecuteNonQuery(strSQL);

                    strSQL = "INSERT INTO tblImportExtraProducts ";
                    strSQL = strSQL + "VALUES (";
                    strSQL = strSQL + iUID + ", ";
                    strSQL = strSQL + "'" + strAppName + "', ";
                    strSQL = strSQL + "'" + strSku + "', ";
                    strSQL = strSQL + fltQty;
                    strSQL = strSQL + ")";

                    objDB_SQL.ExecuteNonQuery(strSQL);
                }
                iProcessNum = iProcessNum + 1;


                //***********************************************************
                //*****************   EDITED RECORDS ************************
                //*********************************************************** 

                m_strExpr = "UpdateStatus = 2";
                // Edited rows change only Qty in the database, since that is the only field the
                // grid can edit.
                objRows = m_objDS.Tables[strTable].Select(m_strExpr);

                foreach (DataRow objRow in objRows)
                {
                    int iUID = (int)objRow[0];
                    double fltQty = (double)objRow[3];

                    strSQL = "UPDATE tblImportExtraProducts SET ";
                    strSQL = strSQL + "Qty = " + fltQty;
                    strSQL = strSQL + " WHERE tblImportExtraProducts.UID = " + iUID;

                    objDB_SQL.ExecuteNonQuery(strSQL);
                }
                iProcessNum = iProcessNum + 1;


                //***********************************************************
                //*****************   DELETED RECORDS ***********************
                //*********************************************************** 
                m_strExpr = "UpdateStatus = 3";
                // Rows marked 3 are deleted in the database by UID; a row that was new and never
                // saved simply finds nothing to delete.
                objRows = m_objDS.Tables[strTable].Select(m_strExpr);

                foreach (DataRow objRow in objRows)
                {
                    int iUID = (int)objRow[0];

                    strSQL = "DELETE FROM tblImportExtraProducts ";
                    strSQL = strSQL + " WHERE tblImportExtraProducts.UID = " + iUID;

                    objDB_SQL.ExecuteNonQuery(strSQL);

                    // Calling Delete on the row, followed by AcceptChanges below, removes it from
                    // the master table so that a later Save does not send the same DELETE again.
                    objRow.Delete();
                }
                m_objDS.Tables[strTable].AcceptChanges();

                // Reached only when all three passes succeed; after an exception the flag stays
                // set, so closing the form tries to save again.
                m_RecordsModifiedYN = false;
                
            }
            catch (Exception ex)
            {

                m_strMsg = ex.Message + "\nError on Process #" + iProcessNum;
                objMisc.displayMessage(m_strMsg, MSG_TITLE + ":Sv", true, true);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds tblGrid from scratch using the master rows that are not deleted, sorted by
        /// AppName and then Sku. For example, master rows with statuses 0, 1, 2 and 3 give a grid
        /// of three rows.
        /// </summary>
        private void UpdateGrid()
        {
            string strTable = "tblGrid";

            try
            {
                //SHOW WAIT CURSOR
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                ClearTable(strTable);

                // Keeps statuses 0 to 2 (original, new, edited) and drops 3, which marks a deleted
                // row.
                m_strExpr = "UpdateStatus" + " < " + "3";
                m_strSort = "AppName ASC, Sku ASC";

                DataRow objRow;
                DataRow[] objDRRows = m_objDS.Tables["tblImportExtraProducts"].Select(m_strExpr, m_strSort);
                foreach (DataRow objRows in objDRRows)
                {
                    objRow = m_objDS.Tables[strTable].NewRow();
                    
                    objRow[0] = objRows[0];
                    objRow[1] = objRows[1];
                    objRow[2] = objRows[2];
                    objRow[3] = objRows[3];

                    m_objDS.Tables[strTable].Rows.Add(objRow);
                }

                // Refreshing the grid afterwards makes it fetch its unbound columns again from the
                // rebuilt table.
                m_objDS.Tables[strTable].EndLoadData();
                c1Grid.Refresh();

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":UG", true, true);
            }
            finally
            {

                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes a value into one column of the master row with the given UID and moves an
        /// unchanged row to status 2. An unknown UID matches no rows and does nothing.
        /// </summary>
        private void UpdateRecord(int iUID, int iCol, object objValue)
        {
            //UPDATE INDIVIDUAL RECORD
            string strTable = "tblImportExtraProducts";

            try
            {
                m_strExpr = "UID = " + iUID;
                DataRow[] objDRRows;

                objDRRows = m_objDS.Tables[strTable].Select(m_strExpr);
                foreach (DataRow objDRRow in objDRRows)
                {
                    objDRRow[iCol] = objValue;
  
                    // Only status 0 becomes 2. A new row stays 1 so it is still inserted, and a
                    // deleted row stays 3.
                    int iRecStatus = (int)objDRRow[4];
                    //UpdateStatus= 0-NoChange, 1-New, 2-Edited

                    //UPDATE STATUS TO EDITED
                    if (iRecStatus == 0) { objDRRow[4] = 2; }
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":UR KP", true, true);
            }
        }
        
        #endregion
    }
}
