// *** clsQuote ***
using System;
using System.Data;

namespace Zenvono.QG {
	public partial class clsQuote {
		/// <summary>
		/// Column positions of tblOrder, in the order createDsTables builds them and the quote
		/// file writer (SaveFileXML) reads them by index. QGColumn, ExportTable and fldOrder name
		/// the same positions for the report and export code.
		/// </summary>
		public enum enuOrderTable {
			/// <summary>
			/// Each value is the zero-based index of the column that createDsTables adds at the
			/// same place. ProjectName is the first column added, and Option3 at 82 is the last of
			/// 83. Adding, removing or reordering a column there without renumbering here shifts
			/// every later position. Code that reads row[(int)enuOrderTable.iQty] would then read
			/// the wrong cell.
			/// </summary>
			iProjectName = 0,
			iProductSku = 1,
			iProductName = 2,
			iCostPrice = 3,
			iMargin = 4,
			iMarkup = 5,
			iRetailPrice = 6,
			iUnit = 7,
			iQty = 8,
			iTotalPrice = 9,
			iStatus = 10,
			iFontColour = 11,
			iCategoryOrderID = 12,
			iJob = 13,
			iJobCategory = 14,
			iPriceLevelB = 15,
			iPriceLevelC = 16,
			iPriceLevelD = 17,
			iPriceLevelE = 18,
			iPriceLevelF = 19,
			/// <summary>
			/// iPL (20) indexes the String PL column, while iPriceLevelB to iPriceLevelF (15–19)
			/// index Double columns. The alias iPriceLevel further down also resolves to this
			/// string column, not to a price.
			/// </summary>
			iPL = 20,
			iCPhase = 21,
			/// <summary>
			/// Comment lines and product lines share this table. This Boolean at 22 and the
			/// CommentType, CommentTypeValue and CommentAssociatedRecordID columns at 52–54 hold
			/// the comment-specific values.
			/// </summary>
			iCommentRecordYN = 22,
			iRecordID = 23,
			iProductNote = 24,
			iDisabledYN = 25,
			iLockedYN = 26,
			iRetailUnit = 27,
			iApplicationRate = 28,
			iProductColour = 29,
			iMfgID = 30,
			iMfgSku = 31,
			iMaterialCategory = 32,
			iSupplierID = 33,
			iLabourYN = 34,
			iStockedYN = 35,
			iSpecialOrderYN = 36,
			iDiscontinuedYN = 37,
			iProductID = 38,
			iLPakSku = 39,
			iLPakSkuDescription = 40,
			iusingLPakSkuYN = 41,
			iApplyTax1RateYN = 42,
			iApplyTax2RateYN = 43,
			iMfgDescription = 44,
			iLF_YN = 45,
			iRecordExportedYN = 46,
			iExportDate = 47,
			iUsage = 48,
			/// <summary>
			/// iApplyTax3RateYN is 49, not next to the tax flags at 42 and 43. Positions follow the
			/// order in which columns are added, and this column is added after Usage.
			/// </summary>
			iApplyTax3RateYN = 49,
			iRetailDiscount = 50,
			iUniqueID = 51,
			iCommentType = 52,
			iCommentTypeValue = 53,
			iCommentAssociatedRecordID = 54,
			/// <summary>
			/// QtyMultiplier at 55 is Int32, while xQty at 56 and Qty at 8 are Double. Code that
			/// moves values between them must convert types.
			/// </summary>
			iQtyMultiplier = 55,
			ixQty = 56,
			iReplacementCost = 57,
			iMarketCost = 58,
			iCostField = 59,
			iPUnit = 60,
			iPQty = 61,
			iUnitConvertedYN = 62,
			iListPrice = 63,
			iCostFactor = 64,
			iSellFactorLevel = 65,
			iWeight = 66,
			/// <summary>
			/// Each size (Depth, Height, Width, ToekickDepth, ToekickHeight) takes two adjacent
			/// positions: the plain value, then its _x16 partner. For example, Height is at 69 and
			/// Height_x16 at 70, and both columns are Int32 in tblOrder.
			/// </summary>
			iDepth = 67,
			iDepth_x16 = 68,
			iHeight = 69,
			iHeight_x16 = 70,
			iWidth = 71,
			iWidth_x16 = 72,
			iToekickDepth = 73,
			iToekickDepth_x16 = 74,
			iToekickHeight = 75,
			iToekickHeight_x16 = 76,
			/// <summary>
			/// Positions 77–82 are the String style, finish and option columns. tblImportFile also
			/// carries these, but at different positions.
			/// </summary>
			iDoorStyle = 77,
			iDrawerStyle = 78,
			iFinish = 79,
			iOption1 = 80,
			iOption2 = 81,
			iOption3 = 82,

