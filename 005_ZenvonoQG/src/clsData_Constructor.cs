/*
 * Fills the shared DataSet dsData from a SQL Server Compact database through
 * clsDB_SQL.PopulateTable and from XML data and schema files. It also adds database products for
 * the tblLPakSkus skus that carry a DT- prefix. populateMembers is the loader entry point: it runs
 * the per-table loaders in a fixed order, and each loader clears its DataTable, refills it and
 * reports its own errors through classMisc.displayMessage. The two sku-adding methods insert any
 * missing product, record each inserted sku in objAL_DToolsNewMappedRecords and then call
 * REPOPULATE_PRODUCT_TABLES; CreateMappedUpdateFileForDTools reads that list and the in-memory
 * tblProducts to append a pipe-delimited mapping file. Most methods write the class-level scratch
 * fields strSQL, strExpr, strSort and msg, so their values only hold until the next call.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using C1.Win.C1TrueDBGrid;           //  C3DB Grid
using System.Windows.Forms;
using System.Data.SqlServerCe;                 //namespaces required for database connectivity 

namespace Zenvono.QG
{
    public partial class clsData
    {
        /// <summary>
        /// A tblLPakSkus row qualifies when its sku starts with DT- in any case, its type is 2 or
        /// lower and its column 4 is not CUT FROM. For each such row the method strips the
        /// three-character prefix and inserts a tblProducts row under the stripped sku, unless one
        /// already exists. Counts run on a connection opened here, while inserts go through
        /// objSQL.ExecuteNonQuery. Any exception ends the loop, skips the repopulate call and shows
        /// the message, and rows already inserted stay in the database.
        /// </summary>
        private void AddDToolSkusToDbase(StatusBarPanel Panel1)
        {
            // Declared outside the loop, so it carries its last value into the next row; the
            // COUNT(*) result normally overwrites it before the test, and after an insert it holds
            // the ExecuteNonQuery return value.
            int intCnt = 0;
            DataRow[] foundRows;
            object scalar = null;
            SqlCeCommand dbCommand = null;
            SqlCeConnection dbConnection = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                clsDB_SQL objSQL = new clsDB_SQL();
                // Emptied before the loop, so CreateMappedUpdateFileForDTools later sees only the
                // skus inserted by this call.
                objAL_DToolsNewMappedRecords.Clear();

                dbConnection = new SqlCeConnection();
                dbConnection.ConnectionString = objSQL.dbConnectionString;
                dbConnection.Open();

                //  get all DTools skus
                strExpr = "Sku <> ''";
                strSort = "Type Asc, WoodTypeID Asc, Sku Asc";
                // Rows with an empty Sku are excluded, and the sort makes the inserts run by type,
                // then wood type, then sku.
                foundRows = dsData.Tables["tblLPakSkus"].Select(strExpr, strSort);
                foreach (DataRow CurRow in foundRows)
                {
                    // Columns are read by position, so tblLPakSkus must keep this column order.
                    // The casts on columns 2 and 12 throw if those values are DBNull or of another
                    // type, and that ends the whole run through the catch.
                    string CurSku = CurRow[0].ToString();
                    string strDescr = CurRow[1].ToString();
                    int intLPakProductTypeID = (int)CurRow[2];
                    // Read here only for the CUT FROM test below; once that test passes, the
                    // variable is reused for the stripped sku.
                    string strOrigSkuForMultiSku = CurRow[4].ToString();
                    string strCategory = CurRow[5].ToString();
                    string strMfg = CurRow[7].ToString();
                    string strUnit = CurRow[11].ToString();
                    double dbl_weight = (double)CurRow[12];
                    string strWoodType = CurRow[13].ToString();

                    // These defaults fill every price, category-ID and user-sku slot of the
                    // inserted row with 0.0, 0 and the empty string.
                    int intNewCategoryID = 0;
                    double dblPrice = 0.0;
                    string strUSER_Sku = "";

                    // Type mapping: 2 gives Other and anything above 2 gives Disabled. Every other
                    // value, including 0, 1 and negatives, stays Lumber. Disabled rows are skipped
                    // below.
                    string strUserPType = "Lumber";
                    if (intLPakProductTypeID == 2)
                    {
                        strUserPType = "Other";
                    }
                    if (intLPakProductTypeID > 2)
                    {
                        strUserPType = "Disabled";
                    }

                    // ToUpper makes the prefix test case-insensitive, so dt-100 and DT-100 both
                    // qualify.
                    if (CurSku.ToUpper().StartsWith("DT-"))
                    {
                        if (strUserPType != "Disabled")
                        {
                            if (strOrigSkuForMultiSku.ToUpper() != "CUT FROM")
                            {
                                // Drops the first three characters, so DT-4410 becomes 4410, which
                                // is stored as the product's Sku; the prefixed form kept in CurSku
                                // is written later as the eleventh value.
                                strOrigSkuForMultiSku = CurSku.Remove(0, 3);

                                CurSku = classMisc.format_string(CurSku, 1);
                                strOrigSkuForMultiSku = classMisc.format_string(strOrigSkuForMultiSku, 1);

                                //  check to see if entry already exists
                                strSQL = "SELECT COUNT(*) ";
                                strSQL += "FROM tblProducts ";
                                strSQL += "WHERE Sku = '" + strOrigSkuForMultiSku + "'";
                                // The count runs on the local dbConnection. A null or DBNull
                                // scalar leaves intCnt at whatever it held before.
                                dbCommand = new SqlCeCommand(strSQL, dbConnection);
                                scalar = dbCommand.ExecuteScalar();
                                if (!System.DBNull.Value.Equals(scalar) && scalar != null)
                                {
                                    intCnt = (int)scalar;
                                }
                                dbCommand.Dispose();
                                //  this is a new entry
                                if (intCnt == 0)
                                {
                                    // These fields are only formatted once the row is known to be
                                    // new.
                                    strDescr = classMisc.format_string(strDescr, 1);
                                    strCategory = classMisc.format_string(strCategory, 1);
                                    strWoodType = classMisc.format_string(strWoodType, 1);
                                    // An empty unit becomes EA, which is used as is without
                                    // format_string.
                                    if (String.IsNullOrEmpty(strUnit))
                                    {
                                        strUnit = "EA";
                                    }
                                    else
                                    {
                                        strUnit = classMisc.format_string(strUnit, 1);
                                    }
                                    //  insert command
                                    strSQL = "INSERT INTO tblProducts ";
                                    // No column list is given, so the values must follow the
                                    // column order of tblProducts exactly: 33 values, with the
                                    // stripped sku first and the prefixed sku eleventh. Adding or
                                    // reordering a table column changes where each value lands.
                                    strSQL += "VALUES (";
                                    strSQL += "'" + strOrigSkuForMultiSku + "', ";
                                    strSQL += "'" + strDescr + "', ";
                                    strSQL += "'" + strUnit + "', ";
                                    strSQL += "'" + strUserPType + "', ";
                                    // Every price column starts at 0.0 and the weight goes in the
                                    // sixth position. The double is concatenated using the invariant
                                    // culture's number format.
                                    strSQL += dblPrice + ", ";
                                    // With the invariant culture a weight of 12.5 is written as
                                    // 12.5 and not 12,5, so it stays one value in the
                                    // comma-separated list.
                                    strSQL += dbl_weight.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += "'" + CurSku + "', ";
                                    strSQL += "'" + strCategory + "', ";
                                    strSQL += "'" + classMisc.format_string(strMfg, 1) + "', ";
                                    strSQL += "'" + strDescr + "', ";
                                    strSQL += "0, ";
                                    strSQL += "1, ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += "1, ";
                                    strSQL += "'" + strUnit + "', ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += "1, ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += "'" + strUSER_Sku + "', ";
                                    strSQL += "'" + strUSER_Sku + "', ";
                                    strSQL += "'" + strUSER_Sku + "'";
                                    strSQL += ")";
                                    // The affected-row count overwrites intCnt, and only the next
                                    // row's count query replaces it.
                                    intCnt = objSQL.ExecuteNonQuery(strSQL);
                                    // Recorded only after the insert returns, so a sku whose
                                    // insert throws is not listed.
                                    objAL_DToolsNewMappedRecords.Add(strOrigSkuForMultiSku);
                                }
                            }   //  end if strOrigSkuForMultiSku != "CUT FROM"
                        }   //  end if DisabledYN is false
                    }   //  end if sku STARTSWITH 'DT-'
                }   //  end foreach loop
                // Runs once after all rows and only when no exception occurred, so the in-memory
                // product tables pick up every insert from this pass.
                REPOPULATE_PRODUCT_TABLES();
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:ADTSTD", true, true);
            }
            finally
            {
                // dbConnection is still null if creating it failed; otherwise it is closed and
                // disposed whether or not the loop finished.
                if (dbConnection != null)
                {
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                // Restores the cursor set at the start on every path, including after an
                // exception.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Uses the same row selection and tblProducts insert as AddDToolSkusToDbase, with two
        /// differences. The sixth product value is 0.0 in place of the weight. After each product
        /// insert, a tblProductPrices row for the stripped sku is added when none exists at
        /// PriceLevelID 1, and the weight is written there.
        /// </summary>
        private void AddDToolSkusToDbase_NEW(StatusBarPanel Panel1)
        {
            // Carried across rows as in AddDToolSkusToDbase, and here it also takes the result of
            // the price insert.
            int intCnt = 0;
            DataRow[] foundRows;
            object scalar = null;
            SqlCeCommand dbCommand = null;
            SqlCeConnection dbConnection = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                clsDB_SQL objSQL = new clsDB_SQL();
                objAL_DToolsNewMappedRecords.Clear();

                dbConnection = new SqlCeConnection();
                dbConnection.ConnectionString = objSQL.dbConnectionString;
                dbConnection.Open();

                //  get all DTools skus
                strExpr = "Sku <> ''";
                strSort = "Type Asc, WoodTypeID Asc, Sku Asc";
                foundRows = dsData.Tables["tblLPakSkus"].Select(strExpr, strSort);
                foreach (DataRow CurRow in foundRows)
                {
                    string CurSku = CurRow[0].ToString();
                    string strDescr = CurRow[1].ToString();
                    int intLPakProductTypeID = (int)CurRow[2];
                    string strOrigSkuForMultiSku = CurRow[4].ToString();
                    string strCategory = CurRow[5].ToString();
                    string strMfg = CurRow[7].ToString();
                    string strUnit = CurRow[11].ToString();
                    double dbl_weight = (double)CurRow[12];
                    string strWoodType = CurRow[13].ToString();

                    int intNewCategoryID = 0;
                    double dblPrice = 0.0;
                    string strUSER_Sku = "";

                    string strUserPType = "Lumber";
                    if (intLPakProductTypeID == 2)
                    {
                        strUserPType = "Other";
                    }
                    if (intLPakProductTypeID > 2)
                    {
                        strUserPType = "Disabled";
                    }

                    // The same qualifying tests as the other add method: DT- prefix in any case,
                    // type 2 or lower, column 4 not CUT FROM.
                    if (CurSku.ToUpper().StartsWith("DT-"))
                    {
                        if (strUserPType != "Disabled")
                        {
                            if (strOrigSkuForMultiSku.ToUpper() != "CUT FROM")
                            {
                                // DT-4410 becomes 4410, the key used for both tblProducts and
                                // tblProductPrices.
                                strOrigSkuForMultiSku = CurSku.Remove(0, 3);

                                CurSku = classMisc.format_string(CurSku, 1);
                                strOrigSkuForMultiSku = classMisc.format_string(strOrigSkuForMultiSku, 1);

                                //  check to see if entry already exists
                                strSQL = "SELECT COUNT(*) ";
                                strSQL += "FROM tblProducts ";
                                strSQL += "WHERE Sku = '" + strOrigSkuForMultiSku + "'";
                                dbCommand = new SqlCeCommand(strSQL, dbConnection);
                                scalar = dbCommand.ExecuteScalar();
                                if (!System.DBNull.Value.Equals(scalar) && scalar != null)
                                {
                                    intCnt = (int)scalar;
                                }
                                dbCommand.Dispose();
                                //  this is a new entry
                                if (intCnt == 0)
                                {
                                    strDescr = classMisc.format_string(strDescr, 1);
                                    strCategory = classMisc.format_string(strCategory, 1);
                                    strWoodType = classMisc.format_string(strWoodType, 1);
                                    if (String.IsNullOrEmpty(strUnit))
                                    {
                                        strUnit = "EA";
                                    }
                                    else
                                    {
                                        strUnit = classMisc.format_string(strUnit, 1);
                                    }
                                    //  insert command
                                    strSQL = "INSERT INTO tblProducts ";
                                    strSQL += "VALUES (";
                                    strSQL += "'" + strOrigSkuForMultiSku + "', ";
                                    strSQL += "'" + strDescr + "', ";
                                    strSQL += "'" + strUnit + "', ";
                                    strSQL += "'" + strUserPType + "', ";
                                    // All six numeric slots here are 0.0, so this method stores no
                                    // weight in tblProducts.
                                    strSQL += dblPrice + ", ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += "'" + CurSku + "', ";
                                    strSQL += "'" + strCategory + "', ";
                                    strSQL += "'" + classMisc.format_string(strMfg, 1) + "', ";
                                    strSQL += "'" + strDescr + "', ";
                                    strSQL += "0, ";
                                    strSQL += "1, ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += "1, ";
                                    strSQL += "'" + strUnit + "', ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += dblPrice + ", ";
                                    strSQL += "1, ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += intNewCategoryID + ", ";
                                    strSQL += "'" + strUSER_Sku + "', ";
                                    strSQL += "'" + strUSER_Sku + "', ";
                                    strSQL += "'" + strUSER_Sku + "'";
                                    strSQL += ")";
                                    // The product insert runs before the price check, so the price
                                    // row is only attempted for a sku newly added to tblProducts.
                                    intCnt = objSQL.ExecuteNonQuery(strSQL);

                                    //  BEGIN UPDATE tblProductPrices WITH NEW PRODUCT
                                    int intPPCnt = -1;
                                    //  check to see if entry already exists
                                    strSQL = "SELECT COUNT(*) ";
                                    strSQL += "FROM tblProductPrices ";
                                    // Only price level 1 is checked, matched on UserSku against
                                    // the stripped sku.
                                    strSQL += "WHERE PriceLevelID = 1 AND UserSku = '" + strOrigSkuForMultiSku + "'";
                                    // intPPCnt starts at -1, so a null or DBNull count leaves it
                                    // non-zero and skips the price insert; only a real count of 0
                                    // inserts.
                                    dbCommand = new SqlCeCommand(strSQL, dbConnection);
                                    scalar = dbCommand.ExecuteScalar();
                                    if (!System.DBNull.Value.Equals(scalar) && scalar != null)
                                    {
                                        intPPCnt = (int)scalar;
                                    }
                                    dbCommand.Dispose();
                                    //  this is a new entry
                                    if (intPPCnt == 0)
                                    {
                                        //  insert command
                                        strSQL = "INSERT INTO tblProductPrices ";
                                        // Positional insert of three values in the column order of
                                        // tblProductPrices: the weight in invariant format, the
                                        // stripped sku and intNewCategoryID, which is always 0
                                        // here.
                                        strSQL += "VALUES (";
                                        strSQL += dbl_weight.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
                                        strSQL += "'" + strOrigSkuForMultiSku + "', ";
                                        strSQL += "" + intNewCategoryID;
                                        strSQL += ")";
                                        intCnt = objSQL.ExecuteNonQuery(strSQL);
                                    }
                                    //  END UPDATE tblProductPrices WITH NEW PRODUCT

                                    objAL_DToolsNewMappedRecords.Add(strOrigSkuForMultiSku);
                                }
                            }   //  end if strOrigSkuForMultiSku != "CUT FROM"
                        }   //  end if DisabledYN is false
                    }   //  end if sku STARTSWITH 'DT-'
                }   //  end foreach loop
                // Called after the loop, so the in-memory tables reflect both the product and
                // price inserts from this pass.
                REPOPULATE_PRODUCT_TABLES();
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:ADTSTD", true, true);
            }
            finally
            {
                if (dbConnection != null)
                {
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// For each sku in objAL_DToolsNewMappedRecords, appends to mappedskus.txt in the folder
        /// from GET_DTOOLS_PATH(false) one block of Field|Value lines per matching tblProducts row.
        /// It reads the in-memory tblProducts, not the database, so a sku is only found once its
        /// row has been loaded into that table. An empty path shows an error and writes nothing,
        /// and an empty list leaves the file untouched.
        /// </summary>
        private void CreateMappedUpdateFileForDTools()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                clsGlobal objGlobal = new clsGlobal();
                string strPath = objGlobal.GET_DTOOLS_PATH(false);
                if (String.IsNullOrEmpty(strPath))
                {
                    msg = "DTools Path not found\nFile cannot be created !";
                    MessageBox.Show(msg, "Create DTools Map Update File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The folder from GET_DTOOLS_PATH is joined to the file name with a backslash.
                strPath += "\\mappedskus.txt";

                DataRow[] foundRows;
                // The list holds objects, and each one is turned into a sku string with ToString.
                var enumerator = objAL_DToolsNewMappedRecords.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string CurSku = enumerator.Current.ToString();

                    bool exists;
                    StreamWriter objSW;
                    string strLines = "";

                    // The check comes before the writer opens the file in append mode, because
                    // opening creates the file. The header VERSION |1.0 is therefore written only
                    // when the file did not yet exist, which means once per file, even across
                    // runs.
                    exists = System.IO.File.Exists(strPath);
                    objSW = new StreamWriter(strPath, true);
                    //  only write the version number the first time
                    if (!(exists))
                    {
                        strLines = String.Format("{0}|{1}", "VERSION ", "1.0");
                        objSW.WriteLine(strLines);
                    }

                    string strQGSku = CurSku;
                    strQGSku = classMisc.format_string(strQGSku, 1);
                    // format_string is applied here as it was to the stored Sku at insert time, so
                    // both sides of the filter are formatted the same way.
                    strExpr = "Sku = '" + strQGSku + "'";
                    foundRows = dsData.Tables["tblProducts"].Select(strExpr);
                    // If no row matches, this sku adds nothing to the file apart from a header on
                    // a new file.
                    foreach (DataRow CurRow2 in foundRows)
                    {
                        string strDTools_Description = CurRow2[1].ToString();
                        string strDTools_Unit = CurRow2[2].ToString();
                        string strDTools_Category = CurRow2[3].ToString();
                        // Index 10 is the eleventh value the add methods insert, the DT- prefixed
                        // sku, so DT_Sku gets for example DT-4410 while User_Sku gets 4410.
                        string strDTools_Sku = CurRow2[10].ToString();
                        string strDTools_Mfg = CurRow2[11].ToString();

                        // Writes seven lines in a fixed order: DT_Sku, ynSku_Unmapped (always
                        // False), User_Sku, User_Description, User_Unit, User_Category and
                        // User_Mfg. Each line is written as Field|Value with the value unescaped.
                        for (int intCnt = 0; intCnt < 7; intCnt++)
                        {
                            string strField = "";
                            string strValue = "";

                            switch (intCnt) {
                                case 0:
                                    strField = "DT_Sku";
                                    strValue = strDTools_Sku;
                                    break;
                                case 1:
                                    strField = "ynSku_Unmapped";
                                    strValue = "False";
                                    break;
                                case 2:
                                    strField = "User_Sku";
                                    strValue = CurSku;
                                    break;
                                case 3:
                                    strField = "User_Description";
                                    strValue = strDTools_Description;
                                    break;
                                case 4:
                                    strField = "User_Unit";
                                    strValue = strDTools_Unit;
                                    break;
                                case 5:
                                    strField = "User_Category";
                                    strValue = strDTools_Category;
                                    break;
                                case 6:
                                    strField = "User_Mfg";
                                    strValue = strDTools_Mfg;
                                    break;
                            }

                            strLines = String.Format("{0}|{1}", strField, strValue);
                            objSW.WriteLine(strLines);

                        }
                    }

                    // Closed once per sku, which flushes that sku's lines before the next pass
                    // reopens the file for append.
                    objSW.Close();
                }   //  while (enumerator.MoveNext())
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:CMUFFDT", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs each loader in this fixed order, and each loader catches and reports its own
        /// exceptions, so a failing table does not stop the later ones. The bool results of the
        /// loaders that return one are discarded here. populateOptionMembers runs before
        /// populate_tblImportSchema sets the m_Import flags, and populateOptionMembers_FromDbase
        /// runs last.
        /// </summary>
        private void populateMembers()
        {
            populate_tblCategories();
            populate_tblCPhases();
            populate_tblCatalogs();
            populate_tblFactorList();
            populate_dbStates();
            populate_dbStateCounties();
            populate_tblMfgs();
            populate_tblMappedSkus();
            populate_tblProducts();
            populate_tblPriceLevels();
            populate_tblMfgPriceLevelFactorValues();
            populate_tblSellFactorLevels();
            populate_tblUsage();
            populate_tblPosOptions();
            populate_tblFinishes();
            populate_tblStyles();
            populate_tblUnits();
            populateOptionMembers();
            populate_tblImportSchema();
            populateOptionMembers_FromDbase();
        }

        /// <summary>
        /// Returns false when dsData has no tblProducts table or PopulateTable reports failure. On
        /// an exception it shows the message and also returns false. Old rows are cleared first, so
        /// a failed load leaves the table without them. Rows come back ordered by Sku.
        /// </summary>
        private bool populate_tblProducts()
        {
            try
            {
                if (dsData.Tables["tblProducts"] == null)
                {
                    return false;
                }
                dsData.Tables["tblProducts"].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblProducts ORDER BY Sku";
                if (!objSQL.PopulateTable(strSQL, "tblProducts", dsData))
                {
                    return false;
                }
                return true;
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:Pop P", true, true);
                return false;

            }
        }

        /// <summary>
        /// Follows the same pattern as populate_tblProducts for tblMSkus, but without ORDER BY, so
        /// the database decides the row order.
        /// </summary>
        private bool populate_tblMappedSkus()
        {
            try
            {
                if (dsData.Tables["tblMSkus"] == null)
                {
                    return false;
                }
                dsData.Tables["tblMSkus"].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblMSkus";
                if (!objSQL.PopulateTable(strSQL, "tblMSkus", dsData))
                {
                    return false;
                }
                return true;
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:PT_MSkus", true, true);
                return false;

            }
        }

        /// <summary>
        /// Void loaders like this one return quietly if the DataTable is missing from dsData, and
        /// they report a PopulateTable failure with a message instead of returning it.
        /// </summary>
        private void populate_tblCategories()
        {
            try
            {
                if (dsData.Tables["tblCategories"] == null)
                {
                    return;
                }
                dsData.Tables["tblCategories"].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblCategories";
                if (!objSQL.PopulateTable(strSQL, "tblCategories", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "Data:Categories", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:tblCategories", true, true);

            }
        }

        private void populate_tblCPhases()
        {
            try
            {
                if (dsData.Tables["tblCPhase"] == null)
                {
                    return;
                }
                dsData.Tables["tblCPhase"].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblCPhase";
                if (!objSQL.PopulateTable(strSQL, "tblCPhase", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "Data:CPhases", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:CPhases", true, true);
            }
        }

        /// <summary>
        /// There is no presence check, so if dsData lacks tblFinishes the table indexer returns
        /// null, the Rows access throws and the catch reports it.
        /// </summary>
        private void populate_tblFinishes()
        {
            try
            {
                dsData.Tables["tblFinishes"].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblFinishes";
                if (!objSQL.PopulateTable(strSQL, "tblFinishes", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "DataPoP Finishes", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "DataPoP F", true, true);
            }
        }

        /// <summary>
        /// Behaves like populate_tblFinishes, also with no presence check before Rows.Clear.
        /// </summary>
        private void populate_tblStyles()
        {
            try
            {
                dsData.Tables["tblStyles"].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblStyles";
                if (!objSQL.PopulateTable(strSQL, "tblStyles", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "DataPoP Styles", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "DataPoP S", true, true);
            }
        }

        /// <summary>
        /// Clears and reloads tblPriceLevels, showing a message if PopulateTable reports failure.
        /// </summary>
        private void populate_tblPriceLevels()
        {
            try
            {
                if (dsData.Tables["tblPriceLevels"] == null)
                {
                    return;
                }
                dsData.Tables["tblPriceLevels"].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblPriceLevels";
                if (!objSQL.PopulateTable(strSQL, "tblPriceLevels", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "Data:PoP PL", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:PoP PL", true, true);
            }
        }

        /// <summary>
        /// Uses the same clear-and-reload pattern for tblProductPrices, with a quiet return if that
        /// table is missing from dsData.
        /// </summary>
        private void populate_tblProductPrices()
        {
            try
            {
                if (dsData.Tables["tblProductPrices"] == null)
                {
                    return;
                }
                dsData.Tables["tblProductPrices"].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblProductPrices";
                if (!objSQL.PopulateTable(strSQL, "tblProductPrices", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "Data:PoP P", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:PoP P", true, true);
            }
        }

        /// <summary>
        /// Loads database table tblPriceLevelFactorValues into the dsData table of the same name.
        /// </summary>
        private void populate_tblMfgPriceLevelFactorValues()
        {
            try
            {
                if (dsData.Tables["tblPriceLevelFactorValues"] == null)
                {
                    return;
                }
                dsData.Tables["tblPriceLevelFactorValues"].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblPriceLevelFactorValues";
                if (!objSQL.PopulateTable(strSQL, "tblPriceLevelFactorValues", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "Data:PLF", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:PLF", true, true);
            }
        }

        /// <summary>
        /// Clears and reloads tblSellFactorLevels, using different message tags for a load failure
        /// and an exception.
        /// </summary>
        private void populate_tblSellFactorLevels()
        {
            try
            {
                if (dsData.Tables["tblSellFactorLevels"] == null)
                {
                    return;
                }
                dsData.Tables["tblSellFactorLevels"].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblSellFactorLevels";
                if (!objSQL.PopulateTable(strSQL, "tblSellFactorLevels", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "Data:SellFactor", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:SFL", true, true);
            }
        }

        /// <summary>
        /// Loads tblPosOptions and then sets the fifth column of every loaded row to false.
        /// </summary>
        private void populate_tblPosOptions()
        {
            try
            {
                if (dsData.Tables["tblPosOptions"] == null)
                {
                    return;
                }
                dsData.Tables["tblPosOptions"].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblPosOptions";
                if (!objSQL.PopulateTable(strSQL, "tblPosOptions", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "Data:POS", true, true);
                }

                // This loop also runs when PopulateTable reports failure, over whatever rows the
                // table then holds. If the value at index 4 cannot be stored as false, the
                // exception goes to the catch.
                foreach (DataRow CurRow in dsData.Tables["tblPosOptions"].Rows)
                {
                    CurRow[4] = false;
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:POS", true, true);
            }
        }

        /// <summary>
        /// Clears and reloads tblUsage, returning quietly if the table is missing from dsData.
        /// </summary>
        private void populate_tblUsage()
        {
            try
            {
                if (dsData.Tables["tblUsage"] == null)
                {
                    return;
                }
                dsData.Tables["tblUsage"].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblUsage";
                if (!objSQL.PopulateTable(strSQL, "tblUsage", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "Data:Usage", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:Usage", true, true);
            }
        }

        /// <summary>
        /// strTable is used for the presence check and the clear, while the query and PopulateTable
        /// repeat the literal name, so a rename must change all three places.
        /// </summary>
        private void populate_tblCatalogs()
        {
            string strTable = "tblCatalogs";
            try
            {
                if (dsData.Tables[strTable] == null)
                {
                    return;
                }
                dsData.Tables[strTable].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblCatalogs";
                if (!objSQL.PopulateTable(strSQL, "tblCatalogs", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "Data:Catalogs", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:PoP Cat", true, true);
            }
        }

        /// <summary>
        /// Follows the same strTable pattern as populate_tblCatalogs, for tblFactorList.
        /// </summary>
        private void populate_tblFactorList()
        {
            string strTable = "tblFactorList";
            try
            {
                if (dsData.Tables[strTable] == null)
                {
                    return;
                }
                dsData.Tables[strTable].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblFactorList";
                if (!objSQL.PopulateTable(strSQL, "tblFactorList", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "Data:FactorList", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:PoP FL", true, true);
            }
        }

        /// <summary>
        /// Reads database table tblStates into the dsData table named tblStateTaxes, so the query
        /// name and the target name differ here.
        /// </summary>
        private void populate_dbStates()
        {
            string strTable = "tblStateTaxes";
            try
            {
                if (dsData.Tables[strTable] == null)
                {
                    return;
                }
                dsData.Tables[strTable].Rows.Clear();

                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblStates";
                if (!objSQL.PopulateTable(strSQL, "tblStateTaxes", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "Data:States", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:PoP S", true, true);
            }
        }

        /// <summary>
        /// Reads database table tblStateCounties into the dsData table named tblStateCountyTaxes.
        /// </summary>
        private void populate_dbStateCounties()
        {
            string strTable = "tblStateCountyTaxes";
            try
            {
                if (dsData.Tables[strTable] == null)
                {
                    return;
                }
                dsData.Tables[strTable].Rows.Clear();
                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblStateCounties";
                if (!objSQL.PopulateTable(strSQL, "tblStateCountyTaxes", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "Data:StateCounties", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:PoP SC", true, true);
            }
        }

        /// <summary>
        /// Clears and reloads tblMfg, returning quietly if the table is missing from dsData.
        /// </summary>
        private void populate_tblMfgs()
        {
            try
            {
                if (dsData.Tables["tblMfg"] == null)
                {
                    return;
                }
                dsData.Tables["tblMfg"].Rows.Clear();
                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblMfg";
                if (!objSQL.PopulateTable(strSQL, "tblMfg", dsData))
                {
                    msg = "Error populating !";
                    classMisc.displayMessage(msg, "Data:Mfgs", true, true);
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:Mfgs", true, true);
            }
        }

        /// <summary>
        /// Reads Data\Countries.xml under m_strPath_Data and keeps the rows with a non-empty
        /// ShortName, sorted by ShortName. It copies those rows into dsData's tblCountries. Returns
        /// false when tblCountries is missing or on any exception. The temporary DataSet and the
        /// reader are released in finally on every path.
        /// </summary>
        private bool populate_tblCountries()
        {
            DataSet dset = new DataSet();
            XmlTextReader reader = null;

            try
            {
                if (dsData.Tables["tblCountries"] == null)
                {
                    return false;
                }

                dsData.Tables["tblCountries"].Rows.Clear();

                // m_strPath_Data is concatenated directly, so it must already end with a separator
                // for this path to resolve.
                reader = new XmlTextReader(m_strPath_Data + @"Data\Countries.xml");
                // With no resolver, the reader does not fetch external references such as DTDs
                // named in the file.
                reader.XmlResolver = null;
                // ReadSchema builds the Countries table from the schema inline in the file; if the
                // file defines no Countries table, the Select below throws and the method returns
                // false.
                dset.ReadXml(reader, XmlReadMode.ReadSchema);

                strExpr = "ShortName <> ''";
                strSort = "ShortName Asc";
                // foundRows here is the class-level field, not a local, so this call overwrites
                // it.
                foundRows = dset.Tables["Countries"].Select(strExpr, strSort);
                foreach (DataRow dRow in foundRows)
                {
                    // ImportRow copies each row, because a row cannot belong to two tables at
                    // once; the copies stay valid after dset is disposed in finally.
                    dsData.Tables["tblCountries"].ImportRow(dRow);
                }
                return true;
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:PoP Countries", true, true);
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                dset.Dispose();
            }
        }

        /// <summary>
        /// Works like populate_tblCountries, reading Data\States.xml and its States table into
        /// dsData's tblStates, sorted by ShortName.
        /// </summary>
        private bool populate_tblStates()
        {
            DataSet dset = new DataSet();
            XmlTextReader reader = null;

            try
            {
                if (dsData.Tables["tblStates"] == null)
                {
                    return false;
                }

                dsData.Tables["tblStates"].Rows.Clear();

                reader = new XmlTextReader(m_strPath_Data + @"Data\States.xml");
                reader.XmlResolver = null;
                dset.ReadXml(reader, XmlReadMode.ReadSchema);

                strExpr = "ShortName <> ''";
                strSort = "ShortName Asc";
                foundRows = dset.Tables["States"].Select(strExpr, strSort);
                foreach (DataRow dRow in foundRows)
                {
                    dsData.Tables["tblStates"].ImportRow(dRow);
                }
                return true;
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:PoP States", true, true);
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                dset.Dispose();
            }
        }

        /// <summary>
        /// Loads tblUnit sorted by Name, then tblUnitSynonyms, then tblUnitConversion, all through
        /// one objSQL. The first failure returns false and the later tables are not loaded.
        /// </summary>
        private bool populate_tblUnits()
        {
            try
            {
                clsDB_SQL objSQL = new clsDB_SQL();
                strSQL = "SELECT * FROM tblUnit ";
                strSQL += "ORDER BY Name ASC";
                if (!(objSQL.PopulateTable(strSQL, "tblUnit", dsData)))
                {
                    return false;
                }

                strSQL = "SELECT * FROM tblUnitSynonyms";
                if (!(objSQL.PopulateTable(strSQL, "tblUnitSynonyms", dsData)))
                {
                    return false;
                }

                strSQL = "SELECT * FROM tblUnitConversion";
                if (!(objSQL.PopulateTable(strSQL, "tblUnitConversion", dsData)))
                {
                    return false;
                }
                return true;
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:Units", true, true);
                return false;
            }
        }

        /// <summary>
        /// Loads the import settings and tblImportSchema rows from Data\QGis.xml, using
        /// Schemas\QGis.xsd as the structure, and warns when the file's version differs from
        /// QGIS_FILE_SCHEMA_VERSION.
        /// </summary>
        private void populate_tblImportSchema()
        {
            double dblVersion = 0;
            DataSet dsSchema = new DataSet();
            try
            {
                if (dsData.Tables["tblImportSchema"] == null)
                {
                    return;
                }

                dsData.Tables["tblImportSchema"].Rows.Clear();

                // The xsd is read first so that it alone defines the tables and columns;
                // IgnoreSchema then skips any inline schema in the xml and drops data that does
                // not fit.
                dsSchema.ReadXmlSchema(m_strPath_Data + @"Schemas\QGis.xsd");
                dsSchema.ReadXml(m_strPath_Data + @"Data\QGis.xml", XmlReadMode.IgnoreSchema);
                XmlDataDocument xmlDoc = new XmlDataDocument(dsSchema);

                //  get the parameter(s) for use in program
                foreach (DataRow autoRow in dsSchema.Tables["QGis"].Rows)
                {
                    // Each QGis row overwrites the version and the four import flags, so the last
                    // row wins; with no rows, dblVersion stays 0 and the flags keep their earlier
                    // values. The cast needs the xsd to type Version as a double.
                    // Convert.ToBoolean accepts True or False in any letter case and throws on
                    // anything else, and the catch then reports it before any tblImportSchema row
                    // is imported.
                    dblVersion = (double)autoRow["Version"];
                    m_ImportCommentRecordsYN = Convert.ToBoolean(autoRow[2].ToString());
                    m_ImportNonAssignedCategoriesYN = Convert.ToBoolean(autoRow[3].ToString());
                    m_ImportNonAssignedCPhasesYN = Convert.ToBoolean(autoRow[4].ToString());
                    m_ImportNonAssignedMfgsYN = Convert.ToBoolean(autoRow[5].ToString());
                }

                // A mismatch only shows a message naming both versions; the tblImportSchema rows
                // below are still imported.
                if (dblVersion != QGIS_FILE_SCHEMA_VERSION)
                {
                    msg = "Program is currently using Schema version " + QGIS_FILE_SCHEMA_VERSION.ToString() + "\n";
                    msg += "XML file is set to version " + dblVersion.ToString() + "\n";
                    msg += "File out of Date !";
                    classMisc.displayMessage(msg, "Data:Open QGis File", true, true);
                }

                strExpr = "Name <> ''";
                strSort = "Name Asc";
                // Rows with an empty Name are skipped, and the rest are imported sorted by Name as
                // copies that survive the disposal of dsSchema.
                foundRows = dsSchema.Tables["tblImportSchema"].Select(strExpr, strSort);
                foreach (DataRow dRow in foundRows)
                {
                    dsData.Tables["tblImportSchema"].ImportRow(dRow);
                }
                return;
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:Open QGIS", true, true);
                return;
            }
            finally
            {
                dsSchema.Dispose();
            }
        }

        /// <summary>
        /// Loads a Sku.sku file into tblLPakSkus from one of two folders: the Material subfolder of
        /// m_strSrcAppPath_DTools when m_UseDToolsRegistryYN is set, otherwise strDToolsSkuFilePath
        /// itself. A missing file is skipped without a message, which leaves tblLPakSkus as it was.
        /// </summary>
        private void openDToolsSkuFile()
        {
            try
            {
                if (m_UseDToolsRegistryYN)
                {
                    if (File.Exists(m_strSrcAppPath_DTools + "\\Material\\Sku.sku"))
                    {
                        populate_tblLPakSkus(m_strSrcAppPath_DTools + "\\Material\\Sku.sku");
                    }
                }
                else
                {
                    //  if not using the Registry Key, check the Auto-Load Path to see if the file exists
                    if (File.Exists(strDToolsSkuFilePath + "\\Sku.sku"))
                    {
                        populate_tblLPakSkus(strDToolsSkuFilePath + "\\Sku.sku");
                    }
                }
            }   //  end Try
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Data:ODTS", true, true);
            }
        }

        private bool PoP3P_Weyerhaeuser(string strFile)
        {
            return false;
        }
    }
}
