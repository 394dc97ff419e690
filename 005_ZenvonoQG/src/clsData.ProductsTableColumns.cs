using System;

namespace Zenvono.QG
{
	public partial class clsData
	{	
		/// <summary>
		/// Column positions of the in-memory tblProducts table (see createDsTables) under the
		/// names the quote grid code uses. Its only user, frmQuote_V2.MapSameQuoteRecords, is
		/// never called; iDiscount, iSellFactorLevel, iLabourUnit and iCont_PCT have no column of
		/// their own in this layout and point at double columns so the casts there hold.
		/// </summary>
		public enum enuTableProducts
		{
			iGroup = 1,				// Description
			iUM = 2,				// Unit
			iUnitCost = 4,			// Cost
			iPPrice = 5,			// Retail1
			iDiscount = 6,			// Retail2
			iSellFactorLevel = 7,	// Retail3
			iLabourUnit = 16,		// ReplacementCost
			iCont_PCT = 17,			// MarketCost
			iUM_Sell = 19,			// QG_PUnit
			iSqFt = 20,				// CuFt
			iLbs = 21				// Weight
		}
	}
}
