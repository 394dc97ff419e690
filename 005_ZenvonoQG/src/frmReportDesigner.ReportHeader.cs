/*
 * Builds the report header section of rptCustomerReports for one report ID by adding fields in
 * code, with the shared colLeft/colTop/colWidth/colHeight/colLabel/colText form fields and
 * currentField reused for each one. Options are read first from the report's rows in
 * objReports.dsReports. Then comes a company block: a banner, text plus a logo, text only, or an
 * empty spacer. After it come optional sold-to and ship-to placeholder blocks, an estimate line,
 * the report name and a row of column labels. Each block's top is worked out from a running height
 * in twips, so the blocks must be added in this order. Any exception stops the layout and is shown
 * through classMisc.displayMessage.
 */
using System;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Zenvono.QG
{
	public partial class frmReportDesigner : System.Windows.Forms.Form
	{
        #region "Process Report Designer Functions"
        /// <summary>
        /// ReportID filters every DataTable.Select below. It is an int, so the filter text needs no
        /// quoting. Fields added before a failure stay in the section.
        /// </summary>
        private void createReportHeaderLayout(int ReportID)
        {
			// These defaults apply when RD_tblReportDetailOptions has no row for the report:
			// text-only header, no sold-to or ship-to block, label row on, company height zero.
			int iDisplayType = 1;
			bool bShowSoldTo = false;
			bool bShowShipTo = false;
			bool bHeaderLine = true;
			// nCompanyHeight is the vertical space for the company block in twips. The separator
			// lines and every block after the company block are placed relative to it.
			double nCompanyHeight = 0;
			double nHeaderHeight = 0;
			double nOffSetHeight = 0;
			// The initial logo width is only a starting value; case 2 overwrites it with a third
			// of the maximum width before it is used.
			double nLogoWidth = 2000;

			try {
			strExpr = "ReportID = " + ReportID;
			foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
			// If several rows match, the last one wins. Convert.ToBoolean on the string form
			// accepts "True"/"False" in any case and throws FormatException on anything else,
			// which lands in the catch below.
			foreach (DataRow dr in foundRows) {
				iDisplayType = Convert.ToInt32(dr[1].ToString());
				bShowSoldTo = Convert.ToBoolean(dr[2].ToString());
				nCompanyHeight = (double)dr[21];
				// The stored height is multiplied by 1440, the number of twips per inch, so it is
				// treated as inches; 1.5 becomes 2160 twips. The (double) unbox throws if the
				// column holds DBNull or another numeric type.
				nCompanyHeight = nCompanyHeight * 1440;
				bHeaderLine = Convert.ToBoolean(dr[22].ToString());
				bShowShipTo = Convert.ToBoolean(dr[34].ToString());
			}

			C1.C1Report.Section RHeader = rptCustomerReports.Sections[C1.C1Report.SectionTypeEnum.Header];
			// The section starts at zero height with CanGrow and CanShrink on, so its final size
			// comes from the fields added below rather than from a fixed value.
			RHeader.Height = 0;
			RHeader.BackColor = Color.FromArgb(255, 255, 255);
			RHeader.Visible = true;
			RHeader.CanGrow = true;
			RHeader.CanShrink = true;

			//0=None,1=Text,2=Text and Logo,3=Banner
			switch (iDisplayType) {

				// Banner mode: one picture field spanning the maximum width and the full company
				// height, centred and scaled to fit.
				case 3: //show Banner
					// With the default-file flag set, the banner is looked up in the Data folder
					// under m_strPath_Data. The extensions are tried in the order png, jpg, bmp,
					// gif.
					if (objData.UseDefaultBannerFileYN) {
						bool bFileExists = false;
						string cCompanyBanner = "";
						if(System.IO.File.Exists(this.m_strPath_Data + "Data\\ReportBanner.png"))
						{
							cCompanyBanner = this.m_strPath_Data + "Data\\ReportBanner.png";
							bFileExists = true;
						}
						// The !bFileExists guard makes the first extension found win. For example,
						// when both a png and a jpg exist, the png is used.
						if(!bFileExists && System.IO.File.Exists(this.m_strPath_Data + "Data\\ReportBanner.jpg"))
						{
							cCompanyBanner = this.m_strPath_Data + "Data\\ReportBanner.jpg";
							bFileExists = true;
						}
						if(!bFileExists && System.IO.File.Exists(this.m_strPath_Data + "Data\\ReportBanner.bmp"))
						{
							cCompanyBanner = this.m_strPath_Data + "Data\\ReportBanner.bmp";
							bFileExists = true;
						}
						if(!bFileExists && System.IO.File.Exists(this.m_strPath_Data + "Data\\ReportBanner.gif"))
						{
							cCompanyBanner = this.m_strPath_Data + "Data\\ReportBanner.gif";
							bFileExists = true;
						}
						// A missing banner only shows a message; the method carries on and still
						// builds the separators, estimate line and labels beneath an empty company
						// area.
						if (bFileExists) {
							colTop = 0;
							colWidth = setMaxWidth(ReportID);
							colHeight = nCompanyHeight;
							colLeft = calculateCenterPosition(colWidth);
							colLabel = "Picture";
							colText = "";
							currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
							currentField.Picture = cCompanyBanner;
							currentField.PictureAlign = C1.C1Report.PictureAlignEnum.CenterMiddle;
							currentField.PictureScale = C1.C1Report.PictureScaleEnum.Scale;
						} else {
							msg = "Cannot find 'default' Banner file ! Confirm file 'ReportBanner.xxx exists in the ...\\Data Folder.";
							classMisc.displayMessage(msg, "Report Designer:Report Header", true, false);
						}
					} else {
						// With the flag clear, CompanyBanner is taken as a full file path. Null or
						// empty and a path that does not exist both lead to the same message.
						if (!String.IsNullOrEmpty(objData.CompanyBanner)) {
							if(System.IO.File.Exists(objData.CompanyBanner)) {
								colTop =0;
								colWidth = setMaxWidth(ReportID);
								colHeight = nCompanyHeight;
								colLeft = calculateCenterPosition(colWidth);
								colLabel = "Picture";
								colText = "";
								currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
								currentField.Picture = objData.CompanyBanner;
								currentField.PictureAlign = C1.C1Report.PictureAlignEnum.CenterMiddle;
								currentField.PictureScale = C1.C1Report.PictureScaleEnum.Scale;
							} else {
								msg = "Cannot find Banner file ! Confirm file and location.";
								classMisc.displayMessage(msg, "Report Designer:Report Header", true, false);
							}
						}else{
							msg = "Cannot find Banner file ! Confirm file and location.";
							classMisc.displayMessage(msg, "Report Designer:Report Header", true, false);
						}
					}
					break;
			
				// Text-plus-logo mode: the logo takes a third of the maximum width on the left and
				// the company text gets the remaining two thirds. For example, a maximum width of
				// 10800 gives a 3600 logo and 7200 of text.
				case 2: //show Text and Logo
					nLogoWidth = (setMaxWidth(ReportID)/3);

					//Company Name
					colTop = 0;
					// setMaxWidth is called again for each row rather than cached, so every row
					// gets the same width only as long as it returns the same value for the same
					// report.
					colWidth = setMaxWidth(ReportID) - nLogoWidth;
					colHeight = 300;
					colLeft = calculateLeftStartPosition(colWidth);
					colLabel = "lblCompanyName";
					colText = objData.CompanyName;
					currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
					currentField.Font.Name = "System";
					currentField.Font.Size = 10;
					currentField.Font.Bold = true;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

					// The six text rows are 300 high at tops 0, 285, 570, 855, 1170 and 1485, so
					// the last one ends at 1785 twips. A company height below about 1810 puts the
					// separator line above the bottom rows.
					colTop = 285;
					colWidth = setMaxWidth(ReportID) - nLogoWidth;
					colHeight = 300;
					colLeft = calculateLeftStartPosition(colWidth);
					colLabel = "lblCompanyAddress";
					colText = objData.CompanyAddress;
					currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
					currentField.Font.Name = "System";
					currentField.Font.Size = 10;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

					colTop = 570;
					colWidth = setMaxWidth(ReportID) - nLogoWidth;
					colHeight = 300;
					colLeft = calculateLeftStartPosition(colWidth);
					colLabel = "lblCompanyCity";
					colText = objData.CompanyCity + ",  " + objData.CompanyState;
					currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
					currentField.Font.Name = "System";
					currentField.Font.Size = 10;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

					colTop = 855;
					colWidth = setMaxWidth(ReportID) - nLogoWidth;
					colHeight = 300;
					colLeft = calculateLeftStartPosition(colWidth);
					colLabel = "lblCompanyZip";
					colText = objData.CompanyZip;
					currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
					currentField.Font.Name = "System";
					currentField.Font.Size = 10;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

					colTop = 1170;
					colWidth = setMaxWidth(ReportID) - nLogoWidth;
					colHeight = 300;
					colLeft = calculateLeftStartPosition(colWidth);
					colLabel = "lblCompanyPhone";
					colText = "Phone: " + objData.CompanyPhone;
					// The phone and fax numbers share one field, separated by a run of spaces, so
					// the fax's position depends on the length of the phone text.
					colText = colText + "          Fax: " + objData.CompanyFax;
					currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
					currentField.Font.Name = "System";
					currentField.Font.Size = 10;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

					colTop = 1485;
					colWidth = setMaxWidth(ReportID) - nLogoWidth;
					colHeight = 300;
					colLeft = calculateLeftStartPosition(colWidth);
					colLabel = "lblCompanyWeb";
					colText = "Web: " + objData.CompanyWebsite;
					colText = colText + "          Email: " + objData.CompanyEmail;
					currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
					currentField.Font.Name = "System";
					currentField.Font.Size = 10;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

					// Company Logo
					if (objData.UseDefaultLogoFileYN) {
						// Logo lookup uses the same first-found extension order as the banner,
						// with the ReportLogo base name.
						bool bFileExists = false;
						string cCompanyLogo = "";
						if (System.IO.File.Exists(this.m_strPath_Data + "Data\\ReportLogo.png")) {
							cCompanyLogo = this.m_strPath_Data + "Data\\ReportLogo.png";
							bFileExists = true;
						}
						if (!bFileExists && System.IO.File.Exists(this.m_strPath_Data + "Data\\ReportLogo.jpg")) {
							cCompanyLogo = this.m_strPath_Data + "Data\\ReportLogo.jpg";
							bFileExists = true;
						}
						if (!bFileExists && System.IO.File.Exists(this.m_strPath_Data + "Data\\ReportLogo.bmp")) {
							cCompanyLogo = this.m_strPath_Data + "Data\\ReportLogo.bmp";
							bFileExists = true;
						}
						if (!bFileExists && System.IO.File.Exists(this.m_strPath_Data + "Data\\ReportLogo.gif")) {
							cCompanyLogo = this.m_strPath_Data + "Data\\ReportLogo.gif";
							bFileExists = true;
						}
						if (bFileExists) {
							colLeft = 0;
							colTop = 0;
							colWidth = nLogoWidth;
							// The logo is 100 twips shorter than the company block when there is
							// room, keeping it off the separator drawn 25 twips above the block's
							// bottom. For example, a height of 2160 gives a 2060 logo, while
							// heights of 100 or less are used unchanged.
							if (nCompanyHeight > 100) {
								colHeight = nCompanyHeight - 100;
							} else {
								colHeight = nCompanyHeight;
							}
							colLabel = "Picture";
							colText = "";
							currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
							currentField.Picture = cCompanyLogo;
							currentField.PictureAlign = C1.C1Report.PictureAlignEnum.CenterMiddle;
							currentField.PictureScale = C1.C1Report.PictureScaleEnum.Scale;
						} else {
							msg = "Cannot find 'default' Logo file ! Confirm file 'ReportLogo.xxx exists in the ...\\Data Folder.";
							classMisc.displayMessage(msg, "Report Designer:Report Header", true, false);
						}
					} else {
						// The non-default path is treated like the banner: empty or missing files
						// only produce a message, and the text rows already added remain.
						if (!String.IsNullOrEmpty(objData.CompanyLogo))
						{
							if(System.IO.File.Exists(objData.CompanyLogo))
							{
								colLeft = 0;
								colTop = 0;
								colWidth = nLogoWidth;
								if (nCompanyHeight > 100) {
									colHeight = nCompanyHeight - 100;
								} else {
									colHeight = nCompanyHeight;
								}
								colLabel = "Picture";
								colText = "";
								currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
								currentField.Picture = objData.CompanyLogo;
								currentField.PictureAlign = C1.C1Report.PictureAlignEnum.CenterMiddle;
								currentField.PictureScale = C1.C1Report.PictureScaleEnum.Scale;
							} else {
								msg = "Cannot find Logo file ! Confirm file location";
								classMisc.displayMessage(msg, "Report Designer:Report Header", true, false);
							}
						}else{
							msg = "Cannot find Logo file ! Confirm file location";
							classMisc.displayMessage(msg, "Report Designer:Report Header", true, false);
						}
					}
					break;
					
				// Text-only mode uses the same six rows and tops as case 2, but across the full
				// maximum width with centred alignment instead of left-aligned beside a logo.
				case 1: //show Text only
					//Company Information
					colTop = 0;
					colWidth = setMaxWidth(ReportID);
					colHeight = 300;
					colLeft = calculateLeftStartPosition(colWidth);
					colLabel = "lblCompanyName";
					colText = objData.CompanyName;
					currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
					currentField.Font.Name = "System";
					currentField.Font.Size = 10;
					currentField.Font.Bold = true;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.CenterTop;

					colTop = 285;
					colWidth = setMaxWidth(ReportID);
					colHeight = 300;
					colLeft = calculateLeftStartPosition(colWidth);
					colLabel = "lblCompanyAddress";
					colText = objData.CompanyAddress;
					currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
					currentField.Font.Name = "System";
					currentField.Font.Size = 10;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.CenterTop;

					colTop = 570;
					colWidth = setMaxWidth(ReportID);
					colHeight = 300;
					colLeft = calculateLeftStartPosition(colWidth);
					colLabel = "lblCompanyCity";
					colText = objData.CompanyCity + ",  " + objData.CompanyState;
					currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
					currentField.Font.Name = "System";
					currentField.Font.Size = 10;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.CenterTop;

					colTop = 855;
					colWidth = setMaxWidth(ReportID);
					colHeight = 300;
					colLeft = calculateLeftStartPosition(colWidth);
					colLabel = "lblCompanyZip";
					colText = objData.CompanyZip;
					currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
					currentField.Font.Name = "System";
					currentField.Font.Size = 10;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.CenterTop;

					colTop = 1170;
					colWidth = setMaxWidth(ReportID);
					colHeight = 300;
					colLeft = calculateLeftStartPosition(colWidth);
					colLabel = "lblCompanyPhone";
					colText = "Phone: " + objData.CompanyPhone;
					colText = colText + "          Fax: " + objData.CompanyFax;
					currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
					currentField.Font.Name = "System";
					currentField.Font.Size = 10;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.CenterTop;

					colTop = 1485;
					colWidth = setMaxWidth(ReportID);
					colHeight = 300;
					colLeft = calculateLeftStartPosition(colWidth);
					colLabel = "lblCompanyWeb";
					colText = "Web: " + objData.CompanyWebsite;
					colText = colText + "          Email: " + objData.CompanyEmail;
					currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
					currentField.Font.Name = "System";
					currentField.Font.Size = 10;
					currentField.Font.Bold = false;
					currentField.ForeColor = Color.FromArgb(0, 0, 0);
					currentField.Align = C1.C1Report.FieldAlignEnum.CenterTop;
					break;

				// Display type 0 and any value other than 1–3 land here. The blank, unlabelled
				// field only reserves the company height so that later blocks and the section size
				// still account for it.
				default:
					colTop = 0;
					colWidth = setMaxWidth(ReportID);
					colHeight = nCompanyHeight;
					colLeft = 0;
					colLabel = "";
					colText = "";
					currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
					break;
			}

			//Draw ruler if Header is selected
			if (iDisplayType > 0) {
				//draw a speration line
				colLeft = 0;
				// The company separator spans the full layout width and sits 25 twips above the
				// bottom of the company block, for example at 2135 for a 2160 block. It is skipped
				// for type 0 and for any negative value.
				colTop = nCompanyHeight - 25;
				colHeight = 20;
				colLabel = "FldLine";
				colText = "";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, rptCustomerReports.Layout.Width, colHeight);
				currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
				currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
				currentField.Font.Bold = true;
				currentField.BorderColor = Color.FromArgb(0, 0, 0);
			}

			// From here on nHeaderHeight is the running top for everything below the company
			// block.
			nHeaderHeight = nCompanyHeight;

            //soldto | shipto
            if (bShowSoldTo) {
				// The sold-to block holds fixed placeholder text in a 5500-wide column at the left
				// edge, starting right at the bottom of the company block.
				colTop = nHeaderHeight;
				colWidth = 1000;
				colHeight = 300;
				colLeft = 0;
				colLabel = "lblSoldTo";
				colText = "Customer: ";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "System";
				currentField.Font.Size = 10;
				currentField.Font.Bold = true;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				// Sold-to rows are spaced 300 apart down to +2100; the e-mail row at +2300 is only
				// 200 below the fax row.
				colTop = nHeaderHeight + 300;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 0;
				colLabel = "lblSoldToFrstLstName";
				colText = "SoldTo First-Last Name";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "Arial";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				colTop = nHeaderHeight + 600;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 0;
				colLabel = "lblSoldToID";
				colText = "SoldTo CustomerID (Account#)";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "Arial";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				colTop = nHeaderHeight + 900;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 0;
				colLabel = "lblSoldToName";
				colText = "SoldTo Company Name";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "Arial";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				colTop = nHeaderHeight + 1200;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 0;
				colLabel = "lblSoldToAddress";
				colText = "SoldTo Address";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "Arial";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				colTop = nHeaderHeight + 1500;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 0;
				colLabel = "lblSoldToCity";
				colText = "SoldTo City, State, Zip";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "Arial";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				colTop = nHeaderHeight + 1800;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 0;
				colLabel = "lblSoldToPhone";
				colText = "Phone: 123-456-7890";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "System";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				colTop = nHeaderHeight + 2100;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 0;
				colLabel = "lblSoldToFax";
				colText = "Fax: 000-111-1234";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "System";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				colTop = nHeaderHeight + 2300;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 0;
				colLabel = "lblSoldToEMail";
				colText = "E-Mail: sample.buyer@quotes.example";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "System";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;
			}
		
			// The ship-to block mirrors the sold-to rows in a second column at left 5800, just
			// past the 5500-wide sold-to column. It stops after the phone row.
			if (bShowShipTo) {
				colTop = nHeaderHeight;
				colWidth = 1000;
				colHeight = 300;
				colLeft = 5800;
				colLabel = "lblShipTo";
				colText = "Ship To: ";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "System";
				currentField.Font.Size = 10;
				currentField.Font.Bold = true;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				colTop = nHeaderHeight + 300;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 5800;
				colLabel = "lblShipToFrstLstName";
				colText = "ShipTo First-Last Name";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "Arial";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				colTop = nHeaderHeight + 600;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 5800;
				colLabel = "lblShipToID";
				colText = "ShipTo CustomerID (Account#)";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "Arial";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				colTop = nHeaderHeight + 900;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 5800;
				colLabel = "lblShipToName";
				colText = "ShipTo Company Name";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "Arial";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				colTop = nHeaderHeight + 1200;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 5800;
				colLabel = "lblShipToAddress";
				colText = "ShipTo Address";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "Arial";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				colTop = nHeaderHeight + 1500;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 5800;
				colLabel = "lblShipToCity";
				colText = "ShipTo City, State, Zip";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "Arial";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

				colTop = nHeaderHeight + 1800;
				colWidth = 5500;
				colHeight = 300;
				colLeft = 5800;
				colLabel = "lblShipToPhone";
				colText = "Phone: 123-456-7890";
				currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
				currentField.Font.Name = "System";
				currentField.Font.Size = 10;
				currentField.Font.Bold = false;
				currentField.ForeColor = Color.FromArgb(0, 0, 0);
				currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;
			}

			if (bShowSoldTo || bShowShipTo) {
				// A fixed 2800 is reserved whenever either block is shown, whichever rows it
				// actually holds.
				nOffSetHeight = 2800;
			}

			// For example, a 2160 company block with a sold-to block gives 4960; without either
			// block it stays 2160.
			nHeaderHeight = nCompanyHeight + nOffSetHeight;

			//draw a speration line
			colTop = nHeaderHeight + 25;
			colLeft = 0;
			colHeight = 20;
			colLabel = "FldLine1";
			colText = "";
			// This first full-width line sits 25 twips below the running height and tops the
			// estimate line.
			currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, rptCustomerReports.Layout.Width, colHeight);
			currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
			currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
			currentField.Font.Bold = true;
			currentField.BorderColor = Color.FromArgb(0, 0, 0);

			//estimate #|quote name
			colTop = nHeaderHeight + 50;
			// The estimate line is a single row at +50 and 200 high. Its label/value pairs sit at
			// fixed lefts 0/800, 3600/4600 and 9000/9750, independent of the layout width.
			colWidth = 800;
			colHeight = 200;
			colLeft = 0;
			colLabel = "lblEstimateName";
			colText = "Estimate: ";
			currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
			currentField.Font.Name = "Arial";
			currentField.Font.Size = 8;
			currentField.Font.Bold = false;
			currentField.ForeColor = Color.FromArgb(0, 0, 0);
			currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

			colTop = nHeaderHeight + 50;
			colWidth = 3500;
			colHeight = 200;
			colLeft = 800;
			colLabel = "txtEstimateName";
			colText = "Estimate|Quote Name";
			currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
			currentField.Font.Name = "Arial";
			currentField.Font.Size = 8;
			currentField.Font.Bold = false;
			currentField.ForeColor = Color.FromArgb(0, 0, 0);
			currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;


			colTop = nHeaderHeight + 50;
			colWidth = 1000;
			colHeight = 200;
			colLeft = 3600;
			colLabel = "lblPrepared";
			colText = "Prepared by: ";
			currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
			currentField.Font.Name = "Arial";
			currentField.Font.Size = 8;
			currentField.Font.Bold = false;
			currentField.ForeColor = Color.FromArgb(0, 0, 0);
			currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

			// This value field is the one beside "Prepared by"; it holds fixed sample text.
			colTop = nHeaderHeight + 50;
			colWidth = 3500;
			colHeight = 200;
			colLeft = 4600;
            colLabel = "txtEstimateName";
            colText = "Alex Sample";
			currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
			currentField.Font.Name = "Arial";
			currentField.Font.Size = 8;
			currentField.Font.Bold = false;
			currentField.ForeColor = Color.FromArgb(0, 0, 0);
			currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

			colTop = nHeaderHeight + 50;
			colWidth = 750;
			colHeight = 200;
			colLeft = 9000;
			colLabel = "lblValid";
			colText = "Valid for: ";
			currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
			currentField.Font.Name = "Arial";
			currentField.Font.Size = 8;
			currentField.Font.Bold = false;
			currentField.ForeColor = Color.FromArgb(0, 0, 0);
			currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

			colTop = nHeaderHeight + 50;
			colWidth = 800;
			colHeight = 200;
			colLeft = 9750;
			colLabel = "txtValid";
			colText = "30 Days";
			currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
			currentField.Font.Name = "Arial";
			currentField.Font.Size = 8;
			currentField.Font.Bold = false;
			currentField.ForeColor = Color.FromArgb(0, 0, 0);
			currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;

			//draw a speration line
			colTop = nHeaderHeight + 270;
			// The second line at +270 closes the 200-high estimate row that ends at +250.
			colLeft = 0;
			colHeight = 20;
			colLabel = "FldLine2";
			colText = "";
			currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, rptCustomerReports.Layout.Width, colHeight);
			currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
			currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
			currentField.Font.Bold = true;
			currentField.BorderColor = Color.FromArgb(0, 0, 0);

			// The running height moves past the estimate line. For example, 2160 becomes 2460,
			// which is the top of the report name.
			nHeaderHeight += 300;
			string cRptName = "REPORT";
			strExpr = "ReportID = " + ReportID;
			// The report name comes from column 2 of the last matching RD_GRID_tblReport row.
			// "REPORT" is used when there is none.
			foundRows = objReports.dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);
			foreach (DataRow dr in foundRows) {
				cRptName = dr[2].ToString();
			}
			// The name field spans the full layout width at 400 high on a gray background, so the
			// label row starts 500 below it.
			colTop = nHeaderHeight;
			colWidth = rptCustomerReports.Layout.Width;
			colHeight = 400;
			colLeft = calculateCenterPosition(colWidth);
			colLabel = "lblRptName";
			colText = cRptName;
			currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
			currentField.Font.Name = "System";
			currentField.Font.Size = 14;
			currentField.Font.Bold = true;
			currentField.ForeColor = Color.FromArgb(0, 0, 0);
			currentField.BackColor = Color.Gray;
			currentField.Align = C1.C1Report.FieldAlignEnum.CenterTop;

            // These defaults apply when RD_tblReportLayoutOptions has no row for the report.
            // cDetailTextAlign is replaced per field below.
            double nDetailFontSize = 8;
            string cDetailFontName = "Arial";
            string cDetailFontStyle = "Regular";
            string cDetailTextAlign = "Left";

            //Header: Label(s)
            strExpr = "ReportID = " + ReportID;
            // The font name, size and style are read from columns 6–8, and the last matching row
            // wins. The size cast throws if the column is not a boxed double.
            foundRows = objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
            foreach (DataRow dr in foundRows) {
                cDetailFontName = dr[6].ToString();
                nDetailFontSize = (double)dr[7];
                cDetailFontStyle = dr[8].ToString();
            }

            // When the header-line option is off, no labels are added, but the closing line below
            // is still drawn.
            if (bHeaderLine) {
                //find fields for this report and place onto the ReportHeader
                strExpr = "ReportID = " + ReportID;
                strSort = "Seq Asc";
                // Sorting by Seq ascending sets the order in which fields are added. Each field's
                // horizontal position comes from its own stored left value, not from this order.
                foundRows = objReports.dsReports.Tables["RD_tblReportLayout"].Select(strExpr,strSort);
                foreach (DataRow dr in foundRows) {
                    bool bIncludeYN = Convert.ToBoolean(dr[2].ToString());
                    if (bIncludeYN) {
                        // Every label shares one top, 500 below the running height, which is 100
                        // below the bottom of the 400-high report name.
                        colTop = nHeaderHeight + 500;
                        colLabel = dr[1].ToString();
                        colText = dr[3].ToString();
                        colWidth = (double)dr[6];
                        // The label height steps with the font size: 14 or more gives 325, exactly
                        // 12 gives 250, and anything else, including 13 or 10, gives 200.
                        if (nDetailFontSize >= 14) {
                            colHeight = 325;
                        } else if (nDetailFontSize == 12) {
                            colHeight = 250;
                        } else {
                            colHeight = 200;
                        }
                        // Width (column 6) and left (column 10) come straight from the layout row
                        // in twips, so labels line up with however the detail columns were
                        // positioned.
                        colLeft = (double)dr[10];
                        currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, colWidth, colHeight);
                        currentField.Font.Name = cDetailFontName;
                        currentField.Font.Size = (float)nDetailFontSize;
                        currentField.ForeColor = Color.FromArgb(0, 0, 0);

                        // Only the exact strings "Italic" and "Bold" are recognised; any other
                        // style, including "Bold Italic", falls to non-bold.
                        switch (cDetailFontStyle) {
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

                        // The alignment comes from column 5 per field. Anything other than
                        // "Center" or "Right" is left-aligned.
                        cDetailTextAlign = dr[5].ToString();
                        switch (cDetailTextAlign) {
                            case "Center":
                                currentField.Align = C1.C1Report.FieldAlignEnum.CenterTop;
                                break;
                            case "Right":
                                currentField.Align = C1.C1Report.FieldAlignEnum.RightTop;
                                break;
                            default:
                                currentField.Align = C1.C1Report.FieldAlignEnum.LeftTop;
                                break;
                        }
                    }
                }
            }

            //draw a speration line
            colTop = nHeaderHeight + 500 + colHeight + 50;
            // The closing line's top uses whatever colHeight was left last. After labels it is the
            // label height, for example 2460+500+200+50 = 3210. With no labels added it is still
            // the report name's 400, giving 3410.
            colLeft = 0;
            colHeight = 20;
            colLabel = "FldLine";
            colText = "";
            currentField = RHeader.Fields.Add(colLabel, colText, colLeft, colTop, rptCustomerReports.Layout.Width, colHeight);
            currentField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
            currentField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
            currentField.Font.Bold = true;
            currentField.BorderColor = Color.FromArgb(0, 0, 0);
			} catch(Exception e){
				// The message is shown and the method returns normally, so the caller cannot tell
				// the header was only partly built.
				classMisc.displayMessage(e.Message, "Report Designer:Report Header", true, true);
			}
        }
        #endregion
    }
}
