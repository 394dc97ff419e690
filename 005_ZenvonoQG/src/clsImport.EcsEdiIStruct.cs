/*
 * Reads three supplier quote formats into the quote dataset's tblImportFile table, with one method
 * per format: fixed-width ECS lines, '~' delimited EDI records and comma delimited iStruct lines.
 * Each method first clears tblImportFile, then reads the file line by line, builds a 59-column
 * DataRow for each usable line and adds it, so every call replaces what an earlier import left.
 * EDI header records and iStruct label lines do not add rows; they write quote-level details such
 * as customer, address and estimator straight onto objQuote. Each method returns true once its
 * loop finishes. On any exception it shows the message and returns false, and rows added before
 * the failure stay in the table.
 */
namespace Zenvono.QG
{
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Windows.Forms;
    using System.IO;

    internal partial class clsImport
    {
        #region ECS
        /**
         *  Opens a file that is in the ECS format. The format is fixed width
         *  with the widths being that of a fixed width formatted print statement
         *  
         *  @FileName   full path and file name of the file to import
         *  
         *  @return bool    true if succeeded, otherwise false
        **/
        private bool OpenECS(string FileName)
        {
            string line = "";
            FileStream fs = null;
            StreamReader file = null;
            DataRow r;
            int counter;
            string eProductNum, eProductDesc, eProductQty, eProductPrice, eProductTotal, eCost, eMargin;
            double txtNum, txtQty, txtPrice, txtTotal, txtCost, txtMargin;
            clsLog objLog;
            clsLog objLog1;

            // Everything from clearing the table to the final messages sits in one try block. A
            // missing file, an unreadable stream or a failed double.Parse therefore all end in the
            // catch, which returns false.
            try
            {
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
                // The stream is opened read-only. FileShare.ReadWrite lets the open succeed even
                // while another process has the same file open for reading or writing.
                fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                file = new StreamReader(fs, System.Text.Encoding.UTF8);
                // counter holds the 1-based number of the next row to add. A whitespace-only line
                // is skipped by the continue below before counter moves, so blank lines neither
                // add a row nor count as a record.
                counter = 1;

                line = file.ReadLine();
                while (line != null)
                {
                    if (line.Trim().Length == 0)
                    {
                        line = file.ReadLine();
                        continue;
                    }
                    line = line.PadRight(100);
                    // The fixed offsets read 100 characters per line; a blank line is skipped and
                    // a shorter line is padded with spaces to that width. Character 15 is skipped, so the product
                    // number and description fields are separated by one unread column.
                    eProductNum = line.Substring(0, 15);
                    eProductDesc = line.Substring(16, 40);
                    // Quantity is a 4-character field at columns 56-59. After trimming it is kept
                    // as text and is never parsed into a number.
                    eProductQty = line.Substring(56, 4);
                    // Price, total, cost and margin are consecutive 10-character fields, the last
                    // ending at column 99. Characters past the 100th are never read.
                    eProductPrice = line.Substring(60, 10);
                    eProductTotal = line.Substring(70, 10);
                    eCost = line.Substring(80, 10);
                    eMargin = line.Substring(90, 10);

                    // Only number, description and quantity are trimmed here. The four money
                    // fields go untrimmed into checkPriceStringForDecimal below.
                    eProductNum = eProductNum.Trim();
                    eProductDesc = eProductDesc.Trim();
                    eProductQty = eProductQty.Trim();

                    // All numeric values restart at zero for each line. txtNum and txtQty are not
                    // assigned again after this, so r[14] and r[15] always receive 0.
                    txtNum = 0;
                    txtQty = 0;
                    txtPrice = 0;
                    txtTotal = 0;
                    txtCost = 0;
                    txtMargin = 0;

                    // When OptionPassZeroPricingOnPriceUpdateYN is true, this whole parsing block
                    // is skipped, and price, total, cost and margin all stay 0 for every row.
                    if (!objQuote.objData.OptionPassZeroPricingOnPriceUpdateYN)
                    {
                        // Each money field follows the same three-way rule. An empty result from
                        // checkPriceStringForDecimal gives 0, a string flagged by
                        // testForNonNumericCharacters gives 0, and only otherwise is double.Parse
                        // used. If double.Parse throws, the exception ends the import through the
                        // catch.
                        eProductPrice = objMisc.checkPriceStringForDecimal(eProductPrice, false);
                        if (eProductPrice.Length == 0)
                        {
                            txtPrice = 0;
                        }
                        else
                        {
                            if (objMisc.testForNonNumericCharacters(eProductPrice, true, false))
                            {
                                txtPrice = 0;
                            }
                            else
                            {
                                txtPrice = double.Parse(eProductPrice);
                            }
                        }

                        eProductTotal = objMisc.checkPriceStringForDecimal(eProductTotal, false);
                        if (eProductTotal.Length == 0)
                        {
                            txtTotal = 0;
                        }
                        else
                        {
                            if (objMisc.testForNonNumericCharacters(eProductTotal, true, false))
                            {
                                txtTotal = 0;
                            }
                            else
                            {
                                txtTotal = double.Parse(eProductTotal);
                            }
                        }

                        eCost = objMisc.checkPriceStringForDecimal(eCost, false);
                        if (eCost.Length == 0)
                        {
                            txtCost = 0;
                        }
                        else
                        {
                            if (objMisc.testForNonNumericCharacters(eCost, true, false))
                            {
                                txtCost = 0;
                            }
                            else
                            {
                                txtCost = double.Parse(eCost);
                            }
                        }

                        eMargin = objMisc.checkPriceStringForDecimal(eMargin, false);
                        if (eMargin.Length == 0)
                        {
                            txtMargin = 0;
                        }
                        else
                        {
                            if (objMisc.testForNonNumericCharacters(eMargin, true, false))
                            {
                                txtMargin = 0;
                            }
                            else
                            {
                                txtMargin = double.Parse(eMargin);
                            }
                        }
                    }

                    // Values are set by column position, so each index must match the column order
                    // of tblImportFile. NewRow only creates a row with the table's schema; the row
                    // joins the table at Rows.Add.
                    r = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                    r[0] = eProductNum;
                    r[1] = eProductDesc;
                    // The parsed margin is written to r[2] and again to r[35], r[36] and r[40].
                    // The price goes to r[5], the total to r[12] and the cost to r[13].
                    r[2] = txtMargin;
                    r[3] = 0;
                    r[4] = 0;
                    r[5] = txtPrice;
                    // r[6] and r[37] receive the trimmed quantity text itself; for example, "12"
                    // is stored as a string, not converted.
                    r[6] = eProductQty;
                    r[7] = 0;
                    r[8] = 0;
                    r[9] = "";
                    // Both source columns are set to the literal "ECS", which marks every row from
                    // this format.
                    r[10] = "ECS";
                    r[11] = "ECS";
                    r[12] = txtTotal;
                    r[13] = txtCost;
                    r[14] = txtNum;
                    r[15] = txtQty;
                    // Every row gets column 1 of the first row of tblPriceLevelFactorValues, as
                    // text. If that table has no rows, the indexer throws and the import ends in
                    // the catch with false.
                    r[16] = objQuote.objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[0][1].ToString();
                    r[17] = "NA";
                    r[18] = false;
                    r[19] = ""; //Manual Price
                    r[20] = "";
                    r[21] = "";
                    r[22] = "";
                    r[23] = false;
                    r[24] = "";
                    r[25] = "";
                    r[26] = false;
                    r[27] = "";
                    r[28] = false;
                    r[29] = false;
                    r[30] = "";
                    r[31] = false;
                    r[32] = 0;
                    r[33] = "";
                    r[34] = "";
                    r[35] = txtMargin;
                    r[36] = txtMargin;
                    r[37] = eProductQty;
                    r[38] = 0;
                    r[39] = true;
                    r[40] = txtMargin;
                    r[41] = 1;
                    r[42] = 0;
                    r[43] = 0;
                    r[44] = 0;
                    r[45] = 0;
                    r[46] = 0;
                    r[47] = 0;
                    r[48] = 0;
                    r[49] = 0;
                    r[50] = 0;
                    r[51] = 0;
                    r[52] = 0; // iCustCategory
                    r[53] = ""; // Alt_PriceLevel1_Factor
                    r[54] = ""; // Alt_PriceLevel2_Factor
                    r[55] = ""; // Alt_PriceLevel3_Factor
                    r[56] = ""; // Alt_PriceLevel4_Factor
                    r[57] = ""; // Alt_PriceLevel5_Factor
                    r[58] = "";

                    objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(r);
                    line = file.ReadLine();
                    // The status text shows the number of the row just added before counter moves
                    // on. For example, after the third non-blank line it reads "Reading in record#
                    // 3" and counter becomes 4.
                    strMsg = "Reading in record# " + counter;
                    panel1.Text = strMsg;
                    counter = counter + 1;
                }  // End While
                // After the loop, counter is one more than the number of rows added. An empty or
                // all-blank file therefore leaves counter at 1 and Rows.Count at 0, and that case
                // is written to the log file, not shown.
                if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
                {
                    strMsg = FileName + " contained NO Products to Import";
                    objLog1 = new clsLog();
                    objLog1.writeMessageToFile(strMsg, "C_Import:OpenECS", false);
                }
                if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count < counter)
                {
                    strMsg = "Warning !\n";
                    strMsg = strMsg + "only " + objQuote.dsQuote.Tables["tblImportFile"].Rows.Count.ToString() + " of " + counter.ToString() + " records were Imported.\n";
                    objLog = new clsLog();
                    objLog.writeMessageToFile(strMsg, "C_Import:ECS", false);
                }
                // True is returned even when nothing was imported; the empty case is only logged.
                return true;
            }  // End Try

