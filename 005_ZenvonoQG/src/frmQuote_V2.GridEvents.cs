/*
 * Backs the order grid on the quote form. Its drop-down, combo and styling handlers all work on
 * the tblOrder row in objQuote.dsQuote that sits at the same index as a grid row. ButtonClick
 * refills the clicked column's value list from lookup tables in objData.dsData, or from three
 * fixed cost names. ComboSelect writes the chosen value back to that row and, for price level,
 * unit and cost column, reprices through objQuote before refreshing totals and rebinding the grid.
 * FetchCellStyle colours each cell from that row's flags and figures. The handlers share the form
 * fields strExpr, strSort, foundRows and strMsg.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;
namespace Zenvono.QG
{
  public partial class frmQuote_V2 : System.Windows.Forms.Form
	{
    //=============================================================
    private void c1GridOrder_ButtonClick(object sender,
                        C1.Win.C1TrueDBGrid.ColEventArgs e)
    {
      string strText = "";

      C1.Win.C1TrueDBGrid.ValueItem obj = null;

      try
      {
        // When the grid counts more rows than tblOrder holds, grid and table indexes may not line
        // up, so the clicked column's value list is emptied and nothing is filled.
        if (c1GridOrder.RowCount > objQuote.dsQuote.Tables["tblOrder"].Rows.Count)
        {
          // The column is looked up again by the caption of the clicked column, so this clears the
          // clicked column's own list.
          c1GridOrder.Columns[c1GridOrder.Columns[e.ColIndex].Caption].ValueItems.Values.Clear();
          return;
        }

        //row is 0 indexed
        if (c1GridOrder.Row > objQuote.dsQuote.Tables["tblOrder"].Rows.Count - 1)
        {
          // Example: with 5 table rows the valid indexes are 0 to 4, so a current row of 5 clears
          // the list and leaves.
          c1GridOrder.Columns[c1GridOrder.Columns[e.ColIndex].Caption].ValueItems.Values.Clear();
          return;
        }

        // Column 22 is the comment flag (it greys the row in FetchCellStyle); a comment row keeps
        // its current list and opens no editing.
        bool commentRecordYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][22].ToString());
        if (commentRecordYN)
          return;
        // Column 25 holds the disabled flag as text parsed by Convert.ToBoolean; an empty or
        // non-boolean value throws and is reported by the catch block.
        bool disabledYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][25].ToString());
        if (disabledYN)
        {
          strMsg = "Record has been DISABLED !\nENABLE record to modify.\nOperation Cancelled !";
          objMisc.displayMessage(strMsg, "Select Drop Down option", false, false);
          // The list is cleared after the message, so a disabled row opens with nothing to pick.
          c1GridOrder.Columns[c1GridOrder.Columns[e.ColIndex].Caption].ValueItems.Values.Clear();
          return;
        }

        int row = c1GridOrder.Row;
        // Captions with no case below leave the column's list as it was.
        switch (c1GridOrder.Columns[e.ColIndex].Caption)
        {
          case "PL":
             // With no products loaded this returns before clearing, so the PL list keeps whatever
             // entries it held before.
             if (objData.dsData.Tables["tblProducts"].Rows.Count == 0)
              return;

            c1GridOrder.Columns["PL"].ValueItems.Values.Clear();

            // Every price level with a positive UID is listed, in ascending UID order.
            strExpr = "UID > 0";
            strSort = "UID Asc";
            foundRows = objData.dsData.Tables["tblPriceLevelFactorValues"].Select(strExpr, strSort);
            foreach (DataRow dr in foundRows)
            {
              strText = dr[1].ToString();

              // Display text and stored value are the same string, so ComboSelect later receives
              // the name and has to map it back to a UID.
              obj = new C1.Win.C1TrueDBGrid.ValueItem(strText, strText);
              c1GridOrder.Columns["PL"].ValueItems.Values.Add(obj);
            }
            break;

          case "PUnit":
            //test if StockItem
            string skuLUX = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][1].ToString();
            skuLUX = objMisc.format_string(skuLUX, 1);
            // testForStockItem is given a filter expression built from the formatted sku of the
            // current row.
            bool ckStockItem = objQuote.testForStockItem("Sku = '" + skuLUX + "'");
            // Stocked products keep their unit, so the PUnit list is cleared and not
            // rebuilt.
            if (ckStockItem)
            {
              strMsg = "Cannot modify Unit value on Stocked Products.\nOperation Cancelled !";
              MessageBox.Show(strMsg, "Modify value", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
              c1GridOrder.Columns["PUnit"].ValueItems.Values.Clear();
              return;
            }

            // Non-stocked rows get the full unit list, one entry per tblUnit row in table order,
            // using column 2 as the text.
            c1GridOrder.Columns["PUnit"].ValueItems.Values.Clear();
            foreach (DataRow dr in objData.dsData.Tables["tblUnit"].Rows)
            {
              strText = dr[2].ToString();
                obj = new C1.Win.C1TrueDBGrid.ValueItem(strText, strText);
              c1GridOrder.Columns["PUnit"].ValueItems.Values.Add(obj);
            }
            return;

          // Category, CPhase and Usage are filled the same way: cleared, then one entry per lookup
          // row from column 1, in table order.
          case "Category":
            c1GridOrder.Columns["Category"].ValueItems.Values.Clear();
            foreach (DataRow dr in objData.dsData.Tables["tblCategories"].Rows)
            {
              strText = dr[1].ToString();
              obj = new C1.Win.C1TrueDBGrid.ValueItem(strText, strText);
              c1GridOrder.Columns["Category"].ValueItems.Values.Add(obj);
            }
            break;

          case "CPhase":
            c1GridOrder.Columns["CPhase"].ValueItems.Values.Clear();
            foreach (DataRow dr in objData.dsData.Tables["tblCPhase"].Rows)
            {
              strText = dr[1].ToString();
              obj = new C1.Win.C1TrueDBGrid.ValueItem(strText, strText);
              c1GridOrder.Columns["CPhase"].ValueItems.Values.Add(obj);
            }
            break;

          case "Usage":
            c1GridOrder.Columns["Usage"].ValueItems.Values.Clear();
            foreach (DataRow dr in objData.dsData.Tables["tblUsage"].Rows)
            {
              strText = dr[1].ToString();
              obj = new C1.Win.C1TrueDBGrid.ValueItem(strText, strText);
              c1GridOrder.Columns["Usage"].ValueItems.Values.Add(obj);
            }
            break;

          case "CostCol":
            c1GridOrder.Columns["CostCol"].ValueItems.Values.Clear();
              // Builds the three fixed entries Avg, Replace and Mrkt in that order; ComboSelect
              // maps them to cost codes 1, 3 and 2 respectively (Avg 1, Replace 2, Mrkt 3).
              for (int i = 1; i < 4; i++)
              {
                strText = "";
                switch (i)
                {
                  case 1:
                    strText = "Avg";
                    break;
                  case 2:
                    strText = "Replace";
                    break;
                  case 3:
                    strText = "Mrkt";
                    break;
                }
                obj = new C1.Win.C1TrueDBGrid.ValueItem(strText, strText);
                c1GridOrder.Columns["CostCol"].ValueItems.Values.Add(obj);
              }
            break;
        }
      }
      catch (Exception ex)
      {
        // The short tag in the title identifies the handler that failed, here ButtonClick.
        objMisc.displayMessage(ex.Message, "F_Quote:c1G BC", true, true);
      }
    }

    //=============================================================
    private void c1GridOrder_ComboSelect(object sender,
                        C1.Win.C1TrueDBGrid.ColEventArgs e)
    {
      string strText = "";

      try
      {
        // Same row-count guard as ButtonClick; nothing is written and the grid is not rebound.
        if (c1GridOrder.RowCount > objQuote.dsQuote.Tables["tblOrder"].Rows.Count)
          return;

        // Project, sku, description, CPhase, comment flag and usage are read before the switch, so
        // later steps see the row as it was before this selection.
        string project = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][0].ToString();
        string sku = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][1].ToString();
        string desc = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][2].ToString();
        string cPhase = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][21].ToString();
        bool commentRecordYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][22].ToString());
        string usage = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][48].ToString();
        // The direct cast needs column 51 to hold a boxed int; uniqueID identifies this row to the
        // objQuote repricing calls.
        int uniqueID = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][51];

        // Comment rows return here, so they are never rebound and never mark the quote as
        // modified.
        if (commentRecordYN)
          return;

        int row = c1GridOrder.Row;
        switch (c1GridOrder.Columns[e.ColIndex].Caption)
        {
          case "PL":
            int plUID;
            strText = c1GridOrder.Columns["PL"].Value.ToString();
            plUID = 0;
            // Single quotes are doubled for DataTable.Select; a name A'B becomes the filter Name =
            // 'A''B'.
            strExpr = "Name = '" + strText.Replace("'", "''") + "'";
            foundRows = objData.dsData.Tables["tblPriceLevelFactorValues"].Select(strExpr);
            // If several price levels share the name, the last match's UID wins; if none match,
            // plUID stays 0 and is still passed on.
            foreach (DataRow dr in foundRows)
            {
              plUID = (int)dr[0];
            }

            // The new retail for this sku is set from the price level before totals are redrawn.
            objQuote.SetNewRetailFromPriceLevel(plUID, sku);
            displayTotals();
            break;

          case "PUnit":
            string uFROM, uTO;
            // uTO is the unit just picked in the cell; uFROM is the row's current unit in column
            // 7.
            uTO = c1GridOrder.Columns["PUnit"].Value.ToString();
            uFROM = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][7].ToString();

            clsUMconversion objUMconversion = new clsUMconversion(objData.dsData);

            //test whether unit is different in order to display conversion message
            if (objUMconversion.COMPARE_UM(uFROM, uTO))
              return;

            // A failed conversion only breaks out of the switch, so the price statement, rebind
            // and modified flag below still run with no unit change written.
            if (!objUMconversion.CONVERT(false, project, sku, desc, uFROM, uTO))
              break;

            // The picked unit goes to column 60; column 7 keeps the original unit.
            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][60] = uTO;

            // Column 56 is the multiple that FetchCellStyle shows under the xQty caption.
            double xQty = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][56];

            // The recalculated quantity is stored in column 61, the value FetchCellStyle reads as
            // PQty, before prices are worked out from it.
            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][61] =
                objQuote.RECALCULATE_PQTY(sku, project, xQty);
            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][62] = true;

            // This row is repriced first, then other rows with the same sku and project are
            // brought into line with the new unit.
            objQuote.RECALCULATE_PQTY_PRICES(uniqueID);

            objQuote.RECALCULATE_PVALUES_SAME_SKUS(sku, project, uTO, uniqueID);
            displayTotals();

            strText = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][21].ToString();
            // The test is case-insensitive, so "postframe-metal" also triggers the detail update.
            if (strText.ToUpper() == "POSTFRAME-METAL")
            {
              objQuote.UpdateLPakDetailRecords();
            }

            break;



          case "Category":
            // The picked category is written unchanged to column 10.
            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][10] =
                                 c1GridOrder.Columns["Category"].Value;
            break;

          case "CPhase":
            strText = objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][21].ToString();
            // Rows whose phase is POSTFRAME-METAL, in any letter case, keep that phase and ignore
            // the selection.
            if (strText.ToUpper() == "POSTFRAME-METAL")
              break;

            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][21] =
                                c1GridOrder.Columns["CPhase"].Value;
            break;

          case "Usage":
            // The picked usage goes to column 48; the price statement below still uses the usage
            // read before this write.
            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][48] =
                                c1GridOrder.Columns["Usage"].Value;
            break;

          case "CostCol":
            int colCostColTO, colValueTO;
            double valueTO;
            // The defaults match Avg, so an unmatched text prices from column 3 with cost code 1.
            colCostColTO = 1;
            colValueTO = 3;
            valueTO = 0d;

            strText = c1GridOrder.Columns["CostCol"].Value.ToString();
            // Each choice pairs the column holding that cost with the code stored in column 59;
            // FetchCellStyle's Profit case maps codes back to these columns.
            switch (strText)
            {
              case "Avg":
                colValueTO = 3;
                colCostColTO = 1;
                break;

              case "Mrkt":
                colValueTO = 58;
                colCostColTO = 3;
                break;

              case "Replace":
                colValueTO = 57;
                colCostColTO = 2;
                break;
            }

            // serialize_tblOrder runs before column 59 or any price changes on this row.
            serialize_tblOrder();
            objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][59] = colCostColTO;

            //recalculate pricing on selected row, still not saved...
            valueTO = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[c1GridOrder.Row][colValueTO];
            objQuote.UpdateRecordPricing(uniqueID, colValueTO, colCostColTO, valueTO);
            displayTotals();

            break;
        }

        // Only ZENVONOTAKEOFF lines refresh the price statement, using the usage and CPhase read
        // before the switch.
        if (project.ToUpper() == "ZENVONOTAKEOFF")
        {
          OSE_UpdatePriceStatement(usage, cPhase);
        }

        // Every branch that did not return ends here, so the grid is rebound and the quote marked
        // modified even when a unit conversion failed.
        rebindGrid();
        objQuote.QuoteModifiedYN = true;
      }

      catch (Exception ex)
      {
        // Tag CS marks failures from the combo selection handler.
        objMisc.displayMessage(ex.Message, "F_Quote:c1G CS", true, true);
      }
    }

    //===========================================================
    private void c1GridOrder_DragEnter(object sender,
                               System.Windows.Forms.DragEventArgs e)
    {
      try
      {
        // Every drag over the grid is offered as a move, whatever data it carries.
        e.Effect = DragDropEffects.Move;
      }
      catch (Exception ex)
      {
        objMisc.displayMessage(ex.Message, "F_Quote:c1G DE", true, true);
      }
    }

    //===========================================================
    private void c1GridOrder_DragDrop(object sender,
                                System.Windows.Forms.DragEventArgs e)
    {
      try
      {
        // The dropped data is not read here; ResetGridDragDrop is the only work done on a drop.
        ResetGridDragDrop();
      }
      catch (Exception ex)
      {
        objMisc.displayMessage(ex.Message, "F_Quote:c1G DD", true, true);
      }
    }

    //=============================================================
    private void c1GridOrder_FetchCellStyle(object sender,
                        C1.Win.C1TrueDBGrid.FetchCellStyleEventArgs e)
    {
      //WHEN "col.CellStyle.Locked != true" IS USED WITH SAME DATA AS STYLE.BACKCOLOR, THEN CELL WILL BE
      //"GRAYED OUT" IF CELL.ISLOCKED
      try
      {
        // A negative row index has no tblOrder row, so the cell keeps its default style.
        if (e.Row < 0)
          return;

        // These guards test the grid's current row, not e.Row, so while the current row is past
        // the table's end no cell is styled at all.
        if (c1GridOrder.RowCount > objQuote.dsQuote.Tables["tblOrder"].Rows.Count)
          return;

        if (c1GridOrder.Row > objQuote.dsQuote.Tables["tblOrder"].Rows.Count - 1)
        //row is indexed to 0
          return;

        // The finally block restores the default cursor on every path, including the early returns
        // above and any exception.
        Cursor.Current = Cursors.WaitCursor;

        /////////////////////////////////////////////
        int rowCount = objQuote.dsQuote.Tables["tblOrder"].Rows.Count;
        // Cells on rows beyond the table keep their default style.
        if (e.Row <= rowCount - 1)
        {
          int costCol = 3;
          double list = 0d;
          double avgCost = 0d;
          double rCost = 0d;
          double mktCost = 0d;
          double margin = 0d;
          double markup = 0d;
          double retail = 0d;
          double qty = 0d;
          double pQty = 0d;
          double total = 0d;

          double multiple = 1d;
          string mCol = "Black";
          bool commentRecordYN = false;
          bool disabledYN = false;
          bool lockedYN = false;
          bool blueYN = false;

          // The direct casts need boxed doubles and ints; a null or differently typed value
          // throws, the catch block reports it, and that cell keeps its default style.
          avgCost = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][3];
          margin = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][4];
          markup = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][5];
          retail = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][6];
          qty = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][8];
          total = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][9];

          mCol = objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][11].ToString();
          commentRecordYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][22].ToString());
          disabledYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][25].ToString());
          lockedYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][26].ToString());
          blueYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][41].ToString());

          // Every figure is read for each cell, even though each caption uses only one or two of
          // them.
          multiple = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][56];

          rCost = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][57];
          mktCost = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][58];
          costCol = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][59];

          pQty = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][61];

          list = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][63];

          switch (c1GridOrder.Columns[e.Col].Caption)
          {
            case "Sku":
              // Order of checks sets priority: comment grey beats disabled or locked, which
              // beat blue, which beats the mCol text colour.
              if (commentRecordYN)
              {
                // Grey text on a grey back makes the sku unreadable on comment rows.
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (disabledYN || lockedYN)
              {
                if (disabledYN)
                {
                  e.CellStyle.ForeColor = Color.WhiteSmoke;
                  e.CellStyle.BackColor = Color.Goldenrod;
                }
                // When a row is both disabled and locked, this runs second, so black wins
                // over goldenrod.
                if (lockedYN)
                {
                  e.CellStyle.ForeColor = Color.WhiteSmoke;
                  e.CellStyle.BackColor = Color.Black;
                }
              }
              else if (blueYN)
              {
                e.CellStyle.ForeColor = Color.Yellow;
                e.CellStyle.BackColor = Color.Navy;
              }

              else if (mCol == "Blue")
              {
                // Column 11 switches the sku text to blue only when it holds exactly "Blue"; any
                // other value gives black.
                e.CellStyle.ForeColor = Color.Blue;
              }

              else
                e.CellStyle.ForeColor = Color.Black;
              break;

            case "Description":
              if (commentRecordYN)
              {
                // Unlike the other columns, comment rows show their description as white on grey,
                // so the comment text stays readable.
                e.CellStyle.ForeColor = Color.White;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (disabledYN || lockedYN)
              {
                if (disabledYN)
                {
                  e.CellStyle.ForeColor = Color.WhiteSmoke;
                  e.CellStyle.BackColor = Color.Goldenrod;
                }
                if (lockedYN)
                {
                  e.CellStyle.ForeColor = Color.WhiteSmoke;
                  e.CellStyle.BackColor = Color.Black;
                }
              }
              break;

            case "AvgCost":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (objData.HideSensitivePricesYN)
                e.CellStyle.ForeColor = e.CellStyle.BackColor;

              else if (avgCost <= 0)
              {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;
              }
              else if (avgCost == retail)
              {
                e.CellStyle.BackColor = Color.YellowGreen;
                e.CellStyle.ForeColor = Color.Yellow;
              }
              break;

            case "Markup":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (objData.HideSensitivePricesYN)
                e.CellStyle.ForeColor = e.CellStyle.BackColor;

              else if (markup <= 0)
              {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;
              }
              break;

            case "Margin":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (objData.HideSensitivePricesYN)
                e.CellStyle.ForeColor = e.CellStyle.BackColor;

              else if (margin <= 0)
              {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;
              }
              break;

            case "Retail":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else
              {
                // Both checks run in turn; with retail 0 and avgCost 5 the first sets yellow-green
                // and the second overwrites it with red.
                if (retail <= avgCost)
                {
                  e.CellStyle.BackColor = Color.YellowGreen;
                  e.CellStyle.ForeColor = Color.Yellow;
                }
                if (retail == 0)
                {
                  e.CellStyle.BackColor = Color.Red;
                  e.CellStyle.ForeColor = Color.White;
                }
              }
              break;

            case "Total":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (total <= 0)
              {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;
              }
              break;

            case "Profit":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }

              else if (objData.HideSensitivePricesYN)
                e.CellStyle.ForeColor = e.CellStyle.BackColor;

              else
              {
                int costColumn = 3;
                double costValue = 0d;
                // Cost code 1, 2 or 3 selects column 3, 57 or 58; any other code falls back to
                // column 3.
                switch (costCol)
                {
                  case 1:
                    costColumn = 3;
                    break;
                  case 2:
                    costColumn = 57;
                    break;
                  case 3:
                    costColumn = 58;
                    break;
                }
                costValue = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][costColumn];
                // Column 50 is the rebate passed with planned quantity, chosen cost and retail to
                // calculateProfit; a profit of 0 or less shows red.
                double rebate = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[e.Row][50];
                double profit = objQuote.calculateProfit(pQty, costValue, retail, rebate);

                if (profit <= 0d)
                {
                  e.CellStyle.BackColor = Color.Red;
                  e.CellStyle.ForeColor = Color.White;
                }
              }
              break;

            case "Tax1":
            case "Tax2":
            case "Tax3":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
                // The three tax captions are the only cells this handler locks: comment rows are
                // locked and all others unlocked on each fetch.
                e.CellStyle.Locked = true;
              }
              else
              {
                e.CellStyle.Locked = false;
              }
              break;

            case "RCost":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (objData.HideSensitivePricesYN)
                e.CellStyle.ForeColor = e.CellStyle.BackColor;

              else if (rCost <= 0)
              {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;
              }
              else if (rCost == retail)
              {
                e.CellStyle.BackColor = Color.YellowGreen;
                e.CellStyle.ForeColor = Color.Yellow;
              }
              break;

            case "MCost":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (objData.HideSensitivePricesYN)
                e.CellStyle.ForeColor = e.CellStyle.BackColor;

              else if (mktCost <= 0)
              {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;
              }
              else if (mktCost == retail)
              {
                e.CellStyle.BackColor = Color.YellowGreen;
                e.CellStyle.ForeColor = Color.Yellow;
              }
              break;

            case "CostCol":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (objData.HideSensitivePricesYN)
                e.CellStyle.ForeColor = e.CellStyle.BackColor;
              // CostCol and CF are only greyed for comment rows or hidden; their values get no
              // colour rule.
              break;

            case "Qty":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (qty <= 0)
              {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;
              }
              break;

            case "xQty":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (multiple <= 0)
              {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;
              }
              break;

            case "PQty":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (pQty == 0)
              {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;
              }
              break;

            case "List":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (objData.HideSensitivePricesYN)
                e.CellStyle.ForeColor = e.CellStyle.BackColor;

              else if (list <= 0)
              {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;
              }
              break;

            case "CF":
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              else if (objData.HideSensitivePricesYN)
                e.CellStyle.ForeColor = e.CellStyle.BackColor;
              break;

            default:
              // Columns without their own case only get the comment-row grey.
              if (commentRecordYN)
              {
                e.CellStyle.ForeColor = Color.Gray;
                e.CellStyle.BackColor = Color.Gray;
              }
              break;
          }
        }

      }
      catch (Exception ex)
      {
        // Tag FCS marks styling failures; the message appears for the cell that failed.
        objMisc.displayMessage(ex.Message, "F_Quote:c1G FCS", true, true);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    //===========================================================
    private void c1GridOrder_Enter(object sender, System.EventArgs e)
    {
      // The flag is set whenever the grid gains focus and is not cleared in this handler.
      GridHasFocusYN = true;
    }
  }
}
