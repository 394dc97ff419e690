/*
 * Builds the interior-door pages of a quote report by adding absolutely positioned fields to one
 * C1Report detail section that is stretched over every page. It finds the distinct page IDs in the
 * quote table, then for each page lays out one row per door from the details layout table and
 * follows it with general notes, totals, grid lines, the door, casing and hinge pictures and a
 * fixed legend of swing images. Column left edges are captured while the rows are drawn and reused
 * afterwards for the notes, totals, lines and legend. The subtotal keeps growing across all pages.
 */
using System;
using System.Data;
using System.Drawing;
using C1.C1Report;
using System.Collections;
using System.Windows.Forms;
using System.IO.Compression;
using System.IO;

namespace Zenvono.QG
{
    partial class clsOseReports
    {
        ///////////////////////////////////////////////////////////////////////
        private void CreatePageDetails_IntDoors(int iReportID, double dblPageWidth, clsQuote objQuote)
        {

            // True until the first detail row of the current page has been placed; that row is
            // anchored at the page's top offset and every later row steps down from it.
            bool bFirstPage = true;

            // Reused as a 1-based position counter by each picture loop and by the swing legend,
            // and reset to 1 before each of them.
            int objPageHeaderArray_Counter = 1;
            // iLooper holds the current page ID, iLoopCnt the page whose per-page state is in use,
            // and iLoopEnd the number of distinct page IDs.
            int iLooper = 1;
            int iLoopCnt = 1;
            int iLoopEnd = 1;

            double dblNotesTop = 0;
            // Each detail row is FirstPageGridHeight * 2 = 600 units tall, and many heights below
            // are multiples of this value.
            double FirstPageGridHeight = 300;
            double lowestQty = 0;
            // Page N starts PageHeight * (N - 1) down the single detail section, so page 3 starts
            // at 19770.
            double PageHeight = 9885;
            double FirstPageFontSize = 6.75;

            double dblLeft = 0;
            double dblTop = 0;
            double dblWidth = 0;
            double dblHeight = 0;

            double lowestLine = 0;

            // Left edges of the columns, read from the layout table
            double dblPriceLeft = 0;
            double dblQtyLeft = 0;
            double dblTotalLeft = 0;
            double dblLocationLeft = 0;

            // Never reset between pages, so it sums the TOTAL amount of every row on every page by
            // the time the last page's totals are written.
            double dblSubTotal = 0;
            double dblTax = 0;
            double dblTotal = 0;

            string strTable = "tblReport_Quote";
            string strFont = "Arial";

            string strFld = "";
            string strVal = "";

            DataRow[] objRows;
            DataRow[] objRows2;
            DataRow[] objRows3;

            // Distinct page IDs in first-seen order, then the door, casing and hinge picture paths
            // collected for the current page only.
            System.Collections.ArrayList objPageIndexArray = new System.Collections.ArrayList();
            System.Collections.ArrayList objPageHeaderArray = new System.Collections.ArrayList();
            System.Collections.ArrayList objPageFooterArray = new System.Collections.ArrayList();
            System.Collections.ArrayList objPageHingeArray = new System.Collections.ArrayList();

            try
            {
                C1.C1Report.Field oFld;

                string BasePath = GetPathOSE();

                // Every field in this method is added to this one detail section, with absolute
                // positions that span all pages. Its height is fixed at PageHeight for each page once
                // the pages are known, and it can neither grow nor shrink.
                C1.C1Report.Section objSlab = objC1Report.Sections[SectionTypeEnum.Detail];
                // Replaced below by PageHeight times the highest page ID, so all pages fit in the
                // one section.
                objSlab.Height = PageHeight;
                objSlab.BackColor = Color.FromArgb(255, 255, 255);
                objSlab.Visible = true;
                objSlab.CanGrow = false;
                objSlab.CanShrink = false;
                objSlab.KeepTogether = true;

                // Get the Index
                m_strExpr = "PageID > 0";
                m_strSort = "PageID Asc";
                // Rows come back sorted by PageID, and the loop keeps each ID once, so
                // objPageIndexArray ends up in ascending order. Column 0 is cast straight to int
                // as the page ID.
                objRows = objData.Tables[strTable].Select(m_strExpr, m_strSort);

                int PageIndexPos = -1;

                foreach (DataRow objRow in objRows)
                {

                    PageIndexPos = -1;
                    iLooper = (int)objRow[0];
                    PageIndexPos = objPageIndexArray.IndexOf(iLooper);

                    if (PageIndexPos == -1)
                    {
                        objPageIndexArray.Add(iLooper);
                    }

                }

                // The closing totals text is written only when the page ID equals this count; with
                // IDs 1..n that is the last page.
                iLoopEnd = objPageIndexArray.Count;
                // Rows are sorted by PageID, so iLooper now holds the highest page.
                objSlab.Height = PageHeight * iLooper;

                // All later coordinates for a page include its offset PageHeight * (ID - 1), so
                // nothing here depends on the report engine moving fields between pages.
                foreach (var pIndex in objPageIndexArray)	// Page Index/ Doors
                {
                    iLooper = Convert.ToInt32(pIndex.ToString());

                    // iLoopCnt starts at 1, so page ID 1 skips this reset and uses the initial
                    // values, while every other page clears the row position, the captured column
                    // lefts and the three picture lists.
                    if (iLooper != iLoopCnt)
                    {
                        bFirstPage = true;

                        dblNotesTop = 0;

                        dblLeft = 0;
                        dblTop = 0;
                        dblWidth = 0;
                        dblHeight = 0;

                        lowestLine = 0;

                        dblPriceLeft = 0;
                        dblQtyLeft = 0;
                        dblTotalLeft = 0;
                        dblLocationLeft = 0;

                        lowestQty = 0;

                        objPageHeaderArray.Clear();
                        objPageHeaderArray.TrimToSize();

                        objPageFooterArray.Clear();
                        objPageFooterArray.TrimToSize();

                        objPageHingeArray.Clear();
                        objPageHingeArray.TrimToSize();

                        iLoopCnt = iLooper;

                        // This is set on the single shared section, so it is not a per-page
                        // setting; it is first reached when a page other than 1 appears.
                        objSlab.ForcePageBreak = ForcePageBreakEnum.Before;

                    }

                    m_strExpr = "PageID = " + iLooper;
                    // No sort is given here, so the rows of a page are drawn in the order the
                    // table holds them.
                    objRows = objData.Tables[strTable].Select(m_strExpr);

                    foreach (DataRow objRow in objRows)	// Details
                    {

                        // CRITICAL: Logic to check if this a Special Order 
                        bool bIsSpecialOrder = false;

                        // Style and slab SKU decide whether the whole row is a special order, and
                        // column 25 hides all of the row's text by painting it in the background
                        // colour.
                        string strDoorStyle = objRow[3].ToString();
                        string strSlabSku = objRow[9].ToString();
                        bool bHideText = Convert.ToBoolean(objRow[25].ToString());

                        // A special-order slab puts a "*" before TYPE and makes it bold in the
                        // layout pass below.
                        bIsSpecialOrder = IsSpecialOrderSlab(strSlabSku, strDoorStyle);

                        // CRITICAL: Check if we need to change top based on bFirstPage flag
                        if (bFirstPage)
                        {
                            // The first row of page 2 starts at 9885 * (2 - 1) = 9885; page 1
                            // starts at 0.
                            if (iLooper == 1)
                            {
                                dblTop = 0;
                            }
                            else
                            {
                                dblTop = PageHeight * (iLooper - 1);
                            }
                        }
                        else
                        {
                            // Each later row moves down 600, so the third row of page 2 has dblTop
                            // = 9885 + 1200 = 11085, and its fields sit 20 lower at 11105.
                            dblTop += FirstPageGridHeight * 2;
                        }

                        m_strExpr = "IncludeYN";
                        m_strSort = "Seq Asc";
                        // The layout rows are selected again for every detail row. IncludeYN
                        // filters the columns and Seq orders them; column 1 is the column name, 5
                        // the alignment, 6 the width, 8 word wrap and 9 the left edge.
                        objRows2 = objData.Tables["tblReport_DetailsLayout"].Select(m_strExpr, m_strSort);

                        foreach (DataRow objRow2 in objRows2)
                        {

                            bool bHidePrice = false;
                            bool bIsDirectional = false;
                            bool bSwing = false;
                            bool bWordWrap = false;
                            bool bIsSpecialOrderSKU = false;
                            bool bBallCatch = false;
                            bool bTAst = false;
                            string strCheck = "";
                            double dblPrice = 0;
                            double dblFieldTop = 0;
                            string strAlignment = "Left";
                            string strHandingTemp = "";
                            string strTypeTemp = "";

                            strFld = "";
                            strVal = "";

                            // The column name picks the value from the detail row. A name that no
                            // case matches still gets a field, with an empty value.
                            strFld = objRow2[1].ToString();

                            switch (strFld)
                            {

                                case "LOCATION & NOTES":

                                    // Location and notes are stacked on two lines in one cell.
                                    strVal = objRow[1].ToString() + "\n" +
                                        objRow[2].ToString();

                                    // The left edges of LOCATION, QTY, PRICE and TOTAL are kept
                                    // for later use by the notes, totals, vertical lines and swing
                                    // legend. They are only as current as the last layout row with
                                    // that name.
                                    dblLocationLeft = (double)objRow2[9];

                                    break;

                                case "STYLE":

                                    strVal = objRow[3].ToString();

                                    break;

                                case "TYPE":

                                    strVal = objRow[4].ToString();

                                    if (bIsSpecialOrder)
                                    {
                                        // The "*" is added only to TYPE; STYLE shows the same
                                        // style value without a marker.
                                        strVal = "*" + strVal;
                                    }

                                    break;

                                case "HAND":

                                    strVal = objRow[6].ToString();
                                    // Hand and type are copied so the directional branch can
                                    // choose a swing picture from them.
                                    strHandingTemp = strVal;
                                    strTypeTemp = objRow[4].ToString();

                                    bIsDirectional = true;

                                    break;

                                case "SIZE":

                                    strVal = objRow[7].ToString();

                                    // Each true flag appends a new line, so a door with both ball
                                    // catch and T-Ast shows three lines: size, "BC", "T-Ast".
                                    bBallCatch = Convert.ToBoolean(objRow[27].ToString());

                                    if (bBallCatch)
                                    {
                                        strVal += "\n" + "BC";
                                    }

                                    bTAst = Convert.ToBoolean(objRow[29].ToString());

                                    if (bTAst)
                                    {
                                        strVal += "\n" + "T-Ast";
                                    }

                                    break;

                                case "BORE":

                                    strVal = objRow[8].ToString();

                                    break;

                                case "JAMB":

                                    strCheck = objRow[10].ToString();
                                    bIsSpecialOrderSKU = IsSpecialOrderSku(strCheck);

                                    strVal = objRow[11].ToString();

                                    // Empty jamb, casing and hinge values print as "NA". The next
                                    // check keeps the special-order "*" off "NA", so the marker
                                    // appears only on a real value.
                                    if (string.IsNullOrEmpty(strVal))
                                    {
                                        strVal = "NA";
                                    }

                                    // IsSpecialOrderSku is checked on the SKU column next to the
                                    // shown value, for example column 10 for the jamb value in
                                    // column 11, and it also makes the cell bold in the
                                    // non-directional branch.
                                    if (bIsSpecialOrderSKU)
                                    {
                                        if (strVal != "NA")
                                        {
                                            strVal = "*" + strVal;
                                        }
                                    }

                                    break;

                                case "H.CASING":

                                    strCheck = objRow[12].ToString();
                                    bIsSpecialOrderSKU = IsSpecialOrderSku(strCheck);

                                    strVal = objRow[13].ToString();

                                    if (string.IsNullOrEmpty(strVal))
                                    {
                                        strVal = "NA";
                                    }

                                    if (bIsSpecialOrderSKU)
                                    {
                                        if (strVal != "NA")
                                        {
                                            strVal = "*" + strVal;
                                        }
                                    }

                                    break;

                                case "O.CASING":

                                    strCheck = objRow[14].ToString();
                                    bIsSpecialOrderSKU = IsSpecialOrderSku(strCheck);

                                    strVal = objRow[15].ToString();

                                    if (string.IsNullOrEmpty(strVal))
                                    {
                                        strVal = "NA";
                                    }

                                    if (bIsSpecialOrderSKU)
                                    {
                                        if (strVal != "NA")
                                        {
                                            strVal = "*" + strVal;
                                        }
                                    }

                                    break;

                                case "QTY":

                                    strVal = objRow[22].ToString();

                                    dblQtyLeft = (double)objRow2[9];

                                    break;

                                case "PRICE":

                                    // For report 11, bHidePrice makes the price and total text
                                    // the same colour as its background, so the amounts do not
                                    // show.
                                    if (iReportID == 11) bHidePrice = true;

                                    // Shown with two decimals and a dollar sign, so 125.5 becomes
                                    // "$125.50".
                                    dblPrice = (double)objRow[23];
                                    strVal = string.Format("${0:0.00}", dblPrice);

                                    bSwing = true;

                                    dblPriceLeft = (double)objRow2[9];
                                    break;

                                case "TOTAL":

                                    if (iReportID == 11) bHidePrice = true;

                                    dblPrice = (double)objRow[24];
                                    strVal = string.Format("${0:0.00}", dblPrice);

                                    bSwing = true;

                                    // TOTAL amounts go into dblSubTotal whether or not report 11
                                    // hides them.
                                    dblSubTotal = dblSubTotal + dblPrice;

                                    dblTotalLeft = (double)objRow2[9];
                                    break;

                                case "HINGES":

                                    strCheck = objRow[16].ToString();
                                    bIsSpecialOrderSKU = IsSpecialOrderSku(strCheck);

                                    strVal = objRow[17].ToString();

                                    if (string.IsNullOrEmpty(strVal))
                                    {
                                        strVal = "NA";
                                    }

                                    if (bIsSpecialOrderSKU)
                                    {
                                        if (strVal != "NA")
                                        {
                                            strVal = "*" + strVal;
                                        }
                                    }

                                    break;

                            }


                            if (bIsDirectional)
                            {

                                // Only HAND is directional. It may show a swing picture under its
                                // text instead of a plain cell.
                                string strFile = "";

                                // Type and hand pick the picture: "Twin" uses the ball-catch
                                // picture when column 27 is true, otherwise the T-Ast picture for
                                // LH or RH. "2 Door Stack" takes LH or SL as left and RH or SR as
                                // right, and "4 Door Stack" always uses one picture. Any other
                                // type or hand leaves strFile empty.
                                switch (strTypeTemp)
                                {

                                    case "Twin":

                                        if (Convert.ToBoolean(objRow[27].ToString()))
                                        {
                                            strFile = BasePath + "\\Images\\Swing_TwinBallCatch.png";
                                        }
                                        else
                                        {
                                            if (strHandingTemp == "LH")
                                            {
                                                strFile = BasePath + "\\Images\\Swing_TAstLH.png";
                                            }

                                            if (strHandingTemp == "RH")
                                            {
                                                strFile = BasePath + "\\Images\\Swing_TAstRH.png";
                                            }
                                        }

                                        break;

                                    case "2 Door Stack":

                                        if (strHandingTemp == "LH" || strHandingTemp == "SL")
                                        {
                                            strFile = BasePath + "\\Images\\Swing_2DoorStackLeft.png";
                                        }

                                        if (strHandingTemp == "RH" || strHandingTemp == "SR")
                                        {
                                            strFile = BasePath + "\\Images\\Swing_2DoorStackRight.png";
                                        }

                                        break;

                                    case "4 Door Stack":

                                        strFile = BasePath + "\\Images\\Swing_4DoorStack.png";

                                        break;

                                }

                                // When no picture was chosen or the file is missing, the hand is
                                // drawn as a normal centred text cell.
                                if (!string.IsNullOrEmpty(strFile) && System.IO.File.Exists(strFile))
                                {

                                    // The hand text takes the top 250 of the cell and the picture
                                    // the next 250, so both stay inside the 600-tall row: 20 + 250
                                    // + 250 = 520.
                                    dblFieldTop = dblTop + 20; // Offset from top
                                    dblLeft = (double)objRow2[9];
                                    dblWidth = (double)objRow2[6]; // Column Width
                                    dblHeight = 250;

                                    oFld = objSlab.Fields.Add(strFld, strVal,
                                        dblLeft, dblFieldTop, dblWidth, dblHeight);
                                    oFld.Font.Name = strFont;
                                    oFld.Font.Size = (float)FirstPageFontSize;
                                    oFld.CanGrow = false;
                                    oFld.Align = FieldAlignEnum.CenterTop;

                                    // The picture field reuses the HAND cell's left, width and 250
                                    // height, and is aligned to its bottom centre.
                                    dblFieldTop += 250;

                                    // Image Details
                                    strFld = "SImage";
                                    strVal = "";

                                    oFld = objSlab.Fields.Add(strFld, strVal,
                                        dblLeft, dblFieldTop, dblWidth, dblHeight);

                                    oFld.Picture = strFile;
                                    oFld.PictureAlign = PictureAlignEnum.CenterBottom;
                                    oFld.PictureScale = PictureScaleEnum.Scale;

                                }
                                else
                                {
                                    // Same geometry as the non-directional cells: column width and
                                    // left from the layout row, 600 tall, 20 below the row top.
                                    dblWidth = (double)objRow2[6]; // Column Width
                                    dblLeft = (double)objRow2[9];
                                    dblHeight = FirstPageGridHeight * 2;
                                    dblFieldTop = dblTop + 20; // Offset from top

                                    oFld = objSlab.Fields.Add(strFld, strVal,
                                        dblLeft, dblFieldTop, dblWidth, dblHeight);
                                    oFld.Font.Name = strFont;
                                    oFld.Font.Size = (float)FirstPageFontSize;
                                    oFld.CanGrow = false;
                                    oFld.Align = FieldAlignEnum.CenterTop;

                                    if (bHideText)
                                    {
                                        // Only row-level hiding applies to HAND; report 11's price
                                        // hiding has no effect on it.
                                        oFld.ForeColor = oFld.BackColor;
                                    }
                                    else
                                    {
                                        oFld.ForeColor = Color.FromArgb(0, 0, 0);
                                    }
                                }


                            }
                            else
                            {
                                // NON-Directional...
                                strAlignment = objRow2[5].ToString();

                                // Alignment, width, word wrap and left all come from the layout
                                // row, so the cell geometry can change without code changes.
                                dblWidth = (double)objRow2[6]; // Column Width
                                bWordWrap = Convert.ToBoolean(objRow2[8].ToString());
                                dblLeft = (double)objRow2[9];
                                dblHeight = FirstPageGridHeight * 2;
                                dblFieldTop = dblTop + 20; // Offset from top

                                oFld = objSlab.Fields.Add(strFld, strVal,
                                    dblLeft, dblFieldTop, dblWidth, dblHeight);
                                oFld.Font.Name = strFont;
                                oFld.Font.Size = (float)FirstPageFontSize;
                                oFld.CanGrow = false;

                                // Bold marks special orders: TYPE when the slab is special, and
                                // the jamb, casing or hinge cell whose own SKU is special.
                                if ((strFld.ToUpper() == "TYPE" && bIsSpecialOrder) || bIsSpecialOrderSKU)
                                {
                                    oFld.Font.Bold = true;
                                }
                                else
                                {
                                    oFld.Font.Bold = false;
                                }

                                // Hidden text keeps its value but takes the cell's background
                                // colour, so rows hidden in data and prices hidden in report 11
                                // take up the same space.
                                if (bHideText || bHidePrice)
                                {
                                    oFld.ForeColor = oFld.BackColor;
                                }
                                else
                                {
                                    oFld.ForeColor = Color.FromArgb(0, 0, 0);
                                }

                                if (bSwing)
                                {
                                    // bSwing is true only for PRICE and TOTAL, so only those two
                                    // cells get the Currency format.
                                    oFld.Format = "Currency";
                                }

                                // Any alignment other than "Center" or "Right", empty included,
                                // falls back to left.
                                switch (strAlignment)
                                {
                                    case "Center":
                                        oFld.Align = FieldAlignEnum.CenterTop;
                                        break;

                                    case "Right":
                                        oFld.Align = FieldAlignEnum.RightTop;
                                        break;

                                    default:
                                        oFld.Align = FieldAlignEnum.LeftTop;
                                        break;
                                }

                                if (bWordWrap)
                                {
                                    oFld.WordWrap = true;
                                }
                                else
                                {
                                    oFld.WordWrap = false;
                                }

                            }

                        }

                        // Line under the row
                        if (bFirstPage)
                        {
                            // The separator sits 5 above the bottom of a page's first row, for
                            // example 0 + 600 - 5 = 595 on page 1, and 10 below the bottom of
                            // every later row.
                            lowestLine = dblTop + FirstPageGridHeight * 2 - 5;
                        }
                        else
                        {
                            lowestLine = dblTop + FirstPageGridHeight * 2 + 10;
                        }

                        dblHeight = 20;
                        dblLeft = 0;
                        dblWidth = dblPageWidth;

                        strFld = "BorderLineRow";
                        strVal = "";

                        oFld = objSlab.Fields.Add(strFld, strVal,
                            dblLeft, lowestLine, dblWidth, dblHeight);
                        oFld.Anchor = AnchorEnum.Bottom;
                        oFld.LineSlant = LineSlantEnum.Forward;
                        oFld.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                        oFld.Font.Bold = true;
                        oFld.ForeColor = Color.FromArgb(0, 0, 0);

                        // Cleared after the first row, so every later row on this page steps down
                        // by 600 from the one before.
                        bFirstPage = false;

                    }


                    // CRITICAL - GENERAL NOTES
                    strFld = "";
                    strVal = "";

                    // The notes text comes from GetGeneralNotes for this report and quote and is
                    // written on every page.
                    strVal = GetGeneralNotes(iReportID, objQuote);

                    // The notes start 650 below the last row's top; with three rows on page 1 that
                    // is 1200 + 600 + 50 = 1850. dblNotesTop is also the top of both totals
                    // fields.
                    dblNotesTop = dblTop + FirstPageGridHeight * 2 + 50;
                    dblTop = dblNotesTop;

                    dblHeight = FirstPageGridHeight * 3;
                    dblLeft = 50;
                    // The notes span from 50 to the PRICE column, so their width depends on a
                    // PRICE layout row having been seen on this page.
                    dblWidth = dblPriceLeft - 50;

                    strFld = "GeneralNotes";
                    strVal = "GENERAL NOTES: " + strVal;

                    oFld = objSlab.Fields.Add(strFld, strVal,
                        dblLeft, dblTop, dblWidth, dblHeight);
                    oFld.Font.Name = strFont;
                    oFld.Font.Size = (float)FirstPageFontSize;
                    oFld.ForeColor = Color.FromArgb(0, 0, 0);
                    oFld.WordWrap = true;

                    // The fixed height of the row grid plus the notes area; if
                    // RECORDS_PER_PAGE_DOORS were 8 this would be 600 * 8 + 900 = 5700. It sets
                    // the row-grid bottom line, the PRICE line height and the default top of the
                    // picture area.
                    lowestQty = FirstPageGridHeight * 2 * RECORDS_PER_PAGE_DOORS + FirstPageGridHeight * 3;

                    string dblTotalString = string.Format("${0:0.00}", dblSubTotal);
                    // Tax comes from calculateTax for the report and quote, not from dblSubTotal,
                    // and is recalculated on every page even though it is shown only once.
                    dblTax = calculateTax(iReportID, objQuote);
                    string dblTaxString = string.Format("${0:0.00}", dblTax);
                    // The grand total adds the running subtotal of every page to the tax, for
                    // example 1000.00 + 80.00 = "$1080.00".
                    dblTotal = dblSubTotal + dblTax;
                    string dblSumString = string.Format("${0:0.00}", dblTotal);


                    // Slab Total - Price $$$
                    dblTop = dblNotesTop;
                    dblHeight = FirstPageGridHeight * 3 - 25;
                    dblLeft = dblPriceLeft + 100;
                    // The labels lie between the PRICE and TOTAL columns; with price at 8000 and
                    // total at 9500 the field starts at 8100 and is 1150 wide, right-aligned
                    // against the amounts.
                    dblWidth = dblTotalLeft - dblPriceLeft - 350;

                    strFld = "Totals";
                    strVal = "";

                    // On other pages the Totals and Totals2 fields are still added, but empty, so
                    // the layout is the same on every page.
                    if (iLooper == iLoopEnd)
                    {
                        strVal = "SUB TOTAL: " + "\n"
                            + "TAX: " + "\n"
                            + "TOTAL: ";
                    }

                    oFld = objSlab.Fields.Add(strFld, strVal,
                        dblLeft, dblTop, dblWidth, dblHeight);
                    oFld.Font.Name = strFont;
                    oFld.Font.Size = 8;
                    oFld.Align = FieldAlignEnum.RightBottom;
                    oFld.Font.Bold = true;
                    oFld.ForeColor = Color.FromArgb(0, 0, 0);
                    oFld.WordWrap = false;

                    dblTop = dblNotesTop;
                    dblHeight = FirstPageGridHeight * 3 - 25;
                    dblLeft = dblTotalLeft - 250;
                    // The amounts run from 250 left of the TOTAL column to 200 past the LOCATION
                    // column; with total 9500 and location 10500 the field starts at 9250 and is
                    // 1200 wide.
                    dblWidth = dblLocationLeft - dblTotalLeft + 200;

                    strFld = "Totals2";
                    strVal = "";

                    if (iLooper == iLoopEnd)
                    {
                        strVal = dblTotalString + "\n"
                            + dblTaxString + "\n"
                            + dblSumString;
                    }

                    oFld = objSlab.Fields.Add(strFld, strVal,
                        dblLeft, dblTop, dblWidth, dblHeight);
                    oFld.Font.Name = strFont;
                    oFld.Font.Size = 8;
                    oFld.Align = FieldAlignEnum.RightBottom;
                    oFld.Font.Bold = true;
                    oFld.ForeColor = Color.FromArgb(0, 0, 0);
                    oFld.WordWrap = false;

                    // The row-grid bottom line sits at lowestQty within the page, for example
                    // lowestQty + 9885 on page 2.
                    if (iLooper == 1)
                    {
                        // Part Three
                        dblTop = lowestQty;
                    }
                    else
                    {
                        // Part Three + Page Height
                        dblTop = lowestQty + PageHeight * (iLooper - 1);
                    }

                    // Bottom Line
                    dblHeight = 20;
                    dblLeft = 0;

                    dblWidth = dblPageWidth;

                    strFld = "BorderLineBottomRow";
                    strVal = "";

                    oFld = objSlab.Fields.Add(strFld, strVal,
                        dblLeft, dblTop, dblWidth, dblHeight);
                    oFld.Anchor = AnchorEnum.Bottom;
                    oFld.LineSlant = LineSlantEnum.Forward;
                    oFld.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    oFld.Font.Bold = true;
                    oFld.ForeColor = Color.FromArgb(0, 0, 0);

                    double dblPageTop = 0;

                    // The vertical lines use an offset of PageHeight + 20 per page, so page 2
                    // starts them at 9905 while rows and borders start at 9885.
                    if (iLooper > 1)
                    {
                        dblPageTop = (PageHeight + 20) * (iLooper - 1);
                    }

                    // Price Column - Left Vertical Line
                    dblTop = dblPageTop;
                    // The PRICE line runs down past the notes to lowestQty; the QTY and TOTAL
                    // lines stop at the bottom of the rows.
                    dblHeight = lowestQty;
                    dblWidth = 20;
                    dblLeft = dblPriceLeft;

                    strFld = "BorderLineLeftPrice";
                    strVal = "";

                    oFld = objSlab.Fields.Add(strFld, strVal,
                        dblLeft, dblTop, dblWidth, dblHeight);
                    oFld.Anchor = AnchorEnum.TopAndBottom;
                    oFld.LineSlant = LineSlantEnum.Forward;
                    oFld.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    oFld.Font.Bold = true;
                    oFld.BorderColor = Color.FromArgb(0, 0, 0);

                    // Qty Column - Left Vertical Line
                    dblTop = dblPageTop;
                    // QTY and TOTAL lines cover only the fixed number of row slots, however many
                    // rows the page really has.
                    dblHeight = FirstPageGridHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblWidth = 20;
                    dblLeft = dblQtyLeft;

                    strFld = "BorderLineLeftQty";
                    strVal = "";

                    oFld = objSlab.Fields.Add(strFld, strVal,
                        dblLeft, dblTop, dblWidth, dblHeight);
                    oFld.Anchor = AnchorEnum.TopAndBottom;
                    oFld.LineSlant = LineSlantEnum.Forward;
                    oFld.Font.Bold = true;
                    oFld.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    oFld.BorderColor = Color.FromArgb(0, 0, 0);

                    // Total Column - Left Vertical Line
                    dblTop = dblPageTop;
                    dblHeight = FirstPageGridHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblWidth = 20;
                    dblLeft = dblTotalLeft;

                    strFld = "BorderLineLeftTotal";
                    strVal = "";

                    oFld = objSlab.Fields.Add(strFld, strVal,
                        dblLeft, dblTop, dblWidth, dblHeight);
                    oFld.Anchor = AnchorEnum.TopAndBottom;
                    oFld.LineSlant = LineSlantEnum.Forward;
                    oFld.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    oFld.Font.Bold = true;
                    oFld.BorderColor = Color.FromArgb(0, 0, 0);

                    // Location Column - Left Vertical Line
                    dblTop = dblPageTop;
                    // The LOCATION line and both margins run the full page height.
                    dblHeight = PageHeight;
                    dblWidth = 20;
                    dblLeft = dblLocationLeft;

                    strFld = "BorderLineLeftLocation";
                    strVal = "";

                    oFld = objSlab.Fields.Add(strFld, strVal,
                        dblLeft, dblTop, dblWidth, dblHeight);
                    oFld.Anchor = AnchorEnum.TopAndBottom;
                    oFld.LineSlant = LineSlantEnum.Forward;
                    oFld.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    oFld.Font.Bold = true;
                    oFld.BorderColor = Color.FromArgb(0, 0, 0);

                    // Border Line Left Margin
                    dblTop = dblPageTop;
                    dblHeight = PageHeight;
                    dblLeft = 0;
                    dblWidth = 20;

                    strFld = "BorderLineLeftMargin";
                    strVal = "";

                    oFld = objSlab.Fields.Add(strFld, strVal,
                        dblLeft, dblTop, dblWidth, dblHeight);
                    oFld.Anchor = AnchorEnum.TopAndBottom;
                    oFld.LineSlant = LineSlantEnum.Forward;
                    oFld.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    oFld.Font.Bold = true;
                    oFld.BorderColor = Color.FromArgb(0, 0, 0);

                    // Border Line Right Margin
                    dblTop = dblPageTop;
                    dblHeight = PageHeight;
                    // The right margin is drawn at dblPageWidth, the same width the horizontal
                    // lines use.
                    dblLeft = dblPageWidth;
                    dblWidth = 20;

                    strFld = "BorderLineRightMargin";
                    strVal = "";

                    oFld = objSlab.Fields.Add(strFld, strVal,
                        dblLeft, dblTop, dblWidth, dblHeight);
                    oFld.Anchor = AnchorEnum.TopAndBottom;
                    oFld.LineSlant = LineSlantEnum.Forward;
                    oFld.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    oFld.Font.Bold = true;
                    oFld.BorderColor = Color.FromArgb(0, 0, 0);

                    m_strExpr = "PageID = " + iLooper;
                    // The page's rows are selected again to collect their picture paths; column 18
                    // is the door picture, 19 and 20 the casings and 21 the hinge.
                    objRows = objData.Tables[strTable].Select(m_strExpr);

                    // Collect the image files of this page
                    foreach (DataRow objRow3 in objRows)
                    {

                        int iArrayPos = -1;

                        string strFile_HMods = "";
                        string strFile_HCasing = "";
                        string strFile_OCasing = "";
                        string strFile_Hinge = "";

                        strFile_HMods = objRow3[18].ToString();
                        strFile_HCasing = objRow3[19].ToString();
                        strFile_OCasing = objRow3[20].ToString();
                        strFile_Hinge = objRow3[21].ToString();

                        // File.Exists is false for empty or missing paths, so only existing
                        // pictures are listed. Each list skips duplicates and keeps at most 10
                        // door pictures, 10 casing pictures together and 3 hinges per page.
                        if (System.IO.File.Exists(strFile_HMods))
                        {

                            iArrayPos = -1;
                            iArrayPos = objPageHeaderArray.IndexOf(strFile_HMods);

                            if (iArrayPos == -1 && objPageHeaderArray.Count < 10)
                            {
                                objPageHeaderArray.Add(strFile_HMods);
                            }

                        }

                        // Both casing columns feed the same list, so a path used for both casings
                        // appears once.
                        if (System.IO.File.Exists(strFile_HCasing))
                        {

                            iArrayPos = -1;
                            iArrayPos = objPageFooterArray.IndexOf(strFile_HCasing);

                            if (iArrayPos == -1 && objPageFooterArray.Count < 10)
                            {
                                objPageFooterArray.Add(strFile_HCasing);
                            }

                        }

                        if (System.IO.File.Exists(strFile_OCasing))
                        {

                            iArrayPos = -1;
                            iArrayPos = objPageFooterArray.IndexOf(strFile_OCasing);

                            if (iArrayPos == -1 && objPageFooterArray.Count < 10)
                            {
                                objPageFooterArray.Add(strFile_OCasing);
                            }

                        }

                        if (System.IO.File.Exists(strFile_Hinge))
                        {
                            // Hinge, only Three(3)

                            iArrayPos = -1;
                            iArrayPos = objPageHingeArray.IndexOf(strFile_Hinge);

                            if (iArrayPos == -1 && objPageHingeArray.Count < 3)
                            {
                                objPageHingeArray.Add(strFile_Hinge);
                            }

                        }

                    }

                    // From here the counter is the 1-based position of the door picture being
                    // placed.
                    objPageHeaderArray_Counter = 1;

                    // Total Images
                    int iTotalCount = 0;

                    // Images
                    double dblImageMaxSizeWidth = 2500;
                    // The door picture box is 2500 tall and 1250 wide; these are assigned
                    // crosswise below, with the "width" value used as height.
                    double dblImageMaxSizeHeight = 1250;
                    double dblPadding = 400;

                    double dblLabelTop = 0;
                    double dblTopUSED = 0;

                    if (iLooper == 1)
                    {
                        // This default top for the casing, hinge and legend pictures is replaced
                        // as soon as one door picture is placed.
                        dblTopUSED = lowestQty + 100;
                    }
                    else
                    {
                        dblTopUSED = lowestQty + 100 + PageHeight * (iLooper - 1);
                    }

                    // More than five door pictures switches to half-size pictures in two rows.
                    iTotalCount = objPageHeaderArray.Count;

                    foreach (var item in objPageHeaderArray)
                    {

                        string strPath = item.ToString();
                        string strLocations = "";

                        strFld = "Picture";
                        strVal = "";

                        // The caption lists the location of every row on this page with this door
                        // picture, joined with ", ". Single quotes in the path are doubled to fit
                        // the DataTable.Select literal syntax.
                        m_strExpr = "PageID = " + iLooper.ToString() + " AND ImageFile_Door = '" + strPath.Replace("'", "''") + "'";
                        objRows3 = objData.Tables[strTable].Select(m_strExpr);

                        foreach (DataRow objRow4 in objRows3)
                        {

                            if (string.IsNullOrEmpty(strLocations))
                            {
                                strLocations = objRow4[1].ToString();
                            }
                            else
                            {
                                strLocations += ", " + objRow4[1].ToString();
                            }

                        }

                        // Six to ten pictures are placed at 625 wide and 1250 tall in two rows,
                        // positions 1 to 5 in the first and 6 to 10 in the second.
                        if (iTotalCount > 5)
                        {

                            double dblImageMaxSizeSideWidth = dblImageMaxSizeWidth / 2;
                            double dblImageMaxSizeSideHeight = dblImageMaxSizeHeight / 2;
                            double dblPaddingSide = dblPadding / 2;

                            // Halved sizes, again crosswise: 1250 tall and 625 wide.
                            dblHeight = dblImageMaxSizeSideWidth;
                            dblWidth = dblImageMaxSizeSideHeight;

                            if (objPageHeaderArray_Counter < 6)
                            {
                                if (iLooper == 1)
                                {
                                    // The first row starts at 9885 - 2500 - 400 - 500 = 6485
                                    // within the page, and its captions start 100 below the
                                    // 1250-tall picture at 7835.
                                    dblTop = PageHeight - dblImageMaxSizeWidth - dblPadding - 500;
                                }
                                else
                                {
                                    dblTop = PageHeight - dblImageMaxSizeWidth - dblPadding - 500 + PageHeight * (iLooper - 1);
                                }

                                switch (objPageHeaderArray_Counter)
                                {

                                    case 1:

                                        dblLeft = 100;

                                        break;

                                    case 2:

                                        dblLeft = dblWidth + 200;

                                        break;

                                    case 3:
                                    case 4:
                                    case 5:

                                        // Each column steps by 725, so positions 1 to 5 start at
                                        // 100, 825, 1550, 2275 and 3000.
                                        dblLeft = (dblWidth + 100) * (objPageHeaderArray_Counter - 1) + 100;

                                        break;

                                }

                                dblLabelTop = dblTop + dblImageMaxSizeSideWidth + 100;
                            }
                            else
                            {
                                if (iLooper == 1)
                                {
                                    // The second row starts at 9885 - 1250 - 200 - 400 = 8035,
                                    // with captions at 8035 + 1250 + 100 = 9385 and the same five
                                    // lefts from position 6 to 10.
                                    dblTop = PageHeight - dblImageMaxSizeSideWidth - dblPaddingSide - 400;
                                }
                                else
                                {
                                    dblTop = PageHeight - dblImageMaxSizeSideWidth - dblPaddingSide - 400 + PageHeight * (iLooper - 1);
                                }

                                switch (objPageHeaderArray_Counter)
                                {

                                    case 6:

                                        dblLeft = 100;

                                        break;

                                    case 7:

                                        dblLeft = dblWidth + 200;

                                        break;

                                    case 8:
                                    case 9:
                                    case 10:

                                        dblLeft = (dblWidth + 100) * (objPageHeaderArray_Counter - 6) + 100;

                                        break;

                                }

                                dblLabelTop = dblTop + dblImageMaxSizeSideWidth + 100;
                            }

                            // Whatever the row, the casing, hinge and legend pictures start level
                            // with the first picture row, 6485 within the page.
                            if (iLooper == 1)
                            {
                                dblTopUSED = PageHeight - dblImageMaxSizeWidth - dblPadding - 500;
                            }
                            else
                            {
                                dblTopUSED = PageHeight - dblImageMaxSizeWidth - dblPadding - 500 + PageHeight * (iLooper - 1);
                            }

                        }
                        else
                        {

                            if (iLooper == 1)
                            {
                                dblTop = PageHeight - dblImageMaxSizeWidth - dblPadding - 500;
                            }
                            else
                            {
                                dblTop = PageHeight - dblImageMaxSizeWidth - dblPadding - 500 + PageHeight * (iLooper - 1);
                            }

                            // Five or fewer pictures are full size: 2500 tall, 1250 wide, top 6485
                            // within the page, and that top is also used for the other picture
                            // groups.
                            dblHeight = dblImageMaxSizeWidth;
                            dblWidth = dblImageMaxSizeHeight;

                            dblTopUSED = dblTop;

                            switch (objPageHeaderArray_Counter)
                            {
                                case 1:

                                    dblLeft = 100;

                                    break;

                                case 2:

                                    dblLeft = dblWidth + 200;

                                    break;

                                default:

                                    // Columns step by 1350, so positions 1 to 5 start at 100,
                                    // 1450, 2800, 4150 and 5500; position 2's separate case gives
                                    // the same 1450.
                                    dblLeft = (dblWidth + 100) * (objPageHeaderArray_Counter - 1) + 100;

                                    break;

                            }

                            // Captions start at 6485 + 2500 + 100 = 9085 within the page and are
                            // 750 tall, word-wrapped.
                            dblLabelTop = dblTop + dblImageMaxSizeWidth + 100;

                        }

                        oFld = objSlab.Fields.Add(strFld, strVal, dblLeft, dblTop, dblWidth, dblHeight);

                        oFld.Picture = strPath;
                        oFld.PictureAlign = PictureAlignEnum.CenterBottom;
                        oFld.PictureScale = PictureScaleEnum.Scale;

                        dblTop = dblLabelTop;
                        // dblPadding is still 400 here, so every door caption is 750 tall.
                        dblHeight = dblPadding + 350;
                        strFld = "ImageLocation";
                        strVal = strLocations;

                        oFld = objSlab.Fields.Add(strFld, strVal,
                            dblLeft, dblTop, dblWidth, dblHeight);
                        oFld.Font.Name = strFont;
                        oFld.Font.Size = (float)FirstPageFontSize;
                        oFld.Font.Bold = false;
                        oFld.ForeColor = Color.FromArgb(0, 0, 0);
                        oFld.Align = FieldAlignEnum.CenterTop;
                        oFld.WordWrap = true;

                        objPageHeaderArray_Counter++;
                    }


                    // Casing Images
                    objPageHeaderArray_Counter = 1;

                    foreach (var item in objPageFooterArray)
                    {

                        string strPath = item.ToString();

                        // Casing pictures start at 6750 in columns of iImagesPerRow pictures each,
                        // and later pictures move to a second column at 6750 + 2000 + 100 = 8850.
                        int iImagesPerRow = 2;

                        dblWidth = 2000;
                        dblHeight = 1200;
                        dblPadding = 400;
                        dblLeft = 6750;

                        // The count of casing pictures sets the column length and the picture
                        // height: 1 to 4 pictures give 2 per column at 1200, 5 to 6 give 3 at 600,
                        // 7 to 8 give 4 at 400, and 9 to 10 give 5 at 400 with 200 padding.
                        if (objPageFooterArray.Count > 4 && objPageFooterArray.Count < 7)
                        {
                            iImagesPerRow = 3;
                            dblHeight = 600;
                        }

                        if (objPageFooterArray.Count > 6 && objPageFooterArray.Count < 9)
                        {
                            iImagesPerRow = 4;
                            dblHeight = 400;
                        }

                        if (objPageFooterArray.Count > 8 && objPageFooterArray.Count < 11)
                        {
                            iImagesPerRow = 5;
                            dblHeight = 400;
                            dblPadding = 200;
                        }

                        // The second half of the images goes into the next column
                        dblTop = dblTopUSED + (dblHeight + dblPadding) * ((objPageHeaderArray_Counter - 1) % iImagesPerRow);

                        // With 3 pictures, pictures 1 and 2 sit in the first column at dblTopUSED
                        // and 1600 lower, and picture 3 wraps to the top of the second column.
                        if (objPageHeaderArray_Counter > iImagesPerRow)
                        {
                            dblLeft = 6750 + dblWidth + 100;
                        }

                        dblLabelTop = dblTop + dblHeight;

                        if (objPageHeaderArray_Counter <= objPageFooterArray.Count)
                        {
                            strFld = "CImage";
                            strVal = "";

                            oFld = objSlab.Fields.Add(strFld, strVal,
                                dblLeft, dblTop, dblWidth, dblHeight);

                            oFld.Picture = strPath;
                            oFld.PictureAlign = PictureAlignEnum.CenterTop;
                            oFld.PictureScale = PictureScaleEnum.Scale;

                            dblTop = dblLabelTop;
                            dblHeight = dblPadding;
                            strFld = "ImageLocation";

                            // The caption is the H.CASING value of the first row anywhere in the
                            // table using this picture, or else the O.CASING value for it. It
                            // stays empty when neither matches.
                            m_strExpr = "ImageFile_HCasing = '" + strPath.Replace("'", "''") + "'";
                            objRows3 = objData.Tables[strTable].Select(m_strExpr);

                            if (objRows3.Length > 0)
                            {
                                strVal = objRows3[0][13].ToString();
                            }
                            else
                            {

                                // Only reached when no row uses the path as an H.CASING picture.
                                m_strExpr = "ImageFile_OCasing = '" + strPath.Replace("'", "''") + "'";
                                objRows3 = objData.Tables[strTable].Select(m_strExpr);

                                if (objRows3.Length > 0)
                                {
                                    strVal = objRows3[0][15].ToString();
                                }

                            }

                            oFld = objSlab.Fields.Add(strFld, strVal,
                                dblLeft, dblTop, dblWidth, dblHeight);
                            oFld.Font.Name = strFont;
                            oFld.Font.Size = (float)FirstPageFontSize;
                            oFld.ForeColor = Color.FromArgb(0, 0, 0);
                            oFld.Align = FieldAlignEnum.CenterTop;
                            oFld.WordWrap = true;

                        }

                        objPageHeaderArray_Counter++;

                    }

                    // Hinge Images
                    objPageHeaderArray_Counter = 1;
                    dblPadding = 400;

                    foreach (var item in objPageHingeArray)
                    {

                        string strPath = item.ToString();

                        // Up to three hinge pictures are stacked at 10950, 1600 wide and 600 tall,
                        // each with a 450-tall caption directly below.
                        dblHeight = 600;
                        dblWidth = 1600;
                        dblLabelTop = 0;
                        dblTop = dblTopUSED;
                        dblLeft = 10950;

                        switch (objPageHeaderArray_Counter)
                        {
                            case 1:

                                dblLabelTop = dblTop + dblHeight;

                                break;

                            case 2:

                                // Each hinge moves down 600 + 400 + 50 = 1050, so the three start
                                // at dblTopUSED, +1050 and +2100.
                                dblTop = dblTop + dblHeight + dblPadding + 50;
                                dblLabelTop = dblTop + dblHeight;

                                break;

                            case 3:

                                dblTop += (dblHeight + dblPadding + 50) * 2;
                                dblLabelTop = dblTop + dblHeight;

                                break;
                        }

                        if (objPageHeaderArray_Counter < 4)
                        {
                            strFld = "HImage";
                            strVal = "";

                            oFld = objSlab.Fields.Add(strFld, strVal,
                                dblLeft, dblTop, dblWidth, dblHeight);

                            oFld.Picture = strPath;
                            oFld.PictureAlign = PictureAlignEnum.CenterBottom;
                            oFld.PictureScale = PictureScaleEnum.Scale;

                            dblTop = dblLabelTop;
                            dblHeight = 450;
                            strFld = "ImageLocation";

                            m_strExpr = "ImageFile_Hinge = '" + strPath.Replace("'", "''") + "'";
                            objRows3 = objData.Tables[strTable].Select(m_strExpr);

                            if (objRows3.Length > 0)
                            {
                                // The caption is the hinge value of the first matching row
                                // anywhere in the table, and it stays empty when no row matches.
                                strVal = objRows3[0][17].ToString();
                            }

                            oFld = objSlab.Fields.Add(strFld, strVal,
                                dblLeft, dblTop, dblWidth, dblHeight);
                            oFld.Font.Name = strFont;
                            oFld.Font.Size = (float)FirstPageFontSize;
                            oFld.ForeColor = Color.FromArgb(0, 0, 0);
                            oFld.Align = FieldAlignEnum.CenterTop;
                        }

                        objPageHeaderArray_Counter++;

                    }

                    // Swing Images
                    for (objPageHeaderArray_Counter = 1; objPageHeaderArray_Counter < 9; objPageHeaderArray_Counter++)
                    {

                        // A fixed legend of eight swing pictures, placed relative to the LOCATION
                        // column at dblTopUSED on every page, whatever the rows contain.
                        string strPath = "";

                        dblHeight = 600;
                        dblWidth = 600;
                        dblTop = dblTopUSED;

                        switch (objPageHeaderArray_Counter)
                        {
                            case 1:

                                // The first row of the legend holds three pictures at LOCATION +
                                // 200, + 1000 and + 1800. The third is widened to 900 only after
                                // its left has been set.
                                dblLeft = dblLocationLeft + 200;
                                strPath = BasePath + "\\Images\\Swing_RH.png";

                                break;

                            case 2:

                                dblLeft = dblLocationLeft + 200 + dblWidth + 200;
                                strPath = BasePath + "\\Images\\Swing_LH.png";

                                break;

                            case 3:

                                dblLeft = dblLocationLeft + 200 + 2 * (dblWidth + 200);
                                strPath = BasePath + "\\Images\\Swing_TwinBallCatch.png";
                                dblWidth = 900;

                                break;

                            case 4:

                                // Rows further down move by multiples of 850 (600 + 250): the
                                // T-Ast pair at +850, the 4-door stack at +1700, and the 2-door
                                // stack pair at +2550.
                                dblTop = dblTop + dblHeight + 250;
                                dblLeft = dblLocationLeft + 400;
                                strPath = BasePath + "\\Images\\Swing_TAstRH.png";
                                dblWidth = 900;

                                break;

                            case 5:

                                dblTop = dblTop + dblHeight + 250;
                                // dblWidth is still 600 when this left is worked out, so it is
                                // LOCATION + 400 + 600 + 600 = LOCATION + 1600, and case 8 uses
                                // the same sum.
                                dblLeft = dblLocationLeft + 400 + dblWidth + 600;
                                strPath = BasePath + "\\Images\\Swing_TAstLH.png";
                                dblWidth = 900;

                                break;

                            case 6:

                                dblTop += (dblHeight + 250) * 2;
                                dblLeft = dblLocationLeft + 800;
                                strPath = BasePath + "\\Images\\Swing_4DoorStack.png";
                                dblWidth = 1200;

                                break;

                            case 7:

                                dblTop += (dblHeight + 250) * 3;
                                dblLeft = dblLocationLeft + 400;
                                strPath = BasePath + "\\Images\\Swing_2DoorStackLeft.png";
                                dblWidth = 900;

                                break;

                            case 8:

                                dblTop += (dblHeight + 250) * 3;
                                dblLeft = dblLocationLeft + 400 + dblWidth + 600;
                                strPath = BasePath + "\\Images\\Swing_2DoorStackRight.png";
                                dblWidth = 900;

                                break;
                        }


                        // Any legend picture whose file is missing is left out, and its slot stays
                        // blank.
                        if (!string.IsNullOrEmpty(strPath) && System.IO.File.Exists(strPath))
                        {

                            strFld = "SImage";
                            strVal = "";

                            oFld = objSlab.Fields.Add(strFld, strVal,
                                dblLeft, dblTop, dblWidth, dblHeight);

                            oFld.Picture = strPath;
                            oFld.PictureAlign = PictureAlignEnum.CenterBottom;
                            oFld.PictureScale = PictureScaleEnum.Scale;

                        }

                    }

                    // Second Page Borderline

                    if (iLooper == 1)
                    {
                        // The closing border sits exactly at the page boundary, PageHeight * ID,
                        // so 9885 for page 1 and 19770 for page 2.
                        dblTop = PageHeight;
                    }
                    else
                    {
                        dblTop = PageHeight + PageHeight * (iLooper - 1);
                    }

                    // Bottom Line
                    dblHeight = 20;
                    dblLeft = 0;

                    dblWidth = dblPageWidth;

                    strFld = "BorderLineBottom";
                    strVal = "";

                    oFld = objSlab.Fields.Add(strFld, strVal,
                        dblLeft, dblTop, dblWidth, dblHeight);
                    oFld.Anchor = AnchorEnum.Bottom;
                    oFld.LineSlant = LineSlantEnum.Forward;
                    oFld.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    oFld.Font.Bold = true;

                    oFld.ForeColor = Color.FromArgb(0, 0, 0);

                }

            }
            catch (Exception ex)
            {
                // Any failure stops the build and only shows the message. Fields already added
                // stay in the section, so the report may be left partly built.
                objMisc.displayMessage(ex.Message, "C_OseRpt:CPD ID", true, true);
            }

        }

    }


}
