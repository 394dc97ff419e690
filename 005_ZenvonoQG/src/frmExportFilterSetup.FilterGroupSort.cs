/*
 * Filters, excludes and reorders the export rows held in tblExportRecords for this form. Exclusion
 * and filter methods set column 25 of matching rows, found by UniqueID, and then refresh through
 * UpdateGrid or UpdateRecords. FilterRecords_Identify collects UniqueIDs into objAL_FilteredSkus,
 * and FilterRecords later marks those rows. GroupSortBy orders the non-comment rows and numbers
 * them from 1 in column 23, either through GroupRecords_ByList using a lookup table's name list or
 * through GroupRecords_ByGroupName using the sort string. It then slots the comment rows back in
 * at computed positions and rewrites tblExportRecords. The methods share the form fields strExpr,
 * strSort and foundRows for filter text and results, so each call overwrites what the previous one
 * left there, and each method catches its own errors and shows them through
 * objMisc.displayMessage.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Collections;
using System.Diagnostics;

using C1.Win.C1TrueDBGrid;
using C1.C1Excel;
using C1.C1Report;

namespace Zenvono.QG
{
	/// <summary>
	/// Summary description for frmExportFilterSetup.
	/// </summary>
    public partial class frmExportFilterSetup : System.Windows.Forms.Form
    {
        #region GV DataManipulation Methods
        /// <summary>
        /// Finds rows whose product SKU matches and whose MfgID equals the text of iTakeoffID, and
        /// returns column iColumnID of the last match. It returns null when nothing matches, and
        /// also when the lookup throws, in which case the error is shown as well.
        /// </summary>
        private object GetValue_tblOrder(int iColumnID, int iTakeoffID, string strSku)
        {
            DataRow[] foundGetValue;
            object retValue = null;

            try
            {
                strExpr = "ProductSku = '" + strSku + "' AND MfgID = '" + iTakeoffID.ToString() + "'";
                foundGetValue = tblExportRecords.Select(strExpr);
                foreach (DataRow rowFG in foundGetValue)
                {
                    // Each later match overwrites retValue, so with duplicate rows the last one in
                    // Select order wins.
                    retValue = rowFG[iColumnID];
                }
            }
            catch (Exception eGV)
            {
                objMisc.displayMessage(eGV.Message, "Export Filter:GV Order", true, true);
            }

            return retValue;
        }

        /// <summary>
        /// Excludes the grid's selected rows when DisableYN is true, or restores every row excluded
        /// so far when it is false. Exclusions are tracked by UniqueID in objAL_RecordsExcluded so
        /// the false branch can undo exactly those rows. Both branches end by refreshing through
        /// UpdateGrid.
        /// </summary>
        private void ExportedIncludeExclude(bool DisableYN)
        {
            int iUniqueID = 0;

            try
            {
                if (DisableYN)
                {
                    // With nothing selected the method returns before UpdateGrid, leaving all rows
                    // as they were.
                    if (c1GridExport.SelectedRows.Count == 0)
                    {
                        msg = "No Rows selected.\nOperation Cancelled !";
                        System.Windows.Forms.MessageBox.Show(msg, "Modify Data", System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }

                    foreach (int index in c1GridExport.SelectedRows)
                    {
                        // The grid's selected index is used directly as a row index into
                        // tblGridExportRecords, so this relies on the grid rows lining up with
                        // that table. Column 12 there holds the UniqueID used to find the matching
                        // export row.
                        iUniqueID = (int)dsExports.Tables["tblGridExportRecords"].Rows[index][12];
                        strExpr = "UniqueID = " + iUniqueID;
                        foundRows = tblExportRecords.Select(strExpr);
                        foreach (DataRow row in foundRows)
                        {
                            row[25] = DisableYN;             // Mark as not To Export
                            // The ID is added once per matching export row, so selecting the same
                            // row in two calls lists it twice. The restore branch copes with that
                            // because it only sets the flag to false.
                            objAL_RecordsExcluded.Add(iUniqueID);
                        }
                    }
                }
                else
                {
                    foreach (int list_iUniqueID in objAL_RecordsExcluded)
                    {
                        iUniqueID = list_iUniqueID;
                        strExpr = "UniqueID = " + iUniqueID;
                        foundRows = tblExportRecords.Select(strExpr);
                        foreach (DataRow row in foundRows)
                        {
                            row[25] = false;             // Unmark
                        }
                    }

                    // Clearing after the restore keeps the list in step with column 25, so no ID
                    // stays listed once its row is unmarked.
                    objAL_RecordsExcluded.Clear();
                    objAL_RecordsExcluded.TrimToSize();
                }

                // The refresh runs after either branch so the grid shows the new column 25 values.
                UpdateGrid();
            }
            catch (Exception eGV)
            {
                objMisc.displayMessage(eGV.Message, "Export Filter:EPER", true, true);
            }
        }

        /// <summary>
        /// Sets column 25 of every row flagged RecordExportedYN to ExportYN, then refreshes the
        /// grid. Passing true hides previously exported rows and false shows them again, while rows
        /// not yet exported are left untouched.
        /// </summary>
        private void ExcludePreviousExportedRecords(bool ExportYN)
        {
            try
            {
                strExpr = "RecordExportedYN = True";
                foundRows = tblExportRecords.Select(strExpr);
                foreach (DataRow rowExported in foundRows)
                {
                    rowExported[25] = ExportYN;             // Mark as Visible or Hidden
                }
                UpdateGrid();
            }
            catch (Exception eGV)
            {
                objMisc.displayMessage(eGV.Message, "Export Filter:EPER", true, true);
            }
        }

        // Misc Data (eg: OSE Options)
        private string ExtractMiscData_OSE(string strData1, string strElement)
        {
            // Pulls one labelled value out of a '|'-separated string. It finds the first
            // occurrence of strElement, cuts at the next '|', strips a fixed label length for that
            // element, and trims. For example, 'Type: Steel|Size: 10' with 'Type' gives 'Type:
            // Steel', minus 5 characters gives ' Steel', and trimming gives 'Steel'. With 'Size'
            // there is no later '|', so 'Size: 10' becomes '10'.
            int iLabelLength = 0;
            int iPos = -1;

            string strElementValue = "";
            string strLookup = "";
            string strReturn = "";

            try
            {
                iPos = strData1.IndexOf(strElement);
                // An element that is not present returns the empty string without raising an
                // error.
                if (iPos == -1) return strReturn;

                strElementValue = strData1.Substring(iPos);

                iPos = -1;
                iPos = strElementValue.IndexOf("|");
                // When no '|' follows, IndexOf gives -1 and the whole tail is kept.
                if (iPos > 0)
                {
                    strElementValue = strElementValue.Remove(iPos);
                }

                switch (strElement)
                {
                    case "Type":
                    case "Size":
                    case "Bore":
                        // The lengths include the colon, so the stored form is expected to be the
                        // label, a colon, then the value. Elements outside these cases keep
                        // iLabelLength at 0 and come back with their label still attached.
                        iLabelLength = 5;      // len("Type:");
                        break;

                    case "OrgNotes":
                        iLabelLength = 9;      // len("OrgNotes:");
                        break;

                    case "Style":
                    case "Swing":
                        iLabelLength = 6;      // len("Style:");
                        break;

                    default:
                        break;
                }

                // If the cut text is shorter than the label, such as a bare 'Type' at the end,
                // Remove throws; the message is shown and the empty string is returned.
                strElementValue = strElementValue.Remove(0, iLabelLength);
                strReturn = strElementValue.Trim();
            }
            catch (Exception eMD)
            {
                objMisc.displayMessage(eMD.Message, "Export Filter:EMD OSE", true, true);
            }

            return strReturn;
        }

        #endregion

        #region Filter Operations
        /// <summary>
        /// Checks any combination of Status, Cost Phase, Manufacturer, Project, and Usage combo boxes, 
        /// which must have one value selected, followed by Filter.
        /// This algorithm uses ArrayList object.
        /// </summary>
        private void FilterRecords()
        {
            try
            {
                // filter ArrayList should be different from GV filter
                // GV filter carried out where there is care to continue, hence no Remove.
                // Skus in ArrayList have been confirmed to be available
                if (objAL_FilteredSkus.Count > 0)
                {
                    // Each listed UniqueID has column 25 set to true. An empty list changes
                    // nothing, and an ID listed twice is simply set twice. The list itself is left
                    // as it is; FilterRecords_Enable is what clears it.
                    foreach (int iFavID in objAL_FilteredSkus)
                    {
                        strExpr = "UniqueID = " + iFavID;
                        foundRows = tblExportRecords.Select(strExpr);
                        foreach (DataRow rowFilter in foundRows)
                        {
                            rowFilter[25] = true;
                        }
                    }
                }
            }
            catch (Exception eF)
            {
                objMisc.displayMessage(eF.Message, "Export Filter:Filter", true, true);
            }
        }

        /// <summary>
        /// Checks any combination of Status, Cost Phase, Manufacturer, Project, and Usage combo boxes, 
        /// which must have one value selected, followed by Filter.
        /// This algorithm use dataGridView and resets the filter on call to this method.
        /// </summary>
        private void FilterRecords_Identify(byte iFilterOption, string strName, bool RemoveYN)
        {
            try
            {
                int iUniqueID;
                int iFindUID;

                // Doubling single quotes stops a name containing an apostrophe from ending the
                // quoted filter literal early.
                strName = strName.Replace("'", "''");
                // Options 2 to 6 choose the column to match. An empty strName matches rows whose
                // column holds the empty string.
                switch (iFilterOption)
                {
                    // 2. If selected, show Status records
                    case 2:
                        if (strName.Length == 0)
                        {
                            strExpr = "Status = ''";
                        }
                        else
                        {
                            strExpr = "Status = '" + strName + "'";
                        }
                        break;

                    // 3. If selected, show CPhase records
                    case 3:
                        if (strName.Length == 0)
                        {
                            strExpr = "CPhase = ''";
                        }
                        else
                        {
                            strExpr = "CPhase = '" + strName + "'";
                        }
                        break;

                    // 4. If selected, show Manufacturer records
                    case 4:
                        if (strName.Length == 0)
                        {
                            strExpr = "MfgID = ''";
                        }
                        else
                        {
                            strExpr = "MfgID = '" + strName + "'";
                        }
                        break;

                    // 5. If selected, show Project records
                    case 5:
                        if (strName.Length == 0)
                        {
                            strExpr = "ProjectName = ''";
                        }
                        else
                        {
                            strExpr = "ProjectName = '" + strName + "'";
                        }
                        break;

                    // 6. If selected, show Usage records
                    case 6:
                        if (strName.Length == 0)
                        {
                            strExpr = "Usage = ''";
                        }
                        else
                        {
                            strExpr = "Usage = '" + strName + "'";
                        }
                        break;
                }

                foundRows = tblExportRecords.Select(strExpr);
                foreach (DataRow rowFilter in foundRows)
                {
                    iUniqueID = 0;
                    // Column 51 is read as the row's UniqueID. It must hold an int, or the cast
                    // throws and the remaining rows are not processed.
                    iUniqueID = (int)rowFilter[51];

                    if (RemoveYN)
                    {
                        // Adding does not check for duplicates. Calling twice for the same name
                        // lists each ID twice, and a single later removal then leaves one copy
                        // behind.
                        objAL_FilteredSkus.Add(iUniqueID);     // add filtered items to ArrayList
                    }
                    else
                    {
                        // GV filter carried out where there is care to continue, hence no Remove
                        iFindUID = -1;
                        iFindUID = objAL_FilteredSkus.IndexOf(iUniqueID, 0);
                        if (iFindUID > -1)
                        {
                            // ArrayList.Remove drops only the first equal entry, and the IndexOf
                            // check above means an ID that is not listed is simply ignored.
                            objAL_FilteredSkus.Remove(iUniqueID);
                        }                        
                    }
                }
            }
            catch (Exception eFI)
            {
                objMisc.displayMessage(eFI.Message, "Export Filter:FI", true, true);
            }

        }

        private void FilterRecords_Enable()
        {
            try
            {
                strExpr = "IncludeYN = True";
                DataRow[] foundrowsENB = dsExports.Tables["tblGrid_Filter"].Select(strExpr);
                // The collected ID list is discarded only when at least one row of tblGrid_Filter
                // has IncludeYN true. With none included, both the list and the records stay as
                // they are.
                if (foundrowsENB.Length > 0)
                {
                    objAL_FilteredSkus.Clear();
                    objAL_FilteredSkus.TrimToSize();

                    // done if Records NOT filtered on Select Records
                    if (!MaintainQuoteOrderYN)
                    {
                        // UpdateRecords is skipped while MaintainQuoteOrderYN is set, so in that
                        // case the list is cleared but the records are not refreshed here.
                        UpdateRecords();
                    }
                }
            }
            catch (Exception eFE)
            {
                objMisc.displayMessage(eFE.Message, "Export Filter:FE", true, true);
            }
        }
        #endregion

        #region Group / Sort / Search
        /// <summary>
        /// Returns a copy of the given table's rows whose UniqueID is 0 or more, ordered by
        /// SetSortString, or by RecordID ascending when that returns null or empty. Clone gives the
        /// result the same schema, and ImportRow copies rows across, so the source table is left
        /// unchanged.
        /// </summary>
        private DataTable GroupRecords_ByGroupName(DataTable objTable_ReportRecords)
        {
            DataTable objTable_Results = null;
            
            try
            {
                objTable_Results = objTable_ReportRecords.Clone();

                strExpr = "UniqueID >= 0";
                strSort = SetSortString();
                if (String.IsNullOrEmpty(strSort))
                {
                    strSort = "RecordID Asc";
                }
                foundRows = objTable_ReportRecords.Select(strExpr, strSort);

                foreach (DataRow rowSearch in foundRows)
                {
                    objTable_Results.ImportRow(rowSearch);
                }
            }
            catch (Exception eGR)
            {
                objMisc.displayMessage(eGR.Message, "Export Filter:GR_BGN", true, true);
            }

            // If Clone succeeded but a later step throws, the rows imported so far are returned.
            // Null comes back only when Clone itself fails.
            return objTable_Results;
        }

        /// <summary>
        /// Reorders rows to follow the group names in objAL, matching each name against column
        /// strColumnName, then appends every row not placed that way. For example, with objAL = [A,
        /// B], where A has product rows and B has only comment rows, A's rows come first in sort
        /// order. B's comments then follow, together with rows whose value is in no listed group,
        /// ordered by GroupRecords_ByGroupName.
        /// </summary>
        private DataTable GroupRecords_ByList(DataTable objTable_ReportRecords, ArrayList objAL, int iColID, string strColumnName)
        {
            bool ExistYN_Grp = false;
            int iUID = 0;
            string strList = "";

            // create new dataTable to reorder existing dataTable
            DataTable objTable_Results = null;

            ArrayList objAL_GroupUID = new ArrayList();
            ArrayList objAL_ExcludedUID = new ArrayList();

            try
            {
                // SKU ascending is the default, and it also applies when neither the SKU nor the
                // description radio button is checked. The descending radio button only flips the
                // direction of the chosen key.
                strSort = "ProductSku Asc";
                if (radioBtnSortDesc.Checked)
                {
                    if (radioBtnSortSku.Checked)
                    {
                        strSort = "ProductSku Desc";
                    }
                    if (radioBtnSortDescription.Checked)
                    {
                        strSort = "ProductName Desc";
                    }
                }
                else
                {
                    if (radioBtnSortSku.Checked)
                    {
                        strSort = "ProductSku Asc";
                    }
                    if (radioBtnSortDescription.Checked)
                    {
                        strSort = "ProductName Asc";
                    }
                }

                objTable_Results = objTable_ReportRecords.Clone();
                // Groups are written out in objAL's order, which in GroupSortBy is the lookup
                // table's OrderID order.
                foreach (Object obj in objAL)
                {
                    strList = obj.ToString();
                    ExistYN_Grp = false;

                    // Group Header
                    strExpr = strColumnName + " = '" + strList + "' AND CommentRecordYN = False";
                    foundRows = objTable_ReportRecords.Select(strExpr, strSort);
                    // A group is placed only if it has at least one non-comment row. Once it
                    // qualifies, the second select takes all of its rows, comment rows included.
                    if (foundRows.Length > 0)
                    {
                        ExistYN_Grp = true;
                    }
                    if (ExistYN_Grp)
                    {
                        strExpr = strColumnName + " = '" + strList + "'";
                        foundRows = objTable_ReportRecords.Select(strExpr, strSort);

                        foreach (DataRow rowFV in foundRows)
                        {
                            iUID = 0;
                            iUID = (int)rowFV[51];
                            // The UniqueIDs placed here are collected so the pass below can find
                            // the rows that were left out.
                            objAL_GroupUID.Add(iUID);
                            objTable_Results.ImportRow(rowFV);
                        }
                    }
                }

                foreach (DataRow rowGR in objTable_ReportRecords.Rows)
                {
                    int iFindUID = -1;

                    iUID = 0;
                    iUID = (int)rowGR[51];
                    // A row whose UniqueID is not among the placed ones is left over. This covers
                    // rows whose group value is missing from objAL and groups made up only of
                    // comment rows.
                    iFindUID = objAL_GroupUID.IndexOf(iUID);
                    if (iFindUID == -1)
                    {
                        // objAL_ExcludedUID contains records where no category exists in _Refs tables
                        objAL_ExcludedUID.Add(iUID);
                    }
                }

                if (objAL_ExcludedUID.Count > 0)
                {
                    DataTable objTable_ExcludedRecords = objTable_ReportRecords.Clone();
                    DataTable objTable_SrtedExcludedRecords = objTable_ExcludedRecords.Clone();

                    foreach (Object obj in objAL_ExcludedUID)
                    {
                        iUID = 0;
                        iUID = (int)obj;

                        strExpr = "UniqueID = " + iUID;
                        foundRows = objTable_ReportRecords.Select(strExpr);
                        foreach (DataRow rowFV in foundRows)
                        {
                            objTable_ExcludedRecords.ImportRow(rowFV);
                        }
                    }
                
                    if (objTable_ExcludedRecords.Rows.Count > 0)
                    {
                        // Left-over rows use the same sort string as the ungrouped path, so they
                        // are ordered as a no-grouping export would order them and are appended
                        // after all listed groups.
                        objTable_SrtedExcludedRecords = GroupRecords_ByGroupName(objTable_ExcludedRecords);
                        if (objTable_SrtedExcludedRecords.Rows.Count > 0)
                        {
                            foreach (DataRow rowFV in objTable_SrtedExcludedRecords.Rows)
                            {
                                objTable_Results.ImportRow(rowFV);
                            }
                        }
                    }
                }
            }
            catch (Exception eGR)
            {
                objMisc.displayMessage(eGR.Message, "Export Filter:GR_BGN", true, true);
            }

            return objTable_Results;
        }

        /// <summary>
        /// Rebuilds tblExportRecords in the chosen group and sort order. Non-comment rows are
        /// numbered first, then comment header, total, footer and linked rows are inserted at
        /// computed orders.
        /// </summary>
        private void GroupSortBy()
        {
            bool ExcludedYN = false;
            int iCount = 1;

            int iUniqueID = 0;
            int iGetRecord = 0;
 
            // variables to work Group Sort 
            string strPK = "";
            string strTable = "";
            string strColumn = "";

            DataRow xRow;
            DataRow[] xRows;
            DataRow[] xFoundRows;
            DataTable objTable_SortedRecords = null;

            ArrayList objAL = new ArrayList();

            try
            {
                objTable_SortedRecords = tblExportRecords.Clone();

                // The combo text sets four values. iGetRecord is the source column index, strPK is
                // the filter column, strTable is the lookup table whose Name list gives the group
                // order, and strColumn later decides which comment sections are kept. Project has
                // no lookup table, and No Grouping sets only strColumn.
                string strGrouping = cboPrimaryGrouping.Text;
                switch (strGrouping)
                {
                    case "No Grouping":
                        strColumn = "None";
                        break;

                    case "Category":
                        iGetRecord = 10;
                        strPK = "Status";
                        strTable = "tblCategories";
                        strColumn = "Category";
                        break;

                    case "CPhase":
                        iGetRecord = 21;
                        strPK = "CPhase";
                        strTable = "tblCPhase";
                        strColumn = "CPhase";
                        break;

                    case "Manufacturer":
                        iGetRecord = 30;
                        strPK = "MfgID";
                        strTable = "tblMfg";
                        strColumn = "MfgID";
                        break;

                    case "Project":
                        // No category is set
                        iGetRecord = 0;
                        strPK = "ProjectName";
                        strColumn = "Project";
                        break;

                    case "Usage":
                        iGetRecord = 48;
                        strPK = "Usage";
                        strTable = "tblUsage";
                        strColumn = "Usage";
                        break;
                }

                // List mode needs a lookup table. For No Grouping or Project nothing is imported
                // here, so the sorted table stays empty and the check near the end leaves
                // tblExportRecords unchanged.
                if (radioBtnGrpList.Checked)
                {
                    if (strTable.Length > 0)
                    {
                        clsDB_SQL objDB_SQL = new clsDB_SQL();
                        strSQL = "SELECT Name FROM " + strTable;
                        strSQL += " ORDER BY OrderID ASC";
                        // A failed load is reported but does not stop the method. Grouping goes on
                        // with whatever objAL holds, and rows not covered are appended after the
                        // listed groups.
                        if (!objDB_SQL.PopulateArray1D(strSQL, objAL))
                        {
                            msg = "Error on Process #" + iCount;
                            objMisc.displayMessage(msg, "Export Filter:Group-Sort", true, true);
                        }

                        DataTable objTable_GroupRecords = GroupRecords_ByList(tblExportRecords, objAL, iGetRecord, strPK);
                        // objAL is reused from here on to hold the UniqueIDs of comment rows, the
                        // ones with column 22 true. These rows are set aside and inserted again
                        // after renumbering. Other rows go straight into the sorted table.
                        objAL.Clear();
                        objAL.TrimToSize();

                        foreach (DataRow rowFV in objTable_GroupRecords.Rows)
                        {
                            iGetRecord = 0;
                            bool bCommentYN = false;
                            // Column 22 is parsed from its text, so it must read True or False.
                            // Any other value throws, the handler shows the error, and
                            // tblExportRecords is left as it was because it is only rewritten at
                            // the end.
                            bCommentYN = Convert.ToBoolean(rowFV[22].ToString());
                            iGetRecord = (int)rowFV[51];

                            if (bCommentYN)
                            {
                                iGetRecord = (int)rowFV[51];
                                objAL.Add(iGetRecord);
                            }
                            else
                            {
                                objTable_SortedRecords.ImportRow(rowFV);
                            }
                        }
                    }
                }
                else
                {
                    DataTable objTable_GroupRecords = tblExportRecords.Clone();
                    // Without list grouping the order comes only from SetSortString, or RecordID
                    // ascending when that is empty.
                    objTable_GroupRecords = GroupRecords_ByGroupName(tblExportRecords);
                    foreach (DataRow rowFV in objTable_GroupRecords.Rows)
                    {
                        bool bCommentYN = Convert.ToBoolean(rowFV[22].ToString());          // Comment record
                        if (bCommentYN)
                        {
                            // When there is no grouping, "Primary Group" comment rows are neither
                            // set aside nor copied, so they drop out of the result.
                            if (strColumn == "None")
                            {
                                string sSection = rowFV[52].ToString();
                                if (sSection != "Primary Group")
                                {
                                    iGetRecord = (int)rowFV[51];
                                    objAL.Add(iGetRecord);
                                }
                            }
                            else
                            {
                                iGetRecord = (int)rowFV[51];
                                objAL.Add(iGetRecord);
                            }
                        }
                        else
                        {
                            objTable_SortedRecords.ImportRow(rowFV);
                        }
                    }
                }

                // re-number the sorted records after Group/Sort
                iCount = 1;
                // Non-comment rows get the consecutive orders 1, 2, 3 and so on in their sorted
                // sequence. Each comment insert below then opens a gap by adding one to the rows
                // at or after its target.
                foreach (DataRow rowSorted in objTable_SortedRecords.Rows)
                {
                    rowSorted[23] = iCount;       // Order, or Index
                    iCount++;                   // Increment here, 
                }

                // insert the checked records into the sorted records
                foreach (object objUID in objAL)
                {
                    iUniqueID = (int)objUID;
                    strExpr = "UniqueID = " + iUniqueID;
                    // The comment row is read from tblExportRecords, which still holds the
                    // pre-sort data, because the sorted table does not contain it.
                    xRows = tblExportRecords.Select(strExpr);
                    foreach (DataRow rowGS in xRows)
                    {
                        bool SkipYN = false;
                        int iOrder = 0;
                        int iLastOrder = 0;
                        int iAssociatedUID = -1;
                        int iParentOrder = 0;
                        bool ParentExcludedYN = false;
                        string strLookup = "";
                        string strGroupValue = "";
                        string strSection = "";

                        strSection = rowGS[52].ToString();
                        // A comment row with no section but with a group name in column 44 is
                        // handled as a group header.
                        if (String.IsNullOrEmpty(strSection))
                        {
                            string strGroupName = "";
                            strGroupName = rowGS[44].ToString();
                            if (!String.IsNullOrEmpty(strGroupName))
                            {
                                strSection = "Group Header";
                            }
                        }

                        switch (strSection)
                        {
                            case "Associated Product":
                                // Column 54 holds the parent product's UniqueID. If the parent is
                                // not in the sorted table, iParentOrder stays 0 and the row is
                                // placed at order 1, the top.
                                iAssociatedUID = (int)rowGS[54];
                                strExpr = "UniqueID = " + iAssociatedUID;
                                xFoundRows = objTable_SortedRecords.Select(strExpr);
                                foreach (DataRow rowParent in xFoundRows)
                                {
                                    ParentExcludedYN = Convert.ToBoolean(rowParent[25].ToString());
                                    iParentOrder = (int)rowParent[23];
                                }

                                // For example, a parent at order 4 gives iOrder 5. Rows selected
                                // by RecordID >= 5 move up one in column 23, and the associated
                                // row takes order 5, right after its parent. A parent marked
                                // excluded in column 25 causes the associated row to be skipped.
                                if (!ParentExcludedYN)
                                {
                                    iOrder = iParentOrder + 1;
                                    strExpr = "RecordID >= " + iOrder;
                                    strSort = "RecordID Asc";
                                    xFoundRows = objTable_SortedRecords.Select(strExpr, strSort);
                                    foreach (DataRow rowShift in xFoundRows)
                                    {
                                        rowShift[23] = (int)rowShift[23] + 1;
                                    }
                                }
                                else
                                {
                                    SkipYN = true;
                                }
                                break;

                            case "Project Header":
                                // Project headers are kept only when grouping by Project or not
                                // grouping at all; in every other case they are skipped.
                                if (strColumn == "Project" || strColumn == "None")
                                {
                                    strLookup = rowGS[53].ToString().Replace("'", "''");
                                    strExpr = "ProjectName = '" + strLookup + "'";
                                    strSort = "RecordID Asc";
                                    xFoundRows = objTable_SortedRecords.Select(strExpr, strSort);
                                    // The header takes the order of the project's first row,
                                    // pushing that row and all rows after it down one. When the
                                    // project has no rows, iOrder stays 0, every row is shifted,
                                    // and the header lands at order 0, before everything else.
                                    if (xFoundRows.Length > 0)
                                    {
                                        iOrder = (int)xFoundRows[0][23];
                                    }

                                    strExpr = "RecordID >= " + iOrder;
                                    strSort = "RecordID Asc";
                                    xFoundRows = objTable_SortedRecords.Select(strExpr, strSort);
                                    foreach (DataRow rowShift in xFoundRows)
                                    {
                                        rowShift[23] = (int)rowShift[23] + 1;
                                    }
                                }
                                else
                                {
                                    SkipYN = true;
                                }
                                break;

                            case "Project Footer":
                                if (strColumn == "Project" || strColumn == "None")
                                {
                                    iLastOrder = 0;
                                    strLookup = rowGS[53].ToString().Replace("'", "''");
                                    strExpr = "ProjectName = '" + strLookup + "'";
                                    strSort = "RecordID Desc";
                                    // Descending order puts the project's last row first, so the
                                    // footer goes just after it. When the project has no rows,
                                    // nothing shifts and iOrder stays 0.
                                    xFoundRows = objTable_SortedRecords.Select(strExpr, strSort);
                                    if (xFoundRows.Length > 0)
                                    {
                                        iLastOrder = (int)xFoundRows[0][23];
                                        iOrder = iLastOrder + 1;
                                    }

                                    if (iLastOrder > 0)
                                    {
                                        strExpr = "RecordID >= " + iOrder;
                                        strSort = "RecordID Asc";
                                        xFoundRows = objTable_SortedRecords.Select(strExpr, strSort);
                                        foreach (DataRow rowShift in xFoundRows)
                                        {
                                            rowShift[23] = (int)rowShift[23] + 1;
                                        }
                                    }
                                }
                                else
                                {
                                    SkipYN = true;
                                }
                                break;

                            case "Quote Footer":
                                // The quote footer goes one past the highest order, so no rows
                                // need shifting. With an empty sorted table it gets order 0.
                                strExpr = "RecordID >= 0";
                                strSort = "RecordID Desc";
                                xFoundRows = objTable_SortedRecords.Select(strExpr, strSort);
                                if (xFoundRows.Length > 0)
                                {
                                    iOrder = (int)xFoundRows[0][23] + 1;
                                }
                                break;

                            case "Group Header":
                                strGroupValue = "";
                                // The lookup value comes from the header row's own column for the
                                // grouping in use. strPK is switched to the filter column name
                                // where that name differs, as for Project and Category.
                                strPK = strColumn;
                                switch (strColumn)
                                {
                                    case "Project":
                                        strGroupValue = rowGS[0].ToString();
                                        strPK = "ProjectName";
                                        break;

                                    case "Category":
                                        strGroupValue = rowGS[10].ToString();
                                        strPK = "Status";
                                        break;

                                    case "CPhase":
                                        strGroupValue = rowGS[21].ToString();
                                        // For CPhase, an empty value or NA in any case falls back
                                        // to the group name in column 44.
                                        if (String.IsNullOrEmpty(strGroupValue) || strGroupValue.ToUpper() == "NA")
                                        {
                                            strGroupValue = rowGS[44].ToString();
                                        }
                                        break;

                                    case "MfgID":
                                        strGroupValue = rowGS[30].ToString();
                                        break;

                                    case "Usage":
                                        strGroupValue = rowGS[48].ToString();
                                        break;

                                    case "None":
                                        strGroupValue = "";
                                        break;
                                }

                                // With no grouping strPK is None, so no row is shifted, but the
                                // header is still added with iOrder 0.
                                if (strPK != "None")
                                {
                                    strExpr = strPK + " = '" + EscapeFilterValue(strGroupValue) + "'";
                                    strSort = "RecordID Asc";
                                    xFoundRows = objTable_SortedRecords.Select(strExpr, strSort);
                                    if (xFoundRows.Length > 0)
                                    {
                                        iOrder = (int)xFoundRows[0][23];
                                    }

                                    strExpr = "RecordID >= " + iOrder;
                                    strSort = "RecordID Asc";
                                    xFoundRows = objTable_SortedRecords.Select(strExpr, strSort);
                                    foreach (DataRow rowShift in xFoundRows)
                                    {
                                        rowShift[23] = (int)rowShift[23] + 1;
                                    }
                                }
                                break;

                            case "Group Total":
                                strGroupValue = "";
                                // The group column and value are chosen the same way as for Group
                                // Header, but without the CPhase fallback to column 44.
                                strPK = strColumn;
                                switch (strColumn)
                                {
                                    case "Project":
                                        strGroupValue = rowGS[0].ToString();
                                        strPK = "ProjectName";
                                        break;

                                    case "Category":
                                        strGroupValue = rowGS[10].ToString();
                                        strPK = "Status";
                                        break;

                                    case "CPhase":
                                        strGroupValue = rowGS[21].ToString();
                                        break;

                                    case "MfgID":
                                        strGroupValue = rowGS[30].ToString();
                                        break;

                                    case "Usage":
                                        strGroupValue = rowGS[48].ToString();
                                        break;
                                }

                                // With no grouping the row is still added after the switch, with
                                // iOrder left at 0.
                                if (strPK == "None")
                                {
                                    break;
                                }

                                iLastOrder = 0;
                                strExpr = strPK + " = '" + EscapeFilterValue(strGroupValue) + "'";
                                strSort = "RecordID Desc";
                                // Sorting by RecordID descending returns the group's last row
                                // first, and the total takes the order after it.
                                xFoundRows = objTable_SortedRecords.Select(strExpr, strSort);
                                if (xFoundRows.Length > 0)
                                {
                                    iLastOrder = (int)xFoundRows[0][23];
                                    iOrder = iLastOrder + 1;
                                }

                                if (iLastOrder > 0)
                                {
                                    strExpr = "RecordID >= " + iLastOrder;
                                    strSort = "RecordID Asc";
                                    xFoundRows = objTable_SortedRecords.Select(strExpr, strSort);
                                    foreach (DataRow rowShift in xFoundRows)
                                    {
                                        rowShift[23] = (int)rowShift[23] + 1;
                                    }
                                }
                                break;

                            case "Category":
                            case "CPhase":
                            case "Usage":
                                // Category, CPhase and Usage comment rows are kept only when they
                                // match the active grouping or when no grouping is used.
                                if (strColumn == strSection || strColumn == "None")
                                {
                                    string strField = "";
                                    switch (strColumn)
                                    {
                                        case "Category":
                                            strLookup = rowGS[10].ToString();
                                            strField = "Status";
                                            break;

                                        case "CPhase":
                                            strLookup = rowGS[21].ToString();
                                            strField = strColumn;
                                            break;

                                        case "Usage":
                                            strLookup = rowGS[48].ToString();
                                            strField = strColumn;
                                            break;

                                        case "None":
                                            strLookup = "";
                                            strField = strColumn;
                                            break;
                                    }

                                    if (strField.Length > 0)
                                    {
                                        // With no grouping, the row's order from before the
                                        // rebuild is looked up in tblExportRecords by its UniqueID
                                        // and reused as the target.
                                        if (strField == "None")
                                        {
                                            strExpr = "UniqueID = " + iUniqueID;
                                            strSort = "RecordID Asc";
                                            xFoundRows = tblExportRecords.Select(strExpr, strSort);
                                        }
                                        else
                                        {
                                            // Otherwise the row goes in front of the first sorted
                                            // row that has the same value.
                                            strExpr = strField + " = '" + strLookup + "'";
                                            strSort = "RecordID Asc";
                                            xFoundRows = objTable_SortedRecords.Select(strExpr, strSort);
                                        }

                                        if (xFoundRows.Length > 0)
                                        {
                                            iOrder = (int)xFoundRows[0][23];
                                        }

                                        strExpr = "RecordID >= " + iOrder;
                                        strSort = "RecordID Asc";
                                        xFoundRows = objTable_SortedRecords.Select(strExpr, strSort);
                                        foreach (DataRow rowShift in xFoundRows)
                                        {
                                            rowShift[23] = (int)rowShift[23] + 1;
                                        }
                                    }
                                }
                                else
                                {
                                    SkipYN = true;
                                }
                                break;

                            default:
                                // Sections not handled above are dropped from the result.
                                SkipYN = true;
                                break;
                        }

                        if (!SkipYN)
                        {
                            // Each comment row is re-added as a new row of the sorted table. All
                            // 67 columns, 0 to 66, are copied, so the table schema must have at
                            // least that many. Column 22 is forced true, column 23 takes the order
                            // found above, and column 25 is always false here because skipped rows
                            // never reach this block.
                            xRow = objTable_SortedRecords.NewRow();
                            for (int iCol = 0; iCol <= 66; iCol++)
                            {
                                xRow[iCol] = rowGS[iCol];
                            }
                            xRow[22] = true;
                            xRow[23] = iOrder;
                            xRow[25] = SkipYN;
                            // Rows.Add appends to the end; position in the table does not matter
                            // because the copy-back below sorts by RecordID.
                            objTable_SortedRecords.Rows.Add(xRow);
                        }
                    }
                }

                // tblExportRecords is cleared only when the sorted table has rows, so a pass that
                // produced nothing leaves the existing records in place.
                if (objTable_SortedRecords.Rows.Count > 0)
                {
                    tblExportRecords.Clear();

                    strExpr = "RecordID >= 0";
                    strSort = "RecordID Asc";
                    // Rows are copied back sorted by RecordID ascending, so the shared table ends
                    // up in that sequence.
                    xRows = objTable_SortedRecords.Select(strExpr, strSort);
                    foreach (DataRow rowSort in xRows)
                    {
                        tblExportRecords.ImportRow(rowSort);
                    }
                }

                if (ExcludedYN)
                {
                    tsLabel2.Text = "Comment records not included based on current Options !";
                }
            }
            catch (Exception eGS)
            {
                objMisc.displayMessage(eGS.Message, "Export Filter:GS", true, true);
            }
        }
        #endregion
    }
}
