/*
 * Lays out the exterior-door quote report by adding fields directly to the C1Report Detail section
 * held in objC1Report, reading its data from the objData tables tblReport_Quote and
 * tblReport_DetailsLayout. It first collects the distinct PageIDs. Then, for each page, it turns
 * every quote row into one grid row whose cells come from the included layout rows. After the rows
 * it adds the page furniture: general notes, totals boxes, horizontal and vertical rules,
 * door-style, casing and hinge pictures with captions, and a swing legend. The column edges found
 * during the row pass are reused for the rules and boxes, so on each page the row pass must run
 * before the furniture pass. The class fields m_strExpr and m_strSort are overwritten by every
 * query, and helpers elsewhere in the class supply the install path, the special-order checks, the
 * notes text and the tax.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Collections;
using System.Drawing;
using C1.C1Report;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using System.Data.SqlServerCe;

namespace Zenvono.QG
{
    internal partial class clsOseReports
    {
        //----EXTERIOR DOORS
        private void CreatePageDetails_ExtDoors(int iReportID, double dblPageWidth, clsQuote objQuote)
        {
            // Builds the detail section of the exterior-door quote. Every page is laid out on one
            // Detail section: page N is drawn at a vertical offset of dblPageEnd * (N - 1), and a
            // forced page break separates the pages. Any exception is caught and shown through
            // objMisc.displayMessage, so the report may come out only partly built.
            bool blnNewPage = true;
            // Slot counter for the picture loops further down. It starts at 1 and is reset to 1
            // before the door-style, casing, hinge and legend loops, because each loop numbers its
            // own slots from 1.
            int i = 1;
            // Holds the PageID being worked on. After the first pass over the sorted rows it holds
            // the last, and so highest, PageID read, and the section height is taken from it.
            int iPageID = 1;
            // Starts at 1, so a first page with ID 1 skips the reset block. Nothing is lost by
            // that, because every value the block resets still holds its initial value on that
            // pass.
            int iLastPageID = 1;
            // Compared with each PageID to decide which page prints the totals text. With PageIDs
            // 1, 2 and 3 it becomes 3, and only page 3 gets the labels and amounts.
            int iMaxPage = 1;
            // Top of the notes and totals band on the current page, in absolute section units. It
            // is set once the last grid row of the page is known.
            double dblPageStart = 0;
            // Height of one text line. Each door row takes two lines (600), and the grid height
            // and all picture offsets are derived from this value.
            double dblLineHeight = 300;
            // Bottom of the grid band within a page. It is set after the rows are laid out: 600 *
            // 9 + 900 = 6300, which is nine rows plus a three-line notes band.
            double dblBU = 0;
            // Height of one printed page in section units. It sets the Detail height per page
            // and is the per-page offset, so page 3 starts at 9885 * 2 = 19770.
            double dblPageEnd = 9885;

            // Point size for grid cells, the notes and the picture captions. The two totals boxes
            // use a fixed size of 8 instead.
            double dblFontSize = 6.75;

            // Scratch coordinates shared by every Fields.Add call. dblLocation2 is passed as the
            // field's left edge and dblLocation as its top. Each block sets them again before it
            // adds its field.
            double dblLocation2 = 0;
            double dblLocation = 0;
            // Passed to Fields.Add as the field width. Text cells take it from layout column 6,
            // and the horizontal rules take the full page width.
            double dblLineLeftWidth = 0;
            // Passed to Fields.Add as the field height: 600 for a text cell, 20 for a rule, and
            // larger values for pictures and for the vertical dividers.
            double dblLineWidth = 0;
            // Top of the horizontal rule drawn under each grid row. It is recomputed for every row
            // from that row's top.
            double dblBorderTop = 0;

            // The dblT* values hold the left edge of each grid column, taken from column 9 of the
            // layout row with that header. They are filled while the rows are laid out and used
            // afterwards to place the vertical grid lines and the totals boxes. A column left out
            // of the layout stays at 0.
            double dblTP = 0;
            double dblTT = 0;
            double dblTH = 0;
            double dblTSi = 0;
            double dblTS = 0;
            double dblTB = 0;
            double dblTF = 0;
            double dblTHC = 0;
            double dblTOC = 0;
            double dblTHi = 0;
            double dblTTh = 0;
            double dblTQ = 0;
            double dblTA = 0;
            double dblTL = 0;
            // The running subtotal is never reset between pages, so on the last page it holds the
            // sum of every row's TOTAL in the whole quote, not just that page.
            double dblTSub = 0;
            // Tax for the quote as returned by calculateTax. The grand total is the running
            // subtotal plus this value.
            double dblTTax = 0;
            double dblTTot = 0;

            // Name of the quote table in objData. Every row query in the method, including the
            // caption lookups, selects from this table.
            string strDatabase = "tblReport_Quote";
            // Font family given to every text field the method creates.
            string strFieldHeadingName = "Arial";
            // Used both as the field name passed to Fields.Add and, in the row pass, as the layout
            // header being matched. Several fields end up with the same name, such as
            // "ImageLocation" and "Picture".
            string strFieldHeader = "";
            string strFieldValue = "";

            // dr is reused for each Select on the quote table, so every query replaces the
            // previous result. drL holds the layout rows for the row being drawn.
            DataRow[] dr, drL;
            // Distinct PageIDs in the order first seen. The pages are built from this list.
            System.Collections.ArrayList arrPageID = new System.Collections.ArrayList();
            // Distinct door-style picture paths found on the current page. The list is cleared
            // when a new page begins and is capped at 10 entries when filled.
            System.Collections.ArrayList arrImageFile_DoorStyle = new System.Collections.ArrayList();
            // Shared by the H-casing and O-casing pictures, so a file used as both appears once.
            System.Collections.ArrayList arrImageFile_HCasing = new System.Collections.ArrayList();
            // Distinct hinge picture paths for the current page, capped at three entries.
            System.Collections.ArrayList arrImageFile_HHinge = new System.Collections.ArrayList();

            try
            {
                // Base folder of the swing diagrams. Each one is looked up as this path plus
                // "\Images\" plus a fixed file name.
                string strPathExe = GetPathOSE();

                // Create Sections
                #region----------Create Sections

                // Detail Section
                Section s0 = objC1Report.Sections[SectionTypeEnum.Detail];

                // Fixed height with no grow or shrink, dblPageEnd per page once the pages are
                // known. The absolute offsets computed below depend on that.
                s0.Height = dblPageEnd;
                s0.BackColor = Color.FromArgb(255, 255, 255);
                s0.Visible = true;
                s0.CanGrow = false;
                s0.CanShrink = false;
                // KeepTogether on the one Detail section asks the report to keep the section's
                // content together. The explicit per-page offsets are what actually position each
                // page's content.
                s0.KeepTogether = true;
                #endregion

                //-----Add Pages
                #region--Pages

                m_strExpr = "PageID > 0";
                // m_strExpr and m_strSort are class members. The Select calls below overwrite them
                // in turn, so their values after this method reflect only its last query.
                m_strSort = "PageID Asc";

                // Collects the distinct PageIDs in ascending order. Each ID is added only the
                // first time it appears. Column 0 is read as PageID and must hold an int.
                dr = objData.Tables[strDatabase].Select(m_strExpr, m_strSort);

                foreach (DataRow drP in dr)
                {
                    int iCount = -1;
                    // The (int) unboxing succeeds only if the column holds an Int32. A long or
                    // decimal value throws InvalidCastException, and control jumps to the catch
                    // block before any field is added.
                    iPageID = (int)drP[0];
                    // ArrayList.IndexOf compares with Equals, so a boxed int matches an earlier
                    // boxed int of the same value. This is what removes duplicate IDs.
                    iCount = arrPageID.IndexOf(iPageID);
                    if (iCount == -1)
                    {
                        arrPageID.Add(iPageID);
                    }
                }
                // iMaxPage is the count of distinct pages. The totals text is printed only on the
                // page whose ID equals this count.
                iMaxPage = arrPageID.Count;
                // Rows are sorted by PageID, so iPageID now holds the highest page.
                s0.Height = dblPageEnd * iPageID;
                #endregion

                //-------Add Details
                #region------------Create Details
                foreach (object objPageID in arrPageID)
                {
                    // Turns the stored boxed int back into an int through its string form. A value
                    // that is not a whole number would throw here.
                    iPageID = Convert.ToInt32(objPageID.ToString());

                    // A new PageID resets all per-page layout state, including the column edges
                    // and the image lists. It does not reset the subtotal.
                    if (iPageID != iLastPageID)
                    {
                        // Marks the next quote row as the first on this page. That row's top then
                        // comes from the page offset rather than from the previous row.
                        blnNewPage = true;
                        dblPageStart = 0;
                        dblLocation2 = 0;
                        dblLocation = 0;
                        dblLineLeftWidth = 0;
                        dblLineWidth = 0;
                        dblBorderTop = 0;
                        dblTP = 0;
                        dblTQ = 0;
                        dblTA = 0;
                        dblTL = 0;
                        dblBU = 0;
                        dblTT = 0;
                        dblTH = 0;
                        dblTSi = 0;
                        dblTS = 0;
                        dblTB = 0;
                        dblTF = 0;
                        dblTHC = 0;
                        dblTOC = 0;
                        dblTHi = 0;
                        dblTTh = 0;
                        // The three picture lists are emptied here so a page shows only its own
                        // door, casing and hinge pictures. Pictures from earlier pages do not
                        // carry over.
                        arrImageFile_DoorStyle.Clear();
                        // TrimToSize after Clear releases the backing storage. The lists start
                        // empty for each page either way.
                        arrImageFile_DoorStyle.TrimToSize();
                        arrImageFile_HCasing.Clear();
                        arrImageFile_HCasing.TrimToSize();
                        arrImageFile_HHinge.Clear();
                        arrImageFile_HHinge.TrimToSize();

                        // Remembers this page so the reset runs again only when a different PageID
                        // comes up. Each ID in arrPageID is distinct, so every page after the
                        // first triggers it.
                        iLastPageID = iPageID;
                        // Sets the section to break before it, so each PageID begins on a fresh
                        // printed page.
                        s0.ForcePageBreak = C1.C1Report.ForcePageBreakEnum.Before;
                    }

                    // Filter such as "PageID = 2". It is passed to DataTable.Select without a
                    // sort.
                    m_strExpr = "PageID = " + iPageID;
                    // Every quote row with this PageID becomes one grid row, in whatever order
                    // Select returns them.
                    dr = objData.Tables[strDatabase].Select(m_strExpr);

                    foreach (DataRow drDE in dr)
                    {
                        // Reset for every quote row and computed just below from the slab SKU and
                        // the style.
                        bool blnSpecialOrderSlab = false;
                        // Column 3 holds the door style, and column 9 holds the slab SKU. Both are
                        // passed to IsSpecialOrderSlab.
                        string strDoorStyle = drDE[3].ToString();
                        string strSlabSku = drDE[9].ToString();
                        // Column 25 must hold text that parses as a boolean; Convert.ToBoolean
                        // throws otherwise. When it is true, the row's text is drawn in its back
                        // color, which hides the values.
                        bool blnHideText = Convert.ToBoolean(drDE[25].ToString());

                        // The result marks the TYPE cell with a leading asterisk and makes it
                        // bold.
                        blnSpecialOrderSlab = IsSpecialOrderSlab(strSlabSku, strDoorStyle);

                        // The first row of a page starts at the page's top offset. Later rows step
                        // down by 600, which is two line heights.
                        if (blnNewPage == true)
                        {
                            // Both branches give the same result for page 1, because dblPageEnd *
                            // 0 is 0. The first row of page 2 starts at 9885, and the first row of
                            // page 3 at 19770.
                            if (iPageID == 1)
                            {
                                dblLocation = 0;
                            }
                            else
                            {
                                dblLocation = dblPageEnd * (iPageID - 1);
                            }
                        }
                        else
                        {
                            // A row's top is the previous row's top plus 600. The third row on
                            // page 2 therefore starts at 9885 + 1200 = 11085.
                            dblLocation = dblLocation + (dblLineHeight * 2);
                        }

                        // "IncludeYN" alone is used as the filter expression, so the column is
                        // read as a boolean and only true rows are returned.
                        m_strExpr = "IncludeYN";
                        m_strSort = "Seq Asc";
                        // Only layout rows with IncludeYN set are used, ordered by Seq. Each one
                        // yields one field in the grid row. Column 1 is the header, 5 the
                        // alignment, 6 the width, 8 the oversize flag and 9 the left edge.
                        drL = objData.Tables["tblReport_DetailsLayout"].Select(m_strExpr, m_strSort);

                        // One field per included layout row. The layout table is read again for
                        // every quote row, so every grid row has the same columns in the same
                        // order.
                        foreach (DataRow dr2 in drL)
                        {
                            // Per-cell flags, reset for each layout column. A flag set while one
                            // column is handled never leaks into the next column.
                            bool blnHidePrice = false;
                            bool blnSSwingYN = false;
                            bool blnPrice = false;
                            bool blnOversizedYN = false;
                            bool blnSpecialOrderSku = false;
                            bool blnBCYN = false;
                            bool blnTAstYN = false;
                            string strSkuPartNo = "";
                            double dblPrice = 0;
                            string strAlignment = "Left";
                            string strSwing = "";
                            string strDoorType = "";

                            strFieldHeader = "";
                            strFieldValue = "";
                            // Column 1 of the layout row is the header that the switch below
                            // matches. The same string becomes the cell field's name.
                            strFieldHeader = dr2[1].ToString();

                            // The header text must match one of these cases exactly. A header that
                            // matches none still gets a field, but with an empty value.
                            switch (strFieldHeader)
                            {
                                case "LOCATION & NOTES":
                                    // Location (column 1) and notes (column 2) are joined by a
                                    // newline, which fills exactly the two line heights of the
                                    // 600-tall cell.
                                    strFieldValue = drDE[1].ToString() + "\n" + drDE[2].ToString();
                                    // The (double) casts on layout column 9 require that column to
                                    // hold doubles. Any other numeric type throws, and control
                                    // goes to the catch block.
                                    dblTL = (double)dr2[9];
                                    break;
                                case "STYLE":
                                    strFieldValue = drDE[3].ToString();
                                    dblTS = (double)dr2[9];
                                    break;
                                case "TYPE":
                                    // Column 4 holds the door type. It is shown in the TYPE cell
                                    // and, through strDoorType, chooses the swing diagram when
                                    // HAND is handled.
                                    strFieldValue = drDE[4].ToString();
                                    // A leading asterisk marks a special-order slab, and the field
                                    // is also drawn bold further down.
                                    if (blnSpecialOrderSlab)
                                        strFieldValue = "*" + strFieldValue;
                                    // strDoorType is set here, but the swing branch runs only for
                                    // the HAND column. HAND reads column 4 again below, so the
                                    // value from this line is not what the swing branch uses.
                                    strDoorType = drDE[4].ToString();
                                    dblTT = (double)dr2[9];
                                    break;
                                case "HAND":
                                    // Column 6 holds the hand value, such as LHI or RHO. It is
                                    // kept in strSwing so the diagram choice below can test it.
                                    strFieldValue = drDE[6].ToString();
                                    strSwing = strFieldValue;
                                    dblTH = (double)dr2[9];
                                    strDoorType = drDE[4].ToString();
                                    // Only HAND sets this flag, so only the HAND cell goes through
                                    // the swing-diagram branch. Every other column goes through
                                    // the general text branch.
                                    blnSSwingYN = true;
                                    break;
                                case "SIZE":
                                    // Column 7 holds the size text. With both flags below set, the
                                    // cell holds three lines, one more than the 600-high cell's
                                    // two line heights.
                                    strFieldValue = drDE[7].ToString();
                                    dblTSi = (double)dr2[9];
                                    // Columns 27 and 29 must parse as booleans. When set, they
                                    // append extra lines "BC" and "T-Ast" to the size cell.
                                    blnBCYN = Convert.ToBoolean(drDE[27].ToString());
                                    if (blnBCYN)
                                    {
                                        strFieldValue = strFieldValue + "\nBC";
                                    }
                                    blnTAstYN = Convert.ToBoolean(drDE[29].ToString());
                                    if (blnTAstYN)
                                    {
                                        strFieldValue = strFieldValue + "\nT-Ast";
                                    }
                                    break;
                                case "BORE":
                                    // Column 8 holds the bore value and is shown as it is, with no
                                    // NA fallback.
                                    strFieldValue = drDE[8].ToString();
                                    dblTB = (double)dr2[9];
                                    break;
                                case "FRAME":
                                    // Column 10 holds the frame SKU, used only for the
                                    // special-order check. Column 11 holds the text that is shown.
                                    strSkuPartNo = drDE[10].ToString();
                                    blnSpecialOrderSku = IsSpecialOrderSku(strSkuPartNo);
                                    strFieldValue = drDE[11].ToString();
                                    // An empty part description prints as "NA". The special-order
                                    // asterisk is never added to "NA".
                                    if (string.IsNullOrEmpty(strFieldValue))
                                        strFieldValue = "NA";
                                    if (blnSpecialOrderSku && strFieldValue != "NA")
                                        strFieldValue = "*" + strFieldValue;
                                    dblTF = (double)dr2[9];
                                    break;
                                case "H.CASING":
                                    // H-casing follows the same pattern as FRAME: SKU in column
                                    // 12, shown text in column 13.
                                    strSkuPartNo = drDE[12].ToString();
                                    blnSpecialOrderSku = IsSpecialOrderSku(strSkuPartNo);
                                    strFieldValue = drDE[13].ToString();
                                    if (string.IsNullOrEmpty(strFieldValue))
                                        strFieldValue = "NA";
                                    if (blnSpecialOrderSku && strFieldValue != "NA")
                                        strFieldValue = "*" + strFieldValue;
                                    dblTHC = (double)dr2[9];
                                    break;
                                case "O.CASING":
                                    // O-casing follows the same pattern: SKU in column 14, shown
                                    // text in column 15.
                                    strSkuPartNo = drDE[14].ToString();
                                    blnSpecialOrderSku = IsSpecialOrderSku(strSkuPartNo);
                                    strFieldValue = drDE[15].ToString();
                                    if (string.IsNullOrEmpty(strFieldValue))
                                        strFieldValue = "NA";
                                    if (blnSpecialOrderSku && strFieldValue != "NA")
                                        strFieldValue = "*" + strFieldValue;
                                    dblTOC = (double)dr2[9];
                                    break;
                                case "QTY":
                                    // Column 22 holds the quantity, shown as text with no
                                    // formatting.
                                    strFieldValue = drDE[22].ToString();
                                    dblTQ = (double)dr2[9];
                                    break;
                                case "PRICE":
                                    // Report 12 still lays out the price cells, but draws them in
                                    // their back color so the amounts do not show.
                                    if (iReportID == 12)
                                        blnHidePrice = true;
                                    // Column 23 must hold a boxed double for this cast. The
                                    // "${0:0.00}" format renders 12.5 as "$12.50", always with two
                                    // decimals and no thousands separator.
                                    dblPrice = (double)drDE[23];
                                    strFieldValue = String.Format("${0:0.00}", dblPrice);
                                    blnPrice = true;
                                    dblTP = (double)dr2[9];
                                    break;
                                case "TOTAL":
                                    if (iReportID == 12)
                                        blnHidePrice = true;
                                    // Column 24 holds the line total. It is formatted the same way
                                    // as PRICE and also added into dblTSub just below.
                                    dblPrice = (double)drDE[24];
                                    strFieldValue = String.Format("${0:0.00}", dblPrice);
                                    blnPrice = true;
                                    // Only TOTAL adds into the subtotal. PRICE is display only.
                                    dblTSub = dblTSub + dblPrice;
                                    dblTA = (double)dr2[9];
                                    break;
                                case "HINGES":
                                    // Hinges follow the SKU pattern: SKU in column 16, shown text
                                    // in column 17.
                                    strSkuPartNo = drDE[16].ToString();
                                    blnSpecialOrderSku = IsSpecialOrderSku(strSkuPartNo);
                                    strFieldValue = drDE[17].ToString();
                                    if (string.IsNullOrEmpty(strFieldValue))
                                        strFieldValue = "NA";
                                    if (blnSpecialOrderSku && strFieldValue != "NA")
                                        strFieldValue = "*" + strFieldValue;
                                    dblTHi = (double)dr2[9];
                                    break;
                                case "THRESHOLD":
                                    // Column 26 holds the threshold. Unlike the SKU-based columns,
                                    // it gets no special-order check, so it is never given an
                                    // asterisk or bold.
                                    strFieldValue = drDE[26].ToString();
                                    if (string.IsNullOrEmpty(strFieldValue))
                                        strFieldValue = "NA";
                                    dblTTh = (double)dr2[9];
                                    break;
                            }

                            // The HAND column may show a swing diagram in place of text. This
                            // happens only for Twin, 2 Door Stack and 4 Door Stack types, and only
                            // when the image file exists.
                            if (blnSSwingYN)
                            {
                                // Stays empty unless one of the door-type and hand combinations
                                // below matches. An empty path sends the cell to the plain text
                                // fallback.
                                string strImageFile_SSwing = "";
                                switch (strDoorType)
                                {
                                    case "Twin":
                                        // For Twin and 2 Door Stack, a hand other than LHI, LHO,
                                        // RHI or RHO leaves no image, and the cell falls back to
                                        // plain text.
                                        if (strSwing == "LHI" || strSwing == "LHO")
                                        {
                                            strImageFile_SSwing = strPathExe + "\\Images\\Swing_TAstLH.png";
                                        }
                                        if (strSwing == "RHI" || strSwing == "RHO")
                                        {
                                            strImageFile_SSwing = strPathExe + "\\Images\\Swing_TAstRH.png";
                                        }
                                        break;
                                    case "2 Door Stack":
                                        if (strSwing == "LHI" || strSwing == "LHO")
                                        {
                                            strImageFile_SSwing = strPathExe + "\\Images\\Swing_2DoorStackLeft.png";
                                        }
                                        if (strSwing == "RHI" || strSwing == "RHO")
                                        {
                                            strImageFile_SSwing = strPathExe + "\\Images\\Swing_2DoorStackRight.png";
                                        }
                                        break;
                                    case "4 Door Stack":
                                        // 4 Door Stack uses one diagram for every hand, including
                                        // values outside LHI, LHO, RHI and RHO.
                                        strImageFile_SSwing = strPathExe + "\\Images\\Swing_4DoorStack.png";
                                        break;
                                }

                                // File.Exists is checked as well, so a missing image file also
                                // leads to the plain text fallback rather than an empty picture
                                // field.
                                if (!string.IsNullOrEmpty(strImageFile_SSwing) && File.Exists(strImageFile_SSwing))
                                {
                                    //Swing Image
                                    double dblRowTop = dblLocation + 20;
                                    // The diagram cell uses the HAND column's left edge and width
                                    // from the layout, like any other cell, but ignores its
                                    // alignment and oversize flag.
                                    dblLocation2 = (double)dr2[9];
                                    dblLineLeftWidth = (double)dr2[6];
                                    dblLineWidth = 250;
                                    // With a diagram, the hand text goes in a 250-tall strip and
                                    // the picture sits 250 below it in a cell of the same size.
                                    Field fldS = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblRowTop, dblLineLeftWidth, dblLineWidth);
                                    fldS.Font.Name = strFieldHeadingName;
                                    fldS.Font.Size = (float)dblFontSize;
                                    fldS.CanGrow = false;
                                    fldS.Align = C1.C1Report.FieldAlignEnum.CenterTop;

                                    // The picture field starts 250 below the text strip. On a row
                                    // at 0 the text sits at 20 to 270 and the picture at 270 to
                                    // 520.
                                    dblRowTop = dblRowTop + 250;

                                    // The field name changes to "SImage" for the picture.
                                    // strFieldHeader is read again from the layout at the next
                                    // layout column, so later cells are unaffected.
                                    strFieldHeader = "SImage";
                                    strFieldValue = "";
                                    fldS = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblRowTop, dblLineLeftWidth, dblLineWidth);
                                    fldS.Picture = strImageFile_SSwing;
                                    fldS.PictureAlign = C1.C1Report.PictureAlignEnum.CenterBottom;
                                    fldS.PictureScale = C1.C1Report.PictureScaleEnum.Scale;
                                }
                                else
                                {
                                    // Fallback when no swing image applies: a plain text cell,
                                    // without the alignment, wrap and bold handling used for the
                                    // other columns.
                                    strAlignment = dr2[5].ToString();
                                    dblLineLeftWidth = (double)dr2[6];
                                    blnOversizedYN = Convert.ToBoolean(dr2[8].ToString());
                                    dblLocation2 = (double)dr2[9];
                                    dblLineWidth = dblLineHeight * 2;

                                    //Detail Line
                                    double dblRowTop = dblLocation + 20;
                                    Field fldD = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblRowTop, dblLineLeftWidth, dblLineWidth);
                                    fldD.Font.Name = strFieldHeadingName;
                                    fldD.Font.Size = (float)dblFontSize;
                                    fldD.CanGrow = false;
                                    fldD.Align = C1.C1Report.FieldAlignEnum.CenterTop;
                                    // The hidden-row flag from column 25 applies here too. Report
                                    // 12's price hiding does not, as HAND is not a price column.
                                    if (blnHideText)
                                    {
                                        fldD.ForeColor = fldD.BackColor;
                                    }
                                    else
                                    {
                                        fldD.ForeColor = Color.FromArgb(0, 0, 0);
                                    }
                                }
                            }
                            else
                            {
                                // Layout column 5 gives the alignment text ("Center", "Right" or
                                // anything else for left), 6 the width, 8 the oversize flag and 9
                                // the left edge.
                                strAlignment = dr2[5].ToString();
                                dblLineLeftWidth = (double)dr2[6];
                                blnOversizedYN = Convert.ToBoolean(dr2[8].ToString());
                                dblLocation2 = (double)dr2[9];
                                // Every text cell is 600 tall with CanGrow off, so text longer
                                // than two lines is clipped.
                                dblLineWidth = dblLineHeight * 2;

                                //Detail Line
                                double dblRowTop = dblLocation + 20;
                                // Cell box for this column: left from the layout, top 20 below the
                                // row top, width from the layout, height 600.
                                Field fld = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblRowTop, dblLineLeftWidth, dblLineWidth);
                                fld.Font.Name = strFieldHeadingName;
                                fld.Font.Size = (float)dblFontSize;
                                fld.CanGrow = false;
                                // Hidden values keep their space in the grid. Only the text color
                                // changes.
                                if (blnHideText || blnHidePrice)
                                {
                                    fld.ForeColor = fld.BackColor;
                                }
                                else
                                {
                                    fld.ForeColor = Color.FromArgb(0, 0, 0);
                                }
                                // Price cells get the report's "Currency" format in addition to
                                // the "$0.00" text already built into the value.
                                if (blnPrice)
                                {
                                    fld.Format = "Currency";
                                }
                                // Any alignment text other than the exact strings "Center" and
                                // "Right" falls to left alignment, including an empty value.
                                switch (strAlignment)
                                {
                                    case "Center":
                                        fld.Align = C1.C1Report.FieldAlignEnum.CenterTop;
                                        break;
                                    case "Right":
                                        fld.Align = C1.C1Report.FieldAlignEnum.RightTop;
                                        break;
                                    default:
                                        fld.Align = C1.C1Report.FieldAlignEnum.LeftTop;
                                        break;
                                }
                                // The oversize flag in layout column 8 decides word wrap, which
                                // matters with the fixed 600 height.
                                if (blnOversizedYN)
                                {
                                    fld.WordWrap = true;
                                }
                                else
                                {
                                    fld.WordWrap = false;
                                }

                                // A special-order SKU bolds whichever column set the flag. A
                                // special-order slab bolds only the TYPE cell.
                                if ((blnSpecialOrderSlab && strFieldHeader.ToUpper() == "TYPE") || blnSpecialOrderSku)
                                {
                                    fld.Font.Bold = true;
                                }
                                else
                                {
                                    fld.Font.Bold = false;
                                }
                            }
                        }

                        //Box
                        if (blnNewPage == true)
                        {
                            dblBorderTop = dblLocation + (dblLineHeight * 2) - 5;
                        }
                        else
                        {
                            dblBorderTop = dblLocation + (dblLineHeight * 2) + 10;
                        }

                        // A 20-high field spanning the full page width, used as the rule under the
                        // current row.
                        dblLineWidth = 20;
                        dblLocation2 = 0;
                        dblLineLeftWidth = dblPageWidth;
                        strFieldHeader = "BorderLineRow";
                        strFieldValue = "";
                        Field fldB = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblBorderTop, dblLineLeftWidth, dblLineWidth);

                        // With LineSlant set, the field is drawn as a line across its box. The
                        // 20-high box makes it read as a horizontal rule.
                        fldB.Anchor = C1.C1Report.AnchorEnum.Bottom;
                        fldB.LineSlant = C1.C1Report.LineSlantEnum.Up;
                        fldB.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                        fldB.Font.Bold = true;
                        fldB.ForeColor = Color.FromArgb(0, 0, 0);
                        // Cleared after the first row, so every later row on this page steps down
                        // by 600 from the one before.
                        blnNewPage = false;
                    }

                    //General Notes
                    string strGeneralNotes = GetGeneralNotes(iReportID, objQuote);

                    // The notes and totals band starts 50 below the last row's top plus 600.
                    dblPageStart = dblLocation + (dblLineHeight * 2) + 50;
                    dblLocation = dblPageStart;

                    // The notes field is 900 tall, three line heights, and word wraps within that
                    // height.
                    dblLineWidth = dblLineHeight * 3;
                    dblLocation2 = 50;
                    // The notes span from x = 50 up to the PRICE column's left edge, so they need
                    // a PRICE column to the right of 50 to have width.
                    dblLineLeftWidth = dblTP - 50;
                    strFieldHeader = "GeneralNotes";
                    strFieldValue = "GENERAL NOTES: " + strGeneralNotes;
                    Field fldN = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldN.Font.Name = strFieldHeadingName;
                    fldN.Font.Size = (float)dblFontSize;
                    fldN.ForeColor = Color.FromArgb(0, 0, 0);
                    fldN.WordWrap = true;

                    // The grid bottom is fixed at nine rows plus the notes band (6300), no matter
                    // how many rows the page has.
                    dblBU = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS + dblLineHeight * 3;

                    // dblTSub is formatted with "0.00", so 1234.5 prints as "$1234.50".
                    string strSubTotal = string.Format("${0:0.00}", dblTSub);
                    // The tax is computed from the report and quote, not from the summed rows. The
                    // total is subtotal plus that tax.
                    dblTTax = calculateTax(iReportID, objQuote);
                    string strTax = string.Format("${0:0.00}", dblTTax);

                    // Subtotal plus tax. For example, 1000.00 + 80.00 prints as "$1080.00" in the
                    // amounts box.
                    dblTTot = dblTSub + dblTTax;
                    string strTotal = string.Format("${0:0.00}", dblTTot);

                    dblLocation = dblPageStart;

                    dblLineWidth = dblLineHeight * 3;
                    // The labels box runs from 100 right of PRICE to 250 left of TOTAL. For
                    // example, with PRICE at 8000 and TOTAL at 9000 it is 650 wide.
                    dblLocation2 = dblTP + 100;
                    dblLineLeftWidth = dblTA - dblTP - 350;
                    strFieldHeader = "Totals";
                    strFieldValue = "";
                    // Every page gets the totals boxes, but only the last page fills them in, so
                    // earlier pages keep the same layout.
                    if (iPageID == iMaxPage)
                    {
                        strFieldValue = "SUB TOTAL: \nTAX: \nTOTAL: ";
                    }
                    Field fldTP = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldTP.Font.Name = strFieldHeadingName;
                    fldTP.Font.Size = 8;
                    // The three label lines sit at the bottom-right of the box, so they line up
                    // with the amounts box beside it.
                    fldTP.Align = C1.C1Report.FieldAlignEnum.RightBottom;
                    fldTP.Font.Bold = true;
                    fldTP.ForeColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblPageStart;

                    dblLineWidth = dblLineHeight * 3;
                    // The amounts box starts 250 left of TOTAL's edge, which is exactly where the
                    // labels box ends, so the two boxes touch.
                    dblLocation2 = dblTA - 250;
                    // The amounts box starts 250 left of TOTAL. Its width uses the LOCATION column
                    // edge, so LOCATION is expected to lie right of TOTAL.
                    dblLineLeftWidth = dblTL - dblTA + 200;
                    strFieldHeader = "Totals2";
                    strFieldValue = "";
                    // Same last-page test as the labels, so labels and amounts always appear
                    // together.
                    if (iPageID == iMaxPage)
                    {
                        // Three lines (subtotal, tax and total) that match the three label lines
                        // row by row.
                        strFieldValue = strSubTotal + "\n" + strTax + "\n" + strTotal;
                    }
                    Field fldT2 = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldT2.Font.Name = strFieldHeadingName;
                    fldT2.Font.Size = 8;
                    fldT2.Align = C1.C1Report.FieldAlignEnum.RightBottom;
                    fldT2.Font.Bold = true;
                    fldT2.ForeColor = Color.FromArgb(0, 0, 0);

                    //Table Line Bottom Row
                    if (iPageID == 1)
                    {
                        dblLocation = dblBU;
                    }
                    else
                    {
                        // The grid's bottom rule sits at 6300 plus the page offset.
                        dblLocation = dblBU + (dblPageEnd) * (iPageID - 1);
                    }
                    // Full-width 20-high rule closing the grid above the notes band.
                    dblLineWidth = 20;
                    dblLocation2 = 0;
                    dblLineLeftWidth = dblPageWidth;

                    strFieldHeader = "BorderLineBottomRow";
                    strFieldValue = "";
                    Field fldBR = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBR.Anchor = C1.C1Report.AnchorEnum.Bottom;
                    fldBR.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBR.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBR.Font.Bold = true;
                    fldBR.ForeColor = Color.FromArgb(0, 0, 0);

                    //Table Line Left Column
                    double dblBLoc = 0;
                    // The vertical lines use a per-page offset of dblPageEnd + 20. For page 2 that
                    // is 9905, not 9885.
                    if (iPageID > 1)
                    {
                        dblBLoc = (dblPageEnd + 20) * (iPageID - 1);
                    }
                    dblLocation = dblBLoc;

                    // Each column divider is nine rows tall (5400) and ends at the notes band.
                    dblLineWidth = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    // Each divider is a 20-wide line field at the column's left edge, so it marks
                    // the boundary to the left of that column.
                    dblLineLeftWidth = 20;
                    // If the TYPE column is not in the layout, dblTT stays 0 and this divider
                    // falls on the left margin.
                    dblLocation2 = dblTT;
                    strFieldHeader = "BorderLineLeftType";
                    strFieldValue = "";
                    Field fldBType = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    // TopAndBottom anchoring with LineSlant makes the 20-wide field read as a
                    // vertical rule running the divider's full height.
                    fldBType.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBType.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBType.Font.Bold = true;
                    fldBType.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBType.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblLineLeftWidth = 20;
                    // The divider for the HAND column, placed at the edge recorded when HAND was
                    // laid out.
                    dblLocation2 = dblTH;
                    strFieldHeader = "BorderLineLeftSwing";
                    strFieldValue = "";
                    Field fldBSwing = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBSwing.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBSwing.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBSwing.Font.Bold = true;
                    fldBSwing.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBSwing.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblLineLeftWidth = 20;
                    // Divider at the SIZE column's left edge.
                    dblLocation2 = dblTSi;
                    strFieldHeader = "BorderLineLeftSize";
                    strFieldValue = "";
                    Field fldBLSize = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBLSize.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBLSize.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBLSize.Font.Bold = true;
                    fldBLSize.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBLSize.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblLineLeftWidth = 20;
                    // Divider at the STYLE column's left edge.
                    dblLocation2 = dblTS;
                    strFieldHeader = "BorderLineLeftStyle";
                    strFieldValue = "";
                    Field fldBStyle = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBStyle.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBStyle.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBStyle.Font.Bold = true;
                    fldBStyle.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBStyle.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblLineLeftWidth = 20;
                    // Divider at the BORE column's left edge.
                    dblLocation2 = dblTB;
                    strFieldHeader = "BorderLineLeftBore";
                    strFieldValue = "";
                    Field fldBBore = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBBore.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBBore.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBBore.Font.Bold = true;
                    fldBBore.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBBore.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblLineLeftWidth = 20;
                    // Divider at the FRAME column's left edge.
                    dblLocation2 = dblTF;
                    strFieldHeader = "BorderLineLeftFrame";
                    strFieldValue = "";
                    Field fldBFrame = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBFrame.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBFrame.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBFrame.Font.Bold = true;
                    fldBFrame.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBFrame.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblLineLeftWidth = 20;
                    // Divider at the H.CASING column's left edge.
                    dblLocation2 = dblTHC;
                    strFieldHeader = "BorderLineLeftHCasing";
                    strFieldValue = "";
                    Field fldBHCasing = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBHCasing.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBHCasing.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBHCasing.Font.Bold = true;
                    fldBHCasing.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBHCasing.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblLineLeftWidth = 20;
                    // Divider at the O.CASING column's left edge.
                    dblLocation2 = dblTOC;
                    strFieldHeader = "BorderLineLeftOCasing";
                    strFieldValue = "";
                    Field fldBOCasing = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBOCasing.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBOCasing.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBOCasing.Font.Bold = true;
                    fldBOCasing.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBOCasing.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblLineLeftWidth = 20;
                    // Divider at the HINGES column's left edge.
                    dblLocation2 = dblTHi;
                    strFieldHeader = "BorderLineLeftHinges";
                    strFieldValue = "";
                    Field fldBHH = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBHH.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBHH.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBHH.Font.Bold = true;
                    fldBHH.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBHH.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblLineLeftWidth = 20;
                    // Divider at the THRESHOLD column's left edge.
                    dblLocation2 = dblTTh;
                    strFieldHeader = "BorderLineLeftThreshold";
                    strFieldValue = "";
                    Field fldBBottomRail = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBBottomRail.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBBottomRail.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBBottomRail.Font.Bold = true;
                    fldBBottomRail.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBBottomRail.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    // The PRICE divider and the two outer margins run the full page height, 9885,
                    // so they also frame the notes and picture area.
                    dblLineWidth = dblPageEnd;
                    dblLineLeftWidth = 20;
                    // The PRICE divider is full page height, so it also separates the notes from
                    // the totals boxes and the swing legend below the grid.
                    dblLocation2 = dblTP;
                    strFieldHeader = "BorderLineLeftPrice";
                    strFieldValue = "";
                    Field fldBPrice = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBPrice.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBPrice.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBPrice.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBPrice.Font.Bold = true;
                    fldBPrice.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblLineLeftWidth = 20;
                    // Divider at the QTY column's left edge. It is nine rows tall like the other
                    // inner dividers.
                    dblLocation2 = dblTQ;
                    strFieldHeader = "BorderLineLeftQty";
                    strFieldValue = "";
                    Field fldBQty = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBQty.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBQty.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBQty.Font.Bold = true;
                    fldBQty.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBQty.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblLineLeftWidth = 20;
                    // Divider at the TOTAL column's left edge, which is also where the labels box
                    // ends and the amounts box begins.
                    dblLocation2 = dblTA;
                    strFieldHeader = "BorderLineLeftTotal";
                    strFieldValue = "";
                    Field fldBTotal = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBTotal.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBTotal.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBTotal.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBTotal.Font.Bold = true;
                    fldBTotal.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblLineHeight * 2 * RECORDS_PER_PAGE_DOORS;
                    dblLineLeftWidth = 20;
                    // Divider at the LOCATION & NOTES column's left edge.
                    dblLocation2 = dblTL;
                    strFieldHeader = "BorderLineLeftLocation";
                    strFieldValue = "";
                    Field fldBLocation = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBLocation.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBLocation.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBLocation.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBLocation.Font.Bold = true;
                    fldBLocation.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblPageEnd;
                    // Left page margin at x = 0, full page height.
                    dblLocation2 = 0;
                    dblLineLeftWidth = 20;
                    strFieldHeader = "BorderLineLeftMargin";
                    strFieldValue = "";
                    Field fldBMargin = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBMargin.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBMargin.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBMargin.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBMargin.Font.Bold = true;
                    fldBMargin.BorderColor = Color.FromArgb(0, 0, 0);

                    dblLocation = dblBLoc;

                    dblLineWidth = dblPageEnd;
                    // Right page margin at dblPageWidth, the same width passed in for the
                    // horizontal rules, so the frame closes at the right edge.
                    dblLocation2 = dblPageWidth;
                    dblLineLeftWidth = 20;
                    strFieldHeader = "BorderLineRightMargin";
                    strFieldValue = "";
                    Field fldBMargin2 = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                    fldBMargin2.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
                    fldBMargin2.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBMargin2.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBMargin2.Font.Bold = true;
                    fldBMargin2.BorderColor = Color.FromArgb(0, 0, 0);

                    //----Formats Dynamic Ledger
                    #region-----Dynamic Ledger
                    m_strExpr = "PageID = " + iPageID;
                    // Gathers the distinct picture files for this page. Paths that do not exist
                    // are skipped.
                    dr = objData.Tables[strDatabase].Select(m_strExpr);

                    // Columns 18 to 21 hold the door, H-casing, O-casing and hinge picture paths.
                    // Rows are read in Select order, so that order decides which files fit under
                    // the caps.
                    foreach (DataRow drI in dr)
                    {
                        int iCount = -1;
                        string strImage_Door = "";
                        string strImage_HCasing = "";
                        string strImage_OCasing = "";
                        string strImage_Hinge = "";

                        // File.Exists returns false for an empty or null path, so rows without a
                        // picture add nothing to the lists.
                        strImage_Door = drI[18].ToString();
                        strImage_HCasing = drI[19].ToString();
                        strImage_OCasing = drI[20].ToString();
                        strImage_Hinge = drI[21].ToString();

                        if (File.Exists(strImage_Door))
                        {
                            iCount = -1;
                            iCount = arrImageFile_DoorStyle.IndexOf(strImage_Door);
                            // At most 10 door styles and 10 casings are kept, and extra distinct
                            // files are dropped. The H and O casings share a single list, so
                            // together they are capped at 10.
                            if (iCount == -1 && arrImageFile_DoorStyle.Count < 10)
                            {
                                arrImageFile_DoorStyle.Add(strImage_Door);
                            }
                        }

                        if (File.Exists(strImage_HCasing))
                        {
                            iCount = -1;
                            iCount = arrImageFile_HCasing.IndexOf(strImage_HCasing);
                            if (iCount == -1 && arrImageFile_HCasing.Count < 10)
                            {
                                arrImageFile_HCasing.Add(strImage_HCasing);
                            }
                        }

                        if (File.Exists(strImage_OCasing))
                        {
                            iCount = -1;
                            // The O-casing path is searched in the same list as the H-casings. A
                            // file used as both appears only once.
                            iCount = arrImageFile_HCasing.IndexOf(strImage_OCasing);
                            if (iCount == -1 && arrImageFile_HCasing.Count < 10)
                            {
                                arrImageFile_HCasing.Add(strImage_OCasing);
                            }
                        }

                        if (File.Exists(strImage_Hinge))
                        {
                            iCount = -1;
                            iCount = arrImageFile_HHinge.IndexOf(strImage_Hinge);
                            // At most three hinge pictures are kept, to match the three hinge
                            // slots laid out below.
                            if (iCount == -1 && arrImageFile_HHinge.Count < 3)
                            {
                                arrImageFile_HHinge.Add(strImage_Hinge);
                            }
                        }
                    }

                    // Door-style slots are numbered from 1. The slot number picks both the row (1
                    // to 5 upper, 6 to 10 lower) and the x position.
                    i = 1;
                    // The count is read before the loop, so the half-size layout applies to every
                    // door picture on the page once there are more than five.
                    int iDoorStyleCount = 0;

                    // Door-style pictures are 2500 tall and 1250 wide, with a 400 caption band
                    // under them.
                    double dblPicture = 2500;
                    double dblPictureHalf = 1250;
                    double dblPictureLine = 400;
                    double dblPictureTotal = 0;
                    // Top of the casing and hinge tables. It starts under the grid and moves to
                    // the door-picture row top once any door style is drawn.
                    double dblLocTable = 0;

                    // The default top for the casing and hinge tables is just below the grid, at
                    // 6400 plus the page offset. It is replaced once any door-style picture is
                    // placed.
                    if (iPageID == 1)
                    {
                        dblLocTable = dblBU + 100;
                    }
                    else
                    {
                        dblLocTable = dblBU + 100 + (dblPageEnd * (iPageID - 1));
                    }

                    //Add Door Style Images
                    iDoorStyleCount = arrImageFile_DoorStyle.Count;
                    foreach (string strDoorStyle in arrImageFile_DoorStyle)
                    {
                        string strImageLocation = "";
                        strFieldHeader = "Picture";
                        strFieldValue = "";

                        // Quotes are doubled so that a path containing an apostrophe does not
                        // break the DataTable filter.
                        m_strExpr = "PageID = " + iPageID + " AND ImageFile_Door = '" + strDoorStyle.Replace("'", "''") + "'";
                        dr = objData.Tables[strDatabase].Select(m_strExpr);

                        // The caption lists the column 1 value of every row on the page that uses
                        // this door style, separated by commas.
                        foreach (DataRow drF in dr)
                        {
                            if (string.IsNullOrEmpty(strImageLocation))
                            {
                                strImageLocation = drF[1].ToString();
                            }
                            else
                            {
                                strImageLocation = strImageLocation + ", " + drF[1].ToString();
                            }
                        }

                        // With more than five styles, every picture is drawn at half size (1250
                        // tall, 625 wide) in two rows of five. Styles 6 to 10 go on the lower row.
                        if (iDoorStyleCount > 5)
                        {
                            double dblDP = dblPicture / 2;
                            double dblDPH = dblPictureHalf / 2;
                            double dblDPL = dblPictureLine / 2;
                            dblLineWidth = dblDP;
                            dblLineLeftWidth = dblDPH;
                            // Slots 1 to 5 take the upper row, at the same top the full-size
                            // pictures would use.
                            if (i < 6)
                            {
                                if (iPageID == 1)
                                {
                                    // The upper row's top is 9885 - 2500 - 400 - 500 = 6485 from
                                    // the page top.
                                    dblLocation = dblPageEnd - dblPicture - dblPictureLine - 500;
                                }
                                else
                                {
                                    dblLocation = dblPageEnd - dblPicture - dblPictureLine - 500 + (dblPageEnd * (iPageID - 1));
                                }

                                switch (i)
                                {
                                    case 1:
                                        // Slot 1 is always 100 from the left edge.
                                        dblLocation2 = 100;
                                        break;
                                    case 2:
                                        // Slot 2's x (width + 200) equals the general formula for
                                        // i = 2. At half width that is 625 + 200 = 825.
                                        dblLocation2 = dblLineLeftWidth + 200;
                                        break;
                                    case 3:
                                    case 4:
                                    case 5:
                                        // X position for slots 3 to 5 is (width + 100) * (i - 1) +
                                        // 100. At half width, slot 3 is 725 * 2 + 100 = 1550.
                                        dblLocation2 = ((dblLineLeftWidth) + 100) * (i - 1) + 100;
                                        break;
                                }

                                // At half size the caption starts 100 below the picture. On page 1
                                // that is 6485 + 1250 + 100 = 7835.
                                dblPictureTotal = dblLocation + dblDP + 100;
                            }
                            else
                            {
                                //More than 5 images: the 6th and later go on a 2nd row
                                if (iPageID == 1)
                                {
                                    // The lower row's top is 9885 - 1250 - 200 - 400 = 8035 from
                                    // the page top.
                                    dblLocation = dblPageEnd - dblDP - dblDPL - 400;
                                }
                                else
                                {
                                    dblLocation = dblPageEnd - dblDP - dblDPL - 400 + (dblPageEnd * (iPageID - 1));
                                }
                                switch (i)
                                {
                                    case 6:
                                        // Slot 6 restarts at x = 100, directly below slot 1.
                                        dblLocation2 = 100;
                                        break;
                                    case 7:
                                        dblLocation2 = dblLineLeftWidth + 200;
                                        break;
                                    case 8:
                                    case 9:
                                    case 10:
                                        // The lower row reuses the upper row's x values, shifted
                                        // by five slots. Slot 8 is at 725 * 2 + 100 = 1550, under
                                        // slot 3.
                                        dblLocation2 = ((dblLineLeftWidth) + 100) * (i - 6) + 100;
                                        break;
                                }
                                // On page 1 the lower row's caption starts at 8035 + 1250 + 100 =
                                // 9385.
                                dblPictureTotal = dblLocation + dblDP + 100;
                            }

                            if (iPageID == 1)
                            {
                                // When the pictures are halved, the casing and hinge tables still
                                // start at the full-size row top (6485), level with the upper row.
                                dblLocTable = dblPageEnd - dblPicture - dblPictureLine - 500;
                            }
                            else
                            {
                                dblLocTable = dblPageEnd - dblPicture - dblPictureLine - 500 + (dblPageEnd * (iPageID - 1));
                            }
                        }
                        else
                        {
                            if (iPageID == 1)
                            {
                                // Full-size pictures all sit on one row, 6485 from the page top.
                                dblLocation = dblPageEnd - dblPicture - dblPictureLine - 500;
                            }
                            else
                            {
                                dblLocation = dblPageEnd - dblPicture - dblPictureLine - 500 + (dblPageEnd * (iPageID - 1));
                            }

                            dblLineWidth = dblPicture;
                            dblLineLeftWidth = dblPictureHalf;
                            // The casing and hinge tables start level with the door pictures.
                            dblLocTable = dblLocation;
                            switch (i)
                            {
                                case 1:
                                    // The first picture is 100 from the left edge, and the next
                                    // starts 1450 from it.
                                    dblLocation2 = 100;
                                    break;
                                case 2:
                                    dblLocation2 = dblLineLeftWidth + 200;
                                    break;
                                default:
                                    // At full size, slot 3 is at (1250 + 100) * 2 + 100 = 2800,
                                    // and each later slot is 1350 further right.
                                    dblLocation2 = ((dblLineLeftWidth) + 100) * (i - 1) + 100;
                                    break;
                            }
                            // Captions start 100 below the picture's bottom and are 750 tall.
                            dblPictureTotal = dblLocation + dblPicture + 100;
                        }

                        //Add Image
                        Field fldP = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                        fldP.Picture = strDoorStyle;
                        fldP.PictureAlign = C1.C1Report.PictureAlignEnum.CenterBottom;
                        fldP.PictureScale = C1.C1Report.PictureScaleEnum.Scale;

                        //Add Image Location
                        dblLocation = dblPictureTotal;
                        // Each caption is 750 tall and as wide as its picture, so long location
                        // lists wrap inside that width.
                        dblLineWidth = dblPictureLine + 350;
                        strFieldHeader = "ImageLocation";
                        strFieldValue = strImageLocation;
                        Field fldPL = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                        fldPL.Font.Name = strFieldHeadingName;
                        fldPL.Font.Size = (float)dblFontSize;
                        fldPL.Font.Bold = false;
                        fldPL.ForeColor = Color.FromArgb(0, 0, 0);
                        fldPL.Align = C1.C1Report.FieldAlignEnum.CenterTop;

                        // Advanced after each picture, so the next picture takes the next slot.
                        i = i + 1;
                    }

                    //Add 10 Casing Images
                    bool blnCasingWordWrap = false;
                    i = 1;
                    // Each casing slot's position depends on both i and the total count. Slot 3 is
                    // the top of column 2 with four casings, but the bottom of column 1 with six.
                    foreach (string strHCasing in arrImageFile_HCasing)
                    {
                        dblLineWidth = 400;
                        dblLineLeftWidth = 2000;
                        // Reset each pass because the 9–10 casing layout narrows the caption gap
                        // to 200. The hinge loop also sets it back to 400.
                        dblPictureLine = 400;
                        // Casing pictures sit in two columns starting at x = 6750. The second
                        // column is at 6750 + 2000 + 100 = 8850.
                        dblLocation2 = 6750;

                        // The casing count picks the grid: up to 4 gives 2 per column at 1200
                        // tall, 5–6 gives 3 per column at 600, 7–8 gives 4 per column at 400, and
                        // 9–10 gives 5 per column at 400 with a 200 caption gap.
                        if (arrImageFile_HCasing.Count < 5)
                        {
                            dblLineWidth = 1200;
                            dblLineLeftWidth = 2000;

                            switch (i)
                            {
                                case 1:
                                    dblLocation = dblLocTable;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 2:
                                    dblLocation = dblLocTable + dblLineWidth + dblPictureLine;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 3:
                                    dblLocation = dblLocTable;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                                case 4:
                                    dblLocation = dblLocTable + dblLineWidth + dblPictureLine;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                            }
                        }
                        // With 5 casings, column 1 holds three pictures and column 2 holds two.
                        if (arrImageFile_HCasing.Count > 4 && arrImageFile_HCasing.Count < 7)
                        {
                            dblLineWidth = 600;
                            dblLineLeftWidth = 2000;

                            switch (i)
                            {
                                case 1:
                                    dblLocation = dblLocTable;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 2:
                                    dblLocation = dblLocTable + dblLineWidth + dblPictureLine;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 3:
                                    dblLocation = dblLocTable + ((dblLineWidth + dblPictureLine) * 2);
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 4:
                                    dblLocation = dblLocTable;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                                case 5:
                                    dblLocation = dblLocTable + dblLineWidth + dblPictureLine;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                                case 6:
                                    dblLocation = dblLocTable + ((dblLineWidth + dblPictureLine) * 2);
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                            }
                        }
                        // Seven or eight casings use 400-tall pictures spaced 800 apart, four per
                        // column.
                        if (arrImageFile_HCasing.Count > 6 && arrImageFile_HCasing.Count < 9)
                        {
                            dblLineWidth = 400;
                            dblLineLeftWidth = 2000;
                            switch (i)
                            {
                                case 1:
                                    dblLocation = dblLocTable;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 2:
                                    dblLocation = dblLocTable + dblLineWidth + dblPictureLine;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 3:
                                    dblLocation = dblLocTable + ((dblLineWidth + dblPictureLine) * 2);
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 4:
                                    dblLocation = dblLocTable + ((dblLineWidth + dblPictureLine) * 3);
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 5:
                                    dblLocation = dblLocTable;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                                case 6:
                                    dblLocation = dblLocTable + dblLineWidth + dblPictureLine;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                                case 7:
                                    dblLocation = dblLocTable + ((dblLineWidth + dblPictureLine) * 2);
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                                case 8:
                                    dblLocation = dblLocTable + ((dblLineWidth + dblPictureLine) * 3);
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                            }
                        }
                        // Nine or ten casings are spaced 600 apart, 400 for the picture and 200
                        // for the caption. Five per column fill 3000 below the table top.
                        if (arrImageFile_HCasing.Count > 8 && arrImageFile_HCasing.Count < 11)
                        {
                            dblLineWidth = 400;
                            dblPictureLine = 200;
                            dblLineLeftWidth = 2000;
                            switch (i)
                            {
                                case 1:
                                    dblLocation = dblLocTable;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 2:
                                    dblLocation = dblLocTable + dblLineWidth + dblPictureLine;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 3:
                                    dblLocation = dblLocTable + ((dblLineWidth + dblPictureLine) * 2);
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 4:
                                    dblLocation = dblLocTable + ((dblLineWidth + dblPictureLine) * 3);
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 5:
                                    dblLocation = dblLocTable + ((dblLineWidth + dblPictureLine) * 4);
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    break;
                                case 6:
                                    dblLocation = dblLocTable;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                                case 7:
                                    dblLocation = dblLocTable + dblLineWidth + dblPictureLine;
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                                case 8:
                                    dblLocation = dblLocTable + ((dblLineWidth + dblPictureLine) * 2);
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                                case 9:
                                    dblLocation = dblLocTable + ((dblLineWidth + dblPictureLine) * 3);
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                                case 10:
                                    dblLocation = dblLocTable + ((dblLineWidth + dblPictureLine) * 4);
                                    dblPictureTotal = dblLocation + dblLineWidth;
                                    dblLocation2 = 6750 + dblLineLeftWidth + 100;
                                    break;
                            }
                        }

                        //HCasing
                        if (i <= arrImageFile_HCasing.Count)
                        {
                            strFieldHeader = "CImage";
                            strFieldValue = "";
                            // Casing pictures are anchored top centre, unlike the door and hinge
                            // pictures, which sit at the bottom of their boxes.
                            Field fldCI = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                            fldCI.Picture = strHCasing;
                            fldCI.PictureAlign = C1.C1Report.PictureAlignEnum.CenterTop;
                            fldCI.PictureScale = C1.C1Report.PictureScaleEnum.Scale;

                            //Add Image Location
                            dblLocation = dblPictureTotal;
                            dblLineWidth = dblPictureLine;
                            strFieldHeader = "ImageLocation";
                            strFieldValue = "";
                            // The caption is the description of the first row that uses this file,
                            // looked up first as an H casing (column 13) and then as an O casing
                            // (column 15). It is empty when neither matches.
                            m_strExpr = "ImageFile_HCasing = '" + strHCasing.Replace("'", "''") + "'";
                            dr = objData.Tables[strDatabase].Select(m_strExpr);
                            if (dr.Length > 0)
                            {
                                strFieldValue = dr[0][13].ToString();
                            }
                            else
                            {
                                m_strExpr = "ImageFile_OCasing = '" + strHCasing.Replace("'", "''") + "'";
                                dr = objData.Tables[strDatabase].Select(m_strExpr);
                                if (dr.Length > 0)
                                {
                                    strFieldValue = dr[0][15].ToString();
                                }
                            }
                            Field fldCIL = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                            fldCIL.Font.Name = strFieldHeadingName;
                            fldCIL.Font.Size = (float)dblFontSize;
                            fldCIL.ForeColor = Color.FromArgb(0, 0, 0);
                            fldCIL.Align = C1.C1Report.FieldAlignEnum.CenterTop;
                            // The caption wraps when blnCasingWordWrap is false and stays on one
                            // line when it is true.
                            if (blnCasingWordWrap)
                            {
                                fldCIL.WordWrap = false;
                            }
                            else
                            {
                                fldCIL.WordWrap = true;
                            }
                        }
                        // Advanced after each casing so the next one takes the next slot in the
                        // chosen layout.
                        i = i + 1;
                    }

                    //Add Hinge Images
                    i = 1;
                    dblPictureLine = 400;
                    foreach (string strHinge in arrImageFile_HHinge)
                    {
                        // Each hinge picture is 1200 wide and 600 tall, stacked from the table
                        // top.
                        dblLineWidth = 600;
                        dblLineLeftWidth = 1200;
                        dblPictureTotal = 0;
                        dblLocation = dblLocTable;
                        // Hinge pictures form one column at x = 10400. Each is 600 tall, and the
                        // slots are 1050 apart.
                        dblLocation2 = 10400;

                        // With the table top at 6485, hinges sit at 6485, 7535 and 8585, and each
                        // caption starts 600 below its picture.
                        switch (i)
                        {
                            case 1:
                                dblPictureTotal = dblLocation + dblLineWidth;
                                break;
                            case 2:
                                dblLocation = dblLocation + dblLineWidth + dblPictureLine + 50;
                                dblPictureTotal = dblLocation + dblLineWidth;
                                break;
                            case 3:
                                dblLocation = dblLocation + ((dblLineWidth + dblPictureLine + 50) * 2);
                                dblPictureTotal = dblLocation + dblLineWidth;
                                break;
                        }

                        // Only the first three hinges are drawn, and the list never holds more.
                        if (i < 4)
                        {
                            //Hinge Image
                            strFieldHeader = "HImage";
                            strFieldValue = "";
                            Field fldHHI = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                            fldHHI.Picture = strHinge;
                            fldHHI.PictureAlign = C1.C1Report.PictureAlignEnum.CenterBottom;
                            fldHHI.PictureScale = C1.C1Report.PictureScaleEnum.Scale;

                            dblLocation = dblPictureTotal;
                            // Hinge captions are 450 tall, which leaves 0 to spare before the next
                            // slot (600 + 450 = 1050).
                            dblLineWidth = 450;
                            strFieldHeader = "ImageLocation";
                            // The caption is the hinge description (column 17) of the first
                            // matching row. If no row matches, the previous field's text carries
                            // over.
                            m_strExpr = "ImageFile_Hinge = '" + strHinge.Replace("'", "''") + "'";
                            // The lookup covers the whole quote table, and the caption is the
                            // first matching row's hinge text.
                            dr = objData.Tables[strDatabase].Select(m_strExpr);
                            if (dr.Length > 0)
                            {
                                strFieldValue = dr[0][17].ToString();
                            }
                            Field fldHHIL = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                            fldHHIL.Font.Name = strFieldHeadingName;
                            fldHHIL.Font.Size = (float)dblFontSize;
                            fldHHIL.ForeColor = Color.FromArgb(0, 0, 0);
                            fldHHIL.Align = C1.C1Report.FieldAlignEnum.CenterTop;
                        }
                        i = i + 1;
                    }

                    //Add Swing Bottoms
                    for (i = 1; i < 5; i++)
                    {
                        // Legend boxes start 1000 by 1000, and the lower pair is narrowed to 900
                        // wide.
                        dblLineWidth = 1000;
                        dblLineLeftWidth = 1000;
                        string strImageFile_SSwing = "";

                        if (iPageID == 1)
                        {
                            // The legend's top is 9885 - 2500 - 400 - 100 = 6885 within the page.
                            dblLocation = dblPageEnd - dblPicture - dblPictureLine - 100;
                        }
                        else
                        {
                            dblLocation = dblPageEnd - dblPicture - dblPictureLine - 100 + (dblPageEnd * (iPageID - 1));
                        }

                        // Slots 1 and 3 are in the left column at PRICE + 400, and slots 2 and 4
                        // in the right column.
                        switch (i)
                        {
                            case 1:
                                // With PRICE at 8000, the left legend pictures sit at x = 8400.
                                dblLocation2 = dblTP + 400;
                                strImageFile_SSwing = strPathExe + "\\Images\\Swing_LH.png";
                                break;
                            case 2:
                                // The right-hand picture sits 400 + 1000 + 600 = 2000 right of
                                // PRICE.
                                dblLocation2 = dblTP + 400 + dblLineLeftWidth + 600;
                                strImageFile_SSwing = strPathExe + "\\Images\\Swing_RH.png";
                                break;
                            case 3:
                                // The lower pair is 1250 below the upper pair: the 1000 box height
                                // plus a 250 gap. On page 1 that places it at 8135.
                                dblLocation = dblLocation + dblLineWidth + 250;
                                dblLocation2 = dblTP + 400;
                                strImageFile_SSwing = strPathExe + "\\Images\\Swing_TAstLH.png";
                                dblLineLeftWidth = 900;
                                break;
                            case 4:
                                dblLocation = dblLocation + dblLineWidth + 250;
                                // The width is read here while it is still 1000, before it is
                                // narrowed to 900, so the right-hand T-Ast lines up with the
                                // top-right picture.
                                dblLocation2 = dblTP + 400 + dblLineLeftWidth + 600;
                                strImageFile_SSwing = strPathExe + "\\Images\\Swing_TAstRH.png";
                                dblLineLeftWidth = 900;
                                break;
                        }

                        // A missing legend file skips only that slot. The other legend pictures
                        // are still drawn.
                        if (!string.IsNullOrEmpty(strImageFile_SSwing) && File.Exists(strImageFile_SSwing))
                        {
                            //Swing Image
                            strFieldHeader = "SImage";
                            strFieldValue = "";
                            Field fldSI = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);
                            fldSI.Picture = strImageFile_SSwing;
                            fldSI.PictureAlign = C1.C1Report.PictureAlignEnum.CenterBottom;
                            fldSI.PictureScale = C1.C1Report.PictureScaleEnum.Scale;
                        }
                    }

                    //Add Line Border Bottom
                    if (iPageID == 1)
                    {
                        // On page 1 the closing rule is at 9885, the bottom of the page's band.
                        dblLocation = dblPageEnd;
                    }
                    else
                    {
                        // The closing rule at the very bottom of the page, at dblPageEnd * N for
                        // page N.
                        dblLocation = dblPageEnd + (dblPageEnd * (iPageID - 1));
                    }

                    // A 20-high, full-width rule like the row and grid rules.
                    dblLineWidth = 20;
                    dblLocation2 = 0;
                    dblLineLeftWidth = dblPageWidth;

                    strFieldHeader = "BorderLineBottom";
                    strFieldValue = "";
                    Field fldBR2 = s0.Fields.Add(strFieldHeader, strFieldValue, dblLocation2, dblLocation, dblLineLeftWidth, dblLineWidth);

                    // Anchored to the bottom and drawn as a line, so the field reads as a
                    // horizontal rule across the page.
                    fldBR2.Anchor = C1.C1Report.AnchorEnum.Bottom;
                    fldBR2.LineSlant = C1.C1Report.LineSlantEnum.Up;
                    fldBR2.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
                    fldBR2.Font.Bold = true;
                    fldBR2.ForeColor = Color.FromArgb(0, 0, 0);
                    #endregion
                }
                #endregion
            }
            catch (System.Exception exc)
            {
                // The message and a fixed tag go to objMisc.displayMessage. Fields added before
                // the exception stay in the section, and the rest are never added.
                objMisc.displayMessage(exc.Message, "C_OseRpt:CPD ED", true, true);
            }
        }
    }
}
