/*
 * Shows products in a grid where the user types quantities, then hands the chosen products back
 * either as new rows in the quote's tblOrder table or as Sku/Qty rows in objTable_Skus. Load
 * copies the supplied product table into tblProducts with every Qty at 0, then fills
 * tblGrid_Products with the rows matching the chosen category and sort; the grid reads that table
 * through unbound columns. A Qty edit is written to both tables, so it survives when a filter
 * change rebuilds the grid from tblProducts. Add then reads every tblProducts row with Qty above
 * 0.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
	//------------------
	public class frmEditor_AddMultipleProducts : System.Windows.Forms.Form
  {	//Begin Declaration-----------
    const string CLASS_TITLE = "Editor AMP";
		private System.ComponentModel.IContainer components;
		private StatusStrip statusStrip1;
		private ToolStripDropDownButton tsBtnClose;
		private ToolStripDropDownButton tsBtnAdd;
		private ToolStrip toolStrip1;
		private ToolStripLabel lblSort;
		private ToolStripComboBox cboSort;
		private ToolStripLabel lblCategory;
		private ToolStripComboBox cboCategory;
		private C1TrueDBGrid c1Grid;
		private TextBox txtLabel;
    //End declarations-----------

    //Begin Variable Declaration
    private bool m_FormLoadingYN;
		/// <summary>
		/// Set by the caller: true makes Add write straight into objQuote's tblOrder, false makes
		/// it fill objTable_Skus instead.
		/// </summary>
		private bool m_UpdateQuoteYN;
		private string m_strMsg;
		/// <summary>
		/// Filter and sort text for DataTable.Select, used as scratch by several methods; each sets
		/// it just before its own Select, so no value carries over between calls.
		/// </summary>
		private string m_strExpr;
		private string m_strSort;

		/// <summary>
		/// Caller's product list, read by position: 0 Sku, 1 Description, 3 category (Populate),
		/// and 2 list model, 4 PCost and 5 Sell (UpdateRecords_Quote).
		/// </summary>
		private DataTable objTable_Products;
		/// <summary>
		/// Holds tblProducts, the full working copy with quantities, and tblGrid_Products, the
		/// filtered rows bound to the grid; both are created in CreateTables.
		/// </summary>
		private DataSet objDS;
		private clsQuote objQuote;
		private Misc objMsg;
    /// <summary>
    /// Public so code holding the form can read it after Close; it becomes true only when
    /// UpdateRecords_Quote adds its rows without an exception, and Cancel sets it false.
    /// </summary>
    public bool RecordsModifiedYN;
    /// <summary>
    /// Receives Sku and Qty rows when the form is not updating the quote; if the caller assigns a
    /// table before Load, CreateTables keeps it, so it needs a string column and a double column at
    /// positions 0 and 1.
    /// </summary>
    public DataTable objTable_Skus;
    //End Variable Declaration

    //Begin Control Form Events-----------

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    //Required by the Windows Form Designer
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_AddMultipleProducts));
      this.statusStrip1 = new StatusStrip();
      this.tsBtnClose = new ToolStripDropDownButton();
      this.tsBtnAdd = new ToolStripDropDownButton();
      this.toolStrip1 = new ToolStrip();
      this.lblSort = new ToolStripLabel();
      this.cboSort = new ToolStripComboBox();
      this.lblCategory = new ToolStripLabel();
      this.cboCategory = new ToolStripComboBox();
      this.c1Grid = new C1TrueDBGrid();
      this.txtLabel = new TextBox();
      this.statusStrip1.SuspendLayout();
      this.toolStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.c1Grid)).BeginInit();
      this.SuspendLayout();
      // 
      // statusStrip1
      // 
      this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
      this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsBtnClose,
            this.tsBtnAdd});
      this.statusStrip1.Location = new System.Drawing.Point(0, 274);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.Size = new System.Drawing.Size(553, 22);
      this.statusStrip1.TabIndex = 34;
      this.statusStrip1.Text = "statusStrip1";
      // 
      // tsBtnClose
      // 
      this.tsBtnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.tsBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
      this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnClose.Image")));
      this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsBtnClose.Name = "tsBtnClose";
      this.tsBtnClose.ShowDropDownArrow = false;
      this.tsBtnClose.Size = new System.Drawing.Size(43, 20);
      this.tsBtnClose.Text = "Cancel";
      this.tsBtnClose.TextImageRelation = TextImageRelation.TextBeforeImage;
      this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
      // 
      // tsBtnAdd
      // 
      this.tsBtnAdd.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.tsBtnAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnAdd.Image")));
      this.tsBtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsBtnAdd.Margin = new System.Windows.Forms.Padding(450, 2, 0, 0);
      this.tsBtnAdd.Name = "tsBtnAdd";
      this.tsBtnAdd.ShowDropDownArrow = false;
      this.tsBtnAdd.Size = new System.Drawing.Size(33, 20);
      this.tsBtnAdd.Text = "Add";
      this.tsBtnAdd.Click += new System.EventHandler(this.tsBtnAdd_Click);
      // 
      // toolStrip1
      // 
      this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
      this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.lblSort,
            this.cboSort,
            this.lblCategory,
            this.cboCategory});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(553, 25);
      this.toolStrip1.TabIndex = 37;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // lblSort
      // 
      this.lblSort.Name = "lblSort";
      this.lblSort.Size = new System.Drawing.Size(28, 22);
      this.lblSort.Text = "Sort";
      this.lblSort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // cboSort
      // 
      this.cboSort.BackColor = System.Drawing.SystemColors.ControlDark;
      this.cboSort.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cboSort.Name = "cboSort";
      this.cboSort.Size = new System.Drawing.Size(121, 25);
      this.cboSort.SelectedIndexChanged += new System.EventHandler(this.cboSort_SelectedIndexChanged);
      // 
      // lblCategory
      // 
      this.lblCategory.Margin = new System.Windows.Forms.Padding(100, 1, 0, 2);
      this.lblCategory.Name = "lblCategory";
      this.lblCategory.Size = new System.Drawing.Size(100, 22);
      this.lblCategory.Text = "Product Category";
      // 
      // cboCategory
      // 
      this.cboCategory.BackColor = System.Drawing.SystemColors.ScrollBar;
      this.cboCategory.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cboCategory.Name = "cboCategory";
      this.cboCategory.Size = new System.Drawing.Size(121, 25);
      this.cboCategory.SelectedIndexChanged += new System.EventHandler(this.cboCategory_SelectedIndexChanged);
      // 
      // c1Grid
      // 
      this.c1Grid.AllowColSelect = false;
      this.c1Grid.AllowFilter = false;
      this.c1Grid.AllowRowSizing = RowSizingEnum.None;
      this.c1Grid.AllowSort = false;
      this.c1Grid.AlternatingRows = true;
      this.c1Grid.EmptyRows = true;
      this.c1Grid.ExtendRightColumn = true;
      this.c1Grid.GroupByCaption = "Drag a column header here to group by that column";
      this.c1Grid.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid.Images"))));
      this.c1Grid.Location = new System.Drawing.Point(21, 54);
      this.c1Grid.MarqueeStyle = MarqueeEnum.HighlightRow;
      this.c1Grid.Name = "c1Grid";
      this.c1Grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.c1Grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.c1Grid.PreviewInfo.ZoomFactor = 75;
      this.c1Grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1Grid.PrintInfo.PageSettings")));
      this.c1Grid.RecordSelectors = false;
      this.c1Grid.Size = new System.Drawing.Size(520, 206);
      this.c1Grid.TabAcrossSplits = true;
      this.c1Grid.TabAction = TabActionEnum.ColumnNavigation;
      this.c1Grid.TabIndex = 38;
      this.c1Grid.Text = "c1TrueDBGrid1";
      this.c1Grid.WrapCellPointer = true;
      this.c1Grid.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid_UnboundColumnFetch);
      this.c1Grid.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1Grid_BeforeColUpdate);
      this.c1Grid.PropBag = resources.GetString("c1Grid.PropBag");
      // 
      // txtLabel
      // 
      this.txtLabel.BorderStyle = BorderStyle.None;
      this.txtLabel.Location = new System.Drawing.Point(21, 35);
      this.txtLabel.Name = "txtLabel";
      this.txtLabel.Size = new System.Drawing.Size(519, 13);
      this.txtLabel.TabIndex = 39;
      this.txtLabel.Text = "To add a Product to the list change it\'s Qty from 0";
      this.txtLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // frmEditor_AddMultipleProducts
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.ClientSize = new System.Drawing.Size(553, 296);
      this.Controls.Add(this.txtLabel);
      this.Controls.Add(this.c1Grid);
      this.Controls.Add(this.toolStrip1);
      this.Controls.Add(this.statusStrip1);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmEditor_AddMultipleProducts";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Add Products";
      this.Load += new System.EventHandler(this.frmEditor_AddMultipleProducts_Load);
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.c1Grid)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Builds the controls and an empty DataSet and keeps the arguments; tables and rows are
    /// created later, in Load.
    /// </summary>
    public frmEditor_AddMultipleProducts(DataTable objTable_Products,clsQuote objQuote,bool UpdateQuoteYN)
    {
      InitializeComponent();
      objMsg = new Misc();
      objDS = new DataSet();
      this.objTable_Products = objTable_Products;
      this.objQuote = objQuote;
      m_UpdateQuoteYN = UpdateQuoteYN;
    }//End Construct

    private void frmEditor_AddMultipleProducts_Load(Object sender, System.EventArgs e)
    {	//-------------------
      // Set before the combo boxes get their first selection, so their SelectedIndexChanged
      // handlers return early instead of rebuilding the grid; the single UpdateRecords_Grid call
      // below does it once both are set.
      m_FormLoadingYN = true;

      RecordsModifiedYN = false;

      // Order matters: Bind needs tblGrid_Products from CreateTables, and Populate fills
      // tblProducts and the combo items that the next lines select.
      CreateTables();
      Bind();
      Populate();

      //Controls
      if (cboCategory.Items.Count > 0)
      {
        cboCategory.SelectedIndex = 0;
      }//End if
      if (cboSort.Items.Count > 0)
      {
        cboSort.SelectedIndex = 0;
      }//End if
      UpdateRecords_Grid();
      //Back to normal
      m_FormLoadingYN = false;
    }//End Sub

    private void tsBtnClose_Click(object sender, System.EventArgs e)
    {	//----------------------------
      // Cancel empties objTable_Skus, so a caller reading it after Close finds no products even if
      // it held rows before.
      RecordsModifiedYN = false;
      if (objTable_Skus != null)
      {
        objTable_Skus.Clear();
      }//End if
      Close();
    }//End Sub

    private void tsBtnAdd_Click(object sender, System.EventArgs e)
    {	//--------------------------
      //Save new products
      if (m_UpdateQuoteYN)
      {
        // When writing to the quote, objTable_Skus is emptied so the products come back only
        // through tblOrder.
        if (objTable_Skus != null)
        {
          objTable_Skus.Clear();
        }//End if
        UpdateRecords_Quote();
      }
      else
      {
        // Appends to objTable_Skus without clearing it first, so rows already there stay ahead of
        // the new ones; RecordsModifiedYN stays false on this path.
        UpdateTable_Skus();
      }//End if-else
      Close();
    }//End Sub

    private void cboSort_SelectedIndexChanged(object sender, System.EventArgs e)
    {	//----------------------------------------
      // Ignored during Load, where the selection is set in code.
      if (m_FormLoadingYN)
      {
        return;
      }//End if
      //Sort The Grid by Column
      UpdateRecords_Grid();
    }//End Sub

    private void cboCategory_SelectedIndexChanged(object sender, System.EventArgs e)
    {	//-----------------------------------------
      if (m_FormLoadingYN)
      {
        return;
      }//End if
      UpdateRecords_Grid();
    }//End Sub

    /// <summary>
    /// Pushes a Qty edit into both tables: the grid row by its index and tblProducts by Sku, so the
    /// quantity is kept when the grid is later refilled. Rows at or beyond the data count are
    /// skipped; with EmptyRows on, a blank row can be current, e.g. with 3 data rows a current Row
    /// of 3 gives 3 &lt; 4 and returns.
    /// </summary>
    private void c1Grid_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
    {	//----------------------------------
      string strTable = "tblGrid_Products";
      try
      {
        //Exit no Data
        if (objDS.Tables[strTable].Rows.Count == 0)
        {
          return;
        }//End if
        if (objDS.Tables[strTable].Rows.Count < c1Grid.Row + 1)
        {
          return;
        }//End if
        if (e.Cancel)
        {
          e.Cancel = false;
          c1Grid.Columns[e.ColIndex].Value = e.OldValue;
        }//End if
        string strSku;
        double dblQty;
        string strCaption = c1Grid.Columns[e.ColIndex].Caption;
        switch (strCaption)
        {
          case "Qty":
            strSku = objDS.Tables[strTable].Rows[c1Grid.Row][0].ToString();
            // Parsed with the current culture; non-numeric input throws, is caught below and
            // leaves both tables unchanged.
            dblQty = Convert.ToDouble(c1Grid.Columns["Qty"].Value.ToString());
            objDS.Tables[strTable].Rows[c1Grid.Row][2] = dblQty;
            UpdateRecords_Products(strSku,dblQty);
            break;
        }//End Switch
        // Rebind makes the grid fetch the unbound values again, so it shows the stored quantity.
        c1Grid.Rebind(true);
      }//End Try
      catch (Exception eX)
      {
        objMsg.displayMessage(eX.Message,CLASS_TITLE + ":c1G BCU",true,true);
      }//End Try-Catch
    }//End Sub

    /// <summary>
    /// Supplies each cell from tblGrid_Products, picking the field by column caption: Sku at 0,
    /// Description at 1, Qty at 2; any other caption gets no value.
    /// </summary>
    private void c1Grid_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
    {	//---------------------------------------
      string strTable = "tblGrid_Products";
      try
      {
        switch (c1Grid.Columns[e.Col].Caption)
        {
          case "Sku":
            e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[0].ToString();
            break;
          case "Description":
            e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[1].ToString();
            break;
          case "Qty":
            e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[2].ToString();
            break;
        }//End Switch
      }//End Try
      catch (Exception eX)
      {
        objMsg.displayMessage(eX.Message,CLASS_TITLE + ":c1G UCF",true,true);
      }//End Try-Catch
    }//End Sub
    //End Control Form Events-------------

    //Begin User Defined Sub/Functions----
    private void Bind()
    {	//------------
      string strTable = "";
      try
      {
        strTable = "tblGrid_Products";
        c1Grid.SetDataBinding(objDS,objDS.Tables[strTable].TableName,true);
      }//End Try
      catch (Exception eX)
      {
        objMsg.displayMessage(eX.Message,CLASS_TITLE + ":Bind",true,true);
      }//End Try-Catch
    }//End Sub

    private void ClearTable(string strTableName)
    {	//------------
      try
      {
        // Tables[name] gives null for an unknown name, so clearing a table that does not exist
        // does nothing.
        if (objDS.Tables[strTableName] != null)
        {
          objDS.Tables[strTableName].Rows.Clear();
        }//End if
      }//End Try
      catch (Exception eX)
      {
        objMsg.displayMessage(eX.Message,CLASS_TITLE + ":CT",true,true);
      }//End Try-Catch
    }//End Sub

    private void CreateTables()
    {	//--------------
      try
      {
        // set up new AddSkus table
        if (objTable_Skus == null)
        {
          objTable_Skus = new DataTable();
          objTable_Skus.Columns.Add(new DataColumn("Sku",typeof (string)));
          objTable_Skus.Columns.Add(new DataColumn("Qty",typeof (double)));
        }//End if
        // Products to Grid
        DataColumn dcColumn;
        DataTable dtTable = new System.Data.DataTable("tblProducts");
        dcColumn = new DataColumn();
        dcColumn.DataType = System.Type.GetType("System.String");
        dcColumn.ColumnName = "Sku";
        dtTable.Columns.Add(dcColumn);
        dcColumn = new DataColumn();
        dcColumn.DataType = System.Type.GetType("System.String");
        dcColumn.ColumnName = "Description";
        dtTable.Columns.Add(dcColumn);
        dcColumn = new DataColumn();
        dcColumn.DataType = System.Type.GetType("System.Double");
        dcColumn.ColumnName = "Qty";
        dtTable.Columns.Add(dcColumn);
        dcColumn = new DataColumn();
        dcColumn.DataType = System.Type.GetType("System.String");
        dcColumn.ColumnName = "Category";
        dtTable.Columns.Add(dcColumn);
        objDS.Tables.Add(dtTable);

        // Same as tblProducts without Category; ImportRow matches columns by name, so Category is
        // dropped when rows are copied in.
        dtTable = new System.Data.DataTable("tblGrid_Products");
        dcColumn = new DataColumn();
        dcColumn.DataType = System.Type.GetType("System.String");
        dcColumn.ColumnName = "Sku";
        dtTable.Columns.Add(dcColumn);
        dcColumn = new DataColumn();
        dcColumn.DataType = System.Type.GetType("System.String");
        dcColumn.ColumnName = "Description";
        dtTable.Columns.Add(dcColumn);
        dcColumn = new DataColumn();
        dcColumn.DataType = System.Type.GetType("System.Double");
        dcColumn.ColumnName = "Qty";
        dtTable.Columns.Add(dcColumn);
        objDS.Tables.Add(dtTable);
      }//End Try
      catch (Exception eX)
      {
        objMsg.displayMessage(eX.Message,CLASS_TITLE + ":CT",true,true);
      }//End Try-Catch
    }//End Sub

    private void Populate()
    {	//-------------
      string strTable = "";
      System.Collections.ArrayList alCategories = new System.Collections.ArrayList();
      try
      {
        //Wait Cursor
        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

        //Populate Tables
        strTable = "tblProducts";
        ClearTable(strTable);
        DataRow dtRowNew;
        double dblQty;
        string strCategory;
        foreach (DataRow dtRow in objTable_Products.Rows)
        {
          // Every product starts at Qty 0; the "Qty > 0" filters later use this to tell which
          // products were chosen.
          dblQty = 0;
          strCategory = "";
          strCategory = dtRow[3].ToString();
          //Tbl Products
          dtRowNew = objDS.Tables[strTable].NewRow();
          dtRowNew[0] = dtRow[0];			//Sku
          dtRowNew[1] = dtRow[1];			//Description
          dtRowNew[2] = dblQty;			//Qty
          dtRowNew[3] = strCategory;
          objDS.Tables[strTable].Rows.Add(dtRowNew);
          // Blank categories are left out; the rest are collected once each and sorted, after the
          // two fixed entries "ALL" and "RECORDS TO ADD" that UpdateRecords_Grid treats as special
          // filters.
          if (!string.IsNullOrEmpty(strCategory))
          {
            int intIndex = alCategories.IndexOf(strCategory);
            if (intIndex == -1)
            {
              alCategories.Add(strCategory);
            }//End if
          }//End if
        }//End For
        //Controls
        cboCategory.Items.Add("ALL");
        cboCategory.Items.Add("RECORDS TO ADD");
        if (alCategories.Count > 0)
        {
          alCategories.Sort();
          foreach (string strValue in alCategories)
          {
            cboCategory.Items.Add(strValue);
          }//End For
        }//End if
        //Sort Options
        cboSort.Items.Add("Sku Ascending");
        cboSort.Items.Add("Sku Descending");
        cboSort.Items.Add("Description Ascending");
        cboSort.Items.Add("Description Descending");
      }//End Try
      catch (Exception eX)
      {
        objMsg.displayMessage(eX.Message,CLASS_TITLE + ":PoP",true,true);
      }
      finally
      {
        System.Windows.Forms.Cursor.Current = Cursors.Default;
      }//End Try-Catch
    }//End Sub

    private void UpdateTable_Skus()
    {	//-----------------
      try
      {
        if (objTable_Skus != null)
        {
          // Read from tblProducts rather than the grid table, so quantities entered under any
          // earlier filter are included.
          m_strExpr = "Qty > 0";
          DataRow dtRowNew;
          DataRow[] rows = objDS.Tables["tblProducts"].Select(m_strExpr);
          foreach (DataRow dtRow in rows)
          {
            string strSku = dtRow[0].ToString();
            double dblQty = (double)dtRow[2];
            dtRowNew = objTable_Skus.NewRow();
            dtRowNew[0] = strSku;
            dtRowNew[1] = dblQty;
            objTable_Skus.Rows.Add(dtRowNew);
          }//End For
        }//End if
      }//End Try
      catch (Exception eX)
      {
        objMsg.displayMessage(eX.Message,CLASS_TITLE + ":UT S",true,true);
      }//End Try-Catch
    }//End Sub

    /// <summary>
    /// Rebuilds tblGrid_Products from tblProducts, with the category combo as filter and the sort
    /// combo as order, then rebinds the grid.
    /// </summary>
    private void UpdateRecords_Grid()
    {	//-------------------
      string strTable = "tblGrid_Products";
      try
      {
        //Wait Cursor
        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

        //Sort by Chosen Sort
        m_strExpr = "";
        m_strSort = "";
        if (cboCategory.Text == "ALL")
        {
          m_strExpr = "Sku <> ''";
        }
        else if (cboCategory.Text == "RECORDS TO ADD")
        {
          m_strExpr = "Qty > 0";
        }
        else
        {
          // Single quotes are doubled so a category containing an apostrophe still forms a valid
          // Select expression.
          m_strExpr = "Category = '" + cboCategory.Text.Replace("'", "''") + "'";
        }//End if-else
        switch (cboSort.Text)
        {
          case "Description Descending":
            m_strSort = "Description DESC";
            break;
          case "Description Ascending":
            m_strSort = "Description ASC";
            break;
          case "Sku Descending":
            m_strSort = "Sku DESC";
            break;
          default:
            m_strSort = "Sku ASC";
            break;
        }//End Switch
        if (string.IsNullOrEmpty(m_strSort))
        {
          m_strExpr = "Sku <> ''";
        }//End if
        if (string.IsNullOrEmpty(m_strExpr))
        {
          m_strSort = "Sku ASC";
        }//End if
        DataRow[] rows = objDS.Tables["tblProducts"].Select(m_strExpr,m_strSort);
        // When nothing matches, the message is shown and the grid keeps its previous rows, e.g.
        // picking RECORDS TO ADD before any Qty is entered.
        if (rows.Length == 0)
        {
          m_strMsg = "No records match criteria !";
          MessageBox.Show(m_strMsg,"Update records",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
        }
        else
        {
          ClearTable(strTable);
          // Binding is suspended while rows are imported and resumed before Rebind, so the grid
          // shows the full new set.
          c1Grid.SuspendBinding();
          foreach (DataRow dtRow in rows)
          {
            objDS.Tables[strTable].ImportRow(dtRow);
          }//End For
          c1Grid.ResumeBinding();
          c1Grid.Rebind(true);
        }//End if-else
      }//End Try
      catch (Exception eX)
      {
        objMsg.displayMessage(eX.Message,CLASS_TITLE + ":UR G",true,true);
      }//End Try-Catch
      finally
      {
        // Set back to "Normal"
        System.Windows.Forms.Cursor.Current = Cursors.Default;
      }
    }//End Sub

    private void UpdateRecords_Products(string strSku,double dblQty)
    {	//----------------------
      try
      {
        // Updates every tblProducts row with this Sku; quotes are escaped as in the category
        // filter.
        m_strExpr = "Sku = '" + strSku.Replace("'", "''") + "'";
        DataRow[] rows = objDS.Tables["tblProducts"].Select(m_strExpr);
        foreach (DataRow dtRow in rows)
        {
          dtRow[2] = dblQty;
        }//End foreach
      }//End Try
      catch (Exception eX)
      {
        objMsg.displayMessage(eX.Message,CLASS_TITLE + ":UR P",true,true);
      }//End Try-Catch
    }//End Sub

    /// <summary>
    /// Appends one tblOrder row per product with Qty above 0, in Sku order. New RecordID and
    /// UniqueID values continue from the highest existing ones: if the top RecordID is 7, two
    /// products get 8 and 9; an empty table starts both at 1.
    /// </summary>
    private void UpdateRecords_Quote()
    {	//-------------------
      try
      {
        //Wait Cursor
        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

        //Record ID's
        DataRow[] rows,rows1;
        DataRow dtRowNew;
        int intREC = 1;
        int intUID = 1;
        if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
        {
          m_strExpr = "RecordID > 0";
          m_strSort = "RecordID DESC";
          rows = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr,m_strSort);
          if (rows.Length > 0)
          {
            // Positions 23 and 51 hold RecordID and UniqueID, matching where they are written
            // below; the cast needs an int value there.
            int intValue = (int)rows[0][23];
            intREC = intValue + 1;
          }//End if
          m_strExpr = "UniqueID > 0";
          m_strSort = "UniqueID DESC";
          rows = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr,m_strSort);
          if (rows.Length > 0)
          {
            int intValue = (int)rows[0][51];
            intUID = intValue + 1;
          }//End if
        } //End if
        //Save Qty's changed
        m_strExpr = "Qty > 0";
        m_strSort = "Sku ASC";
        rows = objDS.Tables["tblProducts"].Select(m_strExpr,m_strSort);
        double dblPCost;
        double dblMar;
        double dblMup;
        double dblSell;
        double dblTotal;
        double dblDiscount = 0;
        string strListModel,strSku;
        double dblQty;
        foreach (DataRow dtRow in rows)
        {
          dblPCost = 0;
          dblMar = 0;
          dblMup = 0;
          dblSell = 0;
          dblTotal = 0;
          strListModel = "";
          strSku = dtRow[0].ToString();
          dblQty = (double)dtRow[2];
          //Tbl ListProducts
          m_strExpr = "Sku = '" + strSku.Replace("'", "''") + "'";
          // PCost, Sell and list model come from the caller's product list; if several rows share
          // the Sku the last one wins, and if none match they stay 0, 0 and empty.
          rows1 = objTable_Products.Select(m_strExpr);
          foreach (DataRow dtRow1 in rows1)
          {
            strListModel = dtRow1[2].ToString();
            dblPCost = (double)dtRow1[4];
            dblSell = (double)dtRow1[5];
          }//Foreach
          //Calculations
          dblTotal = objQuote.calculateProductTotal(dblQty,dblSell,dblDiscount);
          dblMar = objQuote.calculateMargin(dblPCost,dblSell);
          dblMup = objQuote.calculateMarkup(dblPCost,dblSell);
          // Fields are set by position, so this depends on tblOrder's column order; values not
          // known here get fixed defaults.
          dtRowNew = objQuote.dsQuote.Tables["tblOrder"].NewRow();
          dtRowNew[0] = "QG";     //MakeCode
          dtRowNew[1] = strSku;     //
          dtRowNew[2] = dtRow[1];     //Description
          dtRowNew[3] = dblPCost;     //PCost
          dtRowNew[4] = dblMar;     //Margin
          dtRowNew[5] = dblMup;     //Markup
          dtRowNew[6] = dblSell;     //Sell
          dtRowNew[7] = strListModel; //List Model
          dtRowNew[8] = dblQty;     //Qty
          dtRowNew[9] = dblTotal;     //Total
          dtRowNew[10] = "";     //Shipping
          dtRowNew[11] = "Black";     //Brite Option
          dtRowNew[12] = 0;     //Highlight
          dtRowNew[13] = "";     //File Path
          dtRowNew[14] = "";     //Comments
          dtRowNew[15] = 0;     //Tags
          dtRowNew[16] = 0;     //UID
          dtRowNew[17] = 0;     //Link
          dtRowNew[18] = 0;     //Power Supply
          dtRowNew[19] = 0;     //Detail
          dtRowNew[20] = "1";     //Units
          dtRowNew[21] = "";     //GLVariable
          dtRowNew[22] = false;     //Plate Dependent
          dtRowNew[23] = intREC;     //Record ID
          dtRowNew[24] = "";     //Font Desc
          dtRowNew[25] = false;     //Maj Sell
          dtRowNew[26] = false;     //Custom Job
          dtRowNew[27] = "";     //Colour/Finish
          dtRowNew[28] = 0;		//Thread
          dtRowNew[29] = "";     //Level
          dtRowNew[30] = "";		//MKPL
          dtRowNew[31] = "";		//Item Code
          dtRowNew[32] = "";		//Shape
          dtRowNew[33] = "";  	//Backing
          dtRowNew[34] = false;	//Accept Shape
          dtRowNew[35] = true;	//Backing Allowed
          dtRowNew[36] = false;	//Backing YN
          dtRowNew[37] = false;	//Portal Borders
          dtRowNew[38] = 0;		//Bdr Height
          dtRowNew[39] = "";		//Bdr Color
          dtRowNew[40] = "";		//Border
          dtRowNew[41] = false;	//Bdr Bkgrd Color Image
          dtRowNew[42] = false;	//Folder YN
          dtRowNew[43] = false;	//Count UID
          dtRowNew[44] = "";		//Found UID
          dtRowNew[45] = false;	//Min Markup Applied
          dtRowNew[46] = false;	//Music HL
          dtRowNew[47] = "";		//Backing Text
          dtRowNew[48] = "";		//Ctrl-Txt
          dtRowNew[49] = false;	//LVL Modified
          dtRowNew[50] = 0;		//Contract
          dtRowNew[51] = intUID;  //UniqueID
          dtRowNew[52] = "";		//Share
          dtRowNew[53] = "";		//MKS-SL
          dtRowNew[54] = 0;		//Lvl Count
          dtRowNew[55] = 1;		//Quote Count
          dtRowNew[56] = 1;		//Modified Count
          dtRowNew[57] = dblPCost;	//Modified PCost
          dtRowNew[58] = dblPCost;	//Source PCost
          dtRowNew[59] = 1;		//Pending Update
          dtRowNew[60] = strListModel;	//SkuCost
          dtRowNew[61] = 1;		//Flasher
          dtRowNew[62] = true;	//Login ID
          dtRowNew[63] = 0;		//picPTH
          dtRowNew[64] = 1;		//ImageRowPointer
          dtRowNew[65] = 0;		//CntPathWeb
          dtRowNew[66] = 0;		//Height
          dtRowNew[67] = 0;		//Width
          dtRowNew[68] = 0;		//Weight
          dtRowNew[69] = 0;		//L
          dtRowNew[70] = 0;		//W
          dtRowNew[71] = 0;		//H
          dtRowNew[72] = 0;		//CuFT
          dtRowNew[73] = 0;		//DimMultiplier
          dtRowNew[74] = 0;		//DimField
          dtRowNew[75] = 0;		//Weight DIM
          dtRowNew[76] = 0;		//Pack
          dtRowNew[77] = "";		//txtUID
          dtRowNew[78] = "";		//ProjColDate
          dtRowNew[79] = "";		//ProjShipDate
          dtRowNew[80] = "";		//ProjDelDate
          dtRowNew[81] = "";		//ProjBreakDate
          dtRowNew[82] = "";		//ProjBreakColor
          objQuote.dsQuote.Tables["tblOrder"].Rows.Add(dtRowNew);
          // Both counters advance per row, so each new row gets its own RecordID and UniqueID.
          intUID += 1;
          intREC += 1;
        }//End For
        // Reached only if every row was added; an exception skips it, though rows already added
        // remain in tblOrder.
        RecordsModifiedYN = true;
      }//End Try
      catch (Exception eX)
      {
        objMsg.displayMessage(eX.Message,CLASS_TITLE + ":UR Q",true,true);
      }//End Try-Catch
      finally
      {
        // Set back to "Normal"
        System.Windows.Forms.Cursor.Current = Cursors.Default;
      }//End Try-Catch
    }//End Sub
    //End User Defined Sub/Functions------
  }//End Class
}//End Namespace
