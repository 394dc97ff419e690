/*
 * Reads customer and product files into tables of the shared DataSet objData, with one method for
 * each file layout: a tab-separated customer file, a tab-separated product file, the first sheet
 * of an Excel product workbook, and a tab-separated lumber price file. Each method takes its path
 * from m_strFileName, counts lines or sheet rows in i, skips one or more leading lines (checking a
 * marker in three of them), and copies fixed field positions into fixed column indexes of a new
 * DataRow. Progress text goes to tbLabel2 and is repainted through statusStrip1, and outcome text
 * is put in m_strMsg and passed to objMsg, either as a dialog or written to file. Each method
 * returns true only when its target table holds rows afterwards, and false on a failed check or a
 * caught exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

namespace LorvaFen
{
    partial class clsImport
    {

        /// <summary>
        /// Loads a tab-separated customer file into tblCustomers, one row for each line after the
        /// marker and header lines.
        /// Returns false and shows a message if the type marker does not match, the table ends up
        /// empty, or any exception occurs.
        /// </summary>
        private bool OpenZenvonoASCii_Customers()
        {
            string strRec;
            string[] strArray;
            // Splitting on this array yields one element per tab, so an empty field between two
            // adjacent tabs stays as an empty string and every later field keeps its fixed
            // position.
            char[] charDelByTab = new char[] { '\t' };
            string strValue;
            string strTableName;
            // Declared outside the try and set to null so that the finally block can close
            // whatever was opened before an exception was thrown.
            FileStream filStream = null;
            StreamReader stmReader = null;
            DataRow nRow;

            int i;
            string STATE, RSM, ASM, REP, ASST, Export, EMAIL;
            string Acct;
            string Mail1, Mail2, City, SalesRep, SalesAsst;

            try
            {
                // The finally block resets this wait cursor to the default on every exit path,
                // including the early returns after a bad marker or an empty table.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // FileMode.Open throws if the file does not exist; the catch block below reports
                // that exception in a dialog and returns false.
                filStream = new FileStream(this.m_strFileName, FileMode.Open);
                stmReader = new StreamReader(filStream);

                clsStrings objStrings = new clsStrings();

                strTableName = "tblCustomers";


                // Starting at 1 means the marker check runs on the first line.
                i = 1;

                //isolate record 
                strRec = stmReader.ReadLine();

                while (strRec != null)
                {

                    // Every field is reset on each pass. A line with fewer than thirteen
                    // tab-separated fields therefore leaves its missing trailing columns as empty
                    // strings rather than values carried over from the previous line.
                    STATE = "";
                    RSM = "";
                    ASM = "";
                    REP = "";
                    ASST = "";
                    Export = "";
                    EMAIL = "";

                    SalesRep = "";
                    SalesAsst = "";

                    Acct = "";
                    Mail1 = "";
                    Mail2 = "";
                    City = "";

                    if (i == 1)
                    {
                        //verify that this is a "CUSTOMERUPDATE" file
                        strArray = strRec.Split(charDelByTab);
                        // Only the first field of the marker line is checked; it is trimmed and
                        // upper-cased before the comparison, so " customerupdate" with a leading
                        // space still passes.
                        strValue = strArray.GetValue(0).ToString();
                        strValue = strValue.Trim();

                        if (strValue.ToUpper() == "CUSTOMERUPDATE")
                        {
                            // This read replaces the marker line with the header line, which the i
                            // == 2 block below discards in the same pass.
                            strRec = stmReader.ReadLine();
                            i = 2;
                        }
                        else
                        {
                            //not an Order file
                            m_strMsg = this.m_strFileName + " is NOT a Customer record File.\nOperation Cancelled !";
                            // A wrong marker returns before any row is added. The finally block
                            // still closes the file and resets the cursor.
                            this.objMsg.displayMessage(m_strMsg, "Open Zenvono Customers", true, false);
                            return false;
                        }
                    }

                    // Reached only on the first pass, right after the marker block has set i to 2.
                    if (i == 2)
                    {
                        //discard the 'header' row 
                        strRec = stmReader.ReadLine();
                        i = 3;
                    }


                    // At this point i is always 3 or more in this method, so the condition below
                    // always holds and every line from the third on is parsed into a row.
                    strArray = strRec.Split(charDelByTab);

                    if (i > 2)
                    {
                        //not header record, so read array of record data

                        for (int j = 0; j <= strArray.GetUpperBound(0); j++)
                        {
                            // The field position decides the variable: positions 0 to 12 fill the
                            // thirteen variables in order, and any fields past position 12 fall to
                            // default and are dropped.
                            switch (j)
                            {
                                case 0:
                                    SalesRep = strArray[j];
                                    break;

                                case 1:
                                    SalesAsst = strArray[j];
                                    break;

                                case 2:
                                    Acct = strArray[j];
                                    break;

                                case 3:
                                    Mail1 = strArray[j];
                                    break;

                                case 4:
                                    Mail2 = strArray[j];
                                    break;

                                case 5:
                                    City = strArray[j];
                                    break;

                                case 6:
                                    STATE = strArray[j];
                                    break;

                                case 7:
                                    RSM = strArray[j];
                                    break;

                                case 8:
                                    ASM = strArray[j];
                                    break;

                                case 9:
                                    REP = strArray[j];
                                    break;

                                case 10:
                                    ASST = strArray[j];
                                    break;

                                case 11:
                                    Export = strArray[j];
                                    break;

                                case 12:
                                    EMAIL = strArray[j];
                                    break;

                                default:
                                    break;
                            }
                        }
                    }

                    // NewRow takes the schema of tblCustomers. The assignments below keep field
                    // order, so for n from 0 to 12, column n holds field n.
                    nRow = objData.Tables[strTableName].NewRow();

                    nRow[0] = SalesRep;
                    nRow[1] = SalesAsst;
                    nRow[2] = Acct;
                    nRow[3] = Mail1;
                    nRow[4] = Mail2;
                    nRow[5] = City;
                    nRow[6] = STATE;
                    nRow[7] = RSM;
                    nRow[8] = ASM;
                    nRow[9] = REP;
                    nRow[10] = ASST;
                    nRow[11] = Export;
                    nRow[12] = EMAIL;
                    // The fourteenth column is given 0 for every imported customer, whatever the
                    // line contains.
                    nRow[13] = 0;

                    // Rows are appended. Nothing in this method clears the table first, so any
                    // rows already in it remain.
                    objData.Tables[strTableName].Rows.Add(nRow);

                    //read next record 
                    strRec = stmReader.ReadLine();

                    tbLabel2.Text = "Reading in Customer record#: " + i;
                    // Refresh repaints the status strip immediately, so the new label text shows
                    // while this loop is still running.
                    statusStrip1.Refresh();

                    i = i + 1;

                }


                // The count covers every row in tblCustomers, including rows present before this
                // call. A table that already holds rows therefore passes this check even if the
                // file added none.
                if (objData.Tables[strTableName].Rows.Count == 0)
                {
                    this.m_strMsg = this.m_strFileName + "\ncontained NO records to Import\nOperation Cancelled !";
                    this.objMsg.displayMessage(m_strMsg, "C_Import:Zenvono Generic Customers", true, true);
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                // Any exception, for example from opening or reading the file, ends the import
                // here. Rows added before the failure stay in the table.
                this.objMsg.displayMessage(ex.Message, "C_Import:Zenvono Generic Customers", true, true);
                return false;
            }
            finally
            {
                // The stream is closed before the reader that wraps it. Closing the reader
                // afterwards closes the same stream again, which FileStream permits.
                if (filStream != null) { filStream.Close(); }
                if (stmReader != null) { stmReader.Close(); }

                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }


        private bool OpenZenvonoGeneric_Products_TAB()
        {
            
            string strTable = "tblProducts";

            string strValue;
            string strSku = "";
            string strRow = "";
            string[] strArray;
            char[] charDelByTab = new char[] { '\t' };
            FileStream filStream = null;
            StreamReader stmReader = null;
            DataRow nRow;
            clsStrings objStrings;

            int i;
            // Set to true on every pass and never changed afterwards, so column 22 marks every
            // product from this format as in stock.
            bool bolIsInStock;
            
            // The eight numeric fields default to 0.00 and keep that value when the text is empty
            // or fails the numeric test.
            double P1, P2, F1, F2, L1, L2, L3, L4;
            string strCurrency, strDesc, strGroup;

            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                objStrings = new clsStrings();

                filStream = new FileStream(this.m_strFileName, FileMode.Open);
                stmReader = new StreamReader(filStream);


                // i starts at 1 so the marker check runs on the first line read below.
                i = 1;

                //isolate first record 
                strRow = stmReader.ReadLine();

                while (strRow != null)
                {

                    bolIsInStock = true;
                    P1 = 0.00; P2 = 0.00; F1 = 0.00; F2 = 0.00;
                    L1 = 0.00; L2 = 0.00; L3 = 0.00; L4 = 0.00;
                    strDesc = "";
                    strCurrency = "";
                    strGroup = "";
                    strSku = "";


                    if (i == 1)
                    {
                        //verify that this is a "PRODUCTUPDATE" file
                        strArray = strRow.Split(charDelByTab);
                        // This field is not trimmed, so a marker with surrounding spaces is
                        // rejected. The comparison is case-insensitive only because of ToUpper.
                        strValue = strArray.GetValue(0).ToString();
                       

                        if (strValue.ToUpper() == "PRODUCTUPDATE")
                        {
                            strRow = stmReader.ReadLine();
                            i = i + 1;
                        }
                        else
                        {
                            //not an Inventory file
                            this.m_strMsg = this.m_strFileName + " is NOT a Product record File.\nOperation Cancelled !";
                            // Returns before any row is added; the finally block still closes the
                            // file and resets the cursor.
                            this.objMsg.displayMessage(m_strMsg, "LGP1", true, false);
                            return false;
                        }

                    }

                    //discard to 'dummyness' rows
                    if (i < 6)
                    {
                        strRow = stmReader.ReadLine();
                        i = i + 1;
                    }

                    strArray = strRow.Split(charDelByTab);

                    if (i > 5)
                    {
                        
                        //not header record, so read array of record data

                        for (int j = 0; j <= strArray.GetUpperBound(0); j++)
                        {
                            // Positions 0 to 3 are text; positions 4 to 9 map to P1, P2, F1, F2,
                            // L1 and L2; positions 12 and 13 map to L3 and L4. Positions 10, 11
                            // and anything past 13 are skipped.
                            switch (j)
                            {

                                case 0:
                                    strSku = strArray[j];
                                    break;

                                case 1:
                                    strDesc = strArray[j];
                                    break;

                                case 2:
                                    strGroup = strArray[j];
                                    break;

                                case 3:
                                    strCurrency = strArray[j];
                                    break;

                                case 4:
                                    strValue = strArray[j];
                                    // The raw text first passes through
                                    // checkPriceStringForDecimal. It is parsed only if the result
                                    // is non-empty and testForNonNumericCharacters reports false;
                                    // otherwise P1 stays 0.00. double.Parse reads the text with
                                    // the current culture's number format. The same steps repeat
                                    // for each price column below.
                                    strValue = objStrings.checkPriceStringForDecimal(strValue, false);
                                    if (strValue.Length > 0)
                                    {
                                        if (!objStrings.testForNonNumericCharacters(strValue, true)) { P1 = double.Parse(strValue); }
                                    }
                                    break;

                                case 5:
                                    strValue = strArray[j];
                                    strValue = objStrings.checkPriceStringForDecimal(strValue, false);
                                    if (strValue.Length > 0)
                                    {
                                        if (!objStrings.testForNonNumericCharacters(strValue, true)) { P2 = double.Parse(strValue); }
                                    }
                                    break;

                                case 6:
                                    strValue = strArray[j];
                                    strValue = objStrings.checkPriceStringForDecimal(strValue, false);
                                    if (strValue.Length > 0)
                                    {
                                        if (!objStrings.testForNonNumericCharacters(strValue, true)) { F1 = double.Parse(strValue); }
                                    }
                                    break;

                                case 7:
                                    strValue = strArray[j];
                                    strValue = objStrings.checkPriceStringForDecimal(strValue, false);
                                    if (strValue.Length > 0)
                                    {
                                        if (!objStrings.testForNonNumericCharacters(strValue, true)) { F2 = double.Parse(strValue); }
                                    }
                                    break;

                                case 8:
                                    strValue = strArray[j];
                                    strValue = objStrings.checkPriceStringForDecimal(strValue, false);
                                    if (strValue.Length > 0)
                                    {
                                        if (!objStrings.testForNonNumericCharacters(strValue, true)) { L1 = double.Parse(strValue); }
                                    }
                                    break;

                                case 9:
                                    strValue = strArray[j];
                                    strValue = objStrings.checkPriceStringForDecimal(strValue, false);
                                   
                                    if (strValue.Length > 0)
                                    {
                                        if (!objStrings.testForNonNumericCharacters(strValue, true)) { L2 = double.Parse(strValue); }
                                    }
                                    break;

                                // L3 and L4 are taken from positions 12 and 13, not from 10 and
                                // 11, so the two file fields between them are never read.
                                case 12:
                                    strValue = strArray[j];
                                    strValue = objStrings.checkPriceStringForDecimal(strValue, false);
                                    if (strValue.Length > 0)
                                    {
                                        if (!objStrings.testForNonNumericCharacters(strValue, true)) { L3 = double.Parse(strValue); }
                                    }
                                    break;

                                case 13:
                                    strValue = strArray[j];
                                    strValue = objStrings.checkPriceStringForDecimal(strValue, false);
                                 
                                    if (strValue.Length > 0)
                                    {
                                        if (!objStrings.testForNonNumericCharacters(strValue, true)) { L4 = double.Parse(strValue); }
                                    }
                                    break;

                                default:
                                    break;

                            }
                        }

                        // The column order differs from the file order. The six prices from
                        // positions 4 to 9 fill columns 3 to 8, the currency from position 3 goes
                        // to column 9, and L3 and L4 go to columns 10 and 11.
                        nRow = objData.Tables[strTable].NewRow();
                        nRow[0] = strSku;
                        nRow[1] = strDesc;
                        nRow[2] = strGroup;
                        nRow[3] = P1;
                        nRow[4] = P2;
                        nRow[5] = F1;
                        nRow[6] = F2;
                        nRow[7] = L1;
                        nRow[8] = L2;
                        nRow[9] = strCurrency;
                        nRow[10] = L3;
                        nRow[11] = L4;
                        // Columns 12 to 21 and column 23 are given zero for every product in this
                        // format. Column 16 is given 0.00 as a double, the rest the integer 0.
                        nRow[12] = 0;
                        nRow[13] = 0;
                        nRow[14] = 0;
                        nRow[15] = 0;
                        nRow[16] = 0.00;
                        nRow[17] = 0;
                        nRow[18] = 0;
                        nRow[19] = 0;
                        nRow[20] = 0;
                        nRow[21] = 0;
                        nRow[22] = bolIsInStock;
                        nRow[23] = 0;

                        // Appended to any rows already in tblProducts; this method never clears
                        // the table.
                        objData.Tables[strTable].Rows.Add(nRow);

                    }



                    //read next record 
                    strRow = stmReader.ReadLine();

                    tbLabel2.Text = "Reading in Product record#: " + i;
                    statusStrip1.Refresh();

                    i = i + 1;

                }


                if (objData.Tables[strTable].Rows.Count == 0)
                {
                    this.m_strMsg = "NO Product records were Imported from " + m_strFileName;
                    this.objMsg.displayMessage(m_strMsg, "C_Import:LGP1", true, true);
                    return false;
                }

                // i ends one past the last line number, so i-6 is the number of lines from the
                // sixth on. For example, a 10-line file leaves i at 11 and expects 5 rows. The
                // warning text reports i itself as the total.
                if (objData.Tables[strTable].Rows.Count < (i-6))
                {
                    this.m_strMsg = "Warning ! only " + objData.Tables[strTable].Rows.Count + " of " + i + " records were Imported.";
                    // Both outcomes of this comparison are only written to file, not shown, and
                    // the method still returns true.
                    this.objMsg.writeMessageToFile(m_strMsg, "C_Import:LGP1", false);
                }
                else
                {
                    this.m_strMsg = objData.Tables[strTable].Rows.Count + " records Imported.";
                    this.objMsg.writeMessageToFile(m_strMsg, "C_Import:LGP1", false);
                }

                return true;

            }
            catch (Exception ex)
            {
                // m_strMsg gets the error text plus the last SKU that was read, but the dialog
                // itself is passed ex.Message alone.
                this.m_strMsg = ex.Message + "\nLast Sku to be read = " + strSku;
                this.objMsg.displayMessage(ex.Message, "C_Import:LGP1", true, true);
                return false;
            }
            finally
            {
                // The same cleanup as the customer import runs here, whether the method returns
                // normally, returns early or ends through the catch.
                if (filStream != null) { filStream.Close(); }
                if (stmReader != null) { stmReader.Close(); }
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }

        
        }


        /// <summary>
        /// Loads the first worksheet of an Excel workbook into tblProducts through C1XLBook. Row 0
        /// must hold one of three markers, rows 1 to 4 are skipped, and each row from index 5 on
        /// becomes one product. Compared with the tab format, this adds min, max and stock-count
        /// columns and an optional SKU suffix.
        /// </summary>
        private bool OpenZenvonoGeneric_Products_EXCEL()
        {

            // Counts every sheet row the loop visits, including the marker and skipped rows, so at
            // the label update it always equals r.
            long i = 0;
            string strSku = "";
            string strTable = "tblProducts";
           
            try
            {
                
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                DataRow nRow;
                clsCultural objCulture = new clsCultural();
                clsStrings objStrings = new clsStrings();

                tbLabel2.Text = "Loading Spreadsheet !";
                statusStrip1.Refresh();

                // The whole workbook is loaded before any row is read, and only Sheets[0] is used
                // afterwards.
                C1.C1Excel.C1XLBook objExcel = new C1.C1Excel.C1XLBook();
                objExcel.Load(this.m_strFileName, true);

                C1.C1Excel.XLSheet objSheet = objExcel.Sheets[0];

                // Any row within Rows.Count from index 5 on is stored, even if all its cells are
                // empty. Such a row gets an empty SKU and zero values.
                for (int r=0;r<=objSheet.Rows.Count-1; r++)
                {
                    //Reset new records to default values
                    int HowManyInStockers = 0;
                    int L1Min = 0;
                    int L2Min = 0;
                    int L3Min = 0;
                    int L1Max =0;
                    int L2Max = 0;
                    int L3Max = 0;

                    double P1 = 0.00;
                    double P2 = 0.00;
                    double F1 = 0.00;
                    double F2 = 0.00;
                    double L1 = 0.00;
                    double L2 = 0.00;
                    double L3 = 0.00;
                    double L4 = 0.00;

                    strSku = "";
                    string strSkuSuffix = "";
                    string strDesc = "";
                    string strGroup = "";
                    string strCurrency = "";
                    string strValue = "";

                    if (r == 0)
                    {
                        //verify that this is a "PRODUCTUPDATE" file
                        if(objSheet[r,0].Value!=null){strValue=objSheet[r, 0].Value.ToString();}
                        
                        
                        strValue = strValue.Trim();

                        // The cell text is trimmed and upper-cased before the comparison. For
                        // example, " productupdate-2020 " is accepted, as is plain PRODUCTUPDATE.
                        if(strValue.ToUpper()!="PRODUCTUPDATE" && 
                            strValue.ToUpper()!="PRODUCTUPDATE-CADSOFT" && 
                            strValue.ToUpper() != "PRODUCTUPDATE-2020")
                        {
                            //not an Inventory file
                            this.m_strMsg = this.m_strFileName + " is NOT a Product record File.\nOperation Cancelled !";
                            this.objMsg.displayMessage(m_strMsg, "LGP2", true, false);
                            return false;
                        }
                    }

                    
                    // Rows 1 to 4 pass through without producing a row. Among the first five rows,
                    // only row 0 is inspected at all.
                    if (r > 4)
                    {
                        //not header record, so read array of record data

                        for (int c = 0; c <= objSheet.Columns.Count-1; c++)
                        {
                            // Columns are matched by index. Columns 10, 11, 14, 15, 23, 24 and
                            // anything past 26 have no case and are skipped.
                            switch (c)
                            {

                                case 0:            
          /********** sku **********************/ if (objSheet[r, c].Value != null) { strSku = objSheet[r, c].Value.ToString(); }
                                    // A null cell keeps the empty default. Any non-null value is
                                    // turned into text with ToString, so a numeric SKU cell
                                    // becomes its number as text.
                                    break;

                                case 1:
                                    if (objSheet[r, c].Value != null) { strDesc = objSheet[r, c].Value.ToString(); }
                                    break;

                                case 2:
                                    if (objSheet[r, c].Value != null) { strGroup = objSheet[r, c].Value.ToString(); }
                                    break;

                                case 3:
                                    if (objSheet[r, c].Value != null) { strCurrency = objSheet[r, c].Value.ToString(); }
                                    break;

                                case 4:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            // Each price cell is read as text. It is skipped if
                                            // empty or if testForNonNumericCharacters reports
                                            // true; otherwise clsCultural.Convert_StringToDouble
                                            // converts it. A skipped cell leaves the value at
                                            // 0.00. Columns 5 to 9, 12 and 13 follow the same
                                            // steps.
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { P1 = objCulture.Convert_StringToDouble(strValue); }
                                        }
                                    }
                                    break;

                                case 5:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { P2 = objCulture.Convert_StringToDouble(strValue); }
                                        }
                                    }
                                    break;

                                case 6:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { F1 = objCulture.Convert_StringToDouble(strValue); }
                                        }
                                    }
                                    break;

                                case 7:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { F2 = objCulture.Convert_StringToDouble(strValue); }
                                        }
                                    }
                                    break;

                                case 8:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { L1 = objCulture.Convert_StringToDouble(strValue); }
                                        }
                                    }
                                    break;

                                case 9:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { L2 = objCulture.Convert_StringToDouble(strValue); }
                                        }
                                    }
                                    break;

                                case 12:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { L3 = objCulture.Convert_StringToDouble(strValue); }
                                        }
                                    }
                                    break;

                                case 13:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { L4 = objCulture.Convert_StringToDouble(strValue); }
                                        }
                                    }
                                    break;

                                case 25:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { objCulture.Convert_StringToDouble(strValue); }
                                        }
                                    }
                                    break;

                                case 26:
                                    // The suffix cell is only recorded here; it is joined to the
                                    // SKU after all columns of the row have been read.
                                    if (objSheet[r, c].Value != null) { strSkuSuffix = objSheet[r, c].Value.ToString(); }
                                    break;

                                case 16:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            // The min, max and stock columns go through
                                            // Convert.ToInt32, which accepts only whole-number
                                            // text. Text that passes the numeric test but holds a
                                            // fraction throws, and the import ends through the
                                            // catch block.
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { L1Min = Convert.ToInt32(strValue); }
                                        }
                                    }

                                    break;

                                case 17:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { L2Min = Convert.ToInt32(strValue); }
                                        }
                                    }
                                    break;

                                case 18:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { L3Min = Convert.ToInt32(strValue); }
                                        }
                                    }
                                    break;

                                case 19:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { L1Max = Convert.ToInt32(strValue); }
                                        }
                                    }
                                    break;

                                case 20:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { L2Max = Convert.ToInt32(strValue); }
                                        }
                                    }
                                    break;

                                case 21:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { L3Max = Convert.ToInt32(strValue); }
                                        }
                                    }
                                    break;

                                case 22:
                                    if (objSheet[r, c].Value != null)
                                    {
                                        strValue = objSheet[r, c].Value.ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            if (!objStrings.testForNonNumericCharacters(strValue, true)) { HowManyInStockers = Convert.ToInt32(strValue); }
                                        }
                                    }
                                    break;
                            }
                        }


                        // A non-empty suffix is joined with an underscore, so SKU A100 with suffix
                        // B is stored as A100_B. An empty or null suffix cell leaves the SKU
                        // unchanged.
                        if (!string.IsNullOrEmpty(strSkuSuffix)) { strSku = strSku + "_" + strSkuSuffix; }


                        nRow = objData.Tables[strTable].NewRow();

                        // Columns 0 to 14 match the tab-separated layout. Columns 15 to 21 do not
                        // follow sheet order: 15 takes L3Max, 16 the stock count, 17 and 18 L1Max
                        // and L2Max, and 19 to 21 L1Min, L2Min and L3Min.
                        nRow[0] = strSku;
                        nRow[1] = strDesc;
                        nRow[2] = strGroup;
                        nRow[3] = P1;
                        nRow[4] = P2;
                        nRow[5] = F1;
                        nRow[6] = F2;
                        nRow[7] = L1;
                        nRow[8] = L2;
                        nRow[9] = strCurrency;
                        nRow[10] = L3;
                        nRow[11] = L4;
                        nRow[12] = 0;
                        nRow[13] = 0;
                        nRow[14] = 0;
                        nRow[15] = L3Max;
                        nRow[16] = HowManyInStockers;
                        nRow[17] = L1Max;
                        nRow[18] = L2Max;
                        nRow[19] = L1Min;
                        nRow[20] = L2Min;
                        nRow[21] = L3Min;
                        // Column 22 is given the integer 1 here, where the two tab-separated
                        // product imports store the bool true.
                        nRow[22] = 1;     //IN Stock
                        nRow[23] = 0;

                        objData.Tables[strTable].Rows.Add(nRow);
                    }

                    // The label updates on every sheet row, including the marker row and the
                    // skipped rows, so it starts at 0.
                    tbLabel2.Text = "Reading in Product record#: " + i;
                    statusStrip1.Refresh();

                    i++;

                }


                // The count includes rows already in tblProducts before this call, because the
                // table is not cleared here.
                if (objData.Tables[strTable].Rows.Count == 0)
                {
                    this.m_strMsg = "NO Product records were Imported from " + m_strFileName;
                    this.objMsg.displayMessage(m_strMsg, "C_Import:LGP2", true, true);
                    return false;
                }
                else if (objData.Tables[strTable].Rows.Count < (i-6))
                {
                    this.m_strMsg = "Warning ! only " + objData.Tables[strTable].Rows.Count + " of " + i + " records were Imported.";
                    this.objMsg.writeMessageToFile(m_strMsg, "C_Import:LGP2", false);
                }
                else
                {
                    this.m_strMsg = objData.Tables[strTable].Rows.Count + " records Imported.";
                    this.objMsg.writeMessageToFile(m_strMsg, "C_Import:LGP2", false);
                }

                return true;


            }
            catch (Exception ex)
            {
                // As in the tab import, m_strMsg keeps the last SKU read, but the dialog shows
                // only ex.Message.
                this.m_strMsg = ex.Message + "\nLast Sku to be read = " + strSku;
                this.objMsg.displayMessage(ex.Message, "C_Import:LGP1", true, true);
                return false;
            }
            finally
            {

                // Only the cursor is reset here; this method opens no stream of its own.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                
            }


        }

        
        /// <summary>
        /// Loads a tab-separated lumber price file into tblProducts. The file name and the file's
        /// existence are checked first, the first line is skipped without any marker check, and
        /// each later line becomes one row holding SKU, description, group, wood text and two
        /// prices.
        /// </summary>
        private bool OpenLumber1()
        {

            string strTable = "tblProducts";
            
            string strSku="";
            string strValue = "";
            string strDesc = "";
            string strGroup = "";
            string strWood = "";

            string[] strArray;
            char[] charDelByTab = new char[] { '\t' };
            FileStream filStream = null;
            StreamReader stmReader = null;
            DataRow nRow;
            clsStrings objStrings;

            int i;
            double L1,L2,L3,L4,L5;

            try
            {

                // These two checks write their message to file and return false without showing a
                // dialog, unlike the empty-table case further down.
                if (string.IsNullOrEmpty(this.m_strFileName)) 
                { 
                    this.m_strMsg = "Error ! No Product File assigned.\nOperation Cancelled !";
                    this.objMsg.writeMessageToFile(this.m_strMsg, CLASS_TITLE, false);
                    return false; 
                }
                
                if (!System.IO.File.Exists(this.m_strFileName))
                {
                    this.m_strMsg = "Error ! Product File not found.\nOperation Cancelled !";
                    this.objMsg.writeMessageToFile(this.m_strMsg, CLASS_TITLE, false);
                    return false;
                }
                // Reached only after the existence check, but opening can still throw, for example
                // if the file is locked; that exception is handled by the catch block.
                filStream = new FileStream(this.m_strFileName, FileMode.Open);
                stmReader = new StreamReader(filStream);


                objStrings = new clsStrings();

                // i starts at 1 so the first pass discards the first line before any parsing.
                i = 1;

                string strRec = stmReader.ReadLine();

                while (strRec != null)
                {

                    // On the first pass, the first line is replaced by the second without being
                    // split or checked, and i moves to 2.
                    if (i == 1)
                    {
                        strRec = stmReader.ReadLine();
                        i = 2;
                    }


                    // Every field is reset on each pass, so a line with fewer fields leaves its
                    // trailing values empty or 0.
                    strSku = "";
                    strDesc = "";
                    strGroup = "";
                    strWood = "";
                    L1 = 0;
                    L2 = 0;
                    L3 = 0;
                    L4 = 0;
                    L5 = 0;

                    // strRec can be null here only when the file has a single line. In that case
                    // no row is added, and the loop condition then ends the loop.
                    if (strRec != null)
                    {

                        strArray = strRec.Split(charDelByTab);

                        for (int j = 0; j <= strArray.GetUpperBound(0); j++)
                        {
                            switch (j)
                            {

                                case 0:
                                    strValue = strArray[j];
                                    // Text fields are trimmed here, unlike in the other
                                    // tab-separated imports.
                                    strSku = strValue.Trim();
                                    break;

                                case 1:
                                    strValue = strArray[j];
                                    strDesc = strValue.Trim();
                                    // At most one double quote is removed from each end, so "2x4
                                    // Stud" in quotes becomes 2x4 Stud. A lone quote becomes an
                                    // empty string, and the EndsWith check then finds nothing.
                                    if (strDesc.StartsWith("\""))
                                    { 
                                        strDesc = strDesc.Remove(0, 1); 
                                    }
                                    if (strDesc.EndsWith("\""))
                                    { 
                                        strDesc = strDesc.Remove(strDesc.Length - 1, 1); 
                                    }
                                    break;

                                case 2:
                                    strValue = strArray[j];
                                    strGroup = strValue.Trim();
                                    break;

                                case 3:
                                    strValue = strArray[j];
                                    strWood = strValue.Trim();
                                    break;

                                case 4:
                                    strValue = strArray[j];
                                    // An empty result or text that testForNonNumericCharacters
                                    // rejects sets the price to 0; otherwise double.Parse reads it
                                    // with the current culture. Column 5 follows the same steps
                                    // for L2.
                                    strValue = objStrings.checkPriceStringForDecimal(strValue, false);
                                    if (strValue.Length == 0)
                                    {
                                        L1 = 0;
                                    }
                                    else
                                    {
                                        if (objStrings.testForNonNumericCharacters(strValue, true)) { L1 = 0; }
                                        else { L1 = double.Parse(strValue); }
                                    }

                                    break;

                                case 5:
                                    strValue = strArray[j];
                                    strValue = objStrings.checkPriceStringForDecimal(strValue, false);

                                    if (strValue.Length == 0)
                                    {
                                        L2 = 0.00;
                                    }
                                    else
                                    {
                                        if (objStrings.testForNonNumericCharacters(strValue, true)) { L2 = 0.00; }
                                        else { L2 = double.Parse(strValue); }
                                    }
                                    break;

                                // Positions past 5 are ignored, so only six fields of each line
                                // are used.
                                default:
                                    break;
                            }
                        }

                        // L3, L4 and L5 are never read from the file, so columns 5 to 8 are always
                        // 0. The wood text goes to column 9, where the other product imports put
                        // currency, and L1 is repeated into columns 10 and 11.
                        nRow = objData.Tables[strTable].NewRow();

                        nRow[0] = strSku;
                        nRow[1] = strDesc;
                        nRow[2] = strGroup;
                        nRow[3] = L1;
                        nRow[4] = L2;
                        nRow[5] = L3;
                        nRow[6] = L4;
                        nRow[7] = L5;
                        nRow[8] = L5;
                        nRow[9] = strWood;
                        nRow[10] = L1;
                        nRow[11] = L1;
                        nRow[12] = 0;
                        nRow[13] = 0;
                        nRow[14] = 0;
                        nRow[15] = 0;
                        nRow[16] = 0.00;
                        nRow[17] = 0;
                        nRow[18] = 0;
                        nRow[19] = 0;
                        nRow[20] = 0;
                        nRow[21] = 0;
                        // Every lumber product is stored as in stock, as a bool, matching the TAB
                        // product import.
                        nRow[22] = true;
                        nRow[23] = 0;

                        objData.Tables[strTable].Rows.Add(nRow);


                        // The next line is read inside the null check. On the last line ReadLine
                        // returns null, and the while condition then ends the loop.
                        strRec = stmReader.ReadLine();

                        tbLabel2.Text = "Reading in Product record#: " + i;
                        statusStrip1.Refresh();


                        i = i + 1;

                    }
                }

                // The count includes any rows already in tblProducts, since this method does not
                // clear the table.
                if (objData.Tables[strTable].Rows.Count == 0)
                {
                    this.m_strMsg = "NO Product records were Imported from " + m_strFileName;
                    this.objMsg.displayMessage(m_strMsg, "C_Import:L1", true, true);
                    return false;
                }

                if (objData.Tables[strTable].Rows.Count < i)
                {
                    this.m_strMsg = "Warning ! only " + objData.Tables[strTable].Rows.Count + " of " + i + " records were Imported.";
                    this.objMsg.writeMessageToFile(m_strMsg, "C_Import:L1", false);
                }
                else
                {
                    this.m_strMsg = objData.Tables[strTable].Rows.Count + " records Imported.";
                    this.objMsg.writeMessageToFile(m_strMsg, "C_Import:L1", false);
                }


                return true;

            }
            catch (Exception ex)
            {
                // m_strMsg records the last SKU that was read, while the dialog is given only
                // ex.Message.
                this.m_strMsg = ex.Message + "\nLast Sku to be read = " + strSku;
                this.objMsg.displayMessage(ex.Message, "C_Import:L1", true, true);
                return false;
            }
            finally
            {
                // The stream and reader are closed on every exit after opening. The cursor is
                // reset to the default even though this method never set the wait cursor.
                if (filStream != null) { filStream.Close(); }
                if (stmReader != null) { stmReader.Close(); }

                System.Windows.Forms.Cursor.Current = Cursors.Default;

            }


        }
    }
}
