/*
 * Keeps comment rows in the quote's order table and exports the quote to XML. CommentAdd chooses a
 * RecordID slot for a new comment row from its comment type, adds one to the RecordID of every row
 * at or above that slot, and then appends the row. CREATE_tblOtto adds an empty table with 13
 * columns to dsQuote. ISP_CreateFile writes the quote's header fields, the POS account options and
 * each enabled order row to an XML file. CommentAdd and ISP_CreateFile both use the class-level
 * strExpr, strSort and foundRows as scratch space, so after a call they hold the last query run.
 * All three methods catch any exception and show it through classMisc.displayMessage with a short
 * tag instead of passing it on.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Xml;
 

namespace Zenvono.QG
{
	public partial class clsQuote
	{
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted DataTable.Select literal;
		/// for example O'Brien becomes O''Brien and the filter does not end early. A null value
		/// becomes an empty string.
		/// </summary>
		private static string QuoteFilterText(string value)
		{
			return (value ?? "").Replace("'", "''");
		}

		/// <summary>
		/// Inserts one comment row into tblOrder. The switch sets iBOMInsertedRecordID, the
		/// RecordID the new row will take, and opens that slot by adding one to the RecordID of
		/// every row at or above it. An unhandled comment type, or a lookup that finds nothing,
		/// leaves the slot at -1 and no row is added.
		/// </summary>
		public void CommentAdd(string strComment, string strCommentType, string strCommentTypeValue, int iAssociatedRecordID, string strCategory, string strCPhase, string strUsage, string strGoupedBy)
		{
			int iOldRecordID = 0;
			int iNewRecordID = 0;
			// A value of -1 means no slot was found; the insert block below runs only when a case
			// sets this to 0 or more.
			int iBOMInsertedRecordID = -1;
			string strCommentGroupID = "tblOrder";
			string strQGTemplateQuoteSourceApp = "NA";

			string strProductNote = "";
			string strPrimaryGroup = "";

			try
			{
				switch (strCommentType)
				{
					case "Associated Product":
						// find the record that this comment should be associated to and renumber all the subsequent records
						strExpr = "UniqueID = " + iAssociatedRecordID;
						// Rows are matched on UniqueID. If several rows match, the values of the
						// last one are kept. If none match, no comment row is added.
						foundRows = dsQuote.Tables[strCommentGroupID].Select(strExpr);
						if (foundRows.Length > 0)
						{
							foreach (DataRow awrFoundRow in foundRows)
							{
								iOldRecordID = (int)awrFoundRow[23];
								iBOMInsertedRecordID = iOldRecordID;

								// The comment takes the product's SKU, category, phase, source
								// app, group and usage, replacing whatever the caller passed for
								// those.
								strCommentTypeValue = awrFoundRow[0].ToString();
								strCategory = awrFoundRow[10].ToString();
								strCPhase = awrFoundRow[21].ToString();
								strQGTemplateQuoteSourceApp = awrFoundRow[30].ToString();
								strPrimaryGroup = awrFoundRow[44].ToString();
								strUsage = awrFoundRow[48].ToString();
							}

							// Every row from the product's own RecordID upward is shifted, so the
							// comment can take that RecordID and sit just before the product. For
							// example, with the product at 5, rows 5, 6 and 7 become 6, 7 and 8,
							// and the comment gets 5. Select returns an array, so changing
							// RecordID inside the loop does not change which rows are visited.
							strExpr = "RecordID >= " + iOldRecordID;
							strSort = "RecordID Asc";
							DataRow[] drRecordIDToReset = dsQuote.Tables[strCommentGroupID].Select(strExpr, strSort);
							foreach (DataRow dwrCopy in drRecordIDToReset)
							{
								iOldRecordID = (int)dwrCopy[23];
								dwrCopy[23] = iOldRecordID + 1;
							}
						}
						break;

						// Group comments are placed among the existing group headings in name
						// order. The comment text also becomes the row's PrimaryGroup, and
						// ProductNote is set to PGCR.
						case "Primary Group":
						strPrimaryGroup = strComment;
						strProductNote = "PGCR";
						strGoupedBy = "None";
						if (strGoupedBy == "None") 
						{
							// this is not grouped, simply find the next comment record and insert this one before it
							strExpr = "(CommentType = 'Primary Group' OR ProductNote = 'PGCR') AND CommentRecordYN = true";
							strSort = "ProductName Asc";
							foundRows = dsQuote.Tables[strCommentGroupID].Select(strExpr, strSort);
							// This flag makes only the first greater name cause a renumber.
							// Without it, each later match would shift the rows again. If no
							// existing name sorts after strComment, the group is placed at the
							// end, as when no group exists.
							bool InsertBeforeYN = true;
							if (foundRows.Length > 0)
							{

								foreach (DataRow awrRow in foundRows)
								{
									// Column 2 holds each existing group row's comment text, the
									// same position that CommentAdd fills with strComment.
									string CommentTypeValue = awrRow[2].ToString();
									if (InsertBeforeYN)
									{
										// string.Compare is culture-sensitive. For example, with
										// groups Doors and Windows and a new group Siding, Doors
										// compares lower and Windows compares higher. Siding
										// therefore takes Windows' RecordID, and Windows and every
										// row after it move up by one.
										int TestValue = string.Compare(CommentTypeValue, strComment);
										if (TestValue > 0)
										{
											//insert here
											iOldRecordID = (int)awrRow[23];
											iBOMInsertedRecordID = iOldRecordID;
											// reset all the recordid values for all records that are greater than this one
											strExpr = "RecordID >= " + iOldRecordID;
											strSort = "RecordID Asc";
											DataRow[] drRecordIDToReset = dsQuote.Tables[strCommentGroupID].Select(strExpr, strSort);
											foreach (DataRow dwrCopy in drRecordIDToReset)
											{
												iOldRecordID = (int)dwrCopy[23];
												dwrCopy[23] = iOldRecordID + 1;
											}
											InsertBeforeYN = false;
										}
									}
								}
							}
							if (InsertBeforeYN)
							{
								// no later records found! Insert at end or start!
								// first find the starting point for this group
								strExpr = "CommentType = 'Project Footer'";
								// When no existing group name sorts after the new one, the group
								// goes just before the first Project Footer row. It takes that
								// row's RecordID and pushes the footer and all later rows up by
								// one.
								strSort = "RecordID Asc";
								DataRow[] foundRows1 = dsQuote.Tables[strCommentGroupID].Select(strExpr, strSort);
								if (foundRows1.Length > 0)
								{
									iOldRecordID = (int)foundRows1[0][23];
									iBOMInsertedRecordID = iOldRecordID;
									// reset all the recordid values for all records that are greater than this one
									strExpr = "RecordID >= " + iOldRecordID;
									strSort = "RecordID Asc";
									DataRow[] foundRows2 = dsQuote.Tables[strCommentGroupID].Select(strExpr, strSort);
									foreach (DataRow awrFoundRow in foundRows2)
									{
										iOldRecordID = (int)awrFoundRow[23];
										awrFoundRow[23] = iOldRecordID + 1;
									}
								}
								else
								{
									// find the end of the list
									strExpr = "RecordID >= 0";
									// With no Project Footer, the group is appended one past the
									// highest RecordID and no rows are shifted. On an empty table
									// the slot stays -1 and no row is added.
									strSort = "RecordID Desc";
									foundRows1 = dsQuote.Tables[strCommentGroupID].Select(strExpr, strSort);
									if (foundRows1.Length > 0)
									{
										iOldRecordID = (int)foundRows1[0][23];
										iBOMInsertedRecordID = iOldRecordID + 1;
									}
								}
							}
						}
						break;

					case "Project Header":
						// find the start of it
						strExpr = "ProjectName = '" + QuoteFilterText(strCommentTypeValue) + "'";
						// The header takes the lowest RecordID among rows whose ProjectName
						// matches strCommentTypeValue, so it lands before the project's first row.
						// If no row has that project name, nothing is inserted.
						strSort = "RecordID Asc";
						foundRows = dsQuote.Tables[strCommentGroupID].Select(strExpr, strSort);
						if (foundRows.Length > 0)
						{
							iOldRecordID = (int)foundRows[0][23];
							iBOMInsertedRecordID = iOldRecordID;
							strPrimaryGroup = "Project Header";
							// reset all the recordid values for all records that are greater than this one
							strExpr = "RecordID >= " + iOldRecordID;
							strSort = "RecordID Asc";
							DataRow[] foundRows1 = dsQuote.Tables[strCommentGroupID].Select(strExpr, strSort);
							foreach (DataRow awrFoundRow in foundRows1)
							{
								iOldRecordID = (int)awrFoundRow[23];
								awrFoundRow[23] = iOldRecordID + 1;
							}
						}
						break;

					case "Project Footer":
						// find the end of it
						strExpr = "ProjectName = '" + QuoteFilterText(strCommentTypeValue) + "'";
						// The footer goes one past the project's highest RecordID. Only rows from
						// that new value upward are shifted, so the project's own rows keep their
						// IDs. For example, if the project ends at 9 and another starts at 10, the
						// footer gets 10 and the rows from 10 on become 11 onward.
						strSort = "RecordID Desc";
						foundRows = dsQuote.Tables[strCommentGroupID].Select(strExpr, strSort);
						if (foundRows.Length > 0)
						{
							iOldRecordID = (int)foundRows[0][23];
							iBOMInsertedRecordID = iOldRecordID + 1;
							strPrimaryGroup = "Project Footer";
							// reset all the recordid values for all records that are greater than this one
							strExpr = "RecordID >= " + iBOMInsertedRecordID;
							strSort = "RecordID Asc";
							DataRow[] foundRows1 = dsQuote.Tables[strCommentGroupID].Select(strExpr, strSort);
							foreach (DataRow awrFoundRow in foundRows1)
							{
								iOldRecordID = (int)awrFoundRow[23];
								awrFoundRow[23] = iOldRecordID + 1;
							}
						}
						break;
					case "Quote Footer":
						// detect if there are no records in tblQuote
						strExpr = "RecordID >= 0";
						// A quote footer is appended after the largest RecordID with no shifting.
						// If the table has no rows with RecordID 0 or more, nothing is added.
						strSort = "RecordID Desc";
						foundRows = dsQuote.Tables[strCommentGroupID].Select(strExpr, strSort);
						if (foundRows.Length > 0)
						{
							iOldRecordID = (int)foundRows[0][23];
							iBOMInsertedRecordID = iOldRecordID + 1;
							strPrimaryGroup = "Quote Footer";
						}
						break;
				}

				if (iBOMInsertedRecordID > -1)
				{
					iNewRecordID = 0;
					strExpr = "UniqueID >= 0";
					strSort = "UniqueID Desc";
					// The new row's order item number is one more than column 0 of the
					// tblOriginalOrderIDs row with the largest UniqueID. If that table is empty,
					// the number stays 0.
					foundRows = dsQuote.Tables["tblOriginalOrderIDs"].Select(strExpr, strSort);
					if (foundRows.Length > 0)
					{
						int OrderID = (int)foundRows[0][0];
						iNewRecordID = OrderID + 1;
					}

					// An empty category, phase or usage is stored as NA, whether it came from the
					// caller or was copied from an associated product.
					if (string.IsNullOrEmpty(strCategory))
					{
						strCategory = "NA";
					}
					if (string.IsNullOrEmpty(strCPhase))
					{
						strCPhase = "NA";
					}
					if (string.IsNullOrEmpty(strUsage))
					{
						strUsage = "NA";
					}

					// insert new comments record
					gridRow = dsQuote.Tables[strCommentGroupID].NewRow();
					// Values are set by column position and must follow tblOrder's layout.
					// Position 20 is C for a comment, 22 marks a comment record, 23 receives the
					// slot found above, and 52 to 54 hold the type, its value and the associated
					// UniqueID.
					gridRow[0] = strCommentTypeValue; //Sku
					gridRow[1] = "";
					gridRow[2] = strComment;
					gridRow[3] = 0; //Cost
					gridRow[4] = 0; //Margin
					gridRow[5] = 0; //Markup
					gridRow[6] = 0; //Retail
					gridRow[7] = "";
					gridRow[8] = 0; //TQty
					gridRow[9] = 0;
					gridRow[10] = strCategory;
					gridRow[11] = "";
					gridRow[12] = 0;//SCost
					gridRow[13] = strCommentTypeValue;	//Name
					gridRow[14] = "";
					gridRow[15] = 0; // inventory level
					gridRow[16] = 0; // quantity available
					gridRow[17] = 0;
					gridRow[18] = 0;
					gridRow[19] = 0;
					gridRow[20] = "C"; // Commented Record C, BOM record B
					gridRow[21] = strCPhase;
					gridRow[22] = true; // comment record yes
					gridRow[23] = iBOMInsertedRecordID; // record id
					gridRow[24] = strProductNote;
					gridRow[25] = false; // ljf
					gridRow[26] = false; // disabled
					gridRow[27] = "";
					gridRow[28] = 0; //collection number
					gridRow[29] = "";
					gridRow[30] = strQGTemplateQuoteSourceApp;
					gridRow[31] = "";
					gridRow[32] = "";
					gridRow[33] = "";
					gridRow[34] = false;
					gridRow[35] = true; //cost price search field enabled
					gridRow[36] = false; //was catalogueitem yn
					gridRow[37] = false; //is catalogue item
					gridRow[38] = 0;
					gridRow[39] = "";
					gridRow[40] = "";
					gridRow[41] = false;
					gridRow[42] = false;
					gridRow[43] = false;
					gridRow[44] = strPrimaryGroup;
					gridRow[45] = false; // inventory item
					gridRow[46] = false; // special order item
					gridRow[47] = ""; // product source (not optional)
					gridRow[48] = strUsage;
					gridRow[49] = false; // stock item
					gridRow[50] = 0; // order level
					gridRow[51] = iNewRecordID; // order item#
					gridRow[52] = strCommentType; // coment type
					gridRow[53] = strCommentTypeValue; // CommentTypeValue
					gridRow[54] = iAssociatedRecordID; // AssociatedRecordID
					gridRow[55] = 1; // colletion number
					gridRow[56] = 0; // som mvpr
					gridRow[57] = 0; // som colour pr
					gridRow[58] = 0; // som special pr
					gridRow[59] = 1; // som priceschedule
					gridRow[60] = ""; // PUnit
					gridRow[61] = 0; // PSQty
					gridRow[62] = true; // mark record
					gridRow[63] = 0; // mvpr
					gridRow[64] = 1; // order level over
					gridRow[65] = 0; // pt code
					gridRow[66] = 0; // leadrate verify status = false
					gridRow[67] = 0; // coupon yn
					gridRow[68] = 0; // sent to dco
					gridRow[69] = 0; // last modified date
					gridRow[70] = 0;
					gridRow[71] = 0;
					gridRow[72] = 0;
					gridRow[73] = 0;
					gridRow[74] = 0;
					gridRow[75] = 0;
					gridRow[76] = 0;
					gridRow[77] = "";
					gridRow[78] = "";
					gridRow[79] = "";
					gridRow[80] = "";
					gridRow[81] = "";
					gridRow[82] = "";

					// add this row
					dsQuote.Tables[strCommentGroupID].Rows.Add(gridRow);

					// recalculate all the indexes for renumbering the BItemNums
					UpdateQuoteRecordIDs();

					// The quote is flagged as modified only after the row is added and
					// UpdateQuoteRecordIDs has run. If any step throws, the catch shows the
					// message and ModifiedYN keeps its earlier value.
					ModifiedYN = true;
				}
			}
			catch (System.Exception excep)
			{
				classMisc.displayMessage(excep.Message, "C_Quote:CA", true, true);
			}
		}

		/// <summary>
		/// Builds tblOtto with typed columns and no rows, then adds it to dsQuote.
		/// DataTableCollection.Add rejects a second table with the same name, so a repeated call
		/// ends in the catch, which only shows the message.
		/// </summary>
		public void CREATE_tblOtto()
		{
			try
			{
				DataColumn gridCol;
				DataTable tblOTTO = new DataTable("tblOtto");
				// add OrderNum
				gridCol = new DataColumn();
				// Type.GetType with these full names returns the core types, so Guage, Feet and
				// Inches are Int32, Pieces, Squares, Qty and CostPrice are Double, and the rest
				// are String.
				gridCol.DataType = System.Type.GetType("System.String");
				gridCol.ColumnName = "OrderNum";
				tblOTTO.Columns.Add(gridCol);

				// add CustomerNum
				gridCol = new DataColumn();
				gridCol.DataType = System.Type.GetType("System.String");
				gridCol.ColumnName = "CustomerNum";
				tblOTTO.Columns.Add(gridCol);

				// add PO
				gridCol = new DataColumn();
				gridCol.DataType = System.Type.GetType("System.String");
				gridCol.ColumnName = "PO";
				tblOTTO.Columns.Add(gridCol);

				// add Item
				gridCol = new DataColumn();
				gridCol.DataType = System.Type.GetType("System.String");
				gridCol.ColumnName = "Item";
				tblOTTO.Columns.Add(gridCol);

				// add Profile
				gridCol = new DataColumn();
				gridCol.DataType = System.Type.GetType("System.String");
				gridCol.ColumnName = "Profile";
				tblOTTO.Columns.Add(gridCol);

				// add Guage
				gridCol = new DataColumn();
				gridCol.DataType = System.Type.GetType("System.Int32");
				gridCol.ColumnName = "Guage";
				tblOTTO.Columns.Add(gridCol);

				// add Colour
				gridCol = new DataColumn();
				gridCol.DataType = System.Type.GetType("System.String");
				gridCol.ColumnName = "Colour";
				tblOTTO.Columns.Add(gridCol);

				// add Pieces
				gridCol = new DataColumn();
				gridCol.DataType = System.Type.GetType("System.Double");
				gridCol.ColumnName = "Pieces";
				tblOTTO.Columns.Add(gridCol);

				// add Feet
				gridCol = new DataColumn();
				gridCol.DataType = System.Type.GetType("System.Int32");
				gridCol.ColumnName = "Feet";
				tblOTTO.Columns.Add(gridCol);

				// add Inches
				gridCol = new DataColumn();
				gridCol.DataType = System.Type.GetType("System.Int32");
				gridCol.ColumnName = "Inches";
				tblOTTO.Columns.Add(gridCol);

				// add Squares
				gridCol = new DataColumn();
				gridCol.DataType = System.Type.GetType("System.Double");
				gridCol.ColumnName = "Squares";
				tblOTTO.Columns.Add(gridCol);

				// add Qty
				gridCol = new DataColumn();
				gridCol.DataType = System.Type.GetType("System.Double");
				gridCol.ColumnName = "Qty";
				tblOTTO.Columns.Add(gridCol);

				// add CostPrice
				gridCol = new DataColumn();
				gridCol.DataType = System.Type.GetType("System.Double");
				gridCol.ColumnName = "CostPrice";
				tblOTTO.Columns.Add(gridCol);

				dsQuote.Tables.Add(tblOTTO);
			}
			catch (System.Exception excep)
			{
				classMisc.displayMessage(excep.Message, "C_Quote:tblOtto", true, true);
			}
		}
		 
		/// <summary>
		/// Writes the quote to a file named ISP_ plus the quote's file name inside strTargetFolder,
		/// with one BOM element per enabled tblOrder row. strPOS decides which tblPosOptions rows
		/// fill the account fields; any other value leaves them empty. Returns true only when
		/// writing finished without an exception and the extracted file name is not empty.
		/// </summary>
		public bool ISP_CreateFile(string strPOS, string strTargetFolder)
		{
			bool ReturnValue = false;

			bool YesNo = false;
			int iUID = 1;
			double nVersion = 1.0;

			string strTemp = "";
			string strQuoteQuickBooksCompanyAccountID = "";
			string strQuoteType = "Quote";

			string str1QuoteQt2ndCoSIAccount = "";
			string str1QuoteQt2ndCoIAAccount = "";
			string str1QuoteQt2ndCoCOGSAccount = "";
			string str1QuoteQt2ndCoSalesTaxVendor = "";
			string str1QuoteQt2ndCoSalesTaxLiabilityAccount = "";
			string str1QuoteQt2ndCoSalesTaxInventoryItem = "";
			string str1QuoteQt2ndCoSalesTaxRateCode = "";

			XmlTextWriter xwQuote = null;

			try
			{
				// The wait cursor and status text are set before any work starts; the finally
				// block resets the cursor even when writing fails.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				panel1.Text = "Creating Renoware Data !";

				clsCultural classCultural = new clsCultural();

				// Options are looked up by PosID, with column 1 as the option name and column 3 as
				// its value, and names not listed in a case are ignored. PosID 25 supplies only
				// Account ID, and PosID 51 supplies the seven account and sales tax settings. A
				// null strPOS throws here, before any file is opened.
				switch (strPOS.ToUpper())
				{
					case "BISTRACK":
						strExpr = "PosID = 25";
						foundRows = objData.dsData.Tables["tblPosOptions"].Select(strExpr);
						foreach(DataRow dwr in foundRows)
						{
							strTemp = dwr[1].ToString();
							switch (strTemp)
							{
								case "Account ID":
									strQuoteQuickBooksCompanyAccountID = dwr[3].ToString();
									break;
								default:
									break;
							}
						}
						break;
					case "QUICKBOOKS2013":
						strExpr = "PosID = 51";
						foundRows = objData.dsData.Tables["tblPosOptions"].Select(strExpr);
						foreach(DataRow dwr in foundRows)
						{
							strTemp = dwr[1].ToString();
							switch (strTemp)
							{
								case "Sales Income Account":
									str1QuoteQt2ndCoSIAccount = dwr[3].ToString();
									break;
								case "Inventory Asset Account":
									str1QuoteQt2ndCoIAAccount = dwr[3].ToString();
									break;
								case "Cost Of Goods Sold Account":
									str1QuoteQt2ndCoCOGSAccount = dwr[3].ToString();
									break;
								case "Sales Tax Vendor":
									str1QuoteQt2ndCoSalesTaxVendor = dwr[3].ToString();
									break;
								case "Sales Tax Liability Account":
									str1QuoteQt2ndCoSalesTaxLiabilityAccount = dwr[3].ToString();
									break;
								case "Sales Tax Inventory Item":
									str1QuoteQt2ndCoSalesTaxInventoryItem = dwr[3].ToString();
									break;
								case "Sales Tax Code":
									str1QuoteQt2ndCoSalesTaxRateCode = dwr[3].ToString();
									break;
								default:
									break;
							}
						}
						break;
				}

				strTemp = FileName;
				// EndsWith is case-sensitive, so a name ending in .XML gets a second .xml
				// appended. The path is then stripped so that only the file name is joined to
				// strTargetFolder.
				if (!strTemp.EndsWith(".xml"))
				{
					strTemp = strTemp + ".xml";
				}
				strTemp = classMisc.ExtractFileFromPath(strTemp);
				// With a null encoding, XmlTextWriter writes UTF-8 and leaves the encoding
				// attribute out of the declaration. An existing file with the same name is
				// overwritten.
				xwQuote = new XmlTextWriter(strTargetFolder + "\\" + "ISP_" + strTemp, null);
				xwQuote.Formatting = Formatting.Indented;
				xwQuote.WriteStartDocument();
				xwQuote.WriteStartElement("QGdtquote", "http://www.quotegen.example/QGdtquote.xsd");
				// Version goes through clsCultural's converter, while the other numbers here and
				// in each BOM element use plain ToString and so follow the current culture's
				// number format.
				xwQuote.WriteElementString("Version", classCultural.Convert_DoubleToString(nVersion));
				xwQuote.WriteElementString("FileCreationDate", DateTime.Now.ToLongDateString());
				xwQuote.WriteElementString("FileName", strTemp);
				xwQuote.WriteElementString("POS", strPOS);
				xwQuote.WriteElementString("QuoteCreationDate", QuoteCreationDate);
				xwQuote.WriteElementString("QuoteModificationDate", QuoteModificationDate);
				xwQuote.WriteElementString("QuoteLength", QuoteValidationLength.ToString());
				xwQuote.WriteElementString("Status", QuoteStatus);
				xwQuote.WriteElementString("ExpiryDate", QuoteExpiryDate);
				xwQuote.WriteElementString("EstimatorNotes", QuoteEstimatorNotes);
				xwQuote.WriteElementString("EstimatorName", QuoteEstimatorName);
				xwQuote.WriteElementString("StoreID", Quote_StoreID);
				xwQuote.WriteElementString("StoreName", Quote_StoreName);
				xwQuote.WriteElementString("CustomerPriceLevel", Quote_CustomerPriceLevel.ToString());
				xwQuote.WriteElementString("SoldToCustomerID", QuoteSoldToCustomerID);
				xwQuote.WriteElementString("SoldToCName", QuoteSoldToCompanyName);
				xwQuote.WriteElementString("SoldToFName", QuoteSoldToFirstName);
				xwQuote.WriteElementString("SoldToLName", QuoteSoldToLastName);
				xwQuote.WriteElementString("SoldToAddress", QuoteSoldToAddress);
				xwQuote.WriteElementString("SoldToCity", QuoteSoldToCity);
				xwQuote.WriteElementString("SoldToState", QuoteSoldToState);
				xwQuote.WriteElementString("SoldToZip", QuoteSoldToZip);
				xwQuote.WriteElementString("SoldToCountry", QuoteSoldToCountry);
				xwQuote.WriteElementString("SoldToPhone", QuoteSoldToPhone);
				xwQuote.WriteElementString("SoldToFax", QuoteSoldToFax);
				xwQuote.WriteElementString("SoldToEMail", QuoteSoldToEmail);
				xwQuote.WriteElementString("ShipToCustomerID", QuoteShipToCustomerID);
				xwQuote.WriteElementString("ShipToCName", QuoteShipToCompanyName);
				xwQuote.WriteElementString("ShipToFName", QuoteShipToFirstName);
				xwQuote.WriteElementString("ShipToLName", QuoteShipToLastName);
				xwQuote.WriteElementString("ShipToAddress", QuoteShipToAddress);
				xwQuote.WriteElementString("ShipToCity", QuoteShipToCity);
				xwQuote.WriteElementString("ShipToState", QuoteShipToState);
				xwQuote.WriteElementString("ShipToZip", QuoteShipToZip);
				xwQuote.WriteElementString("ShipToCountry", QuoteShipToCountry);
				xwQuote.WriteElementString("ShipToPhone", QuoteShipToPhone);
				xwQuote.WriteElementString("ShipToFax", QuoteShipToFax);
				xwQuote.WriteElementString("ShipToEMail", QuoteShipToEmail);
				xwQuote.WriteElementString("PO", QuotePO);
				xwQuote.WriteElementString("OrderNum", QuoteOrderNum);
				xwQuote.WriteElementString("OrderDate", QuoteOrderDate);
				xwQuote.WriteElementString("InvoiceNum", QuoteInvoiceNum);
				xwQuote.WriteElementString("InvoiceDate", QuoteInvoiceDate);
				xwQuote.WriteElementString("DeliveryDate", QuoteDeliveryDate);
				xwQuote.WriteElementString("QuoteID", Quote_ID);
				xwQuote.WriteElementString("QuoteName", Quote_Name);
				xwQuote.WriteElementString("QuoteDescription", Quote_Description);
				xwQuote.WriteElementString("QuoteType", strQuoteType);
				xwQuote.WriteElementString("CompanyAccountID", strQuoteQuickBooksCompanyAccountID);

				// Each of the three taxes is written as a 1 or 0 flag, followed by its rate and
				// name from objData.
				YesNo = objData.OptionApplyTax1RateYN;
				if (YesNo)
				{
					xwQuote.WriteElementString("Tax1AppliedYN", "1");
				}
				else
				{
					xwQuote.WriteElementString("Tax1AppliedYN", "0");
				}
				xwQuote.WriteElementString("Tax1Rate", objData.Tax1Rate.ToString());
				xwQuote.WriteElementString("Tax1Name", objData.Tax1Name);

				YesNo = objData.OptionApplyTax2RateYN;
				if (YesNo)
				{
					xwQuote.WriteElementString("Tax2AppliedYN", "1");
				}
				else
				{
					xwQuote.WriteElementString("Tax2AppliedYN", "0");
				}
				xwQuote.WriteElementString("Tax2Rate", objData.Tax2Rate.ToString());
				xwQuote.WriteElementString("Tax2Name", objData.Tax2Name);
										  
				YesNo = objData.OptionApplyTax3RateYN;
				if (YesNo)
				{
					xwQuote.WriteElementString("Tax3AppliedYN", "1");
				}
				else
				{
					xwQuote.WriteElementString("Tax3AppliedYN", "0");
				}
				xwQuote.WriteElementString("Tax3Rate", objData.Tax3Rate.ToString());
				xwQuote.WriteElementString("Tax3Name", objData.Tax3Name);

				xwQuote.WriteElementString("SalesIncomeAccount", str1QuoteQt2ndCoSIAccount);
				xwQuote.WriteElementString("InventoryAssetAccount", str1QuoteQt2ndCoIAAccount);
				xwQuote.WriteElementString("CostOfGoodsSoldAccount", str1QuoteQt2ndCoCOGSAccount);
				xwQuote.WriteElementString("SalesTaxVendor", str1QuoteQt2ndCoSalesTaxVendor);
				xwQuote.WriteElementString("SalesTaxLiabilityAccount", str1QuoteQt2ndCoSalesTaxLiabilityAccount);
				xwQuote.WriteElementString("SalesTaxInventoryItem", str1QuoteQt2ndCoSalesTaxInventoryItem);
				xwQuote.WriteElementString("SalesTaxCode", str1QuoteQt2ndCoSalesTaxRateCode);

				// Only rows with DisabledYN false are exported, so the DisabledYN element of every
				// BOM is 0. The foreach keeps walking this array even though foundRows is
				// reassigned by the product lookup inside the loop.
				strExpr = "DisabledYN = False";
				foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
				foreach(DataRow dwr in foundRows)
				{
					bool CommentRecordYN = false;
					bool DisabledYN = false;
					bool SpecialOrderItemYN = false;
					bool LFYN = false;
					int ListPriceBy = 3; // MVPR;
					double Cost = 0;
					double TUnitQty = 0;
					double Margin = 0;
					double Markup = 0;
					double Retail = 0;
					double RetailDiscount = 0;
					double ListPrice = 0;
					string ProductSku = "";
					string ProductDescription = "";
					string TUnit = "";
					string Category = "";
					string CPhase = "";
					string PUnit = "";
					string Usage = "";
					string ProductNote = "";
					double PSQty = 0;
					string MfgName = "";
					string MfgSku = "";
					string MfgDescription = "";
					string PrimaryGroup = "";
					string CommentType = "";
					string QuoteSourceApp = "";

					// Fields are read by column position. The double casts need those columns to
					// hold doubles; otherwise the cast throws and the export ends in the catch.
					ProductSku = dwr[1].ToString();
					ProductDescription = dwr[2].ToString();
					Margin = (double)dwr[4];
					Markup = (double)dwr[5];
					Retail = (double)dwr[6];
					TUnit = dwr[7].ToString();
					TUnitQty = (double)dwr[8];
					Category = dwr[10].ToString();
					QuoteSourceApp = dwr[13].ToString();
					CPhase = dwr[21].ToString();
					CommentRecordYN = System.Convert.ToBoolean(dwr[22].ToString());
					ProductNote = dwr[24].ToString();
					MfgName = dwr[30].ToString();
					MfgDescription = dwr[44].ToString();
					LFYN = System.Convert.ToBoolean(dwr[45].ToString());
					Usage = dwr[48].ToString();
					RetailDiscount = (double)dwr[50];
					CommentType = dwr[52].ToString();
					PUnit = dwr[60].ToString();
					PSQty = (double)dwr[61];
					ListPrice = (double)dwr[64];

					// For the PosID 25 choice, column 44 is sent as PrimaryGroup and
					// MfgDescription is left empty. For any other strPOS, column 44 is sent as
					// MfgDescription and PrimaryGroup stays empty.
					if (strPOS.ToUpper() == "BISTRACK")
					{
						PrimaryGroup = MfgDescription;
						MfgDescription = "";
					}

					ListPriceBy = (int)dwr[59];
					// Column 59 selects the column that feeds CostPrice: 3 reads column 58, 2
					// reads column 57, and 1 or any other value reads column 3. For example, a row
					// with 2 in column 59 exports column 57 as its CostPrice.
					switch (ListPriceBy)
					{
						case 3: // MVPR
							Cost = (double)dwr[58];
							break;
						case 2: // Colour Price Range
							Cost = (double)dwr[57];
							break;
						case 1: // Manufacturer ListPrice
						default: // default
							Cost = (double)dwr[3];
							break;
					}

					// Rows without a source app are labelled QG.
					if (string.IsNullOrEmpty(QuoteSourceApp))
					{
						QuoteSourceApp = "QG";
					}

					if (!CommentRecordYN)
					{
						// A product row whose SKU is not found in tblProducts is flagged as a
						// special order; comment rows are never flagged.
						strExpr = "Sku = '" + QuoteFilterText(ProductSku) + "'";
						foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
						if (foundRows.Length == 0)
						{
							// this product is a special order, so set SpecialOrderItemYN's value to one
							SpecialOrderItemYN = true;
						}
					}

					xwQuote.WriteStartElement("BOM");
					// UID numbers the exported rows 1, 2, 3 and so on in the order Select returned
					// them, not by RecordID.
					xwQuote.WriteElementString("UID", iUID.ToString());

					if(CommentRecordYN)
					{
						xwQuote.WriteElementString("CommentRecordYN", "1");
					}
					else
					{
						xwQuote.WriteElementString("CommentRecordYN", "0");
					}
					
					if(DisabledYN)
					{
						xwQuote.WriteElementString("DisabledYN", "1");
					}
					else
					{
						xwQuote.WriteElementString("DisabledYN", "0");
					}

					xwQuote.WriteElementString("ProductSku", ProductSku);
					xwQuote.WriteElementString("ProductDescription", ProductDescription);
					xwQuote.WriteElementString("TUnit", TUnit);
					xwQuote.WriteElementString("TQty", TUnitQty.ToString());
					if(LFYN)
					{
						xwQuote.WriteElementString("LFYN", "1");
					}
					else
					{
						xwQuote.WriteElementString("LFYN", "0");
					}

					xwQuote.WriteElementString("ListPrice", ListPrice.ToString());

					xwQuote.WriteElementString("CostPrice", Cost.ToString());
					xwQuote.WriteElementString("Margin", Margin.ToString());
					xwQuote.WriteElementString("Markup", Markup.ToString());
					xwQuote.WriteElementString("Retail", Retail.ToString());
					xwQuote.WriteElementString("RetailDiscount", RetailDiscount.ToString());
		
					xwQuote.WriteElementString("PUnit", PUnit);
					xwQuote.WriteElementString("PQty", PSQty.ToString());
					xwQuote.WriteElementString("QuoteSourceApp", QuoteSourceApp);
					xwQuote.WriteElementString("Category", Category);
					xwQuote.WriteElementString("CPhase", CPhase);
					xwQuote.WriteElementString("Usage", Usage);
					xwQuote.WriteElementString("ProductNote", ProductNote);

					xwQuote.WriteElementString("MfgName", MfgName);
					xwQuote.WriteElementString("MfgSku", MfgSku);
					xwQuote.WriteElementString("MfgDescription", MfgDescription);
					if(SpecialOrderItemYN)
					{
						xwQuote.WriteElementString("SpecialOrderItemYN", "1");
					}
					else
					{
						xwQuote.WriteElementString("SpecialOrderItemYN", "0");
					}

					xwQuote.WriteElementString("PrimaryGroup", PrimaryGroup);
					xwQuote.WriteElementString("CommentType", CommentType);
					xwQuote.WriteEndElement();		
			
					iUID++;
				}

				// Closes the root element. The finally block flushes and closes the writer after
				// both success and failure, so a partly written file is still closed.
				xwQuote.WriteEndElement();
				if (!string.IsNullOrEmpty(strTemp))
				{
					ReturnValue = true;
				}
			}
			catch (System.Exception excep)
			{
				classMisc.displayMessage(excep.Message, "C_Quote:ISP CF", true, true);
			}
			finally
			{
				if (xwQuote != null)
				{
					xwQuote.Flush();
					xwQuote.Close();
				}
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			return (ReturnValue);
		}
	}
}
