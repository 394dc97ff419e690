/*
 * Builds quote export files in many destination formats, then marks the exported lines and passes
 * the file on, either locally or by FTP. EXPORT_QUOTE is the entry point. It can verify products
 * and customer data first, then fills the shared tblExportRecords from the filter form or from a
 * copy of tblOrder. It then settles a file name and dispatches on the upper-cased destination name
 * to a writer such as ExportToCashierPro, ExportToGemini or ExportToDBE. Each of these writers
 * reads tblExportRecords and the sold-to fields on objQuote, writes one file, logs a summary
 * through objQuote.addQuoteLogEntry, and returns a bool instead of throwing. Scratch fields such
 * as array1D, strExpr, strSort, foundRows and strMsg are shared across methods, so calls must not
 * overlap, and SetPaths has to run before Populate_Countries.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Zenvono.QG
{
    public partial class clsExport
    {
        #region "Private"

        /// <summary>
        /// Writes a caret-separated text file: one customer line, one quote-name line, then one
        /// line for each non-comment row of tblExportRecords. It returns true once the log entry is
        /// written. Any exception, such as a bad cast, a missing column or a file error, is shown
        /// to the user and gives false, and whatever was already written stays on disk.
        /// </summary>
        bool ExportToCashierPro(string strDestinationFolder, string strFileName)
        {
            long lngRecordCount = 0;
            string strLine = "";

            System.IO.StreamWriter objWrite = null;

            try
            {
                // Shows the wait cursor for the length of the write; the finally block puts the
                // default cursor back on both the success and error paths.
                Cursor.Current = Cursors.WaitCursor;
                // array1D is a list shared by the export methods, so it is emptied here and no
                // values from an earlier export carry over.
                array1D.Clear();
                array1D.TrimToSize();

                // Append is false, so an existing file with the same name is overwritten rather
                // than extended.
                objWrite = new StreamWriter(strDestinationFolder + "\\" + strFileName + ".txt", false);

                //Write the Customer Data.

                string strID = objMisc.testStringLength(objQuote.QuoteSoldToCustomerID, 8);
                // Each sold-to value is passed through testStringLength with the width this format
                // allows: ID 8, each name 20, company and address 30, city 15, state 2 and zip 9.
                string strLastName = objMisc.testStringLength(objQuote.QuoteSoldToLastName, 20);
                string strFirstName = objMisc.testStringLength(objQuote.QuoteSoldToFirstName, 20);
                string strCompany = objMisc.testStringLength(objQuote.QuoteSoldToCompanyName, 30);
                string strAddress = objMisc.testStringLength(objQuote.QuoteSoldToAddress, 30);
                string strAddress1 = "";

                string strAddress2 = "";
                
                // Substring(30) takes everything after the first 30 characters. A 70-character
                // address leaves 40 characters here, which are then limited to 30; the part from
                // position 60 on, 10 characters in this case, goes to strAddress2 below.
                if (objQuote.QuoteSoldToAddress.Length > 30)
                {
                    strAddress1 = objQuote.QuoteSoldToAddress.Substring(30);
                    strAddress1 = objMisc.testStringLength(strAddress1, 30);
                }
                // This block runs only for addresses longer than 60 characters; shorter ones leave
                // strAddress2 empty, which becomes an empty field between two carets.
                if (objQuote.QuoteSoldToAddress.Length > 60)
                {
                    strAddress2 = objQuote.QuoteSoldToAddress.Substring(60);
                    strAddress2 = objMisc.testStringLength(strAddress2, 30);
                }

                string strCity = objMisc.testStringLength(objQuote.QuoteSoldToCity, 15);
                string strState = objMisc.testStringLength(objQuote.QuoteSoldToState, 2);
                string strZip = objMisc.testStringLength(objQuote.QuoteSoldToZip, 9);

                // The ten fields are written as ID, first name, last name, company, the three
                // address parts, city, state and zip. First name comes before last name even
                // though the variables are declared in the other order.
                strLine = string.Format("{0}^{1}^{2}^{3}^{4}^{5}^{6}^{7}^{8}^{9}", strID, strFirstName, strLastName, strCompany, strAddress, strAddress1, strAddress2, strCity, strState, strZip);
                objWrite.WriteLine(strLine);

                //Next is the Quote Name.
                string strQuoteName = objMisc.testStringLength(objQuote.Quote_Name, 30);
                // The quote name is written alone on the second line, limited to 30 characters.
                strLine = string.Format("{0}", strQuoteName);
                objWrite.WriteLine(strLine);

                // Rows are read in table order. Comment rows are skipped entirely and are not
                // counted in lngRecordCount.
                foreach (DataRow drTemp in tblExportRecords.Rows)
                {
                    // Convert.ToBoolean parses "True" and "False" in any case. An empty string,
                    // which is what a DBNull value gives, throws FormatException, and the catch
                    // block then ends the whole export with false.
                    bool blnCommentRecord = Convert.ToBoolean(drTemp["CommentRecordYN"].ToString());
                    if (!blnCommentRecord)
                    {
                        int iUsePrice = 3;
                        double dblPrice = 0.0;
                        double dblLength = 0.0;
                        double dblQty = 0.0;

                        String strSKU = "";
                        String strDescription = "";
                        String strLM = "";

                        bool blnMessageLine = false;

                        //Get Message Line Data from DataTable first.
                        blnMessageLine = Convert.ToBoolean(drTemp["MessageLineYN"].ToString());
                        // A message line keeps the same six-field shape as a product line, with
                        // the description in the second field and the other five fields empty.
                        if (blnMessageLine)
                        {
                            String strMessageLine = "";

                            strDescription = drTemp["Description"].ToString();

                            strLine = string.Format("{0}^{1}^{2}^{3}^{4}^{5}", strMessageLine, strDescription, strMessageLine, strMessageLine, strMessageLine, strMessageLine);
                            objWrite.WriteLine(strLine);
                        }
                        else
                        {
                            strSKU = drTemp["ProductSku"].ToString();
                            strDescription = drTemp["Description"].ToString();
                            // The (double) casts unbox the value directly, so the Length and Qty
                            // columns must hold doubles. A DBNull value or another numeric type
                            // throws InvalidCastException, which fails the export.
                            dblLength = (double)drTemp["Length"];
                            strLM = drTemp["LM"].ToString();
                            dblQty = (double)drTemp["Qty"];

                            // UsePrice picks the price column: 3 reads Price3, 2 reads Price2, and
                            // any other value, such as 1 or 0, falls through to Price1. The (int)
                            // cast requires an Int32 column.
                            iUsePrice = (int)drTemp["UsePrice"];
                            switch (iUsePrice)
                            {
                                case 3:
                                    dblPrice = (double)drTemp["Price3"];
                                    break;
                                case 2:
                                    dblPrice = (double)drTemp["Price2"];
                                    break;
                                default:
                                    dblPrice = (double)drTemp["Price1"];
                                    break;
                            }
                            // Widths here are 16 for the SKU, 40 for the description and 3 for LM.
                            strSKU = objMisc.testStringLength(strSKU, 16);
                            strDescription = objMisc.testStringLength(strDescription, 40);
                            strLM = objMisc.testStringLength(strLM, 3);
                            // Math.Round rounds to two decimals and, by default, sends midpoints
                            // to the even digit. The price is not rounded, so it is written with
                            // full default double formatting.
                            dblLength = Math.Round(dblLength, 2);
                            dblQty = Math.Round(dblQty, 2);

                            // The field order is SKU, description, LM, qty, length and price.
                            // string.Format runs without a format provider, so the numbers use the
                            // current culture's decimal separator.
                            strLine = string.Format("{0}^{1}^{2}^{3}^{4}^{5}", strSKU, strDescription, strLM, dblQty, dblLength, dblPrice);
                            objWrite.WriteLine(strLine);
                        }

                        // Both message lines and product lines count here, so the count equals the
                        // number of item lines written after the two header lines.
                        lngRecordCount += 1;
                    }
                }

                //Finally Put the TRAILER on the Export File.

                strMsg = "Total Quote records = ";
                // The log compares all rows, comment rows included, with the lines written. For
                // example, 10 rows with 2 comment rows log 10 and 8.
                strMsg += tblExportRecords.Rows.Count.ToString();
                strMsg += ", Records written to file = " + lngRecordCount.ToString();
                strMsg += ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".txt";
                //'Log the Export.
                objQuote.addQuoteLogEntry(strMsg, "C_Export:ExportCashierPro", false);

                return true;
            }
            catch (Exception exc)
            {
                // The error text goes to the user under this caption. The caller sees only the
                // false return.
                objMisc.displayMessage(exc.Message, "C_Export:Export CashierPro", true, true);
                return false;
            }
            finally
            {
                // The finally block runs after both return paths. It restores the cursor and
                // closes the writer if the file was opened, so a failure part-way still releases
                // the file handle.
                Cursor.Current = Cursors.Default;
                //Close the files.
                if (objWrite != null)
                {
                    objWrite.Close();
                    objWrite.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes fixed-width records: an "00" header, an "01" client record, then, for each
        /// distinct Status, an "02" group record followed by one "05" record per product row with
        /// that status. When every value fits its column, each record is 128 characters wide.
        /// </summary>
        bool ExportToGemini(string strDestinationFolder, string strFileName)
        {
            long lngRecordCount = 0;
            string strLine = "";

            string strRecZero;
            string strRecOne;

            string strComma;
            string strExportValue;
            string strQuoteNo = "";
            string strTempQuoteNo;
            string strTempCheckQuoteNo;
            
            string strCurrentQuality;

            System.IO.StreamWriter objWrite = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                array1D.Clear();
                array1D.TrimToSize();

                // The file name is limited to 35 characters before the path is built, and the
                // logged path uses this shortened name as well.
                strFileName = objMisc.testStringLength(strFileName, 35);
                objWrite = new StreamWriter(strDestinationFolder + "\\" + strFileName + ".txt", false);

                //Collect and format the required data.
                string strCustomerID;
                string strName;
                string strAddress1;
                string strAddress2;
                string strZip;

                strComma = "";
                strExportValue = "";

                // The header starts with "00". strComma stays empty throughout and is used only as
                // a blank filler that the format alignments pad out to width.
                strRecZero = "00";

                //Get Client Data.
                strCustomerID = objMisc.testStringLength(objQuote.QuoteSoldToCustomerID, 8);

                //Gemini Client No. min length is 15
                if (strCustomerID.Length < 15)
                {
                    // Left-pads the ID with zeros to 15 characters. The loop runs 15 minus the
                    // length times, so "1234" gets 11 zeros and becomes "000000000001234".
                    strTempQuoteNo = "";

                    for (int z = 1; z <= 15 - strCustomerID.Length; z++)
                    {
                        strTempQuoteNo += "0";
                    }
                    strCustomerID = strTempQuoteNo + strCustomerID;
                }

                //Client Contact name field.
                strName = objQuote.QuoteSoldToFirstName + " " + objQuote.QuoteSoldToLastName;
                //Maximum length of 35.
                strName = objMisc.testStringLength(strName, 35);

                // Splits the address at 25 characters. A 40-character address puts its first 25
                // characters in strAddress1 and the remaining 15 in strAddress2. An address of 25
                // characters or fewer stays whole in strAddress1, with strAddress2 empty.
                strAddress1 = "";
                strAddress2 = "";

                //Get 2 lines of Client Address.
                if (objQuote.QuoteSoldToAddress.Length > 25)
                {
                    strAddress1 = objQuote.QuoteSoldToAddress.Substring(0, 25);
                    strAddress2 = objQuote.QuoteSoldToAddress.Substring(25);
                    strAddress2 = objMisc.testStringLength(strAddress2, 25);
                }
                else
                {
                    strAddress1 = objQuote.QuoteSoldToAddress;
                }
                //Client Address - concatenate with City & State, then limit how much of City and State maintained.
                strExportValue = objMisc.testStringLength(objQuote.QuoteSoldToCity, 25) + ", "
                                    + objMisc.testStringLength(objQuote.QuoteSoldToState, 25);

                // A 20-character city plus ", " plus a 2-character state gives 24 characters,
                // which fits. A 25-character city gives 29, which does not. In that case, if the
                // second address line is free, the city moves there and the state stands alone;
                // otherwise the combined text is limited to 25.
                if (strExportValue.Length > 25)
                {
                    if (string.IsNullOrEmpty(strAddress2))
                    {
                        strAddress2 = objMisc.testStringLength(objQuote.QuoteSoldToCity, 25);
                        strExportValue = objMisc.testStringLength(objQuote.QuoteSoldToState, 25);
                    }
                    else
                    {
                        strExportValue = objMisc.testStringLength(strExportValue, 25);
                    }
                }

                // The zip is limited to 6 characters to match its 6-wide column in the client
                // record.
                strZip = objMisc.testStringLength(objQuote.QuoteSoldToZip, 6);

                //Get Todays Date.
                strRecZero += strComma;

                // Builds a six-character year-month-day stamp from today's date. A four-digit year
                // keeps its last two digits through Remove(0, 2), and month 3 and day 5 become
                // "03" and "05". The three variables serve only as temporaries here.
                System.DateTime dt1 = System.DateTime.Today;
                strTempQuoteNo = dt1.Year.ToString();
                if (strTempQuoteNo.Length == 4)
                {
                    strTempQuoteNo = strTempQuoteNo.Remove(0, 2);
                }

                System.DateTime dt2 = System.DateTime.Today;
                strTempCheckQuoteNo = dt2.Month.ToString();
                if (strTempCheckQuoteNo.Length < 2)
                {
                    strTempCheckQuoteNo = "0" + strTempCheckQuoteNo;
                }

                System.DateTime dt3 = System.DateTime.Today;
                strCurrentQuality = dt3.Day.ToString();
                if (strCurrentQuality.Length < 2)
                {
                    strCurrentQuality = "0" + strCurrentQuality;
                }

                // The concatenated stamp fills the 6-wide column of the header record exactly.
                strQuoteNo = strTempQuoteNo + strTempCheckQuoteNo + strCurrentQuality;

                //Start writing to File.

                //Write the 'Header' Record.
                strLine = string.Format("{0}{1, -15}{2, -30}{3, -6}{4, -10}{5, -65}", strRecZero, strCustomerID, strComma, strQuoteNo, "QG", strComma);
                // Header layout: "00", the customer ID left-aligned in 15, 30 blanks, the
                // 6-character stamp, "QG" padded to 10, then 65 blanks, for 128 characters.
                // Alignment pads short values but never cuts long ones, so an oversized value
                // pushes every later column to the right.
                objWrite.WriteLine(strLine);


                // Client record layout: "01", the name in 35, three 25-wide address columns, the
                // zip in 6 and 10 blanks, again 128 characters.
                strRecOne = "01";
                strLine = string.Format("{0}{1, -35}{2, -25}{3, -25}{4, -25}{5, -6}{6, -10}", strRecOne, strName, strAddress1, strAddress2, strExportValue, strZip, strComma);
                objWrite.WriteLine(strLine);

                #region "Process Quote Line Data"

                //Process the Quote Data.  
                strExpr = "DisabledYN = False AND CommentRecordYN = False";
                // Only rows that are neither disabled nor comments are used. Sorting by Status
                // places equal statuses next to each other, which the distinct-value pass below
                // depends on.
                strSort = "Status Asc";

                // strQuoteNo is reused to hold the previous status. Empty text sorts first and
                // equals this starting value, so a Status of "" never becomes a group, and rows
                // with it are not written.
                strQuoteNo = "";
                foundRows = tblExportRecords.Select(strExpr, strSort);
                foreach (DataRow objRecord in foundRows)
                {
                    strCurrentQuality = objRecord["Status"].ToString();
                    // Comparing each value only with the one before it is enough to collect
                    // distinct statuses, because the rows are sorted. For example, A, A, B, B, C
                    // gives A, B, C.
                    if (strQuoteNo != strCurrentQuality)
                    {
                        array1D.Add(strCurrentQuality);
                        strQuoteNo = strCurrentQuality;
                    }
                }

                // Each distinct status, in ascending order, produces one group record followed by
                // its product records.
                IEnumerator myEnumerator = array1D.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    strCurrentQuality = myEnumerator.Current.ToString();

                    string strRecNo = "";
                    string strRoom = "";

                    double dblExtended = 0.0;
                    double dblQuality = 0.0;
                    double dblArea = 0.0;

                    // Group record layout: "02", eight zeros, "- " plus the status limited to 30
                    // characters, and 88 blanks, for 128 characters.
                    strRecNo = "00000000";
                    strRoom = "- " + strCurrentQuality;
                    strRoom = objMisc.testStringLength(strRoom, 30);
                    strLine = string.Format("02{0, -8}{1, -30}{2, -88}", strRecNo, strRoom, strComma);
                    objWrite.WriteLine(strLine);

                    //Once for each die row applicable.
                    strExpr = "Status = '" + strCurrentQuality + "' AND DisabledYN = False AND CommentRecordYN = False";
                    strSort = "ProductSku Asc";

                    // Rows are selected again for each status and sorted by SKU. The disabled and
                    // comment filter is repeated so the groups and their lines come from the same
                    // set of rows.
                    foundRows = tblExportRecords.Select(strExpr, strSort);
                    foreach (System.Data.DataRow objRecord in foundRows)
                    {
                        // strCustomerID, strName and strZip are reused here to hold the SKU,
                        // description and LM of the current row.
                        strCustomerID = "";
                        strName = "";
                        strZip = "";
                        dblExtended = 0.0;
                        dblQuality = 0.0;
                        dblArea = 0.0;

                        //Get the Head details for each Quality.
                        strCustomerID = objRecord["ProductSku"].ToString();

                        strName = objRecord["Description"].ToString();
                        dblExtended = (double)objRecord["Qty"];
                        strZip = objRecord["LM"].ToString();
                        dblQuality = (double)objRecord["Length"];

                        // The SKU is limited to 15 characters, the description to 30 and LM to 3,
                        // matching the column widths of the product record.
                        strCustomerID = objMisc.testStringLength(strCustomerID, 15);
                        strName = objMisc.testStringLength(strName, 30);
                        strZip = objMisc.testStringLength(strZip, 3);

                        // Product record layout: "05", SKU 15, description 30, then three
                        // number-plus-unit pairs and 43 blanks, for 128 characters. The first
                        // number is Qty in 000000.00 form, so 12.5 becomes "000012.50"; the second
                        // is Length and the third is dblArea, both in 000000.000 form. The LM text
                        // follows each of the three numbers.
                        strLine = string.Format("05{0, -15}{1, -30}{2, 0:000000.00}{3, -3}{4, 0:000000.000}{5, -3}{6, 0:000000.000}{7, -3}{8, -43}", strCustomerID, strName, dblExtended, strZip, dblQuality, strZip, dblArea, strZip, strComma);
                        objWrite.WriteLine(strLine);
                    }
                }

                #endregion

                //Finally Put the TRAILER on the Export File.

                strMsg = "Total Quote records = ";
                // The total counts every row in tblExportRecords, including disabled and comment
                // rows that were not written.
                strMsg += tblExportRecords.Rows.Count.ToString();
                strMsg += ", Records written to file = " + lngRecordCount.ToString();
                strMsg += ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".txt";
                //'Log the Export.
                objQuote.addQuoteLogEntry(strMsg, "C_Export:Gemini", false);

                return true;
            }
            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, "C_Export:Gemini", true, true);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                //Close the files.
                if (objWrite != null)
                {
                    objWrite.Close();
                    objWrite.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes a .ES1 file. The first line is the raw customer ID, followed by one or more lines
        /// per selected row: quoted text for message lines and a fixed-column line for products.
        /// </summary>
        bool ExportToDBE(string strDestinationFolder, string strFileName)
        {
            long lngRecordCount = 0;
            string strLine = "";

            System.IO.StreamWriter objWrite = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                array1D.Clear();
                array1D.TrimToSize();

                //Limit Export File Name to 10 char.
                if (strFileName.Length > 10)
                {
                    // Cuts the name to 10 characters and upper-cases it. EXPORT_QUOTE applies the
                    // same rule in its DBE case, so for that caller this changes nothing.
                    strFileName = strFileName.Substring(0, 10);
                }
                strFileName = strFileName.ToUpper();

                objWrite = new StreamWriter(strDestinationFolder + "\\" + strFileName + ".ES1", false);

                //Put headline details.
                strLine = string.Format("{0}", objQuote.QuoteSoldToCustomerID);
                objWrite.WriteLine(strLine);

                // Keeps rows that are not disabled and have a RecordID above 0, in the table's own
                // order. CommentRecordYN is not checked in this method.
                strExpr = "DisabledYN = False AND RecordID > 0";

                foundRows = tblExportRecords.Select(strExpr);
                foreach (DataRow objRecord in foundRows)
                {

                    string strProductSku = "";
                    string strDescription = "";
                    string strLM = "";

                    double dblQty = 0.0;
                    double dblPrice = 0.0;
                    double dblLength = 0.0;

                    bool blnMessageLine = false;
                    //Get Message Line Data from DataTable first.
                    blnMessageLine = Convert.ToBoolean(objRecord["MessageLineYN"].ToString());
                    if (blnMessageLine)
                    {
                        //Up to 49 characters can be added.
                        strDescription = objRecord["Description"].ToString();
                        // Text shorter than 49 characters fits on one line once it is quoted and
                        // padded to 50. For example, 48 characters plus two quotes gives 50, and
                        // an empty description writes a pair of quotes followed by blanks.
                        if (strDescription.Length < 49)
                        {
                            string strTemp;
                            strTemp = "\"" + strDescription + "\"";
                            strLine = string.Format("{0, -50}", strTemp);
                            objWrite.WriteLine(strLine);
                        }
                        else
                        {
                            // Longer text is cut into quoted chunks of 47 characters, each 49 with
                            // its quotes and padded to 50. A 100-character description gives
                            // chunks of 47, 47 and 6, and exactly 49 characters gives chunks of 47
                            // and 2.
                            while (strDescription.Length > 0)
                            {
                                string strTemp = "\"";
                                if (strDescription.Length < 47)
                                {
                                    strTemp += strDescription.Substring(0, strDescription.Length) + "\"";
                                    strDescription = strDescription.Remove(0, strDescription.Length);
                                }
                                else
                                {
                                    strTemp += strDescription.Substring(0, 47) + "\"";
                                    strDescription = strDescription.Remove(0, 47);
                                }

                                strLine = string.Format("{0, -50}", strTemp);
                                objWrite.WriteLine(strLine);
                            }
                        }
                    }
                    else
                    {
                        // iTemp stays 0 and strTempCheckQuoteNo stays empty. In the format below
                        // they fill fixed columns with zeros or blanks.
                        int iTemp = 0;
						string strTempCheckQuoteNo = "";

                        strProductSku = objRecord["ProductSku"].ToString();
                        strDescription = objRecord["Description"].ToString();
                        // dblQty is read from the column at index 56 instead of by name. Any
                        // change to the column layout of the source table changes what is read
                        // here, and the value must be a double.
                        dblQty = (double)objRecord[56];
                        // This format always uses Price1; the UsePrice column is not read.
                        dblPrice = (double)objRecord["Price1"];
                        strLM = objRecord["LM"].ToString();
                        dblLength = (double)objRecord["Length"];

                        // Widths here are 16 for the SKU, 25 for the description and 4 for LM.
                        strProductSku = objMisc.testStringLength(strProductSku, 16);
                        strDescription = objMisc.testStringLength(strDescription, 25);
                        strLM = objMisc.testStringLength(strLM, 4);

                        // Column widths are 16, 25, 30 blank, 7 for qty, 4 for LM, 6 zero, 4
                        // blank, 6 zero, 10 for price, 10 for length, and two more 6-wide zeros,
                        // for 130 characters. Numbers are right-aligned, so a qty of 5 prints as "
                        // 5.00" and an int 0 under #0.000 prints as "0.000".
                        strLine = string.Format("{0,-16}{1,-25}{2,-30}{3,7:#0.00}{4,-4}{5,6:#0.000}{6,-4}{7,6:#0.000}{8,10:#0.00}{9,10:#0.00}{10,6:#0.000}{11,6:#0.000}",
                                                strProductSku,
                                                strDescription,
                                                strTempCheckQuoteNo,
                                                dblQty,
                                                strLM,
                                                iTemp,
                                                strTempCheckQuoteNo, 
                                                iTemp,                                                
                                                dblPrice,
                                                dblLength,
                                                iTemp,
                                                iTemp);

                        objWrite.WriteLine(strLine);
                    }
                    // The count rises once per row, even when a long message row was split over
                    // several lines.
                    lngRecordCount += 1;
                }

                //Finally Put the TRAILER on the Export File.
                strMsg = "Records written to file = " + lngRecordCount.ToString();
                // The logged path repeats the shortened, upper-cased file name with the .ES1
                // extension.
                strMsg += ", File saved to " + strDestinationFolder + "\\" + strFileName + ".ES1";
                //Log the Export.
                objQuote.addQuoteLogEntry(strMsg, "C_Export:DBE", false);
                return true;
            }
            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, "C_Export:DBE", true, true);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                //Close the files.
                if (objWrite != null)
                {
                    objWrite.Close();
                    objWrite.Dispose();
                }
            }
        }

        /// <summary>
        /// Uploads one file using server, folder, credentials, mode, protocol, type and port taken
        /// from a new clsData. It returns true when the file is missing or when UPLOAD_FILE returns
        /// false; only an exception gives false.
        /// </summary>
        bool FTP_File(string strFileName)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // A missing file is reported to the user, but the method still returns true.
                if (System.IO.File.Exists(strFileName))
                {
                    var objFTPClient = new clsFTP();

                    //Get main QG data settings.
                    var objDataTemp = new clsData();

                    //Populate required clsFTP properties.
                    objFTPClient.FtpServerAddress = objDataTemp.Export_strServerAddress;
                    objFTPClient.FtpServerFolder = objDataTemp.Export_strServerFolder;
                    objFTPClient.FtpUserName = objDataTemp.Export_strUserName;
                    objFTPClient.FtpPassword = objDataTemp.Export_strPassword;

                    objFTPClient.FtpConnectMode = objDataTemp.Export_strTransferMode;
                    objFTPClient.FtpTransferProtocol = objDataTemp.Export_strTransferProtocol;
                    objFTPClient.FtpTransferType = objDataTemp.Export_strTransferType;
                    objFTPClient.FtpServerPort = objDataTemp.Export_iServerPort;

                    // The completion box appears only when UPLOAD_FILE returns true. No message is
                    // shown here when it returns false.
                    if (objFTPClient.UPLOAD_FILE(strFileName))
                    {
                        strMsg = "File (FileName = " + strFileName + ") Transfer completed !";
                        MessageBox.Show(strMsg, "FTP Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    strMsg = "Export File could not be found in the QG's \\Export Folder";
                    objMisc.displayMessage(strMsg, "C_Export:FTP Export", true, true);
                }

                return true;
            }
            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, "C_Export:FTP", true, true);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }//End of FTP_File.

        /// <summary>
        /// Refills tblCountries in objDS from Countries.xml under the data path. Only countries
        /// with a non-empty ShortName are kept, sorted by ShortName.
        /// </summary>
        bool Populate_Countries()
        {
            DataRow[] foundRows;
            System.Data.DataSet objDataSet = new System.Data.DataSet();
            System.Xml.XmlTextReader objXML = null;

            try
            {
                // Clearing first means a repeated call replaces the rows instead of adding
                // duplicates.
                objDS.Tables["tblCountries"].Rows.Clear();

                // The path is built by plain concatenation, so m_strPath_Data must already end in
                // a separator. SetPaths supplies that for its default value.
                objXML = new XmlTextReader(m_strPath_Data + "Data\\Countries.xml");

                // ReadSchema applies the schema stored inside the file, so the column names and
                // types come from Countries.xml itself.
                objDataSet.ReadXml(objXML, System.Data.XmlReadMode.ReadSchema);

                strExpr = "ShortName <> ''";
                strSort = "ShortName Asc";
                // The filter drops rows with an empty ShortName, and the sort puts the rest in
                // ascending ShortName order.
                foundRows = objDataSet.Tables["Countries"].Select(strExpr, strSort);
                foreach (DataRow objTemp in foundRows)
                {
                    // ImportRow copies the values and row state into tblCountries, matching
                    // columns by name.
                    objDS.Tables["tblCountries"].ImportRow(objTemp);
                }
                return true;
            }
            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, "C_Export:PoP C", true, true);
                return false;
            }
            finally
            {
                objXML.Close();
                objDataSet.Dispose();
            }
        }

        /// <summary>
        /// Sets both the export folder and the data folder from the same QG DataPath registry
        /// value, falling back to fixed public-documents paths when it is empty.
        /// </summary>
        void SetPaths()
        {
            //Get Export Folder.  Set to Main QG folder - or default location if blank. ex ../My Documents/Zenvono/Exports
            try
            {
                subFolderExport = "";
                // "Exports" is appended directly below, so the registry value is expected to end
                // in a backslash. A DataPath ending in a backslash gives that path followed by
                // Exports.
                subFolderExport = clsRegistry.ReadRegistry("QG", "DataPath");
                if (string.IsNullOrEmpty(subFolderExport))
                {
                    // This default ends in a separator, while the registry branch below does not.
                    subFolderExport = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\Exports\\";
                }
                else
                {
                    subFolderExport += "Exports";
                }

                //Get Data Folder.  Set to Main QG folder - or default location if blank.
                m_strPath_Data = "";
                // The data folder is the registry value itself, with no subfolder appended.
                m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");
                if (string.IsNullOrEmpty(m_strPath_Data))
                {
                    m_strPath_Data = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";
                }
            }
            catch (Exception exc)
            {
                // If reading the registry throws, the fields keep their last assigned values,
                // which may be the empty strings set just before.
                objMisc.displayMessage(exc.Message, "C_Export:SP", true, true);
            }
        }

        /// <summary>
        /// Works in two passes. It first collects values from column index 3 of tblOtto that match
        /// no ProductSku in tblExportRecords, then deletes the tblOtto rows whose Item equals a
        /// collected value. tblExportRecords must already be filled. Collecting first means no rows
        /// are deleted while the table is being enumerated.
        /// </summary>
        void validateOttoSkus()
        {
            string strCheckSku = "";
            try
            {
                //Remove sku records from text file if they are not also present in Otto Table.
                array1D.Clear();
                array1D.TrimToSize();

                //Check txt file.
                foreach (DataRow objRecord in objQuote.dsQuote.Tables["tblOtto"].Rows)
                {
                    strCheckSku = objRecord[3].ToString();
                    // Single quotes are doubled for the DataTable filter syntax, so the value AB'1
                    // becomes 'AB''1'.
                    strExpr = "ProductSku = '" + strCheckSku.Replace("'", "''") + "'";

                    foundRows = tblExportRecords.Select(strExpr);
                    if (foundRows.Length == 0)
                    {
                        array1D.Add(strCheckSku);
                    }
                }

                //Remove records from Otto Table is not present in txt file.
                IEnumerator myEnumerator = array1D.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    strCheckSku = myEnumerator.Current.ToString();

                    // Deletion matches on the Item column, while the values were collected from
                    // column index 3.
                    strExpr = "Item = '" + strCheckSku.Replace("'", "''") + "'";

                    foundRows = objQuote.dsQuote.Tables["tblOtto"].Select(strExpr);
                    foreach (DataRow objRecord in foundRows)
                    {
                        // Delete only marks each row; the AcceptChanges call below removes the
                        // marked rows from tblOtto.
                        objRecord.Delete();
                    }
                }
                objQuote.dsQuote.Tables["tblOtto"].AcceptChanges();
            }
            catch (Exception exc)
            {
                // If an exception stops this method before AcceptChanges, the rows marked so far
                // stay in the Deleted state.
                objMisc.displayMessage(exc.Message + "\nExport File may contain invalid Data !", "C_Export:Validate Otto Skus", true, true);
            }
        }//End of validateOttoSkus

        #endregion

        #region "Public"

        /// <summary>
        /// Runs one export. It can verify data, builds tblExportRecords, names and writes the file
        /// for strDestinationApp, and, when frmMainRunningMaximizedYN is true, marks the order
        /// lines as exported and either runs the external program or uploads the file by FTP. It
        /// returns whether the file was written and, on the FTP path, whether the upload call
        /// succeeded.
        /// </summary>
        public bool EXPORT_QUOTE(
            string strDestinationFolder,
            string strDestinationApp,
            string strFileName,
            string strOriginatingApplication,
            bool frmMainRunningMaximizedYN,
            string strQG_FileName)
        {
            // blnDTools marks destinations that write into subFolderExport. These skip the local
            // or FTP transfer step at the end.
            bool blnDTools = false;
            bool blnExportSuccessful = false;
            string strCurrentFileExtension = "";
            string strTempFileName = "";

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Empties the current table before it is replaced by a copy below.
                tblExportRecords.Clear();

                //Get Settings from setup class.
                var objData = new clsData();

                //Always execute this section for destination apps other than OTTO, if Export is 'Default', as Data for CheckBoxes etc in frmExportFilterSetup not present.
                if ((frmMainRunningMaximizedYN) && ((objQuote.QuoteDestinationApp.ToUpper() != "OTTO")))
                {
                    //Do Verifying.
                    //Verify Valid Products.
                    if (objData.OptionVerifyProductInfoYN && objData.OptionVerifyProductInfoOnExportYN && (objQuote.validateProducts() == false))
                    {
                        // A failed product check ends the export here, before any file is written
                        // or any row is marked.
                        return false;
                    }

                    //Verify Customer Info.
                    if (objData.OptionVerifyCustInfoYN && objData.OptionVerifyCustInfoOnExportYN)
                    {
                        // The customer check is run, but the export continues afterwards whatever
                        // it finds.
                        objQuote.validateCustInfo();
                    }
                }

                //Show Export Filter form.
                if ((frmMainRunningMaximizedYN) && (objData.OptionDisplayExportFilterGroupOptionsYN))
                {
                    // The CheckIfOSE result is passed to the filter form, which uses it to decide
                    // which options to offer.
                    bool blnCheckIfOSE = CheckIfOSE();
                    //Check if Optima Value or OSE Advantage and disable some options based on result.
                    //False = not OSE so diable ExportPrice option.
                    frmExportFilterSetup frmExportFilterSetup = new frmExportFilterSetup(objQuote.dsQuote.Tables["tblOrder"], strDestinationApp, blnCheckIfOSE);
                    frmExportFilterSetup.ShowDialog();

                    if (frmExportFilterSetup.ExportRecordsYN)
                    {
                        // The filter form's table is copied so that changes made to it for this
                        // export do not reach tblOrder. Without the form, a copy of tblOrder is
                        // used as well.
                        tblExportRecords = frmExportFilterSetup.tblExportRecords.Copy();

                        //Log if Export price, CommentRecordYN or DisabledYN has been changed for any record.
                        string strLog = frmExportFilterSetup.strExportOptionsLog;
                        if (!string.IsNullOrEmpty(strLog))
                        {
                            objQuote.addQuoteLogEntry(strLog, "C_Export:ExF", false);
                        }
                    }
                    else
                    {
                        // Closing the filter form without choosing to export ends here with false,
                        // before any file is written or any status is changed.
                        return false;
                    }
                    frmExportFilterSetup.Dispose();
                }
                else
                {
                    tblExportRecords = objQuote.dsQuote.Tables["tblOrder"].Copy();
                }

                //Display message in Status Bar.
                if (panel1 != null) { panel1.Text = "Creating Export File !"; }

                //Format export file names.
                if (this.objData.UseSameExportFileNameYN)
                {
                    // The file-name settings are read from the objData field through this.objData,
                    // not from the local objData declared above. A configured name is used when
                    // the option is on; an empty one falls back to strFileName.
                    strTempFileName = this.objData.strExportFileName;
                    if (string.IsNullOrEmpty(strTempFileName))
                    {
                        strTempFileName = strFileName;
                    }
                    strTempFileName = objMisc.formatFileName(strTempFileName, true, true);
                }
                else
                {
                    strTempFileName = objMisc.formatFileName(strFileName, true, true);
                }

                // strQG_FileName is formatted here and then used only by the PRISM case.
                strQG_FileName = objMisc.formatFileName(strQG_FileName, true, true);

                //Write to text file.
                switch (strDestinationApp.ToUpper())
                {
                    // Destination names are compared in upper case. A name that matches no case
                    // leaves blnExportSuccessful false and the extension empty, which shows as an
                    // error below when the main form is maximized.
                    case ("ACTIVANT"):
                    case ("EAGLE2"):
                    case ("FALCON2"):
                    case ("FALCON40"):
                    case ("FALCON707"):
                    case ("TRIAD2"):
                    case ("CSD"):
                    case ("CSD(PROCOMM)"):
                    case ("DIMENSIONS US"):
                        blnExportSuccessful = ExportToActivant(strDestinationFolder, strTempFileName, strDestinationApp);
                        strCurrentFileExtension = ".BM6";
                        break;
                    case ("ADVANTAGE"):
                        blnExportSuccessful = ExportToAdvantage(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".mat";
                        break;
                    case ("ABC"):
                    case ("ECS"):
                    case ("ECSAUTO"):
                        blnExportSuccessful = ExportToECS(strDestinationFolder, strTempFileName, strDestinationApp);
                        strCurrentFileExtension = ".EST";
                        break;
                    case ("BISTRACK"):
                        blnExportSuccessful = ExportToBisTrack(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".xml";
                        break;
                    case ("BMC"):
                        blnExportSuccessful = ExportToActivant(strDestinationFolder, strTempFileName, strDestinationApp);
                        strCurrentFileExtension = ".BMC";
                        break;
                    case ("CASHIERPRO"):
                        // CashierPro, like the Gemini, Parts List and Ponderosa cases, receives
                        // the unformatted strFileName rather than strTempFileName.
                        blnExportSuccessful = ExportToCashierPro(strDestinationFolder, strFileName);
                        strCurrentFileExtension = ".txt";
                        break;
                    case ("CURTIS"):
                        blnExportSuccessful = ExportToGeneric_Curtis(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".txt";
                        break;
                    case ("DBE"):
                        // DBE names are cut to 10 characters and upper-cased before the call,
                        // matching the rule inside ExportToDBE.
                        if (strTempFileName.Length > 10)
                        {
                            strTempFileName = strTempFileName.Substring(0, 10);
                        }
                        strTempFileName = strTempFileName.ToUpper();
                        blnExportSuccessful = ExportToDBE(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".ES1";
                        break;
                    case ("DMSI"):
                        blnExportSuccessful = ExportToDMSI(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".txt";
                        break;
                    case ("ENTERPRISE"):
                        blnExportSuccessful = ExportToEnterprise(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".EST";
                        break;
                    case ("ECS2"):
                        blnExportSuccessful = ExportToActivant(strDestinationFolder, strTempFileName, strDestinationApp);
                        strCurrentFileExtension = ".BMS";
                        break;
                    case ("EAGLE LEGACY"):
                    case ("FALCON LEGACY"):
                    case ("TRIAD LEGACY"):
                        blnExportSuccessful = ExportToEagleLegacy(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".txt";
                        break;
                    case ("FALCONDQ"):
                        blnExportSuccessful = ExportFalconDQ2K(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".$$$";
                        break;
                    case ("GEMINI"):
                        blnExportSuccessful = ExportToGemini(strDestinationFolder, strFileName);
                        strCurrentFileExtension = ".txt";
                        break;
                    case ("GENERIC"):
                        blnExportSuccessful = ExportToGeneric(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".csv";
                        break;
                    case ("LUMBER 1"):
                        blnExportSuccessful = ExportToLumber1(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".txt";
                        break;
                    case ("ZENVONO DTOOLS"):
                    case ("ZENVONO DESIGNTOOLS"):
                        // The design-tools cases set blnDTools and no extension, and they pass
                        // subFolderExport instead of strDestinationFolder.
                        blnDTools = true;
                        blnExportSuccessful = ExportToDTools(this.subFolderExport);
                        break;
                    case ("ZENVONO PARTS LIST"):
                        blnExportSuccessful = ExportToPartsList(strDestinationFolder, strFileName);
                        strCurrentFileExtension = ".xml";
                        break;
                    case ("OTTO"):
                        blnExportSuccessful = ExportToOtto(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".otto";
                        break;
                    case ("MASTERCAM"):
                        blnExportSuccessful = ExportToMastercam(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".ini";
                        break;
                    case ("OGC"):
                        blnExportSuccessful = ExportToOGC(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".es1";
                        break;
                    case ("MAINFRAME ASSOCS CONTROLLER SERIES"):
                        blnExportSuccessful = ExportToMainframeController(strDestinationFolder);
                        strCurrentFileExtension = ".txt";
                        break;
                    case ("PONDEROSA"):
                        blnExportSuccessful = ExportToPonderosa(strDestinationFolder, strFileName);
                        strCurrentFileExtension = ".xml";
                        break;
                    case ("PEACHTREE"):
                        blnExportSuccessful = ExportToPeachTree(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".csv";
                        break;
                    case ("PROFESSIONAL ESTIMATING"):
                        blnDTools = true;
                        blnExportSuccessful = ExportToPE(this.subFolderExport, strTempFileName);
                        break;
                    case ("PRISM"):
                        blnExportSuccessful = ExportToPrism(strDestinationFolder, strTempFileName, strQG_FileName);
                        strCurrentFileExtension = ".es1";
                        break;
                    case ("PROFIT MASTER"):
                    case ("YARDMASTER"):
                        blnExportSuccessful = ExportToProfitMaster(strDestinationFolder, strTempFileName, strDestinationApp);
                        strCurrentFileExtension = ".txt";
                        break;
                    case ("QUICKBOOKS"):
                        blnExportSuccessful = ExportToQB(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".iif";
                        break;
                    case ("QUICKBOOKS2013"):
                        blnExportSuccessful = ExportToQB2013(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".iif";
                        break;
                    case ("SILK DIMENSIONS"):

                        //Validate the characters in this Export file name.
                        strTempFileName = TestSilkFileName(strTempFileName);
                        if (string.IsNullOrEmpty(strTempFileName))
                        {
                            ////Dialog already showing and error handled.
                            break;
                        }

                        blnExportSuccessful = ExportToSilk(strDestinationFolder, strTempFileName, strOriginatingApplication);
                        strCurrentFileExtension = ".es1";
                        break;
                    case ("SILK DIMENSIONS2"):
                        blnExportSuccessful = ExportToSilk2(strDestinationFolder, strTempFileName, strOriginatingApplication);
                        strCurrentFileExtension = ".xml";
                        break;
                    case ("SPRUCE"):
                        blnExportSuccessful = ExportToSprucePlusComments(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".txt";
                        break;
                    case ("SPRUCE NET"):
                        blnExportSuccessful = ExportToSpruceNET(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".txt";
                        break;
                    case ("SPRUCE NET+"):
                        blnExportSuccessful = ExportToSpruceNETPlus(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".txt";
                        break;
                    case ("SAGE2013"):
                        blnExportSuccessful = ExportToSage(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".txt";
                        break;
                    case ("UDA"):
                        blnExportSuccessful = ExportToUDA(strDestinationFolder, strTempFileName);
                        strCurrentFileExtension = ".csv";
                        break;
                    case ("V2"):
                        blnExportSuccessful = ExportToActivant(strDestinationFolder, strTempFileName, strDestinationApp);
                        strCurrentFileExtension = ".BMW";
                        break;
                }

                //Clear message in Status Bar.
                if (panel1 != null) { panel1.Text = ""; }

                // Marking and transfer happen only when the main form is maximized; otherwise the
                // method just returns the write result.
                if (frmMainRunningMaximizedYN)
                {
                    //Update system to reflect that quote has been exported. 
                    //First, set EVERY entry to exported = True, then reset Quote and in ClsQuote immediately save if successful.
                    foreach (DataRow drTemp in tblExportRecords.Rows)
                    {
                        // Comment rows are skipped, so only product and message lines are flagged
                        // as exported.
                        bool blnCommentRecord = Convert.ToBoolean(drTemp["CommentRecordYN"].ToString());
                        if (!blnCommentRecord)
                        {
                            strExpr = "";
                            strExpr = drTemp["ProductSku"].ToString();
                            // The SKU passes through objMisc.format_string before it is placed
                            // inside the quoted filter.
                            strExpr = objMisc.format_string(strExpr, 1);
                            strExpr = "ProductSku = '" + strExpr + "'";

                            // Every tblOrder row with this SKU is marked, duplicates included.
                            // This step runs whether or not the export file was created.
                            foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);
                            foreach (DataRow objRecord in foundRows)
                            {
                                //Update the table that is passed to reset every time the order is saved - from this the user can scroll through the grid
                                //and see which lines have been exported. At this point update the order as a whole and the order as below.

                                objRecord["RecordExportedYN"] = true;
                                // The date is stored as a long date string in the current culture,
                                // not as a DateTime.
                                objRecord["ExportDate"] = System.DateTime.Today.ToLongDateString();
                            }
                        }
                    }

                    //Transfer file if necessary.
                    if (!blnDTools)
                    {
                        //Export or FTP the file.
                        if (objData.Export_UseLocalFolderYN)
                        {
                            // In local mode, the external program runs only after a successful
                            // write and receives the file name without its extension.
                            if (blnExportSuccessful)
                            {
                                //Run external export program.
                                objQuote.runExportExternalProgram(strDestinationApp, strTempFileName);

                                strMsg = "Export File successfully created !";
                                MessageBox.Show(strMsg, "Export", MessageBoxButtons.OK);
                            }
                            else
                            {
                                strMsg = "Error creating Export File !";
                                strMsg += "\n(Destination App set to " + strDestinationApp + ")";
                                objMisc.displayMessage(strMsg, "Local Export", true, true);
                            }
                        }
                        else
                        {
                            if (blnExportSuccessful)
                            {
                                // The upload path is built from the destination folder,
                                // strTempFileName and the extension chosen by the matching case.
                                string strFTPFullFilePath = strDestinationFolder + "\\" + strTempFileName + strCurrentFileExtension;

                                //This calls the private FTP, can be used more easily in this module.
                                blnExportSuccessful = FTP_File(strFTPFullFilePath);

                                //Ensure the older .es2 files are also up dated.
                                if (strDestinationApp.ToUpper() == "SILK DIMENSIONS")
                                {
                                    // For Silk Dimensions, a second file with the .es2 extension
                                    // is uploaded only if it exists, and its result replaces the
                                    // earlier one.
                                    strCurrentFileExtension = ".es2";
                                    strFTPFullFilePath = strDestinationFolder + "\\" + strTempFileName + strCurrentFileExtension;

                                    //Only exists when running 32 bit.
                                    if (System.IO.File.Exists(strFTPFullFilePath))
                                    {
                                        blnExportSuccessful = FTP_File(strFTPFullFilePath);
                                    }
                                }
                            }
                            else
                            {
                                strMsg = "Error creating Export File !";
                                strMsg += "\n(Destination App set to " + strDestinationApp + ")";
                                objMisc.displayMessage(strMsg, "Remote Export", true, true);
                            }
                        }//End of checking objData.Export_UseLocalFolderYN is True.
                    }
                }
                // When the main form is not maximized, this is the write result alone. With FTP,
                // it is the result of the last FTP_File call.
                return blnExportSuccessful;
            }
            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, "C_Export:ExQ", true, true);
                // An exception returns the flag as far as it got, so a failure after a successful
                // write still returns true.
                return blnExportSuccessful;
            }
            finally
            {
                // The export writers also reset the cursor in their own finally blocks, so the
                // wait cursor can clear before this method finishes.
                Cursor.Current = Cursors.Default;
            }
        }//End of ExportQuote

        #endregion
    }
}
