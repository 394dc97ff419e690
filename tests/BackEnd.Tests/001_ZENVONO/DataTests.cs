/*
 * Tests the ZENVONO data, config, file-reading and string helpers against files the tests write
 * themselves. xUnit builds a new instance for each test, so each test gets its own temporary
 * folder, made by the constructor and deleted with its contents by Dispose. Some tests also touch
 * state outside that folder: the Config folder under the startup path, the static PROPS document
 * and the current user's registry. They put back what they change in finally blocks.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZENVONO.CONFIGLIB;
using ZENVONO.DATALIB;
using ZENVONO.FILELIB;
using ZENVONO.PARAMLIB;
using ZENVONO.PARAMLIB.WIZARD;
using ZENVONO.UTILLIB;
using ZENVONO.UTILLIB.REGEXP;

namespace BackEnd.Tests.ZenvonoLib
{
	/// <summary>
	/// Classes in the same xUnit collection never run in parallel with each other, which matters
	/// because these tests share static properties, the registry and the startup folder.
	/// </summary>
	[Collection("ZENVONO")]
	public class DataTests : IDisposable
	{
		/// <summary>
		/// A GUID in the name keeps each instance's folder apart from every other run.
		/// </summary>
		readonly string strDir = Path.Combine(Path.GetTempPath(), "zv-data-" + Guid.NewGuid().ToString("N"));

		public DataTests() { Directory.CreateDirectory(strDir); }
		public void Dispose() { Directory.Delete(strDir, true); }

		string Write(string strName, string strText)
		{
			string strPath = Path.Combine(strDir, strName);
			File.WriteAllText(strPath, strText);
			return strPath;
		}

		[Fact]
		public void LoadDataSetFromFile_UsesTheSchemaBesideTheData_MissingFileGivesEmptySet()
		{
			DataTable dtSchema = new DataTable("PRICE");
			dtSchema.Columns.Add("SKU", typeof(string));
			dtSchema.Columns.Add("QTY", typeof(int));
			DataSet dsSchema = new DataSet("PRICES");
			dsSchema.Tables.Add(dtSchema);
			// The data file alone would give QTY as a string column when read by inference, so the
			// int type and the value 7 asserted below can only come from this prices.xsd beside
			// prices.xml.
			dsSchema.WriteXmlSchema(Path.Combine(strDir, "prices.xsd"));
			string strData = Write("prices.xml", "<PRICES><PRICE><SKU>A1</SKU><QTY>7</QTY></PRICE></PRICES>");

			DataSet ds = clsDataSetHandlers.LoadDataSetFromFile(strData, "");
			Assert.Equal(typeof(int), ds.Tables["PRICE"].Columns["QTY"].DataType);
			Assert.Equal(7, ds.Tables["PRICE"].Rows[0]["QTY"]);

			// A file that does not exist yields a DataSet with no tables rather than an exception.
			Assert.Empty(clsDataSetHandlers.LoadDataSetFromFile(Path.Combine(strDir, "none.xml"), XmlReadMode.Auto).Tables);
		}

		[Fact]
		public void ConfigData_TypesColumnsFromTheGivenTypes_LoadConfigReadsConfigFolder()
		{
			DataSet ds = new PROPS().ConfigData;
			Assert.Equal(3, ds.Tables.Count);
			Assert.Equal(typeof(string), ds.Tables["APPLICATION_TABLE"].Columns["APP_NAME"].DataType);
			Assert.Equal(typeof(bool), ds.Tables["DTOOLS_TABLE"].Columns["MONITOR_SUBDIRECTORIES_FOR_CHANGES"].DataType);
			Assert.True(ds.Tables["ESTIMATING_TABLE"].Columns["NET_LOGIN_UID"].AutoIncrement);

			// LoadConfig is expected to read Config\LuxpediterConfig.xml under the startup folder;
			// blnMade records whether the folder already existed, so the finally block removes
			// only what this test created.
			string strConfigDir = Path.Combine(Application.StartupPath, "Config");
			bool blnMade = !Directory.Exists(strConfigDir);
			Directory.CreateDirectory(strConfigDir);
			File.WriteAllText(Path.Combine(strConfigDir, "LuxpediterConfig.xml"), "<DATAPRIME><APPLICATION_TABLE><APP_NAME>T</APP_NAME></APPLICATION_TABLE></DATAPRIME>");
			try
			{
				new clsConfigHandler().LoadConfig();
				Assert.Equal("T", PROPS.XMLConfigDocument.SelectSingleNode("//APP_NAME").InnerText);
			}
			finally
			{
				File.Delete(Path.Combine(strConfigDir, "LuxpediterConfig.xml"));
				if (blnMade) Directory.Delete(strConfigDir);
			}
		}

		[Fact]
		public void WizardProps_KeepValuesInTheRegistry()
		{
			Machine.SetRegistry("Luxpediter", "WIZ_POS_SYSTEM_TYPE", ""); Machine.SetRegistry("Luxpediter", "PERCENT_DOWNLOADED", "");
			WIZARDPROPS.WIZ_POS_SYSTEM_TYPE = "Test POS";
			WIZARDPROPS.PERCENT_DOWNLOADED = 42;
			try
			{
				// The value is read straight from HKCU\Software\Zenvono\Luxpediter, so the
				// property setter must write there and not only keep the value in memory.
				using (RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\Zenvono\\Luxpediter"))
				{
					Assert.Equal("Test POS", rk.GetValue("WIZ_POS_SYSTEM_TYPE"));
				}
				Assert.Equal("Test POS", WIZARDPROPS.WIZ_POS_SYSTEM_TYPE);
				Assert.Equal(42, WIZARDPROPS.PERCENT_DOWNLOADED);
			}
			finally { Machine.RestoreRegistry(); }
		}

		[Fact]
		public void FileReaders_ReadWholeOrUniqueLines_MissingFileGivesEmpty()
		{
			// "b" appears twice. With false the duplicate is dropped and first-seen order is kept
			// ("b", "a"). With true all three lines stay, and the trailing newline adds no empty
			// fourth entry.
			string strPath = Write("lines.txt", "b\na\nb\n");
			Assert.Equal("b\na\nb\n", clsFileReaders.GetTextFileContents(strPath));
			Assert.Equal(new object[] { "b", "a" }, clsFileReaders.GetTextFileContentsAsArrayList(strPath, false).ToArray());
			Assert.Equal(3, clsFileReaders.GetTextFileContentsAsArrayList(strPath, true).Count);
			// A missing file reads as an empty string.
			Assert.Equal("", clsFileReaders.GetTextFileContents(Path.Combine(strDir, "none.txt")));
		}

		[Fact]
		public void StringAndRegexHelpers()
		{
			// The value after the prefix "b=" in the ';'-separated list is returned; a prefix that
			// is not in the list gives "".
			Assert.Equal("2", StringHelpers.GetItemFromList("a=1;b=2", ';', "b=", new string[] { "b=" }));
			Assert.Equal("", StringHelpers.GetItemFromList("a=1;b=2", ';', "c="));

			ArrayList al = RegExHandler.GetKeyValuePairsAsArrayList("// n=0\r\nA=1\r\n\r\n/* x\r\n */B=2\r\nC=3", true);
			Assert.Equal(new object[] { "A=1\r\n", "B=2\r\n" }, al.ToArray());
			// A trailing "//" comment is cut off, but the space before it stays, giving "USER=ann
			// \r\n".
			al = RegExHandler.GetKeyValuePairsAsArrayList("USER=ann // trailing\r\nPASS=x\r\n", true);
			Assert.Equal(new object[] { "USER=ann \r\n", "PASS=x\r\n" }, al.ToArray());

			// "A-2" is replaced as well, so the match ignores case; "$1" carries the captured
			// digit into the replacement.
			Assert.Equal("X-1 X-2", RegExHandler.ReplaceString("a-1 A-2", "a-(\\d)", "X-$1"));
		}
	}
}
