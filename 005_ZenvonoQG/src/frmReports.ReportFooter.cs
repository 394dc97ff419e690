/*
 * Builds the footer section of the customer report from the layout and detail option rows stored
 * for one ReportID. It reads font settings and show/hide flags first, then adds fields to the
 * footer in a fixed top-to-bottom order: cost summary, building specifications, wood assignments,
 * estimator notes, the weight/discount/tax/total block, images, extra text and signature blocks. A
 * running vertical position (currentTop, and fieldtop inside the totals block) carries each
 * section's end into the next one. The form-level fields strExpr, foundRows, colTop, colLeft,
 * colWidth, colHeight, colLabel, colText and currentField serve as shared scratch state for every
 * field added. Errors are shown through classMisc.displayMessage, and the cursor is reset in
 * finally.
 */
namespace Zenvono.QG
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.IO;
	using System.Data;
	using System.Data.SqlClient;
	
	using System.Linq;
	using System.Xml.Serialization;
	using System.Security.Cryptography;
	using System.Security.Cryptography.X509Certificates;
	
	
	public partial class frmReports : System.Windows.Forms.Form
	{
		/// <summary>
		/// ReportID selects the option rows; pageWidth is the right edge used to align the totals
		/// column, whose value fields end exactly at pageWidth. All positions are offsets from the
		/// top and left of the footer section.
		/// </summary>
		private void createReportFooterLayout (int ReportID, double pageWidth)
		{
			// All show flags start false and image stacking starts true. A report with no matching
			// option rows therefore gets no optional sections, although the subtotal and discount
			// rows further down still appear whenever a discount exists.
			bool boolShowCustSig = false;
			bool boolShowEstSig = false;
			bool boolStackImages = true;
			bool boolShowEstimatorNotes = false;
			bool boolShowLPakNotes = false;
			bool boolShowTaxes = false;
			bool boolShowExtraText = false;
			bool boolShowCostSummary = false;
			bool boolShowDToolsSummary = false;
			bool boolShowImages = false;
			bool boolUseExtFile = false;
			bool boolShowTotal = false;
			bool boolShowWeight = false;
			bool boolShowTotalCost = false;
			double reportTotal = 0.0;
			double currentTop = 0.0;
			double fieldtop = 0.0;
			// This default is always replaced by the font-size mapping below, before any field is
			// added.
			double rowHeight = 300;
			// These font values stay in force when no layout option row matches ReportID.
			double rp_fontsize = 8;
			string rp_fontName = "System";
			string rpt_attachmentsNote = "";
			
			try 
			{
				// The wait cursor is restored in the finally block, so it is reset even when an
				// exception is caught.
				this.Cursor = Cursors.WaitCursor;
				
				// get the report layout options
				strExpr = "ReportID = " + ReportID;
				// The filter is an ordinary DataTable.Select expression on ReportID. If several
				// rows match, each loop pass overwrites the values, so the last matching row wins.
				foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				foreach (DataRow dr in foundRows)
				{
					// Columns are read by position, so the column order of the option table
					// matters. Convert.ToBoolean on a string accepts only "True" or "False" in any
					// letter case and throws a FormatException for anything else, which the catch
					// below reports.
					boolStackImages = System.Convert.ToBoolean(dr[1].ToString());
					rp_fontName = dr[9].ToString();
					// The unboxing cast succeeds only when the column holds a double. Any other
					// numeric type throws an InvalidCastException.
					rp_fontsize = (double) dr[10];
				}

				// Maps the font size to a row height: 14 or larger gives 325, exactly 12 gives
				// 250, and every other size gives 200. For example, 13 gives 200 and the default
				// size of 8 also gives 200. Every section below spaces its rows with this value.
				if (rp_fontsize >= 14)
				{
					rowHeight = 325;
				} 
				else 
				{
					if (rp_fontsize == 12) 
					{
						rowHeight = 250;
					} 
					else 
					{
						rowHeight = 200;
					}
				}

				strExpr = "ReportID = " + ReportID;
				// The detail options are read by column position. As above, the last matching row
				// wins.
				foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
				foreach (DataRow dr in foundRows)
				{
					boolShowEstimatorNotes = System.Convert.ToBoolean(dr[3].ToString());
					boolShowTaxes = System.Convert.ToBoolean(dr[4].ToString());
					boolShowExtraText = System.Convert.ToBoolean(dr[5].ToString());
					System.Convert.ToBoolean(dr[6].ToString());
					boolShowLPakNotes = System.Convert.ToBoolean(dr[17].ToString());
					boolShowCostSummary = System.Convert.ToBoolean(dr[20].ToString());
					boolShowDToolsSummary = System.Convert.ToBoolean(dr[23].ToString());
					boolShowImages = System.Convert.ToBoolean(dr[24].ToString());
					// This holds a file path, not text. It names the extra-text file that is
					// opened near the end of the method, unless the external-file flag replaces
					// it.
					rpt_attachmentsNote = dr[25].ToString();
					boolShowCustSig = System.Convert.ToBoolean(dr[26].ToString());
					boolShowEstSig = System.Convert.ToBoolean(dr[27].ToString());
					boolUseExtFile = System.Convert.ToBoolean(dr[31].ToString());
					boolShowTotal = System.Convert.ToBoolean(dr[33].ToString());
					boolShowWeight = System.Convert.ToBoolean(dr[35].ToString());
					boolShowTotalCost = System.Convert.ToBoolean(dr[40].ToString());
				}

				// Fields are added to the existing footer section of rptCustomerReports. Nothing
				// here removes fields that are already present, so the caller controls whether the
				// section starts out empty.
				C1.C1Report.Section footer = rptCustomerReports.Sections[C1.C1Report.SectionTypeEnum.Footer];
				
				// The section starts at zero height. With CanGrow set, it can expand to hold the
				// fields placed below.
				footer.Height = 0;
				footer.BackColor = Color.FromArgb(255, 255, 255);
				footer.Visible = true;
				footer.CanGrow = true;
				footer.CanShrink = true;
				footer.KeepTogether = false;

				// The undiscounted subtotal serves as the retail figure in the cost summary and as
				// the base for the subtotal, before-tax and total lines. Discounts are subtracted
				// from it separately.
				reportTotal = CalculateSubTotal_NoDiscount();

				// retail, cost, profit, markup and margin
				if (boolShowCostSummary)
				{
					// Profit is retail minus cost extension, rounded to two places. For example,
					// 1250.456 − 800.10 = 450.356, which becomes 450.36. Markup and margin come
					// from the same quote method; the boolean argument selects margin (true) or
					// markup (false).
					double reportCostTotal = 0;
					double reportMarkup = 0;
					double reportMargin = 0;
					double reportProfit = 0;
					reportCostTotal = objQuote.calculateCostExtension();
					reportMarkup = objQuote.calculateTotalMarginMarkup(reportCostTotal, reportTotal, false);
					reportMargin = objQuote.calculateTotalMarginMarkup(reportCostTotal, reportTotal, true);
					reportProfit = reportTotal - reportCostTotal;
					reportProfit = System.Math.Round(reportProfit, 2);

					// The cost summary starts a fixed 500 below the footer top, because nothing
					// has been placed yet. Labels sit at left 0 and values at left 1025, each 1000
					// wide, leaving a gap of 25 between them.
					fieldtop = 500;
					colTop = fieldtop;
					colWidth = 1000;
					colLeft = 0;
					colLabel = "lblTotalRetail";
					colText = "Retail:";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = true;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
					colTop = fieldtop;
					colWidth = 1000;
					colLeft = 1025;
					colLabel = "lblTotalRetailValue";
					// The value is first turned into a price string, and the field is then also
					// given the Currency format.
					colText = FormatPriceString(reportTotal.ToString());
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Format = "Currency";
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;

					// Each summary row sits one rowHeight below the previous one.
					fieldtop += rowHeight;
					colTop = fieldtop;
					colWidth = 1000;
					colLeft = 0;
					colLabel = "lblCostExt";
					colText = "Cost Ext:";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = true;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
					colTop = fieldtop;
					colWidth = 1000;
					colLeft = 1025;
					colLabel = "lblCostExtValue";
					colText = FormatPriceString(reportCostTotal.ToString());
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Format = "Currency";
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;

					fieldtop += rowHeight;
					colTop = fieldtop;
					colWidth = 1000;
					colLeft = 0;
					colLabel = "lblTotalProfit";
					colText = "Total Profit:";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = true;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
					colTop = fieldtop;
					colWidth = 1000;
					colLeft = 1025;
					colLabel = "lblTotal ProfitValue";
					colText = FormatPriceString(reportProfit.ToString());
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Format = "Currency";
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;

					// Two rowHeights leave a blank row between the money lines and the percentage
					// lines. With rowHeight 200, the rows fall at 500, 700, 900, then 1300 and
					// 1500.
					fieldtop = fieldtop + rowHeight + rowHeight;
					colTop = fieldtop;
					colWidth = 1000;
					colLeft = 0;
					colLabel = "lblCostExt";
					colText = "Markup Avg:";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = true;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
					colTop = fieldtop;
					colWidth = 1000;
					colLeft = 1025;
					colLabel = "lblMarkupValue";
					// Markup and margin are shown as plain text with a percent sign and have no
					// Currency format.
					colText = reportMarkup.ToString() + " %";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;

					fieldtop += rowHeight;
					colTop = fieldtop;
					colWidth = 1000;
					colLeft = 0;
					colLabel = "lblMargin";
					colText = "Margin Avg:";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = true;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
					colTop = fieldtop;
					colWidth = 1000;
					colLeft = 1025;
					colLabel = "lblMarginValue";
					colText = reportMargin.ToString() + " %";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;

					// currentTop becomes the bottom of the margin row; in the example above that
					// is 1700. When the cost summary is off, currentTop stays at 0.
					currentTop = colTop + rowHeight;
				}

				// Display DTools Summary
				double dtoolsTop = currentTop + 250;
				// When the section is off, dtoolsEnd is not used, and currentTop keeps its
				// previous value rather than gaining the 250 gap.
				double dtoolsEnd = dtoolsTop;
				if (boolShowDToolsSummary) 
				{
					colTop = dtoolsTop;
					// The grey title bar spans the whole layout width.
					colWidth = rptCustomerReports.Layout.Width;
					colLeft = 0;
					colLabel = "txtDToolsSummaryTitle";
					colText = "Building Specifications";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = true;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.BackColor = Color.FromArgb(192, 192, 192);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

					// The section is laid out in two columns. rowTop tracks the left column
					// (rowColumn 1) and dualTop tracks the right column (rowColumn 2). dualNewRow
					// stays true until the first right-column heading is placed.
					bool firstRow = true;
					bool dualNewRow = true;
					double rowTop = dtoolsTop;
					double dualTop = dtoolsTop;
					// OpenFile_DToolsSummary is called before tblDToolsSummary is read, so the
					// rows below come after that call.
					this.OpenFile_DToolsSummary();
					foreach (DataRow duDr in objQuote.dsQuote.Tables["tblDToolsSummary"].Rows)
					{
						bool fieldAdded = true;
						bool isHeading = false;
						int rowColumn = 1;
						string duLabel = "";
						string duDetail = "";
						// Columns by position: 0 is the label, 1 the detail, 2 the heading flag, 3
						// the added flag and 4 the column number. The column-number cast needs a
						// boxed int.
						duLabel = duDr[0].ToString();
						duDetail = duDr[1].ToString();
						isHeading = System.Convert.ToBoolean(duDr[2].ToString());
						fieldAdded = System.Convert.ToBoolean(duDr[3].ToString());
						rowColumn = (int) duDr[4];

						// The first row moves both column positions below the title by rowHeight +
						// 50. With rowHeight 200 and a start of 250, both begin at 500.
						if (firstRow)
						{
							rowTop = rowTop + rowHeight + 50;
							dualTop = rowTop;
						}

						// A left-column row after the first moves rowTop down one row, but only
						// when fieldAdded is true. Rows with fieldAdded false take no vertical
						// space.
						if (rowColumn == 1 && !firstRow) // this is a first column string so move it down
						{
							if (fieldAdded)
							{
								rowTop += rowHeight;
							}
						}

						// Once a right-column heading has been placed, every later row with
						// fieldAdded true moves dualTop down one row, whatever its column.
						if (!dualNewRow)
						{
							if (fieldAdded)
							{
								dualTop += rowHeight;
							}
						}

						// A heading is drawn whatever fieldAdded holds. Its position advances only
						// through the fieldAdded checks above.
						if (isHeading)
						{
							// Right-column items start at left 5500, left-column items at 0.
							// Headings are 4000 wide.
							if (rowColumn == 2) // determine the left column
							{
								colLeft = 5500;
								colTop = dualTop;
								dualNewRow = false;
							} 
							else 
							{
								colLeft = 0;
								colTop = rowTop;
							}

							colWidth = 4000;
							colText = duLabel;
							// The field name is the same as its text, so two items with equal text
							// produce fields with the same name.
							colLabel = colText;
							currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
							currentField.Font.Name = rp_fontName;
							currentField.Font.Size = (float) rp_fontsize;
							currentField.ForeColor = Color.FromArgb(0, 0, 0);
							currentField.BackColor = Color.FromArgb(192, 192, 192);
							currentField.Font.Bold = false;
							currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
							currentField.WordWrap = false;
						} 
						else if (fieldAdded) 
						{
							// A detail line joins the label and the detail with one space and uses
							// a width of 5000 on a white background.
							colText = duLabel + " " + duDetail;

							if (rowColumn == 2) // determine the left column
							{
								colLeft = 5500;
								colTop = dualTop;
							}
							else 
							{
								colLeft = 0;
								colTop = rowTop;
							}

							colWidth = 5000;
							colLabel = colText;
							currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
							currentField.Font.Name = rp_fontName;
							currentField.Font.Size = (float) rp_fontsize;
							currentField.ForeColor = Color.FromArgb(0, 0, 0);
							currentField.BackColor = Color.FromArgb(255, 255, 255);
							currentField.Font.Bold = false;
							currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
							currentField.WordWrap = false;
						}

						firstRow = false;
					}

					// The section ends at whichever column reaches lower down the footer, so the
					// next section clears both columns.
					if (dualTop > rowTop)
					{
						dtoolsEnd = dualTop;
					}
					else 
					{
						dtoolsEnd = rowTop;
					}
					
					currentTop = dtoolsEnd;
				}
				
				// Display Project Wood on summary report
				double woodStart = currentTop + 250;
				double woodEnd = woodStart;
				
				if (boolShowLPakNotes) 
				{
					// al collects the job-name values of the projects included in the report.
					// Contains compares with object Equals, so a value must match both in type and
					// in value.
					ArrayList al = new ArrayList();
					// The section is drawn only when the LPak detail table has at least one row;
					// otherwise woodEnd stays equal to woodStart.
					if (objQuote.dsQuote.Tables["tblLPakDetails"].Rows.Count > 0) 
					{
						colTop = woodStart;
						colLeft = 0;
						colWidth = rptCustomerReports.Layout.Width;
						colLabel = "txtLPakNotes";
						colText = "Wood Assignments";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.Font.Bold = true;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.BackColor = Color.FromArgb(192, 192, 192);
						currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

						// Only the wood of the projects included in the report is shown. A wood row
						// carries its project's job name (column 11), as the order lines do.
						foreach (DataRow prjDr in objReports.dsReports.Tables["tblReportProjects"].Rows)
						{
							// Column 1 of a report project row is its include flag and column 2
							// its job name.
							bool includeProject = System.Convert.ToBoolean(prjDr[1].ToString());
							if (includeProject) 
							{
								al.Add(prjDr[2]);
							}
						}

						// Determine Wood RecordRows Column Display
						// Column 1 or Column 2
						strExpr = "RecordType = 'WOOD'";
						foundRows = objQuote.dsQuote.Tables["tblLPakDetails"].Select(strExpr);
						// Roughly the first half of the included WOOD rows go to column 1 and the
						// rest to column 2. Integer division gives column 1 the smaller half. For
						// example, 5 rows give woodRow 2: rows 1–2 go left and rows 3–5 go right. A
						// single row gives woodRow 0, so it lands in the right column.
						int woodRow = foundRows.Count(r => al.Contains(r[11])) / 2;
						// woodCol is a 1-based count of the included WOOD rows seen so far.
						int woodCol = 1;

						// This first pass runs in table order and stores the chosen column (1 or
						// 2) in column 13 of each included WOOD row. It changes the quote dataset
						// itself. With woodRow 2, the first two such rows get 1 and the rest get
						// 2.
						foreach (DataRow woodDr in objQuote.dsQuote.Tables["tblLPakDetails"].Rows)
						{
							string rt = "";
							rt = woodDr[2].ToString();
							// This test compares the record type without regard to letter case.
							// Rows from projects that are not included are skipped and keep their
							// existing column value.
							if (rt.ToUpper() == "WOOD" && al.Contains(woodDr[11]))
							{
								if (woodCol > woodRow)
								{
									woodDr[13] = 2;
								} 
								else 
								{
									woodDr[13] = 1;
								}
								// The checked addition makes an overflow throw instead of wrapping
								// around.
								woodCol = checked(woodCol + 1);
							}
						}

						bool boolWoodFirstRow = true;
						bool boolWoodNewRow = true;
						// The column headers sit rowHeight + 75 below the title bar.
						double woodTop = woodStart + rowHeight + 75;
						double woodDualTop = woodTop;

						// display titles
						colTop = woodTop;
						// The Area and Wood Type headers are drawn twice: at 0 and 2550 for the
						// left column, and at 6000 and 8550 for the right column.
						colLeft = 0;
						colWidth = 2500;
						colLabel = "Area";
						colText = "Area";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Font.Bold = false;
						currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
						currentField.WordWrap = false;
						colTop = woodTop;
						colLeft = 6000;
						colWidth = 2500;
						colLabel = "Area";
						colText = "Area";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Font.Bold = false;
						currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
						currentField.WordWrap = false;
						colTop = woodTop;
						colLeft = 2550;
						colWidth = 2500;
						colLabel = "Wood Type";
						colText = "Wood Type";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Font.Bold = false;
						currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
						currentField.WordWrap = false;
						colTop = woodTop;
						colLeft = 8550;
						colWidth = 2500;
						colLabel = "Wood Type";
						colText = "Wood Type";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Font.Bold = false;
						currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
						currentField.WordWrap = false;

						// A full-width rule, 20 high, is drawn 10 below the headers to separate
						// them from the rows.
						colTop = woodTop + rowHeight + 10;
						colLeft = 0;
						colWidth = rptCustomerReports.Layout.Width;
						colLabel = "FldLine4";
						colText = "";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
						currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
						currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
						currentField.BorderColor = Color.FromArgb(0, 0, 0);

						strExpr = "RecordType = 'WOOD'";
						strSort = "ProjectName Asc";
						// The drawing pass uses only the included WOOD rows, sorted by ProjectName
						// ascending. Each row's column comes from the value stored in column 13 by
						// the first pass.
						foundRows = objQuote.dsQuote.Tables["tblLPakDetails"].Select(strExpr, strSort).Where(r => al.Contains(r[11])).ToArray();
						
						foreach (DataRow woodDr in foundRows)
						{
							int woodColumn = 1;
							woodColumn = System.Convert.ToInt32(woodDr[13]);

							// The first row moves both column positions down by rowHeight + 50,
							// placing it below the rule.
							if (boolWoodFirstRow)
							{
								woodTop = woodTop + rowHeight + 50;
								woodDualTop = woodTop;
							}
							// Each later row in the left column starts a new line.
							if (woodColumn == 1 && !boolWoodFirstRow) // move Col1 to next row if not first row
							{
								woodTop += rowHeight;
							}
							// After the first right-column row has been drawn, every later row, in
							// either column, moves woodDualTop down. Example with rowHeight 200
							// and three rows split left, right, right: rows are drawn at A, A and
							// A + 200, and the section ends at A + 200.
							if (!boolWoodNewRow) // track if need to increment WoodDualTop
							{
								woodDualTop += rowHeight;
							}
							// Two passes draw each row's two cells: W = 1 draws the Area text from
							// column 3, and W = 2 draws the wood type from column 4.
							for (int W = 1; W < 3; W = checked(W + 1))
							{
								switch (W)
								{
									case 1:
										colText = woodDr[3].ToString();
										colWidth = 2500;
										if (woodColumn == 2) // determine the left column
										{
											colLeft = 6000;
										} 
										else 
										{
											colLeft = 0;
										}
										break;
									case 2:
										colText = woodDr[4].ToString();
										colWidth = 2500;
										if (woodColumn == 2) // determine the left column
										{
											colLeft = 8550;
										} 
										else 
										{
											colLeft = 2550;
										}
										break;
								}
								
								// Right-column cells use woodDualTop and mark that a right-column
								// row has been drawn; left-column cells use woodTop.
								if (woodColumn == 2)
								{
									colTop = woodDualTop;
									boolWoodNewRow = false;
								} 
								else 
								{
									colTop = woodTop;
								}

								colLabel = colText;
								currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
								currentField.Font.Name = rp_fontName;
								currentField.Font.Size = (float) rp_fontsize;
								currentField.ForeColor = Color.FromArgb(0, 0, 0);
								currentField.Font.Bold = false;
								currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
								currentField.WordWrap = false;
							}

							boolWoodFirstRow = false;
						}

						// As in the specifications section, the end is the lower of the two column
						// positions.
						if (woodDualTop > woodTop)
						{
							woodEnd = woodDualTop;
						}
						else 
						{
							woodEnd = woodTop;
						}
					}
				}
				// This assignment sits outside the wood section, so currentTop gains the 250 gap
				// even when the section is off or has no rows.
				currentTop = woodEnd;
				
				// Display QuoteNotes on Report
				double notesTop = currentTop + 250;
				double notesEnd = notesTop;
				if (boolShowEstimatorNotes)
				{
					string rpt_summaryNotes = objQuote.QuoteEstimatorNotes;
					
					// The header and text are added only when the quote has non-empty notes;
					// otherwise notesEnd stays equal to notesTop.
					if (!string.IsNullOrEmpty(rpt_summaryNotes)) 
					{
						colTop = notesTop;
						colWidth = rptCustomerReports.Layout.Width;
						colLeft = 0;
						colLabel = "lblNotes";
						colText = "Estimator Notes";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.Font.Bold = true;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.BackColor = Color.FromArgb(192, 192, 192);
						currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;
						// The notes text sits one row below its grey header and may grow to fit
						// its content.
						colTop = notesTop + rowHeight;
						colWidth = rptCustomerReports.Layout.Width;
						colLeft = 0;
						colLabel = "txtNotes";
						colText = rpt_summaryNotes;
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.CanGrow = true;
						currentField.CanShrink = true;
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.Font.Bold = false;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;
						// The end position uses the Height the text field has right after it is
						// added, not the height it may grow to when the report is rendered.
						notesEnd = notesTop + rowHeight + currentField.Height;
					}
				}
				// currentTop gains the 250 gap even when no notes were drawn.
				currentTop = notesEnd;
				
				// The totals block starts 250 below the current position.
				fieldtop = currentTop + 250;
				// The rule line and its one-row offset appear only when weight, taxes or total are
				// shown. The discount rows below do not depend on any of these flags.
				if (boolShowWeight || boolShowTaxes || boolShowTotal) 
				{
					// display a line above the section
					colTop = fieldtop;
					colWidth = rptCustomerReports.Layout.Width;
					colLeft = 0;
					colLabel = "FldLine1";
					colText = "";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
					currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
					currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
					currentField.BorderColor = Color.FromArgb(0, 0, 0);
					currentField.KeepTogether = true;
					
					fieldtop += rowHeight;
				}

				if (boolShowWeight)
				{
					// Total weight
					double totalWeight = objQuote.CalculateTotalWeight();
					colTop = fieldtop;
					colWidth = 1500;
					// The weight label sits at pageWidth − 6500 and its value at pageWidth − 5000,
					// left of the totals columns. For example, pageWidth 11000 places them at 4500
					// and 6000. fieldtop is not advanced, so weight shares a line with the first
					// totals row.
					colLeft = pageWidth - colWidth - 2000 - 1500 - 1500;
					colLabel = "lblWeight";
					colText = "Total Weight";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = true;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
					currentField.KeepTogether = true;
					colTop = fieldtop;
					colWidth = 1500;
					colLeft = pageWidth - colWidth - 2000 - 1500;
					colLabel = "txtWeight";
					colText = totalWeight.ToString();
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					// With Calculated set, the report treats the text as an expression, so the
					// number string is output as its value.
					currentField.Calculated = true;
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.CenterBottom;
					currentField.KeepTogether = true;
				}
				
				double taxRate1 = 0;
				double taxRate2 = 0;
				double taxRate3 = 0;
				double totalPrice = 0;
				// The discount is the difference between the two subtotals. For example, 1000
				// without discounts and 900 with discounts gives a discount of 100. A difference
				// of zero or less shows no subtotal or discount rows.
				double subTotalNoDiscount = CalculateSubTotal_NoDiscount();
				double subTotalWithDiscounts = CalculateSubTotal_WithDiscounts();
				double discount = subTotalNoDiscount - subTotalWithDiscounts;

				// The subtotal is placed at fieldtop and the discount one row below it, but
				// fieldtop itself is not advanced here. The tax branch or the check after it
				// accounts for these rows.
				if (discount > 0)
				{
					colTop = fieldtop;
					colWidth = 2000;
					// Totals labels are 2000 wide at pageWidth − 3500; values are 1500 wide at
					// pageWidth − 1500, so each value ends at pageWidth.
					colLeft = pageWidth - colWidth - 1500;
					colLabel = "lblsubTotal";
					colText = "subTotal";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
					currentField.KeepTogether = true;
					colTop = fieldtop;
					colWidth = 1500;
					colLeft = pageWidth - colWidth;
					colLabel = "txtsubTotal";
					colText = reportTotal.ToString();
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Format = "Currency";
					currentField.Calculated = true;
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
					currentField.KeepTogether = true;

					colTop = fieldtop + rowHeight;
					colWidth = 2000;
					colLeft = pageWidth - colWidth - 1500;
					colLabel = "lblDiscount";
					colText = "Discount";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = true;
					currentField.Font.Italic = true;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.BackColor = Color.FromArgb(192, 192, 192);
					currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
					currentField.KeepTogether = true;
					colTop = fieldtop + rowHeight;
					colWidth = 1500;
					colLeft = pageWidth - colWidth;
					colLabel = "txtDiscount";
					colText = discount.ToString();
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Format = "Currency";
					currentField.Calculated = true;
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = true;
					currentField.Font.Italic = true;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.BackColor = Color.FromArgb(192, 192, 192);
					currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
					currentField.KeepTogether = true;
				}

				if (boolShowTaxes) 
				{
					// filteredReportRecords is called before any CalculateTax call in this branch.
					filteredReportRecords();
					if (discount > 0) 
					{
						// Skips past the subtotal and discount rows so that the before-tax line
						// sits below them.
						fieldtop += rowHeight * 2;
					}
					colTop = fieldtop;
					colWidth = 2000;
					colLeft = pageWidth - colWidth - 1500;
					colLabel = "lblTotalBeforeTax";
					colText = "Total Before Taxes";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
					currentField.KeepTogether = true;
					// The before-tax amount is the undiscounted total minus the discount, for
					// example 1000 − 100 = 900.
					double TotalbTax = reportTotal - discount;
					colTop = fieldtop;
					colWidth = 1500;
					colLeft = pageWidth - colWidth;
					colLabel = "txtTotalBeforeTax";
					colText = TotalbTax.ToString();
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Format = "Currency";
					currentField.Calculated = true;
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
					currentField.KeepTogether = true;

					// Each checked tax adds one row with its name from the form's text box and its
					// amount from CalculateTax. An unchecked tax keeps its amount at 0, so it adds
					// nothing to the total.
					if (checkApplyTax1.Checked) 
					{
						fieldtop += rowHeight;
						colTop = fieldtop;
						colWidth = 2000;
						colLeft = pageWidth - colWidth - 1500;
						colLabel = "lblTaxName1";
						colText = txtBoxTax1Name.Text;
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.Font.Bold = false;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						currentField.KeepTogether = true;
						colTop = fieldtop;
						colWidth = 1500;
						colLeft = pageWidth - colWidth;
						colLabel = "txtTaxRate1";
						taxRate1 = CalculateTax(1);
						colText = taxRate1.ToString();
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Format = "Currency";
						currentField.Calculated = true;
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.Font.Bold = false;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						currentField.KeepTogether = true;
					}
					if (checkApplyTax2.Checked) 
					{
						fieldtop += rowHeight;
						colTop = fieldtop;
						colWidth = 2000;
						colLeft = pageWidth - colWidth - 1500;
						colLabel = "lblTaxName2";
						colText = txtBoxTax2Name.Text;
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.Font.Bold = false;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						currentField.KeepTogether = true;
						colTop = fieldtop;
						colWidth = 1500;
						colLeft = pageWidth - colWidth;
						colLabel = "txtTaxRate2";
						taxRate2 = CalculateTax(2);
						colText = taxRate2.ToString();
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Format = "Currency";
						currentField.Calculated = true;
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.Font.Bold = false;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						currentField.KeepTogether = true;
					}
					if (checkApplyTax3.Checked) 
					{
						fieldtop += rowHeight;
						colTop = fieldtop;
						colWidth = 2000;
						colLeft = pageWidth - colWidth - 1500;
						colLabel = "lblTaxName3";
						colText = txtBoxTax3Name.Text;
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.Font.Bold = false;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						currentField.KeepTogether = true;
						colTop = fieldtop;
						colWidth = 1500;
						colLeft = pageWidth - colWidth;
						colLabel = "txtTaxRate3";
						taxRate3 = CalculateTax(3);
						colText = taxRate3.ToString();
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Format = "Currency";
						currentField.Calculated = true;
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.Font.Bold = false;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						currentField.KeepTogether = true;
					}
				}

				// Without the tax rows, fieldtop moves only to the discount row. The total below
				// then adds another rowHeight + 25, so it clears that row.
				if (!boolShowTaxes && discount > 0) 
				{
					fieldtop += rowHeight;
				}

				if (boolShowTotal) 
				{
					// The total sits rowHeight + 25 below the last totals row. Example with
					// rowHeight 200, taxes on and one tax: before-tax at F, tax at F + 200, total
					// at F + 425.
					fieldtop = fieldtop + rowHeight + 25;
					colTop = fieldtop;
					colWidth = 2000;
					colLeft = pageWidth - colWidth - 1500;
					colLabel = "lblTotal";
					colText = "Total Price";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = true;
					// The total line is white bold text on a grey background.
					currentField.ForeColor = Color.FromArgb(255, 255, 255);
					currentField.BackColor = Color.FromArgb(128, 128, 128);
					currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
					currentField.KeepTogether = true;
					double priceAfterDiscount = reportTotal - discount;
					colTop = fieldtop;
					colWidth = 1500;
					colLeft = pageWidth - colWidth;
					colLabel = "txtTotal";
					// The total is the discounted subtotal plus any tax amounts, for example 900 +
					// 45 + 0 + 0 = 945. When taxes are hidden, all three tax amounts are still 0,
					// so the total equals the discounted subtotal.
					totalPrice = priceAfterDiscount + taxRate1 + taxRate2 + taxRate3;
					colText = totalPrice.ToString();
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Format = "Currency";
					currentField.Calculated = true;
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = true;
					currentField.ForeColor = Color.FromArgb(255, 255, 255);
					currentField.BackColor = Color.FromArgb(128, 128, 128);
					currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
					currentField.KeepTogether = true;
					// When taxes are not shown, a note row goes one row below the total, 2000 wide
					// and ending at pageWidth.
					if (!boolShowTaxes) 
					{
						fieldtop = fieldtop + rowHeight + 25;
						colTop = fieldtop;
						colWidth = 2000;
						colLeft = pageWidth - colWidth;
						colLabel = "lblTaxMsg";
						colText = "Taxs EXTRA !";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = rp_fontName;
						currentField.Font.Size = (float) rp_fontsize;
						currentField.Font.Bold = true;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.CenterBottom;
						currentField.KeepTogether = true;
					}
				}

				// The total cost comes from tblReportWithRecords in objDataSet and sits a further
				// rowHeight + 25 below.
				if (boolShowTotalCost) 
				{
					fieldtop = fieldtop + rowHeight + 25;
					colTop = fieldtop;
					colWidth = 2000;
					colLeft = pageWidth - colWidth - 1500;
					colLabel = "lblTotal";
					colText = "Total Cost";
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = true;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
					colTop = fieldtop;
					colWidth = 1500;
					colLeft = pageWidth - colWidth;
					colLabel = "txtTotalCost";
					double totalCost = CalculateCostTotal(objDataSet.Tables["tblReportWithRecords"]);
					colText = totalCost.ToString();
					currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
					currentField.Format = "Currency";
					currentField.Calculated = true;
					currentField.Font.Name = rp_fontName;
					currentField.Font.Size = (float) rp_fontsize;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
				}
				
				// currentTop becomes the top of the last totals row that was placed, not its
				// bottom.
				currentTop = fieldtop;
				
				// quote images
				bool imageAdded = false;
				if (boolShowImages) 
				{
					double imageHeight = 0;
					double imageWidth = 0;
					double image1Top = currentTop;
					double image2Top = 0;

					// Stacked images are a fixed 6400 high, with the second placed 100 below the
					// first. Otherwise the height comes from setMaxHeight and image 2 gets the
					// same top as image 1. Both images start at left 0.
					if (boolStackImages)
					{
						imageHeight = 6400;
						imageWidth = setMaxWidth(ReportID);
						image2Top = image1Top + imageHeight + 100;
					} 
					else 
					{
						imageHeight = setMaxHeight(ReportID);
						imageWidth = setMaxWidth(ReportID);
						image2Top = image1Top;
					}

					// An unsaved quote only produces a message box; the method goes on to check
					// the image files.
					if (string.IsNullOrEmpty(objQuote.QuoteFileName)) 
					{
						msg = "Report option to display Images has been set, however\nQuote must be Saved in order to include Images !";
						MessageBox.Show(msg, "Generate Report", MessageBoxButtons.OK);
					}
					// Each image is added only when its file exists in the Images folder under the
					// data path. A field for image 1 forces a page break before it.
					if (File.Exists(m_strPath_Data + "Images\\" + objQuote.strImage1)) 
					{
						colTop = image1Top;
						colWidth = imageWidth;
						colHeight = imageHeight;
						colLeft = 0;
						colLabel = "Image1";
						colText = "";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
						currentField.Picture = m_strPath_Data + "Images\\" + objQuote.strImage1;
						currentField.CanGrow = false;
						currentField.CanShrink = false;
						currentField.PictureAlign = C1.C1Report.PictureAlignEnum.LeftTop;
						currentField.PictureScale = C1.C1Report.PictureScaleEnum.Scale;
						currentField.ForcePageBreak = C1.C1Report.ForcePageBreakEnum.Before;
						imageAdded = true;
					} 
					if (File.Exists(m_strPath_Data + "Images\\" + objQuote.strImage2)) 
					{
						colTop = image2Top;
						colWidth = imageWidth;
						colHeight = imageHeight;
						colLeft = 0;
						colLabel = "Image2";
						colText = "";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
						currentField.Picture = m_strPath_Data + "Images\\" + objQuote.strImage2;
						currentField.CanGrow = false;
						currentField.CanShrink = false;
						currentField.PictureAlign = C1.C1Report.PictureAlignEnum.LeftTop;
						currentField.PictureScale = C1.C1Report.PictureScaleEnum.Scale;
						imageAdded = true;
					} 
					
					// When at least one image was added, the position advances by setMaxHeight,
					// whichever layout was used. When images are on but neither file exists,
					// currentTop does not change.
					if (imageAdded) 
					{ 
						currentTop += setMaxHeight(ReportID);
					} 
				} 
				else 
				{
					// With images turned off, the next section starts 500 below the totals.
					currentTop = currentTop + 500;
				}
				
				// extra text from file
				double extraTop = currentTop;
				if (boolShowExtraText) 
				{
					// The external-file flag replaces the configured path with ReportExtFile.txt
					// in the data folder.
					if (boolUseExtFile)
					{
						rpt_attachmentsNote = m_strPath_Data + "ReportExtFile.txt";
					}
					// The text is added only when the path is non-empty and the file exists.
					if (!string.IsNullOrEmpty(rpt_attachmentsNote) && File.Exists(rpt_attachmentsNote)) 
					{
						colTop = extraTop;
						colLeft = 0;
						colWidth = setMaxWidth(ReportID);
						colLabel = "ExtraText";
						colText = classMisc.openFileTEXT(rpt_attachmentsNote);
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
						currentField.WordWrap = true;
						currentField.CanShrink = true;
						currentField.CanGrow = true;
						// The field is marked as RTF only when the path ends in ".rtf". The match
						// is case-sensitive, so ".RTF" is treated as plain text.
						if (rpt_attachmentsNote.EndsWith(".rtf"))
						{
							currentField.RTF = true;
						}
						// When an image was placed, the extra text starts on a new page.
						if (imageAdded)
						{
							currentField.ForcePageBreak = C1.C1Report.ForcePageBreakEnum.Before;
						}
					}
					// The position advances by the Height of currentField, which is the most
					// recently added field.
					currentTop = extraTop + currentField.Height;
				} 
				
				// let's go for the signature
				double sigTop = currentTop;
				// Signature rows are spaced rowHeight + sigSpace apart, and each answer line is
				// drawn one rowHeight below its label. With rowHeight 200 the step is 400: name at
				// sigTop, signature label at +800 with its line at +1000, then Name at +1200,
				// Title at +1600 and Date at +2000.
				double sigSpace = 200;
				if (boolShowCustSig || boolShowEstSig) 
				{
					bool custSigShown = false;
					// The customer block uses labels at left 0 and lines at 1500. Its first field
					// forces a page break, so the signatures start on a new page. It uses a fixed
					// System 8 font rather than the report font.
					if (boolShowCustSig) 
					{
						// Customer Name Block
						colTop = sigTop;
						colLeft = 0;
						colWidth = 1500;
						colLabel = "txtCustName1";
						colText = "Customer:";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = "System";
						currentField.Font.Size = 8f;
						currentField.Font.Bold = true;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						currentField.ForcePageBreak = C1.C1Report.ForcePageBreakEnum.Before;
						custSigShown = true;
						
						string rt = "";
						rt = objQuote.QuoteSoldToCompanyName;
						// If the sold-to company name is empty, the customer's first and last
						// names are used, joined with a space.
						if (rt.Length == 0) 
						{
							rt = objQuote.QuoteSoldToFirstName + " " + objQuote.QuoteSoldToLastName;
						}
						
						colTop = sigTop;
						colLeft = 1525;
						colWidth = 3000;
						colLabel = "txtCustName1";
						colText = rt;
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = "System";
						currentField.Font.Size = 8f;
						currentField.Font.Bold = false;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;

						colTop = sigTop + (rowHeight + sigSpace) * 2;
						colLeft = 0;
						colWidth = 1500;
						colLabel = "txtCustSignature";
						colText = "Customer Signature:";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = "System";
						currentField.Font.Size = 8f;
						currentField.Font.Bold = true;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						colTop = sigTop + (rowHeight + sigSpace) * 2 + rowHeight;
						colLeft = 1500;
						colWidth = 3500;
						colLabel = "LineCustSignature";
						colText = "";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
						currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
						currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
						currentField.BorderColor = Color.FromArgb(0, 0, 0);
						
						colTop = sigTop + (rowHeight + sigSpace) * 3;
						colLeft = 0;
						colWidth = 1500;
						colLabel = "txtCustName";
						colText = "Customer Name:";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = "System";
						currentField.Font.Size = 8f;
						currentField.Font.Bold = true;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						colTop = sigTop + (rowHeight + sigSpace) * 3 + rowHeight;
						colLeft = 1500;
						colWidth = 3500;
						colLabel = "LineCustName";
						colText = "";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
						currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
						currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
						currentField.BorderColor = Color.FromArgb(0, 0, 0);
						
						colTop = sigTop + (rowHeight + sigSpace) * 4;
						colLeft = 0;
						colWidth = 1500;
						colLabel = "txtCusttitle";
						colText = "Title:";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = "System";
						currentField.Font.Size = 8f;
						currentField.Font.Bold = true;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						colTop = sigTop + (rowHeight + sigSpace) * 4 + rowHeight;
						colLeft = 1500;
						colWidth = 3500;
						colLabel = "LineCustTitle";
						colText = "";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
						currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
						currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
						currentField.BorderColor = Color.FromArgb(0, 0, 0);
						
						colTop = sigTop + (rowHeight + sigSpace) * 5;
						colLeft = 0;
						colWidth = 1500;
						colLabel = "txtCustDate";
						colText = "Date:";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = "System";
						currentField.Font.Size = 8f;
						currentField.Font.Bold = true;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						colTop = sigTop + (rowHeight + sigSpace) * 5 + rowHeight;
						colLeft = 1500;
						colWidth = 3500;
						colLabel = "LineCustDate";
						colText = "";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
						currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
						currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
						currentField.BorderColor = Color.FromArgb(0, 0, 0);
					} 
					// The estimator block mirrors the customer block at left 5500, with lines at
					// 7000, and shows objData.CompanyName as the name.
					if (boolShowEstSig) 
					{
						colTop = sigTop;
						colLeft = 5500;
						colWidth = 1500;
						colLabel = "txtEstName1";
						colText = "Estimator:";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = "System";
						currentField.Font.Size = 8f;
						currentField.Font.Bold = true;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						// The page break goes on this block only when the customer block was not
						// drawn, so exactly one page break precedes the signatures.
						if (!custSigShown) 
						{
							currentField.ForcePageBreak = C1.C1Report.ForcePageBreakEnum.Before;
						}
						String uName = "";
						uName = objData.CompanyName;
						colTop = sigTop;
						colLeft = 7025;
						colWidth = 3000;
						colLabel = "txtestName1";
						colText = uName;
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = "System";
						currentField.Font.Size = 8f;
						currentField.Font.Bold = false;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;

						colTop = sigTop + (rowHeight + sigSpace) * 2;
						colLeft = 5500;
						colWidth = 1500;
						colLabel = "txtEstSignature";
						colText = "Estimator Signature:";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = "System";
						currentField.Font.Size = 8f;
						currentField.Font.Bold = true;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						colTop = sigTop + (rowHeight + sigSpace) * 2 + rowHeight;
						colLeft = 7000;
						colWidth = 3500;
						colLabel = "LineEstSignature";
						colText = "";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
						currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
						currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
						currentField.BorderColor = Color.FromArgb(0, 0, 0);
						
						colTop = sigTop + (rowHeight + sigSpace) * 3;
						colLeft = 5500;
						colWidth = 1500;
						colLabel = "txtEstName";
						colText = "Estimator Name:";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = "System";
						currentField.Font.Size = 8f;
						currentField.Font.Bold = true;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						colTop = sigTop + (rowHeight + sigSpace) * 3 + rowHeight;
						colLeft = 7000;
						colWidth = 3500;
						colLabel = "LineEstName";
						colText = "";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
						currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
						currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
						currentField.BorderColor = Color.FromArgb(0, 0, 0);
						
						colTop = sigTop + (rowHeight + sigSpace) * 4;
						colLeft = 5500;
						colWidth = 1500;
						colLabel = "txtEstTitle";
						colText = "Title:";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = "System";
						currentField.Font.Size = 8f;
						currentField.Font.Bold = true;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						colTop = sigTop + (rowHeight + sigSpace) * 4 + rowHeight;
						colLeft = 7000;
						colWidth = 3500;
						colLabel = "LineEstTitle";
						colText = "";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
						currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
						currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
						currentField.BorderColor = Color.FromArgb(0, 0, 0);
						
						colTop = sigTop + (rowHeight + sigSpace) * 5;
						colLeft = 5500;
						colWidth = 1500;
						colLabel = "txtEstDate";
						colText = "Date:";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, rowHeight);
						currentField.Font.Name = "System";
						currentField.Font.Size = 8f;
						currentField.Font.Bold = true;
						currentField.ForeColor = Color.FromArgb(0, 0, 0);
						currentField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
						colTop = sigTop + (rowHeight + sigSpace) * 5 + rowHeight;
						colLeft = 7000;
						colWidth = 3500;
						colLabel = "LineEstDate";
						colText = "";
						currentField = footer.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
						currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
						currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
						currentField.BorderColor = Color.FromArgb(0, 0, 0);
					}
				}
			} 
			catch (Exception ex)
			{
				// Any exception stops the remaining layout, and the fields already added stay in
				// the footer.
				classMisc.displayMessage(ex.Message, "Reports:Rpt F", true, true);
			} 
			finally 
			{
				// The default cursor is restored whether the layout completed or failed.
				this.Cursor = Cursors.Default;
			}
		}
	}
}
