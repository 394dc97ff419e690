/*
 * Loads three kinds of takeoff export into the quote's tblImportFile table. Each loader clears
 * that table first and then adds rows with indexes 0 to 58, so the caller reads tblImportFile
 * after a true return. The two XML loaders read a schema file from subFolderSchema before the data
 * and copy header and customer fields into objQuote. They then map each bill-of-materials row, and
 * the OSE loader also gathers per-item labour in tblLabour and appends one summed labour row per
 * distinct name. The Lumber1 loader parses tab-separated text instead, and SaveDToolImages copies
 * up to two view images for the quote. Exceptions are caught and shown through
 * objMisc.displayMessage, after which a loader returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
namespace Zenvono.QG
{
	internal partial class clsImport
	{
        /// <summary>
        /// Copies View1.jpg and View2.jpg from subFolderDesignTools into subFolderImages as the
        /// given name plus _1.jpg or _2.jpg, overwriting existing files. For example, the name Q100
        /// yields Q100_1.jpg. Each image name on objQuote is set only after its own copy returns.
        /// </summary>
        private void SaveDToolImages(string strImageFileName)
		{
			try
			{
				// Cleared first so that a missing view, or a copy that throws, leaves an empty
				// name rather than one kept from an earlier quote.
				objQuote.strImage1 = "";
				objQuote.strImage2 = "";
                if (File.Exists(subFolderDesignTools + "\\View1.jpg"))
				{
                    File.Copy(subFolderDesignTools + "\\View1.jpg", subFolderImages + "\\" + strImageFileName + "_1.jpg", true);
					objQuote.strImage1 = strImageFileName + "_1.jpg";
				}
                // Checked independently of View1, so View2 alone still sets strImage2 while
                // strImage1 stays empty.
                if (File.Exists(subFolderDesignTools + "\\View2.jpg"))
				{
                    File.Copy(subFolderDesignTools + "\\View2.jpg", subFolderImages + "\\" + strImageFileName + "_2.jpg", true);
					objQuote.strImage2 = strImageFileName + "_2.jpg";
				}
			}
			catch (Exception e)
			{
				// If the second copy throws, strImage1 keeps the name set by the first copy.
				objMisc.displayMessage(e.Message,"C_Import:SDTI", true, true);
			}
		}
		/// <summary>
		/// Reads an OSE XML file into tblImportFile and returns true once every BOM row and labour
		/// summary has been added. Any exception, such as a cast failing on a column not typed as
		/// the code expects, shows the message and returns false. Both tblImportFile and tblLabour
		/// are emptied at the start, so each call replaces the previous import.
		/// </summary>
		private bool OpenZenvonoOSEFile(string FileName, string SchemaFileName)
		{
			double dUnitPrice;
			double dSubtotal = 0;
			double dMargin, dMarkup, dQty;
			string strType;
			DataRow newRow;
			DataRow[] labourRows;

			DataSet dsOSE = null;
			try
			{
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
				AddCommentRecord_ProjectHeader("OSE");
				// tblLabour is created on first use and emptied on later calls, so labour from an
				// earlier import never feeds the summary rows below.
				if (objQuote.dsQuote.Tables["tblLabour"] == null)
				{
					Create_tblLabour();
				}
				else
				{
					objQuote.dsQuote.Tables["tblLabour"].Rows.Clear();
				}
				dsOSE = new DataSet();
                // The schema is read before the data so the tables and column types come from the
                // schema file. The inline schema in the data is ignored, and those column types
                // are what make the (double) casts below succeed.
                dsOSE.ReadXmlSchema(subFolderSchema + "\\" + SchemaFileName);
				dsOSE.ReadXml(FileName, System.Data.XmlReadMode.IgnoreSchema);
                XmlDataDocument xmlDoc = new XmlDataDocument(dsOSE);
				// If the file holds more than one OSEquote or Customer row, each row overwrites
				// the values from the previous one, so the last row wins. Convert.ToInt32 throws
				// on an empty or non-numeric column 8, which ends the import with false.
				foreach (DataRow OSEquoteRow in dsOSE.Tables["OSEquote"].Rows)
				{
					objQuote.QuoteValidationLength = Convert.ToInt32(OSEquoteRow[8].ToString());
					objQuote.QuoteEstimatorNotes = OSEquoteRow[11].ToString();
					objQuote.QuoteEstimatorName = OSEquoteRow[12].ToString();
				}
				foreach (DataRow CustomerRow in dsOSE.Tables["Customer"].Rows)
				{
					objQuote.QuoteImportCompanyName = CustomerRow[2].ToString();
					objQuote.QuoteImportFirstName = CustomerRow[0].ToString();
					objQuote.QuoteImportLastName = CustomerRow[1].ToString();
					objQuote.QuoteImportAddress = CustomerRow[3].ToString();
					objQuote.QuoteImportCity = CustomerRow[4].ToString();
					objQuote.QuoteImportState = CustomerRow[5].ToString();
					objQuote.QuoteImportZip = CustomerRow[7].ToString();
					objQuote.QuoteImportCountry = CustomerRow[6].ToString();
					objQuote.QuoteImportPhone = CustomerRow[8].ToString();
					objQuote.QuoteImportFax = CustomerRow[10].ToString();
					objQuote.QuoteImportEmail = CustomerRow[11].ToString();
				}
				// Each BOM row becomes one import row. The category text picks the row type, and
				// only rows that fall to the default case can add labour.
				foreach (DataRow importRow in dsOSE.Tables["BOM"].Rows)
				{
					string sku = importRow[0].ToString();
					string cat = importRow[1].ToString();
					string grp = importRow[3].ToString();
					string sBarCode = importRow[12].ToString();
					switch (cat)
					{
						case "Custom Products":
                            strType = "Misc Stock";
							break;
						case "Custom Labor":
                            strType = "Misc Labour";
							break;
						case "Special Items":
                            strType = "SpecialOrder";
							break;
                        default:
                            strType = "Stock";
							// Direct unboxing throws if the value is DBNull or not a double, so
							// columns 8 and 13 must be typed double in the schema.
							double dLabour = (double)importRow[8];
							double dTimes = (double)importRow[13];
							// Labour is recorded only when both values are positive. For example,
							// 0.5 and 4 add a tblLabour row named by the sku, while 0.5 and 0 add
							// nothing.
							if ((dLabour > 0) && (dTimes > 0))
							{
								newRow = objQuote.dsQuote.Tables["tblLabour"].NewRow();
								newRow[0] = sku;
								newRow[1] = dLabour;
								newRow[2] = dTimes;
								objQuote.dsQuote.Tables["tblLabour"].Rows.Add(newRow);
							}
							break;
					}
					dQty = (double)importRow[11];
					dUnitPrice = (double)importRow[6];
					dSubtotal = (double)importRow[5];
					// A zero in column 5 means no separate value. The unit price is copied into
					// dSubtotal, and margin and markup are set to 0 without calling the helpers.
					if (dSubtotal == 0)
					{
						dSubtotal = dUnitPrice;
						dMargin = 0;
						dMarkup = 0;
					}
					else
					{
						// In both XML loaders, the first argument of these helpers is the value
						// written to column 2 and the second is the value written to column 5,
						// even though the variable names differ between the two methods.
						dMargin = objQuote.calculateMargin(dSubtotal, dUnitPrice);
                        dMarkup = objQuote.calculateMarkup(dSubtotal, dUnitPrice);
					}
					// An empty category is stored as NA; the type chosen above has already used
					// the original empty text.
					if (cat.Length == 0)
					{
						cat = "NA";
					}
					// Column 8 is the column 5 value times the quantity; for example, 12.5 × 4
					// gives 50.
					newRow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
					newRow[0] = importRow[2].ToString();
					newRow[1] = grp;
					newRow[2] = dSubtotal;
					newRow[3] = dMargin;
					newRow[4] = dMarkup;
					newRow[5] = dUnitPrice;
					newRow[6] = sBarCode;
					newRow[7] = dQty;

					newRow[8] = (dUnitPrice * dQty);
					newRow[9] = strType;
					newRow[10] = sku;
					newRow[11] = cat;
					newRow[12] = 0;
					newRow[13] = 0;
					newRow[14] = 0;
					newRow[15] = 0;
                    // setPriceLevel receives BOM column 2, the same text written to column 0,
                    // along with the unit price.
                    newRow[16] = objQuote.setPriceLevel(importRow[2].ToString(), dUnitPrice);   //Pricing Level 
					newRow[17] = "NA";       //Location 
					newRow[18] = false;      //User Input
					newRow[19] = "";         //User Input Title
					newRow[20] = "";         //Hole Number
					newRow[21] = "";
					newRow[22] = "";
					newRow[23] = false;
					newRow[24] = "";
					newRow[25] = "";
					newRow[26] = false;
					newRow[27] = "";
					newRow[28] = objQuote.objData.OptionApplyTax1RateYN;
					newRow[29] = objQuote.objData.OptionApplyTax2RateYN;
					newRow[30] = "NA";
					newRow[31] = objQuote.objData.OptionApplyTax3RateYN;
					newRow[32] = 0;
					newRow[33] = "";
					newRow[34] = "";
					newRow[35] = dSubtotal;
					newRow[36] = dSubtotal;

					newRow[37] = sBarCode;
					newRow[38] = dQty;
					newRow[39] = true;
					newRow[40] = dSubtotal;
					newRow[41] = 1;
                    newRow[42] = 0;
                    newRow[43] = 0;
                    newRow[44] = 0;
                    newRow[45] = 0;
                    newRow[46] = 0;
                    newRow[47] = 0;
                    newRow[48] = 0;
                    newRow[49] = 0;
                    newRow[50] = 0;
                    newRow[51] = 0;
                    newRow[52] = 0;
                    newRow[53] = "";
                    newRow[54] = "";
                    newRow[55] = "";
                    newRow[56] = "";
                    newRow[57] = "";
                    newRow[58] = "";

					objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(newRow);
				}
				// Second pass: builds one summary row per distinct labour name, valued at the sum
				// of amount × times over every tblLabour row with that name.
				string oldLabour = "";
				HashSet<string> doneLabour = new HashSet<string>();
				int labCounter = 1;
				foreach (DataRow dr in objQuote.dsQuote.Tables["tblLabour"].Rows)
				{
					string lab = dr[0].ToString();
					string cat = dr[1].ToString();
					// Select below gathers every row with this name. The comparison with oldLabour
					// skips the rows that directly follow in a run of the same name, and the set
					// skips any name already emitted.
					if (lab != oldLabour && doneLabour.Add(lab))
					{
						// Single quotes are doubled so that a name containing an apostrophe still
						// forms a valid DataTable.Select string literal.
						strExpr = "Name = '" + lab.Replace("'", "''") + "'";
						labourRows = objQuote.dsQuote.Tables["tblLabour"].Select(strExpr);
						if (labourRows.Length > 0)
						{
							// Summary rows get the skus Lab1, Lab2 and so on in first-seen order.
							// labCounter advances only when a row is added.
							string strSku = "Lab" + labCounter;
							string strDesc = lab + " Labour";
							double dLabSubtotal = 0;
							// For example, rows (1.5, 2) and (0.5, 4) under one name give 3 + 2 =
							// 5, which is written as subtotal, unit value and extended value with
							// quantity 1.
							foreach (DataRow labRow in labourRows)
							{
								double dL = (double)labRow[1];
								double dT = (double)labRow[2];
								dLabSubtotal = dLabSubtotal + (dL * dT);
							}
							newRow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
							newRow[0] = strSku;
							newRow[1] = strDesc;
							newRow[2] = dLabSubtotal;
							newRow[3] = 0;
							newRow[4] = 0;
							newRow[5] = dLabSubtotal;
							newRow[6] = "Labour";
							newRow[7] = 1;
							newRow[8] = dLabSubtotal;
							newRow[9] = "Labour";
							newRow[10] = lab;
							newRow[11] = cat;
							newRow[12] = 0;
							newRow[13] = 0;
							newRow[14] = 0;
							newRow[15] = 0;
							newRow[16] = objQuote.setPriceLevel(strSku, dLabSubtotal);   //Pricing Level 
							newRow[17] = "NA";       //Location 
							newRow[18] = false;      //User Input
							newRow[19] = ""; //User Input
							newRow[20] = strSku;
							newRow[21] = "";
							newRow[22] = "";
							newRow[23] = false;
							newRow[24] = "";
							newRow[25] = "";
							newRow[26] = false;
							newRow[27] = "";
							newRow[28] = objQuote.objData.OptionApplyTax1RateYN;
							newRow[29] = objQuote.objData.OptionApplyTax2RateYN;
							newRow[30] = "";
							newRow[31] = objQuote.objData.OptionApplyTax3RateYN;
							newRow[32] = 0;
							newRow[33] = "";
							newRow[34] = "";
							newRow[35] = dLabSubtotal;
							newRow[36] = dLabSubtotal;

							newRow[37] = "Labour";
							newRow[38] = 1;
                            // Column 39 is false for labour summary rows, while BOM rows from this
                            // file get true.
                            newRow[39] = false;
							newRow[40] = dLabSubtotal;
                            newRow[41] = 1;
                            newRow[42] = 0;
                            newRow[43] = 0;
                            newRow[44] = 0;
                            newRow[45] = 0;
                            newRow[46] = 0;
                            newRow[47] = 0;
                            newRow[48] = 0;
                            newRow[49] = 0;
                            newRow[50] = 0;
                            newRow[51] = 0;
                            newRow[52] = 0;
                            newRow[53] = "";
                            newRow[54] = "";
                            newRow[55] = "";
                            newRow[56] = "";
                            newRow[57] = "";
                            newRow[58] = "";

							objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(newRow);
							labCounter = labCounter + 1;
						}
					oldLabour = lab;
					}
				}
				// An empty BOM table only triggers a message, and the method still returns true.
				if (dsOSE.Tables["BOM"].Rows.Count == 0)
				{
					strMsg = FileName + " contained NO Products to Import";
					objMisc.displayMessage(strMsg,"C_Import:OSE(1)", false, true);
				}
				// labCounter ends at one more than the number of labour rows added, so the warning
				// fires only when tblImportFile holds fewer rows than that. For example, 3 BOM
				// rows and 2 labour rows give 5 rows against 3, so no warning appears. The warning
				// goes to the quote log, not to a dialog.
				if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count < labCounter)
				{
					strMsg = "Warning !\n";
					strMsg = strMsg + "only " + objQuote.dsQuote.Tables["tblImportFile"].Rows.Count + " of " + labCounter + " records were Imported.\n";
					objQuote.addQuoteLogEntry(strMsg, "C_Import:OSE(1)", false);
				}
				return true;
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message,"C_Import:OSE(1)", true, true);
				return false;
			}
			finally
			{
				// Runs on success and on failure, so tblLabour is disposed after every call; in
				// this file its only use is building the summary rows above.
				if (objQuote.dsQuote.Tables["tblLabour"] != null)
				{
					objQuote.dsQuote.Tables["tblLabour"].Dispose();
				}
				if(dsOSE!= null)
				{
					dsOSE.Dispose();
				}
			}
		}
		/// <summary>
		/// Reads a takeoff XML file into tblImportFile and returns true after mapping every tblBOM
		/// row, or shows the exception and returns false. Unless the source app is MVP, each
		/// inventory code is first looked up through the item mappings, and mapped codes take their
		/// values from tblProducts.
		/// </summary>
		private bool OpenLuxTakeoff(string FileName, string SchemaFileName)
		{
			int iGroup = 0;
			string strGroupName = "";

			double dUnitPrice;
			double dSubtotal;
			double dMargin, dMarkup, dQty;
			bool collectOrders;
			DataRow newRow;
			DataRow[] SkuRows;
			DataSet dsLuxTakeoff;

			bool UserInput;
			string spWallCode = "";
			string spColorCode = "";
			string localOverhangInfo = "";
			string InventoryCode = "";
			string ProductDescription = "";
			string GroupName = "";
			string FooterInfo = "";
			string StandingSeamFooter = "";

			try
			{
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();

                // Tested before the header loop below overwrites QuoteSourceApp from the file, so
                // it sees the value set before this call.
                if (objQuote.QuoteCallingApp.ToUpper() == "LUXPEDITER" && objQuote.QuoteSourceApp.ToUpper() == "ZENVONOTAKEOFF")
				{
                    objQuote.QuoteFileName = objMisc.formatFileName(FileName, true, true);
                    objQuote.QuoteFileName = "OSE_" + objQuote.QuoteFileName;
				}
				dsLuxTakeoff = new DataSet();
                dsLuxTakeoff.ReadXmlSchema(subFolderSchema + "\\" + SchemaFileName);
                dsLuxTakeoff.ReadXml(FileName, System.Data.XmlReadMode.IgnoreSchema);
                XmlDataDocument xmlDoc = new XmlDataDocument(dsLuxTakeoff);
				// Each header row overwrites the previous one, so the last row wins. The (int)
				// unboxing of columns 3, 39 and 40 requires them to be typed int in the schema.
				foreach (DataRow TakeoffRow in dsLuxTakeoff.Tables["LuxTakeoffBOM"].Rows)
				{

					objQuote.QuoteValidationLength = (int) TakeoffRow[3];
					objQuote.QuoteEstimatorNotes = TakeoffRow[6].ToString();
					objQuote.QuoteEstimatorName = TakeoffRow[7].ToString();
					objQuote.QuoteSoldToCustomerID = TakeoffRow[8].ToString();
					objQuote.QuoteSoldToCompanyName = TakeoffRow[9].ToString();
					objQuote.QuoteSoldToFirstName = TakeoffRow[10].ToString();
					objQuote.QuoteSoldToLastName = TakeoffRow[11].ToString();
					objQuote.QuoteSoldToAddress = TakeoffRow[12].ToString();
					objQuote.QuoteSoldToCity = TakeoffRow[13].ToString();
					objQuote.QuoteSoldToState = TakeoffRow[14].ToString();
					objQuote.QuoteSoldToZip = TakeoffRow[15].ToString();
					objQuote.QuoteSoldToCountry = TakeoffRow[16].ToString();
					objQuote.QuoteSoldToPhone = TakeoffRow[17].ToString();
					objQuote.QuoteSoldToFax = TakeoffRow[18].ToString();
					objQuote.QuoteSoldToEmail = TakeoffRow[19].ToString();

					objQuote.QuoteShipToCustomerID = TakeoffRow[20].ToString();
					objQuote.QuoteShipToCompanyName = TakeoffRow[21].ToString();
					objQuote.QuoteShipToFirstName = TakeoffRow[22].ToString();
					objQuote.QuoteShipToLastName = TakeoffRow[23].ToString();
					objQuote.QuoteShipToAddress = TakeoffRow[24].ToString();
					objQuote.QuoteShipToCity = TakeoffRow[25].ToString();
					objQuote.QuoteShipToState = TakeoffRow[26].ToString();
					objQuote.QuoteShipToZip = TakeoffRow[27].ToString();
					objQuote.QuoteShipToCountry = TakeoffRow[28].ToString();
					objQuote.QuoteShipToPhone = TakeoffRow[29].ToString();
					objQuote.QuoteShipToFax = TakeoffRow[30].ToString();
					objQuote.QuoteShipToEmail = TakeoffRow[31].ToString();

					objQuote.QuotePO = TakeoffRow[32].ToString();

					objQuote.Quote_ID = TakeoffRow[36].ToString();
					objQuote.QuoteSourceApp = TakeoffRow[38].ToString();
					objQuote.iMisc1 = (int) TakeoffRow[39];
					objQuote.iMisc2 = (int) TakeoffRow[40];
					objQuote.strMisc1 = TakeoffRow[41].ToString();
					objQuote.strMisc2 = TakeoffRow[42].ToString();
					objQuote.Quote_StoreID = TakeoffRow[43].ToString();
					objQuote.QuoteStatus = TakeoffRow[44].ToString();
				}
				// Called after the header loop so the header uses the source app read from the
				// file, not the one set before the call.
				AddCommentRecord_ProjectHeader(objQuote.QuoteSourceApp.ToUpper());

				foreach (DataRow importRow in dsLuxTakeoff.Tables["tblBOM"].Rows)
				{
					UserInput = true;

					dSubtotal = 0;
					dMargin = 0;
					dMarkup = 0;
					dUnitPrice = 0;
					dQty = 0;
					spWallCode = "";
					spColorCode = "";
					localOverhangInfo = "";
					InventoryCode = "";
					ProductDescription = "";
					GroupName = "";
					FooterInfo = "";
					StandingSeamFooter = "";

					// Convert.ToBoolean accepts only true or false text (in any letter case).
					// Anything else, including the empty text of a null column, throws and aborts
					// the whole import.
					UserInput = Convert.ToBoolean(importRow[1].ToString());
					string sInventory = importRow[2].ToString();
					spWallCode = importRow[3].ToString();
					InventoryCode = importRow[5].ToString();
					ProductDescription = importRow[6].ToString();
					GroupName = importRow[7].ToString();
					string sSpecialOrderDescription = importRow[8].ToString();
					dUnitPrice = (double)importRow[10];
					dSubtotal = (double)importRow[11];
					dQty = (double)importRow[12];

					spColorCode = importRow[13].ToString();
					localOverhangInfo = importRow[14].ToString();
					StandingSeamFooter = importRow[15].ToString();
					FooterInfo = importRow[16].ToString();

					collectOrders = true;

					// MVP rows keep the file's prices. Their margin is rounded to a whole number,
					// so 32.6 becomes 33, and an exact .5 goes to the even neighbour.
					if (objQuote.QuoteSourceApp.ToUpper() == "MVP")
					{
						dMarkup = objQuote.calculateMarkup(dUnitPrice, dSubtotal);
						dMargin = objQuote.calculateMargin(dUnitPrice, dSubtotal);
						dMargin = Math.Round(dMargin, 0);
					}
					else
					{
						//Verify that the sku is mapped to a product Sku
						string strInventoryCode = VerifyMappedSku(InventoryCode, "ZenvonoTakeoff");
						// Unmapped codes keep the file's description, group and prices. If a
						// special-order mapping exists, the code is replaced by it and
						// collectOrders is cleared.
						if (string.IsNullOrEmpty(strInventoryCode))
							//Check to see if this product is a special order item or if it exists in the Product table 
						{
							//Check to see if this product is already mapped to a Special Order Code in the ItemMapping table 
							string strSpConvertCode = VerifyMappedSku_SO(InventoryCode, "On-Site Estimator");
							if (!string.IsNullOrEmpty(strSpConvertCode))
							{
								InventoryCode = strSpConvertCode;
								collectOrders = false;
							}
							dMarkup = objQuote.calculateMarkup(dUnitPrice, dSubtotal);
							dMargin = objQuote.calculateMargin(dUnitPrice, dSubtotal);
						}
						else
						{
							// For mapped codes, the description, group and both prices are
							// overwritten from tblProducts, and the last matching product wins. If
							// no product matches, the file values stay, but collectOrders is still
							// cleared.
							strInventoryCode = objMisc.format_string(strInventoryCode, 1);

							// The ?? "" guard and the doubled quotes keep the Select expression
							// well formed for any code text.
							strExpr = "Sku = '" + (strInventoryCode ?? "").Replace("'", "''") + "'";
							SkuRows = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
							foreach (DataRow dr in SkuRows)
							{
								InventoryCode = strInventoryCode;
								ProductDescription = dr[1].ToString();
								GroupName = dr[2].ToString();
								dUnitPrice = (double)dr[4];
								dSubtotal = (double)dr[5];

								dMarkup = objQuote.calculateMarkup(dUnitPrice, dSubtotal);
								dMargin = objQuote.calculateMargin(dUnitPrice, dSubtotal);
							}
							collectOrders = false;
						}
					}
					// Empty texts become NA before use. Replacing an empty wall code also makes
					// the first row differ from the initial empty strGroupName.
					if (sSpecialOrderDescription.Length == 0)
					{
						sSpecialOrderDescription = "NA";
					}
					if (spWallCode.Length == 0)
					{
						spWallCode = "NA";
					}
					// A new group starts whenever the wall code differs from the previous row's
					// code, not only when a code is first seen. For example, the codes A, A, B, A
					// give groups 1, 1, 2, 3.
					if (strGroupName != spWallCode)
					{
						iGroup = iGroup + 1;
						strGroupName = spWallCode;
					}
					newRow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
					newRow[0] = InventoryCode;
					newRow[1] = ProductDescription;
					newRow[2] = dUnitPrice;
					newRow[3] = dMargin;
					newRow[4] = dMarkup;
					newRow[5] = dSubtotal;
					newRow[6] = GroupName;
					newRow[7] = dQty;

					// Column 8 is the column 5 value times quantity, the same rule as the OSE
					// loader.
					newRow[8] = (dSubtotal * dQty);
					newRow[9] = sSpecialOrderDescription;
					// Column 10 holds the source app name, and column 11 holds the raw text of BOM
					// column 2, which is also what setPriceLevel receives.
					newRow[10] = objQuote.QuoteSourceApp;
					newRow[11] = sInventory;
					newRow[12] = 0;
					newRow[13] = 0;
					newRow[14] = 0;
					newRow[15] = 0;
					newRow[16] = objQuote.setPriceLevel(importRow[2].ToString(), dSubtotal);   //Pricing Level 
					newRow[17] = spWallCode;       //Location 
					newRow[18] = UserInput;
					newRow[19] = spColorCode;
					newRow[20] = "";
					newRow[21] = "";
					newRow[22] = "";
					newRow[23] = collectOrders;
					newRow[24] = StandingSeamFooter;
					newRow[25] = FooterInfo;
					newRow[26] = false;
					newRow[27] = "";
					newRow[28] = objQuote.objData.OptionApplyTax1RateYN;
					newRow[29] = objQuote.objData.OptionApplyTax2RateYN;
					newRow[30] = localOverhangInfo;
					newRow[31] = objQuote.objData.OptionApplyTax3RateYN;
					newRow[32] = iGroup;
					// User-input rows are tagged Quote Footer and OSE in columns 33 and 34 and get
					// false in column 39. All other rows get empty tags and true.
					if (UserInput)
					{
						newRow[33] = "Quote Footer";
						newRow[34] = "OSE";
					}
					else
					{
						newRow[33] = "";
						newRow[34] = "";
					}
					newRow[35] = dUnitPrice;
					newRow[36] = dUnitPrice;

					newRow[37] = GroupName;
					newRow[38] = dQty;
					if (UserInput)
					{
						newRow[39] = false;
					}
					else
					{
						newRow[39] = true;
					}
					newRow[40] = dUnitPrice;
                    newRow[41] = 1;
                    newRow[42] = 0;
                    newRow[43] = 0;
                    newRow[44] = 0;
                    newRow[45] = 0;
                    newRow[46] = 0;
                    newRow[47] = 0;
                    newRow[48] = 0;
                    newRow[49] = 0;
                    newRow[50] = 0;
                    newRow[51] = 0;
                    newRow[52] = 0;
                    newRow[53] = "";
                    newRow[54] = "";
                    newRow[55] = "";
                    newRow[56] = "";
                    newRow[57] = "";
                    newRow[58] = "";

					objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(newRow);
				}
				return true;
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message,"C_Import:OSE(2)", true, true);
				return false;
			}
		}
		/// <summary>
		/// Reads a UTF-8 tab-separated file whose first line is a header, and each following line,
		/// blank ones included, becomes one import row. The file is opened with FileShare.ReadWrite
		/// so it can be read while another program has it open for writing. Returns false only when
		/// an exception is caught.
		/// </summary>
		private bool OpenLumber1(string FileName)
		{
			string fields;
			string temp = "";
			string[] lineFields;
			char[] split_tab = {'\t'};

			FileStream myfileStream = null; 
			StreamReader streamReader = null; 
			try
			{
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
				myfileStream = new FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite); 
				streamReader = new StreamReader(myfileStream, System.Text.Encoding.UTF8); 

				int row = 1;

				// The first line is read here and skipped on the first pass, so an empty or
				// header-only file adds no rows.
				fields = streamReader.ReadLine(); 
				while (fields != null)
				{
					if (row == 1)
					{
						fields = streamReader.ReadLine();
						row = 2;

					}
					string sku = "";
					string strName = "";
					string grp = "";
					string loc = "";
					string bar = "";
					double price = 0;
					double qty = 0;

					// fields is null here only when the header was the last line in the file.
					if (fields != null)
					{
						lineFields = fields.Split(split_tab);
						// Columns beyond index 5 are ignored, and missing ones keep the defaults
						// above. For example, the line A1, tab, Nail gives sku A1 and name Nail,
						// with quantity and price 0.
						for (int col = 0; col <= lineFields.GetUpperBound(0); col++)
						{
							switch(col)
							{
								case 0:
									temp = lineFields[col];
									sku = temp.Trim();
									break;
								case 1:
									temp = lineFields[col];
									strName = temp.Trim();
									// One enclosing double quote is removed from each end of the
									// name; quotes inside it remain.
									if(strName.StartsWith("\""))
									{
										strName = strName.Remove(0, 1);
									}
									if(strName.EndsWith("\""))
									{
										strName = strName.Remove(strName.Length - 1, 1);
									}
									break;
								case 2:
									temp = lineFields[col];
									grp = temp.Trim();
									break;
								case 3:
									temp = lineFields[col];
									loc = temp.Trim();
									break;
								case 4:
									temp = lineFields[col];
									// After checkPriceStringForDecimal, empty text or text flagged
									// by testForNonNumericCharacters gives 0 instead of an
									// exception. Only text passing both checks reaches
									// double.Parse, which uses the current culture.
									temp = objMisc.checkPriceStringForDecimal(temp, false);
									if (temp.Length == 0)
									{
										qty = 0;
									}
									else if (objMisc.testForNonNumericCharacters(temp, true, false))
									{
										qty = 0;
									}
									else
									{
										qty = double.Parse(temp);
									}
									break;
								case 5:
									temp = lineFields[col];
									temp = objMisc.checkPriceStringForDecimal(temp, false);
									if (temp.Length == 0)
									{
										price = 0;
									}
									else if(objMisc.testForNonNumericCharacters(temp, true, false))
									{
										price = 0;
									}
									else
									{
										price = double.Parse(temp);
									}
									break;
							}
						}
						DataRow drImport = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
						drImport[0] = sku;
						drImport[1] = strName;
						// In this format, column 2 holds the quantity and column 5 the price.
						// Columns 35, 36 and 40 also receive the quantity.
						drImport[2] = qty;
						drImport[3] = 0;
						drImport[4] = 0;
						drImport[5] = price;
						drImport[6] = grp;
						drImport[7] = 0;
						drImport[8] = 0;
						// bar is never read from the file, so column 9 is always empty.
						drImport[9] = bar;
						drImport[10] = "";
						drImport[11] = "";
						drImport[12] = 0;
						drImport[13] = 0;
						drImport[14] = 0;
						drImport[15] = 0;
						// Every row takes its pricing level from the first row of
						// tblPriceLevelFactorValues. If that table is empty, this throws and the
						// import returns false.
						drImport[16] = objQuote.objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[0][1].ToString();   //Pricing Level 
						drImport[17] = loc;       //Location 
						drImport[18] = false;
						drImport[19] = "";
						drImport[20] = "";
						drImport[21] = "";
						drImport[22] = "";
						drImport[23] = false;
						drImport[24] = "";
						drImport[25] = "";
						drImport[26] = false;
						drImport[27] = "";
						drImport[28] = objQuote.objData.OptionApplyTax1RateYN;
						drImport[29] = objQuote.objData.OptionApplyTax2RateYN;
						drImport[30] = "NA";
						drImport[31] = objQuote.objData.OptionApplyTax3RateYN;
						drImport[32] = 0;
						drImport[33] = "";
						drImport[34] = "";
						drImport[35] = qty;
						drImport[36] = qty;

						drImport[37] = grp;
						drImport[38] = 0;
						drImport[39] = true;
						drImport[40] = qty;
                        drImport[41] = 1;
                        drImport[42] = 0;
                        drImport[43] = 0;
                        drImport[44] = 0;
                        drImport[45] = 0;
                        drImport[46] = 0;
                        drImport[47] = 0;
                        drImport[48] = 0;
                        drImport[49] = 0;
                        drImport[50] = 0;
                        drImport[51] = 0;
                        drImport[52] = 0;
                        drImport[53] = "";
                        drImport[54] = "";
                        drImport[55] = "";
                        drImport[56] = "";
                        drImport[57] = "";
                        drImport[58] = "";

						objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(drImport);
						// The next line is read only after the row is stored, and a null read at
						// end of file is what ends the loop.
						fields = streamReader.ReadLine();
						// The status panel shows the file line number of the row just stored,
						// which is 2 for the first data line.
						this.strMsg = "Reading in record# " + row;
						this.panel1.Text = strMsg;
						row = row + 1;
					}
				}
				// An empty result is only written to the log file, and the method still returns
				// true.
				if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
				{
                    strMsg = FileName + " contained NO Products to Import";
                    clsLog objLog = new clsLog();
                    objLog.writeMessageToFile(strMsg, "C_Import:Lumber1", false);
				}
				return true;
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message, "C_Import:Lumber1", true, true);
				return false;
			}
			finally
			{
				// The stream and the reader are both closed on every exit, including after an
				// exception.
				if(myfileStream!= null)
				{
					myfileStream.Close();
				}
				if (streamReader != null)
				{
					streamReader.Close();
				}
			}
		}
    }
}
