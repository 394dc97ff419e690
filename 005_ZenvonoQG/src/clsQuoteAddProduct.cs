/*
 * Adds a line item to the in-memory quote by building a new row for the "tblOrder" table of
 * dsQuote, filling its 83 columns (indexes 0 to 82) by position. There are three entry points: a
 * blank row, a row placed at a grid position from a stock pick or typed non-stock entry, and a row
 * for a given SKU and quantity. Each one inherits project and tax values from an existing order
 * row and numbers the new row from the highest IDs in "tblOriginalOrderIDs". After adding the row,
 * each one calls UpdateQuoteRecordIDs, then UpdateShippingQty, then sets ModifiedYN. They all
 * reuse the class fields strExpr, strSort, foundRows and gridRow, which every Select overwrites.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Zenvono.QG
{
	public partial class clsQuote
	{
//---------------------------------------------------------------
//
//		Function:	ProductAdd() As Integer
//
//		Description:	Add a new product to the quote.
//
//----------------------------------------------------------------
		public int ProductAdd()
		{
			// Stays -1 only if an exception is thrown before the ID lookup below assigns it; after
			// that point the caller gets the computed ID even when the catch runs.
			int intRecordID = -1;
			// Used as the display order when "tblOriginalOrderIDs" has no rows.
			int intOrderID = 1;
			// These defaults stand when "tblOrder" has no rows, so an empty quote gets "NA" for
			// the project and every tax code.
			string strProjectName = "NA";
			string strProductCategory = "";
			string strSalesTaxCode = "NA";
			string strTaxCode1 = "NA";
			string strTaxCode2 = "NA";
			string strSpecialOrderNumber = "";
			string strTable = "tblOrder";
			try
			{
				// Sorting by RecordID descending puts the most recently numbered row first, and
				// the new row inherits its project name, tax codes, category and special order
				// number.
				strExpr = "RecordID >= 0";
				strSort = "RecordID Desc";
				foundRows = dsQuote.Tables[strTable].Select(strExpr, strSort);
				if(foundRows.Length > 0)
				{
					// Columns are read by position: 0 project, 10 sales tax code, 13 category, 21
					// tax code, 44 special order number, 48 second tax code.
					strProjectName = foundRows[0][0].ToString();
					strSalesTaxCode = foundRows[0][10].ToString();
					strProductCategory = foundRows[0][13].ToString();
					strTaxCode1 = foundRows[0][21].ToString();
					strSpecialOrderNumber = foundRows[0][44].ToString();
					strTaxCode2 = foundRows[0][48].ToString();
                }
				// A source row whose category is "MVP" in any letter case forces the second tax
				// code to "Misc" and overrides the copied value.
				if(strProductCategory.ToUpper() == "MVP")
				{
                    strTaxCode2 = "Misc";
                }

				strExpr = "RecordID >= 0";
				strSort = "RecordID Desc";
				// Column 1 of the newest "tblOriginalOrderIDs" row holds the highest order number;
				// the new row takes the next one, for example 7 becomes 8.
				foundRows = dsQuote.Tables["tblOriginalOrderIDs"].Select(strExpr, strSort);
				if(foundRows.Length > 0)
				{
					int a = (int) foundRows[0][1]; 
					intOrderID = ++a;
				}

				// Starts at 0 so an empty "tblOriginalOrderIDs" yields record ID 0; otherwise
				// column 0 of the row with the highest UniqueID plus one, for example 12 becomes
				// 13.
				intRecordID = 0;
				strExpr = "UniqueID >= 0";
				strSort = "UniqueID Desc";
				foundRows = dsQuote.Tables["tblOriginalOrderIDs"].Select(strExpr, strSort);
				if(foundRows.Length > 0)
				{
					int a = (int) foundRows[0][0]; 
					intRecordID = ++a;
				}

				if(intRecordID > - 1)
				{
					// Each index must match the tblOrder column order exactly, because values are
					// assigned by position; an out-of-range index or a value of the wrong type
					// throws and lands in the catch below.
					gridRow = dsQuote.Tables[strTable].NewRow();
					gridRow[0] = strProjectName;  //	colProductProjectName				
					gridRow[1] = "";  //	colProductSku
					gridRow[2] = "";  //	colProductDescription
					gridRow[3] = 0;  //	colProductCost
					gridRow[4] = 0;  //	colProductMarkup
					gridRow[5] = 0;  //	colProductPrice
					gridRow[6] = 0;  //	colProductList
					gridRow[7] = "Ea";  //	colProductUM
					gridRow[8] = 1;  //	colProductQuantityOrdered
					gridRow[9] = 0;  //	colProductTotal 
					gridRow[10] = strSalesTaxCode;  //	colProductSalesTaxCode
					gridRow[11] = "Black";  //	colProductColor
					gridRow[12] = 0;  //	colProductWeight
					gridRow[13] = "";  //	colProductCategory 
					gridRow[14] = "";  //	colProductUPC 
					gridRow[15] = 0; //	colProductListCost
					gridRow[16] = 0; //	colProductMARatio 
					gridRow[17] = 0; //	colProductMUAdder 
					gridRow[18] = 0; //	colProductCostUp 
					gridRow[19] = 0; //	colProductMargin 
					gridRow[20] = "C";  //	colProductPriceLevelCode 
					gridRow[21] = strTaxCode1;  //	colProductTaxCode 
					gridRow[22] = false;  //	colProductSpecialOrder
					// Column 23 carries the display order computed above.
					gridRow[23] = intOrderID;  //	colProductOrder
					gridRow[24] = "";  //	colProductNotes
					gridRow[25] = false;  //	colProductOver500Char
					gridRow[26] = false;  //	colProductTaxFree
					gridRow[27] = "";  //	colProductInventoryKey
					gridRow[28] = 0;  //	colProductPID
					gridRow[29] = "";  //	colProductA
					gridRow[30] = "";  //	colProductB
					gridRow[31] = "";  //	colProductC
					gridRow[32] = "";  //	colProductD
					gridRow[33] = "";  //	colProductE
					gridRow[34] = false;  //	colProductTaxExemptYN
					gridRow[35] = true;  //	colProductTaxable
					gridRow[36] = false;  //	colProductManualTaxRateYN
					gridRow[37] = false;  //	colProductSaleYN
					gridRow[38] = 0;  //	colProductLowQuantity
					gridRow[39] = "";  //	colProductInstall
					gridRow[40] = "";  //	colProductLocation
					gridRow[41] = false;  //	colProductFreightChargeYN
					// The three apply-tax flags come from the global options in objData, not from
					// the source row.
					gridRow[42] = objData.OptionApplyTax1RateYN;  //	colProductApplySalesTaxRateYN
					gridRow[43] = objData.OptionApplyTax2RateYN;  //	colProductApplyTax2YN
					gridRow[44] = strSpecialOrderNumber;  //	colProductSpecialOrderNumber
					gridRow[45] = false;  //	colProductNewItemYN
					gridRow[46] = false;  //	colProductDuplicateSkuYN
					gridRow[47] = "";  //	colProductCategoryGroup
					gridRow[48] = strTaxCode2;  //	colProductTaxCode2
					gridRow[49] = objData.OptionApplyTax3RateYN;  //	colProductApplyTax3YN
					gridRow[50] = 0;  //	colProductInventoryQty
					// Column 51 stores the new record ID, which is also what this method returns.
					gridRow[51] = intRecordID;  //	colProductOrderIDKey
					gridRow[52] = "";  //	colProductOptionGroup1Default
					gridRow[53] = "";  //	colProductOptionGroup2Default
					gridRow[54] = 0;  //	colProductStockItemLowQuantity
					gridRow[55] = 1;  //	colProductOptionMultiplyFactor
					gridRow[56] = 1;  //	colProductOptionAdderFactor
					gridRow[57] = 0;  //	colProductOptionListAdderFactor
					gridRow[58] = 0;  //	colProductOptionCostAdderFactor
					gridRow[59] = 1;  //	colProductPriceLevel3Multiplier
					gridRow[60] = "Ea";  //	colLPakUM
					gridRow[61] = 1;  //	colProductLPakQty
					gridRow[62] = true;  //	colProductBaseItemYN
					gridRow[63] = 0;  //	colProductBaseItemCostUpdated
					gridRow[64] = 1;  //	colProductLPakFactor
					gridRow[65] = 0;  //	colProductQtyType
					gridRow[66] = 0;  //	colProductPackageWidth
					gridRow[67] = 0;  //	colProductPackageHeight
					gridRow[68] = 0;  //	colProductPackageDepth
					gridRow[69] = 0;  //	colProductPackageWeight
					gridRow[70] = 0;  //	colProductFreightClass
					gridRow[71] = 0;  //	colProductCubicFootage
					gridRow[72] = 0;  //	colProductQtyRule
					gridRow[73] = 0;  //	colQuoteOrderImportStockItemYN
					gridRow[74] = 0;  //	colProductCommissionRuleYN
					gridRow[75] = 0;  //	colProductCommissionRuleAmount
					gridRow[76] = 0;
					gridRow[77] = "";
					gridRow[78] = "";
					gridRow[79] = "";
					gridRow[80] = "";
					gridRow[81] = "";
					gridRow[82] = "";
					// The row must be in the table before UpdateQuoteRecordIDs and
					// UpdateShippingQty run, so they see it; ModifiedYN marks the quote as
					// changed.
					dsQuote.Tables[strTable].Rows.Add(gridRow);
					this.UpdateQuoteRecordIDs();
					this.UpdateShippingQty();
					this.ModifiedYN = true;
				}
			}
			catch(Exception exc)
			{
				// Errors are shown to the user with the tag "C_Quote:AP1" rather than rethrown.
				classMisc.displayMessage(exc.Message, "C_Quote:AP1", true, true);
			}

            return intRecordID;
		}
		
//---------------------------------------------------------------
//
//		Function:	ProductAdd(stockProductYN, GridRow) As Boolean
//
//		Description:	Add a new product to the quote
//							stockProductYN = true select a stock product,
//							stockProductYN = false enter a non-stock product.
//
//----------------------------------------------------------------
		public bool ProductAdd(bool stockProductYN, int GridRow)
		{
			// Stays -1 until the UniqueID lookup below; this overload reports success through its
			// bool result instead.
			int intRecordID = -1;
			int intOrderID = 0;
			double dblUnitQty = 1;
			double dblCost = 0;
			double dblListPrice = 0;
			double dblMargin = 0;
			double dblMarkup = 0;
			double dblMARatio = 0;
			double dblMUAdder = 0;
			double dblPrice = 0;
			double dblImportPrice = 0;
			double dblImportCost = 0;				
			double NonStockProductWeight = 0;
			double dblTotal = 0;
			string strSku = "";
			string strDescription = "";
			// Defaults for a non-stock entry; the stock path overwrites them from the chosen
			// tblProducts row.
			string strUM = "EA";
			string strPriceLevelCode = "C";
			string strColor = "Black";
			string strUPC = "";
			string strProjectName = "NA";
			string strProductCategory = "QG";
			string strSalesTaxCode = "NA";
			string strTaxCode1 = "NA";
			string strTaxCode2 = "NA";
			string strCategory = "";
			string strCategoryGroup = "";
			string strNote = "";
			string strNotes = "";
			string strTable = "tblOrder";;
			try
			{
				//	Get the field values from the previous row.
				if(GridRow-1 > 0)
				{
					// Runs only when GridRow is 2 or more, because GridRow-1 must be above 0;
					// values are copied from the row just before GridRow, and column 44 is kept as
					// strCategoryGroup.
					strProjectName = dsQuote.Tables[strTable].Rows[GridRow-1][0].ToString();
					strSalesTaxCode = dsQuote.Tables[strTable].Rows[GridRow-1][10].ToString();
					strProductCategory = dsQuote.Tables[strTable].Rows[GridRow-1][13].ToString();
					strTaxCode1 = dsQuote.Tables[strTable].Rows[GridRow-1][21].ToString();
					strCategoryGroup = dsQuote.Tables[strTable].Rows[GridRow-1][44].ToString();
					strTaxCode2 = dsQuote.Tables[strTable].Rows[GridRow-1][48].ToString();
					// The new row takes the order value of the row currently at GridRow, so it
					// lands in that row's place.
					intOrderID = (int) dsQuote.Tables[strTable].Rows[GridRow][23];

					// Every row whose RecordID is at or above that order value gets column 23
					// raised by one to make room; for example, with an order value of 5, rows with
					// RecordID 5, 6 and 7 move their order to 6, 7 and 8.
					strExpr = "RecordID >= " + intOrderID;
					strSort = "RecordID Asc";
					foundRows = dsQuote.Tables[strTable].Select(strExpr, strSort);
					foreach(DataRow dr in foundRows)
					{
						int a = (int) dr[23];
						dr[23] = ++a;
                    }
                }
                else
				{
					// GridRow 0 or 1 takes this branch and appends: it reads column 23 from the
					// row with the highest RecordID above 0.
					strExpr = "RecordID > 0";
					strSort = "RecordID Desc";
					foundRows = dsQuote.Tables[strTable].Select(strExpr, strSort);
					if(foundRows.Length > 0)
					{
						intOrderID = (int) foundRows[0][23]; 
					}

					// Next order after the last row, or 1 when no row matched, because intOrderID
					// started at 0.
					intOrderID = ++intOrderID;
                }

				if(strProductCategory.ToUpper() == "MVP")
				{
					strTaxCode2 = "Misc";
				}

				// Stock path: the user picks an existing product from tblProducts through list
				// dialogs.
				if(stockProductYN)
				{
					//	Get the Stock Item from the Tblproducts.
					//	To get the current price level code.
					if(objData.dsData.Tables["tblPriceLevelFactorValues"].Rows.Count > 0)
					{
						// Only the first row of "tblPriceLevelFactorValues" is read; with no rows
						// the code stays "C".
						strPriceLevelCode = objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[0][1].ToString();
					}
					// array1D is a shared list, so it is emptied before each picker is filled.
					array1D.Clear();
					array1D.TrimToSize();
					// The search option picks the dialog flow: 4 lists descriptions, 3 lists SKUs,
					// 2 picks a category then a description, and any other value picks a category
					// then a SKU.
					switch(objData.OptionStockItemSearchSelectionMethod)
					{
						case 4:
						{
							//	Search Description
							strExpr = "Sku <> ''";
							// Only products with a non-empty Sku are listed, and column 1
							// (description) is collected.
							strSort = "Description Asc";
							foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr, strSort);
							foreach(DataRow dr in foundRows)
							{
								array1D.Add(dr[1]);
							}
							array1D.Sort();
							// Cancelling or picking nothing returns false before any row is
							// touched.
							strDescription = classMisc.displayListbox("Select a Product", array1D);
							if(string.IsNullOrEmpty(strDescription))
							{
								return false;
							}
							// The chosen text passes through format_string before it is embedded
							// in the filter expression.
							strDescription = classMisc.format_string(strDescription, 3);
							strExpr = "Description = '" + strDescription + "'";
							break;
						}
						case 3:
						{									
							//	Search SKU Number	
							strExpr = "Sku <> ''";
							// Column 0 (Sku) is collected for the SKU picker.
							strSort = "Sku Asc";
							foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr, strSort);
							foreach(DataRow dr in foundRows)
							{
								array1D.Add(dr[0]);
							}
							array1D.Sort();
							strSku = classMisc.displayListbox("Select a Sku", array1D);
							if(string.IsNullOrEmpty(strSku))
							{
								return false;
							}
							strSku = classMisc.format_string(strSku, 1);
							strExpr = "Sku = '" + strSku + "'";
							break;
						}
						case 2:
						{
							//	Search Description
							foreach(DataRow dr in objData.dsData.Tables["tblProducts"].Rows)
							{
								// Builds a list of distinct categories from column 3 by skipping
								// values already present.
								strCategory = dr[3].ToString();
								int intFound = array1D.IndexOf(strCategory,0);
								if(intFound == -1)
								{
									array1D.Add(strCategory);
								}
							}
							array1D.Sort();
							strCategory = classMisc.displayListbox("Select a Category", array1D);
							if(string.IsNullOrEmpty(strCategory))
							{
								return false;
							}
							// The same list is emptied again so it can hold the products of the
							// chosen category.
							array1D.Clear();
							array1D.TrimToSize();
							strCategory = classMisc.format_string(strCategory, 1);
							strExpr = "Category = '" + strCategory + "'";
							foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
							foreach(DataRow dr in foundRows)
							{
								array1D.Add(dr[1]);
							}
							// The product list is shown in table order, because no Sort call
							// precedes this dialog.
							strDescription = classMisc.displayListbox("Select a Product", array1D);
							if(strDescription.Length == 0)
							{
								return false;
							}
							strDescription = classMisc.format_string(strDescription, 3);
							strExpr = "Description = '" + strDescription + "'";
							break;
						}
						default:
							//	Search Category
							foreach(DataRow dr in objData.dsData.Tables["tblProducts"].Rows)
							{
								strCategory = dr[3].ToString();
								int intFound = array1D.IndexOf(strCategory,0);
								if(intFound == -1)
								{
									array1D.Add(strCategory);
								}
							}
							array1D.Sort();
							strCategory = classMisc.displayListbox("Select a Category", array1D);
							if(string.IsNullOrEmpty(strCategory))
							{
								return false;
							}
							array1D.Clear();
							array1D.TrimToSize();
							strCategory = classMisc.format_string(strCategory, 1);
							strExpr = "Category = '" + strCategory + "'";
							foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
							foreach(DataRow dr in foundRows)
							{
								// Column 0 (Sku) of each product in the chosen category fills the
								// second picker.
								array1D.Add(dr[0]);
							}
							strSku = classMisc.displayListbox("Select a Sku", array1D);
							if(string.IsNullOrEmpty(strSku))
							{
								return false;
							}
							strSku = classMisc.format_string(strSku, 1);
							strExpr = "Sku = '" + strSku + "'";
							break;
					}
					// Whichever filter the switch built selects the product; if several rows
					// match, the last one's values win, and if none match, the defaults above
					// stay.
					foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
					foreach(DataRow dr in foundRows)
					{
						strSku = dr[0].ToString();
						strDescription = dr[1].ToString();
						strUM = dr[2].ToString();
						// These casts require the product columns to hold doubles; a DBNull or
						// another type throws and the method returns false through the catch.
						dblCost = (double) dr[4];
						dblListPrice = (double) dr[5];
						dblMARatio = (double) dr[6];
						dblMUAdder = (double) dr[7];
						dblPrice = (double) dr[8];
						dblTotal = (double) dr[9];
						strNote = dr[11].ToString();
						strNotes = dr[12].ToString();
						dblImportCost = (double) dr[16];
						dblImportPrice = (double) dr[17];
                        NonStockProductWeight = (double) dr[21];

                    }
					//	Fixed code that calculate correct markup.
					dblMargin = calculateMargin(dblCost, dblListPrice);
					// Margin and markup are both derived from cost and list price only.
					dblMarkup = calculateMarkup(dblCost, dblListPrice);
				}
				else
				{                                       
					// Non-stock path: the SKU and description are typed by the user.
					strSku = classMisc.displayStrDialogbox("Enter Product SKU#", false);
					if(string.IsNullOrEmpty(strSku))
					{
						return false;
					}
					// The formatted SKU is used only for the duplicate lookup; the row stores the
					// SKU as typed.
					string strSkuWork = classMisc.format_string(strSku, 1);
					// A match on the same project and SKU asks for confirmation; choosing No
					// returns false.
					strExpr = "ProjectName = '" + strProjectName + "' AND ProductSku = '" + strSkuWork + "'";
					foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
					if(foundRows.Length > 0)
					{
						msg = "A Product with the same SKU currently exists.";
						msg = msg + "Press Yes to add a new record with the same Sku\n" ;
						msg = msg + "Press No to Cancel the operation." ;
						if(MessageBox.Show(msg, "Add Product", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
						{
							return false;
						}
					}
					strDescription = classMisc.displayStrDialogbox("Enter Product Description", false);
					if(string.IsNullOrEmpty(strDescription))
					{
						return false;
                    }
				}

				// The color comes from the first tblOrder row of the same project, or stays
				// "Black" when none exists.
				strExpr = "ProjectName = '" + strProjectName + "'";
				foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
				if(foundRows.Length > 0)
				{
                    strColor = foundRows[0][11].ToString();
				}

				// Starting from 0 and incrementing after the lookup means an empty
				// "tblOriginalOrderIDs" gives ID 1, while a highest column 0 of 12 gives 13.
				intRecordID = 0;
				strExpr = "UniqueID >= 0";
				strSort = "UniqueID Desc";
				foundRows = dsQuote.Tables["tblOriginalOrderIDs"].Select(strExpr, strSort);
				if(foundRows.Length > 0)
				{
					intRecordID = (int) foundRows[0][0];
				}
				intRecordID = ++intRecordID;

				gridRow = dsQuote.Tables[strTable].NewRow();
				gridRow[0] = strProjectName;  //	colProductProjectName				
				gridRow[1] = strSku;  //	colProductSku
				gridRow[2] = strDescription;  //	colProductDescription
				gridRow[3] = dblCost;  //	colProductCost
				// Column 4 receives dblMargin and column 5 receives dblMarkup, whatever the
				// trailing notes say.
				gridRow[4] = dblMargin;  //	colProductMarkup
				gridRow[5] = dblMarkup;  //	colProductPrice
				gridRow[6] = dblListPrice;  //	colProductList  
				gridRow[7] = strUM;  //	colProductUM
				gridRow[8] = dblUnitQty;  //	colProductQuantityOrdered
				// Quantity is always 1 here, so the total equals the list price; for example, a
				// list price of 19.95 gives 19.95.
				gridRow[9] = (dblListPrice * dblUnitQty);  //	colProductTotal 
				gridRow[10] = strSalesTaxCode;  //	colProductSalesTaxCode
				gridRow[11] = strColor;  //	colProductColor
				gridRow[12] = 0;  //	colProductWeight
				// Column 13 receives the project name, not the copied category.
				gridRow[13] = strProjectName;  //	colProductCategory 
				gridRow[14] = strUPC;  //	colProductUPC 
				gridRow[15] = dblListPrice;  //	colProductListCost
				gridRow[16] = dblMARatio;  //	colProductMARatio 
				gridRow[17] = dblMUAdder;  //	colProductMUAdder 
				gridRow[18] = dblPrice;  //	colProductCostUp 
				gridRow[19] = dblTotal;  //	colProductMargin 
				gridRow[20] = strPriceLevelCode;  //	colProductPriceLevelCode 
				gridRow[21] = strTaxCode1;  //	colProductTaxCode 
				gridRow[22] = false;  //	colProductSpecialOrder
				gridRow[23] = intOrderID;  //	colProductOrder
				gridRow[24] = "";  //	colProductNotes
				gridRow[25] = false;  //	colProductOver500Char
				gridRow[26] = false;  //	colProductTaxFree
				gridRow[27] = "";  //	colProductInventoryKey
				gridRow[28] = 0;  //	colProductPID
				gridRow[29] = "";  //	colProductA
				// Product columns 12 and 11 land in columns 30 and 31, in that order.
				gridRow[30] = strNotes;  //	colProductB
				gridRow[31] = strNote;  //	colProductC
				gridRow[32] = "";  //	colProductD
				gridRow[33] = "";  //	colProductE
				gridRow[34] = false;  //	colProductTaxExemptYN
				gridRow[35] = true;  //	colProductTaxable
				gridRow[36] = false;  //	colProductManualTaxRateYN
				gridRow[37] = false;  //	colProductSaleYN
				gridRow[38] = 0;  //	colProductLowQuantity
				gridRow[39] = "";  //	colProductInstall
				gridRow[40] = "";  //	colProductLocation
				gridRow[41] = false;  //	colProductFreightChargeYN
				gridRow[42] = objData.OptionApplyTax1RateYN;  //	colProductApplySalesTaxRateYN
				gridRow[43] = objData.OptionApplyTax2RateYN;  //	colProductApplyTax2YN
				// Column 44 gets the value copied from column 44 of the previous row, or "" when
				// appending.
				gridRow[44] = strCategoryGroup;  //	colProductSpecialOrderNumber
				gridRow[45] = false;  //	colProductNewItemYN
				gridRow[46] = false;  //	colProductDuplicateSkuYN
				gridRow[47] = "";  //	colProductCategoryGroup
				gridRow[48] = strTaxCode2;  //	colProductTaxCode2
				gridRow[49] = objData.OptionApplyTax3RateYN;  //	colProductApplyTax3YN
				gridRow[50] = 0;  //	colProductInventoryQty
				gridRow[51] = intRecordID;  //	colProductOrderIDKey
				gridRow[52] = "";  //	colProductOptionGroup1Default
				gridRow[53] = "";  //	colProductOptionGroup2Default
				gridRow[54] = 0; //	colProductStockItemLowQuantity
				gridRow[55] = 1;  //	colProductOptionMultiplyFactor 
				gridRow[56] = 1;  //	colProductOptionAdderFactor 
				gridRow[57] = dblImportCost;  //	colProductOptionListAdderFactor
				gridRow[58] = dblImportPrice;  //	colProductOptionCostAdderFactor
				gridRow[59] = 1;  //	colProductPriceLevel3Multiplier
				gridRow[60] = strUM;  //	colLPakUM
				gridRow[61] = dblUnitQty;  //	colProductLPakQty
				gridRow[62] = true;  //	colProductBaseItemYN
				gridRow[63] = dblCost;  //	colProductBaseItemCostUpdated
				gridRow[64] = 1;  //	colProductLPakFactor
				gridRow[65] = 0;  //	colProductQtyType
				// The product weight from tblProducts column 21 goes into column 66; the non-stock
				// path leaves it 0.
				gridRow[66] = NonStockProductWeight;  //	colProductPackageWidth
				gridRow[67] = 0;  //	colProductPackageHeight
				gridRow[68] = 0;  //	colProductPackageDepth
				gridRow[69] = 0;  //	colProductPackageWeight
				gridRow[70] = 0;  //	colProductFreightClass
				gridRow[71] = 0;  //	colProductCubicFootage
				gridRow[72] = 0;  //	colProductQtyRule
				gridRow[73] = 0;  //	colQuoteOrderImportStockItemYN
				gridRow[74] = 0;  //	colProductCommissionRuleYN
				gridRow[75] = 0;  //	colProductCommissionRuleAmount
				gridRow[76] = 0;
				gridRow[77] = "";
				gridRow[78] = "";
				gridRow[79] = "";
				gridRow[80] = "";
				gridRow[81] = "";
				gridRow[82] = "";
				// Same ordering as the first overload: add the row, then refresh record IDs and
				// shipping quantities, then flag the quote modified.
				dsQuote.Tables[strTable].Rows.Add(gridRow);

				this.UpdateQuoteRecordIDs();
				this.UpdateShippingQty();
				this.ModifiedYN = true;
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "C_Quote:AP2", true, true);
				// Any failure shows the "C_Quote:AP2" message and reports false; the row may or
				// may not have been added, depending on where it failed.
				return false;
			}
			return true;
		}

//---------------------------------------------------------------
//
//		Function:	ProductAdd(strSku, dblQty) As Boolean
//
//		Description:	Add a new product to the quote
//
//----------------------------------------------------------------
		public bool ProductAdd(string strSku, double dblQty)
		{
			// Used as the flag that gates adding the row below.
			int intRecordID = -1;
			int intOrderID = 1;
			double dblCost = 0;
			double dblListPrice = 0;
			double dblMargin = 0;
			double dblMarkup = 0;
			double dblMARatio = 0;
			double dblMUAdder = 0;
			double dblPrice = 0;
			double dblItemTotal = 0;
			double dblTotal = 0;
			double dblImportPrice = 0;
			double dblImportCost = 0;							
			double NonStockProductWeight = 0;
			string strProjectName = "NA";
			string strDescription = ""; 
			string strUM = "";
			// The sales tax code and price level code are never reassigned, so every row added
			// here carries "Optimized Product" in columns 10 and 21.
			string strPriceLevelCode = "Optimized Product";
			string strSalesTaxCode = "Optimized Product";
			string strTaxCode2 = "Optimized Product";
			string strCategory = "";
			string strCategoryGroup = "";
			string strNote = "";
			string strNotes = "";
			string strProductCategory = "";
			string strTable = "tblOrder";;
			try
			{
				// Only the project name and category are inherited from the row with the highest
				// RecordID.
				strExpr = "RecordID >= 0";
				strSort = "RecordID Desc";
				foundRows = dsQuote.Tables[strTable].Select(strExpr, strSort);
				if(foundRows.Length > 0)
				{
					strProjectName = foundRows[0][0].ToString();
					strProductCategory = foundRows[0][13].ToString();
				}

				// The caller's SKU is formatted before it is embedded in the filter.
				strSku = classMisc.format_string(strSku, 1);
				strExpr = "Sku = '" + strSku + "'";
				foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
				// A direct match on the Sku column is tried first.
				if(foundRows.Length > 0)
				{
					//	Get the product details from the tblproducts for this SKU.
					foreach(DataRow dr in foundRows)
					{
						// strSku is overwritten with the product's own SKU; with several matches,
						// the last row's values win.
						strSku = dr[0].ToString();
						strDescription = dr[1].ToString();
						strUM = dr[2].ToString();
						dblCost = (double) dr[4];
						dblListPrice = (double) dr[5];
						dblMARatio = (double) dr[6];
						dblMUAdder = (double) dr[7];
						dblPrice = (double) dr[8];
						dblItemTotal = (double) dr[9];
						dblImportCost = (double) dr[16];
						dblImportPrice = (double) dr[17];
						NonStockProductWeight = (double) dr[21];
						strCategory = dr[10].ToString();
						strNote = dr[11].ToString();
						strNotes = dr[12].ToString();
                        strCategoryGroup = dr[13].ToString();
                    }
					// The total uses the passed quantity and list price, with a third argument of
					// 0.
					dblTotal = calculateProductTotal(dblQty, dblListPrice, 0);
					dblMarkup = calculateMarkup(dblCost, dblListPrice);
					dblMargin = calculateMargin(dblCost, dblListPrice);
				}
				else
				{
					//	Search SKU field on the LPAK to compare with the SKU key value.
					//	Get the product details from the tblproducts for this SKU.
					strExpr = "LPakSku = '" + strSku + "'";
					// Fallback: the SKU is matched against LPakSku, and the row then stores that
					// product's base SKU from column 0.
					foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
					if(foundRows.Length == 0)
					{
						// An unknown SKU returns false without a message and without touching the
						// quote.
						return false;
					}

					// This loop does not read column 21, so a product found through LPakSku keeps
					// a weight of 0.
					foreach(DataRow dr in foundRows)
					{
						strSku = dr[0].ToString();
						strDescription = dr[1].ToString();
						strUM = dr[2].ToString();
						dblCost = (double) dr[4];
						dblListPrice = (double) dr[5];
						dblMARatio = (double) dr[6];
						dblMUAdder = (double) dr[7];
						dblPrice = (double) dr[8];
						dblItemTotal = (double) dr[9];
						dblImportCost = (double) dr[16];
						dblImportPrice = (double) dr[17];
						strCategory = dr[10].ToString();
						strNote = dr[11].ToString();
						strNotes = dr[12].ToString();
                        strCategoryGroup = dr[13].ToString();
				}
				dblTotal = calculateProductTotal(dblQty, dblListPrice, 0);
				dblMarkup = calculateMarkup(dblCost, dblListPrice);
				dblMargin = calculateMargin(dblCost, dblListPrice);
				}

				// Same "MVP" rule as the other overloads, based on the category of the last order
				// row.
				if(strProductCategory.ToUpper() == "MVP")
				{
					strTaxCode2 = "Misc";
				}

				//	Create a new row for gridResults.row()
				//	Assign the fields from product selected to the new record row in the grid.

				strExpr = "RecordID >= 0";
				strSort = "RecordID Desc";
				// The order number is the highest in column 1 of "tblOriginalOrderIDs" plus one,
				// or 1 when the table is empty.
				foundRows = dsQuote.Tables["tblOriginalOrderIDs"].Select(strExpr, strSort);
				if(foundRows.Length > 0)
				{
					int a = (int) foundRows[0][1]; 
					intOrderID = ++a;
				}

				intRecordID = 0;
				strExpr = "UniqueID >= 0";
				strSort = "UniqueID Desc";
				// The record ID is column 0 of the row with the highest UniqueID plus one, or 0
				// when the table is empty.
				foundRows = dsQuote.Tables["tblOriginalOrderIDs"].Select(strExpr, strSort);
				if(foundRows.Length > 0)
				{
					int a = (int) foundRows[0][0]; 
					intRecordID = ++a;
				}

				if(intRecordID > - 1)
				{
					gridRow = dsQuote.Tables[strTable].NewRow();
					gridRow[0] = strProjectName;  //	colProductProjectName				
					gridRow[1] = strSku;  //	colProductSku
					gridRow[2] = strDescription;  //	colProductDescription
					gridRow[3] = dblCost;  //	colProductCost
					gridRow[4] = dblMargin;  //	colProductMarkup
					gridRow[5] = dblMarkup;  //	colProductPrice
					gridRow[6] = dblListPrice;  //	colProductList
					gridRow[7] = strUM;  //	colProductUM
					// The caller's quantity is stored here and again in columns 56 and 61.
					gridRow[8] = dblQty;  //	colProductQuantityOrdered
					gridRow[9] = dblTotal;  //	colProductTotal 
					gridRow[10] = strSalesTaxCode;  //	colProductSalesTaxCode
					gridRow[11] = "Black";  //	colProductColor
					gridRow[12] = 0;  //	colProductWeight
					gridRow[13] = "";  //	colProductCategory 
					gridRow[14] = "";  //	colProductUPC 
					gridRow[15] = dblListPrice;  //	colProductListCost
					gridRow[16] = dblMARatio;  //	colProductMARatio 
					gridRow[17] = dblMUAdder;  //	colProductMUAdder 
					gridRow[18] = dblPrice;  //	colProductCostUp 
					gridRow[19] = dblItemTotal;  //	colProductMargin 
					// Column 20 is the literal "1", and column 21 takes the unchanged "Optimized
					// Product" default.
					gridRow[20] = "1";  //	colProductPriceLevelCode 
					gridRow[21] = strPriceLevelCode;  //	colProductTaxCode 
					gridRow[22] = false;  //	colProductSpecialOrder
					gridRow[23] = intOrderID;  //	colProductOrder
					gridRow[24] = "";  //	colProductNotes
					gridRow[25] = false;  //	colProductOver500Char
					gridRow[26] = false;  //	colProductTaxFree
					gridRow[27] = "";  //	colProductInventoryKey
					gridRow[28] = 0;  //	colProductPID
					gridRow[29] = "";  //	colProductA
					gridRow[30] = strNotes;  //	colProductB
					gridRow[31] = strNote;  //	colProductC
					gridRow[32] = "";  //	colProductD
					gridRow[33] = "";  //	colProductE
					gridRow[34] = false;  //	colProductTaxExemptYN
					gridRow[35] = true;  //	colProductTaxable
					gridRow[36] = false;  //	colProductManualTaxRateYN
					gridRow[37] = false;  //	colProductSaleYN
					gridRow[38] = 0;  //	colProductLowQuantity
					// Product columns 10 and 13 are stored in columns 39 and 40.
					gridRow[39] = strCategory;  //	colProductInstall
					gridRow[40] = strCategoryGroup;  //	colProductLocation
					gridRow[41] = false;  //	colProductFreightChargeYN
					gridRow[42] = objData.OptionApplyTax1RateYN;  //	colProductApplySalesTaxRateYN
					gridRow[43] = objData.OptionApplyTax2RateYN;  //	colProductApplyTax2YN
					gridRow[44] = "";  //	colProductSpecialOrderNumber
					gridRow[45] = false;  //	colProductNewItemYN
					gridRow[46] = false;  //	colProductDuplicateSkuYN
					gridRow[47] = "";  //	colProductCategoryGroup
					gridRow[48] = strTaxCode2;  //	colProductTaxCode2
					gridRow[49] = objData.OptionApplyTax3RateYN;  //	colProductApplyTax3YN
					gridRow[50] = 0;  //	colProductInventoryQty
					gridRow[51] = intRecordID;  //	colProductOrderIDKey
					gridRow[52] = "";  //	colProductOptionGroup1Default
					gridRow[53] = "";  //	colProductOptionGroup2Default
					gridRow[54] = 0; //	colProductStockItemLowQuantity
					gridRow[55] = 1;  //	colProductOptionMultiplyFactor 
					gridRow[56] = dblQty;  //	colProductOptionAdderFactor 
					gridRow[57] = dblImportCost;  //	colProductOptionListAdderFactor
					gridRow[58] = dblImportPrice;  //	colProductOptionCostAdderFactor
					gridRow[59] = 1;  //	colProductPriceLevel3Multiplier
					gridRow[60] = strUM;  //	colLPakUM
					gridRow[61] = dblQty;  //	colProductLPakQty
					gridRow[62] = true;  //	colProductBaseItemYN
					gridRow[63] = dblCost;  //	colProductBaseItemCostUpdated
					gridRow[64] = 1;  //	colProductLPakFactor
					gridRow[65] = 0;  //	colProductQtyType
					gridRow[66] = NonStockProductWeight;  //	colProductPackageWidth
					gridRow[67] = 0;  //	colProductPackageHeight
					gridRow[68] = 0;  //	colProductPackageDepth
					gridRow[69] = 0;  //	colProductPackageWeight
					gridRow[70] = 0;  //	colProductFreightClass
					gridRow[71] = 0;  //	colProductCubicFootage
					gridRow[72] = 0;  //	colProductQtyRule
					gridRow[73] = 0;  //	colQuoteOrderImportStockItemYN
					gridRow[74] = 0;  //	colProductCommissionRuleYN
					gridRow[75] = 0;  //	colProductCommissionRuleAmount
					gridRow[76] = 0;
					gridRow[77] = "";
					gridRow[78] = "";
					gridRow[79] = "";
					gridRow[80] = "";
					gridRow[81] = "";
					gridRow[82] = "";
					// The row is added before the refresh calls so they include it.
					dsQuote.Tables[strTable].Rows.Add(gridRow);

					this.UpdateQuoteRecordIDs();
					this.UpdateShippingQty();
					this.ModifiedYN = true;
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "C_Quote:AP3", true, true);
			// Errors show the "C_Quote:AP3" message and report false.
			return false;
			}
			return true;
		}
	}
}
