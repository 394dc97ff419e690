/*
 * Helper methods of the quote form. They work on the quote's tblOrder table in objQuote.dsQuote
 * and on the product table in objData.dsData, and they share the form fields strExpr, strSort,
 * foundRows and strMsg, which each method overwrites. The rail optimizer is the longest path.
 * Optimize_InnovativeRail checks that the selected order lines are one rail product and asks for a
 * stock-length option. It then hands off to a fixed-length or a 16/20 ft combination routine, and
 * either routine adds the new stock items before it deletes the cut lines. The takeoff price
 * statements go the other way: OSE_UpdatePriceStatementAll walks the door lines and calls
 * OSE_UpdatePriceStatement once for each Usage/CPhase run.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using C1.C1Excel;
using C1.C1Report;
using ZENVONO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib;
using System.Text.RegularExpressions;
using System.Web;

namespace Zenvono.QG
{
    public partial class frmQuote_V2 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Maps a key to the character it types on a US layout. keyValue is the Keys text, such as
        /// "D1" or "D1, Shift", and keyCode is the key code. Any code not listed here, including
        /// the numpad decimal key, returns "".
        /// </summary>
        private string ConvertKeyToString(string keyValue, Int32 keyCode)
        {
            // Starts empty, so a key code that no case matches, or an exception, returns "".
            string sRetVal = "";
            try
            {
                // Only the key code picks the case. keyValue only decides shifted or unshifted,
                // and it must match the exact Keys text. "D1, Shift" gives "!", but "D1, Shift,
                // Control" does not match and gives "1".
                switch (keyCode)
                {
                    #region D0 - D9
                    case (int)Keys.D0:
                        if (keyValue == "D0, Shift") sRetVal = ")"; else sRetVal = "0";
                        break;
                    case (int)Keys.D1:
                        if (keyValue == "D1, Shift") sRetVal = "!"; else sRetVal = "1";
                        break;
                    case (int)Keys.D2:
                        if (keyValue == "D2, Shift") sRetVal = "@"; else sRetVal = "2";
                        break;
                    case (int)Keys.D3:
                        if (keyValue == "D3, Shift") sRetVal = "#"; else sRetVal = "3";
                        break;
                    case (int)Keys.D4:
                        if (keyValue == "D4, Shift") sRetVal = "$"; else sRetVal = "4";
                        break;
                    case (int)Keys.D5:
                        if (keyValue == "D5, Shift") sRetVal = "%"; else sRetVal = "5";
                        break;
                    case (int)Keys.D6:
                        if (keyValue == "D6, Shift") sRetVal = "^"; else sRetVal = "6";
                        break;
                    case (int)Keys.D7:
                        if (keyValue == "D7, Shift") sRetVal = "&"; else sRetVal = "7";
                        break;
                    case (int)Keys.D8:
                        if (keyValue == "D8, Shift") sRetVal = "*"; else sRetVal = "8";
                        break;
                    case (int)Keys.D9:
                        if (keyValue == "D9, Shift") sRetVal = "("; else sRetVal = "9";
                        break;
                    #endregion
                    #region Numpad0 - Numpad9
                    // Numpad and operator keys ignore keyValue, so Shift does not change them.
                    case (int)Keys.NumPad0:
                        sRetVal = "0";
                        break;
                    case (int)Keys.NumPad1:
                        sRetVal = "1";
                        break;
                    case (int)Keys.NumPad2:
                        sRetVal = "2";
                        break;
                    case (int)Keys.NumPad3:
                        sRetVal = "3";
                        break;
                    case (int)Keys.NumPad4:
                        sRetVal = "4";
                        break;
                    case (int)Keys.NumPad5:
                        sRetVal = "5";
                        break;
                    case (int)Keys.NumPad6:
                        sRetVal = "6";
                        break;
                    case (int)Keys.NumPad7:
                        sRetVal = "7";
                        break;
                    case (int)Keys.NumPad8:
                        sRetVal = "8";
                        break;
                    case (int)Keys.NumPad9:
                        sRetVal = "9";
                        break;
                    case (int)Keys.Multiply:
                        sRetVal = "*";
                        break;
                    case (int)Keys.Add:
                        sRetVal = "+";
                        break;
                    case (int)Keys.Subtract:
                        sRetVal = "-";
                        break;
                    case (int)Keys.Divide:
                        sRetVal = "/";
                        break;
                    #endregion
                    #region Symbols
                    // Each symbol key follows the digit-row pattern: an exact match on "<KeyName>,
                    // Shift" gives the shifted symbol, and any other keyValue gives the plain one.
                    case (int)Keys.OemSemicolon:
                        if (keyValue == "OemSemicolan, Shift") sRetVal = ":"; else sRetVal = ";";
                        break;
                    case (int)Keys.Oemplus:
                        if (keyValue == "Oemplus, Shift") sRetVal = "+"; else sRetVal = "=";
                        break;
                    case (int)Keys.Oemcomma:
                        if (keyValue == "Oemcomma, Shift") sRetVal = "<"; else sRetVal = ",";
                        break;
                    case (int)Keys.OemMinus:
                        if (keyValue == "OemMinus, Shift") sRetVal = "_"; else sRetVal = "-";
                        break;
                    case (int)Keys.OemPeriod:
                        if (keyValue == "OemPeriod, Shift") sRetVal = ">"; else sRetVal = ".";
                        break;
                    case (int)Keys.OemQuestion:
                        if (keyValue == "OemQuestion, Shift") sRetVal = "?"; else sRetVal = "/";
                        break;
                    case (int)Keys.OemOpenBrackets:
                        if (keyValue == "OemOpenBrackets, Shift") sRetVal = "{"; else sRetVal = "[";
                        break;
                    case (int)Keys.OemPipe:
                        if (keyValue == "OemPipe, Shift") sRetVal = "|"; else sRetVal = "\\";
                        break;
                    case (int)Keys.OemCloseBrackets:
                        if (keyValue == "OemCloseBrackets, Shift") sRetVal = "}"; else sRetVal = "]";
                        break;
                    case (int)Keys.OemQuotes:
                        if (keyValue == "OemQuotes, Shift") sRetVal = "\""; else sRetVal = "'";
                        break;
                    #endregion
                }
            }
            catch (Exception error)
            {
                // Any exception is reported under the code "F_Quote:CKTS", and the method still
                // returns whatever sRetVal held.
                objMisc.displayMessage(error.Message, "F_Quote:CKTS", true, true);
            }
            return sRetVal;
        }

        /// <summary>
        /// Turns the hiding of sensitive prices on or off, then redraws the form. Showing prices
        /// may need a password. Hiding never does.
        /// </summary>
        private void DisplayPrices(bool DisplayYN)
        {
            try
            {
                if (DisplayYN)
                {
                    // A password is asked for only when master or options protection is on. With
                    // neither on, prices are shown straight away.
                    if (objData.PswrdProtect_OptionsYN || objData.PswrdProtect_MasterYN)
                    {
                        string strPassword = "";
                        strPassword = objMisc.displayStrDialogbox("Enter Password", true);
                        // An empty entry, or a closed dialog, leaves the setting as it was and
                        // shows no message.
                        if (string.IsNullOrEmpty(strPassword)) return;
                        // The checks are cumulative. With both protections on, the one entry must
                        // equal both the master and the options password, or the request is
                        // cancelled.
                        if (objData.PswrdProtect_MasterYN)
                        {
                            if (objData.strPswrd_Master != strPassword)
                            {
                                strMsg = "Incorrect Password\nOperation Cancelled !";
                                objMisc.displayMessage(strMsg, "Display Prices", false, false);
                                return;
                            }
                        }
                        if (objData.PswrdProtect_OptionsYN)
                        {
                            if (objData.strPswrd_Options != strPassword)
                            {
                                strMsg = "Incorrect Password\nOperation Cancelled !";
                                objMisc.displayMessage(strMsg, "Display Prices", false, false);
                                return;
                            }
                        }
                    }
                    // The flag changes only after every active check has passed.
                    objData.HideSensitivePricesYN = false;
                }
                else
                {
                    objData.HideSensitivePricesYN = true;
                }
                // setControls and rebindGrid run after the flag changes, so the controls and grid
                // columns pick up the new visibility.
                setControls(iCurrentMode);
                rebindGrid();
            }
            catch (System.Exception error)
            {
                objMisc.displayMessage(error.Message, "F_Quote:DP", true, true);
            }
        }

        /// <summary>
        /// Removes the order line with this UniqueID and then tells the user that new records can
        /// only be added in the 'Default' Group-Sort. The message appears whether or not the delete
        /// succeeded.
        /// </summary>
        private void DeleteUnAuthorizedRecord(Int32 iUniqueID)
        {
            ArrayList arrRecIds = new System.Collections.ArrayList();
            try
            {
                // Binding is suspended so that the grid does not redraw against the table while
                // ProductDelete removes the row.
                c1GridOrder.SuspendBinding(); // Disconnects grid from datasource
                arrRecIds.Add(iUniqueID);
                // ProductDelete takes a list of IDs, so the single ID is wrapped in an ArrayList.
                if(objQuote.ProductDelete(arrRecIds))
                {
                    // On success, binding resumes first and then the grid, totals and navigation
                    // are refreshed, and the quote is marked as modified.
                    c1GridOrder.ResumeBinding(); // Reconnects grid to datasource
                    rebindGrid();
                    displayTotals();
                    setRecordNavControls();
                    objQuote.QuoteModifiedYN = true;
                }
                // Resumes binding on both the success and the failure paths before the message is
                // shown.
                c1GridOrder.ResumeBinding(); // Reconnects grid to datasource
                strMsg = "Records must be in the 'Default' Group-Sort";
                strMsg += "\norder to add a New record.";
                strMsg += "\n\nOperation Cancelled";
                      
                MessageBox.Show(strMsg, "UnAuthorized record", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (System.Exception error)
            {
                objMisc.displayMessage(error.Message, "F_Quote:DUAR", true, true);
            }
        }

        /// <summary>
        /// Replaces strOrgSku with strNewSku on every order line that carries it. It copies the new
        /// product's catalogue values onto each line and recalculates quantity and total. The
        /// catalogue values are read once and reused for every line.
        /// </summary>
        private void MapSameQuoteRecords(string strOrgSku, string strNewSku)
        {
            // These defaults are written to the lines as they stand if no product row matches
            // strNewSku.
            double dblPPrice = 0.0;
            double dblContPct = 0.0;
            double dblLabourUnits = 0.0;
            double dblUnitCost = 0.0;
            double dblMarkup = 0.0;
            double dblMargin = 0.0;
            double dblDiscount = 0.0;
            double dblSelFactorLvl = 0.0;
            double dblSqFt = 0.0;
            double dblLbs = 0.0;
            string strGroup = "";
            string strUM = "";
            string strUM_Sell = "";
            try
            {
                // Both SKUs go through format_string before they are placed in filter expressions.
                // The text written to the order lines further down is the unformatted strNewSku.
                string strTestOrgSku = objMisc.format_string(strOrgSku, 1);
                string strTestNewSku = objMisc.format_string(strNewSku, 1);

                // Get info for comparison on matching (QG DB) Sku number
                strExpr = "Sku = '" + strTestNewSku + "'";
                // If more than one product row matches, each pass overwrites these locals, so the
                // last matching row supplies the values.
                foundRows = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
                foreach (DataRow foundRow in foundRows)
                {
                    strGroup = foundRow[(int)clsData.enuTableProducts.iGroup].ToString();
                    strUM = foundRow[(int)clsData.enuTableProducts.iUM].ToString();
                    strUM_Sell = foundRow[(int)clsData.enuTableProducts.iUM_Sell].ToString();
                    // The direct (double) casts throw on a DBNull field. The catch below then
                    // reports it, and no order line has been changed yet at this point.
                    dblPPrice = (double)foundRow[(int)clsData.enuTableProducts.iPPrice];
                    dblUnitCost = (double)foundRow[(int)clsData.enuTableProducts.iUnitCost];
                    dblLabourUnits = (double)foundRow[(int)clsData.enuTableProducts.iLabourUnit];
                    dblContPct = (double)foundRow[(int)clsData.enuTableProducts.iCont_PCT];
                    dblSqFt = (double)foundRow[(int)clsData.enuTableProducts.iSqFt];
                    dblLbs = (double)foundRow[(int)clsData.enuTableProducts.iLbs];
                    dblSelFactorLvl = (double)foundRow[(int)clsData.enuTableProducts.iSellFactorLevel];
                    // Get Retail Discount for New Sku
                    dblDiscount = (double)foundRow[(int)clsData.enuTableProducts.iDiscount];
                }

                //Update records in (QG) tblOrder where strOrgSku exists
                strExpr = "ProductSku = '" + strTestOrgSku + "'";
                // Selects every order line with the original SKU. Each one is rewritten in place,
                // and nothing here commits the changes.
                foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);
                foreach (DataRow foundRow in foundRows)
                {
                    string strXTestSku = "", strQuoteUM = "";
                    Double dblTestCPP = 0.0, dblQty_PQ = 0.0;
                    Double dblTestContPct = 0.0, dblTotal = 0.0;
                    clsUMconversion objUMconv;
                    // The line keeps its own quote UM, contingency percent and PQ quantity. Only
                    // the product fields below are replaced.
                    strQuoteUM = foundRow[(int)clsQuote.enuOrderTable.iQuoteUM].ToString();
                    dblTestContPct = (double)foundRow[(int)clsQuote.enuOrderTable.iContPct];
                    dblQty_PQ = (double)foundRow[(int)clsQuote.enuOrderTable.iQty_PQ];

                    objUMconv = new clsUMconversion(objData.dsData);
                    // When the line's quote UM differs from the new product's selling UM,
                    // RECALCULATE_PQTY converts the PQ quantity for the new SKU. Otherwise the
                    // quantity is kept as it is.
                    if (!objUMconv.COMPARE_UM(strQuoteUM, strUM_Sell))
                    {
                        // UM changed: recalculate QtyPQ based on the size difference
                        dblTestCPP = objQuote.RECALCULATE_PQTY(strNewSku, strQuoteUM, dblQty_PQ);
                    }
                    else
                    {
                        // No UM Change so Do NOT recalculate QtyPQ
                        dblTestCPP = dblQty_PQ;
                    }

                    // Margin and markup depend only on the catalogue price and cost, so every
                    // rewritten line gets the same two values.
                    dblMargin = objQuote.calculateMargin(dblPPrice, dblUnitCost);
                    dblMarkup = objQuote.calculateMarkup(dblPPrice, dblUnitCost);
                    // The total uses the converted quantity and the new unit cost, but the line's
                    // existing contingency percent, not the catalogue's dblContPct.
                    dblTotal = objQuote.calculateProductTotal(dblTestCPP, dblUnitCost, dblTestContPct);

                    foundRow[(int)clsQuote.enuOrderTable.iSku] = strNewSku;
                    foundRow[(int)clsQuote.enuOrderTable.iItemDesc] = strGroup;
                    foundRow[(int)clsQuote.enuOrderTable.iPPrice] = dblPPrice;
                    foundRow[(int)clsQuote.enuOrderTable.iMargin] = dblMargin;
                    foundRow[(int)clsQuote.enuOrderTable.iMkup] = dblMarkup;
                    foundRow[(int)clsQuote.enuOrderTable.iUnitCost] = dblUnitCost;
                    foundRow[(int)clsQuote.enuOrderTable.iTotal] = dblTotal;
                    foundRow[(int)clsQuote.enuOrderTable.iUM] = strUM;
                    foundRow[(int)clsQuote.enuOrderTable.iLabourUnits] = dblLabourUnits;
                    // The CostLC column receives the catalogue contingency percent, while the
                    // total above was worked out with the line's old one.
                    foundRow[(int)clsQuote.enuOrderTable.iCostLC] = dblContPct;
                    foundRow[(int)clsQuote.enuOrderTable.iSqFt] = dblSqFt;
                    foundRow[(int)clsQuote.enuOrderTable.iLbs] = dblLbs;
                    // setPriceLevel is called for each line with the new SKU and cost.
                    foundRow[(int)clsQuote.enuOrderTable.iPriceLevel] = objQuote.setPriceLevel(strNewSku, dblUnitCost);
                    foundRow[(int)clsQuote.enuOrderTable.iManFlag] = false; // -- REMOVE ALTERNATES FLAG
                    foundRow[(int)clsQuote.enuOrderTable.iRetailDiscount] = dblDiscount;
                    foundRow[(int)clsQuote.enuOrderTable.iQty_SellFactorLevel_Mult] = dblSelFactorLvl;
                    // The quantity multiplier is reset to 1 on every remapped line.
                    foundRow[(int)clsQuote.enuOrderTable.iQty_Multiplier] = 1;
                    foundRow[(int)clsQuote.enuOrderTable.iUM_Sell] = strUM_Sell;

                    // New Fields (2018-10-18)
                    foundRow[(int)clsQuote.enuOrderTable.iQty_PQ_Revised] = dblTestCPP; // Revised/Converted QtyPQ based on UM
                    foundRow[(int)clsQuote.enuOrderTable.iRemoveQtyPqFlag] = true; // Remove option for QtyPQ
                }
            }
            catch (System.Exception error)
            {
                // An exception partway through leaves the lines already rewritten as they are.
                objMisc.displayMessage(error.Message, "F_Quote:MSQR", true, true);
            }
        }

        /// <summary>
        /// Sums the totals of all ZENVONOTAKEOFF lines with this Usage and CPhase. That sum is then
        /// written into the "(Total Price: $...)" text of each line. OSE lines store it in
        /// ItemDesc, the others in MfgItemDesc.
        /// </summary>
        private void OSE_UpdatePriceStatement(string strUsage, string strCPhase)
        {// Update the Pricing Statement (ItemDescription) using OSE codes only
            // These -1 defaults stand for "not found" in the IndexOf tests below.
            int iPtrStart = -1;
            int iPtrFirstDigit = -1;
            int iPtrClosePar = -1;
            double dblTotalPrice = 0.0;
            double dblRecordPrice = 0.0;
            // Marker that must appear in a line's description for the statement to be updated. The
            // "$" inside it is where the amount starts.
            string strPriceStmtStart = "(Total Price: $";
            string strRecordDescItem = "";
            string strNewRecordDescItem = "";
            string strTotalPrice = "";
            string strOriginalDescItem = "";
            string strEnd = "";
            try
            {
                // Usage and CPhase go through format_string before they are placed in the filter
                // expression.
                strUsage = objMisc.format_string(strUsage, 1);
                strCPhase = objMisc.format_string(strCPhase, 1);
                strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND Usage = '" +
                            strUsage + "' AND CPhase = '" + strCPhase + "'";
                // Only lines of the ZENVONOTAKEOFF project that match both values take part, both
                // in the sum and in the rewrite.
                DataRow[] foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);
                if (foundRows.Length == 0)
                {
                    return; // No records for the strUsage/strCPhase were found
                }

                // DO Price Tabulation based on Usage
                foreach (DataRow foundRow in foundRows)
                {
                    // The group total is the plain sum of each matching line's Total column. For
                    // example, lines of 100 and 150.5 give 250.5.
                    dblRecordPrice = 0.0;
                    dblRecordPrice = (double)foundRow[(int)clsQuote.enuOrderTable.iTotal];
                    dblTotalPrice += dblRecordPrice;
                }

                // Formatted with two decimals and no thousands separator, so 250.5 becomes
                // "250.50" and 1234 becomes "1234.00".
                strTotalPrice = string.Format("{0:0.00}", dblTotalPrice);

                // NEW SP Price
                foreach (DataRow foundRow in foundRows)
                {
                    bool blnOSE_YN = false;
                    // The flag is read through its text form, so it must read "True" or "False".
                    // Any other text throws FormatException, which the catch reports.
                    blnOSE_YN = System.Convert.ToBoolean(foundRow[(int)clsQuote.enuOrderTable.iOSE_YN].ToString());
                    if (blnOSE_YN)
                    {   // Standard product / Use orginal Pricing Statement
                        strRecordDescItem = foundRow[(int)clsQuote.enuOrderTable.iItemDesc].ToString();
                        // Ripple StartPrice calculation to all records with same Usage
                        // If we cannot find the expected START PRICE, exit the updating
                        iPtrStart = strRecordDescItem.IndexOf(strPriceStmtStart);
                        if (iPtrStart == -1)
                        {
                            return;
                        }
                        // Find the end of the price statement (")")
                        iPtrFirstDigit = strRecordDescItem.IndexOf("$");
                        if (iPtrFirstDigit > 0)
                        {
                            iPtrClosePar = strRecordDescItem.IndexOf(")", iPtrFirstDigit);
                        }
                        if (iPtrClosePar > 0)
                        {
                            // Keeps everything up to and including "$", then appends the new
                            // amount and the rest from ")" onward. "Door (Total Price: $100.00)
                            // ea" with a total of 250.5 becomes "Door (Total Price: $250.50) ea".
                            strOriginalDescItem = strRecordDescItem.Substring(0, iPtrFirstDigit + 1);
                            strEnd = strRecordDescItem.Substring(iPtrClosePar, (strRecordDescItem.Length - iPtrClosePar));
                            strNewRecordDescItem = strOriginalDescItem + strTotalPrice + strEnd;
                            foundRow[(int)clsQuote.enuOrderTable.iItemDesc] = strNewRecordDescItem;
                        }
                    }
                    else
                    {   // Will use the manufacturer's (custom) item description
                        // Non-OSE lines hold the statement in the manufacturer description. The
                        // steps below match the OSE branch but write to MfgItemDesc.
                        strRecordDescItem = foundRow[(int)clsQuote.enuOrderTable.iMfgItemDesc].ToString();
                        // Ripple (Pricing Statement) calculation to all records with same Usage
                        // If we cannot find the expected START PRICE, exit the updating
                        iPtrStart = strRecordDescItem.IndexOf(strPriceStmtStart);
                        if (iPtrStart == -1)
                        {
                            return;
                        }
                        // Find the end of the price statement (")")
                        iPtrFirstDigit = strRecordDescItem.IndexOf("$");
                        if (iPtrFirstDigit > 0)
                        {
                            iPtrClosePar = strRecordDescItem.IndexOf(")", iPtrFirstDigit);
                        }
                        if (iPtrClosePar > 0)
                        {
                            strOriginalDescItem = strRecordDescItem.Substring(0, iPtrFirstDigit + 1);
                            strEnd = strRecordDescItem.Substring(iPtrClosePar, (strRecordDescItem.Length - iPtrClosePar));
                            strNewRecordDescItem = strOriginalDescItem + strTotalPrice + strEnd;
                            foundRow[(int)clsQuote.enuOrderTable.iMfgItemDesc] = strNewRecordDescItem;
                        }
                    }
                }
            }
            catch (System.Exception error)
            {
                // A failure for one group ends this call only; the error is shown with code
                // "F_Quote:OSE UPS".
                objMisc.displayMessage(error.Message, "F_Quote:OSE UPS", true, true);
            }
        }

        /// <summary>
        /// Refreshes the price statements of every Interior Doors and Exterior Doors takeoff line,
        /// one Usage/CPhase group at a time.
        /// </summary>
        private void OSE_UpdatePriceStatementAll()
        {// Update the Pricing Statement (ItemDescription) using OSE codes only
            string strCurrentCPhase = "";
            string strNewCPhase = "";
            string strUsage = "";
            string strCurrentUsage = "";
            try
            {
                // Only the two door usages are selected. Takeoff lines with any other Usage keep
                // their statements here.
                strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND (Usage = 'Interior Doors' OR " +
                            " Usage = 'Exterior Doors')";
                DataRow[] foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);
                // Rows come in table order, and the change test compares each row with the
                // previous row in that order.
                foreach (DataRow foundRow in foundRows)
                {
                    strNewCPhase = "";
                    strUsage = "";
                    strNewCPhase = foundRow[(int)clsQuote.enuOrderTable.iCPhase].ToString();
                    strUsage = foundRow[(int)clsQuote.enuOrderTable.iUsage].ToString();
                    // A refresh runs only when CPhase or Usage differs from the previous row's.
                    // A phase that appears again later, after a
                    // different phase, is refreshed again.
                    if (strNewCPhase != strCurrentCPhase || strUsage != strCurrentUsage)
                    {
                        // Each call re-selects and sums the whole Usage/CPhase group across the
                        // table, not just the run of rows seen so far.
                        OSE_UpdatePriceStatement(strUsage, strNewCPhase);
                        // Records the pair that was just refreshed, so the following rows of the
                        // same run are skipped.
                        strCurrentCPhase = strNewCPhase;
                        strCurrentUsage = strUsage;
                    }
                }
            }
            catch (System.Exception error)
            {
                objMisc.displayMessage(error.Message, "F_Quote:OSE UPSA", true, true);
            }
        }

        /// <summary>
        /// Entry point for rail optimization. It checks that the selected order lines are all one
        /// rail product, asks for a stock-length option and calls the matching routine with the
        /// base SKU.
        /// </summary>
        private void Optimize_InnovativeRail()
        {
            Boolean SameProductYN = true;
            Int32 iPtr = -1;
            string strInnvRail = "";
            string strCurrentInnvRail = "";
            ArrayList arrOptimOption = new ArrayList();
            try
            {
                Boolean blnFirstTime = true;
                // Grid selection indices are used directly as positions in tblOrder.Rows, so this
                // relies on the grid listing rows in table order.
                foreach (int iRowSelected in c1GridOrder.SelectedRows)
                {
                    strInnvRail = "";
                    strInnvRail = objQuote.dsQuote.Tables["tblOrder"].Rows[iRowSelected][(int)clsQuote.enuOrderTable.iPSku].ToString();
                    iPtr = -1;
                    // The base product is the PSku text before "CUT". IndexOf must return more
                    // than 0, so a "CUT" at the very start, or no "CUT", leaves the whole text as
                    // the base.
                    iPtr = strInnvRail.IndexOf("CUT", 0);
                    if(iPtr > 0)
                    {
                        // Removing from iPtr to the end turns "RAILXCUT12" into "RAILX".
                        strInnvRail = strInnvRail.Remove(iPtr, (strInnvRail.Length - iPtr));
                    }
                    if (blnFirstTime)
                    {
                        // The first selected row sets the reference base. Every later row is
                        // compared with it, ignoring case.
                        strCurrentInnvRail = strInnvRail;
                        blnFirstTime = false;
                    }
                    else
                    {
                        if (strInnvRail.ToUpper() != strCurrentInnvRail.ToUpper())
                        {
                            SameProductYN = false;
                        }
                    }
                }
                // A single mismatch cancels the whole operation before the options dialog opens.
                if (!SameProductYN)
                {
                    strMsg = "Cannot Optimize on different types of Products.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "Optimize Innovative", false, false);
                    return;
                }
                // Display Optimization Options
                arrOptimOption.Add("16Ft Lengths ONLY");
                // These option texts must match the switch cases below after ToUpper, so changing
                // one wording means changing the other too.
                arrOptimOption.Add("20Ft Lengths ONLY");
                arrOptimOption.Add("16-20Ft Length Combo");
                frmListInput frmLstIn = new frmListInput("Optimize Options", arrOptimOption);
                frmLstIn.ShowDialog();
                string strOptimizeOption = frmLstIn.InputName;
                frmLstIn.Dispose();
                // An empty InputName means the dialog was cancelled.
                if (strOptimizeOption.Length == 0)
                {// Cancel button clicked
                    return;
                }
                // Optimize Option Selected
                switch (strOptimizeOption.ToUpper())
                {
                    case "16FT LENGTHS ONLY":
                        // Fixed lengths are passed as doubles and become part of the new SKU
                        // there, as base + "16" or base + "20".
                        Optimize_InnovativeRail_FixedLength(16.0, strOptimizeOption, strCurrentInnvRail);
                        break;
                    case "20FT LENGTHS ONLY":
                        Optimize_InnovativeRail_FixedLength(20.0, strOptimizeOption, strCurrentInnvRail);
                        break;
                    // Only the combination option checks the catalogue up front. The fixed options
                    // find a missing product only when ProductAdd fails.
                    case "16-20FT LENGTH COMBO":
                        // Check if the rail is available in both 16Ft and 20Ft sizes
                        bool isItemIn16 = false;
                        bool isItemIn20 = false;
                        // The 16 ft product is looked for as base + "16", first in Sku and then in
                        // LPakSku. A match in either column counts.
                        string strFL = strCurrentInnvRail + "16";
                        strFL = objMisc.format_string(strFL, 1);
                        strExpr = "Sku = '" + strFL + "'";
                        foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
                        if (foundRows.Length > 0) isItemIn16 = true;
                        else
                        {// Check for this fl in LPAkSKU column
                            strExpr = "LPakSku = '" + strFL + "'";
                            foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
                            if (foundRows.Length > 0) isItemIn16 = true;
                        }

                        // The same two-column lookup is done for the 20 ft product.
                        strFL = strCurrentInnvRail + "20";
                        strFL = objMisc.format_string(strFL, 1);
                        strExpr = "Sku = '" + strFL + "'";
                        foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
                        if (foundRows.Length > 0) isItemIn20 = true;
                        else
                        {// Check for this fl in LPAkSKU column
                            strExpr = "LPakSku = '" + strFL + "'";
                            foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
                            if (foundRows.Length > 0) isItemIn20 = true;
                        }

                        // Both lengths must exist, because the combination routine may add either
                        // one.
                        if (isItemIn16 && isItemIn20)
                        {
                            Optimize_InnovativeRail_ComboLengths(strCurrentInnvRail);
                        }
                        else
                        {
                            strMsg = "Cannot Optimize using 16-20Ft Combination";
                            strMsg += "\nas Product is not avaialble in both Lengths.";
                            strMsg += "\nSelect another Optimization option.";
                            strMsg += "\nOperation Cancelled !";
                            MessageBox.Show(strMsg, "Optimize Innovative",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        break;
                }

            }
            catch (System.Exception error)
            {
                objMisc.displayMessage(error.Message, "F_Quote:Optimize Innovative", true, true);
            }
        }

        /// <summary>
        /// Replaces the selected cut lines with one stock item of the given length. The quantity
        /// needed is the ceiling of the total cut length divided by the stock length.
        /// </summary>
        private void Optimize_InnovativeRail_FixedLength(double dblFixedLength,
            string strOptimizeOption, string strMfgSku)
        {
            Boolean isLenOver20 = false;
            Int32 iUniqueID = -1;
            double dblQty = 1.0;
            double dblTotalLen = 0.0;
            double dblNewQty = 0.0;
            double dblWaste = 0.0;
            double dblWastePct = 0.0;
            double dblPrecision = 0.0;
            string strCutPosition = "";
            ArrayList arrRecIds = new ArrayList();
            try
            {
                // Each selected line adds its cut length times its quantity to the total. Lines
                // without "CUT" after position 0 are skipped, so they are neither counted nor
                // deleted.
                foreach (int iRowSelected in c1GridOrder.SelectedRows)
                {// Each selected record
                    dblQty = 1.0;
                    iUniqueID = 0;
                    strCutPosition = "";
                    dblQty = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[iRowSelected][(int)clsQuote.enuOrderTable.iQty];
                    strCutPosition = objQuote.dsQuote.Tables["tblOrder"].Rows[iRowSelected][(int)clsQuote.enuOrderTable.iPSku].ToString();
                    iUniqueID = (Int32)objQuote.dsQuote.Tables["tblOrder"].Rows[iRowSelected][(int)clsQuote.enuOrderTable.iUniqueID];

                    string strLenTest = "0";
                    double dblLenTest = 0.0;
                    // Get the Cut position
                    Int32 iPtr = -1;
                    iPtr = strCutPosition.IndexOf("CUT", 0);
                    if (iPtr > 0)
                    {
                        // The text after "CUT" is taken as the length, so "RAILXCUT12" gives "12".
                        strLenTest = strCutPosition.Remove(0, (iPtr + 3)); // Exract the numeric info.
                        // Check if its numeric
                        if (objMisc.testForNonNumericCharacters(strLenTest, true, false)) dblLenTest = 0.0;
                        else dblLenTest = double.Parse(strLenTest);
                        // A cut over 20 ft is only flagged here. The whole run is cancelled after
                        // the loop, before any change is made.
                        if(dblLenTest > 20.0)
                        {
                            isLenOver20 = true;
                        }
                        // For example, a 12 ft cut with quantity 3 adds 36 ft.
                        dblLenTest *= dblQty;
                        dblTotalLen += dblLenTest;
                        // Only lines whose length was parsed are queued for deletion.
                        arrRecIds.Add(iUniqueID);
                    }
                }

                if (isLenOver20)
                {
                    strMsg = "There are records with Lengths > 20Ft.";
                    strMsg += "\nCannot optimize on these Lengths.";
                    strMsg += "\nOperation Cancelled !";
                    MessageBox.Show(strMsg, "Optimize Innovative FL", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return;
                }


                // Math details
                dblNewQty = Math.Ceiling(dblTotalLen / dblFixedLength);
                dblPrecision = dblTotalLen / dblFixedLength;
                // Waste is the stock bought minus the length used: 4*16 - 52 = 12 ft.
                dblWaste = (dblNewQty * dblFixedLength) - dblTotalLen;
                // dblPrecision times the stock length equals the total length, so the percentage
                // is waste over total: 12/52 rounds to 23%.
                dblWastePct = Math.Round((dblWaste / (dblPrecision * dblFixedLength)) * 100, 0);

                // The order table is serialized before anything changes, as the combination
                // routine does for undo.
                serialize_tblOrder();
                string strNewProdSku = strMfgSku + dblFixedLength.ToString();
                // The originals are deleted only if the new stock item was added.
                if (objQuote.ProductAdd(strNewProdSku, dblNewQty))
                {
                    // Delete the selected records
                    if (arrRecIds.Count > 0)
                    {
                        foreach (Int32 iTestId in arrRecIds)
                        {
                            iUniqueID = iTestId;
                            strExpr = "UniqueID = " + iUniqueID;
                            foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);
                            foreach (DataRow foundRow in foundRows)
                            {
                                // Delete only marks the row. AcceptChanges below removes it from
                                // the table and also commits every other pending change in
                                // tblOrder.
                                foundRow.Delete();
                            }
                        }
                        objQuote.dsQuote.Tables["tblOrder"].AcceptChanges();
                    }
                    displayTotals();
                    rebindGrid();
                    // The selection is cleared because the selected rows have been deleted.
                    c1GridOrder.SelectedRows.Clear();
                    strMsg = "(Selected Records) Total Length = " + dblTotalLen.ToString() + "Ft";
                    strMsg += "\nOptimization Option = " + strOptimizeOption;
                    strMsg += "\nNew Product Qty = " + dblNewQty.ToString();
                    strMsg += "\nWaste = " + dblWaste + "Ft (" + dblWastePct + "%)";
                    MessageBox.Show(strMsg, "Optimization Results",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Only the fixed-length path sets the modified flag here.
                    objQuote.QuoteModifiedYN = true;
                }
                else
                {
                    c1GridOrder.SelectedRows.Clear();
                    // If the add fails with a quantity of 0, for example when no line had a
                    // parsable cut, the selection is cleared without a message.
                    if (dblNewQty > 0)
                    {
                        strMsg = "Cannot optimize records as NO Product can be found";
                        strMsg += "\n(in the QG database) to replace the selected records.";
                        objMisc.displayMessage(strMsg, "F_Quote:Optimize Innovative FL", false, true);
                    }
                }
            }
            catch (System.Exception error)
            {
                objMisc.displayMessage(error.Message, "F_Quote:Optimize Innovative FL", true, true);
            }
        }

        /// <summary>
        /// Works out how many 16 ft and 20 ft stock pieces cover the selected cut lines. Exact 16
        /// and 20 ft cuts count directly, longer cuts are packed into 20 ft pieces with shorter
        /// fillers, and the leftovers are priced together at the end.
        /// </summary>
        private void Optimize_InnovativeRail_ComboLengths(string strMfgSku)
        {
            Boolean isLenOver20 = false;
            Int32 iUniqueID = -1;
            Int32 iNew16 = 0;
            Int32 iNew20 = 0;
            double dblQty = 1.0;
            double dblLen = 0.0;
            double dblTotalLen = 0.0;
            double dblRecordLen = 0.0;
            double dblWaste = 0.0;
            double dblWastePct = 0.0;
            string strCutPosition = "";
            DataRow newRow;
            try
            {
                // Prepare temp table first
                objQuote.dsQuote.Tables["tblOptimizerLengths"].Rows.Clear();
                foreach (int iRowSelected in c1GridOrder.SelectedRows)
                {// Each selected record
                    dblQty = 1.0;
                    iUniqueID = 0;
                    strCutPosition = "";
                    dblQty = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[iRowSelected][(int)clsQuote.enuOrderTable.iQty];
                    strCutPosition = objQuote.dsQuote.Tables["tblOrder"].Rows[iRowSelected][(int)clsQuote.enuOrderTable.iPSku].ToString();
                    iUniqueID = (Int32)objQuote.dsQuote.Tables["tblOrder"].Rows[iRowSelected][(int)clsQuote.enuOrderTable.iUniqueID];

                    string strLenTest = "0";
                    double dblLenTest = 0.0;
                    // Get the Cut position
                    Int32 iPtr = -1;
                    iPtr = strCutPosition.IndexOf("CUT", 0);
                    if (iPtr > 0)
                    {
                        strLenTest = strCutPosition.Remove(0, (iPtr + 3)); // Exract the numeric info.
                        // Check if its numeric
                        if (objMisc.testForNonNumericCharacters(strLenTest, true, false)) dblLenTest = 0.0;
                        else dblLenTest = double.Parse(strLenTest);
                        // A line with quantity q becomes q separate one-piece rows, so each piece
                        // can be packed on its own. The loop runs while i <= q, so a quantity of
                        // 2.5 gives 2 rows.
                        for (Int32 i = 1; i <= dblQty; i++)
                        {
                            // Create each record on temp table
                            newRow = objQuote.dsQuote.Tables["tblOptimizerLengths"].NewRow();
                            // Columns are written by position: UniqueID, Length, OptimizedYN.
                            newRow[0] = iUniqueID;
                            newRow[1] = dblLenTest;
                            newRow[2] = false; // OptimizedYN Flag marker
                            objQuote.dsQuote.Tables["tblOptimizerLengths"].Rows.Add(newRow);
                            dblTotalLen += dblLenTest;
                        }
                        // Check if any 1 record exceeds 20 ft
                        if (dblLenTest > 20.0)
                        {
                            isLenOver20 = true;
                        }
                    }
                }

                if (isLenOver20)
                {
                    strMsg = "There are records with Lengths > 20Ft.";
                    strMsg += "\nCannot optimize on these Lengths.";
                    strMsg += "\nOperation Cancelled !";
                    MessageBox.Show(strMsg, "Optimize Innovative CL", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return;
                }

                // Should have something in tmp-table-Optimizer-Lengths, else ERROR
                if (objQuote.dsQuote.Tables["tblOptimizerLengths"].Rows.Count == 0)
                {
                    strMsg = "Unable to process Lengths from selected records.";
                    strMsg += "\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Optimize Innovative CL", true, true);
                    return;
                }

                // Set precut quantities
                foreach (DataRow foundRow in objQuote.dsQuote.Tables["tblOptimizerLengths"].Rows)
                {
                    dblLen = 0.0;
                    dblLen = (double)foundRow[(int)clsOptimizerLengths.iFields.iLength];
                    if (dblLen == 16.0)
                    {
                        iNew16 = iNew16 + 1;
                        foundRow[(int)clsOptimizerLengths.iFields.iOptimizedYN] = true;
                    }
                    if (dblLen == 20.0)
                    {
                        iNew20 = iNew20 + 1;
                        foundRow[(int)clsOptimizerLengths.iFields.iOptimizedYN] = true;
                    }
                }

                // Search for any records with length > 16, longest first
                // Select(Expression, Sort)
                strExpr = "OptimizedYN = False AND Length > 16";
                strSort = "Length Desc";
                foundRows = objQuote.dsQuote.Tables["tblOptimizerLengths"].Select(strExpr, strSort);
                foreach (DataRow foundRow in foundRows)
                {
                    double dblLenLeft = 0.0; // Temp use only
                    dblRecordLen = 0.0;
                    dblLen = 0.0;
                    dblLen = (double)foundRow[(int)clsOptimizerLengths.iFields.iLength];
                    dblRecordLen = dblLen;
                    // The space left in this 20 ft piece. An 18 ft cut leaves 2 ft.
                    dblLenLeft = 20.0 - dblLen;
                    // Search for next set of records to fill the remainder of the 20Ft length
                    strExpr = "OptimizedYN = False AND Length <= " + dblLenLeft;
                    strSort = "Length Desc";
                    DataRow[] currentRows = objQuote.dsQuote.Tables["tblOptimizerLengths"].Select(strExpr, strSort);
                    foreach (DataRow cRow in currentRows)
                    {
                        double dblCLen = 0.0;
                        dblCLen = (double)cRow[(int)clsOptimizerLengths.iFields.iLength];
                        // Greedy fill: with an 18 ft cut and fillers of 2 and 1.5 ft, the 2 ft
                        // fills the piece to 20 and the 1.5 ft is skipped.
                        if (dblRecordLen + dblCLen <= 20.0)
                        {
                            dblRecordLen += dblCLen;
                            cRow[(int)clsOptimizerLengths.iFields.iOptimizedYN] = true;
                        }
                    }
                    foundRow[(int)clsOptimizerLengths.iFields.iOptimizedYN] = true;
                    iNew20 = iNew20 + 1;
                    // The unfilled part of each 20 ft piece is counted as waste, 0 ft in the
                    // example above.
                    dblWaste += (20.0 - dblRecordLen);
                }

                // Get the total of all uncut un-optimized lengths
                dblLen = 0.0;
                dblRecordLen = 0.0;
                strExpr = "OptimizedYN = False";
                foundRows = objQuote.dsQuote.Tables["tblOptimizerLengths"].Select(strExpr);
                // REMAINING LENGTHS!!! CHECK FIRST FOR 16 OR 20
                foreach (DataRow foundRow in foundRows)
                {
                    dblLen = 0.0;
                    dblLen = (double)foundRow[(int)clsOptimizerLengths.iFields.iLength];
                    dblRecordLen += dblLen;
                }

                bool isRemLenUsed = false;
                // Finish the rest of the lengths
                if (dblRecordLen > 0.0)
                {// A total of lengths that are un-optimized
                    // First check if this total can fit in the 16Ft length
                    double dblRemainder = 0.0;
                    // IEEERemainder returns 0 exactly when the total is a whole multiple, so a 32
                    // ft pool becomes two 16 ft pieces with no waste.
                    dblRemainder = Math.IEEERemainder(dblRecordLen, 16.0);
                    if (dblRemainder == 0.0)
                    {
                        iNew16 = iNew16 + (int)(dblRecordLen / 16.0);
                        foreach (DataRow foundRow in foundRows)
                        {
                            foundRow[(int)clsOptimizerLengths.iFields.iOptimizedYN] = true;
                        }
                        isRemLenUsed = true;
                    }

                    // 16 ft is tried first. A 40 ft pool goes to two 20 ft pieces, while a 80 ft
                    // pool, a multiple of both, goes to five 16 ft pieces.
                    if(isRemLenUsed == false)
                    {
                        // Then check if this total can fit in the 20Ft length
                        dblRemainder = 0.0;
                        dblRemainder = Math.IEEERemainder(dblRecordLen, 20.0);
                        if (dblRemainder == 0.0)
                        {
                            iNew20 = iNew20 + (int)(dblRecordLen / 20.0);
                            foreach (DataRow foundRow in foundRows)
                            {
                                foundRow[(int)clsOptimizerLengths.iFields.iOptimizedYN] = true;
                            }
                            isRemLenUsed = true;
                        }
                    }
                }

                // Otherwise three choices are compared: all 20 ft, all 16 ft, or as many 20 ft
                // pieces as fit plus one 16 ft piece.
                if (dblRecordLen > 0.0 && !isRemLenUsed)
                {
                    // No matching cuts - NEW Algorithm to select 20 or 16
                    double dblPrecision20 = 0.0;
                    double dblPrecision16 = 0.0;
                    double dblWaste20 = 0.0;
                    double dblWaste16 = 0.0;
                    double dblWaste2016 = 0.0;
                    // Example pool of 17.5 ft: one 20 ft piece wastes 2.5 and two 16 ft pieces
                    // waste 14.5.
                    dblPrecision20 = Math.Ceiling(dblRecordLen / 20.0);
                    dblWaste20 = (dblPrecision20 * 20.0) - dblRecordLen;
                    dblPrecision16 = Math.Ceiling(dblRecordLen / 16.0);
                    dblWaste16 = (dblPrecision16 * 16.0) - dblRecordLen;
                    // In that example, 0*20 + 16 - 17.5 = -1.5. The mixed choice cannot cover the
                    // pool, so it is ruled out by setting its waste to MaxValue.
                    dblWaste2016 = (Math.Floor(dblRecordLen / 20.0) * 20.0) + 16 - dblRecordLen;
                    if (dblWaste2016 < 0.0) dblWaste2016 = double.MaxValue;
                    // On a tie, 20 ft wins over 16 ft, because 20 needs only <=. So 17.5 ft gives
                    // one more 20 ft piece and 2.5 ft of waste.
                    if (dblWaste20 <= dblWaste16 && dblWaste20 < dblWaste2016)
                    {
                        iNew20 = iNew20 + (int)dblPrecision20;
                        dblWaste += dblWaste20;
                    }
                    else if (dblWaste16 < dblWaste20 && dblWaste16 < dblWaste2016)
                    {
                        iNew16 = iNew16 + (int)dblPrecision16;
                        dblWaste += dblWaste16;
                    }
                    else
                    {
                        // Reached when the mixed choice has the least waste, or ties with the
                        // others in a way neither earlier test accepts. Example for 34 ft: 20
                        // wastes 6, 16 wastes 14, mixed wastes 2, so one 20 and one 16.
                        iNew20 = iNew20 + (int)Math.Floor(dblRecordLen / 20.0);
                        iNew16 = iNew16 + 1;
                        dblWaste += dblWaste2016;
                    }
                    foreach (DataRow foundRow in foundRows)
                    {
                        foundRow[(int)clsOptimizerLengths.iFields.iOptimizedYN] = true;
                    }

                } // End if(!isRemLenUsed)
                foundRows = objQuote.dsQuote.Tables["tblOptimizerLengths"].Select(strExpr);// Regen foundRows to show changes
                // The waste percentage is over the total cut length. The 18, 2, 1.5, 10, 6 example
                // totals 37.5 ft with 2.5 ft waste, which is 7%.
                dblWastePct = Math.Round((dblWaste / dblTotalLen) * 100, 0);
                if (iNew16 == 0 && iNew20 == 0)
                {
                    strMsg = "There are no 16-20Ft length Qtys in order to add New records.";
                    strMsg += "\n(Optimzation should have produced a Qty of 1 or more.)";
                    strMsg += "\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Optimize Innovative CL", true, true);
                    return;
                }
                // Before any data modification...do serialize for UNDO function
                serialize_tblOrder();
                bool isAddedOk = true;
                string strNewProdSku = "";
                // A size is added only when its count is above 0, with SKU base + "16" or base +
                // "20".
                if (iNew16 > 0)
                {
                    strNewProdSku = strMfgSku + "16";
                    if (!objQuote.ProductAdd(strNewProdSku, iNew16))
                    {
                        isAddedOk = false;
                    }
                }

                if (iNew20 > 0)
                {
                    strNewProdSku = strMfgSku + "20";
                    if (!objQuote.ProductAdd(strNewProdSku, iNew20))
                    {
                        isAddedOk = false;
                    }
                }

                // The originals are deleted only if every add succeeded. An add that did succeed
                // stays in the quote either way.
                if (isAddedOk)
                {// Delete the original records that were optimized
                    // All temp rows share the UniqueIDs of their source lines. After the first
                    // Delete, the row no longer appears in Select results, so repeated IDs find
                    // nothing more to delete.
                    foreach (DataRow dRow in objQuote.dsQuote.Tables["tblOptimizerLengths"].Rows)
                    {// Target delete records from tblOrder
                        iUniqueID = 0;
                        iUniqueID = (Int32)dRow[(int)clsOptimizerLengths.iFields.iUniquID];
                        strExpr = "UniqueID = " + iUniqueID;
                        foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);
                        foreach (DataRow foundRow in foundRows)
                        {
                            foundRow.Delete();
                        }
                    }
                    // AcceptChanges removes the deleted rows and commits every other pending
                    // change in tblOrder.
                    objQuote.dsQuote.Tables["tblOrder"].AcceptChanges();
                    displayTotals();
                    rebindGrid();
                    c1GridOrder.SelectedRows.Clear();
                    strMsg = "(Selected Records) Total Length = " + dblTotalLen.ToString() + "Ft";
                    strMsg += "\nOptimization Option = 16-20Ft combo";
                    strMsg += "\n16Ft Qty = " + iNew16.ToString();
                    strMsg += "\n20Ft Qty = " + iNew20.ToString();
                    strMsg += "\nWaste = " + dblWaste + "Ft (" + dblWastePct + "%)";
                    MessageBox.Show(strMsg, "Optimization Results",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    c1GridOrder.SelectedRows.Clear();
                    strMsg = "Some of the New Products did not get added.";
                    objMisc.displayMessage(strMsg, "F_Quote:Optimize Innovative CL", true, true);
                }
            }
            catch (System.Exception error)
            {
                objMisc.displayMessage(error.Message, "F_Quote:Optimize Innovative CL", true, true);
            }
        }

        /// <summary>
        /// Fills the modify-all combo box with its 16 fixed actions in display order. Clearing
        /// first means repeated calls do not duplicate the items.
        /// </summary>
        private void PopulateCboModifyAll()
        {
            try
            {
                cboModifyAll.Items.Clear();
                cboModifyAll.Items.Add("Apply POS Pricing");
                cboModifyAll.Items.Add("Cost Column to Calculate on");
                cboModifyAll.Items.Add("Apply Margin Rate");
                cboModifyAll.Items.Add("Apply Markup Rate");
                cboModifyAll.Items.Add("Apply Price Level");
                cboModifyAll.Items.Add("Apply a Qty Multiplier value");
                cboModifyAll.Items.Add("Apply Retail Discount");
                cboModifyAll.Items.Add("Apply Sell Factor Level");
                cboModifyAll.Items.Add("Apply Tax 1");
                cboModifyAll.Items.Add("Apply Tax 2");
                cboModifyAll.Items.Add("Apply Tax 3");
                cboModifyAll.Items.Add("Apply Tax 1,2,3");
                cboModifyAll.Items.Add("Remove Tax 1");
                cboModifyAll.Items.Add("Remove Tax 2");
                cboModifyAll.Items.Add("Remove Tax 3");
                cboModifyAll.Items.Add("Remove Tax 1,2,3");
            }
            catch (System.Exception error)
            {
                objMisc.displayMessage(error.Message, "F_Quote:Pop MA", true, true);
            }
        }

    }
}