            catch (Exception ex)
            {
                // Any exception, including a missing file, is shown through displayMessage and
                // becomes a false result. Rows added before the failure remain in tblImportFile.
                objMisc.displayMessage(ex.Message, "C_Import:ECS", true, true);
                return false;
            }
            finally
            {
                // Both closes run in finally, so the file is released on success and on failure.
                // Each reference is non-null only if its constructor returned, which is why each
                // close is guarded.
                if (fs != null)
                {
                    fs.Close();
                }
                if (file != null)
                {
                    file.Close();
                };
            }
        }
        #endregion ECS

        #region EDI
        /**
         *  Opens a file that is in the EDI format. The fields of each record
         *  are delimited by '~'
         *  
         *  @FileName   full path and file name of the file to import
         *  
         *  @return bool    true if succeeded, otherwise false
        **/
        private bool OpenEDI(string FileName)
        {
            string line = "";
            string tmp = "";
            // Only '~' separates fields. String.Split keeps empty fields, so two adjacent '~'
            // still take up a position, and the case numbers below stay aligned with field
            // positions.
            char[] Delmiters = { '~' };
            string[] splitLine;
            FileStream fs = null;
            StreamReader file = null;
            DataRow r;
            int counter;

            /* Column definitions of Atrium's record */
            string recordType, lineNum, tmpDesc;
            double tmpUnitPrice, tmpCost;
            string tmpQuoteTagName, tmpOurPartNum, tmpCustPartNum;
            double tmpQty;

            /* Intermediate variables */
            double tmpMargin, tmpMarkup;

            clsLog objLog;

            try
            {
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
                // The table is cleared before the project header call, so nothing from an earlier
                // import survives. The header gets the label "Atrium Window", the same text
                // written to r[10] of each detail row.
                AddCommentRecord_ProjectHeader("Atrium Window");

                fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                file = new StreamReader(fs, System.Text.Encoding.UTF8);
                // counter starts at 1 and advances for every line read, header or detail. It
                // numbers file lines, not imported rows.
                counter = 1;

                line = file.ReadLine();
                while (line != null)
                {
                    // Per-record values are reset on every line. tmpOurPartNum is the fixed prefix
                    // that, joined with counter, becomes a detail row's part number.
                    recordType = "";
                    lineNum = "";
                    tmpQuoteTagName = "";
                    tmpOurPartNum = "EDI";
                    tmpDesc = "";
                    tmpCustPartNum = "";

                    tmpUnitPrice = 0;
                    tmpQty = 0;
                    tmpCost = 0;

                    if (line != null)
                    {
                        // Each field is handled by its position i. A record with fewer fields
                        // leaves the later values at their reset defaults. Fields beyond position
                        // 19 fall to the default case and are ignored.
                        splitLine = line.Split(Delmiters);
                        for (int i = 0; i <= splitLine.GetUpperBound(0); i++)
                        {
                            switch (i)
                            {
                                // Position 0 is stored as QuoteOrderNum on every line, whatever
                                // its type. The order number that remains is therefore the one on
                                // the file's last line.
                                case 0:
                                    tmp = splitLine[i];
                                    objQuote.QuoteOrderNum = tmp.Trim();
                                    break;

                                // Position 1 is the record type, and it is set before the later
                                // positions that branch on it. The comparisons use ToUpper, so "h"
                                // and "d" act like "H" and "D". A record of any other type only
                                // sets the order number and customer ID.
                                case 1:
                                    tmp = splitLine[i];
                                    recordType = tmp.Trim();
                                    break;

                                case 2:
                                    tmp = splitLine[i];
                                    // Like position 0, position 2 is stored as
                                    // QuoteImportCustomerID for every record type.
                                    objQuote.QuoteImportCustomerID = tmp.Trim();
                                    break;

                                // Position 3 carries the quote PO on a header record and the
                                // quantity on a detail record.
                                case 3:
                                    tmp = splitLine[i];
                                    if (recordType.ToUpper() == "H")
                                    {
                                        objQuote.QuotePO = tmp.Trim();        // tmp should contain the Quote-PO (Project Identifier) 
                                    }
                                    if (recordType.ToUpper() == "D")
                                    {
                                        // The quantity follows the same rule as the money fields.
                                        // An empty result from checkPriceStringForDecimal gives 0,
                                        // a string flagged by testForNonNumericCharacters gives 0,
                                        // and only otherwise is double.Parse used.
                                        tmp = objMisc.checkPriceStringForDecimal(tmp, false);
                                        if (tmp.Length == 0)
                                        {
                                            tmpQty = 0;
                                        }
                                        else
                                        {
                                            if (objMisc.testForNonNumericCharacters(tmp, true, false))
                                            {
                                                tmpQty = 0;
                                            }
                                            else
                                            {
                                                tmpQty = double.Parse(tmp);
                                            }
                                        }
                                    }
                                    break;

                                // Position 4 is the detail cost. Header records leave it unused.
                                case 4:
                                    tmp = splitLine[i];
                                    if (recordType.ToUpper() == "D")
                                    {
                                        tmp = objMisc.checkPriceStringForDecimal(tmp, false);
                                        if (tmp.Length == 0)
                                        {
                                            tmpCost = 0;
                                        }
                                        else
                                        {
                                            if (objMisc.testForNonNumericCharacters(tmp, true, false))
                                            {
                                                tmpCost = 0;
                                            }
                                            else
                                            {
                                                tmpCost = double.Parse(tmp);
                                            }
                                        }
                                    }
                                    break;

                                // Position 5 is the quote name on a header record and the unit
                                // price on a detail record.
                                case 5:
                                    tmp = splitLine[i];
                                    if (recordType.ToUpper() == "H")
                                    {
                                        objQuote.Quote_Name = tmp.Trim();        // tmp for 'H; recordTypes should be the Quote_Name
                                    }

                                    if (recordType.ToUpper() == "D")
                                    {
                                        tmp = objMisc.checkPriceStringForDecimal(tmp, false);
                                        if (tmp.Length == 0)
                                        {
                                            tmpUnitPrice = 0;
                                        }
                                        else
                                        {
                                            if (objMisc.testForNonNumericCharacters(tmp, true, false))
                                            {
                                                tmpUnitPrice = 0;
                                            }
                                            else
                                            {
                                                tmpUnitPrice = double.Parse(tmp);
                                            }
                                        }
                                    }
                                    break;

                                // Positions 6, 8, 9, 11, 12 and 13 are passed over without use for
                                // every record type.
                                case 6:
                                    break;

                                case 7:
                                    tmp = splitLine[i];
                                    if (recordType.ToUpper() == "D")
                                    {
                                        // Position 7 gives a detail row's description, trimmed.
                                        tmpDesc = tmp.Trim();
                                    }
                                    break;

                                case 8:
                                    break;

                                case 9:
                                    break;

                                case 10:
                                    // Positions 10 and 14 to 19 carry header-only details:
                                    // estimator name, company, two address parts, city, state and
                                    // zip.
                                    if (recordType.ToUpper() == "H")
                                    {
                                        tmp = splitLine[i];
                                        objQuote.QuoteEstimatorName = tmp.Trim();
                                    }
                                    break;

                                case 11:
                                    break;

                                case 12:
                                    break;

                                case 13:
                                    break;

                                case 14:
                                    if (recordType.ToUpper() == "H")
                                    {
                                        tmp = splitLine[i];
                                        objQuote.QuoteImportCompanyName = tmp.Trim();
                                    }
                                    break;

                                case 15:
                                    if (recordType.ToUpper() == "H")
                                    {
                                        tmp = splitLine[i];
                                        objQuote.QuoteImportAddress = tmp.Trim();
                                    }
                                    break;

                                case 16:
                                    if (recordType.ToUpper() == "H")
                                    {
                                        tmp = splitLine[i];
                                        // The second address part is appended to the value set
                                        // from position 15. This relies on position 15 being
                                        // handled first, which the ascending loop guarantees.
                                        objQuote.QuoteImportAddress += tmp.Trim();
                                    }
                                    break;

                                case 17:
                                    if (recordType.ToUpper() == "H")
                                    {
                                        tmp = splitLine[i];
                                        objQuote.QuoteImportCity = tmp.Trim();
                                    }
                                    break;

                                case 18:
                                    if (recordType.ToUpper() == "H")
                                    {
                                        tmp = splitLine[i];
                                        objQuote.QuoteImportState = tmp.Trim();
                                        // QuoteImportCountry is derived from the state just read,
                                        // through objMisc.findCountry.
                                        objQuote.QuoteImportCountry = objMisc.findCountry(objQuote.QuoteImportState);
                                    }
                                    break;

                                case 19:
                                    if (recordType.ToUpper() == "H")
                                    {
                                        tmp = splitLine[i];
                                        objQuote.QuoteImportZip = tmp.Trim();
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }

                        // Only detail records add a row. Header records and records of other types
                        // only update objQuote fields.
                        if (recordType.ToUpper() == "D")
                        {
                            // objQuote derives margin and markup from the unit price (position 5)
                            // and cost (position 4) parsed above.
                            tmpMargin = objQuote.calculateMargin(tmpUnitPrice, tmpCost);
                            tmpMarkup = objQuote.calculateMarkup(tmpUnitPrice, tmpCost);

                            r = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                            r[0] = tmpOurPartNum + counter;
                            r[1] = tmpDesc;
                            r[2] = tmpUnitPrice;
                            r[3] = tmpMargin;
                            r[4] = tmpMarkup;
                            r[5] = tmpCost;
                            // The unit of measure is fixed to "Ea", here and again in r[37].
                            r[6] = "Ea";
                            r[7] = tmpQty;
                            // r[8] is the extended cost, cost times quantity. For example, cost
                            // 12.5 and quantity 4 give 50. The quantity is also repeated in r[38].
                            r[8] = tmpCost * tmpQty;
                            r[9] = "NA";
                            r[10] = "Atrium Window";
                            r[11] = tmpQuoteTagName;
                            r[12] = 0;
                            r[13] = 0;
                            r[14] = 0;
                            r[15] = 0;
                            r[16] = 1;
                            r[17] = "NA";
                            r[18] = false;
                            r[19] = tmpCustPartNum;
                            r[20] = "";
                            r[21] = "";
                            r[22] = lineNum;
                            r[23] = false;
                            r[24] = "Atrium Windows";
                            r[25] = "";
                            r[26] = false;
                            r[27] = "";
                            // The three tax flags are copied from the current data options, so
                            // every detail row in one import gets the same tax settings.
                            r[28] = objQuote.objData.OptionApplyTax1RateYN;
                            r[29] = objQuote.objData.OptionApplyTax2RateYN;
                            r[30] = "NA";
                            r[31] = objQuote.objData.OptionApplyTax3RateYN;
                            r[32] = 0;
                            r[33] = "";
                            r[34] = "";
                            r[35] = tmpUnitPrice;
                            r[36] = tmpUnitPrice;
                            r[37] = "Ea";
                            r[38] = tmpQty;
                            r[39] = true;
                            r[40] = tmpUnitPrice;
                            r[41] = 1;
                            r[42] = 0;
                            r[43] = 0;
                            r[44] = 0;
                            r[45] = 0;
                            r[46] = 0;
                            r[47] = 0;
                            r[48] = 0;
                            r[49] = 0;
                            r[50] = 0;
                            r[51] = 0;
                            r[52] = 0;
                            r[53] = "";
                            r[54] = "";
                            r[55] = "";
                            r[56] = "";
                            r[57] = "";
                            r[58] = "";
                            objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(r);
                        } // Add records only for D

                        // Advancing counter and reading the next line happen for every record
                        // type. The loop ends when ReadLine returns null at the end of the file.
                        counter = counter + 1;
                        line = file.ReadLine();
                    } // End if
                }  // End while
                // An empty result is written to the log file, not shown, and the method still
                // returns true.
                if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
                {
                    strMsg = FileName + " contained NO records to Import";
                    objLog = new clsLog();
                    objLog.writeMessageToFile(strMsg, "C_Import:Atrium", false);
                }
                return true;
            }  // End Try

            catch (Exception ex)
            {
                // Any exception is shown through displayMessage and becomes false. Rows added
                // before the failure stay in tblImportFile.
                objMisc.displayMessage(ex.Message, "C_Import:Atrium", true, true);
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
                if (file != null)
                {
                    file.Close();
                };
            }
        }
        #endregion

        #region IStruct
        /**
         *  Opens a comma delimited iStruct file. Header lines fill in the customer
         *  and estimator details of the quote, lines starting with '@' open a layout group
         *  and all other lines are imported as products
         *  
         *  @FileName   full path and file name of the file to import
         *  
         *  @return bool    true if succeeded, otherwise false
        **/
        private bool OpenIStruct(string FileName)
        {
            // isProductLine decides, line by line, whether a product row is added. It is set true
            // for each line read and cleared for label lines and '@' layout lines.
            bool isProductLine = false;
            // counter counts the product rows added so far, starting at 0, and supplies the number
            // in generated item names.
            int counter = 0;
            // CurrentLayout carries across lines. An '@' line or column 1 of a product line
            // replaces it, and each later row uses the value until it changes again. "NA" is used
            // only before the first change.
            string CurrentLayout = "NA";
            string line = "";
            string tmp = "";
            string[] lines;
            char[] Delmiters = new char[] { ',' };
            FileStream fs = null;
            StreamReader file = null;
            DataRow r;
            string tmpCPhase;
            double tmpQty;
            double tmpCost;
            double txtPrice;
            double txtMarkup;
            double txtMargin;
            string tmpItem;
            string tmpDescr;
            string tmpCode;
            string tmpPhaseCode;

            try
            {
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
                // The table is cleared before the project header call, so nothing from an earlier
                // import survives. The header gets the label "iStruct".
                AddCommentRecord_ProjectHeader("iStruct");

                fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                file = new StreamReader(fs, System.Text.Encoding.UTF8);
                line = file.ReadLine();

                while (line != null)
                {
                    if (string.IsNullOrEmpty(line))
                    {   // Skip a single empty line, break out at a second one or at the end of the file
                        line = file.ReadLine();
                        // Because the loop breaks here, lines after two consecutive empty lines
                        // are never read. A null from this read also leaves the loop before the
                        // StartsWith checks below use it.
                        if (string.IsNullOrEmpty(line))
                            break;
                        isProductLine = true;
                    }
                    else
                    {
                        isProductLine = true;
                    }

                    // Known header and label lines are not products; isProductLine is cleared so they add
                    // no product row, but some of them set quote details first.
                    if (line.StartsWith("Layout:") || line.StartsWith("Copp") || line.StartsWith("Date Issued:") || line.StartsWith("Customer Name:") || 
                        line.StartsWith("Customer Number:") || line.StartsWith("Site:") || line.StartsWith("Job Description:") || line.StartsWith("Job Path:") 
                        || line.ToUpper().StartsWith("SKU") || line.StartsWith("<EOF>"))
                    {
                        // Ignore these lines
                        isProductLine = false;
                        if (line.StartsWith("Customer Number:"))
                        {
                            // "Customer Number:" is 16 characters, so Substring(17) also drops the
                            // next character, normally a space. For example, "Customer Number:
                            // 4471" gives "4471", and a line of 17 characters or fewer gives an
                            // empty ID instead of throwing.
                            objQuote.QuoteSoldToCustomerID = line.Length > 17 ? line.Substring(17) : "";
                        }

                        if (line.StartsWith("Customer Name:"))
                        {
                            // "Customer Name:" is 14 characters. Substring(15) skips it plus one
                            // separator character, and the rest is stored as the sold-to last
                            // name.
                            objQuote.QuoteSoldToLastName = line.Length > 15 ? line.Substring(15) : "";
                        }

                        if (line.StartsWith("Site:"))
                        {   // IStruct uses site as the estimating name!.
                            // Substring(6) drops "Site:" and one more character. This assignment
                            // replaces whatever QuoteEstimatorNotes held, while a Job Description
                            // line only appends to it.
                            objQuote.QuoteEstimatorNotes = line.Length > 6 ? line.Substring(6) : "";
                        }

                        if (line.StartsWith("Job Description:"))
                        {
                            // The whole line, label included, is appended, and a ", " separator is
                            // added only when the notes already hold text. This method does not
                            // reset QuoteEstimatorNotes, so text already on objQuote before the
                            // import also counts.
                            if (string.IsNullOrEmpty(objQuote.QuoteEstimatorNotes))
                            {
                                //Sometimes the 'Site' line is blank, so this is second choice when parsing for the Estimator Name.
                                objQuote.QuoteEstimatorNotes += line;
                            }
                            else
                            {
                                objQuote.QuoteEstimatorNotes += ", " + line;
                            }
                        }
                    }

                    // An '@' line starts a layout group. The test runs on the untrimmed line, so a
                    // line with spaces before the '@' is treated as a product line instead.
                    if (line.StartsWith("@"))
                    {
                        isProductLine = false;
                        line = line.Trim();
                        // After trimming, the layout name is the text after '@'; for example,
                        // "@Level 2 " becomes "Level 2".
                        CurrentLayout = line.Substring(1);
                        r = objQuote.dsQuote.Tables["tblImportFile"].NewRow();

                        r[0] = "";
                        // The group row stores the whole trimmed line, '@' included, as its
                        // description, with an empty item number.
                        r[1] = line;
                        r[2] = 0;
                        r[3] = 0;
                        r[4] = 0;
                        r[5] = 0;
                        r[6] = "";
                        r[7] = 0;
                        r[8] = 0;
                        r[9] = "";
                        r[10] = "iLevel";
                        r[11] = "iLevel";
                        r[12] = 0;
                        r[13] = 0;
                        r[14] = 0;
                        r[15] = 0;
                        r[16] = "";
                        // r[17] holds the layout name. r[18] is true here but false on product
                        // rows, and r[39] is false here but true on product rows, which separates
                        // group rows from products.
                        r[17] = CurrentLayout;
                        r[18] = true;
                        r[19] = "";
                        r[20] = "";
                        r[21] = "";
                        r[22] = "";
                        r[23] = false;
                        r[24] = "";
                        r[25] = "";
                        r[26] = false;
                        r[27] = "";
                        r[28] = false;
                        r[29] = false;
                        r[30] = "";
                        r[31] = false;
                        r[32] = 0;
                        r[33] = "CPhase";
                        r[34] = "";
                        r[35] = 0;
                        r[36] = 0;
                        r[37] = "";
                        r[38] = 0;
                        r[39] = false;
                        r[40] = 0;
                        r[41] = 1;
                        r[42] = 0;
                        r[43] = 0;
                        r[44] = 0;
                        r[45] = 0;
                        r[46] = 0;
                        r[47] = 0;
                        r[48] = 0;
                        r[49] = 0;
                        r[50] = 0;
                        r[51] = 0;
                        r[52] = 0; // iCustCategory 
                        r[53] = ""; // Alt_PriceLevel1_Factor
                        r[54] = ""; // Alt_PriceLevel2_Factor
                        r[55] = ""; // Alt_PriceLevel3_Factor
                        r[56] = ""; // Alt_PriceLevel4_Factor
                        r[57] = ""; // Alt_PriceLevel5_Factor
                        r[58] = "";

                        objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(r);
                    }

                    if (isProductLine)
                    {
                        tmpQty = 0;
                        txtPrice = 0;
                        tmpCost = 0;
                        txtMarkup = 0;
                        txtMargin = 0;
                        tmpItem = "";
                        tmpDescr = "";
                        tmpCPhase = "Each";
                        tmpCode = "";
                        tmpPhaseCode = "";
                        // The line is split on every comma with no quote handling, so a comma
                        // inside a value shifts all later columns by one. Columns 6 and 8 and any
                        // column past 9 are passed over.
                        lines = line.Split(Delmiters);

                        for (int i = 0; i <= lines.GetUpperBound(0); i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    /* Item Num */
                                    tmpItem = lines[i];
                                    if (string.IsNullOrEmpty(tmpItem))
                                    {
                                        // An empty item number becomes "SO" plus the number of
                                        // product rows added so far; for example, an empty item on
                                        // the third product row gives "SO2".
                                        tmpItem = "SO" + counter;
                                    }
                                    break;

                                case 1:
                                    // Column 1 replaces CurrentLayout for this row and every later
                                    // one, even when it is empty, until an '@' line or another
                                    // product line changes it. A line with only one column leaves
                                    // the layout unchanged.
                                    CurrentLayout = lines[i];         // iStruct Grouping Code
                                    break;

                                case 2:
                                    tmpPhaseCode = lines[i];          // CPhase Column
                                    break;

                                case 3:
                                    tmpDescr = lines[i];              // iStruct width column
                                    break;

                                case 4:
                                    // Width and length form the description; for example, width
                                    // "4" and length "12" give "4 X 12'". A line with no column 4
                                    // keeps just the width.
                                    tmpDescr = tmpDescr + " X " + lines[i] + "'";      // iStruct Length column
                                    break;

                                case 5:
                                    tmp = lines[i];
                                    tmp = tmp.Trim();
                                    if (!string.IsNullOrEmpty(tmp))
                                    {
                                        // The quantity is parsed only when it is non-empty and not
                                        // flagged by testForNonNumericCharacters; otherwise it
                                        // stays 0. Unlike the ECS and EDI paths,
                                        // checkPriceStringForDecimal is not applied.
                                        if (!objMisc.testForNonNumericCharacters(tmp, true, false))
                                        {
                                            tmpQty = double.Parse(tmp);
                                        }
                                    }
                                    break;

                                case 7:
                                    // iStruct Price Column
                                    tmp = lines[i];
                                    tmp = tmp.Trim();
                                    if (!string.IsNullOrEmpty(tmp))
                                    {
                                        // The price follows the same rule as the quantity: a blank
                                        // or flagged value leaves it at 0.
                                        if (!objMisc.testForNonNumericCharacters(tmp, true, false))
                                        {
                                            txtPrice = double.Parse(tmp);
                                        }
                                    }
                                    break;

                                case 9:
                                    tmpCode = lines[i];
                                    break;

                            } // end switch
                        }

                        // Cost is set equal to the price, so the margin and markup below are
                        // computed from equal price and cost. r[8] then becomes price times
                        // quantity; for example, price 2.5 and quantity 8 give 20.
                        tmpCost = txtPrice;

                        txtMargin = objQuote.calculateMargin(txtPrice, tmpCost);
                        txtMarkup = objQuote.calculateMarkup(txtPrice, tmpCost);

                        r = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                        r[0] = tmpItem;
                        r[1] = tmpDescr;
                        r[2] = txtPrice;
                        r[3] = txtMargin;
                        r[4] = txtMarkup;
                        r[5] = tmpCost;
                        r[6] = tmpCPhase;
                        r[7] = tmpQty;
                        r[8] = tmpCost * tmpQty;
                        r[9] = tmpCode;
                        r[10] = "iLevel";
                        r[11] = "iLevel";
                        r[12] = 0;
                        r[13] = 0;
                        r[14] = 0;
                        r[15] = 0;
                        // setPriceLevel receives the final item number, so a generated "SO" name
                        // is passed when the file gave none.
                        r[16] = objQuote.setPriceLevel(tmpItem, tmpCost);
                        r[17] = CurrentLayout;
                        r[18] = false;
                        r[19] = "";
                        r[20] = "";
                        r[21] = "";
                        r[22] = "";
                        r[23] = false;
                        r[24] = "";
                        r[25] = "";
                        r[26] = false;
                        r[27] = "";
                        r[28] = objQuote.objData.OptionApplyTax1RateYN;
                        r[29] = objQuote.objData.OptionApplyTax2RateYN;
                        // The phase code from column 2 goes to r[30], while r[6] and r[37] carry
                        // the fixed unit "Each".
                        r[30] = tmpPhaseCode;
                        r[31] = objQuote.objData.OptionApplyTax3RateYN;
                        r[32] = 0;
                        r[33] = "";
                        r[34] = "";
                        r[35] = txtPrice;
                        r[36] = txtPrice;
                        r[37] = tmpCPhase;
                        r[38] = tmpQty;
                        r[39] = true;
                        r[40] = 0;
                        r[41] = 1;
                        r[42] = 0;
                        r[43] = 0;
                        r[44] = 0;
                        r[45] = 0;
                        r[46] = 0;
                        r[47] = 0;
                        r[48] = 0;
                        r[49] = 0;
                        r[50] = 0;
                        r[51] = 0;
                        r[52] = 0; // iCustCategory 
                        r[53] = ""; // Alt_PriceLevel1_Factor
                        r[54] = ""; // Alt_PriceLevel2_Factor
                        r[55] = ""; // Alt_PriceLevel3_Factor
                        r[56] = ""; // Alt_PriceLevel4_Factor
                        r[57] = ""; // Alt_PriceLevel5_Factor
                        r[58] = "";
                        objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(r);
                        // counter advances only after a product row is added, so label and group
                        // lines do not affect generated item numbers.
                        counter++;
                    }
                    // The next line is read here for every kind of line: label, group or product.
                    line = file.ReadLine();
                }  // End While

                // Unlike ECS and EDI, an empty import is shown to the user through displayMessage,
                // and true is still returned.
                if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
                {
                    strMsg = FileName + " contained NO Products to Import";
                    objMisc.displayMessage(strMsg, "C_Import:iStruct", false, true);
                }
                return true;
            }  // End Try

            catch (Exception ex)
            {
                // Any exception is shown through displayMessage and becomes false. Group and
                // product rows added before the failure stay in tblImportFile.
                objMisc.displayMessage(ex.Message, "C_Import:iStruct", true, true);
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
                if (file != null)
                {
                    file.Close();
                };
            }
        }
        #endregion
    }
}
