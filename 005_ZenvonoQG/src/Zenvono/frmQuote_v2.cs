/*
 * Drives keyboard entry into a quote's order grid, fills the grid's unbound cells from the
 * tblOrder table, and turns a choice in the type-ahead list into a Sku change on an order row. Key
 * presses in c1GridOrder do one of three things: they start a new tblOrder row, they feed typed
 * characters into the arrFilter list through addCharacter, or they move focus into listTypeAhead.
 * Choosing an entry there, by double-click or Enter, then maps, replaces or reprices the row saved
 * in currentGridRow. The handlers share form fields such as currentGridRow, currentGridCol,
 * currentCharacterPostion, KeyAsciiValue and GridInEditModeYN. Most of them report exceptions
 * through objMisc.displayMessage with a short location tag and do not rethrow.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Zenvono
{
    namespace QG
    {
        public partial class frmQuote_V2 : System.Windows.Forms.Form
        {
            #region Event Code

            #region c1GridOrder
            /// <summary>
            /// Runs for each key press in the order grid. The cursor is first checked against
            /// tblOrder. On the blank row past the data, only a typing key in column 0 or 1 creates
            /// a row, and that same key then carries on into the type-ahead steps below. Every key
            /// that reaches the end marks the quote modified, navigation keys such as Left
            /// included.
            /// </summary>
            private void c1GridOrder_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
            {
                // Stays -1 unless ProductAdd creates a row. It is used only to remove that row
                // again when the rights check fails.
                int newRowNumber = -1;
                try
                {
                    // When whole rows are selected, Delete returns here without setting
                    // SuppressKeyPress, so the grid still gets the key and the quote is not marked
                    // modified by this handler.
                    if (c1GridOrder.SelectedRows.Count > 0 && e.KeyValue == (int)Keys.Delete)
                    {
                        return;
                    }

                    // Stored in fields because the list handlers read them later, when focus is in
                    // listTypeAhead and no longer in the grid.
                    currentGridCol = c1GridOrder.Col;
                    currentGridRow = c1GridOrder.Row;

                    // add record before proceeding
                    if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count < (c1GridOrder.Row + 1))
                    {
                        // The cursor is past the last data row (with 4 rows, Row 4 gives 4 < 5).
                        // There, any key in a column past 1 is swallowed and the grid rebound, so
                        // a new line can only be started from column 0 or 1.
                        if (currentGridCol > 1)
                        {
                            e.SuppressKeyPress = true;
                            rebindGrid();
                            return;
                        }

                        // Enter plus the same typing keys that the character filter below accepts.
                        // Any other key on the blank row, such as an arrow or Tab, returns without
                        // doing anything.
                        if (e.KeyValue == (int)Keys.Enter ||
                           e.KeyValue == (int)Keys.Space ||
                           ((e.KeyValue >= (int)Keys.D0) && (e.KeyValue <= (int)Keys.D9)) ||
                           ((e.KeyValue >= (int)Keys.A) && (e.KeyValue <= (int)Keys.Z)) ||
                           ((e.KeyValue >= (int)Keys.NumPad0) && (e.KeyValue <= (int)Keys.Add)) ||
                           (e.KeyValue == (int)Keys.Subtract || e.KeyValue == (int)Keys.Divide) ||
                           ((e.KeyValue >= (int)Keys.OemSemicolon && e.KeyValue <= (int)Keys.Oemtilde) || (e.KeyValue >= (int)Keys.OemOpenBrackets && e.KeyValue <= (int)Keys.OemQuotes))
                        )
                        {
                            // ProductAdd returns the number of the new row, so that exact row can
                            // be removed if the rights check below fails.
                            newRowNumber = objQuote.ProductAdd();
                            c1GridOrder.UpdateData();
                            // if user does not have rights to create an item, delete it
                            if (!objQuote.DEFAULT_DISPLAY_ORDER())
                            {
                                // Removes the row that was just added and stops, so this key never
                                // reaches the type-ahead steps.
                                DeleteUnAuthorizedRecord(newRowNumber);
                                return;
                            }

                            setRecordNavControls();
                            objQuote.QuoteModifiedYN = true;
                        }
                        else
                            return;
                    }

                    // This is a direct bool cast, so a DBNull in column 22 throws and is shown
                    // with the tag c1G KD. Quick quote rows return here, so they never set the
                    // edit flag, touch the type-ahead or get marked modified by this handler.
                    bool quickFlagYn = (bool)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][22]; // 22-QuickQuote flag

                    // Added this structure in order to deal with quick quote row
                    if (quickFlagYn)
                    {
                        return;
                    }

                    if (e.KeyValue == (int)Keys.Back ||
                           e.KeyValue == (int)Keys.Space ||
                           e.KeyValue == (int)Keys.Left ||
                           e.KeyValue == (int)Keys.Right ||
                           e.KeyValue == (int)Keys.Delete ||
                           ((e.KeyValue >= (int)Keys.D0) && (e.KeyValue <= (int)Keys.D9)) || // allows all numbers
                           ((e.KeyValue >= (int)Keys.A) && (e.KeyValue <= (int)Keys.Z)) || // allows all letters
                           ((e.KeyValue >= (int)Keys.NumPad0) && (e.KeyValue <= (int)Keys.Add)) || // allows numbers from the numpad
                           (e.KeyValue == (int)Keys.Subtract || e.KeyValue == (int)Keys.Divide) || // allows numpad - and / keys
                           ((e.KeyValue >= (int)Keys.OemSemicolon && e.KeyValue <= (int)Keys.Oemtilde) || (e.KeyValue >= (int)Keys.OemOpenBrackets && e.KeyValue <= (int)Keys.OemQuotes)) // allows punctuation keys
                        )
                    {
                        // Enter, Down and PageDown are not in this list, so they leave the flag as
                        // it was until the reset at the end.
                        GridInEditModeYN = true; // to prevent gridrow change event from clearing the listbox while inserting !
                    }

                    // The type-ahead editor keeps the typed text in arrFilter, one string per
                    // character. currentCharacterPostion is the index of the character just left
                    // of the caret, and -1 means the caret is before the first one.
                    if (objData.OptionEnableTypeAheadYN)
                    {
                        // With no products loaded there is nothing to suggest, so the edit flag is
                        // cleared again and the key is left to the grid.
                        if (objData.dsData.Tables["tblProducts"].Rows.Count == 0)
                        {
                            GridInEditModeYN = false;
                            return;
                        }
                        // process only the Sku or Description columns ...
                        if (currentGridCol > 1) // 1-Sku/ 2-Description
                        {
                            // Columns past 1 skip the type-ahead. Because this returns before the
                            // final steps, the quote is not marked modified for these keys.
                            GridInEditModeYN = false;
                            return;
                        }

                        // mark the current ascii value
                        KeyAsciiValue = e.KeyValue;

                        // when the user to presses the Enter Key
                        if (e.KeyValue == (int)Keys.Enter)
                        {
                            // Enter only closes the suggestion list. Picking an entry happens in
                            // listTypeAhead_KeyPress or listTypeAhead_DoubleClick.
                            ClearListbox();
                        }

                        // when the user press the BACKSPACE or Delete key
                        if (e.KeyValue == (int)Keys.Back || e.KeyValue == (int)Keys.Delete)
                        {
                            // At -1 nothing lies left of the caret, so Backspace and Delete are
                            // ignored. The key code is passed on together with the position and
                            // the grid cell.
                            if (currentCharacterPostion > -1)
                            {
                                removeCharacter(currentGridCol, currentGridRow, currentCharacterPostion, e.KeyValue);
                            }
                        }

                        // When the user uses the left key
                        if (e.KeyValue == (int)Keys.Left)
                        {
                            // Left steps the caret back one character but never below -1. For
                            // example, from 0 it goes to -1 and stays there on further presses.
                            if (currentCharacterPostion > -1)
                            {
                                currentCharacterPostion--;
                            }
                            else
                            {
                                currentCharacterPostion = -1;
                            }
                        }

                        // when the user uses the right key and position is in range
                        if (e.KeyValue == (int)Keys.Right && ((currentCharacterPostion >= -1) && (currentCharacterPostion < arrFilter.Count - 1)))
                        {
                            // Right moves only while a character exists to its right. With 3
                            // characters, positions -1, 0 and 1 advance and position 2 stays where
                            // it is.
                            currentCharacterPostion++;
                        }

                        // when the user uses the Page Down or Down keys
                        if (e.KeyValue == (int)Keys.PageDown || e.KeyValue == (int)Keys.Down)
                        {
                            // Down or PageDown hands focus to the suggestion list and selects its
                            // first entry, so a following Enter picks that entry. With an empty
                            // list, focus goes straight back to the grid.
                            listTypeAhead.Focus();
                            if (listTypeAhead.Items.Count > 0)
                            {
                                listTypeAhead.SelectedIndex = 0;
                            }
                            else
                            {
                                c1GridOrder.Focus();
                            }
                        }

                        // add character
                        if (e.KeyValue == (int)Keys.Space ||
                           ((e.KeyValue >= (int)Keys.D0) && (e.KeyValue <= (int)Keys.D9)) || // allows all numbers
                           ((e.KeyValue >= (int)Keys.A) && (e.KeyValue <= (int)Keys.Z)) || // allows all letters
                           ((e.KeyValue >= (int)Keys.NumPad0) && (e.KeyValue <= (int)Keys.Add)) || // allows numbers from the numpad
                           (e.KeyValue == (int)Keys.Subtract || e.KeyValue == (int)Keys.Divide) || // allows numpad - and / keys
                           ((e.KeyValue >= (int)Keys.OemSemicolon && e.KeyValue <= (int)Keys.Oemtilde) || (e.KeyValue >= (int)Keys.OemOpenBrackets && e.KeyValue <= (int)Keys.OemQuotes)) // allows punctuation keys
                        )
                        {
                            // Space stays a single blank. Letters use the Keys name, which for A
                            // to Z is the upper-case letter, so typing b adds "B" whatever the
                            // Shift or Caps Lock state. Digits, numpad keys and punctuation go
                            // through ConvertKeyToString with the KeyData text, which also names
                            // modifiers such as Shift.
                            string strKeyValue = " ";
                            if (e.KeyValue != (int)Keys.Space)
                            {
                                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                                {
                                    strKeyValue = e.KeyCode.ToString();
                                }
                                else
                                {
                                    strKeyValue = ConvertKeyToString(e.KeyData.ToString(), e.KeyValue);
                                }
                            }

                            // add key to the string
                            addCharacter(currentGridCol, currentCharacterPostion, strKeyValue);
                        }
                    }
                    else
                    {
                        // With type-ahead turned off, the caret position goes back to before the
                        // first character.
                        currentCharacterPostion = -1;
                    }

                    // Runs for every key that passes the checks above, so the quote counts as
                    // modified even when no value changed.
                    setRecordNavControls();
                    objQuote.QuoteModifiedYN = true;
                    GridInEditModeYN = false; // allow gridrow change event to clear the listbox 
                }
                catch (System.Exception ex)
                {
                    // Errors are shown, not rethrown. If the failure comes after the edit flag was
                    // set, GridInEditModeYN stays true.
                    objMisc.displayMessage(ex.Message, "F_Quote:c1G KD", true, true);
                }
            }

            /// <summary>
            /// (char)Keys.Escape is 27, the Escape character. Escape in the grid closes the
            /// suggestion list and keeps focus in the grid, while KeyDown has no case for Escape.
            /// </summary>
            private void c1GridOrder_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
            {
                try
                {
                    if (e.KeyChar == (char)Keys.Escape)
                    {
                        ClearListbox();
                        c1GridOrder.Focus();
                    }
                }
                catch (System.Exception ex)
                {
                    objMisc.displayMessage(ex.Message, "F_Quote:c1G KP", true, true);
                }
            }

            private void c1GridOrder_Leave(System.Object sender, System.EventArgs e)
            {
                try
                {
                    // The focus flag is cleared first, so it is reset even if ClearListbox throws.
                    GridHasFocusYN = false;

                    if (KeyAsciiValue != (int)Keys.PageDown || KeyAsciiValue != (int)Keys.Down)
                    {
                        // The suggestion list is kept when focus has moved into it, as after Down
                        // or PageDown in KeyDown. Any other destination closes it.
                        if (!listTypeAhead.Focused)
                        {
                            ClearListbox();
                        }
                    }
                }
                catch (Exception ex)
                {
                    objMisc.displayMessage(ex.Message, "F_Quote:c1G L", true, true);
                }
            }

            private void c1GridOrder_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
            {
                try
                {
                    // A left click anywhere in the grid closes the suggestion list.
                    if ((e.Button == MouseButtons.Left))
                    {
                        ClearListbox();

                        // currentGridRow changes only when Row is at least two past the last data
                        // index. With 5 rows, Row 6 qualifies (5 <= 5), but Row 5 does not (5 <= 4
                        // is false).
                        if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count <= (c1GridOrder.Row - 1)) //new row
                        {
                            currentGridRow = c1GridOrder.Row;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    objMisc.displayMessage(ex.Message, "F_Quote:c1G MD", true, true);
                }
            }

            private void c1GridOrder_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
            {
            }

            /// <summary>
            /// Runs whenever the grid cursor changes row or column. The suggestion list survives
            /// only while it has focus, and the record navigation controls are refreshed for the
            /// new position.
            /// </summary>
            private void c1GridOrder_RowColChange(System.Object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
            {
                try
                {
                    if (KeyAsciiValue != (int)Keys.PageDown || KeyAsciiValue != (int)Keys.Down)
                    {
                        if (!listTypeAhead.Focused)
                        {
                            ClearListbox();
                        }
                    }

                    setRecordNavControls();
                }
                catch (System.Exception ex)
                {
                    objMisc.displayMessage(ex.Message, "F_Quote:c1G RCC", true, true);
                }
            }

            private void c1GridOrder_Scroll(System.Object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
            {
                // Any grid scroll closes the suggestion list.
                ClearListbox();
            }

            /// <summary>
            /// Supplies the text of each unbound cell when the grid asks for it. The column caption
            /// picks a field of the tblOrder row at e.Row by its position in ItemArray. A caption
            /// with no case leaves e.Value as the grid passed it. Money fields are cast to double
            /// and rounded to 2 places before ToString, which formats with the current culture.
            /// </summary>
            private void c1GridOrder_UnboundColumnFetch(System.Object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
            {
                // Goes into the error text: 1 means the failure happened in the row-count check, 2
                // means it happened while reading a field.
                int iProcessNumber = 1;
                double value = 0;
                string strTable = "tblOrder";
                try
                {
                    // While the grid reports more rows than tblOrder holds, no cell in any row is
                    // filled, so Rows[e.Row] is never read past the end of the table.
                    if (c1GridOrder.RowCount > objQuote.dsQuote.Tables["tblOrder"].Rows.Count)
                    {
                        return;
                    }

                    iProcessNumber++;

                    // Matching is on the caption text, so changing a column's caption stops its
                    // cells being filled unless the case label here changes too.
                    string strColumnName = c1GridOrder.Columns[e.Col].Caption;

                    switch (strColumnName)
                    {
                        case "Project":
                            // Text fields use ToString on the boxed value, so a DBNull shows as an
                            // empty cell rather than throwing.
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[0].ToString();
                            break;
                        case "Sku":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[1].ToString(); // 1-Sku
                            break;
                        case "Description":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[2].ToString(); // 2-Description
                            break;

                        case "AvgCost":
                            // A direct cast, so the field must hold a double. A DBNull or another
                            // numeric type throws InvalidCastException, which is shown with
                            // process #2. As a rounding example, 12.3456 is shown as 12.35.
                            value = (double)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[3]; // 3-AvgCost
                            value = Math.Round(value, 2);
                            e.Value = value.ToString();
                            break;
                        case "Margin":
                            value = (double)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[4]; // 4-Margin
                            value = Math.Round(value, 2);
                            e.Value = value.ToString();
                            break;
                        case "Markup":
                            value = (double)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[5]; // 5-Markup
                            value = Math.Round(value, 2);
                            e.Value = value.ToString();
                            break;
                        case "Retail":
                            value = (double)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[6]; // 6-Retail
                            value = Math.Round(value, 2);
                            e.Value = value.ToString();
                            break;
                        case "TUnit":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[7].ToString(); // 7-Unit
                            break;
                        case "Qty":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[8].ToString();
                            break;
                        case "Total":
                            // The extension total is rounded the same way, so 99.999 is shown as
                            // 100.
                            value = (double)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[9]; // 9-Extension
                            value = Math.Round(value, 2);
                            e.Value = value.ToString();
                            break;
                        case "Category":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[10].ToString(); // 10-Category
                            break;
                        case "PL":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[20].ToString();
                            break;
                        case "CPhase":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[21].ToString();
                            break;
                        case "Note":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[24].ToString();
                            break;
                        case "Tax1":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[42].ToString();
                            break;
                        case "Tax2":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[43].ToString();
                            break;

                        case "Profit":
                            {
                                // Profit uses one of three costs, chosen by the cost-type field at
                                // index 59. Type 2 picks index 57 and type 3 picks index 58; type
                                // 1, or any other value, keeps index 3. Retail (6), discount (50)
                                // and the value at index 61 go with that cost into
                                // calculateProfit, and the result is not rounded here.
                                int slot = 3; // 3 = average cost

                                double retail = (double)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[6];
                                double disc = (double)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[50];
                                double cf = (double)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[61];

                                int colType = (int)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[59];

                                switch (colType)
                                {
                                    case 1: // average
                                        slot = 3;
                                        break;
                                    case 2: // replacement
                                        slot = 57;
                                        break;
                                    case 3: // market
                                        slot = 58;
                                        break;
                                }

                                // For example, cost type 2 reads index 57, the same field that the
                                // RCost column shows rounded.
                                double costSelected = (double)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[slot];

                                value = objQuote.calculateProfit(cf, costSelected, retail, disc); // cf, costselected, retail, disc
                                e.Value = value.ToString();
                                break;
                            }

                        case "Mfg Sku":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[31].ToString();
                            break;
                        case "Mfg Description":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[44].ToString();
                            break;
                        case "Mfg Name":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[30].ToString();
                            break;
                        case "Exported":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[46].ToString();
                            break;
                        case "Usage": // 48
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[48].ToString();
                            break;
                        case "Tax3": // 49
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[49].ToString();
                            break;
                        case "Discount": // 50
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[50].ToString();
                            break;
                        case "QMultiple":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[55].ToString();
                            break;
                        case "xQty":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[56].ToString();
                            break;
                        case "RCost":
                            value = (double)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[57];
                            value = Math.Round(value, 2);
                            e.Value = value.ToString();
                            break;
                        case "MCost":
                            value = (double)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[58];
                            value = Math.Round(value, 2);
                            e.Value = value.ToString();
                            break;
                        case "CostCol":
                            {
                                // Only 2 and 3 have their own labels. Type 1 and any unexpected
                                // value both show Avg, which matches the Profit case falling back
                                // to index 3.
                                int costId = 1;
                                costId = (int)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[59];

                                switch (costId)
                                {
                                    case 2:
                                        e.Value = "Replace";
                                        break;
                                    case 3:
                                        e.Value = "Mrkt";
                                        break;
                                    default: // avg cost
                                        e.Value = "Avg";
                                        break;
                                }
                                break;
                            }
                        case "PUnit":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[60].ToString();
                            break;
                        case "PQty":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[61].ToString();
                            break;
                        case "Converted":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[62].ToString();
                            break;
                        case "List": // 63
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[63].ToString();
                            break;
                        case "CF": // 64
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[64].ToString();
                            break;
                        case "SFL": // 65
                            {
                                // Stays NA when no tblSellFactorLevels row has the ID stored at
                                // index 65.
                                string sfPercent = "NA";
                                int iDx = 0;

                                iDx = (int)objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[65];
                                // strExpr and foundRows are shared form fields, also written by
                                // the type-ahead handlers.
                                strExpr = "ID = " + iDx;

                                foundRows = objQuote.objData.dsData.Tables["tblSellFactorLevels"].Select(strExpr);

                                // If several rows match, the third column of the last one wins.
                                foreach (DataRow currentRow in foundRows)
                                {
                                    sfPercent = currentRow[2].ToString();
                                }

                                e.Value = sfPercent;
                                break;
                            }
                        case "Wt":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[66].ToString();
                            break;
                        case "Style":
                            e.Value = objQuote.dsQuote.Tables[strTable].Rows[e.Row].ItemArray[32].ToString();
                            break;
                    }

                }
                catch (System.Exception ex)
                {
                    // strMsg is a form field, and this line appends to whatever text it already
                    // holds.
                    strMsg = strMsg + ex.Message + "\nError on Process #" + iProcessNumber;
                    objMisc.displayMessage(strMsg, "F_Quote:c1G UCF", true, true);
                }
            }
            #endregion
            #region listTypeAhead
            /// <summary>
            /// Applies the double-clicked suggestion to the order row in currentGridRow. A row that
            /// already has a Sku goes through mapping: when allowed, and when MapToUserSku
            /// succeeds, the row takes the stock item's data, other lines with the typed Sku are
            /// mapped as well, and the units are converted or the line repriced. A row with an
            /// empty Sku is filled from a stock item found by Sku or by description. The finally
            /// block runs on every path, early returns included.
            /// </summary>
            private void listTypeAhead_DoubleClick(System.Object sender, System.EventArgs e)
            {
                string query = "";
                string descr = "";
                string mappedStockSku = "";
                string description = "";

                try
                {
                    // With nothing selected, none of the row work runs, but the list is still
                    // cleared and the edit flag reset below.
                    if (listTypeAhead.SelectedIndex >= 0)
                    {
                        string original = listTypeAhead.SelectedItem.ToString();

                        // An empty entry returns at once, leaving the list open and
                        // GridInEditModeYN unchanged.
                        if (string.IsNullOrEmpty(original))
                        {
                            return;
                        }

                        // The row's Sku decides the path: a non-empty Sku means an existing line
                        // being mapped to a stock item, an empty one means a new line.
                        query = objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][1].ToString(); // 1-Sku

                        // Read before UpdateRecordNewSku replaces the row's values, so the earlier
                        // xQty can be carried over.
                        double xQtyWas = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][56];

                        if (query.Length > 0)
                        {
                            // Project, description, unit, UniqueID, cost column and pricing unit
                            // are all captured here because the row is overwritten by the new
                            // stock item below.
                            string project = objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][0].ToString();
                            // The typed description is kept together with the query so both can be
                            // put back if mapping is refused.
                            descr = objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][2].ToString();
                            string unitWas = objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][7].ToString();
                            int uniqueID = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][51];
                            int costColumn = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][59];
                            string tmpUm = objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][60].ToString();
                            // The price type that UpdateRecordPricing uses when the units already
                            // match.
                            int newPriceType = 8; // 'price level'

                            // When currentGridCol is 1, the chosen text is treated as a
                            // description and turned into its stock Sku through getStockSku.
                            // Otherwise the text is used as the Sku itself.
                            if (currentGridCol == 1) // 1 SKU, 2 Desc
                            {
                                description = original;
                                mappedStockSku = objData.getStockSku(description);
                            }
                            else
                            {
                                mappedStockSku = original;
                            }

                            // MAPPING considerations
                            if (AllowMapping(mappedStockSku, query, project))
                            {
                                // If MapToUserSku returns false, nothing in the row changes here,
                                // but totals, rebind and the modified flag still follow after this
                                // block.
                                if (objData.MapToUserSku(query, mappedStockSku, descr, project, panel1))
                                {
                                    // The stock Sku is passed through format_string before it goes
                                    // into the Sku filter. UpdateRecordNewSku then replaces the
                                    // row with that stock item and keeps xQtyWas.
                                    string formattedSku = objMisc.format_string(mappedStockSku, 1);
                                    objQuote.UpdateRecordNewSku("Sku = '" + formattedSku + "'", currentGridRow, xQtyWas);
                                    MapSameQuoteRecords(query, mappedStockSku);

                                    objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][41] = false;
                                    bool umConverted = false;
                                    // The unit and description now come from the stock item, so
                                    // the row's old unit, taken from index 7 before the
                                    // replacement, can be compared with the stock unit.
                                    tmpUm = objData.getStockUnit(mappedStockSku);
                                    description = objData.getStockDescription(mappedStockSku);
                                    clsUMconversion objUM = new clsUMconversion(objData.dsData);

                                    /*********************************************************************************************************/
                                    /******** CONVERT PRICE AND ADJUST QTY IF NECESSARY ******************************************************/
                                    /*********************************************************************************************************/
                                    if (!objUM.COMPARE_UM(unitWas, tmpUm))
                                    {
                                        // Only when CONVERT succeeds are the pricing unit (60),
                                        // the recalculated pricing quantity (61) and the converted
                                        // flag (62) written, on the grid's current row. If it
                                        // fails, the line keeps the prices set by
                                        // UpdateRecordNewSku and neither repricing call runs.
                                        if (objUM.CONVERT(true, project, mappedStockSku, description, unitWas, tmpUm))
                                        {
                                            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][60] = tmpUm;
                                            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][61] = objQuote.RECALCULATE_PQTY(mappedStockSku, project, xQtyWas);
                                            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][62] = true;

                                            // Prices are recalculated for the line with this
                                            // uniqueID, and umConverted lets the same
                                            // recalculation reach the other lines with this Sku
                                            // below.
                                            objQuote.RECALCULATE_PQTY_PRICES(uniqueID);
                                            umConverted = true;
                                        }
                                    }
                                    else
                                    {
                                        // When the units already match, the line is repriced at
                                        // price type 8 with its original cost column and xQty.
                                        objQuote.UpdateRecordPricing(uniqueID, newPriceType, costColumn, xQtyWas);
                                    }

                                    // MapSameQuoteRecords runs a second time, after the unit and
                                    // price changes.
                                    MapSameQuoteRecords(query, mappedStockSku);

                                    if (umConverted)
                                    {
                                        // The pricing values of other lines with this stock Sku
                                        // and project are recalculated only after a successful
                                        // conversion.
                                        objQuote.RECALCULATE_PVALUES_SAME_SKUS(mappedStockSku, project, tmpUm, uniqueID);
                                    }
                                }
                            }
                            else
                            {
                                // restore row because we are NOT allowed to map
                                objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][1] = query;
                                // Puts back the Sku and description captured above. The return
                                // skips totals and rebind, but the finally block still runs.
                                objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][2] = descr;

                                ClearListbox();

                                GridInEditModeYN = false;
                                return;
                            }
                        }
                        else
                        {
                            /**************** NEW ITEM *******************/
                            string value = objMisc.format_string(original, 1);

                            // The text is matched by Sku by default. When currentGridCol is 1 it
                            // is matched by description instead, as in the mapping path.
                            string expr1 = "Sku = '" + value + "'";

                            if (currentGridCol == 1) // 1 SKU, 2 Desc
                            {
                                expr1 = "Description = '" + value + "'";
                            }

                            // If testForStockItem finds no match, the row is left as it was, but
                            // totals and rebind still run.
                            if (objQuote.testForStockItem(expr1))
                            {
                                // serialize_tblOrder runs before the row is replaced by the stock
                                // item.
                                serialize_tblOrder();

                                if (currentGridCol == 1)
                                {
                                    string foundSku = "";
                                    strExpr = "Description = '" + value + "'";

                                    // If several products share the description, the Sku of the
                                    // last one (column 0) is used. With no match, the filter
                                    // becomes Sku = ''.
                                    foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
                                    foreach (DataRow currentRow in foundRows)
                                    {
                                        foundSku = currentRow[0].ToString();
                                    }

                                    string formattedSku = objMisc.format_string(foundSku, 1);
                                    objQuote.UpdateRecordNewSku("Sku = '" + formattedSku + "'", currentGridRow, xQtyWas);
                                }
                                else
                                {
                                    objQuote.UpdateRecordNewSku("Sku = '" + value + "'", currentGridRow, xQtyWas);
                                }
                            }
                        }

                        // Every path that did not return early refreshes totals and rebinds the
                        // grid, so the changed row is shown.
                        displayTotals();
                        rebindGrid();
                        this.c1GridOrder.Focus();
                        objQuote.QuoteModifiedYN = true;
                    }
                    ClearListbox();
                    GridInEditModeYN = false;
                }
                catch (System.Exception ex)
                {
                    objMisc.displayMessage(ex.Message, "F_Quote:lTA DC", true, true);
                }
                finally
                {
                    // Runs after success, an early return or an error alike.
                    objQuote.DISPLAY_GROUP_SORT_INFO();
                }
            }

            /// <summary>
            /// Enter in the suggestion list does the same work as listTypeAhead_DoubleClick. The
            /// difference is that it focuses the grid first and then calls c1GridOrder.Rebind(true)
            /// instead of rebindGrid. Escape closes the list and returns focus to the grid. Other
            /// keys only run the finally block.
            /// </summary>
            private void listTypeAhead_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
            {
                string strQuery = "";
                string strDescr = "";

                string mappedStockSku = "";
                string strDescription = "";

                try
                {
                    if (e.KeyChar == (char)Keys.Enter)
                    {
                        if (listTypeAhead.SelectedIndex >= 0) // if user has selected an item from the type ahead in the list
                        {
                            string original = listTypeAhead.SelectedItem.ToString();

                            if (string.IsNullOrEmpty(original))
                            {
                                return;
                            }

                            strQuery = objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][1].ToString(); // 1-Sku

                            // Read before UpdateRecordNewSku replaces the row, so the earlier xQty
                            // carries over to the new item and to the pricing calls.
                            double xQtyWas = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][56];

                            if (strQuery.Length > 0)
                            {
                                // Project, description, unit, UniqueID, cost column and pricing
                                // unit are captured before the row is overwritten by the new stock
                                // item below.
                                string project = objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][0].ToString();
                                strDescr = objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][2].ToString();
                                string unitWas = objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][7].ToString();
                                int uniqueID = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][51];
                                int costColumn = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][59];
                                string tmpUm = objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][60].ToString();
                                int newPriceType = 8; // 'price level'

                                if (currentGridCol == 1) // 1 SKU, 2 Desc
                                {
                                    strDescription = original;
                                    mappedStockSku = objData.getStockSku(strDescription);
                                }
                                else
                                {
                                    mappedStockSku = original;
                                }

                                // MAPPING considerations
                                if (AllowMapping(mappedStockSku, strQuery, project))
                                {
                                    // The same mapping sequence as listTypeAhead_DoubleClick:
                                    // replace the row, map matching lines, then convert units or
                                    // reprice.
                                    if (objData.MapToUserSku(strQuery, mappedStockSku, strDescr, project, panel1))
                                    {
                                        string formattedSku = objMisc.format_string(mappedStockSku, 1);
                                        objQuote.UpdateRecordNewSku("Sku = '" + formattedSku + "'", currentGridRow, xQtyWas);
                                        MapSameQuoteRecords(strQuery, mappedStockSku);

                                        objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][41] = false;
                                        bool umConverted = false;
                                        tmpUm = objData.getStockUnit(mappedStockSku);
                                        strDescription = objData.getStockDescription(mappedStockSku);
                                        clsUMconversion objUM = new clsUMconversion(objData.dsData);

                                        /*********************************************************************************************************/
                                        /******** CONVERT PRICE AND ADJUST QTY IF NECESSARY ******************************************************/
                                        /*********************************************************************************************************/
                                        if (!objUM.COMPARE_UM(unitWas, tmpUm))
                                        {
                                            // As in the double-click path, a failed CONVERT leaves
                                            // the row's unit fields and prices as
                                            // UpdateRecordNewSku set them.
                                            if (objUM.CONVERT(true, project, mappedStockSku, strDescription, unitWas, tmpUm))
                                            {
                                                objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][60] = tmpUm;
                                                objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][61] = objQuote.RECALCULATE_PQTY(mappedStockSku, project, xQtyWas);
                                                objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][62] = true;

                                                objQuote.RECALCULATE_PQTY_PRICES(uniqueID);
                                                umConverted = true;
                                            }
                                        }
                                        else
                                        {
                                            // When the units already match, the line is repriced
                                            // at price type 8 with its original cost column and
                                            // xQty.
                                            objQuote.UpdateRecordPricing(uniqueID, newPriceType, costColumn, xQtyWas);
                                        }

                                        MapSameQuoteRecords(strQuery, mappedStockSku);

                                        if (umConverted)
                                        {
                                            objQuote.RECALCULATE_PVALUES_SAME_SKUS(mappedStockSku, project, tmpUm, uniqueID);
                                        }
                                    }
                                }
                                else
                                {
                                    // restore row because we are NOT allowed to map
                                    objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][1] = strQuery;
                                    // Puts back the typed Sku and description, then returns
                                    // without totals or rebind. The finally block still runs.
                                    objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][2] = strDescr;

                                    ClearListbox();

                                    GridInEditModeYN = false;
                                    return;
                                }
                            }
                            else
                            {
                                /**************** NEW ITEM *******************/
                                string value = objMisc.format_string(original, 1);

                                string expr1 = "Sku = '" + value + "'";

                                if (currentGridCol == 1) // 1 SKU, 2 Desc
                                {
                                    expr1 = "Description = '" + value + "'";
                                }

                                // No match leaves the row untouched, while totals and rebind below
                                // still run.
                                if (objQuote.testForStockItem(expr1))
                                {
                                    serialize_tblOrder();

                                    if (currentGridCol == 1)
                                    {
                                        string foundSku = "";
                                        strExpr = "Description = '" + value + "'";

                                        foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
                                        foreach (DataRow currentRow in foundRows)
                                        {
                                            foundSku = currentRow[0].ToString();
                                        }

                                        string formattedSku = objMisc.format_string(foundSku, 1);
                                        objQuote.UpdateRecordNewSku("Sku = '" + formattedSku + "'", currentGridRow, xQtyWas);
                                    }
                                    else
                                    {
                                        objQuote.UpdateRecordNewSku("Sku = '" + value + "'", currentGridRow, xQtyWas);
                                    }
                                }
                            }

                            displayTotals();
                            c1GridOrder.Focus();
                            c1GridOrder.Rebind(true);
                            objQuote.QuoteModifiedYN = true;
                        }
                        // After Enter, the list is always closed and the edit flag reset, whether
                        // or not an item was selected.
                        ClearListbox();
                        GridInEditModeYN = false;
                    }

                    if (e.KeyChar == (char)Keys.Escape)
                    {
                        ClearListbox();
                        c1GridOrder.Focus();
                        GridInEditModeYN = false;
                    }
                }
                catch (System.Exception ex)
                {
                    objMisc.displayMessage(ex.Message, "F_Quote:TA KP", true, true);
                }
                finally
                {
                    objQuote.DISPLAY_GROUP_SORT_INFO();
                }
            }

            /// <summary>
            /// Leaving the list closes it and resets GridInEditModeYN, so the grid's row-change
            /// handling can clear the list again.
            /// </summary>
            private void listTypeAhead_Leave(System.Object sender, System.EventArgs e)
            {
                ClearListbox();
                GridInEditModeYN = false;
            }
            #endregion
            #endregion

            #region Sub Routines
            #region TypeAHead Interface
            /// <summary>
            /// Inserts one character into arrFilter just right of the caret and moves the caret
            /// past it. For example, with ["A","B"] and position 1, Count equals position+1, so "C"
            /// is appended, giving ["A","B","C"] with the caret at 2. With position -1, it is
            /// inserted at 0, giving ["C","A","B"] with the caret at 0. The suggestions are then
            /// rebuilt.
            /// </summary>
            private void addCharacter(int GridColID, int characterPosition, string strCharacter)
            {
                try
                {
                    // Positions below -1 are ignored: nothing is added and the caret does not
                    // move.
                    if (characterPosition < -1) { return; }

                    if ((arrFilter.Count == (characterPosition + 1)))
                    {
                        arrFilter.Add(strCharacter);
                    }
                    else
                    {
                        arrFilter.Insert(characterPosition + 1, strCharacter);
                    }

                    // The field is incremented, not the parameter, so this only tracks the insert
                    // when the caller passes currentCharacterPostion, as KeyDown does.
                    currentCharacterPostion++;

                    // Suggestions are refreshed after every added character, with the grid column
                    // passed on.
                    populateSQLsearchListbox(GridColID);
                }
                catch (System.Exception ex)
                {
                    objMisc.displayMessage(ex.Message, "F_Quote:Add C", true, true);
                }
            }
            #endregion
            #endregion
        }
    }
}
