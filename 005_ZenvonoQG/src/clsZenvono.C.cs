/*
 * Reports fixed settings for this build: a version prefix, a directive string, a table of which
 * file operations are allowed, and whether a third-party app looks installed. Validate3rdPartyApp
 * tries three sources in turn and stops at the first hit: the installed-app count from clsGlobal,
 * then two registry lookups through Misc.readRegistry. Each routine reports an exception through
 * objMisc.displayMessage, tagged with MSG_TITLE plus a short routine code. After an exception,
 * each routine returns its starting value, either an empty string or false.
 */
using System;
using System.Data;

namespace Zenvono.QG
{
    public class clsVersion
    {
        #region Class variables & properties
        private const string MSG_TITLE = "C_Version";

        protected Misc objMisc;

        public DataSet objData;
        #endregion

        #region Constructor & Destructor
        public clsVersion()
        {
            objData = new DataSet();
            objMisc = new Misc();
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Runs the full check again on every read; nothing is cached.
        /// </summary>
        public bool Zenvono3rdPartyAppExistsYN
        {
            get { return Validate3rdPartyApp(); }
        }

        public string DisplayCompilerVersion
        {
            get { return DisplayVersion(); }
        }

        public string CompilerVersion
        {
            get { return ReturnCompilerDirective(); }
        }
        #endregion

        #region Class routines
        private string DisplayVersion()
        {
            string strRtn = "";

            try
            {
                strRtn = "ZenvonoPartner_";
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, MSG_TITLE + ":DV", true, true);
            }

            return strRtn;
        }

        private string ReturnCompilerDirective()
        {
           string strRtn = "";

            try
            {
                strRtn = "DTF";
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, MSG_TITLE + ":RCD", true, true);
            }

            return strRtn;
        }

        private bool Validate3rdPartyApp()
        {
            int i3PAO_Count = 0;
            string strAppPath = "";

            try
            {
                clsGlobal objGlobal = new clsGlobal();

                // A count above zero is enough; the registry is not read in that case.
                i3PAO_Count = objGlobal.iDToolsInstalledAppCount;

                if (i3PAO_Count > 0)
                {
                    return true;
                }

                strAppPath = objMisc.readRegistry("OSE","AppPath");

                if (strAppPath.Length > 0)
                {
                    return true;
                }

                // Reached only when the first registry value is empty.
                strAppPath = objMisc.readRegistry("ENVISIONEER", "");

                if (strAppPath.Length > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, MSG_TITLE + ":V3PA", true, true);
                return false;
            }
        }

        /// <summary>
        /// Matching ignores case because of ToUpper, so "save" and "SAVE" both return true. Any
        /// name not in the switch returns false. A null name throws inside the try, shows a message
        /// and also returns false.
        /// </summary>
        public bool ALLOW_OPERATION_YN(string strOperation)
        {            
            bool bRtn = false;

            try
            {
                switch (strOperation.ToUpper())
                {
                    case "NEW":
                        bRtn = true;
                        break;
                    case "OPEN":
                        bRtn = true;
                        break;
                    case "SAVE":
                        bRtn = true;
                        break;
                    // Plain IMPORT is refused while IMPORT_FILTER and PRODUCT_IMPORT are allowed.
                    case "IMPORT":
                        bRtn = false;
                        break;
                    case "IMPORT_FILTER":
                        bRtn = true;
                        break;
                    case "EXPORT":
                        bRtn = true;
                        break;
                    case "PRODUCT_EXPORT":
                        bRtn = true;
                        break;
                    case "PRODUCT_IMPORT":
                        bRtn = true;
                        break;
                }
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, MSG_TITLE + ":AO", true, true);
            }

            return bRtn;
        }
        #endregion
    }
}
