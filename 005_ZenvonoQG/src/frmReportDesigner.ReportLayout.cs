using System;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Win.C1TrueDBGrid;
using C1.C1Report;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Data;
using System.Globalization;     //For CultureInfo
using System.Windows.Forms.ComponentModel;

namespace Zenvono.QG
{
    public partial class frmReportDesigner : System.Windows.Forms.Form
    {
        // **********GROUPING**********
        // Populate cboGroups2ndry.In the future, maybe there will be 2ndry groups for other columns,
        // though with this version, this is primarily for columns in the tblTransactionDetail data.
        private void Create2ndryGroupList(int iID)
        {
            try
            {
                // The list is cleared first so that switching tables does not stack items. Table
                // IDs other than 1, 2, 4, 5 and 6 leave the list empty. For each listed table, "No
                // Grouping" is always the first item, at index 0.
                cboGroups2ndry.Items.Clear();
                int iTableID = iID;
                switch (iTableID)
                {
                    case 1:     //INVENTORY
                        {
                            cboGroups2ndry.Items.Add("No Grouping");
                            cboGroups2ndry.Items.Add("Category");
                            cboGroups2ndry.Items.Add("CPhase");
                            cboGroups2ndry.Items.Add("Manufacturer");
                            cboGroups2ndry.Items.Add("Usage");
                        }
                        break;
                    case 2:     //PO
                        {
                            cboGroups2ndry.Items.Add("No Grouping");
                            cboGroups2ndry.Items.Add("CPhase");
                            cboGroups2ndry.Items.Add("Manufacturer");
                            cboGroups2ndry.Items.Add("Project");
                            cboGroups2ndry.Items.Add("Usage");
                        }
                        break;
                    case 4:     //PC
                        {
                            cboGroups2ndry.Items.Add("No Grouping");
                            cboGroups2ndry.Items.Add("Category");
                            cboGroups2ndry.Items.Add("Manufacturer");
                            cboGroups2ndry.Items.Add("Project");
                            cboGroups2ndry.Items.Add("Usage");
                        }
                        break;
                    case 5:     //RA
                        {
                            cboGroups2ndry.Items.Add("No Grouping");
                            cboGroups2ndry.Items.Add("Category");
                            cboGroups2ndry.Items.Add("CPhase");
                            cboGroups2ndry.Items.Add("Project");
                            cboGroups2ndry.Items.Add("Usage");
                        }
                        break;
                    case 6:     //AS
                        {
                            cboGroups2ndry.Items.Add("No Grouping");
                            cboGroups2ndry.Items.Add("Category");
                            cboGroups2ndry.Items.Add("CPhase");
                            cboGroups2ndry.Items.Add("Manufacturer");
                            cboGroups2ndry.Items.Add("Project");
                        }
                        break;
                }
            }
            catch (Exception ex) { classMisc.displayMessage(ex.Message, "Report Designer:C2GL", true, true); }
        }
        //****************************

        /// <summary>
        /// Shared with frmReports, which prints the same page: clears the report and sets its
        /// orientation, width and margins from the report's layout options. An error is left to the
        /// caller's catch.
        /// </summary>
        internal static Layout createPageLayout(C1.C1Report.C1Report rptCustomerReports, clsReports objReports, int ReportID)
        {
            string strExpr;
            DataRow[] foundRows;
            Boolean bPortrait = true;
            double dblReportTopMargin = 0.5;
            double dblReportBottomMargin = 0.75;
            double dblReportLeftMargin = 0.5;
            double dblReportRightMargin = 0.5;

            // The report is cleared first so that pressing OK again rebuilds it from scratch
            // instead of adding sections onto the old layout.
            rptCustomerReports.Clear();
            Layout rptLayout = rptCustomerReports.Layout;

            //-----Get the Report Layout Values-----
            strExpr = "ReportID = " + ReportID;
            foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
            foreach (DataRow row in foundRows)
            {
                // Settings are read by column position, so the column order of
                // RD_tblReportLayoutOptions must not change. If several rows match, the last
                // one wins; if none match, the defaults above stay (portrait, 0.5/0.75/0.5/0.5
                // inches). The (double) casts throw if a column holds any other type, and the
                // caller's catch then stops the build partway.
                bPortrait = Convert.ToBoolean(row[1].ToString());
                dblReportTopMargin = (double)row[2];
                dblReportBottomMargin = (double)row[3];
                dblReportLeftMargin = (double)row[4];
                dblReportRightMargin = (double)row[5];
            }

            //-----Set the Report Orientation-----
            if (bPortrait)
            {
                rptLayout.Orientation = OrientationEnum.Portrait;
                // Printable width in twips (1440 per inch) is the page width minus both side
                // margins. With 0.5 and 0.5 inch margins, (8.5 - 1.0) * 1440 = 10800.
                rptLayout.Width = (8.5 - (dblReportLeftMargin + dblReportRightMargin)) * 1440;

            }
            else
            {
                rptLayout.Orientation = OrientationEnum.Landscape;
                // Landscape uses 11 inches across, so 0.5 and 0.5 inch margins give (11.0 -
                // 1.0) * 1440 = 14400.
                rptLayout.Width = (11.0 - (dblReportLeftMargin + dblReportRightMargin)) * 1440;
            }

            //-----Set the Report Margins in TWIPS-----
            rptLayout.MarginTop = Math.Round(dblReportTopMargin * 1440, 0);
            // Margins are rounded to whole twips. For example, the default bottom margin of
            // 0.75 inch becomes 1080 and the top margin of 0.5 inch becomes 720.
            rptLayout.MarginLeft = Math.Round(dblReportLeftMargin * 1440, 0);
            rptLayout.MarginRight = Math.Round(dblReportRightMargin * 1440, 0);
            rptLayout.MarginBottom = Math.Round(dblReportBottomMargin * 1440, 0);
            return rptLayout;
        }

