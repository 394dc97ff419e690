/*
 * Validates and applies one cell edit in the quote order grid before the grid commits it, and
 * writes accepted values into the matching row of the quote's tblOrder table. The handler reads
 * the row's key fields by column position and refuses every edit on disabled or locked rows. It
 * then branches on the edited column's caption: Sku and Description edits can remap the row to a
 * stock product, cost and pricing edits go through UpdateRecordPricing, and simple fields are
 * copied straight into tblOrder. A rejected edit clears e.Cancel and writes e.OldValue back into
 * the cell instead of cancelling the event. Edits that reach the end of the switch recalculate
 * totals, rebind the grid and clear edit mode, and every exit, including errors, runs
 * DISPLAY_GROUP_SORT_INFO.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Timers;
using System.Linq;

namespace Zenvono.QG
{
	public partial class frmQuote_V2 : System.Windows.Forms.Form
	{
		//==========================================================
		private void c1GridOrder_BeforeColUpdate(object sender, 
            C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
		{
            int iQtyMultiplier = 0;
            // iAlterCostID is the code passed to UpdateRecordPricing to say which value changed.
            // For the cost columns it matches the tblOrder column indices read below into
            // dCostValue, dRCost and dMCost (3, 57, 58).
            int iAlterCostID = -1;

            double dValue = 0;
            double dRetail = 0;

            string strSku = "";
			string strUnit = "";
            string strOldValue = "";
            string strNewValue = "";
            string strDescription = "";
            string strProject = "";
            string strWorkUC = "";
            string strCPhase = "";

            // Collects the UniqueID keys of the rows a cost edit applies to. Only the cost
            // columns' case fills it.
            System.Collections.ArrayList arCostChgRecords = new System.Collections.ArrayList();

			try
			{
                // The grid's row index is used directly as the tblOrder row index below, so the
                // handler stops when the grid shows more rows than the table holds.
                if (((C1.Win.C1TrueDBGrid.BaseGrid.Frame)this.c1GridOrder).RowCount 
                    > objQuote.dsQuote.Tables["tblOrder"].Rows.Count) return;
                // Edits that arrive while GridHasFocusYN is false are ignored entirely, though the
                // finally block still runs.
                if (!GridHasFocusYN) return;

				// An event that arrives already cancelled is turned back into an accepted one,
				// with the cell reset to its old value, so the case code below sees the old value
				// as the new one.
				if (e.Cancel)
				{
					e.Cancel = false;
                    c1GridOrder.Columns[e.ColIndex].Value = e.OldValue;
				}

                // Every field is read by fixed column position from the tblOrder row at the grid's
                // current row index, so all of these reads depend on the table's column order.
                strProject = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][0].ToString();//Project
                strSku = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][1].ToString();//Sku
                strDescription = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][2].ToString();//Descr
                // These direct casts require a boxed double or int in the column. A DBNull or any
                // other type throws InvalidCastException, which the catch block reports.
                double dCostValue = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][3];
                dRetail = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][6];//Retail
                strUnit = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][7].ToString();//Unit
                strWorkUC = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][10].ToString();//Utility Code
                strCPhase = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][21].ToString();//CPhase
                // These flags are stored as text and parsed. Text other than True or False makes
                // Convert.ToBoolean throw FormatException, which the catch block handles.
                bool bCommentRecordYN = 
                    System.Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][22].ToString());
                bool bProductDisabledYN = 
                    System.Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][25].ToString());
                bool bProductLockedYN = 
                    System.Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][26].ToString());
                string strUsage = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][48].ToString();
                // UniqueID (column 51) is the row key passed to UpdateRecordPricing and
                // RECALCULATE_PQTY_PRICES.
                int iUniqueID = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][51];
                double dXQty = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][56];
                double dRCost = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][57];
                double dMCost = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][58];
                int iPriceRef = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][59];//PriceRef

                double dCost = 0;

                // dCost is the row's active cost, chosen by PriceRef: 1 uses column 3, 2 uses
                // RCost, 3 uses MCost. Any other PriceRef leaves dCost at 0, which makes Markup
                // and Margin edits reset those columns to 0 further down.
                switch (iPriceRef)
                {
                    case 1:
                        dCost = dCostValue;
                        break;
                    case 2:
                        dCost = dRCost;
                        break;
                    case 3:
                        dCost = dMCost;
                        break;
                }

                // Disabled or locked rows reject every column edit. The handler returns at once
                // and skips both the column switch and the refresh steps after it.
                if (bProductDisabledYN || bProductLockedYN)
                {
                    // strMsg is a form-level field shared by every message in this handler,
                    // including the one built in the catch block.
                    strMsg = "";
                    if (bProductDisabledYN)
                    {
                        strMsg = "Record has been DISABLED !" +
                            "\nENABLE record to modify." +
                            "\nOperation Cancelled !";
                    }

                    // When a row is both disabled and locked, this later assignment wins and only
                    // the LOCKED message is shown.
                    if (bProductLockedYN)
                    {
                        strMsg = "Record has been LOCKED !" +
                            "\nENABLE record to modify." +
                            "\nOperation Cancelled !";
                    }

                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        MessageBox.Show(strMsg, "Modify Cell Value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    return;
                }

				// Cases match the column caption. A caption with no case falls through to the
				// refresh steps without changing tblOrder.
				switch (c1GridOrder.Columns[e.ColIndex].Caption.ToString())
				{
                    //#Sku
                    case "Sku":
                        // Comment rows keep their Sku; the cell is put back and the later
                        // refresh still runs.
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["Sku"].Value = e.OldValue;
                            break;
                        }
						// strOldValue briefly holds the cell's old value and is then replaced by
						// the formatted Sku read from tblOrder before the edit.
						strOldValue = e.OldValue.ToString();
						strNewValue = c1GridOrder.Columns["Sku"].Value.ToString();
                        string strSkuDescription = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][2].ToString();
						
						strOldValue = objMisc.format_string(strSku, 1);
						string strNewSkuValue = objMisc.format_string(strNewValue, 1);

                        // A row with no Sku yet takes the new Sku without any mapping check,
                        // whether or not it is a stock item.
                        if (string.IsNullOrEmpty(strOldValue))
                        {
                            serialize_tblOrder();
                            // The raw new Sku goes into column 1 before UpdateRecordNewSku runs.
                            // That call gets the formatted Sku as a filter, the row index and the
                            // row's XQty.
                            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][1] = strNewValue;
                            objQuote.UpdateRecordNewSku("Sku = '" + strNewSkuValue + "'", 
                                c1GridOrder.Row, dXQty);
                            objQuote.QuoteModifiedYN = true;
                            break;
                        }

                        // Changing an existing Sku to a stock item remaps the row only when
                        // AllowMapping agrees. Otherwise the edit is undone and the handler
                        // returns, skipping totals and rebind.
                        if (objQuote.testForStockItem("Sku = '" + strNewSkuValue + "'"))
                        {
                            if (strOldValue.Length > 0 && AllowMapping(strNewValue, strOldValue, strProject))
                            {
                                // If MapToUserSku returns false, the switch ends without updating
                                // this row here, leaving the new Sku in the cell, and the usual
                                // refresh runs.
                                if (!objData.MapToUserSku(strOldValue, strNewValue, strSkuDescription, strProject, panel1))
                                {
                                    break;
                                }

                                objQuote.UpdateRecordNewSku("Sku = '" + strNewSkuValue + "'", c1GridOrder.Row, dXQty);
                                // Column 41 is set to false after a successful remap.
                                objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][41] = false;
                                strDescription = c1GridOrder.Columns["Description"].Value.ToString();
                                // From here on strWorkUC holds the new product's stock unit
                                // instead of the value read from column 10.
                                strWorkUC = objData.getStockUnit(strNewValue);

                                clsUMconversion objUM = new clsUMconversion(objData.dsData);
                                // Unit conversion happens only when COMPARE_UM returns false for
                                // the two units and CONVERT returns true. Columns 60 to 62 then
                                // receive the stock unit, the recalculated quantity and true, and
                                // the row's prices are recalculated by UniqueID.
                                if (!objUM.COMPARE_UM(strUnit, strWorkUC)
                                    && objUM.CONVERT(true, strProject, strNewValue, strDescription, strUnit, strWorkUC))
                                {
                                    objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][60] = strWorkUC;
                                    objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][61] = objQuote.RECALCULATE_PQTY(strNewValue, strProject, dXQty);
                                    objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][62] = true;
                                    objQuote.RECALCULATE_PQTY_PRICES(iUniqueID);
                                }

                                // MapSameQuoteRecords runs with the old and new Sku only after the
                                // current row has been updated.
                                MapSameQuoteRecords(strOldValue, strNewValue);
                                objQuote.QuoteModifiedYN = true;
                                break;
                            }

                            // Setting e.Cancel to false and writing e.OldValue back is how every
                            // rejection in this handler undoes an edit.
                            e.Cancel = false;
                            c1GridOrder.Columns["Sku"].Value = e.OldValue;
                            GridInEditModeYN = false;
                            return;
                        }

                        // A non-stock Sku is accepted as typed: the raw text goes into column 1
                        // while the formatted text builds the filter.
                        serialize_tblOrder();
                        objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][1] = strNewValue;
                        objQuote.UpdateRecordNewSku("Sku = '" + strNewSkuValue + "'", 
                            c1GridOrder.Row, dXQty);
                        objQuote.QuoteModifiedYN = true;
                        break;

                    //#Description
                    case "Description":
                        string strDescSku = "";
                        string strOldDescription = "";
                        string strNewDescription = "";
                        strDescription = "";
                        // The Description case compares against tblOrder values from before the
                        // edit and formats the typed text for lookups.
                        strDescSku = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][1].ToString();
                        strOldDescription = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][2].ToString();
                        strDescription = c1GridOrder.Columns["Description"].Value.ToString();
                        strNewDescription = objMisc.format_string(strDescription, 1);

                        // An empty old description means the row is being filled in. It is
                        // completed from the typed description, and a Sku is supplied if the row
                        // has none.
                        if (strOldDescription.Length == 0)
                        {
                            serialize_tblOrder();
                            if (string.IsNullOrEmpty(strDescSku))
                            {
                                string strNewSku = "";
                                
                                strExpr = "Description = '" + strNewDescription + "'";
                                // foundRows and strExpr are form-level fields. When several
                                // products match, the last match's column 0 wins. When none match,
                                // a placeholder is built from the row count, so a table of 12 rows
                                // gives NewSku_12.
                                foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
                                foreach (DataRow foundRow in foundRows)
                                    strNewSku = foundRow[0].ToString();

                                if (strNewSku.Length == 0)
                                    strNewSku = "NewSku_" + objQuote.dsQuote.Tables["tblOrder"].Rows.Count;

                                objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][1] = strNewSku;
                            }

                            // In this branch the formatted description is stored, not the raw cell
                            // text.
                            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][2] = strNewDescription;
                            objQuote.QuoteModifiedYN = true;
                            break;
                        }

                        // On comment rows only the description text changes; no remapping is done.
                        if (bCommentRecordYN)
                        {
                            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][2] = c1GridOrder.Columns["Description"].Value;
                            objQuote.QuoteModifiedYN = true;
                            break;
                        }

                        string strUserSku = "";
                        string strNewSkuNumber = "";

						strNewDescription = "";
						strNewDescription = objMisc.format_string(strDescription, 1);

						// On other rows, a description that matches a stock product maps the row's
						// current Sku to that product's Sku, following the same steps as the Sku
						// case.
						if (objQuote.testForStockItem("Description = '" + strNewDescription + "'"))
						{
							strExpr = "Description = '" + strNewDescription + "'";
                            foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
                            foreach (DataRow foundRow in foundRows)
                                strUserSku = foundRow[0].ToString();

                            strNewSkuNumber = objMisc.format_string(strUserSku, 1);
							string strFormattedSku = objMisc.format_string(strSku, 1);

                            // An empty formatted Sku or a refused mapping restores the old
                            // description and returns without the refresh steps.
                            if (strFormattedSku.Length > 0 && AllowMapping(strNewSkuNumber, strFormattedSku, strProject))
							{
                                if (!objData.MapToUserSku(strSku, strUserSku, strOldDescription, strProject, panel1))
                                {
                                    break;
                                }

                                objQuote.UpdateRecordNewSku("Sku = '" + strNewSkuNumber + "'", c1GridOrder.Row, dXQty);
                                objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][41] = false;
                                // strWorkUC is replaced by the stock unit of the matched product
                                // before the unit comparison.
                                strWorkUC = objData.getStockUnit(strUserSku);

                                clsUMconversion objDescUM = new clsUMconversion(objData.dsData);
                                if (!objDescUM.COMPARE_UM(strUnit, strWorkUC)
                                    && objDescUM.CONVERT(true, strProject, strUserSku, strDescription, strUnit, strWorkUC))
                                {
                                    objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][60] = strWorkUC;
                                    objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][61] = objQuote.RECALCULATE_PQTY(strSku, strProject, dXQty);
                                    objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][62] = true;
                                    objQuote.RECALCULATE_PQTY_PRICES(iUniqueID);
                                }

                                //Mapped from StockFile --> MapToUserSku
                                MapSameQuoteRecords(strSku, strUserSku); 

                                objQuote.QuoteModifiedYN = true;
                                break;
							}

							e.Cancel = false;
                            c1GridOrder.Columns["Description"].Value = e.OldValue;
                            GridInEditModeYN = false;
							return;
						}

                        // A description that matches no stock product is stored as the raw cell
                        // value, not the format_string result used for the lookup.
                        objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][2] = c1GridOrder.Columns["Description"].Value;
                        objQuote.QuoteModifiedYN = true;
                        break;

					//#TUnit
					case "TUnit":
						// The unit on comment rows cannot be edited; the cell is put back.
						if (bCommentRecordYN)
						{
							e.Cancel = false;
							c1GridOrder.Columns["TUnit"].Value = e.OldValue;

							break;
						}

						//*** Sku ***
                        strSku = objMisc.format_string(strSku, 1);

						// test if stock record and display message if UOM was changed
						if (objQuote.testForStockItem("Sku = '" + strSku + "'"))
						{
							e.Cancel = false;
							c1GridOrder.Columns["TUnit"].Value = e.OldValue;
							strMsg = "Cannot modify Unit value on a Stock Product";
							strMsg += "\nOperation Cancelled !";
							MessageBox.Show(strMsg, "Modify Cell Value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							// Unlike most rejections this one returns, so the refresh steps after
							// the switch do not run and GridInEditModeYN is left unchanged.
							return;
						}

						// Non-stock rows store the unit exactly as entered, in column 7.
						objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][7] = c1GridOrder.Columns["TUnit"].Value;
						objQuote.QuoteModifiedYN = true;
						break;

					//#AvgCost, #RCost, MCost
					case "AvgCost": case "RCost": case "MCost":

                        // The caption is kept so the shared code below reads and restores
                        // whichever of the three cost columns was edited.
                        string strColCaption = c1GridOrder.Columns[e.ColIndex].Caption.ToString(); 
						if (bCommentRecordYN)
						{
							e.Cancel = false;
                            c1GridOrder.Columns[strColCaption].Value = e.OldValue;
							break;
						}

						//*** Sku ***
                        strSku = objMisc.format_string(strSku, 1);
						// When OptionEditCostColumnYN is true, stock item costs may be edited.
						// When it is false, stock items reject the edit.
						bool bDBSetting = objData.OptionEditCostColumnYN; 
						
						// test stock record and display message if cost was changed
						if (!bDBSetting && objQuote.testForStockItem("Sku = '" + strSku + "'"))
						{
							strMsg = "Cost Price (for Stock items) cannot be modified.";
							strMsg += "\nOperation Cancelled !";
							MessageBox.Show(strMsg, "Modify Cell Value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							e.Cancel = false;
                            c1GridOrder.Columns[strColCaption].Value = e.OldValue;
							break;
						}

                        // Non-numeric text throws here and is reported by the catch block.
                        dValue = System.Convert.ToDouble(c1GridOrder.Columns[strColCaption].Value.ToString());
						if (dValue < 0)
						{
							strMsg = "Negative Cost Price not allowed.";
							strMsg += "\nOperation Cancelled !";
							MessageBox.Show(strMsg, "Modify Cell Value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							e.Cancel = false;
                            c1GridOrder.Columns[strColCaption].Value = e.OldValue;
							break;
						}

						// The new cost is compared with the row's retail from column 6. Answering
						// No restores the old cost, and Yes continues.
						if (dValue > dRetail)
						{
							strMsg = "Warning !\nCost Price is greater than Retail. Continue ?";
							strMsg += "\nClick YES to continue";
							strMsg += "\nClick NO to keep existing Price";
							DialogResult dlgResult = MessageBox.Show(strMsg, "Modify Price", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							if (dlgResult == DialogResult.No)
							{
								e.Cancel = false;
                                c1GridOrder.Columns[strColCaption].Value = e.OldValue;
								break;
							}
						}
						
						switch(strColCaption)
						{
							case "AvgCost":
								iAlterCostID = 3;
								break;
							case "RCost":
								iAlterCostID = 57;
								break;
							case "MCost":
								iAlterCostID = 58;
								break;
						}			

						// iCostMsgID sets the scope: 1 asks the user, 2 applies to this row only,
						// and 3 applies to every row sharing the Sku. With any other value no row
						// is added to the list, so no pricing update is made, yet the quote is
						// still flagged as modified.
						int iOption = objData.iCostMsgID;
						if (iOption == 1)
						{
							strMsg = "Apply New Cost Price to current record";
							strMsg += "\nonly or ALL records with same Sku ?";
							strMsg += "\n\nClick YES to apply to current record only";
							strMsg += "\nClick NO to apply to ALL records";
							strMsg += "\nClick CANCEL to keep existing Price";
							DialogResult dlgRes = MessageBox.Show(strMsg, "Modify Price", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
							if (dlgRes == DialogResult.Cancel)
							{
								// Cancel leaves iOption at 1, so no row is added to the list below
								// and no pricing update runs.
								e.Cancel = false;
                                c1GridOrder.Columns[strColCaption].Value = e.OldValue;
							}

							if (dlgRes == DialogResult.Yes) iOption = 2;
							if (dlgRes == DialogResult.No) iOption = 3;
						}
											
						// The list holds UniqueID values, which UpdateRecordPricing takes as its
						// row key. The current row's key is always added first.
						if (iOption == 2)
							arCostChgRecords.Add(iUniqueID);

						if (iOption == 3)
						{
							arCostChgRecords.Add(iUniqueID);
                            // Takeoff rows whose column 10 value is SLAB are matched by product
                            // name using the description. Other rows are matched by formatted Sku.
                            // The filter runs against the quote's own tblOrder.
                            if (strProject.ToUpper() == "ZENVONOTAKEOFF" 
                                && strWorkUC.ToUpper() == "SLAB")
                            {
                                strSku = objMisc.format_string(strSku, 1);
                                // strDescription still holds column 2 of the current row at this
                                // point, because this case never changes it.
                                strExpr = "ProductName = '" + strDescription + "'"; 
                            }
                            else
                            {
                                strSku = objMisc.format_string(strSku, 1);
                                strExpr = "ProductSku = '" + strSku + "'";
                            }
                            
                            foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);
                            foreach (DataRow foundRow in foundRows)
                            {
                                // iUniqueID is reused as a scratch value here, so after this loop
                                // it no longer holds the current row's key.
                                iUniqueID = 0;
                                iUniqueID = (int)foundRow[51];

                                int dup = -1;
                                // Duplicates are compared by value, so with a current row of 7 and
                                // matches 7 and 12 the list ends as 7, 12.
                                dup = arCostChgRecords.IndexOf(iUniqueID);
                                if (dup == -1)
                                    arCostChgRecords.Add(iUniqueID);
                            }
						}

                        // serialize_tblOrder is called once before the pricing loop, as the other
                        // cases do before changing a row.
                        serialize_tblOrder();
                        foreach (int CostChgRow in arCostChgRecords)
                        {
                            // Each listed row gets the same new value and cost code, along with
                            // the current row's PriceRef.
                            objQuote.UpdateRecordPricing(CostChgRow, iAlterCostID
                                        , iPriceRef, dValue);
                            // When AvgCost is edited on a row whose three costs were all 0 before
                            // the edit, columns 57 and 58 of the current row are set to the same
                            // new value.
                            if (iAlterCostID == 3 
                                && dCostValue == 0 && dRCost == 0 && dMCost == 0)
                            {
                                objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][57]
                                                   = dValue;
                                objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][58]
                                                    = dValue;
                            }
                        }
						objQuote.QuoteModifiedYN = true;
						break;

					//# Markup
					case "Markup":
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["Markup"].Value = e.OldValue;
                            break;
                        }

                        // With no active cost, the markup is forced to 0 in column 5 and no
                        // pricing update runs. The quote is not flagged as modified.
                        if (dCost == 0)
					    {
                            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][5] = 0;
                            break;
                        }

                        serialize_tblOrder();

                        dValue = System.Convert.ToDouble(c1GridOrder.Columns["Markup"].Value.ToString());
                        objQuote.UpdateRecordPricing(iUniqueID, 5
                                , iPriceRef, dValue);
						objQuote.QuoteModifiedYN = true;
						break;

					//# Margin
					case "Margin":
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["Margin"].Value = e.OldValue;
                            break;
                        }

						// This is the same zero-cost rule as Markup, applied to column 4.
						if (dCost == 0)
						{
							objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][4] = 0;
							break;
						}
                        dValue = System.Convert.ToDouble(c1GridOrder.Columns["Margin"].Value.ToString());
                        // Only exactly 100 is rejected. Other values, including those above 100,
                        // pass to UpdateRecordPricing.
                        if (dValue == 100)
                        {
                            strMsg = "+100% Margin not allowed.";
                            strMsg += "\nOperation Cancelled !";
                            MessageBox.Show(strMsg, "Modify Cell Value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            e.Cancel = false;
                            c1GridOrder.Columns["Margin"].Value = e.OldValue;
                            break;
                        }
                        serialize_tblOrder();
                        objQuote.UpdateRecordPricing(iUniqueID, 4
                                , iPriceRef, dValue);
						objQuote.QuoteModifiedYN = true;
						break;

					//# Retail
					case "Retail":
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["Retail"].Value = e.OldValue;
                            break;
                        }

                        serialize_tblOrder();

						// Retail takes any numeric value, with no range check.
						dValue = System.Convert.ToDouble(c1GridOrder.Columns["Retail"].Value.ToString());
                        objQuote.UpdateRecordPricing(iUniqueID, 6, iPriceRef, dValue);
					    objQuote.QuoteModifiedYN = true;
                        break;

					//# Qty
					case "Qty":
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["Qty"].Value = e.OldValue;
                            break;
                        }

						dValue = System.Convert.ToDouble(c1GridOrder.Columns["Qty"].Value.ToString());
						// Only 0 is rejected. Negative quantities pass through to
						// UpdateRecordPricing.
						if (dValue == 0)
						{
							strMsg = "Product records cannot have a 0 Qty.";
							strMsg += "\nOperation Cancelled !";
							MessageBox.Show(strMsg, "Modify Cell Value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							e.Cancel = false;
                            c1GridOrder.Columns["Qty"].Value = e.OldValue;
							break;
						}

                        serialize_tblOrder();
                        objQuote.UpdateRecordPricing(iUniqueID, 8
                                , iPriceRef, dValue);
						objQuote.QuoteModifiedYN = true;
						break;

					//# Note
					case "Note": 
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["Note"].Value = e.OldValue;
                            break;
                        }

                        serialize_tblOrder();
                        objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][24] = c1GridOrder.Columns["Note"].Value;
                        objQuote.QuoteModifiedYN = true;
                        break;

					//#Taxable for each tax zone
					case "Tax1":
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["Tax1"].Value = e.OldValue;
                            break;
                        }

						serialize_tblOrder();
						// The cell value is round-tripped through bool, so column 42 holds True or
						// False text. Tax2 and Tax3 do the same with columns 43 and 49.
						objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][42] = System.Convert.ToString(System.Convert.ToBoolean(c1GridOrder.Columns["Tax1"].Value.ToString()));
						objQuote.QuoteModifiedYN = true;
						break;
					
					case "Tax2":
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["Tax2"].Value = e.OldValue;
                            break;
                        }

						serialize_tblOrder();
						objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][43] = System.Convert.ToString(System.Convert.ToBoolean(c1GridOrder.Columns["Tax2"].Value.ToString()));
						objQuote.QuoteModifiedYN = true;
						break;
					
					case "Tax3":
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["Tax3"].Value = e.OldValue;
                            break;
                        }

						serialize_tblOrder();
						objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][49] = System.Convert.ToString(System.Convert.ToBoolean(c1GridOrder.Columns["Tax3"].Value.ToString()));
						objQuote.QuoteModifiedYN = true;
						break;

                    //# Usage
					case "Usage":
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["Usage"].Value = e.OldValue;
                            break;
                        }

						serialize_tblOrder();
                        // Usage is copied to column 48, the same column read into strUsage before
                        // the edit.
                        objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][48] = c1GridOrder.Columns["Usage"].Value;
						objQuote.QuoteModifiedYN = true;
						break;

                    //# Discount
					case "Discount":
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["Discount"].Value = e.OldValue;
                            break;
                        }

						// bCheckTaxable gates the update. Both checks run, so an edit that fails
						// both shows two messages before the break.
						bool bCheckTaxable = true;
                        dRetail = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][6];//Retail
						if (dRetail <= 0)
						{
							strMsg = "A Discount cannot be applied to a Product " +
								"\nwith a $0.00 (or less) Retail Price." +
								"\nOperation Cancelled !";
							MessageBox.Show(strMsg, "Modify Cell Value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							e.Cancel = false;
                            c1GridOrder.Columns["Discount"].Value = e.OldValue;
							bCheckTaxable = false;
						}
                        
                        dValue = System.Convert.ToDouble(c1GridOrder.Columns["Discount"].Value.ToString());
                        // The range is inclusive: 0 and 100 are accepted, while -1 and 101 are
                        // rejected.
                        if (dValue < 0 || dValue > 100)
						{
							strMsg = "Valid Discount values range from 0 to 100 only.";
							strMsg += "\nOperation Cancelled !";
							MessageBox.Show(strMsg, "Modify Cell Value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							e.Cancel = false;
							c1GridOrder.Columns["Discount"].Value = e.OldValue;
							bCheckTaxable = false;
						}
						
                        if (!bCheckTaxable) break;
                        
                        serialize_tblOrder();
						dValue = System.Convert.ToDouble(c1GridOrder.Columns["Discount"].Value.ToString());
                        iAlterCostID = 50;
                        objQuote.UpdateRecordPricing(iUniqueID, iAlterCostID
                                , iPriceRef, dValue);
						objQuote.QuoteModifiedYN = true;
						break;

					//# Q-Multiple
					case "QMultiple":
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["QMultiple"].Value = e.OldValue;
                            break;
                        }

                        serialize_tblOrder();
                        // Convert.ToInt32 on text rejects decimals such as 2.5 with a
                        // FormatException, which the catch block reports.
                        iQtyMultiplier = System.Convert.ToInt32(c1GridOrder.Columns["QMultiple"].Value.ToString());
                        iAlterCostID = 55;
                        objQuote.UpdateRecordPricing(iUniqueID, iAlterCostID
                                , iPriceRef, iQtyMultiplier);
						objQuote.QuoteModifiedYN = true;
						break;

					//# List
					case "List":
                        // On comment rows the List edit is put back; on other rows it is left in
                        // the cell without being written to tblOrder.
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["List"].Value = e.OldValue;
                        }
						break;

					//# CF
					case "CF":
                        if (bCommentRecordYN)
                        {
                            e.Cancel = false;
                            c1GridOrder.Columns["CF"].Value = e.OldValue;
                            break;
                        }

						dValue = System.Convert.ToDouble(c1GridOrder.Columns["CF"].Value.ToString());
						// Values above 1 show a message and put the old value back in the cell. No
						// lower bound is checked.
						if (dValue > 1)
						{
							strMsg = "Cost Factor values range from 0.000 to 1.0 only.";
							strMsg += "\nOperation Cancelled !";
							MessageBox.Show(strMsg, "Modify Cell Value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							e.Cancel = false;
                            c1GridOrder.Columns["CF"].Value = e.OldValue;
						}

                        serialize_tblOrder();
                        iAlterCostID = 64;
                        objQuote.UpdateRecordPricing(iUniqueID, iAlterCostID
                                , iPriceRef, iQtyMultiplier);
						objQuote.QuoteModifiedYN = true;
						break;
				}

				// The refresh runs after every case that breaks, including those that only
				// restored the cell. The early returns above skip it.
				displayTotals();
				rebindGrid();
				// GridInEditModeYN is cleared here and on the two mapping rejections that return.
				// The other returns leave it unchanged.
				GridInEditModeYN = false;

                // Rows in the POSTFRAME-METAL CPhase also update their linked LPak detail
                // records.
                if (strCPhase.ToUpper() == "POSTFRAME-METAL")   
                { objQuote.UpdateLPakDetailRecords(); }

                // Takeoff quotes rebuild their price statement for the row's usage and
                // CPhase.
                if (strProject.ToUpper() == "ZENVONOTAKEOFF")
                { OSE_UpdatePriceStatement(strUsage, strCPhase); }


            }

			catch (Exception exc)
			{
				// TargetSite names the method that threw. An exception from a method named
				// ParseDouble, as a failed double conversion of cell text can be, gets an extra
				// numeric-only hint.
				if (exc.TargetSite.Name.ToUpper() == "PARSEDOUBLE")
				{
					strMsg = exc.Message + "\n";
					strMsg += "Only Numeric characters are allowed in this Cell.";
					strMsg += "\nOperation Cancelled !";
				}
				else strMsg = exc.Message;
                // Every caught error is shown through objMisc.displayMessage with a fixed context
                // tag. The finally block then still runs DISPLAY_GROUP_SORT_INFO.
                objMisc.displayMessage(strMsg, "F_Quote:c1G BCU", true, true);
			}
            finally { objQuote.DISPLAY_GROUP_SORT_INFO(); }
		}
    }
}
