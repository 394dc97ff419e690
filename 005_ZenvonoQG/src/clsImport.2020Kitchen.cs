/*
 * Reads a 20-20 Kitchen project XML file into the quote's tblImportFile table, then prices and
 * sorts the imported rows. The document is walked in a fixed order. The file version is read
 * first. Customer profile fields go into the quote's sold-to and ship-to properties. Catalog,
 * feature-set and style data are loaded into the helper tables tbl2020, tbl2020FeatureSets and
 * tbl2020Styles, which the item pass then looks up. Each Item becomes an import row, and a comment
 * header row is added once per category. Many method-level locals act as per-item accumulators
 * that are reset at each Item end tag, while square-foot totals, cabinet numbering and placeholder
 * SKU counters carry across items. Finally, after-sale services are added, duplicate special items
 * are removed, and objOptions.iImportPricingMethod2020 chooses a pricing routine.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace Zenvono.QG
{
    internal partial class clsImport
    {
        #region "2020 Kitchen"
        /// <summary>
        /// Returns true once every pass has finished and false if any exception is raised along the
        /// way. In that case the message and the parsed file version are shown. SchemaFileName is
        /// not read in this body; FileName is passed both to XmlDocument.Load and to
        /// objMisc.formatFileName.
        /// </summary>
        private Boolean Open2020Kitchen(string FileName, string SchemaFileName)
        {
            // Per-item import flag. It starts true, any exclusion rule at an Item end tag can
            // clear it, and it is set back to true when the item's state is reset, so one skipped
            // item never blocks the next.
            Boolean blnImport = true;
            // Set when a cabinet charge row's SKU matches a style described as "BASE DOOR
            // UP-CHARGE". Nothing in this method sets it back to false, so once seen, the missing
            // door up-charge record is never synthesised for the rest of the import.
            Boolean blnAlsoFound_SStyle = false;
            // Counterpart of the flag above for a "DRAWERS STYLE" match. It also stays true for
            // the rest of the import once set, which suppresses the missing drawer up-charge
            // record.
            Boolean blnAlsoFound_DStyle = false;
            // Counter for placeholder SKUs "NA1", "NA2" and so on, given to rows with no SKU.
            // Items and after-sale services share it, so if items use NA1 and NA2, the first
            // SKU-less service becomes NA3.
            Int32 iSeq = 1;
            // Running cabinet number. It starts at 1 and rises by one each time a Base, Tall or
            // Wall item's whole line number exceeds the last whole number seen.
            Int32 iSeq_CB = 1;
            // Scratch index reused for the position of "</Value>" in price markup and of the space
            // that separates a whole number from its fraction.
            Int32 iEndPos_Product = -1;
            // Only the first Version element read sets this. It is used only in the error message
            // built in the catch block.
            double dblVersion = 0;
            // Taken from the item's ZoneID and parsed with Int32.Parse. The cabinet and countertop
            // exclusion rule tests it against -1, and it is reset to 0 after each item.
            Int32 iPQty = 0;
            // Per-item cost, retail price and quantity taken from the Item's Price and Quantity
            // children. All three return to 0 after each item, so an item without a Price element
            // imports at zero.
            double dblRefExtCost = 0;
            double dblRefExtPrice = 0;
            double dblRefQuantity = 0;
            // Six values filled in pairs from the cabinet Var Dim IDs 0, 1 and 2. Each _W field
            // holds the whole number and each _H field holds the fraction denominator. They are
            // not reset between items, so an item without its own Dim values carries the previous
            // item's numbers.
            Int32 iExcess_LeadThreshold_CB_W = 0;
            Int32 iExcess_LeadThreshold_CB_H = 0;
            Int32 iExcess_LeadThreshold_Tk_W = 0;
            Int32 iExcess_LeadThreshold_Tk_H = 0;
            Int32 iExcess_LeadThreshold_Dp_W = 0;
            Int32 iExcess_LeadThreshold_Dp_H = 0;
            // Toe-kick values, set by ParseData_2020Dimensions_Toekick from a Component's markup.
            // Like the Dim pairs, they keep their value until another Component overwrites them.
            Int32 iDepth_Tk_Offset_x16 = 0;
            Int32 iDepth_Tk_Offset = 0;
            Int32 iHeight_Tk_x16_Offset = 0;
            Int32 iHeight_Tk_Offset = 0;
            // Denominator returned from the last fractional dimension. It is reset for each
            // cabinet dimension, so a whole-number dimension stores 0.
            Int32 iFractionDenominator = 0;
            // Scratch holder for the numeric part of a fraction in attachment dimensions. It is
            // cleared before each parse.
            double dblFractionValue = 0;
            // Area returned for the current item's Component. The square-foot units are derived
            // from it, and it is set back to 0 after every item so a following item without a
            // Component gets no units.
            double dblTotalArea = 0;
            // Drawer, door and finish areas summed over Standard cabinet items. They keep
            // accumulating across items until a charge item uses them or the missing-record logic
            // resets them.
            double dblDrwSqFt = 0;
            double dblDorSqFt = 0;
            double dblDorFinSqFt = 0;
            // Per-item text fields that the Item children fill in. They are written into the
            // import row at the Item end tag and then reset. strUOM returns to "EA", and category,
            // cabinet number and subtype return to "NA".
            string strUserSku = "";
            string strManufCode = "";
            string strUOM = "EA";
            string strDescription = "";
            string strImportType = "";
            string strPhoneType = "";
            string strAddressBook = "";
            string strProfileNotes = "";
            string strCategory = "";
            // Starts as an empty string, but after the first item it is reset to "NA". Later
            // checks compare against "NA" or test for a "Cabinet" prefix.
            string strCabinetNumber = "";
            string strValue = "";
            string strDrawerStyle = "";
            string strDoorStyle = "";
            string strFinish = "";
            string strSubType = "";
            // Set only from the tbl2020Styles description found for a cabinet charge SKU. It is
            // renamed to an up-charge label once its units are chosen, and it is written into row
            // column 19.
            string strStyle = "";
            string strInstance = "";
            // Feature ID, reused by the feature-set, style and item passes as a scratch value.
            // Each pass clears or overwrites it before use.
            string strProductCatalog_FeatureID = "";
            string strFeatureSetType = "";
            string strPriceLevel_FeatureSet = "";

            DataRow dr;
            DataRow[] drMatchingRec;
            DataRow[] drMatchingRecs_;
            clsCultural objCultural;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // objCultural parses line item numbers and quantities through
                // Convert_StringToDouble. Prices and whole dimensions use Double.Parse and
                // Int32.Parse directly.
                objCultural = new clsCultural();

                //reset tblImportFile
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();

                //If tbl2020Charges is empty to use population routine in this class
                if (objData.Tables["tbl2020Charges"].Rows.Count == 0)
                {
                    // Runs only when tbl2020Charges has no rows, so repeated imports in one
                    // session fill it once.
                    populate_QGimp();
                }


                string fnFormatted;
                // The formatted name is used only for the project header comment record added
                // next.
                fnFormatted = objMisc.formatFileName(FileName, true, true);

                //Create an entry and Comment for the Product Header row.
                AddCommentRecord_ProjectHeader(fnFormatted);

                // The whole file is loaded into memory. A malformed or missing file throws, and
                // control goes to the catch block, which returns false.
                XmlDocument objXmlDoc = new XmlDocument();
                objXmlDoc.Load(FileName);

                //File Version
                Int32 iField = 1;
                // The descendant path matches Version elements anywhere under Project.
                XmlNodeList oNodeList = objXmlDoc.SelectNodes("//Project//Version");
                foreach (XmlNode oSubNode1 in oNodeList)
                {
                    // An XmlNodeReader rooted at a node starts with that node itself, so the first
                    // Read lands on the Version element.
                    XmlNodeReader VersionFnode = new XmlNodeReader(oSubNode1);
                    while (VersionFnode.Read())
                    {
                        if (VersionFnode.NodeType == XmlNodeType.Element)
                        {
                            if (VersionFnode.Name.ToUpper() == "VERSION")
                            {
                                string str_Version = VersionFnode.ReadString();

                                if (str_Version.Length > 0)
                                {
                                    // iField counts every node read across all matched Version
                                    // nodes, not only elements. Only the very first node read can
                                    // pass this test, so later Version elements are ignored.
                                    if (iField == 1)
                                    {
                                        // Double.Parse uses the current culture, and a non-numeric
                                        // version throws into the catch block.
                                        dblVersion = Double.Parse(str_Version);
                                    }
                                }
                            }
                        }
                        // Incremented on every node, so iField is greater than 1 from the second
                        // node onward.
                        iField++;
                    }
                }

                // FIELD = Type
                // FIELD = Name
                // FIELD = Address
                // FIELD = City
                // FIELD = State
                // FIELD = Zip
                // FIELD = Country
                // FIELD = Number
                // FIELD = Email
                // FIELD = Note

                //Customer Info
                //read each Node and Value of each record(s) in file
                oNodeList = objXmlDoc.SelectNodes("//Project//Design//JobInfo//Profile");
                // Profile elements are read as a flat stream. A Type element sets the routing
                // state, and each later Name, Address or similar element is applied according to
                // the last Type values seen. The order of elements in the file therefore matters.
                foreach (XmlNode oSubNode1 in oNodeList)
                {
                    XmlNodeReader ProfileFnode = new XmlNodeReader(oSubNode1);
                    while (ProfileFnode.Read())
                    {
                        if (ProfileFnode.NodeType == XmlNodeType.Element)
                        {
                            switch (ProfileFnode.Name)
                            {
                                // A single Type value updates at most one of the three state
                                // variables: the import type, the address book or the phone type.
                                // The other two keep what earlier Type elements set, across
                                // Profile nodes too.
                                case "Type":
                                    {
                                        string strAddressType = ProfileFnode.ReadString();
                                        if (strAddressType.ToUpper() == "CUSTOMER" || strAddressType.ToUpper() == "SHIPTO")
                                        {
                                            strImportType = strAddressType;
                                        }

                                        if (strAddressType.ToUpper() == "MAIN" || strAddressType.ToUpper() == "INVOICE")
                                        {
                                            strAddressBook = strAddressType;
                                        }

                                        if (strAddressType.ToUpper() == "HOME" || strAddressType.ToUpper() == "FAX" || strAddressType.ToUpper() == "OFFICE" || strAddressType.ToUpper() == "CELLULAR")
                                        {
                                            strPhoneType = strAddressType;
                                        }
                                        break;
                                    }
                                case "Name":
                                    {
                                        string str2020Name = ProfileFnode.ReadString();
                                        // Names read while the import type is SHIPTO set the
                                        // sold-to company name. CUSTOMER names instead depend on
                                        // the element's own Type attribute.
                                        if (strImportType.ToUpper() == "SHIPTO") //company name
                                        {
                                            objQuote.QuoteSoldToCompanyName = str2020Name;
                                        }
                                        if (strImportType.ToUpper() == "CUSTOMER") //Primary Contact - Element type = LastName or FirstName
                                        {
                                            // GetAttribute returns null when the attribute is
                                            // absent. The null check skips such names rather than
                                            // failing on ToUpper.
                                            string strAddType = ProfileFnode.GetAttribute("Type");
                                            if (strAddType != null)
                                            {
                                                if (strAddType.ToUpper() == "FIRSTNAME")
                                                {
                                                    objQuote.QuoteSoldToFirstName = str2020Name;
                                                }

                                                if (strAddType.ToUpper() == "LASTNAME")
                                                {
                                                    objQuote.QuoteSoldToLastName = str2020Name;
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case "Address":
                                    {
                                        string str2020StreetAddress = ProfileFnode.ReadString();
                                        // Addresses are appended, not assigned, so two Address
                                        // elements concatenate with no separator. For example, "12
                                        // Main St" followed by "Unit 4" gives "12 Main StUnit 4".
                                        if (strImportType.ToUpper() == "SHIPTO" && strAddressBook.ToUpper() == "MAIN")
                                        {
                                            objQuote.QuoteShipToAddress += str2020StreetAddress;
                                        }

                                        if (strImportType.ToUpper() == "CUSTOMER" && strAddressBook.ToUpper() == "MAIN")
                                        {
                                            objQuote.QuoteSoldToAddress += str2020StreetAddress;
                                        }
                                        break;
                                    }
                                case "City":
                                    {
                                        string str2020City = ProfileFnode.ReadString();
                                        // The ship-to city, state, zip and country do not check
                                        // the address book, unlike the ship-to address, so any
                                        // SHIPTO profile overwrites them.
                                        if (strImportType.ToUpper() == "SHIPTO")
                                        {
                                            objQuote.QuoteShipToCity = str2020City;
                                        }

                                        if (strImportType.ToUpper() == "CUSTOMER" && strAddressBook.ToUpper() == "MAIN")
                                        {
                                            objQuote.QuoteSoldToCity = str2020City;
                                        }
                                        break;
                                    }
                                case "State":
                                    {
                                        string str2020State = ProfileFnode.ReadString();
                                        if (strImportType.ToUpper() == "SHIPTO")
                                        {
                                            objQuote.QuoteShipToState = str2020State;
                                        }

                                        if (strImportType.ToUpper() == "CUSTOMER" && strAddressBook.ToUpper() == "MAIN")
                                        {
                                            objQuote.QuoteSoldToState = str2020State;
                                        }
                                        break;
                                    }
                                case "Zip":
                                    {
                                        string str2020ZipCode = ProfileFnode.ReadString();
                                        if (strImportType.ToUpper() == "SHIPTO")
                                        {
                                            objQuote.QuoteShipToZip = str2020ZipCode;
                                        }

                                        if (strImportType.ToUpper() == "CUSTOMER" && strAddressBook.ToUpper() == "MAIN")
                                        {
                                            objQuote.QuoteSoldToZip = str2020ZipCode;
                                        }
                                        break;
                                    }
                                case "Country":
                                    {
                                        string str2020Country = ProfileFnode.ReadString();
                                        if (strImportType.ToUpper() == "SHIPTO")
                                        {
                                            objQuote.QuoteShipToCountry = str2020Country;
                                        }

                                        if (strImportType.ToUpper() == "CUSTOMER" && strAddressBook.ToUpper() == "MAIN")
                                        {
                                            objQuote.QuoteSoldToCountry = str2020Country;
                                        }
                                        break;
                                    }
                                case "Number":
                                    {
                                        string str2020Numbers = ProfileFnode.ReadString();
                                        //Home Phone
                                        if (strImportType.ToUpper() == "CUSTOMER" && strPhoneType.ToUpper() == "HOME")
                                        {
                                            objQuote.QuoteSoldToPhone += str2020Numbers;
                                        }

                                        //Fax
                                        if (strImportType.ToUpper() == "CUSTOMER" && strPhoneType.ToUpper() == "FAX")
                                        {
                                            objQuote.QuoteSoldToFax = str2020Numbers;
                                        }
                                        break;
                                    }
                                case "Email":
                                    {
                                        string str2020Email = "";

                                        str2020Email = ProfileFnode.ReadString();

                                        // Only CUSTOMER profiles supply the email. The last
                                        // CUSTOMER Email element read is the one kept.
                                        if (strImportType.ToUpper() == "CUSTOMER")
                                        {
                                            objQuote.QuoteSoldToEmail = str2020Email;
                                        }

                                        break;
                                    }
                                case "Note":
                                    {
                                        // Each note read from a customer or ship-to profile is
                                        // prefixed with a line break. The collected text therefore
                                        // begins with a newline when it is added to the estimator
                                        // notes.
                                        if (strImportType.ToUpper() == "CUSTOMER" || strImportType.ToUpper() == "SHIPTO")
                                        {
                                            strProfileNotes += Environment.NewLine;
                                            strProfileNotes += ProfileFnode.ReadString();
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                }

                // The estimator notes are added once, after all profiles are read, and appended to
                // any existing notes rather than replacing them.
                if (!String.IsNullOrEmpty(strProfileNotes))
                {
                    objQuote.QuoteEstimatorNotes += strProfileNotes;
                }

                //Catalog records
                Boolean blnPrimemaryKey_LineItemNumber = false;
                Boolean blnIsDesc = false;
                Double dblLineItemNumber = 0;
                Double dblWholeNumber = 1;

                string f_CatalogName = "";
                string f_Description = "";
                string strKeyNote = "";
                string f_FeatureSetID = "";

                //reset table 1 - 2020
                if (objData.Tables["tbl2020"] != null)
                {
                    // The catalog table is cleared before loading, so rows from a previous import
                    // never mix with this file's catalogs.
                    objData.Tables["tbl2020"].Rows.Clear();
                }

                // First pass over the catalogs. Each LineItemNumber element becomes one tbl2020
                // row that pairs the line number with the catalog name, description and feature
                // set ID most recently read. The item pass later looks up these rows by line
                // number.
                oNodeList = objXmlDoc.SelectNodes("//Project//Design//Catalog");
                foreach (XmlNode oSubNode1 in oNodeList)
                {
                    XmlNodeReader CatalogFnode = new XmlNodeReader(oSubNode1);
                    while (CatalogFnode.Read())
                    {
                        if (CatalogFnode.NodeType == XmlNodeType.Element)
                        {
                            switch (CatalogFnode.Name)
                            {
                                case "Identification":
                                    blnPrimemaryKey_LineItemNumber = true;
                                    break;
                                case "Profile":
                                    blnIsDesc = true;
                                    break;
                                case "Name":
                                    {
                                        if (blnPrimemaryKey_LineItemNumber)
                                        {
                                            f_CatalogName = CatalogFnode.ReadString();
                                            blnPrimemaryKey_LineItemNumber = false;
                                        }
                                        if (blnIsDesc)
                                        {
                                            f_Description = CatalogFnode.ReadString();
                                            blnIsDesc = false;
                                        }
                                        break;
                                    }
                                case "FeatureSet":
                                    // Only the latest FeatureSet ID read is kept. Every later
                                    // LineItemNumber row gets that ID until another FeatureSet
                                    // appears.
                                    f_FeatureSetID = CatalogFnode.GetAttribute("ID");
                                    break;
                                case "LineItemNumber":
                                    {
                                        // Cleared first so that an empty LineItemNumber element
                                        // stores 0 instead of the previous line's number.
                                        dblLineItemNumber = 0;
                                        string str_LineItemNumber = CatalogFnode.ReadString();
                                        if (!String.IsNullOrEmpty(str_LineItemNumber))
                                        {
                                            dblLineItemNumber = objCultural.Convert_StringToDouble(str_LineItemNumber);
                                        }

                                        //populate table
                                        dr = objData.Tables["tbl2020"].NewRow();
                                        dr[0] = dblLineItemNumber;
                                        dr[1] = f_CatalogName;
                                        dr[2] = f_Description;
                                        dr[3] = f_FeatureSetID;

                                        //save
                                        objData.Tables["tbl2020"].Rows.Add(dr);
                                        break;
                                    }
                            }
                        }
                    }
                }

                // FIELD = ID
                // FIELD = Type
                // FIELD = Count
                // FIELD = Text

                //Product Set - "Feature"
                //reset List FIRST
                if (objData.Tables["tbl2020FeatureSets"] != null)
                {
                    // Cleared before reloading, so a feature set's rows reflect only the current
                    // file.
                    objData.Tables["tbl2020FeatureSets"].Rows.Clear();
                }

                f_FeatureSetID = "";
                strProductCatalog_FeatureID = "";
                strFeatureSetType = "";
                strPriceLevel_FeatureSet = "";
                // Second pass over the same Catalog nodes. It links each FeatureSet ID and type to
                // the IDs of its Feature children, and records the price level read near the start
                // of the set.
                oNodeList = objXmlDoc.SelectNodes("//Project//Design//Catalog");
                foreach (XmlNode oSubNode1 in oNodeList)
                {
                    XmlNodeReader FeatureSetFnode = new XmlNodeReader(oSubNode1);
                    while (FeatureSetFnode.Read())
                    {
                        //Feature Set Catalog Info
                        if (FeatureSetFnode.Name.ToUpper() == "FEATURESET" && FeatureSetFnode.NodeType == XmlNodeType.Element)
                        {
                            f_FeatureSetID = FeatureSetFnode.GetAttribute("ID");
                            strFeatureSetType = FeatureSetFnode.GetAttribute("Type");
                            FeatureSetFnode.Read();
                            FeatureSetFnode.Read();
                            FeatureSetFnode.Read();
                            FeatureSetFnode.Read();
                            strPriceLevel_FeatureSet = FeatureSetFnode.ReadString();
                        }

                        //Feature Set Records
                        //If NodeType = EndElement of "Feature" - for each record of the Feature Set - Add all Feature Sets needed
                        if (FeatureSetFnode.Name.ToUpper() == "FEATURE")
                        {
                            strProductCatalog_FeatureID = FeatureSetFnode.GetAttribute("ID");
                        }

                        // A row is written only at a Feature end tag, and only when both the set
                        // ID and the feature ID are non-empty.
                        if (FeatureSetFnode.Name.ToUpper() == "FEATURE" && FeatureSetFnode.NodeType == XmlNodeType.EndElement)
                        {
                            if (!String.IsNullOrEmpty(f_FeatureSetID) && !String.IsNullOrEmpty(strProductCatalog_FeatureID))
                            {
                                //populate table
                                dr = objData.Tables["tbl2020FeatureSets"].NewRow();
                                dr[0] = f_FeatureSetID;
                                dr[1] = strProductCatalog_FeatureID;
                                dr[2] = strFeatureSetType;
                                dr[3] = strPriceLevel_FeatureSet;

                                //save
                                objData.Tables["tbl2020FeatureSets"].Rows.Add(dr);
                            }
                        }
                    }
                }

                // Marks that the current Feature has Type StyleType. It is cleared again once that
                // feature has been handled.
                Boolean blnStyles = false;
                //reset
                if (objData.Tables["tbl2020Styles"] != null)
                {
                    objData.Tables["tbl2020Styles"].Rows.Clear();
                }

                // Third pass, over FeatureSet nodes only. Each StyleType feature becomes a
                // tbl2020Styles row of count, description, option code, price, up-charge flag,
                // style type and feature ID. Both the item pass and the header builder look these
                // rows up.
                oNodeList = objXmlDoc.SelectNodes("//Project//Design//Catalog//FeatureSet");
                foreach (XmlNode oSubNode1 in oNodeList)
                {
                    XmlNodeReader FeatureSubFnode = new XmlNodeReader(oSubNode1);
                    while (FeatureSubFnode.Read())
                    {
                        if (FeatureSubFnode.Name.ToUpper() == "FEATURE")
                        {
                            //Fields
                            //   <Feature ID="1:1" Type="StyleType">
                            //      <Count DataType="AutoNumber">1</Count>
                            //      <Text DataType="Text">Base</Text>
                            //      <Element Type="LongText" Index="1" />
                            //      <Element Type="LongText" Index="2" />
                            //      <Element Type="LongText" Index="3" />
                            //      <Element Type="LongText" Index="4" />
                            //      <Element Type="LongText" Index="3" />
                            //      <Element Type="LongText" Index="4" />
                            //      <Element Type="LongText" Index="5" />
                            //      <Element Type="LongText">Base/ set width in Base Box</Element>
                            //      <Element Type="LongText" Index="7" />
                            //      <Element Type="LongText" Index="10" />
                            //      <Element Type="LongText" Index="11" />
                            //      <Element Type="LongText" Index="12" />
                            //      <Element Type="LongText" Index="13" />
                            //      <Intro Type="Boolean">False</Intro>
                            //      <Limitation Type="Boolean">False</Limitation>
                            //   </Feature>

                            strProductCatalog_FeatureID = FeatureSubFnode.GetAttribute("ID");
                            // Only features of Type "StyleType" go on to be stored. Other features
                            // are still stepped through by the fixed Read calls below.
                            string strType = FeatureSubFnode.GetAttribute("Type");
                            if (strType == "StyleType")
                            {
                                blnStyles = true;
                            }

                            // The fields are taken by position, not by name. One Read moves to the
                            // Count element, whose text becomes str_id. Fixed runs of Read calls
                            // then skip to the description, option code and price. Every Feature
                            // must have the same child layout as the sample above, or the values
                            // shift into the wrong fields.
                            FeatureSubFnode.Read();
                            string str_id = FeatureSubFnode.ReadString();

                            FeatureSubFnode.Read();
                            FeatureSubFnode.Read();
                            FeatureSubFnode.Read();
                            FeatureSubFnode.Read();
                            FeatureSubFnode.Read();
                            FeatureSubFnode.Read();
                            FeatureSubFnode.Read();

                            string str_Desc = FeatureSubFnode.ReadString();

                            FeatureSubFnode.Read();
                            FeatureSubFnode.Read();
                            FeatureSubFnode.Read();

                            string str_OptionCode = FeatureSubFnode.ReadString();
                            FeatureSubFnode.Read();

                            string str_Price = FeatureSubFnode.ReadString();

                            FeatureSubFnode.Read();
                            FeatureSubFnode.Read();

                            //One record per item
                            if ((FeatureSubFnode.Name.ToUpper() == "FEATURE") && (FeatureSubFnode.NodeType == XmlNodeType.EndElement))
                            {
                                if (blnStyles == true)
                                {
                                    //populate table
                                    int iCount_Style = 0;

                                    //remove trailing zeros
                                    for (; str_id.EndsWith("0"); str_id = str_id.Remove(str_id.Length - 1, 1))
                                        ;

                                    iCount_Style = System.Convert.ToInt32(str_id);

                                    // Style rows are kept unique by option code. A later feature
                                    // with an option code already stored is skipped, so the first
                                    // description and price seen win.
                                    strExpr = "OptionCode = '" + str_OptionCode + "'";
                                    drMatchingRec = objData.Tables["tbl2020Styles"].Select(strExpr);
                                    if (drMatchingRec.Length == 0)
                                    {
                                        Boolean blnUpCharge = false;
                                        string strStyleType = "";
                                        // An up-charge is recognised by a description ending in
                                        // "Up-charge" with exact case. Its style type is then
                                        // taken from a "Base", "Tall" or "Wall" prefix. For
                                        // example, "Wall Door Up-charge" gives "Wall", and a
                                        // non-up-charge description leaves the type empty.
                                        if (str_Desc.EndsWith("Up-charge"))
                                        {
                                            blnUpCharge = true;
                                        }

                                        if (blnUpCharge)
                                        {
                                            if (str_Desc.StartsWith("Base"))
                                            {
                                                strStyleType = "Base";
                                            }

                                            if (str_Desc.StartsWith("Tall"))
                                            {
                                                strStyleType = "Tall";
                                            }

                                            if (str_Desc.StartsWith("Wall"))
                                            {
                                                strStyleType = "Wall";
                                            }
                                        }

                                        dr = objData.Tables["tbl2020Styles"].NewRow();
                                        dr[0] = iCount_Style;
                                        dr[1] = str_Desc;
                                        dr[2] = str_OptionCode;
                                        dr[3] = str_Price;
                                        dr[4] = blnUpCharge;
                                        dr[5] = strStyleType;
                                        dr[6] = strProductCatalog_FeatureID;

                                        objData.Tables["tbl2020Styles"].Rows.Add(dr);
                                    }
                                    // Clearing the flag here keeps the next non-style feature in
                                    // this FeatureSet from being stored.
                                    blnStyles = false;
                                }
                            }
                        }
                    }
                }

                f_FeatureSetID = "";
                strProductCatalog_FeatureID = "";
                // Main pass. Each Item's child elements fill the per-item variables, and the Item
                // end tag triggers the filters, the category header and the import row for the
                // values gathered. The variables are then reset for the next Item.
                oNodeList = objXmlDoc.SelectNodes("//Project//Design//Catalog//Item");
                foreach (XmlNode oSubNode1 in oNodeList)
                {
                    XmlNodeReader ItemFnode = new XmlNodeReader(oSubNode1);
                    while (ItemFnode.Read())
                    {
                        // The end tag is handled before the element switch on each read. This
                        // works because an EndElement node never matches the Element branch below,
                        // so both tests are safe in one iteration.
                        if ((ItemFnode.NodeType == XmlNodeType.EndElement) && (ItemFnode.Name.ToUpper() == "ITEM"))
                        {
                            //Manually check for unwanted records
                            //Exclude 0 (Zero) records - including Save Record
                            if (strUserSku.ToUpper() == "PST" || strUserSku.ToUpper() == "GST" || strUserSku.ToUpper() == "HST")
                            {
                                blnImport = false;
                            }

                            // All three values must match, so a special item whose instance is
                            // CHARGE is still imported if its LinkCode is anything other than
                            // RATES.
                            if (strCategory.ToUpper() == "SPECIAL ITEMS" && strInstance.ToUpper() == "CHARGE" && strKeyNote.ToUpper() == "RATES")
                            {
                                blnImport = false;
                            }

                            if (strCabinetNumber.ToUpper() == "NA" && strSubType.ToUpper() == "UNUSED")
                            {
                                blnImport = false;
                            }

                            if (strCategory.ToUpper() == "CABINETS" ||
                                strCategory.ToUpper() == "COUNTERTOPS")
                            {
                                // iPQty comes from ZoneID. Any zone of 0 or more therefore drops
                                // cabinet and countertop Enhancer and Section instances.
                                if (iPQty > -1)
                                {
                                    if (strInstance.ToUpper() == "ENHANCER" ||
                                        strInstance.ToUpper() == "SECTION")
                                    {
                                        blnImport = false;
                                    }
                                }
                            }

                            if (strUserSku.ToUpper() == "NONE")
                            {
                                blnImport = false;
                            }

                            // A missing SKU alone does not exclude an item. It only does so
                            // together with the description NONE, otherwise a placeholder SKU is
                            // given below.
                            if (String.IsNullOrEmpty(strUserSku) && strDescription.ToUpper() == "NONE")
                            {
                                blnImport = false;
                            }

                            if (strUserSku.ToUpper() == "RETAIL" && strDescription.ToUpper() == "RATES")
                            {
                                blnImport = false;
                            }

                            if (blnImport == true)
                            {
                                // The category is normalised through format_string before it is
                                // embedded in the header filter. The same normalised value is then
                                // stored in the row.
                                strCategory = objMisc.format_string(strCategory, 1);

                                // A header is looked up by category and catalog name, so each
                                // catalog within a category gets its own comment header row. The
                                // header is added only before the first item of that pair.
                                strExpr = "CommentRecordYN = True AND Category = '" + strCategory + "' AND LPakSkuDescription = '" + objMisc.format_string(f_CatalogName, 1) + "'";
                                drMatchingRec = objQuote.dsQuote.Tables["tblImportFile"].Select(strExpr);
                                if (drMatchingRec.Length == 0)
                                {
                                    //CATEGORY HEADER ROW
                                    //Import
                                    if (String.IsNullOrEmpty(strCategory))
                                    {
                                        strCategory = "NA";
                                    }

                                    string strProductCatalog_CategoryHeader = "";
                                    // The comparison is exact-case "Cabinets", while the
                                    // surrounding checks use ToUpper. A category spelled
                                    // differently falls into the plain header branch.
                                    if (strCategory == "Cabinets")
                                    {
                                        strProductCatalog_CategoryHeader = "Catalog: " + f_CatalogName + ", ";

                                        //Find Pricelevel for Product Catalog
                                        f_CatalogName = objMisc.format_string(f_CatalogName, 1);

                                        // If several tbl2020 rows share the catalog name, the loop
                                        // leaves the feature set ID of the last one.
                                        strExpr = "MfgCatalogName = '" + f_CatalogName + "'";
                                        drMatchingRecs_ = objData.Tables["tbl2020"].Select(strExpr);
                                        foreach (DataRow drMatchingRec_ in drMatchingRecs_)
                                        {
                                            f_FeatureSetID = drMatchingRec_[3].ToString();
                                        }

                                        //Standard Items
                                        ArrayList alStandards = new ArrayList();

                                        strProductCatalog_CategoryHeader += "Price Level: ";
                                        f_FeatureSetID = objMisc.format_string(f_FeatureSetID, 1);

                                        strExpr = "FeatureSetID = '" + f_FeatureSetID + "'";
                                        drMatchingRecs_ = objData.Tables["tbl2020FeatureSets"].Select(strExpr);
                                        // The price level comes from the first matching
                                        // feature-set row. Every matching row contributes its
                                        // feature ID to the list of standards whose styles are
                                        // described.
                                        if (drMatchingRecs_.Length > 0)
                                        {
                                            strPriceLevel_FeatureSet = drMatchingRecs_[0][3].ToString();
                                            strProductCatalog_CategoryHeader += strPriceLevel_FeatureSet + ", ";
                                            //Add product code to list
                                            foreach (DataRow drMatchingRec_ in drMatchingRecs_)
                                            {
                                                alStandards.Add(drMatchingRec_[1]);
                                            }
                                        }

                                        // Running count of style entries appended across all
                                        // standards. The separator is dropped only when the count
                                        // equals the total number of rows in tbl2020Styles.
                                        Int32 i_Params = 1;
                                        IEnumerator myEnu = alStandards.GetEnumerator();
                                        while (myEnu.MoveNext())
                                        {
                                            strProductCatalog_FeatureID = myEnu.Current.ToString();
                                            strProductCatalog_FeatureID = objMisc.format_string(strProductCatalog_FeatureID, 1);

                                            strExpr = "FeatureID = '" + strProductCatalog_FeatureID + "'";
                                            drMatchingRecs_ = objData.Tables["tbl2020Styles"].Select(strExpr);

                                            //Style Compilations - Use this Styles ID (for each Style ID used) to find value in Standard Parameters table
                                            foreach (DataRow drMatchingRec_ in drMatchingRecs_)
                                            {
                                                // Each style adds "description: value", where the
                                                // value is the style row's fourth column. For
                                                // example, with three style rows in total the header
                                                // could end "Door: 20, Drawer: 15, Finish: 10".
                                                string strStylesReport_Description = drMatchingRec_[1].ToString();
                                                string strStylesReport_StyleOption = drMatchingRec_[3].ToString();

                                                if (i_Params == objData.Tables["tbl2020Styles"].Rows.Count)
                                                {
                                                    strProductCatalog_CategoryHeader += strStylesReport_Description + ": " + strStylesReport_StyleOption;
                                                }
                                                else
                                                {
                                                    strProductCatalog_CategoryHeader += strStylesReport_Description + ": " + strStylesReport_StyleOption + ", ";
                                                }
                                                i_Params++;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Non-cabinet categories use the category name as the
                                        // header text. Special Items headers also set the catalog
                                        // name to "zz", which the item row below also receives.
                                        strProductCatalog_CategoryHeader = strCategory;
                                        if (strCategory.ToUpper() == "SPECIAL ITEMS")
                                        {
                                            f_CatalogName = "zz";
                                        }
                                    }

                                    // The header row is flagged as a comment record in column 18
                                    // and marked "Category" in column 33. Its numeric fields are
                                    // zeroed so the later pricing passes treat it as text only.
                                    dr = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                                    dr[0] = "";
                                    dr[1] = strProductCatalog_CategoryHeader;
                                    dr[2] = 0;
                                    dr[3] = 0;
                                    dr[4] = 0;
                                    dr[5] = 0;
                                    dr[6] = "";
                                    dr[7] = 0;
                                    dr[8] = 0;
                                    dr[9] = strCategory;
                                    dr[10] = "20-20 Kitchen";
                                    dr[11] = "";
                                    dr[12] = 0;
                                    dr[13] = 0;
                                    dr[14] = 0;
                                    dr[15] = 0;
                                    dr[16] = "C";
                                    dr[17] = "NA";
                                    dr[18] = true;
                                    dr[19] = "";
                                    dr[20] = "";
                                    dr[21] = f_CatalogName;
                                    dr[22] = "";
                                    dr[23] = true;
                                    dr[24] = "";
                                    dr[25] = "";
                                    dr[26] = false;
                                    dr[27] = "";
                                    dr[28] = false;
                                    dr[29] = false;
                                    dr[30] = "NA";
                                    dr[31] = false;
                                    dr[32] = 0;
                                    dr[33] = "Category";
                                    dr[34] = "";
                                    dr[35] = 0;
                                    dr[36] = 0;
                                    dr[37] = "";
                                    dr[38] = 0;
                                    dr[39] = false;
                                    dr[40] = 0;
                                    dr[41] = 1;
                                    dr[42] = 0;
                                    dr[43] = 0;
                                    dr[44] = 0;
                                    dr[45] = 0;
                                    dr[46] = 0;
                                    dr[47] = 0;
                                    dr[48] = 0;
                                    dr[49] = 0;
                                    dr[50] = 0;
                                    dr[51] = 0;
                                    dr[52] = 0;
                                    dr[53] = "";
                                    dr[54] = "";
                                    dr[55] = "";
                                    dr[56] = "";
                                    dr[57] = "";
                                    dr[58] = "";
                                    objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(dr);
                                }

                                //Make Cabinet Row Number Sequential
                                if (strCategory.ToUpper() == "CABINETS")
                                {
                                    //Charge records get no cabinet number
                                    if (strSubType.ToUpper() != "CHARGE")
                                    {
                                        //a new whole line item number starts the next cabinet
                                        if (strSubType == "Base" || strSubType == "Tall" || strSubType == "Wall")
                                        {
                                            double dblValue = Math.Floor(dblLineItemNumber);
                                            //compare number to determine sequence - if Item is a first order item
                                            if (dblValue > dblWholeNumber)
                                            {
                                                iSeq_CB++;
                                                dblWholeNumber = dblValue;
                                            }

                                            // Numbers below 10 are zero-padded so that text
                                            // sorting keeps order. For example, 9 gives "Cabinet
                                            // 09" and 10 gives "Cabinet 10".
                                            if (iSeq_CB < 10)
                                            {
                                                strCabinetNumber = "Cabinet 0" + iSeq_CB;
                                            }
                                            else
                                            {
                                                strCabinetNumber = "Cabinet " + iSeq_CB;
                                            }
                                        }

                                        // The comparison is exact-case "Other". The number set
                                        // here is replaced with "NA" by the check inside the
                                        // import block below.
                                        if (strSubType == "Other")
                                        {
                                            if (iSeq_CB < 10)
                                            {
                                                strCabinetNumber = "Cabinet 0" + iSeq_CB;
                                            }
                                            else
                                            {
                                                strCabinetNumber = "Cabinet " + iSeq_CB;
                                            }
                                        }
                                    }
                                }

                                //Finish placement - Left/Right/Both sides
                                if (strCategory.ToUpper() == "CABINETS" &&
                                    strSubType.ToUpper() != "CHARGE" &&
                                    !String.IsNullOrEmpty(strFinish))
                                {
                                    if (strFinish.ToUpper() == "BOTH")
                                    {
                                        strDescription += " (Finish: Both Sides)";
                                    }

                                    if (strFinish.ToUpper() == "LEFT" || strFinish.ToUpper() == "RIGHT")
                                    {
                                        strDescription = strDescription + " (Finish: " + strFinish + " Side)";
                                    }
                                }

                                //Up-Charges
                                if (strCategory.ToUpper() == "CABINETS" && strSubType.ToUpper() == "CHARGE")
                                {
                                    // For a cabinet charge, the SKU is looked up as an option code
                                    // in tbl2020Styles. If several rows matched, the last one's
                                    // description would become strStyle.
                                    strExpr = "OptionCode = '" + strUserSku + "'";
                                    drMatchingRec = objData.Tables["tbl2020Styles"].Select(strExpr);
                                    foreach (DataRow drMatchingRec_ in drMatchingRec)
                                    {
                                        strStyle = drMatchingRec_[1].ToString();
                                        if (strStyle.ToUpper() == "DRAWERS STYLE")
                                        {
                                            blnAlsoFound_DStyle = true;
                                        }

                                        if (strStyle.ToUpper() == "BASE DOOR UP-CHARGE")
                                        {
                                            blnAlsoFound_SStyle = true;
                                        }
                                    }
                                }

                                //Add sq ft for as-used cost+price Extended
                                double Units = dblTotalArea / 144;

                                // Charge instances take their units from the accumulated area that
                                // matches their style, and their style label is renamed. A charge
                                // with zero area is dropped.
                                if (strCategory.ToUpper() == "CABINETS" && strInstance.ToUpper() == "CHARGE")
                                {
                                    if (strStyle.ToUpper() == "FINISH PREMIUM")
                                    {
                                        Units = dblDorFinSqFt / 144;
                                        strStyle = "FINISH UP-CHARGE";
                                    }

                                    if (strStyle.ToUpper() == "DRAWERS STYLE")
                                    {
                                        Units = dblDrwSqFt / 144;
                                        strStyle = "DRAWER UP-CHARGE";
                                    }

                                    if (strStyle.ToUpper() == "BASE DOOR UP-CHARGE")
                                    {
                                        Units = dblDorSqFt / 144;
                                        strStyle = "DOOR UP-CHARGE";
                                    }

                                    //up-charges without any area are not imported
                                    if (Units == 0)
                                    {
                                        blnImport = false;
                                    }
                                }

                                // Units round up to a whole number. For example, 290 / 144 is
                                // about 2.01, which becomes 3, while exactly 288 stays 2.
                                if (Units > 0)
                                {
                                    Units = Math.Ceiling(Units);
                                }

                                //Door and Drawer styles of the Feature Set
                                if (!String.IsNullOrEmpty(f_FeatureSetID))
                                {
                                    strExpr = "FeatureSetID = '" + f_FeatureSetID + "'";
                                    drMatchingRec = objData.Tables["tbl2020FeatureSets"].Select(strExpr);
                                    foreach (DataRow drFeatureSet in drMatchingRec)
                                    {
                                        strProductCatalog_FeatureID = drFeatureSet[1].ToString();
                                        strExpr = "FeatureID = '" + strProductCatalog_FeatureID + "'";
                                        drMatchingRecs_ = objData.Tables["tbl2020Styles"].Select(strExpr);
                                        foreach (DataRow drStyle in drMatchingRecs_)
                                        {
                                            string strStyleDescription = drStyle[1].ToString();
                                            if (strStyleDescription.Contains("Drawer"))
                                            {
                                                strDrawerStyle = drStyle[2].ToString();
                                            }

                                            if (strStyleDescription.Contains("Door"))
                                            {
                                                strDoorStyle = drStyle[2].ToString();
                                            }
                                        }
                                    }
                                }

                                if (blnImport == true)
                                {
                                    // SKU-less items get the next placeholder, such as "NA4". The
                                    // counter advances only when a placeholder is actually used.
                                    if (String.IsNullOrEmpty(strUserSku))
                                    {
                                        strUserSku = "NA" + iSeq;
                                        iSeq++;
                                    }

                                    // Cabinet numbers given to Other rows above are replaced with
                                    // "NA" here. Only Base, Tall and Wall rows keep a cabinet
                                    // number.
                                    if (strCategory.ToUpper() == "CABINETS" && strSubType.ToUpper() == "OTHER" && strCabinetNumber.StartsWith("Cabinet"))
                                    {
                                        strCabinetNumber = "NA";
                                    }

                                    // Crown molding rows are moved to the Accessories category and
                                    // lose their cabinet number. The header for Cabinets has
                                    // already been created by this point.
                                    if (strCategory.ToUpper() == "CABINETS" && strSubType.ToUpper() == "OTHER" && strDescription.Contains("Crown Molding"))
                                    {
                                        strCategory = "Accessories";
                                        strCabinetNumber = "NA";
                                        strSubType = "Not Applicable";
                                    }

                                    if (strCategory.ToUpper() == "CABINETS" && strSubType.ToUpper() == "OTHER" && strDescription.Contains("Toe Base"))
                                    {
                                        strCabinetNumber = "NA";
                                        strSubType = "Other";
                                    }

                                    // Columns are filled by position. Column 18 false marks a real
                                    // line item, column 32 holds the rounded units, columns 43–52
                                    // hold the Dim pairs and toe-kick values, and columns 53–55
                                    // hold door style, drawer style and finish. The later passes
                                    // read these positions back.
                                    dr = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                                    dr[0] = strUserSku;
                                    dr[1] = strDescription;
                                    dr[2] = dblRefExtCost;
                                    dr[3] = objQuote.calculateMargin(dblRefExtCost, dblRefExtPrice);
                                    dr[4] = objQuote.calculateMarkup(dblRefExtCost, dblRefExtPrice);
                                    dr[5] = dblRefExtPrice;
                                    dr[6] = strUOM;
                                    dr[7] = dblRefQuantity;
                                    // The extended price is the retail price times the quantity.
                                    // For example, 125.50 × 2 = 251.
                                    dr[8] = dblRefExtPrice * dblRefQuantity;
                                    dr[9] = strCategory;
                                    dr[10] = "20-20 Kitchen";
                                    dr[11] = "";
                                    dr[12] = 0;
                                    dr[13] = 0;
                                    dr[14] = 0;
                                    dr[15] = 0;
                                    dr[16] = "C";
                                    dr[17] = strCabinetNumber;
                                    dr[18] = false;
                                    dr[19] = strStyle;
                                    dr[20] = "";
                                    dr[21] = f_CatalogName;
                                    dr[22] = strManufCode;
                                    dr[23] = true;
                                    dr[24] = f_Description;
                                    dr[25] = "";
                                    dr[26] = false;
                                    dr[27] = "";
                                    dr[28] = objQuote.objData.OptionApplyTax1RateYN;
                                    dr[29] = objQuote.objData.OptionApplyTax2RateYN;
                                    dr[30] = strSubType;
                                    dr[31] = objQuote.objData.OptionApplyTax3RateYN;
                                    dr[32] = Units;
                                    dr[33] = "";
                                    dr[34] = "";
                                    dr[35] = dblRefExtCost;
                                    dr[36] = dblRefExtCost;
                                    dr[37] = strUOM;
                                    dr[38] = dblRefQuantity;
                                    dr[39] = true;
                                    dr[40] = dblRefExtCost;
                                    dr[41] = 1;
                                    dr[42] = 0;
                                    dr[43] = iExcess_LeadThreshold_CB_W;
                                    dr[44] = iExcess_LeadThreshold_CB_H;
                                    dr[45] = iExcess_LeadThreshold_Tk_W;
                                    dr[46] = iExcess_LeadThreshold_Tk_H;
                                    dr[47] = iExcess_LeadThreshold_Dp_W;
                                    dr[48] = iExcess_LeadThreshold_Dp_H;
                                    dr[49] = iDepth_Tk_Offset;
                                    dr[50] = iDepth_Tk_Offset_x16;
                                    dr[51] = iHeight_Tk_Offset;
                                    dr[52] = iHeight_Tk_x16_Offset;
                                    dr[53] = strDoorStyle;
                                    dr[54] = strDrawerStyle;
                                    dr[55] = strFinish;
                                    dr[56] = "";
                                    dr[57] = "";
                                    dr[58] = f_FeatureSetID;
                                    objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(dr);
                                }
                            }

                            // Cleared so that the next item's units are based only on its own
                            // Component.
                            dblTotalArea = 0;

                            //Up-charge records missing from the file
                            if (strInstance.ToUpper() == "CHARGE" && strCategory.ToUpper() == "CABINETS")
                            {
                                // The style is "FINISH UP-CHARGE" only after the rename above, so
                                // this runs after a finish premium charge has been imported. That
                                // charge is where door and drawer areas with no charge of their
                                // own are turned into records.
                                if (strStyle.ToUpper() == "FINISH UP-CHARGE")
                                {
                                    dblDorFinSqFt = 0;

                                    if (dblDorSqFt > 0 && !blnAlsoFound_SStyle)
                                    {
                                        strUserSku = "DUC";
                                        strDescription = "DOOR UP-CHARGE";
                                        // For example, 1000 square inches of doors gives
                                        // Math.Ceiling(6.94), which is 7 units.
                                        double dblDoorUnits = Math.Ceiling(dblDorSqFt / 144);
                                        strExpr = "Description = 'Base Door Up-charge'";
                                        drMatchingRec = objData.Tables["tbl2020Styles"].Select(strExpr);
                                        if (drMatchingRec.Length > 0)
                                        {
                                            strMsg = "No Charge record found but QG has found Doors totaling " + dblDoorUnits + " SqFt. Up-Charge record added by QG.";
                                            objQuote.addQuoteLogEntry(strMsg, "Import 2020 BOM", false);
                                            // The SKU and description of the added record come
                                            // from the style row's option code column and its
                                            // fourth column. If several rows match, the last one
                                            // is used.
                                            foreach (DataRow drDoorStyle in drMatchingRec)
                                            {
                                                strUserSku = drDoorStyle[2].ToString();
                                                strDescription = drDoorStyle[3].ToString();
                                            }
                                            AddMissingRecord2020(strUserSku, strDescription, "DOOR UP-CHARGE", dblDoorUnits);
                                        }
                                        // The door area is cleared whether or not a style row was
                                        // found, so the same area is never charged twice.
                                        dblDorSqFt = 0;
                                    }

                                    if (dblDrwSqFt > 0 && !blnAlsoFound_DStyle)
                                    {
                                        strUserSku = "DwrUC";
                                        strDescription = "DRAWER UP-CHARGE";
                                        double dblDrawerUnits = Math.Ceiling(dblDrwSqFt / 144);
                                        strExpr = "Description = 'Drawers Style'";
                                        drMatchingRec = objData.Tables["tbl2020Styles"].Select(strExpr);
                                        if (drMatchingRec.Length > 0)
                                        {
                                            strMsg = "No Charge record found but QG has found Drawers totaling " + dblDrawerUnits + " SqFt. Up-Charge record added by QG.";
                                            objQuote.addQuoteLogEntry(strMsg, "Import 2020 BOM", false);
                                            foreach (DataRow drDrawerStyle in drMatchingRec)
                                            {
                                                strUserSku = drDrawerStyle[2].ToString();
                                                strDescription = drDrawerStyle[3].ToString();
                                            }
                                            AddMissingRecord2020(strUserSku, strDescription, "DRAWER UP-CHARGE", dblDrawerUnits);
                                        }
                                        dblDrwSqFt = 0;
                                    }
                                }

                                // A drawer or door up-charge that was itself imported consumes its
                                // area. This keeps the missing-record logic from adding it again.
                                if (strStyle.ToUpper() == "DRAWER UP-CHARGE")
                                {
                                    dblDrwSqFt = 0;
                                }

                                if (strStyle.ToUpper() == "DOOR UP-CHARGE")
                                {
                                    dblDorSqFt = 0;
                                }
                            }

                            //reset for next item
                            dblRefExtCost = 0;
                            dblRefExtPrice = 0;
                            dblRefQuantity = 0;
                            strUserSku = "";
                            strManufCode = "";
                            strDescription = "";
                            strUOM = "EA";
                            strCategory = "NA";
                            strCabinetNumber = "NA";
                            strSubType = "NA";
                            strDrawerStyle = "";
                            strDoorStyle = "";
                            f_FeatureSetID = "";
                            strFinish = "";
                            strInstance = "";
                            strStyle = "";
                            iPQty = 0;
                            blnImport = true;
                        }

                        if (ItemFnode.NodeType == XmlNodeType.Element)
                        {
                            switch (ItemFnode.Name)
                            {
                                case "UserCode":
                                    strUserSku = ItemFnode.ReadString();
                                    break;
                                case "ManufCode":
                                    strManufCode = ItemFnode.ReadString();
                                    break;
                                case "Description":
                                    // Depth 1 means a direct child of Item, because the reader's
                                    // root Item is at depth 0. Descriptions nested inside
                                    // components are ignored.
                                    if (ItemFnode.Depth == 1)
                                    {
                                        strDescription = ItemFnode.ReadString();
                                    }
                                    break;
                                case "Instance":
                                    strInstance = ItemFnode.ReadString();
                                    break;
                                case "ItemTypeName":
                                    // The item type name becomes the import category, such as
                                    // "Cabinets" or "Special Items".
                                    strCategory = ItemFnode.ReadString();
                                    break;
                                case "SubTypeName":
                                    strSubType = ItemFnode.ReadString();
                                    break;
                                case "Finish":
                                    strFinish = ItemFnode.ReadString();
                                    break;
                                case "Quantity":
                                    // Only the Item's own Quantity is used. Nested quantities at
                                    // deeper levels do not change dblRefQuantity.
                                    if (ItemFnode.Depth == 1)
                                    {
                                        strValue = ItemFnode.ReadString();
                                        if (!String.IsNullOrEmpty(strValue))
                                        {
                                            dblRefQuantity = objCultural.Convert_StringToDouble(strValue);
                                        }
                                    }
                                    break;
                                case "Price":
                                    {
                                        string strPriceType = ItemFnode.GetAttribute("Type");
                                        string strPriceLevel = ItemFnode.GetAttribute("Level");
                                        // Only level 1 cost and retail prices are read. Prices at
                                        // other levels or of other types are skipped.
                                        if (strPriceType == "Cost" && strPriceLevel == "1")
                                        {
                                            // ReadInnerXml returns the child markup, such as
                                            // "<Value>125.50</Value>". Removing the first 7
                                            // characters drops "<Value>", and cutting from
                                            // "</Value>" leaves "125.50".
                                            strValue = ItemFnode.ReadInnerXml();
                                            strValue = strValue.Remove(0, 7);
                                            iEndPos_Product = strValue.IndexOf("</Value>");
                                            if (iEndPos_Product > -1)
                                            {
                                                strValue = strValue.Remove(iEndPos_Product, strValue.Length - iEndPos_Product);
                                            }

                                            // A value that testForNonNumericCharacters rejects
                                            // gives a cost of 0, so the item still imports.
                                            if (objMisc.testForNonNumericCharacters(strValue, true, false))
                                            {
                                                dblRefExtCost = 0;
                                            }
                                            else
                                            {
                                                dblRefExtCost = Double.Parse(strValue);
                                            }
                                        }

                                        if (strPriceType == "Retail" && strPriceLevel == "1")
                                        {
                                            strValue = ItemFnode.ReadInnerXml();
                                            strValue = strValue.Remove(0, 7);
                                            iEndPos_Product = strValue.IndexOf("</Value>");
                                            if (iEndPos_Product > -1)
                                            {
                                                strValue = strValue.Remove(iEndPos_Product, strValue.Length - iEndPos_Product);
                                            }

                                            if (objMisc.testForNonNumericCharacters(strValue, true, false))
                                            {
                                                dblRefExtPrice = 0;
                                            }
                                            else
                                            {
                                                dblRefExtPrice = Double.Parse(strValue);
                                            }
                                        }
                                        break;
                                    }
                                case "ZoneID":
                                    strValue = ItemFnode.ReadString();
                                    // Int32.Parse needs an integer zone. Any other text throws
                                    // into the catch block.
                                    iPQty = Int32.Parse(strValue);
                                    break;
                                case "LinkCode":
                                    // Kept for the Special Items rule that drops CHARGE items
                                    // whose LinkCode is RATES.
                                    strKeyNote = ItemFnode.ReadString();
                                    break;
                                case "LineItemNumber":
                                    {
                                        // The catalog name and description are cleared first, so
                                        // an item whose line number is not in tbl2020 gets empty
                                        // values rather than the previous item's.
                                        dblLineItemNumber = 0;
                                        f_CatalogName = "";
                                        f_Description = "";
                                        strValue = ItemFnode.ReadString();
                                        if (!String.IsNullOrEmpty(strValue))
                                        {
                                            dblLineItemNumber = objCultural.Convert_StringToDouble(strValue);
                                        }

                                        // The number is joined into the filter as invariant text,
                                        // so the expression parses under any culture.
                                        strExpr = "LineItemNumber = " + dblLineItemNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        drMatchingRec = objData.Tables["tbl2020"].Select(strExpr);
                                        // Several catalog rows can share a line number; the last
                                        // one found sets the catalog name and description.
                                        foreach (DataRow drCatalog in drMatchingRec)
                                        {
                                            f_CatalogName = drCatalog[1].ToString();
                                            f_Description = drCatalog[2].ToString();
                                        }
                                        break;
                                    }
                                case "FeatureSetRef":
                                    // The feature set reference picks the door and drawer styles
                                    // applied when this item is written.
                                    f_FeatureSetID = ItemFnode.ReadString();
                                    break;
                                case "Component":
                                    {
                                        // Only Standard and Attachement cabinet instances have
                                        // their Component measured. The spelling "ATTACHEMENT"
                                        // must match the Instance text in the file exactly.
                                        if ((strInstance.ToUpper() == "STANDARD" || strInstance.ToUpper() == "ATTACHEMENT") && strCategory.ToUpper() == "CABINETS")
                                        {
                                            // The Component is read through a subtree reader, so the
                                            // reader stops on the Component's end tag and the next
                                            // element is still processed.
                                            using (XmlReader ComponentFnode = ItemFnode.ReadSubtree())
                                            {
                                                ComponentFnode.Read();
                                                strValue = ComponentFnode.ReadOuterXml();
                                            }
                                            // The total area is assigned, not added. If an item
                                            // has several Components, the last one decides
                                            // dblTotalArea, while the finish area below adds each
                                            // one.
                                            dblTotalArea = ParseData_2020Dimensions(strValue, strDescription, "");
                                            iDepth_Tk_Offset = ParseData_2020Dimensions_Toekick(strValue, "Depth");
                                            iDepth_Tk_Offset_x16 = ParseData_2020Dimensions_Toekick(strValue, "Depth_x16");
                                            iHeight_Tk_Offset = ParseData_2020Dimensions_Toekick(strValue, "Ht");
                                            iHeight_Tk_x16_Offset = ParseData_2020Dimensions_Toekick(strValue, "Ht_x16");

                                            // Only Standard instances add to the drawer, door and
                                            // finish areas that later up-charges use.
                                            if (strInstance.ToUpper() == "STANDARD")
                                            {
                                                dblDrwSqFt += ParseData_2020Dimensions(strValue, strDescription, "DRAWER");
                                                dblDorSqFt += ParseData_2020Dimensions(strValue, strDescription, "DOORS");
                                                dblDorFinSqFt += dblTotalArea;
                                            }
                                        }
                                        break;
                                    }
                                case "Var":
                                    {
                                        //Attachment dimensions
                                        if (strInstance.ToUpper() == "ATTACHEMENT" && strCategory.ToUpper() == "CABINETS" && ItemFnode.Depth == 1)
                                        {
                                            double dblDim = 0;
                                            double dblDim_H = 0;
                                            double dblDim_W = 0;
                                            string strDimID = ItemFnode.GetAttribute("ID");
                                            string strVarType = ItemFnode.GetAttribute("Type");
                                            if (strVarType == "Dim")
                                            {
                                                if (strDimID == "0" || strDimID == "1")
                                                {
                                                    strValue = ItemFnode.ReadString();
                                                    // A value containing "/" but no space, such as
                                                    // "3/4", leaves the dimension at 0, because only the
                                                    // whole-and-fraction form is split.
                                                    if (strValue.Contains("/"))
                                                    {
                                                        dblFractionValue = 0;
                                                        string strFraction = "";
                                                        string strWhole = "";
                                                        iEndPos_Product = strValue.IndexOf(" ");
                                                        if (iEndPos_Product > -1)
                                                        {
                                                            strWhole = strValue.Substring(0, iEndPos_Product);
                                                            if (!objMisc.testForNonNumericCharacters(strWhole, true, false))
                                                            {
                                                                dblDim = Double.Parse(strWhole);
                                                            }

                                                            strFraction = strValue.Substring(iEndPos_Product + 1);
                                                            dblFractionValue = ConvertFractionToNumeric(strFraction);
                                                            dblDim += dblFractionValue;
                                                        }
                                                    }
                                                    else if (!objMisc.testForNonNumericCharacters(strValue, true, false))
                                                    {
                                                        dblDim = Double.Parse(strValue);
                                                    }

                                                    if (strDimID == "0")
                                                    {
                                                        dblDim_W = dblDim;
                                                    }

                                                    if (strDimID == "1")
                                                    {
                                                        dblDim_H = dblDim;
                                                    }
                                                }
                                            }

                                            // Width and height are locals of this Var element, and
                                            // the area is written only when both are positive.
                                            if (dblDim_H > 0 && dblDim_W > 0)
                                            {
                                                dblTotalArea = dblDim_H * dblDim_W * dblRefQuantity;
                                            }
                                        }

                                        //Cabinet dimensions
                                        if (strCategory.ToUpper() == "CABINETS" && ItemFnode.Depth == 1)
                                        {
                                            Int32 iDim = 0;
                                            string strDimID = ItemFnode.GetAttribute("ID");
                                            string strVarType = ItemFnode.GetAttribute("Type");
                                            if (strVarType == "Dim")
                                            {
                                                if (strDimID == "0" || strDimID == "1" || strDimID == "2")
                                                {
                                                    strValue = ItemFnode.ReadString();
                                                    iFractionDenominator = 0;
                                                    if (strValue.Contains("/"))
                                                    {
                                                        dblFractionValue = 0;
                                                        string strFraction = "";
                                                        string strWhole = "";
                                                        iEndPos_Product = strValue.IndexOf(" ");
                                                        if (iEndPos_Product > -1)
                                                        {
                                                            strWhole = strValue.Substring(0, iEndPos_Product);
                                                            if (!objMisc.testForNonNumericCharacters(strWhole, true, false))
                                                            {
                                                                iDim = Int32.Parse(strWhole);
                                                            }

                                                            strFraction = strValue.Substring(iEndPos_Product + 1);
                                                            iFractionDenominator = GetFractionDenominatorValue(strFraction);
                                                        }
                                                    }
                                                    else if (!objMisc.testForNonNumericCharacters(strValue, true, false))
                                                    {
                                                        iDim = Int32.Parse(strValue);
                                                    }

                                                    // ID 0 fills the Dp pair, ID 1 fills the Tk pair and
                                                    // ID 2 fills the CB pair. These six values go into
                                                    // row columns 43–48.
                                                    if (strDimID == "0")
                                                    {
                                                        iExcess_LeadThreshold_Dp_W = iDim;
                                                        iExcess_LeadThreshold_Dp_H = iFractionDenominator;
                                                    }

                                                    if (strDimID == "1")
                                                    {
                                                        iExcess_LeadThreshold_Tk_W = iDim;
                                                        iExcess_LeadThreshold_Tk_H = iFractionDenominator;
                                                    }

                                                    if (strDimID == "2")
                                                    {
                                                        iExcess_LeadThreshold_CB_W = iDim;
                                                        iExcess_LeadThreshold_CB_H = iFractionDenominator;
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

                //Add the option code to the description of the up-charge records
                foreach (DataRow drImportRow in objQuote.dsQuote.Tables["tblImportFile"].Rows)
                {
                    Boolean blnCommentRecord = false;
                    string strRowStyle = "";
                    string strRowSubType = "";
                    string strRowDescription = "";
                    strUserSku = "";
                    strCategory = "";
                    strCategory = drImportRow[9].ToString();
                    // Column 18 holds the comment flag. Header rows are skipped, so only real line
                    // items are tagged.
                    blnCommentRecord = System.Convert.ToBoolean(drImportRow[18].ToString());
                    strRowStyle = drImportRow[19].ToString();
                    strRowSubType = drImportRow[30].ToString();

                    // These comparisons are exact-case "Cabinets" and "Charge", unlike the ToUpper
                    // checks used during import.
                    if (!blnCommentRecord && strCategory == "Cabinets" && strRowSubType == "Charge")
                    {
                        if (strRowStyle.Contains("Up-charge") || strRowStyle.EndsWith("Style"))
                        {
                            strUserSku = drImportRow[0].ToString();
                            strRowDescription = drImportRow[1].ToString();
                            drImportRow[27] = strRowDescription + " [" + strUserSku + "]";
                        }
                    }
                }

                //After Sale Service
                dblRefExtCost = 0;
                dblRefExtPrice = 0;
                // Services default to a quantity of 1. They take their price only from a Retail
                // level 1 Price element.
                dblRefQuantity = 1;
                strUserSku = "";
                strDescription = "";
                strCategory = "After Sale Service";
                blnImport = true;
                // The tax flag starts true and is cleared only by an ApplyTax value of exactly
                // "0".
                Boolean blnApplyTax = true;

                // Each AfterSaleService element becomes one row under a single "After Sale
                // Service" header. Its children fill the service fields, and the end tag writes
                // and resets them.
                oNodeList = objXmlDoc.SelectNodes("//Project//Pricing//GroupTotal//AfterSaleService");
                foreach (XmlNode oSubNode1 in oNodeList)
                {
                    XmlNodeReader ServiceFnode = new XmlNodeReader(oSubNode1);
                    while (ServiceFnode.Read())
                    {
                        if (ServiceFnode.NodeType == XmlNodeType.EndElement && ServiceFnode.Name.ToUpper() == "AFTERSALESERVICE")
                        {
                            // The header lookup uses only the category, so one header serves every
                            // service.
                            strExpr = "CommentRecordYN = True AND Category = '" + strCategory + "'";
                            drMatchingRec = objQuote.dsQuote.Tables["tblImportFile"].Select(strExpr);
                            if (drMatchingRec.Length == 0)
                            {
                                //CATEGORY HEADER ROW
                                if (String.IsNullOrEmpty(strCategory))
                                {
                                    strCategory = "NA";
                                }

                                dr = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                                dr[0] = "";
                                dr[1] = strCategory;
                                dr[2] = 0;
                                dr[3] = 0;
                                dr[4] = 0;
                                dr[5] = 0;
                                dr[6] = "";
                                dr[7] = 0;
                                dr[8] = 0;
                                dr[9] = strCategory;
                                dr[10] = "20-20 Kitchen";
                                dr[11] = "";
                                dr[12] = 0;
                                dr[13] = 0;
                                dr[14] = 0;
                                dr[15] = 0;
                                dr[16] = "C";
                                dr[17] = "NA";
                                dr[18] = true;
                                dr[19] = "";
                                dr[20] = "";
                                dr[21] = "";
                                dr[22] = "";
                                dr[23] = true;
                                dr[24] = "";
                                dr[25] = "";
                                dr[26] = false;
                                dr[27] = "";
                                dr[28] = false;
                                dr[29] = false;
                                dr[30] = "NA";
                                dr[31] = false;
                                dr[32] = 0;
                                dr[33] = "Category";
                                dr[34] = "";
                                dr[35] = 0;
                                dr[36] = 0;
                                dr[37] = "";
                                dr[38] = 0;
                                dr[39] = false;
                                dr[40] = 0;
                                dr[41] = 1;
                                dr[42] = 0;
                                dr[43] = 0;
                                dr[44] = 0;
                                dr[45] = 0;
                                dr[46] = 0;
                                dr[47] = 0;
                                dr[48] = 0;
                                dr[49] = 0;
                                dr[50] = 0;
                                dr[51] = 0;
                                dr[52] = 0;
                                dr[53] = "";
                                dr[54] = "";
                                dr[55] = "";
                                dr[56] = "";
                                dr[57] = "";
                                dr[58] = "";
                                objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(dr);
                            }

                            if (String.IsNullOrEmpty(strUserSku))
                            {
                                strUserSku = "NA" + iSeq;
                                iSeq++;
                            }

                            // Services whose description contains NON-TAXABLE are skipped. Their
                            // placeholder SKU, if one was given just above, is still used up.
                            if (strCategory.ToUpper() == "AFTER SALE SERVICE" && strDescription.ToUpper().Contains("NON-TAXABLE"))
                            {
                                blnImport = false;
                            }

                            if (blnImport == true)
                            {
                                // Service rows store zero margin and markup. The same tax flag is
                                // used for all three tax columns.
                                dr = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                                dr[0] = strUserSku;
                                dr[1] = strDescription;
                                dr[2] = dblRefExtCost;
                                dr[3] = 0;
                                dr[4] = 0;
                                dr[5] = dblRefExtPrice;
                                dr[6] = "EA";
                                dr[7] = dblRefQuantity;
                                dr[8] = dblRefExtPrice * dblRefQuantity;
                                dr[9] = strCategory;
                                dr[10] = "20-20 Kitchen";
                                dr[11] = "NA";
                                dr[12] = 0;
                                dr[13] = 0;
                                dr[14] = 0;
                                dr[15] = 0;
                                dr[16] = "C";
                                dr[17] = "NA";
                                dr[18] = false;
                                dr[19] = "";
                                dr[20] = "";
                                dr[21] = "";
                                dr[22] = strManufCode;
                                dr[23] = true;
                                dr[24] = "";
                                dr[25] = "";
                                dr[26] = false;
                                dr[27] = "";
                                dr[28] = blnApplyTax;
                                dr[29] = blnApplyTax;
                                dr[30] = "NA";
                                dr[31] = blnApplyTax;
                                dr[32] = 0;
                                dr[33] = "";
                                dr[34] = "";
                                dr[35] = dblRefExtCost;
                                dr[36] = dblRefExtCost;
                                dr[37] = "EA";
                                dr[38] = dblRefQuantity;
                                dr[39] = true;
                                dr[40] = dblRefExtCost;
                                dr[41] = 1;
                                dr[42] = 0;
                                dr[43] = 0;
                                dr[44] = 0;
                                dr[45] = 0;
                                dr[46] = 0;
                                dr[47] = 0;
                                dr[48] = 0;
                                dr[49] = 0;
                                dr[50] = 0;
                                dr[51] = 0;
                                dr[52] = 0;
                                dr[53] = "";
                                dr[54] = "";
                                dr[55] = "";
                                dr[56] = "";
                                dr[57] = "";
                                dr[58] = "";
                                objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(dr);
                            }

                            //reset for next service
                            dblRefExtCost = 0;
                            dblRefExtPrice = 0;
                            dblRefQuantity = 1;
                            strUserSku = "";
                            strManufCode = "";
                            strDescription = "";
                            strCategory = "After Sale Service";
                            blnApplyTax = true;
                            blnImport = true;
                        }

                        if (ServiceFnode.NodeType == XmlNodeType.Element)
                        {
                            switch (ServiceFnode.Name)
                            {
                                case "Code":
                                    strUserSku = ServiceFnode.ReadString();
                                    break;
                                case "Description":
                                    strDescription = ServiceFnode.ReadString();
                                    break;
                                case "ApplyTax":
                                    {
                                        string strApplyTax = ServiceFnode.ReadString();
                                        if (strApplyTax == "0")
                                        {
                                            blnApplyTax = false;
                                        }
                                        break;
                                    }
                                case "Price":
                                    {
                                        string strPriceType = ServiceFnode.GetAttribute("Type");
                                        string strPriceLevel = ServiceFnode.GetAttribute("Level");
                                        // Cost and price are set to the same value, so a service
                                        // row starts with no margin.
                                        if (strPriceType == "Retail" && strPriceLevel == "1")
                                        {
                                            strValue = ServiceFnode.ReadInnerXml();
                                            // As with item prices, the "<Value>" prefix is dropped
                                            // and everything from "</Value>" on is cut. For
                                            // example, "<Value>50</Value>" gives "50".
                                            strValue = strValue.Remove(0, 7);
                                            iEndPos_Product = strValue.IndexOf("</Value>");
                                            strValue = strValue.Remove(iEndPos_Product, strValue.Length - iEndPos_Product);

                                            if (objMisc.testForNonNumericCharacters(strValue, true, false))
                                            {
                                                dblRefExtCost = 0;
                                            }
                                            else
                                            {
                                                dblRefExtCost = Double.Parse(strValue);
                                            }
                                            dblRefExtPrice = dblRefExtCost;
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                }

                //Remove Special Items that are also After Sale Services
                ArrayList alDuplicates = new ArrayList();
                strExpr = "Category = 'Special Items'";
                drMatchingRec = objQuote.dsQuote.Tables["tblImportFile"].Select(strExpr);
                foreach (DataRow drSpecialItem in drMatchingRec)
                {
                    strUserSku = drSpecialItem[0].ToString();
                    strExpr = "Category = 'After Sale Service' AND ProductSku = '" + strUserSku + "'";
                    drMatchingRecs_ = objQuote.dsQuote.Tables["tblImportFile"].Select(strExpr);
                    if (drMatchingRecs_.Length > 0)
                    {
                        alDuplicates.Add(strUserSku);
                    }
                }

                IEnumerator myEnuDuplicates = alDuplicates.GetEnumerator();
                while (myEnuDuplicates.MoveNext())
                {
                    strUserSku = myEnuDuplicates.Current.ToString();
                    // Select skips rows already marked Deleted, so a SKU collected twice finds
                    // nothing the second time.
                    strExpr = "Category = 'Special Items' AND ProductSku = '" + strUserSku + "'";
                    drMatchingRec = objQuote.dsQuote.Tables["tblImportFile"].Select(strExpr);
                    foreach (DataRow drDuplicate in drMatchingRec)
                    {
                        drDuplicate.Delete();
                    }
                }
                // AcceptChanges removes the deleted rows from the Rows collection. Without it, the
                // pricing loops below would reach deleted rows, and reading their values throws.
                objQuote.dsQuote.Tables["tblImportFile"].AcceptChanges();

                Boolean blnSort = true;
                // If the table ends up empty, only a log entry is written. The method still goes
                // on to sort and return true.
                if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
                {
                    strMsg = "Warning !\n";
                    strMsg += "NO records were Imported.\n";
                    objQuote.addQuoteLogEntry(strMsg, "C_Import:2020Kitchen", false);
                }
                else
                {
                    // The pricing option chooses the routine. Values 0 and 1 are handled inline, 2
                    // runs the style and factor routines, 4 processes comment records and skips
                    // sorting, and any other value leaves the rows as imported.
                    Int32 iImportPricingMethod = objOptions.iImportPricingMethod2020;
                    switch (iImportPricingMethod)
                    {
                        case 0:
                            {
                                //Mapped Skus
                                blnSort = true;
                                string strMappedApp = "20-20 Kitchen";
                                foreach (DataRow drImport in objQuote.dsQuote.Tables["tblImportFile"].Rows)
                                {
                                    strUserSku = drImport[0].ToString();
                                    string strRowDescription = drImport[1].ToString();
                                    dblRefExtCost = (double)drImport[2];
                                    double dblMargin = (double)drImport[3];
                                    strCategory = drImport[9].ToString();
                                    Boolean blnCommentRecord = (bool)drImport[18];
                                    string strRowStyle = drImport[19].ToString();
                                    string strRowSubType = drImport[30].ToString();
                                    double dblMarkup = 0;
                                    double dblExtended = 0;

                                    // Mapping applies only to non-comment rows that have a SKU.
                                    // VerifyMappedSku is tried first, and VerifyMappedSku_SO only
                                    // when it returns nothing.
                                    if (!blnCommentRecord && !String.IsNullOrEmpty(strUserSku))
                                    {
                                        string strMappedSku = VerifyMappedSku(strUserSku, strMappedApp);
                                        if (String.IsNullOrEmpty(strMappedSku))
                                        {
                                            string strMappedSku_SO = VerifyMappedSku_SO(strUserSku, strMappedApp);
                                            if (!String.IsNullOrEmpty(strMappedSku_SO))
                                            {
                                                strUserSku = strMappedSku_SO;
                                                dblRefExtPrice = (double)drImport[5];
                                                // With a positive cost, the price is rebuilt from
                                                // cost and the row's margin, and markup follows.
                                                // With a cost of 0, the row's price is kept and
                                                // markup is written as 0.
                                                if (dblRefExtCost > 0)
                                                {
                                                    // When cost is 0 the price is not recalculated, and
                                                    // the row's own price is kept.
                                                    dblRefExtPrice = objQuote.calculateRetail(dblRefExtCost, dblMargin, true);
                                                    dblMarkup = objQuote.calculateMarkup(dblRefExtCost, dblRefExtPrice);
                                                }

                                                drImport[0] = strUserSku;
                                                drImport[3] = dblMargin;
                                                drImport[4] = dblMarkup;
                                                drImport[5] = dblRefExtPrice;
                                                drImport[23] = false;
                                            }
                                        }
                                        else
                                        {
                                            strMappedSku = objMisc.format_string(strMappedSku, 1);
                                            // The product quantity starts from column 38 and is
                                            // recalculated only when a unit conversion exists for
                                            // this SKU and source.
                                            double dblPQty = (double)drImport[38];
                                            strExpr = "Sku = '" + strMappedSku + "'";
                                            drMatchingRec = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
                                            foreach (DataRow drProduct in drMatchingRec)
                                            {
                                                strUserSku = strMappedSku;
                                                strDescription = drProduct[1].ToString();
                                                string strProductUOM = drProduct[2].ToString();
                                                dblRefExtCost = (double)drProduct[4];
                                                dblRefExtPrice = (double)drProduct[5];

                                                strExpr = "UserSku = '" + strMappedSku + "' AND MappedApp = '" + strMappedApp + "'";
                                                drMatchingRecs_ = objQuote.objData.dsData.Tables["tblUnitConversion"].Select(strExpr);
                                                if (drMatchingRecs_.Length > 0)
                                                {
                                                    // The unit conversion uses this row's quantity.
                                                    dblPQty = objQuote.RECALCULATE_PQTY(strMappedSku, strMappedApp, (double)drImport[7]);
                                                }

                                                dblMarkup = objQuote.calculateMarkup(dblRefExtCost, dblRefExtPrice);
                                                dblMargin = objQuote.calculateMargin(dblRefExtCost, dblRefExtPrice);
                                                // The extended price uses the possibly converted
                                                // quantity. For example, a price of 12 with a
                                                // converted quantity of 3.5 gives 42.
                                                dblExtended = dblRefExtPrice * dblPQty;

                                                // For mapped Base, Tall and Wall cabinets, the
                                                // original 20-20 description is added to the style
                                                // note in column 19. This keeps it visible after the
                                                // product description replaces column 1.
                                                if (strCategory.ToUpper() == "CABINETS")
                                                {
                                                    if (strRowSubType.ToUpper() == "BASE" || strRowSubType.ToUpper() == "TALL" || strRowSubType.ToUpper() == "WALL")
                                                    {
                                                        if (String.IsNullOrEmpty(strRowStyle))
                                                        {
                                                            drImport[19] = strRowDescription;
                                                        }
                                                        else
                                                        {
                                                            drImport[19] = drImport[19] + ", " + strRowDescription;
                                                        }
                                                    }
                                                }

                                                if (String.IsNullOrEmpty(strProductUOM))
                                                {
                                                    strProductUOM = "EA";
                                                }

                                                drImport[0] = strUserSku;
                                                drImport[1] = strDescription;
                                                drImport[2] = dblRefExtCost;
                                                drImport[3] = dblMargin;
                                                drImport[4] = dblMarkup;
                                                drImport[5] = dblRefExtPrice;
                                                drImport[6] = strProductUOM;
                                                drImport[8] = dblExtended;
                                                drImport[23] = false;
                                                drImport[37] = strProductUOM;
                                                drImport[38] = dblPQty;
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        case 1:
                            {
                                //Product list pricing
                                foreach (DataRow drImport in objQuote.dsQuote.Tables["tblImportFile"].Rows)
                                {
                                    strUserSku = drImport[0].ToString();
                                    dblRefQuantity = (double)drImport[7];
                                    strUserSku = objMisc.format_string(strUserSku, 1);
                                    strExpr = "Sku = '" + strUserSku + "'";
                                    drMatchingRec = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
                                    if (drMatchingRec.Length == 0)
                                    {
                                        dblRefExtCost = (double)drImport[2];
                                        dblRefExtPrice = (double)drImport[5];
                                        if (dblRefExtPrice == 0)
                                        {
                                            dblRefExtPrice = dblRefExtCost;
                                        }

                                        double dblMargin = objQuote.calculateMargin(dblRefExtCost, dblRefExtPrice);
                                        double dblMarkup = objQuote.calculateMarkup(dblRefExtCost, dblRefExtPrice);

                                        // With factor values on, the price is recalculated from
                                        // cost. The price level code comes from the
                                        // tblPriceLevelFactorValues row with UID 1, or stays "C"
                                        // when there is none.
                                        if (objOptions.OptionUsePricelLevelFactorValuesYN)
                                        {
                                            dblRefExtPrice = objQuote.CalculateRetail_UsingFactorValue(dblRefExtCost, 1);
                                            dblMargin = objQuote.calculateMargin(dblRefExtCost, dblRefExtPrice);
                                            dblMarkup = objQuote.calculateMarkup(dblRefExtCost, dblRefExtPrice);

                                            string strPriceLevelCode = "C";
                                            strExpr = "UID = 1";
                                            drMatchingRecs_ = objQuote.objData.dsData.Tables["tblPriceLevelFactorValues"].Select(strExpr);
                                            foreach (DataRow drFactor in drMatchingRecs_)
                                            {
                                                strPriceLevelCode = drFactor[1].ToString();
                                            }
                                            drImport[16] = strPriceLevelCode;
                                        }

                                        drImport[2] = dblRefExtCost;
                                        drImport[3] = dblMargin;
                                        drImport[4] = dblMarkup;
                                        drImport[5] = dblRefExtPrice;
                                        drImport[8] = dblRefExtPrice * dblRefQuantity;
                                        drImport[35] = dblRefExtCost;
                                        drImport[36] = dblRefExtCost;
                                        drImport[42] = 1;
                                    }

                                    // Each matching product overwrites the row, so if SKUs repeat,
                                    // the last product found decides the values.
                                    foreach (DataRow drProduct in drMatchingRec)
                                    {
                                        double dblExtraCharge = 0;
                                        strUOM = drProduct[2].ToString();
                                        dblRefExtCost = (double)drProduct[4];
                                        dblRefExtPrice = (double)drProduct[5];
                                        double dblCost2 = (double)drProduct[16];
                                        double dblCost3 = (double)drProduct[17];
                                        double dblExtra = (double)drProduct[21];
                                        if (dblRefExtPrice == 0)
                                        {
                                            dblRefExtPrice = dblRefExtCost;
                                        }

                                        double dblProductMargin = objQuote.calculateMargin(dblRefExtCost, dblRefExtPrice);
                                        double dblProductMarkup = objQuote.calculateMarkup(dblRefExtCost, dblRefExtPrice);

                                        // For products sold by square foot, the quantity becomes
                                        // the rounded units from column 32, and column 32 is then
                                        // zeroed. For example, 3 units give a quantity of 3.
                                        if (strUOM.ToUpper() == "SQFT")
                                        {
                                            drImport[6] = strUOM;
                                            drImport[37] = strUOM;
                                            dblRefQuantity = (double)drImport[32];
                                            drImport[7] = dblRefQuantity;
                                            drImport[38] = dblRefQuantity;
                                            drImport[39] = true;
                                            drImport[32] = 0;
                                        }

                                        // An extra charge is marked up by the product's margin
                                        // when that margin is positive, otherwise it is used as
                                        // is. It is noted in column 19 as "$<amount> Extra Charge
                                        // applied".
                                        if (dblExtra > 0)
                                        {
                                            if (dblProductMargin > 0)
                                            {
                                                dblExtraCharge = objQuote.calculateRetail(dblExtra, dblProductMargin, true);
                                            }
                                            else
                                            {
                                                dblExtraCharge = dblExtra;
                                            }

                                            string strExtraNote = drImport[19].ToString();
                                            if (String.IsNullOrEmpty(strExtraNote))
                                            {
                                                strExtraNote = "$" + dblExtra + " Extra Charge applied";
                                            }
                                            else
                                            {
                                                strExtraNote += ", $" + dblExtra + " Extra Charge applied";
                                            }
                                            drImport[19] = strExtraNote;
                                        }

                                        drImport[2] = dblRefExtCost;
                                        drImport[23] = false;
                                        drImport[35] = dblCost2;
                                        drImport[36] = dblCost3;
                                        drImport[42] = 1;

                                        if (objOptions.OptionUsePricelLevelFactorValuesYN)
                                        {
                                            dblRefExtPrice = objQuote.CalculateRetail_UsingFactorValue(dblRefExtCost, 1);
                                            drImport[3] = objQuote.calculateMargin(dblRefExtCost, dblRefExtPrice);
                                            drImport[4] = objQuote.calculateMarkup(dblRefExtCost, dblRefExtPrice);
                                            drImport[5] = dblRefExtPrice;

                                            string strPriceLevelCode = "C";
                                            strExpr = "UID = 1";
                                            drMatchingRecs_ = objQuote.objData.dsData.Tables["tblPriceLevelFactorValues"].Select(strExpr);
                                            foreach (DataRow drFactor in drMatchingRecs_)
                                            {
                                                strPriceLevelCode = drFactor[1].ToString();
                                            }
                                            drImport[16] = strPriceLevelCode;
                                        }
                                        else
                                        {
                                            drImport[3] = dblProductMargin;
                                            drImport[4] = dblProductMarkup;
                                            drImport[5] = dblRefExtPrice;
                                        }

                                        // The extended price adds the extra charge once, not per
                                        // unit. For example, 10 × 3 + 5 = 35.
                                        drImport[8] = dblRefExtPrice * dblRefQuantity + dblExtraCharge;
                                    }
                                }
                                break;
                            }
                        case 2:
                            Assign2020Styles();
                            ApplyCostSellFactorValues();
                            break;
                        case 4:
                            ProcessCommentRecords_2020();
                            blnSort = false;
                            break;
                    }
                }

                // Every pricing path except option 4 ends by sorting the import rows.
                if (blnSort)
                {
                    SortRecords_2020();
                }

                return true;
            }
            catch (Exception ex)
            {
                // The parsed version is added to the message. It stays 0 when the failure comes
                // before a version is read.
                strMsg = ex.Message + "\n2020 File Version: " + dblVersion.ToString();
                objMisc.displayMessage(strMsg, "C_Import:2020-1", true, true);
                return false;
            }
            finally
            {
                // The wait cursor is restored whether the import succeeds or fails.
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion "2020 Kitchen"
    }
}
