/*
 * Builds the header section of the customer quote report in C1Report by adding positioned fields
 * one at a time, with every position and size in twips. Layout settings come from rows of the
 * form's report dataset, filtered by report ID: font and style from the layout options table,
 * header mode and flags from the detail options table, the title from the report grid table, and
 * column captions from the report layout table. Company details come from objData, and customer,
 * estimate and estimator details come from objQuote. Positions and sizes pass through form-level
 * fields such as colTop, colLeft, colWidth, colHeight and currentField, which each step overwrites
 * before its Fields.Add call.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using C1.C1Report;
using Zenvono;
namespace Zenvono.QG {
    public partial class frmReports : Form {
        /// <summary>
        /// Fills the Header section of rptCustomerReports for the given report ID. It stacks bands
        /// from the top down: a company block chosen by the header option, optional Sold To and
        /// Ship To columns, an estimate line with estimator and validity, a grey title bar, and,
        /// when enabled, one caption per checked layout column. Fields are only added here; nothing
        /// in this method removes fields that are already in the section. If any step throws, the
        /// error is shown and the header stays as far as it got.
        /// </summary>
        private void createReportHeaderLayout(int ReportID) {
            // These are the defaults used when no options row matches the report ID: header option
            // 1 (centred company text), no Sold To or Ship To, captions shown, header height 0,
            // and font System 8 Regular.
            int intHeaderOption = 1;
            bool blnSoldTo = false;
            bool blnShipTo = false;
            bool blnBanner = true;
            double dblHdrheight = 0;
            double dblBannerHeight = 0;
            double dblFldHeight = 0;
            // This is a placeholder only: case 2 overwrites it with a third of the maximum width
            // before the logo is placed, and no other path reads it.
            double dblLogoWidth = 2000;
            // This is the height in twips for most text rows. It is recalculated below from the
            // font size, so the 200 only survives for sizes that map back to 200.
            double dblratio = 200;
            double dblFontSize = 8;
            string strfontname = "System";
            string strfontstyle = "Regular";
            try {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // DataTable.Select with this filter returns every row for the report. When no row
                // matches, the loop does nothing and the defaults above remain. When several rows
                // match, the values from the last row win.
                strExpr = "ReportID = " + ReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
                foreach (DataRow RowLayoutOptions in foundRows) {
                    // Columns are read by position, so reordering the table's columns changes what
                    // is read here. Column 7 is unboxed straight to double, so a stored value of
                    // any other numeric type throws InvalidCastException and ends up in the catch.
                    strfontname = RowLayoutOptions[6].ToString();
                    dblFontSize = (double)RowLayoutOptions[7];
                    strfontstyle = RowLayoutOptions[8].ToString();
                }
                // Maps font size to row height: 14 or more gives 325 twips, exactly 12 gives 250,
                // and every other size, including 10 and 13, gives 200. For example, 8 gives 200
                // and 16 gives 325.
                if (dblFontSize >= 14) {
                    dblratio = 325;
                }
                else {
                    if (dblFontSize == 12) {
                        dblratio = 250;
                    }
                    else {
                        dblratio = 200;
                    }
                }
                // Same filter as before, applied to the detail options table. Here too the last
                // matching row wins, and with no row the header option stays 1 and the height
                // stays 0.
                strExpr = "ReportID = " + ReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow RowDetailOptions in foundRows) {
                    // Each value goes through ToString and then Convert, so boolean columns must
                    // hold text that Convert.ToBoolean accepts, such as "True" or "False".
                    // Anything else throws FormatException and skips the rest of the header build.
                    intHeaderOption = Convert.ToInt32(RowDetailOptions[1].ToString());
                    blnSoldTo = Convert.ToBoolean(RowDetailOptions[2].ToString());
                    Convert.ToBoolean(RowDetailOptions[4].ToString());
                    // Column 21 is unboxed as double and then scaled by 1440, the number of twips
                    // in an inch. A stored 1.5 therefore becomes 2160 twips, which is the banner
                    // height, the base of the header line and the top of the Sold To and Ship To
                    // blocks.
                    dblHdrheight = (double)RowDetailOptions[21];
                    dblHdrheight = dblHdrheight * 1440;
                    // Column 22 decides whether the column captions are drawn under the title bar,
                    // and column 34 decides whether the Ship To column is drawn.
                    blnBanner = Convert.ToBoolean(RowDetailOptions[22].ToString());
                    blnShipTo = Convert.ToBoolean(RowDetailOptions[34].ToString());
                }
                Sections rptSections;
                Section rptHeader;
                // The Header section is fetched by type from the report's section collection, and
                // every field below is added to its Fields collection.
                rptSections = rptCustomerReports.Sections;
                rptHeader = rptSections[SectionTypeEnum.Header];
                // Height is reset to 0 with CanGrow and CanShrink on, so the section's final
                // height follows the fields added below and not any height left from an earlier
                // layout.
                rptHeader.Height = 0;
                rptHeader.BackColor = Color.FromArgb(255, 255, 255);
                rptHeader.Visible = true;
                rptHeader.CanGrow = true;
                rptHeader.CanShrink = true;
                // The Change Banner toolbar button starts hidden and disabled. Only header option
                // 3 turns it back on.
                tsBtnChangeBanner.Enabled = false;
                tsBtnChangeBanner.Visible = false;
                // Header option 3 draws a full-width banner image. Option 2 draws company text
                // narrowed by a third, with a logo at the left edge. Option 1 draws full-width
                // centred company text. Any other value adds an empty field as tall as the header
                // height.
                switch (intHeaderOption) {
                    case 3: {
                            tsBtnChangeBanner.Enabled = true;
                            tsBtnChangeBanner.Visible = true;
                            // The banner source is checked in this order: the path in
                            // m_strCurrentBanner when it is non-empty; otherwise the default
                            // banner file or the company banner, depending on
                            // UseDefaultBannerFileYN. If m_strCurrentBanner is set but its file is
                            // missing, no banner is drawn and the other sources are not tried.
                            if (!string.IsNullOrEmpty(m_strCurrentBanner)) {
                                if (File.Exists(m_strCurrentBanner)) {
                                    colTop = 0;
                                    // The banner box is setMaxWidth wide and the header height
                                    // tall, and calculateCenterPosition gives its left edge for
                                    // that width. With CenterBottom and Scale, the image is scaled
                                    // into the box and sits at its bottom centre.
                                    colWidth = setMaxWidth(ReportID);
                                    colHeight = dblHdrheight;
                                    colLeft = calculateCenterPosition(ReportID, colWidth);
                                    colLabel = "Picture";
                                    colText = "";
                                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                                    currentField.Picture = m_strCurrentBanner;
                                    currentField.PictureAlign = PictureAlignEnum.CenterBottom;
                                    currentField.PictureScale = PictureScaleEnum.Scale;
                                }
                            }
                            else {
                                if (objData.UseDefaultBannerFileYN == true) {
                                    // This looks for ReportBanner with the extensions png, jpg,
                                    // bmp and gif, in that order, and the first file found wins.
                                    // The folder path is joined by plain concatenation, so
                                    // m_strPath_Data must end with a directory separator for the
                                    // Data folder to be found.
                                    bool FileExists = false;
                                    string strBanner = "";
                                    if (File.Exists(m_strPath_Data + "Data\\ReportBanner.png")) {
                                        strBanner = m_strPath_Data + "Data\\ReportBanner.png";
                                        FileExists = true;
                                    }
                                    if (FileExists == false) {
                                        if (File.Exists(m_strPath_Data + "Data\\ReportBanner.jpg")) {
                                            strBanner = m_strPath_Data + "Data\\ReportBanner.jpg";
                                            FileExists = true;
                                        }
                                    }
                                    if (FileExists == false) {
                                        if (File.Exists(m_strPath_Data + "Data\\ReportBanner.bmp")) {
                                            strBanner = m_strPath_Data + "Data\\ReportBanner.bmp";
                                            FileExists = true;
                                        }
                                    }
                                    if (FileExists == false) {
                                        if (File.Exists(m_strPath_Data + "Data\\ReportBanner.gif")) {
                                            strBanner = m_strPath_Data + "Data\\ReportBanner.gif";
                                            FileExists = true;
                                        }
                                    }
                                    // When none of the four banner files exists, no banner field
                                    // is added and the header is left without an image.
                                    if (FileExists == true) {
                                        colTop = 0;
                                        colWidth = setMaxWidth(ReportID);
                                        colHeight = dblHdrheight;
                                        colLeft = calculateCenterPosition(ReportID, colWidth);
                                        colLabel = "Picture";
                                        colText = "";
                                        currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                                        currentField.Picture = strBanner;
                                        currentField.PictureAlign = PictureAlignEnum.CenterBottom;
                                        currentField.PictureScale = PictureScaleEnum.Scale;
                                    }
                                }
                                else {
                                    // The company banner path is used only when it is non-empty
                                    // and the file exists; otherwise option 3 adds nothing but the
                                    // header line.
                                    if (!string.IsNullOrEmpty(objData.CompanyBanner)) {
                                        if (File.Exists(objData.CompanyBanner)) {
                                            colTop = 0;
                                            colWidth = setMaxWidth(ReportID);
                                            colHeight = dblHdrheight;
                                            colLeft = calculateCenterPosition(ReportID, colWidth);
                                            colLabel = "Picture";
                                            colText = "";
                                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                                            currentField.Picture = objData.CompanyBanner;
                                            currentField.PictureAlign = PictureAlignEnum.CenterBottom;
                                            currentField.PictureScale = PictureScaleEnum.Scale;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    case 2: {
                            // The logo gets a third of the maximum width and the text gets the
                            // rest. For example, a maximum of 10800 gives a 3600-twip logo and
                            // 7200-twip text rows. setMaxWidth is called again for every row.
                            dblLogoWidth = (setMaxWidth(ReportID) / 3);
                            colTop = 0;
                            colWidth = setMaxWidth(ReportID) - dblLogoWidth;
                            // Each text row is dblratio tall. Tops run 0, 285, 570, 855, 1170 and
                            // 1485, which gives six rows, and only the company name is bold.
                            colHeight = dblratio;
                            // The left edge comes from calculateLeftStartPosition for the narrowed
                            // width, while the logo is placed at left 0.
                            colLeft = calculateLeftStartPosition(ReportID, colWidth);
                            colLabel = "lblCompanyName";
                            colText = objData.CompanyName;
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.Font.Name = strfontname;
                            currentField.Font.Size = (float)dblFontSize;
                            currentField.Font.Bold = true;
                            currentField.ForeColor = Color.FromArgb(0, 0, 0);
                            currentField.Align = FieldAlignEnum.LeftBottom;
                            colTop = 285;
                            colWidth = setMaxWidth(ReportID) - dblLogoWidth;
                            colHeight = dblratio;
                            colLeft = calculateLeftStartPosition(ReportID, colWidth);
                            colLabel = "lblCompanyAddress";
                            colText = objData.CompanyAddress;
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.Font.Name = strfontname;
                            currentField.Font.Size = (float)dblFontSize;
                            currentField.Font.Bold = false;
                            currentField.ForeColor = Color.FromArgb(0, 0, 0);
                            currentField.Align = FieldAlignEnum.LeftBottom;
                            colTop = 570;
                            colWidth = setMaxWidth(ReportID) - dblLogoWidth;
                            colHeight = dblratio;
                            colLeft = calculateLeftStartPosition(ReportID, colWidth);
                            colLabel = "lblCompanyCity";
                            // City and state are joined with a comma and two spaces, and the zip
                            // code gets its own row.
                            colText = objData.CompanyCity + ",  " + objData.CompanyState;
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.Font.Name = strfontname;
                            currentField.Font.Size = (float)dblFontSize;
                            currentField.Font.Bold = false;
                            currentField.ForeColor = Color.FromArgb(0, 0, 0);
                            currentField.Align = FieldAlignEnum.LeftBottom;
                            colTop = 855;
                            colWidth = setMaxWidth(ReportID) - dblLogoWidth;
                            colHeight = dblratio;
                            colLeft = calculateLeftStartPosition(ReportID, colWidth);
                            colLabel = "lblCompanyZip";
                            colText = objData.CompanyZip;
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.Font.Name = strfontname;
                            currentField.Font.Size = (float)dblFontSize;
                            currentField.Font.Bold = false;
                            currentField.ForeColor = Color.FromArgb(0, 0, 0);
                            currentField.Align = FieldAlignEnum.LeftBottom;
                            colTop = 1170;
                            colWidth = setMaxWidth(ReportID) - dblLogoWidth;
                            colHeight = dblratio;
                            colLeft = calculateLeftStartPosition(ReportID, colWidth);
                            colLabel = "lblCompanyPhone";
                            // Phone and fax share one row, separated by ten spaces; web and email
                            // below are built the same way. An empty value still prints its
                            // caption.
                            colText = "Phone: " + objData.CompanyPhone;
                            colText = colText + "          Fax: " + objData.CompanyFax;
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.Font.Name = strfontname;
                            currentField.Font.Size = (float)dblFontSize;
                            currentField.Font.Bold = false;
                            currentField.ForeColor = Color.FromArgb(0, 0, 0);
                            currentField.Align = FieldAlignEnum.LeftBottom;
                            colTop = 1485;
                            colWidth = setMaxWidth(ReportID) - dblLogoWidth;
                            colHeight = dblratio;
                            colLeft = calculateLeftStartPosition(ReportID, colWidth);
                            colLabel = "lblCompanyWeb";
                            colText = "Web: " + objData.CompanyWebsite;
                            colText = colText + "          Email: " + objData.CompanyEmail;
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.Font.Name = strfontname;
                            currentField.Font.Size = (float)dblFontSize;
                            currentField.Font.Bold = false;
                            currentField.ForeColor = Color.FromArgb(0, 0, 0);
                            currentField.Align = FieldAlignEnum.LeftBottom;
                            // The logo source is either the first of ReportLogo png, jpg, bmp or
                            // gif found in the Data folder, searched in that order, or
                            // objData.CompanyLogo when the default-file flag is off.
                            if (objData.UseDefaultLogoFileYN == true) {
                                bool FileExists = false;
                                string strLogo = "";
                                if (File.Exists(m_strPath_Data + "Data\\ReportLogo.png")) {
                                    strLogo = m_strPath_Data + "Data\\ReportLogo.png";
                                    FileExists = true;
                                }
                                if (FileExists == false) {
                                    if (File.Exists(m_strPath_Data + "Data\\ReportLogo.jpg")) {
                                        strLogo = m_strPath_Data + "Data\\ReportLogo.jpg";
                                        FileExists = true;
                                    }
                                }
                                if (FileExists == false) {
                                    if (File.Exists(m_strPath_Data + "Data\\ReportLogo.bmp")) {
                                        strLogo = m_strPath_Data + "Data\\ReportLogo.bmp";
                                        FileExists = true;
                                    }
                                }
                                if (FileExists == false) {
                                    if (File.Exists(m_strPath_Data + "Data\\ReportLogo.gif")) {
                                        strLogo = m_strPath_Data + "Data\\ReportLogo.gif";
                                        FileExists = true;
                                    }
                                }
                                if (FileExists == true) {
                                    // The logo sits at left 0, top 0 and is dblLogoWidth wide. Its
                                    // height is the header height less 100 twips when the header
                                    // is taller than 100; for example, 2160 gives 2060, which
                                    // keeps it above the header line at the height minus 25.
                                    colLeft = 0;
                                    colTop = 0;
                                    colWidth = dblLogoWidth;
                                    if (dblHdrheight > 100) {
                                        colHeight = dblHdrheight - 100;
                                    }
                                    else {
                                        colHeight = dblHdrheight;
                                    }
                                    colLabel = "Picture";
                                    colText = "";
                                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                                    currentField.Picture = strLogo;
                                    currentField.PictureAlign = PictureAlignEnum.CenterBottom;
                                    currentField.PictureScale = PictureScaleEnum.Scale;
                                }
                            }
                            else {
                                // The company logo is used only when the path is non-empty and the
                                // file exists; otherwise option 2 shows text alone.
                                if (!string.IsNullOrEmpty(objData.CompanyLogo)) {
                                    if (File.Exists(objData.CompanyLogo)) {
                                        colLeft = 0;
                                        colTop = 0;
                                        colWidth = dblLogoWidth;
                                        // In this branch the 100-twip reduction applies once the
                                        // header height is above 50 rather than above 100.
                                        if (dblHdrheight > 50) {
                                            colHeight = dblHdrheight - 100;
                                        }
                                        else {
                                            colHeight = dblHdrheight;
                                        }
                                        colLabel = "Picture";
                                        colText = "";
                                        currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                                        currentField.Picture = objData.CompanyLogo;
                                        currentField.PictureAlign = PictureAlignEnum.CenterBottom;
                                        currentField.PictureScale = PictureScaleEnum.Scale;
                                    }
                                }
                            }
                            break;
                        }
                    case 1: {
                            // Option 1 uses the same six rows and tops as option 2, but each row
                            // is the full maximum width with CenterBottom alignment, and no logo
                            // is added.
                            colTop = 0;
                            colWidth = setMaxWidth(ReportID);
                            colHeight = dblratio;
                            colLeft = calculateLeftStartPosition(ReportID, colWidth);
                            colLabel = "lblCompanyName";
                            colText = objData.CompanyName;
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.Font.Name = strfontname;
                            currentField.Font.Size = (float)dblFontSize;
                            currentField.Font.Bold = true;
                            currentField.ForeColor = Color.FromArgb(0, 0, 0);
                            currentField.Align = FieldAlignEnum.CenterBottom;
                            colTop = 285;
                            colWidth = setMaxWidth(ReportID);
                            colHeight = dblratio;
                            colLeft = calculateLeftStartPosition(ReportID, colWidth);
                            colLabel = "lblCompanyAddress";
                            colText = objData.CompanyAddress;
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.Font.Name = strfontname;
                            currentField.Font.Size = (float)dblFontSize;
                            currentField.Font.Bold = false;
                            currentField.ForeColor = Color.FromArgb(0, 0, 0);
                            currentField.Align = FieldAlignEnum.CenterBottom;
                            colTop = 570;
                            colWidth = setMaxWidth(ReportID);
                            colHeight = dblratio;
                            colLeft = calculateLeftStartPosition(ReportID, colWidth);
                            colLabel = "lblCompanyCity";
                            colText = objData.CompanyCity + ",  " + objData.CompanyState;
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.Font.Name = strfontname;
                            currentField.Font.Size = (float)dblFontSize;
                            currentField.Font.Bold = false;
                            currentField.ForeColor = Color.FromArgb(0, 0, 0);
                            currentField.Align = FieldAlignEnum.CenterBottom;
                            colTop = 855;
                            colWidth = setMaxWidth(ReportID);
                            colHeight = dblratio;
                            colLeft = calculateLeftStartPosition(ReportID, colWidth);
                            colLabel = "lblCompanyZip";
                            colText = objData.CompanyZip;
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.Font.Name = strfontname;
                            currentField.Font.Size = (float)dblFontSize;
                            currentField.Font.Bold = false;
                            currentField.ForeColor = Color.FromArgb(0, 0, 0);
                            currentField.Align = FieldAlignEnum.CenterBottom;
                            colTop = 1170;
                            colWidth = setMaxWidth(ReportID);
                            colHeight = dblratio;
                            colLeft = calculateLeftStartPosition(ReportID, colWidth);
                            colLabel = "lblCompanyPhone";
                            colText = "Phone: " + objData.CompanyPhone;
                            colText = colText + "          Fax: " + objData.CompanyFax;
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.Font.Name = strfontname;
                            currentField.Font.Size = (float)dblFontSize;
                            currentField.Font.Bold = false;
                            currentField.ForeColor = Color.FromArgb(0, 0, 0);
                            currentField.Align = FieldAlignEnum.CenterBottom;
                            colTop = 1485;
                            colWidth = setMaxWidth(ReportID);
                            colHeight = dblratio;
                            colLeft = calculateLeftStartPosition(ReportID, colWidth);
                            colLabel = "lblCompanyWeb";
                            colText = "Web: " + objData.CompanyWebsite;
                            colText = colText + "          Email: " + objData.CompanyEmail;
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.Font.Name = strfontname;
                            currentField.Font.Size = (float)dblFontSize;
                            currentField.Font.Bold = false;
                            currentField.ForeColor = Color.FromArgb(0, 0, 0);
                            currentField.Align = FieldAlignEnum.CenterBottom;
                            break;
                        }
                    default: {
                            // Any other option, including 0, adds one unnamed, empty field at left
                            // 0, top 0, as wide as the maximum width and as tall as the header
                            // height. This keeps the space for the header open without drawing
                            // anything.
                            colTop = 0;
                            colWidth = setMaxWidth(ReportID);
                            colHeight = dblHdrheight;
                            colLeft = 0;
                            colLabel = "";
                            colText = "";
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            break;
                        }
                }
                //Header Line
                if (intHeaderOption > 0) {
                    colLeft = 0;
                    colTop = dblHdrheight - 25;
                    colHeight = 20;
                    colLabel = "FldLine";
                    colText = "";
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, rptCustomerReports.Layout.Width, colHeight);
                    // A forward-slanted line in a field only 20 twips tall is drawn as an almost
                    // flat rule across the page.
                    currentField.LineSlant = LineSlantEnum.Forward;
                    currentField.BorderStyle = BorderStyleEnum.Solid;
                    currentField.Font.Bold = true;
                    currentField.BorderColor = Color.FromArgb(0, 0, 0);
                }
                // dblFldHeight is the top of the next band. Both the Sold To and the Ship To
                // blocks start here, side by side.
                dblFldHeight = dblHdrheight;
                // The Sold To block sits at left 0. A bold 10-point "Customer: " caption comes
                // first, then rows 300 twips apart: name, customer ID, company, address, city
                // line, phone, fax and email. The last row starts at +2400.
                if (blnSoldTo) {
                    //Display Sold To
                    string strSoldToLabel = objQuote.QuoteSoldToCustomerID;
                    string strSoldToName = objQuote.QuoteSoldToCompanyName;
                    string strSoldToFirstName = objQuote.QuoteSoldToFirstName;
                    string strSoldToLastName = objQuote.QuoteSoldToLastName;
                    string strSoldToAddress = objQuote.QuoteSoldToAddress;
                    string strSoldToCity = objQuote.QuoteSoldToCity;
                    string strSoldToState = objQuote.QuoteSoldToState;
                    string strSoldToZip = objQuote.QuoteSoldToZip;
                    string strSoldToPhone = objQuote.QuoteSoldToPhone;
                    string strSoldToFax = objQuote.QuoteSoldToFax;
                    string strSoldToEMail = objQuote.QuoteSoldToEmail;
                    colTop = dblFldHeight;
                    colWidth = 1000;
                    colHeight = dblratio;
                    colLeft = 0;
                    colLabel = "lblSoldTo";
                    colText = "Customer: ";
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = 10;
                    currentField.Font.Bold = true;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    // First and last name are joined with a space, in Arial 10 at a fixed 300-twip
                    // height rather than the report font.
                    colTop = dblFldHeight + 300;
                    colWidth = 5500;
                    colHeight = 300;
                    colLeft = 0;
                    colLabel = "lblSoldToFrstLstName";
                    colText = strSoldToFirstName + " " + strSoldToLastName;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = "Arial";
                    currentField.Font.Size = 10;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    colTop = dblFldHeight + 600;
                    colWidth = 5500;
                    colHeight = dblratio;
                    colLeft = 0;
                    colLabel = "lblSoldToID";
                    colText = strSoldToLabel;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = (float)dblFontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    colTop = dblFldHeight + 900;
                    colWidth = 5500;
                    colHeight = dblratio;
                    colLeft = 0;
                    colLabel = "lblSoldToName";
                    colText = strSoldToName;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = (float)dblFontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    colTop = dblFldHeight + 1200;
                    colWidth = 5500;
                    colHeight = dblratio;
                    colLeft = 0;
                    colLabel = "lblSoldToAddress";
                    colText = strSoldToAddress;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = (float)dblFontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    colTop = dblFldHeight + 1500;
                    colWidth = 5500;
                    colHeight = dblratio;
                    colLeft = 0;
                    colLabel = "lblSoldToCity";
                    // The city line is formatted as city, comma, state, full stop, then zip. For
                    // example, "Springfield, IL. 62701".
                    colText = strSoldToCity + ", " + strSoldToState + ". " + strSoldToZip;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = (float)dblFontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    colTop = dblFldHeight + 1800;
                    colWidth = 5500;
                    colHeight = dblratio;
                    colLeft = 0;
                    colLabel = "lblSoldToPhone";
                    colText = "Phone: " + strSoldToPhone;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = (float)dblFontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    colTop = dblFldHeight + 2100;
                    colWidth = 5500;
                    colHeight = dblratio;
                    colLeft = 0;
                    colLabel = "lblSoldToFax";
                    colText = "Fax: " + strSoldToFax;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = (float)dblFontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    colTop = dblFldHeight + 2400;
                    colWidth = 5500;
                    colHeight = dblratio;
                    colLeft = 0;
                    colLabel = "lblSoldToE-mail";
                    colText = "E-Mail: " + strSoldToEMail;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = (float)dblFontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                }
                // The Ship To block sits at left 5800, and every row is 300 twips tall. Its rows
                // are caption, name, customer ID, company, address, city line and phone, ending at
                // +1800, with no fax or email rows. A 5500-wide row reaches 11300 twips.
                if (blnShipTo == true) {
                    colTop = dblFldHeight;
                    colWidth = 1000;
                    colHeight = 300;
                    colLeft = 5800;
                    colLabel = "lblShipTo";
                    colText = "Ship To: ";
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = 10;
                    currentField.Font.Bold = true;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    colTop = dblFldHeight + 300;
                    colWidth = 5500;
                    colHeight = 300;
                    colLeft = 5800;
                    colLabel = "lblShipToFrstLstName";
                    colText = objQuote.QuoteShipToFirstName + " " + objQuote.QuoteShipToLastName;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = (float)dblFontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    colTop = dblFldHeight + 600;
                    colWidth = 5500;
                    colHeight = 300;
                    colLeft = 5800;
                    colLabel = "lblShipToID";
                    colText = objQuote.QuoteShipToCustomerID;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = (float)dblFontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    colTop = dblFldHeight + 900;
                    colWidth = 5500;
                    colHeight = 300;
                    colLeft = 5800;
                    colLabel = "lblShipToName";
                    colText = objQuote.QuoteShipToCompanyName;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = (float)dblFontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    colTop = dblFldHeight + 1200;
                    colWidth = 5500;
                    colHeight = 300;
                    colLeft = 5800;
                    colLabel = "lblShipToAddress";
                    colText = objQuote.QuoteShipToAddress;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = (float)dblFontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    colTop = dblFldHeight + 1500;
                    colWidth = 5500;
                    colHeight = 300;
                    colLeft = 5800;
                    colLabel = "lblShipToCity";
                    // Unlike the Sold To line, there is no space after the full stop between state
                    // and zip here.
                    colText = objQuote.QuoteShipToCity + ", " + objQuote.QuoteShipToState + "." + objQuote.QuoteShipToZip;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = (float)dblFontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                    colTop = dblFldHeight + 1800;
                    colWidth = 5500;
                    colHeight = 300;
                    colLeft = 5800;
                    colLabel = "lblShipToPhoneLabel";
                    colText = "Phone: " + objQuote.QuoteShipToPhone;
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                    currentField.Font.Name = strfontname;
                    currentField.Font.Size = (float)dblFontSize;
                    currentField.Font.Bold = false;
                    currentField.ForeColor = Color.FromArgb(0, 0, 0);
                    currentField.Align = FieldAlignEnum.LeftBottom;
                }
                // When either block is shown, 2800 twips are kept below the header. The last Sold
                // To row starts at +2400 and is at most 325 tall, reaching 2725, so it fits. When
                // neither block is shown, nothing is kept.
                if (blnSoldTo || blnShipTo) {
                    dblBannerHeight = 2800;
                }
                // For example, a 2160-twip header with Sold To gives 4960. FldLine1 is then at
                // 4985, the estimate row at 5010, and FldLine2 at 5230.
                dblFldHeight = dblHdrheight + dblBannerHeight;
                colTop = dblFldHeight + 25;
                colLeft = 0;
                colHeight = 20;
                colLabel = "FldLine1";
                colText = "";
                currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, rptCustomerReports.Layout.Width, colHeight);
                currentField.LineSlant = LineSlantEnum.Forward;
                currentField.BorderStyle = BorderStyleEnum.Solid;
                currentField.Font.Bold = true;
                currentField.BorderColor = Color.FromArgb(0, 0, 0);
                // The estimate row has six fields at fixed lefts 0, 800, 3600, 4600, 9000 and
                // 9750, all Arial 8 and 200 twips tall. They do not use the report's font
                // settings.
                colTop = dblFldHeight + 50;
                colWidth = 800;
                colHeight = 200;
                colLeft = 0;
                colLabel = "lblEstimateName";
                colText = "Estimate: ";
                currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                currentField.Font.Name = "Arial";
                currentField.Font.Size = 8;
                currentField.Font.Bold = false;
                currentField.ForeColor = Color.FromArgb(0, 0, 0);
                currentField.Align = FieldAlignEnum.LeftBottom;
                colTop = dblFldHeight + 50;
                colWidth = 3500;
                colHeight = 200;
                colLeft = 800;
                colLabel = "txtEstimateName";
                colText = objQuote.Quote_Name;
                currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                currentField.Font.Name = "Arial";
                currentField.Font.Size = 8;
                currentField.Font.Bold = false;
                currentField.ForeColor = Color.FromArgb(0, 0, 0);
                currentField.Align = FieldAlignEnum.LeftBottom;
                colTop = dblFldHeight + 50;
                colWidth = 1000;
                colHeight = 200;
                colLeft = 3600;
                colLabel = "lblPrepared";
                colText = "Prepared by: ";
                currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                currentField.Font.Name = "Arial";
                currentField.Font.Size = 8;
                currentField.Font.Bold = false;
                currentField.ForeColor = Color.FromArgb(0, 0, 0);
                currentField.Align = FieldAlignEnum.LeftBottom;
                colTop = dblFldHeight + 50;
                colWidth = 3500;
                colHeight = 200;
                colLeft = 4600;
                colLabel = "txtEstimateName";
                colText = objQuote.QuoteEstimatorName;
                currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                currentField.Font.Name = "Arial";
                currentField.Font.Size = 8;
                currentField.Font.Bold = false;
                currentField.ForeColor = Color.FromArgb(0, 0, 0);
                currentField.Align = FieldAlignEnum.LeftBottom;
                colTop = dblFldHeight + 50;
                colWidth = 750;
                colHeight = 200;
                colLeft = 9000;
                colLabel = "lblValid";
                colText = "Valid for: ";
                currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                currentField.Font.Name = "Arial";
                currentField.Font.Size = 8;
                currentField.Font.Bold = false;
                currentField.ForeColor = Color.FromArgb(0, 0, 0);
                currentField.Align = FieldAlignEnum.LeftBottom;
                colTop = dblFldHeight + 50;
                colWidth = 800;
                colHeight = 200;
                colLeft = 9750;
                colLabel = "txtValid";
                // The validity length is printed as a number of days, so 30 becomes "30 Days".
                colText = objQuote.QuoteValidationLength.ToString() + " Days";
                currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                currentField.Font.Name = "Arial";
                currentField.Font.Size = 8;
                currentField.Font.Bold = false;
                currentField.ForeColor = Color.FromArgb(0, 0, 0);
                currentField.Align = FieldAlignEnum.LeftBottom;
                colTop = dblFldHeight + 270;
                colLeft = 0;
                colHeight = 20;
                colLabel = "FldLine2";
                colText = "";
                currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, rptCustomerReports.Layout.Width, colHeight);
                currentField.LineSlant = LineSlantEnum.Forward;
                currentField.BorderStyle = BorderStyleEnum.Solid;
                currentField.Font.Bold = true;
                currentField.BorderColor = Color.FromArgb(0, 0, 0);
                // Moves the band top 300 twips down, just below FldLine2, which sits at +270 and
                // is 20 tall. The title bar starts here.
                dblFldHeight = dblFldHeight + 300;
                //Display Banner
                string strRptname = "REPORT";
                strExpr = "ReportID = " + ReportID;
                foundRows = objReports.dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);
                foreach (DataRow dr in foundRows) {
                    strRptname = dr[2].ToString();
                }
                // The title bar is the full layout width and 400 tall, in 14-point bold white on
                // mid grey. Its left edge comes from calculateCenterPosition for that full width.
                colTop = dblFldHeight;
                colWidth = rptCustomerReports.Layout.Width;
                colHeight = 400;
                colLeft = calculateCenterPosition(ReportID, colWidth);
                colLabel = "lblRptName";
                colText = strRptname;
                currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                currentField.Font.Name = strfontname;
                currentField.Font.Size = 14;
                currentField.Font.Bold = true;
                currentField.ForeColor = Color.FromArgb(255, 255, 255);
                currentField.BackColor = Color.FromArgb(128, 128, 128);
                currentField.Align = FieldAlignEnum.CenterBottom;
                // This initial value is only a starting point; each caption row sets its own
                // alignment text before it is used.
                string strAlignType = "Left";
                if (blnBanner == true) {
                    strExpr = "ReportID = " + ReportID;
                    strSort = "Seq Asc";
                    // Rows are sorted by Seq in ascending order, so captions are added in column
                    // order. Only rows whose column 2 converts to true get a field.
                    foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr, strSort);
                    foreach (DataRow RowDetail in foundRows) {
                        bool blnChecked = Convert.ToBoolean(RowDetail[2].ToString());
                        if (blnChecked) {
                            // All captions share one row 500 twips below the title top. colHeight
                            // is not reset in this loop, so each caption keeps the title bar's
                            // 400-twip height. Left and width come from columns 10 and 6, unboxed
                            // as double.
                            colTop = dblFldHeight + 500;
                            colLabel = RowDetail[1].ToString();
                            colText = RowDetail[3].ToString();
                            colWidth = (double)RowDetail[6];
                            colLeft = (double)RowDetail[10];
                            currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                            currentField.Font.Name = strfontname;
                            currentField.Font.Size = (float)dblFontSize;
                            currentField.ForeColor = Color.FromArgb(0, 0, 0);
                            // Italic sets only the Italic flag and leaves Bold at the field's
                            // default. Any style text other than Regular, Italic or Bold is
                            // treated as Regular.
                            switch (strfontstyle) {
                                case "Regular":
                                    currentField.Font.Bold = false;
                                    break;
                                case "Italic":
                                    currentField.Font.Italic = true;
                                    break;
                                case "Bold":
                                    currentField.Font.Bold = true;
                                    break;
                                default:
                                    currentField.Font.Bold = false;
                                    break;
                            }
                            strAlignType = RowDetail[5].ToString();
                            // Alignment comes from column 5, and any value other than Left, Center
                            // or Right falls back to left. All three keep the text at the bottom
                            // of the field.
                            switch (strAlignType) {
                                case "Left":
                                    currentField.Align = FieldAlignEnum.LeftBottom;
                                    break;
                                case "Center":
                                    currentField.Align = FieldAlignEnum.CenterBottom;
                                    break;
                                case "Right":
                                    currentField.Align = FieldAlignEnum.RightBottom;
                                    break;
                                default:
                                    currentField.Align = FieldAlignEnum.LeftBottom;
                                    break;
                            }
                        }
                    }
                    // colHeight is still 400 here, so the closing rule sits at the title top plus
                    // 950. For example, a title top of 5260 puts it at 6210. The rule is drawn
                    // even when no layout row is checked.
                    colTop = dblFldHeight + 500 + colHeight + 50;
                    colLeft = 0;
                    colHeight = 20;
                    colLabel = "FldLine";
                    colText = "";
                    currentField = rptHeader.Fields.Add(colLabel, colText, colLeft, colTop, rptCustomerReports.Layout.Width, colHeight);
                    currentField.LineSlant = LineSlantEnum.Forward;
                    currentField.BorderStyle = BorderStyleEnum.Solid;
                    currentField.BorderColor = Color.FromArgb(0, 0, 0);
                }
            }
            catch (Exception exp) {
                // The exception message is shown through classMisc.displayMessage with a Reports
                // caption. Fields added before the failure stay in the header section.
                classMisc.displayMessage(exp.Message, "Reports:Report Header", true, true);
            }
            finally {
                // Runs on success and on failure, so the wait cursor set at the start is always
                // put back.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
    }
}
