/*
 * Exports the loaded quote (objQuote plus the rows of tblExportRecords) to a text file in one of
 * three layouts: a fixed-width .EST file, and two tab-separated .iif layouts made of "!"-header
 * lines followed by CUST, TRNS and SPL records. Each method opens a StreamWriter that replaces any
 * file of the same name, writes customer and header records, then walks tblExportRecords, skipping
 * disabled rows and handling comment rows on their own terms. The methods share the class fields
 * objQuote, objMisc, tblExportRecords and array1D, and they overwrite strMsg and strExpr as
 * scratch. Any exception is shown through objMisc.displayMessage and turned into a false return. A
 * finally block resets the cursor and closes the writer, so lines written before a failure stay on
 * disk.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
	public partial class clsExport
	{
		#region  "- Export Estimate Functions -"
		/// <summary>
		/// Writes the fixed-width .EST file: one customer record starting with "1", one header
		/// record starting with "2" holding today's date, then one "3" record per enabled row.
		/// Returns false after showing the error if anything throws; a partly written file stays on
		/// disk.
		/// </summary>
		private bool ExportToEnterprise(string strDestinationFolder, string strFileName)
		{
			// Incremented once for every row the detail loop visits, disabled or not, and read
			// only by the summary message.
			long lngCount = 0;
			string strLine = "";
			string strDotEst = ".EST";
			StreamWriter sw = null;
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				#region "- open selected .est file in Write mode (2nd arg false over-writes, true appends) -"
				// With append set to false, an existing file is truncated. The path is joined with
				// a literal backslash, so a folder that already ends in one gives a doubled
				// separator.
				sw = new StreamWriter(strDestinationFolder + "\\" + strFileName + strDotEst, false);
				#endregion

				#region "Sold to customer string"
				string strCustID;
				strCustID = objQuote.QuoteSoldToCustomerID;
				strCustID = strCustID.Trim();
				// The record pads this value into a left-aligned 10-wide slot. A {n,-10} alignment
				// pads but never cuts, so any width limit comes from testStringLength.
				strCustID = objMisc.testStringLength(strCustID, 10);

				string strFullName;
				strFullName = "";
				// Without a first name, only the last name is used, which avoids a leading space
				// before the later Trim.
				if (objQuote.QuoteSoldToFirstName.Length > 0)
				{
					strFullName = objQuote.QuoteSoldToFirstName + " " + objQuote.QuoteSoldToLastName;
				}
				else
				{
					strFullName = objQuote.QuoteSoldToLastName;
				}
				strFullName = strFullName.Trim();
				strFullName = objMisc.testStringLength(strFullName, 30);

				string strSoldTo;
				strSoldTo = objQuote.QuoteSoldToAddress;
				strSoldTo = strSoldTo.Trim();
				strSoldTo = objMisc.testStringLength(strSoldTo, 30);

				string strSoldTo2;
				strSoldTo2 = "";
				// Remove(0, 30) works on the raw, untrimmed address, so a 45-character address
				// leaves its last 15 characters for the second address line.
				if (objQuote.QuoteSoldToAddress.Length > 30)
				{
					strSoldTo2 = objQuote.QuoteSoldToAddress.Remove(0, 30);
					strSoldTo2 = strSoldTo2.Trim();
					strSoldTo2 = objMisc.testStringLength(strSoldTo2, 30);
				}

				// if state = NA, don't use it.
				string strState;
				strState = objQuote.QuoteSoldToState;
				if (strState.ToUpper() == "NA")
				{
					strState = "";
				}

				string strCityStateZip;
				// When the state was "NA", both commas still remain, giving city + ", , " + zip.
				strCityStateZip = objQuote.QuoteSoldToCity + ", " + strState + ", " + objQuote.QuoteSoldToZip;

				// Only a city line longer than the 30-wide field is rearranged. Shorter lines go
				// out as built, so a short line is never cut.
				if (strCityStateZip.Length > 30)
				{
					// if no soldto2, use CityState in soldto2
					if (strSoldTo2.Length == 0)
					{
						// With the second address line free, the city moves there and this line
						// keeps only "state, zip". The Trim drops the leading space that would be
						// left if the state were blank.
						strSoldTo2 = objMisc.testStringLength(objQuote.QuoteSoldToCity, 30);
						strCityStateZip = strState + ", " + objQuote.QuoteSoldToZip;
						strCityStateZip = strCityStateZip.Trim();
					}
					else
					{
						// If soldto2 is in use, truncate City so Zip is visible.
						int CityRemove = strState.Length + objQuote.QuoteSoldToZip.Length + 4;
						// CityRemove counts the state, the zip and 4 characters for the two ", "
						// separators, and that many characters are cut from the end of the city.
						string strCity = objQuote.QuoteSoldToCity;
						// The clamp keeps Remove from throwing when the city is shorter than the
						// cut. In that case the city becomes empty.
						if (CityRemove > strCity.Length) CityRemove = strCity.Length;
						// Example: state "WA" and zip "98101" give 2 + 5 + 4 = 11. A 26-character
						// city keeps its first 15 characters, and the line becomes 15 + 2 + 2 + 2
						// + 5 = 26 characters.
						strCity = strCity.Remove(strCity.Length - CityRemove, CityRemove);
						strCityStateZip = strCity + ", " + strState + ", " + objQuote.QuoteSoldToZip;
						strCityStateZip = strCityStateZip.Trim();
						// The cut does not depend on the line's actual excess, so the rebuilt line
						// can still be longer than 30 before this limit.
						strCityStateZip = objMisc.testStringLength(strCityStateZip, 30);
					}
				}
				#endregion

				#region "Build strLine - Enterprise Customer data"
				// Record "1" is 1 + 10 + 10 + 4 × 30 = 141 characters when every field fits its
				// width. The second 10-wide slot always holds "0".
				strLine = string.Format("{0}{1, -10}{2, -10}{3, -30}{4, -30}{5, -30}{6, -30}",
					"1", strCustID, "0", strFullName, strSoldTo, strSoldTo2, strCityStateZip);
				sw.WriteLine(strLine);
				#endregion

				#region "Todays Date string, and Item record header line"
				// Month and day are zero-padded by hand so the date is always 8 digits, MMDDYYYY.
				// For example, month 3 and day 5 give "0305" followed by the four-digit year.
				string strMM = "00";
				int intMonth;
				intMonth = System.DateTime.Now.Month;
				if (intMonth < 10)
				{
					strMM = "0" + intMonth.ToString();
				}
				else
				{
					strMM = intMonth.ToString();
				}

				string strDD = "00";
				int intDay;
				intDay = System.DateTime.Now.Day;
				if (intDay < 10)
				{
					strDD = "0" + intDay.ToString();
				}
				else
				{
					strDD = intDay.ToString();
				}

				string strDate;
				strDate = strMM + strDD + System.DateTime.Now.Year.ToString();

				string strModel;
				string strJobNumber;
				string strJobName;
				strModel = "";
				strJobNumber = "";
				strJobName = "";
				// Model, job number and job name are always empty here. Record "2" is therefore
				// "2", the 8-digit date and 10 + 30 + 92 spaces, which is 141 characters like
				// record "1".
				strLine = string.Format("{0}{1, -8}{2, -10}{3, -30}{4, -92}", "2", strDate, strModel, strJobNumber, strJobName);
				sw.WriteLine(strLine);
				#endregion

				#region "Process Detail Items - if not a disabled Item: Process the Comment stuff for this Item"
				foreach (DataRow dRow in tblExportRecords.Rows)
				{
					// Column 25 is the disabled flag. Disabled rows write no line but still go
					// through the count below.
					bool IsDisabledItem = System.Convert.ToBoolean(dRow[25].ToString());
					if (!IsDisabledItem)
					{
						#region "- Item Detail Portion must have Item # -"
						string strBlank;
						string itemNumber;
						string itemDesc;
						strBlank = "";
						itemNumber = dRow[1].ToString();
						itemDesc = dRow[2].ToString();

						double itemExt;
						// A direct (double) cast needs a boxed double in column 6. DBNull or
						// another numeric type throws InvalidCastException, and the catch below
						// ends the export with the file partly written.
						itemExt = (double)dRow[6];

						string itemUM;
						itemUM = dRow[7].ToString();

						bool CommentItem;
						// Convert.ToBoolean on the text needs "True" or "False". An empty string,
						// which is what DBNull gives, throws FormatException.
						CommentItem = System.Convert.ToBoolean(dRow[22].ToString());

						double itemQty;
						// Quantity is read from column 61 with the same direct-cast rule as column
						// 6.
						itemQty = (double)dRow[61];

						// enforce strict Enterprise field name length
						itemNumber = objMisc.testStringLength(itemNumber, 15);
						itemDesc = objMisc.testStringLength(itemDesc, 40);
						// The unit read from column 7 is discarded; every item line carries
						// "EACH".
						itemUM = "EACH";

						// flag desc with dash if comment
						if (CommentItem)
						{
							// Comment rows are written as "3*" lines with the
							// description only, a dash in front, and zero quantity and prices.
							itemDesc = "- " + itemDesc;
							// enforce strict Enterprise field name length
							itemDesc = objMisc.testStringLength(itemDesc, 40);
							//Format  Code Desc Item Num UM Unit Price Total
							strLine = string.Format("{0}{1, 21}{2, 5:0}{3, -40}{4, 4}{5,10:0.00}{6,10:0.00}{7, 49}", "3*",
								strBlank, 0, itemDesc, strBlank, 0.00, 0.00, strBlank);
							// The comment-line layout adds up to 2 + 21 + 5 + 40 + 4 + 10 + 10 +
							// 49 = 141 characters when the description fits in 40, matching the
							// other records.
							sw.WriteLine(strLine);
						}
						else
						{
							#region "Item string - normal Item"
							// Normal item: "3 ", item number (15), 6 blanks, quantity
							// right-aligned in 5 with the "0" format (so 12.4 prints "   12"),
							// description (40), unit (4), column 6 value with two decimals, a
							// fixed 0.00, then 49 blanks. The total is 141 characters.
							strLine = string.Format("{0}{1, -15}{2, -6}{3,5:0}{4, -40}{5, -4}{6,10:0.00}{7,10:0.00}{8, 49}",
								"3 ", itemNumber, strBlank, itemQty, itemDesc, itemUM, itemExt, 0.00, strBlank);
							sw.WriteLine(strLine);
							#endregion
						}
						#endregion

					} //end Ignore this Item if it's a disabled item

					// count all Items even those not printed, for tblExportRecords.Rows.Count to work
					lngCount++;
				}
				#endregion

				#region "Summary Count Line"
				// lngCount is raised once per row, so here it equals Rows.Count. Only the note
				// text points out that disabled rows were not exported.
				strMsg = "Total Quote records = ";
				strMsg = strMsg + tblExportRecords.Rows.Count.ToString();
				strMsg = strMsg + ", Records written to file = " + lngCount.ToString();
				strMsg = strMsg + "(Note: Disabled Records do not get Exported !)";
				strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + strDotEst;

				clsLog objLog = new clsLog();
				// This method logs through clsLog, whereas the two .iif exports log to the quote
				// through objQuote.addQuoteLogEntry.
				objLog.writeMessageToFile(strMsg, "C_Export:Export Enterprise", true);
				#endregion

				return true;
			}
			catch (Exception ex)
			{
				// No rethrow: the caller only sees false, and lines already written remain because
				// finally still closes the writer.
				objMisc.displayMessage(ex.Message, "C_Export:Export Enterprise");
				return false;
			}
			finally
			{
				// Runs after both the return true and the return false, so the cursor is always
				// restored.
				Cursor.Current = Cursors.Default;

				if (sw != null)
				{
					// Close flushes any buffered lines to disk before the handle is released. The
					// Dispose that follows has nothing left to do.
					sw.Close();
					sw.Dispose();
				}
			}
		}

		/// <summary>
		/// Writes one ESTIMATE transaction as a tab-separated .iif file. The header block comes
		/// first, then a CUST line and a TRNS line whose amount is the sum of the item lines, then
		/// one SPL line per enabled non-comment row, then ENDTRNS. A first pass over the rows
		/// computes the total so it can be written before the SPL lines.
		/// </summary>
		private bool ExportToQB(string strDestinationFolder, string strFileName)
		{
			// Only SPL lines raise this count, so disabled and comment rows are left out of the
			// summary figure.
			long lngCount = 0;
			string strLine = "";
			StreamWriter sw = null;
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// Emptied and its capacity released at the start of each export, so nothing from
				// an earlier run stays in array1D.
				array1D.Clear();	//spin the tires, Repeated export problem !
				array1D.TrimToSize();

				#region "open selected file in Write mode (2nd arg false over-writes, true appends) and make into .iif file"
				sw = new StreamWriter(strDestinationFolder + "\\" + strFileName + ".iif", false);
				#endregion

				#region "assign strings that will be used more than once"
				// Later non-empty values override earlier ones, giving the priority first + last
				// name, then company name, then customer ID. A first name with an empty last name
				// leaves a trailing space.
				string strCust;
				strCust = "";
				if (objQuote.QuoteSoldToCustomerID.Length > 0)
				{
					strCust = objQuote.QuoteSoldToCustomerID;
				}
				if (objQuote.QuoteSoldToCompanyName.Length > 0)
				{
					strCust = objQuote.QuoteSoldToCompanyName;
				}
				if (objQuote.QuoteSoldToFirstName.Length > 0)
				{
					strCust = objQuote.QuoteSoldToFirstName + " " + objQuote.QuoteSoldToLastName;
				}

				string strAddress;
				string strCity;
				string strState;
				string strZip;
				string strFax;
				string strPhone;
				strAddress = objQuote.QuoteSoldToAddress;
				strCity = objQuote.QuoteSoldToCity;
				strState = objQuote.QuoteSoldToState;
				strZip = objQuote.QuoteSoldToZip;
				strPhone = objQuote.QuoteSoldToPhone;
				strFax = objQuote.QuoteSoldToFax;

				string strShipAdd;
				string strShipCity;
				string strShipState;
				string strShipZip;
				strShipAdd = objQuote.QuoteShipToAddress;
				strShipCity = objQuote.QuoteShipToCity;
				strShipState = objQuote.QuoteShipToState;
				strShipZip = objQuote.QuoteShipToZip;

				string strTransType;
				string strAccount;
				string strInvItems;
				// Fixed literals: the TRNS record type, the TRNS account, and the account every
				// SPL line posts to.
				strTransType = "ESTIMATE";
				strAccount = "Estimates";
				strInvItems = "Income";
				#endregion

				#region "Todays Date str"
				string strMM = "00";
				int intMonth;
				intMonth = System.DateTime.Now.Month;
				if (intMonth < 10)
				{
					strMM = "0" + intMonth.ToString();
				}
				else
				{
					strMM = intMonth.ToString();
				}

				string strDD = "00";
				int intDay;
				intDay = System.DateTime.Now.Day;
				if (intDay < 10)
				{
					strDD = "0" + intDay.ToString();
				}
				else
				{
					strDD = intDay.ToString();
				}
				string strYY;
				strYY = System.DateTime.Now.Year.ToString();
				// Dropping the first two characters of the four-digit year leaves two digits, so
				// the date reads MM/DD/YY.
				strYY = strYY.Remove(0, 2);

				string strDate;
				strDate = strMM + "/" + strDD + "/" + strYY;
				#endregion

				#region "Collect Header and Transaction Records and Save as file"
				// Each "!" line fixes the column order for records of that type, so every data
				// line below must list its values in the same order.
				strLine = "!CUST\tNAME\tBADDR1\tBADDR2\tBADDR3\tBADDR4\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tPHONE1\tFAXNUM\tCOMPANYNAME\tFIRSTNAME\tLASTNAME";
				sw.WriteLine(strLine);
				
				strLine = "!TRNS\tTRNSTYPE\tDATE\tACCNT\tNAME\tAMOUNT\tADDR1\tADDR2\tADDR3\tADDR4\tSADDR1\tSADDR2\tSADDR3\tSADDR4";
				sw.WriteLine(strLine);

				strLine = "!SPL\tSPLID\tDATE\tACCNT\tAMOUNT\tPRICE\tQNTY\tINVITEM\tMEMO";
				sw.WriteLine(strLine);

				// !ENDTRNS closes the header block. The real transaction later ends with ENDTRNS.
				sw.WriteLine("!ENDTRNS");

				// CUST values in header order: name, four bill-to lines (address, city, state,
				// zip), four ship-to lines, phone, fax, company, first name and last name.
				strLine = string.Format("CUST\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}\t{12}\t{13}",
					strCust, strAddress, strCity, strState, strZip, strShipAdd, strShipCity, strShipState, strShipZip,
					strPhone, strFax, objQuote.QuoteSoldToCompanyName, objQuote.QuoteSoldToFirstName, objQuote.QuoteSoldToLastName);

				sw.WriteLine(strLine);

				#region "Loop 1 - calc transaction total"
				// First pass: adds the rounded ext of each non-disabled, non-comment row so the TRNS
				// amount equals the sum of the SPL lines written below.
				double dblTransTotal;
				dblTransTotal = 0;
				foreach (DataRow dr in tblExportRecords.Rows)
				{
					bool CommentItem, DisabledItem;
					CommentItem = System.Convert.ToBoolean(dr[22].ToString());
					DisabledItem = System.Convert.ToBoolean(dr[25].ToString());
					if (!DisabledItem)
					{
						if (!CommentItem)
						{
							double dblNormalItemExt;
							dblNormalItemExt = (double)dr[9];
							// Each ext is rounded before it is added, so the total equals the sum
							// of the rounded SPL amounts. For example, 3.333 + 3.333 gives 3.33 +
							// 3.33 = 6.66, where rounding the sum would give 6.67.
							dblNormalItemExt = System.Math.Round(dblNormalItemExt, 2);

							dblTransTotal = dblTransTotal + dblNormalItemExt;
						}
					}
				}
				#endregion

				// item str
				string strCompFile;
				// The transaction NAME is the chosen customer name, a colon, then the export file
				// name, for example "Cust:Quote1".
				strCompFile = strCust + ":" + strFileName;

				// Transaction Total format for QB2007
				strLine = "TRNS\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}\t{12}";
				// The TRNS amount is written positive with the default double format. The SPL
				// lines below are negated, so they offset it.
				strLine = string.Format(strLine, strTransType, strDate, strAccount, strCompFile, dblTransTotal.ToString(),
					strAddress, strCity, strState, strZip, strShipAdd, strShipCity, strShipState, strShipZip);
				sw.WriteLine(strLine);

				#region "Loop 2 - prep SPL items"
				foreach (DataRow dRow in tblExportRecords.Rows)
				{
					bool CommentItem, DisabledItem;
					CommentItem = System.Convert.ToBoolean(dRow[22].ToString());
					DisabledItem = System.Convert.ToBoolean(dRow[25].ToString());
					if (!DisabledItem)
					{
						if (!CommentItem)
						{
							// localize data fields
							string strSplID;
							strSplID = "";      //Intuit will asign ID
							string itemSku;
							string itemDesc;
							string itemUnit;
							itemSku = dRow[1].ToString();
							itemDesc = dRow[2].ToString();
							itemUnit = dRow[7].ToString();

							double itemExt;
							// Read from column 9, the same column Loop 1 sums, which keeps the
							// TRNS total and the SPL amounts in step.
							itemExt = (double)dRow[9];

							double itemQty;
							itemQty = (double)dRow[61];
							itemExt = System.Math.Round(itemExt, 2);
							string strItemQty;
							string strItemExt;
							strItemQty = itemQty.ToString();
							strItemExt = itemExt.ToString();

							#region "Item string"
							int intCostCol;
							intCostCol = 3;
							double dblUnitPrice;
							dblUnitPrice = 0;
							// Column 59 selects the price column. A value of 3 reads column 58, 2
							// reads column 57, and 1 or any other value reads column 3. The (int)
							// cast needs a boxed Int32.
							intCostCol = (int)dRow[59];
							switch (intCostCol)
							{
								case 3:
									dblUnitPrice = (double)dRow[58];
									break;
								case 2:
									dblUnitPrice = (double)dRow[57];
									break;
								case 1:
									dblUnitPrice = (double)dRow[3];
									break;
								default:
									dblUnitPrice = (double)dRow[3];
									break;
							}
							dblUnitPrice = System.Math.Round(dblUnitPrice, 2);

							// The minus signs are part of the template, so AMOUNT and QNTY come
							// out negative while PRICE stays positive. For example, ext 25.5,
							// price 8.5 and quantity 3 write "-25.5", "8.5" and "-3".
							strLine = "SPL\t{0}\t{1}\t{2}\t-{3}\t{4}\t-{5}\t{6}\t{7}";
							strLine = string.Format(strLine, strSplID, strDate, strInvItems, strItemExt, dblUnitPrice.ToString(),
								strItemQty, itemSku, itemDesc);
							sw.WriteLine(strLine);
							#endregion

							lngCount++;     //only count if written to file
						}
					}
				}
				#endregion

				// finish up .iif file
				sw.WriteLine("ENDTRNS");
				#endregion  //end File Collection section

				#region "Summary Count Line"
				strMsg = "Total Quote records = ";
				strMsg = strMsg + tblExportRecords.Rows.Count.ToString();
				strMsg = strMsg + ", Records written to file = " + lngCount.ToString();
				strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".iif";

				// The summary is attached to the quote's log instead of being shown; the final
				// false argument is passed as is.
				objQuote.addQuoteLogEntry(strMsg, "C_Export:QB07", false);
				#endregion

				return true;
			}
			catch (Exception ex)
			{
				// On failure, the message is shown and false is returned. ENDTRNS may be missing
				// from the partial file.
				objMisc.displayMessage(ex.Message, "C_Export:QB07");
				return false;
			}
			finally
			{
				// The writer is closed before the cursor is reset, and this runs on every exit
				// path.
				if (sw != null)
				{
					sw.Close();
					sw.Dispose();
				}
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Writes a richer .iif estimate. First it reads seven account and tax settings and stops
		/// with a message if any is missing or the estimator is unnamed. It then writes INVITEM
		/// definitions for every enabled non-comment row, a CUST line with a taxable flag, and a
		/// TRNS line whose amount is the item total plus tax. One SPL line per item and a single
		/// sales-tax SPL line follow, then ENDTRNS.
		/// </summary>
		private bool ExportToQB2013(string strDestinationFolder, string strFileName)
		{
			long lngCount = 1;
			string sgBlank = "";
			string strLine = "", QB2013SalesIncomeAccount = "", QB2013InventoryAssetAccount = "", QB2013COGSAccount = ""
				, QB2013SalesTaxVendor = "", QB2013SalesTaxLiabilityAccount = "", QB2013SalesTaxInventoryItem = "", QB2013SalesTaxCode = "";

			StreamWriter sw = null;
			try
			{
				array1D.Clear();	//spin the tires, Repeated export problem !
				array1D.TrimToSize();

				#region " Lookup QB2013 IIF file values from SQL CE "
				// A fresh clsData supplies both dsData, which is read for the settings, and the
				// Tax1Rate to Tax3Rate values used for the tax line.
				clsData QbObjData = new clsData();

				// Each matching row is one setting, with the name in column 1 and the value in
				// column 3. Unknown names are ignored, and when a name repeats, the last row read
				// wins.
				strExpr = "PosID = 51";
				DataRow[] QB2013Row;
				QB2013Row = QbObjData.dsData.Tables["tblPosOptions"].Select(strExpr);

				foreach (DataRow dRow in QB2013Row)
				{
					string strSettingName;
					strSettingName = dRow[1].ToString();
					
					switch (strSettingName)
					{
						case "Sales Income Account":
							QB2013SalesIncomeAccount = dRow[3].ToString();
							break;
						case "Inventory Asset Account":
							QB2013InventoryAssetAccount = dRow[3].ToString();
							break;
						case "Cost Of Goods Sold Account":
							QB2013COGSAccount = dRow[3].ToString();
							break;
						case "Sales Tax Vendor":
							QB2013SalesTaxVendor = dRow[3].ToString();
							break;
						case "Sales Tax Liability Account":
							QB2013SalesTaxLiabilityAccount = dRow[3].ToString();
							break;
						case "Sales Tax Inventory Item":
							QB2013SalesTaxInventoryItem = dRow[3].ToString();
							break;
						case "Sales Tax Code":
							QB2013SalesTaxCode = dRow[3].ToString();
							break;
						default:
							break;
					}

				}
				#endregion

				#region " Verify All Data is present before we proceed "
				// All seven settings must be non-empty. This check runs before the file is opened,
				// so a cancelled export leaves any existing file untouched.
				if(string.IsNullOrEmpty(QB2013SalesIncomeAccount) || string.IsNullOrEmpty(QB2013InventoryAssetAccount) || string.IsNullOrEmpty(QB2013COGSAccount)
					|| string.IsNullOrEmpty(QB2013SalesTaxVendor) || string.IsNullOrEmpty(QB2013SalesTaxLiabilityAccount) || string.IsNullOrEmpty(QB2013SalesTaxInventoryItem)
					|| string.IsNullOrEmpty(QB2013SalesTaxCode))
				{
					strMsg = "1 or more QuickBook 2013 Fields have no data.";
					strMsg += "\nAll Fields are required in order to Export.";
					strMsg += "\nOperation Cancelled !";
					objMisc.displayMessage(strMsg, "C_Export:QB13");
					return false;
				}

				// The estimator name fills the REP column of the TRNS line, so the export stops
				// without it. This check shows a MessageBox directly instead of using
				// displayMessage.
				if (string.IsNullOrEmpty(objQuote.QuoteEstimatorName))
				{
					strMsg =  "Estimator Name required.";
					strMsg += "\nOperation Cancelled !";
					MessageBox.Show(strMsg, "Export", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
				}

				// The wait cursor is set only after validation passes, but finally resets it on
				// every path.
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				#endregion

				#region " Scrub Vars for instances of [ ' "" ] but not of going to clean them, just to break them up into separate Fields thinks XML is splitting on "
				// single double quotes
				if (objMisc.testStringForSingleDoubleQuotes(QB2013SalesIncomeAccount))
				{
					// The same pattern repeats for each setting: a value that
					// testStringForSingleDoubleQuotes flags is passed through
					// FindFormat_DoubleQuotes and then wrapped in double quotes, so it stays a
					// single field.
					QB2013SalesIncomeAccount = objMisc.FindFormat_DoubleQuotes(QB2013SalesIncomeAccount);
					QB2013SalesIncomeAccount = "\"" + QB2013SalesIncomeAccount + "\"";
				}
				if (objMisc.testStringForSingleDoubleQuotes(QB2013InventoryAssetAccount))
				{
					QB2013InventoryAssetAccount = objMisc.FindFormat_DoubleQuotes(QB2013InventoryAssetAccount);
					QB2013InventoryAssetAccount = "\"" + QB2013InventoryAssetAccount + "\"";
				}
				if (objMisc.testStringForSingleDoubleQuotes(QB2013COGSAccount))
				{
					QB2013COGSAccount = objMisc.FindFormat_DoubleQuotes(QB2013COGSAccount);
					QB2013COGSAccount = "\"" + QB2013COGSAccount + "\"";
				}
				if (objMisc.testStringForSingleDoubleQuotes(QB2013SalesTaxVendor))
				{
					QB2013SalesTaxVendor = objMisc.FindFormat_DoubleQuotes(QB2013SalesTaxVendor);
					QB2013SalesTaxVendor = "\"" + QB2013SalesTaxVendor + "\"";
				}
				if (objMisc.testStringForSingleDoubleQuotes(QB2013SalesTaxLiabilityAccount))
				{
					QB2013SalesTaxLiabilityAccount = objMisc.FindFormat_DoubleQuotes(QB2013SalesTaxLiabilityAccount);
					QB2013SalesTaxLiabilityAccount = "\"" + QB2013SalesTaxLiabilityAccount + "\"";
				}
				if (objMisc.testStringForSingleDoubleQuotes(QB2013SalesTaxInventoryItem))
				{
					QB2013SalesTaxInventoryItem = objMisc.FindFormat_DoubleQuotes(QB2013SalesTaxInventoryItem);
					QB2013SalesTaxInventoryItem = "\"" + QB2013SalesTaxInventoryItem + "\"";
				}
				if (objMisc.testStringForSingleDoubleQuotes(QB2013SalesTaxCode))
				{
					QB2013SalesTaxCode = objMisc.FindFormat_DoubleQuotes(QB2013SalesTaxCode);
					QB2013SalesTaxCode = "\"" + QB2013SalesTaxCode + "\"";
				}
				#endregion

				#region " Open selected file in Write mode (2nd arg false over-writes, true appends) and make into .iif file "
				// The file is opened only after every check has passed; append false replaces any
				// earlier export.
				sw = new StreamWriter(strDestinationFolder + "\\" + strFileName + ".iif", false);
				#endregion

				#region "Estimate Export File Header Lines "
				string NbrMo = "00";
				{
					int intMonth;
					intMonth = System.DateTime.Now.Month;
					if (intMonth < 10)
					{
						NbrMo = "0" + intMonth.ToString();
					}
					else
					{
						NbrMo = intMonth.ToString();
					}
				}

				string NbrDay = "00";
				{
					var intDay = System.DateTime.Now.Day;
					if (intDay < 10)
					{
						NbrDay = "0" + intDay;
					}
					else
					{
						NbrDay = intDay.ToString();
					}
				}
				string NbrYr;
				{
					var intYear = System.DateTime.Now.Year;
					NbrYr = intYear.ToString();
				}
				string strDate;
				// Unlike ExportToQB, the year keeps all four digits, so the date reads MM/DD/YYYY.
				strDate = NbrMo + "/" + NbrDay + "/" + NbrYr;

				// Export File Header Lines
				strLine = "!CUST\tNAME\tBADDR1\tBADDR2\tBADDR3\tBADDR4\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tPHONE1\tFAXNUM\tCOMPANYNAME\tFIRSTNAME\tLASTNAME\tTAXABLE\tSALESTAXCODE";
				// Two columns are added to the customer header, TAXABLE and SALESTAXCODE, and the
				// CUST line below fills all 16 data columns.
				sw.WriteLine(strLine);

				strLine = "!TRNS\tTRNSTYPE\tDATE\tACCNT\tNAME\tAMOUNT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tSDDR1\tSDDR2\tSDDR3\tSDDR4\tREP\t";
				sw.WriteLine(strLine);

				strLine = "!SPL\tTRNSTYPE\tSPLID\tDATE\tNAME\tACCNT\tTAXABLE\tAMOUNT\tPRICE\tQNTY\tINVITEM\tMEMO\tEXTRA\tREIMBEXP\t\t\t";
				sw.WriteLine(strLine);

				// The trailing tabs pad !ENDTRNS to the same column count as the longest header
				// line.
				sw.WriteLine("!ENDTRNS\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");

				// INVITEM definitions are written before the CUST and TRNS records, so each item
				// they name is defined first.
				strLine = "!INVITEM\tPREFVEND\tNAME\tINVITEMTYPE\tDESC\tACCNT\tASSETACCNT\tCOGSACCNT\tPRICE\tCOST\tTAXABLE\tSALESTAXCODE\t\t\t\t\t";
				sw.WriteLine(strLine);
				#endregion

				#region " Inventory Item Lines "
				double runningTot = 0.00;
				// The filter names the DisabledYN and CommentRecordYN columns, so tblExportRecords
				// must have boolean columns with those names. The SPL loop reuses the same filter,
				// so both loops see the same rows.
				strExpr = "DisabledYN = False AND CommentRecordYN = False";
				DataRow[] drECRow;
				drECRow = tblExportRecords.Select(strExpr);

				foreach (DataRow r in drECRow)
				{
					// An item is taxable unless its column 42 flag is false. A bad value in column
					// 42 throws and ends the export.
					var sgTaxble = "Y";

					// build item detail into strings
					#region " Local Vars "
					var sgItemID = r[1].ToString();			// tblExportRecords.ItemNumber
					var sgItemDesc = r[2].ToString();		// tblExportRecords.ItemDescription
					var dcCostPrice = (double)r[3];
					var dcUnitPrice = (double)r[6];			// tblExportRecords.UnitPrice
					var dcExtPrice = (double)r[9];			// tblExportRecords.Ext
					var sgPrefVendor = r[40].ToString();
					var TxMade = System.Convert.ToBoolean(r[42].ToString());	// ItemTaxware.Tax-Made-Checkbox
					if (TxMade == false) sgTaxble = "N";
					// round
					dcUnitPrice = System.Math.Round(dcUnitPrice, 2);
					dcCostPrice = System.Math.Round(dcCostPrice, 2);
					dcExtPrice = System.Math.Round(dcExtPrice, 2);
					// Sums the rounded ext of each defined item. The tax total is added after the
					// CUST line, and the result becomes the TRNS amount.
					runningTot = runningTot + dcExtPrice;
					// Format alphanumeric str
					string sgUnitPrice;
					// A nonzero unit price gets a leading minus, while zero stays "0" so no "-0"
					// appears. For example, 12.5 becomes "-12.5".
					if (dcUnitPrice == 0) sgUnitPrice = dcUnitPrice.ToString();
					else sgUnitPrice = "-" + dcUnitPrice.ToString();
				#endregion
					// Format TestStringForSingleDoubleQuotes
					#region " single double quotes "
					if (objMisc.testStringForSingleDoubleQuotes(sgItemDesc))
					{
						sgItemDesc = objMisc.FindFormat_DoubleQuotes(sgItemDesc);
						sgItemDesc = "\"" + sgItemDesc + "\"";
					}
					if (objMisc.testStringForSingleDoubleQuotes(sgItemID))// should never have a quotes or double quotes in this Field
					{
						sgItemID = objMisc.FindFormat_DoubleQuotes(sgItemID);
						sgItemID = "\"" + sgItemID + "\"";
					}
					if (objMisc.testStringForSingleDoubleQuotes(sgPrefVendor))
					{
						sgPrefVendor = objMisc.FindFormat_DoubleQuotes(sgPrefVendor);
						sgPrefVendor = "\"" + sgPrefVendor + "\"";
					}
					#endregion
					// INVITEM values in header order: preferred vendor, item ID, type INVENTORY,
					// description, sales, asset and COGS accounts, price, cost, taxable flag and
					// tax code. The trailing tabs pad the line.
					var sgInvItemMakeRow = "INVITEM\t{0}\t{1}\tINVENTORY\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t\t\t\t\t";
					var expo = new object[]{ sgPrefVendor, sgItemID, sgItemDesc, QB2013SalesIncomeAccount, QB2013InventoryAssetAccount,
						QB2013COGSAccount, sgUnitPrice, dcCostPrice, sgTaxble, QB2013SalesTaxCode};
					strLine = string.Format(sgInvItemMakeRow, expo);
					sw.WriteLine(strLine);
				} //end foreach row in ET export record
				#endregion

				#region " Build Transaction Header Lines "
				var sgCustTaxable = "Y";
				var dbTaxTotal = 0.00;
				{
					// CalculateTotalTax is called for tax numbers 1, 2 and 3 over the whole table.
					// A zero sum marks the customer as not taxable.
					dbTaxTotal = objQuote.CalculateTotalTax(1, tblExportRecords);
					dbTaxTotal = dbTaxTotal + objQuote.CalculateTotalTax(2, tblExportRecords);
					dbTaxTotal = dbTaxTotal + objQuote.CalculateTotalTax(3, tblExportRecords);
					if (dbTaxTotal == 0) sgCustTaxable = "N";
				}
				// CustomerID column
				var sgCustomerColumn = "CUST\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}\t{12}\t{13}\t{14}\t{15}";
				// The company name fills both NAME and COMPANYNAME; the ship-to lines and fax are
				// left blank.
				var arrColumns = new object[] {objQuote.QuoteSoldToCompanyName, objQuote.QuoteSoldToAddress, objQuote.QuoteSoldToCity,
					objQuote.QuoteSoldToState, objQuote.QuoteSoldToZip, sgBlank, sgBlank, sgBlank, sgBlank,
					objQuote.QuoteSoldToPhone, sgBlank, objQuote.QuoteSoldToCompanyName, objQuote.QuoteSoldToFirstName, objQuote.QuoteSoldToLastName, sgCustTaxable, QB2013SalesTaxCode};
				strLine = string.Format(sgCustomerColumn, arrColumns);
				sw.WriteLine(strLine);
				// Adding tax only now keeps the INVITEM loop's running sum item-only, so the TRNS
				// amount is the item ext plus the tax.
				runningTot = runningTot + dbTaxTotal;
				// Est Hdr Fmt
				var dqEstAcct = objQuote.QuoteSoldToCompanyName + ":" + objQuote.Quote_Name;
				var sgWhat4Incoming = "Estimates";
				// The ACCNT column gets Quote_ID when one is set, and otherwise the literal
				// "Estimates".
				if (!string.IsNullOrEmpty(objQuote.Quote_ID))
				{
					sgWhat4Incoming = objQuote.Quote_ID;
				}
				// ship-to address columns are left blank
				var sgTRNSRow = "TRNS\tESTIMATE\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t\t\t\t\t{9}\t";
				// TRNS values: date, account, name, amount, taxable flag and four bill-to parts.
				// Four blank ship-to columns follow, then the estimator as REP.
				arrColumns = new object[] { strDate, sgWhat4Incoming, dqEstAcct, runningTot, sgCustTaxable,
						objQuote.QuoteSoldToAddress, objQuote.QuoteSoldToCity, objQuote.QuoteSoldToState, objQuote.QuoteSoldToZip,
						objQuote.QuoteEstimatorName};
				strLine = string.Format(sgTRNSRow, arrColumns);
				sw.WriteLine(strLine);
				#endregion
				#region "Loop 2 - prep SPL items"
				// Per-flag sums of the unrounded ext, which drive the tax line after the loop.
				double dblMadeTotal = 0.00,
					dblTx1Total = 0.00,
					dblTx2Total = 0.00;
				strExpr = "DisabledYN = False AND CommentRecordYN = False";
				DataRow[] SPLstuff;
				SPLstuff = tblExportRecords.Select(strExpr);

				foreach (DataRow dRow in SPLstuff)
				{
					var sgItemTaxable = "Y";
					#region " Local Vars "
					var sgItemID = dRow[1].ToString();		// tblExportRecords.ItemNumber
					var itemDesc = dRow[2].ToString();		// tblExportRecords.ItemDescription
					var itemPrice = (double)dRow[6];		// tblExportRecords.UnitPrice
					// In this export, quantity is read from column 8, while the other two exports
					// read column 61.
					var itemQty = (double)dRow[8];
					var itemExt = (double)dRow[9];			// tblExportRecords.Ext
					var TxMade = System.Convert.ToBoolean(dRow[42].ToString());	// Tax-Made-Checkbox
					var Tx1 = System.Convert.ToBoolean(dRow[43].ToString());		// Tax-WA-Checkbox
					var Tx2 = System.Convert.ToBoolean(dRow[49].ToString());		// Tax2-WA-Checkbox
					if (TxMade == true)
					{
						// A row can add to all three totals at once when its made, tax 1 and tax 2
						// flags are all set.
						dblMadeTotal = dblMadeTotal + itemExt;
					}
					else
					{
						sgItemTaxable = "N";
					}
					if (Tx1 == true)
					{
						dblTx1Total = dblTx1Total + itemExt;
					}
					if (Tx2 == true)
					{
						dblTx2Total = dblTx2Total + itemExt;
					}
					// round
					itemPrice = System.Math.Round(itemPrice, 2);
					itemExt = System.Math.Round(itemExt, 2);
					itemQty = System.Math.Round(itemQty, 2);
					// Format alphanumeric str
					string sgItemExt;
					string sgItemQty;
					// A nonzero ext gets a leading minus. Quantity gets one in both branches, so a
					// zero quantity prints "-0".
					if (itemExt == 0) sgItemExt = itemExt.ToString();
					else sgItemExt = "-" + itemExt.ToString();
					if (itemQty == 0) sgItemQty = "-" + itemQty.ToString();
					else sgItemQty = "-" + itemQty.ToString();
					#endregion
					// Format TestStringForSingleDoubleQuotes
					#region " single double quotes "
					if (objMisc.testStringForSingleDoubleQuotes(itemDesc))
					{
						itemDesc = objMisc.FindFormat_DoubleQuotes(itemDesc);
						itemDesc = "\"" + itemDesc + "\"";
					}
					if (objMisc.testStringForSingleDoubleQuotes(sgItemID))// should never have a quotes or double quotes in this Field
					{
						sgItemID = objMisc.FindFormat_DoubleQuotes(sgItemID);
						sgItemID = "\"" + sgItemID + "\"";
					}
					#endregion
					#region "Item string"
					var sgSPLItemRow =
					"SPL\tESTIMATE\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\tNOTHING\t\t\t";
					// SPL values: blank SPLID, date, blank NAME, income account, taxable flag,
					// negative ext, positive price, negative quantity, item ID as INVITEM,
					// description as MEMO, and a blank EXTRA. REIMBEXP is the fixed "NOTHING".
					var expo = new object[] { sgBlank, strDate, sgBlank, QB2013SalesIncomeAccount, sgItemTaxable, sgItemExt, itemPrice.ToString(),
							sgItemQty, sgItemID, itemDesc, sgBlank };
					strLine = string.Format(sgSPLItemRow, expo);
					sw.WriteLine(strLine);
					#endregion
				}				
				#endregion "Loop 2 - prep SPL items"

				#region " Tax Line Item "
				// Tax is made total × Tax1Rate%, plus the tax 1 total × Tax2Rate%, plus the tax 2
				// total × Tax3Rate%, rounded to cents. For example, 200 at 6, 100 at 2 and 0 give
				// 12 + 2 = 14, written as "-14".
				var est = dblMadeTotal * (QbObjData.Tax1Rate / 100);
				est = est + (dblTx1Total * (QbObjData.Tax2Rate / 100));
				est = est + (dblTx2Total * (QbObjData.Tax3Rate / 100));
				est = System.Math.Round(est, 2);
				var sgTaxAmount = "-" + est;
				var dblTax1Rate = System.Math.Round(QbObjData.Tax1Rate, 2);
				// Only Tax1Rate is shown in the PRICE column, rounded to two places with "%"
				// added; for example, 8.25 becomes "8.25%".
				var sgTaxRate = dblTax1Rate.ToString() + "%";
				var expoTax = new object[] { sgBlank, sgBlank, QB2013SalesTaxVendor, QB2013SalesTaxLiabilityAccount,
						sgTaxAmount, sgTaxRate, sgBlank, QB2013SalesTaxInventoryItem, sgBlank };
				// The tax SPL has a fixed TAXABLE of N and EXTRA AUTOSTAX. The vendor, liability
				// account and tax item come from the settings read at the start.
				var sgSPLTaxRow =
					"SPL\tESTIMATE\t{0}\t{1}\t{2}\t{3}\tN\t{4}\t{5}\t{6}\t{7}\t{8}\tAUTOSTAX\tNOTHING\t\t\t";
				strLine = string.Format(sgSPLTaxRow, expoTax);
				sw.WriteLine(strLine);
				#endregion

				#region "Save End Transaction line to .iif file"
				// ENDTRNS closes the single transaction and is padded with tabs like the other
				// lines.
				sw.WriteLine("ENDTRNS\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
				#endregion

				#region "Summary Count Line"
				strMsg = "Total Quote records = ";
				strMsg = strMsg + tblExportRecords.Rows.Count.ToString();
				strMsg = strMsg + ", Records written to file = " + lngCount.ToString();
				strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".iif";

				// The summary goes to the quote log as in ExportToQB.
				objQuote.addQuoteLogEntry(strMsg, "C_Export:QB13", false);
				#endregion
				return true;
			}
			catch (Exception ex)
			{
				// Only exceptions reach this point. The validation failures above return false
				// earlier, each showing its own message.
				objMisc.displayMessage(ex.Message, "C_Export:QB13");
				return false;
			}
			finally
			{
				// Closing here flushes whatever was written. When validation failed, sw is still
				// null and no file was created.
				if (sw != null)
				{
					sw.Close();
					sw.Dispose();
				}
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}
		#endregion
	}
}
