using System;

namespace Zenvono.QG 
{
	/// <summary>
	/// tblOrder column positions under the names the report code uses (a report's record table
	/// is a copy of tblOrder). The positions are those of clsQuote.enuOrderTable.
	/// </summary>
	public enum QGColumn 
	{
		ProjName = (int)clsQuote.enuOrderTable.iProjectName,
		ProductSKU = (int)clsQuote.enuOrderTable.iProductName,
		CalcUnitPrice = (int)clsQuote.enuOrderTable.iRetailPrice,
		ExtPrice = (int)clsQuote.enuOrderTable.iTotalPrice,
		Status = (int)clsQuote.enuOrderTable.iStatus,
		CPhase = (int)clsQuote.enuOrderTable.iCPhase,
		CommentRecordYN = (int)clsQuote.enuOrderTable.iCommentRecordYN,
		RecordID = (int)clsQuote.enuOrderTable.iRecordID,
		MfgID = (int)clsQuote.enuOrderTable.iMfgID,
		Usage = (int)clsQuote.enuOrderTable.iUsage,
		UniqueID = (int)clsQuote.enuOrderTable.iUniqueID,
		CommentType = (int)clsQuote.enuOrderTable.iCommentType,
		ProjectCommentHeader = (int)clsQuote.enuOrderTable.iCommentTypeValue,
		ParentUID = (int)clsQuote.enuOrderTable.iCommentAssociatedRecordID,
		GrpMaxForCalcYN = (int)clsQuote.enuOrderTable.iPQty
	}

	/// <summary>
	/// tblOrder column positions under the names the exporters use for tblExportRecords (a copy
	/// of tblOrder). The positions are those of clsQuote.enuOrderTable.
	/// </summary>
	public enum ExportTable 
	{
		Model = (int)clsQuote.enuOrderTable.iProductSku,
		Description = (int)clsQuote.enuOrderTable.iProductName,
		Uom = (int)clsQuote.enuOrderTable.iUnit,
		ItemCategory = (int)clsQuote.enuOrderTable.iStatus,
		Net1Price = (int)clsQuote.enuOrderTable.iPriceLevelB,
		Net2Price = (int)clsQuote.enuOrderTable.iPriceLevelC,
		Net3Price = (int)clsQuote.enuOrderTable.iPriceLevelD,
		Net4Price = (int)clsQuote.enuOrderTable.iPriceLevelE,
		HeaderYN = (int)clsQuote.enuOrderTable.iCommentRecordYN,
		ItemMessage = (int)clsQuote.enuOrderTable.iProductNote,
		DisabledYN = (int)clsQuote.enuOrderTable.iDisabledYN,
		Size = (int)clsQuote.enuOrderTable.iProductColour,
		ProductCategory = (int)clsQuote.enuOrderTable.iMaterialCategory,
		VendorName = (int)clsQuote.enuOrderTable.iSupplierID,
		CommentType = (int)clsQuote.enuOrderTable.iCommentType,
		EffQty = (int)clsQuote.enuOrderTable.ixQty,
		NetPrice = (int)clsQuote.enuOrderTable.iRetailPrice,
		TotalPPESellprice = (int)clsQuote.enuOrderTable.iRetailPrice,
		RegularPrice = (int)clsQuote.enuOrderTable.iListPrice,
		Weight_PPuom = (int)clsQuote.enuOrderTable.iWeight
	}

	/// <summary>
	/// tblOrder column positions used by clsExport's checks on the quote lines.
	/// </summary>
	public enum fldOrder 
	{
		DisabledYN = (int)clsQuote.enuOrderTable.iDisabledYN,
		SupplierName = (int)clsQuote.enuOrderTable.iSupplierID
	}
}
