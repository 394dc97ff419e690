using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using C1.C1Report;

namespace Zenvono.QG
{
    public partial class frmReports : System.Windows.Forms.Form
    {
        /// <summary>
        /// Column positions of tblMVPreports read by QuickPrintMVP: Tag is the report name.
        /// </summary>
        private enum MFGCOL
        {
            Tag = 1
        }

        /// <summary>
        /// Kinds of event for frmMain.EventsAdd; the name hides the form's own Events list here.
        /// </summary>
        private new static class Events
        {
            internal static class clsEvent
            {
                internal const bool TYPE_EVENT_ERROR = true;
            }
        }

        #region Tables

        /// <summary>
        /// Builds this form's working tables: tblReportWithRecords, the quote lines the report
        /// prints (tblOrder's columns plus DisplayYN, the Display tab's show/hide flag), and
        /// tblGrid_Display, one row per line on the Display tab (UniqueID, DisplayYN, Sku,
        /// Description). A table already present is kept.
        /// </summary>
        private void createDsTables()
        {
            try
            {
                DataTable tbl;
                if (objDataSet.Tables["tblReportWithRecords"] == null)
                {
                    tbl = objQuote.dsQuote.Tables["tblOrder"].Clone();
                    tbl.TableName = "tblReportWithRecords";
                    DataColumn col = new DataColumn("DisplayYN", typeof(bool));
                    col.DefaultValue = true;
                    tbl.Columns.Add(col);
                    objDataSet.Tables.Add(tbl);
                }
                if (objDataSet.Tables["tblGrid_Display"] == null)
                {
                    tbl = new DataTable("tblGrid_Display");
                    tbl.Columns.Add(new DataColumn("UniqueID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("DisplayYN", typeof(bool)));
                    tbl.Columns.Add(new DataColumn("Sku", typeof(string)));
                    tbl.Columns.Add(new DataColumn("Description", typeof(string)));
                    objDataSet.Tables.Add(tbl);
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:CT", true, true);
            }
        }

        #endregion

        #region Report Layout

        /// <summary>
        /// Builds the whole report for ReportID: page orientation, width and margins from
        /// RD_tblReportLayoutOptions (inches, turned into twips), then the report header, page
        /// header and footer, the detail records and the report footer. The report is cleared
        /// first, so each call starts from an empty layout.
        /// </summary>
        private void createReportLayout(int ReportID)
        {
            try
            {
                Layout rptLayout = frmReportDesigner.createPageLayout(rptCustomerReports, objReports, ReportID);
                createReportHeaderLayout(ReportID);
                createPageHeaderLayout(ReportID);
                createPageFooterLayout(ReportID, rptLayout.Width);
                populateReport(ReportID, rptLayout.Width);
                createReportFooterLayout(ReportID, rptLayout.Width);
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:CRL", true, true);
            }
        }

        // The header and footer fields are placed as in the Report Designer: one definition,
        // in frmReportDesigner, reading this form's report options.
        private double calculateCenterPosition(int ReportID, double textboxWidth)
        {
            return frmReportDesigner.calculateCenterPosition(objReports, ReportID, textboxWidth);
        }

        private double calculateLeftStartPosition(int ReportID, double textboxWidth)
        {
            return frmReportDesigner.calculateLeftStartPosition(objReports, ReportID, textboxWidth);
        }

        #endregion

        #region Report Totals

        // The footer totals are the quote's own (clsQuote), over the whole quote.
        private double CalculateSubTotal_NoDiscount()
        {
            return objQuote.CalculateGrandTotal_NoDiscounts();
        }

        private double CalculateSubTotal_WithDiscounts()
        {
            return objQuote.CalculateGrandTotal_WithDiscounts();
        }

        private double CalculateTax(byte TaxID)
        {
            return objQuote.CalculateTotalTax(TaxID, objQuote.dsQuote.Tables["tblOrder"]);
        }

        /// <summary>
        /// Cost total of the report's own records (non-comment, enabled lines): the cost column
        /// the line prices by (59: 1 cost, 2 replacement, 3 market) times the quantity (61), as
        /// clsQuote.calculateCostExtension does for the whole quote.
        /// </summary>
        private double CalculateCostTotal(DataTable objTable)
        {
            double result = 0;
            try
            {
                DataRow[] rows = objTable.Select("CommentRecordYN = False AND DisabledYN = False");
                foreach (DataRow drOrder in rows)
                {
                    int CostPriceFld = 3;
                    switch ((int)drOrder[59])
                    {
                        case 2:
                            CostPriceFld = 57;
                            break;
                        case 3:
                            CostPriceFld = 58;
                            break;
                    }
                    result += (double)drOrder[CostPriceFld] * (double)drOrder[61];
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:CCT", true, true);
            }
            return result;
        }

        #endregion

        #region Banner

        /// <summary>
        /// Lets the user pick another banner picture for this report only (not saved in the
        /// options), then rebuilds the report with it. Cancel keeps the current banner.
        /// </summary>
        private void ChangeBanner()
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Multiselect = false;
                dlg.Title = "Select Banner";
                dlg.InitialDirectory = m_strPath_Data + "Data";
                dlg.Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|BMP (*.bmp)|*.bmp|GIF (*.gif)|*.gif";
                if (dlg.ShowDialog() == DialogResult.OK && File.Exists(dlg.FileName))
                {
                    m_strCurrentBanner = dlg.FileName;
                    generateReport();
                }
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:CB", true, true);
            }
        }

        #endregion
    }
}
