/*
 * Records errors in two logs: an XML file, loaded into and rewritten from a DataTable named
 * ERRORLOG, and a dated text file that takes free-form error strings with the newest entry first.
 * AddErrorItem moves the XML file aside once it reaches ten million bytes and reloads it, deleting
 * it first if it won't parse. It then either raises the count of a matching row or, when detailed
 * logging is on or nothing matches, adds a new row, and writes the whole table back with its
 * schema. The static path and detail flag are shared by every instance. clsDataLayer builds
 * untyped DataTables from column lists held in colColumns, and CreateNewTable logs its own
 * failures through AddErrorItem.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Collections;
using ZENVONO.UtilityManifold.VBHelpers;
using ZENVONO.DATALIB;
using System.Xml.Serialization;

/// <summary>
/// Has no instance fields: the constructors and instance methods read and change only static state,
/// so a setting made through one instance holds for every other instance and every static call.
/// </summary>
public class clsErrorHandler
{

    #region Properties
    private static string m_strError_Log_Path;
    public static string Error_Log_Path
    {
        get
        {
            // On first read the name is built from today's date and cached, so a process running
            // past midnight keeps writing to the same file until the path is set again; setting
            // the path to null makes the next read rebuild it.
            if (m_strError_Log_Path == null)
            {
                m_strError_Log_Path = System.Windows.Forms.Application.StartupPath + @"\" + GetLogName();
            }
            return m_strError_Log_Path;
        }
        // Any value is taken as given, but RenameLog and RemoveOldLogs still work in the startup
        // folder, not in the folder of this path.
        set { m_strError_Log_Path = value; }
    }

    /// <summary>
    /// When true, AddErrorItem ignores matching rows, so each call adds its own row with a count of
    /// 1 instead of raising an existing count.
    /// </summary>
    private static bool m_blnDetailedErrorLoging = false;
    public static bool DetailedErrorLoging
    {
        get
        {
            return m_blnDetailedErrorLoging;
        }
        set
        {
            m_blnDetailedErrorLoging = value;
        }
    }

    #endregion

    #region Generic Object Based Implementation
    /// <summary>
    /// LogError()
    /// Pass an Exception to this procedre and it will handle it.
    /// </summary>
    /// <param name="errObj">The Exception</param>
    /// <remarks>Always wrap calls to LogError(Err) in a Try...Catch block</remarks>
    public virtual void LogError(Exception errObj)
    {
        // Old logs are purged before each new entry. An exception escaping either step is
        // swallowed here, so callers get nothing back to tell them whether the entry was written.
        try
        {
            RemoveOldLogs();
            AddErrorItem(errObj);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// LogErrorFromString(string strErr)
    /// Get the Error from a passed string.
    /// </summary>
    /// <param name="strErr">The Error Report String</param>
    /// <remarks>This procedure get the DateTime of the error message
    /// and calls TranslateErr which turns the string into a human 
    /// readable message and writes it to the log file on disk.
    /// Always wrap the call to LogErrorFromString in a Try...Catch Block
    /// </remarks>
    public virtual void LogErrorFromString(string strErr)
    {
        try
        {
            // The time of the call goes to the console, as ShowLogReport reports, so logging
            // never waits on a dialog.
            DateTime dt = DateTime.Now;
            Console.WriteLine(dt.TimeOfDay.ToString());
            // Long date plus long time as text; TranslateErr puts this under its own DateTime.Now
            // stamp, so each text entry carries two timestamps.
            string sDate = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString();
            // TranslateErr already swallows its own failures; this catch covers the date
            // formatting and the console write.
            TranslateErr(sDate, strErr);
        }
        catch (Exception)
        {
        }
    }
    #endregion  

    #region Error Logging - INSTANCE

    public clsErrorHandler()
    {
    }

    public clsErrorHandler(bool blnLoggingDetail)
    {
        // This sets the shared static flag, so it changes logging for every instance and static
        // call, not just for this object.
        DetailedErrorLoging = blnLoggingDetail;
    }
    private static int GetRandomNumber()
    {
        try
        {
            // A new Random seeded from TickCount gives the same first value for every call made
            // within the same tick.
            int lSeed = System.Environment.TickCount;
            Random r = new Random(lSeed);
            return r.Next();
        }
        catch (System.Exception Ex)
        {
            MessageBox.Show("Error Occured in clsErrorHandler\\n" + Ex.Message + "\\n" + Ex.Source);
            // Fallback value, used as the file-name suffix when seeding or drawing a number fails.
            return 10000;
        }
    }

    /// <summary>
    /// Moves the current XML log aside under a numbered name and starts an empty log at the
    /// original path. Example: a log named app.log and a random number 12345 give a copy named
    /// app_12345.log in the startup folder.
    /// </summary>
    public static void RenameLog()
    {
        try
        {
            string path = Error_Log_Path;
            string filename = Path.GetFileName(path);
            string ext = Path.GetExtension(path);
            // Replace removes every occurrence of the extension text in the name, not just the
            // trailing one, before the suffix and a fixed .log are added.
            string newname = filename.Replace(ext, "") + "_" + GetRandomNumber() + ".log";
            // The copy always lands in the startup folder, even when Error_Log_Path was set to
            // another folder.
            string error_log = Path.Combine(Application.StartupPath, newname);

            // Copy the file.
            File.Copy(path, error_log);
            // Deleting first makes LoadCreateErrorDataTable find no file, so it writes an empty
            // table with schema there; the write below then writes that same empty table again.
            File.Delete(path);
            DataTable dtNewLog = LoadCreateErrorDataTable();
            dtNewLog.WriteXml(path, XmlWriteMode.WriteSchema, true);
        }
        catch (System.Exception Ex)
        {
            MessageBox.Show("Error Occured in clsErrorHandler\\n" + Ex.Message + "\\n" + Ex.Source);
        }
    }

    /// <summary>
    /// Truncates the file at Error_Log_Path, creating it if absent, and returns false on any I/O
    /// failure. The result is a zero-length file, not an empty table with schema, so the next
    /// AddErrorItem has to rebuild the log through IsLogFileXMLWellFormed and
    /// LoadCreateErrorDataTable.
    /// </summary>
    public bool ClearLog()
    {
        try
        {
            StreamWriter sw = new StreamWriter(Error_Log_Path, false);
            sw.Write("");
            sw.Close();
            return true;
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Builds a file name from today's date in the current culture's default text form, turning
    /// slashes into dashes, spaces into underscores and colons into dots, then adding .log.
    /// Separators of other kinds, such as dots, pass through unchanged.
    /// </summary>
    private static string GetLogName()
    {
        // Today has a midnight time part, so every name made on the same day is the same.
        string dt = System.DateTime.Today.ToString();
        string retVal;
        try
        {
            dt = dt.Replace('/', '-');
            dt = dt.Replace(' ', '_');
            dt = dt.Replace(':', '.');
            dt = dt + ".log";
            retVal = dt;
        }
        catch (Exception)
        {
            retVal = dt;
        }
        return retVal;
    }

    /// <summary>
    /// Adds an entry to the top of the dated text log by reading the whole file and rewriting it
    /// with the new entry first. Each entry is a dashed rule, then the current time, then the
    /// passed date text and the error text, the last two each on a line that starts with a bar, and
    /// ends with a blank line.
    /// </summary>
    private static void TranslateErr(string sDate, string sErr)
    {
        try
        {
            string strNewContents = "";
            string strContents = "";
            StreamReader sr;
            try
            {
                // A missing file leaves the contents empty, so the first entry starts a new file.
                // The text goes to the dated error log, not to the XML log at Error_Log_Path,
                // which plain text would leave unreadable.
                sr = new StreamReader(GetErrorLogPath(DateTime.Today));
                // The whole file is read into memory, so each entry costs time in proportion to
                // the size of the log.
                strContents = sr.ReadToEnd();
                sr.Close();
            }
            catch (FileNotFoundException)
            {
            }

            StreamWriter sw;
            // Opening with append set to false truncates the file. The old contents are already
            // held in strContents and are written back after the new entry.
            sw = new StreamWriter(GetErrorLogPath(DateTime.Today), false);

            strNewContents = strNewContents + "-------------------------------------------------------------------------------------------------\n";
            strNewContents = strNewContents + DateTime.Now + "\n|" + sDate + "\n|" + sErr + "\n\n";
            strNewContents = strNewContents + strContents;
            sw.Write(strNewContents);
            sw.Close();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Runs transform.xslt over source.xml and writes result.xml, using fixed relative file names
    /// rather than any of the log paths. Failures go to the console only, and nothing is returned.
    /// </summary>
    public void ShowLogReport()
    {
        System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();
        try
        {
            xslt.Load("transform.xslt");
            xslt.Transform("source.xml", "result.xml");
        }
        catch (System.Xml.Xsl.XsltException)
        {
            Console.WriteLine("Transform Failed");
        }
        catch (Exception Ex)
        {
            Console.WriteLine(Ex.Message + " " + Ex.StackTrace);
        }
    }
    #endregion

    #region Functions

    /// <summary>
    /// Returns the ERRORLOG table filled from the XML log, creating an empty log file when none
    /// exists. IsLogFileXMLWellFormed does the loading: true means the rows are already in the
    /// table and the file stays as it is; false means the file was missing or has just been deleted
    /// as unreadable, so an empty table with schema is written in its place.
    /// </summary>
    public static DataTable LoadCreateErrorDataTable()
    {
        DataTable errDataTable = GetNewErrorLogDataTable();
        try
        {
            if (IsLogFileXMLWellFormed(errDataTable, Error_Log_Path))
            {
                if (!File.Exists(Error_Log_Path))
                {
                    // Reached only if the file disappears between the successful read and this
                    // check.
                    errDataTable.WriteXml(Error_Log_Path, XmlWriteMode.WriteSchema, true);
                }
            }
            else
            {
                if (File.Exists(Error_Log_Path))
                {
                    errDataTable.ReadXml(Error_Log_Path);
                }
                else
                {
                    errDataTable.WriteXml(Error_Log_Path, XmlWriteMode.WriteSchema, true);
                }

            }
            return errDataTable;
        }
        catch (Exception)
        {
            // On an error the caller gets whatever the table holds so far, which may be just the
            // empty schema.
            return errDataTable;
        }
    }

    /// <summary>
    /// Defines the eight-column schema used for every write of the XML log. ERR_COUNT and
    /// ERR_LINENUMBER are Int32 and the other six columns are strings. The names here must match
    /// the filters and the row assignments in both AddErrorItem overloads.
    /// </summary>
    private static DataTable GetNewErrorLogDataTable()
    {
        DataTable dtLog = new DataTable("ERRORLOG");
        try
        {
            DataColumn colErrDate = new DataColumn();
            DataColumn colErrCount = new DataColumn();
            DataColumn colErrException = new DataColumn();
            DataColumn colErrLineNumber = new DataColumn();
            DataColumn colErrDescription = new DataColumn();
            DataColumn colErrTargetSite = new DataColumn();
            DataColumn colErrSource = new DataColumn();
            DataColumn colErrBaseException = new DataColumn();

            colErrDate.ColumnName = "ERR_DATE";
            colErrDate.DataType = typeof(System.String);

            colErrCount.ColumnName = "ERR_COUNT";
            colErrCount.DataType = typeof(System.Int32);

            colErrException.ColumnName = "ERR_EXCEPTION_CLASS";
            colErrException.DataType = typeof(System.String);

            colErrLineNumber.ColumnName = "ERR_LINENUMBER";
            colErrLineNumber.DataType = typeof(System.Int32);

            colErrDescription.ColumnName = "ERR_DESCRIPTION";
            colErrDescription.DataType = typeof(System.String);

            colErrTargetSite.ColumnName = "ERR_TARGETSITE";
            colErrTargetSite.DataType = typeof(System.String);

            colErrSource.ColumnName = "ERR_SOURCE";
            colErrSource.DataType = typeof(System.String);

            colErrBaseException.ColumnName = "ERR_BASEEXCEPTION";
            colErrBaseException.DataType = typeof(System.String);

            dtLog.Columns.Add(colErrDate);
            dtLog.Columns.Add(colErrCount);
            dtLog.Columns.Add(colErrException);
            dtLog.Columns.Add(colErrLineNumber);
            dtLog.Columns.Add(colErrDescription);
            dtLog.Columns.Add(colErrTargetSite);
            dtLog.Columns.Add(colErrSource);
            dtLog.Columns.Add(colErrBaseException);

            return dtLog;
        }
        catch (Exception)
        {
            return dtLog;
        }
    }
    /// <summary>
    /// Also loads the log: on success the rows are now in dtLogTable. Any read failure deletes the
    /// file, discarding its entries, and returns false; a missing file also returns false. Callers
    /// therefore check File.Exists afterwards to tell the two cases apart.
    /// </summary>
    private static bool IsLogFileXMLWellFormed(DataTable dtLogTable, string strLogPath)
    {
        try
        {
            if (File.Exists(strLogPath))
            {
                //catch the file load and throw it away keeping valid file
                try
                {
                    // The log is written with WriteSchema, so the file carries its own column
                    // types even when the table passed in has no columns yet, as in AddErrorItem.
                    dtLogTable.ReadXml(strLogPath);
                    return true;
                }
                catch (XmlException)
                {
                    File.Delete(strLogPath);
                    return false;
                }
                catch (Exception)
                {
                    File.Delete(strLogPath);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Builds ProductName_ErrorLog_ plus the culture's short date, with its slashes turned into
    /// dashes, plus .log. Other date separators, such as dots, stay as they are.
    /// </summary>
    public static string GetErrorLogName(DateTime dtDate)
    {
        string strLogName = "";
        try
        {
            string strDate = dtDate.ToShortDateString();
            strDate = strDate.Replace("/", "-");
            strLogName = Application.ProductName + "_ErrorLog_" + strDate + ".log";
            return strLogName;
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Error Occured in clsErrorHandler\\n" + Ex.Message + "\\n" + Ex.Source);
            return strLogName;
        }

    }

    /// <summary>
    /// Joins the startup folder and the dated name. Every call for the same date gives the same
    /// path, which TranslateErr depends on to read and then rewrite a single file.
    /// </summary>
    public static string GetErrorLogPath(DateTime dtDate)
    {
        string strLogPath = "";
        string sAppPath = Application.StartupPath;
        string sName = GetErrorLogName(dtDate);
        try
        {
            // A backslash is added only when missing: a folder text ending in App gains one, and a
            // drive root already ending in a backslash is left alone. An empty startup path makes
            // Substring throw, and the catch then shows a box and returns an empty string.
            if (sAppPath.Substring(sAppPath.Length - 1, 1) != @"\")
            {
                sAppPath = sAppPath + @"\";
            }
            strLogPath = sAppPath + sName;
            return strLogPath;
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Error Occured in clsErrorHandler\\n" + Ex.Message + "\\n" + Ex.Source);
            return strLogPath;
        }
    }

    /// <summary>
    /// Same as the one-argument form, except that the caller's application name takes the place of
    /// ProductName.
    /// </summary>
    public static string GetErrorLogName(string strAppName, DateTime dtDate)
    {
        string strLogName = "";
        try
        {
            string strDate = dtDate.ToShortDateString();
            strDate = strDate.Replace("/", "-");
            strLogName = strAppName + "_ErrorLog_" + strDate + ".log";
            return strLogName;
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Error Occured in clsErrorHandler\\n" + Ex.Message + "\\n" + Ex.Source);
            return strLogName;
        }

    }

    /// <summary>
    /// Same as GetErrorLogPath(DateTime), except that the file is named with sAppName.
    /// </summary>
    public static string GetErrorLogPath(string sAppName, DateTime dtDate)
    {
        string strLogPath = "";
        string sAppPath = Application.StartupPath;
        string sName = GetErrorLogName(sAppName, dtDate);
        try
        {
            if (sAppPath.Substring(sAppPath.Length - 1, 1) != @"\")
            {
                sAppPath = sAppPath + @"\";
            }
            strLogPath = sAppPath + sName;
            return strLogPath;

        }
        catch (Exception Ex)
        {
            MessageBox.Show("Error Occured in clsErrorHandler\\n" + Ex.Message + "\\n" + Ex.Source);
            return strLogPath;
        }
    }

    /// <summary>
    /// Scans only the startup folder and only files whose extension is exactly .log, compared
    /// case-sensitively, so .LOG files are kept. The XML logs, their renamed copies and the dated
    /// text logs all end in .log, so all of them are candidates.
    /// </summary>
    public static void RemoveOldLogs()
    {
        try
        {
            // Now minus three days keeps the current time of day; only the day count from DateDiff
            // is used below.
            DateTime dt = DateTime.Now.AddDays(-3);
            string sPath = Application.StartupPath + @"\";
            // GetFiles lists only the top folder, not its subfolders.
            string[] fnames = Directory.GetFiles(sPath);
            string ext = "";
            DateTime dtcreated ;
            FileInfo fi;
            foreach (string fname in fnames)
            {
                ext = Path.GetExtension(fname);
                if (ext == ".log")
                {
                    fi = new FileInfo(fname);
                    dtcreated = fi.CreationTime;
                    // A file is deleted only when VBEquivalents.DateDiff, counted in days from
                    // three days ago to its creation time, is zero; files created on any other day
                    // are left alone.
                    if (VBEquivalents.DateDiff(VBEquivalents.DateInterval.Day, dt, dtcreated) == 0)
                    {
                        File.Delete(fname);
                    }
                }
            }
        }
        catch (System.Exception Ex)
        {
            MessageBox.Show("Error Occured in clsErrorHandler\\n" + Ex.Message + "\\n" + Ex.Source);
        }
    }

    public static bool IsLogTooBig()
    {
        try
        {
            string sPath = Error_Log_Path;
            if (File.Exists(sPath))
            {
                long flength = FileLen(sPath);
                // The threshold is 10,000,000 bytes, a little under 10 MiB (10,485,760 bytes). A
                // missing file counts as not too big.
                if (flength >= 10000000) //10M
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Error Occured in clsErrorHandler\\n" + Ex.Message + "\\n" + Ex.Source);
            return false;
        }
    }
    /// <summary>
    /// FileInfo.Length throws for a missing file, so IsLogTooBig checks that the file exists before
    /// calling this.
    /// </summary>
    private static long FileLen(string sPath)
    {
        FileInfo F;
        F = new FileInfo(sPath);
        return F.Length;
    }

    /// <summary>
    /// AddErrorItem()
    /// Adds an Exception to the Error Log
    /// </summary>
    /// <param name="objErr">The Exception</param>
    public static void AddErrorItem(Exception objErr)
    {
        // Rollover happens first, so when the old log has reached the size limit the entry below
        // goes into a fresh, empty log.
        if (IsLogTooBig())
        {
            RenameLog();
        }
        // The table starts with no columns; its schema comes from whichever load below succeeds.
        DataTable dtErrLog = new DataTable();
        string sErrLogPath = Error_Log_Path;
        if (File.Exists(sErrLogPath))
        {
            // This call both loads the rows and deletes the file if it is unreadable. Checking
            // whether the file still exists shows which of the two happened.
            IsLogFileXMLWellFormed(dtErrLog, sErrLogPath);
            if (!File.Exists(sErrLogPath))
            {
                dtErrLog = LoadCreateErrorDataTable();
                dtErrLog.WriteXml(sErrLogPath, XmlWriteMode.WriteSchema, true);
            }
            else
            {
                // The rows were already read once by IsLogFileXMLWellFormed; clearing before
                // reading again keeps them from being loaded twice.
                dtErrLog.Clear();
                dtErrLog.ReadXml(sErrLogPath);
            }
        }
        else
        {
            // The file was absent a moment ago, so a new empty log is normally created; the read
            // branch runs only if something created the file in between.
            if (!File.Exists(sErrLogPath))
            {
                dtErrLog = LoadCreateErrorDataTable();
                dtErrLog.WriteXml(sErrLogPath, XmlWriteMode.WriteSchema, true);
            }
            else
            {
                dtErrLog.ReadXml(sErrLogPath);
            }
        }
        try
        {
            //get error values
            string sDate = DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
            // The class is taken from the innermost exception, so a wrapper exception is grouped
            // with the exception it wraps.
            string ErrException = objErr.GetBaseException().GetType().ToString();
            // The line number is looked for at the very end of the full ToString text. If that
            // yields 0, the base exception's text is tried below.
            int ErrLineNumber = GetErrorLineNumber(objErr.ToString());
            // GetSafeString removes quote characters, which keeps these values from closing the
            // single-quoted literals in the filter below.
            string ErrDescription = GetSafeString(objErr.Message.ToString()) ?? "";
            // Concatenating with an empty string turns a null TargetSite or base exception into an
            // empty string before GetSafeString reads its Length.
            string ErrTargetSite = GetSafeString(objErr.TargetSite + "");
            string ErrSource = GetSafeString(string.Format("{0}", objErr.Source));
            string ErrBaseException = GetSafeString(objErr.GetBaseException() + "");

            string sAppName = System.Windows.Forms.Application.ProductName;
            // The product name becomes part of the class text and therefore part of the match
            // filter. Example: an application named App logging a NullReferenceException stores
            // [App]::System.NullReferenceException.
            ErrException = "[" + sAppName + "]::" + ErrException;
            if (ErrLineNumber == 0)
            {
                ErrLineNumber = GetErrorLineNumber(ErrBaseException);
            }
            // A row matches only when class, line number, description and base exception text are
            // all equal; date, target site and source are ignored. Example:
            // ERR_EXCEPTION_CLASS='[App]::System.IO.IOException' AND ERR_LINENUMBER=42 AND
            // ERR_DESCRIPTION='...' AND ERR_BASEEXCEPTION='...'.
            string strFilter = "ERR_EXCEPTION_CLASS='" + ErrException +
                "' AND ERR_LINENUMBER=" + ErrLineNumber +
                " AND ERR_DESCRIPTION='" + ErrDescription +
                "' AND ERR_BASEEXCEPTION='" + ErrBaseException + "'";
            // ERR_DATE is a string column, so this sorts by date text, not by time, and
            // drSelect[0] is the first match in that text order.
            string sSort = "ERR_DATE DESC";
            DataRow[] drSelect = dtErrLog.Select(strFilter, sSort, DataViewRowState.CurrentRows);
            int iExistingLogItems = drSelect.Length;
            if (DetailedErrorLoging)
            {
                iExistingLogItems = 0;
            }
            if (iExistingLogItems > 0)
            {
                // The counter is raised and every other field is refreshed from the current error.
                // Example: a matching row with ERR_COUNT 3 becomes 4 and takes the new date.
                int iErrCount = (int)drSelect[0]["ERR_COUNT"];
                drSelect[0]["ERR_DATE"] = sDate;
                iErrCount = iErrCount + 1;
                drSelect[0]["ERR_COUNT"] = iErrCount;
                drSelect[0]["ERR_EXCEPTION_CLASS"] = ErrException;
                drSelect[0]["ERR_LINENUMBER"] = ErrLineNumber;
                drSelect[0]["ERR_DESCRIPTION"] = ErrDescription;
                drSelect[0]["ERR_TARGETSITE"] = ErrTargetSite;
                drSelect[0]["ERR_SOURCE"] = ErrSource;
                drSelect[0]["ERR_BASEEXCEPTION"] = ErrBaseException;
                dtErrLog.AcceptChanges();
            }
            else
            {
                DataRow drNewRow = dtErrLog.NewRow();
                drNewRow["ERR_DATE"] = sDate;
                drNewRow["ERR_COUNT"] = 1;
                drNewRow["ERR_EXCEPTION_CLASS"] = ErrException;
                drNewRow["ERR_LINENUMBER"] = ErrLineNumber;
                drNewRow["ERR_DESCRIPTION"] = ErrDescription;
                drNewRow["ERR_TARGETSITE"] = ErrTargetSite;
                drNewRow["ERR_SOURCE"] = ErrSource;
                drNewRow["ERR_BASEEXCEPTION"] = ErrBaseException;
                dtErrLog.Rows.Add(drNewRow);
            }
            // The whole table is rewritten with its schema inline, so the next load gets its
            // column types from the file itself.
            dtErrLog.WriteXml(sErrLogPath, XmlWriteMode.WriteSchema, true);
        }
        catch (Exception)
        {
            // Any failure while matching or writing deletes the log outright, so the next call
            // starts an empty one and this entry is lost.
            File.Delete(sErrLogPath);
        }
        finally
        {
            dtErrLog.Dispose();
        }
    }
    /// <summary>
    /// AddErrorItem()
    /// Adds an Error Report to the Error Log
    /// </summary>
    /// <param name="intLineNumber">The Line number on which the error occurred</param>
    /// <param name="strClassName">The Form that this call originated on</param>
    /// <param name="strProcedureName">The Procedure that this call originated in</param>
    /// <param name="strMessage">The Complete Error Report string</param>
    public static void AddErrorItem(int intLineNumber, string strClassName, string strProcedureName, string strMessage)
    {
        // Follows the same flow as the Exception overload, except that the caller supplies the
        // class name, line number and message. A line number of 0 means unknown.
        if (IsLogTooBig())
        {
            RenameLog();
        }
        DataTable dtErrLog = new DataTable();
        string sErrLogPath = Error_Log_Path;
        if (File.Exists(sErrLogPath))
        {
            IsLogFileXMLWellFormed(dtErrLog, sErrLogPath);
            if (!File.Exists(sErrLogPath))
            {
                dtErrLog = LoadCreateErrorDataTable();
                dtErrLog.WriteXml(sErrLogPath, XmlWriteMode.WriteSchema, true);
            }
            else
            {
                dtErrLog.Clear();
                dtErrLog.ReadXml(sErrLogPath);
            }
        }
        else
        {
            if (!File.Exists(sErrLogPath))
            {
                dtErrLog = LoadCreateErrorDataTable();
                dtErrLog.WriteXml(sErrLogPath, XmlWriteMode.WriteSchema, true);
            }
            else
            {
                dtErrLog.ReadXml(sErrLogPath);
            }
        }
        try
        {
            //get error values
            string sDate = DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
            // The class name fills both the class and the base exception fields, without the
            // product prefix the other overload adds. Rows from the two overloads therefore match
            // each other only if the caller passes the same prefixed text.
            string ErrException = strClassName ?? "";
            int ErrLineNumber = intLineNumber;
            // Only the message goes through GetSafeString; the class name goes into the filter as
            // given.
            string ErrDescription = GetSafeString(strMessage) ?? "";
            string ErrTargetSite = "";
            string ErrSource = "";
            string ErrBaseException = strClassName;
            if (ErrLineNumber == 0)
            {
                // A line number of 0 falls back to a ':line N' suffix at the very end of the
                // message.
                ErrLineNumber = GetErrorLineNumber(strMessage);
            }
            string strFilter = "ERR_EXCEPTION_CLASS='" + ErrException +
                "' AND ERR_LINENUMBER=" + ErrLineNumber +
                " AND ERR_DESCRIPTION='" + ErrDescription +
                "' AND ERR_BASEEXCEPTION='" + ErrBaseException + "'";
            string sSort = "ERR_DATE DESC";
            DataRow[] drSelect = dtErrLog.Select(strFilter, sSort, DataViewRowState.CurrentRows);
            int iExistingLogItems = drSelect.Length;
            if (DetailedErrorLoging)
            {
                iExistingLogItems = 0;
            }
            if (iExistingLogItems > 0)
            {
                int iErrCount = (int)drSelect[0]["ERR_COUNT"];
                drSelect[0]["ERR_DATE"] = sDate;
                iErrCount = iErrCount + 1;
                drSelect[0]["ERR_COUNT"] = iErrCount;
                drSelect[0]["ERR_EXCEPTION_CLASS"] = ErrException;
                drSelect[0]["ERR_LINENUMBER"] = ErrLineNumber;
                drSelect[0]["ERR_DESCRIPTION"] = ErrDescription;
                drSelect[0]["ERR_TARGETSITE"] = ErrTargetSite;
                drSelect[0]["ERR_SOURCE"] = ErrSource;
                drSelect[0]["ERR_BASEEXCEPTION"] = ErrBaseException;
                dtErrLog.AcceptChanges();
            }
            else
            {
                DataRow drNewRow = dtErrLog.NewRow();
                drNewRow["ERR_DATE"] = sDate;
                drNewRow["ERR_COUNT"] = 1;
                drNewRow["ERR_EXCEPTION_CLASS"] = ErrException;
                drNewRow["ERR_LINENUMBER"] = ErrLineNumber;
                drNewRow["ERR_DESCRIPTION"] = ErrDescription;
                drNewRow["ERR_TARGETSITE"] = ErrTargetSite;
                drNewRow["ERR_SOURCE"] = ErrSource;
                drNewRow["ERR_BASEEXCEPTION"] = ErrBaseException;
                dtErrLog.Rows.Add(drNewRow);
            }
            dtErrLog.WriteXml(sErrLogPath, XmlWriteMode.WriteSchema, true);
        }
        catch (Exception)
        {
            // On failure an existing log is deleted; when there is none, an empty log is created
            // so the next call finds a readable file.
            if (File.Exists(sErrLogPath))
            {
                File.Delete(sErrLogPath);
            }
            else
            {
                dtErrLog = LoadCreateErrorDataTable();
                dtErrLog.WriteXml(sErrLogPath, XmlWriteMode.WriteSchema, true);
            }
        }
        finally
        {
            dtErrLog.Dispose();
        }
    }
    /// <summary>
    /// GetErrorLineNumber(sVal)
    /// Parses the Error string for a subString specifying the line number
    /// </summary>
    /// <param name="sVal">the Target string</param>
    /// <remarks>This implementation assumes a zero
    /// error line number to be unknown.
    /// </remarks>
    public static int GetErrorLineNumber(string sVal)
    {
        // Zero is both the default and the unknown result. It comes back for empty input, for
        // input shorter than ten characters (the IndexOf below throws and is caught), when there
        // is no marker, and when there are no digits to parse.
        int LineNum = 0;
        string tmpSTR = "";
        int Loc;
        string Extract;
        try
        {

            if (sVal.Length > 0)
            {
                Loc = sVal.IndexOf(":line", sVal.Length - 10, 10);
                if (Loc > 0)
                {
                    // Converts the match position into the length of the tail running from ':line'
                    // to the end of the text.
                    Loc = sVal.Length - Loc;
                    Extract = VBEquivalents.Right(sVal, Loc);
                    foreach (char c in Extract)
                    {
                        if (c.ToString() == "0" || c.ToString() == "1" || c.ToString() == "2" || c.ToString() == "3" || c.ToString() == "4" || c.ToString() == "5"
                            || c.ToString() == "6" || c.ToString() == "7" || c.ToString() == "8" || c.ToString() == "9")
                        {
                            tmpSTR = tmpSTR + c;
                        }

                    }
                    // If no digits were collected, LineNum stays 0 whether or not IsNumeric
                    // accepts the empty text.
                    if (VBEquivalents.IsNumeric(tmpSTR))
                    {
                        bool isNum = int.TryParse(tmpSTR, out LineNum);
                        if (!isNum)
                        {
                            LineNum = 0;
                        }
                    }
                }
                else
                {
                    LineNum = 0;
                }
            }
            return LineNum;
        }
        catch (Exception)
        {
            return LineNum;
        }
    }
    /// <summary>
    /// GetSafeString(sVal)
    /// Trims unsightly HTML or XHTML content from the Error string
    /// </summary>
    /// <param name="sVal">the Target string</param>
    /// <remarks>This implementation strips 
    /// new lines, returns '\n',
    /// returns '\r',
    /// HTML '>' and '<' symbols, singe and double quotes
    /// </remarks>
    public static string GetSafeString(string sVal)
    {
        // A null argument makes the Length check throw; the catch then shows a message box and
        // returns null. AddErrorItem concatenates with an empty string before some calls and
        // applies ?? to the result of others.
        string sretVal = sVal;
        try
        {

            if (sretVal.Length > 0)
            {
                // Line breaks are removed, angle brackets become words and quotes are dropped.
                // Example: a<b>, then CRLF, then 'c' becomes alessthanbgreaterthanc.
                sretVal = sretVal.Replace("\r\n", "");
                sretVal = sretVal.Replace('\r'.ToString(), "");
                sretVal = sretVal.Replace('\n'.ToString(), "");
                sretVal = sretVal.Replace('<'.ToString(), "lessthan");
                sretVal = sretVal.Replace('>'.ToString(), "greaterthan");
                sretVal = sretVal.Replace(@"'", "");
                sretVal = sretVal.Replace(@"""", "");
                return sretVal;
            }
            else
            {
                return sretVal;
            }
        }
        catch (Exception Ex)
        {
            MessageBox.Show("Error Occured in clsErrorHandler\\n" + Ex.Message + "\\n" + Ex.Source);
            return sretVal;
        }
    }
    #endregion
}

/// <summary>
/// clsDataLayer
/// Performs high level data accessor methods
/// </summary>
namespace ZENVONO.DATALIB
{
    /// <summary>
    /// Holds no state; it turns column lists into untyped DataTables and reads single cells back
    /// from them.
    /// </summary>
    public class clsDataLayer
    {
        #region TABLE SETUP METHODS
        /// <summary>
        /// SetupTable(Hashtable hsh, string TableName)
        /// Creates a Data Table and populates it with columns that belong to the Hash Table
        /// </summary>
        /// <param name="hsh">Finite set of columns</param>
        /// <param name="TableName">Table Name String</param>
        /// <returns>If Successful, an initialized Empty Untyped DataTable</returns>
        /// <remarks>When Calling SetupTable(), there is no guarentee that the table 
        /// that is returned is empty or has any data.  Conside it a finite aggregate of columns
        /// </remarks>
        public DataTable SetupTable(Hashtable hsh, string TableName)
        {
            // A value that is a Type (as PROPS passes) is the column's type; any other value
            // serves as a sample of the column's type.
            colColumns cols = new colColumns();
            string colName;
            System.Type colType;
            ColumnObject colObj;
            // Hashtable enumeration order is unspecified, so the column order of the result need
            // not follow the order of insertion. A null value throws at the type lookup, because
            // this method has no catch.
            foreach (DictionaryEntry de in hsh)
            {
                colName = de.Key.ToString();
                colType = (de.Value is System.Type) ? (System.Type)de.Value : de.Value.GetType();
                colObj = new ColumnObject(colName, colType);
                cols.Add(colObj);
            }
            return CreateNewTable(cols, TableName);
        }
       /// <summary>
       /// SetupTable(Dictionary colList, string TableName)
       /// Creates a Data Table and populates it with columns that belong to the Dictionary
       /// </summary>
       /// <param name="colList">An Aggregate of Columns</param>
       /// <param name="TableName">Table Name String</param>
       /// <returns>If Successful, an initialized Empty Untyped DataTable</returns>
       /// <remarks>When Calling SetupTable(), there is no guarentee that the table 
       /// that is returned is empty or has any data.  Conside it a finite aggregate of columns
       /// </remarks>
        public DataTable SetupTable(System.Collections.Generic.Dictionary<string, string> colList,string TableName)
        {
            colColumns cols = new colColumns();
            string colName;
            System.Type colType;
            ColumnObject colObj;
            foreach (System.Collections.Generic.KeyValuePair<string, string> de in colList)
            {
                colName = de.Key;
                // The values are always strings, so every column is typed String unless its name
                // ends in ID, which CreateNewTable turns into an int counter; the text of the
                // value itself is ignored.
                colType = de.Value.GetType();
                colObj = new ColumnObject(colName, colType);
                cols.Add(colObj);
            }
            return CreateNewTable(cols, TableName);
        }

        /// <summary>
        /// CreateNewTable(colColumns cols, string sTableName)
        /// Makes a new Data Table with the set of columns in cols
        /// </summary>
        /// <param name="cols">Set of columns</param>
        /// <param name="sTableName">Name of table</param>
        /// <returns>The new Data Table</returns>
        public DataTable CreateNewTable(colColumns cols, string sTableName)
        {
            DataTable dt = new DataTable(sTableName);
            try
            {
                foreach (ColumnObject col in cols)
                {
                    // Any column whose name ends in ID (upper case) becomes an Int32 auto-number
                    // starting at 1 with step 1, whatever type was given. Example: CustomerID
                    // gives 1, 2, 3 for the first three rows added, while Valid keeps its given
                    // type because it ends in lower-case id.
                    if(col.ColumnName.EndsWith("ID")){
                        DataColumn dtcol = new DataColumn();
                        dtcol.AutoIncrement = true;
	                    dtcol.AutoIncrementSeed = 1;  
                        dtcol.AutoIncrementStep = 1;  
                        dtcol.ColumnName = col.ColumnName;
                        dtcol.DataType = typeof(int);
                        dt.Columns.Add(dtcol);
                    }
                    else{
                        DataColumn dtcol = new DataColumn();
                        dtcol.ColumnName = col.ColumnName;
                        dtcol.DataType = col.ColumnType;
                        dt.Columns.Add(dtcol);
                    }
                }
                return dt;
            }
            catch (Exception Err)
            {
                // A duplicate column name makes Columns.Add throw. The error is logged and the
                // table comes back with only the columns added before the duplicate.
                clsErrorHandler.AddErrorItem(Err);
                return dt;
            }
        }
        /// <summary>
        /// GetValueFromTable(DataTable dtInput, string strQuery, string ColumnName)
        /// Queries the Data Table and returns the value of the first cell that matches the query
        /// </summary>
        /// <param name="dtInput">The(Untyped) Data Table instance to be queried</param>
        /// <param name="strQuery">The query</param>
        /// <param name="ColumnName">The Column Name to be returned on a match</param>
        /// <returns>The value of a cell</returns>
        /// <remarks>This implementation searches for and returns the first Integer, or String value</remarks>
        public object GetValueFromTable(DataTable dtInput, string strQuery, string ColumnName)
        {
            // No match leaves the array empty, so colaRow[0] throws, and there is no catch;
            // callers must pass a query that matches at least one row.
            DataRow[] colaRow = dtInput.Select(strQuery);
            object ret = null;
            object objCellValue = colaRow[0][ColumnName];
            // The type name picks the branch: Int32, String and Decimal cells come back as those
            // types, and any other type, including DBNull for an empty cell, gives null.
            System.Type ctype = objCellValue.GetType();
            if (ctype.Name == "Int32")
            {
                int val = 0;
                bool isnum = int.TryParse(objCellValue.ToString(), out val);
                if (!isnum)
                {
                    val = 0;
                }
                ret = val;
            }
            else if (ctype.Name == "String")
            {
                string val = objCellValue.ToString() ?? "";
                ret = val;
            }
            else if (ctype.Name == "Decimal")
            {
                decimal val = new decimal(0);
                bool isnum = decimal.TryParse(objCellValue.ToString(), out val);
                if (!isnum)
                {
                    val = new decimal(0);
                }
                ret = val;
            }
            return ret;
        }
        #endregion
    }



    #region Column Object Members
    /// <summary>
    /// A plain pair of column name and Type that CreateNewTable reads; the parameterless
    /// constructor leaves both unset.
    /// </summary>
    public class ColumnObject
    {
        private string strColumnName;
        private System.Type typColumnType;

        public ColumnObject()
        {
        }
        public ColumnObject(string colName, System.Type colType)
        {
            ColumnName = colName;
            ColumnType = colType;
        }

        public string ColumnName
        {
            get
            {
                return strColumnName;
            }
            set
            {
                strColumnName = value;
            }
        }
        public System.Type ColumnType
        {
            get
            {
                return typColumnType;
            }
            set
            {
                typColumnType = value;
            }
        }

    }
    #endregion

    #region Column Collection Members
    /// <summary>
    /// colColumns is a collection of ColumnObject instances
    /// </summary>
    public class colColumns : System.Collections.CollectionBase
    {
        public void Add(ColumnObject col)
        {
            List.Add(col);
        }

        /// <summary>
        /// An out-of-range index shows a message box instead of throwing, so the call returns
        /// normally either way. Example: with three items, indexes 0 to 2 are removed, while 3 or
        /// -1 shows the box.
        /// </summary>
        public void Remove(int index)
        {
            if (index > Count - 1 || index < 0)
            {
                System.Windows.Forms.MessageBox.Show("Index not valid!");
            }
            else
            {
                List.RemoveAt(index);
            }
        }
        /// <summary>
        /// Unlike Remove, an out-of-range index here throws from the underlying list.
        /// </summary>
        public ColumnObject Item(int Index)
        {
            return (ColumnObject)List[Index];
        }
        public class IntComparer : System.Collections.Generic.Comparer<ColumnObject>
        {
            public override int Compare(ColumnObject param1, ColumnObject param2)
            {
                int retVal = 0;

                if (param1.ColumnName == param2.ColumnName)
                {
                    retVal = 1;
                }
                else
                {
                    if (param1.ColumnType == param2.ColumnType)
                    {
                        retVal = 1;
                    }
                    else
                    {
                        retVal = 0;
                    }
                }

                return retVal;
            }
        }
        // override object.Equals
        public override bool Equals(object obj)
        {
            // Equal only when the other object has the same concrete type and base.Equals agrees,
            // which for CollectionBase is reference equality.
            if (obj == null || this.GetType() != obj.GetType()) 
                return false;
            
            return base.Equals(obj);
        }
        
        // override object.GetHashCode
        public override int GetHashCode()
        {
            // Uses the base reference-based hash, so it stays consistent with Equals.
            int hash = base.GetHashCode();
            return hash;
        }
    }
    #endregion
}
