using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zenvono.QG;

namespace BackEnd.Tests.QuoteGenerator
{
    /// <summary>
    /// The quote window and its editors as the README's start leaves them: frmMain opened with the partner's
    /// design file (LEEDECK.XML) over a data folder made here, whose database also holds a product sold by the
    /// pound and the units BOX and LB. Prompts are answered with their first item, the unit conversion with
    /// 1 BOX = 5 LB; any other window is closed and fails the test.
    /// </summary>
    [Collection("ZenvonoRegistry")]
    public class QuoteFormTests : IDisposable
    {
        private readonly string data = Path.Combine(Path.GetTempPath(), "qgf-" + Guid.NewGuid().ToString("N")) + "/";
        private readonly List<string> boxes = new List<string>();
        private readonly Timer closer = new Timer { Interval = 300 };
        private frmMain main;

        public QuoteFormTests()
        {
            foreach (string dir in new[] { "Data", "Schemas", "Images", "DTools/Material", "Zenvono DesignTools" })
                Directory.CreateDirectory(data + dir);
            foreach (string f in Directory.GetFiles(Machine.Repo("stubs/DesignTools/Material")))
                File.Copy(f, data + "DTools/Material/" + Path.GetFileName(f));
            File.Copy(Machine.Repo("stubs/DesignTools/LEEDECK.XML"), data + "Zenvono DesignTools/LEEDECK.XML");
            foreach (string dir in new[] { "Data", "Schemas" })
                foreach (string f in Directory.GetFiles(Machine.Repo("005_ZenvonoQG/" + dir)))
                    File.Copy(f, data + dir + "/" + Path.GetFileName(f));
            Machine.MakeDatabase(data + "QG.sdf", File.ReadAllText(Machine.Repo("005_ZenvonoQG/Database/QG.sql"))
                + "\nINSERT INTO tblProducts VALUES ('SCREW-LB','Deck Screws bulk','LB','Hardware',2,4,4,4,4,4,'','','','',0,1,2,2,0,'LB',0,0.5,1,0,0,0,0,0,0,0,'','','');"
                + "\nINSERT INTO tblUnit VALUES (1,1,'BOX','Box'); INSERT INTO tblUnit VALUES (2,1,'LB','Pound');");
            Machine.SetRegistry("QG", "DataPath", data);
            Machine.SetRegistry("Design Tools", "DToolsDir", data + "DTools");

            ArrayList parameters = (ArrayList)typeof(frmMain).GetField("arrLstCommandParameters", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            parameters.Clear();
            parameters.AddRange(new[] { "/P1=DESIGNTOOLS", "/P2=LEEDECK.XML", "/P4=ZENVONO DESIGNTOOLS", "/P6=MAXIMIZE" });
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != main && f.Modal).ToList())
                {
                    ListBox list = f.Controls.Find("listInput", true).FirstOrDefault() as ListBox;
                    if (list != null)
                    {
                        list.SelectedIndex = 0;
                        ((Button)f.Controls.Find("btnOK", true).Single()).PerformClick();
                    }
                    else if (f is frmUnitConversion)
                    {
                        ((NumericUpDown)Field(f, "numericPUnitValue")).Value = 5;
                        ((ToolStripItem)Field(f, "tsBtnOK")).PerformClick();
                    }
                    else
                    {
                        boxes.Add(f.Text);
                        f.BeginInvoke(new Action(f.Close));
                    }
                }
            };
            closer.Start();
            main = new frmMain();
            main.Show();
            Application.DoEvents();
            parameters.Clear();
        }

        [Fact]
        public void MapWithAUnitChangeConvertsTheSelectedRowOnly()
        {
            object quote = Field(main, "objFrmQuote_V2");
            DataTable order = main.objQuote.dsQuote.Tables["tblOrder"];
            int row = order.Rows.IndexOf(order.Select("ProductSku = 'DT-SCREW-3'").Single());
            ((DataGridView)Field(quote, "c1GridOrder")).Rows[row].Selected = true;   // the current row stays on the first
            quote.GetType().GetMethod("mnuMap_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(quote, new object[] { null, EventArgs.Empty });
            Assert.Equal("SCREW-LB", order.Rows[row]["ProductSku"]);
            Assert.Equal(10.0, order.Rows[row]["PQty"]);   // 2 BOX as LB
            Assert.Equal("", order.Rows[0]["PUnit"]);   // the comment row above is left as it was
            Assert.Empty(boxes);
        }

        [Fact]
        public void QuoteImagesEditorShowsTheAssignedImage()
        {
            using (Bitmap image = new Bitmap(7, 5)) image.Save(data + "Images/Job_1.png", System.Drawing.Imaging.ImageFormat.Png);
            main.objQuote.strImage1 = "Job_1.png";
            using (frmEditor_QuoteImages editor = new frmEditor_QuoteImages(main.objQuote))
            {
                editor.Show();
                Application.DoEvents();
                Assert.Equal(new Size(7, 5), ((PictureBox)Field(editor, "pictureBoxImage")).Image.Size);
            }
            Assert.Empty(boxes);
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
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
