// Designer code of frmExportFilterSetup (the export filter dialog of clsExport.EXPORT_QUOTE):
// creates and lays out the controls and grids its other files use and wires their handlers.
namespace Zenvono.QG
{
	partial class frmExportFilterSetup
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gBoxFilter = new System.Windows.Forms.GroupBox();
			this.cboFilter = new System.Windows.Forms.ComboBox();
			this.c1GridFilter = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.gBoxGrouping = new System.Windows.Forms.GroupBox();
			this.cboPrimaryGrouping = new System.Windows.Forms.ComboBox();
			this.gBoxGroupAscDesc = new System.Windows.Forms.GroupBox();
			this.radioBtnGrpAsc = new System.Windows.Forms.RadioButton();
			this.radioBtnGrpDesc = new System.Windows.Forms.RadioButton();
			this.radioBtnGrpList = new System.Windows.Forms.RadioButton();
			this.checkDisplayGroupTotals = new System.Windows.Forms.CheckBox();
			this.checkGroupTotalsOnly = new System.Windows.Forms.CheckBox();
			this.gBoxSort = new System.Windows.Forms.GroupBox();
			this.radioBtnSortSku = new System.Windows.Forms.RadioButton();
			this.radioBtnSortDescription = new System.Windows.Forms.RadioButton();
			this.gBoxSortAscDesc = new System.Windows.Forms.GroupBox();
			this.radioBtnSortAsc = new System.Windows.Forms.RadioButton();
			this.radioBtnSortDesc = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkCombine = new System.Windows.Forms.CheckBox();
			this.checkComments = new System.Windows.Forms.CheckBox();
			this.check0Prices = new System.Windows.Forms.CheckBox();
			this.checkGrandtotalOnly = new System.Windows.Forms.CheckBox();
			this.checkExcludePreviousExportedRecords = new System.Windows.Forms.CheckBox();
			this.checkMaintainQuoteOrder = new System.Windows.Forms.CheckBox();
			this.grpOSE = new System.Windows.Forms.GroupBox();
			this.rBtnOSE_DoorConsolidateNone = new System.Windows.Forms.RadioButton();
			this.rBtnOSE_DoorConsolidateByTakeoff = new System.Windows.Forms.RadioButton();
			this.c1GridExport = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnExport = new System.Windows.Forms.ToolStripButton();
			this.btnSaveOptions = new System.Windows.Forms.ToolStripButton();
			this.btnLoadOptions = new System.Windows.Forms.ToolStripButton();
			this.btnDefaultsLoads = new System.Windows.Forms.ToolStripButton();
			this.btnQuoteOrder = new System.Windows.Forms.ToolStripButton();
			this.btnExportExclude = new System.Windows.Forms.ToolStripButton();
			this.btnExportInclude = new System.Windows.Forms.ToolStripButton();
			this.btnMVPdoors = new System.Windows.Forms.ToolStripButton();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			((System.ComponentModel.ISupportInitialize)(this.c1GridFilter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridExport)).BeginInit();
			this.gBoxFilter.SuspendLayout();
			this.gBoxGrouping.SuspendLayout();
			this.gBoxGroupAscDesc.SuspendLayout();
			this.gBoxSort.SuspendLayout();
			this.gBoxSortAscDesc.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.grpOSE.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnExport,
			this.btnSaveOptions,
			this.btnLoadOptions,
			this.btnDefaultsLoads,
			this.btnQuoteOrder,
			this.btnExportExclude,
			this.btnExportInclude,
			this.btnMVPdoors,
			this.btnSave});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btnExport
			// 
			this.btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnExport.ForeColor = System.Drawing.Color.Blue;
			this.btnExport.Name = "btnExport";
			this.btnExport.Text = "Export";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnSaveOptions
			// 
			this.btnSaveOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnSaveOptions.Name = "btnSaveOptions";
			this.btnSaveOptions.Text = "Save Options";
			this.btnSaveOptions.Click += new System.EventHandler(this.btnSaveOptions_Click);
			// 
			// btnLoadOptions
			// 
			this.btnLoadOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnLoadOptions.Name = "btnLoadOptions";
			this.btnLoadOptions.Text = "Load Options";
			this.btnLoadOptions.Click += new System.EventHandler(this.btnLoadOptions_Click);
			// 
			// btnDefaultsLoads
			// 
			this.btnDefaultsLoads.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnDefaultsLoads.Visible = false;
			this.btnDefaultsLoads.Name = "btnDefaultsLoads";
			this.btnDefaultsLoads.Text = "Defaults";
			// 
			// btnQuoteOrder
			// 
			this.btnQuoteOrder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnQuoteOrder.Name = "btnQuoteOrder";
			this.btnQuoteOrder.Text = "Quote Order";
			this.btnQuoteOrder.Click += new System.EventHandler(this.btnQuoteOrder_Click);
			// 
			// btnExportExclude
			// 
			this.btnExportExclude.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnExportExclude.ToolTipText = "Exclude the selected records that were already Exported";
			this.btnExportExclude.Name = "btnExportExclude";
			this.btnExportExclude.Text = "Exclude Exported";
			this.btnExportExclude.Click += new System.EventHandler(this.btnExportExclude_Click);
			// 
			// btnExportInclude
			// 
			this.btnExportInclude.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnExportInclude.ToolTipText = "Include the selected records that were already Exported";
			this.btnExportInclude.Name = "btnExportInclude";
			this.btnExportInclude.Text = "Include Exported";
			this.btnExportInclude.Click += new System.EventHandler(this.btnExportInclude_Click);
			// 
			// btnMVPdoors
			// 
			this.btnMVPdoors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnMVPdoors.Name = "btnMVPdoors";
			this.btnMVPdoors.Text = "MVP Doors";
			this.btnMVPdoors.Click += new System.EventHandler(this.btnMVPdoors_Click);
			// 
			// btnSave
			// 
			this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnSave.Visible = false;
			this.btnSave.Name = "btnSave";
			this.btnSave.Text = "Save";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsBtnClose,
			this.tsLabel1,
			this.tsLabel2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 738);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tsBtnClose
			// 
			this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnClose.ShowDropDownArrow = false;
			this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
			this.tsBtnClose.Name = "tsBtnClose";
			this.tsBtnClose.Text = "Close";
			this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
			// 
			// tsLabel1
			// 
			this.tsLabel1.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Text = "";
			// 
			// tsLabel2
			// 
			this.tsLabel2.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
			this.tsLabel2.Name = "tsLabel2";
			this.tsLabel2.Text = "";
			// 
			// gBoxFilter
			// 
			this.gBoxFilter.Controls.Add(this.c1GridFilter);
			this.gBoxFilter.Controls.Add(this.cboFilter);
			this.gBoxFilter.Location = new System.Drawing.Point(8, 30);
			this.gBoxFilter.Name = "gBoxFilter";
			this.gBoxFilter.Size = new System.Drawing.Size(310, 210);
			this.gBoxFilter.TabIndex = 0;
			this.gBoxFilter.TabStop = false;
			this.gBoxFilter.Text = "Filter";
			// 
			// cboFilter
			// 
			this.cboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFilter.Items.AddRange(new object[] {
			"None",
			"Category",
			"CPhase",
			"Manufacturer",
			"Project",
			"Usage"});
			this.cboFilter.Location = new System.Drawing.Point(8, 20);
			this.cboFilter.Name = "cboFilter";
			this.cboFilter.Size = new System.Drawing.Size(200, 21);
			this.cboFilter.TabIndex = 0;
			this.cboFilter.SelectedIndexChanged += new System.EventHandler(this.cboFilter_SelectedIndexChanged);
			// 
			// c1GridFilter
			// 
			this.c1GridFilter.AllowAddNew = false;
			this.c1GridFilter.AlternatingRows = true;
			this.c1GridFilter.Visible = false;
			this.c1GridFilter.Location = new System.Drawing.Point(8, 48);
			this.c1GridFilter.Name = "c1GridFilter";
			this.c1GridFilter.Size = new System.Drawing.Size(294, 154);
			this.c1GridFilter.TabIndex = 1;
			this.c1GridFilter.Text = "c1GridFilter";
			this.c1GridFilter.PropBag = "Include||Check|True|60;" +
				"Name||Text|True|200|True;";
			this.c1GridFilter.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridFilter_BeforeColUpdate);
			this.c1GridFilter.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridFilter_UnboundColumnFetch);
			// 
			// gBoxGrouping
			// 
			this.gBoxGrouping.Controls.Add(this.checkGroupTotalsOnly);
			this.gBoxGrouping.Controls.Add(this.checkDisplayGroupTotals);
			this.gBoxGrouping.Controls.Add(this.gBoxGroupAscDesc);
			this.gBoxGrouping.Controls.Add(this.cboPrimaryGrouping);
			this.gBoxGrouping.Location = new System.Drawing.Point(8, 245);
			this.gBoxGrouping.Name = "gBoxGrouping";
			this.gBoxGrouping.Size = new System.Drawing.Size(310, 165);
			this.gBoxGrouping.TabIndex = 1;
			this.gBoxGrouping.TabStop = false;
			this.gBoxGrouping.Text = "Grouping";
			// 
			// cboPrimaryGrouping
			// 
			this.cboPrimaryGrouping.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPrimaryGrouping.Items.AddRange(new object[] {
			"No Grouping",
			"Category",
			"CPhase",
			"Manufacturer",
			"Project",
			"Usage"});
			this.cboPrimaryGrouping.Location = new System.Drawing.Point(8, 20);
			this.cboPrimaryGrouping.Name = "cboPrimaryGrouping";
			this.cboPrimaryGrouping.Size = new System.Drawing.Size(200, 21);
			this.cboPrimaryGrouping.TabIndex = 0;
			this.cboPrimaryGrouping.SelectedIndexChanged += new System.EventHandler(this.cboPrimaryGrouping_SelectedIndexChanged);
			// 
			// gBoxGroupAscDesc
			// 
			this.gBoxGroupAscDesc.Controls.Add(this.radioBtnGrpList);
			this.gBoxGroupAscDesc.Controls.Add(this.radioBtnGrpDesc);
			this.gBoxGroupAscDesc.Controls.Add(this.radioBtnGrpAsc);
			this.gBoxGroupAscDesc.Location = new System.Drawing.Point(8, 48);
			this.gBoxGroupAscDesc.Name = "gBoxGroupAscDesc";
			this.gBoxGroupAscDesc.Size = new System.Drawing.Size(294, 45);
			this.gBoxGroupAscDesc.TabIndex = 1;
			this.gBoxGroupAscDesc.TabStop = false;
			this.gBoxGroupAscDesc.Text = "Order";
			// 
			// radioBtnGrpAsc
			// 
			this.radioBtnGrpAsc.Checked = true;
			this.radioBtnGrpAsc.Location = new System.Drawing.Point(8, 18);
			this.radioBtnGrpAsc.Name = "radioBtnGrpAsc";
			this.radioBtnGrpAsc.Size = new System.Drawing.Size(90, 20);
			this.radioBtnGrpAsc.TabIndex = 0;
			this.radioBtnGrpAsc.Text = "Ascending";
			this.radioBtnGrpAsc.CheckedChanged += new System.EventHandler(this.radioBtnGrpAsc_CheckedChanged);
			// 
			// radioBtnGrpDesc
			// 
			this.radioBtnGrpDesc.Location = new System.Drawing.Point(100, 18);
			this.radioBtnGrpDesc.Name = "radioBtnGrpDesc";
			this.radioBtnGrpDesc.Size = new System.Drawing.Size(90, 20);
			this.radioBtnGrpDesc.TabIndex = 1;
			this.radioBtnGrpDesc.Text = "Descending";
			this.radioBtnGrpDesc.CheckedChanged += new System.EventHandler(this.radioBtnGrpDesc_CheckedChanged);
			// 
			// radioBtnGrpList
			// 
			this.radioBtnGrpList.Location = new System.Drawing.Point(195, 18);
			this.radioBtnGrpList.Name = "radioBtnGrpList";
			this.radioBtnGrpList.Size = new System.Drawing.Size(90, 20);
			this.radioBtnGrpList.TabIndex = 2;
			this.radioBtnGrpList.Text = "QG List";
			this.radioBtnGrpList.CheckedChanged += new System.EventHandler(this.radioBtnGrpList_CheckedChanged);
			// 
			// checkDisplayGroupTotals
			// 
			this.checkDisplayGroupTotals.Location = new System.Drawing.Point(8, 100);
			this.checkDisplayGroupTotals.Name = "checkDisplayGroupTotals";
			this.checkDisplayGroupTotals.Size = new System.Drawing.Size(290, 20);
			this.checkDisplayGroupTotals.TabIndex = 2;
			this.checkDisplayGroupTotals.Text = "display Group Totals";
			this.checkDisplayGroupTotals.CheckedChanged += new System.EventHandler(this.checkDisplayGroupTotals_CheckedChanged);
			// 
			// checkGroupTotalsOnly
			// 
			this.checkGroupTotalsOnly.Location = new System.Drawing.Point(8, 125);
			this.checkGroupTotalsOnly.Name = "checkGroupTotalsOnly";
			this.checkGroupTotalsOnly.Size = new System.Drawing.Size(290, 20);
			this.checkGroupTotalsOnly.TabIndex = 3;
			this.checkGroupTotalsOnly.Text = "export Group Totals only";
			this.checkGroupTotalsOnly.CheckedChanged += new System.EventHandler(this.checkGroupTotalsOnly_CheckedChanged);
			// 
			// gBoxSort
			// 
			this.gBoxSort.Controls.Add(this.gBoxSortAscDesc);
			this.gBoxSort.Controls.Add(this.radioBtnSortDescription);
			this.gBoxSort.Controls.Add(this.radioBtnSortSku);
			this.gBoxSort.Location = new System.Drawing.Point(8, 415);
			this.gBoxSort.Name = "gBoxSort";
			this.gBoxSort.Size = new System.Drawing.Size(310, 80);
			this.gBoxSort.TabIndex = 2;
			this.gBoxSort.TabStop = false;
			this.gBoxSort.Text = "Sorting";
			// 
			// radioBtnSortSku
			// 
			this.radioBtnSortSku.Checked = true;
			this.radioBtnSortSku.Location = new System.Drawing.Point(8, 20);
			this.radioBtnSortSku.Name = "radioBtnSortSku";
			this.radioBtnSortSku.Size = new System.Drawing.Size(110, 20);
			this.radioBtnSortSku.TabIndex = 0;
			this.radioBtnSortSku.Text = "Product Sku";
			this.radioBtnSortSku.CheckedChanged += new System.EventHandler(this.radioBtnSortSku_CheckedChanged);
			// 
			// radioBtnSortDescription
			// 
			this.radioBtnSortDescription.Location = new System.Drawing.Point(8, 45);
			this.radioBtnSortDescription.Name = "radioBtnSortDescription";
			this.radioBtnSortDescription.Size = new System.Drawing.Size(110, 20);
			this.radioBtnSortDescription.TabIndex = 1;
			this.radioBtnSortDescription.Text = "Description";
			this.radioBtnSortDescription.CheckedChanged += new System.EventHandler(this.radioBtnSortDescription_CheckedChanged);
			// 
			// gBoxSortAscDesc
			// 
			this.gBoxSortAscDesc.Controls.Add(this.radioBtnSortDesc);
			this.gBoxSortAscDesc.Controls.Add(this.radioBtnSortAsc);
			this.gBoxSortAscDesc.Location = new System.Drawing.Point(125, 12);
			this.gBoxSortAscDesc.Name = "gBoxSortAscDesc";
			this.gBoxSortAscDesc.Size = new System.Drawing.Size(177, 60);
			this.gBoxSortAscDesc.TabIndex = 2;
			this.gBoxSortAscDesc.TabStop = false;
			this.gBoxSortAscDesc.Text = "Order";
			// 
			// radioBtnSortAsc
			// 
			this.radioBtnSortAsc.Checked = true;
			this.radioBtnSortAsc.Location = new System.Drawing.Point(8, 16);
			this.radioBtnSortAsc.Name = "radioBtnSortAsc";
			this.radioBtnSortAsc.Size = new System.Drawing.Size(100, 20);
			this.radioBtnSortAsc.TabIndex = 0;
			this.radioBtnSortAsc.Text = "Ascending";
			this.radioBtnSortAsc.CheckedChanged += new System.EventHandler(this.radioBtnSortAsc_CheckedChanged);
			// 
			// radioBtnSortDesc
			// 
			this.radioBtnSortDesc.Location = new System.Drawing.Point(8, 36);
			this.radioBtnSortDesc.Name = "radioBtnSortDesc";
			this.radioBtnSortDesc.Size = new System.Drawing.Size(100, 20);
			this.radioBtnSortDesc.TabIndex = 1;
			this.radioBtnSortDesc.Text = "Descending";
			this.radioBtnSortDesc.CheckedChanged += new System.EventHandler(this.radioBtnSortDesc_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkMaintainQuoteOrder);
			this.groupBox1.Controls.Add(this.checkExcludePreviousExportedRecords);
			this.groupBox1.Controls.Add(this.checkGrandtotalOnly);
			this.groupBox1.Controls.Add(this.check0Prices);
			this.groupBox1.Controls.Add(this.checkComments);
			this.groupBox1.Controls.Add(this.checkCombine);
			this.groupBox1.Location = new System.Drawing.Point(8, 500);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(310, 180);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Options";
			// 
			// checkCombine
			// 
			this.checkCombine.Location = new System.Drawing.Point(10, 20);
			this.checkCombine.Name = "checkCombine";
			this.checkCombine.AutoSize = true;
			this.checkCombine.Size = new System.Drawing.Size(178, 20);
			this.checkCombine.TabIndex = 0;
			this.checkCombine.Text = "combine similar Products";
			this.checkCombine.CheckedChanged += new System.EventHandler(this.checkCombine_CheckedChanged);
			// 
			// checkComments
			// 
			this.checkComments.Location = new System.Drawing.Point(10, 46);
			this.checkComments.Name = "checkComments";
			this.checkComments.AutoSize = true;
			this.checkComments.Size = new System.Drawing.Size(171, 20);
			this.checkComments.TabIndex = 1;
			this.checkComments.Text = "include Comment records";
			this.checkComments.CheckedChanged += new System.EventHandler(this.checkComments_CheckedChanged);
			// 
			// check0Prices
			// 
			this.check0Prices.Location = new System.Drawing.Point(10, 72);
			this.check0Prices.Name = "check0Prices";
			this.check0Prices.AutoSize = true;
			this.check0Prices.Size = new System.Drawing.Size(126, 20);
			this.check0Prices.TabIndex = 2;
			this.check0Prices.Text = "set Prices to $0";
			this.check0Prices.CheckedChanged += new System.EventHandler(this.check0Prices_CheckedChanged);
			// 
			// checkGrandtotalOnly
			// 
			this.checkGrandtotalOnly.Location = new System.Drawing.Point(10, 98);
			this.checkGrandtotalOnly.Name = "checkGrandtotalOnly";
			this.checkGrandtotalOnly.AutoSize = true;
			this.checkGrandtotalOnly.Size = new System.Drawing.Size(171, 20);
			this.checkGrandtotalOnly.TabIndex = 3;
			this.checkGrandtotalOnly.Text = "export Grand Total only";
			this.checkGrandtotalOnly.CheckedChanged += new System.EventHandler(this.checkGrandtotalOnly_CheckedChanged);
			// 
			// checkExcludePreviousExportedRecords
			// 
			this.checkExcludePreviousExportedRecords.Location = new System.Drawing.Point(10, 124);
			this.checkExcludePreviousExportedRecords.Name = "checkExcludePreviousExportedRecords";
			this.checkExcludePreviousExportedRecords.AutoSize = true;
			this.checkExcludePreviousExportedRecords.Size = new System.Drawing.Size(249, 20);
			this.checkExcludePreviousExportedRecords.TabIndex = 4;
			this.checkExcludePreviousExportedRecords.Text = "exclude previously Exported records";
			this.checkExcludePreviousExportedRecords.CheckedChanged += new System.EventHandler(this.checkExcludePreviousExportedRecords_CheckedChanged);
			// 
			// checkMaintainQuoteOrder
			// 
			this.checkMaintainQuoteOrder.Location = new System.Drawing.Point(10, 150);
			this.checkMaintainQuoteOrder.Name = "checkMaintainQuoteOrder";
			this.checkMaintainQuoteOrder.AutoSize = true;
			this.checkMaintainQuoteOrder.Size = new System.Drawing.Size(152, 20);
			this.checkMaintainQuoteOrder.TabIndex = 5;
			this.checkMaintainQuoteOrder.Text = "maintain Quote Order";
			this.checkMaintainQuoteOrder.CheckedChanged += new System.EventHandler(this.checkMaintainQuoteOrder_CheckedChanged);
			// 
			// grpOSE
			// 
			this.grpOSE.Controls.Add(this.rBtnOSE_DoorConsolidateByTakeoff);
			this.grpOSE.Controls.Add(this.rBtnOSE_DoorConsolidateNone);
			this.grpOSE.Visible = false;
			this.grpOSE.Location = new System.Drawing.Point(8, 684);
			this.grpOSE.Name = "grpOSE";
			this.grpOSE.Size = new System.Drawing.Size(310, 48);
			this.grpOSE.TabIndex = 4;
			this.grpOSE.TabStop = false;
			this.grpOSE.Text = "MVP Doors";
			// 
			// rBtnOSE_DoorConsolidateNone
			// 
			this.rBtnOSE_DoorConsolidateNone.Checked = true;
			this.rBtnOSE_DoorConsolidateNone.Location = new System.Drawing.Point(8, 20);
			this.rBtnOSE_DoorConsolidateNone.Name = "rBtnOSE_DoorConsolidateNone";
			this.rBtnOSE_DoorConsolidateNone.Size = new System.Drawing.Size(130, 20);
			this.rBtnOSE_DoorConsolidateNone.TabIndex = 0;
			this.rBtnOSE_DoorConsolidateNone.Text = "no Consolidation";
			this.rBtnOSE_DoorConsolidateNone.CheckedChanged += new System.EventHandler(this.rBtnOSE_DoorConsolidateNone_CheckedChanged);
			// 
			// rBtnOSE_DoorConsolidateByTakeoff
			// 
			this.rBtnOSE_DoorConsolidateByTakeoff.Location = new System.Drawing.Point(145, 20);
			this.rBtnOSE_DoorConsolidateByTakeoff.Name = "rBtnOSE_DoorConsolidateByTakeoff";
			this.rBtnOSE_DoorConsolidateByTakeoff.Size = new System.Drawing.Size(160, 20);
			this.rBtnOSE_DoorConsolidateByTakeoff.TabIndex = 1;
			this.rBtnOSE_DoorConsolidateByTakeoff.Text = "consolidate by Takeoff";
			// 
			// c1GridExport
			// 
			this.c1GridExport.AllowAddNew = false;
			this.c1GridExport.AlternatingRows = true;
			this.c1GridExport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.c1GridExport.Location = new System.Drawing.Point(326, 30);
			this.c1GridExport.Name = "c1GridExport";
			this.c1GridExport.Size = new System.Drawing.Size(666, 696);
			this.c1GridExport.TabIndex = 5;
			this.c1GridExport.Text = "c1GridExport";
			this.c1GridExport.PropBag = "Project||Text|True|90|True;" +
				"Sku||Text|True|100|True;" +
				"Description||Text|True|220|True;" +
				"Qty||Text|True|50|True;" +
				"ExportDate||Text|True|80|True;" +
				"Export||Check|True|50;" +
				"Category||Text|True|80|True;" +
				"CPhase||Text|True|80|True;" +
				"Mfg||Text|True|80|True;" +
				"Usage||Text|True|80|True;";
			this.c1GridExport.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridExport_BeforeColUpdate);
			this.c1GridExport.FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(this.c1GridExport_FetchCellStyle);
			this.c1GridExport.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridExport_UnboundColumnFetch);
			// 
			// frmExportFilterSetup
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 760);
			this.Controls.Add(this.c1GridExport);
			this.Controls.Add(this.grpOSE);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gBoxSort);
			this.Controls.Add(this.gBoxGrouping);
			this.Controls.Add(this.gBoxFilter);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "frmExportFilterSetup";
			this.Text = MSG_TITLE;
			this.Load += new System.EventHandler(this.frmExportFilterSetup_Load);
			((System.ComponentModel.ISupportInitialize)(this.c1GridFilter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridExport)).EndInit();
			this.gBoxFilter.ResumeLayout(false);
			this.gBoxFilter.PerformLayout();
			this.gBoxGrouping.ResumeLayout(false);
			this.gBoxGrouping.PerformLayout();
			this.gBoxGroupAscDesc.ResumeLayout(false);
			this.gBoxGroupAscDesc.PerformLayout();
			this.gBoxSort.ResumeLayout(false);
			this.gBoxSort.PerformLayout();
			this.gBoxSortAscDesc.ResumeLayout(false);
			this.gBoxSortAscDesc.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.grpOSE.ResumeLayout(false);
			this.grpOSE.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
