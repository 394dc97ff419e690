/*
 * Keeps a user product list and a third-party product list linked inside the form's DataSet, and
 * moves that data to and from outside sources. Populate rebuilds the user master table from the
 * loaded products, reloads helper tables through SQL, and fills the third-party app selector.
 * MapRecord writes a link into both master tables and both grid tables, and IsMapped and
 * IsOrphanedMappedRecord read those link columns back. The MSP methods download and upload mapped
 * SKUs through a web service, PopulatePE7 and PopulateMappingAliases load a SQL Server source and
 * a spreadsheet, and the purge method clears links and appends them to a text update file. Most
 * methods build their DataTable.Select filters in the shared field m_strExpr, so each call
 * overwrites the previous filter.
 */
namespace Zenvono.QG {
    using C1.C1Excel;
    using C1.Win.C1TrueDBGrid;
    using ICSharpCode.SharpZipLib.Zip;
    using ValvoRio;
    using Microsoft.Win32;
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    public partial class frmEditor_Mapper : Form {
        /// <summary>
        /// Looks under HKLM for SQL Server instance subkeys whose names begin with "MSSQL." and
        /// returns true as soon as one of them has a Setup Edition value equal to "Express
        /// Edition". A missing root key, an empty subkey list or no match returns false. Any
        /// exception, including one from an instance without a Setup subkey, is shown through
        /// displayMessage and also returns false.
        /// </summary>
        private bool IsExpressInstalled() {
            try {
                // The key is opened read-only (false), so this check needs no write rights to the
                // registry.
                using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server\", false)) {
                    if (registryKey == null) {
                        return false;
                    }
                    string[] instanceNames = registryKey.GetSubKeyNames();
                    if (instanceNames.Length == 0) {
                        return false;
                    }
                    foreach (string s in instanceNames) {
                        if (s.StartsWith("MSSQL.")) {
                            using (RegistryKey keyInstance = registryKey.OpenSubKey(s.ToString() + @"\Setup\", false)) {
                                if ((string)keyInstance.GetValue("Edition") == "Express Edition") {
                                    return true;
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                this.objMisc.displayMessage(ex.Message, "fMapEditor:IEI", true, true);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns true if any row for the SKU has a non-empty link column. In the 3rd-party master
        /// that is column 8, which MapRecord fills with the user SKU. In the user master it is
        /// column 0, which MapRecord fills with the 3rd-party SKU. No matching rows gives false,
        /// and an exception is shown and returns whatever was found before it.
        /// </summary>
        private bool IsMapped(string strSku, bool Check3PDataYN) {
            bool mapYN = false;
            string strSku2;

            try {
                if (Check3PDataYN) {
                    // The SKU goes through format_string before it is embedded between single
                    // quotes in the Select filter, in the same way as every other filter in this
                    // form.
                    strSku = objMisc.format_string(strSku, 1);
                    m_strExpr = "Sku = '" + strSku + "'";
                    DataRow[] foundRows = objDS.Tables["tblMasterRecords_3P"].Select(m_strExpr);
                    // All matching rows are scanned with no early exit, so one linked row among
                    // duplicates is enough to return true.
                    foreach (DataRow dRow in foundRows) {
                        strSku2 = dRow[8].ToString();
                        if (!string.IsNullOrEmpty(strSku2)) {
                            mapYN = true;
                        }
                    }
                } else {
                    strSku = objMisc.format_string(strSku, 1);
                    m_strExpr = "Sku = '" + strSku + "'";
                    DataRow[] foundRows = objDS.Tables["tblMasterRecords_User"].Select(m_strExpr);
                    foreach (DataRow dRow in foundRows) {
                        strSku2 = dRow[0].ToString();
                        if (!string.IsNullOrEmpty(strSku2)) {
                            mapYN = true;
                        }
                    }
                }
            } catch (Exception ex) {
                this.objMisc.displayMessage(ex.Message, "fMapEditor:IM", true, true);
            }
            return mapYN;
        }

        /// <summary>
        /// Only applies when the 3rd-party app is "Zenvono DesignTools"; any other app gives false.
        /// A user SKU counts as orphaned if it has no user master row at all, or if any matching
        /// row has an empty mapped SKU (column 0) or mapped unit (column 1).
        /// </summary>
        private bool IsOrphanedMappedRecord(string strUserSku) {
            bool orphanYN = false;
            string strTable = "tblMasterRecords_User";

            try {
                if (string.IsNullOrEmpty(strUserSku)) {
                    return false;
                }
                if (tsCbo3rdPartyApp.Text != "Zenvono DesignTools") {
                    return false;
                }
                // A null or empty SKU has already returned false above, so only real SKUs reach
                // the filter. An unknown SKU (zero rows) counts as orphaned.
                strUserSku = objMisc.format_string(strUserSku, 1);
                m_strExpr = "Sku = '" + strUserSku + "'";
                DataRow[] dRows = objDS.Tables[strTable].Select(m_strExpr);
                if (dRows.Length == 0) {
                    orphanYN = true;
                } else {
                    // A single incomplete row among several matches marks the SKU as orphaned,
                    // even when other matches are fully mapped.
                    foreach (DataRow foundRow in dRows) {
                        string _skuMap = foundRow[0].ToString();
                        string _unitMap = foundRow[1].ToString();
                        if (string.IsNullOrEmpty(_skuMap) || string.IsNullOrEmpty(_unitMap)) {
                            orphanYN = true;
                        }
                    }
                }
            } catch (Exception ex) {
                this.objMisc.displayMessage(ex.Message, "fMapEditor:IFMR", true, true);
            }
            return orphanYN;
        }

        /// <summary>
        /// Links a user SKU to a 3rd-party SKU in four tables and returns true once all four
        /// updates have run, even if none of the Selects matched a row. Before linking, it asks
        /// clsUMconversion to convert units when a 3rd-party unit is given and COMPARE_UM reports
        /// that it differs from the user unit. An empty 3rd-party unit skips the conversion step.
        /// </summary>
        private bool MapRecord(string strUserSku, string strUserDescription,
           string strUserUnit, string strSku3P, string strDescription3P, string strUnit3P) {
            bool mapRecordYN = false;
            string _3PApp;
            string strTable = "tblMasterRecords_User";

            try {
                _3PApp = tsCbo3rdPartyApp.Text;

                // The converter is built over objData.dsData, the application data set, not over
                // this form's objDS, so its changes land outside the tables this method edits.
                clsUMconversion ObjCnvt = new clsUMconversion(objData.dsData);
                if (!string.IsNullOrEmpty(strUnit3P) && !ObjCnvt.COMPARE_UM(strUserUnit, strUnit3P)) {
                    ObjCnvt.CONVERT(true, _3PApp, strUserSku, strUserDescription, strUnit3P, strUserUnit);
                }

                // From here on, strUserSku holds the formatted value, and that formatted value is
                // what is later written into the 3rd-party tables as the link.
                strUserSku = objMisc.format_string(strUserSku, 1);
                m_strExpr = "Sku = '" + strUserSku + "'";
                DataRow[] dRows = objDS.Tables[strTable].Select(m_strExpr);
                // In the user master, columns 0 and 1 take the 3rd-party SKU and description, and
                // column 5 changes from the 0 that Populate sets to 1.
                foreach (DataRow dRow in dRows) {
                    dRow[0] = strSku3P;
                    dRow[1] = strDescription3P;
                    dRow[5] = 1;
                }

                m_strExpr = "Sku = '" + strUserSku + "'";
                // The user grid table carries its own copy of the link, so it is updated
                // separately to keep the grid display in step with the master table.
                dRows = objDS.Tables["tblGrid_UserProducts"].Select(m_strExpr);
                foreach (DataRow dRow in dRows) {
                    dRow[0] = strSku3P;
                    dRow[1] = strDescription3P;
                }

                strSku3P = objMisc.format_string(strSku3P, 1);
                m_strExpr = "Sku = '" + strSku3P + "'";
                // Reverse link: column 8 of the 3rd-party master is the column IsMapped checks for
                // 3rd-party SKUs.
                dRows = objDS.Tables["tblMasterRecords_3P"].Select(m_strExpr);
                foreach (DataRow dRow in dRows) {
                    dRow[8] = strUserSku;
                }

                m_strExpr = "Sku = '" + strSku3P + "'";
                // The 3rd-party grid keeps the user SKU in column 6. The purge method later reads
                // and clears that same column.
                dRows = objDS.Tables["tblGrid_3rdPartyProducts"].Select(m_strExpr);
                foreach (DataRow dRow in dRows) {
                    dRow[6] = strUserSku;
                }

                mapRecordYN = true;
            } catch (Exception ex) {
                this.objMisc.displayMessage(ex.Message, "fMapEditor:MR", true, true);
            }
            return mapRecordYN;
        }

        /// <summary>
        /// Checks the URL (GetURL(2)) and then the login (GetURL(4) and GetURL(5)). Each failed
        /// check shows a message and returns false before any network call. A negative code from
        /// DownloadProductsMSP also returns false. The local tblMspProducts is then cleared and
        /// refilled from SQL in Sku order. A failed refill shows a message and still returns true.
        /// </summary>
        private bool MSP_DownloadData() {
            int ErrorCode = 0;
            string strUserName = "";
            string strPassword = "";
            string strURL = "";

            try {
                strURL = GetURL(2);
                if (string.IsNullOrEmpty(strURL)) {
                    m_strMsg = "Invalid URL. Check MSP Properties.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Poll MSP2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                strUserName = GetURL(4);
                strPassword = GetURL(5);
                if (string.IsNullOrEmpty(strUserName) || string.IsNullOrEmpty(strPassword)) {
                    m_strMsg = "Invalid Login. Check MSP Properties.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Poll MSP2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                tsLabel2.Text = "Downloading MSP records !";
                statusStrip1.Refresh();
                Cursor.Current = Cursors.WaitCursor;

                clsWebService ws = new clsWebService(2);
                // The download is expected to store the products where the following SELECT on
                // tblMspProducts can read them back, which is why the local table is refreshed
                // only after this call succeeds.
                ErrorCode = ws.DownloadProductsMSP(strUserName, strPassword, strURL);

                if (ErrorCode < 0) {
                    m_strMsg = "Error Connecting to Web Service !";
                    MessageBox.Show(m_strMsg, "Poll MSP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                clsDB_SQL ObjdB = new clsDB_SQL();
                string strTable = "tblMspProducts";
                ClearTable(strTable);
                m_strSQL = "SELECT * FROM " + strTable;
                m_strSQL += " ORDER BY Sku ASC";
                if (!ObjdB.PopulateTable(m_strSQL, strTable, objDS)) {
                    m_strMsg = "Error Populating Data !";
                    objMisc.displayMessage(m_strMsg, "Poll MSP", true, true);
                    return true;
                }

                return true;
            } catch (Exception ex) {
                this.objMisc.displayMessage(ex.Message, "fMapEditor:MSP DD", true, true);
                return false;
            } finally {
                Cursor.Current = Cursors.Default;
                tsLabel2.Text = "";
            }
        }

        /// <summary>
        /// Builds an XML document of mapped SKUs in memory, turns it into a string, passes it
        /// through CompressString_GZip, and uploads the result. Step counts the phase reached (1
        /// building XML, 2 decoding bytes, 3 compressing, 4 uploading) so that the catch message
        /// can name the phase that threw. Only a return code of exactly 1 from Upload counts as
        /// success.
        /// </summary>
        private void MSP_UploadData() {
            int ErrorCode;
            int Step = 1;
            string strURL = "";
            string strUserName = "";
            string strWDrawn_Sku = "";

            DataRow[] foundRows;
            MemoryStream memStream = null;
            XmlWriter xmlWriter = null;

            try {
                strURL = GetURL(2);
                if (string.IsNullOrEmpty(strURL)) {
                    m_strMsg = "Invalid URL. Operation Cancelled !";
                    MessageBox.Show(m_strMsg, "Poll MSP2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                strUserName = GetURL(4);
                string strPassword = GetURL(5);
                if (string.IsNullOrEmpty(strUserName) || string.IsNullOrEmpty(strPassword)) {
                    m_strMsg = "Invalid Login. Operation Cancelled !";
                    MessageBox.Show(m_strMsg, "Poll MSP2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                tsLabel2.Text = "Preparing Update Data !";
                statusStrip1.Refresh();
                Cursor.Current = Cursors.WaitCursor;

                XmlWriterSettings xmlSettings = new XmlWriterSettings();
                // A UTF8Encoding built with false writes no byte-order mark, so the bytes decoded
                // later with Encoding.UTF8 begin directly with the XML declaration.
                xmlSettings.Encoding = new UTF8Encoding(false);
                xmlSettings.Indent = true;
                xmlSettings.OmitXmlDeclaration = false;

                memStream = new MemoryStream();
                xmlWriter = XmlWriter.Create(memStream, xmlSettings);
                // WriteStartDocument(true) adds standalone="yes" to the declaration, which is kept
                // because OmitXmlDeclaration is false.
                xmlWriter.WriteStartDocument(true);
                xmlWriter.WriteStartElement("OseData");
                xmlWriter.WriteElementString("Version", 1.0.ToString());

                // Reads from the application data set, not objDS. Column 0 is the user SKU and
                // column 9 the value written as the mapped SKU element.
                foreach (DataRow dRow in objData.dsData.Tables["tblMSkus"].Rows) {
                    string strUserSku = dRow[0].ToString();
                    string strCoffmanSku = dRow[9].ToString();
                    string strUserDescription = "";
                    string strSku2 = objMisc.format_string(strUserSku, 1);
                    m_strExpr = "Sku = '" + strSku2 + "'";
                    foundRows = objData.dsData.Tables["tblProducts"].Select(m_strExpr);
                    // If several product rows share the SKU, the last one's description wins. No
                    // match leaves the description empty.
                    foreach (DataRow row in foundRows) {
                        strUserDescription = row[1].ToString();
                    }

                    // Rows with an empty user SKU are skipped, so the document may hold only the
                    // Version element. Every element written uses the Operation value INSERT.
                    if (!string.IsNullOrEmpty(strUserSku)) {
                        xmlWriter.WriteStartElement("MappedSkus");
                        xmlWriter.WriteElementString("CoffmanSku", strCoffmanSku);
                        xmlWriter.WriteElementString("UserSku", strUserSku);
                        xmlWriter.WriteElementString("UserDescription", strUserDescription);
                        xmlWriter.WriteElementString("Operation", "INSERT");
                        xmlWriter.WriteEndElement();
                    }
                }


                xmlWriter.WriteEndElement();
                // The writer must be closed before the stream is read, so that buffered output is
                // flushed. MemoryStream.ToArray still returns the contents after Close.
                xmlWriter.Close();
                memStream.Close();

                Step = Step + 1;
                strWDrawn_Sku = Encoding.UTF8.GetString(memStream.ToArray());

                Step = Step + 1;
                strWDrawn_Sku = CompressString_GZip(strWDrawn_Sku);
                // An empty result from the compression helper cancels the upload with a message,
                // with no web call.
                if (string.IsNullOrEmpty(strWDrawn_Sku)) {
                    m_strMsg = "No Data to Upload. Operation Cancelled !";
                    MessageBox.Show(m_strMsg, "Poll MSP2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Step = Step + 1;
                tsLabel2.Text = "Uploading Update !";
                statusStrip1.Refresh();
                clsWebService ws = new clsWebService(2);
                ErrorCode = ws.Upload(2, strUserName, strPassword, strURL, strWDrawn_Sku);
                if (ErrorCode != 1) {
                    m_strMsg = "Error Connecting to Web Service !";
                    MessageBox.Show(m_strMsg, "Poll MSP2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                MessageBox.Show("Data successfully Uploaded !", "Poll MSP2", MessageBoxButtons.OK, MessageBoxIcon.Information);
            } catch (Exception ex) {
                m_strMsg = ex.Message + "\nError on Process #" + Step.ToString();
                this.objMisc.displayMessage(m_strMsg, "fMapEditor:MSP UD", true, true);
            } finally {
                if (memStream != null) memStream.Dispose();
                Cursor.Current = Cursors.Default;
                tsLabel2.Text = "";
            }
        }

        /// <summary>
        /// Rebuilds tblMasterRecords_User with one unmapped row per product in objData.dsData's
        /// tblProducts, collecting the distinct categories and manufacturers as it goes. It then
        /// resets the four sort and filter selectors, reloads tblMspProducts, tblMfgToSupplierSkus
        /// and tblSqlParameters through SQL, and refills the 3rd-party app selector. A failed table
        /// load shows a message with its Step number and the next step still runs. Only an
        /// exception stops the remaining steps.
        /// </summary>
        private void Populate() {
            int Step = 1;

            try {
                Cursor.Current = Cursors.WaitCursor;
                clsDB_SQL ObjdB = new clsDB_SQL();
                objAL_UserCategories.Clear();
                // The category and manufacturer lists are cleared and trimmed, so a repeated
                // Populate starts from empty lists rather than adding duplicates.
                objAL_UserCategories.TrimToSize();
                objAL_UserMfgs.Clear();
                objAL_UserMfgs.TrimToSize();
                ClearTable("tblMasterRecords_User");

                // An empty product table only triggers a warning. The method goes on and still
                // loads the helper tables and the app selector.
                if (objData.dsData.Tables["tblProducts"].Rows.Count == 0) {
                    m_strMsg = "There are NO Product records to Map !\nAny changes will NOT be Saved.";
                    MessageBox.Show(m_strMsg, "Product Mapper", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                string strUserCategory;
                int list_ndx;
                string strUserMfg;
                string strTable = "tblMasterRecords_User";
                // BeginLoadData suspends notifications, index maintenance and constraints while
                // rows are added. EndLoadData turns them back on and checks the constraints once
                // for the whole batch.
                objDS.Tables[strTable].BeginLoadData();
                foreach (DataRow outerRow in objData.dsData.Tables["tblProducts"].Rows) {
                    strUserCategory = outerRow[3].ToString();
                    // A blank category, and likewise a blank manufacturer, becomes "NA". This
                    // keeps every row in some list entry: for example, two products with no
                    // category produce one "NA" entry.
                    if (string.IsNullOrEmpty(strUserCategory)) {
                        strUserCategory = "NA";
                    }
                    // ArrayList.IndexOf gives -1 for a new value, so each category is added once.
                    // The lookup is a linear scan for each product.
                    list_ndx = objAL_UserCategories.IndexOf(strUserCategory);
                    if (list_ndx == -1) {
                        objAL_UserCategories.Add(strUserCategory);
                    }

                    strUserMfg = outerRow[12].ToString();
                    if (string.IsNullOrEmpty(strUserMfg)) {
                        strUserMfg = "NA";
                    }
                    list_ndx = objAL_UserMfgs.IndexOf(strUserMfg);
                    if (list_ndx == -1) {
                        objAL_UserMfgs.Add(strUserMfg);
                    }

                    // New row layout: 0 and 1 are empty link fields (later filled by MapRecord), 2
                    // to 4 copy product columns 0 to 2, 5 is the mapped flag at 0, 7 is true, 8
                    // and 10 take the normalized category and manufacturer, and 9 and 11 copy
                    // product columns 11 and 30.
                    DataRow dRow = objDS.Tables[strTable].NewRow();
                    dRow[0] = "";
                    dRow[1] = "";
                    dRow[2] = outerRow[0];
                    dRow[3] = outerRow[1];
                    dRow[4] = outerRow[2];
                    dRow[5] = 0;
                    dRow[6] = "";
                    dRow[7] = true;
                    dRow[8] = strUserCategory;
                    dRow[9] = outerRow[11];
                    dRow[10] = strUserMfg;
                    dRow[11] = outerRow[30];

                    objDS.Tables[strTable].Rows.Add(dRow);
                }
                objDS.Tables[strTable].EndLoadData();

                // The lists are sorted only after all products are read, so they come out
                // alphabetical whatever order the products are in.
                objAL_UserCategories.Sort();
                objAL_UserMfgs.Sort();
                tsCboSort_3P.SelectedIndex = 0;
                tsCboFilter_3P.SelectedIndex = 0;
                tsCboSort_User.SelectedIndex = 0;
                tsCboFilter_User.SelectedIndex = 0;

                Step = Step + 1;
                strTable = "tblMspProducts";
                ClearTable(strTable);
                m_strSQL = "SELECT * FROM " + strTable;
                m_strSQL += " ORDER BY Sku ASC";
                if (!ObjdB.PopulateTable(m_strSQL, strTable, objDS)) {
                    m_strMsg = "Error on Process #" + Step.ToString();
                    objMisc.displayMessage(m_strMsg, "fMapEditor:PoP", true, true);
                }

                Step = Step + 1;
                strTable = "tblMfgToSupplierSkus";
                ClearTable(strTable);
                m_strSQL = "SELECT * FROM " + strTable;
                if (!ObjdB.PopulateTable(m_strSQL, strTable, objDS)) {
                    m_strMsg = "Error on Process #" + Step.ToString();
                    objMisc.displayMessage(m_strMsg, "fMapEditor:PoP", true, true);
                }

                Step = Step + 1;
                tsCbo3rdPartyApp.Items.Clear();
                m_strExpr = "MapEditorYN = True";
                m_strSort = "Name Asc";
                // Only import schemas flagged MapEditorYN are listed, sorted by Name, before the
                // two fixed entries are appended.
                DataRow[] dRows = objData.dsData.Tables["tblImportSchema"].Select(m_strExpr, m_strSort);
                foreach (DataRow dRow in dRows) {
                    tsCbo3rdPartyApp.Items.Add(dRow[0].ToString());
                }
                tsCbo3rdPartyApp.Items.Add("MSP Coffman");
                tsCbo3rdPartyApp.Items.Add("Professional Estimating");
                // Two items are always appended just above, so the count is at least 2 here and
                // the first item is selected.
                if (tsCbo3rdPartyApp.Items.Count > 0) {
                    tsCbo3rdPartyApp.SelectedIndex = 0;
                }

                Step = Step + 1;
                strTable = "tblSqlParameters";
                ClearTable(strTable);
                m_strSQL = "SELECT * FROM " + strTable;
                if (!ObjdB.PopulateTable(m_strSQL, strTable, objDS)) {
                    m_strMsg = "Error on Process #" + Step.ToString();
                    objMisc.displayMessage(m_strMsg, "fMapEditor:PoP", true, true);
                }
            } catch (Exception ex) {
                // The catch message reports the step that was running when the exception was
                // raised.
                m_strMsg = ex.Message + "\nError on Process " + Step.ToString();
                objMisc.displayMessage(m_strMsg, "fMapEditor:PoP", true, true);
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the Part and CatVend tables from a SQL Server database whose connection string
        /// comes from SetDbaseConnectionString_PE. It then writes each part's vendor description
        /// into that part's column 4. An empty connection string cancels with a message before any
        /// table is cleared.
        /// </summary>
        private void PopulatePE7() {
            string strDBconnectionString = "";

            try {
                Cursor.Current = Cursors.WaitCursor;
                strDBconnectionString = SetDbaseConnectionString_PE();
                if (string.IsNullOrEmpty(strDBconnectionString)) {
                    m_strMsg = "Invalid Database Parameters\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "PoP PE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Both target tables are cleared before Fill so that a reload replaces rows
                // instead of adding to them.
                objDS.Tables["Part"].Clear();
                string strSQL = "SELECT PartId, Description, Unit, CatVendID FROM Part ORDER BY PartId ASC";
                string strTable1 = "Part";
                // Each query opens its own connection inside a using block, so the connection is
                // released even if Open or Fill throws.
                using (SqlConnection dbConnection = new SqlConnection()) {
                    dbConnection.ConnectionString = strDBconnectionString;
                    dbConnection.Open();
                    SqlDataAdapter dbAdapter = new SqlDataAdapter(strSQL, dbConnection);
                    dbAdapter.Fill(objDS, strTable1);
                    dbAdapter.Dispose();
                    dbConnection.Close();
                    dbConnection.Dispose();
                }

                objDS.Tables["CatVend"].Clear();
                strSQL = "SELECT CatVendID, Description FROM CatVend ORDER BY CatVendID ASC";
                string strTable2 = "CatVend";
                using (SqlConnection dbConnection = new SqlConnection()) {
                    dbConnection.ConnectionString = strDBconnectionString;
                    dbConnection.Open();
                    SqlDataAdapter dbAdapter = new SqlDataAdapter(strSQL, dbConnection);
                    dbAdapter.Fill(objDS, strTable2);
                    dbAdapter.Dispose();
                    dbConnection.Close();
                    dbConnection.Dispose();
                }

                string catID;
                string _cat;
                // Column 4 lies past the four columns the query selects, so the Part table in
                // objDS must already define a fifth column for this assignment to work.
                foreach (DataRow dRowOut in objDS.Tables["Part"].Rows) {
                    catID = dRowOut[3].ToString();
                    _cat = "";
                    catID = objMisc.format_string(catID, 1);
                    m_strExpr = "CatVendID = '" + catID + "'";
                    DataRow[] dRows = objDS.Tables["CatVend"].Select(m_strExpr);
    				// If several CatVend rows match, the last description wins. A part with no
    				// match gets an empty string, which replaces any earlier value.
    				foreach (DataRow dRowIn in dRows) {
                        _cat = dRowIn[1].ToString();
                    }
                    dRowOut[4] = _cat;
                }
            } catch (Exception ex) {
                objMisc.displayMessage(ex.Message, "fMapEditor:PoP PE", true, true);
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads the first worksheet and rebuilds two alias tables. A "**Category:" row sets the
        /// current category. A "**PD:" row starts a new product description with the next numeric
        /// ID. Any row whose first cell is blank adds its second cell as an alias of the current
        /// ID. Returns true after the whole sheet is read, and false after showing any exception.
        /// </summary>
        private bool PopulateMappingAliases(string strFileName) {
            int categoiryID = 0;
            string strCategory = "";
            string strUserProductDescription = "";
            string strUserProductAlias = "";

            try {
                Cursor.Current = Cursors.WaitCursor;
                tsLabel2.Text = "Loading Alias list";
                statusStrip1.Refresh();

                clsCultural ObjCltrls = new clsCultural();

                // Both tables are emptied first, and the ID counter starts at 0 on every call, so
                // IDs are numbered from 1 within each load.
                objDS.Tables["tblAliases_ProductDescriptions"].Rows.Clear();
                objDS.Tables["tblAliases_AliasNames"].Rows.Clear();

                C1XLBook c1XLBook1 = new C1XLBook();
                c1XLBook1.Load(strFileName, true);
                XLSheet xlSheet = c1XLBook1.Sheets[0];

                // Worked example: "**Category: Cable" sets the category to "Cable". "**PD: Cat6"
                // with "CAT-6" beside it makes ID 1 with aliases "Cat6" and "CAT-6". A following
                // row with a blank first cell and "Cat 6" in column 1 adds a third alias to ID 1.
                for (int rndx = 0; rndx <= xlSheet.Rows.Count - 1; rndx++) {
                    string strExpr = "";
                    if (xlSheet[rndx, 0].Value != null) {
                        strExpr = xlSheet[rndx, 0].Value.ToString();
                    }
                    // Trimming only affects the prefix tests. The category and description below
                    // are cut from the untrimmed cell value.
                    strExpr = strExpr.Trim();
                    if (strExpr.StartsWith("**Category:")) {
                        if (xlSheet[rndx, 0].Value != null) {
                            strCategory = xlSheet[rndx, 0].Value.ToString();
                            // Removes the 11 characters of the "**Category:" prefix, then trims
                            // the remaining name.
                            strCategory = strCategory.Remove(0, 11);
                            strCategory = strCategory.Trim();
                        }
                    }

                    if (strExpr.StartsWith("**PD:")) {
                        if (xlSheet[rndx, 0].Value != null) {
                            strUserProductDescription = xlSheet[rndx, 0].Value.ToString();
                            strUserProductDescription = strUserProductDescription.Remove(0, 5);
                            strUserProductDescription = strUserProductDescription.Trim();
                            // The ID counts descriptions, not categories, so each "**PD:" row gets
                            // its own ID no matter which category it sits under.
                            categoiryID += 1;
                            DataRow dRow = objDS.Tables["tblAliases_ProductDescriptions"].NewRow();
                            dRow[0] = categoiryID;
                            dRow[1] = strCategory;
                            dRow[2] = strUserProductDescription;
                            objDS.Tables["tblAliases_ProductDescriptions"].Rows.Add(dRow);
                            // The description is also stored as an alias of itself, so every ID
                            // has at least one alias row.
                            dRow = objDS.Tables["tblAliases_AliasNames"].NewRow();
                            dRow[0] = categoiryID;
                            dRow[1] = strUserProductDescription;
                            objDS.Tables["tblAliases_AliasNames"].Rows.Add(dRow);
                        }
                        if (xlSheet[rndx, 1].Value != null) {
                            strUserProductAlias = xlSheet[rndx, 1].Value.ToString();
                            strUserProductAlias = strUserProductAlias.Trim();
                            DataRow dRow = objDS.Tables["tblAliases_AliasNames"].NewRow();
                            dRow[0] = categoiryID;
                            dRow[1] = strUserProductAlias;
                            objDS.Tables["tblAliases_AliasNames"].Rows.Add(dRow);
                        }
                    }

                    // Rows whose first cell holds other text are ignored. Blank-first-cell rows
                    // that come before any "**PD:" row are stored under ID 0.
                    if (strExpr == "") {
                        if (xlSheet[rndx, 1].Value != null) {
                            strUserProductAlias = xlSheet[rndx, 1].Value.ToString();
                            strUserProductAlias = strUserProductAlias.Trim();
                            DataRow dRow = objDS.Tables["tblAliases_AliasNames"].NewRow();
                            dRow[0] = categoiryID;
                            dRow[1] = strUserProductAlias;
                            objDS.Tables["tblAliases_AliasNames"].Rows.Add(dRow);
                        }
                    }
                }

                return true;
            } catch (Exception ex) {
                objMisc.displayMessage(ex.Message, "fMapEditor:PoP MA", true, true);
                return false;
            } finally {
                Cursor.Current = Cursors.Default;
                tsLabel2.Text = "";
                statusStrip1.Refresh();
            }
        }

        /// <summary>
        /// After a Yes/No confirmation, gathers the user SKUs linked from 3rd-party grid rows,
        /// clears those links in the 3rd-party master and grid tables, and appends unmapped-record
        /// blocks to mappedskus.txt in the source app folder. The count written to the log is the
        /// number of collected values, including any that were skipped.
        /// </summary>
        private void PurgeOrphanedMappedRecords_3P() {
            string strTable = "tblMasterRecords_3P";
            DataRow[] dRows;
            ArrayList list = new ArrayList();

            try {
                m_strMsg = "Warning !";
                m_strMsg += "\nThis operation will Purge selected records (remove the";
                m_strMsg += "\nUserSku) from the 3rdParty File that are not Mapped";
                m_strMsg += "\nin QG. These records may be orphaned Mapped records";
                m_strMsg += "\nOR legitimate records created by the 3rdPartyApp.";
                m_strMsg += "\n(Note that certain records will not be Purged)";
                m_strMsg += "\nPress Yes to Continue";
                m_strMsg += "\nNo to Cancel operation";
                if (MessageBox.Show(m_strMsg, "Purge", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No) {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                tsLabel2.Text = "Purging orphaned Mapped records";
                statusStrip1.Refresh();

                // With the show-all flag set, every grid row with a non-empty column 6 is
                // collected. Otherwise only the selected rows are collected, with each selected
                // grid row number used as a row index into the grid table.
                if (m_DisplayAllOrphanedSkusYN) {
                    foreach (DataRow row in objDS.Tables["tblGrid_3rdPartyProducts"].Rows) {
                        string _strSkuMap = row[6].ToString();
                        if (!string.IsNullOrEmpty(_strSkuMap)) {
                            list.Add(_strSkuMap);
                        }
                    }
                } else {
                    foreach (int row in this.c1Grid3rdPartyProducts.SelectedRows) {
                        string _strSkuMap = this.objDS.Tables["tblGrid_3rdPartyProducts"].Rows[row][6].ToString();
                        if (!string.IsNullOrEmpty(_strSkuMap)) {
                            list.Add(_strSkuMap);
                        }
                    }
                }

                // The purge stops here when nothing was collected, before the folder is resolved
                // or any file is touched.
                if (list.Count == 0) {
                    m_strMsg = "No mismatched Mapped records found.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Purge", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The folder path is cached in objGlobal. It is looked up only when empty and is
                // checked again after the lookup.
                if (string.IsNullOrEmpty(objGlobal.strSrcAppPath)) {
                    objGlobal.strSrcAppPath = objGlobal.GET_DTOOLS_PATH(true);
                }
                if (string.IsNullOrEmpty(objGlobal.strSrcAppPath)) {
                    m_strMsg = "DTools folder not found. Update File not modified.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Purge FM records", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string strMsg = "";
                string strPath = objGlobal.strSrcAppPath + "\\mappedskus.txt";
                // The existence check has to run before the StreamWriter opens in append mode,
                // because opening it creates the file. The VERSION header is written only into a
                // new file.
                bool FileExistsYN = File.Exists(strPath);
                using (StreamWriter strFile = new StreamWriter(strPath, true)) {
                    if (FileExistsYN == false) {
                        strMsg = string.Format("{0}|{1}", "VERSION ", "1.0");
                        strFile.WriteLine(strMsg);
                    }
                    foreach (string _skuMap in list) {
                        // Values equal to "CUT FROM" or "WARNING", compared in upper case, are
                        // neither cleared nor written.
                        if (_skuMap.ToUpper() != "CUT FROM" && _skuMap.ToUpper() != "WARNING") {
                            string _skuExpr = objMisc.format_string(_skuMap, 1);
                            m_strExpr = "SkuMap = '" + _skuExpr + "'";
                            // These filters match on the SkuMap column, the link column that
                            // MapRecord fills: column 8 in the master and column 6 in the grid.
                            dRows = objDS.Tables[strTable].Select(m_strExpr);
                            foreach (DataRow dRow in dRows) {
                                dRow[8] = "";
                            }

                            m_strExpr = "SkuMap = '" + _skuExpr + "'";
                            dRows = objDS.Tables["tblGrid_3rdPartyProducts"].Select(m_strExpr);
                            foreach (DataRow dRow in dRows) {
                                dRow[6] = "";
                            }

                            m_strExpr = "UserSku = '" + _skuExpr + "'";
                            // For each tblLPakSkus row linked to this user SKU, a block of seven
                            // "field|value" lines is appended. It starts with the row's column 0
                            // as DT_Sku and an unmapped flag of True.
                            dRows = objData.dsData.Tables["tblLPakSkus"].Select(m_strExpr);
                            foreach (DataRow foundRow in dRows) {
                                string _user_Sku = "";
                                string _sku = foundRow[0].ToString();
                                string _user_Description = foundRow[1].ToString();
                                string _user_Unit = foundRow[5].ToString();
                                string _user_Category = foundRow[11].ToString();
                                for (int index = 0; index < 7; index++) {
                                    string _field = "";
                                    string _fieldValue = "";
                                    switch (index) {
                                        case 0: {
                                            _field = "DT_Sku";
                                            _fieldValue = _sku;
                                            break;
                                        }
                                        case 1: {
                                            _field = "ynSku_Unmapped";
                                            _fieldValue = "True";
                                            break;
                                        }
                                        case 2: {
                                            _field = "User_Sku";
                                            _fieldValue = _user_Sku;
                                            break;
                                        }
                                        case 3: {
                                            _field = "User_Description";
                                            _fieldValue = _user_Description;
                                            break;
                                        }
                                        case 4: {
                                            _field = "User_Unit";
                                            _fieldValue = "EA";
                                            break;
                                        }
                                        case 5: {
                                            _field = "User_Category";
                                            _fieldValue = _user_Sku;
                                            break;
                                        }
                                        case 6: {
                                            _field = "User_Mfg";
                                            _fieldValue = _user_Unit;
                                            break;
                                        }
                                    }
                                    // Each field goes on its own line in name|value form, the same
                                    // form as the VERSION header.
                                    strMsg = string.Format("{0}|{1}", _field, _fieldValue);
                                    strFile.WriteLine(strMsg);
                                }
                            }
                        }
                    }
                    strFile.Flush();
                    strFile.Close();

                    clsLog ObjLog = new clsLog();
                    m_strMsg = "Purged records written to DTools Update File = " + list.Count.ToString();
                    ObjLog.writeMessageToFile(m_strMsg, "MAP Records", false);
                    // Rebind(true) refreshes the grid so the cleared column 6 values appear at
                    // once.
                    c1Grid3rdPartyProducts.Rebind(true);
                }
            } catch (Exception ex) {
                objMisc.displayMessage(ex.Message, "fMapEditor:POMR 3P", true, true);
            } finally {
                Cursor.Current = Cursors.Default;
                tsLabel2.Text = "";
                statusStrip1.Refresh();
            }
        }
    }
}
