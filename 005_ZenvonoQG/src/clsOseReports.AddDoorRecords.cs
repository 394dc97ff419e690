/*
 * Builds the door section of a quote report in tblReport_Quote, with one row for each group of
 * takeoff records that share a SameRecordID, plus blank rows that pad the last page. For each
 * group it collects door numbers into tblTakeoffLabels. It reads the group's order rows from
 * objQuote's tblOrder to sum unit prices and pick out slab, jamb, casing, hinge, threshold and
 * extra-item details. It splits pipe-delimited SKU labels into size, swing, type, bore, style and
 * notes. Outside the parts-list layout it also looks up image names through GetDbaseValueOSE. Rows
 * are numbered onto pages by a per-page counter.
 */
using System;
using System.Collections;
using System.Data;

namespace Zenvono.QG
{
	internal partial class clsOseReports
	{
		#region FORM_EVENT_PROCEDURES

		/// <summary>
		/// ExteriorDoorsYN chooses the 'Exterior Doors' or 'Interior Doors' usage in every tblOrder
		/// filter. PartsListReportYN chooses the page size and skips all image lookups. Report IDs
		/// 20 and 21 keep only doors with a special-order part.
		/// </summary>
		private void AddRecords_Doors(bool ExteriorDoorsYN, bool PartsListReportYN, int iReportID, clsQuote objQuote)
		{
			
			//
			//	This routine retrieves the data from the tblOrder table which was loaded into a memory
			//	resident collection (objQuote) in clsQuote.
			//
			//	We will copy the data we need into the tblReport_Quote table.
			//
			int j = 1;
			// Starts at 0, so a first tblSameRecords row whose id is 0 is never added to aryEnum.
			int PrevPart = 0;
			// PageNo is written into column 0 of each report row. j counts rows already placed on
			// the current page, starting from 1.
			int PageNo = 1;
			int PackageProductID = 0;
			string strTableName = "tblReport_Quote";
			ArrayList aryEnum = new ArrayList();
			DataRow[] drows;
			DataRow[] drows2;
			DataRow drow;
			object objValue = null;
			try
			{
				
				// The report table is emptied before anything else, so rows from an earlier run
				// never mix with this one. ConsolidateOseDoorTakeoffRecords and ReOrderDoorRecords
				// run before tblSameRecords is read below.
				ClearTable(strTableName);
				string strOsePath = GetPathOSE();
				
				ConsolidateOseDoorTakeoffRecords(ExteriorDoorsYN, objQuote);
				ReOrderDoorRecords();
				//
				//	AN ARRAY LIST WILL BE USED TO HOLD THE RECORD ID'S IN QUOTEREC COLLECTION
				//	WHERE THE ORDER RECORDS (NOT TAKEOFF) THAT GO TOGETHER
				//	SAME DOOR, PARTTYPE AND ORDERNO
				//
				int id;
				// An id is added only when it differs from the previous row's id. Rows are
				// therefore expected to be grouped by id: ids 5, 5, 7 give 5, 7, but 5, 7, 5 gives
				// 5, 7, 5.
				foreach (DataRow dr in objData.Tables["tblSameRecords"].Rows)
				{
					id = (int)dr[0];
					if (PrevPart != id)
					{
						PrevPart = id;
						aryEnum.Add(PrevPart);
					}
				}
				
				string retlabel;
				string skulabel;
				double dblEachPrice;
				int nPos;
				int nSearchStart;
				int nPipeNo;
				int nPipe1;
				int nPipe2;
				int nPipe3;
				int nPipe4;
				int nPipe5;

				// Each pass handles one door group. Every per-door value below is reset here, so
				// nothing carries over from the previous door.
				IEnumerator objIEnum = aryEnum.GetEnumerator();
				while (objIEnum.MoveNext())
				{
					id = System.Convert.ToInt32(objIEnum.Current.ToString());
					bool IncludeDoorYN = true;
					bool BallCatchYN = false;
					bool TastYN = false;
					bool DoorOrderReadYN = false;
					bool NeedsFinishYN = true;
					int NoOfParts = 1;
					double dblUnit = 0d;
					double dblTotalUnits = 0d;
					string takeoff_labels = "";
					string strNotes = "";
					string strDoorStyle = "";
					string strDoorType = "";
					string strThickness = "";
					string strSwing = "";
					string strSize = "";
					string strBore = "";
					string strSlabSku = "";
					string strJambSKU = "";
					string strJambDesc = "";
					string strHCasingSKU = "";
					string strHCasingDesc = "";
					string strOCasingSKU = "";
					string strOCasingDesc = "";
					string strHingeSKU = "";
					string strHingeDesc = "";
					string strThreshold = "";
					string strDoorImageName = "";
					string strHCasingImageName = "";
					string strOCasingImageName = "";
					string strHingeImageName = "";

					//
					//	Do we have to page this door?
					//
					if (PartsListReportYN)
					{
						//
						//	Parts List is only 7 parts per page.
						//
						if ((j > RECORDS_PER_PAGE_DOOR_PARTS_LIST))
						{
							// The page check runs before the door is known to be included. With a
							// limit of 3, three included doors fill page 1, and the fourth door
							// moves PageNo to 2 and resets j to 1.
							PageNo++;
							j = 1;
						}
					}
					else
					{
						if ((j > RECORDS_PER_PAGE_DOORS))
						{
							PageNo++;
							j = 1;
						}
					}
					
					//
					// RETRIEVE RETLABEL (TAKEOFFLABEL) RECORD FOR THIS RECFLAG
					//
					objData.Tables["tblTakeoffLabels"].Clear();
					// tblTakeoffLabels is cleared for each door and holds only this group's door
					// numbers. NoOfParts is the number of tblSameRecords rows sharing the id.
					m_strExpr = "SameRecordID = " + id.ToString();
					drows = objData.Tables["tblSameRecords"].Select(m_strExpr);
					NoOfParts = drows.Length;
					foreach (DataRow dr in drows)
					{
						int sr_sort = 0;
						string takeoff_label = "";
						string doorno_only = "";
						skulabel = "";
						takeoff_label = dr[1].ToString();
						sr_sort = (int)dr[3];
						// This formatted label is matched against CPhase in the tblOrder filters
						// below.
						string strDoorNoOrder = objMisc.format_string(takeoff_label, 1);
						nPos = -1;
						// Everything after the last "Door" is kept and trimmed, so "Kitchen Door
						// 12" gives "12". A label without "Door" is kept whole. Column 3 of the
						// group row becomes the sort key used when the labels are joined.
						nPos = takeoff_label.LastIndexOf("Door");
						if (nPos > -1)
						{
							doorno_only = takeoff_label.Substring(nPos + 4);//we want to skip the whitespace after the word Door in "Door #"
							doorno_only = doorno_only.Trim();
							//
							//	Put it in the table labels table.
							//
							drow = objData.Tables["tblTakeoffLabels"].NewRow();
							drow[0] = sr_sort;
							drow[1] = doorno_only;
							objData.Tables["tblTakeoffLabels"].Rows.Add(drow);
						}
						else
						{
							//
							//	Just take the door no. as is and put it in the tblTakeoffLabels
							//
							doorno_only = takeoff_label.Trim();
							drow = objData.Tables["tblTakeoffLabels"].NewRow();
							drow[0] = sr_sort;
							drow[1] = doorno_only;
							objData.Tables["tblTakeoffLabels"].Rows.Add(drow);
						}

						//
						// READ THE ORDER RECORDS OF THIS DOOR
						//
						if (!string.IsNullOrEmpty(takeoff_label) && !DoorOrderReadYN)
						{
							// DoorOrderReadYN is set only after at least one order row matches.
							// The order rows are then read once per door, even when the group has
							// several takeoff rows.
							if (ExteriorDoorsYN)
							{
								m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND CPhase = '" + strDoorNoOrder + "' AND " + "Usage = 'Exterior Doors'";
							}
							else
							{
								m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND CPhase = '" + strDoorNoOrder + "' AND " + "Usage = 'Interior Doors'";
							}
							
							drows2 = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);

							foreach (DataRow dr2 in drows2)
							{
								dblEachPrice = 0;
								// Column 9 is cast straight to double, so a null or non-double
								// value throws and ends the report in the catch. Every matched
								// order row adds its price to dblUnit, whatever its label.
								dblEachPrice = (double)dr2[9];
								dblUnit += dblEachPrice;
								retlabel = dr2[10].ToString();
								// Column 10 picks which part the row describes. Labels not listed
								// here still add to dblUnit but set no field.
								switch (retlabel)
								{
									case "Slab":
									case "NA":
										strSlabSku = dr2[1].ToString();
										skulabel = dr2[44].ToString();

										if (!string.IsNullOrEmpty(skulabel))
										{
											nPos = 0;
											nSearchStart = 0;
											nPipeNo = 1;
											nPipe1 = 0;
											nPipe2 = 0;
											nPipe3 = 0;
											nPipe4 = 0;
											nPipe5 = 0;
											
											// Collects the index of every pipe. Only the first
											// five positions are kept below. With six or more
											// pipes, the extra text falls into the notes field.
											ArrayList HitPosArray = new ArrayList();
											while (nPos != -1)
											{
												nPos = skulabel.IndexOf("|", nSearchStart);
												if (nPos > -1)
												{
													HitPosArray.Add(nPos);
													nSearchStart = checked(nPos + 1);
												}
											}

											foreach (object objHitPos in HitPosArray)
											{
												nPos = System.Convert.ToInt32(objHitPos.ToString());
												switch (nPipeNo)
												{
													case 1:
														nPipe1 = nPos;
														break;
													case 2:
														nPipe2 = nPos;
														break;
													case 3:
														nPipe3 = nPos;
														break;
													case 4:
														nPipe4 = nPos;
														break;
													case 5:
														nPipe5 = nPos;
														break;
												}
												nPipeNo++;
											}
											// Each SKU label holds six pipe-separated fields:
											// size, swing, door type, bore, door style and
											// notes.
											// With fewer than five pipes the unset positions stay
											// 0 and Substring throws, which ends the whole report
											// in the catch below.
											strSize = skulabel.Substring(0, nPipe1);
											strSwing = (skulabel.Substring(nPipe1 + 1, checked(nPipe2 - nPipe1 - 1)));
											strDoorType = (skulabel.Substring(nPipe2 + 1, checked(nPipe3 - nPipe2 - 1)));
											strBore = (skulabel.Substring(nPipe3 + 1, checked(nPipe4 - nPipe3 - 1)));
											strDoorStyle = (skulabel.Substring(nPipe4 + 1, checked(nPipe5 - nPipe4 - 1)));
											strNotes = ((skulabel.Substring(checked(nPipe5 + 1), checked(skulabel.Length - nPipe5 - 1)))); 
											// Each field starts with a fixed-width tag that is
											// stripped here: 5 characters for "Size:", "Type:" and
											// "Bore:", 6 for "Swing:" and "Style:", 9 for
											// "OrgNotes:".
											// Shorter fields are kept as they are.
											if (strBore.Length >= 5)
											{
												strBore = strBore.Remove(0, 5);
											}
											if (strSize.Length >= 5)
											{
												strSize = strSize.Remove(0, 5);
											}
											if (strSwing.Length >= 6)
											{
												strSwing = strSwing.Remove(0, 6);
											}
											if (strDoorStyle.Length >= 6)
											{
												strDoorStyle = strDoorStyle.Remove(0, 6);
											}
											if (strDoorType.Length >= 5)
											{
												strDoorType = strDoorType.Remove(0, 5);
											}
											if (strNotes.Length >= 9)
											{
												strNotes = strNotes.Remove(0, 9);
											}
										}

										// An "NA" row fills the same fields as "Slab", but only a
										// "Slab" row skips the comment-record lookup below.
										if (retlabel == "Slab")
										{
											NeedsFinishYN = false;
										}
										break;
									case "Exterior Jambs":
									case "Jambs":
										strJambSKU = dr2[1].ToString();
										strJambDesc = dr2[2].ToString();
										break;
									case "Hinges":
										strHingeSKU = dr2[1].ToString();
										strHingeDesc = dr2[2].ToString();
										break;
									case "HCasing":
										strHCasingSKU = dr2[1].ToString();
										strHCasingDesc = dr2[2].ToString();
										break;
									case "OCasing":
										strOCasingSKU = dr2[1].ToString();
										strOCasingDesc = dr2[2].ToString();
										break;
									case "Stops":
										dr2[1].ToString();
										dr2[2].ToString();
										break;
									case "Extra Items":
									case "Misc":
										// retlabel is reused to hold the description. The match
										// ignores case, so "w/ ball catch" sets BallCatchYN.
										retlabel = dr2[2].ToString();
										//
										// CHECK IF w/ BALLCATCH OR T-AST
										//
										if (retlabel.ToUpper().Contains("BALL CATCH"))
										{
											BallCatchYN = true;
										}
										if (retlabel.ToUpper().Contains("T-AST"))
										{
											TastYN = true;
										}
										break;
									// Several threshold rows are joined in read order, so "Oak"
									// and "Alum" give "Oak, Alum".
									case "Threshold":
										if (string.IsNullOrEmpty(strThreshold))
										{
											strThreshold = (dr2[2].ToString());
										}
										else
										{
											strThreshold = (strThreshold + ", ") + dr2[2].ToString();
										}
										break;
								}
								DoorOrderReadYN = true;
							}

							// If no "Slab" row was found, the fields parsed above are replaced
							// from the comment record. When no comment record carries a SKU label,
							// size, swing, type, bore and style become "NA" and notes become
							// empty.
							if (NeedsFinishYN)
							{
								skulabel = "";

								if (ExteriorDoorsYN)
								{
									m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND CPhase = '" + strDoorNoOrder + "' AND Usage = 'Exterior Doors' AND CommentRecordYN = true";
								}
								else
								{
									m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND CPhase = '" + strDoorNoOrder + "' AND Usage = 'Interior Doors' AND CommentRecordYN = true";
								}

								drows2 = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);

								// When several comment records match, the last one's column 44
								// wins, even if it is empty.
								foreach (DataRow dr2 in drows2)
								{
									skulabel = dr2[44].ToString();
								}
								if (string.IsNullOrEmpty(skulabel))
								{
									//
									// NO SKU information for part, set it to NA
									//
									strSize = "NA";
									strSwing = "NA";
									strDoorType = "NA";
									strBore = "NA";
									strDoorStyle = "NA";
									strNotes = "";
								}
								else
								{
									nPos = 0;
									nSearchStart = 0;
									nPipeNo = 1;
									nPipe1 = 0;
									nPipe2 = 0;
									nPipe3 = 0;
									nPipe4 = 0;
									nPipe5 = 0;
									
									ArrayList HitPosArray = new ArrayList();
									while (nPos != -1)
									{
										nPos = skulabel.IndexOf("|", nSearchStart);
										if (nPos > -1)
										{
											HitPosArray.Add(nPos);
											nSearchStart = checked(nPos + 1);
										}
									}
					
									foreach (object objHitPos in HitPosArray)
									{
										nPos = System.Convert.ToInt32(objHitPos.ToString());
										switch (nPipeNo)
										{
											case 1:
												nPipe1 = nPos;
												break;
											case 2:
												nPipe2 = nPos;
												break;
											case 3:
												nPipe3 = nPos;
												break;
											case 4:
												nPipe4 = nPos;
												break;
											case 5:
												nPipe5 = nPos;
												break;
										}
										nPipeNo++;
									}

									// Uses the same field layout and tag stripping as the slab
									// branch, with the same exception on labels that have fewer
									// than five pipes.
									strSize = skulabel.Substring(0, nPipe1);
									strSwing = (skulabel.Substring(nPipe1 + 1, checked(nPipe2 - nPipe1 - 1)));
									strDoorType = (skulabel.Substring(nPipe2 + 1, checked(nPipe3 - nPipe2 - 1)));
									strBore = (skulabel.Substring(nPipe3 + 1, checked(nPipe4 - nPipe3 - 1)));
									strDoorStyle = (skulabel.Substring(nPipe4 + 1, checked(nPipe5 - nPipe4 - 1)));
									strNotes = ((skulabel.Substring(checked(nPipe5 + 1), checked(skulabel.Length - nPipe5 - 1))));
									if (strBore.Length >= 5)
									{
										strBore = strBore.Remove(0, 5);
									}
									if (strSize.Length >= 5)
									{
										strSize = strSize.Remove(0, 5);
									}
									if (strSwing.Length >= 6)
									{
										strSwing = strSwing.Remove(0, 6);
									}
									if (strDoorStyle.Length >= 6)
									{
										strDoorStyle = strDoorStyle.Remove(0, 6);
									}
									if (strDoorType.Length >= 5)
									{
										strDoorType = strDoorType.Remove(0, 5);
									}
									if (strNotes.Length >= 9)
									{
										strNotes = strNotes.Remove(0, 9);
									}
								}
							}
						}

						// Image lookups run inside the takeoff-row loop, so they repeat for every
						// row of the group with the same inputs.
						if (!PartsListReportYN)
						{
							//
							// NOW WE NEED TO LOOK UP THE IMAGE NAMES FOR THE REPORT
							//
							if (string.IsNullOrEmpty(strSlabSku))
							{
								// Without a slab SKU, the door image comes only from the
								// door-style option row, and no blank-image fallback is applied.
								m_strSQL = "SELECT ImageFile FROM tblDoor_ProductOptionsCol1";
								m_strSQL = m_strSQL + " WHERE Col0ID = 3 AND Name = '" + EscapeSqlLiteral(strDoorStyle) + "'";
								objValue = GetDbaseValueOSE(m_strSQL);
								if (objValue != null)
								{
									strDoorImageName = objValue.ToString();
								}
							}
							else
							{
								// The slab SKU is resolved to a ProductID through UserSku. A
								// missing product leaves the id at 0 and skips the product-details
								// query.
								PackageProductID = 0;
								objValue = null;
								m_strSQL = "SELECT ProductID FROM tblCommon_Product";
								m_strSQL = m_strSQL + " WHERE UserSku = '" + EscapeSqlLiteral(strSlabSku) + "'";
								objValue = GetDbaseValueOSE(m_strSQL);
								if (objValue != null)
								{
									//Package user friendly sku
									PackageProductID = Convert.ToInt32(objValue.ToString());
								}
								
								// The image is looked up by product first. The door style option
								// image is tried only when the product or its image is missing.
								if (PackageProductID > 0)
								{
									objValue = null;
									m_strSQL = "SELECT ImageName FROM tblCommon_ProductDetails";
									m_strSQL = m_strSQL + " WHERE ProductID = " + PackageProductID;
									objValue = GetDbaseValueOSE(m_strSQL);
									if (objValue != null)
									{
										//Set the package image name
										strDoorImageName = objValue.ToString();
									}
								}
								
								if (string.IsNullOrEmpty(strDoorImageName))
								{
									objValue = null;
									m_strSQL = "SELECT ImageFile FROM tblDoor_ProductOptionsCol1";
									m_strSQL = m_strSQL + " WHERE Col0ID = 3 AND Name = '" + EscapeSqlLiteral(strDoorStyle) + "'";
									objValue = GetDbaseValueOSE(m_strSQL);
									if (objValue != null)
									{
										strDoorImageName = objValue.ToString();
									}
								}
								
								// The blank image path is built from GetPathOSE, which is read
								// once before the loop.
								if (string.IsNullOrEmpty(strDoorImageName))
								{
									//
									// NO IMAGE FOUND, THE REPORT WILL PRINT A BLANK IMAGE
									//
									strDoorImageName = strOsePath + "\\Images\\DoorBlank.png";
								}
							}

							//
							// HCASING IMAGE FILE NAME
							//
							if ((!string.IsNullOrEmpty(strHCasingSKU)))
							{
								// Head casing, other casing and hinge follow the same two-step
								// lookup, SKU to ProductID to ImageName. With no match the image
								// name stays empty and there is no fallback.
								PackageProductID = 0;
								objValue = null;
								m_strSQL = "SELECT ProductID FROM tblCommon_Product";
								m_strSQL = m_strSQL + " WHERE UserSku = '" + EscapeSqlLiteral(strHCasingSKU) + "'";
								objValue = GetDbaseValueOSE(m_strSQL);
								if (objValue != null)
								{
									PackageProductID = Convert.ToInt32(objValue.ToString());
								}
								
								if (PackageProductID > 0)
								{
									objValue = null;
									m_strSQL = "SELECT ImageName FROM tblCommon_ProductDetails";
									m_strSQL = m_strSQL + " WHERE ProductID = " + PackageProductID;
									objValue = GetDbaseValueOSE(m_strSQL);
									if (objValue != null)
									{
										strHCasingImageName = objValue.ToString();
									}
								}
							}
							
							//
							// OCASING IMAGE FILE NAME 
							//
							if ((!string.IsNullOrEmpty(strOCasingSKU)))
							{
								PackageProductID = 0;
								objValue = null;
								m_strSQL = "SELECT ProductID FROM tblCommon_Product";
								m_strSQL = m_strSQL + " WHERE UserSku = '" + EscapeSqlLiteral(strOCasingSKU) + "'";
								objValue = GetDbaseValueOSE(m_strSQL);
								if (objValue != null)
								{
									PackageProductID = Convert.ToInt32(objValue.ToString());
								}
								
								if (PackageProductID > 0)
								{
									objValue = null;
									m_strSQL = "SELECT ImageName FROM tblCommon_ProductDetails";
									m_strSQL = m_strSQL + " WHERE ProductID = " + PackageProductID;
									objValue = GetDbaseValueOSE(m_strSQL);
									if (objValue != null)
									{
										strOCasingImageName = objValue.ToString();
									}
								}
							}

							//
							// HINGE IMAGE FILE NAME 
							//
							if ((!string.IsNullOrEmpty(strHingeSKU)))
							{
								PackageProductID = 0;
								objValue = null;
								m_strSQL = "SELECT ProductID FROM tblCommon_Product";
								m_strSQL = m_strSQL + " WHERE UserSku = '" + EscapeSqlLiteral(strHingeSKU) + "'";
								objValue = GetDbaseValueOSE(m_strSQL);
								if (objValue != null)
								{
									PackageProductID = Convert.ToInt32(objValue.ToString());
								}
								
								if (PackageProductID > 0)
								{
									objValue = null;
									m_strSQL = "SELECT ImageName FROM tblCommon_ProductDetails";
									m_strSQL = m_strSQL + " WHERE ProductID = " + PackageProductID;
									objValue = GetDbaseValueOSE(m_strSQL);
									if (objValue != null)
									{
										strHingeImageName = objValue.ToString();
									}
								}
							}
						}
					}
					
					//
					// DONE ON THIS DOOR, ADD RECORD TO COLLECTION (TABLE)
					//
					m_strExpr = "TakeoffID > 0";
					m_strSort = "TakeoffID ASC";
					// Only labels with a sort key above 0 are joined, in ascending order, so keys
					// 2 and 1 with numbers "12" and "14" give "14, 12".
					drows2 = objData.Tables["tblTakeoffLabels"].Select(m_strExpr, m_strSort);
					foreach (DataRow dr2 in drows2)
					{
						if (string.IsNullOrEmpty(takeoff_labels))
						{
							takeoff_labels = dr2[1].ToString();
						}
						else
						{
							takeoff_labels = (takeoff_labels + ", " + dr2[1].ToString());
						}
					}
					// The per-door unit price is multiplied by the group size: prices 100 and 25
					// with two parts give a unit of 125 and a total of 250.
					dblTotalUnits = (NoOfParts * dblUnit);

					if (iReportID == 20 || iReportID == 21)
					{
						// IsSpecialOrderSlab runs first. Each later check runs only while nothing
						// has qualified yet, and is skipped when the part's description is empty
						// or "NA" in any case.
						IncludeDoorYN = IsSpecialOrderSlab(strSlabSku, strDoorStyle);
						if (!IncludeDoorYN && !string.IsNullOrEmpty(strJambDesc) && strJambDesc.ToUpper() != "NA")
						{
							IncludeDoorYN = IsSpecialOrderSku(strJambSKU);
						}
						if (!IncludeDoorYN && !string.IsNullOrEmpty(strHCasingDesc) && strHCasingDesc.ToUpper() != "NA")
						{
							IncludeDoorYN = IsSpecialOrderSku(strHCasingSKU);
						}
						if (!IncludeDoorYN && !string.IsNullOrEmpty(strOCasingDesc) && strOCasingDesc.ToUpper() != "NA")
						{
							IncludeDoorYN = IsSpecialOrderSku(strOCasingSKU);
						}
						if (!IncludeDoorYN && !string.IsNullOrEmpty(strHingeDesc) && strHingeDesc.ToUpper() != "NA")
						{
							IncludeDoorYN = IsSpecialOrderSku(strHingeSKU);
						}
					}
					if (IncludeDoorYN)
					{
						// Column 25 is false on real rows and true on the blank filler rows below.
						// Column 28 is always false. Column 5 stays empty because strThickness is
						// never assigned.
						drow = objData.Tables[strTableName].NewRow();
						drow[0] = PageNo;
						drow[1] = takeoff_labels;
						drow[2] = strNotes;
						drow[3] = strDoorStyle;
						drow[4] = strDoorType;
						drow[5] = strThickness;
						drow[6] = strSwing;
						drow[7] = strSize;
						drow[8] = strBore;
						drow[9] = strSlabSku;
						drow[10] = strJambSKU;
						drow[11] = strJambDesc;
						drow[12] = strHCasingSKU;
						drow[13] = strHCasingDesc;
						drow[14] = strOCasingSKU;
						drow[15] = strOCasingDesc;
						drow[16] = strHingeSKU;
						drow[17] = strHingeDesc;
						drow[18] = strDoorImageName;
						drow[19] = strHCasingImageName;
						drow[20] = strOCasingImageName;
						drow[21] = strHingeImageName;
						drow[22] = NoOfParts;
						drow[23] = dblUnit;
						drow[24] = dblTotalUnits;
						drow[25] = false;
						drow[26] = strThreshold;
						drow[27] = BallCatchYN;
						drow[28] = false;
						drow[29] = TastYN;
						objData.Tables[strTableName].Rows.Add(drow);
						// Only included doors advance j. An excluded door takes no slot on the
						// page.
						j++;
					}
				}

