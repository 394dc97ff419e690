/*
 * Converts imported quote data into rows of the quote's tblImportFile table, reorders those rows,
 * maps third-party SKUs to internal SKUs, and routes a whole import to a format reader.
 * IMPORT_FILE picks a reader by format ID, then calls CompareCustInfo and may delete the source
 * file. The kit and Sunspace builders append rows by setting columns 0 to 58 by position, so their
 * indexes must match tblImportFile's column order. SortRecords and SortRecords_2020 rebuild the
 * same table from a copy of itself. All the methods share the strExpr and strSort fields for
 * DataTable filters, and each call overwrites them.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;

using ZENVONO;
namespace Zenvono.QG
{
	internal partial class clsImport
	{
		/// <summary>
		/// Walks tblKits_BOM rows with KitID &gt; 0 in ascending KitID order, adding one comment
		/// header row per kit and then one priced row per part in tblKitProducts with the same
		/// KitID. Part prices come from tblProducts, matched by Sku. Returns true if any kit has
		/// category "Post-frame" and spec "Engineered Post". On an exception the rows already added
		/// stay in the table and the flag found so far is returned.
		/// </summary>
		private bool ProcessKitRecords_DTools()
		{ //Sort and Transfer from objData to dsQuote (tblImportFile)
			bool KitPostFrameCabinetSpecYN = false;
			DataRow dr;
			try
			{
				strExpr = "KitID > 0";
				strSort = "KitID Asc";
				DataRow[] dr_KitBOM = objData.Tables["tblKits_BOM"].Select(strExpr, strSort);
				foreach (DataRow dr_Row_KitBOM in dr_KitBOM)
				{
					// Columns are read by position, so tblKits_BOM must keep the order id, sku,
					// product name, comment, quantity, category, spec.
					int i_KitID = Convert.ToInt32(dr_Row_KitBOM[0]);
					string s_KitSku = dr_Row_KitBOM[1].ToString();
					string s_KitProductName = dr_Row_KitBOM[2].ToString();
					string s_KitComment = dr_Row_KitBOM[3].ToString();
					double d_KitQty = Convert.ToDouble(dr_Row_KitBOM[4]);
					string s_KitCategoryName = dr_Row_KitBOM[5].ToString();
					string s_KitSpecName = dr_Row_KitBOM[6].ToString();

					string s_KitName = "Kit #" + i_KitID;

					if (s_KitCategoryName == "Post-frame" && s_KitSpecName == "Engineered Post")
					{
						// The flag is never reset inside the loop, so one matching kit makes the
						// whole call return true.
						KitPostFrameCabinetSpecYN = true;
					}

					// The cast truncates toward zero, so 2.7 becomes 2. The header text below uses
					// the untruncated value, while part totals and column 42 use this one.
					int i_KitQty = (int)d_KitQty;

					string s_SortType = "";
					string s_KitCommentLine = s_KitSku;
					string s_KitCategoryLine = s_KitProductName;
					// With "CPhase" a kit 7 with SKU "ABC" gets the comment line "ABC, Kit #7".
					// With "Category" the kit name is added to the category line instead.
					// "MaterialGroup" changes neither line and sets the sort type "Usage". Any
					// other value leaves the sort type empty.
					switch (objQuote.objData.DToolsSortOrder)
					{
						case "CPhase":
							s_KitCommentLine = s_KitCommentLine + ", " + s_KitName;
							s_SortType = "CPhase";
							break;
						case "Category":
							s_KitCategoryLine = s_KitCategoryLine + ", " + s_KitName;
							s_SortType = "Category";
							break;
						case "MaterialGroup":
							s_SortType = "Usage";
							break;
					}
					string s_KitHeader = "Kit: " + s_KitComment + ", Kit Qty: " + d_KitQty.ToString();

					// The header row is marked as a comment (column 18 true, type "PGCR") with
					// zero price, cost and total, so it carries text but no money.
					dr = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
					dr[0] = ""; //Sku
					dr[1] = s_KitHeader; //ProductName
					dr[2] = 0;
					dr[3] = 0;
					dr[4] = 0;
					dr[5] = 0;
					dr[6] = ""; //MfgCatalogName
					dr[7] = 0;  //Cost
					dr[8] = 0;  //Product Total
					dr[9] = s_KitCategoryLine; //Category
					dr[10] = "Zenvono DesignTools"; //MfgName
					dr[11] = s_KitCategoryName; //SpecificationName
					dr[12] = 0;
					dr[13] = 0;
					dr[14] = 0;
					dr[15] = 0;
					dr[16] = ""; //Image
					dr[17] = s_KitCommentLine; //Comment
					dr[18] = true; //CommentRecordYN
					dr[19] = "PGCR"; //CommentType
					dr[20] = "";  //PricingUnitsName
					dr[21] = "";  //PricingLength
					dr[22] = "";  //InventoryUnitsName
					dr[23] = false;  //OptionalYN
					dr[24] = "";  //GroupUUID
					dr[25] = s_KitHeader; //ProductGroupRateName
					dr[26] = false;  //ProductLineItemDiscountYN
					dr[27] = s_KitName;  //LPakGroupingName
					dr[28] = false;  //ApplyTax1YN
					dr[29] = false;  //ApplyTax2YN
					dr[30] = s_KitName;  //ProdCUST6
					dr[31] = objQuote.objData.OptionApplyTax3RateYN;  //ApplyTax3YN
					dr[32] = 0;  //DiscountPercent
					dr[33] = s_SortType;  //LPakSkuDescription
					dr[34] = "";  //LPakSkuMemo
					dr[35] = 0;  //MSPRate_Sell
					dr[36] = 0;  //ExtMSPMfgWrkCtrName
					dr[37] = "";  //WebSKU
					dr[38] = 0;  //MSPRate
					dr[39] = false;  //QuickFormRecord_YN
					dr[40] = 0;  //ProdCUST7
					dr[41] = 1;  //ProdCUST8
					dr[42] = 0;  //ProdCUST9
					dr[43] = 0;  //ProdCUST10
					dr[44] = 0;  //ProdCUST11
					dr[45] = 0;  //ProdCUST12
					dr[46] = 0;  //LPakProduct_ID
					dr[47] = 0;  //LPakSku_Row
					dr[48] = 0;  //Ext1MSPprodCUST7
					dr[49] = 0;  //Simple_Cnt
					dr[50] = 0;  //Open_Percent
					dr[51] = 0;  //Open_In_Row
					dr[52] = 0;  //Open_In_Col
					dr[53] = ""; //OpenThickness
					dr[54] = ""; //PEraw_MapTo
					dr[55] = ""; //LPakGroupingMapTo
					dr[56] = ""; //CadSoftDoorCode
					dr[57] = ""; //LPakCategorySort
					dr[58] = ""; //OSEComponentType
					objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(dr);
					// KitID is an integer, so the filter is numeric, for example "KitID = 7", and
					// needs no quoting.
					strExpr = "KitID = " + i_KitID;
					DataRow[] dr_KitProducts = objData.Tables["tblKitProducts"].Select(strExpr);
					foreach (DataRow dr_Row_KitProduct in dr_KitProducts)
					{
						string s_PartProdPriceLvl1Sku = dr_Row_KitProduct[3].ToString();
						double d_ProductPartQty = Convert.ToDouble(dr_Row_KitProduct[4]);

						bool ImportedMaterialYN = false;
						double d_PartPriceLvl1 = 0;
						double d_PartPriceLvl4 = 0;
						string s_PartPricingMemo = "";
						string s_PartPricingUnitsName = "";
						string s_InvUnitsName = "";
						string s_CustomerImportProductMapToSku = "";
						string s_ProductName = "";
						string s_ProductMfgName = "";

						s_PartProdPriceLvl1Sku = objMisc.format_string(s_PartProdPriceLvl1Sku, 1);
						strExpr = "Sku = '" + s_PartProdPriceLvl1Sku + "'";
						DataRow[] dr_Products;
						// If several products share the SKU the last one wins. If none match, the
						// name stays empty and both prices stay 0.
						dr_Products = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
						foreach (DataRow dr_Row in dr_Products)
						{
							s_ProductName = dr_Row[1].ToString();
							s_ProductMfgName = dr_Row[2].ToString();
							d_PartPriceLvl1 = Convert.ToDouble(dr_Row[4]);
							d_PartPriceLvl4 = Convert.ToDouble(dr_Row[5]);
							s_PartPricingUnitsName = dr_Row[10].ToString();
							s_InvUnitsName = dr_Row[11].ToString();
							s_CustomerImportProductMapToSku = dr_Row[12].ToString();
							s_PartPricingMemo = dr_Row[13].ToString();
						}
						double d_Discount_Amt = 0;
						// This fallback applies only when there is no level-1 price but there is a
						// level-4 price and a positive CostDiscount. It derives the price from
						// level 4 less that percentage: 100 with a discount of 10 gives a discount
						// amount of 10 and a price of 90. Otherwise the discount amount passed on
						// stays 0.
						if (objQuote.objData.CostDiscount > 0 && d_PartPriceLvl4 > 0 && d_PartPriceLvl1 == 0)
						{
							d_PartPriceLvl1 = d_PartPriceLvl4;
							d_Discount_Amt = d_PartPriceLvl1 * (objQuote.objData.CostDiscount / 100);
							d_PartPriceLvl1 = d_PartPriceLvl1 - d_Discount_Amt;
						}
						double d_MarkupVar = objQuote.calculateMarkup(d_PartPriceLvl1, d_PartPriceLvl4);
						double d_MarginVar = objQuote.calculateMargin(d_PartPriceLvl1, d_PartPriceLvl4);
						// The extended quantity is parts per kit times the truncated kit count, so
						// 3 parts per kit for 2 kits prices 6 units.
						double d_LProTotal = objQuote.calculateProductTotal((d_ProductPartQty * i_KitQty), d_PartPriceLvl4, d_Discount_Amt);

						// The part row reuses the kit's category line, comment line, kit name and
						// sort type, so later sorting keeps it together with its header. Column 7
						// holds the per-kit part quantity and column 42 holds the kit count.
						dr = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
						dr[0] = s_PartProdPriceLvl1Sku; //Sku
						dr[1] = s_ProductName;  //ProductName
						dr[2] = d_PartPriceLvl1;  //UnitPrice
						dr[3] = d_MarginVar;  //Margin -- prodCUST5;
						dr[4] = d_MarkupVar;  //Markup -- prodCUST5;
						dr[5] = d_PartPriceLvl4;  //UnitCost
						dr[6] = s_ProductMfgName;  //MfgCatalogName
						dr[7] = d_ProductPartQty;  //Units
						dr[8] = d_LProTotal;  //Product Total
						dr[9] = s_KitCategoryLine;  //Category
						dr[10] = "Zenvono DesignTools";  //MfgName
						dr[11] = s_KitCategoryName;  //SpecificationName
						dr[12] = 0;  //PriceLevel1
						dr[13] = 0;  //PriceLevel2
						dr[14] = 0;  //PriceLevel3
						dr[15] = 0;  //PriceLevel4
						dr[16] = 1;  //Image
						dr[17] = s_KitCommentLine;  //ImportedRowNumber
						dr[18] = false;  //CommentRecordYN
						dr[19] = "Kit Product";  //CommentType
						dr[20] = s_PartPricingUnitsName;  //PricingUnitsName
						dr[21] = s_PartPricingMemo;  //PricingLength
						dr[22] = s_InvUnitsName;  //InventoryUnitsName
						dr[23] = ImportedMaterialYN;  //OptionalYN
						dr[24] = s_CustomerImportProductMapToSku;  //GroupUUID
						dr[25] = "";  //ProductGroupRateName
						dr[26] = false;  //ProductLineItemDiscountYN
						dr[27] = s_KitName;  //LPakGroupingName
						dr[28] = objQuote.objData.OptionApplyTax1RateYN;  //ApplyTax1YN
						dr[29] = objQuote.objData.OptionApplyTax2RateYN;  //ApplyTax2YN
						dr[30] = s_KitName;  //ProdCUST6
						dr[31] = objQuote.objData.OptionApplyTax3RateYN;  //ApplyTax3YN
						dr[32] = 0;  //DiscountPercent
						dr[33] = s_SortType;  //LPakSkuDescription
						dr[34] = "";  //LPakSkuMemo
						dr[35] = d_PartPriceLvl1;  //MSPRate_Sell
						dr[36] = d_PartPriceLvl1;  //ExtMSPMfgWrkCtrName
						dr[37] = s_ProductMfgName;  //WebSKU
						dr[38] = d_ProductPartQty;  //MSPRate
						dr[39] = true;  //QuickFormRecord_YN
						dr[40] = d_PartPriceLvl1;  //ProdCUST7
						dr[41] = 1;  //ProdCUST8
						dr[42] = i_KitQty;  //ProdCUST9
						dr[43] = 0;  //ProdCUST10
						dr[44] = 0;  //ProdCUST11
						dr[45] = 0;  //ProdCUST12
						dr[46] = 0;  //LPakProduct_ID
						dr[47] = 0;  //LPakSku_Row
						dr[48] = 0;  //Ext1MSPprodCUST7
						dr[49] = 0;  //Simple_Cnt
						dr[50] = 0;  //Open_Percent
						dr[51] = 0;  //Open_In_Row
						dr[52] = 0;  //Open_In_Col
						dr[53] = ""; //OpenThickness
						dr[54] = ""; //PEraw_MapTo
						dr[55] = ""; //LPakGroupingMapTo
						dr[56] = ""; //CadSoftDoorCode
						dr[57] = ""; //LPakCategorySort
						dr[58] = ""; //OSEComponentType
						objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(dr);
					}
				}
			}
			catch (Exception ex)
			{
				// An exception stops all remaining kits. The message is shown and the method
				// returns normally.
				objMisc.displayMessage(ex.Message, "C_Import:PKR", true, true);
			}
			return KitPostFrameCabinetSpecYN;
		}

		/// <summary>
		/// Runs in two passes over objTable rows whose MFG_NAME is 'SUNSPACE'. The first pass
		/// copies each row into tblImportFile, skipping SKUs that start with DT-SR-BR or DT-SR-COST
		/// and collecting the DT-SR-COST ones. The second pass turns each collected SKU into one
		/// "Rail System" row, combining costs from the COST row and a matching DT-SR-BR row. Every
		/// output row is filed under the fixed "DECK" specification.
		/// </summary>
		private void ProcessSunspaceSkus(DataTable objTable)
		{
			double dQty = 0;
			double dUnitPrice = 0;
			double dUnitPrice1 = 0;
			double dUnitPrice2 = 0;
			double dUnitCost = 0;
			string sRailQty = "";
			string sPartDescription = "";
			string sPartCategory = "";
			string sPartSku = "";
			string sSku_Base = "";
			string sSku_New = "";
			string sProduct_Rail_New = "";
			string sCategory = "DECK";
			DataRow drNew;
			DataRow[] drMatch;
			ArrayList alSkus_NewRail = new ArrayList();
			try
			{
				strExpr = "MFG_NAME = 'SUNSPACE'";
				drMatch = objTable.Select(strExpr);
				foreach (DataRow dr in drMatch)
				{
					bool rec_add = true;
					bool DescYN = true;
					double UnitPrice = 0;
					double Row = 0;
					double PriceLevel2 = 0;
					double PriceLevel3 = 0;
					double UnitCost = 0;
					string uom2 = "";
					string sSpecificationName = "";
					string uom = "C";
					string category2 = "";
					string sWarehouse = "";
					string category = "";
					string sCategoryName = "";
					dQty = 0;
					sPartSku = sPartDescription = sSku_Base = sProduct_Rail_New = sPartCategory = "";

					sPartCategory = dr[0].ToString();
					sPartSku = dr[2].ToString();
					// The discarded reads still run their conversions. Convert.ToBoolean on column
					// 17 throws unless the text parses as a boolean, and that ends the whole
					// method through the catch.
					_ = dr[3].ToString();
					sPartDescription = dr[4].ToString();
					_ = dr[5].ToString();
					Row = Convert.ToDouble(dr[9]);
					category = dr[10].ToString();
					sCategoryName = dr[11].ToString();
					uom2 = dr[12].ToString();
					UnitPrice = Convert.ToDouble(dr[13]);
					UnitCost = Convert.ToDouble(dr[14]);
					uom = dr[15].ToString();
					_ = dr[16].ToString();
					_ = Convert.ToBoolean(dr[17].ToString());
					_ = dr[18].ToString();
					sSpecificationName = dr[19].ToString();
					_ = dr[20].ToString();
					category2 = dr[21].ToString();
					sWarehouse = dr[22].ToString();
					_ = dr[23].ToString();
					_ = dr[24].ToString();
					_ = dr[25].ToString();
					sSku_Base = sPartSku;
					sProduct_Rail_New = sPartDescription;
					// The extended amount is computed here from the original unit cost, for
					// example 4.5 × 10 = 45. It is taken before the rail-part branch below zeroes
					// UnitCost.
					dQty = UnitCost * Row;

					if (sSku_Base.StartsWith("DT-SR-BR"))
					{
						rec_add = false;
					}
					if (sSku_Base.StartsWith("DT-SR-COST"))
					{
						alSkus_NewRail.Add(sSku_Base);
						rec_add = false;
					}
					// Rows mentioning Picket go to "Rail Parts 2" and keep their prices. Snap
					// Cover, Bottom Rail and Screw rows go to "Rail Parts" with all prices zeroed.
					// Every other row also goes to "Rail Parts 2".
					if (sPartDescription.Contains("Snap Cover") || sPartDescription.Contains("Bottom Rail") || sPartDescription.StartsWith("Screw") || sPartDescription.Contains("Picket"))
					{
						if (sPartDescription.Contains("Picket"))
						{
							int Pos = -1;
							sPartCategory = "Rail Parts 2";
							// Pos must be above 0, so a description that starts with "Picket" is
							// skipped. Six is the length of "Picket", so "Aluminum Picket 12"
							// leaves "12". sRailQty is declared outside the loop, so it keeps the
							// last picket value for the second pass.
							Pos = sPartDescription.IndexOf("Picket");
							if (Pos > 0)
							{
								sRailQty = sPartDescription.Substring(Pos + 6);
								sRailQty = sRailQty.Trim();
							}
						}
						else
						{
							UnitPrice = 0;
							PriceLevel2 = 0;
							PriceLevel3 = 0;
							UnitCost = 0;
							sPartCategory = "Rail Parts";
						}
					}
					else
					{
						sPartCategory = "Rail Parts 2";
					}
					if (rec_add)
					{
						// The part category fills both column 27 and column 30. Column 9 takes the
						// source category name and column 8 the amount computed above.
						drNew = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
						drNew[0] = sSku_Base;
						drNew[1] = sProduct_Rail_New;
						drNew[2] = UnitPrice;
						drNew[3] = PriceLevel2;
						drNew[4] = PriceLevel3;
						drNew[5] = UnitCost;
						drNew[6] = uom2;
						drNew[7] = Row;
						drNew[8] = dQty;
						drNew[9] = sCategoryName;
						drNew[10] = "Zenvono DesignTools";
						drNew[11] = sCategory;
						drNew[12] = 0;
						drNew[13] = 0;
						drNew[14] = 0;
						drNew[15] = 0;
						drNew[16] = uom;
						drNew[17] = category;
						drNew[18] = false;
						drNew[19] = sSpecificationName;
						drNew[20] = sPartSku;
						drNew[21] = sPartDescription;
						drNew[22] = sWarehouse;
						drNew[23] = DescYN;
						drNew[24] = category2;
						drNew[25] = "";   //Memo
						drNew[26] = false;
						drNew[27] = sPartCategory;
						drNew[28] = objQuote.objData.OptionApplyTax1RateYN;
						drNew[29] = objQuote.objData.OptionApplyTax2RateYN;
						drNew[30] = sPartCategory;
						drNew[31] = objQuote.objData.OptionApplyTax3RateYN;
						drNew[32] = 0;    //DiscountPercent
						drNew[33] = "";   //LPak_SKU_Description
						drNew[34] = "";   //LPak_SKU_Memo
						drNew[35] = UnitPrice;   //MSPRate_Sell
						drNew[36] = UnitPrice;   //ExtMSPMfgWkCtr
						drNew[37] = uom2;   //WebSKU
						drNew[38] = Row;   //MSPRate
						drNew[39] = true;   //QuickFormRecord_YN
						drNew[40] = UnitPrice;   //ProdCust7
						drNew[41] = 1;   //ProdCust8
						drNew[42] = 0;   //ProdCust9
						drNew[43] = 0;   //ProdCust10
						drNew[44] = 0;   //ProdCust11
						drNew[45] = 0;   //ProdCust12
						drNew[46] = 0;   //LPak_Product_ID
						drNew[47] = 0;   //LPak_SKU_Row
						drNew[48] = 0;   //Ext1MSPProdCust7
						drNew[49] = 0;   //Simple_Count
						drNew[50] = 0;   //Open_Percent
						drNew[51] = 0;   //Open_In_Row
						drNew[52] = 0;   //Open_In_COL
						drNew[53] = "";  //OpenThickness
						drNew[54] = "";  //PEraw_MapTo
						drNew[55] = "";  //LPakGroupingMapTo
						drNew[56] = "";  //CadSoftDoorCode
						drNew[57] = "";  //LPakCategorySort
						drNew[58] = "";  //OSEComponentType
						objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(drNew);
					}
				}
				// Each DT-SR-COST SKU from the first pass yields exactly one synthesized row, even
				// when its lookups find nothing.
				foreach (string sTempSku in alSkus_NewRail)
				{
					sSku_New = "";
					dUnitPrice = dUnitPrice1 = 0;
					dUnitPrice2 = 0;
					sPartSku = "";
					sPartSku = sTempSku;
					sPartSku = objMisc.format_string(sPartSku, 1);
					strExpr = "Sku = '" + sPartSku + "'";
					drMatch = objTable.Select(strExpr);
					// The COST row gives the description and the first cost from column 14. If
					// several rows match, the last one wins.
					foreach (DataRow dr in drMatch)
					{
						sPartDescription = dr[4].ToString();
						dUnitPrice1 = Convert.ToDouble(dr[14]);
					}
					// Ten is the length of "DT-SR-COST", so "DT-SR-COST42" leaves "42". The
					// matching row is then looked up as "DT-SR-BR42-1FT".
					sSku_New = sPartSku.Remove(0, 10);
					strExpr = "Sku = 'DT-SR-BR" + sSku_New + "-1FT'";
					drMatch = objTable.Select(strExpr);
					foreach (DataRow dr in drMatch)
					{
						// The DT-SR-BR row gives the quantity from column 9 and the second cost
						// from column 14. If no row matches, both stay 0.
						dUnitPrice = Convert.ToDouble(dr[9]);
						dUnitPrice2 = Convert.ToDouble(dr[14]);
					}
					// For GLASS SKUs the quantity is taken again from the COST row's own column 9,
					// replacing the one from the DT-SR-BR row.
					if (sPartSku.StartsWith("DT-SR-COST") && sPartSku.EndsWith("GLASS"))
					{
						sPartSku = objMisc.format_string(sPartSku, 1);
						strExpr = "Sku = '" + sPartSku + "'";
						drMatch = objTable.Select(strExpr);
						foreach (DataRow dr in drMatch)
						{
							dUnitPrice = Convert.ToDouble(dr[9]);
						}
					}
					// For example, costs of 5 and 3 give 8 per foot, and a quantity of 20 gives an
					// extended amount of 160 under SKU "DT-SR300C42".
					sPartSku = "DT-SR300C" + sSku_New;
					sSku_Base = sPartSku;

					// The description gets the last picket value found in the first pass appended,
					// or nothing if no Picket row appeared.
					sProduct_Rail_New = sPartDescription + sRailQty;
					dUnitCost = dUnitPrice1 + dUnitPrice2;
					dQty = dUnitCost * dUnitPrice;
					sPartCategory = "Rail System";

					drNew = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
					drNew[0] = sSku_Base;
					drNew[1] = sProduct_Rail_New;
					drNew[2] = dUnitCost;
					drNew[3] = 0;
					drNew[4] = 0;
					drNew[5] = dUnitCost;
					drNew[6] = "Ft";        //Unit_Pricing_on_MSP_Work_Center
					drNew[7] = dUnitPrice;
					drNew[8] = dQty;
					drNew[9] = "Hand Rail";        //Category
					drNew[10] = "Zenvono DesignTools";        //Mfg
					drNew[11] = sCategory;        //Categort_Append
					drNew[12] = 0;
					drNew[13] = 0;
					drNew[14] = 0;
					drNew[15] = 0;
					drNew[16] = "1";        //Image
					drNew[17] = "06-Railings";
					drNew[18] = false;
					drNew[19] = "";        //Specification
					drNew[20] = sSku_Base;	//Mfg_Cat_Name;
					drNew[21] = sPartDescription;        //Mfg_ID
					drNew[22] = "";        //WareHouse
					drNew[23] = false;        //Skip_Desc_on_Print
					drNew[24] = "";        //6
					drNew[25] = "";        //Memo
					drNew[26] = false;        //ResetParts
					drNew[27] = sPartCategory;        //Category_Line
					drNew[28] = objQuote.objData.OptionApplyTax1RateYN; ;        // Tax1
					drNew[29] = objQuote.objData.OptionApplyTax2RateYN; ;        // Tax2
					drNew[30] = sPartCategory;        // Addl_Line_Det
					drNew[31] = objQuote.objData.OptionApplyTax3RateYN; ; // 3
					drNew[32] = 0; //DiscountPercent
					drNew[33] = ""; //LPakSkuDescription
					drNew[34] = ""; //LPakSkuMemo
					drNew[35] = dUnitCost; //M20
					drNew[36] = dUnitCost; //M21
					drNew[37] = "Ft"; //M22
					drNew[38] = dUnitPrice;        //CostPerUnit
					drNew[39] = true;        //ResetPHASE
					drNew[40] = dUnitCost;        //MSPRate_Sell
					drNew[41] = 1;        //Qty_per_panel
					drNew[42] = 0;        //DistribType
					drNew[43] = 0;        //DistribType2
					drNew[44] = 0;        //DT_STATUS
					drNew[45] = 0;        //DT_CONTROL
					drNew[46] = 0;
					drNew[47] = 0;        //LPakSku_Row
					drNew[48] = 0;
					drNew[49] = 0;
					drNew[50] = 0;        //Open_Percent
					drNew[51] = 0;        //Open_In_Row
					drNew[52] = 0;        //Open_In_COL
					drNew[53] = "";        //OpenThickness
					drNew[54] = "";        //PEraw_MapTo
					drNew[55] = "";        //LPakGroupingMapTo
					drNew[56] = "";
					drNew[57] = "";        //LPakCategorySort
					drNew[58] = "";        //OSEComponentType
					objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(drNew);
				}
			}
			catch (Exception ex)
			{
				// An exception ends both passes. The rows already added stay in tblImportFile.
				objMisc.displayMessage(ex.Message, "C_Import:PSS", true, true);
			}
		}

		/// <summary>
		/// Builds the data, DesignTools, images, schema and quote folder paths from the QG DataPath
		/// registry value, falling back to a fixed public documents folder. The names are appended
		/// directly, so the root must end with a separator: a root of "D:\QG\" gives "D:\QG\Data".
		/// </summary>
		private void SetPaths()
		{
			try
			{
				// These two are cleared first, so after an exception they are empty. The other
				// three folder fields keep whatever they held before.
				subFolderSchema = "";
				subFolderQGquotes = "";
				string rootFolder = clsRegistry.ReadRegistry("QG", "DataPath");
				if (string.IsNullOrEmpty(rootFolder))
				{
					rootFolder = @"C:\Users\Public\Documents\Zenvono\QG\";
				}
				subFolderData = rootFolder + "Data";
				subFolderDesignTools = rootFolder + "Zenvono DesignTools";
				subFolderImages = rootFolder + "Images";
				subFolderSchema = rootFolder + "Schemas";
				subFolderQGquotes = rootFolder + "QGquotes";
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_Import:SP", true, true);
			}
		}

		/// <summary>
		/// Rebuilds tblImportFile in a fixed order. Project header rows come first, then one group
		/// per distinct LPakSkuDescription value found in tbl2020 (taken in MfgCatalogName order),
		/// and a final "zz" group. Within each group, Cabinets rows come before the others. Only
		/// rows matched by one of these filters are put back, so rows with an empty ProductName or
		/// an unlisted LPakSkuDescription are dropped.
		/// </summary>
		private void SortRecords_2020()
		{ //Sort and Transfer from objData to dsQuote (tblImportFile)
			string sLPakSkuDescriptionNEW;
			string sLPakSkuDescriptionOLD = "";
			DataRow[] drMapped;
			DataRow[] drMapped2;
			ArrayList alLPakCategorySort = new ArrayList();
			try
			{
				if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
				{
					return;
				}
				// A copy is needed because the live table is cleared and then refilled from it.
				// ImportRow copies each row's values into the cleared table.
				DataTable dt = objQuote.dsQuote.Tables["tblImportFile"].Copy();
				if (dt.Rows.Count > 0)
				{
					objQuote.dsQuote.Tables["tblImportFile"].Clear();
					strExpr = "ProductName <> '' AND CommentType = 'Project Header'";
					strSort = "CommentRecordYN DESC";
					// Among header rows, comment rows come before non-comment rows.
					drMapped = dt.Select(strExpr, strSort);
					foreach (DataRow drSort in drMapped)
					{
						objQuote.dsQuote.Tables["tblImportFile"].ImportRow(drSort);
					}
					strExpr = "MfgCatalogName <> ''";
					strSort = "MfgCatalogName ASC";
					drMapped = objData.Tables["tbl2020"].Select(strExpr, strSort);
					foreach (DataRow drTemp in drMapped)
					{
						sLPakSkuDescriptionNEW = drTemp[1].ToString();
						// Values already in the list are skipped, so each value is added once even
						// though the list is sorted by MfgCatalogName and not by this column.
						if (!alLPakCategorySort.Contains(sLPakSkuDescriptionNEW))
						{
							alLPakCategorySort.Add(sLPakSkuDescriptionNEW);
							sLPakSkuDescriptionOLD = sLPakSkuDescriptionNEW;
						}
					}
					// "zz" is added after the tbl2020 values, so rows carrying that description
					// are placed last.
					alLPakCategorySort.Add("zz");
					foreach (string sLPakCategorySort in alLPakCategorySort)
					{
						sLPakSkuDescriptionOLD = sLPakCategorySort;
						// Single quotes in the value are doubled to fit the DataTable filter
						// syntax. If Select throws, for example on a sort column the table lacks,
						// the catch leaves only the rows already imported.
						strExpr = "ProductName <> '' AND Category = 'Cabinets' AND CommentType <> 'Project Header' AND LPakSkuDescription = '" + sLPakSkuDescriptionOLD.Replace("'", "''") + "'";
						strSort = "Category ASC, CommentRecordYN DESC, CPHASE ASC, ProductSku ASC";
						drMapped2 = dt.Select(strExpr, strSort);
						foreach (DataRow drSort in drMapped2)
						{
							objQuote.dsQuote.Tables["tblImportFile"].ImportRow(drSort);
						}
						strExpr = "ProductName <> '' AND Category <> 'Cabinets' AND CommentType <> 'Project Header' AND LPakSkuDescription = '" + sLPakSkuDescriptionOLD.Replace("'", "''") + "'";
						strSort = "Category ASC, CommentRecordYN DESC, CPHASE ASC, ProductSku ASC";
						drMapped2 = dt.Select(strExpr, strSort);
						foreach (DataRow drSort in drMapped2)
						{
							objQuote.dsQuote.Tables["tblImportFile"].ImportRow(drSort);
						}
					}
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_Import:SR 2020", true, true);
			}
		}

		/// <summary>
		/// Re-orders tblImportFile using the caller's filter and sort. The contents are replaced
		/// only when at least one row matches, and rows outside the filter are dropped. An empty
		/// table or an empty match leaves the table as it was.
		/// </summary>
		private void SortRecords(string strEXPR, string strSORT)
		{ //Sort and Transfer from objData to dsQuote (tblImportFile)
			DataTable dt = null;
			try
			{
				if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
				{
					return;
				}
				dt = objQuote.dsQuote.Tables["tblImportFile"].Copy();
				DataRow[] drMapped = dt.Select(strEXPR, strSORT);
				if (drMapped.Length > 0)
				{
					objQuote.dsQuote.Tables["tblImportFile"].Clear();
					foreach (DataRow drSort in drMapped)
					{
						objQuote.dsQuote.Tables["tblImportFile"].ImportRow(drSort);
					}
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_Import:SR", true, true);
			}
		}

		/// <summary>
		/// Maps a third-party SKU to the internal SKU in column 0 of tblMSkus. The search column
		/// depends on the calling app name, compared without regard to case.
		/// </summary>
		private string VerifyMappedSku(string strAppSku, string strCallingApp)
		{ //20-20 Kitchen|ENVISIONEER|ZENVONOTAKEOFF|MSP|WEYERHAEUSER
			string strResult = "";
			DataRow[] drMatch;
			try
			{
				if (string.IsNullOrEmpty(strAppSku) || string.IsNullOrEmpty(strCallingApp))
				{
					return strResult;
				}
				strExpr = "";
				strAppSku = objMisc.format_string(strAppSku, 1);
				// An app name not listed here leaves strExpr empty, so no lookup runs and an empty
				// string is returned.
				switch (strCallingApp.ToUpper())
				{
					case "20-20 KITCHEN":
						strExpr = "Twenty20Sku = '" + strAppSku + "'";
						break;
					case "ENVISIONEER":
						strExpr = "CadSoftSku = '" + strAppSku + "'";
						break;
					case "ZENVONOTAKEOFF":
						strExpr = "OseSku = '" + strAppSku + "'";
						break;
					case "MSP":
						strExpr = "MspSku = '" + strAppSku + "'";
						break;
					case "WEYERHAEUSER":
						strExpr = "WeyerhaeuserSku = '" + strAppSku + "'";
						break;
				}
				if (!string.IsNullOrEmpty(strExpr))
				{
					drMatch = objQuote.objData.dsData.Tables["tblMSkus"].Select(strExpr);
					// If more than one mapping matches, the last one wins.
					foreach (DataRow dr in drMatch)
					{
						strResult = dr[0].ToString();
					}
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_Import:VMS", true, true);
			}
			return strResult;
		}

		/// <summary>
		/// Maps a third-party SKU in two steps. First it finds the ID in tblMSkus_SO for that app
		/// and SKU, then it returns column 1 of the tblProducts_SO row with that ID. Any miss
		/// returns an empty string.
		/// </summary>
		private string VerifyMappedSku_SO(string strAppSku, string strCallingApp)
		{
			int i_ID = 0;
			string strResult = "";
			DataRow[] drMatch;
			try
			{
				if (string.IsNullOrEmpty(strAppSku) || string.IsNullOrEmpty(strCallingApp))
				{
					return strResult;
				}
				strAppSku = objMisc.format_string(strAppSku, 1);
				strExpr = "ThirdPartyApp = '" + strCallingApp + "' AND ThirdPartySku = '" + strAppSku + "'";
				drMatch = objData.Tables["tblMSkus_SO"].Select(strExpr);
				foreach (DataRow dr in drMatch)
				{
					// The unboxing cast needs column 0 to hold an Int32. Any other type throws,
					// and the catch shows the message.
					i_ID = (int)dr[0];
				}
				// An ID of 0 is treated the same as no mapping.
				if (i_ID > 0)
				{
					strExpr = "ID = " + i_ID;
					drMatch = objData.Tables["tblProducts_SO"].Select(strExpr);
					foreach (DataRow dr in drMatch)
					{
						strResult = dr[1].ToString();
					}
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_Import:VMS SO", true, true);
			}
			return strResult;
		}

		//Public
		public bool IMPORT_FILE(string callingApplication, string OriginatingApplication, int ID,
			string FileName, string SchemaFileName, bool frmMainRunningMaximizedYN, string strSrcAppPath)
		{
			// Imports FileName with the reader chosen by ID and returns that reader's result. An
			// ID with no case, or one that only shows a message, returns false. Any exception,
			// including one from deleting the file, shows a message and returns false.
			bool result = false;
			bool err_flag = false;
			clsVersion objV;
			try
			{
				// Runs before any reader, so every format starts from the state this call resets.
				ClearCustomerImportMembers();

				objV = new clsVersion();
				string sV = objV.CompilerVersion;
				switch (ID)
				{
					// DTools lookup data is loaded only when either table is empty. If it is still
					// empty after loading, a warning names the configured folder, but the import
					// carries on.
					case 1:
						//Zenvono DesignTools xml format -- Kits will not import if Open versus Arrasys.
						if (objQuote.objData.dsData.Tables["tblLPakSkus"].Rows.Count == 0 ||
							objQuote.objData.dsData.Tables["tblDToolsWoodTypes"].Rows.Count == 0)
						{ //Load ZenvonoProduct Matching Skus and Wood Types
							objQuote.objData.PopulateDToolsData();
							if (objQuote.objData.dsData.Tables["tblLPakSkus"].Rows.Count == 0 ||
								objQuote.objData.dsData.Tables["tblDToolsWoodTypes"].Rows.Count == 0)
							{
								strMsg = "Warning !";
								strMsg += "\nNo DTools Data. Quote may not Import correctly.";
								if (string.IsNullOrEmpty(objOptions.strDToolsSkuFilePath))
								{
									strMsg += "\nDTools \\Material Folder Path is empty";
								}
								else
								{
									strMsg += "\nDTools \\Material Folder Path set to\n" + objOptions.strDToolsSkuFilePath;
								}
								objMisc.displayMessage(strMsg, "Import DTool Quote", true, true);
							}
						}
						// Only names ending in ".xml" or ".XML" are opened. A mixed-case extension
						// such as ".Xml" leaves the result false.
						if (FileName.EndsWith(".xml") || FileName.EndsWith(".XML"))
						{
							result = OpenZenvonoDT_File(FileName, SchemaFileName, frmMainRunningMaximizedYN);
						}
						break;
					case 3:
						//OSE format
						result = OpenZenvonoOSEFile(FileName, SchemaFileName);
						break;
					case 4:
						//peprocost200.ini file reformatted as quote.exp
						result = OpenPE(FileName);
						break;
					case 5:
					case 47:
						//Parameter File
						result = OpenProfitMaster(FileName);
						break;
					case 6:
						//Simple Silk
						result = OpenSilk(FileName);
						break;
					case 7:
						//prices.mdb database file
						result = OpenPrism(FileName);
						break;
					case 9:
						//Unique to reformatted Envisioneer CSV file
						result = OpenEnvisioneer(FileName);
						break;
					// These IDs only show the layout message. Nothing is imported and the result
					// stays false.
					case 8: //DO NOT USE EXCEPT FOR TESTING PURPOSES ONLY
					case 10:
					case 37:
						//txt or csv file
						strMsg = "Requires Eagle|Falcon|Triad Legacy Import Layout from Manufacturer." + "\nOperation Cancelled !";
						objMisc.displayMessage(strMsg, MSG_TITLE, true, true);
						break;
					case 12:
					case 51:
						//quote.iif QuickBooks - IIF file
						result = OpenQuickBooks(FileName);
						break;
					case 13:
					case 14:
					case 20:
					case 21:
					case 22:
					case 30:
					case 34:
					case 38:
					case 50:
					case 58:
						//JennCo|Eagle|Falcon|ECS|Triad2|Two20|CSD|Falcon707|DimensionsUS|Falcon40
						//txt or csv file
						if (ID == 13)
						{
							result = OpenActivant(FileName, "Eagle2");
						}
						if (ID == 14)
						{
							result = OpenActivant(FileName, "Falcon2");
						}
						if (ID == 20)
						{
							result = OpenActivant(FileName, "ECS2");
						}
						if (ID == 21)
						{
							result = OpenActivant(FileName, "Triad2");
						}
						if (ID == 22)
						{
							result = OpenActivant(FileName, "Activant");
						}
						if (ID == 30)
						{
							result = OpenActivant(FileName, "CSD");
						}
						if (ID == 34)
						{
							result = OpenActivant(FileName, "Falcon 707");
						}
						if (ID == 38)
						{
							result = OpenActivant(FileName, "Dimensions US");
						}
						// ID 50 reaches this branch through its case label in this group.
						if (ID == 50)
						{
							result = OpenActivant(FileName, "Falcon 40");
						}
						if (ID == 58)
						{
							result = OpenActivant(FileName, "BMC");
						}
						break;
					case 15:
					case 31:
					case 55:
						//xml file|Spruce Access Files
						result = OpenSpruce(FileName);
						break;
					case 17:
						//20-20 Kitchen
						int i2020 = objOptions.iImportPricingMethod2020;
						// A pricing method of 3 uses the kit-based 20-20 reader. Every other value
						// uses the mapping reader.
						if (i2020 == 3)
						{
							result = Open2020Kitchen_Kits(FileName, SchemaFileName);
						}
						else
						{
							result = Open2020Kitchen(FileName, SchemaFileName); //4=2020 Format Mapping
						}
						break;
					case 18:
					case 48:
					case 60:
						//Paradigm Estimator 8|ECS BuildPro|ABL Designs
						result = OpenECS(FileName);
						break;
					case 19:
						//ProEstimator
						result = OpenProEst(FileName);
						break;
					case 23:
						//OmniGrid
						result = OpenOGC(FileName);
						break;
					case 24:
						//Zenvono Takeoff
						result = OpenLuxTakeoff(FileName, SchemaFileName);
						break;
					case 25:
						//BisTrack Cutlist Format
						//txt or csv file
						result = OpenBisTrack(FileName);
						break;
					case 26:
						//Kolbe
						result = OpenKolbe2019(FileName);
						break;
					case 27:
						//Milgard
						result = OpenMilgard2019(FileName);
						break;
					case 28:
						//Milgard eb24d03, jas17d07
						result = OpenEDI(FileName);
						break;
					case 32:
						//CSD
						result = OpenCSD(FileName);
						break;
					case 33:
						//D3
						result = OpenAdvantage(FileName);
						break;
					case 36:
						//ILevel
						result = OpenILevel(FileName);
						break;
					case 39:
						//PeachTree
						result = OpenPeachTree(FileName);
						break;
					case 44:
						//Lumber Solutions
						result = OpenLumber1(FileName);
						break;
					case 54:
						//Weyerhaeuser
						result = OpenWeyerhaeuser(FileName);
						break;
					case 57:
						//Generic Format
						result = OpenGeneric(FileName);
						break;
					case 62:
						//iSTRUCT
						result = OpenIStruct(FileName);
						break;
					case 64:
						//Woolf
						result = OpenWoolf(FileName);
						break;
					case 65:
						//Windows by Unlimited
						result = OpenWindowsByUnlimited(FileName);
						break;
					case 66:
						//Wausau
						result = OpenWausau(FileName);
						break;
					case 67:
						//Weathershield
						result = OpenWeathershield(FileName);
						break;
				}
				if (err_flag)
				{
					string sV1 = "";
					sV1 = objV.DisplayCompilerVersion;
					strMsg = "Unable to Import a " + OriginatingApplication + " quote";
					strMsg += "\nusing the " + sV1 + " version.";
					strMsg += "\nOperation Cancelled !";
					objMisc.displayMessage(strMsg, "Import Quote", false, false);
					return false;
				}
				// This runs after every ID, including unknown ones and failed reads.
				CompareCustInfo();

				// The calling app name is compared in upper case. The delete happens whatever the
				// import result was.
				if (objQuote.QuoteCallingApp.ToUpper() == "DESIGNTOOLS" ||
					objQuote.QuoteCallingApp.ToUpper() == "LUXPEDITER")
				{ //Delete File created when 'Quote' called this QG
					System.IO.File.Delete(FileName);
				}

			}
			catch (Exception ex)
			{
				// After any exception the method returns false, even if the reader itself
				// succeeded before the failure.
				objMisc.displayMessage(ex.Message, "C_Import:Import", true, true);
				result = false;
			}
			return result;
		}
	}
}
