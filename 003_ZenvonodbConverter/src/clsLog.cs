/*
 * Keeps a running XML log in the application's startup folder and can delete it. WriteMessage
 * either loads the existing file, appends a LogEntry under its root element and saves it, or
 * writes a new document with header elements and the first entry. Each entry holds the current
 * long date and time, a 1/0 error flag, the caller's transaction name and the message text.
 * Failures in either method are shown in a message box rather than thrown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Zenvono.dbConverter
{
	public class clsLog
	{
		/// <summary>
		/// Both methods join the startup folder and this name, so the log sits beside the
		/// executable.
		/// </summary>
		private const string LOG_FILE = "dbConvertLog.xml";
		private const double ZENVONO_LOG_VERSION = 1.0;

		public clsLog()
		{
		}

		public void WriteMessage(string Msg, string ClassFunctionName, bool errMsg)
		{
			XmlTextWriter xmlWriter = null;

			try
			{

				// The finally block restores the default cursor even when writing fails.
				Cursor.Current = Cursors.WaitCursor;
				// Check to see if the log file exists.  If it does, then append
				// to it.  Otherwise, create a new one.
				if (File.Exists(Application.StartupPath + "\\" + LOG_FILE))
				{
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.Load(Application.StartupPath + "\\" + LOG_FILE);
					XmlElement newElem = xmlDoc.CreateElement("LogEntry");

					XmlElement subElem1 = xmlDoc.CreateElement("EntryDate");
					subElem1.InnerText = DateTime.Now.ToLongDateString();
					newElem.AppendChild(subElem1);

					XmlElement subElem2 = xmlDoc.CreateElement("EntryTime");
					subElem2.InnerText = DateTime.Now.ToLongTimeString();
					newElem.AppendChild(subElem2);

					XmlElement subElem3 = xmlDoc.CreateElement("ErrorYN");
					if (errMsg) subElem3.InnerText = "1";
					else subElem3.InnerText = "0";
					newElem.AppendChild(subElem3);

					XmlElement subElem4 = xmlDoc.CreateElement("Transaction");
					subElem4.InnerText = ClassFunctionName;
					newElem.AppendChild(subElem4);

					XmlElement subElem5 = xmlDoc.CreateElement("Details");
					subElem5.InnerText = Msg;
					newElem.AppendChild(subElem5);

					// Appending to the document element places the new entry after the header
					// elements and any earlier entries.
					xmlDoc.DocumentElement.AppendChild(newElem);
					xmlDoc.Save(Application.StartupPath + "\\" + LOG_FILE);
				}
				else
				{
					xmlWriter = new XmlTextWriter(
						Application.StartupPath + "\\" + LOG_FILE, null);
					xmlWriter.Formatting = Formatting.Indented;

                    xmlWriter.WriteStartDocument();
					xmlWriter.WriteStartElement("dbConversionLog", "http://www.logschema.example/DbConversionLog.xsd");

					xmlWriter.WriteElementString(
						"Version", ZENVONO_LOG_VERSION.ToString());

					xmlWriter.WriteElementString(
						"AppName", Application.ProductName);

					xmlWriter.WriteElementString(
						"LogCreationDate", DateTime.Now.ToLongDateString());

					// The first entry is nested inside the root element opened above; the two
					// WriteEndElement calls close the entry and then the root.
					xmlWriter.WriteStartElement("LogEntry", "");

					xmlWriter.WriteElementString(
						"EntryDate", DateTime.Now.ToLongDateString());

					xmlWriter.WriteElementString(
						"EntryTime", DateTime.Now.ToLongTimeString());

					if (errMsg) xmlWriter.WriteElementString("ErrorYN", "1");
					else xmlWriter.WriteElementString("ErrorYN", "0");
					
					xmlWriter.WriteElementString(
						"Transaction", ClassFunctionName);

					xmlWriter.WriteElementString(
						"Details", Msg);

					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();
				}
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, "LOG:WL");
			}
			finally
			{
				// xmlWriter is set only in the creation branch, so only a newly created file needs
				// flushing and closing here.
				if (xmlWriter != null)
				{
					xmlWriter.Flush();
					xmlWriter.Close();
				}
				Cursor.Current = Cursors.Default;
			}
		}

		public void ClearLog()
		{
			try
			{
				// After deletion, the next WriteMessage call takes the creation branch and starts
				// a fresh log with a new creation date.
				if (File.Exists(Application.StartupPath + "\\" + LOG_FILE))
					File.Delete(Application.StartupPath + "\\" + LOG_FILE);
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, "LOG:CL");
			}
		}
	}
}
