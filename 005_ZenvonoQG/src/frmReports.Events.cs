/*
 * Event handlers for the reports form. Load reads the report definitions and fills the report
 * combo, adding MVP/MSP reports when the quote or one of its non-OSE orders comes from MVP (or the
 * quote from MSP). Choosing a report in the combo drives generation: MVP/MSP names are mapped to a
 * number for generateReportOSE, and any other name is looked up for its ReportID, the filter grids
 * are reset to all selected, and generateReport runs. The filter grids (projects, categories,
 * CPhase, usage, manufacturer) and the display grid are unbound C1 TrueDBGrids whose cells are
 * read from DataTables in objReports.dsReports or objDataSet, and check-box edits are written back
 * to column 1 of those tables. Nearly every option change calls setGenerateControl(true), while
 * the flags m_FormLoadingYN, m_ReportGenerationCompleteYN and m_CompleteReportGenerationYN
 * coordinate load, re-entry and partial generation.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1Preview;
using C1.Win.C1TrueDBGrid;
using System.Collections.Generic;

namespace Zenvono.QG
{
   public partial class frmReports : System.Windows.Forms.Form
   {
      /// <summary>
      /// Builds the report list once when the form opens: standard active reports first in Seq
      /// order, then MVP/MSP reports when the quote calls for them, and finally selects and
      /// generates the first entry. Any exception is reported through classMisc.displayMessage and
      /// the remaining steps are skipped.
      /// </summary>
      private void frmReports_Load(object sender, EventArgs e)
      {
         bool bMVPreports = false;
         try
         {
            // m_FormLoadingYN stays true until the end of a successful load, so
            // cboGroupsPrimary_SelectedIndexChanged ignores the group combo changes that setup
            // causes. m_ReportGenerationCompleteYN must be true here or the selection handler
            // called below would return at once.
            m_FormLoadingYN = true;
            this.Cursor = Cursors.WaitCursor;
            m_CadSoftQuoteYN = false;
            m_ReportGenerationCompleteYN = true;
            m_CompleteReportGenerationYN = true;
            m_strCurrentBanner = "";

            SetPaths();
            createDsTables();
            populateGrids();
            SetTaxOptionControls();

            // The Select below reads RD_GRID_tblReport from objReports.dsReports, so it comes
            // after OpenFileXML and the table setup calls.
            objReports.OpenFileXML();

            // Rows with ReportID 0 or below, and inactive rows, are left out. Column 1 of each
            // remaining row is its ReportName.
            strExpr = "ReportID > 0 AND ActiveYN = True";
            strSort = "Seq Asc";
            foundRows = objReports.dsReports.Tables["RD_GRID_tblReport"].Select(strExpr, strSort);
            foreach (DataRow foundRow in foundRows)
            {
               cboBoxReports.Items.Add(foundRow[1].ToString()); //	ReportName
            }

            #region SEE if this is a MVP-MSP quote (bMVPreports should be false)
            // The quote-level source alone is enough to switch to MVP reports, and the order scan
            // below is then skipped. That means m_CadSoftQuoteYN is only detected for quotes whose
            // own source is neither MSP nor MVP.
            if ((objQuote.QuoteSourceApp.ToUpper() == "MSP") || (objQuote.QuoteSourceApp.ToUpper() == "MVP"))
            {
               bMVPreports = true;
            }

            if (!bMVPreports)
            {
               // Column 13 is the order's source application and column 22 its OSE flag. Only
               // non-OSE orders count, and a single matching order is enough to set either flag.
               foreach (DataRow row in objQuote.dsQuote.Tables["tblOrder"].Rows)
               {
                  string strOrderSource = row[13].ToString();    //ApplicationSource
                  // Convert.ToBoolean on the text accepts only "True" or "False" in any case. Any
                  // other text throws, the catch below reports it, and the rest of the load does
                  // not run.
                  bool bOseOrder = System.Convert.ToBoolean(row[22].ToString()); //IsOseOrderYN

                  if ((!bOseOrder) && (strOrderSource.ToUpper() == "MVP"))
                  {
                     bMVPreports = true;
                  }
                  if ((!bOseOrder) && (strOrderSource.ToUpper() == "CADSOFT"))
                  {
                     m_CadSoftQuoteYN = true;
                  }
               }
            }
            #endregion

            // MVP report names are appended after the standard reports, so the combo holds both
            // kinds and the first entry is still a standard report whenever one exists.
            if (bMVPreports)
            {
               // When tblMVPreports is empty, a fixed default list is added instead. These names
               // must match the case labels in btnGenerate_Click and
               // cboBoxReports_SelectedIndexChanged exactly, or they map to report 0.
               if (objReports.dsReports.Tables["tblMVPreports"].Rows.Count == 0)
               {
                  msg = "MVP-MSP Reports do not exist !";
                  msg += "\nTo add these Reports Open Report Designer then Save ";
                  msg += "\nchanges when prompted. Default Reports have been loaded.";
                  MessageBox.Show(msg, "MVP Report list", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  cboBoxReports.Items.Add("MVP Summary");
                  cboBoxReports.Items.Add("MVP Interior Door Units");
                  cboBoxReports.Items.Add("MVP Interior Door Units NO Pricing");
                  cboBoxReports.Items.Add("MVP Interior Door Parts List");       //OSE
                  cboBoxReports.Items.Add("MVP Interior Special Order Door Units");
                  cboBoxReports.Items.Add("MVP Weatherstrip Door Units");
                  cboBoxReports.Items.Add("MVP Weatherstrip Door Units NO Pricing");
                  cboBoxReports.Items.Add("MVP Weatherstrip Door Parts List");    //OSE
                  cboBoxReports.Items.Add("MVP Weatherstrip Special Order Door Units");
                  cboBoxReports.Items.Add("MVP Interior Trim Consolidated");
                  cboBoxReports.Items.Add("MVP Interior Trim Consolidated NO Pricing");
                  cboBoxReports.Items.Add("MVP Interior Trim by Location");
                  cboBoxReports.Items.Add("MVP Interior Trim by Location NO Pricing");
                  cboBoxReports.Items.Add("MVP Hardware");
                  cboBoxReports.Items.Add("MVP Hardware NO Pricing");
                  cboBoxReports.Items.Add("MVP Lumber");
                  cboBoxReports.Items.Add("MVP Lumber NO Pricing");
                  cboBoxReports.Items.Add("MVP-MSP Stairs");
                  cboBoxReports.Items.Add("MVP-MSP Stairs NO Pricing");
                  cboBoxReports.Items.Add("MVP Miscellaneous");
                  cboBoxReports.Items.Add("MVP Miscellaneous NO Pricing");
                  cboBoxReports.Items.Add("MVP Special Order (non Door) Items");
               }
               else
               {
                  // For an MSP quote only rows whose ReportName begins with "MVP-MSP" are kept.
                  // For example, "MVP-MSP Stairs" passes and "MVP Lumber" does not. Other MVP
                  // quotes get every active row, sorted by SortID.
                  if (objQuote.QuoteSourceApp.ToUpper() == "MSP")
                  {
                     strExpr = "ActiveYN = True AND ReportName LIKE 'MVP-MSP*'";
                  }
                  else
                  {
                     strExpr = "ActiveYN = True";
                  }
                  strSort = "SortID Asc";
                  foundRows = objReports.dsReports.Tables["tblMVPreports"].Select(strExpr, strSort);
                  foreach (DataRow foundRow in foundRows)
                  {
                     // The raw cell value is added rather than its string. Later handlers call
                     // SelectedItem.ToString(), which gives the same text for matching.
                     cboBoxReports.Items.Add(foundRow[1]);
                  }
               }

               // The MVP quick-print button is only enabled and shown when MVP reports were added,
               // and it is hidden otherwise.
               btnMVPreports.Enabled = true;
               btnMVPreports.Visible = true;
            }
            else
            {
               btnMVPreports.Enabled = false;
               btnMVPreports.Visible = false;
            }


            // The selection handler is called directly so the first report is generated during
            // load. When the combo is empty, nothing is generated.
            if (cboBoxReports.Items.Count > 0)
            {
               cboBoxReports.SelectedIndex = 0;
               EventArgs objEea = new EventArgs();
               cboBoxReports_SelectedIndexChanged(this, objEea);
            }
            // Load passes false here, while every user option change passes true.
            setGenerateControl(false);
            tsLabel1.Text = "'NA' = Not Assigned";
            tsLabel2.Text = "";

            SetC1PrinterProperties();

            // The flag and cursor are only restored on the success path.
            m_FormLoadingYN = false;
            this.Cursor = Cursors.Default;
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:L", true, true);
         }
      } //	END frmReports_Load


      private void tsBtnClose_Click(object sender, EventArgs e)
      {
         Close();
      }

      private void tsBtnEMail_Click(object sender, EventArgs e)
      {
         EMailReport();
      }

      private void tsBtnChangeBanner_Click(object sender, EventArgs e)
      {
         ChangeBanner();
      }

      private void btnPDF_Click(object sender, EventArgs e)
      {
         PrintPDF();
      }

      /// <summary>
      /// Marks every project row as selected and rebinds the grid so its check boxes redraw.
      /// cboBoxReports_SelectedIndexChanged also triggers this through PerformClick to reset the
      /// filter for each new report. The assigned value is bool true, while the grid edit handler
      /// stores "True" as text; both read back the same through ToString in the fetch handler.
      /// </summary>
      private void btnProjects_Click(object sender, EventArgs e)
      {
         try
         {
            foreach (DataRow foundRow in objReports.dsReports.Tables["tblReportProjects"].Rows)
            {
               foundRow[1] = true;
            }
            c1GridReportProjects.Rebind(true);
            setGenerateControl(true);
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:Projects_C", true, true);
         }
      }

      /// <summary>
      /// Same reset as the projects button, applied to the category filter table and grid.
      /// </summary>
      private void btnCategories_Click(object sender, EventArgs e)
      {
         try
         {
            foreach (DataRow foundRow in objReports.dsReports.Tables["tblReportCategories"].Rows)
            {
               foundRow[1] = true; //	Select
            }
            c1GridCategories.Rebind(true);
            setGenerateControl(true);
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:Categories_C", true, true);
         }
      }


		/// <summary>
		/// Same reset as the projects button, applied to the CPhase filter table and grid.
		/// </summary>
		private void btbCPhase_Click(object sender, EventArgs e)
      {
         try
         {
            foreach (DataRow foundRow in objReports.dsReports.Tables["tblReportCPhase"].Rows)
            {
               foundRow[1] = true; //	Select
            }
            c1GridCPhase.Rebind(true);
            setGenerateControl(true);
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:CPhase_C", true, true);
         }
      }

      /// <summary>
      /// Same reset as the projects button, applied to the usage filter.
      /// cboBoxReports_SelectedIndexChanged does not click this button, so usage selections carry
      /// over from one report to the next.
      /// </summary>
      private void btnUsage_Click(object sender, EventArgs e)
      {
         try
         {
            foreach (DataRow foundRow in objReports.dsReports.Tables["tblReportUsage"].Rows)
            {
               foundRow[1] = true; //	Select
            }
            c1GridUsage.Rebind(true);
            setGenerateControl(true);
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:Usage_C", true, true);
         }
      }

      /// <summary>
      /// Same reset as the projects button, applied to the manufacturer filter table and grid.
      /// </summary>
      private void btnFilterMfg_Click(object sender, EventArgs e)
      {
         try
         {
            foreach (DataRow foundRow in objReports.dsReports.Tables["tblReportMfg"].Rows)
            {
               foundRow[1] = true; //	Select
            }
            c1GridMfg.Rebind(true);
            setGenerateControl(true);
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:Mfg_C", true, true);
         }
      }

      /// <summary>
      /// Regenerates the report currently selected in the combo, using the same MVP/standard split
      /// as cboBoxReports_SelectedIndexChanged, and then reapplies the printer settings.
      /// </summary>
      private void btnGenerate_Click(object sender, EventArgs e)
      {
         string sReportSelected = cboBoxReports.SelectedItem.ToString();
         // The prefix test only chooses the branch. The exact name must then match a case label,
         // or iReport stays 0.
         if (sReportSelected.StartsWith("MVP") || sReportSelected.StartsWith("MSP"))
         {
            int iReport = 0;

            // This name-to-number table is repeated in cboBoxReports_SelectedIndexChanged, and
            // both copies must change together. The match is exact and case-sensitive. For
            // example, "MVP Hardware NO Pricing" gives 17 and "MVP Summary" gives 19.
            switch (sReportSelected)
            {
               case "MVP Interior Door Units":
                  iReport = 1;
                  break;
               case "MVP Weatherstrip Door Units":
                  iReport = 2;
                  break;
               case "MVP Interior Trim Consolidated":
                  iReport = 3;
                  break;
               case "MVP Interior Trim by Location":
                  iReport = 4;
                  break;
               case "MVP-MSP Stairs":
                  iReport = 5;
                  break;
               case "MVP Lumber":
                  iReport = 6;
                  break;
               case "MVP Hardware":
                  iReport = 7;
                  break;
               case "MVP Miscellaneous":
                  iReport = 8;
                  break;
               case "MVP Interior Door Parts List":
                  iReport = 9;
                  break;
               case "MVP Weatherstrip Door Parts List":
                  iReport = 10;
                  break;
               case "MVP Interior Door Units NO Pricing":
                  iReport = 11;
                  break;
               case "MVP Weatherstrip Door Units NO Pricing":
                  iReport = 12;
                  break;
               case "MVP Interior Trim Consolidated NO Pricing":
                  iReport = 13;
                  break;
               case "MVP Interior Trim by Location NO Pricing":
                  iReport = 14;
                  break;
               case "MVP-MSP Stairs NO Pricing":
                  iReport = 15;
                  break;
               case "MVP Lumber NO Pricing":
                  iReport = 16;
                  break;
               case "MVP Hardware NO Pricing":
                  iReport = 17;
                  break;
               case "MVP Miscellaneous NO Pricing":
                  iReport = 18;
                  break;
               case "MVP Summary":
                  iReport = 19;
                  break;
               case "MVP Interior Special Order Door Units":
                  iReport = 20;
                  break;
               case "MVP Weatherstrip Special Order Door Units":
                  iReport = 21;
                  break;
               case "MVP Special Order (non Door) Items":
                  iReport = 22;
                  break;
            }
            generateReportOSE(iReport, false);
            tsLabel2.Text = "NO Options for MVP|MSP Reports";
         }
         else
         {
            generateReport();
            // The custom-report names are compared in upper case, so "Cabinets" also matches.
            // tsLabel2 is only set here, not cleared for other reports.
            if (sReportSelected.ToUpper() == "CABINETS" || sReportSelected.ToUpper() == "CABINET DOORS" || sReportSelected.ToUpper() == "PRODUCT COST REPORT")
            {
               tsLabel2.Text = "NO Filter Options available on Customized Reports";
            }
         }
         // Printer properties are reapplied after either kind of generation.
         SetC1PrinterProperties();
      }

      private void btnPrintPDF_Click(object sender, EventArgs e)
      {
         PrintPDF();
      }

      private void btnMVPreports_Click(object sender, EventArgs e)
      {
         QuickPrintMVP();
      }

      /// <summary>
      /// Marks every record and every display-grid row as shown. It works on objDataSet, not
      /// objReports.dsReports. m_CompleteReportGenerationYN is cleared, just as it is for a
      /// single-row edit in c1GridDisplay_BeforeColUpdate.
      /// </summary>
      private void btnDisplayAll_Click(object sender, EventArgs e)
      {
         try
         {
            foreach (DataRow foundRow in objDataSet.Tables["tblReportWithRecords"].Rows)
            {
               foundRow["DisplayYN"] = true;
            }
            foreach (DataRow foundRow in objDataSet.Tables["tblGrid_Display"].Rows)
            {
               foundRow[1] = true;
            }
            m_CompleteReportGenerationYN = false;
            c1GridDisplay.Rebind(true);
            setGenerateControl(true);
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:Mfg_C", true, true);
         }
      }

      private void btnHideAll_Click(object sender, EventArgs e)
      {
         HideAllDisplayedRecords();
      }

      #region ControlEventHandlers
      /// <summary>
      /// Each option control below only calls setGenerateControl(true) after a change. The
      /// exceptions are a few handlers that also adjust related controls first.
      /// </summary>
      private void radioBtnGrpAsc_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void radioBtnGrpDesc_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void radioBtnGrpList_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void checkIncludeSubtotals_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      /// <summary>
      /// Passes the check box state straight through to SetControlsForGridOrder, which switches the
      /// form between grid-order sorting and the other controls.
      /// </summary>
      private void checkSortGridOrder_CheckedChanged(object sender, EventArgs e)
      {
         if (checkSortGridOrder.Checked)
         {
            SetControlsForGridOrder(true);
         }
         else
         {
            SetControlsForGridOrder(false);
         }
         setGenerateControl(true);
      }

      private void checkCombine_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void checkSortSku_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void checkSortDescription_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void checkAddComments_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      /// <summary>
      /// Keeps the ascending and descending buttons opposite. Assigning the partner the value it
      /// already holds raises no CheckedChanged, so the two handlers do not keep toggling each
      /// other.
      /// </summary>
      private void radioBtnSortAsc_CheckedChanged(object sender, EventArgs e)
      {
         if (radioBtnSortAsc.Checked)
         {
            radioBtnSortDesc.Checked = false;
         }
         else
         {
            radioBtnSortDesc.Checked = true;
         }
         setGenerateControl(true);
      }

      /// <summary>
      /// Mirror of radioBtnSortAsc_CheckedChanged for the descending button.
      /// </summary>
      private void radioBtnSortDesc_CheckedChanged(object sender, EventArgs e)
      {
         if (radioBtnSortDesc.Checked)
         {
            radioBtnSortAsc.Checked = false;
         }
         else
         {
            radioBtnSortAsc.Checked = true;
         }
         setGenerateControl(true);
      }

      private void radioBtnSortProject_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void radioBtnSortCategory_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void radioBtnSortSku_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void radioBtnSortDescription_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void radioBtnSortCPhase_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }
      private void radioBtnSortMfg_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      /// <summary>
      /// Reapplies the same SetTaxOptionControls call made during load, then enables generation.
      /// </summary>
      private void btnTaxDefaults_Click(object sender, EventArgs e)
      {
         SetTaxOptionControls();
         setGenerateControl(true);
      }

      private void txtBoxTax1Name_TextChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void txtBoxTax2Name_TextChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void txtBoxTax3Name_TextChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      /// <summary>
      /// KeyPress, Leave and ValueChanged are all handled for each rate box. A NumericUpDown does
      /// not commit typed text to Value until it validates, so KeyPress catches edits before
      /// ValueChanged fires.
      /// </summary>
      private void numericUpDownTax1Rate_KeyPress(object sender, KeyPressEventArgs e)
      {
         setGenerateControl(true);
      }

      private void numericUpDownTax1Rate_Leave(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void numericUpDownTax1Rate_ValueChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void numericUpDownTax2Rate_KeyPress(object sender, KeyPressEventArgs e)
      {
         setGenerateControl(true);
      }

      private void numericUpDownTax2Rate_Leave(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void numericUpDownTax2Rate_ValueChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void numericUpDownTax3Rate_KeyPress(object sender, KeyPressEventArgs e)
      {
         setGenerateControl(true);
      }

      private void numericUpDownTax3Rate_Leave(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void numericUpDownTax3Rate_ValueChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void checkApplyTax1_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void checkApplyTax2_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      private void checkApplyTax3_CheckedChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }
      #endregion //	ControlEventHandlers


      /// <summary>
      /// Responds to a new report choice. MVP/MSP names go to generateReportOSE with no filter
      /// options. Any other name is resolved to its ReportID, its filters are reset, its controls
      /// and printer are set, and then generateReport runs. The cursor is restored in the finally
      /// block even when an exception is reported.
      /// </summary>
      private void cboBoxReports_SelectedIndexChanged(object sender, EventArgs e)
      {
         // m_iReportID is reset first, so an MVP choice, or a name with no matching row, leaves it
         // at 0 for setControls.
         m_iReportID = 0;
         try
         {
            // While m_ReportGenerationCompleteYN is false the handler does nothing. The non-MVP
            // path below sets it to false before clicking the filter buttons, and this handler
            // does not set it back to true.
            if (m_ReportGenerationCompleteYN == false)
            {
               return;
            }
            m_CompleteReportGenerationYN = true;
            string sReportSelected = cboBoxReports.SelectedItem.ToString();
            // Same mapping as btnGenerate_Click. For example, "MVP Lumber" gives 6, and a name
            // without a case label gives 0.
            if (sReportSelected.StartsWith("MVP") || sReportSelected.StartsWith("MSP"))
            {
               int iReport = 0;

               switch (sReportSelected)
               {
                  case "MVP Interior Door Units":
                     iReport = 1;
                     break;
                  case "MVP Weatherstrip Door Units":
                     iReport = 2;
                     break;
                  case "MVP Interior Trim Consolidated":
                     iReport = 3;
                     break;
                  case "MVP Interior Trim by Location":
                     iReport = 4;
                     break;
                  case "MVP-MSP Stairs":
                     iReport = 5;
                     break;
                  case "MVP Lumber":
                     iReport = 6;
                     break;
                  case "MVP Hardware":
                     iReport = 7;
                     break;
                  case "MVP Miscellaneous":
                     iReport = 8;
                     break;
                  case "MVP Interior Door Parts List":
                     iReport = 9;
                     break;
                  case "MVP Weatherstrip Door Parts List":
                     iReport = 10;
                     break;
                  case "MVP Interior Door Units NO Pricing":
                     iReport = 11;
                     break;
                  case "MVP Weatherstrip Door Units NO Pricing":
                     iReport = 12;
                     break;
                  case "MVP Interior Trim Consolidated NO Pricing":
                     iReport = 13;
                     break;
                  case "MVP Interior Trim by Location NO Pricing":
                     iReport = 14;
                     break;
                  case "MVP-MSP Stairs NO Pricing":
                     iReport = 15;
                     break;
                  case "MVP Lumber NO Pricing":
                     iReport = 16;
                     break;
                  case "MVP Hardware NO Pricing":
                     iReport = 17;
                     break;
                  case "MVP Miscellaneous NO Pricing":
                     iReport = 18;
                     break;
                  case "MVP Summary":
                     iReport = 19;
                     break;
                  case "MVP Interior Special Order Door Units":
                     iReport = 20;
                     break;
                  case "MVP Weatherstrip Special Order Door Units":
                     iReport = 21;
                     break;
                  case "MVP Special Order (non Door) Items":
                     iReport = 22;
                     break;
               }
               generateReportOSE(iReport, false);
               tsLabel2.Text = "NO Options for MVP|MSP Reports";
            }
            else
            {
               // Single quotes are doubled for the DataTable filter syntax. For example, a name
               // Door's List becomes ReportName = 'Door''s List'.
               strExpr = "ReportName = '" + sReportSelected.Replace("'", "''") + "'";
               foundRows = objReports.dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);
               // If several rows share the name, the last one found sets m_iReportID.
               foreach (DataRow foundRow in foundRows)
               {
                  m_iReportID = (int) foundRow[0];
               }
               m_ReportGenerationCompleteYN = false;
               // PerformClick resets the project, category, CPhase and manufacturer filters to all
               // selected. WinForms only raises the click when the button can be selected, that
               // is, when it is visible and enabled.
               btnProjects.PerformClick();
               btnCategories.PerformClick();
               btbCPhase.PerformClick();
               btnFilterMfg.PerformClick();
               // The banner is cleared for each new standard report.
               m_strCurrentBanner = "";
               setControls(m_iReportID);
               SetC1PrinterProperties();

               generateReport();

               // The status text is cleared for other reports, unlike in btnGenerate_Click.
               if (sReportSelected.ToUpper() == "CABINETS" || sReportSelected.ToUpper() == "CABINET DOORS" || sReportSelected.ToUpper() == "PRODUCT COST REPORT")
               {
                  tsLabel2.Text = "NO Filter Options available on Customized Reports";
               }
               else
               {
                  tsLabel2.Text = "";
               }
            }
            // Focus moves to the preview for both kinds of report.
            ppvCustomerReports.Focus();
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:cboRpt SIC", true, true);
         }
         finally
         {
            Cursor.Current = Cursors.Default;
         }
      }

      /// <summary>
      /// Maps the primary grouping text to the code passed to setGroupSortControls: Project 1,
      /// Category 2, CPhase 4, Manufacturer 5, Usage 6, and 0 for "No Grouping" or any unknown
      /// text. The handler does nothing while the form is loading.
      /// </summary>
      private void cboGroupsPrimary_SelectedIndexChanged(object sender, EventArgs e)
      {
         try
         {
            if (m_FormLoadingYN) return;

            string selText = cboGroupsPrimary.Text;
            // The match is on the displayed text, so renaming a combo item sends it to the default
            // case, code 0.
            switch (selText)
            {
               case "Category":
                  {
                     setGroupSortControls(2);
                     break;
                  }

               case "CPhase":
                  {
                     setGroupSortControls(4);
                     break;
                  }

               case "Manufacturer":
                  {
                     setGroupSortControls(5);
                     break;
                  }

               case "Project":
                  {
                     setGroupSortControls(1);
                     break;
                  }

               case "Usage":
                  {
                     setGroupSortControls(6);
                     break;
                  }

               case "No Grouping":
               default:
                  {
                     setGroupSortControls(0);
                     break;
                  }
            }

            setGenerateControl(true);
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:cboGP SIC", true, true);
         }
      } //	END cboGroupsPrimary_SelectedIndexChanged

      private void cboGroups2ndry_SelectedIndexChanged(object sender, EventArgs e)
      {
         setGenerateControl(true);
      }

      /// <summary>
      /// Handles the 'Sel' check box on the display grid. The grid's current row index is also used
      /// as the row index in tblGrid_Display, so the grid must show that table's rows in the same
      /// order.
      /// </summary>
      private void c1GridDisplay_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
      {
         string sTable = "tblGrid_Display";
         try
         {
            // Column 0 of tblGrid_Display holds the UniqueID that links the row to its records in
            // tblReportWithRecords.
            if (e.ColIndex == 2)
            {
               //	Col 2 'Sel' on Display tab
               int iUniqueID = (int) objDataSet.Tables[sTable].Rows[c1GridDisplay.Row][0];
               bool bSelect = System.Convert.ToBoolean(c1GridDisplay.Columns[e.ColIndex].Value.ToString());

               // The choice is stored as a bool here, while the filter grids store its text.
               objDataSet.Tables[sTable].Rows[c1GridDisplay.Row][1] = bSelect; //	Store selection

               // Every record with the same UniqueID gets the same DisplayYN value. When no record
               // matches, only the display table changes.
               strExpr = "UniqueID = " + iUniqueID;
               foundRows = objDataSet.Tables["tblReportWithRecords"].Select(strExpr);
               foreach (DataRow foundRow in foundRows)
               {
                  foundRow["DisplayYN"] = bSelect;
               }								//	END foreach tblReportWithRecords

               // Clearing m_CompleteReportGenerationYN marks that only the display selection has
               // changed since the last full generation.
               m_CompleteReportGenerationYN = false;
               // The current row is saved before Rebind and restored after it, so the cursor stays
               // on the edited row.
               int rBU = c1GridDisplay.Row;
               c1GridDisplay.Rebind(true);
               c1GridDisplay.Row = rBU;
               setGenerateControl(true);
            }
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:c1D BCU", true, true);
         }
      }

      /// <summary>
      /// Colors the whole display-grid row red when its heading text in column 2 is empty.
      /// </summary>
      private void c1GridDisplay_FetchRowStyle(object sender, C1.Win.C1TrueDBGrid.FetchRowStyleEventArgs e)
      {
         string sTable = "tblGrid_Display";
         try
         {
            // Negative row numbers and an empty table return early. The next check also skips row
            // numbers past the end of the table.
            if (e.Row < 0 || objDataSet.Tables[sTable].Rows.Count == 0)
            {
               return;
            }

            if (e.Row <= objDataSet.Tables[sTable].Rows.Count - 1)
            {
               //	Column 2 on the Display tab must NOT be empty.
               //   This is a Warning to the User!
               string sTestRow = "";
               sTestRow = objDataSet.Tables[sTable].Rows[e.Row][2].ToString();
               if (sTestRow.Length == 0)
               {
                  e.CellStyle.ForeColor = System.Drawing.Color.Red;
               }

            }
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:c1D FRS", true, true);
         }
      }

      /// <summary>
      /// Supplies the unbound cells of the display grid from tblGrid_Display. Grid column 0 shows
      /// table column 3 (count), grid column 1 shows table column 2 (heading), and grid column 2
      /// shows table column 1 (selection). Other column numbers leave e.Value unset.
      /// </summary>
      private void c1GridDisplay_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
      {
         string sTable = "tblGrid_Display";
         try
         {
            switch (e.Col)	//	cCount, cSel, cHdg
            {
               case 0:
                  {
                     e.Value = objDataSet.Tables[sTable].Rows[e.Row].ItemArray[3].ToString();	//	ItemCount
                     break;
                  }
               case 1:
                  {
                     e.Value = objDataSet.Tables[sTable].Rows[e.Row].ItemArray[2].ToString() ;	//	Heading
                     break;
                  }
               case 2:
                  {
                     e.Value = objDataSet.Tables[sTable].Rows[e.Row].ItemArray[1].ToString();	//	Selected
                     break;
                  }
            }
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:c1D UCF", true, true);
         }
      }

      /// <summary>
      /// Writes the toggled project check box, grid column 1, back to table column 1 as "True" or
      /// "False". The current row is restored after Rebind. The grid row index is used as the table
      /// row index.
      /// </summary>
      private void c1GridReportProjects_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
      {
         try
         {
            if (e.ColIndex == 1)
            {
               // Convert.ToBoolean parses the cell text. Text other than True or False throws and
               // is reported by the catch, and nothing is stored.
               bool bSelect = System.Convert.ToBoolean(c1GridReportProjects.Columns[1].Value.ToString());
               objReports.dsReports.Tables["tblReportProjects"].Rows[c1GridReportProjects.Row][1] = bSelect.ToString();
               int rBU = c1GridReportProjects.Row;
               c1GridReportProjects.Rebind(true);
               c1GridReportProjects.Row = rBU;
               setGenerateControl(true);
            }
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:GridProjects_BCU", true, true);
         }
         
      }

      /// <summary>
      /// Reads project cells from tblReportProjects by position: column 0 is the name, column 1 the
      /// selection text, column 2 the item count. Both grid and table use the same order.
      /// </summary>
      private void c1GridReportProjects_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
      {
         try
         {
            switch (e.Col)	//	cName, cSel, cCount,
            {
               case 0:
                  {
                     e.Value = objReports.dsReports.Tables["tblReportProjects"].Rows[e.Row].ItemArray[0].ToString();	//	pName,
                     break;
                  }
               case 1:
                  {
                     e.Value = objReports.dsReports.Tables["tblReportProjects"].Rows[e.Row].ItemArray[1].ToString();	//	Selected
                     break;
                  }
               case 2:
                  {
                     e.Value = objReports.dsReports.Tables["tblReportProjects"].Rows[e.Row].ItemArray[2].ToString();	//	ItemCount
                     break;
                  }
            }
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:GridProjects_UCF", true, true);
         }
      }

      /// <summary>
      /// Same write-back as the projects grid, applied to tblReportCategories.
      /// </summary>
      private void c1GridCategories_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
      {
         try
         {
            if (e.ColIndex == 1)
            {
               bool bSelect = System.Convert.ToBoolean(c1GridCategories.Columns[e.ColIndex].Value.ToString());
               objReports.dsReports.Tables["tblReportCategories"].Rows[c1GridCategories.Row][1] = bSelect.ToString();
               int rBU = c1GridCategories.Row;
               c1GridCategories.Rebind(true);
               c1GridCategories.Row = rBU;
               setGenerateControl(true);
            }
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:GridCategories_BCU", true, true);
         }
      }

      /// <summary>
      /// Only grid columns 0 (name) and 1 (selection) are filled from tblReportCategories, and any
      /// other column is left unset.
      /// </summary>
      private void c1GridCategories_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
      {
         try
         {
            switch (e.Col)	//	cName, cSel, cCount,
            {
               case 0:
                  {
                     e.Value = objReports.dsReports.Tables["tblReportCategories"].Rows[e.Row].ItemArray[0].ToString();	//	pName,
                     break;
                  }
               case 1:
                  {
                     e.Value = objReports.dsReports.Tables["tblReportCategories"].Rows[e.Row].ItemArray[1].ToString();	//	Selected
                     break;
                  }
            }
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:GridCategories_UCF", true, true);
         }
      }

      /// <summary>
      /// Same write-back as the projects grid, applied to tblReportCPhase.
      /// </summary>
      private void c1GridCPhase_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
      {
         try
         {
            if (e.ColIndex == 1)
            {
               bool bSelect = System.Convert.ToBoolean(c1GridCPhase.Columns[e.ColIndex].Value.ToString());
               objReports.dsReports.Tables["tblReportCPhase"].Rows[c1GridCPhase.Row][1] = bSelect.ToString();
               int rBU = c1GridCPhase.Row;
               c1GridCPhase.Rebind(true);
               c1GridCPhase.Row = rBU;
               setGenerateControl(true);
            }
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:GridCPhase_BCU", true, true);
         }
      }

      /// <summary>
      /// Fills grid columns 0 and 1 from the matching columns of tblReportCPhase.
      /// </summary>
      private void c1GridCPhase_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
      {
         try
         {
            switch (e.Col)	//	cName, cSel, cCount,
            {
               case 0:
                  {
                     e.Value = objReports.dsReports.Tables["tblReportCPhase"].Rows[e.Row].ItemArray[0].ToString();	//	pName,
                     break;
                  }
               case 1:
                  {
                     e.Value = objReports.dsReports.Tables["tblReportCPhase"].Rows[e.Row].ItemArray[1].ToString();	//	Selected
                     break;
                  }
            }
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:GridCPhase_UCF", true, true);
         }
      }

      /// <summary>
      /// Same write-back as the projects grid, applied to tblReportUsage.
      /// </summary>
      private void c1GridUsage_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
      {
         try
         {
            if (e.ColIndex == 1)
            {
               bool bSelect = System.Convert.ToBoolean(c1GridUsage.Columns[e.ColIndex].Value.ToString());
               objReports.dsReports.Tables["tblReportUsage"].Rows[c1GridUsage.Row][1] = bSelect.ToString();
               int rBU = c1GridUsage.Row;
               c1GridUsage.Rebind(true);
               c1GridUsage.Row = rBU;
               setGenerateControl(true);
            }
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:GridUsage_BCU", true, true);
         }
      }

      /// <summary>
      /// Fills grid columns 0 and 1 from the matching columns of tblReportUsage.
      /// </summary>
      private void c1GridUsage_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
      {
         try
         {
            switch (e.Col)	//	cName, cSel, cCount,
            {
               case 0:
                  {
                     e.Value = objReports.dsReports.Tables["tblReportUsage"].Rows[e.Row].ItemArray[0].ToString();	//	pName,
                     break;
                  }
               case 1:
                  {
                     e.Value = objReports.dsReports.Tables["tblReportUsage"].Rows[e.Row].ItemArray[1].ToString();	//	Selected
                     break;
                  }
            }
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:GridUsage_UCF", true, true);
         }
      }

      /// <summary>
      /// Same write-back as the projects grid, applied to tblReportMfg.
      /// </summary>
      private void c1GridMfg_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
      {
         try
         {
            if (e.ColIndex == 1)
            {
               bool bSelect = System.Convert.ToBoolean(c1GridMfg.Columns[e.ColIndex].Value.ToString());
               objReports.dsReports.Tables["tblReportMfg"].Rows[c1GridMfg.Row][1] = bSelect.ToString();
               int rBU = c1GridMfg.Row;
               c1GridMfg.Rebind(true);
               c1GridMfg.Row = rBU;
               setGenerateControl(true);
            }
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:GridMfg_BCU", true, true);
         }
      }

      /// <summary>
      /// Fills grid columns 0 and 1 from the matching columns of tblReportMfg, and leaves any other
      /// column unset.
      /// </summary>
      private void c1GridMfg_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
      {
         try
         {
            switch (e.Col)	//	cName, cSel, cCount,
            {
               case 0:
                  {
                     e.Value = objReports.dsReports.Tables["tblReportMfg"].Rows[e.Row].ItemArray[0].ToString();	//	pName,
                     break;
                  }
               case 1:
                  {
                     e.Value = objReports.dsReports.Tables["tblReportMfg"].Rows[e.Row].ItemArray[1].ToString();	//	Selected
                     break;
                  }
            }
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, "Reports:GridMfg_UCF", true, true);
         }
      }
   }
}
