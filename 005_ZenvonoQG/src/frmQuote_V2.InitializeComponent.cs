/*
 * Builds the form's controls and wires the order grid, its context menu, totals boxes and
 * undo/redo buttons to their event handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using C1.Win.C1TrueDBGrid;
using System.Data.SqlClient;

using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;

namespace Zenvono.QG
{
    public partial class frmQuote_V2 : System.Windows.Forms.Form
    {
            #region Windows Form Designer generated code
        /// <summary>
        /// Initialization and layout stay suspended until every property is set. mnuMap is created
        /// last, but its Index 7 places it between Substitute and UnMap.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuote_V2));
            this.btnRedo = new System.Windows.Forms.Button();
            this.btnUndo = new System.Windows.Forms.Button();
            this.numericGrandTotal = new System.Windows.Forms.NumericUpDown();
            this.lblGrandTotal1 = new System.Windows.Forms.Label();
            this.c1GridOrder = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuAddComment = new System.Windows.Forms.MenuItem();
            this.mnuAddStockItem = new System.Windows.Forms.MenuItem();
            this.mnuAddMutipleStockItems = new System.Windows.Forms.MenuItem();
            this.mnuAddNonStockItem = new System.Windows.Forms.MenuItem();
            this.mnuAddKitItems = new System.Windows.Forms.MenuItem();
            this.mnuAssignToSOS = new System.Windows.Forms.MenuItem();
            this.mnuSubstitute = new System.Windows.Forms.MenuItem();
            this.mnuUnMap = new System.Windows.Forms.MenuItem();
            this.mnuSep1 = new System.Windows.Forms.MenuItem();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            this.mnuDisable = new System.Windows.Forms.MenuItem();
            this.mnuEnable = new System.Windows.Forms.MenuItem();
            this.mnuMove = new System.Windows.Forms.MenuItem();
            this.mnuLock = new System.Windows.Forms.MenuItem();
            this.mnuUnlock = new System.Windows.Forms.MenuItem();
            this.mnuSep2 = new System.Windows.Forms.MenuItem();
            this.mnuCategory = new System.Windows.Forms.MenuItem();
            this.mnuCPhase = new System.Windows.Forms.MenuItem();
            this.mnuUsage = new System.Windows.Forms.MenuItem();
            this.mnuMfg = new System.Windows.Forms.MenuItem();
            this.mnuSep3 = new System.Windows.Forms.MenuItem();
            this.mnuCostSurcharge = new System.Windows.Forms.MenuItem();
            this.mnuApplyRetailDiscount = new System.Windows.Forms.MenuItem();
            this.mnuCostCol = new System.Windows.Forms.MenuItem();
            this.mnuCostColAvg = new System.Windows.Forms.MenuItem();
            this.mnuCostColReplacement = new System.Windows.Forms.MenuItem();
            this.mnuCostColMarket = new System.Windows.Forms.MenuItem();
            this.mnuCost = new System.Windows.Forms.MenuItem();
            this.mnuCostAvg = new System.Windows.Forms.MenuItem();
            this.mnuCostReplacement = new System.Windows.Forms.MenuItem();
            this.mnuCostMarket = new System.Windows.Forms.MenuItem();
            this.mnuMarkup = new System.Windows.Forms.MenuItem();
            this.mnuMargin = new System.Windows.Forms.MenuItem();
            this.mnuRetail = new System.Windows.Forms.MenuItem();
            this.mnuPL = new System.Windows.Forms.MenuItem();
            this.mnuQtyMultiplier = new System.Windows.Forms.MenuItem();
            this.mnuTax = new System.Windows.Forms.MenuItem();
            this.mnuApplyTax1 = new System.Windows.Forms.MenuItem();
            this.mnuRemoveTax1 = new System.Windows.Forms.MenuItem();
            this.mnuApplyTax2 = new System.Windows.Forms.MenuItem();
            this.mnuRemoveTax2 = new System.Windows.Forms.MenuItem();
            this.mnuApplyTax3 = new System.Windows.Forms.MenuItem();
            this.mnuRemoveTax3 = new System.Windows.Forms.MenuItem();
            this.mnuSep4 = new System.Windows.Forms.MenuItem();
            this.mnuOptimize = new System.Windows.Forms.MenuItem();
            this.mnuGroupSort = new System.Windows.Forms.MenuItem();
            this.mnuVerify = new System.Windows.Forms.MenuItem();
            this.mnuExportGrid = new System.Windows.Forms.MenuItem();
            this.mnuExportGridAsPDF = new System.Windows.Forms.MenuItem();
            this.mnuExportGridAsExcel = new System.Windows.Forms.MenuItem();
            this.mnuHideDisplayPrices = new System.Windows.Forms.MenuItem();
            this.mnuHideDisplay_Display = new System.Windows.Forms.MenuItem();
            this.mnuHideDisplay_Hide = new System.Windows.Forms.MenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.listTypeAhead = new System.Windows.Forms.ListBox();
            this.grpModifyAll = new System.Windows.Forms.GroupBox();
            this.lblModifyAll = new System.Windows.Forms.Label();
            this.btnModifyAll = new System.Windows.Forms.Button();
            this.cboModifyAll = new System.Windows.Forms.ComboBox();
            this.grpTotals = new System.Windows.Forms.GroupBox();
            this.txtCommission = new System.Windows.Forms.TextBox();
            this.lblCommission = new System.Windows.Forms.Label();
            this.txtMargin = new System.Windows.Forms.TextBox();
            this.lblExtension = new System.Windows.Forms.Label();
            this.lblMarkup = new System.Windows.Forms.Label();
            this.lblMargin = new System.Windows.Forms.Label();
            this.txtTotalProfit = new System.Windows.Forms.TextBox();
            this.txtExtension = new System.Windows.Forms.TextBox();
            this.lblTotalProfit = new System.Windows.Forms.Label();
            this.txtMarkup = new System.Windows.Forms.TextBox();
            this.btnDummy = new System.Windows.Forms.Button();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.lblSubTotal = new System.Windows.Forms.Label();
            this.txtSubTotal = new System.Windows.Forms.TextBox();
            this.mnuMap = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.numericGrandTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridOrder)).BeginInit();
            this.grpModifyAll.SuspendLayout();
            this.grpTotals.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRedo
            // 
            this.btnRedo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRedo.BackColor = System.Drawing.SystemColors.Control;
            this.btnRedo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRedo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnRedo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnRedo.Image = ((System.Drawing.Image)(resources.GetObject("btnRedo.Image")));
            this.btnRedo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRedo.Location = new System.Drawing.Point(1258, 458);
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Size = new System.Drawing.Size(52, 37);
            this.btnRedo.TabIndex = 42;
            this.btnRedo.TabStop = false;
            this.btnRedo.Text = "Redo";
            this.btnRedo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRedo.UseVisualStyleBackColor = false;
            this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
            // 
            // btnUndo
            // 
            this.btnUndo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUndo.BackColor = System.Drawing.SystemColors.Control;
            this.btnUndo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUndo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnUndo.ForeColor = System.Drawing.Color.Red;
            this.btnUndo.Image = ((System.Drawing.Image)(resources.GetObject("btnUndo.Image")));
            this.btnUndo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnUndo.Location = new System.Drawing.Point(1200, 458);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(52, 37);
            this.btnUndo.TabIndex = 41;
            this.btnUndo.TabStop = false;
            this.btnUndo.Text = "Undo";
            this.btnUndo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnUndo.UseVisualStyleBackColor = false;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // numericGrandTotal
            // 
            this.numericGrandTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericGrandTotal.BackColor = System.Drawing.SystemColors.Control;
            this.numericGrandTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericGrandTotal.DecimalPlaces = 2;
            this.numericGrandTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.numericGrandTotal.InterceptArrowKeys = false;
            this.numericGrandTotal.Location = new System.Drawing.Point(1046, 518);
            this.numericGrandTotal.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericGrandTotal.Name = "numericGrandTotal";
            this.numericGrandTotal.Size = new System.Drawing.Size(165, 26);
            this.numericGrandTotal.TabIndex = 3;
            this.numericGrandTotal.ThousandsSeparator = true;
            this.numericGrandTotal.ValueChanged += new System.EventHandler(this.numericGrandTotal_ValueChanged);
            this.numericGrandTotal.Click += new System.EventHandler(this.numericGrandTotal_Click);
            this.numericGrandTotal.Enter += new System.EventHandler(this.numericGrandTotal_Enter);
            // 
            // lblGrandTotal1
            // 
            this.lblGrandTotal1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGrandTotal1.BackColor = System.Drawing.SystemColors.Window;
            this.lblGrandTotal1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblGrandTotal1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblGrandTotal1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblGrandTotal1.Location = new System.Drawing.Point(936, 520);
            this.lblGrandTotal1.Name = "lblGrandTotal1";
            this.lblGrandTotal1.Size = new System.Drawing.Size(107, 19);
            this.lblGrandTotal1.TabIndex = 39;
            this.lblGrandTotal1.Text = "Grand Total";
            this.lblGrandTotal1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // c1GridOrder
            // 
            this.c1GridOrder.AllowAddNew = true;
            this.c1GridOrder.AllowColMove = false;
            this.c1GridOrder.AllowColSelect = false;
            this.c1GridOrder.AllowDrag = true;
            this.c1GridOrder.AllowDrop = true;
            this.c1GridOrder.AllowFilter = false;
            this.c1GridOrder.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1GridOrder.AllowVerticalSplit = true;
            this.c1GridOrder.AlternatingRows = true;
            this.c1GridOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.c1GridOrder.EmptyRows = true;
            this.c1GridOrder.ExtendRightColumn = true;
            this.c1GridOrder.FetchRowStyles = true;
            this.c1GridOrder.GroupByCaption = "Drag a column header here to group by that column";
            this.c1GridOrder.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridOrder.Images"))));
            this.c1GridOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.c1GridOrder.Location = new System.Drawing.Point(0, 0);
            this.c1GridOrder.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.SolidCellBorder;
            this.c1GridOrder.Name = "c1GridOrder";
            this.c1GridOrder.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1GridOrder.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1GridOrder.PreviewInfo.ZoomFactor = 75;
            this.c1GridOrder.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridOrder.PrintInfo.PageSettings")));
            this.c1GridOrder.Size = new System.Drawing.Size(1302, 449);
            this.c1GridOrder.TabAcrossSplits = true;
            this.c1GridOrder.TabAction = C1.Win.C1TrueDBGrid.TabActionEnum.GridNavigation;
            this.c1GridOrder.TabIndex = 6;
            this.c1GridOrder.Text = "c1TrueDBGrid1";
            this.c1GridOrder.WrapCellPointer = true;
            this.c1GridOrder.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridOrder_BeforeColUpdate);
            this.c1GridOrder.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.c1GridOrder_RowColChange);
            this.c1GridOrder.Scroll += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.c1GridOrder_Scroll);
            this.c1GridOrder.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridOrder_UnboundColumnFetch);
            this.c1GridOrder.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.c1GridOrder_BeforeColEdit);
            this.c1GridOrder.ButtonClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1GridOrder_ButtonClick);
            this.c1GridOrder.ComboSelect += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1GridOrder_ComboSelect);
            this.c1GridOrder.FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(this.c1GridOrder_FetchCellStyle);
            this.c1GridOrder.DragDrop += new System.Windows.Forms.DragEventHandler(this.c1GridOrder_DragDrop);
            this.c1GridOrder.DragEnter += new System.Windows.Forms.DragEventHandler(this.c1GridOrder_DragEnter);
            this.c1GridOrder.Enter += new System.EventHandler(this.c1GridOrder_Enter);
            this.c1GridOrder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1GridOrder_KeyDown);
            this.c1GridOrder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1GridOrder_KeyPress);
            this.c1GridOrder.Leave += new System.EventHandler(this.c1GridOrder_Leave);
            this.c1GridOrder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1GridOrder_MouseDown);
            this.c1GridOrder.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1GridOrder_MouseMove);
            this.c1GridOrder.PropBag = resources.GetString("c1GridOrder.PropBag");
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuAddComment,
            this.mnuAddStockItem,
            this.mnuAddMutipleStockItems,
            this.mnuAddNonStockItem,
            this.mnuAddKitItems,
            this.mnuAssignToSOS,
            this.mnuSubstitute,
            this.mnuMap,
            this.mnuUnMap,
            this.mnuSep1,
            this.mnuDelete,
            this.mnuDisable,
            this.mnuEnable,
            this.mnuMove,
            this.mnuLock,
            this.mnuUnlock,
            this.mnuSep2,
            this.mnuCategory,
            this.mnuCPhase,
            this.mnuUsage,
            this.mnuMfg,
            this.mnuSep3,
            this.mnuCostSurcharge,
            this.mnuApplyRetailDiscount,
            this.mnuCostCol,
            this.mnuCost,
            this.mnuMarkup,
            this.mnuMargin,
            this.mnuRetail,
            this.mnuPL,
            this.mnuQtyMultiplier,
            this.mnuTax,
            this.mnuSep4,
            this.mnuOptimize,
            this.mnuGroupSort,
            this.mnuVerify,
            this.mnuExportGrid,
            this.mnuHideDisplayPrices});
            // 
            // mnuAddComment
            // 
            this.mnuAddComment.Index = 0;
            this.mnuAddComment.Text = "Add Comment";
            this.mnuAddComment.Click += new System.EventHandler(this.mnuAddComment_Click);
            // 
            // mnuAddStockItem
            // 
            this.mnuAddStockItem.Index = 1;
            this.mnuAddStockItem.Text = "Add Stock Product";
            this.mnuAddStockItem.Click += new System.EventHandler(this.mnuAddStockItem_Click);
            // 
            // mnuAddMutipleStockItems
            // 
            this.mnuAddMutipleStockItems.Index = 2;
            this.mnuAddMutipleStockItems.Text = "Add MUTIPLE StockProducts";
            this.mnuAddMutipleStockItems.Click += new System.EventHandler(this.mnuAddMutipleStockItems_Click);
            // 
            // mnuAddNonStockItem
            // 
            this.mnuAddNonStockItem.Index = 3;
            this.mnuAddNonStockItem.Text = "Add NON Stock Product";
            this.mnuAddNonStockItem.Click += new System.EventHandler(this.mnuAddNonStockItem_Click);
            // 
            // mnuAddKitItems
            // 
            this.mnuAddKitItems.Index = 4;
            this.mnuAddKitItems.Text = "Add KIT Products";
            this.mnuAddKitItems.Click += new System.EventHandler(this.mnuAddKitItems_Click);
            // 
            // mnuAssignToSOS
            // 
            this.mnuAssignToSOS.Index = 5;
            this.mnuAssignToSOS.Text = "Assign to Special Order Sku";
            this.mnuAssignToSOS.Click += new System.EventHandler(this.mnuAssignToSOS_Click);
            // 
            // mnuSubstitute
            // 
            this.mnuSubstitute.Index = 6;
            this.mnuSubstitute.Text = "SUBSITUTE Product";
            this.mnuSubstitute.Click += new System.EventHandler(this.mnuSubstitute_Click);
            // 
            // mnuUnMap
            // 
            this.mnuUnMap.Index = 8;
            this.mnuUnMap.Text = "UN-MAP record";
            this.mnuUnMap.Click += new System.EventHandler(this.mnuUnMap_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Index = 9;
            this.mnuSep1.Text = "-";
            // 
            // mnuDelete
            // 
            this.mnuDelete.Index = 10;
            this.mnuDelete.Text = "Delete item(s)";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // mnuDisable
            // 
            this.mnuDisable.Index = 11;
            this.mnuDisable.Text = "Disable Item(s)";
            this.mnuDisable.Click += new System.EventHandler(this.mnuDisable_Click);
            // 
            // mnuEnable
            // 
            this.mnuEnable.Index = 12;
            this.mnuEnable.Text = "Enable  Item(s)";
            this.mnuEnable.Click += new System.EventHandler(this.mnuEnable_Click);
            // 
            // mnuMove
            // 
            this.mnuMove.Index = 13;
            this.mnuMove.Text = "Move Item";
            this.mnuMove.Click += new System.EventHandler(this.mnuMove_Click);
            // 
            // mnuLock
            // 
            this.mnuLock.Index = 14;
            this.mnuLock.Text = "Lock  Item(s)";
            this.mnuLock.Click += new System.EventHandler(this.mnuLock_Click);
            // 
            // mnuUnlock
            // 
            this.mnuUnlock.Index = 15;
            this.mnuUnlock.Text = "un-Lock  Item(s)";
            this.mnuUnlock.Click += new System.EventHandler(this.mnuUnlock_Click);
            // 
            // mnuSep2
            // 
            this.mnuSep2.Index = 16;
            this.mnuSep2.Text = "-";
            // 
            // mnuCategory
            // 
            this.mnuCategory.Index = 17;
            this.mnuCategory.Text = "Change Category";
            this.mnuCategory.Click += new System.EventHandler(this.mnuCategory_Click);
            // 
            // mnuCPhase
            // 
            this.mnuCPhase.Index = 18;
            this.mnuCPhase.Text = "Change CPhase";
            this.mnuCPhase.Click += new System.EventHandler(this.mnuCPhase_Click);
            // 
            // mnuUsage
            // 
            this.mnuUsage.Index = 19;
            this.mnuUsage.Text = "Change Usage";
            this.mnuUsage.Click += new System.EventHandler(this.mnuUsage_Click);
            // 
            // mnuMfg
            // 
            this.mnuMfg.Index = 20;
            this.mnuMfg.Text = "Change Mfg";
            this.mnuMfg.Click += new System.EventHandler(this.mnuMfg_Click);
            // 
            // mnuSep3
            // 
            this.mnuSep3.Index = 21;
            this.mnuSep3.Text = "-";
            // 
            // mnuCostSurcharge
            // 
            this.mnuCostSurcharge.Index = 22;
            this.mnuCostSurcharge.Text = "Apply Cost Surcharge";
            this.mnuCostSurcharge.Click += new System.EventHandler(this.mnuCostSurcharge_Click);
            // 
            // mnuApplyRetailDiscount
            // 
            this.mnuApplyRetailDiscount.Index = 23;
            this.mnuApplyRetailDiscount.Text = "Apply Retail Discount";
            this.mnuApplyRetailDiscount.Click += new System.EventHandler(this.mnuApplyRetailDiscount_Click);
            // 
            // mnuCostCol
            // 
            this.mnuCostCol.Index = 24;
            this.mnuCostCol.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCostColAvg,
            this.mnuCostColReplacement,
            this.mnuCostColMarket});
            this.mnuCostCol.Text = "Cost to Calculate on ";
            // 
            // mnuCostColAvg
            // 
            this.mnuCostColAvg.Index = 0;
            this.mnuCostColAvg.Text = "Average";
            this.mnuCostColAvg.Click += new System.EventHandler(this.mnuCostColAvg_Click);
            // 
            // mnuCostColReplacement
            // 
            this.mnuCostColReplacement.Index = 1;
            this.mnuCostColReplacement.Text = "Replacement";
            this.mnuCostColReplacement.Click += new System.EventHandler(this.mnuCostColReplacement_Click);
            // 
            // mnuCostColMarket
            // 
            this.mnuCostColMarket.Index = 2;
            this.mnuCostColMarket.Text = "Market";
            this.mnuCostColMarket.Click += new System.EventHandler(this.mnuCostColMarket_Click);
            // 
            // mnuCost
            // 
            this.mnuCost.Index = 25;
            this.mnuCost.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCostAvg,
            this.mnuCostReplacement,
            this.mnuCostMarket});
            this.mnuCost.Text = "Change Cost";
            // 
            // mnuCostAvg
            // 
            this.mnuCostAvg.Index = 0;
            this.mnuCostAvg.Text = "Average";
            this.mnuCostAvg.Click += new System.EventHandler(this.mnuCostAvg_Click);
            // 
            // mnuCostReplacement
            // 
            this.mnuCostReplacement.Index = 1;
            this.mnuCostReplacement.Text = "Replacement";
            this.mnuCostReplacement.Click += new System.EventHandler(this.mnuCostReplacement_Click);
            // 
            // mnuCostMarket
            // 
            this.mnuCostMarket.Index = 2;
            this.mnuCostMarket.Text = "Market";
            this.mnuCostMarket.Click += new System.EventHandler(this.mnuCostMarket_Click);
            // 
            // mnuMarkup
            // 
            this.mnuMarkup.Index = 26;
            this.mnuMarkup.Text = "Change Markup";
            this.mnuMarkup.Click += new System.EventHandler(this.mnuMarkup_Click);
            // 
            // mnuMargin
            // 
            this.mnuMargin.Index = 27;
            this.mnuMargin.Text = "Change Margin";
            this.mnuMargin.Click += new System.EventHandler(this.mnuMargin_Click);
            // 
            // mnuRetail
            // 
            this.mnuRetail.Index = 28;
            this.mnuRetail.Text = "Change Retail";
            this.mnuRetail.Click += new System.EventHandler(this.mnuRetail_Click);
            // 
            // mnuPL
            // 
            this.mnuPL.Index = 29;
            this.mnuPL.Text = "Change Price Level";
            this.mnuPL.Click += new System.EventHandler(this.mnuPL_Click);
            // 
            // mnuQtyMultiplier
            // 
            this.mnuQtyMultiplier.Index = 30;
            this.mnuQtyMultiplier.Text = "Change Qty Multiplier";
            this.mnuQtyMultiplier.Click += new System.EventHandler(this.mnuQtyMultiplier_Click);
            // 
            // mnuTax
            // 
            this.mnuTax.Index = 31;
            this.mnuTax.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuApplyTax1,
            this.mnuRemoveTax1,
            this.mnuApplyTax2,
            this.mnuRemoveTax2,
            this.mnuApplyTax3,
            this.mnuRemoveTax3});
            this.mnuTax.Text = "Tax Status";
            // 
            // mnuApplyTax1
            // 
            this.mnuApplyTax1.Index = 0;
            this.mnuApplyTax1.Text = "Apply Tax1 Rate";
            this.mnuApplyTax1.Click += new System.EventHandler(this.mnuApplyTax1_Click);
            // 
            // mnuRemoveTax1
            // 
            this.mnuRemoveTax1.Index = 1;
            this.mnuRemoveTax1.Text = "Remove Tax1 Rate";
            this.mnuRemoveTax1.Click += new System.EventHandler(this.mnuRemoveTax1_Click);
            // 
            // mnuApplyTax2
            // 
            this.mnuApplyTax2.Index = 2;
            this.mnuApplyTax2.Text = "Apply Tax2 Rate";
            this.mnuApplyTax2.Click += new System.EventHandler(this.mnuApplyTax2_Click);
            // 
            // mnuRemoveTax2
            // 
            this.mnuRemoveTax2.Index = 3;
            this.mnuRemoveTax2.Text = "Remove Tax2 Rate";
            this.mnuRemoveTax2.Click += new System.EventHandler(this.mnuRemoveTax2_Click);
            // 
            // mnuApplyTax3
            // 
            this.mnuApplyTax3.Index = 4;
            this.mnuApplyTax3.Text = "Apply Tax3 Rate";
            this.mnuApplyTax3.Click += new System.EventHandler(this.mnuApplyTax3_Click);
            // 
            // mnuRemoveTax3
            // 
            this.mnuRemoveTax3.Index = 5;
            this.mnuRemoveTax3.Text = "Remove Tax3 Rate";
            this.mnuRemoveTax3.Click += new System.EventHandler(this.mnuRemoveTax3_Click);
            // 
            // mnuSep4
            // 
            this.mnuSep4.Index = 32;
            this.mnuSep4.Text = "-";
            // 
            // mnuOptimize
            // 
            this.mnuOptimize.Index = 33;
            this.mnuOptimize.Text = "Optimize Products";
            this.mnuOptimize.Click += new System.EventHandler(this.mnuOptimize_Click);
            // 
            // mnuGroupSort
            // 
            this.mnuGroupSort.Index = 34;
            this.mnuGroupSort.Text = "Group - Sort";
            this.mnuGroupSort.Click += new System.EventHandler(this.mnuGroupSort_Click);
            // 
            // mnuVerify
            // 
            this.mnuVerify.Index = 35;
            this.mnuVerify.Text = "Verify Records";
            this.mnuVerify.Click += new System.EventHandler(this.mnuVerify_Click);
            // 
            // mnuExportGrid
            // 
            this.mnuExportGrid.Index = 36;
            this.mnuExportGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuExportGridAsPDF,
            this.mnuExportGridAsExcel});
            this.mnuExportGrid.Text = "Export Grid to";
            // 
            // mnuExportGridAsPDF
            // 
            this.mnuExportGridAsPDF.Index = 0;
            this.mnuExportGridAsPDF.Text = "PDF";
            this.mnuExportGridAsPDF.Click += new System.EventHandler(this.mnuExportGridAsPDF_Click);
            // 
            // mnuExportGridAsExcel
            // 
            this.mnuExportGridAsExcel.Index = 1;
            this.mnuExportGridAsExcel.Text = "Spreadsheet";
            this.mnuExportGridAsExcel.Click += new System.EventHandler(this.mnuExportGridAsExcel_Click);
            // 
            // mnuHideDisplayPrices
            // 
            this.mnuHideDisplayPrices.Index = 37;
            this.mnuHideDisplayPrices.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuHideDisplay_Display,
            this.mnuHideDisplay_Hide});
            this.mnuHideDisplayPrices.Text = "Hide - Display Prices";
            // 
            // mnuHideDisplay_Display
            // 
            this.mnuHideDisplay_Display.Index = 0;
            this.mnuHideDisplay_Display.Text = "Display";
            this.mnuHideDisplay_Display.Click += new System.EventHandler(this.mnuHideDisplay_Display_Click);
            // 
            // mnuHideDisplay_Hide
            // 
            this.mnuHideDisplay_Hide.Index = 1;
            this.mnuHideDisplay_Hide.Text = "Hide";
            this.mnuHideDisplay_Hide.Click += new System.EventHandler(this.mnuHideDisplay_Hide_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "Mode1.png");
            this.imageList1.Images.SetKeyName(4, "Mode2.png");
            this.imageList1.Images.SetKeyName(5, "Mode3.png");
            this.imageList1.Images.SetKeyName(6, "Mode4.png");
            // 
            // listTypeAhead
            // 
            this.listTypeAhead.BackColor = System.Drawing.SystemColors.Control;
            this.listTypeAhead.ItemHeight = 16;
            this.listTypeAhead.Location = new System.Drawing.Point(173, 276);
            this.listTypeAhead.Name = "listTypeAhead";
            this.listTypeAhead.Size = new System.Drawing.Size(182, 148);
            this.listTypeAhead.TabIndex = 57;
            this.listTypeAhead.Visible = false;
            this.listTypeAhead.DoubleClick += new System.EventHandler(this.listTypeAhead_DoubleClick);
            this.listTypeAhead.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listTypeAhead_KeyPress);
            this.listTypeAhead.Leave += new System.EventHandler(this.listTypeAhead_Leave);
            // 
            // grpModifyAll
            // 
            this.grpModifyAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpModifyAll.Controls.Add(this.lblModifyAll);
            this.grpModifyAll.Controls.Add(this.btnModifyAll);
            this.grpModifyAll.Controls.Add(this.cboModifyAll);
            this.grpModifyAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpModifyAll.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.grpModifyAll.Location = new System.Drawing.Point(9, 459);
            this.grpModifyAll.Name = "grpModifyAll";
            this.grpModifyAll.Size = new System.Drawing.Size(345, 84);
            this.grpModifyAll.TabIndex = 60;
            this.grpModifyAll.TabStop = false;
            this.grpModifyAll.Text = "Modify ALL Records";
            // 
            // lblModifyAll
            // 
            this.lblModifyAll.AutoSize = true;
            this.lblModifyAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblModifyAll.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblModifyAll.Location = new System.Drawing.Point(25, 51);
            this.lblModifyAll.Name = "lblModifyAll";
            this.lblModifyAll.Size = new System.Drawing.Size(196, 17);
            this.lblModifyAll.TabIndex = 3;
            this.lblModifyAll.Text = "Select an option, click \'Modify\'";
            // 
            // btnModifyAll
            // 
            this.btnModifyAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnModifyAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModifyAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnModifyAll.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnModifyAll.Location = new System.Drawing.Point(254, 21);
            this.btnModifyAll.Name = "btnModifyAll";
            this.btnModifyAll.Size = new System.Drawing.Size(68, 25);
            this.btnModifyAll.TabIndex = 2;
            this.btnModifyAll.Text = "Modify";
            this.btnModifyAll.UseVisualStyleBackColor = false;
            this.btnModifyAll.Click += new System.EventHandler(this.btnModifyAll_Click);
            // 
            // cboModifyAll
            // 
            this.cboModifyAll.BackColor = System.Drawing.SystemColors.Control;
            this.cboModifyAll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModifyAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboModifyAll.Location = new System.Drawing.Point(7, 22);
            this.cboModifyAll.Name = "cboModifyAll";
            this.cboModifyAll.Size = new System.Drawing.Size(240, 24);
            this.cboModifyAll.TabIndex = 1;
            // 
            // grpTotals
            // 
            this.grpTotals.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpTotals.Controls.Add(this.txtCommission);
            this.grpTotals.Controls.Add(this.lblCommission);
            this.grpTotals.Controls.Add(this.txtMargin);
            this.grpTotals.Controls.Add(this.lblExtension);
            this.grpTotals.Controls.Add(this.lblMarkup);
            this.grpTotals.Controls.Add(this.lblMargin);
            this.grpTotals.Controls.Add(this.txtTotalProfit);
            this.grpTotals.Controls.Add(this.txtExtension);
            this.grpTotals.Controls.Add(this.lblTotalProfit);
            this.grpTotals.Controls.Add(this.txtMarkup);
            this.grpTotals.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpTotals.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.grpTotals.Location = new System.Drawing.Point(388, 460);
            this.grpTotals.Name = "grpTotals";
            this.grpTotals.Size = new System.Drawing.Size(447, 83);
            this.grpTotals.TabIndex = 61;
            this.grpTotals.TabStop = false;
            this.grpTotals.Text = "Totals | Avgs";
            // 
            // txtCommission
            // 
            this.txtCommission.BackColor = System.Drawing.SystemColors.Control;
            this.txtCommission.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCommission.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtCommission.Location = new System.Drawing.Point(354, 20);
            this.txtCommission.Name = "txtCommission";
            this.txtCommission.ReadOnly = true;
            this.txtCommission.Size = new System.Drawing.Size(86, 23);
            this.txtCommission.TabIndex = 79;
            this.txtCommission.TabStop = false;
            this.txtCommission.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCommission
            // 
            this.lblCommission.BackColor = System.Drawing.SystemColors.Window;
            this.lblCommission.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCommission.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCommission.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblCommission.Location = new System.Drawing.Point(343, 47);
            this.lblCommission.Name = "lblCommission";
            this.lblCommission.Size = new System.Drawing.Size(96, 19);
            this.lblCommission.TabIndex = 78;
            this.lblCommission.Text = "Commission";
            this.lblCommission.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMargin
            // 
            this.txtMargin.BackColor = System.Drawing.SystemColors.Control;
            this.txtMargin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMargin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtMargin.Location = new System.Drawing.Point(172, 18);
            this.txtMargin.Name = "txtMargin";
            this.txtMargin.ReadOnly = true;
            this.txtMargin.Size = new System.Drawing.Size(57, 23);
            this.txtMargin.TabIndex = 75;
            this.txtMargin.TabStop = false;
            this.txtMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblExtension
            // 
            this.lblExtension.BackColor = System.Drawing.SystemColors.Window;
            this.lblExtension.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblExtension.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblExtension.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblExtension.Location = new System.Drawing.Point(14, 45);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new System.Drawing.Size(98, 18);
            this.lblExtension.TabIndex = 71;
            this.lblExtension.Text = "Cost (Avg)";
            this.lblExtension.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMarkup
            // 
            this.lblMarkup.BackColor = System.Drawing.SystemColors.Window;
            this.lblMarkup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMarkup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMarkup.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblMarkup.Location = new System.Drawing.Point(108, 46);
            this.lblMarkup.Name = "lblMarkup";
            this.lblMarkup.Size = new System.Drawing.Size(58, 19);
            this.lblMarkup.TabIndex = 72;
            this.lblMarkup.Text = "Markup";
            this.lblMarkup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMargin
            // 
            this.lblMargin.BackColor = System.Drawing.SystemColors.Window;
            this.lblMargin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMargin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMargin.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblMargin.Location = new System.Drawing.Point(172, 46);
            this.lblMargin.Name = "lblMargin";
            this.lblMargin.Size = new System.Drawing.Size(57, 19);
            this.lblMargin.TabIndex = 73;
            this.lblMargin.Text = "Margin";
            this.lblMargin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTotalProfit
            // 
            this.txtTotalProfit.BackColor = System.Drawing.SystemColors.Control;
            this.txtTotalProfit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTotalProfit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtTotalProfit.Location = new System.Drawing.Point(260, 20);
            this.txtTotalProfit.Name = "txtTotalProfit";
            this.txtTotalProfit.ReadOnly = true;
            this.txtTotalProfit.Size = new System.Drawing.Size(87, 23);
            this.txtTotalProfit.TabIndex = 74;
            this.txtTotalProfit.TabStop = false;
            this.txtTotalProfit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtExtension
            // 
            this.txtExtension.BackColor = System.Drawing.SystemColors.Control;
            this.txtExtension.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtExtension.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtExtension.Location = new System.Drawing.Point(18, 18);
            this.txtExtension.Name = "txtExtension";
            this.txtExtension.ReadOnly = true;
            this.txtExtension.Size = new System.Drawing.Size(86, 23);
            this.txtExtension.TabIndex = 77;
            this.txtExtension.TabStop = false;
            this.txtExtension.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalProfit
            // 
            this.lblTotalProfit.BackColor = System.Drawing.SystemColors.Window;
            this.lblTotalProfit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTotalProfit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTotalProfit.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblTotalProfit.Location = new System.Drawing.Point(269, 47);
            this.lblTotalProfit.Name = "lblTotalProfit";
            this.lblTotalProfit.Size = new System.Drawing.Size(77, 19);
            this.lblTotalProfit.TabIndex = 70;
            this.lblTotalProfit.Text = "Gross Profit";
            this.lblTotalProfit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMarkup
            // 
            this.txtMarkup.BackColor = System.Drawing.SystemColors.Control;
            this.txtMarkup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMarkup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtMarkup.Location = new System.Drawing.Point(108, 18);
            this.txtMarkup.Name = "txtMarkup";
            this.txtMarkup.ReadOnly = true;
            this.txtMarkup.Size = new System.Drawing.Size(58, 23);
            this.txtMarkup.TabIndex = 76;
            this.txtMarkup.TabStop = false;
            this.txtMarkup.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnDummy
            // 
            this.btnDummy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDummy.Location = new System.Drawing.Point(1288, 593);
            this.btnDummy.Name = "btnDummy";
            this.btnDummy.Size = new System.Drawing.Size(6, 6);
            this.btnDummy.TabIndex = 0;
            this.btnDummy.Text = "btn";
            this.btnDummy.UseVisualStyleBackColor = true;
            // 
            // txtDiscount
            // 
            this.txtDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiscount.BackColor = System.Drawing.SystemColors.Control;
            this.txtDiscount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDiscount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtDiscount.Location = new System.Drawing.Point(1046, 487);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.ReadOnly = true;
            this.txtDiscount.Size = new System.Drawing.Size(144, 26);
            this.txtDiscount.TabIndex = 80;
            this.txtDiscount.TabStop = false;
            this.txtDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDiscount
            // 
            this.lblDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDiscount.BackColor = System.Drawing.SystemColors.Window;
            this.lblDiscount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDiscount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDiscount.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblDiscount.Location = new System.Drawing.Point(954, 490);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(89, 19);
            this.lblDiscount.TabIndex = 81;
            this.lblDiscount.Text = "Discount";
            this.lblDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSubTotal
            // 
            this.lblSubTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSubTotal.BackColor = System.Drawing.SystemColors.Window;
            this.lblSubTotal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSubTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSubTotal.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblSubTotal.Location = new System.Drawing.Point(954, 458);
            this.lblSubTotal.Name = "lblSubTotal";
            this.lblSubTotal.Size = new System.Drawing.Size(89, 18);
            this.lblSubTotal.TabIndex = 83;
            this.lblSubTotal.Text = "subTotal";
            this.lblSubTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSubTotal.Visible = false;
            // 
            // txtSubTotal
            // 
            this.txtSubTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubTotal.BackColor = System.Drawing.SystemColors.Control;
            this.txtSubTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSubTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtSubTotal.Location = new System.Drawing.Point(1046, 455);
            this.txtSubTotal.Name = "txtSubTotal";
            this.txtSubTotal.ReadOnly = true;
            this.txtSubTotal.Size = new System.Drawing.Size(144, 26);
            this.txtSubTotal.TabIndex = 82;
            this.txtSubTotal.TabStop = false;
            this.txtSubTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSubTotal.Visible = false;
            // 
            // mnuMap
            // 
            this.mnuMap.Index = 7;
            this.mnuMap.Text = "MAP record";
            this.mnuMap.Click += new System.EventHandler(this.mnuMap_Click);
            // 
            // frmQuote_V2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1314, 611);
            this.ContextMenu = this.contextMenu1;
            this.ControlBox = false;
            this.Controls.Add(this.lblSubTotal);
            this.Controls.Add(this.txtSubTotal);
            this.Controls.Add(this.lblDiscount);
            this.Controls.Add(this.txtDiscount);
            this.Controls.Add(this.btnDummy);
            this.Controls.Add(this.grpTotals);
            this.Controls.Add(this.grpModifyAll);
            this.Controls.Add(this.listTypeAhead);
            this.Controls.Add(this.c1GridOrder);
            this.Controls.Add(this.btnRedo);
            this.Controls.Add(this.btnUndo);
            this.Controls.Add(this.numericGrandTotal);
            this.Controls.Add(this.lblGrandTotal1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmQuote_V2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmQuote_V2_Closing);
            this.Load += new System.EventHandler(this.frmQuote_V2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericGrandTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridOrder)).EndInit();
            this.grpModifyAll.ResumeLayout(false);
            this.grpModifyAll.PerformLayout();
            this.grpTotals.ResumeLayout(false);
            this.grpTotals.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
            #endregion
    }
}
