/*
 * Keeps the MilaFen settings as public fields and a DataSet of working tables, and moves the
 * settings between those fields and an XML options file. The constructor sets defaults, builds the
 * tables, fills tblImport with the point-of-sale list and then reads the file, so a setting the
 * file lacks keeps its default. GetOptionsFile finds the file from the DataPath registry value for
 * both Load and Save, and when that value is empty neither of them touches the file. Save writes
 * the fields and each tblAppDetails row back. The other tables are not saved and are emptied by
 * name through CLEAR_TABLE.
 */
using System;
using System.Data;
using System.Xml;

namespace LorvaFen
{
    /// <summary>
    /// Holds the MilaFen options (loaded from and saved to the options file in the data folder)
    /// and the working DataSet that the import, export and upload classes fill.
    /// </summary>
    public class clsData
    {
        #region Class wide variables

        /// <summary>
        /// Prefix of the source tag sent with every message here; each method appends its own short
        /// code, such as ":Load" or ":CLR".
        /// </summary>
        private const string CLASS_TITLE = "C_Data";

        /// <summary>
        /// The layout clsUpdateXML upgrades older options files to.
        /// </summary>
        private const double FILE_SCHEMA_VERSION = 1.8;

        /// <summary>
        /// The options file, under the data folder.
        /// </summary>
        public const string OPTIONS_FILE = "Data\\MilaFenOptions.xml";

        /// <summary>
        /// Text of the last message Load or Save built before handing it to objMsg.
        /// </summary>
        private string m_strMsg;
        /// <summary>
        /// Errors caught in this class are reported through it, so they do not reach the caller.
        /// </summary>
        private clsMessaging objMsg;

        /// <summary>
        /// Working tables of the importers and exporters, tblAppDetails (saved with the options)
        /// and tblImport (the point-of-sale types that clsImport.IMPORT reads).
        /// </summary>
        public DataSet objData;

        /// <summary>
        /// Name of the chosen point-of-sale type, matching a Name in tblImport; the default "NONE"
        /// is row ID 0 there.
        /// </summary>
        public string strDefaultPOS;
        /// <summary>
        /// Load fills these from elements of similar name, so Import_LocalFolder sets
        /// Import_strLocalFolder. The SQL login pair comes from SQLSN and SQLSP, and
        /// Import_UseWebServicesYN comes from UseWebServicesYN.
        /// </summary>
        public string Import_strLocalFolder;
        public string Import_strLocalFolder_Customers;
        public string Import_strServerAddress;
        public string Import_strUserName;
        public string Import_strPassword;
        public string Import_strTransferMode;
        public string Import_strTransferProtocol;
        public string Import_strServerFolder;
        public string Import_strServerFolder_Customer;
        public string Import_strSQL_ServerLoginName;
        public string Import_strSQL_ServerLoginPswrd;
        /// <summary>
        /// Sales-order filter settings, stored in the file as SO_FilterOption, SO_FilterOptionValue
        /// and SO_EnableYN.
        /// </summary>
        public string strFilter_SO_Option;
        public string strFilter_SO_OptionValue;
        /// <summary>
        /// Parsed from Import_ServerPort; an empty element gives 21, the same as the default.
        /// </summary>
        public int Import_iServerPort;
        /// <summary>
        /// The YN flags are stored as "1" or "0". On load only "1" gives true, so "true" or any
        /// other text reads as false.
        /// </summary>
        public bool Import_UseLocalFolderYN;
        public bool Import_UseWebServicesYN;
        public bool FTP_DeleteSourceFileYN;
        public bool strFilter_SO_EnableYN;

        #endregion

        #region methods

        /// <summary>
        /// This is a public constructor: it creates the tables and loads the saved options.
        /// </summary>
        public clsData()
        {
            objMsg = new clsMessaging();
            objData = new DataSet("MilaFen");

            // Defaults come first so Load overwrites only what the file holds. The tables must
            // exist before Populate_tblImport and Load, which add rows to tblImport and
            // tblAppDetails.
            ClearMembers();
            CreateTables();
            Populate_tblImport();
            Load();
        }

