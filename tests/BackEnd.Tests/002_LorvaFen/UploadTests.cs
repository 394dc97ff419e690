/*
 * Uploads the estimator and pricing data to an MVP server started locally, once with the account's
 * password and once with another password. It checks both the flag that UPLOAD returns and what
 * the server stored. Before the uploads, the estimator database gets one product row, the server
 * folder gets an accounts file with a single login, and clsData is filled in. clsUpload is then
 * built by reflection through LF. After both runs, the received XML must hold the price level, the
 * customer discount and the product, and the log must record the refused login.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace BackEnd.Tests.LorvaFen
{
    [Collection("LorvaFen")]
    public class UploadTests
    {
        /// <summary>
        /// The MS Dynamics 2013 import reads SQL Server, which does not run here: its tables are filled
        /// as that import leaves them, and the upload runs as frmMain starts it after the estimator export.
        /// </summary>
        [Fact]
        public void TheMsDynamicsDataIsUploadedToTheMvpServiceOrRefusedForAWrongLogin()
        {
            string dir = LF.NewDataPath();
            string db = Machine.InstallEstimator(Path.Combine(dir, "OSE"),
                "INSERT INTO tblCommon_Product (ProductID, UserSku, UserDescription, Unit, ListPrice) VALUES (7, 'SKU7', 'Door', 'EA', 120.5);");
            string server = Path.Combine(dir, "mvp");
            Directory.CreateDirectory(Path.Combine(server, "received"));
            File.WriteAllText(Path.Combine(server, "accounts.xml"), "<Accounts><Account Login=\"demo\" Password=\"demo123\" GroupID=\"1\" AccountName=\"Demo\" /></Accounts>");

            var options = new global::LorvaFen.clsData();
            options.strDefaultPOS = "MS Dynamics 2013";
            // Column 8 of the ONSITE ESTIMATOR row receives the path that InstallEstimator
            // returned, so the upload reads the product inserted above.
            options.objData.Tables["tblAppDetails"].Select("AppName = 'ONSITE ESTIMATOR'")[0][8] = db;
            options.objData.Tables["IP_PRDTL"].Rows.Add("LEVEL1", 10.0, 1.0, 99.0, 3);
            options.objData.Tables["IP_PLDTL"].Rows.Add(4, "CUST1", "SKU7", "WOOD", "LEVEL1", 7, 3, 2);

            // The server exists only inside this using block, so both uploads finish before it is
            // disposed, and the received file is read afterwards.
            using (var mvp = new MVPServer.Server(server, 0))
            {
                mvp.Start();
                var strip = new StatusStrip();
                var label = new ToolStripStatusLabel();
                foreach (string password in new[] { "demo123", "wrong" })
                {
                    // Each password gets a new clsUpload, but all of them share the same options,
                    // status strip and label; the type is found by name and UPLOAD is invoked by
                    // reflection.
                    object upload = Activator.CreateInstance(LF.Type("clsUpload"), options, strip, label);
                    bool ok = (bool)upload.GetType().GetMethod("UPLOAD").Invoke(upload, new object[] { "MS Dynamics 2013", mvp.Url, "demo", password });
                    // Only demo123, the password in accounts.xml, must return true.
                    Assert.Equal(password == "demo123", ok);
                }
            }
            var doc = new XmlDocument();
            // The file name carries the login, demo; only the accepted upload is expected to have
            // produced it.
            doc.Load(Path.Combine(server, "received", "DataTx_demo.last.xml"));
            Assert.Equal("LEVEL1", doc.SelectSingleNode("/OseData/ListDiscounts/Name").InnerText);
            Assert.Equal("CUST1", doc.SelectSingleNode("/OseData/CustomerProductDiscounts/CustID").InnerText);
            Assert.Equal("SKU7", doc.SelectSingleNode("/OseData/Product/Sku").InnerText);
            // 120.5 is the ListPrice inserted into tblCommon_Product, which shows the product was
            // read from the estimator database.
            Assert.Equal("120.5", doc.SelectSingleNode("/OseData/Product/ListPrice").InnerText);
            // The refused login leaves this message in the log under the data folder.
            Assert.Contains("Invalid Login or No Connection !", LF.Log(dir));
        }
    }
}
