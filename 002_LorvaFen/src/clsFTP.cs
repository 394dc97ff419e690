/*
 * Runs single FTP operations for the application: a connection test, a file-exists test, a
 * download, an upload and a delete. A caller first sets the write-only properties, and each public
 * operation copies them into the one shared FTPConnection, maps the text options to library enums,
 * connects, changes to the server folder when one is given, does its work and closes.
 * FtpServerFolder holds a bare folder for TEST_CONNECTION and UPLOAD_FILE but a folder-plus-file
 * path for the other three, which split it with clsStrings. Errors are not thrown to the caller;
 * they go to clsMessaging as dialogs or log entries.
 */
using EnterpriseDT.Net.Ftp;
using System.Windows.Forms;
using System;

namespace LorvaFen
{
    public class clsFTP
    {
        #region Class-level Declarations
        /// <summary>
        /// Settings that are copied into objFTP at the start of each public operation; the setters
        /// only store them, so a change takes effect on the next call.
        /// </summary>
        protected int m_iServerPort;
        protected string m_strServerAddress, m_strUserName, m_strPassword;
        protected string m_strConnectMode, m_strTransferType, m_strTransferProtocol;
        /// <summary>
        /// m_strServerFolder means a folder for TEST_CONNECTION and UPLOAD_FILE but a
        /// folder-plus-file path for TEST_FOR_FILE, DOWNLOAD_FILE and DELETE_FILE; m_strMsg is
        /// scratch text rebuilt before each dialog or log entry.
        /// </summary>
        protected string m_strServerFolder, m_strMsg;
        /// <summary>
        /// One connection object serves every call; each operation reconfigures it, connects and
        /// closes it again, so calls are not meant to overlap.
        /// </summary>
        protected EnterpriseDT.Net.Ftp.FTPConnection objFTP;
        /// <summary>
        /// Receives errors and warnings, either as a dialog through displayMessage or as a log
        /// entry through writeMessageToFile.
        /// </summary>
        protected clsMessaging objMsg;
        /// <summary>
        /// Prefix for message titles, joined with a short per-method tag such as ':DF' or ':UF'.
        /// </summary>
        private const string CLASS_TITLE = "C_FTP";

        /// <summary>
        /// The properties are write-only; a value that is never set leaves its field at the
        /// language default, 0 for the port and null for the strings.
        /// </summary>
        public int FtpServerPort
        {
            set { m_iServerPort = value; }
        }
        public string FtpServerAddress
        {
            set { m_strServerAddress = value; }
        }
        public string FtpUserName
        {
            set { m_strUserName = value; }
        }
        public string FtpPassword
        {
            set { m_strPassword = value; }
        }
        /// <summary>
        /// Expected values are the labels matched in SetConnectionMode, 'Active' or 'Pasive'.
        /// </summary>
        public string FtpConnectMode
        {
            set { m_strConnectMode = value; }
        }
        public string FtpTransferType
        {
            set { m_strTransferType = value; }
        }
        /// <summary>
        /// Matched against the labels in SetProtocol; any other text falls back to plain FTP.
        /// </summary>
        public string FtpTransferProtocol
        {
            set { m_strTransferProtocol = value; }
        }
        public string FtpServerFolder
        {
            set { m_strServerFolder = value; }
        }

        #endregion

        /// <summary>
        /// Creating the connection and resetting it in ClearMembers gives a known configuration
        /// before any property is set.
        /// </summary>
        public clsFTP()
        {
            objMsg = new clsMessaging();
            objFTP = new EnterpriseDT.Net.Ftp.FTPConnection();
            ClearMembers();
        }

