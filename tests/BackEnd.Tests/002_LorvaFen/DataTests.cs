/*
 * Checks how the program loads its data files at start-up: the unit-of-measure map read from the
 * shipped file, the fallback when that file is gone, and how an options file is upgraded or
 * rejected according to its Version element. Each test first calls LF.NewDataPath, then writes or
 * deletes files under the Data folder of the returned directory before the next LF.Main call. The
 * window is closed before the assertions. Objects taken from it through LF.Get or LF.Options are
 * still checked after the close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace BackEnd.Tests.LorvaFen
{
    /// <summary>
    /// xUnit runs test classes that share a collection name one after another, never in parallel,
    /// and all five classes here use "LorvaFen".
    /// </summary>
    [Collection("LorvaFen")]
    public class DataTests
    {
        [Fact]
        public void UnitsAreMappedByNameAbbreviationAndSynonymFromTheShippedFile()
        {
            LF.NewDataPath();
            var main = LF.Main();
            // The map is read from the window's objUOM field by name and cast, so a renamed field
            // fails here rather than in an assertion.
            var uom = (global::LorvaFen.clsUOM)LF.Get(main, "objUOM");
            main.Close();
            // Four lookups: a full name, an abbreviation that is already a code, a synonym, and an
            // unknown word ("furlong"), which falls back to "EA".
            Assert.Equal("LF", uom.UpdateToZenvonoUOM("linear foot"));
            Assert.Equal("BF", uom.UpdateToZenvonoUOM("BF"));
            Assert.Equal("FT", uom.UpdateToZenvonoUOM("feet"));
            Assert.Equal("EA", uom.UpdateToZenvonoUOM("furlong"));
        }

        [Fact]
        public void AMissingUnitFileIsReportedAndEveryUnitBecomesEach()
        {
            string dir = LF.NewDataPath();
            // The unit file is removed before LF.Main, so start-up finds nothing to load.
            File.Delete(Path.Combine(dir, "Data", "UOM.xml"));
            global::LorvaFen.frmMain main = null;
            // main is assigned inside the lambda so that the test can close the window and still
            // read objUOM after LF.Drive returns.
            List<string> shown = LF.Drive(() => main = LF.Main());
            main.Close();
            // The report must carry the "C_UOM:PoP" prefix together with the process-number text.
            Assert.Contains(shown, m => m.StartsWith("C_UOM:PoP") && m.Contains("Error on Process #1"));
            // With no map loaded, even a word that the shipped file maps to "FT" comes back as
            // "EA".
            Assert.Equal("EA", ((global::LorvaFen.clsUOM)LF.Get(main, "objUOM")).UpdateToZenvonoUOM("FEET"));
        }

        [Fact]
        public void AnOptionsFileOfVersion12IsUpgradedWhenTheProgramStarts()
        {
            string dir = LF.NewDataPath();
            string file = Path.Combine(dir, "Data", "MilaFenOptions.xml");
            // A version 1.2 file: fourteen settings, then a tblAppDetails record with nine fields,
            // the last of which is Path.
            File.WriteAllText(file,
                "<?xml version=\"1.0\"?><MilaFenOptions><Version>1.2</Version><ModificationDate /><DefaultPOS>BisTrack</DefaultPOS>"
                + "<Import_UseLocalFolderYN>0</Import_UseLocalFolderYN><Import_LocalFolder /><Import_ServerAddress>127.0.0.1</Import_ServerAddress>"
                + "<Import_UserName>u</Import_UserName><Import_Password>p</Import_Password><Import_ServerPort>2121</Import_ServerPort>"
                + "<Import_TransferMode>Pasive</Import_TransferMode><Import_TransferProtocol>FTP</Import_TransferProtocol>"
                + "<Import_ServerFolder>/in/p.txt</Import_ServerFolder><FTP_DeleteSourceFileYN>1</FTP_DeleteSourceFileYN><CCDir />"
                + "<tblAppDetails><AppID>6</AppID><AppName>MSP</AppName><UpdateTypeID>1</UpdateTypeID><Description /><AppVersion /><ExeName />"
                + "<RegKey /><EnabledYN /><Path>/x</Path></tblAppDetails></MilaFenOptions>");
            var main = LF.Main();
            var options = LF.Options(main);
            main.Close();

            // The old file is kept beside the new one, and the suffix is the version with its dot
            // removed ("1.2" gives "_v120").
            Assert.True(File.Exists(file + "_v120"));
            var doc = new XmlDocument();
            doc.Load(file);
            // The fourteen old settings keep their order, and the eight new ones are inserted
            // between CCDir and tblAppDetails.
            Assert.Equal(new[] { "Version", "ModificationDate", "DefaultPOS", "Import_UseLocalFolderYN", "Import_LocalFolder", "Import_ServerAddress",
                "Import_UserName", "Import_Password", "Import_ServerPort", "Import_TransferMode", "Import_TransferProtocol", "Import_ServerFolder",
                "FTP_DeleteSourceFileYN", "CCDir", "UseWebServicesYN", "Import_LocalFolder_Customers", "SQLSN", "SQLSP", "Import_ServerFolder_Customer",
                "SO_EnableYN", "SO_FilterOption", "SO_FilterOptionValue", "tblAppDetails" },
                doc.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.Name).ToArray());
            // A single start takes the file from 1.2 straight to 1.8.
            Assert.Equal("1.8", doc.DocumentElement["Version"].InnerText);
            // Skip(8) passes AppID through EnabledYN, so Path stays ninth and URL, LN and LP are
            // appended after it.
            Assert.Equal(new[] { "Path", "URL", "LN", "LP" }, doc.DocumentElement["tblAppDetails"].ChildNodes.Cast<XmlNode>().Skip(8).Select(n => n.Name).ToArray());

            // The upgraded values still load: the text "2121" becomes an int and "1" becomes true.
            Assert.Equal("BisTrack", options.strDefaultPOS);
            Assert.Equal(2121, options.Import_iServerPort);
            Assert.Equal("/in/p.txt", options.Import_strServerFolder);
            Assert.True(options.FTP_DeleteSourceFileYN);
            // The special-order flag added by the upgrade reads as false.
            Assert.False(options.strFilter_SO_EnableYN);
            // Column 8 is Path, the ninth field of a tblAppDetails row.
            Assert.Equal("/x", options.objData.Tables["tblAppDetails"].Rows[0][8]);
        }

        [Fact]
        public void AnOptionsFileWithoutAVersionIsReportedAndLeftAsItIs()
        {
            string dir = LF.NewDataPath();
            string file = Path.Combine(dir, "Data", "MilaFenOptions.xml");
            // No Version element, so the upgrade has nothing to compare against.
            File.WriteAllText(file, "<?xml version=\"1.0\"?><MilaFenOptions><DefaultPOS>OGC</DefaultPOS></MilaFenOptions>");
            global::LorvaFen.frmMain main = null;
            List<string> shown = LF.Drive(() => main = LF.Main());
            main.Close();
            Assert.Contains(shown, m => m.Contains("Unable to get Version"));
            // The unversioned file is still read, so the settings it does hold take effect.
            Assert.Equal("OGC", LF.Options(main).strDefaultPOS);
            // No backup is written, so the file on disk is untouched.
            Assert.False(File.Exists(file + "_v0"));
        }
    }
}
