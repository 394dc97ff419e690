/*
 * Builds and edits the line items of a quote held in the dsQuote DataSet, mainly its tblOrder
 * table, using product and unit-conversion lookups from objData.dsData. Adding a kit writes a
 * header row and one row per kit product, taking the next sort order and record ID from
 * tblOriginalOrderIDs before each row. Deleting removes rows from tblOrder and
 * tblOriginalOrderIDs, then re-syncs record IDs and shipping quantities. Other methods lower
 * prices to meet a target grand total, convert quantities and prices by unit of measure, start an
 * external program after export, and re-lock the quote file. The class-level fields strExpr,
 * strSort, foundRows, gridRow and msg are shared scratch values that each method overwrites.
 */
using System;
using System.Collections;
using System.IO;			// [FileStream]
using System.Xml;
using System.Diagnostics;   // [Process]
using System.ComponentModel;// [Win32Exception]
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;      // [Registry]
using Zenvono;
using Zenvono.QG;

namespace Zenvono.QG
{
    public partial class clsQuote
	{
        //*********************************************************************************************************
        // PUBLIC FUNCTIONS
        //*********************************************************************************************************

        public bool ProductKitAdd(int iKitID, double dblKitQty, string strKitName)
        {
            // Set to 0 before each lookup, then raised to one more than the highest UniqueID in
            // tblOriginalOrderIDs.
            int iQuoteRecordID = -1;
            // Stays 1 only when tblOriginalOrderIDs has no rows with RecordID >= 0.
            int iOriginalSortOrder = 1;
            // Stays "NA" when tblOrder has no rows with RecordID >= 0; otherwise it takes column 0
            // of the row with the highest RecordID.
            string strOriginalOrderID = "NA";
            string strMainTable = "tblOrder";
            try
            {
                DataRow[] objRows;

                // Used only to refill tblKitProducts from the database.
                clsDB_SQL objDB = new clsDB_SQL();
                
                // Next, refill the Kit's products
                dsQuote.Tables["tblKitProducts"].Rows.Clear();
                // Loads the products of every kit; the rows for iKitID are filtered out further
                // down with a KitID select.
                m_strSQL = "SELECT * FROM tblKitProducts";
                // A failed load returns false before any row is added to the quote.
                if (objDB.PopulateTable(m_strSQL, "tblKitProducts", dsQuote) == false)
                {
                    return false;
                }

                // Quick test to see if there are no rows in Kit Products, if not exit
                if (dsQuote.Tables["tblKitProducts"].Rows.Count == 0)
                {
                    // Checks only that some kit has products, so a kit ID with no products of its
                    // own still gets a header row and returns true.
                    return false;
                }

                // Get OriginalSortOrder, OriginalOrderID
                strExpr = "RecordID >= 0";
                strSort = "RecordID Desc";
                // The descending sort puts the row with the highest RecordID first, and its column
                // 0 becomes the OriginalOrderID on the kit header and on every member row.
                objRows = dsQuote.Tables["tblOrder"].Select(strExpr, strSort);
                if (objRows.Length > 0)
                {
                    strOriginalOrderID = objRows[0][0].ToString();
                    objRows[0][13].ToString();
                }

                // Now the description for the kit in field strCommentLine and Vendor Sku
                int iKitQty;
                string strCommentLine;
                string strKitSku;
                // The cast truncates toward zero, so a kit quantity of 2.5 multiplies member
                // quantities by 2, while the comment line still shows "Kit Qty: 2.5".
                iKitQty = (int)dblKitQty;
                // For kit 12 this gives "Kit 12", which goes into columns 10, 21 and 48 of the
                // header and of every member row and links them together.
                strKitSku = "Kit " + iKitID;

                // Add the kit itself to Quote
                strExpr = "RecordID >= 0";
                strSort = "RecordID Desc";
                // Column 1 of the highest-RecordID row is the last sort order used; for example 7
                // gives the kit header sort order 8.
                foundRows = dsQuote.Tables["tblOriginalOrderIDs"].Select(strExpr, strSort);
                if (foundRows.Length > 0)
                {
                    int x;
                    x = (int)foundRows[0][1];
                    iOriginalSortOrder = x + 1;
                }

                // Get QuoteRecordID
                iQuoteRecordID = 0;
                strExpr = "UniqueID >= 0";
                strSort = "UniqueID Desc";
                // Column 0 of the highest-UniqueID row plus one; with an empty table the header
                // gets record ID 0.
                foundRows = dsQuote.Tables["tblOriginalOrderIDs"].Select(strExpr, strSort);
                if (foundRows.Length > 0)
                {
                    int x;
                    x = (int)foundRows[0][0];
                    iQuoteRecordID = x + 1;
                }

                // fill out main row
                strCommentLine = "Kit: " + strKitName + ", Kit Qty: " + dblKitQty.ToString();

                // Values are set by column ordinal, so this block must stay in line with the
                // column order of tblOrder; NewRow does not add the row until Rows.Add runs.
                gridRow = dsQuote.Tables[strMainTable].NewRow();

                // The header row carries zero cost, quantity and total, so it only describes the
                // kit; column 22 is true here and false on member rows.
                gridRow[0] = strOriginalOrderID;
                gridRow[1] = "";
                gridRow[2] = strCommentLine;
                gridRow[3] = 0; // cost
                gridRow[4] = 0; // margin
                gridRow[5] = 0; // markup
                gridRow[6] = 0; // Unit
                gridRow[7] = "";
                gridRow[8] = 0; // Qty
                gridRow[9] = 0; // Total
                gridRow[10] = strKitSku;
                gridRow[11] = "Black"; // FontColor
                gridRow[12] = 0; // Weight
                gridRow[13] = "";
                gridRow[14] = "";
                gridRow[15] = 0; // RetailInTable
                gridRow[16] = 0; // OFREIGHT
                gridRow[17] = 0; // NBF
                gridRow[18] = 0; // BF
                gridRow[19] = 0; // Tax
                gridRow[20] = "1"; // PriceLevel (Real Code)
                gridRow[21] = strKitSku; // Vendor Code (Display Code)
                gridRow[22] = true;
                gridRow[23] = iOriginalSortOrder; // OriginalSortOrder
                gridRow[24] = "PGCR"; // ECommQuantityField
                gridRow[25] = false; // Pvalue Group Line
                gridRow[26] = false; // Pvalue Line
                gridRow[27] = "";   // PValue Mapped To Field
                gridRow[28] = 0;    // Hidden Product Code Active
                gridRow[29] = "";   // Hidden Product Code Location Const
                gridRow[30] = "";   // Image2
                gridRow[31] = "";   // Image3
                gridRow[32] = "";   // Product Code File 
                gridRow[33] = "";   // Catalog Page 
                gridRow[34] = false; // SubLine
                gridRow[35] = true; // NormalLine
                gridRow[36] = false; // InsertYN
                gridRow[37] = false; // MaterialChargeYN
                gridRow[38] = 0;    // DeleteCheckbox
                gridRow[39] = "";   // Hidden Product Location [property]
                gridRow[40] = "";   // Hidden Product Location [ordinal]
                gridRow[41] = false; // Ignore Purchased Minimum
                gridRow[42] = objData.OptionApplyTax1RateYN;
                gridRow[43] = objData.OptionApplyTax2RateYN;
                gridRow[44] = strCommentLine;
                gridRow[45] = false; // TaxablePermanent
                gridRow[46] = false; // TaxableTemp
                gridRow[47] = "";   // special order line identifier
                gridRow[48] = strKitSku;
                gridRow[49] = objData.OptionApplyTax3RateYN;
                gridRow[50] = 0; // Freight % Temp
                gridRow[51] = iQuoteRecordID; // QuoteRecordID
                gridRow[52] = "";
                gridRow[53] = "";
                gridRow[54] = 0;
                gridRow[55] = 0;
                gridRow[56] = 0;
                gridRow[57] = 0; // DiscountCost
                gridRow[58] = 0; // PurchasedQtyMin
                gridRow[59] = 1; // RetailCalcForm
                gridRow[60] = "";
                gridRow[61] = 0; // PQty
                gridRow[62] = true;
                gridRow[63] = 0;
                gridRow[64] = 1; // SpecialOrder True=1/False=0
                gridRow[65] = 0;
                gridRow[66] = 0; // Labor Markup
                gridRow[67] = 0; // Labor Cost
                gridRow[68] = 0; // Labor Unit
                gridRow[69] = 0; // Units Per Assy
                gridRow[70] = 0;
                gridRow[71] = 0;
                gridRow[72] = 0;
                gridRow[73] = 0;
                gridRow[74] = 0;
                gridRow[75] = 0;
                gridRow[76] = 0;
                gridRow[77] = "";
                gridRow[78] = "";
                gridRow[79] = "";

                // The member loop reads tblOriginalOrderIDs again for each product, so its sort
                // order and record ID depend on that table reflecting the rows already added.
                dsQuote.Tables[strMainTable].Rows.Add(gridRow);
                UpdateQuoteRecordIDs();

                // Now add kit and kit products to Quote
                strExpr = "KitID = " + iKitID;
                // objRows is reused; foreach takes this array once, so assigning objRows again
                // inside the loop does not change which kit products are visited.
                objRows = dsQuote.Tables["tblKitProducts"].Select(strExpr);
                
                foreach (DataRow objRow in objRows)
                {
                    string strKitProdSku;
                    string strKitProdSkuFormatted;
                    double dblKitProdQty;
                    double dblKitProdCost;
                    double dblKitProdMarkup;
                    double dblKitProdMargin;
                    double dblKitprodRetail;
                    double dblKitProdMarkupInTable;
                    double dblKitProdFreight;
                    double dblKitProdNBF;
                    double dblKitProdBF;
                    double dblKitprodTax;
                    double dblKitProdDiscountCost;
                    double dblKitProdTotal;
                    double dblKitprodLaborMarkup;
                    string strKitProdVendor;
                    string strKitProdVendorShort;
                    string strKitProdColor;
                    string strKitProdColorCodes;
                    string strKitProdImage2;
                    string strKitProdImage3;

                    // Column 1 is the product sku and column 2 is its quantity per kit; the cast
                    // to double throws if the stored value is not a double.
                    strKitProdSku = objRow[1].ToString();
                    dblKitProdQty = (double)objRow[2];

                    // default vals solve for inventory items
                    dblKitProdCost = 0;
                    dblKitprodRetail = 0;
                    dblKitProdMarkupInTable = 0;
                    dblKitProdDiscountCost = 0;
                    dblKitProdFreight = 0;
                    dblKitProdNBF = 0;
                    dblKitProdBF = 0;
                    dblKitprodTax = 0;
                    dblKitProdMarkup = 0;
                    dblKitProdMargin = 0;
                    dblKitProdTotal = 0;
                    dblKitprodLaborMarkup = 0;
                    strKitProdVendorShort = "";
                    strKitProdVendor = "";
                    strKitProdColor = "";
                    strKitProdImage3 = "";
                    strKitProdImage2 = "";
                    strKitProdColorCodes = "";
					
                    // Get OriginalSortOrder, OriginalOrderID
                    strExpr = "RecordID >= 0";
                    strSort = "RecordID Desc";
                    foundRows = dsQuote.Tables["tblOriginalOrderIDs"].Select(strExpr, strSort);
                    if (foundRows.Length > 0)
                    {
                        int x;
                        x = (int)foundRows[0][1];
                        iOriginalSortOrder = x + 1;
                    }

                    // Get QuoteRecordID
                    iQuoteRecordID = 0;
                    strExpr = "UniqueID >= 0";
                    strSort = "UniqueID Desc";
                    foundRows = dsQuote.Tables["tblOriginalOrderIDs"].Select(strExpr, strSort);
                    if (foundRows.Length > 0)
                    {
                        int x;
                        x = (int)foundRows[0][0];
                        iQuoteRecordID = x + 1;
                    }

                    // before adding the row to list, must get some info 
                    // from the products first
                    strKitProdSkuFormatted = classMisc.format_string(strKitProdSku, 1);
                    strExpr = "Sku = '" + strKitProdSkuFormatted + "'";
                    objRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
                    // If more than one product row matches, the values of the last one win.
                    foreach (DataRow objRow2 in objRows)
                    {
                        strKitProdVendor = objRow2[1].ToString();
                        strKitProdVendorShort = objRow2[2].ToString();
                        dblKitProdCost = (double)objRow2[4];
                        dblKitProdDiscountCost = (double)objRow2[5];
                        dblKitProdFreight = (double)objRow2[6];
                        dblKitProdNBF = (double)objRow2[7];
                        dblKitProdBF = (double)objRow2[8];
                        dblKitprodTax = (double)objRow2[9];
                        strKitProdColor = objRow2[10].ToString();
                        strKitProdColorCodes = objRow2[11].ToString();
                        strKitProdImage2 = objRow2[12].ToString();
                        strKitProdImage3 = objRow2[13].ToString();
                        dblKitprodRetail = (double)objRow2[16];
                        dblKitProdMarkupInTable = (double)objRow2[17];
                        dblKitprodLaborMarkup = (double)objRow2[21];
                    }

                    // The extended quantity is the kit count times the per-kit quantity, priced at
                    // the discount cost with no freight; 3 kits of 2 units at 4.00 are totalled as
                    // 6 units at 4.00.
                    dblKitProdTotal = calculateProductTotal(iKitQty * dblKitProdQty, dblKitProdDiscountCost, 0);
                    // Markup and margin are worked out from cost against the discount cost, which
                    // is also stored as the unit price in column 6.
                    dblKitProdMarkup = calculateMarkup(dblKitProdCost, dblKitProdDiscountCost);
                    dblKitProdMargin = calculateMargin(dblKitProdCost, dblKitProdDiscountCost);

                    double dblTempQty;
                    dblTempQty = iKitQty * dblKitProdQty;

                    if (iQuoteRecordID > -1)
                    {
                        gridRow = dsQuote.Tables[strMainTable].NewRow();

                        gridRow[0] = strOriginalOrderID;
                        gridRow[1] = strKitProdSku;
                        gridRow[2] = strKitProdVendor;
                        gridRow[3] = dblKitProdCost;
                        gridRow[4] = dblKitProdMargin;
                        gridRow[5] = dblKitProdMarkup;
                        gridRow[6] = dblKitProdDiscountCost;
                        gridRow[7] = strKitProdVendorShort;
                        // Column 8 and column 61 keep the per-kit quantity, column 55 the kit
                        // count and column 56 the extended quantity; for 3 kits of 2, these are 2,
                        // 3 and 6.
                        gridRow[8] = dblKitProdQty;
                        gridRow[9] = dblKitProdTotal;
                        gridRow[10] = strKitSku;
                        gridRow[11] = "Black"; // FontColor
                        gridRow[12] = 0; // Weight
                        gridRow[13] = "";
                        gridRow[14] = "";
                        gridRow[15] = dblKitProdDiscountCost;
                        gridRow[16] = dblKitProdFreight;
                        gridRow[17] = dblKitProdNBF;
                        gridRow[18] = dblKitProdBF;
                        gridRow[19] = dblKitprodTax;
                        gridRow[20] = "1"; // PriceLevel (Real Code)
                        gridRow[21] = strKitSku; // Vendor Code (Display Code)
                        gridRow[22] = false; // KIT member
                        gridRow[23] = iOriginalSortOrder; // OriginalSortOrder
                        gridRow[24] = "Kit Product"; // ECommQuantityField
                        gridRow[25] = false; // Pvalue Group Line
                        gridRow[26] = false; // Pvalue Line
                        gridRow[27] = "";   // PValue Mapped To Field
                        gridRow[28] = 0;    // Hidden Product Code Active
                        gridRow[29] = "";   // Hidden Product Code Location Const
                        gridRow[30] = strKitProdImage2;   // Image2
                        gridRow[31] = strKitProdColorCodes;
                        gridRow[32] = "";   // Product Code File 
                        gridRow[33] = "";   // Catalog Page 
                        gridRow[34] = false; // SubLine
                        gridRow[35] = true; // NormalLine
                        gridRow[36] = false; // InsertYN
                        gridRow[37] = false; // MaterialChargeYN
                        gridRow[38] = 0;    // DeleteCheckbox
                        gridRow[39] = strKitProdColor;   // Hidden Product Location [property]
                        gridRow[40] = strKitProdImage3;
                        gridRow[41] = false; // Ignore Purchased Minimum
                        gridRow[42] = objData.OptionApplyTax1RateYN;
                        gridRow[43] = objData.OptionApplyTax2RateYN;
                        gridRow[44] = "";   // Hidden DiscountTemp
                        gridRow[45] = false; // TaxablePermanent
                        gridRow[46] = false; // TaxableTemp
                        gridRow[47] = "";   // special order line identifier
                        gridRow[48] = strKitSku;
                        gridRow[49] = objData.OptionApplyTax3RateYN;
                        gridRow[50] = 0; // Freight % Temp
                        gridRow[51] = iQuoteRecordID; // QuoteRecordID
                        gridRow[52] = "";
                        gridRow[53] = "";
                        gridRow[54] = 0;
                        gridRow[55] = iKitQty;
                        gridRow[56] = dblTempQty;  // PQtyTotal
                        gridRow[57] = dblKitprodRetail;
                        gridRow[58] = dblKitProdMarkupInTable;
                        gridRow[59] = 1; // RetailCalcForm
                        gridRow[60] = strKitProdVendorShort;
                        gridRow[61] = dblKitProdQty; // PQty
                        gridRow[62] = true;
                        gridRow[63] = dblKitProdCost;
                        gridRow[64] = 1; // 1=true (is a Kit member), 0=False (not a kit member)
                        gridRow[65] = 0;
                        gridRow[66] = dblKitprodLaborMarkup; // Labor Markup
                        gridRow[67] = 0; // Labor Cost
                        gridRow[68] = 0; // Labor Unit
                        gridRow[69] = 0; // Units Per Assy
                        gridRow[70] = 0;
                        gridRow[71] = 0;
                        gridRow[72] = 0;
                        gridRow[73] = 0;
                        gridRow[74] = 0;
                        gridRow[75] = 0;
                        gridRow[76] = 0;
                        gridRow[77] = "";
                        gridRow[78] = "";
                        gridRow[79] = ""; // BeginsSlidingScale

                        // Record IDs and shipping quantities are refreshed after each member row,
                        // so the next product's lookup sees this row; ModifiedYN is set only when
                        // at least one member row is added.
                        dsQuote.Tables[strMainTable].Rows.Add(gridRow);
                        UpdateQuoteRecordIDs();
                        UpdateShippingQty();
                        ModifiedYN = true;

                    }

                }
                // Returns true even when the kit has no products, leaving only the header row.
                return true;
            }
            catch (Exception ex)
            {
                // Rows added before an exception, such as a DBNull cast to double, stay in
                // tblOrder.
                classMisc.displayMessage(ex.Message, "C_Quote:PKA", true, true);
                return false;
            }
        }

