/*
 * Switches the quote form's order grid and its right-click menu between display modes, and clears
 * the grid's column layout. setControls takes a mode byte and first collapses the grid to one
 * split. It then shows or hides named columns and menu items for that mode; modes 2 and 3 add a
 * second horizontal split so that two column sets sit side by side over the same rows. After the
 * switch, menu items shared by every mode are shown, a version check can hide more columns and
 * menus, and the move menu ends disabled. SetGrid loads a tblGridColumns table into objDS once and
 * strips every display column from the single remaining split.
 */
namespace Zenvono.QG
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.OleDb;
	using System.Data;
	using System.Diagnostics;
	/// <summary>
	/// Quotation Generator main application. Displays and updates quotation information and order lines.
	/// </summary>
	public partial class frmQuote_V2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Applies the layout for iMode: 0 and any value above 3 give the same single-split layout,
		/// 1 a single-split pricing layout, and 2 and 3 a two-split layout. A column or menu item
		/// that a case does not name keeps whatever state an earlier call left. For example, mode 1
		/// never touches List, CF or SFL, so they stay as the previous mode set them.
		/// </summary>
		public void setControls(byte iMode)
		{
			// An exception partway through stops the remaining steps, so the grid and menus stay
			// configured only as far as that step reached.
			try
			{
				// Each case starts from the same point: if an earlier mode 2 or 3 call left two
				// splits, one is removed, so Splits[0] refers to the only split before any column
				// is set.
				switch(iMode)
				{
					// Mode 0 hides the pricing, tax, manufacturer and source columns and shows the
					// quantity, category and note columns. It also enables the mapping, category,
					// phase and usage menus.
					case 0:
						// Without this removal, a second split left by mode 2 or 3 would stay on
						// screen, and the settings below would apply to only one of the two
						// splits.
						if(c1GridOrder.Splits.Count > 1)
							c1GridOrder.RemoveHorizontalSplit(0);
						
						c1GridOrder.Splits[0].RecordSelectors = true;
						// Hidden columns are set before visible ones, but each column gets exactly
						// one state here, so the order does not change the result.
						c1GridOrder.Splits[0].DisplayColumns["AvgCost"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Markup"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Margin"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Retail"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["PL"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Profit"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Tax1"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Tax2"].Visible = false;
                        c1GridOrder.Splits[0].DisplayColumns["Tax3"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Sku"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Description"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Name"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Project"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Discount"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Exported"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["RCost"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["MCost"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["CostCol"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["List"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["CF"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["SFL"].Visible = false;
                        c1GridOrder.Splits[0].DisplayColumns["Wt"].Visible = false;
                        c1GridOrder.Splits[0].DisplayColumns["Style"].Visible = false;

						// The width is set before the column is made visible. In mode 0
						// Description gets 200, against 175 in mode 1 and 250 in mode 2.
						c1GridOrder.Splits[0].DisplayColumns["Description"].Width = 200;
						c1GridOrder.Splits[0].DisplayColumns["Description"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Sku"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Qty"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Total"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["TUnit"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Category"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["CPhase"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Usage"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Note"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["QMultiple"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["xQty"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["PQty"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["PUnit"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Converted"].Visible = true;

						// The bulk-modify and totals group boxes stay hidden in this mode, so no
						// totals show alongside the grid.
						this.grpModifyAll.Visible = false;
						this.grpTotals.Visible = false;
						this.mnuMap.Visible = true;
						this.mnuUnMap.Visible = true;
						this.mnuCategory.Visible = true;
						this.mnuCPhase.Visible = true;
						this.mnuUsage.Visible = true;
						this.mnuMove.Visible = true;
                        this.mnuSep2.Visible = true;
                        this.mnuQtyMultiplier.Visible = true;
						// Every cost, markup, margin, retail, tax and manufacturer menu item is
						// hidden here, which matches the columns hidden above.
						this.mnuCostSurcharge.Visible = false;
                        this.mnuCost.Visible = false;
						this.mnuCostCol.Visible = false;
						this.mnuMarkup.Visible = false;
						this.mnuMargin.Visible = false;
						this.mnuRetail.Visible = false;
						this.mnuApplyRetailDiscount.Visible = false;
						this.mnuPL.Visible = false;
						this.mnuTax.Visible = false;
						this.mnuApplyTax1.Visible = false;
						this.mnuApplyTax2.Visible = false;
                        this.mnuApplyTax3.Visible = false;
						this.mnuRemoveTax1.Visible = false;
						this.mnuRemoveTax2.Visible = false;
                        this.mnuRemoveTax3.Visible = false;
						this.mnuMfg.Visible = false;
						this.mnuSep3.Visible = false;
                        break;

					// Mode 1 keeps one split and shows the cost, markup, margin, retail, discount,
					// tax and quantity columns. It hides the category, phase, note, usage and
					// manufacturer columns.
					case 1:
						if(c1GridOrder.Splits.Count > 1)
							c1GridOrder.RemoveHorizontalSplit(0);
						c1GridOrder.Splits[0].RecordSelectors = true;
						c1GridOrder.Splits[0].DisplayColumns["Category"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["CPhase"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Note"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Sku"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Description"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Name"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Exported"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Usage"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Project"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Converted"].Visible = false;
                        c1GridOrder.Splits[0].DisplayColumns["Wt"].Visible = false;
                        c1GridOrder.Splits[0].DisplayColumns["Style"].Visible = false;
						// Description is narrowed to 175 and Profit is set to 60, which leaves
						// room for the many price columns shown in this mode.
						c1GridOrder.Splits[0].DisplayColumns["Description"].Width = 175;
						c1GridOrder.Splits[0].DisplayColumns["Description"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Profit"].Width = 60;
						c1GridOrder.Splits[0].DisplayColumns["Profit"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Sku"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Qty"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["TUnit"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["AvgCost"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Markup"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Margin"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Retail"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["PL"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Total"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Discount"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["QMultiple"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["xQty"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["RCost"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["MCost"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["CostCol"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["PQty"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["PUnit"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Tax1"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Tax2"].Visible = true;
                        c1GridOrder.Splits[0].DisplayColumns["Tax3"].Visible = true;
						// The bulk-modify group is shown in this mode, so edits can be applied
						// across lines.
						this.grpModifyAll.Visible = true;
						this.mnuPL.Visible = true;
						this.mnuTax.Visible = true;
						this.mnuApplyTax1.Visible = true;
                        this.mnuApplyTax2.Visible = true;
                        this.mnuApplyTax3.Visible = true;
						this.mnuRemoveTax1.Visible = true;
						this.mnuRemoveTax2.Visible = true;
                        this.mnuRemoveTax3.Visible = true;
                        this.mnuSep2.Visible = true;
                        this.mnuRetail.Visible = true;
						this.mnuApplyRetailDiscount.Visible = true;
						this.mnuQtyMultiplier.Visible = true;
						// When the data object's HideSensitivePricesYN flag is set, the totals
						// group and the cost, cost-column, surcharge, markup and margin menu items
						// stay hidden. Otherwise they are shown. Mode 2 uses the same rule. Only
						// these controls depend on the flag, so the AvgCost, Markup and Margin
						// grid columns set above stay visible either way.
						if(this.objData.HideSensitivePricesYN)
						{
                            this.grpTotals.Visible = false;
                            this.mnuCostSurcharge.Visible = false;
                            this.mnuCost.Visible = false;
							this.mnuCostCol.Visible = false;
							this.mnuMarkup.Visible = false;
							this.mnuMargin.Visible = false;
						}
						else
						{
                            this.grpTotals.Visible = true;
                            this.mnuCostSurcharge.Visible = true;
                            this.mnuCost.Visible = true;
							this.mnuCostCol.Visible = true;
							this.mnuMarkup.Visible = true;
							this.mnuMargin.Visible = true;
						}
                        // The category, phase, usage, move and mapping menus are hidden in this
                        // pricing mode. The grid columns they act on were hidden above.
                        this.mnuCategory.Visible = false;
                        this.mnuCPhase.Visible = false;
                        this.mnuUsage.Visible = false;
                        this.mnuMove.Visible = false;
                        this.mnuSep3.Visible = false;
						this.mnuMap.Visible = false;
						this.mnuUnMap.Visible = false;
						this.mnuMfg.Visible = false;
						break;

					// Mode 2 shows two splits. The first is configured here with the
					// identification columns (Sku, Description at width 250, List, CF, SFL,
					// Style). The second is configured after the insert with the pricing columns.
					case 2:
						if(c1GridOrder.Splits.Count > 1)
							c1GridOrder.RemoveHorizontalSplit(0);
						// Split 0 gets no RecordSelectors setting before the insert; the selectors
						// are set on both splits just after it.
						c1GridOrder.Splits[0].DisplayColumns["Sku"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["List"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["CF"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["SFL"].Visible = true;
                        c1GridOrder.Splits[0].DisplayColumns["Style"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Description"].Width = 250;
						c1GridOrder.Splits[0].DisplayColumns["Description"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Qty"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["TUnit"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Category"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["CPhase"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Note"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Total"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["AvgCost"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Markup"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Margin"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Retail"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["PL"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Profit"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Tax1"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Tax2"].Visible = false;
                        c1GridOrder.Splits[0].DisplayColumns["Tax3"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Exported"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Usage"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Project"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Discount"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["QMultiple"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["xQty"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["RCost"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["MCost"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["CostCol"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["PQty"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["PUnit"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Converted"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Sku"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Description"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Name"].Visible = false;
                        c1GridOrder.Splits[0].DisplayColumns["Wt"].Visible = false;

						// The insert adds a second split at index 0, so from here on the grid has
						// two splits and both index 0 and index 1 are valid.
						c1GridOrder.InsertHorizontalSplit(0);
						// Record selectors appear only on split 0, so the row-selector column is
						// drawn once across the two side-by-side splits.
						c1GridOrder.Splits[0].RecordSelectors = true;
						c1GridOrder.Splits[1].RecordSelectors = false;
						// Copying FirstRow makes both splits start at the same top row, so a
						// line's identification cells and pricing cells line up across the splits.
						c1GridOrder.Splits[0].FirstRow = c1GridOrder.Splits[1].FirstRow;
						// These two sizes set how the grid divides its area between the splits in
						// this mode. Mode 3 uses 14 and 16 instead.
						c1GridOrder.Splits[0].SplitSize = 22;
						c1GridOrder.Splits[1].SplitSize = 13;
						// Split 1 shows only the price and profit columns, plus PQty and PUnit.
						// Every other column is hidden in it, so no column appears in both splits.
						c1GridOrder.Splits[1].DisplayColumns["AvgCost"].Visible = true;
						c1GridOrder.Splits[1].DisplayColumns["Markup"].Visible = true;
						c1GridOrder.Splits[1].DisplayColumns["Margin"].Visible = true;
						c1GridOrder.Splits[1].DisplayColumns["Retail"].Visible = true;
						c1GridOrder.Splits[1].DisplayColumns["Profit"].Visible = true;
						c1GridOrder.Splits[1].DisplayColumns["Total"].Visible = true;
						c1GridOrder.Splits[1].DisplayColumns["PQty"].Visible = true;
						c1GridOrder.Splits[1].DisplayColumns["PUnit"].Visible = true;
						c1GridOrder.Splits[1].DisplayColumns["Sku"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Description"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Qty"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["TUnit"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["xQty"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["RCost"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["MCost"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["CostCol"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Category"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["CPhase"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Note"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Mfg Sku"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Mfg Description"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Mfg Name"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Exported"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Usage"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Project"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Discount"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["QMultiple"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["PL"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Converted"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Tax1"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Tax2"].Visible = false;
                        c1GridOrder.Splits[1].DisplayColumns["Tax3"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["List"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["CF"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["SFL"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Wt"].Visible = false;
                        c1GridOrder.Splits[1].DisplayColumns["Style"].Visible = false;
						// The bulk-modify group is shown as in mode 1. The totals group and the
						// cost menus then follow the same HideSensitivePricesYN rule as mode 1.
						this.grpModifyAll.Visible = true;
						if(this.objData.HideSensitivePricesYN)
						{
							this.grpTotals.Visible = false;
							this.mnuCostSurcharge.Visible = false;
                            this.mnuCost.Visible = false;
							this.mnuCostCol.Visible = false;
							this.mnuMarkup.Visible = false;
							this.mnuMargin.Visible = false;
						}
						else
						{
							this.grpTotals.Visible = true;
                            this.mnuCostSurcharge.Visible = true;
                            this.mnuCost.Visible = true;
							this.mnuCostCol.Visible = true;
							this.mnuMarkup.Visible = true;
							this.mnuMargin.Visible = true;
						}
						this.mnuPL.Visible = true;
						this.mnuTax.Visible = true;
						this.mnuApplyTax1.Visible = true;
						this.mnuApplyTax2.Visible = true;
                        this.mnuApplyTax3.Visible = true;
						this.mnuRemoveTax1.Visible = true;
						this.mnuRemoveTax2.Visible = true;
                        this.mnuRemoveTax3.Visible = true;
						// Unlike mode 1, this mode shows the second menu separator and hides the
						// quantity-multiplier menu. The manufacturer menu stays hidden here as
						// well.
						this.mnuMfg.Visible = false;
                        this.mnuSep2.Visible = true;
                        this.mnuSep3.Visible = true;
						this.mnuRetail.Visible = true;
						this.mnuApplyRetailDiscount.Visible = true;
						this.mnuCategory.Visible = false;
						this.mnuCPhase.Visible = false;
						this.mnuUsage.Visible = false;
						this.mnuMove.Visible = false;
						this.mnuMap.Visible = false;
						this.mnuUnMap.Visible = false;
						this.mnuQtyMultiplier.Visible = false;
						break;

					// Mode 3 shows two splits: split 0 with Sku, Description, Exported, Project
					// and Wt, and split 1 with the manufacturer columns and Note. All pricing and
					// quantity columns are hidden in both.
					case 3:
						if(c1GridOrder.Splits.Count > 1)
							c1GridOrder.RemoveHorizontalSplit(0);
						c1GridOrder.Splits[0].RecordSelectors = true;
						c1GridOrder.Splits[0].DisplayColumns["Sku"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Description"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Exported"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Project"].Visible = true;
                        c1GridOrder.Splits[0].DisplayColumns["Wt"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["AvgCost"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Markup"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Margin"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Retail"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["PL"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Profit"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Tax1"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Tax2"].Visible = false;
                        c1GridOrder.Splits[0].DisplayColumns["Tax3"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Sku"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Description"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Name"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Qty"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["TUnit"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Total"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Category"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["CPhase"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Note"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Usage"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Discount"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["QMultiple"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["xQty"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["RCost"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["MCost"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["CostCol"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["PQty"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["PUnit"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Converted"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["List"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["CF"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["SFL"].Visible = false;
                        c1GridOrder.Splits[0].DisplayColumns["Style"].Visible = false;
						
						// As in mode 2, the grid has two splits after this insert. The settings
						// below act on split 1 only, apart from the record selectors and the row
						// sync.
						c1GridOrder.InsertHorizontalSplit(0);
						c1GridOrder.Splits[0].RecordSelectors = true;
						c1GridOrder.Splits[1].RecordSelectors = false;
						// Matching FirstRow keeps the two splits scrolled to the same row. Without
						// it, each line's manufacturer data could sit beside a different line's
						// Sku.
						c1GridOrder.Splits[0].FirstRow = c1GridOrder.Splits[1].FirstRow;
						c1GridOrder.Splits[0].SplitSize = 14;
						c1GridOrder.Splits[1].SplitSize = 16;
						// Note is shown only in split 1 in this mode, next to the manufacturer
						// columns, because split 0 hid it above.
						c1GridOrder.Splits[1].DisplayColumns["Mfg Sku"].Visible = true;
						c1GridOrder.Splits[1].DisplayColumns["Mfg Description"].Visible = true;
						c1GridOrder.Splits[1].DisplayColumns["Mfg Name"].Visible = true;
						c1GridOrder.Splits[1].DisplayColumns["Note"].Visible = true;
						c1GridOrder.Splits[1].DisplayColumns["Sku"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Description"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["AvgCost"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Markup"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Margin"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Retail"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["PL"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Profit"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Tax1"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Tax2"].Visible = false;
                        c1GridOrder.Splits[1].DisplayColumns["Tax3"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Qty"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["TUnit"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Total"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Category"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["CPhase"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Exported"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Usage"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Project"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Discount"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["QMultiple"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["xQty"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["RCost"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["MCost"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["CostCol"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["PL"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["PQty"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["PUnit"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["Converted"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["List"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["CF"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["SFL"].Visible = false;
                        c1GridOrder.Splits[1].DisplayColumns["Wt"].Visible = false;
                        c1GridOrder.Splits[1].DisplayColumns["Style"].Visible = false;
						// Both group boxes and all pricing, tax, mapping and category menus are
						// hidden in this mode. Only the manufacturer menu is shown, along with the
						// shared items set after the switch.
						this.grpModifyAll.Visible = false;
						this.grpTotals.Visible = false;
                        this.mnuCostSurcharge.Visible = false;
                        this.mnuCost.Visible = false;
						this.mnuCostCol.Visible = false;
						this.mnuMarkup.Visible = false;
						this.mnuMargin.Visible = false;
						this.mnuRetail.Visible = false;
						this.mnuApplyRetailDiscount.Visible = false;
						this.mnuPL.Visible = false;
						this.mnuTax.Visible = false;
						this.mnuApplyTax1.Visible = false;
						this.mnuApplyTax2.Visible = false;
                        this.mnuApplyTax3.Visible = false;
						this.mnuRemoveTax1.Visible = false;
						this.mnuRemoveTax2.Visible = false;
						this.mnuRemoveTax3.Visible = false;
						this.mnuMap.Visible = false;
						this.mnuUnMap.Visible = false;
						this.mnuCategory.Visible = false;
						this.mnuCPhase.Visible = false;
						this.mnuUsage.Visible = false;
						this.mnuMove.Visible = false;
                        this.mnuSep2.Visible = false;
                        this.mnuSep3.Visible = false;
						this.mnuMfg.Visible = true;
						this.mnuQtyMultiplier.Visible = false;
						break;

					// Any mode value other than 1, 2 or 3 lands here. This repeats mode 0 setting
					// for setting, so an unexpected value still produces the single-split quantity
					// layout.
					default:
						if(c1GridOrder.Splits.Count > 1)
							c1GridOrder.RemoveHorizontalSplit(0);
						c1GridOrder.Splits[0].RecordSelectors = true;
						c1GridOrder.Splits[0].DisplayColumns["AvgCost"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Markup"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Margin"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Retail"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["PL"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Profit"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Tax1"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Tax2"].Visible = false;
                        c1GridOrder.Splits[0].DisplayColumns["Tax3"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Sku"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Description"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Mfg Name"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Project"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Discount"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["Exported"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["RCost"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["MCost"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["CostCol"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["List"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["CF"].Visible = false;
						c1GridOrder.Splits[0].DisplayColumns["SFL"].Visible = false;
                        c1GridOrder.Splits[0].DisplayColumns["Wt"].Visible = false;
                        c1GridOrder.Splits[0].DisplayColumns["Style"].Visible = false;

						c1GridOrder.Splits[0].DisplayColumns["Description"].Width = 200;
						c1GridOrder.Splits[0].DisplayColumns["Description"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Sku"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Qty"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Total"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["TUnit"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Category"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["CPhase"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Usage"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Note"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["QMultiple"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["xQty"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["PQty"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["PUnit"].Visible = true;
						c1GridOrder.Splits[0].DisplayColumns["Converted"].Visible = true;
						
						this.grpModifyAll.Visible = false;
						this.grpTotals.Visible = false;
						this.mnuMap.Visible = true;
						this.mnuUnMap.Visible = true;
						this.mnuCategory.Visible = true;
						this.mnuCPhase.Visible = true;
						this.mnuUsage.Visible = true;
						this.mnuMove.Visible = true;
						this.mnuSep2.Visible = true;
						this.mnuQtyMultiplier.Visible = true;
                        this.mnuCostSurcharge.Visible = false;
                        this.mnuCost.Visible = false;
						this.mnuCostCol.Visible = false;
						this.mnuMarkup.Visible = false;
						this.mnuMargin.Visible = false;
						this.mnuRetail.Visible = false;
						this.mnuApplyRetailDiscount.Visible = false;
						this.mnuPL.Visible = false;
						this.mnuTax.Visible = false;
						this.mnuApplyTax1.Visible = false;
						this.mnuApplyTax2.Visible = false;
                        this.mnuApplyTax3.Visible = false;
						this.mnuRemoveTax1.Visible = false;
						this.mnuRemoveTax2.Visible = false;
                        this.mnuRemoveTax3.Visible = false;
						this.mnuMfg.Visible = false;
						this.mnuSep3.Visible = false;
						break;
				}
				// These menu items are shown after every mode, so no case needs to set them. A
				// later call cannot leave them hidden, because no case hides them.
				this.mnuAddStockItem.Visible = true;
				this.mnuAddComment.Visible = true;
				this.mnuDelete.Visible = true;
				this.mnuSep1.Visible = true;
				this.mnuDisable.Visible = true;
				this.mnuEnable.Visible = true;
				this.mnuLock.Visible = true;
				this.mnuUnlock.Visible = true;
				this.mnuSubstitute.Visible = true;
				this.mnuSep4.Visible = true;
				// Group-sort and verify are enabled rather than made visible; their Visible state
				// is not changed by this method.
				this.mnuGroupSort.Enabled = true;
				this.mnuVerify.Enabled = true;

				// The version object's CompilerVersion string picks a build in which the RCost,
				// MCost and CostCol columns and their menus are hidden, whatever the mode.
				string strVal = "";
				clsVersion objVer = new clsVersion();
				strVal = objVer.CompilerVersion;
				// The comparison uses ToUpper, so it matches the two codes in any letter case. The
				// check runs after the switch, so it overrides any mode that showed these columns.
				if(strVal.ToUpper() == "DTC" || strVal.ToUpper() == "DTF")
				{
					c1GridOrder.Splits[0].DisplayColumns["RCost"].Visible = false;
					c1GridOrder.Splits[0].DisplayColumns["MCost"].Visible = false;
					c1GridOrder.Splits[0].DisplayColumns["CostCol"].Visible = false;
					// The second split exists only after modes 2 and 3. This check keeps the index
					// 1 access from running when the grid has a single split.
					if(c1GridOrder.Splits.Count > 1)
					{
						c1GridOrder.Splits[1].DisplayColumns["RCost"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["MCost"].Visible = false;
						c1GridOrder.Splits[1].DisplayColumns["CostCol"].Visible = false;
					}
					// mnuCostMarket and mnuCostReplacement are set only here. In other builds they
					// keep whatever state they already had.
					this.mnuCostCol.Visible = false;
					this.mnuCostMarket.Visible = false;
					this.mnuCostReplacement.Visible = false;
				}

				// This runs last for every mode. The move menu therefore ends hidden and disabled,
				// even though modes 0 and default set it visible above.
				this.mnuMove.Enabled = false;
				this.mnuMove.Visible = false;
			}
			catch(Exception ex)
			{
				// Errors are reported through objMisc with the tag F_Quote:SC; the two true flags
				// are passed on as the form's other callers use them. The method then returns
				// normally, so callers do not see the exception.
				objMisc.displayMessage(ex.Message, "F_Quote:SC", true, true);
			}
		}

		/// <summary>
		/// Makes sure the column-definition table is in objDS, then leaves the grid with one split
		/// and no display columns. The grid is then ready to be filled again. The shown code does
		/// not read iMode.
		/// </summary>
		public void SetGrid(byte iMode)
		{
			// iStep records which stage was reached, so an error message can name it. It is 2
			// while the table is built and loaded, and 3 during the split and column removal.
			int iStep = 1;

			try
			{
				DataTable tblGridColumns;
				// This local objData hides the form's field of the same name for the rest of the
				// method, so PopulateTable below runs on a new clsDB_SQL instance.
				clsDB_SQL objData = new clsDB_SQL();

				// checked arithmetic makes an overflow throw instead of wrapping. With the few
				// steps here, the counter stays small.
				iStep = checked(iStep+1);
				// DataTableCollection returns null for a name it does not hold. The table is
				// therefore built and loaded only on the first call for this objDS, and later
				// calls reuse the loaded rows.
				if(objDS.Tables["tblGridColumns"] == null)
				{
					// The schema is declared before the table is added and filled, so the loaded
					// columns get these types: ModeID, SortID and ColumnWidth as Int32, LockYN and
					// HideDataYN as bool.
					tblGridColumns = new DataTable("tblGridColumns");
					tblGridColumns.Columns.Add(new DataColumn("ModeID", typeof(Int32)));
					tblGridColumns.Columns.Add(new DataColumn("SortID", typeof(Int32)));
					tblGridColumns.Columns.Add(new DataColumn("ColumnName", typeof(string)));
					tblGridColumns.Columns.Add(new DataColumn("DisplayName", typeof(string)));
					tblGridColumns.Columns.Add(new DataColumn("ColumnWidth", typeof(Int32)));
					tblGridColumns.Columns.Add(new DataColumn("LockYN", typeof(bool)));
					tblGridColumns.Columns.Add(new DataColumn("HideDataYN", typeof(bool)));
					objDS.Tables.Add(tblGridColumns);

					// The query reads every stored column definition, ordered by ModeID ascending.
					// strSQL is a form field, so this overwrites any earlier query text held
					// there.
					strSQL = "SELECT * FROM tblGridColumns";
					strSQL += " ORDER BY ModeID ASC";
					// A false result from PopulateTable shows "Error on Process 2" and the method
					// goes on. The empty table then stays in objDS and is not reloaded on later
					// calls.
					if(!objData.PopulateTable(strSQL, "tblGridColumns", objDS))
						objMisc.displayMessage("Error on Process " + iStep.ToString(), "F_Quote:SG", true, true);
				}

				iStep = checked(iStep+1);
				// Merging back to one split first means the column removal below clears the only
				// split. Record selectors are turned back on, since split 0 may have had them off.
				if(c1GridOrder.Splits.Count > 1)
				{
					c1GridOrder.RemoveHorizontalSplit(0);
					c1GridOrder.Splits[0].RecordSelectors = true;
				}

				// Column moving is allowed only while the columns are removed, and is switched off
				// again afterward. Users therefore cannot drag columns once the method returns,
				// whatever the earlier setting was.
				c1GridOrder.AllowColMove = true;

				// The loop always removes index 0 until the count reaches 0, so it works for any
				// number of columns and does nothing when none are left.
				while(c1GridOrder.Splits[0].DisplayColumns.Count > 0)
					c1GridOrder.Splits[0].DisplayColumns.RemoveAt(0);

				c1GridOrder.AllowColMove = false;
			}
			catch(Exception ex)
			{
				// Post-increment means the message shows the stage that failed before the counter
				// moves on. A failure during the column removal reads "Error on Process #3".
				strMsg = ex.Message;
				strMsg += "\nError on Process #" + iStep++;
				objMisc.displayMessage(strMsg, "F_Quote:SG", true, true);
			}
		}
	}
}