        /// <summary>
        /// Default values, kept for any setting the options file leaves out.
        /// </summary>
        private void ClearMembers()
        {
            strDefaultPOS = "NONE";
            Import_strLocalFolder = "";
            Import_strLocalFolder_Customers = "";
            Import_strServerAddress = "";
            Import_strUserName = "";
            Import_strPassword = "";
            // Active mode and FTP stay unless the file has Import_TransferMode or
            // Import_TransferProtocol; an empty element there replaces them with "".
            Import_strTransferMode = "Active";
            Import_strTransferProtocol = "FTP";
            Import_strServerFolder = "";
            Import_strServerFolder_Customer = "";
            Import_strSQL_ServerLoginName = "";
            Import_strSQL_ServerLoginPswrd = "";
            strFilter_SO_Option = "";
            strFilter_SO_OptionValue = "";
            Import_iServerPort = 21;
            Import_UseLocalFolderYN = true;
            Import_UseWebServicesYN = false;
            FTP_DeleteSourceFileYN = false;
            strFilter_SO_EnableYN = false;
        }

        /// <summary>
        /// Builds a table whose column i has name strColumns[i] and type objTypes[i], then adds it
        /// to objData. objTypes needs at least as many entries as strColumns, and empty arrays give
        /// a table with no columns. A name already in objData throws, which CreateTables catches.
        /// </summary>
        private DataTable AddTable(string strName, string[] strColumns, Type[] objTypes)
        {
            DataTable dt = new DataTable(strName);
            for (int i = 0; i < strColumns.Length; i++)
            {
                dt.Columns.Add(new DataColumn(strColumns[i], objTypes[i]));
            }
            objData.Tables.Add(dt);
            return dt;
        }

        /// <summary>
        /// The tables are read and written by position, so the column order matters.
        /// </summary>
        private void CreateTables()
        {
            // One-letter aliases keep each type array aligned with its column list; for example
            // tblPriceLevels gets PriceLevelID as Int32 and Name and Source as String.
            Type S = typeof(System.String);
            Type I = typeof(System.Int32);
            Type D = typeof(System.Double);
            Type B = typeof(System.Boolean);

            // One failing AddTable stops the rest: the catch shows the message, and the tables
            // after it are not created.
            try
            {
                // 24 columns: Value13 to Value21 are Int32, StockItemYN is Boolean, and the cost,
                // retail and list price columns are Double.
                AddTable("tblProducts",
                    new string[] { "Sku", "Description", "Unit", "Cost", "Retail1", "Retail2", "Retail3", "Retail4", "Retail5", "ProductCategory",
                                   "ReplacementCost", "MarketCost", "ListPrice", "Value13", "Value14", "Value15", "Value16", "Value17", "Value18", "Value19",
                                   "Value20", "Value21", "StockItemYN", "ListPrice2" },
                    new Type[] { S, S, S, D, D, D, D, D, D, S, D, D, D, I, I, I, I, I, I, I, I, I, B, D });

                // Every customer column is a String, PriceLevel included.
                AddTable("tblCustomers",
                    new string[] { "CustID", "CompanyName", "FirstName", "LastName", "Address", "City", "State", "Zip", "Country", "Phone", "Fax", "Email", "Notes", "PriceLevel" },
                    new Type[] { S, S, S, S, S, S, S, S, S, S, S, S, S, S });

                AddTable("tblPriceLevels", new string[] { "PriceLevelID", "Name", "Source" }, new Type[] { I, S, S });
                AddTable("tblPriceLevelIndexs", new string[] { "Name", "Index" }, new Type[] { S, I });
                AddTable("tblProductPrices", new string[] { "Name", "ProductSKU", "Unit_Price", "Index" }, new Type[] { S, S, D, I });
                AddTable("tblProductSkus", new string[] { "ProductID", "UserSku" }, new Type[] { I, S });
                AddTable("tblProductCategories", new string[] { "ProductID", "Name" }, new Type[] { I, S });
                AddTable("ProductListPrices", new string[] { "Sku", "ListPrice", "Status" }, new Type[] { S, D, I });

                // PRCNTAGE, FROMQTY and TOQTY are Double and DiscountID is Int32. In IP_PLDTL,
                // PriceLevelAssignmentType, ProductID, DiscountID and MaterialTypeID are Int32 and
                // the rest are String.
                AddTable("IP_PRDTL", new string[] { "PRICELVL", "PRCNTAGE", "FROMQTY", "TOQTY", "DiscountID" }, new Type[] { S, D, D, D, I });
                AddTable("IP_PLDTL",
                    new string[] { "PriceLevelAssignmentType", "CUSTNMBR", "ITEMNMBR", "IPItemClassGenericSN", "PRICELVL", "ProductID", "DiscountID", "MaterialTypeID" },
                    new Type[] { I, S, S, S, S, I, I, I });
                // Filled by "SELECT *" from the estimator or SQL Server, which gives the columns.
                AddTable("IP_PRDTL_ListDiscounts", new string[0], new Type[0]);
                // Like the table above, these start with no columns; CLEAR_TABLE later removes
                // their rows but keeps any columns a fill added.
                AddTable("IP_PLDTL_CustomerProductDiscounts", new string[0], new Type[0]);
                AddTable("IV00105", new string[0], new Type[0]);
                AddTable("tblSpruceSQL_Products", new string[0], new Type[0]);

                AddTable("tblCommon_Product", new string[] { "ProductID", "UserSku", "UserDescription", "ListPrice" }, new Type[] { I, S, S, D });
                AddTable("tblOSE_POS", new string[] { "ID", "DisplayName" }, new Type[] { I, S });

                // Columns 8 to 11 (path, URL, login name, login password) are read by position. No
                // column may be called "Version": clsUpdateXML takes the file's last Version element.
                AddTable("tblAppDetails",
                    new string[] { "AppID", "AppName", "UpdateTypeID", "Description", "AppVersion", "ExeName", "RegKey", "EnabledYN", "Path", "URL", "LN", "LP" },
                    new Type[] { I, S, I, S, S, S, S, S, S, S, S, S });

                // ID is Int32 so the array positions Populate_tblImport writes stay numeric.
                AddTable("tblImport", new string[] { "ID", "Name" }, new Type[] { I, S });
            }
            catch (Exception ex)
            {
                // Only the message is shown; the constructor still goes on to Populate_tblImport
                // and Load.
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":CT", true, true);
            }
        }

