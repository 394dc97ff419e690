/*
 * Loads settings and reference tables into the fields of clsData and its shared dsData set, and
 * runs several product import and export jobs. Option values come from an XML file read against a
 * schema. Protection flags and passwords come from single-value queries on tblSystem. Two
 * line-based text files fill tblDToolsWoodTypes and tblLPakSkus. SetPaths must run first, because
 * every file path is m_strPath_Data plus a relative part. Exceptions raised inside each try block
 * are reported through classMisc.displayMessage with a short code, and the populate_ methods
 * signal that failure by returning false.
 */
using System;
using System.Xml;
using System.Data;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using System.Runtime;
using System.Security.Cryptography;
using System.Text;
using System.Diagnostics;

namespace Zenvono.QG
{
	public partial class clsData
	{ 
		/// <summary>
		/// Copies the options file's row into the class fields by column position, then copies the
		/// file's price-level table into dsData.
		/// </summary>
		private void populateOptionMembers()
		{
			string strVar = "";
			DataSet dsOptions = new DataSet();
			
			try
			{
				// The table is cleared first, so repeated calls replace the price levels instead
				// of adding to them.
				if (dsData.Tables["tblPriceLevel"] != null)
				{
					dsData.Tables["tblPriceLevel"].Rows.Clear();
				}

				clsUpdateXML objUpdateXML = new clsUpdateXML();
				// read options xml into a dataset variable
				objUpdateXML.ValidateXML("QGoptions", "QGoptions");

				// Loading the schema first gives the columns their types, and IgnoreSchema makes
				// ReadXml keep that schema instead of any inline one. The direct (double) and
				// (int) casts below rely on these typed columns. An empty numeric cell comes back
				// as DBNull, and the cast then throws.
				dsOptions.ReadXmlSchema(m_strPath_Data + @"Schemas\QGoption.xsd");
				dsOptions.ReadXml(m_strPath_Data + @"Data\QGoptions.xml", XmlReadMode.IgnoreSchema);
				XmlDataDocument xmlOptions = new XmlDataDocument(dsOptions);
				// Every row sets every field, so with several rows the last one wins; with no rows
				// the fields keep their previous values.
				foreach (DataRow dr in dsOptions.Tables["QGoptions"].Rows)
				{
					// Columns are taken by index, not by name, so the schema's column order must
					// match these numbers exactly. Indexes 100 and 101 are not read.
					this.ModificationDate = dr[1].ToString();
					// Convert.ToBoolean on a string accepts only "True" or "False", in any letter
					// case. Any other text, including an empty cell, throws FormatException.
					// Loading then stops at that column: earlier fields are already set and later
					// ones are left unchanged.
					this.MandatorySoldToCustIDYN = System.Convert.ToBoolean(dr[2].ToString()); 
					this.MandatorySoldToCNameYN = System.Convert.ToBoolean(dr[3].ToString()); 
					this.MandatorySoldToFNameYN = System.Convert.ToBoolean(dr[4].ToString()); 
					this.MandatorySoldToLNameYN = System.Convert.ToBoolean(dr[5].ToString()); 
					this.MandatorySoldToAddressYN = System.Convert.ToBoolean(dr[6].ToString()); 
					this.MandatorySoldToCityYN = System.Convert.ToBoolean(dr[7].ToString()); 
					this.MandatorySoldToStateYN = System.Convert.ToBoolean(dr[8].ToString()); 
					this.MandatorySoldToZipYN = System.Convert.ToBoolean(dr[9].ToString()); 
					this.MandatorySoldToCountryYN = System.Convert.ToBoolean(dr[10].ToString()); 
					this.MandatorySoldToPhoneYN = System.Convert.ToBoolean(dr[11].ToString()); 
					this.MandatorySoldToFaxYN = System.Convert.ToBoolean(dr[12].ToString()); 
					this.MandatorySoldToEmailYN = System.Convert.ToBoolean(dr[13].ToString()); 
					this.MandatorySoldToPOYN = System.Convert.ToBoolean(dr[14].ToString()); 
					this.MandatoryQuoteValidationValueYN = System.Convert.ToBoolean(dr[15].ToString());
					this.MandatoryEstimatorNotesYN = System.Convert.ToBoolean(dr[16].ToString());
					this.MandatoryEstimatorNameYN = System.Convert.ToBoolean(dr[17].ToString());
					this.VerifyCustInfoYN = System.Convert.ToBoolean(dr[18].ToString()); 
					this.VerifyCustInfoOnSaveYN = System.Convert.ToBoolean(dr[19].ToString()); 
					this.VerifyCustInfoOnExportYN = System.Convert.ToBoolean(dr[20].ToString()); 
					this.VerifyCustInfoOnReportYN = System.Convert.ToBoolean(dr[21].ToString()); 
					this.VerifyProductInfoYN = System.Convert.ToBoolean(dr[22].ToString()); 
					this.VerifyProductInfoOnSaveYN = System.Convert.ToBoolean(dr[23].ToString()); 
					this.VerifyProductInfoOnExportYN = System.Convert.ToBoolean(dr[24].ToString()); 
					this.VerifyProductInfoOnReportYN = System.Convert.ToBoolean(dr[25].ToString()); 
					this.MandatoryProductSkuYN = System.Convert.ToBoolean(dr[26].ToString()); 
					this.DeleteProductSkuYN = System.Convert.ToBoolean(dr[27].ToString());
					this.MandatoryProductNameYN = System.Convert.ToBoolean(dr[28].ToString()); 
					this.MandatoryProductCostYN = System.Convert.ToBoolean(dr[29].ToString()); 
					this.MandatoryProductQtyYN = System.Convert.ToBoolean(dr[30].ToString()); 
					this.MandatoryProductRetailYN = System.Convert.ToBoolean(dr[31].ToString()); 
					this.MandatoryProductTotalYN = System.Convert.ToBoolean(dr[32].ToString()); 
					this.DisplayProductValidationMsgYN = System.Convert.ToBoolean(dr[33].ToString());
					this.CancelActionYN = System.Convert.ToBoolean(dr[34].ToString()); 
					this.EnableTypeAheadYN = System.Convert.ToBoolean(dr[35].ToString()); 
					this.EditCostColumnYN = System.Convert.ToBoolean(dr[36].ToString()); 
					this.strDefaultState = dr[37].ToString(); 
					this.strDefaultCountry = dr[38].ToString(); 
					this.dblDefaultMarginRate = (double) dr[39];  
					this.dblDefaultMarkupRate = (double) dr[40];  
					this.iStockItemSearchSelectionMethod = System.Convert.ToInt32(dr[41].ToString());
					this.dblGrandTotalAdjustmentRate = (double) dr[42];  

					this.strCompanyName = dr[43].ToString(); 
					this.strCompanyAddress = dr[44].ToString(); 
					this.strCompanyCity = dr[45].ToString(); 
					this.strCompanyState = dr[46].ToString(); 
					this.strCompanyZip = dr[47].ToString(); 
					this.strCompanyCountry = dr[48].ToString(); 
					this.strCompanyPhone = dr[49].ToString(); 
					this.strCompanyFax = dr[50].ToString(); 
					this.strCompanyEmail = dr[51].ToString(); 
					this.strCompanyWebsite = dr[52].ToString();
					this.strCompanyContactName = dr[53].ToString(); 
					this.strCompanyLogoFileName = dr[54].ToString();
					this.strCompanyBannerFileName = dr[55].ToString();
					this.strCompanyDisclaimerFileName = dr[56].ToString();

					this.strTax1Name = dr[57].ToString(); 
					this.strTax2Name = dr[58].ToString(); 
					this.dblTax1Rate = (double) dr[59]; 
					this.dblTax2Rate = (double) dr[60]; 
					this.DefaultRateTypeMarginYN = System.Convert.ToBoolean(dr[61].ToString()); 
					this.PassZeroPricingOnPriceUpdateYN = System.Convert.ToBoolean(dr[62].ToString());
					this.ApplyTax1RateYN = System.Convert.ToBoolean(dr[63].ToString()); 
					this.ApplyTax2RateYN = System.Convert.ToBoolean(dr[64].ToString());
					this.DisplayExportFilterGroupOptionsYN = System.Convert.ToBoolean(dr[65].ToString());
					this.UpdatePricesOnlyYN = System.Convert.ToBoolean(dr[66].ToString());
					this.m_RunExportExternalProgramYN = System.Convert.ToBoolean(dr[67].ToString());
					this.m_strExportExternalProgram = dr[68].ToString();
					this.m_strDefaultPOS = dr[69].ToString();
					this.m_dblCostDiscount = (double) dr[70];
					this.m_strDToolsSortOrder = dr[71].ToString();
					this.m_AddOrderCommentsYN = System.Convert.ToBoolean(dr[72].ToString());

					this.strTax3Name = dr[73].ToString(); 
					this.dblTax3Rate = (double) dr[74]; 
					this.ApplyTax3RateYN = System.Convert.ToBoolean(dr[75].ToString());

					this.m_Export_UseLocalFolderYN = System.Convert.ToBoolean(dr[76].ToString());
					this.m_Export_strLocalFolder = dr[77].ToString();
					this.m_Export_strServerAddress = dr[78].ToString();
					this.m_Export_strUserName = dr[79].ToString();
					strVar = "";
					// An empty stored value means no password, and only non-empty text is passed
					// to clsEncrypt.Decrypt with its fixed key string.
					if (dr[80].ToString().Length > 0)
					{
						strVar = clsEncrypt.Decrypt(dr[80].ToString(), "<EXPORT_PASSWORD_KEY>");
					}
					this.m_Export_strPassword = strVar;
					this.m_Export_strServerFolder = dr[81].ToString();
					this.m_Export_iServerPort = (int) dr[82];
					this.m_Export_strTransferMode = dr[83].ToString();
					this.m_Export_strTransferProtocol = dr[84].ToString();
					this.m_Saving_strLocalFolder = dr[85].ToString();
					this.m_Export_strTransferType = dr[86].ToString();
					this.m_UseDefaultLogoFileYN = System.Convert.ToBoolean(dr[87].ToString());
					this.m_UseDefaultBannerFileYN = System.Convert.ToBoolean(dr[88].ToString());
					this.m_Saving_AutoSaveYN = System.Convert.ToBoolean(dr[89].ToString());
					this.m_strdbBUP = dr[90].ToString(); 
					this.m_HideSensitivePricesYN = System.Convert.ToBoolean(dr[91].ToString());

					this.m_RequiresAuthenticationYN = System.Convert.ToBoolean(dr[92].ToString());
					this.m_ModifyEMailYN = System.Convert.ToBoolean(dr[93].ToString());
					this.m_iPort = (int) dr[94];
					this.m_strHost= dr[95].ToString();
					this.m_strEMailBody= dr[96].ToString();
					this.m_strEMailSubject= dr[97].ToString();
					this.m_strUserName= dr[98].ToString();
					// Follows the same empty-means-none rule as the export password, but uses its
					// own key string.
					strVar = dr[99].ToString();
					if (strVar.Length > 0)
					{
						strVar= clsEncrypt.Decrypt(strVar,"<EMAIL_PASSWORD_KEY>");
					}
					this.m_strUserPassword = strVar;

					this.m_RndLFlengthsYN = System.Convert.ToBoolean(dr[102].ToString());
					this.m_KeepAppOpenYN = System.Convert.ToBoolean(dr[103].ToString());
					this.m_AssignPriceLevelPriceToRetailYN = System.Convert.ToBoolean(dr[104].ToString());
					this.m_iCustomerPriceAssignmentID = (int) dr[105];
					//COST
					this.m_UseOseOptionsYN = System.Convert.ToBoolean(dr[106].ToString());
					this.m_dblCommission = (double) dr[107];
					this.m_iImportPricingMethod2020 = (int) dr[108];
					this.m_iCostMsgID = (int) dr[109];
					//COST Comm
					this.m_dblCommissionBase = (double) dr[110];

					this.m_UsePricelLevelFactorValueYN = System.Convert.ToBoolean(dr[111].ToString());

					this.m_UseSameExportFileNameYN = System.Convert.ToBoolean(dr[112].ToString());
					this.m_strExportFileName = dr[113].ToString();

					this.m_strTax1Method = dr[114].ToString();
					this.m_strTax2Method = dr[115].ToString();
					this.m_strTax3Method = dr[116].ToString();

					this.m_strExportFolder_ISP= dr[117].ToString();
				}
				
				// ImportRow copies each row with its values into dsData's table. If the options
				// file has no tblPriceLevel table, this loop throws and the catch reports it after
				// all fields have been set.
				foreach (DataRow dr in dsOptions.Tables["tblPriceLevel"].Rows)
				{
					dsData.Tables["tblPriceLevel"].ImportRow(dr);
				}

			}
			catch (System.Exception exp)
			{
				classMisc.displayMessage(exp.Message, "Data:POM",true,true);
			}
			finally
			{
				// The temporary dataset is disposed in every case; values already copied into
				// fields and into dsData stay.
				dsOptions.Dispose();
			}
		}
		/// <summary>
		/// Reads ten tblSystem settings, each with its own query. A null or DBNull result gives
		/// false for a flag and an empty string for a password.
		/// </summary>
		private void populateOptionMembers_FromDbase()
		{
			try
			{
				object objResult;
				clsDB_SQL objDB = new clsDB_SQL();
				strSQL = "SELECT PP_MasterYN FROM tblSystem";
				objResult = objDB.GetValue(strSQL);
				// Both null and DBNull are checked before casting, because casting DBNull to bool
				// throws InvalidCastException.
				if (Convert.IsDBNull(objResult) || objResult == null)
				{
					this.m_PswrdProtect_MasterYN = false;
				}
				else
				{
					// The direct cast requires the column value to arrive as a bool.
					this.m_PswrdProtect_MasterYN = (bool)objResult;
				}

				strSQL = "SELECT PP_OptionsYN FROM tblSystem";
				objResult = objDB.GetValue(strSQL);
				if (Convert.IsDBNull(objResult) || objResult == null)
				{
					this.m_PswrdProtect_OptionsYN = false;
				}
				else
				{
					this.m_PswrdProtect_OptionsYN = (bool)objResult;
				}

				strSQL = "SELECT PP_MappingYN FROM tblSystem";
				objResult = objDB.GetValue(strSQL);
				if (Convert.IsDBNull(objResult) || objResult == null)
				{
					this.m_PswrdProtect_MappingYN = false;
				}
				else
				{
					this.m_PswrdProtect_MappingYN = (bool)objResult;
				}

				strSQL = "SELECT PP_GroupsYN FROM tblSystem";
				objResult = objDB.GetValue(strSQL);
				if (Convert.IsDBNull(objResult) || objResult == null)
				{
					this.m_PswrdProtect_GroupsYN = false;
				}
				else
				{
					this.m_PswrdProtect_GroupsYN = (bool)objResult;
				}

				strSQL = "SELECT PP_ReportDesignerYN FROM tblSystem";
				objResult = objDB.GetValue(strSQL);
				if (Convert.IsDBNull(objResult) || objResult == null)
				{
					this.m_PswrdProtect_ReportDesignerYN = false;
				}
				else
				{
					this.m_PswrdProtect_ReportDesignerYN = (bool)objResult;
				}

				strSQL = "SELECT Pswrd_Master FROM tblSystem";
				objResult = objDB.GetValue(strSQL);
				if (Convert.IsDBNull(objResult) || objResult == null)
				{
					this.m_strPswrd_Master = "";
				}
				else
				{
					// Password columns must arrive as strings, or the cast throws.
					this.m_strPswrd_Master = (string) objResult;
				}

				strSQL = "SELECT Pswrd_Options FROM tblSystem";
				objResult = objDB.GetValue(strSQL);
				if (Convert.IsDBNull(objResult) || objResult == null)
				{
					this.m_strPswrd_Options = "";
				}
				else
				{
					this.m_strPswrd_Options = (string) objResult;
				}

				strSQL = "SELECT Pswrd_Mapping FROM tblSystem";
				objResult = objDB.GetValue(strSQL);
				if (Convert.IsDBNull(objResult) || objResult == null)
				{
					this.m_strPswrd_Mapping = "";
				}
				else
				{
					this.m_strPswrd_Mapping = (string) objResult;
				}

				strSQL = "SELECT Pswrd_Groups FROM tblSystem";
				objResult = objDB.GetValue(strSQL);
				if (Convert.IsDBNull(objResult) || objResult == null)
				{
					this.m_strPswrd_Groups = "";
				}
				else
				{
					this.m_strPswrd_Groups = (string) objResult;
				}

				strSQL = "SELECT Pswrd_ReportDesigner FROM tblSystem";
				objResult = objDB.GetValue(strSQL);
				if (Convert.IsDBNull(objResult) || objResult == null)
				{
					this.m_strPswrd_ReportDesigner = "";
				}
				else
				{
					this.m_strPswrd_ReportDesigner = (string)objResult;
				}
			}
			catch (System.Exception exp)
			{
				// An exception in any query skips all later queries, and their fields keep their
				// earlier values.
				classMisc.displayMessage(exp.Message, "Data:POM_FD",true,true);
			}
		}
		/// <summary>
		/// Reads a file made of fixed five-line records. The first line of a record is an integer
		/// id and the second its description. The third and fourth lines are ignored, and the fifth
		/// completes the record. Returns false when the table is missing or reading fails.
		/// </summary>
		private bool populate_tblDToolsWoodTypes(string FileName)
		{

			int iRI = 1;
			int I = 0;
			string strDescription = "";
			string strLine;
			FileStream objFileStream = null;
			StreamReader objStreamReader = null;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				if (dsData.Tables["tblDToolsWoodTypes"] == null)
				{
					return false;
				}
				dsData.Tables["tblDToolsWoodTypes"].Rows.Clear();

				objFileStream = new FileStream(FileName, FileMode.Open);
				objStreamReader = new StreamReader(objFileStream, System.Text.Encoding.UTF8);
				strLine = objStreamReader.ReadLine();
				while (!(strLine == null))
				{
					// iRI is the position within the current record, 1 to 5. For example, the
					// lines "12", "Oak", "a", "b", "c" add the row (12, "Oak"). The fifth line
					// sets iRI to 0, and the increment below brings it back to 1 for the next
					// record's first line.
					if (iRI == 1)
					{
						// A non-numeric first line throws, and the method returns false with the
						// rows added so far left in the table.
						I = Convert.ToInt32(strLine);
					}
					if (iRI == 2)
					{
						strDescription = strLine;
					}
	
					if (iRI == 5)
					{
						DataRow dr = dsData.Tables["tblDToolsWoodTypes"].NewRow();
						dr[0] = I;
						dr[1] = strDescription;
						dsData.Tables["tblDToolsWoodTypes"].Rows.Add(dr);
	
						//reset
						iRI = 0;
						I = 0;
						strDescription = "";
	
					}
					
					strLine = objStreamReader.ReadLine();
					iRI++;
				}

				// A trailing record of fewer than five lines is dropped without any message.
				return true;	
			}
			catch (System.Exception exp)
			{
				classMisc.displayMessage(exp.Message, "Data:DTWT",true,true);
				return false;
			}
			finally
			{
				// Closing in finally releases the file handle even when parsing fails partway.
				if (objFileStream != null)
				{
					objFileStream.Close();
				}
				if (objStreamReader != null)
				{
					objStreamReader.Close();
				}
				
				Cursor.Current = Cursors.Default;
				 
			}
		}
		
