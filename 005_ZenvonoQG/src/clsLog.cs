/*
 * Keeps the application's XML log files in a data folder and turns the main log into readable
 * text. The constructor resolves that folder once through SetPaths, and every file path is built
 * by appending a fixed file name to m_strPath_Data, so SetPaths must run before any other member.
 * writeMessageToFile adds entries to the main log, creating it with a header on first use.
 * START_LOG, MAP_LOG and MVP_LOG each keep a separate log, and the clear methods delete files.
 * viewLogFile and emailLogFile read the main log back, the first through parseBody for a dialog
 * and the second as a mail attachment.
 */
using System;
using System.Xml;
using System.Windows.Forms;



namespace Zenvono.QG
{
    ///    
    /// QG Log
    /// 
    public class clsLog
    {
        /// <summary>
        /// Description: QG Log
        /// Class: clsLog
        /// 
        /// Errors Trapped: YES
        /// Comments - Zenvono Log version is 1.0
        ///             Format of log is xml
        ///             eMail Log sends the Log as an attachment
        /// 
        ///             Logfiles Used:
        ///                 ZenvonoAppLog.xml    Error and Message Log
        ///                 SLog.xml             Start up Log
        ///                 MapLog.xml           Mapping Transactions
        ///                 MVPlog.xml           Image Quote Log
        /// 
        /// </summary>


        #region Log class constants

        /// MESSAGE TITLE for Log Messages
        private const String MSG_TITLE = "Log";

        /// Zenvono Application Error Log
        private const String LOG_FILE = "ZenvonoAppLog.xml";

        /// Zenvono Application Error Log Schema
        private const String LOG_SCHEMA = "ZenvonoAppLog.xsd";

        /// Zenvono Application Error Log Stylesheet
        private const String LOG_STYLESHEET = "ZenvonoAppLog.xsl";

        /// Map Log
        private const String MAP_LOG_FILE = "MapLog.xml";

        /// MVP Log
        private const String MVP_LOG_FILE = "MVPlog.xml";

        /// Start up Log
        private const String START_LOG_FILE = "SLog.xml";

        /// Log Version
        private const double ZENVONO_LOG_VERSION = 1.0;

        #endregion


        #region Log class local variables

        /// Container for Strings used for Messages
		private String m_strMsg;

        /// Container for path to Data Files
        private String m_strPath_Data;

        #endregion


        #region Log class constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public clsLog()
        {
            // Resolves the data folder before anything else, since every log method builds its
            // file path from m_strPath_Data.
            SetPaths();
        }

        #endregion


        #region Log class private methods