        /// <summary>
        /// arrTemp must hold boxed int UniqueIDs; any other element type makes the cast throw and
        /// ends the method through the catch.
        /// </summary>
        public bool ProductDelete(ArrayList arrTemp)
        {
            // Set when any deleted row matches the parent filter, so the cleanup runs only once,
            // after all deletions.
            bool PvalueCleanupRequired = false;
            int iDeletedCounter = 0;
            string strMainTable = "tblOrder";

            try
            {
                IEnumerator myEnumerator = arrTemp.GetEnumerator();

                while (myEnumerator.MoveNext() != false)
                {
                    int xUniqueID = (int)myEnumerator.Current;

                    // 1. Test if we are deleting a Pvalue parent, if so set flag
                    strExpr = "UniqueID = " + xUniqueID + " AND CPhase = 'POSTFRAME-METAL' AND Status <> 'CSM'";
                    // A row counts here when its CPhase is 'POSTFRAME-METAL' and its Status is not
                    // 'CSM'.
                    foundRows = dsQuote.Tables[strMainTable].Select(strExpr);
                    if (foundRows.Length > 0)
                    {
                        PvalueCleanupRequired = true;
                    }

                    // 2. Delete specified item
                    strExpr = "UniqueID = " + xUniqueID;
                    foundRows = dsQuote.Tables[strMainTable].Select(strExpr);
                    foreach (DataRow gridRow in foundRows)
                    {
                        // Delete only marks the row; AcceptChanges below commits the deletions for
                        // each ID before the next one is handled.
                        gridRow.Delete();
                        iDeletedCounter = iDeletedCounter + 1;
                    }
                    dsQuote.Tables[strMainTable].AcceptChanges();

                    // 3. Delete the row in OriginalOrderIDs for the gridrow delete
                    strExpr = "UniqueID = " + xUniqueID;
                    foundRows = dsQuote.Tables["tblOriginalOrderIDs"].Select(strExpr);
                    // These rows are only marked deleted inside the loop and are committed
                    // together after it.
                    foreach (DataRow gridRow in foundRows)
                    {
                        gridRow.Delete();
                    }

                }

                // We need to refresh the unique ID's after delete operation is complete
                dsQuote.Tables["tblOriginalOrderIDs"].AcceptChanges();
                // Record IDs are re-synced once, after every listed row is gone.
                UpdateQuoteRecordIDs();

                // Test if required, if so cleanup
                if (PvalueCleanupRequired)
                {
                    // Runs only when a row matching the parent filter was deleted.
                    UpdateLPakDetailRecords();
                }
                UpdateShippingQty();

                return true;
            }
            catch (Exception ex)
            {
                // Deletions committed for IDs earlier in the list stay in effect when a later one
                // fails.
                classMisc.displayMessage(ex.Message, "C_Quote:DP", true, true);
                return false;
            }
        }

