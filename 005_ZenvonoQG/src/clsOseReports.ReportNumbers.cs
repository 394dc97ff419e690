/*
 * Fixes the numeric IDs of twenty-two reports: 1–10 are priced product and material reports, 11–18
 * are 1–8 again without pricing, 19 is a summary and 20–22 are special-order reports.
 */
using System;

namespace Zenvono.QG
{
	internal partial class clsOseReports
	{
		/// <summary>
		/// Report numbers GenerateReport takes (iReportID), one per MVP/MSP report name.
		/// </summary>
		public enum ReportGeneration
		{
			ProductInteriorDoorSets = 1,
			ProductWeatherstripSets = 2,
			ProductTrimConsolidated = 3,
			ProductTrimByLocation = 4,
			Stairs = 5,
			Lumber = 6,
			Hardware = 7,
			MiscellaneousItems = 8,
			ProductIndividualInteriorDoors = 9,
			ProductIndividualExteriorDoors = 10,
			/// <summary>
			/// Each _NoPricing value is its priced counterpart plus 10. For example, Stairs 5
			/// becomes Stairs_NoPricing 15. Values 9 and 10 have no unpriced twin.
			/// </summary>
			ProductInteriorDoorSets_NoPricing = 11,
			ProductWeatherstripSets_NoPricing = 12,
			ProductTrimConsolidated_NoPricing = 13,
			ProductTrimByLocation_NoPricing = 14,
			Stairs_NoPricing = 15,
			Lumber_NoPricing = 16,
			Hardware_NoPricing = 17,
			MiscellaneousItems_NoPricing = 18,
			Summary = 19,
			ProductInteriorSpecialOrderDoorUnits = 20,
			ProductWeatherstripSpecialOrderDoorUnits = 21,
			SpecialOrderNonDoorItems = 22
		}
	}
}
