/*
 * Turns imported quote data into readable text and quote fields, and reloads the lookup tables the
 * import works against. The three Kolbe parsers scan raw strings by searching for fixed markers
 * and cutting at fixed character offsets. The window-details parser returns one labelled
 * description built from the "*** Section ***" blocks of a CDATA payload. The notes parser joins
 * note element texts, and the customer parser writes bill-to and ship-to values straight onto
 * objQuote. Populate and populate_QGimp fill objData from SQL and from an XML file.
 * ProcessCommentRecords_2020 rewrites objQuote's tblImportFile so that header comments come first,
 * then a computed total row, then every other row as a comment. Failures are reported through
 * objMisc.displayMessage, and the method then returns an empty string or false, or just stops.
 */
using Zenvono;
using Zenvono.QG;
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
namespace Zenvono.QG
{
	partial class clsImport
	{
		/// <summary>
		/// Builds the window description by cutting each marked section out of strData and
		/// flattening its line breaks to commas. Any missing marker makes IndexOf return -1, and
		/// the next Substring or Remove then throws. The catch then reports the current stage and
		/// the method returns "", so one absent section empties the whole result.
		/// </summary>
		private string ParseData_Kolbe_WindowDetails(string strData)
		{
			// Stage counter shown in the error message: 1 product/unit, 2 wrapping dimensions, 3
			// glass, 4 hardware, 5 species-finish-color, 6 casing-jambs-trim.
			int intProcessKode = 1;
			int intLocation1 = -1;
			int intLocation2 = -1;
			// Labels that prefix each section's text in the final string; sFormatteda and
			// sFormatted9 are scratch buffers reused by every stage.
			string sFormatted1 = "UNIT: ";
			string sFormatted2 = "FRAME SIZE: ";
			string sFormatted3 = "ROUGH OPENING: ";
			string sFormatted4 = "UNIT DIMENSION: ";
			string sFormatted5 = "GLASS: ";
			string sFormatted6 = "HARDWARE-ACCESSORIES: ";
			string sFormatted7 = "CASING-JAMBS-TRIM: ";
			string sFormatted8 = "SPECIES-FINISH-COLOR: ";
			string sFormatteda = "";
			string sFormatted9 = "";
			try
			{
				if (string.IsNullOrEmpty(strData))
				{
					return "";
				}
				strData = strData.Trim();
				// Input that does not begin with exactly this CDATA opening and product-name
				// marker is rejected with an empty result rather than an error.
				if (!strData.StartsWith("<![CDATA[*** Product Name ***"))
				{
					return "";
				}
				// Because of the StartsWith check, this always finds the marker right after the
				// nine-character "<![CDATA[" prefix.
				intLocation1 = strData.IndexOf("*** Product Name ***");
				sFormatteda = strData.Substring(intLocation1);
				if (!string.IsNullOrEmpty(sFormatteda))
				{
					// 20 is the length of "*** Product Name ***"; the product name text runs up to
					// the "*** Product ***" marker.
					sFormatteda = sFormatteda.Remove(0, 20);
					intLocation2 = sFormatteda.IndexOf("*** Product ***");
					sFormatteda = sFormatteda.Remove(intLocation2);
					if (sFormatteda.StartsWith("\r\n"))
					{
						sFormatteda = sFormatteda.Remove(0, 2);
					}
					// Each line break becomes ", ", and the second Replace folds the empty entry a
					// blank line leaves, so "A\r\n\r\nB" gives "A, , B" and then "A,  B".
					sFormatteda = sFormatteda.Replace("\r\n", ", ");
					sFormatteda = sFormatteda.Replace(", ,", ", ");
					sFormatted1 += sFormatteda;
					sFormatteda = "";
					// The unit block is searched from the start of strData, so the first "*** Unit
					// ***" anywhere in the input is used.
					intLocation1 = strData.IndexOf("*** Unit ***");
					sFormatteda = strData.Substring(intLocation1);
					if (!string.IsNullOrEmpty(sFormatteda))
					{
						// 12 is the length of "*** Unit ***"; the next Remove drops a further 12
						// characters that follow the marker before the text is kept.
						sFormatteda = sFormatteda.Remove(0, 12);
						sFormatteda = sFormatteda.Remove(0, 12);
						intLocation2 = sFormatteda.IndexOf("*** Glass ***");
						sFormatteda = sFormatteda.Remove(intLocation2);
						sFormatteda = sFormatteda.Replace("\r\n", ", ");
						sFormatteda = sFormatteda.Replace(", ,", ", ");
						// Unit text is appended to the product name after a comma, both under the
						// single "UNIT: " label.
						sFormatted1 = sFormatted1 + ", " + sFormatteda;
					}
				}
				intProcessKode++;
				sFormatteda = "";
				intLocation1 = strData.IndexOf("*** Wrapping - Overall Dimensions ***");
				sFormatteda = strData.Substring(intLocation1);
				if (!string.IsNullOrEmpty(sFormatteda))
				{
					// 37 is the length of "*** Wrapping - Overall Dimensions ***"; this block ends
					// at the next "*** Unit ***" and holds the three size values parsed below.
					sFormatteda = sFormatteda.Remove(0, 37);
					intLocation2 = sFormatteda.IndexOf("*** Unit ***");
					sFormatteda = sFormatteda.Remove(intLocation2);
					if (sFormatteda.StartsWith("\r\n"))
					{
						sFormatteda = sFormatteda.Remove(0, 2);
					}
					sFormatteda = sFormatteda.Replace("\r\n", ", ");
					sFormatteda = sFormatteda.Replace(", ,", ", ");
					sFormatted9 = "";
					// Each size value lies between its label and the next label. The skip is the
					// label length plus one character: 10+1 for "Frame Size", 18+1 for "Rough
					// Opening Size" and 19+1 for "Unit Dimension Size".
					intLocation1 = sFormatteda.IndexOf("Frame Size");
					sFormatted9 = sFormatteda.Substring(intLocation1);
					if (!string.IsNullOrEmpty(sFormatted9))
					{
						sFormatted9 = sFormatted9.Remove(0, 11);
						intLocation2 = sFormatted9.IndexOf("Rough Opening Size");
						sFormatted9 = sFormatted9.Remove(intLocation2);
						sFormatted2 += sFormatted9.Trim();
					}
					sFormatted9 = "";
					intLocation1 = sFormatteda.IndexOf("Rough Opening Size");
					sFormatted9 = sFormatteda.Substring(intLocation1);
					if (!string.IsNullOrEmpty(sFormatted9))
					{
						sFormatted9 = sFormatted9.Remove(0, 19);
						intLocation2 = sFormatted9.IndexOf("Unit Dimension Size");
						sFormatted9 = sFormatted9.Remove(intLocation2);
						sFormatted3 += sFormatted9.Trim();
					}
					sFormatted9 = "";
					intLocation1 = sFormatteda.IndexOf("Unit Dimension Size");
					sFormatted9 = sFormatteda.Substring(intLocation1);
					if (!string.IsNullOrEmpty(sFormatted9))
					{
						// The unit dimension value is the last one in the block, so it runs to the
						// block's end instead of to another label.
						sFormatted9 = sFormatted9.Remove(0, 20);
						sFormatted4 += sFormatted9.Trim();
					}
				}
				intProcessKode++;
				sFormatteda = "";
				intLocation1 = strData.IndexOf("*** Glass ***");
				sFormatteda = strData.Substring(intLocation1);
				if (!string.IsNullOrEmpty(sFormatteda))
				{
					// 13 is the length of "*** Glass ***", followed by 12 more skipped characters,
					// as in the unit stage.
					sFormatteda = sFormatteda.Remove(0, 13);
					sFormatteda = sFormatteda.Remove(0, 12);
					intLocation2 = sFormatteda.IndexOf("*** Hardware-Accessories ***");
					sFormatteda = sFormatteda.Remove(intLocation2);
					// Each "Unit 1.1:" label inside the section is turned into a comma separator
					// before line breaks are flattened.
					sFormatteda = sFormatteda.Replace("Unit 1.1:", ",");
					sFormatteda = sFormatteda.Replace("\r\n", ", ");
					sFormatteda = sFormatteda.Replace(", ,", ", ");
					sFormatted5 += sFormatteda;
				}
				intProcessKode++;
				sFormatteda = "";
				intLocation1 = strData.IndexOf("*** Hardware-Accessories ***");
				sFormatteda = strData.Substring(intLocation1);
				if (!string.IsNullOrEmpty(sFormatteda))
				{
					// 28 is the length of "*** Hardware-Accessories ***"; the section ends at the
					// species marker, which must therefore follow it.
					sFormatteda = sFormatteda.Remove(0, 28);
					sFormatteda = sFormatteda.Remove(0, 12);
					intLocation2 = sFormatteda.IndexOf("*** Species-Finish-Color ***");
					sFormatteda = sFormatteda.Remove(intLocation2);
					sFormatteda = sFormatteda.Replace("Unit 1.1:", ",");
					sFormatteda = sFormatteda.Replace("\r\n", ", ");
					sFormatteda = sFormatteda.Replace(", ,", ", ");
					sFormatted6 += sFormatteda;
				}
				intProcessKode++;
				sFormatteda = "";
				intLocation1 = strData.IndexOf("*** Species-Finish-Color ***");
				sFormatteda = strData.Substring(intLocation1);
				if (!string.IsNullOrEmpty(sFormatteda))
				{
					// 28 is also the length of "*** Species-Finish-Color ***"; this section ends
					// where the casing section begins.
					sFormatteda = sFormatteda.Remove(0, 28);
					sFormatteda = sFormatteda.Remove(0, 12);
					intLocation2 = sFormatteda.IndexOf("*** Casing-Jambs-Trim ***");
					sFormatteda = sFormatteda.Remove(intLocation2);
					sFormatteda = sFormatteda.Replace("Unit 1.1:", ",");
					sFormatteda = sFormatteda.Replace("\r\n", ", ");
					sFormatteda = sFormatteda.Replace(", ,", ", ");
					sFormatted8 += sFormatteda;
				}
				intProcessKode++;
				sFormatteda = "";
				intLocation1 = strData.IndexOf("*** Casing-Jambs-Trim ***");
				sFormatteda = strData.Substring(intLocation1);
				if (!string.IsNullOrEmpty(sFormatteda))
				{
					// 25 is the length of "*** Casing-Jambs-Trim ***".
					sFormatteda = sFormatteda.Remove(0, 25);
					// Casing is the last section, so it has no end marker and runs to the end of
					// the trimmed input.
					sFormatteda = sFormatteda.Remove(0, 12);
					sFormatteda = sFormatteda.Replace("\r\n", ", ");
					sFormatteda = sFormatteda.Replace(", ,", ", ");
					// Drops the input's final three characters, the "]]>" that closes a CDATA
					// block ending there; a section shorter than three characters makes this
					// throw.
					sFormatteda = sFormatteda.Remove(sFormatteda.Length - 3, 3);
					sFormatted7 += sFormatteda;
				}
				// Assembly order differs from the parse order. It is unit, glass, hardware and
				// casing, then ", " and species, then rough opening, frame size and unit dimension
				// separated by spaces.
				sFormatted9 = checked(sFormatted1 + sFormatted5 + sFormatted6 + sFormatted7 + ", " + sFormatted8 + sFormatted3 + " " + sFormatted2 + " " + sFormatted4);
				// Only one trailing comma is removed; a trailing ", " or other whitespace is left
				// as is.
				if (sFormatted9.EndsWith(","))
				{
					sFormatted9 = sFormatted9.Remove(sFormatted9.Length - 1, 1);
				}
			}
			catch (Exception ex)
			{
				// The stage number tells which section failed, since the exception message alone
				// does not name the marker.
				strMsg = checked(ex.Message + "\nError on Process #" + intProcessKode.ToString());
				objMisc.displayMessage(strMsg, "C_Import:PD Kolbe WD", true, true);
				sFormatted9 = "";
			}
			return sFormatted9;
		}
		/// <summary>
		/// Collects the text of note elements in document order and joins the non-blank ones with
		/// "; ". For example, "&lt;note1&gt; A
		/// &lt;/note1&gt;&lt;note2&gt;&lt;/note2&gt;&lt;note3&gt;B&lt;/note3&gt;" yields "A; B".
		/// Input without "&lt;note1&gt;" returns "" even if other notes are present.
		/// </summary>
		private string ParseData_Kolbe_EstimatorNotes(string strData)
		{
			ArrayList aryNodes = new ArrayList();
			string msg = "";
			try
			{
				if (string.IsNullOrEmpty(strData))
				{
					return "";
				}
				strData = strData.Trim();
				int intLocation = strData.IndexOf("<note1>", 0, StringComparison.CurrentCulture);
				checked
				{
					while (intLocation != -1)
					{
						aryNodes.Add(intLocation);
						// Searching from six characters past each hit skips the current "<noteN"
						// and finds the next opening tag; closing "</note" tags do not match
						// because of the slash.
						intLocation = strData.IndexOf("<note", intLocation + 6, StringComparison.CurrentCulture);
					}
					if (aryNodes.Count == 0)
					{
						return "";
					}
					foreach (int i in aryNodes)
					{
						string s = "";
						s = strData.Substring(i);
						if (!string.IsNullOrEmpty(s))
						{
							// 7 characters is the length of a tag such as "<note1>"; the text ends
							// at the next "</note", or runs to the end of the string if there is
							// none.
							s = s.Remove(0, 7);
							int intLocation2 = s.IndexOf("</note", 0);
							if (intLocation2 > -1)
							{
								s = s.Substring(0, intLocation2);
							}
							s = s.Trim();
							if (!string.IsNullOrEmpty(s))
							{
								if (string.IsNullOrEmpty(msg))
								{
									msg = s;
								}
								else
								{
									msg = msg + "; " + s;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_Import:PD Kolbe EN", true, true);
				msg = "";
			}
			return msg;
		}
		/// <summary>
		/// Copies bill-to and ship-to values into objQuote. Each field is found by its tag name,
		/// skipped by a fixed offset and read up to the next "/&gt;", then trimmed and stripped of
		/// surrounding quotes. Fields are set in order, so an exception, such as a missing "/&gt;"
		/// making Substring throw, leaves earlier fields set and later ones unchanged. An absent
		/// tag leaves its property as it was.
		/// </summary>
		private void ParseData_Kolbe_CustomerInfo(string strData)
		{
			int intLocation = -1;
			int intLocation2 = -1;
			string item = "";
			ArrayList aryNodes = new ArrayList();
			try
			{
				if (string.IsNullOrEmpty(strData))
				{
					return;
				}
				strData = strData.Trim();
				intLocation = strData.IndexOf("<billname", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					// Skips the 9-character "<billname" plus 8 more characters. The company name
					// uses one more character than the other fields and also drops a leftover
					// trailing quote below.
					item = item.Remove(0, 17);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					if (item.EndsWith("\""))
					{
						item = item.Remove(item.Length - 1, 1);
					}
					objQuote.QuoteSoldToCompanyName = item;
				}
				intLocation = strData.IndexOf("<billaddr1", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					// As for every other field except the names, the skip is the tag length plus
					// 7: "<billaddr1" is 10 characters, so 17.
					item = item.Remove(0, 17);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteSoldToAddress = item;
				}
				intLocation = strData.IndexOf("<billaddr2", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 17);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					if (!string.IsNullOrEmpty(item))
					{
						objQuote.QuoteSoldToAddress += " " + item;
					}
				}
				intLocation = strData.IndexOf("<billcity", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					// "<billcity" is 9 characters, so the skip is 16; zip and fax tags are 8
					// characters (15), and country is 12 (19).
					item = item.Remove(0, 16);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteSoldToCity = item;
				}
				intLocation = strData.IndexOf("<billstate", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 17);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteSoldToState = item.Trim();
				}
				intLocation = strData.IndexOf("<billzip", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 15);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteSoldToZip = item.Trim();
				}
				intLocation = strData.IndexOf("<billcountry", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 19);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteSoldToCountry = item.Trim();
				}
				intLocation = strData.IndexOf("<billphone", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 17);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteSoldToPhone = item.Trim();
				}
				intLocation = strData.IndexOf("<billfax", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 15);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteSoldToFax = item.Trim();
				}
				intLocation = strData.IndexOf("<shipname", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					// Ship-to fields repeat the bill-to offsets: the name skips tag length plus 8
					// and strips a trailing quote, and every other field skips tag length plus 7.
					item = item.Remove(0, 17);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					if (item.EndsWith("\""))
					{
						item = item.Remove(item.Length - 1, 1);
					}
					objQuote.QuoteShipToCompanyName = item;
				}
				intLocation = strData.IndexOf("<shipaddr1", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 17);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteShipToAddress = item;
				}
				intLocation = strData.IndexOf("<shipaddr2", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 17);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					if (!string.IsNullOrEmpty(item))
					{
						objQuote.QuoteShipToAddress += " " + item;
					}
				}
				intLocation = strData.IndexOf("<shipcity", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 16);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteShipToCity = item;
				}
				intLocation = strData.IndexOf("<shipstate", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 17);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteShipToState = item.Trim();
				}
				intLocation = strData.IndexOf("<shipzip", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 15);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteShipToZip = item.Trim();
				}
				intLocation = strData.IndexOf("<shipcountry", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 19);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteShipToCountry = item.Trim();
				}
				intLocation = strData.IndexOf("<shipphone", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 17);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteShipToPhone = item.Trim();
				}
				intLocation = strData.IndexOf("<shipfax", 0, StringComparison.CurrentCulture);
				if (intLocation > -1)
				{
					item = strData.Substring(intLocation);
					item = item.Remove(0, 15);
					intLocation2 = item.IndexOf("/>");
					item = item.Substring(0, intLocation2);
					item = item.Trim();
					item = objMisc.RemoveDoubleQuotes_BeginAndEnd(item);
					objQuote.QuoteShipToFax = item.Trim();
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_Import:PD Kolbe CI", true, true);
			}
		}
		/// <summary>
		/// Reloads nine lookup tables into objData one after another, each from a SELECT through
		/// clsDB_SQL, most after ClearTable empties the local copy. A failed PopulateTable only
		/// shows its stage number and the next table still loads. An exception skips all remaining
		/// tables, and the finally restores the wait cursor in either case.
		/// </summary>
		private void Populate()
		{
			// Stage number in the order loaded: 1 products, 2 MSkus, 3 kits, 4 kit products, 5 kit
			// parts, 6 paint/stain coverage, 7 door rates, 8 finishes, 9 styles.
			int intProcessKode = 1;
			string strTable = "";
			checked
			{
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					clsDB_SQL objDB = new clsDB_SQL();
					strTable = "tblProducts_SO";
					ClearTable(strTable);
					m_strSQL = "SELECT * FROM tblProducts_SO";
					m_strSQL += " ORDER BY SOsku ASC";
					if (!objDB.PopulateTable(m_strSQL, strTable, objData))
					{
						strMsg = "Error on Process #" + intProcessKode.ToString();
						objMisc.displayMessage(strMsg, "C_Import:PoP", true, true);
					}
					intProcessKode++;
					strTable = "tblMSkus_SO";
					ClearTable(strTable);
					m_strSQL = "SELECT * FROM tblMSkus_SO";
					m_strSQL += " ORDER BY ProductID ASC";
					if (!objDB.PopulateTable(m_strSQL, strTable, objData))
					{
						strMsg = "Error on Process #" + intProcessKode.ToString();
						objMisc.displayMessage(strMsg, "C_Import:PoP", true, true);
					}
					intProcessKode++;
					strTable = "tblKits";
					ClearTable(strTable);
					m_strSQL = "SELECT * FROM " + strTable;
					m_strSQL += " ORDER BY Name ASC";
					if (!objDB.PopulateTable(m_strSQL, strTable, objData))
					{
						strMsg = "Error on Process #" + intProcessKode.ToString();
						objMisc.displayMessage(strMsg, "C_Import:PoP", true, true);
					}
					intProcessKode++;
					strTable = "tblKitProducts";
					ClearTable(strTable);
					m_strSQL = "SELECT * FROM " + strTable;
					if (!objDB.PopulateTable(m_strSQL, strTable, objData))
					{
						strMsg = "Error on Process #" + intProcessKode.ToString();
						objMisc.displayMessage(strMsg, "C_Import:PoP", true, true);
					}
					intProcessKode++;
					strTable = "tblKitParts";
					ClearTable(strTable);
					m_strSQL = "SELECT * FROM " + strTable;
					if (!objDB.PopulateTable(m_strSQL, strTable, objData))
					{
						strMsg = "Error on Process #" + intProcessKode.ToString();
						objMisc.displayMessage(strMsg, "C_Import:PoP", true, true);
					}
					intProcessKode++;
					strTable = "tblKitPaintStainCoverage";
					ClearTable(strTable);
					m_strSQL = "SELECT * FROM " + strTable;
					if (!objDB.PopulateTable(m_strSQL, strTable, objData))
					{
						strMsg = "Error on Process #" + intProcessKode.ToString();
						objMisc.displayMessage(strMsg, "C_Import:PoP", true, true);
					}
					intProcessKode++;
					strTable = "tblKitDoorRates";
					m_strSQL = "SELECT * FROM " + strTable;
					if (!objDB.PopulateTable(m_strSQL, strTable, objData))
					{
						strMsg = "Error on Process #" + intProcessKode.ToString();
						objMisc.displayMessage(strMsg, "C_Import:PoP", true, true);
					}
					intProcessKode++;
					strTable = "tblFinishes";
					ClearTable(strTable);
					m_strSQL = "SELECT * FROM " + strTable;
					if (!objDB.PopulateTable(m_strSQL, strTable, objData))
					{
						strMsg = "Error on Process #" + intProcessKode.ToString();
						objMisc.displayMessage(strMsg, "C_Import:PoP", true, true);
					}
					intProcessKode++;
					strTable = "tblStyles";
					ClearTable(strTable);
					m_strSQL = "SELECT * FROM " + strTable;
					if (!objDB.PopulateTable(m_strSQL, strTable, objData))
					{
						strMsg = "Error on Process #" + intProcessKode.ToString();
						objMisc.displayMessage(strMsg, "C_Import:PoP", true, true);
					}
				}
				catch (Exception ex)
				{
					objMisc.displayMessage(ex.Message, "C_Import:PoP", true, true);
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
			}
		}
		/// <summary>
		/// Loads the tbl2020Charges rows from QGimp.xml into objData's table of the same name.
		/// Returns true when every row is copied, and false after showing the error otherwise.
		/// </summary>
		private bool populate_QGimp()
		{
			checked
			{
				DataSet dsQGimport = new DataSet();
				XmlTextReader objXMLtr = null;
				bool result;
				try
				{
					// The schema must be read first, because ReadXml with IgnoreSchema takes its
					// tables and columns from the schema already loaded into the DataSet.
					dsQGimport.ReadXmlSchema(subFolderSchema + "\\QGimp.xsd");
					dsQGimport.ReadXml(subFolderData + "\\QGimp.xml", XmlReadMode.IgnoreSchema);
					// If the schema defines no tbl2020Charges table, the indexer returns null and
					// the loop throws, which the catch turns into false.
					foreach (DataRow dr in dsQGimport.Tables["tbl2020Charges"].Rows)
					{
						// ImportRow copies values and row state into the target table, which needs
						// compatible columns.
						objData.Tables["tbl2020Charges"].ImportRow(dr);
					}
					result = true;
				}
				catch (Exception ex)
				{
					objMisc.displayMessage(ex.Message, "C_Import:PoP QGI", true, true);
					result = false;
				}
				finally
				{
					if (objXMLtr != null)
					{
						objXMLtr.Close();
					}
					// The temporary DataSet is disposed in every case; the imported rows already
					// live in objData.
					dsQGimport.Dispose();
				}
				return result;
			}
		}
		/// <summary>
		/// Rebuilds tblImportFile in a clone with the same columns. It adds the "Project Header"
		/// comment rows first, then one total row, then every row in original order except project
		/// headers. Non-comment rows are replaced by "Category" comment rows that show only their
		/// two first columns. The original table is cleared and refilled only after the whole
		/// rebuild succeeds, so an exception before then leaves it unchanged.
		/// </summary>
		private void ProcessCommentRecords_2020()
		{
			double kitchenPrice = 0.0;
			checked
			{
				try
				{
					// Clone copies the column structure without rows; rows are staged here because
					// tblImportFile is both read from and rewritten.
					DataTable tbl = objQuote.dsQuote.Tables["tblImportFile"].Clone();
					strExpr = "CommentRecordYN = True AND CommentType = 'Project Header'";
					DataRow[] foundRows = objQuote.dsQuote.Tables["tblImportFile"].Select(strExpr);
					foreach (DataRow row in foundRows)
					{
						tbl.ImportRow(row);
					}
					strExpr = "CommentRecordYN = False";
					foundRows = objQuote.dsQuote.Tables["tblImportFile"].Select(strExpr);
					foreach (DataRow row2 in foundRows)
					{
						// Column 5 is read as quantity and column 7 as cost. Both must hold
						// doubles or the cast throws; for example, 2 × 10.50 plus 3 × 4.25 gives
						// 33.75.
						double qty = (double)row2[5];
						double cost = (double)row2[7];
						kitchenPrice += cost * qty;
					}
					// Math.Round with two digits rounds a midpoint value to the even digit by
					// default.
					kitchenPrice = Math.Round(kitchenPrice, 2);
					double b_int_kitchen_total = 0.0;
					double bint_total_discounts = 0.0;
					// The total row fills all 59 columns, 0 to 58. It puts kitchenPrice in the
					// price and amount columns with quantity 1, and sets column 18 to false so it
					// counts as a normal line; the clone must have at least 59 columns.
					DataRow newRow = tbl.NewRow();
					newRow[0] = "SOkitchen";
					newRow[1] = "Kitchen Cabinet Total Price";
					newRow[2] = kitchenPrice;
					newRow[3] = b_int_kitchen_total;
					newRow[4] = bint_total_discounts;
					newRow[5] = kitchenPrice;
					newRow[6] = "EA";
					newRow[7] = 1;
					newRow[8] = kitchenPrice;
					newRow[9] = "Kitchen Total";
					newRow[10] = "20-20 Kitchen";
					newRow[11] = "NA";
					newRow[12] = 0;
					newRow[13] = 0;
					newRow[14] = 0;
					newRow[15] = 0;
					newRow[16] = "C";
					newRow[17] = "Kitchen Total";
					newRow[18] = false;
					newRow[19] = "";
					newRow[20] = "";
					newRow[21] = "";
					newRow[22] = "";
					newRow[23] = false;
					newRow[24] = "";
					newRow[25] = "";
					newRow[26] = false;
					newRow[27] = "";
					newRow[28] = true;
					newRow[29] = true;
					newRow[30] = "Kitchen Total";
					newRow[31] = true;
					newRow[32] = 0;
					newRow[33] = "";
					newRow[34] = "";
					newRow[35] = kitchenPrice;
					newRow[36] = kitchenPrice;
					newRow[37] = "EA";
					newRow[38] = 1;
					newRow[39] = true;
					newRow[40] = kitchenPrice;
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
					tbl.Rows.Add(newRow);
					foreach (DataRow row3 in objQuote.dsQuote.Tables["tblImportFile"].Rows)
					{
						// Column 18 is read as the comment flag and column 33 as the comment type,
						// matching the CommentRecordYN and CommentType filters above; a DBNull
						// flag makes the cast throw.
						bool isComment = (bool)row3[18];
						if (isComment)
						{
							string commentType = row3[33].ToString();
							if (commentType != "Project Header")
							{
								tbl.ImportRow(row3);
							}
						}
						else
						{
							string col1 = row3[0].ToString();
							string col2 = row3[1].ToString();
							DataRow newRow2 = tbl.NewRow();
							newRow2[0] = "";
							// A non-comment row keeps only its first two columns, as text; for
							// example "SKU1" and "Item" become "(SKU1) Item". Every price and
							// amount column is zeroed and column 33 is set to "Category".
							newRow2[1] = "(" + col1 + ") " + col2;
							newRow2[2] = 0;
							newRow2[3] = 0;
							newRow2[4] = 0;
							newRow2[5] = 0;
							newRow2[6] = "";
							newRow2[7] = 1;
							newRow2[8] = 0;
							newRow2[9] = "";
							newRow2[10] = "20-20 Kitchen";
							newRow2[11] = "";
							newRow2[12] = 0;
							newRow2[13] = 0;
							newRow2[14] = 0;
							newRow2[15] = 0;
							newRow2[16] = "C";
							newRow2[17] = "";
							newRow2[18] = true;
							newRow2[19] = "";
							newRow2[20] = "";
							newRow2[21] = "";
							newRow2[22] = "";
							newRow2[23] = true;
							newRow2[24] = "";
							newRow2[25] = "";
							newRow2[26] = false;
							newRow2[27] = "";
							newRow2[28] = false;
							newRow2[29] = false;
							newRow2[30] = "NA";
							newRow2[31] = false;
							newRow2[32] = 0;
							newRow2[33] = "Category";
							newRow2[34] = "";
							newRow2[35] = 0;
							newRow2[36] = 0;
							newRow2[37] = "";
							newRow2[38] = 0;
							newRow2[39] = false;
							newRow2[40] = 0;
							newRow2[41] = 1;
							newRow2[42] = 1;
							newRow2[43] = 0;
							newRow2[44] = 0;
							newRow2[45] = 0;
							newRow2[46] = 0;
							newRow2[47] = 0;
							newRow2[48] = 0;
							newRow2[49] = 0;
							newRow2[50] = 0;
							newRow2[51] = 0;
							newRow2[52] = 0;
							newRow2[53] = "";
							newRow2[54] = "";
							newRow2[55] = "";
							newRow2[56] = "";
							newRow2[57] = "";
							newRow2[58] = "";
							tbl.Rows.Add(newRow2);
						}
					}
					// Clear and reimport run only after the rebuild succeeded. An exception during
					// ImportRow here would leave the table partly filled.
					objQuote.dsQuote.Tables["tblImportFile"].Clear();
					foreach (DataRow row4 in tbl.Rows)
					{
						objQuote.dsQuote.Tables["tblImportFile"].ImportRow(row4);
					}
				}
				catch (Exception ex)
				{
					objMisc.displayMessage(ex.Message, "C_Import:PCR 2020", true, true);
				}
			}
		}
	}
}