        //********************************************************************************************
        // Run program on Export files option here.
        //
        public void runExportExternalProgram(string strDestinationApp, string strNameOfFile)
        {

            try
            {

                // When the option is off the method does nothing.
                if (objData.RunExportExternalProgramYN)
                {
                    string strExternalApp = objData.strExportExternalProgram;
                    if (strExternalApp.Length > 0)
                    {

                        // EndsWith is case-sensitive here, so a path ending in another casing of
                        // the name takes the plain start below.
                        if (strExternalApp.EndsWith("ReRouter.exe"))
                        {
                            // Used as it is for destination names the switch does not list; in
                            // that case the extension also stays empty.
                            string strParm1 = "/P1=\"" + strDestinationApp + "\"";
                            string strParm3;
                            string strEXT = "";

                            // app name parm
                            switch (strDestinationApp.ToUpper())
                            {
                                case "ACTIVANT":
                                    strParm1 = "/P1=\"Activant\"";
                                    strEXT = ".bm6";
                                    break;
                                case "EAGLE2":
                                case "FALCON2":
                                case "TRIAD2":
                                case "CSD":
                                case "CSD(PROCOMM)":
                                    strParm1 = "/P1=\"Activant\"";
                                    strEXT = ".bm6";
                                    break;
                                case "ECS2":
                                    strParm1 = "/P1=\"Activant\"";
                                    strEXT = ".bms";
                                    break;
                                case "PRISM":
                                    strEXT = ".es1";
                                    break;
                                case "PROFIT MASTER":
                                    strEXT = ".txt";
                                    break;
                                case "SILK DIMENSIONS":
                                    strParm1 = "/P1=\"Silk\"";
                                    strEXT = ".es1";
                                    break;
                            }

                            // other parms
                            string strParm2 = "/P2=\"" + subFolderExport + "\\" + strNameOfFile + strEXT + "\"";
                            strParm3 = "/P3=MINIMIZE";

                            // Each argument is separated by one space, for example /P1="Silk"
                            // /P2="...es1" /P3=MINIMIZE.
                            string argXv = strParm1 + " " + strParm2 + " " + strParm3;

                            // Process.Start starts the program and returns without waiting for it
                            // to finish.
                            System.Diagnostics.Process.Start(strExternalApp, argXv);

                        }
                        else
                        {
                            // Any other program is started with no arguments.
                            System.Diagnostics.Process.Start(strExternalApp);
                        }

                    }
                    else
                    {
                        msg = "The run External program on Export option has been set but the program\n";
                        msg = msg + "could not be found ! Confirm the program and path in your options.";
                        classMisc.displayMessage(msg, "C_Quote:REEP", true, true);
                    }

                }

            }
            catch (Exception ex)
            {

                // Errors such as the Win32Exception that Process.Start throws for a missing
                // program are shown with MessageBox instead of classMisc.displayMessage.
                msg = ex.Message + "\n";
                msg = msg + "The run External program on Export option has been set but the program\n";
                msg = msg + "either could not be found or errors were generated when running it !";
                MessageBox.Show(msg, "C_Quote:REEP");

            }

        }

