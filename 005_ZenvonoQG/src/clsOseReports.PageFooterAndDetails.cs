/*
 * Builds the quote report's repeating page footer and its multi-page detail body by adding
 * positioned fields to the shared objC1Report sections. The footer takes company contact details
 * from clsData or tblCommon_Company and a background color from tblCommon_Quote. The body reads
 * line rows from objData's tblReport_Quote and column definitions from tblReport_DetailsLayout.
 * For each distinct PageID it stacks those rows, then adds notes, totals, border rules and up to
 * sixteen pictures, all offset by whole page heights inside one tall Detail section. Any exception
 * is reported through objMisc.displayMessage, and fields added before the failure stay in the
 * section.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using C1.C1Report;

namespace Zenvono.QG
{ 
	partial class clsOseReports
	{

        /// <summary>
        /// Fills the PageFooter section with a disclaimer line, a company contact line and three
        /// border rules, colored from the database. When iPosID is 0 the company values come from a
        /// clsData instance; otherwise each value is fetched by PosID, and a value that comes back
        /// null leaves its string empty.
        /// </summary>
        private void CreatePageFooterLayout(double dblPageWidth, clsQuote objQuote, int iPosID)
        {

            // True means the ribbon is light, so text is drawn black; false gives white text.
            bool blnWhite = false;
            // Grey 192,192,192 is the ribbon color when the matching tblCommon_Quote value comes
            // back null.
            int facilityR = 192;
            int facilityG = 192;
            int facilityB = 192;

            double dblX = 0;
            double dblY = 0;
            double dblWidth = 0;
            double dblHeight = 0;
            // Layout numbers are in the report's own coordinate units: each text line is 200 high,
            // and the section is 525 high.
            double dblFontSize = 6.75;
            double dblLineWidth = 200;
            double dblMaxHeight = 525;

            string strFont = "Arial";
            string strFieldName = "";
            string strFieldText = "";

            string strCompanyName = "";
            string strCompanyAddress = "";
            string strCompanyCity = "";
            string strCompanyState = "";
            string strCompanyZip = "";
            string strCompanyPhone = "";
            string strCompanyFax = "";
            string strCompanyWebsite = "";
            object so = null;

            C1.C1Report.Field field;

            try
            {
                // Only read in the iPosID == 0 branch; other PosIDs query tblCommon_Company one
                // column at a time.
                clsData objLUX = new clsData();

                //tblCommon_Company => PosID
                if (iPosID == 0)
                {
                    strCompanyName = objLUX.CompanyName;
                    strCompanyAddress = objLUX.CompanyAddress;
                    strCompanyCity = objLUX.CompanyCity;
                    strCompanyState = objLUX.CompanyState;
                    strCompanyZip = objLUX.CompanyZip;
                    strCompanyPhone = objLUX.CompanyPhone;
                    strCompanyFax = objLUX.CompanyFax;
                    strCompanyWebsite = objLUX.CompanyWebsite;
                }
                else
                {
                    // Each of the eight queries reuses m_strSQL and so, and each only overwrites
                    // its string when a value comes back.
                    m_strSQL = "SELECT CompanyName FROM tblCommon_Company WHERE PosID = " + iPosID;
                    so = GetDbaseValueOSE(m_strSQL);
                    if (so != null)
                    {
                        strCompanyName = so.ToString();
                    }

                    m_strSQL = "SELECT Address FROM tblCommon_Company WHERE PosID = " + iPosID;
                    so = GetDbaseValueOSE(m_strSQL);
                    if (so != null)
                    {
                        strCompanyAddress = so.ToString();
                    }

                    m_strSQL = "SELECT City FROM tblCommon_Company WHERE PosID = " + iPosID;
                    so = GetDbaseValueOSE(m_strSQL);
                    if (so != null)
                    {
                        strCompanyCity = so.ToString();
                    }

                    m_strSQL = "SELECT state FROM tblCommon_Company WHERE PosID = " + iPosID;
                    so = GetDbaseValueOSE(m_strSQL);
                    if (so != null)
                    {
                        strCompanyState = so.ToString();
                    }

                    m_strSQL = "SELECT Zip FROM tblCommon_Company WHERE PosID = " + iPosID;
                    so = GetDbaseValueOSE(m_strSQL);
                    if (so != null)
                    {
                        strCompanyZip = so.ToString();
                    }

                    m_strSQL = "SELECT Phone FROM tblCommon_Company WHERE PosID = " + iPosID;
                    so = GetDbaseValueOSE(m_strSQL);
                    if (so != null)
                    {
                        strCompanyPhone = so.ToString();
                    }

                    m_strSQL = "SELECT Fax FROM tblCommon_Company WHERE PosID = " + iPosID;
                    so = GetDbaseValueOSE(m_strSQL);
                    if (so != null)
                    {
                        strCompanyFax = so.ToString();
                    }

                    m_strSQL = "SELECT Web FROM tblCommon_Company WHERE PosID = " + iPosID;
                    so = GetDbaseValueOSE(m_strSQL);
                    if (so != null)
                    {
                        strCompanyWebsite = so.ToString();
                    }
                }
                

                //get footer ribbon color
                m_strSQL = "SELECT FooterRibbonRGB1 FROM tblCommon_Quote";
                // The query has no WHERE clause, so the value used is whatever GetDbaseValueOSE
                // returns for this table.
                so = GetDbaseValueOSE(m_strSQL);
                if (so != null)
                {
                    // A non-numeric value makes Convert.ToInt32 throw, and a value outside 0–255
                    // makes Color.FromArgb throw below; either aborts the footer through the
                    // catch.
                    facilityR = Convert.ToInt32(so.ToString());
                }

                so = null;
                m_strSQL = "SELECT FooterRibbonRGB2 FROM tblCommon_Quote";
                so = GetDbaseValueOSE(m_strSQL);
                if (so != null)
                {
                    facilityG = Convert.ToInt32(so.ToString());
                }

                so = null;
                m_strSQL = "SELECT FooterRibbonRGB3 FROM tblCommon_Quote";
                so = GetDbaseValueOSE(m_strSQL);
                if (so != null)
                {
                    facilityB = Convert.ToInt32(so.ToString());
                }

                // Worked cases: the defaults give 192+192+192 = 576, so black text; 200,200,150
                // gives 550, so white text.
                int iTotalRGB = facilityR + facilityG + facilityB;

                if (iTotalRGB >= 576)
                {
                    //if each rgb higher than 192 then Footer is light then use black text
                    blnWhite = true;
                }

                // Sets a fixed 525-high footer that neither grows nor shrinks, so the two 200-high
                // text lines and the rules must fit inside it.
                C1.C1Report.Section reportSection = objC1Report.Sections[SectionTypeEnum.PageFooter];

                reportSection.Height = dblMaxHeight;
                reportSection.BackColor = Color.FromArgb(facilityR, facilityG, facilityB);
                reportSection.Visible = true;
                reportSection.CanGrow = false;
                reportSection.CanShrink = false;
                reportSection.Repeat = true;

                dblY = 0;
                dblWidth = dblPageWidth;
                dblHeight = dblLineWidth;
                dblX = 0;
                strFieldName = "lbl1";
                // The ToUpper comparison matches "ORDER" in any letter case; any other Quote_ID,
                // including an empty one, gets the estimate wording.
                if (objQuote.Quote_ID.ToUpper() == "ORDER")
                {
                    strFieldText = "Order subject to change if any amounts, revisions or job-site modifications are made.";
                }
                else
                {
                    strFieldText = "Quantities shown are Estimates only and subject to change if any amounts, revisions or job-site modifications are made.";
                }

                // Spans the full page width from x 0; centred and not wrapped, so text wider than
                // the page is not moved to a second line.
                field = reportSection.Fields.Add(strFieldName, strFieldText, dblX, dblY, dblWidth, dblHeight);

                field.Font.Name = strFont;
                field.Font.Size = (float)dblFontSize;
                if (blnWhite)
                {
                    field.ForeColor = Color.Black;
                }
                else
                {
                    field.ForeColor = Color.White;
                }
                
                field.Font.Bold = false;
                field.WordWrap = false;
                field.Align = FieldAlignEnum.CenterBottom;




                // The company line starts 10 below the first line's 200 height, at y 210.
                dblY = dblLineWidth + 10;
                dblWidth = dblPageWidth;
                dblHeight = dblLineWidth;
                dblX = 0;
                strFieldName = "lbl1";
                // Empty company values still keep their " - " separators, so a missing city shows
                // as two dashes side by side.
                strFieldText = strCompanyName + " - " + strCompanyAddress + " - " + strCompanyCity + " - " + strCompanyState + " - " + strCompanyZip + " - " + strCompanyPhone + " - " + strCompanyFax + " - " + strCompanyWebsite;

                field = reportSection.Fields.Add(strFieldName, strFieldText, dblX, dblY, dblWidth, dblHeight);

                field.Font.Name = strFont;
                field.Font.Size = (float)dblFontSize;
                if (blnWhite)
                {
                    field.ForeColor = Color.Black;
                }
                else
                {
                    field.ForeColor = Color.White;
                }
                field.Font.Bold = false;
                field.WordWrap = false;
                field.Align = FieldAlignEnum.CenterBottom;




                // The rules are empty fields with a solid black border and a forward slant; the
                // thin 20-unit side keeps each one a flat horizontal or vertical line.
                dblY = dblMaxHeight;
                dblHeight = 20;
                dblWidth = dblPageWidth;
                dblX = 0;
                strFieldName = "BorderLineBottom";
                strFieldText = "";
                // Bottom rule at y 525, the section height, across the full page width.
                field = reportSection.Fields.Add(strFieldName, strFieldText, dblX, dblY, dblWidth, dblHeight);
                field.Anchor = AnchorEnum.TopLeft;
                field.LineSlant = LineSlantEnum.Forward;
                field.BorderStyle = BorderStyleEnum.Solid;
                field.Font.Bold = true;
                field.BorderColor = Color.FromArgb(0, 0, 0);

                // Left and right rules run the full 525 height at x 0 and x dblPageWidth.
                dblY = 0;
                dblHeight = dblMaxHeight;
                dblWidth = 20;
                dblX = 0;
                strFieldName = "BorderLineLeft";
                strFieldText = "";
                field = reportSection.Fields.Add(strFieldName, strFieldText, dblX, dblY, dblWidth, dblHeight);
                field.Anchor = AnchorEnum.BottomLeft;
                field.LineSlant = LineSlantEnum.Forward;
                field.BorderStyle = BorderStyleEnum.Solid;
                field.Font.Bold = true;
                field.BorderColor = Color.FromArgb(0, 0, 0);

                dblY = 0;
                dblHeight = dblMaxHeight;
                dblWidth = 20;
                dblX = dblPageWidth;
                strFieldName = "BorderLineRight";
                strFieldText = "";
                field = reportSection.Fields.Add(strFieldName, strFieldText, dblX, dblY, dblWidth, dblHeight);
                field.Anchor = AnchorEnum.BottomLeft;
                field.LineSlant = LineSlantEnum.Forward;
                field.BorderStyle = BorderStyleEnum.Solid;
                field.Font.Bold = true;
                field.BorderColor = Color.FromArgb(0, 0, 0);

            }
            catch (Exception e)
            {
                // Fields already added before the exception remain in the footer section.
                objMisc.displayMessage(e.Message, "C_OseRpt:CPFL", true, true);
            }

        }


        /// <summary>
        /// Lays out every page of the Detail section: item rows from tblReport_Quote drawn as
        /// columns from tblReport_DetailsLayout, then a separator, general notes, totals, margin
        /// rules, pictures and a closing rule. Page n occupies y from dblBGPageHeight*(n-1) to
        /// dblBGPageHeight*n.
        /// </summary>
        private void CreatePageDetails(int iReportID, double dblPageWidth, clsQuote objQuote)
        {
            // Marks that the next item row is the first on its page, so it starts at the page top
            // instead of one row lower.
            var blnFirstField = true;

            int i = 1;
            int iPageID = 1;
            // Starts at 1, so the first page in the list does not run the page-change reset; the
            // initial values already match a reset.
            int iPageIDOld = 1;
            int iPageCount = 1;

            double dblX = 0;
            double dblY = 0;
            double dblWidth = 0;
            double dblHeight = 0;
            // Every item row is 250 high, and rows are placed back to back.
            double dblRowHeight = 250;
            // Height of one page band; every y on page n adds 13485*(n-1).
            double dblBGPageHeight = 13485;
            double dblFontSize = 8;

            double dblTempX = 0;
            double dblTempY = 0;

            double dblSubTotal = 0;
            double dblGroupOrderDetails = 0;

            string strTable = "tblReport_Quote";
            string strFont = "Arial";
            string strFieldName = "";
            string strFieldText = "";
            string strValue = "";
            DataRow[] Rows;
            DataRow[] RowsColumns;
            ArrayList arPageID = new ArrayList();
            ArrayList arPictures = new ArrayList();

            try
            {
                C1.C1Report.Field field;
                C1.C1Report.Section reportSection = objC1Report.Sections[SectionTypeEnum.Detail];

                // Fixed height and KeepTogether; the height is recomputed below once the number of
                // pages is known.
                reportSection.Height = dblBGPageHeight;
                reportSection.BackColor = Color.FromArgb(255, 255, 255);
                reportSection.Visible = true;
                reportSection.CanGrow = false;
                reportSection.CanShrink = false;
                reportSection.KeepTogether = true;

                //Create an arraylist of all the pages
                // Used to create a dynamic and changeable amount of pages
                m_strExpr = "PageID > 0";
                m_strSort = "PageID Asc";
                // Builds arPageID as the distinct PageIDs above 0 in ascending order; IndexOf
                // skips repeats, so three rows on page 2 add 2 only once.
                Rows = objData.Tables[strTable].Select(m_strExpr, m_strSort);
                int iCheck;
                foreach (DataRow dRow in Rows) //dRow is row we select on the above line
                {
                    iCheck = -1;
                    // Column 0 is cast straight to int; a value of another type throws
                    // InvalidCastException and ends the method through the catch.
                    iPageID = (int)dRow[0];
                    iCheck = arPageID.IndexOf(iPageID);
                    if (iCheck == -1)
                    {
                        arPageID.Add(iPageID);
                    }
                }
                iPageCount = arPageID.Count;
                // Rows are sorted by PageID, so iPageID now holds the highest page.
                reportSection.Height = dblBGPageHeight * iPageID;


                //Main loops now
                foreach (int iID in arPageID)
                {
                    // Pages are handled in ascending PageID order, each with its own pass over its
                    // rows.
                    iPageID = iID;

                    // On a new page, resets the running layout, the duplicate-picture list and the
                    // price column x, so nothing leaks from the previous page.
                    if (iPageID != iPageIDOld)
                    {
                        blnFirstField = true;
                        dblX = 0;
                        dblY = 0;
                        dblWidth = 0;
                        dblHeight = 0;
                        dblTempX = 0;

                        arPictures.Clear();
                        arPictures.TrimToSize();

                        iPageIDOld = iPageID;
                        // ForcePageBreak is a single property of the Detail section, so each
                        // assignment sets the same value again.
                        reportSection.ForcePageBreak = ForcePageBreakEnum.Before;
                    }

                    // Selects this page's rows without a sort, so rows keep the table's own order.
                    m_strExpr = "PageID = " + iPageID;
                    Rows = objData.Tables[strTable].Select(m_strExpr);
                    foreach (DataRow dRow in Rows)
                    {
                        bool blnGroupHeader = false;
                        bool blnHideLine = false;
                        bool blnGroupOrderDetail = false;

                        // Convert.ToBoolean on a string accepts "True" or "False" in any case;
                        // anything else throws and stops the whole layout.
                        blnHideLine = Convert.ToBoolean(dRow[25].ToString());
                        blnGroupOrderDetail = Convert.ToBoolean(dRow[28].ToString());

                        // First row of page 3 lands at 13485*2 = 26970; each later row on that
                        // page adds 250, giving 27220, 27470 and so on.
                        if (blnFirstField)
                        {
                            if (iPageID == 1)
                            {
                                dblY = 0;
                            }
                            else
                            {
                                dblY = dblBGPageHeight * (iPageID - 1);
                            }
                        }
                        else
                        {
                            dblY = dblY + dblRowHeight;
                        }

                        // Column 2 holds the row kind; only here is it read, to spot a group
                        // header.
                        strFieldText = dRow[2].ToString();

                        //if Group Header with Subtotal/text, make bold
                        if (strFieldText.ToUpper() == "GROUPHEADER")
                        {
                            blnGroupHeader = true;
                        }

                        m_strExpr = "IncludeYN";
                        m_strSort = "Seq Asc";
                        // Keeps only layout rows whose IncludeYN is true, ordered by Seq; each
                        // becomes one field in the current row.
                        RowsColumns = objData.Tables["tblReport_DetailsLayout"].Select(m_strExpr, m_strSort);
                        foreach (DataRow dRow2 in RowsColumns) //dRow is row we select on the above line
                        {
                            bool blnHidePrice = false;
                            bool blnTwoLines = false;
                            bool blnSubTotal = false;
                            bool blnWordWrap = false;
                            bool blnSpecialOrder = false;

                            string strFieldNameColTxt = "";
                            double dblTempValue = 0;
                            string strAlign = "Left";
                            strValue = "";
                            strFieldText = "";

                            // Column 1 of the layout row names the column; names other than the
                            // five cases still get a field, with empty text.
                            strValue = dRow2[1].ToString();
                            switch (strValue)
                            {
                                case "QUANTITY":
                                    strFieldText = dRow[22].ToString();
                                    break;
                                case "UNIT":
                                    strFieldText = dRow[9].ToString();
                                    break;
                                case "DESCRIPTION":
                                    // Group headers, group order details and report 22 show the
                                    // raw description; only other rows get the special-order check
                                    // and the NA substitute.
                                    if (blnGroupHeader || blnGroupOrderDetail)
                                    {
                                        strFieldText = dRow[13].ToString();
                                    }
                                    else if (iReportID == 22)
                                    {
                                        //No Part No. or Charge Code for Quote Master Report
                                        //22 = QuoteMaster_QG
                                        strFieldText = dRow[13].ToString();
                                    }
                                    else
                                    {
                                        // Column 12 is passed to IsSpecialOrderSku, and the result
                                        // marks the description with a star and, further down,
                                        // bold type.
                                        strFieldNameColTxt = dRow[12].ToString();
                                        blnSpecialOrder = IsSpecialOrderSku(strFieldNameColTxt);

                                        strFieldText = dRow[13].ToString();
                                        // An empty description becomes "NA", and "NA" never gets
                                        // the star, so an empty special-order line shows plain NA.
                                        if (strFieldText == "")
                                        {
                                            strFieldText = "NA";
                                        }

                                        if ((blnSpecialOrder) && (strFieldText != "NA"))
                                        {
                                            strFieldText = "*" + strFieldText;
                                        }

                                    }
                                    blnTwoLines = true;
                                    break;
                                case "PRICE":
                                    // For reports 13 to 18 and 22 the price is still written but
                                    // is later colored like its background, so the column keeps
                                    // its space.
                                    if ((iReportID == 13) || (iReportID == 14) || (iReportID == 15) || (iReportID == 16) || (iReportID == 17) || (iReportID == 18) || (iReportID == 22))
                                    {
                                        blnHidePrice = true;
                                    }

                                    // Formats as "$" plus two decimals with no thousands
                                    // separator: 1234.5 becomes "$1234.50". The unboxing cast
                                    // throws if column 23 is not a double.
                                    dblTempValue = (Double)dRow[23];
                                    strFieldText = string.Format("${0:0.00}", dblTempValue);
                                        
                                    blnSubTotal = true;
                                    // Saves the PRICE column's x position; the notes width and
                                    // both totals fields below are placed relative to it.
                                    dblTempX = (Double)dRow2[9];
                                    break;
                                case "TOTAL":
                                    if ((iReportID == 13) || (iReportID == 14) || (iReportID == 15) || (iReportID == 16) || (iReportID == 17) || (iReportID == 18) || (iReportID == 22))
                                    {
                                        blnHidePrice = true;
                                    }

                                    // Every row with a TOTAL column adds to dblSubTotal, including
                                    // hidden lines, group headers and rows whose price is hidden.
                                    dblTempValue = (Double)dRow[24];
                                    strFieldText = string.Format("${0:0.00}", dblTempValue);
                                      
                                    blnSubTotal = true;

                                    //Add sum of all the Subtotals which will be the total of the Quote
                                    dblSubTotal = dblSubTotal + dblTempValue;
                                    break;
                            }

                            //Align
                            strAlign = dRow2[5].ToString();

                            //Width
                            dblWidth = (Double)dRow2[6];

                            // Column 8 of the layout row sets wrapping, column 9 the x, column 6
                            // the width and column 5 the alignment.
                            blnWordWrap = Convert.ToBoolean(dRow2[8].ToString());

                            dblX = (Double)dRow2[9];

                            dblHeight = dblRowHeight;
                            strFieldName = strValue;

                            // Field y is the row's y, so all columns of one row share a baseline.
                            field = reportSection.Fields.Add(strFieldName, strFieldText, (Double)dblX, dblY, dblWidth, dblHeight);
                            field.Font.Name = strFont;
                            field.CanGrow = false;

                            // Hiding sets the text color to the field's background at this moment;
                            // a background set afterwards does not change the text color.
                            if ((blnHideLine) || (blnHidePrice))
                            {
                                field.ForeColor = field.BackColor;
                            }
                            else
                            {
                                field.ForeColor = Color.FromArgb(0, 0, 0);
                            }

                            // In a group order detail only the description shows, in 6-point type
                            // on a pale yellow background; the other columns' text matches their
                            // background.
                            if (blnGroupOrderDetail)
                            {
                                if (strValue.ToUpper() == "DESCRIPTION")
                                {
                                    field.BackColor = Color.LightGoldenrodYellow;
                                    field.Font.Size = 6;
                                }
                                else
                                {
                                    field.ForeColor = field.BackColor;
                                    field.Font.Size = (float)dblFontSize;
                                }
                            }

                            //Set Column Header and Footer Backgrounds and fonts
                            if (blnGroupHeader)
                            {
                                // Group headers get a tan band on every column; only the
                                // description (blnTwoLines) keeps visible, bold text.
                                field.BackColor = Color.FromArgb(209, 189, 161);
                                if (blnTwoLines)
                                {
                                    field.Font.Bold = true;
                                }
                                else
                                {
                                    field.ForeColor = field.BackColor;
                                }
                            }

                            if (blnSubTotal)
                            {
                                // Price and total fields also get the report's "Currency" format
                                // on top of the preformatted text.
                                field.Format = "Currency";
                            }


                            // Any alignment value other than Left, Center or Right falls back to
                            // left-bottom.
                            switch (strAlign)
                            {
                                case "Left":
                                    field.Align = FieldAlignEnum.LeftBottom;
                                    break;
                                case "Center":
                                    field.Align = FieldAlignEnum.CenterBottom;
                                    break;
                                case "Right":
                                    field.Align = FieldAlignEnum.RightBottom;
                                    break;
                                default:
                                    field.Align = FieldAlignEnum.LeftBottom;
                                    break;
                            }

                            if (blnWordWrap)
                            {
                                field.WordWrap = true;
                            }
                            else
                            {
                                field.WordWrap = false;
                            }

                            // blnSpecialOrder is only set for plain description rows, so in
                            // practice this bolds just special-order descriptions.
                            if ((blnSpecialOrder) && (!(blnGroupHeader && blnGroupOrderDetail)))
                            {
                                field.Font.Bold = true;
                            }
                            else
                            {
                                field.Font.Bold = false;
                            }

                        }

                        //MUST be after the loops or no more line spacing is needed
                        blnFirstField = false;
                    }

                    // Leaves one more row height plus a 50 gap below the last item before the
                    // separator rule.
                    dblY = (dblY + dblRowHeight) + 50;
     
                    //Separator line under the items
                    dblHeight = 20;
                    dblX = 0;
                    dblWidth = dblPageWidth;
                    strFieldName = "BorderLineBottomRow";
                    strFieldText = "";
                    // Same empty bordered field with a forward slant used for the footer rules,
                    // here as a horizontal rule under the items.
                    field = reportSection.Fields.Add(strFieldName, strFieldText, dblX, dblY, dblWidth, dblHeight);
                    field.Anchor = AnchorEnum.TopLeft;
                    field.LineSlant = LineSlantEnum.Forward;
                    field.BorderStyle = BorderStyleEnum.Solid;
                    field.Font.Bold = true;
                    field.ForeColor = Color.FromArgb(0, 0, 0);

                    //General Notes
                    strFieldText = GetGeneralNotes(iReportID, objQuote);
                    dblY = dblY + 25;
                    dblHeight = dblRowHeight * 3;
                    // Notes start at x 8*6.25 = 50, 25 below the rule, three rows high, and run up
                    // to 100 before the PRICE column's x.
                    dblX = dblFontSize * 6.25;
                    dblWidth = dblTempX - 100;
                    strFieldName = "GeneralNotes";
                    strFieldText = "GENERAL NOTES: " + strFieldText;
                    field = reportSection.Fields.Add(strFieldName, strFieldText, (Double)dblX, dblY, dblWidth, dblHeight);
                    field.Font.Name = strFont;
                    field.Font.Size = (float)dblFontSize;
                    field.ForeColor = Color.FromArgb(0, 0, 0);
                    field.WordWrap = true;

                    //Grand totals ie subtotal, tax and total
                    string strTotal = string.Format("${0:0.00}", dblSubTotal);
                    // Tax comes from calculateTax; the formatted grand total is subtotal plus tax,
                    // e.g. 100 + 8.25 gives "$108.25".
                    double dblTax = calculateTax(iReportID, objQuote);
                    string strTaxPrice = string.Format("${0:0.00}", dblTax);
                    double dblTotal = dblSubTotal + dblTax;
                    string strTaxTotalPrice = string.Format("${0:0.00}", dblTotal);


                    dblHeight = dblRowHeight * 3;
                    // The labels end at dblTempX+1100 and the values start there; with a price x
                    // of 7000 the labels span 6950–8100 and the values 8100–9250.
                    dblX = dblTempX - 50;
                    dblWidth = 1150;
                    strFieldName = "Totals";
                    strFieldText = "";

                    // Totals text appears only on the page whose PageID equals the count of
                    // distinct pages; other pages get empty totals fields of the same size.
                    if (iPageID == iPageCount)
                    {
                        strFieldText = "SUB TOTAL: \nTAX: \nTOTAL: ";
                    }

                    field = reportSection.Fields.Add(strFieldName, strFieldText, (Double)dblX, dblY, dblWidth, dblHeight);
                    field.Font.Name = strFont;
                    field.Font.Size = (float)dblFontSize;
                    field.Align = FieldAlignEnum.RightBottom;
                    field.Font.Bold = true;
                    field.ForeColor = Color.FromArgb(0, 0, 0);

                    dblHeight = dblRowHeight * 3;
                    dblX = dblTempX + 1100;
                    dblWidth = 1150;
                    strFieldName = "Totals2";
                    strFieldText = "";
                    if (iPageID == iPageCount)
                    {
                        strFieldText = strTotal + "\n" + strTaxPrice + "\n" + strTaxTotalPrice;
                    }
                    field = reportSection.Fields.Add(strFieldName, strFieldText, (Double)dblX, dblY, dblWidth, dblHeight);
                    field.Font.Name = strFont;
                    field.Font.Size = (float)dblFontSize;
                    field.Align = FieldAlignEnum.RightBottom;
                    field.Font.Bold = true;
                    field.ForeColor = Color.FromArgb(0, 0, 0);







                    // Separator above the pictures sits at 250*30 + 250*3 + 100 = 8350 from the
                    // page top, e.g. 21835 on page 2.
                    dblGroupOrderDetails = ((dblRowHeight * 30) + (dblRowHeight * 3)) + 100;
                    if (iPageID > 1)
                    {
                        // dblTempY is only assigned for pages after the first, so on page 1 it
                        // keeps its starting value of 0.
                        dblTempY = dblBGPageHeight * (iPageID - 1);
                    }

                    if (iPageID == 1)
                    {
                        dblY = dblGroupOrderDetails;
                    }
                    else
                    {
                        dblY = dblGroupOrderDetails + (dblBGPageHeight * (iPageID - 1));
                    }

                    //Separator line above the pictures
                    dblHeight = 20;
                    dblX = 0;
                    dblWidth = dblPageWidth;
                    strFieldName = "BorderLineBottomRow";
                    strFieldText = "";
                    field = reportSection.Fields.Add(strFieldName, strFieldText, dblX, dblY, dblWidth, dblHeight);
                    field.Anchor = AnchorEnum.TopLeft;
                    field.LineSlant = LineSlantEnum.Forward;
                    field.BorderStyle = BorderStyleEnum.Solid;
                    field.Font.Bold = true;
                    field.ForeColor = Color.FromArgb(0, 0, 0);

                    // Left and right margin rules run one full page height from the page top.
                    dblY = dblTempY;
                    dblHeight = dblBGPageHeight;
                    dblWidth = 20;
                    dblX = 0;
                    strFieldName = "BorderLineLeftMargin";
                    strFieldText = "";
                    field = reportSection.Fields.Add(strFieldName, strFieldText, dblX, dblY, dblWidth, dblHeight);
                    field.Anchor = AnchorEnum.BottomLeft;
                    field.LineSlant = LineSlantEnum.Forward;
                    field.BorderStyle = BorderStyleEnum.Solid;
                    field.Font.Bold = true;
                    field.BorderColor = Color.FromArgb(0, 0, 0);


                    dblY = dblTempY;
                    dblHeight = dblBGPageHeight;
                    dblWidth = 20;
                    dblX = dblPageWidth;
                    strFieldName = "BorderLineRightMargin";
                    strFieldText = "";
                    field = reportSection.Fields.Add(strFieldName, strFieldText, dblX, dblY, dblWidth, dblHeight);
                    field.Anchor = AnchorEnum.BottomLeft;
                    field.LineSlant = LineSlantEnum.Forward;
                    field.BorderStyle = BorderStyleEnum.Solid;
                    field.Font.Bold = true;
                    field.BorderColor = Color.FromArgb(0, 0, 0);


                    //Display Pictures at the bottom of page if any are not blank
                    i = 1;
                    // i counts the pictures placed on this page: 1–8 fill the upper row, 9–16 the
                    // lower row, and later ones get no field.
                    double dblPicHeight = 2000;
                    double dblPicWidth = 1200;
                    double dblCaptionHeight = 400;
                    m_strExpr = "PageID = " + iPageID;
                    Rows = objData.Tables[strTable].Select(m_strExpr);
                    foreach (DataRow dRow in Rows) //dRow is row we select on the above line
                    {
                        //dr_sw imageLocation
                        string strValue1 = "";
                        string strValue2 = "";
                        //QG stores actual .jpgs not the dr_sw_#.bmps that OSE does
                        strValue2 = dRow[13].ToString();
                        strValue1 = dRow[19].ToString();

                        dblHeight = dblPicHeight;
                        dblWidth = dblPicWidth;
                        strFieldName = "Picture";
                        strFieldText = "";

                        if (iPageID == 1)
                        {
                            if (i < 9)
                            {
                                // Upper row top is 13485 - (2000+400)*2 - 250 = 8435, just below
                                // the 8350 separator.
                                dblY = dblBGPageHeight - ((dblPicHeight + dblCaptionHeight) * 2) - 250;
                            }
                            else
                            {
                                // Lower row top is 13485 - 2000 - 400 - 175 = 10910; its caption
                                // ends at 10910+2025+400 = 13335, inside the page.
                                dblY = dblBGPageHeight - dblPicHeight - dblCaptionHeight - 175;
                            }
                        }
                        else
                        {
                            if (i < 9)
                            {
                                // Same two row positions as on page 1, shifted down by whole page
                                // heights.
                                dblY = dblBGPageHeight - ((dblPicHeight + dblCaptionHeight) * 2) - 250 + (dblBGPageHeight * (iPageID - 1));
                            }
                            else
                            {
                                dblY = dblBGPageHeight - dblPicHeight - dblCaptionHeight - 175 + (dblBGPageHeight * (iPageID - 1));
                            }
                        }

                       // A path already placed on this page is blanked, so a repeated image is
                       // skipped and does not use up a slot.
                       if (strValue1 != "")
                       {
                            iCheck = -1;
                            iCheck = arPictures.IndexOf(strValue1);
                            if (iCheck > -1)
                            {
                                strValue1 = "";
                            }
                       }

                        if (strValue1 != "")
                        {
                            // Slots 1 and 9 start at x 200; others step by width plus 250, so slot
                            // 3 is at (1200+250)*2+200 = 3100 and slot 10 at 1650.
                            switch (i)
                            {
                                case 1:
                                case 9:
                                    dblX = 200;
                                    break;
                                default:
                                    if (i < 9)
                                    {
                                        dblX = ((dblWidth + 250) * (i - 1)) + 200;
                                    }
                                    else
                                    {
                                        dblX = ((dblWidth + 250) * (i - 9)) + 200;
                                    }
                                    break;
                            }

                            // Past slot 16 nothing is drawn, but the path is still recorded and i
                            // still advances.
                            if (i < 17)
                            {
                                // File.Exists returns false for a missing or unreadable path; the
                                // picture is then skipped, but its caption and slot are still
                                // used.
                                if (File.Exists(strValue1))
                                {
                                    field = reportSection.Fields.Add(strFieldName, strFieldText, dblX, dblY, dblWidth, dblHeight);
                            
                                    field.Picture = strValue1;
                                    field.PictureAlign = PictureAlignEnum.CenterBottom;
                                    field.PictureScale = PictureScaleEnum.Scale;
                                }

                                // Caption goes 25 below the picture box, 400 high, in 6.25-point
                                // type centred at the top.
                                dblY = dblY + dblPicHeight + 25;
                                dblHeight = dblCaptionHeight;
                                strFieldName = "ImageLocation";
                                strFieldText = strValue2;
                                field = reportSection.Fields.Add(strFieldName, strFieldText, dblX, dblY, dblWidth, dblHeight);
                                field.Font.Name = strFont;
                                field.Font.Size = (float)6.25;
                                field.Font.Bold = false;
                                field.ForeColor = Color.FromArgb(0, 0, 0);
                                field.Align = FieldAlignEnum.CenterTop;

                                
                            }

                            // Records the path so later rows on the same page with the same path
                            // are skipped.
                            arPictures.Add(strValue1);

                            //Increment to create another picture next to it
                            i = i + 1;
                        }
                    }



                    //Border at the bottom after pictures
                    if (iPageID == 1)
                    {
                        // Closing rule at the bottom edge of the page band, i.e. 13485*iPageID.
                        dblY = dblBGPageHeight;
                    }
                    else
                    {
                        dblY = dblBGPageHeight + (dblBGPageHeight * (iPageID - 1));
                    }

                    dblHeight = 20;
                    dblX = 0;
                    dblWidth = dblPageWidth;
                    strFieldName = "BorderLineBottom";
                    strFieldText = "";
                    field = reportSection.Fields.Add(strFieldName, strFieldText, dblX, dblY, dblWidth, dblHeight);
                    field.Anchor = AnchorEnum.TopLeft;
                    field.LineSlant = LineSlantEnum.Forward;
                    field.BorderStyle = BorderStyleEnum.Solid;
                    field.Font.Bold = true;
                    field.ForeColor = Color.FromArgb(0, 0, 0);
                    
                }

            }
            catch (Exception e)
            {
                // Errors stop all remaining pages; fields already added stay in the Detail
                // section.
                objMisc.displayMessage(e.Message, "C_OseRpt:CPD P", true, true);
            }
        }



	}
}
