/*
 * Imports product price lists from four delimited text layouts, and for one layout also a customer
 * list, into the DataTables held in objData. OpenOGC, OpenOmni,
 * OpenMainframeAssocsControllerSeries and OpenPeachTree follow one path: check the file named by
 * m_strFileName, read it line by line, split each line on the format's delimiter, pick fields by
 * position into locals reset for every line, and add one tblProducts row only when a SKU was
 * found. Every product row gets the same 24-column layout, so the readers differ mainly in
 * delimiter and field positions. Each method leaves a result text in m_strMsg and hands it to
 * objMsg. Each returns false when an exception is caught or when its product pass leaves
 * tblProducts empty; none of them clears tblProducts, so rows from an earlier call stay in the
 * table and count toward the totals.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;



namespace LorvaFen
{
    partial class clsImport             // Rev 1.2
    {
        #region        OpenOGC
        /// <summary>
        /// Reads a '|'-delimited product file. Fields 0 to 5 are price levels A to F, field 7 the
        /// status, field 8 the SKU, field 10 the description and field 11 the manufacturer. Returns
        /// true when tblProducts holds at least one row afterwards.
        /// </summary>
        private bool OpenOGC()
        {
            // Every row goes to this table, and the same name is used for the row counts after the
            // loop.
            string strTableName = "tblProducts";

            string strLine;

            // Declared outside the try so the catch can report it. It is reset to "" for every
            // line, so after a failure it holds whatever SKU the failing line had yielded so far,
            // or "".
            string strSku = "";
            string strDesc = "";
            // Gathers a note for each line that was not turned into a row.
            string strMsg = "";
            string strString = "";
            string[] strSplit;
            // Split takes a char array, so the single delimiter is wrapped in one.
            char[] separator3 = { '|' };

            // Both start as null so the finally block can tell whether the file was ever opened
            // before it closes anything.
            FileStream objFileStream = null;
            StreamReader objStreamReader = null;

            DataRow objDataRow;

            clsStrings objString;

            int iLines;

            // Set to true for every line and written unchanged into column 22 of each row.
            bool bProductRetired;

            double dblPriceLevelA;
            double dblPriceLevelB;
            double dblPriceLevelC;
            double dblPriceLevelD;
            double dblPriceLevelE;
            double dblPriceLevelF;

            string strPriceLevelID;
            string strMFR;
            int i;

            try
            {
                // Precondition: a file name must be set and the file must exist. These returns
                // happen before the cursor changes or any file opens; the finally block still
                // runs, finds both streams null and only resets the cursor.
                if (string.IsNullOrEmpty(m_strFileName))
                {
                    m_strMsg = "Error ! No Product File assigned.\nOperation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    return false;
                }
                else if (!File.Exists(m_strFileName))
                {
                    m_strMsg = "Error ! Product File not found.\nOperation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    return false;
                }


                // The wait cursor covers the whole read; the finally block puts back the default
                // cursor on every exit, including exceptions.
                Cursor.Current = Cursors.WaitCursor;

                // open read only
                objFileStream = new FileStream(m_strFileName, FileMode.Open, FileAccess.Read);
                // The reader owns the stream from here on; the stream is opened with read-only
                // access.
                objStreamReader = new StreamReader(objFileStream);

                // One helper instance serves every price field of every line.
                objString = new clsStrings();

                // Counts every line read, including blank lines and lines that produced no row,
                // and is compared with the row count at the end.
                iLines = 0;

                // Priming read. ReadLine returns null at end of stream, so an empty file never
                // enters the loop and ends in the "NO Product records" branch.
                strLine = objStreamReader.ReadLine();
                while (strLine != null)
                {
                    // Every per-line value is reset before parsing, so a field missing from a
                    // short line keeps its default (0 or "") rather than the previous line's
                    // value.
                    bProductRetired = true;

                    dblPriceLevelA = 0;
                    dblPriceLevelB = 0;
                    dblPriceLevelC = 0;
                    dblPriceLevelD = 0;
                    dblPriceLevelE = 0;
                    dblPriceLevelF = 0;

                    strSku = "";
                    strDesc = "";
                    strPriceLevelID = "";
                    strMFR = "";

                    // A line with n delimiters gives n + 1 elements; an empty line gives a single
                    // empty element, which leaves the SKU empty and the line skipped.
                    strSplit = strLine.Split(separator3);
                    // Only positions that actually exist are visited. If a line has just 9 fields,
                    // indices 0 to 8 set the prices, status and SKU, while description and
                    // manufacturer stay "". Fields 6 and 9, and any above 13, fall to default.
                    for (i = 0; i <= strSplit.GetUpperBound(0); i++)
                    {
                        switch (i)
                        {
                            // Fields 12 and 13 are read past but not stored.
                            case 12:    // actual retail
                                break;
                            case 13:    // actual retail with sales tx
                                break;
                            // Price rule, used again for B to F: the raw field goes through
                            // checkPriceStringForDecimal; an empty result or one that
                            // testForNonNumericCharacters flags leaves the level at 0; otherwise
                            // double.Parse converts it using the current culture. If the helper
                            // returns "12.50", a culture with '.' as decimal separator gives 12.5.
                            // Any exception from Parse ends the whole import in the catch, and
                            // rows already added stay in the table.
                            case 0:     // base - A
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, true);
                                if (strString.Length == 0)
                                {
                                    dblPriceLevelA = 0;
                                    break;
                                }

                                if (objString.testForNonNumericCharacters(strString, true))
                                {
                                    dblPriceLevelA = 0;
                                    break;
                                }

                                dblPriceLevelA = double.Parse(strString);
                                break;
                            // Same rule as level A, for field 1.
                            case 1:     // sale price 1 - B
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, true);
                                if (strString.Length == 0)
                                {
                                    dblPriceLevelB = 0;
                                    break;
                                }

                                if (objString.testForNonNumericCharacters(strString, true))
                                {
                                    dblPriceLevelB = 0;
                                    break;
                                }

                                dblPriceLevelB = double.Parse(strString);
                                break;
                            case 2:     // sale price 2 - C
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, true);
                                if (strString.Length == 0)
                                {
                                    dblPriceLevelC = 0;
                                    break;
                                }

                                if (objString.testForNonNumericCharacters(strString, true))
                                {
                                    dblPriceLevelC = 0;
                                    break;
                                }

                                dblPriceLevelC = double.Parse(strString);
                                break;
                            case 3:     // sale price 3 - D
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, true);
                                if (strString.Length == 0)
                                {
                                    dblPriceLevelD = 0;
                                    break;
                                }

                                if (objString.testForNonNumericCharacters(strString, true))
                                {
                                    dblPriceLevelD = 0;
                                    break;
                                }

                                dblPriceLevelD = double.Parse(strString);
                                break;
                            case 4:     // sale price 4 - E
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, true);
                                if (strString.Length == 0)
                                {
                                    dblPriceLevelE = 0;
                                    break;
                                }

                                if (objString.testForNonNumericCharacters(strString, true))
                                {
                                    dblPriceLevelE = 0;
                                    break;
                                }

                                dblPriceLevelE = double.Parse(strString);
                                break;
                            case 5:     // sale price 5 - F
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, true);
                                if (strString.Length == 0)
                                {
                                    dblPriceLevelF = 0;
                                    break;
                                }

                                if (objString.testForNonNumericCharacters(strString, true))
                                {
                                    dblPriceLevelF = 0;
                                    break;
                                }

                                dblPriceLevelF = double.Parse(strString);
                                break;                            
                            // The status text is kept in strPriceLevelID and ends up in column 9.
                            case 7:     // product status
                                strString = strSplit[i];
                                strPriceLevelID = strString.Trim();
                                break;
                            // Trimmed, so a field of only spaces becomes "" and the line is
                            // skipped.
                            case 8:     // sku/product code entry
                                strString = strSplit[i];
                                strSku = strString.Trim();
                                break;
                            case 10:    // description
                                strString = strSplit[i];
                                strDesc = strString.Trim();
                                break;
                            case 11:     // this is read as a manufacturer (and sorted in the database for later use)
                                strString = strSplit[i];
                                // Trimmed before it is stored in column 2.
                                strMFR = strString.Trim();
                                break;
                            default:
                                break;
                        }
                    }

                    // make sure there is a valid SKU in the record
                    if (strSku.Length > 0 && strDesc != "Invalid Product Number")
                    {
                        // Reached only when the SKU is non-empty and the trimmed description is
                        // not exactly "Invalid Product Number"; that comparison is case-sensitive,
                        // so "invalid product number" still produces a row.
                        objDataRow = objData.Tables[strTableName].NewRow();

                        // Column layout shared by all four readers: 0 SKU, 1 description, 2
                        // manufacturer, 3 to 8 price levels A to F, 9 status.
                        objDataRow[0] = strSku;
                        objDataRow[1] = strDesc;
                        objDataRow[2] = strMFR;
                        
                        objDataRow[3] = dblPriceLevelA;
                        objDataRow[4] = dblPriceLevelB;
                        objDataRow[5] = dblPriceLevelC;
                        objDataRow[6] = dblPriceLevelD;
                        objDataRow[7] = dblPriceLevelE;
                        objDataRow[8] = dblPriceLevelF;
                        objDataRow[9] = strPriceLevelID;

                        // Columns 10 and 11 both start out equal to the base price A.
                        objDataRow[10] = dblPriceLevelA;
                        objDataRow[11] = dblPriceLevelA;

                        objDataRow[12] = 0; // default enabled status
                        objDataRow[13] = 0; // suggested price B
                        objDataRow[14] = 0; // suggested price C
                        objDataRow[15] = 0; // suggested price D
                        objDataRow[16] = 0; // suggested price E
                        objDataRow[17] = 0; // suggest price F
                        objDataRow[18] = 0; // markup profit B
                        objDataRow[19] = 0; // markup profit C
                        objDataRow[20] = 0; // markup profit D
                        objDataRow[21] = 0; // markup profit E
                        // Always true here, because nothing between the reset and this line
                        // changes it.
                        objDataRow[22] = bProductRetired; // mark if product is inactive
                        // Column 23 is also initialised to 0.
                        objDataRow[23] = 0;

                        // If tblProducts carries a unique constraint, a duplicate SKU makes Add
                        // throw, which ends the import in the catch with the earlier rows kept.
                        objData.Tables[strTableName].Rows.Add(objDataRow);
                    }
                    else
                    {
                        // The record number is the zero-based iLines, so the third line of the
                        // file is reported as "Record# 2".
                        strMsg = strMsg + "\nRecord# " + iLines + " NOT Imported (Sku: " + strSku + ", Description: " + strDesc + ")";
                    }

                    // The next line is read before the label update, but the label still shows
                    // iLines for the line just processed, starting at 0.
                    strLine = objStreamReader.ReadLine();

                    tbLabel2.Text = "Reading in Product record#: " + iLines;
                    // The loop runs on the UI thread without returning to the message loop, so the
                    // strip is repainted explicitly to show progress.
                    statusStrip1.Refresh();
                    // Incremented after the label update, so at loop end iLines equals the number
                    // of lines read.
                    iLines += 1;
                }


                // see if anything was imported
                if (objData.Tables[strTableName].Rows.Count == 0)
                {
                    // No rows at all is treated as failure and reported through displayMessage
                    // rather than only writeMessageToFile.
                    m_strMsg = "NO Product records were Imported from " + m_strFileName;
                    objMsg.displayMessage(m_strMsg, "C_Import:OGC", true, true);
                    return false;
                }
                else if (objData.Tables[strTableName].Rows.Count < iLines)
                {
                    // Example: 100 lines read and 97 rows in the table gives "only 97 of 100".
                    // Blank lines and lines without a SKU both lower the ratio.
                    m_strMsg = "Warning ! only " + objData.Tables[strTableName].Rows.Count + " of " + iLines + " records were Imported.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:OGC", false);
                }
                else
                {
                    // Also taken when the table held rows before this call and the total reaches
                    // or passes iLines.
                    m_strMsg = objData.Tables[strTableName].Rows.Count + " records Imported.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:OGC", false);
                }


                // Success means at least one row is in tblProducts, not that every line was
                // imported.
                return true;
            }
            catch (Exception ex)
            {
                // m_strMsg gets the exception text plus the last SKU, while the call below is
                // given ex.Message alone.
                m_strMsg = ex.Message + "\nLast Sku to be read = " + strSku;
                objMsg.displayMessage(ex.Message, "C_Import:OGC", true, true);

                return false;
            }
            finally
            {
                // Runs on every exit. Each object is closed only if it was created, so an early
                // return with no file opened touches neither.
                if (objFileStream != null)
                    objFileStream.Close();
                if (objStreamReader != null)
                    objStreamReader.Close();
                // Restores the cursor set to WaitCursor before the read.
                Cursor.Current = Cursors.Default;

            }
        }
        #endregion


        #region        OpenOmni
        /// <summary>
        /// Reads a ';'-delimited product file. Field 0 is the SKU, 2 the description, 3 to 5 price
        /// levels B to D, 7 the base price A and 9 the manufacturer. Nothing here sets levels E and
        /// F or the status, so those columns get 0 and "" in every row.
        /// </summary>
        private bool OpenOmni()
        {
            string strTableName = "tblProducts";

            string strLine;
            string strSku = "";
            string strDesc = "";
            string strMsg = "";
            string strString = "";
            string[] strSplit;
            // Semicolon delimiter, unlike the '|' and ',' used by the other readers.
            char[] separator3 = { ';' };

            FileStream objFileStream = null;
            StreamReader objStreamReader = null;

            DataRow objDataRow;

            clsStrings objString;

            int iLines;

            // Like the other readers, this stays true for every line and becomes column 22.
            bool bProductRetired;

            double dblPriceLevelA;
            double dblPriceLevelB;
            double dblPriceLevelC;
            double dblPriceLevelD;
            double dblPriceLevelE;
            double dblPriceLevelF;

            string strPriceLevelID;
            string strMFR;

            int i;

            try
            {
                // Same precondition as OpenOGC: a missing name or file returns false before
                // anything opens.
                if (string.IsNullOrEmpty(m_strFileName))
                {
                    m_strMsg = "Error ! No Product File assigned.\nOperation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    return false;
                }
                else if (!File.Exists(m_strFileName))
                {
                    m_strMsg = "Error ! Product File not found.\nOperation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    return false;
                }


                Cursor.Current = Cursors.WaitCursor;

                // open read only
                objFileStream = new FileStream(m_strFileName, FileMode.Open, FileAccess.Read);
                objStreamReader = new StreamReader(objFileStream);

                objString = new clsStrings();

                // Counts every line read, blank lines and lines without a SKU included.
                iLines = 0;

                strLine = objStreamReader.ReadLine();
                while (strLine != null)
                {
                    // Per-line reset, so short lines leave later fields at 0 or "" instead of
                    // carrying over values from the previous line.
                    bProductRetired = true;

                    dblPriceLevelA = 0;
                    dblPriceLevelB = 0;
                    dblPriceLevelC = 0;
                    dblPriceLevelD = 0;
                    dblPriceLevelE = 0;
                    dblPriceLevelF = 0;

                    strSku = "";
                    strDesc = "";
                    strPriceLevelID = "";
                    strMFR = "";

                    // An empty line gives one empty element, so its SKU stays "" and it produces
                    // no row.
                    strSplit = strLine.Split(separator3);
                    for (i = 0; i <= strSplit.GetUpperBound(0); i++)
                    {
                        switch (i)
                        {
                            // Fields 10 and 11 are passed over explicitly; fields 1, 6 and 8 fall
                            // to default.
                            case 10:     // actual retail with sales tx
                                break;
                            case 11:
                                break;
                            // The SKU comes first in this layout and is trimmed, so a field of
                            // only spaces counts as no SKU.
                            case 0:     // sku/product code entry
                                strString = strSplit[i];
                                strSku = strString.Trim();
                                break;
                            case 2:     // description
                                strString = strSplit[i];
                                strDesc = strString.Trim();
                                break;
                            case 3:     // sale price 1 - B
                                strString = strSplit[i];
                                // The || short-circuits, so testForNonNumericCharacters is called
                                // only on a non-empty result. When either test holds, break leaves
                                // the level at the 0 set by the reset; otherwise double.Parse uses
                                // the current culture and any exception ends the import in the
                                // catch.
                                strString = objString.checkPriceStringForDecimal(strString, true);
                                if (string.IsNullOrEmpty(strString) || objString.testForNonNumericCharacters(strString, true))
                                    break;
                                dblPriceLevelB = double.Parse(strString);
                                break;
                            case 4:     // sale price 2 - C
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, true);
                                if (string.IsNullOrEmpty(strString) || objString.testForNonNumericCharacters(strString, true))
                                    break;
                                dblPriceLevelC = double.Parse(strString);
                                break;
                            case 5:     // sale price 3 - D
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, true);
                                if (string.IsNullOrEmpty(strString) || objString.testForNonNumericCharacters(strString, true))
                                    break;
                                dblPriceLevelD = double.Parse(strString);
                                break;
                            // The base price A sits at field 7, after the sale prices in this
                            // layout.
                            case 7:     // base - A
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, true);
                                if (string.IsNullOrEmpty(strString) || objString.testForNonNumericCharacters(strString, true))
                                    break;
                                dblPriceLevelA = double.Parse(strString);
                                break;
                            case 9:     // manufacturer
                                strString = strSplit[i];
                                // Trimmed and stored in column 2.
                                strMFR = strString.Trim();
                                break;
                            default:
                                break;
                        }
                    }

                    // make sure there is a SKU in the record
                    if (!string.IsNullOrEmpty(strSku))
                    {
                        // Only a non-empty SKU is required here; there is no description filter
                        // like the one in OpenOGC.
                        objDataRow = objData.Tables[strTableName].NewRow();

                        objDataRow[0] = strSku;
                        objDataRow[1] = strDesc;
                        objDataRow[2] = strMFR;

                        objDataRow[3] = dblPriceLevelA;
                        objDataRow[4] = dblPriceLevelB;
                        objDataRow[5] = dblPriceLevelC;
                        objDataRow[6] = dblPriceLevelD;
                        objDataRow[7] = dblPriceLevelE;
                        objDataRow[8] = dblPriceLevelF;
                        // Always "" in this reader, since no field fills strPriceLevelID.
                        objDataRow[9] = strPriceLevelID;

                        // Columns 10 and 11 copy the base price A, as in the other readers.
                        objDataRow[10] = dblPriceLevelA;
                        objDataRow[11] = dblPriceLevelA;

                        objDataRow[12] = 0;                         // default enabled status
                        objDataRow[13] = 0;                         // suggested price B
                        objDataRow[14] = 0;                         // suggested price C
                        objDataRow[15] = 0;                         // suggested price D
                        objDataRow[16] = 0;                         // suggested price E
                        objDataRow[17] = 0;                         // suggest price F
                        objDataRow[18] = 0;                         // markup profit B
                        objDataRow[19] = 0;                         // markup profit C
                        objDataRow[20] = 0;                         // markup profit D
                        objDataRow[21] = 0;                         // markup profit E
                        objDataRow[22] = bProductRetired;           // mark if product is inactive
                        objDataRow[23] = 0;

                        // A duplicate SKU under a unique constraint on the table would throw here
                        // and end the import in the catch.
                        objData.Tables[strTableName].Rows.Add(objDataRow);
                    }
                    else
                    {
                        // Only lines whose field 0 is empty or blank reach here; the number is the
                        // zero-based line index.
                        strMsg = strMsg + "\nRecord# " + iLines + " NOT Imported (Sku: " + strSku + ", Description: " + strDesc + ")";
                    }

                    strLine = objStreamReader.ReadLine();

                    tbLabel2.Text = "Reading in Product record#: " + iLines;
                    // Forces a repaint, since the loop does not yield to the message loop.
                    statusStrip1.Refresh();
                    iLines++;
                }


                // see if anything was imported
                if (objData.Tables[strTableName].Rows.Count == 0)
                {
                    // An empty table after the read is the failure case and is shown through
                    // displayMessage.
                    m_strMsg = "NO Product records were Imported from " + m_strFileName;
                    objMsg.displayMessage(m_strMsg, "C_Import:Omni", true, true);
                    return false;
                }
                else if (objData.Tables[strTableName].Rows.Count < iLines)
                {
                    // Example: 50 lines with 48 SKUs gives "only 48 of 50".
                    m_strMsg = "Warning ! only " + objData.Tables[strTableName].Rows.Count + " of " + iLines + " records were Imported.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:Omni", false);
                }
                else
                {
                    m_strMsg = objData.Tables[strTableName].Rows.Count + " records Imported.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:Omni", false);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Records the last SKU in m_strMsg, while only ex.Message is passed to
                // displayMessage.
                m_strMsg = ex.Message + "\nLast Sku to be read = " + strSku;
                objMsg.displayMessage(ex.Message, "C_Import:Omni", true, true);

                return false;
            }
            finally
            {
                // Closes whatever was opened, on every exit path.
                if (objFileStream != null)
                    objFileStream.Close();
                if (objStreamReader != null)
                    objStreamReader.Close();
                Cursor.Current = Cursors.Default;

            }
        }
        #endregion


        #region        OpenMainframeAssocsController Series
        /// <summary>
        /// Runs two passes over comma-delimited files. Section 1 reads customers from
        /// m_strFileName_Customers into tblCustomers; section 2 reads products from m_strFileName
        /// into tblProducts. A missing customer file is only logged and the product pass still
        /// runs; a missing product file returns true right after the customer pass.
        /// </summary>
        private bool OpenMainframeAssocsControllerSeries()
        {
            // Shared by both passes and reset to 0 before the product pass.
            int iLines = 0;
            // Names the pass in progress (1 customers, 2 products) so the catch can say which one
            // failed.
            int iSection = 1;

            string strTableName = "tblProducts";

            string strLine;
            string strSku = "";
            string strDesc = "";
            string strMFR = "";
            string strMsg = "";
            string strString = "";
            string[] strSplit;
            // Split does no quote handling, so a comma inside a field adds an element and shifts
            // every later index.
            char[] separator3 = { ',' };
            

            FileStream objFileStream = null;
            StreamReader objStreamReader = null;

            DataRow objDataRow;

            string strCustomerNumber;
            string strWebNickname;
            string strBillingToName;
            string strBillingAddress1;
            string strBillingAddress2;
            string strBillingCity;
            string strBillingState;
            string strTaxExemptState;
            string strPriceLevelID;

            clsStrings objString;

            // Set to true for every product line and stored as column 22.
            bool bProductRetired;

            double dblPriceLevelA;
            double dblPriceLevelB;
            double dblPriceLevelC;
            double dblPriceLevelD;
            double dblPriceLevelE;
            double dblPriceLevelF;

            int i;
            
            try
            {

                Cursor.Current = Cursors.WaitCursor;

                // Both tables are emptied first, so the customer counts reflect this file only.
                // tblPriceLevels is cleared and this method adds no rows to it; tblProducts is not
                // cleared.
                objData.Tables["tblCustomers"].Rows.Clear();
                objData.Tables["tblPriceLevels"].Rows.Clear();

                // Without a customer file the else branch logs a note and the method moves on to
                // the product pass.
                if (File.Exists(m_strFileName_Customers))
                {
                    // open read only
                    objFileStream = new FileStream(m_strFileName_Customers, FileMode.Open, FileAccess.Read);
                    // Uses the same variables as the product pass; they are closed and reopened
                    // between the two files.
                    objStreamReader = new StreamReader(objFileStream);


                    // Priming read; an empty customer file skips the loop and leads to the "NO
                    // Customer records" note.
                    strLine = objStreamReader.ReadLine();
                    while (strLine != null)
                    {
                        if (strLine != null)
                        {
                            // Reset per line so a short line leaves its missing fields as ""
                            // rather than the previous customer's values.
                            strCustomerNumber = "";
                            strWebNickname = "";
                            strBillingToName = "";
                            strBillingAddress1 = "";
                            strBillingAddress2 = "";
                            strBillingCity = "";
                            strBillingState = "";
                            strTaxExemptState = "";

                            // Fields 0 to 6 and 8 are kept, each trimmed; field 7 and anything
                            // past 8 fall to default.
                            strSplit = strLine.Split(separator3);
                            for (i = 0; i <= strSplit.GetUpperBound(0); i++)
                            {
                                strString = "";
                                switch (i)
                                {
                                    case 0: // Customer Account number
                                        strString = strSplit[i];
                                        strCustomerNumber = strString.Trim();
                                        break;
                                    case 1: // Website Nickname
                                        strString = strSplit[i];
                                        strWebNickname = strString.Trim();
                                        break;
                                    case 2: // Billing Name
                                        strString = strSplit[i];
                                        strBillingToName = strString.Trim();
                                        break;
                                    case 3: // Billing Addresss Line#1
                                        strString = strSplit[i];
                                        strBillingAddress1 = strString.Trim();
                                        break;
                                    case 4: // Billing Addresss Line#2
                                        strString = strSplit[i];
                                        strBillingAddress2 = strString.Trim();
                                        break;
                                    case 5: // Billing City
                                        strString = strSplit[i];
                                        strBillingCity = strString.Trim();
                                        break;
                                    case 6: // Billing State
                                        strString = strSplit[i];
                                        strBillingState = strString.Trim();
                                        break;                                
                                    // Kept as one text even when it holds several states.
                                    case 8:	// Tax Exempt State(s)
                                        strString = strSplit[i];
                                        strTaxExemptState = strString.Trim();
                                        break;
                                    default:
                                        break;
                                }                            
                            }

                            // add data to the default customer table
                            objDataRow = objData.Tables["tblCustomers"].NewRow();

                            // Column layout: 0 number, 1 web nickname, 4 billing name, 5 and 6
                            // address lines, 7 city, 9 state, 13 tax-exempt state; columns 2, 3,
                            // 8, 10, 11 and 12 get "".
                            objDataRow[0] = strCustomerNumber;
                            objDataRow[1] = strWebNickname;
                            objDataRow[2] = "";
                            objDataRow[3] = "";
                            objDataRow[4] = strBillingToName;
                            objDataRow[5] = strBillingAddress1;
                            objDataRow[6] = strBillingAddress2;
                            objDataRow[7] = strBillingCity;
                            objDataRow[8] = "";
                            objDataRow[9] = strBillingState;
                            objDataRow[10] = "";
                            objDataRow[11] = "";
                            objDataRow[12] = "";
                            objDataRow[13] = strTaxExemptState;
                            // A row is added for every line with no key check, so a blank line
                            // gives a customer row whose columns are all "".
                            objData.Tables["tblCustomers"].Rows.Add(objDataRow);
                        }




                        // Shows the zero-based count of the line just handled.
                        tbLabel2.Text = "Reading in Customer record#: " + iLines;
                        statusStrip1.Refresh();
                        // Read before iLines is incremented, so at loop end iLines equals the
                        // number of customer lines.
                        strLine = objStreamReader.ReadLine();
                        iLines++;
                    }
                    // Both are closed here because the product pass reuses the same variables; the
                    // finally block only sees the objects from the last file opened.
                    if (objFileStream != null)
                    {
                        objFileStream.Close();
                        objFileStream.Dispose();
                    }
                    if (objStreamReader != null)
                    {
                        objStreamReader.Close();
                        objStreamReader.Dispose();
                    }

                    // see if anything was imported
                    if (objData.Tables["tblCustomers"].Rows.Count == 0)
                    {
                        // Zero customers is logged, not treated as failure; the product pass still
                        // runs.
                        m_strMsg = "NO Customer records were Imported from " + m_strFileName_Customers;
                        objMsg.writeMessageToFile(m_strMsg, "C_Import:MainFrame", false);
                    }
                    else if (objData.Tables["tblCustomers"].Rows.Count < iLines)
                    {
                        m_strMsg = "Warning ! only " + objData.Tables["tblCustomers"].Rows.Count + " of " + iLines + " Customer records were Imported.";
                        objMsg.writeMessageToFile(m_strMsg, "C_Import:MainFrame", false);
                    }
                    else
                    {
                        m_strMsg = objData.Tables["tblCustomers"].Rows.Count + " Customer records Imported.";
                        objMsg.writeMessageToFile(m_strMsg, "C_Import:MainFrame", false);
                    }
                }
                else
                {
                    // Taken when the customer file is missing or the name is empty; File.Exists
                    // returns false for both.
                    m_strMsg = "No Customer File found|selected.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:MainFrame", false);
                }



                // Moves to section 2 and restarts the line count so the product totals cover only
                // the product file.
                iSection += 1;
                iLines = 0;

                // No product file ends the method with true, keeping the customer rows just
                // loaded.
                if (!File.Exists(m_strFileName))
                    return true;


                // open read only
                objFileStream = new FileStream(m_strFileName, FileMode.Open, FileAccess.Read);
                // The product file is opened with read-only access, like the customer file.
                objStreamReader = new StreamReader(objFileStream);

                // One helper instance serves every price field in the product pass.
                objString = new clsStrings();

                strLine = objStreamReader.ReadLine();
                while (strLine != null)
                {
                    // Per-line reset. F is never assigned in this layout, so column 8 is always 0.
                    bProductRetired = true;

                    dblPriceLevelA = 0;
                    dblPriceLevelB = 0;
                    dblPriceLevelC = 0;
                    dblPriceLevelD = 0;
                    dblPriceLevelE = 0;
                    dblPriceLevelF = 0;

                    strSku = "";
                    strDesc = "";
                    strMFR = "";
                    strPriceLevelID = "";

                    if (!string.IsNullOrEmpty(strLine))
                    {
                        // Blank lines skip parsing and add no row, but still count in iLines,
                        // which lowers the "of N" ratio.
                        strSplit = strLine.Split(separator3);
                        for (i = 0; i <= strSplit.GetUpperBound(0); i++)
                        {
                            switch (i)
                            {
                                // Field 12 is passed over; fields 5, 6 and 10 fall to default.
                                case 12:    // actual retail
                                    break;        
                                // Price rule: the cleaned field must be non-empty and pass
                                // testForNonNumericCharacters, otherwise the level stays 0;
                                // double.Parse uses the current culture. Example: a line starting
                                // "10.00,9.50,9.00,8.50,8.00" fills A to E, provided the helpers
                                // leave those fields as they are.
                                case 0:     // A - In Column 0,1 Comma separated Record Format   
                                    strString = strSplit[i];
                                    strString = objString.checkPriceStringForDecimal(strString, true);
                                    if (strString.Length == 0)
                                    {
                                        dblPriceLevelA = 0;
                                        break;
                                    }

                                    if (objString.testForNonNumericCharacters(strString, true))
                                    {
                                        dblPriceLevelA = 0;
                                        break;
                                    }

                                    dblPriceLevelA = double.Parse(strString);
                                    break;
                                case 1:     // B - In Column 0,1 Comma separated Record Format
                                    strString = strSplit[i];
                                    strString = objString.checkPriceStringForDecimal(strString, true);
                                    if (strString.Length == 0)
                                    {
                                        dblPriceLevelB = 0;
                                        break;
                                    }

                                    if (objString.testForNonNumericCharacters(strString, true))
                                    {
                                        dblPriceLevelB = 0;
                                        break;
                                    }

                                    dblPriceLevelB = double.Parse(strString);
                                    break;
                                case 2:     // C - In Column 0,1 Comma separated Record Format
                                    strString = strSplit[i];
                                    strString = objString.checkPriceStringForDecimal(strString, true);
                                    if (strString.Length == 0)
                                    {
                                        dblPriceLevelC = 0;
                                        break;
                                    }

                                    if (objString.testForNonNumericCharacters(strString, true))
                                    {
                                        dblPriceLevelC = 0;
                                        break;
                                    }

                                    dblPriceLevelC = double.Parse(strString);
                                    break;
                                case 3:     // D - In Column 0,1 Comma separated Record Format
                                    strString = strSplit[i];
                                    strString = objString.checkPriceStringForDecimal(strString, true);
                                    if (strString.Length == 0)
                                    {
                                        dblPriceLevelD = 0;
                                        break;
                                    }

                                    if (objString.testForNonNumericCharacters(strString, true))
                                    {
                                        dblPriceLevelD = 0;
                                        break;
                                    }

                                    dblPriceLevelD = double.Parse(strString);
                                    break;
                                case 4:     // E - In Column 0,1 Comma separated Record Format
                                    strString = strSplit[i];
                                    strString = objString.checkPriceStringForDecimal(strString, true);
                                    if (strString.Length == 0)
                                    {
                                        dblPriceLevelE = 0;
                                        break;
                                    }

                                    if (objString.testForNonNumericCharacters(strString, true))
                                    {
                                        dblPriceLevelE = 0;
                                        break;
                                    }

                                    dblPriceLevelE = double.Parse(strString);
                                    break;
                                // Field 7 goes to column 9.
                                case 7:     // Product Status
                                    strString = strSplit[i];
                                    strPriceLevelID = strString.Trim();
                                    break;
                                // The item number is the SKU; trimming makes a blank field count
                                // as no SKU.
                                case 8:     // Item Number
                                    strString = strSplit[i];
                                    strSku = strString.Trim();
                                    break;
                                case 9:     // Marketing Description
                                    strString = strSplit[i];
                                    strDesc = strString.Trim();
                                    break;
                                case 11:     // Manufacturer ID
                                    strString = strSplit[i];
                                    strMFR = strString.Trim();
                                    break;
                                default:
                                    break;
                            }
                        }

                        // make sure there is a SKU in the record
                        if (!string.IsNullOrEmpty(strSku))
                        {
                            // Only a non-empty SKU is required; the row layout matches the other
                            // readers.
                            objDataRow = objData.Tables[strTableName].NewRow();

                            objDataRow[0] = strSku;
                            objDataRow[1] = strDesc;
                            objDataRow[2] = strMFR;

                            objDataRow[3] = dblPriceLevelA;
                            objDataRow[4] = dblPriceLevelB;
                            objDataRow[5] = dblPriceLevelC;
                            objDataRow[6] = dblPriceLevelD;
                            objDataRow[7] = dblPriceLevelE;
                            objDataRow[8] = dblPriceLevelF;

                            objDataRow[9] = strPriceLevelID;

                            // Columns 10 and 11 both copy the base price A.
                            objDataRow[10] = dblPriceLevelA;
                            objDataRow[11] = dblPriceLevelA;
                            objDataRow[12] = 0; // default enabled status
                            objDataRow[13] = 0; // suggested price B
                            objDataRow[14] = 0; // suggested price C
                            objDataRow[15] = 0; // suggested price D
                            objDataRow[16] = 0; // suggested price E
                            objDataRow[17] = 0; // suggest price F
                            objDataRow[18] = 0; // markup profit B
                            objDataRow[19] = 0; // markup profit C
                            objDataRow[20] = 0; // markup profit D
                            objDataRow[21] = 0; // markup profit E
                            objDataRow[22] = bProductRetired;            // mark if product is inactive
                            objDataRow[23] = 0;

                            // Under a unique constraint on the table, a repeated item number would
                            // throw here and end the pass in the catch.
                            objData.Tables[strTableName].Rows.Add(objDataRow);
                        }
                        else
                        {
                            // Lines with content but an empty field 8 land here, numbered from 0.
                            strMsg = strMsg + "\nRecord# " + iLines + " NOT Imported (Sku: " + strSku + ", Description: " + strDesc + ")";
                        }
                    }

                    // Updated for blank lines too, since it sits outside the blank-line check.
                    tbLabel2.Text = "Reading in Product record#: " + iLines;
                    statusStrip1.Refresh();

                    strLine = objStreamReader.ReadLine();
                    iLines++;
                }


                // see if anything was imported
                if (objData.Tables[strTableName].Rows.Count == 0)
                {
                    // An empty product table after the product pass returns false, even if
                    // customers were loaded.
                    m_strMsg = "Warning ! NO Product records were Imported from " + m_strFileName;
                    objMsg.displayMessage(m_strMsg, "C_Import:MainFrame", true, true);
                    return false;
                }
                else if (objData.Tables[strTableName].Rows.Count < iLines)
                {
                    // Example: 200 lines with 190 rows gives "190 of 200 records were Imported."
                    m_strMsg = objData.Tables[strTableName].Rows.Count + " of " + iLines + " records were Imported.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:MainFrame", false);
                }
                else
                {
                    m_strMsg = objData.Tables[strTableName].Rows.Count + " records Imported.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:MainFrame", false);
                }


                // True means at least one product row is in the table.
                return true;
            }
            catch (Exception ex)
            {
                // Example: a failure while reading products gives "Error on Process 2" followed by
                // the exception text.
                m_strMsg = "Error on Process " + iSection + "\n" + ex.Message;
                // During the customer pass strSku is still "", so no SKU is added to the text.
                if (!string.IsNullOrEmpty(strSku))
                {
                   m_strMsg = m_strMsg + "\nLast Sku to be read = " + strSku;
                }
                // displayMessage is handed ex.Message alone, not the built m_strMsg.
                objMsg.displayMessage(ex.Message, "C_Import:MainFrame", true, true);

                return false;
            }
            finally
            {
                // Closes the objects from the last file opened, on every exit path.
                if (objFileStream != null)
                    objFileStream.Close();
                if (objStreamReader != null)
                    objStreamReader.Close();
                Cursor.Current = Cursors.Default;

            }
        }
        #endregion


        #region        OpenPeachTree
        /// <summary>
        /// Reads a comma-delimited product file into tblProducts. Like the other formats, only
        /// lines with a SKU add a row. The row count can therefore be lower than the
        /// lines read.
        /// </summary>
        private bool OpenPeachTree()
        {
            // All rows go to this table; the name is also used for the counts after the loop.
            string strTableName = "tblProducts";

            string strLine;
            string strSku = "";
            string strDesc = "";
            string strString = "";
            string[] strSplit;
            // Comma delimiter with no quote handling: a comma inside the description adds an
            // element and shifts every later index.
            char[] separator3 = { ',' };

            FileStream objFileStream = null;
            StreamReader objStreamReader = null;

            DataRow objDataRow;

            clsStrings objString;

            int iLines;

            bool bProductRetired;

            double dblPriceLevelA;
            double dblPriceLevelB;
            double dblPriceLevelC;
            double dblPriceLevelD;
            double dblPriceLevelE;
            double dblPriceLevelF;

            string strPriceLevelID;
            string strMFR;
            int i;

            try
            {
                // Same precondition as the other single-file readers: no name or no file returns
                // false before anything opens.
                if (string.IsNullOrEmpty(m_strFileName))
                {
                    m_strMsg = "Error ! No Product File assigned.\nOperation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    return false;
                }
                else if (!File.Exists(m_strFileName))
                {
                    m_strMsg = "Error ! Product File not found.\nOperation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    return false;
                }


                // Wait cursor for the read; the finally block restores the default cursor.
                Cursor.Current = Cursors.WaitCursor;

                // open read only
                objFileStream = new FileStream(m_strFileName, FileMode.Open, FileAccess.Read);
                objStreamReader = new StreamReader(objFileStream);

                objString = new clsStrings();

                // Counts every line read, including blank ones and ones without a SKU.
                iLines = 0;


                // Priming read; an empty file skips the loop and ends in the "NO Product records"
                // branch.
                strLine = objStreamReader.ReadLine();
                while (strLine != null)
                {
                    // Per-line reset, so fields missing from a short line stay 0 or "".
                    bProductRetired = true;

                    dblPriceLevelA = 0;
                    dblPriceLevelB = 0;
                    dblPriceLevelC = 0;
                    dblPriceLevelD = 0;
                    dblPriceLevelE = 0;
                    dblPriceLevelF = 0;

                    strSku = "";
                    strDesc = "";
                    strPriceLevelID = "";
                    strMFR = "";

                    // An empty line gives one empty element, so it produces no row.
                    strSplit = strLine.Split(separator3);
                    for (i = 0; i <= strSplit.GetUpperBound(0); i++)
                    {
                        switch (i)
                        {
                            // Stored without trimming, unlike the other readers; surrounding
                            // spaces stay in the SKU column.
                            case 0:     // sku/product code entry
                                strString = strSplit[i];
                                strSku = strString;
                                break;
                            // Also untrimmed.
                            case 1:     // description
                                strString = strSplit[i];
                                strDesc = strString;
                                break;
                            // Field 2 is trimmed and stored in column 9.
                            case 2:     // price level
                                strString = strSplit[i];
                                strPriceLevelID = strString.Trim();
                                break;
                            // Levels B to F come from every fourth field: 7, 11, 15, 19 and 23.
                            // Base A is at field 49 and the manufacturer at field 57, so a line
                            // needs at least 50 fields for A and 58 for the manufacturer; shorter
                            // lines leave them at 0 and "".
                            case 7:     // sale price 1 - B
                                strString = strSplit[i];
                                // The helper is called with false here, where the other readers
                                // pass true; the result is still tested the same way, empty or
                                // flagged meaning 0.
                                strString = objString.checkPriceStringForDecimal(strString, false);
                                if (strString.Length == 0)
                                {
                                    dblPriceLevelB = 0;
                                    break;
                                }

                                if (objString.testForNonNumericCharacters(strString, true))
                                {
                                    dblPriceLevelB = 0;
                                    break;
                                }

                                // double.Parse uses the current culture; any exception ends the
                                // import in the catch, keeping rows already added.
                                dblPriceLevelB = double.Parse(strString);
                                break;
                            case 11:     // sale price 2 - C
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, false);
                                if (strString.Length == 0)
                                {
                                    dblPriceLevelC = 0;
                                    break;
                                }

                                if (objString.testForNonNumericCharacters(strString, true))
                                {
                                    dblPriceLevelC = 0;
                                    break;
                                }

                                dblPriceLevelC = double.Parse(strString);
                                break;
                            case 15:     // sale price 3 - D
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, false);
                                if (strString.Length == 0)
                                {
                                    dblPriceLevelD = 0;
                                    break;
                                }

                                if (objString.testForNonNumericCharacters(strString, true))
                                {
                                    dblPriceLevelD = 0;
                                    break;
                                }

                                dblPriceLevelD = double.Parse(strString);
                                break;
                            case 19:     // sale price 4 - E
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, false);
                                if (strString.Length == 0)
                                {
                                    dblPriceLevelE = 0;
                                    break;
                                }

                                if (objString.testForNonNumericCharacters(strString, true))
                                {
                                    dblPriceLevelE = 0;
                                    break;
                                }

                                dblPriceLevelE = double.Parse(strString);
                                break;
                            case 23:     // sale price 5 - F
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, false);
                                if (strString.Length == 0)
                                {
                                    dblPriceLevelF = 0;
                                    break;
                                }

                                if (objString.testForNonNumericCharacters(strString, true))
                                {
                                    dblPriceLevelF = 0;
                                    break;
                                }

                                dblPriceLevelF = double.Parse(strString);
                                break;
                            // The base price sits far into the line at field 49.
                            case 49:     // base - A
                                strString = strSplit[i];
                                strString = objString.checkPriceStringForDecimal(strString, false);
                                if (strString.Length == 0)
                                {
                                    dblPriceLevelA = 0;
                                    break;
                                }

                                if (objString.testForNonNumericCharacters(strString, true))
                                {
                                    dblPriceLevelA = 0;
                                    break;
                                }

                                // The base price also fills columns 10 and 11 of the row.
                                dblPriceLevelA = double.Parse(strString);
                                break;
                            // Stored without trimming.
                            case 57:     // mfr
                                strString = strSplit[i];
                                strMFR = strString;
                                break;
                            default:
                                break;
                        }
                    }


                    // make sure there is a SKU in the record
                    if (strSku.Trim().Length > 0)
                    {
                    // The SKU test trims only for the check: "   " is skipped, while " AB1 "
                    // produces a row whose SKU is still " AB1 ".
                    objDataRow = objData.Tables[strTableName].NewRow();

                    objDataRow[0] = strSku;
                    objDataRow[1] = strDesc;
                    objDataRow[2] = strMFR;

                    objDataRow[3] = dblPriceLevelA;
                    objDataRow[4] = dblPriceLevelB;
                    objDataRow[5] = dblPriceLevelC;
                    objDataRow[6] = dblPriceLevelD;
                    objDataRow[7] = dblPriceLevelE;
                    objDataRow[8] = dblPriceLevelF;
                    // Column 9 holds the trimmed price level text from field 2.
                    objDataRow[9] = strPriceLevelID;

                    objDataRow[10] = dblPriceLevelA;
                    objDataRow[11] = dblPriceLevelA;

                    objDataRow[12] = 0; // default enabled status
                    objDataRow[13] = 0; // suggested price B
                    objDataRow[14] = 0; // suggested price C
                    objDataRow[15] = 0; // suggested price D
                    objDataRow[16] = 0; // suggested price E
                    objDataRow[17] = 0; // suggest price F
                    objDataRow[18] = 0; // markup profit B
                    objDataRow[19] = 0; // markup profit C
                    objDataRow[20] = 0; // markup profit D
                    objDataRow[21] = 0; // markup profit E
                    // Always true, because it is set at the top of the loop and not changed.
                    objDataRow[22] = bProductRetired; // mark if product is inactive
                    objDataRow[23] = 0;

                    // A duplicate SKU under a unique constraint on the table would throw here and
                    // end the import in the catch.
                    objData.Tables[strTableName].Rows.Add(objDataRow);
                    }



                    // Lines without a SKU are skipped with no note, and the loop moves straight to
                    // the next line.
                    strLine = objStreamReader.ReadLine();

                    tbLabel2.Text = "Reading in Product record#: " + iLines;
                    statusStrip1.Refresh();
                    // Incremented last, so at loop end iLines equals the number of lines read.
                    iLines += 1;
                }


                // see if anything was imported
                if (objData.Tables[strTableName].Rows.Count == 0)
                {
                    // No rows in tblProducts is the failure case, reported through displayMessage.
                    m_strMsg = "NO Product records were Imported from " + m_strFileName;
                    objMsg.displayMessage(m_strMsg, "C_Import:Peach Tree", true, true);
                    return false;
                }
                else if (objData.Tables[strTableName].Rows.Count < iLines)
                {
                    // Example: 60 lines with 55 SKUs gives "only 55 of 60".
                    m_strMsg = "Warning ! only " + objData.Tables[strTableName].Rows.Count + " of " + iLines + " records were Imported.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:Peach Tree", false);
                }
                else
                {
                    m_strMsg = objData.Tables[strTableName].Rows.Count + " records Imported.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:Peach Tree", false);
                }

                return true;
            }
            catch (Exception ex)
            {
                // m_strMsg holds the exception text plus the last SKU, including any spaces it
                // kept.
                m_strMsg = ex.Message + "\nLast Sku to be read = " + strSku;
                objMsg.displayMessage(ex.Message, "C_Import:Peach Tree", true, true);

                return false;
            }
            finally
            {
                // Closes only what was opened and restores the cursor on every exit.
                if (objFileStream != null)
                    objFileStream.Close();
                if (objStreamReader != null)
                    objStreamReader.Close();
                Cursor.Current = Cursors.Default;

            }
        }
        #endregion                                
    }
}
