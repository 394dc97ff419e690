/*
 * Imports a 20-20 Kitchen XML design into the quote's import table in several passes. The job
 * profiles supply the customer and ship-to details that are copied onto the quote. Catalog feature
 * sets and style options are cached in working tables, and each catalog item is reduced to at most
 * one cabinet or other row in tbl2020CabinetsDoors. A final pass turns those rows into
 * tblImportFile lines, expanding cabinets and their doors through the kit tables when a matching
 * kit exists and writing plain lines otherwise. The passes share many local variables whose values
 * carry from one pass to the next, and a stage counter tells the error message which pass failed.
 */
namespace Zenvono.QG
{
    using C1.C1Excel;
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Xml;

    internal partial class clsImport
    {
        /// <summary>
        /// Returns true when every pass finishes, even if no lines were written, in which case a
        /// warning is logged. Returns false after any exception, which is shown to the user rather
        /// than rethrown. The file is parsed whole with XmlDocument, and each section is then
        /// walked with an XmlNodeReader over the nodes that an XPath query selects.
        /// </summary>
        private bool Open2020Kitchen_Kits(string FileName, string SchemaFileName)
        {
            // Counts the stage reached, for the error message: 1 while the file loads and the job
            // profiles are read, 2 for the notes, 3 for feature sets, 4 for style options, 5 for
            // catalog items, 6 for building cabinet and door lines, and 7 for other items.
            int process = 1;
            // Sequence number given to each catalog Item in turn, starting at 1. It becomes the
            // CabinetID that ties a cabinet row to its header line and to the door and drawer rows
            // looked up by that ID.
            int cabinetID = 1;
            // Whole and fraction parts of the current item's width, height and depth. The fraction
            // part holds the code that GetFractionDenominatorValue returns, not a decimal, and
            // ConvertFractionToNumeric turns it back into a number for the door kits.
            int AWidthNum = 0;
            int AWidthFrac = 0;
            int AHeightNum = 0;
            int AHeightFrac = 0;
            int ADepthNum = 0;
            int ADepthFrac = 0;
            double tmpQty = 0.0;
            // These working strings are shared by all passes. Several of them, such as TmpColor
            // and TmpSubType, carry a different meaning in each pass and are reset only where the
            // code does so explicitly.
            string TmpItemType = "";
            string TmpCabinetSKU = "";
            string TmpDesc = "";
            string TmpNote = "";
            string TmpFeatureID = "";
            string TmpColor = "";
            string TmpFinish = "";
            string TmpHinge = "";
            string TmpInstance = "";
            string tmpPersonType = "";
            string tmpPhoneType = "";
            string tmpAddressType = "";
            string TmpSKU = "";
            string TmpCutPart = "";
            string TmpTopWrap = "";
            string TmpSubType = "";
            string Dat_Temp = "";
            string TmpAttribName = "";
            // Every stage runs inside this one try, so any exception stops the whole import at
            // that point, and lines already added to tblImportFile remain in it.
            try
            {
                // The wait cursor stays until the finally block restores the default, whether the
                // import succeeds or throws.
                Cursor.Current = Cursors.WaitCursor;
                // Culture-aware converter, used below for the item quantities read from the file.
                clsCultural cultural = new clsCultural();
                // Both result tables are emptied first, so the lines and cabinet rows built here
                // come only from this file.
                this.objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
                this.objData.Tables["tbl2020CabinetsDoors"].Rows.Clear();

                // Header Record
                string tmpQuoteName = this.objMisc.formatFileName(FileName, true, true);
                // The project header record is added before any item lines, named from the file
                // name as formatted by formatFileName.
                this.AddCommentRecord_ProjectHeader(tmpQuoteName);

                // Customer / Job Info
                XmlDocument xmlDocument = new XmlDocument();
                // The whole file is loaded into memory. A file that is missing or is not
                // well-formed XML throws here and is reported as process 1.
                xmlDocument.Load(FileName);
                // Every Profile under the job info is visited in document order. The person,
                // address and phone types set inside one Profile are not reset before the next, so
                // they carry over until another Type element replaces them.
                XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//Project//Design//JobInfo//Profile");
                foreach (XmlNode eleItem in xmlNodeList)
                {
                    // The node reader walks the profile's subtree in document order, so the type
                    // state set by a Type element applies to the elements that follow it.
                    XmlNodeReader xmlNodeReader = new XmlNodeReader(eleItem);
                    while (xmlNodeReader.Read())
                    {
                        if (xmlNodeReader.NodeType == XmlNodeType.Element)
                        {
                            // Element names are matched case-sensitively here, unlike the values,
                            // which are compared in upper case.
                            switch (xmlNodeReader.Name)
                            {
                                case "Type":
                                    {
                                        // A Type value updates at most one of the three type
                                        // variables, because the value sets are disjoint: CUSTOMER
                                        // sets the person type, MAIN sets the address type and FAX
                                        // sets the phone type. Any other value changes none of
                                        // them.
                                        Dat_Temp = xmlNodeReader.ReadString();
                                        if ((Dat_Temp.ToUpper() == "CUSTOMER") || (Dat_Temp.ToUpper() == "SHIPTO"))
                                        {
                                            tmpPersonType = Dat_Temp;
                                        }
                                        if ((Dat_Temp.ToUpper() == "MAIN") || (Dat_Temp.ToUpper() == "INVOICE"))
                                        {
                                            tmpAddressType = Dat_Temp;
                                        }
                                        if ((((Dat_Temp.ToUpper() == "HOME") || (Dat_Temp.ToUpper() == "FAX")) || (Dat_Temp.ToUpper() == "OFFICE")) || (Dat_Temp.ToUpper() == "CELLULAR"))
                                        {
                                            tmpPhoneType = Dat_Temp;
                                        }
                                        break;
                                    }
                                case "Name":
                                    {
                                        // GetAttribute gives null when the Type attribute is
                                        // absent, and the check below guards against that, so a
                                        // customer Name without the attribute sets no field.
                                        TmpAttribName = xmlNodeReader.GetAttribute("Type");
                                        Dat_Temp = xmlNodeReader.ReadString();
                                        // A ship-to Name goes into the quote's sold-to company
                                        // name. A customer Name fills the first or last name
                                        // according to its FirstName or LastName attribute,
                                        // compared in upper case.
                                        if (tmpPersonType.ToUpper() == "SHIPTO")
                                        {
                                            this.objQuote.QuoteSoldToCompanyName = Dat_Temp;
                                        }
                                        if (tmpPersonType.ToUpper() == "CUSTOMER")
                                        {
                                            if (TmpAttribName != null)
                                            {
                                                if ((TmpAttribName.ToUpper() == "FIRSTNAME"))
                                                {
                                                    this.objQuote.QuoteSoldToFirstName = Dat_Temp;
                                                }
                                                if ((TmpAttribName.ToUpper() == "LASTNAME"))
                                                {
                                                    this.objQuote.QuoteSoldToLastName = Dat_Temp;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case "Address":
                                    {
                                        // Address text is appended rather than assigned, so
                                        // several Address elements under a MAIN type join with no
                                        // separator: A followed by B gives AB.
                                        Dat_Temp = xmlNodeReader.ReadString();
                                        if ((tmpPersonType.ToUpper() == "SHIPTO") && (tmpAddressType.ToUpper() == "MAIN"))
                                        {
                                            this.objQuote.QuoteShipToAddress += Dat_Temp;
                                        }
                                        if (((tmpPersonType.ToUpper() == "CUSTOMER") && (tmpAddressType.ToUpper() == "MAIN")))
                                        {
                                            this.objQuote.QuoteSoldToAddress += Dat_Temp;
                                        }
                                        break;
                                    }
                                case "City":
                                    {
                                        Dat_Temp = xmlNodeReader.ReadString();
                                        // Ship-to city, state, zip and country ignore the address
                                        // type, while the customer's values require it to be MAIN.
                                        // An INVOICE block therefore changes only the ship-to
                                        // values.
                                        if (tmpPersonType.ToUpper() == "SHIPTO")
                                        {
                                            this.objQuote.QuoteShipToCity = Dat_Temp;
                                        }
                                        if (((tmpPersonType.ToUpper() == "CUSTOMER") && (tmpAddressType.ToUpper() == "MAIN")))
                                        {
                                            this.objQuote.QuoteSoldToCity = Dat_Temp;
                                        }
                                        break;
                                    }
                                case "State":
                                    {
                                        Dat_Temp = xmlNodeReader.ReadString();
                                        if (tmpPersonType.ToUpper() == "SHIPTO")
                                        {
                                            this.objQuote.QuoteShipToState = Dat_Temp;
                                        }
                                        if (((tmpPersonType.ToUpper() == "CUSTOMER") && (tmpAddressType.ToUpper() == "MAIN")))
                                        {
                                            this.objQuote.QuoteSoldToState = Dat_Temp;
                                        }
                                        break;
                                    }
                                case "Zip":
                                    {
                                        Dat_Temp = xmlNodeReader.ReadString();
                                        if (tmpPersonType.ToUpper() == "SHIPTO")
                                        {
                                            this.objQuote.QuoteShipToZip = Dat_Temp;
                                        }
                                        if (((tmpPersonType.ToUpper() == "CUSTOMER") && (tmpAddressType.ToUpper() == "MAIN")))
                                        {
                                            this.objQuote.QuoteSoldToZip = Dat_Temp;
                                        }
                                        break;
                                    }
                                case "Country":
                                    {
                                        Dat_Temp = xmlNodeReader.ReadString();
                                        if (tmpPersonType.ToUpper() == "SHIPTO")
                                        {
                                            this.objQuote.QuoteShipToCountry = Dat_Temp;
                                        }
                                        if (((tmpPersonType.ToUpper() == "CUSTOMER") && (tmpAddressType.ToUpper() == "MAIN")))
                                        {
                                            this.objQuote.QuoteSoldToCountry = Dat_Temp;
                                        }
                                        break;
                                    }
                                case "Number":
                                    {
                                        // Customer HOME numbers are appended to the phone field
                                        // and FAX numbers replace the fax field. OFFICE and
                                        // CELLULAR set a phone type, but their numbers are not
                                        // stored.
                                        Dat_Temp = xmlNodeReader.ReadString();
                                        if (((tmpPersonType.ToUpper() == "CUSTOMER") && (tmpPhoneType.ToUpper() == "HOME")))
                                        {
                                            this.objQuote.QuoteSoldToPhone += Dat_Temp;
                                        }
                                        if (((tmpPersonType.ToUpper() == "CUSTOMER") && (tmpPhoneType.ToUpper() == "FAX")))
                                        {
                                            this.objQuote.QuoteSoldToFax = Dat_Temp;
                                        }
                                        break;
                                    }
                                case "Email":
                                    {
                                        Dat_Temp = xmlNodeReader.ReadString();
                                        // Any email met while the person type is CUSTOMER replaces
                                        // the earlier one, whatever the address or phone type.
                                        if ((tmpPersonType.ToUpper() == "CUSTOMER"))
                                        {
                                            this.objQuote.QuoteSoldToEmail = Dat_Temp;
                                        }
                                        break;
                                    }
                                case "Note":
                                    // Notes are kept only while the person type is CUSTOMER or
                                    // SHIPTO. ReadString is called only then, so other notes are
                                    // passed over without reading their text.
                                    if (((tmpPersonType.ToUpper() == "CUSTOMER") || (tmpPersonType.ToUpper() == "SHIPTO")))
                                    {
                                        // Each note is prefixed with a carriage return and line
                                        // feed, so notes A and B build CR LF A CR LF B, which
                                        // starts with a line break.
                                        TmpNote = TmpNote + (char)13 + (char)10 + xmlNodeReader.ReadString();
                                    }
                                    break;
                            }
                        }
                    }
                }
                process++;

                // Add Customer Notes
                if ((TmpNote.Length > 0))
                {
                    // Notes are appended to the estimator notes already on the quote, not written
                    // over them.
                    this.objQuote.QuoteEstimatorNotes += TmpNote;
                }
                process++;

                // Cabinet Feature Sets
                if (this.objData.Tables["tbl2020FeatureSets"] != null)
                {
                    // Emptied when present, so the FeatureSet and Feature pairs reflect only this
                    // file.
                    this.objData.Tables["tbl2020FeatureSets"].Rows.Clear();
                }
                // Each Catalog is read as one subtree. Every Feature nested in a FeatureSet yields
                // one row holding the FeatureSet ID and the Feature ID.
                xmlNodeList = xmlDocument.SelectNodes("//Project//Design//Catalog");
                foreach (XmlNode eleItem in xmlNodeList)
                {
                    XmlNodeReader xmlNodeReader = new XmlNodeReader(eleItem);
                    while (xmlNodeReader.Read())
                    {
                        // The FeatureSet name is compared without checking node type, so both its
                        // start and end tags pass that test; the Feature ID is read from the start
                        // tag only. TmpColor holds the FeatureSet ID here, not a colour.
                        if ((xmlNodeReader.Name.ToUpper() == "FEATURESET"))
                        {
                            // On an end tag GetAttribute returns null. Once a FeatureSet closes,
                            // the non-empty check below therefore blocks further rows until the
                            // next FeatureSet opens.
                            TmpColor = xmlNodeReader.GetAttribute("ID");
                        }
                        if ((xmlNodeReader.Name.ToUpper() == "FEATURE") && (xmlNodeReader.NodeType == XmlNodeType.Element))
                        {
                            TmpFeatureID = xmlNodeReader.GetAttribute("ID");
                        }
                        // The row is written at the Feature end tag from the last IDs seen. A
                        // FeatureSet with ID 7 holding Features 3 and 4 yields rows 7,3 and 7,4.
                        if ((xmlNodeReader.Name.ToUpper() == "FEATURE") && (xmlNodeReader.NodeType == XmlNodeType.EndElement) && !string.IsNullOrEmpty(TmpColor) && !string.IsNullOrEmpty(TmpFeatureID))
                        {
                            DataRow TmpRow = this.objData.Tables["tbl2020FeatureSets"].NewRow();
                            TmpRow[0] = TmpColor;
                            TmpRow[1] = TmpFeatureID;
                            this.objData.Tables["tbl2020FeatureSets"].Rows.Add(TmpRow);
                        }
                    }
                }
                process++;

                // Cabinet Feature Options
                bool blnAddingStyles = false;
                // blnAddingStyles marks that the Feature being read has Type StyleType, and only
                // such features become style rows. The styles table is emptied so that it holds
                // only this file's options.
                if (this.objData.Tables["tbl2020Styles"] != null)
                {
                    this.objData.Tables["tbl2020Styles"].Rows.Clear();
                }
                // Each FeatureSet is visited separately here. Because FeatureSets sit inside the
                // Catalog read above, the same Features are read a second time, this time for
                // their option details.
                xmlNodeList = xmlDocument.SelectNodes("//Project//Design//Catalog//FeatureSet");
                foreach (XmlNode eleItem in xmlNodeList)
                {
                    XmlNodeReader xmlNodeReader = new XmlNodeReader(eleItem);
                    while (xmlNodeReader.Read())
                    {
                        // The name test has no node-type check, so a Feature start tag and a
                        // Feature end tag both enter this branch. On an end tag, both attributes
                        // read as null.
                        if (xmlNodeReader.Name.ToUpper() == "FEATURE")
                        {
                            TmpFeatureID = xmlNodeReader.GetAttribute("ID");
                            string TmpAttribName2 = xmlNodeReader.GetAttribute("Type");
                            // The Type attribute is compared exactly and case-sensitively with
                            // StyleType.
                            if (TmpAttribName2 == "StyleType")
                            {
                                blnAddingStyles = true;
                            }
                            // The following fixed run of Read and ReadString calls steps over the
                            // Feature's children by position, not by name. The first text is the
                            // description; after seven reads comes the style type, after three
                            // more the option code, and after one more the color. A Feature whose
                            // children differ in number or order yields values from the wrong
                            // elements.
                            xmlNodeReader.Read();
                            int style = 0;
                            string Description = xmlNodeReader.ReadString();
                            xmlNodeReader.Read();
                            xmlNodeReader.Read();
                            xmlNodeReader.Read();
                            xmlNodeReader.Read();
                            xmlNodeReader.Read();
                            xmlNodeReader.Read();
                            xmlNodeReader.Read();
                            string StyleType = xmlNodeReader.ReadString();
                            xmlNodeReader.Read();
                            xmlNodeReader.Read();
                            xmlNodeReader.Read();
                            string OptionCode = xmlNodeReader.ReadString();
                            xmlNodeReader.Read();
                            string Color = xmlNodeReader.ReadString();
                            xmlNodeReader.Read();
                            xmlNodeReader.Read();
                            // The feature is treated as complete only when the two final reads
                            // land on the Feature end tag. Otherwise nothing is stored, and
                            // blnAddingStyles keeps its value for the next Feature.
                            if ((xmlNodeReader.Name.ToUpper() == "FEATURE") & (xmlNodeReader.NodeType == XmlNodeType.EndElement))
                            {
                                if (blnAddingStyles)
                                {
                                    // Trailing zeros are stripped before the description becomes
                                    // the style number, so 1200 becomes 12 and 105 stays 105. Text
                                    // that is not an integer after stripping makes Convert.ToInt32
                                    // throw, which ends the import as process 4.
                                    while (Description.EndsWith("0"))
                                    {
                                        Description = Description.Remove(Description.Length - 1, 1);
                                    }
                                    style = Convert.ToInt32(Description);
                                    // Single quotes in the option code are doubled so the
                                    // DataTable filter expression stays valid. An option code
                                    // already stored is skipped, so the first Feature with a given
                                    // code wins.
                                    strExpr = "OptionCode = '" + OptionCode.Replace("'", "''") + "'";
                                    DataRow[] styleRows = this.objData.Tables["tbl2020Styles"].Select(strExpr);
                                    if (styleRows.Length == 0)
                                    {
                                        bool isAdditionalItem = false;
                                        string cabinetType = "";
                                        // Up-charge types and COLOR are flagged as additional
                                        // items. The suffix test is case-sensitive, while COLOR is
                                        // compared in upper case.
                                        if ((StyleType.EndsWith("Up-charge") || (StyleType.ToUpper() == "COLOR")))
                                        {
                                            isAdditionalItem = true;
                                        }
                                        if (isAdditionalItem)
                                        {
                                            // cabinetType comes from a Base, Tall or Wall prefix,
                                            // or is Door for the exact text Door Styles. Wall
                                            // Up-charge gives Wall, while a style type that is not
                                            // an additional item keeps an empty cabinet type.
                                            if (StyleType.StartsWith("Base"))
                                            {
                                                cabinetType = "Base";
                                            }
                                            if (StyleType.StartsWith("Tall"))
                                            {
                                                cabinetType = "Tall";
                                            }
                                            if (StyleType.StartsWith("Wall"))
                                            {
                                                cabinetType = "Wall";
                                            }
                                            if ((StyleType == "Door Styles"))
                                            {
                                                cabinetType = "Door";
                                            }
                                        }
                                        // Columns in order: style number, style type, option code,
                                        // color, additional-item flag, cabinet type and Feature
                                        // ID.
                                        DataRow TmpRow = this.objData.Tables["tbl2020Styles"].NewRow();
                                        TmpRow[0] = style;
                                        TmpRow[1] = StyleType;
                                        TmpRow[2] = OptionCode;
                                        TmpRow[3] = Color;
                                        TmpRow[4] = isAdditionalItem;
                                        TmpRow[5] = cabinetType;
                                        TmpRow[6] = TmpFeatureID;
                                        this.objData.Tables["tbl2020Styles"].Rows.Add(TmpRow);
                                    }
                                    // Cleared after each completed StyleType feature, whether it
                                    // was stored or skipped as a duplicate, so the next Feature
                                    // must carry its own StyleType attribute.
                                    blnAddingStyles = false;
                                }
                            }
                        }
                    }
                }
                process++;

                // Cabinet Lines
                xmlNodeList = xmlDocument.SelectNodes("//Project//Design//Catalog//Item");
                // Each catalog Item is read as its own subtree. Its child elements fill the
                // working variables, and one row is written when the Item's end tag is reached.
                foreach (XmlNode eleItem in xmlNodeList)
                {
                    XmlNodeReader xmlNodeReader = new XmlNodeReader(eleItem);
                    while (xmlNodeReader.Read())
                    {
                        // The end tag is handled before the element switch. With the reader rooted
                        // at the Item, the Item sits at depth 0 and its direct children at depth
                        // 1, which is what the Depth checks below rely on.
                        if ((xmlNodeReader.NodeType == XmlNodeType.EndElement) && (xmlNodeReader.Name.ToUpper() == "ITEM"))
                        {
                            // A cabinet row needs instance Standard, Attachement or Blind, sub
                            // type Base, Tall or Wall, and item type Cabinets, all compared in
                            // upper case.
                            if ((TmpInstance.ToUpper() == "STANDARD") || (TmpInstance.ToUpper() == "ATTACHEMENT") || (TmpInstance.ToUpper() == "BLIND"))
                            {
                                if ((TmpSubType.ToUpper() == "BASE") || (TmpSubType.ToUpper() == "TALL") || (TmpSubType.ToUpper() == "WALL"))
                                {
                                    if ((TmpItemType.ToUpper() == "CABINETS"))
                                    {
                                        DataRow TmpRow = this.objData.Tables["tbl2020CabinetsDoors"].NewRow();
                                        // Row layout for this table: CabinetID, SKU, description,
                                        // row type, sub type, quantity, cut part, finish, hinge,
                                        // then width, height and depth as whole and fraction
                                        // pairs, and finally color. The build pass reads the same
                                        // positions back.
                                        TmpRow[0] = cabinetID;
                                        TmpRow[1] = TmpSKU;
                                        TmpRow[2] = TmpDesc;
                                        TmpRow[3] = "Cabinet";
                                        TmpRow[4] = TmpSubType;
                                        TmpRow[5] = tmpQty;
                                        TmpRow[6] = TmpCutPart;
                                        TmpRow[7] = TmpFinish;
                                        TmpRow[8] = TmpHinge;
                                        TmpRow[9] = AWidthNum;
                                        TmpRow[10] = AWidthFrac;
                                        TmpRow[11] = AHeightNum;
                                        TmpRow[12] = AHeightFrac;
                                        TmpRow[13] = ADepthNum;
                                        TmpRow[14] = ADepthFrac;
                                        TmpRow[15] = TmpColor;
                                        this.objData.Tables["tbl2020CabinetsDoors"].Rows.Add(TmpRow);
                                    }
                                }
                            }
                            // A Standard Cabinets item with sub type Other becomes an Other row
                            // instead. The two tests cannot both match, so an Item yields at most
                            // one row.
                            if ((((TmpInstance.ToUpper() == "STANDARD") && (TmpSubType.ToUpper() == "OTHER")) && (TmpItemType.ToUpper() == "CABINETS")))
                            {
                                DataRow TmpRow = this.objData.Tables["tbl2020CabinetsDoors"].NewRow();
                                TmpRow[0] = cabinetID;
                                TmpRow[1] = TmpSKU;
                                TmpRow[2] = TmpDesc;
                                TmpRow[3] = "Other";
                                TmpRow[4] = TmpSubType;
                                TmpRow[5] = tmpQty;
                                TmpRow[6] = TmpCutPart;
                                TmpRow[7] = TmpFinish;
                                TmpRow[8] = TmpHinge;
                                TmpRow[9] = AWidthNum;
                                TmpRow[10] = AWidthFrac;
                                TmpRow[11] = AHeightNum;
                                TmpRow[12] = AHeightFrac;
                                TmpRow[13] = ADepthNum;
                                TmpRow[14] = ADepthFrac;
                                TmpRow[15] = TmpColor;
                                this.objData.Tables["tbl2020CabinetsDoors"].Rows.Add(TmpRow);
                            }
                            // Per-item values are cleared and cabinetID advances for every Item,
                            // whether stored or not, so CabinetIDs can have gaps. TmpInstance and
                            // TmpItemType are not cleared here, so an Item lacking those elements
                            // keeps the previous Item's values.
                            AWidthNum = 0;
                            AWidthFrac = 0;
                            AHeightNum = 0;
                            AHeightFrac = 0;
                            ADepthNum = 0;
                            ADepthFrac = 0;
                            tmpQty = 0.0;
                            TmpSKU = "";
                            TmpDesc = "";
                            TmpColor = "";
                            TmpCutPart = "";
                            TmpFinish = "";
                            TmpHinge = "";
                            TmpSubType = "";
                            cabinetID++;
                        }
                        if (xmlNodeReader.NodeType == XmlNodeType.Element)
                        {
                            // Element names are matched case-sensitively. The Component test reads
                            // the SKU, instance and item type, so those elements must come before
                            // Component in the Item for it to be parsed.
                            switch (xmlNodeReader.Name)
                            {
                                case "UserCode":
                                    // UserCode supplies the SKU stored in the cabinet row and
                                    // required to be non-empty by the Component test.
                                    TmpSKU = xmlNodeReader.ReadString();
                                    break;

                                case "Description":
                                    // Only the Item's own Description at depth 1 is kept, not
                                    // descriptions nested deeper in the Item.
                                    if (xmlNodeReader.Depth == 1)
                                    {
                                        TmpDesc = xmlNodeReader.ReadString();
                                    }
                                    break;

                                case "Instance":
                                    // Instance and ItemTypeName are kept as read and compared in
                                    // upper case later.
                                    TmpInstance = xmlNodeReader.ReadString();
                                    break;

                                case "ItemTypeName":
                                    TmpItemType = xmlNodeReader.ReadString();
                                    break;

                                case "SubTypeName":
                                    TmpSubType = xmlNodeReader.ReadString();
                                    break;

                                case "Finish":
                                    TmpFinish = xmlNodeReader.ReadString();
                                    break;

                                case "Hinge":
                                    TmpHinge = xmlNodeReader.ReadString();
                                    break;

                                case "Quantity":
                                {
                                    // Only the Item's own Quantity counts. An empty value leaves
                                    // the current quantity, which is 0 after each reset; other
                                    // text goes through the culture-aware parser.
                                    if (xmlNodeReader.Depth == 1)
                                    {
                                        Dat_Temp = xmlNodeReader.ReadString();
                                        if (string.IsNullOrEmpty(Dat_Temp)) { break; }
                                        tmpQty = cultural.Convert_StringToDouble(Dat_Temp);
                                    }
                                    break;
                                }

                                case "Component":
                                    // Components are parsed only for Standard, Attachement or
                                    // Blind cabinet items that already have a SKU.
                                    if (((TmpInstance.ToUpper() == "STANDARD") || ((TmpInstance.ToUpper() == "ATTACHEMENT") || (TmpInstance.ToUpper() == "BLIND"))) && ((TmpItemType.ToUpper() == "CABINETS") && (TmpSKU.Length > 0)))
                                    {
                                        // ReadOuterXml returns the whole Component element as text
                                        // and moves the reader past it. The ReadString that
                                        // follows therefore reads from the next node, and that
                                        // text becomes TmpColor, later stored with the cabinet
                                        // row.
                                        Dat_Temp = xmlNodeReader.ReadOuterXml();
                                        TmpColor = xmlNodeReader.ReadString();
                                        // The current cabinetID is passed before the end-tag
                                        // increment, so it equals the CabinetID that this Item's
                                        // own row gets. The build pass looks up Door and Drawer
                                        // rows by that same ID.
                                        this.ParseData_2020Cabinets(Dat_Temp, cabinetID, TmpSKU, TmpSubType, TmpColor);
                                    }
                                    break;

                                case "Var":
                                {
                                    // Only Dim variables with ID 0, 1 or 2 that are direct
                                    // children of a Cabinets item are read, as depth, height and
                                    // width respectively.
                                    if ((TmpItemType.ToUpper() == "CABINETS") && (xmlNodeReader.Depth == 1))
                                    {
                                        int Num_Temp = 0;
                                        int Frac_Temp = 0;
                                        string VarID = xmlNodeReader.GetAttribute("ID");
                                        string VarType = xmlNodeReader.GetAttribute("Type");
                                        if ((VarType == "Dim"))
                                        {
                                            if ((((VarID == "0") || (VarID == "1")) || (VarID == "2")))
                                            {
                                                Dat_Temp = xmlNodeReader.ReadString();
                                                // A value with a slash is split at its first space:
                                                // for 23 1/2, the whole part is 23 and 1/2 goes to
                                                // GetFractionDenominatorValue. A slash with no
                                                // space, as in 1/2 alone, leaves both parts 0, and
                                                // so does non-numeric text; a plain 24 gives 24 with
                                                // fraction 0.
                                                if (Dat_Temp.Contains("/"))
                                                {
                                                    string Fraction_Temp = "";
                                                    string Whole_Temp = "";
                                                    int index = Dat_Temp.IndexOf(" ");
                                                    if (index > -1)
                                                    {
                                                        Whole_Temp = Dat_Temp.Substring(0, index);
                                                        Whole_Temp.Trim();
                                                        if (!(this.objMisc.testForNonNumericCharacters(Whole_Temp, true, false)))
                                                        {
                                                            Num_Temp = int.Parse(Whole_Temp);
                                                        }
                                                        Fraction_Temp = Dat_Temp.Substring(index + 1);
                                                        Fraction_Temp.Trim();
                                                        Frac_Temp = this.GetFractionDenominatorValue(Fraction_Temp);
                                                    }
                                                }
                                                else if (!(this.objMisc.testForNonNumericCharacters(Dat_Temp, true, false)))
                                                {
                                                    Num_Temp = int.Parse(Dat_Temp);
                                                }
                                                // The zero assignments are overwritten at once, so
                                                // each dimension takes the parsed pair directly.
                                                if ((VarID == "0"))
                                                {
                                                    ADepthNum = 0;
                                                    ADepthFrac = 0;
                                                    ADepthNum = Num_Temp;
                                                    ADepthFrac = Frac_Temp;
                                                }
                                                if ((VarID == "1"))
                                                {
                                                    AHeightNum = 0;
                                                    AHeightFrac = 0;
                                                    AHeightNum = Num_Temp;
                                                    AHeightFrac = Frac_Temp;
                                                }
                                                if ((VarID == "2"))
                                                {
                                                    AWidthNum = 0;
                                                    AWidthFrac = 0;
                                                    AWidthNum = Num_Temp;
                                                    AWidthFrac = Frac_Temp;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                process++;

                // Build Cabinet & Door/Drawer Lines
                int currCabinetID = 0;
                // strExpr and strSort are not locals but class members, reused by every filter and
                // sort in this method.
                strExpr = "Type = 'Cabinet'";
                strSort = "CabinetID Asc";
                // Cabinet rows are processed in CabinetID order, so each cabinet's lines follow
                // its own header line in the import table.
                DataRow[] cabinetRows = this.objData.Tables["tbl2020CabinetsDoors"].Select(strExpr, strSort);
                foreach (DataRow cabRow in cabinetRows)
                {
                    // The cabinet row's values are copied back into the shared working variables,
                    // replacing whatever the parsing passes left in them.
                    cabinetID = (int)cabRow[0];
                    TmpSKU = cabRow[1].ToString();
                    TmpDesc = cabRow[2].ToString();
                    TmpSubType = cabRow[4].ToString();
                    // The casts expect the column types written by the parsing pass: int for IDs
                    // and dimensions, double for the quantity.
                    tmpQty = (double)cabRow[5];
                    TmpCutPart = "";
                    TmpFinish = "";
                    AWidthNum = (int)cabRow[9];
                    AWidthFrac = (int)cabRow[10];
                    AHeightNum = (int)cabRow[11];
                    AHeightFrac = (int)cabRow[12];
                    ADepthNum = (int)cabRow[13];
                    ADepthFrac = (int)cabRow[14];
                    TmpColor = cabRow[15].ToString();
                    // A header line is written the first time a CabinetID is met, and since each
                    // Item stores at most one row, every cabinet row gets a header. For cabinetID
                    // 3 and SKU B24, the group key is Cabinet3:B24 and the description is
                    // Cabinet3:B24 (B24-desc).
                    if (cabinetID != currCabinetID)
                    {
                        TmpCabinetSKU = "Cabinet" + cabinetID.ToString() + ":" + TmpSKU;
                        // The header line carries no price or quantity. Its group key in column
                        // 0x11 links it to every line written for this cabinet, and column 0x12 is
                        // true only on header lines among the lines written here.
                        DataRow TmpRow = this.objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                        TmpRow[0] = "";
                        TmpRow[1] = TmpCabinetSKU + " (" + TmpSKU + "-" + TmpDesc + ")";
                        TmpRow[2] = 0.0;
                        TmpRow[3] = 0.0;
                        TmpRow[4] = 0.0;
                        TmpRow[5] = 0.0;
                        TmpRow[6] = "";
                        TmpRow[7] = 0.0;
                        TmpRow[8] = 0.0;
                        TmpRow[9] = "Cabinets";
                        TmpRow[10] = "20-20 Kitchen";
                        TmpRow[11] = "20-20 Kitchen Kits";
                        TmpRow[12] = 0.0;
                        TmpRow[13] = 0.0;
                        TmpRow[14] = 0.0;
                        TmpRow[15] = 0.0;
                        TmpRow[0x10] = "C";
                        TmpRow[0x11] = TmpCabinetSKU;
                        TmpRow[0x12] = true;
                        TmpRow[0x13] = "";
                        TmpRow[20] = "";
                        TmpRow[0x15] = "";
                        TmpRow[0x16] = "";
                        TmpRow[0x17] = true;
                        TmpRow[0x18] = "";
                        TmpRow[0x19] = "";
                        TmpRow[0x1a] = false;
                        TmpRow[0x1b] = "";
                        TmpRow[0x1c] = false;
                        TmpRow[0x1d] = false;
                        TmpRow[30] = "NA";
                        TmpRow[0x1f] = false;
                        TmpRow[0x20] = 0;
                        TmpRow[0x21] = "Category";
                        TmpRow[0x22] = "";
                        TmpRow[0x23] = 0.0;
                        TmpRow[0x24] = 0.0;
                        TmpRow[0x25] = "";
                        TmpRow[0x26] = 0.0;
                        TmpRow[0x27] = false;
                        TmpRow[40] = 0;
                        TmpRow[0x29] = 1.0;
                        TmpRow[0x2a] = 0.0;
                        TmpRow[0x2b] = 0.0;
                        TmpRow[0x2c] = 0.0;
                        TmpRow[0x2d] = 0.0;
                        TmpRow[0x2e] = 0.0;
                        TmpRow[0x2f] = 0.0;
                        TmpRow[0x30] = 0.0;
                        TmpRow[0x31] = 0.0;
                        TmpRow[50] = 0.0;
                        TmpRow[0x33] = 0.0;
                        TmpRow[0x34] = 0.0;
                        TmpRow[0x35] = "";
                        TmpRow[0x36] = "";
                        TmpRow[0x37] = "";
                        TmpRow[0x38] = "";
                        TmpRow[0x39] = "";
                        TmpRow[0x3a] = "";
                        this.objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(TmpRow);
                        currCabinetID = cabinetID;
                    }
                    // The SKU is reformatted with format_string before it serves as the kit key
                    // and is written to the lines.
                    TmpSKU = this.objMisc.format_string(TmpSKU, 1);
                    strExpr = "IdentifyingSku = '" + TmpSKU + "' AND (KitType = 'Base Cabinet' OR KitType = 'Tall Cabinet' OR KitType = 'Wall Cabinet')";
                    DataRow[] kitRows = this.objData.Tables["tblKits"].Select(strExpr);
                    // With no matching cabinet kit, the cabinet goes in as a single EA line with
                    // the item's quantity, sub type and dimensions. Its doors and drawers are not
                    // listed, because the door lookup runs only in the kit branch.
                    if (kitRows.Length == 0)
                    {
                        DataRow TmpRow = this.objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                        TmpRow[0] = TmpSKU;
                        TmpRow[1] = TmpDesc;
                        TmpRow[2] = 0.0;
                        TmpRow[3] = 0.0;
                        TmpRow[4] = 0.0;
                        TmpRow[5] = 0.0;
                        TmpRow[6] = "EA";
                        TmpRow[7] = tmpQty;
                        TmpRow[8] = 0.0;
                        TmpRow[9] = "Cabinet";
                        TmpRow[10] = "20-20 Kitchen";
                        TmpRow[11] = "20-20 Kitchen Kits";
                        TmpRow[12] = 0.0;
                        TmpRow[13] = 0.0;
                        TmpRow[14] = 0.0;
                        TmpRow[15] = 0.0;
                        TmpRow[0x10] = "C";
                        TmpRow[0x11] = TmpCabinetSKU;
                        TmpRow[0x12] = false;
                        TmpRow[0x13] = "";
                        TmpRow[20] = "";
                        TmpRow[0x15] = "";
                        TmpRow[0x16] = "";
                        TmpRow[0x17] = true;
                        TmpRow[0x18] = "";
                        TmpRow[0x19] = "";
                        TmpRow[0x1a] = false;
                        TmpRow[0x1b] = "";
                        TmpRow[0x1c] = false;
                        TmpRow[0x1d] = false;
                        TmpRow[30] = TmpSubType;
                        TmpRow[0x1f] = false;
                        TmpRow[0x20] = 0;
                        TmpRow[0x21] = "Category";
                        TmpRow[0x22] = "";
                        TmpRow[0x23] = 0.0;
                        TmpRow[0x24] = 0.0;
                        TmpRow[0x25] = "EA";
                        TmpRow[0x26] = tmpQty;
                        TmpRow[0x27] = true;
                        TmpRow[40] = 0;
                        TmpRow[0x29] = 1.0;
                        TmpRow[0x2a] = 1.0;
                        TmpRow[0x2b] = AWidthNum;
                        TmpRow[0x2c] = AWidthFrac;
                        TmpRow[0x2d] = AHeightNum;
                        TmpRow[0x2e] = AHeightFrac;
                        TmpRow[0x2f] = ADepthNum;
                        TmpRow[0x30] = ADepthFrac;
                        TmpRow[0x31] = 0.0;
                        TmpRow[50] = 0.0;
                        TmpRow[0x33] = 0.0;
                        TmpRow[0x34] = 0.0;
                        TmpRow[0x35] = "";
                        TmpRow[0x36] = "";
                        TmpRow[0x37] = "";
                        TmpRow[0x38] = "";
                        TmpRow[0x39] = "";
                        TmpRow[0x3a] = "";
                        this.objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(TmpRow);
                    }
                    else
                    {
                        // With a kit, a kit record is added first, followed by one line per kit
                        // product of every matching kit.
                        this.AddQuoteKitRecord(TmpSKU, "", "Cabinet", TmpCabinetSKU, "", 0.0, 0.0, "", "");
                        foreach (DataRow kitRow in kitRows)
                        {
                            int tmpKitID = (int)kitRow[0];
                            strExpr = "KitID = " + tmpKitID;
                            DataRow[] kitProductRows = this.objData.Tables["tblKitProducts"].Select(strExpr);
                            foreach (DataRow kitProdRow in kitProductRows)
                            {
                                bool addDataLine = true;
                                // Kit product columns read here are the part ID, part SKU, unit
                                // quantity, sub quantity, door finish ID and percentage adder.
                                int tmpKitPartID = (int)kitProdRow[1];
                                string tmpKitPartSKU = kitProdRow[3].ToString();
                                double TmpUnit = (double)kitProdRow[4];
                                double subQty = (double)kitProdRow[5];
                                int tmpDFID = (int)kitProdRow[7];
                                int pctAdder = (int)kitProdRow[8];
                                // The cabinet's color resolves to a door finish ID. A product tied
                                // to a finish ID above 1 is kept only when it matches that ID, so
                                // IDs 0 and 1 always pass, while a product tied to 7 is dropped
                                // for a color that resolves to 5.
                                int tmpDoorFinID = this.GetDoorFinishStyleID("", TmpColor, false);
                                if ((tmpDFID > 1) && (tmpDFID != tmpDoorFinID))
                                {
                                    addDataLine = false;
                                }
                                // The kit part name becomes the line's sub type, or NA when the
                                // lookup gives nothing.
                                TmpSubType = this.GetKitPartName(tmpKitPartID);
                                if (string.IsNullOrEmpty(TmpSubType))
                                {
                                    TmpSubType = "NA";
                                }
                                if (addDataLine)
                                {
                                    double TmpCost = 0.0;
                                    double TmpBasePrice = 0.0;
                                    double TmpMkup = 0.0;
                                    double TmpMargin = 0.0;
                                    string TmpKPDesc = "";
                                    string TmpUOM = "";
                                    tmpKitPartSKU = this.objMisc.format_string(tmpKitPartSKU, 1);
                                    strExpr = "Sku = '" + tmpKitPartSKU + "'";
                                    // Description, unit of measure and cost come from the product
                                    // with this SKU. If several match, the last one wins; if none
                                    // matches, the line keeps a cost of 0 and empty text.
                                    DataRow[] productRows = this.objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
                                    foreach (DataRow prodRow in productRows)
                                    {
                                        TmpKPDesc = prodRow[1].ToString();
                                        TmpUOM = prodRow[2].ToString();
                                        TmpCost = (double)prodRow[4];
                                    }
                                    TmpBasePrice = TmpCost;
                                    // The percentage adder raises the unit quantity, and dividing
                                    // by 100.0 keeps the division from being integer. A unit of 2
                                    // with an adder of 10 becomes 2.2.
                                    if (pctAdder > 0)
                                    {
                                        TmpUnit += TmpUnit * (pctAdder / 100.0);
                                    }
                                    // Markup and margin are computed only for a positive cost and
                                    // stay 0 otherwise. The base price passed in is the cost
                                    // itself.
                                    if (TmpCost > 0.0)
                                    {
                                        TmpMkup = this.objQuote.calculateMarkup(TmpCost, TmpBasePrice);
                                        TmpMargin = this.objQuote.calculateMargin(TmpCost, TmpBasePrice);
                                    }
                                    // Sell is the base price times the adjusted unit, so a cost of
                                    // 15 with a unit of 2.2 gives 33.
                                    double TmpSell = TmpBasePrice * TmpUnit;
                                    DataRow TmpRow = this.objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                                    TmpRow[0] = tmpKitPartSKU;
                                    TmpRow[1] = TmpKPDesc;
                                    TmpRow[2] = TmpCost;
                                    TmpRow[3] = TmpMargin;
                                    TmpRow[4] = TmpMkup;
                                    TmpRow[5] = TmpBasePrice;
                                    TmpRow[6] = TmpUOM;
                                    TmpRow[7] = TmpUnit;
                                    TmpRow[8] = TmpSell;
                                    TmpRow[9] = "Cabinet";
                                    TmpRow[10] = "20-20 Kitchen";
                                    TmpRow[11] = "20-20 Kitchen Kits";
                                    TmpRow[12] = 0.0;
                                    TmpRow[13] = 0.0;
                                    TmpRow[14] = 0.0;
                                    TmpRow[15] = 0.0;
                                    TmpRow[0x10] = "C";
                                    TmpRow[0x11] = TmpCabinetSKU;
                                    TmpRow[0x12] = false;
                                    TmpRow[0x13] = "";
                                    TmpRow[20] = "";
                                    TmpRow[0x15] = "";
                                    TmpRow[0x16] = "";
                                    TmpRow[0x17] = false;
                                    TmpRow[0x18] = "";
                                    TmpRow[0x19] = "";
                                    TmpRow[0x1a] = false;
                                    TmpRow[0x1b] = "";
                                    TmpRow[0x1c] = false;
                                    TmpRow[0x1d] = false;
                                    TmpRow[30] = TmpSubType;
                                    TmpRow[0x1f] = false;
                                    TmpRow[0x20] = 0;
                                    TmpRow[0x21] = "";
                                    TmpRow[0x22] = "";
                                    TmpRow[0x23] = TmpCost;
                                    TmpRow[0x24] = TmpCost;
                                    TmpRow[0x25] = TmpUOM;
                                    TmpRow[0x26] = TmpUnit;
                                    TmpRow[0x27] = true;
                                    TmpRow[40] = 0;
                                    TmpRow[0x29] = 1.0;
                                    // Column 0x2a holds the kit product's own sub quantity, where
                                    // the plain cabinet and door lines hold 1.
                                    TmpRow[0x2a] = subQty;
                                    TmpRow[0x2b] = AWidthNum;
                                    TmpRow[0x2c] = AWidthFrac;
                                    TmpRow[0x2d] = AHeightNum;
                                    TmpRow[0x2e] = AHeightFrac;
                                    TmpRow[0x2f] = ADepthNum;
                                    TmpRow[0x30] = ADepthFrac;
                                    TmpRow[0x31] = 0.0;
                                    TmpRow[50] = 0.0;
                                    TmpRow[0x33] = 0.0;
                                    TmpRow[0x34] = 0.0;
                                    TmpRow[0x35] = "";
                                    TmpRow[0x36] = "";
                                    TmpRow[0x37] = "";
                                    TmpRow[0x38] = "";
                                    TmpRow[0x39] = "";
                                    TmpRow[0x3a] = "";
                                    this.objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(TmpRow);
                                }
                            }
                        }
                        // Door and drawer rows for this cabinet, in SKU order. They share the
                        // table with cabinets but use a different layout: SKU, finish SKU,
                        // description, quantity, hinge and drilling codes, then width and height
                        // pairs.
                        strExpr = "CabinetID = " + cabinetID + " AND (Type = 'Door' OR Type = 'Drawer')";
                        strSort = "Sku Asc";
                        DataRow[] doorRows = this.objData.Tables["tbl2020CabinetsDoors"].Select(strExpr, strSort);
                        foreach (DataRow doorRow in doorRows)
                        {
                            string cabSKU = doorRow[1].ToString();
                            string finishSKU = doorRow[2].ToString();
                            string cabDesc = doorRow[3].ToString();
                            double cabQTY = (double)doorRow[5];
                            int HingeCode = (int)doorRow[9];
                            int DrillingCode = (int)doorRow[10];
                            int cabW_Num = (int)doorRow[11];
                            int cabW_Frac = (int)doorRow[12];
                            int cabH_Num = (int)doorRow[13];
                            int cabH_Frac = (int)doorRow[14];
                            // The finish SKU and the cabinet color give two IDs. With the false
                            // flag the result is the finish, named through GetFinishName; with the
                            // true flag it is the door style, named through GetStyleName and used
                            // to find a Cabinet Door kit.
                            int subStyleID = this.GetDoorFinishStyleID(finishSKU, TmpColor, false);
                            TmpFinish = this.GetFinishName(subStyleID);
                            int DoorStyleID = this.GetDoorFinishStyleID(finishSKU, TmpColor, true);
                            TmpCutPart = this.GetStyleName(DoorStyleID);
                            strExpr = "KitType = 'Cabinet Door' AND StyleID = " + DoorStyleID;
                            DataRow[] doorKitRows = this.objData.Tables["tblKits"].Select(strExpr);
                            // Without a door kit, the door is listed as a plain EA line with no
                            // dimensions, carrying its style, top wrap and finish names in columns
                            // 0x35 to 0x37.
                            if (doorKitRows.Length == 0)
                            {
                                DataRow TmpRow = this.objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                                TmpRow[0] = cabSKU;
                                TmpRow[1] = finishSKU;
                                TmpRow[2] = 0.0;
                                TmpRow[3] = 0.0;
                                TmpRow[4] = 0.0;
                                TmpRow[5] = 0.0;
                                TmpRow[6] = "EA";
                                TmpRow[7] = cabQTY;
                                TmpRow[8] = 0.0;
                                TmpRow[9] = "Cabinet " + cabDesc;
                                TmpRow[10] = "20-20 Kitchen";
                                TmpRow[11] = "20-20 Kitchen Kits";
                                TmpRow[12] = 0.0;
                                TmpRow[13] = 0.0;
                                TmpRow[14] = 0.0;
                                TmpRow[15] = 0.0;
                                TmpRow[0x10] = "C";
                                TmpRow[0x11] = TmpCabinetSKU;
                                TmpRow[0x12] = false;
                                TmpRow[0x13] = "";
                                TmpRow[20] = "";
                                TmpRow[0x15] = "";
                                TmpRow[0x16] = "";
                                TmpRow[0x17] = true;
                                TmpRow[0x18] = "";
                                TmpRow[0x19] = "";
                                TmpRow[0x1a] = false;
                                TmpRow[0x1b] = "";
                                TmpRow[0x1c] = false;
                                TmpRow[0x1d] = false;
                                TmpRow[30] = "Cabinet Door";
                                TmpRow[0x1f] = false;
                                TmpRow[0x20] = 0;
                                TmpRow[0x21] = "";
                                TmpRow[0x22] = "";
                                TmpRow[0x23] = 0.0;
                                TmpRow[0x24] = 0.0;
                                TmpRow[0x25] = "EA";
                                TmpRow[0x26] = cabQTY;
                                TmpRow[0x27] = true;
                                TmpRow[40] = 0;
                                TmpRow[0x29] = 1.0;
                                TmpRow[0x2a] = 1.0;
                                TmpRow[0x2b] = 0.0;
                                TmpRow[0x2c] = 0.0;
                                TmpRow[0x2d] = 0.0;
                                TmpRow[0x2e] = 0.0;
                                TmpRow[0x2f] = 0.0;
                                TmpRow[0x30] = 0.0;
                                TmpRow[0x31] = 0.0;
                                TmpRow[50] = 0.0;
                                TmpRow[0x33] = 0.0;
                                TmpRow[0x34] = 0.0;
                                TmpRow[0x35] = TmpCutPart;
                                TmpRow[0x36] = TmpTopWrap;
                                TmpRow[0x37] = TmpFinish;
                                TmpRow[0x38] = "";
                                TmpRow[0x39] = "";
                                TmpRow[0x3a] = "";
                                this.objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(TmpRow);
                            }
                            else
                            {
                                int kitID = 0;
                                string kitSKU = "";
                                // If several door kits match the style, the last one supplies the
                                // kit ID and SKU.
                                foreach (DataRow doorKitRow in doorKitRows)
                                {
                                    kitID = (int)doorKitRow[0];
                                    kitSKU = doorKitRow[2].ToString();
                                }
                                // Width and height become decimal numbers from the whole part plus
                                // the converted fraction code. A whole width of 15 with a code
                                // that converts to 0.5 gives an x of 15.5.
                                double x = cabW_Num + this.ConvertFractionToNumeric(cabW_Frac);
                                double y = cabH_Num + this.ConvertFractionToNumeric(cabH_Frac);
                                // The kit record is added before its products, with the cabinet
                                // SKU and group key, so both fall under this cabinet.
                                this.AddQuoteKitRecord(kitSKU, TmpSKU, cabDesc, TmpCabinetSKU, TmpFinish, x, y, TmpTopWrap, TmpCutPart);
                                this.Add2020CabinetDoorKitProducts(kitID, subStyleID, x, y, TmpCabinetSKU, cabDesc);
                            }
                        }
                    }
                }
                process++;
                // Add other items
                currCabinetID = 0;
                // Other rows are added last, after all cabinets, in CabinetID order and without
                // any kit lookup.
                strExpr = "Type = 'Other'";
                strSort = "CabinetID Asc";
                DataRow[] otherRows = this.objData.Tables["tbl2020CabinetsDoors"].Select(strExpr, strSort);
                foreach (DataRow otherRow in otherRows)
                {
                    cabinetID = (int)otherRow[0];
                    TmpSKU = otherRow[1].ToString();
                    TmpDesc = otherRow[2].ToString();
                    TmpSubType = otherRow[4].ToString();
                    tmpQty = (double)otherRow[5];
                    TmpCutPart = "";
                    TmpFinish = "";
                    AWidthNum = (int)otherRow[9];
                    AWidthFrac = (int)otherRow[10];
                    AHeightNum = (int)otherRow[11];
                    AHeightFrac = (int)otherRow[12];
                    ADepthNum = (int)otherRow[13];
                    ADepthFrac = (int)otherRow[14];
                    TmpColor = otherRow[15].ToString();
                    // Each Other row gives one EA line with its quantity, sub type and dimensions,
                    // under the same fixed source labels as the cabinet lines.
                    DataRow TmpRow = this.objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                    TmpRow[0] = TmpSKU;
                    TmpRow[1] = TmpDesc;
                    TmpRow[2] = 0.0;
                    TmpRow[3] = 0.0;
                    TmpRow[4] = 0.0;
                    TmpRow[5] = 0.0;
                    TmpRow[6] = "EA";
                    TmpRow[7] = tmpQty;
                    TmpRow[8] = 0.0;
                    TmpRow[9] = "Other";
                    TmpRow[10] = "20-20 Kitchen";
                    TmpRow[11] = "20-20 Kitchen Kits";
                    TmpRow[12] = 0.0;
                    TmpRow[13] = 0.0;
                    TmpRow[14] = 0.0;
                    TmpRow[15] = 0.0;
                    TmpRow[0x10] = "C";
                    TmpRow[0x11] = TmpCabinetSKU;
                    TmpRow[0x12] = false;
                    TmpRow[0x13] = "";
                    TmpRow[20] = "";
                    TmpRow[0x15] = "";
                    TmpRow[0x16] = "";
                    TmpRow[0x17] = true;
                    TmpRow[0x18] = "";
                    TmpRow[0x19] = "";
                    TmpRow[0x1a] = false;
                    TmpRow[0x1b] = "";
                    TmpRow[0x1c] = false;
                    TmpRow[0x1d] = false;
                    TmpRow[30] = TmpSubType;
                    TmpRow[0x1f] = false;
                    TmpRow[0x20] = 0;
                    TmpRow[0x21] = "Category";
                    TmpRow[0x22] = "";
                    TmpRow[0x23] = 0.0;
                    TmpRow[0x24] = 0.0;
                    TmpRow[0x25] = "EA";
                    TmpRow[0x26] = tmpQty;
                    TmpRow[0x27] = true;
                    TmpRow[40] = 0;
                    TmpRow[0x29] = 1.0;
                    TmpRow[0x2a] = 1.0;
                    TmpRow[0x2b] = AWidthNum;
                    TmpRow[0x2c] = AWidthFrac;
                    TmpRow[0x2d] = AHeightNum;
                    TmpRow[0x2e] = AHeightFrac;
                    TmpRow[0x2f] = ADepthNum;
                    TmpRow[0x30] = ADepthFrac;
                    TmpRow[0x31] = 0.0;
                    TmpRow[50] = 0.0;
                    TmpRow[0x33] = 0.0;
                    TmpRow[0x34] = 0.0;
                    TmpRow[0x35] = "";
                    TmpRow[0x36] = "";
                    TmpRow[0x37] = "";
                    TmpRow[0x38] = "";
                    TmpRow[0x39] = "";
                    TmpRow[0x3a] = "";
                    this.objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(TmpRow);
                }
                // Only the table's row count decides the warning, and the import still returns
                // true when no lines were added.
                if (this.objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
                {
                    strMsg = "Warning !" + "\n" + "NO records Imported." + "\n";
                    this.objQuote.addQuoteLogEntry(strMsg, "C_Import:2020-2", false);
                }
                return true;
            }
            catch (Exception e)
            {
                // The process number narrows the failure to a stage; for example, a style
                // description that is not an integer reports process 4.
                strMsg = e.Message + "\n" + "Error on process " + process;
                objMisc.displayMessage(strMsg, "C_Import:2020-2", true, true);
                return false;
            }
            finally
            {
                // Runs after both success and failure, so the wait cursor is always replaced by
                // the default.
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
