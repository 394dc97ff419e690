/*
 * Groups the quote's door takeoff records into sets of identical doors and lets the user edit
 * product prices once per set, writing each change back to every door in that set. On load it
 * builds three in-memory tables, then scans the quote's order table once for interior and once for
 * exterior doors, giving every phase whose slab, jamb, casing, hinge, stop, weather strip, misc
 * and threshold rows match the same SameRecordID. The left grid shows one row per set, and
 * selecting a row loads that set's products into the right grid. A cell edit or Apply recalculates
 * prices, copies them into the matching order rows of every takeoff in the set, rewrites each
 * phase's "(Total Price: $...)" text and refreshes the per-door retail total.
 */
#region "Using/Imports directives"

using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlTypes;
using System.Collections;
using System.Data.SqlServerCe;

#endregion

namespace Zenvono.QG
{
	#region "Class Definition Code"

	public class frmEditor_DoorPricesMVP : System.Windows.Forms.Form
	{

		#region "Settings/Variables"

		/// <summary>
		/// Text of the latest validation message shown by the edit and Apply paths; each path
		/// rebuilds it before use.
		/// </summary>
		string m_strMsg = "";
		/// <summary>
		/// Filter expression shared by every DataTable.Select in this form. Each method assigns it
		/// just before its own Select, and CompareDoorSpecs, GetValue_tblOrder and
		/// UpdatePriceStatement overwrite it when called from inside another method's loop, so a
		/// caller must rebuild it after any such call rather than reuse it.
		/// </summary>
		string m_strExpr = "";
		/// <summary>
		/// Sort order shared by the Select calls that need one; like m_strExpr it is reassigned
		/// before each use and must not be relied on after calling another method.
		/// </summary>
		string m_strSort = "";

		/// <summary>
		/// Form-local DataSet holding tblSameRecords, tblGrid_Takeoffs and tblGrid_TakeoffProducts.
		/// It is created empty in the constructor and only gets its tables from CreateTables, so
		/// every method that looks up a table by name depends on CreateTables having run first.
		/// </summary>
		DataSet objDS;
		/// <summary>
		/// Quote supplied by the opener. Its dsQuote.tblOrder rows are read during consolidation
		/// and changed in place when prices are edited, and its calculate methods do all the price
		/// arithmetic used here.
		/// </summary>
		clsQuote objQuote;
		/// <summary>
		/// Helper used to format strings before they go into filter expressions, to show error
		/// messages and to ask for the Apply rate.
		/// </summary>
		Misc objMsg;

		/// <summary>
		/// Starts false and becomes true once UpdateRecords_Products has rewritten order rows; it
		/// is public so the code that opened the form can tell whether the quote changed. Nothing
		/// in this form sets it back to false.
		/// </summary>
		public bool RecordsModifiedYN = false;

		/// <summary>
		/// Prefix for error captions; each catch block appends a short tag naming the method that
		/// failed.
		/// </summary>
		const string CLASS_TITLE = "Editor MVP Doors";
		#endregion

		#region "Windows Controls"

		private System.ComponentModel.IContainer components;
        
        private StatusStrip statusStrip1;
        private ToolStripDropDownButton btnClose;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridProducts;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridTakeoffs;
		private System.Windows.Forms.Label lblTakeoffs;
		private System.Windows.Forms.Label lblProducts;
        private ToolStripStatusLabel tsLabel1;
        private ToolStripStatusLabel tsLabel2;
		private GroupBox grpApply;
		private RadioButton rBtnMarkup;
		private RadioButton rBtnMargin;
		private Button btnApply;
		private Label lblTotalPrice;
		private TextBox txtTotalRetail;

		#endregion

		#region "Windows Constructor and Code"

		/// <summary>
		/// Needs a quote whose dsQuote holds tblOrder. Nothing is read from it here; the tables and
		/// grids are filled only when Load runs.
		/// </summary>
		public frmEditor_DoorPricesMVP(clsQuote objQuote)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Instantiate objMsg
			objMsg = new Misc();
			// Created empty so that CreateTables, called from Load, has a DataSet to add its
			// tables to.
			objDS = new DataSet();
			this.objQuote = objQuote;
		}

		#endregion

