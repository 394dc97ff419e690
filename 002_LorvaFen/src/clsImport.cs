namespace LorvaFen
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    internal partial class clsImport
    {
        private const string CLASS_TITLE = "C_Import";
        protected string m_strFileName;
        protected string m_strFileName_Customers;
        protected string m_strMsg;
        protected DataSet objData;
        protected ToolStripLabel tbLabel2;
        protected StatusStrip statusStrip1;
        protected clsMessaging objMsg;

        /// <summary>
        /// Imports a CashierPro export. The customer file is read first, then the product file. A
        /// missing customer file is only logged, but a product file that exists and yields no rows
        /// returns false.
        /// </summary>
        private bool OpenCashierPro()
        {
            int num = 0;
            int num2 = 1;
            string tblName = "tblProducts";
            string input = "";
            string str4 = "";
            string str5 = "";
            string[] strArray;
            // Both CashierPro files are split on '^'. A field index means the same column position
            // on every line.
            char[] separator = new char[] { '^' };
            System.IO.FileStream stream = null;
            System.IO.StreamReader reader = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                clsStrings strings = new clsStrings();
                // Customer and price-level tables are emptied before reading, so a repeated import
                // replaces the earlier customers instead of appending to them. The product table
                // is not cleared here.
                this.objData.Tables["tblCustomers"].Rows.Clear();
                this.objData.Tables["tblPriceLevels"].Rows.Clear();
                if (System.IO.File.Exists(this.m_strFileName_Customers))
                {
                    // FileStream with only FileMode.Open asks for read/write access and shares
                    // read only. A file that is read-only, or held open for writing by another
                    // process, throws here and lands in the catch block.
                    stream = new System.IO.FileStream(this.m_strFileName_Customers, System.IO.FileMode.Open);
                    reader = new System.IO.StreamReader(stream);
                    for (input = reader.ReadLine(); input != null; input = reader.ReadLine())
                    {
                        if (input != null)
                        {
                            int num5 = 0;
                            // A line becomes a customer row only when this check returns 0x10
                            // (16). Any other result skips the line, but it still advances the
                            // record counter.
                            num5 = strings.TestStringForSpecificCharacter(input, "^");
                            if (num5 == 0x10)
                            {
                                // Field values are reset for every line, so a short line cannot
                                // carry values over from the previous customer.
                                string str6 = "";
                                string str7 = "";
                                string str8 = "";
                                string str9 = "";
                                string str10 = "";
                                string str11 = "";
                                string str12 = "";
                                string str13 = "";
                                string str14 = "";
                                string str15 = "";
                                string str16 = "";
                                string str17 = "";
                                string str18 = "";
                                string str19 = "";
                                strArray = input.Split(separator);
                                for (int i = 0; i <= strArray.GetUpperBound(0); i++)
                                {
                                    str4 = "";
                                    switch (i)
                                    {
                                        // Field index 14 has no case and is dropped. str19 is
                                        // never assigned, so customer column 8 is always an empty
                                        // string.
                                        case 0:
                                            str4 = strArray[i];
                                            str6 = str4.Trim();
                                            break;

                                        case 1:
                                            str4 = strArray[i];
                                            str7 = str4.Trim();
                                            break;

                                        case 2:
                                            str4 = strArray[i];
                                            str8 = str4.Trim();
                                            break;

                                        case 3:
                                            str4 = strArray[i];
                                            str9 = str4.Trim();
                                            break;

                                        case 4:
                                            str4 = strArray[i];
                                            str10 = str4.Trim();
                                            break;

                                        // Fields 5 and 6 are appended to field 4 with a single
                                        // space, and only when they are non-empty. For example,
                                        // "12 Main St", "Suite 4" and "" give "12 Main St Suite
                                        // 4".
                                        case 5:
                                            str4 = strArray[i];
                                            if (!string.IsNullOrEmpty(str4))
                                            {
                                                str10 = str10 + " " + str4.Trim();
                                            }
                                            break;

                                        case 6:
                                            str4 = strArray[i];
                                            if (!string.IsNullOrEmpty(str4))
                                            {
                                                str10 = str10 + " " + str4.Trim();
                                            }
                                            break;

                                        case 7:
                                            str4 = strArray[i];
                                            str11 = str4.Trim();
                                            break;

                                        case 8:
                                            str4 = strArray[i];
                                            str12 = str4.Trim();
                                            break;

                                        case 9:
                                            str4 = strArray[i];
                                            str13 = str4.Trim();
                                            break;

                                        case 10:
                                            str4 = strArray[i];
                                            str14 = str4.Trim();
                                            break;

                                        case 11:
                                            str4 = strArray[i];
                                            str15 = str4.Trim();
                                            break;

                                        case 12:
                                            str4 = strArray[i];
                                            str16 = str4.Trim();
                                            break;

                                        case 13:
                                            str4 = strArray[i];
                                            str17 = str4.Trim();
                                            break;

                                        case 15:
                                            str4 = strArray[i];
                                            str18 = str4.Trim();
                                            break;
                                    }
                                }
                                // The column order here does not follow field order: field 3 goes
                                // to column 1 and fields 1 and 2 go to columns 2 and 3.
                                // tblCustomers must have at least 14 columns.
                                DataRow row = this.objData.Tables["tblCustomers"].NewRow();
                                row[0] = str6;
                                row[1] = str9;
                                row[2] = str7;
                                row[3] = str8;
                                row[4] = str10;
                                row[5] = str11;
                                row[6] = str12;
                                row[7] = str13;
                                row[8] = str19;
                                row[9] = str14;
                                row[10] = str15;
                                row[11] = str16;
                                row[12] = str17;
                                row[13] = str18;
                                this.objData.Tables["tblCustomers"].Rows.Add(row);
                            }
                        }
                        // The status strip is refreshed on every line so the label repaints while
                        // this loop blocks the UI thread.
                        this.tbLabel2.Text = "Reading in Customer record#: " + num;
                        this.statusStrip1.Refresh();
                        num++;
                    }
                    // These streams are also closed in the finally block. Closing the stream and
                    // reader here lets the same variables be reused for the product file.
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
                    // num counts every line read, including skipped ones. A difference between num
                    // and the row count therefore reflects lines that did not pass the field-count
                    // check.
                    if (this.objData.Tables["tblCustomers"].Rows.Count == 0)
                    {
                        this.m_strMsg = "NO Customer records were Imported from " + this.m_strFileName_Customers;
                        this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:CashierPro", false);
                    }
                    else if (this.objData.Tables["tblCustomers"].Rows.Count < num)
                    {
                        this.m_strMsg = "Warning ! only " + this.objData.Tables["tblCustomers"].Rows.Count + " of " + num + " Customer records were Imported.";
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
                    this.m_strMsg = "No Customer File found|selected.";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import:CashierPro", false);
                }
                // num2 labels the stage in error messages: 1 while reading customers, 2 while
                // reading products.
                num2++;
                num = 1;
                // When there is no product file, the import still reports success, with only
                // customers loaded.
                if (!System.IO.File.Exists(this.m_strFileName))
                {
                    return true;
                }
                stream = new System.IO.FileStream(this.m_strFileName, System.IO.FileMode.Open);
                reader = new System.IO.StreamReader(stream);
                for (input = reader.ReadLine(); input != null; input = reader.ReadLine())
                {
                    // These values are reset for every line. Price fields that are blank or fail
                    // the numeric test stay at 0.0 instead of keeping the previous line's value.
                    bool useUnitNumber = true;
                    double num7 = 0.0;
                    double calcVendorCost = 0.0;
                    double calcPrice3 = 0.0;
                    double calcPrice2 = 0.0;
                    double calcPrice1 = 0.0;
                    double calcCost = 0.0;
                    str5 = "";
                    string str6 = "";
                    string str8 = "";
                    string str9 = "";
                    // Blank lines add no product row but are still counted in num.
                    if (!string.IsNullOrEmpty(input))
                    {
                        strArray = input.Split(separator);
                        for (int j = 0; j <= strArray.GetUpperBound(0); j++)
                        {
                            switch (j)
                            {
                                case 0:
                                    str4 = strArray[j];
                                    str5 = str4.Trim();
                                    break;

                                // Fields 3 to 5 are joined with spaces to form the description.
                                // Fields 4 and 5 are added only when non-empty.
                                case 3:
                                    str4 = strArray[j];
                                    str6 = str4.Trim();
                                    break;

                                case 4:
                                    str4 = strArray[j];
                                    if (!string.IsNullOrEmpty(str4))
                                    {
                                        str6 = str6 + " " + str4.Trim();
                                    }
                                    break;

                                case 5:
                                    str4 = strArray[j];
                                    if (!string.IsNullOrEmpty(str4))
                                    {
                                        str6 = str6 + " " + str4.Trim();
                                    }
                                    break;

                                case 6:
                                    str4 = strArray[j];
                                    str8 = str4.Trim();
                                    break;

                                case 8:
                                    str4 = strArray[j];
                                    str9 = str4.Trim();
                                    break;

                                // Fields 20 and 24 to 27 are prices. They are normalised by
                                // checkPriceStringForDecimal and parsed only when the result is
                                // non-empty and passes testForNonNumericCharacters. double.Parse
                                // uses the current culture.
                                case 20:
                                    str4 = strArray[j];
                                    str4 = strings.checkPriceStringForDecimal(str4, true);
                                    if (!(string.IsNullOrEmpty(str4) || strings.testForNonNumericCharacters(str4, true)))
                                    {
                                        calcCost = double.Parse(str4);
                                    }
                                    break;

                                case 24:
                                    str4 = strArray[j];
                                    str4 = strings.checkPriceStringForDecimal(str4, true);
                                    if (!(string.IsNullOrEmpty(str4) || strings.testForNonNumericCharacters(str4, true)))
                                    {
                                        calcPrice1 = double.Parse(str4);
                                    }
                                    break;

                                case 25:
                                    str4 = strArray[j];
                                    str4 = strings.checkPriceStringForDecimal(str4, true);
                                    if (!(string.IsNullOrEmpty(str4) || strings.testForNonNumericCharacters(str4, true)))
                                    {
                                        calcPrice2 = double.Parse(str4);
                                    }
                                    break;

                                case 26:
                                    str4 = strArray[j];
                                    str4 = strings.checkPriceStringForDecimal(str4, true);
                                    if (!(string.IsNullOrEmpty(str4) || strings.testForNonNumericCharacters(str4, true)))
                                    {
                                        calcPrice3 = double.Parse(str4);
                                    }
                                    break;

                                case 27:
                                    str4 = strArray[j];
                                    str4 = strings.checkPriceStringForDecimal(str4, true);
                                    if (!(string.IsNullOrEmpty(str4) || strings.testForNonNumericCharacters(str4, true)))
                                    {
                                        calcVendorCost = double.Parse(str4);
                                    }
                                    break;
                            }
                        }
                        // tblProducts is filled by position and must have at least 24 columns (0
                        // to 0x17). Every reader in this class writes the same 24 positions.
                        DataRow row2 = this.objData.Tables[tblName].NewRow();
                        row2[0] = str5;
                        row2[1] = str6;
                        row2[2] = str9;
                        row2[3] = calcCost;
                        row2[4] = calcPrice1;
                        row2[5] = calcPrice2;
                        row2[6] = calcPrice3;
                        row2[7] = calcVendorCost;
                        row2[8] = num7;
                        row2[9] = str8;
                        // Columns 10 and 11 both take the cost value, so the row starts with these
                        // equal to column 3.
                        row2[10] = calcCost;
                        row2[11] = calcCost;
                        // Columns 12 to 0x17 start at zero, except 0x16, which is always true for
                        // imported rows.
                        row2[12] = 0;
                        row2[13] = 0;
                        row2[14] = 0;
                        row2[15] = 0;
                        row2[0x10] = 0;
                        row2[0x11] = 0;
                        row2[0x12] = 0;
                        row2[0x13] = 0;
                        row2[20] = 0;
                        row2[0x15] = 0;
                        row2[0x16] = useUnitNumber;
                        row2[0x17] = 0;
                        this.objData.Tables[tblName].Rows.Add(row2);
                    }
                    this.tbLabel2.Text = "Reading in Product record#: " + num;
                    this.statusStrip1.Refresh();
                    num++;
                }
                // An empty product table is shown to the user and fails the import. Partial and
                // full imports are only written to the log file.
                if (this.objData.Tables[tblName].Rows.Count == 0)
                {
                    this.m_strMsg = "Warning ! NO Product records were Imported from " + this.m_strFileName;
                    this.objMsg.displayMessage(this.m_strMsg, "C_Import:CashierPro", true, true);
                    return false;
                }
                if (this.objData.Tables[tblName].Rows.Count < num)
                {
                    this.m_strMsg = this.objData.Tables[tblName].Rows.Count + " of " + num + " records were Imported.";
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
                // m_strMsg gets the stage number and, when known, the last SKU read. The dialog
                // below shows only the exception text.
                this.m_strMsg = "Error on Process " + num2 + "\n" + exception.Message;
                if (!string.IsNullOrEmpty(str5))
                {
                    this.m_strMsg = this.m_strMsg + "\nLast Sku to be read = " + str5;
                }
                this.objMsg.displayMessage(exception.Message, "C_Import:CashierPro", true, true);
                return false;
            }
            finally
            {
                // Close is called again on streams that may already be closed after the customer
                // file. Streams that were never opened are still null and are skipped.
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
        /// Imports a '~'-delimited CSD product file. A missing file name or missing file is logged
        /// and returns false without opening anything.
        /// </summary>
        private bool OpenCSD()
        {
            string str;
            string str2 = "";
            string tblName = "tblProducts";
            string[] strArray;
            char[] separator = new char[] { '~' };
            System.IO.FileStream stream = null;
            System.IO.StreamReader reader = null;
            try
            {
                if (string.IsNullOrEmpty(this.m_strFileName))
                {
                    this.m_strMsg = "Error ! No Product File assigned.\nOperation Cancelled !";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import", false);
                    return false;
                }
                if (!System.IO.File.Exists(this.m_strFileName))
                {
                    this.m_strMsg = "Error ! Product File not found.\nOperation Cancelled !";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import", false);
                    return false;
                }
                clsStrings strings = new clsStrings();
                stream = new System.IO.FileStream(this.m_strFileName, System.IO.FileMode.Open);
                reader = new System.IO.StreamReader(stream);
                int num = 1;
                // num starts at 1 and is incremented once per line. After the loop, num is one
                // more than the number of lines read.
                for (str = reader.ReadLine(); str != null; str = reader.ReadLine())
                {
                    bool useUnitNumber = true;
                    string sku = "";
                    string upc = "";
                    string description = "";
                    string vendorSku = "";
                    double num4 = 0.0;
                    // quantity and calcPrice3 are never read from the file, so columns 5 and 6 are
                    // always 0.0.
                    double quantity = 0.0;
                    double calcVendorCost = 0.0;
                    double calcPrice3 = 0.0;
                    double calcPrice1 = 0.0;
                    double calcCost = 0.0;
                    strArray = str.Split(separator);
                    for (int i = 0; i <= strArray.GetUpperBound(0); i++)
                    {
                        switch (i)
                        {
                            case 0:
                                str2 = strArray[i];
                                vendorSku = str2.Trim();
                                break;

                            case 1:
                                str2 = strArray[i];
                                sku = str2.Trim();
                                break;

                            case 2:
                                str2 = strArray[i];
                                description = str2.Trim();
                                break;

                            case 3:
                                str2 = strArray[i];
                                upc = str2.Trim();
                                break;

                            // Fields 4 to 7 are numeric. An empty result from
                            // checkPriceStringForDecimal, or a value that fails the numeric test,
                            // gives 0.0 instead of an exception.
                            case 4:
                                str2 = strArray[i];
                                str2 = strings.checkPriceStringForDecimal(str2, false);
                                if (str2.Length == 0)
                                {
                                    num4 = 0.0;
                                }
                                else if (strings.testForNonNumericCharacters(str2, true))
                                {
                                    num4 = 0.0;
                                }
                                else
                                {
                                    num4 = double.Parse(str2);
                                }
                                break;

                            case 5:
                                str2 = strArray[i];
                                str2 = strings.checkPriceStringForDecimal(str2, false);
                                if (str2.Length == 0)
                                {
                                    calcCost = 0.0;
                                }
                                else if (strings.testForNonNumericCharacters(str2, true))
                                {
                                    calcCost = 0.0;
                                }
                                else
                                {
                                    calcCost = double.Parse(str2);
                                }
                                break;

                            case 6:
                                str2 = strArray[i];
                                str2 = strings.checkPriceStringForDecimal(str2, false);
                                if (str2.Length == 0)
                                {
                                    calcPrice1 = 0.0;
                                }
                                else if (strings.testForNonNumericCharacters(str2, true))
                                {
                                    calcPrice1 = 0.0;
                                }
                                else
                                {
                                    calcPrice1 = double.Parse(str2);
                                }
                                break;

                            case 7:
                                str2 = strArray[i];
                                str2 = strings.checkPriceStringForDecimal(str2, false);
                                if (str2.Length == 0)
                                {
                                    calcVendorCost = 0.0;
                                }
                                else if (strings.testForNonNumericCharacters(str2, true))
                                {
                                    calcVendorCost = 0.0;
                                }
                                else
                                {
                                    calcVendorCost = double.Parse(str2);
                                }
                                break;
                        }
                    }
                    // Lines with an empty SKU in field 1 are skipped. They still advance num.
                    if (sku.Length > 0)
                    {
                        DataRow row = this.objData.Tables[tblName].NewRow();
                        row[0] = sku;
                        row[1] = description;
                        row[2] = upc;
                        // Field 7 fills columns 3, 10 and 11. Field 5 goes to column 7 and field 6
                        // to column 8.
                        row[3] = calcVendorCost;
                        row[4] = num4;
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
                        row[0x16] = useUnitNumber;
                        row[0x17] = 0;
                        this.objData.Tables[tblName].Rows.Add(row);
                    }
                    this.tbLabel2.Text = "Reading in Product record#: " + num;
                    this.statusStrip1.Refresh();
                    num++;
                }
                if (this.objData.Tables[tblName].Rows.Count == 0)
                {
                    this.m_strMsg = "NO Product records were Imported from " + this.m_strFileName;
                    this.objMsg.displayMessage(this.m_strMsg, "C_Import:CSD", true, true);
                    return false;
                }
                if (this.objData.Tables[tblName].Rows.Count < num)
                {
                    this.m_strMsg = "Warning ! only " + this.objData.Tables[tblName].Rows.Count + " of " + num + " records were Imported.";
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
                this.objMsg.displayMessage(exception.Message, "C_Import:CSD", true, true);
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
        /// Imports a tab-delimited DMSI product file whose first line is a header.
        /// </summary>
        private bool OpenDMSI()
        {
            string input = "";
            string tblName = "tblProducts";
            string str4;
            string str5 = "";
            string[] strArray;
            char[] separator = new char[] { '\t' };
            System.IO.FileStream stream = null;
            System.IO.StreamReader reader = null;
            try
            {
                if (string.IsNullOrEmpty(this.m_strFileName))
                {
                    this.m_strMsg = "Error ! No Product File assigned.\nOperation Cancelled !";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import", false);
                    return false;
                }
                if (!System.IO.File.Exists(this.m_strFileName))
                {
                    this.m_strMsg = "Error ! Product File not found.\nOperation Cancelled !";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import", false);
                    return false;
                }
                stream = new System.IO.FileStream(this.m_strFileName, System.IO.FileMode.Open);
                reader = new System.IO.StreamReader(stream);
                clsStrings strings = new clsStrings();
                int num = 1;
                // The first ReadLine reads the header. The num == 1 branch reads again, so the
                // header is discarded and never parsed. A file holding only a header ends the loop
                // with no rows.
                str4 = reader.ReadLine();
                while (str4 != null)
                {
                    if (num == 1)
                    {
                        str4 = reader.ReadLine();
                        num = 2;
                    }
                    bool useUnitNumber = true;
                    input = "";
                    string upc = "";
                    string description = "";
                    string vendorSku = "";
                    double num4 = 0.0;
                    double quantity = 0.0;
                    double calcPrice3 = 0.0;
                    double calcPrice2 = 0.0;
                    double calcPrice1 = 0.0;
                    double calcCost = 0.0;
                    // str4 is read again only inside this block. The loop therefore ends when
                    // ReadLine returns null after the last data line.
                    if (str4 != null)
                    {
                        strArray = str4.Split(separator);
                        for (int i = 0; i <= strArray.GetUpperBound(0); i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    str5 = strArray[i];
                                    input = str5.Trim();
                                    break;

                                case 1:
                                    str5 = strArray[i];
                                    description = str5.Trim();
                                    // Quotes are removed independently at each end. For example,
                                    // "Oak Board" loses both quotes, and a single leading quote is
                                    // removed on its own.
                                    if (description.StartsWith("\""))
                                    {
                                        description = description.Remove(0, 1);
                                    }
                                    if (description.EndsWith("\""))
                                    {
                                        description = description.Remove(description.Length - 1, 1);
                                    }
                                    break;

                                // Field 2 has no case and is ignored. Field 3 is the vendor SKU
                                // and field 4 the UPC.
                                case 3:
                                    str5 = strArray[i];
                                    vendorSku = str5.Trim();
                                    break;

                                case 4:
                                    str5 = strArray[i];
                                    upc = str5.Trim();
                                    break;

                                // Fields 5 to 10 are numeric. Blank values or values that fail the
                                // numeric test stay at 0.0.
                                case 5:
                                    str5 = strArray[i];
                                    str5 = strings.checkPriceStringForDecimal(str5, false);
                                    if (!(string.IsNullOrEmpty(str5) || strings.testForNonNumericCharacters(str5, true)))
                                    {
                                        num4 = double.Parse(str5);
                                    }
                                    break;

                                case 6:
                                    str5 = strArray[i];
                                    str5 = strings.checkPriceStringForDecimal(str5, false);
                                    if (!(string.IsNullOrEmpty(str5) || strings.testForNonNumericCharacters(str5, true)))
                                    {
                                        quantity = double.Parse(str5);
                                    }
                                    break;

                                case 7:
                                    str5 = strArray[i];
                                    str5 = strings.checkPriceStringForDecimal(str5, false);
                                    if (!(string.IsNullOrEmpty(str5) || strings.testForNonNumericCharacters(str5, true)))
                                    {
                                        calcPrice3 = double.Parse(str5);
                                    }
                                    break;

                                case 8:
                                    str5 = strArray[i];
                                    str5 = strings.checkPriceStringForDecimal(str5, false);
                                    if (!(string.IsNullOrEmpty(str5) || strings.testForNonNumericCharacters(str5, true)))
                                    {
                                        calcPrice2 = double.Parse(str5);
                                    }
                                    break;

                                case 9:
                                    str5 = strArray[i];
                                    str5 = strings.checkPriceStringForDecimal(str5, false);
                                    if (!(string.IsNullOrEmpty(str5) || strings.testForNonNumericCharacters(str5, true)))
                                    {
                                        calcPrice1 = double.Parse(str5);
                                    }
                                    break;

                                case 10:
                                    str5 = strArray[i];
                                    str5 = strings.checkPriceStringForDecimal(str5, false);
                                    if (!(string.IsNullOrEmpty(str5) || strings.testForNonNumericCharacters(str5, true)))
                                    {
                                        calcCost = double.Parse(str5);
                                    }
                                    break;
                            }
                        }
                        // Field 5 fills columns 3, 10 and 11. Fields 6 to 10 follow in order into
                        // columns 4 to 8.
                        DataRow row = this.objData.Tables[tblName].NewRow();
                        row[0] = input;
                        row[1] = description;
                        row[2] = upc;
                        row[3] = num4;
                        row[4] = quantity;
                        row[5] = calcPrice3;
                        row[6] = calcPrice2;
                        row[7] = calcPrice1;
                        row[8] = calcCost;
                        row[9] = vendorSku;
                        row[10] = num4;
                        row[11] = num4;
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
                        row[0x16] = useUnitNumber;
                        row[0x17] = 0;
                        this.objData.Tables[tblName].Rows.Add(row);
                        str4 = reader.ReadLine();
                        this.tbLabel2.Text = "Reading in Product record#: " + num;
                        this.statusStrip1.Refresh();
                        num++;
                    }
                }
                if (this.objData.Tables[tblName].Rows.Count == 0)
                {
                    this.m_strMsg = "NO Product records were Imported from " + this.m_strFileName;
                    this.objMsg.displayMessage(this.m_strMsg, "C_Import:DMSI", true, true);
                    return false;
                }
                if (this.objData.Tables[tblName].Rows.Count < num)
                {
                    this.m_strMsg = "Warning ! only " + this.objData.Tables[tblName].Rows.Count + " of " + num + " records were Imported.";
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
                // m_strMsg keeps the last SKU for context. The dialog shows only the exception
                // text.
                this.m_strMsg = exception.Message + "\nLast Sku to be read = " + input;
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
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Imports a fixed-width ECS product file. Every line must be at least 100 characters long,
        /// or Substring throws and the whole import returns false.
        /// </summary>
        private bool OpenECS()
        {
            string input = "";
            string tblName = "tblProducts";
            string str5;
            System.IO.FileStream stream = null;
            System.IO.StreamReader reader = null;
            try
            {
                if (string.IsNullOrEmpty(this.m_strFileName))
                {
                    this.m_strMsg = "Error ! No Product File assigned.\nOperation Cancelled !";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import", false);
                    return false;
                }
                if (!System.IO.File.Exists(this.m_strFileName))
                {
                    this.m_strMsg = "Error ! Product File not found.\nOperation Cancelled !";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_Import", false);
                    return false;
                }
                clsStrings strings = new clsStrings();
                stream = new System.IO.FileStream(this.m_strFileName, System.IO.FileMode.Open);
                reader = new System.IO.StreamReader(stream);
                int num3 = 1;
                for (str5 = reader.ReadLine(); str5 != null; str5 = reader.ReadLine())
                {
                    bool useUnitNumber = true;
                    // Field layout: SKU 0–14, description 16–55 and UPC 56–59. The four numeric
                    // fields are 10 characters each, starting at 60, 70, 80 and 90. Characters 15
                    // and 100 onward are not read.
                    input = str5.Substring(0, 15);
                    string description = str5.Substring(0x10, 40);
                    string str4 = str5.Substring(0x38, 4);
                    string str6 = str5.Substring(60, 10);
                    string str7 = str5.Substring(70, 10);
                    string str8 = str5.Substring(80, 10);
                    string str9 = str5.Substring(90, 10);
                    // vendorSku, calcPrice2 and num4 are not taken from the file, so columns 9, 7
                    // and 8 stay empty or 0.0.
                    string vendorSku = "";
                    input = input.Trim();
                    description = description.Trim();
                    str4 = str4.Trim();
                    double num4 = 0.0;
                    double quantity = 0.0;
                    double calcVendorCost = 0.0;
                    double calcPrice3 = 0.0;
                    double calcPrice2 = 0.0;
                    double calcCost = 0.0;
                    // Each numeric slice is normalised and parsed only when non-empty and numeric.
                    // Otherwise the value is 0.0.
                    str6 = strings.checkPriceStringForDecimal(str6, false);
                    if (str6.Length == 0)
                    {
                        quantity = 0.0;
                    }
                    else if (strings.testForNonNumericCharacters(str6, true))
                    {
                        quantity = 0.0;
                    }
                    else
                    {
                        quantity = double.Parse(str6);
                    }
                    str7 = strings.checkPriceStringForDecimal(str7, false);
                    if (str7.Length == 0)
                    {
                        calcVendorCost = 0.0;
                    }
                    else if (strings.testForNonNumericCharacters(str7, true))
                    {
                        calcVendorCost = 0.0;
                    }
                    else
                    {
                        calcVendorCost = double.Parse(str7);
                    }
                    str8 = strings.checkPriceStringForDecimal(str8, false);
                    if (str8.Length == 0)
                    {
                        calcPrice3 = 0.0;
                    }
                    else if (strings.testForNonNumericCharacters(str8, true))
                    {
                        calcPrice3 = 0.0;
                    }
                    else
                    {
                        calcPrice3 = double.Parse(str8);
                    }
                    str9 = strings.checkPriceStringForDecimal(str9, false);
                    if (str9.Length == 0)
                    {
                        calcCost = 0.0;
                    }
                    else if (strings.testForNonNumericCharacters(str9, true))
                    {
                        calcCost = 0.0;
                    }
                    else
                    {
                        calcCost = double.Parse(str9);
                    }
                    // The last slice (90–99) fills columns 3, 10 and 11.
                    DataRow row = this.objData.Tables[tblName].NewRow();
                    row[0] = input;
                    row[1] = description;
                    row[2] = str4;
                    row[3] = calcCost;
                    row[4] = quantity;
                    row[5] = calcVendorCost;
                    row[6] = calcPrice3;
                    row[7] = calcPrice2;
                    row[8] = num4;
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
                    row[0x16] = useUnitNumber;
                    row[0x17] = 0;
                    this.objData.Tables[tblName].Rows.Add(row);
                    this.tbLabel2.Text = "Reading in Product record#: " + num3;
                    this.statusStrip1.Refresh();
                    num3++;
                }
                // An empty result is shown to the user and returns false. Other outcomes are only
                // logged.
                if (this.objData.Tables[tblName].Rows.Count == 0)
                {
                    this.m_strMsg = "NO Product records were Imported from " + this.m_strFileName;
                    this.objMsg.displayMessage(this.m_strMsg, "C_Import:Activant", true, true);
                    return false;
                }
                if (this.objData.Tables[tblName].Rows.Count < num3)
                {
                    this.m_strMsg = "Warning ! only " + this.objData.Tables[tblName].Rows.Count + " of " + num3 + " records were Imported.";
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
                this.m_strMsg = exception.Message + "\nLast Sku to be read = " + input;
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
        /// Sets the wait cursor and returns true without reading any file. The finally block
        /// restores the default cursor.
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
