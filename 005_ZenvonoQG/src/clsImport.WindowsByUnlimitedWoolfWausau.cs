/*
 * Reads three vendor quote exports into objQuote.dsQuote's tblImportFile table. Two are
 * comma-separated text files parsed line by line; the third is an XML order document read element
 * by element. Each method clears the table, calls AddCommentRecord_ProjectHeader with the vendor
 * label, copies quote-level values such as sold-to name, quote name and order number onto
 * objQuote, and then adds one row per accepted item, filling its 59 columns by position. Margin
 * and markup come from objQuote.calculateMargin and calculateMarkup using unit cost and price, and
 * the three tax flags come from objQuote.objData. Each method returns true once reading finishes,
 * even when no rows were added, and returns false after showing the message of any exception.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Data;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace Zenvono.QG
{
	internal partial class clsImport
    {

        /// <summary>
        /// Treats the first line read as the header, whatever its content, and every later line as
        /// an item. Items are added only when their first column is non-empty. It returns false
        /// only if an exception is raised, and any rows added before the failure stay in the table.
        /// </summary>
        private bool OpenWindowsByUnlimited(string FileName)
        {
            // The split is a plain comma split that ignores quotes, so a quoted value containing a
            // comma spreads over several indexes. The sold-to name columns 7 and 8 and the detail
            // columns rely on that.
            char[] separators = new char[1];
            separators[0] = ',';
            FileStream fileStream = null;
            StreamReader streamReader = null;
            bool isHeaderLine = true;
            bool isProductLine = true;
            string line;
            string field = "";
            bool result;

            try
            {
                // Clearing first means the table holds only this file's rows. A file that fails
                // partway still leaves the rows added up to that point.
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
                AddCommentRecord_ProjectHeader("Windows By Unlimited");
                // FileShare.ReadWrite lets the file be opened even while another program still has
                // it open for writing.
                fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                streamReader = new StreamReader(fileStream, Encoding.UTF8);
                // This is a read-ahead loop: the next line is read at the bottom of the body, and
                // ReadLine returns null at the end of the stream, which ends the loop.
                line = streamReader.ReadLine();
                while (line != null)
                {
                    // Reset for every line; only the header branch below turns it off, so every
                    // line after the first is parsed as an item.
                    isProductLine = true;
                    if (isHeaderLine)
                    {
                        // Only indexes 4, 6, 7 and 8 are used. If the header has fewer fields, the
                        // loop simply stops early and the matching quote properties are left
                        // unchanged.
                        string[] headerFields = line.Split(separators);
                        for (int i = 0; i <= headerFields.GetUpperBound(0); i++)
                        {
                            switch (i)
                            {
                                case 4:
                                    field = headerFields[i];
                                    objQuote.QuoteSoldToCompanyName = objMisc.RemoveDoubleQuotes_BeginAndEnd(field);
                                    break;
                                case 6:
                                    field = headerFields[i];
                                    objQuote.Quote_Name = objMisc.RemoveDoubleQuotes_BeginAndEnd(field);
                                    break;
                                // A quoted "Last, First" value splits into index 7 as "Last (with
                                // the opening quote) and index 8 as  First" (with the closing
                                // quote). Each half is kept only if it carries its quote, and the
                                // leading space before the first name is not removed.
                                case 7:
                                    field = headerFields[i];
                                    if (field.StartsWith("\""))
                                    {
                                        objQuote.QuoteSoldToLastName = field.Remove(0, 1);
                                    }
                                    break;
                                case 8:
                                    field = headerFields[i];
                                    if (field.EndsWith("\""))
                                    {
                                        objQuote.QuoteSoldToFirstName = field.Remove(field.Length - 1, 1);
                                    }
                                    break;
                            }
                        }
                        // Clearing both flags keeps the header line from also being parsed as an
                        // item and makes sure the header branch runs only once.
                        isProductLine = false;
                        isHeaderLine = false;
                    }
                    if (isProductLine)
                    {
                        // Declared fresh for each line, so a missing or rejected column leaves
                        // 0.0, "EA" or "Window" rather than a value carried over from the previous
                        // item.
                        double quantity = 0.0;
                        double cost = 0.0;
                        double price = 0.0;
                        double markup = 0.0;
                        double margin = 0.0;
                        string itemId = "";
                        string description = "";
                        string unit = "EA";
                        string productType = "Window";
                        string height = "";
                        string width = "";
                        string details = "";
                        string[] fields = line.Split(separators);
                        for (int j = 0; j <= fields.GetUpperBound(0); j++)
                        {
                            switch (j)
                            {
                                case 0:
                                    field = fields[j];
                                    itemId = objMisc.RemoveDoubleQuotes_BeginAndEnd(field);
                                    break;
                                case 2:
                                    field = fields[j];
                                    field = objMisc.RemoveDoubleQuotes_BeginAndEnd(field);
                                    field = field.Trim();
                                    // The quantity is parsed only when the trimmed text is
                                    // non-empty and testForNonNumericCharacters returns false;
                                    // otherwise it stays 0. double.Parse uses the current culture,
                                    // and text it rejects throws, which ends the whole import in
                                    // the catch below.
                                    if (!string.IsNullOrEmpty(field) && !objMisc.testForNonNumericCharacters(field, true, false))
                                    {
                                        quantity = double.Parse(field);
                                    }
                                    break;
                                case 3:
                                    field = fields[j];
                                    description = objMisc.RemoveDoubleQuotes_BeginAndEnd(field);
                                    // ToUpper makes the test ignore case, so a description such as
                                    // "Sliding patio door" sets the product type to "Patio Door";
                                    // any other description keeps "Window".
                                    if (description.ToUpper().Contains("PATIO DOOR"))
                                    {
                                        productType = "Patio Door";
                                    }
                                    break;
                                case 5:
                                    field = fields[j];
                                    width = objMisc.RemoveDoubleQuotes_BeginAndEnd(field);
                                    break;
                                case 6:
                                    field = fields[j];
                                    height = objMisc.RemoveDoubleQuotes_BeginAndEnd(field);
                                    break;
                                case 8:
                                    field = fields[j];
                                    field = objMisc.RemoveDoubleQuotes_BeginAndEnd(field);
                                    field = field.Trim();
                                    if (!string.IsNullOrEmpty(field) && !objMisc.testForNonNumericCharacters(field, true, false))
                                    {
                                        cost = double.Parse(field);
                                    }
                                    break;
                                case 9:
                                    field = fields[j];
                                    field = objMisc.RemoveDoubleQuotes_BeginAndEnd(field);
                                    field = field.Trim();
                                    if (!string.IsNullOrEmpty(field) && !objMisc.testForNonNumericCharacters(field, true, false))
                                    {
                                        price = double.Parse(field);
                                    }
                                    break;
                                case 12:
                                    field = fields[j];
                                    // Column 12 is kept raw, including any quote. Its surrounding
                                    // quotes are only removed after the extra columns have been
                                    // joined onto it.
                                    details = field;
                                    break;
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                case 19:
                                case 20:
                                case 21:
                                case 22:
                                case 23:
                                case 24:
                                case 25:
                                case 26:
                                    field = fields[j];
                                    field = objMisc.RemoveDoubleQuotes_BeginAndEnd(field);
                                    // Extra columns that are empty or exactly "0" are skipped. For
                                    // example, column 12 "\"Grid" followed by "Low-E", "0" and ""
                                    // gives "\"Grid, Low-E". If column 12 is empty, the result
                                    // starts with ", ".
                                    if (!string.IsNullOrEmpty(field) && field != "0")
                                    {
                                        details = details + ", " + field;
                                    }
                                    break;
                            }
                        }
                        // Lines whose first column is empty after quote removal are not added.
                        // That includes blank lines, because splitting "" yields a single empty
                        // field.
                        if (!string.IsNullOrEmpty(itemId))
                        {
                            margin = objQuote.calculateMargin(cost, price);
                            markup = objQuote.calculateMarkup(cost, price);
                            // For example, "Casement" with width 36 and height 48 becomes
                            // "Casement 36x48". The "x" is added even when both sizes are empty,
                            // giving "Casement x".
                            description = description + " " + width + "x" + height;
                            // Continuing the example, "\"Grid, Low-E" loses its leading quote and
                            // becomes "Grid, Low-E", so the description reads "Casement 36x48,
                            // Details:  Grid, Low-E".
                            if (details.StartsWith("\""))
                            {
                                details = details.Remove(0, 1);
                            }
                            if (details.EndsWith("\""))
                            {
                                details = details.Remove(details.Length - 1, 1);
                            }
                            if (!string.IsNullOrEmpty(details))
                            {
                                description = description + ", Details:  " + details;
                            }
                            description = objMisc.RemoveDoubleQuotes_BeginAndEnd(description);
                            // Values are written by index, so tblImportFile must have at least 59
                            // columns in this order, the same order the two other importers fill.
                            // Cost is repeated in columns 2, 35, 36 and 40, the unit in 6 and 37,
                            // and the quantity in 7 and 38.
                            DataRow row = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                            row[0] = itemId;
                            row[1] = description;
                            row[2] = cost;
                            row[3] = margin;
                            row[4] = markup;
                            row[5] = price;
                            row[6] = unit;
                            row[7] = quantity;
                            // Extended price is unit price times quantity; for example, 250 × 3
                            // gives 750.
                            row[8] = price * quantity;
                            row[9] = "NA";
                            row[10] = "Windows By Unlimited";
                            row[11] = "";
                            row[12] = 0;
                            row[13] = 0;
                            row[14] = 0;
                            row[15] = 0;
                            // The price level comes from objQuote.setPriceLevel using the item id
                            // and unit price. OpenWausau writes a fixed 1 in this column instead.
                            row[16] = objQuote.setPriceLevel(itemId, price);
                            row[17] = "NA";
                            row[18] = false;
                            row[19] = "";
                            row[20] = "";
                            row[21] = "";
                            row[22] = "";
                            row[23] = false;
                            row[24] = "";
                            row[25] = "";
                            row[26] = false;
                            row[27] = "";
                            row[28] = objQuote.objData.OptionApplyTax1RateYN;
                            row[29] = objQuote.objData.OptionApplyTax2RateYN;
                            // Column 30 holds "Window" or "Patio Door" here. OpenWausau puts "NA"
                            // in the same column.
                            row[30] = productType;
                            row[31] = objQuote.objData.OptionApplyTax3RateYN;
                            row[32] = 0;
                            row[33] = "";
                            row[34] = "";
                            row[35] = cost;
                            row[36] = cost;
                            row[37] = unit;
                            row[38] = quantity;
                            row[39] = true;
                            row[40] = cost;
                            row[41] = 1;
                            row[42] = 0;
                            row[43] = 0;
                            row[44] = 0;
                            row[45] = 0;
                            row[46] = 0;
                            row[47] = 0;
                            row[48] = 0;
                            row[49] = 0;
                            row[50] = 0;
                            row[51] = 0;
                            row[52] = 0;
                            row[53] = "";
                            row[54] = "";
                            row[55] = "";
                            row[56] = "";
                            row[57] = "";
                            row[58] = "";
                            objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(row);
                        }
                    }
                    line = streamReader.ReadLine();
                }
                // An import with no rows is reported to the user but still returns true.
                if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
                {
                    strMsg = FileName + " contained NO Products to Import";
                    objMisc.displayMessage(strMsg, "C_Import:WindowsUnlimited", false, true);
                }
                result = true;
            }
            catch (Exception ex)
            {
                // Any I/O, parse or table error ends up here. The import stops at that line and
                // the method returns false.
                objMisc.displayMessage(ex.Message, "C_Import:WindowsUnlimited", true, true);
                result = false;
            }
            finally
            {
                // Both objects are closed whether the import succeeded or failed.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                if (streamReader != null)
                {
                    streamReader.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Parses a comma-separated export that mixes labelled quote lines, a column-heading line,
        /// item lines, project-charge lines and a totals line. Reading stops at the end of the file
        /// or after the second empty line. Labelled lines set quote properties, and the remaining
        /// lines with a first column or a charge marker become rows.
        /// </summary>
        private bool OpenWoolf(string FileName)
        {
            char[] separators = new char[1];
            separators[0] = ',';
            FileStream fileStream = null;
            StreamReader streamReader = null;
            bool isProductLine = true;
            bool isChargeLine = false;
            // Counts every empty line read, not just consecutive ones. The loop stops right after
            // the second one, so anything after it is never read.
            int blankLines = 0;
            // Kept across lines, so successive charge lines get the ids Charge1, Charge2 and so
            // on.
            int chargeNumber = 1;
            string line;
            string field = "";
            bool result;

            try
            {
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
                AddCommentRecord_ProjectHeader("Woolf Distributing");
                fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                streamReader = new StreamReader(fileStream, Encoding.UTF8);
                line = streamReader.ReadLine();
                while (line != null && blankLines < 2)
                {
                    // Both flags are reset for every line, so the charge flag applies only to the
                    // line that carries the marker.
                    isProductLine = true;
                    isChargeLine = false;
                    string distributor = "";
                    // Each label value is taken by a fixed offset: "Customer Name" is 13
                    // characters and Substring(15) skips two more. A line shorter than its offset
                    // throws ArgumentOutOfRangeException, which fails the import.
                    if (line.StartsWith("Customer Name"))
                    {
                        objQuote.QuoteSoldToCompanyName = line.Substring(15);
                        objQuote.QuoteSoldToCompanyName.Trim();
                        isProductLine = false;
                    }
                    // "Job Name" is 8 characters, and the offset 9 skips one more character.
                    if (line.StartsWith("Job Name"))
                    {
                        objQuote.Quote_Name = line.Substring(9);
                        objQuote.Quote_Name.Trim();
                        isProductLine = false;
                    }
                    // "Quote Number" and "Order Number" are 12 characters each, and the offset 14
                    // skips two more.
                    if (line.StartsWith("Quote Number"))
                    {
                        objQuote.Quote_ID = line.Substring(14);
                        objQuote.Quote_ID.Trim();
                        isProductLine = false;
                    }
                    if (line.StartsWith("Order Number"))
                    {
                        objQuote.QuoteOrderNum = line.Substring(14);
                        objQuote.QuoteOrderNum.Trim();
                        isProductLine = false;
                    }
                    // "Distributor Name" is 16 characters and the offset is 18. The distributor
                    // text is appended to any existing estimator notes, so notes of "Rush" become
                    // "Rush, Distributor: " followed by the name.
                    if (line.StartsWith("Distributor Name"))
                    {
                        distributor = line.Substring(18);
                        distributor.Trim();
                        if (string.IsNullOrEmpty(objQuote.QuoteEstimatorNotes))
                        {
                            objQuote.QuoteEstimatorNotes = "Distributor: " + distributor;
                        }
                        else
                        {
                            objQuote.QuoteEstimatorNotes = objQuote.QuoteEstimatorNotes + ", Distributor: " + distributor;
                        }
                        isProductLine = false;
                    }
                    // The column-heading line is skipped.
                    if (line.StartsWith("Item Number"))
                    {
                        isProductLine = false;
                    }
                    // A charge line is still parsed as an item. Only its id and description are
                    // handled differently below.
                    if (line.StartsWith(",Project Charges:"))
                    {
                        isChargeLine = true;
                    }
                    if (line.StartsWith(",TOTALS"))
                    {
                        isProductLine = false;
                    }
                    // Empty lines never become rows, and each one counts toward the two-line stop.
                    if (string.IsNullOrEmpty(line))
                    {
                        isProductLine = false;
                        blankLines++;
                    }
                    // Any line not excluded above is parsed as an item, including unlabelled text.
                    // Such a line is added only if its first column is non-empty.
                    if (isProductLine)
                    {
                        double quantity = 0.0;
                        double cost = 0.0;
                        double price = 0.0;
                        double markup = 0.0;
                        double margin = 0.0;
                        string itemId = "";
                        string description = "";
                        string unit = "EA";
                        // Every row from this vendor is given the product type "Door".
                        string productType = "Door";
                        string[] fields = line.Split(separators);
                        for (int i = 0; i <= fields.GetUpperBound(0); i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    field = fields[i];
                                    // Charge lines begin with a comma, so field 0 is empty. A
                                    // generated id is used instead, which means a charge line
                                    // always produces a row.
                                    if (isChargeLine)
                                    {
                                        itemId = "Charge" + chargeNumber;
                                        chargeNumber++;
                                    }
                                    else
                                    {
                                        itemId = field;
                                    }
                                    break;
                                case 1:
                                    field = fields[i];
                                    if (isChargeLine)
                                    {
                                        // Field 1 of a charge line starts with "Project Charges:"
                                        // (16 characters), so it is always long enough. For
                                        // example, "Project Charges: Freight" becomes " Freight".
                                        description = field.Remove(0, 16);
                                        description.Trim();
                                    }
                                    else
                                    {
                                        description = field;
                                    }
                                    break;
                                case 2:
                                    field = fields[i];
                                    // Column 2 is the quantity, 3 the cost and 5 the price, and
                                    // column 4 is not read. Values here are only trimmed, with no
                                    // quote removal, and are parsed under the same rule as in
                                    // OpenWindowsByUnlimited.
                                    field = field.Trim();
                                    if (!string.IsNullOrEmpty(field) && !objMisc.testForNonNumericCharacters(field, true, false))
                                    {
                                        quantity = double.Parse(field);
                                    }
                                    break;
                                case 3:
                                    field = fields[i];
                                    field = field.Trim();
                                    if (!string.IsNullOrEmpty(field) && !objMisc.testForNonNumericCharacters(field, true, false))
                                    {
                                        cost = double.Parse(field);
                                    }
                                    break;
                                case 5:
                                    field = fields[i];
                                    field = field.Trim();
                                    if (!string.IsNullOrEmpty(field) && !objMisc.testForNonNumericCharacters(field, true, false))
                                    {
                                        price = double.Parse(field);
                                    }
                                    break;
                            }
                        }
                        // Non-charge lines with an empty first column, such as other lines that
                        // begin with a comma, are skipped here.
                        if (!string.IsNullOrEmpty(itemId))
                        {
                            margin = objQuote.calculateMargin(cost, price);
                            markup = objQuote.calculateMarkup(cost, price);
                            DataRow row = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                            row[0] = itemId;
                            row[1] = description;
                            row[2] = cost;
                            row[3] = margin;
                            row[4] = markup;
                            row[5] = price;
                            row[6] = unit;
                            row[7] = quantity;
                            row[8] = price * quantity;
                            row[9] = "NA";
                            row[10] = "Woolf Distributing";
                            row[11] = "";
                            row[12] = 0;
                            row[13] = 0;
                            row[14] = 0;
                            row[15] = 0;
                            row[16] = objQuote.setPriceLevel(itemId, price);
                            row[17] = "NA";
                            row[18] = false;
                            row[19] = "";
                            row[20] = "";
                            row[21] = "";
                            row[22] = "";
                            row[23] = false;
                            row[24] = "";
                            row[25] = "";
                            row[26] = false;
                            row[27] = "";
                            row[28] = objQuote.objData.OptionApplyTax1RateYN;
                            row[29] = objQuote.objData.OptionApplyTax2RateYN;
                            row[30] = productType;
                            row[31] = objQuote.objData.OptionApplyTax3RateYN;
                            row[32] = 0;
                            row[33] = "";
                            row[34] = "";
                            row[35] = cost;
                            row[36] = cost;
                            row[37] = unit;
                            row[38] = quantity;
                            row[39] = true;
                            row[40] = cost;
                            row[41] = 1;
                            row[42] = 0;
                            row[43] = 0;
                            row[44] = 0;
                            row[45] = 0;
                            row[46] = 0;
                            row[47] = 0;
                            row[48] = 0;
                            row[49] = 0;
                            row[50] = 0;
                            row[51] = 0;
                            row[52] = 0;
                            row[53] = "";
                            row[54] = "";
                            row[55] = "";
                            row[56] = "";
                            row[57] = "";
                            row[58] = "";
                            objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(row);
                        }
                    }
                    line = streamReader.ReadLine();
                }
                // An import with no rows is reported to the user but still returns true.
                if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
                {
                    strMsg = FileName + " contained NO Products to Import";
                    objMisc.displayMessage(strMsg, "C_Import:Woolf", false, true);
                }
                result = true;
            }
            catch (Exception ex)
            {
                // A parse, offset or I/O error stops the import at that line and returns false.
                // Rows added before it remain in the table.
                objMisc.displayMessage(ex.Message, "C_Import:Woolf", true, true);
                result = false;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                if (streamReader != null)
                {
                    streamReader.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Loads an XML document and, for each Order element found, walks that element and
        /// everything inside it. Order attributes set the expiry date, notes, customer id, PO,
        /// delivery date and order number. The first complete OrderAddress in the whole document
        /// sets the sold-to fields, and each OrderDetail with a part number and a positive quantity
        /// becomes a row.
        /// </summary>
        private bool OpenWausau(string FileName)
        {
            // Declared outside both loops, so once one address has been accepted, no later address
            // in any Order can replace it.
            bool CustomerFound = false;

            // checked affects only integer arithmetic. The division below uses doubles, so
            // dividing by zero yields infinity or NaN instead of throwing.
            checked
            {
                bool blnResult;
                try
                {
                    objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
                    AddCommentRecord_ProjectHeader("Wausau");
                    XmlDocument xmlDocument = new XmlDocument();
                    // With no resolver, external resources such as DTDs and external entities are
                    // not fetched while loading.
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(FileName);
                    // Today's date is only a default. It is overwritten by the OrderDate attribute
                    // whenever an Order element is read, even if that attribute is missing.
                    objQuote.QuoteDeliveryDate = DateAndTime.Today.ToShortDateString();
                    // "//Order" selects Order elements at any depth in the document.
                    XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//Order");

                    foreach (XmlNode node in xmlNodeList)
                    {
                        string str = "";
                        // The node reader first returns the Order element itself and then its
                        // descendants, so the "Order" case runs once for each listed node.
                        XmlNodeReader xmlNodeReader = new XmlNodeReader(node);
                        while (xmlNodeReader.Read())
                        {
                            // These locals are declared inside the read loop, so they start empty
                            // or zero for every node read.
                            DateTime dtExpiryDate;
                            double dblQuantity = 0;
                            double dblUnitCost = 0;
                            double dblUnitPrice = 0;
                            string strPartNumber = "";
                            string strDescription = "";
                            string strUOM = "";
                            string strComments = "";
                            string customerNo = "NA";

                            if (xmlNodeReader.NodeType == XmlNodeType.Element)
                            {
                                switch (xmlNodeReader.Name)
                                {
                                    case "Order":
                                        // A missing ExpiryDate gives null, which
                                        // Convert.ToDateTime turns into DateTime.MinValue. Text it
                                        // cannot parse throws FormatException and ends the import.
                                        str = xmlNodeReader.GetAttribute("ExpiryDate");
                                        dtExpiryDate = Convert.ToDateTime(str);
                                        objQuote.QuoteExpiryDate = dtExpiryDate.ToShortDateString();

                                        // GetAttribute returns null for missing attributes, so the
                                        // quote properties may be set to null here.
                                        objQuote.QuoteEstimatorNotes = xmlNodeReader.GetAttribute("Comments");
                                        objQuote.QuoteSoldToCustomerID = xmlNodeReader.GetAttribute("CustomerID");
                                        objQuote.QuotePO = xmlNodeReader.GetAttribute("CustomerPO");
                                        objQuote.QuoteDeliveryDate = xmlNodeReader.GetAttribute("OrderDate");
                                        objQuote.QuoteOrderNum = xmlNodeReader.GetAttribute("OrderNo");
                                        break;

                                    case "OrderAddress":
                                        string customerID = xmlNodeReader.GetAttribute("CustomerID");
                                        string name = xmlNodeReader.GetAttribute("Name");
                                        string address1 = xmlNodeReader.GetAttribute("Address1");
                                        string city = xmlNodeReader.GetAttribute("City");
                                        string state = xmlNodeReader.GetAttribute("State");
                                        string zip = xmlNodeReader.GetAttribute("Zip");
                                        string country = xmlNodeReader.GetAttribute("Country");
                                        string phone = xmlNodeReader.GetAttribute("Phone1");
                                        string fax = xmlNodeReader.GetAttribute("Fax1");
                                        string email = xmlNodeReader.GetAttribute("Email");

                                        // An address is taken only when the city, name and
                                        // customer id are all non-empty and no address has been
                                        // taken yet. Otherwise continue moves straight to the next
                                        // node read.
                                        if (!(!string.IsNullOrEmpty(city) &&
                                              !string.IsNullOrEmpty(name) &&
                                              !string.IsNullOrEmpty(customerID) && !CustomerFound))
                                        {
                                            continue;
                                        }

                                        // This replaces the customer id already set from the Order
                                        // attribute with the address's own customer id.
                                        objQuote.QuoteSoldToCustomerID = customerID;
                                        objQuote.QuoteSoldToCompanyName = name;
                                        objQuote.QuoteSoldToAddress = address1;
                                        objQuote.QuoteSoldToCity = city;
                                        objQuote.QuoteSoldToState = state;
                                        objQuote.QuoteSoldToZip = zip;
                                        objQuote.QuoteSoldToCountry = country;
                                        objQuote.QuoteSoldToPhone = phone;
                                        objQuote.QuoteSoldToFax = fax;
                                        objQuote.QuoteSoldToEmail = email;

                                        CustomerFound = true;
                                        break;

                                    case "OrderDetail":
                                        strPartNumber = "";
                                        strDescription = "";
                                        strUOM = "";
                                        strComments = "";
                                        strPartNumber = xmlNodeReader.GetAttribute("PartNumber");
                                        strDescription = xmlNodeReader.GetAttribute("Description");
                                        strComments = xmlNodeReader.GetAttribute("Comments");
                                        strUOM = xmlNodeReader.GetAttribute("UOM");
                                        if (string.IsNullOrEmpty(strUOM))
                                        {
                                            strUOM = "EA";
                                        }
                                        str = xmlNodeReader.GetAttribute("Quantity");
                                        dblQuantity = Convert.ToDouble(str);
                                        str = xmlNodeReader.GetAttribute("UnitPrice");
                                        dblUnitPrice = Convert.ToDouble(str);
                                        str = xmlNodeReader.GetAttribute("CostAmount");
                                        var dTotal = Convert.ToDouble(str);
                                        // CostAmount is a line total, so the unit cost is total
                                        // divided by quantity; for example, 120 / 4 gives 30. A
                                        // zero quantity gives infinity or NaN, but that row is
                                        // rejected by the check below.
                                        dblUnitCost = dTotal / dblQuantity;
                                        // Details with no part number, or with a quantity of zero
                                        // or less, are skipped.
                                        if (!string.IsNullOrEmpty(strPartNumber) && dblQuantity > 0)
                                        {
                                            double margin = objQuote.calculateMargin(dblUnitCost, dblUnitPrice);
                                            double markup = objQuote.calculateMarkup(dblUnitCost, dblUnitPrice);
                                            DataRow row = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                                            row[0] = strPartNumber;
                                            row[1] = strDescription;
                                            row[2] = dblUnitCost;
                                            row[3] = margin;
                                            row[4] = markup;
                                            row[5] = dblUnitPrice;
                                            row[6] = strUOM;
                                            row[7] = dblQuantity;
                                            row[8] = dblUnitPrice * dblQuantity;
                                            row[9] = "NA";
                                            row[10] = "Wausau";
                                            row[11] = "";
                                            row[12] = 0;
                                            row[13] = 0;
                                            row[14] = 0;
                                            row[15] = 0;
                                            // The price level is fixed at 1 here rather than taken
                                            // from setPriceLevel.
                                            row[16] = 1;
                                            row[17] = "NA";
                                            row[18] = false;
                                            // The detail's Comments attribute goes into column 19,
                                            // which the text importers leave empty.
                                            row[19] = strComments;
                                            row[20] = "";
                                            row[21] = "";
                                            row[22] = "";
                                            row[23] = false;
                                            row[24] = "";
                                            row[25] = "";
                                            row[26] = false;
                                            row[27] = "";
                                            row[28] = objQuote.objData.OptionApplyTax1RateYN;
                                            row[29] = objQuote.objData.OptionApplyTax2RateYN;
                                            // Column 30 gets "NA" here, where the text importers
                                            // store the product type.
                                            row[30] = customerNo;
                                            row[31] = objQuote.objData.OptionApplyTax3RateYN;
                                            row[32] = 0;
                                            row[33] = "";
                                            row[34] = "";
                                            row[35] = dblUnitCost;
                                            row[36] = dblUnitCost;
                                            row[37] = strUOM;
                                            row[38] = dblQuantity;
                                            row[39] = true;
                                            row[40] = dblUnitCost;
                                            row[41] = 1;
                                            row[42] = 0;
                                            row[43] = 0;
                                            row[44] = 0;
                                            row[45] = 0;
                                            row[46] = 0;
                                            row[47] = 0;
                                            row[48] = 0;
                                            row[49] = 0;
                                            row[50] = 0;
                                            row[51] = 0;
                                            row[52] = 0;
                                            row[53] = "";
                                            row[54] = "";
                                            row[55] = "";
                                            row[56] = "";
                                            row[57] = "";
                                            row[58] = "";
                                            objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(row);
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    // An import with no rows is reported to the user but still returns true.
                    if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
                    {
                        strMsg = FileName + " contained NO records to Import";
                        objMisc.displayMessage(strMsg, "C_Import:Wausau", false, true);
                    }
                    blnResult = true;
                }
                catch (Exception ex)
                {
                    // An XML, date or number error stops the import and returns false. Rows
                    // already added stay in the table.
                    objMisc.displayMessage(ex.Message, "C_Import:Wausau", true, true);
                    blnResult = false;
                }
                // No finally block is needed here because XmlDocument.Load opens and closes the
                // file itself.
                return blnResult;
            }
        }
    }
}
