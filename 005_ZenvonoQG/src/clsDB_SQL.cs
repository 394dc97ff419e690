/*
 * Manages a local SQL Server Compact (.sdf) database file. It finds the file from registry
 * settings, builds its connection string, backs it up, copies a replacement over it, runs queries,
 * and upgrades its schema to the version the executable expects. Each query method builds a fresh
 * connection string through SetConnectionString, which calls GetRegistryPathName(3) and so rereads
 * the registry. Each then opens its own connection inside a using block. ValidateDbase is the
 * upgrade entry point: it reads DBversion from tblSystem and, when that is older than
 * CURRENT_DB_VERSION, runs UpdateStructure. UpdateStructure backs up the file and walks a chain of
 * schema steps, several of which call UpdateTableRecords to fill new columns. Most errors are
 * caught and shown through Misc.displayMessage or written through clsLog, and methods signal
 * failure with false, -1, null or an empty string.
 */
namespace Zenvono.QG {

    // ----------------------------
    public class clsDB_SQL {
        //********************************
        /// <summary>
        /// Create a SQL SERVER database.
        /// </summary>
        //********************************
        private const string CLASS_TITLE = "C_DB SQL";
        /// <summary>
        /// Schema version the executable requires. UpdateStructure compares it in hundredths, so
        /// 3.6 becomes 360, and the upgrade chain must end with a case that sets intVersion to 360.
        /// Raising this value without adding a case for the old end point sends the loop into the
        /// default branch, which fails.
        /// </summary>
        private const double CURRENT_DB_VERSION = 3.6;
        /// <summary>
        /// Sent as the Password keyword of every connection string that SetConnectionString builds,
        /// so every connection opened by this class uses it.
        /// </summary>
        private const string DB_PSWRD = "DB_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Scratch text for messages, overwritten by several methods before it is shown or logged.
        /// Each method assigns it before reading it, so no value carries over from one call to
        /// another.
        /// </summary>
        private string m_strMsg;
        /// <summary>
        /// Scratch SQL text shared by UpdateStructure and UpdateTableRecords. Each step assigns it
        /// before executing, so a value left by an earlier statement is never run again.
        /// </summary>
        private string m_strSQL;               
        /// <summary>
        /// Helper created once per instance. GetRegistryPathName reads settings through its
        /// readRegistry, and most catch blocks report through its displayMessage, so it must exist
        /// before any other member runs.
        /// </summary>
        private Misc objMsg;
        //********************************
        public clsDB_SQL() {
            objMsg = new Misc();
        }//endSub
        //********************************
        #region Public Properties
        public string dbBackup {
            // Each read performs a full backup under a date-based file name and returns that name.
            // It returns an empty string when the database file is missing or the copy fails, so
            // reading this property has side effects on disk.
            get { return Backup(""); }
        }//endFunction
        //------------------------------
        public string dbConnectionString {
            // Computed on every read, so a registry change is picked up by the next access without
            // creating a new instance.
            get { return SetConnectionString(); }
        }
        //------------------------------
        public string dbPathName {
            get {
                // Argument 3 asks for the folder joined with the file name. With nothing stored in
                // the registry, this yields the default folder followed by QG.sdf.
                string strReturned = GetRegistryPathName(3);
                return strReturned;
            }//endGet
        }//endProperty
        #endregion
        //********************************
        #region Private functions & subs
        //************************************
        private string Backup(string strBackupName) {
            //************************************
            string strBackupPath = "";
            // strBackupName selects the target file. An empty name means a date-based name; any
            // other name is used as given, as UpdateStructure does with its version-based name. On
            // success only the file name is returned, not the folder.
            try {
                //Populate class properties
                string strDataPathName = GetRegistryPathName(3);
                // Nothing is copied when the live file is absent. That branch only writes the
                // checked path through clsLog and returns an empty string.
                if (System.IO.File.Exists(strDataPathName)) {
                    clsData objData = new clsData();
                    // The backup folder comes from clsData's dbBUP. The folder and file name are
                    // joined below by plain concatenation, so a stored folder needs its trailing
                    // separator for the copy to land inside it.
                    strBackupPath = objData.dbBUP;
                    if (string.IsNullOrEmpty(strBackupPath)) {
                        // This drops the last six characters of the path, which is exactly the
                        // length of the default name "QG.sdf". For example,
                        // "C:\Users\Public\Documents\Zenvono\QG\QG.sdf" becomes
                        // "C:\Users\Public\Documents\Zenvono\QG\". With another file name, the
                        // result is whatever is left after removing six characters.
                        strBackupPath = strDataPathName.Substring(0, strDataPathName.Length - 6);
                    }
                    // Reached with an empty folder only if the fallback above left nothing. The
                    // method then returns an empty string without copying.
                    if (string.IsNullOrEmpty(strBackupPath)) return "";

                    //* ------------------------------
                    if (string.IsNullOrEmpty(strBackupName)) {
                        //* ------------------------------
                        string strDay = System.DateTime.Today.Day.ToString();
                        string strMonth = System.DateTime.Today.Month.ToString();
                        string strYear = System.DateTime.Today.Year.ToString();
                        // Month, day and year come from Today as plain numbers in that order. A
                        // second backup on the same day produces the same name, so it replaces the
                        // first one.
                        strBackupName = "QG_BU_" + strMonth + strDay + strYear + ".sdf";
                    }//endIf

                    //------------------------------
                    // Does Backup exist ?
                    // If not create it.
                    if (System.IO.File.Exists(strBackupPath + strBackupName)) {
                        // Delete File
                        System.IO.File.Delete(strBackupPath + strBackupName);
                    }//endIf
                    // The source is the live database file. Together with the delete just above,
                    // the overwrite flag means any earlier file of this name is replaced.
                    System.IO.File.Copy(strDataPathName, strBackupPath + strBackupName, true);  //Overwrite

                    //------------------------------
                    // Success
                    return strBackupName;
                    //------------------------------
                } else {
                    clsLog objLog = new clsLog();
                    // The checked path is included in the entry so the log shows where the
                    // database was expected.
                    objLog.writeMessageToFile("Database not found !\nPath set to:\n" + strDataPathName, "DB Backup", true);
                    return "";
                }//endIf
            } catch (System.Exception ex) {
                // Any exception from the registry read, clsData or the file operations ends here.
                // The caller sees only an empty string, after the message is shown.
                objMsg.displayMessage(ex.Message,
                                      CLASS_TITLE + ":" + "DBB", true, true);
                return "";
            }//endTry
        }//endFunction
        //********************************
        private bool ExecuteNonQuery2(string strSQL) {
            //********************************
            string m_strConnectString = "";
            // Runs one statement without a transaction and reports success as a bool, which is
            // what each schema step in UpdateStructure tests. Only SqlCeException is caught here;
            // other exceptions propagate to the caller, and in UpdateStructure they reach its own
            // catch block.
            try {
                //Set the connections string.
                m_strConnectString = SetConnectionString();

                // Creating a SqlConnection object.
                using (System.Data.SqlServerCe.SqlCeConnection conn = new System.Data.SqlServerCe.SqlCeConnection()) {
                    // Setting the ConnectionString to open the SQL Server Ce connection.
                    conn.ConnectionString = m_strConnectString;
                    conn.Open();

                    //Create a Command Object
                    System.Data.SqlServerCe.SqlCeCommand cmd = conn.CreateCommand();
                    // Set the SQL String to Insert the data
                    cmd.CommandText = strSQL;
                    // The Execute Non Query is used to handle SQL that does not return 
                    //  results so all INSERT, UPDATE and DELETE SQL are used here.
                    cmd.ExecuteNonQuery();
                    conn.Close();
                    conn.Dispose();
                }//endUsing - Dispose properly.
                return true;
            } catch (System.Data.SqlServerCe.SqlCeException ex) {
                // The ENQ2 tag in the title identifies this method in the shown message. The
                // caller then writes to the log which step and which statement letter failed.
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":" + "ENQ2", true, true);
                return false;
            }//endTry
        }//endFunction
        //********************************
        private string GetRegistryPathName(int iParameter) {                //Pathname + sdf  
            //********************************
            //Registry:
            // DataPath relative to C:\Users\Public\Documents\[Zenvono]\qgpy
            // DB name
            //
            //Step 1: C:\Users\...
            //Step 2: C:\\Users\\...

            bool boolMissingPath = false;
            bool boolMissingName = false;
            string strRegistryDataPath = "";
            string strRegistryDBname = "";
            string strPathName = "";
            // iParameter selects the result: 1 returns the folder, 2 the file name, 3 both joined
            // by concatenation, and any other value an empty string. Example: DataPath 'D:\Data\'
            // and SQL_dbName 'Shop' give 'D:\Data\Shop.sdf' for 3.
            try {
                //Get settings from Registry.
                // All Args must be supplied.
                strRegistryDataPath = objMsg.readRegistry("QG", "DataPath");
                if (string.IsNullOrEmpty(strRegistryDataPath))
                {
                    // The default folder ends with a separator, so joining it with the file name
                    // needs no extra one. A DataPath read from the registry is used exactly as
                    // stored, so it must carry its own trailing separator.
                    strRegistryDataPath = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";        //Default
                    boolMissingPath = true;
                }//endIf
                //*
                strRegistryDBname = objMsg.readRegistry("QG", "SQL_dbName");
                if (string.IsNullOrEmpty(strRegistryDBname))
                {
                    // Default file name used when SQL_dbName is empty. It already has the
                    // extension, so the check below is skipped for it.
                    strRegistryDBname = "QG.sdf";               //Default
                    boolMissingName = true;
                }
                else if (!strRegistryDBname.EndsWith(".sdf")) {
                    // A name stored without the extension gets it appended, so 'QG' and 'QG.sdf'
                    // both resolve to 'QG.sdf'.
                    strRegistryDBname += ".sdf";
                }//endIf
                //
                int iArg = iParameter;
                switch (iArg) {
                    case 1:         //Send back the Path      
                        strPathName = strRegistryDataPath;
                        break;
                    case 2:         //Send back the File name.        
                        strPathName = strRegistryDBname;
                        break;
                    case 3:         //Send back the PathName.        
                        strPathName = strRegistryDataPath + strRegistryDBname;
                        break;
                }//endSwitch
            } catch (System.Exception ex) {
                // The two flags reach this message only when an exception happens after a default
                // was applied. On the normal path, a default is used silently.
                m_strMsg = ex.Message;
                if (boolMissingPath) {
                    m_strMsg += "dbase Path not found, default assigned !";
                }
                if (boolMissingName)
                {
                    m_strMsg += "dbase Name not found, default assigned !";
                }//
                objMsg.displayMessage(m_strMsg,
                                      CLASS_TITLE + ":" + "GRPN", true, true);
            }//endTry
            // Empty when the switch matched no case, or when an exception occurred before the
            // chosen case assigned a value.
            return strPathName;
        }//endFunction
        /// <summary>
        /// Returns a SQL connection string.
        /// </summary>
        /// <returns></returns>
        private string SetConnectionString() {             //formsServiceDB  
            //********************************
            string strPathName = "";
            string strConnectionString = "";
            // Produces Data Source = '<full path>'; Persist Security Info = False; Password =
            // '<DB_PSWRD>';, with the path from GetRegistryPathName(3). The path sits inside
            // single quotes. Because the registry is reread on every call, every query method
            // connects to the file the current settings name.
            try {
                //Location of SQL Sqlce Database file.
                strPathName = GetRegistryPathName(3);
                //*
                strConnectionString = "Data Source = '" + strPathName + "';";
                strConnectionString += " Persist Security Info = False;";
                strConnectionString += " Password = '" + DB_PSWRD + "';";
            } catch (System.Exception ex) {
                m_strMsg = ex.Message +
                           "\nPath set to: " + strPathName;
                objMsg.displayMessage(m_strMsg,
                                      CLASS_TITLE + ":" + "SCS", true, true);
            }//endTry = 
            return strConnectionString;
        }//endFunction
        //********************************
        private bool UpdateStructure(double dblCurrentDbaseVersion, System.Windows.Forms.StatusBarPanel objPanel1) {
            /* ---------------------------------------------------------
             * This function Updates the Sql Server dBase
             * to ensure compatability with the Executable.
             * The [Current Dbase Version] is the one "found" in the dbase.
             * The CURRENT_DB_VERSION is the one required by the Executable.
             * Update SQL require the following:
             * 
             * If the Executable CURRENT version was incremented it means the dBase
             * was changed and these modifications must be reflected in the Double Case Structure:
             *      Add changes to the Ad Hoc SQL Modifications section. There will be three steps:
             *      1- Backup the Database. (this will create a backup copy of the old structure)
             *      2- Modify the Database Structure. (this will modifie the STRUCTURE of the database, add or drop fields, add or drop tables, etc)
             *      3- Modify the Database Data, if required.
             *      
             *      TO ENABLE THE INCREMENTAL UPDATING ONE MUST:
             *              -- Precede each step with "Case [n]:", where [n] is the dBase "CURRENT VERRSION" i.e., 2.0
             *              -- The Version Number increments in tenths. i.e., 2.1, 2.2, 2.3, etc., from 2.0 until the end of the "Ad Hoc" changes. Don't mix other increments.
             *              -- This enables an incremental update process until the CURRENT_VERSION is reached.
             */
            int intstep = -1;
            // intVersion holds the schema version in hundredths while the chain runs. It is also
            // the value reported in the catch message if an exception escapes a step.
            int intVersion = 0;
            //
            try {
                // A null objPanel1 throws on the next statement but one. The catch block then
                // returns false before any backup or schema change.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                clsLog objLog = new clsLog();
                objPanel1.Text = "Updating Database !";

                m_strMsg = "Updating dBase, Original version = " + dblCurrentDbaseVersion + ", ";
                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                //Backup dBase
                string strBackupName = "QG_Vrs" + dblCurrentDbaseVersion.ToString() + ".sdf";
                // The upgrade continues whatever Backup returns. A failed copy is reported by
                // Backup itself through its own message or log entry.
                Backup(strBackupName);                                              //By returning the file name only, the file is saved in the same location as the current one.

                // Versions are compared as whole hundredths so that rounding noise cannot matter:
                // 3.5 * 100 rounds to exactly 350 even if the product is 349.99999. A version read
                // as -1.0 becomes -100, and a value such as 2.05 becomes 205; neither matches a
                // case, so both end in the default branch.
                double dblDbVersion = System.Math.Round((dblCurrentDbaseVersion * 100), 0);
                intVersion = (int)dblDbVersion;
                // 360 for the current constant. The loop below runs until intVersion reaches this
                // value.
                double dblCurrDbVrs = System.Math.Round(CURRENT_DB_VERSION * 100, 0);
                int intCurrDbVersion = (int)dblCurrDbVrs;

                // This notice is shown before any step runs. A stored value just under 3.6, such
                // as 3.59999, rounds to 360 and skips both the notice and the loop. b_DbUpdated
                // then stays false, so DBversion is left as stored and the method returns true.
                if (intVersion < intCurrDbVersion) {
                    //Inform the user.
                    m_strMsg = "Database is out of Date and needs to be Updated.";
                    if (string.IsNullOrEmpty(strBackupName)) {
                        m_strMsg += "\nCannot find Data Folder. A Backup copy of the Database cannot be created. ";
                    } else {
                        m_strMsg += "\nA Backup copy of the Database has been Saved to ";
                        m_strMsg += (strBackupName);
                    }
                    objMsg.displayMessage(m_strMsg, "Update dBase", false, true);
                }
                //
                bool b_DbUpdated = false;           //***Until all done
                // Each pass runs one step chosen by the current version, then sets intVersion to
                // the next tenth. A database at 1.0 therefore walks every case from 100 to 350 in
                // order, while one at 3.0 runs only 300 through 350. A failed statement returns
                // false at once. Statements already executed in that step or in earlier ones stay
                // in place, and DBversion is not rewritten, so a later run restarts from the
                // stored version against a partly changed schema.
                while (intVersion < intCurrDbVersion) {
                    switch (intVersion) {
                        //************************************
                        //The following must be added before the [Version Update] step.
                        //************************************
                        //_______________________________________
                        case 100:       //***Add Web Catalog Columns to tblMSkus
                            // Adds two nullable text columns. Existing rows hold NULL in them,
                            // because no data step follows for this version.
                            m_strSQL = "ALTER TABLE tblMSkus ADD WeyerhaeuserSku NVARCHAR(50), WeyerhaeuserDescription NVARCHAR(250)";
                            // A false result means ExecuteNonQuery2 has already shown the
                            // SqlCeException. Here the version and the statement letter within the
                            // step go to the log before the method stops.
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            //*
                            intVersion = 110;
                            // Marks that at least one step ran. Only then is the new version
                            // written to tblSystem after the loop.
                            b_DbUpdated = true;
                            break;
                        case 110:       //***Add Sales Order Estimator Matching Skus.
                            // Two tables are created in separate statements. If the second fails,
                            // the first already exists when the upgrade is retried from this
                            // version.
                            m_strSQL = "CREATE TABLE tblProducts_SO(ID SMALLINT, SOsku NVARCHAR(50))";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            m_strSQL = "CREATE TABLE tblMSkus_SO(ProductID SMALLINT, ThirdPartyApp NVARCHAR(50), ThirdPartySku NVARCHAR(50))";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(B)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            intVersion = 120;
                            b_DbUpdated = true;
                            break;
                        case 120:       //***Add Twenty20 Columns to tblMSkus
                            // Same pattern as the first step: two nullable columns on tblMSkus
                            // with no values written.
                            m_strSQL = "ALTER TABLE tblMSkus ADD Twenty20Sku NVARCHAR(50), Twenty20Description NVARCHAR(250)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            intVersion = 130;
                            b_DbUpdated = true;
                            break;
                        case 130:       //***Add PriceLevelFactorValues table.
                            // The new table starts empty. UpdateTableRecords(130) fills it right
                            // after, so the column order declared here matters to that insert.
                            m_strSQL = "CREATE TABLE tblPriceLevelFactorValues(UID SMALLINT, Name NVARCHAR(25), FactorValue FLOAT)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            // The data step receives the same version number as the schema step.
                            // UpdateTableRecords has cases for 130, 140, 170, 190, 220, 230, 250,
                            // 260 and 350, the versions that call it here. A version without a
                            // case there returns true without changing any data.
                            if (!UpdateTableRecords(intVersion, objPanel1)) {
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(B)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            //
                            intVersion = 140;
                            b_DbUpdated = true;
                            break;
                        case 140:       //***Add StockItemYN field to Products table
                            // The new bit column is set to 1 for every product by
                            // UpdateTableRecords(140) in the next statement.
                            m_strSQL = "ALTER TABLE tblProducts ADD StockItemYN BIT";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            if (!UpdateTableRecords(intVersion, objPanel1)) {
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(B)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            //
                            intVersion = 150;
                            b_DbUpdated = true;
                            break;
                        case 150:       //***Add State and County Tax Rates
                            // Builds state and county tax-rate tables and then adds a county name
                            // column to tblCustomer. No rows are loaded into the new tables here.
                            m_strSQL = "CREATE TABLE tblStates(UID BIGINT, Ticker NVARCHAR(5), Name NVARCHAR(100), TaxRate FLOAT)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            //
                            m_strSQL = "CREATE TABLE tblStateCounties(UID BIGINT, StateID BIGINT, Name NVARCHAR(100), TaxRate FLOAT)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(B)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            //
                            m_strSQL = "ALTER TABLE tblCustomer ADD StateCounty NVARCHAR(100)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(C)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            //
                            intVersion = 160;
                            b_DbUpdated = true;
                            break;
                        case 160:       //***Add Kit tables
                            // The tblKitProducts created here is dropped and rebuilt with more
                            // columns by the next step. A database that passes through 160 and 170
                            // in one run ends with the 170 layout.
                            m_strSQL = "CREATE TABLE tblKits(UID BIGINT, Name NVARCHAR(100), IdentifyingSku NVARCHAR(250))";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            //*
                            m_strSQL = "CREATE TABLE tblKitProducts(KitID BIGINT, Sku NVARCHAR(50), Qty FLOAT)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(B)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            intVersion = 170;
                            b_DbUpdated = true;
                            break;
                        case 170:       //***Add Kit tables
                            // Dropping discards any rows in the table created at 160. The rebuilt
                            // table at statement (F) starts empty.
                            m_strSQL = "DROP TABLE tblKitProducts";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            m_strSQL = "CREATE TABLE tblFinishes(UID SMALLINT, Name NVARCHAR(100))";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(B)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            m_strSQL = "CREATE TABLE tblStyles(UID SMALLINT, Name NVARCHAR(100))";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(C)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            // The new UID column of tblCategories is filled from OrderID by
                            // UpdateTableRecords(170) at the end of this step, after statements
                            // (A) to (F) have all succeeded.
                            m_strSQL = "ALTER TABLE tblCategories ADD UID SMALLINT";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(D)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            // Extends tblKits, created at 160. The SMALLINT StyleID and FinishID
                            // columns match the SMALLINT UIDs of the style and finish tables
                            // created just above.
                            m_strSQL = "ALTER TABLE tblKits ADD KitType NVARCHAR(100), StyleID SMALLINT, FinishID SMALLINT, KitCncPath NVARCHAR(250)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(E)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            // Recreates tblKitProducts with its wider layout. Statement (E) ran
                            // first, so tblKits already has its new columns when this table
                            // appears.
                            m_strSQL = "CREATE TABLE tblKitProducts(KitID BIGINT, CategoryKitID BIGINT, KitYN BIT, Sku NVARCHAR(100), Qty FLOAT, AppRate FLOAT, StyleID SMALLINT, FinishID SMALLINT)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(F)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            //*
                            if (!UpdateTableRecords(intVersion, objPanel1)) {
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(G)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            intVersion = 180;
                            b_DbUpdated = true;
                            break;
                        case 180:       //***Add Part Lists
                            m_strSQL = "CREATE TABLE tblKitPartGroups(UID SMALLINT, Name NVARCHAR(100))";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            //*
                            m_strSQL = "CREATE TABLE tblKitParts(UID SMALLINT, PartGroupID SMALLINT, PartSku NVARCHAR(100), Description NVARCHAR(100), ExportYN BIT)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(B)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            intVersion = 190;
                            b_DbUpdated = true;
                            break;
                        case 190:       //***Kit Parameters
                            // tblFinishes was created at 170. UpdateTableRecords(190) then sets
                            // both new flags to 1 for rows whose UID is above 0.
                            m_strSQL = "ALTER TABLE tblFinishes ADD DoorFinishYN BIT, CabinetFinishYN BIT";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            if (!UpdateTableRecords(intVersion, objPanel1)) {
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(B)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            //
                            intVersion = 200;
                            b_DbUpdated = true;
                            break;
                        case 200:       //***Add WebDownloadLOG
                            // All six columns are nullable, and the download date is stored as
                            // text rather than as a date type.
                            m_strSQL = "CREATE TABLE tblWebDownloadLOG(DownloadDate NVARCHAR(100), Estimator NVARCHAR(100), WebAcct NVARCHAR(100), FileName NVARCHAR(100), TakeoffName NVARCHAR(100), TakeoffID BIGINT)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            intVersion = 210;
                            b_DbUpdated = true;
                            break;
                        case 210:       //***Add MSP to MSKU
                            m_strSQL = "ALTER TABLE tblMSkus ADD MspSku NVARCHAR(100), MspDescription NVARCHAR(250)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            intVersion = 220;
                            b_DbUpdated = true;
                            break;
                        case 220:       //***Add Kit Ht and Width
                            // Four new SMALLINT size columns on tblKits. UpdateTableRecords(220)
                            // then sets all four to 0 for kits whose UID is above 0.
                            m_strSQL = "ALTER TABLE tblKits ADD Ht SMALLINT, Ht16 SMALLINT, Width SMALLINT, Width16 SMALLINT";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            if (!UpdateTableRecords(intVersion, objPanel1)) {
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(B)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            intVersion = 230;
                            b_DbUpdated = true;
                            break;
                        case 230:       //***Add Kit Complete flag
                            // UpdateTableRecords(230) then sets the new flag to 1 for every
                            // existing kit whose UID is above 0.
                            m_strSQL = "ALTER TABLE tblKits ADD KitCompleteYN BIT";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            if (!UpdateTableRecords(intVersion, objPanel1)) {
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(B)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            intVersion = 240;
                            b_DbUpdated = true;
                            break;
                        case 240:       //***Add PESKU and PEDescrip
                            m_strSQL = "ALTER TABLE tblMSkus ADD PeSku NVARCHAR(50), PeDescription NVARCHAR(250)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            intVersion = 250;
                            b_DbUpdated = true;
                            break;
                        case 250:       //***Add Dimensions to tblProducts
                            // Seven new SMALLINT dimension columns. UpdateTableRecords(250) zeroes
                            // them only for products whose Sku is not empty.
                            m_strSQL = "ALTER TABLE tblProducts ADD LengthFt SMALLINT, LengthIn SMALLINT, LengthX16 SMALLINT, ThicknessIn SMALLINT, ThicknessX16 SMALLINT, WidthIn SMALLINT, WidthX16 SMALLINT";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            if (!UpdateTableRecords(intVersion, objPanel1)) {
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(B)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);                           //* Write Entry into Error Log
                                return false;
                            }//endIf
                            intVersion = 260;
                            b_DbUpdated = true;
                            break;
                        case 260:       //***Door Construction Method
                            // Two tables are extended in one step. UpdateTableRecords(260) then
                            // zeroes the new numeric columns and blanks DoorConstructionMethod.
                            m_strSQL = "ALTER TABLE tblKits ADD PanelClearance FLOAT, TopRailWidth FLOAT, BtmRailWidth FLOAT, StileWidth FLOAT, TenonDepth FLOAT, DoorConstructionMethod NVARCHAR(50)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            // tblKitProducts here is the layout rebuilt at 170, so this column is
                            // added to that version of the table.
                            m_strSQL = "ALTER TABLE tblKitProducts ADD Waste SMALLINT";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(B)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            if (!UpdateTableRecords(intVersion, objPanel1)) {
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(C)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            intVersion = 270;
                            b_DbUpdated = true;
                            break;
                        case 270:       //***Add Take Off / Margin Calculator - tblFinalListings
                            m_strSQL = "CREATE TABLE tblFinalListings(UID SMALLINT, Type NVARCHAR(100), Name NVARCHAR(100), EnabledYN BIT, Target NVARCHAR(250))";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            intVersion = 280;
                            b_DbUpdated = true;
                            break;
                        case 280:       //***Add tblKitPaintStainCoverage
                            // KitID is SMALLINT here, while tblKits.UID was created as BIGINT at
                            // 160. Both types are kept as declared.
                            m_strSQL = "CREATE TABLE tblKitPaintStainCoverage(UID BIGINT, KitID SMALLINT, Sku NVARCHAR(50), MinSize FLOAT, MaxSize FLOAT, Coverage FLOAT, CoverageUnit NVARCHAR(25))";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            intVersion = 290;
                            b_DbUpdated = true;
                            break;
                        case 290:       //***tblKitDoorRates
                            m_strSQL = "CREATE TABLE tblKitDoorRates(UID BIGINT, KitID SMALLINT, MinSize FLOAT, MaxSize FLOAT, Assembly FLOAT, CNC FLOAT, Painting FLOAT, Sanding FLOAT)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            intVersion = 300;
                            b_DbUpdated = true;
                            break;
                        case 300:       //***tblImportExtraProducts
                            m_strSQL = "CREATE TABLE tblImportExtraProducts(UID BIGINT, AppName NVARCHAR(100), Sku NVARCHAR(50), Qty FLOAT)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            intVersion = 310;
                            b_DbUpdated = true;
                            break;
                        case 310:       //***Add MSP Products
                            m_strSQL = "CREATE TABLE tblMspProducts(Sku NVARCHAR(50), Description NVARCHAR(250), Unit NVARCHAR(25))";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            intVersion = 320;
                            b_DbUpdated = true;
                            break;
                        case 320:       //***Customize dBase
                            // Creates an empty settings table. Nothing in this class writes rows
                            // to it or reads it.
                            m_strSQL = "CREATE TABLE tblSqlParameters(UID SMALLINT, AppName NVARCHAR(100), ServerName NVARCHAR(100), DatabaseName NVARCHAR(100), LoginName NVARCHAR(100), LoginPswrd NVARCHAR(100), WindowsAuthenticationYN BIT, ExpressYN BIT)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            intVersion = 330;
                            b_DbUpdated = true;
                            break;
                        case 330:       //***PriceLevelID to BIGINT.
                            // Unlike the other steps, this changes the type of an existing column
                            // instead of adding one. tblProductPrices is not created anywhere in
                            // this class.
                            m_strSQL = "ALTER TABLE tblProductPrices ALTER COLUMN PriceLevelID BIGINT";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            intVersion = 340;
                            b_DbUpdated = true;
                            break;
                        case 340:       //***KitPartUsage to tblKitparts.
                            m_strSQL = "ALTER TABLE tblKitParts ADD Usage NVARCHAR(50)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            intVersion = 350;
                            b_DbUpdated = true;
                            break;
                        case 350:       //***Add Supplier Sku and Name to tblProducts, include MfgSku to SupplierSku crosslist.
                            // Three text columns are added, then a mapping table is created.
                            // UpdateTableRecords(350) then sets the new tblProducts columns to
                            // empty strings instead of NULL.
                            m_strSQL = "ALTER TABLE tblProducts ADD SupplierSku NVARCHAR(50), SupplierName NVARCHAR(100), SecondaryCategory NVARCHAR(100)";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            //
                            m_strSQL = "CREATE TABLE tblMfgToSupplierSkus(MfgSku NVARCHAR(50), MfgName NVARCHAR(100), SupplierSku NVARCHAR(50))";
                            if (!ExecuteNonQuery2(m_strSQL)) {
                                //Update Failed.
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(A)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            //
                            if (!UpdateTableRecords(intVersion, objPanel1)) {
                                m_strMsg = "dbase Update Error to Version: " + intVersion + "(C)";
                                objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                                return false;
                            }//endIf
                            // 360 equals CURRENT_DB_VERSION in hundredths, which ends the loop. A
                            // further step would be a case 360 together with a higher constant.
                            intVersion = 360;
                            b_DbUpdated = true;
                            break;
                        // Reached for any version the chain does not cover, such as -100 from an
                        // unreadable DBversion, 205 from 2.05, or anything below 100. Only a log
                        // entry is written, and false is returned.
                        default:        //***Unknown version, no update step available.
                            m_strMsg = "dbase Update Error, no update step for Version: " + intVersion;
                            objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                            return false;

                    }//endSwitch                    
                }//endWhile
                //------------------------------
                // Populate and Writ eout New Structure Version to DB.
                if (b_DbUpdated) {
                    intstep = -1;
                    // Converts back from hundredths: 360 / 100.0 gives 3.6.
                    double dblDbNewVersion = intVersion / 100.0;
                    //
                    m_strSQL = "UPDATE tblSystem SET ";
                    // The value is written without quotes, using the invariant culture's format of
                    // the double. UPDATE has no WHERE clause, so every row in tblSystem gets the
                    // new version.
                    m_strSQL += "DBversion = " + dblDbNewVersion.ToString(System.Globalization.CultureInfo.InvariantCulture);       //intVersion
                    // ExecuteNonQuery returns the number of rows changed, or -1 after a
                    // SqlCeException. The success message is therefore logged only when tblSystem
                    // holds exactly one row.
                    intstep = ExecuteNonQuery(m_strSQL);
                    //*
                    if (intstep == 1)
                        m_strMsg = "Database successfully updated to Version: " + dblDbNewVersion;
                    else
                        m_strMsg = "Database updated but Error updating Version to: " + dblDbNewVersion;
                    // The method returns true even when the version write reported a problem,
                    // because every schema step itself succeeded.
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "US", false);
                }//endIf
                //------------------------------
                //Success
                return true;
            } catch (System.Exception ex) {
                // The message includes the hundredths value reached, for example 'Error updating
                // version: 170', which shows which step was running when the exception occurred.
                m_strMsg = ex.Message + "\nError updating version: " + intVersion;
                objMsg.displayMessage(m_strMsg,
                                      CLASS_TITLE + ":" + "US", true, true);
                return false;
            }//endTry
        }//endFunction
        // Ad-hoc Database Changes - Do not Delete or Rem out this subroutine   
        //********************************
        private bool UpdateTableRecords(int iCurrentVersion, System.Windows.Forms.StatusBarPanel objPanel1) {
            //********************************
            int i = 1;
            int intOrderID = 0;
            string strTable = "";
            string strKey = "";
            //
            try {
                // Fills rows for columns or tables added by the schema step of the same version.
                // The method returns false only when PopulateArray1D fails or an exception reaches
                // the catch block. A statement that fails inside ExecuteNonQuery is shown there,
                // and the method still carries on and returns true.
                int iArg = iCurrentVersion;
                switch (iArg) {
                    case 350:       //Set SupplierSku and Supplier name to blank
                        strTable = "tblProducts";
                        m_strSQL = "UPDATE " + strTable + " SET ";
                        m_strSQL += "SupplierSku = '' , ";
                        m_strSQL += "SupplierName = '' , ";
                        m_strSQL += "SecondaryCategory = '' ";
                        // There is no WHERE clause, so every product row gets empty strings in the
                        // three new columns.
                        ExecuteNonQuery(m_strSQL);
                        break;
                    case 260:       //Set  Door Construction Method Parameters
                        strTable = "tblKits";
                        m_strSQL = "UPDATE " + strTable + " SET ";
                        m_strSQL += "PanelClearance = 0, ";
                        m_strSQL += "TopRailWidth = 0, ";
                        m_strSQL += "BtmRailWidth = 0, ";
                        m_strSQL += "StileWidth = 0, ";
                        m_strSQL += "TenonDepth = 0, ";
                        m_strSQL += "DoorConstructionMethod = '' ";
                        // Only kits with UID above 0 are set. Rows whose UID is zero, negative or
                        // NULL keep NULL in the new columns.
                        m_strSQL += "WHERE UID > 0";
                        ExecuteNonQuery(m_strSQL);
                        //
                        strTable = "tblKitProducts";
                        m_strSQL = "UPDATE " + strTable + " SET ";
                        m_strSQL += "Waste = 0 ";
                        // Same rule for kit products: only rows with KitID above 0 get Waste = 0.
                        m_strSQL += "WHERE KitID > 0";
                        ExecuteNonQuery(m_strSQL);
                        break;
                    case 250:       //Set Product Dimensions
                        strTable = "tblProducts";
                        m_strSQL = "UPDATE " + strTable + " SET ";
                        m_strSQL += "LengthFt = 0, ";
                        m_strSQL += "LengthIn = 0, ";
                        m_strSQL += "LengthX16 = 0, ";
                        m_strSQL += "ThicknessIn = 0, ";
                        m_strSQL += "ThicknessX16 = 0, ";
                        m_strSQL += "WidthIn = 0, ";
                        m_strSQL += "WidthX16 = 0 ";
                        // Rows whose Sku is empty keep NULL dimensions. So do rows whose Sku is
                        // NULL, since a comparison with NULL is never true.
                        m_strSQL += "WHERE Sku != ''";
                        ExecuteNonQuery(m_strSQL);
                        break;
                    //
                    case 230:       //Set Existing Kits as complied/assembled.
                        strTable = "tblKits";
                        m_strSQL = "UPDATE " + strTable + " SET ";
                        m_strSQL += "KitCompleteYN = 1 ";
                        // Rows without a positive UID keep NULL in KitCompleteYN.
                        m_strSQL += "WHERE UID > 0";
                        ExecuteNonQuery(m_strSQL);
                        break;
                    //
                    case 220:       //Set Kit Ht and Width.
                        strTable = "tblKits";
                        m_strSQL = "UPDATE " + strTable + " SET ";
                        m_strSQL += "Ht = 0, ";
                        m_strSQL += "Ht16 = 0, ";
                        m_strSQL += "Width = 0, ";
                        m_strSQL += "Width16 = 0 ";
                        m_strSQL += "WHERE UID > 0";
                        ExecuteNonQuery(m_strSQL);
                        break;
                    //
                    case 190:       //Set FinishOptionYNs for BT and CT
                        strTable = "tblFinishes";
                        m_strSQL = "UPDATE " + strTable + " SET ";
                        m_strSQL += "DoorFinishYN = 1, ";
                        m_strSQL += "CabinetFinishYN = 1 ";
                        // Both flags become 1 for each finish with a positive UID, so existing
                        // finishes count for both doors and cabinets.
                        m_strSQL += "WHERE UID > 0";
                        ExecuteNonQuery(m_strSQL);
                        break;
                    case 170:       //Set Category UIDs to OrderIDs.
                        strTable = "tblCategories";
                        // All OrderID values are loaded first, then each is written back as its
                        // own row's UID. For OrderIDs 1, 2 and 5, three UPDATEs set UID to 1, 2
                        // and 5 on the matching rows. Rows sharing an OrderID all receive the same
                        // UID.
                        System.Collections.ArrayList objListOrderID = new System.Collections.ArrayList();
                        m_strSQL = "SELECT OrderID FROM " + strTable;
                        if (!PopulateArray1D(m_strSQL, objListOrderID)) {
                            return false;
                        }//endIf
                        foreach (object intEach in objListOrderID) {
                            // Unboxing to int needs OrderID stored as a 4-byte integer column. Any
                            // other type throws InvalidCastException, which the catch block turns
                            // into a false return.
                            intOrderID = (int)intEach;
                            m_strSQL = "UPDATE " + strTable + " SET";
                            m_strSQL += " UID = " + intOrderID;
                            m_strSQL += " WHERE OrderID = " + intOrderID;
                            ExecuteNonQuery(m_strSQL);
                        }//endFor1                       
                        break;
                    case 140:       //Change all current Products to Stock items.
                        //They will be updated by the user if necessary.
                        strTable = "tblProducts";
                        m_strSQL = "UPDATE " + strTable + " SET ";
                        m_strSQL += "StockItemYN = 1";
                        // There is no WHERE clause, so every product becomes a stock item.
                        ExecuteNonQuery(m_strSQL);
                        break;
                    case 130:       //Set tblPriceLevelFactorValues
                        strTable = "tblPriceLevelFactorValues";
                        // Runs for i = 1 to 5 and inserts (1, 'PL1', 0) through (5, 'PL5', 0). The
                        // positional VALUES list relies on the column order UID, Name, FactorValue
                        // created at step 130.
                        for (i = 1; i < 6; i++) {
                            strKey = "PL" + i;
                            m_strSQL = "INSERT INTO " + strTable;
                            m_strSQL += " VALUES (";
                            m_strSQL += i + ", ";
                            m_strSQL += "'" + strKey + "', ";
                            m_strSQL += "0";
                            m_strSQL += ")";
                            ExecuteNonQuery(m_strSQL);
                        }//endFor1                       
                        break;
                    //
                }//endSwitch
                //Success.
                return true;
            } catch (System.Exception ex) {
                objMsg.displayMessage(ex.Message,
                                      CLASS_TITLE + ":" + "UTR", true, true);
                return false;
            }//endTry
        }//endSub
        #endregion

        #region Public functions & subs
        //********************************
        /// <summary>
        /// Returns the number of records from the SELECT COUNT query contatined in strSQL. Use: SELECT Count(*) FROM Table otherwise a false zero will be returned
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public int CountTableRecords(string strSQL) {                   //tables
            //********************************
            int intResult = 0;
            string m_strConnectString = "";
            // Runs strSQL as a scalar query on its own connection and unboxes the first column of
            // the first row to int. A null result, which ExecuteScalar gives when no row comes
            // back, leaves 0. A SqlCeException is shown with the connection string and also yields
            // 0.
            try {
                //Set the connections string.
                m_strConnectString = SetConnectionString();

                using (System.Data.SqlServerCe.SqlCeConnection conn = new System.Data.SqlServerCe.SqlCeConnection()) {
                    conn.ConnectionString = m_strConnectString;
                    conn.Open();
                    System.Data.SqlServerCe.SqlCeCommand acdCommand = new
                                    System.Data.SqlServerCe.SqlCeCommand(strSQL, conn);
                    object objResult = acdCommand.ExecuteScalar();
                    if (objResult != null)
                        intResult = (int)objResult;
                    conn.Close();
                    conn.Dispose();
                }//endUsing - Dispose properly
            } catch (System.Data.SqlServerCe.SqlCeException ex) {
                m_strMsg = ex.Message + " ConnetString = " + m_strConnectString;
                objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":" + "TRC", true, true);
            }//endTry
            return intResult;
        }//endFunction
        //********************************
        public int ExecuteNonQuery(string strSQL) {
            //********************************
            int iResult = -1;
            string m_strConnectString = "";
            System.Data.SqlClient.SqlTransaction objSqlTransaction = null;
            System.Data.SqlServerCe.SqlCeTransaction objSqlCeTransaction = null;
            // Runs one statement inside its own transaction and returns the affected row count, or
            // -1 after a SqlCeException. The outer finally disposes the transaction that was
            // begun, whether the inner block succeeded or not.
            try {
                try {
                    //Set the connections string.
                    m_strConnectString = SetConnectionString();
                    // Creating a SqlConnection object.
                    using (System.Data.SqlServerCe.SqlCeConnection myConnection = new System.Data.SqlServerCe.SqlCeConnection()) {
                        // Setting the ConnectionString to open the SQL Server Ce connection.
                        myConnection.ConnectionString = m_strConnectString;
                        myConnection.Open();
                        //Create a Command Object
                        System.Data.SqlServerCe.SqlCeCommand cmd = myConnection.CreateCommand();
                        // Set the SQL String to Insert the data
                        cmd.CommandText = strSQL;
                        // The transaction begins after the command text is set but before
                        // execution. Commit runs only if ExecuteNonQuery returns without throwing,
                        // so a failing statement is never committed.
                        objSqlCeTransaction = myConnection.BeginTransaction();
                        cmd.Connection = myConnection;
                        cmd.Transaction = objSqlCeTransaction;
                        // The Execute Non Query is used to handle SQL that does not return 
                        //  results so all INSERT, UPDATE and DELETE SQL are used here.
                        iResult = cmd.ExecuteNonQuery();
                        objSqlCeTransaction.Commit();
                        myConnection.Close();
                        myConnection.Dispose();
                    }//endUsing - Dispose properly.
                } catch (System.Data.SqlServerCe.SqlCeException ex) {
                    m_strMsg = ex.Message + " ConnetString = " + m_strConnectString;
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":" + "ENQ", true, true);
                    // The error is shown first, then a rollback is attempted. A rollback failure
                    // gets its own message and leaves the return value at -1.
                    try {
                        if (objSqlTransaction != null) {
                            objSqlTransaction.Rollback();
                        }//endIf
                        if (objSqlCeTransaction != null) {
                            objSqlCeTransaction.Rollback();
                        }
                    } catch (System.Data.SqlServerCe.SqlCeException sqlEx) {
                        m_strMsg = sqlEx.Message + ". Unable to Rollback changes !";
                        objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":" + "ENQ", true, true);
                    }//endTry
                }//endTry
            } finally {
                if (objSqlTransaction != null) {
                    objSqlTransaction.Dispose();
                }//endIf
                // Exceptions other than SqlCeException are not caught here. They leave the method
                // once this finally block has disposed the transaction.
                if (objSqlCeTransaction != null) {
                    objSqlCeTransaction.Dispose();
                }//endIf
            }//endTry
            return iResult;
        }//endFunction
        //********************************
        public object db_ExecuteScaler(string strSQL) {
            //********************************
            object obj = null;
            string m_strConnectString = "";
            // Returns the first column of the first row as an object. The result is null when no
            // row comes back, DBNull when that value is NULL, and null after a SqlCeException,
            // which is shown to the user.
            try {
                //Set the connections string.
                m_strConnectString = SetConnectionString();

                using (System.Data.SqlServerCe.SqlCeConnection conn = new System.Data.SqlServerCe.SqlCeConnection()) {
                    conn.ConnectionString = m_strConnectString;
                    conn.Open();
                    System.Data.SqlServerCe.SqlCeCommand cmd = conn.CreateCommand();
                    cmd.CommandText = strSQL;
                    obj = cmd.ExecuteScalar();
                    conn.Close();
                    conn.Dispose();
                }//endUsing - Dispose properly
            } catch (System.Data.SqlServerCe.SqlCeException ex) {
                objMsg.displayMessage(ex.Message,
                                      CLASS_TITLE + ":" + "ES", true, true);
            }//endTry
            return obj;
        }//endFunction
        //******************************** 
        //Returns a value if in TblSystem version
        public object GetValue(string strSQL) {
            //********************************
            object objReturned = null;
            string m_strConnectString = "";
            // Reads every row and keeps the first column of the last one, so for a single-row
            // table such as tblSystem it returns that row's value. With no rows, or after a
            // SqlCeException, it returns null; a NULL column comes back as DBNull.
            try {
                //Set the connections string.
                m_strConnectString = SetConnectionString();
                using (System.Data.SqlServerCe.SqlCeConnection conn = new System.Data.SqlServerCe.SqlCeConnection()) {
                    conn.ConnectionString = m_strConnectString;
                    conn.Open();

                    System.Data.SqlServerCe.SqlCeCommand cmd = conn.CreateCommand();
                    cmd.CommandText = strSQL;
                    System.Data.SqlServerCe.SqlCeDataReader objReader = cmd.ExecuteReader();
                    while (objReader.Read()) {
                        objReturned = objReader.GetValue(0);
                    }//endWhile

                    objReader.Close();
                    conn.Close();
                    conn.Dispose();
                }//endUsing - Dispose properly
            } catch (System.Data.SqlServerCe.SqlCeException ex) {
                m_strMsg = ex.Message + " ConnetString = " + m_strConnectString;
                objMsg.displayMessage(m_strMsg,
                                      CLASS_TITLE + ":" + "GV", true, true);
            }//endTry
            return objReturned;
        }//endFunction
        //********************************
        //Loads Dbase from Network Path
        public bool LoadDB(string strDbaseFullPath) {
            //********************************
            string strPathName = "";
            // Copies the file at strDbaseFullPath over the configured database file, overwriting
            // it. No backup is made first. A missing source or any other exception shows a message
            // and returns false.
            try {
                //Location of Sqlce Database file.
                strPathName = GetRegistryPathName(3);
                // GetRegistryPathName(3) already falls back to defaults. This branch is reached
                // only when it returned an empty string after an internal exception.
                if (string.IsNullOrEmpty(strPathName))
                {
                    strPathName = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\QG.sdf";
                }//endIfe
                //*
                System.IO.File.Copy(strDbaseFullPath, strPathName, true);
                return true;
            } catch (System.Exception ex) {
                objMsg.displayMessage(ex.Message,
                                      CLASS_TITLE + ":" + "LDB", true, true);
                return false;
            }//endTry
        }//endFunction
        //********************************
        public bool PopulateTable(string strSQL, string strTable, System.Data.DataSet dsData) {
            //********************************
            string m_strConnectString = "";
            // Fills dsData through a SqlCeDataAdapter, putting the rows in a DataTable named
            // strTable. The table is created if the DataSet has none by that name and added to if
            // it exists. Returns true on success; a SqlCeException shows a message and returns
            // false.
            try {
                //Set the connections string.
                m_strConnectString = SetConnectionString();

                // Creating SqlConnection object
                using (System.Data.SqlServerCe.SqlCeConnection myConnection = new System.Data.SqlServerCe.SqlCeConnection()) {
                    myConnection.ConnectionString = m_strConnectString;
                    myConnection.Open();

                    //Assign SQL Statement and define connectionobject
                    System.Data.SqlServerCe.SqlCeDataAdapter myDataAdapter =
                                            new System.Data.SqlServerCe.SqlCeDataAdapter(strSQL, myConnection);
                    //Recordset is sen to the dataset.
                    myDataAdapter.Fill(dsData, strTable);
                    myDataAdapter.Dispose();
                    //
                    myConnection.Close();
                    myConnection.Dispose();
                }//endUsing - Dispose properly
                return true;
            } catch (System.Data.SqlServerCe.SqlCeException ex) {
                m_strMsg = ex.Message + " ConnetString = " + m_strConnectString;
                objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":" + "PT", true, true);
                return false;
            }//endTry
        }//endFunction
        //********************************
        // Takes first value in list.
        public bool PopulateArray1D(string strSQL, System.Collections.ArrayList objAL) {
            //********************************
            string m_strConnectString = "";
            // Appends the first column of every row to objAL in reader order. The list is not
            // cleared, so repeated calls accumulate values. A null list throws
            // NullReferenceException on the first row, and that exception is not caught here.
            try {
                //Set the connections string.
                m_strConnectString = SetConnectionString();
                using (System.Data.SqlServerCe.SqlCeConnection conn = new System.Data.SqlServerCe.SqlCeConnection()) {
                    conn.ConnectionString = m_strConnectString;
                    conn.Open();
                    System.Data.SqlServerCe.SqlCeCommand cmd = conn.CreateCommand();
                    cmd.CommandText = strSQL;
                    System.Data.SqlServerCe.SqlCeDataReader objReader = cmd.ExecuteReader();

                    while (objReader.Read()) {
                        objAL.Add(objReader.GetValue(0));       //Take the First value in the List
                    }//endWhile
                    objReader.Close();
                    conn.Close();
                    conn.Dispose();
                }//endUsing - Dispose properly
                return true;
            } catch (System.Data.SqlServerCe.SqlCeException ex) {
                m_strMsg = ex.Message + " ConnetString = " + m_strConnectString;
                objMsg.displayMessage(m_strMsg,
                                      CLASS_TITLE + ":" + "PA1D", true, true);
                return false;
            }//endTry
        }//endFunction
        //********************************
        public int TestForRecord(string strSQL) {
            //********************************
            int intReturned = -1;
            string m_strConnectString = "";
            // Returns the scalar result unboxed to int: 0 when no row comes back, the value itself
            // otherwise, and -1 after a SqlCeException. That exception is shown with false as the
            // last displayMessage argument, unlike the other methods here.
            try {
                //Set the connections string.
                m_strConnectString = SetConnectionString();
                using (System.Data.SqlServerCe.SqlCeConnection conn = new System.Data.SqlServerCe.SqlCeConnection()) {
                    conn.ConnectionString = m_strConnectString;
                    conn.Open();

                    System.Data.SqlServerCe.SqlCeCommand cmd = conn.CreateCommand();
                    cmd.CommandText = strSQL;
                    object objResult = cmd.ExecuteScalar();
                    if (objResult == null) {
                        intReturned = 0;
                    } else {
                        // The query must yield an int, as COUNT(*) does. Any other type throws
                        // InvalidCastException, which escapes this method because only
                        // SqlCeException is caught.
                        intReturned = (int)objResult;
                    }//endIf 
                    conn.Close();
                    conn.Dispose();
                }//endUsing - Dispose properly
            } catch (System.Data.SqlServerCe.SqlCeException ex) {
                m_strMsg = ex.Message + " ConnetString = " + m_strConnectString;
                objMsg.displayMessage(m_strMsg,
                                      CLASS_TITLE + ":" + "Confirm", true, false);
            }//endTry
            return intReturned;
        }//endFunction
        //********************************
        /// <summary>
        /// Evaluates if dbase is of a minimum acceptable version.
        /// If it is older bumps it up to the new structure.
        /// </summary>
        /// <returns></returns>
        public bool ValidateDbase(System.Windows.Forms.StatusBarPanel objPanel1) {
            //********************************
            bool boolCurrenVersionFound = false;
            // -1.0 marks a version that could not be read. It is below any real version, so it
            // always leads into UpdateStructure.
            double dblCurrentDbaseVersion = -1.0;
            string strSQL = "";
            // Returns false when the database file is absent, when the upgrade fails, or when any
            // exception occurs. Returns true when the stored version is already at or above
            // CURRENT_DB_VERSION, or when the upgrade succeeded.
            try {
                //Does the Database exist ?
                string strPathName = GetRegistryPathName(3);
                if (System.IO.File.Exists(strPathName)) {
                    strSQL = "SELECT DBversion FROM tblSystem";
                    object objReturned = GetValue(strSQL);
                    // DBNull from a NULL column and null from an empty tblSystem are both treated
                    // as an unreadable version.
                    if (System.DBNull.Value.Equals(objReturned) || objReturned == null) {
                        dblCurrentDbaseVersion = -1.0;
                    } else {
                        // Unboxing to double needs DBversion stored as a FLOAT column. A different
                        // stored type throws InvalidCastException, caught below, and the method
                        // then returns false.
                        dblCurrentDbaseVersion = (double)objReturned;
                    }//endIf
                } else {
                    return false;
                }//endIf
                //
                if (dblCurrentDbaseVersion < CURRENT_DB_VERSION) {
                    // With -1.0, the user sees the out-of-date notice, a backup named
                    // 'QG_Vrs-1.sdf' is attempted, and the default branch returns false, so this
                    // method returns false.
                    if (UpdateStructure(dblCurrentDbaseVersion, objPanel1)) {
                        boolCurrenVersionFound = true;
                    }//endIf
                } else {
                    boolCurrenVersionFound = true;
                }//endIf
            } catch (System.Exception ex) {
                objMsg.displayMessage(ex.Message,
                                      CLASS_TITLE + ":" + "VDB", true, true);
            }//endTry
            return boolCurrenVersionFound;
        }//endFunction
        //********************************
        #endregion
    }//endClass
}//endNameSpace 
