/*
 * Exercises the quote generator in-process. Each test gets its own temporary data folder and
 * database from the constructor and starts the main window with StartMain. It then calls the
 * window's quote, export, report and editor objects directly, or reaches private handlers and
 * fields through Run and Field. StartMain shares three fields with the tests: the closer timer
 * answers modal prompts from answers, feeds unitValue to the unit conversion dialog and records
 * every other dialog in boxes, which most tests expect to stay empty. Tests that need database
 * rows add them with AddProduct or Sql before StartMain, and Dispose restores the registry and
 * deletes the folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zenvono.QG;

namespace BackEnd.Tests.QuoteGenerator
{
    /// <summary>
    /// The Quote Generator (005) as Main starts it: frmMain through its Load, over a data folder made here
    /// (registry QG DataPath, QG.sdf from Database/QG.sql, the shipped Data and Schemas files, a partner
    /// install folder with the stand-in's files from stubs/DesignTools). Any window other than the main
    /// one (an error box) is closed by a timer and fails the test.
    /// </summary>
    [Collection("ZenvonoRegistry")]
    public class QuoteGeneratorTests : IDisposable
    {
        /// <summary>
        /// The path ends in a slash, so every path below is built by plain concatenation; xUnit
        /// creates a new instance per test, so each test gets its own GUID-named folder.
        /// </summary>
        private readonly string data = Path.Combine(Path.GetTempPath(), "qg-" + Guid.NewGuid().ToString("N")) + "/";
        /// <summary>
        /// Captions and texts of the dialogs the closer closed without an answer, in order; most
        /// tests end by asserting it is empty or holds one exact text.
        /// </summary>
        private readonly List<string> boxes = new List<string>();
        /// <summary>
        /// Maps a dialog title to the text the closer types into txtInput or selects in listInput
        /// before clicking btnOK.
        /// </summary>
        private readonly Dictionary<string, string> answers = new Dictionary<string, string>();
        /// <summary>
        /// A WinForms timer ticks only while a message loop runs, such as a modal dialog's own loop
        /// or Application.DoEvents; here it ticks every 500 ms.
        /// </summary>
        private readonly Timer closer = new Timer { Interval = 500 };
        /// <summary>
        /// When zero, the unit conversion dialog is recorded and closed like any other box; a
        /// positive value is typed into it and confirmed.
        /// </summary>
        private decimal unitValue;
        /// <summary>
        /// Set by StartMain and disposed in Dispose.
        /// </summary>
        private frmMain main;

        public QuoteGeneratorTests()
        {
            // Builds the layout the application reads: data files, schemas, the material folder
            // that DToolsDir points to, and the partner folder that holds the design file named in
            // DesignToolsCall.
            Directory.CreateDirectory(data + "Data");
            Directory.CreateDirectory(data + "Schemas");
            Directory.CreateDirectory(data + "DTools/Material");
            foreach (string f in Directory.GetFiles(Machine.Repo("stubs/DesignTools/Material")))
                File.Copy(f, data + "DTools/Material/" + Path.GetFileName(f));
            Directory.CreateDirectory(data + "Zenvono DesignTools");
            File.Copy(Machine.Repo("stubs/DesignTools/LEEDECK.XML"), data + "Zenvono DesignTools/LEEDECK.XML");
            foreach (string f in Directory.GetFiles(Machine.Repo("005_ZenvonoQG/Data")))
                File.Copy(f, data + "Data/" + Path.GetFileName(f));
            foreach (string f in Directory.GetFiles(Machine.Repo("005_ZenvonoQG/Schemas")))
                File.Copy(f, data + "Schemas/" + Path.GetFileName(f));
            // The database is built from the shipped SQL script; a few tests call MakeDatabase
            // again on the same file with an INSERT script to add a product.
            Machine.MakeDatabase(data + "QG.sdf", File.ReadAllText(Machine.Repo("005_ZenvonoQG/Database/QG.sql")));
            // Dispose puts these registry values back with RestoreRegistry.
            Machine.SetRegistry("QG", "DataPath", data);
            Machine.SetRegistry("Design Tools", "DToolsDir", data + "DTools");
        }

        [Fact]
        public void MainWindowStartsWithTheDatabaseLoaded()
        {
            StartMain();
            Assert.True(main.Visible);
            // The private flag is read by reflection; false means Load opened QG.sdf.
            Assert.False((bool)typeof(frmMain).GetField("ERROR_DatabaseNotLoadedYN", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main));
            // The 5 sell factor levels come from the database script, and the QGquotes folder is
            // created under the data path while the window starts.
            Assert.Equal(5, main.objData.dsData.Tables["tblSellFactorLevels"].Rows.Count);
            Assert.True(Directory.Exists(data + "QGquotes"));
            Assert.Empty(boxes);
        }

        [Fact]
        public void ImportsAQuoteFileIntoTheOrder()
        {
            StartMain();
            Import();
            // Single() also shows the item line was imported once; the name, quantity 12 and group
            // Walls come from the file Import writes.
            DataRow item = main.objQuote.dsQuote.Tables["tblOrder"].Select("ProductSku = 'STUD-8'").Single();
            Assert.Equal("Stud 2x4 8ft", item["ProductName"]);
            Assert.Equal(12.0, item["Qty"]);
            Assert.Equal("Walls", item["CPhase"]);
            Assert.Empty(boxes);
        }

        [Fact]
        public void ImportsAnEcsFileWhoseLastFieldsAreLeftOff()
        {
            StartMain();
            string file = data + "Imports/ecs.txt";
            // A 16-wide SKU, a 40-wide description, a 4-wide unit field and one 10-wide price end
            // the line, so the remaining price fields of the layout are absent.
            File.WriteAllText(file, "ECS1".PadRight(16) + "ECS item".PadRight(40) + "   3" + "      7.25\n");
            // Queues the file in tblImports the way Import does; UpdateOrder then reads the queued
            // rows.
            main.objQuote.dsQuote.Tables["tblImports"].Rows.Add("ECS", file, 0, "", 18);
            Assert.True(main.objQuote.UpdateOrder("", "", false, ""));
            Assert.Single(main.objQuote.dsQuote.Tables["tblOrder"].Select("ProductSku = 'ECS1'"));
            Assert.Empty(boxes);
        }

        [Fact]
        public void SavesAndOpensAQuote()
        {
            StartMain();
            Import();
            main.objQuote.QuoteFileName = "Job1";
            // With the name Job1 the quote is written to QGquotes/Job1.xml, and the return value 1
            // marks success.
            Assert.Equal(1, main.objQuote.SaveFileXML(false, false));
            string file = data + "QGquotes/Job1.xml";
            Assert.True(File.Exists(file));

            // The order is cleared before opening, so the quantity must come back from the file.
            main.objQuote.dsQuote.Tables["tblOrder"].Clear();
            Assert.True(main.objQuote.OpenFileXML(file));
            Assert.Equal(12.0, main.objQuote.dsQuote.Tables["tblOrder"].Select("ProductSku = 'STUD-8'").Single()["Qty"]);
            Assert.Empty(boxes);
        }

        [Fact]
        public void QuoteWindowShowsTheImportedLines()
        {
            StartMain();
            Import();
            // The private setFocusToFormQuote(false) shows the quote form, and DoEvents lets its
            // grid bind before its rows are read.
            typeof(frmMain).GetMethod("setFocusToFormQuote", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { false });
            Application.DoEvents();
            DataGridView grid = (DataGridView)Field(Field(main, "objFrmQuote_V2"), "c1GridOrder");
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => "STUD-8".Equals(r.Cells["Sku"].Value));
            Assert.Empty(boxes);
        }

        [Fact]
        public void ExportsTheQuoteForAPointOfSale()
        {
            StartMain();
            Import();
            // Export takes the target folder, the POS and the job name, followed by three options
            // that are left empty or false here.
            Assert.True(main.objQuote.Export(data + "Exports", "GENERIC", "Job1", "", false, ""));
            // Single() requires exactly one CSV in the folder; its first line is the H-01 header
            // and the items are D-01 lines that start with SKU and name.
            string[] lines = File.ReadAllLines(Directory.GetFiles(data + "Exports", "*.csv").Single());
            Assert.StartsWith("H-01,", lines[0]);
            Assert.Contains(lines, l => l.StartsWith("D-01,STUD-8,Stud 2x4 8ft,"));
            Assert.Empty(boxes);
        }

        [Fact]
        public void SilkExportKeepsTheLinesThatHaveNoPhase()
        {
            StartQuoteWithStockNonStockAndCommentLines();
            // The stock line's group is emptied, so the check is that a line with no group is
            // still written.
            main.objQuote.dsQuote.Tables["tblOrder"].Select("ProductSku = '1001'").Single()["CPhase"] = "";
            Assert.True(main.objQuote.Export(data + "Exports", "SILK DIMENSIONS2", "12345", "", false, ""));
            Assert.Contains("<ItemCatalogue>1001</ItemCatalogue>", File.ReadAllText(data + "Exports/12345.xml"));
            Assert.Empty(boxes);
        }

        [Fact]
        public void ActivantExportSplitsALongNoteInto140CharacterLines()
        {
            StartMain();
            Import();
            string note = string.Concat(Enumerable.Range(0, 36).Select(i => i.ToString("000") + "-note-"));   // 324 characters
            main.objQuote.dsQuote.Tables["tblOrder"].Select("ProductSku = 'STUD-8'").Single()["ProductNote"] = note;
            Assert.True(main.objQuote.Export(data + "Exports", "ACTIVANT", "Job1", "", false, ""));
            // The file name is the job name in upper case, and the note records are the lines that
            // start with 4.
            string[] notes = File.ReadAllLines(data + "Exports/JOB1.BM6").Where(l => l.StartsWith("4")).ToArray();
            // The 324 characters split as 140, 140 and 44, with the last piece padded to 140;
            // Substring(1) drops the record type character.
            Assert.Equal(new[] { note.Substring(0, 140), note.Substring(140, 140), note.Substring(280).PadRight(140) }, notes.Select(l => l.Substring(1)));
            Assert.Empty(boxes);
        }

        [Fact]
        public void ExportToPointOfSaleWritesTheFileMarksTheLinesAndRunsTheExternalProgram()
        {
            StartQuoteWithStockNonStockAndCommentLines();
            string program = data + "ReRouter.exe";
            // The external program is a shell script that writes its arguments to a .ran file next
            // to itself; chmod makes it executable.
            File.WriteAllText(program, "#!/bin/sh\necho \"$@\" > \"$0.ran\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + program).WaitForExit();
            main.objData.RunExportExternalProgramYN = true;
            main.objData.strExportExternalProgram = program;
            main.objData.SaveOptions();

            // Here the third and fifth arguments are set (DESKTOP and true) and the sixth names
            // Job1; under this call the lines are marked and the program is run.
            Assert.True(main.objQuote.Export(data + "Exports", "GENERIC", "Job1", "DESKTOP", true, "Job1"));
            string[] lines = File.ReadAllLines(data + "Exports/Job1.csv");
            Assert.Contains(lines, l => l.StartsWith("D-01,1001,Joist hanger,"));
            Assert.Contains(lines, l => l.StartsWith("D-01,STUD-8,"));
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            // Both product lines are marked as exported, sorted by SKU for the comparison; the
            // comment line is checked below.
            Assert.Equal(new[] { "1001", "STUD-8" }, order.Select("RecordExportedYN = True", "ProductSku").Select(r => r["ProductSku"]));
            // ExportDate holds today's date as a long date string.
            Assert.Equal(DateTime.Today.ToLongDateString(), order.Select("ProductSku = 'STUD-8'").Single()["ExportDate"]);
            Assert.Empty(order.Select("CommentRecordYN = True AND RecordExportedYN = True"));
            // The script runs as its own process, so the test polls for its output for up to 5
            // seconds (50 × 100 ms).
            for (int i = 0; i < 50 && !File.Exists(program + ".ran"); i++) System.Threading.Thread.Sleep(100);
            // Expected arguments: the POS, the export path joined with a backslash, and MINIMIZE;
            // echo adds the final newline.
            Assert.Equal("/P1=GENERIC /P2=" + data + "Exports\\Job1 /P3=MINIMIZE\n", File.ReadAllText(program + ".ran"));
            Assert.Equal(new[] { "Export: Export File successfully created !" }, boxes);
        }

        [Fact]
        public void ExportUploadsTheFileToTheFtpServerOfTheOptions()
        {
            // The FTP root holds the in folder that Export_strServerFolder names below.
            Directory.CreateDirectory(data + "ftp/in");
            using (var ftp = new BackEnd.Tests.LorvaFen.LF.Ftp(data + "ftp"))
            {
                StartQuoteWithStockNonStockAndCommentLines();
                main.objData.Export_UseLocalFolderYN = false;
                main.objData.Export_strServerAddress = "127.0.0.1";
                main.objData.Export_iServerPort = ftp.Port;
                main.objData.Export_strUserName = "u";
                main.objData.Export_strPassword = "p";
                main.objData.Export_strServerFolder = "in";
                // With the local folder off, the file goes to the server while Exports/Job1.csv is
                // still written, as the comparison below reads both.
                main.objData.SaveOptions();

                Assert.True(main.objQuote.Export(data + "Exports", "GENERIC", "Job1", "DESKTOP", true, "Job1"));
                // The uploaded copy must match the local file's content.
                Assert.Equal(File.ReadAllText(data + "Exports/Job1.csv"), File.ReadAllText(data + "ftp/in/Job1.csv"));
                // Other boxes may appear; exactly one of them must report the FTP upload.
                Assert.Single(boxes, b => b.StartsWith("FTP Export: File (FileName = "));
            }
        }

        [Fact]
        public void TheFtpPasswordOfTheOptionsIsReadBackAsTyped()
        {
            StartMain();
            // A tilde, a space and double quotes must survive the save and the read-back
            // unchanged.
            main.objData.Export_strPassword = "p~ss \"1\"";
            main.objData.SaveOptions();
            Assert.Equal("p~ss \"1\"", new clsData().Export_strPassword);
            Assert.Empty(boxes);
        }

        [Fact]
        public void ReportDesignerRetitlesAColumnOfTheDefaultReport()
        {
            StartMain();
            using (frmReportDesigner designer = new frmReportDesigner(main))
            {
                designer.Show();
                DataGridView layout = (DataGridView)Field(designer, "c1GridColumnLayout");
                // The layout grid sits on a tab page; walking up its parents to that page and
                // selecting it puts the grid on screen before a cell is edited.
                Control page = layout.Parent;
                while (!(page is TabPage)) page = page.Parent;
                ((TabControl)page.Parent).SelectedTab = (TabPage)page;
                Application.DoEvents();

                layout.CurrentCell = layout.Rows[0].Cells["Column Name"];
                layout.BeginEdit(true);
                // Typing into the editing control and ending the edit commits the value through
                // the grid, as keyboard entry would.
                layout.EditingControl.Text = "Item";
                layout.EndEdit();
                DataTable columns = ((clsReports)Field(designer, "objReports")).dsReports.Tables["RD_GRID_tblReportLayout"];
                // The new title shows up in column 2 of the first row of the designer's layout
                // table.
                Assert.Equal("Item", columns.Rows[0][2]);
            }
            Assert.Empty(boxes);
        }

        [Fact]
        public void ReportDesignerShowsAnIncludedColumnInThePreview()
        {
            StartMain();
            using (frmReportDesigner designer = new frmReportDesigner(main))
            {
                designer.Show();
                DataGridView layout = (DataGridView)Field(designer, "c1GridColumnLayout");
                // Sets the Include cell of the second layout row; DoEvents after EndEdit lets the
                // preview rebuild before its fields are read.
                layout.CurrentCell = layout.Rows[1].Cells["Include"];
                layout.BeginEdit(true);
                layout.CurrentCell.Value = true;
                layout.EndEdit();
                Application.DoEvents();
                C1.C1Report.C1Report report = (C1.C1Report.C1Report)Field(designer, "rptCustomerReports");
                Assert.Contains(report.Sections[C1.C1Report.SectionTypeEnum.Detail].Fields, f => f.Text == "Test SKU 1");
            }
            Assert.Empty(boxes);
        }

        [Fact]
        public void ReportOfTheQuoteTotalsEachGroupAtItsPrices()
        {
            StartMain();
            Import();
            // The cost becomes 2.00, so a total taken at cost (24.00) would differ from one taken
            // at retail.
            main.objQuote.dsQuote.Tables["tblOrder"].Select("ProductSku = 'STUD-8'").Single()["CostPrice"] = 2.0;
            using (frmReports reports = new frmReports(main))
            {
                reports.Show();
                Application.DoEvents();
                Assert.Equal("Quote", ((ComboBox)Field(reports, "cboBoxReports")).Text);
                C1.C1Report.C1Report report = (C1.C1Report.C1Report)Field(reports, "rptCustomerReports");
                List<string> texts = report.Sections[C1.C1Report.SectionTypeEnum.Detail].Fields.Select(f => f.Text).ToList();
                // The field just before the Group Total label holds the group's total: 12 × 3.50 =
                // 42.00, at the imported retail price.
                Assert.Equal("$42.00", texts[texts.IndexOf("Group Total ") - 1]);
            }
            Assert.Empty(boxes);
        }

        [Fact]
        public void ReportGivesAGroupWithAQuoteInItsNameOneHeaderAndOneTotal()
        {
            AddProduct();
            StartMain();
            Import();
            // ProductAdd puts 5 of product 1001 on the order beside the imported line.
            Assert.True(main.objQuote.ProductAdd("1001", 5));
            // Every line gets the same group name with an apostrophe, so both lines share one
            // group.
            foreach (DataRow row in main.objQuote.dsQuote.Tables["tblOrder"].Rows) row["CPhase"] = "Owner's";
            using (frmReports reports = new frmReports(main))
            {
                reports.Show();
                Application.DoEvents();
                C1.C1Report.C1Report report = (C1.C1Report.C1Report)Field(reports, "rptCustomerReports");
                List<string> texts = report.Sections[C1.C1Report.SectionTypeEnum.Detail].Fields.Select(f => f.Text).ToList();
                // A single Group Total label, with the group name among the fields, means the
                // apostrophe did not split the group.
                Assert.Single(texts, t => t == "Group Total ");
                Assert.Contains("Owner's", texts);
            }
            Assert.Empty(boxes);
        }

        [Fact]
        public void CreatesProductsFromThePartnerApplicationsSkus()
        {
            StartMain();
            // The private menu handler is called through Run; it builds products from the partner
            // SKUs, and its single box names UserSkusGP.xlsx.
            Run(main, "menuToolsDataExportDToolsSkuGeneric_Click");
            DataRow product = main.objData.dsData.Tables["tblProducts"].Select("Sku = '2X4-8'").Single();
            // The new product keeps the partner SKU as its LPakSku and takes the partner's
            // category.
            Assert.Equal("DT-2X4-8", product["LPakSku"]);
            Assert.Equal("Lumber", product["Category"]);
            Assert.Contains("UserSkusGP.xlsx", boxes.Single());
        }

        [Fact]
        public void MapperMapsAProductToThePartnerApplicationsProduct()
        {
            AddProduct();
            StartMain();
            using (frmEditor_Mapper mapper = new frmEditor_Mapper(main))
            {
                // The partner application is picked by its item text in the tool strip combo.
                mapper.Show();
                ((ToolStripComboBox)Field(mapper, "tsCbo3rdPartyApp")).SelectedItem = "Zenvono DesignTools";
                // what dropping the partner's product on the user's product does, then Save
                Assert.True((bool)typeof(frmEditor_Mapper).GetMethod("MapRecord", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(mapper, new object[] { "1001", "Joist hanger", "EA", "DT-2X4-8", "2x4x8 Stud", "EA" }));
                // btnSave_Click writes the mapping; the reads below check QG.sdf and
                // DTools/mappedskus.txt.
                Run(mapper, "btnSave_Click");
            }
            using (SqlCeConnection conn = new SqlCeConnection { ConnectionString = "Data Source = '" + data + "QG.sdf';" })
            {
                conn.Open();
                // A new connection reads the value from QG.sdf itself, not from the loaded data
                // set.
                Assert.Equal("DT-2X4-8", new SqlCeCommand("SELECT LPakSku FROM tblProducts WHERE Sku = '1001'", conn).ExecuteScalar());
            }
            string[] lines = File.ReadAllLines(data + "DTools/mappedskus.txt");
            // Only the first four lines are compared: version, partner SKU, unmapped flag and user
            // SKU.
            Assert.Equal(new[] { "VERSION |1.0", "DT_Sku|DT-2X4-8", "ynSku_Unmapped|False", "User_Sku|1001" }, lines.Take(4));
            Assert.Empty(boxes);
        }

        [Fact]
        public void MapsTheRowPickedWithTheMouse()
        {
            StartMain();
            // The product 2X4-8 is created first so that the mapping prompts can offer it, and the
            // box of that step is then cleared.
            Run(main, "menuToolsDataExportDToolsSkuGeneric_Click");
            boxes.Clear();
            main.objData.dsData.Tables["tblMSkus"].Rows.Add("2X4-8");   // the product's row in the mapped-sku table
            Import();
            typeof(frmMain).GetMethod("setFocusToFormQuote", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { false });
            Application.DoEvents();
            object quote = Field(main, "objFrmQuote_V2");
            DataGridView grid = (DataGridView)Field(quote, "c1GridOrder");
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            // The table index is used as the grid row, so the grid is taken to show the rows in
            // table order.
            int row = order.Rows.IndexOf(order.Select("ProductSku = 'STUD-8'").Single());
            string first = order.Rows[0]["ProductSku"].ToString();
            grid.CurrentCell = grid.Rows[row].Cells[0];
            grid.Rows[row].Selected = true;
            // The two prompts that mnuMap_Click opens are answered by title through the closer.
            answers["Select Category"] = "Lumber";
            answers["Select Product"] = "2x4x8 Stud";
            Run(quote, "mnuMap_Click");
            // Only the selected line takes the new SKU, and the first line keeps the SKU read
            // before the mapping.
            Assert.Equal("2X4-8", order.Rows[row]["ProductSku"]);
            Assert.Equal(first, order.Rows[0]["ProductSku"]);
            Assert.Empty(boxes);
        }

        [Fact]
        public void MapWithAUnitChangeConvertsTheSelectedRowOnly()
        {
            // Adds SCREW-LB, sold by LB, to the database before the window loads it.
            Machine.MakeDatabase(data + "QG.sdf", "INSERT INTO tblProducts VALUES ('SCREW-LB','Deck Screws bulk','LB','Hardware',2,4,4,4,4,4,'','','','',0,1,2,2,0,'LB',0,0.5,1,0,0,0,0,0,0,0,'','','');");
            // The design file brings in the DT-SCREW-3 line that is mapped below.
            StartMain(DesignToolsCall);
            object quote = Field(main, "objFrmQuote_V2");
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            int row = order.Rows.IndexOf(order.Select("ProductSku = 'DT-SCREW-3'").Single());
            ((DataGridView)Field(quote, "c1GridOrder")).Rows[row].Selected = true;   // the current row stays on the first
            answers["Select Category"] = "Hardware";
            answers["Select Product"] = "Deck Screws bulk";
            unitValue = 5;   // 1 BOX (the shipped unit BX, Box) = 5 LB
            Run(quote, "mnuMap_Click");
            Assert.Equal("SCREW-LB", order.Rows[row]["ProductSku"]);
            Assert.Equal(10.0, order.Rows[row]["PQty"]);   // 2 BOX as LB
            Assert.Equal("", order.Rows[0]["PUnit"]);   // the comment row above is left as it was
            Assert.Empty(boxes);
        }

        [Fact]
        public void QuoteImagesEditorShowsTheAssignedImage()
        {
            StartMain();
            Directory.CreateDirectory(data + "Images");
            // A 7 × 5 PNG goes in the Images folder, and the quote holds only its file name.
            using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(7, 5)) image.Save(data + "Images/Job_1.png", System.Drawing.Imaging.ImageFormat.Png);
            main.objQuote.strImage1 = "Job_1.png";
            using (frmEditor_QuoteImages editor = new frmEditor_QuoteImages(main.objQuote))
            {
                editor.Show();
                Application.DoEvents();
                // The picture's size shows the editor loaded that file from the Images folder.
                Assert.Equal(new System.Drawing.Size(7, 5), ((PictureBox)Field(editor, "pictureBoxImage")).Image.Size);
            }
            Assert.Empty(boxes);
        }

        /// <summary>
        /// StartMain copies these into the static command parameters; /P2 names the design file the
        /// constructor copied into the partner folder.
        /// </summary>
        private static readonly string[] DesignToolsCall = { "/P1=DESIGNTOOLS", "/P2=LEEDECK.XML", "/P4=ZENVONO DESIGNTOOLS", "/P6=MAXIMIZE" };

        [Fact]
        public void OpensThePartnersDesignFileFromTheCommandLine()
        {
            StartMain(DesignToolsCall);
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            // Both values come from the design file: the deck line with quantity 40 and one
            // Footing Details comment line.
            Assert.Equal(40.0, order.Select("ProductSku = 'DT-DECK-516'").Single()["Qty"]);
            Assert.Single(order.Select("ProductName LIKE 'Footing Details:*'"));
            Assert.Empty(boxes);
        }

        [Fact]
        public void EmailsTheProgramLog()
        {
            string mail = data + "mail";
            int port = FreePort();
            string options = data + "Data/QGoptions.xml";
            // The options file is edited before the window starts: mail port 25 becomes the free
            // port and the empty mail host becomes 127.0.0.1.
            File.WriteAllText(options, File.ReadAllText(options).Replace("<EM_P xmlns=\"\">25<", "<EM_P xmlns=\"\">" + port + "<").Replace("<EM_H xmlns=\"\"><", "<EM_H xmlns=\"\">127.0.0.1<"));
            // aiosmtpd with its Mailbox handler stores each received message as a file in a
            // Maildir under mail, read below from mail/new.
            using (System.Diagnostics.Process smtp = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/usr/bin/python3",
                "-m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox \"" + mail + "\"") { UseShellExecute = false }))
            {
                try
                {
                    StartMain();
                    // A log entry is written first so that there is a log to send.
                    new clsLog().writeMessageToFile("log entry", "Test", false);
                    answers["Zenvono E-Mail"] = "support@vendor.example";
                    answers["Customer E-Mail"] = "user@example.com";
                    // Waits up to 10 seconds (100 × 100 ms) for the server to accept connections
                    // before sending.
                    for (int i = 0; i < 100 && !Connects(port); i++) System.Threading.Thread.Sleep(100);
                    Run(main, "menuToolsLogEmail_Click");
                    Assert.Equal("Send: E-Mail sent !", boxes.Single());
                    // The single stored message must mention ZenvonoAppLog.xml.
                    Assert.Contains("ZenvonoAppLog.xml", File.ReadAllText(Directory.GetFiles(mail + "/new").Single()));
                }
                finally { smtp.Kill(); }
            }
        }

        private static void Run(object form, string handler)
        {
            // Handlers are private; they are called with a null sender and empty arguments, and an
            // exception thrown inside arrives wrapped in TargetInvocationException.
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is read and released for the SMTP
            // server to bind.
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static bool Connects(int port)
        {
            // True once something accepts a TCP connection on the port.
            try { using (new System.Net.Sockets.TcpClient("127.0.0.1", port)) return true; }
            catch (System.Net.Sockets.SocketException) { return false; }
        }

        [Fact]
        public void OpensAnEstimatorQuote()
        {
            string file = data + "job7.xml";
            // One BOM line: Sku Framer names the labour, while ProductSku and Qty 12 give the
            // product line.
            File.WriteAllText(file, "<OSE><OSEquote><ValidationLength>30</ValidationLength><EstimatorName>Kim</EstimatorName></OSEquote>"
                + "<Customer><LastName>Ray</LastName></Customer><BOM><Sku>Framer</Sku><Category>Lumber</Category><ProductSku>STUD-8</ProductSku><Description>Stud 2x4 8ft</Description>"
                + "<Subtotal>2</Subtotal><UnitPrice>3.5</UnitPrice><Labour>0.5</Labour><Qty>12</Qty><BarCode>EA</BarCode><Times>12</Times></BOM></OSE>");
            StartMain();
            // The calling application, source application and file are set first, because
            // ImportQuote reads them.
            main.objQuote.QuoteCallingApp = "LUXPEDITER";
            main.objQuote.QuoteSourceApp = "ZENVONOTAKEOFF";
            main.objQuote.QuoteSourceFile = file;
            Assert.True(main.objQuote.ImportQuote(true, ""));
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            Assert.Equal(12.0, order.Select("ProductSku = 'STUD-8'").Single()["Qty"]);
            // The labour becomes its own line, named by the BOM's Sku followed by Labour.
            Assert.Single(order.Select("ProductName = 'Framer Labour'"));
            Assert.Empty(boxes);
        }

        [Fact]
        public void AnEstimatorQuoteSumsEachLabourIntoOneLine()
        {
            string file = data + "job8.xml";
            string bom = "<BOM><Sku>{0}</Sku><Category>Lumber</Category><ProductSku>{1}</ProductSku><Description>{1}</Description><Subtotal>2</Subtotal>"
                + "<UnitPrice>3.5</UnitPrice><Labour>0.5</Labour><Qty>12</Qty><BarCode>EA</BarCode><Times>12</Times></BOM>";
            // Two Framer BOMs and one Roofer BOM; both Framer labours must end up on one Framer
            // Labour line.
            File.WriteAllText(file, "<OSE><OSEquote><ValidationLength>30</ValidationLength></OSEquote><Customer><LastName>Ray</LastName></Customer>"
                + string.Format(bom, "Framer", "STUD-8") + string.Format(bom, "Roofer", "SHINGLE") + string.Format(bom, "Framer", "JOIST-10") + "</OSE>");
            StartMain();
            main.objQuote.QuoteCallingApp = "LUXPEDITER";
            main.objQuote.QuoteSourceApp = "ZENVONOTAKEOFF";
            main.objQuote.QuoteSourceFile = file;
            Assert.True(main.objQuote.ImportQuote(true, ""));
            Assert.Single(main.objQuote.dsQuote.Tables["tblOrder"].Select("ProductName = 'Framer Labour'"));
            Assert.Empty(boxes);
        }

        [Fact]
        public void OpensAWebTakeoffWithAnEmptyElement()
        {
            Directory.CreateDirectory(data + "WebDownloads");
            // The order file is named after the ID passed to OpenTakeoff, and its empty NAME
            // element comes before the city.
            File.WriteAllText(data + "WebDownloads/MSP_1234_20.xml", "<TAKEOFF><SRCAPP>MSP</SRCAPP><CUSTOMER><NAME/><CITY>Lyon</CITY></CUSTOMER></TAKEOFF>");
            StartMain();
            // what File > MSP does with the downloaded order; on a thread, so that a parser stuck on <NAME/> fails the test
            object takeoff = Activator.CreateInstance(typeof(frmMain).Assembly.GetType("Zenvono.QG.clsParseWebTakeoff"), main.objQuote, main.objData);
            bool opened = false;
            // The call runs on a background thread so that a hang cannot keep the test process
            // alive; Join allows it 10 seconds.
            System.Threading.Thread open = new System.Threading.Thread(() => opened = (bool)takeoff.GetType().GetMethod("OpenTakeoff").Invoke(takeoff, new object[] { "MSP_1234_20" })) { IsBackground = true };
            open.Start();
            Assert.True(open.Join(10000));
            Assert.True(opened);
            // The city that follows the empty element must still reach the quote.
            Assert.Equal("Lyon", main.objQuote.QuoteSoldToCity);
            Assert.Empty(boxes);
        }

        [Fact]
        public void SavesAgainUnderTheNameThatSaveAsChose()
        {
            StartMain(DesignToolsCall);
            // Save As leaves the file dialog's path, with "/", as the quote's file name
            string file = data + "QGquotes/LeeDeck_v2.xml";
            // The file exists, empty, before the save.
            File.WriteAllText(file, "");
            main.objQuote.QuoteFileName = file;
            // The full path is the quote's file name; with true as the second argument the save
            // returns 1, and reopening shows the file holds a quote.
            Assert.Equal(1, main.objQuote.SaveFileXML(false, true));
            Assert.True(main.objQuote.OpenFileXML(file));
            Assert.Empty(boxes);
        }

        [Fact]
        public void UnattendedRunExportsTheDesignFileAndEnds()
        {
            Directory.CreateDirectory(data + "OUT");
            // QG.exe runs under mono in its own process with the data folder as working directory;
            // /P3=OUT is relative to it, which is why the output is read from data/OUT.
            ProcessStartInfo run = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QG.exe") + "\" /P1=DESIGNTOOLS /P2=LEEDECK.XML /P3=OUT \"/P4=ZENVONO DESIGNTOOLS\" /P5=GENERIC /P6=NORMAL")
            {
                UseShellExecute = false,
                WorkingDirectory = data
            };
            using (Process qg = Process.Start(run))
            {
                // The unattended run has 60 seconds to export and exit; a run still going is
                // killed before the assertion fails, so no process is left behind.
                bool ended = qg.WaitForExit(60000);
                if (!ended) qg.Kill();
                Assert.True(ended);
            }
            Assert.Contains("D-01,DT-DECK-516,", File.ReadAllText(data + "OUT/LEEDECK.csv"));
        }

        [Fact]
        public void SavingACustomerKeepsItsCellularNumber()
        {
            // Values in tblCustomer column order; the cellular number 555-0199 is the twelfth
            // value and the one the save must keep.
            Sql("INSERT INTO tblCustomer VALUES ('C7','Ray Co','Kim','Ray','1 Main','Town','ON','A1A','Canada','555-0100','','555-0199','kim@example.com',0,'')");
            StartMain();
            using (frmCustInfo info = new frmCustInfo(main.objQuote))
            {
                info.Show();
                ((TextBox)Field(info, "txtBoxCustID")).Text = "C7";
                ((TextBox)Field(info, "txtBoxLName")).Text = "Ray";
                // Only the ID and last name are typed before the save; the cellular number must
                // still be in the row afterwards.
                Run(info, "tsBtnSave_Click");
            }
            Assert.Equal("555-0199", Sql("SELECT Cellular FROM tblCustomer WHERE CustID = 'C7'"));
            Assert.Empty(boxes);
        }

        [Fact]
        public void CsvProductImportTakesTheLineAfterTheHeader()
        {
            string file = data + "catalog.csv";
            // A header line and one product line; the description of the product line must reach
            // the database.
            File.WriteAllText(file, "Sku,Description,Class,Dept,Cost,Retail1,Retail2,Retail3,Retail4,Retail5,Unit\nCSV-1,Deck board,Lumber,Yard,2,4,4,4,4,4,EA\n");
            StartMain();
            // The table passed is a Clone, with the product columns and no rows; DoWork is invoked
            // directly on the test thread, so the import finishes before the next line runs.
            using (frmDataImportAsync import = new frmDataImportAsync("CadsoftProductsCSV", file, main.objData.dsData.Tables["tblProducts"].Clone(), null, null))
                typeof(frmDataImportAsync).GetMethod("backgroundWorker1_DoWork", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(import, new object[] { Field(import, "backgroundWorker1"), new System.ComponentModel.DoWorkEventArgs(null) });
            // The description is read from QG.sdf, which shows the import wrote to the database.
            Assert.Equal("Deck board", Sql("SELECT Description FROM tblProducts WHERE Sku = 'CSV-1'"));
            Assert.Empty(boxes);
        }

        [Fact]
        public void PurgingAllVendorSkusKeepsTheRowsTheListDoesNotShow()
        {
            // M2 has an empty supplier SKU and the list is expected to leave it out, so Select All
            // and Delete remove only M1.
            Sql("INSERT INTO tblMfgToSupplierSkus VALUES ('M1','Acme','S1'), ('M2','Acme','')");
            StartMain();
            using (frmEditor_PurgeVendorToMfgRecords purge = new frmEditor_PurgeVendorToMfgRecords())
            {
                purge.Show();
                Run(purge, "btnSelectAll_Click");
                Run(purge, "tsBtnDelete_Click");   // the warning box is closed, which goes on
            }
            // group_concat over the remaining MfgSku values gives just M2.
            Assert.Equal("M2", Sql("SELECT group_concat(MfgSku) FROM tblMfgToSupplierSkus"));
        }

        [Fact]
        public void MasterPasswordKeepsAnAreaPasswordThatWasNotEntered()
        {
            StartMain();
            // Mapping is password protected with map before the options form opens.
            main.objData.PswrdProtect_MappingYN = true;
            main.objData.strPswrd_Mapping = "map";
            // Checking the master box brings up a password prompt, which gets the wrong answer.
            answers["Enter Password"] = "wrong";
            using (frmOptions options = new frmOptions(main))
            {
                options.Show();
                ((CheckBox)Field(options, "checkPPYN_Master")).Checked = true;
            }
            // The mapping protection and its password stay, and the master protection is not
            // turned on.
            Assert.True(main.objData.PswrdProtect_MappingYN);
            Assert.Equal("map", main.objData.strPswrd_Mapping);
            Assert.False(main.objData.PswrdProtect_MasterYN);
        }

        [Fact]
        public void MapBetweenTwoUnitsThatTheUnitTablesDoNotKnowConvertsTheQuantity()
        {
            string design = data + "Zenvono DesignTools/LEEDECK.XML";
            // The design's BOX unit becomes CASE, and the new product is sold by the PAIL, so the
            // conversion depends on the value given in the dialog.
            File.WriteAllText(design, File.ReadAllText(design).Replace("<UNITS>BOX</UNITS>", "<UNITS>CASE</UNITS>"));
            Machine.MakeDatabase(data + "QG.sdf", "INSERT INTO tblProducts VALUES ('SCREW-PL','Deck Screws pail','PAIL','Hardware',2,4,4,4,4,4,'','','','',0,1,2,2,0,'PAIL',0,0.5,1,0,0,0,0,0,0,0,'','','');");
            StartMain(DesignToolsCall);
            object quote = Field(main, "objFrmQuote_V2");
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            int row = order.Rows.IndexOf(order.Select("ProductSku = 'DT-SCREW-3'").Single());
            ((DataGridView)Field(quote, "c1GridOrder")).Rows[row].Selected = true;
            answers["Select Category"] = "Hardware";
            answers["Select Product"] = "Deck Screws pail";
            unitValue = 3;   // 1 CASE = 3 PAIL
            Run(quote, "mnuMap_Click");
            // The selected line takes the new SKU.
            Assert.Equal("SCREW-PL", order.Rows[row]["ProductSku"]);
            Assert.Equal(6.0, order.Rows[row]["PQty"]);   // 2 CASE as PAIL
        }

        private object Sql(string sql)
        {
            // A connection per call; ExecuteScalar returns the first column of the first row, or
            // null when there is none, as with an INSERT.
            using (SqlCeConnection conn = new SqlCeConnection { ConnectionString = "Data Source = '" + data + "QG.sdf';" })
            {
                conn.Open();
                return new SqlCeCommand(sql, conn).ExecuteScalar();
            }
        }

        private static object Field(object o, string name)
        {
            // Searches only the object's own type for a non-public instance field, not its base
            // classes; a missing name gives a null FieldInfo and so a NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>An Envisioneer takeoff (tab-separated: customer, group and item lines) imported as an unattended run does.</summary>
        private void Import()
        {
            string file = data + "Imports/walls.txt";
            // A marker line, a header, a customer line and a group line, then one item: SKU, name,
            // a third field, quantity 12, unit EA, price 3.50, note and group.
            File.WriteAllText(file, "*Envisioneer\nheader\n1*\tC100\n2*\tWalls\n3*\tSTUD-8\tStud 2x4 8ft\tFraming\t12\tEA\t3.50\tnote\tWalls\n");
            // Queues the file as an import row; UpdateOrder reads the queue and adds the item to
            // tblOrder.
            main.objQuote.dsQuote.Tables["tblImports"].Rows.Add("ENVISIONEER", file, 0, "", 9);
            Assert.True(main.objQuote.UpdateOrder("", "", false, ""));
        }

        /// <summary>A stock product of the database, an imported non-stock line and a comment, as frmMain holds them.</summary>
        private void StartQuoteWithStockNonStockAndCommentLines()
        {
            // AddProduct runs before StartMain so that 1001 is in the loaded data when ProductAdd
            // asks for it.
            AddProduct();
            StartMain();
            Import();
            // 5 of product 1001 join the STUD-8 line from Import.
            Assert.True(main.objQuote.ProductAdd("1001", 5));
            // A comment line in the Walls group; the export test checks it is not marked as
            // exported.
            main.objQuote.CommentAdd("Deliver to site", "Primary Group", "", 0, "", "Walls", "NA", "None");
        }

        /// <summary>A stock product of the database (Sku 1001, Joist hanger, EA).</summary>
        private void AddProduct()
        {
            using (SqlCeConnection conn = new SqlCeConnection { ConnectionString = "Data Source = '" + data + "QG.sdf';" })
            {
                conn.Open();
                // Values in tblProducts column order: SKU, name, unit and category, then 2 and
                // five prices of 4 (cost 2, retail 4 by the comment at the mapping test).
                new SqlCeCommand("INSERT INTO tblProducts VALUES ('1001','Joist hanger','EA','Hardware',2,4,4,4,4,4,'','','','',0,1,2,2,0,'EA',0,0.5,1,0,0,0,0,0,0,0,'','','')", conn).ExecuteNonQuery();
            }
        }

        private void StartMain(params string[] commandLine)
        {
            // arrLstCommandParameters is static, so it is filled before the window is created and
            // cleared afterwards, keeping one test's command line out of the next.
            ArrayList parameters = (ArrayList)typeof(frmMain).GetField("arrLstCommandParameters", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            parameters.Clear();
            parameters.AddRange(commandLine);
            // Each call adds another handler; the timer starts here and is disposed in Dispose.
            closer.Tick += (s, e) =>
            {
                // Takes a snapshot of the open modal forms other than the main window, since
                // answering or closing forms changes Application.OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != main && f.Modal).ToList())
                {
                    string answer;
                    if (answers.TryGetValue(f.Text, out answer))
                    {
                        // a prompt the test answers: typed into its text box or picked from its list
                        Control input = f.Controls.Find("txtInput", true).FirstOrDefault() ?? f.Controls.Find("listInput", true).Single();
                        if (input is ListBox) ((ListBox)input).SelectedItem = answer; else input.Text = answer;
                        ((Button)f.Controls.Find("btnOK", true).Single()).PerformClick();
                        continue;
                    }
                    // The unit conversion dialog is answered only when the test set unitValue;
                    // otherwise it is recorded like any other box.
                    if (f is frmUnitConversion && unitValue > 0)
                    {
                        ((NumericUpDown)Field(f, "numericPUnitValue")).Value = unitValue;
                        ((ToolStripItem)Field(f, "tsBtnOK")).PerformClick();
                        continue;
                    }
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    // Message boxes keep their text in msgbox_text; any other form is recorded by
                    // its type name.
                    boxes.Add(f.Text + ": " + (text == null ? f.GetType().Name : text.GetValue(f)));
                    // The close is posted, so it runs after this tick's handlers; handlers a test
                    // adds later still act on the same form.
                    f.BeginInvoke(new Action(f.Close));
                }
            };
            closer.Start();
            // The window is created after the timer starts, so dialogs raised while it loads are
            // answered too; Show and DoEvents run its Load.
            main = new frmMain();
            main.Show();
            Application.DoEvents();
            parameters.Clear();
        }

        public void Dispose()
        {
            // The timer goes first, so no tick runs against a disposed window.
            closer.Dispose();
            if (main != null) main.Dispose();
            Machine.RestoreRegistry();
            // The folder is deleted last, and an IO or access error during the delete is ignored.
            try { Directory.Delete(data, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        [Fact]
        public void ALineImportedAfterADeleteGetsARecordIdOfItsOwn()
        {
            StartMain();
            string line = "3*\t{0}\t{0} stud\tFraming\t12\tEA\t3.50\tnote\tWalls\n";
            string file = data + "Imports/walls.txt";
            // Three item lines, STUD-8, STUD-10 and STUD-12, are built from the same template.
            File.WriteAllText(file, "*Envisioneer\nheader\n1*\tC100\n2*\tWalls\n" + string.Format(line, "STUD-8") + string.Format(line, "STUD-10") + string.Format(line, "STUD-12"));
            main.objQuote.dsQuote.Tables["tblImports"].Rows.Add("ENVISIONEER", file, 0, "", 9);
            Assert.True(main.objQuote.UpdateOrder("", "", true, ""));   // what File > Import does
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            // ProductDelete takes a list of UniqueID values; here it deletes the middle line.
            Assert.True(main.objQuote.ProductDelete(new ArrayList { order.Select("ProductSku = 'STUD-10'").Single()["UniqueID"] }));
            file = data + "Imports/roof.txt";
            File.WriteAllText(file, "*Envisioneer\nheader\n1*\tC100\n2*\tWalls\n" + string.Format(line, "RAFTER-14"));
            main.objQuote.dsQuote.Tables["tblImports"].Rows.Add("ROOF", file, 0, "", 9);
            // A second import runs after the delete, and RAFTER-14 must not reuse a RecordID still
            // held by a line.
            Assert.True(main.objQuote.UpdateOrder("", "", true, ""));
            int[] ids = order.Rows.Cast<DataRow>().Select(r => (int)r["RecordID"]).ToArray();
            // The RecordIDs are all distinct when the distinct count equals the row count.
            Assert.Equal(ids.Length, ids.Distinct().Count());
            Assert.Empty(boxes);
        }

        [Fact]
        public void ConsolidatedPricesKeepTheNewPriceAndTheLastCodeOfARenamedProduct()
        {
            StartMain();
            Import();
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            using (frmEditor_ConsolidatedProductPrices prices = new frmEditor_ConsolidatedProductPrices(order, main.objQuote))
            {
                prices.Show();
                DataGridView grid = (DataGridView)Field(prices, "c1Grid");
                // The row of STUD-8 in the price grid is found once and reused, since the edits
                // below stay on it.
                int row = grid.Rows.Cast<DataGridViewRow>().Single(r => "STUD-8".Equals(r.Cells["Sku"].Value)).Index;
                // Rename to STUD-9, set retail 4.25, then rename again to STUD-10; the order line
                // must end with the last SKU and the new price.
                foreach (string[] edit in new[] { new[] { "Sku", "STUD-9" }, new[] { "Retail", "4.25" }, new[] { "Sku", "STUD-10" } })
                {
                    grid.CurrentCell = grid.Rows[row].Cells[edit[0]];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = edit[1];
                    grid.EndEdit();
                }
                prices.Close();
            }
            Assert.Equal(4.25, order.Select("ProductSku = 'STUD-10'").Single()["RetailPrice"]);
            Assert.Empty(boxes);
        }

        [Fact]
        public void TypeAheadTakesTheCharacterTypedAfterRightOnTheLastOne()
        {
            AddProduct();
            StartMain();
            main.objData.OptionEnableTypeAheadYN = true;   // Options > Enable type-ahead
            typeof(frmMain).GetMethod("setFocusToFormQuote", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { false });
            Application.DoEvents();
            object quote = Field(main, "objFrmQuote_V2");
            // The quote grid is read as the C1 grid here, and its row and column are set directly.
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)Field(quote, "c1GridOrder");
            grid.Row = 0;   // the Sku cell of the empty new line
            grid.Col = 0;
            // The keys go straight to the private KeyDown handler: 1, Right, then 0.
            foreach (Keys key in new[] { Keys.D1, Keys.Right, Keys.D0 })
                quote.GetType().GetMethod("c1GridOrder_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(quote, new object[] { grid, new KeyEventArgs(key) });
            // arrFilter gathers the typed characters, so 1 and 0 give 10 and the character typed
            // after Right is kept.
            Assert.Equal("10", string.Concat(((ArrayList)Field(quote, "arrFilter")).ToArray()));
            Assert.Empty(boxes);
        }

        [Fact]
        public void DatabaseConversionThatFailsOnARowWritesNoneOfItsRows()
        {
            StartMain();
            Type convert = typeof(frmMain).Assembly.GetType("Zenvono.QG.clsDB_Convert");
            // clsDB_Convert has a non-public constructor, and the true argument lets Activator use
            // it.
            object db = Activator.CreateInstance(convert, true);
            // CreateTables builds the empty tables of dsData before any rows are added.
            convert.GetMethod("CreateTables", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(db, null);
            DataSet ds = (DataSet)Field(db, "dsData");
            // Adds catalogue row 7, then a category whose third value is DBNull.
            ds.Tables["tblCatalogs"].Rows.Add(7, "Oak line", false);
            ds.Tables["tblCategories"].Rows.Add("DOORS", "Doors", DBNull.Value, true, false, true);   // a category without an order number
            Assert.False((bool)convert.GetMethod("Export", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(db, null));
            // Catalogue 7 is absent from QG.sdf after the failed Export.
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblCatalogs WHERE ID = 7")));
            // The single box names the step that failed.
            Assert.Contains("Error on Process #2", boxes.Single());
        }

        [Fact]
        public void DoorConsolidationKeepsApartADoorWhoseJambDiffersAndIsReadBeforeItsSlab()
        {
            StartMain();
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            // two estimator door takeoffs with the same slab; door D1's jamb, listed before its slab, is another
            foreach (string[] part in new[] { new[] { "D2", "Slab", "SLAB-30" }, new[] { "D2", "Jambs", "JAMB-A" }, new[] { "D1", "Jambs", "JAMB-B" }, new[] { "D1", "Slab", "SLAB-30" } })
            {
                DataRow row = order.NewRow();
                // Every column gets an empty string or a zero of its type, so the row has no nulls
                // before the fields that matter are set.
                foreach (DataColumn c in order.Columns) row[c] = c.DataType == typeof(string) ? "" : Convert.ChangeType(0, c.DataType);
                row["ProjectName"] = "ZENVONOTAKEOFF";
                row["Job"] = "MVP";
                row["Usage"] = "Interior Doors";
                row["CPhase"] = part[0];
                row["Status"] = part[1];
                row["ProductSku"] = part[2];
                row["ProductName"] = part[2] + " door part";
                order.Rows.Add(row);
            }
            using (frmExportFilterSetup filter = new frmExportFilterSetup(order, "GENERIC", true))
            {
                filter.Show();
                ((RadioButton)Field(filter, "rBtnOSE_DoorConsolidateByTakeoff")).Checked = true;
                // Consolidated door groups are comment rows; sorted by name they give D1 then D2,
                // two groups rather than one merged door.
                DataRow[] groups = filter.tblExportRecords.Select("CPhase = 'Consolidated Doors' AND CommentRecordYN = True", "ProductName");
                Assert.Equal(new object[] { "D1", "D2" }, groups.Select(r => r["ProductName"]));
            }
            Assert.Empty(boxes);
        }

        [Fact]
        public void ExportFilterGrandTotalOnlyShowsTheSumOfTheQuoteLines()
        {
            StartQuoteWithStockNonStockAndCommentLines();
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            // Sums TotalPrice over the non-comment lines of the order before the filter form
            // opens.
            double total = order.Select("CommentRecordYN = False").Sum(r => (double)r["TotalPrice"]);
            using (frmExportFilterSetup filter = new frmExportFilterSetup(order, "GENERIC", false))
            {
                filter.Show();
                Application.DoEvents();
                ((CheckBox)Field(filter, "checkGrandtotalOnly")).Checked = true;
                // A zero total would make the comparison tell nothing, so it must be positive.
                Assert.True(total > 0);
                // The Grand Total row must hold that sum, compared to 6 decimals.
                Assert.Equal(total, (double)filter.tblExportRecords.Select("CommentType = 'Grand Total'").Single()["TotalPrice"], 6);
            }
            Assert.Empty(boxes);
        }

        [Fact]
        public void GroupingByProjectPutsTheProjectFooterAfterTheProjectsLastLine()
        {
            StartMain();
            Import();
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            // Adds a project footer comment for the imported project and group.
            main.objQuote.CommentAdd("End of walls", "Project Footer", "ENVISIONEER", 0, "", "Walls", "NA", "None");
            typeof(frmMain).GetMethod("setFocusToFormQuote", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { false });
            object quote = Field(main, "objFrmQuote_V2");
            // what Group/Sort does with Group By Project, sorted by Sku
            quote.GetType().GetMethod("Sort", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(quote, new object[] { "CommentRecordYN Desc, ProjectName Asc, ProductSku Asc", "Project", "ProductSku Asc" });
            // After the sort the item comes first and the footer second in table order, and their
            // RecordIDs rise in the same order.
            Assert.Equal(new[] { "Stud 2x4 8ft", "End of walls" }, order.Rows.Cast<DataRow>().Select(r => r["ProductName"]));
            Assert.True((int)order.Rows[0]["RecordID"] < (int)order.Rows[1]["RecordID"]);
            Assert.Empty(boxes);
        }

        [Fact]
        public void EnterOnATypeAheadDescriptionKeepsAProductMappedToAnotherSku()
        {
            AddProduct();
            StartMain();
            main.objData.dsData.Tables["tblMSkus"].Rows.Add("1001", "OTHER-9");   // 1001 is mapped to another Envisioneer sku
            Import();
            typeof(frmMain).GetMethod("setFocusToFormQuote", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { false });
            object quote = Field(main, "objFrmQuote_V2");
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            int row = order.Rows.IndexOf(order.Select("ProductSku = 'STUD-8'").Single());
            // the Sku cell of the line, whose type-ahead list shows descriptions; Enter on "Joist hanger"
            quote.GetType().GetField("currentGridRow", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(quote, row);
            quote.GetType().GetField("currentGridCol", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(quote, 1);
            // The list is filled by hand with the description to pick, and SelectedIndex 0 picks
            // it.
            ListBox list = (ListBox)Field(quote, "listTypeAhead");
            list.Items.Add("Joist hanger");
            list.SelectedIndex = 0;
            // Enter is sent as a KeyPress on the list.
            quote.GetType().GetMethod("listTypeAhead_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(quote, new object[] { list, new KeyPressEventArgs('\r') });
            // The line keeps STUD-8 and the mapping of 1001 stays OTHER-9; the single box gives
            // the reason.
            Assert.Equal("STUD-8", order.Rows[row]["ProductSku"]);
            Assert.Equal("OTHER-9", main.objData.dsData.Tables["tblMSkus"].Select("UserSku = '1001'").Single()["CadSoftSku"]);
            Assert.Contains("Mapped to a different Product", boxes.Single());
        }

        [Fact]
        public void ExportFilterGroupedByProjectPutsTheProjectFooterAfterTheProjectsLastLine()
        {
            StartMain();
            Import();
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            main.objQuote.CommentAdd("End of walls", "Project Footer", "ENVISIONEER", 0, "", "Walls", "NA", "None");
            using (frmExportFilterSetup filter = new frmExportFilterSetup(order, "GENERIC", false))
            {
                filter.Show();
                ((ComboBox)Field(filter, "cboPrimaryGrouping")).SelectedItem = "Project";
                // Setting the primary grouping rebuilds tblExportRecords.
                DataTable export = filter.tblExportRecords;
                // The two lines are taken in RecordID order, and the footer must come after the
                // item.
                DataRow[] rows = export.Select("ProductName IN ('Stud 2x4 8ft', 'End of walls')", "RecordID");
                Assert.Equal(new[] { "Stud 2x4 8ft", "End of walls" }, rows.Select(r => r["ProductName"]));
                Assert.True((int)rows[0]["RecordID"] < (int)rows[1]["RecordID"]);
            }
            Assert.Empty(boxes);
        }

        [Fact]
        public void ReportFooterListsTheWoodAssignmentsOfTheIncludedProjectsOnly()
        {
            StartMain(DesignToolsCall);
            // The design file and the import give the quote two projects.
            Import();
            using (frmReports reports = new frmReports(main))
            {
                reports.Show();
                Application.DoEvents();
                DataSet ds = ((clsReports)Field(reports, "objReports")).dsReports;
                foreach (DataRow options in ds.Tables["RD_tblReportDetailOptions"].Rows) options[17] = true;   // wood assignments shown
                C1.C1Report.C1Report report = (C1.C1Report.C1Report)Field(reports, "rptCustomerReports");
                // Each Generate rebuilds the footer from the current options and projects.
                Run(reports, "btnGenerate_Click");
                Assert.Contains(report.Sections[C1.C1Report.SectionTypeEnum.Footer].Fields, f => f.Text == "Spruce-Pine-Fir");
                ds.Tables["tblReportProjects"].Select("ProjectName = 'Zenvono DesignTools'").Single()[1] = false;   // the design's project unchecked
                Run(reports, "btnGenerate_Click");
                // With the design's project unchecked the heading stays, but that project's wood
                // species goes.
                Assert.Contains(report.Sections[C1.C1Report.SectionTypeEnum.Footer].Fields, f => f.Text == "Wood Assignments");
                Assert.DoesNotContain(report.Sections[C1.C1Report.SectionTypeEnum.Footer].Fields, f => f.Text == "Spruce-Pine-Fir");
            }
            Assert.Empty(boxes);
        }

        [Fact]
        public void KolbeQuoteKeepsTheZipBesideTheCountry()
        {
            StartMain();
            string file = data + "Imports/kolbe.xml";
            // Each address part sits in a value attribute, and zip and country must land in their
            // own quote fields.
            File.WriteAllText(file, "<kolbe><quote><clientinfo><billzip value=\"55416\"/><billcountry value=\"USA\"/>"
                + "<shipzip value=\"55420\"/><shipcountry value=\"USA\"/></clientinfo></quote></kolbe>");
            // The file is queued under its own source name for UpdateOrder.
            main.objQuote.dsQuote.Tables["tblImports"].Rows.Add("KOLBE", file, 0, "", 26);
            Assert.True(main.objQuote.UpdateOrder("", "", false, ""));
            Assert.Equal(new[] { "55416", "USA", "55420", "USA" }, new[] { main.objQuote.QuoteSoldToZip, main.objQuote.QuoteSoldToCountry, main.objQuote.QuoteShipToZip, main.objQuote.QuoteShipToCountry });
            Assert.Empty(boxes);
        }

        [Fact]
        public void ReportFooterPutsTheTotalCostBelowTheDiscountWhenTaxesAndTotalAreHidden()
        {
            StartMain();
            Import();
            // A discount of 10 on the line gives the footer the Discount field checked below.
            main.objQuote.dsQuote.Tables["tblOrder"].Select("ProductSku = 'STUD-8'").Single()["RetailDiscount"] = 10.0;
            using (frmReports reports = new frmReports(main))
            {
                reports.Show();
                Application.DoEvents();
                foreach (DataRow options in ((clsReports)Field(reports, "objReports")).dsReports.Tables["RD_tblReportDetailOptions"].Rows)
                {
                    options[4] = false;   // taxes hidden
                    options[33] = false;  // total hidden
                    options[40] = true;   // total cost shown
                }
                Run(reports, "btnGenerate_Click");
                C1.C1Report.Fields fields = ((C1.C1Report.C1Report)Field(reports, "rptCustomerReports")).Sections[C1.C1Report.SectionTypeEnum.Footer].Fields;
                C1.C1Report.Field discount = fields.Single(f => f.Text == "Discount");
                // Total Cost must start at or below the bottom edge of Discount, so the two fields
                // do not overlap.
                Assert.True(fields.Single(f => f.Text == "Total Cost").Top >= discount.Top + discount.Height);
            }
            Assert.Empty(boxes);
        }

        [Fact]
        public void ALineSortedAfterAKitOfTheDesignKeepsItsOwnQuantity()
        {
            AddProduct();
            // Kit 1, with identifying SKU DT-STAIR, holds 2 of product 1001.
            Sql("INSERT INTO tblKits (UID, Name, IdentifyingSku) VALUES (1, 'Stairs', 'DT-STAIR')");
            Sql("INSERT INTO tblKitProducts (KitID, Sku, Qty) VALUES (1, '1001', 2)");
            string design = data + "Zenvono DesignTools/LEEDECK.XML";
            // A MATERIAL element with SKU DT-STAIR and quantity 3 is inserted before the design's
            // wood type section.
            File.WriteAllText(design, File.ReadAllText(design).Replace("<WOOD_TYPE>", "<MATERIAL><CATEGORY>Stairs</CATEGORY><SKU>DT-STAIR</SKU><DESCRIPTION>Stairs</DESCRIPTION><COMPONENT_NAME>Stairs</COMPONENT_NAME>"
                + "<QUANTITY>3</QUANTITY><CPHASE>Decking</CPHASE><MATERIAL_GROUP>Deck</MATERIAL_GROUP><UNITS>EA</UNITS><STANDARD_COST>0</STANDARD_COST><FUTURE_COST>0</FUTURE_COST><QUOTE_TYPE>1</QUOTE_TYPE>"
                + "<SPECIAL_ORDER>false</SPECIAL_ORDER><WIDTH>0</WIDTH><LF_LENGTH>0</LF_LENGTH><LENGTH>0</LENGTH><METAL_QTY>0</METAL_QTY><CONVERTED_LF_LENGTH>0</CONVERTED_LF_LENGTH><METRIC_COST>0</METRIC_COST><SHEET_RATE>0</SHEET_RATE></MATERIAL><WOOD_TYPE>"));
            StartMain(DesignToolsCall);   // the kit's lines (Decking, Kit #1) sort before the Framing joist
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            // The kit's product takes the design quantity 3 as its multiplier.
            Assert.Equal(3, order.Select("ProductSku = '1001'").Single()["QtyMultiplier"]);
            DataRow joist = order.Select("ProductSku = 'DT-JOIST-2812'").Single();
            // The joist sorted after the kit keeps multiplier 1 and its own quantity 12.
            Assert.Equal(1, joist["QtyMultiplier"]);
            Assert.Equal(12.0, joist["xQty"]);
            Assert.Empty(boxes);
        }

        [Fact]
        public void ExportFilterCombinesTheSameSkuOfAProjectWithAQuoteInItsName()
        {
            StartMain();
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            foreach (double qty in new[] { 12.0, 3.0 })
            {
                DataRow row = order.NewRow();
                // Every column is defaulted to an empty string or zero before the test's fields
                // are set.
                foreach (DataColumn c in order.Columns) row[c] = c.DataType == typeof(string) ? "" : Convert.ChangeType(0, c.DataType);
                // The project name contains an apostrophe.
                row["ProjectName"] = "O'Brien House";
                row["ProductSku"] = "STUD-8";
                row["ProductName"] = "Stud 2x4 8ft";
                row["RetailPrice"] = 3.5;
                row["Qty"] = qty;
                row["PQty"] = qty;
                // UniqueID and RecordID are one more than the row count at that moment, so the two
                // rows get different values.
                row["UniqueID"] = order.Rows.Count + 1;
                row["RecordID"] = order.Rows.Count + 1;
                order.Rows.Add(row);
            }
            using (frmExportFilterSetup filter = new frmExportFilterSetup(order, "GENERIC", false))
            {
                filter.Show();
                ((ComboBox)Field(filter, "cboPrimaryGrouping")).SelectedItem = "Project";
                ((CheckBox)Field(filter, "checkCombine")).Checked = true;
                // Combining the same SKU within the project gives one Same Sku row of 12 + 3 = 15.
                Assert.Equal(15.0, (double)filter.tblExportRecords.Select("CommentType = 'Same Sku'").Single()["Qty"]);
            }
            Assert.Empty(boxes);
        }

        [Fact]
        public void CostAboveRetailKeptAtNoLeavesTheLinesCost()
        {
            StartMain();
            Import();
            main.objData.iCostMsgID = 2;   // Options: a new cost applies to the current line only
            typeof(frmMain).GetMethod("setFocusToFormQuote", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { false });
            Run(main, "mnuMode2_Click");   // the mode that shows the cost columns
            Application.DoEvents();
            object quote = Field(main, "objFrmQuote_V2");
            quote.GetType().GetField("GridHasFocusYN", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(quote, true);   // what entering the grid does
            DataGridView grid = (DataGridView)Field(quote, "c1GridOrder");
            DataRow line = main.objQuote.dsQuote.Tables["tblOrder"].Select("ProductSku = 'STUD-8'").Single();
            object cost = line["CostPrice"];
            // This handler runs after the one StartMain added: that one records the Modify Price
            // box, and this one sets its result to No, which closes the modal form.
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Modify Price").ToList()) f.DialogResult = DialogResult.No;   // keep the existing price
            };
            // The line's AvgCost cell is edited to retail + 10, a cost above retail, which brings
            // up the Modify Price warning.
            grid.CurrentCell = grid.Rows[main.objQuote.dsQuote.Tables["tblOrder"].Rows.IndexOf(line)].Cells["AvgCost"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = ((double)line["RetailPrice"] + 10).ToString();
            grid.EndEdit();
            // Answering No leaves CostPrice as it was.
            Assert.Equal(cost, line["CostPrice"]);
            Assert.StartsWith("Modify Price: Warning !", boxes.Single());
        }

        [Fact]
        public void CostSurchargeOffersTheSurchargesOfTheDatabase()
        {
            // The database gets a surcharge named Freight with the value 10.
            Sql("INSERT INTO tblCostSurcharge VALUES ('Freight', 10)");
            StartMain();
            Import();
            typeof(frmMain).GetMethod("setFocusToFormQuote", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { false });
            Application.DoEvents();
            object quote = Field(main, "objFrmQuote_V2");
            DataRow line = main.objQuote.dsQuote.Tables["tblOrder"].Select("ProductSku = 'STUD-8'").Single();
            double cost = (double)line["CostPrice"];
            closer.Tick += (s, e) =>
            {
                // Picks Freight in the combo dialog and confirms; StartMain's handler has already
                // recorded the dialog in boxes by its type name.
                foreach (frmComboInput f in Application.OpenForms.OfType<frmComboInput>().ToList())
                {
                    ((ComboBox)Field(f, "cboInput")).SelectedItem = "Freight";
                    ((Button)Field(f, "btnOK")).PerformClick();
                }
            };
            Run(quote, "mnuCostSurcharge_Click");   // Apply Cost Surcharge, Freight picked
            // A surcharge of 10 raises the cost by 10 percent, so the new cost is the old cost ×
            // 1.1.
            Assert.Equal(cost * 1.1, (double)line["CostPrice"], 6);
            // The dialog has no msgbox_text, so it appears in boxes by caption and type name.
            Assert.Equal(new[] { "Select an Upcharge option: frmComboInput" }, boxes);
        }

        [Fact]
        public void AnEnvisioneerLineWithoutAPriceGetsNoMarkupFromTheLineBefore()
        {
            AddProduct();
            StartMain();
            main.objData.dsData.Tables["tblMSkus"].Rows.Add("1001", "HANGER");   // a catalogue product at cost 2, retail 4
            string file = data + "Imports/walls.txt";
            // Both item lines have price 0: HANGER is mapped to 1001, and NAIL-1 is not mapped.
            File.WriteAllText(file, "*Envisioneer\nheader\n1*\tC100\n2*\tWalls\n3*\tHANGER\tHanger\tFraming\t2\tEA\t0\tnote\tWalls\n3*\tNAIL-1\tNails\tFraming\t1\tEA\t0\tnote\tWalls\n");
            main.objQuote.dsQuote.Tables["tblImports"].Rows.Add("ENVISIONEER", file, 0, "", 9);
            Assert.True(main.objQuote.UpdateOrder("", "", false, ""));
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            // 1001 gets markup 100, which fits cost 2 and retail 4 as (4 − 2) / 2; NAIL-1 stays at
            // 0 rather than taking the markup of the line before.
            Assert.Equal(100.0, order.Select("ProductSku = '1001'").Single()["Markup"]);
            Assert.Equal(0.0, order.Select("ProductSku = 'NAIL-1'").Single()["Markup"]);
        }
    }
}
