/*
 * Backs the report designer's four True DBGrids, which show values read out of DataTables by row
 * index. The UnboundColumnFetch handlers fill each grid cell from its backing table. The
 * BeforeColUpdate handlers check an edit and write it to the grid table and to the matching rows
 * in RD_tblReportLayout, tblProducts or tblGroupByFilter. Changes to which layout columns are
 * included, their order, width or spacing renumber Seq values, recompute column start positions
 * and regenerate the preview. Changing rows in the report list offers to save modified options
 * before the next report is loaded, and addNewRecord appends a report with a default options row.
 * The methods share objReports.dsReports, objDataSet, currentReportID, optionsModifiedYN and the
 * form's strExpr, strSort, foundRows and gridRow scratch fields, and createDsTables has to run
 * before bindGrids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
    public partial class frmReportDesigner : System.Windows.Forms.Form
    {		
        #region C1TrueDBGrids
        //=============================================================================
        // This is a common procedure for testing the string (name of SQL field).
        // Parse it for single quotes, and modify to handle these instances
        //=============================================================================
        private void c1GridReports_BeforeColUpdate(object sender, 
            C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            int      gridIndex  = (-1);
            const string tableName  = "RD_GRID_tblReport";

            try
            {
                //--------------------------------
                // Don't do anything with OrderID
                //--------------------------------
                if (c1GridReports.Columns[e.ColIndex].Caption == "OrderID")
                {
                    // An edit to the OrderID column leaves here, so the dataset and
                    // optionsModifiedYN stay unchanged and the grid is not rebound.
                    return;
                }
                // The grid's current row number is used directly as the row index into
                // RD_GRID_tblReport, so this relies on the grid listing the table's rows in their
                // stored order.
                gridIndex   = c1GridReports.Row;
                if (c1GridReports.Columns[e.ColIndex].Caption == "Report Name")
                {
                    // Column 5 of the report row is read as a flag through its string form;
                    // Convert.ToBoolean accepts only text such as True or False, and anything else
                    // throws into the catch below. When the flag is set the rename is refused with
                    // a message, and the method returns before anything is written or rebound.
                    Boolean removeYN = Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[gridIndex][5].ToString());
                    if (removeYN == true)
                    {
                        msg  = "Report Name changes on Program Reports are not allowed.\n";
                        msg += "Operation Cancelled !";
                        classMisc.displayMessage(msg, "Update Report", false, false);
                        return;
                    }
                    String valueName = c1GridReports.Columns[e.ColIndex].Value.ToString();
                    // An empty name stops here with a message, so nothing is written and the
                    // modified flag is not set.
                    if(valueName.Length == 0)
                    {
                        msg = "A Report Name is required !";
                        classMisc.displayMessage(msg, "Update Report", false, false);
                        return;
                    }
                    // Scan Name for invalid characters removing them as found
                    String strName = classMisc.removeNonAlphaNumericCharacters(valueName);
                    // When the cleaned name differs from the typed one, the user is told. In
                    // either case the cleaned name, not the typed one, goes into column 1.
                    // Example: if the cleanup drops a hyphen from a typed name, the two strings
                    // differ, the message shows and the shortened name is stored.
                    if (strName != valueName)
                    {
                        msg  = "Report Names cannot have non-Alpha Numeric characters !\n";
                        msg += "the Name has been modified (to remove these characters).";
                        classMisc.displayMessage(msg, "Update Report", false, false);
                    }
                    objReports.dsReports.Tables[tableName].Rows[gridIndex][1] = strName;
                }
                if (c1GridReports.Columns[e.ColIndex].Caption == "Report Title")
                {
                    // Titles are stored in column 2 exactly as typed; only emptiness is checked.
                    String valueTitle = c1GridReports.Columns[e.ColIndex].Value.ToString();
                    if(valueTitle.Length == 0)
                    {
                        msg = "A Report Title is required !";
                        classMisc.displayMessage(msg, "Update Report", false, false);
                        return;
                    }
                    objReports.dsReports.Tables[tableName].Rows[gridIndex][2] = valueTitle;
                }
                if (c1GridReports.Columns[e.ColIndex].Caption == "Active")
                {
                    // The Active checkbox value is stored in column 3 as the string True or False,
                    // not as a boolean.
                    Boolean valueActive = Convert.ToBoolean(c1GridReports.Columns[e.ColIndex].Value.ToString());
                    objReports.dsReports.Tables[tableName].Rows[gridIndex][3] = valueActive.ToString();
                }
                // Rebinding refreshes the unbound cells from the table; the current row is saved
                // first and restored after so the selection does not jump. This local int gridRow
                // hides the form's DataRow field of the same name inside this method.
                int gridRow = c1GridReports.Row;
                c1GridReports.Rebind(true);
                c1GridReports.Row  = gridRow;
                // Only edits that reach this point mark the options as modified; the early returns
                // above leave the flag as it was.
                optionsModifiedYN  = true;
            }
            catch (Exception err)
            {
                // Any exception, such as a failed boolean conversion or a row index past the end
                // of the table, is shown as a message, and writes made before the throw stay in
                // the table.
                classMisc.displayMessage(err.Message, "Report Designer:c1Reports_BCU", true, true);
            }
        }
        //=============================================================================
        private void c1GridReports_RowColChange(object sender, 
            C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
        {
	    // ReturnCode stays true unless a save is tried and fails; it decides whether the newly
	    // selected report is loaded.
	    bool ReturnCode = true;

            int ThisRowIndex = c1GridReports.Row;
            int LastRowIndex = e.LastRow;

            try
            {
                // Moving between columns on the same row does nothing; only a change of row leads
                // to a save prompt or a reload.
                if(ThisRowIndex != LastRowIndex)
	        {
                    // This is done to prevent reentrant code when 
                    // changing current rows in Grid on new unsaved records
		    CodeFiredEventYN = true;

                    // Check for Unsaved Data
                    // Save changes if user Agrees
                    if(optionsModifiedYN)
                    {
                        // The save prompt appears only when options are flagged as modified and
                        // validateOptions returns true. If validation fails, no prompt is shown
                        // and ReturnCode stays true, so the new row's report is still loaded.
                        if(objReports.validateOptions())
                        {
                            msg  = "Options have been modified on current Report !";
                            msg += "\n\nPress Yes to Save changes";
                            msg += "\nNo to Cancel changes";

                            // Only a Yes answer calls Save; a No answer takes no action here and
                            // leaves the dataset and optionsModifiedYN as they were.
                            if (MessageBox.Show(msg, "Save", MessageBoxButtons.YesNo, 
                                MessageBoxIcon.Asterisk) == DialogResult.Yes)
                            {
                                if (objReports.Save())
                                {
                                    ReturnCode = true;
                                }
                                else
                                {
                                    // A failed save sets ReturnCode false, which skips the reload
                                    // below, so the previous report's controls and preview stay in
                                    // place.
                                    ReturnCode = false;
                                    msg = "Error Saving changes !";
                                    classMisc.displayMessage(msg, "Report Designer:Save", true, true);
                                }
                            }
                        }
                    }
                    // An empty report table skips the reload entirely.
                    if(objReports.dsReports.Tables["RD_GRID_tblReport"].Rows.Count > 0)
                    {
                        if(ReturnCode)
                        {
                            // Re-Generate the Bands on Right side of Display
                            if ((objReports.dsReports.Tables["RD_GRID_tblReport"].Rows.Count-1) >= ThisRowIndex)
                            {
                                // ThisRowIndex must lie inside the table; with 3 rows, only
                                // indices 0 to 2 pass the check above. Item 0 holds the ReportID
                                // and must be a boxed int for this cast. currentReportID is set
                                // first, then setControls_Report and GenerateReport run in that
                                // order.
                                currentReportID = (int) objReports.dsReports.Tables["RD_GRID_tblReport"].Rows[ThisRowIndex][0];
                                setControls_Report(currentReportID);
                                GenerateReport();
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "Report Designer:c1Reports RCC", true, true);
            }
	    finally
	    {
		    // The flag is cleared in finally so it is reset even when the save or the reload
		    // throws.
		    CodeFiredEventYN = false;
	    }
	}
        //=============================================================================
        private void c1GridReports_UnboundColumnFetch(object sender, 
            C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            const string tableName = "RD_GRID_tblReport";

            try
            {
                // Grid column n shows item n+1 of the table row at e.Row, skipping item 0, the
                // ReportID that RowColChange reads. Example: grid column 2 shows item 3, the
                // Active value written by BeforeColUpdate. Columns above 4 have no case, so
                // e.Value is left untouched.
                switch (e.Col)
                {
                    case 0:     //==================================================
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[1].ToString();
                            break;
                    case 1:     //==================================================
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[2].ToString();
                            break;
                    case 2:     //==================================================
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[3].ToString();
                            break;
                    case 3:     //==================================================
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[4].ToString();
                            break;
                    case 4:     //==================================================
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[5].ToString();
                            break;
                }
            }
            catch (Exception err)
            {
                // A row index past the end of the table throws and is reported here, and that cell
                // gets no value.
                classMisc.displayMessage(err.Message, "Report Designer:c1Reports_UCF", true, true);
            }
        }
        //=============================================================================
        // There are a number of Update conditions that have to be handled.
        // One is to change the ColumnTitle, then the columnAlignment, using switch.
        //=============================================================================
        private void c1GridColumnLayout_BeforeColUpdate(object sender, 
            C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            // Set by the cases that change which columns print, their order or their horizontal
            // size; it triggers the start-position pass after the switch.
            bool recalculateXLocations = false;

            int newOrderID = 0;
            int seq_count  = 0;
            bool includeYN = false;

            int gridIndex = (-1);

            const string tableName = "RD_GRID_tblReportLayout";

            try
            {
                //================================
                // Get the Column Caption Name
                // to be updated from Grid Row
                //================================
                clsCultural _clsCultural = new clsCultural();

                gridIndex = c1GridColumnLayout.Row;
                // Grid column 0 holds the layout column's name. It is the key that ties this grid
                // row to rows in RD_tblReportLayout through the Column = '...' filters below.
                string colCaption = c1GridColumnLayout.Columns[0].Value.ToString();

                // The switch is on e.ColIndex, but each case reads the new value from a different
                // Columns index; for example, case 1 reads Columns[7]. The two numberings must
                // stay paired if grid columns are added or moved. Indices with no case, such as 0
                // or 6, change no data but still reach the rebind, the GenerateReport call and the
                // modified flag after the switch.
                switch(e.ColIndex)
                {
                    //================================
                    // INCLUDE
                    case 1:
                        seq_count = 0;
                        // The include flag is stored as a string in grid item 1, and an excluded
                        // column's Seq becomes 0.
                        includeYN = Convert.ToBoolean(c1GridColumnLayout.Columns[7].Value.ToString());
                        objReports.dsReports.Tables[tableName].Rows[gridIndex][1] = includeYN.ToString();
                        newOrderID = 0;
                        // Including a column appends it after the columns already included for
                        // this report. The count is taken before this column's layout rows are
                        // updated below, so the column does not count itself. Example: with Seq 1
                        // to 3 already included, the new column gets Seq 4.
                        if(includeYN == true)
                        {
                            strExpr  = "ReportID = " + currentReportID + " AND IncludeYN = True";
                            strSort  = "Seq Asc";
                            foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr, strSort);
                            newOrderID = foundRows.Length+1;
                        }
                        // Grid item 3 is the Order ID the user sees; it mirrors layout item 4
                        // (Seq).
                        objReports.dsReports.Tables[tableName].Rows[gridIndex][3] = newOrderID;

                        // Every layout row for this report with this column name gets the new flag
                        // in item 2 and the new Seq in item 4.
                        strExpr  = "ReportID = " + currentReportID + " AND Column = '" + colCaption + "'";
                        foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr);
                        foreach(DataRow myrow in foundRows)
                        {
                            myrow[2] = includeYN.ToString();
                            myrow[4] = newOrderID;
                        }
                        // Re-Calculate OrderID
                        if(includeYN == false)
                        {
                            // Excluding a column leaves a gap, so the remaining included layout
                            // rows are renumbered 1..n in their existing Seq order. The excluded
                            // row already has IncludeYN false and Seq 0 from the loop above, so it
                            // is not selected. Example: included Seq 1,2,3,4 with Seq 2 excluded
                            // leaves three rows that become 1,2,3.
                            strExpr  = "ReportID = " + currentReportID + " AND IncludeYN = True";
                            strSort  = "Seq Asc";
                            foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr, strSort);
                            seq_count = 1;
                            foreach(DataRow myrow in foundRows)
                            {
                                myrow[4] = seq_count;
                                seq_count++;
                            }
                            // The same renumbering is repeated on the grid table so the Order ID
                            // shown matches the layout Seq.
                            seq_count = 1;
                            // This pass walks the grid table in Seq order and only counts rows
                            // whose Include flag is set.
                            foreach (DataRow myrow in objReports.dsReports.Tables[tableName].Select("", "Seq Asc"))
                            {
                                    includeYN = Convert.ToBoolean(myrow[1].ToString());
                                    if(includeYN == true)
                                    {
                                        myrow[3] = seq_count;
                                        seq_count++;
                                    }
                            }
                        }
                        // Inclusion changes which columns take up horizontal space, so start
                        // positions are recomputed after the switch.
                        recalculateXLocations = true;
                        break;


                    //================================
                    // COLUMN CAPTION
                    case 2:
                        // The caption text from Columns[6] goes into grid item 2 and into item 3
                        // of every matching layout row. Positions do not change, so no
                        // recalculation is needed.
                        objReports.dsReports.Tables[tableName].Rows[gridIndex][2] = c1GridColumnLayout.Columns[6].Value.ToString();

                        strExpr  = "ReportID = " + currentReportID + " AND Column = '" + colCaption + "'";
                        foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr);
                        foreach(DataRow myrow in foundRows)
                        {
                            myrow[3] = c1GridColumnLayout.Columns[6].Value.ToString();
                        }

                        break;
                    //================================
                    // Order ID
                    case 3:
                        int newPosition, oldPosition;

                        int startSeq;
                        int endSeq;

                        // convert string values to number
                        oldPosition = Convert.ToInt32(e.OldValue.ToString());
                        // oldPosition is the cell's value before the edit and newPosition comes
                        // from Columns[8]. Non-numeric text makes Convert.ToInt32 throw, and the
                        // catch reports it.
                        newPosition = Convert.ToInt32(c1GridColumnLayout.Columns[8].Value.ToString());

                        includeYN = Convert.ToBoolean(c1GridColumnLayout.Columns[7].Value.ToString());

                        // return no change or not included
                        if(newPosition == oldPosition || oldPosition == 0 || includeYN == false)
                        {
                            // An excluded column (Seq 0 or flag false) cannot be reordered, and an
                            // unchanged value needs no work. These returns also skip the rebind,
                            // GenerateReport and the modified flag.
                            return;
                        }
                        // calculate included count
                        strExpr   = "IncludeYN = True";
                        // The upper bound is the number of included rows in the grid table. A
                        // value below 1 is rejected as well.
                        foundRows = objReports.dsReports.Tables[tableName].Select(strExpr);

                        // Example: with 5 included columns, only 1 to 5 are accepted; 7 shows the
                        // message and nothing is renumbered.
                        if (newPosition < 1 || newPosition > foundRows.Length)
                        {
                            msg  = "Invalid Order ID !\n";
                            msg += "Select a value between 1 and " + foundRows.Length.ToString();
                            classMisc.displayMessage(msg, "Update Report Column", true, true);
                            return;
                        }
                        //=========================================
                        // If new Position is > old position
                        // use an ascending SORT ORDER on select 
                        // to get items in correct order for the 
                        // updating of Indexes.
                        //=========================================
                        if(newPosition > oldPosition)
                        {
                            // UPDATE ALL ROWS FOR THE LAYOUT
                            strExpr  = "ReportID = " + currentReportID + " AND IncludeYN = True AND Seq >= " + 
                                oldPosition + " AND Seq <= " + newPosition;
                            // Moving a column later selects every included row with Seq from
                            // oldPosition to newPosition. The moved row takes newPosition and the
                            // rest shift down by one. Example: old 2 and new 4 turn Seq 2,3,4 into
                            // 4,2,3, so the numbers stay contiguous.
                            strSort  = "Seq Asc";
                            foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr, strSort);
                            foreach(DataRow myrow in foundRows)
                            {
                                // Seq is unboxed straight to int, so item 4 must hold an int. Each
                                // new value depends only on that row's own old value.
                                startSeq = (int) myrow[4];
                                if(startSeq == oldPosition)
                                {
                                    myrow[4] = newPosition;
                                }
                                else
                                {
                                    myrow[4] = startSeq-1;
                                }
                            }
                            // UPDATE ALL ROWS FOR THE OPTIONS (Gridview)
                            strExpr  = "IncludeYN = True AND Seq >= " + oldPosition + 
                                       " AND Seq <= " + newPosition;
                            strSort  = "Seq Asc";
                            // The grid table is shifted the same way through item 3; its filter
                            // has no ReportID term.
                            foundRows = objReports.dsReports.Tables[tableName].Select(strExpr, strSort);
                            foreach(DataRow myrow in foundRows)
                            {
                                startSeq = (int) myrow[3];
                                if(startSeq == oldPosition)
                                {
                                    myrow[3] = newPosition;
                                }
                                else
                                {
                                    myrow[3] = startSeq-1;
                                }
                            }
                        }
                        //=========================================
                        // If old Position is > new position
                        // use a descending SORT ORDER on select 
                        // to get items in correct order for the 
                        // updating of Indexes.
                        //=========================================
                        else
                        {
                            // UPDATE LAYOUT
                            strExpr  = "ReportID = " + currentReportID + " AND IncludeYN = True AND Seq >= " + 
                                newPosition + " AND Seq <= " + oldPosition;
                            // Moving a column earlier selects rows with Seq from newPosition to
                            // oldPosition. The moved row takes newPosition and the rest shift up
                            // by one. Example: old 4 and new 2 turn Seq 4,3,2 into 2,4,3.
                            strSort  = "Seq Desc";
                            foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr, strSort);
                            foreach(DataRow myrow in foundRows)
                            {
                                endSeq = (int) myrow[4];
                                if(endSeq == oldPosition)
                                {
                                    myrow[4] = newPosition;
                                    // continue skips the +1 below so the moved row keeps
                                    // newPosition.
                                    continue;
                                }
                                myrow[4] = endSeq+1;
                            }
                            // UPDATE OPTIONS
                            strExpr  = "IncludeYN = True AND Seq >= " + newPosition + 
                                       " AND Seq <= " + oldPosition;
                            strSort  = "Seq Desc";
                            // The same upward shift is applied to the grid table's item 3.
                            foundRows = objReports.dsReports.Tables[tableName].Select(strExpr, strSort);
                            foreach(DataRow myrow in foundRows)
                            {
                                endSeq = (int) myrow[3];
                                if(endSeq == oldPosition)
                                {
                                    myrow[3] = newPosition;
                                    continue;
                                }
                                myrow[3] = endSeq+1;
                            }
                        }
                        // A changed order changes which column comes first, so start positions are
                        // recomputed.
                        recalculateXLocations = true;
                        break;
                    // Column(Caption) Alignment Update
                    case 4:
                        // Alignment text from Columns[4] goes to grid item 4 and layout item 5.
                        // Alignment does not move columns, so no recalculation is needed.
                        objReports.dsReports.Tables[tableName].Rows[gridIndex][4] = c1GridColumnLayout.Columns[4].Value.ToString();

                        strExpr  = "ReportID = " + currentReportID + " AND Column = '" + colCaption + "'";
                        foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr);
                        foreach(DataRow myrow in foundRows)
                        {
                            myrow[5] = c1GridColumnLayout.Columns[4].Value.ToString();
                        }
                        break;
                    // WIDTH
                    case 5:
                        // Width text from Columns[1] is parsed by
                        // clsCultural.Convert_StringToDouble and written to grid item 5 and layout
                        // item 6, which calculateAllColumnStartPositions later unboxes as double.
                        objReports.dsReports.Tables[tableName].Rows[gridIndex][5] = 
                                _clsCultural.Convert_StringToDouble(c1GridColumnLayout.Columns[1].Value.ToString());

                        strExpr  = "ReportID = " + currentReportID + " AND Column = '" + colCaption + "'";
                        foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr);
                        foreach(DataRow myrow in foundRows)
                        {
                            myrow[6] = _clsCultural.Convert_StringToDouble(c1GridColumnLayout.Columns[1].Value.ToString());
                        }
                        recalculateXLocations = true;
                        break;
                    //================================
                    // Column(Caption) Spacing Update
                    case 7:
                        // Spacing text from Columns[5] goes to grid item 7 and layout item 8, the
                        // gap the start-position pass adds after each column.
                        objReports.dsReports.Tables[tableName].Rows[gridIndex][7] =
                                _clsCultural.Convert_StringToDouble(c1GridColumnLayout.Columns[5].Value.ToString());

                        strExpr  = "ReportID = " + currentReportID + " AND Column = '" + colCaption + "'";
                        foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr);
                        foreach(DataRow myrow in foundRows)
                        {
                            myrow[8] = _clsCultural.Convert_StringToDouble(c1GridColumnLayout.Columns[5].Value.ToString());
                        }
                        recalculateXLocations = true;
                        break;
                    //================================
                    // Column(Caption) Wordwrap Update
                    case 8:
                        // includeYN is reused here for the wrap flag read from Columns[3]; it is
                        // stored as a string in grid item 8 and layout item 9.
                        includeYN = Convert.ToBoolean(c1GridColumnLayout.Columns[3].Value.ToString());
                        objReports.dsReports.Tables[tableName].Rows[gridIndex][8] = includeYN.ToString();
       
                        strExpr  = "ReportID = " + currentReportID + " AND Column = '" + colCaption + "'";
                        foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr);
                        foreach(DataRow myrow in foundRows)
                        {
                            myrow[9] = includeYN.ToString();
                        }
                        break;
                }
                if (recalculateXLocations)
		{
		    // This runs after all Seq, width and spacing values are final, because the pass reads
		    // them in Seq order.
		    calculateAllColumnStartPositions(currentReportID);
		}
                //================================
                // Get Grid Row to Set
                // View to same position
                //================================
                int gridRow = c1GridColumnLayout.Row;
                // Rebind refreshes the unbound cells and the saved row is restored. GenerateReport
                // then rebuilds the preview from the updated layout rows.
                c1GridColumnLayout.Rebind(true);
                c1GridColumnLayout.Row  = gridRow;
                GenerateReport();
                optionsModifiedYN  = true;
            }
            catch (Exception err)
            {
                // An exception midway leaves earlier writes in place in both tables, and the
                // rebind and regeneration after it are skipped.
                classMisc.displayMessage(err.Message, "Report Designer:c1CL_BCU", true, true);
            }
        }
        //=============================================================================
        private void c1GridColumnLayout_UnboundColumnFetch(object sender, 
            C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            const string tableName = "RD_GRID_tblReportLayout";

            try
            {
                // Unlike the other fetch handlers, this one maps by column caption, so moving grid
                // columns does not change which table item each shows. A caption not listed leaves
                // e.Value unset. Each item read here is the one the BeforeColUpdate cases write;
                // for example, Width is item 5.
                switch (c1GridColumnLayout.Columns[e.Col].Caption)
                {
                    case "Column":
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[0].ToString();
                            break;
                    case "Include":
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[1].ToString();
                            break;
                    case "Column Name":
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[2].ToString();
                            break;
                    case "Order ID":
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[3].ToString();
                            break;
                    case "Alignment":
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[4].ToString();
                            break;
                    case "Width":
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[5].ToString();
                            break;
                    case "Height":
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[6].ToString();
                            break;
                    case "Spacing":
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[7].ToString();
                            break;
                    case "Wrap":
                            e.Value = objReports.dsReports.Tables[tableName].Rows[e.Row].ItemArray[8].ToString();
                            break;
                }
            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "Report Designer:c1ColumnLayout_UCF", true, true);
            }
        }
        //=============================================================================
        // This is a COMMON routine - but will work for both Gridviews
        //=============================================================================
        private void c1GridDisplay_BeforeColUpdate(object sender, 
            C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            string strSKU = "";
            const string dsTableName = "tblGrid_Display";

            try
            {
                // Only edits to the DisplayYN checkbox (grid column 2) are handled; edits to other
                // columns do nothing here.
                if (e.ColIndex == 2)
                {
                    //===========================================
                    // Use row index to get SKU (primary key) 
                    // for updating the Value of DisplayYN
                    // from the Products Table
                    //===========================================
                    strSKU = objDataSet.Tables[dsTableName].Rows[c1GridDisplay.Row][0].ToString();
                    // The Sku is read from item 0 of the table row at the grid's current index,
                    // before any quote handling.
                    Boolean valueDisplayYN = Convert.ToBoolean(c1GridDisplay.Columns[e.ColIndex].Value.ToString());

                    // Item 2 gets the new flag, and item 3 (ModifiedYN in createDsTables) is set
                    // true to mark the row as changed.
                    objDataSet.Tables[dsTableName].Rows[c1GridDisplay.Row][2] = valueDisplayYN;
                    objDataSet.Tables[dsTableName].Rows[c1GridDisplay.Row][3] = true;

                    //============================================================
                    // Check and change if requrid to provide single quote
                    // support for database queries. Capture what was the Sku value
                    //============================================================
                    if(classMisc.testStringForSingleDoubleQuotes(strSKU))
                    {
                        // The Sku is rewritten through format_string only when
                        // testStringForSingleDoubleQuotes reports quotes, because the Sku is then
                        // placed inside single quotes in the Select filter.
                        strSKU = classMisc.format_string(strSKU, 1);
                    }
                    strExpr   = "Sku = '" + strSKU + "'";
                    // Every products row with that Sku gets the flag in item 15. With no match, no
                    // product changes, but the rebind and modified flag still run.
                    foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
                    foreach(DataRow myrow in foundRows)
                    {
                        myrow[15] = valueDisplayYN;
                    }
                    int gridRow = c1GridDisplay.Row;
                    c1GridDisplay.Rebind(true);
                    c1GridDisplay.Row  = gridRow;
                    optionsModifiedYN  = true;
                }
            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "Report Designer:c1Display_BCU", true, true);
            }
        }
        //=============================================================================
        // This is a COMMON routine - but will work for both Gridviews
        //=============================================================================
        private void c1GridDisplay_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            const string dsTableName = "tblGrid_Display";

            try
            {
                // The grid shows Description first and Sku second, the reverse of table items 0
                // and 1; item 3 (ModifiedYN) is never shown.
                switch (e.Col)
                {
                    case 0:     //==================================================
                            e.Value = objDataSet.Tables[dsTableName].Rows[e.Row].ItemArray[1].ToString();
                            break;
                    case 1:     //==================================================
                            e.Value = objDataSet.Tables[dsTableName].Rows[e.Row].ItemArray[0].ToString();
                            break;
                    case 2:     //==================================================
                            e.Value = objDataSet.Tables[dsTableName].Rows[e.Row].ItemArray[2].ToString();
                            break;
                }
            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "Report Designer:c1Display_UCF", true, true);
            }
        }
        //=============================================================================
        private void c1GridGroupByFilter_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            string strColumnName = "";
            const string dsTableName = "tblGrid_GroupByFilter";

            try
            {
                // Only the checkbox in column 1 is handled; column 0 holds the group name.
                if (e.ColIndex == 1)
                {
                    //===========================================
                    // Use row index to get the Group name
                    // for adding or removing it in the
                    // GroupByFilter Table
                    //===========================================
                    strColumnName = objDataSet.Tables[dsTableName].Rows[c1GridGroupByFilter.Row][0].ToString();
                    Boolean valueDisplayYN = Convert.ToBoolean(c1GridGroupByFilter.Columns[e.ColIndex].Value.ToString());
                    objDataSet.Tables[dsTableName].Rows[c1GridGroupByFilter.Row][1] = valueDisplayYN;

                    // Checking adds one tblGroupByFilter row of ReportID and group name. The
                    // existence check stops a repeated check from adding a duplicate.
                    if (valueDisplayYN == true)
                    {
                        strExpr  = "ReportID = " + currentReportID + " AND Group = '" + strColumnName + "'";
                        foundRows = objReports.dsReports.Tables["tblGroupByFilter"].Select(strExpr);
                        if (foundRows.Length == 0)
                        {
                            // gridRow here is the form's DataRow field, also used by addNewRecord.
                            gridRow = objReports.dsReports.Tables["tblGroupByFilter"].NewRow();
                            gridRow[0] = currentReportID;
                            gridRow[1] = strColumnName;
                            objReports.dsReports.Tables["tblGroupByFilter"].Rows.Add(gridRow);
                        }
                    }
                    else
                    {
                        // Unchecking deletes every matching row for this report; with none,
                        // nothing is deleted.
                        strExpr  = "ReportID = " + currentReportID + " AND Group = '" + strColumnName + "'";
                        foundRows = objReports.dsReports.Tables["tblGroupByFilter"].Select(strExpr);
                        foreach (DataRow myrow in foundRows)
                        {
                            myrow.Delete();
                        }
                        // AcceptChanges removes the rows just marked Deleted from the table. It
                        // also commits every other pending change in tblGroupByFilter, so all its
                        // rows become Unchanged.
                        objReports.dsReports.Tables["tblGroupByFilter"].AcceptChanges();
                    }
                    int currentRow = c1GridGroupByFilter.Row;
                    c1GridGroupByFilter.Rebind(true);
                    c1GridGroupByFilter.Row  = currentRow;
                    optionsModifiedYN        = true;
                }
            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "Report Designer:c1GroupByFilter_BCU", true, true);
            }
        }
        //=============================================================================
        private void c1GridGroupByFilter_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            const string dsTableName = "tblGrid_GroupByFilter";

            try
            {
                // Grid column n shows table item n directly; other columns get no value.
                switch (e.Col)
                {
                    case 0:     //==================================================
                            e.Value = objDataSet.Tables[dsTableName].Rows[e.Row].ItemArray[0].ToString();
                            break;
                    case 1:     //==================================================
                            e.Value = objDataSet.Tables[dsTableName].Rows[e.Row].ItemArray[1].ToString();
                            break;
                }
            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "Report Designer:c1GroupByFilter_UCF", true, true);
            }
        }

        #endregion

        #region Buttons and Support Methods
        //=============================================================================
        private void addNewRecord()
        {
            const string tableName = "RD_GRID_tblReport";
            try
            {
                int maxReportID = 0;
                //==============================
                // set NAME (string)
                // query dataset for Max ReportID
                // Assign to ReportID Key-field
                // Display a GridView of Reports
                // Setup columns to display particular Report Format
                //==============================
                strExpr = "ReportID > 0";
                // Ascending order means the last row visited holds the highest ReportID. Rows with
                // ReportID 0 or below are ignored for both the maximum and the count.
                strSort = "ReportID Asc";
                foundRows = objReports.dsReports.Tables[tableName].Select(strExpr, strSort);
                // reportCount plus one becomes the new report's position in item 4.
                int reportCount = foundRows.Length;
                foreach (DataRow myRow in foundRows)
                {
                    //Reports are Sorted by ID - just use last value returned
                    maxReportID = (int)myRow.ItemArray[0];
                }
                // A cancelled or empty name or title returns before any row is added, so nothing
                // has to be undone.
                string rptName = classMisc.displayStrDialogbox("Enter a Name for the Report", false);
               if(String.IsNullOrEmpty(rptName))
                {
                    return;
                }
                string rptTitle = classMisc.displayStrDialogbox("Enter a Title to appear on the Report", false);
               if(String.IsNullOrEmpty(rptTitle))
                {
                    return;
                }
                //==============================================
                // We want to create a NEW REPORT - Hence we need to:
                // 1.   create new row in Reports      ReportID, Name, Portrait
                // 2.   create new rows in ReportLayout    ReportID, for display in Reports Rows
                // 3.   create new row in ReportLayoutOptions  ReportID, Pagenumbering overrides, etc.
                //===============================================
                // step 1. create new row in Reports
                gridRow = objReports.dsReports.Tables[tableName].NewRow();
                // Example: IDs 1, 2 and 5 give maxReportID 5 and reportCount 3, so the new report
                // gets ID 6 and order 4; with no reports it gets ID 1 and order 1. Item 5 is
                // false, so the rename block in c1GridReports_BeforeColUpdate does not apply to
                // it.
                gridRow[0] = maxReportID+1;
                gridRow[1] = rptName;
                gridRow[2] = rptTitle;
                gridRow[3] = true;
                gridRow[4] = (reportCount+1);
                gridRow[5] = false;
                gridRow[6] = true;  //reportYN          
                objReports.dsReports.Tables[tableName].Rows.Add(gridRow);
                //===============================================
                // step 3. create new row in ReportLayoutOptions
                const string tableRLO = "RD_tblReportDetailOptions";
                // The options row carries the same new ReportID in item 0, which ties it to the
                // new report.
                gridRow = objReports.dsReports.Tables[tableRLO].NewRow();
                gridRow[0]  = maxReportID+1;
                gridRow[1]  = 1;
                gridRow[2]  = true;     //this is the default position for Vendors
                gridRow[3]  = false;    //ShowTotalBSN = 0;
                gridRow[4]  = false;    //ShowTotalProductCount = 0;
                gridRow[5]  = false;    //ShowTotalCaseCount = 0;
                gridRow[6]  = false;    //ShowTotalCases = 0;
                gridRow[7]  = false;    //ShowTotalCost = 0;
                gridRow[8]  = false;    //ShowGndTotalProductCount = 0;
                gridRow[9]  = false;    //ShowGndTotalCaseCount=0;
                gridRow[10] = false;    //ShowGndTotalCases = 0;
                gridRow[11] = false;    //ShowGndTotalCost = 0;
                gridRow[12] = false;    //ShowGridView = 0;
                gridRow[13] = false;    //ShowSKU
                gridRow[14] = 0;        //SpacesBetweenColumns
                gridRow[15] = false;    //ShowProductDetails
                gridRow[16] = false;    //ShowCaseDetails
                gridRow[17] = false;    //ShowGreenInvert
                gridRow[18] = false;    //UseReportDate
                gridRow[19] = false;    //ShowTotalSkus
                gridRow[20] = false;    //ShowGndTotalSkus
                gridRow[21] = 1.3;      // Page Top spacing (default)
                gridRow[22] = true;     // Show Header Logo on ReportHeader
                gridRow[23] = false;    // Show Header Logo on GroupPageHeader
                gridRow[24] = false;    // Show Header Logo on ColumnHeader
                gridRow[25] = "";       // Printer Name
                gridRow[26] = false;    //  Print Sku/Case
                gridRow[27] = false;    //  Print Bundle Labels (Glass)
                gridRow[28] = false;    //  Print Cases Table on Page 2 (Human Readable)
                gridRow[29] = false;    //  Print Cases Table at end of Product List (Human Readable)
                gridRow[30] = 1;        //  Print Cases on Label
                gridRow[31] = false;    //  Print Seq on Green Line on Product Push to 2D
                gridRow[32] = false;    //  Print Print Label for 3rd split for CCCC CCCP
                gridRow[33] = false;    //  Print SKU from SS splitter for construction
                gridRow[34] = false;    //  Print Is Split SKU on Sequence Report
                gridRow[35] = false;    //  Print 3rd label for odd piece
                gridRow[36] = false;    //  GroupBy the Filter specified in the Report Designer
                gridRow[37] = 0;        //  Percent Markup (to calculate price from Cost)
                gridRow[38] = false;    //  Human readable update of labels for P06 2020 communication
                gridRow[39] = false;    //  Humman readable Case/Bundle report
                gridRow[40] = false;    //  Humman readable Cases label
                objReports.dsReports.Tables[tableRLO].Rows.Add(gridRow);
                //==============================================
                // update datagrid
                // change selection to end of grid
                // Set ReportID to current = MaxID + 1
                // Update the display of Entries Available (Active SKUS)
                // (if more than one) set entry to last row, else set entry to first row
                //==============================================
                int tempRow = c1GridReports.Row;
                // The grid is rebound so it shows the appended row, and the previous row is
                // restored before the selection is moved.
                c1GridReports.Rebind(true);
                c1GridReports.Row = tempRow;
                // currentReportID takes the new ID before setControls_Report and GenerateReport
                // run below.
                currentReportID = maxReportID + 1;
                // Rows.Add appends, so Count-1 is the new report's index. When it is the only row,
                // that index is 0, the value the else branch sets.
                if (objReports.dsReports.Tables[tableName].Rows.Count > 1)
                {
                    c1GridReports.Row = (objReports.dsReports.Tables[tableName].Rows.Count - 1);
                }
                else
                {
                    c1GridReports.Row = 0;
                }
                //==============================================
                // Verify that the SKU Seq number in the Layout tables (ReportLayout & CaseLayout)
                // is in sync with the Seq value in Products.
                // This just has to check one column (Description) - since this column
                // should ALWAYS have a value in both tables.
                //==============================================
                testTableRecords();
                // setControls_Report and GenerateReport then load the new report, and the options
                // are flagged as modified.
                setControls_Report(currentReportID);
                GenerateReport();
                optionsModifiedYN = true;
            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "Report Designer:ANR", true, true);
            }
        }
        #endregion

        #region Methods
        //=============================================================================
        private void bindGrids()
        {
            try
            {
                // createDsTables must run first. DataSet.Tables returns null for a missing name,
                // so .TableName would throw; the catch reports it and the grids after that point
                // stay unbound.
                this.c1GridColumnLayout.SetDataBinding(objReports.dsReports,
			objReports.dsReports.Tables["RD_GRID_tblReportLayout"].TableName, true);
                this.c1GridReports.SetDataBinding(objReports.dsReports, 
			objReports.dsReports.Tables["RD_GRID_tblReport"].TableName, true);
                this.c1GridDisplay.SetDataBinding(objDataSet, 
			objDataSet.Tables["tblGrid_Display"].TableName, true);
                this.c1GridGroupByFilter.SetDataBinding(objDataSet, 
			objDataSet.Tables["tblGrid_GroupByFilter"].TableName, true);

            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "Report Designer:Bind", true, true);
            }
        }
        //==============================================
        // This method re-calculates the StartPosition of all
        // columns on the report. The purpose is to
        // allow the Designer to populate the Report Header
        // in the same position (relative) as the Column Headers
        // and multiple Body Detail columns.
        //==============================================
        private void calculateAllColumnStartPositions(int ReportID)
        {
            double columnWidth   = 0.0;
            double columnSpacing = 0.0;
	    double oldStartPosition = 0;
	    double newStartPosition = 0;
	    bool firstRowYN = true;
            try
            {
                // Only included layout rows of the given report are placed, in Seq order; with
                // none, nothing is written.
                strExpr  = "ReportID = " + ReportID + " AND IncludeYN = True";
                strSort  = "Seq Asc";
                foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr, strSort);
                foreach(DataRow myrow in foundRows)
                {
		    // Item 10 receives the start position. The first column starts at 0 and each later one
		    // at the sum of the widths (item 6) and spacings (item 8) of all columns before it.
		    // Both branches compute the same running total and differ only in what they write.
		    // Example: widths 1000 and 1500 with spacing 100 each give starts 0, 1100 and 2700 for
		    // the third column.
		    if (firstRowYN)
		    {
			myrow[10] = 0;
        		// Both items are unboxed as double, so a value of another type throws. The catch
        		// reports it, and rows already visited keep their new start positions.
        		columnWidth   = (double) myrow[6];
	        	columnSpacing = (double) myrow[8];
			newStartPosition = oldStartPosition + columnWidth + columnSpacing;
		    }
		    else
		    {
			myrow[10] = newStartPosition;
        		columnWidth   = (double) myrow[6];
	        	columnSpacing = (double) myrow[8];
			newStartPosition = oldStartPosition + columnWidth + columnSpacing;
		    }
		    oldStartPosition = newStartPosition;
		    firstRowYN = false;
                }
            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "Report Designer:calculateAllColumnStartPositions", true, true);
            }
        }
        //==============================================
        // This method re-calculates the Center
        // position of headers/body data to be placed
        // in so the data is centered on the page
        //==============================================
        private double calculateCenterPosition(double textboxWidth)
        {
            // Supplies the form's own objReports and currentReportID to the shared static version.
            return calculateCenterPosition(objReports, currentReportID, textboxWidth);
        }

        /// <summary>
        /// Shared with frmReports, which lays out the same header and footer fields for the
        /// report it prints; the layout options row is read from the given clsReports.
        /// </summary>
        internal static double calculateCenterPosition(clsReports objReports, int currentReportID, double textboxWidth)
        {
            string strExpr;
            DataRow[] foundRows;
            bool portraitYN       = true;
            double result         = 0;
            double topMargin      = 0.5;
            double bottomMargin   = 0.5;
            double reportableArea = 0;

            try
            {
                strExpr  = "ReportID = " + currentReportID;
                // When several option rows match, the last one wins; with none, the defaults of
                // portrait and 0.5 margins are used.
                foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
                foreach(DataRow myrow in foundRows)
                {
                    portraitYN     = Convert.ToBoolean(myrow[1].ToString());
                    topMargin      = (double) myrow[4];
                    bottomMargin   = (double) myrow[5];
                }
                // The usable span is 8.5 minus both margins in portrait, or 11.0 minus them
                // otherwise, scaled by 1440. Example: portrait with margins 0.5 and 0.5 gives 7.5
                // × 1440 = 10800.
                if(portraitYN)
                {
                    reportableArea = (8.5 - (topMargin + bottomMargin))*1440;
                }
                else
                {
                    reportableArea = (11.0 - (topMargin + bottomMargin))*1440;
                }

                // Half the space left beside the text box is its offset. Example: a span of 10800
                // and a 3000 box give (10800 - 3000) / 2 = 3900. A box wider than the span gives a
                // negative value.
                result = ((reportableArea - textboxWidth)/2);
            }
            catch (Exception err)
            {
                // A static method has no form instance, so errors go through a new Misc. result is
                // assigned only after the math succeeds, so a caught exception returns 0.
                new Misc().displayMessage(err.Message, "Report Designer:cal CP", true, true);
            }
            return result;
        }
        //==============================================
        // This method re-calculates the LEFT
        // position of headers/body data ->
        // Needed to shift Packed on date to Left and Near
        // the Right side of page
        //==============================================
        private double calculateLeftStartPosition(double textboxWidth)
        {
            // Supplies the form's own objReports and currentReportID to the shared static version.
            return calculateLeftStartPosition(objReports, currentReportID, textboxWidth);
        }

        /// <summary>
        /// Shared with frmReports, which lays out the same header and footer fields for the
        /// report it prints; the layout options row is read from the given clsReports.
        /// </summary>
        internal static double calculateLeftStartPosition(clsReports objReports, int currentReportID, double textboxWidth)
        {
            string strExpr;
            DataRow[] foundRows;
            bool portraitYN       = true;
            double result         = 0;
            double topMargin      = 0.5;
            double bottomMargin   = 0.5;
            double reportableArea = 0;

            try
            {
                strExpr  = "ReportID = " + currentReportID;
                // Same options lookup, defaults and span calculation as calculateCenterPosition.
                foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
                foreach(DataRow myrow in foundRows)
                {
                    portraitYN     = Convert.ToBoolean(myrow[1].ToString());
                    topMargin      = (double) myrow[4];
                    bottomMargin   = (double) myrow[5];
                }
                if(portraitYN)
                {
                    reportableArea = (8.5 - (topMargin + bottomMargin))*1440;
                }
                else
                {
                    reportableArea = (11.0 - (topMargin + bottomMargin))*1440;
                }
                // The box is placed so its right edge lands 50 beyond the end of the usable span.
                // Example: a span of 10800 and a 3000 box give 10800 - 3000 + 50 = 7850.
                result = reportableArea - textboxWidth +50;
            }
            catch (Exception err)
            {
                // As in calculateCenterPosition, a caught exception leaves result at 0, which is
                // returned.
                new Misc().displayMessage(err.Message, "Report Designer:cal LSP", true, true);
            }
            return result;
        }
        //==============================================
        // This method is used to create the tables for
        // the display of entries in the Grid views
        // tblGrid_GroupByFilter
        // tblGrid_Display
        //==============================================
        private void createDsTables()
        {
            try
            {
                // Both tables are built empty and added to objDataSet. Other methods address their
                // columns by position, so the orders Group, DisplayYN and Sku, Description,
                // DisplayYN, ModifiedYN must stay as they are. A second call makes Tables.Add
                // throw DuplicateNameException, which the catch reports.
                DataColumn gridColumn;
                DataTable tableDisplay;

                //=====================================================
                // Create and initialize gridview (tblGrid_GroupByFilter).
                //=====================================================
                tableDisplay = new DataTable("tblGrid_GroupByFilter");
                //====================================
                // Column 1
                //====================================
                gridColumn = new DataColumn();
                gridColumn.DataType = System.Type.GetType("System.String");
                gridColumn.ColumnName = "Group";
                tableDisplay.Columns.Add(gridColumn);
                //====================================
                // Column 2
                //====================================
                gridColumn = new DataColumn();
                // DisplayYN is the checkbox that c1GridGroupByFilter_BeforeColUpdate handles and
                // copies into tblGroupByFilter.
                gridColumn.DataType = System.Type.GetType("System.Boolean");
                gridColumn.ColumnName = "DisplayYN";
                tableDisplay.Columns.Add(gridColumn);
                //====================================
                objDataSet.Tables.Add(tableDisplay);
                //=====================================================
                // Create and initialize gridDisplay (tblGrid_Display). 
                //=====================================================
                tableDisplay = new DataTable("tblGrid_Display");
                //====================================
                // Column 1
                //====================================
                gridColumn = new DataColumn();
                // Sku is the key c1GridDisplay_BeforeColUpdate uses to find rows in tblProducts.
                gridColumn.DataType = System.Type.GetType("System.String");
                gridColumn.ColumnName = "Sku";
                tableDisplay.Columns.Add(gridColumn);
                //====================================
                // Column 2
                //====================================
                gridColumn = new DataColumn();
                gridColumn.DataType = System.Type.GetType("System.String");
                gridColumn.ColumnName = "Description";
                tableDisplay.Columns.Add(gridColumn);
                //====================================
                // Column 3
                //====================================
                gridColumn = new DataColumn();
                gridColumn.DataType = System.Type.GetType("System.Boolean");
                gridColumn.ColumnName = "DisplayYN";
                tableDisplay.Columns.Add(gridColumn);
                //====================================
                // Column 4
                //====================================
                gridColumn = new DataColumn();
                // ModifiedYN is set true by c1GridDisplay_BeforeColUpdate when a row's DisplayYN
                // changes; the grid never shows it.
                gridColumn.DataType = System.Type.GetType("System.Boolean");
                gridColumn.ColumnName = "ModifiedYN";
                tableDisplay.Columns.Add(gridColumn);
                //====================================
                objDataSet.Tables.Add(tableDisplay);            
            }
            catch (Exception err)
            {
                classMisc.displayMessage(err.Message, "Report Designer:CT", true, true);
            }
        }
        #endregion
    }
}
