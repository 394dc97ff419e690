/*
 * Copies the rows of a set of source tables into same-named tables of a SQL Server Compact
 * database, then sets a ConvertedYN flag on the target's tblSystem. dbValidate reads that flag and
 * a registry entry to decide whether the target counts as converted. dbConvert runs the copy in a
 * fixed order: CreateTables builds an empty typed schema in the shared DataSet dsData, Populate
 * fills it through clsDbase, DeleteRecords empties the target tables, Export writes every dataset
 * row back inside one transaction, and UpdateTable_tblSystem sets the flag. The order matters
 * because Export reads dsData by column position and inserts values without column lists. Errors
 * are shown through Misc or logged through clsLog, then turned into a false result instead of
 * being thrown.
 */
using System;
using System.Data;

using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;

namespace Zenvono.QG
{
    /// <summary>
    /// Each instance carries one DataSet through a whole conversion, so CreateTables, Populate,
    /// AddDefaultRecords and Export all work on the same dsData tables. m_strSQL and m_strMsg are
    /// overwritten by every method as scratch text, so their values mean something only right after
    /// they are set.
    /// </summary>
    class clsDB_Convert
    {
        /// <summary>
        /// Prefix for message titles. Each method appends its own short tag, such as ":CV" for the
        /// version check, ":DR" for the deletes or ":Ex" for the export, so a displayed or logged
        /// error shows which step raised it.
        /// </summary>
        private const string CLASS_TITLE = "C_DB Convert";
        /// <summary>
        /// Scratch text for messages. It is built and then handed at once to the log or the message
        /// box, and is never read later as state.
        /// </summary>
        private string m_strMsg;
        /// <summary>
        /// Last SQL text built. Every step replaces it before creating a command, so after a
        /// failure it holds the statement of the step that was running.
        /// </summary>
        private string m_strSQL;
        /// <summary>
        /// In-memory copy of the source rows, with one DataTable per converted table. Populate
        /// fills it, AddDefaultRecords may add to two of its tables, and Export reads it. Its table
        /// names and column order come from CreateTables.
        /// </summary>
        private DataSet dsData;
        /// <summary>
        /// Shared helper with three uses here: it shows error messages, reads the registry entry
        /// checked by CheckDbaseVersion, and passes every text value through format_string before
        /// that value is placed between quotes in SQL.
        /// </summary>
        private Misc objMsg;

        public clsDB_Convert()
        {
            // Both helpers are created up front so any step can report errors. dsData has no
            // tables until CreateTables runs.
            objMsg = new Misc();
            dsData = new DataSet();
        }

        //------------------------------------------------------------
        #region PROPERTIES (2)

        public Boolean dbConvert
        {
            // Reading this property runs the whole conversion every time: build the schema, load
            // the source rows, clear the target tables, insert, then mark tblSystem converted. It
            // returns false as soon as Populate, DeleteRecords or Export reports failure. Failures
            // in CreateTables or in the final flag update are only displayed and leave the result
            // true.
            get { return (ConvertData()); }
        }

        /// <summary>
        /// Reading this property can write to the database: when the flag is unset and no registry
        /// name exists, it sets ConvertedYN before returning true.
        /// </summary>
        public Boolean dbValidate
        {
            // True when the target already has ConvertedYN set, or when no registry database name
            // exists and the flag is set now. False when the target file does not exist, when the
            // check throws, or when an unconverted target has a registry name.
            get { return (CheckDbaseVersion()); }
        }

        #endregion PROPERTIES

        //------------------------------------------------------------
        #region FUNCTIONS - GENERAL

