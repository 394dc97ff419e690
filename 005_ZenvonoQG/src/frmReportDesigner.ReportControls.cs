using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;


namespace Zenvono.QG
{
	public partial class frmReportDesigner : Form
	{
		/// <summary>
		/// Returns the printable width in twips for one report, assuming letter paper. With dr[1]
		/// true the 8.5-inch side is used, otherwise the 11-inch side. With 0.5-inch side margins
		/// that is (8.5 - 1.0) * 1440 = 10800 or (11 - 1.0) * 1440 = 14400. Returns 0 when any step
		/// throws.
		/// </summary>
		double setMaxWidth(int ReportID)
		{
			// These defaults apply when no layout-options row matches ReportID, giving 10800
			// twips.
			bool landscapeYN = true;
			double iWidth = 0;
			double iLeftMargin = 0.5;
			double iRightMargin = 0.5;
			try
			{
				// ASSUMPTION: Letter paper of 8.5 x 11 is used:
				strExpr = "ReportID = " + ReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach (DataRow dr in foundRows)
				{
					// Convert.ToBoolean on a string accepts only "True" or "False" in any case. A
					// DBNull column becomes "" and throws FormatException.
					landscapeYN = System.Convert.ToBoolean(dr[1].ToString());
					// This is direct unboxing, so the column must hold a double or
					// InvalidCastException is thrown and the width returns 0. If several rows
					// match, the last one wins.
					iLeftMargin = (double)dr[4]; // left margin
					iRightMargin = (double)dr[5]; // right margin
				}

				if (landscapeYN)
				{ // Portrait
					iWidth = ((8.5 - (iLeftMargin + iRightMargin)) * 1440); // (inches * twips)
				}
				else
				{ // Landscape
					iWidth = ((11 - (iLeftMargin + iRightMargin)) * 1440); //
				}

			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:setMaxWidth", true, true);
			}
			return iWidth;
		}

