/*
 * Builds the path of the Luxpediter config file under the startup folder, loads that file into an
 * XmlDocument and publishes the document through the static PROPS.XMLConfigDocument for other code
 * to read.
 */
using System;
using ZENVONO.PARAMLIB;
using System.Xml;
using System.Windows.Forms;

namespace ZENVONO.CONFIGLIB
{
    public class clsConfigHandler
    {

        string _appSettings;

        #region Constructors
        public clsConfigHandler()
        {
        } 
        #endregion

        public string GetServiceConfigPath
        {
            get
            {
                // Built on the first read and cached in the field for later reads.
                if (_appSettings == null) { _appSettings = System.Windows.Forms.Application.StartupPath + "\\Config\\LuxpediterConfig.xml"; }
                
                return _appSettings; }
           
        }

        public string GetLuxMonPath() 
        {
           // get the luxmon exe path
            return Application.StartupPath  + "\\LuxpediterMonitor.exe";
        
        }

        public void LoadConfig()
        {
            try
            {
                string sPath = GetServiceConfigPath;

                XmlDocument docXML = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the file are not
                // fetched while loading.
                docXML.XmlResolver = null;
                docXML.Load(Application.StartupPath + "\\Config\\LuxpediterConfig.xml");

                // Reached only if Load succeeds; on any failure the exception goes to
                // clsErrorHandler.AddErrorItem and the previously published document stays in
                // place.
                ZENVONO.PARAMLIB.PROPS.XMLConfigDocument = docXML;
                
            }
            catch (Exception ex) { clsErrorHandler.AddErrorItem(ex); }
        }
    }
}
