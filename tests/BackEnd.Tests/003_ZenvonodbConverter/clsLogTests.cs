/*
 * Checks clsLog's XML log in the application startup folder: WriteMessage creates dbConvertLog.xml
 * on first use and appends LogEntry elements after that, and ClearLog deletes the file.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using Zenvono.dbConverter;

namespace BackEnd.Tests.dbConverter
{
	public class clsLogTests
	{
		[Fact]
		public void WriteMessage_CreatesTheLogThenAppends_ClearLogRemovesIt()
		{
			string strPath = Path.Combine(Application.StartupPath, "dbConvertLog.xml");
			clsLog objLog = new clsLog();
			// Clearing first removes a log left by earlier runs, so the entry count below starts
			// from zero.
			objLog.ClearLog();
			Assert.False(File.Exists(strPath));

			objLog.WriteMessage("first", "clsTest:Create", false);
			Assert.True(File.Exists(strPath));
			objLog.WriteMessage("second", "clsTest:Append", true);

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(strPath);
			XmlNodeList lstEntries = xmlDoc.GetElementsByTagName("LogEntry");
			Assert.Equal(2, lstEntries.Count);
			// The error flag is written as 0 for false and 1 for true.
			Assert.Equal("0", lstEntries[0]["ErrorYN"].InnerText);
			Assert.Equal("clsTest:Append", lstEntries[1]["Transaction"].InnerText);
			Assert.Equal("1", lstEntries[1]["ErrorYN"].InnerText);
			Assert.Equal("second", lstEntries[1]["Details"].InnerText);
			Assert.NotEmpty(lstEntries[1]["EntryDate"].InnerText);
			Assert.NotEmpty(lstEntries[1]["EntryTime"].InnerText);

			objLog.ClearLog();
			Assert.False(File.Exists(strPath));
		}
	}
}
