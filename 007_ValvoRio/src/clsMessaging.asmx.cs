/*
 * Appends timestamped entries to a fixed-name log file inside a given directory, and deletes that
 * file on request. Each entry is a date line, a time line, then either an error pair or one
 * transaction line, then a blank separator line.
 */
namespace ValvoRio {
    using System;
    using System.IO;

    public class clsMessaging {
        private const string MSG_TITLE = "C_Messaging";
        private const string LOG_FILE = "RallaZo.log";
        private string m_strMsg;

        public clsMessaging() {
        }

        public void ClearLOG(string strFilePath) {
            try {
                // The path is the directory plus a backslash and the file name, so "C:\logs" gives
                // "C:\logs\RallaZo.log"; if the file is absent, nothing happens.
                if (File.Exists(strFilePath + "\\" + LOG_FILE))
                    File.Delete(strFilePath + "\\" + LOG_FILE);
            }
            catch (Exception e) {
                throw e;
            }
        }

        public void WriteMessageToFile(string strFilePath, string Msg, 
            string ClassFunctionName, bool errMsg) {
            string strMessage = "";

            try {
                // Append mode creates the file when missing, so entries accumulate until ClearLOG
                // deletes it.
                StreamWriter sw = new StreamWriter(strFilePath + "\\" + LOG_FILE, true);

                strMessage = "Date: " + DateTime.Now.ToLongDateString();
                sw.WriteLine(strMessage);

                strMessage = "Time: " + DateTime.Now.ToLongTimeString();
                sw.WriteLine(strMessage);

                // Error entries record ClassFunctionName with Msg under Details; transaction
                // entries write only Msg.
                if (errMsg) {
                    strMessage = "ERROR: " + ClassFunctionName;
                    sw.WriteLine(strMessage);

                    strMessage = "Details: " + Msg;
                    sw.WriteLine(strMessage);
                }
                else {
                    strMessage = "Transaction: " + Msg;
                    sw.WriteLine(strMessage);
                }
                strMessage = "";
                sw.WriteLine(strMessage);

                sw.Close();
            }

            catch (Exception e) {
                throw e;
            }
        }
    }
}