		/// <summary>
		/// Reads records that run from "BEGIN SKU" to "END SKU", with one "NAME|value" line per
		/// field. Fields are checked in a fixed order, and each check reads the next line only when
		/// the current line matches. A field that is absent is therefore just passed over, while a
		/// field that appears out of that order is not recognised in that pass and is consumed by
		/// the read at the end of the loop.
		/// </summary>
		private bool populate_tblLPakSkus(string FileName)
		{
			long lRecordsRead = 0;
			int intType = 0;
			int intWoodtType = 0;
			double dblThickness = 0;
			double dblWidth = 0d;
			double dblLength = 0d;
			double decRetailPrice = 0;
			string strColumnRead = "";
			string strSku = "";
			string strUserSku = "";
			string strDescription = "";
			string strComponentName = "";
			string strMfgSku = "";
			string strMfgName = "NA";
			string strMfgId = "";
			string strLine = "";
			string strUnits = "";
			string[] aVals;
	
			FileStream objFileStream =null;
			StreamReader objStreamReader = null;
			
			// The value is the text after the first '|'.
			char[] aSplit = new char[1] {'|'};
			try
			{
				Cursor.Current = Cursors.WaitCursor;
			
				clsCultural objConvert = new clsCultural();
				if (dsData.Tables["tblLPakSkus"] == null)
				{
					return false;
				}
				dsData.Tables["tblLPakSkus"].Rows.Clear();
	
				objFileStream = new FileStream(FileName, FileMode.Open);
				objStreamReader = new StreamReader(objFileStream, System.Text.Encoding.UTF8);
				
				bool bFirst = true;
				strLine = objStreamReader.ReadLine();
				
				while (!(strLine == null))
				{
					if (bFirst)
					{
						//disregard the first line
						strLine = objStreamReader.ReadLine();
						bFirst = false;
					}
					//1st line is the BEGIN
					if (strLine.StartsWith("BEGIN SKU"))
					{
						strLine = objStreamReader.ReadLine();
					}
					
					//Sku 2nd line
					if (strLine.StartsWith("SKU"))
					{
						strColumnRead = "SKU";
						aVals = strLine.Split(aSplit);
						// Only index 1 is used, so "SKU|ABC|x" yields "ABC", and a line without a
						// '|' leaves the previous value in place.
						for (int i = 0; i < aVals.Length; i++)
						{
							if (i == 1)
							{
								strSku = aVals[i];
							}
						}
						strLine = objStreamReader.ReadLine();
					}
					//user_sku 3rd line
					if (strLine.StartsWith("USER_SKU"))
					{
						strColumnRead = "USER_SKU";
						aVals = strLine.Split(aSplit);
						for (int i = 0; i < aVals.Length; i++)
						{
							if (i == 1)
							{
								strUserSku = aVals[i];
							}
						}
						strLine = objStreamReader.ReadLine();
					}
					
					//mfg_sku 4th line
					if (strLine.StartsWith("MFG_SKU"))
					{
						strColumnRead = "MFG_SKU";
						aVals = strLine.Split(aSplit);
						for (int i = 0; i < aVals.Length; i++)
						{
							if (i == 1)
							{
								strMfgSku = aVals[i];
							}
						}
						strLine = objStreamReader.ReadLine();
					}
					//Mfg_Name 5th line
					if (strLine.StartsWith("MFG_NAME"))
					{
						strColumnRead = "MFG_NAME";
						aVals = strLine.Split(aSplit);
						for (int i = 0; i < aVals.Length; i++)
						{
							if (i == 1)
							{
								strMfgName = aVals[i];
							}
						}
						strLine = objStreamReader.ReadLine();
					}
					
					//Mfg_ID 6th line
					if (strLine.StartsWith("MFG_ID"))
					{
						strLine = objStreamReader.ReadLine();
					}
					//Type 7th line
					if (strLine.StartsWith("TYPE"))
					{
						strColumnRead = "TYPE";
						aVals = strLine.Split(aSplit);
						for (int i = 0; i < aVals.Length; i++)
						{
							if (i == 1)
							{
								string strValue = "";
								strValue = aVals[i];
								if (strValue.Length > 0)
								{
									// ToInt16 limits TYPE to -32768 through 32767, and a larger
									// value throws OverflowException. An empty value becomes -1.
									intType = System.Convert.ToInt16(strValue);
								}
								else
								{
									intType = -1;
								}
							}
						}
						strLine = objStreamReader.ReadLine();
					}
					
					//Woodtype 8th line
					if (strLine.StartsWith("WOODTYPE"))
					{
						strColumnRead = "WOODTYPE";
						aVals = strLine.Split(aSplit);
						for (int i = 0; i < aVals.Length; i++)
						{
							if (i == 1)
							{
								string strValue = "";
								strValue = aVals[i];
								if (strValue.Length > 0)
								{
									// An empty WOODTYPE becomes -1, not 0.
									intWoodtType = Convert.ToInt32(strValue);
								}
								else
								{
									intWoodtType = -1;

								}
							}
						}
						strLine = objStreamReader.ReadLine();
					}
					//Coverage 9th line
					if (strLine.StartsWith("COVERAGE"))
					{
						strLine = objStreamReader.ReadLine();
					}

					//Minimum Length 10th line
					if (strLine.StartsWith("MINIMUM_LENGTH"))
					{
						strLine = objStreamReader.ReadLine();
					}

					//Thickness 11th line
					if (strLine.StartsWith("THICKNESS"))
					{
						strColumnRead = "THICKNESS";
						aVals = strLine.Split(aSplit);
						for (int i = 0; i < aVals.Length; i++)
						{
							if (i == 1)
							{
								string strValue = "";
								strValue = aVals[i];
								if (strValue.Length > 0)
								{
									// Decimal values go through
									// clsCultural.Convert_StringToDouble, and an empty THICKNESS,
									// WIDTH, LENGTH or RETAIL_PRICE becomes 0.
									dblThickness =objConvert.Convert_StringToDouble(strValue);
								}
								else
								{
									dblThickness =0;
								}
							}
						}
						strLine = objStreamReader.ReadLine();
					}
					//Width 12th line
					if (strLine.StartsWith("WIDTH"))
					{
						strColumnRead = "WIDTH";
						aVals = strLine.Split(aSplit);
						for (int i = 0; i < aVals.Length; i++)
						{
							if (i == 1)
							{
								string strValue = "";
								strValue = aVals[i];
								if (strValue.Length > 0)
								{
									dblWidth = objConvert.Convert_StringToDouble(strValue);
								}
								else
								{
									dblWidth = 0;
								}
							}
						}
						strLine = objStreamReader.ReadLine();
					}
	
					//Length 13th line
					if (strLine.StartsWith("LENGTH"))
					{
						strColumnRead = "LENGTH";
						aVals = strLine.Split(aSplit);
						for (int i = 0; i < aVals.Length; i++)
						{
							if (i == 1)
							{
								string strValue = "";
								strValue = aVals[i];
								if (strValue.Length > 0)
								{
									dblLength = objConvert.Convert_StringToDouble(strValue);
								}
								else
								{
									dblLength =0;
								}
							}
						}
						strLine = objStreamReader.ReadLine();
					}
					
					//Description 14th line
					if (strLine.StartsWith("DESCRIPTION"))
					{
						strColumnRead = "DESCRIPTION";
						aVals = strLine.Split(aSplit);
						for (int i = 0; i < aVals.Length; i++)
						{
							if (i == 1)
							{
								strDescription = aVals[i];
							}
						}
						strLine = objStreamReader.ReadLine();
					}
					
					//Category List 15th line
					if (strLine.StartsWith("COMPONENT_NAME"))
					{
						strColumnRead = "COMPONENT_NAME";
						aVals = strLine.Split(aSplit);
						for (int i = 0; i < aVals.Length; i++)
						{
							if (i == 1)
							{
								strComponentName = aVals[i];
							}
						}
						strLine = objStreamReader.ReadLine();
					}

					// Units
					if (strLine.StartsWith("UNITS"))
					{
						strColumnRead = "UNITS";
						aVals = strLine.Split(aSplit);
						for (int i = 0; i < aVals.Length; i++)
						{
							if (i == 1)
							{
								strUnits = aVals[i];
							}
						}
						strLine = objStreamReader.ReadLine();
					}


					//Retail Price 16th line
					if (strLine.StartsWith("RETAIL_PRICE"))
					{
						strColumnRead = "RETAIL_PRICE";
						aVals = strLine.Split(aSplit);
						for (int i = 0; i < aVals.Length; i++)
						{
							if (i == 1)
							{
								string strValue = "";
								strValue = aVals[i];
								if (strValue.Length > 0)
								{
									decRetailPrice = objConvert.Convert_StringToDouble(strValue);
								}
								else
								{
									decRetailPrice = 0;
								}
							}
						}
						strLine = objStreamReader.ReadLine();
					}

					if (strLine.StartsWith("COST"))
					{
						strLine = objStreamReader.ReadLine();
					}
					if (strLine.StartsWith("PRICE2"))
					{
						strLine = objStreamReader.ReadLine();
					}
					if (strLine.StartsWith("PRICE3"))
					{
						strLine = objStreamReader.ReadLine();
					}
					if (strLine.StartsWith("PRICE4"))
					{
						strLine = objStreamReader.ReadLine();
					}
					if (strLine.StartsWith("PRICE5"))
					{
						strLine = objStreamReader.ReadLine();
					}
					if (strLine.StartsWith("END SKU"))
					{
						strColumnRead = "END SKU";
						//only add if this is a Base Lpak Sku
						if (intType <= 3840)
						{
							DataRow dr = dsData.Tables["tblLPakSkus"].NewRow();
							dr[0] = strSku;
							dr[1] = strDescription;
							dr[2] = intType;
							dr[3] = intWoodtType;
							dr[4] = strUserSku;
							dr[5] = strMfgSku;
							dr[6] = strMfgId;
							dr[7] = strMfgName;
							dr[8] = dblThickness;
							dr[9] = dblWidth;
							dr[10] = dblLength;
							dr[11] = strUnits;
							dr[12] = decRetailPrice;
							dr[13] = strComponentName;
							dsData.Tables["tblLPakSkus"].Rows.Add(dr);
							lRecordsRead++;
						}
						//reset
						intType = 0;
						intWoodtType = 0;
						strSku = "";
						strUserSku = "";
						strDescription = "";
						strComponentName = "";
						strMfgSku = "";
						strMfgId = "";
						strMfgName = "";
						dblThickness = 0;
						dblWidth = 0;
						dblLength = 0;
						// This read and the one at the end of the loop both run after END SKU, so
						// the line directly after END SKU is never checked.
						strLine = objStreamReader.ReadLine();
					}
					// A null line ends the loop. If the file ends inside a record, the next
					// StartsWith call runs on a null line and throws, and the catch reports it.
					strLine = objStreamReader.ReadLine();
				}
				
				return true;
			}
			catch (System.Exception exp)
			{
				// The message says whether any record was stored. When some were, it adds the
				// count, the last SKU, the field being read, the current line and the file name.
				msg = exp.Message;
				if (lRecordsRead == 0)
				{
					msg = msg + "\nMake sure Sku file has records !";
				}
				else
				{
					msg = msg + "\nRecords read in = " + lRecordsRead;
					msg = msg + "\nLast know Sku read in = " + strSku;
					msg = msg + "\nLast Column read = " + strColumnRead;
					msg = msg + "\nLine value = " + strLine;
					msg = msg + "\nSku File = " + FileName;
				}
				classMisc.displayMessage(msg, "Data:Import DTool Skus",true,true);
				return false;
			}
			finally
			{
				if (objFileStream != null)
				{
					objFileStream.Close();
				}
				if (objStreamReader != null)
				{
					objStreamReader.Close();
				}
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
			
		}
		
		/// <summary>
		/// The fallback folder ends with a backslash because callers append relative parts such as
		/// "Schemas\" directly, so a registry value must end with one too.
		/// </summary>
		private void SetPaths()
		{
			try
			{
				m_strPath_Data = "";

				m_strPath_Data = clsRegistry.ReadRegistry("QG","DataPath");

				if (string.IsNullOrEmpty(m_strPath_Data))
				{
					m_strPath_Data = @"C:\Users\Public\Documents\Zenvono\QG\";
				}
			}
			catch (System.Exception exp)
			{
				classMisc.displayMessage(exp.Message, "Data:SP",true,true);
			}
		}

		/// <summary>
		/// For each product row, writes its sku and description into the tblMSkus rows whose
		/// UserSku equals that sku and whose CadSoftSku is still empty. Mappings already made are
		/// never overwritten.
		/// </summary>
		public void AutoMapProducts_Cadsoft(StatusBarPanel Panel1)
		{
			long lRecordsRead = 0;
			string strSku = "";
			string strDescription = "";
			try
			{
				clsDB_SQL objDB_SQL = new clsDB_SQL();
				foreach (DataRow dr in dsData.Tables["tblProducts"].Rows)
				{
					strSku = dr[0].ToString();
					strDescription = dr[1].ToString();
					strSku  = classMisc.format_string(strSku, 1);
					strDescription = classMisc.format_string(strDescription, 1);

					strSQL = "UPDATE tblMSkus SET ";
					strSQL = strSQL + "CadSoftSku = '" + strSku + "', ";
					strSQL = strSQL + "CadSoftDescription = '" + strDescription + "' ";
					strSQL = strSQL + "WHERE UserSku = '" + strSku + "' AND CadSoftSku = ''";

					objDB_SQL.ExecuteNonQuery(strSQL);
					// Counts products processed, not rows actually changed by the UPDATE.
					lRecordsRead++;
					Panel1.Text = "Processing record " + lRecordsRead + " of " + dsData.Tables["tblProducts"].Rows.Count;
				}
				
				// The message always has text, so a log line is always written.
				msg = "Cadsoft records Mapped to dBase = " + lRecordsRead;
				if (!string.IsNullOrEmpty(msg))
				{
					clsLog objLog = new clsLog();
					objLog.writeMessageToFile(msg, "Data:AMP Cad", false);
				}
				// The product tables are reloaded so dsData reflects the new mappings.
				REPOPULATE_PRODUCT_TABLES();
			}
			catch (System.Exception exp)
			{
				classMisc.displayMessage(exp.Message, "Data:AMP Cad",true,true);
			}
		
			

		}

		/// <summary>
		/// Runs four steps in order, and iBlock records which step failed. Filling the defaults
		/// reports 1, creating products reports 2, mapping reports 3, and the spreadsheet reports
		/// 4.
		/// </summary>
		public void CreateGenericProductsFromDToolSkus(StatusBarPanel Panel1)
		{
			int iBlock = 1;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Defaults are loaded only when either table is empty.
				if ( dsData.Tables["tblLPakSkus"].Rows.Count == 0 
				   || dsData.Tables["tblDToolsWoodTypes"].Rows.Count == 0 )
				{
					//Fill these tables with default data if needed
					this.PopulateDToolsData();
				}

				Panel1.Text = "Creating Products !";
				iBlock++;
				this.AddDToolSkusToDbase(Panel1);
				Panel1.Text = "Mapping Products !";
				iBlock++;
				this.CreateMappedUpdateFileForDTools();

				Panel1.Text = "Creating Generic spreadsheet !";iBlock++;
				
				this.ExportUserProductsToExcel(Panel1, true);
			}
			catch (System.Exception exp)
			{
				msg = exp.Message + "\nError on Process #" + iBlock;
				classMisc.displayMessage(msg, "Data:CGPFDTS",true,true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				Panel1.Text = "";
			}
			 

		}

		/// <summary>
		/// Writes a "VERSION 1" header followed by one "sku|price" line per product. With no path
		/// given, the file goes to the Exports folder under the data path, and the message says the
		/// target was not found.
		/// </summary>
		public void ExportDToolsPriceUpdateFile(string strDToolsPath, StatusBarPanel Panel1)
		{
			bool bDToolsFound = true;
			string strLine = "";
			string strExportName = "";
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				if (string.IsNullOrEmpty(strDToolsPath))
				{
					strExportName = m_strPath_Data + @"Exports\update.now";
					bDToolsFound = false;
				}
				else
				{
					strExportName = strDToolsPath + @"\update.now";
				}

				// Products are reloaded first so the file matches current data. With no products,
				// no file is created and the method returns early.
				populate_tblProducts();
				if (dsData.Tables["tblProducts"].Rows.Count == 0)
				{
					msg = "No Product records exist." + "\nUpdate.now File not created";
					classMisc.displayMessage(msg, "Data:Price Update",false,true);
					return;
				}

				// Passing false replaces any existing file instead of adding to it.
				StreamWriter sw = new StreamWriter(strExportName, false);
				sw.WriteLine("VERSION 1");
				foreach (DataRow dr in dsData.Tables["tblProducts"].Rows)
				{	
					string strSku = dr[0].ToString();
					// Column 5 must hold a double, or the cast throws.
					double dblPrice = (double)dr[5];
					strSku = classMisc.testStringLength(strSku, 20);
					// "#.00" always gives two decimals and drops a leading zero, using the current
					// culture's separator: 12.5 becomes "12.50", 0.5 becomes ".50", and 0 becomes
					// ".00".
					strLine = string.Format("{0}|{1:#.00}", strSku, dblPrice);
					sw.WriteLine(strLine);
				}
				sw.Close();
				
				if (bDToolsFound)
				{
					msg = "Update File Saved to" + "\n" + strExportName;
				}
				else
				{
					msg = "DTools NOT Found !" + "\nUpdate File Saved to" + "\n" + strExportName;
				}
				classMisc.displayMessage(msg, "Data:Price Update",false,true);

			}
			catch (System.Exception exp)
			{
				classMisc.displayMessage(exp.Message, "Data:EDTPUF",true,true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				Panel1.Text = "";
			}
			
		}

	   
	}
}
