/*
 * Sets up the quote order grid and tracks its state. SetGrid_POC1 loads the column layout table
 * tblGridColumns into objDS the first time it runs. It then reduces the grid to a single split,
 * hides a fixed set of columns, and shows and sizes again only the columns listed for the given
 * mode. setRecordNavControls writes "Record n of m" into panel3 from the grid's current row and
 * the row count of tblOrder. serialize_tblOrder stores a snapshot of tblOrder in the modification
 * history and refreshes the undo and redo controls. The methods share form fields such as objDS,
 * the strSQL, strExpr, strSort and strMsg strings, and objQuote.dsQuote.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using C1.Win.C1TrueDBGrid;
using C1.C1Excel;


using Zenvono;
using Zenvono.QG;

namespace Zenvono.QG
{
    public partial class frmQuote_V2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// iMode picks the layout rows whose ModeID matches it. If an exception is thrown at any
        /// step, it is caught below and reported with that step's number.
        /// </summary>
        public void SetGrid_POC1(byte iMode)
        {
            // iStep counts the steps reached so far, so the error message can name the step that
            // failed.
            int iStep = 1;
            try
            {
                clsDB_SQL objDB = new clsDB_SQL();
                iStep++;
                // Create new tblGridColumns if it doesn't exist
                if (objDS.Tables["tblGridColumns"] == null)
                {
                    // The schema is defined before the table is filled, so the column types are
                    // fixed. The loop below reads ColumnName by index 2 and ColumnWidth by index
                    // 4. The table is loaded only while it is absent, so later calls reuse the
                    // rows already cached in objDS.
                    DataTable objTable = new DataTable("tblGridColumns");
                    objTable.Columns.Add(new DataColumn("ModeID", typeof(Int32)));
                    objTable.Columns.Add(new DataColumn("SortID", typeof(Int32)));
                    objTable.Columns.Add(new DataColumn("ColumnName", typeof(string)));
                    objTable.Columns.Add(new DataColumn("DisplayName", typeof(string)));
                    objTable.Columns.Add(new DataColumn("ColumnWidth", typeof(Int32)));
                    objTable.Columns.Add(new DataColumn("LockYN", typeof(bool)));
                    objTable.Columns.Add(new DataColumn("HideDataYN", typeof(bool)));
                    objDS.Tables.Add(objTable);
                    strSQL = "SELECT * FROM tblGridColumns";
                    strSQL += " ORDER BY ModeID ASC";
                    if ( !objDB.PopulateTable(strSQL, "tblGridColumns", objDS) )
                    {
                        // iStep is 2 here. The table was already added to objDS, so after a failed
                        // load the method goes on with whatever rows it holds, possibly none.
                        objMisc.displayMessage("Error on Process " + iStep.ToString(), "F_Quote:SG", true, true);
                    }
                }
                iStep++;
                // Grid Prep
                if (c1GridOrder.Splits.Count > 1)
                {
                    // With more than one split, split 0 is removed, and record selectors are
                    // turned back on for the split that becomes index 0.
                    c1GridOrder.RemoveHorizontalSplit(0);
                    c1GridOrder.Splits[0].RecordSelectors = true;
                }
                // Every listed column is hidden first, so only the columns named for this mode
                // become visible again below. A grid column missing from this list keeps its
                // current visibility.
                c1GridOrder.Splits[0].DisplayColumns["Sku"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Qty"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Total"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["TUnit"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Category"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["CPhase"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Usage"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Note"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["QMultiple"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["xQty"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["PQty"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["PUnit"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Converted"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["AvgCost"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Markup"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Margin"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Retail"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["PL"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Profit"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Tax1"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Tax2"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Tax3"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Mfg Sku"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Mfg Description"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Mfg Name"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Project"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Discount"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Exported"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["RCost"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["MCost"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["CostCol"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["List"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["CF"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["SFL"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Wt"].Visible = false;
                c1GridOrder.Splits[0].DisplayColumns["Style"].Visible = false;
                iStep++;
                // The filter is built by joining strings. For example, iMode 3 gives "ModeID = 3",
                // and the matching rows are returned in ascending SortID order.
                strExpr = ("ModeID = " + iMode);
                strSort = ("SortID Asc ");
                DataRow[] objRow = objDS.Tables["tblGridColumns"].Select(strExpr, strSort);
                foreach (DataRow objRow1 in objRow)
                {
                    string strColumn = objRow1[2].ToString();
                    // A null ColumnWidth makes this cast throw. The catch then reports it as step
                    // 4, since iStep went 1, 2, 3, 4 by this point. If a ColumnName appears in
                    // more than one row, the later row's width wins.
                    int intWidth = (int)objRow1[4];
                    c1GridOrder.Splits[0].DisplayColumns[strColumn].Width = intWidth;
                    c1GridOrder.Splits[0].DisplayColumns[strColumn].Visible = true;
                }
            }
            catch (Exception E)
            {
                // The post-increment adds one to iStep after the number has been read, so the step
                // number shown is still the one that failed.
                strMsg = E.Message + "\nError on Process #" + iStep++;
                objMisc.displayMessage(strMsg, "F_Quote:SG", true, true);
            }
        }

        /// <summary>
        /// c1GridOrder.Row is zero-based, so one is added. With Row 0 and 5 order rows the label
        /// reads "Record 1 of 5". A missing or empty tblOrder gives "Record 0 of 0" without reading
        /// the grid.
        /// </summary>
        public void setRecordNavControls()
        {
            string strRecordNo = "";
            string strRecordCount = "";
            try
            {
                if (objQuote.dsQuote.Tables["tblOrder"] == null || objQuote.dsQuote.Tables["tblOrder"].Rows.Count == 0)
                {
                    strRecordNo = "0";
                    strRecordCount = "0";
                }
                else
                {
                    strRecordNo = (c1GridOrder.Row + 1).ToString();
                    strRecordCount = objQuote.dsQuote.Tables["tblOrder"].Rows.Count.ToString();
                }
                panel3.Text = "Record " + strRecordNo + " of " + strRecordCount;
            }
            catch (Exception nav)
            {
                objMisc.displayMessage(nav.Message, "F_Quote:Nav", true, true);
            }
        }

        public void serialize_tblOrder()
        {
            // A snapshot of tblOrder is stored under "tblOrderUndoRedo" only while UndoRedoYN is
            // false. ValidateUndoRedoControls runs in either case.
            if (!UndoRedoYN)
                objModificationHistory.Store("tblOrderUndoRedo", objQuote.dsQuote.Tables["tblOrder"]);

            ValidateUndoRedoControls();
        }
    }
}