        // FUNCTION - Add default records (for tables with 0 rows) *****
        private void AddDefaultRecords(String strTableName)
        {
            // Fills an empty dataset table with fixed rows so that Export still writes a usable
            // set. Only tblPosOptions and tblSellFactorLevels are handled; any other name adds
            // nothing. Rows go into dsData only, and Export writes them afterward. Values are set
            // by ordinal, so they follow the column order CreateTables gave each table.
            int i = 0;
            DataRow dr;

            // An exception, such as a NullReferenceException when the named table is not in
            // dsData, is displayed and swallowed. Export then goes on with whatever rows were
            // added before the failure.
            try
            {
                // Test for null table name
                if (String.IsNullOrEmpty(strTableName)) { return; }

                // C# string switches compare exactly, case included, so "tblposoptions" would
                // match no case and add no rows.
                switch (strTableName)
                {
                    // Add default records to table(s) (default structure table) with 0 rows
                    case "tblPosOptions":
                        i = 1;

                        // Runs i from 1 to 9, which gives nine rows in the order of the cases
                        // below.
                        while (i < 10)
                        {
                            // Defaults for each row: PosID 51 with empty Options and
                            // DefaultOption. Cases 1 and 2 override PosID with 25. For example, i
                            // = 3 gives (51, "Sales Income Account", "", "") and i = 2 gives (25,
                            // "Quote Type", "Quote|Order|Prompt", "Prompt").
                            int posID = 51;
                            String Name = "";
                            String Options = "";
                            String DefaultOption = "";
                            // Every value of i from 1 to 9 has a case, so each row gets a name.
                            switch (i)
                            {
                                case 1:
                                    posID = 25;
                                    Name = "Account ID";
                                    break;

                                case 2:
                                    posID = 25;
                                    Name = "Quote Type";
                                    // Options holds several choices in one string separated by
                                    // vertical bars, and DefaultOption is set to one of those
                                    // choices.
                                    Options = "Quote|Order|Prompt";
                                    DefaultOption = "Prompt";
                                    break;

                                case 3:
                                    Name = "Sales Income Account";
                                    break;

                                case 4:
                                    Name = "Inventory Asset Account";
                                    break;

                                case 5:
                                    Name = "Cost Of Goods Sold Account";
                                    break;

                                case 6:
                                    Name = "Sales Tax Vendor";
                                    break;

                                case 7:
                                    Name = "Sales Tax Liability Account";
                                    break;

                                case 8:
                                    Name = "Sales Tax Inventory Item";
                                    break;

                                case 9:
                                    Name = "Sales Tax Code";
                                    break;
                            }

                            // The four values go into ordinals 0 to 3, which CreateTables defines
                            // as PosID, Name, Options and DefaultOption.
                            dr = dsData.Tables[strTableName].NewRow();
                            dr[0] = posID;
                            dr[1] = Name;
                            dr[2] = Options;
                            dr[3] = DefaultOption;
                            dsData.Tables[strTableName].Rows.Add(dr);
                            // The increment at the end of the body is what ends the loop. With the
                            // test i < 10, the ninth row is the last.
                            i++;
                        }
                        break;

                    // Five sell factor levels are written, matching the SellFactor1 to SellFactor5
                    // columns that tblFactorList carries.
                    case "tblSellFactorLevels":
                        i = 1;

                        // Gives five rows with IDs 1 to 5. Row 3, for example, is (3,
                        // "SellFactor3", "SF3").
                        while (i < 6)
                        {
                            // Ordinals 0 to 2 are ID, Name and DisplayName in the CreateTables
                            // schema.
                            dr = dsData.Tables[strTableName].NewRow();
                            dr[0] = i;
                            dr[1] = "SellFactor" + i;
                            dr[2] = "SF" + i;
                            dsData.Tables[strTableName].Rows.Add(dr);
                            i++;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Display error
                objMsg.displayMessage(e.Message, CLASS_TITLE + ":ADR", true, true);
            }
        }

        // FUNCTION - Verify current version of the database exists ***
        // *** This functionality converts a database built in VERSION #1 of the QG software ***
        private Boolean CheckDbaseVersion()
        {
            // bResult stays false unless the stored flag reads true or the registry check below
            // marks the database converted.
            Boolean bResult = false;
            Object objValue = null;

            try
            {
                // The log is used only when the target file does not exist. Every other error goes
                // to the message box through the catch.
                clsLog objLog = new clsLog();

                // Options for Update (file structure changes)
                clsDB_SQL objApp = new clsDB_SQL();
                // When the target file is absent, nothing is read or written. The reason is logged
                // rather than displayed, and the result is false.
                if (!File.Exists(objApp.dbPathName))
                {
                    m_strMsg = "Target Database not found !";
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + ":CV", true);
                    return false;
                }

                // ConvertedYN is the flag that UpdateTable_tblSystem sets to 1 at the end of a
                // conversion and at the registry shortcut below.
                m_strSQL = "SELECT ConvertedYN FROM tblSystem";
                objValue = objApp.GetValue(m_strSQL);
                // A null or DBNull value leaves bResult false, so the database is treated as not
                // yet converted.
                if (!DBNull.Value.Equals(objValue) && objValue != null)
                {
                    // The value is parsed from its string form. A Boolean true becomes "True" and
                    // parses to true. Any text other than "True" or "False" (case ignored) throws,
                    // and the catch returns false.
                    bResult = Convert.ToBoolean(objValue.ToString());
                }

                // Only a target not yet marked converted goes on to the registry check.
                if (!bResult)
                {
                    // Check for v1 databaseName
                    String strValue = "";
                    // Looks up the database name registered under "QG". A non-empty value leaves
                    // bResult false, so dbValidate reports that conversion has not happened.
                    strValue = objMsg.readRegistry("QG", "dbName");
                    // An empty or absent registry value means there is nothing to convert from.
                    if (String.IsNullOrEmpty(strValue))
                    {
                        // No v1 database name registered
                        // Update System table
                        UpdateTable_tblSystem();
                        // The target is marked converted and reported valid. UpdateTable_tblSystem
                        // swallows its own errors, so this stays true even if the flag was not
                        // written.
                        bResult = true;
                    }
                }

                // The result is true when the stored flag is true or when the registry shortcut
                // applied, and false otherwise.
                return bResult;
            }
            catch (Exception e)
            {
                // Display error
                objMsg.displayMessage(e.Message, CLASS_TITLE + ":CV", true, true);

                // Return;
                return false;
            }
        }

        // FUNCTION - Convert data in current database ***
        private Boolean ConvertData()
        {
            // Create tables in dataset
            CreateTables();

            // Populate data tables
            if (!Populate()) { return false; }

            // Delete records from POS tables to be imported
            if (!DeleteRecords()) { return false; }

            // Export data from dbf files to pos tables
            if (!Export()) { return false; }

            // Update System table
            UpdateTable_tblSystem();

            // Return
            return true;
        }

        // FUNCTION - Create pos tables
        private void CreateTables()
        {
            // Builds the in-memory schema that Populate fills and Export reads: 18 tables, each
            // added to dsData under the exact name the other steps use to look it up. Column order
            // matters, because Export and AddDefaultRecords use ordinals, not column names. An
            // exception is displayed and swallowed, and later steps then see only the tables added
            // before it.
            try
            {
                // One DataColumn variable is reused. Each column is a new object that is fully set
                // up and added before c points to the next one.
                DataColumn c;

                // tblCatalogs
                DataTable tbl = new DataTable("tblCatalogs");

                c = new DataColumn();
                // Type.GetType with a full framework name such as "System.Int32" returns the same
                // type as typeof(Int32). The column then stores values of that type.
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "ID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Name";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "OneStyleAppliedToAllCabinetsYN";
                tbl.Columns.Add(c);

                // The table joins dsData only after all its columns are set. Table names in a
                // DataSet must be unique, so adding a second tblCatalogs to the same dsData would
                // throw.
                this.dsData.Tables.Add(tbl);

                // tblCategories
                tbl = new DataTable("tblCategories");

                // tblCategories, tblCPhase, tblMfg and tblUsage share the same first six columns:
                // ID (text), Name, OrderID, ImportYN, LockYN and AllowDeleteYN. Export reads these
                // ordinals identically for all four.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "ID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Name";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "OrderID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "ImportYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "LockYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "AllowDeleteYN";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblCostSurcharge
                tbl = new DataTable("tblCostSurcharge");

                // Rate is a Double. Export unboxes it with a (Double) cast, which requires a
                // stored Double and fails on DBNull.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Name";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "Rate";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblCPhase
                tbl = new DataTable("tblCPhase");

                // Same six-column layout as tblCategories. Export gives this table the same
                // duplicate-ID check.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "ID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Name";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "OrderID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "ImportYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "LockYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "AllowDeleteYN";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblCustomer
                tbl = new DataTable("tblCustomer");

                // Ordinals 0 to 12 are text and ordinal 13 is PriceLevelID. Export reads them in
                // this order and adds one more empty text value of its own.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "CustID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "CompanyName";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "FirstName";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "LastName";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Address";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "City";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "State";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Zip";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Country";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Phone";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Fax";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Cellular";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "EMail";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "PriceLevelID";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblFactorList
                tbl = new DataTable("tblFactorList");

                // Ordinals 2 to 7 hold CostFactor and the five sell factors, whose names match the
                // default names AddDefaultRecords gives tblSellFactorLevels. CatalogID is an Int32
                // like the ID column of tblCatalogs.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "ID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Name";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "CostFactor";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "SellFactor1";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "SellFactor2";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "SellFactor3";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "SellFactor4";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "SellFactor5";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "CatalogID"; ;
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "DesignName";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblMfg
                tbl = new DataTable("tblMfg");

                // Same six leading columns as tblCategories, plus SkuPrefix at ordinal 6.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "ID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Name";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "OrderID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "ImportYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "LockYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "AllowDeleteYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "SkuPrefix";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblMSkus
                tbl = new DataTable("tblMSkus");

                // Five text columns. Export writes these five and then pads the insert with eight
                // empty text values.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "UserSku";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "CadSoftSku";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "CadSoftDescription";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "OseSku";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "OseDescription";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblPosOptions
                tbl = new DataTable("tblPosOptions");

                // PosID, Name, Options, DefaultOption: the ordinals AddDefaultRecords fills when
                // the source table has no rows.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "PosID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Name";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Options";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "DefaultOption";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblPriceLevels
                tbl = new DataTable("tblPriceLevels");

                // PriceLevelID is an Int32 here, as in tblCustomer and tblProductPrices.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "PriceLevelID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Name";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Mfg";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblProductPrices
                tbl = new DataTable("tblProductPrices");

                // Three columns, read by Export as Int32, text and Double in this order.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "PriceLevelID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "UserSku";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "Price";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblProducts
                tbl = new DataTable("tblProducts");

                // 22 columns. Export reads every ordinal from 0 to 21 in this order, so inserting
                // or moving a column here shifts every value Export writes.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Sku";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Description";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Unit";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Category";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "Cost";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "Retail1";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "Retail2";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "Retail3";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "Retail4";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "Retail5";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "LPakSku";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "MfgSku";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "MfgID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "LPakSkuDescription";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "DiscontinuedYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "DisplayInReportsYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "ReplacementCost";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "MarketCost";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "UnitAssignedYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "QG_PUnit";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "CuFt";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "Weight";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblSellFactorLevels
                tbl = new DataTable("tblSellFactorLevels");

                // ID, Name, DisplayName: the layout AddDefaultRecords fills with five default
                // levels.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "ID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Name";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "DisplayName";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblSystem
                tbl = new DataTable("tblSystem");

                // DBversion at ordinal 0 is loaded but Export skips it and starts at ordinal 1.
                // The other ten columns alternate a Boolean PP_ flag with its Pswrd_ text column.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "DBversion";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "PP_MasterYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Pswrd_Master";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "PP_OptionsYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Pswrd_Options";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "PP_MappingYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Pswrd_Mapping";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "PP_GroupsYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Pswrd_Groups";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "PP_ReportDesignerYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Pswrd_ReportDesigner";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblUnit
                tbl = new DataTable("tblUnit");

                // The Boolean AppUnitYN sits at ordinal 1, before Name, and Export writes it as
                // the second value.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "ID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "AppUnitYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Name";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Description";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblUnitConversion
                tbl = new DataTable("tblUnitConversion");

                // Column order is UserSku, Operator, UnitValue, MappedApp, RndUpYN, TUnit, PUnit.
                // Export reads by these ordinals, whatever its local variables are called.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "UserSku";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Operator";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "UnitValue";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "MappedApp";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "RndUpYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "TUnit";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "PUnit";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblUnitSynonyms
                tbl = new DataTable("tblUnitSynonyms");

                // Only an Int32 ID and a Name.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "ID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Name";
                tbl.Columns.Add(c);

                this.dsData.Tables.Add(tbl);

                // tblUsage
                tbl = new DataTable("tblUsage");

                // Same six-column layout as tblCategories. Export gives it the same duplicate-ID
                // check.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "ID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Name";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "OrderID";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "ImportYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "LockYN";
                tbl.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "AllowDeleteYN";
                tbl.Columns.Add(c);

                // Added last, so if building any earlier table throws, tblUsage is absent too.
                this.dsData.Tables.Add(tbl);
            }
            catch (Exception e)
            {
                // Display error
                objMsg.displayMessage(e.Message, CLASS_TITLE + ":CT", true, true);
            }
        }

        // FUNCTION - Delete records ***
        private Boolean DeleteRecords()
        {
            // Empties 17 target tables with one DELETE each, in the order Populate loads them.
            // tblSystem is left in place, because Export updates its existing rows instead of
            // inserting. Each DELETE runs on its own with no transaction, so if one throws, the
            // tables already cleared stay empty and the method returns false. ConvertData then
            // stops before Export.
            int i = 1;
            String strTableName = "";
            SqlCeCommand cmdDelete = null;
            SqlCeConnection objConn = null;

            try
            {
                // Connect to dbPathName
                clsDB_SQL objApp = new clsDB_SQL();
                // Opens its own connection from clsDB_SQL's connection string. Export later opens
                // a separate connection, so these deletes are already in effect before the first
                // insert.
                objConn = new SqlCeConnection();
                objConn.ConnectionString = objApp.dbConnectionString;
                objConn.Open();

                // tblCatalogs - for ConvertYN = False
                strTableName = "tblCatalogs";
                // The table name is placed straight into the statement text. It must match the
                // target table name exactly, and also the name Export inserts into.
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                // The count of removed rows is ignored. An already empty table removes zero rows
                // and is not an error.
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblCategories - for ConvertYN = False
                strTableName = "tblCategories";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblCostSurcharge - for ConvertYN = False
                strTableName = "tblCostSurcharge";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblCPhase - for ConvertYN = False
                strTableName = "tblCPhase";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblCustomer - for ConvertYN = False
                strTableName = "tblCustomer";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblFactorList - for ConvertYN = False
                strTableName = "tblFactorList";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblMfg - for ConvertYN = False
                strTableName = "tblMfg";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblMSkus - for ConvertYN = False
                strTableName = "tblMSkus";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblPosOptions - for ConvertYN = False
                strTableName = "tblPosOptions";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblPriceLevels
                strTableName = "tblPriceLevels";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblProductPrices
                strTableName = "tblProductPrices";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblProducts
                strTableName = "tblProducts";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblSellFactorLevels
                strTableName = "tblSellFactorLevels";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblUnit
                strTableName = "tblUnit";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblUnitConversion
                strTableName = "tblUnitConversion";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblUnitSynonyms
                strTableName = "tblUnitSynonyms";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();
                i++;

                // tblUsage
                strTableName = "tblUsage";
                m_strSQL = "DELETE FROM " + strTableName;
                cmdDelete = new SqlCeCommand(m_strSQL, objConn);
                cmdDelete.ExecuteNonQuery();
                cmdDelete.Dispose();

                // Reached only after all 17 deletes have run without an exception.
                return (true);
            }
            catch (Exception e)
            {
                // Display error
                objMsg.displayMessage(e.Message, CLASS_TITLE + ":DR", true, true);
                // A failed DELETE ends the method here, and the tables after it in the sequence
                // are not cleared.
                return (false);
            }
            // Close dbPathName
            // Cleanup resources
            finally
            {
                // Runs on success and failure alike. objConn is null only if creating the
                // connection object threw.
                if (objConn != null)
                {
                    objConn.Close();
                    objConn.Dispose();
                }
            }
        }

        // FUNCTION - Export all records
        private Boolean Export()
        {
            // Writes each dataset table to the target table of the same name inside one
            // transaction, in the order Populate loaded them. i numbers the table being processed,
            // so a failure in tblCustomer is reported as "Error on Process #5". Statements are
            // built as text with positional VALUES lists, so the number and order of values must
            // match the target table's columns. The first exception rolls back every insert and
            // the tblSystem update.
            int i = 1;
            String strTableName = "";
            SqlCeCommand cmdInsert = null;
            SqlCeConnection objConn = null;
            // One transaction covers all inserts and the tblSystem update. It is committed only
            // after the last table.
            SqlCeTransaction objTran = null;

            try
            {
                clsLog objLog = new clsLog();

                // Convert tables
                clsDB_SQL objApp = new clsDB_SQL();
                objConn = new SqlCeConnection();
                objConn.ConnectionString = objApp.dbConnectionString;
                objConn.Open();
                // Begun right after Open. Every insert and update command is given objTran, so a
                // rollback undoes all of them together.
                objTran = objConn.BeginTransaction();

                // Export tblCatalogs tables
                strTableName = "tblCatalogs";
                // Rows are read by ordinal, in the column order CreateTables gave tblCatalogs.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    // A (Int32) cast only unboxes an actual Int32. A DBNull ID throws
                    // InvalidCastException and rolls back the whole export.
                    int id = (Int32)dr[0];
                    String name = dr[1].ToString();
                    // Booleans go through their text form. True becomes "True" and parses back,
                    // but DBNull becomes the empty string, which Convert.ToBoolean rejects with a
                    // FormatException. A null flag therefore fails the export.
                    Boolean oneStyleAppliedToAllCabinetsYN = Convert.ToBoolean(dr[2].ToString());
          
                    // Format text or memo fields
                    name = objMsg.format_string(name, 1);

                    // Build SQL
                    m_strSQL = "INSERT INTO " + strTableName;
                    // No column list is given, so the target's first three columns receive id,
                    // name and the flag in that order. For id 4 and a true flag, the statement
                    // ends in VALUES (4, '<name>', 1).
                    m_strSQL += " VALUES (";
                    m_strSQL += id + ", ";
                    m_strSQL += "'" + name + "', ";
                    // Booleans are written as the literals 1 and 0, not as True or False text.
                    if (oneStyleAppliedToAllCabinetsYN) { m_strSQL += "1"; }
                    else { m_strSQL += "0"; }
                     m_strSQL += ")";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblCategories tables
                strTableName = "tblCategories";

                // A row whose ID the count query already finds in the target tblCategories is
                // skipped, and nothing reports the skip.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    // iUID is set to 1 again for each row, so the seventh value written for
                    // tblCategories is always 1.
                    int iUID = 1;
                    int iCount = 0;
                    object objValue = null;

                    // ID is text here, unlike tblCatalogs, so it is quoted in both the lookup and
                    // the insert.
                    String id = dr[0].ToString();
                    String name = dr[1].ToString();
                    // OrderID is unboxed as Int32, so it must not be DBNull.
                    int orderID = (Int32)dr[2];
                    Boolean importYN = Convert.ToBoolean(dr[3].ToString());
                    Boolean lockYN = Convert.ToBoolean(dr[4].ToString());
                    Boolean allowDeleteYN = Convert.ToBoolean(dr[5].ToString());

                    // Format text or memo fields
                    id = objMsg.format_string(id, 1);
                    name = objMsg.format_string(name, 1);

                    // Validate for duplicate ID
                    m_strSQL = "SELECT COUNT(*)";
                    m_strSQL += " FROM " + strTableName;
                    m_strSQL += " WHERE ID = '" + id + "'";
                    // The lookup uses the ID after format_string, which is the same text the
                    // insert would write.
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn);
                    objValue = cmdInsert.ExecuteScalar();
                    // A null or DBNull scalar leaves iCount at 0, so the row is inserted.
                    if (!DBNull.Value.Equals(objValue) && objValue != null)
                    {
                        iCount = (Int32)objValue;
                    }
                    cmdInsert.Dispose();

                    // Build SQL if not found during ID test
                    if (iCount == 0)
                    {
                        // Seven positional values: id, name, orderID, three 1/0 flags and iUID.
                        m_strSQL = "INSERT INTO " + strTableName;
                        m_strSQL += " VALUES (";
                        m_strSQL += "'" + id + "', ";
                        m_strSQL += "'" + name + "', ";
                        m_strSQL += orderID + ", ";
                        if (importYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                        if (lockYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                        if (allowDeleteYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                        m_strSQL += iUID;
                        m_strSQL += ")";

                        // Create SQL Command
                        cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                        // Execute SQL
                        cmdInsert.ExecuteNonQuery();
                        cmdInsert.Dispose();
                        iUID++;
                    }
                }
                i++;

                // Export tblCostSurcharge tables
                strTableName = "tblCostSurcharge";
                // Each surcharge row becomes one two-value insert with no duplicate check.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    String name = dr[0].ToString();
                    // A (Double) cast only unboxes a stored Double, so a DBNull rate throws and
                    // rolls back the export.
                    Double rate = (Double)dr[1];

                    // Format text or memo fields
                    name = objMsg.format_string(name, 1);
                    
                    // Build SQL
                    m_strSQL = "INSERT INTO " + strTableName;
                    m_strSQL += " VALUES (";
                    m_strSQL += "'" + name + "', ";
                    // The Double is written with the invariant culture, so the SQL always uses a
                    // period as the decimal separator.
                    m_strSQL += rate.ToString(CultureInfo.InvariantCulture);
                    m_strSQL += ")";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblCPhase records
                strTableName = "tblCPhase";

                // Same duplicate-ID check as tblCategories, but the insert has six values and no
                // trailing counter.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    int iCount = 0;
                    object objValue = null;

                    String id = dr[0].ToString();
                    String name = dr[1].ToString();
                    int orderID = (Int32)dr[2];
                    Boolean importYN = Convert.ToBoolean(dr[3].ToString());
                    Boolean lockYN = Convert.ToBoolean(dr[4].ToString());
                    Boolean allowDeleteYN = Convert.ToBoolean(dr[5].ToString());

                    // Format text or memo fields
                    id = objMsg.format_string(id, 1);
                    name = objMsg.format_string(name, 1);

                    // Validate for duplicate ID
                    m_strSQL = "SELECT COUNT(*)";
                    m_strSQL += " FROM " + strTableName;
                    m_strSQL += " WHERE ID = '" + id + "'";
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn);
                    objValue = cmdInsert.ExecuteScalar();
                    if (!DBNull.Value.Equals(objValue) && objValue != null)
                    {
                        iCount = (Int32)objValue;
                    }
                    cmdInsert.Dispose();

                    // Build SQL if not found during ID test
                    if (iCount == 0)
                    {
                        m_strSQL = "INSERT INTO " + strTableName;
                        m_strSQL += " VALUES (";
                        m_strSQL += "'" + id + "', ";
                        m_strSQL += "'" + name + "', ";
                        m_strSQL += orderID + ", ";
                        if (importYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                        if (lockYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                        // The last flag has no trailing comma because it closes the VALUES list.
                        if (allowDeleteYN) { m_strSQL += "1"; } else { m_strSQL += "0"; }
                        m_strSQL += ")";

                        // Create SQL Command
                        cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);
                        
                        // Execute SQL
                        cmdInsert.ExecuteNonQuery();
                        cmdInsert.Dispose();
                    }
                }
                i++;

                // Export tblCustomer tables
                strTableName = "tblCustomer";
                // Every customer row is inserted without a duplicate check on CustID.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    String custId = dr[0].ToString();
                    String companyName = dr[1].ToString();
                    String firstName = dr[2].ToString();
                    String lastName = dr[3].ToString();
                    String address = dr[4].ToString();
                    String city = dr[5].ToString();
                    String state = dr[6].ToString();
                    String zip = dr[7].ToString();
                    String country = dr[8].ToString();
                    String phone = dr[9].ToString();
                    String fax = dr[10].ToString();
                    String cellular = dr[11].ToString();
                    String eMail = dr[12].ToString();
                    // PriceLevelID is unboxed as Int32, so a customer row with no price level
                    // (DBNull) fails the export.
                    int priceLevelID = (Int32)dr[13];
                    // defaultCat has no source column, so every customer gets an empty text as its
                    // fifteenth value.
                    String defaultCat = "";

                    // Format text or memo fields
                    custId = objMsg.format_string(custId, 1);
                    companyName = objMsg.format_string(companyName, 1);
                    firstName = objMsg.format_string(firstName, 1);
                    lastName = objMsg.format_string(lastName, 1);
                    address = objMsg.format_string(address, 1);
                    city = objMsg.format_string(city, 1);
                    state = objMsg.format_string(state, 1);
                    zip = objMsg.format_string(zip, 1);
                    country = objMsg.format_string(country, 1);
                    phone = objMsg.format_string(phone, 1);
                    fax = objMsg.format_string(fax, 1);
                    cellular = objMsg.format_string(cellular, 1);
                    eMail = objMsg.format_string(eMail, 1);

                    // Build SQL
                    m_strSQL = "INSERT INTO " + strTableName;
                    m_strSQL += " VALUES (";
                    // Fifteen positional values: the thirteen quoted text fields, the unquoted
                    // price level, then the empty defaultCat.
                    m_strSQL += "'" + custId + "', ";
                    m_strSQL += "'" + companyName + "', ";
                    m_strSQL += "'" + firstName + "', ";
                    m_strSQL += "'" + lastName + "', ";
                    m_strSQL += "'" + address + "', ";
                    m_strSQL += "'" + city + "', ";
                    m_strSQL += "'" + state + "', ";
                    m_strSQL += "'" + zip + "', ";
                    m_strSQL += "'" + country + "', ";
                    m_strSQL += "'" + phone + "', ";
                    m_strSQL += "'" + fax + "', ";
                    m_strSQL += "'" + cellular + "', ";
                    m_strSQL += "'" + eMail + "', ";
                    m_strSQL += priceLevelID + ", ";
                    m_strSQL += "'" + defaultCat + "'";
                    m_strSQL += ")";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblFactorList tables
                strTableName = "tblFactorList";

                // Factor rows are inserted as read, with no duplicate check on ID.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    int id = (Int32)dr[0];
                    String name = dr[1].ToString();
                    // Ordinals 2 to 7 are unboxed as Double, and a DBNull in any of them throws.
                    Double costFactor = (Double)dr[2];
                    Double sellFactor1 = (Double)dr[3];
                    Double sellFactor2 = (Double)dr[4];
                    Double sellFactor3 = (Double)dr[5];
                    Double sellFactor4 = (Double)dr[6];
                    Double sellFactor5 = (Double)dr[7];
                    int catalogID = (Int32)dr[8];
                    String designName = dr[9].ToString();

                    // Format text or memo fields
                    name = objMsg.format_string(name, 1);
                    designName = objMsg.format_string(designName, 1);

                    // Build SQL
                    m_strSQL = "INSERT INTO " + strTableName;
                    m_strSQL += " VALUES (";
                    m_strSQL += id + ", ";
                    m_strSQL += "'" + name + "', ";
                    // Invariant culture keeps a period as the decimal point. 1.5 is written as 1.5
                    // even where the current culture would write 1,5, which the VALUES list would
                    // read as two separate values.
                    m_strSQL += costFactor.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += sellFactor1.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += sellFactor2.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += sellFactor3.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += sellFactor4.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += sellFactor5.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += catalogID + ", ";
                    m_strSQL += "'" + designName + "'";
                    m_strSQL += ")";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblMfg records
                strTableName = "tblMfg";
                // Same duplicate-ID check as tblCategories, applied to manufacturer IDs.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    int iCount = 0;
                    object objValue = null;

                    String id = dr[0].ToString();
                    String name = dr[1].ToString();
                    int orderID = (Int32)dr[2];
                    Boolean importYN = Convert.ToBoolean(dr[3].ToString());
                    Boolean lockYN = Convert.ToBoolean(dr[4].ToString());
                    Boolean allowDeleteYN = Convert.ToBoolean(dr[5].ToString());
                    // SkuPrefix at ordinal 6 is the one column tblMfg adds to the shared layout.
                    // It becomes the seventh value, quoted.
                    String skuPrefix = dr[6].ToString();

                    // Format text or memo fields
                    id = objMsg.format_string(id, 1);
                    name = objMsg.format_string(name, 1);
                    skuPrefix = objMsg.format_string(skuPrefix, 1);

                    // Validate for duplicate ID
                    m_strSQL = "SELECT COUNT(*)";
                    m_strSQL += " FROM " + strTableName;
                    m_strSQL += " WHERE ID = '" + id + "'";
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn);
                    objValue = cmdInsert.ExecuteScalar();
                    if (!DBNull.Value.Equals(objValue) && objValue != null)
                    {
                        iCount = (Int32)objValue;
                    }
                    cmdInsert.Dispose();

                    // Build SQL if not found during ID test
                    if (iCount == 0)
                    {
                        m_strSQL = "INSERT INTO " + strTableName;
                        m_strSQL += " VALUES (";
                        m_strSQL += "'" + id + "', ";
                        m_strSQL += "'" + name + "', ";
                        m_strSQL += orderID + ", ";
                        if (importYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                        if (lockYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                        if (allowDeleteYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                        // The quoted prefix closes the list, so no comma follows it.
                        m_strSQL += "'" + skuPrefix + "'";
                        m_strSQL += ")";

                        // Create SQL Command
                        cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                        // Execute SQL
                        cmdInsert.ExecuteNonQuery();
                        cmdInsert.Dispose();
                    }
                }
                i++;

                // Export tblMSkus tables
                strTableName = "tblMSkus";
                // Mapping rows are inserted without a duplicate check.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    String userSku = dr[0].ToString();
                    String cadSoftSku = dr[1].ToString();
                    String cadSoftDescription = dr[2].ToString();
                    String oseSku = dr[3].ToString();
                    String oseDescription = dr[4].ToString();
                    // These fields have no source column. Together with no3xh written four times,
                    // they pad the insert with eight empty text values after the five copied ones,
                    // for thirteen values in all.
                    String faucetHoleSize = "";
                    String preDrilledHoleDiameter = "";
                    String dbvcHoleSize = "";
                    String unitCategory = "";
                    String no3xh = "";

                    // Format text or memo fields
                    userSku = objMsg.format_string(userSku, 1);
                    cadSoftSku = objMsg.format_string(cadSoftSku, 1);
                    cadSoftDescription = objMsg.format_string(cadSoftDescription, 1);
                    oseSku = objMsg.format_string(oseSku, 1);
                    oseDescription = objMsg.format_string(oseDescription, 1);

                    // Build SQL
                    m_strSQL = "INSERT INTO " + strTableName;
                    m_strSQL += " VALUES (";
                    m_strSQL += "'" + userSku + "', ";
                    m_strSQL += "'" + cadSoftSku + "', ";
                    m_strSQL += "'" + cadSoftDescription + "', ";
                    m_strSQL += "'" + oseSku + "', ";
                    m_strSQL += "'" + oseDescription + "', ";
                    m_strSQL += "'" + faucetHoleSize + "', ";
                    m_strSQL += "'" + preDrilledHoleDiameter + "', ";
                    m_strSQL += "'" + dbvcHoleSize + "', ";
                    m_strSQL += "'" + unitCategory + "', ";
                    m_strSQL += "'" + no3xh + "', ";
                    m_strSQL += "'" + no3xh + "', ";
                    m_strSQL += "'" + no3xh + "', ";
                    m_strSQL += "'" + no3xh + "'";
                    m_strSQL += ")";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblPosOptions dataset
                strTableName = "tblPosOptions";

                // Add default records
                if (dsData.Tables[strTableName].Rows.Count == 0)
                {
                    // Defaults are added before the foreach starts, because adding rows to the
                    // same Rows collection during enumeration would throw. An empty source gets
                    // the nine default rows; a source with any rows gets none.
                    AddDefaultRecords(strTableName);
                }

                // Process data records
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    // PosID is unboxed as Int32, and default rows carry 25 or 51 here.
                    int posID = (Int32)dr[0];
                    String name = dr[1].ToString();
                    String options = dr[2].ToString();
                    String defaultOption = dr[3].ToString();

                    // Format text or memo fields
                    name = objMsg.format_string(name, 1);
                    options = objMsg.format_string(options, 1);
                    defaultOption = objMsg.format_string(defaultOption, 1);

                    // Build SQL
                    m_strSQL = "INSERT INTO " + strTableName;
                    m_strSQL += " VALUES (";
                    m_strSQL += posID + ", ";
                    m_strSQL += "'" + name + "', ";
                    m_strSQL += "'" + options + "', ";
                    m_strSQL += "'" + defaultOption + "'";
                    m_strSQL += ")";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblPriceLevels tables
                strTableName = "tblPriceLevels";
                // Price level rows are inserted as read.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    // Named id, but ordinal 0 is PriceLevelID in the CreateTables schema.
                    int id = (Int32)dr[0];
                    String name = dr[1].ToString();
                    String mfg = dr[2].ToString();

                    // Format text or memo fields
                    name = objMsg.format_string(name, 1);
                    mfg = objMsg.format_string(mfg, 1);

                    // Build SQL
                    m_strSQL = "INSERT INTO " + strTableName;
                    m_strSQL += " VALUES (";
                    m_strSQL += id + ", ";
                    m_strSQL += "'" + name + "', ";
                    m_strSQL += "'" + mfg + "'";
                    m_strSQL += ")";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblProductPrices tables
                strTableName = "tblProductPrices";
                // Each price row is written as level, quoted SKU and unquoted price.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    int priceLevelID = (Int32)dr[0];
                    String userSku = dr[1].ToString();
                    Double price = (Double)dr[2];
                    
                    // Format text or memo fields
                    userSku = objMsg.format_string(userSku, 1);

                    // Build SQL
                    m_strSQL = "INSERT INTO " + strTableName;
                    m_strSQL += " VALUES (";
                    m_strSQL += priceLevelID + ", ";
                    m_strSQL += "'" + userSku + "', ";
                    // With invariant culture, a price of 12.5 is written as 12.5 whatever the
                    // current culture is.
                    m_strSQL += price.ToString(CultureInfo.InvariantCulture);
                    m_strSQL += ")";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblProducts tables
                strTableName = "tblProducts";
                // Product rows are inserted with no duplicate check on Sku.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    // Ordinals 0 to 21 are read in CreateTables order. The Double ordinals (4 to
                    // 9, 16, 17, 20 and 21) must hold numbers, since a DBNull in any of them
                    // throws on unboxing. The Boolean ordinals are 14, 15 and 18.
                    String sku = dr[0].ToString();
                    String desc = dr[1].ToString();
                    String unit = dr[2].ToString();
                    String category = dr[3].ToString();
                    Double cost = (Double)dr[4];
                    Double retail1 = (Double)dr[5];
                    Double retail2 = (Double)dr[6];
                    Double retail3 = (Double)dr[7];
                    Double retail4 = (Double)dr[8];
                    Double retail5 = (Double)dr[9];
                    String lpakSku = dr[10].ToString();
                    String mfgSku = dr[11].ToString();
                    String mfgId = dr[12].ToString();
                    String lpakSkuDescription = dr[13].ToString();
                    Boolean discontinuedYN = Convert.ToBoolean(dr[14].ToString());
                    Boolean displayInReportsYN = Convert.ToBoolean(dr[15].ToString());
                    Double replacementCost = (Double)dr[16];
                    Double marketCost = (Double)dr[17];
                    Boolean unitAssignedYN = Convert.ToBoolean(dr[18].ToString());
                    String qgpUnit = dr[19].ToString();
                    Double cuFt = (Double)dr[20];
                    Double weight = (Double)dr[21];
                    // These seven values have no source column and are always written as 0.
                    int onSchedule = 0;
                    int onSchedule_OOS = 0;
                    int onOrder_OOS = 0;
                    int onBackOrder = 0;
                    int onBackOrder_OOS = 0;
                    int actualRetail = 0;
                    int actualPrice = 0;

                    // Format text or memo fields
                    sku = objMsg.format_string(sku, 1);
                    desc = objMsg.format_string(desc, 1);
                    unit = objMsg.format_string(unit, 1);
                    category = objMsg.format_string(category, 1);
                    lpakSku = objMsg.format_string(lpakSku, 1);
                    mfgSku = objMsg.format_string(mfgSku, 1);
                    mfgId = objMsg.format_string(mfgId, 1);
                    lpakSkuDescription = objMsg.format_string(lpakSkuDescription, 1);
                    qgpUnit = objMsg.format_string(qgpUnit, 1);

                    // Build SQL
                    m_strSQL = "INSERT INTO " + strTableName;
                    m_strSQL += " VALUES (";
                    m_strSQL += "'" + sku + "', ";
                    m_strSQL += "'" + desc + "', ";
                    m_strSQL += "'" + unit + "', ";
                    m_strSQL += "'" + category + "', ";
                    m_strSQL += cost.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += retail1.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += retail2.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += retail3.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += retail4.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += retail5.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += "'" + lpakSku + "', ";
                    m_strSQL += "'" + mfgSku + "', ";
                    m_strSQL += "'" + mfgId + "', ";
                    m_strSQL += "'" + lpakSkuDescription + "', ";
                    if (discontinuedYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                    if (displayInReportsYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                    m_strSQL += replacementCost.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += marketCost.ToString(CultureInfo.InvariantCulture) + ", ";
                    if (unitAssignedYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                    m_strSQL += "'" + qgpUnit + "', ";
                    m_strSQL += cuFt.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += weight.ToString(CultureInfo.InvariantCulture) + ", ";
                    // After weight comes a constant 1 with no variable behind it, then the seven
                    // zeros, for 30 values in total.
                    m_strSQL += "1, ";
                    m_strSQL += onSchedule + ", ";
                    m_strSQL += onSchedule_OOS + ", ";
                    m_strSQL += onOrder_OOS + ", ";
                    m_strSQL += onBackOrder + ", ";
                    m_strSQL += onBackOrder_OOS + ", ";
                    m_strSQL += actualRetail + ", ";
                    m_strSQL += actualPrice;
                    m_strSQL += ")";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblSellFactorLevels dataset
                strTableName = "tblSellFactorLevels";

                // Add default records
                if (dsData.Tables[strTableName].Rows.Count == 0)
                {
                    // Same rule as tblPosOptions: an empty source gets the five default levels
                    // before the loop reads the table.
                    AddDefaultRecords(strTableName);
                }

                // Process data records
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    // ID is unboxed as Int32; default rows carry 1 to 5 here.
                    int id = (Int32)dr[0];
                    String name = dr[1].ToString();
                    String dislayName = dr[2].ToString();

                    // Format text or memo fields
                    name = objMsg.format_string(name, 1);
                    dislayName = objMsg.format_string(dislayName, 1);

                    // Build SQL
                    m_strSQL = "INSERT INTO " + strTableName;
                    m_strSQL += " VALUES (";
                    m_strSQL += id + ", ";
                    m_strSQL += "'" + name + "', ";
                    m_strSQL += "'" + dislayName + "'";
                    m_strSQL += ")";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblSystem dataset
                strTableName = "tblSystem";

                // The target tblSystem is updated rather than inserted into, because DeleteRecords
                // leaves it in place. The UPDATE has no WHERE clause, so every target row receives
                // the values, and with several source rows the last one processed wins. With no
                // source rows, nothing is changed.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    // Reading starts at ordinal 1. DBversion is not part of the SET list, so the
                    // target keeps its own version value.
                    Boolean pp_MasterYN = Convert.ToBoolean(dr[1].ToString());
                    String pswrd_Master = dr[2].ToString();
                    Boolean pp_OptionsYN = Convert.ToBoolean(dr[3].ToString());
                    String pswrd_Options = dr[4].ToString();
                    Boolean pp_MappingYN = Convert.ToBoolean(dr[5].ToString());
                    String pswrd_Mapping = dr[6].ToString();
                    Boolean pp_GroupsYN = Convert.ToBoolean(dr[7].ToString());
                    String pswrd_Groups = dr[8].ToString();
                    Boolean pp_ReportDesignerYN = Convert.ToBoolean(dr[9].ToString());
                    String pswrd_ReportDesigner = dr[10].ToString();

                    // Format text or memo fields
                    pswrd_Master = objMsg.format_string(pswrd_Master, 1);
                    pswrd_Options = objMsg.format_string(pswrd_Options, 1);
                    pswrd_Mapping = objMsg.format_string(pswrd_Mapping, 1);
                    pswrd_Groups = objMsg.format_string(pswrd_Groups, 1);
                    pswrd_ReportDesigner = objMsg.format_string(pswrd_ReportDesigner, 1);

                    // Build SQL
                    m_strSQL = "UPDATE " + strTableName + " SET ";
                    if (pp_MasterYN) { m_strSQL += "PP_MasterYN = 1, "; } else { m_strSQL += "PP_MasterYN = 0, "; }
                    m_strSQL += "Pswrd_Master = '" + pswrd_Master + "', ";
                    if (pp_OptionsYN) { m_strSQL += "PP_OptionsYN = 1, "; } else { m_strSQL += "PP_OptionsYN = 0, "; }
                    m_strSQL += "Pswrd_Options = '" + pswrd_Options + "', ";
                    if (pp_MappingYN) { m_strSQL += "PP_MappingYN = 1, "; } else { m_strSQL += "PP_MappingYN = 0, "; }
                    m_strSQL += "Pswrd_Mapping = '" + pswrd_Mapping + "', ";
                    if (pp_GroupsYN) { m_strSQL += "PP_GroupsYN = 1, "; } else { m_strSQL += "PP_GroupsYN = 0, "; }
                    m_strSQL += "Pswrd_Groups = '" + pswrd_Groups + "', ";
                    if (pp_ReportDesignerYN) { m_strSQL += "PP_ReportDesignerYN = 1, "; } else { m_strSQL += "PP_ReportDesignerYN = 0, "; }
                    // The last assignment has no trailing comma because it ends the SET list.
                    m_strSQL += "Pswrd_ReportDesigner = '" + pswrd_ReportDesigner + "'";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblUnit tables
                strTableName = "tblUnit";
                // Unit rows are inserted as read.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    int id = (Int32)dr[0];
                    // AppUnitYN is at ordinal 1, before Name, and is written as the second value.
                    Boolean appUnitYN = Convert.ToBoolean(dr[1].ToString());
                    String name = dr[2].ToString();
                    String description = dr[3].ToString();

                    // Format text or memo fields
                    name = objMsg.format_string(name, 1);
                    description = objMsg.format_string(description, 1);

                    // Build SQL
                    m_strSQL = "INSERT INTO " + strTableName;
                    m_strSQL += " VALUES (";
                    m_strSQL += id + ", ";
                    if (appUnitYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                    m_strSQL += "'" + name + "', ";
                    m_strSQL += "'" + description + "'";
                    m_strSQL += ")";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblUnitConversion tables
                strTableName = "tblUnitConversion";
                // Conversion rows are inserted as read, with values taken by ordinal.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    String userSku = dr[0].ToString();
                    // Ordinal 1 is Operator in the CreateTables schema. It is held in cat11Unit
                    // and written as the second value.
                    String cat11Unit = dr[1].ToString();
                    // Ordinal 2 is UnitValue, unboxed as Double and written with invariant culture
                    // as the third value.
                    Double unitValue = (Double)dr[2];
                    // Ordinal 3 is MappedApp in the CreateTables schema. It is held in
                    // operatorValue and written as the fourth value.
                    String operatorValue = dr[3].ToString();
                    Boolean rndUpYN = Convert.ToBoolean(dr[4].ToString());
                    String tUnit = dr[5].ToString();
                    String pUnit = dr[6].ToString();

                    // Format text or memo fields
                    userSku = objMsg.format_string(userSku, 1);
                    cat11Unit = objMsg.format_string(cat11Unit, 1);
                    operatorValue = objMsg.format_string(operatorValue, 1);
                    tUnit = objMsg.format_string(tUnit, 1);
                    pUnit = objMsg.format_string(pUnit, 1);

                    // Build SQL
                    m_strSQL = "INSERT INTO " + strTableName;
                    m_strSQL += " VALUES (";
                    m_strSQL += "'" + userSku + "', ";
                    m_strSQL += "'" + cat11Unit + "', ";
                    m_strSQL += unitValue.ToString(CultureInfo.InvariantCulture) + ", ";
                    m_strSQL += "'" + operatorValue + "', ";
                    if (rndUpYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                    m_strSQL += "'" + tUnit + "', ";
                    m_strSQL += "'" + pUnit + "'";
                    m_strSQL += ")";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblUnitSynonyms tables
                strTableName = "tblUnitSynonyms";
                // Synonym rows become two-value inserts.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    // ID is unboxed as Int32, so a DBNull here throws.
                    int id = (Int32)dr[0];
                    String name = dr[1].ToString();

                    // Format text or memo fields
                    name = objMsg.format_string(name, 1);

                    // Build SQL
                    m_strSQL = "INSERT INTO " + strTableName;
                    m_strSQL += " VALUES (";
                    m_strSQL += id + ", ";
                    m_strSQL += "'" + name + "'";
                    m_strSQL += ")";

                    // Create SQL Command
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                    // Execute SQL
                    cmdInsert.ExecuteNonQuery();
                    cmdInsert.Dispose();
                }
                i++;

                // Export tblUsage tables
                strTableName = "tblUsage";

                // Same duplicate-ID check as tblCategories. The insert has six values, like
                // tblCPhase.
                foreach (DataRow dr in dsData.Tables[strTableName].Rows)
                {
                    int iCount = 0;
                    object objValue = null;

                    String id = dr[0].ToString();
                    String name = dr[1].ToString();
                    int orderID = (Int32)dr[2];
                    Boolean importYN = Convert.ToBoolean(dr[3].ToString());
                    Boolean lockYN = Convert.ToBoolean(dr[4].ToString());
                    Boolean allowDeleteYN = Convert.ToBoolean(dr[5].ToString());

                    // Format text or memo fields
                    id = objMsg.format_string(id, 1);
                    name = objMsg.format_string(name, 1);

                    // Validate for duplicate ID
                    m_strSQL = "SELECT COUNT(*)";
                    m_strSQL += " FROM " + strTableName;
                    m_strSQL += " WHERE ID = '" + id + "'";
                    cmdInsert = new SqlCeCommand(m_strSQL, objConn);
                    objValue = cmdInsert.ExecuteScalar();
                    if (!DBNull.Value.Equals(objValue) && objValue != null)
                    {
                        iCount = (Int32)objValue;
                    }
                    cmdInsert.Dispose();

                    // Build SQL if not found during ID test
                    if (iCount == 0)
                    {
                        m_strSQL = "INSERT INTO " + strTableName;
                        m_strSQL += " VALUES (";
                        m_strSQL += "'" + id + "', ";
                        m_strSQL += "'" + name + "', ";
                        m_strSQL += orderID + ", ";
                        if (importYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                        if (lockYN) { m_strSQL += "1, "; } else { m_strSQL += "0, "; }
                        if (allowDeleteYN) { m_strSQL += "1"; } else { m_strSQL += "0"; }
                        m_strSQL += ")";

                        // Create SQL Command
                        cmdInsert = new SqlCeCommand(m_strSQL, objConn, objTran);

                        // Execute SQL
                        cmdInsert.ExecuteNonQuery();
                        cmdInsert.Dispose();
                    }
                }

                // The only commit. Until it runs, none of the inserts or the tblSystem update is
                // committed, and an exception anywhere before it rolls them all back.
                objTran.Commit();
                return (true);
            }
            catch (Exception e)
            {
                // Display error
                m_strMsg = e.Message + "\n";
                // i still holds the number of the table being processed. A bad price in
                // tblProductPrices, for example, is reported as Process #11.
                m_strMsg += "Error on Process #" + i;
                objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Ex", true, true);

                // Abort transaction
                if (objTran != null) { objTran.Rollback(); }

                // The target tables stay as DeleteRecords left them, empty, because the rollback
                // removes every insert.
                return (false);
            }
            // Close pos connection
            // Cleanup resources
            finally
            {
                // The transaction is disposed before the connection is closed. It is already
                // committed or rolled back by then.
                if (objTran != null) { objTran.Dispose(); }
                if (objConn != null)
                {
                    objConn.Close();
                    objConn.Dispose();
                }
            }
        }

        // FUNCTION - Populate tables (without ID field duplicates)***
        private Boolean Populate()
        {
            // Loads the 18 source tables into their dsData tables, in the order Export later
            // writes them. i numbers the table, so a failure is logged as "Error on Process #n",
            // with n running from 1 for tblCatalogs to 18 for tblUsage. A false result from the
            // loader is logged and stops the method at once; an exception is displayed instead.
            int i = 1;
            String strTableName = "";

            try
            {
                // clsDbase reads each source table into dsData. The dataset table name is passed
                // separately from the SQL, so the source and dataset names can differ.
                clsDbase objConn = new clsDbase();
                clsLog objLog = new clsLog();

                // Source tables
                strTableName = "tblCatalogs";
                m_strSQL = "SELECT * FROM " + strTableName;
                // The arguments are the query, the dataset table to fill and dsData itself. A
                // false result is logged, not shown in the message box.
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblCategories";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblCostSurcharge";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblCPhase";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblCustomer";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblFactorList";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblMfg";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblMSkus";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblPosOptions";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblPriceLevels";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblProductPrices";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblProducts";
                // Reads from the source table tblP, while the rows go into the dataset table
                // tblProducts, which Export writes to the target tblProducts.
                m_strSQL = "SELECT * FROM tblP";
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblSellFactorLevels";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                // Loaded like the others, but Export uses these rows only for an UPDATE of the
                // existing target row.
                strTableName = "tblSystem";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblUnit";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;
 
                strTableName = "tblUnitConversion";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblUnitSynonyms";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }
                i++;

                strTableName = "tblUsage";
                m_strSQL = "SELECT * FROM " + strTableName;
                if (!objConn.runQueryAccess_populateDsTable(m_strSQL, strTableName, dsData))
                {
                    m_strMsg = "Error on Process #" + i;
                    objLog.writeMessageToFile(m_strMsg, CLASS_TITLE + "PoP", true);
                    return false;
                }

                // All 18 tables were loaded without a false result.
                return (true);
            }
            catch (Exception e)
            {
                // Display error
                m_strMsg = e.Message + "\n";
                // i names the table whose load threw, using the same numbering as the logged
                // failures.
                m_strMsg += "Error on Process #" + i;
                objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":PoP", true, true);

                return (false);
            }
        }

        // FUNCTION - Update System table ***
        private void UpdateTable_tblSystem()
        {
            // Sets ConvertedYN to 1 on every tblSystem row. CheckDbaseVersion reads this flag.
            // Errors are displayed and swallowed, so neither CheckDbaseVersion nor ConvertData
            // sees a failure here.
            const String strTableName = "tblSystem";

            try
            {
                // Update system table
                clsDB_SQL objSqlConn = new clsDB_SQL();
                // With no WHERE clause, every row of tblSystem is updated.
                m_strSQL = "UPDATE " + strTableName + " SET ";
                m_strSQL += "ConvertedYN = 1";
                // Runs through clsDB_SQL, separately from Export's committed transaction. If it
                // fails, the data stays converted while the flag stays unset.
                objSqlConn.ExecuteNonQuery(m_strSQL);
            }
            catch (Exception e)
            {
                // Display error
                objMsg.displayMessage(e.Message, CLASS_TITLE + ":UT Sys", true, true);
            }
        }
        #endregion FUNCTIONS GENERAL
    }
}
