/*
 * Loads product, discount, dealer and list-price data from several external sources into the
 * shared DataSet objData, with IMPORT choosing one loader from m_strImportType. IMPORT first
 * clears tblProducts and tblSpruceSQL_Products through objOptions, then calls a single Open*
 * method, then always calls RunImportFilter. The loaders share class fields: connection settings
 * (m_strFileName, m_strFileName_Customers, m_strSQL_Login, m_strSQL_Pswrd), scratch strings
 * (m_strSQL, m_strMsg, m_strExpr) and the objMsg reporter. Each loader shows the wait cursor,
 * restores it in a finally block, and reports success as a bool instead of throwing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using LorvaFen;
using System.Data.SqlServerCe;

namespace LorvaFen
{
    partial class clsImport
    {
        /// <summary>
        /// Queries the SQL Server view vw_Zenvono into tblSpruceSQL_Products, then turns each
        /// source row into one tblProducts row. Null cells become zero, and the carton weight is
        /// split into a whole part and a part passed to ConvertValueTo_Sixteen. Returns false if a
        /// setting is missing, the query fails, the source is empty or any exception is thrown.
        /// </summary>
        private bool OpenSpruceSQL()
        {
            // Counts the source rows converted. It starts at 0 and is compared with the
            // tblProducts row count after the loop.
            int intCntr = 0;
            // Step number shown in failure messages: 1 while connecting and querying, 2 while
            // converting rows.
            int intOpnNum = 1;
            string strTblName = "tblProducts";
            string strSKU = "";

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                clsStrings objStrings = new clsStrings();

                DataRow objNewRow;
                clsDB objDB = new clsDB();

                // Here m_strFileName holds the database name, not a file path. These setting
                // checks only write to the message file before returning, so the user sees no
                // dialog.
                if (String.IsNullOrEmpty(m_strFileName))
                {
                    m_strMsg = "Error ! No Database Name assigned.\nOperation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    return false;
                }

                if (String.IsNullOrEmpty(m_strFileName_Customers))
                {
                    m_strMsg = "Error ! No SQL Server Name assigned.\nOperation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    return false;
                }

                // If either credential is blank, both are cleared and the import goes on.
                // OpenMicrosoftDynamic2013 cancels in the same case.
                if (String.IsNullOrEmpty(m_strSQL_Login) || String.IsNullOrEmpty(m_strSQL_Pswrd))
                {
                    m_strMsg = "Warning !\nSQL Server Login Name and|or Password is blank.\nDefaults will be used";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    m_strSQL_Login = "";
                    m_strSQL_Pswrd = "";
                }

                // DataSource = ServerName, InitialCatalog = FileName
                objDB.SET_CONNECTION_STRING("SPRUCESQL", m_strFileName_Customers, m_strFileName, m_strSQL_Login, m_strSQL_Pswrd);
                // The loop below reads this view's columns by position, so changing the view's
                // column order changes which value lands in each product field.
                m_strSQL = "SELECT * FROM vw_Zenvono";
                // The rows are filled into objData under tblSpruceSQL_Products. IMPORT clears that
                // table before this method runs.
                if (!objDB.SQLSERVER_PopulateTable(m_strSQL, "tblSpruceSQL_Products", objData))
                {
                    m_strMsg = "Error on Operation " + intOpnNum;
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:Spruce SQL", true);
                    return false;
                }

                // An empty source is reported through displayMessage, unlike the setting errors
                // above, which are only logged.
                if (objData.Tables["tblSpruceSQL_Products"].Rows.Count == 0)
                {
                    m_strMsg = "NO Products found in Source !";
                    objMsg.displayMessage(m_strMsg, "C_Import:Spruce SQL", true, true);
                    return false;
                }
                // From here on, exceptions report process 2, which is the row conversion.
                intOpnNum++;

                foreach (DataRow objRow in objData.Tables["tblSpruceSQL_Products"].Rows)
                {
                    // Never changed inside the loop, so every imported row is written with column
                    // 22 set to true.
                    bool isPalletized = true;

                    int intClassCode = 0;
                    int intFullPalletCode = 0;
                    int intHundredCode = 0;
                    int intNoCartons = 0;
                    int intPortionCartonWgt = 0;

                    double dblCartonWgt = 0;
                    double dblDimWgt = 0;
                    double dblNet = 0;
                    double dblNetWgt = 0;
                    double dblNoCartons = 0;
                    double dblPartialWgt = 0;
                    double dblPortionCartonWgt = 0;
                    double dblPriceCost = 0;
                    double dblPriceList = 0;
                    double dblRetailPack = 0;
                    double dblVolume = 0;
                    double dblVolumeWgt = 0;

                    string strDescription = "";

                    Object aValue = null;
                    // A DBNull description becomes an empty string, because DBNull.ToString
                    // returns "".
                    strDescription = objRow[2].ToString();

                    // Each numeric column uses the same pattern. Null or DBNull leaves the default
                    // of 0; any other value is unboxed with a direct cast. The cell must therefore
                    // hold exactly a double. A decimal or float cell throws InvalidCastException,
                    // which the catch turns into a failed import.
                    aValue = objRow[4];
                    if (!DBNull.Value.Equals(aValue) && aValue != null)
                    {
                        dblPriceCost = (double)aValue;
                    }

                    aValue = null;
                    aValue = objRow[5];
                    if (!DBNull.Value.Equals(aValue) && aValue != null)
                    {
                        dblCartonWgt = (double)aValue;
                    }

                    aValue = null;
                    aValue = objRow[6];
                    if (!DBNull.Value.Equals(aValue) && aValue != null)
                    {
                        // Column 6 must hold a boxed Int32 for this cast to succeed. Its value
                        // picks the weight branch further down.
                        intClassCode = (int)aValue;
                    }

                    aValue = null;
                    aValue = objRow[7];
                    if (!DBNull.Value.Equals(aValue) && aValue != null)
                    {
                        dblVolume = (double)aValue;
                    }

                    aValue = null;
                    aValue = objRow[8];
                    if (!DBNull.Value.Equals(aValue) && aValue != null)
                    {
                        dblNoCartons = (double)aValue;
                    }

                    aValue = null;
                    aValue = objRow[9];
                    if (!DBNull.Value.Equals(aValue) && aValue != null)
                    {
                        dblNet = (double)aValue;
                    }

                    aValue = null;
                    aValue = objRow[10];
                    if (!DBNull.Value.Equals(aValue) && aValue != null)
                    {
                        dblNetWgt = (double)aValue;
                    }

                    aValue = null;
                    aValue = objRow[11];
                    if (!DBNull.Value.Equals(aValue) && aValue != null)
                    {
                        dblVolumeWgt = (double)aValue;
                    }

                    aValue = null;
                    aValue = objRow[12];
                    if (!DBNull.Value.Equals(aValue) && aValue != null)
                    {
                        dblDimWgt = (double)aValue;
                    }

                    aValue = null;
                    aValue = objRow[13];
                    if (!DBNull.Value.Equals(aValue) && aValue != null)
                    {
                        dblPartialWgt = (double)aValue;
                    }

                    aValue = null;
                    aValue = objRow[14];
                    if (!DBNull.Value.Equals(aValue) && aValue != null)
                    {
                        dblPortionCartonWgt = (double)aValue;
                    }

                    aValue = null;
                    aValue = objRow[15];
                    if (!DBNull.Value.Equals(aValue) && aValue != null)
                    {
                        dblPriceList = (double)aValue;
                    }

                    aValue = null;
                    aValue = objRow[16];
                    if (!DBNull.Value.Equals(aValue) && aValue != null)
                    {
                        dblRetailPack = (double)aValue;
                    }

                    // Convert.ToInt32 rounds halves to even, so 2.5 gives 2 and 3.5 gives 4. Zero
                    // or negative values leave the code at 0.
                    if (dblVolume > 0)
                        intFullPalletCode = Convert.ToInt32(dblVolume);

                    if (dblNoCartons > 0)
                        intNoCartons = Convert.ToInt32(dblNoCartons);

                    // With class code 1, the carton weight is split directly. For example, 3.25
                    // gives intHundredCode 3, and the remainder 0.25 goes to
                    // ConvertValueTo_Sixteen. A negative weight keeps a whole part of 0 and passes
                    // the full value. A weight of exactly 0 enters neither branch, so both results
                    // stay 0.
                    if (intClassCode == 1)
                    {
                        if (dblCartonWgt < 0)
                        {
                            intHundredCode = 0;
                            intPortionCartonWgt = ConvertValueTo_Sixteen(dblCartonWgt);
                        }
                        if (dblCartonWgt > 0)
                        {
                            intHundredCode = (Int32)Math.Floor(dblCartonWgt);
                            double dblRemaining = dblCartonWgt - intHundredCode;
                            intPortionCartonWgt = ConvertValueTo_Sixteen(dblRemaining);
                        }
                    }
                    // With class code above 1, the carton weight is first divided per unit. For
                    // example, 10.0 / 4 = 2.5 gives whole part 2 and remainder 0.5. A unit weight
                    // below 1, negatives included, is converted whole. Class codes of 0 or below
                    // skip both branches, which also avoids dividing by zero.
                    if (intClassCode > 1)
                    {
                        // intClassCode is positive here, so this division is always by a non-zero
                        // value.
                        double dblUnitWgt = dblCartonWgt / intClassCode;
                        if (dblUnitWgt < 1)
                        {
                            intHundredCode = 0;
                            intPortionCartonWgt = ConvertValueTo_Sixteen(dblUnitWgt);
                        }
                        else
                        {
                            intHundredCode = (Int32)Math.Floor(dblUnitWgt);
                            double dblRemaining = dblUnitWgt - intHundredCode;
                            intPortionCartonWgt = ConvertValueTo_Sixteen(dblRemaining);
                        }
                    }

                    // tblProducts is filled by position. Source columns 0 and 1 copy straight
                    // across. Source column 3, not column 2, goes to column 2, and the description
                    // goes to column 9. The raw carton weight, volume and carton count are not
                    // stored; only their derived forms in columns 15–17 and 19 are. Columns 13,
                    // 14, 18, 20, 21 and 23 are fixed at 0.
                    objNewRow = objData.Tables[strTblName].NewRow();
                    objNewRow[0] = objRow[0];
                    objNewRow[1] = objRow[1];
                    objNewRow[2] = objRow[3];
                    objNewRow[3] = dblNet;
                    objNewRow[4] = dblDimWgt;
                    objNewRow[5] = dblPartialWgt;
                    // This is source column 14 as read. Column 16 holds the separately derived
                    // intPortionCartonWgt.
                    objNewRow[6] = dblPortionCartonWgt;
                    objNewRow[7] = dblPriceList;
                    objNewRow[8] = dblRetailPack;
                    objNewRow[9] = strDescription;
                    objNewRow[10] = dblVolumeWgt;
                    objNewRow[11] = dblNetWgt;
                    objNewRow[12] = dblPriceCost;
                    objNewRow[13] = 0;
                    objNewRow[14] = 0;
                    objNewRow[15] = intHundredCode;
                    objNewRow[16] = intPortionCartonWgt;
                    objNewRow[17] = intNoCartons;
                    objNewRow[18] = 0;
                    objNewRow[19] = intFullPalletCode;
                    objNewRow[20] = 0;
                    objNewRow[21] = 0;
                    objNewRow[22] = isPalletized;
                    objNewRow[23] = 0;
                    objData.Tables[strTblName].Rows.Add(objNewRow);

                    // The label shows the counter before it is incremented, so the first row
                    // displays as record 0. Refresh repaints the status strip, because this loop
                    // runs on the UI thread.
                    tbLabel2.Text = "Reading in Product record#: " + intCntr;
                    statusStrip1.Refresh();
                    intCntr++;
                }
                if (objData.Tables[strTblName].Rows.Count == 0)
                {
                    m_strMsg = "NO Product records were Imported !";
                    objMsg.displayMessage(m_strMsg, "C_Import:Spruce SQL", true, true);
                    return false;
                }
                // intCntr equals the number of source rows converted, so a lower table count only
                // produces a logged warning. The method still returns true.
                if (objData.Tables[strTblName].Rows.Count < intCntr)
                {
                    m_strMsg = "Warning ! only " + objData.Tables[strTblName].Rows.Count + " of " + intCntr + " records were Imported.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:Spruce SQL", false);
                }
                else
                {
                    m_strMsg = objData.Tables[strTblName].Rows.Count + " records Imported.";
                    objMsg.writeMessageToFile(m_strMsg, "C_Import:Spruce SQL", false);
                }
                return true;
            }
            catch (Exception err)
            {
                m_strMsg = err.Message + "\non Process # " + intOpnNum + "\nLast Sku to be read = " + strSKU;
                objMsg.displayMessage(err.Message, "C_Import:Spruce SQL", true, true);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns inside the try block, so the
                // cursor is always reset.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads discount, dealer-discount, customer and list-price data into objData from one of
        /// two sources chosen by the user: three tab-delimited text files under C:\Temp, or a SQL
        /// Server CE database file. The text files fill IP_PRDTL and IP_PLDTL; the database fills
        /// the *_ListDiscounts and *_CustomerProductDiscounts tables. The checks at the end
        /// therefore accept either table of each pair. It returns true only if discounts, dealer
        /// discounts and customers are all present.
        /// </summary>
        private bool OpenElvolia()
        {
            // Line counter for the file being read. It is reset to 1 before each file and reported
            // when an exception occurs. In the list-price file it also drives the header skipping.
            int intCntr = 1;
            // Step reported on failure. In the text branch it is 1 for the discount file and 2 for
            // both later files; in the database branch it is 1, 2 and 3 for the three queries.
            int intPoPNumber = 1;
            string strFileName = "";

            string strBuffer;
            string[] strChar;
            char[] chrTab = { '\t' };

            // Declared outside the try block so that finally can close whichever reader is open
            // when an exception or early return occurs.
            FileStream fsRead = null;
            StreamReader srRead = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                clsStrings objStrings = new clsStrings();
                // These product tables are cleared before the source is chosen, so they are empty
                // even if the user then cancels.
                objData.Tables["ProductListPrices"].Rows.Clear();
                objData.Tables["tblProducts"].Rows.Clear();
                objData.Tables["tblProductSkus"].Rows.Clear();
                objData.Tables["tblProductPrices"].Rows.Clear();
                objData.Tables["tblPriceLevels"].Rows.Clear();
                objData.Tables["tblPriceLevelIndexs"].Rows.Clear();
                objData.Tables["tblProductCategories"].Rows.Clear();

                Boolean boolDataSource = true;
                m_strMsg = "Press YES to use Spreadsheet Data";
                m_strMsg += "\nPress NO to use Elvolia Dbase Data";
                m_strMsg += "\nPress Cancel to ABORT !";
                // Yes chooses the text files, No chooses the database, and Cancel returns false
                // straight away. The finally block still resets the cursor.
                DialogResult drDataSource = MessageBox.Show(m_strMsg, "Data Source", MessageBoxButtons.YesNoCancel);
                if (drDataSource == DialogResult.Cancel)
                    return false;

                if (drDataSource == DialogResult.No)
                    boolDataSource = false;

                if (boolDataSource)
                {
                    objData.Tables["IP_PRDTL"].Rows.Clear();
                    objData.Tables["IP_PRDTL_ListDiscounts"].Rows.Clear();
                    strFileName = "C:\\Temp\\Elvolia_Discounts.txt";
                    // FileMode.Open throws if the file is missing. The catch reports that as
                    // process 1.
                    fsRead = new FileStream(strFileName, FileMode.Open);
                    srRead = new StreamReader(fsRead, System.Text.Encoding.UTF7);
                    strBuffer = srRead.ReadLine();
                    while (strBuffer != null)
                    {
                        bool blnDetailLine = true;

                        string strModelNumber = "";
                        String strDiscount = "";
                        double dblDiscount = 0;
                        double dblMultiplier = 1;
                        double dblMarkup = -1;

                        // Lines beginning with *!!, with or without a leading quote, are skipped
                        // as non-detail lines. They still advance intCntr, so the reported record
                        // numbers match file line numbers.
                        if (strBuffer.StartsWith("*!!") || strBuffer.StartsWith("\"*!!"))
                            blnDetailLine = false;

                        if (blnDetailLine)
                        {
                            // Fields by position: 0 is the model number, 1 the discount, 2 the
                            // multiplier and 3 the markup. Extra fields are ignored. Missing or
                            // unparsable fields keep their defaults of 0, 1 and -1.
                            strChar = strBuffer.Split(chrTab);
                            for (int intX = 0; intX <= strChar.GetUpperBound(0); intX++)
                            {
                                switch (intX)
                                {
                                    case 0:
                                        strModelNumber = strChar[intX];
                                        break;
                                    case 1:
                                        strDiscount = strChar[intX];
                                        // The text is first passed through
                                        // checkPriceStringForDecimal. If the result is empty or
                                        // non-numeric, the discount stays 0. Double.Parse uses the
                                        // current culture's number format.
                                        strDiscount = objStrings.checkPriceStringForDecimal(strDiscount, false);
                                        if (String.IsNullOrEmpty(strDiscount) || objStrings.testForNonNumericCharacters(strDiscount, true))
                                            break;

                                        dblDiscount = Double.Parse(strDiscount);
                                        break;
                                    case 2:
                                        strDiscount = strChar[intX];
                                        strDiscount = objStrings.checkPriceStringForDecimal(strDiscount, false);
                                        if (String.IsNullOrEmpty(strDiscount))
                                            break;

                                        if (!objStrings.testForNonNumericCharacters(strDiscount, true))
                                            dblMultiplier = Double.Parse(strDiscount);

                                        // Scaling by 100000 and comparing to 100000 keeps only
                                        // multipliers of at least 1. For example, 0.85 gives
                                        // 85000, so the multiplier is reset to 1, while 1.15 is
                                        // kept. Zero and negative values also become 1.
                                        double dblTest = dblMultiplier * 100000;
                                        if (dblTest < 100000)
                                            dblMultiplier = 1;
                                        break;
                                    case 3:
                                        strDiscount = strChar[intX];
                                        strDiscount = objStrings.checkPriceStringForDecimal(strDiscount, false);
                                        if (String.IsNullOrEmpty(strDiscount) || objStrings.testForNonNumericCharacters(strDiscount, true))
                                            break;
                                        dblMarkup = Double.Parse(strDiscount);
                                        break;
                                }
                            }

                            // One IP_PRDTL row is added for every detail line, even if no field
                            // parsed; such a row gets an empty model number and the defaults.
                            DataRow objNewRow1 = objData.Tables["IP_PRDTL"].NewRow();
                            objNewRow1[0] = strModelNumber;
                            objNewRow1[1] = dblDiscount;
                            objNewRow1[2] = dblMultiplier;
                            objNewRow1[3] = dblMarkup;
                            objData.Tables["IP_PRDTL"].Rows.Add(objNewRow1);
                        }

                        tbLabel2.Text = "Reading in Discount record#: " + intCntr;
                        statusStrip1.Refresh();
                        intCntr++;

                        strBuffer = srRead.ReadLine();
                    }

                    // Moves to step 2 for the dealer file. The three tables cleared here are
                    // rebuilt only from that file, so tblCustomers ends up holding just the
                    // dealers named in it.
                    intPoPNumber++;
                    intCntr = 1;
                    objData.Tables["IP_PLDTL"].Rows.Clear();
                    objData.Tables["IP_PLDTL_CustomerProductDiscounts"].Rows.Clear();
                    objData.Tables["tblCustomers"].Rows.Clear();
                    // The first file is closed here because srRead is reassigned below. Otherwise
                    // the finally block would reach only the new reader.
                    if (fsRead != null)
                        fsRead.Close();
                    if (srRead != null)
                        srRead.Close();

                    strFileName = "C:\\Temp\\Elvolia_DealerProductDiscounts.txt";
                    // This reader opens the file by path, so fsRead still refers to the closed
                    // first stream. The extra Close call in finally does nothing on an already
                    // closed stream.
                    srRead = new StreamReader(strFileName, System.Text.Encoding.UTF7);
                    strBuffer = srRead.ReadLine();
                    while (strBuffer != null)
                    {
                        bool blnDetailLine = true;
                        // Option type defaults to 11 when field 3 is missing, empty or fails the
                        // non-numeric test.
                        int intOptionType = 11;
                        string strCustNumber = "";
                        string strProdNumber = "";
                        string strCategoryNo = "";
                        string strModelNumber = "";
                        string strOptionType = "";

                        if (strBuffer.StartsWith("*!!") || strBuffer.StartsWith("\"*!!"))
                            blnDetailLine = false;

                        if (blnDetailLine)
                        {
                            strChar = strBuffer.Split(chrTab);
                            // Fields by position: 0 is the customer, 1 the product, 2 the
                            // category, 3 the option type and 4 the model. The IP_PLDTL row stores
                            // them in a different order: option type, customer, model, product,
                            // category.
                            for (int intX = 0; intX <= strChar.GetUpperBound(0); intX++)
                            {
                                switch (intX)
                                {
                                    case 0:
                                        strCustNumber = strChar[intX];
                                        break;
                                    case 1:
                                        strProdNumber = strChar[intX];
                                        break;
                                    case 2:
                                        strCategoryNo = strChar[intX];
                                        break;
                                    case 3:
                                        strOptionType = strChar[intX];
                                        if (String.IsNullOrEmpty(strOptionType) || objStrings.testForNonNumericCharacters(strOptionType, false))
                                            break;
                                        intOptionType = Int32.Parse(strOptionType);
                                        break;
                                    case 4:
                                        strModelNumber = strChar[intX];
                                        break;
                                }
                            }
                            DataRow objNewRow1 = objData.Tables["IP_PLDTL"].NewRow();
                            objNewRow1[0] = intOptionType;
                            objNewRow1[1] = strCustNumber;
                            objNewRow1[2] = strModelNumber;
                            objNewRow1[3] = strProdNumber;
                            objNewRow1[4] = strCategoryNo;
                            objData.Tables["IP_PLDTL"].Rows.Add(objNewRow1);

                            //add customer if it doesnt exist
                            m_strExpr = "CustID = '" + strCustNumber.Replace("'", "''") + "'";
                            // Single quotes are doubled so the Select filter parses; for example,
                            // O'Neil becomes 'O''Neil'. Each new customer number adds one
                            // tblCustomers row, with CustID in column 0 and the other thirteen
                            // columns set to empty. Repeated numbers add nothing.
                            DataRow[] objRows = objData.Tables["tblCustomers"].Select(m_strExpr);
                            if (objRows.Length == 0)
                            {
                                objNewRow1 = objData.Tables["tblCustomers"].NewRow();
                                objNewRow1[0] = strCustNumber;
                                objNewRow1[1] = "";
                                objNewRow1[2] = "";
                                objNewRow1[3] = "";
                                objNewRow1[4] = "";
                                objNewRow1[5] = "";
                                objNewRow1[6] = "";
                                objNewRow1[7] = "";
                                objNewRow1[8] = "";
                                objNewRow1[9] = "";
                                objNewRow1[10] = "";
                                objNewRow1[11] = "";
                                objNewRow1[12] = "";
                                objNewRow1[13] = "";
                                objData.Tables["tblCustomers"].Rows.Add(objNewRow1);
                            }
                        }

                        tbLabel2.Text = "Reading in Dealer-Discount record#: " + intCntr;
                        statusStrip1.Refresh();
                        intCntr++;

                        strBuffer = srRead.ReadLine();
                    }

                    // List prices are step 2 as well. The counter is reset to 1 because it
                    // controls which lines are skipped as headers.
                    intCntr = 1;
                    objData.Tables["ProductListPrices"].Rows.Clear();
                    strFileName = "C:\\Temp\\Elvolia_ProductListPrices.txt";
                    fsRead = new FileStream(strFileName, FileMode.Open);
                    srRead = new StreamReader(fsRead, System.Text.Encoding.UTF7);
                    strBuffer = srRead.ReadLine();
                    while (strBuffer != null)
                    {
                        double dblListPrice = 0;
                        String strSku = "";
                        string strPrice = "";

                        if (intCntr < 9)
                        {
                            strBuffer = srRead.ReadLine();
                            intCntr++;
                        }
                        // The counter check re-tests intCntr after the skip step, so the line that
                        // brings it past 8 is parsed in the same pass. That line can be null if
                        // the file has fewer than nine lines, and it is then not parsed.
                        if (intCntr > 8 && strBuffer != null)
                        {
                            // Only field 0, the SKU, and field 4, the list price, are used. A
                            // price that is missing or non-numeric after
                            // checkPriceStringForDecimal stays 0, and column 2 is always 0.
                            strChar = strBuffer.Split(chrTab);
                            for (int intX = 0; intX <= strChar.GetUpperBound(0); intX++)
                            {
                                switch (intX)
                                {
                                    case 0:
                                        strSku = strChar[intX];
                                        break;
                                    case 4:
                                        strPrice = strChar[intX];
                                        strPrice = objStrings.checkPriceStringForDecimal(strPrice, false);
                                        if (String.IsNullOrEmpty(strPrice) || objStrings.testForNonNumericCharacters(strPrice, true))
                                            break;
                                        dblListPrice = Double.Parse(strPrice);
                                        break;
                                }
                            }
                            DataRow objNewRow1 = objData.Tables["ProductListPrices"].NewRow();
                            objNewRow1[0] = strSku;
                            objNewRow1[1] = dblListPrice;
                            objNewRow1[2] = 0;
                            objData.Tables["ProductListPrices"].Rows.Add(objNewRow1);

                            strBuffer = srRead.ReadLine();
                            intCntr++;
                        }
                    }
                }
                else
                {
                    // Database branch. The path is fixed, so if the file is missing, conn.Open
                    // throws and the import fails as process 1.
                    string myDataSource = "c:\\Temp\\ElvoliaOSE.sdf";
                    string myConnString = "Data Source = '" + myDataSource + "';";
                    myConnString += " Persist Security Info = False;";
                    myConnString += " Password = '<password>';";

                    //Discount records
                    objData.Tables["IP_PRDTL"].Rows.Clear();
                    objData.Tables["IP_PRDTL_ListDiscounts"].Rows.Clear();
                    m_strSQL = "SELECT * FROM tblCommon_ListDiscounts";
                    // Each of the three reads opens its own connection in a using block, so the
                    // connection is disposed even if Fill throws.
                    using (SqlCeConnection conn = new SqlCeConnection())
                    {
                        conn.ConnectionString = myConnString;
                        conn.Open();
                        SqlCeDataAdapter oDataAdapter = new SqlCeDataAdapter(m_strSQL, conn);
                        // Fill adds the query's rows to the named table, matching columns by name.
                        // IP_PRDTL stays empty in this branch, and the later check accepts either
                        // table.
                        oDataAdapter.Fill(objData, "IP_PRDTL_ListDiscounts");
                        oDataAdapter.Dispose();
                        conn.Close();
                    }

                    intPoPNumber++;
                    //Price records
                    objData.Tables["IP_PLDTL"].Rows.Clear();
                    objData.Tables["IP_PLDTL_CustomerProductDiscounts"].Rows.Clear();
                    m_strSQL = "SELECT * FROM tblCommon_CustomerProductDiscounts";
                    using (SqlCeConnection conn = new SqlCeConnection())
                    {
                        conn.ConnectionString = myConnString;
                        conn.Open();
                        SqlCeDataAdapter oDataAdapter = new SqlCeDataAdapter(m_strSQL, conn);
                        oDataAdapter.Fill(objData, "IP_PLDTL_CustomerProductDiscounts");
                        oDataAdapter.Dispose();
                        conn.Close();
                    }

                    intPoPNumber++;
                    objData.Tables["tblCustomers"].Rows.Clear();
                    // Only CustID is selected. Fill maps it by name into tblCustomers, and the
                    // other columns of new rows take their column defaults.
                    m_strSQL = "SELECT CustID FROM tblCommon_Customer";
                    using (SqlCeConnection conn = new SqlCeConnection())
                    {
                        conn.ConnectionString = myConnString;
                        conn.Open();
                        SqlCeDataAdapter oDataAdapter = new SqlCeDataAdapter(m_strSQL, conn);
                        oDataAdapter.Fill(objData, "tblCustomers");
                        oDataAdapter.Dispose();
                        conn.Close();
                    }
                }

                // Runs after either branch, so each check accepts whichever table of the pair that
                // branch filled. The tables are left as loaded when the method returns false.
                if (objData.Tables["IP_PRDTL"].Rows.Count == 0 && objData.Tables["IP_PRDTL_ListDiscounts"].Rows.Count == 0)
                {
                    objMsg.displayMessage("No Discount records exist from any source.\nOperation Cancelled !", "C_Import:OC", true, true);
                    return false;

                }
                if (objData.Tables["IP_PLDTL"].Rows.Count == 0 && objData.Tables["IP_PLDTL_CustomerProductDiscounts"].Rows.Count == 0)
                {
                    objMsg.displayMessage("No ProductDiscount records exist from any source.\nOperation Cancelled !", "C_Import:OC", true, true);
                    return false;
                }
                if (objData.Tables["tblCustomers"].Rows.Count == 0)
                {
                    objMsg.displayMessage("No Dealer records. Import Cancelled !", "C_Import:OC", true, true);
                    return false;
                }
            }
            catch (Exception err)
            {
                m_strMsg = err.Message + "\non Process # " + intPoPNumber + " on Cntr #" + intCntr;
                objMsg.displayMessage(m_strMsg, "C_Import:OC", true, true);
                return false;
            }
            finally
            {
                // Closes both readers whether the method finished, returned early or threw an
                // exception.
                if (fsRead != null)
                    fsRead.Close();
                if (srRead != null)
                    srRead.Close();
                Cursor.Current = Cursors.Default;
            }
            // Reached only when none of the three checks returned false, because every failure
            // path returns from inside the try or catch.
            return true;
        }

        /// <summary>
        /// Reads the SQL Server tables IP_PRDTL, IP_PLDTL and IV00105 into objData. It builds
        /// tblCustomers from the distinct customer numbers in IP_PLDTL and copies the list prices
        /// into ProductListPrices. Unlike OpenSpruceSQL, it cancels if the login or password is
        /// blank. Missing discount or price-level rows are fatal, but missing list prices are only
        /// logged.
        /// </summary>
        private bool OpenMicrosoftDynamic2013()
        {
            // Step reported on failure: 1 is discounts, 2 is price levels, 3 is building customers
            // and 4 is list prices.
            int intPoPNumber = 1;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                clsStrings objStrings = new clsStrings();
                DataRow[] objRows;
                DataRow objNewRow;

                clsDB objDB = new clsDB();
                objData.Tables["ProductListPrices"].Rows.Clear();
                objData.Tables["tblProducts"].Rows.Clear();
                objData.Tables["tblProductSkus"].Rows.Clear();
                objData.Tables["tblProductPrices"].Rows.Clear();
                objData.Tables["tblPriceLevels"].Rows.Clear();
                objData.Tables["tblPriceLevelIndexs"].Rows.Clear();
                objData.Tables["tblProductCategories"].Rows.Clear();

                if (String.IsNullOrEmpty(m_strFileName))
                {
                    m_strMsg = "Error ! No Database Name assigned.\nOperation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    return false;
                }

                if (String.IsNullOrEmpty(m_strFileName_Customers))
                {
                    m_strMsg = "Error ! No SQL Server Name assigned.\nOperation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    return false;
                }

                if (String.IsNullOrEmpty(m_strSQL_Login) || String.IsNullOrEmpty(m_strSQL_Pswrd))
                {
                    m_strMsg = "Error ! no Login Name or Password.\nOperation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                    return false;
                }

                objDB.SET_CONNECTION_STRING("ELVOLIASQL", m_strFileName_Customers, m_strFileName, m_strSQL_Login, m_strSQL_Pswrd);

                // DISCOUNTS
                objData.Tables["IP_PRDTL"].Rows.Clear();
                objData.Tables["IP_PRDTL_ListDiscounts"].Rows.Clear();

                // Only IP_PRDTL is filled here. IP_PRDTL_ListDiscounts is cleared above and left
                // empty.
                m_strSQL = "SELECT PRICELVL, PRCNTAGE, FROMQTY, TOQTY FROM IP_PRDTL";
                if (!objDB.SQLSERVER_PopulateTable(m_strSQL, "IP_PRDTL", objData))
                {
                    objMsg.writeMessageToFile("Error PoP #" + intPoPNumber + ". Import Cancelled !", "C_Import:MSD", true);
                    return false;
                }
                if (objData.Tables["IP_PRDTL"].Rows.Count == 0)
                {
                    objMsg.writeMessageToFile("No records in PoP #" + intPoPNumber + ". Import Cancelled !", "C_Import:MSD", true);
                    return false;
                }

                intPoPNumber++;

                // PRICE LEVELS
                objData.Tables["tblCustomers"].Rows.Clear();
                objData.Tables["IP_PLDTL"].Rows.Clear();
                objData.Tables["IP_PLDTL_CustomerProductDiscounts"].Rows.Clear();

                // Sorting by customer number means new tblCustomers rows are added in the server's
                // sort order.
                m_strSQL = "SELECT PriceLevelAssignmentType, CUSTNMBR, ITEMNMBR, IPItemClassGenericSN, PRICELVL FROM IP_PLDTL";
                m_strSQL += " ORDER BY CUSTNMBR ASC";
                if (!objDB.SQLSERVER_PopulateTable(m_strSQL, "IP_PLDTL", objData))
                {
                    objMsg.writeMessageToFile("Error PoP #" + intPoPNumber + ". Import Cancelled !", "C_Import:MSD", true);
                    return false;
                }
                if (objData.Tables["IP_PLDTL"].Rows.Count == 0)
                {
                    objMsg.writeMessageToFile("No records in PoP #" + intPoPNumber + ". Import Cancelled !", "C_Import:MSD", true);
                    return false;
                }

                intPoPNumber++;
                // Each customer number is trimmed before lookup, so values that differ only by
                // padding share one tblCustomers row. The Select filter doubles single quotes, as
                // in OpenElvolia. A DBNull customer number becomes "" and yields one row with an
                // empty CustID.
                foreach (DataRow objRow in objData.Tables["IP_PLDTL"].Rows)
                {
                    //---- get necessary data
                    string strCustomerNumber = objRow[1].ToString();
                    strCustomerNumber = strCustomerNumber.Trim();

                    m_strExpr = "CustID = '" + strCustomerNumber.Replace("'", "''") + "'";
                    objRows = objData.Tables["tblCustomers"].Select(m_strExpr);
                    if (objRows.Length == 0)
                    {
                        objNewRow = objData.Tables["tblCustomers"].NewRow();
                        objNewRow[0] = strCustomerNumber;
                        objNewRow[1] = "";
                        objNewRow[2] = "";
                        objNewRow[3] = "";
                        objNewRow[4] = "";
                        objNewRow[5] = "";
                        objNewRow[6] = "";
                        objNewRow[7] = "";
                        objNewRow[8] = "";
                        objNewRow[9] = "";
                        objNewRow[10] = "";
                        objNewRow[11] = "";
                        objNewRow[12] = "";
                        objNewRow[13] = "";
                        objData.Tables["tblCustomers"].Rows.Add(objNewRow);
                    }
                }
                if (objData.Tables["tblCustomers"].Rows.Count == 0)
                {
                    objMsg.writeMessageToFile("No records in PoP #" + intPoPNumber + ". Import Cancelled !", "C_Import:MSD", true);
                    return false;
                }

                intPoPNumber++;

                // LIST PRICES
                objData.Tables["IV00105"].Rows.Clear();
                objData.Tables["ProductListPrices"].Rows.Clear();
                m_strSQL = "SELECT ITEMNMBR, LISTPRCE FROM IV00105";
                if (!objDB.SQLSERVER_PopulateTable(m_strSQL, "IV00105", objData))
                {
                    objMsg.writeMessageToFile("Error PoP #" + intPoPNumber + ". Import Cancelled !", "C_Import:MSD", true);
                    return false;
                }
                // An empty list-price result is only logged. The import continues and can still
                // return true with ProductListPrices empty.
                if (objData.Tables["IV00105"].Rows.Count == 0)
                {
                    objMsg.writeMessageToFile("No ListPrice records found ! (Process #" + intPoPNumber, "C_Import:MSD", true);
                }

                // Item numbers are trimmed to match the customer lookups. The price in column 1 is
                // copied unchanged, and column 2 is set to 0.
                foreach (DataRow objRow in objData.Tables["IV00105"].Rows)
                {
                    string strItem = objRow[0].ToString();
                    strItem = strItem.Trim();
                    objNewRow = objData.Tables["ProductListPrices"].NewRow();
                    objNewRow[0] = strItem;
                    objNewRow[1] = objRow[1];
                    objNewRow[2] = 0;
                    objData.Tables["ProductListPrices"].Rows.Add(objNewRow);
                }

                // The four totals are written to the message file only; no dialog is shown on
                // success.
                m_strMsg = "Total Discount records = " + objData.Tables["IP_PRDTL"].Rows.Count;
                m_strMsg += ", Total Dealer-Product Discount records = " + objData.Tables["IP_PLDTL"].Rows.Count;
                m_strMsg += ", Total Dealer records = " + objData.Tables["tblCustomers"].Rows.Count;
                m_strMsg += ", Total ListPrice records = " + objData.Tables["ProductListPrices"].Rows.Count;

                objMsg.writeMessageToFile(m_strMsg, "C_Import:MSD", false);
                return true;
            }
            catch (Exception err)
            {
                m_strMsg = err.Message + " . Error on Process # " + intPoPNumber;
                objMsg.displayMessage(m_strMsg, "C_Import:MSD", true, true);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the wait cursor and returns true. The finally block restores the default cursor,
        /// and the catch reports any exception through displayMessage.
        /// </summary>
        private bool OpenTriadLegacy()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;


                return true;
            }
            catch (Exception err)
            {
                objMsg.displayMessage(err.Message, "C_Import:Open Triad Legacy", true, true);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the product tables, runs the loader that matches m_strImportType (compared in
        /// upper case), then runs RunImportFilter whatever the loader returned. A type with no
        /// matching case runs no loader and returns false without a message. If RunImportFilter
        /// throws after a loader succeeded, the catch shows the error but bResult stays true. A
        /// null m_strImportType throws on ToUpper, is caught, and returns false.
        /// </summary>
        public bool IMPORT()
        {
            bool bResult = false;
            try
            {

                // The tables are cleared before dispatch so every loader starts from empty product
                // tables.
                objOptions.CLEAR_TABLE("tblProducts");
                objOptions.CLEAR_TABLE("tblSpruceSQL_Products");

                switch (m_strImportType.ToUpper())
                {
                    case "ADVANTAGE LEGACY":
                        bResult = OpenAdvantageLegacy();
                        break;
                    case "ACTIVANT":
                    case "EAGLE2":
                    case "ECS2":
                    case "FALCON2":
                    case "FALCON707":
                    case "FALCON707SO":
                    case "TRIAD2":
                    case "CSD":
                    case "DIMENSIONS US":
                        // These types share one loader and pass it the upper-cased type name.
                        bResult = OpenActivant(m_strImportType.ToUpper());
                        break;
                    case "BISTRACK":
                        bResult = OpenBisTrack();
                        break;
                    case "CASHIER PRO":
                        bResult = OpenCashierPro();
                        break;
                    case "CSD(PROCOMM)":
                        bResult = OpenCSD();
                        break;
                    case "DMSI":
                        bResult = OpenDMSI();
                        break;
                    case "ECS":
                        bResult = OpenECS();
                        break;
                    // These types have no layout, so bResult stays false and the import reports
                    // failure.
                    case "EAGLE LEGACY":
                    case "FALCON LEGACY":
                    case "TRIAD LEGACY":
                        objMsg.displayMessage(m_strImportType + " NO LAYOUT for " + m_strImportType + "\nOperation Cancelled !", "C_Import:Import", false, false);
                        break;
                    case "ZENVONO GENERIC":
                        bResult = OpenZenvonoGeneric_Products_TAB();
                        break;
                    case "ZENVONO GENERIC (EXCEL)":
                        bResult = OpenZenvonoGeneric_Products_EXCEL();
                        break;
                    case "LUMBER 1":
                        bResult = OpenLumber1();
                        break;
                    case "OGC":
                        bResult = OpenOGC();
                        break;
                    case "OMNI":
                        bResult = OpenOmni();
                        break;
                    case "MAINFRAME ASSOCS CONTROLLER SERIES":
                        bResult = OpenMainframeAssocsControllerSeries();
                        break;
                    case "MS DYNAMICS 2013":
                        bResult = OpenMicrosoftDynamic2013();
                        break;
                    case "PEACH TREE":
                        bResult = OpenPeachTree();
                        break;
                    case "PRISM":
                        bResult = OpenPrism();
                        break;
                    case "PROFIT MASTER":
                        bResult = OpenProfitMaster();
                        break;
                    case "PONDEROSA":
                        bResult = OpenPonderosa();
                        break;
                    case "QUICK BOOKS":
                        bResult = OpenQuickBooks();
                        break;
                    case "REGAL":
                        bResult = OpenRegal();
                        break;
                    case "SILK DIMENSIONS":
                        bResult = OpenSilk();
                        break;
                    // All three type names use the same loader.
                    case "SPRUCE":
                    case "SPRUCE NET":
                    case "SPRUCE NET+":
                        bResult = OpenSpruce();
                        break;
                    case "SPRUCE SQL":
                        bResult = OpenSpruceSQL();
                        break;
                }
                // Runs even when bResult is false, so the filter sees whatever tables the failed
                // or skipped loader left behind.
                RunImportFilter();
            }
            catch (Exception err)
            {
                objMsg.displayMessage(err.Message, "C_Import:Imp", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            return bResult;
        }
    }
}
