/*
 * Wires up the report designer form's user actions: the load sequence, the save prompt on closing,
 * menu commands that add, delete, save, export, import and reorder reports, and check boxes and
 * radio buttons that each write one option column into the current report's rows of
 * RD_tblReportDetailOptions. Reports live in objReports.dsReports, and the grid row index is used
 * directly as an index into the RD_GRID_tblReport table. Two shared flags, FormLoadingYN and
 * CodeFiredEventYN, make option handlers return early while controls are being filled or changed
 * by code. Most option handlers then call GenerateReport to refresh the preview and set
 * optionsModifiedYN, which drives the save prompt on closing. The shared fields strExpr and
 * foundRows are overwritten by each handler, so no handler can rely on their values from an
 * earlier call.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using C1.C1Excel;
using Microsoft.Win32;
using Zenvono;

namespace Zenvono.QG
{
	/// <summary>
	/// Summary description for frmReportDesigner.
	/// </summary>
	public partial class frmReportDesigner : System.Windows.Forms.Form
	{
        #region ============== EVENTS ================

        /// <summary>
        /// Builds the designer in a fixed order: folder paths, dataset tables, tables and combo
        /// boxes, default control states, grid bindings, and then the saved report file if one
        /// opens. Each later step uses what the earlier ones created, so the order must be kept.
        /// </summary>
        private void frmReportDesigner_Load(object sender, System.EventArgs e)
        {
            // Raised for the whole load so that every option handler fired while controls are
            // being filled returns without writing to the dataset or marking options as modified.
            // It is lowered again at the end of this method.
            FormLoadingYN = true;

            SetPaths();

            //create the tables
            createDsTables();

            //Populate tables and combo boxes;
            populate();

            //set Controls for default Report
            setControls_Default();

            //bind data to grids
            bindGrids();

            //open the Report XML file if exists
            try
            {                
                // When OpenFileXML returns false, the form keeps the default controls and no
                // report is selected or previewed.
                if (objReports.OpenFileXML())
                {
                    // The report in the first row of the grid table (column 0 holds its ID)
                    // becomes the current report. If that table were empty at this point, Rows[0]
                    // would throw and the catch below would report it.
                    testTableRecords();

                    //get id and name of current  Report
                    currentReportID = (int)objReports.dsReports.Tables["RD_GRID_tblReport"].Rows[0][0];
                    //set the controls for current Report
                    setControls_Report(currentReportID);
                    GenerateReport();
                }
            }
            catch (Exception er)
            {
                // An error here is only shown. The load goes on, so the status text, cursor and
                // flags below are still reset.
                classMisc.displayMessage(er.Message, "Report Designer:Load", true, true);
            }

            tsLabel1.Text = "";
            statusStrip1.Refresh();

            this.Cursor = Cursors.Default;

            // Seeded from the report object rather than set to false, so anything objReports
            // marked as modified while opening still counts as unsaved at closing.
            optionsModifiedYN = objReports.DataModifiedYN;
            FormLoadingYN = false;

        }
        /// <summary>
        /// Asks to save only when options were modified and validateOptions passes. Closing is
        /// never cancelled here, and the preview objects are disposed whatever the user answers.
        /// </summary>
        private void frmReportDesigner_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (optionsModifiedYN && objReports.validateOptions())
            {
                msg = "Options have been modified !";
                msg += "\nPress Yes to Save changes";
                if (MessageBox.Show(msg, "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    msg = "";
                    // Both saves are attempted even if the first fails, and their messages are
                    // joined into one. If both fail, one message names both failures.
                    if (!SaveToDbase())
                    {
                        msg = "Error Saving changes (1) !";
                    }
                    if (!objReports.Save())
                    {
                        msg += "Error Saving changes (2) !";
                    }
                    if (!String.IsNullOrEmpty(msg))
                    {
                        classMisc.displayMessage(msg, "Save", false, true);
                    }
                }
            }

            // Disposed after the save prompt, so the preview objects are still alive while the
            // saves run.
            ppvCustomerReports.Dispose();
            rptCustomerReports.Dispose();
        }

        /// <summary>
        /// Close raises the Closing handler above, so leaving through this button or the menu still
        /// offers to save.
        /// </summary>
        private void tsBtnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void mnuClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void mnuReportNew_Click(object sender, System.EventArgs e)
        {
            // Any prompt, validation or row creation happens in addNewRecord.
            addNewRecord();
        }

        /// <summary>
        /// Deletes the selected report and its rows in four related tables, closes the gap in the
        /// Seq numbering, and then makes the first remaining report current. Reports flagged in
        /// column 5 and the last remaining report are refused.
        /// </summary>
        private void mnuReportDelete_Click(object sender, System.EventArgs e)
        {
            bool programReportYN = true;
            int currentIndex = -1;
            int rptID = 0;
            int rptSeq = 0;

            string tableName = "RD_GRID_tblReport";
            try
            {
                // Keeps at least one report, so the Rows[0] read further down always finds a row.
                if (objReports.dsReports.Tables[tableName].Rows.Count == 1)
                {
                    msg = "Cannot Delete last Report.\nOperation Cancelled !";
                    classMisc.displayMessage(msg, "Report Designer:Delete Report", false, false);
                    return;
                }

                // The grid row index is used as the table row index. This relies on the grid
                // showing the table rows in the same order as the table.
                currentIndex = c1GridReports.Row;                
                
                //get Report info
                rptID = (int)objReports.dsReports.Tables[tableName].Rows[currentIndex][0];
                rptSeq = (int)objReports.dsReports.Tables[tableName].Rows[currentIndex][4];
                // Column 5 is read as text and parsed, so it must hold a value that
                // Convert.ToBoolean accepts, such as "True" or "False".
                programReportYN = System.Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[currentIndex][5].ToString());

                if (programReportYN)
                {
                    msg = "Program Reports cannot be Deleted.\nOperation Cancelled !";
                    classMisc.displayMessage(msg, "Report Designer:Delete Report", false, false);
                    return;
                }


                //delete Report from dataset   
                strExpr = "ReportID = " + rptID;
                // Delete marks the matching rows, and AcceptChanges then removes them from the
                // table. Row indexes after the deleted row shift down by one.
                foundRows = objReports.dsReports.Tables[tableName].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row.Delete();
                }
                objReports.dsReports.Tables[tableName].AcceptChanges();

                //change Seq number of Reports after the deleted one
                strExpr = "ReportID > 0";
                strSort = "Seq Asc";
                // Closes the gap left by the deleted report. For example, deleting Seq 2 from Seqs
                // 1, 2, 3, 4 turns 3 into 2 and 4 into 3.
                foundRows = objReports.dsReports.Tables[tableName].Select(strExpr, strSort);
                foreach (DataRow row in foundRows)
                {
                    int rowSeq = System.Convert.ToInt32(row[4].ToString());
                    if (rowSeq > rptSeq)
                    {
                        row[4] = (rowSeq - 1);
                    }
                }
                
                //delete all options in dataset
                              
                //1. rebind
                CodeFiredEventYN = true;
                // CodeFiredEventYN is set just above, so handlers that check it ignore the events
                // raised by the rebind and by moving the grid row.
                int currGridRow = c1GridReports.Row;
                c1GridReports.Rebind(true);
                c1GridReports.Row = currGridRow;

                // The first remaining row becomes the current report, and the grid selection moves
                // to it before the controls are reloaded.
                currentReportID = System.Convert.ToInt32(objReports.dsReports.Tables[tableName].Rows[0][0].ToString());
                c1GridReports.Row = 0;
                        
                setControls_Report(currentReportID);

                //2.
                tableName = "RD_tblReportLayout";
                // Rows for the deleted ID in the layout, category, layout option and detail option
                // tables are removed the same way. Changes are accepted table by table.
                strExpr = "ReportID = " + rptID;
                foundRows = objReports.dsReports.Tables[tableName].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row.Delete();
                }
                objReports.dsReports.Tables[tableName].AcceptChanges();

                //3.
                tableName = "RD_tblCategory";
                strExpr = "ReportID = " + rptID;
                foundRows = objReports.dsReports.Tables[tableName].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row.Delete();
                }
                objReports.dsReports.Tables[tableName].AcceptChanges();

                //4.
                tableName = "RD_tblReportLayoutOptions";
                strExpr = "ReportID = " + rptID;
                foundRows = objReports.dsReports.Tables[tableName].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row.Delete();
                }
                objReports.dsReports.Tables[tableName].AcceptChanges();

                //5.
                tableName = "RD_tblReportDetailOptions";
                strExpr = "ReportID = " + rptID;
                foundRows = objReports.dsReports.Tables[tableName].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row.Delete();
                }
                objReports.dsReports.Tables[tableName].AcceptChanges();

                // Runs after all related rows are gone, so the preview is built for the new
                // current report only.
                GenerateReport();
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:Delete Report", true, true);
            }
            finally
            {
                // Runs on the early returns as well, so the flag can never stay raised after this
                // handler.
                CodeFiredEventYN = false;
            }

        }

        /// <summary>
        /// Runs both saves only when validateOptions passes. On any failure the modified flag stays
        /// true, so closing will offer to save again.
        /// </summary>
        private void mnuSave_Click(object sender, System.EventArgs e)
        {
            tsLabel1.Text = "Saving Reports !";
            statusStrip1.Refresh();

            if (objReports.validateOptions())
            {
                msg = "";
                if (!SaveToDbase())
                {
                    msg = "Error Saving changes (1) !";
                }
                if (!objReports.Save())
                {
                    msg += "Error Saving changes (2) !";
                }

                // The flag is cleared only when neither save added a message.
                if (String.IsNullOrEmpty(msg))
                {
                    optionsModifiedYN = false;
                }
                else
                {
                    optionsModifiedYN = true;
                    classMisc.displayMessage(msg, "Save", true, true);
                }
            }

            tsLabel1.Text = "";
            statusStrip1.Refresh();
        }
        private void mnuExport_Click(object sender, System.EventArgs e)
        {
            // All work, including any file dialogs, is done in ReportExport.
            ReportExport();
        }

        private void mnuImport_Click(object sender, System.EventArgs e)
        {
            // All work, including any file dialogs, is done in ReportImport.
            ReportImport();
        }

        /// <summary>
        /// Swaps the selected report with the one in the row above by copying columns 0 to 6
        /// between the two rows. Each row keeps its own Seq, so the rows stay in Seq order while
        /// their contents trade places.
        /// </summary>
        private void mnuReportUp_Click(object sender, System.EventArgs e)
        {
            //change the positions of the 2 Reports when moving up
            int currentIndex = c1GridReports.Row;

            string tableName = "RD_GRID_tblReport";
            try
            {
                // Raised before any work. The finally block clears it even when the Seq check
                // below returns early.
                CodeFiredEventYN = true;                
                //get the current Report's sequence number
                int currentSeq = System.Convert.ToInt32(objReports.dsReports.Tables[tableName].Rows[currentIndex][4].ToString());

                //if this is the first Report in the sequence, it cannot be moved up
                if (currentSeq == 1)
                {
                    // Seq 1 is treated as the top report. Moving up relies on the row above
                    // holding the report with the preceding Seq.
                    return;
                }

                //***** store the current and the previous Report *******
                //1.currentReport
                int currentID = System.Convert.ToInt32(objReports.dsReports.Tables[tableName].Rows[currentIndex][0].ToString());
                // Columns used here are 0 ID, 1 name, 2 display name, 3 a flag, 4 Seq, 5 the
                // program report flag and 6 the MVP flag. All of them are read as text and
                // converted.
                string currentName = objReports.dsReports.Tables[tableName].Rows[currentIndex][1].ToString();
                string currentDisplayName = objReports.dsReports.Tables[tableName].Rows[currentIndex][2].ToString();
                bool currentReportYN = System.Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[currentIndex][3].ToString());
                bool pReportYN = System.Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[currentIndex][5].ToString());
                bool MVPYN = System.Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[currentIndex][6].ToString());
                //2.the Report before
                int previousID = System.Convert.ToInt32(objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][0].ToString());
                string previousName = objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][1].ToString();
                string previousDisplayName = objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][2].ToString();
                bool previousReportYN = System.Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][3].ToString());
                int previousSeq = System.Convert.ToInt32(objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][4].ToString());
                bool previousPYN = System.Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][5].ToString());
                bool previousMVPYN = System.Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][6].ToString());

                //do the switch
                //enter previous Report, but with the current Report's info
                objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][0] = currentID;
                // Example: the current row at index 2 with Seq 3 and the row above with Seq 2.
                // After the swap, row 1 holds the current report with Seq 2, and row 2 holds the
                // other report with Seq 3.
                objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][1] = currentName;
                objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][2] = currentDisplayName;
                objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][3] = currentReportYN;
                objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][4] = previousSeq;
                objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][5] = pReportYN;
                objReports.dsReports.Tables[tableName].Rows[currentIndex - 1][6] = MVPYN;

                //enter the current Report, but with the previous Report's info
                objReports.dsReports.Tables[tableName].Rows[currentIndex][0] = previousID;
                objReports.dsReports.Tables[tableName].Rows[currentIndex][1] = previousName;
                objReports.dsReports.Tables[tableName].Rows[currentIndex][2] = previousDisplayName;
                objReports.dsReports.Tables[tableName].Rows[currentIndex][3] = previousReportYN;
                objReports.dsReports.Tables[tableName].Rows[currentIndex][4] = currentSeq;
                objReports.dsReports.Tables[tableName].Rows[currentIndex][5] = previousPYN;
                objReports.dsReports.Tables[tableName].Rows[currentIndex][6] = previousMVPYN;

                //rebind the grid
                c1GridReports.Rebind(true);
                
                //this Row
                c1GridReports.Row = currentIndex - 1;

                // After the rebind the selection follows the moved report, and its ID, now in the
                // upper row, becomes the current report.
                currentReportID = (int)objReports.dsReports.Tables[tableName].Rows[c1GridReports.Row][0];
               
                setControls_Report(currentReportID);
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:MU", true, true);
            }
            finally
            {
                CodeFiredEventYN = false;
            }
        }

        /// <summary>
        /// Mirror of the Up handler. It swaps columns 0 to 6 with the row below, and each row keeps
        /// its Seq.
        /// </summary>
        private void mnuReportDown_Click(object sender, System.EventArgs e)
        {

            //change the positions of the 2 Reports when moving down
            int currentIndex = c1GridReports.Row;

            string tableName = "RD_GRID_tblReport";
            try
            {
                CodeFiredEventYN = true;
                //get the current Report's sequence number
                int currentSeq = System.Convert.ToInt32(objReports.dsReports.Tables[tableName].Rows[currentIndex][4].ToString());

                //if this is the last Report in the sequence, it cannot be moved down
                if (currentSeq >= objReports.dsReports.Tables[tableName].Rows.Count)
                {
                    // A Seq equal to the row count marks the last report. For example, with 4
                    // reports, Seq 4 returns without changes.
                    return;
                }

                //***** store the current and the next Report *******
                //1.currentReport
                int currentID = System.Convert.ToInt32(objReports.dsReports.Tables[tableName].Rows[currentIndex][0].ToString());
                string currentName = objReports.dsReports.Tables[tableName].Rows[currentIndex][1].ToString();
                string currentDisplayName = objReports.dsReports.Tables[tableName].Rows[currentIndex][2].ToString();
                bool currentReportYN = System.Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[currentIndex][3].ToString());
                bool cpReportYN = System.Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[currentIndex][5].ToString());
                bool cMVPYN = System.Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[currentIndex][6].ToString());
                //2.the Report after
                int nextID = System.Convert.ToInt32(objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][0].ToString());
                string nextName = objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][1].ToString();
                string nextDisplayName = objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][2].ToString();
                bool nextReportYN = System.Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][3].ToString());
                int nextSeq = System.Convert.ToInt32(objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][4].ToString());
                bool nextPYN = System.Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][5].ToString());
                bool nextMVPYN = System.Convert.ToBoolean(objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][6].ToString());

                //do the switch
                //enter next Report, but with the current Report's info
                objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][0] = currentID;
                // Example: the current row at index 1 with Seq 2 and the next row with Seq 3.
                // After the swap, row 2 holds the current report with Seq 3, and row 1 holds the
                // other report with Seq 2.
                objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][1] = currentName;
                objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][2] = currentDisplayName;
                objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][3] = currentReportYN;
                objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][4] = nextSeq;
                objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][5] = cpReportYN;
                objReports.dsReports.Tables[tableName].Rows[currentIndex + 1][6] = cMVPYN;

                //enter the current Report, but with the next Report's info
                objReports.dsReports.Tables[tableName].Rows[currentIndex][0] = nextID;
                objReports.dsReports.Tables[tableName].Rows[currentIndex][1] = nextName;
                objReports.dsReports.Tables[tableName].Rows[currentIndex][2] = nextDisplayName;
                objReports.dsReports.Tables[tableName].Rows[currentIndex][3] = nextReportYN;
                objReports.dsReports.Tables[tableName].Rows[currentIndex][4] = currentSeq;
                objReports.dsReports.Tables[tableName].Rows[currentIndex][5] = nextPYN;
                objReports.dsReports.Tables[tableName].Rows[currentIndex][6] = nextMVPYN;

                //rebind the grid
                c1GridReports.Rebind(true);

                //this Row
                c1GridReports.Row = currentIndex + 1;

                // The report now in the lower row becomes current, and its controls are reloaded.
                currentReportID = (int)objReports.dsReports.Tables[tableName].Rows[c1GridReports.Row][0];
                setControls_Report(currentReportID);
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:Move Down()", true, true);
            }
            finally
            {
                CodeFiredEventYN = false;
            }
        }

        /// <summary>
        /// Opens the MVP editor as a modal dialog on the same objReports instance, so its edits go
        /// straight into the shared dataset.
        /// </summary>
        private void mnuMVP_Click(object sender, EventArgs e)
        {
            bool modifiedYN = false;
            try
            {
                frmEditor_MVPreports f1 = new frmEditor_MVPreports(objReports);
                f1.ShowDialog();
                modifiedYN = f1.DataModifiedYN;
                f1.Dispose();
                // Can only raise the modified flag, never clear it. Earlier unsaved changes
                // therefore still count after a dialog with no edits.
                if (modifiedYN)
                {
                    optionsModifiedYN = true;                    
                }
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:mnuMVP", true, true);
            }
            
        }

        private void btnDisplayAll_Click(object sender, EventArgs e)
        {
            // The product display and hide buttons only delegate. Any dataset writes or preview
            // refresh happen in the called methods.
            Products_DisplayAll();
        }

        private void btnHideAll_Click(object sender, EventArgs e)
        {
            Products_HideAll();
        }

        private void btnGroupByFilterDisplayAll_Click(object sender, EventArgs e)
        {
            // The group-by filter buttons only delegate, in the same way as the product buttons
            // above.
            Groups_DisplayAll();
        }

        private void btnGroupByFilterHideAll_Click(object sender, EventArgs e)
        {
            Groups_HideAll();
        }
        /// <summary>
        /// One button toggles between picking a file and clearing it, and its caption records which
        /// state it is in. The chosen path, or an empty string, is then written to column 25 of the
        /// current report's detail option rows.
        /// </summary>
        private void btnBrowseExtFile_Click(object sender, EventArgs e)
        {
            string myFile = "";
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                // "Browse" means no file is set yet. Any other caption ("Clear") takes the
                // clearing branch below.
                if (btnBrowseExtFile.Text == "Browse")
                {
                    OpenFileDialog dlgFileOpen = new OpenFileDialog();
                    dlgFileOpen.Multiselect = false;
                    dlgFileOpen.Title = "Select File";

                    dlgFileOpen.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                    // Overrides the line above, so the dialog starts in m_strPath_Data.
                    dlgFileOpen.InitialDirectory = m_strPath_Data;
                    dlgFileOpen.Filter = "Text (*.txt)|*.txt" + "|RichTextFormat (*.rtf)|*.rtf";

                    // Only .txt and .rtf files can be picked. A cancelled dialog leaves myFile
                    // empty, so column 25 is cleared below as well.
                    if (dlgFileOpen.ShowDialog() == DialogResult.OK)
                    {
                        myFile = dlgFileOpen.FileName;
                        txtExtFile.Text = myFile;
                        btnBrowseExtFile.Text = "Clear";
                    }
                    else
                    {
                        btnBrowseExtFile.Text = "Browse";
                    }
                    dlgFileOpen.Dispose();
                }
                else
                {
                    // myFile is still empty here, so clearing empties both the text box and the
                    // stored path.
                    txtExtFile.Text = myFile;
                    btnBrowseExtFile.Text = "Browse";
                }

                // Stores the path without calling GenerateReport, so the preview is not refreshed
                // by this change.
                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[25] = myFile;
                }
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:btnBrowseExtFile_C", true, true);
            }

        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Routes the buttons through the menu handlers, so both share the same swap logic and
            // guard flag handling.
            mnuReportUp.PerformClick();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            mnuReportDown.PerformClick();
        }


        /// <summary>
        /// Turns the company header on or off. On writes 1 to column 1 and selects the text-only
        /// style. Off writes 0 and clears and disables all three styles.
        /// </summary>
        private void checkIncludeCompanyHeader_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                if (checkIncludeCompanyHeader.Checked)
                {
                    gBoxCompanyHeader.Enabled = true;
                    radioBtnBanner.Enabled = true;
                    radioBtnText.Enabled = true;
                    radioBtnTextLogo.Enabled = true;

                    // Because no guard flag is raised, setting this radio raises its
                    // CheckedChanged handler, which also writes 1 and regenerates the preview.
                    radioBtnText.Checked = true;
                    radioBtnTextLogo.Checked = false;
                    radioBtnBanner.Checked = false;

                    strExpr = "ReportID = " + currentReportID;
                    foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                    foreach (DataRow row in foundRows)
                    {
                        // Column 1 holds the header style: 0 none, 1 text, 2 text with logo, 3
                        // banner, as written by this handler and the three radio handlers.
                        row[1] = 1;
                    }
                }
                else
                {
                    gBoxCompanyHeader.Enabled = false;
                    radioBtnBanner.Enabled = false;
                    radioBtnText.Enabled = false;
                    radioBtnTextLogo.Enabled = false;
                    radioBtnBanner.Checked = false;
                    radioBtnText.Checked = false;
                    radioBtnTextLogo.Checked = false;

                    strExpr = "ReportID = " + currentReportID;
                    foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                    foreach (DataRow row in foundRows)
                    {
                        // Unchecking the other radios raises their handlers too, but those only
                        // set the modified flag when their radio is unchecked.
                        row[1] = 0;
                    }
                }

                //if no logo then cannot display textLogo, set to text version
                if (objData.CompanyLogo.Length == 0)
                {
                    // Runs after either branch, so the text and logo style stays unavailable
                    // whenever objData has no logo, and the banner style whenever it has no
                    // banner.
                    radioBtnTextLogo.Enabled = false;
                    radioBtnTextLogo.Checked = false;
                }
                if (objData.CompanyBanner.Length == 0)
                {
                    radioBtnBanner.Enabled = false;
                    radioBtnBanner.Checked = false;
                }

                // Regenerates once more after the radio handlers have run, so the preview matches
                // the final column 1 value.
                GenerateReport();
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:ICH CC", true, true);
            }

        }

        /// <summary>
        /// Only a checked radio writes its style code and regenerates. The event for the radio
        /// losing its check still sets the modified flag.
        /// </summary>
        private void radioBtnText_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                if (radioBtnText.Checked)
                {
                    radioBtnBanner.Checked = false;
                    radioBtnTextLogo.Checked = false;

                    strExpr = "ReportID = " + currentReportID;
                    foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                    foreach (DataRow row in foundRows)
                    {
                        row[1] = 1;
                    }

                    GenerateReport();
                }

                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:rbText_CC", true, true);
            }

        }

        private void radioBtnTextLogo_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                if (radioBtnTextLogo.Checked)
                {
                    radioBtnBanner.Checked = false;
                    radioBtnText.Checked = false;

                    strExpr = "ReportID = " + currentReportID;
                    foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                    foreach (DataRow row in foundRows)
                    {
                        // Code 2 marks the text with logo style.
                        row[1] = 2;
                    }

                    GenerateReport();
                }

                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:rbTextLogo_CC", true, true);
            }

        }

        private void radioBtnBanner_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                if (radioBtnBanner.Checked)
                {
                    radioBtnTextLogo.Checked = false;
                    radioBtnText.Checked = false;

                    strExpr = "ReportID = " + currentReportID;
                    foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                    foreach (DataRow row in foundRows)
                    {
                        // Code 3 marks the banner style.
                        row[1] = 3;
                    }

                    GenerateReport();
                }
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:rbBanner_CC", true, true);
            }

        }

        /// <summary>
        /// Copies the check box state into column 2 of every detail option row for the current
        /// report, then refreshes the preview. If no row matches, nothing is written but the form
        /// is still marked modified.
        /// </summary>
        private void checkIncludeCustomerInfo_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                bool yn = false;
                if (checkIncludeCustomerInfo.Checked)
                {
                    yn = true;
                }
                else
                {
                    yn = false;
                }

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[2] = yn;
                }

                GenerateReport();
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:ICI CC", true, true);
            }

        }

        /// <summary>
        /// Same pattern as above, with the state written to column 3.
        /// </summary>
        private void checkIncludeNotes_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                bool yn = false;
                if (checkIncludeNotes.Checked)
                {
                    yn = true;
                }
                else
                {
                    yn = false;
                }

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[3] = yn;
                }

                GenerateReport();
                optionsModifiedYN = true;

            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:IN CC", true, true);
            }
        }

        /// <summary>
        /// Same pattern, with the state written to column 4.
        /// </summary>
        private void checkIncludeTaxs_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                bool yn = false;
                if (checkIncludeTaxs.Checked)
                {
                    yn = true;
                }
                else
                {
                    yn = false;
                }

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[4] = yn;
                }
                GenerateReport();
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:IT CC", true, true);
            }

        }

        /// <summary>
        /// Writes the state to column 5 and switches the external file controls on or off with it.
        /// Both branches reset the browse caption, the default file check box and the file text
        /// box.
        /// </summary>
        private void checkIncludeDisclaimer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                bool yn = false;
                if (checkIncludeDisclaimer.Checked)
                {
                    yn = true;
                    btnBrowseExtFile.Enabled = true;
                    btnBrowseExtFile.Text = "Browse";
                    checkUseDefaultExtFile.Enabled = true;
                    // If the default file check box was checked, this raises its handler, which
                    // writes false to column 31 and enables the browse controls again.
                    checkUseDefaultExtFile.Checked = false;
                    txtExtFile.Enabled = true;
                    // Only the text box is emptied. The path stored in column 25 is not changed by
                    // this handler.
                    txtExtFile.Text = "";                    
                }
                else
                {
                    yn = false;
                    btnBrowseExtFile.Text = "Browse";
                    btnBrowseExtFile.Enabled = false;
                    checkUseDefaultExtFile.Checked = false;
                    checkUseDefaultExtFile.Enabled = false;
                    txtExtFile.Text = "";
                    txtExtFile.Enabled = false;
                }

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[5] = yn;
                }
                GenerateReport();
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:ID CC", true, true);
            }

        }

        /// <summary>
        /// Stores the state in column 31 and disables manual file picking while it is on. No
        /// preview refresh is done for this option.
        /// </summary>
        private void checkUseDefaultExtFile_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                bool yn = false;

                if (checkUseDefaultExtFile.Checked)
                {
                    yn = true;
                    btnBrowseExtFile.Text = "Browse";
                    btnBrowseExtFile.Enabled = false;
                    txtExtFile.Text = "";
                    // The text box is cleared in both branches, but column 25 keeps whatever path
                    // was stored earlier.
                    txtExtFile.Enabled = false;
                    
                }
                else
                {
                    yn = false;
                    btnBrowseExtFile.Enabled = true;
                    btnBrowseExtFile.Text = "Browse";                    
                    txtExtFile.Enabled = true;
                    txtExtFile.Text = "";
                }
                
                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[31] = yn; //cUseDefaultExtFile
                }

                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:cDefaultExtFile_CC", true, true);
            }

        }

        /// <summary>
        /// Same pattern as the other include check boxes, with the state written to column 20 and
        /// the preview refreshed.
        /// </summary>
        private void checkIncludeQuoteTotals_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                bool yn = false;
                if (checkIncludeQuoteTotals.Checked)
                {
                    yn = true;
                }
                else
                {
                    yn = false;
                }

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[20] = yn;
                }
                GenerateReport();
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:IncludeQuoteTotals_CC", true, true);
            }
        }

        /// <summary>
        /// Writes the state to column 17 only. No preview refresh is done here.
        /// </summary>
        private void checkIncludeLPak_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                bool yn;
                if (checkIncludeLPak.Checked)
                {
                    yn = true;
                }
                else
                {
                    yn = false;
                }

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[17] = yn;
                }
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:DTools_CC", true, true);
            }

        }

        /// <summary>
        /// Writes the state to column 23 only. No preview refresh is done here.
        /// </summary>
        private void checkIncludeDToolsSummary_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                bool yn;
                if (checkIncludeDToolsSummary.Checked)
                {
                    yn = true;
                }
                else
                {
                    yn = false;
                }

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[23] = yn;
                }
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:DToolsSummary_CC", true, true);
            }

        }

        /// <summary>
        /// Writes the state to column 24 only. No preview refresh is done here.
        /// </summary>
        private void checkIncludeDToolImages_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                bool yn = false;
                if (checkIncludeDToolImages.Checked)
                {
                    yn = true;
                }
                else
                {
                    yn = false;
                }

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[24] = yn;
                }
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:DToolsImages_CC", true, true);
            }

        }

        /// <summary>
        /// Writes the state to column 6 and refreshes the preview.
        /// </summary>
        private void checkIncludeVDate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                bool yn = false;
                if (checkIncludeVDate.Checked)
                {
                    yn = true;
                }
                else
                {
                    yn = false;
                }

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[6] = yn;
                }

                GenerateReport();
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:IncludeVDate_CC", true, true);
            }

        }

        /// <summary>
        /// Writes the state to column 15 and refreshes the preview.
        /// </summary>
        private void checkIncludeSubtotals_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                bool yn = false;
                if (checkIncludeSubtotals.Checked)
                {
                    yn = true;
                }
                else
                {
                    yn = false;
                }

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[15] = yn;
                }

                GenerateReport();
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:IncludeSubtotals_CC", true, true);
            }

        }

        /// <summary>
        /// Writes the state to column 16 only. No preview refresh is done here.
        /// </summary>
        private void checkCombine_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                bool yn = false;
                if (checkCombine.Checked)
                {
                    yn = true;
                }
                else
                {
                    yn = false;
                }

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[16] = yn;
                }

                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:Combine_CC", true, true);
            }

        }

        /// <summary>
        /// Writes the state to column 26 and refreshes the preview.
        /// </summary>
        private void checkIncludeCustomerSignature_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormLoadingYN || CodeFiredEventYN)
                    return;

                bool yn = false;
                if (checkIncludeCustomerSignature.Checked)
                {
                    yn = true;
                }
                else
                {
                    yn = false;
                }

                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    row[26] = yn; //cIncludeCustomerSignature
                }

                GenerateReport();
                optionsModifiedYN = true;
            }
            catch (Exception er)
            {
                classMisc.displayMessage(er.Message, "Report Designer:cIncludeCustomerSignature_CC", true, true);
            }

        }


        #endregion //#region ============== EVENTS ================
	}
}
