/*
 * Imports a web takeoff XML file into the current quote. OpenTakeoff drives the sequence:
 * ParseTakeoff walks the file's top-level elements, hands the inner XML of the job, estimator and
 * customer sections to helpers that copy child values onto the quote, and turns each stair section
 * into a new tblOrder row. The quote's file name is then derived from the takeoff name. MapSkus
 * replaces takeoff SKUs with product SKUs, descriptions and codes from the data tables, and Sort
 * rebuilds tblOrder in phase and SKU order with location divider rows and fresh line numbers. The
 * constructor reads the data folder from the registry.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Data;

namespace Zenvono.QG
{
    class clsParseWebTakeoff
    {
        //Define member variables
        private const string MSG_TITLE = "clsParseWT";
        /// <summary>
        /// Scratch DataTable filter expression shared by MapSkus and Sort; each rebuilds it before
        /// every Select, so no value carries over between calls.
        /// </summary>
        string m_strExpr;
        /// <summary>
        /// Sort order that Sort passes to Select.
        /// </summary>
        string m_strSort;
        /// <summary>
        /// Data folder set by SetPaths during construction; ParseTakeoff reads takeoff files from
        /// its WebDownloads subfolder.
        /// </summary>
        private string m_strDataPathQG;
        /// <summary>
        /// Quote that receives the parsed header fields and the tblOrder rows.
        /// </summary>
        private clsQuote objQuote;
        /// <summary>
        /// Holds the tblMSkus and tblProducts lookup tables that MapSkus uses.
        /// </summary>
        private clsData objData;
        private Misc objMisc;

        #region "Initialization"

        //Constructor
        public clsParseWebTakeoff(clsQuote objQuote, clsData objData)
        {
            objMisc = new Misc();

            this.objQuote = objQuote;
            this.objData = objData;

            // Runs here so the data path is ready before OpenTakeoff is called.
            SetPaths();
        }

        #endregion

        #region "Private Functions"

        /// <summary>
        /// Builds the quote file name from the part of the takeoff name between its first and last
        /// underscore, prefixed with MSP unless it already starts with it. Example: "ABC_123_456"
        /// loses "_456" to give "ABC_123", then its first three characters to give "_123", and ends
        /// as "MSP_123". With fewer than two underscores the working name ends up empty and the
        /// result is just "MSP". The method also flags the quote as modified.
        /// </summary>
        private void AssignFileName_QG(string strFileName_MSP)
        { 
            int s =-1;
            string strFileName = "";
            
            try
            {
                //Establish QG file name
                s = strFileName_MSP.LastIndexOf("_");
                if (s >-1)
                {
                    strFileName = strFileName_MSP.Remove(s, strFileName_MSP.Length - s);
                }
                
                // The first underscore is found in the original name; it lies at or before the
                // last one, so the index still falls inside the shortened name.
                s = strFileName_MSP.IndexOf("_");
                if (s > -1)
                {
                    strFileName = strFileName.Remove(0, s);
                }

                if (!strFileName.StartsWith("MSP"))
                {
                    strFileName = "MSP" + strFileName;
                }

                //Assign the file name
                objQuote.QuoteFileName = strFileName;
                objQuote.QuoteModifiedYN = true;
            }
            catch(Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, MSG_TITLE + ":AFN", true, true);
            }
        }

        /// <summary>
        /// For every order row, treats column 1 as a takeoff SKU, finds its entries in tblMSkus,
        /// and looks up each mapped SKU in tblProducts. Each product found overwrites the row's
        /// SKU, its description in column 2 and column 60 with the product code, and sets column 41
        /// to false; when several products match, the last one processed wins. Rows with no mapping
        /// or no product stay unchanged.
        /// </summary>
        private void MapSkus()
        {
            string strMspSku = "";

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                foreach (DataRow rowInvoice in objQuote.dsQuote.Tables["tblOrder"].Rows)
                {
                    // Read before any rewrite of column 1, so the lookups below keep using the
                    // original takeoff SKU even after the row is overwritten.
                    strMspSku = rowInvoice[1].ToString();
                    strMspSku = objMisc.format_string(strMspSku, 1);
                    m_strExpr = "MspSku = '" + strMspSku + "'";

                    //Look up the corresponding SKU
                    DataRow[] rowsMspSkus = objData.dsData.Tables["tblMSkus"].Select(m_strExpr);

                    foreach (DataRow rowItem1 in rowsMspSkus)
                    {
                        //Get the SKU
                        string strSku = rowItem1[0].ToString();
                        strSku = objMisc.format_string(strSku, 1);
                        m_strExpr = "Sku = '" + strSku + "'";

                        //Look up the corresponding description
                        DataRow[] rowsProducts = objData.dsData.Tables["tblProducts"].Select(m_strExpr);

                        foreach (DataRow rowItem2 in rowsProducts)
                        {
                            //Get the description field
                            string strDescription = rowItem2[1].ToString();

                            //Get the product code
                            string strCode = rowItem2[2].ToString();

                            //Assign the SKU, description & product code to the invoice
                            rowInvoice[1] = strSku;
                            rowInvoice[2] = strDescription;
                            // ParseElement_SingleItems creates rows with this column true, so
                            // false marks a row that was matched to a product.
                            rowInvoice[41] = false;
                            rowInvoice[60] = strCode;
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, MSG_TITLE + ":MS", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies the customer section's child elements onto the quote's sold-to fields, matching
        /// names case-insensitively and passing over any others. Shows the message and returns
        /// false if the fragment is not well-formed.
        /// </summary>
        private bool ParseElement_Customer(string strElementString)
        {
            string strRei = "<RE>"; //Root element needed to get ReadInnerElementXml to work correctly
            XmlTextReader reader = null;
            MemoryStream memStream = null;
            StreamWriter memWriter = null;

            try
            {
                memStream = new MemoryStream();
                memWriter = new StreamWriter(memStream);
                // The inner XML may hold several sibling elements, which is not a well-formed
                // document on its own; the wrapper gives it a single root.
                strRei = strRei + strElementString + "</RE>";

                memWriter.Write(strRei);
                memWriter.Flush();
                // Rewinds after flushing; otherwise the reader would start at the end of the
                // stream and find no content.
                memStream.Position = 0;

                reader = new XmlTextReader(memStream);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // Positions the reader on the wrapper element, which falls to the default branch
                // and is stepped into.
                reader.MoveToContent();

                //Parse Customer data
                while (!(reader.EOF))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        bool blnEmpty = reader.IsEmptyElement;
                        switch (reader.Name.ToUpper())
                        {
                            case "ADDRESS":
                                // ReadString returns the element's text and leaves the reader on
                                // the following markup, normally the end tag, which the else
                                // branch then steps past.
                                objQuote.QuoteSoldToAddress = reader.ReadString();
                                break;

                            case "CITY":
                                objQuote.QuoteSoldToCity = reader.ReadString();
                                break;

                            case "FAX":
                                objQuote.QuoteSoldToFax = reader.ReadString();
                                break;

                            case "NAME":
                                objQuote.QuoteSoldToCompanyName = reader.ReadString();
                                break;

                            case "NUMBER":
                                objQuote.QuoteSoldToCustomerID = reader.ReadString();
                                break;

                            case "PHONE":
                                objQuote.QuoteSoldToPhone = reader.ReadString();
                                break;

                            case "STATE":
                                objQuote.QuoteSoldToState = reader.ReadString();
                                break;

                            case "ZIP":
                                objQuote.QuoteSoldToZip = reader.ReadString();
                                break;

                            default:
                                // A non-empty unknown element is entered one node deep, so its
                                // text and end tag are skipped by the else branch and any child
                                // elements are still examined.
                                if (!blnEmpty)
                                {
                                    reader.Read();
                                }
                                break;
                        }

                        // An empty element has no text to read past, so step over it here.
                        if (blnEmpty)
                        {
                            reader.Read();
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }

                return true;
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, MSG_TITLE + ":PE C", true, true);
                return false;
            }
            finally
            {
                if (memWriter != null)
                {
                    memWriter.Close();
                    memWriter.Dispose();
                }
                if (memStream != null)
                {
                    memStream.Close();
                    memStream.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Same walk as ParseElement_Customer, but only a NAME child is used, as the estimator
        /// name; all other children are passed over.
        /// </summary>
        private bool ParseElement_Estimator(string strElementString)
        {
            string strRei = "<RE>"; //Root element needed to get ReadInnerElementXml to work correctly
            XmlTextReader reader = null;
            MemoryStream memStream = null;
            StreamWriter memWriter = null;
            try
            {
                memStream = new MemoryStream();
                memWriter = new StreamWriter(memStream);

                strRei = strRei + strElementString + "</RE>";
                memWriter.Write(strRei);
                memWriter.Flush();
                memStream.Position = 0;

                reader = new XmlTextReader(memStream);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.MoveToContent();

                //Parse estimator
                while (!(reader.EOF))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        bool blnEmpty = reader.IsEmptyElement;
                        switch (reader.Name.ToUpper())
                        {
                            case "NAME":
                                objQuote.QuoteEstimatorName = reader.ReadString();
                                break;

                            default:
                                if (!blnEmpty)
                                {
                                    reader.Read();
                                }
                                break;
                        }

                        // An empty element has no text to read past, so step over it here.
                        if (blnEmpty)
                        {
                            reader.Read();
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }

                return true;
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, MSG_TITLE + ":PE E", true, true);
                return false;
            }
            finally
            {
                if (memWriter != null)
                {
                    memWriter.Close();
                    memWriter.Dispose();
                }
                if (memStream != null)
                {
                    memStream.Close();
                    memStream.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Copies the job section onto the ship-to fields, the PO and the status. The four
        /// note-like children are appended to QuoteEstimatorNotes in document order, joined by
        /// commas. Notes already on the quote before the call are added to, not replaced.
        /// </summary>
        private bool ParseElement_Job(string strElementString)
        {
            string strRei = "<RE>"; //Root element needed to get ReadInnerElementXml to work correctly
            XmlTextReader reader = null;
            MemoryStream memStream = null;
            StreamWriter memWriter = null;

            try
            {
                memStream = new MemoryStream();
                memWriter = new StreamWriter(memStream);
                strRei = strRei + strElementString + "</RE>";

                memWriter.Write(strRei);
                memWriter.Flush();
                memStream.Position = 0;

                reader = new XmlTextReader(memStream);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.MoveToContent();

                //Parse Job data
                while (!(reader.EOF))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        bool blnEmpty = reader.IsEmptyElement;
                        switch (reader.Name.ToUpper())
                        {
                            case "ADDRESS":
                                objQuote.QuoteShipToAddress = reader.ReadString();                                
                                break;

                            case "CITY":
                                objQuote.QuoteShipToCity = reader.ReadString();
                                break;

                            case "STATE":
                                objQuote.QuoteShipToState = reader.ReadString();
                                break;

                            case "ZIP":
                                objQuote.QuoteShipToZip = reader.ReadString();
                                break;

                            case "PO":
                                objQuote.QuotePO = reader.ReadString();
                                break;

                            case "TRANSACTION":
                                objQuote.QuoteStatus = reader.ReadString();
                                break;

                            // Example: on an empty note field, NOTES "Rush" followed by SHIPTO
                            // "Dock 4" gives "Rush, Ship Items to Dock 4". An element with empty
                            // text still adds a comma once notes exist.
                            case "NOTES":
                                if (String.IsNullOrEmpty(objQuote.QuoteEstimatorNotes))
                                {
                                    objQuote.QuoteEstimatorNotes = reader.ReadString();
                                }
                                else
                                {
                                    objQuote.QuoteEstimatorNotes = objQuote.QuoteEstimatorNotes + ", " + reader.ReadString();
                                }
                                break;

                            case "SHIPTO":
                                if (String.IsNullOrEmpty(objQuote.QuoteEstimatorNotes))
                                {
                                    objQuote.QuoteEstimatorNotes = "Ship Items to " + reader.ReadString();
                                }
                                else
                                {
                                    objQuote.QuoteEstimatorNotes = objQuote.QuoteEstimatorNotes + ", Ship Items to " + reader.ReadString();
                                }
                                break;

                            case "STAIRNOTES":
                                if (String.IsNullOrEmpty(objQuote.QuoteEstimatorNotes))
                                {
                                    objQuote.QuoteEstimatorNotes = reader.ReadString();
                                }
                                else
                                {
                                    objQuote.QuoteEstimatorNotes = objQuote.QuoteEstimatorNotes + ", " + reader.ReadString();
                                }
                                break;

                            // Same append rule, with a fixed PO label placed before the text.
                            case "WMCPO":
                                if (String.IsNullOrEmpty(objQuote.QuoteEstimatorNotes))
                                {
                                    objQuote.QuoteEstimatorNotes = "Elvolia PO# " + reader.ReadString();
                                }
                                else
                                {
                                    objQuote.QuoteEstimatorNotes = objQuote.QuoteEstimatorNotes + ", Elvolia PO# " + reader.ReadString();
                                }
                                break;

                            default:
                                if (!blnEmpty)
                                {
                                    reader.Read();
                                }
                                break;
                        }

                        // An empty element has no text to read past, so step over it here.
                        if (blnEmpty)
                        {
                            reader.Read();
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }

                return true;
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, MSG_TITLE + ":PE J", true, true);
                return false;
            }
            finally
            {
                if (memWriter != null)
                {
                    memWriter.Close();
                    memWriter.Dispose();
                }
                if (memStream != null)
                {
                    memStream.Close();
                    memStream.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Turns one takeoff section into exactly one tblOrder row tagged with strCategory. Child
        /// values are gathered during the walk and the row is built only afterwards, so a later
        /// duplicate child overwrites an earlier one. If parsing or building the row throws, the
        /// method returns false and adds no row.
        /// </summary>
        private bool ParseElement_SingleItems(string strCategory, string strElementString)
        {
            // Local to each call, so every row built here gets 1 in columns 23 and 51; Sort
            // renumbers them later.
            int i = 1;
            // Numeric fields default to 0 and stay 0 when their element is missing, empty or
            // rejected by testForNonNumericCharacters.
            double dblMarginInit = 0;
            double dblQuantity = 0;
            double dblUnitPrice = 0;
            string strName = "";
            string strNotes = "";
            string strSku = "";
            string strUnit = "";
            string strLocation = "";
            string strRei = "<RE>"; //Root element needed to get ReadInnerElementXml to work correctly
            XmlTextReader reader = null;
            MemoryStream memStream = null;
            StreamWriter memWriter = null;

            try
            {
                memStream = new MemoryStream();
                memWriter = new StreamWriter(memStream);
                strRei = strRei + strElementString + "</RE>";

                memWriter.Write(strRei);
                memWriter.Flush();
                memStream.Position = 0;

                reader = new XmlTextReader(memStream);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.MoveToContent();

                //Parse Stair Data
                while (!(reader.EOF))
                {
                    string strTemp = "";

                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        bool blnEmpty = reader.IsEmptyElement;
                        switch (reader.Name.ToUpper())
                        {
                            case "LOCATION":
                                strLocation = reader.ReadString();
                                break;

                            case "MARGIN":
                                strTemp = reader.ReadString();
                                if (!String.IsNullOrEmpty(strTemp))
                                {
                                    if (!objMisc.testForNonNumericCharacters(strTemp, true, false))
                                    {
                                        // double.Parse follows the current culture; text that
                                        // passes the check but still fails to parse throws, and
                                        // the call ends with false.
                                        dblMarginInit = double.Parse(strTemp);
                                    }
                                }
                                break;

                            case "NAME":
                                strName = reader.ReadString();
                                break;

                            case "NOTES":
                                strNotes = reader.ReadString();
                                break;

                            case "PIECES":
                                // Read and discarded, so the text is consumed without being
                                // stored.
                                reader.ReadString();
                                break;

                            case "PRODUCT":
                                reader.ReadString();
                                break;

                            case "PRICE":
                                strTemp = reader.ReadString();
                                if (!String.IsNullOrEmpty(strTemp))
                                {
                                    if (!objMisc.testForNonNumericCharacters(strTemp, true, false))
                                    {
                                        dblUnitPrice = double.Parse(strTemp);
                                    }
                                }
                                break;

                            case "QUANTITY":
                                strTemp = reader.ReadString();
                                if (!String.IsNullOrEmpty(strTemp))
                                {
                                    if (!objMisc.testForNonNumericCharacters(strTemp, true, false))
                                    {
                                        dblQuantity = double.Parse(strTemp);
                                    }
                                }
                                break;

                            case "SPECIALID":
                                reader.ReadString();
                                break;

                            case "SKU":
                                strSku = reader.ReadString();
                                break;

                            case "TYPE":
                                reader.ReadString();
                                break;

                            case "UNIT":
                                strUnit = reader.ReadString();
                                break;

                            default:
                                if (!blnEmpty)
                                {
                                    reader.Read();
                                }
                                break;
                        }

                        // An empty element has no text to read past, so step over it here.
                        if (blnEmpty)
                        {
                            reader.Read();
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }

                // if you're finished reading the stair.
                if (reader.EOF)
                {
                    // The loop above exits only at end of input, so the EOF test holds whenever no
                    // exception was thrown. Retail is derived from the unit price and the initial
                    // margin, the stored margin from price and retail, and the line total from
                    // quantity and retail.
                    double dblRetail = objQuote.calculateRetail(dblUnitPrice, dblMarginInit, true);
                    double dblMargin = objQuote.calculateMarkup(dblUnitPrice, dblRetail);
                    double dblTotal = objQuote.calculateProductTotal(dblQuantity, dblRetail, 0);

                    //Load data into table
                    DataRow rowOrder = objQuote.dsQuote.Tables["tblOrder"].NewRow();

                    // Columns 0 to 82 are each set by position, so tblOrder must have at least 83
                    // columns laid out in this order, or an assignment throws.
                    rowOrder[0] = "MSP";
                    // Column 1 holds the takeoff SKU, which MapSkus later looks up and may
                    // replace.
                    rowOrder[1] = strSku;
                    rowOrder[2] = strName;
                    rowOrder[3] = dblUnitPrice;
                    rowOrder[4] = dblMarginInit;
                    rowOrder[5] = dblMargin;
                    rowOrder[6] = dblRetail;
                    rowOrder[7] = strUnit;
                    rowOrder[8] = dblQuantity;
                    rowOrder[9] = dblTotal;
                    rowOrder[10] = strCategory;
                    rowOrder[11] = "Black";
                    rowOrder[12] = 0;
                    rowOrder[13] = "MSP";
                    rowOrder[14] = "";
                    rowOrder[15] = 0;

                    rowOrder[16] = 0;
                    rowOrder[17] = 0;
                    rowOrder[18] = 0;
                    rowOrder[19] = 0;
                    rowOrder[20] = "C";
                    rowOrder[21] = strLocation;
                    // False marks an item row; the location divider rows that Sort inserts set
                    // this column true.
                    rowOrder[22] = false;
                    rowOrder[23] = i;
                    rowOrder[24] = "";

                    rowOrder[25] = false;
                    rowOrder[26] = false;
                    rowOrder[27] = "";
                    rowOrder[28] = 0;
                    rowOrder[29] = "";

                    rowOrder[30] = "";
                    rowOrder[31] = "";
                    rowOrder[32] = "";
                    rowOrder[33] = "";
                    rowOrder[34] = false;

                    rowOrder[35] = true;
                    rowOrder[36] = false;
                    rowOrder[37] = false;
                    rowOrder[38] = 0;
                    rowOrder[39] = "";

                    rowOrder[40] = "";
                    // Stays true unless MapSkus finds a product for this row.
                    rowOrder[41] = true;
                    rowOrder[42] = true;
                    rowOrder[43] = true;
                    rowOrder[44] = "";

                    rowOrder[45] = false;
                    rowOrder[46] = false;
                    rowOrder[47] = "";
                    rowOrder[48] = strNotes;
                    rowOrder[49] = true;

                    rowOrder[50] = 0;
                    rowOrder[51] = i;
                    rowOrder[52] = "";
                    rowOrder[53] = "";
                    rowOrder[54] = 0;

                    rowOrder[55] = 1;
                    // Quantity and unit price are repeated in columns 56 to 58 and 61, besides
                    // columns 3 and 8.
                    rowOrder[56] = dblQuantity;
                    rowOrder[57] = dblUnitPrice;
                    rowOrder[58] = dblUnitPrice;
                    rowOrder[59] = 1;

                    // The unit also goes in column 60, which MapSkus overwrites with the product
                    // code when it finds a match.
                    rowOrder[60] = strUnit;
                    rowOrder[61] = dblQuantity;
                    rowOrder[62] = true;
                    rowOrder[63] = 0;
                    rowOrder[64] = 1;

                    rowOrder[65] = 0;
                    rowOrder[66] = 0;
                    rowOrder[67] = 0;
                    rowOrder[68] = 0;
                    rowOrder[69] = 0;
                    rowOrder[70] = 0;
                    rowOrder[71] = 0;
                    rowOrder[72] = 0;
                    rowOrder[73] = 0;
                    rowOrder[74] = 0;
                    rowOrder[75] = 0;
                    rowOrder[76] = 0;

                    rowOrder[77] = "";
                    rowOrder[78] = "";
                    rowOrder[79] = "";
                    rowOrder[80] = "";
                    rowOrder[81] = "";
                    rowOrder[82] = "";

                    //Add the row to the invoice
                    objQuote.dsQuote.Tables["tblOrder"].Rows.Add(rowOrder);
                    i++;
                }

                return true;
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, MSG_TITLE + ":PE SI", true, true);
                return false;
            }
            finally
            {
                if (memWriter != null)
                {
                    memWriter.Close();
                    memWriter.Dispose();
                }
                if (memStream != null)
                {
                    memStream.Close();
                    memStream.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Dispatches each recognized top-level section. ReadInnerXml returns a section's content
        /// as a string and moves the reader past its end tag, so this loop does not visit that
        /// section's children again. Stops with false at the first section a helper rejects, or
        /// when SRCAPP is not exactly "MSP"; sections handled before that point have already
        /// changed the quote. Each STAIR section adds one row.
        /// </summary>
        private bool ParseTakeoff(string strTakeoffFileName)
        {
            XmlTextReader reader = null;
            string strElementString = "";

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The name is given without extension: ".xml" is appended and the file is read
                // from the WebDownloads folder under the data path.
                reader = new XmlTextReader(m_strDataPathQG + "\\WebDownloads\\" + strTakeoffFileName + ".xml");
                // With no resolver, external resources the document refers to, such as DTDs, are
                // not fetched.
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // Skips the declaration and any leading comments so the loop starts on the root
                // element, which the default branch steps into.
                reader.MoveToContent();

                while (!(reader.EOF))
                {
                    strElementString = "";

                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.Name.ToUpper())
                            {
                                //Ignore this element
                                case "INTDOOR":
                                case "EXTDOOR":
                                case "TRIM":
                                case "HARDWARE":
                                case "LUMBER":
                                case "MISC":                    
                                    reader.Read();
                                    break;

                                //Get the Compatibility Code
                                case "SRCAPP":
                                    strElementString = reader.ReadInnerXml();
                                    // The comparison is exact, so different case or surrounding
                                    // whitespace also fails the import.
                                    if (strElementString != "MSP")
                                    {
                                        return false;
                                    }
                                    break;

                                //Get Job Data
                                case "JOB":
                                    strElementString = reader.ReadInnerXml();
                                    if (!(ParseElement_Job(strElementString)))
                                    {
                                        return false;
                                    }
                                    break;

                                //Get Estimator data
                                case "ESTIMATOR":
                                    strElementString = reader.ReadInnerXml();
                                    if (!(ParseElement_Estimator(strElementString)))
                                    {
                                        return false;
                                    }
                                    break;

                                //Get Customer Data
                                case "CUSTOMER":
                                    strElementString = reader.ReadInnerXml();
                                    if (!(ParseElement_Customer(strElementString)))
                                    {
                                        return false;
                                    }
                                    break;

                                //Get Stair Data
                                case "STAIR":
                                    strElementString = reader.ReadInnerXml();
                                    if (!(ParseElement_SingleItems("Stair", strElementString)))
                                    {
                                        return false;
                                    }
                                    break;

                                // Any other element, including the root, is entered one node deep
                                // so its children are examined in turn.
                                default:
                                    reader.Read();
                                    break;
                            }
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }

                return true;
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, MSG_TITLE + ":SP", true, true);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;

                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Reads the data folder from the registry and falls back to a fixed public documents
        /// folder when the value is null or empty. If the registry read throws, the message is
        /// shown and the path stays unset.
        /// </summary>
        void SetPaths()
        {
            try
            {
                m_strDataPathQG = clsRegistry.ReadRegistry("QG", "DataPath");
                if(String.IsNullOrEmpty(m_strDataPathQG))
                {
                    m_strDataPathQG = @"C:\Users\Public\Documents\Zenvono\QG\";
                }
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, MSG_TITLE + ":SP", true, true);
            }
        }

        /// <summary>
        /// Rebuilds tblOrder in CPhase then ProductSku order, inserting a divider row whenever the
        /// location in column 21 differs from the previous row's. Dividers and items are numbered
        /// together in columns 23 and 51. The table is cleared before reinsertion, so only rows
        /// with RecordID above 0 remain afterwards; if no row qualifies, the table is left
        /// untouched.
        /// </summary>
        private void Sort()
        {
            int i = 1;
            string strLocation = "";
            
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                                
                //Create a clone of the invoice table
                DataTable dtCloneInvoice = objQuote.dsQuote.Tables["tblOrder"].Clone();

                //Sort the invoice on product type & SKU
                m_strExpr = "RecordID > 0";
                m_strSort = "CPhase Asc, ProductSku Asc";

                DataRow[] rowsSort = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr, m_strSort);
                foreach (DataRow r in rowsSort)
                {
                    // Clone copies only the schema, so the sorted rows are gathered in an empty
                    // table before the original is cleared.
                    dtCloneInvoice.ImportRow(r);
                }

                //If there were any rows found that correspond to the criteria
                if (dtCloneInvoice.Rows.Count > 0)
                {
                    //First clear the original table of all rows
                    objQuote.dsQuote.Tables["tblOrder"].Clear();

                    //Put the rows back in the original table
                    foreach (DataRow row in dtCloneInvoice.Rows)
                    {
                        // Only neighbours are compared, and the order is by phase and SKU rather
                        // than location, so one location can get more than one divider. Example:
                        // sorted locations A, A, B give divider 1, items 2 and 3, divider 4, item
                        // 5. strLocation starts empty, so leading items with an empty location get
                        // no divider.
                        string strItemLocation = row[21].ToString();

                        //If this item is not in the same location as the previous item
                        if (strLocation != strItemLocation)
                        {
                            //Insert a divider row for the location
                            DataRow newRow = objQuote.dsQuote.Tables["tblOrder"].NewRow();

                            newRow[0] = "MSP";
                            newRow[1] = "";
                            // The divider carries the location both in its description text and in
                            // column 21, with zero quantity and prices.
                            newRow[2] = "Location: " + strItemLocation;
                            newRow[3] = 0;
                            newRow[4] = 0;
                            newRow[5] = 0;
                            newRow[6] = 0;
                            newRow[7] = "";
                            newRow[8] = 0;
                            newRow[9] = 0;
                            newRow[10] = "";
                            newRow[11] = "Black";
                            newRow[12] = 0;
                            newRow[13] = "MSP";
                            newRow[14] = "";
                            newRow[15] = 0;

                            newRow[16] = 0;
                            newRow[17] = 0;
                            newRow[18] = 0;
                            newRow[19] = 0;
                            newRow[20] = "C";
                            newRow[21] = strItemLocation;
                            // True marks this row as a location divider; item rows carry false
                            // here.
                            newRow[22] = true;
                            newRow[23] = i;
                            newRow[24] = "";

                            newRow[25] = false;
                            newRow[26] = false;
                            newRow[27] = "";
                            newRow[28] = 0;
                            newRow[29] = "";

                            newRow[30] = "";
                            newRow[31] = "";
                            newRow[32] = "";
                            newRow[33] = "";
                            newRow[34] = false;

                            newRow[35] = true;
                            newRow[36] = false;
                            newRow[37] = false;
                            newRow[38] = 0;
                            newRow[39] = "";

                            newRow[40] = "";
                            newRow[41] = true;
                            newRow[42] = true;
                            newRow[43] = true;
                            newRow[44] = "";

                            newRow[45] = false;
                            newRow[46] = false;
                            newRow[47] = "";
                            newRow[48] = "";
                            newRow[49] = true;

                            newRow[50] = 0;
                            newRow[51] = i;
                            newRow[52] = "";
                            newRow[53] = "";
                            newRow[54] = 0;

                            newRow[55] = 1;
                            newRow[56] = 0;
                            newRow[57] = 0;
                            newRow[58] = 0;
                            newRow[59] = 1;

                            newRow[60] = "";
                            newRow[61] = 0;
                            newRow[62] = true;
                            newRow[63] = 0;
                            newRow[64] = 1;

                            newRow[65] = 0;
                            newRow[66] = 0;
                            newRow[67] = 0;
                            newRow[68] = 0;
                            newRow[69] = 0;
                            newRow[70] = 0;
                            newRow[71] = 0;
                            newRow[72] = 0;
                            newRow[73] = 0;
                            newRow[74] = 0;
                            newRow[75] = 0;
                            newRow[76] = 0;

                            newRow[77] = "";
                            newRow[78] = "";
                            newRow[79] = "";
                            newRow[80] = "";
                            newRow[81] = "";
                            newRow[82] = "";

                            //Add the row to the invoice
                            objQuote.dsQuote.Tables["tblOrder"].Rows.Add(newRow);
                            strLocation = strItemLocation;

                            i++;
                        }

                        // The number is written on the clone's row before ImportRow copies it
                        // back, so the copy carries the new sequence.
                        row[23] = i;
                        row[51] = i;
                        objQuote.dsQuote.Tables["tblOrder"].ImportRow(row);

                        i++;
                    }
                }
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, MSG_TITLE + ":Srt", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region "Public Functions"

        /// <summary>
        /// Naming, SKU mapping and sorting run even when parsing failed part way, and they act on
        /// whatever rows were added; the return value reports only the parse result.
        /// </summary>
        public bool OpenTakeoff(string strTakeoffFileName)
        {
            bool blnRetVal = true;
            
            if (!(ParseTakeoff(strTakeoffFileName)))
            {
                blnRetVal = false;
            }

            // The same name that selected the takeoff file is the source of the quote's file name.
            AssignFileName_QG(strTakeoffFileName);
            MapSkus();
            Sort();
            
            return blnRetVal;
        }

        #endregion
    }
}
