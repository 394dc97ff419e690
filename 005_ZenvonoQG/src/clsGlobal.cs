/*
 * Collects installed tool folders from the Windows registry into a one-table DataSet and picks one
 * as the source application path. The constructor builds the three-column table tblDToolVersions
 * and then fills it. The first row can come from the master "DESIGN TOOLS" value read through
 * Misc. Further rows come from each child key under Software\Zenvono\DT_Rail and
 * Software\Zenvono\LX_Rail that has a non-empty DToolsDir value. GET_DTOOLS_PATH reads that table
 * and returns "" for no rows, the first row's path for one row or a non-prompting call, or the
 * user's choice from a selection dialog. Errors are shown through Misc.displayMessage instead of
 * being thrown to the caller.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;

namespace Zenvono.QG
{
    public class clsGlobal
    {
        /// <summary>
        /// Caption prefix for error messages; each catch block appends its own tag, such as ":GRSK"
        /// or ":GDTP", so the failing method can be told apart.
        /// </summary>
        private const string MSG_TITLE = "C_Version";

        protected string m_strSrcAppPath;           // Path to the DTools3 Application
        protected string m_strDToolsMaterialFolderPath;

        /// <summary>
        /// objMisc reads the master registry value and shows errors; objData holds the one table
        /// shared by the fill methods, GET_DTOOLS_PATH and the selection dialog.
        /// </summary>
        protected Misc objMisc;
        protected DataSet objData;

        /// <summary>
        /// The order matters: objMisc must exist before createDsTables, whose catch block uses it,
        /// and the table must exist before GetDToolRegistryPaths adds rows to it.
        /// </summary>
        public clsGlobal()
        {
            objData = new DataSet();
            objMisc = new Misc();

            // Create the DataTables that house the registry info and versioning info
            createDsTables();
            // Retrieve the registry Info from the Design Tools registry area and populate the datatable

            GetDToolRegistryPaths();
        }

        /*******************************************************************************************/
        /* PROPERTIES                                                                              */
        /*******************************************************************************************/
        public int iDToolsInstalledAppCount
        {
            // Number of entries found by the last registry fill; each row is one location with a
            // non-empty DToolsDir value.
            get
            {
                return objData.Tables["tblDToolVersions"].Rows.Count;
            }
        }
        public string strSrcAppPath
        {
            // Also written by GET_DTOOLS_PATH, which clears it at the start of each call and sets
            // it only when a non-empty path is chosen.
            get
            { 
                return m_strSrcAppPath; 
            }
            set
            {
                m_strSrcAppPath = value;
            }
        }
        public string strDToolsMaterialFolderPath
        {
            get { return m_strDToolsMaterialFolderPath; }
            set { m_strDToolsMaterialFolderPath = value; }
        }

        /*******************************************************************************************/
        /* HIDDEN METHODS                                                                          */
        /*******************************************************************************************/
        private void createDsTables()
        {
            try
            {
                // Create Instance of DataTable
                DataTable tbl = new DataTable("tblDToolVersions");
                // Columns are later read and written by position: 0 is ParentKey, 1 is SubKey and
                // 2 is DToolsPath, so adding columns must keep this order.
                DataColumn column;

                // Parent Key column
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "ParentKey";
                tbl.Columns.Add(column);

                // SubKey  column
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "SubKey";
                tbl.Columns.Add(column);

                // DTools Path  column
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "DToolsPath";
                tbl.Columns.Add(column);

                // Add table to objData DataSet
                objData.Tables.Add(tbl);
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":Create Tables", true, true);
            }
        }
        /// <summary>
        /// Rebuilds the table from the registry: first the master path, then one row per rail
        /// sub-key that holds a DToolsDir value.
        /// </summary>
        private void GetDToolRegistryPaths()
        {
            string strDtoolsDirValueName = "DToolsDir";
            string strParentKey = "";
            string strSubKey = "";
            string strDtoolsDirValue = "";
            string strTableName = "tblDToolVersions";
            RegistryKey regKey = null;

            try
            {
                // Clear out any rows currently in the table
                if (objData.Tables[strTableName] != null)
                {
                    // Clearing first means a repeated fill replaces the rows instead of adding
                    // duplicates.
                    objData.Tables[strTableName].Rows.Clear();
                }

                ///////////////////////////
                // Retrieve the master Design Tools Path
                strParentKey = "DESIGNTOOLS";
                // The master row gets ParentKey "DESIGNTOOLS" and an empty SubKey, which sets it
                // apart from the rail rows that carry a real key name.
                strSubKey = "";
                strDtoolsDirValue = objMisc.readRegistry("DESIGN TOOLS", strDtoolsDirValueName);
                if (strDtoolsDirValue.Length > 0)
                {
                    //Add a new row to the table
                    DataRow cRow = objData.Tables[strTableName].NewRow();
                    cRow[0] = strParentKey;
                    cRow[1] = strSubKey;
                    cRow[2] = strDtoolsDirValue;
                    objData.Tables[strTableName].Rows.Add(cRow);
                }

                // Retrieve the Rail Designer Reg Paths
                for (int i = 1; i < 3; i = i + 1)
                {
                    string[] strSubKeys;
                    switch (i)
                    {
                        case 1:
                            strParentKey = "DT_Rail";
                            break;
                        case 2:
                            strParentKey = "LX_Rail";
                            break;
                    }

                    // Retrieve the Rail Designer Design Tools Paths
                    strSubKeys = GetRegistrySubKeys(strParentKey);
                    
                    // GetRegistrySubKeys returns null when neither hive has the parent key, and an
                    // empty array when the key has no children, so both cases skip the loop.
                    if (strSubKeys!=null && strSubKeys.Length>0)
                    {
                        foreach (string cKey in strSubKeys)
                        {
                            if (cKey != null && cKey.Length > 0)
                            {
                                // The reset stops a path from the previous sub-key being reused
                                // when neither hive holds this one.
                                strDtoolsDirValue = "";
                                strSubKey = cKey;

                                // Retrieve the paths
                                regKey = Registry.LocalMachine.OpenSubKey(@"Software\Zenvono\" + strParentKey + "\\" + strSubKey, false);
                                if (regKey != null)
                                {
                                    // GetValue returns null when the value is missing, and the
                                    // check below allows for that; a value that is not a string
                                    // makes the cast throw, which ends the whole fill.
                                    strDtoolsDirValue = (string)regKey.GetValue(strDtoolsDirValueName);
                                }
                                else
                                {
                                    regKey = Registry.CurrentUser.OpenSubKey(@"Software\Zenvono\" + strParentKey + "\\" + strSubKey, false);
                                    if (regKey != null)
                                    {
                                        strDtoolsDirValue = (string)regKey.GetValue(strDtoolsDirValueName);
                                    }
                                }

                                // Add the path to the table if found
                                if (strDtoolsDirValue != null && strDtoolsDirValue.Length > 0)
                                {
                                    //Add a new row to the table
                                    DataRow cRow = objData.Tables[strTableName].NewRow();
                                    cRow[0] = strParentKey;
                                    cRow[1] = strSubKey;
                                    cRow[2] = strDtoolsDirValue;
                                    objData.Tables[strTableName].Rows.Add(cRow);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the scan at that point; rows added before it stay in the
                // table.
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":GDTRP", true, true);
            }
        }
        /// <summary>
        /// Returns the child key names under Software\Zenvono\strSubKey. LocalMachine is tried
        /// before CurrentUser, and the result is null when neither key opens.
        /// </summary>
        private string[] GetRegistrySubKeys(string strSubKey)
        {
            string[] strRetVal = null;
            RegistryKey regKey = null;

            try
            {
                // The key is opened read-only by default; a security or IO error is shown to the
                // user and null is returned.
                regKey = Registry.LocalMachine.OpenSubKey(@"Software\Zenvono\" + strSubKey);
                if (regKey != null)
                {
                    strRetVal = regKey.GetSubKeyNames();
                }
                else
                {
                    regKey = Registry.CurrentUser.OpenSubKey(@"Software\Zenvono\" + strSubKey);
                    if (regKey != null)
                    {
                        strRetVal = regKey.GetSubKeyNames();
                    }
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":GRSK", true, true);
            }

            return strRetVal;
        }

        /*******************************************************************************************/
        /* METHODS                                                                                  */
        /*******************************************************************************************/
        public string GET_DTOOLS_PATH(bool promptYN)
        {
            // Starting from "" means the catch path and the empty-table case both return an empty
            // string.
            string strRetVal = "";
            string strTableName = "tblDToolVersions";

            try
            {
                // Clear out the tool root path
                m_strSrcAppPath = "";

                // With no rows, the method returns at once and leaves strSrcAppPath cleared.
                if (objData.Tables[strTableName].Rows.Count == 0)
                {
                    return "";
                }
                else if (objData.Tables[strTableName].Rows.Count == 1)
                {
                    // Index 2 is the DToolsPath column.
                    strRetVal = objData.Tables[strTableName].Rows[0][2].ToString();
                    if (strRetVal.Length > 0)
                    {
                        m_strSrcAppPath = strRetVal;
                    }
                }
                else if (promptYN == true)
                {
                    //Call the environment selection form otherwise
                    frmSelectDToolsVersion cDlg = new frmSelectDToolsVersion(objData);
                    // The modal dialog receives the whole DataSet; its strSelectedDToolsPath is
                    // read after it closes, and an empty selection is returned but not stored.
                    cDlg.ShowDialog();

                    strRetVal = cDlg.strSelectedDToolsPath;
                    if (strRetVal.Length > 0)
                    {
                        m_strSrcAppPath = strRetVal;
                    }

                    // Dispose the object
                    cDlg.Dispose();
                }
                else
                {
                    //Otherwise Default to the first available path in the registry
                    strRetVal = objData.Tables[strTableName].Rows[0][2].ToString();
                    // Without prompting, row 0 wins; when the master DESIGN TOOLS value exists,
                    // row 0 is that entry because it is added first.
                    if (strRetVal.Length > 0)
                    {
                        m_strSrcAppPath = strRetVal;
                    }
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":GDTP", true, true);
            }
            // Returns the chosen path even when it is empty, whereas strSrcAppPath is only set for
            // a non-empty result.
            return strRetVal;
        }
    }
}
