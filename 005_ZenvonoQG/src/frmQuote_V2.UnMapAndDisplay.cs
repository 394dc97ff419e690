/*
 * Handles the quote form's work after the order data changes: removing a SKU's mapping, opening
 * dialogs, refreshing the grid and recomputing totals. UnMapQuoteRecords reads the mapped SKU for
 * the chosen project from objData's product tables and rewrites the matching tblOrder rows in
 * objQuote. It then runs an SQL update and delete through clsDB_SQL, and for one project appends
 * records to mappedskus.txt. It ends by repopulating the product tables, rebinding the grid and
 * calling displayTotals. Several methods follow a dialog with refreshGrid and displayTotals and
 * set objQuote.QuoteModifiedYN. Most methods catch exceptions and show the message through
 * objMisc.displayMessage instead of rethrowing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
    public partial class frmQuote_V2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Doubles each single quote so the text can sit inside an SQL string literal, so "a'b"
        /// becomes "a''b". A null value is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Resets one SKU in the open quote to an unmapped state for the given project. strProject
        /// picks the product table, the column indexes to read and the UPDATE statement. A project
        /// name that matches no case leaves strExpr and strSQL empty, so no lookup or UPDATE runs.
        /// The order rows are still reset and the tblUnitConversion DELETE still runs.
        /// </summary>
        private void UnMapQuoteRecords(string strSku, string strProject)
        {
            // Set only for ZENVONO DESIGNTOOLS, and it alone turns on the mappedskus.txt export
            // further down.
            bool BlnAppend = false;
            int UserSkuDatabaseField = 0;
            int UserDescriptionDatabaseField = 0;
            // These price locals are never changed below. Every matching order line is therefore
            // reset to 0 for cost, margin, markup, retail, both multipliers, LX14 and extension.
            double dbl_DefaultCost = 0;
            double dbl_RCost = 0;
            double dbl_MCost = 0;
            double dbl_Retail = 0;
            double dbl_ConvMultiplier = 0;
            double dbl_LPakConvMultiplier = 0;
            double dbl_LX14 = 0;
            double dbl_Extension = 0;
            double dbl_Margin = 0;
            double dbl_Markup = 0;
            string strXSku2 = "";
            string strXDescription2 = "";
            string strTable = "";

            try
            {
                // strExpr and strSQL are form fields shared with other methods. Clearing them
                // first means an unmatched project leaves both empty for the IsNullOrEmpty tests
                // below.
                strExpr = "";
                strSQL = "";
                // The formatted SKU is used in every filter and statement below. The raw strSku
                // appears only in the export record and the log message.
                string strFormattedSku = objMisc.format_string(strSku, 1);

                // Matching ignores case because the name is upper-cased. A null strProject throws
                // here and ends in the catch block.
                switch (strProject.ToUpper())
                {
                    case ("ZENVONO DESIGNTOOLS"):
                    {
                        strTable = "tblProducts";
                        UserSkuDatabaseField = 10;
                        UserDescriptionDatabaseField = 13;
                        strExpr = "Sku = '" + strFormattedSku + "'";
                        // strXSku2 and strXDescription2 are still empty when this text is built,
                        // so the UPDATE writes empty text into the two mapped columns.
                        strSQL = "UPDATE tblProducts SET ";
                        strSQL += "LPakSku = '" + strXSku2 + "', ";
                        strSQL += "LPakSkuDescription = '" + strXDescription2 + "' ";
                        strSQL += "WHERE Sku = '" + strFormattedSku + "'";
                        BlnAppend = true;
                        break;
                    }
                    case ("ENVISIONEER"):
                    {
                        strTable = "tblMSkus";
                        UserSkuDatabaseField = 1;
                        UserDescriptionDatabaseField = 2;
                        strExpr = "UserSku = '" + strFormattedSku + "'";
                        strSQL = "UPDATE tblMSkus SET ";
                        strSQL += "CadSoftSku = '" + strXSku2 + "', ";
                        strSQL += "CadSoftDescription = '" + strXDescription2 + "' ";
                        strSQL += "WHERE UserSku = '" + strFormattedSku + "'";
                        break;
                    }
                    case ("ZENVONOTAKEOFF"):
                    {
                        strTable = "tblMSkus";
                        UserSkuDatabaseField = 3;
                        UserDescriptionDatabaseField = 4;
                        strExpr = "UserSku = '" + strFormattedSku + "'";
                        strSQL = "UPDATE tblMSkus SET ";
                        strSQL += "OseSku = '" + strXSku2 + "', ";
                        strSQL += "OseDescription = '" + strXDescription2 + "' ";
                        strSQL += "WHERE UserSku = '" + strFormattedSku + "'";
                        break;
                    }
                }

                if (!string.IsNullOrEmpty(strExpr))
                {
                    // If several rows match, the loop keeps the values from the last one.
                    foundRows = objData.dsData.Tables[strTable].Select(strExpr);

                    foreach (DataRow foundRow in foundRows)
                    {
                        strXSku2 = foundRow[UserSkuDatabaseField].ToString();
                        strXDescription2 = foundRow[UserDescriptionDatabaseField].ToString();
                    }
                }

                // An empty lookup result, or no lookup at all, puts "NA" into the order rows.
                if (string.IsNullOrEmpty(strXSku2))
                {
                    strXSku2 = "NA";
                }
                if (string.IsNullOrEmpty(strXDescription2))
                {
                    strXDescription2 = "NA";
                }

                strExpr = "ProductSku = '" + strFormattedSku + "'";

                foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);

                foreach (DataRow foundRow in foundRows)
                {
                    // Column 8 must hold a boxed double, because the direct cast throws for any
                    // other type. Quantity and unit are read before the row is rewritten so they
                    // can be copied into columns 61 and 60.
                    double dbl_Qty = (double)foundRow[8];
                    string strUnit = foundRow[7].ToString();

                    foundRow[1] = strXSku2;
                    foundRow[2] = strXDescription2;
                    foundRow[3] = dbl_DefaultCost;
                    foundRow[4] = dbl_Margin;
                    foundRow[5] = dbl_Markup;
                    foundRow[6] = dbl_Retail;
                    foundRow[7] = strUnit;
                    foundRow[9] = 0;
                    foundRow[16] = dbl_ConvMultiplier;
                    foundRow[17] = dbl_LPakConvMultiplier;
                    foundRow[18] = dbl_LX14;
                    foundRow[19] = dbl_Extension;
                    foundRow[20] = "C"; // Category
                    foundRow[41] = false; // indicates record is no longer mapped
                    foundRow[57] = dbl_RCost;
                    foundRow[58] = dbl_MCost;
                    foundRow[59] = 1;
                    foundRow[60] = strUnit;
                    foundRow[61] = dbl_Qty;
                }

                clsDB_SQL dbSql = new clsDB_SQL();

                /* mark SQL record as unmapped, unmap the item */
                if (!string.IsNullOrEmpty(strSQL))
                {
                    // The UPDATE and the DELETE are separate calls. If the DELETE fails, the
                    // UPDATE has already been applied.
                    dbSql.ExecuteNonQuery(strSQL);
                }

                // Only strProject goes through EscapeSqlLiteral. The SKU part uses strFormattedSku
                // exactly as format_string returned it.
                strSQL = "DELETE FROM tblUnitConversion WHERE UserSku = '" + strFormattedSku + "' AND MappedApp = '" + EscapeSqlLiteral(strProject) + "'";

                dbSql.ExecuteNonQuery(strSQL);

                if (BlnAppend == true)
                {
                    int intNumRecords = 0;
                    string strExtension = "";
                    string strRecword;
                    bool FileExist = false;

                    // strSrcAppPath takes priority. GET_DTOOLS_PATH is called only when it is
                    // empty, and an empty result from it leads to the error message below.
                    if (!string.IsNullOrEmpty(objGlobal.strSrcAppPath))
                    {
                        strExtension = objGlobal.strSrcAppPath;
                    }
                    else
                    {
                        strExtension = objGlobal.GET_DTOOLS_PATH(true);
                    }

                    /* if we can't find DTools then alert user */
                    if (!string.IsNullOrEmpty(strExtension))
                    {
                        FileExist = File.Exists(strExtension + @"\mappedskus.txt");
                        strExtension = strExtension + @"\mappedskus.txt"; // filename to export to

                        // The writer opens in append mode, so each unmap adds to the file instead
                        // of replacing it.
                        StreamWriter Expstream = new StreamWriter(strExtension, true);

                        // FileExist was checked before the writer created the file. The VERSION
                        // line is therefore written only once, at the top of a new file.
                        if (!FileExist)
                        {
                            /* write version record */
                            strRecword = String.Format("{0}|{1}", "VERSION ", "1.0");
                            Expstream.WriteLine(strRecword);
                        }

                        strExpr = "Sku = '" + strFormattedSku + "'";
                        foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);

                        foreach (DataRow foundRow in foundRows)
                        {
                            string strDescription = foundRow[1].ToString();
                            string strFolder = foundRow[3].ToString();
                            string strDt_Sku = foundRow[10].ToString();
                            string strManf = foundRow[11].ToString();

                            /* write export file records */
                            // create the dtools mapping file
                            for (int i = 0; i < 7; i++)
                            {
                                string strDict = "";
                                string strKey = "";

                                switch (i)
                                {
                                    case 0:
                                        strDict = "DT_Sku";
                                        strKey = strDt_Sku;
                                        break;

                                    case 1:
                                        strDict = "ynSku_Unmapped";
                                        strKey = "True";
                                        break;

                                    case 2:
                                        strDict = "User_Sku";
                                        strKey = strSku;
                                        break;

                                    case 3:
                                        strDict = "User_Description";
                                        strKey = strDescription;
                                        break;

                                    case 4:
                                        strDict = "User_Unit";
                                        strKey = "EA";
                                        break;

                                    case 5:
                                        strDict = "User_Category";
                                        strKey = strFolder;
                                        break;

                                    case 6:
                                        strDict = "User_Mfg";
                                        strKey = strManf;
                                        break;
                                }

                                strRecword = String.Format("{0}|{1}", strDict, strKey);
                                Expstream.WriteLine(strRecword);
                            }

                            intNumRecords++;
                        }

                        // Close flushes the appended lines before the log entry reports the
                        // export.
                        Expstream.Close();

                        strMsg = "un-Mapped Sku: " + strSku + " written to mappedskus.txt file";
                        clsLog objLog = new clsLog();
                        objLog.writeMessageToFile(strMsg, "F_Quote:Update DTool Mapping File", false);
                    }
                    else
                    {
                        string strError = "DTools folder was not found ! " +
                            "Mapped Sku Update file could not be Updated.";
                        objMisc.displayMessage(strError, "F_Quote:Update DTool Mapping File");
                    }
                }

                // These calls run after all data writes, so the product tables, grid and totals
                // show the unmapped state. Reaching this point also marks the quote as modified.
                objData.REPOPULATE_PRODUCT_TABLES();
                rebindGrid();
                displayTotals();
                objQuote.QuoteModifiedYN = true;
            }

            catch (Exception ex)
            {
                // Steps finished before an exception, such as executed SQL or written file lines,
                // are not undone.
                objMisc.displayMessage(ex.Message, "F_Quote:un-Map");
            }
        }

        /// <summary>
        /// Undo visibility follows objModificationHistory.CanUndo. Redo is hidden and disabled on
        /// every call, whatever the history holds.
        /// </summary>
        private void ValidateUndoRedoControls()
        {
            try
            {
                if (objModificationHistory.CanUndo == true)
                {
                    btnUndo.Enabled = true;
                    btnUndo.Visible = true;
                }
                else
                {
                    btnUndo.Enabled = false;
                    btnUndo.Visible = false;
                }

                btnRedo.Enabled = false;
                btnRedo.Visible = false;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "F_Quote:VURC");
            }
        }

        /// <summary>
        /// Resets the form for a new or cleared quote: it clears the edit flags, rebinds, clears
        /// the list box and refreshes navigation, caption, group and sort info, and totals.
        /// </summary>
        public void ClearMembers()
        {
            try
            {
                UndoRedoYN = false;
                GridInEditModeYN = false;

                rebindGrid();
                ClearListbox();

                setRecordNavControls();

                panel2.Text = objQuote.QuoteFileName;

                objQuote.DISPLAY_GROUP_SORT_INFO();

                displayTotals();

                // The history is cleared before ValidateUndoRedoControls runs, so the Undo button
                // ends up hidden.
                objModificationHistory.ClearMembers();
                ValidateUndoRedoControls();

                setFocusToDefaultControl();

                GridHasFocusYN = false;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "F_Quote:Clr");
            }
        }

        /// <summary>
        /// This method has no try block, so exceptions from ViewCustomerInfo reach the caller. The
        /// quote is marked modified even if nothing was changed.
        /// </summary>
        public void DisplayCustInfo()
        {
            objQuote.ViewCustomerInfo();
            refreshGrid();

            displayTotals();

            objQuote.QuoteModifiedYN = true;
        }

        public void DisplayDToolsInfo()
        {
            try
            {
                // The dialog works on objQuote.dsQuote itself. The grid is refreshed afterwards,
                // but totals are not recomputed and the quote is not marked modified here.
                frmLPakDetails frm = new frmLPakDetails(objQuote.dsQuote);
                frm.ShowDialog();
                frm.Dispose();
                refreshGrid();
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "F_Quote:DDTI");
            }
        }

        public void DisplayQuoteSummary()
        {
            try
            {
                // The summary dialog receives the live tblOrder table. Only a grid refresh follows
                // it.
                frmSubTotals frm = new frmSubTotals(objQuote.dsQuote.Tables["tblOrder"]);
                frm.ShowDialog();
                frm.Dispose();
                refreshGrid();
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "F_Quote:DQS");
            }
        }

        public void DisplayEditor_ConsolidatedProductPrices()
        {
            bool RecordsModifiedYN = false;

            try
            {

                // When sensitive prices are hidden, the editor never opens and nothing is changed.
                if (objData.HideSensitivePricesYN == true)
                {
                    strMsg = "Option disallowed.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg,
                                           "Modify Consolidated Product Prices", false, false);

                    return;
                }


                frmEditor_ConsolidatedProductPrices frm = new frmEditor_ConsolidatedProductPrices(objQuote.dsQuote.Tables["tblOrder"], objQuote);
                frm.ShowDialog();

                // The flag is read before Dispose. The grid, the totals and the modified flag are
                // updated only when the editor reports changes.
                RecordsModifiedYN = frm.RecordsModifiedYN;

                frm.Dispose();

                if (RecordsModifiedYN == true)
                {

                    refreshGrid();
                    displayTotals();

                    objQuote.QuoteModifiedYN = true;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "F_Quote:DE CPP");
            }
        }

        /// <summary>
        /// Recomputes every total box from objQuote. Any total that comes out as exactly zero is
        /// shown in white on red.
        /// </summary>
        public void displayTotals()
        {
            /* DISPLAY TOTALS: retail(LX14), extension, margin and markup */
            string strOutput = "";

            try
            {
                // Set before numericGrandTotal.Value is assigned, and not cleared in this method.
                GrandTotalValueCalculatedByCodeYN = true;

                double dbl_GrandTotal = objQuote.calculateGrandTotal();
                numericGrandTotal.Value = (decimal)dbl_GrandTotal;

                double dbl_TotalNoDiscounts = objQuote.CalculateGrandTotal_NoDiscounts();
                double dbl_TotalWithDiscounts = objQuote.CalculateGrandTotal_WithDiscounts();

                // Example: 1000 without discounts and 900 with them gives 100. That shows as
                // "100.00" and disables the grand total input. Zero or a negative value hides the
                // discount fields and enables the input again.
                double dbl_TotalDiscount = dbl_TotalNoDiscounts - dbl_TotalWithDiscounts;
                if (dbl_TotalDiscount > 0)
                {
                    lblDiscount.Visible = true;
                    txtDiscount.Visible = true;

                    strOutput = string.Format("{0:#0.00}", dbl_TotalDiscount);
                    txtDiscount.Text = strOutput;

                    numericGrandTotal.Enabled = false;
                }
                else
                {
                    lblDiscount.Visible = false;
                    txtDiscount.Visible = false;

                    numericGrandTotal.Enabled = true;
                }

                double dblGrandExt = objQuote.calculateCostExtension();
                if (dblGrandExt == 0)
                {
                    txtExtension.BackColor = Color.Red;
                    txtExtension.ForeColor = Color.White;
                }
                else
                {
                    txtExtension.BackColor = Color.LightGray;
                    txtExtension.ForeColor = Color.Black;
                }

                // The "#.00" pattern drops the leading zero, so 0 shows as "$.00" and 12.5 as
                // "$12.50".
                strOutput = string.Format("{0:$#.00}", dblGrandExt);
                txtExtension.Text = strOutput;

                // Profit is the discounted total less the cost extension, for example 900 - 600 =
                // 300. Commission is then derived from that profit.
                double dblProfit = dbl_TotalWithDiscounts - dblGrandExt;
                if (dblProfit == 0)
                {
                    txtTotalProfit.BackColor = Color.Red;
                    txtTotalProfit.ForeColor = Color.White;
                }
                else
                {
                    txtTotalProfit.BackColor = Color.LightGray;
                    txtTotalProfit.ForeColor = Color.Black;
                }

                strOutput = string.Format("{0:$#.00}", dblProfit);
                txtTotalProfit.Text = strOutput;

                double dblCommission = objQuote.calculateCommission(dblProfit);
                if (dblCommission == 0)
                {
                    txtCommission.BackColor = Color.Red;
                    txtCommission.ForeColor = Color.White;
                }
                else
                {
                    txtCommission.BackColor = Color.LightGray;
                    txtCommission.ForeColor = Color.Black;
                }

                strOutput = string.Format("{0:$#.00}", dblCommission);
                txtCommission.Text = strOutput;

                double dblMargin = objQuote.calculateTotalMarginMarkup(dblGrandExt, dbl_TotalWithDiscounts, true);
                // The zero test uses the unrounded value, so 0.004 stays grey yet is shown as
                // "0%".
                if (dblMargin == 0)
                {
                    txtMargin.BackColor = Color.Red;
                    txtMargin.ForeColor = Color.White;
                }
                else
                {
                    txtMargin.BackColor = Color.LightGray;
                    txtMargin.ForeColor = Color.Black;
                }
                dblMargin = Math.Round(dblMargin, 2);
                txtMargin.Text = dblMargin.ToString() + "%";

                double dblMarkup = objQuote.calculateTotalMarginMarkup(dblGrandExt, dbl_TotalWithDiscounts, false);
                if (dblMarkup == 0)
                {
                    txtMarkup.BackColor = Color.Red;
                    txtMarkup.ForeColor = Color.White;
                }
                else
                {
                    txtMarkup.BackColor = Color.LightGray;
                    txtMarkup.ForeColor = Color.Black;
                }
                dblMarkup = Math.Round(dblMarkup, 2);
                txtMarkup.Text = dblMarkup.ToString() + "%";
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "F_Quote:DTs");
            }
        }

        public void refreshGrid()
        {
            /* REFRESH THE DATA GRID CONTROL */
            try
            {
                c1GridOrder.Refresh();
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "F_Quote:RG");
            }
        }

        /// <summary>
        /// Counterpart of GRID_BINDING_SUSPEND. Each wraps one c1GridOrder binding call and shows
        /// any error instead of throwing.
        /// </summary>
        public void GRID_BINDING_RESUME()
        {
            try
            {
                this.c1GridOrder.ResumeBinding();
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "F_Quote:GBR");
            }
        }

        public void GRID_BINDING_SUSPEND()
        {
            try
            {
                this.c1GridOrder.SuspendBinding();
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "F_Quote:GBS");
            }
        }

        /// <summary>
        /// An empty sort string skips Sort. A null one throws, because this method has no try
        /// block.
        /// </summary>
        public void RESORT_GRID_RECORDS(string strParameter_Sort,
                               string strGroupBy, string strSortBy)
        {
            /* RE-SORT RECORDS */
            if (strParameter_Sort.Length > 0)
            {
                Sort(strParameter_Sort, strGroupBy, strSortBy);
            }
        }
    }
}
