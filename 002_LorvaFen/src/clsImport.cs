/*
 * Imports records from text exports into the shared DataSet objData: each Open* method that reads
 * a file takes the path from a field, reads it line by line, splits each line on its format's
 * separator ('^', '~', tab) or cuts it at fixed character positions, and adds one row per accepted
 * line to tblProducts by column index. OpenCashierPro also reloads tblCustomers from
 * m_strFileName_Customers before it reads products. The methods share state only through instance
 * fields: the file paths, objData, the status-strip label that shows per-line progress, m_strMsg
 * for the last summary, and objMsg for writing or displaying it. None of them clear tblProducts,
 * so new product rows are appended to any rows already there, and the "records Imported" counts
 * include those rows. Callers must set m_strFileName, and for OpenCashierPro
 * m_strFileName_Customers, before the call, and objData must already hold the named tables.
 */
namespace LorvaFen
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    internal partial class clsImport
    {
        /// <summary>
        /// Title passed to objMsg by the path checks in OpenCSD, OpenDMSI and OpenECS; every other
        /// message in these methods passes its own "C_Import:..." title.
        /// </summary>
        private const string CLASS_TITLE = "C_Import";
        /// <summary>
        /// Product file path read by OpenCashierPro, OpenCSD, OpenDMSI and OpenECS. OpenCSD,
        /// OpenDMSI and OpenECS log a message and return false when it is empty or the file is
        /// missing, while OpenCashierPro returns true when the file is missing.
        /// </summary>
        protected string m_strFileName;
        /// <summary>
        /// Path of the '^'-separated customer file, read only by OpenCashierPro and always before
        /// the product file. When the file is missing, that fact is logged and the product import
        /// still runs.
        /// </summary>
        protected string m_strFileName_Customers;
        /// <summary>
        /// Holds the summary or error text that the last branch built; it is overwritten on each
        /// run, and most branches also hand it to objMsg.
        /// </summary>
        protected string m_strMsg;
        /// <summary>
        /// Target of all imported rows. Rows are made with NewRow and filled by integer column
        /// index, so each table's columns must already exist in the order these methods assume:
        /// tblProducts needs indices 0 to 23, and tblCustomers needs 0 to 13.
        /// </summary>
        protected DataSet objData;
        /// <summary>
        /// Rewritten once per line read with the current record number, so the user can follow
        /// progress through a long file.
        /// </summary>
        protected ToolStripLabel tbLabel2;
        /// <summary>
        /// Refresh forces an immediate repaint, so each label change appears while the read loop is
        /// still running rather than only after it ends.
        /// </summary>
        protected StatusStrip statusStrip1;
        /// <summary>
        /// Receives the outcome messages: counts and missing-file notes go through
        /// writeMessageToFile, while an empty product table or a caught exception goes through
        /// displayMessage.
        /// </summary>
        protected clsMessaging objMsg;

        /// <summary>
        /// Empties tblCustomers and tblPriceLevels, loads customers from the customer file, and
        /// then appends products from the product file; both files use '^' between fields. A
        /// missing customer file is logged and skipped. A missing product file returns true without
        /// adding product rows. The method returns false when tblProducts is still empty after
        /// reading or when any exception is caught.
        /// </summary>
        private bool OpenCashierPro()
        {
            // Counts lines read. It starts at 0 for the customer file and is reset to 1 before the
            // product file.
            int iRecCount = 0;
            int iProcess = 1;
            string tblName = "tblProducts";
            string strLine = "";
            string strField = "";
            string strSku = "";
            string[] strArray;
            // The same '^' separator splits both the customer and the product lines.
            char[] separator = new char[] { '^' };
            // These two variables are reused: they point first at the customer file and then at
            // the product file, and the finally block closes whichever objects they last refer to.
            System.IO.FileStream stream = null;
            System.IO.StreamReader reader = null;
            try
            {
                // The finally block restores Cursors.Default on every exit, including the early
                // return when the product file is missing.
                Cursor.Current = Cursors.WaitCursor;
                clsStrings strings = new clsStrings();
                // Only these two tables are emptied. Nothing in this method adds rows to
                // tblPriceLevels, so it is left empty. tblProducts is not cleared, so product rows
                // from an earlier call remain.
                this.objData.Tables["tblCustomers"].Rows.Clear();
                this.objData.Tables["tblPriceLevels"].Rows.Clear();
                if (System.IO.File.Exists(this.m_strFileName_Customers))
                {
                    stream = new System.IO.FileStream(this.m_strFileName_Customers, System.IO.FileMode.Open);
                    reader = new System.IO.StreamReader(stream);
                    for (strLine = reader.ReadLine(); strLine != null; strLine = reader.ReadLine())
                    {
                        if (strLine != null)
                        {
                            int iSeparators = 0;
                            // A line becomes a customer row only when
                            // TestStringForSpecificCharacter returns 16 (0x10) for "^". Any other
                            // line still passes the label update and the iRecCount increment
                            // below.
                            iSeparators = strings.TestStringForSpecificCharacter(strLine, "^");
                            if (iSeparators == 0x10)
                            {
                                string strCustID = "";
                                string strFirst = "";
                                string strLast = "";
                                string strCompany = "";
                                string strAddress = "";
                                string strCity = "";
                                string strState = "";
                                string strZip = "";
                                string strPhone = "";
                                string strFax = "";
                                string strEmail = "";
                                string strNotes = "";
                                string strPriceLevel = "";
                                string strCountry = "";
                                // Split keeps empty entries between adjacent separators, so
                                // positions stay fixed: "C1^^Smith" gives ["C1", "", "Smith"],
                                // with the last name still at index 2.
                                strArray = strLine.Split(separator);
                                // The switch selects the fields it uses by position; indices above
                                // 15 fall through without a matching case.
                                for (int i = 0; i <= strArray.GetUpperBound(0); i++)
                                {
                                    strField = "";
                                    switch (i)
                                    {
                                        // Field index 14 has no case and is dropped. strCountry is
                                        // never assigned, so customer column 8 is always an empty
                                        // string.
                                        case 0:
                                            strField = strArray[i];
                                            strCustID = strField.Trim();
                                            break;

                                        case 1:
                                            strField = strArray[i];
                                            strFirst = strField.Trim();
                                            break;

                                        case 2:
                                            strField = strArray[i];
                                            strLast = strField.Trim();
                                            break;

                                        case 3:
                                            strField = strArray[i];
                                            strCompany = strField.Trim();
                                            break;

                                        // Field 4 starts the address, and fields 5 and 6 extend it
                                        // when they are present.
                                        case 4:
                                            strField = strArray[i];
                                            strAddress = strField.Trim();
                                            break;

                                        // The two extra address parts are joined with single
                                        // spaces: "12 Main St", "Suite 4" and "" give "12 Main St
                                        // Suite 4". The empty test runs on the untrimmed field, so
                                        // a field of only spaces still appends one trailing space.
                                        case 5:
                                            strField = strArray[i];
                                            if (!string.IsNullOrEmpty(strField))
                                            {
                                                strAddress = strAddress + " " + strField.Trim();
                                            }
                                            break;

                                        case 6:
                                            strField = strArray[i];
                                            if (!string.IsNullOrEmpty(strField))
                                            {
                                                strAddress = strAddress + " " + strField.Trim();
                                            }
                                            break;

                                        case 7:
                                            strField = strArray[i];
                                            strCity = strField.Trim();
                                            break;

                                        case 8:
                                            strField = strArray[i];
                                            strState = strField.Trim();
                                            break;

                                        case 9:
                                            strField = strArray[i];
                                            strZip = strField.Trim();
                                            break;

                                        case 10:
                                            strField = strArray[i];
                                            strPhone = strField.Trim();
                                            break;

                                        case 11:
                                            strField = strArray[i];
                                            strFax = strField.Trim();
                                            break;

                                        case 12:
                                            strField = strArray[i];
                                            strEmail = strField.Trim();
                                            break;

                                        case 13:
                                            strField = strArray[i];
                                            strNotes = strField.Trim();
                                            break;

                                        // Field 15 is the last field this switch reads; it is
                                        // stored in customer column 13.
                                        case 15:
                                            strField = strArray[i];
                                            strPriceLevel = strField.Trim();
                                            break;
                                    }
                                }
                                // Column order differs from field order in the file: company goes
                                // to column 1 before the first and last names, and column 8 sits
                                // between zip and phone.
                                DataRow row = this.objData.Tables["tblCustomers"].NewRow();
                                row[0] = strCustID;
                                row[1] = strCompany;
                                row[2] = strFirst;
                                row[3] = strLast;
                                row[4] = strAddress;
                                row[5] = strCity;
                                row[6] = strState;
                                row[7] = strZip;
                                row[8] = strCountry;
                                row[9] = strPhone;
                                row[10] = strFax;
                                row[11] = strEmail;
                                row[12] = strNotes;
                                row[13] = strPriceLevel;
                                this.objData.Tables["tblCustomers"].Rows.Add(row);
                            }
                        }
                        // The label shows the count before the increment, so the first customer
                        // line is shown as record# 0.
                        this.tbLabel2.Text = "Reading in Customer record#: " + iRecCount;
                        this.statusStrip1.Refresh();
                        iRecCount++;
                    }
                    // The customer file is closed here so the same variables can be reopened on
                    // the product file. The finally block may call Close again on these
                    // already-closed objects, which does not throw for FileStream or StreamReader.
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                    // iRecCount counts every line read, including skipped ones. A difference between
                    // iRecCount and the row count therefore reflects lines that did not pass the
                    // field-count check.
                    if (this.objData.Tables["tblCustomers"].Rows.Count == 0)
                    {
                        this.m_strMsg = "NO Customer records were Imported from " + this.m_strFileName_Customers;
                        this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:CashierPro", false);
                    }
                    else if (this.objData.Tables["tblCustomers"].Rows.Count < iRecCount)
                    {
                        this.m_strMsg = "Warning ! only " + this.objData.Tables["tblCustomers"].Rows.Count + " of " + iRecCount + " Customer records were Imported.";
                        this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:CashierPro", false);
                    }
                    else
                    {
                        this.m_strMsg = this.objData.Tables["tblCustomers"].Rows.Count + " Customer records Imported.";
                        this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:CashierPro", false);
                    }
                }
                else
                {
                    // Logged only; the method then goes on to read the product file.
                    this.m_strMsg = "No Customer File found|selected.";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:CashierPro", false);
                }
                // iProcess labels the stage in error messages: 1 while reading customers, 2 while
                // reading products.
                iProcess++;
                // Restarting at 1 means that after N product lines iRecCount is N + 1.
                iRecCount = 1;
                if (!System.IO.File.Exists(this.m_strFileName))
                {
                    // Customers loaded above are kept, and the product count messages below are
                    // not written.
                    return true;
                }
                stream = new System.IO.FileStream(this.m_strFileName, System.IO.FileMode.Open);
                reader = new System.IO.StreamReader(stream);
                for (strLine = reader.ReadLine(); strLine != null; strLine = reader.ReadLine())
                {
                    // blnStock is never changed, so column 0x16 is true in every row. dblRetail5
                    // is never read from the file, so column 8 is always 0.0.
                    bool blnStock = true;
                    double dblRetail5 = 0.0;
                    double calcVendorCost = 0.0;
                    double calcPrice3 = 0.0;
                    double calcPrice2 = 0.0;
                    double calcPrice1 = 0.0;
                    double calcCost = 0.0;
                    // strSku is reset for each line, so the catch block reports the SKU of the
                    // line being parsed when an exception occurs.
                    strSku = "";
                    string strDescription = "";
                    string strCategory = "";
                    string strUnit = "";
                    // Blank lines add no product row but are still counted in iRecCount.
                    if (!string.IsNullOrEmpty(strLine))
                    {
                        // The fields used are 0 (SKU), 3 to 5 (description parts), 6 (category), 8
                        // (unit), 20 (cost) and 24 to 27 (prices and vendor cost). A shorter line
                        // leaves the fields it lacks at their empty or 0.0 starting values.
                        strArray = strLine.Split(separator);
                        for (int j = 0; j <= strArray.GetUpperBound(0); j++)
                        {
                            switch (j)
                            {
                                case 0:
                                    strField = strArray[j];
                                    strSku = strField.Trim();
                                    break;

                                case 3:
                                    strField = strArray[j];
                                    strDescription = strField.Trim();
                                    break;

                                // Description fields 4 and 5 are joined to field 3 with one space,
                                // using the same untrimmed empty test as the customer address.
                                case 4:
                                    strField = strArray[j];
                                    if (!string.IsNullOrEmpty(strField))
                                    {
                                        strDescription = strDescription + " " + strField.Trim();
                                    }
                                    break;

                                case 5:
                                    strField = strArray[j];
                                    if (!string.IsNullOrEmpty(strField))
                                    {
                                        strDescription = strDescription + " " + strField.Trim();
                                    }
                                    break;

                                case 6:
                                    strField = strArray[j];
                                    strCategory = strField.Trim();
                                    break;

                                case 8:
                                    strField = strArray[j];
                                    strUnit = strField.Trim();
                                    break;

                                // Each price field goes through checkPriceStringForDecimal with
                                // true and is parsed only when the result is non-empty and
                                // testForNonNumericCharacters returns false; otherwise it stays
                                // 0.0. double.Parse uses the current culture, and any exception it
                                // throws ends the whole import in the catch block, leaving the
                                // rows already added in the table.
                                case 20:
                                    strField = strArray[j];
                                    strField = strings.checkPriceStringForDecimal(strField, true);
                                    if (!(string.IsNullOrEmpty(strField) || strings.testForNonNumericCharacters(strField, true)))
                                    {
                                        calcCost = double.Parse(strField);
                                    }
                                    break;

                                case 24:
                                    strField = strArray[j];
                                    strField = strings.checkPriceStringForDecimal(strField, true);
                                    if (!(string.IsNullOrEmpty(strField) || strings.testForNonNumericCharacters(strField, true)))
                                    {
                                        calcPrice1 = double.Parse(strField);
                                    }
                                    break;

                                case 25:
                                    strField = strArray[j];
                                    strField = strings.checkPriceStringForDecimal(strField, true);
                                    if (!(string.IsNullOrEmpty(strField) || strings.testForNonNumericCharacters(strField, true)))
                                    {
                                        calcPrice2 = double.Parse(strField);
                                    }
                                    break;

                                case 26:
                                    strField = strArray[j];
                                    strField = strings.checkPriceStringForDecimal(strField, true);
                                    if (!(string.IsNullOrEmpty(strField) || strings.testForNonNumericCharacters(strField, true)))
                                    {
                                        calcPrice3 = double.Parse(strField);
                                    }
                                    break;

                                case 27:
                                    strField = strArray[j];
                                    strField = strings.checkPriceStringForDecimal(strField, true);
                                    if (!(string.IsNullOrEmpty(strField) || strings.testForNonNumericCharacters(strField, true)))
                                    {
                                        calcVendorCost = double.Parse(strField);
                                    }
                                    break;
                            }
                        }
                        // Columns are filled by index: 2 unit, 3 cost, 4 to 6 price 1 to 3, 7
                        // vendor cost, 9 category, and 10 and 11 repeat the cost. Columns 12 to 21
                        // and 23 get 0. The other methods put different values at some indices;
                        // for example, OpenCSD, OpenDMSI and OpenECS write a UPC to column 2.
                        DataRow row = this.objData.Tables[tblName].NewRow();
                        row[0] = strSku;
                        row[1] = strDescription;
                        row[2] = strUnit;
                        row[3] = calcCost;
                        row[4] = calcPrice1;
                        row[5] = calcPrice2;
                        row[6] = calcPrice3;
                        row[7] = calcVendorCost;
                        row[8] = dblRetail5;
                        row[9] = strCategory;
                        row[10] = calcCost;
                        row[11] = calcCost;
                        row[12] = 0;
                        row[13] = 0;
                        row[14] = 0;
                        row[15] = 0;
                        row[0x10] = 0;
                        row[0x11] = 0;
                        row[0x12] = 0;
                        row[0x13] = 0;
                        row[20] = 0;
                        row[0x15] = 0;
                        row[0x16] = blnStock;
                        row[0x17] = 0;
                        this.objData.Tables[tblName].Rows.Add(row);
                    }
                    // Blank lines also reach this point, so the displayed record number tracks
                    // lines read, not rows added.
                    this.tbLabel2.Text = "Reading in Product record#: " + iRecCount;
                    this.statusStrip1.Refresh();
                    iRecCount++;
                }
                // Rows.Count includes any product rows present before the call, because
                // tblProducts is not cleared here.
                if (this.objData.Tables[tblName].Rows.Count == 0)
                {
                    this.m_strMsg = "Warning ! NO Product records were Imported from " + this.m_strFileName;
                    this.objMsg.displayMessage(this.m_strMsg, "C_Import:CashierPro", true, true);
                    return false;
                }
                // iRecCount is one more than the number of product lines read: 5 lines, each
                // giving a row in an empty table, leave Rows.Count at 5 and iRecCount at 6.
                if (this.objData.Tables[tblName].Rows.Count < iRecCount)
                {
                    this.m_strMsg = this.objData.Tables[tblName].Rows.Count + " of " + iRecCount + " records were Imported.";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:CashierPro", false);
                }
                else
                {
                    this.m_strMsg = this.objData.Tables[tblName].Rows.Count + " records Imported.";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:CashierPro", false);
                }
                return true;
            }
            catch (Exception exception)
            {
                // iProcess tells which file was being read. strSku is first set in the product
                // loop, so an error during the customer stage adds no SKU line.
                this.m_strMsg = "Error on Process " + iProcess + "\n" + exception.Message;
                if (!string.IsNullOrEmpty(strSku))
                {
                    this.m_strMsg = this.m_strMsg + "\nLast Sku to be read = " + strSku;
                }
                this.objMsg.displayMessage(exception.Message, "C_Import:CashierPro", true, true);
                return false;
            }
            finally
            {
                // This runs after every return in the try block as well as after the catch block,
                // so both files are closed on all paths.
                if (stream != null)
                {
                    stream.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Appends products from a '~'-separated file to tblProducts. An empty or missing path is
        /// logged and returns false before the file is opened. Field 1 holds the SKU, and a line
        /// whose SKU is empty adds no row. The method returns false when tblProducts is empty after
        /// reading or when an exception is caught, and true otherwise.
        /// </summary>
        private bool OpenCSD()
        {
            string strLine;
            string strField = "";
            string tblName = "tblProducts";
            string[] strArray;
            char[] separator = new char[] { '~' };
            System.IO.FileStream stream = null;
            System.IO.StreamReader reader = null;
            try
            {
                // Both path checks return before anything is opened, so the finally block finds
                // stream and reader still null.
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
                clsStrings strings = new clsStrings();
                stream = new System.IO.FileStream(this.m_strFileName, System.IO.FileMode.Open);
                reader = new System.IO.StreamReader(stream);
                int iRecCount = 1;
                // iRecCount starts at 1 and is incremented once per line. After the loop, iRecCount
                // is one more than the number of lines read.
                for (strLine = reader.ReadLine(); strLine != null; strLine = reader.ReadLine())
                {
                    // quantity and calcPrice3 are never assigned from the file, so they stay 0.0
                    // in columns 5 and 6. blnStock is always true.
                    bool blnStock = true;
                    string sku = "";
                    string upc = "";
                    string description = "";
                    string vendorSku = "";
                    double dblRetail1 = 0.0;
                    double quantity = 0.0;
                    double calcVendorCost = 0.0;
                    double calcPrice3 = 0.0;
                    double calcPrice1 = 0.0;
                    double calcCost = 0.0;
                    // There is no blank-line test here: an empty line splits into one empty field,
                    // leaves sku empty, and is skipped by the SKU check below.
                    strArray = strLine.Split(separator);
                    for (int i = 0; i <= strArray.GetUpperBound(0); i++)
                    {
                        switch (i)
                        {
                            // Field 0 is the vendor SKU and field 1 is the SKU this method uses as
                            // the row key, which is the reverse of the order the names might
                            // suggest.
                            case 0:
                                strField = strArray[i];
                                vendorSku = strField.Trim();
                                break;

                            case 1:
                                strField = strArray[i];
                                sku = strField.Trim();
                                break;

                            case 2:
                                strField = strArray[i];
                                description = strField.Trim();
                                break;

                            case 3:
                                strField = strArray[i];
                                upc = strField.Trim();
                                break;

                            // Fields 4 to 7 follow the same pattern: checkPriceStringForDecimal
                            // with false, then 0.0 when the result is empty or
                            // testForNonNumericCharacters returns true, and double.Parse
                            // otherwise. A Parse exception stops the whole import in the catch
                            // block.
                            case 4:
                                strField = strArray[i];
                                strField = strings.checkPriceStringForDecimal(strField, false);
                                if (strField.Length == 0)
                                {
                                    dblRetail1 = 0.0;
                                }
                                else if (strings.testForNonNumericCharacters(strField, true))
                                {
                                    dblRetail1 = 0.0;
                                }
                                else
                                {
                                    dblRetail1 = double.Parse(strField);
                                }
                                break;

                            case 5:
                                strField = strArray[i];
                                strField = strings.checkPriceStringForDecimal(strField, false);
                                if (strField.Length == 0)
                                {
                                    calcCost = 0.0;
                                }
                                else if (strings.testForNonNumericCharacters(strField, true))
                                {
                                    calcCost = 0.0;
                                }
                                else
                                {
                                    calcCost = double.Parse(strField);
                                }
                                break;

                            case 6:
                                strField = strArray[i];
                                strField = strings.checkPriceStringForDecimal(strField, false);
                                if (strField.Length == 0)
                                {
                                    calcPrice1 = 0.0;
                                }
                                else if (strings.testForNonNumericCharacters(strField, true))
                                {
                                    calcPrice1 = 0.0;
                                }
                                else
                                {
                                    calcPrice1 = double.Parse(strField);
                                }
                                break;

                            case 7:
                                strField = strArray[i];
                                strField = strings.checkPriceStringForDecimal(strField, false);
                                if (strField.Length == 0)
                                {
                                    calcVendorCost = 0.0;
                                }
                                else if (strings.testForNonNumericCharacters(strField, true))
                                {
                                    calcVendorCost = 0.0;
                                }
                                else
                                {
                                    calcVendorCost = double.Parse(strField);
                                }
                                break;
                        }
                    }
                    // Lines with an empty SKU in field 1 are skipped. They still advance iRecCount.
                    if (sku.Length > 0)
                    {
                        // Column mapping for this format: 2 UPC, 3 vendor cost (field 7), 4 field
                        // 4, 7 cost (field 5), 8 price 1 (field 6), 9 vendor SKU, and 10 and 11
                        // repeat the vendor cost.
                        DataRow row = this.objData.Tables[tblName].NewRow();
                        row[0] = sku;
                        row[1] = description;
                        row[2] = upc;
                        row[3] = calcVendorCost;
                        row[4] = dblRetail1;
                        row[5] = quantity;
                        row[6] = calcPrice3;
                        row[7] = calcCost;
                        row[8] = calcPrice1;
                        row[9] = vendorSku;
                        row[10] = calcVendorCost;
                        row[11] = calcVendorCost;
                        row[12] = 0;
                        row[13] = 0;
                        row[14] = 0;
                        row[15] = 0;
                        row[0x10] = 0;
                        row[0x11] = 0;
                        row[0x12] = 0;
                        row[0x13] = 0;
                        row[20] = 0;
                        row[0x15] = 0;
                        row[0x16] = blnStock;
                        row[0x17] = 0;
                        this.objData.Tables[tblName].Rows.Add(row);
                    }
                    // The label shows iRecCount before the increment, so the first line appears as
                    // record# 1, including lines skipped for an empty SKU.
                    this.tbLabel2.Text = "Reading in Product record#: " + iRecCount;
                    this.statusStrip1.Refresh();
                    iRecCount++;
                }
                // An empty table is shown to the user rather than only logged, and the method
                // returns false.
                if (this.objData.Tables[tblName].Rows.Count == 0)
                {
                    this.m_strMsg = "NO Product records were Imported from " + this.m_strFileName;
                    this.objMsg.displayMessage(this.m_strMsg, "C_Import:CSD", true, true);
                    return false;
                }
                // For example, 4 lines of which one has an empty SKU, read into an empty table,
                // give 3 rows and an iRecCount of 5, which logs "Warning ! only 3 of 5 records
                // were Imported."
                if (this.objData.Tables[tblName].Rows.Count < iRecCount)
                {
                    this.m_strMsg = "Warning ! only " + this.objData.Tables[tblName].Rows.Count + " of " + iRecCount + " records were Imported.";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:CSD", false);
                }
                else
                {
                    this.m_strMsg = this.objData.Tables[tblName].Rows.Count + " records Imported.";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:CSD", false);
                }
                return true;
            }
            catch (Exception exception)
            {
                // Only exception.Message is shown; any rows added before the exception stay in
                // tblProducts.
                this.objMsg.displayMessage(exception.Message, "C_Import:CSD", true, true);
                return false;
            }
            finally
            {
                // The streams are closed on every exit, including the early returns, when they are
                // still null and the checks skip them.
                if (stream != null)
                {
                    stream.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Appends products from a tab-separated file whose first line is a header that is read and
        /// discarded. Double quotes around the description are removed. Every data line, blank ones
        /// included, adds one row. The method returns false for an empty or missing path, for an
        /// empty tblProducts after reading, or for a caught exception.
        /// </summary>
        private bool OpenDMSI()
        {
            string sku = "";
            string tblName = "tblProducts";
            string strLine;
            string strField = "";
            string[] strArray;
            // A tab separator means commas inside a quoted description stay inside field 1.
            char[] separator = new char[] { '\t' };
            System.IO.FileStream stream = null;
            System.IO.StreamReader reader = null;
            try
            {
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
                stream = new System.IO.FileStream(this.m_strFileName, System.IO.FileMode.Open);
                reader = new System.IO.StreamReader(stream);
                clsStrings strings = new clsStrings();
                // While iRecCount is 1, the header has not yet been skipped; the loop sets it to 2
                // once it replaces the header with the first data line.
                int iRecCount = 1;
                // The first ReadLine reads the header. The iRecCount == 1 branch reads again, so
                // the header is discarded and never parsed. A file holding only a header ends the
                // loop with no rows.
                strLine = reader.ReadLine();
                while (strLine != null)
                {
                    if (iRecCount == 1)
                    {
                        strLine = reader.ReadLine();
                        iRecCount = 2;
                    }
                    bool blnStock = true;
                    sku = "";
                    string upc = "";
                    string description = "";
                    string vendorSku = "";
                    double dblCost = 0.0;
                    double quantity = 0.0;
                    double calcPrice3 = 0.0;
                    double calcPrice2 = 0.0;
                    double calcPrice1 = 0.0;
                    double calcCost = 0.0;
                    // strLine is read again only inside this block. The loop therefore ends when
                    // ReadLine returns null after the last data line.
                    if (strLine != null)
                    {
                        // A blank data line splits into a single empty field and still adds a row
                        // with an empty SKU, unlike OpenCSD, which skips such lines.
                        strArray = strLine.Split(separator);
                        for (int i = 0; i <= strArray.GetUpperBound(0); i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    strField = strArray[i];
                                    sku = strField.Trim();
                                    break;

                                // Strips at most one quote from each end: "\"Claw Hammer\""
                                // becomes Claw Hammer. A description made of one quote becomes
                                // empty after the first Remove, and the EndsWith test then finds
                                // nothing to remove.
                                case 1:
                                    strField = strArray[i];
                                    description = strField.Trim();
                                    if (description.StartsWith("\""))
                                    {
                                        description = description.Remove(0, 1);
                                    }
                                    if (description.EndsWith("\""))
                                    {
                                        description = description.Remove(description.Length - 1, 1);
                                    }
                                    break;

                                // Field 2 has no case and is ignored.
                                case 3:
                                    strField = strArray[i];
                                    vendorSku = strField.Trim();
                                    break;

                                case 4:
                                    strField = strArray[i];
                                    upc = strField.Trim();
                                    break;

                                // Fields 5 to 10 use the same parse pattern with
                                // checkPriceStringForDecimal(false): each becomes 0.0 when the
                                // checked text is empty or non-numeric and is parsed with
                                // double.Parse otherwise.
                                case 5:
                                    strField = strArray[i];
                                    strField = strings.checkPriceStringForDecimal(strField, false);
                                    if (!(string.IsNullOrEmpty(strField) || strings.testForNonNumericCharacters(strField, true)))
                                    {
                                        dblCost = double.Parse(strField);
                                    }
                                    break;

                                case 6:
                                    strField = strArray[i];
                                    strField = strings.checkPriceStringForDecimal(strField, false);
                                    if (!(string.IsNullOrEmpty(strField) || strings.testForNonNumericCharacters(strField, true)))
                                    {
                                        quantity = double.Parse(strField);
                                    }
                                    break;

                                case 7:
                                    strField = strArray[i];
                                    strField = strings.checkPriceStringForDecimal(strField, false);
                                    if (!(string.IsNullOrEmpty(strField) || strings.testForNonNumericCharacters(strField, true)))
                                    {
                                        calcPrice3 = double.Parse(strField);
                                    }
                                    break;

                                case 8:
                                    strField = strArray[i];
                                    strField = strings.checkPriceStringForDecimal(strField, false);
                                    if (!(string.IsNullOrEmpty(strField) || strings.testForNonNumericCharacters(strField, true)))
                                    {
                                        calcPrice2 = double.Parse(strField);
                                    }
                                    break;

                                case 9:
                                    strField = strArray[i];
                                    strField = strings.checkPriceStringForDecimal(strField, false);
                                    if (!(string.IsNullOrEmpty(strField) || strings.testForNonNumericCharacters(strField, true)))
                                    {
                                        calcPrice1 = double.Parse(strField);
                                    }
                                    break;

                                case 10:
                                    strField = strArray[i];
                                    strField = strings.checkPriceStringForDecimal(strField, false);
                                    if (!(string.IsNullOrEmpty(strField) || strings.testForNonNumericCharacters(strField, true)))
                                    {
                                        calcCost = double.Parse(strField);
                                    }
                                    break;
                            }
                        }
                        // Column mapping for this format: 3 cost (field 5), 4 quantity (field 6),
                        // 5 to 7 prices from fields 7, 8 and 9, 8 field 10, 9 vendor SKU, and 10
                        // and 11 repeat field 5.
                        DataRow row = this.objData.Tables[tblName].NewRow();
                        row[0] = sku;
                        row[1] = description;
                        row[2] = upc;
                        row[3] = dblCost;
                        row[4] = quantity;
                        row[5] = calcPrice3;
                        row[6] = calcPrice2;
                        row[7] = calcPrice1;
                        row[8] = calcCost;
                        row[9] = vendorSku;
                        row[10] = dblCost;
                        row[11] = dblCost;
                        row[12] = 0;
                        row[13] = 0;
                        row[14] = 0;
                        row[15] = 0;
                        row[0x10] = 0;
                        row[0x11] = 0;
                        row[0x12] = 0;
                        row[0x13] = 0;
                        row[20] = 0;
                        row[0x15] = 0;
                        row[0x16] = blnStock;
                        row[0x17] = 0;
                        this.objData.Tables[tblName].Rows.Add(row);
                        // The next line is read before the label update, and it is the only read
                        // inside the loop, so the loop condition tests the line just fetched. The
                        // first data line is shown as record# 2, because the header step already
                        // raised iRecCount.
                        strLine = reader.ReadLine();
                        this.tbLabel2.Text = "Reading in Product record#: " + iRecCount;
                        this.statusStrip1.Refresh();
                        iRecCount++;
                    }
                }
                // A file with only a header, or an empty file, reaches this point without adding
                // rows when tblProducts started out empty.
                if (this.objData.Tables[tblName].Rows.Count == 0)
                {
                    this.m_strMsg = "NO Product records were Imported from " + this.m_strFileName;
                    this.objMsg.displayMessage(this.m_strMsg, "C_Import:DMSI", true, true);
                    return false;
                }
                // Traced with a header and 3 data lines: iRecCount is 2 after the header, then 3,
                // 4 and 5 after each row, so an initially empty table logs "Warning ! only 3 of 5
                // records were Imported."
                if (this.objData.Tables[tblName].Rows.Count < iRecCount)
                {
                    this.m_strMsg = "Warning ! only " + this.objData.Tables[tblName].Rows.Count + " of " + iRecCount + " records were Imported.";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:DMSI", false);
                }
                else
                {
                    this.m_strMsg = this.objData.Tables[tblName].Rows.Count + " records Imported.";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:DMSI", false);
                }
                return true;
            }
            catch (Exception exception)
            {
                // sku holds the SKU from field 0 of the line being split, or "" if the exception
                // came before field 0 was read.
                this.m_strMsg = exception.Message + "\nLast Sku to be read = " + sku;
                this.objMsg.displayMessage(exception.Message, "C_Import:DMSI", true, true);
                return false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                // The default cursor is restored on every exit path.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Appends products from a fixed-width file, cutting each line at set character positions
        /// instead of splitting on a separator. Each line must be at least 100 characters long; a
        /// shorter or blank line makes Substring throw, which ends the import in the catch block
        /// with earlier rows kept. Every line that reaches the end of the loop adds a row. The
        /// method returns false for an empty or missing path, for an empty tblProducts, or for a
        /// caught exception.
        /// </summary>
        private bool OpenECS()
        {
            string sku = "";
            string tblName = "tblProducts";
            string strLine;
            System.IO.FileStream stream = null;
            System.IO.StreamReader reader = null;
            try
            {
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
                clsStrings strings = new clsStrings();
                stream = new System.IO.FileStream(this.m_strFileName, System.IO.FileMode.Open);
                reader = new System.IO.StreamReader(stream);
                int iRecCount = 1;
                for (strLine = reader.ReadLine(); strLine != null; strLine = reader.ReadLine())
                {
                    bool blnStock = true;
                    // Layout: characters 0-14 hold the SKU, 15 is unused, 16-55 the description,
                    // 56-59 the UPC, 60-69 the quantity, 70-79 the vendor cost, 80-89 price 3 and
                    // 90-99 the cost, and anything past 99 is ignored. A 99-character line fails
                    // only at the cost cut, after the earlier cuts succeed.
                    sku = strLine.Substring(0, 15);
                    string description = strLine.Substring(0x10, 40);
                    string upc = strLine.Substring(0x38, 4);
                    string strQuantity = strLine.Substring(60, 10);
                    string strVendorCost = strLine.Substring(70, 10);
                    string strPrice3 = strLine.Substring(80, 10);
                    string strCost = strLine.Substring(90, 10);
                    // vendorSku, calcPrice2 and dblRetail5 are not taken from the file, so columns 9,
                    // 7 and 8 stay empty or 0.0.
                    string vendorSku = "";
                    // Trimming happens after the cut, so padding inside a slice is removed:
                    // "AB123" followed by ten spaces becomes "AB123".
                    sku = sku.Trim();
                    description = description.Trim();
                    upc = upc.Trim();
                    double dblRetail5 = 0.0;
                    double quantity = 0.0;
                    double calcVendorCost = 0.0;
                    double calcPrice3 = 0.0;
                    double calcPrice2 = 0.0;
                    double calcCost = 0.0;
                    // The four numeric slices are passed to checkPriceStringForDecimal with false
                    // without trimming, become 0.0 when the checked text is empty or non-numeric,
                    // and are parsed with double.Parse otherwise.
                    strQuantity = strings.checkPriceStringForDecimal(strQuantity, false);
                    if (strQuantity.Length == 0)
                    {
                        quantity = 0.0;
                    }
                    else if (strings.testForNonNumericCharacters(strQuantity, true))
                    {
                        quantity = 0.0;
                    }
                    else
                    {
                        quantity = double.Parse(strQuantity);
                    }
                    strVendorCost = strings.checkPriceStringForDecimal(strVendorCost, false);
                    if (strVendorCost.Length == 0)
                    {
                        calcVendorCost = 0.0;
                    }
                    else if (strings.testForNonNumericCharacters(strVendorCost, true))
                    {
                        calcVendorCost = 0.0;
                    }
                    else
                    {
                        calcVendorCost = double.Parse(strVendorCost);
                    }
                    strPrice3 = strings.checkPriceStringForDecimal(strPrice3, false);
                    if (strPrice3.Length == 0)
                    {
                        calcPrice3 = 0.0;
                    }
                    else if (strings.testForNonNumericCharacters(strPrice3, true))
                    {
                        calcPrice3 = 0.0;
                    }
                    else
                    {
                        calcPrice3 = double.Parse(strPrice3);
                    }
                    strCost = strings.checkPriceStringForDecimal(strCost, false);
                    if (strCost.Length == 0)
                    {
                        calcCost = 0.0;
                    }
                    else if (strings.testForNonNumericCharacters(strCost, true))
                    {
                        calcCost = 0.0;
                    }
                    else
                    {
                        calcCost = double.Parse(strCost);
                    }
                    // Column mapping for this format: 3 cost, 4 quantity, 5 vendor cost, 6 price
                    // 3, and 10 and 11 repeat the cost.
                    DataRow row = this.objData.Tables[tblName].NewRow();
                    row[0] = sku;
                    row[1] = description;
                    row[2] = upc;
                    row[3] = calcCost;
                    row[4] = quantity;
                    row[5] = calcVendorCost;
                    row[6] = calcPrice3;
                    row[7] = calcPrice2;
                    row[8] = dblRetail5;
                    row[9] = vendorSku;
                    row[10] = calcCost;
                    row[11] = calcCost;
                    row[12] = 0;
                    row[13] = 0;
                    row[14] = 0;
                    row[15] = 0;
                    row[0x10] = 0;
                    row[0x11] = 0;
                    row[0x12] = 0;
                    row[0x13] = 0;
                    row[20] = 0;
                    row[0x15] = 0;
                    row[0x16] = blnStock;
                    row[0x17] = 0;
                    this.objData.Tables[tblName].Rows.Add(row);
                    // The first line is shown as record# 1, and each line raises iRecCount once.
                    this.tbLabel2.Text = "Reading in Product record#: " + iRecCount;
                    this.statusStrip1.Refresh();
                    iRecCount++;
                }
                // Rows.Count also includes any rows that were in tblProducts before this call.
                if (this.objData.Tables[tblName].Rows.Count == 0)
                {
                    this.m_strMsg = "NO Product records were Imported from " + this.m_strFileName;
                    this.objMsg.displayMessage(this.m_strMsg, "C_Import:Activant", true, true);
                    return false;
                }
                // For example, 3 valid lines read into an empty table give 3 rows and an iRecCount
                // of 4, which logs "Warning ! only 3 of 4 records were Imported."
                if (this.objData.Tables[tblName].Rows.Count < iRecCount)
                {
                    this.m_strMsg = "Warning ! only " + this.objData.Tables[tblName].Rows.Count + " of " + iRecCount + " records were Imported.";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:Activant", false);
                }
                else
                {
                    this.m_strMsg = this.objData.Tables[tblName].Rows.Count + " records Imported.";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:ECS", false);
                }
                return true;
            }
            catch (Exception exception)
            {
                // sku holds the untrimmed 15-character cut when the exception comes before the
                // Trim, the trimmed SKU after it, or the previous line's value when the cut itself
                // throws.
                this.m_strMsg = exception.Message + "\nLast Sku to be read = " + sku;
                this.objMsg.displayMessage(exception.Message, "C_Import:ECS", true, true);
                return false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Reads no file and adds no rows: it switches to the wait cursor and returns true, and the
        /// finally block restores the default cursor. stream and reader stay null, so their Close
        /// calls are skipped.
        /// </summary>
        private bool OpenEagleLegacy()
        {
            System.IO.FileStream stream = null;
            System.IO.StreamReader reader = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                return true;
            }
            catch (Exception exception)
            {
                this.objMsg.displayMessage(exception.Message, "C_Import:Eagle Legacy", true, true);
                return false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
