/*
 * Provides database access for several companion applications. SET_CONNECTION_STRING chooses a
 * connection string by app name and stores it in m_strDbaseConnectionString. Every query method
 * then reads that field and opens its own short-lived connection with it. ACCESS_ methods use
 * OleDb (Jet), SQLCE_ methods use SqlServerCe, and SQLSERVER_PopulateTable uses SqlClient, so the
 * string must be of the matching kind before they are called. VALIDATE builds a database file path
 * from registry values read through clsRegistry, and BACKUP and RESTORE work on such a file path.
 * Caught errors go through clsMessaging, and failure is signalled by a null, -1, false or empty
 * return.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;

namespace LorvaFen
{
    public class clsDB
    {
        private const string CLASS_TITLE = "C_DB";
        /// <summary>
        /// Holds the text of the last message built for logging; it is set just before
        /// writeMessageToFile in the rollback and validation paths.
        /// </summary>
        protected string m_strMsg;
        /// <summary>
        /// Set only by SET_CONNECTION_STRING and null until that runs. Every query method reads it
        /// when opening its connection.
        /// </summary>
        protected string m_strDbaseConnectionString;

        /// <summary>
        /// Every caught error in this class is reported through this helper, either shown with
        /// displayMessage or logged with writeMessageToFile.
        /// </summary>
        protected clsMessaging objMsg;

        public clsDB()
        {
            this.objMsg = new clsMessaging();
        }

        /// <summary>
        /// Read-only view of the string last built by SET_CONNECTION_STRING; it has no setter.
        /// </summary>
        public string strConnection
        {
            get
            {
                return this.m_strDbaseConnectionString;
            }
        }

        private bool IsExpressInstalled()
        {
            // Determine if SQL server version readily available on PC.
            // Return "true" if edition is MSDE (a.k.a. "Express") otherwise "false."

            RegistryKey edition;
            string[] objectInstances;

            try
            {
                // Opened read-only. A missing key means no SQL Server entries in the registry, so
                // the method answers false.
                using (RegistryKey rkSQL = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server\", false))
                {
                    if (rkSQL == null)
                        return false;

                    objectInstances = rkSQL.GetSubKeyNames();

                    if (objectInstances.Length == 0)
                        return false;

                    foreach (string availableObject in objectInstances)
                    {
                        // Only subkeys whose names start with "MSSQL." are inspected as instances.
                        // The first one whose Setup edition reads "Express Edition" returns true
                        // at once.
                        if (availableObject.StartsWith("MSSQL."))
                        {
                            using (edition = rkSQL.OpenSubKey(availableObject.ToString() + @"\Setup\", false))
                            {
                                // The cast gives null when the Edition value is absent, and null
                                // never equals the literal, so that instance is skipped.
                                if ((string)edition.GetValue("Edition") == "Express Edition")
                                    return true;
                            }
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                // Registry errors are shown to the user and then treated as if no Express edition
                // were installed.
                this.objMsg.displayMessage(ex.Message, "C_DB:IEI", true, true);
                return false;
            }
        }

        /// <summary>
        /// Builds a SQL Server connection string. COFFMANSQL, ELVOLIASQL and SPRUCESQL use SQL login
        /// credentials; any other strPOS falls through to Windows authentication over named pipes.
        /// Empty values are only logged and never stop the build, so the result can contain an
        /// empty catalog or credentials.
        /// </summary>
        private string SetConnectionString_SQLserver(string strPOS, string strServerName, string strDbaseName, string strLogin, string strPswrd)
        {
            // Starts true, so any strPOS not matched in the switch gets the Windows-authentication
            // form.
            bool blnLocal = true;
            string retval = "";

            try
            {
                if (String.IsNullOrEmpty(strServerName))
                {
                    // Only logged; building continues with the empty server name.
                    this.objMsg.writeMessageToFile("ServerName", "C_DB:SCS SQL", true);
                }

                // This test assumes the 'SQL Server Browser' is unavailable for services on  a Network
                if (IsExpressInstalled() && !strServerName.ToUpper().EndsWith("SQLEXPRESS"))
                {
                    // Example: server "PC01" on a machine with Express becomes "PC01\SQLEXPRESS".
                    // "pc01\sqlexpress" is left unchanged because the suffix test upper-cases the
                    // name first.
                    strServerName += "\\SQLEXPRESS";
                }

                // The match is on the upper-cased strPOS, so mixed-case names also select these
                // cases.
                switch (strPOS.ToUpper())
                {
                    case "COFFMANSQL":
                    case "ELVOLIASQL":
                        blnLocal = false;
                        break;

                    case "SPRUCESQL":
                        // Only this case fills in a default catalog, login and password when they
                        // are missing. The two cases above keep whatever was passed.
                        if (String.IsNullOrEmpty(strDbaseName))
                        {
                            strDbaseName = "SpruceDotNet";
                        }

                        if (String.IsNullOrEmpty(strLogin))
                        {
                            strLogin = "YOUR_SPRUCE_DB_LOGIN";
                        }

                        if (String.IsNullOrEmpty(strPswrd))
                        {
                            strPswrd = "YOUR_SPRUCE_DB_PASSWORD";
                        }

                        blnLocal = false;
                        break;
                }

                // These checks run after the defaults, so they never fire for SPRUCESQL. They can
                // fire for the other two names or for an unmatched strPOS.
                if (String.IsNullOrEmpty(strDbaseName))
                {
                    this.objMsg.writeMessageToFile("dBaseName is Empty !", "C_DB:SCS SQL", true);
                }

                if (String.IsNullOrEmpty(strLogin))
                {
                    this.objMsg.writeMessageToFile("LoginName is Empty !", "C_DB:SCS SQL", true);
                }

                if (String.IsNullOrEmpty(strPswrd))
                {
                    this.objMsg.writeMessageToFile("LoginPassword is Empty !", "C_DB:SCS SQL", true);
                }

                // Set global Connection String 
                if (blnLocal)
                {
                    // Windows-authentication form over named pipes; strLogin and strPswrd are not
                    // used here.
                    retval = "Network Library=dbnmpntw;Data Source=" + strServerName + ";Initial Catalog=" + strDbaseName + ";Integrated Security=SSPI";
                }
                else
                {
                    // Example: server "SRV", catalog "Db1", login "u", password "p" gives
                    // "Server=SRV;Initial Catalog=Db1;User Id=u;Password=p".
                    retval = "Server=" + strServerName + ";Initial Catalog=" + strDbaseName + ";User Id=" + strLogin + ";Password=" + strPswrd;
                }
            }
            catch (Exception ex)
            {
                // After an exception retval stays empty, so the caller stores an empty connection
                // string.
                this.objMsg.displayMessage(ex.Message, "C_DB:SCS SQL", true, true);
            }

            return retval;
        }

        /// <summary>
        /// Returns the first column of the first row of strSQL from the Jet database. It returns
        /// null when there is no row, or after a caught exception has been displayed.
        /// </summary>
        public object ACCESS_GetValue(string strSQL)
        {
            object retVal = null;

            try
            {
                using (OleDbConnection objOLEconn = new OleDbConnection())
                {
                    /* 
                     * Using the OLEDB connection (i.e. Access database), data can now be 
                     * passed to, or retrieved from, the database file.
                     */
                    objOLEconn.ConnectionString = this.m_strDbaseConnectionString;
                    // Needs an OleDb-form string, as built for "QG". If the field is still null or
                    // empty, Open throws and the catch below reports it.
                    objOLEconn.Open();

                    OleDbCommand objOLEComand = new OleDbCommand(strSQL, objOLEconn);

                    // A row whose first column holds a database null returns DBNull.Value, not
                    // null.
                    retVal = objOLEComand.ExecuteScalar();

                    objOLEComand.Dispose();
                    objOLEconn.Close();
                    objOLEconn.Dispose();
                }
            }
            catch (Exception ex)
            {
                this.objMsg.displayMessage(ex.Message, "C_DB:Access_GV", true, true);
            }

            return retVal;
        }

        /// <summary>
        /// Runs strSQL inside a local transaction and returns the number of rows affected.
        /// </summary>
        public int ACCESS_ExecuteNonQuery(string strSQL)
        {
            OleDbTransaction tx = null;
            // -1 marks failure. It stays -1 when anything before ExecuteNonQuery throws.
            int iRetCount = -1;

            try
            {
                using (OleDbConnection objOLEconn = new OleDbConnection())
                {
                    /* 
                    * Using the OLEDB connection (i.e. Access database), data can now be 
                    * passed to, or retrieved from, the database file.
                    */
                    objOLEconn.ConnectionString = this.m_strDbaseConnectionString;
                    objOLEconn.Open();

                    OleDbCommand objOLEComand = objOLEconn.CreateCommand();

                    objOLEComand.CommandText = strSQL;

                    // The transaction opens before execution, and Commit is reached only if
                    // ExecuteNonQuery did not throw.
                    tx = objOLEconn.BeginTransaction();

                    objOLEComand.Connection = objOLEconn;
                    // With OleDb, a command on a connection that has a pending local transaction
                    // must be given that transaction, or execution throws.
                    objOLEComand.Transaction = tx;
                    iRetCount = objOLEComand.ExecuteNonQuery();
                    tx.Commit();

                    objOLEComand.Dispose();
                    objOLEconn.Close();
                    objOLEconn.Dispose();
                }
            }
            catch (Exception ex)
            {
                // If Commit itself throws, iRetCount already holds the ExecuteNonQuery count, so
                // the caller gets that count rather than -1.
                this.objMsg.displayMessage(ex.Message, "C_DB:Access_ENQ", true, false);

                try
                {
                    // A rollback failure is only written to the log file, so the user sees just
                    // the first message.
                    if (tx != null)
                        tx.Rollback();
                }
                catch (Exception exTx)
                {
                    this.m_strMsg = exTx.Message + ". Unable to Rollback changes made to dbTable !";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_DB:Access_ENQ", true);
                }
            }
            finally
            {
                // Runs on success and on failure, so the transaction object is disposed on both
                // paths.
                if (tx != null)
                    tx.Dispose();
            }

            return iRetCount;
        }

        /// <summary>
        /// Fills tableName in datasetName with the rows of sqlString, creating the table when the
        /// DataSet lacks it. It returns true on success, or false after displaying the exception.
        /// </summary>
        public Boolean ACCESS_PopulateDsTable(string sqlString, string tableName, DataSet datasetName)
        {
            OleDbConnection objOLEconn = null;
            OleDbDataAdapter objOLEda = null;

            try
            {
                // The connection is declared outside the using block so the finally block can also
                // reach it after a failed Open.
                using (objOLEconn = new OleDbConnection())
                {
                    /* 
                     * First, using the OLEDB Connection object, link to the Access database.
                     * Once established, the DataAdapter will execute the sqlString to retrieve 
                     * and clone the database records into the local DataSet.
                     */
                    objOLEconn.ConnectionString = this.m_strDbaseConnectionString;
                    objOLEconn.Open();

                    objOLEda = new OleDbDataAdapter(sqlString, objOLEconn);
                    objOLEda.Fill(datasetName, tableName); // Populate the DataSet with the Table records.

                    objOLEda.Dispose();
                    objOLEconn.Close();
                    objOLEconn.Dispose();
                }

                return true;
            }
            catch (Exception ex)
            {
                this.objMsg.displayMessage(ex.Message, "C_DB:Access_PT", true, false);
                return false;
            }
            finally
            {
                // The finally block repeats the disposal already done inside the using block and
                // also covers paths where Fill threw.
                if (objOLEda != null)
                    objOLEda.Dispose();

                if (objOLEconn != null)
                {
                    objOLEconn.Close();
                    objOLEconn.Dispose();
                }
            }
        }



        /// <summary>
        /// Executes strSQL without a transaction and discards the affected-row count. True means
        /// only that nothing threw, even when zero rows changed.
        /// </summary>
        public Boolean ACCESS__UpdateDbaseTableRecord(string strSQL)
        {
            OleDbConnection objOLEconn = null;

            try
            {
                using (objOLEconn = new OleDbConnection())
                {
                    /* 
                    * First, using the OLEDB Connection object, link to the Access database.
                    * Once established, the Dataset will issue the MS Access Command object to update.
                    * the DataTable.
                    */

                    objOLEconn.ConnectionString = this.m_strDbaseConnectionString;
                    objOLEconn.Open();

                    OleDbCommand objOLEComand = objOLEconn.CreateCommand();
                    objOLEComand.CommandText = strSQL;
                    objOLEComand.ExecuteNonQuery();

                    objOLEconn.Close();
                    objOLEconn.Dispose();
                }

                return true;
            }
            catch (Exception ex)
            {
                this.objMsg.displayMessage(ex.Message, "C_DB:Access_UDTR", true, false);
                return false;
            }
            finally
            {
                if (objOLEconn != null)
                {
                    objOLEconn.Close();
                    objOLEconn.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies the app's database file to a "BU_" copy in the same folder, replacing any earlier
        /// backup. The folder and the source file both come from strFile, and the backup file name
        /// is fixed per app.
        /// </summary>
        public Boolean BACKUP(string strAppName, string strFile)
        {
            string strFilePath = "";
            string strOld = "";
            string strNew = "";
            clsStrings objClsString;

            try
            {
                // The wait cursor is reset in the finally block whether the copy succeeds or
                // fails.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                objClsString = new clsStrings();
                // The backup name is joined to this folder with a "\\" below, so the backup always
                // sits next to the source file.
                strFilePath = objClsString.ExtractPath(strFile);

                // For an app name that is not QG, QGSQL or OSE, both names stay empty. File.Copy
                // is then given a folder path, it throws, and the method returns false.
                switch (strAppName.ToUpper())
                {
                    case "QG":
                        strOld = "QG.mdb";
                        strNew = "BU_QG.mdb";
                        break;

                    case "QGSQL":
                        strOld = "QG.sdf";
                        strNew = "BU_QG.sdf";
                        break;

                    case "OSE":
                        strOld = "LuxDB35.sdf";
                        strNew = "BU_LuxDB35.sdf";
                        break;
                }

                // File.Copy with two arguments will not overwrite, so any earlier backup is
                // deleted first.
                if (File.Exists(strFilePath + "\\" + strNew))
                {
                    File.Delete(strFilePath + "\\" + strNew);
                }

                // Example: with app "QG", and strFile's folder extracted as "C:\Data", the file is
                // copied to "C:\Data\BU_QG.mdb".
                File.Copy(strFile, strFilePath + "\\" + strNew);

                return true;
            }
            catch (Exception ex)
            {
                this.objMsg.displayMessage(ex.Message, "C_DB:DBB", true, true);
                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies the "BU_" backup from strFile's folder back onto strFile. It returns true on
        /// success, or false after displaying the exception.
        /// </summary>
        public Boolean RESTORE(string strAppName, string strFile)
        {
            string strFilePath = "";
            string strOld = "";
            string strNew = "";
            clsStrings objClsString;
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                objClsString = new clsStrings();
                strFilePath = objClsString.ExtractPath(strFile);

                // Uses the same app-to-backup-name table as BACKUP, so a backup made there is
                // found here.
                switch (strAppName.ToUpper())
                {
                    case "QG":
                        strOld = "QG.mdb";
                        strNew = "BU_QG.mdb";
                        break;

                    case "QGSQL":
                        strOld = "QG.sdf";
                        strNew = "BU_QG.sdf";
                        break;

                    case "OSE":
                        strOld = "LuxDB35.sdf";
                        strNew = "BU_LuxDB35.sdf";
                        break;
                }

                // strFile is deleted only when a backup exists. Without a backup, File.Copy throws
                // on the missing source, and strFile is left in place.
                if (File.Exists(strFilePath + "\\" + strNew))
                {
                    if (File.Exists(strFile))
                    {
                        // strFile is deleted, and the backup is then copied back to that same
                        // path.
                        File.Delete(strFile);
                    }
                }

                // When the backup exists but strFile did not, this call simply creates strFile
                // from the backup.
                File.Copy(strFilePath + "\\" + strNew, strFile);

                return true;
            }
            catch (Exception ex)
            {
                this.objMsg.displayMessage(ex.Message, "C_DB:DBR", true, true);
                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Only the first two parameters are used for QG, QGSQL and OSE, and parameter 2 is the
        /// database file path. For COFFMANSQL, ELVOLIASQL and SPRUCESQL the parameters are the server, catalog,
        /// login and password. Any other name leaves the connection string empty.
        /// </summary>
        public void SET_CONNECTION_STRING(string strParameter1, string strParameter2, string strParameter3, string strParameter4, string strParameter5)
        {
            string strDbaseSecurity = "";

            try
            {
                // Cleared first, so an unmatched app name, or an exception below, leaves an empty
                // string instead of the previous one.
                this.m_strDbaseConnectionString = "";

                // A null strParameter1 throws at ToUpper; the catch shows the message and the
                // string stays empty.
                switch (strParameter1.ToUpper())
                {
                    case "QG":
                        strDbaseSecurity = "YOUR_QG_DB_PASSWORD";
                        // Jet OLEDB form read by the ACCESS_ methods. The database password is a
                        // fixed literal and not a parameter.
                        m_strDbaseConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0";
                        m_strDbaseConnectionString += ";Data Source=" + strParameter2;
                        m_strDbaseConnectionString += ";Jet OLEDB:Database Password=" + strDbaseSecurity;
                        break;

                    case "QGSQL":
                        // SQL Server Compact form read by the SQLCE_ methods. The path is
                        // single-quoted, and QGSQL and OSE differ only in their fixed password.
                        this.m_strDbaseConnectionString = "Data Source = '" + strParameter2 + "';";
                        this.m_strDbaseConnectionString += " Persist Security Info = False;";
                        this.m_strDbaseConnectionString += " Password = 'YOUR_QG_DB_PASSWORD';";
                        break;

                    case "OSE":
                        this.m_strDbaseConnectionString = "Data Source = '" + strParameter2 + "';";
                        this.m_strDbaseConnectionString += " Persist Security Info = False;";
                        this.m_strDbaseConnectionString += " Password = 'YOUR_OSE_DB_PASSWORD';";
                        break;

                    case "COFFMANSQL":
                    case "ELVOLIASQL":
                    case "SPRUCESQL":
                        // All five parameters are passed on. strParameter1 becomes strPOS there
                        // and chooses SQL login or Windows authentication.
                        this.m_strDbaseConnectionString = SetConnectionString_SQLserver(strParameter1, strParameter2, strParameter3, strParameter4, strParameter5);
                        break;
                }
            }
            catch (Exception ex)
            {
                this.objMsg.displayMessage(ex.Message, "C_DB:CS", true, true);
            }
            
        }

        /// <summary>
        /// SqlClient counterpart of ACCESS_PopulateDsTable for strings built by
        /// SetConnectionString_SQLserver. Only SqlException is caught, so other errors, such as an
        /// ArgumentException from a malformed connection string, reach the caller.
        /// </summary>
        public Boolean SQLSERVER_PopulateTable(string strSQL, string strTable, DataSet dsData)
        {
            try
            {
                using (SqlConnection objMSSconn = new SqlConnection())
                {
                    objMSSconn.ConnectionString = this.m_strDbaseConnectionString;
                    objMSSconn.Open();

                    SqlDataAdapter objMSSda = new SqlDataAdapter(strSQL, objMSSconn);

                    objMSSda.Fill(dsData, strTable);

                    objMSSda.Dispose();
                    objMSSconn.Close();
                    objMSSconn.Dispose();
                }

                return true;
            }
            catch (SqlException ex)
            {
                this.objMsg.displayMessage(ex.Message, "C_DB:SQL PoP T", true, true);
                return false;
            }
        }

        /// <summary>
        /// Uses SqlCeConnection and catches SqlCeException. Other errors reach the caller.
        /// </summary>
        public object SQLCE_getValue(string strSQL)
        {
            object retVal = null;

            try
            {
                using (SqlCeConnection objSQLCEconn = new SqlCeConnection())
                {
                    /* 
                     * Assuming SQLCE database is being used. Open the Microsoft SQLCE database file and
                     * returns value to string.
                    */
                    objSQLCEconn.ConnectionString = this.m_strDbaseConnectionString;
                    objSQLCEconn.Open();

                    SqlCeCommand objSQLComand = new SqlCeCommand(strSQL, objSQLCEconn);

                    // Null when the query returns no row; a database null in the first column
                    // comes back as DBNull.Value.
                    retVal = objSQLComand.ExecuteScalar();

                    objSQLComand.Dispose();
                    objSQLCEconn.Close();
                    objSQLCEconn.Dispose();
                }
            }
            catch (SqlCeException ex)
            {
                this.objMsg.displayMessage(ex.Message, "C_DB:SQL_GV", true, true);
            }

            return retVal;
        }

        /// <summary>
        /// The return value is -1 only when the failure is a caught SqlCeException. Otherwise the
        /// exception reaches the caller; the finally block still disposes the transaction.
        /// </summary>
        public int SQLCE_ExecuteNonQuery(string strSQL)
        {
            SqlCeTransaction tx = null;

            int iRetCount = -1;

            try
            {
                using (SqlCeConnection objSQLCEconn = new SqlCeConnection())
                {
                    /* 
                    * Assuming SQLCE database is being used. Open the Microsoft SQLCE database file and
                    * passes a SQL string to the database
                    */
                    objSQLCEconn.ConnectionString = this.m_strDbaseConnectionString;
                    objSQLCEconn.Open();

                    SqlCeCommand objOLEComand = objSQLCEconn.CreateCommand();

                    objOLEComand.CommandText = strSQL;

                    tx = objSQLCEconn.BeginTransaction();

                    objOLEComand.Connection = objSQLCEconn;
                    objOLEComand.Transaction = tx;
                    // The count is stored before Commit, so it is what gets returned if Commit
                    // throws a SqlCeException.
                    iRetCount = objOLEComand.ExecuteNonQuery();
                    tx.Commit();

                    objOLEComand.Dispose();
                    objSQLCEconn.Close();
                    objSQLCEconn.Dispose();
                }
            }
            catch (SqlCeException ex)
            {
                this.objMsg.displayMessage(ex.Message, "C_DB:SQLCE_ENQ", true, false);

                try
                {
                    if (tx != null)
                        tx.Rollback();
                }
                catch (Exception exTx)
                {
                    this.m_strMsg = exTx.Message + ". Unable to Rollback changes made to dbTable !";
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_DB:SQLCE_ENQ", true);
                }
            }
            finally
            {
                if (tx != null)
                    tx.Dispose();
            }

            return iRetCount;
        }

        /// <summary>
        /// Appends column 0 of every returned row to objAL and keeps the entries already in it.
        /// Only SqlCeException is caught, so a null objAL throws to the caller on the first row.
        /// </summary>
        public Boolean SQLCE_PopulateArray1D(string strSQL, ArrayList objAL)
        {
            try
            {
                using (SqlCeConnection objSQLCEconn = new SqlCeConnection())
                {
                    objSQLCEconn.ConnectionString = this.m_strDbaseConnectionString;
                    objSQLCEconn.Open();

                    SqlCeCommand objSQLCEComand = objSQLCEconn.CreateCommand();
                    objSQLCEComand.CommandText = strSQL;
                    SqlCeDataReader objSQLCEReader = objSQLCEComand.ExecuteReader();

                    while (objSQLCEReader.Read())
                    {
                        // Values are added as read, so database nulls appear as DBNull.Value. Rows
                        // added before a failure remain in objAL even though false is returned.
                        objAL.Add(objSQLCEReader.GetValue(0));
                    }

                    objSQLCEReader.Close();
                    objSQLCEconn.Close();
                    objSQLCEconn.Dispose();
                }

                return true;
            }
            catch (SqlCeException ex)
            {
                this.objMsg.displayMessage(ex.Message, "C_DB:PoP AL", true, true);
                return false;
            }
        }

        /// <summary>
        /// SQL Server Compact counterpart of ACCESS_PopulateDsTable. Only SqlCeException is caught
        /// and reported; other errors reach the caller.
        /// </summary>
        public Boolean SQLCE_PopulateTable(string strSQL, string strTable, DataSet dsData)
        {
            try
            {
                using (SqlCeConnection objCEconn = new SqlCeConnection())
                {
                    objCEconn.ConnectionString = this.m_strDbaseConnectionString;
                    objCEconn.Open();

                    SqlCeDataAdapter objCEda = new SqlCeDataAdapter(strSQL, objCEconn);
                    objCEda.Fill(dsData, strTable);

                    objCEda.Dispose();
                    objCEconn.Close();
                    objCEconn.Dispose();
                }

                return true;
            }
            catch (SqlCeException ex)
            {
                this.objMsg.displayMessage(ex.Message, "C_DB:PoP T", true, true);
                return false;
            }
        }

        /// <summary>
        /// Builds the database file path for OSE, QG or QGSQL from registry values read through
        /// clsRegistry. It returns the path only if the file exists; otherwise it logs the problem
        /// and returns an empty string.
        /// </summary>
        public string VALIDATE(string strAppName)
        {
            string retDbaseFile = "";
            string strKeyValue = "";
            string strPath = "";
            string strFile = "";
            string strAppReg = "";
            string strSep = "";
            clsRegistry objClsRegistry;

            try
            {
                objClsRegistry = new clsRegistry();

                switch (strAppName.ToUpper())
                {
                    // OSE stores only a folder in the registry. The file name is fixed and joined
                    // with a "\\", so dbPath "C:\Lux" gives "C:\Lux\LuxDB35.sdf".
                    case "OSE":
                        strAppReg = "OSE";
                        strKeyValue = "dbPath";
                        strFile = "LuxDB35.sdf";
                        strSep = "\\";
                        strPath = objClsRegistry.readRegistry(strAppReg, strKeyValue);

                        if (string.IsNullOrEmpty(strPath))
                        {
                            this.m_strMsg = strAppName + " Data Path NOT found !";
                            this.objMsg.writeMessageToFile(this.m_strMsg, "C_DB:Validate", false);
                            return "";
                        }

                        retDbaseFile = strPath + strSep + strFile;
                        break;

                    // QG takes its file name from the dbName value, replacing the default
                    // "QG.mdb", and then reads the folder from DataPath.
                    case "QG":
                        strAppReg = "QG";
                        strKeyValue = "dbName";
                        strFile = "QG.mdb";
                        string strPathQG = "";
                        strPath = objClsRegistry.readRegistry(strAppReg, strKeyValue);

                        // readRegistry never returns null, so Length is checked directly, and an
                        // empty value ends the method.
                        if (strPath.Length > 0)
                        {
                            strFile = strPath;
                        }
                        else
                        {
                            this.m_strMsg = strAppName + " db Name NOT found !";
                            this.objMsg.writeMessageToFile(this.m_strMsg, "C_DB:Validate", false);
                            return "";
                        }

                        strPath = "";
                        strKeyValue = "DataPath";
                        strPath = objClsRegistry.readRegistry(strAppReg, strKeyValue);

                        if (strPath.Length > 0)
                        {
                            strPathQG = strPath;
                        }
                        else
                        {
                            this.m_strMsg = strAppName + " Data Path NOT found !";
                            this.objMsg.writeMessageToFile(this.m_strMsg, "C_DB:Validate", false);
                            return "";
                        }

                        // The folder and name are joined with no separator, so DataPath must end
                        // in "\\". For example, "C:\QG\" plus "QG.mdb" gives "C:\QG\QG.mdb".
                        retDbaseFile = strPathQG + strFile;
                        break;

                    case "QGSQL":
                        // Reads the same registry key as QG, but takes the file name from
                        // SQL_dbName instead of dbName.
                        strAppReg = "QG";
                        strKeyValue = "SQL_dbName";
                        strFile = "QG.sdf";
                        string strPathQG_SQLCE = "";
                        strPath = objClsRegistry.readRegistry(strAppReg, strKeyValue);

                        if (strPath.Length > 0)
                        {
                            strFile = strPath;
                        }
                        else
                        {
                            this.m_strMsg = strAppName + " db Name NOT found !";
                            this.objMsg.writeMessageToFile(this.m_strMsg, "C_DB:Validate", false);
                            return "";
                        }

                        strPath = "";
                        strKeyValue = "DataPath";
                        strPath = objClsRegistry.readRegistry(strAppReg, strKeyValue);

                        if (strPath.Length > 0)
                        {
                            strPathQG_SQLCE = strPath;
                        }
                        else
                        {
                            this.m_strMsg = strAppName + " Data Path NOT found !";
                            this.objMsg.writeMessageToFile(this.m_strMsg, "C_DB:Validate", false);
                            return "";
                        }

                        // The same no-separator join as QG applies here.
                        retDbaseFile = strPathQG_SQLCE + strFile;
                        break;
                }

                // An app name not matched above leaves retDbaseFile empty, which File.Exists
                // reports as missing, so that case is also logged and returns empty.
                if (File.Exists(retDbaseFile))
                {
                    return retDbaseFile;
                }
                else
                {
                    this.m_strMsg = strAppName + "Data File NOT found !\n(Path set to: " + retDbaseFile;
                    this.objMsg.writeMessageToFile(this.m_strMsg, "C_DB:Validate", false);
                    return "";
                }
            }
            catch (Exception ex)
            {
                // Exceptions here, such as a null strAppName at ToUpper, are shown to the user and
                // also give an empty result.
                this.objMsg.displayMessage(ex.Message, "C_DB:Validate", true, true);
                return "";
            }
        }
    }
}
