// Stand-in for the EnterpriseDT.Net.Ftp FTP client (edtFTPnet), which is not served.
// It has only the members that 002_LorvaFen (clsFTP, frmBrowseFTP) and 005_ZenvonoQG (clsFTP)
// call, and hands each of them on to FluentFTP (FTP, FTPS explicit and implicit).
// SFTP and HTTP are not supported: Connect throws NotSupportedException for them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using FluentFTP;
using FluentFTP.Exceptions;

namespace EnterpriseDT.Net.Ftp
{
    public enum FileTransferProtocol
    {
        FTP,
        FTPSExplicit,
        FTPSImplicit,
        SFTP,
        HTTP
    }

    public enum FTPConnectMode
    {
        ACTIVE,
        PASV
    }

    public enum FTPTransferType
    {
        ASCII,
        BINARY
    }

    /// <summary>
    /// The server replies received during the last upload or download.
    /// </summary>
    public class TransferCompleteStrings
    {
        private readonly List<string> m_lstReplies = new List<string>();

        public int Count
        {
            get { return m_lstReplies.Count; }
        }

        public string this[int index]
        {
            get { return m_lstReplies[index]; }
        }

        internal void Add(string strReply)
        {
            m_lstReplies.Add(strReply);
        }
    }

    /// <summary>
    /// One entry of a server directory listing.
    /// </summary>
    public class FTPFile
    {
        private readonly FtpListItem m_objItem;

        internal FTPFile(FtpListItem objItem)
        {
            m_objItem = objItem;
        }

        public string Name
        {
            get { return m_objItem.Name; }
        }

        public bool Dir
        {
            get { return m_objItem.Type == FtpObjectType.Directory; }
        }

        public long Size
        {
            get { return m_objItem.Size; }
        }

        public DateTime LastModified
        {
            get { return m_objItem.Modified; }
        }
    }

    /// <summary>
    /// An FTP session. The settings are copied onto a new FluentFTP client by Connect; every
    /// call runs synchronously, so IsTransferring is false again when a transfer returns.
    /// </summary>
    public class FTPConnection : IDisposable
    {
        private FtpClient m_objClient;
        private TransferCompleteStrings m_objReplies = new TransferCompleteStrings();
        private TransferCompleteStrings m_objCollecting;
        private bool m_blnTransferring, m_blnTransferCommandSent;

        public FTPConnection()
        {
            ServerAddress = "";
            ServerPort = 21;
            UserName = "";
            Password = "";
        }

