/*
 * Maps a fixed set of response codes to user-facing error text, inserting the caller's strings at
 * set positions. Callers pick a ResponseType and pass the values that type expects. Codes without
 * a case of their own get a generic fallback text.
 */
namespace ZENVONO.ERRORLIB
{
    public class RESPONDER
    {
        #region Enumerated Types
        /// <summary>
        /// Each member has an explicit value, so the integer for a name stays the same even if
        /// members are reordered; casting an undefined integer to this type reaches the default
        /// branch.
        /// </summary>
        public enum ResponseType
        {
            CantConnectToPOS=0,
            FileNotFound=1,
            UnableToCopyFile=2,
            PermissionsError=3,
            ServerPathNotFound=4,
            DownloadInterupted=5,
            DownloadFailed=6,
            ErrorDownloadingFile=7,
            FTPTimeout=8,
            PathDoesntExist=9,
            MappedDriveAccessError=10,
            UnspecifiedPriceUpdateError=11,
            UnableToOpenFile=12
            
        }
        #endregion

        /// <summary>
        /// Eight of the ten handled types read only vars[0]; ErrorDownloadingFile and
        /// DownloadFailed also read vars[1]. For every handled type, a shorter array throws
        /// IndexOutOfRangeException and a null array throws NullReferenceException.
        /// </summary>
        public static string MESSAGE(ResponseType enResponse, string[] vars)
        {
            string strResponse = "";
            switch (enResponse)
            {
                // vars[0] is the server address shown in brackets.
                case ResponseType.CantConnectToPOS:
                    strResponse = "Luxpediter has failed it's 3rd attempts \n";
                    strResponse = strResponse + "to connect to the POS server[address:" + vars[0] + "]. This may mean \n";
                    strResponse = strResponse + "that the user account does not have log on priveledges or \n";
                    strResponse = strResponse + "the server may not be accessible over the network. \n";
                    strResponse = strResponse + "Please consult your network administrator. \n";
                    break;
                case ResponseType.ServerPathNotFound:
                    strResponse = "File Does not appear to exist on the Server \n" + vars[0];                   
                    break;
                case ResponseType.ErrorDownloadingFile:
                    // vars[1] fills the attempt count, e.g. vars {"/Estitem.txt", "3"} puts
                    // "/Estitem.txt" after the first line and "Attempted download:3 times." on the
                    // next.
                    strResponse = "File Does not appear to exist on the Server \n" + vars[0] + "\nAttempted download:" + vars[1] + " times. \nPlease confirm that the Estitem.txt file has been created and \ntry again. Please check your settings in the Luxpediter Access Panel \nand or refer to the inline help '?' items to correct the issue if \nthe file exists on the server and the server is running.";                                       
                    break;
                case ResponseType.DownloadFailed:
                    // vars[0] fills both the server address and the copied-file name, and vars[1]
                    // the source path.
                    strResponse = "Download Failed! \n Or Application is unable to open the downloaded file.\nOn Server found at address[" + vars[0] + "]. \nCopying file[" + vars[0] +"] from path:" + vars[1];                    
                    break;
                case ResponseType.FTPTimeout:
                    // The text tells the user that a reconnect will follow; this method itself
                    // only builds the string.
                    strResponse = "The (POS)FTP Server connection has timed out at[" + vars[0] +"]. \nLuxpediter will attempt to reconnect again.";
                    break;
                case ResponseType.DownloadInterupted:
                    strResponse = "The download has been interrupted due to a potential connection problem\nPlease check that your network cable is connected and that you have\naccess to the POS server @ [" + vars[0] +"]. \n";
                    break;
                case ResponseType.PathDoesntExist:
                    strResponse = "The path to [" + vars[0] + "] cannot be found. Please ensure\nthat the folder exists before retrying the operation.";
                    break;
                case ResponseType.UnspecifiedPriceUpdateError:
                    strResponse = "An unknown error has occurred during price update[file:" + vars[0] + "]\nPlease ensure your settings are correct and the POS server is available\nand retry the price update.";
                    break;
                case ResponseType.UnableToCopyFile:
                    strResponse = "Unable to copy the downloaded Price update file \n";
                    strResponse = strResponse + "found @ [" + vars[0] + "]. \n";
                    strResponse = strResponse + "from the Luxpedite Temp folder to \n";
                    strResponse = strResponse + "the destination folder. This may mean \n";
                    strResponse = strResponse + "that QuoteGenerator is not installed or that \n";
                    strResponse = strResponse + "there is not access to the QuoteGenerator Imports Folder. \n";
                    break;
                case ResponseType.UnableToOpenFile:
                    strResponse = "Unable to open the downloaded Price update file \n";
                     strResponse = strResponse + "@" + vars[0] + "\n";
                    strResponse = strResponse + "for writing to. This may mean that \n";
                    strResponse = strResponse + "the Luxpediter service lacks the necessary \n";
                    strResponse = strResponse + "permissions to write to disk. \n";
                    break;
                // FileNotFound, PermissionsError and MappedDriveAccessError have no case of their
                // own and land here, returning "Undefined Error" without touching vars, so a null
                // array is accepted for them.
                default:
                    strResponse = "Undefined Error";
                    break;
            }
            return strResponse;

        }
    }
}
