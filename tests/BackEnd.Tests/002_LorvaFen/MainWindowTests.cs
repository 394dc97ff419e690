/*
 * Drives the main window and its options, log and run actions, each test over a new data folder
 * from LF.NewDataPath. Dialogs opened by a click are answered by LF.Drive handlers keyed by form
 * type, which read or set private controls and then close the form. Saved results are checked by
 * building a new options object, which reads back what was saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BackEnd.Tests.LorvaFen
{
    [Collection("LorvaFen")]
    public class MainWindowTests
    {
        [Fact]
        public void ProgramStartsTheMainWindowWithTheSavedOptionsAndTheCustomerFilter()
        {
            LF.NewDataPath();
            string pos = null, filter = null;
            // Program.Main is private and static, so it is fetched by reflection and invoked
            // inside Drive with two arguments.
            var main = LF.Type("Program").GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // The first argument is given in lower case, and the filter is expected as C10. The
            // POS label shows NONE on a folder that holds only the shipped options.
            LF.Drive(() => main.Invoke(null, new object[] { new[] { "/p1=c10", "/P2=x" } }), new Dictionary<string, Action<Form>>
            {
                { "frmMain", f => { pos = ((Label)LF.Get(f, "lblPOS")).Text; filter = (string)LF.Get(f, "m_strCustomerFilter"); f.Close(); } }
            });
            Assert.Equal("POS: NONE", pos);
            Assert.Equal("C10", filter);
        }

        [Fact]
        public void OptionsAreChangedInTheDialogSavedAndReadBack()
        {
            string dir = LF.NewDataPath();
            var main = LF.Main();
            LF.Drive(() => LF.Click(main, "btnOptions"), new Dictionary<string, Action<Form>>
            {
                { "frmOptions", f =>
                    {
                        ((ComboBox)LF.Get(f, "cboPOS")).Text = "BisTrack";
                        ((TextBox)LF.Get(f, "txtDbase_LocalFile")).Text = "/tmp/products.txt";
                        ((CheckBox)LF.Get(f, "checkSO")).Checked = true;
                        ((ComboBox)LF.Get(f, "cboSO")).Text = "End With";
                        ((TextBox)LF.Get(f, "txtSO")).Text = "-SO";
                        ((ComboBox)LF.Get(f, "cbo3rdPartyApp")).Text = "Design Tools";
                        ((TextBox)LF.Get(f, "txt3rdPartyAppPath")).Text = "/tmp/dtools";
                        // Closing the dialog is what keeps the edits: the assertions read them
                        // from a new options object.
                        f.Close();
                    } }
            });
            main.Close();

            var saved = new global::LorvaFen.clsData();
            Assert.Equal("BisTrack", saved.strDefaultPOS);
            Assert.Equal("/tmp/products.txt", saved.Import_strLocalFolder);
            Assert.True(saved.Import_UseLocalFolderYN);
            Assert.True(saved.strFilter_SO_EnableYN);
            Assert.Equal("End With", saved.strFilter_SO_Option);
            Assert.Equal("-SO", saved.strFilter_SO_OptionValue);
            // The third-party path lands in column 8 of the tblAppDetails row whose AppName
            // matches. The table keeps its 6 rows, so the edit updates a row rather than adding
            // one.
            Assert.Equal("/tmp/dtools", saved.objData.Tables["tblAppDetails"].Select("AppName = 'Design Tools'")[0][8]);
            Assert.Equal(6, saved.objData.Tables["tblAppDetails"].Rows.Count);
        }

        [Fact]
        public void AnExportPathTypedInOptionsIsSaved()
        {
            LF.NewDataPath();
            var main = LF.Main();
            LF.Drive(() => LF.Click(main, "btnOptions"), new Dictionary<string, Action<Form>>
            {
                { "frmOptions", f => { ((TextBox)LF.Get(f, "txtPathOSE")).Text = "/tmp/LuxDB35.sdf"; f.Close(); } }
            });
            main.Close();
            // The path typed in txtPathOSE lands in column 8 of the tblAppDetails row that Select
            // picks.
            Assert.Equal("/tmp/LuxDB35.sdf", new global::LorvaFen.clsData().objData.Tables["tblAppDetails"].Select("AppName = 'ONSITE ESTIMATOR'")[0][8]);
        }

        [Fact]
        public void TheWebServiceSourceIsShownAndKeptWhenOptionsAreEdited()
        {
            LF.NewDataPath();
            var options = new global::LorvaFen.clsData();
            options.strDefaultPOS = "BisTrack";
            // Local folder off and web services on before the window starts, so the dialog opens
            // with the web-service source selected.
            options.Import_UseLocalFolderYN = false;
            options.Import_UseWebServicesYN = true;
            options.Save();
            var main = LF.Main();
            bool shown = false;
            LF.Drive(() => LF.Click(main, "btnOptions"), new Dictionary<string, Action<Form>>
            {
                { "frmOptions", f => { shown = ((RadioButton)LF.Get(f, "rBtnWebService")).Checked; ((TextBox)LF.Get(f, "txtPathOSE")).Text = "/tmp/LuxDB35.sdf"; f.Close(); } }
            });
            main.Close();
            Assert.True(shown);
            // Editing another field and closing the dialog must not turn the web-service source
            // off.
            Assert.True(new global::LorvaFen.clsData().Import_UseWebServicesYN);
        }

        [Fact]
        public void TheLogIsShownAndCleared()
        {
            string dir = LF.NewDataPath();
            // The entry is written before the window starts. The log form shows it with a
            // Transaction: prefix, and btnClear deletes MilaFen.log.
            new global::LorvaFen.clsMessaging().writeMessageToFile("hello log", "T", false);
            var main = LF.Main();
            string shown = null;
            LF.Drive(() => LF.Click(main, "btnLOG"), new Dictionary<string, Action<Form>>
            {
                { "frmLOG", f => { shown = ((RichTextBox)LF.Get(f, "richTextLog")).Text; LF.Click(f, "btnClear"); f.Close(); } }
            });
            main.Close();
            Assert.Contains("Transaction: hello log", shown);
            Assert.False(File.Exists(Path.Combine(dir, "MilaFen.log")));
        }

        [Fact]
        public void TheCustomerFilterKeepsTheCustomersWhoseIdStartsWithIt()
        {
            string dir = LF.NewDataPath();
            string file = Path.Combine(dir, "customers.txt");
            // Each id is followed by 16 carets, giving 17 fields per line.
            File.WriteAllLines(file, new[] { "C10", "C20", "D10", "c15" }.Select(id => id + new string('^', 16)).ToArray());
            var options = new global::LorvaFen.clsData();
            options.strDefaultPOS = "Cashier Pro";
            options.Import_strLocalFolder_Customers = file;
            options.Save();
            // C1 goes in as the first constructor parameter, the slot the first test fills from
            // /p1.
            var main = LF.Main("C1");
            LF.Drive(() => LF.Click(main, "btnRun"));
            main.Close();
            // Traced: C10 and c15 start with C1 when case is ignored and are kept in file order;
            // C20 and D10 do not start with it.
            Assert.Equal(new[] { "C10", "c15" }, LF.Options(main).objData.Tables["tblCustomers"].Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]).ToArray());
        }
    }
}
