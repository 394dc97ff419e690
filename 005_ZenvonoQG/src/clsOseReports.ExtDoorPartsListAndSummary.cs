using System;
using System.Drawing;
using System.Data;
using Zenvono;
using System.Data.SqlServerCe;
using System.Collections;
using System.ComponentModel;


namespace Zenvono.QG
{
	partial class clsOseReports
	{
		#region CreateReports

		// determines Page/Section layout for external door parts list
		private void CreatePageDetails_ExtDoorPartsList(int iReportID, double dblPageWidth, clsQuote objQuote)
		{
			bool bFirstRun = true;
			int iPageID = 1;
			int iTempPageID = 1;
			double dblSectionTopMargin = 300;
			double dblSectionHeight = 9885;
			double dblFontSize = 9;
			double dblFieldLeft = 0;	// specifically used to track WYSIWYG style printing
			double dblFieldTop = 0;		// specifically used to track WYSIWYG style printing
			double dblFieldWidth = 0;	// specifically used to track WYSIWYG style printing
			double dblFieldHeight = 0;	// specifically used to track WYSIWYG style printing
			string strDataTable = "tblReport_Quote";
			string strFontName = "Arial";
			string strFieldName = "";
			string strFieldContents = "";
			DataRow[] arrDataRow;
			System.Collections.ArrayList arrPageList = new System.Collections.ArrayList();

			try
			{
				string strImageFilename = this.GetPathOSE();
				C1.C1Report.Section objSection;
				C1.C1Report.Field objField;
				objSection = objC1Report.Sections[C1.C1Report.SectionTypeEnum.Detail];
				objSection.Height = dblSectionHeight;
				objSection.BackColor = Color.FromArgb(255, 255, 255);
				objSection.Visible = true;
				// The detail section has a fixed size. Every field is positioned by hand from
				// dblFieldTop, so growing or shrinking would break the per-page offsets.
				objSection.CanGrow = false;
				objSection.CanShrink = false;
				objSection.KeepTogether = true;

				// Only rows with a positive page ID are laid out.
				m_strExpr = "PageID > 0";		
				m_strSort = "PageID Asc";
				arrDataRow = objData.Tables[strDataTable].Select(m_strExpr, m_strSort);
			
				int iTempIndex;
				foreach(DataRow objDataRow in arrDataRow)
				{
					iTempIndex= -1;
					iPageID = (int)objDataRow[0];
					// ArrayList.IndexOf compares the boxed int by value. Each page ID is kept
					// once, in the ascending order given by the sort above.
					iTempIndex = arrPageList.IndexOf(iPageID);
					if(iTempIndex == -1)
						arrPageList.Add(iPageID);
				}
			
				int iRecordCount = arrPageList.Count;
				// Rows are sorted by PageID, so iPageID now holds the highest page.
				objSection.Height = dblSectionHeight * iPageID;

				foreach(object oTempPageID in arrPageList)
				{
					iPageID = Convert.ToInt32(oTempPageID.ToString());
				
					// determine if parts list needs to be printed over to more than 1 section
					if(iPageID != iTempPageID)
					{
						bFirstRun = true;
						dblFieldLeft = 0;
						dblFieldTop = 0;
						dblFieldWidth = 0;
						dblFieldHeight = 0;
						iTempPageID = iPageID;
						objSection.ForcePageBreak = C1.C1Report.ForcePageBreakEnum.Before;
					}
				
					m_strExpr = "PageID = " + iPageID;
					// This select has no sort, so rows within a page appear in table order.
					arrDataRow = objData.Tables[strDataTable].Select(m_strExpr);

					foreach(DataRow objDataRow in arrDataRow)
					{
						double dblCalcTopY = 0;
						bool bHighlightParentName = false;
						string strDoorStyle = objDataRow[3].ToString();
						string strSku = objDataRow[9].ToString();
						bool bHideText = Convert.ToBoolean(objDataRow[25].ToString());
						// The slab check runs once per row, before strSku is cleared and reused
						// for the per-column hardware SKUs.
						bHighlightParentName = IsSpecialOrderSlab(strSku, strDoorStyle);

						if(bFirstRun)
						{
							if(iPageID == 1)
							{
								dblFieldTop = 0;
							}
							else
							{
								// Each page ID owns its own slice of the one detail section,
								// stacked vertically. Page 3 starts at 9885 * 2 = 19770 twips.
								dblFieldTop = dblSectionHeight * (iPageID - 1);
							}
						}
						else
						{
							// Rows after the first move down 600 more, on top of the 600 added for
							// the notes row below. With 20 added at the column fields, each part
							// row takes 1200 twips: a 600-high column row and a 300-high notes
							// strip, with the border at +900.
							dblFieldTop += dblSectionTopMargin * 2;	// this is applied after the bFirstRun is executed
						}

						// define column names
						m_strExpr = "IncludeYN";
						m_strSort = "Seq Asc";
						// The layout columns are re-read for every part row, always in Seq order.
						DataRow[] arrColumnRow = objData.Tables["tblReport_DetailsLayout"].Select(m_strExpr, m_strSort);

						// col #  0: ColumnID, 1: Name, 2: Seq, 3: IncludeYN, 4: SortYN, 5: Alignment
						//		  6: Width, 7: Indent, 8: Wordwrap
						foreach(DataRow objColumnRow in arrColumnRow)
						{
							bool bCurrency = false;
							bool bWordWrap = false;
							bool bHighlightSku = false;
							string strAlignment = "Left";	// set default
							// Cleared for every column so that a SKU from an earlier column cannot
							// affect a column that has no SKU.
							strSku = "";
							strFieldName = "";
							strFieldContents = "";
							strFieldName = objColumnRow[1].ToString();

							// need to get the child Sql database value
							switch (strFieldName)
							{
								case "STYLE":
									strFieldContents = objDataRow[3].ToString();	// door style
									break;
								case "TYPE":
									strFieldContents = objDataRow[4].ToString();	// door type
									// A leading "*" marks a special-order slab. The TYPE field is
									// also set in bold further down.
									if(bHighlightParentName) strFieldContents = "*" + strFieldContents;
									break;
								case "HAND":
									strFieldContents = objDataRow[6].ToString();	// door handing
									break;
								case "SIZE":
									strFieldContents = objDataRow[7].ToString();	// door size
									// "BC" and "T-Ast" go on extra lines inside the same fixed
									// 600-high field. CanGrow is false, so text past that height
									// is clipped.
									bool bBallCatch = Convert.ToBoolean(objDataRow[27].ToString());
									if(bBallCatch)
									{
										strFieldContents += "\n" + "BC";
									}
									bool bTAst = Convert.ToBoolean(objDataRow[29].ToString());
									if(bTAst)
									{
										strFieldContents += "\n" + "T-Ast";
									}
									break;
								case "BORE":
									strFieldContents = objDataRow[8].ToString();	// door bore
									break;
								case "FRAME":
									strSku = objDataRow[10].ToString();		// extDoorSizeSku
									bHighlightSku = IsSpecialOrderSku(strSku);
									strFieldContents = objDataRow[11].ToString();	// extDoorSizeRh
									if(strFieldContents == "") strFieldContents = "NA";
									// An "NA" placeholder is never starred, even if the empty SKU
									// lookup reports special order.
									if(bHighlightSku && strFieldContents != "NA")
									{
										strFieldContents = "*" + strFieldContents;
									}									
									break;
								case "H.CASING":
									strSku = objDataRow[12].ToString();		// headExtDoorCasingHalfSku
									bHighlightSku = IsSpecialOrderSku(strSku);
									strFieldContents = objDataRow[13].ToString();	// headExtDoorCasingRh
									if(strFieldContents == "") strFieldContents = "NA";
									if(bHighlightSku && strFieldContents != "NA")
									{
										strFieldContents = "*" + strFieldContents;
									}
									break;
								case "O.CASING":
									strSku = objDataRow[14].ToString();		// sillExtDoorCasingHalfSku
									bHighlightSku = IsSpecialOrderSku(strSku);
									strFieldContents = objDataRow[15].ToString();	// sillExtDoorCasingRh
									if(strFieldContents == "") strFieldContents = "NA";
									if(bHighlightSku && strFieldContents != "NA")
									{
										strFieldContents = "*" + strFieldContents;
									}
									break;
								case "HINGES":
									strSku = objDataRow[16].ToString();		// doorHingesSku
									bHighlightSku = IsSpecialOrderSku(strSku);
									strFieldContents = objDataRow[17].ToString();
									if(strFieldContents == "") strFieldContents = "NA";
									if(bHighlightSku && strFieldContents != "NA")
									{
										strFieldContents = "*" + strFieldContents;
									}
									break;
								case "THRESHOLD":
									strFieldContents = objDataRow[26].ToString();	// threshold
									if(strFieldContents == "") strFieldContents = "NA";
									break;
								case "QTY":
									strFieldContents = objDataRow[22].ToString();	// doorQty
									break;
							}

							strAlignment = objColumnRow[5].ToString();
							dblFieldWidth = (double)objColumnRow[6];
							bWordWrap = Convert.ToBoolean(objColumnRow[8].ToString());
							// Layout column 9 holds the left position, although the column list
							// above stops at 8.
							dblFieldLeft = (double)objColumnRow[9];

							// establish the data in the given field/control at the required position
							dblFieldHeight = dblSectionTopMargin * 2;
							// A 20-twip offset keeps the text off the border line drawn for the
							// row above.
							dblCalcTopY = dblFieldTop + 20;
							objField = objSection.Fields.Add(strFieldName, strFieldContents, dblFieldLeft, dblCalcTopY, dblFieldWidth, dblFieldHeight);
							objField.Font.Name = strFontName;
							objField.Font.Size = (float)dblFontSize;
							objField.CanGrow = false;

							// hide the text of a blank filler row
							if(bHideText)
							{
								// set foreground color to the same as the background, white text
								objField.ForeColor = objField.BackColor;
							}
							else
							{
								// set foreground color to black
								objField.ForeColor = Color.FromArgb(0, 0, 0);
							}

							// set currency formatting
							if(bCurrency) objField.Format = "Currency";

							// set field alignment
							switch(strAlignment)
							{
								case "Left":
									objField.Align = C1.C1Report.FieldAlignEnum.LeftTop;
									break;
								case "Center":
									objField.Align = C1.C1Report.FieldAlignEnum.CenterTop;
									break;
								case "Right":
									objField.Align = C1.C1Report.FieldAlignEnum.RightTop;
									break;
								default:
									objField.Align = C1.C1Report.FieldAlignEnum.LeftTop;
									break;
							}

							// set word wrap			
							if(bWordWrap)
							{
								objField.WordWrap = true;
							}
							else
							{
								objField.WordWrap = false;
							}

							// set special order names to bold
							if((bHighlightParentName) && (strFieldName.ToUpper() == "TYPE") || (bHighlightSku))
							{
								objField.Font.Bold = true;
							}
							else
							{
								objField.Font.Bold = false;
							}
						}

						// define "location, notes" row
						dblFieldTop += dblSectionTopMargin * 2;
						dblFieldHeight = dblSectionTopMargin;
						dblFieldLeft = 10;
						dblFieldWidth = dblPageWidth - 20;

						// determine if locations and notes should not be printed
						if(!bHideText)
						{
							strFieldContents = "Locations: " + objDataRow[1].ToString() + ", Notes: " + objDataRow[2].ToString();
						}
						else
						{
							strFieldContents = "";
						}			
						// This field reuses the name of the last layout column. Its position and
						// look tell it apart, not its name.
						objField = objSection.Fields.Add(strFieldName, strFieldContents, dblFieldLeft, dblFieldTop, dblFieldWidth, dblFieldHeight);
						objField.Font.Name = strFontName;
						objField.Font.Size = (float)dblFontSize;
						objField.CanGrow = false;
						objField.Align = C1.C1Report.FieldAlignEnum.LeftTop;
						objField.ForeColor = Color.FromArgb(0, 0, 0);
						objField.BackColor = Color.LightGoldenrodYellow;
						objField.WordWrap = true;

						// define border line below row
						double dblBorderLineTemp = dblFieldTop + dblFieldHeight;
						dblFieldHeight = 20;
						dblFieldWidth = 20;
						dblFieldLeft = 0;
						dblFieldWidth = dblPageWidth;
						strFieldName = "BorderLineRow";
						strFieldContents = "";
						objField = objSection.Fields.Add(strFieldName, strFieldContents, dblFieldLeft, dblBorderLineTemp, dblFieldWidth, dblFieldHeight);
						objField.Anchor = C1.C1Report.AnchorEnum.Bottom;
						objField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
						objField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
						objField.Font.Bold = true;
						objField.ForeColor = Color.FromArgb(0, 0, 0);
						bFirstRun = false;
					}

					// define general notes
					string strGeneralNotes = GetGeneralNotes(iReportID, objQuote);

					// General notes start 650 below the top of the last notes strip.
					dblFieldTop = dblFieldTop + (dblSectionTopMargin * 2) + 50;
					// The notes block is 900 high.
					dblFieldHeight = dblSectionTopMargin * 3;
					dblFieldLeft = 50;
					dblFieldWidth = dblPageWidth - 50;
					strFieldName = "GeneralNotes";
					strFieldContents = "GENERAL NOTES: " + strGeneralNotes;

					objField = objSection.Fields.Add(strFieldName, strFieldContents, dblFieldLeft, dblFieldTop, dblFieldWidth, dblFieldHeight);
					objField.Font.Name = strFontName;
					objField.Font.Size = (float)dblFontSize;
					objField.ForeColor = Color.FromArgb(0, 0, 0);
					objField.WordWrap = true;
				
					dblFieldTop = 0;
					dblFieldHeight = dblSectionHeight;
					dblFieldLeft = 0;
					dblFieldWidth = 20;
					strFieldName = "BorderLineLeftMargin";
					strFieldContents = "";
					objField = objSection.Fields.Add(strFieldName, strFieldContents, dblFieldLeft, dblFieldTop, dblFieldWidth, dblFieldHeight);
					objField.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
					objField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
					objField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
					objField.Font.Bold = true;
					objField.BorderColor = Color.FromArgb(0, 0, 0);

					// right border line
					dblFieldTop = 0;
					dblFieldHeight = dblSectionHeight;
					dblFieldLeft = dblPageWidth;
					dblFieldWidth = 20;
					strFieldName = "BorderLineRightMargin";
					strFieldContents = "";
					objField = objSection.Fields.Add(strFieldName, strFieldContents, dblFieldLeft, dblFieldTop, dblFieldWidth, dblFieldHeight);
					objField.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
					objField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
					objField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
					objField.Font.Bold = true;
					objField.BorderColor = Color.FromArgb(0, 0, 0);

					// column area bottom border line
					if(iPageID == 1)
					{
						dblFieldTop = dblSectionHeight;
					}
					else
					{
						// The bottom line sits at the end of this page's slice: 9885 * iPageID.
						// For page 2 that is 19770.
						dblFieldTop = dblSectionHeight + (dblSectionHeight * (iPageID - 1));
					}

					dblFieldHeight = 20;
					dblFieldLeft = 0;
					dblFieldWidth = dblPageWidth;
					strFieldName = "BorderLineBottom";
					strFieldContents = "";
					objField = objSection.Fields.Add(strFieldName, strFieldContents, dblFieldLeft, dblFieldTop, dblFieldWidth, dblFieldHeight);
					objField.Anchor = C1.C1Report.AnchorEnum.Bottom;
					objField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
					objField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
					objField.Font.Bold = true;
					objField.ForeColor = Color.FromArgb(0, 0, 0);
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_OseRpt:CPD IDPL", true, true);
			}
		}

		private void CreatePageDetails_Summary(int iReportID, double dblPageWidth, clsQuote objQuote)
		{
			bool bFirstRun = true;
			int iPageID = 1;
			int iTempPageID = 1;
			int iPageCount;
			double dblSectionTopMargin = 250;
			double dblSectionHeight = 13485;
			double dblFontSize = 8;
			double dblFieldLeft = 0;	// specifically used to track WYSIWYG style printing
			double dblFieldTop = 0;		// specifically used to track WYSIWYG style printing
			double dblFieldWidth = 0;	// specifically used to track WYSIWYG style printing
			double dblFieldHeight = 0;	// specifically used to track WYSIWYG style printing
			double dblTotalPrice = 0;
			double dblBorderTop = 0;
			string strDataTable = "tblReport_Quote";
			string strFontName = "Arial";
			string strFieldName = "";
			string strFieldContents = "";
			DataRow[] arrDataRow;
			System.Collections.ArrayList arrPageList = new System.Collections.ArrayList();
			System.Collections.ArrayList arrLocation = new System.Collections.ArrayList();

			try
			{
				C1.C1Report.Section objSection;
				C1.C1Report.Field objField;
				objSection = objC1Report.Sections[C1.C1Report.SectionTypeEnum.Detail];
				objSection.Height = dblSectionHeight;
				objSection.BackColor = Color.FromArgb(255, 255, 255);
				objSection.Visible = true;
				objSection.CanGrow = false;
				objSection.CanShrink = false;
				objSection.KeepTogether = true;

				m_strExpr = "PageID > 0";		
				m_strSort = "PageID Asc";
				arrDataRow = objData.Tables[strDataTable].Select(m_strExpr, m_strSort);
			
				int iTempIndex;
				foreach(DataRow objDataRow3 in arrDataRow)
				{
					iTempIndex = -1;
					iPageID = (int)objDataRow3[0];
					iTempIndex = arrPageList.IndexOf(iPageID);
					if(iTempIndex == -1)
						arrPageList.Add(iPageID);
				}
			
				iPageCount = arrPageList.Count;
				// Rows are sorted by PageID, so iPageID now holds the highest page.
				objSection.Height = dblSectionHeight * iPageID;

				foreach(object oTempPageID in arrPageList)
				{
					iPageID = Convert.ToInt32(oTempPageID.ToString());
				
					// determine if parts list needs to be printed over to more than 1 section
					if(iPageID != iTempPageID)
					{
						bFirstRun = true;
						dblFieldLeft = 0;
						dblFieldTop = 0;
						dblFieldWidth = 0;
						dblFieldHeight = 0;
						arrLocation.Clear();
						arrLocation.TrimToSize();
						iTempPageID = iPageID;
						objSection.ForcePageBreak = C1.C1Report.ForcePageBreakEnum.Before;
					}
				
					m_strExpr = "PageID = " + iPageID;
					arrDataRow = objData.Tables[strDataTable].Select(m_strExpr);

					foreach(DataRow objDataRow4 in arrDataRow)
					{
						if(bFirstRun)
						{
							dblFieldTop = dblSectionHeight * (iPageID - 1);
						}
						else
						{
							dblFieldTop += dblSectionTopMargin * 2;
						}

						// define column names
						m_strExpr = "IncludeYN";
						m_strSort = "Seq Asc";
						DataRow[] arrColumnRow = objData.Tables["tblReport_DetailsLayout"].Select(m_strExpr, m_strSort);

						// col #  0: ColumnID, 1: Name, 2: Seq, 3: IncludeYN, 4: SortYN, 5: Alignment
						//		  6: Width, 7: Indent, 8: Wordwrap
						foreach(DataRow objDataRow5 in arrColumnRow)
						{
							bool bCurrency = false;
							double dblTempTotalPrice = 0;
							string strAlignment = "Left";	// set default
							strFieldName = "";
							strFieldContents = "";
							strFieldName = objDataRow5[1].ToString();

							// need to get the child Sql database value
							switch (strFieldName)
							{
								case "TAKEOFF AREA":
									strFieldContents = objDataRow4[1].ToString();
									break;
								case "TOTAL":
									dblTempTotalPrice = (double)objDataRow4[24];
									strFieldContents = String.Format("${0:0.00}",dblTempTotalPrice);
									bCurrency = true;
									// dblTotalPrice is not reset between pages. It runs across all
									// pages, so the last page shows the whole quote's subtotal.
									dblTotalPrice += dblTempTotalPrice;
									break;
							}

							strAlignment = objDataRow5[5].ToString();
							dblFieldWidth = (double)objDataRow5[6];
							dblFieldLeft = (double)objDataRow5[9];
							dblFieldHeight = dblSectionTopMargin;
							// TAKEOFF AREA always starts at 25, whatever left position the layout
							// table gives.
							if(strFieldName.ToUpper() == "TAKEOFF AREA") dblFieldLeft = 25;

							// establish the data in the given field/control at the required position
							objField = objSection.Fields.Add(strFieldName, strFieldContents, dblFieldLeft, dblFieldTop, dblFieldWidth, dblFieldHeight);
							objField.Font.Name = strFontName;
							objField.CanGrow = false;
							objField.WordWrap = false;

							// set currency formatting
							if(bCurrency) objField.Format = "Currency";

							// set field alignment
							switch(strAlignment)
							{
								case "Left":
									objField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
									break;
								case "Center":
									objField.Align = C1.C1Report.FieldAlignEnum.CenterBottom;
									break;
								case "Right":
									objField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
									break;
								default:
									objField.Align = C1.C1Report.FieldAlignEnum.LeftBottom;
									break;
							}
						}
						bFirstRun = false;
					}

					string strSubTotalTemp = String.Format("${0:0.00}", dblTotalPrice);
					// Tax comes from the quote as a whole, not from the per-row sum above.
					double dblTaxTotal = calculateTax(iReportID, objQuote);
					string strTaxTemp = String.Format("${0:0.00}", dblTaxTotal);
					double dblTotalSum = dblTotalPrice + dblTaxTotal;
					string strTotalSumTemp = String.Format("${0:0.00}", dblTotalSum);

					dblFieldTop += 1000;
					dblFieldHeight = dblSectionTopMargin * 3;
					dblFieldWidth = 1150;
					// The labels sit two 1150 widths in from the right edge. The values follow in
					// a 1000-wide field starting 1150 in. With a page width of 10000, the labels
					// start at 7700 and the values at 8850.
					dblFieldLeft = dblPageWidth - dblFieldWidth * 2;
					strFieldName = "Totals";
					strFieldContents = "";
					// Totals are filled in only when the page ID equals the page count. On other
					// pages the fields are added empty, so the layout stays the same. This matches
					// the last page only when page IDs run 1..n with no gaps.
					if(iPageID == iPageCount)
					{
						strFieldContents = "SUB TOTAL: \nTAX: \nTOTAL: ";
					}
					objField = objSection.Fields.Add(strFieldName, strFieldContents, dblFieldLeft, dblFieldTop, dblFieldWidth, dblFieldHeight);
					objField.Font.Name = strFontName;
					objField.Font.Size = (float)dblFontSize;
					objField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
					objField.Font.Bold = true;
					objField.ForeColor = Color.FromArgb(0, 0, 0);

					dblFieldHeight = dblSectionTopMargin * 3;
					dblFieldWidth = 1000;
					dblFieldLeft = dblPageWidth - 1150;
					strFieldName = "Totals2";
					strFieldContents = "";
					if(iPageID == iPageCount)
					{
						strFieldContents = strSubTotalTemp + "\n" + strTaxTemp + "\n" + strTotalSumTemp;
					}
					objField = objSection.Fields.Add(strFieldName, strFieldContents, dblFieldLeft, dblFieldTop, dblFieldWidth, dblFieldHeight);
					objField.Font.Name = strFontName;
					objField.Font.Size = (float)dblFontSize;
					objField.Align = C1.C1Report.FieldAlignEnum.RightBottom;
					objField.Font.Bold = true;
					objField.ForeColor = Color.FromArgb(0, 0, 0);

					// left border line
					if(iPageID > 1)
					{
						// dblBorderTop carries over from the previous page. For page 1 it stays 0.
						dblBorderTop = dblSectionHeight * (iPageID - 1);
					}
					dblFieldTop = dblBorderTop;
					dblFieldHeight = dblSectionHeight;
					dblFieldLeft = 0;
					dblFieldWidth = 20;
					strFieldName = "BorderLineLeftMargin";
					strFieldContents = "";
					objField = objSection.Fields.Add(strFieldName, strFieldContents, dblFieldLeft, dblFieldTop, dblFieldWidth, dblFieldHeight);
					objField.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
					objField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
					objField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
					objField.Font.Bold = true;
					objField.BorderColor = Color.FromArgb(0, 0, 0);

					dblFieldTop = dblBorderTop;
					dblFieldHeight = dblSectionHeight;
					dblFieldLeft = dblPageWidth;
					dblFieldWidth = 20;
					strFieldName = "BorderLineRightMargin";
					strFieldContents = "";
					objField = objSection.Fields.Add(strFieldName, strFieldContents, dblFieldLeft, dblFieldTop, dblFieldWidth, dblFieldHeight);
					objField.Anchor = C1.C1Report.AnchorEnum.TopAndBottom;
					objField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
					objField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
					objField.Font.Bold = true;
					objField.BorderColor = Color.FromArgb(0, 0, 0);

					// column area bottom border line
					if(iPageID == 1)
					{
						dblFieldTop = dblSectionHeight;
					}
					else
					{
						dblFieldTop = dblSectionHeight + (dblSectionHeight * (iPageID - 1));
					}
					dblFieldHeight = 20;
					dblFieldLeft = 0;
					dblFieldWidth = dblPageWidth;
					strFieldName = "BorderLineBottom";
					strFieldContents = "";
					objField = objSection.Fields.Add(strFieldName, strFieldContents, dblFieldLeft, dblFieldTop, dblFieldWidth, dblFieldHeight);
					objField.Anchor = C1.C1Report.AnchorEnum.Bottom;
					objField.LineSlant = C1.C1Report.LineSlantEnum.Forward;
					objField.BorderStyle = C1.C1Report.BorderStyleEnum.Solid;
					objField.Font.Bold = true;
					objField.ForeColor = Color.FromArgb(0, 0, 0);
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_OseRpt:CPD S", true, true);
			}
		}

		#endregion

		/// <summary>
		/// takes the requested data from the string set by a pipe character
		/// </summary>
		/// <param name="strData1">the string that has the requested information</param>
		/// <param name="strElement">the item to be searched for</param>
		/// <returns>the desired data</returns>
		private string ExtractMiscData_OSE(string strData1, string strElement)
		{
			int iOffset = 0;		// the number of items in the laying information string
			int iPosition = -1;
			string strExtract = "";
			string strTemp = "";

			try
			{
				// get the element needed
				iPosition = strData1.IndexOf(strElement);
				if(iPosition == -1)
				{
					return "";
				}
				else
				{
					strTemp = strData1.Substring(iPosition);
					iPosition = -1;
					iPosition = strTemp.IndexOf("|");
					// The text runs to the next "|", or to the end when there is no later pipe.
					if(iPosition > 0) strTemp = strTemp.Remove(iPosition);
					switch(strElement)
					{
						case "Style":
						case "Swing":
							iOffset = 6;
							break;
						case "Type":
						case "Bore":
						case "Size":
							iOffset = 5;
							break;
						case "OrgNotes":
							iOffset = 9;
							break;
					}
					strTemp = strTemp.Remove(0, iOffset);
					strExtract = strTemp.Trim();
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_OseRpt:EMD OSE", true, true);
			}
			// Returns "" when the element is missing or an exception is reported.
			return strExtract;
		}

		/// <summary>
		/// used to return a single value
		/// </summary>
		/// <param name="strSQL">SQL statement used to retrieve the data</param>
		/// <param name="arrParameters">parameters referenced by the SQL statement</param>
		private object GetDbaseValueOSE(string strSQL, params SqlCeParameter[] arrParameters)
		{
			// set up the string to open up the correct workspace
			string strPath = "";
			string strDbase = "";
			string strCon = "";
			object oRetrieveData = null;

			try
			{ 
				// get the workspace path and filename
				strPath = clsRegistry.ReadRegistry("OSE", "dbPath");
				if(string.IsNullOrEmpty(strPath))
				{
					return null;
				}
				strDbase = clsRegistry.ReadRegistry("OSE", "dbName");
				if(string.IsNullOrEmpty(strDbase))
				{
					return null;
				}
				// The database file is <dbPath>\<dbName>.sdf, both read from the registry.
				strCon = "Data Source = '" + strPath + "\\" + strDbase + ".sdf';";
				strCon += " Persist Security Info = False;";
				strCon += " Password = 'DB_PASSWORD_PLACEHOLDER';";  // this is the database password!!
				using (SqlCeConnection objSqlConnection = new SqlCeConnection())
				{
					objSqlConnection.ConnectionString = strCon;
					objSqlConnection.Open();
					SqlCeCommand objCommand = objSqlConnection.CreateCommand();
					objCommand.CommandText = strSQL;
					// Parameters are optional. A call with none sends the SQL as written.
					if(arrParameters != null) objCommand.Parameters.AddRange(arrParameters);
					SqlCeDataReader objDataReader = objCommand.ExecuteReader();
					while (objDataReader.Read())
					{
						oRetrieveData = objDataReader.GetValue(0);
					}
					objDataReader.Close();
					objSqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_OseRpt:GDV OSE", true, true);
			}
			return oRetrieveData;
		}

		/// <summary>
		/// returns data from db based on search criterion
		/// </summary>
		/// <param name="iColumnID">requested column data</param>
		/// <param name="iTakeoffID">takeoff identifier</param>
		/// <param name="strSku">sku identifier</param>
		/// <param name="objQuote">clsQuote</param>
		/// <returns>dataset value</returns>
		private object GetValue_tblOrder(int iColumnID, int iTakeoffID, string strSku, clsQuote objQuote)
		{
			// col #    0:ProjectName, 1:TakeoffID, 2:ProductSku, 3:Description, 4:Usage, 5:Size
			//			6:Material, 7:Species, 8:Grade, 9:Prefinish, 10:StandingTime, 11:BoxQty
			//			12:MinQty, 13:FamilyName, 14:CategoryName, 15:QtyPerBox, 16:Kind, 17:Finish
			//			18:SizeHeight, 19:SizeDepth, 20:SizeThickness, 21:TotalShipWeight, 22:LotNo
			//			23:TagNo, 24:PurchaceQty, 25:QuoteQty, 26:CurrentStockQty, 27:FutureStockQy
			//			28:PreBuildQty, 29:PreBuildConfirmedYN, 30:SupplierRefNo, 31:ShipDate, 32:AcceptDate
			//			33:ReceiveDate, 34:FreightVia, 35:CarrierBolNo, 36:CarrierTrackNo, 37:ContainerID
			//			38:ContainerTrackNo, 39:ContainerArrivalDate, 40:CashPaymentDate, 41:CreditPaymentDate
			//			42:PaymentStatus, 43:FlaggedYN, 44:CommentRecordYN, 45:ReservedYN, 46:PackingSku
			//			47:RestrictionSku, 48:SizingSku, 49:Division, 50:GroupingNo, 51:GroupingSort
			//			52:UserTag, 53:CommonTag
			DataRow[] objDataRow;
			object oTemp = null;

			try
			{
				// MfgID is compared with the takeoff ID as a quoted value.
				m_strExpr = "ProductSku = '" + strSku + "' AND MfgID = '" + iTakeoffID + "'";
				objDataRow = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
				foreach(DataRow objTempRow in objDataRow)
				{
					oTemp = objTempRow[iColumnID];
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_OseRpt:GV Order", true, true);
			}
			return oTemp;
		}

		/// <summary>
		/// determines if given slab sku is special order or not
		/// </summary>
		/// <param name="strSlabSku">door slab sku</param>
		/// <returns>true/false</returns>
		private bool IsSpecialOrderSlab(string strSlabSku, string strDoorStyle)
		{
			bool blIsSpecialOrder = false;		// return value
			int iTemp = 0;
			object oTemp = null;

			try
			{
				if(strDoorStyle.ToUpper() == "NA" || strDoorStyle.ToUpper() == "CASED OPENING")
				{
					return false;		// no slab sku for cased openings
				}

				// get product id for the sku
				m_strSQL = "SELECT ProductID FROM tblCommon_Product";
				m_strSQL += " WHERE UserSku = @UserSku";

				oTemp = GetDbaseValueOSE(m_strSQL, new SqlCeParameter("@UserSku", strSlabSku ?? ""));
				if(oTemp != null)
				{
					iTemp = Convert.ToInt32(oTemp.ToString());
				}

				// A SKU missing from tblCommon_Product, or with ProductID 0, counts as special
				// order. An empty SKU therefore reports true.
				if(iTemp == 0)
				{
					return true;		// not a valid sku
				}

				// get artificial value for the sku
				m_strSQL = "SELECT ArtificialYN FROM tblCommon_ProductDetails";
				m_strSQL += " WHERE ProductID = " + iTemp;

				oTemp = GetDbaseValueOSE(m_strSQL);
				// A missing details row leaves the result false.
				if(oTemp != null)
				{
					blIsSpecialOrder = Convert.ToBoolean(oTemp.ToString());
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_OseRpt:ISOS", true, true);
			}
			return blIsSpecialOrder;
		}

		/// <summary>
		/// determines if given sku is special order or not
		/// </summary>
		/// <param name="strSku">hardware sku</param>
		/// <returns>true/false</returns>
		private bool IsSpecialOrderSku(string strSku)
		{
			bool blIsSpecialOrder = false;		// return value
			int iTemp = 0;
			object oTemp = null;

			try
			{
				// get product id for the sku
				m_strSQL = "SELECT ProductID FROM tblCommon_Product";
				m_strSQL += " WHERE UserSku = @UserSku";

				oTemp = GetDbaseValueOSE(m_strSQL, new SqlCeParameter("@UserSku", strSku ?? ""));
				if(oTemp != null)
				{
					iTemp = Convert.ToInt32(oTemp.ToString());
				}

				// ProductID 0 or no match means the SKU is not in the product table. It is treated
				// as special order.
				if(iTemp == 0)
				{
					return true;		// not a valid sku
				}

				// get artificial value for the sku
				m_strSQL = "SELECT ArtificialYN FROM tblCommon_ProductDetails";
				m_strSQL += " WHERE ProductID = " + iTemp;

				oTemp = GetDbaseValueOSE(m_strSQL);
				if(oTemp != null)
				{
					blIsSpecialOrder = Convert.ToBoolean(oTemp.ToString());
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_OseRpt:ISOSku", true, true);
			}
			return blIsSpecialOrder;
		}

		/// <summary>
		/// establishes a connection to the ose db and populates the given dataset
		/// </summary>
		/// <param name="strSQL">sql statement for the data</param>
		/// <param name="strTable">dataset table reference</param>
		/// <param name="dsData">dataset</param>
		/// <returns>false if unsuccessful</returns>
		public bool PopulateTable(string strSQL, string strTable, DataSet dsData)
		{
			// set up the string to open up the correct workspace
			string strPath = "";
			string strDbase = "";
			string strCon = "";

			try
			{
				// get the workspace path and filename
				strPath = clsRegistry.ReadRegistry("OSE", "dbPath");
				if(string.IsNullOrEmpty(strPath))
				{
					return false;
				}
				strDbase = clsRegistry.ReadRegistry("OSE", "dbName");
				if(string.IsNullOrEmpty(strDbase))
				{
					return false;
				}
				strCon = "Data Source = '" + strPath + "\\" + strDbase + ".sdf';";
				strCon += " Persist Security Info = False;";
				strCon += " Password = 'DB_PASSWORD_PLACEHOLDER';";  // this is the database password!!
				using (SqlCeConnection objSqlConnection = new SqlCeConnection())
				{
					objSqlConnection.ConnectionString = strCon;
					objSqlConnection.Open();
					SqlCeDataAdapter objAdapter = new SqlCeDataAdapter(strSQL, objSqlConnection);
					objAdapter.Fill(dsData, strTable);
					objAdapter.Dispose();
					objSqlConnection.Close();
				}
			}
			catch (SqlCeException ex)
			{
				objMisc.displayMessage(ex.Message, "C_OseRpt:PT", true, true);
				return false;
			}
			return true;
		}


		private string GetPathOSE()
		{
			string ret = "";
			try
			{
				ret = objMisc.readRegistry("OSE", "AppPath");
				// Returns "" when the registry value is missing or reading it fails.
				if(string.IsNullOrEmpty(ret)) return "";
			} 
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_OseRpt:GP OSE", true, true);
			}
			return ret;
		}

		/// <summary>
		/// determines with product note record column to obtain the general note
		/// </summary>
		/// <param name="iReportID">global variable</param>
		/// <returns>general note or blank</returns>
		private string GetGeneralNotes(int iReportID, clsQuote objQuote)
		{
			string strNotes = "";
			string strUsageName = "";
			DataRow[] objDataRow;

			try
			{
				// determine usage
				switch (iReportID)
				{
					// Report IDs come in pairs that share a usage: 1 and 9 interior doors, 2 and
					// 10 exterior doors, 3 and 4 interior trim.
					case 1:
					case 9:
						strUsageName = "Interior Doors";
						break;
					case 2:
					case 10:
						strUsageName = "Exterior Doors";
						break;
					case 3:
					case 4:
						strUsageName = "Interior Trim";
						break;
					case 5:
						strUsageName = "Stairs";
						break;
					case 6:
						strUsageName = "Lumber";
						break;
					case 7:
						strUsageName = "Hardware";
						break;
					case 8:
						strUsageName = "Misc";
						break;
				}

				if(string.IsNullOrEmpty(strUsageName)) return strNotes;

				// Only records from the ZENVONOTAKEOFF project that are flagged as comment records
				// are read.
				m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND Usage = '" + strUsageName + "' AND CommentRecordYN = True";		
				m_strSort = "ProductSku Asc";
				objDataRow = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr, m_strSort);
				// col #    2:ProductName (the note), 22:CommentRecordYN, 44:MfgDescription (the comment's label)
				foreach(DataRow objTempRow in objDataRow)
				{
					// Column 44 holds the comment kind, matched exactly against "General Note".
					string strComment = objTempRow[44].ToString();
					if(strComment == "General Note")
					{
						if(string.IsNullOrEmpty(strNotes))
						{
							strNotes = objTempRow[2].ToString();
						}
						else
						{
							strNotes += ", " + objTempRow[2].ToString();
						}
					}
				}
			} 
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_OseRpt:GGN", true, true);
			}
			return strNotes;
		}

		/// <summary>
		/// parses estimator notes for desired string
		/// </summary>
		/// <param name="iReportID">global variable</param>
		/// <param name="strEstimatorNotes">data for parsing</param>
		/// <returns>desired string</returns>
		private string ParseEstimatorNotes(int iReportID, string strEstimatorNotes)
		{
			int iPosition = -1;
			int iCounter = 0;
			string strFind = "";
			string strSubString = "";
			string strDesiredString = "";

			try
			{
				switch (iReportID)
				{
					case -2:
						strFind = "ShipDate:";
						// iCounter equals the length of strFind, so the label itself is removed.
						iCounter = 9;
						break;
					case -1:
						strFind = "Transaction:";
						iCounter = 12;
						break;
				}

				if(string.IsNullOrEmpty(strFind)) return "";

				iPosition = strEstimatorNotes.IndexOf(strFind);
				if(iPosition == -1) return "";
		
				strSubString = strEstimatorNotes.Substring(iPosition);
				strSubString = strSubString.Remove(0, iCounter);

				iPosition = -1;
				iPosition = strSubString.IndexOf("|");

				// The value runs to the next pipe, or to the end when there is no later pipe.
				if(iPosition >= 0)
				{
					strSubString = strSubString.Remove(iPosition);
				}
				// Returns "" when the label is missing or an exception is reported.
				strDesiredString = strSubString.Trim();
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_OseRpt:PGN", true, true);
			}
			return strDesiredString;
		}



	}
}
