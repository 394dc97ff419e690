/*
 * Builds rows for a report table held in objData and computes money totals and comparisons from a
 * quote's tblOrder table. AddRecords_Summary writes one priced row per usage area, calling
 * CalculateAreaTotals for each, while AddTestRecords_Doors and AddTestRecords_Trim fill the same
 * table with generated sample rows, split into pages and padded with blank rows. Each builder
 * first calls ClearTable, then writes all 30 columns by index. calculateTax, CompareDoorSpecs and
 * CompareNonSlabTakeoffProperties query tblOrder with DataTable.Select filters built in the shared
 * m_strExpr field, which each query overwrites. EscapeFilterValue doubles single quotes in some
 * filter values, and the other methods catch exceptions, show them through objMisc.displayMessage
 * and fall back to a default or partial result.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace Zenvono.QG
{
    internal partial class clsOseReports
    {
      //==============================================================================//
        private void AddRecords_Summary(clsQuote objQuote)
        {
           int intCtr = 1; 
           // All seven summary rows share page 1. Nothing in this method moves a row to a later
           // page or pads the page with blank rows, unlike the two test builders below.
           int intPageID = 1;
           int intMaxRows_PerSection = 7;
           // The door and trim builders use the same table name, and each one clears it first, so
           // whichever builder ran last decides what the table holds.
           string strTableName_Report = "tblReport_Quote";
            
           // An error anywhere in the loop stops it. Rows already added stay in the table, so
           // after a failure the summary can hold fewer than seven rows.
           try
           {
              // Clear the report table for new entries
              ClearTable(strTableName_Report);

              DataRow objRow;
              
               // There is one row per area, in a fixed order from 1 to 7. A nCtr outside this
               // range would leave strUsage empty, and CalculateAreaTotals would return 0.
               for (int nCtr = 1; nCtr <= intMaxRows_PerSection; nCtr = nCtr + 1)
                {
                    // Summary rows carry no material details. Apart from the usage, the location
                    // column name and the price, every value written below is a fixed default:
                    // base cost 1, cost 0 and empty strings.
                    int intBaseCost_MV = 1;
                    double dblCost = 0;
                    double dblPrice = 0;
                    string strUsage = "";
                    string strDescription_MV = "";
                    string strOptions_MV = "";
                    string strSize_MV = "";
                    string strUnit_MV = "";
                    string strItemNo_MV = "";
                    string strDescription_RO = "";
                    string strOptions_RO = "";
                    // Column 9 gets "LF" on every summary row even though the other detail strings
                    // stay empty.
                    string strUnit_RO = "LF";
                    string strSize_RO = "";
                    string strItemNo_RO = "";
                    string strLocationKey = "";
                    // The column name counts up with the area, giving Description1 to
                    // Description7.
                    string strLocationColumn = "Description" + nCtr.ToString();
                    string strLocationTitle = "";
                    string strLocationMaterialRows = "";
                    string strLocationMaterialColumn = "";
                    string strImage_MV = "";
                    string strImage_RO = "";
                    string strImage_MV_Right = "";
                    string strImage_RO_Right = "";
                    string strLocation = "";

                    // The case number fixes the print order of the areas, with exterior doors
                    // first and misc last. These strings are also the Usage values that
                    // CalculateAreaTotals filters tblOrder on, so a change in spelling here
                    // changes which order lines are summed.
                    switch (nCtr)
                    {
                        case 1:
                            strUsage = "Exterior Doors";

                            break;
                        case 2:
                            strUsage = "Interior Doors";

                            break;
                        case 3:
                            strUsage = "Interior Trim";

                            break;
                        case 4:
                            strUsage = "Stairs";

                            break;
                        case 5:
                            strUsage = "Hardware";

                            break;
                        case 6:
                            strUsage = "Lumber";

                            break;
                        case 7:
                            strUsage = "Misc";

                            break;
                    }

                    // Location's total price
                    dblPrice = CalculateAreaTotals(strUsage, objQuote);

                    // Now we will Add Data to tblReport_Quote
                    objRow = objData.Tables[strTableName_Report].NewRow();

                    //           [ColID:0] -> PageNumber For Main Scrolling Window
                    objRow[0] = intPageID;
                    // The layout is positional. The summary puts its usage text in column 1 and
                    // the area price in column 24, while the door and trim builders store other
                    // fields at the same indexes, so a reader of this table must know which
                    // builder filled it.
                    objRow[1] = strUsage;
                    objRow[2] = strDescription_MV;
                    objRow[3] = strOptions_MV;
                    objRow[4] = strSize_MV;
                    objRow[5] = strUnit_MV;
                    objRow[6] = strItemNo_MV;
                    objRow[7] = strDescription_RO;
                    objRow[8] = strOptions_RO;
                    objRow[9] = strUnit_RO;
                    objRow[10] = strSize_RO;
                    objRow[11] = strItemNo_RO;
                    objRow[12] = strLocationKey;
                    objRow[13] = strLocationColumn;
                    objRow[14] = strLocationTitle;
                    objRow[15] = strLocationMaterialRows;
                    objRow[16] = strLocationMaterialColumn;
                    objRow[17] = strImage_MV;
                    objRow[18] = strImage_RO;
                    objRow[19] = strImage_MV_Right;
                    objRow[20] = strImage_RO_Right;
                    objRow[21] = strLocation;
                    objRow[22] = intBaseCost_MV;
                    objRow[23] = dblCost;
                    objRow[24] = dblPrice;
                    // Columns 25 and 27 to 29 are flags and all are written false here. Column 25
                    // false marks a data row rather than a padding row.
                    objRow[25] = false;
                    objRow[26] = "";
                    objRow[27] = false;
                    objRow[28] = false;
                    objRow[29] = false;

                    // Add row to the report table
                    objData.Tables[strTableName_Report].Rows.Add(objRow);

                    intCtr = intCtr + 1;
                }
            }
            catch (Exception ex)
            {
                // The catch shows the error and returns normally, so the caller gets no signal
                // that the table is incomplete.
                objMisc.displayMessage(ex.Message, "C_OseRpt:AR S", true, true);
            }
        }
      //==============================================================================//
        private void AddTestRecords_Doors()
        {
            // intCtr counts rows on the current page, not rows overall, and is reset to 1 each
            // time a page fills. After the main loop it is reused as the blank-row counter.
            int intCtr = 1;     
            int intPageID = 1;  
            // Fifteen sample rows are generated, which is more than one page of door rows, so the
            // paging and padding code below both run.
            int intMaxRows_PerSection = 15;   
            string strTableName_Report = "tblReport_Quote";
        
            try
            {
                 // Clear the report table for new entries
                ClearTable(strTableName_Report);

                // The working variables are declared once but reassigned at the top of each pass,
                // so no value carries over from one row to the next.
                DataRow objRow;
                int intBaseCost_MV;
                double dblCost;
                double dblPrice;

                string strLabel;
                string strLabelNote;
                string strDoorStyle;
                string strDoorType;
                string strThickness;
                string strSwing;
                string strSize;
                string strBore;
                string strSlabSku;
                string strJambSku;
                string strJambDescription;
                string strHCasingSku;
                string strHCasingDescription;
                string strOCasingSku;
                string strOCasingDescription;
                string strHingeSku;
                string strHinge;
                string strThreshold;

                string strImage_Slab;
                string strImage_HCasing;
                string strImage_OCasing;
                string strImage_Hinge;
  
                for (int nCtr = 1; nCtr <=intMaxRows_PerSection; nCtr=nCtr+1)
                {
                    intBaseCost_MV = 1;
                    dblCost = 0;
                    dblPrice = 0;
                    // Each text field is its field name followed by the row number. For example,
                    // row 3 gets "Label3", "Note for Label3", "SlabSku3" and so on.
                    strLabel = "Label" + nCtr.ToString();
                    strLabelNote = "Note for Label" + nCtr.ToString();
                    strDoorStyle = "DoorStyle" + nCtr.ToString();
                    strDoorType = "DoorType" + nCtr.ToString();
                    strThickness = "Thicness" + nCtr.ToString();
                    strSwing = "Swing" + nCtr.ToString();
                    strSize = "Size" + nCtr.ToString();
                    strBore = "Bore" + nCtr.ToString();
                    strSlabSku = "SlabSku" + nCtr.ToString();
                    strJambSku = "JambSku" + nCtr.ToString();
                    strJambDescription = "JambDescription" + nCtr.ToString();
                    strHCasingSku = "HCasingSku" + nCtr.ToString();
                    strHCasingDescription = "HCasingDescription" + nCtr.ToString();
                    strOCasingSku = "OCasingSku" + nCtr.ToString();
                    strOCasingDescription = "OCasingDescription" + nCtr.ToString();
                    strHingeSku = "HingeSku" + nCtr.ToString();
                    strHinge = "Hinge" + nCtr.ToString();
                    strThreshold = "Threshold" + nCtr.ToString();
                    // Image paths start empty on every pass, and only the switch below fills them,
                    // so rows without a matching case print no pictures.
                    strImage_Slab = "";
                    strImage_HCasing = "";
                    strImage_OCasing = "";
                    strImage_Hinge = "";
                 
                    // A new page starts after 9 rows. The check runs before the row is added, so
                    // the 10th row opens page 2 and intCtr restarts at 1. With 15 rows, page 1
                    // gets 9 and page 2 gets 6.
                    if (intCtr > RECORDS_PER_PAGE_DOORS)
                    {
                        intPageID = intPageID + 1;
                        intCtr = 1;
                    }

                    // Rows 11 and 12 repeat the images of rows 1 and 2. Rows 9, 10 and 13 to 15
                    // keep empty image paths.
                    switch (nCtr)
                    {
                        // Rows 1 and 11 also replace the generated casing description and hinge
                        // text with fixed catalog text, and rows 2 and 12 do the same with their
                        // own values. From row 3 on, only the image paths change.
                        case 1:
                        case 11:
                            strImage_Slab = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\DoorsInt\\MOLDED ROMAN.png";
                            strImage_HCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-8.png";
                            strImage_OCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-10.png";
                            strImage_Hinge = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\HINGE DULL BRASS (DB).png";
                            strHCasingDescription = "C8 5/8X2-1/2 COLONIAL CASING FJ";
                            strHinge = "US2D DULL BRASS HINGE 3-1/2";
                            break;
                        case 2:
                        case 12:
                            strImage_Slab = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\DoorsInt\\PINE 2 PANEL ARCH.png";
                            strImage_HCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-11.png";
                            strImage_OCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-12.png";
                            strImage_Hinge = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\HINGE OIL RUBBED BRONZE (ORB).png";
                            strHCasingDescription = "C12 (LC11) 5/8X3-1/2  CASING FJ";
                            strHinge = "US2D DULL BRASS LOCK HINGE 4";
                            break;
                        case 3:
                            strImage_Slab = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\DoorsInt\\KNOTTY ALDER 10 LITE.png";
                            strImage_HCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-22.png";
                            strImage_OCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-196.png";
                            strImage_Hinge = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\HINGE SATIN NICKEL (SN).png";
                            break;
                        case 4:
                            strImage_Slab = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\DoorsInt\\LOUVERED 2 PANEL.png";
                            strImage_HCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-211";
                            strImage_OCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-295";
                            strImage_Hinge = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\HINGE DULL BRASS (DB).png";
                            break;
                        case 5:
                            strImage_Slab = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\DoorsInt\\FIR AND PINE FULL VIEW.png";
                            strImage_HCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-322";
                            strImage_OCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-522";
                            strImage_Hinge = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\HINGE DULL BRASS (DB).png";
                            break;
                        case 6:
                            strImage_Slab = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\DoorsInt\\FIR 7119 PANTRY.png";
                            strImage_HCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-22";
                            strImage_OCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-322.png";
                            // An empty hinge path, as in rows 6 and 8, leaves column 21 blank for
                            // that row while its other image columns are filled.
                            strImage_Hinge = "";
                            break;
                        case 7:
                            strImage_Slab = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\DoorsInt\\Clear-Pine-301 Pantry.png";
                            strImage_HCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-196.png";
                            strImage_OCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\CR-7.png";
                            strImage_Hinge = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\HINGE DULL BRASS (DB).png";
                            break;
                        case 8:
                            strImage_Slab = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\DoorsInt\\FLUSH BIRCH.png";
                            strImage_HCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\DM-27.png";
                            strImage_OCasing = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-211.png";
                            strImage_Hinge = "";
                            break;
                    }

                    // NewRow gives a row with the table's columns but no values. Every index from
                    // 0 to 29 is then set, so no column keeps its default value.
                    objRow = objData.Tables[strTableName_Report].NewRow();

                    //           [ColID:0] -> PageNumber For Main Scrolling Window
                    objRow[0] = intPageID;
                    // Doors use columns 1 to 21 for label, spec, SKU, description and image text,
                    // a different meaning from the same indexes in the summary and trim layouts.
                    objRow[1] = strLabel;
                    objRow[2] = strLabelNote;
                    objRow[3] = strDoorStyle;
                    objRow[4] = strDoorType;
                    objRow[5] = strThickness;
                    objRow[6] = strSwing;
                    objRow[7] = strSize;
                    objRow[8] = strBore;
                    objRow[9] = strSlabSku;
                    objRow[10] = strJambSku;
                    objRow[11] = strJambDescription;
                    objRow[12] = strHCasingSku;
                    objRow[13] = strHCasingDescription;
                    objRow[14] = strOCasingSku;
                    objRow[15] = strOCasingDescription;
                    objRow[16] = strHingeSku;
                    objRow[17] = strHinge;
                    objRow[18] = strImage_Slab;
                    objRow[19] = strImage_HCasing;
                    objRow[20] = strImage_OCasing;
                    objRow[21] = strImage_Hinge;
                    objRow[22] = intBaseCost_MV;
                    objRow[23] = dblCost;
                    objRow[24] = dblPrice;
                    objRow[25] = false;
                    // Column 26 holds the threshold text for doors. The summary and trim builders
                    // leave it empty.
                    objRow[26] = strThreshold;
                    objRow[27] = false;
                    objRow[28] = false;
                    objRow[29] = false;

                    // Add row to the report table
                    objData.Tables[strTableName_Report].Rows.Add(objRow);

                    // Update counters
                    intCtr = intCtr + 1;
                }

                 // Add Blank Rows
                m_strExpr = "PageID = " + intPageID;
                // The filter picks rows by the PageID column name, while the rows were written by
                // index 0. The count below is only right if column 0 is the PageID column.
                DataRow[] rows;
                int intRemainingRows;

                // find rows with the specified pageID
                rows = objData.Tables[strTableName_Report].Select(m_strExpr);

                // For example, 6 rows on the last page leave 3 blank rows. A full page gives 0,
                // and the loop adds nothing.
                intRemainingRows = RECORDS_PER_PAGE_DOORS - rows.Length;
                // The test skips padding only when the remaining count equals the page size, which
                // means the last page is empty. The main loop always leaves at least one row on
                // the last page, so padding runs whenever that page is short. If the page holds
                // more rows than the page size, the remaining count is negative and the loop below
                // adds nothing.
                if (intRemainingRows < RECORDS_PER_PAGE_DOORS)
                {
                    // intCtr is reused here, since its page count from the main loop is no longer
                    // needed once intPageID is final.
                    for (intCtr = 1; intCtr <= intRemainingRows; intCtr = intCtr + 1)
                    {
                        objRow = objData.Tables[strTableName_Report].NewRow();

                        //           [ColID:0] -> PageNumber For Main Scrolling Window
                        objRow[0] = intPageID;
                        objRow[1] = "";
                        objRow[2] = "";
                        objRow[3] = "";
                        objRow[4] = "";
                        objRow[5] = "";
                        objRow[6] = "";
                        objRow[7] = "";
                        objRow[8] = "";
                        objRow[9] = "";
                        objRow[10] = "";
                        objRow[11] = "";
                        objRow[12] = "";
                        objRow[13] = "";
                        objRow[14] = "";
                        objRow[15] = "";
                        objRow[16] = "";
                        objRow[17] = "";
                        objRow[18] = "";
                        objRow[19] = "";
                        objRow[20] = "";
                        objRow[21] = "";
                        // Padding rows put 0 in the base cost, cost and price columns. Data rows
                        // use 1, 0 and 0.
                        objRow[22] = 0;
                        objRow[23] = 0;
                        objRow[24] = 0;
                        // Column 25 is true only on padding rows. Data rows set it false, so the
                        // two kinds can be told apart.
                        objRow[25] = true;
                        objRow[26] = "";
                        objRow[27] = false;
                        objRow[28] = false;
                        objRow[29] = false;

                        // Add row to the report table
                        objData.Tables[strTableName_Report].Rows.Add(objRow);
                    }
                }
            }
            
            catch (Exception ex)
            {
                // As in the other builders, an error leaves any rows added so far in the table.
                objMisc.displayMessage(ex.Message, "C_OseRpt:ATR ID", true, true);
            }
        }
    //==============================================================================//
        private void AddTestRecords_Trim()
        {
            // These counters have the same roles as in the door builder: intCtr counts rows on the
            // current page and intPageID starts at 1.
            int intCtr = 1;     
            int intPageID = 1;  
            // Thirty-five trim rows are generated, so with a page size below 35 the rows spread
            // over more than one page.
            int intMaxRows_PerSection = 35;   
            string strTableName_Report = "tblReport_Quote";
        
            try
            {
                 // Clear the report table for new entries
                ClearTable(strTableName_Report);

                // Every variable is reset at the top of each pass, so a row never inherits the
                // previous row's values.
                DataRow objRow;
                int intBaseCost_MV;
                double dblCost;
                double dblPrice;

                string strLocationTitle;
                string strLocationColumn;
                string strLocationMaterialRows;
                string strLocationMaterialColumn;
                string strItemNo_MV;
                string strOptions_MV;
                string strOptions_RO;
                string strSize_MV;
                string strUnit_MV;
                string strNotes;
                string strPriceRange_MV;
                string strSize_RO;
                string strDescription_MV;
                string strItemNo_RO;
                string strPriceRange_RO;
                string strUnit_RO;
                string strLocation;
                string strLocationKey;

                string strImage_MV;
                string strImage_RO;
                string strImage_Options;
  
                for (int nCtr = 1; nCtr <=intMaxRows_PerSection; nCtr=nCtr+1)
                {
                    intBaseCost_MV = 1;
                    dblCost = 0;
                    dblPrice = 0;
                    strLocationTitle = "";
                    strLocationColumn="";
                    strLocationMaterialRows="";
                    strLocationMaterialColumn="";
                    strItemNo_MV="";
                    strOptions_MV="";
                    strOptions_RO="";
                    strSize_MV="";
                    // Trim rows put "LF" in column 9 and a numbered text such as "Description7" in
                    // column 13. Every other text column starts empty.
                    strUnit_MV="LF";
                    strNotes="";
                    strPriceRange_MV="";
                    strSize_RO="";
                    strDescription_MV="Description"+nCtr.ToString();
                    strItemNo_RO="";
                    strPriceRange_RO="";
                    strUnit_RO="";
                    strLocation="";
                    strLocationKey="";
                    strImage_MV="";
                    strImage_RO="";
                    strImage_Options="";

                    // Trim rows break pages at RECORDS_PER_PAGE_PRODUCTS instead of the fixed 9
                    // used for doors. The check runs before the add, so the page fills to that
                    // count exactly.
                    if (intCtr > RECORDS_PER_PAGE_PRODUCTS)
                    {
                        intPageID = intPageID + 1;
                        intCtr = 1;
                    }

                    // Only rows 1 to 9, 31 and 32 get an image. 31 and 32 reuse the images of 1
                    // and 2.
                    switch (nCtr)
                    {
                        // Only strImage_MV is set by this switch. The RO and options image columns
                        // stay empty for every trim row.
                        case 1:
                        case 31:
                            strImage_MV = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\PM-1.png";
                            break;
                        case 2:
                        case 32:
                            strImage_MV = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\WINDOW STOOL.png";
                            break;
                        case 3:
                            strImage_MV = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\MS-58.png";
                            break;
                        case 4:
                            strImage_MV = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\PM-7.png";
                            break;
                        case 5:
                            strImage_MV = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\MS-8619.png";
                            break;
                        case 6:
                            strImage_MV = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\CR-7.png";
                            break;
                        case 7:
                            strImage_MV = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\FLUTED PILASTER.png";
                            break;
                        case 8:
                            strImage_MV = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\C-196";
                            break;
                        case 9:
                            strImage_MV = "C:\\Users\\Public\\Documents\\Zenvono\\OSE\\Catalogs\\POS\\B-BASE.png";
                            break;
                    }

                    // The trim layout orders the columns differently from the door layout.
                    // Location fields come first, the description is in column 13 and the three
                    // image paths are in columns 19 to 21.
                    objRow = objData.Tables[strTableName_Report].NewRow();

                    //           [ColID:0] -> PageNumber For Main Scrolling Window
                    objRow[0] = intPageID;
                    objRow[1] = strLocationTitle;
                    objRow[2] = strLocationColumn;
                    objRow[3] = strLocationMaterialRows;
                    objRow[4] = strLocationMaterialColumn;
                    objRow[5] = strItemNo_MV;
                    objRow[6] = strOptions_MV;
                    objRow[7] = strOptions_RO;
                    objRow[8] = strSize_MV;
                    objRow[9] = strUnit_MV;
                    objRow[10] = strNotes;
                    objRow[11] = strPriceRange_MV;
                    objRow[12] = strSize_RO;
                    objRow[13] = strDescription_MV;
                    objRow[14] = strItemNo_RO;
                    objRow[15] = strPriceRange_RO;
                    objRow[16] = strUnit_RO;
                    objRow[17] = strLocation;
                    objRow[18] = strLocationKey;
                    objRow[19] = strImage_MV;
                    objRow[20] = strImage_RO;
                    objRow[21] = strImage_Options;
                    objRow[22] = intBaseCost_MV;
                    objRow[23] = dblCost;
                    objRow[24] = dblPrice;
                    // Column 25 false marks these as data rows, and column 26 stays empty for
                    // trim.
                    objRow[25] = false;
                    objRow[26] = "";
                    objRow[27] = false;
                    objRow[28] = false;
                    objRow[29] = false;

                    // Add row to the report table
                    objData.Tables[strTableName_Report].Rows.Add(objRow);

                    // Update counters
                    intCtr = intCtr + 1;
                }

                 // Add Blank Rows
                m_strExpr = "PageID = " + intPageID;
                DataRow[] rows;
                int intRemainingRows;

                // find rows with the specified pageID
                rows = objData.Tables[strTableName_Report].Select(m_strExpr);

                // The last page is padded up to RECORDS_PER_PAGE_PRODUCTS with blank rows, the
                // same as the door layout.
                intRemainingRows = RECORDS_PER_PAGE_PRODUCTS - rows.Length;
                // For example, if RECORDS_PER_PAGE_PRODUCTS were 12, the 35 rows would fill pages
                // 1 and 2 with 12 each and put 11 on page 3. The remaining count would be 12 - 11
                // = 1, so one blank row would be added to page 3.
                if (intRemainingRows < RECORDS_PER_PAGE_PRODUCTS)
                {
                    // Each blank row carries the last intPageID, so padding never opens a new
                    // page.
                    for (intCtr = 1; intCtr <= intRemainingRows; intCtr = intCtr + 1)
                    {
                        objRow = objData.Tables[strTableName_Report].NewRow();

                        //           [ColID:0] -> PageNumber For Main Scrolling Window
                        objRow[0] = intPageID;
                        objRow[1] = "";
                        objRow[2] = "";
                        objRow[3] = "";
                        objRow[4] = "";
                        objRow[5] = "";
                        objRow[6] = "";
                        objRow[7] = "";
                        objRow[8] = "";
                        objRow[9] = "";
                        objRow[10] = "";
                        objRow[11] = "";
                        objRow[12] = "";
                        objRow[13] = "";
                        objRow[14] = "";
                        objRow[15] = "";
                        objRow[16] = "";
                        objRow[17] = "";
                        objRow[18] = "";
                        objRow[19] = "";
                        objRow[20] = "";
                        objRow[21] = "";
                        objRow[22] = 0;
                        objRow[23] = 0;
                        objRow[24] = 0;
                        // Padding rows set column 25 to true, the same marker the door padding
                        // uses.
                        objRow[25] = true;
                        objRow[26] = "";
                        objRow[27] = false;
                        objRow[28] = false;
                        objRow[29] = false;

                        // Add row to the report table
                        objData.Tables[strTableName_Report].Rows.Add(objRow);
                    }
                }
            }
            
            catch (Exception ex)
            {
                // An error is shown and swallowed, so the table may hold only some of the rows or
                // padding.
                objMisc.displayMessage(ex.Message, "C_OseRpt:ATR T", true, true);
            }
        }
      //-------------------------------------------------------------------------//
        private static string EscapeFilterValue(string strValue)
        {
            // A null is passed through unchanged, so the caller sees null rather than an
            // exception.
            if (strValue == null)
            {
                return null;
            }
            // Doubling a single quote is how a quote is escaped inside a DataTable.Select string
            // literal.
            return strValue.Replace("'", "''");
        }
      //-------------------------------------------------------------------------//
        private double CalculateAreaTotals(string strArea, clsQuote objQuote)
        {
          // The sum starts at 0, so an area with no matching order lines yields 0. An error before
          // the first line is summed also yields 0.
          double functionReturnValue=0;
            
          try
          {
              // A null or empty area returns 0 at once, without building a filter or querying the
              // table.
              if(String.IsNullOrEmpty(strArea))
              {
                return 0;
              }
              // The area name is passed through objMisc.format_string and then quote-escaped, so a
              // name that contains a single quote still forms a valid string literal in the
              // filter.
              string strAreaPretty = EscapeFilterValue(objMisc.format_string(strArea,1));

              // Misc lines are matched on usage alone. Every other area must also be on Job 'MVP'.
              if(strArea=="Misc")
              {
                // The Misc test compares the raw strArea, not the formatted name, so this branch
                // runs only for the exact text "Misc".
                m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND Usage = '"+strAreaPretty+"'";
              }
              else
              {
                m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND Job = 'MVP' AND Usage = '"+strAreaPretty+"'";
              }

              // Find all rows that meets the search criteria
              DataRow [] records = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
              
              // iterate the rows and sum price times quantity
          
              foreach(DataRow row in records)
              {
                double price=0;
                double qty=0;
                // Column 6 holds the quantity and column 8 the unit price, and both must be boxed
                // doubles. For example, qty 3 and price 12.50 add 37.50.
                qty = (double)row[6];
                price = (double)row[8];

                // The filter has no DisabledYN or CommentRecordYN test, so every line that matches
                // project, job and usage adds its quantity times price to the total.
                functionReturnValue = functionReturnValue + (qty*price);
              }
          }
          catch(Exception ex)
          {
            // After an error the message is shown and the sum so far is returned, not 0.
            objMisc.displayMessage(ex.Message, "C_OseRpt:CAT", true, true);
          }
         return functionReturnValue;
      }
    //-------------------------------------------------------------------------//
    private double calculateTax(int iReportID, clsQuote objQuote)
    {
      // functionReturnValue adds up across all three tax passes, and price is reused to hold each
      // line's amount.
      double functionReturnValue=0;
      double price=0;           
      string strUsage = "";

      DataRow[ ] rows;         // array of DataRows 
      clsData objData;
      
      try
      {
        // The tax rates are read from this new local clsData, which hides the objData field used
        // for the report tables.
        objData = new clsData();

        // The split variants of a report map to the same usage as the plain report. An ID not
        // listed leaves strUsage empty, and the method returns 0.
        switch(iReportID)
            {
                // IDs 1, 9 and 11 give Interior Doors; 2, 10 and 12 give Exterior Doors; 3, 4, 13
                // and 14 give Interior Trim; 5 and 15 give Stairs; 6 and 16 give Lumber; 7 and 17
                // give Hardware; 8 and 18 give Misc; 19 gives ALL.
                case 1:  // Report Doors
                    strUsage = "Interior Doors";
                    break;
                case 2:  // Report Doors
                    strUsage = "Exterior Doors";
                    break;
                case 9:  // Report Interior Doors with Horizontal Split
                    strUsage = "Interior Doors";
                    break;
                case 10:  // Report Exterior Doors with Horizontal Split
                    strUsage = "Exterior Doors";
                    break;
                case 11:  // Report Doors with Vertical Split
                    strUsage = "Interior Doors";
                    break;
                case 12:  // Report Exterior Doors with Vertical Split
                    strUsage = "Exterior Doors";
                    break;
                case 3:  // Report Trim
                    strUsage = "Interior Trim";
                    break;
                case 4:  // Report Trim
                    strUsage = "Interior Trim";
                    break;
                case 13:  // Report Trim with Horizontal Split
                    strUsage = "Interior Trim";
                    break;
                case 14:  // Report Trim with Verticle Split
                    strUsage = "Interior Trim";
                    break;
                case 5:  // Report Stair
                    strUsage = "Stairs";
                    break;
                case 15:  // Report Stairs with Horizontal Split
                    strUsage = "Stairs";
                    break;
                case 6: // Report Lumber
                    strUsage = "Lumber";
                    break;
                case 16: // Report Lumber with Horizontal Split
                    strUsage = "Lumber";
                    break;
                case 7: // Report Hardware
                    strUsage = "Hardware";
                    break;
                case 17: // Report Hardware with Horizontal Split
                    strUsage = "Hardware";
                    break;
                case 8: // Report Misc
                    strUsage = "Misc";
                    break;
                case 18: // Report Misc with Horizontal Split
                    strUsage = "Misc";
                    break;
                case 19:   // Summary Report
                    // ALL is only compared against below. It never goes into a filter, because
                    // that branch leaves out the Usage clause.
                    strUsage = "ALL";
                    break;
            }
       
           if(String.IsNullOrEmpty(strUsage))
           {
               return 0;
           }

           // For the summary (19), the Usage clause is dropped, so every taxable line of every
           // area is summed.
           if(strUsage=="ALL")
           {
          // Find all rows that has DisabledYN=# False and CommentRecordYN=# False  and ApplyTax1RateYN=# True  
           m_strExpr = "DisabledYN = False AND CommentRecordYN = False AND ApplyTax1RateYN = True";
           }
           else
           {
          // Find all rows that has specific Usage, DisabledYN=# False and CommentRecordYN=# False  and ApplyTax1RateYN=# True     
          m_strExpr = "Usage = '"+strUsage+"' AND DisabledYN = False AND CommentRecordYN = False AND ApplyTax1RateYN = True";
           }

          // The switch values contain no single quotes, so they go into the filter without
          // EscapeFilterValue. Each pass reads the quote's tblOrder, and the local objData only
          // supplies the rates.
          rows = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);

          // Find price

          foreach(DataRow row in rows)
          {
              // Column 9 is read as the taxable amount. It must hold a double, or the cast throws,
              // the catch runs and the partial sum is returned.
              price = (double) row[9];
              // Zero and negative amounts are skipped, so credits never reduce the tax.
              if(price>0)
              {
                  // The rate is a percent. For example, 200.00 at a Tax1Rate of 6.5 adds 200 *
                  // 0.065 = 13.00.
                  functionReturnValue = functionReturnValue + (price * (objData.Tax1Rate / 100));
              }
          }

           // Each of the three tax flags gets its own pass. A line flagged for more than one rate
           // is taxed once per flag, and the results add up.
           if(strUsage == "ALL")
           {
          // Find all rows that has DisabledYN=# False and CommentRecordYN=# False  and ApplyTax2RateYN=# True  
           m_strExpr = "DisabledYN = False AND CommentRecordYN = False AND ApplyTax2RateYN = True";
           }
           else
           {
          // Find all rows that has specific Usage, DisabledYN=# False and CommentRecordYN=# False  and ApplyTax2RateYN=# True     
          m_strExpr = "Usage = '"+strUsage+"' AND DisabledYN = False AND CommentRecordYN = False AND ApplyTax2RateYN = True";
           }

          // The second pass uses the same rules as the first, now keyed on ApplyTax2RateYN. For
          // example, a 100.00 line flagged for Tax1 at 6 and Tax2 at 1 adds 6.00 in the first pass
          // and 1.00 here, 7.00 in all.
          rows = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);

          // Find price

          foreach(DataRow row in rows)
          {
              price = (double) row[9];
              if(price>0)
              {
                  // Tax2Rate is also treated as a percent and divided by 100 before it is applied.
                  functionReturnValue = functionReturnValue + (price * (objData.Tax2Rate / 100));
              }
          }

           if(strUsage == "ALL")
           {
          // Find all rows that has DisabledYN=# False and CommentRecordYN=# False  and ApplyTax3RateYN=# True  
           m_strExpr = "DisabledYN = False AND CommentRecordYN = False AND ApplyTax3RateYN = True";
           }
           else
           {
          // Find all rows that has specific Usage, DisabledYN=# False and CommentRecordYN=# False  and ApplyTax3RateYN=# True     
          m_strExpr = "Usage = '"+strUsage+"' AND DisabledYN = False AND CommentRecordYN = False AND ApplyTax3RateYN = True";
           }

          // The third pass repeats the pattern for ApplyTax3RateYN, and its result is added to the
          // same running total.
          rows = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);

          // Find price

          foreach(DataRow row in rows)
          {
              // Amounts are read again from column 9 in each pass, with the same rule that only
              // positive amounts are taxed.
              price = (double) row[9];
              if(price>0)
              {
                  functionReturnValue = functionReturnValue + (price * (objData.Tax3Rate / 100));
              }
          }

      }
      catch(Exception ex)
      {
        // An error in an earlier pass means the later rates are never applied. The amount returned
        // then covers only the passes, and the lines, summed before the error.
        objMisc.displayMessage(ex.Message, "C_OseRpt:CT", true, true);
      }
      return functionReturnValue;
      
    }
      //==============================================================================//
        private void ClearTable(string strTableName)
        {
            try
            {
                // A missing table is skipped. Only the rows are cleared, and the columns stay, so
                // the NewRow indexes still line up.
                if (objData.Tables[strTableName] != null)
                {
                    // Rows.Clear removes the rows rather than marking them deleted, so a later
                    // Select on the table does not see them.
                    objData.Tables[strTableName].Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed, so the calling builder goes on to add rows to
                // whatever the table still holds.
                objMisc.displayMessage(ex.Message, "C_OseRpt:ClrT", true, true);
            }
        }
      //-------------------------------------------------------------------------//
        private bool ConfirmOSE()
        {
            // The result defaults to false, so any path that does not reach the check below
            // reports the program as not installed.
            bool functionReturnValue = false;
            string strAppPath="";
            string strDBPath="";
            
            try
            {
                // The program counts as installed only when both registry values are present and
                // non-empty. A read error is reported and gives false.
                strAppPath = objMisc.readRegistry("OSE", "AppPath");
                // If the first read throws, the second is never tried and the result stays false.
                strDBPath = objMisc.readRegistry("OSE", "dbPath");
                if(!String.IsNullOrEmpty(strAppPath) && !String.IsNullOrEmpty(strDBPath))
                {
                    functionReturnValue = true;
                }
            }
            catch(Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_OseRpt:Confirm", true, true);
            }
            return functionReturnValue;
        }
      //-------------------------------------------------------------------------//
         private bool CompareDoorSpecs(string strCPhase_Src, string strCPhase_Target, string strUsage,  clsQuote objQuote)
        {
                string strDoorSpec_Src = "";
                string strBore_Src="";
                string strSize_Src="";
                string strSwing_Src="";
                string strStyle_Src="";
                string strType_Src="";
                string strNotes_Src="";

                string strDoorSpec_Target = "";
                string strBore_Target="";
                string strSize_Target="";
                string strSwing_Target="";
                string strStyle_Target="";
                string strType_Target="";
                string strNotes_Target="";
                
                // functionReturnValue is set to true only after all six fields match. The early
                // returns give false directly and skip it.
                bool functionReturnValue=false;

                DataRow[] records;

                try
                {
                    // Each value is formatted, then has its single quotes doubled so that a quote
                    // inside a name cannot end the string literal in the Select filter.
                    string strUsage_Pretty = EscapeFilterValue(objMisc.format_string( strUsage , 1 ));
                    // For example, a formatted value Kid's Room becomes Kid''s Room, which Select
                    // reads back as Kid's Room.
                    string strPhase_Src_Pretty = EscapeFilterValue(objMisc.format_string( strCPhase_Src , 1));
                    string strPhase_Target_Pretty= EscapeFilterValue(objMisc.format_string( strCPhase_Target , 1 ));
                    // Only Slab rows that are not comments count for doors. If several rows carry
                    // spec text, the last non-empty one in Select order wins.
                    m_strExpr = "CPhase = '" + strPhase_Src_Pretty + "' AND CommentRecordYN = False AND Status = 'Slab' AND Usage = '" + strUsage_Pretty +"'";
                    // tblOrder is queried once per phase, with the same comment, status and usage
                    // conditions on both sides.
                    records=objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
                    foreach(DataRow row in records)
                    {
                        string strBlob="";

                        // Column 44 holds the spec text. ToString turns a DBNull cell into an
                        // empty string, so such cells are skipped and do not overwrite an earlier
                        // spec.
                        strBlob = row[44].ToString();
                        if(!String.IsNullOrEmpty(strBlob))
                        {
                           strDoorSpec_Src=strBlob;
                        }
                    }
                    
                    // The target phase is queried the same way. The two lookups are independent,
                    // so each side may be drawn from a different number of rows.
                    m_strExpr = "CPhase = '"+ strPhase_Target_Pretty + "' AND CommentRecordYN = False AND Status = 'Slab' AND Usage = '" + strUsage_Pretty +"'";
                    records=objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
                    foreach(DataRow row in records)
                    {
                        string strBlob="";

                        strBlob = row[44].ToString();
                        if(!String.IsNullOrEmpty(strBlob))
                        {
                           strDoorSpec_Target=strBlob;
                        }
                    }

                   // When a phase has no spec text, all its fields stay "". Two phases that both
                   // lack spec text therefore compare equal and return true.
                   if(!String.IsNullOrEmpty(strDoorSpec_Src))
                    {
                      // All six fields are pulled from one spec string by ExtractMiscData_OSE with
                      // fixed key names. The target side below uses the same keys, so the same
                      // field is compared on both sides.
                      strBore_Src=ExtractMiscData_OSE(strDoorSpec_Src, "Bore");
                      strSize_Src=ExtractMiscData_OSE(strDoorSpec_Src, "Size");
                      strSwing_Src=ExtractMiscData_OSE(strDoorSpec_Src, "Swing");
                      strStyle_Src=ExtractMiscData_OSE(strDoorSpec_Src, "Style");
                      strType_Src=ExtractMiscData_OSE(strDoorSpec_Src, "Type");
                      strNotes_Src=ExtractMiscData_OSE(strDoorSpec_Src, "OrgNotes");
                    }

                   if(!String.IsNullOrEmpty(strDoorSpec_Target))
                    {
                      strBore_Target=ExtractMiscData_OSE(strDoorSpec_Target, "Bore");
                      strSize_Target=ExtractMiscData_OSE(strDoorSpec_Target, "Size");
                      strSwing_Target=ExtractMiscData_OSE(strDoorSpec_Target, "Swing");
                      strStyle_Target=ExtractMiscData_OSE(strDoorSpec_Target, "Style");
                      strType_Target=ExtractMiscData_OSE(strDoorSpec_Target, "Type");
                      strNotes_Target=ExtractMiscData_OSE(strDoorSpec_Target, "OrgNotes");
                    }

                    // Fields are checked in order and the first mismatch returns false. Notes are
                    // compared as well, so two doors that differ only in notes count as different.
                    if(strBore_Src != strBore_Target)
                    {
                        // The string comparison is ordinal and case-sensitive, so values that
                        // differ only in case or spacing count as different. For example, Bore
                        // 2-3/8 on one phase and 2-3/4 on the other returns false here, before
                        // Size is looked at.
                        return false;
                    }
                    else if(strSize_Src != strSize_Target)
                    {
                        return false;
                    }
                    else if(strSwing_Src != strSwing_Target)
                    {
                        return false;
                    }
                    else if(strStyle_Src != strStyle_Target)
                    {
                        return false;
                    }
                    else if(strType_Src != strType_Target)
                    {
                        return false;
                    }
                    else if(strNotes_Src != strNotes_Target)
                    {
                        return false;
                    }
                    else
                    {
                        functionReturnValue= true;
                    }
                }
                catch(Exception ex)
                {
                    objMisc.displayMessage(ex.Message, "C_OseRpt:CDS", true, true);
                    // On any error the phases are reported as different, never as a match.
                    functionReturnValue = false;
                }
            
            return functionReturnValue;
        }
      //-------------------------------------------------------------------------//
         private bool CompareNonSlabTakeoffProperties(string strCPhase_Src, string strCPhase_Target, string strUsage,  clsQuote objQuote)
        {
                // This method has the same shape as CompareDoorSpecs. strProp_Source and
                // strProp_Target hold the last non-empty column 44 text found for each phase.
                string strProp_Source="";
                string strBore_Src="";
                string strSize_Src="";
                string strSwing_Src="";
                string strStyle_Src="";
                string strType_Src="";
                string strNotes_Src="";

                string strProp_Target="";
                string strBore_Target="";
                string strSize_Target="";
                string strSwing_Target="";
                string strStyle_Target="";
                string strType_Target="";
                string strNotes_Target="";
                
                bool functionReturnValue=false;

                DataRow[] records;

                try
                {
                    // The values are formatted and quote-escaped exactly as in CompareDoorSpecs.
                    string strUsage_Pretty = EscapeFilterValue(objMisc.format_string( strUsage , 1 ));
                    string strPhase_Src_Pretty = EscapeFilterValue(objMisc.format_string( strCPhase_Src , 1));
                    string strPhase_Target_Pretty= EscapeFilterValue(objMisc.format_string( strCPhase_Target , 1 ));
                    // This is the mirror of CompareDoorSpecs, but it selects comment rows
                    // (CommentRecordYN = True) with no Status filter.
                    m_strExpr = "CPhase = '" + strPhase_Src_Pretty + "' AND CommentRecordYN = True AND Usage = '" + strUsage_Pretty +"'";
                    // With no Status filter, any comment row for the phase and usage can supply
                    // the property text, whatever its status.
                    records=objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
                    foreach(DataRow row in records)
                    {
                        string strBlob="";

                        strBlob = row[44].ToString();
                        if(!String.IsNullOrEmpty(strBlob))
                        {
                           strProp_Source=strBlob;
                           // OrgNotes comes from each non-empty row in turn, so the notes always
                           // come from the same row as strProp_Source, the last non-empty one.
                           strNotes_Src=ExtractMiscData_OSE(strBlob, "OrgNotes");
                        }
                    }
                    
                    m_strExpr = "CPhase = '"+ strPhase_Target_Pretty + "' AND CommentRecordYN = True AND Usage = '" + strUsage_Pretty +"'";
                    records=objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
                    foreach(DataRow row in records)
                    {
                        string strBlob="";

                        strBlob = row[44].ToString();
                        if(!String.IsNullOrEmpty(strBlob))
                        {
                           strProp_Target=strBlob;
                           strNotes_Target=ExtractMiscData_OSE(strBlob, "OrgNotes");
                        }
                    }

                   // Five fields are extracted after the loop from the kept text. OrgNotes was
                   // already taken inside the loop from that same text.
                   if(!String.IsNullOrEmpty(strProp_Source))
                    {
                      strBore_Src=ExtractMiscData_OSE(strProp_Source, "Bore");
                      strSize_Src=ExtractMiscData_OSE(strProp_Source, "Size");
                      strSwing_Src=ExtractMiscData_OSE(strProp_Source, "Swing");
                      strStyle_Src=ExtractMiscData_OSE(strProp_Source, "Style");
                      strType_Src=ExtractMiscData_OSE(strProp_Source, "Type");
                    }

                   if(!String.IsNullOrEmpty(strProp_Target))
                    {
                      strBore_Target=ExtractMiscData_OSE(strProp_Target, "Bore");
                      strSize_Target=ExtractMiscData_OSE(strProp_Target, "Size");
                      strSwing_Target=ExtractMiscData_OSE(strProp_Target, "Swing");
                      strStyle_Target=ExtractMiscData_OSE(strProp_Target, "Style");
                      strType_Target=ExtractMiscData_OSE(strProp_Target, "Type");
                    }

                    // The six checks run in the same order as in CompareDoorSpecs. When neither
                    // phase has comment text, every field is empty on both sides and the method
                    // returns true.
                    if(strBore_Src != strBore_Target)
                    {
                        return false;
                    }
                    else if(strSize_Src != strSize_Target)
                    {
                        return false;
                    }
                    else if(strSwing_Src != strSwing_Target)
                    {
                        return false;
                    }
                    else if(strStyle_Src != strStyle_Target)
                    {
                        return false;
                    }
                    else if(strType_Src != strType_Target)
                    {
                        return false;
                    }
                    else if(strNotes_Src != strNotes_Target)
                    {
                        return false;
                    }
                    else
                    {
                        functionReturnValue= true;
                    }
                }
                catch(Exception ex)
                {
                    // An error reports the phases as different, the same as in CompareDoorSpecs.
                    objMisc.displayMessage(ex.Message, "C_OseRpt:CNSTP", true, true);
                    functionReturnValue = false;
                }
            return functionReturnValue;
        }
    }
      //-------------------------------------------------------------------------//
}
