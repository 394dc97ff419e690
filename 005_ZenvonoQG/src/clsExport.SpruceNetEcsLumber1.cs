/*
 * Writes the enabled rows of the shared tblExportRecords table out as text files in several
 * layouts. These are a Spruce file with module headers and comment lines, a plain Spruce .Net
 * file, a Spruce .Net Plus file that pairs line items with marker rows, and fixed-width .EST files
 * for ECS and Lumber One. Each method opens a StreamWriter that replaces the target file, walks
 * the rows in order, reads values by column position and formats one text line per record. The
 * class fields strExpr, strSort, foundRows and strMsg act as shared scratch state, and these
 * methods overwrite them. Each method shows the wait cursor and logs a summary through
 * objQuote.addQuoteLogEntry on success; on failure it shows the exception message and returns
 * false. In every case, finally closes the writer and restores the cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Data;

using Zenvono.QG;

using System.IO;


namespace Zenvono.QG
{
    // -----------------------------------------------------------------------------
    // PURPOSE:  This File contains the clsExport Class
    // This class contains:
    //  Methods that export the Quote currently loaded in the
    //  Quote Collection variables(tblExportRecords) into various
    //  file format
    // -----------------------------------------------------------------------------
    public partial class clsExport
        {

        #region ---------- Methods to Export Files with Comments for Module built with Cabinets ----------

        // -----------------------------------------------------------------------------
        // Method to Export a text File for Spruce with Comments for Module built with Cabinets
        // -----------------------------------------------------------------------------
        private bool ExportToSprucePlusComments(string strDestinationFolder, string strFileName)
        {
            // Counts only item and comment lines. MODULE header lines are written but not counted,
            // so the logged count can be lower than the number of lines in the file.
            Int64 lngRecordCount = 0;
            string strData = "";
            // Holds the model name of the last MODULE header. A new header is written only when
            // column 21 changes between consecutive rows, so a model that reappears after a
            // different one gets a second header.
            string strPrevModelName = "";
            StreamWriter w = null;

            // The writer is opened with append set to false, which replaces any existing
            // folder\name.txt. An error partway through leaves the lines written so far, and
            // finally still closes the file.
            try
            {
                // finally resets the cursor, so it returns to the default even when the export
                // throws.
                Cursor.Current = Cursors.WaitCursor;


                // array1D is class-level state; this method only empties it and trims its
                // capacity.
                array1D.Clear();  // Resize to 0
                array1D.TrimToSize(); // trim off the extra

                //Open file for Write
                w = new StreamWriter(strDestinationFolder + "\\" + strFileName + ".txt", false);

                // Build Date string - 3-wide
                string strDate = "";
                // Builds the date from Today in YYYYMMDD form. Each part is converted separately,
                // and a single-digit month or day gains a leading zero, so month 5 and day 7
                // become "05" and "07".
                string strDateDay = System.DateTime.Today.Day.ToString();
                string strDateYear = System.DateTime.Today.Year.ToString();
                string strDateMonth = System.DateTime.Today.Month.ToString();
                // Pad the date to two digits for 1-May
                if (strDateMonth.Length == 1)
                {
                    strDateMonth = strDateMonth.Insert(0, "0");
                }
                if (strDateDay.Length == 1)
                {
                    strDateDay = strDateDay.Insert(0, "0");
                }

                // Reorder Date for YYYYMMDD
                strDate = strDateYear + strDateMonth + strDateDay;


               

                // Determine Record Count
                // Load all records into the array variable
                strExpr = "DisabledYN = False";
                // Sorting by CPhase places rows with the same phase next to each other. The MODULE
                // header logic compares each row only with the previous one, so this order decides
                // how many headers appear.
                strSort = "CPhase ASC";
                // The filter drops rows whose DisabledYN column is true. moduleRows is local,
                // unlike the shared foundRows used by the other exports.
                DataRow[] moduleRows = tblExportRecords.Select(strExpr, strSort);

                // Load each array record into the array variable
                foreach (DataRow dr in moduleRows)
                {

                    // Dimension and Initialize variables
                    Int32 intPricingLevel = 3;
                    // These variables are declared inside the loop, so every row starts from these
                    // defaults and nothing carries over from the previous row.
                    string strLineNo = "";

                    string strDescription = "";

                    string strUnitType = "";

                    string strPhase = "";

                    string strModelName = "";

                    double dblUnitRetail = 0.00;

                    double dblGIPPrice = 0.00;

                    double dblDeliveryPrice = 0.00;

                    // Column 22 is parsed by Convert.ToBoolean on its text, which accepts "True"
                    // or "False" in any case. Any other text, including an empty cell, throws and
                    // ends the export through the catch.
                    bool blnCommentRecordYN = false;
                    

                    // Begin pulling Values from the Collection Rows (dr)
                    strModelName = dr[21].ToString();

                    // Retrieve HeaderOnlyYN flag, If Yes, Output Description only as Header Line
                    blnCommentRecordYN = System.Convert.ToBoolean(dr[22].ToString());

                    // Output Header Line
                    if (!string.IsNullOrEmpty(strModelName) && strPrevModelName != strModelName)
                    {
                        // For a model named "BASE" this gives "MODULE,BASE," followed by the
                        // eight-digit date. It is written before the row's own line, so each run
                        // of one model starts with its header.
                        strData = string.Format("MODULE,{0},{1}", strModelName, strDate);

                        w.WriteLine(strData);
                        strPrevModelName = strModelName;
                    }

                    // Process Comment only Lines
                    if (blnCommentRecordYN)
                    {
                        // A comment row with an empty model name is dropped entirely and is not
                        // counted.
                        if (!string.IsNullOrEmpty(strModelName))
                        {
                            strDescription = dr[2].ToString();
                            strDescription = objMisc.testStringForCommas(strDescription);

                            // The line is a double quote followed by the description with no
                            // closing quote, so a description of Upper run is written as "Upper
                            // run with only the leading quote.
                            strData = string.Format("\"{0}", strDescription);
                            w.WriteLine(strData);

                            lngRecordCount +=  1;
                        }
                    }
                    else
                    {

                        // Begin pulling Values from the Collection Rows (dr)
                        strLineNo = dr[1].ToString();
                        strDescription = dr[2].ToString();
                        // These casts are unboxing conversions, so each column must hold a double.
                        // A DBNull or another numeric type throws InvalidCastException and aborts
                        // the export.
                        dblDeliveryPrice = (Double)dr[6];
                        strPhase = dr[7].ToString();
                        strModelName = dr[21].ToString();
                        dblGIPPrice = (Double)dr[56];
                        strUnitType = dr[60].ToString();

                        // Column 59 must hold an Int32 for the same reason. Level 3 reads column
                        // 58, level 2 reads column 57, and any other value, including 1 or 0,
                        // falls back to column 3.
                        intPricingLevel = (Int32)dr[59];
                        // Retrieve Appropriate Price Level
                        switch (intPricingLevel)
                        {
                            case 3:
                                dblUnitRetail = (Double)dr[58];  // Three
                                break;
                            case 2:
                                dblUnitRetail = (Double)dr[57]; // Two
                                break;
                            default:
                                dblUnitRetail = (Double)dr[3];  // One
                                break;

                        }

                        strDescription = objMisc.testStringForCommas(strDescription);

                        // Fields are line number, GIP price, phase, delivery, unit type,
                        // description, retail price and model name. The doubles use default
                        // formatting under the current culture, so 12.5 is written as 12.5, not
                        // 12.50.
                        string strDataFormat = "{0},{1},{2},{3},{4},{5},{6},{7}";

                        object[] args = { strLineNo, dblGIPPrice, strPhase, dblDeliveryPrice, strUnitType, strDescription, dblUnitRetail, strModelName };

                        strData = string.Format(strDataFormat, args);
                        w.WriteLine(strData);
                        lngRecordCount +=  1;
                    }

                }


                // The total counts every table row, disabled ones included, so it can exceed the
                // number of rows selected above.
                strMsg = "Total Quote records = ";
                strMsg = strMsg + Convert.ToString(tblExportRecords.Rows.Count);
                strMsg = strMsg + ", Records written to file = " + lngRecordCount.ToString();
                strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".txt";
                objQuote.addQuoteLogEntry(strMsg, "C_Export:Export Spruce", false);

                return true;
            }
            catch (Exception ex)
            {
                // If the export fails, the file may already hold some lines. It is closed in
                // finally but left on disk.
                objMisc.displayMessage(ex.Message, "C_Export:Spruce (2)", true, true);

                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                // w stays null if the StreamWriter constructor threw, for example for a missing
                // folder. This check keeps finally from raising a second exception.
                if ((w != null))
                {
                    w.Close();
                    w.Dispose();
                }
            }
        }

        // -----------------------------------------------------------------------------
        // Method to Export a standard-configuration text File for Spruce .Net
        // -----------------------------------------------------------------------------
        private bool ExportToSpruceNET(string strDestinationFolder, string strFileName)
        {
            // Counts the item lines written. Comment rows produce no output in this format.
            Int64 lngRecordCount = 0;
            string strData = "";
            StreamWriter w = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //Open file for Write
                w = new StreamWriter(strDestinationFolder + "\\" + strFileName + ".txt", false);

                // Determine Record Count
                // Load all records into the array variable
                strExpr = "DisabledYN = False";
                // No sort expression is given, unlike the Spruce export with comments, and the
                // result goes into the shared foundRows field.
                foundRows = tblExportRecords.Select(strExpr);

                // Load each array record into the array variable
                foreach (DataRow dr in foundRows)
                {
                    bool blnCommentRecordYN;
                    string strLineNo;
                    string strPhase;
                    string strItem;
                    double dblSnet;

                    // Retrieve HeaderOnlyYN flag, If Yes, Output Description only as Header Line
                    blnCommentRecordYN = System.Convert.ToBoolean(dr[22].ToString());

                    // Only non-comment rows are exported. A comment row is skipped without any
                    // line, header or count.
                    if (!blnCommentRecordYN)
                    {
                        // Begin pulling Values from the Collection Rows (dr)
                        strLineNo = dr[1].ToString();
                        strPhase = dr[7].ToString();
                        strItem = dr[21].ToString();
                        // Column 56 is the same column the other Spruce exports write as the GIP
                        // price. It must hold a boxed double or the cast throws.
                        dblSnet = (Double)dr[56];

                        strLineNo = objMisc.testStringLength(strLineNo, 16);
                        strPhase = objMisc.testStringLength(strPhase, 4);


                        // Each line is "line,value,item". The value uses default double
                        // formatting, so 125.5 is written as 125.5. The item comes straight from
                        // column 21 with no comma handling.
                        string strDataFormat = "{0},{1},{2}";

                        object[] args = { strLineNo, dblSnet, strItem };

                        strData = string.Format(strDataFormat, args);
                        w.WriteLine(strData);
                        lngRecordCount += 1;
                    }
                }

                // As in the other Spruce export, the total includes disabled rows while the
                // written count does not.
                strMsg = "Total Quote records = ";
                strMsg = strMsg + Convert.ToString(tblExportRecords.Rows.Count);
                strMsg = strMsg + ", Records written to file = " + lngRecordCount.ToString();
                strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".txt";
                objQuote.addQuoteLogEntry(strMsg, "C_Export:SpruceNET", false);


                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Export:SpruceNET", true, true);

                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                if ((w != null))
                {
                    w.Close();
                    w.Dispose();
                }
            }
        }

        // -----------------------------------------------------------------------------
        // Method to Export a C1Item text File with Associated Product for Spruce .Net Plus
        // -----------------------------------------------------------------------------
        // Get Known Module...  and place the C-1 in the Phase column with "C,1,unitname,w/v"
        private bool ExportToSpruceNETPlus(string strDestinationFolder, string strFileName)
        {
            // Set when a marker comment row is seen, and cleared once the next item line uses it.
            // It is declared outside the loop because it must survive from one row to the next.
            bool blnModuleProcessed = false;
            Int64 lngRecordCount = 0;
            string strData = "";
            // Also kept outside the loop, so the marker's description is still available when the
            // next non-comment row arrives.
            string strUnitName = "";
            string strUnitPhase = "";
            StreamWriter w = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //Open file for Write
                w = new StreamWriter(strDestinationFolder + "\\" + strFileName + ".txt", false);

                // Determine Record Count

                // Load all records into the array variable
                strExpr = "DisabledYN = False";
                // No sort is applied, so pairing depends on table order. A marker affects the
                // first item row that follows it, with any comment rows in between skipped.
                foundRows = tblExportRecords.Select(strExpr);

                // Load each array record into the array variable
                foreach (DataRow dr in foundRows)
                {
                    bool blnCommentRecordYN;
                    string strLineNo;
                    string strDescription;
                    string strUnitType;

                    double dblUnitRetail;
                    double dblDeliveryPrice;
                    string strModelName;
                    double dblGIPPrice;

                    blnCommentRecordYN = System.Convert.ToBoolean(dr[22].ToString());
 
                    if (blnCommentRecordYN)
                    {
                        // Every comment row loads column 0 into strUnitName before the marker
                        // test. A non-marker comment row between a marker and the next item
                        // therefore replaces the stored description with its own column 0 value
                        // while the flag stays set.
                        strUnitName = dr[0].ToString();
                        strUnitPhase = dr[13].ToString();
                        strUnitType = dr[52].ToString();

                        // Only a comment row whose name and phase both read "ZENVONO DESIGNTOOLS",
                        // compared without case, and whose unit type is exactly "Associated
                        // Product" arms the flag. The row's description then becomes the unit name
                        // for the next "C,1" line.
                        if (strUnitName.ToUpper() == "ZENVONO DESIGNTOOLS" &&
                            strUnitPhase.ToUpper() == "ZENVONO DESIGNTOOLS" &&
                            strUnitType == "Associated Product")
                        {
                            strUnitName = dr[2].ToString();
                            blnModuleProcessed = true;
                        }
                    }
                    else
                    {
                        // Begin pulling Values from the Collection Rows (dr)
                        strLineNo = dr[1].ToString();
                        strDescription = dr[2].ToString();
                        // Retail always comes from column 3 here, with no choice of pricing level
                        // as in the first Spruce export.
                        dblUnitRetail = (Double)dr[3];
                        dblDeliveryPrice = (Double)dr[6];
                        strModelName = dr[21].ToString();
                        dblGIPPrice = (Double)dr[56];

                        strDescription = objMisc.testStringForCommas(strDescription);

                        


                        // The flag is cleared once it is used, so a marker row pairs only with the
                        // next non-comment row. Two marker rows in a row leave only the second
                        // description in strUnitName.
                        if (blnModuleProcessed)
                        {

                            // {3,0:0.00} means zero alignment and the format 0.00, so 12.5 prints
                            // as 12.50 and 0 prints as 0.00. This first line of a pair leaves out
                            // the model name.
                            string strDataFormat1 = "{0},{1},{2},{3,0:0.00},{4,0:0.00}";

                            object[] args1 = { strLineNo, dblGIPPrice, strDescription, dblDeliveryPrice, dblUnitRetail };

                            strData = string.Format(strDataFormat1, args1);
                            w.WriteLine(strData);

                            // Delivery is zeroed so the companion C,1 line always shows 0.00
                            // delivery while repeating the item's retail price.
                            dblDeliveryPrice = 0.00;

                            string strDataFormat2 = "{0},{1},{2},{3,0:0.00},{4,0:0.00}";

                            // A marker description of Tall Pantry with retail 310 gives "C,1,Tall
                            // Pantry,0.00,310.00". The unit name is not passed through
                            // testStringForCommas.
                            object[] args2 = { "C", "1", strUnitName, dblDeliveryPrice, dblUnitRetail };

                            strData = string.Format(strDataFormat2, args2);
                            w.WriteLine(strData);

                            strUnitName = "";
                            blnModuleProcessed = false;
                            // Together with the increment after the branch, a paired item adds two
                            // to the count, one for each line written.
                            lngRecordCount += 1;
                        }
                        else
                        {

                            // An item without a pending marker gets the model name as a sixth
                            // field, with the same 0.00 money formatting.
                            string strDataFormat3 = "{0},{1},{2},{3,0:0.00},{4,0:0.00},{5}";

                            object[] args3 = { strLineNo, dblGIPPrice, strDescription, dblDeliveryPrice, dblUnitRetail, strModelName };

                            strData = string.Format(strDataFormat3, args3);

                            w.WriteLine(strData);
                            
                        }
                        lngRecordCount +=  1;
                    }
                }

                // Unlike the other exports, this message leaves out the table's total row count.
                strMsg = "Records written to file = " + lngRecordCount.ToString();
                strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".txt";
                objQuote.addQuoteLogEntry(strMsg, "C_Export:SpruceNET+", false);


                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Export:SpruceNET+", true, true);

                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                if ((w != null))
                {
                    w.Close();
                    w.Dispose();
                }
            }
        }
        #endregion

        #region ---------- Methods to Export Files for ECS ----------

        // -----------------------------------------------------------------------------
        // Method to Export a standard-configuration text File for ECS
        // -----------------------------------------------------------------------------
        private bool ExportToECS(string strDestinationFolder, string strFileName, string strDestinationApp)
        {
            // Counts header and item lines only. The @Q, customer and ship-date lines written
            // before the loop are not included.
            Int64 lngRecordCount = 0;
            string strData = "";
            // The extension is .EST unless strDestinationApp equals "ABC" in any case, which gives
            // .ESTX. The file name is upper-cased but the folder is not.
            string estx = ".EST";
            StreamWriter w = null;

            try
            {

                // strMsg is cleared here because the ID validation notes below are appended to it
                // and end up at the front of the logged summary.
                Cursor.Current = Cursors.WaitCursor;
                // Start Checking items
                strMsg = "";
                if (strDestinationApp.ToUpper() == "ABC")
                {
                    estx = ".ESTX";
                }
                    
                w = new StreamWriter(strDestinationFolder + "\\" + strFileName.ToUpper() + estx, false);


                // Determine and check the Store # (set to 0 if not valid)
                Int32 intStore = 0;
                // An empty Quote_StoreID leaves the store at 0 with no note. When
                // testForNonNumericCharacters returns false, the text is converted, so "007"
                // becomes 7. A digit string beyond the Int32 range makes Convert.ToInt32 throw,
                // which ends the export in the catch.
                if (objQuote.Quote_StoreID.Length > 0)
                {
                    if (!objMisc.testForNonNumericCharacters(objQuote.Quote_StoreID, false, false))
                    {
                        intStore = Convert.ToInt32(objQuote.Quote_StoreID);
                    }
                    else
                    {
                        strMsg += "StoreID is NOT Numeric, ID set to 0, ";
                    }
                } 
                

                // Determine and check the Estimator ID # (set to 0 if not valid)
                Int32 intEstimator = 0;
                // The estimator number is read from QuoteEstimatorName, the same field later
                // written as the 25-character name. A null or empty value leaves 0 with no note.
                if (!string.IsNullOrEmpty(objQuote.QuoteEstimatorName))
                {
                    if (!objMisc.testForNonNumericCharacters(objQuote.QuoteEstimatorName, false, false))
                    {
                        intEstimator = Convert.ToInt32(objQuote.QuoteEstimatorName);
                    }
                    else
                    {
                        strMsg += "EstimatorID is NOT Numeric, ID set to 0, ";
                    }
                }

                // Do NOT write this line if exporting to ECSAUTO
                if (strDestinationApp.ToUpper() != "ECSAUTO")
                {
                    // Write - @Q Header
                    strData = string.Format("@Q,{0:0},{1:0},QUOTE PRINTER", intStore, intEstimator);

                    // {0:0} prints the integers without decimals, so store 7 and estimator 0 give
                    // "@Q,7,0,QUOTE PRINTER". ECSAUTO files start directly with the 00 header.
                    w.WriteLine(strData);
                }

                // Write - 00 Header
                string strCustomerNumber = objMisc.testStringLength(objQuote.QuoteSoldToCustomerID, 8);
                string strEstimatorName = objMisc.testStringLength(objQuote.QuoteEstimatorName, 25);
                string strFileNameSave = "";
                char chFileSeparator = '\\';
                // Process File Path to extract just the QuoteNumber.....

                // Strip off Path
                Int32 iLastSeparator = objQuote.QuoteFileName.LastIndexOf(chFileSeparator);
                if (iLastSeparator > 0)
                {
                    strFileNameSave = objQuote.QuoteFileName.Remove(0, (iLastSeparator + 1));

                }
                // Strip off ".es3"
                iLastSeparator = strFileNameSave.LastIndexOf(".");
                // Once a dot is found past the first character, exactly the last four characters
                // are removed, whatever the length of the text after the dot.
                if (iLastSeparator > 0)
                {
                    strFileNameSave = strFileNameSave.Remove((strFileNameSave.Length - 4), 4);
                }

                strFileNameSave = objMisc.testStringLength(strFileNameSave, 14);

                // Negative alignments left-justify and pad with spaces but never shorten a value,
                // so any width limit comes from the testStringLength calls. The 0000000.00 at the
                // end is literal text.
                strData = string.Format("00,000,{0, -8},{1, -25},{2, -14},0000000.00", strCustomerNumber, strEstimatorName, strFileNameSave);

                w.WriteLine(strData);


                // Write - 00 Bill To Name
                string strCustomerName = objQuote.QuoteSoldToFirstName.Trim() + " " + objQuote.QuoteSoldToLastName.Trim();
                // First and last names are trimmed and joined with one space, so two empty names
                // still produce a single space before padding.
                strCustomerName = objMisc.testStringLength(strCustomerName, 25);


                strData = string.Format("00,{0, -25}", strCustomerName);
                w.WriteLine(strData);

                // Write - 00 Bill To Address (Line 1 and
                string strAddress = objQuote.QuoteSoldToAddress.Trim();
                string strAddressL1 = "";
                string strAddressL2 = "";

                // Addresses longer than 25 characters are split at that point. A 30-character
                // address puts its first 25 characters on one line and the last 5 on the next.
                if (strAddress.Length > 25)
                {
                    strAddressL1 = strAddress.Substring(0, 25);
                    strAddressL2 = strAddress.Substring(25);
                    strAddressL2 = objMisc.testStringLength(strAddressL2, 25);
                }
                else
                {
                    strAddressL1 = strAddress;
                }


                // Both address lines are always written, so a short address is followed by a line
                // of "00," and 25 spaces.
                strData = string.Format("00,{0, -25}", strAddressL1);
                w.WriteLine(strData);

                strData = string.Format("00,{0, -25}", strAddressL2);
                w.WriteLine(strData);


                // Write - 00 Bill To City
                string strCustomerCity = objMisc.testStringLength(objQuote.QuoteSoldToCity, 25);
                string strCustomerState = objMisc.testStringLength(objQuote.QuoteSoldToState, 2);
                string strCustomerZip = objMisc.testStringLength(objQuote.QuoteSoldToZip, 10);

                // City, state and zip are left-justified in fields of 25, 2 and 10 characters,
                // separated by commas.
                strData = string.Format("00,{0, -25},{1, -2},{2, -10}", strCustomerCity, strCustomerState, strCustomerZip);
                w.WriteLine(strData);


                // Write - 01 Ship To Name

                strCustomerName = objQuote.QuoteShipToFirstName.Trim() + " " + objQuote.QuoteShipToLastName.Trim();
                strCustomerName = objMisc.testStringLength(strCustomerName, 25);


                // The ship-to block repeats the bill-to layout with record type 01 instead of 00.
                strData = string.Format("01,{0, -25}", strCustomerName);
                w.WriteLine(strData);


                // Write - 01 Ship To Address
                strAddress = objQuote.QuoteShipToAddress.Trim();
                strAddressL1 = "";
                strAddressL2 = "";

                if (strAddress.Length > 25)
                {
                    strAddressL1 = strAddress.Substring(0, 25);
                    strAddressL2 = strAddress.Substring(25);
                    strAddressL2 = objMisc.testStringLength(strAddressL2, 25);
                }
                else
                {
                    strAddressL1 = strAddress;
                }


                strData = string.Format("01,{0, -25}", strAddressL1);
                w.WriteLine(strData);

                strData = string.Format("01,{0, -25}", strAddressL2);
                w.WriteLine(strData);

                // Write - 01 Ship To City
                strCustomerCity = objMisc.testStringLength(objQuote.QuoteShipToCity, 25);
                strCustomerState = objMisc.testStringLength(objQuote.QuoteShipToState, 2);
                strCustomerZip = objMisc.testStringLength(objQuote.QuoteShipToZip, 10);

                strData = string.Format("01,{0, -25},{1, -2},{2, -10}", strCustomerCity, strCustomerState, strCustomerZip);
                w.WriteLine(strData);


                // Write - 01 Ship Date
                string formatDate = "00";
                // Builds the ship date as MM/DD/YYYY from the current clock, so month 3 becomes
                // "03" and day 14 stays "14". It is the day of export, not a value stored on the
                // quote.
                Int32 fDate = System.DateTime.Now.Month;
                if (fDate < 10)
                {
                    formatDate = "0" + fDate.ToString();
                }
                else
                {
                    formatDate = fDate.ToString();
                }

                formatDate = formatDate + "/";

                fDate = System.DateTime.Now.Day;
                if (fDate < 10)
                {
                    formatDate = formatDate + "0" + fDate.ToString();
                }
                else
                {
                    formatDate = formatDate + fDate.ToString();
                }

                formatDate = formatDate + "/";

                formatDate = formatDate + System.DateTime.Now.Year.ToString();

                // The date is left-justified in a 10-character field, which it fills exactly for
                // four-digit years.
                strData = string.Format("01,{0, -10}", formatDate);
                w.WriteLine(strData);

                // Write - Process the Line Items
                // Load each record into the file
                foreach (DataRow dr in tblExportRecords.Rows)
                {
                    // This loop walks every table row and checks column 25 itself instead of
                    // selecting on DisabledYN. Because the value goes through Convert.ToBoolean,
                    // that column's text must read True or False.
                    Boolean isDisabled = System.Convert.ToBoolean(dr[25].ToString());

                    if (!isDisabled)
                    {

                        // Column 2, the description in the Spruce exports, supplies the line text
                        // for both header and item lines here.
                        string strLineNo = dr[2].ToString();

                        bool headerOnly = System.Convert.ToBoolean(dr[22].ToString());
                        //  Process header only lines
                        if (headerOnly)
                        {
                            // A header row becomes "01,H," plus "- " and the text, so Kitchen is
                            // written as "- Kitchen" padded to 25 characters, or to 100 for ABC.
                            string strLineNoHeader = "- " + strLineNo;

                            if (strDestinationApp.ToUpper() == "ABC")  // ECSPE needs fields to be padded...  this field alone needs to be 100 char...
                            {
                                strLineNoHeader = objMisc.testStringLength(strLineNoHeader, 100);

                                strData = string.Format("01,H,{0, -100}", strLineNoHeader);
                            }
                            else
                            {
                                strLineNoHeader = objMisc.testStringLength(strLineNoHeader, 25);

                                strData = string.Format("01,H,{0, -25}", strLineNoHeader);
                            }
                            w.WriteLine(strData);

                            // Header lines count toward the written total the same way as item
                            // lines.
                            lngRecordCount +=  1;
                        }
                        else
                        {
                            // Validate Field Lengths, Pad Delimited with Spaces
                            string strItem = dr[1].ToString();
                            string strPhase = dr[7].ToString();
                            // Delivery in column 6 and the GIP price in column 61 must be boxed
                            // doubles. Column 61 is not the column 56 that the Spruce exports use
                            // for their GIP value.
                            double dblDeliveryPrice = (Double)dr[6];

                            //Use GIP price for ECS...
                            double dblGIPPrice = (Double)dr[61];

                            // The price field is always zero and prints as ".00" right-aligned in
                            // seven characters, because the #.00 format drops a leading zero.
                            double dblPrice = 0.00;


                            
                            // ABC allows 20-character items and 50-character text, while other
                            // targets allow 8 and 32. The phase is limited to 4 characters either
                            // way.
                            if (strDestinationApp.ToUpper() == "ABC")
                            {
                                strItem = objMisc.testStringLength(strItem, 20);
                                strLineNo = objMisc.testStringLength(strLineNo, 50);
                            } else {
                                strItem = objMisc.testStringLength(strItem, 8);
                                strLineNo = objMisc.testStringLength(strLineNo, 32);
                            }
                            strPhase = objMisc.testStringLength(strPhase, 4);



                            if (strDestinationApp.ToUpper() == "ABC")
                            {
                                // The GIP price uses default formatting right-aligned in 8
                                // characters, so 125.5 gives "   125.5". Delivery 12.5 gives "
                                // 12.50", and the line ends with the literal ".000".
                                string strDataFormat = "01,0,{0, -20},{1, -50},{2, 8},{3, 4},{4,7:#.00},{5,7:#.00},.000";
                                object[] args = { strItem, strLineNo, dblGIPPrice, strPhase, dblDeliveryPrice, dblPrice };
                                strData = string.Format(strDataFormat, args);
                            }
                            else
                            {
                                string strDataFormat = "01,0,{0, -8},{1, -32},{2, 8},{3, 4},{4,7:#.00},{5,7:#.00},.000";
                                object[] args = { strItem, strLineNo, dblGIPPrice, strPhase, dblDeliveryPrice, dblPrice };
                                strData = string.Format(strDataFormat, args);
                            }                          
                            w.WriteLine(strData);
                            lngRecordCount +=  1;
                        }                      
                    }
                }

                


                // Using += keeps any StoreID or EstimatorID notes at the front of the summary.
                strMsg += "Quote record count = ";
                strMsg = strMsg + Convert.ToString(tblExportRecords.Rows.Count);

                strMsg = strMsg + ", Records written to file = " + lngRecordCount.ToString();

                strMsg += "(Note: Disabled Records do not get Exported !)";


                strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".EST";
                objQuote.addQuoteLogEntry(strMsg, "C_Export:Export ECS", false);

                return true;
            }
            catch (Exception ex)
            {
                // Any partial .EST file already written is closed in finally and left in place.
                objMisc.displayMessage(ex.Message, "C_Export:Export ECS", true, true);

                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                if ((w != null))
                {
                    w.Close();
                    w.Dispose();
                }

            }
        }
        #endregion

        #region ---------- Methods to Export Files for Lumber One ----------

        // -----------------------------------------------------------------------------
        // Method to Export a standard-configuration text File for Lumber One
        // -----------------------------------------------------------------------------
        private bool ExportToLumber1(string strDestinationFolder, string strFileName)
        {
            // Uses the same header layout as the ECS export, but always writes a .EST file and
            // always the @Q line. Each line-item record starts with a phase code looked up in
            // tblCPhase.
            Int64 lngRecordCount = 0;
            string strData = "";
            StreamWriter w = null;

            try
            {

                Cursor.Current = Cursors.WaitCursor;
                // Start Checking items
                strMsg = "";


                //Open file for Write
                w = new StreamWriter(strDestinationFolder + "\\" + strFileName.ToUpper() + ".EST", false);

                // Determine and check the Store # (set to 0 if not valid)
                Int32 intStore = 0;
                // Store validation matches the ECS export: an empty ID leaves 0 silently, while
                // non-numeric text sets 0 and adds a note.
                if (objQuote.Quote_StoreID.Length > 0)
                {
                    if (!objMisc.testForNonNumericCharacters(objQuote.Quote_StoreID, false, false))
                    {
                        intStore = Convert.ToInt32(objQuote.Quote_StoreID);
                    }
                    else
                    {
                        strMsg += "StoreID is NOT Numeric, ID set to 0, ";
                    }
                }


                // Determine and check the Estimator ID # (set to 0 if not valid)
                Int32 intEstimator = 0;
                // This check reads .Length, so a null QuoteEstimatorName throws here and the
                // export ends in the catch. The ECS export's IsNullOrEmpty check instead leaves
                // the estimator at 0.
                if (objQuote.QuoteEstimatorName.Length > 0)
                {
                    if (!objMisc.testForNonNumericCharacters(objQuote.QuoteEstimatorName, false, false))
                    {
                        intEstimator = Convert.ToInt32(objQuote.QuoteEstimatorName);
                    }else
                    {
                        strMsg += "EstimatorID is NOT Numeric, ID set to 0, ";
                    }
                }

                // Write - @Q Header

                strData = string.Format("@Q,{0:0},{1:0},QUOTE PRINTER", intStore, intEstimator);

                // Unlike the ECS export, there is no destination-app test, so the @Q line is
                // always the first line.
                w.WriteLine(strData);

                // Write - 00 Header
                string strCustomerNumber = objMisc.testStringLength(objQuote.QuoteSoldToCustomerID, 8);
                string strEstimatorName = objMisc.testStringLength(objQuote.QuoteEstimatorName, 25);
                string strFileNameSave = "";
                char chFileSeparator = '\\';
                // Process File Path to extract just the QuoteNumber.....

                // Strip off Path
                Int32 iLastSeparator = objQuote.QuoteFileName.LastIndexOf(chFileSeparator);
                if (iLastSeparator > 0)
                {
                    strFileNameSave = objQuote.QuoteFileName.Remove(0, (iLastSeparator + 1));

                }
                // Strip off ".es3"
                iLastSeparator = strFileNameSave.LastIndexOf(".");
                if (iLastSeparator > 0)
                {
                    // As in the ECS export, a missing backslash leaves the quote number empty, and
                    // exactly four characters are cut once a dot is found.
                    strFileNameSave = strFileNameSave.Remove((strFileNameSave.Length - 4), 4);
                }


                strFileNameSave = objMisc.testStringLength(strFileNameSave, 14);

                strData = string.Format("00,000,{0, -8},{1, -25},{2, -14},0000000.00", strCustomerNumber, strEstimatorName, strFileNameSave);
                w.WriteLine(strData);

                // Write - 00 Bill To Name
                string strCustomerName = objQuote.QuoteSoldToFirstName.Trim() + " " + objQuote.QuoteSoldToLastName.Trim();
                strCustomerName = objMisc.testStringLength(strCustomerName, 25);
 
                
                strData = string.Format("00,{0, -25}", strCustomerName);
                w.WriteLine(strData);

                // Write - 00 Bill To Address (Line 1 and
                string strAddress = objQuote.QuoteSoldToAddress.Trim();
                string strAddressL1 = "";
                string strAddressL2 = "";
            
                if (strAddress.Length > 25)
                {
                    // Remove(25, Length-25) keeps the first 25 characters and Remove(0, 25) keeps
                    // the rest, which is the same split that Substring gives in the ECS export.
                    strAddressL1 = strAddress.Remove(25, (strAddress.Length - 25));
                    strAddressL2 = strAddress.Remove(0, 25);
                    strAddressL2 = objMisc.testStringLength(strAddressL2, 25);
                }else 
                {
                    strAddressL1 = strAddress;
                }


                strData = string.Format("00,{0, -25}", strAddressL1);
                w.WriteLine(strData);

                // The second address line is always written, as 25 spaces when the address fits on
                // one line.
                strData = string.Format("00,{0, -25}", strAddressL2);
                w.WriteLine(strData);


                // Write - 00 Bill To City
                string strCustomerCity = objMisc.testStringLength(objQuote.QuoteSoldToCity, 25);
                string strCustomerState = objMisc.testStringLength(objQuote.QuoteSoldToState, 2);
                string strCustomerZip = objMisc.testStringLength(objQuote.QuoteSoldToZip, 10);

                strData = string.Format("00,{0, -25},{1, -2},{2, -10}", strCustomerCity, strCustomerState, strCustomerZip);
                w.WriteLine(strData);


                // Write - 01 Ship To Name

                strCustomerName = objQuote.QuoteShipToFirstName.Trim() + " " + objQuote.QuoteShipToLastName.Trim();
                strCustomerName = objMisc.testStringLength(strCustomerName, 25);


                strData = string.Format("01,{0, -25}", strCustomerName);
                w.WriteLine(strData);


                // Write - 01 Ship To Address
                strAddress = objQuote.QuoteShipToAddress.Trim();
                strAddressL1 = "";
                strAddressL2 = "";

                if (strAddress.Length > 25)
                {
                    strAddressL1 = strAddress.Remove(25, (strAddress.Length - 25));
                    strAddressL2 = strAddress.Remove(0, 25);
                    strAddressL2 = objMisc.testStringLength(strAddressL2, 25);
                }else 
                {
                    strAddressL1 = strAddress;
                }


                strData = string.Format("01,{0, -25}", strAddressL1);
                w.WriteLine(strData);

                strData = string.Format("01,{0, -25}", strAddressL2);
                w.WriteLine(strData);

                // Write - 01 Ship To City
                strCustomerCity = objMisc.testStringLength(objQuote.QuoteShipToCity, 25);
                strCustomerState = objMisc.testStringLength(objQuote.QuoteShipToState, 2);
                strCustomerZip = objMisc.testStringLength(objQuote.QuoteShipToZip, 10);

                strData = string.Format("01,{0, -25},{1, -2},{2, -10}", strCustomerCity, strCustomerState, strCustomerZip);
                w.WriteLine(strData);


                // Write - 01 Ship Date
                string formatDate = "00";
                // Builds the same MM/DD/YYYY ship date from the current clock as the ECS export.
                Int32 fDate = System.DateTime.Now.Month;
                if (fDate < 10) {
                    formatDate = "0" + fDate.ToString();
                } else
                {
                    formatDate = fDate.ToString();
                }
                
                formatDate = formatDate + "/";

                fDate = System.DateTime.Now.Day;
                if (fDate < 10)
                {
                    formatDate = formatDate + "0" + fDate.ToString();
                } else
                {
                    formatDate = formatDate + fDate.ToString();
                }
                
                formatDate = formatDate + "/";

                formatDate = formatDate + System.DateTime.Now.Year.ToString(); 
               
                strData = string.Format("01,{0, -10}", formatDate);
                w.WriteLine(strData);

                // Write - Process the Line Items
                // Load each record into the file
                foreach (DataRow dr in tblExportRecords.Rows)
                {
                    // Disabled rows are skipped by reading column 25, and its text must parse as
                    // True or False.
                    Boolean isDisabled = System.Convert.ToBoolean(dr[25].ToString());

                    if (!isDisabled)
                    {
                        // strPhase is declared inside the loop, so each row starts with no code
                        // and cannot inherit the previous row's lookup.
                        string strPhase = "";
                        string strLineNo = dr[2].ToString();
                        string strPhaseName = "";

                        bool headerOnly = System.Convert.ToBoolean(dr[22].ToString());
                        //  Process header only lines
                        if (headerOnly)
                        {
                            // A header row becomes "LOAD " plus the column 2 text, passed through
                            // testStringLength with 25.
                            string strLineNoHeader = "LOAD " + strLineNo;
                            

                            // Determine the Phase Code #
                            strLineNoHeader = objMisc.testStringLength(strLineNoHeader, 25);
                            // Header rows take their phase name from column 44, while item rows
                            // use column 21.
                            strPhaseName = dr[44].ToString();
                            // Single quotes are doubled so a name containing an apostrophe still
                            // forms a valid DataTable filter literal.
                            strExpr = "Name = '" + strPhaseName.Replace("'", "''") + "'";
                            // foundRows is shared class state, and each header and item row
                            // overwrites it here.
                            foundRows = objData.dsData.Tables["tblCPhase"].Select(strExpr);

                            // If several tblCPhase rows share the name, the first column of the
                            // last match wins. With no match strPhase stays empty and becomes
                            // "01".
                            foreach (DataRow dr2 in foundRows)
                            {
                                strPhase = dr2[0].ToString();
                            }

                            if (string.IsNullOrEmpty(strPhase))
                            {
                                strPhase = "01";
                            }
                            // Trim removes leading and trailing spaces, and the format below pads
                            // the text back to 25 characters.
                            strLineNoHeader = strLineNoHeader.Trim();
                            // The phase code is left-justified in two characters, so a code of 3
                            // is written as "3 " before ",H,".
                            strData = string.Format("{0, -2},H,{1, -25}", strPhase, strLineNoHeader);

                            w.WriteLine(strData);

                            lngRecordCount += 1;
                        }
                        else
                        {
                            // Validate Field Lengths, Pad Delimited with Spaces
                            string strItem = dr[1].ToString();
                            double dblDeliveryPrice = (Double)dr[6];
                            // Column 7, which the ECS export writes as the phase, is written here
                            // as the four-character units field.
                            string strUnits =  dr[7].ToString();

                            //Use GIP price for ECS...
                            double dblGIPPrice = (Double)dr[61];

                            double dblPrice = 0.00;

                 

                            // The item width is 14 here, against 8 for standard ECS and 20 for
                            // ABC.
                            strItem = objMisc.testStringLength(strItem, 14);
                            strLineNo = objMisc.testStringLength(strLineNo, 32);
                            strUnits = objMisc.testStringLength(strUnits, 4);





                            // The lookup key for item rows is column 21, the value the Spruce
                            // exports write as the model name.
                            strPhaseName = dr[21].ToString();
                            strExpr = "Name = '" + strPhaseName.Replace("'", "''") + "'";
                            foundRows = objData.dsData.Tables["tblCPhase"].Select(strExpr);

                            foreach (DataRow dr2 in foundRows)
                            {
                                strPhase = dr2[0].ToString();
                            }

                            if (string.IsNullOrEmpty(strPhase))
                            {
                                strPhase = "01";
                            }
                                       
                            // The numeric layout matches the ECS item line, with an always-zero
                            // price printed as ".00" and a literal ".000" at the end. Only the
                            // leading phase code and the 14-character item field differ.
                            string strDataFormat = "{0, -2},0,{1, -14},{2, -32},{3, 8},{4, 4},{5,7:#.00},{6,7:#.00},.000";
                            object[] args = {strPhase, strItem, strLineNo, dblGIPPrice, strUnits, dblDeliveryPrice, dblPrice };
                            strData = string.Format(strDataFormat, args);
                            w.WriteLine(strData);
                            lngRecordCount +=  1;
                        }
                    }
                }





                // Any store or estimator notes gathered above stay at the front of this summary.
                strMsg += "Quote record count = ";
                strMsg = strMsg + Convert.ToString(tblExportRecords.Rows.Count);

                strMsg = strMsg + ", Records written to file = " + lngRecordCount.ToString();

                strMsg += "(Note: Disabled Records do not get Exported !)";


                strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".EST";
                objQuote.addQuoteLogEntry(strMsg, "C_Export:Lumber1", false);

                return true;
            }
            catch (Exception ex)
            {
                // If the export fails, the file stays on disk with whatever lines were written,
                // and finally closes it.
                objMisc.displayMessage(ex.Message, "C_Export:Lumber1", true, true);

                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                if ((w != null))
                {
                    w.Close();
                    w.Dispose();
                }

            }
        }
        #endregion

    }
}
