/*
 * Keeps the export dialog's controls in step with an options table in dsExports and with an XML
 * options file under the data folder. SetPaths sets the data folder that LoadOptions and Save both
 * build their file paths from. LoadOptions reads the file into the table and applies its first row
 * to combo boxes, radio buttons, check boxes and two flag properties. Save calls SaveExportOptions
 * to rebuild the row from the controls, then rewrites the whole file from it. All three depend on
 * one fifteen-column order. setControls and MaintainQuoteOrder switch control states, and
 * SetDataDefaults and SetPricesToZero edit tblExportRecords rows in place.
 */
using System;
using System.Xml;
using System.Data;
using System.Windows.Forms;

namespace Zenvono.QG
{
    public partial class frmExportFilterSetup : Form
    {
        #region ========== Protected Methods ==================================================

        /// <summary>
        /// Restores saved export options onto the form by reading QGeo.xml from the data folder,
        /// copying its tblExportOptions rows into dsExports, and applying the first row column by
        /// column. Column positions matter, not names: 0 filter code, 1 group code, 2 to 3 and 5 to
        /// 14 booleans, 4 sort code. This is the same order SaveExportOptions fills and Save
        /// writes. Any exception, such as a missing column or a failed cast, is shown as a message,
        /// and the controls not reached yet keep their current state.
        /// </summary>
        private void LoadOptions()
        {
            bool bValue = false;
            int iRow = -1;
            string strValue = "";
            string strTableName = "tblExportOptions";
            // Scratch DataSet that holds the file's contents only while they are copied into
            // dsExports; the finally block disposes it on every path, including the early returns.
            DataSet dsOptions = new DataSet();

            try
            {
                //First verify that the file exists
                if (!System.IO.File.Exists(m_strPath_Data + @"Data\QGeo.xml"))
                {
                    // With no saved file the form keeps whatever state it already has, and the
                    // options table is not cleared.
                    return;
                }

                // Clears the existing rows so the imported rows replace the earlier ones rather
                // than being added to them; ImportRow below needs this table to exist.
                if (dsExports.Tables[strTableName] != null)
                {
                    dsExports.Tables[strTableName].Clear();
                }

                clsUpdateXML objUpdateXML = new clsUpdateXML();
                // Runs before the file is read, so any changes that validation makes to the file
                // are part of what is loaded.
                objUpdateXML.ValidateXML(@"QGeo", @"QGeo");

                // Loading the XSD first gives the columns their schema types, so the boolean
                // elements arrive as bool values that the (bool) casts below can unbox.
                // IgnoreSchema then reads only data that matches this schema and skips any inline
                // schema in the file.
                dsOptions.ReadXmlSchema(m_strPath_Data + @"Schemas\QGeo.xsd");
                dsOptions.ReadXml(m_strPath_Data + @"Data\QGeo.xml", XmlReadMode.IgnoreSchema);
                XmlDataDocument xmldoc = new XmlDataDocument(dsOptions);
                // ImportRow copies each row, including its values and row state, into the table of
                // the same name in dsExports; that table must already exist there.
                foreach (DataRow foundrow in dsOptions.Tables["tblExportOptions"].Rows)
                {
                    dsExports.Tables[strTableName].ImportRow(foundrow);
                }

                //Verify that there is at least 1 record loaded
                if (dsExports.Tables[strTableName].Rows.Count == 0)
                {
                    // An empty options table leaves the controls untouched.
                    return;
                }

                //Verify if saved option records match the default option records
                if (UsingDefaultExportOptions())
                {
                    // When the stored options equal the defaults, nothing is applied, so the
                    // controls keep the state they already have.
                    return;
                }

                //Filter 
                strValue = "";
                // Only the first row is ever applied; any extra rows in the file are imported but
                // ignored.
                strValue = dsExports.Tables[strTableName].Rows[0][0].ToString();
                // Stored codes are compared in upper case, so "mfg" and "MFG" both match. Each
                // code selects its combo text, shows the filter grid and passes a fixed number to
                // displayFilterOptions; for example, "MFG" selects "Manufacturer" and calls
                // displayFilterOptions(4). FindStringExact returns -1 when the text is not in the
                // list, and setting SelectedIndex to -1 clears the selection.
                switch (strValue.ToUpper())
                {
                    case "CATEGORY":
                        iRow = cboFilter.FindStringExact("Category");
                        cboFilter.SelectedIndex = iRow;
                        c1GridFilter.Visible = true;
                        displayFilterOptions(2);
                        break;
                    case "CPHASE":
                        iRow = cboFilter.FindStringExact("CPhase");
                        cboFilter.SelectedIndex = iRow;
                        c1GridFilter.Visible = true;
                        displayFilterOptions(3);
                        break;
                    case "MFG":
                        iRow = cboFilter.FindStringExact("Manufacturer");
                        cboFilter.SelectedIndex = iRow;
                        c1GridFilter.Visible = true;
                        displayFilterOptions(4);
                        break;
                    case "PROJECT":
                        iRow = cboFilter.FindStringExact("Project");
                        cboFilter.SelectedIndex = iRow;
                        c1GridFilter.Visible = true;
                        displayFilterOptions(5);
                        break;
                    case "USAGE":
                        iRow = cboFilter.FindStringExact("Usage");
                        cboFilter.SelectedIndex = iRow;
                        c1GridFilter.Visible = true;
                        displayFilterOptions(6);
                        break;
                    case "NONE":
                        iRow = cboFilter.FindStringExact("None");
                        cboFilter.SelectedIndex = iRow;
                        break;
                    // An unknown or empty filter code falls back to "None" and leaves the filter
                    // grid's visibility unchanged.
                    default:
                        iRow = cboFilter.FindStringExact("None");
                        cboFilter.SelectedIndex = iRow;
                        break;
                }

                //Grouping
                strValue = "";
                // Any named grouping enables the ascending/descending group box, which later
                // decides whether the group order and list-order values are applied.
                strValue = dsExports.Tables[strTableName].Rows[0][1].ToString();
                switch (strValue.ToUpper())
                {
                    case "MFG":
                        gBoxGroupAscDesc.Enabled = true;
                        iRow = cboPrimaryGrouping.FindStringExact("Manufacturer");
                        cboPrimaryGrouping.SelectedIndex = iRow;
                        break;
                    case "USAGE":
                        gBoxGroupAscDesc.Enabled = true;
                        iRow = cboPrimaryGrouping.FindStringExact("Usage");
                        cboPrimaryGrouping.SelectedIndex = iRow;
                        break;
                    case "CATEGORY":
                        gBoxGroupAscDesc.Enabled = true;
                        iRow = cboPrimaryGrouping.FindStringExact("Category");
                        cboPrimaryGrouping.SelectedIndex = iRow;
                        break;
                    case "CPHASE":
                        gBoxGroupAscDesc.Enabled = true;
                        iRow = cboPrimaryGrouping.FindStringExact("CPhase");
                        cboPrimaryGrouping.SelectedIndex = iRow;
                        break;
                    case "PROJECT":
                        gBoxGroupAscDesc.Enabled = true;
                        iRow = cboPrimaryGrouping.FindStringExact("Project");
                        cboPrimaryGrouping.SelectedIndex = iRow;
                        break;
                    case "NONE":
                        // "NONE" and unknown codes select "No Grouping" but do not disable
                        // gBoxGroupAscDesc, so it keeps its earlier state.
                        iRow = cboPrimaryGrouping.FindStringExact("No Grouping");
                        cboPrimaryGrouping.SelectedIndex = iRow;
                        break;
                    default:
                        iRow = cboPrimaryGrouping.FindStringExact("No Grouping");  //Default to None
                        cboPrimaryGrouping.SelectedIndex = iRow;
                        break;
                }

                // strValue still holds the group code here. Any non-empty code other than NONE
                // enables both totals check boxes, even one the switch did not recognise; for
                // example, "XYZ" shows "No Grouping" but still enables them.
                if (!string.IsNullOrEmpty(strValue))
                {
                    if (strValue.ToUpper() != "NONE")
                    {
                        checkGroupTotalsOnly.Enabled = true;
                        checkDisplayGroupTotals.Enabled = true;
                    }
                }

                bValue = false;
                // A direct cast works only when the cell holds a bool. A DBNull cell throws and
                // sends control to the catch, skipping every option after it.
                bValue = (bool)dsExports.Tables[strTableName].Rows[0][2];
                if (bValue)
                {
                    checkGroupTotalsOnly.Enabled = true;
                    checkGroupTotalsOnly.Checked = true;
                }

                //Group_Order
                bValue = false;
                bValue = (bool)dsExports.Tables[strTableName].Rows[0][3];
                // Group order is applied only when the group box is enabled; true checks Ascending
                // and false checks Descending.
                if (gBoxGroupAscDesc.Enabled)
                {
                    if (bValue)
                    {
                        radioBtnGrpAsc.Checked = true;
                    }
                    else
                    {
                        radioBtnGrpDesc.Checked = true;
                    }
                }

                //Sort
                strValue = "";
                // Only "DESCRIPTION" and "SKU" are recognised; any other sort code leaves both
                // sort radio buttons as they were.
                strValue = dsExports.Tables[strTableName].Rows[0][4].ToString();
                {
                    // The check boxes below are only ever set on. A stored false leaves the box as
                    // it already is rather than clearing it.
                    switch (strValue.ToUpper())
                    {
                        case "DESCRIPTION":
                            radioBtnSortDescription.Checked = true;
                            break;
                        case "SKU":
                            radioBtnSortSku.Checked = true;
                            break;
                    }

                    //Sort_Order
                    bValue = false;
                    // Unlike the check boxes, the sort order sets a radio button either way, so
                    // one of Ascending or Descending is always checked afterwards.
                    bValue = (bool)dsExports.Tables[strTableName].Rows[0][5];
                    if (bValue)
                    {
                        radioBtnSortAsc.Checked = true;
                    }
                    else
                    {
                        radioBtnSortDesc.Checked = true;
                    }

                    //Combine
                    bValue = false;
                    bValue = (bool)dsExports.Tables[strTableName].Rows[0][6];
                    if (bValue)
                    {
                        checkCombine.Checked = true;
                    }

                    //Comments
                    bValue = false;
                    bValue = (bool)dsExports.Tables[strTableName].Rows[0][7];
                    if (bValue)
                    {
                        checkComments.Checked = true;
                    }

                    //Prices
                    bValue = false;
                    bValue = (bool)dsExports.Tables[strTableName].Rows[0][8];
                    if (bValue)
                    {
                        check0Prices.Checked = true;
                    }

                    //Display GrandTotal
                    bValue = false;
                    bValue = (bool)dsExports.Tables[strTableName].Rows[0][9];
                    if (bValue)
                    {
                        checkGrandtotalOnly.Enabled = true;
                        checkGrandtotalOnly.Checked = true;
                    }

                    //Exclude previous exports
                    bValue = false;
                    bValue = (bool)dsExports.Tables[strTableName].Rows[0][10];
                    if (bValue)
                    {
                        checkExcludePreviousExportedRecords.Checked = true;
                    }

                    bValue = false;
                    bValue = (bool)dsExports.Tables[strTableName].Rows[0][11];
                    // The list-order option is honoured only when grouping order can be chosen,
                    // matching the gate used for group order above.
                    if (gBoxGroupAscDesc.Enabled)
                    {
                        if (bValue)
                        {
                            radioBtnGrpList.Checked = true;
                        }
                    }

                    bValue = false;
                    // Columns 12 and 13 feed form properties rather than controls.
                    // SaveExportOptions writes those properties back to the same columns, so they
                    // survive a save even though no control on this form shows them.
                    bValue = (bool)dsExports.Tables[strTableName].Rows[0][12];
                    if (bValue)
                    {
                        DisplayGroupCommentsYN = true;
                    }

                    //DisplayGridOrderYN
                    bValue = false;
                    bValue = (bool)dsExports.Tables[strTableName].Rows[0][13];
                    if (bValue)
                    {
                        DisplayGridOrderYN = true;
                    }

                    //Load the Group Totals value option
                    bValue = false;
                    // Checks the group-totals box and enables it directly, even if the grouping
                    // step above left it disabled.
                    bValue = (bool)dsExports.Tables[strTableName].Rows[0][14];
                    if (bValue)
                    {
                        checkDisplayGroupTotals.Enabled = true;
                        checkDisplayGroupTotals.Checked = true;
                    }
                }


            }
            catch (Exception ex)
            {
                // The short tag identifies which routine failed; every method here uses a
                // different one.
                objMisc.displayMessage(ex.Message, "Export Filter:LO", true, true);
            }
            finally
            {
                // Runs after the early returns inside the try as well, so the scratch DataSet is
                // disposed on every path.
                dsOptions.Dispose();
            }
        }
        #endregion ===== Protected Methods ==================================================

