/*
 * Loads product and customer records from three delimited text formats into the shared in-memory
 * DataSet objData, with one method per format. Each method returns false when an exception reaches
 * its catch or when the product table ends up empty, and OpenPonderosa also returns false when its
 * file name is empty or the file is missing. The two pipe-delimited readers fill tblCustomers from
 * m_strFileName_Customers first and then tblProducts from m_strFileName. The tab-delimited reader
 * loads products only. Each reader goes through its file line by line, splits each line, picks
 * values by field position and sets DataRow columns by index, so both the field layout of each
 * file and the column order of each table are fixed by this code. Progress is shown in tbLabel2,
 * and the outcome text is left in m_strMsg and passed to objMsg.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace LorvaFen
{
    partial class clsImport
    {
        #region Load Data

        #region Open Profit Master

        /// <summary>
        /// Reads the pipe-delimited customer file and then the pipe-delimited product file.
        /// tblCustomers and tblPriceLevels are cleared first, but tblProducts is not, so rows
        /// already in it stay and count toward the totals checked at the end. A missing customer
        /// file only writes a message, and the product stage still runs. A missing product file
        /// skips the product stage, and the method returns true. The method returns false only when
        /// the product table ends up empty or an exception reaches the catch.
        /// </summary>
        private bool OpenProfitMaster()
        {

            #region Variables

            // Counts records read, not rows added. It is reset to 0 between the customer and
            // product stages so that each summary compares against its own file.
            int iRecCount = 0;
            // Stage number used in the error text: 1 while customers are read and 2 once the
            // customer stage is done, so "Error on Process 2" points at the product file.
            int iIndex = 1;

            // Product rows go to this table. The customer stage uses the literal "tblCustomers"
            // instead.
            string TABLE_NAME = "tblProducts";

            string m_strLine;
            String strSKU = "", strStyle;
            string[] strInfo;
            string strPart;
            char[] strDelimiter;
            System.IO.FileStream strm;
            System.IO.StreamReader sr;
            DataRow newRow;

            // Per-record customer values, reset for every line so that a short line leaves its
            // missing fields as empty strings rather than values carried over from the previous
            // line.
            string strSKU_c, strName, strAddress1, strAddress2, strAddress3, strPriceLevel, strStatus, strCity;
            string strState, strType, strUPC, strZip;

            int k;

            clsStrings objstrprice; 
            bool bstatus;

            double dPrice1, dPrice2, dPrice3, dPrice4, dPrice5, dPrice6;

            string strDescription;

            int h;

            #endregion

            // Both files are split on the pipe character alone. A pipe inside a field value shifts
            // every later field by one position.
            strDelimiter = ("|").ToCharArray();
            // Streams start as null so that the finally block can tell whether a file was ever
            // opened.
            strm = null;
            sr = null;
            try
            {
                // Shows the wait cursor for the whole import. The finally block restores the
                // default cursor on every exit path, including the early returns.
                Cursor.Current = Cursors.WaitCursor;

                // Customers and price levels are replaced on each run. Nothing in this method adds
                // rows back to tblPriceLevels.
                objData.Tables["tblCustomers"].Rows.Clear();
                
                objData.Tables["tblPriceLevels"].Rows.Clear();

                #region Open up Customer File

                // FileMode.Open throws for a missing file. Checking first lets a missing customer
                // file be logged and skipped while the product stage still runs.
                if (File.Exists(m_strFileName_Customers))
                {

                    strm = new FileStream(m_strFileName_Customers, FileMode.Open);
                    sr = new StreamReader(strm);
                    // Priming read. The loop ends when ReadLine returns null at end of file. Blank
                    // lines are not null, so each one still becomes a customer row with every
                    // field empty.
                    m_strLine = sr.ReadLine();
                    while (m_strLine != null)
                    {
                        if (m_strLine != null)
                        {
                            strSKU_c = "";
                            strName = "";
                            strAddress1 = "";
                            strAddress2 = "";
                            strAddress3 = "";
                            strPriceLevel = "";
                            strState = "";
                            strZip = "";
                            strCity = "";

                            strStatus = "";
                            strType = "";
                            strUPC = "";
                            // Example: "A3|A2|A1|L2|Town|ST|12345|Y|a|b|c|C100|Shop Name" splits
                            // into 13 fields. Indexes 8 to 10 match no case below and are dropped.
                            strInfo = m_strLine.Split( strDelimiter );


                            for (k = 0; k <= strInfo.GetUpperBound( 0 ); k++)
                            {
                                strPart = "";
                                switch ( k)
                                {
                                    case 0:
                                        strPart = strInfo[k];
                                        strAddress3 = strPart.Trim();
                                        break;
                                    case 1:
                                        strPart = strInfo[k];
                                        strAddress2 = strPart.Trim();
                                        break;
                                    case 2:
                                        strPart = strInfo[k];
                                        strAddress1 = strPart.Trim();
                                        break;
                                    case 3:
                                        strPart = strInfo[k];
                                        strPriceLevel = strPart.Trim();
                                        break;
                                    case 4:
                                        strPart = strInfo[k];
                                        strCity = strPart.Trim();
                                        break;
                                    case 5:
                                        strPart = strInfo[k];
                                        strState = strPart.Trim();
                                        break;
                                    case 6:
                                        strPart = strInfo[k];
                                        strZip = strPart.Trim();
                                        break;
                                    case 7:
                                        strPart = strInfo[k];
                                        strStatus = strPart.Trim();
                                        break;
                                    case 11:
                                        strPart = strInfo[k];
                                        strSKU_c = strPart.Trim();
                                        break;
                                    case 12:
                                        strPart = strInfo[k];
                                        strName = strPart.Trim();
                                        break;
                                }

                               
                            }

                            newRow = objData.Tables["tblCustomers"].NewRow();

                            newRow[0] = strSKU_c;
                            newRow[1] = strAddress1;
                            newRow[2] = strAddress2;
                            newRow[3] = strAddress3;
                            newRow[4] = strPriceLevel;
                            newRow[5] = strCity;
                            newRow[6] = strState;
                            newRow[7] = strZip;
                            // Type and UPC are never read from the file in this method, so these
                            // columns are always empty strings.
                            newRow[8] = strType;
                            newRow[9] = strStatus;
                            newRow[10] = strUPC;
                            newRow[11] = "";
                            newRow[12] = "";
                            newRow[13] = strName;

                            // Every non-null line reaches this Add, so the row count grows by one
                            // per line read.
                            objData.Tables["tblCustomers"].Rows.Add(newRow);
                            // Shows the zero-based number of the record just added. Refresh
                            // repaints the status strip at once, because the loop does not return
                            // to the message loop until the file is done.
                            tbLabel2.Text = "Reading in Customer record#: " + iRecCount;
                            statusStrip1.Refresh(); 
                            iRecCount++;
                        }
                        m_strLine = sr.ReadLine();
                    }
                    // Releases the customer file before the product file is opened. strm and sr
                    // are reassigned in the product stage, and the finally block closes whichever
                    // streams they refer to last.
                    if (strm != null)
                    {
                        strm.Close();
                        strm.Dispose();
                    }
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    // Summary of the customer stage, written through writeMessageToFile only. None
                    // of these outcomes stops the product stage or changes the return value.
                    if (objData.Tables["tblCustomers"].Rows.Count == 0)
                    {
                        m_strMsg = "NO Customer records were Imported from " + m_strFileName_Customers;
                        objMsg.writeMessageToFile(m_strMsg, "C_Import:Profit Master", false);
                    }
                    else if (objData.Tables["tblCustomers"].Rows.Count < iRecCount)
                    {
                        // Reached when fewer rows exist than lines counted, for example "only 8 of
                        // 10".
                        this.m_strMsg = "Warning ! only " + objData.Tables["tblCustomers"].Rows.Count + " of " + iRecCount + " Customer records were Imported.";
                        objMsg.writeMessageToFile(m_strMsg, "C_Import:Profit Master", false);
                    }
                    else
                    {
                        m_strMsg = objData.Tables["tblCustomers"].Rows.Count + " Customer records Imported.";
                        objMsg.writeMessageToFile(m_strMsg, "C_Import:Profit Master", false);
                    }

                }
                else
                {
                    // A missing customer file is not an error here. The method goes on to the
                    // products with tblCustomers left empty.
                    m_strMsg = "No Customer File found|selected.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:Profit Master", false);
                }
                #endregion

                // Switches the stage number to 2 so that an exception from here on is reported
                // against the product file.
                iIndex++;

                
                // Restarts the count so that the product summary compares only product lines with
                // product rows.
                iRecCount = 0;

                #region Open Up Product File
                // Open Product File

                    if (File.Exists(m_strFileName))
                    {
                        strm = new FileStream(m_strFileName, FileMode.Open);
                        sr = new StreamReader(strm);
                        // One helper instance checks and cleans price text, and it is reused for
                        // every price field of every line.
                        objstrprice = new clsStrings();

                        m_strLine = sr.ReadLine();
                        while (m_strLine != null)
                        {
                            // Per-line defaults. Every price starts at 0 and strSKU at "", so the
                            // catch never reports a SKU left over from an earlier line once a new
                            // line begins. bstatus stays true because nothing in this loop sets it
                            // false.
                            bstatus = true; dPrice1 = 0; dPrice2 = 0; dPrice3 = 0; dPrice4 = 0; dPrice5 = 0; dPrice6 = 0; strSKU = "";
                            strDescription = "";
                            strStatus = "";
                            strStyle = ""; strPart = ""; 

                            // Blank lines are skipped without being counted, so they never appear
                            // in the warning totals.
                            if (!String.IsNullOrEmpty(m_strLine))
                            {

                                strInfo = m_strLine.Split(strDelimiter);

                                // Inside this switch, continue moves on to the next field. It acts
                                // like break here, because nothing follows the switch in the loop
                                // body. Fields 6 and 9, fields 12 and 13, and any field past 13
                                // leave no value.
                                for (h = 0; h <= strInfo.GetUpperBound(0); h++)
                                {
                                    switch (h)
                                    {

                                        case 12:
                                            continue;
                                        case 13:
                                            continue;
                                        // Fields 0 to 5 are six price columns, all handled alike.
                                        // The text goes through checkPriceStringForDecimal, and if
                                        // the result is empty or testForNonNumericCharacters
                                        // reports non-numeric characters, the price stays 0 and
                                        // Double.Parse is not called.
                                        case 0: //Base Price 
                                            strPart = strInfo[h];

                                            strPart = objstrprice.checkPriceStringForDecimal(strPart, true);

                                            if (strPart.Length == 0)
                                            {
                                                dPrice1 = 0;
                                                continue;
                                            }

                                            if ( objstrprice.testForNonNumericCharacters( strPart, true ) )
                                            {
                                                dPrice1 = 0;
                                                continue;
                                            }

                                            // Double.Parse uses the current culture. If it throws,
                                            // the catch ends the whole import and returns false,
                                            // and the rows added so far stay in the table.
                                            dPrice1 = Double.Parse(strPart);
                                            break;

                                        case 1: //Profit Wave Price 
                                            strPart = strInfo[h];

                                            strPart = objstrprice.checkPriceStringForDecimal(strPart, true);

                                            if ( strPart.Length == 0 )
                                            {
                                                dPrice2 = 0;
                                                continue;
                                            }

                                            if (objstrprice.testForNonNumericCharacters(strPart, true))
                                            {
                                                dPrice2 = 0;
                                                continue;
                                            }

                                            dPrice2 = Double.Parse(strPart);
                                            break;

                                        case 2: //Special Priced 
                                            strPart = strInfo[h];

                                            strPart = objstrprice.checkPriceStringForDecimal(strPart, true);

                                            if ( strPart.Length == 0)
                                            {
                                                dPrice3 = 0;
                                                continue;
                                            }

                                            if (objstrprice.testForNonNumericCharacters(strPart, true))
                                            {
                                                dPrice3 = 0;
                                                continue;
                                            }

                                            dPrice3 = Double.Parse(strPart); ;
                                            break;

                                        case 3: //Price3 
                                            strPart = strInfo[h];

                                            strPart = objstrprice.checkPriceStringForDecimal(strPart, true);

                                            if( strPart.Length == 0)
                                            {
                                                dPrice4 = 0;
                                                continue;
                                            }


                                            if ( objstrprice.testForNonNumericCharacters( strPart, true))
                                            {
                                                dPrice4 = 0;
                                                continue;
                                            }

                                            dPrice4 = Double.Parse(strPart);
                                            break;

                                        case 4: //Price4 
                                            strPart = strInfo[h];

                                            strPart = objstrprice.checkPriceStringForDecimal(strPart, true);

                                            if ( strPart.Length == 0)
                                            {
                                                dPrice5 = 0;
                                                continue;
                                            }

                                            if ( objstrprice.testForNonNumericCharacters( strPart, true))
                                            {
                                                dPrice5 = 0;
                                                continue;
                                            }

                                            dPrice5 = Double.Parse(strPart);
                                            break;

                                        case 5: //Price5 
                                            strPart = strInfo[h];

                                            strPart = objstrprice.checkPriceStringForDecimal(strPart, true);

                                            if ( strPart.Length == 0)
                                            {
                                                dPrice6 = 0;
                                                continue;
                                            }

                                            if ( objstrprice.testForNonNumericCharacters( strPart, true))
                                            {
                                                dPrice6 = 0;
                                                continue;
                                            }

                                            dPrice6 = Double.Parse(strPart);
                                            break;

                                        // Status is kept as trimmed text, with no shortening or
                                        // case change.
                                        case 7: //Web Status 
                                            strPart = strInfo[h];
                                            strStatus = strPart.Trim();
                                            break;

                                        case 8: //SKU 
                                            strPart = strInfo[h];
                                            strSKU = strPart.Trim();
                                            break;

                                        case 10: //Description 
                                            strPart = strInfo[h];
                                            strDescription = strPart.Trim();
                                            break;

                                        case 11: //Style 
                                            strPart = strInfo[h];
                                            strStyle = strPart.Trim();
                                            break;

                                    }

                                }
                                 

                                // A record is kept only if it has a non-empty SKU and a
                                // description other than the exact text "Invalid Product Number".
                                // The comparison is case-sensitive and runs on the trimmed
                                // description.
                                if (strSKU.Length > 0 && strDescription != "Invalid Product Number")
                                {

                                    // Row order must match tblProducts: SKU, description, style,
                                    // six prices, status, the base price twice, ten zero columns,
                                    // the status flag, and a final zero.
                                    newRow = objData.Tables[TABLE_NAME].NewRow();

                                    newRow[0] = strSKU;
                                    newRow[1] = strDescription;
                                    newRow[2] = strStyle;
                                    newRow[3] = dPrice1;
                                    newRow[4] = dPrice2;
                                    newRow[5] = dPrice3;
                                    newRow[6] = dPrice4;
                                    newRow[7] = dPrice5;
                                    newRow[8] = dPrice6;
                                    newRow[9] = strStatus;

                                    // Columns 10 and 11 are both filled with the base price from
                                    // field 0, not with any other field.
                                    newRow[10] = dPrice1;
                                    newRow[11] = dPrice1;

                                    newRow[12] = 0;
                                    newRow[13] = 0;
                                    newRow[14] = 0;
                                    newRow[15] = 0;
                                    newRow[16] = 0;
                                    newRow[17] = 0;
                                    newRow[18] = 0;
                                    newRow[19] = 0;
                                    newRow[20] = 0;
                                    newRow[21] = 0;
                                    // Always true in this method, because bstatus is never changed
                                    // after the per-line reset.
                                    newRow[22] = bstatus;
                                    newRow[23] = 0;
                                    objData.Tables[TABLE_NAME].Rows.Add(newRow);
                                }
                                else
                                {
                                    // Appends a note for each rejected line to m_strMsg, which at
                                    // this point still holds the customer summary. The summary
                                    // assignments after the loop replace the whole text, so these
                                    // notes are not kept past the end of the loop.
                                    m_strMsg = m_strMsg + "\nRecord# " + iRecCount + " NOT Imported (Sku: " + strSKU + ", Description: " + strDescription + ")";
                                }


                                // Rejected lines are counted too, so iRecCount ends as the number
                                // of non-blank lines. When the table started empty, the gap
                                // between it and the row count equals the number of rejected
                                // lines.
                                tbLabel2.Text = "Reading in Product record#: " + iRecCount;
                                statusStrip1.Refresh();
                                iRecCount++;
                            }
                            m_strLine = sr.ReadLine();

                        }
                        // An empty product table is the only outcome shown with displayMessage and
                        // the only one that returns false outside the catch. Example: 10 non-blank
                        // lines with 2 rejected, added to an empty table, give "Warning ! only 8
                        // of 10 records were Imported."
                        if (objData.Tables[TABLE_NAME].Rows.Count == 0)
                        {
                            m_strMsg = "NO Product records were Imported from " + m_strFileName;
                            objMsg.displayMessage(m_strMsg, "C_Import:Profit Master", true, true);
                            return false;
                        }
                        else if (objData.Tables[TABLE_NAME].Rows.Count < iRecCount)
                        {
                            this.m_strMsg = "Warning ! only " + objData.Tables[TABLE_NAME].Rows.Count + " of " + iRecCount + " records were Imported.";
                            objMsg.writeMessageToFile(m_strMsg, "C_Import:Profit Master", false);
                        }
                        else
                        {
                            m_strMsg = objData.Tables[TABLE_NAME].Rows.Count + " records Imported.";
                            objMsg.writeMessageToFile(m_strMsg, "C_Import:Profit Master", false);

                        }
                        // Returns here whenever the product file existed. The later return is
                        // reached only when there is no product file, and it gives true whatever
                        // happened in the customer stage.
                        return true;
                    }
                    

                #endregion

                return true;
            }
            catch (Exception e)
            {
                // Builds a fuller text with the stage number and the last SKU parsed and stores it
                // in m_strMsg, while the display call below is given only the exception message.
                m_strMsg = "Error on Process " + iIndex + "\n" + e.Message;
                if (!String.IsNullOrEmpty(strSKU))
                {
                    m_strMsg = m_strMsg + "\nLast Sku to be read = " + strSKU; 
                }
               objMsg.displayMessage(e.Message, "C_Import:Profit Master", true, true);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns. Closing a stream that was
                // already closed after the customer stage does not throw.
                if (strm != null)
                {
                    strm.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
                Cursor.Current = Cursors.Default;
            } 


        }

        #endregion

        #region Open Ponderosa

        /// <summary>
        /// Reads a tab-delimited product file into tblProducts. It returns false with a logged
        /// message when the file name is empty or the file does not exist. It clears no table and
        /// sets no wait cursor, but its finally block still resets the cursor to the default. Every
        /// line, blank ones included, becomes a product row, because there is no SKU or description
        /// filter. Messages after the checks are tagged "C_Import:L1".
        /// </summary>
        private bool OpenPonderosa()
        {
            #region Variables
            String strValue;
            string[] strData;
            string strItem;
            char[] strDelimiter;
            string TABLE_NAME = "tblProducts";
            System.IO.FileStream strm = null;
            System.IO.StreamReader sr = null;
            
            int k;
            DataRow newRow;

            string strStyle, strDescription, strSKU = "", strWeight;
            double dPrice1, dPrice2, dPrice3, dPrice4, dPrice5, dPrice6;
            clsStrings objstrprice;
            // Starts at 1, so after n lines it holds n+1, and the summary subtracts 1 to get the
            // line count.
            int iRecCount;
            bool bstatus;
            #endregion

            // Fields are separated by tabs. Quotes do not protect a tab inside a value; they are
            // only trimmed off the description.
            strDelimiter = ("\t").ToCharArray();
            
            try
            {

                #region Check

                // Validation messages are tagged with CLASS_TITLE, while the messages after
                // loading use the literal "C_Import:L1".
                if (String.IsNullOrEmpty(m_strFileName))
                {
                    m_strMsg = "Error ! No Product File assigned.\nOperation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    return false;
                }

                if (!File.Exists(m_strFileName))
                {
                    m_strMsg = "Error ! Product File not found.\nOperation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    return false;
                }

                #endregion

                #region Load Products

                // Opened only after both checks pass. The finally block is the only place where
                // this stream is closed.
                strm = new FileStream(m_strFileName, FileMode.Open);
                sr = new StreamReader(strm);
                

                objstrprice = new clsStrings();

                iRecCount = 1;
                // Priming read. The next line is read near the end of each pass, after the row has
                // been added.
                strValue = sr.ReadLine();
                while (strValue != null)
                {
                    // Per-line resets. Every price starts at 0d, so an empty or rejected price
                    // field stores 0.
                    bstatus = true; strSKU = ""; strStyle = ""; strDescription = ""; strWeight = "";
                    dPrice1 = 0d;
                    dPrice2 = 0d;
                    dPrice3 = 0d;
                    dPrice4 = 0d;
                    dPrice5 = 0d;
                    dPrice6 = 0d;
                    if (strValue != null)
                    {

                         

                        // A blank line splits into a single empty field, so it still produces a
                        // row with an empty SKU and zero prices.
                        strData = strValue.Split(strDelimiter);
                        

                         

                        // Positions missing from a short line and fields past index 9 are ignored,
                        // and their defaults stay in place.
                        for (k = 0; k <= strData.GetUpperBound(0); k++)
                        {
                            switch (k)
                            {
                                // The SKU comes from the first field here, whereas the pipe
                                // readers take it from field 8.
                                case 0: //SKU 
                                    strItem = strData[k];
                                    strSKU = strItem.Trim();

                                    break;

                                // After trimming, one leading and one trailing double quote are
                                // removed. For example, "\"Red Cap, 2 pk\"" becomes Red Cap, 2 pk.
                                // Inner quotes are kept, and a lone quote character becomes an
                                // empty description.
                                case 1: //Description 
                                    strItem = strData[k];
                                    strDescription = strItem.Trim();
                                    if (strDescription.StartsWith("\""))
                                    {
                                        strDescription = strDescription.Remove(0, 1);
                                    }
                                    if (strDescription.EndsWith("\""))
                                    {
                                        strDescription = strDescription.Remove((strDescription.Length - 1), 1);
                                    }
                                    break;

                                // Field 2 is stored in the style variable, so it ends up in row
                                // column 2.
                                case 2: //Status 
                                    strItem = strData[k];
                                    strStyle = strItem.Trim();

                                    break;

                                // Weight is kept as text and written to row column 9, the column
                                // that the pipe readers fill with status.
                                case 3: //Weight 
                                    strItem = strData[k];
                                    strWeight = strItem.Trim();
                                    break;

                                // Price fields 4 to 9 go through checkPriceStringForDecimal with
                                // false as the second argument, where the pipe readers pass true.
                                // Empty or flagged text leaves the price at 0. Field 4 uses early
                                // continue statements and fields 5 to 9 use nested ifs, with the
                                // same result.
                                case 4: //Base Price 
                                    strItem = strData[k];
                                    strItem = objstrprice.checkPriceStringForDecimal(strItem, false);
                                    if (strItem.Length == 0)
                                    {
                                        dPrice1 = 0;
                                        continue;
                                    }

                                    if (objstrprice.testForNonNumericCharacters(strItem, true))
                                    {
                                        dPrice1 = 0;
                                        continue;
                                    }
                                    dPrice1 = Double.Parse(strItem);
                                    break;

                                case 5: //PW Price 
                                    strItem = strData[k];
                                    strItem = objstrprice.checkPriceStringForDecimal(strItem, false);
                                    if (!String.IsNullOrEmpty(strItem))
                                    {
                                        if (!objstrprice.testForNonNumericCharacters(strItem, true))
                                        {
                                            dPrice2 = Double.Parse(strItem);
                                        }
                                    }
                                    break;

                                case 6: //Sale Price 
                                    strItem = strData[k];
                                    strItem = objstrprice.checkPriceStringForDecimal(strItem, false);
                                    if (!String.IsNullOrEmpty(strItem))
                                    {
                                        if (!objstrprice.testForNonNumericCharacters(strItem, true))
                                        {
                                            dPrice3 = Double.Parse(strItem);
                                        }
                                    }
                                    break;

                                case 7: //Sale Price 
                                    strItem = strData[k];
                                    strItem = objstrprice.checkPriceStringForDecimal(strItem, false);
                                    if (!String.IsNullOrEmpty(strItem))
                                    {
                                        if (!objstrprice.testForNonNumericCharacters(strItem, true))
                                        {
                                            dPrice4 = Double.Parse(strItem);
                                        }
                                    }
                                    break;

                                case 8: //Sale Price 
                                    strItem = strData[k];
                                    strItem = objstrprice.checkPriceStringForDecimal(strItem, false);
                                    if (!String.IsNullOrEmpty(strItem))
                                    {
                                        if (!objstrprice.testForNonNumericCharacters(strItem, true))
                                        {
                                            dPrice5 = Double.Parse(strItem);
                                        }
                                    }
                                    break;

                                // Field 9 fills the sixth price, so six consecutive fields from
                                // index 4 map to the six price columns.
                                case 9:
                                    strItem = strData[k];
                                    strItem = objstrprice.checkPriceStringForDecimal(strItem, false);
                                    if (!String.IsNullOrEmpty(strItem))
                                    {
                                        if (!objstrprice.testForNonNumericCharacters(strItem, true))
                                        {
                                            dPrice6 = Double.Parse(strItem);
                                        }
                                    }
                                    break;

                            }

                        }

                        // Same column layout as the pipe readers' product rows, except that column
                        // 9 holds the weight.
                        newRow = objData.Tables[TABLE_NAME].NewRow();

                        newRow[0] = strSKU;
                        newRow[1] = strDescription;
                        newRow[2] = strStyle;
                        newRow[3] = dPrice1;
                        newRow[4] = dPrice2;
                        newRow[5] = dPrice3;
                        newRow[6] = dPrice4;
                        newRow[7] = dPrice5;
                        newRow[8] = dPrice6;
                        newRow[9] = strWeight;
                        // The base price fills both column 10 and column 11, as in the other
                        // readers.
                        newRow[10] = dPrice1;
                        newRow[11] = dPrice1;

                        newRow[12] = 0;
                        newRow[13] = 0;
                        newRow[14] = 0;
                        newRow[15] = 0;
                        newRow[16] = 0;
                        newRow[17] = 0;
                        newRow[18] = 0;
                        newRow[19] = 0;
                        newRow[20] = 0;
                        newRow[21] = 0;
                        // Always true, because bstatus is reset to true for each line and never
                        // changed.
                        newRow[22] = bstatus;

                        newRow[23] = 0;


                        objData.Tables[TABLE_NAME].Rows.Add(newRow);

                         

                        // The next line is read before the progress update, so the while condition
                        // tests it on the next pass.
                        strValue = sr.ReadLine();
                         
                        // iRecCount is one-based here, so the label shows the number of the line
                        // just stored.
                        tbLabel2.Text = "Reading in Product record#: " + iRecCount;
                        statusStrip1.Refresh();
                        iRecCount++;
                    }

                    
                }
                #endregion

                // Example: a 3-line file ends with iRecCount at 4, and the warning test compares
                // the row count with 4 - 1 = 3.
                if (objData.Tables[TABLE_NAME].Rows.Count == 0)
                {
                    m_strMsg = "NO Product records were Imported from " + m_strFileName;
                    objMsg.displayMessage(m_strMsg, "C_Import:L1", true, true);
                    return false;
                }
                else if (objData.Tables[TABLE_NAME].Rows.Count < iRecCount - 1)
                {
                    this.m_strMsg = "Warning ! only " + objData.Tables[TABLE_NAME].Rows.Count + " of " + (iRecCount - 1) + " records were Imported.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:L1", false);
                }
                else
                {
                    m_strMsg = objData.Tables[TABLE_NAME].Rows.Count + " records Imported.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:L1", false);

                }

                return true;


            }
            catch (Exception ex)
            {
                // Keeps the exception text plus the SKU of the line being parsed in m_strMsg. Only
                // the exception text is displayed.
                m_strMsg = ex.Message + "\nLast Sku to be read = " + strSKU;
                objMsg.displayMessage(ex.Message, "C_Import:L1", true, true);
                return false;
            }
            finally
            {
                // The body never closes the file, so it is released here on every path, including
                // the early returns and exceptions.
                if (strm != null)
                {
                    strm.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
                Cursor.Current = Cursors.Default;
            }

        }

        #endregion

        #region Open Prism

        /// <summary>
        /// Follows the same two-stage flow as OpenProfitMaster, with the same files, delimiter,
        /// field positions and row layouts. The differences are in the product stage: field 14 is
        /// skipped as well, and the web status is shortened and upper-cased before it is stored.
        /// Messages are tagged "C_Import:Prism". As in OpenProfitMaster, a missing product file
        /// leads to a return of true.
        /// </summary>
        private bool OpenPrism()
        {

            #region Variables

            int iRecCount = 0;
            int iIndex = 1;

            string TABLE_NAME = "tblProducts";

            string m_strLine;
            String strSKU = "", strStyle;
            string[] strInfo;
            string strPart;
            char[] strDelimiter;
            System.IO.FileStream strm;
            System.IO.StreamReader sr;
            DataRow newRow;

            string strSKU_c, strName, strAddress1, strAddress2, strAddress3, strPriceLevel, strStatus, strCity;
            string strState, strType, strUPC, strZip;

            int k;

            clsStrings objstrprice;
            bool bstatus;

            double dPrice1, dPrice2, dPrice3, dPrice4, dPrice5, dPrice6;

            string strDescription;

            int h;

            #endregion

            // Pipe delimiter for both files, so a pipe inside a value shifts every later field.
            strDelimiter = ("|").ToCharArray();
            strm = null;
            sr = null;
            try
            {
                // Wait cursor for the whole import. The finally block restores the default cursor.
                Cursor.Current = Cursors.WaitCursor;

                // Customers and price levels are replaced, and tblProducts keeps any rows already
                // in it.
                objData.Tables["tblCustomers"].Rows.Clear();

                objData.Tables["tblPriceLevels"].Rows.Clear();

                #region Open up Customer File

                // A missing customer file is logged, and the product stage still runs.
                if (File.Exists(m_strFileName_Customers))
                {

                    strm = new FileStream(m_strFileName_Customers, FileMode.Open);
                    sr = new StreamReader(strm);
                    // Priming read. Blank customer lines are not skipped and become rows with
                    // empty fields.
                    m_strLine = sr.ReadLine();
                    while (m_strLine != null)
                    {
                        if (m_strLine != null)
                        {
                            strSKU_c = "";
                            strName = "";
                            strAddress1 = "";
                            strAddress2 = "";
                            strAddress3 = "";
                            strPriceLevel = "";
                            strState = "";
                            strZip = "";
                            strCity = "";

                            strStatus = "";
                            strType = "";
                            strUPC = "";
                            strInfo = m_strLine.Split(strDelimiter);


                            for (k = 0; k <= strInfo.GetUpperBound(0); k++)
                            {
                                strPart = "";
                                switch (k)
                                {

                                    case 0:
                                        strPart = strInfo[k];
                                        strAddress3 = strPart.Trim();
                                        break;
                                    case 1:
                                        strPart = strInfo[k];
                                        strAddress2 = strPart.Trim();
                                        break;
                                    case 2:
                                        strPart = strInfo[k];
                                        strAddress1 = strPart.Trim();
                                        break;
                                    case 3:
                                        strPart = strInfo[k];
                                        strPriceLevel = strPart.Trim();
                                        break;
                                    case 4:
                                        strPart = strInfo[k];
                                        strCity = strPart.Trim();
                                        break;
                                    case 5:
                                        strPart = strInfo[k];
                                        strState = strPart.Trim();
                                        break;
                                    case 6:
                                        strPart = strInfo[k];
                                        strZip = strPart.Trim();
                                        break;
                                    case 7:
                                        strPart = strInfo[k];
                                        strStatus = strPart.Trim();
                                        break;
                                    case 11:
                                        strPart = strInfo[k];
                                        strSKU_c = strPart.Trim();
                                        break;
                                    case 12:
                                        strPart = strInfo[k];
                                        strName = strPart.Trim();
                                        break;
                                }


                            }

                            // Column order must match tblCustomers. Type and UPC stay empty
                            // because no field fills them.
                            newRow = objData.Tables["tblCustomers"].NewRow();

                            newRow[0] = strSKU_c;
                            newRow[1] = strAddress1;
                            newRow[2] = strAddress2;
                            newRow[3] = strAddress3;
                            newRow[4] = strPriceLevel;
                            newRow[5] = strCity;
                            newRow[6] = strState;
                            newRow[7] = strZip;
                            newRow[8] = strType;
                            newRow[9] = strStatus;
                            newRow[10] = strUPC;
                            newRow[11] = "";
                            newRow[12] = "";
                            newRow[13] = strName;

                            objData.Tables["tblCustomers"].Rows.Add(newRow);
                            tbLabel2.Text = "Reading in Customer record#: " + iRecCount;
                            statusStrip1.Refresh();
                            iRecCount++;
                        }
                        m_strLine = sr.ReadLine();
                    }
                    // Closes the customer file before the product streams are assigned. The
                    // finally block covers whichever streams are assigned last.
                    if (strm != null)
                    {
                        strm.Close();
                        strm.Dispose();
                    }
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    // Customer summary, written only through writeMessageToFile. It never stops
                    // the product stage.
                    if (objData.Tables["tblCustomers"].Rows.Count == 0)
                    {
                        m_strMsg = "NO Customer records were Imported from " + m_strFileName_Customers;
                        objMsg.writeMessageToFile(m_strMsg, "C_Import:Prism", false);
                    }
                    else if (objData.Tables["tblCustomers"].Rows.Count < iRecCount)
                    {
                        this.m_strMsg = "Warning ! only " + objData.Tables["tblCustomers"].Rows.Count + " of " + iRecCount + " Customer records were Imported.";
                        objMsg.writeMessageToFile(m_strMsg, "C_Import:Prism", false);
                    }
                    else
                    {
                        m_strMsg = objData.Tables["tblCustomers"].Rows.Count + " Customer records Imported.";
                        objMsg.writeMessageToFile(m_strMsg, "C_Import:Prism", false);
                    }

                }
                else
                {
                    m_strMsg = "No Customer File found|selected.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:Prism", false);
                }
                #endregion

                // Stage 2 from here on, for the error text in the catch.
                iIndex++;


                // Restarts the count for the product file.
                iRecCount = 0;

                #region Open Up Product File
                // Open Product File

                if (File.Exists(m_strFileName))
                {
                    strm = new FileStream(m_strFileName, FileMode.Open);
                    sr = new StreamReader(strm);
                    objstrprice = new clsStrings();

                    m_strLine = sr.ReadLine();
                    while (m_strLine != null)
                    {
                        // Per-line defaults. Prices start at 0, and bstatus is never set false.
                        bstatus = true; dPrice1 = 0; dPrice2 = 0; dPrice3 = 0; dPrice4 = 0; dPrice5 = 0; dPrice6 = 0; strSKU = "";
                        strDescription = "";
                        strStatus = "";
                        strStyle = ""; strPart = "";

                        // Blank lines are skipped and not counted.
                        if (!String.IsNullOrEmpty(m_strLine))
                        {

                            strInfo = m_strLine.Split(strDelimiter);

                            // Fields 12, 13 and 14 are skipped with continue, and fields 6 and 9,
                            // as well as any past 14, match no case. Here continue has the same
                            // effect as break.
                            for (h = 0; h <= strInfo.GetUpperBound(0); h++)
                            {
                                switch (h)
                                {

                                    case 12:
                                        continue;
                                    case 13:
                                        continue;
                                    case 14:
                                        continue;
                                    // Fields 0 to 5 are prices, handled as in OpenProfitMaster:
                                    // cleaned text that is empty or flagged as non-numeric leaves
                                    // the price at 0. Otherwise Double.Parse runs, and any
                                    // exception it raises ends the import through the catch.
                                    case 0: //Base Price 
                                        strPart = strInfo[h];

                                        strPart = objstrprice.checkPriceStringForDecimal(strPart, true);

                                        if (strPart.Length == 0)
                                        {
                                            dPrice1 = 0;
                                            continue;
                                        }

                                        if (objstrprice.testForNonNumericCharacters(strPart, true))
                                        {
                                            dPrice1 = 0;
                                            continue;
                                        }

                                        dPrice1 = Double.Parse(strPart);
                                        break;

                                    case 1: //Profit Wave Price 
                                        strPart = strInfo[h];

                                        strPart = objstrprice.checkPriceStringForDecimal(strPart, true);

                                        if (strPart.Length == 0)
                                        {
                                            dPrice2 = 0;
                                            continue;
                                        }

                                        if (objstrprice.testForNonNumericCharacters(strPart, true))
                                        {
                                            dPrice2 = 0;
                                            continue;
                                        }

                                        dPrice2 = Double.Parse(strPart);
                                        break;

                                    case 2: //Special Priced 
                                        strPart = strInfo[h];

                                        strPart = objstrprice.checkPriceStringForDecimal(strPart, true);

                                        if (strPart.Length == 0)
                                        {
                                            dPrice3 = 0;
                                            continue;
                                        }

                                        if (objstrprice.testForNonNumericCharacters(strPart, true))
                                        {
                                            dPrice3 = 0;
                                            continue;
                                        }

                                        dPrice3 = Double.Parse(strPart); ;
                                        break;

                                    case 3: //Price3 
                                        strPart = strInfo[h];

                                        strPart = objstrprice.checkPriceStringForDecimal(strPart, true);

                                        if (strPart.Length == 0)
                                        {
                                            dPrice4 = 0;
                                            continue;
                                        }


                                        if (objstrprice.testForNonNumericCharacters(strPart, true))
                                        {
                                            dPrice4 = 0;
                                            continue;
                                        }

                                        dPrice4 = Double.Parse(strPart);
                                        break;

                                    case 4: //Price4 
                                        strPart = strInfo[h];

                                        strPart = objstrprice.checkPriceStringForDecimal(strPart, true);

                                        if (strPart.Length == 0)
                                        {
                                            dPrice5 = 0;
                                            continue;
                                        }

                                        if (objstrprice.testForNonNumericCharacters(strPart, true))
                                        {
                                            dPrice5 = 0;
                                            continue;
                                        }

                                        dPrice5 = Double.Parse(strPart);
                                        break;

                                    case 5: //Price5 
                                        strPart = strInfo[h];

                                        strPart = objstrprice.checkPriceStringForDecimal(strPart, true);

                                        if (strPart.Length == 0)
                                        {
                                            dPrice6 = 0;
                                            continue;
                                        }

                                        if (objstrprice.testForNonNumericCharacters(strPart, true))
                                        {
                                            dPrice6 = 0;
                                            continue;
                                        }

                                        dPrice6 = Double.Parse(strPart);
                                        break;

                                    // The status is trimmed, then cut. Exactly 12 characters keeps
                                    // the first 4, any other length above 3 keeps the first 3, and
                                    // shorter values stay whole. The result is upper-cased.
                                    // Examples: "Active" (6 characters) becomes "ACT", the
                                    // 12-character "abcdefghijkl" becomes "ABCD", and "on" becomes
                                    // "ON".
                                    case 7: //Web Status 
                                        strPart = strInfo[h];
                                        strStatus = strPart.Trim();
                                        if (strStatus.Length == 12)
                                        {
                                            strStatus = strStatus.Remove(4, (strStatus.Length - 4));
                                        }
                                        else if (strStatus.Length > 3)
                                        {
                                            strStatus = strStatus.Remove(3, (strStatus.Length - 3));
                                        }
                                        strStatus = strStatus.ToUpper();
                                        break;

                                    case 8: //SKU 
                                        strPart = strInfo[h];
                                        strSKU = strPart.Trim();
                                        break;

                                    case 10: //Description 
                                        strPart = strInfo[h];
                                        strDescription = strPart.Trim();
                                        break;

                                    case 11: //Style 
                                        strPart = strInfo[h];
                                        strStyle = strPart.Trim();
                                        break;

                                }

                            }


                            // Same acceptance rule as OpenProfitMaster: a non-empty SKU and a
                            // description that is not exactly "Invalid Product Number".
                            if (strSKU.Length > 0 && strDescription != "Invalid Product Number")
                            {

                                newRow = objData.Tables[TABLE_NAME].NewRow();

                                newRow[0] = strSKU;
                                newRow[1] = strDescription;
                                newRow[2] = strStyle;
                                newRow[3] = dPrice1;
                                newRow[4] = dPrice2;
                                newRow[5] = dPrice3;
                                newRow[6] = dPrice4;
                                newRow[7] = dPrice5;
                                newRow[8] = dPrice6;
                                // Column 9 receives the shortened, upper-case status.
                                newRow[9] = strStatus;

                                newRow[10] = dPrice1;
                                newRow[11] = dPrice1;

                                newRow[12] = 0;
                                newRow[13] = 0;
                                newRow[14] = 0;
                                newRow[15] = 0;
                                newRow[16] = 0;
                                newRow[17] = 0;
                                newRow[18] = 0;
                                newRow[19] = 0;
                                newRow[20] = 0;
                                newRow[21] = 0;
                                newRow[22] = bstatus;
                                newRow[23] = 0;
                                objData.Tables[TABLE_NAME].Rows.Add(newRow);
                            }
                            else
                            {
                                // Note for a rejected line, replaced later by the summary text
                                // after the loop.
                                m_strMsg = m_strMsg + "\nRecord# " + iRecCount + " NOT Imported (Sku: " + strSKU + ", Description: " + strDescription + ")";
                            }


                            tbLabel2.Text = "Reading in Product record#: " + iRecCount;
                            statusStrip1.Refresh();
                            // Rejected lines are counted as well, so the row count falls below
                            // iRecCount by the number of rejects when the table started empty.
                            iRecCount++;
                        }
                        m_strLine = sr.ReadLine();

                    }
                    // An empty product table is shown with displayMessage and returns false. Any
                    // other outcome is only written and returns true.
                    if (objData.Tables[TABLE_NAME].Rows.Count == 0)
                    {
                        m_strMsg = "NO Product records were Imported from " + m_strFileName;
                        objMsg.displayMessage(m_strMsg, "C_Import:Prism", true, true);
                        return false;
                    }
                    else if (objData.Tables[TABLE_NAME].Rows.Count < iRecCount)
                    {
                        this.m_strMsg = "Warning ! only " + objData.Tables[TABLE_NAME].Rows.Count + " of " + iRecCount + " records were Imported.";
                        objMsg.writeMessageToFile(m_strMsg, "C_Import:Prism", false);
                    }
                    else
                    {
                        m_strMsg = objData.Tables[TABLE_NAME].Rows.Count + " records Imported.";
                        objMsg.writeMessageToFile(m_strMsg, "C_Import:Prism", false);

                    }
                    return true;
                }


                #endregion

                // Reached only when the product file does not exist.
                return true;
            }
            catch (Exception e)
            {
                // Keeps the stage number and the last parsed SKU in m_strMsg, while only the
                // exception text is displayed.
                m_strMsg = "Error on Process " + iIndex + "\n" + e.Message;
                if (!String.IsNullOrEmpty(strSKU))
                {
                    m_strMsg = m_strMsg + "\nLast Sku to be read = " + strSKU;
                }
                objMsg.displayMessage(e.Message, "C_Import:Prism", true, true);
                return false;
            }
            finally
            {
                // Runs on every exit. Closing streams already closed after the customer stage does
                // not throw.
                if (strm != null)
                {
                    strm.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
                Cursor.Current = Cursors.Default;
            }


        }

        #endregion

        #endregion
    }
}
