/*
 * Builds the in-memory tables and the repeating page header that the quote reports in this class
 * draw on. CreateTables adds five empty tables to the shared objData DataSet, each with a fixed
 * schema. CreatePageHeaderLayout lays out the header section of objC1Report. It reads the company
 * logo and ribbon colours through GetDbaseValueOSE and takes the column captions from rows in the
 * tblReport_DetailsLayout table that CreateTables defined. CreateTables must therefore run before
 * the header is laid out, and that table must hold its rows by then. Both methods catch every
 * exception and report it through objMisc.displayMessage instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using C1.C1Report;
using ICSharpCode.SharpZipLib.Zip;

namespace Zenvono.QG
{
    partial class clsOseReports
    {
        #region "Procedure Definitions"

        /// <summary>
        /// Adds five empty, typed tables to objData: tblCommon_POS, tblTakeoffLabels,
        /// tblSameRecords, tblReport_DetailsLayout and tblReport_Quote. No rows are added here. A
        /// DataSet rejects a second table with the same name, so a second call on the same objData
        /// throws at the first Add. That exception is caught below and shown as a message, and no
        /// later tables are added.
        /// </summary>
        private void CreateTables()
        {
            try
            {
                // The same two variables are reused for every table and column. Each column must
                // be a new DataColumn, because one column object can belong to only one table.
                DataColumn c;
                DataTable t;

                // Holds an integer ID and a display name for each row.
                t = new DataTable("tblCommon_POS");

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "ID";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Displayname";
                t.Columns.Add(c);

                // A table has to be attached to objData before code elsewhere can reach it by name
                // through objData.Tables.
                objData.Tables.Add(t);

                t = new DataTable("tblTakeoffLabels");

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "takeoffID";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Label";
                t.Columns.Add(c);

                objData.Tables.Add(t);

                // A ReportID-style integer key, a string phase, a Boolean flag and a takeoff ID
                // make up each row.
                t = new DataTable("tblSameRecords");

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "SameRecordID";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "CPhase";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "ExtDoorYN";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "TakeoffID";
                t.Columns.Add(c);

                objData.Tables.Add(t);

                // Describes the detail columns of a report. CreatePageHeaderLayout reads
                // ColumnName, Alignment, ColumnWidth and ColumnStartLocation by position, as
                // indexes 3, 5, 6 and 9. Those indexes follow the order in which the columns are
                // added below, so inserting, removing or reordering a column here shifts them.
                t = new DataTable("tblReport_DetailsLayout");

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "ReportID";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Column";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "IncludeYN";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "ColumnName";
                t.Columns.Add(c);

                // Seq is the sort key for the header captions, read in ascending order.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "Seq";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Alignment";
                t.Columns.Add(c);

                // ColumnWidth and ColumnStartLocation are Doubles, and the header code casts them
                // straight to double, so rows must store Double values there.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "ColumnWidth";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "ColumnSpacing";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "WrapTextYN";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "ColumnStartLocation";
                t.Columns.Add(c);

                objData.Tables.Add(t);

                // The widest table: one row per quote line, holding string product fields (SKUs,
                // descriptions, image file paths), a label quantity, two Double price fields and
                // several Boolean flags.
                t = new DataTable("tblReport_Quote");

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "PageID";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Labels";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Notes";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "DoorStyle";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "DoorType";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "DoorThickness";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Swing";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Size";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "Bore";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "SlabSku";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "JambSku";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "JambDescription";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "HCasingSku";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "HCasingDescription";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "OCasingSku";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "OCasingDescription";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "HingeSku";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "HingeDescription";
                t.Columns.Add(c);

                // The four ImageFile_ columns are plain strings; this schema does not check
                // whether they name existing files.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "ImageFile_Door";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "ImageFile_HCasing";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "ImageFile_OCasing";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "ImageFile_Hinge";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Int32");
                c.ColumnName = "LabelQty";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "Retail_Pkg";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Double");
                c.ColumnName = "TotalPkgPrice";
                t.Columns.Add(c);

                // DummyRecordYN, NotesRecordYN and the Contains flags are Booleans, so rows set
                // them to true or false or leave them DBNull.
                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "DummyRecordYN";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.String");
                c.ColumnName = "ThresholdDescription";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "ContainsBallCatchsYN";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "NotesRecordYN";
                t.Columns.Add(c);

                c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "ContainsTAstrYN";
                t.Columns.Add(c);

                // The quote table is added last. An exception on any earlier Add stops the later
                // tables, including this one, from being created.
                objData.Tables.Add(t);
            }
            catch (Exception ex)
            {
                // Shows the exception message with the tag C_OseRpt:CT. The two Boolean arguments
                // are passed straight to displayMessage.
                objMisc.displayMessage(ex.Message, "C_OseRpt:CT", true, true);
            }
        }

        /// <summary>
        /// Fills the PageHeader section of objC1Report with fields that repeat on every page. The
        /// layout runs top to bottom: a top rule, then the sold-to and ship-to block on the left. A
        /// logo goes in the middle and the document-type lines sit on the right. A centred report
        /// title follows, then a rule and a row with the quote number, salesperson and page count.
        /// A row of coloured column captions comes next, and bottom and side rules close it.
        /// iReportID picks the title and the widths in the secondary row, and iPosID picks where
        /// the logo path comes from. Every position is a fixed offset from the top.
        /// </summary>
        private void CreatePageHeaderLayout(double dblPageWidth,
                                            clsQuote objQuote,
                                            int iReportID,
                                            int iPosID)
        {
            // When this is true, the caption text is drawn in black instead of white because the
            // ribbon colour is light.
            bool blnIsInverted = false;

            // Each ribbon channel defaults to 192 and keeps that value when its lookup returns
            // null.
            int iHeaderRibbonRGB1 = 192;
            int iHeaderRibbonRGB2 = 192;
            int iHeaderRibbonRGB3 = 192;

            // dblCurYLoc is the running top of the next row. The section height of 1465 is just
            // above the bottom rule, which the trace ends at y 1460.
            double dblCurYLoc = 0;
            double dblSectionHeight = 1465;
            double dblLineHeight = 200;
            double dblSmallFontSize = 6.75;
            double dblFontSize = 8;

            double dblXLoc = 0;
            double dblYLoc = 0;
            double dblWidth = 0;
            double dblHeight = 0;

            // Left edges and widths for the secondary row: the Quote# caption (1), its value (1B),
            // the Salesperson caption (2), its value (2B) and the page counter (3). They are set
            // again once iReportID is known.
            double dblFldSecondary1Left = 0;
            double dblFldSecondary1Width = 0;
            double dblFldSecondary1BLeft = 0;
            double dblFldSecondary1BWidth = 0;
            double dblFldSecondary2Left = 0;
            double dblFldSecondary2Width = 0;
            double dblFldSecondary2BLeft = 0;
            double dblFldSecondary2BWidth = 0;
            double dblFldSecondary3Left = 0;
            double dblFldSecondary3Width = 0;

            string strFont = "Arial";
            string strFldName = "";
            string strFldText = "";
            string strLogo = "";

            Field objFldQ;
            DataRow[] objRs;
            object objDbValue = null;

            try
            {
                // A new clsData supplies the default banner path and the UseDefaultBannerFileYN
                // flag that is used further down.
                clsData objCompanyData = new clsData();

                // POS 0 uses the company banner from clsData. Any other POS looks up LogoFile for
                // that PosID. If the lookup returns null, strLogo stays empty, and the
                // default-banner branch below decides whether any picture appears.
                if (iPosID == 0)
                {
                    strLogo = objCompanyData.CompanyBanner;
                }
                else
                {
                    // iPosID is an int, so it is concatenated as a number into the WHERE clause.
                    m_strSQL = "SELECT LogoFile FROM tblCommon_Company " +
                               "WHERE PosID = " + iPosID;

                    objDbValue = GetDbaseValueOSE(m_strSQL);

                    if (objDbValue != null)
                    {
                        strLogo = objDbValue.ToString();
                    }
                }

                // Each channel is read with its own query. A value that is not an integer string
                // makes Convert.ToInt32 throw, and the catch below handles it.
                m_strSQL = "SELECT HeaderRibbonRGB1 FROM tblCommon_Quote";
                objDbValue = GetDbaseValueOSE(m_strSQL);
                if (objDbValue != null)
                {
                    iHeaderRibbonRGB1 = Convert.ToInt32(objDbValue.ToString());
                }

                // objDbValue is reset before each lookup, so a stale value from the previous query
                // cannot be used if the next call leaves it unchanged.
                objDbValue = null;
                m_strSQL = "SELECT HeaderRibbonRGB2 FROM tblCommon_Quote";
                objDbValue = GetDbaseValueOSE(m_strSQL);
                if (objDbValue != null)
                {
                    iHeaderRibbonRGB2 = Convert.ToInt32(objDbValue.ToString());
                }

                objDbValue = null;
                m_strSQL = "SELECT HeaderRibbonRGB3 FROM tblCommon_Quote";
                objDbValue = GetDbaseValueOSE(m_strSQL);
                if (objDbValue != null)
                {
                    iHeaderRibbonRGB3 = Convert.ToInt32(objDbValue.ToString());
                }

                // The sum of the three channels picks the caption text colour. With the defaults,
                // 192 + 192 + 192 = 576 reaches the threshold, so the text is black. A ribbon of
                // (0, 0, 128) sums to 128, so the text is white.
                int iTotal = iHeaderRibbonRGB1 +
                             iHeaderRibbonRGB2 +
                             iHeaderRibbonRGB3;

                if (iTotal >= 576)
                {
                    blnIsInverted = true;
                }

                Section objPageHeaderLayout;
                // Gets the report's existing PageHeader section and fixes its size. With CanGrow
                // and CanShrink off, fields placed past 1465 are not given extra room. Repeat
                // keeps the header on every page.
                objPageHeaderLayout = objC1Report.Sections[SectionTypeEnum.PageHeader];
                objPageHeaderLayout.Height = dblSectionHeight;
                objPageHeaderLayout.BackColor = Color.FromArgb(209, 189, 161);
                objPageHeaderLayout.Visible = true;
                objPageHeaderLayout.CanGrow = false;
                objPageHeaderLayout.CanShrink = false;
                objPageHeaderLayout.Repeat = true;

                // A 20-unit-high field the full page width, drawn with a solid border, forms the
                // top rule.
                dblYLoc = 0;
                dblHeight = 20;
                dblWidth = dblPageWidth;
                dblXLoc = 0;
                strFldName = "BorderLineTop";
                strFldText = "";
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Anchor = AnchorEnum.TopAndBottom;
                objFldQ.LineSlant = LineSlantEnum.Forward;
                objFldQ.BorderStyle = BorderStyleEnum.Solid;
                objFldQ.Font.Bold = true;
                objFldQ.BorderColor = Color.FromArgb(0, 0, 0);

                // The left block has four 200-high rows, each 3000 wide starting at x 100. The
                // first is at y 100, and the later ones start 25 lower than a plain 200 step. So
                // lblAddress is at 325, lblCity at 525 and lblZip at 725.
                dblYLoc = 100;
                dblWidth = 3000;
                dblHeight = dblLineHeight;
                dblXLoc = 100;
                strFldName = "lblSoldTo";
                strFldText = objQuote.QuoteSoldToCompanyName;
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Font.Name = strFont;
                objFldQ.Font.Size = (float)dblFontSize;
                objFldQ.Font.Bold = true;
                objFldQ.ForeColor = Color.FromArgb(0, 0, 0);
                objFldQ.Align = FieldAlignEnum.LeftBottom;

                dblYLoc = dblLineHeight + 100 + 25;
                dblWidth = 3000;
                dblHeight = dblLineHeight;
                dblXLoc = 100;
                strFldName = "lblAddress";
                strFldText = objQuote.QuoteShipToAddress;
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Font.Name = strFont;
                objFldQ.Font.Size = (float)dblFontSize;
                objFldQ.Font.Bold = true;
                objFldQ.ForeColor = Color.FromArgb(0, 0, 0);
                objFldQ.Align = FieldAlignEnum.LeftBottom;

                dblYLoc = dblLineHeight * 2 + 100 + 25;
                dblWidth = 3000;
                dblHeight = dblLineHeight;
                dblXLoc = 100;
                strFldName = "lblCity";
                strFldText = objQuote.QuoteShipToCity;
                // The comma is left out when there is no city. A city "Springfield" and state "IL"
                // give "Springfield, IL", while an empty or null city gives just "IL".
                if (string.IsNullOrEmpty(strFldText))
                {
                    strFldText = strFldText + objQuote.QuoteShipToState;
                }
                else
                {
                    strFldText = strFldText + ", " + objQuote.QuoteShipToState;
                }
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Font.Name = strFont;
                objFldQ.Font.Size = (float)dblFontSize;
                objFldQ.Font.Bold = true;
                objFldQ.ForeColor = Color.FromArgb(0, 0, 0);
                objFldQ.Align = FieldAlignEnum.LeftBottom;

                dblYLoc = dblLineHeight * 3 + 100 + 25;
                dblWidth = 3000;
                dblHeight = dblLineHeight;
                dblXLoc = 100;
                strFldName = "lblZip";
                strFldText = objQuote.QuoteShipToZip;
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Font.Name = strFont;
                objFldQ.Font.Size = (float)dblFontSize;
                objFldQ.Font.Bold = true;
                objFldQ.ForeColor = Color.FromArgb(0, 0, 0);
                objFldQ.Align = FieldAlignEnum.LeftBottom;

                // When a logo path is known, the picture field goes between the left block and the
                // right block. It starts at x 3225 and is page width minus 6050 wide. Its height
                // is 625, covering three rows plus 25.
                if (!string.IsNullOrEmpty(strLogo))
                {
                    dblYLoc = 100;
                    dblWidth = dblPageWidth - 6050;
                    dblHeight = dblLineHeight * 3 + 25;
                    dblXLoc = 3000 + 225;
                    strFldName = "Picture";
                    strFldText = "";
                    objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);

                    // The field is added even when the file is missing. In that case it keeps no
                    // picture and the middle area stays blank, and the default banner is not
                    // tried. The picture is scaled to fit and aligned centre-bottom.
                    if (System.IO.File.Exists(strLogo))
                    {
                        objFldQ.Picture = strLogo;
                        objFldQ.PictureAlign = PictureAlignEnum.CenterBottom;
                        objFldQ.PictureScale = PictureScaleEnum.Scale;
                    }
                }
                else if (objCompanyData.UseDefaultBannerFileYN)
                {
                    // Runs only when strLogo is empty and the company has the default-banner flag
                    // set. It tries ReportBanner files under m_strPath_Data + Data in this order:
                    // png, jpg, bmp, gif. The first one that exists is used, and each later check
                    // is skipped because blnFileFound is already true.
                    bool blnFileFound = false;
                    string strImageFileToUse = "";

                    if (System.IO.File.Exists(m_strPath_Data + @"Data\ReportBanner.png"))
                    {
                        strImageFileToUse = m_strPath_Data + @"Data\ReportBanner.png";
                        blnFileFound = true;
                    }

                    if (!blnFileFound)
                    {
                        if (System.IO.File.Exists(m_strPath_Data + @"Data\ReportBanner.jpg"))
                        {
                            strImageFileToUse = m_strPath_Data + @"Data\ReportBanner.jpg";
                            blnFileFound = true;
                        }
                    }

                    if (!blnFileFound)
                    {
                        if (System.IO.File.Exists(m_strPath_Data + @"Data\ReportBanner.bmp"))
                        {
                            strImageFileToUse = m_strPath_Data + @"Data\ReportBanner.bmp";
                            blnFileFound = true;
                        }
                    }

                    if (!blnFileFound)
                    {
                        if (System.IO.File.Exists(m_strPath_Data + @"Data\ReportBanner.gif"))
                        {
                            strImageFileToUse = m_strPath_Data + @"\Data\ReportBanner.gif";
                            blnFileFound = true;
                        }
                    }

                    // When no banner file exists, no picture field is added. Otherwise the field
                    // uses the same box as the logo above.
                    if (blnFileFound)
                    {
                        dblYLoc = 100;
                        dblWidth = dblPageWidth - 6050;
                        dblHeight = dblLineHeight * 3 + 25;
                        dblXLoc = 3000 + 225;
                        strFldName = "Picture";
                        strFldText = "";
                        objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                        objFldQ.Picture = strImageFileToUse;
                        objFldQ.PictureAlign = PictureAlignEnum.CenterBottom;
                        objFldQ.PictureScale = PictureScaleEnum.Scale;
                    }
                }
                
                // Two parts are taken from the estimator notes. The -1 result chooses the document
                // type shown on the right, and the -2 result becomes the text after "SHIP:" on
                // order documents.
                string strEstimatorNotes = ParseEstimatorNotes(-2,
                                                               objQuote.QuoteEstimatorNotes);

                string strEstimatorNotesHeader = ParseEstimatorNotes(-1,
                                                                     objQuote.QuoteEstimatorNotes);

                // Builds the date as MM-DD-YYYY with zero-padded month and day, so month 3 becomes
                // "03" and day 7 becomes "07".
                int iYear = System.DateTime.Now.Year;
                string strMonth = "00";
                int iMonth = System.DateTime.Now.Month;
                if (iMonth < 10)
                {
                    strMonth = "0" + iMonth.ToString();
                }
                else
                {
                    strMonth = iMonth.ToString();
                }
                string strDay = "00";
                int iDay = System.DateTime.Now.Day;
                if (iDay < 10)
                {
                    strDay = "0" + iDay.ToString();
                }
                else
                {
                    strDay = iDay.ToString();
                }

                string strCurDate = strMonth + "-" +
                                    strDay + "-" +
                                    iYear.ToString();

                // The right block is 2600 wide at x page width minus 2650, which leaves a 50
                // margin. Its rows are at y 100, 300 and 500, so they do not get the 25 offset
                // used on the left.
                dblYLoc = 100;
                dblWidth = 2600;
                dblHeight = dblLineHeight;
                dblXLoc = dblPageWidth - 2650;
                strFldName = "lblValid1";
                // The match ignores case, and any header other than the three known values,
                // including an empty one, shows "ESTIMATE ONLY".
                switch (strEstimatorNotesHeader.ToUpper())
                {
                    case "ESTIMATE":
                        strFldText = "ESTIMATE ONLY";
                        break;
                    case "ORDER":
                        strFldText = "NEW ORDER";
                        break;
                    case "PRICED ORDER":
                        strFldText = "PRICED ORDER";
                        break;
                    default:
                        strFldText = "ESTIMATE ONLY";
                        break;
                }
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Font.Name = strFont;
                objFldQ.Font.Size = (float)dblFontSize;
                objFldQ.Font.Bold = true;
                objFldQ.ForeColor = Color.FromArgb(0, 0, 0);
                objFldQ.Align = FieldAlignEnum.LeftBottom;
                objFldQ.CanGrow = false;

                // The second line stays empty unless the header is ORDER or PRICED ORDER. In that
                // case it shows the order date.
                dblYLoc = dblLineHeight + 100;
                dblWidth = 2600;
                dblHeight = dblLineHeight;
                dblXLoc = dblPageWidth - 2650;
                strFldName = "lblValid2";
                strFldText = "";
                if (strEstimatorNotesHeader.ToUpper() == "ORDER" ||
                    strEstimatorNotesHeader.ToUpper() == "PRICED ORDER")
                {
                    strFldText = "ORDER DATE: " + strCurDate;
                }
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Font.Name = strFont;
                objFldQ.Font.Size = (float)dblFontSize;
                objFldQ.Font.Bold = true;
                objFldQ.ForeColor = Color.FromArgb(0, 0, 0);
                objFldQ.Align = FieldAlignEnum.LeftBottom;
                objFldQ.CanGrow = false;

                // On order documents the third line shows the shipping text from the notes; on all
                // others it shows "FROM - " and today's date.
                dblYLoc = dblLineHeight * 2 + 100;
                dblWidth = 2600;
                dblHeight = dblLineHeight;
                dblXLoc = dblPageWidth - 2650;
                strFldName = "lblValid3";
                if (strEstimatorNotesHeader.ToUpper() == "ORDER" ||
                    strEstimatorNotesHeader.ToUpper() == "PRICED ORDER")
                {
                    strFldText = "SHIP: " + strEstimatorNotes;
                }
                else
                {
                    strFldText = "FROM - " + strCurDate;
                }
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Font.Name = strFont;
                objFldQ.Font.Size = (float)dblFontSize;
                objFldQ.Font.Bold = true;
                objFldQ.ForeColor = Color.FromArgb(0, 0, 0);
                objFldQ.Align = FieldAlignEnum.LeftBottom;
                objFldQ.CanGrow = false;

                // The title row starts at 725, level with lblZip. Its 5000-wide box is centred by
                // starting at half the page width minus 2500.
                dblCurYLoc = dblLineHeight * 3 + 100 + 25;
                dblYLoc = dblCurYLoc;
                dblWidth = 5000;
                dblHeight = 250;
                dblXLoc = dblPageWidth / 2 - 2500;
                strFldName = "lblReportTitle";

                // These are the default positions in the secondary row. Quote# takes 2 to 602 and
                // its value 600 to 5000. Salesperson takes 5000 to 6000 and its name 6000 to
                // 10000. The page counter runs from 10000 to 2 short of the page width. With a
                // page width of 15000 the counter is 4998 wide.
                dblFldSecondary1Left = 2;
                dblFldSecondary1Width = 600;
                dblFldSecondary1BLeft = 600;
                dblFldSecondary1BWidth = 4400;
                dblFldSecondary2Left = 5000;
                dblFldSecondary2Width = 1000;
                dblFldSecondary2BLeft = 6000;
                dblFldSecondary2BWidth = 4000;
                dblFldSecondary3Left = 10000;
                dblFldSecondary3Width = dblPageWidth - 10000 - 2;

                // Maps the report ID to a title. IDs that differ by 10 share a title, such as 3
                // and 13, and 20, 21 and 22 are special-order variants. An ID not listed leaves
                // strFldText holding the lblValid3 text, and that text then becomes the title.
                switch (iReportID)
                {
                    case 1:
                    case 11:
                    case 20:
                        if (iReportID == 20)
                        {
                            strFldText = "INTERIOR SPECIAL ORDER DOOR UNITS";
                        }
                        else
                        {
                            strFldText = "INTERIOR DOOR UNITS";
                        }
                        // The door-unit reports widen the quote value to 6600 and the name to
                        // 5000, which moves the page counter to 13200. With a page width of 15000
                        // the counter is 1798 wide.
                        dblFldSecondary1Left = 2;
                        dblFldSecondary1Width = 600;
                        dblFldSecondary1BLeft = 600;
                        dblFldSecondary1BWidth = 6600;
                        dblFldSecondary2Left = 7200;
                        dblFldSecondary2Width = 1000;
                        dblFldSecondary2BLeft = 8200;
                        dblFldSecondary2BWidth = 5000;
                        dblFldSecondary3Left = 13200;
                        dblFldSecondary3Width = dblPageWidth - 13200 - 2;
                        break;

                    case 2:
                    case 12:
                    case 21:
                        if (iReportID == 21)
                        {
                            strFldText = "WEATHERSTRIP SPECIAL ORDER DOOR UNITS";
                        }
                        else
                        {
                            strFldText = "WEATHERSTRIP DOOR UNITS";
                        }
                        dblFldSecondary1Left = 2;
                        dblFldSecondary1Width = 600;
                        dblFldSecondary1BLeft = 600;
                        dblFldSecondary1BWidth = 6600;
                        dblFldSecondary2Left = 7200;
                        dblFldSecondary2Width = 1000;
                        dblFldSecondary2BLeft = 8200;
                        dblFldSecondary2BWidth = 5000;
                        dblFldSecondary3Left = 13200;
                        dblFldSecondary3Width = dblPageWidth - 13200 - 2;
                        break;

                    // The other reports keep the default secondary widths set above the switch.
                    case 3:
                    case 13:
                        strFldText = "INTERIOR TRIM CONSOLIDATED";
                        break;

                    case 4:
                    case 14:
                        strFldText = "INTERIOR TRIM BY LOCATION";
                        break;

                    case 5:
                    case 15:
                        strFldText = "STAIR UNITS";
                        break;

                    case 6:
                    case 16:
                        strFldText = "LUMBER";
                        break;

                    case 7:
                    case 17:
                        strFldText = "HARDWARE";
                        break;

                    case 8:
                    case 18:
                        strFldText = "MISCELLANEOUS";
                        break;

                    case 9:
                        strFldText = "INTERIOR DOOR PARTS LIST";
                        break;

                    case 10:
                        strFldText = "WEATHERSTRIP DOOR PARTS LIST";
                        break;

                    case 19:
                        strFldText = "MVP SUMMARY";
                        break;

                    case 22:
                        strFldText = "SPECIAL ORDER (non-Door) ITEMS";
                        break;
                }

                // The title is the only field at size 12; the rest of the header uses 8 or 6.75.
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Font.Name = strFont;
                objFldQ.Font.Size = 12;
                objFldQ.Font.Bold = true;
                objFldQ.ForeColor = Color.FromArgb(0, 0, 0);
                objFldQ.Align = FieldAlignEnum.CenterBottom;

                // The rule goes 325 below the title's top (725 + 325 = 1050), and the secondary
                // row starts 10 lower, at 1060.
                dblCurYLoc = dblCurYLoc + 325;
                dblYLoc = dblCurYLoc;
                dblHeight = 20;
                dblWidth = dblPageWidth;
                dblXLoc = 0;
                strFldName = "FldLine";
                strFldText = "";
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.LineSlant = LineSlantEnum.Forward;
                objFldQ.BorderStyle = BorderStyleEnum.Solid;
                objFldQ.Font.Bold = true;
                objFldQ.BorderColor = Color.FromArgb(0, 0, 0);

                dblCurYLoc = dblCurYLoc + 10;

                // Each label field has a white background, which covers the section's tan
                // BackColor behind the text.
                dblYLoc = dblCurYLoc;
                dblWidth = dblFldSecondary1Width;
                dblHeight = dblLineHeight;
                dblXLoc = dblFldSecondary1Left;
                strFldName = "lbl2ndry1";
                strFldText = "Quote# ";
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);

                objFldQ.Font.Name = strFont;
                objFldQ.Font.Size = (float)dblSmallFontSize;
                objFldQ.Font.Bold = true;
                objFldQ.ForeColor = Color.FromArgb(0, 0, 0);
                objFldQ.BackColor = Color.FromArgb(255, 255, 255);
                objFldQ.Align = FieldAlignEnum.RightBottom;

                dblYLoc = dblCurYLoc;
                dblWidth = dblFldSecondary1BWidth;
                dblHeight = dblLineHeight;
                dblXLoc = dblFldSecondary1BLeft;
                strFldName = "lbl2ndry1b";
                strFldText = objQuote.Quote_ID;
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Font.Name = strFont;
                objFldQ.Font.Size = (float)dblSmallFontSize;
                objFldQ.Font.Bold = true;
                objFldQ.ForeColor = Color.FromArgb(0, 0, 0);
                objFldQ.BackColor = Color.FromArgb(255, 255, 255);
                objFldQ.Align = FieldAlignEnum.LeftBottom;

                dblYLoc = dblCurYLoc;
                dblWidth = dblFldSecondary2Width;
                dblHeight = dblLineHeight;
                dblXLoc = dblFldSecondary2Left;
                strFldName = "lbl2ndry2";
                strFldText = " Salesperson - ";
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Font.Name = strFont;
                objFldQ.Font.Size = (float)dblSmallFontSize;
                objFldQ.Font.Bold = true;
                objFldQ.ForeColor = Color.FromArgb(0, 0, 0);
                objFldQ.BackColor = Color.FromArgb(255, 255, 255);
                objFldQ.Align = FieldAlignEnum.RightBottom;

                dblYLoc = dblCurYLoc;
                dblWidth = dblFldSecondary2BWidth;
                dblHeight = dblLineHeight;
                dblXLoc = dblFldSecondary2BLeft;
                strFldName = "lbl2ndry2b";
                strFldText = objQuote.QuoteEstimatorName;
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Font.Name = strFont;
                objFldQ.Font.Size = (float)dblSmallFontSize;
                objFldQ.Font.Bold = true;
                objFldQ.ForeColor = Color.FromArgb(0, 0, 0);
                objFldQ.BackColor = Color.FromArgb(255, 255, 255);
                objFldQ.Align = FieldAlignEnum.LeftBottom;

                // The page counter's text is a report expression, not literal text. Setting
                // Calculated makes C1Report evaluate it for each page, filling in the current page
                // and the total page count.
                dblYLoc = dblCurYLoc;
                dblWidth = dblFldSecondary3Width;
                dblHeight = 200;
                dblXLoc = dblFldSecondary3Left;
                strFldName = "lbl2ndry3";
                strFldText = @"" + '"' + "Page - " + '"' + " & Page & " + '"' + " of " + '"' + " & Pages";
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Font.Name = strFont;
                objFldQ.Font.Size = (float)dblSmallFontSize;
                objFldQ.Font.Bold = true;
                objFldQ.ForeColor = Color.FromArgb(0, 0, 0);
                objFldQ.BackColor = Color.FromArgb(255, 255, 255);
                objFldQ.Align = FieldAlignEnum.LeftBottom;
                objFldQ.Calculated = true;

                // The caption row starts one line below the secondary row, at 1060 + 200 = 1260.
                dblCurYLoc = dblCurYLoc + dblLineHeight;

                // Only rows flagged for inclusion are used, in ascending Seq order. With no such
                // rows, no captions are drawn, but the bottom rule still moves down one line.
                m_strExpr = "IncludeYN = True";
                m_strSort = "Seq Asc";
                objRs = objData.Tables["tblReport_DetailsLayout"].Select(m_strExpr, m_strSort);
                foreach (DataRow objRec in objRs)
                {
                    dblWidth = 0;
                    dblXLoc = 0;
                    string strColumnName = "";
                    string strAlignment = "Left";

                    // The fields are read by position: 3 is ColumnName, 5 is Alignment, 6 is
                    // ColumnWidth and 9 is ColumnStartLocation. A DBNull or non-Double width or
                    // start makes the cast throw, and the catch stops the rest of the header,
                    // including the bottom and side rules.
                    strColumnName = objRec[3].ToString();
                    strAlignment = objRec[5].ToString();
                    dblWidth = (double)objRec[6];
                    dblXLoc = (double)objRec[9];

                    dblYLoc = dblCurYLoc;
                    dblHeight = dblLineHeight;
                    // The field name is "lbl" plus the column name, and its text is the bare
                    // column name. Each caption's position and width come from the row, not from a
                    // running x position, so captions can overlap if the rows say so.
                    string strControlName = "lbl" + strColumnName;
                    string strControlText = strColumnName;
                    objFldQ = objPageHeaderLayout.Fields.Add(strControlName, strControlText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                    objFldQ.Font.Name = strFont;
                    objFldQ.Font.Size = (float)dblSmallFontSize;
                    objFldQ.Font.Bold = false;

                    // Follows the brightness test from the ribbon colours: black text on light
                    // ribbons, white on dark.
                    if (blnIsInverted)
                    {
                        objFldQ.ForeColor = Color.Black;
                    }
                    else
                    {
                        objFldQ.ForeColor = Color.White;
                    }

                    // Channel values outside 0 to 255 make Color.FromArgb throw at the first
                    // caption.
                    objFldQ.BackColor = Color.FromArgb(iHeaderRibbonRGB1,
                                                       iHeaderRibbonRGB2,
                                                       iHeaderRibbonRGB3);

                    // The Alignment text must match exactly, including case. Anything other than
                    // "Left", "Center" or "Right" is aligned left.
                    switch (strAlignment)
                    {
                        case "Left":
                            objFldQ.Align = FieldAlignEnum.LeftBottom;
                            break;
                        case "Center":
                            objFldQ.Align = FieldAlignEnum.CenterBottom;
                            break;
                        case "Right":
                            objFldQ.Align = FieldAlignEnum.RightBottom;
                            break;
                        default:
                            objFldQ.Align = FieldAlignEnum.LeftBottom;
                            break;
                    }
                }

                // The bottom rule sits one line below the captions, at 1460 when the steps above
                // run as written.
                dblCurYLoc = dblCurYLoc + dblLineHeight;
                dblYLoc = dblCurYLoc;
                dblHeight = 20;
                dblWidth = dblPageWidth;
                dblXLoc = 0;
                strFldName = "BorderLineBottom";
                strFldText = "";
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Anchor = AnchorEnum.Bottom;
                objFldQ.LineSlant = LineSlantEnum.Forward;
                objFldQ.BorderStyle = BorderStyleEnum.Solid;
                objFldQ.Font.Bold = true;
                objFldQ.BorderColor = Color.FromArgb(0, 0, 0);

                // Each side rule is a 20-wide field that runs from 0 down to the bottom rule. The
                // left one is at x 0 and the right one at x equal to the page width.
                dblYLoc = 0;
                dblHeight = dblCurYLoc;
                dblWidth = 20;
                dblXLoc = 0;
                strFldName = "BorderLineLeft";
                strFldText = "";
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Anchor = AnchorEnum.TopAndBottom;
                objFldQ.LineSlant = LineSlantEnum.Forward;
                objFldQ.BorderStyle = BorderStyleEnum.Solid;
                objFldQ.Font.Bold = true;
                objFldQ.BorderColor = Color.FromArgb(0, 0, 0);

                dblYLoc = 0;
                dblHeight = dblCurYLoc;
                dblWidth = 20;
                dblXLoc = dblPageWidth;
                strFldName = "BorderLineRight";
                strFldText = "";
                objFldQ = objPageHeaderLayout.Fields.Add(strFldName, strFldText, dblXLoc, dblYLoc, dblWidth, dblHeight);
                objFldQ.Anchor = AnchorEnum.TopAndBottom;
                objFldQ.LineSlant = LineSlantEnum.Forward;
                objFldQ.BorderStyle = BorderStyleEnum.Solid;
                objFldQ.Font.Bold = true;
                objFldQ.BorderColor = Color.FromArgb(0, 0, 0);
            }
            catch (Exception ex)
            {
                // Shows the message tagged C_OseRpt:CPHL. Fields added before the failure stay in
                // the section, so the header can appear partly built.
                objMisc.displayMessage(ex.Message, "C_OseRpt:CPHL", true, true);
            }
        }
        #endregion
    }
}
