/*
 * Imports two kinds of quote file into the tblImportFile table of objQuote's dataset: a Kolbe XML
 * quote, and a generic quote kept in the first sheet of an Excel workbook. Each importer clears
 * that table first. It then sets quote header fields on objQuote and appends rows whose 59 columns
 * are filled by position, so both must match the table's column order. Each returns true once the
 * file has been read, even if no rows were added. Each returns false after showing the message of
 * any exception, and the generic importer also returns false when its first cell lacks the
 * generic-quote marker.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using C1.C1Excel;

namespace Zenvono.QG {
	internal partial class clsImport {

		/// <summary>
		/// Reads the XML in two passes. The first takes header values from elements under quote
		/// nodes. The second walks each lineitem, building up its values in the locals below until
		/// a Children element writes them out as two rows.
		/// </summary>
		private bool OpenKolbe2019(string FileName) {
			// These flags keep only the first occurrence of each header element, so a repeated
			// element later in the file cannot overwrite a value already stored.
			bool blnQuoteName = false;
			bool blnUserQuoteNumber = false;
			bool blnPONumber = false;
			bool blnCreationDate = false;
			bool blnNotes = false;
			bool blnClientInfo = false;

			int nAdditionalQuoteLineCounter = 0;
			double nQuantity = 0;
			double nCustomerPrice = 0;
			double nAssociatedProductPrice = 0;
			string strGroup		   = "";
			string strRoom		   = "";
			string strLineItemID   = "";
			// No element in the file sets the unit of measure, so every priced row gets EA.
			string strUM		   = "EA";
			string strCatCode	   = "";
			string strCatDesc	   = "";
			string strDescription  = "";
			string strDescription2 = "";
			string strData		   = "";
			string strFullDescription = "";

			try {
				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
				AddCommentRecord_ProjectHeader("Kolbe");

			DataRow objRow;
				XmlDocument doc = new XmlDocument();
				// With no resolver, Load does not fetch external DTDs or entities that the file
				// refers to.
				doc.XmlResolver = null;
				doc.Load(FileName);

				XmlNodeList myNodeList = doc.SelectNodes("//quote");

				// Every element under each quote node is scanned, so a header element nested at
				// any depth is picked up.
				foreach (XmlNode myNode1 in myNodeList) {
					XmlNodeReader myReader1 = new XmlNodeReader(myNode1);

					while (myReader1.Read()) {
						if (myReader1.NodeType == XmlNodeType.Element) {
							switch (myReader1.Name) {
								case "quotename":
									if (!blnQuoteName) {
										// GetAttribute(0) takes the first attribute whatever its
										// name. It throws if the element has none, which ends the
										// import through the catch below.
										objQuote.Quote_Name = myReader1.GetAttribute(0);
										blnQuoteName = true;
									}
									break;
								case "userquotenumber":
									if (!blnUserQuoteNumber) {
										objQuote.Quote_ID = myReader1.GetAttribute(0);
										blnUserQuoteNumber = true;
									}
									break;
								case "ponumber":
									if (!blnPONumber) {
										objQuote.QuotePO = myReader1.GetAttribute(0);
										blnPONumber = true;
									}
									break;
								case "creationdate":
									if (!blnCreationDate) {
										strData = myReader1.GetAttribute(0);
										objQuote.QuoteCreationDate = myReader1.GetAttribute(0);
										blnCreationDate = true;
									}
									break;
								case "notes":
									if (!blnNotes) {
										// The helper is used instead of ReadInnerXml so the reader
										// stops on this element's end tag, and the loop's next
										// Read does not skip the following sibling.
										strData = ReadInnerXmlInPlace(myReader1);
										objQuote.QuoteEstimatorNotes = ParseData_Kolbe_EstimatorNotes(strData);
										blnNotes = true;
									}
									break;
								case "clientinfo":
									if (!blnClientInfo) {
										strData = ReadInnerXmlInPlace(myReader1);
										ParseData_Kolbe_CustomerInfo(strData);
										blnClientInfo = true;
									}
									break;
								default:
									break;
							}
						}
					}
				}

				// The double slashes let any depth of nesting sit between lineitemmasters,
				// lineitemmaster, lineitems and lineitem.
				myNodeList = doc.SelectNodes("//lineitemmasters//lineitemmaster//lineitems//lineitem");

				foreach (XmlNode myNode1 in myNodeList) {
					// Only strData is cleared per line item; the other values are cleared only
					// after a Children element writes its rows.
					strData = "";

					XmlNodeReader myReader1 = new XmlNodeReader(myNode1);

					while (myReader1.Read()) {
						if (myReader1.NodeType == XmlNodeType.Element) {
							switch (myReader1.Name) {
								// ReadInnerXml moves the reader on to the element after limitations,
								// whose text ReadString takes as the line item ID.
								case "limitations":
									strData = myReader1.ReadInnerXml();
									strDescription2 = ParseData_Kolbe_Limitations(strData);
									strLineItemID = myReader1.ReadString();
									break;
								case "description":
									strData = ReadInnerXmlInPlace(myReader1);
									strDescription = ParseData_Kolbe_WindowDetails(strData);
									break;
								case "dealerextendedprice":
									strData = myReader1.GetAttribute(0);
									if (string.IsNullOrEmpty(strData))
										break;
									nAssociatedProductPrice = Convert.ToDouble(strData);
									break;
								case "categorycode":
									strCatCode = myReader1.ReadString();
									break;
								case "quantity":
									strData = myReader1.GetAttribute(0);
									if (string.IsNullOrEmpty(strData))
										break;
									nQuantity = Convert.ToDouble(strData);
									break;
								case "customerprice":
									strData = myReader1.GetAttribute(0);
									if (string.IsNullOrEmpty(strData))
										break;
									nCustomerPrice = Convert.ToDouble(strData);
									break;
								// Children is the trigger that writes the item out, so any element
								// of the item that comes after it in document order is kept for
								// the next item's rows instead.
								case "Children":
									// For example, an ID of 1024 gives "1024 - " followed by the
									// parsed window details, a comma and the parsed limitations.
									strFullDescription = $"{strLineItemID} - {strDescription}, {strDescription2}";

									// The first of the two rows carries only the description, with
									// zero prices and the Associated Product label. It is added
									// before the priced row so that it sits directly above it.
									objRow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
									objRow[0]  = "";
									objRow[1]  = strFullDescription;
									objRow[2]  = 0;
									objRow[3]  = 0;
									objRow[4]  = 0;
									objRow[5]  = 0;
									objRow[6]  = "";
									objRow[7]  = 0;
									objRow[8]  = 0;
									objRow[9]  = "";
									objRow[10] = "Kolbe Windows";
									objRow[11] = "Kolbe Windows";
									objRow[12] = 0;
									objRow[13] = 0;
									objRow[14] = 0;
									objRow[15] = 0;
									objRow[16] = "";
									objRow[17] = "";
									objRow[18] = true;
									objRow[19] = "";
									objRow[20] = "";
									objRow[21] = "";
									objRow[22] = "";
									objRow[23] = false;
									objRow[24] = "";
									objRow[25] = "";
									objRow[26] = false;
									objRow[27] = "";
									objRow[28] = false;
									objRow[29] = false;
									objRow[30] = "";
									objRow[31] = false;
									objRow[32] = 0;
									objRow[33] = "Associated Product";
									objRow[34] = "Kolbe Windows";
									objRow[35] = 0;
									objRow[36] = 0;
									objRow[37] = "";
									objRow[38] = 0;
									objRow[39] = false;
									objRow[40] = 0;
									objRow[41] = 1;
									objRow[42] = 0;
									objRow[43] = 0;
									objRow[44] = 0;
									objRow[45] = 0;
									objRow[46] = 0;
									objRow[47] = 0;
									objRow[48] = 0;
									objRow[49] = 0;
									objRow[50] = 0;
									objRow[51] = 0;
									objRow[52] = 0;
									objRow[53] = "";
									objRow[54] = "";
									objRow[55] = "";
									objRow[56] = "";
									objRow[57] = "";
									objRow[58] = "";

									objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objRow);

									// NA is substituted only after the description row is built,
									// so that row's text can still show an empty ID.
									if (string.IsNullOrEmpty(strLineItemID))
										strLineItemID = "NA";

									if (string.IsNullOrEmpty(strCatCode))
										strCatCode = "NA";

									// The priced row's description is the line item ID itself.
									strCatDesc = strLineItemID;
									// Margin and markup are both worked out from this item's
									// dealer extended price and customer price.
									Double margin = objQuote.calculateMargin(nAssociatedProductPrice, nCustomerPrice);
									Double markup = objQuote.calculateMarkup(nAssociatedProductPrice, nCustomerPrice);

									nAdditionalQuoteLineCounter++;

									// The counter rises once per written item, so groups run 001,
									// 002 and so on: 7 becomes 007, 42 becomes 042, and from 100
									// on the number is used as it is.
									strGroup = nAdditionalQuoteLineCounter.ToString();
									//pad the group number to three digits
									if (strGroup.Length == 1)
										strGroup = "00" + strGroup;
									// A one-digit number is already three characters by this
									// point, so it is never padded twice.
									if (strGroup.Length == 2)
										strGroup = "0" + strGroup;
									strRoom = "";

									objRow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
									objRow[0]  = strGroup;
									objRow[1]  = strCatDesc;
									objRow[2]  = nAssociatedProductPrice;
									objRow[3]  = margin;
									objRow[4]  = markup;
									objRow[5]  = nCustomerPrice;
									objRow[6]  = strUM;
									objRow[7]  = nQuantity;
									// Extended customer total; a price of 250 with quantity 4
									// gives 1000.
									objRow[8]  = nCustomerPrice * nQuantity;
									objRow[9]  = "NA";
									objRow[10] = "Kolbe";
									objRow[11] = "";
									objRow[12] = 0;
									objRow[13] = 0;
									objRow[14] = 0;
									objRow[15] = 0;
									objRow[16] = 1;
									objRow[17] = strLineItemID;
									objRow[18] = false;
									objRow[19] = strRoom;
									objRow[20] = "";
									objRow[21] = "";
									objRow[22] = "";
									objRow[23] = false;
									objRow[24] = "";
									objRow[25] = "";
									objRow[26] = false;
									objRow[27] = "";
									// The priced row follows the current option settings for each
									// of the three tax rates, while the description row above has
									// all three set to false.
									objRow[28] = objQuote.objData.OptionApplyTax1RateYN;
									objRow[29] = objQuote.objData.OptionApplyTax2RateYN;
									objRow[30] = strCatCode;
									objRow[31] = objQuote.objData.OptionApplyTax3RateYN;
									objRow[32] = 0;
									objRow[33] = "";
									objRow[34] = "";
									objRow[35] = nAssociatedProductPrice;
									objRow[36] = nAssociatedProductPrice;
									objRow[37] = strUM;
									objRow[38] = nQuantity;
									objRow[39] = true;
									objRow[40] = nAssociatedProductPrice;
									objRow[41] = 1;
									objRow[42] = 0;
									objRow[43] = 0;
									objRow[44] = 0;
									objRow[45] = 0;
									objRow[46] = 0;
									objRow[47] = 0;
									objRow[48] = 0;
									objRow[49] = 0;
									objRow[50] = 0;
									objRow[51] = 0;
									objRow[52] = 0;
									objRow[53] = "";
									objRow[54] = "";
									objRow[55] = "";
									objRow[56] = "";
									objRow[57] = "";
									objRow[58] = "";


									objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objRow);

									// Reset after writing so that a following item with no
									// quantity or price element gets zero rather than this item's
									// value; the ID and category restart at NA.
									nQuantity = 0;
									nCustomerPrice = 0;
									nAssociatedProductPrice = 0;
									strGroup = "";
									strCatDesc = "";
									strUM = "EA";
									strFullDescription = "";
									strLineItemID = "NA";
									strCatCode = "NA";
									break;
							}
						}
					}
				}

				// An empty table is reported here but still counts as a successful read.
				if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0) {
					strMsg = FileName + " contained NO records to Import";
					objMisc.displayMessage(strMsg, "C_Import:Kolbe", false, true);
				}

				return true;
			} catch (Exception e) {
				objMisc.displayMessage(e.Message, "C_Import:Kolbe", true, true);
				return false;
			}
		}

		/// <summary>
		/// Reads the markup inside the current element through a subtree reader. Disposing that
		/// reader leaves the outer reader on the element's end tag rather than on the node after
		/// it.
		/// </summary>
		private static string ReadInnerXmlInPlace(XmlReader reader) {
			using (XmlReader subtree = reader.ReadSubtree()) {
				// A new subtree reader starts before its element, so this moves it onto the
				// element for ReadInnerXml to read the content.
				subtree.MoveToContent();
				return subtree.ReadInnerXml();
			}
		}

		/// <summary>
		/// Reads the first worksheet row by row. Row 0 must hold the generic-quote marker, and rows
		/// starting with a known starred label set quote fields or the group. Remaining rows with a
		/// value in column 0 become item rows.
		/// </summary>
		private bool OpenGeneric(string strFileName) {
			string strCustomerGroup = "";

			try {

				DataRow objRow;

				clsCultural objCulture = new clsCultural();
				clsLog objLog = new clsLog();

				objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();

				C1XLBook book = new C1XLBook();

				book.Load(strFileName, true);

				XLSheet sheet = book.Sheets[0];


				string strLineItemNo = "";
				string strUM = "";
				string strPlus = "";
				string strDesc = "";
				string strData = "";
				double nListPrice = 0;
				double nDiscPrice = 0;
				double nQty = 0;

				// Per-row values are cleared at the start of each pass, but strCustomerGroup is
				// not, so each item row takes the last *GROUP: value seen above it.
				for (Int32 iRow = 0; iRow < sheet.Rows.Count; iRow++) {
					bool blnTest = true;
					int iInstance = -1;
					strLineItemNo = "";
					strUM = "";
					strPlus = "";
					strDesc = "";
					strData = "";

					nListPrice = 0;
					nDiscPrice = 0;
					nQty = 0;

					if (iRow == 0) {
						if (sheet[iRow, 0].Value != null)
							strData = sheet[iRow, 0].Value.ToString();

						strData = strData.Trim();

						// The check ignores case and surrounding spaces, so " *generic quote "
						// passes.
						if (strData.ToUpper() != "*GENERIC QUOTE") {
							strMsg = strFileName + " is NOT a Generic Quote.\nOperation Cancelled !";
							panel1.Text = strMsg;
							objLog.writeMessageToFile(strMsg, "C_Import:OG", false);
							return false;
						}

						// Clearing blnTest keeps the marker row from being read as an item.
						blnTest = false;
					}

					if (sheet[iRow, 0].Value != null) {
						strData = sheet[iRow, 0].Value.ToString();
						// Rows whose first cell starts with *!! are skipped entirely, as neither
						// header nor item.
						if (!strData.StartsWith("*!!")) {
							if (strData.StartsWith("*CUSTOMER #:")) {
								// Each prefix here contains a colon, so IndexOf finds one and the
								// value is the untrimmed text after the first colon; "*PLAN ID:
								// 42" stores " 42".
								iInstance = strData.IndexOf(":");
								if (iInstance > -1)
									objQuote.QuoteSoldToCustomerID = strData.Substring(iInstance + 1);

								blnTest = false;
							}

							if (strData.StartsWith("*CUSTOMER NAME:")) {
								iInstance = strData.IndexOf(":");
								if (iInstance > -1)
									objQuote.QuoteSoldToCompanyName = strData.Substring(iInstance + 1);

								blnTest = false;
							}

							if (strData.StartsWith("*PLAN ID:")) {
								iInstance = strData.IndexOf(":");
								if (iInstance > -1)
									objQuote.Quote_ID = strData.Substring(iInstance + 1);

								blnTest = false;
							}

							if (strData.StartsWith("*PLAN NAME:")) {
								iInstance = strData.IndexOf(":");
								if (iInstance > -1)
									strDesc = strData.Substring(iInstance + 1);

								objQuote.Quote_Name = strDesc;

								// The plan name becomes the header comment text, where the Kolbe
								// import passes a fixed name.
								AddCommentRecord_ProjectHeader(strDesc);

								blnTest = false;
							}

							// A later *GROUP: line replaces the earlier group for all item rows
							// below it.
							if (strData.StartsWith("*GROUP:")) {
								iInstance = strData.IndexOf(":");
								if (iInstance > -1)
									strCustomerGroup = strData.Substring(iInstance + 1);
								else
									strCustomerGroup = "";

								AddCommentRecord(strCustomerGroup, strCustomerGroup, "Zenvono Generic", "Zenvono Generic");

								blnTest = false;
							}

							// Only rows that matched none of the labels reach here.
							if (blnTest) {
								for (Int32 iCol = 0; iCol < sheet.Columns.Count; iCol++) {
									switch (iCol) {
										case 0:
											// Inside the loop, continue moves on to the next
											// column, so an empty cell just leaves that field at
											// its cleared value.
											if (sheet[iRow, iCol].Value == null)
												continue;
											strLineItemNo = sheet[iRow, iCol].Value.ToString();
											break;
										case 1:
											if (sheet[iRow, iCol].Value == null)
												continue;
											strDesc = sheet[iRow, iCol].Value.ToString();
											break;
										case 2:
											if (sheet[iRow, iCol].Value == null)
												continue;
											strUM = sheet[iRow, iCol].Value.ToString();
											break;
										case 3:
											if (sheet[iRow, iCol].Value == null)
												continue;
											strData = sheet[iRow, iCol].Value.ToString();
											// A blank quantity, or one that
											// testForNonNumericCharacters flags, leaves nQty at 0
											// rather than failing the import.
											if (string.IsNullOrEmpty(strData) || objMisc.testForNonNumericCharacters(strData, true, false))
												continue;
											nQty = objCulture.Convert_StringToDouble(strData);
											break;
										case 4:
											if (sheet[iRow, iCol].Value != null)
												strPlus = sheet[iRow, iCol].Value.ToString();
											break;
									}
								}

								// Rows with no line item number in column 0 are dropped, even if
								// other columns hold data.
								if (!string.IsNullOrEmpty(strLineItemNo)) {

									objRow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
									objRow[0]  = strLineItemNo;
									objRow[1]  = strDesc;
									objRow[2]  = nListPrice;
									objRow[3]  = 0;
									objRow[4]  = 0;
									objRow[5]  = nDiscPrice;
									objRow[6]  = strUM;
									objRow[7]  = nQty;
									objRow[8]  = (nDiscPrice * nQty);
									objRow[9]  = "NA";
									objRow[10] = "Zenvono Generic";
									objRow[11] = "Zenvono Generic";
									objRow[12] = 0;
									objRow[13] = 0;
									objRow[14] = 0;
									objRow[15] = 0;
									objRow[16] = 1;
									objRow[17] = strCustomerGroup;
									objRow[18] = false;
									objRow[19] = strPlus;
									objRow[20] = "";
									objRow[21] = "";
									objRow[22] = "";
									objRow[23] = false;
									objRow[24] = "";
									objRow[25] = "";
									objRow[26] = false;
									objRow[27] = "";
									objRow[28] = objQuote.objData.OptionApplyTax1RateYN;
									objRow[29] = objQuote.objData.OptionApplyTax2RateYN;
									objRow[30] = "NA";
									objRow[31] = objQuote.objData.OptionApplyTax3RateYN;
									objRow[32] = 0;
									objRow[33] = "";
									objRow[34] = "";
									objRow[35] = nListPrice;
									objRow[36] = nListPrice;
									objRow[37] = strUM;
									objRow[38] = nQty;
									objRow[39] = true;
									objRow[40] = nListPrice;
									objRow[41] = 1;
									objRow[42] = 0;
									objRow[43] = 0;
									objRow[44] = 0;
									objRow[45] = 0;
									objRow[46] = 0;
									objRow[47] = 0;
									objRow[48] = 0;
									objRow[49] = 0;
									objRow[50] = 0;
									objRow[51] = 0;
									objRow[52] = 0;
									objRow[53] = "";
									objRow[54] = "";
									objRow[55] = "";
									objRow[56] = "";
									objRow[57] = "";
									objRow[58] = "";

									objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objRow);
								}
							}

						}
					}

					// Shown for every row, including skipped and header rows; iRow counts from
					// zero.
					strMsg = "Reading in record# " + iRow;

					panel1.Text = strMsg;

				}

				// Here an empty result is only logged, not shown, and the method still returns
				// true.
				if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0) {
					strMsg = strFileName + " contained NO records to Import";
					objLog.writeMessageToFile(strMsg, "C_Import:OG", false);
				}

				return true;
			} catch (Exception e) {
				objMisc.displayMessage(e.Message, "C_Import:OG", true, true);
				return false;
			}
		}
	}
}
