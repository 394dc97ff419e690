/*
 * Checks the error handler's two logs: an XML error log, read back as a DataTable, and a daily
 * text log whose path GetErrorLogPath gives. Each XML log test saves the static Error_Log_Path,
 * points it at a fresh file named with a GUID, and restores the path and deletes the file in
 * finally, so later tests in the collection see the path they started with. Counting of repeats,
 * archiving, clearing, reading back and the line-number parser are all checked through the
 * handler's static members.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace BackEnd.Tests.ZenvonoLib
{
	/// <summary>
	/// Tests in the same xUnit collection do not run in parallel, which matters here because the
	/// handler's log path and detail flag are static.
	/// </summary>
	[Collection("ZENVONO")]
	public class ErrorLogTests
	{
		static DataTable ReadLog(string strPath)
		{
			DataTable dt = new DataTable();
			dt.ReadXml(strPath);
			return dt;
		}

		/// <summary>
		/// Returns an exception that was actually thrown, so it carries a stack trace, which a
		/// newly constructed exception would not have.
		/// </summary>
		static Exception Thrown(string strMessage)
		{
			try { throw new InvalidOperationException(strMessage); }
			catch (Exception ex) { return ex; }
		}

		[Fact]
		public void ErrorLog_CountsRepeats_NewErrorsGetRows_RenameArchives_ClearEmpties()
		{
			string strSaved = clsErrorHandler.Error_Log_Path;
			string strLog = Path.Combine(Path.GetTempPath(), "zv-errlog-" + Guid.NewGuid().ToString("N") + ".log");
			clsErrorHandler.Error_Log_Path = strLog;
			try
			{
				Exception exA = Thrown("first <fault>");
				clsErrorHandler.AddErrorItem(exA);
				// LogError with the same exception adds no row of its own: the asserts below
				// expect three rows in all and ERR_COUNT 2 on the first.
				new clsErrorHandler().LogError(exA);
				clsErrorHandler.AddErrorItem(Thrown("second"));
				clsErrorHandler.AddErrorItem(12, "clsTest", "Run", "by hand");

				DataTable dt = ReadLog(strLog);
				Assert.Equal(3, dt.Rows.Count);
				Assert.Equal(2, (int)dt.Rows[0]["ERR_COUNT"]);
				// The stored description has its angle brackets replaced by words, as the expected
				// value shows.
				Assert.Equal("first lessthanfaultgreaterthan", dt.Rows[0]["ERR_DESCRIPTION"]);
				Assert.EndsWith("System.InvalidOperationException", (string)dt.Rows[0]["ERR_EXCEPTION_CLASS"]);
				Assert.Equal(12, (int)dt.Rows[2]["ERR_LINENUMBER"]);

				// With detailed logging on, a repeat of exA gets a row of its own instead of
				// raising the count, which makes four rows.
				clsErrorHandler.DetailedErrorLoging = true;
				clsErrorHandler.AddErrorItem(exA);
				clsErrorHandler.DetailedErrorLoging = false;
				Assert.Equal(4, ReadLog(strLog).Rows.Count);

				// RenameLog leaves an empty log at the path and moves the four entries into a
				// single archive in the startup folder, named with the log's stem and an
				// underscore.
				clsErrorHandler.RenameLog();
				Assert.Equal(0, ReadLog(strLog).Rows.Count);
				string strStem = Path.GetFileNameWithoutExtension(strLog) + "_";
				string[] arrArchives = Directory.GetFiles(System.Windows.Forms.Application.StartupPath, strStem + "*.log");
				Assert.Single(arrArchives);
				Assert.Equal(4, ReadLog(arrArchives[0]).Rows.Count);
				File.Delete(arrArchives[0]);

				// ClearLog truncates the file to zero bytes, and the next entry starts its count
				// again at 1.
				Assert.True(new clsErrorHandler().ClearLog());
				Assert.Equal(0, new FileInfo(strLog).Length);
				clsErrorHandler.AddErrorItem(exA);
				Assert.Equal(1, (int)ReadLog(strLog).Rows[0]["ERR_COUNT"]);
			}
			finally
			{
				clsErrorHandler.Error_Log_Path = strSaved;
				File.Delete(strLog);
			}
		}

		[Fact]
		public void LoadCreateErrorDataTable_ReadsEachEntryOnce()
		{
			string strSaved = clsErrorHandler.Error_Log_Path;
			string strLog = Path.Combine(Path.GetTempPath(), "zv-errlog-" + Guid.NewGuid().ToString("N") + ".log");
			clsErrorHandler.Error_Log_Path = strLog;
			try
			{
				clsErrorHandler.AddErrorItem(Thrown("first"));
				clsErrorHandler.AddErrorItem(Thrown("second"));
				// Two entries must come back as two rows, each read once.
				Assert.Equal(2, clsErrorHandler.LoadCreateErrorDataTable().Rows.Count);
			}
			finally
			{
				clsErrorHandler.Error_Log_Path = strSaved;
				File.Delete(strLog);
			}
		}

		[Fact]
		public void LogErrorFromString_KeepsTheEarlierEntriesOfTheXmlLog()
		{
			string strSaved = clsErrorHandler.Error_Log_Path;
			string strLog = Path.Combine(Path.GetTempPath(), "zv-errlog-" + Guid.NewGuid().ToString("N") + ".log");
			// The text log path is taken from today's date; the string message is expected there,
			// not in the XML log.
			string strTextLog = clsErrorHandler.GetErrorLogPath(DateTime.Today);
			clsErrorHandler.Error_Log_Path = strLog;
			try
			{
				clsErrorHandler.AddErrorItem(Thrown("first"));
				// The XML log must keep the entry written before this call, so the AddErrorItem
				// after it gives two rows.
				BackEnd.Tests.LorvaFen.LF.Drive(() => new clsErrorHandler().LogErrorFromString("told by string"));
				clsErrorHandler.AddErrorItem(Thrown("second"));
				Assert.Equal(2, ReadLog(strLog).Rows.Count);
				Assert.Contains("told by string", File.ReadAllText(strTextLog));
			}
			finally
			{
				clsErrorHandler.Error_Log_Path = strSaved;
				File.Delete(strLog);
				File.Delete(strTextLog);
			}
		}

		[Fact]
		public void GetErrorLineNumber_ReadsTheTrailingLineMarker_ElseZero()
		{
			// The number after a trailing ":line" marker is returned; a text with no marker, and a
			// short string, both give 0.
			Assert.Equal(42, clsErrorHandler.GetErrorLineNumber("at X.Y() in C:\\src\\a.cs:line 42"));
			Assert.Equal(0, clsErrorHandler.GetErrorLineNumber("no marker in this text at all"));
			Assert.Equal(0, clsErrorHandler.GetErrorLineNumber("short"));
		}

		[Fact]
		public void LogErrorFromString_WritesTheLogWithoutADialog()
		{
			string strTextLog = clsErrorHandler.GetErrorLogPath(DateTime.Today);
			try
			{
				// Drive returns the texts of the messages shown while the action runs; none may
				// appear.
				var shown = BackEnd.Tests.LorvaFen.LF.Drive(() => new clsErrorHandler().LogErrorFromString("unattended"));
				Assert.Empty(shown);
				Assert.Contains("unattended", File.ReadAllText(strTextLog));
			}
			finally
			{
				File.Delete(strTextLog);
			}
		}
	}
}
