/*
 * Static helpers that read and write string values under per-product registry keys. The key is
 * chosen by an application name compared in upper case, so "qg" and "QG" pick the same branch.
 * ReadRegistry looks in up to three places in a fixed order and keeps the first non-empty value,
 * WriteRegistry stores a QG value in LocalMachine and then CurrentUser, and GetRegistryValue
 * searches installer entries for one executable. An application name with no case returns an empty
 * string or false. Errors are caught and shown in a message box instead of reaching the caller.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Zenvono.QG
{
    public class clsRegistry
    {
        const string CLASS_TITLE = "Reg";

        public clsRegistry()
        {
        }

        /// <summary>
        /// Walks every subkey of the CurrentUser installer assemblies key and returns the full
        /// name, hive prefix included, of the last one whose name ends in RENOWARE.EXE in any
        /// letter case; with no match the result is an empty string. If that key cannot be opened,
        /// rk is null, the loop throws, and the catch shows the message and returns an empty
        /// string.
        /// </summary>
        public static string GetRegistryValue(string appName)
        {
            string strValue = "";

            try
            {
                switch (appName.ToUpper())
                {
                    case "ISP":
                        RegistryKey rk;

                        rk = Registry.CurrentUser;
                        // The key is opened for writing although only subkey names are read, so a
                        // user without write access to it ends up in the catch.
                        rk = rk.OpenSubKey(@"SOFTWARE\Microsoft\Installer\Assemblies", true);
                        foreach (string SubKeyName in rk.GetSubKeyNames())
                        {
                            RegistryKey SubKey = rk.OpenSubKey(SubKeyName);
                            if (SubKey.Name.ToUpper().EndsWith("RENOWARE.EXE"))
                            {
                                strValue = SubKey.Name;
                            }
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                string str = exc.Message + "\n(error on App Key: " + appName + ")";
                MessageBox.Show(exc.Message, CLASS_TITLE + ":GRV", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return strValue;
        }

        /// <summary>
        /// Returns the string stored under keyName for the given application, or an empty string
        /// when no key or value is found. For most names the order is CurrentUser, then the
        /// Wow6432Node path under CurrentUser, then LocalMachine. A later place is read only while
        /// the value is still empty, so an empty value in CurrentUser does not hide a filled one
        /// further down.
        /// </summary>
        public static string ReadRegistry(string appName, string keyName)
        {
            string strValue = "";
            RegistryKey rk = null;
            
            try
            {
                switch (appName.ToUpper())
                {
                    case "ISP":
                        // ISP reads only LocalMachine, with no fallback.
                        rk = Registry.LocalMachine.OpenSubKey(@"Software\RenoWare", false);
                        if (rk != null)
                        {
                            // GetValue gives null for a missing value; the cast keeps it as null
                            // and the check below turns it into an empty string. A value stored as
                            // a non-string type, such as a DWORD, makes the cast throw, and the
                            // catch then shows the error.
                            strValue = (string)rk.GetValue(keyName);
                            if (String.IsNullOrEmpty(strValue))
                            {
                                strValue = "";
                            }
                        }
                        break;
                    case "DESIGN TOOLS":
                        rk = Registry.CurrentUser.OpenSubKey(@"Software\Zenvono\Design Tools", false);
                        if (rk != null)
                        {
                            strValue = (string)rk.GetValue(keyName);
                            if (String.IsNullOrEmpty(strValue))
                            {
                                strValue = "";
                            }
                        }
                        // See if its an old style install 
                        if (String.IsNullOrEmpty(strValue))
                        {
                            rk = Registry.CurrentUser.OpenSubKey(@"Software\Wow6432Node\Zenvono\Design Tools", false);   // see if its a Wow6432 install
                            if (rk != null)
                            {
                                strValue = (string)rk.GetValue(keyName);
                                if (String.IsNullOrEmpty(strValue))
                                {
                                    strValue = "";
                                }
                            }
                        }
                        // Example: with no CurrentUser key and a filled value under LocalMachine,
                        // both earlier steps leave an empty string and this step supplies the
                        // LocalMachine value.
                        if (String.IsNullOrEmpty(strValue))
                        {
                            rk = Registry.LocalMachine.OpenSubKey(@"Software\Zenvono\Design Tools", false);
                            if (rk != null)
                            {
                                strValue = (string)rk.GetValue(keyName);
                                if (String.IsNullOrEmpty(strValue))
                                {
                                    strValue = "";
                                }
                            }
                        }
                        break;
                    // LUXUPDATER and OSE follow the same three-step order as DESIGN TOOLS, each
                    // under its own product subkey.
                    case "LUXUPDATER":
                        rk = Registry.CurrentUser.OpenSubKey(@"Software\Zenvono\LuxUpdater", false);
                        if (rk != null)
                        {
                            strValue = (string)rk.GetValue(keyName);
                            if (String.IsNullOrEmpty(strValue))
                            {
                                strValue = "";
                            }
                        }
                        // See if its an old style install 
                        if (String.IsNullOrEmpty(strValue))
                        {
                            rk = Registry.CurrentUser.OpenSubKey(@"Software\Wow6432Node\Zenvono\LuxUpdater", false);   // see if its a Wow6432 install
                            if (rk != null)
                            {
                                strValue = (string)rk.GetValue(keyName);
                                if (String.IsNullOrEmpty(strValue))
                                {
                                    strValue = "";
                                }
                            }
                        }
                        if (String.IsNullOrEmpty(strValue)) 
                        {
                            rk = Registry.LocalMachine.OpenSubKey(@"Software\Zenvono\LuxUpdater", false);
                            if (rk != null)
                            {
                                strValue = (string)rk.GetValue(keyName);
                                if (String.IsNullOrEmpty(strValue))
                                {
                                    strValue = "";
                                }
                            }
                        }
                        break;
                    case "OSE":
                        rk = Registry.CurrentUser.OpenSubKey(@"Software\Zenvono\OSE", false);
                        if (rk != null)
                        {
                            strValue = (string)rk.GetValue(keyName);
                            if (String.IsNullOrEmpty(strValue))
                            {
                                strValue = "";
                            }
                        }
                        // See if its an old style install 
                        if (String.IsNullOrEmpty(strValue)) 
                        {
                            rk = Registry.CurrentUser.OpenSubKey(@"Software\Wow6432Node\Zenvono\OSE", false);   // see if its a Wow6432 install
                            if (rk != null)
                            {
                                strValue = (string)rk.GetValue(keyName);
                                if (String.IsNullOrEmpty(strValue))
                                {
                                    strValue = "";
                                }
                            }
                        }
                        if (String.IsNullOrEmpty(strValue)) 
                        {
                            rk = Registry.LocalMachine.OpenSubKey(@"Software\Zenvono\OSE", false);
                            if (rk != null)
                            {
                                strValue = (string)rk.GetValue(keyName);
                                if (String.IsNullOrEmpty(strValue))
                                {
                                    strValue = "";
                                }
                            }
                        }
                        break;
                    case "ENVISIONEER":
                        // This tests only that the key exists and returns "KEY FOUND" if it does;
                        // keyName is ignored here. CurrentUser is checked first, then LocalMachine.
                        rk = Registry.CurrentUser.OpenSubKey(@"Software\CADSOFT", false);
                        if (rk != null)
                        {
                            strValue = "KEY FOUND";
                        }
                        else 
                        {
                            rk = Registry.LocalMachine.OpenSubKey(@"Software\CADSOFT", false);
                            if (rk != null)
                            {
                                strValue = "KEY FOUND";
                            }
                        }
                        break;
                    // QG is also written by WriteRegistry, and since this read starts with
                    // CurrentUser, a value saved there is the one found first.
                    case "QG":
                        rk = Registry.CurrentUser.OpenSubKey(@"Software\Zenvono\QG", false);
                        if (rk != null)
                        {
                            strValue = (string)rk.GetValue(keyName);
                            if (String.IsNullOrEmpty(strValue))
                            {
                                strValue = "";
                            }
                        }
                        // See if its an old style install 
                        if (String.IsNullOrEmpty(strValue))
                        {
                            rk = Registry.CurrentUser.OpenSubKey(@"Software\Wow6432Node\Zenvono\QG", false);   // see if its a Wow6432 install
                            if (rk != null)
                            {
                                strValue = (string)rk.GetValue(keyName);
                                if (String.IsNullOrEmpty(strValue))
                                {
                                    strValue = "";
                                }
                            }
                        }
                        if (String.IsNullOrEmpty(strValue))
                        {
                            rk = Registry.LocalMachine.OpenSubKey(@"Software\Zenvono\QG", false);
                            if (rk != null)
                            {
                                strValue = (string)rk.GetValue(keyName);
                                if (String.IsNullOrEmpty(strValue))
                                {
                                    strValue = "";
                                }
                            }
                        }
                        break;
                }

            }
            catch(Exception exc)
            {
                string str = exc.Message + "\n(error on App Key: " + appName + ":" + keyName + ")";
                // Only the exception text is shown, and the caller gets the value gathered before
                // the failure.
                MessageBox.Show(exc.Message, CLASS_TITLE + ":W", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return strValue;
        }

        /// <summary>
        /// Writes strRegValue as a string under strKeyName for QG only, first to LocalMachine and
        /// then to CurrentUser, and returns true only when the CurrentUser write succeeds; the
        /// LocalMachine outcome does not change the result. No key is created: a missing key makes
        /// OpenSubKey return null and that write is skipped.
        /// </summary>
        public static bool WriteRegistry(string appName, string strKeyName, string strRegValue)
        {
            bool r = false;
            
            // strMode records which hive is being written, so the catch can tell a LocalMachine
            // failure from a CurrentUser one.
            string strMode = "LocalMachine";
            RegistryKey rk = null;
            string strMsg;

            try
            {
                switch (appName.ToUpper())
                {
                    case "QG":
                        // The Wow6432Node path under Zenvono is tried first, and the plain
                        // Zenvono\QG path only when that key is absent, so at most one
                        // LocalMachine key is written.
                        rk = Registry.LocalMachine.OpenSubKey(@"Software\Zenvono\Wow6432Node\QG", true);
                        if (rk != null)
                        {
                            rk.SetValue(strKeyName, strRegValue);
                        }
                        else
                        {
                            rk = Registry.LocalMachine.OpenSubKey(@"Software\Zenvono\QG", true);
                            if (rk != null)
                            {
                                rk.SetValue(strKeyName, strRegValue);
                            }
                        }

                        // Reaching this line means the LocalMachine step did not throw. An
                        // exception there, such as a permission failure, skips the CurrentUser
                        // write and leaves the result false.
                        strMode = "CurrentUser";
                        rk = Registry.CurrentUser.OpenSubKey(@"Software\Zenvono\QG", true);
                        if (rk != null)
                        {
                            rk.SetValue(strKeyName, strRegValue);
                            r = true;
                        }
                        else
                        {
                            r = false;
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                strMsg = "";
                // A failure while strMode is still LocalMachine gets the longer message asking the
                // user to restart with administrator rights. r is false when either branch runs.
                if (strMode == "LocalMachine")
                {
                    strMsg = exc.Message + "\nError Updating Key !" +
                                           "\nUnable to change Key value due to Permission Restrictions." +
                                           "\nClose Program, re-Start by selecting 'Run as Administrator' then try again.";
                    MessageBox.Show(strMsg, CLASS_TITLE + ":W", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else 
                {
                    strMsg = exc.Message + "\nError Updating Key !";
                    MessageBox.Show(strMsg, CLASS_TITLE + ":W", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return r;
        }

    } // end public class
} // end namespace