				//
				// CREATE BLANK RECORDS TO THE END SO THAT THE LAST PAGE IS FILLED.
				//
				int NoOfOnPage;
				if (PartsListReportYN)
				{
					NoOfOnPage = RECORDS_PER_PAGE_DOOR_PARTS_LIST;
				}
				else
				{
					NoOfOnPage = RECORDS_PER_PAGE_DOORS;
				}
				// Counts the rows already on the last page and pads it to a full page. With a
				// limit of 3 and one row present, two blanks are added. With no doors at all, page
				// 1 gets a full page of blanks.
				m_strExpr = "PageID = " + PageNo.ToString();
				drows = objData.Tables[strTableName].Select(m_strExpr);
				int NoOfBlanksFilled = checked(NoOfOnPage - drows.Length);
				if (NoOfBlanksFilled <= NoOfOnPage)
				{
					j = 1;
					while (j <= NoOfBlanksFilled)
					{
						drow = objData.Tables[strTableName].NewRow();
						drow[0] = PageNo;
						drow[1] = "";
						drow[2] = "";
						drow[3] = "";
						drow[4] = "";
						drow[5] = "";
						drow[6] = "";
						drow[7] = "";
						drow[8] = "";
						drow[9] = "";
						drow[10] = "";
						drow[11] = "";
						drow[12] = "";
						drow[13] = "";
						drow[14] = "";
						drow[15] = "";
						drow[16] = "";
						drow[17] = "";
						drow[18] = "";
						drow[19] = "";
						drow[20] = "";
						drow[21] = "";
						drow[22] = 0;
						drow[23] = 0;
						drow[24] = 0;
						drow[25] = true;
						drow[26] = "";
						drow[27] = false;
						drow[28] = false;
						drow[29] = false;
						objData.Tables[strTableName].Rows.Add(drow);
						j = (j + 1);
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception shows its message and ends the method. Rows added before the
				// failure stay in tblReport_Quote.
				objMisc.displayMessage(ex.Message, "C_OseRpt:AR D", true, true);
			}
		}

		#endregion

		/// <summary>
		/// Doubles each single quote so a value can sit inside a quoted SQL literal: "6'8" becomes
		/// "6''8". A null is returned as null.
		/// </summary>
		private static string EscapeSqlLiteral(string strValue)
		{
			if (strValue == null)
			{
				return strValue;
			}
			return strValue.Replace("'", "''");
		}
	}
}
