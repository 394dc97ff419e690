/*
 * Reads a Milgard sales-order XML file into the quote's header fields and tblImportFile rows. It
 * also holds the parsers that turn 2020 cabinet part XML fragments into door rows, a summed area
 * or a toe-kick dimension, and the parser that joins Kolbe limitation messages into one string.
 * Each reader loads the XML, selects nodes with XPath and walks each node with an XmlNodeReader.
 * Values from start elements are held in locals until a closing element triggers a row or a
 * calculation. The 2020 parsers share the objData tables tbl2020CabinetsDoors and tbl2020Charges
 * and the class field strExpr. Caught errors are shown through objMisc.displayMessage and become a
 * false, zero or empty result.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace Zenvono.QG
{
	partial class clsImport
	{	
		private bool OpenMilgard2019(string FileName)
		{
			bool blnReturn;
			string strPartNumber, strDescription, strUom, strLocation;
			double dblQuantity, dblMargin, dblMarkup, dblTransactionCost, dblTransactionPrice;			
			System.Xml.XmlDocument xmldoc ;
			System.Xml.XmlNodeList nodes;
			System.Xml.XmlNodeReader nodereader;
			string strElement, strN, strZipCode, strSubElement, strValue, strComments, strName;
			DataRow row;

			try
			{
				dblQuantity = 0;
				dblTransactionCost = 0;
				dblTransactionPrice = 0;

				strPartNumber = "";
				strDescription = "";
				strUom = "";
				strLocation = "";
				strValue = "";
				strComments = "";
				strName = "";
 
 				// The table is cleared first and nothing is rolled back, so a failed import leaves
 				// the project header record plus any rows added before the exception.
 				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();

                AddCommentRecord_ProjectHeader("Milgard Window");
                xmldoc = new System.Xml.XmlDocument();
				xmldoc.Load(FileName);
				// Unlike the Kolbe reader, these header fields have no first-only flags. The
				// reader walks every descendant of each SalesOrder, so the last matching element
				// read wins, including a same-named element nested deeper. Note that OrderType
				// feeds Quote_ID.
				nodes = xmldoc.SelectNodes("//SalesOrder");  // SalesOrder
				foreach (System.Xml.XmlNode n1 in nodes)
				{				
					//now create XmlNodereader for each node;
					nodereader = new System.Xml.XmlNodeReader(n1);
					while ( nodereader.Read() )
					{
						if ( nodereader.NodeType == System.Xml.XmlNodeType.Element )
						{ 
							switch ( nodereader.Name ) 
							{
								case "OrderNumber":							
									objQuote.QuoteOrderNum =  nodereader.ReadString(); 
									break;								
								case "OrderName":													
									objQuote.Quote_Name = nodereader.ReadString();
									break;
								case "OrderType":													
									objQuote.Quote_ID = nodereader.ReadString();
									break;
								case "CreatedByDate":
									objQuote.QuoteCreationDate = nodereader.ReadString();
									break;
								case "ModifiedDate":
									objQuote.QuoteModificationDate = nodereader.ReadString();
									break;
								case "PONumber":
									objQuote.QuotePO = nodereader.ReadString();									
									break;
							} 
						}
					} 
				}

				// AddressTypeId picks the target for the fields that follow it: "1" fills the
				// ship-to fields and "6" fills the sold-to fields, while any other ID is ignored.
				// The ID is tested as each field is read, so fields that come before AddressTypeId
				// within an address are dropped.
				nodes = xmldoc.SelectNodes("//SalesOrder//SalesOrderAddresses//SalesOrderAddress");  
				// SalesOrderAddresses
				// SalesOrderAddress
				foreach (System.Xml.XmlNode n1 in nodes)
				{
					// Resetting the type for each address stops an address with no AddressTypeId
					// from inheriting the previous address's target.
					strZipCode = "";
					strSubElement ="";
					//now create XmlNodereader for each node;
					nodereader = new System.Xml.XmlNodeReader(n1);
					while ( nodereader.Read() )
					{
						if ( nodereader.NodeType == System.Xml.XmlNodeType.Element )
						{
							switch ( nodereader.Name ) 
							{
								case "AddressTypeId":																
									strSubElement =  nodereader.ReadString();
									break;
								case "Name":
									if (strSubElement == "1")
									{
										objQuote.QuoteShipToCompanyName  = nodereader.ReadString();
									}
									if (strSubElement == "6")
									{
										objQuote.QuoteSoldToCompanyName  = nodereader.ReadString();
									}	
									break;						
								case "Address1":
									if (strSubElement == "1")
									{
										objQuote.QuoteShipToAddress  = nodereader.ReadString();
									}
									if (strSubElement == "6")
									{
										objQuote.QuoteSoldToAddress  = nodereader.ReadString();
									}	
									break;
								// Address2 and Address3 are appended with a space to what Address1
								// set, so "12 Main St" and "Suite 4" give "12 Main St Suite 4".
								// Empty lines add nothing. Address1 replaces the whole value, so
								// it has to come before these lines.
								case "Address2":	
									if (strSubElement == "1")
									{
										strZipCode = nodereader.ReadString();
										if (!string.IsNullOrEmpty(strZipCode))
										{
											objQuote.QuoteShipToAddress = objQuote.QuoteShipToAddress + " " +  strZipCode;
										}
									}
									if (strSubElement == "6")
									{
										strZipCode = nodereader.ReadString();
										if (!string.IsNullOrEmpty(strZipCode))
										{
											objQuote.QuoteSoldToAddress = objQuote.QuoteSoldToAddress + " " +  strZipCode;
										}
									}
									break;		
								case "Address3":	
									if (strSubElement == "1")
									{
										strZipCode = nodereader.ReadString();
										if (!string.IsNullOrEmpty(strZipCode))
										{
											objQuote.QuoteShipToAddress = objQuote.QuoteShipToAddress + " " +  strZipCode;
										}
									}
									if (strSubElement == "6")
									{
										strZipCode = nodereader.ReadString();
										if (!string.IsNullOrEmpty(strZipCode))
										{
											objQuote.QuoteSoldToAddress = objQuote.QuoteSoldToAddress + " " +  strZipCode;
										}
									}
									break;	
								case "City":	
									if (strSubElement == "1")
									{
										objQuote.QuoteShipToCity  = nodereader.ReadString();
									}
									if (strSubElement == "6")
									{
										objQuote.QuoteSoldToCity  = nodereader.ReadString();
									}									
									break;
	 							case "State":	
									if (strSubElement == "1")
									{
										objQuote.QuoteShipToState  = nodereader.ReadString();
									}
									if (strSubElement == "6")
									{
										objQuote.QuoteSoldToState  = nodereader.ReadString();
									}		
									break;
								case "Zip":
									if (strSubElement == "1")
									{
										objQuote.QuoteShipToZip  = nodereader.ReadString();
									}
									if (strSubElement == "6")
									{
										objQuote.QuoteSoldToZip  = nodereader.ReadString();
									}								
									break;
								case "Country":
									if (strSubElement == "1")
									{
										objQuote.QuoteShipToCountry  = nodereader.ReadString();
									}
									if (strSubElement == "6")
									{
										objQuote.QuoteSoldToCountry  = nodereader.ReadString();
									}	
									break;	
								case "Fax":
									if (strSubElement == "1")
									{
										objQuote.QuoteShipToFax  = nodereader.ReadString();
									}
									if (strSubElement == "6")
									{
										objQuote.QuoteSoldToFax   = nodereader.ReadString();
									}	
									break;		
								case "Email":
									if (strSubElement == "1")
									{
										objQuote.QuoteShipToEmail  = nodereader.ReadString();
									}
									if (strSubElement == "6")
									{
										objQuote.QuoteSoldToEmail   = nodereader.ReadString();
									}	
									break;																																																								
							} 
						}
					} 
				}

				// Each SalesRep's RepName overwrites the estimator name, so the last one in the
				// file is kept.
				nodes = xmldoc.SelectNodes("//SalesRep");  
				foreach (System.Xml.XmlNode n1 in nodes)
				{	
					//now create XmlNodereader for each node;
					nodereader = new System.Xml.XmlNodeReader(n1);
					while ( nodereader.Read() )
					{
						if ( nodereader.NodeType == System.Xml.XmlNodeType.Element )
						{ 
							switch ( nodereader.Name ) 
							{
								case "RepName":
									objQuote.QuoteEstimatorName = nodereader.ReadString();							
									break;
							} 
						}
					} 
				}

				// SalesOrderLine
						
				nodes = xmldoc.SelectNodes("//SalesOrderLines//SalesOrderLine");  
				// The line values are not reset per SalesOrderLine; only strN is. A line with no
				// LongDescription attribute therefore passes its values on to the next line that
				// has one.
				foreach (System.Xml.XmlNode n1 in nodes)
				{	
					strN = "";
					//now create XmlNodereader for each node;
					nodereader = new System.Xml.XmlNodeReader(n1);
					while ( nodereader.Read() )
					{
						if ( nodereader.NodeType == System.Xml.XmlNodeType.Element )
						{ 
							strElement = nodereader.Name;
                            switch (strElement)
                            {
                                case "Comments":
                                    strComments = nodereader.ReadString();
                                    break;
                                case "Cost":
                                    strN = nodereader.ReadString();
                                    dblTransactionCost =System.Convert.ToDouble(strN);
                                    break;
                                case "Description":
                                    strDescription = nodereader.ReadString();
                                    break;
                                case "Location":
                                    strLocation = nodereader.ReadString();
                                    break;
                                case "PartNumber":
                                    strPartNumber = nodereader.ReadString();
                                    break;
                                case "Quantity":
                                    strN = nodereader.ReadString();
                                    dblQuantity = System.Convert.ToDouble(strN); ;
                                    break;
                                case "UoM":
                                    strUom = nodereader.ReadString();
                                    break;
                                case "UnitPrice":
                                    strN = nodereader.ReadString();
                                    dblTransactionPrice = System.Convert.ToDouble(strN);
                                    break;
                                // The Name and Value elements work as a pair. A Value is kept only
                                // when the Name read before it was LongDescription, so the order
                                // of the elements matters.
                                case "Name":
                                    strName = nodereader.ReadString();
                                    break;
                                case "Value":
                                    if (strName == "LongDescription")
                                    {
                                        strValue = nodereader.ReadString();
                                    }
                                    break;
                            }
						}
						
						// This is a separate if from the Element test, so it is checked on every
						// node the reader stops at, even in a pass where the Element branch ran.
						if ( nodereader.NodeType == System.Xml.XmlNodeType.EndElement )
						{
							strElement = nodereader.Name;
							// A row is emitted when a ConfigurationAttribute closes after its Name
							// was LongDescription. Each such attribute yields one row, and
							// elements that come after it in the same line go into the next row.
							if ((strElement == "ConfigurationAttribute") && (strName == "LongDescription"))				
							{							
								// These "NA" defaults matter only for the first row. After each
								// row the reset below already sets both fields to "NA".
								if (string.IsNullOrEmpty(strLocation))
								{
									strLocation = "NA";
								}

								if (string.IsNullOrEmpty(strDescription))
								{
									strDescription = "NA";
								}
																
								// Margin and markup compare the line's Cost with its UnitPrice and
								// go into columns 3 and 4 beside them.
								dblMargin = objQuote.calculateMargin(dblTransactionCost, dblTransactionPrice);
								dblMarkup = objQuote.calculateMarkup(dblTransactionCost, dblTransactionPrice);							
																
								row = objQuote.dsQuote.Tables["tblImportFile"].NewRow();						
								row[0] = strPartNumber; // PartNumber											
								// Column 1 takes the LongDescription value, while the Description
								// element goes to column 30.
								row[1] = strValue;  // description		
								row[2] = dblTransactionCost;  // cost
								row[3] = dblMargin;  // margin
								row[4] = dblMarkup; 
								row[5] = dblTransactionPrice; // price
								row[6] = strUom; 
								row[7] = dblQuantity;
								// The extended amount is the unit price times the quantity, for
								// example 125.5 × 2 = 251.
								row[8] = (dblTransactionPrice * dblQuantity);
								row[9] = "NA"; // identifier
								row[10] =  "Milgard";
								row[11] = "";
								row[12] = 0;  // height
								row[13] = 0; // depth
								row[14] = 0;  // width
								row[15] = 0; // finished end
								row[16] = 1;  // quantity sets	
								row[17] = strLocation; // identifier	
								row[18] = false;  // Assembled		
								row[19] = strComments;   // Additional Description
								row[20] = "";   // sku
								row[21] = "";   // id_type_item_generic
								row[22] = "";   // id_group
								row[23] = false;   // finished end yn
								row[24] = "";   // upcharge type
								row[25] = "";   // ck outsourced
								row[26] = false;   // ck freight
								row[27] = "";   // attributes
								row[28] = objQuote.objData.OptionApplyTax1RateYN;   // ApplyTax1RateYN	
								row[29] = objQuote.objData.OptionApplyTax2RateYN;   // ApplyTax2RateYN	
								row[30] = strDescription;   // DescriptionOverride
								row[31] = objQuote.objData.OptionApplyTax3RateYN;   // ApplyTax3RateYN
								row[32] = 0; 
								row[33] = "";   // recalculation data	
								row[34] = "";
								row[35] = dblTransactionCost;
								row[36] = dblTransactionCost;   
								row[37] = strUom;
								row[38] = dblQuantity;
								row[39] = true;
								row[40] = dblTransactionCost;
								row[41] = 1;   // status
								row[42] = 0;
								row[43] = 0;
								row[44] = 0;
								row[45] = 0;
								row[46] = 0;
								row[47] = 0; 
								row[48] = 0;
								row[49] = 0;
								row[50] = 0;
								row[51] = 0;
								row[52] = 0; // length feature
								row[53] = ""; // attribute string
								row[54] = "";  // MTOELementYN
								row[55] = ""; // record type
								row[56] = ""; // Part Details 
								row[57] = ""; // CK YN: 					
								row[58] = "";
								objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(row);

								// strUom resets to "EA" but starts as "". A line with no UoM
								// element imports "" if it is the first row and "EA" after that.
								// Clearing strName stops the same attribute from triggering again.
								dblQuantity = 0;
								dblTransactionCost = 0;
								dblTransactionPrice = 0;
								strPartNumber = "";
								strValue = "";
								strUom = "EA";
								strComments = "";
								strLocation = "NA";
								strDescription = "NA";
								strName = "";
								
							} // end of len ="LongDescription"
						}
					}
				}
								
				// An empty result is shown to the user, but the method still returns true.
				if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
				{
					strMsg = FileName + " contained NO records to Import";
					objMisc.displayMessage(strMsg, "C_Import:Milgard", false, true);
				}
							
				blnReturn =  true;
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_Import:Migard", true, true);
				blnReturn = false;
			}		
			return blnReturn;
		}


		// ====================================
		// Import XML - 2020cabinets v. 10.16.1  
		// ====================================
		private void ParseData_2020Cabinets(string strData, int iCabinetID, string strCabinetSku, string strUsage, string strFeatureSetID)
		{
			// Adds one tbl2020CabinetsDoors row for each Part whose description is Base Door, Tall
			// Door, Wall Door or Drawer Front, in any case. Each row is tagged with iCabinetID and
			// strFeatureSetID. LENGTH is the door height and WIDTH its width, and each is split
			// into a whole number and a fraction denominator. Nothing is returned. Errors are
			// shown, and rows added before an error stay in the table.
			int iDimensionNum = 0;
			int iDimensionDenom = 0;
			// The door height and width fields are not reset per Part. A qualifying Part with an
			// empty LENGTH or WIDTH reuses the previous qualifying Part's value.
			int iDoorHt_Num = 0;
			int iDoorHt_Denom = 0;
			int iDoorWidth_Num = 0;
			int iDoorWidth_Denom = 0;
			string strSkuProductType="";
			string strSkuProductLevel="";
			string strDescription="";
			string strDoorType="Door";
			string strLinkCode="";
			string strDoorHeight="";
			string strDoorWidth="";
			string strWork="";
			string strWork2="";

			try 
			{
				// Null or empty input adds no rows and shows no message.
				if (string.IsNullOrEmpty(strData))
				{
					return;
				}

				strData = strData.Trim();
				
				DataRow row;
				System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument() ;
				// The fragment must be one well-formed XML document. Otherwise Load throws and the
				// catch shows the message.
				xmldoc.Load(new StringReader(strData));  //Load From File			
			
				// The XPath match is case-sensitive, so only elements named exactly "Part" are
				// selected. The switches below compare upper-cased names, so child elements match
				// in any case.
				System.Xml.XmlNodeList nodes = xmldoc.SelectNodes("//Part");

				foreach(System.Xml.XmlNode n1 in nodes)
				{				
					//now create XmlNodereader for each node;
					System.Xml.XmlNodeReader nodereader = new System.Xml.XmlNodeReader(n1);
					while ( nodereader.Read() )
					{
						if ( nodereader.NodeType == System.Xml.XmlNodeType.Element )
						{ 
							switch ( nodereader.Name.ToUpper() ) 
							{
								// Opening a Part clears its per-part strings so that values from
								// the previous Part don't leak into it.
								case "PART":
									strDescription = "";
									strLinkCode = "";
									strDoorHeight = "";
									strDoorWidth = "";
									break;
								case "LINKCODE":
									strLinkCode =  nodereader.ReadString(); 
									break;
								case "DESCRIPTION":
									strDescription =  nodereader.ReadString();
									break;
								case "LENGTH":
									strDoorHeight = nodereader.ReadString();
									break;
								case "WIDTH":
									strDoorWidth = nodereader.ReadString();
									break;
							} 
						}

						// Work is done when the Part closes, once all of its children have been
						// read.
						if ( nodereader.NodeType == System.Xml.XmlNodeType.EndElement )
						{
							switch ( nodereader.Name.ToUpper() ) 
							{
								case "PART":
									if ((strDescription.ToUpper() == "BASE DOOR") || (strDescription.ToUpper() == "TALL DOOR") || (strDescription.ToUpper() == "WALL DOOR")  || (strDescription.ToUpper() == "DRAWER FRONT"))
									{
										iDimensionNum=0;
										iDimensionDenom=0;

										if (!string.IsNullOrEmpty(strDoorHeight))
										{
											// "24 1/8" gives whole part 24 and the denominator
											// from GetFractionDenominatorValue("1/8"). "24" gives
											// 24 and 0. A value with a slash but no space, such as
											// "1/8", leaves both at 0.
											if (strDoorHeight.Contains("/"))
											{
												strWork = "";
												strWork2 = "";
														
												int iPosOfTheSpace = strDoorHeight.IndexOf(" ");

												if (iPosOfTheSpace>-1)
												{  // 24.1234 eg 24 1/8
													strWork2 = strDoorHeight.Substring(0 , iPosOfTheSpace);
													strWork2.Trim();  // 23

													// The whole part is parsed only when the
													// testForNonNumericCharacters check returns false.
													// Otherwise it stays 0 while the denominator is
													// still read.
													if (!objMisc.testForNonNumericCharacters(strWork2, true, false))
													{
														iDimensionNum  = int.Parse(strWork2);
													}

													strWork = strDoorHeight.Substring(iPosOfTheSpace+1);
													strWork.Trim();  // 1/8
													iDimensionDenom =  GetFractionDenominatorValue(strWork);
												}	
											}
											else
											{
												if (!objMisc.testForNonNumericCharacters(strDoorHeight, true, false))
												{
													iDimensionNum  = int.Parse(strDoorHeight);
												}
											}

											iDoorHt_Num = iDimensionNum;
											iDoorHt_Denom = iDimensionDenom;
										}

										// The width is split in the same way, starting again from
										// zeros.
										if (!string.IsNullOrEmpty(strDoorWidth))
										{
											iDimensionNum=0;
											iDimensionDenom=0;

											if (strDoorWidth.Contains("/"))
											{
												strWork = "";
												strWork2 = "";
														
												int iPosOfTheSpace = strDoorWidth.IndexOf(" ");

												if (iPosOfTheSpace>-1)
												{  // 24.1234 eg 24 1/8
													strWork2 = strDoorWidth.Substring(0 , iPosOfTheSpace);
													strWork2.Trim();  // 23

													if (!objMisc.testForNonNumericCharacters(strWork2, true, false))
													{
														iDimensionNum  = int.Parse(strWork2);
													}

													strWork = strDoorWidth.Substring(iPosOfTheSpace+1);
													strWork.Trim();  // 1/8
													iDimensionDenom =  GetFractionDenominatorValue(strWork);
												}	
											}
											else
											{
												if (!objMisc.testForNonNumericCharacters(strDoorWidth, true, false))
												{
													iDimensionNum  = int.Parse(strDoorWidth);
												}
											}

											iDoorWidth_Num = iDimensionNum;
											iDoorWidth_Denom = iDimensionDenom;
										}

										// The door type feeds columns 3 and 4. For example,
										// strUsage "Base" with a drawer front gives "Base Drawer".
										if (strDescription.ToUpper() == "DRAWER FRONT")
										{
											strDoorType = "Drawer";
										}
										else
										{
											strDoorType = "Door";
										}

										row = objData.Tables["tbl2020CabinetsDoors"].NewRow();									
										
										row[0] = iCabinetID;  
										row[1] = strLinkCode;  // strLinkCode
										row[2] = strDescription; 																	
										row[3] = strDoorType; 	
										row[4] = strUsage + ' '  + strDoorType;  // strUsage            
										row[5] = 1;
										row[6] = strSkuProductLevel;
										row[7] = strSkuProductType;
										row[8] = "";  // SkuCategory
										row[9] = 0;
										row[10] = 0;
										row[11] = iDoorHt_Num;
										row[12] = iDoorHt_Denom;
										row[13] = iDoorWidth_Num;
										row[14] = iDoorWidth_Denom;
										row[15] = strFeatureSetID;
										
										objData.Tables["tbl2020CabinetsDoors"].Rows.Add(row);
									}	
									break;
							} 
						}
					} 
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message , "C_Import:PD 2020C", true, true);
			}
		}

		// ========================================
		//   Import XML - 2020dimensions v. 10.8.1
		// ========================================
		private double ParseData_2020Dimensions(string strData, string strDescription, string strUpChargeType)
		{
			// Returns the sum of length × width over Parts whose description names a
			// tbl2020Charges row. strUpChargeType filters the match: empty accepts any matching
			// name, "DOORS" needs DoorYN, "DRAWER" needs DrawerYN, and any other value counts
			// nothing and gives 0. strDescription is used only for the Case Base Side rule.
			bool blnCaseBaseSide = false;
			double dblDimensionSquareMeters =  0;
			double dblStartingHeight=0;
			double dblStartingWidth=0;
			double dblConvertedToFraction = 0;
			string strWork = "";
			string strWork2 = "";
			string  strDimensionA = "";
			string  strDimensionB = "";
			string strAttributeName = "";		

			try 
			{
				// Empty input returns an area of 0 without showing a message.
				if (string.IsNullOrEmpty(strData))
				{
					return 0;
				}

				strData = strData.Trim();
				
				DataRow[] rows;		

				System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument() ;
				xmldoc.Load(new StringReader(strData));  //Load From File			
			
				System.Xml.XmlNodeList nodes = xmldoc.SelectNodes("//Part");

				foreach(System.Xml.XmlNode n1 in nodes)
				{				
					//now create XmlNodereader for each node;
					System.Xml.XmlNodeReader nodereader = new System.Xml.XmlNodeReader(n1);
					while ( nodereader.Read() )
					{
						if ( nodereader.NodeType == System.Xml.XmlNodeType.Element )
						{ 
							switch ( nodereader.Name.ToUpper() ) 
							{
								case "PART":
									strAttributeName = "";
									strDimensionA = "";
									strDimensionB = "";
									break;
								case "DESCRIPTION":
									strAttributeName = nodereader.ReadString(); 
									break;
								// KIND is read and discarded.
								case "KIND":
									nodereader.ReadString();
									break;
								case "LENGTH":
									strDimensionA = nodereader.ReadString();
									break;
								case "WIDTH":
									strDimensionB = nodereader.ReadString();
									break;
							} 
						}

						if ( nodereader.NodeType == System.Xml.XmlNodeType.EndElement )
						{
							switch ( nodereader.Name.ToUpper() ) 
							{
								case "PART":
									if (string.IsNullOrEmpty(strUpChargeType))  
									{
										// strExpr is a class field, not a local. Single quotes are
										// doubled for the DataTable.Select filter, so DOOR'S
										// becomes 'DOOR''S'.
										strExpr = "Name = '" + strAttributeName.ToUpper().Replace("'", "''") + "'";
										rows =  objData.Tables["tbl2020Charges"].Select(strExpr);
										if (rows.Length > 0)
										{
											dblStartingHeight = 0;
											dblStartingWidth = 0;
											// "24 1/8" gives 24 plus
											// ConvertFractionToNumeric("1/8"). A value with a
											// slash but no space stays 0, and the
											// greater-than-zero check below then leaves the part
											// out.
											if (strDimensionA.Contains("/"))
											{
												dblConvertedToFraction = 0;
												strWork = "";
												strWork2 = "";
														
												int iPosOfTheSpace = strDimensionA.IndexOf(" ");
												if (iPosOfTheSpace>-1) 
												{  // 24.1234 eg 24 1/8
													strWork2 = strDimensionA.Substring(0 , iPosOfTheSpace);
													strWork2.Trim();  

													if (!objMisc.testForNonNumericCharacters(strWork2, true, false)) 
													{
														dblStartingHeight = double.Parse(strWork2); // this is 24 from 24 1/8
													}

													strWork = strDimensionA.Substring(iPosOfTheSpace+1);
													strWork.Trim();  // 1/8
													dblConvertedToFraction = ConvertFractionToNumeric(strWork);
													dblStartingHeight = dblStartingHeight + dblConvertedToFraction;														
												}
											}
											else
											{
												if (!objMisc.testForNonNumericCharacters(strDimensionA, true, false)) 
												{
													dblStartingHeight  = double.Parse(strDimensionA);
												}
											}

											if (strDimensionB.Contains("/"))
											{
												dblConvertedToFraction = 0;
												strWork = "";
												strWork2 = "";
														
												int iPosOfTheSpace = strDimensionB.IndexOf(" ");
												if (iPosOfTheSpace>-1) 
												{  // 24.1234 eg 24 1/8
													strWork2 = strDimensionB.Substring(0 , iPosOfTheSpace);
													strWork2.Trim();  

													if (!objMisc.testForNonNumericCharacters(strWork2, true, false)) 
													{
														dblStartingWidth = double.Parse(strWork2); 
													}

													strWork = strDimensionB.Substring(iPosOfTheSpace+1);
													strWork.Trim();  // 1/8
													dblConvertedToFraction = ConvertFractionToNumeric(strWork);
													dblStartingWidth = dblStartingWidth + dblConvertedToFraction;														
												}
											}
											else
											{
												if (!objMisc.testForNonNumericCharacters(strDimensionB, true, false)) 
												{
													dblStartingWidth  = double.Parse(strDimensionB);
												}
											}

											// Both sides must be positive, for example 30 × 15
											// adds 450.
											if ((dblStartingHeight>0) && (dblStartingWidth>0))
											{
												// A Case Base Side is counted once per call, and
												// only when strDescription contains "Kitchen Gable
												// Return" with that exact case. Every other matching
												// name is counted each time it appears.
												if (strAttributeName.ToUpper() == "CASE BASE SIDE")
												{
													if ((blnCaseBaseSide == false) && strDescription.Contains("Kitchen Gable Return"))
													{
														dblDimensionSquareMeters = dblDimensionSquareMeters + (dblStartingHeight * dblStartingWidth);
														blnCaseBaseSide = true;														
													}
												}
												else
												{
													dblDimensionSquareMeters = dblDimensionSquareMeters + (dblStartingHeight * dblStartingWidth);																										
												}
											}
										}

									}
									else 
									{
										// The type is compared upper-cased, so "Doors" matches but
										// "DOOR" does not. The Case Base Side rule does not apply
										// in these branches.
										if (strUpChargeType.ToUpper() == "DOORS")
										{
											strExpr = "Name = '" + strAttributeName.ToUpper().Replace("'", "''") + "' AND DoorYN = True";
											rows =  objData.Tables["tbl2020Charges"].Select(strExpr);
											if (rows.Length > 0)
											{
												dblStartingHeight = 0;
												dblStartingWidth = 0;
												if (strDimensionA.Contains("/"))
												{
													dblConvertedToFraction = 0;
													strWork = "";
													strWork2 = "";
														
													int iPosOfTheSpace = strDimensionA.IndexOf(" ");
													if (iPosOfTheSpace>-1) 
													{  // 24.1234 eg 24 1/8
														strWork2 = strDimensionA.Substring(0 , iPosOfTheSpace);
														strWork2.Trim();  

														if (!objMisc.testForNonNumericCharacters(strWork2, true, false)) 
														{
															dblStartingHeight = double.Parse(strWork2); // this is 24 from 24 1/8
														}

														strWork = strDimensionA.Substring(iPosOfTheSpace+1);
														strWork.Trim();  // 1/8
														dblConvertedToFraction = ConvertFractionToNumeric(strWork);
														dblStartingHeight = dblStartingHeight + dblConvertedToFraction;														
													}
												}
												else
												{
													if (!objMisc.testForNonNumericCharacters(strDimensionA, true, false)) 
													{
														dblStartingHeight  = double.Parse(strDimensionA);
													}
												}

												if (strDimensionB.Contains("/"))
												{
													dblConvertedToFraction = 0;
													strWork = "";
													strWork2 = "";
														
													int iPosOfTheSpace = strDimensionB.IndexOf(" ");
													if (iPosOfTheSpace>-1) 
													{  // 24.1234 eg 24 1/8
														strWork2 = strDimensionB.Substring(0 , iPosOfTheSpace);
														strWork2.Trim();  

														if (!objMisc.testForNonNumericCharacters(strWork2, true, false)) 
														{
															dblStartingWidth = double.Parse(strWork2); 
														}

														strWork = strDimensionB.Substring(iPosOfTheSpace+1);
														strWork.Trim();  // 1/8
														dblConvertedToFraction = ConvertFractionToNumeric(strWork);
														dblStartingWidth = dblStartingWidth + dblConvertedToFraction;														
													}
												}
												else
												{
													if (!objMisc.testForNonNumericCharacters(strDimensionB, true, false)) 
													{
														dblStartingWidth  = double.Parse(strDimensionB);
													}
												}

												if ((dblStartingHeight>0) && (dblStartingWidth>0))
												{
													dblDimensionSquareMeters = dblDimensionSquareMeters + (dblStartingHeight * dblStartingWidth);																										
												}
											}
										}

										// Only "DRAWER" matches here, so "DRAWERS" counts nothing.
										if (strUpChargeType.ToUpper() == "DRAWER")
										{
											strExpr = "Name = '" + strAttributeName.ToUpper().Replace("'", "''") + "' AND DrawerYN = True";
											rows =  objData.Tables["tbl2020Charges"].Select(strExpr);
											if (rows.Length > 0)
											{
												dblStartingHeight = 0;
												dblStartingWidth = 0;
												if (strDimensionA.Contains("/"))
												{
													dblConvertedToFraction = 0;
													strWork = "";
													strWork2 = "";
														
													int iPosOfTheSpace = strDimensionA.IndexOf(" ");
													if (iPosOfTheSpace>-1) 
													{  // 24.1234 eg 24 1/8
														strWork2 = strDimensionA.Substring(0 , iPosOfTheSpace);
														strWork2.Trim();  

														if (!objMisc.testForNonNumericCharacters(strWork2, true, false)) 
														{
															dblStartingHeight = double.Parse(strWork2); // this is 24 from 24 1/8
														}

														strWork = strDimensionA.Substring(iPosOfTheSpace+1);
														strWork.Trim();  // 1/8
														dblConvertedToFraction = ConvertFractionToNumeric(strWork);
														dblStartingHeight = dblStartingHeight + dblConvertedToFraction;														
													}
												}
												else
												{
													if (!objMisc.testForNonNumericCharacters(strDimensionA, true, false)) 
													{
														dblStartingHeight  = double.Parse(strDimensionA);
													}
												}

												if (strDimensionB.Contains("/"))
												{
													dblConvertedToFraction = 0;
													strWork = "";
													strWork2 = "";
														
													int iPosOfTheSpace = strDimensionB.IndexOf(" ");
													if (iPosOfTheSpace>-1) 
													{  // 24.1234 eg 24 1/8
														strWork2 = strDimensionB.Substring(0 , iPosOfTheSpace);
														strWork2.Trim();  

														if (!objMisc.testForNonNumericCharacters(strWork2, true, false)) 
														{
															dblStartingWidth = double.Parse(strWork2); 
														}

														strWork = strDimensionB.Substring(iPosOfTheSpace+1);
														strWork.Trim();  // 1/8
														dblConvertedToFraction = ConvertFractionToNumeric(strWork);
														dblStartingWidth = dblStartingWidth + dblConvertedToFraction;														
													}
												}
												else
												{
													if (!objMisc.testForNonNumericCharacters(strDimensionB, true, false)) 
													{
														dblStartingWidth  = double.Parse(strDimensionB);
													}
												}

												if ((dblStartingHeight>0) && (dblStartingWidth>0))
												{
													dblDimensionSquareMeters = dblDimensionSquareMeters + (dblStartingHeight * dblStartingWidth);																										
												}
											}
										}
									}

									break;
							} 
						}
					} 
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message , "C_Import:PD 2020D", true, true);
				// On an error the partial sum is discarded and 0 is returned.
				dblDimensionSquareMeters = 0;
			}
			return dblDimensionSquareMeters;
		}


		// ====================================
		//   Import XML - 2020dimensionsTK
		// ====================================
		private int ParseData_2020Dimensions_Toekick(string strData, string strDimension)
		{
			// Returns one dimension of the Part described as "CASE TOE KICK". "Depth" and "Ht"
			// return the whole number of Var ID 1 and Var ID 2. "Depth_x16" and "Ht_x16" return
			// the fraction denominator. Any other strDimension returns 0, and when several
			// toe-kick parts exist the last one wins.
			int iReturn =0;
			string strSubElement = "", strToeKickWidth = "", strToeKickHeight = "", strName = "";			

			try 
			{
				// Empty input returns 0 without showing a message.
				if (string.IsNullOrEmpty(strData))
				{
					return 0;
				}

				strData = strData.Trim();
				
				System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument() ;
				xmldoc.Load(new StringReader(strData));  //Load From File			
			
				System.Xml.XmlNodeList nodes = xmldoc.SelectNodes("//Part");

				foreach(System.Xml.XmlNode n1 in nodes)
				{				
					//now create XmlNodereader for each node;
					System.Xml.XmlNodeReader nodereader = new System.Xml.XmlNodeReader(n1);
					while ( nodereader.Read() )
					{
						if ( nodereader.NodeType == System.Xml.XmlNodeType.Element )
						{ 
							switch ( nodereader.Name.ToUpper() ) 
							{
								case "PART":
									strName= "";
									strSubElement = "";
									strToeKickHeight = "";
									strToeKickWidth = "";
									break;
								case "DESCRIPTION":
									strName =  nodereader.ReadString(); 
									break;
								// Var ID "1" holds the depth and "2" holds the height. A Var with
								// no ID attribute gives null, which matches neither.
								case "VAR":
									strSubElement = nodereader.GetAttribute("ID");
									if (strSubElement == "1")
									{
										strToeKickWidth = nodereader.ReadString();
									}
									if (strSubElement == "2")
									{
										strToeKickHeight = nodereader.ReadString();
									}
									break;
							} 
						}

						if ( nodereader.NodeType == System.Xml.XmlNodeType.EndElement )
						{
							switch ( nodereader.Name.ToUpper() ) 
							{
								case "PART":
									if(strName.ToUpper() == "CASE TOE KICK")
									{
										int iDimensionNum = 0;
										int iDimensionDenom = 0;										
										string strDimension_Data = "";
										string strWork = "";
										string strWork2 = "";
										// For example, Var 1 "3 1/2" returns 3 for "Depth" and
										// GetFractionDenominatorValue("1/2") for "Depth_x16".
										switch ( strDimension  )
										{
											case "Depth":
											case "Depth_x16":
												strDimension_Data= strToeKickWidth;
												break;
											case "Ht":
											case "Ht_x16":
												strDimension_Data= strToeKickHeight;
												break;
										} 

										if (strDimension_Data.Contains("/"))
										{
											strWork = "";
											strWork2 = "";
														
											int iPosOfTheSpace = strDimension_Data.IndexOf(" ");

											// A value with a slash but no space, such as "1/2",
											// leaves both parts at 0.
											if (iPosOfTheSpace>-1)
											{  // 24.1234 eg 24 1/8
												strWork2 = strDimension_Data.Substring(0 , iPosOfTheSpace);
												strWork2.Trim();  // 23

												if (!objMisc.testForNonNumericCharacters(strWork2, true, false))
												{
													iDimensionNum  = int.Parse(strWork2);
												}

												strWork = strDimension_Data.Substring(iPosOfTheSpace+1);
												strWork.Trim();  // 1/8
												iDimensionDenom =  GetFractionDenominatorValue(strWork);
											}	
										}
										else
										{
											if (!objMisc.testForNonNumericCharacters(strDimension_Data, true, false))
											{
												iDimensionNum  = int.Parse(strDimension_Data);
											}
										}

										switch (strDimension)
										{
											case "Depth":
											case "Ht":	
												iReturn = iDimensionNum; 
												break;
											case "Depth_x16":
											case "Ht_x16":
												iReturn = iDimensionDenom; 
												break;
										}

									}
									break;
							} 
						}
					} 
				}
			}
			catch (Exception ex)
			{
				// Any error is shown and the result is forced to 0.
				objMisc.displayMessage(ex.Message , "C_Import:PD 2020TKD", true, true);
				iReturn = 0;
			}
			return iReturn;
		}

		// ====================
		//   Import XML - Kolbe   
		// ====================
		private string ParseData_Kolbe_Limitations(string strData)
		{			
			// Joins the trimmed text of each <message>…</message> in the string with "; " and
			// skips empty messages. OpenKolbe2019 passes the inner XML of limitations, and the
			// result becomes the part after the comma in its heading description. For example,
			// "<message> A </message><message></message><message>B</message>" gives "A; B".
			string strReturn="";
			int iCount = 0;
			ArrayList nums = new ArrayList();

			try 
			{
				if (string.IsNullOrEmpty(strData))
				{
					return "";
				}

				strData = strData.Trim();

				// This is a plain, case-sensitive text search, so "<Message>" or a message tag
				// with attributes is not found.
				iCount = strData.IndexOf("<message>");		
				
				while (iCount != -1)
				{
					nums.Add(iCount);
					// 9 is the length of "<message>", so the next search starts after the tag just
					// found.
					iCount = strData.IndexOf("<message>", iCount + 9);
				}
				
				foreach (int iIndex in nums)
				{	
					string strWork = "";

					strWork = strData.Substring(iIndex);
					if (!string.IsNullOrEmpty(strWork))
					{
						// Removing the nine characters of the opening tag leaves the text to start
						// at the message content.
						strWork = strWork.Remove(0,9);   // <message>  
						int iPosition = strWork.IndexOf("</message>", 0);

						// When there is no closing tag, the message runs to the end of the string.
						if (iPosition > -1)
						{
							strWork = strWork.Substring(0, iPosition);
						}
						strWork = strWork.Trim();

						if (!string.IsNullOrEmpty(strWork))
						{
							if (string.IsNullOrEmpty(strReturn))
							{
								strReturn = strWork;
							}
							else
							{
								strReturn = strReturn + "; " + strWork;
							}
						}
					}														
				}
			}
			catch (Exception ex)
			{
				// On an error the partial result is dropped and "" is returned.
				objMisc.displayMessage(ex.Message , "C_Import:PD Kolbe L", true, true);
				strReturn="";
			}
			return strReturn;
		}	

	}
}
