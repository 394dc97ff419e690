/*
 * Moves data between the local application and a remote service reached through an MVPService
 * client. Each public method builds a fresh client with the caller's login name and password as
 * network credentials and the given URL, makes one or more service calls, and turns the outcome
 * into an integer return code. Errors are written through clsMessaging to the folder in
 * m_strPathLOG and are not thrown to the caller. The two takeoff download loops fetch payloads one
 * by one, write each payload to an XML file in a subfolder of that path and add a row to a local
 * log table through clsDB_SQL. The product download replaces the local product table instead. The
 * calling application ID given to the constructor picks the registry key for the folder and which
 * of the two file writers does any work. m_strSQL and m_strMsg are shared scratch fields that each
 * call overwrites.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using ValvoRio.ValvoRioMVP;
using LorvaFen;

namespace ValvoRio
{
   /// <summary>
   /// Holds no service client between calls; only the application ID, the resolved folder path and
   /// the messaging object persist for the life of the instance.
   /// </summary>
   public class clsWebService
    {
        /// <summary>
        /// Prefix for the source tag of every log entry; each method appends a short suffix such as
        /// ":UP" or ":DT" so entries can be traced to their method.
        /// </summary>
        const string CLASS_TITLE = "C_WebS";
        /// <summary>
        /// 600000 milliseconds is ten minutes. Only Upload and UploadTakeoff set it on the client;
        /// the other calls keep the client's own default timeout.
        /// </summary>
        const Int32 TIMEOUT_MILLISECS = 600000;
        #region Variables
        /// <summary>
        /// Only the values 1 and 2 have meaning here. They select the registry key in GetPathLOG
        /// and whether CreateFile or CreateFileForQG writes anything. With any other value the path
        /// stays empty and both writers return true without writing.
        /// </summary>
        private int iCallingAppID;
        /// <summary>
        /// Scratch text for the current log message, rebuilt before each WriteMessageToFile call.
        /// </summary>
        private string m_strMsg;
        /// <summary>
        /// Base folder for the log and for the TakeoffsWEB and WebDownloads subfolders that the
        /// downloaded XML files are written to.
        /// </summary>
        private string m_strPathLOG;
        /// <summary>
        /// Scratch buffer for the SQL statement being built; each database helper overwrites it
        /// before executing.
        /// </summary>
        private string m_strSQL;
        private clsMessaging objMsg;
        public ArrayList objAL;
        #endregion

        //***********************************************************************************************************
        #region constructor
        public clsWebService(int iCallingAppID)
        {
            // The messaging object must exist before GetPathLOG runs, because every later failure
            // is reported through it to the path that GetPathLOG sets.
            this.objMsg = new clsMessaging();
            this.iCallingAppID = iCallingAppID;
            // Resolves the folder once, at construction; a registry exception escapes from here
            // and the constructor fails.
            this.GetPathLOG();
        }
        #endregion

        //***********************************************************************************************************
        #region Support Methods
        private string GetSHA1HashData(string strData)
        {
            // Builds a text form of the SHA-1 digest. The input string is turned into bytes with
            // Encoding.Default, so the same text can give different bytes where the default
            // encoding differs. The 20 digest bytes are hashed and written out in turn.
            SHA1 sha1Hash = SHA1.Create();

            //From pure String to Byte[] // Hashing                                       
            Byte[] byteSourceData = System.Text.Encoding.Default.GetBytes(strData);
            Byte[] byteHashedData = sha1Hash.ComputeHash(byteSourceData);

            //From Byte[] to String           
            StringBuilder strBldrHashCode = new StringBuilder();

            // Each byte is written as its decimal value with no padding or separator, so bytes 5
            // and 200 become "5200" and the result is between 20 and 60 characters long. A
            // comparison only matches a code built the same way.
            for (int i = 0; i < byteHashedData.Length; i++)
            {
                strBldrHashCode.Append(byteHashedData[i].ToString());
            }
            return strBldrHashCode.ToString();
        }

        /// <summary>
        /// Swaps each character that Path.GetInvalidFileNameChars lists for an underscore, one for
        /// one, so the length stays the same. For example "A/B:1" becomes "A_B_1". A null argument
        /// throws at strName.Length.
        /// </summary>
        private string ToFileName(string strName)
        {
            char[] invalidChars = Path.GetInvalidFileNameChars();
            StringBuilder strBldrName = new StringBuilder(strName.Length);
            foreach (char c in strName)
            {
                // Array.IndexOf gives -1 when the character is not in the invalid list, so the
                // character is kept.
                strBldrName.Append(Array.IndexOf(invalidChars, c) >= 0 ? '_' : c);
            }
            return strBldrName.ToString();
        }

        /// <summary>
        /// Sets m_strPathLOG according to the application ID. When the registry read gives null or
        /// empty, a fixed folder under the public documents directory is used instead. Any other ID
        /// leaves the path as an empty string.
        /// </summary>
        private void GetPathLOG()
        {
            try
            {
                m_strPathLOG = "";
                clsRegistry objRegistry = new clsRegistry();
                switch (this.iCallingAppID)
                {
                    case 1:
                        // Application 1 reads the "dbPath" value with the "OSE" key name.
                        m_strPathLOG = objRegistry.readRegistry("OSE", "dbPath");

                        if (string.IsNullOrEmpty(m_strPathLOG))
                        {
                            m_strPathLOG = @"C:\Users\Public\Documents\Zenvono\OSE";
                        }
                        break;
                    case 2:
                        // Application 2 reads "SQL_dbPath" with the "QG" key name, so the two
                        // applications keep separate log and download folders.
                        m_strPathLOG = objRegistry.readRegistry("QG", "SQL_dbPath");

                        if (string.IsNullOrEmpty(m_strPathLOG))
                        {
                            m_strPathLOG = @"C:\Users\Public\Documents\Zenvono\QG";
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// String is passed in...
        /// Test for single or double quotes...
        /// Single or double quotes interfere with SQL statements...
        /// Remove them or add extra one to imply 'a quote.'
        /// </summary>
        /// <param name="temp"></param>
        /// <returns></returns>
        private string FormatString(string temp, byte formatType)
        {
            // temp2 keeps the untouched input while temp is rebuilt piece by piece. Null or empty
            // input, or a formatType other than 1, 2 or 3, comes back unchanged because temp is
            // never reassigned.
            string temp2 = temp;
            int i = 1;
            char[] split = null;

            try
            {
                if (!String.IsNullOrEmpty(temp))
                {
                    // Type 1 doubles each single quote. Type 2 splits on double quotes and joins
                    // the parts back with one double quote, so its characters come out as they
                    // went in. Type 3 runs the double-quote pass and then the single-quote pass.
                    // The callers use 1 for product fields and 3 for log-table fields, just before
                    // wrapping the values in single-quoted SQL literals.
                    switch (formatType)
                    {
                        case 1:
                            temp2 = temp;
                            // --- Single Quote
                            i = 1;
                            temp = "";

                            split = new char[1];
                            split[0] = '\'';

                            // Worked case for type 1: "O'Brien's" splits into "O", "Brien" and
                            // "s". The first two parts get "''" appended, giving "O''Brien''s". A
                            // trailing quote, as in "ab'", gives the parts "ab" and "", which
                            // becomes "ab''".
                            foreach (string strPart in temp2.Split(split))
                            {
                                // One part means the text has no quote, so the single part, which
                                // is the whole input, is taken as is.
                                if (temp2.Split(split).Length > 1)
                                {
                                    // i counts the parts already written. Every part except the
                                    // last gets the quote back, so the number of quotes written
                                    // equals the number of separators found.
                                    if (i < temp2.Split(split).Length)
                                    {
                                        temp += strPart + "''";
                                        i++;
                                    }
                                    else
                                    {
                                        temp += strPart;
                                    }
                                }
                                else
                                {
                                    temp = strPart;
                                }
                            }
                            break;
                        case 2:
                            // --- Double Quote
                            temp = "";

                            split = new char[1];
                            split[0] = '"';

                            foreach (string strPart in temp2.Split(split))
                            {
                                if (temp2.Split(split).Length > 1)
                                {
                                    if (i < temp2.Split(split).Length)
                                    {
                                        temp += strPart + "\"";
                                        i++;
                                    }
                                    else
                                    {
                                        temp += strPart;
                                    }
                                }
                                else
                                {
                                    temp = strPart;
                                }
                            }
                            break;
                        case 3:
                            // --- Double Quote
                            temp = "";

                            split = new char[1];
                            split[0] = '"';

                            foreach (string strPart in temp2.Split(split))
                            {
                                if (temp2.Split(split).Length > 1)
                                {
                                    if (i < temp2.Split(split).Length)
                                    {
                                        temp += strPart + "\"";
                                        i++;
                                    }
                                    else
                                    {
                                        temp += strPart;
                                    }
                                }
                                else
                                {
                                    temp = strPart;
                                }
                            }

                            // The result of the double-quote pass becomes the input to the
                            // single-quote pass, and i is reset so the second count starts again
                            // at the first part.
                            temp2 = temp;

                            // --- Single Quote
                            i = 1;
                            temp = "";

                            split = new char[1];
                            split[0] = '\'';

                            foreach (string strPart in temp2.Split(split))
                            {
                                if (temp2.Split(split).Length > 1)
                                {
                                    if (i < temp2.Split(split).Length)
                                    {
                                        temp += strPart + "''";
                                        i++;
                                    }
                                    else
                                    {
                                        temp += strPart;
                                    }
                                }
                                else
                                {
                                    temp = strPart;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                // On an exception the message is logged and temp is returned as far as it was
                // built.
                objMsg.WriteMessageToFile(m_strPathLOG, exc.Message, CLASS_TITLE + ":FS", true);
            }
            return temp;
        }

        /// <summary>
        /// Runs only for application 1. It writes a takeoff payload to &lt;log
        /// path&gt;\TakeoffsWEB\&lt;name&gt;.xml and then records it with UpdatedBaseTables_OSE. It
        /// returns false only when an exception is caught, which makes DownloadTakeoffs stop with
        /// -1.
        /// </summary>
        private bool CreateFile(string strData, string strMVP_UserName, string strMVP_TakeoffName,
            string strMVP_AccountName, int iTakeoffID, int iMVP_PosID)
        {
            // Stays true unless the payload is empty; it becomes the data flag in the log row.
            bool bContainsDataYN = true;

            Int32 iAmpIndex = -1;
            Int32 iStartIndex = -1;
            Int32 iEndIndex = -1;

            string strTakeoff = "";
            string strProjectName = "";
            string strAddress = "";
            string strTakeoffFileName = "";

            try
            {
                // Any other application returns true at once, so the download loop goes on to the
                // next takeoff with nothing written.
                if (iCallingAppID != 1)
                {
                    return true;
                }

                // Short date and short time joined by a colon. Both depend on the current culture,
                // and the result is stored as text in the log table.
                string strDate = System.DateTime.Today.ToShortDateString() + ":" + System.DateTime.Now.ToShortTimeString();

                // An empty payload writes no file. The name recorded is the takeoff name plus "_"
                // plus the ID, and the data flag is 0.
                if (String.IsNullOrEmpty(strData))
                {
                    strTakeoffFileName = (strMVP_TakeoffName + "_" + iTakeoffID);
                    bContainsDataYN = false;
                }
                else
                {
                    // The payload is searched as plain text, not parsed as XML, and only the first
                    // Customer element is looked at.
                    iStartIndex = strData.IndexOf("<Customer>");
                    iEndIndex = strData.IndexOf("</Customer>");
                    // Both indexes must be above zero. A tag found at position 0 counts as absent,
                    // and the project name then stays empty.
                    if (iStartIndex > 0 && iEndIndex > 0)
                    {
                        // The slice runs from "<Customer>" up to, but not including,
                        // "</Customer>". Inside it the Name tag can start at the earliest at
                        // position 10.
                        strTakeoff = strData.Substring(iStartIndex, iEndIndex - iStartIndex);

                        Int32 i = -1;
                        Int32 j = -1;
                        string strTemp = "";

                        i = strTakeoff.IndexOf("<Name>");
                        j = strTakeoff.IndexOf("</Name>");

                        if (i > 0 && j > 0)
                        {
                            // Worked case: in the slice "<Customer><Name> Acme </Name>", i is 10
                            // and j is 22. Substring(10, 12) gives "<Name> Acme ". Removing the
                            // 6-character tag and trimming leaves "Acme".
                            strTemp = strTakeoff.Substring(i, j - i);

                            if (strTemp.StartsWith("<Name>"))
                            {
                                strTemp = strTemp.Remove(0, 6);
                            }
                            strProjectName = strTemp.Trim();
                        }
                    }

                    //************************************************

                    iStartIndex = -1;
                    iEndIndex = -1;

                    string strJob = "";

                    // The same search runs on the first Job element to find the Address. Here the
                    // tag removed is 9 characters long.
                    iStartIndex = strData.IndexOf("<Job>");
                    iEndIndex = strData.IndexOf("</Job>");
                    if (iStartIndex > 0 && iEndIndex > 0)
                    {
                        strJob = strData.Substring(iStartIndex, iEndIndex - iStartIndex);

                        Int32 i = -1;
                        Int32 j = -1;
                        string strTemp = "";

                        i = strJob.IndexOf("<Address>");
                        j = strJob.IndexOf("</Address>");

                        if (i > 0 && j > 0)
                        {
                            strTemp = strJob.Substring(i, j - i);

                            if (strTemp.StartsWith("<Address>"))
                            {
                                strTemp = strTemp.Remove(0, 9);
                            }

                            strAddress = strTemp.Trim();
                        }
                    }

                    // Only the first "&amp;" is reduced, and only when it starts after position 0.
                    // Remove(index + 1, 4) keeps the "&" and drops "amp;", so "A&amp;B" becomes
                    // "A&B".
                    iAmpIndex = strProjectName.IndexOf("&amp;");
                    if (iAmpIndex > 0)
                    {
                        strProjectName = strProjectName.Remove(iAmpIndex + 1, 4);
                    }

                    iAmpIndex = -1;
                    iAmpIndex = strAddress.IndexOf("&amp;");
                    if (iAmpIndex > 0)
                    {
                        strAddress = strAddress.Remove(iAmpIndex + 1, 4);
                    }

                    // The file name is project, address and ID joined by underscores, with invalid
                    // file name characters replaced. For example "Acme", "12 Main St" and 57 give
                    // "Acme_12 Main St_57". The same project and address with the same ID always
                    // give the same name.
                    strTakeoffFileName = ToFileName(strProjectName + "_" + strAddress + "_" + iTakeoffID);

                    if (String.IsNullOrEmpty(strTakeoffFileName))
                    {
                        strTakeoffFileName = ("SPTakeoff_" + iTakeoffID);

                        if (File.Exists(m_strPathLOG + "\\TakeoffsWEB\\" + strTakeoffFileName + ".xml"))
                        {
                            string strTemp = "D" + DateTime.Today.DayOfYear.ToString() +
                                            "_T" + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
                            strTakeoffFileName = strTakeoffFileName + "_" + strTemp;
                        }
                    }

                    StreamWriter objOutFile;

                    // The false argument overwrites an existing file of the same name. The
                    // TakeoffsWEB folder must already exist; the StreamWriter constructor does not
                    // create it, and the exception it then throws makes this method return false.
                    objOutFile = new StreamWriter(m_strPathLOG +  "\\TakeoffsWEB\\" + strTakeoffFileName + ".xml", false);
                    objOutFile.WriteLine(strData);
                    objOutFile.Close();
                }
                // The log row is added whether or not a file was written. UpdatedBaseTables_OSE
                // logs its own failures and does not throw, so a database error still lets this
                // method return true.
                UpdatedBaseTables_OSE(strMVP_UserName, strMVP_TakeoffName, strMVP_AccountName, strTakeoffFileName,
                                   iTakeoffID, iMVP_PosID, strDate, bContainsDataYN);
                return true;
            }
            catch (Exception exc)
            {
                // The log entry includes the file name as far as it had been built when the
                // exception occurred.
                objMsg.WriteMessageToFile(m_strPathLOG, "\nError Creating File: " + strTakeoffFileName + "\nErrMsg: " + exc.Message, CLASS_TITLE + ":CF", true);
                return false;
            }
        }

        /// <summary>
        /// The application 2 counterpart of CreateFile. It uses the same text extraction, but
        /// writes into the WebDownloads subfolder and records the download with
        /// UpdatedBaseTables_QG, which has no data flag.
        /// </summary>
        private bool CreateFileForQG(string strData, string strWebAcct_UserName, string strWebAcct_TakeoffName, string strWebAcct_AccountName, int iTakeoffID)
        {
            Int32 iAmpIndex = -1;
            Int32 iStartIndex = -1;
            Int32 iEndIndex = -1;
            string strTakeoff = "";
            string strProjectName = "";
            string strAddress = "";
            string strTakeoffFileName = "";

            try
            {
                // Any application other than 2 returns true without writing, so DownloadOrdersMSP
                // keeps looping.
                if (iCallingAppID != 2)
                {
                    return true;
                }

                string strDate = System.DateTime.Today.ToShortDateString() + ":" + System.DateTime.Now.ToShortTimeString();

                // An empty payload writes no file, but a log row is still added under the name
                // takeoff name plus "_" plus the ID.
                if (String.IsNullOrEmpty(strData))
                {
                    strTakeoffFileName = (strWebAcct_TakeoffName + "_" + iTakeoffID);
                }
                else
                {
                    iStartIndex = strData.IndexOf("<Customer>");
                    iEndIndex = strData.IndexOf("</Customer>");
                    if (iStartIndex > 0 && iEndIndex > 0)
                    {
                        strTakeoff = strData.Substring(iStartIndex, iEndIndex - iStartIndex);

                        Int32 i = -1;
                        Int32 j = -1;
                        string strTemp = "";

                        i = strTakeoff.IndexOf("<Name>");
                        j = strTakeoff.IndexOf("</Name>");

                        if (i > 0 && j > 0)
                        {
                            strTemp = strTakeoff.Substring(i, j - i);

                            if (strTemp.StartsWith("<Name>"))
                            {
                                strTemp = strTemp.Remove(0, 6);
                            }
                            strProjectName = strTemp.Trim();
                        }
                    }
                    //************************************************

                    iStartIndex = -1;
                    iEndIndex = -1;

                    string strJob = "";

                    iStartIndex = strData.IndexOf("<Job>");
                    iEndIndex = strData.IndexOf("</Job>");
                    if (iStartIndex > 0 && iEndIndex > 0)
                    {
                        strJob = strData.Substring(iStartIndex, iEndIndex - iStartIndex);

                        Int32 i = -1;
                        Int32 j = -1;
                        string strTemp = "";

                        i = strJob.IndexOf("<Address>");
                        j = strJob.IndexOf("</Address>");

                        if (i > 0 && j > 0)
                        {
                            strTemp = strJob.Substring(i, j - i);

                            if (strTemp.StartsWith("<Address>"))
                            {
                                strTemp = strTemp.Remove(0, 9);
                            }

                            strAddress = strTemp.Trim();
                        }
                    }

                    iAmpIndex = strProjectName.IndexOf("&amp;");
                    if (iAmpIndex > 0)
                    {
                        strProjectName = strProjectName.Remove(iAmpIndex + 1, 4);
                    }

                    iAmpIndex = -1;
                    iAmpIndex = strAddress.IndexOf("&amp;");
                    if (iAmpIndex > 0)
                    {
                        strAddress = strAddress.Remove(iAmpIndex + 1, 4);
                    }

                    // The name is built in the same way as in CreateFile, but the file goes into a
                    // different subfolder.
                    strTakeoffFileName = ToFileName(strProjectName + "_" + strAddress + "_" + iTakeoffID);

                    if (String.IsNullOrEmpty(strTakeoffFileName))
                    {
                        strTakeoffFileName = ("MSPorder_" + iTakeoffID);

                        if (File.Exists(m_strPathLOG + "\\WebDownloads\\" + strTakeoffFileName + ".xml"))
                        {
                            string strTemp = "D" + DateTime.Today.DayOfYear.ToString() +
                                            "_T" + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
                            strTakeoffFileName = strTakeoffFileName + "_" + strTemp;
                        }
                    }

                    StreamWriter objOutFile;

                    // The WebDownloads folder must already exist, and an existing file with the
                    // same name is overwritten.
                    objOutFile = new StreamWriter(m_strPathLOG + "\\WebDownloads\\" + strTakeoffFileName + ".xml", false);
                    objOutFile.WriteLine(strData);
                    objOutFile.Close();
                }
                // The account name is passed in the dealer-name position, and the argument order
                // differs from the order of this method's own parameters.
                UpdatedBaseTables_QG(strWebAcct_UserName, strWebAcct_AccountName,
                                        strTakeoffFileName, strWebAcct_TakeoffName, iTakeoffID, strDate);
                return true;
            }
            catch (Exception exc)
            {
                // Uses the ":CFQG" tag, so failures can be told apart from those of CreateFile.
                objMsg.WriteMessageToFile(m_strPathLOG, "\nError Creating File: " + strTakeoffFileName + "\nErrMsg: " + exc.Message, CLASS_TITLE + ":CFQG", true);
                return false;
            }
        }

        /// <summary>
        /// Adds one row to tblMVP_TakeoffDownloadLOG for each downloaded takeoff. Text values are
        /// trimmed and passed through FormatString type 3, then placed inside single-quoted SQL
        /// literals. Exceptions are logged and not rethrown.
        /// </summary>
        private void UpdatedBaseTables_OSE(string strMVP_UserName, string strMVP_TakeoffName, string strMVP_AccountName,
            string strTakeoffFileName, Int32 iTakeoffID, Int32 iMVP_PosID, string strDate, bool ContainsDataYN)
        {
            string strTakeoffNotes = "";

            try
            {
                // The argument 1 matches application ID 1, which is the only ID for which
                // CreateFile calls this method.
                clsDB_SQL objSql_Local = new clsDB_SQL(1);

                // Each text field is cleaned only when it is non-empty. A null value is
                // concatenated as an empty string, so it is inserted as ''.
                if (!String.IsNullOrEmpty(strMVP_UserName))
                {
                    strMVP_UserName = strMVP_UserName.Trim();
                    strMVP_UserName = FormatString(strMVP_UserName, 3);
                }

                if (!String.IsNullOrEmpty(strMVP_AccountName))
                {
                    strMVP_AccountName = strMVP_AccountName.Trim();
                    strMVP_AccountName = FormatString(strMVP_AccountName, 3);
                }

                if (!String.IsNullOrEmpty(strMVP_TakeoffName))
                {
                    strMVP_TakeoffName = strMVP_TakeoffName.Trim();
                    strMVP_TakeoffName = FormatString(strMVP_TakeoffName, 3);
                }

                if (!String.IsNullOrEmpty(strTakeoffFileName))
                {
                    // The file name is not trimmed, unlike the other text fields.
                    strTakeoffFileName = FormatString(strTakeoffFileName, 3);
                }

                // --- Update tblMVP_TakeoffDownloadLOG, so the user can choose to load the takeoff...
                m_strSQL = "INSERT INTO tblMVP_TakeoffDownloadLOG ";
                // The INSERT has no column list, so the twelve values must follow the table's
                // column order: date, file name, user, data flag, three zero columns, account,
                // takeoff name, takeoff ID, position ID and an empty notes literal.
                m_strSQL = m_strSQL + "VALUES (";
                m_strSQL = m_strSQL + "'" + strDate + "', ";
                m_strSQL = m_strSQL + "'" + strTakeoffFileName + "', ";
                m_strSQL = m_strSQL + "'" + strMVP_UserName + "', ";

                // 1 means a payload was present and saved to a file; 0 means the payload was empty
                // and no file exists under the recorded name.
                if (ContainsDataYN)
                {
                    m_strSQL = m_strSQL + "1, ";
                }
                else
                {
                    m_strSQL = m_strSQL + "0, ";
                }

                m_strSQL = m_strSQL + "0, ";
                m_strSQL = m_strSQL + "0, ";
                m_strSQL = m_strSQL + "0, ";
                m_strSQL = m_strSQL + "'" + strMVP_AccountName + "', ";
                m_strSQL = m_strSQL + "'" + strMVP_TakeoffName + "', ";
                // The integers are added without quotes, in their default string form.
                m_strSQL = m_strSQL + iTakeoffID + ", ";
                m_strSQL = m_strSQL + iMVP_PosID + ", ";
                m_strSQL = m_strSQL + "'" + strTakeoffNotes + "'";
                m_strSQL = m_strSQL + ")";

                // The statement is executed at once, one row per downloaded takeoff.
                objSql_Local.db_ExecuteNonQuery(m_strSQL);
            }
            catch (Exception exc)
            {
                // A failed insert is only logged, so the takeoff file can exist with no matching
                // log row.
                objMsg.WriteMessageToFile(m_strPathLOG, exc.Message, CLASS_TITLE + ":UDBT OSE", true);
            }
        }

        /// <summary>
        /// Adds one row to tblWebDownloadLOG for application 2. There are six values with no column
        /// list: date, user, dealer, file name, takeoff name and takeoff ID. The text fields are
        /// cleaned in the same way as in UpdatedBaseTables_OSE.
        /// </summary>
        private void UpdatedBaseTables_QG(string strWebAcct_UserName, string strWebAcct_DealerName, string strFileName, string strTakeoffName, Int32 iTakeoffID, string strDate)
        {
            try
            {
                // The argument 2 matches application ID 2.
                clsDB_SQL objSql_Local = new clsDB_SQL(2);
                if (!String.IsNullOrEmpty(strWebAcct_UserName))
                {
                    strWebAcct_UserName = strWebAcct_UserName.Trim();
                    strWebAcct_UserName = FormatString(strWebAcct_UserName, 3);
                }

                if (!String.IsNullOrEmpty(strWebAcct_DealerName))
                {
                    strWebAcct_DealerName = strWebAcct_DealerName.Trim();
                    strWebAcct_DealerName = FormatString(strWebAcct_DealerName, 3);
                }

                if (!String.IsNullOrEmpty(strTakeoffName))
                {
                    strTakeoffName = strTakeoffName.Trim();
                    strTakeoffName = FormatString(strTakeoffName, 3);
                }

                if (!String.IsNullOrEmpty(strFileName))
                {
                    strFileName = FormatString(strFileName, 3);
                }
                // The value order here has to match the table's column order, because no columns
                // are named.
                m_strSQL = "INSERT INTO tblWebDownloadLOG ";
                m_strSQL = m_strSQL + "VALUES (";
                m_strSQL = m_strSQL + "'" + strDate + "', ";
                m_strSQL = m_strSQL + "'" + strWebAcct_UserName + "', ";
                m_strSQL = m_strSQL + "'" + strWebAcct_DealerName + "', ";
                m_strSQL = m_strSQL + "'" + strFileName + "', ";
                m_strSQL = m_strSQL + "'" + strTakeoffName + "', ";
                m_strSQL = m_strSQL + iTakeoffID;
                m_strSQL = m_strSQL + ")";

                // Exceptions from building or running the statement are logged under ":UDBT QG"
                // and not passed on.
                objSql_Local.db_ExecuteNonQuery(m_strSQL);
            }
            catch (Exception exc)
            {
                objMsg.WriteMessageToFile(m_strPathLOG, exc.Message, CLASS_TITLE + ":UDBT QG", true);
            }
        }

        /// <summary>
        /// Replaces the whole contents of tblMspProducts with the rows of the given table.
        /// DownloadProductsMSP only calls it when the table has at least one row, so the delete
        /// never runs for an empty download.
        /// </summary>
        private bool UpdatedBaseTables_QGproducts(DataTable objTable)
        {
            bool bSuccessYN;
            string strSku, strDesc, strUnit;
            try
            {
                clsDB_SQL objSql_Local = new clsDB_SQL(2);

                // Runs before any insert. If an insert then throws, the statements already run
                // stay as they are, the rest of the rows are skipped, and false is returned.
                m_strSQL = "DELETE FROM tblMspProducts ";
                objSql_Local.db_ExecuteNonQuery(m_strSQL);

                foreach (DataRow drTable in objTable.Rows)
                {
                    // Columns are read by position as sku, description and unit. This matches the
                    // column order that DownloadProductsMSP builds.
                    strSku = drTable[0].ToString();
                    strDesc = drTable[1].ToString();
                    strUnit = drTable[2].ToString();

                    // Type 1 doubles single quotes only. Double quotes pass through unchanged
                    // inside the single-quoted literals.
                    strSku = FormatString(strSku, 1);
                    strDesc = FormatString(strDesc, 1);
                    strUnit = FormatString(strUnit, 1);

                    m_strSQL = "INSERT INTO tblMspProducts ";
                    m_strSQL = m_strSQL + "VALUES (";
                    m_strSQL = m_strSQL + "'" + strSku + "', ";
                    m_strSQL = m_strSQL + "'" + strDesc + "', ";
                    m_strSQL = m_strSQL + "'" + strUnit + "'";
                    m_strSQL = m_strSQL + ")";

                    // Each product is a separate INSERT, so the number of statements is one delete
                    // plus one per row.
                    objSql_Local.db_ExecuteNonQuery(m_strSQL);
                }
                bSuccessYN = true;
            }
            catch (Exception exc)
            {
                objMsg.WriteMessageToFile(m_strPathLOG, exc.Message, CLASS_TITLE + ":UDBT QG2", true);
                bSuccessYN = false;
            }
            return bSuccessYN;
        }

        /// <summary>
        /// Hashes the data with GetSHA1HashData and compares the result with the expected code
        /// using String.Compare. A return of 0 means the two strings are equal, and only then is
        /// true returned.
        /// </summary>
        private Boolean ValidateSHA1HashData(string strData, string strOrgHashCode)
        {
            string strHashCode = GetSHA1HashData(strData);
            if (String.Compare(strHashCode, strOrgHashCode) == 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        //***********************************************************************************************************
        #region DataTransferMethods
        public Int32 HashTest(string strLoginName, string strLoginPswrd,
                              string strURL)
        {
            // Calls DataDbRx and logs the hash of the returned data, using the same format as
            // GetSHA1HashData. A negative service code is logged and returned. Success and a
            // caught exception both return 0.
            string strResponse = "";

            try
            {
                MVPService objWebService = new MVPService();
                objWebService.UseDefaultCredentials = false;
                //create the credentials using the loginName & Password
                objWebService.Credentials = new System.Net.NetworkCredential(strLoginName, strLoginPswrd);

                //Open the Connection with the server from which we need the result
                objWebService.Url = strURL;
                mvpPayloadData objResult;

                // The login name and password are sent both as network credentials and as method
                // arguments.
                objResult = objWebService.DataDbRx(strLoginName, strLoginPswrd);

                if (objResult.retcode < 0)
                {
                    m_strMsg = "\nError: " + objResult.data + "\nOperation Cancelled !";
                    objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":DT", true);
                    return objResult.retcode;
                }

                // Only a return code of 0 or above reaches this point, and the data is hashed as
                // text.
                strResponse = objResult.data;

                string strHashCode = "";
                strHashCode = GetSHA1HashData(strResponse);
                m_strMsg = "\nHASH Code = " + strHashCode;
                objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":DT", false);

                return 0;
            }
            catch (Exception eX)
            {
                m_strMsg = "Error -99\n" + eX.Message;
                objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":HashTest", true);
                return 0;
            }
        }

        public Int32 GetGroupInfo(string strLoginName, string strLoginPswrd, string strURL)
        {
            // A return code of 1 or above is taken as the group ID. Zero and negative codes are
            // logged and returned as they are. If an exception is caught, the default 1 is
            // returned.
            Int32 iGroupID = 1;

            try
            {
                MVPService objWebService = new MVPService();
                objWebService.UseDefaultCredentials = false;
                //create the credentials using the loginName & Password
                objWebService.Credentials = new System.Net.NetworkCredential(strLoginName, strLoginPswrd);

                //Open the Connection with the server from which we need the result
                objWebService.Url = strURL;
                mvpPayloadData objResult;

                objResult = objWebService.GroupInfo(strLoginName, strLoginPswrd);

                // The check here is below 1, unlike the other methods, which check below 0. So a
                // code of 0 also counts as an error. For example, a code of 4 returns 4, and a
                // code of 0 is logged and returns 0.
                if (objResult.retcode < 1)
                {
                    m_strMsg = "\nError: " + objResult.data + "\nOperation Cancelled !";
                    objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":GGI", true);
                    return objResult.retcode;
                }
                
                iGroupID = objResult.retcode;
            }
            catch (Exception eX)
            {
                m_strMsg = "Error -99\n" + eX.Message;
                objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":GGI", true);
            }
            return iGroupID;
        }

        //==============================================================================
        public Int32 DownloadProductsMSP(string strLoginName, string strLoginPswrd, string strURL)
        {
            // Downloads the product list and, when it contains usable rows, replaces the local
            // product table through UpdatedBaseTables_QGproducts. Every outcome, including a
            // caught exception, returns 0, so problems show up only in the log.
            try
            {
                MVPService objWebService = new MVPService();
                objWebService.UseDefaultCredentials = false;
                //create the credentials using the loginName & Password
                objWebService.Credentials = new NetworkCredential(strLoginName, strLoginPswrd);

                //Open the Connection with the server from which we need the result
                objWebService.Url = strURL;

                List<lstElvoliasku> listElvoliasku;

                // ToList copies the service result into a list. A null result makes ToList throw,
                // and that exception is caught below.
                listElvoliasku = objWebService.DownloadThirdpartySku(strLoginName, strLoginPswrd).ToList();

                if (listElvoliasku != null && listElvoliasku.Count > 0)
                {
                    DataTable objTable = new DataTable();
                    objTable.Columns.Add(new DataColumn("Sku", typeof(string)));
                    objTable.Columns.Add(new DataColumn("Description", typeof(string)));
                    objTable.Columns.Add(new DataColumn("Unit", typeof(string)));

                    // BeginLoadData turns off notifications, index upkeep and constraints while
                    // rows are added; EndLoadData turns them back on.
                    objTable.BeginLoadData();

                    foreach (lstElvoliasku item in listElvoliasku)
                    {
                        string productsku = item.m_sku;
                        // Items with a null or empty sku are skipped. This is why the row count is
                        // checked again after the loop.
                        if (!String.IsNullOrEmpty(productsku))
                        {
                            objTable.Rows.Add(productsku, item.m_desc, item.m_unit);
                        }
                    }
                    objTable.EndLoadData();

                    if (objTable.Rows.Count > 0)
                    {
                        // A database failure is logged here as well, in addition to the entry
                        // UpdatedBaseTables_QGproducts writes itself.
                        if (!UpdatedBaseTables_QGproducts(objTable))
                        {
                            m_strMsg = "Error Updating dbase records.";
                            objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":DP MSP", true);
                        }
                    }
                    else
                    {
                        // All service items lacked a sku, so nothing is written and the existing
                        // product table is left as it was.
                        m_strMsg = "No records found in DST.";
                        objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":DP MSP", true);
                    }
                }
                else
                {
                    m_strMsg = "No records found on Web Portal.";
                    objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":DP MSP", true);
                }

                return 0;
            }
            catch (Exception eX)
            {
                m_strMsg = "Error -99\n" + eX.Message;
                objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":DP MSP", true);
                return 0;
            }
        }

        public Int32 DownloadOrdersMSP(string strLoginName, string strLoginPswrd, string strURL)
        {
            // Pulls takeoffs from TakeoffRx_Rev3 one call at a time. Each one is passed to
            // CreateFileForQG until the service returns a code of 0. A negative code is returned
            // as it is, a writer failure returns -1, and a caught exception returns 0.
            Int32 iTakeoffID = 0;
            string strTakeoffData = "";
            string strWebAcct_UserName = "";
            string strWebAcct_TakeoffName = "";
            string strWebAcct_AccountName = "";

            try
            {
                MVPService objWebService = new MVPService();
                objWebService.UseDefaultCredentials = false;
                //create the credentials using the loginName & Password
                objWebService.Credentials = new System.Net.NetworkCredential(strLoginName, strLoginPswrd);

                //Open the Connection with the server from which we need the result
                objWebService.Url = strURL;
                mvpPayloadDataRev3 objResult;

                objResult = objWebService.TakeoffRx_Rev3(strLoginName, strLoginPswrd);

                // A negative code on the first call stops the method before any file is written.
                if (objResult.retcode < 0)
                {
                    m_strMsg = "\nError: " + objResult.data + "\nOperation Cancelled !";
                    objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":DOMSP", true);
                    return objResult.retcode;
                }

                // The loop depends on each call returning the next takeoff, with a positive code
                // while there are more and 0 when there are none. A service that kept returning a
                // positive code would keep the loop running.
                while (objResult.retcode > 0)
                {
                    strTakeoffData = objResult.data;
                    strWebAcct_UserName = objResult.strEstimator;
                    strWebAcct_TakeoffName = objResult.strTakeoff;
                    strWebAcct_AccountName = objResult.strAccountName;
                    // The service's takeoff ID is cast explicitly to Int32 before it is used in
                    // the file name and the log row.
                    iTakeoffID = (Int32)objResult.takeoffid;

                    // If this instance was built for application 1, CreateFileForQG returns true
                    // without writing, and the takeoffs are still fetched one after another.
                    if (CreateFileForQG(strTakeoffData, strWebAcct_UserName, strWebAcct_TakeoffName,
                            strWebAcct_AccountName, iTakeoffID))
                    {
                        // The next takeoff is requested only after the current one has been
                        // handled, so a failed write stops the loop with the last payload unsaved.
                        objResult = objWebService.TakeoffRx_Rev3(strLoginName, strLoginPswrd);
                        if (objResult.retcode < 0)
                        {
                            m_strMsg = "\nDownload Error ! (" + objResult.data + ")\nOperation Cancelled !";
                            objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":DOMSP", true);
                            return objResult.retcode;
                        }
                    }
                    else
                    {
                        // The writer logged the cause itself; the caller gets only -1.
                        return -1;
                    }
                }

                return 0;
            }
            catch (Exception eX)
            {
                m_strMsg = "Error -99\n" + eX.Message;
                objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":DO MSP", true);
                // A caught exception returns 0, the same value as a normal end of the loop.
                return 0;
            }
        }

        public Int32 DownloadTakeoffs(Int32 iMVP_PosID, string strLoginName, string strLoginPswrd, string strURL)
        {
            // The same fetch loop as DownloadOrdersMSP, but each takeoff goes through CreateFile,
            // and the caller's position ID is passed on into the log row.
            Int32 iTakeoffID = 0;
            string strTakeoffData = "";
            string strMVP_UserName = "";
            string strMVP_TakeoffName = "";
            string strMVP_AccountName = "";
            try
            {
                MVPService objWebService = new MVPService();
                objWebService.UseDefaultCredentials = false;
                //create the credentials using the loginName & Password
                objWebService.Credentials = new System.Net.NetworkCredential(strLoginName, strLoginPswrd);

                //Open the Connection with the server from which we need the result
                objWebService.Url = strURL;
                mvpPayloadDataRev3 objResult;

                // The first call decides whether there is anything to download. A negative code is
                // logged under ":DT" and returned.
                objResult = objWebService.TakeoffRx_Rev3(strLoginName, strLoginPswrd);

                if (objResult.retcode < 0)
                {
                    m_strMsg = "\nError: " + objResult.data + "\nOperation Cancelled !";
                    objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":DT", true);
                    return objResult.retcode;
                }
                
                // A return code of 0 ends the loop, and the method returns 0. Each positive code
                // means data and names came with the current result.
                while (objResult.retcode > 0)
                {
                    strTakeoffData = objResult.data;
                    strMVP_UserName = objResult.strEstimator;
                    strMVP_TakeoffName = objResult.strTakeoff;
                    strMVP_AccountName = objResult.strAccountName;
                    iTakeoffID = (Int32)objResult.takeoffid;

                    // CreateFile only does work for application 1. For any other ID each takeoff
                    // is fetched and skipped.
                    if (CreateFile(strTakeoffData, strMVP_UserName, strMVP_TakeoffName,
                            strMVP_AccountName, iTakeoffID, iMVP_PosID))
                    {
                        objResult = objWebService.TakeoffRx_Rev3(strLoginName, strLoginPswrd);
                        if (objResult.retcode < 0)
                        {
                            m_strMsg = "\nDownload Error ! (" + objResult.data + ")\nOperation Cancelled !";
                            objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":DT", true);
                            return objResult.retcode;
                        }
                    }
                    else
                    {
                        // -1 means a takeoff could not be saved. Takeoffs fetched before it have
                        // already been saved and logged.
                        return -1;
                    }
                }
                // Reached when the service reports no more takeoffs. The log never records how
                // many were handled.
                return 0;
            }
            catch (Exception eX)
            {
                m_strMsg = "Error -99\n" + eX.Message;
                objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":DT", true);
                return 0;
            }
        }

        /// <summary>
        /// Sends a data payload with DataTx. A return code of 1 counts as success, and any other
        /// code is logged. The service's code is returned either way, and a caught exception
        /// returns -1.
        /// </summary>
        public Int32 Upload(byte iMode, string strLoginName, string strLoginPswrd, string strURL, string strData)
        {
            // The label sent to the service is "FULL Data Upload" when the mode is 1, and "Data
            // Update" for every other mode. The mode itself is also sent, as a string.
            string strMode = "Data Update";
            try
            {
                MVPService objWebService = new MVPService();
                objWebService.UseDefaultCredentials = false;
                //create the credentials using the loginName & Password
                objWebService.Credentials = new System.Net.NetworkCredential(strLoginName, strLoginPswrd);

                //Open the Connection with the server from which we need the result
                objWebService.Url = strURL;
                // Uploads may be large, so this call gets the ten-minute timeout.
                objWebService.Timeout = TIMEOUT_MILLISECS;

                mvpPayloadData objResult;

                if (iMode == 1)
                {
                    strMode = "FULL Data Upload";
                }

                m_strMsg = "calling objWebService.DataTx(), Mode Parameter = " + iMode;
                objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":UP", false);

                // The login values are sent both as credentials and as arguments. The mode goes
                // out twice: once as the label and once as its digit text.
                objResult = objWebService.DataTx(strLoginName, strLoginPswrd, strMode, strData, iMode.ToString());

                // Both branches return the same value; the only difference is that a code other
                // than 1 is logged as an error.
                if (objResult.retcode != 1)
                {
                    m_strMsg = "\nUpload Error ! (" + objResult.data + ")\nOperation Cancelled !";
                    objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":UP", true);
                    return objResult.retcode;
                }
                return objResult.retcode;
            }
            catch (Exception eX)
            {
                objMsg.WriteMessageToFile(m_strPathLOG, eX.Message, CLASS_TITLE + ":UP", true);
                // -1 is returned only for exceptions raised on the client side, for example a
                // timeout or a connection failure.
                return -1;
            }
        }

        public Int32 UploadTakeoff(byte iMode, string strLoginName, string strLoginPswrd, string strURL,
            Int32 iTakeoffID, string strTakeoffName, string strData)
        {

            // Sends one takeoff with TakeoffTx_Rev2, with the ten-minute timeout. A code other
            // than 1 is logged under ":UP", and exceptions are logged under ":UP T" and give -1.
            try
            {
                MVPService objWebService = new MVPService();
                objWebService.UseDefaultCredentials = false;
                //create the credentials using the loginName & Password
                objWebService.Credentials = new System.Net.NetworkCredential(strLoginName, strLoginPswrd);

                //Open the Connection with the server from which we need the result
                objWebService.Url = strURL;
                objWebService.Timeout = TIMEOUT_MILLISECS;


                mvpPayloadData objResult;

                // The mode byte is passed through as it is, unlike in Upload, which turns it into
                // text and a label.
                objResult = objWebService.TakeoffTx_Rev2(strLoginName, strLoginPswrd, strTakeoffName, iTakeoffID, iMode, strData);

                // As in Upload, the service's code is returned unchanged whether it means success
                // or not.
                if (objResult.retcode != 1)
                {
                    m_strMsg = "\nTakeoff Upload Error ! (" + objResult.data + ")\nOperation Cancelled !";
                    objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":UP", true);
                    return objResult.retcode;
                }
                return objResult.retcode;
            }
            catch (Exception eX)
            {
                // The tag ":UP T" separates client-side failures here from Upload's ":UP" entries.
                objMsg.WriteMessageToFile(m_strPathLOG, eX.Message, CLASS_TITLE + ":UP T", true);
                return -1;
            }
        }

        public Int32 ValidateUserLogin(string strLoginName, string strLoginPswrd,
            string strURL)
        {
            // Checks the credentials with ValidateLogin. A code of 0 means the login was refused.
            // Any other code is returned unchanged, and a caught exception also returns 0, so it
            // looks the same as a refused login.
            try
            {
                MVPService objWebService = new MVPService();
                objWebService.UseDefaultCredentials = false;
                //create the credentials using the loginName & Password
                objWebService.Credentials = new System.Net.NetworkCredential(strLoginName, strLoginPswrd);

                //Open the Connection with the server from which we need the result
                objWebService.Url = strURL;
                mvpPayloadData objResult;

                objResult = objWebService.ValidateLogin(strLoginName, strLoginPswrd);

                // The code and data are logged on every call, including successful ones.
                m_strMsg = "RCode = " + objResult.retcode + "\nRData = " + objResult.data;
                objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":VL", true);

                // A code of 0 gets a second log line with the service's message before it is
                // returned.
                if (objResult.retcode == 0)
                {
                    m_strMsg = "\nLogin Error: " + objResult.data;
                    objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":VL", true);
                    return objResult.retcode;
                }
                return objResult.retcode;
            }
            catch (Exception eX)
            {
                m_strMsg = "Error -99\n" + eX.Message;
                objMsg.WriteMessageToFile(m_strPathLOG, m_strMsg, CLASS_TITLE + ":VL", true);
                // Errors on the client side and refused logins both give 0, so the caller cannot
                // tell them apart from the return value alone.
                return 0;
            }
        }        
        #endregion
    }
}
