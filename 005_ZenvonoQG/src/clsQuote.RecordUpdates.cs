/*
 * Edits the quote's order lines in dsQuote.Tables["tblOrder"]. It reads product data from
 * objData.dsData and writes pricing, quantity and sort columns by position. UpdateOrder builds
 * order rows from import files, UpdateRecordNewSku swaps the product on a row, and
 * UpdateRecordPricing recomputes a row after one of its cells changes. UpdateRecordNewSku ends by
 * calling UpdateShippingQty, which runs UpdateRecordPricing on each shipping row. The methods
 * share the class fields strExpr, foundRows, msg and gridRow, so each call overwrites what the
 * last one left, and loops that must survive a nested call walk their own local arrays. Each
 * method catches its errors and shows them through classMisc.displayMessage instead of rethrowing.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;
using C1.Win.C1TrueDBGrid;
using C1.C1Excel;
using C1.C1Report;

namespace Zenvono.QG
{
    public partial class clsQuote
    {
        //************************************************************ SET NEW RETAIL
        public void SetNewRetailFromPriceLevel(int newPriceLevel, string strSkuToUpdate)
        {
            // Reprices order rows for a price level. objData.OptionUsePricelLevelFactorValuesYN
            // chooses how: the factor-value path computes each row's retail here, while the other
            // path hands each sku to calculateNewRetail. An empty strSkuToUpdate means every
            // non-comment row; otherwise only rows of that sku are changed. bl holds
            // calculateNewRetail's result, and a true result leads to the "set using a higher
            // Price Level" messages below.
            Boolean bl;

            try
            {
                // An empty order has nothing to price, so the method returns before any lookup or
                // message.
                if (dsQuote.Tables["tblOrder"].Rows.Count == 0)
                {
                    return;
                }

                if (objData.OptionUsePricelLevelFactorValuesYN)
                {
                    if (String.IsNullOrEmpty(strSkuToUpdate))
                    {
                        // With no sku given, every row that is not a comment record is repriced.
                        strExpr = "CommentRecordYN = False";
                    }
                    else
                    {
                        // The sku goes through format_string with mode 1 before it is placed
                        // inside quotes, as for every Sku filter in this method.
                        strExpr = "ProductSku = '" + classMisc.format_string(strSkuToUpdate, 1) + "'";
                    }

                    DataRow[] TempFoundRows;
                    // The results go into a local array because strExpr and foundRows are reused
                    // inside the loop for other lookups.
                    TempFoundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
                    foreach (DataRow row in TempFoundRows)
                    {
                        string mySku = row[1].ToString();
                        // Column 3 is read as CUR_Margin and column 61 as CUR_XQty. Both must hold
                        // boxed doubles, or the cast throws and the outer catch ends the whole
                        // pass.
                        double CUR_Margin = (double)row[3];
                        double CUR_XQty = (double)row[61];
                        // Margin and markup are derived from that base value and the new retail,
                        // so the three written values agree with each other.
                        double NEW_Retail = CalculateRetail_UsingFactorValue(CUR_Margin, newPriceLevel);
                        double NEW_Margin = calculateMargin(CUR_Margin, NEW_Retail);
                        double NEW_Markup = calculateMarkup(CUR_Margin, NEW_Retail);
                        double productCost = 0;
                        double productCharge = 0;
                        double NEW_ProductTotal = 0;

                        // Column 20 gets "C" when tblPriceLevelFactorValues has no row whose UID
                        // equals newPriceLevel. With several matches, the last row's column 1
                        // wins.
                        string foundfv = "C";
                        strExpr = "UID = " + newPriceLevel;
                        DataRow[] foundFVRow = objData.dsData.Tables["tblPriceLevelFactorValues"].Select(strExpr);
                        foreach (DataRow FVRow in foundFVRow)
                        {
                            foundfv = FVRow[1].ToString();
                        }

                        mySku = classMisc.format_string(mySku, 1);
                        strExpr = "Sku = '" + mySku + "'";
                        // Product cost comes from column 21 of the matching product row. It stays
                        // 0 with no match, and the last row wins with duplicates.
                        foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
                        foreach (DataRow prodrow in foundRows)
                        {
                            productCost = (double)prodrow[21];
                        }

                        // A charge is added only for a positive cost, marked up by the new margin
                        // through calculateRetail with its flag true.
                        if (productCost > 0)
                        {
                            productCharge = calculateRetail(productCost, NEW_Margin, true);
                        }

                        // Example: a new retail of 12.50 at a quantity of 4 with no product cost
                        // gives 50.00; a product charge of 3.00 raises it to 53.00.
                        NEW_ProductTotal = (NEW_Retail * CUR_XQty) + productCharge;

                        row[4] = NEW_Margin;
                        row[5] = NEW_Markup;
                        row[6] = NEW_Retail;
                        row[9] = NEW_ProductTotal;
                        row[20] = foundfv;
                        // Column 50 is reset to 0 on every repriced row.
                        row[50] = 0;

                    }
                }
                else
                {
                    // Level 0 is refused on this path, before the lookup below would read a column
                    // named "Retail0".
                    if (newPriceLevel == 0)
                    {
                        return;
                    }

                    // Sums the chosen level's column across every product; for example, level 3
                    // reads column "Retail3". A level with no such column throws, and the outer
                    // catch reports it.
                    double sumOfRetails = 0;
                    foreach (DataRow rowProduct in objData.dsData.Tables["tblProducts"].Rows)
                    {
                        string NEW_Retail = "Retail" + newPriceLevel.ToString();
                        sumOfRetails = sumOfRetails + (Double)rowProduct[NEW_Retail];
                    }

                    // A sum of exactly 0 is taken to mean every product is $0.00 at that level, so
                    // nothing is changed and the user is told why.
                    if (sumOfRetails == 0)
                    {
                        msg = "Selected Price Level has $0.00 prices on All Products.\n" +
                            "Operation Cancelled !";
                        MessageBox.Show(msg, "Set Price Level",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    if (String.IsNullOrEmpty(strSkuToUpdate))
                    {
                        // Becomes true once any calculateNewRetail call returns true, and then
                        // adds a note to the closing message.
                        Boolean ApplyToAllOwnStockProducts_RetailWasZero = false;

                        strExpr = "CommentRecordYN = False";
                        DataRow[] TempFoundRows;
                        TempFoundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
                        foreach (DataRow row in TempFoundRows)
                        {
                            string mySku = row[1].ToString();
                            // Defaults to true, so an order row with no product record still goes
                            // to calculateNewRetail; only a matching product row's column 22 can
                            // turn it off.
                            Boolean ApplyPriceLevelToThisSku = true;
                            mySku = classMisc.format_string(mySku, 1);
                            strExpr = "Sku = '" + mySku + "'";
                            foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
                            foreach (DataRow prodrow in foundRows)
                            {
                                // Column 22 is parsed from its text, so only "True" or "False" in
                                // any case is accepted. Any other text, including an empty one,
                                // throws, and the outer catch stops the loop part-way.
                                ApplyPriceLevelToThisSku = Convert.ToBoolean(prodrow[22].ToString());
                            }
                            if (ApplyPriceLevelToThisSku)
                            {
                                // The sku is passed as read from column 1, not the formatted copy
                                // used in the filter above.
                                bl = calculateNewRetail(newPriceLevel, row[1].ToString());
                                if (bl)
                                {
                                    ApplyToAllOwnStockProducts_RetailWasZero = true;
                                }
                            }
                        }
                        msg = "Price Level modification complete !\n" +
                            "(Prices for non-stock items do not get changed)";

                        if (ApplyToAllOwnStockProducts_RetailWasZero)
                        {
                            msg = msg + "\n\nSome Product(s) at the selected Price Level were $0.00 !";
                            msg = msg + "\nThe Prices for these Product(s) were set using a higher Price Level.";
                        }

                        // The summary is shown once after the loop, even if product flags skipped
                        // some rows; a log entry then records the level applied.
                        MessageBox.Show(msg, "New Price Level", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        msg = "Price Level " + newPriceLevel.ToString() + " was applied to ALL Products !";
                        addQuoteLogEntry(msg, "C_Quote:New Price Level", false);
                    }
                    else
                    {
                        // A single sku skips both the column 22 check and the closing summary. A
                        // message appears only when calculateNewRetail returns true.
                        bl = calculateNewRetail(newPriceLevel, strSkuToUpdate);
                        if (bl)
                        {
                            msg = "Sku '" + strSkuToUpdate + "' at the selected \n" +
                                "Price Level was $0.00 !\n" +
                                "Price set using a higher Price Level.";
                            MessageBox.Show(msg, "New Price Level", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception, including a failed cast of a row value, ends the method here with
                // a message. Rows already changed keep their new values.
                classMisc.displayMessage(err.Message, "C_Quote:SNRFP", true, true);
            }
        }

        //************************************************************* DEFAULT SORT ORDERS
        public void SetDefaultSortOrder()
        {
            // Restores the default row order in three steps, and their order matters. Hidden rows
            // are put back first so they are included; original order ids are copied into column
            // 23; then the table is rebuilt sorted by RecordID. tblRecordsNotDisplayed is emptied
            // only at the end, so a failure part-way leaves the hidden rows still recorded there.
            int tempOriginalOrderID = -1;
            int iUniqueID = 0;
            string myTable = "tblOrder";

            try
            {
                foreach (DataRow defaultRow in tblRecordsNotDisplayed.Rows)
                {
                    // Column 51 holds UniqueID. A hidden row is imported only when no order row
                    // already has that id, so a repeated call adds no duplicates.
                    iUniqueID = (int)defaultRow[51];
                    strExpr = "UniqueID = " + iUniqueID;
                    foundRows = dsQuote.Tables[myTable].Select(strExpr);
                    if (foundRows.Length == 0)
                    {
                        // ImportRow copies the hidden row into tblOrder with its values and row
                        // state.
                        dsQuote.Tables[myTable].ImportRow(defaultRow);
                    }
                }

                // Each tblOriginalOrderIDs row pairs a UniqueID (column 0) with an order id
                // (column 1). That id is written to column 23 of every order row with the same
                // UniqueID.
                foreach (DataRow defaultRow in dsQuote.Tables["tblOriginalOrderIDs"].Rows)
                {
                    iUniqueID = (int)defaultRow[0];
                    tempOriginalOrderID = (int)defaultRow[1];
                    strExpr = "UniqueID = " + iUniqueID;
                    foundRows = dsQuote.Tables[myTable].Select(strExpr);
                    foreach (DataRow gridRow in foundRows)
                    {
                        gridRow[23] = tempOriginalOrderID;
                    }
                }

                // Sorting works on a copy because the real table is cleared before the sorted rows
                // are imported back.
                DataTable workTable = dsQuote.Tables["tblOrder"].Copy();
                // The filter leaves out rows whose RecordID is negative or null. If no row
                // qualifies, the table is left as it was, unsorted.
                foundRows = workTable.Select("RecordID >= 0", "RecordID Asc");
                if (foundRows.Length > 0)
                {
                    // tblOrder is emptied first, so after the imports its row order is the
                    // RecordID order from the copy.
                    dsQuote.Tables["tblOrder"].Clear();
                    foreach (DataRow defaultRow in foundRows)
                    {
                        dsQuote.Tables["tblOrder"].ImportRow(defaultRow);
                    }
                }

                // Emptied because every hidden row is now back in tblOrder.
                tblRecordsNotDisplayed.Rows.Clear();

                // The grouping and sorting fields are reset to match the RecordID order just
                // applied.
                GroupSortOption_SortParameter = "RecordID Asc";
                GroupSortOption_GroupBy = "DEFAULT";
                GroupSortOption_SortBy = "DEFAULT";

            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "C_Quote:Default Order", true, true);
            }
        }

        //*********************************************************************** TEST For Mapped SKU
        public Boolean TestForMappedSku(string str3rdPartyAppSku, string strSourceApp)
        {
            // Returns true only when the source application is one of the three handled below and
            // the chosen table has at least one row with that sku in the chosen column.
            Boolean isMappedSku = false;
            string myTable = "";

            try
            {
                // An empty sku returns false at once. A null sku throws here, and the catch
                // reports it, so the method still returns false.
                if (str3rdPartyAppSku.Length == 0)
                {
                    return false;
                }
                // Cleared here because strExpr is a shared field that may still hold a filter from
                // an earlier call.
                strExpr = "";

                // Each source application looks up a different sku column, and the tables differ:
                // Zenvono DesignTools uses tblProducts and the other two use tblMSkus. Any other
                // application leaves strExpr empty and returns false.
                switch (strSourceApp.ToUpper())
                {
                    // Matching ignores case because strSourceApp is upper-cased first. A null
                    // strSourceApp throws and returns false through the catch.
                    case "ENVISIONEER":
                        strExpr = "CadSoftSku = '" + str3rdPartyAppSku + "'";
                        myTable = "tblMSkus";
                        break;
                    case "ZENVONO DESIGNTOOLS":
                        strExpr = "LPakSku = '" + str3rdPartyAppSku + "'";
                        myTable = "tblProducts";
                        break;
                    case "ZENVONOTAKEOFF":
                        strExpr = "OseSku = '" + str3rdPartyAppSku + "'";
                        myTable = "tblMSkus";
                        break;
                }
                if (strExpr.Length > 0)
                {
                    // One matching row is enough; the method does not look at which row matched.
                    foundRows = objData.dsData.Tables[myTable].Select(strExpr);
                    if (foundRows.Length > 0)
                    {
                        isMappedSku = true;
                    }
                }
            }

            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "C_Quote:Test MS", true, true);
            }
            // On any exception isMappedSku is still false, so callers cannot tell a failed lookup
            // from an unmapped sku.
            return isMappedSku;

        } // END test for Mapped Sku


        // ******************************************************** Test For STOCK ITEM
        public Boolean testForStockItem(string strSQL)
        {
            // The caller passes a complete DataTable filter expression, not a sku. Any product row
            // matching it counts as a stock item.
            try
            {
                foundRows = objData.dsData.Tables["tblProducts"].Select(strSQL);
                if (foundRows.Length > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception err)
            {
                // A malformed filter ends up here, shows a message and returns false, the same
                // answer as no match.
                classMisc.displayMessage(err.Message, "C_Quote:TFSI", true, true);
                return false;
            }

        } // END Test For Stock Item


        //******************************************************** UPDATE DTOOL Metal Skin Records
        public void UpdateLPakDetailRecords()
        {
            // Rebuilds the generic METAL rows of tblLPakDetails from the order. Old ones are
            // removed first, so repeated calls do not stack copies; then one row is added per
            // qualifying order line.
            try
            {
                // delete ALL Post-Frame Metal, Generic records from tblLPakDetails
                strExpr = "RecordType = 'METAL' AND Mfg = 'Generic'";
                foundRows = dsQuote.Tables["tblLPakDetails"].Select(strExpr);
                foreach (DataRow dr in foundRows)
                {
                    dr.Delete();
                }
                // AcceptChanges removes the rows marked by Delete for good, and it also commits
                // every other pending change in tblLPakDetails.
                dsQuote.Tables["tblLPakDetails"].AcceptChanges();

                // read tblOrder
                string mySku, myCategory;
                double myXQty, myRetail;

                DataRow row;
                foreach (DataRow gridRow in dsQuote.Tables["tblOrder"].Rows)
                {
                    // Column 21 must read POSTFRAME-METAL in any case, and rows whose column 10
                    // reads CSM are skipped.
                    mySku = gridRow[21].ToString();
                    if (mySku.ToUpper() == "POSTFRAME-METAL")
                    {
                        myCategory = gridRow[10].ToString();
                        if (myCategory.ToUpper() != "CSM")
                        {
                            // Column 3 is read as the quantity and column 8 as the retail. Both
                            // casts need boxed doubles, and a failure stops the rebuild after the
                            // old rows are already gone.
                            myXQty = (Double)gridRow[3];
                            myRetail = (Double)gridRow[8];

                            // New detail rows are filled by position. Columns 0, 1, 4 and 8 come
                            // from order columns 13, 1, 2 and 7. The fixed values METAL, POSTFRAME
                            // and Generic let the delete filter above find these rows next time.
                            row = dsQuote.Tables["tblLPakDetails"].NewRow();
                            row[0] = gridRow[13];
                            row[1] = gridRow[1];
                            row[2] = "METAL";
                            row[3] = "N/A";
                            row[4] = gridRow[2];
                            row[5] = 0;
                            row[6] = 0;
                            row[7] = myXQty;
                            row[8] = gridRow[7];
                            row[9] = myRetail;
                            // Example: a retail of 12.00 at a quantity of 3.5 stores 42.00.
                            row[10] = myRetail * myXQty;
                            row[11] = "POSTFRAME";
                            row[12] = "Generic";
                            row[13] = 1;
                            // The added rows keep the Added state, since nothing calls
                            // AcceptChanges after them.
                            dsQuote.Tables["tblLPakDetails"].Rows.Add(row);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "C_Quote:Update DTR", true, true);
            }

        } // END of UPDATE DTOOL Metal Skin Records

        //*************************************************************************** UPDATE ORDER
        public Boolean UpdateOrder(string callingApplication, string OriginatingApplication,
            Boolean frmMainRunningMaximizedYN, string strSrcAppPath)
        {
            // For each file listed in tblImports, runs clsImport.IMPORT_FILE and copies the rows
            // of tblImportFile into new tblOrder rows, mapping columns by position. Afterwards,
            // when the main form is maximized, it renumbers rows and runs the follow-up passes
            // that depend on the source application. Returns true unless an exception escapes. A
            // file that fails to import only logs and shows a message, and the loop moves on.
            int importID;
            int importFileType;
            // Flips after every tblImports row, imported or skipped, so consecutive files
            // alternate between Black and Blue in column 11.
            Boolean blueRowYN = false;

            string tempBackColor = "Black";
            string tempSrcApp = "";
            string tempSrcAppType = "";
            string tempSrcAppCategory = "";

            int myQty, defaultQty, asQTY;
            double myProductQty = 0;
            clsImport objImport;
            string sku, description, altSku, priceLevelKey, itemClass;
            double dblXQuantity, dblCost, dblProductTotal;
            double tempdouble;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                panel1.Text = "Reading Import File !";

                foreach (DataRow importFile in dsQuote.Tables["tblImports"].Rows)
                {
                    if (blueRowYN)
                    {
                        tempBackColor = "Blue";
                    }
                    else
                    {
                        tempBackColor = "Black";
                    }

                    // Column 0 of the import row names the source. It is also stored in column 0
                    // of each order row it produces, which is how the ProjectName check below
                    // spots a source already imported.
                    tempSrcApp = importFile[0].ToString();

                    strExpr = "ProjectName = '" + tempSrcApp + "'";
                    foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);

                    // A file whose source already has rows in the order is skipped entirely, so
                    // re-running the import does not duplicate it.
                    if (foundRows.Length == 0)
                    {
                        importID = (int)importFile[4];
                        importFileType = (int)importFile[2];
                        // defaultQty starts at 1 for each file and each row. Kit rows below
                        // replace it with their own kit quantity.
                        defaultQty = 1;
                        dblXQuantity = 1;
                        string xfilename = importFile[1].ToString();
                        string xsrcAppPath = importFile[3].ToString();
                        // Each file gets a new clsImport that receives this quote and the status
                        // panel.
                        objImport = new clsImport(this, panel1);

                        // Only a true result leads to reading tblImportFile; a false one goes to
                        // the failure branch below.
                        if (objImport.IMPORT_FILE(callingApplication, OriginatingApplication, importID,
                            xfilename, xsrcAppPath, frmMainRunningMaximizedYN, strSrcAppPath))
                        {
                            // Captured once, as the total shown in the progress text.
                            String sCount = dsQuote.Tables["tblImportFile"].Rows.Count.ToString();

                            foreach (DataRow myGrid in dsQuote.Tables["tblImportFile"].Rows)
                            {
                                // gridRow is a class field, so each new row is built in shared
                                // state until Rows.Add attaches it.
                                gridRow = dsQuote.Tables["tblOrder"].NewRow();
                                gridRow[0] = tempSrcApp;
                                sku = myGrid[0].ToString();
                                gridRow[1] = sku;
                                description = myGrid[1].ToString();
                                gridRow[2] = description;
                                tempdouble = (Double)myGrid[2];
                                // Values below 0.001, negatives included, are stored as 0; for
                                // example, 0.0004 and -2 both become 0. The same clamp is applied
                                // to column 6 below.
                                if (tempdouble < 0.001) { tempdouble = 0; }
                                gridRow[3] = tempdouble;
                                gridRow[4] = myGrid[3];
                                gridRow[5] = myGrid[4];
                                tempdouble = (Double)myGrid[5];
                                if (tempdouble < 0.001) { tempdouble = 0; }
                                gridRow[6] = tempdouble;
                                gridRow[7] = myGrid[6];
                                // Column 7 of the import row becomes column 8 and is also the base
                                // of the product total in column 56.
                                dblXQuantity = (double)myGrid[7];
                                gridRow[8] = dblXQuantity;

                                gridRow[9] = myGrid[8];
                                priceLevelKey = myGrid[9].ToString();
                                gridRow[10] = priceLevelKey;
                                gridRow[11] = tempBackColor;
                                gridRow[12] = 0;

                                tempSrcAppType = "";
                                tempSrcAppType = myGrid[10].ToString();
                                gridRow[13] = tempSrcAppType;
                                // For Zenvono takeoff MVP rows, the product quantity in column 32
                                // is rounded to a whole number and goes into column 12. Other rows
                                // keep 0 there.
                                if (tempSrcApp.ToUpper() == "ZENVONOTAKEOFF" && tempSrcAppType.ToUpper() == "MVP")
                                {
                                    // Convert.ToInt32 rounds to the nearest whole number, with
                                    // halves going to the even one, so 2.5 gives 2 and 3.5 gives
                                    // 4.
                                    myQty = 1;
                                    myProductQty = (Double)myGrid[32];
                                    myQty = Convert.ToInt32(myProductQty);
                                    gridRow[12] = myQty;
                                    // Reset so the value does not carry into column 50 below;
                                    // myProductQty is 0 there for every row.
                                    myProductQty = 0;
                                }

                                // The last imported row's category stays in tempSrcAppCategory
                                // after the loop, where the post-frame check uses it.
                                tempSrcAppCategory = myGrid[11].ToString();                     //column field name
                                gridRow[14] = tempSrcAppCategory;
                                gridRow[15] = myGrid[5];
                                gridRow[16] = myGrid[12];                                       //column field name
                                gridRow[17] = myGrid[13];
                                gridRow[18] = myGrid[14];
                                gridRow[19] = myGrid[15];
                                gridRow[20] = myGrid[16];
                                altSku = myGrid[17].ToString();
                                gridRow[21] = altSku;
                                gridRow[22] = myGrid[18];

                                gridRow[23] = 0;
                                itemClass = myGrid[19].ToString();
                                gridRow[24] = itemClass;
                                gridRow[25] = false;
                                gridRow[26] = false;
                                gridRow[27] = "";
                                gridRow[28] = 0;
                                gridRow[29] = "";
                                gridRow[30] = myGrid[24];
                                gridRow[31] = myGrid[22];
                                gridRow[32] = myGrid[27];
                                gridRow[33] = "";
                                gridRow[34] = false;
                                gridRow[35] = true;
                                gridRow[36] = false;
                                gridRow[37] = false;
                                gridRow[38] = 0;
                                gridRow[39] = myGrid[20];
                                gridRow[40] = myGrid[21];
                                gridRow[41] = myGrid[23];
                                // Tax flags in columns 42, 43 and 49 come from the current
                                // options, not from the import file.
                                gridRow[42] = objData.OptionApplyTax1RateYN;
                                gridRow[43] = objData.OptionApplyTax2RateYN;
                                gridRow[44] = myGrid[25];
                                gridRow[45] = myGrid[26];
                                gridRow[46] = false;
                                gridRow[47] = "";
                                gridRow[48] = myGrid[30];
                                gridRow[49] = objData.OptionApplyTax3RateYN;
                                gridRow[50] = myProductQty;
                                gridRow[51] = 0;
                                gridRow[52] = myGrid[33];
                                gridRow[53] = myGrid[34];
                                gridRow[54] = 0;

                                // Column 42 of the import row must be a boxed int. It normally
                                // goes to column 65, while defaultQty stays 1.
                                asQTY = (int)myGrid[42];
                                defaultQty = 1;

                                // && binds tighter than ||, so three cases qualify: Weyerhaeuser
                                // rows of type Weyerhaeuser, 20-20 Kitchen rows in category 20-20
                                // KITCHEN KITS, and any row of item class KIT PRODUCT. For these,
                                // the column 42 count becomes defaultQty and column 65 gets 1.
                                if (tempSrcApp.ToUpper() == "WEYERHAEUSER" && tempSrcAppType.ToUpper() == "WEYERHAEUSER" ||
                                    tempSrcApp.ToUpper() == "20-20 KITCHEN" && tempSrcAppCategory.ToUpper() == "20-20 KITCHEN KITS" ||
                                    itemClass.ToUpper() == "KIT PRODUCT")
                                {
                                    asQTY = 1;
                                    defaultQty = (int)myGrid[42];
                                }
                                gridRow[55] = defaultQty;

                                // Example: with column 42 = 3, quantity 2 and cost 10, a
                                // qualifying row stores 6 in column 56, 30 in column 61 and 1 in
                                // column 65. Any other row stores 2, 10 and 3.
                                dblProductTotal = dblXQuantity * defaultQty;
                                gridRow[56] = dblProductTotal;

                                gridRow[57] = myGrid[35];
                                gridRow[58] = myGrid[36];
                                gridRow[59] = 1;
                                gridRow[60] = myGrid[37];
                                dblCost = (double)myGrid[38];
                                gridRow[61] = dblCost * defaultQty;
                                gridRow[62] = myGrid[39];
                                gridRow[63] = myGrid[40];
                                gridRow[64] = myGrid[41];
                                gridRow[65] = asQTY;
                                // The weight is looked up per row from the sku and the source
                                // application.
                                gridRow[66] = GetProductWeight(sku, tempSrcApp);
                                gridRow[67] = myGrid[43];
                                gridRow[68] = myGrid[44];
                                gridRow[69] = myGrid[45];
                                gridRow[70] = myGrid[46];
                                gridRow[71] = myGrid[47];
                                gridRow[72] = myGrid[48];
                                gridRow[73] = myGrid[49];
                                gridRow[74] = myGrid[50];
                                gridRow[75] = myGrid[51];
                                gridRow[76] = myGrid[52];
                                gridRow[77] = myGrid[53];
                                gridRow[78] = myGrid[54];
                                gridRow[79] = myGrid[55];
                                gridRow[80] = myGrid[56];
                                gridRow[81] = myGrid[57];
                                gridRow[82] = myGrid[58];


                                // The row is attached only after columns 0 to 82 are set.
                                dsQuote.Tables["tblOrder"].Rows.Add(gridRow);


                                // The first count is the whole order's row total, so it includes
                                // rows from earlier files.
                                string sCount2 = "Importing record " + dsQuote.Tables["tblOrder"].Rows.Count.ToString();
                                sCount2 = sCount2 + " of " + sCount;
                                panel1.Text = sCount2;
                            }

                            // run Filter on imported records
                            if (frmMainRunningMaximizedYN &&
                                importID != 19)
                            {
                                // Filtering runs only with the main form maximized and for import
                                // ids other than 19.
                                FilterImportRecords(xfilename);
                            }

                            // Each imported file gets its own success entry in the quote log.
                            msg = xfilename + " Imported !";
                            addQuoteLogEntry(msg, "Update Quote", false);
                        }
                        else
                        {
                            msg = "Unable to Import records from " + xfilename;
                            if (foundRows.Length > 1)
                            {
                                msg = msg + "\nContinuing Import process";
                            }
                            addQuoteLogEntry(msg, "Update Quote", false);
                            // The failure is shown to the user as well as logged, and the loop
                            // continues with the next file.
                            classMisc.displayMessage(msg, "Update Quote", true, false);
                        }
                    }
                    if (blueRowYN)
                    {
                        blueRowYN = false;
                    }
                    else
                    {
                        blueRowYN = true;
                    }
                } // END foreach read of tblImports

                if (frmMainRunningMaximizedYN)
                {
                    // The checks below use tempSrcApp as left by the last tblImports row and
                    // tempSrcAppCategory as left by the last row actually imported. So they follow
                    // the final file only.
                    UpdateQuoteRecordIDs(); // Re-Order QgItem

                    //if application = Zenvono DTools and myGroup = Post-Frame === insert Metal Skin
                    if (tempSrcApp.ToUpper() == "ZENVONO DESIGNTOOLS" &&
                         tempSrcAppCategory.ToUpper() == "POST-FRAME")       //column field name
                    {
                        AddDToolMetSkinCommentRecords();
                    }

                    if (tempSrcApp.ToUpper() == "KOLBE WINDOWS" ||
                        tempSrcApp.ToUpper() == "MILGARD WINDOWS")
                    {
                        AssignIDs_AssociatedProductComments();
                    }

                    // The extra-product and $0 cost passes run on every maximized import, whatever
                    // the source.
                    AddExtraProductsToImport(tempSrcApp);
                    testFor0DollarCost(tempSrcApp);
                }

                // Set even when every file was skipped or failed, so any call that gets this far
                // marks the quote as changed.
                ModifiedYN = true;
                return true;
            }

            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "C_Quote:Update", true, true);
                return false;
            }

            finally
            {
                // Runs on success and failure alike, restoring the cursor and clearing the
                // progress text.
                Cursor.Current = Cursors.Default;
                panel1.Text = "";
            }
        }

        //********************************************************* UPDATE Record New SKU
        public void UpdateRecordNewSku(string strSQL, int iRowID, double dblXQty)
        {
            // Replaces the product on the order row at position iRowID with the product matched by
            // the filter strSQL, then refreshes shipping quantities. iRowID is an index into
            // tblOrder.Rows, not a UniqueID. The values start at defaults, but the row is written
            // only when exactly one product matches, so these defaults are never stored.
            double retail = 0;
            double markup = 0, margin = 0, isTaxable = 0, isPhysical = 0, isVirtual = 0, freight_units = 0;
            double ProductTotal = 0;
            double ProductWeight = 0;
            string sku = "", desc = "", cat = "", itemCustom = "NA";
            string itemDetailLevel = "NA";
            string assoc_sku = "";

            try
            {
                // get sku and retail, markup, xqty
                foundRows = objData.dsData.Tables["tblProducts"].Select(strSQL);

                // multiple Skus found
                if (foundRows.Length > 1)
                {
                    // With more than one match, the user picks from the matching products' column
                    // 0 values.
                    ArrayList sList = new ArrayList();
                    foreach (DataRow spot in foundRows)
                    {
                        sList.Add(spot[0]);
                    }

                    string optSku = classMisc.displayListbox("Multiple records, select a Sku", sList);

                    // An empty choice returns at once, without touching the row or calling
                    // UpdateShippingQty.
                    if (optSku.Length == 0)
                    {
                        return;
                    }
                    // The chosen sku goes through format_string only when
                    // testStringForSingleDoubleQuotes returns true.
                    if (classMisc.testStringForSingleDoubleQuotes(optSku))
                    {
                        optSku = classMisc.format_string(optSku, 1);
                    }

                    // The second lookup uses the chosen sku alone, so the first filter's other
                    // matches are dropped.
                    foundRows = objData.dsData.Tables["tblProducts"].Select("Sku = '" + optSku + "'");
                }

                // With several rows, the last one's values are kept. Columns 4 to 9, 16, 17 and 21
                // must hold boxed doubles.
                foreach (DataRow prodRow in foundRows)
                {
                    sku = prodRow[0].ToString();
                    desc = prodRow[1].ToString();
                    cat = prodRow[2].ToString();
                    itemCustom = prodRow[3].ToString();
                    retail = (double)prodRow[4];
                    markup = (double)prodRow[5];
                    margin = (double)prodRow[6];
                    isTaxable = (double)prodRow[7];
                    isPhysical = (double)prodRow[8];
                    isVirtual = (double)prodRow[9];
                    itemDetailLevel = prodRow[11].ToString();
                    assoc_sku = prodRow[12].ToString();
                    freight_units = (double)prodRow[16];
                    ProductTotal = (double)prodRow[17];
                    ProductWeight = (double)prodRow[21];
                }

                // The product's retail and markup values feed calculateMargin and calculateMarkup,
                // whose results go to order columns 4 and 5.
                double modRetail = calculateMargin(retail, markup);
                double modMarkup = calculateMarkup(retail, markup);

                // With no match, or with duplicate rows still found after the user's choice, the
                // order row is left unchanged, yet UpdateShippingQty below still runs.
                if (foundRows.Length == 1)
                {
                    // Rows[iRowID] throws when iRowID is outside the table; the catch then reports
                    // it, and shipping is not updated.
                    dsQuote.Tables["tblOrder"].Rows[iRowID][1] = sku;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][2] = desc;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][3] = retail;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][4] = modRetail;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][5] = modMarkup;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][6] = markup;
                    // Example: a markup value of 25 with dblXQty 4 stores 100 in column 9.
                    dsQuote.Tables["tblOrder"].Rows[iRowID][9] = markup * dblXQty;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][10] = itemCustom;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][16] = margin;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][17] = isTaxable;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][18] = isPhysical;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][19] = isVirtual;
                    // setPriceLevel gets the sku and the product's column 5 value to fill column
                    // 20.
                    dsQuote.Tables["tblOrder"].Rows[iRowID][20] = setPriceLevel(sku, markup);
                    dsQuote.Tables["tblOrder"].Rows[iRowID][30] = assoc_sku;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][31] = itemDetailLevel;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][57] = freight_units;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][58] = ProductTotal;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][59] = 1;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][60] = cat;
                    dsQuote.Tables["tblOrder"].Rows[iRowID][66] = ProductWeight;
                }

                // Shipping rows are recomputed because their quantity is summed from the products
                // now in the order.
                UpdateShippingQty();
            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "C_Quote:URNS", true, true);
            }

        } // END Update Record New Sku


        //********************************************************* UPDATE Record Pricing
        public void UpdateRecordPricing(int iUniqueID, int iCol, int iCostCol, object objValue)
        {
            // Recomputes the pricing of the order row with UniqueID iUniqueID after column iCol
            // took the value objValue. iCostCol picks the column that supplies cost. Each case
            // reads the unchanged values from the row and derives the dependent ones, and
            // everything is written back together after the switch.
            try
            {
                // Negative column numbers return without any change.
                if (iCol < 0)
                {
                    return;
                }
                strExpr = "UniqueID = " + iUniqueID;
                foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
                string productSku;
                string productDescription;
                double dblCost, dblMargin, dblMarkup, dblRetail, dblXQty, dblProductTotal, dblFreightUnits;
                double productTotalRetail = 0;
                double productExtraCost = 0;
                double productExtraCharge = 0;
                double productGrossProfit = 0;
                double productXQuantity = 1;
                // Column 3 stays the cost column when iCostCol is not 1, 2 or 3.
                int myCostCol = 3;
                double HHQty;
                double HHCost;
                foreach (DataRow gridRow in foundRows)
                {
                    int intOrderQty = 1;
                    myCostCol = 3;
                    dblCost = 0;
                    dblMargin = 0;
                    dblMarkup = 0;
                    dblRetail = 0;
                    dblXQty = 0;
                    dblProductTotal = 0;
                    dblFreightUnits = 0;
                    HHQty = 0;
                    HHCost = 0;
                    productGrossProfit = 0;
                    productTotalRetail = 0;
                    productXQuantity = 1;
                    productSku = "";
                    productDescription = "";
                    productDescription = gridRow[0].ToString();
                    productSku = gridRow[1].ToString();
                    // iCostCol maps 1 to column 3, 2 to column 57 and 3 to column 58. The choice
                    // is reset for each row.
                    switch (iCostCol)
                    {
                        case 1:
                            myCostCol = 3;              // Use Cost
                            break;
                        case 2:
                            myCostCol = 57;             // Use ProductCost
                            break;
                        case 3:
                            myCostCol = 58;             // use xHHCost
                            break;
                        default:
                            break;
                    }
                    // objValue is unboxed straight to the column's type, so it must hold a double,
                    // or an int for column 55. A boxed value of any other type throws
                    // InvalidCastException, and the catch reports it.
                    switch (iCol)
                    {
                        case 3:                         // use xqty Cost
                            if (myCostCol == iCol)
                            {
                                // When the edited column is also the cost column, the new value is
                                // used as cost, since the row still holds the old one.
                                dblCost = (Double)objValue;
                            }
                            else
                            {
                                dblCost = (Double)gridRow[myCostCol];
                            }
                            dblXQty = (Double)objValue;
                            dblMargin = (Double)gridRow[4];
                            dblMarkup = (Double)gridRow[5];
                            dblFreightUnits = (Double)gridRow[8];
                            dblProductTotal = (Double)gridRow[50];
                            intOrderQty = (Int32)gridRow[55];
                            productXQuantity = (Double)gridRow[56];
                            HHCost = (Double)gridRow[57];
                            HHQty = (Double)gridRow[58];
                            productGrossProfit = (Double)gridRow[61];
                            // Retail is rebuilt from cost and the stored margin. Markup in column
                            // 5 is written back unchanged.
                            dblRetail = calculateRetail(dblCost, dblMargin, true);
                            break;
                        case 4:                         // use margin cost
                            dblMargin = (Double)objValue;
                            dblCost = (Double)gridRow[myCostCol];
                            dblXQty = (Double)gridRow[3];
                            dblFreightUnits = (Double)gridRow[8];
                            dblProductTotal = (Double)gridRow[50];
                            intOrderQty = (Int32)gridRow[55];
                            productXQuantity = (Double)gridRow[56];
                            HHCost = (Double)gridRow[57];
                            HHQty = (Double)gridRow[58];
                            productGrossProfit = (Double)gridRow[61];
                            // Editing margin gives retail from cost and margin, then markup from
                            // cost and that retail, so all three agree.
                            dblRetail = calculateRetail(dblCost, dblMargin, true);
                            dblMarkup = calculateMarkup(dblCost, dblRetail);
                            break;
                        case 5:                         // use markup cost
                            dblMarkup = (Double)objValue;
                            dblCost = (Double)gridRow[myCostCol];
                            dblXQty = (Double)gridRow[3];
                            dblFreightUnits = (Double)gridRow[8];
                            dblProductTotal = (Double)gridRow[50];
                            intOrderQty = (Int32)gridRow[55];
                            productXQuantity = (Double)gridRow[56];
                            HHCost = (Double)gridRow[57];
                            HHQty = (Double)gridRow[58];
                            productGrossProfit = (Double)gridRow[61];
                            // Here markup drives retail, with calculateRetail's flag false, and
                            // margin is then derived from the result.
                            dblRetail = calculateRetail(dblCost, dblMarkup, false);
                            dblMargin = calculateMargin(dblCost, dblRetail);
                            break;
                        case 6:
                            dblRetail = (Double)objValue;
                            dblCost = (Double)gridRow[myCostCol];
                            dblXQty = (Double)gridRow[3];
                            dblFreightUnits = (Double)gridRow[8];
                            dblProductTotal = (Double)gridRow[50];
                            intOrderQty = (Int32)gridRow[55];
                            productXQuantity = (Double)gridRow[56];
                            HHCost = (Double)gridRow[57];
                            HHQty = (Double)gridRow[58];
                            productGrossProfit = (Double)gridRow[61];
                            // Editing retail leaves cost alone and derives markup and margin from
                            // it.
                            dblMarkup = calculateMarkup(dblCost, dblRetail);
                            dblMargin = calculateMargin(dblCost, dblRetail);
                            break;
                        case 7:
                            // Columns 7 and 56, and any column not listed, skip the row without
                            // writing anything.
                            continue;
                        case 8:                         // use freight units
                            dblFreightUnits = (Double)objValue;
                            dblCost = (Double)gridRow[myCostCol];
                            dblXQty = (Double)gridRow[3];
                            dblMargin = (Double)gridRow[4];
                            dblMarkup = (Double)gridRow[5];
                            dblRetail = (Double)gridRow[6];
                            dblProductTotal = (Double)gridRow[50];
                            intOrderQty = (Int32)gridRow[55];
                            HHCost = (Double)gridRow[57];
                            HHQty = (Double)gridRow[58];
                            // Example: 2.5 freight units at an order quantity of 4 give 10 in
                            // column 56.
                            productXQuantity = dblFreightUnits * intOrderQty;
                            // RECALCULATE_PQTY gets the row's column 0 value, its sku and the new
                            // quantity, and its result replaces column 61.
                            productGrossProfit = RECALCULATE_PQTY(productSku, productDescription, productXQuantity);
                            break;
                        case 50:                        // use product total
                            // Column 50 is taken as given; the shared code after the switch
                            // rebuilds column 9 from it.
                            dblProductTotal = (Double)objValue;
                            dblCost = (Double)gridRow[myCostCol];
                            dblXQty = (Double)gridRow[3];
                            dblMargin = (Double)gridRow[4];
                            dblMarkup = (Double)gridRow[5];
                            dblRetail = (Double)gridRow[6];
                            dblFreightUnits = (Double)gridRow[8];
                            intOrderQty = (Int32)gridRow[55];
                            productXQuantity = (Double)gridRow[56];
                            HHCost = (Double)gridRow[57];
                            HHQty = (Double)gridRow[58];
                            productGrossProfit = (Double)gridRow[61];
                            break;
                        case 55:                        // use OrderQty
                            intOrderQty = (Int32)objValue;
                            dblCost = (Double)gridRow[myCostCol];
                            dblXQty = (Double)gridRow[3];
                            dblMargin = (Double)gridRow[4];
                            dblMarkup = (Double)gridRow[5];
                            dblRetail = (Double)gridRow[6];
                            dblFreightUnits = (Double)gridRow[8];
                            dblProductTotal = (Double)gridRow[50];
                            HHCost = (Double)gridRow[57];
                            HHQty = (Double)gridRow[58];
                            // Changing the order quantity reuses the freight-unit formula, so
                            // columns 56 and 61 follow the new quantity.
                            productXQuantity = dblFreightUnits * intOrderQty;
                            productGrossProfit = RECALCULATE_PQTY(productSku, productDescription, productXQuantity);
                            break;
                        case 56:
                            continue;
                        case 57:
                            if (myCostCol == iCol)
                            {
                                dblCost = (Double)objValue;
                            }
                            else
                            {
                                dblCost = (Double)gridRow[myCostCol];
                            }
                            // Column 57 always takes the new value, and it becomes the cost only
                            // when iCostCol is 2.
                            HHCost = (Double)objValue;
                            dblXQty = (Double)gridRow[3];
                            dblMargin = (Double)gridRow[4];
                            dblMarkup = (Double)gridRow[5];
                            dblFreightUnits = (Double)gridRow[8];
                            dblProductTotal = (Double)gridRow[50];
                            intOrderQty = (Int32)gridRow[55];
                            productXQuantity = (Double)gridRow[56];
                            HHQty = (Double)gridRow[58];
                            productGrossProfit = (Double)gridRow[61];
                            dblRetail = calculateRetail(dblCost, dblMargin, true);
                            break;
                        case 58:
                            if (myCostCol == iCol)
                            {
                                dblCost = (Double)objValue;
                            }
                            else
                            {
                                dblCost = (Double)gridRow[myCostCol];
                            }
                            // Column 58 always takes the new value, and it becomes the cost only
                            // when iCostCol is 3.
                            HHQty = (Double)objValue;
                            dblXQty = (Double)gridRow[3];
                            dblMargin = (Double)gridRow[4];
                            dblMarkup = (Double)gridRow[5];
                            dblFreightUnits = (Double)gridRow[8];
                            dblProductTotal = (Double)gridRow[50];
                            intOrderQty = (Int32)gridRow[55];
                            productXQuantity = (Double)gridRow[56];
                            HHCost = (Double)gridRow[57];
                            productGrossProfit = (Double)gridRow[61];
                            dblRetail = calculateRetail(dblCost, dblMargin, true);
                            break;
                        default:
                            continue;
                    }
                    // Column 9 combines the row's column 61 value, the retail and column 50
                    // through calculateProductTotal.
                    productTotalRetail = calculateProductTotal(productGrossProfit, dblRetail, dblProductTotal);

                    // Only rows whose column 0 reads exactly "20-20 Kitchen" add an extra charge,
                    // and only when the looked-up cost is positive; the charge is marked up by the
                    // row's margin.
                    if (productDescription == "20-20 Kitchen")
                    {
                        productExtraCost = GetProductExtraCharge(productSku);
                        if (productExtraCost > 0)
                        {
                            productExtraCharge = calculateRetail(productExtraCost, dblMargin, true);
                        }
                    }
                    // Every case that reaches here writes the same set of columns, so values not
                    // edited are written back as they were read.
                    gridRow[3] = dblXQty;
                    gridRow[4] = dblMargin;
                    gridRow[5] = dblMarkup;
                    gridRow[6] = dblRetail;
                    gridRow[8] = dblFreightUnits;
                    gridRow[9] = productTotalRetail + productExtraCharge;
                    // Column 20 is re-derived from the sku and the new retail on every recompute.
                    gridRow[20] = setPriceLevel(productSku, dblRetail);
                    gridRow[50] = dblProductTotal;
                    gridRow[55] = intOrderQty;
                    gridRow[56] = productXQuantity;
                    gridRow[57] = HHCost;
                    gridRow[58] = HHQty;
                    gridRow[61] = productGrossProfit;
                }
            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "C_Quote:URP", true, true);
            }
        }// END of Update Record Pricing


        //********************************************************* UPDATE Shipping QTY
        public void UpdateShippingQty()
        {
            // Sets the quantity of every shipping row measured in CuFt to the sum of the column 20
            // values of the products behind all order rows, then reprices those rows. Nothing
            // happens when the order has no such row.
            double qty = 0;
            string myTable = "tblOrder";

            try
            {
                strExpr = "Status = 'XSHIPPING' AND Unit = 'CuFt'";
                // The shipping rows are kept in a local array because UpdateRecordPricing, called
                // in the loop below, overwrites strExpr and foundRows.
                DataRow[] tempFoundRows = dsQuote.Tables[myTable].Select(strExpr);
                if (tempFoundRows.Length > 0)
                {
                    ArrayList tArray = new ArrayList();
                    // Every order row's sku is collected, comment rows included, so a sku on two
                    // rows is counted twice.
                    foreach (DataRow row in dsQuote.Tables[myTable].Rows)
                    {
                        tArray.Add(row[1]);
                    }

                    IEnumerator myEnumerator = tArray.GetEnumerator();
                    while (myEnumerator.MoveNext())
                    {
                        string txtTempSku = myEnumerator.Current.ToString();
                        txtTempSku = classMisc.format_string(txtTempSku, 1);
                        strExpr = "Sku = '" + txtTempSku + "'";
                        DataRow[] tFound = objData.dsData.Tables["tblProducts"].Select(strExpr);
                        foreach (DataRow row in tFound)
                        {
                            double tempQty = 0;
                            // Example: order skus whose products hold 3 and 4.5 in column 20 give
                            // a total of 7.5. Skus with no product row add nothing.
                            tempQty = (double)row[20];
                            qty = qty + tempQty;
                        }
                    }

                    int myRowID, myCol, myCosCol;
                    foreach (DataRow row in tempFoundRows)
                    {
                        myRowID = 0;
                        myCol = 8;
                        myCosCol = 0;
                        // Column 51 supplies the UniqueID and column 59 the cost-column code that
                        // UpdateRecordPricing expects.
                        myRowID = (int)row[51];
                        myCosCol = (int)row[59];
                        // Column 8 is set here and then passed as a freight-unit edit, so
                        // UpdateRecordPricing recomputes columns 56, 61 and 9 for that row.
                        row[8] = qty;
                        // qty is passed as a boxed double, which matches the unboxing in
                        // UpdateRecordPricing's column 8 case.
                        UpdateRecordPricing(myRowID, myCol, myCosCol, qty);
                    }
                }
            }
            catch (Exception err)
            {
                // Failures are reported here under their own tag and do not reach the caller, such
                // as UpdateRecordNewSku.
                classMisc.displayMessage(err.Message, "C_Quote:USQ", true, true);
            }
        } // END Update Shipping Qty

    }   //end of class

} //end of Namespace
