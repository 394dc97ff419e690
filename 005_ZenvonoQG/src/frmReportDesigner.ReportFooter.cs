/*
 * Lays out the report footer of the designer's customer report as a column of optional blocks
 * filled with sample text, so the designer can preview where real values will print.
 * createReportFooterLayout reads a font from the layout-options table and a row of show/hide flags
 * from the detail-options table. It then appends C1Report fields to the Footer section from top to
 * bottom: cost extension, building specifications, wood assignments, notes, totals, an external
 * text file, and customer and estimator signature blocks. A vertical cursor is passed from block
 * to block (nextTop, then hPos and its successors), so each block starts a fixed gap below the
 * last one drawn. Any exception stops the rest of the layout and is shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using C1.C1Excel;
using C1.C1Report;
using Microsoft.Win32;
using System.IO;
using System.Resources;
using System.Media;
using System.Data.SqlServerCe;
using System.Data.OleDb;


using Zenvono;


namespace Zenvono.QG
{
	/// <summary>
	/// An Application to handle creation and editing of the QuoteGator 
	/// Create Quote Forms.
	/// </summary>
	public partial class frmReportDesigner : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Appends the footer fields for one report layout. ReportID selects the detail-options row
		/// and is passed to setMaxWidth. pageWidth is the right edge that the totals columns are
		/// measured back from, while the grey title bars and the notes use
		/// rptCustomerReports.Layout.Width. The geometry of each field is first staged in colTop,
		/// colLeft, colWidth, colLabel and colText, and then passed to Fields.Add. These are not
		/// locals, so after the method returns they hold the values of the last field added.
		/// </summary>
		private void createReportFooterLayout(int ReportID, double pageWidth)
		
		{
            // Every block flag starts false. If no detail-options row matches ReportID, no field
            // is added, although the footer section properties below are still set.
            bool ShowCustomerBlock = false;
            bool ShowEstimatorBlock = false;
            bool showDTSummary = false;
            bool showTotalWeight = false;
            bool ShowNotes = false;
            bool ShowTaxes = false;
            bool showDefaultExtFile = false;
            bool showGrandTotal = false;
            bool showDisclaimer = false;
            bool showWoodInfo = false;
            bool showTotalCost = false;
            bool showCostExt = false;

            // nextTop is the running vertical cursor, measured from the top of the footer section.
            // Each block that draws moves it down to just past its own rows. A block that is
            // turned off leaves it unchanged.
            double nextTop = 0;
            // The 300 here never reaches a field, because the font-size test below always assigns
            // iLineSpacing on one of its three branches.
            double iLineSpacing = 300;
            // These defaults apply when no layout-options row matches: the System font at size 8.
            // Size 8 falls to the last branch of the spacing rule, which gives a row height of
            // 200.
            double fontSize = 8;
            string fontName = "System";
			
			// Starting empty matters: an empty path makes the external-file block skip silently,
			// with no message shown.
			string strExternalFile = string.Empty;
			
			try
			{
                // This builds a DataTable.Select filter from currentReportID. For an id of 7 the
                // filter text is "ReportID = 7", and it matches rows whose ReportID column equals
                // 7.
                strExpr = "ReportID = " + currentReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
                // Each matching row overwrites fontName and fontSize, so when several rows match,
                // the last one returned by Select wins. When none match, the defaults above stay.
                foreach (DataRow aRow in foundRows)
                {

                    // Column 9 holds the font name and column 10 the size. The cast unboxes the
                    // column value, so the stored value must be a double. Any other boxed type
                    // throws InvalidCastException, which jumps to the catch before the footer
                    // section has been touched.
                    fontName = aRow[9].ToString();
                    fontSize = (double)aRow[10];
                }
                // This maps the font size to a row pitch used for every field height and row step.
                // For example, 14 or 16 gives 325, exactly 12 gives 250, and every other size,
                // such as 8, 10 or 13, gives 200.
                if (fontSize >= 14)
                {
                    iLineSpacing = 325;
                }
                else if (fontSize == 12)
                {
                    iLineSpacing = 250;
                }
                else
                {
                    iLineSpacing = 200;
                }

                // The detail options are filtered on the ReportID argument. As with the font row,
                // the last matching row decides every flag.
                strExpr = "ReportID = " + ReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow aRow in foundRows)
                {

                    // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case
                    // and surrounding white space. A DBNull column becomes an empty string and
                    // throws FormatException, which the catch reports before any footer field
                    // exists. The positional indices tie this code to the column order of
                    // RD_tblReportDetailOptions.
                    ShowNotes = Convert.ToBoolean(aRow[3].ToString());
                    ShowTaxes = Convert.ToBoolean(aRow[4].ToString());
                    showDisclaimer = Convert.ToBoolean(aRow[5].ToString());

                    // Column 17 turns on the wood-assignment block, and column 20 (next) turns on
                    // the cost-extension rows.
                    showWoodInfo = Convert.ToBoolean(aRow[17].ToString());

                    showCostExt = Convert.ToBoolean(aRow[20].ToString());

                    // Column 23 controls the "Building Specifications" title and its wrapped
                    // sample summary.
                    showDTSummary = Convert.ToBoolean(aRow[23].ToString());
                    // Column 25 is kept as the external file path whether or not the disclaimer
                    // option is set. It is replaced further down when the default external file
                    // option is on.
                    strExternalFile = aRow[25].ToString();
                    // Columns 26 and 27 switch the customer and estimator signature columns
                    // independently. Either one alone still forces a page break before the
                    // signature area.
                    ShowCustomerBlock = Convert.ToBoolean(aRow[26].ToString());
                    ShowEstimatorBlock = Convert.ToBoolean(aRow[27].ToString());
                    // This flag is read only inside the disclaimer branch further down. With the
                    // disclaimer off, it has no effect.
                    showDefaultExtFile = Convert.ToBoolean(aRow[31].ToString());
                    // Columns 33 and 35 (next line) each turn on the full-width rule above the
                    // totals, as does the taxes flag. Column 40 (after them) adds a Total Cost row
                    // that does not draw that rule.
                    showGrandTotal = Convert.ToBoolean(aRow[33].ToString());
                    showTotalWeight = Convert.ToBoolean(aRow[35].ToString());
                    showTotalCost = Convert.ToBoolean(aRow[40].ToString());

                }

                // Gets the report's Footer section. Fields are only added here; nothing removes
                // fields already in the section.
                var aSections = rptCustomerReports.Sections[SectionTypeEnum.Footer];
                // The height starts at zero. CanGrow and CanShrink then let the section size
                // itself to the fields placed in it, so no height has to be worked out in this
                // method.
                double nHeight = 0.0;
                aSections.Height = nHeight;
                aSections.BackColor = Color.FromArgb(0xFF, 0xFF, 0xFF);
                aSections.Visible = true;
                aSections.CanGrow = true;
                aSections.CanShrink = true;
                // With KeepTogether off, the section may be split across pages instead of moving
                // to the next page as one piece. This matters once the external file or signature
                // blocks add forced page breaks.
                aSections.KeepTogether = false;

                

 
                // This block adds four label/value rows whose labels sit in a bold, right-aligned
                // column 1500 wide at the left edge. Each row's top is nextTop + 500, and nextTop
                // steps by iLineSpacing between rows. With spacing 200 and nextTop 0, the rows sit
                // at 500, 700, 900 and 1100.
                if (showCostExt)
                {


                    // The 500 offset is used only in this block. It leaves space above the first
                    // cost row.
                    colTop = nextTop + 500;
                    colWidth = 1500;
                    colLeft = 0;
                    colLabel = "lblCostExt";
                    colText = "Cost Extension:";
                    currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                    currentField.Font.Name = fontName;
                    currentField.Font.Size = (float)fontSize;
                    currentField.Font.Bold = true;
                    currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                    currentField.Align = FieldAlignEnum.RightTop;

                    colTop = nextTop + 500;
                    colWidth = 2000;
                    // Values start at 1510, leaving a 10-wide gap after the 1500-wide label
                    // column. Money samples get 2000 width, while the two percentage samples below
                    // get only 500.
                    colLeft = 1510;
                    colLabel = "lblCostExtValue";
                    colText = "$999999.99";
                    currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                    currentField.Font.Name = fontName;
                    currentField.Font.Size = (float)fontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                    currentField.Align = FieldAlignEnum.RightTop;

                    // Moves down one row before the markup pair. The label and its value then
                    // share the same colTop, so they line up horizontally.
                    nextTop = nextTop + iLineSpacing;
                    colTop = nextTop + 500;
                    colWidth = 1500;
                    colLeft = 0;
                    colLabel = "lblCostExt";
                    colText = "Avg Markup:";
                    currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                    currentField.Font.Name = fontName;
                    currentField.Font.Size = (float)fontSize;
                    currentField.Font.Bold = true;
                    currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                    currentField.Align = FieldAlignEnum.RightTop;

                    colTop = nextTop + 500;
                    // The narrower 500 width holds a short percentage sample. Because the field is
                    // right-aligned, the text ends at 2010.
                    colWidth = 500;
                    colLeft = 1510;
                    colLabel = "lblMarkupValue";
                    colText = "25%";
                    currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                    currentField.Font.Name = fontName;
                    currentField.Font.Size = (float)fontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                    currentField.Align = FieldAlignEnum.RightTop;

                    nextTop = nextTop + iLineSpacing;
                    colTop = nextTop + 500;
                    colWidth = 1500;
                    colLeft = 0;
                    colLabel = "lblMargin";
                    colText = "Avg Margin:";
                    currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                    currentField.Font.Name = fontName;
                    currentField.Font.Size = (float)fontSize;
                    currentField.Font.Bold = true;
                    currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                    currentField.Align = FieldAlignEnum.RightTop;

                    colTop = nextTop + 500;
                    colWidth = 500;
                    colLeft = 1510;
                    colLabel = "lblMarginValue";
                    colText = "33%";
                    currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                    currentField.Font.Name = fontName;
                    currentField.Font.Size = (float)fontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                    currentField.Align = FieldAlignEnum.RightTop;

                    // This is the fourth row. The profit label and its money value use the same
                    // 1500 and 2000 column widths as the first row.
                    nextTop = nextTop + iLineSpacing;
                    colTop = nextTop + 500;
                    colWidth = 1500;
                    colLeft = 0;
                    colLabel = "lblTotalProfit";
                    colText = "Total Profit:";
                    currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                    currentField.Font.Name = fontName;
                    currentField.Font.Size = (float)fontSize;
                    currentField.Font.Bold = true;
                    currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                    currentField.Align = FieldAlignEnum.RightTop;


                    colTop = nextTop + 500;
                    colWidth = 2000;
                    colLeft = 1510;
                    colLabel = "lblTotal ProfitValue";
                    colText = "$999999.99";
                    currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                    currentField.Font.Name = fontName;
                    currentField.Font.Size = (float)fontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                    currentField.Align = FieldAlignEnum.RightTop;

                    // colTop already includes the 500 offset, so nextTop ends one row below the
                    // last pair. With spacing 200 this is 1100 + 200 = 1300, not 600 + 200.
                    nextTop = colTop + iLineSpacing;
                }
                // The building-specifications block starts 250 below the cursor. With the cost
                // block off, nextTop is still 0, so it starts at 250.
                double hPos = nextTop + 250;
                {
                    double  hPos1 = hPos;
                    {
                        //Building Specifications
                        if (showDTSummary)
                        {
                            // The title bar spans the full Layout.Width and has a grey background.
                            // It is bold in the font chosen from the layout options.
                            colTop = hPos;
                            colWidth = rptCustomerReports.Layout.Width;
                            colLeft = 0;
                            colLabel = "txtDToolsSummaryTitle";
                            colText = "Building Specifications";
                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                            currentField.Font.Name = fontName;
                            currentField.Font.Size = (float)fontSize;
                            currentField.Font.Bold = true;
                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                            currentField.BackColor = Color.FromArgb(0xC0, 0xC0, 0xC0);
                            currentField.Align = FieldAlignEnum.LeftTop;

                            // The sample body sits one row plus 50 below the title. Its width
                            // comes from setMaxWidth, and WordWrap together with CanGrow and
                            // CanShrink lets longer text wrap onto extra lines when rendered.
                            colText = "DTools Summary text example";
                            colTop = hPos + iLineSpacing + 50;
                            colLeft = 0;
                            colWidth = setMaxWidth(ReportID);
                            colLabel = "txtDToolsSummary";

                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                            currentField.WordWrap = true;
     

                            currentField.CanShrink = true;
                            currentField.CanGrow = true;



                            // Only the title row, the 50 gap and one body row are reserved for
                            // this block. With hPos 250 and spacing 200, nextTop becomes 250 + 400
                            // + 50 = 700, whatever the body later grows to.
                            hPos1 = hPos + iLineSpacing*2 + 50;
                            nextTop = hPos1;
                            

                        }
                        //Wood Assignment details
                            double hPos2 = nextTop + 250;
                        {
                            // hPos2 is nextTop + 250, computed whether or not the summary drew.
                            // With both earlier blocks off it equals 250, the same start the
                            // summary would have used.
                            double hPos3 = hPos2;
                            if (showWoodInfo)
                                {
                                    // The wood block has a grey full-width title like the summary,
                                    // followed by one sample pair. Its label occupies 0 to 1990,
                                    // right-aligned, and its value occupies 2000 to 6000.
                                    colTop = hPos2;
                                    colWidth = rptCustomerReports.Layout.Width;
                                    colLeft = 0;
                                    colLabel = "txtLPakNotes";
                                    colText = "Design Tools Wood Assignments";
                                    currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                    currentField.Font.Name = fontName;
                                    currentField.Font.Size = (float)fontSize;
                                    currentField.Font.Bold = true;
                                    currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                    currentField.BackColor = Color.FromArgb(0xC0, 0xC0, 0xC0);
                                    currentField.Align = FieldAlignEnum.LeftTop;

                                    colTop = hPos2 + iLineSpacing + 50;
                                    colLeft = 0;
                                    colWidth = 1990;
                                    colLabel = "lblWoodType";
                                    colText = "Bottom Plates";
                                    currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                    currentField.Font.Name = fontName;
                                    currentField.Font.Size = (float)fontSize;
                                    currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                    currentField.Font.Bold = false;
                                    currentField.Align = FieldAlignEnum.RightTop;
                                    // WordWrap off keeps each label and value on a single line,
                                    // unlike the summary body above.
                                    currentField.WordWrap = false;



                                    colTop = hPos2 + iLineSpacing + 50;
                                    colLeft = 2000;
                                    colWidth = 4000;
                                    colLabel = "lblWoodTypeValue";
                                    colText = "Pressure Treated";
                                    currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                    currentField.Font.Name = fontName;
                                    currentField.Font.Size = (float)fontSize;
                                    currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                    currentField.Font.Bold = false;
                                    currentField.Align = FieldAlignEnum.RightTop;
                                    currentField.WordWrap = false;


                                    // Same reservation rule as the summary: title, a 50 gap and
                                    // one row. For example, hPos2 950 with spacing 200 gives
                                    // nextTop 1400.
                                    hPos3 = hPos2 + iLineSpacing * 2 + 50;
                                    nextTop = hPos3;
                                }
                            {
                                // The notes block starts 250 below the cursor, which is nextTop +
                                // 250 even when both blocks above were skipped.
                                double hPos4 = nextTop + 250;
                                //Estimator Notes block
                                {
                                    double hPos5 = hPos4;
                                    if (ShowNotes)
                                        {
                                            // The notes header and body use a fixed System font at
                                            // size 8 instead of fontName and fontSize. Their
                                            // height and row step still come from iLineSpacing,
                                            // which depends on the layout-options font size.
                                            colTop = hPos4;
                                            colLeft = 0;
                                            colWidth = rptCustomerReports.Layout.Width;
                                            colLabel = "txtNotes";
                                            colText = "Notes:";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Font.Name = "System";
                                            currentField.Font.Size = 8f;
                                            currentField.Font.Bold = true;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.BackColor = Color.FromArgb(0xC0, 0xC0, 0xC0);
                                            currentField.Align = FieldAlignEnum.LeftTop;

                                            // The body goes one row directly under the header,
                                            // with no extra 50 gap as in the earlier blocks. Its
                                            // field reuses the header's name.
                                            colTop = hPos4 + iLineSpacing;
                                            colLeft = 0;
                                            colWidth = rptCustomerReports.Layout.Width;
                                            colLabel = "txtNotes";
                                            colText = "Estimator notes go here !";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Font.Name = "System";
                                            currentField.Font.Size = 8f;
                                            currentField.Font.Bold = false;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.LeftTop;

                                            // This adds the body's Height to the cursor.
                                            // Fields.Add was given iLineSpacing as that height, so
                                            // with spacing 200 and hPos4 1650 the cursor moves to
                                            // 1650 + 200 + 200 = 2050.
                                            hPos5 = hPos4 + iLineSpacing + currentField.Height;
                                            nextTop = hPos5;
                                        }


                                    //Subtotal / Sales Tax block
                                    double hPos6 = nextTop + 250;
                                    {
                                        // hPos6 is the cursor inside the totals block. Each row
                                        // that follows raises it before or after drawing, in this
                                        // fixed order: rule, weight and subtotal row, tax rows,
                                        // short rule, Total, tax message, Total Cost.
                                        double hPos7 = hPos6;
                                        // The full-width rule is drawn once if any of the weight,
                                        // taxes or grand-total options is on. The rows below start one
                                        // line spacing beneath it.
                                        if (showTotalWeight || ShowTaxes || showGrandTotal)
                                        {
                                            colTop = hPos6;
                                            colWidth = rptCustomerReports.Layout.Width;
                                            colLeft = 0;
                                            colLabel = "FldLine1";
                                            colText = "";
                                            // The field is only 20 high, so the forward slant
                                            // draws what reads as a horizontal rule. The solid
                                            // black border style and colour set the line's pen.
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
                                            currentField.LineSlant = LineSlantEnum.Forward;
                                            currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                                            currentField.BorderColor = Color.FromArgb(0x0, 0x0, 0x0);

                                            hPos6 = hPos6 + iLineSpacing;
                                        }

                                        // The weight pair sits on the same row as the subtotal, to
                                        // the left of the tax columns. With pageWidth 11000, the
                                        // weight label spans 4500 to 6000 and its value spans 6000
                                        // to 7500. The tax labels start at 7500.
                                        if (showTotalWeight)
                                        {
                                            colTop = hPos6;
                                            colWidth = 1500;
                                            // Measured back from the right edge, this is pageWidth
                                            // − 6500 for a 1500-wide field. The value field on the
                                            // next pair is pageWidth − 5000.
                                            colLeft = pageWidth - colWidth - 2000 - 1500 - 1500;
                                            colLabel = "lblWeight";
                                            colText = "Total Weight";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = true;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightBottom;



                                            colTop = hPos6;
                                            colWidth = 1500;
                                            colLeft = pageWidth - colWidth - 2000 - 1500;
                                            colLabel = "txtWeight";
                                            // This sample number becomes the field text.
                                            // Calculated makes the report engine treat the text as
                                            // an expression, so the preview shows the evaluated
                                            // number.
                                            double dWeight = 100.5;
                                            colText = dWeight.ToString();
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Calculated = true;
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = false;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightMiddle;

                                        }

                                        // Adds four rows with the same column layout: a bold
                                        // sub-total label, then three tax-name rows. hPos6 moves
                                        // down one row after each of the first three, so the last
                                        // tax row sits three rows below the subtotal.
                                        if (ShowTaxes)
                                        {
                                            colTop = hPos6;
                                            colWidth = 2000;
                                            // Labels take pageWidth − 3500 to pageWidth − 1500,
                                            // and values take the last 1500. With pageWidth 11000
                                            // these are 7500 to 9500 and 9500 to 11000.
                                            colLeft = pageWidth - colWidth - 1500;
                                            colLabel = "lblsubTotal";
                                            colText = "sub-Total";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = true;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightBottom;



                                            colTop = hPos6;
                                            colWidth = 1500;
                                            colLeft = pageWidth - colWidth;
                                            colLabel = "txtsubTotal";
                                            double dSubTotal = 12345.01;
                                            colText = dSubTotal.ToString();
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            // Currency formatting applies to the evaluated value.
                                            // This is why the sample text is plain digits and not
                                            // preformatted money.
                                            currentField.Format = "Currency";
                                            currentField.Calculated = true;
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = false;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightBottom;

                                            // Steps down to the first tax row. The same step comes
                                            // before Tax Name2 and Tax Name3.
                                            hPos6 = hPos6 + iLineSpacing;

                                            colTop = hPos6;
                                            colWidth = 2000;
                                            colLeft = pageWidth - colWidth - 1500;
                                            colLabel = "lblTaxName1";
                                            colText = "Tax Name1";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = true;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightBottom;


                                            colTop = hPos6;
                                            colWidth = 1500;
                                            colLeft = pageWidth - colWidth;
                                            colLabel = "txtTaxRate1";
                                            // Each tax value shows a zero sample. It is
                                            // right-aligned at the bottom, like the subtotal.
                                            colText = "0.00";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Format = "Currency";
                                            currentField.Calculated = true;
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = false;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightBottom;

                                            hPos6 = hPos6 + iLineSpacing;

                                            colTop = hPos6;
                                            colWidth = 2000;
                                            colLeft = pageWidth - colWidth - 1500;
                                            colLabel = "lblTaxName2";
                                            colText = "Tax Name2";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = true;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightBottom;


                                            colTop = hPos6;
                                            colWidth = 1500;
                                            colLeft = pageWidth - colWidth;
                                            colLabel = "txtTaxRate2";
                                            colText = "0.00";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Format = "Currency";
                                            currentField.Calculated = true;
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = false;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightBottom;

                                            hPos6 = hPos6 + iLineSpacing;

                                            colTop = hPos6;
                                            colWidth = 2000;
                                            colLeft = pageWidth - colWidth - 1500;
                                            colLabel = "lblTaxName3";
                                            colText = "Tax Name3";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = true;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightBottom;


                                            colTop = hPos6;
                                            colWidth = 1500;
                                            colLeft = pageWidth - colWidth;
                                            colLabel = "txtTaxRate3";
                                            colText = "0.00";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Format = "Currency";
                                            currentField.Calculated = true;
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = false;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightBottom;

                                        }

                                        // The short rule under the tax rows is drawn only when
                                        // both taxes and the grand total are shown. It starts one line
                                        // plus 50 below the last tax row and is 3250 wide, ending
                                        // at pageWidth. It therefore begins 250 inside the 3500
                                        // taken by the label and value columns.
                                        if (ShowTaxes)
                                        {
                                            if (showGrandTotal)
                                            {
                                                // With spacing 200 and the subtotal at S + 200, the
                                                // third tax row is at S + 800. The short rule then
                                                // lands at S + 1050.
                                                hPos6 = hPos6 + iLineSpacing + 50;
                                                colTop = hPos6;
                                                colWidth = 3250;
                                                colLeft = pageWidth - colWidth;
                                                colLabel = "FldLine2";
                                                colText = "";
                                                currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
                                                currentField.LineSlant = LineSlantEnum.Forward;
                                                currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                                                currentField.BorderColor = Color.FromArgb(0x0, 0x0, 0x0);

                                            }
                                        }

                                        // Total goes one line plus 25 below hPos6. When taxes
                                        // are on, that is below the short rule; otherwise it is
                                        // measured from the row under the full-width rule.
                                        if (showGrandTotal)
                                        {

                                            // Worked tops with spacing 200 and the first rule at
                                            // S. With taxes on, Total is at S + 1050 + 225 = S +
                                            // 1275. With taxes off, it is at S + 200 + 225 = S +
                                            // 425.
                                            hPos6 = hPos6 + iLineSpacing + 25;
                                            colTop = hPos6;
                                            colWidth = 2000;
                                            colLeft = pageWidth - colWidth - 1500;
                                            colLabel = "lblTotal";
                                            colText = "Total";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = true;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightBottom;

                                            colTop = hPos6;
                                            colWidth = 1500;
                                            colLeft = pageWidth - colWidth;
                                            colLabel = "txtTotal";
                                            // This is the same calculated sample pattern as the
                                            // subtotal: digits that are evaluated and shown in
                                            // Currency format.
                                            colText = "12345.09";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Format = "Currency";
                                            currentField.Calculated = true;
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = false;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightBottom;
                                            // Without taxes, a bold message row is added one
                                            // line plus 25 under the total. It is 2000 wide and
                                            // flush with the right edge, so it does not line up
                                            // with the label column.
                                            if (!ShowTaxes)
                                            {

                                                // Continuing the taxes-off case, the message row
                                                // sits at S + 650. It is right-aligned in the
                                                // middle, unlike the bottom-aligned totals.
                                                hPos6 = hPos6 + iLineSpacing + 25;
                                                colTop = hPos6;
                                                colWidth = 2000;
                                                colLeft = pageWidth - colWidth;
                                                colLabel = "lblTaxMsg";
                                                colText = "Taxs EXTRA !";
                                                currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                currentField.Font.Name = fontName;
                                                currentField.Font.Size = (float)fontSize;
                                                currentField.Font.Bold = true;
                                                currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                                currentField.Align = FieldAlignEnum.RightMiddle;

                                            }

                                        }


                                        // Total Cost goes one row plus 25 below whatever row came
                                        // last. If it is the only totals option on, no rule is
                                        // drawn, and it sits at hPos6 + spacing + 25.
                                        if (showTotalCost)
                                        {

                                            // Each later row adds to hPos6, so the gaps stack up.
                                            // For example, with taxes and grand total on, Total
                                            // Cost lands at S + 1500 for spacing 200.
                                            hPos6 = hPos6 + iLineSpacing + 25;
                                            colTop = hPos6;
                                            colWidth = 2000;
                                            colLeft = pageWidth - colWidth - 1500;
                                            // The label reuses the name given to the Total label.
                                            // The text and the position are what differ.
                                            colLabel = "lblTotal";
                                            colText = "Total Cost";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = true;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightBottom;

                                            colTop = hPos6;
                                            colWidth = 1500;
                                            colLeft = pageWidth - colWidth;
                                            colLabel = "txtTotalCost";
                                            colText = "12345.99";
                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                            currentField.Format = "Currency";
                                            currentField.Calculated = true;
                                            currentField.Font.Name = fontName;
                                            currentField.Font.Size = (float)fontSize;
                                            currentField.Font.Bold = false;
                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                            currentField.Align = FieldAlignEnum.RightBottom;


                                        }

                                        // hPos6 marks the top of the last totals row, not its
                                        // bottom; the next area adds its own gap. Unlike the
                                        // blocks above, this one always moves nextTop, so even
                                        // with the weight, taxes and grand-total flags all off it still
                                        // adds 250.
                                        hPos7 = hPos6;
                                        // From here down, nextTop carries the totals result into
                                        // the customer and estimator area.
                                        nextTop = hPos7;
                                    }
                                }


                                // This hands the cursor from nextTop to hPos for the rest of the
                                // layout.
                                hPos = nextTop;

                                // Customer/ Estimator  Blocks
                                {
                                    // This hPos7 is a new local, separate from the one in the
                                    // totals block. The two additions place the file or signature
                                    // area 350 below the last totals row's top.
                                    double hPos7 = hPos + 100;
                                    double hPos8 = hPos7 + 250;
                                    hPos = hPos8;
                                    //print message in file exists hPos8
                                    {


                                        // The external file prints only when the disclaimer option
                                        // is on. With the default external file option also on, the
                                        // path from column 25 is replaced by ReportExtFile.txt
                                        // under m_strPath_Data.
                                        if (showDisclaimer)
                                        {
                                            if (showDefaultExtFile)
                                            {
                                                // This is a plain string concatenation with no
                                                // separator added. m_strPath_Data must therefore end
                                                // with a directory separator for the file to be
                                                // looked up inside that folder.
                                                strExternalFile = m_strPath_Data + "ReportExtFile.txt";

                                            }

                                            if (strExternalFile.Length > 0)
                                            {
                                                // The @ prefix only marks a verbatim identifier; it
                                                // reads the same strExternalFile variable.
                                                if (System.IO.File.Exists(@strExternalFile))
                                                {
                                                    // The file text starts at hPos8, runs from the left
                                                    // edge, and uses the width from setMaxWidth.
                                                    // WordWrap and CanGrow let long text flow over
                                                    // several lines.
                                                    colTop = hPos8;
                                                    colLeft = 0;

                                                    colWidth = setMaxWidth(ReportID);
                                                    colLabel = "ExternalFile";
                                                    // The field text is whatever classMisc.openFileTEXT
                                                    // returns for this path, read when the layout is
                                                    // built rather than when the report runs.
                                                    colText = classMisc.openFileTEXT(strExternalFile);

                                                    currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                    currentField.WordWrap = true;


                                                    currentField.CanShrink = true;
                                                    currentField.CanGrow = true;

                                                    // EndsWith here is case-sensitive, so a path ending
                                                    // in ".RTF" is shown as plain text. With RTF set,
                                                    // the field renders its text as rich text.
                                                    if (strExternalFile.EndsWith(".rtf"))
                                                    {
                                                        currentField.RTF = true;
                                                    }

                                                    //Force Page Break
                                                    currentField.ForcePageBreak = ForcePageBreakEnum.Before;
                                                    // The page break before this field puts the file on
                                                    // a new page. The cursor then moves by the field's
                                                    // Height, which was given as iLineSpacing, so the
                                                    // signatures start one row below the file's top.
                                                    hPos8 = hPos8 + currentField.Height;
                                                    hPos = hPos8;

                                                }
                                                else
                                                {
                                                    // When the file is missing, a message names the path
                                                    // and layout continues. hPos stays at hPos8, so the
                                                    // signature blocks take the file's place.
                                                    msg = "External File\n" + strExternalFile + "\ndoes not exist in specified location !";
                                                    classMisc.displayMessage(msg, "Report Footer", true, false);
                                                }
                                            }

                                        }
                                        {
                                            // hPos10 is the top row for both signature columns:
                                            // hPos8 + the file field's Height when the file was
                                            // drawn, otherwise nextTop + 350.
                                            double hPos10 = hPos;
                                            {
                                                // vSpacing widens the pitch of the signature rows to
                                                // iLineSpacing + 200. With spacing 200, the rows are
                                                // 400 apart.
                                                double vSpacing = 200;
                                                {
                                                    bool bPageBreak;
                                                    // bPageBreak ensures that only the first label drawn
                                                    // in the signature area forces a page break. It is
                                                    // assigned before any read, so leaving it unassigned
                                                    // at its declaration compiles.
                                                    if (ShowCustomerBlock || ShowEstimatorBlock)
                                                    {
                                                        bPageBreak = false;

                                                        if (ShowCustomerBlock)
                                                        {
                                                            // The customer column puts labels at 0 to 1500 and
                                                            // values or lines at 1500 to 5000. It always uses
                                                            // System at size 8, whatever the layout font is.
                                                            colTop = hPos10;
                                                            colLeft = 0;
                                                            colWidth = 1500;
                                                            colLabel = "txtCustName1";
                                                            colText = "Customer:";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                            currentField.Font.Name = "System";
                                                            currentField.Font.Size = 8f;
                                                            currentField.Font.Bold = false;
                                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                                            currentField.Align = FieldAlignEnum.RightBottom;
                                                            // Breaking before the first customer label moves the
                                                            // whole signature area to a new page. Recording it
                                                            // stops the estimator label from adding a second
                                                            // break.
                                                            currentField.ForcePageBreak = ForcePageBreakEnum.Before;
                                                            bPageBreak = true;


                                                            colTop = hPos10;
                                                            colLeft = 1500;
                                                            colWidth = 1500;
                                                            colLabel = "txtCustName1";
                                                            colText = "[Customer Name]";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                            currentField.Font.Name = "System";
                                                            currentField.Font.Size = 8f;
                                                            currentField.Font.Bold = false;
                                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                                            currentField.Align = FieldAlignEnum.RightBottom;


                                                            // Rows use multiples of the pitch: 0, then 2, 3, 4
                                                            // and 5, so one empty row separates the header from
                                                            // the signature row. With spacing 200 and hPos10 0,
                                                            // the labels sit at 0, 800, 1200, 1600 and 2000.
                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 2;
                                                            colLeft = 0;
                                                            colWidth = 1500;
                                                            colLabel = "txtCustSignature";
                                                            colText = "Customer Signature:";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                            currentField.Font.Name = "System";
                                                            currentField.Font.Size = 8f;
                                                            currentField.Font.Bold = false;
                                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                                            currentField.Align = FieldAlignEnum.RightBottom;


                                                            // Each signature line lies one row below its label's
                                                            // top, so the label's bottom-aligned text rests on
                                                            // it. Here, for example, it is 800 + 200 = 1000.
                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 2 + iLineSpacing;
                                                            colLeft = 1500;
                                                            colWidth = 3500;
                                                            colLabel = "LineCustSignature";
                                                            colText = "";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
                                                            currentField.LineSlant = LineSlantEnum.Forward;
                                                            currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                                                            currentField.BorderColor = Color.FromArgb(0x0, 0x0, 0x0);



                                                            // Name, title and date repeat the same pattern at
                                                            // pitches 3, 4 and 5, each with a 3500-wide rule
                                                            // starting at 1500.
                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 3;
                                                            colLeft = 0;
                                                            colWidth = 1500;
                                                            colLabel = "txtCustName";
                                                            colText = "Customer Name:";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                            currentField.Font.Name = "System";
                                                            currentField.Font.Size = 8f;
                                                            currentField.Font.Bold = false;
                                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                                            currentField.Align = FieldAlignEnum.RightBottom;


                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 3 + iLineSpacing;
                                                            colLeft = 1500;
                                                            colWidth = 3500;
                                                            colLabel = "LineCustName";
                                                            colText = "";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
                                                            currentField.LineSlant = LineSlantEnum.Forward;
                                                            currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                                                            currentField.BorderColor = Color.FromArgb(0x0, 0x0, 0x0);


                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 4;
                                                            colLeft = 0;
                                                            colWidth = 1500;
                                                            colLabel = "txtCusttitle";
                                                            colText = "Title:";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                            currentField.Font.Name = "System";
                                                            currentField.Font.Size = 8f;
                                                            currentField.Font.Bold = false;
                                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                                            currentField.Align = FieldAlignEnum.RightBottom;


                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 4 + iLineSpacing;
                                                            colLeft = 1500;
                                                            colWidth = 3500;
                                                            colLabel = "LineCustTitle";
                                                            colText = "";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
                                                            currentField.LineSlant = LineSlantEnum.Forward;
                                                            currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                                                            currentField.BorderColor = Color.FromArgb(0x0, 0x0, 0x0);


                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 5;
                                                            colLeft = 0;
                                                            colWidth = 1500;
                                                            colLabel = "txtCustDate";
                                                            colText = "Date:";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                            currentField.Font.Name = "System";
                                                            currentField.Font.Size = 8f;
                                                            currentField.Font.Bold = false;
                                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                                            currentField.Align = FieldAlignEnum.RightBottom;



                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 5 + iLineSpacing;
                                                            colLeft = 1500;
                                                            colWidth = 3500;
                                                            colLabel = "LineCustDate";
                                                            colText = "";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
                                                            currentField.LineSlant = LineSlantEnum.Forward;
                                                            currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                                                            currentField.BorderColor = Color.FromArgb(0x0, 0x0, 0x0);

                                                        }
                                                        if (ShowEstimatorBlock)
                                                        {
                                                            // The estimator column mirrors the customer one at
                                                            // fixed offsets: labels at 5500 to 7000 and values
                                                            // or lines at 7000 to 10500. These positions are not
                                                            // adjusted to pageWidth.
                                                            colTop = hPos10;
                                                            colLeft = 5500;
                                                            colWidth = 1500;
                                                            colLabel = "txtEstName1";
                                                            colText = "Estimator:";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                            currentField.Font.Name = "System";
                                                            currentField.Font.Size = 8f;
                                                            currentField.Font.Bold = false;
                                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                                            currentField.Align = FieldAlignEnum.RightBottom;
                                                            // A break is set here only when the customer block
                                                            // was skipped. In that case this label is the first
                                                            // in the signature area and starts the new page.
                                                            if (!bPageBreak)
                                                            {
                                                                currentField.ForcePageBreak = ForcePageBreakEnum.Before;
                                                            }


                                                            colTop = hPos10;
                                                            colLeft = 7000;
                                                            colWidth = 1500;
                                                            colLabel = "txtestName1";
                                                            // The sample company text stands where the
                                                            // estimator's company value prints. It uses the same
                                                            // 1500 width as the customer name value.
                                                            colText = "[Company Name]";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                            currentField.Font.Name = "System";
                                                            currentField.Font.Size = 8f;
                                                            currentField.Font.Bold = false;
                                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                                            currentField.Align = FieldAlignEnum.RightBottom;


                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 2;
                                                            colLeft = 5500;
                                                            colWidth = 1500;
                                                            colLabel = "txtEstSignature";
                                                            colText = "Estimator Signature:";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                            currentField.Font.Name = "System";
                                                            currentField.Font.Size = 8f;
                                                            currentField.Font.Bold = false;
                                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                                            currentField.Align = FieldAlignEnum.RightBottom;


                                                            // Estimator lines use the same rows as the customer
                                                            // lines, so both signature columns line up across
                                                            // the page.
                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 2 + iLineSpacing;
                                                            colLeft = 7000;
                                                            colWidth = 3500;
                                                            colLabel = "LineEstSignature";
                                                            colText = "";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
                                                            currentField.LineSlant = LineSlantEnum.Forward;
                                                            currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                                                            currentField.BorderColor = Color.FromArgb(0x0, 0x0, 0x0);



                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 3;
                                                            colLeft = 5500;
                                                            colWidth = 1500;
                                                            colLabel = "txtEstName";
                                                            colText = "Estimator Name:";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                            currentField.Font.Name = "System";
                                                            currentField.Font.Size = 8f;
                                                            currentField.Font.Bold = false;
                                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                                            currentField.Align = FieldAlignEnum.RightBottom;


                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 3 + iLineSpacing;
                                                            colLeft = 7000;
                                                            colWidth = 3500;
                                                            colLabel = "LineEstName";
                                                            colText = "";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
                                                            currentField.LineSlant = LineSlantEnum.Forward;
                                                            currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                                                            currentField.BorderColor = Color.FromArgb(0x0, 0x0, 0x0);



                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 4;
                                                            colLeft = 5500;
                                                            colWidth = 1500;
                                                            colLabel = "txtEstTitle";
                                                            colText = "Title:";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                            currentField.Font.Name = "System";
                                                            currentField.Font.Size = 8f;
                                                            currentField.Font.Bold = false;
                                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                                            currentField.Align = FieldAlignEnum.RightBottom;


                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 4 + iLineSpacing;
                                                            colLeft = 7000;
                                                            colWidth = 3500;
                                                            colLabel = "LineEstTitle";
                                                            colText = "";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
                                                            currentField.LineSlant = LineSlantEnum.Forward;
                                                            currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                                                            currentField.BorderColor = Color.FromArgb(0x0, 0x0, 0x0);


                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 5;
                                                            colLeft = 5500;
                                                            colWidth = 1500;
                                                            colLabel = "txtEstDate";
                                                            colText = "Date:";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, iLineSpacing);
                                                            currentField.Font.Name = "System";
                                                            currentField.Font.Size = 8f;
                                                            currentField.Font.Bold = false;
                                                            currentField.ForeColor = Color.FromArgb(0x0, 0x0, 0x0);
                                                            currentField.Align = FieldAlignEnum.RightBottom;



                                                            colTop = hPos10 + (iLineSpacing + vSpacing) * 5 + iLineSpacing;
                                                            colLeft = 7000;
                                                            colWidth = 3500;
                                                            colLabel = "LineEstDate";
                                                            colText = "";
                                                            currentField = aSections.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, 20);
                                                            currentField.LineSlant = LineSlantEnum.Forward;
                                                            currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                                                            currentField.BorderColor = Color.FromArgb(0x0, 0x0, 0x0);


                                                        }

                                                    }
                                                }
                                            }
                                        }

                                      
                                    }
                                }
                            }
                        }

                    }
                }



            }
			catch(Exception ex)
			{
				// Any failure in this method lands here, from a bad cast or boolean to a missing
				// table or a failed Add. The message shows and the method returns. Fields added
				// before the failure stay in the footer section.
				classMisc.displayMessage(ex.Message, "Report Designer:Report Footer", true, true); 
			}
		}// end of function createReportFooterLayout
}
}