			// Names the quote grid code uses for the same columns
			iSku = iProductSku,
			/// <summary>
			/// The aliases from here on add no columns. Each takes the number of the member it
			/// names, so iSku, iPSku and iProductSku are all 1. Because several names share a
			/// value, Enum.ToString on such a value may return any of them. A switch also cannot
			/// have case labels for two names with the same value.
			/// </summary>
			iPSku = iProductSku,
			iItemDesc = iProductName,
			iUnitCost = iCostPrice,
			iMkup = iMarkup,
			iPPrice = iRetailPrice,
			iUM = iUnit,
			iTotal = iTotalPrice,
			iPriceLevel = iPL,
			/// <summary>
			/// iLabourUnits and iApplicationRate both address 28, the Double ApplicationRate
			/// column.
			/// </summary>
			iLabourUnits = iApplicationRate,
			iManFlag = iLockedYN,
			/// <summary>
			/// iOSE_YN and iStockedYN both address 35, the Boolean StockedYN column.
			/// </summary>
			iOSE_YN = iStockedYN,
			iUM_Sell = iRetailUnit,
			iMfgItemDesc = iMfgDescription,
			iQty_Multiplier = iQtyMultiplier,
			iQty_PQ_Revised = ixQty,
			iQuoteUM = iPUnit,
			iQty_PQ = iPQty,
			iRemoveQtyPqFlag = iUnitConvertedYN,
			/// <summary>
			/// iContPct and iCostLC both resolve to 64. A write through either changes the single
			/// CostFactor cell the other one reads.
			/// </summary>
			iContPct = iCostFactor,
			iCostLC = iCostFactor,
			iQty_SellFactorLevel_Mult = iSellFactorLevel,
			/// <summary>
			/// iLbs and iWeight both address 66, the Double Weight column.
			/// </summary>
			iLbs = iWeight,
			/// <summary>
			/// iSqFt resolves to 63, the ListPrice column. tblOrder has no separate square-foot
			/// column, so a value stored through iSqFt becomes the row's ListPrice.
			/// </summary>
			iSqFt = iListPrice
		}

