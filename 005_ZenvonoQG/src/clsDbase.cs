/*
 * Opens a password-protected Access .mdb file through the Jet 4.0 OLE DB provider and runs queries
 * and schema upgrades against it. It finds the file from registry values, builds one connection
 * string, and offers small helpers that each open their own connection, run one statement or
 * query, and close it. The constructor has to run SetPaths before setConnectionString, because the
 * fallback file path is built from the data folder. checkDBversion is the upgrade entry point: on
 * a version mismatch it backs up and compacts the file, then UpdateDbase walks version steps of 10
 * hundredths, creating or altering tables and calling UpdateTableRecords to seed or reset rows.
 * Errors are mostly shown through displayMessage and turned into false, 0 or null return values
 * rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;

using System.Windows.Forms;

namespace Zenvono.QG
{
    public class clsDbase
    {
        /// <summary>
        /// Target schema version. UpdateDbase scales it by 100 and rounds it to 280, then runs
        /// every upgrade step from the stored version up to, but not including, that number.
        /// checkDBversion compares the stored DBversion with it exactly, so any other stored value
        /// triggers backup and upgrade, including 0 for a file without tblSystem.
        /// </summary>
        private const double CURRENT_DB_VERSION = 2.8;

        private const string MSG_TITLE = "db";

        // This will be appended to the connection string
        // connection string is the pathname to the .mdb + the 
        // corresponding password in the next code
        private const string DB_PSWD = "<DB_PASSWORD>";

        //
        // Class fields
        //
        protected bool m_dBaseUpdatedYN;      // denotes whethr current dBase version updated
        /// <summary>
        /// Only UpdateDbase assigns this, after at least one step ran, as the scaled version
        /// divided by 100. When checkDBversion finds the file already current it keeps its default
        /// of 0.
        /// </summary>
        protected double m_dblDbVersion; // is read from dBase

        /// <summary>
        /// Shared scratch buffer for message text. Nearly every method overwrites it just before
        /// calling displayMessage, so its content only means something right after it is set.
        /// </summary>
        protected string msg;
        /// <summary>
        /// Statement buffer written by UpdateTableRecords and PopulateTable_MappedSkus. UpdateDbase
        /// and checkDBversion each declare a local strSQL that hides this field, so their own
        /// statements never land here. The calls they make into UpdateTableRecords do overwrite it.
        /// </summary>
        protected string strSQL;
        /// <summary>
        /// Only setConnectionString builds this, from provider, data source and password, and every
        /// query helper reads it. If that method fails before the build step, the field keeps its
        /// previous value, which is null on first construction.
        /// </summary>
        protected string strDbaseConnectionString;
        /// <summary>
        /// Full path of the .mdb file: the folder and the file name joined with no separator added.
        /// Backup and UpdateDbase cut its last four characters to form backup names, so it is
        /// expected to end in a four-character extension such as .mdb.
        /// </summary>
        protected string m_strDbasePathName;
        /// <summary>
        /// Data folder from the DataPath registry value, or the fixed public-documents default.
        /// setConnectionString uses it only for the fallback QG.mdb path and appends the file name
        /// directly, so it has to end with a backslash.
        /// </summary>
        private string m_strPath_Data;
        
        //
        // DataSets
        //
        private DataSet dataSetSrcDbase;
        
        //
        // modules
        //
        private Misc classMisc;
        
        //
        // a miscellaneous dynamic array
        //
        public ArrayList arr1DItems;

        //
        // datasets
        //
        public DataSet dsDbase;

        //
        // constructors & destructors
        //
        public clsDbase()
        {
            // Helpers and collections are created first. SetPaths must then come before
            // setConnectionString, because the fallback path in setConnectionString is built from
            // m_strPath_Data. Either step can show a message box during construction when registry
            // values are missing.
            classMisc = new Misc();

            // MS datasets
            dsDbase = new DataSet();
            dataSetSrcDbase = new DataSet();
            
            arr1DItems = new ArrayList();
            
            SetPaths();

            setConnectionString();
        }
        //
        //-----------------------------------------------------------
        // get/set
        //-----------------------------------------------------------
        //
        public bool dBaseUpdatedYN
        {
            // True only after checkDBversion found a version mismatch and UpdateDbase returned
            // true. False when the stored version already matched or no check has run yet.
            get { return m_dBaseUpdatedYN; }
        }
        //
        public double dblDbVersion
        {
            // Version written by the last UpdateDbase run in this instance, or 0 if none ran.
            get { return m_dblDbVersion; }
        }
        //
        public string strConnectionString
        {
            // Callers that open their own OleDb connections can reuse this string so they reach
            // the same file with the same password.
            get { return strDbaseConnectionString; }
        }               
        //
        public string strDbasePathName
        {
            get { return m_strDbasePathName;  }
        }
        //
        //-----------------------------------------------------------
        // subs
        //-----------------------------------------------------------
        private void setConnectionString()
        {
            string strDbName;
            string strDbPath;

            try
            {
                // Cleared first so the catch message never shows a stale path. This matters
                // because LoadDB calls this method again after changing the registry.
                m_strDbasePathName = "";
                
                // always assume the correct Name and Path are
                // stored in the rgistry
                strDbName = clsRegistry.ReadRegistry("QG", "dbName");
                strDbPath = clsRegistry.ReadRegistry("QG", "DataPath");

                // Both registry values must be present and the name must start with QG in any
                // letter case. Example: DataPath C:\Data\ and dbName qg_shop.mdb give
                // C:\Data\qg_shop.mdb, because the two strings are joined exactly as stored.
                if (!string.IsNullOrEmpty(strDbName) 
                    && !string.IsNullOrEmpty(strDbPath))
                {
                    if(strDbName.ToUpper().StartsWith("QG")
                        || strDbName.ToUpper().StartsWith("QG_"))
                    {
                        m_strDbasePathName = strDbPath
                                                + strDbName;
                        // Skips the warning and fallback below. Those run only when a registry
                        // value is missing or empty, or the name fails the prefix test.
                        goto EndOfIf;
                    }
                    
                }
                msg = "Invalid Database !\nQG will attempt to load a dBase"
                    + "\nusing the 'default' Name and Path.";
                classMisc.displayMessage(msg, "db:SCS", true, true);
                // The fallback ignores dbName entirely and points at QG.mdb inside the data folder
                // chosen by SetPaths.
                m_strDbasePathName = m_strPath_Data + "QG.mdb";

                // The connection string is built on both paths from three parts: the Jet 4.0
                // provider, the chosen file as data source, and the database password appended
                // last.
                EndOfIf:
                // set connection string
                // create the main connection string format first
                strDbaseConnectionString =
                    "Provider=Microsoft.Jet.OLEDB.4.0";
                // next add the full path name
                strDbaseConnectionString += ";Data Source=" + m_strDbasePathName;
                // finally add the password
                strDbaseConnectionString += ";Jet OLEDB:Database Password=" + DB_PSWD;
            }
            catch (System.Exception ex)
            {
                // On failure the connection string is not rebuilt, so later queries keep whatever
                // string was set before.
                msg = ex.Message + "\ndBase = " + m_strDbasePathName;
                classMisc.displayMessage(msg, "db:SCS", true, true);
            }
        }
        //
        //
        private void SetPaths()
        {
            // Reads the data folder from the DataPath registry value. A missing or empty value
            // brings a warning and the fixed default folder, which ends in a backslash so file
            // names can be appended directly.
            try
            {
                m_strPath_Data = "";

                // use reg entries
                m_strPath_Data = clsRegistry.ReadRegistry ("QG", "DataPath");

                // check and see if exists
                if (string.IsNullOrEmpty(m_strPath_Data))
                {
                    msg = "Invalid Data Folder !\nA 'default' Data Folder wil be assigned.";
                    classMisc.displayMessage(msg, "db:SP", true, true);
                    // set default
                    // this has to be   -or-  some other authorized universal, since
                    // with W10 anyone can change the registry, which then will render
                    // the program useless ! 12-15-2019
                    m_strPath_Data =
                        @"C:\Users\Public\Documents\Zenvono\QG\";
                }
            }
            catch (System.Exception ex)
            {
                // Unlike most methods here, errors are shown directly with MessageBox. In that
                // case m_strPath_Data may still be empty, and the fallback path in
                // setConnectionString becomes just QG.mdb.
                MessageBox.Show(ex.Message, "db:SP");
            }
        }
        //
        // determine whether the db is brand new
        // by checking if a table exists.
        //
        private bool testForTable(string strTableName)
        {
            bool bln;  // table found in database

            bln = false;

            try
            {
                // Asks the provider schema for user tables with this name. The restriction array
                // order is catalog, schema, table name, table type, so the two nulls allow any
                // catalog and schema. Any returned row means the table exists. Open or schema
                // errors are reported and treated as not found, which in checkDBversion leads to
                // an upgrade from version 0.
                using (OleDbConnection connection = new OleDbConnection())
                {
                    connection.ConnectionString = strDbaseConnectionString;
                    connection.Open();
                    DataTable dt =
                        connection.GetOleDbSchemaTable(
                                   OleDbSchemaGuid.Tables,
                                   new object[] { null, null, strTableName, "TABLE" });

                    if (dt.Rows.Count > 0)
                    {
                        bln = true;
                    }
                }                    
                return bln;
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "db:Check Tables", true, true);
                return false;
            }
        }
        //
        // Maps unique SKU's uploeeded from CAD program to
        // the user' SKU's in the Os Table(s)
        //
        // To be called ONLY after QG updated to a new version of the
        // db (via scanInitiator())
        //
        private bool PopulateTable_MappedSkus(StatusBarPanel Panel1)
        {
            // Copies every Sku from tblP into a new tblMSkus row, leaving the other four columns
            // as empty strings. Per-row insert results are not checked: a failed insert is
            // reported by runQueryAccess_updateSkuRecord and the loop carries on. False comes only
            // from a failed sku read or an escaping exception.
            bool bln = true;
            long i = 0;

            // contains the sku's (as mapped to user's skus)
            ArrayList alSkus = new ArrayList();

            try
            {
                // The finally block restores the wait cursor and clears the status text on every
                // exit, including the early return false.
                Cursor.Current = Cursors.WaitCursor;

                //
                // we will extract them from the Package's sku's
                // and then make a 'clone' in tblMSkus
                //
                strSQL = "SELECT Sku FROM tblP";
                // runQueryAccess_populateArray appends the first column of each row. alSkus
                // therefore holds one entry per tblP row, duplicates included.
                if (!runQueryAccess_populateArray(strSQL, alSkus))
                {
                    msg = "Error populating Array !";
                    classMisc.displayMessage(msg, "db:PT_MS", true, true);
                    return false;
                }

                // fill the NEW MasterSkus Table with the user's skus
                // and the associated data from tblP and tblPos
                msg = "Adding Product records to NEW  Table";
                Panel1.Text = msg;
                foreach (object strkey in alSkus)
                {
                    string strMSku;
                    string strCadDesc;
                    string strOseDesc;

                    //
                    // sku
                    //
                    strMSku = "";
                    strCadDesc = "";
                    strOseDesc = "";

                    // Items come back as database objects. ToString turns each one into the text
                    // bound to the ? placeholder.
                    strMSku = strkey.ToString();

                    // insert atomically, no need to lookup by index
                    strSQL = "INSERT INTO tblMSkus ";
                    // The VALUES list has no column names, so its order must match CREATE TABLE
                    // tblMSkus in UpdateDbase. UserSku gets the parameter, CadSoftSku and
                    // CadSoftDescription get strCadDesc, and OseSku and OseDescription get
                    // strOseDesc. All four are empty here.
                    strSQL += "VALUES (";
                    strSQL += "?, ";
                    strSQL += "'" + strCadDesc + "', ";
                    strSQL += "'" + strCadDesc + "', ";
                    strSQL += "'" + strOseDesc + "', ";
                    strSQL += "'" + strOseDesc + "'";
                    strSQL += ")";
                    //
                    runQueryAccess_updateSkuRecord(strSQL, strMSku);
                    //
                    // update progress bar
                    //
                    msg = "Updating MappedSku record " + i + " of "
                                        + alSkus.Count;
                    // The counter starts at 0 and is incremented after the text is built. With 3
                    // skus the panel shows 0 of 3, 1 of 3, then 2 of 3.
                    Panel1.Text = msg;
                    i++;
                }
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "db:PT_MS", true, true);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Panel1.Text = "";
            }

            return bln;
        }

        //
        // Does ANY updating to existing records ... typically changing the value from null
        // Normally is called when a new dBase version is being updated.
        // To add new records, use the dBase admin specific to the module
        //
        // TO ADD NEW DEFAULT RECORDS, USE updateDbaseTableRecord !
        //
        private bool UpdateTableRecords(string strTableName, double dblVrs, StatusBarPanel Panel1)
        {
            // Runs the data step named by strTableName. Most keys are table names, but V270, V280
            // and tblP_1 to tblP_4 name individual upgrade steps. An unknown key matches no case,
            // and the method returns true without doing anything. dblVrs only appears in progress
            // text. Results from runQueryAccess_updateDbaseTableRecord and
            // runQueryAccess_updateSkuRecord are not checked, so a failed statement is shown by
            // that helper and does not change the returned value.
            bool bln = true;
            long i = 0;
            string str = "";
            // Empty string used as the Options and DefaultOption values of the inserted
            // tblPosOptions rows, so those rows start with blank text rather than null.
            string strZero = "";

            ArrayList arrSkus = new ArrayList();
            System.Collections.IEnumerator enuKeys = null;

            int intPKid;
            string strSingleSku;   // check for extant quotes
            string strSellfactorName;
            string strSellfactorDisplayName;
            int intUnitID;
            string strPU;          // price unit

            string strPU_Syn;      // price unit synonym (as in 'yards' for 'linear feet')
            int intUnitID2;        // price unit ID 

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                
                switch (strTableName)
                {
                    // Adds seven tblPosOptions rows, all with PosID 51 and distinct names. Columns
                    // follow CREATE TABLE tblPosOptions in UpdateDbase: PosID, Name, Options,
                    // DefaultOption. Step 270 calls this, so the table already exists. Nothing
                    // checks for existing names, so running it twice would add the rows again.
                    case "V280":
                        //
                        // Version 2.8
                        //  Add GL Code Groups
                        //

                        //
                        // Sales Income Account
                        //
                        strSQL = "INSERT INTO tblPosOptions ";
                        strSQL += "VALUES (";
                        strSQL += "51, ";
                        strSQL += "'Sales Income Account', ";
                        strSQL += "'" + strZero + "', ";
                        strSQL += "'" + strZero + "'";  
                        strSQL += ")";
                        runQueryAccess_updateDbaseTableRecord(strSQL);

                        //
                        // Inventory Asset Account
                        //
                        strSQL = "INSERT INTO tblPosOptions ";
                        strSQL += "VALUES (";
                        strSQL += "51, ";
                        strSQL += "'Inventory Asset Account', ";
                        strSQL += "'" + strZero + "', ";
                        strSQL += "'" + strZero + "'";
                        strSQL += ")";
                        runQueryAccess_updateDbaseTableRecord(strSQL);

                        //
                        // Cost Of Goods Sold Account
                        //
                        strSQL = "INSERT INTO tblPosOptions ";
                        strSQL += "VALUES (";
                        strSQL += "51, ";
                        strSQL += "'Cost Of Goods Sold Account', ";
                        strSQL += "'" + strZero + "', ";
                        strSQL += "'" + strZero + "'";
                        strSQL += ")";
                        runQueryAccess_updateDbaseTableRecord(strSQL);

                        //
                        // Sales Tax Vendor
                        //
                        strSQL = "INSERT INTO tblPosOptions ";
                        strSQL += "VALUES (";
                        strSQL += "51, ";
                        strSQL += "'Sales Tax Vendor', ";
                        strSQL += "'" + strZero + "', ";
                        strSQL += "'" + strZero + "'";
                        strSQL += ")";
                        runQueryAccess_updateDbaseTableRecord(strSQL);

                        //
                        //Sales Tax Liability Account
                        //
                        strSQL = "INSERT INTO tblPosOptions ";
                        strSQL += "VALUES (";
                        strSQL += "51, ";
                        strSQL += "'Sales Tax Liability Account', ";
                        strSQL += "'" + strZero + "', ";
                        strSQL += "'" + strZero + "'";
                        strSQL += ")";
                        runQueryAccess_updateDbaseTableRecord(strSQL);
                        //
                        // Sales Tax Inventory Item
                        //
                        strSQL = "INSERT INTO tblPosOptions ";
                        strSQL += "VALUES (";
                        strSQL += "51, ";
                        strSQL += "'Sales Tax Inventory Item', ";
                        strSQL += "'" + strZero + "', ";
                        strSQL += "'" + strZero + "'";
                        strSQL += ")";
                        runQueryAccess_updateDbaseTableRecord(strSQL);

                        //
                        // Sales Tax Code
                        //
                        strSQL = "INSERT INTO tblPosOptions ";
                        strSQL += "VALUES (";
                        strSQL += "51, ";
                        strSQL += "'Sales Tax Code', ";
                        strSQL += "'" + strZero + "', ";
                        strSQL += "'" + strZero + "'";
                        strSQL += ")";
                        runQueryAccess_updateDbaseTableRecord(strSQL);
                        //
                        //
                        break;

                    // Adds two rows under PosID 25. The Quote Type row stores its choices as one
                    // pipe-separated string, Quote|Order|Prompt, with Prompt as the default. The
                    // Account ID row starts with empty text in both fields.
                    case "V270":
                        //
                        // Version 2.7
                        //  Add V2 Options
                        // 

                        //  Quote Type
                            strSQL = "INSERT INTO tblPosOptions ";
                            strSQL += "VALUES (";
                            strSQL += "25, ";
                            strSQL += "'Account ID', ";
                            strSQL += "'" + strZero + "', ";
                            strSQL += "'" + strZero + "'";
                            strSQL += ")";
                            runQueryAccess_updateDbaseTableRecord(strSQL);
                        //  
                            strSQL = "INSERT INTO tblPosOptions ";
                            strSQL += "VALUES (";
                            strSQL += "25, ";
                            strSQL += "'Quote Type', ";
                            strSQL += "'Quote|Order|Prompt', ";
                            strSQL += "'Prompt'";
                            strSQL += ")";
                            runQueryAccess_updateDbaseTableRecord(strSQL);

                        break;

                    // Inserts five rows with keys 1 to 5, because the loop stops when intPKid
                    // reaches 6. For example, ID 3 gets Name SellFactor3 and DisplayName SF3,
                    // matching the SellFactor1 to SellFactor5 columns created in tblFactorList.
                    case "tblSellFactorLevels":
                        //
                        // Version 2.7
                        //  Add Sellfactor Levels
                        // 

                        //
                        // add 5 sell factor level
                        // names IDs 1-5
                        //
                        strSellfactorName = "";
                        strSellfactorDisplayName = "";
                        intPKid = 1;

                        while (intPKid < 6)
                        {
                            strSellfactorName = "SellFactor" + intPKid;
                            strSellfactorDisplayName = "SF" + intPKid;

                            strSQL = "INSERT INTO tblSellFactorLevels ";
                            strSQL += "VALUES (";
                            strSQL += intPKid + ", ";        // primary key
                            strSQL += "'" + strSellfactorName + "', ";
                            strSQL += "'" + strSellfactorDisplayName + "'";
                            strSQL += ")";
                            runQueryAccess_updateDbaseTableRecord(strSQL);
                            intPKid += 1;
                        }
                        break;

                    // Sets the flag to True on every row with ID above 0 in a single statement.
                    // This runs right after step 230 adds the column.
                    case "tblCatalogs":
                        // update the field to allow opening a catalog w/o needing params
                        // for all existent catalogs

                        strSQL = "UPDATE tblCatalogs SET ";
                        strSQL += "OneStyleAppliedToAllCabinetsYN = True ";
                        strSQL += "WHERE ID > 0";
                        runQueryAccess_updateDbaseTableRecord(strSQL);

                        break;

                    // No WHERE clause, so every row in tblFactorList gets CatalogID 0. That
                    // includes rows inserted before step 220 added the column.
                    case "tblFactorList":
                        //
                        // tblFactorList has new field CatalogId
                        // must add  this value set to zero (0) to all OSE records extant
                        //
                        strSQL = "UPDATE tblFactorList SET ";
                        strSQL += "CatalogID = 0 ";
                        runQueryAccess_updateDbaseTableRecord(strSQL);
                        break;

                    // Same pattern as the other tblP steps: read all skus, then run one
                    // parameterized UPDATE per sku, here setting Weight to 0. With n skus this
                    // opens n+1 separate connections: one for the read and one per update.
                    case "tblP_4":
                        //
                        // Version 2.4
                        //  Add Weight to tblP
                        // 
                        strSQL = "SELECT Sku FROM tblP";
                        if (!runQueryAccess_populateArray(strSQL, arrSkus))
                        {
                            msg = "Error populating Array !";
                            classMisc.displayMessage(msg, "db:UTR", true, true);
                            return false;
                        }
                        //
                        msg = "Updating Product records";
                        Panel1.Text = msg;
                        //
                        enuKeys = arrSkus.GetEnumerator();
                        while (enuKeys.MoveNext())
                        {
                            strSingleSku = "";

                            strSingleSku = enuKeys.Current.ToString();

                            strSQL = "UPDATE tblP SET ";
                            strSQL += "Weight = 0 ";
                            strSQL += "WHERE Sku = ?";
                            runQueryAccess_updateSkuRecord(strSQL, strSingleSku);
                            //
                            // update progress bar
                            //
                            msg = "(v" + dblVrs.ToString() + ")Updating record " + i + " of "
                                                + arrSkus.Count;
                            Panel1.Text = msg;
                            //
                            i++;
                        }
                        break;

                    // Sets PriceLevelID 0 on every customer row in one statement. The existing
                    // comment gives the meaning of 0.
                    case "tblCustomer":   // add price level id

                        //
                        // set PriceLevelID to 0, which means only the Sku Base Price is valid
                        //
                        strSQL = "UPDATE tblCustomer SET ";
                        strSQL += "PriceLevelID = 0 ";
                        runQueryAccess_updateDbaseTableRecord(strSQL);
                        break;

                    // Sets DisplayInReportsYN to True row by row. A sku that appears several times
                    // in tblP is updated once per occurrence, since each WHERE matches all rows
                    // with that sku.
                    case "tblP":
                        //
                        // Version 2.4
                        //  Init values for new field DisplayInReportsYN
                        // 
                        strSQL = "SELECT Sku FROM tblP";
                        if (!runQueryAccess_populateArray(strSQL, arrSkus))
                        {
                            msg = "PoP Error " + strTableName;
                            classMisc.displayMessage(msg, "db:UTR", true, true);
                            return false;
                        }
                        //
                        msg = "(v" + dblVrs.ToString() 
                                + ")Updating Product records";
                        Panel1.Text = msg;
                        //
                        enuKeys = arrSkus.GetEnumerator();
                        while (enuKeys.MoveNext())
                        {
                            strSingleSku = "";

                            strSingleSku = enuKeys.Current.ToString();

                            strSQL = "UPDATE tblP SET ";
                            strSQL += "DisplayInReportsYN = True ";
                            strSQL += "WHERE Sku = ?";
                            runQueryAccess_updateSkuRecord(strSQL, strSingleSku);
                            //
                            // update progress bar
                            //
                            msg = "Updating record " + i + " of "
                                                + arrSkus.Count;
                            Panel1.Text = msg;
                            //
                            i++;
                        }
                        break;

                    // Sets both new cost columns to 0 in a single parameterized UPDATE per sku.
                    case "tblP_1":
                        //
                        // Version 2.5
                        //  Add Replacement Cost, Market Cost to tblP
                        // 
                        strSQL = "SELECT Sku FROM tblP";
                        if (!runQueryAccess_populateArray(strSQL, arrSkus))
                        {
                            msg = "PoP Error " + strTableName;
                            classMisc.displayMessage(msg, "db:UTR", true, true);
                            return false;
                        }
                        //
                        msg = "(v" + dblVrs.ToString() 
                                + ")Updating Product records";
                        Panel1.Text = msg;
                        //
                        enuKeys = arrSkus.GetEnumerator();
                        while (enuKeys.MoveNext())
                        {
                            strSingleSku = "";

                            strSingleSku = enuKeys.Current.ToString();

                            strSQL = "UPDATE tblP SET ";
                            strSQL += "ReplacementCost = 0, ";
                            strSQL += "MarketCost = 0 ";
                            strSQL += "WHERE Sku = ?";
                            runQueryAccess_updateSkuRecord(strSQL, strSingleSku);
                            //
                            // update progress bar
                            //
                            msg = "Updating record " + i + " of "
                                                + arrSkus.Count;
                            Panel1.Text = msg;
                            //
                            i++;
                        }
                        break;

                    // Only UnitAssignedYN is set here, to False. QG_PUnit, added by the same ALTER
                    // in step 170, is not touched.
                    case "tblP_2":
                        //
                        // Version 2.6 
                        //  Init UnitAssignedYN, QG_PUnit in tblP
                        strSQL = "SELECT Sku FROM tblP";
                        if (!runQueryAccess_populateArray(strSQL, arrSkus))
                        {
                            msg = "PoP Error " + strTableName;
                            classMisc.displayMessage(msg, "db:UTR", true, true);
                            return false;
                        }
                        //
                        msg = "Updating Product records";
                        Panel1.Text = msg;
                        //
                        enuKeys = arrSkus.GetEnumerator();
                        while (enuKeys.MoveNext())
                        {
                            strSingleSku = "";

                            strSingleSku = enuKeys.Current.ToString();

                            strSQL = "UPDATE tblP SET ";
                            strSQL += "UnitAssignedYN = False ";
                            strSQL += "WHERE Sku = ?";
                            runQueryAccess_updateSkuRecord(strSQL, strSingleSku);
                            //
                            // update progress bar
                            //
                            msg = "(v" + dblVrs.ToString() 
                                                + ")Updating record " + i + " of "
                                                + arrSkus.Count;
                            Panel1.Text = msg;
                            //
                            i++;
                        }
                        break;

                    // Sets CuFt to 0 for each sku, after step 180 adds the column.
                    case "tblP_3":
                        //
                        // Version 2.6
                        // Add Cubic Feet to tblP
                        // 
                        strSQL = "SELECT Sku FROM tblP";
                        if (!runQueryAccess_populateArray(strSQL, arrSkus))
                        {
                            msg = "Error populating Array !";
                            classMisc.displayMessage(msg, "db:UTR", true, true);
                            return false;
                        }
                        msg = "Updating Product records";
                        Panel1.Text = msg;
                        //
                        enuKeys = arrSkus.GetEnumerator();
                        while (enuKeys.MoveNext())
                        {
                            strSingleSku = "";

                            strSingleSku = enuKeys.Current.ToString();

                            strSQL = "UPDATE tblP SET ";
                            strSQL += "CuFt = 0 ";
                            strSQL += "WHERE Sku = ?";
                            runQueryAccess_updateSkuRecord(strSQL, strSingleSku);
                            //
                            // update progress bar
                            //
                            msg = "(v" + dblVrs.ToString() 
                                                + ")Updating record " + i + " of "
                                                + arrSkus.Count;
                            Panel1.Text = msg;
                            //
                            i++;
                        }
                        break;

                    // Clears all five protection flags and their passwords on every tblSystem row
                    // in one statement. It follows step 150, which adds these ten columns.
                    case "tblSystem":
                        // Version 2.2
                        // reset dBase Maintenance Passwords:

                        strSQL = "UPDATE tblSystem SET ";
                        strSQL += "PP_MasterYN = False, ";
                        strSQL += "Pswrd_Master = '', ";
                        strSQL += "PP_OptionsYN = False, ";
                        strSQL += "Pswrd_Options = '', ";
                        strSQL += "PP_MappingYN = False, ";
                        strSQL += "Pswrd_Mapping = '', ";
                        strSQL += "PP_GroupsYN = False, ";
                        strSQL += "Pswrd_Groups = '', ";
                        strSQL += "PP_ReportDesignerYN = False, ";
                        strSQL += "Pswrd_ReportDesigner = '' ";

                        runQueryAccess_updateDbaseTableRecord(strSQL);

                        break;

                    // Inserts units with IDs 1 to 16 (the loop stops at 17), each with AppUnitYN
                    // true, a short code and a long name. The IDs matter: the tblUnitSynonyms rows
                    // below refer to them, for example ID 8 is LF and ID 16 is SQFT.
                    case "tblUnit":
                        // Version 2.6
                        //
                        bool bolAppliesToUserYN;

                        bolAppliesToUserYN = true;
                        str = "";
                        strPU = "";

                        msg = "(v" + dblVrs.ToString() 
                                    + ")Updating Unit records";
                        Panel1.Text = msg;

                        intUnitID = 1;
                        while (intUnitID < 17)
                        {
                            switch (intUnitID)
                            {
                                case 1:
                                    strPU = "BAG";
                                    str = "Bag";
                                    break;
                                case 2:
                                    strPU = "BF";
                                    str = "Board Feet";
                                    break;
                                case 3:
                                    strPU = "BX";
                                    str = "Box";
                                    break;
                                case 4:
                                    strPU = "BNDL";
                                    str = "Bundle";
                                    break;
                                case 5:
                                    strPU = "CRT";
                                    str = "Carton";
                                    break;
                                case 6:
                                    strPU = "EA";
                                    str = "Each";
                                    break;
                                case 7:
                                    strPU = "LB";
                                    str = "Pound";
                                    break;
                                case 8:
                                    strPU = "LF";
                                    str = "Lineal Feet";
                                    break;
                                case 9:
                                    strPU = "MBF";
                                    str = "Mean Board Feet";
                                    break;
                                case 10:
                                    strPU = "MLF";
                                    str = "Mean Lineal Feet";
                                    break;
                                case 11:
                                    strPU = "PC";
                                    str = "Piece";
                                    break;
                                case 12:
                                    strPU = "PKG";
                                    str = "Package";
                                    break;
                                case 13:
                                    strPU = "ROLL";
                                    str = "Roll";
                                    break;
                                case 14:
                                    strPU = "SHT";
                                    str = "Sheet";
                                    break;
                                case 15:
                                    strPU = "SQ";
                                    str = "Square";
                                    break;
                                case 16:
                                    strPU = "SQFT";
                                    str = "Square Feet";
                                    break;
                            }

                            strSQL = "INSERT INTO tblUnit ";
                            strSQL += "VALUES (";
                            strSQL += intUnitID + ", ";
                            // A C# bool becomes True or False when concatenated into a string,
                            // which Jet SQL reads as a boolean literal.
                            strSQL += bolAppliesToUserYN + ", ";
                            strSQL += "'" + strPU + "', ";
                            strSQL += "'" + str + "'";
                            strSQL += ")";

                            runQueryAccess_updateDbaseTableRecord(strSQL);
                            intUnitID += 1;
                        }

                        break;

                    // Inserts 25 synonyms (the loop stops at 26). Here the ID column is not a row
                    // key but the tblUnit ID the synonym maps to, so IDs repeat. For example,
                    // cases 4 to 8 all insert ID 8, making LinealFeet, Lineal Foot, LinealFoot,
                    // LFT and LinFT alternate spellings of LF.
                    case "tblUnitSynonyms":

                        intUnitID2 = 0;
                        strPU_Syn = "";

                        msg = "(v" + dblVrs.ToString() 
                                    + ")Updating Unit(2) records";
                        Panel1.Text = msg;

                        intPKid = 1;
                        while (intPKid < 26)
                        {
                            switch (intPKid)
                            {
                                case 1:
                                    intUnitID2 = 2;
                                    strPU_Syn = "BoardFeet";
                                    break;
                                case 2:
                                    intUnitID2 = 2;
                                    strPU_Syn = "Board Foot";
                                    break;
                                case 3:
                                    intUnitID2 = 2;
                                    strPU_Syn = "BoardFoot";
                                    break;
                                case 4:
                                    intUnitID2 = 8;
                                    strPU_Syn = "LinealFeet";
                                    break;
                                case 5:
                                    intUnitID2 = 8;
                                    strPU_Syn = "Lineal Foot";
                                    break;
                                case 6:
                                    intUnitID2 = 8;
                                    strPU_Syn = "LinealFoot";
                                    break;
                                case 7:
                                    intUnitID2 = 8;
                                    strPU_Syn = "LFT";
                                    break;
                                case 8:
                                    intUnitID2 = 8;
                                    strPU_Syn = "LinFT";
                                    break;
                                case 9:
                                    intUnitID2 = 9;
                                    strPU_Syn = "MeanBoardFeet";
                                    break;
                                case 10:
                                    intUnitID2 = 9;
                                    strPU_Syn = "MeanBoardFoot";
                                    break;
                                case 11:
                                    intUnitID2 = 9;
                                    strPU_Syn = "Mean Board Foot";
                                    break;
                                case 12:
                                    intUnitID2 = 9;
                                    strPU_Syn = "M.B.F.";
                                    break;
                                case 13:
                                    intUnitID2 = 10;
                                    strPU_Syn = "MeanLinealFeet";
                                    break;
                                case 14:
                                    intUnitID2 = 10;
                                    strPU_Syn = "MeanLinealFoot";
                                    break;
                                case 15:
                                    intUnitID2 = 10;
                                    strPU_Syn = "Mean Lineal Foot";
                                    break;
                                case 16:
                                    intUnitID2 = 10;
                                    strPU_Syn = "M.L.F.";
                                    break;
                                case 17:
                                    intUnitID2 = 15;
                                    strPU_Syn = "Squares";
                                    break;
                                case 18:
                                    intUnitID2 = 16;
                                    strPU_Syn = "SquareFeet";
                                    break;
                                case 19:
                                    intUnitID2 = 16;
                                    strPU_Syn = "SquareFoot";
                                    break;
                                case 20:
                                    intUnitID2 = 16;
                                    strPU_Syn = "Square Foot";
                                    break;
                                case 21:
                                    intUnitID2 = 16;
                                    strPU_Syn = "Sq.Ft.";
                                    break;
                                case 22:
                                    intUnitID2 = 1;
                                    strPU_Syn = "BG";
                                    break;
                                case 23:
                                    intUnitID2 = 5;
                                    strPU_Syn = "CT";
                                    break;
                                case 24:
                                    intUnitID2 = 12;
                                    strPU_Syn = "PK";
                                    break;
                                case 25:
                                    intUnitID2 = 13;
                                    strPU_Syn = "RL";
                                    break;
                            }

                            strSQL = "INSERT INTO tblUnitSynonyms ";
                            strSQL += "VALUES (";
                            // Only intUnitID2 is stored as ID. intPKid drives the switch and is
                            // never written.
                            strSQL += intUnitID2 + ", ";
                            strSQL += "'" + strPU_Syn + "'";
                            strSQL += ")";

                            runQueryAccess_updateDbaseTableRecord(strSQL);
                            intPKid += 1;
                        }

                        break;

                }
            }
            catch (System.Exception ex)
            {
                // An exception ends the step with false. Statements already executed stay in the
                // database, because each helper call runs on its own connection with no shared
                // transaction.
                classMisc.displayMessage(ex.Message, "db:UTR", true, true);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns after a failed sku read.
                Cursor.Current = Cursors.Default;
                Panel1.Text = "";
            }
            return bln;
        }
        //
        // udateDbase
        //
        // normally called right after dbVersion is checked !
        //
        private bool UpdateDbase(double dblDbaseVersion, StatusBarPanel Panel1)
        {
            // Upgrades the schema from dblDbaseVersion to CURRENT_DB_VERSION, handling versions as
            // hundredths (stored 2.5 becomes 250). Each loop pass runs the case for the current
            // number. The case sets intDBversion to its own value and jumps to RepeatWhile, which
            // adds 10 to reach the next step. From 250 it runs 250, 260 and 270, then stops at
            // 280. A number with no case, such as 100, falls to default and is just stepped past.
            bool bln = false;
            // Stays true when tblSystem already had a row, so the final write is an UPDATE. Step 0
            // creates tblSystem with no rows and clears this flag, so an INSERT writes the first
            // version row instead.
            bool NewDBaseYN = true;
            double dbl;
            //
            string strSQL = "";
            string strCurrentDbase;
            string strBackup_Dbase;
            //
            int intDBversion ;
            int intCurrentDB_version;
            //
            bool bolDBupdated = false;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Panel1.Text = "Updating Database !";

                new clsLog();
                msg = "Updating QG.mdb, Original version = " + dblDbaseVersion + ", ";

                // since it is being updated, make a backup
                strCurrentDbase = m_strDbasePathName.Remove(m_strDbasePathName.Length - 4, 4);
                // Backup name is the .mdb path minus its last four characters, plus _Vrs and the
                // old version. For example, C:\Data\QG.mdb at version 2.5 becomes
                // C:\Data\QG_Vrs2.5.mdb. The version text uses the current culture's decimal mark.
                // An existing file with that name is deleted first.
                strBackup_Dbase = strCurrentDbase + "_Vrs" + dblDbaseVersion.ToString()
                    + ".mdb";
                if (File.Exists(strBackup_Dbase))
                {
                    File.Delete(strBackup_Dbase);
                }
                // The copy is made before any schema change, so if a step fails this file still
                // holds the pre-upgrade database.
                File.Copy(m_strDbasePathName, strBackup_Dbase, true);

                // determine layout of the dBase versions -currently X.X

                dbl = Math.Round(dblDbaseVersion * 100, 0);
                // Rounding before the cast matters. 2.3 * 100 in double arithmetic is
                // 229.99999999999997; a plain cast would truncate it to 229, which matches no
                // case. Math.Round gives 230.
                intDBversion = (int)dbl;

                dbl = Math.Round(CURRENT_DB_VERSION * 100, 0);
                intCurrentDB_version = (int)dbl;

                // If the stored version is at or above the current one, the loop below does not
                // run, bolDBupdated stays false, and the closing message is the error text.
                if (intDBversion < intCurrentDB_version)
                {
                    msg = "The Database is out of Date. QG will now Update the Database.";
                    msg += "\nHow long this will take depends on how old the Database is";
                    msg += "\nand the number of records in it. A backup copy of the Database";
                    msg += "\nhas been Saved to\n" + strBackup_Dbase;
                    classMisc.displayMessage(msg, "Update DataBase", false, true);
                }


                //
                // Start at the bottom of the dBase's version number and
                // work upward comparing with current version number,
                // if dBase version is lower, then run the associated line
                // of code in the primary loop, otherwise greater, skip the switch
                //
                bolDBupdated = false;

                while (intDBversion < intCurrentDB_version)
                {
                    switch (intDBversion)
                    {
                        case 280:
                            goto RepeatWhile;
                        // Version 0 means checkDBversion found no tblSystem or no version row.
                        // This step creates tblSystem and tblCostSurcharge, then sets 100. The
                        // RepeatWhile add makes that 110, so the next pass creates tblMSkus.
                        case 0:
                            //
                            strSQL = "CREATE TABLE tblSystem(DBversion DOUBLE)";
                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }
                            //
                            strSQL = "CREATE TABLE tblCostSurcharge(Name TEXT(50), DBversion DOUBLE)";
                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }


                            intDBversion = 100;
                            NewDBaseYN = false;
                            bolDBupdated = true;
                            //
                            goto RepeatWhile;

                        // The mapping table must exist before PopulateTable_MappedSkus runs,
                        // because that method inserts into it without checking.
                        case 110:
                            strSQL = "CREATE TABLE tblMSkus(UserSku TEXT(50), "
                                            + "CadSoftSku TEXT(50), CadSoftDescription TEXT(250), "
                                            + "OseSku TEXT(50), OseDescription TEXT(250))";
                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            if (!PopulateTable_MappedSkus(Panel1))
                            {
                                // already handled by called function
                                return false;
                            }
                            intDBversion = 110;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        case 120:
                            strSQL = "CREATE TABLE tblCustomer(CustID TEXT(50), CompanyName TEXT(100), FirstName TEXT(100), LastName TEXT(100), Address TEXT(100), City TEXT(100), State TEXT(25), Zip TEXT(25), Country TEXT(100), Phone TEXT(50), Fax TEXT(50), Cellular TEXT(50), EMail TEXT(100))";
                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }
                            intDBversion = 120;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        case 130:
                            // Version 2

                            strSQL = "ALTER TABLE tblP ADD "
                                            + "DisplayInReportsYN YESNO";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            // The ALTER must come first so DisplayInReportsYN exists when the tblP
                            // step updates it. The same create-then-fill order holds in the other
                            // cases that call UpdateTableRecords.
                            if (!UpdateTableRecords("tblP", intDBversion, Panel1))
                            {
                                return false;
                            }

                            intDBversion = 130;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        case 140:
                            // Version 3.1

                            strSQL = "CREATE TABLE tblUsage(ID TEXT(50), Name TEXT(50), OrderID INTEGER, ImportYN YESNO, LockYN YESNO, AllowDeleteYN YESNO)";
                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            intDBversion = 140;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        case 150:
                            // Version 2.2

                            strSQL = "ALTER TABLE tblSystem ADD "
                                            + "PP_MasterYN YESNO, "
                                            + "Pswrd_Master TEXT(25), "
                                            + "PP_OptionsYN YESNO, "
                                            + "Pswrd_Options TEXT(25), "
                                            + "PP_MappingYN YESNO, "
                                            + "Pswrd_Mapping TEXT(25), "
                                            + "PP_GroupsYN YESNO, "
                                            + "Pswrd_Groups TEXT(25), "
                                            + "PP_ReportDesignerYN YESNO, "
                                            + "Pswrd_ReportDesigner TEXT(25)";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            if (!UpdateTableRecords("tblSystem", intDBversion, Panel1))
                            {
                                return false;
                            }

                            intDBversion = 150;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        case 160:
                            //
                            // Version 2.5
                            //  Add Replacement Cost, Market Cost to tblP
                            //
                            strSQL = "ALTER TABLE tblP ADD "
                                            + "ReplacementCost DOUBLE, "
                                            + "MarketCost DOUBLE";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            if (!UpdateTableRecords("tblP_1", intDBversion, Panel1))
                            {
                                return false;
                            }

                            intDBversion = 160;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        // The longest step. tblUnit is created and seeded, tblUnitConversion is
                        // created empty, tblP gets its unit columns and their reset, and
                        // tblUnitSynonyms is created and seeded. tblUnit is seeded before the
                        // synonyms, whose ID values point at tblUnit IDs.
                        case 170:
                            //
                            // Version 2.6
                            //  Add Unit fields to tblUnit
                            //  Add UnitAssignedYN to tblP
                            //
                            strSQL = "CREATE TABLE tblUnit("
                                        + "ID INTEGER, "
                                        + "AppUnitYN YESNO, "
                                        + "Name TEXT(50), "
                                        + "Description TEXT(50))";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            if (!UpdateTableRecords("tblUnit", intDBversion, Panel1))
                            {
                                return false;
                            }

                            strSQL = "CREATE TABLE tblUnitConversion("
                                        + "UserSku TEXT(50), "
                                        + "Operator TEXT(50), "
                                        + "UnitValue DOUBLE, "
                                        + "MappedApp TEXT(50), "
                                        + "RndUpYN YESNO, "
                                        + "TUnit TEXT(50), "
                                        + "PUnit TEXT(50))";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            strSQL = "ALTER TABLE tblP ADD "
                                        + "UnitAssignedYN YESNO, "
                                        + "QG_PUnit TEXT(50)";
                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }
                            if (!UpdateTableRecords("tblP_2", intDBversion, Panel1))
                            {
                                return false;
                            }

                            strSQL = "CREATE TABLE tblUnitSynonyms("
                                        + "ID INTEGER, "
                                        + "Name TEXT(50))";

                            // Here the seeding result is ignored; only a failed CREATE stops the
                            // upgrade.
                            if (runQueryAccess_TableMaintainance(strSQL))
                            {
                                UpdateTableRecords("tblUnitSynonyms", intDBversion, Panel1);
                            }
                            else
                            {
                                return false;
                            }

                            intDBversion = 170;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        case 180:
                            //
                            // Version 2.6
                            // Add Cubic Feet to tblP
                            //
                            strSQL = "ALTER TABLE tblP ADD "
                                            + "CuFt DOUBLE";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            if (!UpdateTableRecords("tblP_3", intDBversion, Panel1))
                            {
                                return false;
                            }

                            intDBversion = 180;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        case 190:
                            //
                            // Version 2.3
                            //  Add PriceLevelID field Customer
                            //
                            strSQL = "ALTER TABLE tblCustomer ADD "
                                            + "PriceLevelID INTEGER";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            if (!UpdateTableRecords("tblCustomer", intDBversion, Panel1))
                            {
                                return false;
                            }

                            strSQL = "CREATE TABLE tblPriceLevels("
                                        + "PriceLevelID INTEGER, "
                                        + "Name TEXT(100), "
                                        + "Mfg TEXT(100))";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            strSQL = "CREATE TABLE tblProductPrices("
                                        + "PriceLevelID INTEGER, "
                                        + "UserSku TEXT(100), "
                                        + "Price DOUBLE)";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }
                            intDBversion = 190;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        case 200:
                            //
                            // Version 2.4
                            //  Add Weight to tblP
                            // 
                            strSQL = "ALTER TABLE tblP ADD "
                                            + "Weight DOUBLE";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            if (!UpdateTableRecords("tblP_4", intDBversion, Panel1))
                            {
                                return false;
                            }

                            intDBversion = 200;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        case 210:
                            //
                            // Version 2.7
                            //  Add tblFactorList
                            // 
                            strSQL = "CREATE TABLE tblFactorList("
                                        + "ID INTEGER, "
                                        + "Name TEXT(100), "
                                        + "CostFactor DOUBLE, "
                                        + "SellFactor1 DOUBLE, "
                                        + "SellFactor2 DOUBLE, "
                                        + "SellFactor3 DOUBLE, "
                                        + "SellFactor4 DOUBLE, "
                                        + "SellFactor5 DOUBLE)";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }
                            intDBversion = 210;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        // tblFactorList, created in step 210, gets CatalogID here, and then every
                        // existing row is set to catalog 0.
                        case 220:
                            //
                            // Version 2.7
                            //  Add tblCatalogs, modify tblFactorList
                            //  populate revised tblFactorList
                            // 
                            strSQL = "CREATE TABLE tblCatalogs("
                                        + "ID INTEGER, "
                                        + "Name TEXT(100))";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            strSQL = "ALTER TABLE tblFactorList ADD "
                                            + "CatalogID INTEGER";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            if (!UpdateTableRecords("tblFactorList", intDBversion, Panel1))
                            {
                                return false;
                            }

                            intDBversion = 220;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        case 230:
                            //
                            // must update tblCatalogs to include new field.
                            // setting existing record to True will allow open catalog to
                            // work ! (used to require params of prod, cab, groupid)

                            strSQL = "ALTER TABLE tblCatalogs ADD "
                                            + "OneStyleAppliedToAllCabinetsYN YESNO";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            if (!UpdateTableRecords("tblCatalogs", intDBversion, Panel1))
                            {
                                return false;
                            }

                            intDBversion = 230;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        case 240:
                            strSQL = "ALTER TABLE tblFactorList ADD "
                                            + "DesignName TEXT(100)";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }
                            intDBversion = 240;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        case 250:
                            strSQL = "CREATE TABLE tblSellFactorLevels("
                                        + "ID INTEGER, "
                                        + "Name TEXT(25), "
                                        + "DisplayName TEXT(50))";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }

                            // populate with the existing SF levels
                            if (!UpdateTableRecords("tblSellFactorLevels", intDBversion, Panel1))
                            {
                                return false;
                            }

                            intDBversion = 250;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        // tblPosOptions is created and the V270 rows are seeded. Step 270 then
                        // adds the V280 rows to the same table.
                        case 260:

                            //
                            // QG v3.1+ has been released, use
                            // first tblPosOptions, which will
                            // add earlier dbase versions options
                            //
                            strSQL = "CREATE TABLE tblPosOptions("
                                        + "PosID INTEGER, "
                                        + "Name TEXT(100), "
                                        + "Options TEXT(250), "
                                        + "DefaultOption TEXT(100))";

                            if (!runQueryAccess_TableMaintainance(strSQL))
                            {
                                return false;
                            }
                            // populate with the default QG_Pos options
                            if (!UpdateTableRecords("V270", intDBversion, Panel1))
                            {
                                return false;
                            }
                            intDBversion = 260;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        case 270:
                            //
                            // add the V2 options
                            //
                            if (!UpdateTableRecords("V280", intDBversion, Panel1))
                            {
                                return false;
                            }
                            intDBversion = 270;
                            bolDBupdated = true;
                            goto RepeatWhile;

                        default:
                            break;
                    }
                // Every case either returns false or jumps here, so each successful pass advances
                // exactly one step of 10.
                RepeatWhile:
                    intDBversion += 10;
                }

                
                // this variable is set true as each case value performs its latest tasks
                // successively, so all cases will be run.
                if (bolDBupdated)
                {
                    // Divides back to the stored form: after the last step intDBversion is 280,
                    // giving 2.8.
                    m_dblDbVersion = (double)intDBversion / 100;
                    
                    if (NewDBaseYN)
                    {
                        strSQL = "UPDATE tblSystem SET ";
                        // InvariantCulture keeps a dot as the decimal mark, so the SQL literal
                        // reads 2.8 whatever the system locale is.
                        strSQL += "DBversion = " + m_dblDbVersion.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // This branch is taken only after step 0 created tblSystem with no rows,
                        // so the version has to be inserted rather than updated.
                        strSQL = "INSERT INTO tblSystem ";
                        strSQL += "VALUES (";
                        strSQL += m_dblDbVersion.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        strSQL += ")";
                    }
                    //
                    if (runQueryAccess_updateDbaseTableRecord(strSQL))
                    {
                        // Reached only when the version write succeeded. A failed write changes
                        // just the message; bln is still set true below.
                        msg = "Database successfully updated to version: "
                            + m_dblDbVersion.ToString();
                    }
                    else
                    {
                        msg = "Database updated but Error updating to version: "
                            + m_dblDbVersion.ToString();
                    }
                }
                else
                {
                    msg = "Error updating Database to version: "
                            + m_dblDbVersion.ToString();
                }
                classMisc.displayMessage(msg, "UDB", false, true);
                bln = true;
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "db:UDDB", true, true);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Panel1.Text = "";
            }

            return bln;
        }
        //
        // runs a table maintenance (CREATE / ALTER) statement
        //
        private bool runQueryAccess_TableMaintainance(string strSQL)
        {
            int idx;

            // Runs one CREATE or ALTER statement on a fresh connection. Only OleDbException is
            // caught, with one message per provider error in the collection. Other exception types
            // propagate to the caller, which in UpdateDbase lands in its general catch.
            try
            {
                using (OleDbConnection connection = new OleDbConnection())
                {
                    connection.ConnectionString = strDbaseConnectionString;
                    connection.Open();
                    OleDbCommand command = connection.CreateCommand();
                    command.CommandText = strSQL;
                    command.ExecuteNonQuery();
                    connection.Close();
                    connection.Dispose();
                }

                return true;
            }
            catch(OleDbException dbEx)
            {
                for (idx = 0; idx < dbEx.Errors.Count; idx++)
                {
                    msg = "Index #" + idx + "\n";
                    msg += "Message: " + dbEx.Errors[idx].Message + "\n";
                    msg += "Source: " + dbEx.Errors[idx].Source;
                    classMisc.displayMessage(msg, "rqa_TM", true, true);
                }
                return false;
            }
        }
        //
        // Backs up the dBase, then compacts it !
        // called by run_updateDbase()
        // called by prod_mapp_admin (group import)
        //
        // recommend always do a backup before updating dbase !
        //
        public void Backup(bool DisplayMsgYN)
        {
            // bolCompacted is set right after the copy succeeds, so in the catch it tells whether
            // the backup copy exists. The compaction itself never sets anything.
            bool bolCompacted = false;
            string strCnnSource;
            string strCnnTarget;
            string strBackup_Dbase;

            try
            {

                
                Cursor.Current = Cursors.WaitCursor;
                
                // make a backup copy of the source db first
                strBackup_Dbase = m_strDbasePathName.Remove(m_strDbasePathName.Length - 4, 4);
                // Backup name is the path without its last four characters, then _BU_ and today's
                // month, day and year written as plain numbers with no padding or separators. A
                // file with the same name is replaced.
                strBackup_Dbase += "_BU_"
                                    + System.DateTime.Today.Month.ToString()
                                    + System.DateTime.Today.Day.ToString()
                                    + System.DateTime.Today.Year.ToString()
                                    + ".mdb";
                if (File.Exists(strBackup_Dbase))
                {
                    File.Delete(strBackup_Dbase);
                }
                File.Copy(m_strDbasePathName, strBackup_Dbase, true);
                bolCompacted = true;

                // compact if more than one user is using the program

                string strDir;
                int intLuxInDir;

                strDir = "";
                intLuxInDir = -1;

                // Finds where the file name starts by searching, case-sensitively, for QG.mdb and
                // then QG_, and cuts the path there to get the folder. If neither is found, strDir
                // stays empty and compaction is skipped, but the backup copy above is still made.
                intLuxInDir = m_strDbasePathName.IndexOf("QG.mdb");
                if (intLuxInDir == -1)
                {
                    intLuxInDir = m_strDbasePathName.IndexOf("QG_");
                }
                if (intLuxInDir > -1)
                {
                    strDir = m_strDbasePathName
                                        .Remove(intLuxInDir,
                                        m_strDbasePathName.Length - intLuxInDir);
                }
                if (strDir.Length > 0)
                {
                    // Source and target differ only in the data source. Compaction writes a new
                    // file, tempDB.mdb, in the same folder with the same password.
                    strCnnSource = "Provider=Microsoft.Jet.OLEDB.4.0";
                    strCnnSource += ";Data Source=" + m_strDbasePathName;
                    strCnnSource += ";Jet OLEDB:Database Password=" + DB_PSWD;
                    strCnnSource += ";Jet OLEDB:Engine Type=5";
                    
                    strCnnTarget = "Provider=Microsoft.Jet.OLEDB.4.0";
                    strCnnTarget += ";Data Source=" + strDir + "tempDB.mdb";
                    strCnnTarget += ";Jet OLEDB:Database Password=" + DB_PSWD;
                    strCnnTarget += ";Jet OLEDB:Engine Type=5";

                    object[] o = new object[2];
                    o[0] = strCnnSource;
                    o[1] = strCnnTarget;

                    object[] oParams = o;

                    // JRO.JetEngine is created from its ProgID through late binding, so this works
                    // only where that COM component is registered. CompactDatabase takes the
                    // source and target connection strings in that order.
                    object JetEngine =
                        Activator.CreateInstance(
                                   Type.GetTypeFromProgID("JRO.JetEngine"));

                    JetEngine.GetType().InvokeMember("CompactDatabase",
                        BindingFlags.InvokeMethod, null, JetEngine, oParams);

                    // The original is deleted only after CompactDatabase has returned, and then
                    // the compacted temp file is moved into its place under the original name.
                    File.Delete(m_strDbasePathName);
                    File.Move(strDir + "tempDB.mdb", m_strDbasePathName);

                    //Release the COM object.
                    Marshal.ReleaseComObject(JetEngine);
                    JetEngine = null;
                }
                msg = "Database successfully Backed up !";
                msg += "\n(Backup Database: " + strBackup_Dbase + ")";
                // With DisplayMsgYN false, as checkDBversion passes, the result goes to the log
                // file through clsLog instead of a dialog.
                if (DisplayMsgYN)
                {
                    classMisc.displayMessage(msg, "db:Backup", false, false);
                }
                else
                {
                    new clsLog().writeMessageToFile(msg, "db:Backup", false);
                }

            }
            catch (System.Exception ex)
            {
                // set source for exception handler in case execution 
                // bails before variable setting runs
                msg = "Source: " + ex.Source + "\n";
                msg += "Target: " + ex.TargetSite + "\n";
                msg += "Message: " + ex.Message;
                if (ex.InnerException != null)
                {
                    msg += "\n\n---- Details ----\n";
                    msg += "Source: " + ex.InnerException.Source + "\n";
                    msg += "Target: " + ex.InnerException.TargetSite + "\n";
                    msg += "Message: " + ex.InnerException.Message + "\n";
                }
                if (bolCompacted)
                {
                    msg += "\n\ndBase Backed up but not Compacted !";
                }
                else
                {
                    msg += "\n\ndBase NOT Backed up and NOT Compacted !";
                }
                classMisc.displayMessage(msg, "db:Backup", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        //
        // checks the db version and then calls updateDbase(dBaseVersion) if version
        // in db is older
        //
        //  reads db and returns result
        //
        public bool checkDBversion(StatusBarPanel Panel1)
        {
            // Reads DBversion only if tblSystem exists, and keeps the value from the last row
            // read. A missing or empty table leaves the version at 0. Any mismatch with
            // CURRENT_DB_VERSION, newer or older, causes Backup(false) and then UpdateDbase.
            // Returns false only when UpdateDbase fails or an OleDbException is caught.
            string strSQL = "SELECT DBversion FROM tblSystem";
            double dblVrs = 0;

            object obj = null;

            try
            {
                //
                // check for table, because this will be called by 
                // prod_maped_admin before checkForMapsPresent()
                //
                if (testForTable("tblSystem"))
                {
                    using (OleDbConnection connection = new OleDbConnection())
                    {
                        connection.ConnectionString = strDbaseConnectionString;
                        connection.Open();
                        OleDbCommand command = connection.CreateCommand();
                        command.CommandText = strSQL;
                        OleDbDataReader dr = command.ExecuteReader();
                        while (dr.Read())
                        {
                            obj = dr.GetValue(0);
                        }
                        dr.Close();
                        connection.Close();
                        connection.Dispose();
                    }
                    if (obj != null)
                    {
                        // The unboxing cast needs the value to be a boxed double, which the DOUBLE
                        // column created in step 0 supplies.
                        dblVrs = (double)obj;
                    }
                }

                // Exact comparison works because UpdateDbase writes the value with invariant
                // formatting as 2.8, which reads back as the same double as the constant.
                if (dblVrs == CURRENT_DB_VERSION)
                {
                    m_dBaseUpdatedYN = false;
                }
                else
                {
                    // Backup the dbase
                    Backup(false);

                    // now update it
                    if (!UpdateDbase(dblVrs, Panel1))
                    {
                        return false;
                    }
                    else
                    {
                        m_dBaseUpdatedYN = true;
                    }
                }

                return true;
            }
            catch (OleDbException dbEx)
            {
                for (int idx = 0; idx < dbEx.Errors.Count; idx++)
                {
                    msg = "Index #" + idx + "\n";
                    msg += "Message: " + dbEx.Errors[idx].Message + "\n";
                    msg += "Source: " + dbEx.Errors[idx].Source;
                    classMisc.displayMessage(msg, "DBV", true, true);
                }
                return false;
            }
        }
        //
        //
        // get returns the value of whatever ye hath set
        //
        //
        public object getValue(string strSQL)
        {
            // Returns the first column of the last row the query produces. Returns null if there
            // are no rows or an OleDbException occurs. A database null comes back as DBNull.Value,
            // not null. Other exception types are not caught here.
            object obj = null;

            try
            {
                using (OleDbConnection connection = new OleDbConnection())
                {
                    connection.ConnectionString = strDbaseConnectionString;
                    connection.Open();
                    OleDbCommand command = connection.CreateCommand();
                    command.CommandText = strSQL;
                    OleDbDataReader dr = command.ExecuteReader();
                    while (dr.Read())
                    {
                        obj = dr.GetValue(0);
                    }
                    dr.Close();
                    connection.Close();
                    connection.Dispose();
                }
            }
            catch (OleDbException dbEx)
            {
                for (int idx = 0; idx < dbEx.Errors.Count; idx++)
                {
                    msg = "Index #" + idx + "\n";
                    msg += "Message: " + dbEx.Errors[idx].Message + "\n";
                    msg += "Source: " + dbEx.Errors[idx].Source;
                    classMisc.displayMessage(msg, "db:GV", true, true);
                }
            }

            return obj;
        }
        //
        //
        // Finds and leaves the just read Registry setting for the Database name, dbName
        //
        // called by run_QG()
        //
        public bool LoadDB(string strDbaseFullPath)
        {
            // Splits a full path at the first QG.mdb or, failing that, the first QG_. For example,
            // C:\Data\QG_Shop.mdb gives name QG_Shop.mdb and path C:\Data\. Only the name is
            // written to the registry; the path is only checked for being non-empty, and
            // setConnectionString then joins the name with the DataPath already stored. A path
            // without either marker, or with the marker at index 0, returns false.
            int intLuxInDir = -1;
            string strDBname = "";
            string strPath = "";


            try
            {
                intLuxInDir = strDbaseFullPath.IndexOf("QG.mdb");
                if (intLuxInDir == -1)
                {
                    intLuxInDir = strDbaseFullPath.IndexOf("QG_");
                }

                //
                // get the db name and path
                //
                if (intLuxInDir > -1)
                {
                    strDBname = strDbaseFullPath
                                 .Remove(0, intLuxInDir);
                    strPath = strDbaseFullPath
                                         .Remove(intLuxInDir,
                                         strDbaseFullPath.Length - intLuxInDir);
                }
                
                if(string.IsNullOrEmpty(strDBname) 
                    || string.IsNullOrEmpty(strPath))
                {
                    return false;
                }

                //
                // save them in registry
                //
                if (!clsRegistry.WriteRegistry("QG", "dbName", strDBname))
                {
                    return false;
                }
                //
                //  reset connection string
                //
                setConnectionString();


                return true;
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "db:Load", true, true);
            }
            return false;
        }
        //
        //-----------------------------------------------------------
        // functions
        //-----------------------------------------------------------
        //
        //
        // get one conversion table, normally called by scan()
        //
        //
        public bool runQueryAccess_populateArray(string sqlString, ArrayList objAL)
        {
            // Appends the first column of each row to objAL without clearing it, so a reused list
            // keeps its old items. Returns false only on OleDbException; other exception types
            // propagate.
            int intIdx;

            try
            {
                using (OleDbConnection connection = new OleDbConnection())
                {
                    connection.ConnectionString = strDbaseConnectionString;
                    connection.Open();
                    OleDbCommand dbCom = connection.CreateCommand();
                    dbCom.CommandText = sqlString;
                    OleDbDataReader dr = dbCom.ExecuteReader();
                    while (dr.Read())
                    {
                        objAL.Add(dr.GetValue(0));
                    }
                    dr.Close();
                    connection.Close();
                    connection.Dispose();
                }
                return true;
            }
            catch (OleDbException dbEx)
            {
                for (intIdx = 0; intIdx < dbEx.Errors.Count; intIdx++)
                {
                    msg = "Index #" + intIdx + "\n";
                    msg += "Message: " + dbEx.Errors[intIdx].Message + "\n";
                    msg += "Source: " + dbEx.Errors[intIdx].Source;
                    msg += "dBase:runQueryArray()";
                    classMisc.displayMessage(msg, "db:RQA_PA", true, true);
                }
                return false;
            }
        }
        //
        // a very clean function !
        // called by most modules.
        public bool runQueryAccess_populateDsTable(string sqlString, string tableName,
                                DataSet datasetName)
        {
            // Fill adds rows to the named DataTable in the DataSet, creating it if missing.
            // Filling again with the same table name adds rows rather than replacing them, unless
            // the table has a primary key. Every exception is caught, reported and returned as
            // false.
            OleDbConnection connection = null;
            OleDbDataAdapter dbDa = null;

            try
            {
                using (connection = new OleDbConnection())
                {
                    connection.ConnectionString = strDbaseConnectionString;
                    connection.Open();
                    dbDa = new OleDbDataAdapter(sqlString, connection);
                    dbDa.Fill(datasetName, tableName);
                    dbDa.Dispose();
                    connection.Close();
                    connection.Dispose();
                }
                return true;
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "db:RQA_PT", true, true);
                return false;
            }
            finally
            {
                // The finally block also covers a throw from Fill inside the using block, before
                // the explicit Dispose calls there run.
                if (dbDa != null)
                {
                    dbDa.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
        }
        //
        // Clears a dBase table as per passed args.
        // called by runQueryAccess_updateProductPrices()
        //
        public bool runQueryAccess_clearDbaseTable(string tableName)
        {
            // DELETE * FROM is the Jet form for removing every row; the table and its columns
            // stay. tableName is placed into the statement exactly as given.
            OleDbConnection connection = null;

            try
            {
                using (connection = new OleDbConnection())
                {
                    connection.ConnectionString = strDbaseConnectionString;
                    connection.Open();
                    OleDbCommand command = connection.CreateCommand();
                    command.CommandText = "DELETE * FROM " + tableName;
                    command.ExecuteNonQuery();
                    connection.Close();
                    connection.Dispose();
                }
                return true;
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "db:RQA_CT", true, true);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
            return false;
        }
        //
        // called by producT_mapping.cs
        //
        public bool runQueryAccess_deleteDbaseTableRecord(string strSQL)
        {
            // Runs whatever statement the caller supplies; nothing limits it to DELETE. Returns
            // true once ExecuteNonQuery returns, whether or not any rows matched.
            OleDbConnection connection = null;

            try
            {
                using (connection = new OleDbConnection())
                {
                    connection.ConnectionString = strDbaseConnectionString;
                    connection.Open();
                    OleDbCommand command = connection.CreateCommand();
                    command.CommandText = strSQL;
                    command.ExecuteNonQuery();
                    connection.Close();
                    connection.Dispose();
                }
                return true;
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "db:RQA_DR", true, true);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
            return false;
        }
        //
        // called by productMapping.cs
        // 
        public bool runQueryAccess_updateDbaseTableRecord(string strSQL)
        {
            // Used for all plain INSERT and UPDATE steps of the upgrade. Any exception is shown
            // and turned into false, and the callers in UpdateTableRecords do not check that
            // value.
            OleDbConnection connection = null;

            try
            {
                using (connection = new OleDbConnection())
                {
                    connection.ConnectionString = strDbaseConnectionString;
                    connection.Open();
                    OleDbCommand command = connection.CreateCommand();
                    command.CommandText = strSQL;
                    command.ExecuteNonQuery();
                    connection.Close();
                    connection.Dispose();
                }
                return true;
            }
            catch (System.Exception ex)
            {
                msg = ex.Message + "\n(If dBase is being updated ignore this message, click OK)";
                classMisc.displayMessage(ex.Message, "db:RQA_AR", true, true);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
            return false;
        }
        //
        // runs an INSERT / UPDATE statement whose single ? placeholder takes the Sku
        //
        private bool runQueryAccess_updateSkuRecord(string strSQL, string strSku)
        {
            // OLE DB parameters are positional. The name @Sku is not matched against the SQL; the
            // value simply fills the first ? marker, so the statement must contain exactly one.
            // Binding it as VarWChar passes the sku as Unicode text, so quotes inside a sku need
            // no escaping.
            try
            {
                using (OleDbConnection connection = new OleDbConnection(strDbaseConnectionString))
                {
                    connection.Open();
                    using (OleDbCommand command = connection.CreateCommand())
                    {
                        command.CommandText = strSQL;
                        command.Parameters.Add("@Sku", OleDbType.VarWChar).Value = strSku;
                        command.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "db:RQA_AR", true, true);
            }
            return false;
        }
        //
        // tests for the existence of a record in database.
        // called by x_doJob().
        // helper object for x_doJob()
        //
        public int runQueryAccess_testForRecord(string strSQL)
        {
            // ExecuteScalar gives the first column of the first row, or null when there are no
            // rows, which maps to 0. The cast needs a boxed Int32: any other type or DBNull
            // throws, is reported, and also yields 0. A caller therefore cannot tell a missing
            // record from an error by the result alone.
            int intRecordID = 0;

            OleDbConnection connection = null;

            try
            {
                connection = new OleDbConnection();

                connection.ConnectionString = strDbaseConnectionString;
                connection.Open();

                OleDbCommand selectCommand = new OleDbCommand(strSQL, connection);

                object scalarOutput = selectCommand.ExecuteScalar();
                if (scalarOutput == null)
                {
                    intRecordID = 0;
                }
                else
                {
                    intRecordID = (int)scalarOutput;
                }
                selectCommand.Dispose();
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "db:RQA_TR", true, true);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
            return intRecordID;
        }
        // **************************************************************************
        //  NOTE
        //  MOVED TO PROD CLASS, IS A TABLE SPECIFIC PROCEDURE !
        // **************************************************************************
        //
        private void runQueryAccess_updateProductPrices(DataTable dtProduct, 
                                        StatusBarPanel Panel1)
        {
        }

        private bool runQueryAccess_addUpdateProducts(bool MapRecordsYN, DataTable dtProduct, 
                                                StatusBarPanel Panel1)
        {
            return false;
        }
    }
}
