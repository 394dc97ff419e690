/*
 * Handles the quote form's context-menu and file-menu commands that act on the order grid, plus
 * the grand-total box and the grid's check before a cell is edited. Most row commands follow the
 * same sequence: refuse an empty selection, get a choice from a dialog, call serialize_tblOrder to
 * keep the prior table state, then write one column of tblOrder, using each selected grid row
 * index directly as a row index of that table. They then rebind the grid or refresh the totals,
 * clear the selection and set QuoteModifiedYN. Column 25 (excluded from cost) and column 26
 * (locked) guard several of the edits. The pricing, cost-column, surcharge, optimize and sort
 * items only hand off to shared routines, and each handler catches its own errors and shows them
 * through objMisc.displayMessage.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO.IsolatedStorage;
using System.Collections;
using System.Windows.Forms;
using System.Security.Cryptography; 

using ICSharpCode.SharpZipLib.Zip; // added 07-18-08 - archive/compress quotes

namespace Zenvono.QG
{
    public partial class frmQuote_V2 : System.Windows.Forms.Form
    {
        #region c1GridOrder-->Un-Map ContextMenu
        /// <summary>
        /// Removes the mapping for the one selected order row, after an optional password check and
        /// a confirmation; the work on every record tied to that Sku and project is done by
        /// UnMapQuoteRecords.
        /// </summary>
        private void mnuUnMap_Click(object sender, System.EventArgs e)
        {
            // Both stay empty unless the loop below reads a row, and an empty value keeps
            // UnMapQuoteRecords from being called.
            string Project = "";
            string Sku = "";
            
            try
            {
                // Exactly one row must be selected, because that row's project and Sku decide
                // which mapped records are removed; zero or several rows end the command with a
                // message and no change.
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No record selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Un-Map record", false);
                    return;
                }
                
                if (c1GridOrder.SelectedRows.Count > 1)
                {
                    strMsg = "Can ONLY un-Map 1 record at a time.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Un-Map record", false);
                    return;
                }
                

                // 12-13-08
                if (objData.PswrdProtect_MappingYN || objData.PswrdProtect_MasterYN)
                {
                    // Runs only when mapping or master password protection is on. A blank or
                    // cancelled entry ends the command silently. The master and mapping checks are
                    // applied one after the other, so with both protections on, the entry has to
                    // equal each stored password to get through.
                    string strRetVal = "";
                    strRetVal = ""; // default
                    strRetVal = objMisc.displayStrDialogbox("Enter Password", true);
                    if (string.IsNullOrEmpty(strRetVal))
                        return;

                    if(objData.PswrdProtect_MasterYN && objData.strPswrd_Master != strRetVal)
                    {
                        strMsg = "Incorrect Password\nOperation Cancelled !";
                        objMisc.displayMessage(strMsg, "un-Map record", false);
                        return;
                    }
                    if (objData.PswrdProtect_MappingYN && objData.strPswrd_Mapping != strRetVal)
                    {
                        strMsg = "Incorrect Password\nOperation Cancelled !";
                        objMisc.displayMessage(strMsg, "un-Map record", false);
                        return;
                    }
                } // end if...

                // The prompt warns that every record mapped to the Sku is affected, not just the
                // selected row; choosing Cancel leaves the data untouched.
                strMsg = "This Operation will un-Map ALL records Mapped to current Sku.";
                strMsg += "\n\nPress OK to continue.";
                strMsg += "\nPress CANCEL to Cancel operation.";
                DialogResult r = MessageBox.Show(strMsg, "un-Map record", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Asterisk);
                if (r == DialogResult.Cancel)
                    return;
                // else continue


                //---------------
                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    // With exactly one row selected this loop runs once; column 0 supplies the
                    // project and column 1 the Sku, read from tblOrder at the grid's row index.
                    Project = objQuote.dsQuote.Tables["tblOrder"].Rows[i][0].ToString();
                    Sku = objQuote.dsQuote.Tables["tblOrder"].Rows[i][1].ToString();
                }
                
                // A row with a blank Project or Sku is not passed on to be un-mapped, but the totals
                // and nav controls below are still refreshed.
                if (!string.IsNullOrEmpty(Sku) && !string.IsNullOrEmpty(Project))
                {
                    UnMapQuoteRecords(Sku, Project);
                }

                // The selection is cleared and the totals and navigation controls are refreshed
                // whether or not un-mapping ran, and the quote is flagged as modified in both
                // cases.
                c1GridOrder.SelectedRows.Clear();
                displayTotals();

                setRecordNavControls();
                objQuote.QuoteModifiedYN = true;
            }
            catch (Exception ex)
            {
                // Any failure in the password, confirmation or un-map steps is reported here;
                // tblOrder was not serialized first, so there is no saved prior state from this
                // command.
                objMisc.displayMessage(ex.Message, "F_Quote:Un-Map_C", true, true);
                return;
            }
        } // end of mnuUnMap_Click
        #endregion

        #region c1GridOrder-->Include/Exclude in Cost
        /// <summary>
        /// Sets the exclude flag in column 25 to true on each selected row, skipping rows whose
        /// lock flag in column 26 is true, then recalculates the totals so the excluded rows drop
        /// out at once.
        /// </summary>
        private void mnuDisable_Click(object sender, System.EventArgs e)
        {
            
            Boolean LockedYN;

            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Disable records", false);
                    return;
                }

                // The table is saved to its previous state before any row is touched, even when
                // every selected row turns out to be locked and nothing changes.
                serialize_tblOrder();
                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    // The cell is turned into text and parsed; Convert.ToBoolean accepts "True" or
                    // "False" in any letter case and throws on anything else, including the empty
                    // text of a DBNull cell. A throw jumps to the catch, and rows already
                    // processed keep their new value.
                    LockedYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[i][26].ToString());
                    if (!LockedYN)
                    {
                        objQuote.dsQuote.Tables["tblOrder"].Rows[i][25] = true;
                    }
                }

                c1GridOrder.SelectedRows.Clear();
                displayTotals();
                setRecordNavControls();
                objQuote.QuoteModifiedYN = true;
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:mnuDisable_Click()", true, true);
            }
        }

        /// <summary>
        /// Clears the exclude flag on every selected row without checking the lock flag, so locked
        /// rows are included in cost again as well.
        /// </summary>
        private void mnuEnable_Click(object sender, System.EventArgs e)
        {
            
            try
            {
                if(c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Enable records", false);
                    return;
                }

                // Snapshot first, so the change can be rolled back to the state before this
                // command.
                serialize_tblOrder();
                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    // Totals are refreshed after the loop because these rows now count toward cost
                    // again.
                    objQuote.dsQuote.Tables["tblOrder"].Rows[i][25] = false; // specify value
                }

                c1GridOrder.SelectedRows.Clear();
                displayTotals();
                setRecordNavControls();
                objQuote.QuoteModifiedYN = true;
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:Ensable_C", true, true);
            }
        }
        #endregion

        #region "c1GridOrder->Lock/unLock in quote, Inch, CreateAbinitio"
        /// <summary>
        /// Sets the lock flag in column 26 on selected rows that are not excluded; rows with column
        /// 25 true stay unlocked. Only the navigation controls are refreshed afterwards, not the
        /// totals.
        /// </summary>
        private void mnuLock_Click(object sender, EventArgs e)
        {
            Boolean DisableYN;

            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Lock records", false);
                    return;
                }

                serialize_tblOrder();
                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    // Same parse as the exclude handler: the text of column 25 must read True or
                    // False, or the loop stops in the catch with earlier rows already locked.
                    DisableYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[i][25].ToString());
                    if (!DisableYN)
                    {
                        objQuote.dsQuote.Tables["tblOrder"].Rows[i][26] = true;
                    }
                }

                c1GridOrder.SelectedRows.Clear();
                setRecordNavControls();
                objQuote.QuoteModifiedYN = true;

                
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:mnuLock_Click()", true, true);
            }
        }

        /// <summary>
        /// Clears column 26 on every selected row, whatever its exclude flag, which lets the
        /// category, manufacturer, use, usage and price-level commands change those rows again.
        /// </summary>
        private void mnuUnlock_Click(object sender, EventArgs e)
        {
            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:un-Lock records", false);
                    return;
                }

                serialize_tblOrder();
                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    objQuote.dsQuote.Tables["tblOrder"].Rows[i][26] = false;
                }

                c1GridOrder.SelectedRows.Clear();
                setRecordNavControls();
                objQuote.QuoteModifiedYN = true;
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:mnuUnLock_Click()", true, true);
            }
        }
        #endregion


        #region c1GridOrder-->Change Category ContextMenu
        /// <summary>
        /// Lets the user pick a category from the list built by objQuote.create_a_list and writes
        /// it to column 10 of each selected row that is neither excluded nor locked; the other
        /// selected rows keep their value.
        /// </summary>
        private void mnuCategory_Click(object sender, System.EventArgs e)
        {
            ArrayList objList = new ArrayList();

            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Change Category", false);
                    return;
                }

                // create a temp list for combo
                objList = objQuote.create_a_list(true, "", "", "Category"); 

                // display an input box
                string choice;
                // A null or empty result means nothing was picked: the grid is refreshed and the
                // command ends before anything is serialized or changed.
                choice = objMisc.displayListbox("Select a Category", objList);

                if (string.IsNullOrEmpty(choice))
                {
                    refreshGrid();
                    return;
                }

                // The snapshot is taken only after a valid choice, so cancelling the list leaves
                // the previous saved state alone.
                serialize_tblOrder();
                bool DisableYN, LockedYN;
                // change the data
                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    DisableYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[i][25].ToString()); // disable record from quote
                    LockedYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[i][26].ToString()); // lock record 
                    // Both flags must be false; for example, a locked row that is still included
                    // in cost keeps its old category.
                    if (!DisableYN && !LockedYN)
                        objQuote.dsQuote.Tables["tblOrder"].Rows[i][10] = choice;
                }

                // Only the grid is rebound here; this handler does not call displayTotals.
                rebindGrid();

                c1GridOrder.SelectedRows.Clear();
                objQuote.QuoteModifiedYN = true;
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:mnuCategory_Click()", true, true);
            }
        }
        #endregion


        #region c1GridOrder-->Change Mfg ContextMenu
        /// <summary>
        /// Same rules as the category change, written to column 30; LockedYN is the lock flag from
        /// column 26.
        /// </summary>
        private void mnuMfg_Click(object sender, System.EventArgs e)
        {
            ArrayList objList = new ArrayList();

            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Change Mfg", false);
                    return;
                }

                // create a temp list for combo
                objList = objQuote.create_a_list(true, "", "", "Mfg");

                // display an input box
                string choice;
                // The list comes from create_a_list with "Mfg", in the same way the category list
                // uses "Category".
                choice = objMisc.displayListbox("Select a Manufacturer", objList);

                // This tests Length rather than IsNullOrEmpty, so it expects displayListbox to
                // return an empty string, not null, when nothing is picked.
                if (choice.Length == 0)
                {
                    refreshGrid();
                    return;
                }

                serialize_tblOrder();
                bool DisableYN, LockedYN;
                // change the data
                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    DisableYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[i][25].ToString());
                    LockedYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[i][26].ToString());
                    if (!DisableYN && !LockedYN)
                        objQuote.dsQuote.Tables["tblOrder"].Rows[i][30] = choice;
                }
                // The grid is rebound to show column 30, then the selection is cleared.
                rebindGrid();

                c1GridOrder.SelectedRows.Clear();
                objQuote.QuoteModifiedYN = true;
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:Mfg_C", true, true);
            }
        }
        #endregion

        #region c1GridOrder-->Change Use ContextMenu
        /// <summary>
        /// Writes the chosen CPhase to column 21, skipping excluded and locked rows and rows whose
        /// current CPhase is POSTFRAME-METAL in any letter case; for example, a row holding
        /// "PostFrame-Metal" keeps it.
        /// </summary>
        private void mnuCPhase_Click(object sender, System.EventArgs e)
        {
            ArrayList objList = new ArrayList();

            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Change CPhase", false);
                    return;
                }

                // create a temp list for use w/combobox
                objList = objQuote.create_a_list(true, "", "", "CPhase"); 

                // display an input box
                string choice;
                choice = objMisc.displayListbox("Select a CPhase", objList);

                // An empty choice refreshes the grid and stops before the snapshot, as in the
                // category handler.
                if (choice.Length == 0)
                {
                    refreshGrid();
                    return;
                }

                serialize_tblOrder();
                string CPhase;
                bool DisableYN, LockedYN;
                // change the data
                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    // Column 21 is read before it is overwritten, so the metal test looks at the
                    // old value.
                    CPhase = objQuote.dsQuote.Tables["tblOrder"].Rows[i][21].ToString();
                    DisableYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[i][25].ToString());
                    LockedYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[i][26].ToString());
                    if (!DisableYN && !LockedYN && CPhase.ToUpper() != "POSTFRAME-METAL") // skip metal category
                        objQuote.dsQuote.Tables["tblOrder"].Rows[i][21] = choice;
                }

                rebindGrid();
                
                c1GridOrder.SelectedRows.Clear();
                objQuote.QuoteModifiedYN = true;
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:CPhase_C", true, true);
            }
        }
        #endregion

        #region c1GridOrder-->Change Usage ContextMenu
        /// <summary>
        /// Takes free text instead of a list choice and writes it to column 48, with the same
        /// exclude, lock and POSTFRAME-METAL exclusions as the CPhase change; the metal test still
        /// reads column 21, not the usage column.
        /// </summary>
        private void mnuUsage_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Change Usage", false);
                    return;
                }

                // get the usage info
                string strRetVal = "";
                strRetVal = objMisc.displayStrDialogbox("Create a Usage", false);

                // Empty text is treated as a cancel: the grid is refreshed and nothing is saved or
                // changed.
                if (strRetVal.Length == 0)
                {
                    refreshGrid();
                    return;
                }

                serialize_tblOrder();

                string CPhase;
                bool DisableYN, LockedYN;

                // change the data
                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    CPhase = objQuote.dsQuote.Tables["tblOrder"].Rows[i][21].ToString();
                    DisableYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[i][25].ToString());
                    LockedYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[i][26].ToString());
                    // For example, an unlocked, included row whose CPhase is "Postframe-Metal"
                    // keeps its old usage, while a row with any other CPhase gets the new text.
                    if (!DisableYN && !LockedYN && CPhase.ToUpper() != "POSTFRAME-METAL") // skip metal category
                        objQuote.dsQuote.Tables["tblOrder"].Rows[i][48] = strRetVal;
                }

                rebindGrid();

                c1GridOrder.SelectedRows.Clear();
                objQuote.QuoteModifiedYN = true;
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:Usage_C", true, true);
            }
        }
        #endregion


        #region c1GridOrder-->Apply Cost Surcharge
        /// <summary>
        /// Hands off entirely to ApplyCostSurcharge; this handler does no selection check of its
        /// own.
        /// </summary>
        private void mnuCostSurcharge_Click(object sender, System.EventArgs e)
        {
            ApplyCostSurcharge();
        }
        #endregion


        #region c1GridOrder-->Apply Markup/Margin/Cost/Retail ContextMenu
        //
        private void mnuMarkup_Click(object sender, System.EventArgs e)
        {
            // Each pricing item passes only a fixed keyword, here Markup and below Margin,
            // AvgCost, RCost, MCost, Retail, Discount and QtyMultiplier; all the work happens in
            // UpdateRecordPricing.
            UpdateRecordPricing("Markup");
        } // end of applyMarkup


        private void mnuMargin_Click(object sender, System.EventArgs e)
        {
            UpdateRecordPricing("Margin");
        } // end of applyMargin
        
        private void mnuCostAvg_Click(object sender, System.EventArgs e)
        {
            UpdateRecordPricing("AvgCost");
        }// end of apply cost

        private void mnuCostReplacement_Click(object sender, System.EventArgs e)
        {
            UpdateRecordPricing("RCost");
        }// end of mnuCostReplacement_Click

        private void mnuCostMarket_Click(object sender, System.EventArgs e)
        {
            UpdateRecordPricing("MCost");
        } // end of mnuCostMarket_Click


        //
        private void mnuCostColAvg_Click(object sender, System.EventArgs e)
        {
            // ChangeCostColumn receives 1, 2 or 3, paired here with the average, replacement and
            // market cost menu items, and false as its second argument in all three cases.
            ChangeCostColumn(1, false);
        } // end of mnuCostColAvg_Click


        private void mnuCostColReplacement_Click(object sender, System.EventArgs e)
        {
            ChangeCostColumn(2, false);
        } // end of mnuCostColReplacement_Click

        private void mnuCostColMarket_Click(object sender, System.EventArgs e)
        {
            ChangeCostColumn(3, false);
        } // end of mnuCostColMarket_Click


        private void mnuRetail_Click(object sender, System.EventArgs e)
        {
            UpdateRecordPricing("Retail");
        } // end of mnuRetail_Click



        private void mnuApplyRetailDiscount_Click(object sender, System.EventArgs e)
        {
            UpdateRecordPricing("Discount");
        } //  end of mnuApplyRetailDiscount_Click


        private void mnuQtyMultiplier_Click(object sender, System.EventArgs e)
        {
            UpdateRecordPricing("QtyMultiplier");
        } // end of mnuQtyMultiplier_Click

        #endregion


        #region Price Level Selection ContextMenu
        /// <summary>
        /// Applies a chosen price level to the selected rows: the level names come from
        /// tblPriceLevelFactorValues, the chosen name is turned back into its UID, and
        /// objQuote.SetNewRetailFromPriceLevel is called once for each eligible row's Sku.
        /// </summary>
        private void mnuPL_Click(object sender, System.EventArgs e)
        {
            ArrayList objList = new ArrayList();

            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Change Price Level", false);
                    return;
                }

                // create an arraylist from the factor table
                strExpr = "UID > 0";
                // Taking rows with UID above zero in ascending UID order fixes the order of names
                // in the list; column 1 gives the name shown and column 0 the UID looked up
                // afterwards.
                strSort = "UID Asc";
                //
                foundRows = objData.dsData.Tables["tblPriceLevelFactorValues"].Select(strExpr, strSort);
                foreach (DataRow row in foundRows)
                {
                    objList.Add(row[1].ToString());
                }

                // show a combo listbox to get the combo selection
                string strPriceLevel = objMisc.displayListbox("Select a Price Level", objList);

                // No choice means the grid is refreshed and nothing is saved or repriced.
                if (string.IsNullOrEmpty(strPriceLevel))
                {
                    refreshGrid();
                    return;
                }

                // find the UID of the price level selected
                Int32 intUID = 0; 
                // Single quotes in the name are doubled so the Select filter stays a valid string
                // literal; for example, Dealer's becomes the filter Name = 'Dealer''s'.
                strExpr = "Name = '" + strPriceLevel.Replace("'", "''") + "'";
                foundRows = objData.dsData.Tables["tblPriceLevelFactorValues"].Select(strExpr);
                // If several rows share the name, the last one's UID is kept; if none match,
                // intUID stays 0 and that 0 is what gets passed on. Convert.ToInt16 limits the
                // parsed UID to the Int16 range before it is stored in the Int32.
                foreach (DataRow row in foundRows)
                {
                    intUID = Convert.ToInt16(row[0].ToString());
                } // end of foreach...


                // save curr tbl state to previous state 
                serialize_tblOrder();

                //7-24-05
                bool CommentYN;
                bool DisableYN;
                bool LockedYN;

                // change the price level for the selected rows
                string strSku;
                // The row index itself is not passed on; SetNewRetailFromPriceLevel gets only the
                // UID and the Sku read from column 1.
                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    // Column 22 marks comment rows; those keep their retail price along with
                    // disabled and locked rows.
                    CommentYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[i][22].ToString());
                    if (!CommentYN)
                    {
                        DisableYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[i][25].ToString());
                        LockedYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[i][26].ToString());
                        // Rows that are excluded from cost or locked keep their current retail
                        // price.
                        if (!DisableYN && !LockedYN)
                        {
                            strSku = objQuote.dsQuote.Tables["tblOrder"].Rows[i][1].ToString();
                            objQuote.SetNewRetailFromPriceLevel(intUID, strSku);
                        }
                    }
                } // end of foreach loop

                // Totals are recomputed before the grid is rebound, because retail prices may have
                // changed on the repriced rows.
                displayTotals();

                rebindGrid();
                c1GridOrder.SelectedRows.Clear();
                objQuote.QuoteModifiedYN = true;
            }
            catch(Exception Ex)
            {
                // This local strMsg hides the form-level field inside this catch block only.
                string strMsg = "";
                strMsg = Ex.Message;
                objMisc.displayMessage(strMsg, "F_Quote:Change Price Level", true, true);
                return;
            }
        } // end of mnuPL_Click
        #endregion



        #region c1GridOrder-->Change Tax ContextMenu (1,2,3)--Apply/Remove
        /// <summary>
        /// Sets the tax 1 flag in column 42 on every selected row. The tax handlers use column 42
        /// for tax 1, 43 for tax 2 and 49 for tax 3, and none of them check the exclude, lock or
        /// comment flags.
        /// </summary>
        private void mnuApplyTax1_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Apply Tax", false);
                    return;
                }

                // save current tbl state to previous state
                serialize_tblOrder();

                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    // change the tax applied bool to true
                    objQuote.dsQuote.Tables["tblOrder"].Rows[i][42] = true;
                }
                // Only the grid is rebound; none of the tax handlers call displayTotals.
                rebindGrid();
                c1GridOrder.SelectedRows.Clear();
                objQuote.QuoteModifiedYN = true;
            }

            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:AT1_C", true, true);
            }
        } // end of mnuApplyTax1_Click


        /// <summary>
        /// Opposite of the tax 1 apply handler: clears column 42 on every selected row after saving
        /// the prior state.
        /// </summary>
        private void mnuRemoveTax1_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Remove Tax", false);
                    return;
                }

                // save current tbl state to previous state
                serialize_tblOrder();

                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    // change the tax enabled bool to false
                    objQuote.dsQuote.Tables["tblOrder"].Rows[i][42] =false;
                }

                // re-bind grid to dataset 
                rebindGrid();

                c1GridOrder.SelectedRows.Clear();
                objQuote.QuoteModifiedYN = true;
            }

            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:RT1_C", true, true);
            }
        } // end of mnuRemoveTax1_Click


        /// <summary>
        /// Same steps as the tax 1 apply handler, writing true to column 43.
        /// </summary>
        private void mnuApplyTax2_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Apply Tax", false);
                    return;
                }

                // save current tbl state to previous state
                serialize_tblOrder();

                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    // change the tax applied bool to true
                    objQuote.dsQuote.Tables["tblOrder"].Rows[i][43] = true;
                }

                // re-bind grid to dataset 
                rebindGrid();

                c1GridOrder.SelectedRows.Clear();
                objQuote.QuoteModifiedYN = true;
            }

            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:AT2_C", true, true);
            }
        } // end of mnuApplyTax2_Click


        /// <summary>
        /// Clears column 43 on every selected row, with the same snapshot, rebind and modified flag
        /// as the other tax handlers.
        /// </summary>
        private void mnuRemoveTax2_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Remove Tax", false);
                    return;
                }

                // save current tbl state to previous state
                serialize_tblOrder();

                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    // change the tax enabled bool to false
                    objQuote.dsQuote.Tables["tblOrder"].Rows[i][43] = false;
                }

                // re-bind grid to dataset 
                rebindGrid();

                c1GridOrder.SelectedRows.Clear();
                objQuote.QuoteModifiedYN = true;
            }

            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:RT2_C", true, true);
            }
        } // end of mnuRemoveTax2_Click


        /// <summary>
        /// Same steps as the other apply handlers, writing true to column 49, which is not next to
        /// the tax 1 and tax 2 columns.
        /// </summary>
        private void mnuApplyTax3_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Apply Tax", false);
                    return;
                }

                // save current tbl state to previous state
                serialize_tblOrder();

                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    // change the tax applied bool to true
                    objQuote.dsQuote.Tables["tblOrder"].Rows[i][49] = true;
                }

                // re-bind grid to dataset 
                rebindGrid();

                c1GridOrder.SelectedRows.Clear();
                objQuote.QuoteModifiedYN = true;
            }

            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:AT3_C", true, true);
            }
        } // end of mnuApplyTax3_Click


        /// <summary>
        /// Clears column 49 on every selected row.
        /// </summary>
        private void mnuRemoveTax3_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Remove Tax", false);
                    return;
                }

                // save current tbl state to previous state
                serialize_tblOrder();

                foreach (Int32 i in c1GridOrder.SelectedRows)
                {
                    // change the tax enabled bool to false
                    objQuote.dsQuote.Tables["tblOrder"].Rows[i][49] = false;
                }

                // re-bind grid to dataset 
                rebindGrid();

                c1GridOrder.SelectedRows.Clear();
                objQuote.QuoteModifiedYN = true;
            }

            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:RT3_C", true, true);
            }
        } // end of mnuRemoveTax3_Click

        #endregion

        #region Opimize Rail Usage
        /// <summary>
        /// Offers a one-entry list of optimization targets and runs the matching routine. The
        /// answer is compared in upper case against the single listed name, so any other answer,
        /// including an empty one, falls to the default branch and does nothing.
        /// </summary>
        private void mnuOptimize_Click(object sender, EventArgs e)
        {
            string stroption;
            ArrayList objList = new ArrayList();

            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No rows were selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "Optimize", false);
                    return;
                }

                // The text added here must stay the same as the case label below once upper-cased,
                // or the choice will never match.
                objList.Add("Innovative Rail");

                // preset strlistinput, and display it
                frmListInput objfrm = new frmListInput("Optimize Products on", objList);
                objfrm.ShowDialog();
                stroption = objfrm.InputName;
                objfrm.Dispose();

                switch (stroption.ToUpper())
                {
                    case "INNOVATIVE RAIL":
                        Optimize_InnovativeRail();
                        break;
                    default:
                        break;
                }

            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:mnuOptimize_C", true, true);
            }
        } // end of mnuOptimize_Click

        private void mnuVerify_Click(object sender, EventArgs e)
        {
            objQuote.validateProducts(c1GridOrder);
        }

        private void mnuMove_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the group and sort options dialog and, when it returns a non-empty sort parameter,
        /// calls Sort with that parameter and the group-by and sort-by values it returned.
        /// </summary>
        private void mnuGroupSort_Click(object sender, EventArgs e)
        {
            string strGroupBy = "";
            string strSortBy = "";
            string strChoice = "";
            try
            {
           

                frmGroupBySortOptions objfrm = new frmGroupBySortOptions();
                objfrm.ShowDialog();
                strChoice = objfrm.strParameter_Sort;
                strGroupBy = objfrm.strGroupBy;
                strSortBy = objfrm.strSortBy;
                objfrm.Dispose();

                // An empty strParameter_Sort is treated as a cancelled dialog, and the grid order
                // is left as it was.
                if(strChoice.Length > 0)
                {
                    Sort(strChoice, strGroupBy, strSortBy);
                }
            }
            catch (Exception Ex)
            {
                objMisc.displayMessage(Ex.Message, "F_Quote:mnuGS_C", true, true);
            }
            finally
            {
                // This runs after a cancel, a completed sort or an error, so the group and sort
                // information shown is refreshed every time the dialog closes.
                objQuote.DISPLAY_GROUP_SORT_INFO();                
            }
        } // end of mnuGroupSort_Click

        #endregion




        //-------------------------------------------------------------
        //         file menu
        //-------------------------------------------------------------
        #region Export Grid...
        private void mnuExportGridAsPDF_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is set before the export and put back in finally, whether the
                // export succeeds or throws.
                Cursor.Current = Cursors.WaitCursor;
                // m_strPath_Data is joined by plain string concatenation, so it must end with a
                // path separator for the file to land in its Exports folder; the file name is
                // fixed, so every PDF export uses the same path.
                string strFilePath = m_strPath_Data + "Exports\\QuoteGridRecords.pdf";
                c1GridOrder.ExportToPDF(strFilePath);
                MessageBox.Show("Grid records saved to\n" + strFilePath, "Save Grid",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "F_Quote:EG_1", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        } // end of mnuExportGridAsPDF_Click

        private void mnuExportGridAsExcel_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Same flow as the PDF export, aimed at a fixed .xls file in the same Exports
                // folder.
                string strFilePath = m_strPath_Data + "Exports\\QuoteGridRecords.xls";
                c1GridOrder.ExportToExcel(strFilePath);
                MessageBox.Show("Grid records saved to\n" + strFilePath, "Save Grid",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "F_Quote:EG_2", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        } // end of mnuExportGridAsExcel_Click
        #endregion



        #region "grand total /C1TrueDBGrid"
        /// <summary>
        /// While SetFocusToGrandTotalYN is true, all three grand-total handlers do nothing. A click
        /// clears GrandTotalValueCalculatedByCodeYN, so the next value change is handled as a user
        /// edit.
        /// </summary>
        private void numericGrandTotal_Click(object sender, EventArgs e)
        {
            if (SetFocusToGrandTotalYN)
                return;
            
            GrandTotalValueCalculatedByCodeYN = false;
        } // end of numericGrandTotal_Click

        /// <summary>
        /// Entering the box saves tblOrder first, so a grand-total edit can be rolled back like the
        /// row commands, and the code-calculated flag is cleared.
        /// </summary>
        private void numericGrandTotal_Enter(object sender, EventArgs e)
        {
            if (SetFocusToGrandTotalYN)
                return;

            // Save current ds state 
            GrandTotalValueCalculatedByCodeYN = false;
            serialize_tblOrder();

            
        } // end of numericGrandTotal_Enter

        /// <summary>
        /// A total the user enters is spread down into the rows by ReCalcFromGrandTotalDown, and
        /// the box is then set back to the total recomputed from the rows. Setting Value runs this
        /// handler again; during that nested call GrandTotalValueCalculatedByCodeYN is true, so it
        /// skips the work and only resets the flag, which stops the recursion.
        /// </summary>
        private void numericGrandTotal_ValueChanged(object sender, EventArgs e)
        {
            
            try
            {
                if (SetFocusToGrandTotalYN)
                    return;

                // With no order rows there is nothing to spread the total over, so the entered
                // value is left as it is and only the flag is reset.
                if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
                {
                    if (!GrandTotalValueCalculatedByCodeYN)
                    {
                        // calculate for cash discounts, prepaid freight, and sales commission
                        if (objQuote.ReCalcFromGrandTotalDown((double)numericGrandTotal.Value))
                        {
                            // must re-display GRIDDVIEW for new items to be seen
                            rebindGrid();
                            // The quote is flagged as modified only when ReCalcFromGrandTotalDown
                            // reports a change, but the total is still recomputed, redisplayed and
                            // logged either way.
                            objQuote.QuoteModifiedYN = true;
                        }
                        GrandTotalValueCalculatedByCodeYN = true;
                        numericGrandTotal.Value = (decimal)objQuote.calculateGrandTotal();
                        // 04-20-09
                        displayTotals();
                        // The price statements are updated after the box holds the recomputed
                        // total, so they follow the value that came from the rows.
                        OSE_UpdatePriceStatementAll();

                        // The logged amount is the recomputed total rounded to two places; for
                        // example, 1234.5678 is logged as "Grand Total Changed to $1234.57".
                        double dblNewPrice = Math.Round( (double)numericGrandTotal.Value, 2);
                        strMsg = "Grand Total Changed to $" + dblNewPrice.ToString();
                        objQuote.addQuoteLogEntry(strMsg, "Modify Grand Total", false);
                    }
                }

                // The flag is cleared on every pass, including the nested one, so the next change
                // the user makes is recalculated again.
                GrandTotalValueCalculatedByCodeYN = false;
                
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "F_Quote:Grand Total VC", true, true);
            }
        } // end of numericGrandTotal_ValueChanged
        #endregion



        #region c1GridOrder-->before c1 column edit...
        /// <summary>
        /// Runs before a grid cell goes into edit mode and sets e.Cancel to block the edit. Sku and
        /// Description of mapped Skus are read-only, the cost, markup, margin, profit, list and CF
        /// columns are blocked while sensitive prices are hidden, and Retail needs the master
        /// password when hiding and master protection are both on.
        /// </summary>
        private void c1GridOrder_BeforeColEdit(object sender, C1.Win.C1TrueDBGrid.BeforeColEditEventArgs e)
        {
            bool isMappedSkuYN = false;
            string strSourceApp = "";
            string strSku = "";
            string strTblName = "tblOrder";
            //
            try
            {
                // 11-26-08 - RE-ENABLED TO PROTECT ADD-ON RECORDS
                // This is for records "added" because they were not listed in the def prod group table...
                // if e.row = rowcount+1, then we dont want to send data to datatable
                if (c1GridOrder.RowCount > objQuote.dsQuote.Tables["tblOrder"].Rows.Count)
                    return;


                // check sku info against the mapping table
                // ------------------------------------------
                // get the current row's source app
                strSourceApp = objQuote.dsQuote.Tables[strTblName].Rows[c1GridOrder.Row][0].ToString();
                // Columns 0 and 1 of tblOrder hold the source app and the Sku; the rest of this
                // file relies on the same layout.
                strSku = objQuote.dsQuote.Tables[strTblName].Rows[c1GridOrder.Row][1].ToString();
                // The mapping test gets the Sku in the form returned by format_string with option
                // 1, not the raw cell text.
                strSku = objMisc.format_string(strSku, 1);

                // 04-21-09
                // Do not allow editing of skus that have mapping content
                isMappedSkuYN = objQuote.TestForMappedSku(strSku, strSourceApp);
                // Captions are compared as exact text, so a column whose caption is changed is no
                // longer covered by this check.
                if (isMappedSkuYN)
                {
                    // cancel this edit if field is Sku or Description caption...
                    if (c1GridOrder.Columns[e.ColIndex].Caption == "Sku" ||
                        c1GridOrder.Columns[e.ColIndex].Caption == "Description")
                    {
                        MessageBox.Show("Cannot modify Sku or Description of 'Mapped' records.\nOperation Cancelled !",
                            "Edit Data", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        // Cancelling keeps the cell out of edit mode, so tblOrder keeps the value
                        // it already had.
                        e.Cancel = true;
                    }
                } // end if isMapped..


                // exclude following from user changes/edits in grid
                switch (c1GridOrder.Columns[e.ColIndex].Caption)
                {

                        // 01-07-08, 09-19-07, 09-23-07
                    case "AvgCost":
                    // These labels fall through to one shared check, so every listed caption is
                    // blocked the same way while HideSensitivePricesYN is on; matching is by
                    // caption text, not by column index.
                    case "RCost":
                    case "MCost":
                    case "CostCol":
                    case "Markup":
                    case "Margin":
                    case "Profit":
                    case "List":
                    case "CF":
                        if (objData.HideSensitivePricesYN)
                        {
                            MessageBox.Show("Price limitation option in effect.\nEditing not allowed.\nOperation Cancelled !",
                                "Edit Data", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            e.Cancel = true;// cancel the edit..
                        }
                        break;

                        // 01-07-08 (password)
                    case "Retail":
                        // The password prompt appears only when both settings are on; with either
                        // one off, Retail can be edited with no prompt.
                        if (objData.HideSensitivePricesYN && objData.PswrdProtect_MasterYN)
                        {
                            string strRetVal = "";
                            strRetVal = objMisc.displayStrDialogbox("Password required", true);
                            if (string.IsNullOrEmpty(strRetVal))
                                e.Cancel = true;

                            // The entry is compared only with the master password; a mismatch
                            // shows the message and cancels the edit.
                            if (objData.strPswrd_Master != strRetVal)
                            {
                                MessageBox.Show("Incorrect Password.\nOperation Cancelled !",
                                "Edit Data", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                e.Cancel = true;// cancel the edit..
                            }
                        }
                        break;

                    default:
                        break;
                } // end switch..
            } // end try...


            catch (Exception Ex)
            {
                // An error during the check is reported, and e.Cancel keeps whatever value was set
                // before the error.
                objMisc.displayMessage(Ex.Message, "F_Quote:c1G BCE", true, true);
            }
        } // end of c1GridOrder_BeforeColEdit
        #endregion
    }
}