        /// <summary>
        /// Parse the body for mailing
        /// </summary>
        /// <param name="outputType">1 = standard, 2 = internet</param>
        /// <param name="strFile">Log file</param>
        /// <returns></returns>
        private String parseBody(Byte outputType, String strFile)
        {
            // Collects the formatted text; if the file cannot be opened or read, whatever was
            // gathered up to that point, possibly nothing, is returned.
            String strMsg = "";
            try
            {
                // strFile is opened exactly as passed, so callers must supply a full path rather
                // than a bare file name.
                XmlTextReader reader = new XmlTextReader(strFile);
                // With no resolver, no external DTD or entity referenced by the file is fetched
                // while reading.
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // Skips the XML declaration and any whitespace so reading starts at the root
                // element.
                reader.MoveToContent();

                // Records which part of the current LogEntry was last read, from 1 for the
                // LogEntry tag to 6 for Details, so the entry text can be released once it is
                // complete.
                int iLastEntryPart = 0;
                String strBuffer = "";
                String strEntry = "";

                // Output type 2 builds percent-encoded text, type 1 builds plain text with
                // newlines, and any other value is formatted exactly like type 1.
                switch (outputType)
                {
                    // Only the header fields are reported here; individual log entries are not
                    // copied into this text.
                    case 2:
                        // ReadString consumes an element's text, so the loop continues with the
                        // node that follows it.
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                // Element names are matched by prefix with StartsWith rather than
                                // by exact equality.
                                if (reader.Name.StartsWith("AppName"))
                                    strMsg += "Application Name: " + reader.ReadString() + "%0A";
                                if (reader.Name.StartsWith("AppVersion"))
                                    strMsg += "Application Version: " + reader.ReadString() + "%0A";
                                if (reader.Name.StartsWith("LogCreationDate"))
                                    strMsg += "Log Creation Date: " + reader.ReadString() + "%0A%0A";
                            }
                        }
                        // The %0A sequences are the percent-encoded line feed, so this text breaks
                        // into lines once it is URL-decoded.
                        strMsg += "Please Attach the Log file (ZenvonoAppLog.xml) to this e-mail then send to the above address%0A";
                        strMsg += "The file can be found in the Main folder of Quote Generator %0A";
                        break;
                    case 1:
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.Name.StartsWith("AppName"))
                                    strMsg += "Application Name: " + reader.ReadString() + "\n";
                                if (reader.Name.StartsWith("AppVersion"))
                                    strMsg += "Application Version: " + reader.ReadString() + "\n";
                                if (reader.Name.StartsWith("LogCreationDate"))
                                    strMsg += "Log Creation Date: " + reader.ReadString() + "\n\n";
                                if (reader.Name.StartsWith("LogEntry"))
                                {
                                    // Marks the start of a new entry with a separator line; the
                                    // entry is built up in strEntry until its Details element has
                                    // been read.
                                    strEntry += "-------------------------\n";
                                    iLastEntryPart = 1;
                                }
                                if (reader.Name.StartsWith("EntryDate"))
                                {
                                    strEntry += "EntryDate: " + reader.ReadString() + "\n";
                                    iLastEntryPart = 2;
                                }
                                if (reader.Name.StartsWith("EntryTime"))
                                {
                                    strEntry += "EntryTime: " + reader.ReadString() + "\n";
                                    iLastEntryPart = 3;
                                }
                                // The ErrorYN text is stored by writeMessageToFile as "1" or "0";
                                // only a value starting with "1" adds an error line, so entries
                                // marked 0 show no error line at all.
                                if (reader.Name.StartsWith("ErrorYN"))
                                {
                                    strBuffer = reader.ReadString();
                                    if (strBuffer.StartsWith("1"))
                                        strEntry += "Error = TRUE" + reader.ReadString() + "\n";
                                    iLastEntryPart = 4;
                                }
                                if (reader.Name.StartsWith("Transaction"))
                                {
                                    strEntry += "Transaction: " + reader.ReadString() + "\n";
                                    iLastEntryPart = 5;
                                }
                                // Details is the last child that writeMessageToFile writes, so
                                // reading it completes the entry and sets the part marker to 6.
                                if (reader.Name.StartsWith("Details"))
                                {
                                    strBuffer = reader.ReadString();
                                    Misc objBuffer = new Misc();
                                    // The details text is passed through
                                    // removeNonAlphaNumericCharacters before it is shown.
                                    strBuffer = objBuffer.removeNonAlphaNumericCharacters(strBuffer);
                                    strEntry += "Details: " + strBuffer + "\n\n";
                                    iLastEntryPart = 6;
                                }
                            }
                            // Checked after every node. Example: an entry with EntryDate,
                            // EntryTime, ErrorYN 0, Transaction and Details adds a separator,
                            // date, time, transaction and details lines, then a blank line, to
                            // strMsg. strEntry is then cleared for the next entry, so an entry
                            // without Details is never added on its own.
                            if (iLastEntryPart == 6)
                            {
                                strMsg += strEntry;
                                strEntry = "";
                                iLastEntryPart = 0;
                            }
                        }
                        break;
                    // Same steps as type 1, so an unknown output type still gives the plain-text
                    // listing.
                    default:
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.Name.StartsWith("AppName"))
                                    strMsg += "Application Name: " + reader.ReadString() + "\n";
                                if (reader.Name.StartsWith("AppVersion"))
                                    strMsg += "Application Version: " + reader.ReadString() + "\n";
                                if (reader.Name.StartsWith("LogCreationDate"))
                                    strMsg += "Log Creation Date: " + reader.ReadString() + "\n\n";
                                if (reader.Name.StartsWith("LogEntry"))
                                {
                                    strEntry += "-------------------------\n";
                                    iLastEntryPart = 1;
                                }
                                if (reader.Name.StartsWith("EntryDate"))
                                {
                                    strEntry += "EntryDate: " + reader.ReadString() + "\n";
                                    iLastEntryPart = 2;
                                }
                                if (reader.Name.StartsWith("EntryTime"))
                                {
                                    strEntry += "EntryTime: " + reader.ReadString() + "\n";
                                    iLastEntryPart = 3;
                                }
                                if (reader.Name.StartsWith("ErrorYN"))
                                {
                                    strBuffer = reader.ReadString();
                                    if (strBuffer.StartsWith("1"))
                                        strEntry += "Error = TRUE" + reader.ReadString() + "\n";
                                    iLastEntryPart = 4;
                                }
                                if (reader.Name.StartsWith("Transaction"))
                                {
                                    strEntry += "Transaction: " + reader.ReadString() + "\n";
                                    iLastEntryPart = 5;
                                }
                                if (reader.Name.StartsWith("Details"))
                                {
                                    strBuffer = reader.ReadString();
                                    Misc objBuffer = new Misc();
                                    strBuffer = objBuffer.removeNonAlphaNumericCharacters(strBuffer);
                                    strEntry += "Details: " + strBuffer + "\n\n";
                                    iLastEntryPart = 6;
                                }
                            }
                            if (iLastEntryPart == 6)
                            {
                                strMsg += strEntry;
                                strEntry = "";
                                iLastEntryPart = 0;
                            }
                        }
                        break;
                }

                // Closing releases the handle on the log file once parsing has finished.
                if (reader != null)
                    reader.Close();

            }
            catch (Exception ex)
            {
                // The error is reported in a message box rather than thrown, so callers always
                // receive a string.
                MessageBox.Show(ex.Message, MSG_TITLE + ":Parse");
            }

            return strMsg;
        }

        /// <summary>
        /// Check if Override Paths are need and Sets
        /// </summary>
        private void SetPaths()
        {
            try
            {
                // Data directory
                m_strPath_Data = "";
                // The registry value, when present, overrides the default data folder.
                m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");
                // The fallback ends in a backslash because file names are appended directly to
                // this path with no separator added.
                if (String.IsNullOrEmpty(m_strPath_Data)) m_strPath_Data = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MSG_TITLE + ":SP");
            }
        }

        #endregion


        #region Log class public methods

        /// <summary>
        /// Write out Log
        /// </summary>
        /// <param name="Msg">Message</param>
        public void writeMessageToFile(String Msg, String ClassFunctionName, Boolean errMsg)
        {
            XmlTextWriter writer = null;
            try
            {
                // A wait cursor is shown while the file is read or written; the finally block
                // restores the default cursor on every path.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // Check for existance of log.  If exists, append new entry at end.  Else create File
                if (System.IO.File.Exists(m_strPath_Data + LOG_FILE) == true)
                {
                    // Load file
                    XmlDocument logDoc = new XmlDocument();
                    // Loading with no resolver means no external resources named in the existing
                    // log are fetched.
                    logDoc.XmlResolver = null;
                    // The whole log is loaded and then saved again, so each new entry costs time
                    // in proportion to the size of the log.
                    logDoc.Load(m_strPath_Data + LOG_FILE);

                    // create new log entry
                    XmlElement newLogEntry = logDoc.CreateElement("LogEntry");

                    XmlElement entryDate = logDoc.CreateElement("EntryDate");
                    // Date and time are stored as separate long-format strings in the current
                    // culture; parseBody shows them unchanged.
                    entryDate.InnerText = DateTime.Now.ToLongDateString();
                    newLogEntry.AppendChild(entryDate);

                    XmlElement entryTime = logDoc.CreateElement("EntryTime");
                    entryTime.InnerText = DateTime.Now.ToLongTimeString();
                    newLogEntry.AppendChild(entryTime);

                    XmlElement errorYN = logDoc.CreateElement("ErrorYN");
                    // Stored as "1" for an error and "0" otherwise; parseBody tests this value
                    // with StartsWith("1").
                    if (errMsg)
                        errorYN.InnerText = "1";
                    else
                        errorYN.InnerText = "0";
                    // Children are appended in the order EntryDate, EntryTime, ErrorYN,
                    // Transaction, Details, matching the new-file branch; parseBody treats Details
                    // as the end of an entry.
                    newLogEntry.AppendChild(errorYN);

                    XmlElement transaction = logDoc.CreateElement("Transaction");
                    transaction.InnerText = ClassFunctionName;
                    newLogEntry.AppendChild(transaction);

                    XmlElement details = logDoc.CreateElement("Details");
                    details.InnerText = Msg;
                    newLogEntry.AppendChild(details);

                    // Add log entry
                    logDoc.DocumentElement.AppendChild(newLogEntry);

                    // save
                    logDoc.Save(m_strPath_Data + LOG_FILE);
                }
                else
                {
                    // With a null encoding the writer produces UTF-8, and an existing file of this
                    // name would be replaced, which only happens here when none exists.
                    writer = new XmlTextWriter(m_strPath_Data + LOG_FILE, null);
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument();

                    // NameSpaces
                    writer.WriteStartElement("ZenvonoAppLog", "http://www.vendor.example/ZenvonoAppLog.xsd");

                    // General Information
                    writer.WriteElementString("Version", ZENVONO_LOG_VERSION.ToString());
                    // The header is written only when the file is created; later entries are
                    // appended after it without rewriting it.
                    writer.WriteElementString("AppName", Application.ProductName);

                    // build execution and version information string
                    String strName = "";
                    // The compiler version text and the product version are joined with no
                    // separator between them.
                    clsVersion objVersion = new clsVersion();
                    strName = objVersion.DisplayCompilerVersion;
                    writer.WriteElementString("AppVersion", strName + Application.ProductVersion);

                    // This creation date stays fixed until clearLogFile deletes the file and the
                    // next message writes a new one.
                    writer.WriteElementString("LogCreationDate", DateTime.Now.ToLongDateString());

                    // Write out Log entry
                    writer.WriteStartElement("LogEntry", "");

                    // The first entry uses the same child order as appended entries, so parseBody
                    // reads both kinds the same way.
                    writer.WriteElementString("EntryDate", DateTime.Now.ToLongDateString());
                    writer.WriteElementString("EntryTime", DateTime.Now.ToLongTimeString());
                    if (errMsg)
                        writer.WriteElementString("ErrorYN", "1");
                    else
                        writer.WriteElementString("ErrorYN", "0");
                    writer.WriteElementString("Transaction", ClassFunctionName);
                    writer.WriteElementString("Details", Msg);
                    writer.WriteEndElement();

                    // Close document elements
                    writer.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MSG_TITLE + ":Write LOG");
            }
            finally
            {
                // The writer is only created in the new-file branch; flushing and closing it here
                // completes the file even if writing stopped part way. The XmlDocument branch has
                // already saved its own changes.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Start Log - used to show various files used at start up
        /// </summary>
        public void START_LOG(String strMsg)
        {
            // This flag is only read when building the error message.
            Boolean blnTempPath = false;
            XmlTextWriter writer = null;

            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // Check to see if Existing File
                if (System.IO.File.Exists(m_strPath_Data + START_LOG_FILE))
                    System.IO.File.Delete(m_strPath_Data + START_LOG_FILE);

                writer = new XmlTextWriter(m_strPath_Data + START_LOG_FILE, null);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement("StartLogQG");
                // Date and time are joined with a colon into a single value.
                writer.WriteElementString("CreationDateTime", DateTime.Now.ToLongDateString() + ":" + DateTime.Now.ToLongTimeString());
                writer.WriteElementString("Details", strMsg);
                // Closes the root element; the finally block then flushes and closes the file.
                writer.WriteEndElement();
            }
            catch (Exception ex)
            {
                m_strMsg = ex.Message;
                if (blnTempPath)
                    m_strMsg += "\n(using default Path)";

                MessageBox.Show(m_strMsg, MSG_TITLE + ":SLOG");
            }
            finally
            {
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Map Log - used to show file contents of Map File once its saved in the data dir.
        /// </summary>        
        public void MAP_LOG(String strOperation, String strMsg)
        {
            Boolean blnTempPath = false;
            XmlTextWriter writer = null;

            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // Check to see if Existing File
                if (System.IO.File.Exists(m_strPath_Data + MAP_LOG_FILE))
                {
                    // An existing map log is loaded whole, extended by one Operation element and
                    // saved back.
                    XmlDocument logDoc = new XmlDocument();
                    logDoc.XmlResolver = null;
                    logDoc.Load(m_strPath_Data + MAP_LOG_FILE);

                    // The second argument of CreateElement is a namespace URI, so strOperation
                    // becomes the namespace of the Operation element rather than its text.
                    XmlElement newOper = logDoc.CreateElement("Operation", strOperation);
                    XmlElement details = logDoc.CreateElement("Details");
                    details.InnerText = strMsg;
                    newOper.AppendChild(details);
                    logDoc.DocumentElement.AppendChild(newOper);
                    logDoc.Save(m_strPath_Data + MAP_LOG_FILE);
                }
                else
                {
                    writer = new XmlTextWriter(m_strPath_Data + MAP_LOG_FILE, null);
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument();
                    writer.WriteStartElement("MapLog");
                    // The creation date is written once, when the file is first created.
                    writer.WriteElementString("CreationDate", DateTime.Now.ToLongDateString());
                    // As in the append branch, strOperation is passed as the element's namespace,
                    // and only strMsg becomes element text.
                    writer.WriteStartElement("Operation", strOperation);
                    writer.WriteElementString("Details", strMsg);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                // Keeps the error text in the shared message field before it is shown.
                m_strMsg = ex.Message;
                if (blnTempPath) m_strMsg += "\n(using default Path)";

                MessageBox.Show(m_strMsg, MSG_TITLE + ":MapL");
            }
            finally
            {
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Image Quote Log - used to show file contents
        /// </summary>
        public void MVP_LOG(String strMsg)
        {
            Boolean blnTempPath = false;
            XmlTextWriter writer = null;

            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // Check to see if Existing File
                if (System.IO.File.Exists(m_strPath_Data + MVP_LOG_FILE))
                {
                    // Appends one Operation element holding the message, leaving the earlier
                    // entries in place.
                    XmlDocument logDoc = new XmlDocument();
                    logDoc.XmlResolver = null;
                    logDoc.Load(m_strPath_Data + MVP_LOG_FILE);

                    // An empty namespace URI places the Operation element in no namespace.
                    XmlElement newOper = logDoc.CreateElement("Operation", "");
                    XmlElement details = logDoc.CreateElement("Details");
                    details.InnerText = strMsg;
                    newOper.AppendChild(details);
                    logDoc.DocumentElement.AppendChild(newOper);
                    logDoc.Save(m_strPath_Data + MVP_LOG_FILE);
                }
                else
                {
                    writer = new XmlTextWriter(m_strPath_Data + MVP_LOG_FILE, null);
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument();
                    // The new file gets an MVPLog root, a CreationDate and the first Operation, in
                    // that order.
                    writer.WriteStartElement("MVPLog");
                    writer.WriteElementString("CreationDate", DateTime.Now.ToLongDateString());
                    writer.WriteStartElement("Operation", "");
                    writer.WriteElementString("Details", strMsg);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                m_strMsg = ex.Message;
                if (blnTempPath)
                    m_strMsg += "\n(using default Path)";

                MessageBox.Show(m_strMsg, MSG_TITLE + ":MVP LOG");
            }
            finally
            {
                // Only the new-file branch opens a writer, so only that branch has anything to
                // flush and close here.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Image Quote Log - used to Clear contents
        /// </summary>
        public void MVP_ClearLog()
        {
            // Deleting the file means the next MVP_LOG call creates a fresh file with a new
            // CreationDate.
            try
            {
                // Check to see if Existing File
                if (System.IO.File.Exists(m_strPath_Data + MVP_LOG_FILE))
                    System.IO.File.Delete(m_strPath_Data + MVP_LOG_FILE);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MSG_TITLE + ":MVP CL");
            }
        }

        /// <summary>
        /// View a Log file - if exists
        /// </summary>
        public void viewLogFile(String strFile, String strTitle)
        {
            // Errors are shown rather than thrown, and in that case no dialog is opened.
            try
            {
                // Format Body of Msg
                String strMsg = parseBody(1, strFile);

                // Show Form - Log Items
                frmViewLog objLog = new frmViewLog(strMsg, strTitle);
                // ShowDialog blocks until the form closes, so the form is only disposed after the
                // user has finished with it.
                objLog.ShowDialog();
                objLog.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MSG_TITLE + ":VL");
            }
        }

        /// <summary>
        /// Clear the primary Log file
        /// </summary>
        public void clearLogFile()
        {
            // After the file is deleted, the next writeMessageToFile call takes the create branch
            // and writes a new header.
            try
            {
                // Clear out Log
                if (System.IO.File.Exists(m_strPath_Data + LOG_FILE))
                    System.IO.File.Delete(m_strPath_Data + LOG_FILE);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MSG_TITLE + ":Clear Log");
            }
        }

        /// <summary>
        /// email log file to Zenvono Support Line
        /// </summary>
        public void emailLogFile()
        {
            // The log is sent as it is on disk, as an attachment, without being passed through
            // parseBody.
            try
            {
                // establish path to log
                String strPath = m_strPath_Data + LOG_FILE;

                // Without a log file nothing is prompted or sent; the user is told the log is
                // empty instead.
                if (System.IO.File.Exists(strPath))
                {
                    String strAddress_From = "";
                    String strAddress_To = "support@vendor.example";

                    Misc objMisc = new Misc();
                    clsData objData = new clsData();

                    // The support address can be edited by the user; an empty result from either
                    // prompt ends the method without sending anything.
                    strAddress_To = objMisc.displayStrDialogbox(strAddress_To, "Zenvono E-Mail", "Modify Zenvono Support Address if necessary", strAddress_From);
                    if (strAddress_To.Length == 0) return;
                    // The sender address starts empty and must be entered, because an empty value
                    // cancels the send.
                    strAddress_From = objMisc.displayStrDialogbox(strAddress_From, "Customer E-Mail", "Enter your Address (required)", strAddress_From);
                    if (strAddress_From.Length == 0) return;

                    // Send as an attachment
                    clsEMail objEMail = new clsEMail();
                    objEMail.strEMail_To = strAddress_To;
                    objEMail.strEMail_From = strAddress_From;
                    objEMail.strEMail_Subject = "QG LOG File";
                    objEMail.strEMail_Body = "QG LOG File saved as an attachment.";
                    objEMail.IncludeAttachmentYN = true;
                    objEMail.strAttachedFile = strPath;
                    // Server, port and credential settings are copied from clsData rather than
                    // entered here.
                    objEMail.strHost = objData.strHost;
                    objEMail.iPort = objData.iPort;
                    objEMail.RequiresAuthenticationYN = objData.RequiresAuthenticationYN;		// if true then username & password required
                    objEMail.strUserName = objData.strUserName;
                    objEMail.strUserPassword = objData.strUserPassword;
                    // Sending is left to clsEMail; any exception it throws is caught below and
                    // shown in a message box.
                    objEMail.SEND();
                }
                else
                {
                    String strMessage = "LOG is empty.\nOperation Cancelled !";

                    MessageBox.Show(strMessage, "EMail Log File");

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MSG_TITLE + ":EMail");
            }
        }

        #endregion
    }
}