        // Create the Report Layout.This is done once OK button is pressed, not with each subsequent change made by user in Report Designer.
        // First clear all report object items, set RDL to default settings in C1.C1Report namespace .Then get the report layout values from
        // the loaded objReports.  These values, if not default would have been saved to the DB.
        // NOTE:  The default section dimensions, *Panel, RDL properties TopMargin, LeftMargin, BottomMargin need to match the ActualDft values below.
        // NOTE:  The default section height, Panel Height, RDL properties TopMargin, LeftMargin, BottomMargin are in INCHES.
        private void createReportLayout(int ReportID)
        {
            Boolean bIncludeNotes = false;
            Boolean bIncludeTaxes = false;

            Boolean bIncludeDisclaimer = false;
            Boolean bIncludeLPakDetails = false;
            Boolean bIncludeDToolsSummary = false;
            Boolean bIncludeCustSignature = false;
            Boolean bIncludeEstSignature = false;
            Boolean bIncludeGrandTotal = false;
            Boolean bIncludeTotalWeight = false;
            Boolean bIncludeTotalCost = false;

            try
            {
                Layout rptLayout = createPageLayout(rptCustomerReports, objReports, ReportID);

                //-----Render SubSection Controls-----
                createReportHeaderLayout(ReportID);
                // Width must already be set from the orientation and margins, because the page and
                // report footers are sized from it.
                createPageFooterLayout(ReportID, rptLayout.Width);

                //-----Get the ReportDetail values to make other Headers, Footers-----
                strExpr = "ReportID = " + ReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow row in foundRows)
                {
                    // These flags are also read by column position. A DBNull or any text other
                    // than "True" or "False" makes Convert.ToBoolean throw. If no row matches,
                    // every flag stays false and no report footer is built.
                    bIncludeNotes = Convert.ToBoolean(row[3].ToString());
                    bIncludeTaxes = Convert.ToBoolean(row[4].ToString());
                    bIncludeDisclaimer = Convert.ToBoolean(row[5].ToString());
                    bIncludeLPakDetails = Convert.ToBoolean(row[17].ToString());
                    bIncludeDToolsSummary = Convert.ToBoolean(row[23].ToString());
                    bIncludeCustSignature = Convert.ToBoolean(row[26].ToString());
                    bIncludeEstSignature = Convert.ToBoolean(row[27].ToString());
                    bIncludeGrandTotal = Convert.ToBoolean(row[33].ToString());
                    bIncludeTotalWeight = Convert.ToBoolean(row[35].ToString());
                    bIncludeTotalCost = Convert.ToBoolean(row[40].ToString());
                }

                //-----Create Report Footer Sections------
                if (bIncludeNotes || bIncludeTaxes || bIncludeDisclaimer || bIncludeLPakDetails || bIncludeDToolsSummary || bIncludeCustSignature || bIncludeEstSignature || bIncludeGrandTotal || bIncludeTotalWeight || bIncludeTotalCost)
                    createReportFooterLayout(ReportID, rptLayout.Width);
            }
            catch (Exception ex) { classMisc.displayMessage(ex.Message, "Report Designer:CRL", true, true); }
        }
        //*********************************************

    }

}