        //*********************************************************************************************************
        // FUNCTIONS, RE-CALCULATING
        //*********************************************************************************************************
        public bool ReCalcFromGrandTotalDown(double dblTargetGrandTotal)
        {
            // Column 59 chooses which column holds the cost: 1 uses column 3, 2 uses column 57 and
            // 3 uses column 58; any other value falls back to column 3.
            int iRetailCalcForm = 1;    // default is a markup calc
            int col = 3;                // default is the markup calc
            double dblCost = 0;
            double dblQty = 1;
            double dblCostTemp = 0;
            double dblMaxAdjustableAmount = 0;
            double dblDecrementTemp = 0;
            double dblActualGrandTotal = 0;
            double dblFreight = 0;

            try
            {

                // Stop if empty
                if (dsQuote.Tables["tblOrder"].Rows.Count == 0)
                {
                    // The finally block still runs on this early return and resets the cursor and
                    // panel text.
                    return false;
                }

                // Provide visual feedback
                Cursor.Current = Cursors.WaitCursor;
                panel1.Text = "Re-calculating Product Pricing for Grand Total change.";

                // Make sure target is not less than cost..., if so, return false
                double dblMinimumTargetAllowed = 0;
                // The floor is the sum of cost times extended quantity (column 56) over every
                // tblOrder row, comment rows included.
                foreach (DataRow gridRow in dsQuote.Tables["tblOrder"].Rows)
                {
                    iRetailCalcForm = 1;
                    col = 3;
                    iRetailCalcForm = (int)gridRow[59];
                    switch (iRetailCalcForm)
                    {
                        case 1:
                            col = 3;
                            break;
                        case 2:
                            col = 57;
                            break;
                        case 3:
                            col = 58;
                            break;
                    }
                    dblCost = (double)gridRow[col];
                    dblQty = (double)gridRow[56];

                    dblMinimumTargetAllowed = dblMinimumTargetAllowed + (dblCost * dblQty);
                }
                // With lines of cost 10 × 5 and cost 4 × 10 the floor is 90, so a target of 85 is
                // refused.
                if (dblTargetGrandTotal < dblMinimumTargetAllowed)
                {
                    msg = "Cannot sell for less than Cost.\nOperation Cancelled !";
                    classMisc.displayMessage(msg, "C_Quote:ReCalculate Grand Total", false, false);

                    return false;
                }

                // The current grand total is the starting point that the loop lowers toward the
                // target.
                dblActualGrandTotal = (double)calculateGrandTotal();

                // make sure current grand total is not less than original grand total, if so, return false
                if (dblTargetGrandTotal > dblActualGrandTotal)
                {
                    msg = "This feature only allows the entry of a Grand Total \nwhich is Less than the Original Grand Total.\nOperation Cancelled !";
                    classMisc.displayMessage(msg, "C_Quote:ReCalculate Grand Total", false, false);

                    return false;
                }

                // LOOP START_1
                while ((dblActualGrandTotal > dblTargetGrandTotal) && (dblActualGrandTotal >= dblMinimumTargetAllowed))
                {
                    double dblTargetMarkup;
                    double dblMargin;
                    double dblTargetForComparison;
                    double dblTempNewTargetTotal;

                    dblCost = 0;
                    dblQty = 1;
                    dblTargetMarkup = 0;
                    dblMargin = 0;
                    dblTargetForComparison = 0;
                    dblTempNewTargetTotal = 0;

                    // create a temp decrement value
                    dblDecrementTemp = dblActualGrandTotal - dblTargetGrandTotal;

                    // Get piece of info we need from main body of grid
                    strExpr = "ProductSku <> '' AND CommentRecordYN = False";
                    strSort = "Markup Desc";
                    foundRows = dsQuote.Tables["tblOrder"].Select(strExpr, strSort);
                    // With no product rows matching, the writes to foundRows[0] below throw, and
                    // the catch reports it and returns false.
                    if (foundRows.Length > 0)
                    {
                        // Grab the current calc code
                        iRetailCalcForm = 1;
                        col = 3;
                        iRetailCalcForm = (int)foundRows[0][59];
                        switch (iRetailCalcForm)
                        {
                            case 1:
                                col = 3;
                                break;
                            case 2:
                                col = 57;
                                break;
                            case 3:
                                col = 58;
                                break;
                        }

                        foundRows[0][1].ToString();

                        dblCost = (double)foundRows[0][col];
                        dblTargetMarkup = (double)foundRows[0][5];
                        dblTargetForComparison = (double)foundRows[0][9];
                        dblFreight = (double)foundRows[0][50];
                        dblQty = (double)foundRows[0][56];
                    }
                    // The cost of the whole line, unit cost times extended quantity.
                    dblCostTemp = dblCost * dblQty;

                    // if temp decrement is greater than product markup, then new markup rate is whole level
                    // reset costs and sku to calculate and continue
                    dblMaxAdjustableAmount = dblTargetForComparison - (dblCostTemp + dblCostTemp * (dblTargetMarkup - objData.OptionGrandTotalAdjustmentRate) / 100);
                    // In the example, a remaining decrement of 12 is more than 5, so this pass
                    // takes 5 off and the next pass picks the highest-markup row again.
                    if (dblDecrementTemp > dblMaxAdjustableAmount)
                    {
                        // reduce whole Sku line in grid by the adjustment rate
                        dblActualGrandTotal = dblActualGrandTotal - dblMaxAdjustableAmount;

                        dblTargetMarkup = dblTargetMarkup - objData.OptionGrandTotalAdjustmentRate;
                        // The new unit retail and line total come from the lowered markup, and the
                        // line total includes the freight from column 50.
                        dblTempNewTargetTotal = calculateRetail(dblCost, dblTargetMarkup, false);
                        dblTargetForComparison = calculateProductTotal(dblQty, dblTempNewTargetTotal, dblFreight);

                        dblMargin = calculateMargin(dblCost, dblTempNewTargetTotal);
                        // When the new retail equals cost, markup and margin are stored as exactly
                        // zero.
                        if (dblCost == dblTempNewTargetTotal)
                        {
                            dblTargetMarkup = 0;
                            dblMargin = 0;
                        }

                    }
                    else
                    {

                        // This is a partial adjustment over a Sku markup / margin - reduce that number
                        // and recalculate the Sku's retail, markup and margin.
                        dblActualGrandTotal = dblActualGrandTotal - dblDecrementTemp;
                        // The rest of the decrement comes off this line: a line total of 70 less 3
                        // gives 67, or 13.4 per unit at quantity 5, and markup and margin are
                        // worked out again from that price.
                        dblTargetForComparison = dblTargetForComparison - dblDecrementTemp;

                        dblTempNewTargetTotal = dblTargetForComparison / dblQty;

                        dblTargetMarkup = calculateMarkup(dblCost, dblTempNewTargetTotal);
                        dblMargin = calculateMargin(dblCost, dblTempNewTargetTotal);

                    }

                    // ** set the recalculated onto the grid here ** //

                    foundRows[0][4] = dblMargin;
                    foundRows[0][5] = dblTargetMarkup;
                    foundRows[0][6] = dblTempNewTargetTotal;
                    foundRows[0][9] = dblTargetForComparison;

                    // set out flag
                    foundRows[0][20] = "C";

                // LOOP END_1            
                }
                return true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:ReCalc", true, true);
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early returns and the error path.
                Cursor.Current = Cursors.Default;
                panel1.Text = "";
            }
        }