        /// <summary>
        /// The point-of-sale types clsImport.IMPORT dispatches on, as the options form lists them.
        /// </summary>
        private void Populate_tblImport()
        {
            // A name's position in this array becomes its row ID: "NONE" is 0, "Activant" 1, up to
            // "Zenvono Generic (Excel)" at 36. Inserting a name therefore shifts the ID of every
            // name after it.
            string[] strNames = { "NONE", "Activant", "Advantage Legacy", "BisTrack", "Cashier Pro", "CSD", "CSD(ProComm)", "Dimensions US",
                                  "DMSI", "Eagle Legacy", "Eagle2", "ECS", "ECS2", "Falcon Legacy", "Falcon2", "Falcon707", "Falcon707SO",
                                  "Lumber 1", "Mainframe Assocs Controller Series", "MS Dynamics 2013", "OGC", "Omni", "Peach Tree",
                                  "Ponderosa", "Prism", "Profit Master", "Quick Books", "Regal", "Silk Dimensions", "Spruce", "Spruce Net",
                                  "Spruce Net+", "Spruce SQL", "Triad Legacy", "Triad2", "Zenvono Generic", "Zenvono Generic (Excel)" };
            for (int i = 0; i < strNames.Length; i++)
            {
                DataRow dr = objData.Tables["tblImport"].NewRow();
                dr[0] = i;
                dr[1] = strNames[i];
                objData.Tables["tblImport"].Rows.Add(dr);
            }
        }

        /// <summary>
        /// Returns the options file's full name, or "" when the data path is not set.
        /// </summary>
        public string GetOptionsFile()
        {
            // The data folder is the DataPath value clsRegistry reads under MilaFen, with the
            // options file appended after a backslash. A DataPath of D:\Work gives
            // D:\Work\Data\MilaFenOptions.xml.
            clsRegistry objReg = new clsRegistry();
            string strDataPath = objReg.readRegistry("MilaFen", "DataPath");
            // Null and empty count alike, and the "" result tells Load and Save to stop.
            if (String.IsNullOrEmpty(strDataPath))
            {
                return "";
            }
            return strDataPath + "\\" + OPTIONS_FILE;
        }

        /// <summary>
        /// Reads the options file by element name; settings it lacks keep their defaults.
        /// </summary>
        private void Load()
        {
            // A parse error, such as non-numeric Import_ServerPort text, jumps to the catch.
            // Elements read before it keep their new values, the ones after it keep their
            // defaults, and tblAppDetails keeps only the rows added before the error.
            try
            {
                string strFile = GetOptionsFile();
                // With no data path the user is told, and every field keeps its default.
                if (String.IsNullOrEmpty(strFile))
                {
                    m_strMsg = "MilaFen Data Path NOT Found.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Load", true, true);
                    return;
                }
                // A missing file is only noted through writeMessageToFile, not shown, and the
                // defaults stay in force.
                if (!System.IO.File.Exists(strFile))
                {
                    m_strMsg = "Options File NOT Found (" + strFile + "). Defaults are used.";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":Load", false);
                    return;
                }

