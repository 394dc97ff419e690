/*
 * Builds the designer's preview report from sample rows, keeps the group-filter and
 * product-visibility grids in step with their backing tables, and handles report import, export,
 * saving and default control states. GenerateReport drives the preview: it clears the preview
 * document, calls createReportLayout, then populateReport, then gives rptCustomerReports.Document
 * to the preview. populateReport lays out detail fields from createTestRecords and the matching
 * RD_tblReportLayout rows. The methods share form fields: strExpr and foundRows for
 * DataTable.Select filters, gridRow for new rows,
 * colLeft/colTop/colWidth/colHeight/colLabel/colText and currentField for report fields, and
 * optionsModifiedYN, which the edit methods set.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1Preview;
using C1.C1Report;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace Zenvono.QG
{
    public partial class frmReportDesigner : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns a five-row sample table with 24 columns, so the designer preview can be drawn
        /// without live quote data. Row 4 is the only comment row (CommentYN true, ProductName
        /// "---- COMMENT RECORD ----"). Rows 1, 2, 3 and 5 get numbered text such as "Test SKU 3"
        /// and fixed numeric values. If an exception occurs, the message is shown and the partly
        /// built table is still returned.
        /// </summary>
        private DataTable createTestRecords()
        {
            // One DataColumn variable is reused: each column is a new object that is added before
            // the variable is reassigned.
            DataColumn dataColumn;
            DataTable myTable = new DataTable();

            try
            {
                // ColumnName
                dataColumn = new DataColumn();
                // Type.GetType("System.String") gives typeof(string); the same lookup supplies the
                // Double and Boolean column types below.
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "ProjectName";
                myTable.Columns.Add(dataColumn);

                // Column2
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "ProductSku";
                myTable.Columns.Add(dataColumn);

                // Column3
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "ProductName";
                myTable.Columns.Add(dataColumn);

                // Column4
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "CostPrice";
                myTable.Columns.Add(dataColumn);

                // Column5
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "Margin";
                myTable.Columns.Add(dataColumn);

                // Column6
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "Markup";
                myTable.Columns.Add(dataColumn);

                // Column7
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "RetailPrice";
                myTable.Columns.Add(dataColumn);

                // Column8
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "Unit";
                myTable.Columns.Add(dataColumn);

                // Column9
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "Qty";
                myTable.Columns.Add(dataColumn);

                // Column10
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "TotalPrice";
                myTable.Columns.Add(dataColumn);

                // Column11
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "Job";
                myTable.Columns.Add(dataColumn);

                // Column12
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "JobCategory";
                myTable.Columns.Add(dataColumn);

                // Column13
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "CPhase";
                myTable.Columns.Add(dataColumn);

                // Column14
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "Note";
                myTable.Columns.Add(dataColumn);

                // Column15
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "MfgSku";
                myTable.Columns.Add(dataColumn);

                // Column16
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "Usage";
                myTable.Columns.Add(dataColumn);

                // Column17
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "Discount";
                myTable.Columns.Add(dataColumn);

                // Column18
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = "Mfg";
                myTable.Columns.Add(dataColumn);

                // Column19
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Boolean");
                dataColumn.ColumnName = "CommentYN";
                myTable.Columns.Add(dataColumn);

                // Column20
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "ReplacementCost";
                myTable.Columns.Add(dataColumn);

                // Column21
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "MarketCost";
                myTable.Columns.Add(dataColumn);

                // Column22
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "ListPrice";
                myTable.Columns.Add(dataColumn);

                // Column23
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "Weight";
                myTable.Columns.Add(dataColumn);

                // Column24
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Double");
                dataColumn.ColumnName = "ExtCost";
                myTable.Columns.Add(dataColumn);

                // Create new DataRow objects and add to DataTable.
                for (int i = 1; i <= 5; i++)
                {
                    // gridRow is the shared form field; the new row takes its schema from the 24
                    // columns added above.
                    gridRow = myTable.NewRow();
                    // Only i == 4 builds the comment row, so the sample has comment rows between
                    // regular rows. populateReport tests CommentYN to draw this row as a single
                    // wide text field.
                    if (i == 4) //comment record
                    {
                        gridRow["ProjectName"] = "";
                        gridRow["ProductSku"] = "";
                        gridRow["ProductName"] = "---- COMMENT RECORD ----";
                        gridRow["CostPrice"] = 0.0;
                        gridRow["Margin"] = 0.0;
                        gridRow["Markup"] = 0.0;
                        gridRow["RetailPrice"] = 0.0;
                        gridRow["Unit"] = "";
                        gridRow["Qty"] = 0.0;
                        gridRow["TotalPrice"] = 0.0;
                        gridRow["Job"] = "";
                        gridRow["JobCategory"] = "";
                        gridRow["CPhase"] = "";
                        gridRow["Note"] = "";
                        gridRow["MfgSku"] = "";
                        gridRow["Usage"] = "";
                        gridRow["Discount"] = 0.0;
                        gridRow["Mfg"] = "";
                        gridRow["CommentYN"] = true;
                        gridRow["ReplacementCost"] = 0.0;
                        gridRow["MarketCost"] = 0.0;
                        gridRow["ListPrice"] = 0.0;
                        gridRow["Weight"] = 0.0;
                        gridRow["ExtCost"] = 0.0;
                    }
                    else //regular record
                    {
                        // Regular rows vary only in the text columns, through the loop index; all
                        // numeric columns are the same in every regular row.
                        gridRow["ProjectName"] = "Test Project " + i.ToString();
                        gridRow["ProductSku"] = "Test SKU " + i.ToString();
                        gridRow["ProductName"] = "Test Product Number " + i.ToString();
                        gridRow["CostPrice"] = 0.99;
                        gridRow["Margin"] = 33.30;
                        gridRow["Markup"] = 25.00;
                        gridRow["RetailPrice"] = 125.99;
                        gridRow["Unit"] = "Ea";
                        gridRow["Qty"] = 99.00;
                        gridRow["TotalPrice"] = 1999.01;
                        gridRow["Job"] = "Job# " + i.ToString();
                        gridRow["JobCategory"] = "Category# " + i.ToString();
                        gridRow["CPhase"] = "CPhase# " + i.ToString();
                        gridRow["Note"] = "Note# " + i.ToString();
                        gridRow["MfgSku"] = "Mfg Sku# " + i.ToString();
                        gridRow["Usage"] = "Usage# " + i.ToString();
                        gridRow["Discount"] = 0.05;
                        gridRow["Mfg"] = "MfgID " + i.ToString();
                        gridRow["CommentYN"] = false;
                        gridRow["ReplacementCost"] = 0.99;
                        gridRow["MarketCost"] = 0.99;
                        gridRow["ListPrice"] = 0.99;
                        gridRow["Weight"] = 1.10;
                        gridRow["ExtCost"] = 98.01;
                    }
                    // The row is added only after every column is set, so a failure partway
                    // through the row leaves it out of the table.
                    myTable.Rows.Add(gridRow);
                }
                // populateReport owns the returned table and disposes it in its finally block.
                return myTable;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Report Designer:CTR", true, true);
            }
            return myTable;
        }

        /// <summary>
        /// Rebuilds the preview for currentReportID. It sets the report name label, clears the
        /// preview, builds the layout, fills the detail section with sample rows, shows the result
        /// at actual size, and then calls objReports.validateReportLayout for the same report.
        /// </summary>
        private void GenerateReport()
        {
            try
            {
                // The label is blanked first, so it stays empty when no RD_GRID_tblReport row
                // matches the id.
                lblReport2.Text = "";
                tsLabel1.Text = "No Images displayed in Design View !";
                // The filter compares ReportID numerically, for example "ReportID = 7".
                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);
                foreach (DataRow dr0 in foundRows)
                {
                    // Column 1 of the matching row goes in the label; if more than one row
                    // matches, the last one wins.
                    lblReport2.Text = dr0[1].ToString();
                }
                // The wait cursor covers layout and population; it is set back to Default only at
                // the end of the try block.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                //clear the existing preview document
                ppvCustomerReports.Document = "";

                //create report layout
                createReportLayout(currentReportID);

                //populate report layout
                populateReport();

                //define the preview document
                ppvCustomerReports.Document = rptCustomerReports.Document;
                // ActualSize shows the preview at 100%.
                ppvCustomerReports.PreviewPane.ZoomMode = ZoomModeEnum.ActualSize;

                //show the abomination !
                ppvCustomerReports.Visible = true;

                //validate the records in the tblReportLayout for this report
                objReports.validateReportLayout(currentReportID);

                // Reached only if every step above succeeded; the catch block does not change the
                // cursor.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Report Designer:GR", true, true);
            }
        }

        /// <summary>
        /// Marks every group-filter grid row as checked and rebuilds tblGroupByFilter for
        /// currentReportID, with one row per grid row. The report's old filter rows are deleted
        /// first, so the rows are not added twice. It then reloads the grid and sets
        /// optionsModifiedYN.
        /// </summary>
        private void Groups_DisplayAll()
        {
            string dataTable;
            string sValue;

            // tblGrid_GroupByFilter is the grid's own table in objDataSet; tblGroupByFilter in
            // objReports.dsReports is the stored filter list that is rebuilt from it.
            dataTable = "tblGrid_GroupByFilter";

            try
            {
                //first set the checkbox field to true in the grid
                foreach (DataRow dr0 in objDataSet.Tables[dataTable].Rows)
                {
                    // Column 1 holds the grid's checkbox value.
                    dr0[1] = true;
                }
                //next delete any existing recs in tblGroupByFilter secondary grouping
                strExpr = "ReportID = " + currentReportID;
                // Only this report's filter rows are selected, so rows for other ReportIDs stay.
                foundRows = objReports.dsReports.Tables["tblGroupByFilter"].Select(strExpr);

                foreach (DataRow dr0 in foundRows)
                {
                    // Delete only marks existing rows as Deleted (rows still in the Added state
                    // are removed at once); the AcceptChanges call below removes the marked rows
                    // from the table.
                    dr0.Delete();
                }

                //flush the deletes from the table
                objReports.dsReports.Tables["tblGroupByFilter"].AcceptChanges();
                
                //now rebuild the records in the grouping table
                foreach (DataRow dr0 in objDataSet.Tables[dataTable].Rows)
                {
                    // Column 0 of the grid row is the group value stored in the filter row; the
                    // empty assignment before it is overwritten at once.
                    sValue = "";
                    sValue = dr0[0].ToString();
                    //insert a new record in the grouping table
                    gridRow = objReports.dsReports.Tables["tblGroupByFilter"].NewRow();
                    // The filter row's column 0 is the report id and column 1 is the group value,
                    // for example (7, "Lighting").
                    gridRow[0] = currentReportID;
                    gridRow[1] = sValue;
                    objReports.dsReports.Tables["tblGroupByFilter"].Rows.Add(gridRow);
                }

                // The current row index is saved and set again after Rebind(true), so the grid
                // ends on the same row after it reloads from its source.
                int currentRow = this.c1GridGroupByFilter.Row;
                this.c1GridGroupByFilter.Rebind(true);
                this.c1GridGroupByFilter.Row = currentRow;

                // Tells the rest of the form that report options changed.
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Report Designer:Groups DA", true, true);
            }
        }

        /// <summary>
        /// Clears every group-filter checkbox and deletes all tblGroupByFilter rows for
        /// currentReportID. Unlike Groups_DisplayAll, it adds no rows, so the report is left with
        /// no filter rows.
        /// </summary>
        private void Groups_HideAll()
        {
            string dataTable;

            dataTable = "tblGrid_GroupByFilter";

            try
            {
                //first set the checkbox field to false in the grid
                foreach (DataRow dr0 in objDataSet.Tables[dataTable].Rows)
                {
                    // Unchecks column 1 in every grid row, matching the empty filter table that
                    // the next steps leave.
                    dr0[1] = false;
                }
                //next delete any existing recs in tblGroupByFilter
                strExpr = "ReportID = " + currentReportID;
                // Same report-scoped selection as in Groups_DisplayAll; other reports' filters are
                // not touched.
                foundRows = objReports.dsReports.Tables["tblGroupByFilter"].Select(strExpr);

                foreach (DataRow dr0 in foundRows)
                {
                    dr0.Delete();
                }
                //flush the deletes from the table
                objReports.dsReports.Tables["tblGroupByFilter"].AcceptChanges();

                // Keeps the grid's current row index across the reload, as in the other bulk
                // actions.
                int currentRow = this.c1GridGroupByFilter.Row;
                this.c1GridGroupByFilter.Rebind(true);
                this.c1GridGroupByFilter.Row = currentRow;

                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Report Designer:Groups HA", true, true);
            }
        }

        /// <summary>
        /// Fills tblGrid_Display with one row per product and appends group names to tblGroups from
        /// four tables. Names from tblCategories get code 2, tblCPhase 4, tblMfg 5 and tblUsage 6.
        /// Each query is numbered by cntr (1 to 4), so a failed load reports, for example, "Error
        /// on Process #3" for tblMfg. After a failed load the method goes on to the next table.
        /// </summary>
        private void populate()
        {
            // cntr goes up once before each query after the first, so it numbers the four loads 1
            // through 4.
            int cntr = 1;
            int i = 0;
            string sValue = "";
            ArrayList myValues = new ArrayList();

            try
            {
                //clear out the tblGrid_Display table
                this.objDataSet.Tables["tblGrid_Display"].Clear();

                //load the tblProducts in alpha order into the tblGrid_Display table
                foreach (DataRow dr0 in this.objData.dsData.Tables["tblProducts"].Rows)
                {
                    //insert a new record in tblGrid_Display
                    gridRow = this.objDataSet.Tables["tblGrid_Display"].NewRow();
                    // Grid columns 0 and 1 copy product columns 0 and 1. Column 2 takes product
                    // column 15, the column that Products_DisplayAll and Products_HideAll set.
                    gridRow[0] = dr0[0];
                    gridRow[1] = dr0[1];
                    gridRow[2] = dr0[15];
                    // Column 3 starts false for every product; the bulk display actions set it to
                    // true.
                    gridRow[3] = false;
                    this.objDataSet.Tables["tblGrid_Display"].Rows.Add(gridRow);
                }

                // One clsDB_SQL instance serves all four PopulateArray1D queries below.
                clsDB_SQL objSQL = new clsDB_SQL();
                //load the tblGroups table with the data from the tblCategories table
                i = 2; //for Categories
                // Names are read in OrderID order, so tblGroups gets them in the same order inside
                // each group code.
                strSQL = "SELECT Name FROM tblCategories";
                strSQL = strSQL + " ORDER BY OrderID ASC";
                // PopulateArray1D returns false on failure. The loop below still runs over
                // whatever myValues then holds.
                if (!objSQL.PopulateArray1D(strSQL, myValues))
                {
                    msg = "Error on Process #" + cntr;
                    classMisc.displayMessage(msg, "Report Designer:PoP", true, true);
                }
                // Each name becomes a tblGroups row with column 0 set to the group code in i and
                // column 1 set to the name.
                foreach (object item in myValues)
                {
                    sValue = item.ToString();
                    //insert a new record into the tblGroups
                    gridRow = objReports.dsReports.Tables["tblGroups"].NewRow();
                    gridRow[0] = i;
                    gridRow[1] = sValue;
                    objReports.dsReports.Tables["tblGroups"].Rows.Add(gridRow);
                }

                //load the tblGroups table with the data from the tblCPhase table
                i = 4;
                // myValues is cleared before each new query so names from the previous table are
                // not added again under the new code. TrimToSize then frees the spare capacity.
                cntr += 1;
                myValues.Clear();
                myValues.TrimToSize();
                strSQL = "SELECT Name FROM tblCPhase";
                strSQL = strSQL + " ORDER BY OrderID ASC";
                if (!objSQL.PopulateArray1D(strSQL, myValues))
                {
                    msg = "Error on Process #" + cntr;
                    classMisc.displayMessage(msg, "Report Designer:PoP", true, true);
                }
                foreach (object item in myValues)
                {
                    sValue = item.ToString();
                    //insert a new record into the tblGroups
                    gridRow = objReports.dsReports.Tables["tblGroups"].NewRow();
                    gridRow[0] = i;
                    gridRow[1] = sValue;
                    objReports.dsReports.Tables["tblGroups"].Rows.Add(gridRow);
                }

                //load the tblGroups table with the data from the tblMfg table
                i = 5;
                // Same load pattern for tblMfg, with code 5 and process number 3.
                cntr += 1;
                myValues.Clear();
                myValues.TrimToSize();
                strSQL = "SELECT Name FROM tblMfg";
                strSQL = strSQL + " ORDER BY OrderID ASC";
                if (!objSQL.PopulateArray1D(strSQL, myValues))
                {
                    msg = "Error on Process #" + cntr;
                    classMisc.displayMessage(msg, "Report Designer:PoP", true, true);
                }
                foreach (object item in myValues)
                {
                    sValue = item.ToString();
                    //insert a new record into the tblGroups
                    gridRow = objReports.dsReports.Tables["tblGroups"].NewRow();
                    gridRow[0] = i;
                    gridRow[1] = sValue;
                    objReports.dsReports.Tables["tblGroups"].Rows.Add(gridRow);
                }

                //load the tblGroups table with the data from the tblUsage table
                i = 6;
                // Same load pattern for tblUsage, with code 6 and process number 4.
                cntr += 1;
                myValues.Clear();
                myValues.TrimToSize();
                strSQL = "SELECT Name FROM tblUsage";
                strSQL = strSQL + " ORDER BY OrderID ASC";
                if (!objSQL.PopulateArray1D(strSQL, myValues))
                {
                    msg = "Error on Process #" + cntr;
                    classMisc.displayMessage(msg, "Report Designer:PoP", true, true);
                }
                foreach (object item in myValues)
                {
                    sValue = item.ToString();
                    //insert a new record into the tblGroups
                    gridRow = objReports.dsReports.Tables["tblGroups"].NewRow();
                    gridRow[0] = i;
                    gridRow[1] = sValue;
                    objReports.dsReports.Tables["tblGroups"].Rows.Add(gridRow);
                }

            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Report Designer:PoP", true, true);
            }
        }

        /// <summary>
        /// Sets every product to be shown in reports. It sets column 15 in tblProducts, and columns
        /// 2 and 3 in the display grid, then reloads the grid and sets optionsModifiedYN. The
        /// product table is changed only in memory here; SaveToDbase writes the changes.
        /// </summary>
        private void Products_DisplayAll()
        {
            try
            {
                //first update the showinreports yn field in the tblProducts table
                foreach (DataRow dr0 in objData.dsData.Tables["tblProducts"].Rows)
                {
                    // Column 15 is the same product column that populate copies into grid column
                    // 2.
                    dr0[15] = true;
                }
                //next set the checkbox field in the display grid to true
                foreach (DataRow dr0 in objDataSet.Tables["tblGrid_Display"].Rows)
                {
                    // Column 2 is the visible checkbox. Column 3 is set true here and in
                    // Products_HideAll, so every row gets the same index-3 value whichever bulk
                    // action runs.
                    dr0[2] = true;
                    dr0[3] = true;
                }

                // Saves and restores the current row index around the reload.
                int currentRow = this.c1GridDisplay.Row;
                this.c1GridDisplay.Rebind(true);
                this.c1GridDisplay.Row = currentRow;

                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message,
                    "Report Designer:Products DA", true, true);
            }
        }

        /// <summary>
        /// The opposite of Products_DisplayAll: it sets column 15 and grid column 2 to false for
        /// every product. Grid column 3 is still set to true.
        /// </summary>
        private void Products_HideAll()
        {
            try
            {
                //first update the showinreports yn field in the tblProducts table
                foreach (DataRow dr0 in objData.dsData.Tables["tblProducts"].Rows)
                {
                    // Only the in-memory tblProducts rows change; nothing goes to the database
                    // here.
                    dr0[15] = false;
                }
                //next set the checkbox field in the display grid to false
                foreach (DataRow dr0 in objDataSet.Tables["tblGrid_Display"].Rows)
                {
                    dr0[2] = false;
                    // Index 3 gets true here as well, just as in Products_DisplayAll.
                    dr0[3] = true;
                }

                int currentRow = this.c1GridDisplay.Row;
                this.c1GridDisplay.Rebind(true);
                this.c1GridDisplay.Row = currentRow;

                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message,
                    "Report Designer:Products HA", true, true);
            }
        }

        /// <summary>
        /// Fills the detail section of rptCustomerReports with fields for each sample row. It reads
        /// the font settings and the show-columns flag for currentReportID. For each non-comment
        /// row it adds one field per included layout column, in Seq order. Each field's position,
        /// width, wrap and alignment come from that layout row. Comment rows become one field as
        /// wide as setMaxWidth returns. The rows stack down the section, each moved down by a fixed
        /// step from the one before.
        /// </summary>
        private void populateReport()
        {
            bool dollarYN = false;
            bool wrapYN = false;
            bool showColumnYN = true;

            // These defaults (Arial 8 Regular, left-aligned, columns shown) apply when no options
            // row exists for the report.
            double top = 0.0;
            double fontSize = 8.0;
            string fontName = "Arial";
            string fontStyle = "Regular";
            string alignment = "Left";

            DataRow[] foundRows;

            DataTable tableData = null;

            try
            {
                // The preview always uses the five sample rows from createTestRecords, not real
                // quote data.
                tableData = createTestRecords();

                strExpr = "ReportID = " + currentReportID;
                // Options row columns 9, 10 and 11 give the font name, size and style; if several
                // rows match, the last one wins.
                foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
                foreach (DataRow dr0 in foundRows)
                {
                    fontName = dr0[9].ToString();
                    fontSize = Convert.ToDouble(dr0[10]);
                    fontStyle = dr0[11].ToString();
                }

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow dr0 in foundRows)
                {
                    // Column 22 is read as text and parsed as a Boolean, so it must hold "True" or
                    // "False" or Convert throws and the catch block ends the layout.
                    showColumnYN = Convert.ToBoolean(dr0[22].ToString());
                }

                Section sectDetail = this.rptCustomerReports.Sections[C1.C1Report.SectionTypeEnum.Detail];
                // A base height of 400 with CanGrow and CanShrink lets the section fit the stacked
                // fields.
                sectDetail.Height = 400;
                sectDetail.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),
                                      ((System.Byte)(255)), ((System.Byte)(255)));
                sectDetail.Visible = true;
                sectDetail.CanGrow = true;
                sectDetail.CanShrink = true;

                strExpr = "ReportID = " + currentReportID + " AND IncludeYN = True";
                strSort = "Seq Asc";
                // Only layout rows with IncludeYN true are used, sorted by Seq, so they are added
                // from lowest to highest Seq.
                foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr, strSort);
                bool firstRowYN = true;
                foreach (DataRow dr1 in tableData.Rows)
                {
                    Boolean commentYN;

                    commentYN = false;
                    // CommentYN is turned into text and then parsed back to a Boolean.
                    commentYN = Convert.ToBoolean(dr1["CommentYN"].ToString());

                    //assign field height
                    if (fontSize >= 14.0)
                    {
                        // Heights by font size: 14 or more gives 325; exactly 12 gives 250; every
                        // other size gives 200. For example, 13 gives 200 and 10 gives 200.
                        colHeight = 325.00;
                    }
                    else if (fontSize == 12.00)
                    {
                        colHeight = 250.00;
                    }
                    else
                    {
                        colHeight = 200.00;
                    }

                    //assign field top position
                    if (firstRowYN)
                    {
                        // The first sample row sits at the top of the section.
                        top = 0;
                    }
                    else
                    {
                        if (fontSize > 12)
                        {
                            // After the first row, each row moves down 225 when the font is over
                            // 12 and 200 otherwise. At size 8, the five rows sit at tops 0, 200,
                            // 400, 600 and 800, and the comment row (row 4) is at 600.
                            top += 225;
                        }
                        else // < or = 12
                        {
                            top += 200;
                        }
                    }

                    // A comment row ignores the layout columns and gets a single field starting at
                    // left 0.
                    if (commentYN)
                    {
                        colLabel = "Comment";
                        colText = "";
                        // Index 2 is ProductName in the sample table, so the comment text is "----
                        // COMMENT RECORD ----".
                        colText = dr1[2].ToString();
                        //calculate width
                        colWidth = setMaxWidth(currentReportID);

                        // colTop uses the same running top as the regular fields, so the comment
                        // stays in the row order.
                        colLeft = 0;
                        colTop = top;

                        currentField = sectDetail.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                        currentField.Font.Name = fontName;
                        currentField.Font.Size = (float)fontSize;
                        currentField.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)),
                                                                           ((System.Byte)(0)), ((System.Byte)(0)));
                        currentField.WordWrap = true;
                        currentField.Align = FieldAlignEnum.LeftBottom;
                    }
                    else
                    {
                        // One field is added per included layout row; each row's "Column" display
                        // name picks the sample column.
                        foreach (DataRow dr0 in foundRows)
                        {
                            string colName;

                            colName = "";
                            colText = "";
                            colName = dr0["Column"].ToString();
                            // Display names map to data columns, for example "Category" to
                            // JobCategory and "Quantity" to Qty. dollarYN is set in every case, so
                            // its value from the previous column does not carry over.
                            switch (colName)
                            {
                                case "Project Name":
                                    colText = dr1["ProjectName"].ToString();
                                    dollarYN = false;
                                    break;
                                case "Product Sku":
                                    colText = dr1["ProductSku"].ToString();
                                    dollarYN = false;
                                    break;
                                case "Product Name":
                                    colText = dr1["ProductName"].ToString();
                                    dollarYN = false;
                                    break;
                                case "Cost Price":
                                    colText = dr1["CostPrice"].ToString();
                                    dollarYN = true;
                                    break;
                                case "Margin":
                                    colText = dr1["Margin"].ToString();
                                    dollarYN = false;
                                    break;
                                case "Markup":
                                    colText = dr1["Markup"].ToString();
                                    dollarYN = false;
                                    break;
                                case "Retail Price":
                                    colText = dr1["RetailPrice"].ToString();
                                    dollarYN = true;
                                    break;
                                case "Unit":
                                    colText = dr1["Unit"].ToString();
                                    dollarYN = false;
                                    break;
                                case "Quantity":
                                    colText = dr1["Qty"].ToString();
                                    dollarYN = false;
                                    break;
                                case "Total Price":
                                    colText = dr1["TotalPrice"].ToString();
                                    dollarYN = true;
                                    break;
                                case "Job":
                                    colText = dr1["Job"].ToString();
                                    dollarYN = false;
                                    break;
                                case "Category":
                                    colText = dr1["JobCategory"].ToString();
                                    dollarYN = false;
                                    break;
                                case "CPhase":
                                    colText = dr1["CPhase"].ToString();
                                    dollarYN = false;
                                    break;
                                case "Note":
                                    colText = dr1["Note"].ToString();
                                    dollarYN = false;
                                    break;
                                case "MfgSku":
                                    colText = dr1["MfgSku"].ToString();
                                    dollarYN = false;
                                    break;
                                case "Usage":
                                    colText = dr1["Usage"].ToString();
                                    dollarYN = false;
                                    break;
                                case "Discount":
                                    colText = dr1["Discount"].ToString();
                                    dollarYN = false;
                                    break;
                                case "Mfg":
                                    colText = dr1["Mfg"].ToString();
                                    dollarYN = false;
                                    break;
                                case "ReplacementCost":
                                    colText = dr1["ReplacementCost"].ToString();
                                    dollarYN = true;
                                    break;
                                case "MarketCost":
                                    colText = dr1["MarketCost"].ToString();
                                    dollarYN = true;
                                    break;
                                case "ListPrice":
                                    colText = dr1["ListPrice"].ToString();
                                    dollarYN = true;
                                    break;
                                case "Weight":
                                    colText = dr1["Weight"].ToString();
                                    dollarYN = false;
                                    break;
                                case "ExtCost":
                                    colText = dr1["ExtCost"].ToString();
                                    dollarYN = true;
                                    break;
                                // An unknown display name clears colName, so the colName.Length
                                // check below adds no field for that layout row.
                                default:
                                    colText = "";
                                    colName = "";
                                    break;
                            }

                            // When the detail option turns columns off, regular rows get no
                            // fields, but comment rows are still drawn.
                            if (showColumnYN)
                            {
                                if (colName.Length > 0)
                                {
                                    colLabel = colName;
                                    alignment = dr0["Alignment"].ToString();
                                    // ColumnWidth and ColumnStartLocation are both read from the
                                    // layout row, so fields from different layout rows sit side by
                                    // side at the widths they store.
                                    colWidth = Convert.ToDouble(dr0["ColumnWidth"]);
                                    wrapYN = Convert.ToBoolean(dr0["WrapTextYN"].ToString());

                                    colLeft = Convert.ToDouble(dr0["ColumnStartLocation"]);
                                    // All fields of one sample row share the same top.
                                    colTop = top;

                                    currentField = sectDetail.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);

                                    currentField.Font.Name = fontName;
                                    currentField.Font.Size = (float)fontSize;
                                    currentField.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)),
                                                                                       ((System.Byte)(0)), ((System.Byte)(0)));
                                    if (dollarYN)
                                    {
                                        // Only price and cost columns get Currency format; Margin,
                                        // Markup and Discount keep plain number text.
                                        currentField.Format = "Currency";
                                    }
                                    if (wrapYN)
                                    {
                                        currentField.WordWrap = true;
                                    }
                                    else
                                    {
                                        currentField.WordWrap = false;
                                    }

                                    // "Italic" sets only Italic and does not set Bold; Regular and
                                    // unknown styles make sure Bold is off.
                                    switch (fontStyle)
                                    {
                                        case "Regular":
                                            currentField.Font.Bold = false;
                                            break;
                                        case "Italic":
                                            currentField.Font.Italic = true;
                                            break;
                                        case "Bold":
                                            currentField.Font.Bold = true;
                                            break;
                                        default:
                                            currentField.Font.Bold = false;
                                            break;
                                    }
                                    //select field alignment
                                    switch (alignment)
                                    {
                                        // Each alignment keeps the text on the bottom edge; only
                                        // the horizontal position changes, and unknown values give
                                        // left.
                                        case "Left":
                                            currentField.Align = FieldAlignEnum.LeftBottom;
                                            break;
                                        case "Center":
                                            currentField.Align = FieldAlignEnum.CenterBottom;
                                            break;
                                        case "Right":
                                            currentField.Align = FieldAlignEnum.RightBottom;
                                            break;
                                        default:
                                            currentField.Align = FieldAlignEnum.LeftBottom;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // Cleared after the first sample row, whatever kind it was, so later rows move
                    // down by the fixed step.
                    firstRowYN = false;
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Report Designer:Pop", true, true);
            }
            finally
            {
                // The sample table is disposed whether the layout finished or failed; it can be
                // null only if createTestRecords threw.
                if (tableData != null)
                {
                    tableData.Dispose();
                }
            }
        }

        /// <summary>
        /// Exports currentReportID through objReports.SingleReportExport and tells the user where
        /// the file went. The base file name is the report's name from RD_GRID_tblReport.
        /// </summary>
        private void ReportExport()
        {
            string fileNameReport = "";

            try
            {
                //build report filename first from tblReport

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);
                foreach (DataRow dr0 in foundRows)
                {
                    // Column 1 of the last matching row is the name; with no match the name stays
                    // empty and is still passed on.
                    fileNameReport = dr0[1].ToString();
                }

                //export report
                string msgResult = objReports.SingleReportExport(currentReportID, fileNameReport);

                //messagebox
                if (String.IsNullOrEmpty(msgResult))
                {
                    // An empty result from SingleReportExport is taken as failure; otherwise the
                    // result is shown as the export location.
                    msg = "Error Exporting Report";
                }
                else
                {
                    msg = "Report Exported to " + msgResult;
                }

                MessageBox.Show(msg, "Export Report",
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Report Designer:RE", true, true);
            }
        }

        /// <summary>
        /// Asks for one .xml report file in m_strPath_Data and imports it through
        /// objReports.SingleReportImport. On success it reloads the reports grid and sets
        /// optionsModifiedYN; on failure it shows an error box.
        /// </summary>
        private void ReportImport()
        {
            string fileNameSource = "";

            try
            {
                //get import filename
                OpenFileDialog myOpenFileDialog = new OpenFileDialog();
                // Multiselect is off, so FileName holds the single chosen path.
                myOpenFileDialog.Multiselect = false;
                myOpenFileDialog.Title = "Import a Report";
                myOpenFileDialog.InitialDirectory = m_strPath_Data;
                myOpenFileDialog.Filter = "QG Report File (*.xml)|*.xml";

                // If the dialog is cancelled, fileNameSource stays empty and the check below
                // returns before anything is imported.
                if (myOpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    fileNameSource = myOpenFileDialog.FileName;
                }
                myOpenFileDialog.Dispose();

                if (String.IsNullOrEmpty(fileNameSource))
                {
                    return;
                }
                //import the file
                bool result = false;
                // The import result is a Boolean; nothing is reloaded unless it is true.
                result = objReports.SingleReportImport(fileNameSource);

                if (result)
                {
                    // Rebind(true) reloads c1GridReports so the imported report shows in the list.
                    c1GridReports.Rebind(true);
                    optionsModifiedYN = true;
                }
                else
                {
                    msg = "Error Importing Report";
                    MessageBox.Show(msg, "Import Report",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Report Designer:RI", true, true);
            }
        }

        /// <summary>
        /// Writes the show-in-reports flag of each grid row with ModifiedYN true back to
        /// tblProducts, one UPDATE per sku. It shows each sku in the status bar as it goes. It
        /// returns true when every row is written. It returns false after the first exception, and
        /// the rows after that one are not written. The cursor and status label are reset in every
        /// case.
        /// </summary>
        private Boolean SaveToDbase()
        {
            string pSku = "";
            string dbTable = "tblGrid_Display";
            bool showInReports;

            try
            {
                // Cursor.Current affects the cursor only while this method runs; the finally block
                // sets it back to Default.
                Cursor.Current = Cursors.WaitCursor;

                clsDB_SQL objSQL = new clsDB_SQL();

                strExpr = "ModifiedYN = True";
                // Only rows with ModifiedYN true are written.
                foundRows = this.objDataSet.Tables[dbTable].Select(strExpr);
                foreach (DataRow dr0 in foundRows)
                {
                    pSku = "";
                    // Grid column 0 holds the sku, which is the key in the WHERE clause.
                    pSku = dr0[0].ToString();
                    // Grid column 2 is the visible checkbox; its text is parsed back to a Boolean.
                    showInReports = Convert.ToBoolean(dr0[2].ToString());
                    //check for double quotes and format string for dbase IO
                    if (classMisc.testStringForSingleDoubleQuotes(pSku))
                    {
                        // Skus flagged by classMisc.testStringForSingleDoubleQuotes are passed
                        // through classMisc.format_string with mode 1 before they are placed
                        // inside the quoted WHERE value.
                        pSku = classMisc.format_string(pSku, 1);
                    }
                    //update showinreports field in tblProducts
                    strSQL = "UPDATE tblProducts SET ";
                    // The Boolean becomes the text True or False in the SQL, for example
                    // "DisplayInReportsYN = True".
                    this.strSQL = this.strSQL + "DisplayInReportsYN = " + showInReports + " ";
                    strSQL = strSQL + "WHERE Sku = '" + pSku + "'";
                    objSQL.ExecuteNonQuery(strSQL);

                    //write a message to the status bar
                    tsLabel1.Text = "Updating Sku: " + pSku;
                    // Refresh redraws the status strip at once, because the loop does not let the
                    // form repaint between updates.
                    statusStrip1.Refresh();
                }

                // Returns true even when no rows were flagged.
                return true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Report Designer:SDB", true, true);
                // A false return lets the caller stop; earlier rows in this run have already been
                // written.
                return false;
            }
            finally
            {
                // Runs on both success and failure, so the wait cursor and "Updating Sku" text
                // never remain after the method ends.
                Cursor.Current = Cursors.Default;
                this.tsLabel1.Text = "";
            }
        }

        /// <summary>
        /// Sets the design controls to the default report options: every include, total and extra
        /// box is unchecked, sorting is by sku, primary grouping is ascending on the first item,
        /// the page is portrait, the margins are fixed, and header and body fonts are Arial 8
        /// Regular.
        /// </summary>
        private void setControls_Default()
        {
            try
            {
                //include headers
                checkIncludeCompanyHeader.Checked = false;
                // The company header group is disabled while its checkbox is off. Its three radio
                // buttons are left enabled but unchecked, so no header type is chosen.
                gBoxCompanyHeader.Enabled = false;
                radioBtnText.Enabled = true;
                radioBtnText.Checked = false;
                radioBtnTextLogo.Enabled = true;
                radioBtnTextLogo.Checked = false;
                radioBtnBanner.Enabled = true;
                radioBtnBanner.Checked = false;
                checkIncludeCustomerInfo.Checked = false;
                checkIncludeNotes.Checked = false;
                checkIncludeTaxs.Checked = false;
                checkIncludeVDate.Checked = false;
                checkIncludeDisclaimer.Enabled = true;
                checkIncludeDisclaimer.Checked = false;
                checkUseDefaultExtFile.Checked = false;
                //other options
                checkIncludeLPak.Checked = false;
                checkIncludeDToolsSummary.Checked = false;
                checkIncludeDToolImages.Checked = false;
                //totals
                checkIncludeQuoteTotals.Enabled = true;
                checkIncludeQuoteTotals.Checked = false;
                checkIncludeCustomerShipTo.Checked = false;
                checkIncludeGrandTotal.Checked = false;
                checkIncludeTotalWeight.Checked = false;
                checkIncludeTotalCost.Checked = false;
                checkIncludeEstimateDetails.Checked = false;
                //sorting and grouping options
                checkSortGridOrder.Checked = false;
                radioBtnSortSku.Checked = true;
                // Subtotals start unchecked and disabled.
                checkIncludeSubtotals.Enabled = false;
                checkIncludeSubtotals.Checked = false;
                radioBtnGrpAsc.Checked = true;
                // SelectedIndex 0 needs at least one item in cboGroupsPrimary; with an empty list
                // it throws and the catch block shows the message, so the font settings after it
                // are not applied.
                cboGroupsPrimary.SelectedIndex = 0;
                // The secondary grouping box starts hidden and disabled.
                grpGrouping2ndry.Visible = false;
                grpGrouping2ndry.Enabled = false;
                //report display
                radioBtnPortrait.Checked = true;
                radioBtnLandscape.Checked = false;
                //margins
                numericMarginBtm.Value = 1;
                numericMarginLeft.Value = (decimal).5;
                numericMarginRight.Value = (decimal).5;
                numericMarginTop.Value = (decimal).75;
                //fonts
                lstBoxHeaderFont.Text = "Arial";
                numericUpDownHeaderFontSize.Value = 8;
                lstBoxHeaderFontStyle.SelectedItem = "Regular";
                lstBoxBodyFont.Text = "Arial";
                numericUpDownBodyFontSize.Value = 8;
                lstBoxBodyFontStyle.SelectedItem = "Regular";
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Report Designer:SC D", true, true);
            }
        }

        /// <summary>
        /// Turns the grouping and filter boxes, both show/hide buttons, the display grid, the
        /// comments option and both sort radio buttons off when DisableYN is true, and back on when
        /// it is false.
        /// </summary>
        private void SetControlsForGridOrder(Boolean DisableYN)
        {
            try
            {
                // Each of the eight controls gets the opposite of DisableYN, so the same set is
                // always switched together.
                if (DisableYN)
                {
                    gBoxGrouping.Enabled = false;
                    gBoxGroupByFilter.Enabled = false;
                    btnHideAll.Enabled = false;
                    btnDisplayAll.Enabled = false;
                    this.c1GridDisplay.Enabled = false;
                    checkAddComments.Enabled = false;
                    radioBtnSortDescription.Enabled = false;
                    radioBtnSortSku.Enabled = false;
                }
                else
                {
                    gBoxGrouping.Enabled = true;
                    gBoxGroupByFilter.Enabled = true;
                    btnHideAll.Enabled = true;
                    btnDisplayAll.Enabled = true;
                    this.c1GridDisplay.Enabled = true;
                    checkAddComments.Enabled = true;
                    radioBtnSortDescription.Enabled = true;
                    radioBtnSortSku.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Report Designer:SCFGO", true, true);
            }
        }

    }
}