        /// <summary>
        /// Converts a quantity through the tblUnitConversion row for this sku and source app:
        /// column 1 holds the operator, column 2 the factor and column 4 whether to round up.
        /// </summary>
        public double RECALCULATE_PQTY(string strSku, string strSrcApp, double dblXQty)
        {
            bool bIsCeilingRoundingOption = true;
            double dblReturnQty = 0.0;
            double dblConversionTempNumber = 1.0;
            string strConversionSign = "";
            try
            {
                DataRow[] objRows;

                strSku = classMisc.format_string(strSku, 1);
                strExpr = "UserSku = '" + strSku + "' AND MappedApp = '" + strSrcApp + "'";
                objRows = objData.dsData.Tables["tblUnitConversion"].Select(strExpr);

                if (objRows.Length == 0)
                {
                    // With no conversion row the quantity is returned as given, with no rounding.
                    return dblXQty;
                }

                // If several rows match, the values of the last one win.
                foreach (DataRow objRow in objRows)
                {
                    strConversionSign = objRow[1].ToString();
                    dblConversionTempNumber = System.Convert.ToDouble(objRow[2]);
                    // Convert.ToBoolean accepts only "True" or "False" in any casing; other text
                    // throws and the method returns 0.
                    bIsCeilingRoundingOption = System.Convert.ToBoolean(objRow[4].ToString());
                }

                // The operator must match exactly, including its surrounding spaces; for " / "
                // with factor 12, a quantity of 30 gives 2.5, which rounds up to 3.
                if (strConversionSign == " / ")
                {
                    dblReturnQty = dblXQty / dblConversionTempNumber;
                }

                if (strConversionSign == " * ")
                {
                    dblReturnQty = dblXQty * dblConversionTempNumber;
                }

                if (strConversionSign == " = ")
                {
                    dblReturnQty = dblXQty;
                }

                // An operator that matches none of the three leaves the result at 0, which stays 0
                // after rounding.
                if (bIsCeilingRoundingOption == true)
                {
                    dblReturnQty = System.Math.Ceiling(dblReturnQty);
                }
            }
            catch (Exception ex)
            {
                // After an error the returned value is whatever dblReturnQty held, 0 if the
                // failure came before the conversion.
                classMisc.displayMessage(ex.Message, "C_Quote:RC_PQ", true, true);
            }
            return dblReturnQty;
        }