		/// <summary>
		/// Loads every stored option of one report into the designer controls from four DataSet
		/// tables. The first exception stops all remaining controls from being set, and the message
		/// names the tab being loaded.
		/// </summary>
		void setControls_Report(int reportID)
		{
			bool landscapeYN = true;
			int iHeaderID = -1;
			int iParentID = 0;
			// Only read in the catch block, to say which tab was loading when it failed.
			string sCurTabPage = "";
			string sCurGridName = "";

			/*
			 * RD_GRID_tblReport
			 * RD_GRID_tblReportLayout
			 * RD_tblReportDetailOptions
			 * RD_tblReportLayoutOptions
			 */
			try
			{
				strExpr = "ReportID = " + reportID;
				foundRows = objReports.dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);
				foreach (DataRow dr in foundRows)
				{ // Get the ReportID of the selected report from the GridRow:
					// landscapeYN decides below whether the date, comment, item sort, combine and
					// column layout controls are enabled. It stays true if no report row matches.
					landscapeYN = System.Convert.ToBoolean(dr[6].ToString());
				}

				// Set the controls according to the selected Report:
				sCurTabPage = "TAB Reports";

				strExpr = "ReportID = " + reportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				// The loop walks the array captured when it starts, so UpdateGrid_GroupByFilter
				// replacing the shared foundRows field inside the loop does not change which rows
				// are visited.
				foreach (DataRow dr in foundRows)
				{
					bool checkYN = false;

					//iHeaderID int	/ 1 = Text; 2 = Logo; 3 = Banner
					iHeaderID = 0;
					double iHeaderHeight = 0;
					// Header ID: 1 is text, 2 is logo, 3 is banner. 0 and any other value turn the
					// company header off.
					iHeaderID = (int)dr[1];
					iHeaderHeight = (double)dr[21];
					// The double becomes a decimal. NumericUpDown.Value throws
					// ArgumentOutOfRangeException when the value is outside the control's Minimum
					// and Maximum.
					numericCompanyHeaderSectionHeight.Value = (decimal)iHeaderHeight;

					previousHeaderID = iHeaderID;

					switch (iHeaderID)
					{
						case 3:
							{
								checkIncludeCompanyHeader.Checked = true;
								gBoxCompanyHeader.Enabled = true;
								radioBtnText.Enabled = true;
								radioBtnText.Checked = false;
								radioBtnTextLogo.Enabled = true;
								radioBtnTextLogo.Checked = false;
								radioBtnBanner.Enabled = true;
								radioBtnBanner.Checked = true;
								break;
							}

						case 2:
							{
								checkIncludeCompanyHeader.Checked = true;
								gBoxCompanyHeader.Enabled = true;
								radioBtnText.Enabled = true;
								radioBtnText.Checked = false;
								radioBtnTextLogo.Enabled = true;
								radioBtnTextLogo.Checked = true;
								radioBtnBanner.Enabled = true;
								radioBtnBanner.Checked = false;
								break;
							}

						case 1:
							{
								checkIncludeCompanyHeader.Checked = true;
								gBoxCompanyHeader.Enabled = true;
								radioBtnText.Enabled = true;
								radioBtnText.Checked = true;
								radioBtnTextLogo.Enabled = true;
								radioBtnTextLogo.Checked = false;
								radioBtnBanner.Enabled = true;
								radioBtnBanner.Checked = false;
								break;
							}

						case 0:
						default:
							{
								checkIncludeCompanyHeader.Checked = false;
								gBoxCompanyHeader.Enabled = false;
								radioBtnText.Enabled = false;
								radioBtnText.Checked = false;
								radioBtnTextLogo.Enabled = false;
								radioBtnTextLogo.Checked = false;
								radioBtnBanner.Enabled = false;
								radioBtnBanner.Checked = false;
								break;
							}
					}

					// *** Options for the For TAB REPORTS:
					if ((objData.CompanyLogo.Length == 0) && (!(objData.UseDefaultLogoFileYN)))
					{ // If no 'Logo' is available:
						// This runs after the header switch, so a missing logo overrides a stored
						// header ID of 2 and leaves no header radio button checked.
						radioBtnTextLogo.Enabled = false;
						radioBtnTextLogo.Checked = false;
					}
					// Set the Banner is Company is set up properly:
					if ((objData.CompanyBanner.Length == 0) && (!(objData.UseDefaultBannerFileYN)))
					{ // If no 'Banner' is available:
						radioBtnBanner.Enabled = false;
						radioBtnBanner.Checked = false;
					}

					// *** Options for the For Record TAB:
					checkYN = (System.Convert.ToBoolean(dr[2].ToString()));
					if (checkYN)
					{
						checkIncludeCustomerInfo.Checked = true;
					}
					else
					{
						checkIncludeCustomerInfo.Checked = false;
					}

					checkYN = (System.Convert.ToBoolean(dr[3].ToString()));
					if (checkYN)
					{
						checkIncludeNotes.Checked = true;
					}
					else
					{
						checkIncludeNotes.Checked = false;
					}

					checkIncludeTaxs.Enabled = true;
					checkYN = (System.Convert.ToBoolean(dr[4].ToString()));
					if (checkYN)
					{
						checkIncludeTaxs.Checked = true;
					}
					else
					{
						checkIncludeTaxs.Checked = false;
					}

					checkYN = (System.Convert.ToBoolean(dr[5].ToString()));
					if (checkYN)
					{
						checkIncludeDisclaimer.Checked = true;
						bool useDefaultExtFile = false;
						// When dr[31] is set, the path stored in dr[25] is not shown and the
						// browse controls stay disabled.
						useDefaultExtFile = (System.Convert.ToBoolean(dr[31].ToString()));
						// Set the checkbox for 'Use Default External File' for 'Terms & Conditions':
						if (useDefaultExtFile)
						{
							btnBrowseExtFile.Text = "Browse";
							btnBrowseExtFile.Enabled = false;
							txtExtFile.Text = "";
							txtExtFile.Enabled = false;
							checkUseDefaultExtFile.Enabled = true;
							checkUseDefaultExtFile.Checked = true;
						}
						else
						{
							btnBrowseExtFile.Enabled = true;
							txtExtFile.Enabled = true;
							checkUseDefaultExtFile.Enabled = true;
							checkUseDefaultExtFile.Checked = false;
							txtExtFile.Text = (dr[25]).ToString();

							// A non-empty path turns the button into "Clear".
							if (txtExtFile.Text.Length > 0)
							{ // See if there is a record present in the Table: tblReportDetailOptions
								// Then ask the user if they want to delete or modify the record.
								btnBrowseExtFile.Text = "Clear";
							}
							else
							{
								btnBrowseExtFile.Text = "Browse";
							}
						}
					}
					else
					{
						checkIncludeDisclaimer.Checked = false;
						btnBrowseExtFile.Text = "Browse";
						btnBrowseExtFile.Enabled = false;
						checkUseDefaultExtFile.Checked = false;
						checkUseDefaultExtFile.Enabled = false;
						txtExtFile.Text = "";
						txtExtFile.Enabled = false;
					}

					checkIncludeQuoteTotals.Enabled = true;
					checkYN = (System.Convert.ToBoolean(dr[20].ToString()));
					if (checkYN)
					{
						checkIncludeQuoteTotals.Checked = true;
					}
					else
					{
						checkIncludeQuoteTotals.Checked = false;
					}

					checkYN = (System.Convert.ToBoolean(dr[40].ToString()));
					if (checkYN)
					{
						checkIncludeTotalCost.Checked = true;
					}
					else
					{
						checkIncludeTotalCost.Checked = false;
					}

					// Date and comment options can only be switched on when landscapeYN is true.
					// Otherwise they are cleared and disabled.
					if (landscapeYN)
					{
						checkIncludeVDate.Enabled = true;
						checkYN = (System.Convert.ToBoolean(dr[6].ToString()));
						if (checkYN)
						{
							checkIncludeVDate.Checked = true;
						}
						else
						{
							checkIncludeVDate.Checked = false;
						}

						checkAddComments.Enabled = true;
						checkYN = (System.Convert.ToBoolean(dr[29].ToString()));
						if (checkYN)
						{
							checkAddComments.Checked = true;
						}
						else
						{
							checkAddComments.Checked = false;
						}
					}
					else
					{ // Portrait mode:
						checkIncludeVDate.Checked = false;
						checkIncludeVDate.Enabled = false;
						checkAddComments.Checked = false;
						checkAddComments.Enabled = false;
					}

					/* SET UPT THE FOLLOWING OPTIONS ONLY FOR THE 'SORT' TAB:
					 * 14: int iSubtotals
					 * 12: bSortSku
					 * 13: bSortDescription
					 * 16: bCombinedItems
					 *
					 * GROUP SORT:
					 * 15: bTotalsYN --> Include Subtotals?
					 * 30: int iGrpSort --> '1' = Ascending; '2' = Descending; '3' = Chronological (by list order)
					 */
					sCurTabPage = "TAB Sort";

					checkIncludeSubtotals.Enabled = true;
					iParentID = (int)dr[14];
					// Grouping parent ID: 1 is 'None', and 2, 4, 5 and 6 are real groups. 0 or any
					// other value disables subtotals, group sort and secondary grouping.
					switch (iParentID)
					{ // Options: For 'none, prod, proj and cat'
						case 1:
						case 2:
						case 4:
						case 5:
						case 6:
							{
								checkIncludeSubtotals.Enabled = true;
								gBoxGrpGroupSort.Enabled = true;
								grpGrouping2ndry.Enabled = true;
								grpGrouping2ndry.Visible = true;
								radioBtnGrpList.Checked = false; // This is the 'chronological' sort option;
								if (iParentID == 1)
								{ // if Grouping parent is 'None':
									radioBtnGrpList.Enabled = false;
								}
								else
								{
									radioBtnGrpList.Enabled = true;
								}

								checkYN = (System.Convert.ToBoolean(dr[15].ToString()));
								if (checkYN)
								{
									checkIncludeSubtotals.Checked = true;
								}
								else
								{
									checkIncludeSubtotals.Checked = false;
								}

								// Runs before the secondary selection below, which searches
								// cboGroups2ndry by text.
								Create2ndryGroupList(iParentID);

								// Maps the stored ID to a primary combo index: 1 to 4, 2 to 1, 4
								// to 2, 5 to 3, 6 to 5. The no-grouping branch uses index 0.
								// Reordering the combo items requires changing this map.
								switch (iParentID)
								{
									case 1:
										cboGroupsPrimary.SelectedIndex = 4;
										break;
									case 2:
										cboGroupsPrimary.SelectedIndex = 1;
										break;
									case 4:
										cboGroupsPrimary.SelectedIndex = 2;
										break;
									case 5:
										cboGroupsPrimary.SelectedIndex = 3;
										break;
									case 6:
										cboGroupsPrimary.SelectedIndex = 5;
										break;
								}

								int iChild = 0;
								iChild = (int)dr[37];
								// Child IDs use the same numbering as the parent. FindStringExact
								// returns -1 when the text is absent, and index -1 leaves the
								// combo with no selection. A child ID of 3 or above 6 leaves the
								// current selection unchanged.
								switch (iChild)
								{
									case 0: // No child grouping is selected (this is optional):
										if (cboGroups2ndry.Items.Count > 0)
										{ // It is assumed that 'None' will always be the first option
											cboGroups2ndry.SelectedIndex = 0;
										}
										break;

									case 1: // Project
										int iNdx = 0;
										iNdx = cboGroups2ndry.FindStringExact("Project");
										cboGroups2ndry.SelectedIndex = iNdx;
										break;

									case 2: // Category
										iNdx = 0;
										iNdx = cboGroups2ndry.FindStringExact("Category");
										cboGroups2ndry.SelectedIndex = iNdx;
										break;

									case 4: // CPhase
										iNdx = 0;
										iNdx = cboGroups2ndry.FindStringExact("CPhase");
										cboGroups2ndry.SelectedIndex = iNdx;
										break;

									case 5: // Mfg
										iNdx = 0;
										iNdx = cboGroups2ndry.FindStringExact("Manufacturer");
										cboGroups2ndry.SelectedIndex = iNdx;
										break;

									case 6: // Usage
										iNdx = 0;
										iNdx = cboGroups2ndry.FindStringExact("Usage");
										cboGroups2ndry.SelectedIndex = iNdx;
										break;
								}
								break;
							}

						case 0:
						default:
							{ // No grouping: disable the group subtotal and group sort options:
								checkIncludeSubtotals.Enabled = false;
								checkIncludeSubtotals.Checked = false;
								gBoxGrpGroupSort.Enabled = false;
								grpGrouping2ndry.Visible = false;
								grpGrouping2ndry.Enabled = false;
								radioBtnGrpList.Checked = false;
								radioBtnGrpList.Enabled = false;
								cboGroupsPrimary.SelectedIndex = 0;
								break;
							}
					}

					// Now Set the Options for 'GROUPING FILTER' (at the GROUPING level):
					UpdateGrid_GroupByFilter(iParentID);
					checkYN = (System.Convert.ToBoolean(dr[32].ToString())); // bGroupFilterIncludeNonGroups
					if (checkYN)
					{
						checkGroupByFilterIncludeNonGroups.Checked = true;
					}
					else
					{
						checkGroupByFilterIncludeNonGroups.Checked = false;
					}

					// GROUP ITEMS: SKU, Description and Combine like items:
					if (landscapeYN)
					{
						radioBtnSortSku.Enabled = true;
						checkYN = (System.Convert.ToBoolean(dr[12].ToString()));
						if (checkYN)
						{
							radioBtnSortSku.Checked = true;
						}

						radioBtnSortDescription.Enabled = true;
						checkYN = (System.Convert.ToBoolean(dr[13].ToString()));
						if (checkYN)
						{
							radioBtnSortDescription.Checked = true;
						}

						checkCombine.Enabled = true;
						checkYN = (System.Convert.ToBoolean(dr[16].ToString()));
						if (checkYN)
						{
							checkCombine.Checked = true;
						}
						else
						{
							checkCombine.Checked = false;
						}
					}
					else
					{
						// When landscapeYN is false this also clears the subtotals checkbox that
						// the grouping switch above may have set, so it must stay after that
						// switch.
						radioBtnSortSku.Checked = false;
						radioBtnSortSku.Enabled = false;
						radioBtnSortDescription.Checked = false;
						radioBtnSortDescription.Enabled = false;
						checkIncludeSubtotals.Checked = false;
						checkIncludeSubtotals.Enabled = false;
						checkCombine.Checked = false;
						checkCombine.Enabled = false;
					}

					// *** Options for the For 'EXTRAS' TAB;
					checkYN = (System.Convert.ToBoolean(dr[17].ToString()));
					if (checkYN)
					{
						checkIncludeLPak.Checked = true;
					}
					else
					{
						checkIncludeLPak.Checked = false;
					}

					checkYN = (System.Convert.ToBoolean(dr[23].ToString()));
					if (checkYN)
					{
						checkIncludeDToolsSummary.Checked = true;
					}
					else
					{
						checkIncludeDToolsSummary.Checked = false;
					}

					checkYN = (System.Convert.ToBoolean(dr[24].ToString()));
					if (checkYN)
					{
						checkIncludeDToolImages.Checked = true;
					}
					else
					{
						checkIncludeDToolImages.Checked = false;
					}

					checkYN = (System.Convert.ToBoolean(dr[26].ToString()));
					if (checkYN)
					{
						checkIncludeCustomerSignature.Checked = true;
					}
					else
					{
						checkIncludeCustomerSignature.Checked = false;
					}

					checkYN = (System.Convert.ToBoolean(dr[27].ToString()));
					if (checkYN)
					{
						checkIncludeEstimatorSignature.Checked = true;
					}
					else
					{
						checkIncludeEstimatorSignature.Checked = false;
					}

					// For Details 'COMMENTS'; 
					checkYN = (System.Convert.ToBoolean(dr[29].ToString()));
					if (checkYN)
					{
						checkAddComments.Checked = true;
					}
					else
					{
						checkAddComments.Checked = false;
					}

					// *********SORT GROUP TOTALS OPTIONS:
					iParentID = 1;
					// iParentID is reused here for the group sort order, after the grouping filter
					// above has already been built from the grouping ID.
					iParentID = (int)dr[30]; // 'ascending','descending','chronological'
					// Group sort: 3 is list order, 2 is descending. 1, 0 (the value a default row
					// holds) and any other value mean ascending.
					switch (iParentID)
					{
						case 3:
							radioBtnGrpList.Checked = true;
							break;
						case 2:
							radioBtnGrpDesc.Checked = true;
							break;
						case 1:
						default:
							radioBtnGrpAsc.Checked = true;
							break;
					}

					checkYN = (System.Convert.ToBoolean(dr[22].ToString()));
					if (checkYN)
					{ // Check the checkbox
						checkDisplayProductRecords.Checked = true;
					}
					else
					{
						checkDisplayProductRecords.Checked = false;
					}

					checkYN = (System.Convert.ToBoolean(dr[28].ToString()));
					if (checkYN)
					{ // Set the Option:
						checkHideDisplayRecords.Checked = true;
					}
					else
					{
						checkHideDisplayRecords.Checked = false;
					}

					// ****** NEW STUFF ****** :
					checkYN = (System.Convert.ToBoolean(dr[33].ToString()));
					if (checkYN)
					{ // Set the Option:
						checkIncludeGrandTotal.Checked = true;
					}
					else
					{
						checkIncludeGrandTotal.Checked = false;
					}

					checkYN = (System.Convert.ToBoolean(dr[34].ToString()));
					if (checkYN)
					{ // Set the Option:
						checkIncludeCustomerShipTo.Checked = true;
					}
					else
					{
						checkIncludeCustomerShipTo.Checked = false;
					}

					checkYN = (System.Convert.ToBoolean(dr[35].ToString()));
					if (checkYN)
					{
						checkIncludeTotalWeight.Checked = true;
					}
					else
					{
						checkIncludeTotalWeight.Checked = false;
					}

					checkYN = (System.Convert.ToBoolean(dr[36].ToString()));
					if (checkYN)
					{ // Set the Option:
						checkIncludeEstimateDetails.Checked = true;
					}
					else
					{
						checkIncludeEstimateDetails.Checked = false;
					}
				}


				// *** Options for the For PAGE LAYOUT TAB:
				sCurTabPage = "TAB Report Layout";

				strExpr = "ReportID = " + reportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach (DataRow dr in foundRows)
				{
					bool bPortrait;
					bPortrait = Convert.ToBoolean(dr[1].ToString()); // Portrait
					if (bPortrait == true)
					{ // Options for Page Layout for 'TAB Page Layout':
						radioBtnPortrait.Checked = true;
						radioBtnLandscape.Checked = false;
					}
					else
					{ // Options for Page Layout for 'TAB Page Layout':
						radioBtnPortrait.Checked = false;
						radioBtnLandscape.Checked = true;
					}
					//2:iMarginTop;
					//3:iMarginBtm;
					//4:iMarginLeft;
					//5:iMarginRight;
					numericMarginTop.Value = (System.Convert.ToDecimal(dr[2].ToString()));
					// Margins pass through a string to decimal. A value outside a control's range
					// throws and ends the load, naming 'TAB Report Layout'.
					numericMarginBtm.Value = (System.Convert.ToDecimal(dr[3].ToString()));
					numericMarginLeft.Value = (System.Convert.ToDecimal(dr[4].ToString()));
					numericMarginRight.Value = (System.Convert.ToDecimal(dr[5].ToString()));

					// Headers:
					lstBoxHeaderFont.Text = (dr[6]).ToString();
					numericUpDownHeaderFontSize.Value = (Convert.ToDecimal(dr[7].ToString()));
					lstBoxHeaderFontStyle.SelectedItem = (dr[8]).ToString();

					lstBoxBodyFont.Text = (dr[9]).ToString();
					numericUpDownBodyFontSize.Value = (Convert.ToDecimal(dr[10].ToString()));
					lstBoxBodyFontStyle.Text = (dr[11]).ToString();
				}

				// *** Options for the For COLUMNS TAB:
				sCurGridName = "RD_GRID_tblReportLayout";
				// The grid table is cleared every time, so when landscapeYN is false the column
				// grid is left empty as well as disabled.
				objReports.dsReports.Tables[sCurGridName].Clear();
				if (landscapeYN)
				{
					strExpr = "ReportID = " + reportID;
					foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr);
					foreach (DataRow dr in foundRows)
					{ // Copy the layout rows of the selected report into the grid table:
						// Layout column n + 1 goes to grid column n. ReportID in column 0 is not
						// copied.
						gridRow = objReports.dsReports.Tables[sCurGridName].NewRow();
						//1:cString;
						//2:bShowYN; check
						//3:iAlignment; combo
						//4:cHeader; text
						//5:cTotalType; combo
						//6:fWidthTw;
						//7:fMinHeightTw;
						//8:fMinWidthTw;
						//9:bKeepTogetherYN;
						//10:cSpecHeaderName;
						//reportID
						//1:cString;
						gridRow[0] = (dr[1]);
						//2:bShowYN;
						gridRow[1] = (dr[2]);
						//3:iAlignment;
						gridRow[2] = (dr[3]);
						//4:cHeader;
						gridRow[3] = (dr[4]);
						//5:cTotalType;
						gridRow[4] = (dr[5]);
						//6:fWidthTw;
						gridRow[5] = (dr[6]);
						//7:fMinHeightTw;
						gridRow[6] = (dr[7]);
						//8:fMinWidthTw;
						gridRow[7] = (dr[8]);
						//9:bKeepTogetherYN;
						gridRow[8] = (dr[9]);
						//10:cSpecHeaderName;
						gridRow[9] = (dr[10]);

						objReports.dsReports.Tables[sCurGridName].Rows.Add(gridRow);
					}
					c1GridColumnLayout.Enabled = true;
					c1GridColumnLayout.Rebind(true);
				}
				else
				{
					c1GridColumnLayout.Enabled = false;
				}



