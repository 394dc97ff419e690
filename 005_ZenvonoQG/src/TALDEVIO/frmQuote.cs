/*
 * Builds a quote-editing window whose whole layout is created in InitializeComponent. A top
 * toolbar holds icon-only buttons, and a True DBGrid fills the centre. A right-hand tool strip
 * carries a "Modify ALL records" drop-down plus undo and redo buttons. A bottom panel shows
 * read-only average cost, markup, margin and profit boxes and a grand-total spinner.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using C1.Win.C1TrueDBGrid;
using C1.C1Report;
using C1.C1Excel;
using ICSharpCode.SharpZipLib.Zip;

namespace TALDEVIO
{
	public class frmQuote : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Nothing here assigns this container, so it stays null and the null check in Dispose is
		/// what keeps disposal from throwing.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.ToolStrip  toolStrip1;
		private System.Windows.Forms.ToolStripButton tsBtnCustInfo;
		private System.Windows.Forms.ToolStripButton tsBtnDTools;
		private System.Windows.Forms.ToolStripButton tsBtnSummary;
		private System.Windows.Forms.ToolStripButton tsBtnMode1;
		private System.Windows.Forms.ToolStripButton tsBtnMode2;
		private System.Windows.Forms.ToolStripButton tsBtnMode3;
		private System.Windows.Forms.ToolStripButton tsBtnMode4;
		private System.Windows.Forms.ToolStripButton tsBtnEditorModes;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Shows two decimals with thousands separators; assigning a Value above the 1,000,000
		/// maximum or below the default minimum of 0 raises ArgumentOutOfRangeException.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericGrandTotal;
		private System.Windows.Forms.Label lblGrandTotal1;
		/// <summary>
		/// Column layout comes from the serialized PropBag resource string; column moving, column
		/// selection and row resizing are switched off.
		/// </summary>
		private C1TrueDBGrid c1Grid;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.ToolStrip toolStripRight;
		/// <summary>
		/// Holds sixteen menu items in display order: pricing commands, the cost-column choice,
		/// then the apply-tax and remove-tax items.
		/// </summary>
		private System.Windows.Forms.ToolStripDropDownButton ddbModifyAll;
		private System.Windows.Forms.ToolStripMenuItem mnuApplyMargin;
		private System.Windows.Forms.ToolStripMenuItem mnuApplyMarkup;
		private System.Windows.Forms.ToolStripMenuItem mnuApplyPriceLevel;
		private System.Windows.Forms.ToolStripMenuItem mnuApplyPosPricing;
		private System.Windows.Forms.ToolStripMenuItem mnuApplyQtyMultiplier;
		private System.Windows.Forms.ToolStripMenuItem mnuApplyRetailDiscount;
		private System.Windows.Forms.ToolStripMenuItem mnuApplySellFactor;
		private System.Windows.Forms.ToolStripMenuItem mnuCostColumn;
		private System.Windows.Forms.ToolStripMenuItem mnuApplyTax1;
		private System.Windows.Forms.ToolStripMenuItem mnuApplyTax2;
		private System.Windows.Forms.ToolStripMenuItem mnuApplyTax3;
		private System.Windows.Forms.ToolStripMenuItem mnuApplyTax123;
		private System.Windows.Forms.ToolStripMenuItem mnuRemoveTax1;
		private System.Windows.Forms.ToolStripMenuItem mnuRemoveTax2;
		private System.Windows.Forms.ToolStripMenuItem mnuRemoveTax3;
		private System.Windows.Forms.ToolStripMenuItem mnuRemoveTax123;
		private System.Windows.Forms.ToolStripButton btnUndo;
		private System.Windows.Forms.ToolStripButton btnRedo;
		private System.Windows.Forms.TextBox txtTotalProfit;
		private System.Windows.Forms.Label lblTotalProfit;
		private System.Windows.Forms.TextBox txtMargin;
		/// <summary>
		/// Despite its name, this label reads "Avg Cost" and captions txtExtension beside it.
		/// </summary>
		private System.Windows.Forms.Label lblExtension;
		private System.Windows.Forms.Label lblMarkup;
		private System.Windows.Forms.Label lblMargin;
		private System.Windows.Forms.TextBox txtExtension;
		private System.Windows.Forms.TextBox txtMarkup;


		/// <summary>
		/// All child controls exist once this returns, so other members may use them after
		/// construction.
		/// </summary>
		public frmQuote()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing ) {
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs in both paths so the base form can release its own child controls.
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuote));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsBtnCustInfo = new System.Windows.Forms.ToolStripButton();
			this.tsBtnDTools = new System.Windows.Forms.ToolStripButton();
			this.tsBtnSummary = new System.Windows.Forms.ToolStripButton();
			this.tsBtnMode1 = new System.Windows.Forms.ToolStripButton();
			this.tsBtnMode2 = new System.Windows.Forms.ToolStripButton();
			this.tsBtnMode3 = new System.Windows.Forms.ToolStripButton();
			this.tsBtnMode4 = new System.Windows.Forms.ToolStripButton();
			this.tsBtnEditorModes = new System.Windows.Forms.ToolStripButton();
			this.c1Grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.toolStripRight = new System.Windows.Forms.ToolStrip();
			this.btnUndo = new System.Windows.Forms.ToolStripButton();
			this.btnRedo = new System.Windows.Forms.ToolStripButton();
			this.ddbModifyAll = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuApplyMargin = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApplyMarkup = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApplyPriceLevel = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApplyPosPricing = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApplyQtyMultiplier = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApplyRetailDiscount = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApplySellFactor = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCostColumn = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApplyTax1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApplyTax2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApplyTax3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApplyTax123 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveTax1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveTax2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveTax3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveTax123 = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.numericGrandTotal = new System.Windows.Forms.NumericUpDown();
			this.lblGrandTotal1 = new System.Windows.Forms.Label();
			this.txtTotalProfit = new System.Windows.Forms.TextBox();
			this.lblTotalProfit = new System.Windows.Forms.Label();
			this.txtMargin = new System.Windows.Forms.TextBox();
			this.lblExtension = new System.Windows.Forms.Label();
			this.lblMarkup = new System.Windows.Forms.Label();
			this.lblMargin = new System.Windows.Forms.Label();
			this.txtExtension = new System.Windows.Forms.TextBox();
			this.txtMarkup = new System.Windows.Forms.TextBox();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Grid)).BeginInit();
			this.toolStripContainer1.RightToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.toolStripRight.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericGrandTotal)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnCustInfo,
            this.tsBtnDTools,
            this.tsBtnSummary,
            this.tsBtnMode1,
            this.tsBtnMode2,
            this.tsBtnMode3,
            this.tsBtnMode4,
            this.tsBtnEditorModes});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1094, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsBtnCustInfo
			// 
			this.tsBtnCustInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnCustInfo.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnCustInfo.Image")));
			this.tsBtnCustInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnCustInfo.Name = "tsBtnCustInfo";
			this.tsBtnCustInfo.Size = new System.Drawing.Size(23, 22);
			this.tsBtnCustInfo.Text = "Customer Information";
			// 
			// tsBtnDTools
			// 
			this.tsBtnDTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnDTools.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnDTools.Image")));
			this.tsBtnDTools.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnDTools.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.tsBtnDTools.Name = "tsBtnDTools";
			this.tsBtnDTools.Size = new System.Drawing.Size(23, 22);
			this.tsBtnDTools.Text = "DTools Details";
			// 
			// tsBtnSummary
			// 
			this.tsBtnSummary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnSummary.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnSummary.Image")));
			this.tsBtnSummary.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnSummary.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.tsBtnSummary.Name = "tsBtnSummary";
			this.tsBtnSummary.Size = new System.Drawing.Size(23, 22);
			this.tsBtnSummary.Text = "Quote Summary";
			// 
			// tsBtnMode1
			// 
			this.tsBtnMode1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnMode1.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnMode1.Image")));
			this.tsBtnMode1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnMode1.Margin = new System.Windows.Forms.Padding(50, 1, 0, 2);
			this.tsBtnMode1.Name = "tsBtnMode1";
			this.tsBtnMode1.Size = new System.Drawing.Size(23, 22);
			this.tsBtnMode1.Text = "Mode 1";
			// 
			// tsBtnMode2
			// 
			this.tsBtnMode2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnMode2.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnMode2.Image")));
			this.tsBtnMode2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnMode2.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.tsBtnMode2.Name = "tsBtnMode2";
			this.tsBtnMode2.Size = new System.Drawing.Size(23, 22);
			this.tsBtnMode2.Text = "Mode 2";
			// 
			// tsBtnMode3
			// 
			this.tsBtnMode3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnMode3.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnMode3.Image")));
			this.tsBtnMode3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnMode3.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.tsBtnMode3.Name = "tsBtnMode3";
			this.tsBtnMode3.Size = new System.Drawing.Size(23, 22);
			this.tsBtnMode3.Text = "Mode 3";
			// 
			// tsBtnMode4
			// 
			this.tsBtnMode4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnMode4.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnMode4.Image")));
			this.tsBtnMode4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnMode4.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.tsBtnMode4.Name = "tsBtnMode4";
			this.tsBtnMode4.Size = new System.Drawing.Size(23, 22);
			this.tsBtnMode4.Text = "Mode 4";
			// 
			// tsBtnEditorModes
			// 
			this.tsBtnEditorModes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnEditorModes.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnEditorModes.Image")));
			this.tsBtnEditorModes.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnEditorModes.Margin = new System.Windows.Forms.Padding(50, 1, 0, 2);
			this.tsBtnEditorModes.Name = "tsBtnEditorModes";
			this.tsBtnEditorModes.Size = new System.Drawing.Size(23, 22);
			this.tsBtnEditorModes.Text = "Modes Editor";
			// 
			// c1Grid
			// 
			this.c1Grid.AllowColMove = false;
			this.c1Grid.AllowColSelect = false;
			this.c1Grid.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
			this.c1Grid.AlternatingRows = true;
			this.c1Grid.EmptyRows = true;
			this.c1Grid.ExtendRightColumn = true;
			this.c1Grid.GroupByCaption = "Drag a column header here to group by that column";
			this.c1Grid.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid.Images"))));
			this.c1Grid.Location = new System.Drawing.Point(0, 25);
			this.c1Grid.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
			this.c1Grid.Name = "c1Grid";
			this.c1Grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1Grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1Grid.PreviewInfo.ZoomFactor = 75;
			this.c1Grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridMain.PrintInfo.PageSettings")));
			this.c1Grid.Size = new System.Drawing.Size(926, 370);
			this.c1Grid.TabIndex = 2;
			this.c1Grid.Text = "c1TrueDBGrid1";
			this.c1Grid.PropBag = resources.GetString("c1Grid.PropBag");
			// 
			// toolStripContainer1
			// 
			this.toolStripContainer1.BottomToolStripPanelVisible = false;
			this.toolStripContainer1.ContentPanel.BackColor = System.Drawing.SystemColors.Control;
			this.toolStripContainer1.ContentPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(26, 370);
			this.toolStripContainer1.LeftToolStripPanelVisible = false;
			this.toolStripContainer1.Location = new System.Drawing.Point(932, 28);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.RightToolStripPanel.Controls.Add(this.toolStripRight);
			this.toolStripContainer1.Size = new System.Drawing.Size(150, 370);
			this.toolStripContainer1.TabIndex = 3;
			this.toolStripContainer1.Text = "toolStripContainer1";
			this.toolStripContainer1.TopToolStripPanelVisible = false;
			// 
			// toolStripRight
			// 
			this.toolStripRight.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStripRight.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ddbModifyAll,
            this.btnUndo,
            this.btnRedo});
			this.toolStripRight.Location = new System.Drawing.Point(0, 3);
			this.toolStripRight.Name = "toolStripRight";
			this.toolStripRight.Size = new System.Drawing.Size(124, 113);
			this.toolStripRight.TabIndex = 0;
			// 
			// btnUndo
			// 
			this.btnUndo.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUndo.ForeColor = System.Drawing.Color.Red;
			this.btnUndo.Image = ((System.Drawing.Image)(resources.GetObject("btnUndo.Image")));
			this.btnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnUndo.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.Size = new System.Drawing.Size(112, 35);
			this.btnUndo.Text = "UnDo";
			this.btnUndo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// btnRedo
			// 
			this.btnRedo.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRedo.ForeColor = System.Drawing.Color.Blue;
			this.btnRedo.Image = ((System.Drawing.Image)(resources.GetObject("btnRedo.Image")));
			this.btnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRedo.Margin = new System.Windows.Forms.Padding(0, 5, 0, 2);
			this.btnRedo.Name = "btnRedo";
			this.btnRedo.Size = new System.Drawing.Size(122, 35);
			this.btnRedo.Text = "ReDo";
			this.btnRedo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// ddbModifyAll
			// 
			this.ddbModifyAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.ddbModifyAll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuApplyMargin,
            this.mnuApplyMarkup,
            this.mnuApplyPriceLevel,
            this.mnuApplyPosPricing,
            this.mnuApplyQtyMultiplier,
            this.mnuApplyRetailDiscount,
            this.mnuApplySellFactor,
            this.mnuCostColumn,
            this.mnuApplyTax1,
            this.mnuApplyTax2,
            this.mnuApplyTax3,
            this.mnuApplyTax123,
            this.mnuRemoveTax1,
            this.mnuRemoveTax2,
            this.mnuRemoveTax3,
            this.mnuRemoveTax123});
			this.ddbModifyAll.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ddbModifyAll.ForeColor = System.Drawing.Color.SlateGray;
			this.ddbModifyAll.Image = ((System.Drawing.Image)(resources.GetObject("ddbModifyAll.Image")));
			this.ddbModifyAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ddbModifyAll.Name = "ddbModifyAll";
			this.ddbModifyAll.Size = new System.Drawing.Size(122, 19);
			this.ddbModifyAll.Text = "Modify ALL records";
			// 
			// mnuApplyMargin
			// 
			this.mnuApplyMargin.Name = "mnuApplyMargin";
			this.mnuApplyMargin.Size = new System.Drawing.Size(224, 22);
			this.mnuApplyMargin.Text = "Apply Margin";
			// 
			// mnuApplyMarkup
			// 
			this.mnuApplyMarkup.Name = "mnuApplyMarkup";
			this.mnuApplyMarkup.Size = new System.Drawing.Size(224, 22);
			this.mnuApplyMarkup.Text = "Apply Markup";
			// 
			// mnuApplyPriceLevel
			// 
			this.mnuApplyPriceLevel.Name = "mnuApplyPriceLevel";
			this.mnuApplyPriceLevel.Size = new System.Drawing.Size(224, 22);
			this.mnuApplyPriceLevel.Text = "Apply Price Level";
			// 
			// mnuApplyPosPricing
			// 
			this.mnuApplyPosPricing.Name = "mnuApplyPosPricing";
			this.mnuApplyPosPricing.Size = new System.Drawing.Size(224, 22);
			this.mnuApplyPosPricing.Text = "Apply POS Pricing";
			// 
			// mnuApplyQtyMultiplier
			// 
			this.mnuApplyQtyMultiplier.Name = "mnuApplyQtyMultiplier";
			this.mnuApplyQtyMultiplier.Size = new System.Drawing.Size(224, 22);
			this.mnuApplyQtyMultiplier.Text = "Apply Qty Multiplier value";
			// 
			// mnuApplyRetailDiscount
			// 
			this.mnuApplyRetailDiscount.Name = "mnuApplyRetailDiscount";
			this.mnuApplyRetailDiscount.Size = new System.Drawing.Size(224, 22);
			this.mnuApplyRetailDiscount.Text = "Apply Retail Discount";
			// 
			// mnuApplySellFactor
			// 
			this.mnuApplySellFactor.Name = "mnuApplySellFactor";
			this.mnuApplySellFactor.Size = new System.Drawing.Size(224, 22);
			this.mnuApplySellFactor.Text = "Apply Sell Factor Level";
			// 
			// mnuCostColumn
			// 
			this.mnuCostColumn.Name = "mnuCostColumn";
			this.mnuCostColumn.Size = new System.Drawing.Size(224, 22);
			this.mnuCostColumn.Text = "Cost Column to Calculate on";
			// 
			// mnuApplyTax1
			// 
			this.mnuApplyTax1.Name = "mnuApplyTax1";
			this.mnuApplyTax1.Size = new System.Drawing.Size(224, 22);
			this.mnuApplyTax1.Text = "Apply Tax 1";
			// 
			// mnuApplyTax2
			// 
			this.mnuApplyTax2.Name = "mnuApplyTax2";
			this.mnuApplyTax2.Size = new System.Drawing.Size(224, 22);
			this.mnuApplyTax2.Text = "Apply Tax 2";
			// 
			// mnuApplyTax3
			// 
			this.mnuApplyTax3.Name = "mnuApplyTax3";
			this.mnuApplyTax3.Size = new System.Drawing.Size(224, 22);
			this.mnuApplyTax3.Text = "Apply Tax 3";
			// 
			// mnuApplyTax123
			// 
			this.mnuApplyTax123.Name = "mnuApplyTax123";
			this.mnuApplyTax123.Size = new System.Drawing.Size(224, 22);
			this.mnuApplyTax123.Text = "Apply Tax 1,2,3";
			// 
			// mnuRemoveTax1
			// 
			this.mnuRemoveTax1.Name = "mnuRemoveTax1";
			this.mnuRemoveTax1.Size = new System.Drawing.Size(224, 22);
			this.mnuRemoveTax1.Text = "RemoveTax1";
			// 
			// mnuRemoveTax2
			// 
			this.mnuRemoveTax2.Name = "mnuRemoveTax2";
			this.mnuRemoveTax2.Size = new System.Drawing.Size(224, 22);
			this.mnuRemoveTax2.Text = "RemoveTax2";
			// 
			// mnuRemoveTax3
			// 
			this.mnuRemoveTax3.Name = "mnuRemoveTax3";
			this.mnuRemoveTax3.Size = new System.Drawing.Size(224, 22);
			this.mnuRemoveTax3.Text = "RemoveTax3";
			// 
			// mnuRemoveTax123
			// 
			this.mnuRemoveTax123.Name = "mnuRemoveTax123";
			this.mnuRemoveTax123.Size = new System.Drawing.Size(224, 22);
			this.mnuRemoveTax123.Text = "RemoveTax123";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel1.Controls.Add(this.txtMargin);
			this.panel1.Controls.Add(this.lblExtension);
			this.panel1.Controls.Add(this.lblMarkup);
			this.panel1.Controls.Add(this.lblMargin);
			this.panel1.Controls.Add(this.txtExtension);
			this.panel1.Controls.Add(this.txtMarkup);
			this.panel1.Controls.Add(this.txtTotalProfit);
			this.panel1.Controls.Add(this.lblTotalProfit);
			this.panel1.Controls.Add(this.numericGrandTotal);
			this.panel1.Controls.Add(this.lblGrandTotal1);
			this.panel1.Location = new System.Drawing.Point(0, 396);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1082, 31);
			this.panel1.TabIndex = 4;
			// 
			// numericGrandTotal
			// 
			this.numericGrandTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.numericGrandTotal.BackColor = System.Drawing.SystemColors.Control;
			this.numericGrandTotal.DecimalPlaces = 2;
			this.numericGrandTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericGrandTotal.Location = new System.Drawing.Point(971, 6);
			this.numericGrandTotal.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.numericGrandTotal.Name = "numericGrandTotal";
			this.numericGrandTotal.Size = new System.Drawing.Size(96, 22);
			this.numericGrandTotal.TabIndex = 40;
			this.numericGrandTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericGrandTotal.ThousandsSeparator = true;
			// 
			// lblGrandTotal1
			// 
			this.lblGrandTotal1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblGrandTotal1.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.lblGrandTotal1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGrandTotal1.ForeColor = System.Drawing.Color.Navy;
			this.lblGrandTotal1.Location = new System.Drawing.Point(869, 8);
			this.lblGrandTotal1.Name = "lblGrandTotal1";
			this.lblGrandTotal1.Size = new System.Drawing.Size(102, 16);
			this.lblGrandTotal1.TabIndex = 41;
			this.lblGrandTotal1.Text = "Grand Total $";
			this.lblGrandTotal1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtTotalProfit
			// 
			this.txtTotalProfit.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.txtTotalProfit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtTotalProfit.Location = new System.Drawing.Point(611, 7);
			this.txtTotalProfit.Name = "txtTotalProfit";
			this.txtTotalProfit.ReadOnly = true;
			this.txtTotalProfit.Size = new System.Drawing.Size(72, 20);
			this.txtTotalProfit.TabIndex = 76;
			this.txtTotalProfit.TabStop = false;
			this.txtTotalProfit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblTotalProfit
			// 
			this.lblTotalProfit.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.lblTotalProfit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTotalProfit.ForeColor = System.Drawing.Color.Blue;
			this.lblTotalProfit.Location = new System.Drawing.Point(541, 9);
			this.lblTotalProfit.Name = "lblTotalProfit";
			this.lblTotalProfit.Size = new System.Drawing.Size(64, 16);
			this.lblTotalProfit.TabIndex = 75;
			this.lblTotalProfit.Text = "Total Profit";
			this.lblTotalProfit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtMargin
			// 
			this.txtMargin.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.txtMargin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMargin.Location = new System.Drawing.Point(429, 7);
			this.txtMargin.Name = "txtMargin";
			this.txtMargin.ReadOnly = true;
			this.txtMargin.Size = new System.Drawing.Size(48, 20);
			this.txtMargin.TabIndex = 81;
			this.txtMargin.TabStop = false;
			this.txtMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblExtension
			// 
			this.lblExtension.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.lblExtension.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExtension.ForeColor = System.Drawing.Color.Blue;
			this.lblExtension.Location = new System.Drawing.Point(12, 10);
			this.lblExtension.Name = "lblExtension";
			this.lblExtension.Size = new System.Drawing.Size(81, 16);
			this.lblExtension.TabIndex = 78;
			this.lblExtension.Text = "Avg Cost";
			this.lblExtension.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMarkup
			// 
			this.lblMarkup.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.lblMarkup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMarkup.ForeColor = System.Drawing.Color.Blue;
			this.lblMarkup.Location = new System.Drawing.Point(215, 8);
			this.lblMarkup.Name = "lblMarkup";
			this.lblMarkup.Size = new System.Drawing.Size(67, 16);
			this.lblMarkup.TabIndex = 79;
			this.lblMarkup.Text = "Avg Markup";
			this.lblMarkup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMargin
			// 
			this.lblMargin.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.lblMargin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMargin.ForeColor = System.Drawing.Color.Blue;
			this.lblMargin.Location = new System.Drawing.Point(360, 8);
			this.lblMargin.Name = "lblMargin";
			this.lblMargin.Size = new System.Drawing.Size(63, 16);
			this.lblMargin.TabIndex = 80;
			this.lblMargin.Text = "Avg Margin";
			this.lblMargin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtExtension
			// 
			this.txtExtension.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.txtExtension.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtExtension.Location = new System.Drawing.Point(99, 7);
			this.txtExtension.Name = "txtExtension";
			this.txtExtension.ReadOnly = true;
			this.txtExtension.Size = new System.Drawing.Size(72, 20);
			this.txtExtension.TabIndex = 83;
			this.txtExtension.TabStop = false;
			this.txtExtension.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtMarkup
			// 
			this.txtMarkup.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.txtMarkup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMarkup.Location = new System.Drawing.Point(288, 6);
			this.txtMarkup.Name = "txtMarkup";
			this.txtMarkup.ReadOnly = true;
			this.txtMarkup.Size = new System.Drawing.Size(48, 20);
			this.txtMarkup.TabIndex = 82;
			this.txtMarkup.TabStop = false;
			this.txtMarkup.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// frmQuote
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.ClientSize = new System.Drawing.Size(1094, 427);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStripContainer1);
			this.Controls.Add(this.c1Grid);
			this.Controls.Add(this.toolStrip1);
			this.Name = "frmQuote";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Quote";
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Grid)).EndInit();
			this.toolStripContainer1.RightToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.RightToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.toolStripRight.ResumeLayout(false);
			this.toolStripRight.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericGrandTotal)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
