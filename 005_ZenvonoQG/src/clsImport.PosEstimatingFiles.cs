using System;
using System.Data;
using System.IO;
using System.Text;

namespace Zenvono.QG
{
	/// <summary>
	/// Importers for the files that the point-of-sale and estimating applications exchange with
	/// the Quote Generator. Each reads the layout that clsExport writes for the same application
	/// (ExportToPE, ExportToProfitMaster, ExportToPrism, ExportToQB, ExportToOGC; ProEstimator has
	/// no exporter of its own and uses the generic H-01/D-01/C-01 layout of ExportToGeneric) into
	/// tblImportFile, one product row per item line and one comment row per heading line.
	/// </summary>
	partial class clsImport
	{
		#region PE / Profit Master / Prism / QuickBooks / ProEstimator / OmniGrid

		/// <summary>
		/// Professional Estimating price file (prices.pe7): fixed-width lines of category (10),
		/// model (20), description (50), unit (10) and six prices of 10 each: regular, net 1 to
		/// net 4, and the price used.
		/// </summary>
		private bool OpenPE(string FileName)
		{
			const string strMappedApp = "PE";
			StreamReader objStreamReader = null;
			try
			{
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
				AddCommentRecord_ProjectHeader(strMappedApp);
				objStreamReader = new StreamReader(FileName, Encoding.UTF8);
				string strRecord = objStreamReader.ReadLine();
				while (strRecord != null)
				{
					string strCategory = GetFixedField(strRecord, 0, 10);
					string strSku = GetFixedField(strRecord, 10, 20);
					string strDescription = GetFixedField(strRecord, 30, 50);
					string strUnit = GetFixedField(strRecord, 80, 10);
					double dblPrice = ParseImportNumber(GetFixedField(strRecord, 140, 10));
					if (strSku.Length > 0)
					{
						AddImportFileProduct(strSku, strDescription, 0, dblPrice, strUnit, 1, "", strCategory, strMappedApp);
					}
					strRecord = objStreamReader.ReadLine();
				}
				return CheckImportFileRows(FileName, strMappedApp);
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, MSG_TITLE + ":PE", true, true);
				return false;
			}
			finally
			{
				if (objStreamReader != null)
					objStreamReader.Close();
			}
		}

