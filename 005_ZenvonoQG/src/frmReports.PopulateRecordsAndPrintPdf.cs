/*
 * Builds the layout of a C1Report report at run time from the form's data tables, then saves it as
 * a PDF or updates the report-setup controls. One path places fields row by row in the Detail
 * section. Each displayed record becomes either a full-width pseudo line (group header, group
 * total, comment) or one field per included layout column, stacked by a running top offset. The
 * summary paths compute per-group or overall price totals and bind a small table to the report, or
 * draw one total line. The PDF methods render whatever the report currently holds, so a populate
 * method has to run first. Font, caption height and style come from the RD_tblReportLayoutOptions
 * row for the report ID; when several rows match, the last one read wins.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Zenvono.QG;
using System.Drawing;
using C1.C1Report;

namespace Zenvono.QG {
    public partial class frmReports : System.Windows.Forms.Form {

        #region Form Methods

        /// <summary>
        /// Fills the Detail section with one band per displayed record of tblReportWithRecords, in
        /// table order. Vertical positions come from the shared running offset, horizontal
        /// positions and widths from the RD_tblReportLayout columns. When RepopulateGridYN is set,
        /// it also rebuilds tblGrid_Display and rebinds the grid. Any exception is reported through
        /// classMisc.displayMessage rather than rethrown.
        /// </summary>
        private void populateReport_AddRecordsToReport(int ReportID, double pageWidth
            , bool RepopulateGridYN) {
		
            bool blnPriceYN = false;
            // Nothing in this method sets this to false, so every layout column that matches a
            // known name gets a field.
            bool blnAddFieldsYN = true;
            double capHeight = 8;
            string strFont = "Arial";
            string strFontStyle = "Regular";
            string strFontAlign = "Left";
            string strOrderBy = "";
            DataRow[] foundRows;
            DataTable dtDisplayedRecords = null;

            try {
                Cursor = Cursors.WaitCursor;

                // copy of the table structure, filled with the displayed records only
                dtDisplayedRecords = objDataSet.Tables["tblReportWithRecords"].Clone();

                // Only rows flagged DisplayYN are copied into the clone. Hidden records are never
                // laid out, but they still reach the grid further down, because the grid is filled
                // from the full table.
                strExpr = "DisplayYN = True";
                foundRows = objDataSet.Tables["tblReportWithRecords"].Select(strExpr);
                foreach (DataRow dataRow in foundRows)
                {
                    dtDisplayedRecords.ImportRow(dataRow);
                }


                // The loop overwrites the font settings for each matching options row, so the last
                // row returned decides the font, caption height and style.
                strExpr = "ReportID = " + ReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
			
                foreach (DataRow dataRow in foundRows) {
				
                    strFont = dataRow[9].ToString();
                    capHeight = (double)dataRow[10];   // CaptionHeight 
                    strFontStyle = dataRow[11].ToString();
                }
			
                // Starting at height zero with CanGrow lets the section size itself to the fields
                // added below.
                C1.C1Report.Section objSection = rptCustomerReports.Sections[SectionTypeEnum.Detail];
                objSection.Height = 0.0;
                objSection.BackColor = Color.FromArgb(255, 255, 255);
                objSection.Visible = true;
                objSection.CanGrow = true;
                objSection.CanShrink = true;

                // The layout columns come sorted by Seq. This list is reused for every ordinary
                // record, so all records share the same column set.
                strExpr = "ReportID = " + ReportID + " AND IncludeYN = True";
                strSort = "Seq Asc";
                foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr, strSort);

                // Process the records in the qualifying recordset
                // There are two types of records to process:
                //   (1) pseudo rows (group header, group total, comment) - printed as a single line across the page
                //   (2) other - one field per included layout column is printed to its formatted area of the form.
                //       if the field is blank, the format area is empty (e.g. a column may be blank)
                
                bool firstTime = true;
                // Top offset of the current band, in the report's layout units. It grows by the
                // row height plus extra gaps as records are placed.
                double running = 0;
			
                foreach (DataRow recordRow in dtDisplayedRecords.Rows) {

                    string project;
                    string usage;
                    bool includePseudorows;
                    string PseudoRowName;
                    string job;
                    string rowType;

                    includePseudorows = false;
                    rowType = "";
                    project = "";
                    job = "";
                    PseudoRowName = "";
                    usage = "";

                    // These fixed column positions must match the structure of
                    // tblReportWithRecords: 0 project, 10 category, 13 job, 22 pseudo-row flag, 48
                    // usage, 52 row type.
                    project = recordRow[0].ToString();
                    PseudoRowName = recordRow[10].ToString();    // 10=Category
                    job = recordRow[13].ToString();
                    // Convert.ToBoolean on the text form throws for anything other than a
                    // true/false string. The catch block would then end the whole layout.
                    includePseudorows = Convert.ToBoolean(recordRow[22].ToString());
                    usage = recordRow[48].ToString();
                    rowType = recordRow[52].ToString();

                    // The row height follows the caption font size. For example, 14 or more gives
                    // 325, exactly 12 gives 250, and any other size (such as 10 or 13) gives 200.
                    if (capHeight >= 14) colHeight = 325;
                    else if (capHeight == 12) colHeight = 250;
                    else colHeight = 200;

                    // The first record starts at the top. Each later record moves down by one row
                    // height from the previous band's top, plus any separator gap added at the end
                    // of the loop.
                    if (firstTime) {
                        running = 0;
                    }

                    else {
                        // Before a group header that is not the first band, a 225-unit gap is
                        // added and filled with an empty white field across the page. This
                        // visually separates the groups.
                        if (includePseudorows && rowType == "GroupHeader") {
                            running += 225;
                            colText = "";
                            colWidth = setMaxWidth(ReportID);
                            colLeft = 0;
                            colTop = running;
                            // colLabel still holds whatever the previous band assigned, because it
                            // is a shared field.
                            currentField = objSection.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.CanGrow = true;
                            currentField.CanShrink = true;
                            currentField.ForeColor = Color.FromArgb(255, 255, 255);
                            currentField.BackColor = Color.FromArgb(255, 255, 255);
                        }
                            
                        // Advance past the previous band. For example, with capHeight 10 the
                        // second band starts at 0 + 20 + 200 = 220.
                        running = running + colHeight;
                    }

                    // Pseudo rows draw a single line and ignore the layout columns entirely.
                    // Ordinary rows use the else branch below.
                    if (includePseudorows) {

                        // This default name is used by the header and comment lines; the
                        // group-total case replaces it with its own labels.
                        colLabel = "Comment";   // name of the label in LabelNew only
                        switch (rowType)
                        {

                            // Group totals appear only when the subtotal checkbox is ticked;
                            // otherwise the band stays empty but still takes its height.
                            case @"GroupTotalPrice":
                                if (checkIncludeSubtotals.Checked)
                                {
                                    // The direct cast needs column 9 to hold a double; a DBNull
                                    // value throws an InvalidCastException.
                                    double subTotalVar = (double) recordRow[9];    // TotalPrice
                                    colText = $"${subTotalVar:#,###.00}";
                                    colTop = running;
                                    colWidth = 1500;
                                    // The value is right-aligned against the page edge. For
                                    // example, with pageWidth 11000 it spans 9500 to 11000.
                                    colLeft = pageWidth - colWidth;
                                    colLabel = "valueTotal";

                                    currentField = objSection.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                                    currentField.CanGrow = true;
                                    currentField.CanShrink = true;
                                    currentField.Format = "Currency";
                                    currentField.Font.Name = strFont;
                                    currentField.Font.Size = (float) capHeight;
                                    currentField.ForeColor = Color.FromArgb((int) (0), (int) (0), (int) (0));
                                    currentField.Align = FieldAlignEnum.RightMiddle;
                                    currentField.BackColor = Color.FromArgb((int) (255), (int) (255), (int) (255));

                                    // add in a label in column-1 position
                                    colTop = running;
                                    colWidth = 1550;
                                    // The caption sits two 1550-unit widths in from the edge. With
                                    // pageWidth 11000 it spans 7900 to 9450, just left of the
                                    // value.
                                    colLeft = pageWidth - colWidth - 1550;
                                    colLabel = "lblTotal";
                                    colText = "Group Total ";

                                    currentField = objSection.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                                    currentField.CanGrow = true;
                                    currentField.CanShrink = true;
                                    currentField.Font.Name = strFont;
                                    currentField.Font.Size = (float) capHeight;
                                    currentField.ForeColor = Color.FromArgb((int) (0), (int) (0), (int) (0));
                                    currentField.Align = FieldAlignEnum.RightMiddle;
                                    currentField.BackColor = Color.FromArgb((int) (255), (int) (255), (int) (255));
                                }


                                break;
                            // Group headers show the text of column 2 across the width returned by
                            // setMaxWidth.
                            case @"GroupHeader":
                            
                                colText = "";

                                colText = recordRow[2].ToString();
                                
                                colWidth = setMaxWidth(ReportID);
                                colLeft = 0;
                                colTop = running;

                                currentField = objSection.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                                currentField.CanGrow = true;
                                currentField.CanShrink = true;
                                currentField.Font.Name = strFont;
                                currentField.Font.Size = (float)capHeight;
                                currentField.ForeColor = Color.FromArgb(0, 0, 0);
                                currentField.WordWrap = true;
                                currentField.Align = FieldAlignEnum.LeftMiddle;
                                String strGroupSelectedYN;
                                strGroupSelectedYN = cboGroupsPrimary.Text;
                                // A grey band marks the header only when a primary grouping is
                                // chosen; with "No Grouping" it stays white.
                                if (strGroupSelectedYN == "No Grouping") {
                                    currentField.BackColor = Color.FromArgb(255
                                        , 255, 255);
                                }
                                else {
                                    currentField.BackColor = Color.FromArgb(192
                                        , 192, 192);
                                }
                                currentField.MarginLeft = 50;

                                break;

                            // Comment rows and any other pseudo type are drawn like a header but
                            // keep the default background and margin.
                            default:

                                colText = "";

                                colText = recordRow[2].ToString();
                                
                                colWidth = setMaxWidth(ReportID);
                                colLeft = 0;
                                colTop = running;

                                currentField = objSection.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                                currentField.CanGrow = true;
                                currentField.CanShrink = true;
                                currentField.Font.Name = strFont;
                                currentField.Font.Size = (float)capHeight;
                                currentField.ForeColor = Color.FromArgb(0, 0, 0);
                                currentField.WordWrap = true;
                                currentField.Align = FieldAlignEnum.LeftMiddle;

                                break;
                        }
                    }
                    else {

                        // One field per included layout column. The switch picks the record value
                        // by the column name in layout column 1, and blnPriceYN marks values that
                        // get the Currency format.
                        foreach (DataRow layoutColumnRow in foundRows) {
                            string recordID;
                            string key_value;
                            double dblValue;
                            double dblQuantity;

                            recordID = "";
                            colText = "";
                            dblValue = 0;

                            // Unknown names fall to the default case, which clears recordID so
                            // that no field is added for that column.
                            recordID = layoutColumnRow[1].ToString();

                            switch (recordID) {
                    
                            case "Project Name":
                    
                                    colText = recordRow[0].ToString();   // ProjectName;
                                    blnPriceYN = false;
                                break;

                            case "Product Sku":
                    
                                    colText = recordRow[1].ToString();   // ProductSku;
                                    blnPriceYN = false;
                                break;

                            case "Product Name":

                                    colText = recordRow[2].ToString();   // ProductName;
                                    blnPriceYN = false;
                                break;

                            // Money values are pre-formatted with a dollar sign and two decimals.
                            // For example, 12.5 becomes "$12.50".
                            case "Cost Price":

                                    dblValue = (double)recordRow[3];
                                    colText = string.Format("${0:0.00}", dblValue);    // PriceItem
                                    blnPriceYN = true;
                                break;

                            case "Margin":

                                    colText = recordRow[4].ToString();   // Margin
                                    blnPriceYN = false;
                                break;

                            case "Markup":

                                    colText = recordRow[5].ToString();   // Markup
                                    blnPriceYN = false;
                                break;

                            case "Retail Price":

                                    dblValue = (double)recordRow[6];
                                    colText = $"${dblValue:0.00}";    // RetailPrice
                                    blnPriceYN = true;
                                break;

                            case "Unit":

                                    colText = recordRow[7].ToString();   // Unit
                                    blnPriceYN = false;
                                break;

                            // Quantity reads the rounded value in column 61 and rounds it again to
                            // two places. For example, 3.456 prints as "3.46".
                            case "Quantity":

                                    //  RoundedQuantity
                                    dblValue = (double)recordRow[61];
                                    colText = Math.Round(dblValue, 2).ToString();
                                    blnPriceYN = false;
                                    break;

                            case "Total Price":

                                    dblValue = (double)recordRow[9];
                                    colText = $"${dblValue:0.00}";     // TotalPrice
                                    blnPriceYN = true;
                                break;

                            case "Category":

                                    colText = recordRow[10]
                                        .ToString();   // Category
                                    blnPriceYN = false;
                                break;

                            case "Job":

                                    colText = recordRow[13].ToString();   // Job
                                    blnPriceYN = false;
                                break;

                            case "CPhase":

                                    colText = recordRow[21].ToString();
                                    // CPhase
                                    blnPriceYN = false;
                                    break;

                            case "Note":

                                    colText = recordRow[24].ToString();     // Note

                                    blnPriceYN = false;
                            
                                    // Door details are appended only when all of these hold: the
                                    // project matches the literal below (ignoring case), the job
                                    // is MVP, Category is Slab, column 48 is one of the two door
                                    // usages, and ItemAppendNote is not empty. Otherwise the plain
                                    // note is shown; when they hold, the result reads "note
                                    // (details)".
                                    if (project.ToUpper() != "ZENVONOTAKEOFF") break;
                                    if (job.ToUpper() != "MVP") break;
                                    if (PseudoRowName != "Slab") break;
                                    if (usage != "Exterior Doors" && usage != "Interior Doors") break;

                                    // Column 44 holds the raw append note, which AddMvpDoorDetails
                                    // turns into the text shown in parentheses.
                                    key_value = "";
                                    key_value = recordRow[44].ToString();    // ItemAppendNote

                                    if (string.IsNullOrEmpty(key_value)) break;

                                    key_value = AddMvpDoorDetails(key_value);

                                    // pack into a single <text string>
                                    colText = colText + " (" + key_value + ")";

                                break;

                            case "MfgSku":

                                    colText = recordRow[31].ToString();   // MfgSku
                                    blnPriceYN = false;
                                break;

                            case "Usage":

                                    colText = recordRow[48].ToString();
                                    // Usage
                                    blnPriceYN = false;
                                    break;

                            case "Discount":

                                    // Discount is shown with a dollar sign but is not flagged as a
                                    // price, so it gets no Currency format.
                                    dblValue = (double)recordRow[50];
                                    colText = $"${dblValue:0.00}";        // Discount
                                    blnPriceYN = false;
                                break;

                    
                            case "Mfg":

                                    colText = recordRow[30].ToString();    // Manufacturer
                                    blnPriceYN = false;
                                break;

                            case "ReplacementCost":

                                    dblValue = (double)recordRow[57];
                                    colText = $"${dblValue:0.00}";     // ReplacementCost
                                    blnPriceYN = true;
                                break;

                            case "MarketCost":

                                    dblValue = (double)recordRow[58];
                                    colText = $"${dblValue:0.00}";            // MarketCost
                                    blnPriceYN = true;
                                break;

                            case "ListPrice":

                                    dblValue = (double)recordRow[63];
                                    colText = $"${dblValue:0.00}";       // ListPrice
                                    blnPriceYN = true;
                                break;

                            case "Weight":

                                    dblValue = (double)recordRow[66];
                                    colText = $"{dblValue:0.00}";        // Weight
                                    blnPriceYN = false;
                                break;

                            // The extended cost is the cost in column 3 times the quantity in
                            // column 61. For example, 2.50 × 4 prints "$10.00".
                            case "ExtCost":

                                    dblValue = (double)recordRow[3];
                                    dblQuantity = (double)recordRow[61];
                                    colText = $"${dblValue * dblQuantity:0.00}";        // Extended Cost
                                    blnPriceYN = true;
                                break;

                            case "CommentYN":

                                // The continue skips the field-adding block below, so this layout
                                // column leaves its space empty.
                                continue;   // don't include comments here

                            default:

                                recordID = "";
                                colText = "";

                                break;
                            }

                            // recordID is non-empty only for recognised column names, because the
                            // default case blanks it.
                            if (blnAddFieldsYN && recordID.Length > 0) {
                                colLabel = recordID;
                                // Layout columns 5, 6 and 10 supply the alignment text, the width
                                // and the left position. Width and left must be stored as doubles,
                                // or the cast throws.
                                strFontAlign = layoutColumnRow[5].ToString();
                                colWidth = (double)layoutColumnRow[6];

                                colLeft = (double)layoutColumnRow[10];

                                colTop = running;

                                currentField = objSection.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                                currentField.Font.Name = strFont;
                                currentField.Font.Size = (float)capHeight;
                                currentField.ForeColor = Color.FromArgb(0, 0, 0);
                                currentField.CanGrow = true;
                                currentField.WordWrap = true;
						
                                // blnPriceYN was set by the case just matched, so the flag always
                                // belongs to the current column.
                                if (blnPriceYN) {
                                    currentField.Format = "Currency";
                                }
						
                                // Any style other than Italic or Bold, including an empty one,
                                // leaves the font non-bold.
                                switch (strFontStyle) {

                                case "Italic":
                                    currentField.Font.Italic = true;
                                    break;

                                case "Bold":
                                    currentField.Font.Bold = true;
                                    break;

                                case "Regular":
                                default:
                                    currentField.Font.Bold = false;
                                    break;
                                }
						
                                // Alignments other than Center or Right fall back to left-middle.
                                switch (strFontAlign) {

                                case "Center":
                                    currentField.Align = FieldAlignEnum.CenterMiddle;
                                    break;

                                case "Right":
                                    currentField.Align = FieldAlignEnum.RightMiddle;
                                    break;

                                case "Left":
                                default:
                                    currentField.Align = FieldAlignEnum.LeftMiddle;
                                    break;
                                }

                                // confidential information is hidden when requested
                                if (objData.HideSensitivePricesYN)
                                {
                                    switch (colLabel)
                                    {
                                    case "Cost Price":
                                    case "Markup":
                                    case "Margin":
                                        // White text on the white background keeps the field's
                                        // space but makes the value unreadable on the page.
                                        currentField.ForeColor = Color.FromArgb((int) (255), (int) (255), (int) (255));
                                        break;
                                    }
                                }

                            }
                        }
                    }

                    // A 20-unit step after each band; an empty field of height 10 spanning the
                    // layout width is added at this new offset.
                    running += 20;

                    currentField = objSection.Fields.Add("", "", 0, running, rptCustomerReports.Layout.Width, 10);
                    // From the second record on, the band logic above adds the row height and the
                    // group-header gap.
                    firstTime = false;
                }

                // The grid lists all records, not just displayed ones, and leaves out the group
                // header and group total pseudo rows.
                if (RepopulateGridYN) {
                    objDataSet.Tables["tblGrid_Display"].Clear();

                    // strOrderBy chooses between a sorted Select over rows with RecordID above 0
                    // and plain table order.
                    if (strOrderBy.Length > 0) {
                        strExpr = "RecordID > 0";
                        if (radioBtnGrpDesc.Checked) {
                            strSort = strOrderBy + " Desc";
                        }
                        else {
                            strSort = strOrderBy + " Asc";
                        }
                        foundRows = objDataSet.Tables["tblReportWithRecords"].Select(strExpr, strSort);
                        foreach (DataRow dataRow in foundRows) {
                            string recordType = dataRow[52].ToString();
                            if (recordType != "GroupHeader" && recordType != "GroupTotalPrice") {
                                gridRow = objDataSet.Tables["tblGrid_Display"].NewRow();
                                // Grid columns are filled as column 51, the DisplayYN flag, column
                                // 1 (product SKU) and column 2 (product name).
                                gridRow[0] = dataRow[51];
                                gridRow[1] = dataRow["DisplayYN"];
                                gridRow[2] = dataRow[1];
                                gridRow[3] = dataRow[2];
                                objDataSet.Tables["tblGrid_Display"].Rows.Add(gridRow);
                            }
                        }
                    }
                    else {
                        foreach (DataRow dataRow in objDataSet.Tables["tblReportWithRecords"].Rows) {
                            string recordType = dataRow[52].ToString();
                            if (recordType != "GroupHeader" && recordType != "GroupTotalPrice") {
                                gridRow = objDataSet.Tables["tblGrid_Display"].NewRow();
                                gridRow[0] = dataRow[51];
                                gridRow[1] = dataRow["DisplayYN"];
                                gridRow[2] = dataRow[1];
                                gridRow[3] = dataRow[2];
                                objDataSet.Tables["tblGrid_Display"].Rows.Add(gridRow);
                            }
                        }
                    }

                    // The grid is rebound only after tblGrid_Display is completely rebuilt.
                    c1GridDisplay.Rebind(true);
                }

            }
            catch (Exception ex) {
                // An error here stops the layout part-way, so fields added before the failure stay
                // in the section.
                classMisc.displayMessage(ex.Message, "Reports:Report PoP2", true, true);
            }
            finally {
                Cursor = Cursors.Default;
                // Only the temporary clone is disposed; the source tables are left as they are.
                dtDisplayedRecords?.Dispose();
            }
        }

#endregion

        /// <summary>
        /// Lays out a summary report: one line per distinct value of the primary grouping field,
        /// each with the summed price of its records. With "No Grouping" it hands over to
        /// populateReport_NoColumnsSingleRecord instead.
        /// </summary>
        private void populateReport_NoColumns(int ReportID, double pageWidth) {

            bool blnPriceYN = false;          // returns true if price is being reported
            int   intItem_Index = 0;
            double colHeight = 200.0;
            double capHeight = 8.0;
            string strFont = "System";
            string strFontStyle = "Regular";
            string strModelType = "";
            DataRow data_row = null;
            DataColumn data_column;
            // Holds the distinct group values in ascending order, as collected from the sorted
            // rows below.
            ArrayList al = new ArrayList();
            IEnumerator ie;
            DataTable dt_filtdRecs = null;          // filtered record set

            try {
                Cursor = Cursors.WaitCursor;

                // set column header names
                DataTable Summary_DataTable = new DataTable();
                // The summary table that becomes the report's recordset has one row per group:
                // GroupByName (text) and GroupTotal (double).
                data_column = new DataColumn();
                data_column.DataType = System.Type.GetType("System.String");
                data_column.ColumnName = "GroupByName";
                Summary_DataTable.Columns.Add(data_column);
                data_column = new DataColumn();
                data_column.DataType = System.Type.GetType("System.Double");
                data_column.ColumnName = "GroupTotal";
                Summary_DataTable.Columns.Add(data_column);


                C1.C1Report.Section objSection = rptCustomerReports.Sections[SectionTypeEnum.Detail];
                objSection.Height = 0.0;
                objSection.BackColor = Color.FromArgb(255, 255, 255);
                objSection.Visible = true;
                objSection.CanGrow = true;
                objSection.CanShrink = true;

                strExpr = "ReportID = " + ReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
                foreach (DataRow dataRow in foundRows) {
				
                    strFont = dataRow[9].ToString();
                    capHeight = (double)dataRow[10];    // CaptionHeight
                    strFontStyle = dataRow[11].ToString();
                }
			
                // The same size-to-height mapping as the detail layout: 14 or more gives 325,
                // exactly 12 gives 250, anything else 200.
                if (capHeight >= 14) colHeight = 325;
                else if (capHeight == 12) colHeight = 250;
                else colHeight = 200;

                String strType = "";
                strType = cboGroupsPrimary.Text;
                if (strType== "No Grouping") {
                    // The finally block still restores the cursor after this early return.
                    this.populateReport_NoColumnsSingleRecord(ReportID, pageWidth);
                    return;
                }
			
		// Each choice pairs the column name used in Select expressions with the column index used
		// to read the value. For example, "Category" filters on Status and reads column 10. An
		// unmatched choice leaves both empty or zero.
		switch(strType){

                case "Category":

                        strModelType = "Status";
                        intItem_Index = 10;
                    break;

                case "CPhase":

                        strModelType = "CPhase";
                        intItem_Index = 21;
                    break;

                case "Manufacturer":

                        strModelType = "MfgID";
                        intItem_Index = 30;
                    break;

                case "Project":

                        strModelType = "ProjectName";
                        intItem_Index = 0;
                    break;

                case "Usage":

                        strModelType = "Usage";
                        intItem_Index = 48;
                    break;
                } 

                al.Clear();
                al.TrimToSize();

                // All grouping and totals below work on the records returned by
                // filteredReportRecords.
                dt_filtdRecs = filteredReportRecords();

                String strCompare = "";
                // With no recognised grouping, the method falls back to grouping by ProjectName
                // with index 0.
                if (strModelType.Length == 0) {
                    strModelType = "ProjectName";
                }
                // Records with an empty group value are left out. Sorting ascending lets the loop
                // below find distinct values by comparing each one with the last.
                strExpr = strModelType + " <> ''";
                strSort = strModelType + " Asc";
                foundRows = dt_filtdRecs.Select(strExpr, strSort);

                // Extract unique group values
                //  and put each one on a ArrayList
                foreach (DataRow dataRow in foundRows) {
                    // For example, sorted values A, A, B give the list [A, B]; only a change from
                    // the previous value adds an entry.
                    String strTemp = dataRow[intItem_Index].ToString();
                    if (strCompare != strTemp) {
                        al.Add(strTemp);
                        strCompare = strTemp;
                    }
                }

                // list.count of 1 can indicate 2 things - there is only one (category) record or the grouping
                // field is blank and this indicates that there is no grouping - only one record.in both cases, there is only
                // one common (category) header for each section of the report
                if (al.Count < 2) {
                    // With fewer than two groups, the method returns before building anything if
                    // any detail option row for the report has column 4 set to true.
                    strExpr = "ReportID = " + ReportID;
                    foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);		
                    foreach (DataRow dataRow in foundRows) {
					
                        blnPriceYN = Convert.ToBoolean(dataRow[4].ToString());
                        if (blnPriceYN) return;
                    }
                }

                // one summary line per group value
                ie = al.GetEnumerator();
                // Each pass adds one row to the summary table.
                while (ie.MoveNext()) {

                    double sum;
                    string subValue;
                    string objKeyValue;

                    sum = 0;
                    subValue = "";

                    objKeyValue = ie.Current.ToString();

                    // find all records having current object/key value
                    // for each one of found records, sum price and copy occurring 'value'
                    // for each 'value', one line total will be printed out per 'value'
                    strExpr = strModelType + " = '" + objKeyValue.Replace("'", "''") + "'";
                    // Single quotes in the value are doubled so the Select expression stays valid.
                    // For example, O'Neil becomes 'O''Neil'.
                    foundRows = dt_filtdRecs.Select(strExpr);
                    foreach (DataRow data_row2 in foundRows) {
                        double dblPrice = (double) data_row2[9];
                        sum += dblPrice;
                        // subValue keeps column 14 of the last matching row; it replaces the group
                        // name in the label below.
                        subValue = data_row2[14].ToString();
                    }

                    // check to see if the group name ("Zenvono DesignTools") is to be replaced
                    // normal is group name
                    string sTemp = "Total Price (before Taxs)";
                    // With a single group, the label stays the generic "Total Price (before
                    // Taxs)". Otherwise it is the group value, or the column 14 text when the
                    // value starts with "Zenvono DesignTools".
                    if (al.Count > 1) {
                        if (objKeyValue.StartsWith("Zenvono DesignTools")) 
                            sTemp = subValue;  
                        else 
                            sTemp = objKeyValue;
                    }

                    // add line summary
                    data_row = Summary_DataTable.NewRow();
                    // Because each group produces exactly one row, the sum(GroupTotal) shown in
                    // its header equals that group's total.
                    data_row[0] = sTemp;
                    data_row[1] = sum;
                    Summary_DataTable.Rows.Add(data_row);


                }

                // Binding the summary table makes the report print from it instead of from fixed
                // Detail fields.
                rptCustomerReports.DataSource.Recordset = Summary_DataTable;
			
                // group by "GroupByName", hug it to left hand side
                C1.C1Report.Group group = rptCustomerReports.Groups.Add("GroupByName", "GroupByName", C1.C1Report.SortEnum.Ascending);

                // Both fields go into the group header, so each group prints one line: its name on
                // the left and its total on the right.
                objSection = group.SectionHeader;
                objSection.Visible = true;
                colTop = 0;
                colLeft = 0;
                // With Calculated set, the text "GroupByName" is evaluated as an expression,
                // giving the current row's group name.
                currentField = objSection.Fields.Add("GroupByName", "GroupByName", colLeft, colTop
                    , rptCustomerReports.Layout.Width, colHeight);
                currentField.Calculated = true;
                currentField.Align = FieldAlignEnum.LeftMiddle;
                currentField.Font.Name = strFont;
                currentField.BackColor = Color.FromArgb(255
                    , 255, 255);
                currentField.MarginLeft = 100;
			
			switch(strFontStyle){

                        case "Italic":

                                currentField.Font.Italic = true;
                            break;

                        case "Bold":

                                currentField.Font.Bold = true;
                            break;

                        case "Regular":
                    default:

                                currentField.Font.Bold = false;
                            break;
                        }

                    // The total is 1000 wide and ends 100 units in from pageWidth. For example,
                    // with pageWidth 11000 it spans 9900 to 10900.
                    colWidth = 1000;
                        colLeft = pageWidth - colWidth - 100;
                        colLabel = "valueTotal";
					
                        // An aggregate expression over the group's rows, formatted as currency.
                        colText = "sum(GroupTotal)";
                    
                        currentField = objSection.Fields.Add(colLabel, colText, colLeft, colTop
                            , colWidth, colHeight);
                        currentField.Calculated = true;
                        currentField.Format = "Currency";
                        currentField.Font.Name = strFont;
                        currentField.ForeColor = Color.FromArgb(0, 0, 0);
                        currentField.Align = FieldAlignEnum.RightMiddle;
                        currentField.BackColor = Color.FromArgb(255
                            , 255, 255);
					
                        switch(strFontStyle){

                        case "Italic":

                                currentField.Font.Italic = true;
                            break;

                        case "Bold":

                                currentField.Font.Bold = true;
                            break;

                    case "Regular":
                            default:

                                currentField.Font.Bold = false;
                            break;
                        }

            }
            catch (Exception ex) {
                classMisc.displayMessage(ex.Message, "Reports:Report No PoP", true, true);
                return;
            }
            finally {
                Cursor = Cursors.Default;
            }
        }
		
        /// <summary>
        /// Draws one line in the Detail section: a fixed caption and the summed price of all
        /// filtered records. Nothing is drawn when any detail option row for the report has column
        /// 4 set to true.
        /// </summary>
        private void populateReport_NoColumnsSingleRecord(int ReportID, double pageWidth) {
            // 
            bool blnPriceYN = false;          // returns true if price is being reported
            double sum = 0;
            double colHeight = 200.0;
            double capHeight = 8.0;
            string strFont = "System";
            string strFontStyle = "Regular";
            string strLabel = "Total Price (before Taxs)";
            DataTable dt_filtdRecs = null;

            try {
                Cursor = Cursors.WaitCursor;

                // The early return inside this loop happens before any field is added, so the
                // section stays as it was.
                strExpr = "ReportID = " + ReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);

                foreach (DataRow dataRow in foundRows) {

                    blnPriceYN = Convert.ToBoolean(dataRow[4].ToString());
                    if (blnPriceYN) return;
                }

                // The direct cast needs every column 9 value to be a double; a DBNull value throws
                // and the catch reports it.
                dt_filtdRecs = filteredReportRecords();
                foreach (DataRow dataRow in dt_filtdRecs.Rows) {

                    double dblPrice;
                    dblPrice = (double)dataRow[9];      // use price
                    sum += dblPrice;
                }
			
                C1.C1Report.Section objSection = rptCustomerReports.Sections[SectionTypeEnum.Detail];
                objSection.Height = 0.0;
                objSection.BackColor = Color.FromArgb(255, 255, 255);
                objSection.Visible = true;
                objSection.CanGrow = true;
                objSection.CanShrink = true;

                strExpr = "ReportID = " + ReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
                foreach (DataRow dataRow in foundRows) {
				
                    strFont = dataRow[9].ToString();
                    capHeight = (double)dataRow[10];    // CaptionHeight
                    strFontStyle = dataRow[11].ToString();
                }
                if (capHeight >= 14) colHeight = 325;
                else if (capHeight == 12) colHeight = 250;
                else colHeight = 200;

                // The caption starts at the left margin, 2000 units wide.
                colTop = 0;
                colLeft = 0;
                colWidth = 2000;
                colLabel = "lblColZero";
                colText = strLabel;

                currentField = objSection.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                currentField.Font.Name = strFont;
                currentField.Font.Size = (float)capHeight;
                currentField.ForeColor = Color.FromArgb(0, 0, 0);
			
			switch(strFontStyle){

                        case "Italic":

                                currentField.Font.Italic = true;
                            break;

                        case "Bold":

                                currentField.Font.Bold = true;
                            break;

                    case "Regular":
                        default:

                                currentField.Font.Bold = false;
                            break;
                        }

                    // colLeft is computed while colWidth still holds the caption's 2000, and only
                    // then is the width set to 1000. For example, with pageWidth 11000 the total
                    // spans 8900 to 9900.
                    colTop = 0;
            // right justified
                    colLeft = pageWidth - colWidth - 100;    // slightly shift into margin
                        colWidth = 1000;

                    colLabel = "lblSubTotal";
                        // The total is passed as the numeric text of the sum; with Calculated set,
                        // C1Report evaluates that text as an expression, and the Currency format
                        // then applies.
                        colText = Convert.ToString(sum);
                    
                        currentField = objSection.Fields.Add(colLabel, colText, colLeft, colTop
                            , colWidth, colHeight);
						currentField.CanGrow = true;
						currentField.CanShrink = true;
                        currentField.Font.Name = strFont;
                        currentField.Font.Size = (float)capHeight;
                        currentField.ForeColor = Color.FromArgb(0, 0, 0);
                        currentField.Format = "Currency";
                        currentField.Calculated = true;
					
                        switch(strFontStyle){

                        case "Italic":

                                currentField.Font.Italic = true;
                            break;

                        case "Bold":

                                currentField.Font.Bold = true;
                            break;

                    case "Regular":
                            default:

                                currentField.Font.Bold = false;
                            break;
                        }
                    

            }
            catch (Exception ex) {
                classMisc.displayMessage(ex.Message, "Reports:Report NCSR", true, true);
            }
            finally {
                Cursor = Cursors.Default;
            }				
        }
        /// <summary>
        /// Saves the current report as a PDF in the Exports folder under m_strPath_Data, then tells
        /// the user where it went. The path is joined by plain concatenation, so m_strPath_Data
        /// must end with a separator.
        /// </summary>
        private void PrintPDF() {

            string strFileName = "";
            
           
            try {
                // A quote with no name is saved as QGreport.pdf. Otherwise the quote name becomes
                // the file name as given, with no character filtering.
                if (string.IsNullOrEmpty(objQuote.Quote_Name)) {
                    strFileName = m_strPath_Data + @"Exports\QGreport.pdf";
                }
                else {
                    strFileName = m_strPath_Data + @"Exports\" + objQuote.Quote_Name + ".pdf";
                }
                // Any existing file of the same name is deleted first, so each export replaces the
                // previous one.
                if (System.IO.File.Exists(strFileName)) {
                    System.IO.File.Delete(strFileName);
                }

                // This renders whatever fields and recordset the populate methods left in the
                // report.
                rptCustomerReports.RenderToFile(strFileName, C1.C1Report.FileFormatEnum.PDF);
                if (string.IsNullOrEmpty(objQuote.Quote_Name)) {
                    msg = "No Name assigned to Quote\nA Report using a default Name has been Saved to\n" + strFileName;
                }
                else {
                    msg = "Report Saved to\n" + strFileName;
                }

                MessageBox.Show(msg, "Create PDF", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex) {
                // Failures from the delete, the render or the message are shown to the user and
                // not rethrown.
                classMisc.displayMessage(ex.Message, "Reports:PPDF1", true, true);
            }
        }

        /// <summary>
        /// Saves the report as strTarget\strFileName.pdf without any prompt. It returns true when
        /// the render call finishes and false after reporting an error, so callers can check the
        /// result.
        /// </summary>
        private bool PrintPDF_FinalListings(string strTarget, string strFileName) {
            // no Saveas dialog box is presented here, the path and filename are passed using the call

            string strPathFileName = "";
            try {

                // strTarget is expected without a trailing backslash, since one is always inserted
                // here.
                strPathFileName = strTarget + @"\" + strFileName + ".pdf";

                if (System.IO.File.Exists(strPathFileName)) {
                    System.IO.File.Delete(strPathFileName);
                }

                rptCustomerReports.RenderToFile(strPathFileName, C1.C1Report.FileFormatEnum.PDF);
                return true;
            }
            catch (Exception ex) {
                classMisc.displayMessage(ex.Message,"Reports:PPDF2", true, true);
                return false;
            }
        }

     /// <summary>
     /// Enables the ascending, descending and list grouping options only for grouping IDs 2, 4, 5
     /// and 6, selecting ascending by default. It also shows or hides the secondary grouping box;
     /// any other ID disables and clears them all.
     /// </summary>
     private void setGroupSortControls(int iID) {
        try {
            int x = iID;
            switch (x) {
                case 2:
                case 4:
                case 5:
                case 6:
                    radioBtnGrpAsc.Enabled = true;
                    radioBtnGrpAsc.Checked = true;
                    radioBtnGrpDesc.Enabled = true;
                    radioBtnGrpDesc.Checked = false;
                    radioBtnGrpList.Checked = false;

                    if (iID == 1) {
                        radioBtnGrpList.Enabled = false;
                    }
                    else {
                        radioBtnGrpList.Enabled = true;
                    }
                    // When m_CadSoftQuoteYN is set, the secondary grouping box stays hidden and
                    // disabled. Otherwise its list is rebuilt for this ID and the first entry is
                    // selected when the list is not empty.
                    if (m_CadSoftQuoteYN) {
                        grpGrouping2ndry.Visible = false;
                        grpGrouping2ndry.Enabled = false;
                    }
                    else {
                        Create2ndryGroupList(iID);     // create list of second groups
                        grpGrouping2ndry.Enabled = true;
                        grpGrouping2ndry.Visible = true;
                        if (cboGroups2ndry.Items.Count > 0) {
                            cboGroups2ndry.SelectedIndex = 0;
                        }
                    }
                    break;
                default:
                    // Unchecking every option as well as disabling it leaves no sort direction
                    // selected for the other grouping IDs.
                    radioBtnGrpAsc.Enabled = false;
                    radioBtnGrpAsc.Checked = false;
                    radioBtnGrpDesc.Enabled = false;
                    radioBtnGrpDesc.Checked = false;
                    radioBtnGrpList.Enabled = false;
                    radioBtnGrpList.Checked = false;
                    grpGrouping2ndry.Visible = false;
                    grpGrouping2ndry.Enabled = false;
                    break;
            }
        } catch (Exception ex) {
            classMisc.displayMessage(ex.Message, "Reports:SGSC", true, true);
        }
     }
    }
}
