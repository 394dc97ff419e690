using System;
using System.Collections.Generic;
using System.Data;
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
    /// install folder for the edition's check). Any window other than the main one (an error box) is
    /// closed by a timer and fails the test.
    /// </summary>
    [Collection("ZenvonoRegistry")]
    public class QuoteGeneratorTests : IDisposable
    {
        private readonly string data = Path.Combine(Path.GetTempPath(), "qg-" + Guid.NewGuid().ToString("N")) + "/";
        private readonly List<string> boxes = new List<string>();
        private readonly Timer closer = new Timer { Interval = 500 };
        private frmMain main;

        public QuoteGeneratorTests()
        {
            Directory.CreateDirectory(data + "Data");
            Directory.CreateDirectory(data + "Schemas");
            Directory.CreateDirectory(data + "DTools/Material");
            foreach (string f in Directory.GetFiles(Machine.Repo("005_ZenvonoQG/Data")))
                File.Copy(f, data + "Data/" + Path.GetFileName(f));
            foreach (string f in Directory.GetFiles(Machine.Repo("005_ZenvonoQG/Schemas")))
                File.Copy(f, data + "Schemas/" + Path.GetFileName(f));
            Machine.MakeDatabase(data + "QG.sdf", File.ReadAllText(Machine.Repo("005_ZenvonoQG/Database/QG.sql")));
            Machine.SetRegistry("QG", "DataPath", data);
            Machine.SetRegistry("Design Tools", "DToolsDir", data + "DTools");
        }

        [Fact]
        public void MainWindowStartsWithTheDatabaseLoaded()
        {
            StartMain();
            Assert.True(main.Visible);
            Assert.False((bool)typeof(frmMain).GetField("ERROR_DatabaseNotLoadedYN", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main));
            Assert.Equal(5, main.objData.dsData.Tables["tblSellFactorLevels"].Rows.Count);
            Assert.True(Directory.Exists(data + "QGquotes"));
            Assert.Empty(boxes);
        }

        [Fact]
        public void ImportsAQuoteFileIntoTheOrder()
        {
            StartMain();
            Import();
            DataRow item = main.objQuote.dsQuote.Tables["tblOrder"].Select("ProductSku = 'STUD-8'").Single();
            Assert.Equal("Stud 2x4 8ft", item["ProductName"]);
            Assert.Equal(12.0, item["Qty"]);
            Assert.Equal("Walls", item["CPhase"]);
            Assert.Empty(boxes);
        }

        [Fact]
        public void SavesAndOpensAQuote()
        {
            StartMain();
            Import();
            main.objQuote.QuoteFileName = "Job1";
            Assert.Equal(1, main.objQuote.SaveFileXML(false, false));
            string file = data + "QGquotes/Job1.xml";
            Assert.True(File.Exists(file));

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
            Assert.True(main.objQuote.Export(data + "Exports", "GENERIC", "Job1", "", false, ""));
            string[] lines = File.ReadAllLines(Directory.GetFiles(data + "Exports", "*.csv").Single());
            Assert.StartsWith("H-01,", lines[0]);
            Assert.Contains(lines, l => l.StartsWith("D-01,STUD-8,Stud 2x4 8ft,"));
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
                Control page = layout.Parent;
                while (!(page is TabPage)) page = page.Parent;
                ((TabControl)page.Parent).SelectedTab = (TabPage)page;
                Application.DoEvents();

                layout.CurrentCell = layout.Rows[0].Cells["Column Name"];
                layout.BeginEdit(true);
                layout.EditingControl.Text = "Item";
                layout.EndEdit();
                DataTable columns = ((clsReports)Field(designer, "objReports")).dsReports.Tables["RD_GRID_tblReportLayout"];
                Assert.Equal("Item", columns.Rows[0][2]);
            }
            Assert.Empty(boxes);
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>An Envisioneer takeoff (tab-separated: customer, group and item lines) imported as an unattended run does.</summary>
        private void Import()
        {
            string file = data + "Imports/walls.txt";
            File.WriteAllText(file, "*Envisioneer\nheader\n1*\tC100\n2*\tWalls\n3*\tSTUD-8\tStud 2x4 8ft\tFraming\t12\tEA\t3.50\tnote\tWalls\n");
            main.objQuote.dsQuote.Tables["tblImports"].Rows.Add("ENVISIONEER", file, 0, "", 9);
            Assert.True(main.objQuote.UpdateOrder("", "", false, ""));
        }

        private void StartMain()
        {
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != main && f.Modal).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    boxes.Add(f.Text + ": " + (text == null ? f.GetType().Name : text.GetValue(f)));
                    f.BeginInvoke(new Action(f.Close));
                }
            };
            closer.Start();
            main = new frmMain();
            main.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            closer.Dispose();
            if (main != null) main.Dispose();
            Machine.RestoreRegistry();
            try { Directory.Delete(data, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
