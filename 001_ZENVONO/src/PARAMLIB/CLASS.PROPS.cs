/*
 * Keeps application-wide settings in static properties: product and company names, APP_REG_PATH,
 * the config and schema file paths, the loaded config XmlDocument and a temp folder. Several
 * getters substitute a default when the backing value is empty or null, and some cache that
 * default for later reads. ConfigData is the only instance property. It lazily assembles a DataSet
 * of three tables (application, DTOOLS and estimating settings) from name-to-type hashtables
 * handed to clsDataLayer.SetupTable.
 */
using System;
using System.Collections;
using System.Data;
using System.Xml;
using ZENVONO.DATALIB;
using ZENVONO.ERRORLIB;
using ZENVONO.CONFIGLIB;
using System.Windows.Forms;
using ZENVONO.PARAMLIB;



namespace ZENVONO.PARAMLIB
{
    public class PROPS
    {

        #region Class Member Variables
        /// <summary>
        /// These three name fields start non-empty, so the fallbacks in their getters run only
        /// after a caller assigns an empty string.
        /// </summary>
        static string m_strAPP_NAME = "Luxpediter";
        static string m_strAPP_REG_PATH = "Zenvono\\Luxpediter";
        static string m_strCOMPANY_NAME = "Zenvono";
        static string m_strLocalTempDirectory = "C:\\" ;

        static XmlDocument m_objXMLConfigDocument;
        static string _XmlConfigPath;
        static string _XmlConfigSchemaPath;
        #endregion

        #region Class Properties
        public static string APP_NAME
        {
            get
            {
                // Only an empty string triggers the fallback; a null assigned through the setter
                // is returned as null.
                if (m_strAPP_NAME == "")
                {
                    m_strAPP_NAME = Application.ProductName;
                }
                return m_strAPP_NAME;
            }
            set { m_strAPP_NAME = value; }
        }

        public static string APP_REG_PATH
        {
            get
            {
                // An empty value is rebuilt from APP_NAME, e.g. \Zenvono\Luxpediter when APP_NAME
                // is "Luxpediter".
                if (m_strAPP_REG_PATH == "")
                {
                    m_strAPP_REG_PATH = "\\Zenvono\\" + APP_NAME;
                }
                return m_strAPP_REG_PATH;
            }
            set { m_strAPP_REG_PATH = value; }
        }

        public static string COMPANY_NAME
        {
            get
            {
                if (m_strCOMPANY_NAME == "")
                {
                    // Assigning "" restores the fixed company name on the next read.
                    m_strCOMPANY_NAME = "Zenvono";
                }
                return m_strCOMPANY_NAME;
            }
            set { m_strCOMPANY_NAME = value; }
        }

        /// <summary>
        /// A plain holder with no default. It stays null until something assigns it, as
        /// clsConfigHandler.LoadConfig does after a successful load.
        /// </summary>
        public static XmlDocument XMLConfigDocument
        {
            get { return m_objXMLConfigDocument; }
            set { m_objXMLConfigDocument = value; }
        }

        public static string XmlConfigPath
        {
            get
            {
                // A null value, whether initial or set later, is replaced with
                // StartupPath\Config\LuxpediterConfig.xml and cached; an empty string is kept as
                // is.
                if (_XmlConfigPath == null) { _XmlConfigPath = Application.StartupPath + "\\Config\\LuxpediterConfig.xml"; }
                return _XmlConfigPath;
            }
            set { _XmlConfigPath = value; }
        }

        public static string XmlConfigSchemaPath
        {
            get
            {
                // Follows the same rule as XmlConfigPath, pointing at the .xsd beside the config
                // file.
                if (_XmlConfigSchemaPath == null) { _XmlConfigSchemaPath = Application.StartupPath + "\\Config\\LuxpediterConfig.xsd"; }
                return _XmlConfigSchemaPath;
            }
            set { _XmlConfigSchemaPath = value; }
        }

