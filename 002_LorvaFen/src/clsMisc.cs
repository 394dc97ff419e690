/*
 * Runs an external program hidden, with its standard streams redirected, and reports success from
 * its exit code. It also converts between double and string using fixed separators, so the text
 * form does not depend on the machine's culture. Both classes report through a clsMessaging
 * instance made in their constructors. Process start and finish go to the log file, while caught
 * exceptions go to displayMessage.
 */
using System.Windows.Forms;
using System;
using System.Globalization;
using System.Diagnostics; // Process, ProcessStartInfo

namespace LorvaFen
{
    class clsProcess
    {
        const string MSG_TITLE = "C_Process";

        protected string m_strMsg;
        protected clsMessaging objMsg;

        public clsProcess()
        {
            objMsg = new clsMessaging();
        }

        /// <summary>
        /// Returns true only when the program starts and exits with code 0; a nonzero exit code or
        /// any exception yields false. Whatever the child writes to output and error is read and
        /// discarded, so only the exit code decides the result.
        /// </summary>
        public bool CALL_APP(string strAppName, string strArguments)
        //      * * * * * * * * * * * * * * * * * *
        {
            Process pr = null;
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(strAppName, strArguments);
                psi.CreateNoWindow = true;
                // UseShellExecute must be false for the stream redirection below to be allowed;
                // without the shell, the name is run as an executable rather than opened by file
                // association.
                psi.UseShellExecute = false;
                psi.ErrorDialog = false;
                psi.RedirectStandardError = true;
                psi.RedirectStandardInput = true;
                psi.RedirectStandardOutput = true;
                pr = new Process();
                pr.StartInfo = psi;
                bool bStarted = pr.Start();
                if (bStarted)
                {
                    m_strMsg = "App: " + strAppName + " started";
                    objMsg.writeMessageToFile(m_strMsg, "Run App", true);
                }
                else
                {
                    m_strMsg = "Failed to Start App: " + strAppName;
                    objMsg.writeMessageToFile(m_strMsg, "Run App", true);
                }
 
                System.IO.StreamWriter myStreamWriter = pr.StandardInput;
                System.IO.StreamReader myOutputReader= pr.StandardOutput;
                System.IO.StreamReader myErrorReader = pr.StandardError;
                // Closing standard input at once lets a child that reads input see end of stream
                // instead of waiting for data that never comes.
                myStreamWriter.Close();
                
                // Redirected output and error are drained to the end, so a child that fills a pipe
                // buffer is not left blocked.
                System.Threading.Thread errThread = new System.Threading.Thread(() => myErrorReader.ReadToEnd());
                errThread.IsBackground = true;
                errThread.Start();
                // Each ReadToEnd blocks until its pipe closes, so the two pipes need separate
                // threads; joining the error thread before WaitForExit ensures the error text has
                // been fully consumed.
                myOutputReader.ReadToEnd();
                errThread.Join();
                pr.WaitForExit();
                if (pr.ExitCode == 0)
                {
                    m_strMsg = "App: " + strAppName + " Process successfully completed" ;
                    objMsg.writeMessageToFile(m_strMsg, "Run App", true);
                    return true;
                }
                else
                {
                    m_strMsg = "App: " + strAppName + " Process completed" ;
                    m_strMsg = m_strMsg + " with ECode: " + pr.ExitCode;
                    objMsg.writeMessageToFile(m_strMsg, "Run App", true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user rather than only logged, and the method still
                // returns false.
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":CA", true, true);
                return false;
            }
            finally
            {
                if (pr != null)
                {
                    pr.Close();
                    pr.Dispose();
                }
            }
        }
    }

    public class clsCultural
    {
        const string MSG_TITLE = "C_Cultural";

        protected string m_strMsg;
        protected clsMessaging objMisc;

        public clsCultural()
        {
            objMisc = new clsMessaging();
        }

        #region Conversion Methods
        /// <summary>
        /// Formats with '.' as decimal and ',' as group separator, so 1234.5 becomes "1234.5" even
        /// where the current culture uses a decimal comma. Convert.ToString applies the general
        /// format, which writes no group separators. On an exception the message is displayed and
        /// "" is returned.
        /// </summary>
        public string Convert_DoubleToString(double dblValue)
        //      * * * * * * * * * * * * * * * * *
        {
            string strResult = "";
            try
            {
                NumberFormatInfo provider = new NumberFormatInfo();
                provider.NumberDecimalSeparator = ".";
                provider.NumberGroupSeparator = ",";
                provider.CurrencyDecimalSeparator = ".";
                provider.CurrencyGroupSeparator = ",";
                strResult = System.Convert.ToString(dblValue, provider);
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, MSG_TITLE + ":Convert DTS", true, true);
            }
            return strResult;
        }
        
        /// <summary>
        /// Parses with '.' as decimal and ',' as group separator regardless of culture: "1,234.5"
        /// gives 1234.5. "1234,5" gives 12345, because the comma is taken as a group separator. A
        /// null string yields 0, and unparsable text displays the error and returns 0.
        /// </summary>
        public double Convert_StringToDouble(string strValue)
        //      * * * * * * * * * * * * * * * * * * * * * * * 
        {
            double dblValue = 0.00;
            string strLang = "unknown";

            try
            {

                // The culture name is captured only for the text kept in m_strMsg when parsing
                // fails.
                strLang = CultureInfo.CurrentCulture.Name;

                NumberFormatInfo provider = new NumberFormatInfo();
                provider.NumberDecimalSeparator = ".";
                provider.NumberGroupSeparator = ",";
                provider.CurrencyDecimalSeparator = ".";
                provider.CurrencyGroupSeparator = ",";

                dblValue = System.Convert.ToDouble(strValue, provider);
            }
            catch (Exception e)
            {
                m_strMsg = e.Message + "\nCurrent Language set to " + strLang;
                objMisc.displayMessage(e.Message, MSG_TITLE + ":Convert STD", true, true);
            }
            return dblValue;
        }


        #endregion //  END  Conversion Methods
    }
}
