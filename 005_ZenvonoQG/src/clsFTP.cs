/*
 * Wraps one FTPConnection for connection tests, remote file checks, downloads and uploads, all
 * driven by settings held in protected fields. Callers write those fields through set-only
 * properties. Each public method then checks the server address, copies the address, port, user
 * and password onto the connection, and maps the mode, protocol and transfer-type strings through
 * the private Set helpers. It then connects, works in the target folder and closes the connection
 * when done. The settings are reapplied on every call, so a change made between calls takes effect
 * on the next one. The test methods report in a message box, while DOWNLOAD_FILE and UPLOAD_FILE
 * return a bool and write any transfer-complete messages to a log through clsLog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EnterpriseDT.Net.Ftp;

namespace Zenvono.QG
{
    /// <summary>
    /// The one FTPConnection is reused across calls, and each public method connects it again;
    /// every catch block closes it if it still reports open.
    /// </summary>
    public class clsFTP
    {
        // This class provides FTP functions

        #region "PROP GLOBALS"

        private const string CLASS_TITLE = "C_FTP";             // used as 'Where' param on error Msg calls
        /// <summary>
        /// Copied onto the connection at every call; if FtpServerPort is never set this stays 0 and
        /// replaces the 21 that ClearMembers put on the connection.
        /// </summary>
        protected int m_iServerPort;                            // Service/Port No.
        /// <summary>
        /// Its length is checked at the start of each public method, and an empty value cancels the
        /// operation; a value never set is null, so the Length check throws and that method's catch
        /// block reports it.
        /// </summary>
        protected string m_strServerAddress;                    // IP Address 
        protected string m_strUserName;                         // User Name & Folder
        protected string m_strPassword;                         // Password
        /// <summary>
        /// Matched exactly by SetConnectionMode, where only "Active" and "Pasive" are recognised.
        /// </summary>
        protected string m_strConnectMode;                      // Active or Passive
        /// <summary>
        /// Matched exactly by SetProtocol against five names; any other value gives plain FTP.
        /// </summary>
        protected string m_strTransferProtocol;                 // FTP Protocol type
        /// <summary>
        /// Used by both tests and UPLOAD_FILE; DOWNLOAD_FILE takes its transfer type as a parameter
        /// instead.
        /// </summary>
        protected string m_strTransferType;                     // ASCii or Binary
        /// <summary>
        /// TEST_CONNECTION and UPLOAD_FILE use this as a directory, but TEST_FOR_FILE and
        /// DOWNLOAD_FILE split it into a directory and a file name, so for those two it must also
        /// name the remote file.
        /// </summary>
        protected string m_strServerFolder;                     // Where to place files
        /// <summary>
        /// Rebuilt from scratch before each user-facing message is shown.
        /// </summary>
        protected string m_strMsg;                              // Messages and errors
        /// <summary>
        /// Created once in the constructor; its settings persist between calls until the next
        /// public method overwrites them.
        /// </summary>
        private FTPConnection objFTP;                           // Class Ref
        protected Misc objMsg;                                  // General Methods
        #endregion

        #region Constructors
        /// <summary>
        /// Both helpers must exist before ClearMembers runs, because it writes defaults straight
        /// onto the connection.
        /// </summary>
        public clsFTP()
        {
            objMsg = new Misc();
            objFTP = new FTPConnection();
            ClearMembers();
        }
        #endregion

        #region Set / Post Proc's

        /// <summary>
        /// Values only flow in here; they reach the connection when a public method copies them
        /// over, so properties must be set before those methods are called.
        /// </summary>
        public int FtpServerPort
        {
            set => m_iServerPort = value;
        }

        public string FtpServerAddress
        {
            set => m_strServerAddress = value;
        }

        public string FtpUserName
        {
            set => m_strUserName = value;
        }

        public string FtpPassword
        {
            set => m_strPassword = value;
        }

        public string FtpConnectMode
        {
            set => m_strConnectMode = value;
        }

        public string FtpTransferProtocol
        {
            set => m_strTransferProtocol = value;
        }

        public string FtpTransferType
        {
            set => m_strTransferType = value;
        }

        public string FtpServerFolder
        {
            set => m_strServerFolder = value;
        }

        /// <summary>
        /// Puts the connection into a known state: empty address and credentials, active mode,
        /// plain FTP, ASCII and port 21. These defaults live on the connection only, and the m_
        /// fields keep their type defaults until the properties are set.
        /// </summary>
        private void ClearMembers()
        {

            try
            {
                objFTP.ServerAddress = "";
                objFTP.UserName = "";
                objFTP.Password = "";
                objFTP.ConnectMode = FTPConnectMode.ACTIVE;
                objFTP.Protocol = FileTransferProtocol.FTP;
                objFTP.TransferType = FTPTransferType.ASCII;
                objFTP.ServerPort = 21;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "C_FTP:CM", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Not in use at prsent -----
        private void SetAnonymousParameters()
        {
        }

        /// <summary>
        /// Maps the mode string to the library enum by exact, case-sensitive match: "Pasive" gives
        /// PASV, while "Active", null and any other value give ACTIVE. For example, "pasive" in
        /// lower case falls to ACTIVE.
        /// </summary>
        private void SetConnectionMode(string strUserOption)
        {
            try
            {
                switch (strUserOption)
                {
                    case "Active":  // Active
                        objFTP.ConnectMode = FTPConnectMode.ACTIVE;
                        break;

                    case "Pasive":	// Pasive
                        objFTP.ConnectMode = FTPConnectMode.PASV;
                        break;

                    default: // Use Active Mode as default
                        objFTP.ConnectMode = FTPConnectMode.ACTIVE;
                        break;
                }

            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "C_FTP:SCM", true, true);
            }
        }

        /// <summary>
        /// Maps the protocol name by exact match, so "FTPS Implicit" and "FTPS Explicit" need the
        /// casing and single space as written. Null or an unrecognised name still connects, using
        /// plain FTP.
        /// </summary>
        private void SetProtocol(string strUserOption)
        {
            try
            {
                switch (strUserOption)
                {
                    case "FTP":		// FTP 
                        objFTP.Protocol = FileTransferProtocol.FTP;
                        break;

                    case "HTTP":	// HTTP
                        objFTP.Protocol = FileTransferProtocol.HTTP;
                        break;

                    case "SFTP":	// Secure
                        objFTP.Protocol = FileTransferProtocol.SFTP;
                        break;

                    case "FTPS Implicit":	// Implicit Security
                        objFTP.Protocol = FileTransferProtocol.FTPSImplicit;
                        break;

                    case "FTPS Explicit":	// Explicit Security
                        objFTP.Protocol = FileTransferProtocol.FTPSExplicit;
                        break;

                    default: // Use Simple FTP Mode as default
                        objFTP.Protocol = FileTransferProtocol.FTP;
                        break;
                }

            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "C_FTP:SP", true, true);
            }
        }

        /// <summary>
        /// Only "ASCii" in this exact casing and "Binary" are recognised. Anything else, including
        /// "ASCII" in capitals, selects ASCII as well, so in practice only "Binary" changes the
        /// result.
        /// </summary>
        private void SetTransferType(string strUserOption)
        {
            try
            {
                switch (strUserOption)
                {
                    case "ASCii":	// ASCII 
                        objFTP.TransferType = FTPTransferType.ASCII;
                        break;

                    case "Binary":	// Binary
                        objFTP.TransferType = FTPTransferType.BINARY;
                        break;

                    default: // Use ACSii Mode as default
                        objFTP.TransferType = FTPTransferType.ASCII;
                        break;
                }

            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "C_FTP:STT", true, true);
            }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Connects with the stored settings and reports in a message box whether the connection
        /// and the folder were reached. The connection is closed once the test has run.
        /// </summary>
        public void TEST_CONNECTION()
        {
            // Declared outside the try so the catch can show the progress reached before an
            // exception.
            string strMsg = "";

            try
            {
                if (m_strServerAddress.Length == 0)
                {
                    m_strMsg = "Invalid Server Address. Enter a valid";
                    m_strMsg += "\nAddress then try again.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, "C_FTP:Connection Test", true, true);
                    return;
                }

                // All settings must be on the connection before Connect below; the same sequence
                // is repeated in the other three public methods.
                objFTP.ServerAddress = m_strServerAddress;
                objFTP.ServerPort = m_iServerPort;

                objFTP.UserName = m_strUserName;
                objFTP.Password = m_strPassword;
                SetConnectionMode(m_strConnectMode);

                SetProtocol(m_strTransferProtocol);    // FTP 

                SetTransferType(m_strTransferType);    // ASCII

                strMsg = "FTP Transfer Message(s): ";
                strMsg += "\nStart Test !\n";

                // If Connect throws, the catch shows the error followed by whatever progress
                // strMsg holds so far.
                objFTP.Connect();

                // When the connection does not report open, no line is added and the box still
                // ends with "Test complete !", so a missing "Connection Established" line is the
                // only sign of failure.
                if (objFTP.IsConnected)
                {
                    strMsg += "\nConnection Established = True";

                    // With a folder set, "Folder Found = True" appears only when
                    // ChangeWorkingDirectory returns true, and a false return adds nothing. With
                    // no folder set, the root is reported found without any check.
                    if (m_strServerFolder.Length > 0)
                    {
                        if (objFTP.ChangeWorkingDirectory(m_strServerFolder))
                        {
                            strMsg += "\nFolder Found = True";
                        }
                    }
                    else
                    {
                        strMsg += "\nRoot Folder Found = True";
                    }

                    objFTP.Close();	// Close connection to Server
                }

                strMsg += "\n\nTest complete !";
                MessageBox.Show(strMsg, "FTP Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            catch (Exception ex)
            {
                m_strMsg = "Error !";
                m_strMsg += "\nError Msg: " + ex.Message;
                m_strMsg += "\n\n" + strMsg;
                // Closes only when still open, so the error path does not leave a connection
                // behind.
                if (objFTP.IsConnected) objFTP.Close();	// Close connection to Server
                objMsg.displayMessage(m_strMsg, "C_FTP:Connection Test", true, false);
            }
        }

        /// <summary>
        /// Works like TEST_CONNECTION, but passes the server folder setting through Misc's
        /// ExtractPath and ExtractFileFromPath. The first result is the directory to enter and the
        /// second is the file name checked with Exists.
        /// </summary>
        public void TEST_FOR_FILE()
        {
            string strFile = "";
            string strFTPFolder = "";
            string strMsg = "";

            try
            {
                if (m_strServerAddress.Length == 0)
                {
                    m_strMsg = "Invalid Server Address. Enter a valid";
                    m_strMsg += "\nAddress then try again.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, "C_FTP:File Test", true, true);
                    return;
                }

                objFTP.ServerAddress = m_strServerAddress;
                objFTP.ServerPort = m_iServerPort;

                objFTP.UserName = m_strUserName;
                objFTP.Password = m_strPassword;
                SetConnectionMode(m_strConnectMode);

                SetProtocol(m_strTransferProtocol);    // FTP 

                SetTransferType(m_strTransferType);    // ASCII

                strFile = objMsg.ExtractFileFromPath(m_strServerFolder);
                strFTPFolder = objMsg.ExtractPath(m_strServerFolder);

                strMsg = "FTP Transfer Message(s): ";
                strMsg += "\nStart Test !\n";

                objFTP.Connect();

                if (objFTP.IsConnected) // If true, connect succeeded
                {
                    strMsg += "\nConnection Established = True";

                    // An empty folder part checks the file in the directory the login lands in.
                    // When ChangeWorkingDirectory returns false, nothing is added and the file is
                    // not checked.
                    if (strFTPFolder.Length > 0)
                    {
                        if (objFTP.ChangeWorkingDirectory(strFTPFolder))
                        {
                            strMsg += "\nFolder Found = True";

                            if (objFTP.Exists(strFile))
                            {
                                strMsg += "\nFile Found = True";
                            }
                            else
                            {
                                strMsg += "\nFile Found = FALSE\n(confirm file exists at specified location)";
                            }
                        }
                    }
                    else
                    {
                        strMsg += "\nRoot Folder Found = True";

                        if (objFTP.Exists(strFile))
                        {
                            strMsg += "\nFile Found = True";
                        }
                        else
                        {
                            strMsg += "\nFile Found = FALSE\n(confirm file exists at specified location)";
                        }
                    }

                    objFTP.Close();	// Close connection to Server
                }

                strMsg += "\n\nTest complete !";
                MessageBox.Show(strMsg, "FTP Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            catch (Exception ex)
            {
                m_strMsg = "Error !";
                m_strMsg += "\nError Msg: " + ex.Message;
                m_strMsg += "\n\n" + strMsg;
                if (objFTP.IsConnected) objFTP.Close();	// Close connection to Server
                objMsg.displayMessage(m_strMsg, "C_FTP:File Test", true, false);
            }
        }

        /// <summary>
        /// Fetches the remote file named by the server folder setting into the local folder
        /// strTargetPath. It uses strTransferType, matched by SetTransferType, instead of the
        /// stored type. It returns false after showing a message when the address is empty, the
        /// folder or file is not found, or an exception occurs.
        /// </summary>
        public bool DOWNLOAD_FILE(string strTargetPath, string strTransferType)
        {
            int iCount = 0;
            string strFile = "";
            string strFTPFolder = "";
            // Declared outside the try so the catch can show how far the transfer got.
            string strLog = "";

            try
            {
                if (m_strServerAddress.Length == 0)
                {
                    m_strMsg = "Invalid Server Address. Enter a valid";
                    m_strMsg += "\nAddress then try again.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, "C_FTP:DF", true, true);
                    return false;
                }

                objFTP.ServerAddress = m_strServerAddress;
                objFTP.ServerPort = m_iServerPort;

                objFTP.UserName = m_strUserName;
                objFTP.Password = m_strPassword;
                SetConnectionMode(m_strConnectMode);

                SetProtocol(m_strTransferProtocol);    // FTP 

                SetTransferType(strTransferType);    // Binary

                strFile = objMsg.ExtractFileFromPath(m_strServerFolder);     // Source data file
                strFTPFolder = objMsg.ExtractPath(m_strServerFolder);        // Source folder

                strLog = "FTP Transfer Message(s): ";
                strLog = strLog + "File = " + strFile;

                objFTP.Connect();

                if (objFTP.IsConnected) // If true, connect succeeded
                {
                    strLog = strLog + ", Connection Established = True";
                    // Starts empty, so if a transfer is still reported running below, the count
                    // stays 0 and nothing is logged.
                    TransferCompleteStrings objTransferString = new TransferCompleteStrings();

                    if (strFTPFolder.Length > 0)
                    {
                        if (objFTP.ChangeWorkingDirectory(strFTPFolder))
                        {
                            strLog = strLog + ", Folder Found = True";

                            if (objFTP.Exists(strFile))
                            {
                                strLog = strLog + "\nFile Found = True";

                                // Any local file of the same name is deleted before downloading.
                                // The local path is built with a backslash: strTargetPath "C:\In"
                                // and file "a.txt" give "C:\In\a.txt".
                                if (File.Exists(strTargetPath + "\\" + strFile))
                                {
                                    File.Delete(strTargetPath + "\\" + strFile);
                                }

                                objFTP.DownloadFile(strTargetPath, strFile);

                                // The messages are read and the connection closed only when no
                                // transfer is reported in progress; otherwise the list stays empty
                                // and the connection stays open after the method returns.
                                if (objFTP.IsTransferring == false)
                                {
                                    objTransferString = objFTP.TransferCompleteMessages;
                                    objFTP.Close();	// Close connection to Server
                                }
                            }
                            else
                            {
                                m_strMsg = "File not found on Remote Server. Confirm File";
                                m_strMsg += "\nexists then try again.\nOperation Cancelled !";
                                objMsg.displayMessage(m_strMsg, "C_FTP:DF", true, true);
                                objFTP.Close();	// Close connection to Server
                                return false;
                            }
                        }
                        else
                        {
                            m_strMsg = "Folder not found on Remote Server. Confirm Folder";
                            m_strMsg += "\nexists then try again.\nOperation Cancelled !";
                            objMsg.displayMessage(m_strMsg, "C_FTP:DF", true, true);
                            objFTP.Close();	// Close connection to Server
                            return false;
                        }
                    }
                    else
                    {
                        // With no folder part, the file is looked up without changing directory,
                        // and the log still records "Folder Found = True".
                        strLog = strLog + ", Folder Found = True";

                        if (objFTP.Exists(strFile))
                        {
                            strLog = strLog + "\nFile Found = True";

                            if (File.Exists(strTargetPath + "\\" + strFile))
                            {
                                File.Delete(strTargetPath + "\\" + strFile);
                            }
                            objFTP.DownloadFile(strTargetPath, strFile);

                            if (objFTP.IsTransferring == false)
                            {
                                objTransferString = objFTP.TransferCompleteMessages;
                                objFTP.Close();	// Close connection to Server
                            }
                        }
                        else
                        {
                            m_strMsg = "File not found on Remote Server. Confirm File";
                            m_strMsg += "\nexists then try again.\nOperation Cancelled !";
                            objMsg.displayMessage(m_strMsg, "C_FTP:DF", true, true);
                            objFTP.Close();	// Close connection to Server
                            return false;
                        }
                    }

                    // One log entry holds all messages, e.g. "FTP Transfer Message(s): File =
                    // a.txt, Connection Established = True, Folder Found = True\nFile Found =
                    // True, Trx Message #0 = ...". Nothing is logged when the list is empty.
                    iCount = objTransferString.Count;

                    if (iCount > 0)     // If transfer Msg's exist, log them
                    {
                        for (int idx = 0; idx < iCount; idx++)
                        {
                            strLog = strLog + ", Trx Message #" + idx + " = " +
                                        objTransferString[idx].ToString();
                        }

                        clsLog objLog = new clsLog();
                        objLog.writeMessageToFile(strLog, "C_FTP:DF", false);
                    }
                }

                // Also reached when IsConnected was false after Connect, so true alone does not
                // show that a file arrived.
                return true;
            }

            catch (Exception ex)
            {
                // The partial log is appended so the user can see which steps succeeded before the
                // exception.
                m_strMsg = "File Transfer Error !";
                m_strMsg += "\nError Msg: " + ex.Message;
                m_strMsg += "\n" + strLog;
                m_strMsg += "\n(LOG Error)";
                if (objFTP.IsConnected) objFTP.Close();	// Close connection to Server
                objMsg.displayMessage(m_strMsg, "C_FTP:DF", true, true);
                return false;
            }
        }

        /// <summary>
        /// Sends a local file to the remote folder under its own file name, taken from
        /// strSrcPathFileName. Unlike DOWNLOAD_FILE, it treats m_strServerFolder purely as a
        /// directory, uses the stored transfer type and does not check for an existing remote file.
        /// It returns false on an empty address, a folder not found or an exception, and true
        /// otherwise.
        /// </summary>
        public bool UPLOAD_FILE(string strSrcPathFileName)
        {
            int iCount = 0;
            string strTargetFileName = "";
            string strLog = "";

            try
            {
                if (m_strServerAddress.Length == 0)
                {
                    m_strMsg = "Invalid Server Address. Enter a valid";
                    m_strMsg += "\nAddress then try again.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, "C_FTP:UF", true, true);
                    return false;
                }

                // Taken before connecting so the name appears in the log from its first line.
                strTargetFileName = objMsg.ExtractFileFromPath(strSrcPathFileName);

                objFTP.ServerAddress = m_strServerAddress;
                objFTP.ServerPort = m_iServerPort;

                objFTP.UserName = m_strUserName;
                objFTP.Password = m_strPassword;
                SetConnectionMode(m_strConnectMode);

                SetProtocol(m_strTransferProtocol);    // FTP 

                SetTransferType(m_strTransferType);    // ASCII

                strLog = "FTP Transfer Message(s): ";
                strLog = strLog + "File = " + strTargetFileName;

                objFTP.Connect();

                if (objFTP.IsConnected) // If true, connect succeeded
                {
                    strLog = strLog + ", Connection Established = True";

                    TransferCompleteStrings objTransferString = new TransferCompleteStrings();

                    // An empty folder setting uploads into the directory the login lands in.
                    if (m_strServerFolder.Length > 0)
                    {
                        if (objFTP.ChangeWorkingDirectory(m_strServerFolder))
                        {
                            strLog = strLog + ", Folder Found = True";
                            objFTP.UploadFile(strSrcPathFileName, strTargetFileName, false);

                            if (objFTP.IsTransferring == false)
                            {
                                objTransferString = objFTP.TransferCompleteMessages;
                                objFTP.Close();	// Close connection to Server
                            }
                        }
                        else
                        {
                            m_strMsg = "Folder not found on Remote Server. Confirm Folder";
                            m_strMsg += "\nexists then try again.\nOperation Cancelled !";
                            objMsg.displayMessage(m_strMsg, "C_FTP:UF", true, true);
                            objFTP.Close();	// Close connection to Server
                            return false;
                        }
                    }
                    else
                    {
                        strLog = strLog + ", Folder Found = True";
                        objFTP.UploadFile(strSrcPathFileName, strTargetFileName, false);

                        if (objFTP.IsTransferring == false)
                        {
                            objTransferString = objFTP.TransferCompleteMessages;
                            objFTP.Close();	// Close connection to Server
                        }
                    }

                    // Uses the same single-entry logging as DOWNLOAD_FILE, tagged "C_FTP:UF".
                    iCount = objTransferString.Count;

                    if (iCount > 0)     // If transfer Msg's exist, log them
                    {
                        for (int idx = 0; idx < iCount; idx++)
                        {
                            strLog = strLog + ", Trx Message #" + idx + " = " +
                                        objTransferString[idx].ToString();
                        }

                        clsLog objLog = new clsLog();
                        objLog.writeMessageToFile(strLog, "C_FTP:UF", false);
                    }
                }

                return true;
            }

            catch (Exception ex)
            {
                m_strMsg = "File Transfer Error !";
                m_strMsg += "\nError Msg: " + ex.Message;
                m_strMsg += "\n" + strLog;
                m_strMsg += "\n(LOG Error)";
                if (objFTP.IsConnected) objFTP.Close();	// Close connection to Server
                objMsg.displayMessage(m_strMsg, "C_FTP:UF", true, true);
                return false;
            }
        }


        #endregion
    }

}
