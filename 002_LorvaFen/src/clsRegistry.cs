/*
 * Reads one named string value for a known companion application from the registry. readRegistry
 * maps the app name to a subkey and tries three places in a fixed order: the current-user key, the
 * current-user Wow6432Node key, and then the local-machine key. It stops at the first non-empty
 * value, and a missing key or value just moves the search on to the next place. The result is
 * never null: it is an empty string when nothing is found, when the app name is unknown, or when
 * an exception was caught and shown through clsMessaging.
 */
using System;

using Microsoft.Win32;

namespace LorvaFen
{
    /// <summary>
    /// Reads string settings for the companion applications from the registry. Only the names
    /// LUXUPDATER, MILAFEN, OSE, QG and DESIGNTOOLS are recognised, case-insensitively; any other name
    /// returns an empty string.
    /// </summary>
    public class clsRegistry
    {
        private const string CLASS_TITLE = "C_Registry";
        /// <summary>
        /// Used only to display exceptions caught in readRegistry.
        /// </summary>
        protected clsMessaging objMsg;

        public clsRegistry()
        {
            this.objMsg = new clsMessaging();
        }

        /// <summary>
        /// appName chooses the subkey, and keyName is the value name read inside it. A null appName
        /// throws at ToUpper and is caught, so the method returns an empty string.
        /// </summary>
        public string readRegistry(string appName, string keyName)
        {
            string returnValue = "";
            // Reused for each of the up to three lookups in a case; each OpenSubKey call replaces
            // it.
            RegistryKey objRegistry = null;

            try
            {
                switch (appName.ToUpper())
                {
                    case "LUXUPDATER":
                        // First attempt: the per-user key, opened read-only. A null result means
                        // the key is absent, and the next place is tried.
                        objRegistry = Registry.CurrentUser.OpenSubKey("Software\\Zenvono\\LuxUpdater", false);

                        if (objRegistry != null)
                        {
                            // The cast throws for a non-string value such as a DWORD. That jumps
                            // to the catch and skips the remaining places.
                            returnValue = (string)objRegistry.GetValue(keyName);
                            if (String.IsNullOrEmpty(returnValue))
                            {
                                // A missing value gives null from GetValue; normalising it to
                                // empty keeps the later checks and the return value non-null.
                                returnValue = "";
                            }
                        }

                        // Check for Registry Key on a 64-bit OS
                        if (String.IsNullOrEmpty(returnValue))
                        {
                            // Tried only when the per-user lookup found nothing or an empty
                            // string.
                            objRegistry = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Zenvono\\LuxUpdater", false);

                            if (objRegistry != null)
                            {
                                returnValue = (string)objRegistry.GetValue(keyName);
                                if (String.IsNullOrEmpty(returnValue))
                                {
                                    returnValue = "";
                                }
                            }
                        }

                        if (String.IsNullOrEmpty(returnValue))
                        {
                            // Last place tried: the machine-wide key. If it is absent too, the
                            // empty string is returned.
                            objRegistry = Registry.LocalMachine.OpenSubKey("Software\\Zenvono\\LuxUpdater", false);

                            if (objRegistry != null)
                            {
                                returnValue = (string)objRegistry.GetValue(keyName);
                                if (String.IsNullOrEmpty(returnValue))
                                {
                                    returnValue = "";
                                }
                            }
                        }

                        break;

                    // Same three-step order as the case above, using this application's own subkey
                    // name.
                    case "MILAFEN":

                        objRegistry = Registry.CurrentUser.OpenSubKey("Software\\Zenvono\\MilaFen", false);

                        if (objRegistry != null)
                        {
                            returnValue = (string)objRegistry.GetValue(keyName);
                            if (String.IsNullOrEmpty(returnValue))
                            {
                                returnValue = "";
                            }
                        }

                        // Check for Registry Key on a 64-bit OS
                        if (String.IsNullOrEmpty(returnValue))
                        {
                            objRegistry = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Zenvono\\MilaFen", false);

                            if (objRegistry != null)
                            {
                                returnValue = (string)objRegistry.GetValue(keyName);
                                if (String.IsNullOrEmpty(returnValue))
                                {
                                    returnValue = "";
                                }
                            }
                        }

                        if (String.IsNullOrEmpty(returnValue))
                        {
                            objRegistry = Registry.LocalMachine.OpenSubKey("Software\\Zenvono\\MilaFen", false);

                            if (objRegistry != null)
                            {
                                returnValue = (string)objRegistry.GetValue(keyName);
                                if (String.IsNullOrEmpty(returnValue))
                                {
                                    returnValue = "";
                                }
                            }
                        }

                        break;

                    // Same three-step order; VALIDATE in clsDB reads dbPath through this case.
                    case "OSE":

                        objRegistry = Registry.CurrentUser.OpenSubKey("Software\\Zenvono\\OSE", false);

                        if (objRegistry != null)
                        {
                            returnValue = (string)objRegistry.GetValue(keyName);
                            if (String.IsNullOrEmpty(returnValue))
                            {
                                returnValue = "";
                            }
                        }

                        // Check for Registry Key on a 64-bit OS
                        if (String.IsNullOrEmpty(returnValue))
                        {
                            objRegistry = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Zenvono\\OSE", false);

                            if (objRegistry != null)
                            {
                                returnValue = (string)objRegistry.GetValue(keyName);
                                if (String.IsNullOrEmpty(returnValue))
                                {
                                    returnValue = "";
                                }
                            }
                        }

                        if (String.IsNullOrEmpty(returnValue))
                        {
                            objRegistry = Registry.LocalMachine.OpenSubKey("Software\\Zenvono\\OSE", false);

                            if (objRegistry != null)
                            {
                                returnValue = (string)objRegistry.GetValue(keyName);
                                if (String.IsNullOrEmpty(returnValue))
                                {
                                    returnValue = "";
                                }
                            }
                        }

                        break;

                    // Same three-step order; VALIDATE reads dbName, SQL_dbName and DataPath
                    // through this case.
                    case "QG":

                        objRegistry = Registry.CurrentUser.OpenSubKey("Software\\Zenvono\\QG", false);

                        if (objRegistry != null)
                        {
                            returnValue = (string)objRegistry.GetValue(keyName);
                            if (String.IsNullOrEmpty(returnValue))
                            {
                                returnValue = "";
                            }
                        }

                        // Check for Registry Key on a 64-bit OS
                        if (String.IsNullOrEmpty(returnValue))
                        {
                            objRegistry = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Zenvono\\QG", false);

                            if (objRegistry != null)
                            {
                                returnValue = (string)objRegistry.GetValue(keyName);
                                if (String.IsNullOrEmpty(returnValue))
                                {
                                    returnValue = "";
                                }
                            }
                        }

                        if (String.IsNullOrEmpty(returnValue))
                        {
                            objRegistry = Registry.LocalMachine.OpenSubKey("Software\\Zenvono\\QG", false);

                            if (objRegistry != null)
                            {
                                returnValue = (string)objRegistry.GetValue(keyName);
                                if (String.IsNullOrEmpty(returnValue))
                                {
                                    returnValue = "";
                                }
                            }
                        }

                        break;

                    case "DESIGNTOOLS":

                        // The subkey name contains a space, unlike the upper-cased name
                        // "DESIGNTOOLS" that selects this case.
                        objRegistry = Registry.CurrentUser.OpenSubKey("Software\\Zenvono\\Design Tools", false);

                        if (objRegistry != null)
                        {
                            returnValue = (string)objRegistry.GetValue(keyName);
                            if (String.IsNullOrEmpty(returnValue))
                            {
                                returnValue = "";
                            }
                        }

                        // Check for Registry Key on a 64-bit OS
                        if (String.IsNullOrEmpty(returnValue))
                        {
                            objRegistry = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Zenvono\\Design Tools", false);

                            if (objRegistry != null)
                            {
                                returnValue = (string)objRegistry.GetValue(keyName);
                                if (String.IsNullOrEmpty(returnValue))
                                {
                                    returnValue = "";
                                }
                            }
                        }

                        if (String.IsNullOrEmpty(returnValue))
                        {
                            objRegistry = Registry.LocalMachine.OpenSubKey("Software\\Zenvono\\Design Tools", false);

                            if (objRegistry != null)
                            {
                                returnValue = (string)objRegistry.GetValue(keyName);
                                if (String.IsNullOrEmpty(returnValue))
                                {
                                    returnValue = "";
                                }
                            }
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                // returnValue is assigned only after a cast succeeds, and later places are tried
                // only while it is empty, so after an exception the method returns an empty
                // string.
                this.objMsg.displayMessage(ex.Message, "C_Registry:Read", true, true);
            }

            // An unknown appName matches no case and returns the initial empty string without
            // touching the registry.
            return returnValue;
        }
    }
}