        /// <summary>
        /// Reprices the tblOrder row with this UniqueID from the original cost (column 7) and
        /// retail (column 8) of its unit-conversion row, using the converted quantity in column 61.
        /// </summary>
        public void RECALCULATE_PQTY_PRICES(int iUniqueID)
        {
            double dblConversionOrigCost = 0;
            double dblConversionOrigRetail = 0;
            double dblUOM_MARKUP = 0;
            double dblUOM_MARGIN = 0;
            double dblUOM_TOTAL = 0;
            double dblXFreight = 0;
            double dblXPQty = 0;
            string strUOM_PUNIT = "";
            string strUOM_SKU = "";
            try
            {
                DataRow[] objRows;
                strExpr = "UniqueID = " + iUniqueID;
                objRows = dsQuote.Tables["tblOrder"].Select(strExpr);

                foreach (DataRow objRow in objRows)
                {
                    // Column 0 of the order row is matched against MappedApp and column 1 against
                    // UserSku.
                    strUOM_PUNIT = objRow[0].ToString();
                    strUOM_SKU = objRow[1].ToString();
                    dblXFreight = (double)objRow[50];
                    dblXPQty = (double)objRow[61];

                    strExpr = "UserSku = '" + classMisc.format_string(strUOM_SKU, 1) + "' AND MappedApp = '" + strUOM_PUNIT + "'";
                    DataRow[] objRowsUOM = objData.dsData.Tables["tblUnitConversion"].Select(strExpr);
                    // If no conversion row matches, cost and retail keep their earlier values,
                    // which are 0 for the first order row.
                    foreach (DataRow objRowUOM in objRowsUOM)
                    {
                        dblConversionOrigCost = (double)objRowUOM[7];
                        dblConversionOrigRetail = (double)objRowUOM[8];
                    }

                    dblUOM_MARKUP = calculateMarkup(dblConversionOrigCost, dblConversionOrigRetail);
                    dblUOM_MARGIN = calculateMargin(dblConversionOrigCost, dblConversionOrigRetail);
                    // The line total uses the converted quantity in column 61 and the row's own
                    // freight from column 50.
                    dblUOM_TOTAL = calculateProductTotal(dblXPQty, dblConversionOrigRetail, dblXFreight);

                    objRow[3] = dblConversionOrigCost;
                    objRow[4] = dblUOM_MARGIN;
                    objRow[5] = dblUOM_MARKUP;
                    objRow[6] = dblConversionOrigRetail;
                    objRow[9] = dblUOM_TOTAL;
                    objRow[20] = setPriceLevel(strUOM_SKU, dblConversionOrigRetail);
                    objRow[50] = dblXFreight;
                    // Columns 57 and 58 both get the conversion cost, so all three RetailCalcForm
                    // choices read the same cost.
                    objRow[57] = dblConversionOrigCost;
                    objRow[58] = dblConversionOrigCost;
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:RC_PQP", true, true);
            }
        }

        /// <summary>
        /// Gives every other tblOrder row with the same ProductSku and ProjectName the new unit,
        /// then converts its quantity and reprices it.
        /// </summary>
        public void RECALCULATE_PVALUES_SAME_SKUS(string strSrcSku, string strSrcApp, string strNewPUnit, int iSrcUniqueID)
        {
            try
            {
                DataRow[] grRows;
                strExpr = "ProductSku = '" + strSrcSku + "' AND ProjectName = '" + strSrcApp + "'";
                grRows = dsQuote.Tables["tblOrder"].Select(strExpr);

                foreach (DataRow grRow in grRows)
                {
                    int iTempUniqueID = 0;
                    // Column 51 is used both to skip the source row and as the UniqueID passed to
                    // RECALCULATE_PQTY_PRICES.
                    iTempUniqueID = (int)grRow[51];

                    double dblOriginalPQty = 0;
                    dblOriginalPQty = (double)grRow[56];

                    if (iTempUniqueID != iSrcUniqueID)
                    {
                        grRow[60] = strNewPUnit;
                        // Column 61 must be written before RECALCULATE_PQTY_PRICES runs, because
                        // that method reads the converted quantity from it; the source for the
                        // conversion is the extended quantity in column 56.
                        grRow[61] = RECALCULATE_PQTY(strSrcSku, strSrcApp, dblOriginalPQty);
                        grRow[62] = true;
                        RECALCULATE_PQTY_PRICES(iTempUniqueID);
                    }
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CPPSS", true, true);
            }
        }

        /// <summary>
        /// Closes the current file objects, then reopens the quote file with FileShare.None, so no
        /// other process can open it while objFS is held.
        /// </summary>
        public void RELOCK_FILE()
        {
            try
            {
                DISPOSE_FILE_OBJECTS();
                // If the file no longer exists, the objects stay closed and nothing is reopened.
                if (File.Exists(m_strFileFullPath) == true)
                {
                    objFS = new FileStream(m_strFileFullPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                    objXMLTR = new XmlTextReader(objFS);
                }
            }
            catch (Exception ex)
            {
                // Failures, such as the file being open in another process, are reported and the
                // objects are left closed.
                classMisc.displayMessage(ex.Message, "C_Quote:Lock", true, true);
            }
        }

    }
}
