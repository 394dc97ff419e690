// Example: writes two entries to the converter log (one of them an error), prints the log, and clears it.
using System;
using System.IO;
using System.Windows.Forms;
using Zenvono.dbConverter;

static class Program
{
	static void Main()
	{
		clsLog objLog = new clsLog();
		objLog.WriteMessage("Converted 12 tables", "Example:Convert", false);
		objLog.WriteMessage("Table tblOld could not be read", "Example:Convert", true);
		Console.WriteLine(File.ReadAllText(Path.Combine(Application.StartupPath, "dbConvertLog.xml")));
		objLog.ClearLog();
		Console.WriteLine("Log cleared: " + !File.Exists(Path.Combine(Application.StartupPath, "dbConvertLog.xml")));
	}
}
