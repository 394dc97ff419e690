/*
 * Event handlers for the quote form. They cover loading and closing, undo, the bulk actions chosen
 * in the cboModifyAll combo box, and the grid context-menu actions that add, delete, substitute
 * and map rows of tblOrder in objQuote.dsQuote. Most handlers that change data follow one path.
 * They check the grid selection and the current row, then ask the user through dialogs. After that
 * they call serialize_tblOrder, let objQuote make the change, and refresh totals and the grid
 * before setting QuoteModifiedYN. The handlers reuse the form-level fields strMsg, strExpr,
 * strSort and foundRows, so these hold only what the last step wrote. Exceptions are caught and
 * shown through objMisc.displayMessage, each under its own short tag.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
  public partial class frmQuote_V2 : System.Windows.Forms.Form
  {
    /// <summary>
    /// Sizes the form 6 pixels smaller than its parent in each direction and pins it to the
    /// parent's top-left corner. It then runs the setup steps in order. The paths are set before
    /// anything else, and the combo is filled before setControls applies mode 0. The grids are
    /// bound before ClearMembers runs. SetFocusToGrandTotalYN is true only while these steps run
    /// and is reset to false at the end.
    /// </summary>
    private void frmQuote_V2_Load(object sender, System.EventArgs e)
    {
      Width = Parent.Size.Width - 6;
      Height = Parent.Size.Height - 6;
      Location = new Point(0, 0);

      SetFocusToGrandTotalYN = true;

      SetPaths();

      // Mode 0 has to be in iCurrentMode before setControls reads it.
      iCurrentMode = 0;
      PopulateCboModifyAll();
      setControls(iCurrentMode);
      // Both undo and redo buttons start hidden; the load handler never shows them again.
      btnRedo.Visible = false;
      btnUndo.Visible = false;
      BindGrids();
      ClearMembers();

      SetFocusToGrandTotalYN = false;
    }
    /// <summary>
    /// Calls objQuote.checkOrderStatus(true) before the quote object is released. After objQuote is
    /// set to null below, any later handler that touches objQuote would fail.
    /// </summary>
    private void frmQuote_V2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      objQuote.checkOrderStatus(true);
      // The modification history may never have been created, so it is only cleared when it
      // exists.
      if (objModificationHistory != null) { objModificationHistory.ClearMembers(); }
      objQuote = null;
    }
    /// <summary>
    /// Does nothing unless the history reports an undo is available.
    /// </summary>
    private void btnUndo_Click(object sender, System.EventArgs e)
    {
      if (objModificationHistory.CanUndo)
      {
        // UndoRedoYN is true only while the history replays the previous change. This lets other
        // code tell a replay from a user edit.
        UndoRedoYN = true;
        objModificationHistory.Undo();
        UndoRedoYN = false;

        // After the undo, tblOrder is repopulated so the grid shows the restored data, focus
        // returns to the default control, and the undo is written to the quote log.
        repopulate_tblOrder();
        setFocusToDefaultControl();

        strMsg = "Previous change Undone !";
        objQuote.addQuoteLogEntry(strMsg, "F_Quote:Undo", false);
      }
    }
    private void btnRedo_Click(object sender, System.EventArgs e)
    {
    }
    /// <summary>
    /// Runs the bulk action picked in cboModifyAll, with each combo index selecting one case. A
    /// return inside the try still runs the finally block, so the combo is always reset to no
    /// selection and the wait cursor is cleared. The user must pick again to repeat an action.
    /// OSE_UpdatePriceStatementAll runs only when a case reaches its break, not when a case returns
    /// early.
    /// </summary>
    private void btnModifyAll_Click(object sender, System.EventArgs e)
    {
      int iSelection = 0;
      double dNewRate = -1;
      string strInput2 = "";
      ArrayList list = new ArrayList();

      try
      {
        // With no selection the index is -1, and the user only sees a cancel message.
        if (cboModifyAll.SelectedIndex == -1)
        {
          strMsg = "No option was selected.";
          strMsg += "\nOperation Cancelled !";
          objMisc.displayMessage(strMsg, "Modify All records", false, false);
          return;
        }

        switch (cboModifyAll.SelectedIndex)
        {
          case 0:  // "Apply Current Prices to all records"
            Cursor.Current = Cursors.WaitCursor;
            ApplyCurrentPricing();
            break;
          case 1:  // "Recalculate Retail Values (same cost column)"
            // The price-changing cases 1, 2, 3 and 6 are refused while sensitive prices are
            // hidden.
            if (objData.HideSensitivePricesYN)
            {
              strMsg = "Option disallowed.";
              strMsg += "\nOperation Cancelled !";
              objMisc.displayMessage(strMsg, "Modify All records", false, false);
              return;
            }
            iSelection = 0;
            strInput2 = "";

            var c1QuickText = "";
            // The cost columns offered depend on the version string. "DTC" or "DTF", in any letter
            // case, offers only Average; any other value offers Average, Replacement and Market.
            clsVersion objVersion = new clsVersion();
            c1QuickText = objVersion.CompilerVersion;
            if (c1QuickText.ToUpper() == "DTC" || c1QuickText.ToUpper() == "DTF")
            {
              list.Add("Average");
            }
            else
            {
              list.Add("Average");
              list.Add("Replacement");
              list.Add("Market");
            }

            var frmInput = new frmListInput("Select Cost Column to calculate Prices",
                list);
            frmInput.ShowDialog();
            strInput2 = frmInput.InputName;
            frmInput.Dispose();
            // An empty choice from the list dialog ends the action before any cursor change or
            // data change.
            if (string.IsNullOrEmpty(strInput2)) { return; }

            Cursor.Current = Cursors.WaitCursor;

            // Each list text maps to a cost column number: Average is 1, Replacement is 2 and
            // Market is 3.
            switch (strInput2)
            {
              case "Average":
                iSelection = 1;
                break;
              case "Replacement":
                iSelection = 2;
                break;
              case "Market":
                iSelection = 3;
                break;
            }

            ChangeCostColumn(iSelection, true);
            break;
          case 2:  // "Change Margin %"
            if (objData.HideSensitivePricesYN)
            {
              strMsg = "Option disallowed.";
              strMsg += "\nOperation Cancelled !";
              objMisc.displayMessage(strMsg, "Modify All records", false, false);
              return;
            }
            dNewRate = -1;
            // A result of -1 ends the action with no change.
            dNewRate = objMisc.displayNumericDialogbox("Enter Rate", true);
            if (dNewRate == -1) { return; }

            // A margin of exactly 100 is accepted, but 100.5 is refused with a message.
            if (dNewRate > 100)
            {
              strMsg = "+100% Margin not allowed ";
              strMsg += "\nOperation Cancelled !";
              objMisc.displayMessage(strMsg, "Modify All records", false, false);
              return;
            }

            // serialize_tblOrder is called only after every check and dialog has passed, so a
            // cancelled action never reaches it.
            serialize_tblOrder();

            Cursor.Current = Cursors.WaitCursor;
            // applyRate(true, ...) is used for margin here and applyRate(false, ...) for mark-up
            // in case 3. The totals and grid are refreshed only when applyRate returns true.
            if (objQuote.applyRate(true, dNewRate))
            {
              displayTotals();
              rebindGrid();
              objQuote.QuoteModifiedYN = true;
            }
            break;
          case 3:  // "Change Mark-up %"
            if (objData.HideSensitivePricesYN)
            {
              strMsg = "Option disallowed.";
              strMsg += "\nOperation Cancelled !";
              objMisc.displayMessage(strMsg, "Modify All records", false, false);
              return;
            }
            dNewRate = -1;
            // Unlike the margin case, mark-up has no upper limit, so any value other than -1 goes
            // on to applyRate.
            dNewRate = objMisc.displayNumericDialogbox("Enter Rate", true);
            if (dNewRate == -1) { return; }

            serialize_tblOrder();

            Cursor.Current = Cursors.WaitCursor;
            if (objQuote.applyRate(false, dNewRate))
            {
              displayTotals();
              rebindGrid();
              objQuote.QuoteModifiedYN = true;
            }
            break;
          case 4:  // "Change Price Level..."
            iSelection = 0;
            strInput2 = "";

            // With no products the price-level list is not offered at all.
            if (objData.dsData.Tables["tblProducts"].Rows.Count == 0)
            {
              strMsg = "No Price Levels available (no Products exist in Database).\nOperation Cancelled !";
              objMisc.displayMessage(strMsg, "Modify All records", false, false);
              return;
            }

            strExpr = "UID > 0";
            strSort = "UID Asc";
            // The list shows column 1 of every price-level row whose UID is above 0, in UID order.
            foundRows = objData.dsData.Tables["tblPriceLevelFactorValues"].Select(strExpr, strSort);
            foreach (DataRow myRow in foundRows)
            {
              list.Add(myRow[1]);
            }

            var frmInput2 = new frmListInput("Select a Price Level",
                list);
            frmInput2.ShowDialog();
            strInput2 = frmInput2.InputName;
            frmInput2.Dispose();

            if (string.IsNullOrEmpty(strInput2)) { return; }

            // Single quotes in the chosen name are doubled so the filter expression stays valid.
            // For example, O'Neil becomes 'O''Neil'.
            strExpr = "Name = '" + strInput2.Replace("'", "''") + "'";
            foundRows = objData.dsData.Tables["tblPriceLevelFactorValues"].Select(strExpr);
            // When several rows share the chosen name, the column 0 value of the last one is used.
            foreach (DataRow myRow in foundRows)
            {
              iSelection = (int)myRow[0];
            }

            // The retail change runs only when the lookup found a level above 0; otherwise nothing
            // changes.
            if (iSelection > 0)
            {
              serialize_tblOrder();

              Cursor.Current = Cursors.WaitCursor;
              objQuote.SetNewRetailFromPriceLevel(iSelection, "");
              displayTotals();
              rebindGrid();
              objQuote.QuoteModifiedYN = true;
            }
            break;
          case 5:  // "Override Suggested Quantity...Multiplier"
            iSelection = 0;
            // The entered value is truncated to an int. For example, 2.7 becomes 2, and 0.5
            // becomes 0, which skips the update.
            dNewRate = objMisc.displayNumericDialogbox("Enter Multiplier value", false);
            iSelection = (int)dNewRate;
            if (iSelection > 0)
            {
              serialize_tblOrder();

              Cursor.Current = Cursors.WaitCursor;
              if (objQuote.ApplyQtyMuliplier(iSelection))
              {
                displayTotals();
                rebindGrid();
                objQuote.QuoteModifiedYN = true;
              }
            }
            break;
          case 6: // Apply [ global ] Discount on Retail Price
            if (objData.HideSensitivePricesYN)
            {
              strMsg = "Option disallowed.";
              strMsg += "\nOperation Cancelled !";
              objMisc.displayMessage(strMsg, "Modify All records", false, false);
              return;
            }
            dNewRate = -1;
            // A result of -1 ends the action; any other value is passed to ApplyRetailDiscount,
            // and the grid refreshes only when that returns true.
            dNewRate = objMisc.displayNumericDialogbox("Enter Discount %", true);
            if (dNewRate == -1) { return; }

            serialize_tblOrder();

            Cursor.Current = Cursors.WaitCursor;
            if (objQuote.ApplyRetailDiscount(dNewRate))
            {
              displayTotals();
              rebindGrid();
              objQuote.QuoteModifiedYN = true;
            }
            break;
          case 7: // Apply Sell Factors
            // iSelection starts at 1, so it stays 1 if no sell-factor row matches the chosen
            // display name.
            iSelection = 1;
            // The level list shows column 2 of each row of tblSellFactorLevels in the quote's own
            // data set.
            foreach (DataRow myRow in objQuote.objData.dsData.Tables["tblSellFactorLevels"].Rows)
            {
              list.Add(myRow[2]);
            }

            var frmInput3 = new frmListInput("Select Sell Factor Level",
                  list);
            frmInput3.ShowDialog();
            strInput2 = frmInput3.InputName;
            frmInput3.Dispose();

            if (string.IsNullOrEmpty(strInput2))
            {
              return;
            }

            // The chosen display name is quoted with doubled single quotes, and the column 0 value
            // of the last matching row becomes the level number.
            strExpr = "DisplayName = '" + strInput2.Replace("'", "''") + "'";
            foundRows = objQuote.objData.dsData.Tables["tblSellFactorLevels"].Select(strExpr);
            foreach (DataRow myRow in foundRows)
            {
              iSelection = (int)myRow[0];
            }

            // The list is emptied and reused to collect each style found in column 32 of tblOrder,
            // with no duplicates.
            strInput2 = "";
            list.Clear();
            list.TrimToSize();
            foreach (DataRow myRow in objQuote.dsQuote.Tables["tblOrder"].Rows)
            {
              var strTemp = myRow[32].ToString();
              if (!string.IsNullOrEmpty(strTemp))
              {
                // Only texts holding both brackets count. The style is the trimmed text before the
                // first "[", so "Oak [Premium]" gives "Oak".
                if (strTemp.Contains("[") && strTemp.Contains("]"))
                {
                  int index = -1;
                  var strStyle = "";
                  index = strTemp.IndexOf("[");
                  if (index > -1)
                  {
                    strStyle = strTemp.Substring(0, index);
                    strStyle = strStyle.Trim();
                  }
                  index = -1;
                  index = list.IndexOf(strStyle);
                  if (index == -1)
                  {
                    list.Add(strStyle);
                  }
                } // if special style exists
              } // end check for null value
            } // end for iterator

            // With no styles found the action stops. With one style it is used without asking.
            // With two or more, "ALL" is added as a choice and the user picks one.
            if (list.Count == 0)
            {
              strMsg = "No Styles applied to any records.";
              strMsg += "\nOperation Cancelled !";
              MessageBox.Show(strMsg, "Applly Sell Factor", MessageBoxButtons.OK);
              return;
            }
            else if (list.Count > 1)
            {
              //---- Select/Limit to  specific Style
              list.Add("ALL");
              var frmInput4 = new frmListInput("Select Style",
                  list);
              frmInput4.ShowDialog();
              strInput2 = frmInput4.InputName;
              frmInput4.Dispose();
              if (string.IsNullOrEmpty(strInput2))
              {
                return;
              }
            }
            else
            {
              strInput2 = list[0].ToString();
            }

            serialize_tblOrder();

            // Unlike the other price cases, the grid is not rebound here and QuoteModifiedYN is
            // not set in this handler.
            ApplyCostSellFactorValues(iSelection, strInput2);
            displayTotals();
            break;
          case 8: // Applly Shipping
            // Cases 8 to 15 set true or false in columns 42, 43 and 49 of every tblOrder row. They
            // write straight to the rows, with no serialize_tblOrder call, no totals refresh and
            // no QuoteModifiedYN change.
            foreach (DataRow myRow in objQuote.dsQuote.Tables["tblOrder"].Rows)
            {
              myRow[42] = true;
            }
            break;
          case 9: // ASSEMBLY
            foreach (DataRow myRow in objQuote.dsQuote.Tables["tblOrder"].Rows)
            {
              myRow[43] = true;
            }
            break;
          case 10: // Applly Print
            foreach (DataRow myRow in objQuote.dsQuote.Tables["tblOrder"].Rows)
            {
              myRow[49] = true;
            }
            break;
          case 11: // Applly ALL OF IT
            foreach (DataRow myRow in objQuote.dsQuote.Tables["tblOrder"].Rows)
            {
              myRow[42] = true;
              myRow[43] = true;
              myRow[49] = true;
            }
            break;
          case 12: // removeee Shipping
            foreach (DataRow myRow in objQuote.dsQuote.Tables["tblOrder"].Rows)
            {
              myRow[42] = false;
            }
            break;
          case 13: // removeee ASSEMBLY
            foreach (DataRow myRow in objQuote.dsQuote.Tables["tblOrder"].Rows)
            {
              myRow[43] = false;
            }
            break;
          case 14: // removeee Print
            foreach (DataRow myRow in objQuote.dsQuote.Tables["tblOrder"].Rows)
            {
              myRow[49] = false;
            }
            break;
          case 15: // removeee ALL OF IT
            foreach (DataRow myRow in objQuote.dsQuote.Tables["tblOrder"].Rows)
            {
              myRow[42] = false;
              myRow[43] = false;
              myRow[49] = false;
            }
            break;
        } // end switch iterator

        // This runs after every case that reaches its break, including the flag cases 8 to 15.
        OSE_UpdatePriceStatementAll();
      }
      catch (Exception ex)
      {
        objMisc.displayMessage(ex.Message, "F_Quote:bAll_C", true, true);
      }
      finally
      {
        cboModifyAll.SelectedIndex = -1;
        Cursor.Current = Cursors.Default;
      }
    }

    #region  Gridview Context Menu methods

    /// <summary>
    /// Both hide/display menu items defer to DisplayPrices: true shows prices and false hides them.
    /// </summary>
    private void mnuHideDisplay_Display_Click(object sender, System.EventArgs e)
    {
      DisplayPrices(true);
    }

    private void mnuHideDisplay_Hide_Click(object sender, System.EventArgs e)
    {
      DisplayPrices(false);
    }


    /// <summary>
    /// Comment insertion is handled entirely by AddComment.
    /// </summary>
    private void mnuAddComment_Click(object sender, System.EventArgs e)
    {
      AddComment();
    }

    /// <summary>
    /// Adds a stock product at the current grid row. It needs at least one product in tblProducts
    /// and the Default group-sort order. It also refuses when the row before the current grid row
    /// is a comment record of type "Associated Product".
    /// </summary>
    private void mnuAddStockItem_Click(object sender, System.EventArgs e)
    {
      int iGridRow = 0;

      try
      {
        if (objData.dsData.Tables["tblProducts"].Rows.Count == 0)
        {
          strMsg = "No Products to select.\nOperation Cancelled !";
          MessageBox.Show(strMsg, "Add Product", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          return;
        }
        if (!objQuote.DEFAULT_DISPLAY_ORDER())
        {
          strMsg = "Records must be in the 'Default' Group-Sort";
          strMsg += "\norder to add a New record.";
          strMsg += "\n\nOperation Cancelled";
          MessageBox.Show(strMsg, "Add Product", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          return;
        }
        // The row read is currentGridRow - 1, and only when currentGridRow is above 1, so the
        // check is skipped at grid rows 0 and 1.
        if (currentGridRow > 1)
        {
          // Column 22 holds the comment flag as text that Convert.ToBoolean parses; text that is
          // not "True" or "False" throws and lands in the catch.
          bool blnCommentRecordYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow - 1][22].ToString());
          if (blnCommentRecordYN)
          {
            string strCommentType = objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow - 1][52].ToString();
            if (strCommentType == "Associated Product")
            {
              strMsg = "A New Product cannot be added to the current row.";
              strMsg += "\n(current Product has an Associated Comment assigned";
              strMsg += "\nto it). Select another row to insert the New record.";
              strMsg += "\nOperation Cancelled !";
              MessageBox.Show(strMsg, "Add Product", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
              return;
            }
          }
        }

        // The grid row is taken before serialize_tblOrder, which runs only after all the refusal
        // checks have passed.
        iGridRow = c1GridOrder.Row;
        serialize_tblOrder();

        // For example, with 10 rows and the grid on row 10 after paging past the end, the insert
        // position becomes 9.
        if (c1GridOrder.Row > objQuote.dsQuote.Tables["tblOrder"].Rows.Count - 1)
        {
          // Pagedown at last record (beyond valid records in DataTable),
          //  so reset gridview current Row property to last current record value
          iGridRow = objQuote.dsQuote.Tables["tblOrder"].Rows.Count - 1;
        }

        // ProductAdd(true, ...) adds a stock item; the non-stock handler passes false.
        if (objQuote.ProductAdd(true, iGridRow))
        {
          // After the add, the rows are re-sorted by RecordID, then totals and navigation are
          // refreshed. The grid is moved back to the saved row.
          RunSortQuery("RecordID Asc");
          displayTotals();
          setRecordNavControls();

          c1GridOrder.Row = iGridRow;
          objQuote.QuoteModifiedYN = true;
        }
      }
      catch (Exception ex)
      {
        objMisc.displayMessage(ex.Message, "F_Quote:mnuASI C", true, true);
      }
    }

    /// <summary>
    /// Adding several stock items at once is handled entirely by AddMultipleStockItems.
    /// </summary>
    private void mnuAddMutipleStockItems_Click(object sender, System.EventArgs e)
    {
      AddMultipleStockItems();
    }

    /// <summary>
    /// Mirrors the stock-item add, with two differences: it does not require products to exist, and
    /// it calls ProductAdd with false.
    /// </summary>
    private void mnuAddNonStockItem_Click(object sender, System.EventArgs e)
    {
      int iGridRow = 0;

      try
      {
        if (!objQuote.DEFAULT_DISPLAY_ORDER())
        {
          strMsg = "Records must be in the 'Default' Group-Sort";
          strMsg += "\norder to add a New record.";
          strMsg += "\n\nOperation Cancelled";
          MessageBox.Show(strMsg, "Add Product", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          return;
        }
        // As in the stock-item add, a current row whose previous row is an Associated Product
        // comment cannot take the new record.
        if (currentGridRow > 1)
        {
          bool blnCommentRecordYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow - 1][22].ToString());
          if (blnCommentRecordYN)
          {
            string strCommentType = objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow - 1][52].ToString();
            if (strCommentType == "Associated Product")
            {
              strMsg = "A New Product cannot be added to the current row.";
              strMsg += "\n(current Product has an Associated Comment assigned";
              strMsg += "\nto it). Select another row to insert the New record.";
              strMsg += "\nOperation Cancelled !";
              MessageBox.Show(strMsg, "Add Product", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
              return;
            }
          }
        }

        iGridRow = c1GridOrder.Row;
        serialize_tblOrder();

        // The insert position is clamped to the last tblOrder row when the grid has paged past the
        // data.
        if (c1GridOrder.Row > objQuote.dsQuote.Tables["tblOrder"].Rows.Count - 1)
        {
          // Pagedown at last record (beyond valid records in DataTable),
          //  so reset gridview current Row property to last current record value
          iGridRow = objQuote.dsQuote.Tables["tblOrder"].Rows.Count - 1;
        }

        if (objQuote.ProductAdd(false, iGridRow))
        {
          RunSortQuery("RecordID Asc");
          displayTotals();
          setRecordNavControls();

          c1GridOrder.Row = iGridRow;
          objQuote.QuoteModifiedYN = true;
        }
      }
      catch (Exception ex)
      {
        objMisc.displayMessage(ex.Message, "F_Quote:mnuANSI C", true, true);
      }
    }
    /// <summary>
    /// Kit products are added entirely by AddKitProducts, and special-order SKU assignment is done
    /// entirely by AssignToSpecialOrderSku.
    /// </summary>
    private void mnuAddKitItems_Click(object sender, System.EventArgs e)
    {
      AddKitProducts();
    }

    private void mnuAssignToSOS_Click(object sender, System.EventArgs e)
    {
      AssignToSpecialOrderSku();
    }

    /// <summary>
    /// Deletes the selected grid rows through objQuote.ProductDelete, passing the unique IDs of
    /// rows that are neither disabled nor locked.
    /// </summary>
    private void mnuDelete_Click(object sender, System.EventArgs e)
    {
      bool bLastRecord = false;
      int iGridRow = 0;
      ArrayList myList = new ArrayList();

      try
      {
        if (c1GridOrder.SelectedRows.Count == 0)
        {
          strMsg = "No rows were selected.\nOperation Cancelled !";
          objMisc.displayMessage(strMsg, "F_Quote:Delete", false, false);
          return;
        }

        iGridRow = c1GridOrder.Row;
        // Whether the current row is the last one must be known before the delete changes the row
        // count.
        if (iGridRow == objQuote.dsQuote.Tables["tblOrder"].Rows.Count - 1) { bLastRecord = true; }

        serialize_tblOrder();
        // Disabled rows (column 25) and locked rows (column 26) are left out; the UniqueIDs passed
        // on come from column 51.
        foreach (int iRow in c1GridOrder.SelectedRows)
        {
          bool blnDisabledYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][25].ToString());
          bool blnLockedYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][26].ToString());
          // The cast to int throws if column 51 holds a different type; the catch then shows the
          // error and nothing is deleted.
          int iUniqueID = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][51];
          if (!blnDisabledYN && !blnLockedYN)
          {
            myList.Add(iUniqueID);
          }
        }

        // Binding is suspended while ProductDelete changes the table and resumed on both outcomes,
        // so the grid never stays detached.
        c1GridOrder.SuspendBinding();
        if (objQuote.ProductDelete(myList))
        {
          c1GridOrder.ResumeBinding();
          rebindGrid();
          displayTotals();
          setRecordNavControls();

          // SelectedRows is still filled here because it is cleared only after this block. With
          // more than one row selected, focus goes to row 0.
          if (c1GridOrder.SelectedRows.Count > 1)
          {
            c1GridOrder.Row = 0;
          }
          else
          {
            // For example, deleting row 4 of 5 as the last record moves focus to row 3. Deleting a
            // row in the middle keeps focus on the same index, which now shows the next record.
            if (bLastRecord && objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0) { c1GridOrder.Row = iGridRow - 1; }  // delete last record - set focus to last record
            else { c1GridOrder.Row = iGridRow; }  // otherwise put focus on current GridRow position (pointing at another record)
          }
          objQuote.QuoteModifiedYN = true;
        }
        else
        {
          c1GridOrder.ResumeBinding();
        }
        // The selection is cleared whatever ProductDelete returned.
        c1GridOrder.SelectedRows.Clear();
      }
      catch (Exception ex)
      {
        objMisc.displayMessage(ex.Message, "F_Quote:mnuD_C", true, true);
      }
    }

    /// <summary>
    /// Replaces the product of exactly one selected row with a product chosen in frmProductSelect.
    /// Comment records and disabled records are refused. The user chooses whether the change
    /// applies to this row only or to every row with the same Sku.
    /// </summary>
    private void mnuSubstitute_Click(object sender, System.EventArgs e)
    {
      bool bUsingStockedSkuYN = false;
      int iRecordID = 0;
      string strSTOCKED_SKU = "";
      string strOld_Sku = "", strOld_UM = "", strOld_Desc = "";
      double dOldCost = 0;
      ArrayList myListKeys = new ArrayList();

      try
      {
        if (c1GridOrder.SelectedRows.Count == 0)
        {
          strMsg = "No rows were selected.\nOperation Cancelled !";
          MessageBox.Show(strMsg, "Substitute Product", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          return;
        }
        if (c1GridOrder.SelectedRows.Count > 1)
        {
          strMsg = "Only 1 Product can be Substituted at any time.\nOperation Cancelled !";
          MessageBox.Show(strMsg, "Substitute Product", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          return;
        }

        // Column 22 is parsed as the comment flag, the same way the add handlers read it.
        bool blnCommentRecordYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][22].ToString());
        if (blnCommentRecordYN)
        {
          strMsg = "Cannot substitute Comment records.\nOperation Cancelled !";
          MessageBox.Show(strMsg, "Substitute Product", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          return;
        }

        // Column 25 is the disabled flag.
        bool blnDisabledYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][25].ToString());
        if (blnDisabledYN)
        {
          strMsg = "Cannot substitute Disabled records.";
          strMsg += "\nEnable record then substitute it for another Product.";
          strMsg += "\nOperation Cancelled !";
          MessageBox.Show(strMsg, "Substitute Product", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          return;
        }

        // The old Sku, description, unit and cost come from columns 1, 2, 7 and 3 and seed the
        // selection dialog. Column 3 is cast to double, which throws if the stored value has
        // another type.
        strOld_Sku = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][1].ToString();
        strOld_Desc = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][2].ToString();
        strOld_UM = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][7].ToString();
        dOldCost = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][3];

        frmProductSelect objPS = new frmProductSelect(strOld_Sku, strOld_Desc, strOld_UM,
            dOldCost);
        objPS.ShowDialog();
        bUsingStockedSkuYN = objPS.UsingStockedSkuYN;
        myListKeys = objPS.objAL;
        objPS.Dispose();
        // An empty key list from the dialog means nothing was chosen, so the row is left
        // unchanged.
        if (myListKeys.Count == 0)
        {
          return;
        }

        strMsg = "Apply Substitute Product to current record \nonly or ALL records with same Sku ?";
        strMsg += "\n\nClick YES to susbtitute on current record only";
        strMsg += "\nClick NO to susbtitute on ALL records (with same Sku)";
        strMsg += "\nClick CANCEL to keep existing Product";
        // Yes means the current row only, No means every row with the same Sku, and Cancel leaves
        // the product as is.
        DialogResult myDlgResult = MessageBox.Show(strMsg, "Substitute Product", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        if (myDlgResult == DialogResult.Cancel)
        {
          return;
        }

        serialize_tblOrder();

        // The Sku in column 1 and the RecordID in column 23 are read after serialize_tblOrder,
        // from the same current grid row.
        strSTOCKED_SKU = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][1].ToString();
        iRecordID = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][23];

        if (myDlgResult == DialogResult.No)
        {
          // The fifth argument is false here for all rows with the same Sku and true below for the
          // current row only.
          substituteProduct(c1GridOrder.Row, iRecordID, strSTOCKED_SKU, myListKeys, false, bUsingStockedSkuYN);
        }
        else
        {
          substituteProduct(c1GridOrder.Row, iRecordID, strSTOCKED_SKU, myListKeys, true, bUsingStockedSkuYN);
        }
        // Shipping quantities are updated after either branch, before the selection is cleared.
        objQuote.UpdateShippingQty();
        c1GridOrder.SelectedRows.Clear();
      }
      catch (Exception ex)
      {
        objMisc.displayMessage(ex.Message, "F_Quote:mnuS_C", true, true);
      }
    }

    /// <summary>
    /// Maps the single selected row's Sku to a product chosen from tblProducts. The user picks a
    /// category, then a product. The new Sku must pass AllowMapping and objData.MapToUserSku. When
    /// the units differ and can be converted, the sell unit and quantity are converted; otherwise
    /// the pricing is updated.
    /// </summary>
    private void mnuMap_Click(object sender, System.EventArgs e)
    {
      int iKey = 0;
      int iCostCol = 0;
      int iDataRow = 8;  // default = non-stock
      double dOldXQty = 0;
      int iSelectedRow = 0;

      string strNEW_SKU = "", strNew_UM = "";
      string strOld_Sku = "", strOld_UM = "";
      string strOld_Desc = "", strOld_Key = "";
      string strInput = "";
      ArrayList myList = new ArrayList();

      try
      {
        if (c1GridOrder.SelectedRows.Count == 0)
        {
          strMsg = "No record selected.\nOperation Cancelled !";
          objMisc.displayMessage(strMsg, "F_Quote:Map record", false, false);
          return;
        }
        // Unlike the other handlers, a multi-row selection is also cleared before returning.
        if (c1GridOrder.SelectedRows.Count > 1)
        {
          strMsg = "Can ONLY Map 1 record at a time.\nOperation Cancelled !";
          objMisc.displayMessage(strMsg, "F_Quote:Map record", false, false);
          c1GridOrder.SelectedRows.Clear();
          return;
        }

        // Exactly one row is selected here, so the loop reads that row's key, Sku, description,
        // unit, unique ID, old quantity (column 56) and cost column (column 59) once.
        foreach (int iRow in c1GridOrder.SelectedRows)
        {
          strOld_Key = objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][0].ToString();
          strOld_Sku = objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][1].ToString();
          strOld_Desc = objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][2].ToString();
          strOld_UM = objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][7].ToString();
          iKey = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][51];
          dOldXQty = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][56];
          iCostCol = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][59];
          iSelectedRow = iRow;
        }

        //---- if the selected record has no Sku
        if (string.IsNullOrEmpty(strOld_Sku)) { c1GridOrder.SelectedRows.Clear(); return; }

        //---- Get new product definition
        string strCat = "", strTemp = "";
        strExpr = "Category <> ''";
        strSort = "Category ASC";
        foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr, strSort);
        // Rows come sorted by category, so comparing each category with the previous one keeps
        // each name once. For example, A, A, B gives A, B.
        foreach (DataRow myRow in foundRows)
        {
          strCat = myRow[3].ToString();
          if (!string.IsNullOrEmpty(strCat) && strTemp != strCat)
          {
            myList.Add(strCat);
            strTemp = strCat;
          }
        }

        strTemp = "";
        strTemp = objMisc.displayListbox("Select Category", myList);
        myList.Clear();
        myList.TrimToSize();
        // Leaving the category empty widens the product list to every product with a non-empty
        // Sku.
        if (string.IsNullOrEmpty(strTemp))
        {
          strExpr = "Sku <> ''";
        }
        else
        {
          strTemp = objMisc.format_string(strTemp, 1);
          strExpr = "Category = '" + strTemp + "'";  // <<< format is STRING
        }

        strTemp = "";
        strSort = "Description ASC";
        foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr, strSort);
        // Descriptions are sorted, so the same neighbour comparison keeps each description once.
        foreach (DataRow myRow in foundRows)
        {
          strCat = myRow[1].ToString();
          if (!string.IsNullOrEmpty(strCat) && strTemp != strCat)
          {
            myList.Add(strCat);
            strTemp = strCat;
          }
        }
        strTemp = "";
        strTemp = objMisc.displayListbox("Select Product", myList);

        strTemp = objMisc.format_string(strTemp, 1);
        strExpr = "Description = '" + strTemp + "'";
        // When several products share the chosen description, the Sku of the last match is used;
        // no match leaves the new Sku empty and the handler returns.
        foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
        foreach (DataRow myRow in foundRows)
        {
          strNEW_SKU = myRow[0].ToString();
        }
        if (string.IsNullOrEmpty(strNEW_SKU)) { c1GridOrder.SelectedRows.Clear(); return; }

        //---- Execute Map with New product definition
        if (AllowMapping(strNEW_SKU, strOld_Sku, strOld_Key))
        {
          // The record is changed only when MapToUserSku returns true. Either way, the selection
          // is then cleared, totals and navigation are refreshed, and the quote is marked
          // modified.
          if (objData.MapToUserSku(strOld_Sku, strNEW_SKU, strOld_Desc, strOld_Key, panel1))
          {
            // OK to Map selected record's Sku with New Sku 
            strInput = objMisc.format_string(strNEW_SKU, 1);
            // The row is updated from the product whose Sku matches the new Sku, with the old
            // quantity from column 56 passed along.
            objQuote.UpdateRecordNewSku("Sku = '" + strInput + "'", iSelectedRow, dOldXQty);

            MapSameQuoteRecords(strOld_Sku, strNEW_SKU);

            objQuote.dsQuote.Tables["tblOrder"].Rows[iSelectedRow][41] = false;  // set AutoGenerateData to false

            // tblOrder - compare "Sell UM" and "Stock UM" of selected record
            //  (Stock item records will always have a stock UM)
            bool bRECALC_PRICING = false;
            strNew_UM = objData.getStockUnit(strNEW_SKU);
            strTemp = objData.getStockDescription(strNEW_SKU);
            clsUMconversion objUMC = new clsUMconversion(objData.dsData);
            // Unit conversion runs only when the old sell unit and the new stock unit do not
            // compare equal. If CONVERT returns false, neither the conversion steps nor
            // UpdateRecordPricing run.
            if (!objUMC.COMPARE_UM(strOld_UM, strNew_UM))
            {
              //---- "Sell UM" and "Stock UM" differ, invoke UM convert method..
              if (objUMC.CONVERT(true, strOld_Key, strNEW_SKU, strTemp, strOld_UM, strNew_UM))
              {
                // Sets the sell UM to the new stock UM, recalculates the quantity in column 61
                // from the old xQty, and sets column 62 so the quantity popup is shown.
                objQuote.dsQuote.Tables["tblOrder"].Rows[iSelectedRow][60] = strNew_UM;  // Replace "Sell UM" with "Stock UM"
                objQuote.dsQuote.Tables["tblOrder"].Rows[iSelectedRow][61] = objQuote.RECALCULATE_PQTY(strNEW_SKU, strOld_Key, dOldXQty);
                objQuote.dsQuote.Tables["tblOrder"].Rows[iSelectedRow][62] = true;  // display QOP Popup Yes/No messagebox
                objQuote.RECALCULATE_PQTY_PRICES(iKey);
                bRECALC_PRICING = true;
              }
            }
            else
            {
              // With matching units, the row's pricing is recalculated from the old quantity using
              // data row 8 and the row's own cost column.
              objQuote.UpdateRecordPricing(iKey, iDataRow, iCostCol, dOldXQty);
            }//---- END "Sell UM" and "Stock UM" compare

            // The other rows with the old Sku are mapped again after this row's pricing has
            // changed, and the prices of rows with the same new Sku are recalculated only when a
            // unit conversion took place.
            MapSameQuoteRecords(strOld_Sku, strNEW_SKU);
            if (bRECALC_PRICING)
            {
              objQuote.RECALCULATE_PVALUES_SAME_SKUS(strNEW_SKU, strOld_Key, strNew_UM, iKey);
            }
          }

          c1GridOrder.SelectedRows.Clear();
          displayTotals();
          setRecordNavControls();
          objQuote.QuoteModifiedYN = true;
        }
        else
        {
          // When AllowMapping refuses the new Sku, nothing is changed, the selection is cleared
          // and the user is told the record cannot be mapped.
          strMsg = "Record cannot be Mapped.\nOperation Cancelled !";
          objMisc.displayMessage(strMsg, "F_Quote:Map record", false, false);
          c1GridOrder.SelectedRows.Clear();
          return;
        }
      }
      catch (Exception ex)
      {
        objMisc.displayMessage(ex.Message, "F_Quote:Map_C", true, true);
      }
    }

    #endregion  // Gridview Context menu methods
  }
}