        public string ServerAddress { get; set; }
        public int ServerPort { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public FileTransferProtocol Protocol { get; set; }
        public FTPConnectMode ConnectMode { get; set; }
        public FTPTransferType TransferType { get; set; }

        public bool IsConnected
        {
            get { return m_objClient != null && m_objClient.IsConnected; }
        }

        public bool IsTransferring
        {
            get { return m_blnTransferring; }
        }

        /// <summary>
        /// The server replies of the last upload or download.
        /// </summary>
        public TransferCompleteStrings TransferCompleteMessages
        {
            get { return m_objReplies; }
        }

        public string ServerDirectory
        {
            get { return Client.GetWorkingDirectory(); }
        }

        public void Connect()
        {
            FtpEncryptionMode eEncryption;
            switch (Protocol)
            {
                case FileTransferProtocol.FTPSExplicit:
                    eEncryption = FtpEncryptionMode.Explicit;
                    break;
                case FileTransferProtocol.FTPSImplicit:
                    eEncryption = FtpEncryptionMode.Implicit;
                    break;
                case FileTransferProtocol.SFTP:
                case FileTransferProtocol.HTTP:
                    throw new NotSupportedException(Protocol + " is not supported: choose FTP, FTPS Explicit or FTPS Implicit.");
                default:
                    eEncryption = FtpEncryptionMode.None;
                    break;
            }

            if (m_objClient != null)
            {
                m_objClient.Dispose();
            }
            m_objClient = new FtpClient(ServerAddress, new NetworkCredential(UserName, Password), ServerPort);
            m_objClient.Config.EncryptionMode = eEncryption;
            m_objClient.Config.DataConnectionType = ConnectMode == FTPConnectMode.PASV ? FtpDataConnectionType.PASV : FtpDataConnectionType.PORT;
            m_objClient.LegacyLogger = OnLog;
            try
            {
                m_objClient.Connect();
            }
            catch
            {
                // A refused login leaves the session closed, as the client it stands in for does.
                Dispose();
                throw;
            }
        }

        public void Close()
        {
            Client.Disconnect();
        }

        public void Dispose()
        {
            if (m_objClient != null)
            {
                m_objClient.Dispose();
                m_objClient = null;
            }
        }

        /// <summary>
        /// Returns false when the server refuses the directory.
        /// </summary>
        public bool ChangeWorkingDirectory(string strDirectory)
        {
            try
            {
                Client.SetWorkingDirectory(strDirectory);
                return true;
            }
            catch (FtpCommandException)
            {
                return false;
            }
        }

        public bool Exists(string strRemoteFile)
        {
            return Client.FileExists(strRemoteFile);
        }

        /// <summary>
        /// Returns false when the server refuses to delete the file.
        /// </summary>
        public bool DeleteFile(string strRemoteFile)
        {
            try
            {
                Client.DeleteFile(strRemoteFile);
                return true;
            }
            catch (FtpCommandException)
            {
                return false;
            }
        }

        public string GetSystemType()
        {
            return Client.SystemType;
        }

        public FTPFile[] GetFileInfos()
        {
            return ToFiles(Client.GetListing());
        }

        public FTPFile[] GetFileInfos(string strDirectory)
        {
            return ToFiles(Client.GetListing(strDirectory));
        }

        /// <summary>
        /// Sends the local file to the remote name; append adds it to the end of an existing
        /// remote file, otherwise that file is overwritten.
        /// </summary>
        public void UploadFile(string strLocalPath, string strRemoteFile, bool append)
        {
            FtpClient objClient = Client;
            objClient.Config.UploadDataType = DataType;
            BeginTransfer();
            try
            {
                FtpStatus eStatus = objClient.UploadFile(strLocalPath, strRemoteFile, append ? FtpRemoteExists.AddToEnd : FtpRemoteExists.Overwrite);
                if (eStatus != FtpStatus.Success)
                {
                    throw new IOException("Upload of " + strLocalPath + " to " + strRemoteFile + " failed.");
                }
            }
            finally
            {
                EndTransfer();
            }
        }

        /// <summary>
        /// Fetches the remote file. When the local path is a folder the file keeps its remote
        /// name inside it; otherwise the local path is the file to write.
        /// </summary>
        public void DownloadFile(string strLocalPath, string strRemoteFile)
        {
            FtpClient objClient = Client;
            string strLocalFile = strLocalPath;
            if (Directory.Exists(strLocalPath))
            {
                strLocalFile = Path.Combine(strLocalPath, Path.GetFileName(strRemoteFile));
            }
            objClient.Config.DownloadDataType = DataType;
            BeginTransfer();
            try
            {
                FtpStatus eStatus = objClient.DownloadFile(strLocalFile, strRemoteFile, FtpLocalExists.Overwrite);
                if (eStatus != FtpStatus.Success)
                {
                    throw new IOException("Download of " + strRemoteFile + " to " + strLocalFile + " failed.");
                }
            }
            finally
            {
                EndTransfer();
            }
        }

        private FtpClient Client
        {
            get
            {
                if (m_objClient == null)
                {
                    throw new InvalidOperationException("Not connected: call Connect first.");
                }
                return m_objClient;
            }
        }

        private FtpDataType DataType
        {
            get { return TransferType == FTPTransferType.ASCII ? FtpDataType.ASCII : FtpDataType.Binary; }
        }

        private void BeginTransfer()
        {
            m_objCollecting = new TransferCompleteStrings();
            m_blnTransferCommandSent = false;
            m_blnTransferring = true;
        }

        private void EndTransfer()
        {
            m_objReplies = m_objCollecting;
            m_objCollecting = null;
            m_blnTransferring = false;
        }

        /// <summary>
        /// Keeps the server replies that FluentFTP logs from the transfer command (STOR, APPE or
        /// RETR) on, leaving out the size and existence checks it makes before it.
        /// </summary>
        private void OnLog(FtpTraceLevel eLevel, string strMessage)
        {
            const string COMMAND = "Command:", RESPONSE = "Response:";
            TransferCompleteStrings objCollecting = m_objCollecting;
            if (objCollecting == null)
            {
                return;
            }
            if (strMessage.StartsWith(COMMAND))
            {
                string strCommand = strMessage.Substring(COMMAND.Length).Trim();
                if (strCommand.StartsWith("STOR ") || strCommand.StartsWith("APPE ") || strCommand.StartsWith("RETR "))
                {
                    m_blnTransferCommandSent = true;
                }
            }
            else if (m_blnTransferCommandSent && strMessage.StartsWith(RESPONSE))
            {
                // FluentFTP ends the logged reply with its round-trip time, e.g. " [2ms]".
                objCollecting.Add(Regex.Replace(strMessage.Substring(RESPONSE.Length), @"\s*\[<?\d+ms\]\s*$", "").Trim());
            }
        }

        private static FTPFile[] ToFiles(FtpListItem[] arrItems)
        {
            FTPFile[] arrFiles = new FTPFile[arrItems.Length];
            for (int i = 0; i < arrItems.Length; i++)
            {
                arrFiles[i] = new FTPFile(arrItems[i]);
            }
            return arrFiles;
        }
    }
}