        #region ========== Private functions ==================================================
        /// <summary>
        /// Toggles between keeping the quote's own line order and allowing grouped output, based on
        /// checkMaintainQuoteOrder. Checked hides and clears the group-list and both group-totals
        /// options, enables the group-order buttons, and then reorders the records. Unchecked
        /// restores and clears the same options and triggers btnQuoteOrder. MaintainQuoteOrderYN is
        /// set last, so an exception part-way leaves the flag at its previous value.
        /// </summary>
        private void MaintainQuoteOrder()
        {
            try
            {
                // Both branches leave the three optional totals/list controls unchecked, so the
                // user must pick them again after each toggle.
                if (checkMaintainQuoteOrder.Checked)
                {
                    checkGrandtotalOnly.Enabled = false;

                    radioBtnGrpList.Checked = false;
                    radioBtnGrpList.Enabled = false;
                    radioBtnGrpList.Visible = false;

                    checkDisplayGroupTotals.Checked = false;
                    checkDisplayGroupTotals.Enabled = false;
                    checkDisplayGroupTotals.Visible = false;

                    checkGroupTotalsOnly.Checked = false;
                    checkGroupTotalsOnly.Enabled = false;
                    checkGroupTotalsOnly.Visible = false;

                    // Group order stays selectable in this mode, even though the grouping-related
                    // totals are hidden.
                    gBoxGroupAscDesc.Enabled = true;
                    radioBtnGrpAsc.Enabled = true;
                    radioBtnGrpDesc.Enabled = true;

                    radioBtnGrpList.Enabled = false;

                    // Reorders the export records before the flag is raised, so code reading
                    // MaintainQuoteOrderYN sees true only after the reorder has finished.
                    UpdateRecords_QuoteOrder();

                    MaintainQuoteOrderYN = true;
                }
                else
                {
                    checkGrandtotalOnly.Enabled = true;

                    radioBtnGrpList.Enabled = true;
                    radioBtnGrpList.Visible = true;
                    radioBtnGrpList.Checked = false;

                    checkDisplayGroupTotals.Enabled = true;
                    checkDisplayGroupTotals.Visible = true;
                    checkDisplayGroupTotals.Checked = false;

                    checkGroupTotalsOnly.Enabled = true;
                    checkGroupTotalsOnly.Visible = true;
                    checkGroupTotalsOnly.Checked = false;

                    // Raises the Quote Order button's Click handler as if the user had pressed it,
                    // so unchecking reuses that button's handling instead of repeating it here.
                    btnQuoteOrder.PerformClick();

                    MaintainQuoteOrderYN = false;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:MQO", true, true);
            }
        }

        /// <summary>
        /// Writes the current options to QGeo.xml. SaveExportOptions first rebuilds
        /// tblExportOptions from the controls, and then every row of that table is written. The
        /// file is created fresh with XmlTextWriter, which replaces any existing file. The writer
        /// is flushed and closed in finally, and the wait cursor is restored, whether or not
        /// writing succeeds.
        /// </summary>
        private void Save()
        {
            bool bValue = false;
            string strTablename = "tblExportOptions";
            XmlTextWriter tr = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Must run before the writer is created, because the loop below writes whatever
                // rows the table holds. If it fails, it only shows a message, so the save still
                // goes ahead with the table as it then is.
                SaveExportOptions();

                clsCultural objCulture = new clsCultural();
                
                // A null encoding makes XmlTextWriter use UTF-8. The path must match the one
                // LoadOptions reads.
                tr = new XmlTextWriter(m_strPath_Data + @"Data\QGeo.xml", null);
                tr.Formatting = Formatting.Indented;
                tr.WriteStartDocument();
                // The root element carries the schema namespace as its default, so the child
                // elements written without a namespace below inherit it.
                tr.WriteStartElement("QGeo", @"http://www.zenvono.com/QGeo.xsd");
                // The version goes through the culture helper rather than ToString, keeping the
                // number's text form under that helper's control.
                tr.WriteElementString("Version", objCulture.Convert_DoubleToString(FILE_SCHEMA_VERSION));
                // The long date string follows the current culture, so its text differs between
                // machines.
                tr.WriteElementString("ModificationDate", DateTime.Today.ToLongDateString());

                // Each row becomes one tblExportOptions element. SaveExportOptions leaves exactly
                // one row when it succeeds.
                foreach (DataRow foundRow in dsExports.Tables[strTablename].Rows)
                {
                    tr.WriteStartElement("tblExportOptions");

                    tr.WriteElementString("FilterBy", foundRow[0].ToString());
                    tr.WriteElementString("GroupBy", foundRow[1].ToString());

                    // Booleans are written as "1" or "0", the numeric forms of xs:boolean, which
                    // the typed schema read in LoadOptions turns back into bool.
                    bValue = (bool)foundRow[2];
                    if (bValue)
                    {
                        tr.WriteElementString("DisplayGroupTotalsOnlyYN", "1");
                    }
                    else
                    {
                        tr.WriteElementString("DisplayGroupTotalsOnlyYN", "0");
                    }

                    bValue = (bool)foundRow[3];
                    if (bValue)
                    {
                        tr.WriteElementString("GroupBySortOrderAscYN", "1");
                    }
                    else
                    {
                        tr.WriteElementString("GroupBySortOrderAscYN", "0");
                    }

                    tr.WriteElementString("SortBy", foundRow[4].ToString());

                    bValue = (bool)foundRow[5];
                    if (bValue)
                    {
                        tr.WriteElementString("SortBySortOrderAscYN", "1");
                    }
                    else
                    {
                        tr.WriteElementString("SortBySortOrderAscYN", "0");
                    }

                    bValue = (bool)foundRow[6];
                    if (bValue)
                    {
                        tr.WriteElementString("CombineSameSkusYN", "1");
                    }
                    else
                    {
                        tr.WriteElementString("CombineSameSkusYN", "0");
                    }

                    bValue = (bool)foundRow[7];
                    if (bValue)
                    {
                        tr.WriteElementString("RemoveCommentsYN", "1");
                    }
                    else
                    {
                        tr.WriteElementString("RemoveCommentsYN", "0");
                    }

                    bValue = (bool)foundRow[8];
                    if (bValue)
                    {
                        tr.WriteElementString("SetPricesToZeroYN", "1");
                    }
                    else
                    {
                        tr.WriteElementString("SetPricesToZeroYN", "0");
                    }

                    bValue = (bool)foundRow[9];
                    if (bValue)
                    {
                        tr.WriteElementString("DisplayGrandTotalYN", "1");
                    }
                    else
                    {
                        tr.WriteElementString("DisplayGrandTotalYN", "0");
                    }

                    bValue = (bool)foundRow[10];
                    if (bValue)
                    {
                        tr.WriteElementString("ExcludePreviousExportsYN", "1");
                    }
                    else
                    {
                        tr.WriteElementString("ExcludePreviousExportsYN", "0");
                    }


                    // Columns 11 to 14 are read by parsing their string form, so a stored True
                    // gives "True" and parses to true. A DBNull cell gives "" and throws a
                    // FormatException, which is caught below.
                    bool bGroupBySortListYN = Convert.ToBoolean(foundRow[11].ToString());
                    tr.WriteStartElement("GroupBySort_ListYN");
                    // The empty xmlns attribute takes this element out of the root's default
                    // namespace, unlike the elements written above. The next three elements do the
                    // same.
                    tr.WriteAttributeString("xmlns", "");
                    if (bGroupBySortListYN)
                    {
                        tr.WriteString("1");
                    }
                    else
                    {
                        tr.WriteString("0");
                    }
                    tr.WriteEndElement();

                    bool bDisplayGroupTitleYN = Convert.ToBoolean(foundRow[12].ToString());
                    tr.WriteStartElement("DisplayGroupCommentsYN");
                    tr.WriteAttributeString("xmlns", "");
                    if (bDisplayGroupTitleYN)
                    {
                        tr.WriteString("1");
                    }
                    else
                    {
                        tr.WriteString("0");
                    }
                    tr.WriteEndElement();

                    bool bDisplayGridOrderYN = Convert.ToBoolean(foundRow[13].ToString());
                    tr.WriteStartElement("DisplayGridOrderYN");
                    tr.WriteAttributeString("xmlns", "");
                    if (bDisplayGridOrderYN)
                    {
                        tr.WriteString("1");
                    }
                    else
                    {
                        tr.WriteString("0");
                    }
                    tr.WriteEndElement();

                    bool bDisplayGroupTotalsYN = Convert.ToBoolean(foundRow[14].ToString());
                    tr.WriteStartElement("DisplayGroupTotalsYN");
                    tr.WriteAttributeString("xmlns", "");
                    if (bDisplayGroupTotalsYN)
                    {
                        tr.WriteString("1");
                    }
                    else
                    {
                        tr.WriteString("0");
                    }
                    tr.WriteEndElement();

                    // Closes the row's tblExportOptions element; the following one closes the
                    // root.
                    tr.WriteEndElement();
                }

                // The writer is never given WriteEndDocument; the file is finished by the Flush
                // and Close in finally.
                tr.WriteEndElement();

                msg = "Options successfully Saved !";
                objMisc.displayMessage(msg, "Export Filter:Save", false, false);
            }
            catch (Exception ex)
            {
                // A failure after the file was opened still reaches finally, so the file holds
                // whatever had been written up to that point.
                objMisc.displayMessage(ex.Message, "Export Filter:Save", true, true);
            }
            finally
            {
                // tr stays null if the exception came before the writer was created, so it is only
                // closed when it exists.
                if (tr != null)
                {
                    tr.Flush();
                    tr.Close();
                }

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds tblExportOptions as a single row from the current control states, using codes
        /// that LoadOptions maps back to controls. For example, "Manufacturer" in either combo
        /// becomes "MFG". Any text not in a switch keeps its default: NONE for filter and grouping,
        /// SKU for sort, and false for booleans. Exceptions are shown as a message and not
        /// rethrown, so callers continue.
        /// </summary>
        private void SaveExportOptions()
        {
            bool bDisplayGroupTotals = false;
            bool bDisplayGroupTotalsOnly = false;
            bool bGroupOrderAsc = false;
            bool bSortOrderAsc = false;
            bool bCombine = false;
            bool bSaveComments = false;
            bool bPrices = false;
            bool bDisplayGrandTotal = false;
            bool bExcludePreviousExports = false;
            bool bDisplayGroupsInSortListOrder = false;
            bool bDisplayGridOrder = false;
            string strValue = "";
            // Defaults used when a combo's text matches none of the cases. Matching is exact and
            // case-sensitive on the display text.
            string strFilterBy = "NONE";
            string strGroupBy = "NONE";
            string strSortBy = "SKU";
            string strTableName = "tblExportOptions";

            try
            {
                // Clearing first keeps the table to one row, because exactly one row is added
                // below.
                if (dsExports.Tables[strTableName] != null)
                {
                    dsExports.Tables[strTableName].Clear();
                }

                //Filter option
                strValue = cboFilter.Text;
                // Reverses the filter mapping in LoadOptions; "None" and unmatched text both give
                // NONE.
                switch (strValue)
                {
                    case "None":
                        strFilterBy = "NONE";
                        break;
                    case "Manufacturer":
                        strFilterBy = "MFG";
                        break;
                    case "Usage":
                        strFilterBy = "USAGE";
                        break;
                    case "Category":
                        strFilterBy = "CATEGORY";
                        break;
                    case "CPhase":
                        strFilterBy = "CPHASE";
                        break;
                    case "Project":
                        strFilterBy = "PROJECT";
                        break;
                }

                //Grouping option
                strValue = cboPrimaryGrouping.Text;
                // The grouping combo uses "No Grouping" where the filter combo uses "None"; both
                // map to NONE.
                switch (strValue)
                {
                    case "No Grouping":
                        strGroupBy = "NONE";
                        break;
                    case "Manufacturer":
                        strGroupBy = "MFG";
                        break;
                    case "Usage":
                        strGroupBy = "USAGE";
                        break;
                    case "Category":
                        strGroupBy = "CATEGORY";
                        break;
                    case "CPhase":
                        strGroupBy = "CPHASE";
                        break;
                    case "Project":
                        strGroupBy = "PROJECT";
                        break;
                }

                if (checkDisplayGroupTotals.Checked)
                {
                    bDisplayGroupTotals = true;
                }

                if (checkGroupTotalsOnly.Checked)
                {
                    bDisplayGroupTotalsOnly = true;
                }

                if (radioBtnGrpAsc.Checked)
                {
                    bGroupOrderAsc = true;
                }

                // The Description test runs after the SKU test, so DESCRIPTION would win if both
                // buttons were somehow checked.
                if (radioBtnSortSku.Checked)
                {
                    strSortBy = "SKU";
                }

                if (radioBtnSortDescription.Checked)
                {
                    strSortBy = "DESCRIPTION";
                }

                if (radioBtnSortAsc.Checked)
                {
                    bSortOrderAsc = true;
                }

                if (checkCombine.Checked)
                {
                    bCombine = true;
                }

                if (checkComments.Checked)
                {
                    bSaveComments = true;
                }


                if (check0Prices.Checked)
                {
                    bPrices = true;
                }

                if (checkGrandtotalOnly.Checked)
                {
                    bDisplayGrandTotal = true;
                }

                if (checkExcludePreviousExportedRecords.Checked)
                {
                    bExcludePreviousExports = true;
                }

                if (radioBtnGrpList.Checked)
                {
                    bDisplayGroupsInSortListOrder = true;
                }

                // The grid-order and group-comments flags come from form properties, which
                // LoadOptions sets from columns 13 and 12.
                if (DisplayGridOrderYN)
                {
                    bDisplayGridOrder = true;
                }

                // NewRow uses the table's schema. The positions assigned below must match the
                // column order that LoadOptions reads and Save writes.
                DataRow newRow = dsExports.Tables[strTableName].NewRow();

                // Index order: 0 filter, 1 group, 2 group totals only, 3 group ascending, 4 sort,
                // 5 sort ascending, 6 combine, 7 comments, 8 zero prices, 9 grand total, 10
                // exclude previous, 11 group list order, 12 group comments, 13 grid order, 14
                // group totals.
                newRow[0] = strFilterBy;
                newRow[1] = strGroupBy;
                newRow[2] = bDisplayGroupTotalsOnly;
                newRow[3] = bGroupOrderAsc;
                newRow[4] = strSortBy;
                newRow[5] = bSortOrderAsc;
                newRow[6] = bCombine;
                newRow[7] = bSaveComments;
                newRow[8] = bPrices;
                newRow[9] = bDisplayGrandTotal;
                newRow[10] = bExcludePreviousExports;
                newRow[11] = bDisplayGroupsInSortListOrder;
                newRow[12] = DisplayGroupCommentsYN;
                newRow[13] = bDisplayGridOrder;
                newRow[14] = bDisplayGroupTotals;

                // After this add the table holds one row, and Save writes that row.
                dsExports.Tables[strTableName].Rows.Add(newRow);
            }
            catch (Exception ex)
            {
                // An error is only shown, so the table may be left empty after the Clear above.
                objMisc.displayMessage(ex.Message, "Export Filter:SEO", true, true);
            }
        }
        
        /// <summary>
        /// Switches groups of controls between preset states chosen by ID from 1 to 7. Each case
        /// sets only the controls it names, so the result also depends on what earlier calls left
        /// behind. Case 1 is the broadest reset. No case here sets Visible back to true on the
        /// items that case 7 hides.
        /// </summary>
        private void setControls(int ID)
        {
            int iRow = -1;

            try
            {
                // grpOSE and btnMVPdoors are hidden for every ID, including values outside 1 to 7;
                // only case 7 shows them again.
                grpOSE.Enabled = false;
                grpOSE.Visible = false;

                btnMVPdoors.Enabled = false;
                btnMVPdoors.Visible = false;

                // An ID outside 1 to 7 matches no case and changes only the two items hidden
                // above.
                switch (ID)
                {
                    // Resets to defaults: no filter, no grouping, SKU ascending, all option boxes
                    // enabled and cleared, group order disabled with Ascending preselected, and
                    // the group-comments flag cleared.
                    case 1:
                        //default controls
                        gBoxFilter.Enabled = true;
                        c1GridFilter.Visible = false;
                        iRow = cboFilter.FindStringExact("None");
                        cboFilter.SelectedIndex = iRow;

                        gBoxGrouping.Enabled = true;
                        cboPrimaryGrouping.Enabled = true;
                        iRow = cboPrimaryGrouping.FindStringExact("No Grouping");
                        cboPrimaryGrouping.SelectedIndex = iRow;
                        checkGroupTotalsOnly.Checked = false;
                        checkGroupTotalsOnly.Enabled = false;
                        checkDisplayGroupTotals.Checked = false;
                        checkDisplayGroupTotals.Enabled = false;

                        gBoxGroupAscDesc.Enabled = false;
                        radioBtnGrpAsc.Checked = true;

                        gBoxSort.Enabled = true;
                        radioBtnSortSku.Checked = true;

                        gBoxSortAscDesc.Enabled = true;
                        radioBtnSortAsc.Checked = true;

                        check0Prices.Enabled = true;
                        check0Prices.Checked = false;
                        checkCombine.Enabled = true;
                        checkCombine.Checked = false;
                        checkComments.Enabled = true;
                        checkComments.Checked = false;
                        checkExcludePreviousExportedRecords.Enabled = true;
                        checkExcludePreviousExportedRecords.Checked = false;
                        checkGrandtotalOnly.Enabled = true;
                        checkGrandtotalOnly.Checked = false;
                        checkMaintainQuoteOrder.Checked = false;
                        DisplayGroupCommentsYN = false;
                        break;

                    // Locks filter, grouping choice, sort and most options. It leaves only
                    // excluding previous exports enabled and unchecks both sort radio groups.
                    case 2:
                        //no grouping controls 
                        gBoxGrouping.Enabled = true;
                        gBoxGroupAscDesc.Enabled = false;
                        checkDisplayGroupTotals.Enabled = false;
                        cboPrimaryGrouping.Enabled = false;
                        gBoxFilter.Enabled = false;
                        gBoxSort.Enabled = false;
                        radioBtnSortSku.Checked = false;
                        radioBtnSortDescription.Checked = false;
                        gBoxSortAscDesc.Enabled = false;
                        radioBtnSortAsc.Checked = false;
                        radioBtnSortDesc.Checked = false;
                        check0Prices.Enabled = false;
                        check0Prices.Checked = false;
                        checkCombine.Enabled = false;
                        checkCombine.Checked = false;
                        checkComments.Enabled = false;
                        checkComments.Checked = false;
                        checkGrandtotalOnly.Enabled = false;
                        checkGrandtotalOnly.Checked = false;
                        checkExcludePreviousExportedRecords.Enabled = true;
                        break;

                    // Disables every option group and check box listed and unchecks all their
                    // radio buttons, including excluding previous exports.
                    case 3:
                        //category controls 
                        gBoxFilter.Enabled = false;
                        cboPrimaryGrouping.Enabled = false;
                        checkGroupTotalsOnly.Enabled = false;
                        checkGroupTotalsOnly.Checked = false;
                        checkDisplayGroupTotals.Checked = false;
                        checkDisplayGroupTotals.Enabled = false;
                        gBoxGroupAscDesc.Enabled = false;
                        radioBtnGrpAsc.Checked = false;
                        radioBtnGrpDesc.Checked = false;
                        gBoxSort.Enabled = false;
                        radioBtnSortSku.Checked = false;
                        radioBtnSortDescription.Checked = false;
                        gBoxSortAscDesc.Enabled = false;
                        radioBtnSortAsc.Checked = false;
                        radioBtnSortDesc.Checked = false;
                        check0Prices.Enabled = false;
                        check0Prices.Checked = false;
                        checkCombine.Enabled = false;
                        checkCombine.Checked = false;
                        checkComments.Enabled = false;
                        checkComments.Checked = false;
                        checkExcludePreviousExportedRecords.Enabled = false;
                        break;

                    // Enables group order, preset to Ascending, and both totals boxes, and
                    // disables the grand total.
                    case 4:
                        //cphase controls 
                        gBoxGroupAscDesc.Enabled = true;
                        radioBtnGrpAsc.Checked = true;
                        checkGroupTotalsOnly.Enabled = true;
                        checkGroupTotalsOnly.Checked = false;
                        checkDisplayGroupTotals.Enabled = true;
                        checkDisplayGroupTotals.Checked = false;
                        checkComments.Enabled = true;
                        checkComments.Checked = false;
                        checkGrandtotalOnly.Checked = false;
                        checkGrandtotalOnly.Enabled = false;

                        string primaryGrouping = cboPrimaryGrouping.Text;
                        // The group-list option is allowed only when the primary grouping is
                        // something other than Project or Manufacturer; for example, "Usage"
                        // enables it and "Project" disables it. Either way it starts unchecked.
                        if (primaryGrouping == "Project" || primaryGrouping == "Manufacturer"  )
                        {
                            radioBtnGrpList.Checked = false;
                            radioBtnGrpList.Enabled = false;
                        }
                        else
                        {
                            radioBtnGrpList.Enabled = true;
                            radioBtnGrpList.Checked = false;
                        }
                        break;

                    // Disables group order and both group-totals boxes and enables comments and
                    // grand total, all unchecked.
                    case 5:
                        //Project controls 
                        gBoxGroupAscDesc.Enabled = false;
                        checkGroupTotalsOnly.Enabled = false;
                        checkGroupTotalsOnly.Checked = false;
                        checkDisplayGroupTotals.Enabled = false;
                        checkDisplayGroupTotals.Checked = false;
                        checkComments.Enabled = true;
                        checkComments.Checked = false;
                        checkGrandtotalOnly.Enabled = true;
                        checkGrandtotalOnly.Checked = false;
                        break;
                    // Re-enables most groups and option boxes. Unlike case 1, it leaves their
                    // selections unchanged, except for clearing combine, comments and grand total.
                    case 6:
                        //Usage controls
                        gBoxGroupAscDesc.Enabled = true;
                        gBoxSortAscDesc.Enabled = true;
                        checkDisplayGroupTotals.Enabled = true;
                        cboPrimaryGrouping.Enabled = true;
                        gBoxFilter.Enabled = true;
                        gBoxSort.Enabled = true;
                        check0Prices.Enabled = true;
                        checkCombine.Enabled = true;
                        checkCombine.Checked = false;
                        checkComments.Enabled = true;
                        checkComments.Checked = false;
                        checkExcludePreviousExportedRecords.Enabled = true;
                        checkGrandtotalOnly.Enabled = true;
                        checkGrandtotalOnly.Checked = false;
                        break;
                    // Hides the filter, grouping and sort groups, the price and grand-total boxes,
                    // the option buttons and the maintain-quote-order box, and shows grpOSE and
                    // btnMVPdoors in their place.
                    case 7:
                        //Quoteorder Splitter
                        btnMVPdoors.Enabled = true;
                        btnMVPdoors.Visible = true;
                        gBoxFilter.Enabled = false;
                        gBoxFilter.Visible = false;
                        gBoxGrouping.Enabled = false;
                        gBoxGrouping.Visible = false;
                        gBoxSort.Enabled = false;
                        gBoxSort.Visible = false;
                        check0Prices.Enabled = false;
                        check0Prices.Visible = false;
                        checkGrandtotalOnly.Enabled = false;
                        checkGrandtotalOnly.Visible = false;
                        // Hiding both option buttons stops options being loaded or saved while
                        // this layout is shown.
                        btnLoadOptions.Enabled = false;
                        btnLoadOptions.Visible = false;
                        btnSaveOptions.Enabled = false;
                        btnSaveOptions.Visible = false;
                        btnQuoteOrder.Enabled = false;
                        btnQuoteOrder.Visible = false;
                        grpOSE.Enabled = true;
                        grpOSE.Visible = true;
                        checkMaintainQuoteOrder.Checked = false;
                        checkMaintainQuoteOrder.Enabled = false;
                        checkMaintainQuoteOrder.Visible = false;
                        break;

                }


            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:SC", true, true);
            }
        }

        /// <summary>
        /// Fills blank values in five grouping fields of every export record with "NA", so each row
        /// has a non-empty value in these columns. Columns are addressed by position: 0, 10, 21, 30
        /// and 48. A row with fewer columns throws, which is caught and shown after the rows before
        /// it have been changed.
        /// </summary>
        private void SetDataDefaults()
        {
            string strValue = "";

            try
            {
                // With no records there is nothing to default.
                if (tblExportRecords.Rows.Count == 0)
                {
                    return;
                }

                foreach (DataRow foundRow in tblExportRecords.Rows)
                {
                    //MFG
                    strValue = "";
                    strValue = foundRow[0].ToString();
                    // ToString gives "" for both an empty string and DBNull, so both become "NA";
                    // whitespace-only values are left as they are.
                    if (strValue.Length == 0)
                    {
                        foundRow[0] = "NA";
                    }

                    //Usage
                    strValue = "";
                    strValue = foundRow[10].ToString();
                    if (strValue.Length == 0)
                    {
                        foundRow[10] = "NA";
                    }

                    //Category
                    strValue = "";
                    strValue = foundRow[21].ToString();
                    if (strValue.Length == 0)
                    {
                        foundRow[21] = "NA";
                    }

                    //CPhase
                    strValue = "";
                    strValue = foundRow[30].ToString();
                    if (strValue.Length == 0)
                    {
                        foundRow[30] = "NA";
                    }

                    //Project
                    strValue = "";
                    strValue = foundRow[48].ToString();
                    if (strValue.Length == 0)
                    {
                        foundRow[48] = "NA";
                    }

                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:SDD", true, true);
            }
        }


        /// <summary>
        /// Sets m_strPath_Data, the folder that LoadOptions and Save join directly with
        /// "Data\QGeo.xml" and "Schemas\QGeo.xsd". The value must therefore end with a backslash: a
        /// folder value ending in "QG\" gives "...QG\Data\QGeo.xml", while one without the trailing
        /// backslash would run the two names together.
        /// </summary>
        private void SetPaths()
        {
            try
            {
                m_strPath_Data = "";
                // Cleared first so that a failure inside ReadRegistry leaves an empty path rather
                // than an older one.
                m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");
                // A missing or empty registry value falls back to a fixed public-documents folder
                // that already ends in a backslash.
                if (string.IsNullOrEmpty(m_strPath_Data))
                {
                    m_strPath_Data = @"C:\Users\Public\Documents\Zenvono\QG\";
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:SP", true, true);
            }
        }

        /// <summary>
        /// Overwrites the price columns of every export record with 0 in place, so the export shows
        /// no prices. No copy is kept, so the original prices cannot be restored from these rows
        /// afterwards.
        /// </summary>
        private void SetPricesToZero()
        {
            try
            {
                //Set all the prices (columns 3,4,5,6,9) to zero in the current export data set
                foreach (DataRow foundRow in tblExportRecords.Rows)
                {
                    // Columns are addressed by position; an export table with fewer than ten
                    // columns throws here, and the rows changed before the failure stay changed.
                    foundRow[3] = 0;
                    foundRow[4] = 0;
                    foundRow[5] = 0;
                    foundRow[6] = 0;
                    foundRow[9] = 0;
                }
            }

            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:SPTZ", true, true);
            }
        }

        #endregion ===== Private functions ==================================================
    }
}