        /// <summary>
        /// An instance field, unlike the static members, so each PROPS object builds and caches its
        /// own configuration DataSet.
        /// </summary>
        private DataSet dtConfigDataSet;
        public DataSet ConfigData
        {
            get
            {
                // Built on the first read; assigning null through the setter makes the next read
                // build it again.
                if (dtConfigDataSet == null)
                {

                    clsDataLayer data = new clsDataLayer();
                     // Each helper maps a column name to its type for clsDataLayer.SetupTable.
                     // Hashtable.Add throws ArgumentException on a repeated key, so a name may
                     // appear once per helper; MONITOR_SUBDIRECTORIES_FOR_CHANGES can appear in
                     // two helpers because they are separate tables.
                     Hashtable helper = new Hashtable();
                    helper.Add("APP_NAME", typeof(string));
                    helper.Add("APP_QG_EXE_PATH", typeof(string));
                    helper.Add("APP_TASK_RUN_TOGGLE", typeof(string));
                    helper.Add("DEBUG_MODE", typeof(Boolean));
                    helper.Add("APP_DELETE_QG_FILES", typeof(Boolean));
                    helper.Add("FRIENDLY_DOWNLOAD_MESSAGE", typeof(string));
                    helper.Add("LUXPEDITER_FILE_FILTER", typeof(string));
                    helper.Add("XML_CONFIG_PATH", typeof(string));
                    helper.Add("XML_CONFIG_SCHEMA_PATH", typeof(string));
                    helper.Add("QG_EXPORT_FOLDER", typeof(string));
                    helper.Add("QG_FROM_POS_FOLDER", typeof(string));
                    
                    DataTable dtApplicationTable = data.SetupTable(helper, "APPLICATION_TABLE");

                    Hashtable DTOOLStableHelper = new Hashtable();
                    DTOOLStableHelper.Add("DTOOLS_EXPORT_FOLDER", typeof(string));
                    DTOOLStableHelper.Add("DTOOLS_FILE_FILTER", typeof(string));
                    DTOOLStableHelper.Add("DTOOLS_IMPORT_FOLDER", typeof(string));
                    DTOOLStableHelper.Add("MONITOR_SUBDIRECTORIES_FOR_CHANGES", typeof(bool));

                    DataTable DTOOLStable = data.SetupTable(DTOOLStableHelper, "DTOOLS_TABLE");

                    Hashtable EstimatingTableHelper = new Hashtable();
                    
                    EstimatingTableHelper.Add("APP_DELETE_EST_FILES", typeof(bool));
                    EstimatingTableHelper.Add("ESTIMATING_EXPORT_FOLDER", typeof(string));
                    EstimatingTableHelper.Add("ESTIMATING_FILE_FILTER", typeof(string));
                    EstimatingTableHelper.Add("ESTIMATING_IMPORT_FOLDER", typeof(string));
                    EstimatingTableHelper.Add("MONITOR_SUBDIRECTORIES_FOR_CHANGES", typeof(bool));
                    EstimatingTableHelper.Add("NET_LOGIN_PWD", typeof(string));
                    EstimatingTableHelper.Add("NET_LOGIN_UID", typeof(string));
                    EstimatingTableHelper.Add("POS_DOWNLOAD_FOLDER", typeof(string));
                    EstimatingTableHelper.Add("POS_NAME", typeof(string));
                    EstimatingTableHelper.Add("POS_PRICE_UPDATE_FILENAME", typeof(string));
                    EstimatingTableHelper.Add("POS_SERVER_IP", typeof(string));
                    EstimatingTableHelper.Add("POS_SERVER_PORT", typeof(int));
                    EstimatingTableHelper.Add("POS_UPLOAD_FOLDER", typeof(string));
                    EstimatingTableHelper.Add("PUBLISHERTYPE", typeof(string));
                    EstimatingTableHelper.Add("RESPOND_TO_FILE_CHANGED_EVENT", typeof(bool));

                    DataTable EstimatingTable = data.SetupTable(EstimatingTableHelper,"ESTIMATING_TABLE");


                    // The name DATAPRIME becomes the root element when this DataSet is written as
                    // XML.
                    dtConfigDataSet = new DataSet("DATAPRIME");
                    dtConfigDataSet.Tables.Add(dtApplicationTable);
                    dtConfigDataSet.Tables.Add(DTOOLStable);
                    dtConfigDataSet.Tables.Add(EstimatingTable);

                }
                return dtConfigDataSet;


            }
            set
            {
                dtConfigDataSet = value;
            }
        }

        public static string LocalTempDirectory
        {
            get
            {
                //Set up a temp directory for LuxpediterCC
                string TempDir = System.Windows.Forms.Application.StartupPath + @"\Temp";

                if (!System.IO.Directory.Exists(TempDir))
                {
                    // If creation fails, a message box names the folder and the path is still
                    // returned, so callers can receive a folder that does not exist.
                    try
                    {
                        // CreateDirectory also creates any missing parent folders.
                        System.IO.Directory.CreateDirectory(TempDir);
                    }
                    catch (Exception) {MessageBox.Show("Unable to create Temp directory at:" + TempDir);}

                }

                m_strLocalTempDirectory = TempDir;

                return m_strLocalTempDirectory;
                          
            }
            set { m_strLocalTempDirectory = value; }
        }
        #endregion
    }

}
