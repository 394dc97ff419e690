// Written for the build (the original was not in the repository): the database helper that
// clsWebService calls, from its callers. App 1 is the On-Site Estimator database (registry OSE
// dbPath + dbName + ".sdf"), app 2 the Quote Generator database (registry QG SQL_dbPath +
// SQL_dbName); both are SQL Server Compact files, reached through System.Data.SqlServerCe.
using System;
using System.Data.SqlServerCe;
using LorvaFen;

namespace ValvoRio
{
    /// <summary>
    /// Each instance is tied to one calling app. The constructor fixes the connection string once,
    /// and each db_ExecuteNonQuery call opens and closes its own connection, so no connection stays
    /// open between calls.
    /// </summary>
    public class clsDB_SQL
    {
        const string CLASS_TITLE = "C_DB_SQL";
        #region Variables
        private int iCallingAppID;
        private string m_strConnectionString;
        #endregion

        //***********************************************************************************************************
        #region constructor
        public clsDB_SQL(int iCallingAppID)
        {
            this.iCallingAppID = iCallingAppID;
            // Example: for app 1 with no registry values, the string is Data Source =
            // 'C:\Users\Public\Documents\Zenvono\OSE\LuxDB35.sdf'; Persist Security Info = False;.
            this.m_strConnectionString = "Data Source = '" + GetDbasePathName() + "';";
            this.m_strConnectionString += " Persist Security Info = False;";
        }
        #endregion

        //***********************************************************************************************************
        #region Support Methods
        private string GetDbasePathName()
        {
            string strPath = "";
            string strName = "";
            clsRegistry objRegistry = new clsRegistry();

            // Any ID other than 1 or 2 leaves both parts empty. The name then becomes ".sdf", and
            // the result is "\.sdf".
            switch (this.iCallingAppID)
            {
                case 1:
                    // Each registry value falls back to its own default when it is null or empty,
                    // independently of the other.
                    strPath = objRegistry.readRegistry("OSE", "dbPath");
                    if (string.IsNullOrEmpty(strPath))
                    {
                        strPath = @"C:\Users\Public\Documents\Zenvono\OSE";
                    }
                    strName = objRegistry.readRegistry("OSE", "dbName");
                    if (string.IsNullOrEmpty(strName))
                    {
                        strName = "LuxDB35";
                    }
                    break;
                case 2:
                    strPath = objRegistry.readRegistry("QG", "SQL_dbPath");
                    if (string.IsNullOrEmpty(strPath))
                    {
                        strPath = @"C:\Users\Public\Documents\Zenvono\QG";
                    }
                    strName = objRegistry.readRegistry("QG", "SQL_dbName");
                    if (string.IsNullOrEmpty(strName))
                    {
                        strName = "QG.sdf";
                    }
                    break;
            }

            // The extension is added only when it is missing, so LuxDB35 becomes LuxDB35.sdf while
            // QG.sdf stays as it is. The test is case-sensitive, so a name ending ".SDF" gets
            // ".sdf" appended.
            if (!strName.EndsWith(".sdf"))
            {
                strName = strName + ".sdf";
            }
            return strPath + "\\" + strName;
        }
        #endregion

        //***********************************************************************************************************
        #region Methods
        /// <summary>
        /// Runs one statement in its own transaction; errors reach the caller.
        /// </summary>
        public int db_ExecuteNonQuery(string strSQL)
        {
            // The caller never sees -1: either ExecuteNonQuery sets the count, or an exception
            // leaves the method.
            int iRetCount = -1;

            using (SqlCeConnection objSQLCEconn = new SqlCeConnection())
            {
                objSQLCEconn.ConnectionString = this.m_strConnectionString;
                objSQLCEconn.Open();

                SqlCeCommand objSQLCEComand = objSQLCEconn.CreateCommand();
                objSQLCEComand.CommandText = strSQL;

                // The whole statement commits or rolls back as one unit. On any failure the
                // rollback runs, the exception is rethrown, and the using block still disposes the
                // connection.
                SqlCeTransaction tx = objSQLCEconn.BeginTransaction();
                try
                {
                    objSQLCEComand.Transaction = tx;
                    iRetCount = objSQLCEComand.ExecuteNonQuery();
                    tx.Commit();
                }
                catch
                {
                    tx.Rollback();
                    throw;
                }
                // These two lines are reached only after a commit; on the failure path only the
                // using block closes the connection.
                objSQLCEComand.Dispose();
                objSQLCEconn.Close();
            }
            return iRetCount;
        }
        #endregion
    }
}
