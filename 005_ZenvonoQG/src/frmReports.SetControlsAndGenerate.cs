/*
 * Turns a stored report definition into the state of the report form's controls, and drives a
 * batch run that builds reports and prints them to PDF. setControls reads the option rows for one
 * ReportID from objReports.dsReports and sets the grouping, sorting, subtotal, comment and
 * filter-grid controls, calling setGroupSortControls and UpdateGrid_GroupByFilter along the way.
 * setMaxWidth and setMaxHeight turn page layout options into printable sizes in twips, and
 * reformatString wraps long descriptions to a line length chosen by font size. GENERATE_REPORT
 * prepares paths, tables and grids, then for each final-listing row either hands an MVP report to
 * objOseReports or looks up a ReportID and calls generateReport, then prints the PDF. Every query
 * reuses the shared strExpr and foundRows fields, so each Select replaces the previous result.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Xml.Schema;
using C1.Win.C1Preview;
using C1.Win.C1TrueDBGrid;
using C1.C1Excel;
using C1.C1Report;
using ICSharpCode.SharpZipLib;

namespace Zenvono.QG
{
    public partial class frmReports : System.Windows.Forms.Form
    {
        #region "REPORT GENERATION FUNCTIONS"
        /// <summary>
        /// Sets the form's controls from the saved options of ReportID in three passes over
        /// RD_tblReportDetailOptions and one over RD_GRID_tblReport; when a table has several rows
        /// for the report, the last row's values are the ones left on the controls. Any exception
        /// is reported through classMisc.displayMessage and leaves the controls as far as they had
        /// been set.
        /// </summary>
        private void setControls(int ReportID)
        {
            bool mergeRangesYN = false;
            bool viewCommentsYN = true;
            int groupID = -1;
            int sortCode = 1;
            int grpCode = 0;

            try
            {
                // ReportID 0 stands for no stored report, so every control stays usable and none
                // of the option tables are read.
                if (ReportID == 0)
                {  //ReportID = 0 --> make sure when generated no controls are disabled
                    EnableDisableAllControls(true);
                    return;
                }

                // Everything starts disabled; the passes below switch back on only the controls
                // this report's options allow.
                EnableDisableAllControls(false);  //disable all controls

                strExpr = "ReportID = " + ReportID;
                // foundRows and strExpr are form fields, and UpdateGrid_GroupByFilter overwrites
                // them inside this loop; foreach takes the array once at the start, so the loop
                // still walks this result.
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (System.Data.DataRow oDataRow in foundRows)
                {
                    // Column 14 holds the primary grouping code and column 30 the sort code; both
                    // casts throw if the stored value is DBNull or not an int, which ends the
                    // method in the catch block.
                    grpCode = (int)oDataRow[14];  //get the current groupID for the particular report
                    sortCode = (int)oDataRow[30];
                    switch (grpCode)
                    {  //radiobtns --> ASC/DESC/LawListing
                        case (int)clsReports.GroupProperties.GroupProject:
                        case (int)clsReports.GroupProperties.GroupCategory:
                        case (int)clsReports.GroupProperties.GroupCPhase:
                        case (int)clsReports.GroupProperties.GroupManufacturer:
                        case (int)clsReports.GroupProperties.GroupUsage:
                            checkIncludeSubtotals.Enabled = true;
                            // Column 15 is stored as a value whose text Convert.ToBoolean can
                            // parse, such as "True" or "False"; any other text throws a
                            // FormatException.
                            mergeRangesYN = System.Convert.ToBoolean(oDataRow[15].ToString());
                            if (mergeRangesYN)
                            {  //checkbox --> if is to be merged!!!!; start and stop ranges for group j
                                checkIncludeSubtotals.Checked = true;
                            }
                            else
                            {
                                checkIncludeSubtotals.Checked = false;
                            }

                            //group by control
                            groupID = -1;
                            // The combo item is found by its exact display text, so these strings
                            // must match the items loaded into cboGroupsPrimary; a missing item
                            // gives -1, and setting SelectedIndex to -1 clears the selection.
                            switch (grpCode)
                            {
                                case (int)clsReports.GroupProperties.GroupProject:
                                    groupID = cboGroupsPrimary.FindStringExact("Project");
                                    break;
                                case (int)clsReports.GroupProperties.GroupCategory:
                                    groupID = cboGroupsPrimary.FindStringExact("Category");
                                    break;
                                case (int)clsReports.GroupProperties.GroupCPhase:
                                    groupID = cboGroupsPrimary.FindStringExact("CPhase");
                                    break;
                                case (int)clsReports.GroupProperties.GroupManufacturer:
                                    groupID = cboGroupsPrimary.FindStringExact("Manufacturer");
                                    break;
                                case (int)clsReports.GroupProperties.GroupUsage:
                                    groupID = cboGroupsPrimary.FindStringExact("Usage");
                                    break;
                            }
                            cboGroupsPrimary.SelectedIndex = groupID;
                            // setGroupSortControls runs before grpGrouping2ndry.Enabled is read on
                            // the next line, so the secondary group box is tested in the state
                            // that call leaves it in.
                            setGroupSortControls(grpCode);

                            if (grpGrouping2ndry.Enabled)
                            {  //2nd option for grouping (no choice if no first item!!)
                                int sngrpCode = 0;
                                // Column 37 holds the secondary grouping code; a code with no case
                                // below leaves the secondary combo as it was.
                                sngrpCode = (int)oDataRow[37];
                                switch (sngrpCode)
                                {
                                    case (int)clsReports.GroupProperties.GroupNone:
                                        // GroupNone picks the first secondary item, guarded so an
                                        // empty combo does not throw on index 0.
                                        if (cboGroups2ndry.Items.Count > 0)
                                        {
                                            cboGroups2ndry.SelectedIndex = 0;
                                        }
                                        break;
                                    case (int)clsReports.GroupProperties.GroupProject:
                                        groupID = cboGroups2ndry.FindStringExact("Project");
                                        cboGroups2ndry.SelectedIndex = groupID;
                                        break;
                                    case (int)clsReports.GroupProperties.GroupCategory:
                                        groupID = cboGroups2ndry.FindStringExact("Category");
                                        cboGroups2ndry.SelectedIndex = groupID;
                                        break;
                                    case (int)clsReports.GroupProperties.GroupCPhase:
                                        groupID = cboGroups2ndry.FindStringExact("CPhase");
                                        cboGroups2ndry.SelectedIndex = groupID;
                                        break;
                                    case (int)clsReports.GroupProperties.GroupManufacturer:
                                        groupID = cboGroups2ndry.FindStringExact("Manufacturer");
                                        cboGroups2ndry.SelectedIndex = groupID;
                                        break;
                                    case (int)clsReports.GroupProperties.GroupUsage:
                                        groupID = cboGroups2ndry.FindStringExact("Usage");
                                        cboGroups2ndry.SelectedIndex = groupID;
                                        break;
                                }
                            }
                            break;

                        // Any code not handled above, including unknown ones, is treated as no
                        // grouping: the subtotal box is unchecked (it stays disabled from the
                        // start) and "No Grouping" is selected.
                        case (int)clsReports.GroupProperties.GroupNone:
                        default:
                            //checkbox --> if is to be merged!!!!; start and stop ranges for group j
                            checkIncludeSubtotals.Checked = false;

                            //group by control
                            groupID = -1;
                            groupID = cboGroupsPrimary.FindStringExact("No Grouping");
                            cboGroupsPrimary.SelectedIndex = groupID;
                            setGroupSortControls(grpCode);
                            break;
                    }

                    // Only a positive grouping code opens the order box; otherwise all three order
                    // radio buttons are cleared and the box is disabled.
                    if (grpCode > 0)
                    {  //turn these on if group by dbList is NOT "No Grouping"
                        gBoxOrder.Enabled = true;
                        // Sort code 3 means list order and 2 descending; 1 and any other value
                        // fall to ascending.
                        switch (sortCode)
                        {
                            case 3:  //intCode for List order
                                radioBtnGrpList.Checked = true;
                                break;

                            case 2:  //intCode for Desc order
                                radioBtnGrpDesc.Checked = true;
                                break;

                            case 1: //intCode for Asc order
                            default:
                                radioBtnGrpAsc.Checked = true;
                                break;
                        }

                        //update the grid that will restrict which items in a group will be removed from consideration (see Reports::UpdateGrid_GroupByFilter)
                        mergeRangesYN = System.Convert.ToBoolean(oDataRow[32].ToString());
                        // Column 32 decides how report groups without a row in tblGroupByFilter
                        // are marked in the group's filter table; see UpdateGrid_GroupByFilter.
                        UpdateGrid_GroupByFilter(ReportID, grpCode, mergeRangesYN);
                    }
                    else
                    {
                        radioBtnGrpAsc.Checked = false;
                        radioBtnGrpDesc.Checked = false;
                        radioBtnGrpList.Checked = false;
                        gBoxOrder.Enabled = false;
                    }
                }

                strExpr = "ReportID = " + ReportID;
                // If the report has no row here, viewCommentsYN keeps its starting value of true
                // and the full set of controls is enabled.
                foundRows = objReports.dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);
                foreach (System.Data.DataRow odataRow in foundRows)
                { //Does the user have the option of selecting the grid items???
                    // Column 6 decides whether the user may pick individual grid items and comment
                    // options for this report.
                    viewCommentsYN = System.Convert.ToBoolean(odataRow[6].ToString());
                }

                // In this branch all five group grids and the display grid are shown and enabled
                // regardless of the grouping code read above.
                if (viewCommentsYN)
                {  //yes you do 
                    if (viewCommentsYN)
                    {  //report viewer controls
                        checkAddComments.Enabled = true;
                        checkCombine.Enabled = true;
                        gBoxOrder.Enabled = true;

                        grpCategories.Enabled = true;
                        grpCPhases.Enabled = true;
                        grpMfgs.Enabled = true;
                        grpProjects.Enabled = true;
                        grpUsage.Enabled = true;

                        c1GridCategories.Show();
                        c1GridCPhase.Show();
                        c1GridMfg.Show();
                        c1GridReportProjects.Show();
                        c1GridUsage.Show();
                        c1GridDisplay.Show();

                        c1GridDisplay.Enabled = true;
                        btnDisplayAll.Enabled = true;
                        btnHideAll.Enabled = true;
                    }

                    strExpr = "ReportID = " + ReportID;
                    foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                    foreach (System.Data.DataRow odataRow in foundRows)
                    {  //Sort Options

                        //Subsort --> used when grouping columns by display (ex/ by Usage (1st) then by sku!!!!
                        mergeRangesYN = System.Convert.ToBoolean(odataRow[12].ToString());
                        if (mergeRangesYN)
                        {
                            radioBtnSortSku.Checked = true;
                        }

                        mergeRangesYN = System.Convert.ToBoolean(odataRow[13].ToString());
                        if (mergeRangesYN)
                        {
                            radioBtnSortDescription.Checked = true;
                        }

                        // The ascending sort button is checked for every row, whatever the stored
                        // options say.
                        radioBtnSortAsc.Checked = true;

                        mergeRangesYN = System.Convert.ToBoolean(odataRow[16].ToString());
                        // Column 16 drives the combine box and column 29 the add-comments box;
                        // both are set explicitly either way, so they never keep a value from an
                        // earlier report.
                        if (mergeRangesYN)
                        {
                            checkCombine.Checked = true;
                        }
                        else
                        {
                            checkCombine.Checked = false;
                        }

                        mergeRangesYN = System.Convert.ToBoolean(odataRow[29].ToString());
                        if (mergeRangesYN)
                        {
                            checkAddComments.Checked = true;
                        }
                        else
                        {
                            checkAddComments.Checked = false;
                        }
                    }
                }
                else
                {
                    checkAddComments.Checked = false;
                    checkAddComments.Enabled = false;
                    // Without item selection only the filter grid for the current grouping stays
                    // visible; grpCode here is the value from the last detail row read above, or 0
                    // when that table had no row for the report, in which case no case matches and
                    // the grids keep their current visibility.
                    switch (grpCode)
                    {
                        case (int)clsReports.GroupProperties.GroupUsage:
                            c1GridCategories.Hide();
                            c1GridCPhase.Hide();
                            c1GridMfg.Hide();
                            c1GridReportProjects.Hide();
                            c1GridUsage.Show();

                            grpCategories.Enabled = false;
                            grpCPhases.Enabled = false;
                            grpMfgs.Enabled = false;
                            grpProjects.Enabled = false;
                            grpUsage.Enabled = true;
                            break;

                        case (int)clsReports.GroupProperties.GroupManufacturer:
                            c1GridCategories.Hide();
                            c1GridCPhase.Hide();
                            c1GridMfg.Show();
                            c1GridReportProjects.Hide();
                            c1GridUsage.Hide();

                            grpCategories.Enabled = false;
                            grpCPhases.Enabled = false;
                            grpMfgs.Enabled = true;
                            grpProjects.Enabled = false;
                            grpUsage.Enabled = false;
                            break;

                        case (int)clsReports.GroupProperties.GroupCPhase:
                            c1GridCategories.Hide();
                            c1GridCPhase.Show();
                            c1GridMfg.Hide();
                            c1GridReportProjects.Hide();
                            c1GridUsage.Hide();

                            grpCategories.Enabled = false;
                            grpCPhases.Enabled = true;
                            grpMfgs.Enabled = false;
                            grpProjects.Enabled = false;
                            grpUsage.Enabled = false;
                            break;

                        case (int)clsReports.GroupProperties.GroupCategory:
                            c1GridCategories.Show();
                            c1GridCPhase.Hide();
                            c1GridMfg.Hide();
                            c1GridReportProjects.Hide();
                            c1GridUsage.Hide();

                            grpCategories.Enabled = true;
                            grpCPhases.Enabled = false;
                            grpMfgs.Enabled = false;
                            grpProjects.Enabled = false;
                            grpUsage.Enabled = false;
                            break;

                        case (int)clsReports.GroupProperties.GroupProject:
                            c1GridCategories.Hide();
                            c1GridCPhase.Hide();
                            c1GridMfg.Hide();
                            c1GridReportProjects.Show();
                            c1GridUsage.Hide();

                            grpCategories.Enabled = false;
                            grpCPhases.Enabled = false;
                            grpMfgs.Enabled = false;
                            grpProjects.Enabled = true;
                            grpUsage.Enabled = false;
                            break;

                        case (int)clsReports.GroupProperties.GroupList:
                        case (int)clsReports.GroupProperties.GroupNone:
                            c1GridCategories.Hide();
                            c1GridCPhase.Hide();
                            c1GridMfg.Hide();
                            c1GridReportProjects.Hide();
                            c1GridUsage.Hide();

                            grpCategories.Enabled = false;
                            grpCPhases.Enabled = false;
                            grpMfgs.Enabled = false;
                            grpProjects.Enabled = false;
                            grpUsage.Enabled = false;
                            break;
                    }

                    checkIncludeSubtotals.Checked = false;
                    checkIncludeSubtotals.Enabled = false;

                    checkCombine.Checked = false;
                    checkCombine.Enabled = false;

                    radioBtnSortDescription.Checked = false;
                    radioBtnSortSku.Checked = false;
                    radioBtnSortDesc.Checked = false;

                    gBoxOrder.Enabled = false;
                    // setGroupSortControls is called again because this branch has just reset the
                    // sort and order controls it may depend on.
                    setGroupSortControls(grpCode);

                    // The display grid's backing table is emptied, so no column choices from a
                    // previously loaded report remain.
                    objDataSet.Tables["tblGrid_Display"].Clear();

                    c1GridDisplay.Enabled = false;
                    btnDisplayAll.Enabled = false;
                    btnHideAll.Enabled = false;
                }

                strExpr = "ReportID = " + ReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (System.Data.DataRow oDataRow in foundRows)
                {  //is the specified report set as a Sort the grid ReportListing??
                    bool SortGridOrderYN = false;
                    // Column 38 marks the report as one whose grid order is used for sorting; this
                    // pass runs whichever branch was taken above.
                    SortGridOrderYN = System.Convert.ToBoolean(oDataRow[38].ToString());

                    if (SortGridOrderYN)
                    {  //yes; check box
                        checkSortGridOrder.Checked = true;
                    }
                    else
                    {  //no; uncheck box
                        checkSortGridOrder.Checked = false;
                    }
                }

            }
            catch (Exception ex)
            {
                // The tag passed with the message identifies the method in which the error was
                // caught.
                classMisc.displayMessage(ex.Message, "Reports:SC", true, true );
            }
        }

        /// <summary>
        /// Switches a fixed set of selection and sort controls together: true disables them all,
        /// false enables them all, without looking at any report's stored options.
        /// </summary>
        private void SetControlsForGridOrder(bool DisableYN)
        {

            try
            {
                if (DisableYN)
                {
                    grpCategories.Enabled = false;
                    grpCPhases.Enabled = false;
                    grpMfgs.Enabled = false;
                    grpProjects.Enabled = false;
                    grpUsage.Enabled = false;

                    gBoxGrouping.Enabled = false;
 
                    btnHideAll.Enabled = false;
                    btnDisplayAll.Enabled = false;

                    c1GridDisplay.Enabled = false;

                    checkAddComments.Enabled = false;
 
                    radioBtnSortDescription.Enabled = false;
                    radioBtnSortSku.Enabled = false;
                }
                else
                {
                    grpCategories.Enabled = true;
                    grpCPhases.Enabled = true;
                    grpMfgs.Enabled = true;
                    grpProjects.Enabled = true;
                    grpUsage.Enabled = true;

                    gBoxGrouping.Enabled = true;

                    btnHideAll.Enabled = true;
                    btnDisplayAll.Enabled = true;

                    c1GridDisplay.Enabled = true;

                    checkAddComments.Enabled = true;

                    radioBtnSortDescription.Enabled = true;
                    radioBtnSortSku.Enabled = true;
                }
            }
            catch (System.Exception excep)
            {
                classMisc.displayMessage(excep.Message, "Reports:SCFGO", true, true);
            }

        }

        /// <summary>
        /// Keeps the Generate button's visibility and enabled state in step, so it is never visible
        /// but disabled or hidden but enabled.
        /// </summary>
        private void setGenerateControl(bool EnableYN)
        {
            if (EnableYN)
            {
                btnGenerate.Visible = true;
                btnGenerate.Enabled = true;
            }
            else
            {
                btnGenerate.Visible = false;
                btnGenerate.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the printable width in twips (1440 per inch) from the report's layout row.
        /// Worked example with 0.5 inch margins: flag true gives (8.5 - 1.0) * 1440 = 10800, flag
        /// false gives (11.0 - 1.0) * 1440 = 14400. With no layout row the defaults (flag true, 0.5
        /// margins) give 10800; after an exception the value computed so far, normally 0.0, is
        /// returned.
        /// </summary>
        private double setMaxWidth(int ReportID)
        {
            bool landscape = true;
            double MaxWidth = 0.0;
            double PgLMargin = 0.5, PgRMargin = 0.5;

            try
            {
                strExpr = "ReportID = " + ReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
                foreach (System.Data.DataRow oDataRow in foundRows)
                {
                    // Column 1 is the orientation flag, columns 4 and 5 the left and right margins
                    // in inches; the double casts throw unless those columns hold doubles.
                    landscape = System.Convert.ToBoolean(oDataRow[1].ToString());

                    PgLMargin = (double)oDataRow[4];
                    PgRMargin = (double)oDataRow[5];
                }

                if (landscape)
                {
                    MaxWidth = (8.5 - (PgLMargin + PgRMargin)) * 1440;
                }
                else
                {
                    MaxWidth = (11.0 - (PgLMargin + PgRMargin)) * 1440;
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:Max Width", true, true);
            }

            return MaxWidth;
        }

        /// <summary>
        /// Mirror of setMaxWidth on the other page dimension, subtracting the same left and right
        /// margins: with 0.5 inch margins, flag true gives (11.0 - 1.0) * 1440 = 14400 and flag
        /// false gives (8.5 - 1.0) * 1440 = 10800. It returns 0.0 if the exception is raised before
        /// a height is computed.
        /// </summary>
        private double setMaxHeight(int ReportID)
        {
            bool landscape = true;
            double MaxHeight = 0.0;
            double PgLMargin = 0.5, PgRMargin = 0.5;

            try
            {
                strExpr = "ReportID = " + ReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
                foreach (System.Data.DataRow oDataRow in foundRows)
                {
                    landscape = System.Convert.ToBoolean(oDataRow[1].ToString());

                    PgLMargin = (double)oDataRow[4];
                    PgRMargin = (double)oDataRow[5];
                }

                if (landscape)
                {
                    MaxHeight = (11.0 - (PgLMargin + PgRMargin)) * 1440;
                }
                else
                {
                    MaxHeight = (8.5 - (PgLMargin + PgRMargin)) * 1440;
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:Max Ht", true, true);
            }

            return MaxHeight;
        }

        /// <summary>
        /// Sets m_strPath_Data, which GENERATE_REPORT needs before createDsTables runs.
        /// </summary>
        private void SetPaths()
        {
            try
            {
                m_strPath_Data = "";
                // A missing or empty registry value falls back to a fixed folder ending in a
                // backslash.
                m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");
                if ((string.IsNullOrEmpty(m_strPath_Data)))
                {
                    m_strPath_Data = @"C:\Users\Public\Documents\Zenvono\QG\";
                }
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:SP", true, true);
            }

        }

        /// <summary>
        /// Places and sizes the print preview control in pixels on the form.
        /// </summary>
        private void SetC1PrinterProperties()
        {

            try
            {
                ppvCustomerReports.Location = new System.Drawing.Point(350, 57);
                ppvCustomerReports.Height = 665;
                ppvCustomerReports.Width = 750;
            }
            catch (System.Exception excep)
            {
                classMisc.displayMessage(excep.Message, "Reports:SPP", true, true);
            }
        }

        /// <summary>
        /// Flattens a description to one line and then replaces chosen spaces with "\n" so it
        /// wraps. Line breaks are aimed at multiples of maxCharLine counted from the start of the
        /// string, not from the previous break. A null strValue throws on Trim, is caught, and ""
        /// is returned.
        /// </summary>
        private string reformatString(string strValue, double fontSize)
        {
            int maxCharLine = 50;  //artificial max number of characters per line in a multi-line description
            string strNewVal = "";

            try
            {
                //remove the carriage returns and start over (676) removing the "\r" CHAR(13)
                strNewVal = strValue.Trim();
                // Each pass finds and removes the first "\r" until IndexOf returns -1.
                int iPos = 0;
                while (iPos > -1)
                {
                    iPos = strNewVal.IndexOf("\r", 0, strNewVal.Length);
                    if (iPos > -1)
                    {
                        strNewVal = strNewVal.Remove(iPos, 1);
                    }
                }

                //remove the carriage returns and start over (676)
                iPos = 0;
                // Each "\n" is replaced by a space, so old line breaks do not join words together.
                while (iPos > -1)
                {
                    iPos = strNewVal.IndexOf("\n", 0, strNewVal.Length);
                    if (iPos > -1)
                    {
                        strNewVal = strNewVal.Remove(iPos, 1);
                        strNewVal = strNewVal.Insert(iPos, " ");
                    }
                }

                // Larger fonts get shorter lines: 14 and above gives 25 characters, exactly 12
                // gives 40, and every other size, including 13 or 10, gives 70.
                if (fontSize >= 14)
                {
                    maxCharLine = 25;
                }
                else if (fontSize == 12)
                {
                    maxCharLine = 40;
                }
                else
                {
                    maxCharLine = 70;
                }
                int iBreakNo = 1;

                // Every change below swaps one character for another, so the string length never
                // changes and the indexes stay valid.
                if (strNewVal.Length > maxCharLine)
                {
                    iPos = 0;
                    // The loop runs once per character of the flattened text, while iPos is the
                    // position that is compared against the break points.
                    foreach (char oChar in strNewVal.ToCharArray())
                    {
                        // At a break point, a space there is swapped for "\n"; otherwise the code
                        // walks left to the nearest space. Worked example at size 12 (limit 40) on
                        // a 60-character text whose index 40 is a letter and index 37 a space: 39
                        // and 38 fail, 37 becomes "\n", iPos drops to 37, and the next break point
                        // is 80, beyond the text, so only one break is made.
                        if (iPos == maxCharLine * iBreakNo)
                        {
                            if (strNewVal[iPos] == ' ')
                            {
                                strNewVal = strNewVal.Remove(iPos, 1);
                                strNewVal = strNewVal.Insert(iPos, "\n");
                            }
                            else
                            {
                                //not an empty space?; find the next closest place to insert the \n (return)
                                bool foundYN = false;
                                int iVal = iPos - 1;
                                while (!foundYN && iVal >= 0)
                                {
                                    int iSpacePos = 0;
                                    // With a count of 1, IndexOf tests only the single character
                                    // at iVal.
                                    iSpacePos = strNewVal.IndexOf(" ", iVal, 1);
                                    if (iSpacePos > -1)
                                    {   //space found
                                        foundYN = true;
                                    }
                                    else
                                    {  //try the next space to the left
                                        iVal--;
                                    }
                                }
                                if (iVal >= 0)
                                {
                                    strNewVal = strNewVal.Remove(iVal, 1);
                                    strNewVal = strNewVal.Insert(iVal, "\n");
                                }
                                // iPos moves back to the break just made; when no space was found
                                // iVal is -1, no break is inserted, and iPos restarts at 0 after
                                // the increment below.
                                iPos = iVal;
                            }

                            iBreakNo++;
                        }
                        iPos++;  //index in to the string
                    }

                }

            }
            catch (System.Exception excep)
            {
                classMisc.displayMessage(excep.Message, "Reports:reformatString()", true, true);
            }

            // Returns the flattened text even when it was short enough not to need breaks.
            return strNewVal;
        }

        /// <summary>
        /// Marks each row of the filter table for the given grouping, putting true or false in
        /// column 1 according to whether tblGroupByFilter lists that group for the report. Project,
        /// GroupNone and unlisted codes map to no table, so nothing changes for them.
        /// </summary>
        private void UpdateGrid_GroupByFilter(int iReportID, int iGroupID, bool IncludeNonListedGroupsYN)
        {
            string varPK = "";
            string strTableName = "";

            try
            {
                switch (iGroupID)
                {
                    case (int)clsReports.GroupProperties.GroupCategory:
                        strTableName = "tblReportCategories";
                        break;
                    case (int)clsReports.GroupProperties.GroupCPhase:
                        strTableName = "tblReportCPhase";
                        break;
                    case (int)clsReports.GroupProperties.GroupManufacturer:
                        strTableName = "tblReportMfg";
                        break;

                    case (int)clsReports.GroupProperties.GroupUsage:
                        strTableName = "tblReportUsage";
                        break;

                    case (int)clsReports.GroupProperties.GroupNone:  //no group for these
                    case (int)clsReports.GroupProperties.GroupProject:
                        break;
                }

                // An empty table name means this grouping has no filter table, so the method
                // returns without touching any rows.
                if (strTableName.Length > 0)
                {
                    if (objReports.dsReports.Tables[strTableName].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow oDataRow2 in objReports.dsReports.Tables[strTableName].Rows)
                        {
                            varPK = "";
                            // Column 0 holds the group key, passed through classMisc.format_string
                            // before it is used in the filter expression.
                            varPK = oDataRow2[0].ToString();
                            varPK = classMisc.format_string(varPK, 1);

                            // The key is placed inside single quotes in a DataTable.Select
                            // expression, and this overwrites the shared strExpr and foundRows.
                            strExpr = "ReportID = " + iReportID + " AND Group = '" + varPK + "'";
                            foundRows = objReports.dsReports.Tables["tblGroupByFilter"].Select(strExpr);
                            // A group listed in tblGroupByFilter is always set to true;
                            // IncludeNonListedGroupsYN decides only the rows without a filter
                            // entry.
                            if (foundRows.Length == 0)
                            {  //no such item (check if "don't" merge as a primary condition!!!
                                if (IncludeNonListedGroupsYN)
                                {  //yes, merge!!! (default is no merge, meaning you need to write the entry
                                    oDataRow2[1] = true;
                                }
                                else
                                {  //the default is "don't merge
                                    oDataRow2[1] = false;
                                }
                            }
                            else
                            {
                                oDataRow2[1] = true;
                            }

                        }
                    }
                }
            }

            catch (System.Exception excep)
            {
                classMisc.displayMessage(excep.Message, "Reports:UGrid_GBF", true, true);
            }
        }
        #endregion
                
        /// <summary>
        /// Builds and prints to PDF the reports for the final listing whose UID is iFinalListingID.
        /// It returns true when at least one PrintPDF_FinalListings call succeeds, and false when
        /// no row matches, no print succeeds, the run stops early, or an exception occurs.
        /// </summary>
        public bool GENERATE_REPORT(int iFinalListingID, string strFileName, System.Data.DataSet objDS_FinalListings)
        {
            bool genPDF_YN = false;

            try
            {
                // m_FormLoadingYN is held true only while the setup calls below run, and is
                // cleared before any report is generated.
                m_FormLoadingYN = true;
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                m_CadSoftQuoteYN = false;
                m_ReportGenerationCompleteYN = true;
                m_CompleteReportGenerationYN = true;   
                m_strCurrentBanner = "";
                SetPaths();
                // createDsTables comes after SetPaths because it needs the data path;
                // populateGrids and the XML load follow once the tables exist.
                createDsTables(); // createDsTables()... after setting path!!
                populateGrids();

                SetTaxOptionControls();

                objReports.OpenFileXML();
   
                m_FormLoadingYN = false;

                //find the details for the specified final Listing (called per Customer; see frmCustomers::btnMisc_Click()
                strExpr = "UID = " + iFinalListingID;
                // Rows are picked from the caller's tblGrid by UID; column 2 holds the report name
                // and column 4 the PDF file name.
                DataRow[] oDataRows = objDS_FinalListings.Tables["tblGrid"].Select(strExpr);
                foreach (System.Data.DataRow oDataRow in oDataRows)
                {  //only one row in the table!!
                    string strReportName = oDataRow[2].ToString();
                    string strPDFFile = oDataRow[4].ToString();

                    // m_ReportGenerationCompleteYN starts true, so the first row always runs; it
                    // is cleared before each non-MVP generateReport call, so a later row returns
                    // false unless it was set back to true.
                    if (!m_ReportGenerationCompleteYN)
                    {
                        return false;  //if the first report fails ... we can stop and save time
                    }
                    m_CompleteReportGenerationYN = true;

                    // Names starting with MVP or MSP go to objOseReports through the exact-name
                    // table below; all other names are looked up in RD_GRID_tblReport.
                    if (strReportName.StartsWith("MVP") || strReportName.StartsWith("MSP"))
                    {
                        int ReportProperty = 0;
                        // The match is on the full, case-sensitive name, so a name with a prefix
                        // but not listed here leaves ReportProperty at 0 and nothing is generated,
                        // though the PDF print below is still tried.
                        switch (strReportName)
                        {
                            case "MVP Interior Door Units":
                                ReportProperty = (int)clsOseReports.ReportGeneration.ProductInteriorDoorSets;
                                break;
                            case "MVP Weatherstrip Door Units":
                                ReportProperty = (int)clsOseReports.ReportGeneration.ProductWeatherstripSets;
                                break;
                            case "MVP Interior Trim Consolidated":
                                ReportProperty = (int)clsOseReports.ReportGeneration.ProductTrimConsolidated;
                                break;
                            case "MVP Interior Trim by Location":
                                ReportProperty = (int)clsOseReports.ReportGeneration.ProductTrimByLocation;
                                break;
                            case "MVP-MSP Stairs":
                                ReportProperty = (int)clsOseReports.ReportGeneration.Stairs;
                                break;
                            case "MVP Lumber":
                                ReportProperty = (int)clsOseReports.ReportGeneration.Lumber;
                                break;
                            case "MVP Hardware":
                                ReportProperty = (int)clsOseReports.ReportGeneration.Hardware;
                                break;
                            case "MVP Miscellaneous":
                                ReportProperty = (int)clsOseReports.ReportGeneration.MiscellaneousItems;
                                break;
                            case "MVP Interior Door Parts List":
                                ReportProperty = (int)clsOseReports.ReportGeneration.ProductIndividualInteriorDoors;
                                break;
                            case "MVP Weatherstrip Door Parts List":
                                ReportProperty = (int)clsOseReports.ReportGeneration.ProductIndividualExteriorDoors;
                                break;
                            case "MVP Interior Door Units NO Pricing":
                                ReportProperty = (int)clsOseReports.ReportGeneration.ProductInteriorDoorSets_NoPricing;
                                break;
                            case "MVP Weatherstrip Door Units NO Pricing":
                                ReportProperty = (int)clsOseReports.ReportGeneration.ProductWeatherstripSets_NoPricing;
                                break;
                            case "MVP Interior Trim Consolidated NO Pricing":
                                ReportProperty = (int)clsOseReports.ReportGeneration.ProductTrimConsolidated_NoPricing;
                                break;
                            case "MVP Interior Trim by Location NO Pricing":
                                ReportProperty = (int)clsOseReports.ReportGeneration.ProductTrimByLocation_NoPricing;
                                break;
                            case "MVP-MSP Stairs NO Pricing":
                                ReportProperty = (int)clsOseReports.ReportGeneration.Stairs_NoPricing;
                                break;
                            case "MVP Lumber NO Pricing":
                                ReportProperty = (int)clsOseReports.ReportGeneration.Lumber_NoPricing;
                                break;
                            case "MVP Hardware NO Pricing":
                                ReportProperty = (int)clsOseReports.ReportGeneration.Hardware_NoPricing;
                                break;
                            case "MVP Miscellaneous NO Pricing":
                                ReportProperty = (int)clsOseReports.ReportGeneration.MiscellaneousItems_NoPricing;
                                break;
                            case "MVP Summary":
                                ReportProperty = (int)clsOseReports.ReportGeneration.Summary;
                                break;
                            case "MVP Interior Special Order Door Units":
                                ReportProperty = (int)clsOseReports.ReportGeneration.ProductInteriorSpecialOrderDoorUnits;
                                break;
                            case "MVP Weatherstrip Special Order Door Units":
                                ReportProperty = (int)clsOseReports.ReportGeneration.ProductWeatherstripSpecialOrderDoorUnits;
                                break;
                            case "MVP Special Order (non Door) Items":
                                ReportProperty = (int)clsOseReports.ReportGeneration.SpecialOrderNonDoorItems;
                                break;
                        }

                        if (ReportProperty > 0)
                        {
                            objOseReports.GenerateReport(ReportProperty, objQuote);
                        }
                    }
                    else
                    {
                        //get the id first!!!!
                        strExpr = "ReportName = '" + strReportName.Replace("'", "''") + "'";
                        // Single quotes in the name are doubled so the DataTable.Select string
                        // literal stays intact.
                        DataRow[] oDataRows2 = objReports.dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);
                        foreach (System.Data.DataRow oDataRow2 in oDataRows2)
                        {
                            // The last matching row's ID wins; when no row matches, m_iReportID
                            // keeps whatever value it already held.
                            m_iReportID = (int)oDataRow2[0];
                        }
                        // The flag is cleared before generateReport runs and is checked at the top
                        // of the next row.
                        m_ReportGenerationCompleteYN = false;
                        if (m_iReportID > 0)
                        {
                            generateReport();
                        }
                    }

                    // Printing runs for every row, on either branch, whether or not a report was
                    // generated for it.
                    if (PrintPDF_FinalListings(strPDFFile , strFileName ))
                      {
                          genPDF_YN = true;
                      }
                }
                

            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:GR", true, true);
                // Any exception makes the whole call report failure, even if an earlier PDF was
                // already printed.
                genPDF_YN = false;
            }


            return genPDF_YN;
        }

    }
}
