/*
 * Runs clsWebService against a local MVPServer that serves XML files written into a fresh
 * temporary folder, then checks the files, database rows and log text each job leaves behind. The
 * constructor builds the OSE, QG and server folders, installs the estimator database, points the
 * QG registry values at the QG folder and starts the server. Dispose undoes all three in reverse.
 * Rows reads database tables back as pipe-joined strings for comparison, and Gzip64 builds the
 * compressed payload that Upload takes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ValvoRio;
using Xunit;

namespace BackEnd.Tests.MVP
{
    /// <summary>
    /// The jobs of 007 clsWebService against the stand-in MVP server (stubs/MVPServer), started here on a
    /// free port. App 1 logs and downloads into the OSE folder (as stubs/OnSiteEstimator/setup.sh
    /// installs it), app 2 into the QG folder (registry QG SQL_dbPath).
    /// </summary>
    [Collection("ZenvonoRegistry")]
    public class clsWebServiceTests : IDisposable
    {
        /// <summary>
        /// A new Guid per instance gives each test its own folder tree, since xUnit creates a new
        /// instance for every test.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "valvorio-" + Guid.NewGuid().ToString("N"));
        private readonly string ose, qg, data;
        private readonly MVPServer.Server server;

        public clsWebServiceTests()
        {
            // The folders exist before Setup runs, so Dispose can still delete root if Setup fails
            // part way.
            ose = Dir("OSE"); qg = Dir("QG"); data = Dir("server");
            // On failure, server stays null and Dispose restores any registry values already set
            // before the exception is rethrown to xUnit.
            try { server = Setup(); }
            catch { Dispose(); throw; }
        }

        private MVPServer.Server Setup()
        {
            Machine.InstallEstimator(ose);
            Directory.CreateDirectory(Path.Combine(qg, "WebDownloads"));
            Machine.SetRegistry("QG", "SQL_dbPath", qg); Machine.SetRegistry("QG", "SQL_dbName", "QG.sdf");
            // The 'OLD' row is there so the product download test can show that the list is
            // replaced rather than added to.
            Machine.MakeDatabase(Path.Combine(qg, "QG.sdf"),
                "CREATE TABLE tblMspProducts(Sku NVARCHAR(50), Description NVARCHAR(250), Unit NVARCHAR(25));" +
                "INSERT INTO tblMspProducts VALUES ('OLD', 'Old product', 'EA');" +
                "CREATE TABLE tblWebDownloadLOG(DownloadDate NVARCHAR(100), Estimator NVARCHAR(100), WebAcct NVARCHAR(100), FileName NVARCHAR(100), TakeoffName NVARCHAR(100), TakeoffID BIGINT);");

            File.WriteAllText(Path.Combine(data, "accounts.xml"),
                "<Accounts><Account Login='demo' Password='secret' GroupID='4' AccountName='Acme Lumber' /></Accounts>");
            // The product with an empty Sku is expected to be left out, since
            // DownloadProductsMSP_ReplacesTheQGProductList expects only two rows.
            File.WriteAllText(Path.Combine(data, "products.xml"),
                "<Products><Product Sku='2X4-8' Description='Stud 2x4 8&apos;' Unit='EA' />" +
                "<Product Sku='' Description='no sku' Unit='EA' /><Product Sku='PLY-12' Description='Plywood' Unit='SHT' /></Products>");
            Directory.CreateDirectory(Path.Combine(data, "takeoffs"));
            File.WriteAllText(Path.Combine(data, "takeoffs", "101.xml"),
                "<?xml version='1.0'?><Takeoff><Customer><Name>Smith &amp; Co</Name></Customer><Job><Address>12 Oak St</Address></Job></Takeoff>");
            // Takeoff 102 has no File, so the download tests expect it logged under Name_Id
            // ("Garage_102") with ContainsDataYN False.
            File.WriteAllText(Path.Combine(data, "takeoffs", "queue.xml"),
                "<Queue><Takeoff Id='101' Login='demo' Estimator='Bob' Name='Kitchen' File='101.xml' />" +
                "<Takeoff Id='102' Login='demo' Estimator='Bob' Name='Garage' File='' /></Queue>");

            // Port 0 lets the server take a free port, and tests reach it through server.Url.
            MVPServer.Server mvp = new MVPServer.Server(data, 0);
            mvp.Start();
            return mvp;
        }

        public void Dispose()
        {
            if (server != null) server.Dispose();
            Machine.RestoreRegistry();
            // Only IOException is swallowed, so a leftover file does not fail the test, while any
            // other error still surfaces.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        [Fact]
        public void ValidateUserLogin_AcceptsTheAccountAndRefusesAWrongPassword()
        {
            clsWebService ws = new clsWebService(1);
            // Success returns 1 and refusal returns 0, and the refusal is written to RallaZo.log
            // in the OSE folder because the instance is app 1.
            Assert.Equal(1, ws.ValidateUserLogin("demo", "secret", server.Url));
            Assert.Equal(0, ws.ValidateUserLogin("demo", "wrong", server.Url));
            Assert.Contains("Login Error: Invalid login", File.ReadAllText(Path.Combine(ose, "RallaZo.log")));
        }

        [Fact]
        public void GetGroupInfo_ReturnsTheAccountsGroup_OrTheErrorCode()
        {
            clsWebService ws = new clsWebService(1);
            // 4 is the GroupID from accounts.xml, and a bad password gives -1.
            Assert.Equal(4, ws.GetGroupInfo("demo", "secret", server.Url));
            Assert.Equal(-1, ws.GetGroupInfo("demo", "wrong", server.Url));
        }

        [Fact]
        public void DownloadProductsMSP_ReplacesTheQGProductList()
        {
            Assert.Equal(0, new clsWebService(2).DownloadProductsMSP("demo", "secret", server.Url));
            // ORDER BY Sku puts "2X4-8" before "PLY-12" because '2' sorts before 'P', and &apos;
            // comes back as a plain apostrophe.
            Assert.Equal(new[] { "2X4-8|Stud 2x4 8'|EA", "PLY-12|Plywood|SHT" },
                Rows(Path.Combine(qg, "QG.sdf"), "SELECT Sku, Description, Unit FROM tblMspProducts ORDER BY Sku"));
        }

        [Fact]
        public void DownloadTakeoffs_WritesFilesAndLogRowsUntilTheQueueIsEmpty()
        {
            // The 7 is stored as PosID on every log row written by this call.
            Assert.Equal(0, new clsWebService(1).DownloadTakeoffs(7, "demo", "secret", server.Url));

            // The file name is Customer Name, Address and takeoff Id joined by underscores, with
            // &amp; decoded to "&".
            Assert.Contains("<Address>12 Oak St</Address>", File.ReadAllText(Path.Combine(ose, "TakeoffsWEB", "Smith & Co_12 Oak St_101.xml")));
            Assert.Equal(new[] { "Smith & Co_12 Oak St_101|Bob|True|Acme Lumber|Kitchen|101|7", "Garage_102|Bob|False|Acme Lumber|Garage|102|7" },
                Rows(Path.Combine(ose, "LuxDB35.sdf"), "SELECT Name, Estimator, ContainsDataYN, AccountName, TakeoffName, TakeoffID, PosID FROM tblMVP_TakeoffDownloadLOG ORDER BY TakeoffID"));
        }

        [Fact]
        public void DownloadOrdersMSP_WritesQGFilesAndLogRows()
        {
            Assert.Equal(0, new clsWebService(2).DownloadOrdersMSP("demo", "secret", server.Url));

            Assert.True(File.Exists(Path.Combine(qg, "WebDownloads", "Smith & Co_12 Oak St_101.xml")));
            Assert.Equal(new[] { "Bob|Acme Lumber|Smith & Co_12 Oak St_101|Kitchen|101", "Bob|Acme Lumber|Garage_102|Garage|102" },
                Rows(Path.Combine(qg, "QG.sdf"), "SELECT Estimator, WebAcct, FileName, TakeoffName, TakeoffID FROM tblWebDownloadLOG ORDER BY TakeoffID"));
        }

        [Fact]
        public void DownloadOrdersMSP_StopsAtAnOrderItCannotSave()
        {
            // Without WebDownloads the first order cannot be saved, so the call returns -1.
            Directory.Delete(Path.Combine(qg, "WebDownloads"));
            Assert.Equal(-1, new clsWebService(2).DownloadOrdersMSP("demo", "secret", server.Url));

            Directory.CreateDirectory(Path.Combine(qg, "WebDownloads"));
            Assert.Equal(0, new clsWebService(2).DownloadOrdersMSP("demo", "secret", server.Url));
            // After both runs the table holds only Garage_102, so the order that failed left no
            // row and was not offered again.
            Assert.Equal(new[] { "Garage_102" }, Rows(Path.Combine(qg, "QG.sdf"), "SELECT FileName FROM tblWebDownloadLOG"));
        }

        [Fact]
        public void Upload_DeliversTheData_WhichHashTestReadsBack()
        {
            string xml = "<?xml version=\"1.0\"?><OseData><Version>2</Version><MappedSkus><Sku>2X4-8</Sku></MappedSkus></OseData>";
            clsWebService ws = new clsWebService(2);

            // The first argument shows up as objectCode=2 in the server log, and a wrong password
            // returns -1 instead of 1.
            Assert.Equal(1, ws.Upload(2, "demo", "secret", server.Url, Gzip64(xml)));
            Assert.Equal(-1, ws.Upload(2, "demo", "wrong", server.Url, Gzip64(xml)));

            // The server unzips the payload and stores it as DataTx_1.xml, and only the accepted
            // upload is numbered.
            Assert.Equal(xml, File.ReadAllText(Path.Combine(data, "received", "DataTx_1.xml")));
            Assert.Contains("mode=Data Update objectCode=2", File.ReadAllText(Path.Combine(data, "received", "log.txt")));

            Assert.Equal(0, ws.HashTest("demo", "secret", server.Url));
            byte[] hash = SHA1.Create().ComputeHash(Encoding.Default.GetBytes(xml));
            // The expected text is the SHA-1 bytes written as decimal numbers with no separator,
            // so bytes 10 and 255 give "10255". The log is in the QG folder because ws is app 2.
            Assert.Contains("HASH Code = " + string.Concat(hash.Select(b => b.ToString())), File.ReadAllText(Path.Combine(qg, "RallaZo.log")));
        }

        [Fact]
        public void UploadTakeoff_DeliversTheTakeoff()
        {
            string xml = "<Takeoff><Job><Name>Kitchen</Name></Job></Takeoff>";
            // 101 is the takeoff id and 3 the status, and both appear in the server log line.
            Assert.Equal(1, new clsWebService(1).UploadTakeoff(3, "demo", "secret", server.Url, 101, "Kitchen", xml));

            Assert.Equal(xml, File.ReadAllText(Path.Combine(data, "received", "TakeoffTx_Rev2_1.xml")));
            Assert.Contains("name=Kitchen takeoffId=101 status=3", File.ReadAllText(Path.Combine(data, "received", "log.txt")));
        }

        [Fact]
        public void MessageLog_AppendsEntriesAndClearLOGRemovesTheFile()
        {
            clsMessaging log = new clsMessaging();
            log.WriteMessageToFile(ose, "first", "T:1", true);
            log.WriteMessageToFile(ose, "second", "T:2", false);
            string text = File.ReadAllText(Path.Combine(ose, "RallaZo.log"));
            // With the error flag set, the entry is "ERROR: " plus the title, then "Details: "
            // plus the message on the next line. Without the flag, it is "Transaction: " plus the
            // message.
            Assert.Contains("ERROR: T:1" + Environment.NewLine + "Details: first", text);
            Assert.Contains("Transaction: second", text);

            log.ClearLOG(ose);
            Assert.False(File.Exists(Path.Combine(ose, "RallaZo.log")));
        }

        // ------------------------------------------------------------------ helpers
        private string Dir(string name)
        {
            string d = Path.Combine(root, name);
            Directory.CreateDirectory(d);
            return d;
        }

        private static string[] Rows(string path, string sql)
        {
            List<string> rows = new List<string>();
            // The path is quoted in single quotes so folders with spaces still open.
            using (SqlCeConnection conn = new SqlCeConnection { ConnectionString = "Data Source = '" + path + "';" })
            {
                conn.Open();
                SqlCeDataReader r = new SqlCeCommand(sql, conn).ExecuteReader();
                while (r.Read())
                {
                    // The column count comes from the select list before " FROM ", so "SELECT Sku,
                    // Description, Unit FROM ..." gives 3. Queries must use plain column names
                    // without commas inside expressions.
                    int columns = sql.Substring(0, sql.IndexOf(" FROM ")).Split(',').Length;
                    // Values are joined with "|" in column order, for example
                    // "PLY-12|Plywood|SHT", and bit columns print as True or False.
                    rows.Add(string.Join("|", Enumerable.Range(0, columns).Select(i => r.GetValue(i).ToString())));
                }
                r.Close();
            }
            return rows.ToArray();
        }

        private static string Gzip64(string text)
        {
            MemoryStream ms = new MemoryStream();
            // The GZipStream must be disposed before ms.ToArray so the gzip trailer is written,
            // and ToArray still works on the closed MemoryStream.
            using (GZipStream z = new GZipStream(ms, CompressionMode.Compress))
            {
                // UTF-8 without a byte order mark, so the server receives exactly the XML text
                // that the test compares against.
                byte[] b = new UTF8Encoding(false).GetBytes(text);
                z.Write(b, 0, b.Length);
            }
            return Convert.ToBase64String(ms.ToArray());
        }
    }
}