		/// <summary>
		/// Profit Master / YardMaster parameter file: a ",,,," line and ten empty lines, then one
		/// "02,0,sku,description,qty,unit,unit price,price,weight" line per item. A line with no
		/// sku is a heading.
		/// </summary>
		private bool OpenProfitMaster(string FileName)
		{
			const string strMappedApp = "ProfitMaster";
			StreamReader objStreamReader = null;
			try
			{
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
				AddCommentRecord_ProjectHeader(strMappedApp);
				objStreamReader = new StreamReader(FileName, Encoding.UTF8);
				string strRecord = objStreamReader.ReadLine();
				while (strRecord != null)
				{
					string[] splitString = strRecord.Split(',');
					if (splitString.Length >= 9 && splitString[0].Trim() == "02")
					{
						string strSku = splitString[2].Trim();
						string strDescription = splitString[3].Trim();
						if (strSku.Length == 0)
						{
							AddCommentRecord("", strDescription, strMappedApp, "");
						}
						else
						{
							double dblQty = ParseImportNumber(splitString[4]);
							double dblRetail = ParseImportNumber(splitString[6]);
							double dblCost = ParseImportNumber(splitString[7]);
							AddImportFileProduct(strSku, strDescription, dblCost, dblRetail, splitString[5].Trim(), dblQty, "", "", strMappedApp);
						}
					}
					strRecord = objStreamReader.ReadLine();
				}
				return CheckImportFileRows(FileName, strMappedApp);
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, MSG_TITLE + ":PM", true, true);
				return false;
			}
			finally
			{
				if (objStreamReader != null)
					objStreamReader.Close();
			}
		}

		/// <summary>
		/// Prism quote file (.es1): a '|' separated customer line (last name, first name, company,
		/// address, city, state, zip, phone, home phone, fax, customer ID, price level, tax
		/// group), the quote name, then "description|unit|qty|retail|sku|price|vendor|alpha sku"
		/// lines; alpha sku -1 marks a comment line.
		/// </summary>
		private bool OpenPrism(string FileName)
		{
			const string strMappedApp = "Prism";
			StreamReader objStreamReader = null;
			try
			{
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
				AddCommentRecord_ProjectHeader(strMappedApp);
				objStreamReader = new StreamReader(FileName, Encoding.UTF8);
				string strRecord = objStreamReader.ReadLine();
				if (strRecord != null)
				{
					string[] splitCustomer = strRecord.Split('|');
					if (splitCustomer.Length >= 11)
					{
						objQuote.QuoteSoldToLastName = splitCustomer[0].Trim();
						objQuote.QuoteSoldToFirstName = splitCustomer[1].Trim();
						objQuote.QuoteSoldToCompanyName = splitCustomer[2].Trim();
						objQuote.QuoteSoldToAddress = splitCustomer[3].Trim();
						objQuote.QuoteSoldToCity = splitCustomer[4].Trim();
						objQuote.QuoteSoldToState = splitCustomer[5].Trim();
						objQuote.QuoteSoldToZip = splitCustomer[6].Trim();
						objQuote.QuoteSoldToPhone = splitCustomer[7].Trim();
						objQuote.QuoteSoldToFax = splitCustomer[9].Trim();
						objQuote.QuoteSoldToCustomerID = splitCustomer[10].Trim();
					}
					// The quote name line
					objStreamReader.ReadLine();
					strRecord = objStreamReader.ReadLine();
				}
				while (strRecord != null)
				{
					string[] splitString = strRecord.Split('|');
					if (splitString.Length >= 8)
					{
						string strDescription = splitString[0].Trim();
						if (splitString[7].Trim() == "-1")
						{
							AddCommentRecord("", strDescription, strMappedApp, "");
						}
						else
						{
							string strSku = splitString[4].Trim();
							double dblQty = ParseImportNumber(splitString[2]);
							double dblRetail = ParseImportNumber(splitString[3]);
							double dblCost = ParseImportNumber(splitString[5]);
							AddImportFileProduct(strSku, strDescription, dblCost, dblRetail, splitString[1].Trim(), dblQty, "", splitString[6].Trim(), strMappedApp);
						}
					}
					strRecord = objStreamReader.ReadLine();
				}
				return CheckImportFileRows(FileName, strMappedApp);
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, MSG_TITLE + ":Prism", true, true);
				return false;
			}
			finally
			{
				if (objStreamReader != null)
					objStreamReader.Close();
			}
		}

		/// <summary>
		/// QuickBooks estimate (.iif, tab separated): the CUST line gives the customer, each SPL
		/// line one item (amount and quantity negative, unit price, item description, memo with
		/// the unit). The file carries no SKU, so items get NA1, NA2 and so on.
		/// </summary>
		private bool OpenQuickBooks(string FileName)
		{
			const string strMappedApp = "QuickBooks";
			StreamReader objStreamReader = null;
			int iItem = 0;
			try
			{
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
				AddCommentRecord_ProjectHeader(strMappedApp);
				objStreamReader = new StreamReader(FileName, Encoding.UTF8);
				string strRecord = objStreamReader.ReadLine();
				while (strRecord != null)
				{
					string[] splitString = strRecord.Split('\t');
					if (splitString[0] == "CUST" && splitString.Length >= 15)
					{
						objQuote.QuoteSoldToAddress = splitString[2].Trim();
						objQuote.QuoteSoldToPhone = splitString[10].Trim();
						objQuote.QuoteSoldToFax = splitString[11].Trim();
						objQuote.QuoteSoldToCompanyName = splitString[12].Trim();
						objQuote.QuoteSoldToFirstName = splitString[13].Trim();
						objQuote.QuoteSoldToLastName = splitString[14].Trim();
					}
					if (splitString[0] == "SPL" && splitString.Length >= 9)
					{
						iItem++;
						double dblRetail = ParseImportNumber(splitString[5]);
						double dblQty = Math.Abs(ParseImportNumber(splitString[6]));
						AddImportFileProduct("NA" + iItem, splitString[7].Trim(), 0, dblRetail, splitString[8].Trim(), dblQty, "", "", strMappedApp);
					}
					strRecord = objStreamReader.ReadLine();
				}
				return CheckImportFileRows(FileName, strMappedApp);
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, MSG_TITLE + ":QB", true, true);
				return false;
			}
			finally
			{
				if (objStreamReader != null)
					objStreamReader.Close();
			}
		}

		/// <summary>
		/// ProEstimator: comma separated lines of the generic layout. H-01 gives the customer
		/// (first, last, company, address, city, state, zip, phone, fax, customer ID), D-01 an item
		/// (model, description, price, material, labor, unit, qty, misc, special, notes, phase),
		/// C-01 a comment.
		/// </summary>
		private bool OpenProEst(string FileName)
		{
			const string strMappedApp = "ProEstimator";
			StreamReader objStreamReader = null;
			try
			{
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
				AddCommentRecord_ProjectHeader(strMappedApp);
				objStreamReader = new StreamReader(FileName, Encoding.UTF8);
				string strRecord = objStreamReader.ReadLine();
				while (strRecord != null)
				{
					string[] splitString = strRecord.Split(',');
					switch (splitString[0].Trim())
					{
						case "H-01":
							if (splitString.Length >= 11)
							{
								objQuote.QuoteSoldToFirstName = splitString[1].Trim();
								objQuote.QuoteSoldToLastName = splitString[2].Trim();
								objQuote.QuoteSoldToCompanyName = splitString[3].Trim();
								objQuote.QuoteSoldToAddress = splitString[4].Trim();
								objQuote.QuoteSoldToCity = splitString[5].Trim();
								objQuote.QuoteSoldToState = splitString[6].Trim();
								objQuote.QuoteSoldToZip = splitString[7].Trim();
								objQuote.QuoteSoldToPhone = splitString[8].Trim();
								objQuote.QuoteSoldToFax = splitString[9].Trim();
								objQuote.QuoteSoldToCustomerID = splitString[10].Trim();
							}
							break;
						case "C-01":
							if (splitString.Length >= 2)
							{
								AddCommentRecord("", splitString[1].Trim(), strMappedApp, "");
							}
							break;
						case "D-01":
							if (splitString.Length >= 8)
							{
								string strNote = splitString.Length >= 11 ? splitString[10].Trim() : "";
								AddImportFileProduct(splitString[1].Trim(), splitString[2].Trim(), 0, ParseImportNumber(splitString[3]),
									splitString[6].Trim(), ParseImportNumber(splitString[7]), strNote, "", strMappedApp);
							}
							break;
					}
					strRecord = objStreamReader.ReadLine();
				}
				return CheckImportFileRows(FileName, strMappedApp);
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, MSG_TITLE + ":ProEst", true, true);
				return false;
			}
			finally
			{
				if (objStreamReader != null)
					objStreamReader.Close();
			}
		}

		/// <summary>
		/// OmniGrid estimate (.es1): two header lines, then "description|unit|qty|unit
		/// price|model|price" lines; a line with no model is a heading.
		/// </summary>
		private bool OpenOGC(string FileName)
		{
			const string strMappedApp = "OGC";
			StreamReader objStreamReader = null;
			try
			{
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
				AddCommentRecord_ProjectHeader(strMappedApp);
				objStreamReader = new StreamReader(FileName, Encoding.UTF8);
				// The customer and the description lines
				objStreamReader.ReadLine();
				objStreamReader.ReadLine();
				string strRecord = objStreamReader.ReadLine();
				while (strRecord != null)
				{
					string[] splitString = strRecord.Split('|');
					if (splitString.Length >= 6)
					{
						string strDescription = splitString[0].Trim();
						string strSku = splitString[4].Trim();
						if (strSku.Length == 0)
						{
							AddCommentRecord("", strDescription, strMappedApp, "");
						}
						else
						{
							double dblQty = ParseImportNumber(splitString[2]);
							double dblRetail = ParseImportNumber(splitString[3]);
							double dblCost = ParseImportNumber(splitString[5]);
							AddImportFileProduct(strSku, strDescription, dblCost, dblRetail, splitString[1].Trim(), dblQty, "", "", strMappedApp);
						}
					}
					strRecord = objStreamReader.ReadLine();
				}
				return CheckImportFileRows(FileName, strMappedApp);
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, MSG_TITLE + ":OGC", true, true);
				return false;
			}
			finally
			{
				if (objStreamReader != null)
					objStreamReader.Close();
			}
		}

		#endregion

		#region Import row helpers

		/// <summary>
		/// Adds one product row to tblImportFile in the column order the other importers use.
		/// A SKU found in tblProducts takes the catalogue's description, unit, cost and retail;
		/// otherwise the file's values stand and the retail comes from the cost and the default
		/// margin when the file gives no retail.
		/// </summary>
		private void AddImportFileProduct(string strSku, string strDescription, double dblCost, double dblRetail,
			string strUnit, double dblQty, string strNote, string strItemType, string strMappedApp)
		{
			double dblMargin = objQuote.objData.DefaultMarginRate;
			double dblMarkup = 0;
			bool blnPriceNotSet = true;

			strExpr = "Sku = '" + strSku.Replace("'", "''") + "'";
			DataRow[] drProducts = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
			foreach (DataRow drProduct in drProducts)
			{
				strDescription = drProduct[1].ToString();
				strUnit = drProduct[2].ToString();
				dblCost = (double)drProduct[4];
				dblRetail = (double)drProduct[5];
				blnPriceNotSet = false;
			}
			if (dblRetail == 0 && dblCost > 0)
			{
				dblRetail = objQuote.calculateRetail(dblCost, dblMargin, true);
			}
			if (dblCost > 0)
			{
				dblMarkup = objQuote.calculateMarkup(dblCost, dblRetail);
				dblMargin = objQuote.calculateMargin(dblCost, dblRetail);
			}
			double dblProductTotal = objQuote.calculateProductTotal(dblQty, dblRetail, 0);

			DataRow objDR = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
			objDR[0] = strSku;
			objDR[1] = strDescription;
			objDR[2] = dblCost;
			objDR[3] = dblMargin;
			objDR[4] = dblMarkup;
			objDR[5] = dblRetail;
			objDR[6] = strUnit;
			objDR[7] = dblQty;
			objDR[8] = dblProductTotal;
			objDR[9] = strNote;
			objDR[10] = strMappedApp;
			objDR[11] = "";
			objDR[12] = 0;
			objDR[13] = 0;
			objDR[14] = 0;
			objDR[15] = 0;
			objDR[16] = objQuote.setPriceLevel(strSku, dblRetail);
			objDR[17] = "";
			objDR[18] = false;
			objDR[19] = "";
			objDR[20] = "";
			objDR[21] = "";
			objDR[22] = "";
			objDR[23] = blnPriceNotSet;
			objDR[24] = "";
			objDR[25] = "";
			objDR[26] = false;
			objDR[27] = "";
			objDR[28] = objQuote.objData.OptionApplyTax1RateYN;
			objDR[29] = objQuote.objData.OptionApplyTax2RateYN;
			objDR[30] = strItemType;
			objDR[31] = objQuote.objData.OptionApplyTax3RateYN;
			objDR[32] = 0;
			objDR[33] = "";
			objDR[34] = "";
			objDR[35] = dblCost;
			objDR[36] = dblCost;
			objDR[37] = strUnit;
			objDR[38] = dblQty;
			objDR[39] = true;
			objDR[40] = dblCost;
			objDR[41] = 1;
			for (int i = 42; i <= 52; i++)
			{
				objDR[i] = 0;
			}
			for (int i = 53; i <= 58; i++)
			{
				objDR[i] = "";
			}
			objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objDR);
		}

		/// <summary>
		/// Reports a file that gave no rows beyond the project header; the import still goes on.
		/// </summary>
		private bool CheckImportFileRows(string FileName, string strMappedApp)
		{
			if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count <= 1)
			{
				strMsg = FileName + " contained NO Products to Import";
				objMisc.displayMessage(strMsg, MSG_TITLE + ":" + strMappedApp, false, true);
			}
			return true;
		}

		private static string GetFixedField(string strRecord, int iStart, int iLength)
		{
			if (strRecord.Length <= iStart)
				return "";
			if (strRecord.Length < iStart + iLength)
				return strRecord.Substring(iStart).Trim();
			return strRecord.Substring(iStart, iLength).Trim();
		}

		/// <summary>
		/// A number from an import field (a sign allowed); empty or non-numeric text gives 0, as in the other
		/// importers.
		/// </summary>
		private double ParseImportNumber(string strIn)
		{
			strIn = objMisc.checkPriceStringForDecimal(strIn.Trim(), false);
			if (strIn.Length == 0 || objMisc.testForNonNumericCharacters(strIn, true, true))
				return 0;
			return Double.Parse(strIn);
		}

		#endregion
	}
}
