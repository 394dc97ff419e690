/*
 * Runs the whole update end to end. Each test writes a product file, and sometimes a customer
 * file, into a fresh data folder, saves options naming the POS format, the import file and each
 * target application's path, clicks Run on the main form, and then inspects the files, databases
 * and log that the export leaves behind. Targets covered are two writers of update files, Compact
 * databases that are backed up before the export and restored after a failure, and a database
 * target that is skipped under Mono. Database contents are read back with LF.Query, whose result
 * joins columns with | and rows with newlines, as the expected strings show.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BackEnd.Tests.LorvaFen
{
    /// <summary>
    /// Tests in the LorvaFen collection do not run in parallel, and each of these saves options and
    /// opens the main form.
    /// </summary>
    [Collection("LorvaFen")]
    public class ExportTests
    {
        /// <summary>
        /// Imports a BisTrack file (two products), or the given POS file and customer file, and exports it to
        /// the applications whose paths are given.
        /// </summary>
        static Form Run(string dir, Dictionary<string, string> paths, string pos = "BisTrack", string content = null, string customers = null)
        {
            string file = Path.Combine(dir, "products.txt");
            // By default there are two products, with fields split by |: the sixth field is the
            // price and the fifth the category, as the exported values below show.
            File.WriteAllText(file, content ?? "BT1|BisTrack item|a|b|LUMBER|9.99|5.50|9|8|7\nBT2|Second item|a|b|TRIM|1.5|1|1.4|1.3|1.2\n");
            var options = new global::LorvaFen.clsData();
            options.strDefaultPOS = pos;
            options.Import_strLocalFolder = file;
            if (customers != null)
            {
                options.Import_strLocalFolder_Customers = Path.Combine(dir, "customers.txt");
                File.WriteAllText(options.Import_strLocalFolder_Customers, customers);
            }
            foreach (var kv in paths)
                options.objData.Tables["tblAppDetails"].Select("AppName = '" + kv.Key + "'")[0][8] = kv.Value;
            options.Save();
            var main = LF.Main();
            // Drive runs the click while handling any dialogs; the form is then closed and
            // returned, so a caller can still read its controls.
            LF.Drive(() => LF.Click(main, "btnRun"));
            main.Close();
            return main;
        }

        [Fact]
        public void DesignToolsAndProfessionalEstimatingGetTheirUpdateFiles()
        {
            string dir = LF.NewDataPath();
            Directory.CreateDirectory(Path.Combine(dir, "dt"));
            Directory.CreateDirectory(Path.Combine(dir, "pe"));
            Run(dir, new Dictionary<string, string> { { "Design Tools", Path.Combine(dir, "dt") }, { "Professional Estimating", Path.Combine(dir, "pe") } });

            // update.now starts with a version line, followed by Sku|price with two decimals, so
            // 1.5 becomes 1.50.
            Assert.Equal(new[] { "VERSION|12.00.02", "BT1|9.99", "BT2|1.50" }, File.ReadAllLines(Path.Combine(dir, "dt", "update.now")));
            string[] pe = File.ReadAllLines(Path.Combine(dir, "pe", "ProductUpdate_PE.pe7"));
            Assert.Equal(2, pe.Length);
            // A fixed-width line: category 10, Sku 20, description 50 and a blank 10, all
            // left-aligned, then six right-aligned numbers of width 10 with two decimals; for BT1
            // these are 9.99, 9, 8, 7, 7 and the cost 5.5.
            Assert.Equal(String.Format("{0,-10}{1,-20}{2,-50}{3,-10}{4,10:#.00}{5,10:#.00}{6,10:#.00}{7,10:#.00}{8,10:#.00}{9,10:#.00}",
                "LUMBER", "BT1", "BisTrack item", "", 9.99, 9.0, 8.0, 7.0, 7.0, 5.5), pe[0]);
        }

        [Fact]
        public void TheQuoteGeneratorSqlDatabaseGetsTheProductsAndABackup()
        {
            string dir = LF.NewDataPath();
            string db = Path.Combine(dir, "QG.sdf");
            // 002 writes the Quote Generator layouts up to database version 3.1; the shipped schema is
            // 3.6, whose tblProducts has three more columns at its end.
            Machine.MakeDatabase(db, File.ReadAllText(Machine.Repo("005_ZenvonoQG/Database/QG.sql"))
                + "\nALTER TABLE tblProducts DROP COLUMN SecondaryCategory; ALTER TABLE tblProducts DROP COLUMN SupplierName;"
                + " ALTER TABLE tblProducts DROP COLUMN SupplierSku; UPDATE tblSystem SET DBversion = 3.1;");
            Run(dir, new Dictionary<string, string> { { "QUOTE GENERATOR SQL", db } });

            // The export leaves a backup, BU_QG.sdf, in the data folder.
            Assert.True(File.Exists(Path.Combine(dir, "BU_QG.sdf")));
            Assert.Contains("BT1|BisTrack item", LF.Query(db, "SELECT Sku, Description FROM tblProducts WHERE Sku = 'BT1'"));
            Assert.Contains("Export to QUOTE GENERATOR SQL done.", LF.Log(dir));
        }

        [Fact]
        public void AFailedQuoteGeneratorSqlExportRestoresTheDatabaseUnderItsOwnName()
        {
            string dir = LF.NewDataPath();
            string db = Path.Combine(dir, "Quotes.sdf");
            // On the shipped 3.6 schema the export fails at tblProducts, and the backup is put back.
            Machine.MakeDatabase(db, File.ReadAllText(Machine.Repo("005_ZenvonoQG/Database/QG.sql")));
            Run(dir, new Dictionary<string, string> { { "QUOTE GENERATOR SQL", db } });

            Assert.Contains("Export to QUOTE GENERATOR SQL failed.", LF.Log(dir));
            Assert.True(File.Exists(db));
            // The backup keeps the name BU_QG.sdf although the database is Quotes.sdf; the
            // database restored under its own name must match that backup byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "BU_QG.sdf")), File.ReadAllBytes(db));
        }

        [Fact]
        public void TheOnSiteEstimatorDatabaseGetsTheProductsAndCategories()
        {
            string dir = LF.NewDataPath();
            // The categories step finds the estimator's database through its registry values only.
            string db = Machine.InstallEstimator(dir);
            Run(dir, new Dictionary<string, string> { { "ONSITE ESTIMATOR", db } });

            Assert.True(File.Exists(Path.Combine(dir, "BU_LuxDB35.sdf")));
            Assert.Contains("Export to ONSITE ESTIMATOR done.", LF.Log(dir));
            Assert.Equal("BT1|BisTrack item\nBT2|Second item", LF.Query(db, "SELECT UserSku, UserDescription FROM tblCommon_Product ORDER BY UserSku"));
            // IDs 1 to 3: GENERAL, then the import's two categories, LUMBER and TRIM.
            Assert.Equal("1|GENERAL\n2|LUMBER\n3|TRIM", LF.Query(db, "SELECT ID, Name FROM tblCommon_ProductCategories ORDER BY ID"));
            // Each product is linked to its category through the assignment table, which joins
            // ProductID to the product and ProductCategoryID to the category.
            Assert.Equal("BT1|LUMBER\nBT2|TRIM", LF.Query(db, "SELECT p.UserSku, c.Name FROM tblCommon_AssignedProductCategories a"
                + " JOIN tblCommon_Product p ON p.ProductID = a.ProductID JOIN tblCommon_ProductCategories c ON c.ID = a.ProductCategoryID ORDER BY p.UserSku"));
        }

        [Fact]
        public void ASecondExportIntoTheOnSiteEstimatorDatabaseUpdatesAndAddsProducts()
        {
            string dir = LF.NewDataPath();
            string db = Machine.InstallEstimator(dir);
            Run(dir, new Dictionary<string, string> { { "ONSITE ESTIMATOR", db } });
            // the next product gets MAX(ProductID) + 1, ProductID being BIGINT
            Run(dir, new Dictionary<string, string> { { "ONSITE ESTIMATOR", db } }, content: "BT1|BisTrack item|a|b|LUMBER|12.50|6.25|9|8|7\nBT3|Third item|a|b|TRIM|2|1|1|1|1\n");

            // Splitting on the message gives one more piece than it has occurrences, so Length - 1
            // counts them; both runs must report success.
            Assert.Equal(2, LF.Log(dir).Split(new[] { "Export to ONSITE ESTIMATOR done." }, StringSplitOptions.None).Length - 1);
            // After the second run BT1 keeps ProductID 2 and has its cost changed to 6.25, BT2
            // from the first run stays at 3, and BT3 is added as 4, one more than the largest ID.
            Assert.Equal("2|BT1|6.25\n3|BT2|1.0\n4|BT3|1.0", LF.Query(db, "SELECT ProductID, UserSku, Cost FROM tblCommon_Product ORDER BY ProductID"));
        }

        [Fact]
        public void AnInchMarkInADescriptionReachesTheOnSiteEstimatorDatabaseAsItIs()
        {
            string dir = LF.NewDataPath();
            string db = Machine.InstallEstimator(dir);
            // The description contains a double quote, which must be stored exactly as written,
            // neither escaped nor doubled.
            Run(dir, new Dictionary<string, string> { { "ONSITE ESTIMATOR", db } }, content: "BT1|2x4 12\" board|a|b|LUMBER|9.99|5.50|9|8|7\n");

            Assert.Equal("BT1|2x4 12\" board", LF.Query(db, "SELECT UserSku, UserDescription FROM tblCommon_Product"));
        }

        [Fact]
        public void TheOnSiteEstimatorDatabaseGetsTheCustomersWithTheirCompanyNames()
        {
            string dir = LF.NewDataPath();
            string db = Machine.InstallEstimator(dir);
            // Cashier Pro: a customer has 17 fields, the company name in field 3; a product has 28.
            string product = "CP1^^^Cashier item" + new string('^', 24);
            // 3 carets, 1 before the address and 12 more make 16 separators, so 17 fields, with
            // the address right after the company name.
            Run(dir, new Dictionary<string, string> { { "ONSITE ESTIMATOR", db } }, "Cashier Pro", product, "C1^^^Acme Lumber^1 Main St" + new string('^', 12));
            Assert.Equal("C1|Acme Lumber|1 Main St", LF.Query(db, "SELECT CustID, CompanyName, Address FROM tblCommon_Customer"));

            // Same customer with a new company name and no address (3 + 13 carets, still 17
            // fields); a single row must result, updated and not duplicated.
            Run(dir, new Dictionary<string, string> { { "ONSITE ESTIMATOR", db } }, "Cashier Pro", product, "C1^^^Acme Building Supply" + new string('^', 13));
            Assert.Equal("C1|Acme Building Supply", LF.Query(db, "SELECT CustID, CompanyName FROM tblCommon_Customer"));
        }

        [Fact]
        public void TheAccessQuoteGeneratorIsNotOpenedUnderMono()
        {
            string dir = LF.NewDataPath();
            File.WriteAllText(Path.Combine(dir, "QG.mdb"), "");
            Run(dir, new Dictionary<string, string> { { "QUOTE GENERATOR", Path.Combine(dir, "QG.mdb") } });
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Contains("Export to QUOTE GENERATOR (Access database through OleDb) is not available under Mono.", LF.Log(dir));
            // Because the target is skipped, no backup is made for it.
            Assert.False(File.Exists(Path.Combine(dir, "BU_QG.mdb")));
        }

        [Fact]
        public void AMissingDatabaseIsLoggedAndTheUpdateReportsIt()
        {
            string dir = LF.NewDataPath();
            // No database exists at this path, so the export fails.
            var main = Run(dir, new Dictionary<string, string> { { "QUOTE GENERATOR SQL", Path.Combine(dir, "QG.sdf") } });
            Assert.Contains("Export to QUOTE GENERATOR SQL failed.", LF.Log(dir));
            // The tool strip's status label reports the failure as well as the log.
            Assert.Equal("Update NOT complete (see LOG).", ((ToolStripItem)LF.Get(main, "tbLabel2")).Text);
        }
    }
}
