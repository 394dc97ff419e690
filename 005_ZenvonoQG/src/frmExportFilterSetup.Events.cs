/*
 * Handles the export filter setup form: loading, the toolbar and option buttons, the sort,
 * grouping and filter controls, the two unbound C1 TrueDBGrid grids, and the combining of same-Sku
 * rows within a primary group. Every checkbox, radio button and combo handler returns at once
 * while formLoadingYN or CancelUpdateYN is set. A handler that changes other controls sets
 * CancelUpdateYN around that change, so the events those changes raise do not start their own
 * refreshes. After a change, the handlers rebuild the export list with UpdateRecords,
 * UpdateRecords_MaintainedQuoteOrder or UpdateRecords_MVP, chosen from MaintainQuoteOrderYN and
 * OseTakeoffQuoteOnlyYN. Both grids read cell values from dsExports tables by column caption and
 * write edits back before rebinding. Closing through the Export button sets ExportRecordsYN to
 * true; closing through the Close button sets it to false.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
    public partial class frmExportFilterSetup : Form
    {
        /// <summary>
        /// Runs once as the form opens and sets up the tables, bindings and members, then fills the
        /// grid in one of three ways: the quote-order view for a quote-only takeoff, the
        /// quote-order view when the loaded options ask for it, or a grouped refresh.
        /// </summary>
        private void frmExportFilterSetup_Load(object sender, EventArgs e)
        {
            // While this flag is true, every option handler below returns early, so controls set
            // during loading do not each trigger a refresh.
            formLoadingYN = true;

            // The dataset tables are created before Bind, which needs them to exist; ClearMembers
            // then resets state before any options are applied.
            createDsTables();
            Bind();
            ClearMembers();

            // A quote-only takeoff skips LoadOptions entirely, so any saved options are not
            // applied in that mode.
            if (OseTakeoffQuoteOnlyYN)
            {
                // PerformClick runs btnQuoteOrder_Click at once and on this thread, so the grid is
                // filled before the flag is cleared below.
                btnQuoteOrder.PerformClick();
            }
            else
            {
                LoadOptions();
                if (DisplayGridOrderYN)
                {
                    btnQuoteOrder.PerformClick();
                }
                else
                {
                    // CheckForPrimaryGroups runs only on this load path; btnLoadOptions_Click goes
                    // straight to UpdateRecords.
                    CheckForPrimaryGroups();
                    UpdateRecords();
                }
            }

            // Cleared only at the end, so option events raised by anything above are all ignored.
            formLoadingYN = false;
        }

        private void tsBtnClose_Click(object sender, EventArgs e)
        {
            // Unlike btnExport_Click, which sets this flag to true before closing, this path
            // leaves it false so no export is flagged.
            ExportRecordsYN = false;
            Close();
        }

        private void btnSaveOptions_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Reloads the saved options over the current ones and rebuilds the grid in the same way
        /// the load handler does.
        /// </summary>
        private void btnLoadOptions_Click(object sender, EventArgs e)
        {
            // Set before ClearMembers and LoadOptions so that the control changes they make do not
            // each run a refresh.
            CancelUpdateYN = true;
            ClearMembers();

            LoadOptions();
            // This branches on DisplayGridOrderYN, as the load handler does.
            if (DisplayGridOrderYN)
            {
                // btnQuoteOrder_Click ends by setting CancelUpdateYN to false, so on this branch
                // the flag is already false when the line below runs.
                btnQuoteOrder.PerformClick();
            }
            else
            {
                UpdateRecords();
            }
            CancelUpdateYN = false;
        }

        /// <summary>
        /// Shows the records in quote order. The control layout passed to setControls is 7 for a
        /// quote-only takeoff and 1 otherwise, and the grid is then filled by
        /// UpdateRecords_QuoteOrder.
        /// </summary>
        private void btnQuoteOrder_Click(object sender, EventArgs e)
        {
            // This guard keeps the CheckedChanged and SelectedIndexChanged events raised by
            // setControls from running their own refreshes before UpdateRecords_QuoteOrder.
            CancelUpdateYN = true;
            if (OseTakeoffQuoteOnlyYN)
            {
                setControls(7);
            }
            else
            {
                setControls(1);
            }
            UpdateRecords_QuoteOrder();
            CancelUpdateYN = false;
        }

        /// <summary>
        /// Both buttons share ExportedIncludeExclude; true comes from the Exclude button and false
        /// from the Include button.
        /// </summary>
        private void btnExportExclude_Click(object sender, EventArgs e)
        {
            ExportedIncludeExclude(true);
        }

        private void btnExportInclude_Click(object sender, EventArgs e)
        {
            ExportedIncludeExclude(false);
        }

        /// <summary>
        /// Steps run in order: records marked as non-export are disabled first, then prices are
        /// zeroed if requested, then comments are checked. Only after these steps is the export
        /// flag set and the form closed.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            DisableRecordsMarkedAsNonExport();
            // Reads the checkbox itself rather than SetPricesToZeroYN, so the box's state at the
            // moment of the click decides.
            if (check0Prices.Checked)
            {
                SetPricesToZero();
            }
            ValidateCommentsForPOS();
            ExportRecordsYN = true;
            Close();
        }

        /// <summary>
        /// CheckedChanged fires both when this button becomes checked and when it is cleared, so
        /// either case reaches here. Records are consolidated whenever "None" is not the checked
        /// option.
        /// </summary>
        private void rBtnOSE_DoorConsolidateNone_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            if (rBtnOSE_DoorConsolidateNone.Checked)
            {
                ConsolidateOseDoorTakeoffRecords(false);
            }
            else
            {
                ConsolidateOseDoorTakeoffRecords(true);
            }
        }

        private void btnMVPdoors_Click(object sender, EventArgs e)
        {
            DisplayMvpDoorEditor();
        }

        /// <summary>
        /// This handler and the six sort and group handlers that follow share one body. They do not
        /// test Checked, so the refresh runs whether the button was checked or cleared.
        /// </summary>
        private void radioBtnSortSku_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            if (MaintainQuoteOrderYN)
            {
                UpdateRecords_MaintainedQuoteOrder();
            }
            else
            {
                UpdateRecords();
            }
        }

        private void radioBtnSortDescription_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            if (MaintainQuoteOrderYN)
            {
                UpdateRecords_MaintainedQuoteOrder();
            }
            else
            {
                UpdateRecords();
            }
        }

        private void radioBtnSortAsc_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            if (MaintainQuoteOrderYN)
            {
                UpdateRecords_MaintainedQuoteOrder();
            }
            else
            {
                UpdateRecords();
            }
        }

        private void radioBtnSortDesc_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            if (MaintainQuoteOrderYN)
            {
                UpdateRecords_MaintainedQuoteOrder();
            }
            else
            {
                UpdateRecords();
            }
        }

        private void radioBtnGrpAsc_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            if (MaintainQuoteOrderYN)
            {
                UpdateRecords_MaintainedQuoteOrder();
            }
            else
            {
                UpdateRecords();
            }
        }

        private void radioBtnGrpDesc_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            if (MaintainQuoteOrderYN)
            {
                UpdateRecords_MaintainedQuoteOrder();
            }
            else
            {
                UpdateRecords();
            }
        }

        private void radioBtnGrpList_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            if (MaintainQuoteOrderYN)
            {
                UpdateRecords_MaintainedQuoteOrder();
            }
            else
            {
                UpdateRecords();
            }
        }

        /// <summary>
        /// Unlike the sort handlers, this handler adds an MVP branch: with quote order kept it uses
        /// the maintained-order refresh, and otherwise a quote-only takeoff uses UpdateRecords_MVP.
        /// </summary>
        private void checkCombine_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            if (MaintainQuoteOrderYN)
            {
                UpdateRecords_MaintainedQuoteOrder();
            }
            else if (OseTakeoffQuoteOnlyYN)
            {
                UpdateRecords_MVP();
            }
            else
            {
                UpdateRecords();
            }
        }

        /// <summary>
        /// Always calls UpdateRecords, even when MaintainQuoteOrderYN is set.
        /// </summary>
        private void checkDisplayGroupTotals_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            UpdateRecords();
        }

        /// <summary>
        /// The layout passed to setControls is 2 while the box is checked and 6 when it is cleared.
        /// The guard flag stops the changes setControls makes to other checkboxes from re-entering
        /// their handlers before the single UpdateRecords below.
        /// </summary>
        private void checkGroupTotalsOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            CancelUpdateYN = true;
            if (checkGroupTotalsOnly.Checked)
            {
                setControls(2);
            }
            else
            {
                setControls(6);
            }
            UpdateRecords();
            CancelUpdateYN = false;
        }

        /// <summary>
        /// Same pattern as the group-totals-only handler, with layout 3 when checked and 1 when
        /// cleared.
        /// </summary>
        private void checkGrandtotalOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            CancelUpdateYN = true;
            if (checkGrandtotalOnly.Checked)
            {
                setControls(3);
            }
            else
            {
                setControls(1);
            }
            UpdateRecords();
            CancelUpdateYN = false;
        }

        private void checkComments_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            if (MaintainQuoteOrderYN)
            {
                UpdateRecords_MaintainedQuoteOrder();
            }
            else if (OseTakeoffQuoteOnlyYN)
            {
                UpdateRecords_MVP();
            }
            else
            {
                UpdateRecords();
            }
        }

        /// <summary>
        /// Only records the choice in SetPricesToZeroYN; the grid is not refreshed, and prices are
        /// zeroed only when btnExport_Click runs.
        /// </summary>
        private void check0Prices_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            if (check0Prices.Checked)
            {
                SetPricesToZeroYN = true;
            }
            else
            {
                SetPricesToZeroYN = false;
            }
        }

        private void checkExcludePreviousExportedRecords_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            if (checkExcludePreviousExportedRecords.Checked)
            {
                ExcludePreviousExportedRecords(true);
            }
            else
            {
                ExcludePreviousExportedRecords(false);
            }
        }

        /// <summary>
        /// The handler does not pass the new Checked state; MaintainQuoteOrder is called as it is
        /// whenever the box changes outside loading.
        /// </summary>
        private void checkMaintainQuoteOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (formLoadingYN || CancelUpdateYN)
            {
                return;
            }
            MaintainQuoteOrder();
        }

        /// <summary>
        /// Maps the filter combo text to a filter code: None is 1, Category 2, CPhase 3,
        /// Manufacturer 4, Project 5 and Usage 6. Any other text keeps the initial value of 1.
        /// </summary>
        private void cboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte selFilter = 1;
            string txtFilter = "";

            try
            {
                if (formLoadingYN || CancelUpdateYN)
                {
                    return;
                }

                // The code is set before the try's early return is checked, but the return inside
                // try still exits the whole handler.
                txtFilter = cboFilter.Text;

                switch (txtFilter)
                {
                    case "None":
                        selFilter = 1; 
                        c1GridFilter.Visible = false;
                        break;

                    case "Category":
                        selFilter = 2;
                        // For a real filter, the export grid is not refreshed here. Records change
                        // only when a row in the filter grid is toggled, which is handled in
                        // c1GridFilter_BeforeColUpdate.
                        FilterRecords_Enable();
                        c1GridFilter.Visible = true;
                        break;

                    case "CPhase":
                        selFilter = 3;
                        FilterRecords_Enable();
                        c1GridFilter.Visible = true;
                        break;

                    case "Manufacturer":
                        selFilter = 4;
                        FilterRecords_Enable();
                        c1GridFilter.Visible = true;
                        break;

                    case "Project":
                        selFilter = 5;
                        FilterRecords_Enable();
                        c1GridFilter.Visible = true;
                        break;

                    case "Usage":
                        selFilter = 6;
                        FilterRecords_Enable();
                        c1GridFilter.Visible = true;
                        break;

                    default:
                        break;
                }

                // Runs for every code, including 1 for None or unmatched text, so the filter
                // options always match the combo.
                displayFilterOptions(selFilter);

                // Choosing None, or text that matches no case, clears the list of filtered Skus
                // and refreshes the grid, so no filter is left over from an earlier choice.
                if (selFilter == 1)
                {
                    objAL_FilteredSkus.Clear();
                    objAL_FilteredSkus.TrimToSize();

                    if (MaintainQuoteOrderYN)
                    {
                        UpdateRecords_MaintainedQuoteOrder();
                    }
                    else
                    {
                        UpdateRecords();
                    }
                }
            }        
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:cboF SIC", true, true);
            }
        }
 
        /// <summary>
        /// Rebuilds the grid for a new primary grouping. When quote order is kept, the layout is
        /// not changed and only the maintained-order refresh runs.
        /// </summary>
        private void cboPrimaryGrouping_SelectedIndexChanged(object sender, EventArgs e)
        {
            string txtPrimaryGroup = "";
            try
            {
                if (formLoadingYN || CancelUpdateYN)
                {
                    return;
                }

                if (MaintainQuoteOrderYN)
                {
                    UpdateRecords_MaintainedQuoteOrder();
                }
                else
                {
                    CancelUpdateYN = true;

                    txtPrimaryGroup = cboPrimaryGrouping.Text;
                    // The layout passed to setControls is 5 for "No Grouping" and 4 for any of the
                    // five group fields. Other text changes no layout but still refreshes.
                    switch (txtPrimaryGroup)
                    {
                        case "No Grouping":
                            setControls(5);
                            break;

                        case "Category":
                        case "CPhase":
                        case "Manufacturer":
                        case "Project":
                        case "Usage":
                            setControls(4);
                            break;

                        default:
                            break;
                    }
                    UpdateRecords();
                    CancelUpdateYN = false;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:cboPG SIC", true, true);
            }
        }

        /// <summary>
        /// Column index 5 is the export checkbox. Its new value is copied into column 8 of the
        /// matching tblGridExportRecords row, the same column UnboundColumnFetch shows under the
        /// Export caption.
        /// </summary>
        private void c1GridExport_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
        {
            try
            {
                if (e.ColIndex == 5)
                {
                    // The value comes from the grid column being edited, not from the table,
                    // because the table still holds the old value at this point.
                    bool setYN = Convert.ToBoolean(c1GridExport.Columns["Export"].Value.ToString());
                    dsExports.Tables["tblGridExportRecords"].Rows[c1GridExport.Row][8] = setYN.ToString();

                    // Rebind(true) redraws every unbound cell from the table. The current row is
                    // saved first and restored after, so the cursor stays on the edited row; the
                    // count is then recalculated.
                    int viewRow = c1GridExport.Row;
                    c1GridExport.Rebind(true);
                    c1GridExport.Row = viewRow;
                    CountExportRecords();
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:c1Export_BCU", true, true);
            }
        }

        /// <summary>
        /// Greys out rows whose column 5 parses as true. Description, Export and ExportDate keep
        /// readable white text on grey, while every other cell uses grey on grey, so its text is
        /// hidden.
        /// </summary>
        private void c1GridExport_FetchCellStyle(object sender, FetchCellStyleEventArgs e)
        {
            try
            {
                // Negative row indexes, used for header cells, return here before the table is
                // read.
                if (e.Row < 0)
                {
                    return;
                }
                // Rows past the end of the table get the default style instead of raising an index
                // error.
                if (e.Row <= dsExports.Tables["tblGridExportRecords"].Rows.Count - 1)
                {
                    bool exportYN;
                    exportYN = Convert.ToBoolean(dsExports.Tables["tblGridExportRecords"].Rows[e.Row].ItemArray[5].ToString());
                    switch (c1GridExport.Columns[e.Col].Caption)
                    {
                        case "Description":
                        case "Export":
                        case "ExportDate":
                            if (exportYN)
                            {
                                e.CellStyle.ForeColor = Color.White;
                                e.CellStyle.BackColor = Color.Gray;
                            }
                            break;
                        default:
                            if (exportYN)
                            {
                                e.CellStyle.ForeColor = Color.Gray;
                                e.CellStyle.BackColor = Color.Gray;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:c1Export_FS", true, true);
            }
        }

        /// <summary>
        /// Supplies each unbound cell from tblGridExportRecords by column caption. Table columns do
        /// not follow grid order: Mfg reads column 2 while Category reads 3. Unknown captions leave
        /// e.Value unchanged.
        /// </summary>
        private void c1GridExport_UnboundColumnFetch(object sender, UnboundColumnFetchEventArgs e)
        {
            try
            {
                switch (c1GridExport.Columns[e.Col].Caption)
                {
                    case "Sku":
                        e.Value = dsExports.Tables["tblGridExportRecords"].Rows[e.Row].ItemArray[0].ToString();
                        break;
                    case "Description":
                        e.Value = dsExports.Tables["tblGridExportRecords"].Rows[e.Row].ItemArray[1].ToString();
                        break;
                    case "Category":
                        e.Value = dsExports.Tables["tblGridExportRecords"].Rows[e.Row].ItemArray[3].ToString();
                        break;
                    case "CPhase":
                        e.Value = dsExports.Tables["tblGridExportRecords"].Rows[e.Row].ItemArray[4].ToString();
                        break;
                    case "Mfg":
                        e.Value = dsExports.Tables["tblGridExportRecords"].Rows[e.Row].ItemArray[2].ToString();
                        break;
                    case "ExportDate":
                        e.Value = dsExports.Tables["tblGridExportRecords"].Rows[e.Row].ItemArray[7].ToString();
                        break;
                    case "Export":
                        e.Value = dsExports.Tables["tblGridExportRecords"].Rows[e.Row].ItemArray[8].ToString();
                        break;
                    case "Usage":
                        e.Value = dsExports.Tables["tblGridExportRecords"].Rows[e.Row].ItemArray[9].ToString();
                        break;
                    case "Project":
                        e.Value = dsExports.Tables["tblGridExportRecords"].Rows[e.Row].ItemArray[10].ToString();
                        break;
                    case "Qty":
                        e.Value = dsExports.Tables["tblGridExportRecords"].Rows[e.Row].ItemArray[11].ToString();
                        break;
                    default:
						break;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:c1Export_UCF", true, true);
            }
        }

        /// <summary>
        /// Column 0 is the Include checkbox. The new value is stored as text in tblGrid_Filter, and
        /// the row's name is applied as a filter on the field chosen in cboFilter.
        /// </summary>
        private void c1GridFilter_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
        {
            byte selFilter = 1;
            bool filterYN = false;
            string name = "";

            try
            {
                if (e.ColIndex == 0)
                {
                    dsExports.Tables["tblGrid_Filter"].Rows[c1GridFilter.Row][0] = Convert.ToString(Convert.ToBoolean(c1GridFilter.Columns["Include"].Value.ToString()));
                    // filterYN is the reverse of Include: clearing a name's box passes true, so
                    // the name is filtered out, and checking it passes false.
                    filterYN = !Convert.ToBoolean(dsExports.Tables["tblGrid_Filter"].Rows[c1GridFilter.Row][0].ToString());
                    name = dsExports.Tables["tblGrid_Filter"].Rows[c1GridFilter.Row][1].ToString();

                    string filter = cboFilter.Text;
                    // Uses the same text-to-code mapping as cboFilter_SelectedIndexChanged; any
                    // other text passes code 1.
                    switch (filter)
                    {
                        case "None":
                            selFilter = 1;
                            break;
                        case "Category":
                            selFilter = 2;
                            break;
                        case "CPhase":
                            selFilter = 3;
                            break;
                        case "Manufacturer":
                            selFilter = 4;
                            break;
                        case "Project":
                            selFilter = 5;
                            break;
                        case "Usage":
                            selFilter = 6;
                            break;
                        default:
                            break;
                    }

                    FilterRecords_Identify(selFilter, name, filterYN);

                    if (MaintainQuoteOrderYN)
                    {
                        UpdateRecords_MaintainedQuoteOrder();
                    }
                    else
                    {
                        UpdateRecords();
                    }

                    // Saving the row and restoring it around Rebind keeps the cursor on the name
                    // just toggled.
                    int viewRow = c1GridFilter.Row;
                    c1GridFilter.Rebind(true);
                    c1GridFilter.Row = viewRow;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:c1Filter_BCU", true, true);
            }
        }

        /// <summary>
        /// The filter grid has two unbound columns. Include reads column 0 as a "True"/"False"
        /// string and Name reads column 1.
        /// </summary>
        private void c1GridFilter_UnboundColumnFetch(object sender, UnboundColumnFetchEventArgs e)
        {
            try
            {
                switch (c1GridFilter.Columns[e.Col].Caption)
                {
                    case "Include":
                        e.Value = dsExports.Tables["tblGrid_Filter"].Rows[e.Row].ItemArray[0].ToString();
                        break;
                    case "Name":
                        e.Value = dsExports.Tables["tblGrid_Filter"].Rows[e.Row].ItemArray[1].ToString();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:c1Filter_UCF", true, true);
            }
        }

        /// <summary>
        /// Combines rows that share a Sku within one primary group into a single "Same Sku" row.
        /// Pass one collects the (Sku, group) pairs that qualify. Pass two sums each pair's rows,
        /// marks them, and appends the combined row to tblExportRecords.
        /// </summary>
        private void AddSameSkuRecords_ByGroup()
        {
            bool diffPricesYN = false;

            try
            {
                // objAL_SameSkus is emptied on every call; pass two fills it with values from
                // column 51 of each row that gets combined.
                objAL_SameSkus.Clear();
                objAL_SameSkus.TrimToSize();

                DataRow row;

                // Columns read here: 0 ProjectName, 1 ProductSku, 10 Status (used as Category), 21
                // CPhase, 30 MfgID and 48 Usage.
                string primaryGroup = cboPrimaryGrouping.Text;
                foreach (DataRow foundrow in tblExportRecords.Rows)
                {
                    string recProjectName = foundrow[0].ToString();
                    string recProductSku = foundrow[1].ToString();
                    string recStatus = foundrow[10].ToString();
                    string recCPhase = foundrow[21].ToString();
                    string recMfgID = foundrow[30].ToString();
                    string recUsage = foundrow[48].ToString();

                    strExpr = "";
                    switch (primaryGroup)
                    {
                        case "Category":
                            strExpr = "CommentRecordYN = False AND DisabledYN = False AND ProductSku = '" + EscapeFilterValue(recProductSku) + "' AND Status = '" + EscapeFilterValue(recStatus) + "'";
                            break;
                        case "CPhase":
                            strExpr = "CommentRecordYN = False AND DisabledYN = False AND ProductSku = '" + EscapeFilterValue(recProductSku) + "' AND CPhase = '" + EscapeFilterValue(recCPhase) + "'";
                            break;
                        case "Manufacturer":
                            strExpr = "CommentRecordYN = False AND DisabledYN = False AND ProductSku = '" + EscapeFilterValue(recProductSku) + "' AND MfgID = '" + EscapeFilterValue(recMfgID) + "'";
                            break;
                        case "Project":
                            strExpr = "CommentRecordYN = False AND DisabledYN = False AND ProductSku = '" + EscapeFilterValue(recProductSku) + "' AND ProjectName = '" + EscapeFilterValue(recProjectName) + "'";
                            break;
                        case "Usage":
                            strExpr = "CommentRecordYN = False AND DisabledYN = False AND ProductSku = '" + EscapeFilterValue(recProductSku) + "' AND Usage = '" + EscapeFilterValue(recUsage) + "'";
                            break;
                        default:
                            break;
                    }
                    // A grouping outside the five known values, such as "No Grouping", returns on
                    // the first row, before any warning or combining. An empty tblExportRecords
                    // does nothing at all.
                    if (string.IsNullOrEmpty(strExpr))
                    {
                        return;
                    }

                    // Single quotes in the Sku and group value are doubled, here and in pass two,
                    // so a value such as O'Brien stays one literal in the Select expression.
                    foundRows = tblExportRecords.Select(strExpr);
                    // A pair qualifies only if two or more active, non-comment rows share it and
                    // every row has the same RetailPrice (column 6). For example, retails 4.5, 4.5
                    // and 4.5 qualify, while 4.5 and 5 do not and set diffPricesYN.
                    if (foundRows.Length >= 2)
                    {
                        bool sameSkuRetailYN = true;
                        bool sameSkuYN = true;
                        double sameSkuRetail = 0;
                        foreach (DataRow subfoundrow in foundRows)
                        {
                            double recRetail = 0;

                            recProjectName = "";
                            recUsage = "";

                            recProjectName = subfoundrow[0].ToString();
                            // The cast assumes column 6 holds a double; any other stored type
                            // throws an InvalidCastException, which is caught at the end and
                            // shown.
                            recRetail = (double)subfoundrow[6];
                            recUsage = subfoundrow[48].ToString();

                            if (sameSkuYN)
                            {
                                sameSkuRetail = recRetail;
                                sameSkuYN = false;
                            }
                            else
                            {
                                if (sameSkuRetail != recRetail)
                                {
                                    sameSkuRetailYN = false;
                                    diffPricesYN = true;
                                }
                            }
                        }     // end foreach row     

                        // The pair is added to tblSameSkus only if not already present, because
                        // every row of a qualifying pair reaches here and would otherwise add it
                        // once per row.
                        if (sameSkuRetailYN)
                        {
                            // For Project and Usage, the group name comes from values reassigned
                            // inside the inner loop. The Select filtered on those same fields, so
                            // they still equal the outer row's values.
                            string groupName = "";
                            switch (primaryGroup)
                            {
                                case "Category":
                                    groupName = recStatus;
                                    strExpr = "Sku = '" + EscapeFilterValue(recProductSku) + "' AND GroupName = '" + EscapeFilterValue(recStatus) + "'";
                                    break;
                                case "CPhase":
                                    groupName = recCPhase;
                                    strExpr = "Sku = '" + EscapeFilterValue(recProductSku) + "' AND GroupName = '" + EscapeFilterValue(recCPhase) + "'";
                                    break;
                                case "Manufacturer":
                                    groupName = recMfgID;
                                    strExpr = "Sku = '" + EscapeFilterValue(recProductSku) + "' AND GroupName = '" + EscapeFilterValue(recMfgID) + "'";
                                    break;
                                case "Project":
                                    groupName = recProjectName;
                                    strExpr = "Sku = '" + EscapeFilterValue(recProductSku) + "' AND GroupName = '" + EscapeFilterValue(recProjectName) + "'";
                                    break;
                                case "Usage":
                                    groupName = recUsage;
                                    strExpr = "Sku = '" + EscapeFilterValue(recProductSku) + "' AND GroupName = '" + EscapeFilterValue(recUsage) + "'";
                                    break;
                                default:
                                    break;
                            }

                            foundRows = dsExports.Tables["tblSameSkus"].Select(strExpr);
                            if (foundRows.Length == 0)
                            {
                                row = dsExports.Tables["tblSameSkus"].NewRow();
                                row[0] = recProductSku;
                                row[1] = groupName;
                                dsExports.Tables["tblSameSkus"].Rows.Add(row);
                            }

                        }     // end for same sku retail prices
                    }     // end foundrows length
                }     // end foreach sameskus row

                {
                    // A single warning covers every pair whose prices differed; those pairs stay
                    // uncombined.
                    if (diffPricesYN)
                    {
                        string msg = "Warning !" + "\n" + "Some sameSku records have different Retail Prices." + "\n" + "These records were not combined.";
                        objMisc.displayMessage(msg, "Combine Same Skus", false, false);
                    }

                    // One combined row is built for each (Sku, group) pair collected in pass one.
                    foreach (DataRow row3 in dsExports.Tables["tblSameSkus"].Rows)
                    {
                        string loopSameSku = "";
                        string loopGroupName = "";

                        loopSameSku = row3[0].ToString();
                        loopGroupName = row3[1].ToString();

                        int recordID = 0;
                        int uniqueID = 0;
                        double origRetail = 0;
                        double origCost = 0;
                        double pQtySum = 0;
                        double priceSum = 0;

                        string reportDescription = "";
                        string recUnit = "";

                        strExpr = "";
                        switch (primaryGroup)
                        {
                            case "Category":
                                // These filters add CommentType = '', which the first pass does
                                // not, so the rows summed here can be fewer than the rows compared
                                // there. The Project case filters ProjectName, as the first pass
                                // does.
                                strExpr = "ProductSku = '" + EscapeFilterValue(loopSameSku) + "' AND DisabledYN = False AND CommentRecordYN = False AND CommentType = '' AND Status = '" + EscapeFilterValue(loopGroupName) + "'";
                                break;
                            case "CPhase":
                                strExpr = "ProductSku = '" + EscapeFilterValue(loopSameSku) + "' AND DisabledYN = False AND CommentRecordYN = False AND CommentType = '' AND CPhase = '" + EscapeFilterValue(loopGroupName) + "'";
                                break;
                            case "Manufacturer":
                                strExpr = "ProductSku = '" + EscapeFilterValue(loopSameSku) + "' AND DisabledYN = False AND CommentRecordYN = False AND CommentType = '' AND MfgID = '" + EscapeFilterValue(loopGroupName) + "'";
                                break;
                            case "Project":
                                strExpr = "ProductSku = '" + EscapeFilterValue(loopSameSku) + "' AND DisabledYN = False AND CommentRecordYN = False AND CommentType = '' AND ProjectName = '" + EscapeFilterValue(loopGroupName) + "'";
                                break;
                            case "Usage":
                                strExpr = "ProductSku = '" + EscapeFilterValue(loopSameSku) + "' AND DisabledYN = False AND CommentRecordYN = False AND CommentType = '' AND Usage = '" + EscapeFilterValue(loopGroupName) + "'";
                                break;
                            default:
                                break;
                        }
                        if (!string.IsNullOrEmpty(strExpr))
                        {
                            foundRows = tblExportRecords.Select(strExpr);
                            // Each source row adds its PQty (column 61) to pQtySum and retail *
                            // PQty to priceSum. For example, rows (retail 2, PQty 5) and (retail
                            // 3, PQty 5) give pQtySum 10 and priceSum 25. Description, cost,
                            // retail and unit keep the last row's values.
                            foreach (DataRow subrow in foundRows)
                            {
                                reportDescription = subrow[2].ToString();
                                origCost = (double)subrow[3];
                                origRetail = (double)subrow[6];
                                recUnit = subrow[7].ToString();
                                recordID = (int)subrow[51];
                                double subPQty = (double)subrow[61];
                                pQtySum += subPQty;
                                priceSum += origRetail * subPQty;
                                // Column 25 is the position the combined row below labels
                                // HideRecordYN; each source row is set true there, so it is marked
                                // as folded into the combined row.
                                subrow[25] = true;
                                objAL_SameSkus.Add(recordID);
                            }     // end foundrows
                        }

                        // A fresh record ID and unique ID are taken for each combined row,
                        // replacing the loop variable that last held a source row's column 51.
                        recordID = AssignRecordID();
                        uniqueID = AssignUniqueID();

                        bool sheetsYN = false;
                        int ptr1 = -1;
                        int ptr2 = -1;
                        string desc = reportDescription;
                        // When the description contains "Sheets", it is cut at the first single
                        // quote (or, if there is none, at the first double quote), and then at the
                        // last space before that cut. For example, "Plywood 4' x 8' Sheets"
                        // becomes "Plywood 4" and then "Plywood". If no quote or no space is
                        // found, the description stays as it is.
                        ptr1 = desc.IndexOf("Sheets");
                        if (ptr1 > -1)
                        {
                            int ptr3 = -1;
                            ptr3 = desc.IndexOf("'");
                            if (ptr3 == -1)
                            {
                                int ptr4 = -1;
                                ptr4 = desc.IndexOf("\"");
                                if (ptr4 > -1)
                                {
                                    desc = desc.Remove(ptr4);
                                    ptr2 = desc.LastIndexOf(" ");
                                    if (ptr2 > -1)
                                    {
                                        desc = desc.Remove(ptr2);
                                        sheetsYN = true;
                                    }
                                }
                            }
                            else
                            {
                                desc = desc.Remove(ptr3);
                                ptr2 = desc.LastIndexOf(" ");
                                if (ptr2 > -1)
                                {
                                    desc = desc.Remove(ptr2);
                                    sheetsYN = true;
                                }
                            }

                        }
                        if (sheetsYN)
                        {
                            reportDescription = desc;
                        }

                        // The group value goes only into the column that matches the grouping: 0
                        // for Project, 10 for Category, 21 for CPhase, 30 for Manufacturer and 48
                        // for Usage. The other group columns are left empty.
                        row = tblExportRecords.NewRow();
                        if (primaryGroup == "Project")
                        {
                            row[0] = loopGroupName;                 // ProjectName
                        }
                        else
                        {
                            row[0] = "";                 // ProjectName
                        }
                        row[1] = loopSameSku;                       // ProductSku
                        row[2] = reportDescription;          // Description   
                        row[3] = origCost;            // CostPrice
                        row[4] = 0;            // Surcharge     
                        row[5] = 0;                        // Discount      
                        row[6] = origRetail;            // RetailPrice
                        row[7] = recUnit;                 // Unit
                        // Qty, xQty and PQty all take the summed PQty. Price is the
                        // retail-times-quantity total rounded to two places, so two rows at retail
                        // 2.5 with PQty 3 each give Qty 6 and Price 15.
                        row[8] = pQtySum;     // Qty
                        row[9] = Math.Round(priceSum, 2);     // Price
                        if (primaryGroup == "Category")
                        {
                            row[10] = loopGroupName;         // Status
                        }
                        else
                        {
                            row[10] = "";           // Status      
                        }
                        row[11] = "Black";                          // Forecolor
                        row[12] = 0;                                            // FactoryStockQty
                        row[13] = "";                                           // NonStockComments 
                        row[14] = "";                                           // Location      
                        row[15] = 0;                                           // LocationQty     
                        row[16] = 0;                                           // CommitQty         
                        row[17] = 0;                                           // OnOrderQty       
                        row[18] = 0;                                           // FactoryCommitQty         
                        row[19] = 0;                                           // FactoryOnOrderQty       
                        row[20] = "C";                                           // LocationRecordType    
                        if (primaryGroup == "CPhase")
                        {
                            row[21] = loopGroupName;             // CPhase
                        }
                        else
                        {
                            row[21] = "";             // CPhase
                        }
                        row[22] = false;                                    // Stockable 
                        row[23] = recordID;
                        row[24] = "";                    // CommentType 
                        row[25] = false;                                    // HideRecordYN 
                        row[26] = false;                                    // HideCommentRecordYN
                        row[27] = "";                         // Filename
                        row[28] = 0;                   // Duplicates
                        row[29] = "";                      // OSEbackgroundcolor
                        if (primaryGroup == "Manufacturer")
                        {
                            row[30] = loopGroupName;             // MfgID
                        }
                        else
                        {
                            row[30] = "";             // MfgID
                        }
                        row[31] = "";                // CommentDisplayOrder        
                        row[32] = "";                    // PreliminaryGroupName
                        row[33] = "";                     // PreliminaryQuoteNbr
                        row[34] = false;                           // OrderLineItemYN 
                        row[35] = true;                                    // ShippableYN
                        row[36] = false;                                    // OverrideShippableYN 
                        row[37] = false;                                   // ShippingLocationExcludeFilterYN                    
                        row[38] = 0;              // ShippingLocationRefID         
                        row[39] = "";                  // ShippingLocationExcludeFilter
                        row[40] = "";                    // CommentSourceTable 
                        row[41] = false;                                   // RouteRecordYN 
                        row[42] = false;                                   // RoutedQuantityYN
                        row[43] = false;                                    // PackageRecordYN
                        row[44] = "";                          // RouteRecordID
                        row[45] = false;                                   // DisplayLocationIcon 
                        row[46] = false;                                    // DisplayRouteOrderIcon
                        row[47] = "";                          // RouteReportComments
                        if (primaryGroup == "Usage")
                        {
                            row[48] = loopGroupName;                         // Usage
                        }
                        else
                        {
                            row[48] = "";                         // Usage 
                        }
                        row[49] = false;                                  // ComponentRecordYN 
                        row[50] = 0;                                // AdditionalCost
                        row[51] = uniqueID;
                        row[52] = "Same Sku";                     // FilterApplied 
                        row[53] = "";                    // FilterCombination 
                        row[54] = 0;              // QtyReportingMethod 
                        row[55] = 1;                               // SameSkuCount
                        row[56] = pQtySum;                       // xQty
                        row[57] = origCost;                        // ReplacementCost
                        row[58] = origCost;                             // MarketCost
                        row[59] = 1;                                      // SameSkuQtySum
                        row[60] = "";                 // SameSkuList 
                        row[61] = pQtySum;                       // PQty
                        row[62] = true;                                  // Extended Retail Totaling YN  
                        row[63] = 0;     // MktgHDrawerOpenings
                        row[64] = 0;  // MktgHDrawerHeight    
                        row[65] = 0;  // MktgHDrawerDepth
                        row[66] = 0;     // MktgVDrawerOpenings
                        row[67] = 0; // MktgVDrawerHeight   
                        row[68] = 0;  // MktgVDrawerDepth
                        row[69] = 0;        // MktgPullout
                        row[70] = 0;   //MktgLinearFeet
                        row[71] = 0;         // MktgVolume
                        row[72] = 0;            // MktgCube
                        row[73] = 0;          // MktgWeight
                        row[74] = 0;         // MktgARU
                        row[75] = 0;         // MktgBARU
                        row[76] = 0;         // MktgWALL
                        row[77] = "";          // MktgSubstituteAvailableYN
                        row[78] = "";                    // MktgSubstituteTo
                        row[79] = "";                      // MktgSubstituteFrom
                        row[80] = "";                    // MktgPrintShelfLabel
                        row[81] = "";                  // MktgPrintHangtag
                        row[82] = "";                    // MktgSubgroup

                        // The row is added even when pass two matched no rows; it then has Qty 0,
                        // Price 0 and an empty description.
                        tblExportRecords.Rows.Add(row);
                    }     // end foreach loopdatarow

                    // tblSameSkus is emptied only on this successful path, so the next call starts
                    // with no pairs left from this one.
                    dsExports.Tables["tblSameSkus"].Rows.Clear();
                }

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:SS_BG", true, true);
            }
        }

    }
}
