/*
 * Writes the current quote's export rows from tblExportRecords, plus sold-to details from
 * objQuote, to files in five layouts. Two are comma-separated files with an H-01 header and
 * D-01/C-01 detail lines, one is a tab-separated account/module list, one is an XML order document
 * with section markers, and one is an XML parts list that merges duplicate items. Each method
 * shows a wait cursor, leaves out disabled rows and, except for the parts list, picks a cost from
 * one of three price columns using the level held in column 59. On success each method logs a
 * summary through objQuote.addQuoteLogEntry and returns true; any exception is shown through
 * objMisc.displayMessage and gives false. The methods share the class fields strExpr, strMsg and
 * strSort and overwrite them as they go.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using System.Xml;

namespace Zenvono.QG
{
    public partial class clsExport
    {
        /// <summary>
        /// Writes strFileName plus strExpression's extension in strDestinationFolder, replacing any
        /// existing file: one H-01 line of sold-to fields, then one line per enabled row, C-01 for
        /// comment rows and D-01 for priced rows. Returns false if any step throws; lines written
        /// before the failure stay in the file because the finally block still closes the writer.
        /// </summary>
        private bool ExportToGeneric(string strDestinationFolder, string strFileName, string strExtension = ".csv")
        {
            // Counts only detail lines, so the logged "Records written" figure leaves out the
            // header and disabled rows.
            long lngCounter = 0;
            string strLine = "";
            // Declared outside the try so the finally block can reach it; it stays null if the
            // constructor throws (bad folder, locked file), and the null check there then skips
            // Close.
            System.IO.StreamWriter oStreamWriter = null;

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // The false argument truncates an existing file instead of appending to it.
                oStreamWriter = new System.IO.StreamWriter(strDestinationFolder + "\\" + strFileName + strExtension, false);

                // Each sold-to value is passed to objMisc.testStringLength with its own limit: 10
                // customer number, 30 company, 15 first name, 20 last name and address, 15 city, 2
                // state, 9 zip.
                string strSoldToCustNo = objMisc.testStringLength(objQuote.QuoteSoldToCustomerID, 10);
                string strSoldToCompany = objMisc.testStringLength(objQuote.QuoteSoldToCompanyName, 30);
                string strSoldToFirst = objMisc.testStringLength(objQuote.QuoteSoldToFirstName, 15);
                string strSoldToLast = objMisc.testStringLength(objQuote.QuoteSoldToLastName, 20);
                string strSoldToAddr = objMisc.testStringLength(objQuote.QuoteSoldToAddress, 20);
                string strSoldToCity = objMisc.testStringLength(objQuote.QuoteSoldToCity, 15);
                string strSoldToState = objMisc.testStringLength(objQuote.QuoteSoldToState, 2);
                string strSoldToZip = objMisc.testStringLength(objQuote.QuoteSoldToZip, 9);
                // Phone and fax go through removeNonNumericCharacters before the length test, so
                // the limit of 10 applies to that result rather than to the raw text.
                string strSoldToPhone = objMisc.removeNonNumericCharacters(objQuote.QuoteSoldToPhone);
                strSoldToPhone = objMisc.testStringLength(strSoldToPhone, 10);
                string strSoldToFax = objMisc.removeNonNumericCharacters(objQuote.QuoteSoldToFax);
                strSoldToFax = objMisc.testStringLength(strSoldToFax, 10);

                // The header field order differs from the order the values were prepared: first,
                // last, company, address, city, state, zip, phone, fax, with the customer number
                // last.
                strLine = string.Format("H-01,{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}",
                    strSoldToFirst, strSoldToLast, strSoldToCompany, strSoldToAddr, strSoldToCity,
                    strSoldToState,strSoldToZip, strSoldToPhone, strSoldToFax, strSoldToCustNo);
                
                oStreamWriter.WriteLine(strLine);

                // Rows are written in table order. Column 25 holds the disabled flag as text
                // parsed by Convert.ToBoolean, so any value other than True/False text (a DBNull
                // gives an empty string) throws and aborts the whole export.
                foreach (DataRow row in tblExportRecords.Rows)
                {
                    //check for disabled option

                    bool blnDisabledOption = Convert.ToBoolean(row[25].ToString());

                    if (!blnDisabledOption)
                    {
                        // Columns are read by position, not name. The (double) casts unbox, so
                        // each of these columns must actually hold a double; an int or DBNull
                        // value throws InvalidCastException and ends the export through the catch.
                        string strModelCode = row[1].ToString();
                        string strDesc = row[2].ToString();
                        double dblMaterial = (double)row[4];
                        double dblLabor = (double)row[5];
                        double dblMisc = (double)row[6];
                        string strGroupHeader = row[7].ToString();
                        double dblQuantity = (double)row[61]; ;
                        double dblSpecial = (double)row[9];
                        string strSpecialNotes = row[10].ToString();
                        string strPGCR = row[21].ToString();
                        bool blnPGCR = Convert.ToBoolean(row[22].ToString());

                        // The lines are joined with bare commas and no quoting, so text fields go
                        // through testStringForCommas before use.
                        strModelCode = objMisc.testStringForCommas(strModelCode);
                        strDesc = objMisc.testStringForCommas(strDesc);
                        strGroupHeader = objMisc.testStringForCommas(strGroupHeader);
                        strSpecialNotes = objMisc.testStringForCommas(strSpecialNotes);
                        strPGCR = objMisc.testStringForCommas(strPGCR);

                        // When the column 22 flag is set, the row becomes a C-01 line carrying
                        // only the description, and no price columns are read.
                        if (blnPGCR == true)
                        {
                            strLine = string.Format("C-01,{0}", strDesc);
                        }
                        else
                        {
                            int iPriceToUse = 3;
                            double dblPriceToUse = 0.0;
                            //get the price to use
                            
                            iPriceToUse = (int)row[59];
                            // Column 59 must hold a boxed int. Level 3 reads column 58, level 2
                            // reads column 57, and any other value, including 0 or 1, falls back
                            // to column 3. For example, level 2 with 12.5 in column 57 prints
                            // 12.50 as the D-01 price.
                            switch (iPriceToUse)
                            {
                                case 3:
                                    //Price Level 3
                                    dblPriceToUse = (double)row[58];
                                    break;
                                case 2:
                                    //Price Level 2
                                    dblPriceToUse = (double)row[57];
                                    break;
                                default :
                                    //Non-member
                                    dblPriceToUse = (double)row[3];
                                    break;
                            }

                            
                            // The #.00 format always gives two decimals but drops a leading zero,
                            // so 0.75 prints as .75, 0 as .00 and 1234.5 as 1234.50. Field order
                            // after the description: price, material, labor, group header,
                            // quantity, misc, special, notes, PGCR text.
                            strLine = string.Format("D-01,{0},{1},{2:#.00},{3:#.00},{4:#.00},{5},{6:#.00},{7:#.00},{8:#.00},{9},{10}",
                            strModelCode, strDesc, dblPriceToUse, dblMaterial, dblLabor,
                            strGroupHeader, dblQuantity, dblMisc, dblSpecial, strSpecialNotes, strPGCR);
                            
                            
                        }

                        // Both branches end here, so each enabled row produces exactly one line
                        // and one count.
                        oStreamWriter.WriteLine(strLine);

                        lngCounter = lngCounter + 1;


                    }
                    
                }

                // The total reports every row in the table, disabled ones included, next to the
                // number of lines actually written.
                strMsg = "Total Quote records = ";
                strMsg = strMsg + tblExportRecords.Rows.Count.ToString();

                strMsg = strMsg + ", Records written to file = " + lngCounter.ToString();

                strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + strExtension;
                
                // Logging happens only on success; a failure goes to the catch, and nothing is
                // logged.
                objQuote.addQuoteLogEntry(strMsg, "C_Export:Export Generic", false);

                return true;
            }

            catch (System.Exception ex)
            {
                // Only the exception message is shown; the caller learns of the failure solely
                // through the false return.
                objMisc.displayMessage(ex.Message, "C_Export:Ex G", true, true);
                return false;
            }
            finally
            {
                // Runs on success and on failure, so the wait cursor is reset and the file handle
                // released either way.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                //close the file and free up the stream writer
                if (oStreamWriter != null)
                {
                    oStreamWriter.Close();
                    oStreamWriter.Dispose();
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Uses the same H-01 header and row filtering as ExportToGeneric, always writing to a .txt
        /// file, but every enabled row becomes a D-01 line with a different field arrangement.
        /// Comment rows keep the D-01 layout with price .00, because the price stays 0.0 when the
        /// level switch is skipped.
        /// </summary>
        private bool ExportToGeneric_Jalvetia(string strDestinationFolder, string strFileName)
        {
            long lngCounter = 0;
            string strLine = "";
            System.IO.StreamWriter oStreamWriter = null;

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                oStreamWriter = new System.IO.StreamWriter(strDestinationFolder + "\\" + strFileName + ".txt", false);

                string strSoldToCustNo = objMisc.testStringLength(objQuote.QuoteSoldToCustomerID, 10);
                string strSoldToCompany = objMisc.testStringLength(objQuote.QuoteSoldToCompanyName, 30);
                string strSoldToFirst = objMisc.testStringLength(objQuote.QuoteSoldToFirstName, 15);
                string strSoldToLast = objMisc.testStringLength(objQuote.QuoteSoldToLastName, 20);
                string strSoldToAddr = objMisc.testStringLength(objQuote.QuoteSoldToAddress, 20);
                string strSoldToCity = objMisc.testStringLength(objQuote.QuoteSoldToCity, 15);
                string strSoldToState = objMisc.testStringLength(objQuote.QuoteSoldToState, 2);
                string strSoldToZip = objMisc.testStringLength(objQuote.QuoteSoldToZip, 9);
                string strSoldToPhone = objMisc.removeNonNumericCharacters(objQuote.QuoteSoldToPhone);
                strSoldToPhone = objMisc.testStringLength(strSoldToPhone, 10);
                string strSoldToFax = objMisc.removeNonNumericCharacters(objQuote.QuoteSoldToFax);
                strSoldToFax = objMisc.testStringLength(strSoldToFax, 10);

                strLine = string.Format("H-01,{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}",
                    strSoldToFirst, strSoldToLast, strSoldToCompany, strSoldToAddr, strSoldToCity,
                    strSoldToState, strSoldToZip, strSoldToPhone, strSoldToFax, strSoldToCustNo);

                oStreamWriter.WriteLine(strLine);

                foreach (DataRow row in tblExportRecords.Rows)
                {
                    //check for disabled option

                    bool blnDisabledOption = Convert.ToBoolean(row[25].ToString());

                    if (!blnDisabledOption)
                    {
                        string strModelCode = row[1].ToString();
                        string strDesc = row[2].ToString();
                        double dblPriceToUse = 0.0;
                        // The same positions mean different things than in ExportToGeneric: 4
                        // labor, 5 misc, 6 freight, 9 quantity, 10 a phase code. Column 61, read
                        // there as quantity, is used here as the conversion factor.
                        double dblLabor = (double)row[4];
                        double dblMisc = (double)row[5];
                        double dblFreight = (double)row[6];
                        string strGroupHeader = row[7].ToString();
                        double dblQuantity = (double)row[9]; ;
                        string strCPhase = row[10].ToString();
                        string strPGCR = row[21].ToString();
                        bool blnPGCR = Convert.ToBoolean(row[22].ToString());
                        double dblUOMConversionFactor = (double)row[61];

                        strModelCode = objMisc.testStringForCommas(strModelCode);
                        strDesc = objMisc.testStringForCommas(strDesc);
                        strGroupHeader = objMisc.testStringForCommas(strGroupHeader);
                        strCPhase = objMisc.testStringForCommas(strCPhase);
                        strPGCR = objMisc.testStringForCommas(strPGCR);

                        // Comment rows override the model code and factor but keep their
                        // description. Such a row prints as D-01,COMMENT,<description>,.00, then
                        // the labor, misc and group header, then 1.00 as the factor.
                        if (blnPGCR == true)
                        {
                            strModelCode = "COMMENT";
                            dblUOMConversionFactor = 1;
                        }
                        else
                        {
                            int iPriceToUse = 3;
                            //get the price to use

                            iPriceToUse = (int)row[59];
                            // Same level rule as ExportToGeneric: 3 reads column 58, 2 reads
                            // column 57, and anything else reads column 3.
                            switch (iPriceToUse)
                            {
                                case 3:
                                    //Price Level 3
                                    dblPriceToUse = (double)row[58];
                                    break;
                                case 2:
                                    //Price Level 2
                                    dblPriceToUse = (double)row[57];
                                    break;
                                default:
                                    //Non-member
                                    dblPriceToUse = (double)row[3];
                                    break;
                            }

                        }

                        // Field order after the description: price, labor, misc, group header,
                        // conversion factor, freight, quantity, phase, PGCR text. Numbers use
                        // #.00, so a factor of 1 prints 1.00 and a quantity of 0.5 prints .50.
                        strLine = string.Format("D-01,{0},{1},{2:#.00},{3:#.00},{4:#.00},{5},{6:#.00},{7:#.00},{8:#.00},{9},{10}",
                            strModelCode, strDesc, dblPriceToUse, dblLabor, dblMisc,
                            strGroupHeader, dblUOMConversionFactor, dblFreight, dblQuantity, strCPhase, strPGCR);

                        oStreamWriter.WriteLine(strLine);

                        // Comment rows are counted as well, since they also produce a D-01 line.
                        lngCounter = lngCounter + 1;


                    }

                }

                strMsg = "Total Quote records = ";
                strMsg = strMsg + tblExportRecords.Rows.Count.ToString();

                strMsg = strMsg + ", Records written to file = " + lngCounter.ToString();

                strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".txt";

                objQuote.addQuoteLogEntry(strMsg, "C_Export:Jalvetia", false);

                return true;
            }

            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Export:Jalvetia", true, true);
                return false;
            }
            finally
            {
                // The cursor is reset before the writer is closed; the null check covers a writer
                // that was never created.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                //close the file and free up the stream writer
                if (oStreamWriter != null)
                {
                    oStreamWriter.Close();
                    oStreamWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes a tab-separated .txt file: an ACCOUNT line, one MODULE line, then one line per
        /// enabled non-comment row holding the model code and quantity. Comment rows are skipped
        /// with no output and no count.
        /// </summary>
        private bool ExportToHomeDev(string strDestinationFolder, string strFileName)
        {
            long lngCounter = 0;
            string strLine = "";
            System.IO.StreamWriter oStreamWriter = null;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // array1D is a class-level list, cleared and shrunk at the start of each run of
                // this method; this method adds nothing to it.
                array1D.Clear();
                array1D.TrimToSize();

                // The file is opened before the module row is read. If tblExportRecords is empty,
                // the Rows[0] access below throws after the ACCOUNT line is written, and the catch
                // reports it, leaving the file with that single line.
                oStreamWriter = new System.IO.StreamWriter(strDestinationFolder + "\\" + strFileName + ".txt", false);

                //account to append to - created in HomeDev
                strLine = string.Format("ACCOUNT{0},{1}", objQuote.QuoteSoldToCustomerID, objQuote.Quote_Description);
                // No separator follows the ACCOUNT keyword, so customer ID ABC gives
                // ACCOUNTABC,<description>; neither value goes through length or comma tests.
                oStreamWriter.WriteLine(strLine);
                //module record (new record per dev)
                string strModName = tblExportRecords.Rows[0][14].ToString();
                // The module name comes from column 14 of the first row only, even if that row is
                // disabled; address and city are always written empty.
                string strModAddress = "";
                string strModCity = "";
                string strModDelvDate = "";

                // The delivery date is optional. When present it is parsed by DateTime.Parse under
                // the current culture, and text that does not parse throws and fails the export.
                if (objQuote.QuoteDeliveryDate.Length > 0)
                {
                    DateTime dtDelvDate = DateTime.Parse(objQuote.QuoteDeliveryDate);

                    // Builds the date as MMddyy: month and day are zero-padded, so 7 and 4 become
                    // 07 and 04, and a four-digit year keeps only its last two digits.
                    string strMonth = dtDelvDate.Month.ToString();
                    if (strMonth.Length == 1) { strMonth = strMonth.Insert(0, "0"); }

                    string strDay = dtDelvDate.Day.ToString();
                    if (strDay.Length == 1) { strDay = strDay.Insert(0, "0"); }

                    string strYear = dtDelvDate.Year.ToString();
                    if (strYear.Length == 4) { strYear = strYear.Remove(0, 2); }

                    strModDelvDate = strMonth + strDay + strYear;
                    
                }
                //MODULE<NAME>\t<ADDRESS>\t<CITY>\t<DELIVERY DATE><CR>
                strLine = string.Format("MODULE{0}\t{1}\t{2}\t{3}", strModName, strModAddress, strModCity, strModDelvDate);
                // An empty delivery date leaves a trailing tab after the empty city field.
                oStreamWriter.WriteLine(strLine);

                foreach (DataRow row in tblExportRecords.Rows)
                {
                    //check for disabled option

                    bool blnDisabledOption = Convert.ToBoolean(row[25].ToString());

                    if (!blnDisabledOption)
                    {
                        //get the data just once and test it before continuing
                        string strModelCode = "";
                        string strDesc = "";
                        double dblQuantity = 0.0;
                        Boolean blnPGCR = false;
                        // Only the column 22 flag decides whether a row is written. Quantity comes
                        // from column 56 here, not column 61 as in the other exports.
                        blnPGCR = Convert.ToBoolean(row[22].ToString());

                        if (blnPGCR == false)
                        {
                            //default item
                            strModelCode = row[1].ToString();
                            strDesc = row[7].ToString();
                            dblQuantity = (double)row[56];

                            // The model code is passed to testStringLength with a limit of 16
                            // before being written.
                            strModelCode = objMisc.testStringLength(strModelCode, 16);
                            strDesc = objMisc.testStringLength(strDesc, 4);

                            // Quantity uses default double formatting under the current culture,
                            // unlike the #.00 of the comma-separated exports: 3 prints as 3 and
                            // 2.5 as 2.5, or 2,5 where the comma is the decimal separator.
                            strLine = string.Format("{0}\t{1}", strModelCode, dblQuantity);

                            oStreamWriter.WriteLine(strLine);

                            lngCounter = lngCounter + 1;

                        }

                    }

                }

                strMsg = "Total Quote records = ";
                strMsg = strMsg + tblExportRecords.Rows.Count.ToString();

                strMsg = strMsg + ", Records written to file = " + lngCounter.ToString();

                strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".txt";

                objQuote.addQuoteLogEntry(strMsg, "C_Export:HomeDev", false);

                return true;
            }

            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Export:HomeDev", true, true);
                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                //close the file and free up the stream writer
                if (oStreamWriter != null)
                {
                    oStreamWriter.Close();
                    oStreamWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds an XML order document. It reads the account ID and quote type from stored
        /// options, prompting when they are missing or verification is on. It then writes the order
        /// and customer headers and, inside a Group, one Item per selected row:
        /// SECTIONSTART/SECTIONEND markers around sections, Text items for other comment rows and
        /// Product items for priced rows. Returns false when the account prompt is left empty or an
        /// exception occurs.
        /// </summary>
        private bool ExportToBisTrack(string strDestinationFolder, string strFileName)
        {
            // firstResSectionRec stays true until the first section row is seen.
            // lastRowWasAResSection starts true, so a quote without section rows gets no closing
            // SECTIONEND.
            bool firstResSectionRec = true;
            bool lastRowWasAResSection = true;

            // Starts at 1 and is incremented after every selected row, written or not, so it
            // always holds the LineID for the next item. Skipped -TALLY rows leave gaps, and the
            // logged records-written figure is the number of selected rows plus one.
            long lngCounter = 1;
            string strAcctID = "";
            // Used when no Quote Type option is stored; a stored value of Prompt or an empty value
            // opens a list dialog instead.
            string strQuoteType = "Order";


            string strCurrSection = "";

            DataRow[] results;
            ArrayList cboItems = new ArrayList();

            XmlTextWriter oXmlWriter = null;

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                clsData objData = new clsData();

                // Option rows with PosID 25 hold the option name in column 1 and its value in
                // column 3. Only Account ID and Quote Type are used, and if a name repeats, the
                // last matching row wins.
                strExpr = "PosID = 25";

                results = objData.dsData.Tables["tblPosOptions"].Select(strExpr);

                foreach (DataRow row in results)
                {
                    string strFieldName = row[1].ToString();
                    switch (strFieldName)
                    {
                        case "Account ID":
                            strAcctID = row[3].ToString();
                            break;
                        case "Quote Type":
                            strQuoteType = row[3].ToString();
                            break;
                    }
                }

                // An empty stored ID forces a prompt; a stored one is shown for confirmation only
                // when OptionVerifyCustInfoOnExportYN is set. An empty reply in either dialog
                // returns false before any file exists, and the finally block still resets the
                // cursor.
                if (string.IsNullOrEmpty(strAcctID))
                {
                    strAcctID = objMisc.displayStrDialogbox(strAcctID, "Assign an Account ID");
                    if (strAcctID.Length == 0) { return false; }

                }
                else
                {
                    if (objData.OptionVerifyCustInfoOnExportYN)
                    {
                        strAcctID = objMisc.displayStrDialogbox(strAcctID, "Verify Account ID");
                        if (strAcctID.Length == 0) { return false; }
                    }
                }

                // The choices are fixed to Order and Quote. If the dialog leaves InputName empty,
                // Quote is used, not the Order default.
                if (strQuoteType == "Prompt" || string.IsNullOrEmpty(strQuoteType))
                {
                    cboItems.Add("Order");
                    cboItems.Add("Quote");
                    frmListInput frm = new frmListInput("Bistrack Quote Type", cboItems);
                    frm.ShowDialog();
                    strQuoteType = frm.InputName;
                    frm.Dispose();
                    if (string.IsNullOrEmpty(strQuoteType)) { strQuoteType = "Quote"; }
                }



                // Creates or replaces strFileName.xml in the destination folder, with indented
                // output.
                oXmlWriter = new XmlTextWriter(strDestinationFolder + "\\" + strFileName + ".xml", null);
                oXmlWriter.Formatting = Formatting.Indented;

                oXmlWriter.WriteStartDocument();
                // Nesting is ZenvonoOrderDocument, then Order (header fields, Customer, Group of
                // Items). The three WriteEndElement calls after the loop close Group, Order and
                // the root in that order.
                oXmlWriter.WriteStartElement("ZenvonoOrderDocument");
                oXmlWriter.WriteElementString("DocumentVersion", "1.0");
                oXmlWriter.WriteStartElement("Order");
                oXmlWriter.WriteElementString("Type", strQuoteType);
                oXmlWriter.WriteElementString("Source", "Zenvono");

                // Date parts are zero-padded and joined as year.MM.dd, so month 3 gives 03 and day
                // 15 stays 15.
                string strMonth = "00";
                int iMonth = System.DateTime.Now.Month;
                if (iMonth < 10)
                {
                    strMonth = "0" + iMonth.ToString();
                }
                else
                {
                    strMonth = iMonth.ToString();
                }
                string strDay = "00";
                int iDay = System.DateTime.Now.Day;
                if (iDay < 10)
                {
                    strDay = "0" + iDay.ToString();
                }
                else
                {
                    strDay = iDay.ToString();
                }

                string strDate = System.DateTime.Today.Year + "." + strMonth + "." + strDay;
                oXmlWriter.WriteElementString("Date", strDate);
                oXmlWriter.WriteElementString("Text", objQuote.Quote_Description);
                oXmlWriter.WriteElementString("SalesPerson", objQuote.QuoteEstimatorName);
                oXmlWriter.WriteElementString("OrderNote", objQuote.QuoteEstimatorNotes);
                oXmlWriter.WriteStartElement("Customer");
                oXmlWriter.WriteElementString("Number", strAcctID);
                oXmlWriter.WriteElementString("POnumber", objQuote.QuotePO);
                // The name is first and last name joined by a single space, so an empty part
                // leaves a leading or trailing space.
                oXmlWriter.WriteElementString("Name", objQuote.QuoteSoldToFirstName + " " + objQuote.QuoteSoldToLastName);
                oXmlWriter.WriteElementString("Address", objQuote.QuoteSoldToAddress);
                oXmlWriter.WriteElementString("City", objQuote.QuoteSoldToCity);
                oXmlWriter.WriteElementString("StateOrProvince", objQuote.QuoteSoldToState);
                oXmlWriter.WriteElementString("ZipOrPostal", objQuote.QuoteSoldToZip);
                oXmlWriter.WriteEndElement();

                //Order data
                oXmlWriter.WriteStartElement("Group");
                // GroupType is always written empty.
                oXmlWriter.WriteElementString("GroupType", "");

                // Filtering here uses column names, not the column 25 flag used by the text
                // exports, and keeps only RecordID values above 0.
                strExpr = "DisabledYN = False AND RecordID > 0";
                results = tblExportRecords.Select(strExpr);

                //number lines in 1 increments
                foreach (DataRow row in results)
                {
                    string strModelCode = "";
                    // Positions used below: 0 vendor name, 1 vendor SKU, 2 description, 6 amount
                    // written as Selling, 7 UOM, 61 quantity, 10 product type, 21 phase, 22
                    // comment flag, 24 comment text, 31 category, 44 section code.
                    string strVendorName = row[0].ToString();
                    string strVendorSku = row[1].ToString();
                    string strDesc = row[2].ToString();
                    double dblExtended = (double)row[6];
                    string strUOM = row[7].ToString();
                    double dblQuantity = (double)row[61];
                    double dblSpecial = (double)row[9];
                    string strProdType = row[10].ToString();
                    string strCPhase = row[21].ToString();

                    bool blnPGCR = Convert.ToBoolean(row[22].ToString());
                    string strPGCR = row[24].ToString();

                    string strCategory = row[31].ToString();
                    string strResCode = row[44].ToString();
                    row[48].ToString();
                    int iItemNumber = (int)row[51];

                    // Comment rows whose column 24 text is PGCR in any case mark section starts;
                    // other comment rows become Text items carrying the description.
                    if (blnPGCR == true)
                    {
                            if (strPGCR.ToUpper() == "PGCR")
                            {
                                // The first section row only records its code from column 44. A
                                // later section row with a different code first writes SECTIONEND
                                // for the current code, sharing its LineID with the SECTIONSTART
                                // that follows; a repeated code writes another SECTIONSTART
                                // without closing the previous one.
                                if (firstResSectionRec == true)
                                {
                                    strCurrSection = strResCode;
                                    firstResSectionRec = false;
                                }
                                else 
                                {
                                    if (strCurrSection != strResCode)
                                    {
                                        oXmlWriter.WriteStartElement("Item");
                                        oXmlWriter.WriteAttributeString("Type", "SECTIONEND");
                                        oXmlWriter.WriteElementString("LineID", lngCounter.ToString());
                                        oXmlWriter.WriteElementString("Description", strCurrSection);
                                        oXmlWriter.WriteEndElement();

                                        strCurrSection = strResCode;
                                        lastRowWasAResSection = true;
                                    }
                                }
                                
                                
                                // Example: section rows with codes K1 at LineID 1 and K2 at LineID
                                // 3, with a product at 2, give SECTIONSTART 1, Product 2,
                                // SECTIONEND K1 at 3, SECTIONSTART 3, and after the loop
                                // SECTIONEND K2 at 4. Clearing the flag here is what triggers that
                                // final SECTIONEND.
                                oXmlWriter.WriteStartElement("Item");
                                oXmlWriter.WriteAttributeString("Type", "SECTIONSTART");
                                oXmlWriter.WriteElementString("LineID", lngCounter.ToString());
                                oXmlWriter.WriteElementString("Description", strDesc);
                                oXmlWriter.WriteEndElement();

                                lastRowWasAResSection = false;
                            }
                            else
                            {
                                oXmlWriter.WriteStartElement("Item");
                                oXmlWriter.WriteAttributeString("Type", "Text");
                                oXmlWriter.WriteElementString("LineID", lngCounter.ToString());
                                oXmlWriter.WriteElementString("Description", strDesc);
                                oXmlWriter.WriteEndElement();
                            }
                    }
                    else
                    {

                        Boolean dontWriteIt = true;
                        int iPriceToUse = 3;
                        double dblPriceToUse = 0.0;
                        //get the price to use

                        iPriceToUse = (int)row[59];
                        // Same level rule as the text exports; the chosen value is written as
                        // Cost.
                        switch (iPriceToUse)
                        {
                            case 3:
                                //Price Level 3
                                dblPriceToUse = (double)row[58];
                                break;
                            case 2:
                                //Price Level 2
                                dblPriceToUse = (double)row[57];
                                break;
                            default:
                                //Non-member
                                dblPriceToUse = (double)row[3];
                                break;
                        }
                        //post tally
                        if (strVendorName.ToUpper() == "ENVISIONEER")
                        {
                            string strSuffix = strVendorSku.ToUpper();
                            if (strSuffix.EndsWith("-TALLY"))
                            {
                                //don't need it
                                dontWriteIt = false;
                            }
                            else
                            {
                                // Single quotes are doubled so the SKU and phase fit inside the
                                // quoted filter literals. Reassigning results does not disturb the
                                // outer foreach, which keeps enumerating the array it started
                                // with.
                                strExpr = "ProductSku = '" + strVendorSku.Replace("'", "''") + "-TALLY' AND CPhase = '" + strCPhase.Replace("'", "''") + "'";
                                results = tblExportRecords.Select(strExpr);
                                // Each matching kit row adds its column 61 quantity and column 2
                                // description as quantity/description, joined with ", ". Kits with
                                // quantities 4 and 2 and descriptions A and B give Tally 4/A, 2/B.
                                foreach(DataRow kitRow in results)
                                {
                                    string strTallyKit = kitRow[2].ToString();
                                    string strTallyKitUOM = kitRow[61].ToString();
                                    string strTallyKitLine = strTallyKitUOM + "/" + strTallyKit;
                                    if (strModelCode.Length == 0)
                                    {
                                        strModelCode = strTallyKitLine;
                                    }
                                    else
                                    {
                                        strModelCode = strModelCode + ", " + strTallyKitLine;
                                    }
                                    
                                }
                            }
                            
                        }

                        // dontWriteIt stays true for every row to be written and is false only for
                        // -TALLY rows; rows from other vendors always get an empty Tally.
                        if (dontWriteIt)
                        {
                            // The column 31 category is appended in brackets, so a description
                            // Base Cabinet with category B30 becomes Base Cabinet (UserCode: B30).
                            if (strVendorName.ToUpper() == "20-20 KITCHEN")
                            {
                                strDesc = strDesc + " (UserCode: " + strCategory + ")";
                            }
                            
                            oXmlWriter.WriteStartElement("Item");
                            oXmlWriter.WriteAttributeString("Type", "Product");
                            oXmlWriter.WriteElementString("LineID", lngCounter.ToString());
                            oXmlWriter.WriteElementString("Description", strDesc);
                            oXmlWriter.WriteElementString("Quantity", dblQuantity.ToString());
                            oXmlWriter.WriteElementString("UOM", strUOM);
                            oXmlWriter.WriteElementString("Tally", strModelCode);
                            // List is always 0.00, while Selling and Cost use default double
                            // formatting under the current culture.
                            oXmlWriter.WriteElementString("List", "0.00");
                            oXmlWriter.WriteElementString("Selling", dblExtended.ToString());
                            oXmlWriter.WriteElementString("Cost", dblPriceToUse.ToString());
                            oXmlWriter.WriteElementString("ProductType", strProdType);
                            oXmlWriter.WriteElementString("ProductCode", strVendorSku);
                            oXmlWriter.WriteElementString("Text", strPGCR);
                            oXmlWriter.WriteEndElement();
                        }

                    }

                    // Runs for every selected row, including skipped tally rows, which keeps
                    // LineIDs tied to row position.
                    lngCounter = lngCounter + 1;
                }

                // Closes the last open section with the current code; skipped when no section row
                // was seen.
                if (lastRowWasAResSection == false)
                {
                    oXmlWriter.WriteStartElement("Item");
                    oXmlWriter.WriteAttributeString("Type", "SECTIONEND");
                    oXmlWriter.WriteElementString("LineID", lngCounter.ToString());
                    oXmlWriter.WriteElementString("Description", strCurrSection);
                    oXmlWriter.WriteEndElement();
                }

                oXmlWriter.WriteEndElement(); //</Group>
                oXmlWriter.WriteEndElement(); //</Order>

                oXmlWriter.WriteEndElement(); //</ZenvonoOrderDocument>

                strMsg = "Total Quote records = ";
                strMsg = strMsg + tblExportRecords.Rows.Count.ToString();

                strMsg = strMsg + ", Records written to file = " + lngCounter.ToString();

                strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".xml";

                objQuote.addQuoteLogEntry(strMsg, "Export BisTrack", false);

                return true;
            }

            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Export:Bis", true, true);
                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                //close the XML and free up the stream writer
                if (oXmlWriter != null)
                {
                    // Flush and Close run whether the export succeeded or failed, releasing the
                    // file.
                    oXmlWriter.Flush();
                    oXmlWriter.Close();
                }
            }
        }

        /// <summary>
        /// Writes an XML parts list of enabled, non-comment rows with RecordID above 0, merging
        /// rows that share both SKU and name into one item with a summed quantity. Rows are first
        /// gathered into an empty table with the same columns, then written in the order they were
        /// added there, which follows the SKU sort.
        /// </summary>
        private bool ExportToPartsList(string strDestinationFolder, string strFileName)
        {
            long lngCounter = 1;
            ArrayList cboItems = new ArrayList();

            DataRow[] results;
            XmlTextWriter oXmlWriter = null;

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                clsData objData = new clsData();
                DataTable tblMainExportTB;

                // Clone copies the columns only, so the merge table starts empty and the rows of
                // tblExportRecords are never changed.
                tblMainExportTB = tblExportRecords.Clone();

                strExpr = "DisabledYN = False AND CommentRecordYN = False AND RecordID > 0";
                // strSort is a class-level field like strExpr; sorting by ProductSku ascending
                // sets the output order.
                strSort = "ProductSku Asc";

                results = tblExportRecords.Select(strExpr, strSort);

                foreach (DataRow row in results)
                {
                    string strSku = row[1].ToString();
                    string strDesc = row[2].ToString();
                    double dblQty = (double)row[61];

                    // SKU and description go through objMisc.format_string before being placed in
                    // the filter literals, which match on the ProductSku and ProductName columns
                    // of the merge table.
                    string strSkuFmt = objMisc.format_string(strSku, 1);
                    string strDescFmt = objMisc.format_string(strDesc, 1);

                    strExpr = "ProductSku = '" + strSkuFmt + "' AND ProductName = '" + strDescFmt + "'";

                    // Reassigning results is harmless here, because the outer foreach enumerates
                    // the array obtained before the loop.
                    results = tblMainExportTB.Select(strExpr);

                    // The first occurrence is copied whole by ImportRow, and later matches add
                    // their column 61 quantity onto that copy. Three rows of the same SKU and name
                    // with 2, 3 and 1.5 end up as one item of 6.5.
                    if (results.Length == 0)
                    {
                        tblMainExportTB.ImportRow(row);
                    }
                    else
                    {
                        //already existing in main table then add dblQty to
                        //the record that is already in the tblMainExportTB.
                        double dblQuantity = (double)results[0][61];
                        dblQuantity = dblQuantity + dblQty;
                        results[0][61] = dblQuantity;
                    }
                }




                //outside dataset loop
                oXmlWriter = new XmlTextWriter(strDestinationFolder + "\\" + strFileName + ".xml", null);
                // Nesting is ZenvonoPartsList, then Item elements holding Sku, Description,
                // Quantity and UOM; no version or header elements are written.
                oXmlWriter.Formatting = Formatting.Indented;

                oXmlWriter.WriteStartDocument();
                oXmlWriter.WriteStartElement("ZenvonoPartsList");

                foreach (DataRow row in tblMainExportTB.Rows)
                {
                    string strSku = row[1].ToString();
                    string strDesc = row[2].ToString();
                    string strUOM = row[7].ToString();
                    // Quantity is the merged sum and is written with default double formatting.
                    double dblQty = (double)row[61];

                    oXmlWriter.WriteStartElement("Item");
                    oXmlWriter.WriteElementString("Sku", strSku);
                    oXmlWriter.WriteElementString("Description", strDesc);
                    oXmlWriter.WriteElementString("Quantity", dblQty.ToString());
                    oXmlWriter.WriteElementString("UOM", strUOM);
                    oXmlWriter.WriteEndElement();

                    // lngCounter starts at 1 and grows once per merged item, so the logged figure
                    // is the item count plus one.
                    lngCounter = lngCounter + 1;

                }

                oXmlWriter.WriteEndElement(); //</ZenvonoPartsList>

                // The total counts every source row, including disabled, comment and merged ones.
                strMsg = "Total Quote records = ";
                strMsg = strMsg + tblExportRecords.Rows.Count.ToString();

                strMsg = strMsg + ", Records written to file = " + lngCounter.ToString();

                strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".xml";

                objQuote.addQuoteLogEntry(strMsg, "Parts List", false);

                return true;
            }

            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Export:Ex PL", true, true);
                return false;
            }

            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                if (oXmlWriter != null)
                {
                    // Releases the file whether the export succeeded or failed.
                    oXmlWriter.Flush();
                    oXmlWriter.Close();
                }
            }
        }
    }
}