				/* *** REPORT OPTIONS ****
				 * 38: bSortGridYN
				 */
				strExpr = "ReportID = " + reportID;
				// Selected again because strExpr and foundRows were overwritten by the calls
				// above.
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach (DataRow dr in foundRows)
				{
					bool sortCheckYN = false;

					sortCheckYN = (System.Convert.ToBoolean(dr[38].ToString()));
					if (sortCheckYN)
					{
						checkSortGridOrder.Checked = true;
						SetControlsForGridOrder(true);
					}
					else
					{
						checkSortGridOrder.Checked = false;
						SetControlsForGridOrder(false);
					}
				}

				// Options for the For 'FILTERS' TAB;
				sCurTabPage = "TAB Filters";

				strExpr = "ReportID = " + reportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach (DataRow dr in foundRows)
				{
					bool filterRecordsYN = false;
					filterRecordsYN = (System.Convert.ToBoolean(dr[39].ToString()));
					if (filterRecordsYN)
					{
						check2020CabinetsOnly.Checked = true;
					}
					else
					{
						check2020CabinetsOnly.Checked = false;
					}
				}

				// Reached only when every step succeeded. It is set last so the values just loaded
				// count as unmodified.
				optionsModifiedYN = false;
			}
			catch (Exception ex)
			{
				msg = ex.Message;
				msg += "\n(onTab: " + sCurTabPage + " for ReportID: " + reportID + ")";
				classMisc.displayMessage(msg, "Report Designer:SC Report", true, true);
			}
		}

		void SetPaths()
		{
			try
			{
				// If ReadRegistry throws, the path is left as "" and the fallback below is not
				// applied.
				m_strPath_Data = "";
				m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");
				if (String.IsNullOrEmpty(m_strPath_Data) == true)
				{
					// The registry value is replaced by the public documents folder when it is
					// null or empty.
					m_strPath_Data = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";
				}
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:SP", true, true);
			}
		}

		/* Make sure certain records are in the various tables.
		 * If there is no report available, add a new report with default options.  This is necessary:
		 * 1) To ensure the default props record exists.
		 * 
		 * */
		private void testTableRecords()
		{
			/* Either 
			 * 1) No report exists:				RD_GRID_tblReport			= 0) || RD_tblReportDetailOptions	= EMPTY (no query results) ,RD_tblReportLayoutOptions = EMPTY (no query results) ,RD_tblReportLayout = 0,  for the ReportID found in RD_GRID_tblReport
			 * 2) Old Report exists:			RD_GRID_tblReport			> 0 || RD_tblReportDetailOptions	= 0, RD_tblReportLayoutOptions = 0, RD_tblReportLayout = 0, for the ReportID 
			 * 3) Old report with old layout:	RD_GRID_tblReport			> 0 || RD_tblReportDetailOptions	> 0 !!! (REMOVE), RD_tblReportLayoutOptions > 0 !!! (REMOVE), RD_tblReportLayout > 0 !!! (REMOVE) , for the ReportID found in RD_GRID_tblReport
			 * 4) New Report with new layout:	RD_GRID_tblReport			> 0 || RD_tblReportDetailOptions	> 0,  RD_tblReportLayoutOptions > 0 && RD_tblReportLayout >= 24  (The records will be > 0 because it will be operating off the default report)
			 * */
			string tableName = "";
			try
			{
				// Ensures every report with ReportID > 0 has a detail-options row, a
				// layout-options row and layout rows, adding defaults for whichever are missing.
				// Existing rows are never changed. An empty report table first gets report 1, so
				// the loop always has at least one report.
				tableName = "RD_GRID_tblReport";
				if (objReports.dsReports.Tables[tableName].Rows.Count == 0)
				{
					gridRow = objReports.dsReports.Tables[tableName].NewRow();
					gridRow[0] = 1;
					gridRow[1] = "New Report 1";
					gridRow[2] = "New Report";
					gridRow[3] = true;
					gridRow[4] = 1;
					gridRow[5] = false;
					gridRow[6] = true;  //reportYN
					objReports.dsReports.Tables[tableName].Rows.Add(gridRow);
				}

				strExpr = "ReportID > 0";
				strSort = "ReportID Asc";
				// Reports are processed in ascending ReportID order. A report with an ID of 0 or
				// below gets no default rows.
				foundRows = objReports.dsReports.Tables[tableName].Select(strExpr, strSort);
				foreach (DataRow dr in foundRows)
				{
					int ReportID = Convert.ToInt32(dr[0].ToString()); // Get the ReportID from the first record:

					// Test for RD_tblReportDetailOptions:
					strExpr = "ReportID = " + ReportID;
					DataRow[] testDetailRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
					// Defaults chosen here load as: company header off (ID 0), ascending group
					// sort (0) and the first secondary grouping entry (child 0).
					if (testDetailRows.Length == 0)
					{ // Add a record for them...
						gridRow = objReports.dsReports.Tables["RD_tblReportDetailOptions"].NewRow();

						// 41 fields:
						gridRow[0] = ReportID;//1:reportID;
						gridRow[1] = 0;//2:iHeaderID;
						gridRow[2] = false;//3:bCustInfoYN;
						gridRow[3] = false;//4:bNotesYN;
						gridRow[4] = false;//5:bTaxYN;
						gridRow[5] = false;//6:bDisclaimerYN;
						gridRow[6] = false;//7:bDatesYN;
						gridRow[7] = false;//8:bLaborPakYN;
						gridRow[8] = false;//9:bSortSku;
						gridRow[9] = false;//10:bSortDescription;
						gridRow[10] = false;	//11:bCombineItems;
						gridRow[11] = false;//12:bFilterMatSpecifiedOnly;
						gridRow[12] = false;//13:bFilterMatStockOnly;
						gridRow[13] = false;//14:bTotalsYN;
						gridRow[14] = 0;		 //15:int iSubtotals;
						gridRow[15] = false;//16:bCombinedItems;
						gridRow[16] = false;//17:bSupressPrice;
						gridRow[17] = false;//18:bSuppressQty;
						gridRow[18] = false;//19:bSupressMfrSku;
						gridRow[19] = false;//20:bQuoteTotalsYN;
						gridRow[20] = false;//21:bQuoteTotalsCustomYN;
						gridRow[21] = 0;//22:fHeaderheight;
						gridRow[22] = true;//23:bDisplayProds;//DEAFAULT TO TRUE
						gridRow[23] = true;//24:bHideRecords;//DEAFAULT TO TRUE
						gridRow[23] = false;//25:bDToolsSummaryYN;
						gridRow[24] = false;//26:bDToolImageYN;
						gridRow[25] = "";//27:cExtDisclaimerFile;
						gridRow[26] = false;//28:bCustSig;
						gridRow[27] = false;//29:bEstimSig;
						gridRow[28] = false;//30:bAddComments;
						gridRow[29] = false;//31:bAddCommentsDetail;
						gridRow[30] = 0;//32:iGrpSort;
						gridRow[31] = false;//33:bProjRecsCustom;
						gridRow[32] = false;//34:bGroupFilterIncludeNonGroups;
						gridRow[33] = false;//35:bgrandTotalYN;
						gridRow[34] = false;//36:bCustomerShipTo;
						gridRow[35] = false;//37:bTotalWeightYN;
						gridRow[36] = false;//38:bEstimateDetailsYN;
						gridRow[37] = 0;//39:iGrpSecondaryChildID;
						gridRow[38] = false;//40:bSortGridOrder;
						gridRow[39] = false;//41:filter2020CabinetsYN;
						gridRow[40] = false;//42:bIncludeDetailTotalCost;

						objReports.dsReports.Tables["RD_tblReportDetailOptions"].Rows.Add(gridRow);
					}

					// Test for RD_tblReportLayoutOptions:
					strExpr = "ReportID = " + ReportID;
					// The default row has dr[1] true with 0.5-inch side margins, which setMaxWidth
					// turns into 10800 twips.
					DataRow[] testDetailRows2 = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
					if (testDetailRows2.Length == 0)
					{ // Add a record for them...
						gridRow = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].NewRow();

						//1:reportID;
						//2:bPortraitOrientationYN; 
						//3:fMarginTopIn;
						//4:fMarginBtmIn;
						//5:fMarginLeftIn;
						//6:fMarginRightIn;
						////HEADER:
						//7:cDefHeaderFontName;
						//8:fDefHeaderFontSize;
						//9:cDefHeaderFontStyle;
						////BODY:
						//10:cDefFontName;
						//11:fDefFontSize;
						//12:cDefFontStyle;

						gridRow[0] = ReportID;//1:reportID;
						gridRow[1] = true;//2:bPortraitOrientationYN;
						gridRow[2] = 0.75;//3:fMarginTopIn;
						gridRow[3] = 1.00; //4:fMarginBtmIn;
						gridRow[4] = 0.50; //5:fMarginLeftIn;
						gridRow[5] = 0.50; //6:fMarginRightIn;
										   ////HEADER:
						gridRow[6] = "Arial"; //7:cDefHeaderFontName;
						gridRow[7] = 8d;//8:fDefHeaderFontSize;
						gridRow[8] = "Regular";//9:cDefHeaderFontStyle;
											   ////BODY:
						gridRow[9] = "Arial";//10:cDefFontName;
						gridRow[10] = 8d;//11:fDefFontSize;
						gridRow[11] = "Regular";//12:cDefFontStyle;

						objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Rows.Add(gridRow);
					}

					// Test for RD_tblReportLayout:
					tableName = "RD_tblReportLayout";
					// strExpr still holds "ReportID = " + ReportID from the layout-options check
					// above.
					testDetailRows2 = objReports.dsReports.Tables[tableName].Select(strExpr);
					// Only a report with no layout rows at all gets the 24 defaults. A report with
					// some rows is left as is.
					if (testDetailRows2.Length == 0)
					{ // Add a record for them...
						double iLeftInches = 0;
						string strCoShortName = "";
						string strCoLongName = "";

						// Column 10 values: x from 1 to 18 gets (x - 1) * 500, x = 19 gets 0, and
						// x from 20 to 24 gets (x - 2) * 500, so x = 24 gets 11000.
						for (int x = 1; x <= 24; x++)
						{ // This is the number of columns to display:
							switch (x)
							{
								case 1: // Name (Product Name)
									strCoShortName = "Product Name";
									strCoLongName = "Description";
									iLeftInches = 0;
									break;
								case 2: // SKU
									strCoShortName = "Product Sku";
									strCoLongName = "SKU";
									iLeftInches = 500;
									break;
								case 3: // Cost Price
									strCoShortName = "Cost Price";
									strCoLongName = "Avg Cost";
									iLeftInches = 1000;
									break;
								case 4: // MARGIN
									strCoShortName = "Margin";
									strCoLongName = "Margin";
									iLeftInches = 1500;
									break;
								case 5: // Markup (%)
									strCoShortName = "Markup";
									strCoLongName = "Markup";
									iLeftInches = 2000;
									break;
								case 6: // Retail Price
									strCoShortName = "Retail Price";
									strCoLongName = "Retail";
									iLeftInches = 2500;
									break;
								case 7: // Qty overall
									strCoShortName = "Quantity";
									strCoLongName = "Qty";
									iLeftInches = 3000;
									break;
								case 8: // Unit
									strCoShortName = "Unit";
									strCoLongName = "Unit";
									iLeftInches = 3500;
									break;
								case 9: // Total Price
									strCoShortName = "Total Price";
									strCoLongName = "Total";
									iLeftInches = 4000;
									break;
								case 10: // Job
									strCoShortName = "Job";
									strCoLongName = "Job";
									iLeftInches = 4500;
									break;
								case 11: // Category
									strCoShortName = "Category";
									strCoLongName = "Category";
									iLeftInches = 5000;
									break;
								case 12:	// Project Name
									strCoShortName = "Project Name";
									strCoLongName = "Import Source";
									iLeftInches = 5500;
									break;
								case 13: // Construction Phase (CPhase)
									strCoShortName = "CPhase";
									strCoLongName = "CPhase";
									iLeftInches = 6000;
									break;
								case 14: // Note
									strCoShortName = "Note";
									strCoLongName = "Note";
									iLeftInches = 6500;
									break;
								case 15: //ManufacturerSku
									strCoShortName = "MfgSku";
									strCoLongName = "MfgSku";
									iLeftInches = 7000;
									break;
								case 16: // Usage
									strCoShortName = "Usage";
									strCoLongName = "Usage";
									iLeftInches = 7500;
									break;
								case 17: //Discount
									strCoShortName = "Discount";
									strCoLongName = "Discount";
									iLeftInches = 8000;
									break;
								case 18: // Manufacturer
									strCoShortName = "Mfg";
									strCoLongName = "Mfg";
									iLeftInches = 8500;
									break;
								case 19: // Comment
									strCoShortName = "CommentYN";
									strCoLongName = "CommentYN";
									iLeftInches = 0;
									break;
								case 20: // Replacement Cost
									strCoShortName = "ReplacementCost";
									strCoLongName = "Replace Cost";
									iLeftInches = 9000;
									break;
								case 21: // Market Cost
									strCoShortName = "MarketCost";
									strCoLongName = "Market Cost";
									iLeftInches = 9500;
									break;
								case 22: // Price/List Price
									strCoShortName = "ListPrice";
									strCoLongName = "List Price";
									iLeftInches = 10000;
									break;
								case 23: //Weight
									strCoShortName = "Weight";
									strCoLongName = "Weight";
									iLeftInches = 10500;
									break;
								case 24: // Total Cost
									strCoShortName = "ExtCost";
									strCoLongName = "Ext Cost";
									iLeftInches = 11000;
									break;
							}

							gridRow = objReports.dsReports.Tables[tableName].NewRow();

							//1:reportID;
							//2:cString;
							//3:bShowYN;
							//4:iAlignment;
							//5:cHeader;
							//6:cTotalType;
							//7:fWidthTw;
							//8:fMinHeightTw;
							//9:fMinWidthTw;
							//10:bKeepTogetherYN;
							//11:cSpecHeaderName;

							gridRow[0] = ReportID; //1:reportID;
							gridRow[1] = strCoShortName; //2:cString;
							gridRow[2] = false; //3:bShowYN;
							gridRow[3] = strCoLongName; //4:iAlignment;
							gridRow[4] = 0; //5:cHeader;
							gridRow[5] = "Left"; //6:cTotalType;
							gridRow[6] = 1000; //7:fWidthTw;
							gridRow[7] = 250; //8:fMinHeightTw;
							gridRow[8] = 50; //9:fMinWidthTw;
							gridRow[9] = false; //10:bKeepTogetherYN;
							gridRow[10] = iLeftInches;  //11:cSpecHeaderName;

							objReports.dsReports.Tables[tableName].Rows.Add(gridRow);
						}
					}
				}
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:TTR", true, true);
			}
		}

		// Group Records Filter: 
		// - The 'blank' records (Project with no name)
		// - Projects with no custom items
		void UpdateGrid_GroupByFilter(int iGroupID)
		{
			// Rebuilds the group filter grid for one grouping ID. For 2, 4, 5 and 6 it lists every
			// group name with that ID unchecked, then checks those saved for currentReportID. Any
			// other ID leaves the grid empty and the box disabled. It reads currentReportID rather
			// than a parameter, so that field must already name the report being shown.
			string cName = "";
			string tableName = "tblGrid_GroupByFilter";
			try
			{
				// Cleared on every call, including for IDs that leave the grid empty.
				objDataSet.Tables[tableName].Clear();
				switch (iGroupID)
				{
					case 2: // For the 'Category':
					case 4://CPhase
					case 5://Mfg
					case 6://Usage
						gBoxGroupByFilter.Enabled = true;

						// Apply Grid Filter:
						strExpr = "GroupID = " + iGroupID;
						DataRow[] foundGroupRows = objReports.dsReports.Tables["tblGroups"].Select(strExpr);
						foreach (DataRow dr in foundGroupRows)
						{
							cName = "";
							cName = dr[1].ToString();

							gridRow = objDataSet.Tables[tableName].NewRow();
							gridRow[0] = cName;
							gridRow[1] = false;

							objDataSet.Tables[tableName].Rows.Add(gridRow);
						}

						// Now Set the Grouping Filter based on user selection:
						strExpr = "ReportID = " + currentReportID;
						foundRows = objReports.dsReports.Tables["tblGroupByFilter"].Select(strExpr);
						foreach (DataRow dr in foundRows)
						{
							cName = "";
							cName = dr[1].ToString();

							// Single quotes are doubled so a name containing an apostrophe stays
							// inside the Select string literal.
							strExpr = "Group = '" + cName.Replace("'", "''") + "'";
							DataRow[] foundFilterRows = objDataSet.Tables[tableName].Select(strExpr);
							// A saved filter name that no longer matches any group of this ID is
							// deleted.
							if (foundFilterRows.Length == 0)
							{ // Remove the filtered records:
								dr.Delete();
							}
							else
							{
								foreach (DataRow dr2 in foundFilterRows)
								{ // Mark the filtered records:
									dr2[1] = true;
								}
							}
						}
						// AcceptChanges makes the deletions above final in the DataSet. Deleted
						// rows are removed rather than kept in the Deleted state, so a later
						// DataAdapter update does not send them.
						objReports.dsReports.Tables["tblGroupByFilter"].AcceptChanges();
						break;

					case 0:
					default:
						gBoxGroupByFilter.Enabled = false;
						break;
				}

				// Restores the grid's current row after rebinding, even though the row count may
				// have changed.
				int curRow = c1GridGroupByFilter.Row;
				c1GridGroupByFilter.Rebind(true);
				c1GridGroupByFilter.Row = curRow;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Report Designer:UGrid_GBF", true, true);
			}
		}
	}
}