                XmlDocument objDoc = new XmlDocument();
                // With no resolver, DTDs or external entities named in the file are not fetched
                // during the load.
                objDoc.XmlResolver = null;
                objDoc.Load(strFile);

                // Cleared first so tblAppDetails holds only the rows from this file.
                objData.Tables["tblAppDetails"].Rows.Clear();
                // Elements are matched by name, not position, so their order does not matter here.
                // Version, ModificationDate, CCDir and unknown names fall through the switch
                // unread, and a repeated element keeps its last value.
                foreach (XmlNode node in objDoc.DocumentElement.ChildNodes)
                {
                    // Comments and other non-element nodes are skipped.
                    if (node.NodeType != XmlNodeType.Element) continue;
                    // Trimmed so spaces or line breaks around a value never reach the fields or
                    // the "1" tests.
                    string strValue = node.InnerText.Trim();
                    switch (node.LocalName)
                    {
                        case "DefaultPOS": strDefaultPOS = strValue; break;
                        case "Import_UseLocalFolderYN": Import_UseLocalFolderYN = (strValue == "1"); break;
                        case "Import_LocalFolder": Import_strLocalFolder = strValue; break;
                        case "Import_ServerAddress": Import_strServerAddress = strValue; break;
                        case "Import_UserName": Import_strUserName = strValue; break;
                        case "Import_Password": Import_strPassword = strValue; break;
                        case "Import_ServerPort": Import_iServerPort = String.IsNullOrEmpty(strValue) ? 21 : Int32.Parse(strValue); break;
                        case "Import_TransferMode": Import_strTransferMode = strValue; break;
                        case "Import_TransferProtocol": Import_strTransferProtocol = strValue; break;
                        case "Import_ServerFolder": Import_strServerFolder = strValue; break;
                        case "FTP_DeleteSourceFileYN": FTP_DeleteSourceFileYN = (strValue == "1"); break;
                        case "UseWebServicesYN": Import_UseWebServicesYN = (strValue == "1"); break;
                        case "Import_LocalFolder_Customers": Import_strLocalFolder_Customers = strValue; break;
                        case "SQLSN": Import_strSQL_ServerLoginName = strValue; break;
                        case "SQLSP": Import_strSQL_ServerLoginPswrd = strValue; break;
                        case "Import_ServerFolder_Customer": Import_strServerFolder_Customer = strValue; break;
                        case "SO_EnableYN": strFilter_SO_EnableYN = (strValue == "1"); break;
                        case "SO_FilterOption": strFilter_SO_Option = strValue; break;
                        case "SO_FilterOptionValue": strFilter_SO_OptionValue = strValue; break;
                        // Each tblAppDetails element becomes one row. Its children are matched to
                        // columns by name, and a child with no matching column is skipped.
                        case "tblAppDetails":
                            DataRow dr = objData.Tables["tblAppDetails"].NewRow();
                            foreach (XmlNode child in node.ChildNodes)
                            {
                                if (child.NodeType != XmlNodeType.Element) continue;
                                DataColumn dc = objData.Tables["tblAppDetails"].Columns[child.LocalName];
                                if (dc == null) continue;
                                string strText = child.InnerText.Trim();
                                // AppID and UpdateTypeID are the only Int32 columns: empty text
                                // gives 0, and any other text must parse or the load stops. A
                                // column with no child element stays DBNull.
                                if (dc.DataType == typeof(System.Int32))
                                {
                                    dr[dc] = String.IsNullOrEmpty(strText) ? 0 : Int32.Parse(strText);
                                }
                                else
                                {
                                    dr[dc] = strText;
                                }
                            }
                            objData.Tables["tblAppDetails"].Rows.Add(dr);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Load", true, true);
            }
        }

