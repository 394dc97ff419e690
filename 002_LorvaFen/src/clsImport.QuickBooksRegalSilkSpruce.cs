using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace LorvaFen
{
    partial class clsImport
    {
        #region Methods

        //************************************
        // Method:    OpenQuickBooks
        // FullName:  LorvaFen.clsImport.OpenQuickBooks
        // Access:    private 
        // Returns:   bool
        // Description: Import Products from a *.CSV file (QuickBooks format).
        //************************************
        private bool OpenQuickBooks()
        {
            const string Process = "tblProducts";
            int intLineCnt = 1;
            string strLine;
            string m_strSku = "";
            string m_strDescr = "";
            string[] stringData;
            char[] cDelimiter = { ',' };

            FileStream fs = null;
            StreamReader SRfile = null;

            DataRow drDt;
            clsStrings objStrings;

            double m_sellPrice, m_costPrice, m_bl_QtyOnHand, m_mnQtyOnOrder;
            double m_unitOfMeasure, m_unitOfMeasureBy;
            string m_unitOfMeasureLevel2, m_manufName, m_plu, m_plu2, tmpStr, strDblCheckStr;
            int i;
            bool Good;

            try
            {
                //Open Products CSV file
                if (string.IsNullOrEmpty(m_strFileName))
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

                objStrings = new clsStrings();

                //Beging Product Import from *.CSV file
                fs = new FileStream(m_strFileName, FileMode.Open);
                SRfile = new StreamReader(fs);

                //(At this point we know the file exists)

                strLine = SRfile.ReadLine();
                while (strLine != null)
                {
                    Good = true;

                    m_sellPrice = 0.00;
                    m_costPrice = 0.00;
                    m_bl_QtyOnHand = 0.00;
                    m_mnQtyOnOrder = 0.00;
                    m_unitOfMeasure = 0.00;
                    m_unitOfMeasureBy = 0.00;
                    m_strSku = "";
                    m_strDescr = "";
                    m_plu = "";
                    m_plu2 = "";
                    tmpStr = "";
                    strDblCheckStr = "";
                    m_manufName = "";
                    m_unitOfMeasureLevel2 = "";

                    //QuickBooks Product CSV file has a header ?
                    if (intLineCnt == 1)
                    {
                        strLine = SRfile.ReadLine();
                        intLineCnt = 2;            //Skip header line
                    }

                    if (strLine.Length == 0)
                    {
                        strLine = SRfile.ReadLine();    //Skip any empty Lines
                        if (strLine == null) break;
                    }

                    //Split the line into a String array.
                    stringData = strLine.Split(cDelimiter);

                    for (i = 0; i <= stringData.GetUpperBound(0); i++)
                    {
                        switch (i)
                        {
                            case 14:
                                break;
                            case 15:
                                break;
                            case 17:
                                break;
                            case 18:
                                break;
                            case 1:
                                tmpStr = stringData[i];
                                m_manufName = tmpStr.Trim();
                                break;
                            case 2:
                                tmpStr = stringData[i];
                                m_strSku = tmpStr;
                                break;
                            case 3:
                                tmpStr = stringData[i];
                                m_strDescr = tmpStr;
                                break;
                            case 11:
                                tmpStr = stringData[i];
                                m_plu = tmpStr;
                                break;
                            case 12:
                                tmpStr = stringData[i];
                                m_plu2 = tmpStr;
                                break;
                            case 13:
                                tmpStr = stringData[i];
                                // Each price goes through three gates: decimal normalising, an
                                // empty check and a non-numeric check. Only a string that passes
                                // all three reaches double.Parse. Anything else leaves the price
                                // at 0 instead of throwing and ending the whole import.
                                strDblCheckStr = objStrings.checkPriceStringForDecimal(tmpStr, false);

                                //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                if (strDblCheckStr.Length == 0)
                                {
                                    m_sellPrice = 0.00;
                                    break;
                                }
                                //check for non-numeric Characters (other than decimal points)
                                //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                {
                                    m_sellPrice = 0.00;
                                    break;
                                }
                                // double.Parse uses the current culture, so the decimal separator
                                // it accepts follows the machine's regional settings.
                                m_sellPrice = double.Parse(strDblCheckStr);
                                break;
                            case 16:
                                tmpStr = stringData[i];

                                strDblCheckStr = objStrings.checkPriceStringForDecimal(tmpStr, false);

                                //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                if (strDblCheckStr.Length == 0)
                                {
                                    m_costPrice = 0.00;
                                    break;
                                }
                                //check for non-numeric Characters (other than decimal points)
                                //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                {
                                    m_costPrice = 0.00;
                                    break;
                                }
                                m_costPrice = double.Parse(strDblCheckStr);
                                break;
                            case 19:
                                tmpStr = stringData[i];
                                m_unitOfMeasureLevel2 = tmpStr.Trim();
                                break;
                            default:
                                break;
                        }
                    }

                    if (m_unitOfMeasureLevel2.Length > 0)
                    {
                        // When column 19 has text, it replaces the Sku read from column 2, so
                        // column 19 wins whenever both are filled.
                        m_strSku = m_unitOfMeasureLevel2;
                    }

                    //Records without a Sku get a placeholder
                    if (m_strSku.Length == 0)
                    {
                        // A row with no Sku still gets stored, under a Sku of "NA" plus the line
                        // counter. For example, counter 7 gives "NA7", so such rows stay apart
                        // from each other.
                        m_strSku = "NA" + intLineCnt;       //Placeholder
                    }
                    if (m_plu.Length == 0)
                    {
                        // Column 12 is the fallback PLU. It is used only when column 11 is empty.
                        m_plu = m_plu2;
                    }

                    //check String Lengths
                    m_strSku = objStrings.testStringLength(m_strSku, 50);
                    m_strDescr = objStrings.testStringLength(m_strDescr, 250);
                    m_manufName = objStrings.testStringLength(m_manufName, 50);
                    m_plu = objStrings.testStringLength(m_plu, 50);

                    //Create a new product Data row to represent the record being processed
                    drDt = objData.Tables[Process].NewRow();
                    drDt[0] = m_strSku;           // Sku
                    drDt[1] = m_strDescr;         // Description
                    drDt[2] = m_plu;              // PLU or UPC
                    drDt[3] = m_sellPrice;        // Sell Price
                    drDt[4] = m_costPrice;        // Cost Price
                    drDt[5] = m_bl_QtyOnHand;     // QtyOnHand
                    drDt[6] = m_mnQtyOnOrder;     // QtyOnOrder
                    drDt[7] = m_unitOfMeasure;    // Units of Measure
                    drDt[8] = m_unitOfMeasureBy;  // Units of Measure by 0 (None) 1 (Regular) 2(By Cost)

                    drDt[9] = m_manufName;                  // Manufac. Name
                    // The sell price is copied into UnitPriceSell and DealPriceSell as well. Price
                    // levels 2 to 9 start at zero for this format.
                    drDt[10] = m_sellPrice;                // UnitPriceSell
                    drDt[11] = m_sellPrice;                // DealPriceSell
                    drDt[12] = 0;                          // UnitPriceSell2
                    drDt[13] = 0;                          // DealPriceSell2
                    drDt[14] = 0;                          // PriceLevel2
                    drDt[15] = 0;                          // PriceLevel3
                    drDt[16] = 0;                          // PriceLevel4
                    drDt[17] = 0;                          // PriceLevel5
                    drDt[18] = 0;                          // PriceLevel6
                    drDt[19] = 0;                          // PriceLevel7
                    drDt[20] = 0;                          // PriceLevel8
                    drDt[21] = 0;                          // PriceLevel9
                    // Good is always true here; nothing in this loop sets it false.
                    drDt[22] = Good;
                    drDt[23] = 0;

                    objData.Tables[Process].Rows.Add(drDt);

                    strLine = SRfile.ReadLine();
                    intLineCnt++;
                }

                //Check for no records found
                if (objData.Tables[Process].Rows.Count == 0)
                {
                    // An empty result is reported to the user and returns false, even though the
                    // file was read without error.
                    m_strMsg = "NO Product records were Imported from " + m_strFileName;
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Quick Books", true, true);
                    return false;
                }
                //Success
                return true;
            }
            catch (Exception ex)
            {
                // The message holding the line counter and Sku is built, but the dialog shows
                // ex.Message.
                m_strMsg = ex.Message + "(last record# read in =  " + intLineCnt + " [Sku: " + m_strSku + ")";
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Quick Books", true, true);
                return false;

            }
            finally
            {
                if (fs != null) fs.Close();
                if (SRfile != null) SRfile.Close();
                // The cursor is reset on every exit path, including the early returns.
                Cursor.Current = Cursors.Default;
            }
        }

        //************************************
        // Method:    OpenRegal
        // FullName:  LorvaFen.clsImport.OpenRegal
        // Access:    private 
        // Returns:   bool
        // Description:  Import Products from .TSV file (Regal format)
        //************************************
        private bool OpenRegal()
        {
            int intLineCnt = 0;
            int intReadingCase = 1;
            string strProcess = "";
            string strLine;
            string m_strSku;
            string m_strDesc = "";
            string[] stringData;
            char[] cDelimiter = { '\t' };

            FileStream fs = null;
            StreamReader SRfile = null;

            DataRow[] dtFound;
            DataRow drDt;
            clsStrings objStrings;

            string m_dealerNumber, m_dealerName, m_dealerEmail, m_dealerPhone, m_dealerAddr1;
            string m_dealerAddr2, m_dealerCity, m_dealerState, m_dealerZipCode, m_pricingLevel;
            int i;
            string tmpStr, strTmpStr;
            int Csys_Index;
            bool Good;
            double m_unitPrice, m_lastUnitPriceBought;
            string m_unitOfMeasure, m_manufName;

            try
            {
                objStrings = new clsStrings();

                // All five tables are emptied first, so a second import replaces earlier data
                // rather than adding to it. Price levels from dealers and from products go into
                // the same emptied table.
                objData.Tables["tblCustomers"].Rows.Clear();
                objData.Tables["tblPriceLevels"].Rows.Clear();
                objData.Tables["tblPriceLevelIndexs"].Rows.Clear();
                objData.Tables["tblProducts"].Rows.Clear();
                objData.Tables["tblProductPrices"].Rows.Clear();

                //Load Customer Data
                if (File.Exists(m_strFileName_Customers))
                {
                    // Starting the counter at 1 makes the first line count as a header, which the
                    // loop skips.
                    intLineCnt = 1;
                    fs = new FileStream(m_strFileName_Customers, FileMode.Open);
                    SRfile = new StreamReader(fs);
                    strLine = SRfile.ReadLine();

                    while (strLine != null)
                    {
                        if (intLineCnt == 1)
                        {
                            strLine = SRfile.ReadLine();
                            intLineCnt++;
                        }

                        // The header skip can reach end of file when the file holds only a header,
                        // so the line is checked for null again here.
                        if (strLine != null)
                        {
                            //load strings
                            m_dealerNumber = "";
                            m_dealerName = "";
                            m_dealerEmail = "";
                            m_dealerPhone = "";
                            m_dealerAddr1 = "";
                            m_dealerAddr2 = "";
                            m_dealerCity = "";
                            m_dealerState = "";
                            m_dealerZipCode = "";
                            m_pricingLevel = "";

                            //Split the line into a String array.
                            stringData = strLine.Split(cDelimiter);

                            for (i = 0; i <= stringData.GetUpperBound(0); i++)
                            {
                                tmpStr = "";
                                switch (i)
                                {
                                    // Column 0 is ignored. Dealer fields start at column 1, and
                                    // columns 8, 10 and 11 are not read.
                                    case 0:
                                        break;
                                    case 1:
                                        tmpStr = stringData[i];
                                        m_dealerNumber = tmpStr.Trim();
                                        break;
                                    case 2:
                                        tmpStr = stringData[i];
                                        m_dealerName = tmpStr.Trim();
                                        break;
                                    case 3:
                                        tmpStr = stringData[i];
                                        m_dealerEmail = tmpStr.Trim();
                                        break;
                                    case 4:
                                        tmpStr = stringData[i];
                                        m_dealerPhone = tmpStr.Trim();
                                        break;
                                    case 5:
                                        tmpStr = stringData[i];
                                        m_dealerAddr1 = tmpStr.Trim();
                                        break;
                                    case 6:
                                        tmpStr = stringData[i];
                                        m_dealerState = tmpStr.Trim();
                                        break;
                                    case 7:
                                        tmpStr = stringData[i];
                                        m_dealerZipCode = tmpStr.Trim();
                                        break;
                                    case 9:
                                        tmpStr = stringData[i];
                                        m_dealerCity = tmpStr.Trim();
                                        break;
                                    case 12:
                                        tmpStr = stringData[i];
                                        m_pricingLevel = tmpStr.Trim();
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // A dealer's pricing level is added to tblPriceLevels only once per
                            // name. The table is searched by name before the insert.
                            if (!string.IsNullOrEmpty(m_pricingLevel))
                            {
                                //insert into Table PriceLevels if not already there
                                strProcess = "tblPriceLevels";
                                // The name goes through format_string before it is put inside
                                // single quotes in the Select filter. DataTable.Select throws on a
                                // filter it cannot parse, and the catch below would end the
                                // import.
                                strTmpStr = objStrings.format_string(m_pricingLevel, 1);
                                m_strExpr = "Name = '" + strTmpStr + "'";
                                dtFound = objData.Tables[strProcess].Select(m_strExpr);
                                if (dtFound.Length == 0)
                                {
                                    drDt = objData.Tables[strProcess].NewRow();
                                    // 0 in the ID column marks the row for insert only; the real
                                    // ID is assigned later as an autoincrement.
                                    drDt[0] = 0;                            // PriceLevelID (autoinc) - 0 = INSERT Only
                                    drDt[1] = m_pricingLevel;               // Name
                                    drDt[2] = "Regal";                      // Source
                                    objData.Tables[strProcess].Rows.Add(drDt);
                                }
                            }

                            //Create a new customer Data row to represent the record being processed
                            strProcess = "tblCustomers";
                            drDt = objData.Tables[strProcess].NewRow();
                            drDt[0] = m_dealerNumber;
                            drDt[1] = m_dealerName;
                            // The empty strings fill columns that have no source field in the
                            // dealer file, so every column of the row is set.
                            drDt[2] = "";                       // Contact (no data in Regal file)
                            drDt[3] = "";                       // Title (no data in Regal file)
                            drDt[4] = m_dealerEmail;
                            drDt[5] = m_dealerPhone;
                            drDt[6] = m_dealerAddr1;
                            drDt[7] = m_dealerCity;
                            drDt[8] = m_dealerAddr2;
                            drDt[9] = m_dealerState;
                            drDt[10] = m_dealerZipCode;
                            drDt[11] = "";                       // Fax (no data in Regal file)
                            drDt[12] = "";                       // Web Site (no data in Regal file)
                            drDt[13] = m_pricingLevel;
                            objData.Tables[strProcess].Rows.Add(drDt);
                        }

                        strLine = SRfile.ReadLine();
                        intLineCnt++;
                    }
                    // The dealer streams are closed here because fs and SRfile are reused for the
                    // product file. The finally block then closes whichever pair is open last.
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                    if (SRfile != null)
                    {
                        SRfile.Close();
                        SRfile.Dispose();
                    }
                }

                //Check for no records found + log result
                if (objData.Tables["tblCustomers"].Rows.Count == 0)
                {
                    m_strMsg = "NO Dealer records were Imported from " + m_strFileName_Customers;
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":Regal", false);
                }
                else if (objData.Tables["tblCustomers"].Rows.Count < intLineCnt)
                {
                    m_strMsg = "Warning ! only " + objData.Tables["tblCustomers"].Rows.Count + " of " + intLineCnt +
                               " Dealer records were Imported.";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":Regal", false);
                }
                else
                {
                    m_strMsg = objData.Tables["tblCustomers"].Rows.Count + " Dealer records Imported.";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":Regal", false);
                }

                //Products import next --------------------------------------------------
                intReadingCase++;
                strProcess = "tblProducts";
                // Starting the counter at 1 makes the first product line the header that defines
                // the price-level columns.
                intLineCnt = 1;

                //Open Products Data file
                if (string.IsNullOrEmpty(m_strFileName))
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

                //Beging Product Import from *.CSV file
                fs = new FileStream(m_strFileName, FileMode.Open);
                SRfile = new StreamReader(fs);

                //(At this point we know the file exists)

                strLine = SRfile.ReadLine();
                while (strLine != null)
                {
                    //load price level table
                    if (intLineCnt == 1)
                    {
                        strTmpStr = "";
                        stringData = strLine.Split(cDelimiter);
                        for (Csys_Index = 0; Csys_Index <= stringData.GetUpperBound(0); Csys_Index++)
                        {
                            tmpStr = "";
                            // Columns 0 to 5 are never price levels. Columns 6 to 9 are recorded
                            // too, but the data switch handles those indexes in their own cases,
                            // so only columns from 10 up produce prices.
                            if (Csys_Index > 5)                  //only Price Levels 5 + remaining 
                            {
                                tmpStr = stringData[Csys_Index];
                                strTmpStr = tmpStr.Trim();
                                //Create a new product Price Index Data row to represent the record being processed
                                drDt = objData.Tables["tblPriceLevelIndexs"].NewRow();
                                drDt[0] = strTmpStr;              // Name / Price Level Name
                                drDt[1] = Csys_Index;             // Index
                                objData.Tables["tblPriceLevelIndexs"].Rows.Add(drDt);
                            }
                        }

                        strLine = SRfile.ReadLine();
                        intLineCnt++;                            //Skip header line
                    }

                    // A file with only a header reaches end of file after the skip, so the line is
                    // checked for null before parsing.
                    if (strLine != null)
                    {
                        Good = true;
                        m_unitPrice = 0.00;
                        m_lastUnitPriceBought = 0.00;
                        m_strSku = "";
                        m_strDesc = "";
                        m_unitOfMeasure = "";
                        m_manufName = "";

                        //Split the line into a String array.
                        stringData = strLine.Split(cDelimiter);
                        for (i = 0; i <= stringData.GetUpperBound(0); i++)
                        {
                            tmpStr = "";
                            switch (i)
                            {
                                // Regal product layout: column 0 Sku, 1 description, 6 unit of
                                // measure, 7 last unit price bought. Columns 2 to 5, 8 and 9 are
                                // ignored, and every column from 10 on is a price level.
                                case 0:
                                    tmpStr = stringData[i];
                                    m_strSku = tmpStr.Trim();
                                    break;
                                case 1:
                                    tmpStr = stringData[i];
                                    m_strDesc = tmpStr.Trim();
                                    break;
                                case 2:
                                    break;
                                case 3:
                                    break;
                                case 4:
                                    break;
                                case 5:
                                    break;
                                case 6:
                                    tmpStr = stringData[i];
                                    m_unitOfMeasure = tmpStr.Trim();
                                    break;
                              case 7:
                                    tmpStr = stringData[i];
                                    // An empty last-price cell leaves the value at 0. A
                                    // non-numeric one is skipped instead of parsed.
                                    if (string.IsNullOrEmpty(tmpStr)) break;
                                    //test for non-numeric Characters other than decimal points
                                    if (!objStrings.testForNonNumericCharacters(tmpStr, true))
                                    {
                                        m_lastUnitPriceBought = double.Parse(tmpStr);
                                    }
                                    break;
                                case 8:
                                    break;
                                case 9:
                                    break;
                                // Any index not listed above, meaning 10 and higher, is treated as
                                // a price for the level named in the header at that column.
                                default:
                                    m_unitPrice = 0.00;
                                    tmpStr = stringData[i];
                                    tmpStr = objStrings.checkPriceStringForDecimal(tmpStr, false);
                                    if (!string.IsNullOrEmpty(tmpStr))
                                    {
                                        // A "$" is removed before the numeric test, so "$12.50"
                                        // parses as 12.5.
                                        tmpStr = objStrings.testStringForCharacters(tmpStr, "$", true);
                                        if (!objStrings.testForNonNumericCharacters(tmpStr, true))
                                            m_unitPrice = double.Parse(tmpStr);
                                    }

                                    //Match price to price-leval-index and add to product price table
                                    var strPriceLevelName = "";
                                    // No header entry for this index means the price is read but
                                    // not stored.
                                    m_strExpr = "Index = " + i;
                                    var dtRows = objData.Tables["tblPriceLevelIndexs"].Select(m_strExpr);
                                    if (dtRows.Length > 0)
                                    {
                                        // If more than one header entry has this index, the last
                                        // one read gives the name.
                                        foreach (DataRow dr in dtRows)
                                        {
                                            strPriceLevelName = dr[0].ToString();
                                        }
                                        if (!string.IsNullOrEmpty(strPriceLevelName))
                                        {
                                            // One tblProductPrices row is written per product per
                                            // price-level column, keyed by level name and Sku.
                                            drDt = objData.Tables["tblProductPrices"].NewRow();
                                            drDt[0] = strPriceLevelName; // Name / Price Level Name
                                            drDt[1] = m_strSku;          // ProductSKU
                                            drDt[2] = m_unitPrice;       // Unit_Price
                                            drDt[3] = i;                 // Index
                                            objData.Tables["tblProductPrices"].Rows.Add(drDt);

                                            //insert into Table PriceLevels if not already there
                                            strTmpStr = objStrings.format_string(strPriceLevelName, 1);
                                            m_strExpr = "Name = '" + strTmpStr + "'";
                                            dtFound = objData.Tables["tblPriceLevels"].Select(m_strExpr);
                                            if (dtFound.Length == 0)
                                            {
                                                drDt = objData.Tables["tblPriceLevels"].NewRow();
                                                drDt[0] = 0;                 // PriceLevelID (autoinc) - 0 = INSERT Only
                                                drDt[1] = strPriceLevelName; // Name
                                                drDt[2] = "Regal";           // Source
                                                objData.Tables["tblPriceLevels"].Rows.Add(drDt);
                                            }
                                        }
                                    }
                                    break;
                            }
                        }

                        // A product with no unit of measure defaults to "EA".
                        if (string.IsNullOrEmpty(m_unitOfMeasure))
                            m_unitOfMeasure = "EA";

                        //Create a new product Data row to represent the record being processed
                        drDt = objData.Tables[strProcess].NewRow();
                        drDt[0] = m_strSku;           // Sku
                        drDt[1] = m_strDesc;          // Description
                        drDt[2] = m_unitOfMeasure;    // Unit of Measure
                        // Regal rows carry no sell or cost price of their own. Pricing lives in
                        // tblProductPrices, and the last unit price bought goes into
                        // UnitPriceSell2.
                        drDt[3] = 0;                  // Cost Price
                        drDt[4] = 0;                  // Sell Price
                        drDt[5] = 0;                  // QtyOnHand
                        drDt[6] = 0;                  // QtyOnOrder
                        drDt[7] = 0;                  // Units of Measure
                        drDt[8] = 0;                  // Units of Measure by

                        drDt[9] = m_manufName;                 // Manufac. Name
                        drDt[10] = 0;               // UnitPriceSell
                        drDt[11] = 0;               // DealPriceSell
                        drDt[12] = m_lastUnitPriceBought;       // UnitPriceSell2
                        drDt[13] = 0;               // DealPriceSell2
                        drDt[14] = 0;               // PriceLevel2
                        drDt[15] = 0;               // PriceLevel3
                        drDt[16] = 0;               // PriceLevel4
                        drDt[17] = 0;               // PriceLevel5
                        drDt[18] = 0;               // PriceLevel6
                        drDt[19] = 0;               // PriceLevel7
                        drDt[20] = 0;               // PriceLevel8
                        drDt[21] = 0;               // PriceLevel9
                        drDt[22] = Good;
                        drDt[23] = 0;
                        objData.Tables[strProcess].Rows.Add(drDt);

                        //Catch User up with what is Happening
                        tbLabel2.Text = "Reading in Product record#: " + intLineCnt;
                        statusStrip1.Refresh();
                    }

                    strLine = SRfile.ReadLine();
                    intLineCnt++;
                }

                //Check for no records found + log result
                if (objData.Tables[strProcess].Rows.Count == 0)
                {
                    m_strMsg = "NO Product records were Imported from " + m_strFileName;
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":Regal", false);
                }
                else if (objData.Tables[strProcess].Rows.Count < intLineCnt)
                {
                    m_strMsg = "Warning ! only " + objData.Tables[strProcess].Rows.Count + " of " + intLineCnt +
                               " records were Imported.";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":Regal", false);
                }
                else
                {
                    m_strMsg = objData.Tables[strProcess].Rows.Count + " records Imported.";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":Regal", false);
                }

                //Success
                return true;
            }
            catch (Exception ex)
            {
                // The counter and the reading case tell the user which file and line failed.
                m_strMsg = "Error on record " + intLineCnt + " in Process " + intReadingCase + "\n" + ex.Message;
                objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Regal", true, true);
                return false;
            }
            finally
            {
                // Disposing an already closed stream has no effect, so this is harmless after the
                // dealer file was closed earlier.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                if (SRfile != null)
                {
                    SRfile.Close();
                    SRfile.Dispose();
                }
                Cursor.Current = Cursors.Default;
            }
        }


        //************************************
        // Method:    OpenSilk
        // FullName:  LorvaFen.clsImport.OpenSilk
        // Access:    private 
        // Returns:   bool
        // Description:  Import Products from .TXT feed file (Silk format)
        //************************************
        private bool OpenSilk()
        {
            const string Process = "tblProducts";
            string strLine;
            string m_strSku = "";
            string m_strBadData = "";       //Holds Bad Sku numbers + indicator
            string m_strDescr = "";
            string[] stringData;
            char[] cDelimiter = { '|' };

            FileStream fs = null;
            StreamReader SRfile = null;

            DataRow drDt;
            clsStrings objStrings;

            int m_lineCnt;

            double m_sellPrice, m_costPrice, m_bl_QtyOnHand, m_mnQtyOnOrder;
            double m_unitOfMeasure, m_unitOfMeasureBy;
            string m_manufName, m_plu;
            int i;
            bool Good;

            try
            {
                //Open Products CSV file
                if (string.IsNullOrEmpty(m_strFileName))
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

                // The wait cursor is set only after both file checks, so an early return never
                // leaves it showing.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                //Beging Product Import from *.CSV file
                fs = new FileStream(m_strFileName, FileMode.Open);
                SRfile = new StreamReader(fs);
                objStrings = new clsStrings();
                // m_lineCnt counts every line read, imported or rejected, so the final count can
                // be compared with the rows added.
                m_lineCnt = 0;

                //(At this point we know the file exists)

                strLine = SRfile.ReadLine();
                while (strLine != null)
                {
                    Good = true;
                    m_sellPrice = 0.00;
                    m_costPrice = 0.00;
                    m_bl_QtyOnHand = 0.00;
                    m_mnQtyOnOrder = 0.00;
                    m_unitOfMeasure = 0.00;
                    m_unitOfMeasureBy = 0.00;
                    m_strSku = "";
                    m_manufName = "";
                    m_plu = "";
                    m_strDescr = "";

                    string strTmp, strDblCheckStr;

                    //Split the line into a String array.
                    stringData = strLine.Split(cDelimiter);

                    for (i = 0; i <= stringData.GetUpperBound(0); i++)
                    {
                        switch (i)
                        {
                            case 12:
                                break;
                            case 13:
                                break;
                            case 14:
                                break;
                            // Silk columns 0 to 5 are all prices. They are stored in the sell,
                            // cost, quantity and unit-of-measure slots of the row, in that order.
                            // Silk passes true to checkPriceStringForDecimal, while the other
                            // formats pass false.
                            case 0:                         // List Price
                                strTmp = stringData[i];
                                //test for decimal point, added later and if not there add it
                                strDblCheckStr = objStrings.checkPriceStringForDecimal(strTmp, true);

                                //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                if (strDblCheckStr.Length == 0)
                                {
                                    m_sellPrice = 0.00;
                                    break;
                                }
                                //check for non-numeric Characters (other than decimal points)
                                //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                {
                                    m_sellPrice = 0.00;
                                    break;
                                }

                                //We made it through, number is real !
                                m_sellPrice = double.Parse(strDblCheckStr);
                                break;
                            case 1:                         // Minimum Price
                                strTmp = stringData[i];
                                strDblCheckStr = objStrings.checkPriceStringForDecimal(strTmp, true);

                                //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                if (strDblCheckStr.Length == 0)
                                {
                                    m_costPrice = 0.00;
                                    break;
                                }
                                //check for non-numeric Characters (other than decimal points)
                                //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                {
                                    m_costPrice = 0.00;
                                    break;
                                }

                                //We made it through, number is real !
                                m_costPrice = double.Parse(strDblCheckStr);
                                break;
                            case 2:                         // Suggested retail
                                strTmp = stringData[i];
                                strDblCheckStr = objStrings.checkPriceStringForDecimal(strTmp, true);

                                //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                if (strDblCheckStr.Length == 0)
                                {
                                    m_bl_QtyOnHand = 0.00;
                                    break;
                                }
                                //check for non-numeric Characters (other than decimal points)
                                //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                {
                                    m_bl_QtyOnHand = 0.00;
                                    break;
                                }

                                //We made it through, number is real !
                                m_bl_QtyOnHand = double.Parse(strDblCheckStr);
                                break;
                            case 3:                         // Wholesale
                                strTmp = stringData[i];
                                strDblCheckStr = objStrings.checkPriceStringForDecimal(strTmp, true);

                                //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                if (strDblCheckStr.Length == 0)
                                {
                                    m_mnQtyOnOrder = 0.00;
                                    break;
                                }
                                //check for non-numeric Characters (other than decimal points)
                                //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                {
                                    m_mnQtyOnOrder = 0.00;
                                    break;
                                }

                                //We made it through, number is real !
                                m_mnQtyOnOrder = double.Parse(strDblCheckStr);
                                break;
                            case 4:                         // Dealer
                                strTmp = stringData[i];
                                strDblCheckStr = objStrings.checkPriceStringForDecimal(strTmp, true);

                                //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                if (strDblCheckStr.Length == 0)
                                {
                                    m_unitOfMeasure = 0.00;
                                    break;
                                }
                                //check for non-numeric Characters (other than decimal points)
                                //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                {
                                    m_unitOfMeasure = 0.00;
                                    break;
                                }

                                //We made it through, number is real !
                                m_unitOfMeasure = double.Parse(strDblCheckStr);
                                break;
                            case 5:                     // Cost
                                strTmp = stringData[i];
                                strDblCheckStr = objStrings.checkPriceStringForDecimal(strTmp, true);

                                //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                if (strDblCheckStr.Length == 0)
                                {
                                    m_unitOfMeasureBy = 0.00;
                                    break;
                                }
                                //check for non-numeric Characters (other than decimal points)
                                //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                {
                                    m_unitOfMeasureBy = 0.00;
                                    break;
                                }

                                //We made it through, number is real !
                                m_unitOfMeasureBy = double.Parse(strDblCheckStr);
                                break;
                            // Column 7 (group) becomes the manufacturer name, column 8 (model) the
                            // Sku, column 10 (keywords) the description and column 11 (name) the
                            // PLU.
                            case 7:                     // group
                                strTmp = stringData[i];
                                m_manufName = strTmp.Trim();
                                break;
                            case 8:                     // Model
                                strTmp = stringData[i];
                                m_strSku = strTmp.Trim();
                                break;
                            case 10:                    // Keywords  (Catalog and Page #'s - Don't lose this data !)
                                strTmp = stringData[i];
                                m_strDescr = strTmp.Trim();
                                break;
                            case 11:                    // Name
                                strTmp = stringData[i];
                                m_plu = strTmp.Trim();
                                break;
                            default:
                                break;
                        }
                    }

                    //Filter any records without a Sku and or Invalid Products
                    if (m_strSku.Length > 0 && m_strDescr != "Invalid Product Number")
                    {
                        //Create a new product Data row to represent the record being processed
                        drDt = objData.Tables[Process].NewRow();
                        drDt[0] = m_strSku;           // Sku
                        drDt[1] = m_strDescr;         // Description
                        drDt[2] = m_plu;              // PLU or UPC
                        drDt[3] = m_sellPrice;        // Sell Price
                        drDt[4] = m_costPrice;        // Cost Price
                        drDt[5] = m_bl_QtyOnHand;     // QtyOnHand
                        drDt[6] = m_mnQtyOnOrder;     // QtyOnOrder
                        drDt[7] = m_unitOfMeasure;    // Units of Measure
                        drDt[8] = m_unitOfMeasureBy;  // Units of Measure by 0 (None) 1 (Regular) 2(By Cost)
                        drDt[9] = m_manufName;        // Manufac. Name
                        drDt[10] = m_sellPrice;       // UnitPriceSell
                        drDt[11] = m_sellPrice;       // DealPriceSell
                        drDt[12] = 0;                 // UnitPriceSell2
                        drDt[13] = 0;                 // DealPriceSell2
                        drDt[14] = 0;                 // PriceLevel2
                        drDt[15] = 0;                 // PriceLevel3
                        drDt[16] = 0;                 // PriceLevel4
                        drDt[17] = 0;                 // PriceLevel5
                        drDt[18] = 0;                 // PriceLevel6
                        drDt[19] = 0;                 // PriceLevel7
                        drDt[20] = 0;                 // PriceLevel8
                        drDt[21] = 0;                 // PriceLevel9
                        drDt[22] = Good;
                        drDt[23] = 0;
                        objData.Tables[Process].Rows.Add(drDt);
                    }
                    else
                    {
                        // m_strBadData grows by one line per rejected record and is kept only in
                        // this method.
                        m_strBadData = m_strBadData + "\n" + "Record# " + m_lineCnt + " NOT Imported (Sku: " + m_strSku + ", Description: " + m_strDescr + ")";
                    }

                    //read next line and Count ++
                    strLine = SRfile.ReadLine();

                    //Catch User up with what is Happening
                    tbLabel2.Text = "Reading in Product record#: " + m_lineCnt;
                    statusStrip1.Refresh();

                    m_lineCnt++;
                } //End While Lease !

                //Check for no records found
                if (objData.Tables[Process].Rows.Count == 0)
                {
                    m_strMsg = "NO Product records were Imported from " + m_strFileName;
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Silk", true, true);
                    return false;
                }
                //Success but some records rejected
                if (objData.Tables[Process].Rows.Count < m_lineCnt)
                {
                    m_strMsg = "Warning ! only " + objData.Tables[Process].Rows.Count + " of " + m_lineCnt + " records were Imported.";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":Silk", false);
                }
                //Success and no surprises
                else
                {
                    m_strMsg = objData.Tables[Process].Rows.Count + " records Imported.";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":Silk", false);
                }
                return true;
            }
            catch (Exception ex)
            {
                m_strMsg = ex.Message + "\nLast Sku to be read = " + m_strSku;
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Silk", true, true);
                return false;
            }
            finally
            {
                if (fs != null) fs.Close();
                if (SRfile != null) SRfile.Close();

                // The cursor is reset on every exit, matching the wait cursor set before reading.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        //************************************
        // Method:    OpenSpruce
        // FullName:  LorvaFen.clsImport.OpenSpruce
        // Access:    private 
        // Returns:   bool
        // Description:  Import Products from .CSV feed file (Spruce format)
        // Added: testing for double fields that are required but might not be Double
        // and may have valid Text in them.
        // (called from OpenImportFile Method)
        //************************************
        private bool OpenSpruce()
        {
            // Spruce splits on '|' even though it is described as CSV. Columns 0 to 8 are read,
            // and anything after column 8 is ignored.
            const string Process = "tblProducts";
            string strLine;
            string m_strSku = "";
            string m_strBadData = "";       //Holds Bad Sku numbers + indicator
            string m_strDescr = "";
            string[] stringData;
            char[] cDelimiter = { '|' };

            FileStream fs = null;
            StreamReader SRfile = null;

            DataRow drDt;
            clsStrings objStrings;

            int m_lineCnt;

            string m_manufName, m_plu;
            double m_sellPrice, m_costPrice, m_bl_QtyOnHand, m_mnQtyOnOrder;
            double m_unitOfMeasure, m_unitOfMeasureBy;
            int i;
            bool Good;

            try
            {
                //Open Products CSV file
                if (string.IsNullOrEmpty(m_strFileName))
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

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                //Beging Product Import from *.CSV file
                fs = new FileStream(m_strFileName, FileMode.Open);
                SRfile = new StreamReader(fs);
                objStrings = new clsStrings();
                // The counter starts at 0 and there is no header skip, so the first line is parsed
                // as data.
                m_lineCnt = 0;

                //(At this point we know the file exists)
                strLine = SRfile.ReadLine();
                while (strLine != null)
                {
                    Good = true;
                    m_strSku = "";
                    m_strDescr = "";
                    m_manufName = "";
                    m_plu = "";
                    m_sellPrice = 0.00;
                    m_costPrice = 0.00;
                    m_bl_QtyOnHand = 0.00;
                    m_mnQtyOnOrder = 0.00;
                    m_unitOfMeasure = 0.00;
                    m_unitOfMeasureBy = 0.00;

                    if (strLine != null)
                    {
                        string strTmp, strDblCheckStr;

                        //Split the line into a String array.
                        stringData = strLine.Split(cDelimiter);

                        for (i = 0; i <= stringData.GetUpperBound(0); i++)
                        {
                            switch (i)
                            {
                                // Spruce layout: item number, description, manufacturer, list
                                // price, cost, stock, on order, unit of measure, unit of measure
                                // by.
                                case 0:                         // ItemNumber
                                    strTmp = stringData[i];
                                    m_strSku = strTmp.Trim();
                                    break;
                                case 1:                         // Description
                                    strTmp = stringData[i];
                                    m_strDescr = strTmp.Trim();
                                    break;
                                case 2:                         // Manufacturer
                                    strTmp = stringData[i];
                                    m_manufName = strTmp.Trim();
                                    break;
                                case 3:                         // ListPriceFinished
                                    strTmp = stringData[i];
                                    //test for decimal point, added later and if not there add it
                                    strDblCheckStr = objStrings.checkPriceStringForDecimal(strTmp, false);

                                    //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                    if (strDblCheckStr.Length == 0)
                                    {
                                        m_sellPrice = 0.00;
                                        break;
                                    }
                                    //check for non-numeric Characters (other than decimal points)
                                    //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                    if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                    {
                                        m_sellPrice = 0.00;
                                        break;
                                    }

                                    //We made it through, number is real !
                                    m_sellPrice = double.Parse(strDblCheckStr);
                                    break;
                                case 4:                         // Cost
                                    strTmp = stringData[i];
                                    //test for decimal point, added later and if not there add it
                                    strDblCheckStr = objStrings.checkPriceStringForDecimal(strTmp, false);

                                    //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                    if (strDblCheckStr.Length == 0)
                                    {
                                        m_costPrice = 0.00;
                                        break;
                                    }
                                    //check for non-numeric Characters (other than decimal points)
                                    //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                    if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                    {
                                        m_costPrice = 0.00;
                                        break;
                                    }

                                    //We made it through, number is real !
                                    m_costPrice = double.Parse(strDblCheckStr);
                                    break;
                                // The quantity columns go through the same price gates, so text
                                // such as "Reserved" in stock or on-order becomes 0.
                                case 5:                         // Stock
                                    strTmp = stringData[i];
                                    //test for decimal point, added later and if not there add it
                                    strDblCheckStr = objStrings.checkPriceStringForDecimal(strTmp, false);

                                    //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                    if (strDblCheckStr.Length == 0)
                                    {
                                        m_bl_QtyOnHand = 0.00;
                                        break;
                                    }
                                    //check for non-numeric Characters (other than decimal points)
                                    //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                    if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                    {
                                        m_bl_QtyOnHand = 0.00;
                                        break;
                                    }

                                    //We made it through, number is real !
                                    m_bl_QtyOnHand = double.Parse(strDblCheckStr);
                                    break;
                                case 6:                         // On Order
                                    strTmp = stringData[i];
                                    //test for decimal point, added later and if not there add it
                                    strDblCheckStr = objStrings.checkPriceStringForDecimal(strTmp, false);

                                    //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                    if (strDblCheckStr.Length == 0)
                                    {
                                        m_mnQtyOnOrder = 0.00;
                                        break;
                                    }
                                    //check for non-numeric Characters (other than decimal points)
                                    //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                    if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                    {
                                        m_mnQtyOnOrder = 0.00;
                                        break;
                                    }

                                    //We made it through, number is real !
                                    m_mnQtyOnOrder = double.Parse(strDblCheckStr);
                                    break;
                                case 7:                         // Units of Measure
                                    strTmp = stringData[i];
                                    //test for decimal point, added later and if not there add it
                                    strDblCheckStr = objStrings.checkPriceStringForDecimal(strTmp, false);

                                    //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                    if (strDblCheckStr.Length == 0)
                                    {
                                        m_unitOfMeasure = 0.00;
                                        break;
                                    }
                                    //check for non-numeric Characters (other than decimal points)
                                    //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                    if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                    {
                                        m_unitOfMeasure = 0.00;
                                        break;
                                    }

                                    //We made it through, number is real !
                                    m_unitOfMeasure = double.Parse(strDblCheckStr);
                                    break;
                                case 8:                         // Units of Measure by
                                    strTmp = stringData[i];
                                    //test for decimal point, added later and if not there add it
                                    strDblCheckStr = objStrings.checkPriceStringForDecimal(strTmp, false);

                                    //**Make sure the strDblCheckStr is not EMPTY before DOUBLE conversion
                                    if (strDblCheckStr.Length == 0)
                                    {
                                        m_unitOfMeasureBy = 0.00;
                                        break;
                                    }
                                    //check for non-numeric Characters (other than decimal points)
                                    //  Some data is NOT really double values, it is really text such as 'Reserved' and must be tested for
                                    if (objStrings.testForNonNumericCharacters(strDblCheckStr, true))
                                    {
                                        m_unitOfMeasureBy = 0.00;
                                        break;
                                    }

                                    //We made it through, number is real !
                                    m_unitOfMeasureBy = double.Parse(strDblCheckStr);
                                    break;
                                default:
                                    break;
                            }
                        }
                        //Filter any records without a Sku
                        if (m_strSku.Length > 0 && m_strDescr != "Invalid Product Number")
                        {
                            //Create a new product Data row to represent the record being processed
                            drDt = objData.Tables[Process].NewRow();
                            drDt[0] = m_strSku;           // Sku
                            drDt[1] = m_strDescr;         // Description
                            // The manufacturer value is written to column 9 here, and the PLU
                            // field goes to column 2.
                            drDt[2] = m_plu;              // PLU or UPC
                            drDt[3] = m_sellPrice;        // Sell Price
                            drDt[4] = m_costPrice;        // Cost Price
                            drDt[5] = m_bl_QtyOnHand;     // QtyOnHand
                            drDt[6] = m_mnQtyOnOrder;     // QtyOnOrder
                            drDt[7] = m_unitOfMeasure;    // Units of Measure
                            drDt[8] = m_unitOfMeasureBy;  // Units of Measure by 0 (None) 1 (Regular) 2(By Cost)
                            drDt[9] = m_manufName;        // Manufac. Name
                            drDt[10] = m_sellPrice;       // UnitPriceSell
                            drDt[11] = m_sellPrice;       // DealPriceSell
                            drDt[12] = 0;                 // UnitPriceSell2
                            drDt[13] = 0;                 // DealPriceSell2
                            drDt[14] = 0;                 // PriceLevel2
                            drDt[15] = 0;                 // PriceLevel3
                            drDt[16] = 0;                 // PriceLevel4
                            drDt[17] = 0;                 // PriceLevel5
                            drDt[18] = 0;                 // PriceLevel6
                            drDt[19] = 0;                 // PriceLevel7
                            drDt[20] = 0;                 // PriceLevel8
                            drDt[21] = 0;                 // PriceLevel9
                            drDt[22] = Good;
                            drDt[23] = 0;
                            objData.Tables[Process].Rows.Add(drDt);
                        }
                        else
                        {
                            m_strBadData = m_strBadData + "\n" + "Record# " + m_lineCnt + " NOT Imported (Sku: " + m_strSku + ", Description: " + m_strDescr + ")";
                        }

                        //read next line and Count ++
                        strLine = SRfile.ReadLine();

                        //Catch User up with what is Happening
                        tbLabel2.Text = "Reading in Product record#: " + m_lineCnt;
                        statusStrip1.Refresh();

                        m_lineCnt++;
                    }
                } //End While Lease !

                //Check for no records found
                if (objData.Tables[Process].Rows.Count == 0)
                {
                    m_strMsg = "NO Product records were Imported from " + m_strFileName;
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Spruce", true, true);
                    return false;
                }
                //Success but some records rejected
                if (objData.Tables[Process].Rows.Count < m_lineCnt)
                {
                    m_strMsg = "Warning ! only " + objData.Tables[Process].Rows.Count + " of " + m_lineCnt + " records were Imported.";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":Spruce", false);
                }
                //Success and no surprises
                else
                {
                    m_strMsg = objData.Tables[Process].Rows.Count + " records Imported.";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":Spruce", false);
                }
                return true;
            }
            catch (Exception ex)
            {
                m_strMsg = ex.Message + "\nLast Sku to be read = " + m_strSku;
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Spruce", true, true);
                return false;
            }
            finally
            {
                if (fs != null) fs.Close();
                if (SRfile != null) SRfile.Close();

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        #endregion
    }
}
