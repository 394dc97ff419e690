/*
 * Lets a mapping editor form link third-party product records to user product records and run the
 * file and filter work around them. The filter, find, count and lookup routines each build a
 * DataTable.Select expression in the shared field m_strExpr and hand it to a grid refresh or a row
 * query, so each call overwrites the one before it. Export writes the grids to PDF or spreadsheet
 * files, and the DTools routine appends mapped user rows to a text file in the other app's folder.
 * The vendor import reads a spreadsheet and keeps the in-memory tblMfgToSupplierSkus table and the
 * database in step row by row. The compression helper turns a string into Base64 GZip text through
 * two files on disk.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using C1.C1Excel;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.GZip;

namespace Zenvono.QG
{
    public partial class frmEditor_Mapper : Form
    {
        #region Compress string

        /// <summary>
        /// Returns the GZip-compressed form of strValue as Base64 text by way of two files in the
        /// registry DataPath folder: the text is written to Mode2MSP.xml, compressed into
        /// Mode2MSP.gz, and the .gz bytes are read back and encoded. An empty string comes back for
        /// empty input, when no DataPath is set, or on any exception, so callers cannot tell these
        /// cases apart by the result. Both files stay on disk after the call.
        /// </summary>
        string CompressString_GZip(string strValue)
        {
            // Stage counter shown in the error message: 2 covers the registry read and the file
            // deletes and text write, 3 the compression, 4 reading the .gz back, and 5 the Base64
            // step.
            int iProc = 1;
            string strMsg;
            string strResults = "";

            try
            {
                // Returns before any file is touched, so the earlier Mode2MSP files are left in
                // place.
                if (string.IsNullOrEmpty(strValue))
                    return "";

                // This is only the copy buffer handed to StreamUtils.Copy and does not cap how
                // much data is copied. A 50-character string gets 128 bytes and a 10,000-character
                // string gets 10,000 bytes.
                byte[] buffer = new byte[Math.Max(strValue.Length, 128)];

                iProc += 1;

                // Both work files live in this folder, so there is nothing to write to when the
                // value is missing.
                string strPath = clsRegistry.ReadRegistry("QG", "DataPath");
                if (string.IsNullOrEmpty(strPath))
                    return strResults;

                // Deleting the files first means a failed run never leaves the output of an older
                // call to be read back as the result.
                string strDataFile = strPath + "\\Mode2MSP.gz";
                if (File.Exists(strDataFile))
                    File.Delete(strDataFile);

                string strDataFile2 = strPath + "\\Mode2MSP.xml";
                if (File.Exists(strDataFile2))
                    File.Delete(strDataFile2);

                // File.WriteAllText encodes with UTF-8 and no byte order mark, so these UTF-8
                // bytes are what gets compressed, not .NET's in-memory string form.
                File.WriteAllText(strDataFile2, strValue);

                iProc += 1;

                // The gzip stream must be disposed before the .gz file is read back, because its
                // trailer is only written when the stream is finished. Reading inside this block
                // would return a truncated archive.
                using (Stream destination = new GZipOutputStream(File.Create(strDataFile)))
                {
                    using (FileStream source = File.OpenRead(strDataFile2))
                    {
                        StreamUtils.Copy(source, destination, buffer);
                    }
                }

                iProc += 1;

                byte[] bytes = null;
                // The whole archive is read into memory in one piece, so the result grows with the
                // compressed size of the input.
                bytes = File.ReadAllBytes(strDataFile);

                iProc += 1;

                // Base64 lets the binary archive travel as a plain string. It adds about a third
                // to the size: 300 compressed bytes become 400 characters.
                strResults = System.Convert.ToBase64String(bytes);
            }
            catch (Exception ex)
            {
                // Clears any partial result so that a failed call returns empty text, the same as
                // the early exits.
                strResults = "";
                strMsg = "Compress Error !\n(on Process #" + iProc + ")\nMessage: " + ex.Message;
                objMisc.displayMessage(strMsg, "fMapEditor:EFFP", true, true);
            }

            return strResults;
        }

        #endregion

        #region CountMappedRecords

        /// <summary>
        /// Shows how many rows of tblGrid_UserProducts count as mapped: Sku3P, Description3P and
        /// Sku must all be non-empty. It overwrites m_strExpr and reports errors through objMisc
        /// without rethrowing.
        /// </summary>
        private void CountMappedRecords()
        {
            string strTableName = "tblGrid_UserProducts";

            try
            {
                // This looks for mapped records

                m_strExpr = "Sku3P  <> ''" + " AND " +
                            "Description3P  <> ''" + " AND " +
                            "Sku <> ''";

                // Select leaves out any row where one of the three columns is an empty string. A
                // row with a Sku and a Sku3P but an empty Description3P is therefore not counted.
                DataRow[] myRows = objDS.Tables[strTableName].Select(m_strExpr);

                // Refreshing the status strip right away makes the new count show even while the
                // UI thread is busy.
                tsLabel1.Text = "Total Mapped records = " + myRows.Length.ToString();
                statusStrip1.Refresh();
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:CMR", true, true);
            }
        }

        #endregion

        #region CreateDToolsMapFile

        /// <summary>
        /// Appends every mapped row of tblMasterRecords_User to mappedskus.txt in the DTools
        /// application folder. Each row becomes a block of seven "Field|Value" lines. Pending edits
        /// are saved first, and the method stops with a message when another app is selected, when
        /// nothing is mapped, or when no DTools folder can be found. An existing file is added to
        /// and never rewritten.
        /// </summary>
        private void CreateDToolsMapFile()
        {
            string strAppName = "";

            string strTableName = "tblMasterRecords_User";

            try
            {
                strAppName = tsCbo3rdPartyApp.Text;

                // The export format is tied to the DTools app, so any other selection in the app
                // combo ends the call before Save or any file work.
                if (strAppName != "Zenvono DesignTools")
                {
                    m_strMsg = "Feature only available for 3rd Party App Zenvono DTools.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, 
                                    "Create DTools Map Update File",  
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Asterisk);
                    return;
                }

                // Save runs before the Select below so that edits still pending in the grids are
                // part of the rows written. It also runs when the method later stops because no
                // rows or no folder were found.
                Save();

                Cursor.Current = Cursors.WaitCursor;
                tsLabel2.Text = "Creating Mapped DTools Update File !";
                statusStrip1.Refresh();

                // Here a row counts as mapped when both third-party columns are filled. This
                // differs from CountMappedRecords, which also requires a non-empty Sku and reads a
                // different table.
                m_strExpr = "Sku3P <> ''" + " AND " +
                            "Description3P <> ''";

                DataRow[] rows = objDS.Tables[strTableName].Select(m_strExpr);

                // Returns before the output file is opened, so no empty block and no header line
                // is written.
                if (rows.Length == 0)
                {
                    m_strMsg = "No Mapped DTools records found in QG.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, 
                                    "Create DTools Map Update File", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Asterisk);
                    return;
                }

                // The cached folder path is looked up only when it is empty. A value found here is
                // kept in objGlobal for later calls.
                if (string.IsNullOrEmpty(objGlobal.strSrcAppPath))
                    objGlobal.strSrcAppPath = objGlobal.GET_DTOOLS_PATH(true);

                if (string.IsNullOrEmpty(objGlobal.strSrcAppPath))
                {
                    m_strMsg = "DTools folder was not found. Update File not modified.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, 
                                    "Create DTools Map File", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Asterisk);
                    return;
                }

                // Create mapped file

                string strRec = "";

                // The folder path is joined with a leading backslash, so strSrcAppPath is expected
                // to have no trailing separator.
                string strDataPath = objGlobal.strSrcAppPath + @"\mappedskus.txt";

                bool blnFileExists = File.Exists(strDataPath);

                // The true argument opens the file in append mode. Running the export twice writes
                // every mapped row twice.
                StreamWriter fs = new StreamWriter(strDataPath, true);

                // Write version

                if (!blnFileExists)
                {
                    // The VERSION header goes only into a new file, so a file that is added to
                    // keeps the single header it started with.
                    strRec = string.Format("{0}|{1}", "VERSION ", "1.0");
                    fs.WriteLine(strRec);
                }

                string strDT_Sku;
                string strUser_Sku;
                string strDescription;
                string strUnit;
                string strCategory;
                string strMfg;

                // The values are read by column position (0, 2, 3, 4, 8 and 9), so this loop
                // depends on the column order of tblMasterRecords_User.
                for (int iRow = 0; iRow <= rows.Length - 1; iRow++)
                {
                    strDT_Sku = rows[iRow][0].ToString();
                    strUser_Sku = rows[iRow][2].ToString();
                    strDescription = rows[iRow][3].ToString();
                    strUnit = rows[iRow][4].ToString();
                    strCategory = rows[iRow][8].ToString();
                    strMfg = rows[iRow][9].ToString();

                    // Each row writes exactly seven lines in a fixed order. Three mapped rows give
                    // 21 lines, plus the VERSION line when the file is new.
                    for (int iCol = 0; iCol <= 6; iCol++)
                    {
                        string strFieldName = "";
                        string strValue = "";

                        switch(iCol)
                        {
                            case 0:
                                strFieldName = "DT_Sku";
                                strValue = strDT_Sku;
                                break;
                            case 1:
                                // Every exported row is a mapped row, so its unmapped flag is
                                // always written as the literal False and not read from the table.
                                strFieldName = "ynSku_Unmapped";
                                strValue = "False";
                                break;
                            case 2:
                                strFieldName = "User_Sku";
                                strValue = strUser_Sku;
                                break;
                            case 3:
                                strFieldName = "User_Description";
                                strValue = strDescription;
                                break;
                            case 4:
                                strFieldName = "User_Unit";
                                strValue = strUnit;
                                break;
                            case 5:
                                strFieldName = "User_Category";
                                strValue = strCategory;
                                break;
                            case 6:
                                strFieldName = "User_Mfg";
                                strValue = strMfg;
                                break;
                        }

                        // Values are written as they are, so a value that contains a pipe or a
                        // line break makes its line ambiguous to whatever reads the file.
                        strRec = string.Format("{0}|{1}", strFieldName, strValue);
                        fs.WriteLine(strRec);
                    }
                }

                // Flush and Close run only on success, and they must run before the log entry and
                // the success message so that the file is complete when the user is told.
                fs.Flush();
                fs.Close();

                clsLog objLog = new clsLog();

                // The log records the number of rows, not the number of lines. Three rows log 3
                // even though 21 lines were written.
                m_strMsg = "Mapped records written to DTools Update File = " + rows.Length.ToString();
                objLog.writeMessageToFile(m_strMsg, "Create DTools Map File", false);

                m_strMsg = "File succesfully created !";
                MessageBox.Show(m_strMsg, 
                                "Create DTools Map File", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Asterisk);
             }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:DTools MF", true, true);
            }
            finally
            {
                // Clears the wait cursor and status text on every path, including the early
                // returns inside the try.
                Cursor.Current = Cursors.Default;
                tsLabel2.Text = "";
                statusStrip1.Refresh();
            }
        }
        #endregion

        #region DisplayProperties3P

        /// <summary>
        /// Opens the settings dialog that fits the selected third-party app: one form for DTools
        /// and an SQL-parameters form over tblSqlParameters for the two other named apps. When the
        /// dialog reports a change, the method reloads both master record sets and the mapped count
        /// so the grids match the new settings.
        /// </summary>
        private void DisplayProperties3P()
        {
            bool blnDataModified = false;

            try
            {
                // Any other app text opens no dialog, so blnDataModified stays false and nothing
                // is reloaded.
                switch (tsCbo3rdPartyApp.Text)
                {
                    case "Zenvono DesignTools":
                        frmEditor_3PAppProperties objForm_1 = new frmEditor_3PAppProperties(tsCbo3rdPartyApp.Text, objData);
                        objForm_1.ShowDialog();
                        blnDataModified = objForm_1.DataModifiedYN;
                        objForm_1.Dispose();
                        break;
                    case "Professional Estimating":
                    case "MSP Coffman":
                        frmEditor_SqlParameters objForm_2 = new frmEditor_SqlParameters(tsCbo3rdPartyApp.Text, objDS.Tables["tblSqlParameters"]);
                        objForm_2.ShowDialog();
                        blnDataModified = objForm_2.PropertiesModifiedYN;
                        objForm_2.Dispose();
                        break;
                }

                // Without a reported change the grids are left untouched, so cancelling the dialog
                // costs no reload.
                if (blnDataModified)
                {
                    // Unsaved grid edits are written before the reload below, which would
                    // otherwise replace them.
                    if (m_RecordsModifiedYN)
                        Save();

                    if (tsCbo3rdPartyApp.Text == "Zenvono DesignTools")
                    {
                        // These two DTools tables are emptied so that the reload fills them from
                        // the new settings and not from data built under the old ones.
                        objData.dsData.Tables["tblLPakSkus"].Clear();
                        objData.dsData.Tables["tblDToolsWoodTypes"].Clear();
                    }

                    // The third-party records are reloaded before the user records, and the count
                    // runs last because it reads the refreshed user grid table.
                    UpdateMasterRecords_3P();
                    UpdateMasterRecords_User();
                    CountMappedRecords();
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:DP3P", true, true);
            }
        }
        #endregion

        #region ExportRecords

        /// <summary>
        /// Asks the user for a source grid and then a format through two list prompts, and exports
        /// that grid to a fixed file name under the Exports folder of m_strDataPathQG. An empty
        /// answer to either prompt ends the call with nothing written. A second export of the same
        /// kind writes to the same path.
        /// </summary>
        private void ExportRecords()
        {
            string strTableOption = "";
            string strFormatOption = "";
            string strResult = "";

            ArrayList objAL_Menu = new ArrayList();

            try
            {
                objAL_Menu.Add("3rd Party records");
                objAL_Menu.Add("User records");

                // The returned text is compared against the menu captions below, so these strings
                // must stay identical in both places.
                strTableOption = objMisc.displayListbox("Select Source Data", objAL_Menu);
                if (string.IsNullOrEmpty(strTableOption))
                    return;

                // The same list is emptied and refilled for the second prompt rather than a new
                // list being built.
                objAL_Menu.Clear();
                objAL_Menu.TrimToSize();
                objAL_Menu.Add("PDF");
                objAL_Menu.Add("Spreadsheet");

                strFormatOption = objMisc.displayListbox("Select Export Format", objAL_Menu);
                if (string.IsNullOrEmpty(strFormatOption))
                    return;

                Cursor.Current = Cursors.WaitCursor;
                tsLabel2.Text = "Exporting records !";
                statusStrip1.Refresh();

                // The switch has only the two cases that match the menu, so strResult is always
                // set before the message is shown.
                switch (strFormatOption)
                {
                    case "PDF":
                        if (strTableOption == "3rd Party records")
                        {
                            // The path is built by plain concatenation, so m_strDataPathQG must
                            // end with a separator. "C:\QG\" gives
                            // C:\QG\Exports\ThirdPartyRecords.pdf.
                            strResult = m_strDataPathQG + @"Exports\ThirdPartyRecords.pdf";
                            c1Grid3rdPartyProducts.ExportToPDF(strResult);
                        }
                        else
                        {
                            strResult = m_strDataPathQG + @"Exports\UserRecords.pdf";
                            c1GridUserProducts.ExportToPDF(strResult);
                        }
                        break;

                    case "Spreadsheet":
                        if (strTableOption == "3rd Party records")
                        {
                            strResult = m_strDataPathQG + @"Exports\ThirdPartyRecords.xls";
                            c1Grid3rdPartyProducts.ExportToExcel(strResult);
                        }
                        else
                        {
                            strResult = m_strDataPathQG + @"Exports\UserRecords.xls";
                            c1GridUserProducts.ExportToExcel(strResult);
                        }
                        break;
                }

                // The message shows the full path that was written, so the user can find the file.
                MessageBox.Show("Records Exported to\n" + strResult, 
                                "Export", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Asterisk);

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:EUR", true, true); 
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                tsLabel2.Text = "";
                statusStrip1.Refresh();
            }
        }

        #endregion

        #region FilterRecords_3P

        /// <summary>
        /// Turns the choice in the third-party filter combo into a Select expression and refreshes
        /// the third-party grid with it. The orphan view, which needs no expression, goes through
        /// its own refresh. List-based options fall back to showing every valid Sku when their list
        /// is empty or the user picks nothing. The orphan flag is set on every path that completes,
        /// so other code can tell which view is showing.
        /// </summary>
        private void FilterRecords_3P()
        {
            string strFilterOption = "";
            string strFilterValue = "";

            try
            {
                // The expression is cleared first because an empty m_strExpr is what later selects
                // the orphan path or no refresh at all.
                m_strExpr = "";
                strFilterOption = tsCboFilter_3P.Text;

                switch (strFilterOption)
                {
                    case "Display All records":
                        // "Sku <> ''" is the all-records filter: it keeps every row with a
                        // non-empty Sku.
                        m_strExpr = "Sku <> ''";
                        txt3P_Filter.Text = strFilterOption;
                        break;
                    case "MaterialType/Category":
                        // An empty list is reported to the user and the filter falls back to valid
                        // Skus instead of showing an empty prompt.
                        if (objAL_Libraries.Count == 0)
                        {
                            MessageBox.Show("No items exist !", 
                                            "Select Category", 
                                            MessageBoxButtons.OK, 
                                            MessageBoxIcon.Asterisk);
                            m_strExpr = "Sku <> ''";
                            txt3P_Filter.Text = "Valid Sku";
                            break;
                        }

                        // An empty return is treated as no choice and produces the same valid-Sku
                        // fallback.
                        strFilterValue = objMisc.displayListbox("Select Category", objAL_Libraries);
                        if (string.IsNullOrEmpty(strFilterValue))
                        {
                            m_strExpr = "Sku <> ''";
                            txt3P_Filter.Text = "Valid Sku";
                        }
                        else
                        {
                            strFilterValue = objMisc.format_string(strFilterValue, 1);

                            // For DTools, categories other than OTHER also need iMsic1 = 1.
                            // Picking "Other" keeps rows with any iMsic1 value, while picking
                            // "Cabinets" keeps only those with iMsic1 equal to 1.
                            if (tsCbo3rdPartyApp.Text == "Zenvono DesignTools")
                            {
                                if (strFilterValue.ToUpper() == "OTHER")
                                    m_strExpr = "LibraryName = '" + strFilterValue + "'";
                                else
                                    m_strExpr = "iMsic1 = 1 AND LibraryName = '" + strFilterValue + "'";
                            }
                            else
                                m_strExpr = "LibraryName = '" + strFilterValue + "'";

                            txt3P_Filter.Text = strFilterValue;
                        }
                        break;
                    case "Manufacturer":
                        if (objAL_Mfgs.Count == 0)
                        {
                            MessageBox.Show("No Mfgs exist !", 
                                            "Select a Manufacturer", 
                                            MessageBoxButtons.OK, 
                                            MessageBoxIcon.Asterisk);
                            m_strExpr = "Sku <> ''";
                            txt3P_Filter.Text = "Valid Sku";
                            break;
                        }

                        strFilterValue = objMisc.displayListbox("Select a Manufacturer", objAL_Mfgs);
                        if (string.IsNullOrEmpty(strFilterValue))
                        {
                            m_strExpr = "Sku <> ''";
                            txt3P_Filter.Text = "Valid Sku";
                        }
                        else
                        {
                            strFilterValue = objMisc.format_string(strFilterValue, 1);
                            m_strExpr = "MfgName = '" + strFilterValue + "'";
                            txt3P_Filter.Text = strFilterValue;
                        }
                        break;

                    case "Mapped":
                        // A non-empty SkuMap marks a third-party row as mapped. The non-Mapped
                        // case below tests the same column for empty.
                        m_strExpr = "Sku <> '' AND SkuMap <> ''";
                        txt3P_Filter.Text = strFilterOption;
                        break;

                    case "non-Mapped":
                        m_strExpr = "Sku <> '' AND SkuMap = ''";
                        txt3P_Filter.Text = strFilterOption;
                        break;

                    case "Orphaned records":
                        // No expression is set here, and that is what sends control to the orphan
                        // branch after the switch.
                        txt3P_Filter.Text = strFilterOption;
                        break;

                    case "Hide Disabled records":
                        // Keeps rows whose iMsic2 is 2 or lower, so every row with a value of 3 or
                        // more is hidden.
                        m_strExpr = "iMsic2 <= 2";
                        txt3P_Filter.Text = strFilterOption;
                        break;
                }

                // A non-empty expression always wins. The orphan branch is reached only when the
                // switch left m_strExpr empty for the orphan option, and an unknown option only
                // clears the flag.
                if (!string.IsNullOrEmpty(m_strExpr))
                {
                    m_DisplayAllOrphanedSkusYN = false;
                    UpdateGrid_3P(true, m_strExpr);
                }
                else if (strFilterOption == "Orphaned records")
                {
                    m_DisplayAllOrphanedSkusYN = true;
                    UpdateGrid_3Porphans();
                }
                else
                {
                    m_DisplayAllOrphanedSkusYN = false;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:FR 3P", true, true);
            }
        }

        #endregion

        #region FilterRecords_User

        /// <summary>
        /// The user-grid filter works like FilterRecords_3P, with manufacturer, mapped and
        /// user-category options read from the user lists. With an unknown option m_strExpr stays
        /// empty and the grid is not refreshed. There is no orphan view here.
        /// </summary>
        private void FilterRecords_User()
        {
            string strFilterOption = "";
            string strFilterValue = "";

            try
            {
                m_strExpr = "";
                strFilterOption = tsCboFilter_User.Text;

                switch (strFilterOption)
                {
                    case "Display All records":
                        m_strExpr = "Sku <> ''";
                        txtUser_Filter.Text = strFilterOption;
                        break;
                    case "Manufacturer":
                        if (objAL_UserMfgs.Count == 0)
                        {
                            MessageBox.Show("No Mfgs exist !", 
                                "Select a Manufacturer", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Asterisk);
                            m_strExpr = "Sku <> ''";
                            txtUser_Filter.Text = "Valid Sku";
                            break;
                        }

                        strFilterValue = objMisc.displayListbox("Select a Manufacturer", objAL_UserMfgs);
                        if (string.IsNullOrEmpty(strFilterValue))
                        {
                            m_strExpr = "Sku <> ''";
                            txtUser_Filter.Text = "Valid Sku";
                        }
                        else
                        {
                            strFilterValue = objMisc.format_string(strFilterValue, 1);
                            // The chosen manufacturer text is matched against MfgID and not
                            // against a name column.
                            m_strExpr = "MfgID = '" + strFilterValue + "'";
                            txtUser_Filter.Text = strFilterValue;
                        }
                        break;
                    case "Mapped":
                        // On the user side a non-empty Sku3P marks a mapped row, which is the
                        // counterpart of SkuMap on the third-party side.
                        m_strExpr = "Sku <> '' AND Sku3P <> ''";
                        txtUser_Filter.Text = strFilterOption;
                        break;

                    case "non-Mapped":
                        m_strExpr = "Sku <> '' AND Sku3P = ''";
                        txtUser_Filter.Text = strFilterOption;
                        break;

                    case "User Category":
                        if (objAL_UserCategories.Count == 0)
                        {
                            MessageBox.Show("No User Categories exist !", 
                                            "Select a Category", 
                                            MessageBoxButtons.OK, 
                                            MessageBoxIcon.Asterisk);
                            m_strExpr = "Sku <> ''";
                            txtUser_Filter.Text = "Valid Sku";
                            break;
                        }

                        strFilterValue = objMisc.displayListbox("Select a Category", objAL_UserCategories);
                        if (string.IsNullOrEmpty(strFilterValue))
                        {
                            m_strExpr = "Sku <> ''";
                            txtUser_Filter.Text = "Valid Sku";
                        }
                        else
                        {
                            strFilterValue = objMisc.format_string(strFilterValue, 1);
                            m_strExpr = "UserCategory = '" + strFilterValue + "'";
                            txtUser_Filter.Text = strFilterValue;
                        }
                        break;
                }

                // Every option that is handled sets an expression, so the grid is only left as it
                // is for option text that is not recognised.
                if (!string.IsNullOrEmpty(m_strExpr))
                {
                    UpdateGrid_User(true, m_strExpr);
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:FR User", true, true);
            }
        }

        #endregion

        #region FindRecord

        /// <summary>
        /// Runs a text search on one grid: bGridID 1 searches the user grid and 2 the third-party
        /// grid, and any other value does nothing. The field chosen in that grid's find combo
        /// decides how the expression is built. Description fields go through CreateSearchString,
        /// and the other fields use a single substring match. The dialog's radio choice decides the
        /// first argument passed to the grid refresh.
        /// </summary>
        private void FindRecord(byte bGridID)
        {
            // Starts at 1 so that a search leaves the first argument false unless the dialog
            // returns 2.
            int iRBtnID = 1;

            string strFilterName = "";
            string strInput = "";

            try
            {
                m_strExpr = "";

                frmStringInput objForm = null;

                // Each case reads its own find combo, so the two grids keep separate search field
                // choices.
                switch (bGridID)
                {
                    // User grid

                    case 1:
                        strFilterName = tsCboFind_User.Text;
                        switch (strFilterName)
                        {
                            case "User Sku":
                                // The last two captions name the dialog's radio choices, Current
                                // records and ALL records, and iRBtnID comes back with the user's
                                // choice.
                                objForm = new frmStringInput("", "Search Criteria (Single Parameter only)", "", "", false, "Current records", "ALL records");
                                objForm.ShowDialog();
                                strInput = objForm.InputName;
                                iRBtnID = objForm.iRBtnID;
                                objForm.Dispose();
                                if (!string.IsNullOrEmpty(strInput))
                                {
                                    strInput = objMisc.format_string(strInput, 3);
                                    // The asterisks on both sides make this a contains match.
                                    // Input ab gives Sku LIKE '*ab*', which matches "XAB1" as well
                                    // as "ab".
                                    m_strExpr = "Sku LIKE '*" + strInput + "*'";
                                }
                                break;

                            case "User Description":
                                objForm = new frmStringInput("", "Search Criteria (Multiple Parametrs Accepted, seperate with +)", "", "", false, "Current records", "ALL records");
                                objForm.ShowDialog();
                                strInput = objForm.InputName;
                                iRBtnID = objForm.iRBtnID;
                                objForm.Dispose();
                                if (!string.IsNullOrEmpty(strInput))
                                {
                                    // The description expression comes from CreateSearchString. An
                                    // empty result ends the method without refreshing the grid.
                                    m_strExpr = CreateSearchString("Description", strInput);
                                    if (string.IsNullOrEmpty(m_strExpr))
                                        return;
                                }
                                break;

                            case "Mfg Sku":
                                objForm = new frmStringInput("", "Search Criteria (Single Parameter only)", "", "", false, "Current records", "ALL records");
                                objForm.ShowDialog();
                                strInput = objForm.InputName;
                                iRBtnID = objForm.iRBtnID;
                                objForm.Dispose();
                                if (!string.IsNullOrEmpty(strInput))
                                {
                                    strInput = objMisc.format_string(strInput, 3);
                                    m_strExpr = "SkuMfg LIKE '*" + strInput + "*'";
                                }
                                break;

                            case "3rdParty Sku":
                                objForm = new frmStringInput("", "Search Criteria (Single Parameter only)", "", "", false, "Current records", "ALL records");
                                objForm.ShowDialog();
                                strInput = objForm.InputName;
                                iRBtnID = objForm.iRBtnID;
                                objForm.Dispose();
                                if (!string.IsNullOrEmpty(strInput))
                                {
                                    strInput = objMisc.format_string(strInput, 3);
                                    m_strExpr = "Sku3P LIKE '*" + strInput + "*'";
                                }
                                break;

                            case "3rdParty Description":
                                objForm = new frmStringInput("", "Search Criteria (Multiple Parametrs Accepted, seperate with +)", "", "", false, "Current records", "ALL records");
                                objForm.ShowDialog();
                                strInput = objForm.InputName;
                                iRBtnID = objForm.iRBtnID;
                                objForm.Dispose();
                                if (!string.IsNullOrEmpty(strInput))
                                {
                                    m_strExpr = CreateSearchString("Description3P", strInput);
                                    if (string.IsNullOrEmpty(m_strExpr))
                                        return;
                                }
                                break;
                        }

                        // An empty input leaves m_strExpr empty, so cancelling the dialog does not
                        // change the grid.
                        if (!string.IsNullOrEmpty(m_strExpr))
                        {
                            // iRBtnID 2 is passed as true and any other value as false.
                            if (iRBtnID == 2)
                                UpdateGrid_User(true, m_strExpr);
                            else
                                UpdateGrid_User(false, m_strExpr);
                        }
                        break;

                    // 3rd Party grid

                    case 2:
                        // The third-party grid offers only three search fields, and its
                        // manufacturer Sku column is named MfgSku, not SkuMfg as on the user grid.
                        strFilterName = tsCboFind_3P.Text;
                        switch (strFilterName)
                        {
                            case "Sku":
                                objForm = new frmStringInput("", "Search Criteria (Single Parameter only)", "", "", false, "Current records", "ALL records");
                                objForm.ShowDialog();
                                strInput = objForm.InputName;
                                iRBtnID = objForm.iRBtnID;
                                objForm.Dispose();
                                if (!string.IsNullOrEmpty(strInput))
                                {
                                    strInput = objMisc.format_string(strInput, 3);
                                    m_strExpr = "Sku LIKE '*" + strInput + "*'";
                                }
                                break;

                            case "Description":
                                objForm = new frmStringInput("", "Search Criteria (Multiple Parametrs Accepted, seperate with +)", "", "", false, "Current records", "ALL records");
                                objForm.ShowDialog();
                                strInput = objForm.InputName;
                                iRBtnID = objForm.iRBtnID;
                                objForm.Dispose();
                                if (!string.IsNullOrEmpty(strInput))
                                {
                                    m_strExpr = CreateSearchString("Description", strInput);
                                    if (string.IsNullOrEmpty(m_strExpr))
                                        return;
                                }
                                break;

                            case "Mfg Sku":
                                objForm = new frmStringInput("", "Search Criteria (Single Parameter only)", "", "", false, "Current records", "ALL records");
                                objForm.ShowDialog();
                                strInput = objForm.InputName;
                                iRBtnID = objForm.iRBtnID;
                                objForm.Dispose();
                                if (!string.IsNullOrEmpty(strInput))
                                {
                                    strInput = objMisc.format_string(strInput, 3);
                                    m_strExpr = "MfgSku LIKE '*" + strInput + "*'";
                                }
                                break;
                        }

                        if (!string.IsNullOrEmpty(m_strExpr))
                        {
                            if (iRBtnID == 2)
                                UpdateGrid_3P(true, m_strExpr);
                            else
                                UpdateGrid_3P(false, m_strExpr);
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:FR", true, true); 
            }
        }

        #endregion

        #region GetURL

        /// <summary>
        /// Returns column iColID of the tblSqlParameters row whose AppName matches the selected
        /// app, or an empty string when no row matches or on error. The index is positional, so
        /// callers depend on the table's column order.
        /// </summary>
        private string GetURL(int iColID)
        {
            string strResult = "";

            try
            {
                // The app name is placed between quotes as it is, so a name that contains an
                // apostrophe makes Select throw and the method returns empty.
                m_strExpr = "AppName = '" + tsCbo3rdPartyApp.Text + "'";

                DataRow[] myRows = objDS.Tables["tblSqlParameters"].Select(m_strExpr);

                // When more than one row matches, each one overwrites strResult, so the value from
                // the last matching row is returned.
                foreach (DataRow row in myRows)
                {
                    strResult = row[iColID].ToString();
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:GURL", true, true);
                strResult = "";
            }

            return strResult;
        }

        #endregion

        #region ImportVendorToMfgRecords

        /// <summary>
        /// Imports a vendor-to-manufacturer Sku spreadsheet into tblMfgToSupplierSkus. The first
        /// row must name the manufacturer, and each later row pairs a supplier Sku in column A with
        /// a manufacturer Sku in column B. New pairs are added, changed supplier Skus are updated,
        /// and matching ones are counted, with each change made both in the in-memory table and
        /// through SQL. It logs a start line, per-row problems and totals, and then offers to run
        /// AutoMap_VendorSkus.
        /// </summary>
        private void ImportVendorToMfgRecords()
        {
            int iTotRecords1 = 0;
            int iTotRecords2 = 0;
            int iTotRecords3 = 0;
            bool blnMfgNameSetYN = false;

            string strData = "";
            string strMfgName = "";
            string strTableName = "tblMfgToSupplierSkus"; ;

            try
            {
                OpenFileDialog objDialog = new OpenFileDialog();
                objDialog.Multiselect = false;
                objDialog.Title = "Zenvono Vendor To Mfg Skus list";
                objDialog.InitialDirectory = m_strDataPathQG;

                // Both Excel formats are offered because C1XLBook loads either of them.
                objDialog.Filter = "VendorToMfg Skus File (*.xlsx)|*.xlsx|VendorToMfg Skus (*.xls)|*.xls";

                if (objDialog.ShowDialog() == DialogResult.OK)
                    strData = objDialog.FileName;

                objDialog.Dispose();

                // A cancelled dialog leaves strData empty, so the import stops before the log is
                // started.
                if (string.IsNullOrEmpty(strData))
                    return;

                Cursor.Current = Cursors.WaitCursor;

                clsDB_SQL objDB = new clsDB_SQL();
                clsLog objLog = new clsLog();

                // The START and END lines bracket the entries of one import in the map log. A
                // cancel on the header row returns without writing END.
                m_strMsg = "START -----------------------------------";
                objLog.MAP_LOG("Import Vendor-Mfg records", m_strMsg);

                C1XLBook objC1XLBook = new C1XLBook();
                objC1XLBook.Load(strData, true);

                // Only the first worksheet is read, and any other sheets are ignored.
                XLSheet objSheet1 = objC1XLBook.Sheets[0];

                DataRow[] myRows;
                DataRow objRow;

                // Row 0 holds the header. Every later row is one data record.
                for (int iRow = 0; iRow <= objSheet1.Rows.Count - 1; iRow++)
                {
                    bool blnValidRecord = true;
                    string strSupplierSku = "";
                    string strMfgSku = "";

                    // The header row must have "*MfgName..." in column A and a non-empty name in
                    // column B. That name then applies to every data row.
                    if (iRow == 0)
                    {
                        if (objSheet1[iRow, 1].Value != null)
                        {
                            string strCell = objSheet1[iRow, 0].Value.ToString();
                            if (strCell.StartsWith("*MfgName"))
                            {
                                strMfgName = objSheet1[iRow, 1].Value.ToString();
                                if (!string.IsNullOrEmpty(strMfgName))
                                    blnMfgNameSetYN = true;
                            }
                        }
                        // Without a manufacturer name the whole file is rejected before any data
                        // row is processed, so nothing is written.
                        if (!blnMfgNameSetYN)
                        {
                            m_strMsg = "Mfg Name not set in spreadsheet.\nOperation Cancelled !";
                            MessageBox.Show(m_strMsg, 
                                            "Import Vendor-Mfg records", 
                                            MessageBoxButtons.OK, 
                                            MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        // Only the first two columns are used, and extra columns in the sheet are
                        // skipped by the switch.
                        for (int iCol = 0; iCol <= objSheet1.Columns.Count - 1; iCol++)
                        {
                            switch (iCol)
                            {
                                case 0:
                                    // An empty column A jumps to the next column, so
                                    // strSupplierSku stays empty and the row is later rejected as
                                    // invalid.
                                    if (objSheet1[iRow, iCol].Value == null)
                                        continue;

                                    strSupplierSku = objSheet1[iRow, iCol].Value.ToString();
                                    break;
                                case 1:
                                    if (blnValidRecord)
                                    {
                                        if (objSheet1[iRow, iCol].Value != null)
                                            strMfgSku = objSheet1[iRow, iCol].Value.ToString();
                                    }
                                    break;
                            }
                        }

                        Cursor.Current = Cursors.WaitCursor;

                        // A row needs both Skus. A supplier Sku that starts with "*!!" marks a row
                        // that is skipped on purpose.
                        if (string.IsNullOrEmpty(strMfgSku) || string.IsNullOrEmpty(strSupplierSku) || strSupplierSku.StartsWith("*!!"))
                            blnValidRecord = false;

                        if (blnValidRecord)
                        {
                            // The name is run through format_string again on every data row
                            // because it is placed into the Select and SQL strings below.
                            strMfgSku = objMisc.format_string(strMfgSku, 1);
                            strMfgName = objMisc.format_string(strMfgName, 1);
                            strSupplierSku = objMisc.format_string(strSupplierSku, 1);

                            // The key is the manufacturer name together with the manufacturer Sku,
                            // so the same manufacturer Sku under another name counts as a separate
                            // record.
                            m_strExpr = "MfgName = '" + strMfgName + "' AND MfgSku = '" + strMfgSku + "'";
                            myRows = objDS.Tables[strTableName].Select(m_strExpr);

                            // With no match the pair is added to the in-memory table and inserted
                            // into the database, so both stay in step without a reload.
                            if (myRows.Length == 0)
                            {
                                // The column positions and the INSERT with no column list both
                                // assume the order MfgSku, MfgName, SupplierSku in the table.
                                objRow = objDS.Tables[strTableName].NewRow();
                                objRow[0] = strMfgSku;
                                objRow[1] = strMfgName;
                                objRow[2] = strSupplierSku;
                                objDS.Tables[strTableName].Rows.Add(objRow);

                                m_strSQL = "INSERT INTO tblMfgToSupplierSkus ";
                                m_strSQL = m_strSQL + "VALUES (";
                                m_strSQL = m_strSQL + "'" + strMfgSku + "', ";
                                m_strSQL = m_strSQL + "'" + strMfgName + "', ";
                                m_strSQL = m_strSQL + "'" + strSupplierSku + "'";
                                m_strSQL = m_strSQL + ")";
                                objDB.ExecuteNonQuery(m_strSQL);

                                // Counts new pairs, reported as Records Added.
                                iTotRecords1 += 1;
                            }
                            else
                            {
                                string strExistingSupSku;

                                // Every matching row is checked. With duplicate keys one
                                // spreadsheet row can add to the counts more than once.
                                foreach (DataRow row in myRows)
                                {
                                    strExistingSupSku = row[2].ToString();
                                    // The comparison ignores case, so "ab-1" against "AB-1" counts
                                    // as existing and the stored value is kept.
                                    if (strExistingSupSku.ToUpper() != strSupplierSku.ToUpper())
                                    {
                                        row[2] = strSupplierSku;

                                        m_strSQL = "UPDATE tblMfgToSupplierSkus SET ";
                                        m_strSQL = m_strSQL + "SupplierSku = '" + strSupplierSku + "' ";
                                        m_strSQL = m_strSQL + "WHERE MfgSku = '" + strMfgSku + "' " + "AND " + "MfgName = '" + strMfgName + "'";
                                        objDB.ExecuteNonQuery(m_strSQL);

                                        m_strMsg = "Updated VendorSku: " + strSupplierSku + " to " + strMfgName + " Sku: " + strMfgSku;
                                        objLog.MAP_LOG("Import Vendor-Mfg records", m_strMsg);

                                        iTotRecords2 += 1;
                                    }
                                    else
                                    {
                                        // Counts pairs that were already stored with the same
                                        // supplier Sku, reported as Existing records.
                                        iTotRecords3 += 1;
                                    }
                                }
                            }
                        }
                        else
                            if (!strSupplierSku.StartsWith("*!!"))
                            {
                                // Rows marked with "*!!" are skipped without a log entry, and only
                                // the other invalid rows are logged.
                                m_strMsg = "Invalid record ! VendorSku = " + strSupplierSku + ", " + strMfgName + " Sku = " + strMfgSku;
                                objLog.MAP_LOG("Import Vendor-Mfg records", m_strMsg);
                            }
                    }

                    // The row number is 1-based. On a 200-row sheet the last row shows "Processing
                    // record 200 of 200", header included.
                    int iRecordID = iRow + 1;
                    tsLabel2.Text = "Processing record " + iRecordID + " of " + objSheet1.Rows.Count;
                    statusStrip1.Refresh();
                }
                // The valid total is added, updated and existing pairs together. Invalid rows and
                // the header are not counted.
                int iTotRecords = iTotRecords1 + iTotRecords2 + iTotRecords3;
                m_strMsg = "Total Valid " + strMfgName + " records = " + iTotRecords + 
                           ", Records Added = " + iTotRecords1 + 
                           ", Records Updated = " + iTotRecords2 + 
                           ", Existing records = " + iTotRecords3;
                
                objLog.MAP_LOG("Import Vendor-Mfg records", m_strMsg);

                m_strMsg = "Import Complete !";
                m_strMsg += "\nRun Auto Map by Mfg feature ?";
                m_strMsg += "\n\nclick YES to Run";
                m_strMsg += "\nclick NO to Cancel operation";

                DialogResult blnResult = MessageBox.Show(m_strMsg, 
                                                "Import Vendor-Mfg records", 
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Asterisk);
                // Auto-mapping runs only when the user answers Yes. The END log line is written
                // whatever the answer.
                if (blnResult == DialogResult.Yes)
                    AutoMap_VendorSkus();

                m_strMsg = "END -----------------------------------";
                objLog.MAP_LOG("Import Vendor-Mfg records", m_strMsg);
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:IVTMR", true, true); 
            }
            finally
            {
                // Resets the cursor and status text on every exit, including a cancel on the
                // header row and a failed load.
                Cursor.Current = Cursors.Default;
                tsLabel2.Text = "";
                statusStrip1.Refresh();
            }
        }

        #endregion
    }
}