        /// <summary>
        /// Writes the options in the 1.8 layout. clsUpdateXML finds the root's children by
        /// position, so the order below is the file's layout.
        /// </summary>
        public void Save()
        {
            // Declared outside the try so the finally block can flush and close the file even when
            // a write throws.
            XmlTextWriter objXmlWriter = null;
            try
            {
                string strFile = GetOptionsFile();
                if (String.IsNullOrEmpty(strFile))
                {
                    m_strMsg = "MilaFen Data Path NOT Found.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Save", true, true);
                    return;
                }

                clsCultural c = new clsCultural();
                // Opens the options file for writing and replaces its contents; with a null
                // encoding, XmlTextWriter writes UTF-8.
                objXmlWriter = new XmlTextWriter(strFile, null);
                objXmlWriter.Formatting = Formatting.Indented;
                objXmlWriter.WriteStartDocument();
                objXmlWriter.WriteStartElement("MilaFenOptions");

                objXmlWriter.WriteElementString("Version", c.Convert_DoubleToString(FILE_SCHEMA_VERSION));        // 0
                // ToLongDateString follows the current culture; Load never reads this element, so
                // the format does not affect loading.
                objXmlWriter.WriteElementString("ModificationDate", DateTime.Today.ToLongDateString());          // 1
                objXmlWriter.WriteElementString("DefaultPOS", strDefaultPOS);                                     // 2
                objXmlWriter.WriteElementString("Import_UseLocalFolderYN", Import_UseLocalFolderYN ? "1" : "0");  // 3
                objXmlWriter.WriteElementString("Import_LocalFolder", Import_strLocalFolder);                     // 4
                objXmlWriter.WriteElementString("Import_ServerAddress", Import_strServerAddress);                 // 5
                objXmlWriter.WriteElementString("Import_UserName", Import_strUserName);                           // 6
                objXmlWriter.WriteElementString("Import_Password", Import_strPassword);                           // 7
                objXmlWriter.WriteElementString("Import_ServerPort", Import_iServerPort.ToString());              // 8
                objXmlWriter.WriteElementString("Import_TransferMode", Import_strTransferMode);                   // 9
                objXmlWriter.WriteElementString("Import_TransferProtocol", Import_strTransferProtocol);           // 10
                objXmlWriter.WriteElementString("Import_ServerFolder", Import_strServerFolder);                   // 11
                objXmlWriter.WriteElementString("FTP_DeleteSourceFileYN", FTP_DeleteSourceFileYN ? "1" : "0");    // 12
                // Written empty only to hold its position; Load ignores CCDir.
                objXmlWriter.WriteElementString("CCDir", "");                                                     // 13 (1.2, replaced by 15)
                objXmlWriter.WriteElementString("UseWebServicesYN", Import_UseWebServicesYN ? "1" : "0");         // 14 (1.3)
                objXmlWriter.WriteElementString("Import_LocalFolder_Customers", Import_strLocalFolder_Customers); // 15 (1.3)
                objXmlWriter.WriteElementString("SQLSN", Import_strSQL_ServerLoginName);                          // 16 (1.5)
                objXmlWriter.WriteElementString("SQLSP", Import_strSQL_ServerLoginPswrd);                         // 17 (1.5)
                objXmlWriter.WriteElementString("Import_ServerFolder_Customer", Import_strServerFolder_Customer); // 18 (1.6)
                objXmlWriter.WriteElementString("SO_EnableYN", strFilter_SO_EnableYN ? "1" : "0");               // 19 (1.7)
                objXmlWriter.WriteElementString("SO_FilterOption", strFilter_SO_Option);                          // 20 (1.7)
                objXmlWriter.WriteElementString("SO_FilterOptionValue", strFilter_SO_OptionValue);                // 21 (1.7)

                // Rows follow the fixed elements: one tblAppDetails element per row, with a child
                // per column in column order. A DBNull cell is written as empty text, which Load
                // turns back into 0 for Int32 columns and "" otherwise.
                foreach (DataRow dr in objData.Tables["tblAppDetails"].Rows)
                {
                    objXmlWriter.WriteStartElement("tblAppDetails");
                    foreach (DataColumn dc in objData.Tables["tblAppDetails"].Columns)
                    {
                        objXmlWriter.WriteElementString(dc.ColumnName, dr[dc].ToString());
                    }
                    objXmlWriter.WriteEndElement();
                }

                objXmlWriter.WriteEndElement();
                objXmlWriter.WriteEndDocument();
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Save", true, true);
            }
            finally
            {
                // The writer is null if the file could not be opened, so there is nothing to
                // flush.
                if (objXmlWriter != null)
                {
                    objXmlWriter.Flush();
                    // Closing releases the file so a later Load can open it.
                    objXmlWriter.Close();
                }
            }
        }

        /// <summary>
        /// Empties a working table; an unknown name is ignored.
        /// </summary>
        public void CLEAR_TABLE(string strTableName)
        {
            try
            {
                // Tables[name] gives null for an unknown name, and this test skips it. Rows.Clear
                // keeps the columns, including any a SELECT * fill added.
                if (objData.Tables[strTableName] != null)
                {
                    objData.Tables[strTableName].Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":CLR", true, true);
            }
        }

        #endregion
    }
}
