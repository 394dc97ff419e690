/*
 * Runs the FTP side of the program against LF.Ftp, a local server that serves a temporary root
 * folder on its own port. Covered are the options form's connection test, the FTP browser dialog,
 * the download during Run, and deletion of the remote source file when that option is on. Dialogs
 * are answered through LF.Drive, which takes handlers keyed by form name and returns the texts of
 * the messages shown. Failures are therefore asserted by message prefix.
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
    [Collection("LorvaFen")]
    public class FtpTests
    {
        static string Root(string dir)
        {
            // The root holds in/products.txt and an empty in/old folder, which the browser test
            // expects to see listed as [Dir] old.
            string root = Path.Combine(dir, "ftproot");
            Directory.CreateDirectory(Path.Combine(root, "in", "old"));
            File.WriteAllText(Path.Combine(root, "in", "products.txt"), "BT1|BisTrack item|a|b|LUMBER|9.99|5.50\n");
            return root;
        }

        [Fact]
        public void TheOptionsFtpTestFindsTheFileOrReportsAWrongLogin()
        {
            string dir = LF.NewDataPath();
            using (var ftp = new LF.Ftp(Root(dir)))
            {
                var main = LF.Main();
                // The options form is filled twice with user u: password p finds both folder and
                // file, while "wrong" must end in the test's error message.
                foreach (string password in new[] { "p", "wrong" })
                {
                    List<string> shown = LF.Drive(() => LF.Click(main, "btnOptions"), new Dictionary<string, Action<Form>>
                    {
                        { "frmOptions", f =>
                            {
                                ((RadioButton)LF.Get(f, "rBtnRemoteServer")).Checked = true;
                                ((TextBox)LF.Get(f, "txtDbase_ServerAddress")).Text = "127.0.0.1";
                                ((NumericUpDown)LF.Get(f, "numericDbase_ServerPort")).Value = ftp.Port;
                                ((TextBox)LF.Get(f, "txtDbase_UserName")).Text = "u";
                                ((TextBox)LF.Get(f, "txtDbase_Password")).Text = password;
                                ((ComboBox)LF.Get(f, "cboDbase_TransferMode")).Text = "Pasive";
                                ((TextBox)LF.Get(f, "txtDbase_RemoteFile")).Text = "/in/products.txt";
                                // The test button reports through a message that Drive collects;
                                // closing the form ends the handler.
                                LF.Click(f, "btnDbase_Test");
                                f.Close();
                            } }
                    });
                    if (password == "p")
                        Assert.Contains(shown, m => m.StartsWith("FTP Test") && m.Contains("Folder Found = True") && m.Contains("File Found = True"));
                    else
                        Assert.Contains(shown, m => m.StartsWith("C_FTP:File Test") && m.Contains("Error !"));
                }
                main.Close();
            }
        }

        [Fact]
        public void BrowseFtpListsTheFoldersAndFiles()
        {
            string dir = LF.NewDataPath();
            using (var ftp = new LF.Ftp(Root(dir)))
            {
                var options = new global::LorvaFen.clsData();
                ftp.Set(options, "/in/products.txt");
                options.Save();
                var main = LF.Main();
                string[] tree = null, files = null;
                List<string> shown = LF.Drive(() => LF.Click(main, "btnBrowseFTP"), new Dictionary<string, Action<Form>>
                {
                    { "frmBrowseFTP", f =>
                        {
                            LF.Click(f, "btnConnect");
                            var t = (TreeView)LF.Get(f, "treeFolders");
                            // Flattens the tree into top-level names plus parent\child paths, one
                            // level down.
                            tree = t.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(n.Nodes.Cast<TreeNode>().Select(c => n.Text + "\\" + c.Text))).ToArray();
                            // Names come from column 0 of tblGrid_Files in the form's objData and
                            // are sorted so the server's order does not matter; folders carry a
                            // [Dir] prefix.
                            files = ((DataSet)LF.Get(f, "objData")).Tables["tblGrid_Files"].Rows.Cast<DataRow>().Select(r => (string)r[0]).OrderBy(x => x).ToArray();
                            f.Close();
                        } }
                });
                main.Close();
                Assert.Empty(shown);
                Assert.Equal(new[] { "in", "in\\old" }, tree);
                Assert.Equal(new[] { "[Dir] old", "products.txt" }, files);
            }
        }

        [Fact]
        public void TheUpdateFetchesTheSourceFileByFtpAndDeletesItWhenSet()
        {
            string dir = LF.NewDataPath();
            string root = Root(dir);
            using (var ftp = new LF.Ftp(root))
            {
                var options = new global::LorvaFen.clsData();
                options.strDefaultPOS = "BisTrack";
                ftp.Set(options, "/in/products.txt");
                options.Save();
                var main = LF.Main();
                LF.Drive(() => LF.Click(main, "btnRun"));
                // The fetched file was imported, so the first product row has Sku BT1, and the
                // remote file remains because deletion is off.
                Assert.Equal("BT1", LF.Options(main).objData.Tables["tblProducts"].Rows[0]["Sku"]);
                Assert.True(File.Exists(Path.Combine(root, "in", "products.txt")));
                main.Close();

                // With deletion on, the file is downloaded into the data folder's Downloads and
                // removed from the server.
                options.FTP_DeleteSourceFileYN = true;
                options.Save();
                main = LF.Main();
                LF.Drive(() => LF.Click(main, "btnRun"));
                main.Close();
                Assert.True(File.Exists(Path.Combine(dir, "Downloads", "products.txt")));
                Assert.False(File.Exists(Path.Combine(root, "in", "products.txt")));
            }
        }

        [Fact]
        public void ASourceFileInTheServersRootFolderIsDeletedWhenSet()
        {
            string dir = LF.NewDataPath();
            string root = Root(dir);
            // The source sits directly in the server root, so the remote path has no folder part.
            File.Move(Path.Combine(root, "in", "products.txt"), Path.Combine(root, "products.txt"));
            using (var ftp = new LF.Ftp(root))
            {
                var options = new global::LorvaFen.clsData();
                options.strDefaultPOS = "BisTrack";
                ftp.Set(options, "/products.txt");
                options.FTP_DeleteSourceFileYN = true;
                options.Save();
                var main = LF.Main();
                LF.Drive(() => LF.Click(main, "btnRun"));
                main.Close();
                Assert.True(File.Exists(Path.Combine(dir, "Downloads", "products.txt")));
                Assert.False(File.Exists(Path.Combine(root, "products.txt")));
            }
        }

        [Fact]
        public void AMissingRemoteFileOrServerAddressEndsInTheCodesMessage()
        {
            string dir = LF.NewDataPath();
            using (var ftp = new LF.Ftp(Root(dir)))
            {
                var options = new global::LorvaFen.clsData();
                options.strDefaultPOS = "BisTrack";
                // A remote file name that does not exist on the server.
                ftp.Set(options, "/in/missing.txt");
                options.Save();
                var main = LF.Main();
                List<string> shown = LF.Drive(() => LF.Click(main, "btnRun"));
                main.Close();
                // The download step reports the missing file in its own message, which has the
                // C_FTP:DF prefix.
                Assert.Contains(shown, m => m.StartsWith("C_FTP:DF") && m.Contains("File not found on Remote Server"));

                // With the server address emptied, Connect in the browser must report Invalid
                // Server Address.
                options.Import_strServerAddress = "";
                options.Save();
                main = LF.Main();
                shown = LF.Drive(() => LF.Click(main, "btnBrowseFTP"), new Dictionary<string, Action<Form>>
                {
                    { "frmBrowseFTP", f => { LF.Click(f, "btnConnect"); f.Close(); } }
                });
                main.Close();
                Assert.Contains(shown, m => m.StartsWith("F_BrowseFTP:Connect") && m.Contains("Invalid Server Address"));
            }
        }
    }
}
