/*
 * Writes the current quote to import files for a point-of-sale system: a pipe-delimited,
 * fixed-width .es1 file for Prism; a .es1 file (with an .es2 overflow) for Silk; and an XML
 * estimate, grouped by phase, for Silk. Each export builds one customer header from objQuote
 * fields. It then walks tblExportRecords, skipping rows flagged in column 25 and treating column
 * 22 as the comment flag, and takes each unit price from column 58, 57 or 3 according to the
 * source code in column 59. On failure an export shows a message and returns false; on success it
 * logs a summary through objQuote.addQuoteLogEntry. In finally it restores the cursor and closes
 * its writers.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace Zenvono.QG
{
	public partial class clsExport
	{
		/// <summary>
		/// Writes &lt;strDestinationFolder&gt;\&lt;strFileName&gt;.es1 for Prism: a 13-field
		/// customer line, a line holding strQG_FileName, then one line per non-excluded row.
		/// Returns true only when every step completes; any exception is shown to the user and
		/// yields false.
		/// </summary>
		private bool ExportToPrism (string strDestinationFolder, string strFileName, string strQG_FileName)
		{
			bool blnReturnValue = true;
			long lngSkusWrittenToFile=0;
			string strRecord="";
			StreamWriter swQuoteFile=null;

			try
			{
				// The wait cursor stays until the finally block resets it to Cursors.Default,
				// whichever way the method exits.
				Cursor.Current = Cursors.WaitCursor;

				//show an error message if a non-comment sku is not all numeric
				foreach(DataRow row in this.tblExportRecords.Rows)
				{
					string strSKU = row[1].ToString();
					bool boolIsCommentRow = Convert.ToBoolean(row[22].ToString() );
					// Every row is checked, excluded ones included, so a single non-comment row
					// for which testForNonNumericCharacters returns true cancels the whole export
					// before any file is opened.
					if( objMisc.testForNonNumericCharacters(strSKU,false,false) &&  (false == boolIsCommentRow) )
						blnReturnValue = false;
				}

				// The loop records failure and keeps going, so one message covers any number of
				// bad rows.
				if(blnReturnValue == false)
				{
					strMsg  ="Some records contain non-Numeric";
					strMsg +="\nSkus which POS cannot process.";
					strMsg +="\nOperation Cancelled !";
					objMisc.displayMessage(strMsg,"C_Export:Prism",true,true);
					return false;
				}


				Cursor.Current = Cursors.WaitCursor;

				// Empties the shared array1D list and shrinks its capacity to zero, so a later
				// user of the field starts from a clean list.
				array1D.Clear();
				array1D.TrimToSize();

				// The second argument false overwrites any existing file of the same name instead
				// of appending to it.
				swQuoteFile = new StreamWriter(strDestinationFolder+"\\"+strFileName+".es1",false);

                // Each header value is passed to testStringLength with the same width as its
                // column in strFormat below; for example, the last name uses 20 and is written as
                // {0,-20}, left-aligned and space-padded to 20 characters.
                string strSoldToCustomerID = objMisc.testStringLength(objQuote.QuoteSoldToCustomerID,10);
                string strSoldToCompanyName  = objMisc.testStringLength(objQuote.QuoteSoldToCompanyName,30);
                string strSoldToFirstName    = objMisc.testStringLength(objQuote.QuoteSoldToFirstName,15);
                string strSoldToLastName     = objMisc.testStringLength(objQuote.QuoteSoldToLastName,20);
                string strSoldToAddress      = objMisc.testStringLength(objQuote.QuoteSoldToAddress,20);
                string strSoldToCity         = objMisc.testStringLength(objQuote.QuoteSoldToCity,15);
                string strSoldToState        = objMisc.testStringLength(objQuote.QuoteSoldToState,2);
                string strSoldToZIP          = objMisc.testStringLength(objQuote.QuoteSoldToZip,9);
                // Punctuation is stripped before the length is applied, so the 10 characters kept
                // are digits only, not separators.
                string strSoldToPhone        = objMisc.removeNonNumericCharacters(objQuote.QuoteSoldToPhone);
                strSoldToPhone      = objMisc.testStringLength(strSoldToPhone,10);
                // The same stripped phone value fills both the phone column and the home-phone
                // column.
                string strSoldToHomePhone    = strSoldToPhone;
                string strSoldToFax          = objMisc.removeNonNumericCharacters(objQuote.QuoteSoldToFax);
                strSoldToFax        = objMisc.testStringLength(strSoldToFax,10);
                string strCustomerPriceLevel = objQuote.Quote_CustomerPriceLevel.ToString();
                // The quote ID is written as field 12 of the header, in an 8-character column.
                string strTaxGroup           = objQuote.Quote_ID;
                // This check runs after the .es1 writer has been created, so when it cancels, the
                // finally block still closes that writer. An empty CustomerID skips the test and
                // is written as blanks.
                if(strSoldToCustomerID.Length > 0 && objMisc.testForNonNumericCharacters(strSoldToCustomerID,false,false))
				{
					this.strMsg  = "Error !\n";
					this.strMsg += "The CustomerID contains non-Numeric characters\n";
					this.strMsg += "which causes problems when the Quote is uploaded\n";
					this.strMsg += "to the Prism POS. Please correct the CustomerID then\n";
					this.strMsg += "resend (Export) the quote.\nOperation Cancelled !";
					this.objMisc.displayMessage(this.strMsg,"C_Export:Prism Export",true,true);
					return false;
				}
				// A negative width left-aligns and pads each field, so the header always has a
				// fixed layout of 13 columns separated by '|'.
				string strFormat="{0,-20}|{1,-15}|{2,-30}|{3,-20}|{4,-15}|{5,-2}|{6,-9}|{7,-10}|{8,-10}|{9,-10}|{10,-10}|{11,-2}|{12,-8}";
				
				strRecord = string.Format(strFormat,
					strSoldToLastName,
					strSoldToFirstName,
					strSoldToCompanyName,
					strSoldToAddress,
					strSoldToCity,
					strSoldToState,
					strSoldToZIP,
					strSoldToPhone,
					strSoldToHomePhone,
					strSoldToFax,
					strSoldToCustomerID,
					strCustomerPriceLevel,
					strTaxGroup);
			
                swQuoteFile.WriteLine(strRecord);

				//add the QG file name
				strRecord = string.Format("{0,-30}",strQG_FileName);
				// The second line carries the QG file name, left-aligned and padded to at least 30
				// characters.
				swQuoteFile.WriteLine(strRecord);

                foreach(DataRow row in tblExportRecords.Rows)
				{
                    // Excluded rows are never written and are not counted in lngSkusWrittenToFile.
                    Boolean boolIsExcludeRecord = Convert.ToBoolean(row[25].ToString());
                    if(boolIsExcludeRecord == false)
                    {
                        // The defaults give a comment row zero quantity, width and price, with
                        // empty SKU, unit of measure and vendor.
                        int iSource = 3;
                        string strSKU = "";
                        string strDescription = "";
                        double dblUnitPrice = 0;
                        double dblActualWidth = 0;
                        string strUM = "";
                        double dblQty = 0;
                        string strVendor = "";
                        string strAlphaSKU = "";
                        Boolean boolIsCommentRow = false;
                        boolIsCommentRow = Convert.ToBoolean(row[22].ToString() );
                        if(boolIsCommentRow == true)
                        {
                            // A comment row is marked by "-1" in the last (alpha SKU) column and
                            // carries only its description.
                            strAlphaSKU = "-1";
                            strDescription = row[2].ToString();
                            strDescription = objMisc.testStringLength(strDescription,30);
                        }
                        else
                        {
                            strSKU = row[1].ToString();
                            strDescription = row[2].ToString();
                            dblActualWidth = (double)row[6];
                            strUM = row[7].ToString();
                            // The direct (double) and (int) casts throw if a column holds another
                            // type or DBNull; the catch below then shows the message and returns
                            // false.
                            dblQty = (double)row[61];
                            iSource = (int)row[59];
                            // For example, iSource 2 takes the price from column 57; any value
                            // other than 2 or 3, including 1, falls back to column 3.
                            switch(iSource)
                            {
                                case 3:									
                                    dblUnitPrice = (double)row[58];
                                    break;
                                case 2:									
                                    dblUnitPrice = (double)row[57];
                                    break;
                                case 1:
                                default:								
                                    dblUnitPrice = (double)row[3];
                                    break;
                            }

                            strSKU = objMisc.testStringLength(strSKU,16);
                            strDescription = objMisc.testStringLength(strDescription,30);
                            strUM = objMisc.testStringLength(strUM,3);
                        }
                        // Quantity is zero-padded to five digits (12 becomes "00012"). Width and
                        // price use six integer and two decimal places (3.5 becomes "000003.50").
                        // The alpha SKU is right-aligned in 13 characters here, unlike the
                        // left-aligned layout in ExportToSilk.
                        string strFMT="{0,-30}|{1,-3}|{2,0:00000}|{3,0:000000.00}|{4,-16}|{5,0:000000.00}|{6,-15}|{7,13}";
                        strRecord = string.Format(strFMT,
                            strDescription,
                            strUM,
                            dblQty,
                            dblActualWidth,
                            strSKU,
                            dblUnitPrice,
                            strVendor,
                            strAlphaSKU );

                        swQuoteFile.WriteLine(strRecord);
                            
                        // Only lines actually written are counted; this total is reported next to
                        // the table's full row count.
                        lngSkusWrittenToFile += 1;
                    }
				}
				
				// The log line compares the table's total row count with the number of lines
				// written and names the saved file.
				strMsg  = "Total Quote records = ";
				strMsg += (tblExportRecords.Rows.Count).ToString();
				strMsg += ", Records written to file = ";
				strMsg += lngSkusWrittenToFile.ToString();
				strMsg += ", Export file saved to ";
				strMsg += strDestinationFolder;
				strMsg += "\\";
				strMsg += strFileName;
				strMsg += ".es1";
				objQuote.addQuoteLogEntry(strMsg,"C_Export:Export Prism",false);

				return true;
			}
			catch (Exception exc)
			{
				// Any failure, including file-creation and cast errors, is reported here instead
				// of being rethrown to the caller.
				objMisc.displayMessage(exc.Message, "C_Export:Export Prism", true, true);
				return false;
			}
			finally
			{
				// Runs on every exit, including the early cancellation returns, so the writer is
				// closed whenever it was opened.
				Cursor.Current = Cursors.Default;
				if (swQuoteFile!= null)
				{
					swQuoteFile.Close();
					swQuoteFile.Dispose();				
				}
			}
		}

		/// <summary>
		/// Returns a Silk file name of one to eight digits with no leading zero, or "" when the
		/// user clears the dialog or an exception occurs. A name that fails a check is passed to
		/// objMisc.displayStrDialogbox, and the returned string replaces it.
		/// </summary>
		private string TestSilkFileName(string strFileName)
		{
			string strReturnValue="";
			try
			{
                
                string strTitle = "Silk POS Export File Name";
                string strMsg = "File Name length must be 1 to 8 NUMERIC characters with no leading 0's";
                string strInfo = "Silk_Filename";

				// Trimming first means a name of only spaces counts as empty and triggers the
				// dialog.
				strFileName = strFileName.Trim();
				if(strFileName.Length == 0 || strFileName.Length > 8)
				{
					strFileName = this.objMisc.displayStrDialogbox(strFileName,strTitle,strMsg,strInfo);
				}
				// An empty result after the length check ends validation with "" so the caller can
				// cancel the export.
				if(strFileName.Length == 0)
					return "";
                
                // iChar is the position of each character; at position 0 a '0' is rejected as well
                // as any non-digit. For example, "0123" and "12A" both fail, while "1203" passes.
                int iChar = 0;
                Boolean boolIsValidFileName = true;
                Char [] myChrAry = strFileName.ToCharArray();
				foreach(char c in myChrAry)
				{ 
                    if(
                        (c < '0' || c > '9') ||
                        (iChar == 0 && c == '0')
                      )
                    {
                        // The loop does not stop at the first bad character; it only records
                        // failure.
                        boolIsValidFileName = false;
                    }
                    iChar+=1;
                }

				if (boolIsValidFileName == false)
				{
					// The name returned from this second dialog is not put through the digit
					// checks again; if it is not empty, it is returned as entered.
					strFileName = this.objMisc.displayStrDialogbox(strFileName,strTitle,strMsg,strInfo);
				}
		
				if(strFileName.Length == 0)
					return "";

				strReturnValue = strFileName;
			}
			catch(Exception exc)
			{
				this.objMisc.displayMessage(exc.Message,"C_Export:TSFN",true,true);
			}

			return strReturnValue;
		}

		/// <summary>
		/// Writes a Silk .es1 file: the customer header, a description and originating-application
		/// line, then one line per non-excluded row. The counter starts at 2 to account for those
		/// two header lines. Rows whose counter exceeds 1998 are sent to an .es2 writer when one
		/// was opened.
		/// </summary>
		private bool ExportToSilk(string strDestinationFolder,string strFileName,string strOriginatingApplication)
		{
			string strRecord="";
			StreamWriter swQuoteFile=null;
			StreamWriter swQuoteFileExt=null;
            
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				array1D.Clear();
				array1D.TrimToSize();

                swQuoteFile = new StreamWriter(strDestinationFolder+"\\"+strFileName+".es1",false);

                //for more than 1898 rows, create an EstimateExt file (*.es2) for the records past 1998
                if(this.tblExportRecords.Rows.Count>1898)
				{
					swQuoteFileExt = new StreamWriter(strDestinationFolder+"\\"+strFileName+".es2",false);
				}
                
                // Same header fields and widths as the Prism export; unlike ExportToPrism, the
                // CustomerID is not checked for digits here.
                string strSoldToCustomerID           = this.objMisc.testStringLength(this.objQuote.QuoteSoldToCustomerID,10);
                string strSoldToCompanyName          = this.objMisc.testStringLength(this.objQuote.QuoteSoldToCompanyName,30);
                string strSoldToFirstName            = this.objMisc.testStringLength(this.objQuote.QuoteSoldToFirstName,15);
                string strSoldToLastName             = this.objMisc.testStringLength(this.objQuote.QuoteSoldToLastName,20);
                string strSoldToAddress              = this.objMisc.testStringLength(this.objQuote.QuoteSoldToAddress,20);
                string strSoldToCity                 = this.objMisc.testStringLength(this.objQuote.QuoteSoldToCity,15);
                string strSoldToState                = this.objMisc.testStringLength(this.objQuote.QuoteSoldToState,2);
                string strSoldToZIP                  = this.objMisc.testStringLength(this.objQuote.QuoteSoldToZip,9);
                string strSoldToPhone                = objMisc.removeNonNumericCharacters(this.objQuote.QuoteSoldToPhone);
                strSoldToPhone              = this.objMisc.testStringLength(strSoldToPhone,10);
                string strSoldToHomePhone            = strSoldToPhone;
                string strSoldToFax                  = objMisc.removeNonNumericCharacters(this.objQuote.QuoteSoldToFax);
                strSoldToFax                = this.objMisc.testStringLength(strSoldToFax,10);
                string strCustomerPriceLevel         = this.objQuote.Quote_CustomerPriceLevel.ToString();
                string strTaxGroup                   = this.objQuote.Quote_ID;
				
				//build first record of *.es1 file which handles Customer Info
				string strFormat="{0,-20}|{1,-15}|{2,-30}|{3,-20}|{4,-15}|{5,-2}|{6,-9}|{7,-10}|{8,-10}|{9,-10}|{10,-10}|{11,-2}|{12,-8}";
				
				strRecord = string.Format(strFormat,
					strSoldToLastName,
					strSoldToFirstName,
					strSoldToCompanyName,
					strSoldToAddress,
					strSoldToCity,
					strSoldToState,
					strSoldToZIP,
					strSoldToPhone,
					strSoldToHomePhone,
					strSoldToFax,
					strSoldToCustomerID,
					strCustomerPriceLevel,
					strTaxGroup);
			
				swQuoteFile.WriteLine(strRecord);

				//add the Quote description and the originating application
				string strQuoteDescription = this.objQuote.Quote_Description;
				string strOriginatingApp = strOriginatingApplication;
				// The comparison uses ToUpper, so the match ignores case. Names not listed pass
				// through unchanged and are then cut to 10 characters.
				switch (strOriginatingApp.ToUpper())
				{
					case "ZENVONO DESIGNTOOLS":
						strOriginatingApp = "LumberPak";
						break;
					case "PROFESSIONAL ESTIMATING":
						strOriginatingApp = "ProfEst";
						break;
					case "ZENVONO CATALOG BROWSER":
						strOriginatingApp = "CatBrowser";
						break;
					case "ZENVONO ONSITE ESTIMATOR":
						strOriginatingApp = "OSE";
						break;
					default:
						break;
				}
			
				strOriginatingApp = this.objMisc.testStringLength(strOriginatingApp,10);
			
				// The quote description is not passed through testStringLength, so {0,-30} pads a
				// short description but leaves a longer one at full length.
				strRecord = string.Format("{0,-30}|{1,-10}",strQuoteDescription,strOriginatingApp);
				swQuoteFile.WriteLine(strRecord);
			
				long lngRecordCounter=2;
  				foreach(DataRow row in tblExportRecords.Rows)
  				{
                    Boolean boolIsExcludeRecord = Convert.ToBoolean(row[25].ToString());
                    if(boolIsExcludeRecord == false)
                    {
                        Boolean boolIsCommentRow = false;
                        int iSource = 3;
                        string strSKU = "";
                        string strDescription = "";
                        double dblUnitPrice = 0;
                        double dblActualWidth = 0;
                        string strUM = "";
                        double dblQty = 0;
                        string strVendor = "";
                        string strFMT="";
                        // SKU, description, width, unit and quantity are read for comment rows
                        // too; only the price stays 0 for them.
                        strSKU = row[1].ToString();
                        strDescription = row[2].ToString();
                        dblActualWidth = (double)row[6];
                        strUM = row[7].ToString();
                        boolIsCommentRow = Convert.ToBoolean(row[22].ToString() );
                        dblQty = (double)row[61];
                        if(boolIsCommentRow == false)
                        {
                            iSource = (int)row[59];
                            switch(iSource)
                            {
                                case 3:									
                                    dblUnitPrice = (double)row[58];
                                    break;
                                case 2:									
                                    dblUnitPrice = (double)row[57];
                                    break;
                                case 1:
                                default:								
                                    dblUnitPrice = (double)row[3];
                                    break;
                            }
                        }

                        strSKU = this.objMisc.testStringLength(strSKU,16);
                        strDescription = this.objMisc.testStringLength(strDescription,30);
                        strUM = this.objMisc.testStringLength(strUM,3);
								
                        // The last column is always written as 13 blank characters, so no comment
                        // marker appears in this layout.
                        strFMT="{0,-30}|{1,-3}|{2,0:00000}|{3,0:000000.00}|{4,-16}|{5,0:000000.00}|{6,-15}|{7,-13}";
                        strRecord = string.Format(strFMT,
                            strDescription,
                            strUM,
                            dblQty,
                            dblActualWidth,
                            strSKU,
                            dblUnitPrice,
                            strVendor,
                            "" );
								
                        // Counter values up to 1998 go to the .es1 file. Starting from 2, that
                        // allows 1997 line items there before later lines are routed to
                        // swQuoteFileExt, and only when that writer exists.
                        if(lngRecordCounter>1998)
                        {
                            if(swQuoteFileExt != null)
                                swQuoteFileExt.WriteLine(strRecord);
                        }
                        else
                        {
                            swQuoteFile.WriteLine(strRecord);
                        }
                        // Counts every non-excluded row, whichever file receives it; the log below
                        // reports this counter.
                        lngRecordCounter++;
                    }
				}
				
				strMsg  = "Total Quote records = ";
				strMsg += (tblExportRecords.Rows.Count).ToString();
				strMsg += ", Records written to file = ";
				strMsg += lngRecordCounter.ToString();
				strMsg += ", Export file saved to ";
				strMsg += strDestinationFolder;
				strMsg += "\\";
				strMsg += strFileName;
				objQuote.addQuoteLogEntry(strMsg,"C_Export:Export Silk",false);

				return true;
			}
			catch (Exception exc)
			{
				objMisc.displayMessage(exc.Message,"C_Export:Export Silk", true, true);
				return false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				if (swQuoteFile!= null)
				{
					swQuoteFile.Close();
					swQuoteFile.Dispose();				
				}
				// Both writers are closed independently; the .es2 writer exists only when it was
				// opened above.
				if (swQuoteFileExt!= null)
				{
					swQuoteFileExt.Close();
					swQuoteFileExt.Dispose();				
				}
			}
		}

		/// <summary>
		/// Writes an &lt;Estimate&gt; XML document named after a validated numeric file name. It
		/// holds a &lt;CustInfo&gt; section, then one &lt;Stage&gt; per distinct CPhase value, each
		/// containing an &lt;Item&gt; for every non-excluded row in that phase.
		/// </summary>
		private bool ExportToSilk2(string strDestinationFolder, string strFileName, string strOriginatingApplication)
		{
			long lngLineItems=0;
			XmlTextWriter oXMLw=null;

			try
			{
				// An empty result means the user cancelled or validation failed, so no file is
				// created.
				string strGoodFileName = this.TestSilkFileName(strFileName);
				if(strGoodFileName.Length == 0)
					return false;	
				strFileName = strGoodFileName;

				Cursor.Current = Cursors.WaitCursor;

				// The validated name contains only digits, so ".xml" is always appended here. For
				// example, "1234" becomes "1234.xml".
				if(strFileName.EndsWith(".xml") == false)
					strFileName+= ".xml";

				//Create an Output XML Doc
				oXMLw = new XmlTextWriter(strDestinationFolder+"\\"+strFileName,null);
				oXMLw.Formatting = Formatting.Indented;
			
				//Write up our Document Structure
				oXMLw.WriteStartElement("Estimate");
				oXMLw.WriteElementString("IntegrationID","WinEst");//Entire estimate for this customer
				// Removing the last four characters undoes that append, so "1234.xml" yields
				// EstimateNo "1234".
				string strEstimateNo = strFileName.Remove((strFileName.Length-4),4);//strip ".xml" from end of strFileName
				oXMLw.WriteElementString("EstimateNo",strEstimateNo);//QG assigns to file-name

                string strSoldToCustomerID = this.objMisc.testStringLength(this.objQuote.QuoteSoldToCustomerID,10);
				// An empty CustomerID is replaced by "1.000", which selects the cash-customer
				// layout below.
				if(strSoldToCustomerID.Length == 0)
					strSoldToCustomerID = "1.000";
						
				// These widths differ from the .es1 exports; for example, the first name is
				// limited to 14 characters and the address to 25.
				string strSoldToFirstName  = this.objMisc.testStringLength(this.objQuote.QuoteSoldToFirstName,14);
				string strSoldToLastName   = this.objMisc.testStringLength(this.objQuote.QuoteSoldToLastName,15);
				string strSoldToCompanyName = this.objMisc.testStringLength(this.objQuote.QuoteSoldToCompanyName,30);
				string strSoldToAddress    = this.objMisc.testStringLength(this.objQuote.QuoteSoldToAddress,25);
				string strSoldToCity       = this.objMisc.testStringLength(this.objQuote.QuoteSoldToCity,25);
				string strSoldToProvinceOrState = this.objMisc.testStringLength(this.objQuote.QuoteSoldToState,25);
				string strSoldToZIP        = this.objMisc.testStringLength(this.objQuote.QuoteSoldToZip,10);
                string strSoldToPhone      = this.objMisc.testStringLength(this.objQuote.QuoteSoldToPhone,12);
				string strSoldToFax        = this.objMisc.testStringLength(this.objQuote.QuoteSoldToFax,12);
				string strSoldToEmail        = this.objMisc.testStringLength(this.objQuote.QuoteSoldToEmail,80);
				string strCustomerQuoteName = this.objMisc.testStringLength(this.objQuote.Quote_Name,18);

						//Build the <CustInfo> Section
				oXMLw.WriteStartElement("CustInfo");
				oXMLw.WriteElementString("CustNo",strSoldToCustomerID);
				if (strSoldToCustomerID=="1.000") //for Cash Customers, use Address line for Name
				{
					oXMLw.WriteElementString("CustFirstName","");//Mr & Mrs Smith
					oXMLw.WriteElementString("CustLastName","");
					oXMLw.WriteElementString("CustCompanyName","");
					// For a cash customer, CustAddr carries the first name joined directly to the
					// last name when either exists; otherwise it carries the company name.
					if (strSoldToFirstName.Length == 0 && strSoldToLastName.Length == 0)
					{
						oXMLw.WriteElementString("CustAddr",strSoldToCompanyName);
					}
					else
					{
						oXMLw.WriteElementString("CustAddr",strSoldToFirstName+strSoldToLastName);//Mr & Mrs Smith
					}

					// In this branch, the phone value goes into CustCity and the email into
					// CustProv, while the postal code, phone, fax and email elements are left
					// empty.
					oXMLw.WriteElementString("CustCity",strSoldToPhone);
					oXMLw.WriteElementString("CustProv",strSoldToEmail);//addr1;addr2
					oXMLw.WriteElementString("CustPostalCode","");
					oXMLw.WriteElementString("CustPhone","");
					oXMLw.WriteElementString("CustFax","");
					oXMLw.WriteElementString("CustEmail","");
				}
				else 
				{
					oXMLw.WriteElementString("CustFirstName",strSoldToFirstName);//Mr & Mrs Smith
					oXMLw.WriteElementString("CustLastName",strSoldToLastName);
					oXMLw.WriteElementString("CustCompanyName",strSoldToCompanyName);
					oXMLw.WriteElementString("CustAddr",strSoldToAddress);
					oXMLw.WriteElementString("CustCity",strSoldToCity);
					oXMLw.WriteElementString("CustProv",strSoldToProvinceOrState);
					oXMLw.WriteElementString("CustPostalCode",strSoldToZIP);
					oXMLw.WriteElementString("CustPhone",strSoldToPhone);
					oXMLw.WriteElementString("CustFax",strSoldToFax);
					oXMLw.WriteElementString("CustEmail",strSoldToEmail);//addr1;addr2
				}
						
						
						// The price level is always written as "1"; the quote's own price level is
						// not used in this export.
						oXMLw.WriteElementString("CustPriceLevel","1");//Silk handles levels of $$$$
						oXMLw.WriteElementString("ProjectName",strCustomerQuoteName);
						 
				oXMLw.WriteEndElement();//ends <CustInfo></CustInfo> Section

				string strCorrectedPhase=null;//holding var

				ArrayList arrPhaseType = new ArrayList();

				//the below sorts the loaded Datatable(tblExportRecords)
				//for the oXMLw, phases need to be grouped together
				//and not in the mixed up order QG allowed them to be in
				this.strExpr = "RecordID > 0";
				this.strSort = "CPhase Asc";
				// Sorting by CPhase puts equal phases next to each other, so comparing each row
				// with the previous phase is enough to build a list with no duplicates.
				this.foundRows = this.tblExportRecords.Select(this.strExpr, this.strSort);
						
						//Pre-Load arrPhaseTypes, which holds all the 
						// existing phases from the data rows
				string strPhaseType="";
				foreach(DataRow row in foundRows)
				{
					strPhaseType = row[21].ToString();
					// strCorrectedPhase starts as null, so the first row always adds its phase,
					// including an empty one.
					if(strCorrectedPhase != strPhaseType)
					{
						// For example, sorted phases "A","A","B" yield the list "A","B".
						arrPhaseType.Add(strPhaseType);
						strCorrectedPhase = strPhaseType;
					}
				}

				//pull phases from the arrayList
				foreach (object objPhaseType in arrPhaseType)
				{
					string strCPhase = objPhaseType.ToString();
					//Write a Stage
					oXMLw.WriteStartElement("Stage");
					oXMLw.WriteElementString("StageName",strCPhase);
								
					//load DataRows for this phase
					strExpr = "CPhase = '"+strCPhase.Replace("'","''")+"'";
					// This overwrites the shared foundRows field that was used for the sorted
					// pass; the phase list is already built, so that earlier result is no longer
					// needed.
					this.foundRows = this.tblExportRecords.Select(this.strExpr);
							
					//iterate the data rows and isolate
					//all the rows for this phase only
					foreach(DataRow row in foundRows)
					{
						Boolean boolIsExcludeRecord = Convert.ToBoolean(row[25].ToString());
						if(boolIsExcludeRecord == false)
						{
							Boolean boolIsCommentRow=false;
                            int iSource = 3;
                            string strSKU = "";
                            string strDescription = "";
                            double dblUnitPrice = 0;
                            double dblActualWidth = 0;
                            string strUM = "";
                            double dblQty = 0;
							strSKU = row[1].ToString();
							strDescription = row[2].ToString();
							dblActualWidth = (double)row[6];
							strUM = row[7].ToString();
							boolIsCommentRow = Convert.ToBoolean(row[22].ToString() );
							dblQty = (double)row[61];
							if(boolIsCommentRow == false)
							{
								iSource = (int)row[59];
								switch(iSource)
								{
									case 3:									
										dblUnitPrice = (double)row[58];
										break;
									case 2:									
										dblUnitPrice = (double)row[57];
										break;
									case 1:
									default:								
										dblUnitPrice = (double)row[3];
										break;
								}
							}
                    
							// Values are limited to this format's widths, such as 15 for the SKU
							// and 62 for the description, which differ from the .es1 layouts.
							strSKU = this.objMisc.testStringLength(strSKU,15);
							strDescription = this.objMisc.testStringLength(strDescription,62);
							strUM = this.objMisc.testStringLength(strUM,2);
                    
							// Numbers are written with the default double ToString and then
							// limited in length; they are not zero-padded as in the .es1 files.
							string strNewUnitPrice = dblUnitPrice.ToString();
							strNewUnitPrice = this.objMisc.testStringLength(strNewUnitPrice,11);
							string strNewWidth = dblActualWidth.ToString();
							strNewWidth = this.objMisc.testStringLength(strNewWidth,11);
							string strNewQty = dblQty.ToString();
							strNewQty = this.objMisc.testStringLength(strNewQty,9);

							oXMLw.WriteStartElement("Item");
							oXMLw.WriteElementString("ItemCatalogue",strSKU);//SKU
							oXMLw.WriteElementString("QuoteQty",strNewQty);//Qty
							oXMLw.WriteElementString("QuotePrice",strNewWidth);//width
							oXMLw.WriteElementString("ItemDesc",strDescription); //description
							oXMLw.WriteElementString("ItemUnit",strUM);//unit of measure
							oXMLw.WriteElementString("ItemCost",strNewUnitPrice);//unitPrice
							oXMLw.WriteEndElement();
							
							// checked makes an overflow throw, and the catch below then reports it
							// and returns false.
							lngLineItems = checked(lngLineItems+1);
						}
					}

					//Close this Stage's XML
					oXMLw.WriteEndElement();
				}
						
				//close the estimate document
				oXMLw.WriteEndElement(); //ends </estimate> Section
						
				strMsg  = "Total Quote records = ";
				strMsg += (tblExportRecords.Rows.Count).ToString();
				strMsg += ", Records written to file = ";
				strMsg += lngLineItems.ToString();
				strMsg += ", Export file saved to ";
				strMsg += strDestinationFolder;
				strMsg += "\\";
				strMsg += strFileName;
				// The log uses strFileName, which by now includes the ".xml" extension.
				objQuote.addQuoteLogEntry(strMsg,"C_Export:ExportToSilk2()",false);

				return true;
			}

			catch (Exception exc)
			{
				objMisc.displayMessage(exc.Message,"C_Export:ExportToSilk2()", true, true);
				return false;
			}
			finally
			{
				// Flush pushes buffered output to the file before Close releases it, on both
				// success and failure.
				Cursor.Current = Cursors.Default;
				if (oXMLw!= null)
				{
					//releases memory etc
					oXMLw.Flush();
					oXMLw.Close();	
				}
			}
    
		}

	}//close Zenvono.QG.clsExport class 
}//close Zenvono.QG namespace
