/*
 * Event handlers for the report designer form copy each option control's value into the in-memory
 * report DataSet and, for many options, rebuild the preview. Most handlers first return if the
 * form is loading, and many also return if a change was raised by code, so that filling controls
 * programmatically does not write back. Each handler builds a "ReportID = n" filter in the shared
 * strExpr field and keeps the matches in the shared foundRows field. It then writes one column, by
 * ordinal position, of RD_tblReportDetailOptions, RD_tblReportLayoutOptions or RD_GRID_tblReport.
 * Handlers that write set optionsModifiedYN, and any exception is caught and reported through
 * classMisc.displayMessage.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Media;

using C1.Win.C1TrueDBGrid;
using C1.C1Report;
using C1.C1Excel;

using Zenvono;
using Zenvono.QG;

namespace Zenvono.QG
{
	/// <summary>
	/// Summary description for frmReportDesigner.
	/// </summary>
	/// 
	public partial class frmReportDesigner : System.Windows.Forms.Form
	{
		private void checkAddComments_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				// Both flags must be checked: without them, setting the checkbox while loading or
				// refreshing controls would rewrite the stored option and call GenerateReport
				// again.
				if(FormLoadingYN || CodeFiredEventYN){return;}

				// The if/else only copies checkAddComments.Checked into a local; the result is the
				// same as reading Checked directly.
				bool blAddComments;
				if (checkAddComments.Checked)
				{
					blAddComments = true;
				}
				else
				{
					blAddComments = false;
				}

				// With currentReportID 7 the filter is "ReportID = 7"; Select returns every
				// detail-options row for that report, usually one. If none match, the loop does
				// nothing, but the preview is still regenerated and the form is still marked
				// modified.
				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow rowSettings in foundRows)
				{
					// Columns are addressed by ordinal, so this relies on the column order of
					// RD_tblReportDetailOptions; inserting or reordering a column would make it
					// write to the wrong option.
					rowSettings[29] = blAddComments;
				}

				// The preview is rebuilt before optionsModifiedYN is set, so if GenerateReport
				// throws, the catch runs and the modified flag stays as it was, even though the
				// row has already been changed.
				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				// The second argument is the location tag shown with the error text; the two true
				// arguments are passed unchanged to classMisc.displayMessage.
				classMisc.displayMessage(ex.Message, "Report Designer:cAddComments_CC", true, true);
				return;
			}
		}
		/// <summary>
		/// Same pattern as the comments option: it writes the estimator-signature choice to
		/// detail-options column 27 and regenerates the preview.
		/// </summary>
		private void checkIncludeEstimatorSignature_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}
				
				bool blIncludeEstimatorSignature;
				if (checkIncludeEstimatorSignature.Checked)
				{
					blIncludeEstimatorSignature = true;
				}
				else
				{
					blIncludeEstimatorSignature = false;
				}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow rowSettings in foundRows)
				{
					// Ordinal 27 of RD_tblReportDetailOptions holds this flag for the matching
					// report rows.
					rowSettings[27] = blIncludeEstimatorSignature;
				}

				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:checkIncludeEstimatorSignature_CC", true, true);
				return;
			}
		}
		/// <summary>
		/// Unlike its neighbours, this handler does not call GenerateReport, so the preview keeps
		/// its old content until something else rebuilds it.
		/// </summary>
		private void check2020CabinetsOnly_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}
				
				bool blCabinets2020Only;
				if (check2020CabinetsOnly.Checked)
				{
					blCabinets2020Only = true;
				}
				else
				{
					blCabinets2020Only = false;
				}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow rowSettings in foundRows)
				{
					// The value is stored in detail-options column 39.
					rowSettings[39] = blCabinets2020Only;
				}

				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:cAddComments_CC", true, true);
				return;
			}
		}
		/// <summary>
		/// Column 1 of the layout-options row is true while Portrait is selected and false while
		/// Landscape is selected; radioBtnLandscape_CheckedChanged writes the same column with the
		/// same meaning.
		/// </summary>
		private void radioBtnPortrait_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				bool blLandscape;
				if (radioBtnPortrait.Checked)
				{
					// With Portrait checked this stores true, despite the local's name; when
					// Portrait is unchecked it stores false, which matches what the Landscape
					// handler writes.
					blLandscape = true;
				}
				else
				{
					blLandscape = false;
				}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach(DataRow rowLayout in foundRows)
				{
					rowLayout[1] = blLandscape;
				}

				// Switching orientation raises CheckedChanged on both radio buttons, one losing
				// and one gaining the check. Regenerating only on the side that became checked
				// means one GenerateReport per switch instead of two.
				if (radioBtnPortrait.Checked)
				{
					GenerateReport();
				}
				
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:rbP CC", true, true);
				return;
			}
		}
		/// <summary>
		/// Mirror of the Portrait handler: it stores false in layout column 1 when Landscape is
		/// checked and rebuilds the preview only when this button gains the check.
		/// </summary>
		private void radioBtnLandscape_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				bool blPortrait;
				if (radioBtnLandscape.Checked)
				{
					blPortrait = false;
				}
				else
				{
					blPortrait = true;
				}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach(DataRow rowLayout in foundRows)
				{
					rowLayout[1] = blPortrait;
				}

				if (radioBtnLandscape.Checked)
				{
					GenerateReport();
				}

				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:rbL CC", true, true);
				return;
			}
		}
		/// <summary>
		/// The four margin handlers each write one NumericUpDown value into layout-options columns
		/// 2 to 5 (top, bottom, left, right) and regenerate the preview on every change.
		/// </summary>
		private void numericMarginTop_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach(DataRow rowLayout in foundRows)
				{
					// NumericUpDown.Value is a decimal, so the value is stored as whatever type
					// the column holds; each arrow click triggers a full GenerateReport.
					rowLayout[2] = numericMarginTop.Value;
				}

				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:numericMarginTop_VC", true, true);
				return;
			}
		}
		private void numericMarginBtm_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach(DataRow rowLayout in foundRows)
				{
					rowLayout[3] = numericMarginBtm.Value;
				}

				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:numericMarginBtm_VC", true, true);
				return;
			}
		}
		private void numericMarginLeft_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach(DataRow rowLayout in foundRows)
				{
					rowLayout[4] = numericMarginLeft.Value;
				}
				
				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:numericMarginLeft_VC", true, true);
				return;
			}
		}
		private void numericMarginRight_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach(DataRow rowLayout in foundRows)
				{
					rowLayout[5] = numericMarginRight.Value;
				}

				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:numericMarginRight_VC", true, true);
				return;
			}
		}

		/// <summary>
		/// The six font handlers write header font name, size and style to layout columns 6, 7 and
		/// 8, and body font name, size and style to columns 9, 10 and 11.
		/// </summary>
		private void lstBoxHeaderFont_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}
				
				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach(DataRow rowLayout in foundRows)
				{
					// Text is the selected item's display text, so the stored font and style are
					// strings, not indices.
					rowLayout[6] = lstBoxHeaderFont.Text;
				}

				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

				catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:lstBoxHeaderFont_VC", true, true);
				return;
			}
		}
		private void numericUpDownHeaderFontSize_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach(DataRow rowLayout in foundRows)
				{
					// The header font size is stored as the decimal from the up-down control.
					rowLayout[7] = numericUpDownHeaderFontSize.Value;
				}

				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:numericUpDownHeaderFontSize_VC", true, true);
				return;
			}
		}
		private void lstBoxHeaderFontStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}
				
				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach(DataRow rowLayout in foundRows)
				{
					rowLayout[8] = lstBoxHeaderFontStyle.Text;
				}

				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:lstBoxHeaderFontStyle_VC", true, true);
				return;
			}
		}
		private void lstBoxBodyFont_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach(DataRow rowLayout in foundRows)
				{
					rowLayout[9] = lstBoxBodyFont.Text;
				}

				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:lstBoxBodyFont_VC", true, true);
				return;
			}
		}
		private void numericUpDownBodyFontSize_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach(DataRow rowLayout in foundRows)
				{
					// The body font size goes to column 10, between the body font name in column 9
					// and the body style in column 11.
					rowLayout[10] = numericUpDownBodyFontSize.Value;
				}
				
				GenerateReport();
				optionsModifiedYN = true;
				return;	
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:numericUpDownBodyFontSize_VC", true, true);
				return;
			}
		}
		private void lstBoxBodyFontStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach(DataRow rowLayout in foundRows)
				{
					rowLayout[11] = lstBoxBodyFontStyle.Text;
				}

				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:lstBoxBodyFontStyle_VC", true, true);
				return;
			}
		}
		/// <summary>
		/// This handler has no loading guard, because it only changes menus and labels and never
		/// writes to the DataSet.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Tab indices 0 to 3 are Reports, Options, Layout and Preview; any other index
				// matches no case and changes nothing.
				int TabIndex = tabControl1.SelectedIndex;
				switch(TabIndex)
				{
					case 0: //Reports tabs
						// Only the Reports tab allows new, delete and move up/down, because those
						// actions work on the reports grid shown there.
						mnuReportNew.Enabled = true;
						mnuReportDelete.Enabled = true;
						mnuReportUp.Enabled = true;
						mnuReportDown.Enabled = true;
						tsLabel1.Text = "";
						break;

					case 1: //Options tabs
						mnuReportNew.Enabled = false;
						mnuReportDelete.Enabled = false;
						mnuReportUp.Enabled = false;
						mnuReportDown.Enabled = false;
						lblReport2.Text = "";
						tsLabel1.Text = "";

						strExpr = "ReportID = " + currentReportID;
						foundRows = objReports.dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);
						foreach (DataRow row in foundRows)
						{
							// Column 1 of the grid's report row is shown as the report name; if
							// several rows match, the last one wins, and if none match, the label
							// stays empty.
							lblReport2.Text = row[1].ToString();
						}

						break;

					case 2:	//Layout tab
						mnuReportNew.Enabled = false;
						mnuReportDelete.Enabled = false;
						mnuReportUp.Enabled = false;
						mnuReportDown.Enabled = false;
						tsLabel1.Text = "";
						lblReport2.Text = "";
						break;

					case 3:	//Report Preview tab
						mnuReportNew.Enabled = false;
						mnuReportDelete.Enabled = false;
						mnuReportUp.Enabled = false;
						mnuReportDown.Enabled = false;
						lblReport2.Text = "";
						// If tblProducts is missing from objData.dsData, this line throws and the
						// catch shows the error; an empty table only sets the status text.
						if (objData.dsData.Tables["tblProducts"].Rows.Count == 0)
						{
							tsLabel1.Text = "NO Products exist in the database !";
						}
						else
						{
							tsLabel1.Text = "";
						}

						break;
				}
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:TAB SIC", true, true);
				return;
			}
		}
		private void radioBtnSortDescription_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Only FormLoadingYN is checked here, so sort changes that code makes after
				// loading are still written to the data.
				if(FormLoadingYN){return;}

				bool blSortDescription;
				if (radioBtnSortDescription.Checked)
				{
					blSortDescription = true;
				}
				else
				{
					blSortDescription = false;
				}
				// This handler writes column 13, and radioBtnSortSku writes column 12. Because a
				// switch raises both events, the two columns end up holding opposite values.
				// Neither handler regenerates the preview.
				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow row in foundRows)
				{
					row[13] = blSortDescription;
				}
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:radioBtnSortDescription_CheckedChanged()", true, true);
				return;
			}
		}
		private void radioBtnSortSku_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{				
				if(FormLoadingYN){return;}

				bool blSortSku;
				if (radioBtnSortSku.Checked)
				{
					blSortSku = true;
				}
				else
				{
					blSortSku = false;
				}
				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow row in foundRows)
				{
					row[12] = blSortSku;
				}
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:rbSortSku_CC", true, true);
				return;
			}
		}
		/// <summary>
		/// Entering the height box clears the flag, so the Leave handler rebuilds the preview only
		/// if the value changed while the box had focus.
		/// </summary>
		private void numericCompanyHeaderSectionHeight_Enter(object sender, System.EventArgs e)
		{
			SectionHeightModifiedYN = false;
		}
		
		private void numericCompanyHeaderSectionHeight_Leave(object sender, System.EventArgs e)
		{
			// The preview is rebuilt once, when focus leaves, rather than on every value change.
			// For example, spinning from 1.0 to 1.25 to 1.5 writes the value twice but regenerates
			// only once, on Leave.
			if (SectionHeightModifiedYN) GenerateReport();
		}
		
		private void numericCompanyHeaderSectionHeight_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (FormLoadingYN || CodeFiredEventYN) return;

				// The decimal Value is converted to double before it is stored in detail-options
				// column 21.
				Double dValue = (double)numericCompanyHeaderSectionHeight.Value;
				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);

				// The pending-regeneration and modified flags are set only when a matching options
				// row exists; with no row, nothing is marked changed.
				if (foundRows.Length > 0)
				{
					foreach (DataRow row in foundRows)
					{
						row[21] = dValue;
					}
					SectionHeightModifiedYN = true;
					optionsModifiedYN = true;
				}
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:nCompanyHeaderSectionHeight_VC", true, true);
				return;
			}
		}
		private void checkDisplayProductRecords_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				bool bChecked;
				if (checkDisplayProductRecords.Checked)
				{
					// When checked, the report's grid row gets column 6 set to true, and the
					// layout rows are left as they are.
					strExpr = "ReportID = " + currentReportID;
					foundRows = objReports.dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);
					foreach(DataRow rowReport in foundRows)
					{
						rowReport[6] = true;
					}
					bChecked = true;
				}
				else //uncheck group fields & header fields
				{
					strExpr = "ReportID = " + currentReportID;
					// When unchecked, column 2 of the report's layout rows is cleared, and then
					// column 2 of every row in RD_GRID_tblReportLayout, with no filter by report.
					foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr);
					foreach(DataRow rowLayout in foundRows)
					{
						rowLayout[2] = false;
					}

					foreach(DataRow rowGridLayout in objReports.dsReports.Tables["RD_GRID_tblReportLayout"].Rows)
					{
						rowGridLayout[2] = false;
					}
					int nRow;
					// Rebind(true) refreshes the column-layout grid from its changed data; the
					// current row index is saved first and restored afterwards so the user's place
					// in the grid is kept.
					nRow = c1GridColumnLayout.Row;
					c1GridColumnLayout.Rebind(true);
					c1GridColumnLayout.Row = nRow;

					strExpr = "ReportID = " + currentReportID;
					foundRows = objReports.dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);
					foreach(DataRow rowReport in foundRows)
					{
						rowReport[6] = false;
					}

					bChecked = false;
				}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow rowOptions in foundRows)
				{
					// Column 22 in detail options records the display choice for every branch;
					// setControls_Report then updates the form's controls to match the new state
					// instead of regenerating the preview.
					rowOptions[22] = bChecked;
				}

				setControls_Report(currentReportID);

				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:DPR_CC", true, true);
				return;
			}
		}
		/// <summary>
		/// This checkbox has only a loading guard and writes no filter: it updates column 28 on
		/// every row of RD_tblReportDetailOptions, for all reports.
		/// </summary>
		private void checkHideDisplayRecords_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN){return;}

				bool bChecked;
				if (checkHideDisplayRecords.Checked)
				{
					bChecked = true;
				}
				else
				{
					bChecked = false;
				}

				foreach(DataRow rowOptions in objReports.dsReports.Tables["RD_tblReportDetailOptions"].Rows)
				{
					rowOptions[28] = bChecked;
				}

				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:HDR_CC", true, true);
				return;
			}
		}
		/// <summary>
		/// Wired to Click rather than CheckedChanged, it stores the include-non-groups choice in
		/// detail-options column 32 without regenerating.
		/// </summary>
		private void checkGroupByFilterIncludeNonGroups_Click(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN){return;}

				bool bChecked;
				if (checkGroupByFilterIncludeNonGroups.Checked)
				{
					bChecked = true;
				}
				else
				{
					bChecked = false;
				}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow rowOptions in foundRows)
				{
					rowOptions[32] = bChecked;
				}
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:cIncludeNonGroups_C", true, true);
				return;
			}
		}
		/// <summary>
		/// The three group-sort radio buttons share detail-options column 30: 1 for ascending, 2
		/// for descending, 3 for list.
		/// </summary>
		private void radioBtnGrpAsc_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN){return;}

				// Only the button that became checked writes its code; the event raised on the
				// unchecked button skips the write but still sets optionsModifiedYN.
				if (radioBtnGrpAsc.Checked)
				{
					strExpr = "ReportID = " + currentReportID;
					foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
					foreach(DataRow rowOptions in foundRows)
					{
						rowOptions[30] = 1;
					}
				}

				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:rbGrpAsc_CC", true, true);
				return;
			}
		}
		private void radioBtnGrpDesc_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN){return;}

				if (radioBtnGrpDesc.Checked)
				{
					strExpr = "ReportID = " + currentReportID;
					foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
					foreach(DataRow rowOptions in foundRows)
					{
						rowOptions[30] = 2;
					}
				}
				
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:rbGrpDesc_CC", true, true);
				return;
			}
		}
		private void radioBtnGrpList_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN){return;}

				if (radioBtnGrpList.Checked)
				{
					strExpr = "ReportID = " + currentReportID;
					foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
					foreach(DataRow rowOptions in foundRows)
					{
						rowOptions[30] = 3;
					}
				}
				optionsModifiedYN = true;
				return;
		}

		catch (System.Exception ex)
		{
			classMisc.displayMessage(ex.Message, "Report Designer:rbGrpLst_CC", true, true);
			return;
		}
	}
		/// <summary>
		/// The total and detail checkboxes below each write one detail-options column: grand total
		/// 33, total cost 40, customer ship-to 34, estimate details 36, total weight 35. Each then
		/// regenerates the preview.
		/// </summary>
		private void checkIncludeGrandTotal_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				bool bChecked;
				if (checkIncludeGrandTotal.Checked)
				{
					bChecked = true;
				}
				else
				{
					bChecked = false;
				}

				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow rowOptions in foundRows)
				{
					rowOptions[33] = bChecked;
				}
				
				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:cGT CC", true, true);
				return;
			}
		}

		private void checkIncludeTotalCost_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				bool bChecked;
				if (checkIncludeTotalCost.Checked)
				{
					bChecked = true;
				}
				else
				{
					bChecked = false;
				}
				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow rowOptions in foundRows)
				{
					rowOptions[40] = bChecked;
				}
				
				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:cITC CC", true, true);
				return;
			}
		}
		private void checkIncludeCustomerShipTo_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				bool bChecked;
				if (checkIncludeCustomerShipTo.Checked)
				{
					bChecked = true;
				}
				else
				{
					bChecked = false;
				}
				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow rowOptions in foundRows)
				{
					rowOptions[34] = bChecked;
				}

				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

				catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:cST CC", true, true);
				return;
			}
		}
		private void checkIncludeEstimateDetails_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				bool bChecked;
				if (checkIncludeEstimateDetails.Checked)
				{
					bChecked = true;
				}
				else
				{
					bChecked = false;
				}
				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow rowOptions in foundRows)
				{
					rowOptions[36] = bChecked;
				}
				
				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:cIED CC", true, true);
				return;
			}
		}
		/// <summary>
		/// The grid-order flag is stored in column 38. SetControlsForGridOrder is then called with
		/// the same value to update dependent controls, and no preview is generated.
		/// </summary>
		private void checkSortGridOrder_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				bool bChecked;
				if (checkSortGridOrder.Checked)
				{
					bChecked = true;
				}
				else
				{
					bChecked = false;
				}
				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow rowOptions in foundRows)
				{
					rowOptions[38] = bChecked;
				}

				SetControlsForGridOrder(bChecked);
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:cSGO CC", true, true);
				return;
			}
		}
		private void checkIncludeTotalWeight_CheckedChanged(object sender, System.EventArgs e)
		{ 
			try
			{
				if(FormLoadingYN || CodeFiredEventYN){return;}

				bool bChecked;
				if (checkIncludeTotalWeight.Checked)
				{
					bChecked = true;
				}
				else
				{
					bChecked = false;
				}
				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow rowOptions in foundRows)
				{
					rowOptions[35] = bChecked;
				}

				GenerateReport();
				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:cTW CC", true, true);
				return;
			}
		}
		private void cboGroupsPrimary_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The primary grouping code starts at 0 and keeps that value when the combo text
			// matches no case, so unknown text is stored as "no grouping".
			int nGroupBy = 0;  //0 = none
			//1 = projects
			//2 = categories
			//4 = cphases
			//5 = manufacturers
			//6 = usages
			try 
			{
				if(FormLoadingYN){return;}

				string sGroup = cboGroupsPrimary.Text;
				switch(sGroup)
				{
					// Choosing "No Grouping" unchecks and disables the subtotals option, disables
					// group sorting and hides the secondary grouping box, since none of these
					// apply without a primary group.
					case "No Grouping":
						checkIncludeSubtotals.Enabled = false;
						checkIncludeSubtotals.Checked = false;

						gBoxGrpGroupSort.Enabled = false;
						grpGrouping2ndry.Visible = false;
						grpGrouping2ndry.Enabled = false;
						nGroupBy = 0;
						break;
					
					case "Category":
						checkIncludeSubtotals.Enabled = true;
						gBoxGrpGroupSort.Enabled = true;
						grpGrouping2ndry.Enabled = true;
						grpGrouping2ndry.Visible = true;
						nGroupBy = 2;
						break;
					
					case "CPhase":
						checkIncludeSubtotals.Enabled = true;
						gBoxGrpGroupSort.Enabled = true;
						grpGrouping2ndry.Enabled = true;
						grpGrouping2ndry.Visible = true;
						nGroupBy = 4;
						break;

					case "Manufacturer":
						checkIncludeSubtotals.Enabled = true;
						gBoxGrpGroupSort.Enabled = true;
						grpGrouping2ndry.Enabled = true;
						grpGrouping2ndry.Visible = true;
						nGroupBy = 5;
						break;

					case "Project":
						checkIncludeSubtotals.Enabled = true;
						gBoxGrpGroupSort.Enabled = true;
						grpGrouping2ndry.Enabled = true;
						grpGrouping2ndry.Visible = true;
						nGroupBy = 1;
						break;

					case "Usage":
						checkIncludeSubtotals.Enabled = true;
						gBoxGrpGroupSort.Enabled = true;
						grpGrouping2ndry.Enabled = true;
						grpGrouping2ndry.Visible = true;
						nGroupBy = 6;
						break;
					
					// For unrecognised text, the enabled and visible state of the related controls
					// is left unchanged, but code 0 is still written to column 14.
					default:
						break;
				}
				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow row in foundRows)
				{
					// Column 14 holds the primary grouping code; for example, selecting
					// "Manufacturer" stores 5. Code 3 is not produced by any case.
					row[14] = nGroupBy;
				}

				// The new code is passed on to refresh the group-by filter grid, so the filter
				// choices follow the selected grouping.
				UpdateGrid_GroupByFilter(nGroupBy);

				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:cboGP SIC", true, true);
				return;
			}
		}
		/// <summary>
		/// The secondary grouping uses the same text-to-code mapping as the primary one, stores the
		/// code in column 37, and changes no other controls.
		/// </summary>
		private void cboGroups2ndry_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// An unrecognised combo text falls through to default and writes 0.
			int nGrouping = 0;//0 = none
			//1 = projects
			//2 = categories
			//4 = cphases
			//5 = manufacturers
			//6 = usages
			try 
			{
				if(FormLoadingYN){return;}

				string sGroup = cboGroups2ndry.Text;
				switch(sGroup)
				{
					case "No Grouping":
						nGrouping = 0;
						break;
					case "Category":
						nGrouping = 2;
						break;
					case "CPhase":
						nGrouping = 4;
						break;
					case "Manufacturer":
						nGrouping = 5;
						break;

					case "Project":
						nGrouping = 1;
						break;

					case "Usage":
						nGrouping = 6;
						break;

					default:
						break;
				}
				strExpr = "ReportID = " + currentReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach(DataRow row in foundRows)
				{
					row[37] = nGrouping;
				}

				optionsModifiedYN = true;
				return;
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:cboG2 SIC", true, true);
				return;
			}
		}

		private void c1GridReports_Click(object sender, System.EventArgs e)
		{
			int nRow = 0;
			try
			{
				// Row is the zero-based current row of the reports grid. For example, with 3 data
				// rows and Row 3, Count 3 is less than 4, so the click is on the row after the
				// last one and a new report record is added.
				nRow = c1GridReports.Row;
				if (objReports.dsReports.Tables["RD_GRID_tblReport"].Rows.Count < (nRow + 1))
				{
					addNewRecord();
				}
			}

			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:c1Reports_C", true, true);
				return;
			}
		}

		/// <summary>
		/// A double-click uses the same test as a single click, so either one on the row after the
		/// last report starts a new record.
		/// </summary>
		private void c1GridReports_DoubleClick(object sender, System.EventArgs e)
		{
			int nRow = 0;
			try
			{
				nRow = c1GridReports.Row;
				if (objReports.dsReports.Tables["RD_GRID_tblReport"].Rows.Count < (nRow + 1))
				{
					addNewRecord();
				}
			}
			catch (System.Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:c1Reports_DC", true, true);
				return;
			}
		}
	}
}