		/// <summary>
		/// Builds the quote's in-memory tables: tblOrder (the quote lines) and the tables that
		/// clearDsTables empties and the quote file stores beside it. A table already present is
		/// kept, so a second call changes nothing. Column order matters: rows are read and written
		/// by position throughout clsQuote, the exports and the reports.
		/// </summary>
		private void createDsTables() {
			// Any exception from here on is shown through classMisc.displayMessage with the tag
			// C_Quote:CT and is not rethrown, so the caller carries on. Tables added before the
			// failure stay in dsQuote, and the rest are missing.
			try {
				// One variable is reused for every table. Each block assigns a new DataTable
				// before adding columns, so no columns carry over from one table to the next.
				DataTable tbl;

				// tblOrder: one row per quote line (products and comments)
				if (dsQuote.Tables["tblOrder"] == null)
				{
					tbl = new DataTable("tblOrder");
					// Columns are added in exactly the enuOrderTable order. For example, the ninth
					// Add (Qty) becomes index 8, matching iQty = 8.
					tbl.Columns.Add(new DataColumn("ProjectName", typeof(String)));
					tbl.Columns.Add(new DataColumn("ProductSku", typeof(String)));
					tbl.Columns.Add(new DataColumn("ProductName", typeof(String)));
					// Typed columns convert on assignment, so setting CostPrice to text that is
					// not a number throws.
					tbl.Columns.Add(new DataColumn("CostPrice", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Margin", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Markup", typeof(Double)));
					tbl.Columns.Add(new DataColumn("RetailPrice", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Unit", typeof(String)));
					tbl.Columns.Add(new DataColumn("Qty", typeof(Double)));
					tbl.Columns.Add(new DataColumn("TotalPrice", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Status", typeof(String)));
					tbl.Columns.Add(new DataColumn("FontColour", typeof(String)));
					tbl.Columns.Add(new DataColumn("CategoryOrderID", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Job", typeof(String)));
					tbl.Columns.Add(new DataColumn("JobCategory", typeof(String)));
					tbl.Columns.Add(new DataColumn("PriceLevelB", typeof(Double)));
					tbl.Columns.Add(new DataColumn("PriceLevelC", typeof(Double)));
					tbl.Columns.Add(new DataColumn("PriceLevelD", typeof(Double)));
					tbl.Columns.Add(new DataColumn("PriceLevelE", typeof(Double)));
					tbl.Columns.Add(new DataColumn("PriceLevelF", typeof(Double)));
					tbl.Columns.Add(new DataColumn("PL", typeof(String)));
					tbl.Columns.Add(new DataColumn("CPhase", typeof(String)));
					// New rows hold DBNull in every column, this Boolean included, until a value
					// is set. A direct (bool) cast of an unset flag throws InvalidCastException.
					tbl.Columns.Add(new DataColumn("CommentRecordYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("RecordID", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("ProductNote", typeof(String)));
					tbl.Columns.Add(new DataColumn("DisabledYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("LockedYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("RetailUnit", typeof(String)));
					tbl.Columns.Add(new DataColumn("ApplicationRate", typeof(Double)));
					tbl.Columns.Add(new DataColumn("ProductColour", typeof(String)));
					tbl.Columns.Add(new DataColumn("MfgID", typeof(String)));
					tbl.Columns.Add(new DataColumn("MfgSku", typeof(String)));
					tbl.Columns.Add(new DataColumn("MaterialCategory", typeof(String)));
					tbl.Columns.Add(new DataColumn("SupplierID", typeof(String)));
					tbl.Columns.Add(new DataColumn("LabourYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("StockedYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("SpecialOrderYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("DiscontinuedYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("ProductID", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("LPakSku", typeof(String)));
					tbl.Columns.Add(new DataColumn("LPakSkuDescription", typeof(String)));
					tbl.Columns.Add(new DataColumn("usingLPakSkuYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("ApplyTax1RateYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("ApplyTax2RateYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("MfgDescription", typeof(String)));
					tbl.Columns.Add(new DataColumn("LF_YN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("RecordExportedYN", typeof(Boolean)));
					// ExportDate is a String column, so dates are stored and compared as text, not
					// as DateTime.
					tbl.Columns.Add(new DataColumn("ExportDate", typeof(String)));
					tbl.Columns.Add(new DataColumn("Usage", typeof(String)));
					tbl.Columns.Add(new DataColumn("ApplyTax3RateYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("RetailDiscount", typeof(Double)));
					tbl.Columns.Add(new DataColumn("UniqueID", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("CommentType", typeof(String)));
					tbl.Columns.Add(new DataColumn("CommentTypeValue", typeof(String)));
					tbl.Columns.Add(new DataColumn("CommentAssociatedRecordID", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("QtyMultiplier", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("xQty", typeof(Double)));
					tbl.Columns.Add(new DataColumn("ReplacementCost", typeof(Double)));
					tbl.Columns.Add(new DataColumn("MarketCost", typeof(Double)));
					tbl.Columns.Add(new DataColumn("CostField", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("PUnit", typeof(String)));
					tbl.Columns.Add(new DataColumn("PQty", typeof(Double)));
					tbl.Columns.Add(new DataColumn("UnitConvertedYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("ListPrice", typeof(Double)));
					tbl.Columns.Add(new DataColumn("CostFactor", typeof(Double)));
					tbl.Columns.Add(new DataColumn("SellFactorLevel", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Weight", typeof(Double)));
					// Sizes here are Int32, whereas tblQuoteKits and tblDT_Metskins hold Height or
					// Width as Double.
					tbl.Columns.Add(new DataColumn("Depth", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Depth_x16", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Height", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Height_x16", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Width", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Width_x16", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("ToekickDepth", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("ToekickDepth_x16", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("ToekickHeight", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("ToekickHeight_x16", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("DoorStyle", typeof(String)));
					tbl.Columns.Add(new DataColumn("DrawerStyle", typeof(String)));
					tbl.Columns.Add(new DataColumn("Finish", typeof(String)));
					tbl.Columns.Add(new DataColumn("Option1", typeof(String)));
					tbl.Columns.Add(new DataColumn("Option2", typeof(String)));
					tbl.Columns.Add(new DataColumn("Option3", typeof(String)));
					// The table is added only after all its columns are built. A failure partway
					// leaves tblOrder out of dsQuote entirely, so the null check builds it again
					// on the next call.
					dsQuote.Tables.Add(tbl);
				}

				// tblImports: the 3rd-party files imported into the quote
				if (dsQuote.Tables["tblImports"] == null)
				{
					// No table built here gets a primary key or unique constraint, so duplicate
					// IDs or names are accepted.
					tbl = new DataTable("tblImports");
					tbl.Columns.Add(new DataColumn("Name", typeof(String)));
					tbl.Columns.Add(new DataColumn("QuoteFile", typeof(String)));
					tbl.Columns.Add(new DataColumn("SchemaType", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("SchemaFile", typeof(String)));
					tbl.Columns.Add(new DataColumn("ID", typeof(Int32)));
					dsQuote.Tables.Add(tbl);
				}

				// tblOriginalOrderIDs: the UniqueID each line was first given, and its RecordID
				if (dsQuote.Tables["tblOriginalOrderIDs"] == null)
				{
					// No DataRelation ties these pairs to tblOrder. Keeping them consistent with
					// the order lines is up to the code that writes them.
					tbl = new DataTable("tblOriginalOrderIDs");
					tbl.Columns.Add(new DataColumn("UniqueID", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("RecordID", typeof(Int32)));
					dsQuote.Tables.Add(tbl);
				}

				// tblQuoteLog: the quote's own log (frmViewLog)
				if (dsQuote.Tables["tblQuoteLog"] == null)
				{
					// EntryDate and EntryTime are separate String columns, so they sort as text
					// unless parsed.
					tbl = new DataTable("tblQuoteLog");
					tbl.Columns.Add(new DataColumn("EntryDate", typeof(String)));
					tbl.Columns.Add(new DataColumn("EntryTime", typeof(String)));
					tbl.Columns.Add(new DataColumn("ErrorYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("Transaction", typeof(String)));
					tbl.Columns.Add(new DataColumn("Details", typeof(String)));
					dsQuote.Tables.Add(tbl);
				}

				// tblQuoteKits: kits used by imported lines (kit SKU, parent, type, phases, use count, size)
				if (dsQuote.Tables["tblQuoteKits"] == null)
				{
					// Qty is Int32 here, unlike tblOrder's Double Qty, and Height and Width are
					// Double, unlike tblOrder's Int32 sizes. Values moved between the two tables
					// need conversion.
					tbl = new DataTable("tblQuoteKits");
					tbl.Columns.Add(new DataColumn("KitSku", typeof(String)));
					tbl.Columns.Add(new DataColumn("KitSku_Parent", typeof(String)));
					tbl.Columns.Add(new DataColumn("KitType", typeof(String)));
					tbl.Columns.Add(new DataColumn("CPhase", typeof(String)));
					tbl.Columns.Add(new DataColumn("Qty", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Finish", typeof(String)));
					tbl.Columns.Add(new DataColumn("Height", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Width", typeof(Double)));
					tbl.Columns.Add(new DataColumn("DrawerStyle", typeof(String)));
					tbl.Columns.Add(new DataColumn("DoorStyle", typeof(String)));
					dsQuote.Tables.Add(tbl);
				}

				// tblLPakDetails: DTools wood/metal/notes detail lines (frmLPakDetails)
				if (dsQuote.Tables["tblLPakDetails"] == null)
				{
					// RecordID is a String here but Int32 in tblOrder, so matching detail lines to
					// order lines needs a conversion on one side.
					tbl = new DataTable("tblLPakDetails");
					tbl.Columns.Add(new DataColumn("ProjectName", typeof(String)));
					tbl.Columns.Add(new DataColumn("RecordID", typeof(String)));
					tbl.Columns.Add(new DataColumn("RecordType", typeof(String)));
					tbl.Columns.Add(new DataColumn("Area", typeof(String)));
					tbl.Columns.Add(new DataColumn("Description", typeof(String)));
					// A length is split into two Int32 columns, LengthFt and LengthIn. For
					// example, 8 ft 6 in is stored as 8 and 6.
					tbl.Columns.Add(new DataColumn("LengthFt", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("LengthIn", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Cost", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Unit", typeof(String)));
					tbl.Columns.Add(new DataColumn("Qty", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Total", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Module", typeof(String)));
					tbl.Columns.Add(new DataColumn("Mfg", typeof(String)));
					tbl.Columns.Add(new DataColumn("ItemCount", typeof(Double)));
					dsQuote.Tables.Add(tbl);
				}

				// tblDToolsSummary: name/value lines of the DTools summary file (reports)
				if (dsQuote.Tables["tblDToolsSummary"] == null)
				{
					// Value is a String on every line, numbers included, so any figure read from
					// here must be parsed.
					tbl = new DataTable("tblDToolsSummary");
					tbl.Columns.Add(new DataColumn("Name", typeof(String)));
					tbl.Columns.Add(new DataColumn("Value", typeof(String)));
					tbl.Columns.Add(new DataColumn("HeadingYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("DisplayYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("SortID", typeof(Int32)));
					dsQuote.Tables.Add(tbl);
				}

				// tblOptimizerLengths: one row per cut length while optimizing (clsOptimizerLengths.iFields)
				if (dsQuote.Tables["tblOptimizerLengths"] == null)
				{
					// Columns must stay in the clsOptimizerLengths.iFields order at the end of
					// this file: UniqueID 0, Length 1, OptimizedYN 2.
					tbl = new DataTable("tblOptimizerLengths");
					tbl.Columns.Add(new DataColumn("UniqueID", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Length", typeof(Double)));
					tbl.Columns.Add(new DataColumn("OptimizedYN", typeof(Boolean)));
					dsQuote.Tables.Add(tbl);
				}

				// tblImportFile: the lines an importer reads from a 3rd-party file, by position as
				// UpdateOrder copies them into tblOrder (kit quantity in KitQty)
				if (dsQuote.Tables["tblImportFile"] == null)
				{
					// Positions here differ from tblOrder. This table has no ProjectName or
					// PriceLevelB and adds Category, MaterialGroup, ProductQty and KitQty. So
					// ProductSku is 0 here but 1 in tblOrder, and enuOrderTable indexes must not
					// be used on these rows.
					tbl = new DataTable("tblImportFile");
					tbl.Columns.Add(new DataColumn("ProductSku", typeof(String)));
					tbl.Columns.Add(new DataColumn("ProductName", typeof(String)));
					tbl.Columns.Add(new DataColumn("CostPrice", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Margin", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Markup", typeof(Double)));
					tbl.Columns.Add(new DataColumn("RetailPrice", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Unit", typeof(String)));
					tbl.Columns.Add(new DataColumn("Qty", typeof(Double)));
					tbl.Columns.Add(new DataColumn("TotalPrice", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Category", typeof(String)));
					tbl.Columns.Add(new DataColumn("Job", typeof(String)));
					tbl.Columns.Add(new DataColumn("JobCategory", typeof(String)));
					tbl.Columns.Add(new DataColumn("PriceLevelC", typeof(Double)));
					tbl.Columns.Add(new DataColumn("PriceLevelD", typeof(Double)));
					tbl.Columns.Add(new DataColumn("PriceLevelE", typeof(Double)));
					tbl.Columns.Add(new DataColumn("PriceLevelF", typeof(Double)));
					tbl.Columns.Add(new DataColumn("PL", typeof(String)));
					tbl.Columns.Add(new DataColumn("CPhase", typeof(String)));
					tbl.Columns.Add(new DataColumn("CommentRecordYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("ProductNote", typeof(String)));
					tbl.Columns.Add(new DataColumn("LPakSku", typeof(String)));
					tbl.Columns.Add(new DataColumn("LPakSkuDescription", typeof(String)));
					tbl.Columns.Add(new DataColumn("MfgSku", typeof(String)));
					tbl.Columns.Add(new DataColumn("usingLPakSkuYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("MfgID", typeof(String)));
					tbl.Columns.Add(new DataColumn("MfgDescription", typeof(String)));
					tbl.Columns.Add(new DataColumn("LF_YN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("MaterialGroup", typeof(String)));
					tbl.Columns.Add(new DataColumn("ApplyTax1RateYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("ApplyTax2RateYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("Usage", typeof(String)));
					tbl.Columns.Add(new DataColumn("ApplyTax3RateYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("ProductQty", typeof(Double)));
					tbl.Columns.Add(new DataColumn("CommentType", typeof(String)));
					tbl.Columns.Add(new DataColumn("CommentTypeValue", typeof(String)));
					tbl.Columns.Add(new DataColumn("ReplacementCost", typeof(Double)));
					tbl.Columns.Add(new DataColumn("MarketCost", typeof(Double)));
					tbl.Columns.Add(new DataColumn("PUnit", typeof(String)));
					tbl.Columns.Add(new DataColumn("PQty", typeof(Double)));
					tbl.Columns.Add(new DataColumn("UnitConvertedYN", typeof(Boolean)));
					tbl.Columns.Add(new DataColumn("ListPrice", typeof(Double)));
					tbl.Columns.Add(new DataColumn("CostFactor", typeof(Double)));
					// KitQty is Int32 and, like ProductQty at 392, has no tblOrder column of the
					// same name.
					tbl.Columns.Add(new DataColumn("KitQty", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Depth", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Depth_x16", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Height", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Height_x16", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Width", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Width_x16", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("ToekickDepth", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("ToekickDepth_x16", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("ToekickHeight", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("ToekickHeight_x16", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("DoorStyle", typeof(String)));
					tbl.Columns.Add(new DataColumn("DrawerStyle", typeof(String)));
					tbl.Columns.Add(new DataColumn("Finish", typeof(String)));
					tbl.Columns.Add(new DataColumn("Option1", typeof(String)));
					tbl.Columns.Add(new DataColumn("Option2", typeof(String)));
					tbl.Columns.Add(new DataColumn("Option3", typeof(String)));
					dsQuote.Tables.Add(tbl);
				}

				// tblImportExtraProducts: the products added to every import from the source app
				if (dsQuote.Tables["tblImportExtraProducts"] == null)
				{
					tbl = new DataTable("tblImportExtraProducts");
					// Each row is just a SKU and a Double quantity with no key, so the same SKU
					// can appear on more than one row.
					tbl.Columns.Add(new DataColumn("Sku", typeof(String)));
					tbl.Columns.Add(new DataColumn("Qty", typeof(Double)));
					dsQuote.Tables.Add(tbl);
				}

				// tblDT_Metskins: the metal materials of a DTools import (their comment lines)
				if (dsQuote.Tables["tblDT_Metskins"] == null)
				{
					// Lengths are held four ways: LFLength, Length and ConvertedLFLength as
					// Double, and LengthText as String. Costs are held as MetricCost and
					// FutureCost beside SheetRate, all left DBNull on new rows until set.
					tbl = new DataTable("tblDT_Metskins");
					tbl.Columns.Add(new DataColumn("Sku", typeof(String)));
					tbl.Columns.Add(new DataColumn("Description", typeof(String)));
					tbl.Columns.Add(new DataColumn("Type", typeof(String)));
					tbl.Columns.Add(new DataColumn("Web", typeof(String)));
					tbl.Columns.Add(new DataColumn("MaterialGroup", typeof(String)));
					tbl.Columns.Add(new DataColumn("Width", typeof(Double)));
					tbl.Columns.Add(new DataColumn("LFLength", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Length", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Qty", typeof(Double)));
					tbl.Columns.Add(new DataColumn("ConvertedLFLength", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Guid", typeof(String)));
					tbl.Columns.Add(new DataColumn("MetricCost", typeof(Double)));
					tbl.Columns.Add(new DataColumn("SheetRate", typeof(Double)));
					tbl.Columns.Add(new DataColumn("FutureCost", typeof(Double)));
					tbl.Columns.Add(new DataColumn("LengthText", typeof(String)));
					tbl.Columns.Add(new DataColumn("QtyOrdered", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Location", typeof(String)));
					tbl.Columns.Add(new DataColumn("MaterialUsage", typeof(String)));
					tbl.Columns.Add(new DataColumn("Usage", typeof(String)));
					tbl.Columns.Add(new DataColumn("MaterialType", typeof(String)));
					tbl.Columns.Add(new DataColumn("SurchargeSku", typeof(String)));
					tbl.Columns.Add(new DataColumn("DesignName", typeof(String)));
					dsQuote.Tables.Add(tbl);
				}

				// tblDT_LF: linear feet per wood type, size and CPhase of a DTools import
				if (dsQuote.Tables["tblDT_LF"] == null)
				{
					// WoodTypeID is Int32, while Thickness, Width and LinearFeet are Double.
					tbl = new DataTable("tblDT_LF");
					tbl.Columns.Add(new DataColumn("Sku", typeof(String)));
					tbl.Columns.Add(new DataColumn("Description", typeof(String)));
					tbl.Columns.Add(new DataColumn("WoodTypeID", typeof(Int32)));
					tbl.Columns.Add(new DataColumn("Thickness", typeof(Double)));
					tbl.Columns.Add(new DataColumn("Width", typeof(Double)));
					tbl.Columns.Add(new DataColumn("LinearFeet", typeof(Double)));
					tbl.Columns.Add(new DataColumn("CPhase", typeof(String)));
					tbl.Columns.Add(new DataColumn("Note", typeof(String)));
					dsQuote.Tables.Add(tbl);
				}

				// tables filled from the database when used: their columns come with the first fill
				foreach (string strName in new string[] { "tblProductPrices", "tblKits", "tblKitProducts", "tblKitParts" })
				{
					// This is the same null test as above, so a table already filled keeps its
					// columns and rows on a repeat call.
					if (dsQuote.Tables[strName] == null)
						dsQuote.Tables.Add(new DataTable(strName));
				}
			}
			catch (Exception ex) {
				// Only ex.Message is passed on, so the exception type and stack trace are dropped
				// here.
				classMisc.displayMessage(ex.Message, "C_Quote:CT", true, true);
			}
		}
	}

	/// <summary>
	/// Column positions of the quote's tblOptimizerLengths table.
	/// </summary>
	public class clsOptimizerLengths {
		/// <summary>
		/// Each value is the column index that createDsTables gives in tblOptimizerLengths. The
		/// member spelled iUniquID addresses the UniqueID column at 0.
		/// </summary>
		public enum iFields {
			iUniquID = 0,
			iLength = 1,
			iOptimizedYN = 2
		}
	}
}
