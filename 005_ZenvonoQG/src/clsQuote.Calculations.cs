/*
 * Implements the pricing and totals arithmetic for a quote's order rows in dsQuote's tblOrder
 * table, plus list building and quote reset and save housekeeping. Rows are read and written by
 * column position, and most methods pick non-comment, non-disabled rows with a DataTable.Select
 * filter kept in the shared strExpr field; foundRows and strSort are also shared between calls.
 * The per-row helpers for margin, markup, retail, product total and profit are used by
 * ApplyPriceLevelPrices and calculateCommission, while the grand total, cost extension and summary
 * margin methods produce report figures. Most methods catch their own exceptions, show a message
 * tagged with a short code, and return 0, an empty value or a partial result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.SqlServerCe;

namespace Zenvono.QG
{
    public partial class clsQuote
    {
        #region Methods

        //****************************************************
        public void ApplyPriceLevelPrices(int iPriceLevelID)
        {
            //***   Check for data, apply new data, re-calc
            //***   Applicable to Quote products only

            double dblRetailDiscount = 0;		//*** Price levels do not force discounts ***
            // Re-prices every order row from one price level. It loads that level's rows into
            // dsQuote's tblProductPrices and looks up each row's sku (column 1) there. It then
            // rewrites cost columns 3, 57 and 58, retail column 6, margin 4, markup 5, product
            // total 9, discount 50 and quantity 61. The discount is held at the 0 above, so each
            // product total is simply net quantity times retail.
            string tblName = "tblOrder";

            try
            {
                //***   Get Quote Rows ***
                if (dsQuote.Tables[tblName].Rows.Count == 0)
                {
                    // With no order rows nothing is loaded or changed, and tblProductPrices keeps
                    // its previous contents because the clear below has not run yet.
                    return;
                }

                clsDB_SQL clsDB = new clsDB_SQL();

                //*** Check Price Level for "Rona/Regal-KL" ***
                strExpr = "PriceLevelID = " + iPriceLevelID;
                // Column 1 of a price level row is read as its name and column 2 as its
                // manufacturer. When the requested level matches the name prefix and manufacturer
                // tested below, its ID is swapped for the ID (column 0) of that manufacturer's
                // fixed list-price level, so prices come from that level instead.
                DataRow[] foundRows = objData.dsData.Tables["tblPriceLevels"].Select(strExpr);
                string pLevel;
                string Mfg;
                foreach (DataRow drPriceLevels in foundRows)
                {
                    pLevel = drPriceLevels[1].ToString();
                    Mfg = drPriceLevels[2].ToString();
                    if (pLevel.ToUpper().StartsWith("RONA") && Mfg.ToUpper() == "REGAL")
                    {
                        strExpr = "Name = 'Rona List' AND Mfg = 'Regal'";
                        DataRow[] foundRows2 = objData.dsData.Tables["tblPriceLevels"].Select(strExpr);
                        foreach (DataRow drRonaLevel in foundRows2)
                        {
                            // If several rows match the fixed name and manufacturer, the last
                            // one's ID is used; if none match, the requested ID is kept.
                            iPriceLevelID = (int)drRonaLevel[0];
                        }
                    }
                }

                // Cleared before the query so only the current level's prices are searched. If the
                // load below fails, the method returns with this table empty and no order row
                // changed.
                dsQuote.Tables["tblProductPrices"].Rows.Clear();

                m_strSQL = "SELECT * FROM tblProductPrices";
                m_strSQL += " WHERE PriceLevelID = " + iPriceLevelID;

                //*******************************
                if (!clsDB.PopulateTable(m_strSQL, "tblProductPrices", dsQuote))
                {
                    return;
                }

                //******************************************
                double dblLevelPrice; double dblCost; double dblMargin; double dblMarkup; double dblRetail; double dblProductTotal; double dblPQty;
                string strUserSku;

                // Loops over every row in tblOrder, with no filter, so comment and disabled rows
                // are re-priced as well.
                foreach (DataRow drOrder in dsQuote.Tables[tblName].Rows)
                {
                    dblLevelPrice = 0;
                    dblCost = 0;
                    dblMargin = 0;
                    dblMarkup = 0;
                    dblRetail = 0;
                    dblProductTotal = 0;
                    dblPQty = 0;
                    strUserSku = "";

                    strUserSku = drOrder[1].ToString();
                    // Column 56 holds the net quantity that calculateXQty writes as quantity times
                    // case quantity, so it reflects the last call to that method.
                    dblPQty = (double)drOrder[56];

                    strExpr = "UserSku = " + "'" + strUserSku + "'";
                    // When the sku has no price at this level, dblLevelPrice stays 0. When it has
                    // several, column 1 of the last matching row is used.
                    foundRows = dsQuote.Tables["tblProductPrices"].Select(strExpr);
                    foreach (DataRow drPrice in foundRows)
                    {
                        dblLevelPrice = (double)drPrice[1];
                    }

                    // There are two modes. When the level price goes to retail, all three cost
                    // columns become 0 and retail becomes the level price. Margin then works out
                    // to 100 for any non-zero retail, and markup to 0 because calculateMarkup
                    // returns 0 for zero cost. Otherwise the level price becomes cost and the
                    // row's existing retail is kept.
                    if (objData.AssignPriceLevelPriceToRetailYN)
                    {
                        dblCost = 0;
                        drOrder[3] = dblCost;		//Change Cost to 0
                        drOrder[57] = dblCost;
                        drOrder[58] = dblCost;

                        dblRetail = dblLevelPrice;
                        drOrder[6] = dblRetail;
                    }
                    else
                    {
                        dblCost = dblLevelPrice;
                        drOrder[3] = dblCost;		//Change Cost to Price from new Price Level
                        drOrder[57] = dblCost;
                        drOrder[58] = dblCost;

                        dblRetail = (double)drOrder[6];
                        drOrder[6] = dblRetail;
                    }

                    //********** re-calc ************
                    dblMargin = calculateMargin(dblCost, dblRetail);
                    dblMarkup = calculateMarkup(dblCost, dblRetail);
                    dblProductTotal = calculateProductTotal(dblPQty, dblRetail, dblRetailDiscount);

                    drOrder[4] = dblMargin;
                    drOrder[5] = dblMarkup;
                    drOrder[9] = dblProductTotal;
                    drOrder[50] = dblRetailDiscount;
                    // Column 61 gets the net quantity; the report totals and cost extension below
                    // multiply retail and cost by this column.
                    drOrder[61] = dblPQty;
                }
            }
            catch (Exception ex)
            {
                // A failure, such as a missing table or a column not holding the cast type, stops
                // the loop, and rows already processed keep their new values.
                classMisc.displayMessage(ex.Message, "C_Quote:APLP", true, true); ;
            }
        }


        //*************************
        public bool ApplyRetailDiscount(double dblDiscount)
        {
            //***	Used after loading a Quote to apply a group discount
            //***	Used after adding/removing Quote product records
            //***	Used after adjusting Retail prices

            int dblRetRevertTo = 50;
            // Re-prices each eligible row through UpdateRecordPricing. It passes the row's UID
            // (column 51), column 59 as the price level ID, the fixed value 50 as the revert-to
            // argument and the group discount percentage. Comment, disabled and locked rows are
            // left untouched.
            bool IsValid = false;

            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                //***   Products with a 0 retail price do not receive discount ***

                strExpr = "CommentRecordYN = False AND DisabledYN = False AND LockedYN = False";
                DataRow[] foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
                foreach (DataRow drOrder in foundRows)
                {
                    int lngUID = (int)drOrder[51];
                    int iPriceLevelID = (int)drOrder[59]; ;
                    UpdateRecordPricing(lngUID, dblRetRevertTo, iPriceLevelID, dblDiscount);
                }

                // True whenever no exception occurred, including when no row was eligible.
                IsValid = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:ARD", true, true);
                IsValid = false;
            }
            finally
            {
                // Runs on success and on failure, so the wait cursor set above is reset either
                // way.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }

            return IsValid;
        }

        //***************************
        public int ASSIGN_UNIQUE_ID()
        {
            // Returns one more than the highest UniqueID in tblOriginalOrderIDs; for example, IDs
            // 0, 3 and 7 give 8. It only computes the number and adds nothing to the table, so two
            // calls with no insert in between return the same value.
            int uid = 0;

            try
            {
                strExpr = "UniqueID >= 0";
                strSort = "UniqueID Desc";
                // The descending sort puts the maximum in the first row. The sort is left in the
                // shared strSort field, and later Select calls that pass strSort, such as
                // ContainsDToolRecords, reuse it.
                foundRows = dsQuote.Tables["tblOriginalOrderIDs"].Select(strExpr, strSort);

                //***   Get next available uid
                if (foundRows.Length > 0)
                {
                    int MaxUID = (int)foundRows[0][0];
                    // checked makes an int.MaxValue maximum throw OverflowException, which the
                    // catch reports, and 0 is then returned. An empty table also returns 0.
                    uid = checked(MaxUID + 1);
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:AUI", true, true);
            }
            return uid;	//*** To be assigned within a calling function ***
        }

        //*******************************
        public double calculateGrandTotal()
        {
            // Sums the stored product total (column 9) of non-comment, non-disabled rows. Infinite
            // totals, which the pricing math can yield when it divides by zero, are skipped and
            // trigger one warning after the loop rather than one per row.
            bool BadValue = false;
            double result = 0;

            //***   Calculate grand total for un-disabled top-level data records
            //***	Used on eform and used to refresh/update the Grid
            //***   ProductTotal = Retail x (1-RetailDiscount) x NetQty

            try
            {
                strExpr = "CommentRecordYN = False AND DisabledYN = False";
                DataRow[] foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
                foreach (DataRow drOrder in foundRows)
                {
                    double dblProductTotal = (double)drOrder[9];    // Product Total
                    if (Double.IsInfinity(dblProductTotal))
                    {
                        BadValue = true;
                    }
                    else
                    {
                        result += dblProductTotal;
                    }
                }
                // Only infinite values are left out; every other value has already been added to
                // the result.
                if (BadValue)
                {
                    msg = "Warning !";
                    msg += "\nThere are un-defined Price values in the quote.";
                    msg += "\nThese values have NOT been included in the Grand Total.";
                    classMisc.displayMessage(msg, "Calculate Grand Total", false, true);

                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CGT", true, true);
            }
            return result;
        }


        //*******************************************
        public double CalculateGrandTotal_WithDiscounts()
        {
            //***	Used to output Grand Totals to Reports
            //***	Applicable to non-disabled, non-comment data records
            //***   ProductTotal = Retail x NetQty x (1 - Discount%)

            double GrandTotal = 0;

            // Recomputes each row from retail (column 6), discount percentage (column 50) and
            // quantity (column 61) instead of reading the stored total in column 9. Example:
            // retail 20, quantity 5 and discount 10 give 100 − 10 = 90. Unlike
            // calculateProductTotal, a negative discount here raises the total.
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                strExpr = "CommentRecordYN = False AND DisabledYN = False";
                DataRow[] foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
                foreach (DataRow drOrder in foundRows)
                {
                    double dblRetail = (double)drOrder[6];
                    double dblRetailDiscount = (double)drOrder[50];
                    double dblQty = (double)drOrder[61];
                    double dblDiscountValue = dblRetail * dblQty * (dblRetailDiscount / 100);
                    double dblTotal = (dblRetail * dblQty) - dblDiscountValue;
                    GrandTotal += dblTotal;
                }

            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CGT WD", true, true);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }

            return GrandTotal;
        }

        //*************************************
        public double CalculateGrandTotal_NoDiscounts()
        {
            //***	Used to output Grand Totals to Reports
            //***	Applicable to non-disabled, non-comment data records
            //***     GrandTotal = Retail x NetQty

            double GrandTotal = 0;

            // Uses the same rows and columns as CalculateGrandTotal_WithDiscounts but ignores
            // column 50; for example, retail 20 with quantity 5 adds 100.
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                strExpr = "CommentRecordYN = False AND DisabledYN = False";
                DataRow[] foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
                foreach (DataRow drOrder in foundRows)
                {
                    double dblRetail = (double)drOrder[6];
                    double dblQty = (double)drOrder[61];
                    GrandTotal += dblRetail * dblQty;
                }

            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CGT ND", true, true);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }

            return GrandTotal;
        }


        //************** Math ******************
        public double calculateMargin(double dblCost, double dblRetail)
        {
            // Margin is profit as a percentage of retail: cost 60 and retail 100 give 40. Zero
            // retail returns 0 instead of dividing, and a cost above retail gives a negative
            // margin.
            double result = 0;

            try
            {
                if (dblRetail == 0) { result = 0; }
                else { result = ((dblRetail - dblCost) / dblRetail) * 100; }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CM", true, true);
            }
            return result;
        }


        //*********************************
        public double calculateMarkup(double dblCost, double dblRetail)
        {
            // Markup is profit as a percentage of cost: cost 60 and retail 100 give about 66.67.
            // Zero cost returns 0, so rows whose cost ApplyPriceLevelPrices zeroes show markup 0.
            double result = 0;

            try
            {
                if (dblCost == 0) { result = 0; }
                else { result = ((dblRetail - dblCost) / dblCost) * 100; }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CMU", true, true);
            }
            return result;
        }


        //***********************************
        public double calculateRetail(double Cost, double Rate, bool useMarginYN)
        {
            // Works back from cost and a rate to a retail price. Zero cost returns 0 whatever the
            // rate. In margin mode, cost 60 at 40 gives 60 / 0.6 = 100; in markup mode, cost 60 at
            // 40 gives 60 + 24 = 84. In margin mode a rate of 100 divides by zero and yields
            // infinity, and rates above 100 give a negative retail.
            double result = 0;

            try
            {
                if (Cost == 0)
                {
                    result = 0;
                }
                else if (useMarginYN)
                {
                    //***	Used in tax calculations, margin users
                    result = Cost / (1 - (Rate / 100));
                }
                else
                {
                    //***	Used in tax calculations, markup users
                    result = Cost + (Cost * Rate / 100);
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CR", true, true);
            }
            return result;
        }


        //***************************************
        public double CalculateRetail_UsingFactorValue(double dblCost, int iPriceLevelID)
        {
            // Retail here is cost times a per-level factor from column 2 of
            // tblPriceLevelFactorValues, matched on UID equal to the price level ID; cost 50 with
            // factor 1.4 gives 70. Zero cost, an empty factor table or no matching row all return
            // 0. With several matches, the last row's factor is used.
            double result = 0;

            try
            {
                if (dblCost == 0)
                {
                    return 0;
                }
                if (objData.dsData.Tables["tblPriceLevelFactorValues"].Rows.Count == 0)
                {
                    return 0;
                }

                strExpr = "UID = " + iPriceLevelID;
                foundRows = objData.dsData.Tables["tblPriceLevelFactorValues"].Select(strExpr);

                foreach (DataRow drPLFVal in foundRows)
                {
                    double dblFactor = (double)drPLFVal[2];
                    result = dblCost * dblFactor;
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CR UFV", true, true);
            }

            return result;
        }


        //***********************************
        public double calculateProductTotal(double dblPQty, double dblRetail, double dblRetailDiscount)
        {
            // Takes the discount percentage off retail before multiplying by quantity: quantity 5,
            // retail 20 and discount 10 give 5 × (20 − 2) = 90. A discount of 0 or less is
            // ignored, so the result is plain quantity times retail.
            double result = 0;

            try
            {
                if (dblRetailDiscount > 0)
                {
                    result = dblPQty * (dblRetail - (dblRetail * (dblRetailDiscount / 100)));
                }
                else
                {
                    result = dblPQty * dblRetail;
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CPT", true, true);
            }
            return result;
        }


        //*********************************
        public double calculateProfit(double dblPQty, double Cost, double dblRetail, double dblRetailDiscount)
        {
            // Returns discounted retail minus cost, each times quantity: quantity 5, cost 12,
            // retail 20 and discount 10 give 5 × 18 − 5 × 12 = 30. As in calculateProductTotal,
            // only a positive discount is applied, and the change to dblRetail stays local to this
            // call.
            double result = 0;

            try
            {
                if (dblRetailDiscount > 0)
                {
                    dblRetail = dblRetail - (dblRetail * (dblRetailDiscount / 100));
                }
                result = (dblRetail * dblPQty) - (Cost * dblPQty);
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CP", true, true);
            }
            return result;
        }


        //*************************************
        public double calculateCommission(double dblTotalProfit)
        {
            //***	Used by eForm
            //***	Used by Reports
            //***	Used to calculate Commission 

            double result = 0;

            try
            {
                // Commission is a percentage held in objData, and when it is 0 nothing else is
                // read. With CommissionBase 0, the supplied total profit is used directly and
                // rounded to two places: profit 1234.56 at 5 gives 61.728, rounded to 61.73.
                if (objData.Commission == 0)
                {
                    return 0;
                }
                else if (objData.CommissionBase == 0)
                {
                    result = dblTotalProfit * (objData.Commission / 100);
                    result = Math.Round(result, 2);
                }
                else
                {
                    // With a non-zero CommissionBase the dblTotalProfit argument is not used.
                    // Profit is rebuilt row by row from a cost scaled by CommissionBase as a
                    // percentage, the row's margin in column 4, and its discount and net quantity.
                    // This branch's result is not rounded.
                    double commBasedOnProfit = 0;

                    //***	Back-calculate discounts ***
                    strExpr = "CommentRecordYN = False AND DisabledYN = False";
                    DataRow[] foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
                    foreach (DataRow drOrder in foundRows)
                    {
                        double ckdPercCost = 0;
                        double retail = 0;
                        double profit = 0;

                        double m_Cost = (double)drOrder[3];          // Cost
                        double m_Markup = (double)drOrder[4];        // Margin
                        double m_Discount = (double)drOrder[50];     // Retail Discount
                        double m_Qty = (double)drOrder[56];          // Net Qty

                        // Rows with a cost of 0 or less keep profit 0 and add nothing to the sum.
                        if (m_Cost > 0)
                        {
                            ckdPercCost = m_Cost * (objData.CommissionBase / 100);

                            if (m_Markup > 0)
                            {
                                // Example: cost 100 with base 80 gives 80, and margin 20 rebuilds
                                // retail as 80 / 0.8 = 100. Quantity 2 with no discount then gives
                                // profit 40, and at commission 5 the row adds 2.
                                retail = calculateRetail(ckdPercCost, m_Markup, true);
                            }
                            else
                            {
                                // With a margin of 0 or less, retail equals the scaled cost. Such
                                // a row adds 0, or a negative amount when it carries a positive
                                // discount.
                                retail = ckdPercCost;
                            }

                            profit = calculateProfit(m_Qty, ckdPercCost, retail, m_Discount);
                        }
                        commBasedOnProfit += profit;
                    }
                    result = (commBasedOnProfit) * (objData.Commission / 100);
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CCom", true, true);
            }
            return result;
        }


        //****************************
        public double calculateCostExtension()
        {
            //***   Used to create Summary Report
            //***   Reverse engineers discount and quantity to arrive at pure cost total
            //***   CaseQty's only apply when they are used in pricing calculations

            double result = 0;


            try
            {
                // Sums cost times quantity (column 61) over non-comment, non-disabled rows,
                // choosing which cost column to read from column 59.
                strExpr = "CommentRecordYN = False AND DisabledYN = False";
                DataRow[] foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
                foreach (DataRow drOrder in foundRows)
                {
                    int PriceForAll;
                    int CostPriceFld;
                    double costPrice;
                    double CQty;

                    PriceForAll = 1;
                    CostPriceFld = 3;
                    costPrice = 0;
                    CQty = 1;

                    PriceForAll = (int)drOrder[59];

                    // A column 59 value of 1 reads cost column 3, 2 reads the case-quantity cost
                    // in column 57, and 3 reads the unit cost in column 58. Any other value keeps
                    // the column 3 default set above. Example: value 2 with column 57 at 12.5 and
                    // quantity 4 adds 50.
                    switch (PriceForAll)
                    {
                        case 1:
                            //*** All Prices are identical ***
                            CostPriceFld = 3; // Cost
                            break;

                        case 2:
                            //*** Unique x CaseQty cost prices ***
                            CostPriceFld = 57;       // X Cost
                            break;

                        case 3:
                            //*** Unique x Unit prices ***
                            CostPriceFld = 58;       // Unit Cost
                            break;
                    }

                    //***	Unique x CaseQty or x Unit Cost Prices ***
                    costPrice = (double)drOrder[CostPriceFld];
                    CQty = (double)drOrder[61];
                    result += costPrice * CQty;

                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CCE", true, true);
            }

            return result;
        }


        //*************************************
        public double calculateTotalMarginMarkup(double dblCostExtension, double dblGrandTotal, bool findMarginYN)
        {
            //***   Used for generating Summaary Report

            double result = 0;

            try
            {
                // Returns 0 early only when both inputs are 0. Example: cost extension 600 and
                // grand total 1000 give margin (1000 − 600) / 1000 × 100 = 40, or markup 400 / 600
                // × 100 ≈ 66.67.
                if (dblCostExtension == 0 && dblGrandTotal == 0)
                {
                    return 0;
                }

                if (findMarginYN)
                {
                    result = ((dblGrandTotal - dblCostExtension) / dblGrandTotal) * 100;
                }
                else
                {
                    //*** caller must request margin if first param is 0 ***

                    result = ((dblGrandTotal - dblCostExtension) / dblCostExtension) * 100;
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CTMM", true, true);
            }
            return result;
        }


        //***********************
        public string calculateQuoteExpiryDate()
        {
            string result = "";

            try
            {
                // CreationDate is a string, which ClearMembers sets as a long date string, and it
                // is parsed with the current culture. An unparsable value shows a message and
                // returns an empty string.
                DateTime dtCreationDate = DateTime.Parse(CreationDate);
                double dQAge = QuoteLength;
                // The expiry is the creation date plus QuoteLength days, returned as a long date
                // string. A QuoteLength of 30 gives the day 30 days after creation, and the 0 that
                // ClearMembers sets gives the creation date itself.
                result = dtCreationDate.AddDays(dQAge).ToLongDateString();
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CQED", true, true);
            }
            return result;
        }


        //**********************
        public double CalculateTotalTax(byte TaxID, DataTable objTable)
        {
            double result = 0;

            double m_Tax = 0;
            string strTaxName = "";
            string strTaxMethod = "";
            DataRow[] foundRows;
            clsData objTaxData;

            try
            {
                objTaxData = new clsData();
                // strExpr is a shared field, so it is reset here. It stays empty for any TaxID
                // other than 1, 2 or 3, and the check after the switch then returns 0 rather than
                // filtering with an expression left by another method.
                strExpr = "";

                // Each tax slot picks its name, method and rate the same way. The "use Tax1 Rate"
                // method and any unrecognised method read that slot's own rate (Tax1Rate, Tax2Rate
                // or Tax3Rate) from a new clsData instance. The state and county list methods call
                // GetTaxRate, passing true for state and false for county. Each slot then keeps
                // only the rows whose matching ApplyTaxNRateYN flag is set.
                switch (TaxID)
                {
                    case 1:

                        strTaxName = objData.Tax1Name;
                        strTaxMethod = objData.strTax1Method;

                        switch (strTaxMethod)
                        {
                            case "use Tax1 Rate":
                                m_Tax = objTaxData.Tax1Rate;
                                break;

                            case "use State List":
                                m_Tax = GetTaxRate(true);
                                break;

                            case "use County List":
                                m_Tax = GetTaxRate(false);
                                break;

                            default:
                                m_Tax = objTaxData.Tax1Rate;
                                break;
                        }

                        strExpr = "DisabledYN = False AND CommentRecordYN = False AND ApplyTax1RateYN = True";
                        break;

                    case 2:

                        strTaxName = objData.Tax2Name;
                        strTaxMethod = objData.strTax2Method;

                        switch (strTaxMethod)
                        {
                            case "use Tax1 Rate":
                                m_Tax = objTaxData.Tax2Rate;
                                break;

                            case "use State List":
                                m_Tax = GetTaxRate(true);
                                break;

                            case "use County List":
                                m_Tax = GetTaxRate(false);
                                break;

                            default:
                                m_Tax = objTaxData.Tax2Rate;
                                break;
                        }

                        strExpr = "DisabledYN = False AND CommentRecordYN = False AND ApplyTax2RateYN = True";
                        break;

                    case 3:

                        strTaxName = objData.Tax3Name;
                        strTaxMethod = objData.strTax3Method;

                        switch (strTaxMethod)
                        {
                            case "use Tax1 Rate":
                                m_Tax = objTaxData.Tax3Rate;
                                break;

                            case "use State List":
                                m_Tax = GetTaxRate(true);
                                break;

                            case "use County List":
                                m_Tax = GetTaxRate(false);
                                break;

                            default:
                                m_Tax = objTaxData.Tax3Rate;
                                break;
                        }

                        strExpr = "DisabledYN = False AND CommentRecordYN = False AND ApplyTax3RateYN = True";
                        break;
                }

                if (strExpr.Length == 0)
                {
                    return 0;
                }

                // A zero rate is only written to the quote log with the tax name; the calculation
                // still runs and returns 0.
                if (m_Tax == 0)
                {
                    msg = "Attention ! " + strTaxName + " has a 0 Tax Rate.";
                    msg += "\nConfirm Tax Options and the Customer's";
                    msg += "\nSoldTo State-County assignments.";
                    addQuoteLogEntry(msg, "Apply Taxes", true);
                }

                //******************************
                foundRows = objTable.Select(strExpr);
                foreach (DataRow drOrder in foundRows)
                {
                    double PTotal = (double)drOrder[9];
                    // Only positive product totals (column 9) are taxed: a total of 200 at rate
                    // 7.5 adds 15, and zero or negative totals add nothing.
                    if (PTotal > 0)
                    {
                        result += PTotal * (m_Tax / 100);
                    }
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:Cal T", true, true);
            }
            return result;
        }


        //*****************************
        public double CalculateTotalWeight()
        {
            // Sums quantity (column 8) times shipping weight (column 66) over active rows; for
            // example, 4 units weighing 2.5 add 10. It loops over every row and tests the flags
            // itself instead of using a Select filter.
            double result = 0;

            try
            {
                bool bCommentRecord;
                bool bDisabled;

                foreach (DataRow drOrder in dsQuote.Tables["tblOrder"].Rows)
                {
                    // Columns 22 and 25 are the comment and disabled flags, converted from their
                    // text form. A value that is not "True" or "False" throws and ends the whole
                    // sum.
                    bCommentRecord = Convert.ToBoolean(drOrder[22].ToString());
                    bDisabled = Convert.ToBoolean(drOrder[25].ToString());

                    if (!bCommentRecord && !bDisabled)       // Check product/data disabled+comment status
                    {
                        double ValueOne = (double)drOrder[8];    // Qty
                        double ValueTwo = (double)drOrder[66];   // ShippingWeight

                        double ValueThree = ValueTwo * ValueOne;


                        result += ValueThree;
                    }
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:Cal TW", true, true);
            }

            // Rounding happens after the catch, so after a failure the partial sum up to the bad
            // row is still rounded to two places and returned.
            result = Math.Round(result, 2);
            return result;
        }


        //***************************
        public double calculateXQty()
        {
            // Fills column 56 for every row, comment and disabled rows included, as quantity
            // (column 8) times case quantity (column 55); 3 cases of 12 give 36. The return value
            // is always 0, so the column write is the actual result. ApplyPriceLevelPrices and
            // calculateCommission read column 56 and see the values from the last call here.
            double result = 0;
            try
            {
                if (dsQuote.Tables["tblOrder"] != null && dsQuote.Tables["tblOrder"].Rows.Count > 0)
                {
                    foreach (DataRow drOrder in dsQuote.Tables["tblOrder"].Rows)
                    {
                        int m_CaseQty = 1;
                        double m_Qty = 0;

                        m_Qty = (double)drOrder[8];
                        m_CaseQty = (int)drOrder[55];
                        drOrder[56] = m_Qty * m_CaseQty;	//*** Retail Qty ***
                    }
                }

            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CXQ", true, true);
            }
            return result;
        }


        //****************
        public ArrayList create_a_list(bool manuallyCreateYN, string strExpression, string strSortOrder, string Name)
        {
            //***   If manual, Name is used to build list
            //***   If using a datatable, strExpression is required
            //***   strSortOrder as field name asc/desc, if required

            ArrayList result = new ArrayList();

            try
            {
                // In manual mode the list depends only on Name, and an unknown Name gives an empty
                // list. Category, CPhase and Mfg copy column 1 of the matching objData table in
                // table order without sorting, while the fixed lists are sorted before they are
                // returned.
                if (manuallyCreateYN)
                {
                    //***   Build a custom list manually ***
                    switch (Name)
                    {
                        case "Category":
                            foreach (DataRow drCategory in objData.dsData.Tables["tblCategories"].Rows)
                            {
                                result.Add(drCategory[1].ToString());
                            }
                            break;

                        case "CPhase":
                            foreach (DataRow drPhase in objData.dsData.Tables["tblCPhase"].Rows)
                            {
                                result.Add(drPhase[1].ToString());
                            }
                            break;

                        case "Mfg":
                            foreach (DataRow drMfg in objData.dsData.Tables["tblMfg"].Rows)
                            {
                                result.Add(drMfg[1].ToString());
                            }
                            break;

                        case "Unit":
                            result.Add("Each");
                            result.Add("Piece");
                            result.Add("Carton");
                            result.Add("Roll");
                            result.Add("Box");
                            result.Add("Tube");
                            result.Add("Square");
                            result.Add("SQFT");
                            result.Add("LF");
                            result.Add("Pounds");
                            result.Add("BaggedPair");
                            result.Add("Panel");
                            result.Add("Package");
                            result.Add("Pair");
                            result.Add("Bundle");
                            result.Add("Gallon");
                            result.Add("Hour");
                            result.Add("Mile");
                            result.Add("MBF");
                            result.Add("Bag");
                            result.Add("Kilometer");
                            result.Add("Kilogram");
                            result.Add("Litre");
                            result.Sort();
                            break;

                        case "State":
                            result.Add("AB");
                            result.Add("AK");
                            result.Add("AL");
                            result.Add("AR");
                            result.Add("AZ");
                            result.Add("BC");
                            result.Add("CA");
                            result.Add("CO");
                            result.Add("CT");
                            result.Add("DC");
                            result.Add("DE");
                            result.Add("FL");
                            result.Add("GA");
                            result.Add("IA");
                            result.Add("ID");
                            result.Add("IL");
                            result.Add("IN");
                            result.Add("KS");
                            result.Add("KY");
                            result.Add("LA");
                            result.Add("MA");
                            result.Add("MB");
                            result.Add("ME");
                            result.Add("MI");
                            result.Add("MN");
                            result.Add("MO");
                            result.Add("MS");
                            result.Add("MT");
                            result.Add("NB");
                            result.Add("NC");
                            result.Add("ND");
                            result.Add("NE");
                            result.Add("NFL");
                            result.Add("NH");
                            result.Add("NJ");
                            result.Add("NK");
                            result.Add("NS");
                            result.Add("NV");
                            result.Add("NWT");
                            result.Add("NY");
                            result.Add("OH");
                            result.Add("OK");
                            result.Add("ON");
                            result.Add("OR");
                            result.Add("PA");
                            result.Add("PEI");
                            result.Add("PQ");
                            result.Add("RI");
                            result.Add("SC");
                            result.Add("SD");
                            result.Add("SK");
                            result.Add("TN");
                            result.Add("TX");
                            result.Add("UT");
                            result.Add("VA");
                            result.Add("VT");
                            result.Add("WA");
                            result.Add("WI");
                            result.Add("WV");
                            result.Add("WY");
                            result.Add("YK");
                            result.Sort();
                            break;

                        case "Country":
                            result.Add("Canada");
                            result.Add("UK");
                            result.Add("USA");
                            result.Sort();
                            break;

                        case "CommentType":
                            result.Add("Associated Product");
                            result.Add("Primary Group");
                            result.Add("Project Footer");
                            result.Add("Project Header");
                            result.Sort();
                            break;
                    }
                }
                else
                {
                    //***   Build a list from a datatable ***

                    string formattedString = "";
                    // When not in manual mode, Name names a table in dsQuote and strExpression is
                    // its filter. A null strSortOrder throws here, and the catch turns that into a
                    // message and an empty list.
                    if (strSortOrder.Length > 0)
                    {
                        foundRows = dsQuote.Tables[Name].Select(strExpression, strSortOrder);
                    }
                    else
                    {
                        foundRows = dsQuote.Tables[Name].Select(strExpression);
                    }

                    // Only consecutive duplicates of column 0 are dropped, compared as text:
                    // values A, A, B, A give A, B, A, so sorting on column 0 is needed to remove
                    // every duplicate. The comparison starts from an empty string, so leading rows
                    // whose column 0 text is empty are skipped. The stored object, not its text,
                    // is added.
                    foreach (DataRow drTable in foundRows)
                    {
                        string currString = drTable[0].ToString();

                        if (currString != formattedString)
                        {
                            formattedString = currString;
                            result.Add(drTable[0]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CAL", true, true);
            }
            return result;
        }


        //*************************
        public void checkOrderStatus(bool clearMembersYN)
        {
            bool Continue = true;

            try
            {
                //****************** assumes a filename and dataset already exists ******************
                if (ModifiedYN)
                {
                    // user has been working on existing quote and wants to add more ...
                    // else has clicked new after working on currently loaded/saved quote ...

                    // save this previous quote under name given in current filename ***
                    //*** IGNORE if estimator version ***

                    string strv = "";
                    clsVersion clsV = new clsVersion();
                    strv = clsV.CompilerVersion;

                    // For the three listed CompilerVersion values, a modified quote is saved
                    // without asking. For any other version the user is asked, and answering No
                    // drops the changes by clearing ModifiedYN without saving.
                    if (strv.ToUpper() == "DTC" ||
                        strv.ToUpper() == "DTF" ||
                        strv.ToUpper() == "DB")
                    {
                        Continue = true;
                    }
                    else
                    {
                        msg = "Save Quote ?";
                        msg += "\nPress Yes to Save.";
                        if (MessageBox.Show(msg, "Save Quote", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            Continue = false;
                            ModifiedYN = false;
                        }
                    }

                    if (Continue)
                    {
                        ModificationDate = DateTime.Today.ToLongDateString();
                        byte RetVal = SaveFileXML(false, true);

                        // A return of 0 from SaveFileXML counts as failure: ModifiedYN is set back
                        // to true and an error is shown, and the file objects are still disposed
                        // below.
                        if (RetVal == 0)
                        {
                            ModifiedYN = true;
                            msg = "Error Saving Quote !";
                            classMisc.displayMessage(msg, "Save Quote", true, true);
                        }
                    }
                }

                // Runs whether or not the quote was modified or saved; with clearMembersYN set,
                // the whole quote state is reset afterwards.
                DISPOSE_FILE_OBJECTS();
                if (clearMembersYN)
                {
                    ClearMembers();
                }

            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:Status", true, true);
            }

        }


        //*******************
        public void ClearMembers()
        {

            // Resets the quote to a blank state. There is no try/catch here, so any exception
            // reaches the caller.
            FileName = "";

            ModifiedYN = false;
            m_LoadingSavedQuoteYN = false;
            m_ImportedFrom3rdPartyAppYN = false;
            // Dates are set to today's long date string, the form calculateQuoteExpiryDate parses.
            CreationDate = DateTime.Today.ToLongDateString();
            ModificationDate = DateTime.Today.ToLongDateString();
            ExpiryDate = DateTime.Today.ToLongDateString();
            QuoteLength = 0;

            QuoteID = "";
            EstimatorNotes = "";
            EstimatorName = "";
            Status = "NA";
            StoreID = "";
            StoreName = "";
            QuoteName = "";
            QuoteNotes = "";
            EstimateCreator = "";
            CurrentLoginUser = "";
            LastLoginUser = "";

            SoldToCustomerID = "";
            SoldToCompanyName = "";
            SoldToFirstName = "";
            SoldToLastName = "";
            SoldToAddress = "";
            SoldToCity = "";
            SoldToCounty = "";
            // Sold-to and ship-to state and country take the objData defaults rather than empty
            // strings, and the ship-to block has no county field.
            SoldToState = objData.DefaultState;
            SoldToZip = "";
            SoldToCountry = objData.DefaultCountry;
            SoldToPhone1 = "";
            SoldToPhone1Extension = "";
            SoldToPhone2 = "";
            SoldToPhone2Extension = "";
            SoldToFax = "";
            SoldToEmail = "";

            ShipToCustomerID = "";
            ShipToCompanyName = "";
            ShipToFirstName = "";
            ShipToLastName = "";
            ShipToAddress = "";
            ShipToCity = "";
            ShipToState = objData.DefaultState;
            ShipToZip = "";
            ShipToCountry = objData.DefaultCountry;
            ShipToPhone1 = "";
            ShipToPhone1Extension = "";
            ShipToPhone2 = "";
            ShipToPhone2Extension = "";
            ShipToFax = "";
            ShipToEmail = "";

            PO = "";
            OrderNum = "";
            OrderDate = "";
            InvoiceNum = "";
            InvoiceDate = "";
            DeliveryDate = "";

            CustomerPriceLevel = 0;

            m_iMisc1 = 0;
            m_iMisc2 = 0;
            m_dMisc1 = 0;
            m_dMisc2 = 0;
            m_strMisc1 = "";
            m_strMisc2 = "";
            m_strImage1 = "";
            m_strImage2 = "";

            // The default group and sort options sort by ascending RecordID.
            m_strGroupSortOption_SortParameter = "RecordID Asc";
            m_strGroupSortOption_GroupBy = "DEFAULT";
            m_strGroupSortOption_SortBy = "DEFAULT";

            //**** Clear Datatable Records ****
            clearDsTables();
            // Order matters here: the tables are cleared first, so the grand total runs over an
            // empty tblOrder, and its result is discarded.
            calculateGrandTotal();
            DISPLAY_GROUP_SORT_INFO();
            // Clone copies tblOrder's columns and constraints but none of its rows, so
            // tblRecordsNotDisplayed starts empty with the same schema.
            tblRecordsNotDisplayed = dsQuote.Tables["tblOrder"].Clone();
        }


        //******************************
        public bool ContainsDToolRecords()
        {
            try
            {
                // LIKE with no wildcard matches only the whole fixed project name. ProjectName is
                // checked first and Job second, and a match in either returns true.
                strExpr = "ProjectName LIKE 'Zenvono DesignTools'";
                // The shared strSort from an earlier call is passed along, but row order does not
                // affect the count checked here.
                foundRows = dsQuote.Tables["tblOrder"].Select(strExpr, strSort);
                if (foundRows.Length==0)
                {
                    strExpr = "Job LIKE 'Zenvono DesignTools'";
                    foundRows = dsQuote.Tables["tblOrder"].Select(strExpr, strSort);
                    if (foundRows.Length == 0)
                    {
                        return false;
                    }
                    return true;
                }
                return true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:CDTR", true, true);
                // Any error returns true, so callers treat a failed check as if such records were
                // present.
                return true;
            }
        }

        #endregion
    }
}
