/*
 * Builds the detail section of the interior door parts list report from the quote rows in
 * tblReport_Quote, as one tall C1Report detail section in which each page is a band 9885 units
 * high. A first pass over the rows collects the distinct PageID values in ascending order and
 * sizes the section to the highest page. A second pass visits each page and, for each of its rows,
 * adds one field per included column from tblReport_DetailsLayout, then a locations and notes
 * field and a line under the row. After each page's rows it adds a general notes field, left and
 * right border lines and a bottom line at the end of that page's band.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using C1.C1Report;
using ICSharpCode.SharpZipLib;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Zenvono.QG
{
	internal partial class clsOseReports
	{

		#region PagesDetail_IDPL
		
		/// <summary>
		/// Adds fields to the detail section of the shared objC1Report from objData, using the
		/// m_strExpr and m_strSort fields as scratch filter and sort strings. GetPathOSE runs
		/// before any field is added.
		/// </summary>
		private void CreatePageDetails_IntDoorPartsList(int iReportID, double dblPageWidth, clsQuote objQuote)
		{
			#region Vars
			//
			bool blRecord = true;
			//
			int iPage = 1;			
			// Holds the page being laid out. It starts at 1, so a first page of 1 needs no reset,
			// and a first page of 2 or more triggers the reset branch below.
			int iPages = 1;
			//
            double dblMarginLeft = 300;
			// Height of one page band; page N's rows start at 9885 * (N - 1).
			double dblMarginTop = 9885;
			//			
			double dblFontSize = 9;
			//
			double dblFldLeft = 0;
			double dblFldTop = 0;
			double dblFldWidth = 0;
			double dblFldHeight = 0;
			// Vertical cursor for the current row, advanced as rows are added within a page.
			double dblDetailsTop = 0;
			//
			//
			string strDetailsTable = "tblReport_Quote";
			//
			//
			string strFontName = "Arial";
			//
			string strColName = "";			
			string strColValue = "";
			//
			DataRow[] arrPgs;
			DataRow[] arrLayout;
			//
			ArrayList alPgs = new ArrayList();
			#endregion		 
			try	
			{
				//
				GetPathOSE();
				//
				#region Report Objects
				C1.C1Report.Field objFld;				
				C1.C1Report.Section objSectDet = objC1Report.Sections[SectionTypeEnum.Detail];
				// Provisional height, replaced below once the highest PageID is known.
				objSectDet.Height = dblMarginTop;
				objSectDet.BackColor = Color.FromArgb(255,255,255);
				objSectDet.Visible = true;
				objSectDet.CanGrow = false;
				objSectDet.CanShrink = false;
				objSectDet.KeepTogether = true;
				#endregion
				m_strExpr = "PageID > 0";
				m_strSort = "PageID Asc";
				arrPgs = objData.Tables[strDetailsTable].Select(m_strExpr, m_strSort);
				//
				int iPageIndex = -1;
				// Builds alPgs as a list of distinct PageIDs in ascending order; IndexOf skips
				// duplicates, and column 0 must hold a boxed int for the cast to succeed.
				foreach(DataRow rowValue in arrPgs)
				{
					iPageIndex = -1;
					iPage = (int)rowValue[0];
					//
					iPageIndex = alPgs.IndexOf(iPage);
					if(iPageIndex == -1)
					{
						alPgs.Add(iPage);
					}
				}
				// Rows are sorted by PageID, so iPage now holds the highest page.
				objSectDet.Height = dblMarginTop * iPage;
				//
				string strDoorStyle = "";
				bool blSpecialOrderAlert = false;
				string strSlabSku = "";
				// Second pass: one iteration per distinct page, in ascending order.
				IEnumerator idxPgs = alPgs.GetEnumerator();
				while(idxPgs.MoveNext())
				{
					iPage = Convert.ToInt32(idxPgs.Current.ToString());
					// On a page change, the cursor and field sizes are reset and blRecord is set,
					// so the next row starts at the top of that page's band.
					if(iPage != iPages)
					{
						blRecord = true;
						dblFldTop = 0;
						dblFldLeft = 0;
						dblFldWidth = 0;
						dblFldHeight = 0;
						iPages = iPage;
						// This is a property of the single detail section shared by all pages, not
						// of one page.
						objSectDet.ForcePageBreak = ForcePageBreakEnum.Before;
					}
					m_strExpr = "PageID = " + iPage;
					arrPgs = objData.Tables[strDetailsTable].Select(m_strExpr);				
					//
					foreach(DataRow rowValue in arrPgs)
					{
						strDoorStyle = "";
						blSpecialOrderAlert = false;
						strDoorStyle = rowValue[3].ToString();
						strSlabSku = rowValue[9].ToString();
                        // Column 25 must read "True" or "False"; any other text makes
                        // Convert.ToBoolean throw, which ends the method through the catch below.
                        bool bHideText = Convert.ToBoolean(rowValue[25].ToString());

						// Row-level special order flag; it stars the TYPE value and makes that
						// field bold.
						blSpecialOrderAlert = IsSpecialOrderSlab(strSlabSku, strDoorStyle);
						//
						if(blRecord)
						{
							// The first row of a page starts at the page's band top, e.g. page 2
							// gives 9885. Each later row adds 600 to a cursor that already moved
							// 600 for the notes field, so rows are 1200 apart: 9885, 11085, 12285.
							if(iPage == 1)
								dblDetailsTop = 0;
							else
                                dblDetailsTop = dblMarginTop * (iPage-1);
						}
						else
						{							
							dblDetailsTop = dblDetailsTop + (dblMarginLeft*2);
						}
						//
						m_strExpr = "IncludeYN";
						// "IncludeYN" alone is the filter, so only layout rows whose IncludeYN
						// column is true are drawn, in Seq order.
						m_strSort = "Seq Asc";
						arrLayout = objData.Tables["tblReport_DetailsLayout"].Select(m_strExpr, m_strSort);
						foreach(DataRow rowData in arrLayout)
						{
							//
							bool blMoney =false;
							bool blWrapText = false;
							bool blSkuSpecialOrder = false;
							//
							string strSkuString = "";
							string strAlign = "Left";
							strColName = "";
							strColValue = "";
							  
							//
							strColName = rowData[1].ToString();
							// A layout name not matched here leaves strColValue empty, so an empty
							// field is still added with that name.
							switch(strColName)
							{
								case "STYLE":
									strColValue = rowValue[3].ToString();
									break;
								case "TYPE":
									strColValue = rowValue[4].ToString();
									if(blSpecialOrderAlert)
										strColValue = "*" + strColValue;
									break;
								case "HAND":
									strColValue = rowValue[6].ToString();
									break;
								case "SIZE":
									strColValue = rowValue[7].ToString();
									if(Convert.ToBoolean(rowValue[27].ToString()))
										strColValue = strColValue + "\n" + "BC";
									if(Convert.ToBoolean(rowValue[29].ToString()))
										strColValue = strColValue + "\n" + "T-Ast";
									break;
								case "BORE":
									strColValue = rowValue[8].ToString();
									break;
								case "JAMB":
									{
										// The SKU column picks the special order flag, and the
										// next column gives the text. Empty text becomes "NA", and
										// only a non-NA value gets the "*" prefix. H.CASING,
										// O.CASING and HINGES repeat this with their own column
										// pairs.
										strSkuString = rowValue[10].ToString();
										blSkuSpecialOrder = IsSpecialOrderSku(strSkuString);
										strColValue = rowValue[11].ToString();
										if(string.IsNullOrEmpty(strColValue))
											strColValue = "NA";
										if(blSkuSpecialOrder && strColValue != "NA")
											strColValue = "*" + strColValue;
									} 
									break;
								case "H.CASING":
									{
										strSkuString = rowValue[12].ToString();
										blSkuSpecialOrder = IsSpecialOrderSku(strSkuString);
										strColValue = rowValue[13].ToString();										
										if(string.IsNullOrEmpty(strColValue))
											strColValue = "NA";
										if(blSkuSpecialOrder && strColValue != "NA")
											strColValue = "*" + strColValue;
									}
									break;
								case "O.CASING":
									{
										strSkuString = rowValue[14].ToString();
										blSkuSpecialOrder = IsSpecialOrderSku(strSkuString);
										strColValue = rowValue[15].ToString();										
										if(string.IsNullOrEmpty(strColValue))
											strColValue = "NA";
										if(blSkuSpecialOrder && strColValue != "NA")
											strColValue = "*" + strColValue;
									}
									break;
								case "HINGES":
									{
										strSkuString = rowValue[16].ToString();
										blSkuSpecialOrder = IsSpecialOrderSku(strSkuString);
										strColValue = rowValue[17].ToString();										
										if(string.IsNullOrEmpty(strColValue))
											strColValue = "NA";
										if(blSkuSpecialOrder && strColValue != "NA")
											strColValue = "*" + strColValue;
									}
									break;
								case "QTY":
									strColValue = rowValue[22].ToString();
									break;

							}							
							//
							strAlign = rowData[5].ToString();
							// Layout columns 6 and 9 must be typed double, or these casts throw.
							dblFldWidth = (double)rowData[6];
							blWrapText = Convert.ToBoolean(rowData[8].ToString());
							dblFldLeft = (double)rowData[9];
							// Every column field is 600 high and sits 20 below the row's cursor.
							dblFldHeight = dblMarginLeft*2;
							//
							dblFldTop = dblDetailsTop + 20;
							//							
							objFld = objSectDet.Fields.Add(strColName, strColValue, dblFldLeft, dblFldTop, dblFldWidth, dblFldHeight);
							
							objFld.Font.Name = strFontName;							
							objFld.Font.Size = (float)dblFontSize;							
							objFld.CanGrow = false;
							// Hidden rows keep their layout, but their text takes the field's back
							// colour so it does not show.
							if(bHideText)
								objFld.ForeColor = objFld.BackColor;
							else
								objFld.ForeColor = Color.FromArgb(0,0,0);	
							//
							if(blMoney)
								objFld.Format = "Currency";  
							//							
							switch(strAlign)
							{
								case "Left":
									objFld.Align = FieldAlignEnum.LeftTop;
									break;
								case "Center":
									objFld.Align = FieldAlignEnum.CenterTop;
									break;
								case "Right":
									objFld.Align = FieldAlignEnum.RightTop;
									break;
								default:									 
									objFld.Align = FieldAlignEnum.LeftTop;
									break;
							}							
							//
							if(blWrapText)
								objFld.WordWrap = true;
							else
								objFld.WordWrap = false;
							//
							if(blSpecialOrderAlert && strColName.ToUpper() == "TYPE" || blSkuSpecialOrder)
								objFld.Font.Bold = true;
							else
								objFld.Font.Bold = false;
						}
						//
						dblDetailsTop = dblDetailsTop + (dblMarginLeft*2);
						// Locations and notes field: 300 high, spanning the page width minus 20,
						// placed 600 below the row's cursor. It reuses the last layout column's
						// name.
						dblFldLeft = 10;
						dblFldWidth = dblPageWidth - 20;
						dblFldHeight = dblMarginLeft;
						//
						if(bHideText)
							strColValue = "";
						else
							strColValue = "Locations: " + rowValue[1].ToString() + ", Notes: " + rowValue[2].ToString();
						//
						objFld = objSectDet.Fields.Add(strColName, strColValue, dblFldLeft, dblDetailsTop, dblFldWidth, dblFldHeight);
						//
						objFld.Font.Name = strFontName;												
						objFld.Font.Size = (float)dblFontSize;												
						objFld.CanGrow = false;
						objFld.Align = FieldAlignEnum.LeftTop;
						objFld.ForeColor = Color.FromArgb(0,0,0);
						// The background colour sets this field apart from the column fields above
						// it.
						objFld.BackColor = Color.LightGoldenrodYellow;
						objFld.WordWrap = true;
						//
						double dblBorderWidthTop = dblDetailsTop + dblMarginLeft; 	
						//
						dblFldHeight = 20;
						dblFldWidth = 20;
						dblFldLeft = 0;
						dblFldWidth = dblPageWidth;
						strColName = "BorderLineRow";
						strColValue = "";
						objFld = objSectDet.Fields.Add(strColName, strColValue, dblFldLeft, dblBorderWidthTop, dblFldWidth, dblFldHeight);
						objFld.Anchor = AnchorEnum.Left;
						objFld.LineSlant = LineSlantEnum.Forward;
						objFld.BorderStyle = BorderStyleEnum.Solid;
						objFld.Font.Bold = true;
						objFld.ForeColor = Color.FromArgb(0,0,0);
						
						// Later rows on this page now advance from the cursor instead of
						// restarting at the band top.
						blRecord = false;
					}
					//
					#region General Notes
					string strGeneralNotes = GetGeneralNotes(iReportID, objQuote);
					//
					dblDetailsTop = dblDetailsTop  + (dblMarginLeft*2) + 50;
                    // General notes come 650 below the last row's notes field, 900 high, starting
                    // 50 from the left.
                    dblFldHeight = dblMarginLeft*3;
                    dblFldLeft = dblMarginLeft/6;
					dblFldWidth = dblPageWidth - 50;
						//
					strColName = "GeneralNotes";
					strColValue = "GENERAL NOTES: " + strGeneralNotes;
					objFld = objSectDet.Fields.Add(strColName , strColValue , dblFldLeft, dblDetailsTop, dblFldWidth, dblFldHeight);
					//
					objFld.Font.Name = strFontName;												
					objFld.Font.Size = (float)dblFontSize;						
					objFld.ForeColor = Color.FromArgb(0,0,0);
					objFld.WordWrap = true;
                    #endregion
					#region Left Border
					// Left border line: top 0, one band high, added once per page iteration.
					dblDetailsTop = 0;
					dblFldHeight = dblMarginTop;
                    dblFldLeft = 0;
					dblFldWidth = 20;
					//
					strColName = "BorderLineLeftMargin";
					strColValue = "";
					objFld = objSectDet.Fields.Add(strColName, strColValue, dblFldLeft, dblDetailsTop, dblFldWidth, dblFldHeight);
					objFld.Anchor = AnchorEnum.Bottom;
					objFld.LineSlant = LineSlantEnum.Forward;
					objFld.BorderStyle = BorderStyleEnum.Solid;
					objFld.Font.Bold = true;
					objFld.BorderColor = Color.FromArgb(0,0,0);
					#endregion
					#region Right Border
					// Right border: the same as the left, placed at the page width.
					dblDetailsTop = 0;
					dblFldHeight = dblMarginTop;
					dblFldLeft = dblPageWidth;
					dblFldWidth = 20;
					//
					strColName = "BorderLineRightMargin";
					strColValue = "";
					objFld = objSectDet.Fields.Add(strColName, strColValue, dblFldLeft, dblDetailsTop, dblFldWidth, dblFldHeight);
					objFld.Anchor = AnchorEnum.Bottom;
					objFld.LineSlant = LineSlantEnum.Forward;
					objFld.BorderStyle = BorderStyleEnum.Solid;
					objFld.Font.Bold = true;
					objFld.BorderColor = Color.FromArgb(0,0,0);
					#endregion
					#region Bottom Border
					// Formula 1 Page = 9885 height, calc for multiple pages (with shared headers/footers)
					if(iPage == 1)
						dblDetailsTop = dblMarginTop;
					else
						dblDetailsTop = dblMarginTop + (dblMarginTop*(iPage-1));
					//
					dblFldHeight = 20;
					dblFldLeft = 0;
					dblFldWidth = dblPageWidth;
					//
					strColName = "BorderLineBottom";
					strColValue = "";
					objFld = objSectDet.Fields.Add(strColName, strColValue, dblFldLeft, dblDetailsTop, dblFldWidth, dblFldHeight);
					objFld.Anchor = AnchorEnum.Left;
					objFld.LineSlant = LineSlantEnum.Forward;
					objFld.BorderStyle = BorderStyleEnum.Solid;
					objFld.Font.Bold = true;
					objFld.ForeColor = Color.FromArgb(0,0,0);	
					#endregion
				}    				
			}
			catch(Exception ex)
			{
				// Any exception is shown through objMisc.displayMessage and the method returns,
				// and the fields already added stay in the section.
				objMisc.displayMessage(ex.Message, "C_OseRpt:CPD IDPL", true, true);
				return;
			}
		}	

		#endregion
	}

}
