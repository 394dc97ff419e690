/*
 * Builds the ordered record table behind the customer quote reports and runs report generation on
 * a Windows form. groupReportRecords sorts rows into primary groups through list-based or
 * name-based helpers, fills each GroupTotalPrice row with the subtotal of the item rows before it,
 * renumbers RecordID, and can hand the table to GroupReportRecords_2ndry for a second grouping
 * level. filterReportCommentRecords drops comment rows such as project headers, footers and group
 * notes, or moves them, so that RecordID order matches the chosen grouping. generateReport and
 * generateReportOSE build a report document and give it to the preview control, and QuickPrintMVP
 * prints each flagged MVP report in turn through generateReportOSE. The methods share form-level
 * scratch fields (strExpr, strSort, foundRows, msg, strSQL), so each call overwrites what the
 * previous one left there, and each method catches its exceptions and shows them through
 * classMisc.displayMessage.
 */
#region Using Directives

using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Data.OleDb;
using C1.Win.C1TrueDBGrid;
using Zenvono;

#endregion

namespace Zenvono.QG
{
    /// <summary>
    /// Summary description for frmReports.
    /// </summary>
    public partial class frmReports : System.Windows.Forms.Form
    {
        #region Private Functions

        //Remove any previously flagged comment record if the Project, Category, CPhase, or Usage group option no longer exists.
        //Update the Record ID for subsequent records after a record is deleted.
        private DataTable filterReportCommentRecords(DataTable objTable_ReportRecords)
        {
            // Works in three passes. First, non-comment rows plus GroupHeader and GroupTotalPrice
            // rows are copied into a schema-only clone and numbered 0, 1, 2…. Second, every other
            // comment row is put back at a slot worked out from its CommentType, and the rows at
            // and after that slot move down by one. Last, the clone, sorted by RecordID, replaces
            // the caller's rows. iRecordID first serves as the running number and later as the
            // target slot, with -1 meaning the comment row is dropped.
            int iRecordID = 0;
            int iUniqueID = 0;
            string strFind = "";
            string strGroupOption = "No Grouping";
            string strCommentType = "";
            bool YesNoYN;
            int iParentID;
            int iParentRecordCount;
            //
            DataRow dataRow;
            DataRow[] foundRowsTemp;
            DataTable objDataTable_Temp = null;
            try
            {
                // The primary grouping choice decides which comment types survive; the switch
                // below tests the same value again.
                strGroupOption = cboGroupsPrimary.Text;
                // Project headers and footers are kept only under project grouping, so under any
                // other grouping they are deleted here. Under No Grouping they are not deleted
                // here, but the switch below gives them no slot, so they are dropped as well.
                if (strGroupOption != "No Grouping" && strGroupOption != "Project")
                {
                    strExpr = "CommentRecordYN = True AND (CommentType = 'Project Header' OR CommentType = 'Project Footer')";
                    foundRows = objTable_ReportRecords.Select(strExpr);
                    foreach (DataRow row in foundRows)
                    {
                        row.Delete();
                    }
                    // AcceptChanges removes the deleted rows from the table for good, so the later
                    // passes over Rows and Select never see them.
                    objTable_ReportRecords.AcceptChanges();
                }
                //
                ArrayList objAList_ParentID = new ArrayList();
                // Clone copies the columns but no rows; the clone gathers the rows that keep their
                // relative order.
                objDataTable_Temp = objTable_ReportRecords.Clone();
                foreach (DataRow row in objTable_ReportRecords.Rows)
                {
                    YesNoYN = false;
                    strCommentType = "";
                    strCommentType = row[(int)QGColumn.CommentType].ToString();
                    // Convert.ToBoolean on the cell's text accepts only "True" or "False" in any
                    // case; any other text, including an empty cell, throws and ends the method
                    // through the catch.
                    YesNoYN = System.Convert.ToBoolean(row[(int)QGColumn.CommentRecordYN].ToString());
                    // GroupHeader and GroupTotalPrice rows stay in place with the item rows; every
                    // other comment row is set aside by UniqueID so it can be placed again later.
                    if (YesNoYN && strCommentType != "GroupHeader" && strCommentType != "GroupTotalPrice")
                    {
                        iUniqueID = (int)row[(int)QGColumn.UniqueID];
                        objAList_ParentID.Add(iUniqueID);
                    }
                    else  //Default is objTable_Temp
                    {
                        objDataTable_Temp.ImportRow(row);
                    }
                }

                // Numbering follows the original row order, so after this pass RecordID runs from
                // 0 to n-1 without gaps, and the slot arithmetic below relies on that.
                foreach (DataRow row in objDataTable_Temp.Rows)
                {
                    row[(int)QGColumn.RecordID] = iRecordID;
                    iRecordID++;
                }

                // Comment rows are placed again in the order they had in the original table, and
                // each insertion shifts rows already in the clone, including comment rows inserted
                // earlier.
                foreach (int iID in objAList_ParentID)
                {
                    strExpr = "UniqueID = " + iID;
                    // Every row with this UniqueID is handled, so duplicate UniqueIDs produce one
                    // placed copy per row.
                    foundRows = objTable_ReportRecords.Select(strExpr);
                    foreach (DataRow row in foundRows)
                    {
                        iRecordID = -1;
                        iParentID = -1;
                        strFind = "";
                        strCommentType = row[(int)QGColumn.CommentType].ToString();
                        switch (strCommentType)
                        {
                            // An associated product note goes directly after its parent item,
                            // found by ParentUID. For example, a parent at RecordID 4 gives slot
                            // 5: rows 5, 6, … move to 6, 7, … and the note takes 5. A parent that
                            // is not found leaves -1, and the note is dropped.
                            case "Associated Product":
                                iParentID = (int)row[(int)QGColumn.ParentUID];
                                strExpr = "UniqueID = " + iParentID;
                                foundRowsTemp = objDataTable_Temp.Select(strExpr);
                                foreach (DataRow dataRowTemp in foundRowsTemp)
                                {
                                    // If several rows share the parent UniqueID, the last one
                                    // returned decides the slot.
                                    iRecordID = (int)dataRowTemp[(int)QGColumn.RecordID];
                                }
                                if (iRecordID == -1)
                                {
                                    break;
                                }
                                iRecordID++;
                                //Move other associated Product records down by 1.
                                strExpr = "RecordID >= " + iRecordID;
                                strSort = "RecordID Asc";
                                foundRowsTemp = objDataTable_Temp.Select(strExpr, strSort);
                                foreach (DataRow rowAP in foundRowsTemp)
                                {
                                    iParentRecordCount = (int)rowAP[(int)QGColumn.RecordID];
                                    rowAP[(int)QGColumn.RecordID] = iParentRecordCount + 1;
                                }
                                break;
                            // Only under project grouping: the header takes the slot of the first
                            // row whose ProjectName matches its ProjectCommentHeader, and that row
                            // and all rows after it move down by one, so the header lands just
                            // above its project.
                            case "Project Header":
                                if (strGroupOption == "Project")
                                {
                                    strFind = row[(int)QGColumn.ProjectCommentHeader].ToString();
                                    // Single quotes are doubled because the value sits between
                                    // quotes inside a DataTable filter expression.
                                    strExpr = "ProjectName = '" + strFind.Replace("'", "''") + "'";
                                    strSort = "RecordID Asc";
                                    foundRowsTemp = objDataTable_Temp.Select(strExpr, strSort);
                                    if (foundRowsTemp.Length > 0)
                                    {
                                        iRecordID = (int)foundRowsTemp[0][(int)QGColumn.RecordID];
                                    }
                                    //Move other records down by 1.
                                    strExpr = "RecordID >= " + iRecordID;
                                    strSort = "RecordID Asc";
                                    foundRowsTemp = objDataTable_Temp.Select(strExpr, strSort);
                                    foreach (DataRow rowHdr in foundRowsTemp)
                                    {
                                        int iRecordCount = (int)rowHdr[(int)QGColumn.RecordID];
                                        rowHdr[(int)QGColumn.RecordID] = iRecordCount + 1;
                                    }
                                }
                                break;
                            // Only under project grouping: the footer goes one past the highest
                            // RecordID of its project. For example, a project ending at 9 puts the
                            // footer at 10 and moves rows 10 onward to 11 onward.
                            case "Project Footer":
                                if (strGroupOption == "Project")
                                {
                                    iParentRecordCount = 0;
                                    strFind = row[(int)QGColumn.ProjectCommentHeader].ToString();
                                    strExpr = "ProjectName = '" + strFind.Replace("'", "''") + "'";
                                    strSort = "RecordID Desc";
                                    foundRowsTemp = objDataTable_Temp.Select(strExpr, strSort);
                                    if (foundRowsTemp.Length > 0)
                                    {
                                        iParentRecordCount = (int)foundRowsTemp[0][(int)QGColumn.RecordID];
                                        iRecordID = iParentRecordCount + 1;
                                    }
                                    // The shift runs only when the project's last row has a
                                    // RecordID above 0.
                                    if (iParentRecordCount > 0)
                                    {
                                        strExpr = "RecordID >= " + iRecordID;
                                        strSort = "RecordID Asc";
                                        foundRowsTemp = objDataTable_Temp.Select(strExpr, strSort);
                                        foreach (DataRow rowFtr in foundRowsTemp)
                                        {
                                            int iRecordCount = (int)rowFtr[(int)QGColumn.RecordID];
                                            rowFtr[(int)QGColumn.RecordID] = iRecordCount + 1;
                                        }
                                    }
                                }
                                break;
                            // The quote footer is added after the current highest RecordID, so no
                            // rows need shifting; on an empty clone the slot stays -1 and the
                            // footer is dropped.
                            case "Quote Footer":
                                strExpr = "RecordID >= 0";
                                strSort = "RecordID Desc";
                                foundRowsTemp = objDataTable_Temp.Select(strExpr, strSort);
                                foreach (DataRow rowFtr in foundRowsTemp)
                                {
                                    // Every pass reads element 0 of the descending sort, so the
                                    // loop sets the same value, highest RecordID + 1, once per
                                    // row.
                                    iRecordID = (int)foundRowsTemp[0][(int)QGColumn.RecordID] + 1;
                                }
                                break;
                            // A category, CPhase or usage note is kept only when its type matches
                            // the primary grouping. It is placed above the first row of its group,
                            // the same way as a project header, and category notes match on the
                            // Status column.
                            case "Category":
                            case "CPhase":
                            case "Usage":
                                if (strGroupOption == strCommentType)
                                {
                                    strFind = "";
                                    string strColName = "";
                                    switch (strGroupOption)
                                    {
                                        case "Category":
                                            strFind = row[(int)QGColumn.Status].ToString();
                                            strColName = "Status";
                                            break;
                                        case "CPhase":
                                            strFind = row[(int)QGColumn.CPhase].ToString();
                                            strColName = strGroupOption;
                                            break;
                                        case "Usage":
                                            strFind = row[(int)QGColumn.Usage].ToString();
                                            strColName = strGroupOption;
                                            break;
                                    }
                                    // strColName is never empty here, because the outer test
                                    // already limits strGroupOption to the three inner cases.
                                    if (strColName.Length > 0)
                                    {
                                        strExpr = strColName + " = '" + strFind.Replace("'", "''") + "'";
                                        strSort = "RecordID Asc";
                                        foundRowsTemp = objDataTable_Temp.Select(strExpr, strSort);
                                        if (foundRowsTemp.Length > 0)
                                        {
                                            iRecordID = (int)foundRowsTemp[0][(int)QGColumn.RecordID];
                                        }
                                        strExpr = "RecordID >= " + iRecordID;
                                        strSort = "RecordID Asc";
                                        foundRowsTemp = objDataTable_Temp.Select(strExpr, strSort);
                                        foreach (DataRow rowCat in foundRowsTemp)
                                        {
                                            int iRecordCount = (int)rowCat[(int)QGColumn.RecordID];
                                            rowCat[(int)QGColumn.RecordID] = iRecordCount + 1;
                                        }
                                    }
                                }
                                break;
                        }
                        //
                        if (iRecordID > -1)
                        {
                            // A slot of -1 means the comment row is left out. Otherwise a copy is
                            // built field by field and added at the end of the clone's Rows, and
                            // only its RecordID gives it its place.
                            dataRow = objDataTable_Temp.NewRow();
                            dataRow[(int)QGColumn.ProjName] = row[(int)QGColumn.ProjName];
                            dataRow[1] = row[1];
                            dataRow[(int)QGColumn.ProductSKU] = row[(int)QGColumn.ProductSKU];
                            dataRow[(int)QGColumn.CalcUnitPrice] = row[(int)QGColumn.CalcUnitPrice];
                            dataRow[4] = row[4];
                            dataRow[5] = row[5];
                            dataRow[6] = row[6];
                            dataRow[7] = row[7];
                            dataRow[8] = row[8];
                            dataRow[(int)QGColumn.ExtPrice] = row[(int)QGColumn.ExtPrice];
                            dataRow[(int)QGColumn.Status] = row[(int)QGColumn.Status];
                            dataRow[11] = row[11];
                            dataRow[12] = row[12];
                            dataRow[13] = row[13];
                            dataRow[14] = row[14];
                            dataRow[15] = row[15];
                            dataRow[16] = row[16];
                            dataRow[17] = row[17];
                            dataRow[18] = row[18];
                            dataRow[19] = row[19];
                            dataRow[20] = row[20];
                            dataRow[(int)QGColumn.CPhase] = row[(int)QGColumn.CPhase];
                            // The copy is forced to be a comment record and gets the computed slot
                            // instead of the source RecordID.
                            dataRow[(int)QGColumn.CommentRecordYN] = true;
                            dataRow[(int)QGColumn.RecordID] = iRecordID;
                            dataRow[24] = row[24];
                            dataRow[25] = row[25];
                            dataRow[26] = row[26];
                            dataRow[27] = row[27];
                            dataRow[28] = row[28];
                            dataRow[29] = row[29];
                            dataRow[(int)QGColumn.MfgID] = row[(int)QGColumn.MfgID];
                            dataRow[31] = row[31];
                            dataRow[32] = row[32];
                            dataRow[33] = row[33];
                            dataRow[34] = row[34];
                            dataRow[35] = row[35];
                            dataRow[36] = row[36];
                            dataRow[37] = row[37];
                            dataRow[38] = row[38];
                            dataRow[39] = row[39];
                            dataRow[40] = row[40];
                            dataRow[41] = row[41];
                            dataRow[42] = row[42];
                            dataRow[43] = row[43];
                            dataRow[44] = row[44];
                            dataRow[45] = row[45];
                            dataRow[46] = row[46];
                            dataRow[47] = row[47];
                            dataRow[(int)QGColumn.Usage] = row[(int)QGColumn.Usage];
                            dataRow[49] = row[49];
                            dataRow[50] = row[50];
                            dataRow[(int)QGColumn.UniqueID] = row[(int)QGColumn.UniqueID];
                            dataRow[(int)QGColumn.CommentType] = row[(int)QGColumn.CommentType];
                            dataRow[(int)QGColumn.ProjectCommentHeader] = row[(int)QGColumn.ProjectCommentHeader];
                            dataRow[(int)QGColumn.ParentUID] = row[(int)QGColumn.ParentUID];
                            dataRow[55] = row[55];
                            dataRow[56] = row[56];
                            dataRow[60] = row[60];
                            dataRow[(int)QGColumn.GrpMaxForCalcYN] = row[(int)QGColumn.GrpMaxForCalcYN];
                            dataRow[62] = row[62];
                            //Insert NewRow into datatable
                            objDataTable_Temp.Rows.Add(dataRow);
                        }
                    }
                }
                // Sorting by RecordID turns the slot numbers into the final row order.
                strExpr = "RecordID >= 0";
                strSort = "RecordID Asc";
                foundRows = objDataTable_Temp.Select(strExpr, strSort);
                // If the clone ended up empty, the caller's table is left as it stood after the
                // header deletion above.
                if (foundRows.Length > 0)
                {
                    // Clear empties the caller's table and ImportRow copies each sorted row back,
                    // so the same table object is returned with its rows in RecordID order.
                    objTable_ReportRecords.Clear();
                    foreach (DataRow row in foundRows)
                    {
                        objTable_ReportRecords.ImportRow(row);
                    }
                }
            }
            catch (Exception ex)
            {
                // On any error the message is shown, and the table is returned in whatever state
                // it had reached.
                classMisc.displayMessage(ex.Message, "Reports:FRCR", true, true);
            }
            finally
            {
                if (objDataTable_Temp != null)
                {
                    // The clone is disposed on every exit; its rows are needed only until the
                    // import above.
                    objDataTable_Temp.Dispose();
                }
            }
            //
            return objTable_ReportRecords;
        }
        /// <summary>
        /// Pads a numeric string to at least two decimals and puts "$ " in front: "12" and "12."
        /// both become "$ 12.00", "12.5" becomes "$ 12.50", and "12.345" keeps all three digits as
        /// "$ 12.345". It does no rounding and adds no digit grouping.
        /// </summary>
        private string FormatPriceString(string strPrice)
        {
            int intPeriodLocation = -1;
            string strTemp = "";
            //
            try
            {   //Insert $, add .00, or .X0 if necessary.
                intPeriodLocation = strPrice.IndexOf(".", 0);
                if (intPeriodLocation == -1)
                {
                    strPrice += ".00";
                }
                else
                {
                    // intOffset counts the characters after the first period, for example 2 for
                    // "12.34".
                    int intOffset = strPrice.Length - (intPeriodLocation + 1);
                    if (intOffset == 0)
                    {
                        strPrice += "00";
                    }
                    if (intOffset == 1)
                    {
                        strPrice += "0";
                    }
                }
                strTemp = "$ " + strPrice;
            }
            catch (System.Exception ex)
            {
                // A null strPrice throws on IndexOf and ends up here, and the method then returns
                // an empty string.
                classMisc.displayMessage(ex.Message, "Reports:Format Price", true, true);
            }
            //
            return strTemp;
        }
        /// <summary>
        /// Prepare and build Customer reports based on the radio button option selected, e.g.,  Group, Projects, MVP, MSP, MFP, etc.
        /// </summary>
        private void generateReport()
        {
            try
            {
                tsLabel2.Text = "Generating Report !";
                //Before creating the report make sure:
                // 1) tblReportProjects has 1 or more records where IncludeYN is true;
                // 2) There is at least one Category, CPhase, Manufacturer, and Usage record.
                strExpr = "IncludeYN = True";
                // A missing project selection only raises a warning; the method does not return,
                // so the steps below still run.
                foundRows = objReports.dsReports.Tables["tblReportProjects"].Select(strExpr);
                if (foundRows.Length == 0)
                {
                    msg = "Report must contain (non-Disabled) records from at least 1 Project !";
                    msg += "\nSelect 1 or more Projects then re-Generate the Report.";
                    System.Windows.Forms.MessageBox.Show(msg, "Generate Report", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                //
                if (objReports.dsReports.Tables["tblReportCategories"].Rows.Count == 0)
                {
                    // Each empty filter table (categories, CPhase, manufacturers, usage) gets a
                    // single NA row with column 1 set to true, and its grid is rebound so the new
                    // row shows. This gives every filter at least one entry before the layout is
                    // built.
                    DataRow dataRow = objReports.dsReports.Tables["tblReportCategories"].NewRow();
                    dataRow[0] = "NA";
                    dataRow[1] = true;
                    objReports.dsReports.Tables["tblReportCategories"].Rows.Add(dataRow);
                    c1GridCategories.Rebind(true);
                }
                if (objReports.dsReports.Tables["tblReportCPhase"].Rows.Count == 0)
                {
                    DataRow dataRow = objReports.dsReports.Tables["tblReportCPhase"].NewRow();
                    dataRow[0] = "NA";
                    dataRow[1] = true;
                    objReports.dsReports.Tables["tblReportCPhase"].Rows.Add(dataRow);
                    c1GridCPhase.Rebind(true);
                }
                if (objReports.dsReports.Tables["tblReportMfg"].Rows.Count == 0)
                {
                    DataRow dataRow = objReports.dsReports.Tables["tblReportMfg"].NewRow();
                    dataRow[0] = "NA";
                    dataRow[1] = true;
                    objReports.dsReports.Tables["tblReportMfg"].Rows.Add(dataRow);
                    c1GridMfg.Rebind(true);
                }
                if (objReports.dsReports.Tables["tblReportUsage"].Rows.Count == 0)
                {
                    DataRow dataRow = objReports.dsReports.Tables["tblReportUsage"].NewRow();
                    dataRow[0] = "NA";
                    dataRow[1] = true;
                    objReports.dsReports.Tables["tblReportUsage"].Rows.Add(dataRow);
                    c1GridUsage.Rebind(true);
                }

                if (panel1 != null)
                {
                    panel1.Text = "Generating Report !";
                }
                if (ppvCustomerReports != null)
                {
                    // Clearing the preview document first stops the previous report from showing
                    // while the new layout is built.
                    ppvCustomerReports.Document = "";
                }
                //
                createReportLayout(m_iReportID);
                //
                this.Cursor = Cursors.WaitCursor;
                // The preview takes rptCustomerReports' document only when IsBusy is false, and
                // the generate controls are then switched off with setGenerateControl(false).
                if (!rptCustomerReports.IsBusy && rptCustomerReports != null && ppvCustomerReports != null)
                {   //rptCustomerReports.IsBusy set to false when the report generation completes
                    ppvCustomerReports.Document = rptCustomerReports.Document;
                    ppvCustomerReports.Visible = true;
                    setGenerateControl(false);
                }
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:GR", true, true);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                tsLabel2.Text = "";
                if (panel1 != null)
                {
                    panel1.Text = "";
                }
                // Both completion flags are set in finally, so they become true even when
                // generation failed or the project check gave a warning.
                m_ReportGenerationCompleteYN = true;
                m_CompleteReportGenerationYN = true;
            }
        }
        /// <summary>
        /// Builds one numbered OSE report through objOseReports.GenerateReport for the current
        /// quote. In quick print mode it prints the report straight away and then clicks the
        /// generate button; otherwise it shows the report in the preview. A report ID of 0 does
        /// nothing except the finally block, which still resets the cursor and labels and sets both
        /// completion flags.
        /// </summary>
        private void generateReportOSE(int iReportID, bool QuickPrintYN)
        {
            try
            {
                if (iReportID == 0)
                {
                    return;
                }
                //Instantiate objects
                Cursor.Current = Cursors.WaitCursor;
                // This flag is false while generation runs, and the finally block sets it back to
                // true on every exit path.
                m_ReportGenerationCompleteYN = false;
                ppvCustomerReports.Document = "";
                setControls(0);
                //
                switch (QuickPrintYN)
                {
                    case true:
                        if (panel1 != null)
                        {
                            panel1.Text = "Generating QuickPrint Reports !";
                        }
                        tsLabel2.Text = "Generating  QuickPrint Reports !";
                        C1.C1Report.C1Report objReport_NP = null;
                        objReport_NP = objOseReports.GenerateReport(iReportID, objQuote);
                        // The document goes to the printer without being previewed.
                        objReport_NP.Document.Print();
                        // PerformClick raises Click only when the button is enabled and visible,
                        // so the button is shown and enabled just for the click and then hidden
                        // and disabled again.
                        btnGenerate.Enabled = true;
                        btnGenerate.Visible = true;
                        btnGenerate.PerformClick();
                        btnGenerate.Visible = false;
                        btnGenerate.Enabled = false;
                        break;
                    default:
                        if (panel1 != null)
                        {
                            panel1.Text = "Generating Report !";
                        }
                        tsLabel2.Text = "Generating Report !";
                        C1.C1Report.C1Report objReport = null;
                        objReport = objOseReports.GenerateReport(iReportID, objQuote);
                        // If the report is still busy, the method returns early and skips
                        // setGenerateControl, but finally still runs.
                        if (!objReport.IsBusy && objReport != null && ppvCustomerReports != null)
                        {   //rptCustomerReports.IsBusy set to false when the report generation completes
                            ppvCustomerReports.Document = objReport;
                            ppvCustomerReports.Visible = true;
                        }
                        else
                        {
                            return;
                        }
                        break;
                }
                setGenerateControl(false);
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Reports:GR OSE", true, true);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // This label text is set after every call, including quick prints and the early
                // return for ID 0.
                tsLabel2.Text = "NO Options for MVP|MSP Reports";
                if (panel1 != null)
                {
                    panel1.Text = "";
                }
                m_ReportGenerationCompleteYN = true;
                m_CompleteReportGenerationYN = true;
            }
        }
        /// <summary>
        /// Group based on primary and secondary Grouping and Sort Order.
        /// </summary>
        private DataTable groupReportRecords(DataTable objTable_ReportRecords)
        {
            int iNewRecID = 0;
            int iColID = 0;
            string strGroupOption2 = "No Grouping";
            string strGroupOption = "";
            string strColName = "";
            double dTax = 0;
            DataTable objTable_Temp = null;
            //
            string strGroupType;
            ArrayList alList = new ArrayList();
            clsDB_SQL objDBSQL;
            bool YesNoYN;
            string strCommentType;
            double dTaxAmount, dUnitPrice, dQty;
            //
            try
            {
                strGroupType = cboGroupsPrimary.Text;
                // Maps the primary grouping to a column index, a filter column name and a group
                // list table. Project has no list table, and any other value, such as No Grouping,
                // leaves strColName empty, so the table is returned unchanged.
                switch (strGroupType)
                {
                    case "Category":
                        iColID = (int)QGColumn.Status;
                        strColName = "Status";
                        strGroupOption = "tblCategories";
                        break;
                    case "CPhase":
                        iColID = (int)QGColumn.CPhase;
                        strColName = "CPhase";
                        strGroupOption = "tblCPhase";
                        break;
                    case "Manufacturer":
                        iColID = (int)QGColumn.MfgID;
                        strColName = "MfgID";
                        strGroupOption = "tblMfg";
                        break;
                    case "Project":
                        iColID = (int)QGColumn.ProjName;
                        strColName = "ProjectName";
                        break;
                    case "Usage":
                        iColID = (int)QGColumn.Usage;
                        strColName = "Usage";
                        strGroupOption = "tblUsage";
                        break;
                }
                if (strColName.Length == 0)
                {
                    return objTable_ReportRecords;
                }
                /*************************************************************************************
                 * This section is different than the 2ndry group option because it consults
                 * the established group definition list, e.g, Categories, CPhase, Mfgs, and Usage
                 * 
                 * radioBtnGrpList.Checked == true uses tblList defined in the Quote Categories, Color Phase, Manufacturers, or Usage
                 *************************************************************************************/
                if (radioBtnGrpList.Checked == true && strGroupOption.Length > 0)
                {
                    // Group names come from the matching list table in OrderID order, which gives
                    // the groups the order defined for that list; project grouping never takes
                    // this path.
                    objDBSQL = new clsDB_SQL();
                    strSQL = "SELECT Name FROM " + strGroupOption;
                    strSQL += " ORDER BY OrderID ASC";
                    // On failure the error is shown and processing goes on; if alList is still
                    // empty, the name-based grouping below is used instead.
                    if (!objDBSQL.PopulateArray1D(strSQL, alList))
                    {
                        msg = "Error retrieving Group List";
                        classMisc.displayMessage(msg, "Reports:Group Records", true, true);
                    }
                }
                strGroupOption2 = cboGroups2ndry.Text;
                // The last argument passed to both helpers is true only when there is no secondary
                // grouping.
                if (alList.Count > 0)
                {
                    if (strGroupOption2 == "No Grouping")
                    {
                        objTable_Temp = AddGroupRecords_ByList(objTable_ReportRecords, alList, iColID, strColName, true);
                    }
                    else
                    {
                        objTable_Temp = AddGroupRecords_ByList(objTable_ReportRecords, alList, iColID, strColName, false);
                    }
                }
                else
                {
                    if (strGroupOption2 == "No Grouping")
                    {
                        objTable_Temp = AddGroupRecords_ByGroupName(objTable_ReportRecords, iColID, strColName, true);
                    }
                    else
                    {
                        objTable_Temp = AddGroupRecords_ByGroupName(objTable_ReportRecords, iColID, strColName, false);
                    }
                }
                //
                //The objTable_Temp now has the header and total records inserted. Reset the dtSum amounts.
                foreach (DataRow row in objTable_Temp.Rows)
                {
                    // One pass fills the subtotals and renumbers the rows. Each item row adds
                    // CalcUnitPrice times the GrpMaxForCalcYN column to a running sum, and each
                    // GroupTotalPrice row receives that sum in ExtPrice and resets it to 0. For
                    // example, items 10×2 and 5×3 followed by a total row give that row 35, and
                    // the next group starts again from 0.
                    YesNoYN = false;
                    strCommentType = "";
                    YesNoYN = System.Convert.ToBoolean(row[(int)QGColumn.CommentRecordYN].ToString());
                    strCommentType = row[(int)QGColumn.CommentType].ToString();
                    if (YesNoYN)
                    {
                        if (strCommentType == "GroupTotalPrice")
                        {
                            row[(int)QGColumn.ExtPrice] = dTax;
                            dTax = 0;
                        }
                    }
                    else
                    {
                        dTaxAmount = 0;
                        // Both casts need the cells to hold doubles; any other type throws, and
                        // the catch below reports it.
                        dUnitPrice = (double)row[(int)QGColumn.CalcUnitPrice];
                        dQty = (double)row[(int)QGColumn.GrpMaxForCalcYN];
                        dTaxAmount = dUnitPrice * dQty;
                        dTax += dTaxAmount;
                    }
                    // Every row, comment or not, gets the next RecordID, so numbering starts again
                    // at 0 and follows the row order the helper produced.
                    row[(int)QGColumn.RecordID] = iNewRecID;
                    iNewRecID = iNewRecID + 1;
                }
                // The secondary pass receives the primary column index, not its name.
                if (strGroupOption2 != "No Grouping")
                {  //Second set of groups, each with Headers and subtotals.
                    objTable_Temp = GroupReportRecords_2ndry(objTable_Temp, iColID, strGroupOption2);
                }
            }
            catch (System.Exception ex)
            {
                // If the failure happened before objTable_Temp was assigned, the method returns
                // null.
                classMisc.displayMessage(ex.Message, "Reports:GRR", true, true);
            }
            //
            return objTable_Temp;
        }
        /// <summary>
        /// Orders rows for a second grouping level by rewriting RecordID only; the rows keep their
        /// positions in the table, so callers must sort by RecordID. It first lists the distinct
        /// non-empty primary values of item rows in the order they are first seen. Then, once per
        /// value, it renumbers rows sorted by the secondary column and the chosen product sort.
        /// </summary>
        private DataTable GroupReportRecords_2ndry(DataTable objTable, int iColID, string str2ndryGroupOption)
        {
            bool YesNoYN = false;
            int RecordID = 0;
            int iInitRecordID = 0;
            //
            string strMatch = "";
            string strColName = "";
            string strGroupOption;
            ArrayList alList = new ArrayList();
            //
            try
            {
                foreach (DataRow row in objTable.Rows)
                {
                    YesNoYN = System.Convert.ToBoolean(row[(int)QGColumn.CommentRecordYN].ToString());
                    strMatch = row[iColID].ToString();
                    // Comment rows and blank values are skipped, so groups exist only for values
                    // found on item rows.
                    if (strMatch.Length > 0 && !YesNoYN)
                    {
                        int index = -1;
                        index = alList.IndexOf(strMatch);
                        if (index == -1)
                        {
                            alList.Add(strMatch);
                        }
                    }
                }
                // Turns the primary column index back into the column name used in filter
                // expressions.
                switch (iColID)
                {
                    case (int)QGColumn.ProjName:
                        strColName = "ProjectName";
                        break;
                    case (int)QGColumn.Status:
                        strColName = "Status";
                        break;
                    case (int)QGColumn.CPhase:
                        strColName = "CPhase";
                        break;
                    case (int)QGColumn.MfgID:
                        strColName = "MfgID";
                        break;
                    case (int)QGColumn.Usage:
                        strColName = "Usage";
                        break;
                }
                // The primary name is kept here because strColName is overwritten with the
                // secondary column name inside the loop.
                string strPrimaryColName = strColName;
                foreach (string strName in alList)
                {
                    strMatch = strName;
                    strExpr = strPrimaryColName + " = '" + strMatch.Replace("'", "''") + "'";
                    foundRows = objTable.Select(strExpr);
                    foreach (DataRow row in foundRows)
                    {
                        // iInitRecordID ends up as the highest RecordID seen in this group and all
                        // earlier ones, because it is never reset between groups; the zero test
                        // only seeds it from the first row.
                        RecordID = (int)row[(int)QGColumn.RecordID];
                        if (iInitRecordID == 0)
                        {
                            iInitRecordID = RecordID;
                        }
                        else if (iInitRecordID < RecordID)
                        {
                            iInitRecordID = RecordID;
                        }
                    }
                    bool blHeader = true;
                    strGroupOption = cboGroups2ndry.Text;
                    // If the secondary option matches no case, strColName keeps the primary column
                    // name.
                    switch (strGroupOption)
                    {
                        case "Category":
                            strColName = "Status";
                            break;
                        case "CPhase":
                            strColName = "CPhase";
                            break;
                        case "Manufacturer":
                            strColName = "MfgID";
                            break;
                        case "Project":
                            strColName = "ProjectName";
                            break;
                        case "Usage":
                            strColName = "Usage";
                            break;
                    }
                    // The radio buttons set the sort direction and key: ProductSku by default, or
                    // ProductName when sorting by description.
                    string strASC = " Asc";
                    if (!radioBtnSortAsc.Checked)
                    {
                        strASC = " Desc";
                    }
                    string strOrder = "ProductSku" + strASC;
                    if (radioBtnSortDescription.Checked)
                    {
                        strOrder = "ProductName" + strASC;
                    }
                    // Each pass selects every row with RecordID >= 0, not only the rows of the
                    // current group. It sorts them by the secondary column ascending and then by
                    // the product order, and numbers them one after another from iInitRecordID.
                    strExpr = "RecordID >= 0";
                    strSort = strColName + " ASC, " + strOrder;
                    foundRows = objTable.Select(strExpr, strSort);
                    foreach (DataRow row in foundRows)
                    {
                        if (blHeader)
                        {
                            RecordID = iInitRecordID;
                            blHeader = false;
                        }
                        row[(int)QGColumn.RecordID] = RecordID;
                        RecordID++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:GRR2", true, true);
            }
            //
            return objTable;
        }
        /// <summary>
        /// Clears DisplayYN on every report row and column 1 on every display-grid row, marks the
        /// report as not generated, rebinds the display grid and calls setGenerateControl(true),
        /// the opposite of the call made after a report is shown.
        /// </summary>
        private void HideAllDisplayedRecords()
        {
            try
            {
                foreach (DataRow row in objDataSet.Tables["tblReportWithRecords"].Rows)
                {
                    row["DisplayYN"] = false;
                }
                foreach (DataRow row in objDataSet.Tables["tblGrid_Display"].Rows)
                {
                    row[1] = false;
                }
                m_CompleteReportGenerationYN = false;
                c1GridDisplay.Rebind(true);
                setGenerateControl(true);
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:Hide ADR", true, true);
            }
        }
        /// <summary>
        /// Reloads tblDToolsSummary from PFrameSpecs.txt under the data path. A line framed as
        /// "---- name ----" becomes a section row, and after the first such line, each line that
        /// contains a colon becomes a label/value row. A final pass sets column 3 to false for a
        /// fixed list of labels and sets column 4 to 1 before the METAL SPECIFICATIONS section and
        /// to 2 from it on.
        /// </summary>
        private void OpenFile_DToolsSummary()
        {
            bool YesNoYN = false;
            int iPosn = 0;
            int iCharIndex = -1;
            int iSortOrder = 1;
            string strTemp = "";
            string strStatus = "";
            string strValue = "";
            FileStream fs = null;
            StreamReader sr = null;
            try
            {   /************************************************************************************************************************
                 * When parsing the PFrameSpecs.txt file.
                 * 
                 * The PFrameSpecs.txt file is written starting from the top line
                 *      QuickerGrid QGQF_PFrameSpec_Array [3x1]
                 *      ---- DESIGN TOOL 2004 SUMMARY DOCUMENT ----,
                 *      Design Specifications:,
                 * 
                 * Each data line ends with a comma but does not include a carriage return. The string array has a
                 * carriage return which come from the string readline.
                 * 
                 * The end of file is detected to stop parsing the string array lines.
                 ************************************************************************************************************************/
                if (objQuote.dsQuote.Tables["tblDToolsSummary"] != null)
                {
                    // Old rows are cleared first so that repeated loads do not pile up.
                    objQuote.dsQuote.Tables["tblDToolsSummary"].Rows.Clear();
                }
                strTemp = m_strPath_Data + "Zenvono DesignTools\\PFrameSpecs.txt";
                clsLog objLogData = new clsLog();
                // A missing file is only logged, and the table stays empty.
                if (!System.IO.File.Exists(strTemp))
                {
                    msg = "PFrameSpecs.txt not found !";
                    objLogData.writeMessageToFile(msg, "Reports:ODS", true);
                    return;
                }

                fs = new FileStream(strTemp, FileMode.Open);
                sr = new StreamReader(fs);
                strTemp = sr.ReadLine();
                while (strTemp != null)
                {
                    // Reading stops after 1001 lines, and this return also skips the column 3 and
                    // column 4 pass at the end.
                    if (iPosn > 1000)
                    {
                        return;
                    }
                    strTemp = strTemp.Trim();
                    // Matching runs on the trimmed line, and five characters are cut from each
                    // end, so "---- Metal Specifications ----" yields "Metal Specifications".
                    if (strTemp.StartsWith("---- ") && strTemp.EndsWith(" ----"))
                    {
                        strStatus = "";
                        strStatus = strTemp.Substring(5);
                        strStatus = strStatus.Remove(strStatus.Length - 5, 5);
                        DataRow dataRow = objQuote.dsQuote.Tables["tblDToolsSummary"].NewRow();
                        dataRow[0] = strStatus;
                        dataRow[1] = "";
                        dataRow[2] = true;
                        dataRow[3] = true;
                        dataRow[4] = 1;
                        objQuote.dsQuote.Tables["tblDToolsSummary"].Rows.Add(dataRow);
                        // Lines before the first section header are ignored because this flag
                        // starts false; once set, it stays true.
                        YesNoYN = true;
                    }
                    // A section header that also contains a colon is added a second time as a
                    // label/value row.
                    if (YesNoYN && strTemp.Contains(":"))
                    {
                        iCharIndex = strTemp.IndexOf(":", 0);
                        if (iCharIndex > -1)
                        {
                            // The split keeps the colon on the label: "Fascia: Steel" gives
                            // "Fascia:" and "Steel".
                            iCharIndex += 1;
                            strStatus = strTemp.Substring(0, iCharIndex);
                            strValue = strTemp.Substring(iCharIndex);
                            strStatus = strStatus.Trim();
                            strValue = strValue.Trim();
                        }
                        // The label comparison ignores case, and it renames this one label only.
                        if (strStatus.ToUpper() == "EAVE OVERHANG PROJECTION:")
                        {
                            strStatus = "EAVE OVERHANG:";
                        }
                        DataRow dataRow = objQuote.dsQuote.Tables["tblDToolsSummary"].NewRow();
                        dataRow[0] = strStatus;
                        dataRow[1] = strValue;
                        dataRow[2] = false;
                        dataRow[3] = true;
                        dataRow[4] = 1;
                        objQuote.dsQuote.Tables["tblDToolsSummary"].Rows.Add(dataRow);
                    }
                    strTemp = sr.ReadLine();
                    iPosn++;
                }
                // This pass relies on the table rows being in file order, so the sort-order step
                // below can split the rows at the METAL SPECIFICATIONS section.
                foreach (DataRow row in objQuote.dsQuote.Tables["tblDToolsSummary"].Rows)
                {
                    strStatus = "";
                    strStatus = row[0].ToString();
                    switch (strStatus.ToUpper())
                    {
                        // The listed labels, with their colon and compared in upper case, get
                        // column 3 set to false; all other rows keep true.
                        case "CORNER POST SIZE:":
                        case "EAVE OVERHANG TYPE:":
                        case "FASCIA:":
                        case "GRADE BRD HEIGHT:":
                        case "FLOOR THICKNESS:":
                        case "FOUNDATION TYPE:":
                        case "HEADER LUMBER GRADING METHOD:":
                        case "LATERAL BRACING TYPE:":
                        case "METAL LENGTH ROUNDING:":
                        case "METAL ON END WALLS:":
                        case "METAL SKIN FOR SLIDING DOOR:":
                        case "POST EXTENSION ON EAVE WALLS:":
                        case "ROOF CALCULATION ADJUSTMENT:":
                        case "RIDGE OPENING WIDTH:":
                        case "SOIL BEARING STRENGTH:":
                        case "SERVICE DOOR FOOTER DEPTH:":
                        case "SNOW EXPOSURE FACTOR:":
                        case "SNOW IMPORTANCE FACTOR:":
                        case "TRUSS HEEL HEIGHT:":
                        case "TRUSS MOUNTING POSITION:":
                        case "WALL CALCULATION ADJUSTMENT:":
                        case "WALL METAL START LOCATION:":
                        case "WIND IMPORTANCE FACTOR:":
                            row[3] = false;
                            break;
                    }
                    // The section name has no colon, so only the section row itself matches; that
                    // row and every later row get sort order 2.
                    if (strStatus.ToUpper() == "METAL SPECIFICATIONS")
                    {
                        iSortOrder = 2;
                    }
                    row[4] = iSortOrder;
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:ODS", true, true);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
        }
        /// <summary>
        /// Prints every MVP report flagged QuickPrintYN, in SortID order. Each row's tag is mapped
        /// to a report ID from 1 to 22, and generateReportOSE is called in quick print mode once
        /// per row.
        /// </summary>
        private void QuickPrintMVP()
        {
            int NewRecID = 0;
            try
            {
                strExpr = "QuickPrintYN = True";
                strSort = "SortID Asc";
                foundRows = objReports.dsReports.Tables["tblMVPreports"].Select(strExpr, strSort);
                if (foundRows.Length == 0)
                {
                    msg = "NO MVP Reports have been selected for Quick Print.\nOperation Cancelled !";
                    System.Windows.Forms.MessageBox.Show(msg, "MVP Quick Print", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                foreach (DataRow row in foundRows)
                {
                    string strtag = row[(int)MFGCOL.Tag].ToString();
                    // NewRecID is not reset per row: a tag that matches no case keeps the value
                    // from the previous row, or 0 on the first row, which generateReportOSE
                    // ignores.
                    switch (strtag)
                    {
                        case "MVP Interior Door Units":
                            NewRecID = 1;
                            break;
                        case "MVP Weatherstrip Door Units":
                            NewRecID = 2;
                            break;
                        case "MVP Interior Trim Consolidated":
                            NewRecID = 3;
                            break;
                        case "MVP Interior Trim by Location":
                            NewRecID = 4;
                            break;
                        case "MVP Stairs":
                            NewRecID = 5;
                            break;
                        case "MVP Lumber":
                            NewRecID = 6;
                            break;
                        case "MVP Hardware":
                            NewRecID = 7;
                            break;
                        case "MVP Miscellaneous":
                            NewRecID = 8;
                            break;
                        case "MVP Interior Door Parts List":
                            NewRecID = 9;
                            break;
                        case "MVP Weatherstrip Door Parts List":
                            NewRecID = 10;
                            break;
                        case "MVP Interior Door Units NO Pricing":
                            NewRecID = 11;
                            break;
                        case "MVP Weatherstrip Door Units NO Pricing":
                            NewRecID = 12;
                            break;
                        case "MVP Interior Trim Consolidated NO Pricing":
                            NewRecID = 13;
                            break;
                        case "MVP Interior Trim by Location NO Pricing":
                            NewRecID = 14;
                            break;
                        case "MVP Stairs NO Pricing":
                            NewRecID = 15;
                            break;
                        case "MVP Lumber NO Pricing":
                            NewRecID = 16;
                            break;
                        case "MVP Hardware NO Pricing":
                            NewRecID = 17;
                            break;
                        case "MVP Miscellaneous NO Pricing":
                            NewRecID = 18;
                            break;
                        case "MVP Summary":
                            NewRecID = 19;
                            break;
                        case "MVP Interior Special Order Door Units":
                            NewRecID = 20;
                            break;
                        case "MVP Weatherstrip Special Order Door Units":
                            NewRecID = 21;
                            break;
                        case "MVP Special Order (non Door) Items":
                            NewRecID = 22;
                            break;
                    }
                    // In quick print mode, each call prints its report and clicks the generate
                    // button before the loop moves on to the next row.
                    generateReportOSE(NewRecID, true);
                }
            }
            catch (System.Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:QP MVP", true, true);
            }
        }
        #endregion
    }
}
