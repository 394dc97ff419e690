/*
 * Fills the report form's filter grids, tax controls and the record table a report is built from,
 * all from the quote's tblOrder and the report definition tables in dsReports. populateGrids
 * builds one checked row per distinct project, category (Status), CPhase, usage and manufacturer,
 * and relies on sorted selects so that equal values sit together. SetTaxOptionControls picks each
 * of three tax rates by its method string and sets the apply-tax checkboxes from the report's
 * detail options. populateReport takes a no-columns path or a columns path, depending on whether
 * any layout column is included. The columns path filters order lines, can combine and group them,
 * marks each line's DisplayYN, and then calls populateReport_AddRecordsToReport. All of these
 * methods share the form-level fields strExpr, strSort, foundRows and gridRow, which each step
 * overwrites, so their values only hold right after they are set.
 */
using System;
using System.Data;//dataset
using System.IO;//file stream
using System.Diagnostics; //for process
using System.Drawing.Printing; //for less common printer features
using System.Windows.Forms;
using System.Collections.Generic;
using C1.C1Report;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
	public partial class frmReports : System.Windows.Forms.Form
	{
		/// <summary>
		/// Empties the display grid and rebuilds the five filter grids from tblOrder. Each pass
		/// selects the rows with a non-empty key, sorted ascending, and adds a grid row only when
		/// the key differs from the last one kept in strCheck, so distinctness depends on the sort
		/// putting equal values side by side. Every new grid row starts checked (column 1 true). If
		/// a step throws, the catch shows the message and the grids not reached keep their old rows
		/// and binding.
		/// </summary>
		private void populateGrids() 
		{

			// Holds the last key added to the current grid. It is reset to empty before each pass,
			// and because the selects exclude empty keys, the first real value always differs from
			// it.
			string strCheck = "";

			try 
			{
				//GRID to DISPLAY THE REPORT
				objDataSet.Tables["tblGrid_Display"].Clear();
				c1GridDisplay.SetDataBinding(objDataSet, objDataSet.Tables["tblGrid_Display"].TableName, true);

				//GRID for PROJECT NAMES
				objReports.dsReports.Tables["tblReportProjects"].Rows.Clear();
				// Column 0 is read as the project while the filter and sort use ProjectName by
				// name; the two must be the same column or the side-by-side dedup fails.
				strExpr = "ProjectName <> ''";
				strSort = "ProjectName Asc";
				foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr, strSort);

				String strProject;
				String strJobName;
				foreach (DataRow foundRow in foundRows) 
				{
					strProject = foundRow[0].ToString();
					strJobName = foundRow[14].ToString();
					if (strJobName.Length == 0) 
					{
						// A project with an empty job name shows "NA". The job name comes from the
						// first row of each project in sort order, and later rows of that project
						// are skipped even if their job names differ.
						strJobName = "NA";
					}
					// Example: sorted projects A, A, B give two grid rows, A and B.
					if (strCheck != strProject) 
					{
						gridRow = objReports.dsReports.Tables["tblReportProjects"].NewRow();
						gridRow[0] = strProject;
						gridRow[1] = true;
						gridRow[2] = strJobName;
						objReports.dsReports.Tables["tblReportProjects"].Rows.Add(gridRow);
						strCheck = strProject;
					}
				}
				c1GridReportProjects.SetDataBinding(objReports.dsReports, objReports.dsReports.Tables["tblReportProjects"].TableName, true);

				//GRID for CATEGORIES
				objReports.dsReports.Tables["tblReportCategories"].Rows.Clear();
				strCheck = "";
				strExpr = "Status <> ''";
				strSort = "Status Asc";
				foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr, strSort);
				String strStatus;
				bool bCategoryCommentYN;
				foreach (DataRow foundRow in foundRows) 
				{
					strStatus = foundRow[10].ToString();
					// Column 22 is the comment flag, parsed from its text. It must read "True" or
					// "False" in any case; an empty or other value throws FormatException and ends
					// the method in the catch. Comment lines are left out of this grid and the
					// three after it, but not out of the project grid.
					bCategoryCommentYN = System.Convert.ToBoolean((foundRow[22]).ToString());
					if (bCategoryCommentYN == false) 
					{
						// Skipped comment rows don't update strCheck, so Status values X, X
						// (comment), X still give a single X row.
						if (strCheck != strStatus) 
						{
							gridRow = objReports.dsReports.Tables["tblReportCategories"].NewRow();
							gridRow[0] = strStatus;
							gridRow[1] = true;
							objReports.dsReports.Tables["tblReportCategories"].Rows.Add(gridRow);
							strCheck = strStatus;
						}
					}
				}
				c1GridCategories.SetDataBinding(objReports.dsReports, objReports.dsReports.Tables["tblReportCategories"].TableName, true);

				//GRID for C PHASE
				objReports.dsReports.Tables["tblReportCPhase"].Rows.Clear();
				strCheck = "";
				strExpr = "CPhase <> ''";
				strSort = "CPhase Asc";
				foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr, strSort);
				String strCPhase;
				bool bCPhaseCommentYN;
				foreach (DataRow foundRow in foundRows) 
				{
					// Column 21 holds the CPhase value that the select filters and sorts by name.
					strCPhase = foundRow[21].ToString();
					bCPhaseCommentYN = System.Convert.ToBoolean((foundRow[22]).ToString());
					if (bCPhaseCommentYN == false) 
					{
						if (strCheck != strCPhase) 
						{
							gridRow = objReports.dsReports.Tables["tblReportCPhase"].NewRow();
							gridRow[0] = strCPhase;
							gridRow[1] = true;
							objReports.dsReports.Tables["tblReportCPhase"].Rows.Add(gridRow);
							strCheck = strCPhase;
						}
					}
				}
				c1GridCPhase.SetDataBinding(objReports.dsReports, objReports.dsReports.Tables["tblReportCPhase"].TableName, true);

				//GRID for USAGE
				objReports.dsReports.Tables["tblReportUsage"].Rows.Clear();
				strCheck = "";
				strExpr = "Usage <> ''";
				strSort = "Usage Asc";
				foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr, strSort);
				String strUsage;
				bool bUsageCommentYN;
				foreach (DataRow foundRow in foundRows) 
				{
					// Column 48 holds the Usage value that the select filters and sorts by name.
					strUsage = foundRow[48].ToString();
					bUsageCommentYN = System.Convert.ToBoolean((foundRow[22]).ToString());
					if (bUsageCommentYN == false) 
					{
						if (strCheck != strUsage) 
						{
							gridRow = objReports.dsReports.Tables["tblReportUsage"].NewRow();
							gridRow[0] = strUsage;
							gridRow[1] = true;
							objReports.dsReports.Tables["tblReportUsage"].Rows.Add(gridRow);
							strCheck = strUsage;
						}
					}
				}
				c1GridUsage.SetDataBinding(objReports.dsReports, objReports.dsReports.Tables["tblReportUsage"].TableName, true);

				//GRID for MFG
				objReports.dsReports.Tables["tblReportMfg"].Rows.Clear();
				strCheck = "";
				strExpr = "MfgID <> ''";
				strSort = "MfgID Asc";
				foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr, strSort);
				String strMfg;
				bool bMfgCommentYN;
				foreach (DataRow foundRow in foundRows) 
				{
					// Column 30 holds the MfgID value that the select filters and sorts by name.
					strMfg = foundRow[30].ToString();
					bMfgCommentYN = System.Convert.ToBoolean((foundRow[22]).ToString());
					if (bMfgCommentYN == false) 
					{
						if (strCheck != strMfg) 
						{
							gridRow = objReports.dsReports.Tables["tblReportMfg"].NewRow();
							gridRow[0] = strMfg;
							gridRow[1] = true;
							objReports.dsReports.Tables["tblReportMfg"].Rows.Add(gridRow);
							strCheck = strMfg;
						}
					}
				}
				c1GridMfg.SetDataBinding(objReports.dsReports, objReports.dsReports.Tables["tblReportMfg"].TableName, true);
			}
            catch (Exception ex)
            {
                // The tag "Reports:PG" in the message identifies which routine failed.
                classMisc.displayMessage(ex.Message, "Reports:PG", true, true);
            }
		}

		/// <summary>
		/// Shows the three tax names and rates and sets the apply checkboxes. Each rate is chosen
		/// by its method string: "use State List" calls objQuote.GetTaxRate(true), "use County
		/// List" calls GetTaxRate(false), and anything else uses that tax's stored rate. Writing a
		/// rate to a NumericUpDown throws ArgumentOutOfRangeException when the value lies outside
		/// the control's Minimum to Maximum range; the catch then leaves the later controls unset.
		/// </summary>
		private void SetTaxOptionControls() 
		{
			// Starts as true, so a report with no detail-options row applies taxes.
			bool bApplyTaxes = true;
			double dTaxRate = 0;

			string strCalcTax = "";

			try 
			{

				txtBoxTax1Name.Text = objData.Tax1Name;
				txtBoxTax2Name.Text = objData.Tax2Name;
				txtBoxTax3Name.Text = objData.Tax3Name;

				//TAX1 RATE
				strCalcTax = objData.strTax1Method;
				switch (strCalcTax) 
				{
					// Example: a Tax1 method of "use State List" puts GetTaxRate(true) in the Tax1
					// box instead of Tax1Rate.
					case "use Tax1 Rate":
						dTaxRate = objData.Tax1Rate;
						break;
					case "use State List":
						dTaxRate = objQuote.GetTaxRate(true);
						break;
					case "use County List":
						dTaxRate = objQuote.GetTaxRate(false);
						break;
					default:
						dTaxRate = objData.Tax1Rate;
						break;
				}
				numericUpDownTax1Rate.Value = (decimal)dTaxRate;

				//TAX2 RATE
				dTaxRate = 0;
				strCalcTax = objData.strTax2Method;
				switch (strCalcTax) 
				{
					// In this switch the "use Tax1 Rate" case reads Tax2Rate, which is the same
					// value the default branch gives.
					case "use Tax1 Rate":
						dTaxRate = objData.Tax2Rate;
						break;
					case "use State List":
						dTaxRate = objQuote.GetTaxRate(true);
						break;
					case "use County List":
						dTaxRate = objQuote.GetTaxRate(false);
						break;
					default:
						dTaxRate = objData.Tax2Rate;
						break;
				}
				numericUpDownTax2Rate.Value = (decimal)dTaxRate;

				//TAX3 RATE
				dTaxRate = 0;
				strCalcTax = objData.strTax3Method;
				switch (strCalcTax) 
				{
					// In this switch the "use Tax1 Rate" case reads Tax3Rate, which is the same
					// value the default branch gives.
					case "use Tax1 Rate":
						dTaxRate = objData.Tax3Rate;
						break;
					case "use State List":
						dTaxRate = objQuote.GetTaxRate(true);
						break;
					case "use County List":
						dTaxRate = objQuote.GetTaxRate(false);
						break;
					default:
						dTaxRate = objData.Tax3Rate;
						break;
				}
				numericUpDownTax3Rate.Value = (decimal)dTaxRate;

				// m_iReportID is an int, so the expression needs no quoting. Column 4 of the last
				// matching detail-options row decides, and its text must parse as a boolean.
				strExpr = "ReportID = " + m_iReportID;
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach (DataRow foundRow in foundRows) 
				{
					bApplyTaxes = System.Convert.ToBoolean(foundRow[4].ToString());
				}

				//SET THE CHECKBOXES
				if (bApplyTaxes) 
				{
					txtTaxLabel2.Visible = false;
					// With taxes applied, a tax is checked only when it has a name. For example, a
					// Tax1Name of "GST" with an empty Tax2Name checks box 1 and clears box 2.
					if (String.IsNullOrEmpty(objData.Tax1Name))
					{
						checkApplyTax1.Checked = false;
					}
					else
					{
						checkApplyTax1.Checked = true;
					}

					if (String.IsNullOrEmpty(objData.Tax2Name))
					{
						checkApplyTax2.Checked = false;
					}
					else
					{
						checkApplyTax2.Checked = true;
					}

					if (String.IsNullOrEmpty(objData.Tax3Name))
					{
						checkApplyTax3.Checked = false;
					}
					else
					{
						checkApplyTax3.Checked = true;
					}
				}
				else 
				{
					// When the report does not apply taxes, txtTaxLabel2 is shown and all three
					// boxes are cleared, whatever the names are.
					txtTaxLabel2.Visible = true;

					checkApplyTax1.Checked = false;
					checkApplyTax2.Checked = false;
					checkApplyTax3.Checked = false;
				}

			}
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:STOC", true, true);
            }
		}

		/// <summary>
		/// Only the count of included layout rows matters here; the Seq sort does not change which
		/// path runs. Zero included columns goes to populateReport_NoColumns, any other count goes
		/// to populateReport_UsingColumns, and both get the same arguments.
		/// </summary>
		private void populateReport(int ReportID, double pageWidth) 
		{

			try 
			{

				strExpr = "ReportID = " + ReportID + " AND IncludeYN = True";	//DO NOT INCLUDE AN UNCHECKED COLUMN
				strSort = "Seq Asc";
				foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr, strSort);
                if (foundRows.Length == 0)
                {
                    populateReport_NoColumns(ReportID, pageWidth);
                }
                else
                {
                    populateReport_UsingColumns(ReportID, pageWidth);
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Reports:PoP R", true, true);
            }
		}
		
		/// <summary>
		/// Fills tblReportWithRecords and then calls populateReport_AddRecordsToReport. Grid-order
		/// mode copies all enabled tblOrder lines in UniqueID order. Otherwise the records are
		/// filtered by report kind, optionally combined by sku and name, then sorted or grouped and
		/// comment-filtered. When m_CompleteReportGenerationYN is set, each line's DisplayYN is
		/// then decided from tblProducts. The finally block restores the cursor and disposes the
		/// working tables, even after an exception has been shown.
		/// </summary>
		private void populateReport_UsingColumns(int ReportID, double pageWidth) 
		{

			// Stays empty unless No Grouping is chosen; when it is empty, the later Select keeps
			// dtYesRecords' own order.
			string strSortOrder = "";
			DataRow row = null;
			DataTable tblOrderData = null;
			DataTable dtYesRecords = null;
			DataRow[] _addRows = null;

			try 
            {
                // Set before any work; the finally block restores the default cursor on both
                // success and failure.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                if (checkSortGridOrder.Checked)
                {
                    // In grid-order mode tblOrderData is never built, so the comment filter and
                    // the product lookup below do not run; DisplayYN comes only from the rule in
                    // the loop.
                    objDataSet.Tables["tblReportWithRecords"].Rows.Clear();
                    strExpr = "DisabledYN = False";
                    strSort = "UniqueID ASC";
                    foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr, strSort);

                    foreach (DataRow foundRow2 in foundRows)
                    {
                        objDataSet.Tables["tblReportWithRecords"].ImportRow(foundRow2);
                    }
                    bool bCommentRecord;
                    string strCommentType;
                    foreach (DataRow foundRow2 in objDataSet.Tables["tblReportWithRecords"].Rows)
                    {
                        bCommentRecord = System.Convert.ToBoolean((foundRow2[22]).ToString());
                        strCommentType = (foundRow2[52]).ToString();
                        // Only comment lines whose comment type (column 52) is "GroupHeader" are
                        // hidden; every other line, comment or not, is shown.
                        if (bCommentRecord && (strCommentType == "GroupHeader"))
                        {
                            foundRow2["DisplayYN"] = false;
                        }
                        else
                        {
                            foundRow2["DisplayYN"] = true;
                        }
                    }
                }
                else
                {
                    // Clone copies tblOrder's columns but no rows. The copy loop below fills it,
                    // so it needs at least 67 columns.
                    tblOrderData = objQuote.dsQuote.Tables["tblOrder"].Clone();
                    string strGroup = cboGroupsPrimary.Text;
                    bool bGroupedByOrder = false;
                    string strReport = "";

                    strExpr = "ReportID = " + ReportID;
                    foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                    foreach (DataRow foundRow in foundRows)
                    {
                        // Column 39 of the last matching detail-options row is read with a direct
                        // cast, so the cell must hold a bool; DBNull throws InvalidCastException
                        // into the catch.
                        bGroupedByOrder = (bool)foundRow[39];
                    }

                    strExpr = "ReportID = " + ReportID;
                    foundRows = objReports.dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);
                    foreach (DataRow foundRow in foundRows)
                    {
                        // The report name is column 1 of the last matching RD_GRID_tblReport row.
                        // It stays empty when no row matches, which sends the code to the general
                        // filters below.
                        strReport = (String)foundRow[1];
                    }

                    // In grouped-by-order mode the category grid is disabled and the report name,
                    // compared in upper case, picks the record filter. The result goes straight
                    // into tblReportWithRecords with every line shown, and tblOrderData stays the
                    // empty clone.
                    if (bGroupedByOrder)
                    {
                        c1GridCategories.Enabled = false;
                        if (strReport.ToUpper() == "CABINET DOORS")
                        {
                            dtYesRecords = FilterRecords_2020CabinetDoors();
                        }
                        else
                        {
                            dtYesRecords = FilterRecords_2020Cabinets();
                        }

                        objDataSet.Tables["tblReportWithRecords"].Clear();
                        foreach (DataRow foundRow in dtYesRecords.Rows)
                        {
                            objDataSet.Tables["tblReportWithRecords"].ImportRow(foundRow);
                        }

                        foreach (DataRow foundRow in objDataSet.Tables["tblReportWithRecords"].Rows)
                        {
                            foundRow["DisplayYN"] = true;
                        }

                    }
                    else
                    {
                        c1GridCategories.Enabled = true;
                        // For the product cost report, every usage grid row is checked and the
                        // category grid is disabled, both after the kit-parts filter has run.
                        if (strReport.ToUpper() == "PRODUCT COST REPORT")
                        {
                            dtYesRecords = FilterRecords_GroupBy2020KitParts();
                            foreach (DataRow foundRow in objReports.dsReports.Tables["tblReportUsage"].Rows)
                            {
                                foundRow[1] = true;
                            }
                            c1GridCategories.Enabled = false;
                        }
                        else
                        {
                            dtYesRecords = filteredReportRecords();
                            c1GridCategories.Enabled = true;
                        }
                        // For each row not yet marked SameSkuYN, finds every row with the same
                        // formatted sku and name, plus the same value in the primary group column
                        // when a group is chosen. Quotes in the group value are doubled to fit
                        // DataTable expression syntax.
                        if (checkCombine.Checked)
                        {
                            double dQtySum = 0;
                            foreach (DataRow row3 in dtYesRecords.Rows)
                            {
                                String strProductSku = row3[1].ToString();
                                String strProductName = row3[2].ToString();
                                strProductSku = classMisc.format_string(strProductSku, 3);
                                strProductName = classMisc.format_string(strProductName, 3);


                                // SameSkuYN is parsed from text, so every row the filter returns
                                // must hold "True" or "False" there.
                                bool rowIsADuplicate = System.Convert.ToBoolean(row3["SameSkuYN"].ToString());


                                if (!rowIsADuplicate)
                                {
                                    switch (strGroup)
                                    {
                                        case ("Category"):
                                            strExpr = "ProductSku = '" + strProductSku + "' AND ProductName = '" + strProductName + "' AND Status = '" + row3[10].ToString().Replace("'", "''") + "'";
                                            break;
                                        case ("CPhase"):
                                            strExpr = "ProductSku = '" + strProductSku + "' AND ProductName = '" + strProductName + "' AND CPhase = '" + row3[21].ToString().Replace("'", "''") + "'";
                                            break;
                                        case ("Manufacturer"):
                                            strExpr = "ProductSku = '" + strProductSku + "' AND ProductName = '" + strProductName + "' AND MfgID = '" + row3[30].ToString().Replace("'", "''") + "'";
                                            break;
                                        case ("Project"):
                                            strExpr = "ProductSku = '" + strProductSku + "' AND ProductName = '" + strProductName + "' AND ProjectName = '" + row3[0].ToString().Replace("'", "''") + "'";
                                            break;
                                        case ("Usage"):
                                            strExpr = "ProductSku = '" + strProductSku + "' AND ProductName = '" + strProductName + "' AND Usage = '" + row3[48].ToString().Replace("'", "''") + "'";
                                            break;
                                        case ("No Grouping"):
                                        default:
                                            strExpr = "ProductSku = '" + strProductSku + "' AND ProductName = '" + strProductName + "'";
                                            break;
                                    }

                                    foundRows = dtYesRecords.Select(strExpr);

                                    // With two or more matches, all of them are marked SameSkuYN
                                    // and their column 61 quantities are summed. Then only row3 is
                                    // unmarked, so it carries the total and the other rows are
                                    // skipped later in this loop and by the copy below. Example:
                                    // quantities 2, 3 and 5 give row3[61] = 10, and a unit price
                                    // (column 6) of 4.5 makes column 9 equal 45. Both columns are
                                    // unboxed as double, so they must hold doubles.
                                    if (foundRows.Length >= 2)
                                    {
                                        dQtySum = 0;
                                        foreach (DataRow foundRow in foundRows)
                                        {
                                            foundRow["SameSkuYN"] = true;
                                            dQtySum = dQtySum + (double)foundRow[61];
                                        }
                                        row3[61] = dQtySum;
                                        row3["SameSkuYN"] = false;

                                        //UPDATE THE TOTAL AMOUNT ALSO
                                        double dUnitPrice = (double)row3[6];
                                        row3[9] = dUnitPrice * dQtySum;

                                        //REWORK THE SHEET DESCRIPTION
                                        bool bDescriptionChange = false;
                                        // For a name containing "Sheets", the text from the first
                                        // foot mark (') is dropped, or from the first inch mark
                                        // (") if there is no foot mark. Then the text from the
                                        // last space before that mark is dropped. Example: "Birch
                                        // Sheets 4' x 8'" becomes "Birch Sheets 4" and then "Birch
                                        // Sheets". If no space comes before the mark, the name is
                                        // left unchanged.
                                        int slot01 = -1;
                                        int slot02 = -1;

                                        // Re-reads the raw name, because the formatted copy above
                                        // was built for the filter expression.
                                        strProductName = row3[2].ToString();
                                        slot01 = strProductName.IndexOf("Sheets");
                                        if (slot01 > -1)
                                        {
                                            int inch1 = -1;
                                            inch1 = strProductName.IndexOf("'");
                                            if (inch1 == -1)
                                            {
                                                int inch2 = -1;
                                                inch2 = strProductName.IndexOf("\"");
                                                if (inch2 > -1)
                                                {
                                                    strProductName = strProductName.Remove(inch2);
                                                    slot02 = strProductName.LastIndexOf(" ");
                                                    if (slot02 > -1)
                                                    {
                                                        strProductName = strProductName.Remove(slot02);
                                                        bDescriptionChange = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                strProductName = strProductName.Remove(inch1);
                                                slot02 = strProductName.LastIndexOf(" ");
                                                if (slot02 > -1)
                                                {
                                                    strProductName = strProductName.Remove(slot02);
                                                    bDescriptionChange = true;
                                                }
                                            }
                                        }
                                        if (bDescriptionChange)
                                        {
                                            row3[2] = strProductName;
                                        }
                                    }


                                }

                            }
                        }
                        // Only No Grouping gets an explicit sort. It sorts by ProductSku, or by
                        // ProductName when the description button is checked, and sorts descending
                        // when the ascending button is not checked, e.g. "ProductName Desc".
                        if (strGroup == "No Grouping")
                        {
                            string strOrder = " Asc";
                            if (radioBtnSortAsc.Checked == false)
                            {
                                strOrder = " Desc";
                            }
                            strSortOrder = "ProductSku" + strOrder;
                            if (radioBtnSortDescription.Checked)
                            {
                                strSortOrder = "ProductName" + strOrder;
                            }
                        }

                        // Lines with an empty project name are dropped here. Rows marked SameSkuYN
                        // by the combine step are skipped, so only one line per combined set
                        // reaches tblOrderData.
                        strExpr = "ProjectName <> ''";
                        if (String.IsNullOrEmpty(strSortOrder))
                        {
                            _addRows = dtYesRecords.Select(strExpr);
                        }
                        else
                        {
                            strSort = strSortOrder;
                            _addRows = dtYesRecords.Select(strExpr, strSort);
                        }
                        foreach (DataRow foundRow in _addRows)
                        {
                            bool rowIsADuplicate = System.Convert.ToBoolean(foundRow["SameSkuYN"].ToString());
                            if (!rowIsADuplicate)
                            {
                                // Copies columns 0 through 66 by position into the clone. Both
                                // tables need at least 67 columns, and no column past 66 is
                                // carried over.
                                row = tblOrderData.NewRow();
                                row[0] = foundRow[0];
                                row[1] = foundRow[1];
                                row[2] = foundRow[2];
                                row[3] = foundRow[3];
                                row[4] = foundRow[4];
                                row[5] = foundRow[5];
                                row[6] = foundRow[6];
                                row[7] = foundRow[7];
                                row[8] = foundRow[8];
                                row[9] = foundRow[9];
                                row[10] = foundRow[10];
                                row[11] = foundRow[11];
                                row[12] = foundRow[12];
                                row[13] = foundRow[13];
                                row[14] = foundRow[14];
                                row[15] = foundRow[15];
                                row[16] = foundRow[16];
                                row[17] = foundRow[17];
                                row[18] = foundRow[18];
                                row[19] = foundRow[19];
                                row[20] = foundRow[20];
                                row[21] = foundRow[21];
                                row[22] = foundRow[22];
                                row[23] = foundRow[23];
                                row[24] = foundRow[24];
                                row[25] = foundRow[25];
                                row[26] = foundRow[26];
                                row[27] = foundRow[27];
                                row[28] = foundRow[28];
                                row[29] = foundRow[29];
                                row[30] = foundRow[30];
                                row[31] = foundRow[31];
                                row[32] = foundRow[32];
                                row[33] = foundRow[33];
                                row[34] = foundRow[34];
                                row[35] = foundRow[35];
                                row[36] = foundRow[36];
                                row[37] = foundRow[37];
                                row[38] = foundRow[38];
                                row[39] = foundRow[39];
                                row[40] = foundRow[40];
                                row[41] = foundRow[41];
                                row[42] = foundRow[42];
                                row[43] = foundRow[43];
                                row[44] = foundRow[44];
                                row[45] = foundRow[45];
                                row[46] = foundRow[46];
                                row[47] = foundRow[47];
                                row[48] = foundRow[48];
                                row[49] = foundRow[49];
                                row[50] = foundRow[50];
                                row[51] = foundRow[51];
                                row[52] = foundRow[52];
                                row[53] = foundRow[53];
                                row[54] = foundRow[54];
                                row[55] = foundRow[55];
                                row[56] = foundRow[56];
                                row[57] = foundRow[57];
                                row[58] = foundRow[58];
                                row[59] = foundRow[59];
                                row[60] = foundRow[60];
                                row[61] = foundRow[61];
                                row[62] = foundRow[62];
                                row[63] = foundRow[63];
                                row[64] = foundRow[64];
                                row[65] = foundRow[65];
                                row[66] = foundRow[66];
                                tblOrderData.Rows.Add(row);
                            }
                        }

                        if (strGroup != "No Grouping")
                        {
                            // With a group chosen, the table that groupReportRecords returns
                            // replaces tblOrderData for all later steps.
                            tblOrderData = groupReportRecords(tblOrderData);
                        }
                    }
				
                    // Runs in both non-grid-order paths; in grouped-by-order mode tblOrderData is
                    // still the empty clone here.
                    tblOrderData = filterReportCommentRecords(tblOrderData);

                    // show/hide grouped item depending on the complete report generation flag
                    if (m_CompleteReportGenerationYN)
                    {
                        bool bShowWhenProductIdNotFound = false;
                        strExpr = "ReportID = " + ReportID;
                        foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                        foreach (DataRow foundRow in foundRows)
                        {
                            // Column 28 of the last matching detail-options row is used. The flag
                            // stays false when no row matches, so lines with no matching product
                            // stay shown.
                            bShowWhenProductIdNotFound = System.Convert.ToBoolean(foundRow[28].ToString());
                        }
                        // Unless grouped by order, the report table is rebuilt from tblOrderData
                        // here, replacing whatever was imported into it earlier in this method.
                        if (!bGroupedByOrder)
                        {
                            objDataSet.Tables["tblReportWithRecords"].Clear();
                            foreach (DataRow foundRow in tblOrderData.Rows)
                            {
                                objDataSet.Tables["tblReportWithRecords"].ImportRow(foundRow);
                            }
                        }


                        // if the vendor product sku is not found OR found with a display value of YES, then show the ordered item
                        bool bShowItem;
                        bool bCommentRecord;
                        string strSku;
                        foreach (DataRow foundRow in objDataSet.Tables["tblReportWithRecords"].Rows)
                        {
                            bShowItem = true;
                            bCommentRecord = false;
                            strSku = "";
                            strSku = foundRow[1].ToString();
                            bCommentRecord = System.Convert.ToBoolean((foundRow[22]).ToString());
                            // The sku is passed through classMisc.format_string with argument 1
                            // before it goes between quotes, unlike the argument 3 used when
                            // combining.
                            strSku = classMisc.format_string(strSku, 1);
                            // Comment lines are always shown. For other lines, the formatted sku
                            // is looked up in tblProducts, and column 15 of the last matching
                            // product decides. When no product matches, the line is hidden only if
                            // the flag read above is true.
                            if (bCommentRecord == false)
                            {
                                strExpr = "Sku = '" + strSku + "'";
                                foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);

                                if (foundRows.Length > 0)
                                {
                                    foreach (DataRow foundRow2 in foundRows)
                                    {
                                        // When several products share the sku, column 15 of the
                                        // last one wins.
                                        bShowItem = System.Convert.ToBoolean(foundRow2[15].ToString());
                                    }
                                }
                                else
                                {
                                    if (bShowWhenProductIdNotFound)
                                    {
                                        bShowItem = false;
                                    }
                                }
                            }
                            // Example: a non-comment line whose sku matches a product with column
                            // 15 "False" is hidden, while a comment line stays shown.
                            foundRow["DisplayYN"] = bShowItem;
                        }
                    }


                }
                // Runs for every mode once the table is prepared; an exception earlier in the
                // method skips it.
                populateReport_AddRecordsToReport(ReportID, pageWidth, true);
			} 
            catch (Exception ex)
            {
                // The error is written to the program log (ZenvonoAppLog.xml in the data folder) before the message is shown.
                Program.mainForm.EventsAdd(DateTime.Now, ex, Events.clsEvent.TYPE_EVENT_ERROR);
                classMisc.displayMessage(ex.Message, "Reports:PoP1", true, true);
            }	
			finally 
            {
				this.Cursor = Cursors.Default;
				// Disposes the filter result and the working copy. tblReportWithRecords holds rows
				// added by ImportRow, which are its own copies, so disposing these tables does not
				// empty it.
				if (dtYesRecords != null) 
					dtYesRecords.Dispose();

				if (tblOrderData != null) 
					tblOrderData.Dispose();
			}
		}

    }
}