		#region "Windows Form Designer generated code"
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is released here; the DataSet and the quote
			// are left to their owners.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: the Doors grid on the left and the products grid on the right, with the
		/// Margin/Markup radio pair (Margin checked by default), the Apply button and the read-only
		/// total box below. It also wires the Load, Close, Apply, row-change, before-update and
		/// unbound-fetch handlers, which is how unbound grid cells get their values from the
		/// DataSet tables.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_DoorPricesMVP));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.btnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.c1GridProducts = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.c1GridTakeoffs = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.lblTakeoffs = new System.Windows.Forms.Label();
            this.lblProducts = new System.Windows.Forms.Label();
            this.grpApply = new System.Windows.Forms.GroupBox();
            this.rBtnMarkup = new System.Windows.Forms.RadioButton();
            this.rBtnMargin = new System.Windows.Forms.RadioButton();
            this.btnApply = new System.Windows.Forms.Button();
            this.lblTotalPrice = new System.Windows.Forms.Label();
            this.txtTotalRetail = new System.Windows.Forms.TextBox();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridTakeoffs)).BeginInit();
            this.grpApply.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.tsLabel1,
            this.tsLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 353);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1165, 22);
            this.statusStrip1.TabIndex = 35;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // btnClose
            // 
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClose.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.Color.Red;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.ShowDropDownArrow = false;
            this.btnClose.Size = new System.Drawing.Size(39, 20);
            this.btnClose.Text = "Close";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tsLabel1
            // 
            this.tsLabel1.ForeColor = System.Drawing.Color.Blue;
            this.tsLabel1.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.tsLabel1.Name = "tsLabel1";
            this.tsLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // tsLabel2
            // 
            this.tsLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tsLabel2.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.tsLabel2.Name = "tsLabel2";
            this.tsLabel2.Size = new System.Drawing.Size(0, 17);
            // 
            // c1GridProducts
            // 
            this.c1GridProducts.AllowColSelect = false;
            this.c1GridProducts.AllowFilter = false;
            this.c1GridProducts.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1GridProducts.AllowSort = false;
            this.c1GridProducts.AlternatingRows = true;
            this.c1GridProducts.EmptyRows = true;
            this.c1GridProducts.ExtendRightColumn = true;
            this.c1GridProducts.GroupByCaption = "Drag a column header here to group by that column";
            this.c1GridProducts.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridProducts.Images"))));
            this.c1GridProducts.Location = new System.Drawing.Point(417, 38);
            this.c1GridProducts.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
            this.c1GridProducts.Name = "c1GridProducts";
            this.c1GridProducts.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1GridProducts.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1GridProducts.PreviewInfo.ZoomFactor = 75D;
            this.c1GridProducts.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridProducts.PrintInfo.PageSettings")));
            this.c1GridProducts.RecordSelectors = false;
            this.c1GridProducts.Size = new System.Drawing.Size(743, 261);
            this.c1GridProducts.TabAcrossSplits = true;
            this.c1GridProducts.TabAction = C1.Win.C1TrueDBGrid.TabActionEnum.ColumnNavigation;
            this.c1GridProducts.TabIndex = 39;
            this.c1GridProducts.Text = "c1TrueDBGrid1";
            this.c1GridProducts.WrapCellPointer = true;
            this.c1GridProducts.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridProducts_BeforeColUpdate);
            this.c1GridProducts.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridProducts_UnboundColumnFetch);
            this.c1GridProducts.PropBag = resources.GetString("c1GridProducts.PropBag");
            // 
            // c1GridTakeoffs
            // 
            this.c1GridTakeoffs.AllowColSelect = false;
            this.c1GridTakeoffs.AllowFilter = false;
            this.c1GridTakeoffs.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1GridTakeoffs.AllowSort = false;
            this.c1GridTakeoffs.AlternatingRows = true;
            this.c1GridTakeoffs.EmptyRows = true;
            this.c1GridTakeoffs.ExtendRightColumn = true;
            this.c1GridTakeoffs.GroupByCaption = "Drag a column header here to group by that column";
            this.c1GridTakeoffs.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridTakeoffs.Images"))));
            this.c1GridTakeoffs.Location = new System.Drawing.Point(5, 38);
            this.c1GridTakeoffs.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
            this.c1GridTakeoffs.Name = "c1GridTakeoffs";
            this.c1GridTakeoffs.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1GridTakeoffs.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1GridTakeoffs.PreviewInfo.ZoomFactor = 75D;
            this.c1GridTakeoffs.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridTakeoffs.PrintInfo.PageSettings")));
            this.c1GridTakeoffs.RecordSelectors = false;
            this.c1GridTakeoffs.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1GridTakeoffs.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.None;
            this.c1GridTakeoffs.Size = new System.Drawing.Size(404, 312);
            this.c1GridTakeoffs.TabAcrossSplits = true;
            this.c1GridTakeoffs.TabAction = C1.Win.C1TrueDBGrid.TabActionEnum.ColumnNavigation;
            this.c1GridTakeoffs.TabIndex = 40;
            this.c1GridTakeoffs.Text = "c1TrueDBGrid1";
            this.c1GridTakeoffs.WrapCellPointer = true;
            this.c1GridTakeoffs.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.c1GridTakeoffs_RowColChange);
            this.c1GridTakeoffs.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridTakeoffs_UnboundColumnFetch);
            this.c1GridTakeoffs.PropBag = resources.GetString("c1GridTakeoffs.PropBag");
            // 
            // lblTakeoffs
            // 
            this.lblTakeoffs.AutoSize = true;
            this.lblTakeoffs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTakeoffs.ForeColor = System.Drawing.Color.Blue;
            this.lblTakeoffs.Location = new System.Drawing.Point(129, 9);
            this.lblTakeoffs.Name = "lblTakeoffs";
            this.lblTakeoffs.Size = new System.Drawing.Size(45, 15);
            this.lblTakeoffs.TabIndex = 41;
            this.lblTakeoffs.Text = "Doors";
            // 
            // lblProducts
            // 
            this.lblProducts.AutoSize = true;
            this.lblProducts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProducts.ForeColor = System.Drawing.Color.Blue;
            this.lblProducts.Location = new System.Drawing.Point(672, 9);
            this.lblProducts.Name = "lblProducts";
            this.lblProducts.Size = new System.Drawing.Size(154, 15);
            this.lblProducts.TabIndex = 42;
            this.lblProducts.Text = "Products assigned to  Door";
            // 
            // grpApply
            // 
            this.grpApply.Controls.Add(this.rBtnMarkup);
            this.grpApply.Controls.Add(this.rBtnMargin);
            this.grpApply.Controls.Add(this.btnApply);
            this.grpApply.Location = new System.Drawing.Point(417, 305);
            this.grpApply.Name = "grpApply";
            this.grpApply.Size = new System.Drawing.Size(230, 45);
            this.grpApply.TabIndex = 43;
            this.grpApply.TabStop = false;
            // 
            // rBtnMarkup
            // 
            this.rBtnMarkup.AutoSize = true;
            this.rBtnMarkup.Location = new System.Drawing.Point(71, 19);
            this.rBtnMarkup.Name = "rBtnMarkup";
            this.rBtnMarkup.Size = new System.Drawing.Size(61, 17);
            this.rBtnMarkup.TabIndex = 3;
            this.rBtnMarkup.Text = "Markup";
            this.rBtnMarkup.UseVisualStyleBackColor = true;
            // 
            // rBtnMargin
            // 
            this.rBtnMargin.AutoSize = true;
            this.rBtnMargin.Checked = true;
            this.rBtnMargin.Location = new System.Drawing.Point(8, 19);
            this.rBtnMargin.Name = "rBtnMargin";
            this.rBtnMargin.Size = new System.Drawing.Size(57, 17);
            this.rBtnMargin.TabIndex = 2;
            this.rBtnMargin.TabStop = true;
            this.rBtnMargin.Text = "Margin";
            this.rBtnMargin.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            this.btnApply.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.btnApply.Location = new System.Drawing.Point(162, 15);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(52, 24);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblTotalPrice
            // 
            this.lblTotalPrice.AutoSize = true;
            this.lblTotalPrice.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalPrice.Location = new System.Drawing.Point(943, 324);
            this.lblTotalPrice.Name = "lblTotalPrice";
            this.lblTotalPrice.Size = new System.Drawing.Size(121, 13);
            this.lblTotalPrice.TabIndex = 44;
            this.lblTotalPrice.Text = "Total Retail (per Door)";
            // 
            // txtTotalRetail
            // 
            this.txtTotalRetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTotalRetail.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalRetail.Location = new System.Drawing.Point(1070, 324);
            this.txtTotalRetail.Name = "txtTotalRetail";
            this.txtTotalRetail.ReadOnly = true;
            this.txtTotalRetail.Size = new System.Drawing.Size(90, 16);
            this.txtTotalRetail.TabIndex = 45;
            this.txtTotalRetail.TabStop = false;
            this.txtTotalRetail.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // frmEditor_DoorPricesMVP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1165, 375);
            this.Controls.Add(this.txtTotalRetail);
            this.Controls.Add(this.lblTotalPrice);
            this.Controls.Add(this.grpApply);
            this.Controls.Add(this.lblProducts);
            this.Controls.Add(this.lblTakeoffs);
            this.Controls.Add(this.c1GridTakeoffs);
            this.Controls.Add(this.c1GridProducts);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditor_DoorPricesMVP";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Consolidated Door Price Editor";
            this.Load += new System.EventHandler(this.frmEditor_DoorPricesMVP_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridTakeoffs)).EndInit();
            this.grpApply.ResumeLayout(false);
            this.grpApply.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
		#endregion

		#region "Windows Events/Code"
		/// <summary>
		/// Runs setup in a fixed order. The tables must exist before Bind looks them up by name,
		/// and the interior pass must run before the exterior pass so that exterior set IDs
		/// continue after the highest interior ID. The Doors grid is then filled from
		/// tblSameRecords, and the total reflects whatever products the products table holds at
		/// that point.
		/// </summary>
		private void frmEditor_DoorPricesMVP_Load(object sender, System.EventArgs e)
		{
			// The wait cursor and status text are set, and the strip is repainted with Refresh,
			// before the long synchronous consolidation starts, because the message loop does not
			// run until Load returns.
			Cursor.Current = Cursors.WaitCursor;
			tsLabel1.Text = "Consolidating Doors !";
			statusStrip1.Refresh();
        
			// Create the tables
			CreateTables();
        
			// Bind the DB to the Grids
			Bind();

			// Open or Consolidate Door Records
			ConsolidateOseDoorTakeoffRecords(false);
			// The exterior pass reuses tblSameRecords, so its first new ID is the interior pass's
			// highest ID plus one; for example, interior sets 1 to 4 make the first exterior set
			// 5.
			ConsolidateOseDoorTakeoffRecords(true);

			// Populate the Takeoffs Grid
			UpdateGrid_Takeoffs();

			// Display the Retail Total
			CalculateRetailTotal();

			// Clears the progress text and restores the cursor once all the tables and grids are
			// filled.
			tsLabel1.Text = "";
			statusStrip1.Refresh();
			Cursor.Current = Cursors.Default;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Rates are written to the grid rows and the order rows first, so the total computed next
		/// already includes the new retail prices.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			UpdateRecords_MarginMarkup();
			// Display the Retail Total
			CalculateRetailTotal();
		}

		/// <summary>
		/// Runs when the Doors grid cursor moves. It reads SameRecordID from column 0 of the
		/// matching tblGrid_Takeoffs row, lists every phase in that set in the status bar, reloads
		/// the products grid from the set's takeoff and refreshes the total. An empty table or an
		/// out-of-range row makes the index throw, which ends in the error message.
		/// </summary>
		private void c1GridTakeoffs_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
		{
			int iRecordID = 0;
			string strLocations = "";
			string strTable1 = "tblGrid_Takeoffs";

			try
			{
				tsLabel2.Text = "";

				// The grid's row index is used directly against the DataTable, which works because
				// the grid shows rows in table order with sorting and filtering turned off.
				iRecordID = Convert.ToInt32(objDS.Tables[strTable1].Rows[c1GridTakeoffs.Row][0].ToString());
				// For example "SameRecordID = 3" selects every phase row grouped under set 3,
				// including the phase that started the set.
				m_strExpr = "SameRecordID = " + iRecordID;
				DataRow[] drSR = objDS.Tables["tblSameRecords"].Select(m_strExpr);
				// Joins the phase names with ", ", so a set of three phases shows something like
				// "A1, A4, B2".
				foreach (DataRow dr in drSR)
				{
					if (string.IsNullOrEmpty(strLocations))
						strLocations = dr[1].ToString();
					else
						strLocations = strLocations + ", " + dr[1].ToString();
				}
				tsLabel2.Text = "Locations: " + strLocations;

				// Fills tblGrid_TakeoffProducts before the total is computed, because
				// CalculateRetailTotal sums that table.
				UpdateGrid_TakeoffProducts(iRecordID);
												
				// Display the Retail Total
				CalculateRetailTotal();
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":c1GT ACUC", true, true);
			}
		}

		/// <summary>
		/// Supplies unbound Doors-grid cells by caption from tblGrid_Takeoffs columns: Style from
		/// 4, Size from 5, Type from 6, Qty (number of phases in the set) from 2 and Use (Interior
		/// or Exterior) from 3. Any other caption is left to the grid, and e.Row is used directly
		/// as a table row index.
		/// </summary>
		private void c1GridTakeoffs_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
		{
			string strTable1 = "tblGrid_Takeoffs";

			try
			{
				// Load Required Data
				switch (c1GridTakeoffs.Columns[e.Col].Caption)
				{
					case "Style":
						e.Value = objDS.Tables[strTable1].Rows[e.Row].ItemArray[4].ToString();
						break;
					case "Size":
						e.Value = objDS.Tables[strTable1].Rows[e.Row].ItemArray[5].ToString();
						break;
					case "Type":
						e.Value = objDS.Tables[strTable1].Rows[e.Row].ItemArray[6].ToString();
						break;
					case "Qty":
						e.Value = objDS.Tables[strTable1].Rows[e.Row].ItemArray[2].ToString();
						break;
					case "Use":
						e.Value = objDS.Tables[strTable1].Rows[e.Row].ItemArray[3].ToString();
						break;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":c1GT UCF", true, true);
			}
		}

		/// <summary>
		/// Validates an edit in the products grid, then pushes it through three steps in order:
		/// recalculate the grid row, copy that row into every matching order row of the set, and
		/// refresh the total. The order matters because UpdateRecords_Products reads its values
		/// back from tblGrid_TakeoffProducts rather than from the edited cell.
		/// </summary>
		private void c1GridProducts_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
		{
			bool boolProceed = false;
			int iSameRecordID = 0;
			int iColID = 0;
			double dblValue = 0;
			string strCategory = "";
			string strSku = "";
			string strTable1 = "tblGrid_TakeoffProducts";

			// The grid shows blank filler rows (EmptyRows), so when the grid reports more rows
			// than the table holds, the guard below returns instead of indexing past the table's
			// end.
			try
			{
				// If the DS row count is less than the Grid Row Count, exit
				if (c1GridProducts.RowCount > objDS.Tables[strTable1].Rows.Count)
					return;

				// Load Required Data
				iSameRecordID = (int)objDS.Tables[strTable1].Rows[c1GridProducts.Row][0];
				// Set ID, Category and Sku together identify the edited product both in the grid
				// table and, through Status and ProductSku, in tblOrder.
				strSku = objDS.Tables[strTable1].Rows[c1GridProducts.Row][2].ToString();
				strCategory = objDS.Tables[strTable1].Rows[c1GridProducts.Row][1].ToString();
				double dblQty = (double)objDS.Tables[strTable1].Rows[c1GridProducts.Row][7];

				// Check for other product properties
				switch (c1GridProducts.Columns[e.ColIndex].Caption)
				{
					// A negative cost shows an error and puts the old value back; boolProceed
					// stays false, so no table is changed.
					case "Cost":
						dblValue = Convert.ToDouble(c1GridProducts.Columns["Cost"].Value.ToString());
						if (dblValue < 0)
						{
							m_strMsg = "Negative Cost Price not allowed.\n" +
								"Operation Cancelled !";
							MessageBox.Show(m_strMsg, "Modify Cell Value",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = false;
							c1GridProducts.Columns["Cost"].Value = e.OldValue;
							break;
						}

						// Each iColID is the tblGrid_TakeoffProducts column index of the edited
						// value (4 Cost, 5 Margin, 6 Markup, 7 Retail); UpdateGrid_Products
						// switches on it.
						iColID = 4;
						boolProceed = true;
						break;
					// Margin must lie in 0 to 100 inclusive, so 100 is accepted and 100.5 or -1 is
					// rejected and restored.
					case "Margin":
						dblValue = Convert.ToDouble(c1GridProducts.Columns["Margin"].Value.ToString());
						if (dblValue > 100 || dblValue < 0)
						{
							m_strMsg = "Valid Rates are 0-100.\n" +
								"Operation Cancelled !";
											MessageBox.Show(m_strMsg, "Modify Cell Value",
											MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = false;
							c1GridProducts.Columns["Margin"].Value = e.OldValue;
							break;
						}
						
						iColID = 5;
						boolProceed = true;
						break;
					// Markup uses the same 0 to 100 range as Margin.
					case "Markup":
						dblValue = Convert.ToDouble(c1GridProducts.Columns["Markup"].Value.ToString());
						if (dblValue > 100 || dblValue < 0)
						{
							m_strMsg = "Valid Rates are 0-100.\n" +
								"Operation Cancelled !";
											MessageBox.Show(m_strMsg, "Modify Cell Value",
											MessageBoxButtons.OK, MessageBoxIcon.Error);
										e.Cancel = false;
										c1GridProducts.Columns["Markup"].Value = e.OldValue;
										break;
						}

						iColID = 6;
						boolProceed = true;
						break;
					case "Retail":
						dblValue = Convert.ToDouble(c1GridProducts.Columns["Retail"].Value.ToString());
						iColID = 7;
						boolProceed = true;
						break;
				}

				// True only when the caption was one of the four price columns and its value
				// passed the checks.
				if (boolProceed)
				{
					UpdateGrid_Products(iSameRecordID, strCategory, strSku, iColID, dblValue);
					UpdateRecords_Products(iSameRecordID, strCategory, strSku);
					
					// Display the Retail Total
					CalculateRetailTotal();
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":c1GP BCU", true, true);
			}
		}

		/// <summary>
		/// Supplies unbound products-grid cells by caption. The four price columns are rounded to
		/// two decimals for display only, so 12.3456 shows as "12.35" while the table keeps full
		/// precision. A null price cell makes the double cast throw, which ends in the error
		/// message.
		/// </summary>
		private void c1GridProducts_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
		{
			double dblValue = 0;
			string strTable1 = "tblGrid_TakeoffProducts";

			try
			{
				switch (c1GridProducts.Columns[e.Col].Caption)
				{
					case "Category":
						e.Value = objDS.Tables[strTable1].Rows[e.Row].ItemArray[1].ToString();
						break;
					case "Sku":
						e.Value = objDS.Tables[strTable1].Rows[e.Row].ItemArray[2].ToString();
						break;
					case "Description":
						e.Value = objDS.Tables[strTable1].Rows[e.Row].ItemArray[3].ToString();
						break;
					case "Cost":
						dblValue = (double)objDS.Tables[strTable1].Rows[e.Row].ItemArray[4];
						dblValue = Math.Round(dblValue, 2);
						e.Value = dblValue.ToString();
						break;
					case "Margin":
						dblValue = (double)objDS.Tables[strTable1].Rows[e.Row].ItemArray[5];
						dblValue = Math.Round(dblValue, 2);
						e.Value = dblValue.ToString();
						break;
					case "Markup":
						dblValue = (double)objDS.Tables[strTable1].Rows[e.Row].ItemArray[6];
						dblValue = Math.Round(dblValue, 2);
						e.Value = dblValue.ToString();
						break;
					case "Retail":
						dblValue = (double)objDS.Tables[strTable1].Rows[e.Row].ItemArray[7];
						dblValue = Math.Round(dblValue, 2);
						e.Value = dblValue.ToString();
						break;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":c1GP UCF", true, true);
			}
		}
		#endregion

		#region "User Functions"
		/// <summary>
		/// Binds each grid to its table in objDS by name; it must run after CreateTables, or the
		/// table lookup returns null and the bind fails into the catch.
		/// </summary>
		private void Bind()
		{
			string strTable1 = "";

			try
			{
				// Bind the Takeoffs to the Grid
				strTable1 = "tblGrid_Takeoffs";
				c1GridTakeoffs.SetDataBinding(objDS, objDS.Tables[strTable1].TableName, true);

				// Bind the Takeoff Products to the Grid
				strTable1 = "tblGrid_TakeoffProducts";
				c1GridProducts.SetDataBinding(objDS, objDS.Tables[strTable1].TableName, true);
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Bind", true, true);
			}
		}

		/// <summary>
		/// Sums Retail (column 7) times Qty (column 8) over every row in tblGrid_TakeoffProducts,
		/// i.e. the products of the selected set's takeoff. For example, rows of 45.50 × 2 and
		/// 10.00 × 3 give 91 + 30 = 121, shown as "$121.00"; an empty table shows "$0.00". A null
		/// price or quantity throws, and the box keeps its previous text.
		/// </summary>
		private void CalculateRetailTotal()
		{
			double dblTotalRetail = 0;
			double dblRetail = 0;
			double dblQty = 0;
			double dblTotalProductRetail = 0;
			string strData = "$0.00";
			string strTable1 = "tblGrid_TakeoffProducts";

			try
			{
				// Calculate the Retail Total
				foreach (DataRow dr in objDS.Tables[strTable1].Rows)
				{
					// Get Retail and Qty
					dblRetail = (double)dr[7];
					dblQty = (double)dr[8];
					dblTotalProductRetail = dblRetail * dblQty;
					dblTotalRetail += dblTotalProductRetail;
				}

				strData = String.Format("${0:0.00}", dblTotalRetail);
				txtTotalRetail.Text = strData;
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":CRT", true, true);
			}
		}

		/// <summary>
		/// Removes only the rows, leaving the columns and the grid binding intact; a table name
		/// that is not in objDS is ignored.
		/// </summary>
		private void ClearTable(string strTableName)
		{
			try
			{
				// Clear the Table
				if (objDS.Tables[strTableName] != null)
					objDS.Tables[strTableName].Rows.Clear();
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":CT", true, true);
			}
		}

		/// <summary>
		/// Builds the three working tables. Every other method reads and writes these columns by
		/// position, so adding, removing or reordering a column here shifts those indexes. A second
		/// call would try to add duplicate table names and end in the error message.
		/// </summary>
		private void CreateTables()
		{
			try
			{
				// Setup the Same Records table
				DataTable table = new DataTable("tblSameRecords");
				DataColumn dc;

				#region "Add Columns to the tables"

				// tblSameRecords holds one row per phase: set ID, phase, exterior flag, takeoff
				// ID, then style, size and type. Rows that share a SameRecordID form one set of
				// identical doors.
				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Int32");
				dc.ColumnName = "SameRecordID";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "CPhase";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Boolean");
				dc.ColumnName = "ExtDoorYN";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Int32");
				dc.ColumnName = "TakeoffID";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "DoorStyle";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "DoorSize";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "DoorType";
				table.Columns.Add(dc);

				objDS.Tables.Add(table);

				// Setup the tblGrid_Takeoffs table
				table = new DataTable("tblGrid_Takeoffs");

				// tblGrid_Takeoffs holds one row per set for the Doors grid; Qty is the number of
				// phases in the set and IntExt is "Interior" or "Exterior".
				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Int32");
				dc.ColumnName = "SameRecordID";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "Locations";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Int32");
				dc.ColumnName = "Qty";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "IntExt";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "DoorStyle";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "DoorSize";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "DoorType";
				table.Columns.Add(dc);

				objDS.Tables.Add(table);

				// Setup the tblGrid_TakeoffProducts table
				table = new DataTable("tblGrid_TakeoffProducts");

				// tblGrid_TakeoffProducts holds the products of one takeoff of the selected set;
				// Retail (column 7) and Qty (column 8) feed the total.
				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Int32");
				dc.ColumnName = "SameRecordID";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "Category";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "Sku";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "Description";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Double");
				dc.ColumnName = "Cost";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Double");
				dc.ColumnName = "Margin";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Double");
				dc.ColumnName = "Markup";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Double");
				dc.ColumnName = "Retail";
				table.Columns.Add(dc);

				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Double");
				dc.ColumnName = "Qty";
				table.Columns.Add(dc);

				objDS.Tables.Add(table);
				#endregion
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":CT", true, true);
			}
		}

		/// <summary>
		/// Compares the slab specs of two phases. For each phase it takes the data string from
		/// column 44 of the last non-comment Slab row with the given usage that has one, then
		/// extracts six fields and compares them as exact strings. If neither phase has such data,
		/// every field is blank on both sides and the result is true. Any exception shows a message
		/// and returns false.
		/// </summary>
		private bool CompareDoorSpecs(string strCPhase_Src, string strCPhase_Target, string strUsage)
		{
			string strXMLData_Src = "";
			string strXMLData_Target = "";
			string strDoorSrc_Bore = "";
			string strDoorSrc_Size = "";
			string strDoorSrc_Swing = "";
			string strDoorSrc_Style = "";
			string strDoorSrc_Type = "";
			string strDoorSrc_OrgNotes = "";
			string strDoorTarget_Bore = "";
			string strDoorTarget_Size = "";
			string strDoorTarget_Swing = "";
			string strDoorTarget_Style = "";
			string strDoorTarget_Type = "";
			string strDoorTarget_OrgNotes = "";

			try
			{
				// The values are passed through format_string before they are embedded in the
				// quoted filter text.
				strUsage = objMsg.format_string(strUsage, 1);
				strCPhase_Src = objMsg.format_string(strCPhase_Src, 1);
				strCPhase_Target = objMsg.format_string(strCPhase_Target, 1);
				m_strExpr = "CPhase = '" + strCPhase_Src +
					"' AND CommentRecordYN = False AND Status = 'Slab' AND Usage = '" + strUsage + "'";
				DataRow[] drOrder = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
				foreach (DataRow dr in drOrder)
				{
					string strTempData = "";
					strTempData = dr[44].ToString();
					if (!string.IsNullOrEmpty(strTempData))
					{
						strXMLData_Src = strTempData;
					}
				}

				m_strExpr = "CPhase = '" + strCPhase_Target +
					"' AND CommentRecordYN = False AND Status = 'Slab' AND Usage = '" + strUsage + "'";
				drOrder = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
				foreach (DataRow dr in drOrder)
				{
					string strTempData = "";
					strTempData = dr[44].ToString();
					if (!string.IsNullOrEmpty(strTempData))
					{
						strXMLData_Target = strTempData;
					}
				}

				// Get Variables
				if (!string.IsNullOrEmpty(strXMLData_Src))
				{
					strDoorSrc_Bore = ExtractMiscData_OSE(strXMLData_Src, "Bore");
					strDoorSrc_Size = ExtractMiscData_OSE(strXMLData_Src, "Size");
					strDoorSrc_Swing = ExtractMiscData_OSE(strXMLData_Src, "Swing");
					strDoorSrc_Style = ExtractMiscData_OSE(strXMLData_Src, "Style");
					strDoorSrc_Type = ExtractMiscData_OSE(strXMLData_Src, "Type");
					strDoorSrc_OrgNotes = ExtractMiscData_OSE(strXMLData_Src, "OrgNotes");
				}

				if (!string.IsNullOrEmpty(strXMLData_Target))
				{
					strDoorTarget_Bore = ExtractMiscData_OSE(strXMLData_Target, "Bore");
					strDoorTarget_Size = ExtractMiscData_OSE(strXMLData_Target, "Size");
					strDoorTarget_Swing = ExtractMiscData_OSE(strXMLData_Target, "Swing");
					strDoorTarget_Style = ExtractMiscData_OSE(strXMLData_Target, "Style");
					strDoorTarget_Type = ExtractMiscData_OSE(strXMLData_Target, "Type");
					strDoorTarget_OrgNotes = ExtractMiscData_OSE(strXMLData_Target, "OrgNotes");
				}

				// See if the slabs are the same
				// Same Bore?
				if (strDoorSrc_Bore != strDoorTarget_Bore)
					return false;

				// Same Size?
				if (strDoorSrc_Size != strDoorTarget_Size)
					return false;

				// Same Swing?
				if (strDoorSrc_Swing != strDoorTarget_Swing)
					return false;

				// Same Style?
				if (strDoorSrc_Style != strDoorTarget_Style)
					return false;

				// Same Type?
				if (strDoorSrc_Type != strDoorTarget_Type)
					return false;

				// Same Notes?
				if (strDoorSrc_OrgNotes != strDoorTarget_OrgNotes)
					return false;

				// If here then all is well
				return true;
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":CDS", true, true);
				return false;
			}
		}

		/// <summary>
		/// Same comparison as CompareDoorSpecs, but it reads the comment rows of the given usage
		/// with no Status filter and leaves out OrgNotes. It is used only for sets in which neither
		/// phase has a Slab row.
		/// </summary>
		private bool CompareNonSlabTakeoffProperties(string strCPhase_Src, string strCPhase_Target, string strUsage)
		{

			string strXMLData_Src = "";
			string strXMLData_Target = "";
			string strDoorSrc_Bore = "";
			string strDoorSrc_Size = "";
			string strDoorSrc_Swing = "";
			string strDoorSrc_Style = "";
			string strDoorSrc_Type = "";
			string strDoorTarget_Bore = "";
			string strDoorTarget_Size = "";
			string strDoorTarget_Swing = "";
			string strDoorTarget_Style = "";
			string strDoorTarget_Type = "";

			try
			{
				strUsage = objMsg.format_string(strUsage, 1);
				strCPhase_Src = objMsg.format_string(strCPhase_Src, 1);
				strCPhase_Target = objMsg.format_string(strCPhase_Target, 1);
				m_strExpr = "CPhase = '" + strCPhase_Src +
					"' AND CommentRecordYN = True AND Usage = '" + strUsage + "'";
				DataRow[] drOrder = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
				foreach (DataRow dr in drOrder)
				{
					string strTempData = "";
					strTempData = dr[44].ToString();
					if (!string.IsNullOrEmpty(strTempData))
					{
						strXMLData_Src = strTempData;
					}
				}

				m_strExpr = "CPhase = '" + strCPhase_Target +
					"' AND CommentRecordYN = True AND Usage = '" + strUsage + "'";
				drOrder = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
				foreach (DataRow dr in drOrder)
				{
					string strTempData = "";
					strTempData = dr[44].ToString();
					if (!string.IsNullOrEmpty(strTempData))
					{
						strXMLData_Target = strTempData;
					}
				}

				// Get Variables
				if (!string.IsNullOrEmpty(strXMLData_Src))
				{
					strDoorSrc_Bore = ExtractMiscData_OSE(strXMLData_Src, "Bore");
					strDoorSrc_Size = ExtractMiscData_OSE(strXMLData_Src, "Size");
					strDoorSrc_Swing = ExtractMiscData_OSE(strXMLData_Src, "Swing");
					strDoorSrc_Style = ExtractMiscData_OSE(strXMLData_Src, "Style");
					strDoorSrc_Type = ExtractMiscData_OSE(strXMLData_Src, "Type");
				}

				if (!string.IsNullOrEmpty(strXMLData_Target))
				{
					strDoorTarget_Bore = ExtractMiscData_OSE(strXMLData_Target, "Bore");
					strDoorTarget_Size = ExtractMiscData_OSE(strXMLData_Target, "Size");
					strDoorTarget_Swing = ExtractMiscData_OSE(strXMLData_Target, "Swing");
					strDoorTarget_Style = ExtractMiscData_OSE(strXMLData_Target, "Style");
					strDoorTarget_Type = ExtractMiscData_OSE(strXMLData_Target, "Type");
				}

				// See if the two takeoffs are similar
				// Same Bore?
				if (strDoorSrc_Bore != strDoorTarget_Bore)
					return false;

				// Same Size?
				if (strDoorSrc_Size != strDoorTarget_Size)
					return false;

				// Same Swing?
				if (strDoorSrc_Swing != strDoorTarget_Swing)
					return false;

				// Same Style?
				if (strDoorSrc_Style != strDoorTarget_Style)
					return false;

				// Same Type?
				if (strDoorSrc_Type != strDoorTarget_Type)
					return false;

				// If here then all is well
				return true;
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":CNSTP", true, true);
				return false;
			}
		}

		/// <summary>
		/// Groups phases of one usage into sets. Each distinct phase not yet in a set becomes a
		/// source: it gets a new ID, and its rows are condensed into a signature of slab
		/// description, SKU, cost and retail per category, plus misc and threshold names and a row
		/// count. Every other phase of the same usage is then read the same way and joins the set
		/// only if the whole signature matches. A phase already in tblSameRecords for this flag is
		/// neither a new source nor added again, so each phase belongs to at most one set per pass.
		/// </summary>
		private void ConsolidateOseDoorTakeoffRecords(bool ExteriorDoorsYN)
		{
			bool boolCommentRecord = false;
			// Starts at 1 for the first set ever created; afterwards it is taken from the table's
			// highest ID plus one.
			int iUniqueRecordID = 1;
			int iStartingTakeoffIDFound = 0;
			int iAttrCount = 0;
			string strCPhase = "";
			string strCPhase_Previous = "";
			string strDoorStyle_SkuDescr_Slab = "";
			string strSkuDescr_ExtJambs = "";
			string strSkuDescr_HCasing = "";
			string strSkuDescr_OCasing = "";
			string strSkuDescr_Hinges = "";
			string strSkuDescr_Stops = "";
			string strSkuDescr_WeatherSt = "";
			string strXMLData = "";
			DataRow[] dr;
			DataRow drRows;
			DataRow[] drSR;
			object Val = null;
			// Source-side lists are the distinct phases and the source's misc and threshold names;
			// the DS-prefixed lists hold the same data for the phase being compared.
			ArrayList arrayListed_CPhases = new ArrayList();
			ArrayList arrayListed_DSPhases = new ArrayList();
			ArrayList arrayListed_Misc = new ArrayList();
			ArrayList arrayListed_DSMisc = new ArrayList();
			ArrayList arrayListed_ThreshM = new ArrayList();
			ArrayList arrayListed_DSThreshM = new ArrayList();

			try
			{
				// Get records in the Files Table
				m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND Job = 'MVP'";
				// Only rows with this project name and job are used to choose source phases,
				// narrowed to the usage of the current pass.
				if (ExteriorDoorsYN)
					m_strExpr = m_strExpr + " AND Usage = 'Exterior Doors'";
				else
					m_strExpr = m_strExpr + " AND Usage = 'Interior Doors'";

				// Sorting by CPhase puts equal phases next to each other, which is what lets the
				// following loop remove duplicates by comparing each phase only with the one
				// before it.
				m_strSort = "CPhase DESC";
				dr = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr, m_strSort);
				foreach (DataRow r in dr)
				{
					strCPhase = "";
					strCPhase = r[21].ToString();

					// If this instalment is not the same as the previous, process it
					if (strCPhase != strCPhase_Previous)
					{
						// Blank phases and "NA" in any letter case are not grouped.
						if (!string.IsNullOrEmpty(strCPhase) && strCPhase.ToUpper() !=  "NA")
						{
							arrayListed_CPhases.Add(strCPhase);
						}

						// Save this instalment as the Previous
						strCPhase_Previous = strCPhase;
					}
				}

				// Loop through all the instalments to find Door properties with Same Properties
				foreach (string objStrItem in arrayListed_CPhases)
				{
					// Every per-source variable is reset here so values from the previous source
					// cannot leak into this one's signature.
					bool boolIsSame = false;
					bool boolDoorNoted = false;
					string strTempProduct = "";

					iAttrCount = 0;
					strDoorStyle_SkuDescr_Slab = "";
					strSkuDescr_ExtJambs = "";
					strSkuDescr_HCasing = "";
					strSkuDescr_OCasing = "";
					strSkuDescr_Hinges = "";
					strSkuDescr_Stops = "";
					strSkuDescr_WeatherSt = "";
					double dblSlabCost = 0;
					double dblSlabRetail = 0;
					double dblExtJambsCost = 0;
					double dblExtJambsRetail = 0;
					double dblHCasingCost = 0;
					double dblHCasingRetail = 0;
					double dblOCasingCost = 0;
					double dblOCasingRetail = 0;
					double dblHingesCost = 0;
					double dblHingesRetail = 0;
					double dblStopsCost = 0;
					double dblStopsRetail = 0;
					double dblWeatherStCost = 0;
					double dblWeatherStRetail = 0;
					double dblTempCost = 0;
					double dblTempRetail = 0;
					string strUsageFormatted = "";
					string strDoorStyle = "";
					string strDoorSize = "";
					string strDoorType = "";
					string strStatus = "";
					string strUsage = "";
					strCPhase = objStrItem;
					string strCPhaseFormatted = objMsg.format_string(strCPhase, 1);

					// Clear Lists
					arrayListed_Misc.Clear();
					arrayListed_Misc.TrimToSize();
					arrayListed_ThreshM.Clear();
					arrayListed_ThreshM.TrimToSize();

					// Check to see that it is not one of Existing Door records
					bool boolNotExistingYN = false;
					// Skips a phase that an earlier source in this pass has already claimed as a
					// member.
					m_strExpr = "CPhase = '" + strCPhaseFormatted + "'";
					if (ExteriorDoorsYN)
						m_strExpr = m_strExpr + " AND ExtDoorYN = True";
					else
						m_strExpr = m_strExpr + " AND ExtDoorYN = false";

					drSR = objDS.Tables["tblSameRecords"].Select(m_strExpr);
					if (drSR.Length == 0)
					{
						boolNotExistingYN = true;
					}

					// If there was no records found then continue
					if (boolNotExistingYN)
					{

						// Get the next ID
						m_strExpr = "SameRecordID > 0";
						// Next ID is the highest SameRecordID in the table plus one; when the
						// table is still empty the current value, 1 on the first pass, is kept.
						m_strSort = "SameRecordID DESC";
						drSR = objDS.Tables["tblSameRecords"].Select(m_strExpr, m_strSort);
						if (drSR.Length > 0)
						{
							iUniqueRecordID = (int)drSR[0][0];
							iUniqueRecordID = iUniqueRecordID + 1;
						}

						// Reload the record 
						m_strExpr = "CPhase = '" + strCPhaseFormatted + "'";
						if (ExteriorDoorsYN)
							m_strExpr = m_strExpr + " AND Usage = 'Exterior Doors'";
						else
							m_strExpr = m_strExpr + " AND Usage = 'Interior Doors'";

						dr = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
						// Takes the takeoff ID from column 30 and the usage from column 48 of the
						// first matching row. If column 30 is blank, the takeoff ID found for an
						// earlier phase in this pass (or 0) is kept.
						if (dr.Length > 0)
						{
							strTempProduct = "";
							strTempProduct = dr[0][30].ToString();
							if (!string.IsNullOrEmpty(strTempProduct))
								iStartingTakeoffIDFound = Convert.ToInt32(strTempProduct);

							strUsage = dr[0][48].ToString();
						}

						// Reload the record to get the Slab style, size, and type 
						m_strExpr = "CPhase = '" + strCPhaseFormatted + "' AND CommentRecordYN = False AND Status = 'Slab' AND Usage = '" + strUsage + "'";
						// The last Slab row with non-empty column 44 supplies the data string;
						// with none it stays blank, so style, size and type are stored blank.
						dr = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
						strXMLData = "";
						foreach (DataRow x in dr)
						{
							strTempProduct = "";
							strTempProduct = x[44].ToString();
							if (!string.IsNullOrEmpty(strTempProduct))
							{
								strXMLData = strTempProduct;
							}
						}

						// If no Slab row carries data, strXMLData is blank, so the style, size
						// and type are left blank.
						strDoorStyle = ExtractMiscData_OSE(strXMLData, "Style");
						strDoorSize = ExtractMiscData_OSE(strXMLData, "Size");
						strDoorType = ExtractMiscData_OSE(strXMLData, "Type");

						// Record this Door as the first of its set
						DataRow drNew = objDS.Tables["tblSameRecords"].NewRow();
						// The source row is added before any of its matches, which is why later
						// lookups that take the first row of a set get the source's takeoff ID.
						drNew[0] = iUniqueRecordID;
						drNew[1] = strCPhase;
						drNew[2] = ExteriorDoorsYN;
						drNew[3] = iStartingTakeoffIDFound;
						drNew[4] = strDoorStyle;
						drNew[5] = strDoorSize;
						drNew[6] = strDoorType;
						objDS.Tables["tblSameRecords"].Rows.Add(drNew);

						// Reload the records to get Slab, Jambs, and Weatherstripping
						strCPhaseFormatted = objMsg.format_string(strCPhase, 1);
						m_strExpr = "CPhase = '" + strCPhaseFormatted + "' AND DisabledYN = False";
						if (ExteriorDoorsYN)
							m_strExpr = m_strExpr + " AND Usage = 'Exterior Doors'";
						else
							m_strExpr = m_strExpr + " AND Usage = 'Interior Doors'";

						// Reads every non-disabled row of the source phase to build the signature
						// used to compare each candidate.
						dr = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
						if (dr.Length > 0)
						{
							foreach (DataRow x in dr)
							{
								strStatus = x[10].ToString();
								strUsage = x[48].ToString();
								switch (strStatus)
								{
									case "Slab":
										// Slabs are keyed by the text in column 2, while every
										// other category is keyed by column 1; cost comes from
										// column 3 and retail from column 6.
										strDoorStyle_SkuDescr_Slab = x[2].ToString();
										dblSlabCost = (double)x[3];
										dblSlabRetail = (double)x[6];
										boolDoorNoted = true;
										// iAttrCount counts each recognized row, so two Hinges
										// rows add 2 even though only the last one's SKU and
										// prices are kept; statuses not listed here are not
										// counted.
										iAttrCount += 1;
										break;
									case "Exterior Jambs":
									case "Jambs":
										strSkuDescr_ExtJambs = x[1].ToString();
										dblExtJambsCost = (double)x[3];
										dblExtJambsRetail = (double)x[6];
										iAttrCount += 1;
										break;
									case "HCasing":
										strSkuDescr_HCasing = x[1].ToString();
										dblHCasingCost = (double)x[3];
										dblHCasingRetail = (double)x[6];
										iAttrCount += 1;
										break;
									case "OCasing":
										strSkuDescr_OCasing = x[1].ToString();
										dblOCasingCost = (double)x[3];
										dblOCasingRetail = (double)x[6];
										iAttrCount += 1;
										break;
									case "Hinges":
										strSkuDescr_Hinges = x[1].ToString();
										dblHingesCost = (double)x[3];
										dblHingesRetail = (double)x[6];
										iAttrCount += 1;
										break;
									case "Stops":
										strSkuDescr_Stops = x[1].ToString();
										dblStopsCost = (double)x[3];
										dblStopsRetail = (double)x[6];
										iAttrCount += 1;
										break;
									case "Weather Strip":
										strSkuDescr_WeatherSt = x[1].ToString();
										dblWeatherStCost = (double)x[3];
										dblWeatherStRetail = (double)x[6];
										iAttrCount += 1;
										break;
									case "Misc":
									case "Extra Items":
										string strMiscName = x[1].ToString();
										arrayListed_Misc.Add(strMiscName);
										iAttrCount += 1;
										break;
									case "Threshold":
										string strThresholdName = x[1].ToString();
										arrayListed_ThreshM.Add(strThresholdName);
										iAttrCount += 1;
										break;
								}
							}
							// Set only when the source has at least one row; otherwise no
							// candidates are searched and the set holds just this phase.
							boolIsSame = true;
						}

						if (boolIsSame)
						{
							strCPhase_Previous = "";
							string strIteratedCPhase = "";
							arrayListed_DSPhases.Clear();
							arrayListed_DSPhases.TrimToSize();

							strCPhaseFormatted = objMsg.format_string(strCPhase, 1);
							strUsageFormatted = objMsg.format_string(strUsage, 1);
							// Candidates are other phases with the same usage, excluding "NA",
							// blank and disabled rows; this filter does not include the
							// ProjectName and Job terms of the first scan. Ascending order again
							// lets adjacent comparison remove duplicates.
							m_strExpr = "Usage = '" + strUsageFormatted +
								"' AND CPhase <> '" + strCPhaseFormatted +
								"' AND CPhase <> 'NA' AND CPhase <> '' AND DisabledYN = False";
							m_strSort = "CPhase ASC";
							dr = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr, m_strSort);
							foreach (DataRow x in dr)
							{
								strIteratedCPhase = "";
								strIteratedCPhase = x[21].ToString();

								// If this instalment is not the same as the previous, process it
								if (strIteratedCPhase != strCPhase_Previous)
								{
									arrayListed_DSPhases.Add(strIteratedCPhase);

									// Save this instalment as the Previous
									strCPhase_Previous = strIteratedCPhase;
								}
							}

							foreach (string strTargetCPhases in arrayListed_DSPhases)
							{
								// Starts as a match, and any difference found below turns it
								// false; only the CompareNonSlabTakeoffProperties result can set
								// it again.
								bool boolIsTheSame = true;
								bool boolIterationDN = false;
								int iCheckAttrCount = 0;
								int iTargetTakeoffID = 0;
								string strCheckWith = "";
								string strData = "";

								arrayListed_DSMisc.Clear();
								arrayListed_DSMisc.TrimToSize();
								arrayListed_DSThreshM.Clear();
								arrayListed_DSThreshM.TrimToSize();

								//Create the inner loop 
								strIteratedCPhase = objMsg.format_string(strTargetCPhases, 1);
								strUsageFormatted = objMsg.format_string(strUsage, 1);
								m_strExpr = "CPhase = '" + strIteratedCPhase + "' AND DisabledYN = False AND Usage = '" + strUsageFormatted + "'";
								dr = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
								foreach (DataRow x in dr)
								{
									dblTempCost = 0;
									dblTempRetail = 0;
									strData = "";
									strStatus = x[10].ToString();
									strCheckWith = "";

									// The candidate's takeoff ID ends up as the last non-blank
									// column 30 among its rows.
									string strTakeoffID = x[30].ToString();
									if (!string.IsNullOrEmpty(strTakeoffID))
									{
										iTargetTakeoffID = Convert.ToInt32(strTakeoffID);
									}

									switch (strStatus)
									{
										// A comment row whose data holds a non-empty OrgNotes
										// value rules the candidate out. The continue statements
										// move to the next row, so "NA" rows never count toward
										// iCheckAttrCount, and the row's data still becomes
										// strXMLData.
										case "NA":
											boolCommentRecord = (bool)x[22];
											if (!boolCommentRecord)
												continue;

											// Get the XML data
											string strTempData1 = "";
											strTempData1 = x[44].ToString();
											strXMLData = strTempData1;

											// Find the comment type
											strCheckWith = ExtractMiscData_OSE(strTempData1, "OrgNotes");
											if (string.IsNullOrEmpty(strCheckWith))
												continue;

											boolIsTheSame = false;
											continue;
										case "Slab":
											strData = x[2].ToString();
											dblTempCost = (double)x[3];
											dblTempRetail = (double)x[6];
											int iSlabRecordID = (int)x[23];
											// strXMLData is later used for the new member's style,
											// size and type, so it holds the data of the last Slab
											// or comment row read for this candidate.
											strXMLData = x[44].ToString();

											// For slabs, the SKU description must match and the
											// door specs must compare equal. A difference found in
											// a row read earlier is kept. Cost and retail can
											// still clear the match after that.
											if (strDoorStyle_SkuDescr_Slab == strData)
											{
												if (!CompareDoorSpecs(strCPhase, strTargetCPhases, strUsage))
													boolIsTheSame = false;
											}
											else
											{
												boolIsTheSame = false;
											}

											// Prices are compared with exact double equality, so
											// 10.0 and 10.000001 count as different.
											if (dblTempCost != dblSlabCost)
											{
												boolIsTheSame = false;
											}

											if (dblTempRetail != dblSlabRetail)
											{
												boolIsTheSame = false;
											}

											boolIterationDN = true;
											iCheckAttrCount += 1;
											break;
										case "Exterior Jambs":
										case "Jambs":
											strData = x[1].ToString();
											dblTempCost = (double)x[3];
											dblTempRetail = (double)x[6];
											// Jambs, casings, hinges, stops and weather strip all
											// use the same three checks: SKU, cost and retail must
											// equal the source's values.
											if (strData != strSkuDescr_ExtJambs)
											{
												boolIsTheSame = false;
											}

											if (dblTempCost != dblExtJambsCost)
											{
												boolIsTheSame = false;
											}

											if (dblTempRetail != dblExtJambsRetail)
											{
												boolIsTheSame = false;
											}
											iCheckAttrCount += 1;
											break;
										case "HCasing":
											strData = x[1].ToString();
											dblTempCost = (double)x[3];
											dblTempRetail = (double)x[6];
											if (strData != strSkuDescr_HCasing)
											{
												boolIsTheSame = false;
											}

											if (dblTempCost != dblHCasingCost)
											{
												boolIsTheSame = false;
											}

											if (dblTempRetail != dblHCasingRetail)
											{
												boolIsTheSame = false;
											}
											iCheckAttrCount += 1;
											break;
										case "OCasing":
											strData = x[1].ToString();
											dblTempCost = (double)x[3];
											dblTempRetail = (double)x[6];
											if (strData != strSkuDescr_OCasing)
											{
												boolIsTheSame = false;
											}

											if (dblTempCost != dblOCasingCost)
											{
												boolIsTheSame = false;
											}

											if (dblTempRetail != dblOCasingRetail)
											{
												boolIsTheSame = false;
											}
											iCheckAttrCount += 1;
											break;
										case "Hinges":
											strData = x[1].ToString();
											dblTempCost = (double)x[3];
											dblTempRetail = (double)x[6];
											if (strData != strSkuDescr_Hinges)
											{
												boolIsTheSame = false;
											}

											if (dblTempCost != dblHingesCost)
											{
												boolIsTheSame = false;
											}

											if (dblTempRetail != dblHingesRetail)
											{
												boolIsTheSame = false;
											}
											iCheckAttrCount += 1;
											break;
										case "Stops":
											strData = x[1].ToString();
											dblTempCost = (double)x[3];
											dblTempRetail = (double)x[6];
											if (strData != strSkuDescr_Stops)
											{
												boolIsTheSame = false;
											}

											if (dblTempCost != dblStopsCost)
											{
												boolIsTheSame = false;
											}

											if (dblTempRetail != dblStopsRetail)
											{
												boolIsTheSame = false;
											}
											iCheckAttrCount += 1;
											break;
										case "Weather Strip":
											strData = x[1].ToString();
											dblTempCost = (double)x[3];
											dblTempRetail = (double)x[6];
											if (strData != strSkuDescr_WeatherSt)
											{
												boolIsTheSame = false;
											}

											if (dblTempCost != dblWeatherStCost)
											{
												boolIsTheSame = false;
											}

											if (dblTempRetail != dblWeatherStRetail)
											{
												boolIsTheSame = false;
											}
											iCheckAttrCount += 1;
											break;
										// Misc and threshold names are only collected here; they
										// are checked against the source lists after all of the
										// candidate's rows are read.
										case "Misc":
										case "Extra Items":
											strData = x[1].ToString();
											arrayListed_DSMisc.Add(strData);
											iCheckAttrCount += 1;
											break;
										case "Threshold":
											strData = x[1].ToString();
											arrayListed_DSThreshM.Add(strData);
											iCheckAttrCount += 1;
											break;
									}
								}

								// Either both phases have a Slab row or neither does.
								if (boolIterationDN != boolDoorNoted)
								{
									boolIsTheSame = false;
								}

								// Row counts must match. For example, a source with slab, jambs
								// and two misc rows counts 4, while a candidate with three misc
								// rows counts 5 and fails.
								if (iCheckAttrCount != iAttrCount)
								{
									boolIsTheSame = false;
								}

								// Check to see that all the misc items are in both lists
								if (arrayListed_DSMisc.Count == arrayListed_Misc.Count)
								{
									// Each source name must occur in the candidate's list; only
									// presence is checked, so a name listed twice in the source is
									// satisfied by a single occurrence in the candidate when the
									// counts are equal.
									foreach (string strAString in arrayListed_Misc)
									{
										int intSRCx = -1;
										strData = strAString.ToString();
										intSRCx = arrayListed_DSMisc.IndexOf(strData);
										if (intSRCx == -1)
										{
											boolIsTheSame = false;
										}
										else
										{
											double dblTempCost1 = 0;
											double dblTempRetail1 = 0;
											double dblTempCost2 = 0;
											double dblTempRetail2 = 0;

											Val = null;
											// Get Source Values
											Val = GetValue_tblOrder(3, iStartingTakeoffIDFound, strData);
											if (Val != null)
												dblTempCost1 = (double)Val;
											Val = null;
											Val = GetValue_tblOrder(6, iStartingTakeoffIDFound, strData);
											if (Val != null)
												dblTempRetail1 = (double)Val;

											// Get Target Values
											Val = null;
											Val = GetValue_tblOrder(3, iTargetTakeoffID, strData);
											if (Val != null)
												dblTempCost2 = (double)Val;
											Val = null;
											Val = GetValue_tblOrder(6, iTargetTakeoffID, strData);
											if (Val != null)
												dblTempRetail2 = (double)Val;

											// Compare Values
											if (dblTempCost1 != dblTempCost2)
												boolIsTheSame = false;

											if (dblTempRetail1 != dblTempRetail2)
												boolIsTheSame = false;
										}
									}
								}
								else
								{
									boolIsTheSame = false;
								}

								// Check to see that all the Threshold items are in both lists
								if (arrayListed_DSThreshM.Count == arrayListed_ThreshM.Count)
								{
									// Threshold names get the same presence and price checks as
									// misc items.
									foreach (string strAString in arrayListed_ThreshM)
									{
										int intSRCx = -1;
										strData = strAString.ToString();
										intSRCx = arrayListed_DSThreshM.IndexOf(strData);
										if (intSRCx == -1)
										{
											boolIsTheSame = false;
										}
										else
										{
											double dblTempCost1 = 0;
											double dblTempRetail1 = 0;
											double dblTempCost2 = 0;
											double dblTempRetail2 = 0;

											Val = null;
											// Get Source Values
											Val = GetValue_tblOrder(3, iStartingTakeoffIDFound, strData);
											if (Val != null)
												dblTempCost1 = (double)Val;
											Val = null;
											Val = GetValue_tblOrder(6, iStartingTakeoffIDFound, strData);
											if (Val != null)
												dblTempRetail1 = (double)Val;

											// Get Target Values
											Val = null;
											Val = GetValue_tblOrder(3, iTargetTakeoffID, strData);
											if (Val != null)
												dblTempCost2 = (double)Val;
											Val = null;
											Val = GetValue_tblOrder(6, iTargetTakeoffID, strData);
											if (Val != null)
												dblTempRetail2 = (double)Val;

											// Compare Values
											if (dblTempCost1 != dblTempCost2)
												boolIsTheSame = false;

											if (dblTempRetail1 != dblTempRetail2)
												boolIsTheSame = false;
										}
									}
								}
								else
								{
									boolIsTheSame = false;
								}

								// When neither phase has a slab, the rows so far cannot prove that
								// the doors are alike, so the comment-row door properties must
								// also match.
								if (!boolIterationDN && !boolDoorNoted)
								{
									if (boolIsTheSame)
									{
										// Compare the Door properties of the Target and Source
										boolIsTheSame = CompareNonSlabTakeoffProperties(strCPhase, strTargetCPhases, strUsage);
									}
								}

								if (boolIsTheSame)
								{
									strIteratedCPhase = objMsg.format_string(strTargetCPhases, 1);
									// A bool inserted into the string formats as "True" or
									// "False", which the filter accepts; the check keeps a phase
									// from being added to a second set.
									m_strExpr = "CPhase = '" + strIteratedCPhase + "' AND ExtDoorYN = " + ExteriorDoorsYN;
									drSR = objDS.Tables["tblSameRecords"].Select(m_strExpr);
									if (drSR.Length == 0)
									{
										strDoorStyle = "";
										strDoorSize = "";
										strDoorType = "";

										// Style, size and type come from the last Slab or comment
										// data read for this candidate, or from an earlier value
										// if the candidate had no such row.
										strDoorStyle = ExtractMiscData_OSE(strXMLData, "Style");
										strDoorSize = ExtractMiscData_OSE(strXMLData, "Size");
										strDoorType = ExtractMiscData_OSE(strXMLData, "Type");

										drRows = objDS.Tables["tblSameRecords"].NewRow();
										// The member shares the source's ID but keeps its own
										// phase and takeoff ID, so later price updates reach its
										// order rows as well.
										drRows[0] = iUniqueRecordID;
										drRows[1] = strTargetCPhases;
										drRows[2] = ExteriorDoorsYN;
										drRows[3] = iTargetTakeoffID;
										drRows[4] = strDoorStyle;
										drRows[5] = strDoorSize;
										drRows[6] = strDoorType;
										objDS.Tables["tblSameRecords"].Rows.Add(drRows);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Consolidate", true, true);
			}
		}

		/// <summary>
		/// Reads one "Name=value" field from a "|"-separated data string. Example: for
		/// "Bore=2-1/8|Size=30x80|Style=Flat" and "Size", the substring from "Size" is
		/// "Size=30x80|Style=Flat", it is cut at "|" to "Size=30x80", the 5-character "Size=" is
		/// removed, and "30x80" is returned. A missing element returns "".
		/// </summary>
		private string ExtractMiscData_OSE(string strData1, string strElement)
		{
			int iStart = 0;
			int iValuePos = -1;
			string strValue = "";
			string strData = "";

			try
			{
				// Matches the first occurrence of the name anywhere in the string, not only at the
				// start of a field.
				iValuePos = strData1.IndexOf(strElement);
				if (iValuePos == -1)
				{
					return "";
				}
				else
				{
					strValue = strData1.Substring(iValuePos);
					iValuePos = -1;
					iValuePos = strValue.IndexOf("|");
					// A "|" at position 0 is not cut, and the last field has none, so it runs to
					// the end of the string.
					if (iValuePos > 0)
						strValue = strValue.Remove(iValuePos);

					// Remove the Element and the "="
					switch (strElement)
					{
						// Each iStart is the element name's length plus one for "="; a name not
						// listed keeps iStart 0, so "Name=value" is returned whole.
						case "Bore":
						case "Size":
						case "Type":
							iStart = 5;
							break;
						case "OrgNotes":
							iStart = 9;
							break;
						case "Style":
						case "Swing":
							iStart = 6;
							break;
					}
					strValue = strValue.Remove(0, iStart);

					// Remove trailing spaces
					strData = strValue.Trim();

					// return value
					return strData;
				}
			}
			catch (Exception ex)
			{
				// A null input, or a value shorter than its prefix, throws; the message is shown
				// and "" is returned.
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":EMD OSE", true, true);
			}
			return strData;
		}

		// Function to get the value of a field in the tblOrder record with the given Sku and Takeoff
		private object GetValue_tblOrder(int iColumnID, int iTakeoffID, string strSku)
		{

			DataRow[] drx;
			object Val = null;
			try
			{
				// Single quotes in the SKU are doubled for the filter, and the takeoff ID is
				// compared as quoted text against MfgID.
				m_strExpr = "ProductSku = '" + strSku.Replace("'", "''") + "' AND MfgID = '" + iTakeoffID + "'";
				drx = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
				// When several rows match, the last one's value wins; with no match the result
				// stays null, which callers treat as 0.
				foreach (DataRow dr in drx)
				{
					Val = dr[iColumnID];
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":GV Order", true, true);
			}
			return Val;
		}

		/// <summary>
		/// Runs one SQL command against a SQL Server Compact file whose folder and name come from
		/// the registry and returns column 0 of the last row read. It returns null when either
		/// registry value is empty, when no row comes back, or after an error has been shown.
		/// </summary>
		private object GetDbaseValueOSE(string strSQL)
		{
			string strDbasePath = "";
			string strDbaseName = "";
			string strConnection = "";

			SqlCeConnection objConnection;
			SqlCeCommand objCommand;
			SqlCeDataReader dr;
			object val = null;

			try
			{
				// Read the Dbase Path from the Registry
				strDbasePath = clsRegistry.ReadRegistry("OSE", "dbPath");
				if (string.IsNullOrEmpty(strDbasePath))
				{
					return null;
				}
				else
				{
					// Read the Dbase Name from the Registry
					strDbaseName = clsRegistry.ReadRegistry("OSE", "dbName");
					if (string.IsNullOrEmpty(strDbaseName))
					{
						return null;
					}
					else
					{
						// Build the Connection String
						strConnection = "Data Source = '" + strDbasePath + "\\" + strDbaseName + ".sdf';";
						strConnection = strConnection + " Persist Security Info = False;";
						strConnection = strConnection + " Password = '<password>';";

						// Open the Connection to the Dbase
						objConnection = new SqlCeConnection();
						using (objConnection)
						{
							objConnection.ConnectionString = strConnection;
							objConnection.Open();

							// Create the Command
							objCommand = objConnection.CreateCommand();
							objCommand.CommandText = strSQL;

							// Get the Data
							dr = objCommand.ExecuteReader();
							// Each row read overwrites val, so only the last row's first column is
							// returned.
							while (dr.Read())
							{
								val = dr.GetValue(0);
							}

							// Clean up
							dr.Close();
							objConnection.Close();
							objConnection.Dispose();
						}
					}
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":GDV OSE", true, true);
			}
			return val;
		}

		/// <summary>
		/// Refills tblGrid_TakeoffProducts with the non-comment order rows of one takeoff of the
		/// given set, in RecordID order. A set with no tblSameRecords row makes drSW[0] throw,
		/// which ends in the error message with the table left cleared.
		/// </summary>
		private void UpdateGrid_TakeoffProducts(int iSameRecordID)
		{
			int iTakeoffID = 0;
			string strTable1 = "tblGrid_TakeoffProducts";

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// Clear the Table
				ClearTable(strTable1);

				// Get TakeoffID
				m_strExpr = "SameRecordID = " + iSameRecordID;
				DataRow[] drSW = objDS.Tables["tblSameRecords"].Select(m_strExpr);
				// Uses the first row of the set, which is the source phase because it was added
				// before its matches; members are assumed to carry the same products.
				iTakeoffID = (int)drSW[0][3];

				// Get the products of the Takeoff
				m_strExpr = "MfgID = '" + iTakeoffID.ToString() + "'" +
							" AND CommentRecordYN = False";  //Get products and ignore comment records

				// Keeps the products in the order they were entered in the order table.
				m_strSort = "RecordID ASC";
				DataRow[] drTP = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr, m_strSort);

				foreach (DataRow dr in drTP)
				{
					DataRow drNew = objDS.Tables[strTable1].NewRow();
					drNew[0] = iSameRecordID;
					// Column mapping from tblOrder: 10 becomes Category, 1 Sku, 2 Description, 3
					// to 6 Cost, Margin, Markup and Retail, and 8 Qty.
					drNew[1] = dr[10];
					drNew[2] = dr[1];
					drNew[3] = dr[2];
					drNew[4] = dr[3];
					drNew[5] = dr[4];
					drNew[6] = dr[5];
					drNew[7] = dr[6];
					drNew[8] = dr[8];
					objDS.Tables[strTable1].Rows.Add(drNew);
				}

				// Display the data
				c1GridProducts.Rebind(true);
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":UG TP", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Rebuilds tblGrid_Takeoffs with one row per set, in ascending ID order, from
		/// tblSameRecords.
		/// </summary>
		private void UpdateGrid_Takeoffs()
		{
			string strTable1 = "tblGrid_Takeoffs";
			ArrayList arrayListed_Slabs = new ArrayList();

			try
			{
				// Clear the Table
				ClearTable(strTable1);

				// Post the takeoffs to the screen
				m_strExpr = "SameRecordID > 0";
				m_strSort = "SameRecordID ASC";
				DataRow[] drSW = objDS.Tables["tblSameRecords"].Select(m_strExpr, m_strSort);

				// Loop through the Takeoff records an post them to the screen
				foreach (DataRow dr in drSW)
				{
					int iCx = 0;
					int intSRCL = -1;
					iCx = (int)dr[0];
					// Collects each distinct SameRecordID once; IndexOf on the boxed int finds
					// duplicates because ArrayList compares with Equals.
					intSRCL = arrayListed_Slabs.IndexOf(iCx);
					if (intSRCL == -1)
					{
						arrayListed_Slabs.Add(iCx);
					}
				}

				// Loop through the list of SameRecord IDs and get all the records with the same ID and put them to the screen
				foreach (int iCx in arrayListed_Slabs)
				{
					bool boolDoor = false;
					int iDoorCount = 0;
					string strLocations = "";
					string strDoor = "Interior";
					string strStyle = "";
					string strSize = "";
					string strType = "";

					m_strExpr = "SameRecordID = " + iCx;
					drSW = objDS.Tables["tblSameRecords"].Select(m_strExpr);
					// The set's door count is the number of phases grouped under that ID.
					iDoorCount = drSW.Length;
					foreach (DataRow dr in drSW)
					{
						if (string.IsNullOrEmpty(strLocations))
							strLocations = dr[1].ToString();
						else
							strLocations = strLocations + ", " + dr[1].ToString();

						// The exterior flag, style, size and type shown for a set come from the
						// last row returned for that ID.
						boolDoor = (bool)dr[2];
						strStyle = dr[4].ToString();
						strSize = dr[5].ToString();
						strType = dr[6].ToString();
					}

					if (boolDoor)
						strDoor = "Exterior";

					DataRow drx = objDS.Tables[strTable1].NewRow();
					drx[0] = iCx;
					drx[1] = strLocations;
					drx[2] = iDoorCount;
					drx[3] = strDoor;
					drx[4] = strStyle;
					drx[5] = strSize;
					drx[6] = strType;
					objDS.Tables[strTable1].Rows.Add(drx);
				}

				// Display the data
				c1GridTakeoffs.Rebind(true);

				tsLabel2.Text = "";
				// Shows the locations of the grid's current row; when there are no sets the index
				// throws and the error message appears.
				tsLabel2.Text = "Locations: " + objDS.Tables[strTable1].Rows[c1GridTakeoffs.Row][1].ToString();
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":UG T", true, true);
			}
		}

		/// <summary>
		/// Recalculates one product's four prices in tblGrid_TakeoffProducts after an edit. The
		/// edited value is kept and the others are derived through objQuote: a cost edit keeps
		/// retail and recomputes margin and markup, a margin or markup edit keeps cost and
		/// recomputes retail and then the other rate, and a retail edit keeps cost and recomputes
		/// both rates.
		/// </summary>
		private void UpdateGrid_Products(int iSameRecordID, string strCategory, string strSku, int iColID, double dblValue)
		{
			double dblCost = 0;
			double dblMargin = 0;
			double dblMarkup = 0;
			double dblRetail = 0;
			string strTable1 = "tblGrid_TakeoffProducts";

			try
			{
				// Get data from Filtered Records
				m_strExpr = "SameRecordID = " + iSameRecordID +
							" AND Category = '" + strCategory +
							"' AND Sku = '" + strSku.Replace("'", "''") + "'";
				DataRow[] drFR = objDS.Tables[strTable1].Select(m_strExpr);

				foreach (DataRow dr in drFR)
				{
					// iColID is the edited column from c1GridProducts_BeforeColUpdate; any other
					// value leaves all four prices at 0 before they are written back.
					switch (iColID)
					{
						case 4:
							dblCost = dblValue;
							dblRetail = (double)dr[7];
							dblMargin = objQuote.calculateMargin(dblCost, dblRetail);
							dblMarkup = objQuote.calculateMarkup(dblCost, dblRetail);
							break;
						case 5:
							dblMargin = dblValue;
							dblCost = (double)dr[4];
							dblRetail = objQuote.calculateRetail(dblCost, dblMargin, true);
							dblMarkup = objQuote.calculateMarkup(dblCost, dblRetail);
							break;
						case 6:
							dblMarkup = dblValue;
							dblCost = (double)dr[4];
							dblRetail = objQuote.calculateRetail(dblCost, dblMarkup, false);
							dblMargin = objQuote.calculateMargin(dblCost, dblRetail);
							break;
						case 7:
							dblCost = (double)dr[4];
							dblRetail = dblValue;
							dblMargin = objQuote.calculateMargin(dblCost, dblRetail);
							dblMarkup = objQuote.calculateMarkup(dblCost, dblRetail);
							break;
					}

					dr[4] = dblCost;
					dr[5] = dblMargin;
					dr[6] = dblMarkup;
					dr[7] = dblRetail;
				}

				// Rebinding makes the grid fetch the recomputed cells again through the unbound
				// fetch handler.
				c1GridProducts.Rebind(true);
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":UG P", true, true);
			}
		}

		/// <summary>
		/// Rewrites the "(Total Price: $...)" text of one phase and usage with the sum of column 9
		/// over the phase's rows. Comment rows keep the text in column 2 and other rows in column
		/// 24. The text between the first "$" and the next ")" is replaced, so with a total of
		/// 150.5, "Door A (Total Price: $120.00)" becomes "Door A (Total Price: $150.50)".
		/// </summary>
		private void UpdatePriceStatement(string strUsage, string strCPhase)
		{
			int iPosStart = -1;
			int iPosDiff = -1;
			int iPosEnd = -1;
			double dblTotalPrice = 0;
			string strStartingTotalPrice = "(Total Price: $";
			string strAllFigures = "";
			string strDesc = "";
			string strAlteredTotalPrice = "";
			string strFront = "";
			string strEnd = "";
			string strDescription = "";

			try
			{
				strUsage = objMsg.format_string(strUsage, 1);
				strCPhase = objMsg.format_string(strCPhase, 1);
				// Don't proceed if there is no data
				m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND Usage = '" + strUsage +
					"' AND CPhase = '" + strCPhase + "'";
				// This filter uses ProjectName and usage but not Job; if no row matches, nothing
				// is changed.
				DataRow[] drSW = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
				if (drSW.Length == 0)
					return;

				// Add up the door prices
				foreach (DataRow dr in drSW)
				{
					double dblTempTotRetail = 0;
					// Column 9 holds each row's product total, which UpdateRecords_Products has
					// already recomputed.
					dblTempTotRetail = (double)dr[9];
					dblTotalPrice += dblTempTotRetail;
				}

				// Format the price
				strAllFigures = String.Format("{0:0.00}", dblTotalPrice);

				// Apply to all records
				foreach (DataRow dr in drSW)
				{
					bool boolIsComment = false;
					boolIsComment = Convert.ToBoolean(dr[22].ToString());

					if (boolIsComment)
					{
						strDesc = dr[2].ToString();
						iPosStart = strDesc.IndexOf(strStartingTotalPrice);
						// The first row that lacks the marker ends the whole method, so rows after
						// it are not updated.
						if (iPosStart == -1)
							// Not found, leave sub
							return;

						// iPosDiff is the first "$" anywhere in the text, and the part kept in
						// front runs up to and including it.
						iPosDiff = strDesc.IndexOf("$");
						if (iPosDiff > 0)
							iPosEnd = strDesc.IndexOf(")", iPosDiff);

						if (iPosEnd > 0)
						{
							// Get front and end sections of the string
							strFront = strDesc.Substring(0, iPosDiff + 1);
							// The part kept at the end starts at the ")" and runs to the end of
							// the text.
							strEnd = strDesc.Substring(iPosEnd, (strDesc.Length - iPosEnd));

							// Put sections together
							strAlteredTotalPrice = strFront + strAllFigures + strEnd;
							dr[2] = strAlteredTotalPrice;
						}
					}
					else
					{
						strDescription = dr[24].ToString();
						iPosStart = strDescription.IndexOf(strStartingTotalPrice);
						if (iPosStart == -1)
							// Not found, leave sub
							return;

						iPosDiff = strDescription.IndexOf("$");
						if (iPosDiff > 0)
							iPosEnd = strDescription.IndexOf(")", iPosDiff);

						if (iPosEnd > 0)
						{
							// Get front and end sections of the string
							strFront = strDescription.Substring(0, iPosDiff + 1);
							strEnd = strDescription.Substring(iPosEnd, (strDescription.Length - iPosEnd));

							// Put sections together
							strAlteredTotalPrice = strFront + strAllFigures + strEnd;
							dr[24] = strAlteredTotalPrice;
						}
					}
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":UPS", true, true);
			}
		}

		/// <summary>
		/// Copies one product's grid prices into every order row with the same Status and
		/// ProductSku in each distinct takeoff of the set, then rewrites the price text for every
		/// phase in the set and marks the quote as modified.
		/// </summary>
		private void UpdateRecords_Products(int iSameRecordID, string strCategory, string strSku)
		{
			// Update all the records with the same products
			int iTakeoffID = 0;
			double dblCost = 0;
			double dblMargin = 0;
			double dblMarkup = 0;
			double dblRetail = 0;
			string strTable1 = "tblOrder";
			ArrayList arrayListed_TakeoffRecords = new ArrayList();

			try
			{
				// Get the new values of the product
				m_strExpr = "SameRecordID = " + iSameRecordID +
							" AND Category = '" + strCategory +
							"' AND Sku = '" + strSku.Replace("'", "''") + "'";
				DataRow[] drFR = objDS.Tables["tblGrid_TakeoffProducts"].Select(m_strExpr);

				// If several grid rows match, the last one's prices are used.
				foreach (DataRow dr in drFR)
				{
					dblCost = 0;
					dblMargin = 0;
					dblMarkup = 0;
					dblRetail = 0;
					dblCost = (double)dr[4];
					dblMargin = (double)dr[5];
					dblMarkup = (double)dr[6];
					dblRetail = (double)dr[7];
				}

				m_strExpr = "SameRecordID = " + iSameRecordID;
				drFR = objDS.Tables["tblSameRecords"].Select(m_strExpr);

				foreach (DataRow dr in drFR)
				{
					int intSRCx = -1;

					// Collects each takeoff ID once, since updating the same takeoff twice would
					// only repeat the work.
					iTakeoffID = (int)dr[3];

					intSRCx = arrayListed_TakeoffRecords.IndexOf(iTakeoffID);
					if (intSRCx == -1)
					{
						arrayListed_TakeoffRecords.Add(iTakeoffID);
					}
				}

				// Loop through a sub loop to update the records
				foreach (int iListedTakeoffID in arrayListed_TakeoffRecords)
				{
					iTakeoffID = iListedTakeoffID;

					// Get records with the same product and Takeoff
					m_strExpr = "MfgID = '" + iTakeoffID.ToString() +
						"' AND Status = '" + strCategory +
						"' AND ProductSku = '" + strSku.Replace("'", "''") + "'";
					// Filters on takeoff ID, category (in Status) and SKU in the quote's order
					// table, so only that product's rows in each takeoff change.
					drFR = objQuote.dsQuote.Tables[strTable1].Select(m_strExpr);
					foreach (DataRow dr in drFR)
					{
						double dblProductTotal = 0;
						double dblTaxRate = 0;
						double dblProductQty = 0;

						dblTaxRate = (double)dr[50];
						dblProductQty = (double)dr[61];
						// The row total is recomputed from the row's own quantity (column 61) and
						// tax rate (column 50) with the new retail price.
						dblProductTotal = objQuote.calculateProductTotal(dblProductQty, dblRetail, dblTaxRate);

						dr[3] = dblCost;
						dr[4] = dblMargin;
						dr[5] = dblMarkup;
						dr[6] = dblRetail;
						dr[9] = dblProductTotal;
						// The cost is written to columns 3, 57 and 58, and the price level is
						// recalculated from the SKU and the new retail price.
						dr[20] = objQuote.setPriceLevel(strSku, dblRetail);
						dr[57] = dblCost;
						dr[58] = dblCost;
					}
				}

				// Update the price statements of each Door in the set
				m_strExpr = "SameRecordID = " + iSameRecordID;
				drFR = objDS.Tables["tblSameRecords"].Select(m_strExpr);
				// Each phase in the set gets its price text rewritten with the usage matching its
				// exterior flag.
				foreach (DataRow dr in drFR)
				{
					string strDoor = "Interior Doors";
					string strCPhase = dr[1].ToString();
					bool boolExtDoor = Convert.ToBoolean(dr[2].ToString());
					if (boolExtDoor)
						strDoor = "Exterior Doors";

					// Update the Footer of the first record of each set of CPhase
					UpdatePriceStatement(strDoor, strCPhase);
				}

				// Set only when the try block gets this far without throwing.
				RecordsModifiedYN = true;

			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":UR P", true, true);
			}
		}

		/// <summary>
		/// Applies one margin or markup rate to every product currently in tblGrid_TakeoffProducts,
		/// that is the selected set's products. For each row it stores the rate, derives retail and
		/// the other rate from the row's cost, and pushes the row into the order table through
		/// UpdateRecords_Products.
		/// </summary>
		private void UpdateRecords_MarginMarkup()
		{
			try
			{
				bool boolMargin = true;
				int iDiNo = 0;

				// Get Margin or Markup Rate
				double dblRate = -1;
				double dblCost = 0;
				double dblMargin = 0;
				double dblMarkup = 0;
				double dblRetail = 0;
				string strCategory = "";
				string strSku = "";

				// The Margin radio button is checked by default, so markup is used only when
				// chosen.
				if (rBtnMarkup.Checked)
					boolMargin = false;

				// The dialog's -1 return is treated as a cancel and changes nothing.
				dblRate = objMsg.displayNumericDialogbox("Enter Rate", true);
				if (dblRate == -1)
					return;

				// The range is 0 to 100 inclusive, the same as for a single-cell edit.
				if (dblRate > 100 || dblRate < 0)
				{
					m_strMsg = "Valid Rates are 0-100.\n" +
						"Operation Cancelled !";
					objMsg.displayMessage(m_strMsg, "Modify All records", false, false);
					return;
				}

				// Update the Grid Rows
				foreach (DataRow dr in objDS.Tables["tblGrid_TakeoffProducts"].Rows)
				{
					// Column 0 is the set ID, and Category and Sku identify the product for
					// UpdateRecords_Products.
					iDiNo = (int)dr[0];
					strCategory = dr[1].ToString();
					strSku = dr[2].ToString();
					dblCost = (double)dr[4];

					if (boolMargin)
					{
						dr[5] = dblRate;
						dblRetail = objQuote.calculateRetail(dblCost, dblRate, true);
						dblMarkup = objQuote.calculateMarkup(dblCost, dblRetail);
						dr[6] = dblMarkup;
						dr[7] = dblRetail;
					}
					else
					{
						dr[6] = dblRate;
						dblRetail = objQuote.calculateRetail(dblCost, dblRate, false);
						dblMargin = objQuote.calculateMargin(dblCost, dblRetail);
						dr[5] = dblMargin;
						dr[7] = dblRetail;
					}

					// Called once per product row, so every phase's price text in the set is
					// rewritten once per product; the text left after the last call reflects all
					// the new prices.
					UpdateRecords_Products(iDiNo, strCategory, strSku);
				}

				// Display the data
				c1GridProducts.Rebind(true);
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message, CLASS_TITLE + ":UR MM", true, true);
			}
		}
		#endregion
	}
	#endregion
}