        /// <summary>
        /// Puts the connection in a baseline: empty address and credentials, active mode, plain
        /// FTP, ASCII and port 21. Each public operation overwrites address, port and credentials
        /// from the fields, so port 21 only lasts until the first call.
        /// </summary>
        private void ClearMembers()
        {
            try
            {
                objFTP.ServerAddress = "";
                objFTP.UserName = "";
                objFTP.Password = "";
                objFTP.ConnectMode = EnterpriseDT.Net.Ftp.FTPConnectMode.ACTIVE;
                objFTP.Protocol = EnterpriseDT.Net.Ftp.FileTransferProtocol.FTP;
                objFTP.TransferType = EnterpriseDT.Net.Ftp.FTPTransferType.ASCII;
                objFTP.ServerPort = 21;
            }
            catch (Exception Ex) { MessageBox.Show(Ex.Message, CLASS_TITLE + ":CM", MessageBoxButtons.OK, MessageBoxIcon.Stop); }
        }
        private void SetAnonymousParameters()
        {
        }
        /// <summary>
        /// Matching is exact and case-sensitive: 'Active' gives ACTIVE, 'Pasive' gives PASV, and
        /// any other value, such as 'active' or null, falls back to ACTIVE.
        /// </summary>
        private void SetConnectionMode(string strUserOption)
        {
            try
            {
                switch (strUserOption)
                {
                    case "Active":
                        objFTP.ConnectMode = EnterpriseDT.Net.Ftp.FTPConnectMode.ACTIVE;
                        break;
                    case "Pasive":
                        objFTP.ConnectMode = EnterpriseDT.Net.Ftp.FTPConnectMode.PASV;
                        break;
                    default:
                        objFTP.ConnectMode = EnterpriseDT.Net.Ftp.FTPConnectMode.ACTIVE;
                        break;
                }
            }
            catch (Exception Ex) { objMsg.displayMessage(Ex.Message, CLASS_TITLE + ":SCM", true, true); }
        }
        /// <summary>
        /// Labels must match exactly, e.g. 'SFTP' selects SFTP, while 'sftp' or an unset value
        /// falls back to FTP.
        /// </summary>
        private void SetProtocol(string strUserOption)
        {
            try
            {
                switch (strUserOption)
                {
                    case "FTP":
                        objFTP.Protocol = EnterpriseDT.Net.Ftp.FileTransferProtocol.FTP;
                        break;
                    case "HTTP":
                        objFTP.Protocol = EnterpriseDT.Net.Ftp.FileTransferProtocol.HTTP;
                        break;
                    case "SFTP":
                        objFTP.Protocol = EnterpriseDT.Net.Ftp.FileTransferProtocol.SFTP;
                        break;
                    case "FTPS Implicit":
                        objFTP.Protocol = EnterpriseDT.Net.Ftp.FileTransferProtocol.FTPSImplicit;
                        break;
                    case "FTPS Explicit":
                        objFTP.Protocol = EnterpriseDT.Net.Ftp.FileTransferProtocol.FTPSExplicit;
                        break;
                    default:
                        objFTP.Protocol = EnterpriseDT.Net.Ftp.FileTransferProtocol.FTP;
                        break;
                }
            }
            catch (Exception Ex) { objMsg.displayMessage(Ex.Message, CLASS_TITLE + ":SP", true, true); }
        }
        /// <summary>
        /// Only 'ASCii' and 'Binary' are recognized, exactly as spelled; everything else selects
        /// ASCII.
        /// </summary>
        private void SetTransferType(string strUserOption)
        {
            try
            {
                switch (strUserOption)
                {
                    case "ASCii":
                        objFTP.TransferType = EnterpriseDT.Net.Ftp.FTPTransferType.ASCII;
                        break;
                    case "Binary":
                        objFTP.TransferType = EnterpriseDT.Net.Ftp.FTPTransferType.BINARY;
                        break;
                    default:
                        objFTP.TransferType = EnterpriseDT.Net.Ftp.FTPTransferType.ASCII;
                        break;
                }
            }
            catch (Exception Ex) { objMsg.displayMessage(Ex.Message, CLASS_TITLE + ":STT", true, true); }
        }
        /// <summary>
        /// Swaps separators in one pass: with useWinSyntaxYN true, 'in/cust/a.txt' becomes
        /// 'in\cust\a.txt', and with false the reverse. A null path makes Replace throw, the error
        /// is shown and an empty string is returned.
        /// </summary>
        public string CHANGE_PATH_SYNTAX(string strWinPath, bool useWinSyntaxYN)
        {
            string strRevPath = "";
            try
            {
                if (useWinSyntaxYN)
                {
                    strRevPath = strWinPath.Replace('/', '\\');
                }
                else
                {
                    strRevPath = strWinPath.Replace('\\', '/');
                }
            }
            catch (Exception Ex) { objMsg.displayMessage(Ex.Message, CLASS_TITLE + ":CPS", true, true); }
            return strRevPath;
        }
        /// <summary>
        /// Reports in one information dialog whether a connection opens and whether the configured
        /// folder can be entered; nothing is returned to the caller.
        /// </summary>
        public void TEST_CONNECTION()
        {
            string strWork = "";
            try
            {
                // An empty address stops the test before the connection is touched; this check
                // expects FtpServerAddress to have been set, and a null field lands in the catch
                // block instead.
                if (m_strServerAddress.Length == 0)
                {
                    m_strMsg = "Invalid Server Address. Enter a valid";
                    m_strMsg += "\nAddress then try again.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Connection Test", true, true);
                    return;
                }
                // Settings are applied before Connect so the connection opens with them; the test
                // always uses ASCII whatever the caller chose.
                objFTP.ServerAddress = m_strServerAddress;
                objFTP.ServerPort = m_iServerPort;
                objFTP.UserName = m_strUserName;
                objFTP.Password = m_strPassword;
                SetConnectionMode(m_strConnectMode);
                SetProtocol(m_strTransferProtocol);
                SetTransferType("ASCii");
                // strWork collects the progress lines so that, on an exception, the catch block
                // can show how far the test got.
                strWork = "FTP Transfer Message(s): ";
                strWork += "\nStart Test !\n";
                objFTP.Connect();
                if (objFTP.IsConnected)
                {
                    strWork += "\nConnection Established = True";
                    // An empty folder means the login directory is used; a folder that cannot be
                    // entered adds no line, so the report simply lacks a 'Folder Found' entry.
                    if (m_strServerFolder.Length > 0)
                    {
                        if (objFTP.ChangeWorkingDirectory(m_strServerFolder))
                        {
                            strWork += "\nFolder Found = True";
                        }
                    }
                    else
                    {
                        strWork += "\nRoot Folder Found = True";
                    }
                }
                if (objFTP.IsConnected)
                {
                    objFTP.Close();
                }
                strWork += "\nConnection Closed.\n\nTest complete !";
                MessageBox.Show(strWork, "FTP Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception Ex)
            {
                m_strMsg = "Error !";
                m_strMsg = m_strMsg + "\nError Msg: " + Ex.Message;
                m_strMsg = m_strMsg + "\n\n" + strWork;
                // The dialog puts the error text first and the collected progress after it, e.g.
                // 'Error !', 'Error Msg: ...', then 'FTP Transfer Message(s): ... Connection
                // Established = True'.
                objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Connection Test", true, false);
            }
        }
        /// <summary>
        /// Checks that the file named in FtpServerFolder exists on the server. The stored path is
        /// split with clsStrings: ExtractPath gives the folder to enter and ExtractFileFromPath the
        /// name passed to Exists.
        /// </summary>
        public void TEST_FOR_FILE()
        {
            string strServerFolder = "", strFile = "", strWork = "";
            try
            {
                if (m_strServerAddress.Length == 0)
                {
                    m_strMsg = "Invalid Server Address. Enter a valid";
                    m_strMsg += "\nAddress then try again.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":File Test", true, true);
                    return;
                }
                objFTP.ServerAddress = m_strServerAddress;
                objFTP.ServerPort = m_iServerPort;
                objFTP.UserName = m_strUserName;
                objFTP.Password = m_strPassword;
                SetConnectionMode(m_strConnectMode);
                SetProtocol(m_strTransferProtocol);
                SetTransferType("ASCii");
                clsStrings objStrConv = new clsStrings();
                strFile = objStrConv.ExtractFileFromPath(m_strServerFolder);
                strServerFolder = objStrConv.ExtractPath(m_strServerFolder);
                strWork = "FTP Transfer Message(s): ";
                strWork += "\nStart Test !\n";
                objFTP.Connect();
                if (objFTP.IsConnected)
                {
                    strWork += "\nConnection Established = True";
                    // With no folder part, the file is looked up in the login directory; if the
                    // folder cannot be entered, no file check runs and the report says nothing
                    // about the file.
                    if (strServerFolder.Length > 0)
                    {
                        if (objFTP.ChangeWorkingDirectory(strServerFolder))
                        {
                            strWork += "\nFolder Found = True";
                            if (objFTP.Exists(strFile))
                            {
                                strWork += "\nFile Found = True";
                            }
                            else
                            {
                                strWork += "\nFile Found = FALSE\n(confirm file exists at specified location)";
                            }
                        }
                    }
                    else
                    {
                        strWork += "\nRoot Folder Found = True";
                        if (objFTP.Exists(strFile))
                        {
                            strWork += "\nFile Found = True";
                        }
                        else
                        {
                            strWork += "\nFile Found = FALSE\n(confirm file exists at specified location)";
                        }
                    }
                    // The close sits inside the connected branch, so 'Connection Closed.' is
                    // reported only when a connection was made.
                    objFTP.Close();
                    strWork += "\nConnection Closed.";
                }
                strWork += "\n\nTest complete !";
                MessageBox.Show(strWork, "FTP Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception Ex)
            {
                m_strMsg = "Error !";
                m_strMsg = m_strMsg + "\nError Msg: " + Ex.Message;
                m_strMsg = m_strMsg + "\n\n" + strWork;
                objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":File Test", true, false);
            }
        }
        /// <summary>
        /// Downloads the file named in FtpServerFolder into the local folder strTargetPath, and is
        /// the only operation that takes the transfer type ('ASCii' or 'Binary') from its caller.
        /// It returns false after a dialog when the address is empty, the folder or file is
        /// missing, or an exception occurs, and true otherwise.
        /// </summary>
        public bool DOWNLOAD_FILE(string strTargetPath, string strTransferType)
        {
            EnterpriseDT.Net.Ftp.TransferCompleteStrings objMsgs = null;
            int iMsg = 0;
            string strServerFolder = "", strServerFile = "", strWork = "";
            try
            {
                if (m_strServerAddress.Length == 0)
                {
                    m_strMsg = "Invalid Server Address. Enter a valid";
                    m_strMsg += "\nAddress then try again.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":DF", true, true);
                    return false;
                }
                objFTP.ServerAddress = m_strServerAddress;
                objFTP.ServerPort = m_iServerPort;
                objFTP.UserName = m_strUserName;
                objFTP.Password = m_strPassword;
                SetConnectionMode(m_strConnectMode);
                SetProtocol(m_strTransferProtocol);
                SetTransferType(strTransferType);
                clsStrings objStrConv = new clsStrings();
                strServerFile = objStrConv.ExtractFileFromPath(m_strServerFolder);
                strServerFolder = objStrConv.ExtractPath(m_strServerFolder);
                strWork = "FTP Transfer Message(s): ";
                // The log line starts with the file name and gains comma-separated progress
                // entries as each step succeeds.
                strWork = strWork + "File = " + strServerFile;
                objFTP.Connect();
                if (objFTP.IsConnected)
                {
                    strWork += ", Connection Established = True";
                    // Starts as an empty collection so the Count read after the transfer is valid
                    // even when the completion messages are not collected.
                    objMsgs = new EnterpriseDT.Net.Ftp.TransferCompleteStrings();
                    if (strServerFolder.Length > 0)
                    {
                        if (objFTP.ChangeWorkingDirectory(strServerFolder))
                        {
                            strWork += ", Folder Found = True";
                            if (objFTP.Exists(strServerFile))
                            {
                                strWork += "\nFile Found = True";
                                // if file already exists in local folder, delete it
                                if (System.IO.File.Exists(strTargetPath + "\\" + strServerFile))
                                {
                                    System.IO.File.Delete(strTargetPath + "\\" + strServerFile);
                                }
                                objFTP.DownloadFile(strTargetPath, strServerFile);
                                // Once the transfer no longer reports running, the completion
                                // messages are kept and the connection closed; if it still reports
                                // transferring, the IsConnected check at the end closes it
                                // instead.
                                if (!objFTP.IsTransferring)  // then it finished tranferring
                                {
                                    objMsgs = objFTP.TransferCompleteMessages;
                                    objFTP.Close();
                                }
                            }
                            else
                            {
                                // Each failure path closes the connection itself, because
                                // returning early skips the shared close at the end.
                                m_strMsg = "File not found on Remote Server. Confirm File";
                                m_strMsg += "\nexists then try again.\nOperation Cancelled !";
                                objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":DF", true, true);
                                objFTP.Close();
                                return false;
                            }
                        }
                        else
                        {
                            m_strMsg = "Folder not found on Remote Server. Confirm Folder";
                            m_strMsg += "\nexists then try again.\nOperation Cancelled !";
                            objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":DF", true, true);
                            objFTP.Close();
                            return false;
                        }
                    }
                    else // Server Folder is Root
                    {
                        // With no folder part, the file is taken from the login directory; the
                        // steps mirror the folder branch above.
                        strWork += ", Folder Found = True";
                        if (objFTP.Exists(strServerFile))
                        {
                            strWork += "\nFile Found = True";
                            // if file already exists in local folder, delete it
                            if (System.IO.File.Exists(strTargetPath + "\\" + strServerFile))
                            {
                                System.IO.File.Delete(strTargetPath + "\\" + strServerFile);
                            }
                            objFTP.DownloadFile(strTargetPath, strServerFile);
                            if (!objFTP.IsTransferring)  // then it finished tranferring
                            {
                                objMsgs = objFTP.TransferCompleteMessages;
                                objFTP.Close();
                            }
                        }
                        else
                        {
                            m_strMsg = "File not found on Remote Server. Confirm File";
                            m_strMsg += "\nexists then try again.\nOperation Cancelled !";
                            objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":DF", true, true);
                            objFTP.Close();
                            return false;
                        }
                    }
                    // Completion messages are appended with zero-based numbers, e.g. two messages
                    // add ', Trx Message #0 = ...' and ', Trx Message #1 = ...', and the line is
                    // written to the log only when there is at least one.
                    iMsg = objMsgs.Count;
                    if (iMsg > 0)
                    {
                        for (int i = 0; i < iMsg; i++)
                        {
                            strWork += ", Trx Message #" + i + " = " + objMsgs[i].ToString();
                        }
                        objMsg.writeMessageToFile(strWork, CLASS_TITLE + ":DF", false); // log potential errors during FTP
                    }
                }
                if (objFTP.IsConnected)
                {
                    objFTP.Close();
                }
                return true;
            }
            catch (Exception Ex)
            {
                // Exceptions from connecting, deleting the local copy or transferring all end
                // here; the dialog shows the error, the progress so far and a note about logging,
                // and the method returns false.
                m_strMsg = "File Transfer Error !";
                m_strMsg = m_strMsg + "\nError Msg: " + Ex.Message;
                m_strMsg = m_strMsg + "\n" + strWork;
                m_strMsg += "\n(LOG Error)";
                objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":DF", true, true);
                return false;
            }
        }
        /// <summary>
        /// Uploads a local file into the folder held in FtpServerFolder, which here is a folder
        /// only and is not split. The remote name is the file part of the source path, and the
        /// transfer always uses ASCII. It returns false after a dialog for an empty address, a
        /// missing folder or an exception, and true otherwise.
        /// </summary>
        public bool UPLOAD_FILE(string strSrcPathFileName)
        {
            EnterpriseDT.Net.Ftp.TransferCompleteStrings objMsgs = null;
            int iMsg = 0;
            string strFile = "", strWork = "";
            try
            {
                if (m_strServerAddress.Length == 0)
                {
                    m_strMsg = "Invalid Server Address. Enter a valid";
                    m_strMsg += "\nAddress then try again.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":UF", true, true);
                    return false;
                }
                clsStrings objStrConv = new clsStrings();
                // The file name is taken before connecting so the log and error text can name the
                // file even if the connection fails.
                strFile = objStrConv.ExtractFileFromPath(strSrcPathFileName);
                objFTP.ServerAddress = m_strServerAddress;
                objFTP.ServerPort = m_iServerPort;
                objFTP.UserName = m_strUserName;
                objFTP.Password = m_strPassword;
                SetConnectionMode(m_strConnectMode);
                SetProtocol(m_strTransferProtocol);
                SetTransferType("ASCii");
                strWork = "FTP Transfer Message(s): ";
                strWork = strWork + "File = " + strFile;
                objFTP.Connect();
                if (objFTP.IsConnected)
                {
                    strWork += ", Connection Established = True";
                    objMsgs = new EnterpriseDT.Net.Ftp.TransferCompleteStrings();
                    // An empty folder uploads into the login directory.
                    if (m_strServerFolder.Length > 0)
                    {
                        if (objFTP.ChangeWorkingDirectory(m_strServerFolder))
                        {
                            strWork += ", Folder Found = True";
                            objFTP.UploadFile(strSrcPathFileName, strFile, false);
                            if (!objFTP.IsTransferring)  // then it finished tranferring
                            {
                                objMsgs = objFTP.TransferCompleteMessages;
                                objFTP.Close();
                            }
                        }
                        else
                        {
                            // The folder must already exist on the server; when it cannot be
                            // entered, the connection is closed here and nothing is uploaded.
                            m_strMsg = "Folder not found on Remote Server. Confirm Folder";
                            m_strMsg += "\nexists then try again.\nOperation Cancelled !";
                            objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":UF", true, true);
                            objFTP.Close();
                            return false;
                        }
                    }
                    else  // then folder is Root
                    {
                        strWork += ", Folder Found = True";
                        objFTP.UploadFile(strSrcPathFileName, strFile, false);
                        if (!objFTP.IsTransferring)  // then it finished tranferring
                        {
                            objMsgs = objFTP.TransferCompleteMessages;
                            objFTP.Close();
                        }
                    }
                    // Same numbering and logging rule as in DOWNLOAD_FILE, under the ':UF' title.
                    iMsg = objMsgs.Count;
                    if (iMsg > 0)
                    {
                        for (int i = 0; i < iMsg; i++)
                        {
                            strWork += ", Trx Message #" + i + " = " + objMsgs[i].ToString();
                        }
                        objMsg.writeMessageToFile(strWork, CLASS_TITLE + ":UF", false); // log potential errors during FTP
                    }
                }
                if (objFTP.IsConnected)
                {
                    objFTP.Close();
                }
                return true;
            }
            catch (Exception Ex)
            {
                m_strMsg = "File Transfer Error !";
                m_strMsg = m_strMsg + "\nError Msg: " + Ex.Message;
                m_strMsg = m_strMsg + "\n" + strWork;
                m_strMsg += "\n(LOG Error)";
                objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":UF", true, true);
                return false;
            }
        }
        /// <summary>
        /// Deletes the file named in FtpServerFolder, split into folder and file as in
        /// TEST_FOR_FILE. It shows no dialogs: a missing folder or file does nothing, a refused
        /// delete and any exception are written to the log file, and nothing is returned.
        /// </summary>
        public void DELETE_FILE()
        {
            string strServerFolder = "", strFile = "", strWork = "";
            try
            {
                // This operation has no empty-address guard; it configures the connection and
                // connects straight away.
                objFTP.ServerAddress = m_strServerAddress;
                objFTP.ServerPort = m_iServerPort;
                objFTP.UserName = m_strUserName;
                objFTP.Password = m_strPassword;
                SetConnectionMode(m_strConnectMode);
                SetProtocol(m_strTransferProtocol);
                SetTransferType("ASCii");
                clsStrings objStrConv = new clsStrings();
                strFile = objStrConv.ExtractFileFromPath(m_strServerFolder);
                strServerFolder = objStrConv.ExtractPath(m_strServerFolder);
                strWork = "FTP Message(s): ";
                objFTP.Connect();
                if (objFTP.IsConnected)
                {
                    strWork += "\nConnection Established = True";
                    if (strServerFolder.Length > 0)
                    {
                        if (objFTP.ChangeWorkingDirectory(strServerFolder))
                        {
                            strWork += "\nFolder Found = True";
                            if (objFTP.Exists(strFile))
                            {
                                strWork += "\nFile Found = True";
                                // DeleteFile reports refusal through its return value, and that
                                // case is logged together with the progress lines under the 'DEL
                                // F' title.
                                if (!objFTP.DeleteFile(strFile))
                                {
                                    strWork += "\n\nFile CANNOT be Deleted from the Server !";
                                    objMsg.writeMessageToFile(strWork, "DEL F", false);
                                }
                            }
                        }
                    }
                    else
                    {
                        strWork += "\nRoot Folder Found = True";
                        if (objFTP.Exists(strFile))
                        {
                            strWork += "\nFile Found = True";
                            if (!objFTP.DeleteFile(strFile))
                            {
                                strWork += "\n\nFile CANNOT be Deleted from the Server !";
                                objMsg.writeMessageToFile(strWork, "DEL F", false);
                            }
                        }
                    }
                }
                if (objFTP.IsConnected)
                {
                    objFTP.Close();
                }
            }
            catch (Exception Ex)
            {
                m_strMsg = "File Error !";
                m_strMsg = m_strMsg + "\nError Msg: " + Ex.Message;
                m_strMsg = m_strMsg + "\n" + strWork;
                objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":DEL F", true);
            }
        }
    }
}
