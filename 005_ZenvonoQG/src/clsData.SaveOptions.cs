/*
 * Saves the application's option state in three ways: SaveOptions writes the option fields and two
 * DataSet tables to QGoptions.xml, saveCategories writes tblCategories to QGcategories.xml, and
 * SaveOptions_ToDbase sends password-protection settings and edited rows to the database as SQL
 * UPDATE text. All three read state that clsData keeps in fields, chiefly dsData, m_strPath_Data
 * and the option fields, and the database path also reuses the shared strSQL, strExpr and msg
 * strings. Boolean options are never written as True/False but as "1" or "0". Each method catches
 * its own exceptions and reports them through classMisc.displayMessage instead of passing them to
 * the caller.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace Zenvono.QG
{
	public partial class clsData
	{	

		/// <summary>
		/// Writes every option as one element under a single root, in the fixed order of the calls
		/// below, so the element sequence in the file follows this method. Every scalar option is
		/// written on each save whatever its value; only the two table sections at the end vary,
		/// with one element per row.
		/// </summary>
		public void SaveOptions()
		{
			// Declared outside the try so the finally block can flush and close it; it stays null
			// if opening the file throws.
			XmlTextWriter objXmlWriter = null;
			// Holds the encrypted form of a password; starting empty means a blank export password
			// produces an empty Export_Password element.
			string m_strEncr="";
			try
			{
				// The wait cursor is put back to the default in the finally block, whether the
				// save succeeds or fails.
				Cursor.Current = Cursors.WaitCursor;
				// c formats the double values (version, rates, discounts) as text. The writer
				// opened next builds its path by appending Data\QGoptions.xml straight onto
				// m_strPath_Data, so that field must already end in a separator. The constructor
				// replaces any existing file, and with a null encoding it writes UTF-8 and leaves
				// the encoding attribute out of the declaration.
				clsCultural c = new clsCultural();
				// open the writer
				objXmlWriter = new XmlTextWriter(m_strPath_Data+"Data\\QGoptions.xml",null);
				
				objXmlWriter.Formatting = Formatting.Indented; // for easier debugging
				
				// Emits the XML declaration; it has to come before the root element is opened.
				objXmlWriter.WriteStartDocument();

				
				// The root gets a default namespace, and the elements written below with
				// WriteElementString carry no namespace of their own, so they fall inside the
				// root's namespace.
				objXmlWriter.WriteStartElement("QGoptions","http://www.zenvono.com/QGoption.xsd");

				// Version comes from FILE_SCHEMA_VERSION; ModificationDate is a date-only string
				// in the current culture's long date format, so its text differs between machines
				// with different regional settings.
				objXmlWriter.WriteElementString("Version",c.Convert_DoubleToString(FILE_SCHEMA_VERSION));
				objXmlWriter.WriteElementString("ModificationDate", System.DateTime.Today.ToLongDateString());
				
				// Each flag becomes an element named after the property holding "1" or "0"; for
				// example MandatorySoldToCustIDYN set to true gives
				// <MandatorySoldToCustIDYN>1</MandatoryS oldToCustIDYN> with no spaces in the
				// name.
				if (MandatorySoldToCustIDYN == true)
					objXmlWriter.WriteElementString("MandatorySoldToCustIDYN","1");
				else
					objXmlWriter.WriteElementString("MandatorySoldToCustIDYN","0");
					
				if (MandatorySoldToCNameYN == true)
					objXmlWriter.WriteElementString("MandatorySoldToCNameYN","1");
				else
					objXmlWriter.WriteElementString("MandatorySoldToCNameYN","0");

				if (MandatorySoldToFNameYN == true)
					objXmlWriter.WriteElementString("MandatorySoldToFNameYN","1");
				else
					objXmlWriter.WriteElementString("MandatorySoldToFNameYN","0");
					
				if (MandatorySoldToLNameYN == true)
					objXmlWriter.WriteElementString("MandatorySoldToLNameYN","1");
				else
					objXmlWriter.WriteElementString("MandatorySoldToLNameYN","0");
					
				if (MandatorySoldToAddressYN == true)
					objXmlWriter.WriteElementString("MandatorySoldToAddressYN","1");
				else
					objXmlWriter.WriteElementString("MandatorySoldToAddressYN","0");
					
				if (MandatorySoldToCityYN == true)
					objXmlWriter.WriteElementString("MandatorySoldToCityYN","1");
				else
					objXmlWriter.WriteElementString("MandatorySoldToCityYN","0");

				if (MandatorySoldToStateYN == true)
					objXmlWriter.WriteElementString("MandatorySoldToStateYN","1");
				else
					objXmlWriter.WriteElementString("MandatorySoldToStateYN","0");

				if (MandatorySoldToZipYN == true)
					objXmlWriter.WriteElementString("MandatorySoldToZipYN","1");
				else
					objXmlWriter.WriteElementString("MandatorySoldToZipYN","0");

				if (MandatorySoldToCountryYN == true)
					objXmlWriter.WriteElementString("MandatorySoldToCountryYN","1");
				else
					objXmlWriter.WriteElementString("MandatorySoldToCountryYN","0");
					
				if (MandatorySoldToPhoneYN == true)
					objXmlWriter.WriteElementString("MandatorySoldToPhoneYN","1");
				else
					objXmlWriter.WriteElementString("MandatorySoldToPhoneYN","0");
					
				if (MandatorySoldToFaxYN == true)
					objXmlWriter.WriteElementString("MandatorySoldToFaxYN","1");
				else
					objXmlWriter.WriteElementString("MandatorySoldToFaxYN","0");
					
				if (MandatorySoldToEmailYN == true)
					objXmlWriter.WriteElementString("MandatorySoldToEmailYN","1");
				else
					objXmlWriter.WriteElementString("MandatorySoldToEmailYN","0");

				if (MandatorySoldToPOYN == true)
					objXmlWriter.WriteElementString("MandatorySoldToPOYN","1");
				else
					objXmlWriter.WriteElementString("MandatorySoldToPOYN","0");

				// The quote and estimator flags continue the same one-element-per-flag encoding
				// right after the sold-to group.
				if (MandatoryQuoteValidationValueYN == true)
					objXmlWriter.WriteElementString("MandatoryQuoteValidationValueYN","1");
				else
					objXmlWriter.WriteElementString("MandatoryQuoteValidationValueYN","0");

				if (MandatoryEstimatorNotesYN == true)
					objXmlWriter.WriteElementString("MandatoryEstimatorNotesYN","1");
				else
					objXmlWriter.WriteElementString("MandatoryEstimatorNotesYN","0");
					
				if (MandatoryEstimatorNameYN == true)
					objXmlWriter.WriteElementString("MandatoryEstimatorNameYN","1");
				else
					objXmlWriter.WriteElementString("MandatoryEstimatorNameYN","0");

				// The customer verification flags come as a general flag followed by its OnSave,
				// OnExport and OnReport variants, each its own element.
				if (VerifyCustInfoYN == true)
					objXmlWriter.WriteElementString("VerifyCustInfoYN","1");
				else
					objXmlWriter.WriteElementString("VerifyCustInfoYN","0");

				if (VerifyCustInfoOnSaveYN == true)
					objXmlWriter.WriteElementString("VerifyCustInfoOnSaveYN","1");
				else
					objXmlWriter.WriteElementString("VerifyCustInfoOnSaveYN","0");

				if (VerifyCustInfoOnExportYN == true)
					objXmlWriter.WriteElementString("VerifyCustInfoOnExportYN","1");
				else
					objXmlWriter.WriteElementString("VerifyCustInfoOnExportYN","0");

				if (VerifyCustInfoOnReportYN == true)
					objXmlWriter.WriteElementString("VerifyCustInfoOnReportYN","1");
				else
					objXmlWriter.WriteElementString("VerifyCustInfoOnReportYN","0");

				// The product verification flags repeat the customer pattern: a general flag, then
				// OnSave, OnExport and OnReport.
				if (VerifyProductInfoYN == true)
					objXmlWriter.WriteElementString("VerifyProductInfoYN","1");
				else
					objXmlWriter.WriteElementString("VerifyProductInfoYN","0");

				if (VerifyProductInfoOnSaveYN == true)
					objXmlWriter.WriteElementString("VerifyProductInfoOnSaveYN","1");
				else
					objXmlWriter.WriteElementString("VerifyProductInfoOnSaveYN","0");

				if (VerifyProductInfoOnExportYN == true)
					objXmlWriter.WriteElementString("VerifyProductInfoOnExportYN","1");
				else
					objXmlWriter.WriteElementString("VerifyProductInfoOnExportYN","0");

				if (VerifyProductInfoOnReportYN == true)
					objXmlWriter.WriteElementString("VerifyProductInfoOnReportYN","1");
				else
					objXmlWriter.WriteElementString("VerifyProductInfoOnReportYN","0");

				// Product field flags follow; DeleteProductSkuYN sits inside this group though its
				// name does not start with Mandatory.
				if (MandatoryProductSkuYN == true)
					objXmlWriter.WriteElementString("MandatoryProductSkuYN","1");
				else
					objXmlWriter.WriteElementString("MandatoryProductSkuYN","0");

				if (DeleteProductSkuYN == true)
					objXmlWriter.WriteElementString("DeleteProductSkuYN","1");
				else
					objXmlWriter.WriteElementString("DeleteProductSkuYN","0");

				if (MandatoryProductNameYN == true)
					objXmlWriter.WriteElementString("MandatoryProductNameYN","1");
				else
					objXmlWriter.WriteElementString("MandatoryProductNameYN","0");
					
				if (MandatoryProductCostYN == true)
					objXmlWriter.WriteElementString("MandatoryProductCostYN","1");
				else
					objXmlWriter.WriteElementString("MandatoryProductCostYN","0");
					
				if (MandatoryProductQtyYN == true)
					objXmlWriter.WriteElementString("MandatoryProductQtyYN","1");
				else
					objXmlWriter.WriteElementString("MandatoryProductQtyYN","0");
					
				if (MandatoryProductRetailYN == true)
					objXmlWriter.WriteElementString("MandatoryProductRetailYN","1");
				else
					objXmlWriter.WriteElementString("MandatoryProductRetailYN","0");
					
				if (MandatoryProductTotalYN == true)
					objXmlWriter.WriteElementString("MandatoryProductTotalYN","1");
				else
					objXmlWriter.WriteElementString("MandatoryProductTotalYN","0");
					
				if (DisplayProductValidationMsgYN == true)
					objXmlWriter.WriteElementString("DisplayProductValidationMsgYN","1");
				else
					objXmlWriter.WriteElementString("DisplayProductValidationMsgYN","0");
					
				if (CancelActionYN == true)
					objXmlWriter.WriteElementString("CancelActionYN","1");
				else
					objXmlWriter.WriteElementString("CancelActionYN","0");
					
				// Enable TypeAhead
				if (EnableTypeAheadYN == true)
					objXmlWriter.WriteElementString("EnableTypeAheadYN","1");
				else
					objXmlWriter.WriteElementString("EnableTypeAheadYN","0");

				// Cost Column
				if (EditCostColumnYN == true)
					objXmlWriter.WriteElementString("EditCostColumnYN","1");
				else
					objXmlWriter.WriteElementString("EditCostColumnYN","0");
					
				// Plain string options are written as they stand; WriteElementString escapes
				// markup characters such as & and < in the text.
				objXmlWriter.WriteElementString("DefaultState",strDefaultState);
				objXmlWriter.WriteElementString("DefaultCountry",strDefaultCountry);
				// Rates go through c so their text matches the format c produces for the other
				// doubles in this file.
				objXmlWriter.WriteElementString("DefaultMarginRate",c.Convert_DoubleToString(dblDefaultMarginRate));
				objXmlWriter.WriteElementString("DefaultMarkupRate",c.Convert_DoubleToString(dblDefaultMarkupRate));
				// The search selection method is an integer written with ToString.
				objXmlWriter.WriteElementString("StockItemSearchSelectionMethod",iStockItemSearchSelectionMethod.ToString());
				objXmlWriter.WriteElementString("GrandTotalAdjustmentRate",c.Convert_DoubleToString(dblGrandTotalAdjustmentRate));

				// Company information
				objXmlWriter.WriteElementString("CompanyName",strCompanyName);
				// The company block stores names and file names only; logo, banner and disclaimer
				// are saved as file names, not file contents.
				objXmlWriter.WriteElementString("CompanyAddress",strCompanyAddress);
				objXmlWriter.WriteElementString("CompanyCity",strCompanyCity);
				objXmlWriter.WriteElementString("CompanyState",strCompanyState);
				objXmlWriter.WriteElementString("CompanyZip",strCompanyZip);
				objXmlWriter.WriteElementString("CompanyCountry",strCompanyCountry);
				objXmlWriter.WriteElementString("CompanyPhone",strCompanyPhone);
				objXmlWriter.WriteElementString("CompanyFax",strCompanyFax);
				objXmlWriter.WriteElementString("CompanyEmail",strCompanyEmail);
				objXmlWriter.WriteElementString("CompanyWeb",strCompanyWebsite);
				objXmlWriter.WriteElementString("CompanyContact",strCompanyContactName);
				objXmlWriter.WriteElementString("CompanyLogo",strCompanyLogoFileName);
				objXmlWriter.WriteElementString("CompanyBanner",strCompanyBannerFileName);
				objXmlWriter.WriteElementString("CompanyDisclaimer",strCompanyDisclaimerFileName);

				// Tax
				objXmlWriter.WriteElementString("Tax1Name",strTax1Name);
				// Tax names and rates are written in pairs, names first, then the rates through c.
				objXmlWriter.WriteElementString("Tax2Name",strTax2Name);
				objXmlWriter.WriteElementString("Tax1Rate",c.Convert_DoubleToString(dblTax1Rate));
				objXmlWriter.WriteElementString("Tax2Rate",c.Convert_DoubleToString(dblTax2Rate));

				// These flags keep the simple WriteElementString form, so they also sit in the
				// root's namespace.
				if (DefaultRateTypeMarginYN == true)
					objXmlWriter.WriteElementString("DefaultRateTypeMarginYN","1");
				else
					objXmlWriter.WriteElementString("DefaultRateTypeMarginYN","0");

				// PassZeroPricingOnPriceUpdateYN
				if (PassZeroPricingOnPriceUpdateYN == true)
					objXmlWriter.WriteElementString("PassZeroPricingOnPriceUpdateYN","1");
				else
					objXmlWriter.WriteElementString("PassZeroPricingOnPriceUpdateYN","0");

				//' ApplyTax1RateYN  
				if (ApplyTax1RateYN == true)
					objXmlWriter.WriteElementString("ApplyTax1RateYN","1");
				else
					objXmlWriter.WriteElementString("ApplyTax1RateYN","0");

				//' ApplyTax2RateYN  
				if (ApplyTax2RateYN == true)
					objXmlWriter.WriteElementString("ApplyTax2RateYN","1");
				else
					objXmlWriter.WriteElementString("ApplyTax2RateYN","0");

				// DisplayExportFilterGroupOptionsYN
				if (DisplayExportFilterGroupOptionsYN == true)
					objXmlWriter.WriteElementString("DisplayExportFilterGroupOptionsYN","1");
				else
					objXmlWriter.WriteElementString("DisplayExportFilterGroupOptionsYN","0");

				// UpateOnlyPricesYN
				if (UpdatePricesOnlyYN == true)
					objXmlWriter.WriteElementString("UpdatePricesOnlyYN","1");
				else
					objXmlWriter.WriteElementString("UpdatePricesOnlyYN","0");

				// From here on each element is opened by hand and given an empty xmlns attribute,
				// which takes it out of the root's default namespace; a reader has to look these
				// elements up with no namespace, unlike the ones written earlier.
				if (m_RunExportExternalProgramYN == true)
				{	
					objXmlWriter.WriteStartElement("RunExportExternalProgramYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("1");
					objXmlWriter.WriteEndElement();
				}
				else
				{	
					objXmlWriter.WriteStartElement("RunExportExternalProgramYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("0");
					objXmlWriter.WriteEndElement();
				}
				// The external program path is written even when RunExportExternalProgramYN is
				// "0".
				objXmlWriter.WriteStartElement("ExportExternalProgram");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strExportExternalProgram);
				objXmlWriter.WriteEndElement();
	
				objXmlWriter.WriteStartElement("DefaultPOS");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strDefaultPOS);
				objXmlWriter.WriteEndElement();

				// CostDiscount is a double and goes through c like the other rates.
				objXmlWriter.WriteStartElement("CostDiscount");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(c.Convert_DoubleToString(m_dblCostDiscount));
				objXmlWriter.WriteEndElement();

				
				// DToolsSortOrder is written as raw text from m_strDToolsSortOrder.
				objXmlWriter.WriteStartElement("DToolsSortOrder");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strDToolsSortOrder);
				objXmlWriter.WriteEndElement();

				

				//  Option AddOrderCommentsYN
				if (m_AddOrderCommentsYN == true)
				{	
					// AddOrderCommentsYN uses the same "1"/"0" encoding inside the hand-built
					// element pattern.
					objXmlWriter.WriteStartElement("AddOrderCommentsYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("1");
					objXmlWriter.WriteEndElement();
				}
				else
				{	
					objXmlWriter.WriteStartElement("AddOrderCommentsYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("0");
					objXmlWriter.WriteEndElement();
				}
					
				// The third tax is written separately from Tax1 and Tax2 and uses the
				// empty-namespace pattern, so it lives in a different namespace from the first two
				// taxes.
				objXmlWriter.WriteStartElement("Tax3Name");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(strTax3Name);
				objXmlWriter.WriteEndElement();

				objXmlWriter.WriteStartElement("Tax3Rate");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(c.Convert_DoubleToString(dblTax3Rate));
				objXmlWriter.WriteEndElement();

				// ApplyTax3RateYN follows the same "1"/"0" encoding as the first two apply-tax
				// flags.
				if (ApplyTax3RateYN == true)
				{	
					objXmlWriter.WriteStartElement("ApplyTax3RateYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("1");
					objXmlWriter.WriteEndElement();
				}
				else
				{	
					objXmlWriter.WriteStartElement("ApplyTax3RateYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("0");
					objXmlWriter.WriteEndElement();
				}

				// Export_UseLocalFolderYN
				if (m_Export_UseLocalFolderYN == true)
				{	
					// Export_UseLocalFolderYN opens the export settings group; the folder, server
					// and login fields that follow are written whatever this flag holds.
					objXmlWriter.WriteStartElement("Export_UseLocalFolderYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("1");
					objXmlWriter.WriteEndElement();
				}
				else
				{	
					objXmlWriter.WriteStartElement("Export_UseLocalFolderYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("0");
					objXmlWriter.WriteEndElement();
				}

				// The export connection settings are stored as raw strings in this order: local
				// folder, server address, user name.
				objXmlWriter.WriteStartElement("Export_LocalFolder");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_Export_strLocalFolder);
				objXmlWriter.WriteEndElement();

				objXmlWriter.WriteStartElement("Export_ServerAddress");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_Export_strServerAddress);
				objXmlWriter.WriteEndElement();

				objXmlWriter.WriteStartElement("Export_UserName");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_Export_strUserName);
				objXmlWriter.WriteEndElement();

				// Only a non-empty export password is encrypted; otherwise m_strEncr keeps its
				// empty starting value and an empty element is written.
				if (m_Export_strPassword.Length > 0)
				{
					// The key is a literal in code and is not the key used for the email password
					// further down.
					string m_keyUP;
					m_keyUP = "<EXPORT_PASSWORD_KEY>";
					m_strEncr = clsEncrypt.Encrypt(m_Export_strPassword, m_keyUP);
				}

				// The plain export password itself is never written, only m_strEncr.
				objXmlWriter.WriteStartElement("Export_Password");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strEncr);
				objXmlWriter.WriteEndElement();

				objXmlWriter.WriteStartElement("Export_ServerFolder");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_Export_strServerFolder);
				objXmlWriter.WriteEndElement();

				// The port is an integer field written with ToString.
				objXmlWriter.WriteStartElement("Export_Port");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_Export_iServerPort.ToString());
				objXmlWriter.WriteEndElement();

				// These element names keep the str prefix (Export_strTransferMode,
				// Export_strTransferProtocol, Export_strTransferType), so any reader has to match
				// these exact names.
				objXmlWriter.WriteStartElement("Export_strTransferMode");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_Export_strTransferMode);
				objXmlWriter.WriteEndElement();

				objXmlWriter.WriteStartElement("Export_strTransferProtocol");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_Export_strTransferProtocol);
				objXmlWriter.WriteEndElement();

				// Saving_LocalFolder sits between the export transfer elements rather than with
				// Saving_AutoSaveYN further down.
				objXmlWriter.WriteStartElement("Saving_LocalFolder");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_Saving_strLocalFolder);
				objXmlWriter.WriteEndElement();

				objXmlWriter.WriteStartElement("Export_strTransferType");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_Export_strTransferType);
				objXmlWriter.WriteEndElement();

				// UseDefaultLogo
				if (m_UseDefaultLogoFileYN == true)
				{	
					// The default logo and banner flags are written as separate elements from the
					// CompanyLogo and CompanyBanner file names above.
					objXmlWriter.WriteStartElement("UseDefaultLogoFileYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("1");
					objXmlWriter.WriteEndElement();
				}
				else
				{	
					objXmlWriter.WriteStartElement("UseDefaultLogoFileYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("0");
					objXmlWriter.WriteEndElement();
				}

				if (m_UseDefaultBannerFileYN == true)
				{	
					objXmlWriter.WriteStartElement("UseDefaultBannerFileYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("1");
					objXmlWriter.WriteEndElement();
				}
				else
				{	
					objXmlWriter.WriteStartElement("UseDefaultBannerFileYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("0");
					objXmlWriter.WriteEndElement();
				}

				// Saving_AutoSaveYN uses the same "1"/"0" encoding as the other flags.
				if (m_Saving_AutoSaveYN == true)
				{	
					objXmlWriter.WriteStartElement("Saving_AutoSaveYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("1");
					objXmlWriter.WriteEndElement();
				}
				else
				{	
					objXmlWriter.WriteStartElement("Saving_AutoSaveYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("0");
					objXmlWriter.WriteEndElement();
				}

				// dbBUP holds the raw text of m_strdbBUP.
				objXmlWriter.WriteStartElement("dbBUP");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strdbBUP);
				objXmlWriter.WriteEndElement();

				// Short element names from here are set by m_ fields: HSP holds
				// m_HideSensitivePricesYN as "1" or "0", written inside the element after its
				// empty xmlns.
				objXmlWriter.WriteStartElement("HSP");
				objXmlWriter.WriteAttributeString("xmlns","");
				if (m_HideSensitivePricesYN == true)
					objXmlWriter.WriteString("1");
				else
					objXmlWriter.WriteString("0");
	
				objXmlWriter.WriteEndElement();

				// The EM_ elements map to the email settings: EM_RA from
				// m_RequiresAuthenticationYN, EM_MEM from m_ModifyEMailYN, EM_P port, EM_H host,
				// EM_B body, EM_S subject, EM_UN user name and EM_UP the encrypted password.
				objXmlWriter.WriteStartElement("EM_RA");
				objXmlWriter.WriteAttributeString("xmlns","");
				if (m_RequiresAuthenticationYN == true)
					objXmlWriter.WriteString("1");
				else
					objXmlWriter.WriteString("0");
				objXmlWriter.WriteEndElement();

				objXmlWriter.WriteStartElement("EM_MEM");
				objXmlWriter.WriteAttributeString("xmlns","");
				if (m_ModifyEMailYN == true)
					objXmlWriter.WriteString("1");
				else
					objXmlWriter.WriteString("0");
				objXmlWriter.WriteEndElement();
	
				objXmlWriter.WriteStartElement("EM_P");
				objXmlWriter.WriteAttributeString("xmlns","");
				// The email port is an integer written with ToString.
				objXmlWriter.WriteString(m_iPort.ToString());
				objXmlWriter.WriteEndElement();
				
				objXmlWriter.WriteStartElement("EM_H");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strHost);
				objXmlWriter.WriteEndElement();

				objXmlWriter.WriteStartElement("EM_B");
				objXmlWriter.WriteAttributeString("xmlns","");
				// The email body is written as text, so line breaks and markup characters in it
				// are kept and escaped by the writer.
				objXmlWriter.WriteString(m_strEMailBody);
				objXmlWriter.WriteEndElement();
				
				objXmlWriter.WriteStartElement("EM_S");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strEMailSubject);
				objXmlWriter.WriteEndElement();
				
				objXmlWriter.WriteStartElement("EM_UN");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strUserName);
				objXmlWriter.WriteEndElement();
	
				// Clearing m_strEncr here is required: without it an empty email password would
				// reuse the export password's ciphertext computed above and write it into EM_UP.
				m_strEncr = "";
				if (m_strUserPassword.Length > 0)
				{
					string m_keyUP;
					// The email password is encrypted with its own literal key, separate from the
					// export password key.
					m_keyUP = "<EMAIL_PASSWORD_KEY>";
					m_strEncr = clsEncrypt.Encrypt(m_strUserPassword, m_keyUP);
				}

				objXmlWriter.WriteStartElement("EM_UP");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strEncr);
				objXmlWriter.WriteEndElement();
	
				// UseDToolsRegYN is read from m_UseDToolsRegistryYN; the element name is shorter
				// than the field name.
				objXmlWriter.WriteStartElement("UseDToolsRegYN");
				objXmlWriter.WriteAttributeString("xmlns","");
				if (m_UseDToolsRegistryYN == true)
					objXmlWriter.WriteString("1");
				else
					objXmlWriter.WriteString("0");
				objXmlWriter.WriteEndElement();
							
				// DToolsSkuPath stores the file path string only.
				objXmlWriter.WriteStartElement("DToolsSkuPath");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strDToolsSkuFilePath);
				objXmlWriter.WriteEndElement();

				// Round length values on export
				if (m_RndLFlengthsYN == true)
				{	
					// The element is named DTPF_RndLFlengthsYN, while the field is
					// m_RndLFlengthsYN.
					objXmlWriter.WriteStartElement("DTPF_RndLFlengthsYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("1");
					objXmlWriter.WriteEndElement();
				}
				else
				{	
					objXmlWriter.WriteStartElement("DTPF_RndLFlengthsYN");
					objXmlWriter.WriteAttributeString("xmlns","");
					objXmlWriter.WriteString("0");
					objXmlWriter.WriteEndElement();
				}

				objXmlWriter.WriteStartElement("KeepAppOpenYN");
				objXmlWriter.WriteAttributeString("xmlns","");
				if (m_KeepAppOpenYN == true)
					objXmlWriter.WriteString("1");
				else
					objXmlWriter.WriteString("0");				
				objXmlWriter.WriteEndElement();

				objXmlWriter.WriteStartElement("AssignPriceLevelPriceToRetailYN");
				objXmlWriter.WriteAttributeString("xmlns","");
				if (m_AssignPriceLevelPriceToRetailYN == true)
					objXmlWriter.WriteString("1");
				else
					objXmlWriter.WriteString("0");
				objXmlWriter.WriteEndElement();
				
				// The customer price assignment is an integer ID written with ToString.
				objXmlWriter.WriteStartElement("CustomerPriceAssignmentID");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_iCustomerPriceAssignmentID.ToString());
				objXmlWriter.WriteEndElement();
				
				objXmlWriter.WriteStartElement("UseOseOptionsYN");
				objXmlWriter.WriteAttributeString("xmlns","");
				if (m_UseOseOptionsYN == true)
					objXmlWriter.WriteString("1");
				else
					objXmlWriter.WriteString("0");
				objXmlWriter.WriteEndElement();
				
				// ComRate and ComBase use double.ToString with no format provider, so their
				// decimal separator follows the current thread culture; for example 0.05 is
				// written as "0,05" under a culture that uses a comma.
				objXmlWriter.WriteStartElement("ComRate");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_dblCommission.ToString());
				objXmlWriter.WriteEndElement();
				
				// The pricing method is an integer written with ToString.
				objXmlWriter.WriteStartElement("ImportPricingMethod2020");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_iImportPricingMethod2020.ToString());
				objXmlWriter.WriteEndElement();
				
				objXmlWriter.WriteStartElement("CostMsgID");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_iCostMsgID.ToString());
				objXmlWriter.WriteEndElement();
				
				objXmlWriter.WriteStartElement("ComBase");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_dblCommissionBase.ToString());
				objXmlWriter.WriteEndElement();
				
				// The element name keeps the field's spelling UsePricelLevelFactorValueYN, so
				// readers must use that exact name.
				objXmlWriter.WriteStartElement("UsePricelLevelFactorValueYN");
				objXmlWriter.WriteAttributeString("xmlns","");
				if (m_UsePricelLevelFactorValueYN == true)
					objXmlWriter.WriteString("1");
				else
					objXmlWriter.WriteString("0");
				objXmlWriter.WriteEndElement();
				
				// ExportFileName is written even when UseSameExportFileNameYN is "0".
				objXmlWriter.WriteStartElement("UseSameExportFileNameYN");
				objXmlWriter.WriteAttributeString("xmlns","");
				if (m_UseSameExportFileNameYN == true)
					objXmlWriter.WriteString("1");
				else
					objXmlWriter.WriteString("0");
				objXmlWriter.WriteEndElement();
				
				objXmlWriter.WriteStartElement("ExportFileName");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strExportFileName);
				objXmlWriter.WriteEndElement();

				// The three tax method strings are written as they stand, one element per tax.
				objXmlWriter.WriteStartElement("Tax1Method");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strTax1Method);
				objXmlWriter.WriteEndElement();
				
				objXmlWriter.WriteStartElement("Tax2Method");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strTax2Method);
				objXmlWriter.WriteEndElement();
				
				objXmlWriter.WriteStartElement("Tax3Method");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strTax3Method);
				objXmlWriter.WriteEndElement();

				// ExportFolder_ISP is the last scalar option before the table sections.
				objXmlWriter.WriteStartElement("ExportFolder_ISP");
				objXmlWriter.WriteAttributeString("xmlns","");
				objXmlWriter.WriteString(m_strExportFolder_ISP);
				objXmlWriter.WriteEndElement();

				// write out the tblEstimators table
				foreach (DataRow dr in dsData.Tables["tblEstimators"].Rows)
				{
					// One tblEstimators element per row, holding only column 0 as Name; an empty
					// table adds nothing. These rows use WriteElementString with no empty xmlns,
					// so they fall back into the root's namespace.
					objXmlWriter.WriteStartElement("tblEstimators");
					objXmlWriter.WriteElementString("Name", dr[0].ToString());
					objXmlWriter.WriteEndElement();
				}
				
				// write out the tblPriceLevel table
				foreach (DataRow dr in dsData.Tables["tblPriceLevel"].Rows)
				{
					// Each price level row writes column 0 as PriceLevel and column 1 as Name; any
					// further columns are not saved.
					objXmlWriter.WriteStartElement("tblPriceLevel");
					objXmlWriter.WriteElementString("PriceLevel", dr[0].ToString());
					objXmlWriter.WriteElementString("Name", dr[1].ToString());
					objXmlWriter.WriteEndElement();
				}
				
				// Closes the root element; the document is complete only when execution gets this
				// far.
				objXmlWriter.WriteEndElement();
			}
			catch (Exception e)
			{
				// The error is shown through classMisc.displayMessage and not rethrown; whatever
				// was written before the failure is still flushed and closed by the finally block.
				classMisc.displayMessage(e.Message, "Data:Save",true,true);
			}
			finally
			{
				// Make sure the stream has been flushed and closed.
				if (objXmlWriter != null)
				{					
					// Flush pushes buffered output to the file before Close releases the file
					// handle.
					objXmlWriter.Flush();
					objXmlWriter.Close();
				}
				// Restores the cursor set at the start of the method.
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Builds one UPDATE for the password-protection settings in tblSystem, then one UPDATE per
		/// modified POS option row, then one per price-level factor row, all run through clsDB_SQL.
		/// ioPt records the current stage for the error message.
		/// </summary>
		public void SaveOptions_ToDbase()
		{
			// Security Option
			int ioPt=1;
			// ioPt is 1 while the tblSystem update runs and becomes 2 before the row loops.
			try
            {
				// Every statement in this method goes through this one clsDB_SQL instance.
				clsDB_SQL c = new clsDB_SQL();
				// strSQL is a shared field; it is rebuilt from scratch at each step, so its
				// earlier contents never carry over into a later statement.
				strSQL = "UPDATE tblSystem SET ";
				
				// Protect Master Options
				if (m_PswrdProtect_MasterYN == true)
					strSQL += "PP_MasterYN = 1, ";
				else
					strSQL += "PP_MasterYN = 0, ";
				// Each protection flag is written as 1 or 0, followed by its password as a quoted
				// string literal escaped by SqlQuote.
				strSQL += "Pswrd_Master = '" + SqlQuote(m_strPswrd_Master) + "', ";

				//Protect m_PswrdProtect_OptionsYN    
				if (m_PswrdProtect_OptionsYN == true)
					strSQL += "PP_OptionsYN = 1, ";
				else
					strSQL += "PP_OptionsYN = 0, ";
				strSQL += "Pswrd_Options = '" + SqlQuote(m_strPswrd_Options) + "', ";

				//Protect Mapping   
				if (m_PswrdProtect_MappingYN == true)
					strSQL += "PP_MappingYN = 1, ";
				else
					strSQL += "PP_MappingYN = 0, ";
				strSQL += "Pswrd_Mapping = '" + SqlQuote(m_strPswrd_Mapping) + "', ";

				//Protect Groups   
				if (m_PswrdProtect_GroupsYN == true)
					strSQL += "PP_GroupsYN = 1, ";
				else
					strSQL += "PP_GroupsYN = 0, ";
				strSQL += "Pswrd_Groups = '" + SqlQuote(m_strPswrd_Groups) + "', ";

				//Protect Report Designer  
				if (m_PswrdProtect_ReportDesignerYN == true)
					strSQL += "PP_ReportDesignerYN = 1, ";
				else
					strSQL += "PP_ReportDesignerYN = 0, ";
				// The last SET item has no trailing comma, because the WHERE clause comes right
				// after it.
				strSQL += "Pswrd_ReportDesigner = '" + SqlQuote(m_strPswrd_ReportDesigner) + "' ";
				// The condition matches every tblSystem row whose DBversion is greater than zero,
				// so all such rows receive the same values.
				strSQL += "WHERE DBversion > 0";
				// If this statement fails, the message reports stage 1.
				c.ExecuteNonQuery(strSQL);

				// From here any failure reports stage 2; for example a bad cast in the price-level
				// loop shows "Error on Process# 2".
				ioPt += 1;
				// Save the td
				DataRow [] drows;
				// strExpr is a DataTable.Select filter, so only POS option rows whose ModifiedYN
				// column is true are written back.
				strExpr = "ModifiedYN = True";
				drows = dsData.Tables["tblPosOptions"].Select(strExpr);
				foreach(DataRow dr in drows)
				{
					// Config of POS options
					int iPosID;
					string strName;
					string strDefOption;
					// The unboxing cast needs column 0 to hold an Int32; any other stored type or
					// DBNull throws InvalidCastException, which the catch reports.
					iPosID = (int)dr[0];
					strName = dr[1].ToString();
					// Column 3 holds the default option; column 2 is not used here.
					strDefOption = dr[3].ToString();
	
					strSQL = "UPDATE tblPosOptions SET ";
					strSQL += "DefaultOption = '"+ SqlQuote(strDefOption) + "' ";
					// Rows are matched on both PosID and Name, and the name is escaped by
					// SqlQuote, so a name such as Bob's matches as the literal 'Bob''s'.
					strSQL += "WHERE PosID = " + iPosID + " AND Name = '" + SqlQuote(strName)+"'";
					c.ExecuteNonQuery(strSQL);
				}
				//Update the tblPriceLevelFactorValues
				foreach (DataRow dr in dsData.Tables["tblPriceLevelFactorValues"].Rows)
				{
					// Unlike the POS loop there is no ModifiedYN filter: every row of the table is
					// written back on each call.
					int iUid;
					double dblValue;
					string strName;
					// Column 0 must hold an Int32 and column 2 a Double for these casts to
					// succeed.
					iUid =(int)dr[0];
					strName = dr[1].ToString();
					dblValue = (double)dr[2];
					strSQL = "UPDATE tblPriceLevelFactorValues SET ";
					strSQL += "Name = '"+ SqlQuote(strName) + "', ";
					// The double is joined into the SQL text through an invariant-culture ToString.
					strSQL += "FactorValue = "+ dblValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + " ";
					// Rows are matched on UID alone.
					strSQL += "WHERE UID = " + iUid;
					c.ExecuteNonQuery(strSQL);
				}
			}
            catch (Exception err)
            {
				// msg is a shared field; the stage number is added to the text, for example
				// "...\nError on Process# 1" when the tblSystem update fails.
				msg = err.Message+ "\nError on Process# "+ioPt;
                classMisc.displayMessage(msg, "Data:Save db", true, true);
            }
		} // end void save_toDBase

		/// <summary>
		/// Doubles each single quote so the value can sit inside a SQL string literal, e.g. O'Brien
		/// becomes O''Brien. A null is returned unchanged, and string concatenation then turns it
		/// into an empty literal ''.
		/// </summary>
		private static string SqlQuote(string strValue)
		{
			if (strValue == null)
				return strValue;
			return strValue.Replace("'", "''");
		}

		/// <summary>
		/// Writes tblCategories to QGcategories.xml with the same writer, wait-cursor and
		/// error-reporting pattern as SaveOptions, and shows a confirmation message when the file
		/// is complete.
		/// </summary>
		public void saveCategories()
		{
			// open the file and save Categories table
			XmlTextWriter objXmlWriter = null;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				clsCultural c = new clsCultural();
				// Replaces any existing QGcategories.xml under m_strPath_Data, with the same path
				// and encoding behaviour as the options file.
				objXmlWriter = new XmlTextWriter(m_strPath_Data+"Data\\QGcategories.xml", null);
			
				objXmlWriter.Formatting = Formatting.Indented; // for easier debugging
			
				objXmlWriter.WriteStartDocument();
				// The root carries its own default namespace, which all the category elements
				// inherit.
				objXmlWriter.WriteStartElement("QGcategory","http://www.zenvono.com/QGcategory.xsd");
				// The category file version is the literal 1, passed through c.
				objXmlWriter.WriteElementString("Version",c.Convert_DoubleToString(1));
				objXmlWriter.WriteElementString("ModificationDate", System.DateTime.Today.ToLongDateString());

				// write out the Categories table
				foreach (DataRow dr in dsData.Tables["tblCategories"].Rows)
				{
					// One tblCategories element per row; columns 0 to 2 are written as text
					// through ToString.
					objXmlWriter.WriteStartElement("tblCategories");
					objXmlWriter.WriteElementString("ID", dr[0].ToString());
					objXmlWriter.WriteElementString("Name", dr[1].ToString());
					// OrderID
					objXmlWriter.WriteElementString("OrderID", dr[2].ToString());

					// ImportYN
					bool m_YN = Convert.ToBoolean( dr[3].ToString());
					// Columns 3, 4 and 5 are read back through their text and parsed by
					// Convert.ToBoolean, which accepts True or False in any letter case; a DBNull
					// gives an empty string, which throws FormatException, and the catch below
					// reports it with the file ending at that row.
					if (m_YN == true)
						objXmlWriter.WriteElementString("ImportYN","1");
					else
						objXmlWriter.WriteElementString("ImportYN","0");

					// LockYN
					m_YN = Convert.ToBoolean(dr[4].ToString());
					// LockYN uses the same text-to-bool step on column 4 before writing "1" or
					// "0".
					if (m_YN == true)
						objXmlWriter.WriteElementString("LockYN","1");
					else
						objXmlWriter.WriteElementString("LockYN","0");

					// AllowDeleteYN
					m_YN = Convert.ToBoolean(dr[5].ToString());
					// AllowDeleteYN uses column 5 in the same way.
					if (m_YN == true)
						objXmlWriter.WriteElementString("AllowDeleteYN","1");
					else
						objXmlWriter.WriteElementString("AllowDeleteYN","0");

					// Closes the row element before the next row begins.
					objXmlWriter.WriteEndElement();
				}
				// Closes the root; the confirmation below is reached only when every row was
				// written.
				objXmlWriter.WriteEndElement();
				// msg is the shared message field, here filled with the full saved path.
				msg="File Saved to "+m_strPath_Data+"Data\\QGcategories.xml";
				classMisc.displayMessage(msg, "Data:Save Categories",false, true);			
			}
			catch (Exception e)
			{
				// Errors are shown and not rethrown, the same as in SaveOptions.
				classMisc.displayMessage(e.Message, "Data:Save Categories",true,true);
			}
			finally
			{
				// Make sure the stream has been flushed and closed.
				if (objXmlWriter != null)
				{					
					// The finally block flushes and closes the file even after an error.
					objXmlWriter.Flush();
					objXmlWriter.Close();
				}
				// Restores the default cursor.
				Cursor.Current = Cursors.Default;
			}
		}
	}
}
