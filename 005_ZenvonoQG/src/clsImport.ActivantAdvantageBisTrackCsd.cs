namespace Zenvono.QG
{
	using System;

	internal partial class clsImport
	{
		/// <summary>
		/// Reads a fixed-width export into tblImportFile, one row per line. Returns true when the
		/// whole file was read. Returns false after showing the error when any line or lookup
		/// throws. Rows added before the failure stay in the table.
		/// </summary>
		private bool OpenActivant(
			string FileName,
			string strPOSname)
		{
			string strLine;
			System.IO.FileStream objStream = null;
			System.IO.StreamReader objReader = null;
			System.Data.DataRow objRow;
			int recNo;
			string strCatalogSku;
			string strSku;
			string strDescription;
			string strMfgPreference;
			string strCost1;
			string strCost2;
			string strCost3;
			string strCost4;
			string strCost5;
			string strPrice;
			double dblPrice;
			double dblCost1;
			double dblCost2;
			double dblCost3;
			double dblCost4;
			double dblCost5;

			clsLog objLog;

			try
			{
				// Programming Note:
				// NOTE using an Activant POS#80 Designated File

				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();

				objStream = new System.IO.FileStream(
					FileName,
					System.IO.FileMode.Open);

				objReader = new System.IO.StreamReader(
					objStream,
					System.Text.Encoding.UTF8);

				recNo = 1;
				strLine = objReader.ReadLine();
				while (strLine != null)
				{
					// Every line must be at least 150 characters, because the last slice ends at
					// 140 + 10. A shorter line, a blank one included, throws
					// ArgumentOutOfRangeException and ends the whole import in the catch block.
					strCatalogSku = strLine.Substring(0, 10);
					strSku = strLine.Substring(10, 20);
					strDescription = strLine.Substring(30, 50);
					strMfgPreference = strLine.Substring(80, 10);
					// Cost and price slices are not trimmed here. Any padding is left for
					// checkPriceStringForDecimal and the numeric test to deal with.
					strCost1 = strLine.Substring(90 ,10);
					strCost2 = strLine.Substring(100 ,10);
					strCost3 = strLine.Substring(110 ,10);
					strCost4 = strLine.Substring(120 ,10);
					strCost5 = strLine.Substring(130 ,10);
					strPrice = strLine.Substring(140 ,10);

					//Remove Leading and Ending white space.
					strCatalogSku = strCatalogSku.Trim();
					strSku = strSku.Trim();
					strDescription = strDescription.Trim();
					strMfgPreference = strMfgPreference.Trim();

					// Reset for every line, so a zero-pricing import or an unparsable field yields
					// 0, never a value carried over from the previous line.
					dblPrice = 0;
					dblCost1 = 0;
					dblCost2 = 0;
					dblCost3 = 0;
					dblCost4 = 0;
					dblCost5 = 0;

					//Leave all prices at 0 if the pass zero pricing option is checked.
					if (!objQuote.objData.OptionPassZeroPricingOnPriceUpdateYN)
					{
						// Each amount takes the same three-way rule. An empty string gives 0, a
						// string with non-numeric characters gives 0, and anything else goes to
						// Double.Parse. Double.Parse uses the current culture, so the decimal
						// separator follows the machine's regional settings.
						strCost1 = objMisc.checkPriceStringForDecimal(strCost1, false);
						if (strCost1.Length == 0)
						{
							dblCost1 = 0;
						}
						else if (objMisc.testForNonNumericCharacters(strCost1 , true , false))
						{
							dblCost1 = 0;
						}
						else
						{
							dblCost1 = Double.Parse(strCost1);
						}

						strCost2 = objMisc.checkPriceStringForDecimal(strCost2, false);
						if (strCost2.Length == 0)
						{
							dblCost2 = 0;
						}
						else if (objMisc.testForNonNumericCharacters(strCost2 , true , false))
						{
							dblCost2 = 0;
						}
						else
						{
							dblCost2 = Double.Parse(strCost2);
						}

						strCost3 = objMisc.checkPriceStringForDecimal(strCost3, false);
						if (strCost3.Length == 0)
						{
							dblCost3 = 0;
						}
						else if (objMisc.testForNonNumericCharacters(strCost3 , true , false))
						{
							dblCost3 = 0;
						}
						else
						{
							dblCost3 = Double.Parse(strCost3);
						}

						strCost4 = objMisc.checkPriceStringForDecimal(strCost4, false);
						if (strCost4.Length == 0)
						{
							dblCost4 = 0;
						}
						else if (objMisc.testForNonNumericCharacters(strCost4 , true , false))
						{
							dblCost4 = 0;
						}
						else
						{
							dblCost4 = Double.Parse(strCost4);
						}

						strCost5 = objMisc.checkPriceStringForDecimal(strCost5, false);
						if (strCost5.Length == 0)
						{
							dblCost5 = 0;
						}
						else if (objMisc.testForNonNumericCharacters(strCost5 , true , false))
						{
							dblCost5 = 0;
						}
						else
						{
							dblCost5 = Double.Parse(strCost5);
						}

						strPrice = objMisc.checkPriceStringForDecimal(strPrice, false);
						if (strPrice.Length == 0)
						{
							dblPrice = 0;
						}
						else if (objMisc.testForNonNumericCharacters(strPrice , true , false))
						{
							dblPrice = 0;
						}
						else
						{
							dblPrice = Double.Parse(strPrice);
						}
					}

					// Values are set by position. The order 0..58 must match the column order of
					// tblImportFile, and a column added or moved there shifts every later value.
					objRow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();

					objRow[0] = strSku;
					objRow[1] = strDescription;
					objRow[2] = dblPrice;			// dPrice 
					objRow[3] = 0;					// oid_prod_punt
					objRow[4] = 0;					// oid_prod_pric
					// The first cost becomes the wholesale price. Costs 2 to 5 move down one slot
					// into dCost1..dCost4, so dCost1 holds the file's second cost.
					objRow[5] = dblCost1;			// dWholesalePrice
					objRow[6]  = strMfgPreference;	// strMfgPreference
					objRow[7]  = 0;					// oid_suppliers
					objRow[8]  = 0;					// oidProdCateory
					objRow[9]  = strCatalogSku;		// strCatalogSku
					objRow[10] = "Activant";						// strPOSName
					objRow[11] = "Activant";						// strSupplierName , Dsiplay name to user while updateing.
					objRow[12] = dblCost2;			// dCost1
					objRow[13] = dblCost3;			// dCost2
					objRow[14] = dblCost4;			// dCost3
					objRow[15] = dblCost5;			// dCost4
					// Takes column 1 of the first row of tblPriceLevelFactorValues as text. If
					// that table has no rows this throws, and the import fails for every line.
					objRow[16] = objQuote.objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[0][1].ToString();
					objRow[17] = "NA";
					objRow[18] = false;
					objRow[19] = "";				// strManufacturer
					objRow[20] = "";				//	strPrimaryVendorName
					objRow[21] = "";				//strBaseUOM
					objRow[22] = "";				//strStockingUOM
					objRow[23] = false;			//blnIsSupersededOrDiscontinued
					objRow[24] = "";				//strManufacturerSku
					objRow[25] = "";				//strCompetitorSku
					objRow[26] = false;			//blnIsAMatrixType
					objRow[27] = "";				//strProductImage
					objRow[28] = false;			//blnIsDescriptionAmended
					objRow[29] = false;			//blnIsNonStockAndNonDeletable
					objRow[30] = "";				//strNonStockOriginStore
					objRow[31] = false;			//blnIsQtyEditableOnQuote
					objRow[32] = 0;				//intExtendedSiteInventoryAvailable
					objRow[33] = "";				//strCategoryName
					objRow[34] = "";				//strSpecialComments
					objRow[35] = dblPrice;	//dWSLPricePerPricingUOM
					objRow[36] = dblPrice;	//dWSLPricingUOM
					objRow[37] = strMfgPreference;
					objRow[38] = 0;				//blnHasDynamicOptions
					objRow[39] = true; // blnPerformPriceUpdate default setting
					objRow[40] = dblPrice;	//dNetHost
					objRow[41] = 1;		//iPricingRatio
					objRow[42] = 0;		//dPriceA
					objRow[43] = 0;		//dPriceB
					objRow[44] = 0;		//dPriceC
					objRow[45] = 0;		//dPriceD
					objRow[46] = 0;		//dPriceE
					objRow[47] = 0;		//dPriceF
					objRow[48] = 0;		//dPriceG
					objRow[49] = 0;		//dPriceH
					objRow[50] = 0;		//dPriceI
					objRow[51] = 0;		//dPriceJ
					objRow[52] = 0;		//dMultiPriceID
					objRow[53] = "";		//ATTRIB_7
					objRow[54] = "";		//ATTRIB_8
					objRow[55] = "";		//ATTRIB_9
					objRow[56] = "";		//ATTRIB_10
					objRow[57] = "";		//ATTRIB_11
					objRow[58] = "";		//ATTRIB_12
					
					objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objRow);

					//Get next line of data.
					strLine = objReader.ReadLine();
					// recNo is bumped after the message, so the status bar shows the number of the
					// record just stored, starting at 1.
					strMsg = "Reading in record# " + recNo;
					panel1.Text = strMsg;
					recNo = recNo + 1;
				}
			
				if(objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0) 
				{
					strMsg = FileName + " contained NO Products to Import";
					objLog = new clsLog();
					objLog.writeMessageToFile(strMsg, MSG_TITLE + strPOSname, false); 
				}
			
				// recNo - 1 is the number of lines read. For 10 lines with 8 rows stored, this logs
				// "only 8 of 10".
				if(objQuote.dsQuote.Tables["tblImportFile"].Rows.Count < recNo - 1)  
				{
					strMsg = "Warning !\n";
					strMsg += "only " + objQuote.dsQuote.Tables["tblImportFile"].Rows.Count + " of " + (recNo - 1) + " records were Imported.\n";
					objLog = new clsLog();
					objLog.writeMessageToFile(strMsg, MSG_TITLE + strPOSname, false); 
				}
				
				return(true);
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message , MSG_TITLE + strPOSname , true , true);
				
				return(false);
			}
			finally
			{
				// Closing the stream first and then the reader is tolerated, because Close on an
				// already closed stream does nothing.
				if (objStream != null)		objStream.Close();
				if (objReader != null)		objReader.Close();
			}
		}


		/// <summary>
		/// Reads a tab-separated export. Only field indexes 0, 1, 2 and 5 to 10 are used, and the
		/// rest are ignored. A line with fewer fields leaves the missing values at their reset
		/// defaults of "" or 0, so short lines never throw.
		/// </summary>
		private bool OpenAdvantage(string FileName)
		{
			string strLine;
			string strStatusMessage = "";
			string[] Data;
			char[] Delimiter = new char[] {'\t'};
			System.IO.FileStream aFileStream = null;
			System.IO.StreamReader aFile = null;
			System.Data.DataRow dsRow;
			int recNo;
			double dPrice;
			double dCost1;
			double dCost2;
			double dCost3;
			double dCost4;
			double dCost5;
			string strSku;
			string strDescription;
			string strSupersededSku;
			clsLog objLog;

			try
			{
				// Programming Note:
				// The Designated Activant POS File will have 16 fields
				// The Designated Advantage POS File will have 28 fields where we only access .
				// fields 1-3  Sku, Description, Superseded Sku
				// fields 6-12 Price1-7
				// NOTE usws Advantage POS #2001 Designated File for the time being.

				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();

				aFileStream = new System.IO.FileStream(
					FileName,
					System.IO.FileMode.Open);

				aFile = new System.IO.StreamReader(
					aFileStream,
					System.Text.Encoding.UTF8);

				recNo = 1; // Used as record txt file current record counter
				strLine = aFile.ReadLine();
				while (strLine != null)
				{
					if(strLine != null)
					{
						// Reset per line, so fields absent from a short line do not inherit the
						// previous line's values.
						dPrice = 0;
						dCost1 = 0;
						dCost2 = 0;
						dCost3 = 0;
						dCost4 = 0;
						dCost5 = 0;
						strSku = "";
						strDescription = "";
						strSupersededSku = "";

						// This loop is used to step thru each (28) "Fields "
						Data = strLine.Split(Delimiter);
						// The switch on the position maps each field. Indexes 3 and 4, and
						// anything past 10, fall to default and are dropped.
						for (int ii = 0; ii <= Data.GetUpperBound(0) ; ii++)
						{
							switch(ii)
							{
								case 0:	//Sku Field
									strStatusMessage = Data[ii];
									strSku = strStatusMessage.Trim();
									break;
								
								case 1:	// DESCRIPTION Field
									strStatusMessage = Data[ii];
									strDescription = strStatusMessage.Trim();
									break;

								case 2:	// SEQUENCE Field
									strStatusMessage = Data[ii];
									strSupersededSku = strStatusMessage.Trim();
									break;

								// Index 5 is the selling price. Indexes 6 to 10 become the
								// wholesale price and dCost1..dCost4 when the row is built.
								case 5:	// PRICE 1 Field
									strStatusMessage = Data[ii];
									strStatusMessage = objMisc.checkPriceStringForDecimal(strStatusMessage, false);
									if (strStatusMessage.Length == 0)
										dPrice = 0;
									else if (objMisc.testForNonNumericCharacters(strStatusMessage , true , false))
										dPrice = 0;
									else
										dPrice = Double.Parse(strStatusMessage);
									break;

								case 6:	// Price 2 Field
									strStatusMessage = Data[ii];
									strStatusMessage = objMisc.checkPriceStringForDecimal(strStatusMessage, false);
									if (strStatusMessage.Length == 0)
										dCost1 = 0;
									else if (objMisc.testForNonNumericCharacters(strStatusMessage , true , false))
										dCost1 = 0;
									else
										dCost1 = Double.Parse(strStatusMessage);
									break;

								case 7:	// Price 3 Field
									strStatusMessage = Data[ii];
									strStatusMessage = objMisc.checkPriceStringForDecimal(strStatusMessage, false);
									if (strStatusMessage.Length == 0)
										dCost2 = 0;
									else if (objMisc.testForNonNumericCharacters(strStatusMessage , true , false))
										dCost2 = 0;
									else
										dCost2 = Double.Parse(strStatusMessage);
									break;

								case 8:	// Price 4 Field
									strStatusMessage = Data[ii];
									strStatusMessage = objMisc.checkPriceStringForDecimal(strStatusMessage, false);
									if (strStatusMessage.Length == 0)
										dCost3 = 0;
									else if (objMisc.testForNonNumericCharacters(strStatusMessage , true , false))
										dCost3 = 0;
									else
										dCost3 = Double.Parse(strStatusMessage);
									break;

								case 9:	// Price 5 Field
									strStatusMessage = Data[ii];
									strStatusMessage = objMisc.checkPriceStringForDecimal(strStatusMessage, false);
									if (strStatusMessage.Length == 0)
										dCost4 = 0;
									else if (objMisc.testForNonNumericCharacters(strStatusMessage , true , false))
										dCost4 = 0;
									else
										dCost4 = Double.Parse(strStatusMessage);
									break;

								case 10:	// Price 6 Field
									strStatusMessage = Data[ii];
									strStatusMessage = objMisc.checkPriceStringForDecimal(strStatusMessage, false);
									if (strStatusMessage.Length == 0)
										dCost5 = 0;
									else if (objMisc.testForNonNumericCharacters(strStatusMessage , true , false))
										dCost5 = 0;
									else
										dCost5 = Double.Parse(strStatusMessage);
									break;

								default:
									break;
							}
						}

						// Every line becomes a row, including one with an empty Sku. Only an
						// exception stops the import.
						dsRow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
						dsRow[0] = strSku;
						dsRow[1] = strDescription;
						dsRow[2] = dPrice;// dPrice 
						dsRow[3] = 0;// oid_prod_punt
						dsRow[4] = 0;// oid_prod_pric
						dsRow[5] = dCost1;// dWholesalePrice
						// No unit comes from the file, so "Ea" is written here and again at index
						// 37.
						dsRow[6] = "Ea";// strMfgPreference = "" because NO PrimaryVendorNMFG
						dsRow[7] = 0;// oid_suppliers
						dsRow[8] = 0;// oidProdCateory
						// The third field goes into the catalog Sku column.
						dsRow[9] = strSupersededSku;// strCatalogSku
						dsRow[10] = "Advantage";// strPOSName
						dsRow[11] = "Advantage";// strSupplierName Dsiplay name to user while updateing.
						dsRow[12] = dCost2;  // dCost1
						dsRow[13] = dCost3;  // dCost2
						dsRow[14] = dCost4;  // dCost3
						dsRow[15] = dCost5;  // dCost4
						// Stored as 0 here. Activant and BisTrack instead store the first
						// price-level factor value.
						dsRow[16] = 0;  // Pricing Factor (saved at this level 0 , used later in clsPriceLoadSetup.cs)
						dsRow[17] = "NA";
						dsRow[18] = false;
						dsRow[19] = ""; // strManufacturer
						dsRow[20] = "";	//	strPrimaryVendorName
						dsRow[21] = "";	//strBaseUOM
						dsRow[22] = "";	//strStockingUOM
						dsRow[23] = false; //blnIsSupersededOrDiscontinued
						dsRow[24] = "";	//strManufacturerSku
						dsRow[25] = "";	//strCompetitorSku
						dsRow[26] = false;//blnIsAMatrixType
						dsRow[27] = "";	//strProductImage
						dsRow[28] = false;//blnIsDescriptionAmended
						dsRow[29] = false;//blnIsNonStockAndNonDeletable
						dsRow[30] = "";	//strNonStockOriginStore
						dsRow[31] = false;//blnIsQtyEditableOnQuote
						dsRow[32] = 0;//intExtendedSiteInventoryAvailable
						dsRow[33] = "";	//strCategoryName
						dsRow[34] = ""; //strSpecialComments
						dsRow[35] = dPrice;	//dWSLPricePerPricingUOM
						dsRow[36] = dPrice;	//dWSLPricingUOM
						dsRow[37] = "Ea";
						dsRow[38] = 0;//blnHasDynamicOptions
						dsRow[39] = true; // blnPerformPriceUpdate
						dsRow[40] = dPrice;	//dNetHost
						dsRow[41] = 1;//iPricingRatio
						dsRow[42] = 0;//dPriceA
						dsRow[43] = 0;//dPriceB
						dsRow[44] = 0;//dPriceC
						dsRow[45] = 0;//dPriceD
						dsRow[46] = 0;//dPriceE
						dsRow[47] = 0;//dPriceF
						dsRow[48] = 0;//dPriceG
						dsRow[49] = 0;//dPriceH
						dsRow[50] = 0;//dPriceI
						dsRow[51] = 0;//dPriceJ
						dsRow[52] = 0;//dMultiPriceID
						dsRow[53] = "";//ATTRIB_7
						dsRow[54] = "";//ATTRIB_8
						dsRow[55] = "";//ATTRIB_9
						dsRow[56] = "";//ATTRIB_10
						dsRow[57] = "";//ATTRIB_11
						dsRow[58] = "";//ATTRIB_12

						objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(dsRow);
					
						//Get next line of data
						strLine = aFile.ReadLine();
						strMsg = "Reading in record# " + recNo;
						panel1.Text = strMsg;
						recNo = recNo + 1;
					}
				}
			
				if(objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0) 
				{
					strMsg = FileName + " contained NO Products to Import";
					objLog = new clsLog();
					objLog.writeMessageToFile(strMsg, "C_Import:Advantage", false); 
				}
			
				if(objQuote.dsQuote.Tables["tblImportFile"].Rows.Count < recNo - 1)  
				{
					strMsg = "Warning !\n";
					strMsg += "only " + objQuote.dsQuote.Tables["tblImportFile"].Rows.Count + " of " + (recNo - 1) + " records were Imported.\n";
					objLog = new clsLog();
					objLog.writeMessageToFile(strMsg, "C_Import:Advantage", false); 
				}
				return(true);
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message , "C_Import:Advantage" , true , true);
				
				return(false);
			}
			finally
			{
				if (aFileStream != null)
					aFileStream.Close();

				if (aFile != null)
					aFile.Close();
			}
		}


		/// <summary>
		/// Reads a pipe-separated export with the same field layout as Advantage. Lines with an
		/// empty Sku, or with the description "Invalid Product Number", are skipped rather than
		/// stored.
		/// </summary>
		private bool OpenBisTrack(string FileName)
		{
			string strLine;
			string strStatusMessage = "";
			string strTemp = "";
			string[] Data;
			char[] Delimiter = new char[] {'|'};
			System.IO.FileStream aFileStream = null;
			System.IO.StreamReader aFile = null;
			System.Data.DataRow dsRow;
			int recNo;
			double dPrice;
			double dCost1;
			double dCost2;
			double dCost3;
			double dCost4;
			double dCost5;
			string strSku;
			string strDescription;
			string strSupersededSku;
			clsLog objLog;

			try
			{
				// Programming Note:
				// The Designated BisTrack File will have 26 fields
				// fields 0,1 -- SKUSKU, DESCR
				// field  4   -- class_name
				// fields 5-9 Price1-5
				// fields 11  -- WEIGHT

				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
	
				aFileStream = new System.IO.FileStream(
					FileName,
					System.IO.FileMode.Open);

				aFile = new System.IO.StreamReader(
					aFileStream,
					System.Text.Encoding.UTF8);

				recNo = 1; // Used as record txt file current record counter
				strLine = aFile.ReadLine();
				while (strLine != null)
				{
					strSku = "";
					strDescription = "";
					strSupersededSku = "";
					dPrice = 0;
					dCost1 = 0;
					dCost2 = 0;
					dCost3 = 0;
					dCost4 = 0;
					dCost5 = 0;
					
					if(strLine != null)
					{
					
						// This loop is used to step thru each (50) "Fields "
						Data = strLine.Split(Delimiter);
						for (int ii = 0; ii <= Data.GetUpperBound(0) ; ii++)
						{
							switch(ii)
							{
								case 0:	// SKU Field
									strTemp = Data[ii];
									strSku = strTemp.Trim();
									break;

								case 1:	// DESCRIPTION Field
									strTemp = Data[ii];
									strDescription = strTemp.Trim();
									break;
						
								// The text at index 4 is kept in strSupersededSku. It is written
								// to the MfgPreference columns 6 and 37, not to the catalog Sku.
								case 4:	// COST CATEGORY-code //Field
									strTemp = Data[ii];
									strSupersededSku = strTemp.Trim();
									break;
						
								case 5: // Price 1 Field
									strTemp = Data[ii];
									strTemp = objMisc.checkPriceStringForDecimal(strTemp, false);
									if (strTemp.Length == 0)
										dPrice = 0;
									else if (objMisc.testForNonNumericCharacters(strTemp , true , false))
										dPrice = 0;
									else
										dPrice = Double.Parse(strTemp);
									break;
						
								case 6: // Price 2 Field
									strTemp = Data[ii];
									strTemp = objMisc.checkPriceStringForDecimal(strTemp, false);
									if (strTemp.Length == 0)
										dCost1 = 0;
									else if (objMisc.testForNonNumericCharacters(strTemp , true , false))
										dCost1 = 0;
									else
										dCost1 = Double.Parse(strTemp);
									break;

								case 7: // Price 3 Field
									strTemp = Data[ii];
									strTemp = objMisc.checkPriceStringForDecimal(strTemp, false);
									if (strTemp.Length == 0)
										dCost2 = 0;
									else if (objMisc.testForNonNumericCharacters(strTemp , true , false))
										dCost2 = 0;
									else
										dCost2 = Double.Parse(strTemp);
									break;
						
								case 8: // Price 4 Field
									strTemp = Data[ii];
									strTemp = objMisc.checkPriceStringForDecimal(strTemp, false);
									if (strTemp.Length == 0)
										dCost3 = 0;
									else if (objMisc.testForNonNumericCharacters(strTemp , true , false))
										dCost3 = 0;
									else
										dCost3 = Double.Parse(strTemp);
									break;
						
								case 9: // Price 5 Field
									strTemp = Data[ii];
									strTemp = objMisc.checkPriceStringForDecimal(strTemp, false);
									if (strTemp.Length == 0)
										dCost4 = 0;
									else if (objMisc.testForNonNumericCharacters(strTemp , true , false))
										dCost4 = 0;
									else
										dCost4 = Double.Parse(strTemp);
									break;
						
								case 10: // Price 6 Field
									strTemp = Data[ii];
									strTemp = objMisc.checkPriceStringForDecimal(strTemp, false);
									if (strTemp.Length == 0)
										dCost5 = 0;
									else if (objMisc.testForNonNumericCharacters(strTemp , true , false))
										dCost5 = 0;
									else
										dCost5 = Double.Parse(strTemp);
									break;
						
								default:
									break;
							}
						}

						// This filter is what makes the rows-versus-lines warning below possible.
						// Each skipped line leaves Rows.Count one short of recNo - 1.
						if (strSku.Length > 0 && strDescription != "Invalid Product Number")
						{
							// Now populate the Record to the Data Table
							dsRow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
							dsRow[0] = strSku;
							dsRow[1] = strDescription;
							dsRow[2] = dPrice;// dPrice 
							dsRow[3] = 0;// oid_prod_punt
							dsRow[4] = 0;// oid_prod_pric
							dsRow[5] = dCost1;// dWholesalePrice = dCost1
							dsRow[6] = strSupersededSku;// strMfgPreference use Field from the Import "COST CATEGORY-code" (strSupersededSku)
							dsRow[7] = 0;// oid_suppliers
							dsRow[8] = 0;// oidProdCateory
							dsRow[9] = "";// strCatalogSku
							dsRow[10] = "BisTrack";// strPOSName
							dsRow[11] = "BisTrack";// strSupplierName Dsiplay name to user while updateing.
							dsRow[12] = dCost2;  // dCost1 // use above Price3 for dCost1
							dsRow[13] = dCost3;  // dCost2 // use above Price4 for dCost2
							dsRow[14] = dCost4;  // dCost3 // use above Price5 for dCost3
							dsRow[15] = dCost5;  // dCost4 // use above Price6 for dCost4
							// Same lookup as Activant. It throws when tblPriceLevelFactorValues is
							// empty, failing the whole import.
							dsRow[16] = objQuote.objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[0][1].ToString(); // Pricing Factor (saved at this level , used later in clsPriceLoadSetup.cs)
							dsRow[17] = "NA";
							dsRow[18] = false;
							dsRow[19] = ""; // strManufacturer
							dsRow[20] = "";	//	strPrimaryVendorName
							dsRow[21] = "";	//strBaseUOM
							dsRow[22] = "";	//strStockingUOM
							dsRow[23] = false; //blnIsSupersededOrDiscontinued
							dsRow[24] = "";	//strManufacturerSku
							dsRow[25] = "";	//strCompetitorSku
							dsRow[26] = false;//blnIsAMatrixType
							dsRow[27] = "";	//strProductImage
							dsRow[28] = false;//blnIsDescriptionAmended
							dsRow[29] = false;//blnIsNonStockAndNonDeletable
							dsRow[30] = "";	//strNonStockOriginStore
							dsRow[31] = false;//blnIsQtyEditableOnQuote
							dsRow[32] = 0;//intExtendedSiteInventoryAvailable
							dsRow[33] = "";	//strCategoryName
							dsRow[34] = ""; //strSpecialComments
							dsRow[35] = dPrice;	//dWSLPricePerPricingUOM
							dsRow[36] = dPrice;	//dWSLPricingUOM
							dsRow[37] = strSupersededSku;
							dsRow[38] = 0;//blnHasDynamicOptions
							dsRow[39] = true; // blnPerformPriceUpdate
							dsRow[40] = dPrice;	//dNetHost
							dsRow[41] = 1;//iPricingRatio
							dsRow[42] = 0;//dPriceA
							dsRow[43] = 0;//dPriceB
							dsRow[44] = 0;//dPriceC
							dsRow[45] = 0;//dPriceD
							dsRow[46] = 0;//dPriceE
							dsRow[47] = 0;//dPriceF
							dsRow[48] = 0;//dPriceG
							dsRow[49] = 0;//dPriceH
							dsRow[50] = 0;//dPriceI
							dsRow[51] = 0;//dPriceJ
							dsRow[52] = 0;//dMultiPriceID
							dsRow[53] = "";//ATTRIB_7
							dsRow[54] = "";//ATTRIB_8
							dsRow[55] = "";//ATTRIB_9
							dsRow[56] = "";//ATTRIB_10
							dsRow[57] = "";//ATTRIB_11
							dsRow[58] = "";//ATTRIB_12

							objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(dsRow);
						}
						else
						{
							strStatusMessage = strStatusMessage + "\nRecord# " + recNo + " NOT Imported (Sku: " + strSku + ", Description: " + strDescription + ")";
						}
					
						//Get next line of data
						strLine = aFile.ReadLine();
						// Still counted for skipped lines, so record numbers match line numbers in
						// the file.
						strMsg = "Reading in record# " + recNo;
						panel1.Text = strMsg;
						recNo = recNo + 1;
					}
				}
			
				if(objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0) 
				{
					strMsg = FileName + " contained NO Products to Import";
					objLog = new clsLog();
					objLog.writeMessageToFile(strMsg, "C_Import:BisTrack", false); 
				}
			
				// Example: a file with 100 lines where 3 are invalid logs "only 97 of 100".
				if(objQuote.dsQuote.Tables["tblImportFile"].Rows.Count < recNo - 1)  
				{
					strMsg = "Warning !\n";
					strMsg += "only " + objQuote.dsQuote.Tables["tblImportFile"].Rows.Count + " of " + (recNo - 1) + " records were Imported.\n";
					objLog = new clsLog();
					objLog.writeMessageToFile(strMsg, "C_Import:BisTrack", false); 
				}
				return(true);
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message , "C_Import:BisTrack" , true , true);
				
				return(false);
			}
			finally
			{
				if (aFileStream != null)
					aFileStream.Close();

				if (aFile != null)
					aFile.Close();
			}
		}

		/// <summary>
		/// Reads a tilde-separated export with fields Catalog Sku, Sku, Description, MfgPreference,
		/// Price, Cost1, Cost2 and Cost3. Lines with an empty Sku are skipped.
		/// </summary>
		private bool OpenCSD(string FileName)
		{
			string strLine;
			string strStatusMessage = "";
			string[] Data;
			char[] Delimiter = new char[] {'~'};
			System.IO.FileStream aFileStream = null;
			System.IO.StreamReader aFile = null;
			System.Data.DataRow dsRow;
			int recNo;
			string strMfgPreference;
			string strSku;
			string strDescription;
			string strCatalogSku;
			double dblPrice;
			double dblCost1;
			double dblCost2;
			double dblCost3;

			clsLog objLog;

			try
			{
				// Programming Notes:
				// NOTE THIS HAS ONLY BEEN TESTED W/ POSNAME - (CSD(ProComm))

				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();

				aFileStream = new System.IO.FileStream(
					FileName,
					System.IO.FileMode.Open);

				aFile = new System.IO.StreamReader(
					aFileStream,
					System.Text.Encoding.UTF8);

				recNo = 1; // Used as record txt file current record counter
				strLine = aFile.ReadLine();
				while (strLine != null)
				{
					// Reset per line, so a short line cannot reuse values from the line before.
					strMfgPreference = "";
					strSku = "";
					strDescription = "";
					strCatalogSku = "";
					dblPrice = 0;
					dblCost1 = 0;
					dblCost2 = 0;
					dblCost3 = 0;

					if(strLine != null)
					{
						// This loop is used to step thru each field
						Data = strLine.Split(Delimiter);
						// Fields past index 7 are ignored. Missing ones keep their defaults.
						for (int ii = 0; ii <= Data.GetUpperBound(0) ; ii++)
						{
							switch(ii)
							{
								case 0:	// Catalog Sku Field
									strStatusMessage = Data[ii];
									strCatalogSku = strStatusMessage.Trim();
									break;

								case 1:	// SKU Field
									strStatusMessage = Data[ii];
									strSku = strStatusMessage.Trim();
									break;
						
								case 2:	// Description Field
									strStatusMessage = Data[ii];
									strDescription = strStatusMessage.Trim();
									break;
						
								case 3:	// MfgPreference Field
									strStatusMessage = Data[ii];
									strMfgPreference = strStatusMessage.Trim();
									break;

								case 4:	// Price Field
									strStatusMessage = Data[ii];
									strStatusMessage = objMisc.checkPriceStringForDecimal(strStatusMessage, false);
									if (strStatusMessage.Length == 0)
										dblPrice = 0;
									else if (objMisc.testForNonNumericCharacters(strStatusMessage , true , false))
										dblPrice = 0;
									else
										dblPrice = Double.Parse(strStatusMessage);
									break;

								case 5:	// Cost1 Field
									strStatusMessage = Data[ii];
									strStatusMessage = objMisc.checkPriceStringForDecimal(strStatusMessage, false);
									if (strStatusMessage.Length == 0)
										dblCost1 = 0;
									else if (objMisc.testForNonNumericCharacters(strStatusMessage , true , false))
										dblCost1 = 0;
									else
										dblCost1 = Double.Parse(strStatusMessage);
									break;

								case 6:	// Cost2 Field
									strStatusMessage = Data[ii];
									strStatusMessage = objMisc.checkPriceStringForDecimal(strStatusMessage, false);
									if (strStatusMessage.Length == 0)
										dblCost2 = 0;
									else if (objMisc.testForNonNumericCharacters(strStatusMessage , true , false))
										dblCost2 = 0;
									else
										dblCost2 = Double.Parse(strStatusMessage);
									break;

								case 7:	// Cost3 Field
									strStatusMessage = Data[ii];
									strStatusMessage = objMisc.checkPriceStringForDecimal(strStatusMessage, false);
									if (strStatusMessage.Length == 0)
										dblCost3 = 0;
									else if (objMisc.testForNonNumericCharacters(strStatusMessage , true , false))
										dblCost3 = 0;
									else
										dblCost3 = Double.Parse(strStatusMessage);
									break;

								default:
									break;
							}

						}

						// Fix tblImportFile Table Columns and Data
						if (strSku.Length > 0)
						{
							dsRow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();

							dsRow[0] = strSku;
							dsRow[1] = strDescription;
							// This format maps amounts differently from the others. The file's
							// Cost3 becomes dPrice and the two WSL columns. The file's Price
							// becomes the wholesale price and dNetHost.
							dsRow[2] = dblCost3;        // dPrice (set from Cost3)
							dsRow[3] = 0;				// oid_prod_punt
							dsRow[4] = 0;               // oid_prod_pric
							dsRow[5] = dblPrice;        // dWholesalePrice (set from the Price value above)
							dsRow[6] = strMfgPreference; // strMfgPreference
							dsRow[7] = 0;               // oid_suppliers
							dsRow[8] = 0;               // oidProdCateory
							dsRow[9] = strCatalogSku;	    // strCatalogSku
							dsRow[10] = "CSD(ProComm)"; // strPOSName
							dsRow[11] = "CSD(ProComm)"; // strSupplierName  Display name to user while updateing.
							// dCost1 and dCost2 are always 0 here. The file's Cost1 and Cost2 move
							// to dCost3 and dCost4.
							dsRow[12] = 0; // dCost1
							dsRow[13] = 0; // dCost2
							dsRow[14] = dblCost1; // dCost3 // use above Cost1 for dCost3
							dsRow[15] = dblCost2; // dCost4 // use above Cost2 for dCost4
							dsRow[16] = 0;				// Pricing Factor (saved at this level 0 , used later in clsPriceLoadSetup.cs)
							// Written as an empty string, where the other formats write "NA".
							dsRow[17] = "";
							dsRow[18] = false;	
							dsRow[19] = "";				      // strManufacturer
							dsRow[20] = "";						// strPrimaryVendorName
							dsRow[21] = "";						// strBaseUOM
							dsRow[22] = "";						// strStockingUOM
							dsRow[23] = false;					//blnIsSupersededOrDiscontinued
							dsRow[24] = "";						//strManufacturerSku
							dsRow[25] = "";						//strCompetitorSku
							dsRow[26] = false;					//blnIsAMatrixType
							dsRow[27] = "";						//strProductImage
							dsRow[28] = false;					//blnIsDescriptionAmended
							dsRow[29] = false;					//blnIsNonStockAndNonDeletable
							dsRow[30] = "";						//strNonStockOriginStore
							dsRow[31] = false;					//blnIsQtyEditableOnQuote
							dsRow[32] = 0;						//intExtendedSiteInventoryAvailable
							dsRow[33] = "";						//strCategoryName
							dsRow[34] = "";						//strSpecialComments
							dsRow[35] = dblCost3;	            //dWSLPricePerPricingUOM = value as above (See dPrice).
							dsRow[36] = dblCost3;	            //dWSLPricingUOM = value as above (See dPrice).
							dsRow[37] = strMfgPreference;
							dsRow[38] = 0;						//blnHasDynamicOptions
							dsRow[39] = true;					// blnPerformPriceUpdate
							dsRow[40] = dblPrice;	            //dNetHost = value as above (See dWholesalePrice).
							dsRow[41] = 1;						//iPricingRatio
							dsRow[42] = 0;						//dPriceA
							dsRow[43] = 0;						//dPriceB
							dsRow[44] = 0;						//dPriceC
							dsRow[45] = 0;						//dPriceD
							dsRow[46] = 0;						//dPriceE
							dsRow[47] = 0;						//dPriceF
							dsRow[48] = 0;						//dPriceG
							dsRow[49] = 0;						//dPriceH
							dsRow[50] = 0;						//dPriceI
							dsRow[51] = 0;						//dPriceJ
							dsRow[52] = 0;						//dMultiPriceID
							dsRow[53] = "";						//ATTRIB_7
							dsRow[54] = "";						//ATTRIB_8
							dsRow[55] = "";						//ATTRIB_9
							dsRow[56] = "";						//ATTRIB_10
							dsRow[57] = "";						//ATTRIB_11
							dsRow[58] = "";						//ATTRIB_12

							objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(dsRow);
						}

						//Get next line of data
						strLine = aFile.ReadLine();
						strMsg = "Reading in record# " + recNo;
						panel1.Text = strMsg;
						recNo = recNo + 1;
					}
				}
			
				if(objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0) 
				{
					strMsg = FileName + " contained NO Products to Import";
					objLog = new clsLog();
					objLog.writeMessageToFile(strMsg, "C_Import:CSD", false); 
				}
			
				// Counts lines dropped for an empty Sku against all lines read.
				if(objQuote.dsQuote.Tables["tblImportFile"].Rows.Count < recNo - 1)  
				{
					strMsg = "Warning !\n";
					strMsg += "only " + objQuote.dsQuote.Tables["tblImportFile"].Rows.Count + " of " + (recNo - 1) + " records were Imported.\n";
					objLog = new clsLog();
					objLog.writeMessageToFile(strMsg, "C_Import:CSD", false); 
				}

				return(true);
			}
			catch (Exception e)
			{
				// Any failure, including a missing file from FileMode.Open, is shown under the
				// "C_Import:CSD" title and reported as false.
				objMisc.displayMessage(e.Message , "C_Import:CSD" , true , true);
				
				return(false);
			}
			finally
			{
				if (aFileStream != null)
					aFileStream.Close();

				if (aFile != null)
					aFile.Close();
			}
		}
	}
}
