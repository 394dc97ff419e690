/*
 * Reads four kinds of delimited text export into the quote's tblImportFile table, with one private
 * method per format. Each method clears that table first and then adds one 59-column row for each
 * line it accepts. Every method opens the file for shared reading and splits each line on a fixed
 * delimiter: '|' for the Silk and Spruce readers, ',' for PeachTree and ';' for Weyerhaeuser. It
 * then picks fields by position, turns price text into doubles with zero as the fallback, and
 * fills the other columns with fixed defaults. The methods share the class fields strMsg and
 * strExpr and the objects objMisc and objQuote, and they show progress by writing strMsg into
 * panel1.Text. Each returns true once the file has been read through, and false after showing the
 * message of any exception; rows added before an exception stay in tblImportFile.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Zenvono.QG 
{
	internal partial class clsImport
	{
		/// <summary>
		/// Parses a '|'-delimited file whose fields 0 to 5 are prices and whose fields 7, 8, 10 and
		/// 11 are text; fields 6 and 9 and any beyond 11 are passed over. A line becomes a row only
		/// when it has a non-empty sku and a description other than the literal "Invalid Product
		/// Number".
		/// </summary>
		private bool OpenSilk(string FileName)
		{
			string strRecord;
			string strNoImport = "";
			string strIn = "";
			string strSku;
			string strDescription;
			char[] c = new char[] {'|'};
			string[] splitString;
			FileStream objFileStream = null;
			StreamReader objStreamReader = null;
			DataRow drNewSpec;
			int recNo;
			Double dblCost1;
			Double dblCost2;
			Double dblCost3;
			Double dblImportDuty;
			Double dblOceanFreight;
			Double dblWarehouseFee;
			string strUnitComment1;
			string strUnitComment2;
			int i;
			clsLog objErr;
			clsLog objErrInfo;
			bool objRetVal;

			try
			{
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();							//Initialize our tblImportFile for this operation
				// FileShare.ReadWrite lets the file be opened even while another process holds it
				// open for writing.
				objFileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				objStreamReader = new StreamReader(objFileStream, Encoding.UTF8);
				// recNo counts lines read, starting at 1, and is used only in the progress text,
				// in the rejection text and in the final row-count checks.
				recNo = 1;
				strRecord = objStreamReader.ReadLine();
				while (!(strRecord == null))
				{
					// Every value is reset for each line, so a field missing from a short line
					// stays zero or empty rather than carrying over the previous line's value.
					dblCost1 = 0.00;
					dblCost2 = 0.00;
					dblCost3 = 0.00;
					dblImportDuty = 0.00;
					dblOceanFreight = 0.00;
					dblWarehouseFee = 0.00;
					strSku = "";
					strDescription = "";
					strUnitComment1 = "";
					strUnitComment2 = "";
					splitString = strRecord.Split(c);
					// The loop visits each split field and the switch keeps the ones it knows by
					// index. For example, the line "12.50|3" sets only dblCost1 and dblCost2 and
					// leaves every other value at its default.
					for (i = 0; i <= splitString.GetUpperBound(0); i++)
					{
						switch(i)
						{
							case 0:	// Cost
								strIn = splitString[i];
								// Price text goes through checkPriceStringForDecimal, with flag
								// true in this reader. An empty result, or one that
								// testForNonNumericCharacters flags, gives 0. Only text passing
								// both checks reaches Double.Parse, which uses the current culture
								// and sends any failure to the catch below. Cases 1 to 5 repeat
								// this pattern for the other prices.
								strIn = objMisc.checkPriceStringForDecimal(strIn, true);
								if (strIn.Length==0)
								{
									dblCost1 = 0.00;
								}
								else
								{
									if (objMisc.testForNonNumericCharacters(strIn, true, false))
									{
										dblCost1 = 0.00;
									}
									else
									{
										dblCost1 = Double.Parse(strIn);
									}
								}
								break;

							case 1:	// C/TCost
								strIn = splitString[i];
								strIn = objMisc.checkPriceStringForDecimal(strIn, true);
								if (strIn.Length==0)
								{
									dblCost2 = 0.00;
								}
								else
								{
									if (objMisc.testForNonNumericCharacters(strIn, true, false))
									{
										dblCost2 = 0.00;
									}
									else
									{
										dblCost2 = Double.Parse(strIn);
									}
								}
								break;

							case 2:	// OceanFreight
								strIn = splitString[i];
								strIn = objMisc.checkPriceStringForDecimal(strIn, true);
								if (strIn.Length==0)
								{
									dblOceanFreight = 0.00;
								}
								else
								{
									if (objMisc.testForNonNumericCharacters(strIn, true, false))
									{
										dblOceanFreight = 0.00;
									}
									else
									{
										dblOceanFreight = Double.Parse(strIn);
									}
								}
								break;

							case 3:	// ImportDuty
								strIn = splitString[i];
								strIn = objMisc.checkPriceStringForDecimal(strIn, true);
								if (strIn.Length==0)
								{
									dblImportDuty = 0.00;
								}
								else
								{
									if (objMisc.testForNonNumericCharacters(strIn, true, false))
									{
										dblImportDuty = 0.00;
									}
									else
									{
										dblImportDuty = Double.Parse(strIn);
									}
								}
								break;

							case 4:	// WarehouseFee
								strIn = splitString[i];
								strIn = objMisc.checkPriceStringForDecimal(strIn, true);
								if (strIn.Length==0)
								{
									dblWarehouseFee = 0.00;
								}
								else
								{
									if (objMisc.testForNonNumericCharacters(strIn, true, false))
									{
										dblWarehouseFee = 0.00;
									}
									else
									{
										dblWarehouseFee = Double.Parse(strIn);
									}
								}
								break;

							case 5:	// Retail
								strIn = splitString[i];
								strIn = objMisc.checkPriceStringForDecimal(strIn, true);
								if (strIn.Length==0)
								{
									dblCost3 = 0.00;
								}
								else
								{
									if (objMisc.testForNonNumericCharacters(strIn, true, false))
									{
										dblCost3 = 0.00;
									}
									else
									{
										dblCost3 = Double.Parse(strIn);
									}
								}
								break;

							// Field 7 is stored in strUnitComment2, which lands in column 9. Field
							// 11 below fills strUnitComment1, which is written to columns 6 and
							// 37.
							case 7:	// UserComment1
								strIn = splitString[i];
								strUnitComment2 = strIn.Trim();
								break;

							case 8:	// SKU
								strIn = splitString[i];
								strSku = strIn.Trim();
								break;

							case 10:	// Description
								strIn = splitString[i];
								strDescription = strIn.Trim();
								break;

							case 11:
								strIn = splitString[i];
								strUnitComment1 = strIn.Trim();
								break;
						}
					}

					// The description test is an exact, case-sensitive comparison on the trimmed
					// text. A rejected line adds no row, but the next line is still read below.
					if (strSku.Length > 0 && strDescription != "Invalid Product Number")
					{
						// When this option is set, every parsed price is dropped, so the row
						// carries zeros in all price columns while sku, description and comments
						// still come from the file.
						if (objQuote.objData.OptionPassZeroPricingOnPriceUpdateYN == true)
						{
							dblCost1 = 0.00;
							dblCost2 = 0.00;
							dblOceanFreight = 0.00;
							dblImportDuty = 0.00;
							dblWarehouseFee = 0.00;
							dblCost3 = 0.00;
						}
						// Columns are filled by position, so tblImportFile must have at least 59
						// columns in the order the trailing comments give. dblCost1 fills
						// UnitCost1 and the cost copies in columns 35, 36 and 40. dblCost2 goes to
						// UnitPrice and dblCost3 to ExtraField1.
						drNewSpec = objQuote.dsQuote.Tables["tblImportFile"].NewRow();																	//Create a new row
						drNewSpec[0] = strSku;																											//Sku
						drNewSpec[1] = strDescription;																									//Description
						drNewSpec[2] = dblCost1;																										//UnitCost1
						drNewSpec[3] = 0;																												//UnitMarkup
						drNewSpec[4] = 0;																												//UnitMargin
						drNewSpec[5] = dblCost2;																										//UnitPrice
						drNewSpec[6] = strUnitComment1;																									//UnitComment1
						drNewSpec[7] = 0;																												//UnitWeight
						drNewSpec[8] = 0;																												//ExtPrice
						drNewSpec[9] = strUnitComment2;																									//UnitComment2
						// Both the source and the mapped application columns are set to
						// "ProfitMaster" in this reader.
						drNewSpec[10] = "ProfitMaster";																									//SourceApp
						drNewSpec[11] = "ProfitMaster";																									//MappedApp
						drNewSpec[12] = dblOceanFreight;																								//OceanFreight
						drNewSpec[13] = dblImportDuty;																									//ImportDuty
						drNewSpec[14] = dblWarehouseFee;																								//Warehousefee
						drNewSpec[15] = dblCost3;																										//ExtraField1
						// The price level is taken from the second column of the first row of
						// tblPriceLevelFactorValues. That table needs at least one row; otherwise
						// the indexer throws and the whole import returns false.
						drNewSpec[16] = (objQuote.objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[0][1]).ToString();							//PriceLevel
						drNewSpec[17] = "NA";																											//PriceLevelFactorCode
						drNewSpec[18] = false;																											//Include
						drNewSpec[19] = "";																												//UnitComment3
						drNewSpec[20] = "";																												//SubTotalID
						drNewSpec[21] = "";																												//FactorType
						drNewSpec[22] = "";																												//PackageLotID
						drNewSpec[23] = false;																											//UnitOverheadYN
						drNewSpec[24] = "";																												//HeadingID
						drNewSpec[25] = "";																												//ProdID
						drNewSpec[26] = false;																											//AlternateYN
						drNewSpec[27] = "";																												//AlternateID
						drNewSpec[28] = false;																											//ItemTax1YN
						drNewSpec[29] = false;																											//PSTYN
						drNewSpec[30] = "";																												//UPCCode
						drNewSpec[31] = false;																											//ItemTax3YN
						drNewSpec[32] = 0;																												//ExchangeRate
						drNewSpec[33] = "";																												//HelperFactorCode
						drNewSpec[34] = "";																												//UDFI1
						drNewSpec[35] = dblCost1;																										//UnitCostM
						drNewSpec[36] = dblCost1;																										//UnitCostO
						drNewSpec[37] = strUnitComment1;																								//UnitCommentO
						drNewSpec[38] = 0;																												//PQty
						drNewSpec[39] = true;																											//UnitPriceLocked
						drNewSpec[40] = dblCost1;																										//UnitCostNet
						drNewSpec[41] = 1;																												//QuoteFactor
						drNewSpec[42] = 0;																												//RecNo
						drNewSpec[43] = 0;																												//BaseMaterialOH
						drNewSpec[44] = 0;																												//BaseMaterialMU
						drNewSpec[45] = 0;																												//BaseLaborOH
						drNewSpec[46] = 0;																												//BaseLaborMU
						drNewSpec[47] = 0;																												//BaseOverheadOH
						drNewSpec[48] = 0;																												//BaseOverheadMU
						drNewSpec[49] = 0;																												//PaintOH
						drNewSpec[50] = 0;																												//PaintMU
						drNewSpec[51] = 0;																												//MiscFEOH
						drNewSpec[52] = 0;																												//MiscFEMU
						drNewSpec[53] = "";																												//Upholstered
						drNewSpec[54] = "";																												//Sprung
						drNewSpec[55] = "";																												//ComfortFactor
						drNewSpec[56] = "";																												//FrameHeight
						drNewSpec[57] = "";																												//SeatHeight
						drNewSpec[58] = "";																												//Seating
						objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(drNewSpec);																	//Add the NEW row
					}
					else
					{
						strNoImport = strNoImport + "\n" + "Record# " + recNo + " NOT Imported (Sku: " + strSku + ", Description: " + strDescription + ")";
					}
					// The next line is read before the progress text is set, so panel1 shows the
					// number of the line just handled. The loop ends when ReadLine returns null at
					// end of file.
					strRecord = objStreamReader.ReadLine();
					strMsg = "Reading in record# " + recNo;		
					panel1.Text = strMsg;
					recNo = recNo + 1;
				}
				// An empty result is not treated as an error: it is written to the log through
				// clsLog and the method still returns true.
				if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
				{
					strMsg = FileName + " contained NO Products to Import";
					objErr = new clsLog();
					objErr.writeMessageToFile(strMsg, "C_Import:Silk", false);
				}
				// The warning puts the imported row count and recNo into the log without changing
				// the return value.
				if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count < (recNo))
				{
					strMsg = "Warning !\n";
					strMsg = strMsg + "only " + objQuote.dsQuote.Tables["tblImportFile"].Rows.Count + " of " + recNo + " records were Imported.\n";
					objErrInfo = new clsLog();
					objErrInfo.writeMessageToFile(strMsg, "C_Import:Silk", false);
				}
				objRetVal = true;
			}
			catch (Exception e)
			{
				// Any failure, from opening the file to a parse error, shows the exception message
				// and returns false. The table is not cleared here, so rows added before the
				// failure remain in it.
				objMisc.displayMessage(e.Message, "C_Import:Silk", true, true);
				objRetVal = false;
			}
			finally
			{
				// Each object is closed only if it was created. Closing the reader after its
				// stream is harmless, because closing an already closed stream does nothing.
				if (!(objFileStream==null)) objFileStream.Close();
				if (!(objStreamReader==null)) objStreamReader.Close();
			}
			return objRetVal;
		}
		
		/// <summary>
		/// Parses a '|'-delimited file with sku, description and size text in fields 0 to 2 and six
		/// prices in fields 3 to 8. It uses the same accept rule as OpenSilk, but has no
		/// zero-pricing option and calls checkPriceStringForDecimal with false.
		/// </summary>
		private bool OpenSpruce(string FileName)
		{
			string strRecord;
			string strNoImport = "";
			string strIn = "";
			string strSku;
			string strDescription;
			char[] c = new char[] { '|' };
			string[] splitString;
			FileStream objFileStream = null;
			StreamReader objStreamReader = null;
			DataRow drNewSpec;
			int recNo;
			string strSizeDesc;
			Double dblCost;
			Double dblFurnishedCost;
			Double dblFOBFactoryCost;
			Double dblOceanFreight;
			Double dblImportDuty;
			Double dblWarehouseFee;
			int i;
			clsLog objErr;
			clsLog objErrInfo;
			bool objRetVal;

			try
			{
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();										//Initialize our tblImportFile for this operation
				objFileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				objStreamReader = new StreamReader(objFileStream, Encoding.UTF8);
				recNo = 1;
				strRecord = objStreamReader.ReadLine();
				while (!(strRecord == null))
				{
					strSku = "";
					strDescription = "";
					strSizeDesc = "";
					dblCost = 0.00;
					dblFurnishedCost = 0.00;
					dblFOBFactoryCost = 0.00;
					dblOceanFreight = 0.00;
					dblImportDuty = 0.00;
					dblWarehouseFee = 0.00;
					if (!(strRecord == null))
					{
						splitString = strRecord.Split(c);
						// Fields past index 8 are ignored, and any value whose field is absent
						// keeps the zero or empty value set above.
						for (i = 0; i <= splitString.GetUpperBound(0); i++)
						{
							switch(i)
							{
								case 0:
									strIn = splitString[i];
									strSku = strIn.Trim();
									break;

								case 1:
									strIn = splitString[i];
									strDescription = strIn.Trim();
									break;

								case 2:
									strIn = splitString[i];
									strSizeDesc = strIn.Trim();
									break;

								case 3:
									strIn = splitString[i];
									strIn = objMisc.checkPriceStringForDecimal(strIn, false);
									if (strIn.Length==0)
									{
										dblCost = 0.00;
									}
									else
									{
										if (objMisc.testForNonNumericCharacters(strIn, true, false))
										{
											dblCost = 0.00;
										}
										else
										{
											dblCost = Double.Parse(strIn);
										}
									}
									break;

								case 4:
									strIn = splitString[i];
									strIn = objMisc.checkPriceStringForDecimal(strIn, false);
									if (strIn.Length==0)
									{
										dblFurnishedCost = 0.00;
									}
									else
									{
										if (objMisc.testForNonNumericCharacters(strIn, true, false))
										{
											dblFurnishedCost = 0.00;
										}
										else
										{
											dblFurnishedCost = Double.Parse(strIn);
										}
									}
									break;

								case 5:
									strIn = splitString[i];
									strIn = objMisc.checkPriceStringForDecimal(strIn, false);
									if (strIn.Length==0)
									{
										dblFOBFactoryCost = 0.00;
									}
									else
									{
										if (objMisc.testForNonNumericCharacters(strIn, true, false))
										{
											dblFOBFactoryCost = 0.00;
										}
										else
										{
											dblFOBFactoryCost = Double.Parse(strIn);
										}
									}
									break;

								case 6:
									strIn = splitString[i];
									strIn = objMisc.checkPriceStringForDecimal(strIn, false);
									if (strIn.Length==0)
									{
										dblOceanFreight = 0.00;
									}
									else
									{
										if (objMisc.testForNonNumericCharacters(strIn, true, false))
										{
											dblOceanFreight = 0.00;
										}
										else
										{
											dblOceanFreight = Double.Parse(strIn);
										}
									}
									break;

								case 7:
									strIn = splitString[i];
									strIn = objMisc.checkPriceStringForDecimal(strIn, false);
									if (strIn.Length==0)
									{
										dblImportDuty = 0.00;
									}
									else
									{
										if (objMisc.testForNonNumericCharacters(strIn, true, false))
										{
											dblImportDuty = 0.00;
										}
										else
										{
											dblImportDuty = Double.Parse(strIn);
										}
									}
									break;

								case 8:
									strIn = splitString[i];
									strIn = objMisc.checkPriceStringForDecimal(strIn, false);
									if (strIn.Length==0)
									{
										dblWarehouseFee = 0.00;
									}
									else
									{
										if (objMisc.testForNonNumericCharacters(strIn, true, false))
										{
											dblWarehouseFee = 0.00;
										}
										else
										{
											dblWarehouseFee = Double.Parse(strIn);
										}
									}
									break;
							}
						}

						// A line with an empty sku or the description "Invalid Product Number"
						// adds no row, and the loop goes on to the next line.
						if (strSku.Length > 0 && strDescription != "Invalid Product Number")
						{
							drNewSpec = objQuote.dsQuote.Tables["tblImportFile"].NewRow();																	//Create a new row
							drNewSpec[0] = strSku;																											//Sku
							drNewSpec[1] = strDescription;																									//Description
							// dblCost also fills the cost copies in columns 35, 36 and 40, and the
							// size text fills both comment columns 6 and 37.
							drNewSpec[2] = dblCost;																											//UnitCost1
							drNewSpec[3] = 0;																												//UnitMarkup
							drNewSpec[4] = 0;																												//UnitMargin
							drNewSpec[5] = dblFurnishedCost;																								//UnitPrice
							drNewSpec[6] = strSizeDesc;																										//UnitComment1
							drNewSpec[7] = 0;																												//UnitWeight
							drNewSpec[8] = 0;																												//ExtPrice
							drNewSpec[9] = "";																												//UnitComment2
							drNewSpec[10] = "Spruce";																										//SourceApp
							drNewSpec[11] = "Spruce";																										//MappedApp
							// Columns 12 to 15 receive fields 5 to 8 in file order:
							// dblFOBFactoryCost, dblOceanFreight, dblImportDuty and
							// dblWarehouseFee.
							drNewSpec[12] = dblFOBFactoryCost;																								//OceanFreight
							drNewSpec[13] = dblOceanFreight;																								//ImportDuty
							drNewSpec[14] = dblImportDuty;																									//WarehouseFee
							drNewSpec[15] = dblWarehouseFee;																								//ExtraField1
							drNewSpec[16] = (objQuote.objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[0][1]).ToString();							//PriceLevel
							drNewSpec[17] = "NA";																											//PriceLevelFactorCode
							drNewSpec[18] = false;																											//Include
							drNewSpec[19] = "";																												//UnitComment3
							drNewSpec[20] = "";																												//SubTotalID
							drNewSpec[21] = "";																												//FactorType
							drNewSpec[22] = "";																												//PackageLotID
							drNewSpec[23] = false;																											//UnitOverheadYN
							drNewSpec[24] = "";																												//HeadingID
							drNewSpec[25] = "";																												//ProdID
							drNewSpec[26] = false;																											//AlternateYN
							drNewSpec[27] = "";																												//AlternateID
							drNewSpec[28] = false;																											//ItemTax1YN
							drNewSpec[29] = false;																											//PSTYN
							drNewSpec[30] = "";																												//UPCCode
							drNewSpec[31] = false;																											//ItemTax3YN
							drNewSpec[32] = 0;																												//ExchangeRate
							drNewSpec[33] = "";																												//HelperFactorCode
							drNewSpec[34] = "";																												//UDFI1
							drNewSpec[35] = dblCost;																										//UnitCostM
							drNewSpec[36] = dblCost;																										//UnitCostO
							drNewSpec[37] = strSizeDesc;																									//UnitCommentO
							drNewSpec[38] = 0;																												//PQty
							drNewSpec[39] = true;																											//UnitPriceLocked
							drNewSpec[40] = dblCost;																										//UnitCostNet
							drNewSpec[41] = 1;																												//QuoteFactor
							drNewSpec[42] = 0;																												//RecNo
							drNewSpec[43] = 0;																												//BaseMaterialOH
							drNewSpec[44] = 0;																												//BaseMaterialMU
							drNewSpec[45] = 0;																												//BaseLaborOH
							drNewSpec[46] = 0;																												//BaseLaborMU
							drNewSpec[47] = 0;																												//BaseOverheadOH
							drNewSpec[48] = 0;																												//BaseOverheadMU
							drNewSpec[49] = 0;																												//PaintOH
							drNewSpec[50] = 0;																												//PaintMU
							drNewSpec[51] = 0;																												//MiscFEOH
							drNewSpec[52] = 0;																												//MiscFEMU
							drNewSpec[53] = "";																												//Upholstered
							drNewSpec[54] = "";																												//Sprung
							drNewSpec[55] = "";																												//ComfortFactor
							drNewSpec[56] = "";																												//FrameHeight
							drNewSpec[57] = "";																												//SeatHeight
							drNewSpec[58] = "";																												//Seating
							objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(drNewSpec);																	//Add the new row
						}
						else
						{
							strNoImport = strNoImport + "\n" + "Record# " + recNo + " NOT Imported (Sku: " + strSku + ", Description: " + strDescription + ")";
						}
						// The next read and the recNo increment happen after the row decision, so
						// rejected lines are counted as well.
						strRecord = objStreamReader.ReadLine();
						strMsg = "Reading in record# " + recNo;		
						panel1.Text = strMsg;
						recNo = recNo + 1;
					}
				}
				// The closing checks mirror OpenSilk and log under the source name
				// C_Import:Spruce.
				if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
				{
					strMsg = FileName + " contained NO Products to Import";
					objErr = new clsLog();
					objErr.writeMessageToFile(strMsg, "C_Import:Spruce", false);
				}
				if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count < (recNo))
				{
					strMsg = "Warning !\n";
					strMsg = strMsg + "only " + objQuote.dsQuote.Tables["tblImportFile"].Rows.Count + " of " + recNo + " records were Imported.\n";
					objErrInfo = new clsLog();
					objErrInfo.writeMessageToFile(strMsg, "C_Import:Spruce", false);
				}
				objRetVal = true;
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message, "C_Import:Spruce", true, true);
				objRetVal = false;
			}
			finally
			{
				if (!(objFileStream==null)) objFileStream.Close();
				if (!(objStreamReader==null)) objStreamReader.Close();
			}
			return objRetVal;
		}
		
		/// <summary>
		/// Parses a comma-delimited file in which every non-blank line becomes a row. There is no
		/// sku or description filter, and a missing sku gets a generated "NA" value. Fields come
		/// from fixed positions up to index 57, so a line with fewer fields leaves the later prices
		/// at zero and the size text empty.
		/// </summary>
		private bool OpenPeachTree(string FileName)
		{
			// TabIndex counts the rows added, starting at 1, and supplies the number used in
			// generated skus.
			int TabIndex = 1;
			string strRecord;
			string strIn = "";
			string strSku;
			string strDescription;
			char[] c = new char[] { ',' };
			string[] splitString;
			FileStream objFileStream = null;
			StreamReader objStreamReader = null;
			DataRow drNewSpec;
			Double dblCost;
			Double dblFurnishedCost;
			Double dblFOBFactoryCost;
			Double dblImportDuty;
			Double dblWarehouseFee;
			Double dblRetail;
			string strImportSKU;
			string strSizeDesc;
			int i;
			Misc myObj;
			bool objRetVal;

			try
			{
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();										//Initialize our tblImportFile for this operation															
				objFileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				objStreamReader = new StreamReader(objFileStream, Encoding.UTF8);
				strRecord = objStreamReader.ReadLine();

				while (!(strRecord == null))
				{
					strSku = "";
					strDescription = "";
					strSizeDesc = "";
					strImportSKU = "";
					dblCost = 0.00;
					dblFurnishedCost = 0.00;
					dblFOBFactoryCost = 0.00;
					dblImportDuty = 0.00;
					dblWarehouseFee = 0.00;
					dblRetail = 0.00;
                    // A blank line is skipped by reading one more line, and reaching end of file
                    // there ends the loop. If that next line is also blank, it is split as it is,
                    // giving one empty field and a row with a generated sku.
                    if (strRecord.Length == 0)
                    {
                        strRecord = objStreamReader.ReadLine();
                        if (strRecord == null) break;
                    }
					// String.Split does not honour quotes, so a field holding a comma moves every
					// later field to a higher index. Fields in this file must therefore not
					// contain commas.
					splitString = strRecord.Split(c);

					for (i = 0; i <= splitString.GetUpperBound(0); i++)
					{
						switch(i)
						{
							// Sku, description and the size text in field 57 are kept untrimmed;
							// only the imported sku in field 2 is trimmed.
							case 0:
								strIn = splitString[i];
								strSku = strIn;
								break;

							case 1:
								strIn = splitString[i];
								strDescription = strIn;
								break;

							case 2:
								strIn = splitString[i];
								strImportSKU = strIn.Trim();
								break;

							case 7:
								strIn = splitString[i];
								strIn = objMisc.checkPriceStringForDecimal(strIn, false);
								if (strIn.Length==0)
								{
									dblCost = 0.00;
								}
								else
								{
									if (objMisc.testForNonNumericCharacters(strIn, true, false))
									{
										dblCost = 0.00;
									}
									else
									{
										dblCost = Double.Parse(strIn);
									}
								}
								break;

							case 11:
								strIn = splitString[i];
								strIn = objMisc.checkPriceStringForDecimal(strIn, false);
								if (strIn.Length==0)
								{
									dblFurnishedCost = 0.00;
								}
								else
								{
									if (objMisc.testForNonNumericCharacters(strIn, true, false))
									{
										dblFurnishedCost = 0.00;
									}
									else
									{
										dblFurnishedCost = Double.Parse(strIn);
									}
								}
								break;

							case 15:
								strIn = splitString[i];
								strIn = objMisc.checkPriceStringForDecimal(strIn, false);
								if (strIn.Length==0)
								{
									dblFOBFactoryCost = 0.00;
								}
								else
								{
									if (objMisc.testForNonNumericCharacters(strIn, true, false))
									{
										dblFOBFactoryCost = 0.00;
									}
									else
									{
										dblFOBFactoryCost = Double.Parse(strIn);
									}
								}
								break;

							case 19:
								strIn = splitString[i];
								strIn = objMisc.checkPriceStringForDecimal(strIn, false);
								if (strIn.Length==0)
								{
									dblImportDuty = 0.00;
								}
								else
								{
									if (objMisc.testForNonNumericCharacters(strIn, true, false))
									{
										dblImportDuty = 0.00;
									}
									else
									{
										dblImportDuty = Double.Parse(strIn);
									}
								}
								break;

							case 23:
								strIn = splitString[i];
								strIn = objMisc.checkPriceStringForDecimal(strIn, false);
								if (strIn.Length==0)
								{
									dblWarehouseFee = 0.00;
								}
								else
								{
									if (objMisc.testForNonNumericCharacters(strIn, true, false))
									{
										dblWarehouseFee = 0.00;
									}
									else
									{
										dblWarehouseFee = Double.Parse(strIn);
									}
								}
								break;

							// Field 49 is the retail value, which this reader treats as the unit
							// cost.
							case 49:
								strIn = splitString[i];
								strIn = objMisc.checkPriceStringForDecimal(strIn, false);
								if (strIn.Length==0)
								{
									dblRetail = 0.00;
								}
								else
								{
									if (objMisc.testForNonNumericCharacters(strIn, true, false))
									{
										dblRetail = 0.00;
									}
									else
									{
										dblRetail = Double.Parse(strIn);
									}
								}
								break;

							case 57:
								strIn = splitString[i];
								strSizeDesc = strIn;
								break;

						}
					}

					// For example, the third row added with an empty field 0 gets the sku "NA3",
					// because TabIndex advances only after each added row.
					if (strSku.Length==0)
					{
						strSku = "NA" + TabIndex;
					}

					// Each text value passes through Misc.testStringLength with its own limit: 50
					// for sku, imported sku and size text, and 250 for the description. A new Misc
					// instance is created for each line to do this.
					myObj = new Misc();
					strSku = myObj.testStringLength(strSku, 50);
					strDescription = myObj.testStringLength(strDescription, 250);
					strImportSKU = myObj.testStringLength(strImportSKU, 50);
					strSizeDesc = myObj.testStringLength(strSizeDesc, 50);

					drNewSpec = objQuote.dsQuote.Tables["tblImportFile"].NewRow();													//Create a new row
					drNewSpec[0] = strSku;																							//Sku
					drNewSpec[1] = strDescription;																					//Description
					// The retail value fills UnitCost1 and the cost copies in columns 35, 36 and
					// 40, while the cost from field 7 fills UnitPrice.
					drNewSpec[2] = dblRetail;																						//UnitCost1
					drNewSpec[3] = 0;																								//UnitMarkup
					drNewSpec[4] = 0;																								//UnitMargin
					drNewSpec[5] = dblCost;																							//UnitPrice
					drNewSpec[6] = strSizeDesc;																						//UnitComment1
					drNewSpec[7] = 0;																								//UnitWeight
					drNewSpec[8] = 0;																								//ExtPrice
					// The trimmed field 2 is kept as UnitComment2.
					drNewSpec[9] = strImportSKU;																					//UnitComment2
					drNewSpec[10] = "PeachTree";																					//SourceApp
					drNewSpec[11] = "PeachTree";																					//MappedApp
					// Columns 12 to 15 take fields 11, 15, 19 and 23 in that order.
					drNewSpec[12] = dblFurnishedCost;																				//OceanFreight
					drNewSpec[13] = dblFOBFactoryCost;																				//ImportDuty
					drNewSpec[14] = dblImportDuty;																					//Warehousefee
					drNewSpec[15] = dblWarehouseFee;																				//ExtraField1
					drNewSpec[16] = (objQuote.objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[0][1]).ToString();			//PriceLevel
					drNewSpec[17] = "NA";																							//PriceLevelFactorCode
					drNewSpec[18] = false;																							//Include
					drNewSpec[19] = "";																								//UnitComment3
					drNewSpec[20] = "";																								//SubTotalID
					drNewSpec[21] = "";																								//FactorType
					drNewSpec[22] = "";																								//PackageLotID
					drNewSpec[23] = false;																							//UnitOverheadYN
					drNewSpec[24] = "";																								//HeadingID
					drNewSpec[25] = "";																								//ProdID
					drNewSpec[26] = false;																							//AlternateYN
					drNewSpec[27] = "";																								//AlternateID
					drNewSpec[28] = false;																							//ItemTax1YN
					drNewSpec[29] = false;																							//PSTYN
					drNewSpec[30] = "";																								//UPCCode
					drNewSpec[31] = false;																							//ItemTax3YN
					drNewSpec[32] = 0;																								//ExchangeRate
					drNewSpec[33] = "";																								//HelperFactorCode
					drNewSpec[34] = "";																								//UDFI1
					drNewSpec[35] = dblRetail;																						//UnitCostM
					drNewSpec[36] = dblRetail;																						//UnitCostO
					drNewSpec[37] = strSizeDesc;																					//UnitCommentO
					drNewSpec[38] = 0;																								//PQty
					drNewSpec[39] = true;																							//UnitPriceLocked
					drNewSpec[40] = dblRetail;																						//UnitCostNet
					drNewSpec[41] = 1;																								//QuoteFactor
					drNewSpec[42] = 0;																								//RecNo
					drNewSpec[43] = 0;																								//BaseMaterialOH
					drNewSpec[44] = 0;																								//BaseMaterialMU
					drNewSpec[45] = 0;																								//BaseLaborOH
					drNewSpec[46] = 0;																								//BaseLaborMU
					drNewSpec[47] = 0;																								//BaseOverheadOH
					drNewSpec[48] = 0;																								//BaseOverheadMU
					drNewSpec[49] = 0;																								//PaintOH
					drNewSpec[50] = 0;																								//PaintMU
					drNewSpec[51] = 0;																								//MiscFEOH
					drNewSpec[52] = 0;																								//MiscFEMU
					drNewSpec[53] = "";																								//Upholstered
					drNewSpec[54] = "";																								//Sprung
					drNewSpec[55] = "";																								//ComfortFactor
					drNewSpec[56] = "";																								//FrameHeight
					drNewSpec[57] = "";																								//SeatHeight
					drNewSpec[58] = "";																								//Seating
					objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(drNewSpec);													//Add the NEW row
					// The next line is read only after the row is added. TabIndex advances once
					// per row, so blank lines skipped above do not use up a number.
					strRecord = objStreamReader.ReadLine();
					TabIndex = TabIndex + 1;
				}
				// An empty result here is shown through displayMessage rather than logged, and
				// this reader writes no partial-import warning.
				if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count==0)
				{
					strMsg = FileName + " contained NO Products to Import";
					objMisc.displayMessage(strMsg, "C_Import:Peach Tree", false, true);
				}
				objRetVal = true;
			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, "C_Import:Peach Tree", true, true);
				objRetVal = false;
			}
			finally
			{
				if (!(objFileStream==null)) objFileStream.Close();
				if (!(objStreamReader==null)) objStreamReader.Close();
			}
			return objRetVal;
		}

		/// <summary>
		/// Imports a ';'-delimited file whose first line is discarded and whose later lines each
		/// become a row. Each sku is checked against saved mappings. A match in tblProducts
		/// replaces the file's description, comment, cost and retail with the saved values, and the
		/// quantity may be recalculated through tblUnitConversion. Retail, markup, margin and
		/// extended price are then derived through objQuote.
		/// </summary>
		private bool OpenWeyerhaeuser(string FileName)
		{
			// dblUnitPriorOvhd stays 0 throughout; it is passed to calculateProductTotal and
			// stored in column 32.
			Double dblUnitPriorOvhd = 0.00;
			string strRecord;
			string strIn = "";
			string strSku;
			string strDescription;
			// MAPP is the application name used in the unit-conversion filter and in the calls to
			// VerifyMappedSku_SO and RECALCULATE_PQTY.
			string MAPP = "Weyerhaeuser";
			char[] c = new char[] { ';' };
			string[] splitString;
			FileStream objFileStream = null;
			StreamReader objStreamReader = null;
			DataRow drNewSpec;
			DataRow[] foundRows1;
			DataRow[] foundRows2;
			int recNo;
			bool NewWestSKU;
			int Tindex;
			Double dblMargin;
			Double dblMarkup;
			Double dblQty;
			Double dblCost;
			Double dblPQty;
			Double dblRetail;
			Double dblExtPrice;
			Double dblRecalcPQty;
			string strUnitComment1;
			string strUnitComment2;
			string strUnitComment3;
			string strUnitCommentO;
			string strSpecNote;
			string strUPCCode;
			string strMappedSku;
			string strMappedSkuSO;
			int i;
			clsLog objErr;
			bool objRetVal;

			try
			{
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();							//Initialize our tblImportFile for this operation
				// The quote's file name is set through formatFileName and
				// AddCommentRecord_ProjectHeader is called before the file is opened, so both
				// happen even if opening it then fails.
				objQuote.QuoteFileName = objMisc.formatFileName(FileName, true, true);
				AddCommentRecord_ProjectHeader("Weyerhaeuser");

				objFileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				objStreamReader = new StreamReader(objFileStream, Encoding.UTF8);
				recNo = 1;
				// This first line is never parsed: on the first pass the recNo==1 branch replaces
				// it with the second line.
				strRecord = objStreamReader.ReadLine();									//<== Column Heas
				while (!(strRecord == null))
				{
					// These resets run on every pass, so each row starts with NewWestSKU true and
					// with zero quantities and prices. Tindex is set to 1 each time, so column 42
					// holds 1 in every row.
					NewWestSKU = true;
					Tindex = 1;
					dblMargin = 0.00;
					dblMarkup = 0.00;
					dblQty = 0.00;
					dblCost = 0.00;
					dblPQty = 0.00;
					dblRetail = 0.00;
					dblExtPrice = 0.00;
					strSku = "";
					strDescription = "";
					strSpecNote = "";
					strUnitComment1 = "";
					strUnitComment2 = "";
					strUnitComment3 = "";
					strUPCCode = "";
					strMappedSku = "";

					if (!(strRecord == null))
					{							
						// After this branch recNo is 2 and strRecord holds the second line of the
						// file, which is parsed as the first product. The branch never runs again.
						if (recNo==1)										//First Header Record (Item 1-1)
						{
							strRecord = objStreamReader.ReadLine();			//2nd header line (UserSku)
							recNo = recNo + 1;
						}
				
						if (recNo > 1)										//2nd or More Prod Rec
						{
							splitString = strRecord.Split(c);
							for (i = 0; i <= splitString.GetUpperBound(0); i++)
							{
								switch(i)
								{
									case 0:
										strIn = splitString[i];
										strSku = strIn.Trim();
										break;

									case 1:
										strIn = splitString[i];
										strIn = strIn.Trim();
										if (!((strIn.Length==0) || objMisc.testForNonNumericCharacters(strIn, true, false)))					//the field may be empty or NonNumeric!
										{
											// The package quantity is parsed with int.Parse, and
											// only when the trimmed text is non-empty and not
											// flagged as non-numeric; otherwise it stays 0. Field
											// 2 follows the same rule with Double.Parse.
											dblPQty = int.Parse(strIn);
										}
										break;

									case 2:
										strIn = splitString[i];
										strIn = strIn.Trim();
										if (!((strIn.Length==0) || objMisc.testForNonNumericCharacters(strIn, true, false)))					//the field may be empty or NonNumeric!
										{
											dblQty = Double.Parse(strIn);
										}
										break;

									case 3:
										strIn = splitString[i];
										strIn = strIn.Trim();
										strUnitComment2 = strIn;
										break;

									case 4:
										strIn = splitString[i];
										strIn = strIn.Trim();
										strUnitComment1 = strIn;
										break;

									case 5:
										strIn = splitString[i];
										strIn = strIn.Trim();
										strDescription = strIn;
										break;

									case 6:
										strIn = splitString[i];
										strIn = strIn.Trim();
										strUnitComment3 = strIn;
										break;
								}
							}
							// A positive quantity multiplies the package quantity. For example,
							// PQty 4 and Qty 3 give 12, while Qty 0 or an unreadable Qty leaves
							// PQty at 4.
							if (dblQty > 0)												//Reset PQty to reflect Extended Quantity
							{
								dblPQty = dblQty * dblPQty;
							}
							// dblRecalcPQty starts as the extended quantity and is replaced only
							// when a unit conversion exists for a matched product. strUnitCommentO
							// starts as the file's comment and may be replaced by the saved one.
							dblRecalcPQty = dblPQty;
							strUnitCommentO = strUnitComment1;
							// A missing sku becomes "NA" plus recNo, such as "NA5" for the fifth
							// line. It skips VerifyMappedSku, so strMappedSku stays empty and
							// control goes to the VerifyMappedSku_SO branch below.
							if (strSku.Length==0)
							{
								strSku = "NA" + recNo;
							}
							else					//There WAS an SKU --> so VERIFY IT!
							{
								// A non-empty result from VerifyMappedSku is taken as the mapped
								// sku to look up in tblProducts.
								strMappedSku = VerifyMappedSku(strSku, "Weyerhaeuser");
							}
							//----------------------------------------------------------------------------------
							//Search for this mappped Sku - and load saved details into the new spec.
							if (!string.IsNullOrEmpty(strMappedSku))
							{
								// The mapped sku passes through format_string before being placed
								// between single quotes in the DataTable.Select filter, which is
								// held in the shared strExpr field.
								strMappedSku = objMisc.format_string(strMappedSku, 1);
								strExpr = "Sku = '" + strMappedSku + "'";
								foundRows1 = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
											
								// If several product rows match, each pass overwrites the values,
								// so the last match wins. If none match, the row keeps the file's
								// values and NewWestSKU stays true. The casts need columns 4 and 5
								// of tblProducts to hold doubles.
								foreach (DataRow dr1 in foundRows1)
								{								
									strSku = strMappedSku;
									strDescription = dr1[1].ToString();
									strUnitCommentO = dr1[2].ToString();
									dblCost = (Double)dr1[4];
									dblRetail = (Double)dr1[5];
							
									// The unit-conversion lookup reuses strExpr. Only when a row
									// exists for this sku and MAPP is the quantity recalculated
									// from the extended PQty.
									strExpr = "UserSku = '" + strMappedSku + "' AND MappedApp = '" + MAPP + "'";
									foundRows2 = objQuote.objData.dsData.Tables["tblUnitConversion"].Select(strExpr);
									if ( foundRows2.Length > 0)
									{
										dblRecalcPQty = objQuote.RECALCULATE_PQTY(strMappedSku, MAPP, dblPQty);
									}

									// Markup and margin are derived only for a positive saved
									// cost, so a zero cost leaves both at 0.
									if (dblCost > 0)
									{
										dblMarkup = objQuote.calculateMarkup(dblCost, dblRetail);
										dblMargin = objQuote.calculateMargin(dblCost, dblRetail);
									}
									NewWestSKU = false;
								}
							}
							else
							{
								// When no mapped sku was found, VerifyMappedSku_SO is tried. A
								// non-empty result replaces the sku and clears NewWestSKU, and
								// retail and markup are then derived from the current cost and
								// margin.
								strMappedSkuSO = VerifyMappedSku_SO(strSku, MAPP);
								if (!string.IsNullOrEmpty(strMappedSkuSO))
								{
									strSku = strMappedSkuSO;
									NewWestSKU = false;
									dblRetail = objQuote.calculateRetail(dblCost, dblMargin, true);
									dblMarkup = objQuote.calculateMarkup(dblCost, dblRetail);
								}
								else
								{
									if (dblCost > 0)
									{
										dblRetail = objQuote.calculateRetail(dblCost, dblMargin, true);
										dblMarkup = objQuote.calculateMarkup(dblCost, dblRetail);
									}
								}
							}
							// The extended price uses the quantity, which may have been
							// recalculated, the final retail and the zero overhead value.
							dblExtPrice = objQuote.calculateProductTotal(dblRecalcPQty, dblRetail, dblUnitPriorOvhd);
							drNewSpec = objQuote.dsQuote.Tables["tblImportFile"].NewRow();															//Create a new row
							drNewSpec[0] = strSku;																									//Sku
							drNewSpec[1] = strDescription;																							//Description
							drNewSpec[2] = dblCost;																									//UnitCost1
							drNewSpec[3] = dblMargin;																								//UnitMarkup
							drNewSpec[4] = dblMarkup;																								//UnitMargin
							drNewSpec[5] = dblRetail;																								//UnitPrice
							drNewSpec[6] = strUnitComment1;																							//UnitComment1
							// Column 7 keeps the extended quantity from the file, while column 38
							// receives the recalculated one, so the two differ only when a unit
							// conversion applied.
							drNewSpec[7] = dblPQty;																									//UnitWeight
							drNewSpec[8] = dblExtPrice;																								//ExtPrice
							drNewSpec[9] = strUnitComment2;																							//UnitComment2
							drNewSpec[10] = "Weyerhaeuser";																							//SourceApp
							drNewSpec[11] = "Weyerhaeuser";																							//MappedApp
							drNewSpec[12] = 0;																										//OceanFreight
							drNewSpec[13] = 0;																										//ImportDuty
							drNewSpec[14] = 0;																										//Warehousefee
							drNewSpec[15] = 0;																										//ExtraField1
							drNewSpec[16] = (objQuote.objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[0][1]).ToString();					//PriceLevel
							drNewSpec[17] = strSpecNote;																							//PriceLevelFactorCode
							drNewSpec[18] = false;																									//Include
							drNewSpec[19] = strUnitComment3;																						//UnitComment3
							drNewSpec[20] = "";																										//SubTotalID
							drNewSpec[21] = "";																										//FactorType
							drNewSpec[22] = "";																										//PackageLotID
							// NewWestSKU goes into column 23: true means no saved product and no
							// SO mapping was found for this line.
							drNewSpec[23] = NewWestSKU;																								//UnitOverheadYN
							drNewSpec[24] = "";																										//HeadingID
							drNewSpec[25] = "";																										//ProdID
							drNewSpec[26] = false;																									//AlternateYN
							drNewSpec[27] = "";																										//AlternateID
							// Tax flags come from the current data options, where the other
							// readers write false.
							drNewSpec[28] = objQuote.objData.OptionApplyTax1RateYN;																	//ItemTax1YN
							drNewSpec[29] = objQuote.objData.OptionApplyTax2RateYN;																	//PSTYN
							drNewSpec[30] = strUPCCode;																								//UPCCode
							drNewSpec[31] = objQuote.objData.OptionApplyTax3RateYN;																	//ItemTax3YN
							drNewSpec[32] = dblUnitPriorOvhd;																						//ExchangeRate
							drNewSpec[33] = "";																										//HelperFactorCode
							drNewSpec[34] = "";																										//UDFI1
							drNewSpec[35] = dblCost;																								//UnitCostM
							drNewSpec[36] = dblCost;																								//UnitCostO
							drNewSpec[37] = strUnitCommentO;																						//UnitCommentO
							drNewSpec[38] = dblRecalcPQty;																							//PQty
							drNewSpec[39] = true;																									//UnitPriceLocked
							drNewSpec[40] = dblCost;																								//UnitCostNet
							drNewSpec[41] = 1;																										//QuoteFactor
							drNewSpec[42] = Tindex;																									//RecNo
							drNewSpec[43] = 0;																										//BaseMaterialOH
							drNewSpec[44] = 0;																										//BaseMaterialMU
							drNewSpec[45] = 0;																										//BaseLaborOH
							drNewSpec[46] = 0;																										//BaseLaborMU
							drNewSpec[47] = 0;																										//BaseOverheadOH
							drNewSpec[48] = 0;																										//BaseOverheadMU
							drNewSpec[49] = 0;																										//PaintOH
							drNewSpec[50] = 0;																										//PaintMU
							drNewSpec[51] = 0;																										//MiscFEOH
							drNewSpec[52] = 0;																										//MiscFEMU
							drNewSpec[53] = "";																										//Upholstered
							drNewSpec[54] = "";																										//Sprung
							drNewSpec[55] = "";																										//ComfortFactor
							drNewSpec[56] = "";																										//FrameHeight
							drNewSpec[57] = "";																										//SeatHeight
							drNewSpec[58] = "";																										//Seating

							objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(drNewSpec);															//Add the NEW row
							// Progress, the next read and the recNo increment happen only inside
							// the recNo > 1 block, which is entered on every pass because recNo is
							// at least 2 from the first pass on.
							strMsg = "Reading in record# " + recNo;		
							panel1.Text = strMsg;
								
							strRecord = objStreamReader.ReadLine();
							recNo = recNo + 1;
						}
					}									
				}
				// Only an empty result is logged; this reader writes no partial-import warning.
				if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
				{
					strMsg = FileName + " contained NO records to Import";
					objErr = new clsLog();
					objErr.writeMessageToFile(strMsg, "C_Import:Weyerhaeuser", false);
				}
				objRetVal = true;
			}
			catch (Exception e)
			{
				// A failed cast, a parse error or a missing price-level row lands here: the
				// message is shown, false is returned, and rows already added stay in
				// tblImportFile.
				objMisc.displayMessage(e.Message, "C_Import:Weyerhaeuser", true, true);
				objRetVal = false;
			}
			finally
			{
				if (!(objFileStream==null)) objFileStream.Close();
				if (!(objStreamReader==null)) objStreamReader.Close();
			}
			return objRetVal;
		}
	}
}
