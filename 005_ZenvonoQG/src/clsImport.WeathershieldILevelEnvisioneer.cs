/*
 * Reads three kinds of supplier files into the quote's tblImportFile table: an XML project export,
 * a comma-separated level and material list, and a tab-separated estimate whose lines are tagged
 * by record type. Each of the three private methods clears tblImportFile, calls
 * AddCommentRecord_ProjectHeader with a source label, then parses the file and appends one
 * 59-column row per item, plus heading rows where the format has levels or groups. The methods
 * share objQuote (its header fields, dsQuote, objData tax options and pricing helpers) and report
 * problems through objMisc.displayMessage. Each returns true once parsing finishes, even when
 * nothing was imported, and false when any exception was caught; in that case the rows already
 * added stay in the table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using System.IO;

namespace Zenvono.QG
{
    partial class clsImport
    {
        #region Weathershield

        /// <summary>
        /// Loads the whole XML file and makes four XPath passes over it: project header, billing
        /// account, shipping account, then units. Header values go straight onto objQuote. Item
        /// values are collected into the prt* locals while the Units subtree is streamed, and each
        /// closing Item tag turns them into a row. Returns true when parsing completes, or false if
        /// loading, node selection or a number conversion throws.
        /// </summary>
        private bool OpenWeathershield(String FileName)
        {

            // Counter for codes generated for items that have no WSProductCode; it starts at 1, so
            // the first such item is coded NA1.
            int prtCount = 1;
            double prtQty = 0;
            double prtSell = 0, prtDlrCost = 0;
            // Per-item accumulators that keep their defaults until an element overwrites them.
            // Most are reset after each row, so an element missing from one Item falls back to the
            // default instead of taking the previous Item's value; no element sets prtUnit, so it
            // stays EA.
            string prt = "", prtDesc = "", prtUnit = "EA";
            string prtCode = "", prtUnitType = "NA", prtRoom = "NA";
            string val;
            DataRow objDR;
            XmlDocument xmlDoc;
            XmlReader projectReader, soldReader, shipReader, unitReader;
            XmlNodeList nodeList;

            try
            {
                // Clearing first makes each call replace any earlier import instead of appending
                // to it.
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
                AddCommentRecord_ProjectHeader("Weathershield");

                xmlDoc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // refers to.
                xmlDoc.XmlResolver = null;
                // Load opens and closes the file itself, so this method has no stream to dispose
                // in a finally block, unlike the two text importers.
                xmlDoc.Load(FileName);
                // The delivery date is set to today in the current culture's short date format,
                // because no element read below sets it.
                objQuote.QuoteDeliveryDate = System.DateTime.Today.ToShortDateString();

                nodeList = xmlDoc.SelectNodes("//Project"); // get project data

                foreach (XmlNode pnode in nodeList)
                {
                    // An XmlNodeReader walks only this node's subtree, so the names below match at
                    // any depth inside the Project element. If several Project nodes exist, later
                    // values overwrite earlier ones.
                    projectReader = new XmlNodeReader(pnode);

                    while (projectReader.Read())
                    {
                        if (projectReader.NodeType == XmlNodeType.Element)
                        {
                            switch (projectReader.Name)
                            {
                                case "ProjectType":
                                    // ReadString returns the element's text and stops at the first
                                    // markup, normally the element's own end tag, so the next Read
                                    // moves on past it.
                                    objQuote.QuoteStatus = projectReader.ReadString();
                                    break;

                                case "ProjectNumber":
                                    objQuote.QuoteOrderNum = projectReader.ReadString();
                                    break;

                                case "ProjectCreator":
                                    objQuote.QuoteEstimatorName = projectReader.ReadString();
                                    break;

                                case "CreateDate":
                                    objQuote.QuoteCreationDate = projectReader.ReadString();
                                    break;

                                default:
                                    break;}}}}

                // The double slashes let BillingAccount sit at any depth below
                // CustomerInformation, and CustomerInformation at any depth below Project.
                nodeList = xmlDoc.SelectNodes("//Project//CustomerInformation//BillingAccount");

                foreach (XmlNode soldToNode in nodeList)
                {
                    val = "";
                    soldReader = new XmlNodeReader(soldToNode);

                    while (soldReader.Read())
                    {
                        if (soldReader.NodeType == XmlNodeType.Element)
                        {
                            switch (soldReader.Name)
                            {
                                case "AccountNo":
                                    objQuote.QuoteSoldToCustomerID = soldReader.ReadString();
                                    break;

                                case "Name":
                                    objQuote.QuoteSoldToCompanyName = soldReader.ReadString();
                                    break;

                                case "Address1":
                                    objQuote.QuoteSoldToAddress = soldReader.ReadString();
                                    break;

                                case "Address2":
                                    // Address2 is appended to whatever Address1 set, with a space
                                    // between them, and only when it is non-empty. For example,
                                    // '12 Main St' and 'Suite 4' give '12 Main St Suite 4'. This
                                    // depends on Address1 coming first in the node, because an
                                    // Address1 read later would overwrite the combined value.
                                    val = soldReader.ReadString();
                                    if (!String.IsNullOrEmpty(val))
                                        objQuote.QuoteSoldToAddress += " " + val;
                                    break;

                                case "City":
                                    objQuote.QuoteSoldToCity = soldReader.ReadString();
                                    break;

                                case "State":
                                    objQuote.QuoteSoldToState = soldReader.ReadString();
                                    break;

                                case "PostalCode":
                                    objQuote.QuoteSoldToZip = soldReader.ReadString();
                                    break;

                                case "Country":
                                    objQuote.QuoteSoldToCountry = soldReader.ReadString();
                                    break;

                                default:
                                    break; } } } }

                // Same walk as the billing pass, but it fills the ship-to fields.
                nodeList = xmlDoc.SelectNodes("//Project//CustomerInformation//ShippingAccount");

                foreach (XmlNode shipToNode in nodeList)
                {
                    val = "";
                    shipReader = new XmlNodeReader(shipToNode);
                    while (shipReader.Read())
                    {
                        if (shipReader.NodeType == XmlNodeType.Element)
                        {
                            switch (shipReader.Name)
                            {
                                case "AccountNo":
                                    objQuote.QuoteShipToCustomerID = shipReader.ReadString();
                                    break;

                                case "Name":
                                    objQuote.QuoteShipToCompanyName = shipReader.ReadString();
                                    break;

                                case "Address1":
                                    objQuote.QuoteShipToAddress = shipReader.ReadString();
                                    break;

                                case "Address2":
                                    // Appended to the ship-to address under the same ordering rule
                                    // as Address2 in the billing pass.
                                    val = shipReader.ReadString();
                                    if (!String.IsNullOrEmpty(val))
                                        objQuote.QuoteShipToAddress += " " + val;
                                    break;

                                case "City":
                                    objQuote.QuoteShipToCity = shipReader.ReadString();
                                    break;

                                case "State":
                                    objQuote.QuoteShipToState = shipReader.ReadString();
                                    break;

                                case "PostalCode":
                                    objQuote.QuoteShipToZip = shipReader.ReadString();
                                    break;

                                case "Country":
                                    objQuote.QuoteShipToCountry = shipReader.ReadString();
                                    break;

                                default:
                                    break;}}}}

                // Each Units node is read as one stream. Child elements fill the accumulators, and
                // a row is written when the reader reaches an Item end tag; XML nesting ensures an
                // Item's children are read before that tag.
                nodeList = xmlDoc.SelectNodes("//Project//Units");

                foreach (XmlNode unitListNode in nodeList)
                {
                    val = "";
                    unitReader = new XmlNodeReader(unitListNode);
                    while (unitReader.Read())
                    {
                        if (unitReader.NodeType == XmlNodeType.Element)
                        {
                            switch (unitReader.Name)
                            {
                                case "DealerNetPrice":
                                    val = unitReader.ReadString();
                                    prtDlrCost = Convert.ToDouble(val);
                                    break;

                                case "PONumber":
                                    // PONumber sets a quote-level field, so when items carry
                                    // different numbers the last one read wins.
                                    objQuote.QuotePO = unitReader.ReadString();
                                    break;

                                case "ProductDescription":
                                    prtDesc = unitReader.ReadString();
                                    break;

                                case "Quantity":
                                    val = unitReader.ReadString();
                                    // Parsed the same way as DealerNetPrice, and it fails the
                                    // import in the same way.
                                    prtQty = Convert.ToDouble(val);
                                    break;

                                case "Room Location":
                                    prtRoom = unitReader.ReadString();
                                    break;

                                case "SellPrice":
                                    val = unitReader.ReadString();
                                    prtSell = Convert.ToDouble(val);
                                    break;

                                case "UnitType":
                                    prtUnitType = unitReader.ReadString();
                                    break;

                                case "WSProductCode":
                                    // An empty code leaves prt empty, and the Item end then
                                    // generates an NA code.
                                    prt = unitReader.ReadString();
                                    break;

                                default:
                                    break;}}

                        // Checked in the same loop pass after the element switch. After ReadString
                        // the reader sits on a child's end tag, whose name is not Item, so only
                        // the real closing Item tag reaches the case below.
                        if (unitReader.NodeType == XmlNodeType.EndElement)
                        {
                            switch (unitReader.Name)
                            {
                                case "Item":
                                    if (String.IsNullOrEmpty(prt))
                                    {
                                        // The counter goes up only for items that lack a
                                        // WSProductCode. Codes are handed out in file order as
                                        // NA1, NA2, NA3 and so on.
                                        prtCode = "NA" + prtCount;
                                        prtCount++;
                                    }
                                    else
                                        prtCode = prt;

                                    // A blank element that is present gives an empty string, which
                                    // is replaced with NA so these columns are never empty.
                                    if (String.IsNullOrEmpty(prtRoom))
                                        prtRoom = "NA";

                                    if (String.IsNullOrEmpty(prtUnitType))
                                        prtUnitType = "NA";

                                    // Margin and markup are both derived by objQuote from the same
                                    // cost and sell price, which keeps columns 3 and 4 in line
                                    // with columns 2 and 5.
                                    double prtMargin = objQuote.calculateMargin(prtDlrCost, prtSell); 
                                    double prtMarkup = objQuote.calculateMarkup(prtDlrCost, prtSell);

                                    // Columns are set by position, so the table must have at least
                                    // 59 columns in the order all three importers use. Here 0 is
                                    // the code, 1 the description, 2 the dealer cost, 3 the
                                    // margin, 4 the markup, 5 the sell price, 6 the unit and 7 the
                                    // quantity.
                                    objDR = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                                    objDR[0] = prtCode;
                                    objDR[1] = prtDesc;
                                    objDR[2] = prtDlrCost;
                                    objDR[3] = prtMargin;
                                    objDR[4] = prtMarkup;
                                    objDR[5] = prtSell;
                                    objDR[6] = prtUnit;
                                    objDR[7] = prtQty;
                                    // Extended total: for example, a quantity of 3 at a sell price
                                    // of 150.00 gives 450.00.
                                    objDR[8] = prtSell * prtQty;
                                    objDR[9] = "NA";
                                    objDR[10] = "Wausau";
                                    objDR[11] = "";
                                    objDR[12] = 0;
                                    objDR[13] = 0;
                                    objDR[14] = 0;
                                    objDR[15] = 0;
                                    objDR[16] = 1;
                                    // Room location goes in column 17, the same column that holds
                                    // the level or group name in the other importers.
                                    objDR[17] = prtRoom;
                                    objDR[18] = false;
                                    objDR[19] = "";
                                    objDR[20] = "";
                                    objDR[21] = "";
                                    objDR[22] = "";
                                    objDR[23] = false;
                                    objDR[24] = "";
                                    objDR[25] = "";
                                    objDR[26] = false;
                                    objDR[27] = "";
                                    // The tax flags come from the quote's current options rather
                                    // than from the file, so every imported item takes the active
                                    // tax settings.
                                    objDR[28] = objQuote.objData.OptionApplyTax1RateYN;
                                    objDR[29] = objQuote.objData.OptionApplyTax2RateYN;
                                    objDR[30] = prtUnitType;
                                    objDR[31] = objQuote.objData.OptionApplyTax3RateYN;
                                    objDR[32] = 0;
                                    objDR[33] = "";
                                    objDR[34] = "";
                                    // Dealer cost is repeated in columns 35, 36 and 40, and the
                                    // unit and quantity are repeated in columns 37 and 38.
                                    objDR[35] = prtDlrCost;
                                    objDR[36] = prtDlrCost;
                                    objDR[37] = prtUnit;
                                    objDR[38] = prtQty;
                                    objDR[39] = true;
                                    objDR[40] = prtDlrCost;
                                    objDR[41] = 1;
                                    objDR[42] = 0;
                                    objDR[43] = 0;
                                    objDR[44] = 0;
                                    objDR[45] = 0;
                                    objDR[46] = 0;
                                    objDR[47] = 0;
                                    objDR[48] = 0;
                                    objDR[49] = 0;
                                    objDR[50] = 0;
                                    objDR[51] = 0;
                                    objDR[52] = 0;
                                    objDR[53] = "";
                                    objDR[54] = "";
                                    objDR[55] = "";
                                    objDR[56] = "";
                                    objDR[57] = "";
                                    objDR[58] = "";

                                    objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objDR);

                                    // Clears the item values before the next Item is read.
                                    // prtCount is not reset, so generated codes keep counting up
                                    // across the file.
                                    prtQty = 0;
                                    prtDlrCost = 0;
                                    prtSell = 0;
                                    prt = "";
                                    prtDesc = "";
                                    prtUnit = "EA";
                                    prtCode = "";
                                    prtUnitType = "NA";
                                    break;
                        }}}}

                // An empty table is reported with a message, but the method still returns true.
                if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
                {
                    strMsg = FileName + " contained NO records to Import";
                    objMisc.displayMessage(strMsg, "C_Import:WS", false, true);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, from loading the XML to converting a number, is shown through
                // displayMessage and returned as false.
                objMisc.displayMessage(ex.Message, "C_Import:WS", true, true);
                return false; }}

        #endregion

        #region iLevel

        /// <summary>
        /// Reads a comma-separated text file line by line. Lines that start with a known metadata
        /// prefix are ignored. A 'Level Name:' line adds a heading row and sets the level used by
        /// the item rows after it. Any other line is split, and when its first field is non-empty
        /// it becomes an item row with a quantity but no price.
        /// </summary>
        private bool OpenILevel(String FileName)
        {
            bool skipLine = false;
            int lineCount = 0;
            string line;
            // The current level name, written into column 17 of each item row. It is NA until the
            // first Level Name line.
            string _strCharacter = "NA";
            string val = "";
            char[] paramDelimiters = new char[] { ',' };
            FileStream fileStream = null;
            StreamReader streamReader = null;

            DataRow objDR;
            int i;
            char lv;
            string strOutput;
            double dQuantity, dWidthIn, dHeightIn, dPriceIn, dLengthIn;
            string prtCode;
            string pDesc;
            string prtUnitType;

            try
            {
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
                AddCommentRecord_ProjectHeader("iLevel");

                // FileShare.ReadWrite lets the file be opened even while another process has it
                // open for reading or writing.
                fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // UTF-8 is the fallback encoding; this StreamReader constructor still detects a
                // byte-order mark if the file has one.
                streamReader = new StreamReader(fileStream, Encoding.UTF8);

                line = streamReader.ReadLine();

                while (line != null)
                {
                    // Only one blank line is skipped here. A second blank line in a row falls
                    // through and is split as data, and its empty first field means no row is
                    // written.
                    if (line.Length == 0)
                    {
                        line = streamReader.ReadLine();
                        if (line == null) { break; }
                    }

                    // Metadata lines are marked as not to be parsed. skipLine is true for every
                    // other line, which means the line is treated as an item.
                    if (line.StartsWith("Job Name:")
                        || line.StartsWith("Operator Name:") || line.StartsWith("TJ-Xpert version Code:")
                        || line.StartsWith("File Format Version:") || line.StartsWith("Date:") || line.StartsWith("EOF"))
                    {
                        skipLine = false;
                    }
                    else { skipLine = true; }

                    // Level Name lines are turned back into non-item lines and produce a heading
                    // row instead.
                    if (line.StartsWith("Level Name:"))
                    {
                        skipLine = false;
                        i = -1;
                        lv = ':';
                        strOutput = "";
                        strOutput = line;
                        // The level name is the text after the last colon, trimmed. For example,
                        // 'Level Name: First Floor ' gives 'First Floor', while 'Level Name: A:B'
                        // gives 'B'.
                        i = strOutput.LastIndexOf(lv);
                        if (i > -1)
                            strOutput = strOutput.Remove(0, i + 1);

                        strOutput = strOutput.Trim();
                        _strCharacter = strOutput;

                        // Heading row: the description and column 17 both carry the level name,
                        // column 18 is true (it is false on item rows), the numbers are zero, and
                        // column 33 holds a fixed literal.
                        objDR = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                        objDR[0] = "";
                        objDR[1] = strOutput;
                        objDR[2] = 0;
                        objDR[3] = 0;
                        objDR[4] = 0;
                        objDR[5] = 0;
                        objDR[6] = "";
                        objDR[7] = 0;
                        objDR[8] = 0;
                        objDR[9] = "";
                        objDR[10] = "iLevel";
                        objDR[11] = "iLevel";
                        objDR[12] = 0;
                        objDR[13] = 0;
                        objDR[14] = 0;
                        objDR[15] = 0;
                        objDR[16] = "";
                        objDR[17] = _strCharacter;
                        objDR[18] = true;
                        objDR[19] = "";
                        objDR[20] = "";
                        objDR[21] = "";
                        objDR[22] = "";
                        objDR[23] = false;
                        objDR[24] = "";
                        objDR[25] = "";
                        objDR[26] = false;
                        objDR[27] = "";
                        objDR[28] = false;
                        objDR[29] = false;
                        objDR[30] = "";
                        objDR[31] = false;
                        objDR[32] = 0;
                        objDR[33] = "CPhase";
                        objDR[34] = "";
                        objDR[35] = 0;
                        objDR[36] = 0;
                        objDR[37] = "";
                        objDR[38] = 0;
                        objDR[39] = false;
                        objDR[40] = 0;
                        objDR[41] = 1;
                        objDR[42] = 0;
                        objDR[43] = 0;
                        objDR[44] = 0;
                        objDR[45] = 0;
                        objDR[46] = 0;
                        objDR[47] = 0;
                        objDR[48] = 0;
                        objDR[49] = 0;
                        objDR[50] = 0;
                        objDR[51] = 0;
                        objDR[52] = 0;
                        objDR[53] = "";
                        objDR[54] = "";
                        objDR[55] = "";
                        objDR[56] = "";
                        objDR[57] = "";
                        objDR[58] = "";
                        objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objDR);
                    }

                    // Every field starts at its default on each line. Price, width, height and
                    // length stay zero because no field of the line fills them.
                    if (skipLine)
                    {
                        dQuantity = 0;
                        dWidthIn = 0;
                        dHeightIn = 0;
                        dPriceIn = 0;
                        dLengthIn = 0;
                        prtCode = "";
                        pDesc = "";
                        prtUnitType = "EA";

                        // Fields are split at every comma with no handling of quotes, so positions
                        // shift if a value contains a comma. Fields past index 3 are ignored.
                        String[] elements = line.Split(paramDelimiters);
                        for (i = 0; i <= (elements.GetUpperBound(0)); i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    val = elements[i];
                                    prtCode = val;
                                    break;

                                case 1:
                                    val = elements[i];
                                    pDesc = val;
                                    break;

                                case 2:
                                    val = elements[i];
                                    // A length field of exactly -1 is left out. Otherwise it is
                                    // appended: for example, description '2x10' with length '16'
                                    // gives '2x10, Length: 16Ft'.
                                    if (val != "-1")
                                        pDesc = pDesc + ", Length: " + val+"Ft";
                                    break;

                                case 3:
                                    val = elements[i];
                                    val = val.Trim();
                                    // A blank quantity, or one flagged by
                                    // objMisc.testForNonNumericCharacters, becomes 0. Anything
                                    // else goes to Double.Parse in the current culture, which
                                    // throws if the text still cannot be parsed and so ends the
                                    // import.
                                    if (val.Length == 0)
                                        dQuantity = 0;
                                    else if (objMisc.testForNonNumericCharacters(val, true, false))
                                        dQuantity = 0;
                                    else
                                        dQuantity = Double.Parse(val);
                                    break; }
                        }

                        lineCount++;
                        // A line with an empty first field, such as a blank line or one that
                        // starts with a comma, produces no row.
                        if (prtCode.Length > 0)
                        {
                            // Covers a Level Name line whose text after the colon was blank.
                            if (_strCharacter.Length == 0)
                                _strCharacter = "NA";

                            objDR = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                            objDR[0] = prtCode;
                            objDR[1] = pDesc;
                            objDR[2] = dWidthIn;
                            objDR[3] = dHeightIn;
                            objDR[4] = dLengthIn;
                            objDR[5] = dPriceIn;
                            objDR[6] = prtUnitType;
                            objDR[7] = dQuantity;
                            // Always 0 here, because dPriceIn is never set from the file.
                            objDR[8] = dPriceIn * dQuantity;
                            objDR[9] = "NA";
                            objDR[10] = "iLevel";
                            objDR[11] = "iLevel";
                            objDR[12] = 0;
                            objDR[13] = 0;
                            objDR[14] = 0;
                            objDR[15] = 0;
                            // The price level comes from objQuote.setPriceLevel, given the code
                            // and a zero price.
                            objDR[16] = objQuote.setPriceLevel(prtCode, dPriceIn);
                            objDR[17] = _strCharacter;
                            objDR[18] = false;
                            objDR[19] = "";
                            objDR[20] = "";
                            objDR[21] = "";
                            objDR[22] = "";
                            objDR[23] = false;
                            objDR[24] = "";
                            objDR[25] = "";
                            objDR[26] = false;
                            objDR[27] = "";
                            objDR[28] = objQuote.objData.OptionApplyTax1RateYN;
                            objDR[29] = objQuote.objData.OptionApplyTax2RateYN;
                            objDR[30] = "NA";
                            objDR[31] = objQuote.objData.OptionApplyTax3RateYN;
                            objDR[32] = 0;
                            objDR[33] = "";
                            objDR[34] = "";
                            objDR[35] = dWidthIn;
                            objDR[36] = dWidthIn;
                            objDR[37] = prtUnitType;
                            objDR[38] = dQuantity;
                            objDR[39] = true;
                            objDR[40] = dWidthIn;
                            objDR[41] = 1;
                            objDR[42] = 0;
                            objDR[43] = 0;
                            objDR[44] = 0;
                            objDR[45] = 0;
                            objDR[46] = 0;
                            objDR[47] = 0;
                            objDR[48] = 0;
                            objDR[49] = 0;
                            objDR[50] = 0;
                            objDR[51] = 0;
                            objDR[52] = 0;
                            objDR[53] = "";
                            objDR[54] = "";
                            objDR[55] = "";
                            objDR[56] = "";
                            objDR[57] = "";
                            objDR[58] = "";
                            objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objDR);
                        }
                    }
                    // Reading the next line at the end of the loop moves every path, including the
                    // blank-line skip above, forward one line.
                    line = streamReader.ReadLine();
                }

                // Level heading rows count too, so a file that has only Level Name lines does not
                // show this message.
                if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
                {
                    strMsg = FileName + " contained NO Products to Import";
                    objMisc.displayMessage(strMsg, "C_Import:iLevel", false, true);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Parse, read or open failures are shown and returned as false; the finally block
                // still runs.
                objMisc.displayMessage(ex.Message, "C_Import:iLevel", true, true);
                return false; }
            finally
            {
                // Both closes run whether parsing succeeded or threw.
                if (fileStream != null)
                    fileStream.Close();

                if (streamReader != null)
                    streamReader.Close();
            } }

        #endregion

        #region Envisioneer

        /// <summary>
        /// Reads a tab-separated estimate whose lines are tagged by prefix: 1* sets the sold-to
        /// customer ID, 2* starts a group and adds a heading row, 3* adds an item row, and other
        /// lines are ignored. An item SKU is looked up first through a description mapping and then
        /// in tblProducts, and otherwise through a second mapping. A product found in tblProducts
        /// supplies the description, cost, retail and an optional quantity conversion. An unmatched
        /// item with a price gets its retail from the default margin instead. The group name
        /// carries over from a 2* line to the 3* lines that follow it.
        /// </summary>
        private bool OpenEnvisioneer(String FileName)
        {
            bool skipLine;
            // Incremented after each 3* line and used for generated SKUs, so blank SKUs become
            // NA0, NA1 and so on through the file.
            int prtGroupID = 0;
            double lineCount = 0;
            double defMarkup = 0;
            double dMarkup = 0;
            string line;

            string val = "";
            // Source label used for the mapping and unit-conversion lookups and for column 10.
            string dsMappedApp = "Envisioneer";
            string dsGrpName = "";
            string dsGrpCode = "";

            char[] paramDelimiters = new char[] { '\t' };

            FileStream fileStream = null;
            StreamReader streamReader = null;
            DataRow[] _drProducts;
            DataRow[] foundUnitConvRows;
            DataRow objDR;

            int i;
            int _lineItemCount;
            double dQuantity, dRetail, dPriceIn;
            string dsProdSku, dsSku, pDesc, dUnitType;
            string dsLineGrpName, dsItemType, dsSkuDescr;
            bool blnPriceNotSet;
            double ExtendQty, dProdTot;
            string lsNote1, dsMappedSoSku;

            try
            {
                defMarkup = objQuote.objData.DefaultMarginRate;
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();

                // Only for this calling and source pair is QuoteFileName replaced with the
                // formatted input file name, prefixed with ENV_.
                if (objQuote.QuoteCallingApp.ToUpper() == "LUXPEDITER" && objQuote.QuoteSourceApp.ToUpper() == "ENVISIONEER")
                {
                    objQuote.QuoteFileName = objMisc.formatFileName(FileName, true, true);
                    objQuote.QuoteFileName = "ENV_" + objQuote.QuoteFileName;
                }
                fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                streamReader = new StreamReader(fileStream, Encoding.UTF8);

                line = streamReader.ReadLine();
                // The first line is read only to choose the header label: an exact match with this
                // literal gives one label, and anything else gives dsMappedApp.
                if (line == "*Envisioneer")
                {
                    AddCommentRecord_ProjectHeader("CADSOFT");
                }
                else
                {
                    AddCommentRecord_ProjectHeader(dsMappedApp);
                }

                //Skip first Record
                line = streamReader.ReadLine();

                while (line != null)
                {
                    // As in the comma-separated importer, a single blank line is skipped. A
                    // further blank line matches no prefix and is ignored.
                    if (String.IsNullOrEmpty(line))
                    {
                        line = streamReader.ReadLine();
                        if (line == null)
                        {
                            break;
                        }
                    }

                    // Only field 1 of a 1* line is used; it becomes the sold-to customer ID.
                    if (line.StartsWith("1*"))
                    {
                        String[] elements = line.Split(paramDelimiters);
                        for (i = 0; i <= (elements.GetUpperBound(0)); i++)
                        {
                            switch (i)
                            {
                                case 1:
                                    val = elements[i];
                                    objQuote.QuoteSoldToCustomerID = val;
                                    break;

                                case 2:
                                    val = elements[i];
                                    break;
                            }
                        }
                    }

                    // Reset on every line. It ends at 2 after a 3* line and stays 1 otherwise,
                    // which matters only for the NA SKU given to heading rows below.
                    _lineItemCount = 1;

                    if (line.StartsWith("2*") || line.StartsWith("3*"))
                    {
                        skipLine = false;
                        dQuantity = 0;
                        dPriceIn = 0;
                        dRetail = 0;
                        dMarkup = 0;
                        dProdTot = 0;
                        dsSku = "";
                        pDesc = "";
                        dUnitType = "NA";
                        dsLineGrpName = "NA";
                        lsNote1 = "NA";
                        dsItemType = "NA";
                        dsSkuDescr = "";
                        dsGrpCode = "";
                        // Restored on every line because a product match below overwrites
                        // defMarkup with that product's margin, which must not carry into the next
                        // line.
                        defMarkup = objQuote.objData.DefaultMarginRate;

                        if (line.StartsWith("2*"))
                        {
                            // skipLine true marks the row written below as a group heading; it
                            // goes to column 18.
                            skipLine = true;
                            //Primary Group
                            String[] elements = line.Split(paramDelimiters);
                            for (i = 0; i <= (elements.GetUpperBound(0)); i++)
                            {
                                switch (i)
                                {
                                    case 1:
                                        val = elements[i];
                                        pDesc = val;

                                        if (String.IsNullOrEmpty(pDesc))
                                            pDesc = "No Primary Group";

                                        dsLineGrpName = pDesc;
                                        // dsGrpName is declared outside the loop and never
                                        // cleared, so every later 3* row gets this group name in
                                        // column 25 until the next 2* line.
                                        dsGrpName = pDesc;
                                        // PGCR is set only on heading rows. Item rows get an empty
                                        // group code because dsGrpCode is cleared for every 2* or
                                        // 3* line.
                                        dsGrpCode = "PGCR";
                                        break;
                                }
                            }
                        }

                        if (line.StartsWith("3*"))
                        {
                            skipLine = false;
                            String[] elements = line.Split(paramDelimiters);
                            for (i = 0; i <= (elements.GetUpperBound(0)); i++)
                            {
                                //3 Line Key
                                switch (i)
                                {
                                    case 1:
                                        val = elements[i];
                                        dsSku = val;
                                        // The SKU is kept untrimmed unless it is blank after
                                        // trimming. A blank SKU becomes NA plus the running
                                        // prtGroupID, for example NA0 on the first item line, so
                                        // an item line never reaches the mapping step with an
                                        // empty SKU.
                                        val = val.Trim();
                                        if (val.Length == 0)
                                        {
                                            dsSku = val;
                                        }
                                        if (dsSku.Length == 0)
                                        {
                                            dsSku = "NA" + prtGroupID;
                                        }
                                        break;

                                    case 2:
                                        val = elements[i];
                                        pDesc = val;
                                        break;

                                    case 3:
                                        val = elements[i];
                                        if (val.Length > 0)
                                        {
                                            // Column 30 gets the item type, or NA when the field
                                            // is empty.
                                            dsItemType = val;
                                        }
                                        break;

                                    case 4:
                                        val = elements[i];
                                        val = val.Trim();
                                        if (val.Length == 0)
                                        {
                                            dQuantity = 0;
                                        }
                                        else if (objMisc.testForNonNumericCharacters(val, true, false))
                                        {
                                            dQuantity = 0;
                                        }
                                        else
                                        {
                                            dQuantity = Double.Parse(val);
                                        }
                                        break;

                                    case 5:
                                        val = elements[i];
                                        dUnitType = val;
                                        break;

                                    case 6:
                                        val = elements[i];
                                        // The price text first goes through
                                        // objMisc.checkPriceStringForDecimal and is then checked
                                        // like the quantity; a blank or rejected price becomes 0.
                                        val = objMisc.checkPriceStringForDecimal(val, false);
                                        if (val.Length == 0)
                                        {
                                            dPriceIn = 0;
                                        }
                                        else if (objMisc.testForNonNumericCharacters(val, true, false))
                                        {
                                            dPriceIn = 0;
                                        }
                                        else
                                        {
                                            dPriceIn = Double.Parse(val);
                                        }
                                        break;

                                    case 7:
                                        val = elements[i];
                                        if (val.Length > 0)
                                        {
                                            lsNote1 = val;
                                        }
                                        break;

                                    case 8:
                                        val = elements[i];
                                        if (val.Length > 0)
                                        {
                                            // A non-empty field 8 replaces the line group name
                                            // written to column 17. A 2* heading uses its own
                                            // description there instead.
                                            dsLineGrpName = val;
                                        }
                                        break;

                                    default:
                                        break; }}
                            // prtGroupID goes up even when the line had its own SKU, so generated
                            // numbers follow item line positions.
                            _lineItemCount++;
                            prtGroupID++;
                        }

                        blnPriceNotSet = true;
                        // ExtendQty starts as the file quantity and changes only if a unit
                        // conversion applies. Column 7 keeps the original quantity and column 38
                        // the converted one.
                        ExtendQty = dQuantity;
                        // Column 37 defaults to the unit type and is replaced by column 2 of the
                        // product row on a match.
                        dsProdSku = dUnitType;

                        if (String.IsNullOrEmpty(dsSku))
                        {
                            // Only 2* headings reach here with an empty SKU, and _lineItemCount is
                            // still 1 for them, so every heading row gets NA1.
                            dsSku = "NA" + _lineItemCount;
                        }
                        else
                        {
                            //Look for Product in Mapping
                            dsSkuDescr = VerifyMappedSku(dsSku, "Envisioneer");
                        }

                        // Empty when the description mapping found nothing, and always empty for
                        // heading rows, where no lookup was made and dsSkuDescr was cleared.
                        if (String.IsNullOrEmpty(dsSkuDescr))
                        {
                            // The second mapping may replace the SKU. A hit clears blnPriceNotSet
                            // even though no price is loaded here.
                            dsMappedSoSku = VerifyMappedSku_SO(dsSku, "CadSoft");
                            if (!String.IsNullOrEmpty(dsMappedSoSku))
                            {
                                dsSku = dsMappedSoSku;
                                blnPriceNotSet = false;
                            }

                            // An unmatched item with a price gets its retail from cost and the
                            // default margin, then its markup from cost and that retail. With no
                            // price, retail and markup stay 0.
                            if (dPriceIn > 0)
                            {
                                //PriceBooth master product, so fill in all price HOLDER fields
                                dRetail = objQuote.calculateRetail(dPriceIn, defMarkup, true);    //Set Retail
                                dMarkup = objQuote.calculateMarkup(dPriceIn, dRetail);                //Set Markup
                            }
                        }
                        else
                        {
                            // The mapped description is passed through objMisc.format_string and
                            // then used as the SKU to look up.
                            dsSkuDescr = objMisc.format_string(dsSkuDescr, 1);
                            //Rerieve Product Information from PriceBooth
                            strExpr = "Sku = '" + dsSkuDescr.Replace("'", "''") + "'";
                            _drProducts = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
                            // If more than one product row matches, each pass overwrites the
                            // values, so the last row wins. If none match, the file values stay
                            // and blnPriceNotSet remains true.
                            foreach (DataRow drProducts in _drProducts)
                            {
                                dsSku = dsSkuDescr;
                                pDesc = drProducts[1].ToString();
                                dsProdSku = drProducts[2].ToString();
                                // These direct casts to Double throw if the columns hold DBNull or
                                // another type, which ends the import.
                                dPriceIn = (Double)drProducts[4];
                                dRetail = (Double)drProducts[5];

                                //Set unit of measure conversion and check / change  Quantity units
                                strExpr = "UserSku = '" + dsSkuDescr.Replace("'", "''")
                                    + "' AND MappedApp = '" + dsMappedApp + "'";
                                foundUnitConvRows = objQuote.objData.dsData.Tables["tblUnitConversion"].Select(strExpr);

                                // A conversion row for this SKU and source makes RECALCULATE_PQTY
                                // rescale the quantity.
                                if (foundUnitConvRows.Length > 0)
                                {
                                    //Set Quantity Conversion
                                    ExtendQty = objQuote.RECALCULATE_PQTY(dsSkuDescr, dsMappedApp, dQuantity);
                                }

                                if (dPriceIn > 0)
                                {
                                    //PriceBooth master product, so fill in all HOLDER price fields
                                    dMarkup = objQuote.calculateMarkup(dPriceIn, dRetail);    //Set Markup
                                    // defMarkup now holds this product's margin, and that value is
                                    // what goes into column 3.
                                    defMarkup = objQuote.calculateMargin(dPriceIn, dRetail); //Set Margin
                                }
                                blnPriceNotSet = false;
                            }
                        }
                        // The total is calculated by objQuote from the possibly converted quantity
                        // and the retail price, not from the cost.
                        dProdTot = objQuote.calculateProductTotal(ExtendQty, dRetail, lineCount);

                        objDR = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                        objDR[0] = dsSku;
                        objDR[1] = pDesc;
                        objDR[2] = dPriceIn;
                        // Column 3 gets either the default margin rate or the matched product's
                        // margin.
                        objDR[3] = defMarkup;
                        objDR[4] = dMarkup;
                        objDR[5] = dRetail;
                        objDR[6] = dUnitType;
                        objDR[7] = dQuantity;
                        objDR[8] = dProdTot;
                        objDR[9] = lsNote1;
                        objDR[10] = dsMappedApp;
                        objDR[11] = "";
                        objDR[12] = 0;
                        objDR[13] = 0;
                        objDR[14] = 0;
                        objDR[15] = 0;
                        objDR[16] = objQuote.setPriceLevel(dsSku, dRetail);
                        objDR[17] = dsLineGrpName;
                        // True on 2* heading rows and false on item rows.
                        objDR[18] = skipLine;
                        objDR[19] = dsGrpCode;
                        objDR[20] = "";
                        objDR[21] = "";
                        objDR[22] = "";
                        // True when neither the product table nor the second mapping supplied the
                        // item.
                        objDR[23] = blnPriceNotSet;
                        objDR[24] = "";
                        objDR[25] = dsGrpName;
                        objDR[26] = false;
                        objDR[27] = "";
                        objDR[28] = objQuote.objData.OptionApplyTax1RateYN;
                        objDR[29] = objQuote.objData.OptionApplyTax2RateYN;
                        objDR[30] = dsItemType;
                        objDR[31] = objQuote.objData.OptionApplyTax3RateYN;
                        objDR[32] = lineCount;
                        if (skipLine)
                        {
                            objDR[33] = "";
                            objDR[34] = "";
                        }
                        else
                        {
                            objDR[33] = "";
                            objDR[34] = "";
                        }
                        objDR[35] = dPriceIn;
                        objDR[36] = dPriceIn;
                        objDR[37] = dsProdSku;
                        objDR[38] = ExtendQty;
                        objDR[39] = true;
                        objDR[40] = dPriceIn;
                        objDR[41] = 1;
                        objDR[42] = 0;
                        objDR[43] = 0;
                        objDR[44] = 0;
                        objDR[45] = 0;
                        objDR[46] = 0;
                        objDR[47] = 0;
                        objDR[48] = 0;
                        objDR[49] = 0;
                        objDR[50] = 0;
                        objDR[51] = 0;
                        objDR[52] = 0;
                        objDR[53] = "";
                        objDR[54] = "";
                        objDR[55] = "";
                        objDR[56] = "";
                        objDR[57] = "";
                        objDR[58] = "";
                        // Heading and item rows are added in file order, so each group heading
                        // comes before its items in the table.
                        objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objDR);
                    }
                    line = streamReader.ReadLine();
                }

                // Heading rows count as well, so a file that has only 2* lines does not show this
                // message.
                if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
                {
                    strMsg = FileName + " contained NO Products to Import";
                    objMisc.displayMessage(strMsg, "C_Import:Envisioneer", false, true);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a bad number or an unexpected product column type, is
                // shown and returned as false; rows added before it remain.
                objMisc.displayMessage(ex.Message, "C_Import:Envisioneer", true, true);
                return false;
            }
            finally
            {
                // Runs on both success and failure, so the file is released either way.
                if (fileStream != null)
                    fileStream.Close();

                if (streamReader != null)
                    streamReader.Close();
            }
        }
        #endregion

    }
}
