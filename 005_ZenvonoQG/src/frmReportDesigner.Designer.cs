// Designer code of frmReportDesigner (Tools, Report Designer): creates and lays out the controls,
// the four grids, the report and its preview that the form's other files use, and wires their
// handlers.
namespace Zenvono.QG
{
	partial class frmReportDesigner
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabReports = new System.Windows.Forms.TabPage();
			this.tabLayout = new System.Windows.Forms.TabPage();
			this.tabGroupSort = new System.Windows.Forms.TabPage();
			this.tabDisplay = new System.Windows.Forms.TabPage();
			this.lblReport = new System.Windows.Forms.Label();
			this.c1GridReports = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.lblNote = new System.Windows.Forms.Label();
			this.lblReport2 = new System.Windows.Forms.Label();
			this.groupReportOptions = new System.Windows.Forms.GroupBox();
			this.gBoxHeader = new System.Windows.Forms.GroupBox();
			this.checkIncludeCompanyHeader = new System.Windows.Forms.CheckBox();
			this.checkIncludeCustomerInfo = new System.Windows.Forms.CheckBox();
			this.checkIncludeCustomerShipTo = new System.Windows.Forms.CheckBox();
			this.checkIncludeEstimateDetails = new System.Windows.Forms.CheckBox();
			this.checkIncludeLPak = new System.Windows.Forms.CheckBox();
			this.checkIncludeDToolsSummary = new System.Windows.Forms.CheckBox();
			this.checkIncludeDToolImages = new System.Windows.Forms.CheckBox();
			this.checkIncludeNotes = new System.Windows.Forms.CheckBox();
			this.checkIncludeVDate = new System.Windows.Forms.CheckBox();
			this.checkAddComments = new System.Windows.Forms.CheckBox();
			this.gBoxReportFooter = new System.Windows.Forms.GroupBox();
			this.checkIncludeQuoteTotals = new System.Windows.Forms.CheckBox();
			this.checkIncludeTaxs = new System.Windows.Forms.CheckBox();
			this.checkIncludeTotalCost = new System.Windows.Forms.CheckBox();
			this.checkIncludeTotalWeight = new System.Windows.Forms.CheckBox();
			this.checkIncludeGrandTotal = new System.Windows.Forms.CheckBox();
			this.checkIncludeCustomerSignature = new System.Windows.Forms.CheckBox();
			this.checkIncludeEstimatorSignature = new System.Windows.Forms.CheckBox();
			this.checkIncludeDisclaimer = new System.Windows.Forms.CheckBox();
			this.checkUseDefaultExtFile = new System.Windows.Forms.CheckBox();
			this.txtExtFile = new System.Windows.Forms.TextBox();
			this.btnBrowseExtFile = new System.Windows.Forms.Button();
			this.gBoxCompanyHeader = new System.Windows.Forms.GroupBox();
			this.radioBtnText = new System.Windows.Forms.RadioButton();
			this.radioBtnTextLogo = new System.Windows.Forms.RadioButton();
			this.radioBtnBanner = new System.Windows.Forms.RadioButton();
			this.lblCoHeaderHeight = new System.Windows.Forms.Label();
			this.numericCompanyHeaderSectionHeight = new System.Windows.Forms.NumericUpDown();
			this.gBoxOrientation = new System.Windows.Forms.GroupBox();
			this.radioBtnPortrait = new System.Windows.Forms.RadioButton();
			this.radioBtnLandscape = new System.Windows.Forms.RadioButton();
			this.gBoxMargins = new System.Windows.Forms.GroupBox();
			this.lblMarginTop = new System.Windows.Forms.Label();
			this.numericMarginTop = new System.Windows.Forms.NumericUpDown();
			this.lblMarginBtm = new System.Windows.Forms.Label();
			this.numericMarginBtm = new System.Windows.Forms.NumericUpDown();
			this.lblMarginLeft = new System.Windows.Forms.Label();
			this.numericMarginLeft = new System.Windows.Forms.NumericUpDown();
			this.lblMarginRight = new System.Windows.Forms.Label();
			this.numericMarginRight = new System.Windows.Forms.NumericUpDown();
			this.gBoxHeaderFont = new System.Windows.Forms.GroupBox();
			this.lblHeaderFont = new System.Windows.Forms.Label();
			this.lstBoxHeaderFont = new System.Windows.Forms.ListBox();
			this.lblHeaderFontStyle = new System.Windows.Forms.Label();
			this.lstBoxHeaderFontStyle = new System.Windows.Forms.ListBox();
			this.lblHeaderFontSize = new System.Windows.Forms.Label();
			this.numericUpDownHeaderFontSize = new System.Windows.Forms.NumericUpDown();
			this.gBoxBodyFont = new System.Windows.Forms.GroupBox();
			this.lblBodyFont = new System.Windows.Forms.Label();
			this.lstBoxBodyFont = new System.Windows.Forms.ListBox();
			this.lblBodyFontStyle = new System.Windows.Forms.Label();
			this.lstBoxBodyFontStyle = new System.Windows.Forms.ListBox();
			this.lblBodyFontSize = new System.Windows.Forms.Label();
			this.numericUpDownBodyFontSize = new System.Windows.Forms.NumericUpDown();
			this.grpMisc = new System.Windows.Forms.GroupBox();
			this.checkDisplayProductRecords = new System.Windows.Forms.CheckBox();
			this.grpFilterMisc = new System.Windows.Forms.GroupBox();
			this.check2020CabinetsOnly = new System.Windows.Forms.CheckBox();
			this.grpFilterProucts = new System.Windows.Forms.GroupBox();
			this.txt2020Filter = new System.Windows.Forms.TextBox();
			this.lblTwip = new System.Windows.Forms.Label();
			this.c1GridColumnLayout = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.gBoxGrouping = new System.Windows.Forms.GroupBox();
			this.grpGroupingPrimary = new System.Windows.Forms.GroupBox();
			this.cboGroupsPrimary = new System.Windows.Forms.ComboBox();
			this.grpGrouping2ndry = new System.Windows.Forms.GroupBox();
			this.cboGroups2ndry = new System.Windows.Forms.ComboBox();
			this.lblGrouping2ndry = new System.Windows.Forms.Label();
			this.txtGrouping2ndry = new System.Windows.Forms.TextBox();
			this.checkIncludeSubtotals = new System.Windows.Forms.CheckBox();
			this.checkCombine = new System.Windows.Forms.CheckBox();
			this.gBoxGrpGroupSort = new System.Windows.Forms.GroupBox();
			this.radioBtnGrpAsc = new System.Windows.Forms.RadioButton();
			this.radioBtnGrpDesc = new System.Windows.Forms.RadioButton();
			this.radioBtnGrpList = new System.Windows.Forms.RadioButton();
			this.txtGroupByLabel1 = new System.Windows.Forms.TextBox();
			this.gBoxOrder = new System.Windows.Forms.GroupBox();
			this.radioBtnSortSku = new System.Windows.Forms.RadioButton();
			this.radioBtnSortDescription = new System.Windows.Forms.RadioButton();
			this.checkSortGridOrder = new System.Windows.Forms.CheckBox();
			this.lblSortByQuote = new System.Windows.Forms.Label();
			this.gBoxGroupByFilter = new System.Windows.Forms.GroupBox();
			this.txtGroupByFilterLabel1 = new System.Windows.Forms.TextBox();
			this.checkGroupByFilterIncludeNonGroups = new System.Windows.Forms.CheckBox();
			this.btnGroupByFilterDisplayAll = new System.Windows.Forms.Button();
			this.btnGroupByFilterHideAll = new System.Windows.Forms.Button();
			this.c1GridGroupByFilter = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.txtGroupByFilterLabel2 = new System.Windows.Forms.TextBox();
			this.txtDisplay1 = new System.Windows.Forms.TextBox();
			this.txtDisplay2 = new System.Windows.Forms.TextBox();
			this.txtDisplay3 = new System.Windows.Forms.TextBox();
			this.txtDisplay4 = new System.Windows.Forms.TextBox();
			this.txtDisplay5 = new System.Windows.Forms.TextBox();
			this.txtDisplay6 = new System.Windows.Forms.TextBox();
			this.txtDisplay7 = new System.Windows.Forms.TextBox();
			this.checkHideDisplayRecords = new System.Windows.Forms.CheckBox();
			this.btnDisplayAll = new System.Windows.Forms.Button();
			this.btnHideAll = new System.Windows.Forms.Button();
			this.c1GridDisplay = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.ppvCustomerReports = new C1.Win.C1Preview.C1PrintPreviewControl();
			this.rptCustomerReports = new C1.C1Report.C1Report();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuReportNew = new System.Windows.Forms.MenuItem();
			this.mnuReportDelete = new System.Windows.Forms.MenuItem();
			this.mnuSep1m1 = new System.Windows.Forms.MenuItem();
			this.mnuReportUp = new System.Windows.Forms.MenuItem();
			this.mnuReportDown = new System.Windows.Forms.MenuItem();
			this.mnuSep2 = new System.Windows.Forms.MenuItem();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.mnuExport = new System.Windows.Forms.MenuItem();
			this.mnuImport = new System.Windows.Forms.MenuItem();
			this.mnuSep3 = new System.Windows.Forms.MenuItem();
			this.mnuMVP = new System.Windows.Forms.MenuItem();
			this.mnuClose = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.c1GridReports)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridColumnLayout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridGroupByFilter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridDisplay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericCompanyHeaderSectionHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMarginTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMarginBtm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMarginLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMarginRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeaderFontSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBodyFontSize)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabReports.SuspendLayout();
			this.tabLayout.SuspendLayout();
			this.tabGroupSort.SuspendLayout();
			this.tabDisplay.SuspendLayout();
			this.groupReportOptions.SuspendLayout();
			this.gBoxHeader.SuspendLayout();
			this.gBoxReportFooter.SuspendLayout();
			this.gBoxCompanyHeader.SuspendLayout();
			this.gBoxOrientation.SuspendLayout();
			this.gBoxMargins.SuspendLayout();
			this.gBoxHeaderFont.SuspendLayout();
			this.gBoxBodyFont.SuspendLayout();
			this.grpMisc.SuspendLayout();
			this.grpFilterMisc.SuspendLayout();
			this.grpFilterProucts.SuspendLayout();
			this.gBoxGrouping.SuspendLayout();
			this.grpGroupingPrimary.SuspendLayout();
			this.grpGrouping2ndry.SuspendLayout();
			this.gBoxGrpGroupSort.SuspendLayout();
			this.gBoxOrder.SuspendLayout();
			this.gBoxGroupByFilter.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsBtnClose,
			this.tsLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 778);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1280, 22);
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
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuReportNew,
			this.mnuReportDelete,
			this.mnuSep1m1,
			this.mnuReportUp,
			this.mnuReportDown,
			this.mnuSep2,
			this.mnuSave,
			this.mnuExport,
			this.mnuImport,
			this.mnuSep3,
			this.mnuMVP,
			this.mnuClose});
			// 
			// mnuReportNew
			// 
			this.mnuReportNew.Index = 0;
			this.mnuReportNew.Text = "New Report";
			this.mnuReportNew.Click += new System.EventHandler(this.mnuReportNew_Click);
			// 
			// mnuReportDelete
			// 
			this.mnuReportDelete.Index = 1;
			this.mnuReportDelete.Text = "Delete Report";
			this.mnuReportDelete.Click += new System.EventHandler(this.mnuReportDelete_Click);
			// 
			// mnuSep1m1
			// 
			this.mnuSep1m1.Index = 2;
			this.mnuSep1m1.Text = "-";
			// 
			// mnuReportUp
			// 
			this.mnuReportUp.Index = 3;
			this.mnuReportUp.Text = "Move Up";
			this.mnuReportUp.Click += new System.EventHandler(this.mnuReportUp_Click);
			// 
			// mnuReportDown
			// 
			this.mnuReportDown.Index = 4;
			this.mnuReportDown.Text = "Move Down";
			this.mnuReportDown.Click += new System.EventHandler(this.mnuReportDown_Click);
			// 
			// mnuSep2
			// 
			this.mnuSep2.Index = 5;
			this.mnuSep2.Text = "-";
			// 
			// mnuSave
			// 
			this.mnuSave.Index = 6;
			this.mnuSave.Text = "Save";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// mnuExport
			// 
			this.mnuExport.Index = 7;
			this.mnuExport.Text = "Export Report";
			this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
			// 
			// mnuImport
			// 
			this.mnuImport.Index = 8;
			this.mnuImport.Text = "Import Report";
			this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
			// 
			// mnuSep3
			// 
			this.mnuSep3.Index = 9;
			this.mnuSep3.Text = "-";
			// 
			// mnuMVP
			// 
			this.mnuMVP.Index = 10;
			this.mnuMVP.Text = "MVP Reports";
			this.mnuMVP.Click += new System.EventHandler(this.mnuMVP_Click);
			// 
			// mnuClose
			// 
			this.mnuClose.Index = 11;
			this.mnuClose.Text = "Close";
			this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabReports);
			this.tabControl1.Controls.Add(this.tabLayout);
			this.tabControl1.Controls.Add(this.tabGroupSort);
			this.tabControl1.Controls.Add(this.tabDisplay);
			this.tabControl1.Location = new System.Drawing.Point(4, 4);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Size = new System.Drawing.Size(560, 770);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabReports
			// 
			this.tabReports.Controls.Add(this.lblNote);
			this.tabReports.Controls.Add(this.btnDown);
			this.tabReports.Controls.Add(this.btnUp);
			this.tabReports.Controls.Add(this.c1GridReports);
			this.tabReports.Controls.Add(this.lblReport);
			this.tabReports.Name = "tabReports";
			this.tabReports.Size = new System.Drawing.Size(552, 744);
			this.tabReports.TabIndex = 0;
			this.tabReports.UseVisualStyleBackColor = true;
			this.tabReports.Text = "Reports";
			// 
			// tabLayout
			// 
			this.tabLayout.Controls.Add(this.c1GridColumnLayout);
			this.tabLayout.Controls.Add(this.lblTwip);
			this.tabLayout.Controls.Add(this.grpFilterProucts);
			this.tabLayout.Controls.Add(this.grpFilterMisc);
			this.tabLayout.Controls.Add(this.grpMisc);
			this.tabLayout.Controls.Add(this.gBoxBodyFont);
			this.tabLayout.Controls.Add(this.gBoxHeaderFont);
			this.tabLayout.Controls.Add(this.gBoxMargins);
			this.tabLayout.Controls.Add(this.gBoxOrientation);
			this.tabLayout.Controls.Add(this.gBoxCompanyHeader);
			this.tabLayout.Controls.Add(this.groupReportOptions);
			this.tabLayout.Controls.Add(this.lblReport2);
			this.tabLayout.AutoScroll = true;
			this.tabLayout.Name = "tabLayout";
			this.tabLayout.Size = new System.Drawing.Size(552, 744);
			this.tabLayout.TabIndex = 1;
			this.tabLayout.UseVisualStyleBackColor = true;
			this.tabLayout.Text = "Options";
			// 
			// tabGroupSort
			// 
			this.tabGroupSort.Controls.Add(this.gBoxGroupByFilter);
			this.tabGroupSort.Controls.Add(this.gBoxOrder);
			this.tabGroupSort.Controls.Add(this.gBoxGrouping);
			this.tabGroupSort.Name = "tabGroupSort";
			this.tabGroupSort.Size = new System.Drawing.Size(552, 744);
			this.tabGroupSort.TabIndex = 2;
			this.tabGroupSort.UseVisualStyleBackColor = true;
			this.tabGroupSort.Text = "Group-Sort";
			// 
			// tabDisplay
			// 
			this.tabDisplay.Controls.Add(this.c1GridDisplay);
			this.tabDisplay.Controls.Add(this.btnHideAll);
			this.tabDisplay.Controls.Add(this.btnDisplayAll);
			this.tabDisplay.Controls.Add(this.checkHideDisplayRecords);
			this.tabDisplay.Controls.Add(this.txtDisplay7);
			this.tabDisplay.Controls.Add(this.txtDisplay6);
			this.tabDisplay.Controls.Add(this.txtDisplay5);
			this.tabDisplay.Controls.Add(this.txtDisplay4);
			this.tabDisplay.Controls.Add(this.txtDisplay3);
			this.tabDisplay.Controls.Add(this.txtDisplay2);
			this.tabDisplay.Controls.Add(this.txtDisplay1);
			this.tabDisplay.Name = "tabDisplay";
			this.tabDisplay.Size = new System.Drawing.Size(552, 744);
			this.tabDisplay.TabIndex = 3;
			this.tabDisplay.UseVisualStyleBackColor = true;
			this.tabDisplay.Text = "Display";
			// 
			// lblReport
			// 
			this.lblReport.Location = new System.Drawing.Point(8, 8);
			this.lblReport.Name = "lblReport";
			this.lblReport.Size = new System.Drawing.Size(530, 17);
			this.lblReport.TabIndex = 0;
			this.lblReport.Text = "Reports (right click for New, Delete, Up, Down, Save, Export, Import)";
			// 
			// c1GridReports
			// 
			this.c1GridReports.AllowAddNew = false;
			this.c1GridReports.AlternatingRows = true;
			this.c1GridReports.ContextMenu = this.contextMenu1;
			this.c1GridReports.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
			this.c1GridReports.Location = new System.Drawing.Point(8, 28);
			this.c1GridReports.Name = "c1GridReports";
			this.c1GridReports.Size = new System.Drawing.Size(534, 600);
			this.c1GridReports.TabIndex = 1;
			this.c1GridReports.Text = "c1GridReports";
			this.c1GridReports.PropBag = "Report Name||Text|True|150;" +
				"Report Title||Text|True|220;" +
				"Active||Check|True|50;" +
				"OrderID||Text|True|55|True;" +
				"Program Report||Check|True|55|True;";
			this.c1GridReports.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridReports_BeforeColUpdate);
			this.c1GridReports.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.c1GridReports_RowColChange);
			this.c1GridReports.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridReports_UnboundColumnFetch);
			this.c1GridReports.Click += new System.EventHandler(this.c1GridReports_Click);
			this.c1GridReports.DoubleClick += new System.EventHandler(this.c1GridReports_DoubleClick);
			// 
			// btnUp
			// 
			this.btnUp.Location = new System.Drawing.Point(8, 636);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(90, 25);
			this.btnUp.TabIndex = 2;
			this.btnUp.Text = "Up";
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			this.btnDown.Location = new System.Drawing.Point(104, 636);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(90, 25);
			this.btnDown.TabIndex = 3;
			this.btnDown.Text = "Down";
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// lblNote
			// 
			this.lblNote.Location = new System.Drawing.Point(8, 668);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(530, 17);
			this.lblNote.TabIndex = 4;
			this.lblNote.Text = "Program Reports can be edited but not renamed or deleted.";
			// 
			// lblReport2
			// 
			this.lblReport2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.lblReport2.Location = new System.Drawing.Point(8, 6);
			this.lblReport2.Name = "lblReport2";
			this.lblReport2.Size = new System.Drawing.Size(530, 18);
			this.lblReport2.TabIndex = 0;
			this.lblReport2.Text = "";
			// 
			// groupReportOptions
			// 
			this.groupReportOptions.Controls.Add(this.gBoxReportFooter);
			this.groupReportOptions.Controls.Add(this.gBoxHeader);
			this.groupReportOptions.Location = new System.Drawing.Point(8, 28);
			this.groupReportOptions.Name = "groupReportOptions";
			this.groupReportOptions.Size = new System.Drawing.Size(530, 330);
			this.groupReportOptions.TabIndex = 1;
			this.groupReportOptions.TabStop = false;
			this.groupReportOptions.Text = "Report Sections";
			// 
			// gBoxHeader
			// 
			this.gBoxHeader.Controls.Add(this.checkAddComments);
			this.gBoxHeader.Controls.Add(this.checkIncludeVDate);
			this.gBoxHeader.Controls.Add(this.checkIncludeNotes);
			this.gBoxHeader.Controls.Add(this.checkIncludeDToolImages);
			this.gBoxHeader.Controls.Add(this.checkIncludeDToolsSummary);
			this.gBoxHeader.Controls.Add(this.checkIncludeLPak);
			this.gBoxHeader.Controls.Add(this.checkIncludeEstimateDetails);
			this.gBoxHeader.Controls.Add(this.checkIncludeCustomerShipTo);
			this.gBoxHeader.Controls.Add(this.checkIncludeCustomerInfo);
			this.gBoxHeader.Controls.Add(this.checkIncludeCompanyHeader);
			this.gBoxHeader.Location = new System.Drawing.Point(8, 18);
			this.gBoxHeader.Name = "gBoxHeader";
			this.gBoxHeader.Size = new System.Drawing.Size(255, 305);
			this.gBoxHeader.TabIndex = 0;
			this.gBoxHeader.TabStop = false;
			this.gBoxHeader.Text = "Header";
			// 
			// checkIncludeCompanyHeader
			// 
			this.checkIncludeCompanyHeader.Location = new System.Drawing.Point(10, 20);
			this.checkIncludeCompanyHeader.Name = "checkIncludeCompanyHeader";
			this.checkIncludeCompanyHeader.AutoSize = true;
			this.checkIncludeCompanyHeader.Size = new System.Drawing.Size(165, 20);
			this.checkIncludeCompanyHeader.TabIndex = 0;
			this.checkIncludeCompanyHeader.Text = "include Company Header";
			this.checkIncludeCompanyHeader.CheckedChanged += new System.EventHandler(this.checkIncludeCompanyHeader_CheckedChanged);
			// 
			// checkIncludeCustomerInfo
			// 
			this.checkIncludeCustomerInfo.Location = new System.Drawing.Point(10, 46);
			this.checkIncludeCustomerInfo.Name = "checkIncludeCustomerInfo";
			this.checkIncludeCustomerInfo.AutoSize = true;
			this.checkIncludeCustomerInfo.Size = new System.Drawing.Size(158, 20);
			this.checkIncludeCustomerInfo.TabIndex = 1;
			this.checkIncludeCustomerInfo.Text = "include Customer Info";
			this.checkIncludeCustomerInfo.CheckedChanged += new System.EventHandler(this.checkIncludeCustomerInfo_CheckedChanged);
			// 
			// checkIncludeCustomerShipTo
			// 
			this.checkIncludeCustomerShipTo.Location = new System.Drawing.Point(10, 72);
			this.checkIncludeCustomerShipTo.Name = "checkIncludeCustomerShipTo";
			this.checkIncludeCustomerShipTo.AutoSize = true;
			this.checkIncludeCustomerShipTo.Size = new System.Drawing.Size(178, 20);
			this.checkIncludeCustomerShipTo.TabIndex = 2;
			this.checkIncludeCustomerShipTo.Text = "include Customer Ship To";
			this.checkIncludeCustomerShipTo.CheckedChanged += new System.EventHandler(this.checkIncludeCustomerShipTo_CheckedChanged);
			// 
			// checkIncludeEstimateDetails
			// 
			this.checkIncludeEstimateDetails.Location = new System.Drawing.Point(10, 98);
			this.checkIncludeEstimateDetails.Name = "checkIncludeEstimateDetails";
			this.checkIncludeEstimateDetails.AutoSize = true;
			this.checkIncludeEstimateDetails.Size = new System.Drawing.Size(178, 20);
			this.checkIncludeEstimateDetails.TabIndex = 3;
			this.checkIncludeEstimateDetails.Text = "include Estimate Details";
			this.checkIncludeEstimateDetails.CheckedChanged += new System.EventHandler(this.checkIncludeEstimateDetails_CheckedChanged);
			// 
			// checkIncludeLPak
			// 
			this.checkIncludeLPak.Location = new System.Drawing.Point(10, 124);
			this.checkIncludeLPak.Name = "checkIncludeLPak";
			this.checkIncludeLPak.AutoSize = true;
			this.checkIncludeLPak.Size = new System.Drawing.Size(165, 20);
			this.checkIncludeLPak.TabIndex = 4;
			this.checkIncludeLPak.Text = "include DTools Project";
			this.checkIncludeLPak.CheckedChanged += new System.EventHandler(this.checkIncludeLPak_CheckedChanged);
			// 
			// checkIncludeDToolsSummary
			// 
			this.checkIncludeDToolsSummary.Location = new System.Drawing.Point(10, 150);
			this.checkIncludeDToolsSummary.Name = "checkIncludeDToolsSummary";
			this.checkIncludeDToolsSummary.AutoSize = true;
			this.checkIncludeDToolsSummary.Size = new System.Drawing.Size(165, 20);
			this.checkIncludeDToolsSummary.TabIndex = 5;
			this.checkIncludeDToolsSummary.Text = "include DTools Summary";
			this.checkIncludeDToolsSummary.CheckedChanged += new System.EventHandler(this.checkIncludeDToolsSummary_CheckedChanged);
			// 
			// checkIncludeDToolImages
			// 
			this.checkIncludeDToolImages.Location = new System.Drawing.Point(10, 176);
			this.checkIncludeDToolImages.Name = "checkIncludeDToolImages";
			this.checkIncludeDToolImages.AutoSize = true;
			this.checkIncludeDToolImages.Size = new System.Drawing.Size(158, 20);
			this.checkIncludeDToolImages.TabIndex = 6;
			this.checkIncludeDToolImages.Text = "include DTools Images";
			this.checkIncludeDToolImages.CheckedChanged += new System.EventHandler(this.checkIncludeDToolImages_CheckedChanged);
			// 
			// checkIncludeNotes
			// 
			this.checkIncludeNotes.Location = new System.Drawing.Point(10, 202);
			this.checkIncludeNotes.Name = "checkIncludeNotes";
			this.checkIncludeNotes.AutoSize = true;
			this.checkIncludeNotes.Size = new System.Drawing.Size(106, 20);
			this.checkIncludeNotes.TabIndex = 7;
			this.checkIncludeNotes.Text = "include Notes";
			this.checkIncludeNotes.CheckedChanged += new System.EventHandler(this.checkIncludeNotes_CheckedChanged);
			// 
			// checkIncludeVDate
			// 
			this.checkIncludeVDate.Location = new System.Drawing.Point(10, 228);
			this.checkIncludeVDate.Name = "checkIncludeVDate";
			this.checkIncludeVDate.AutoSize = true;
			this.checkIncludeVDate.Size = new System.Drawing.Size(139, 20);
			this.checkIncludeVDate.TabIndex = 8;
			this.checkIncludeVDate.Text = "include Valid Date";
			this.checkIncludeVDate.CheckedChanged += new System.EventHandler(this.checkIncludeVDate_CheckedChanged);
			// 
			// checkAddComments
			// 
			this.checkAddComments.Location = new System.Drawing.Point(10, 254);
			this.checkAddComments.Name = "checkAddComments";
			this.checkAddComments.AutoSize = true;
			this.checkAddComments.Size = new System.Drawing.Size(171, 20);
			this.checkAddComments.TabIndex = 9;
			this.checkAddComments.Text = "include Comment records";
			this.checkAddComments.CheckedChanged += new System.EventHandler(this.checkAddComments_CheckedChanged);
			// 
			// gBoxReportFooter
			// 
			this.gBoxReportFooter.Controls.Add(this.btnBrowseExtFile);
			this.gBoxReportFooter.Controls.Add(this.txtExtFile);
			this.gBoxReportFooter.Controls.Add(this.checkUseDefaultExtFile);
			this.gBoxReportFooter.Controls.Add(this.checkIncludeDisclaimer);
			this.gBoxReportFooter.Controls.Add(this.checkIncludeEstimatorSignature);
			this.gBoxReportFooter.Controls.Add(this.checkIncludeCustomerSignature);
			this.gBoxReportFooter.Controls.Add(this.checkIncludeGrandTotal);
			this.gBoxReportFooter.Controls.Add(this.checkIncludeTotalWeight);
			this.gBoxReportFooter.Controls.Add(this.checkIncludeTotalCost);
			this.gBoxReportFooter.Controls.Add(this.checkIncludeTaxs);
			this.gBoxReportFooter.Controls.Add(this.checkIncludeQuoteTotals);
			this.gBoxReportFooter.Location = new System.Drawing.Point(268, 18);
			this.gBoxReportFooter.Name = "gBoxReportFooter";
			this.gBoxReportFooter.Size = new System.Drawing.Size(255, 305);
			this.gBoxReportFooter.TabIndex = 1;
			this.gBoxReportFooter.TabStop = false;
			this.gBoxReportFooter.Text = "Footer";
			// 
			// checkIncludeQuoteTotals
			// 
			this.checkIncludeQuoteTotals.Location = new System.Drawing.Point(10, 20);
			this.checkIncludeQuoteTotals.Name = "checkIncludeQuoteTotals";
			this.checkIncludeQuoteTotals.AutoSize = true;
			this.checkIncludeQuoteTotals.Size = new System.Drawing.Size(152, 20);
			this.checkIncludeQuoteTotals.TabIndex = 0;
			this.checkIncludeQuoteTotals.Text = "include Quote Totals";
			this.checkIncludeQuoteTotals.CheckedChanged += new System.EventHandler(this.checkIncludeQuoteTotals_CheckedChanged);
			// 
			// checkIncludeTaxs
			// 
			this.checkIncludeTaxs.Location = new System.Drawing.Point(10, 46);
			this.checkIncludeTaxs.Name = "checkIncludeTaxs";
			this.checkIncludeTaxs.AutoSize = true;
			this.checkIncludeTaxs.Size = new System.Drawing.Size(106, 20);
			this.checkIncludeTaxs.TabIndex = 1;
			this.checkIncludeTaxs.Text = "include Taxes";
			this.checkIncludeTaxs.CheckedChanged += new System.EventHandler(this.checkIncludeTaxs_CheckedChanged);
			// 
			// checkIncludeTotalCost
			// 
			this.checkIncludeTotalCost.Location = new System.Drawing.Point(10, 72);
			this.checkIncludeTotalCost.Name = "checkIncludeTotalCost";
			this.checkIncludeTotalCost.AutoSize = true;
			this.checkIncludeTotalCost.Size = new System.Drawing.Size(139, 20);
			this.checkIncludeTotalCost.TabIndex = 2;
			this.checkIncludeTotalCost.Text = "include Total Cost";
			this.checkIncludeTotalCost.CheckedChanged += new System.EventHandler(this.checkIncludeTotalCost_CheckedChanged);
			// 
			// checkIncludeTotalWeight
			// 
			this.checkIncludeTotalWeight.Location = new System.Drawing.Point(10, 98);
			this.checkIncludeTotalWeight.Name = "checkIncludeTotalWeight";
			this.checkIncludeTotalWeight.AutoSize = true;
			this.checkIncludeTotalWeight.Size = new System.Drawing.Size(152, 20);
			this.checkIncludeTotalWeight.TabIndex = 3;
			this.checkIncludeTotalWeight.Text = "include Total Weight";
			this.checkIncludeTotalWeight.CheckedChanged += new System.EventHandler(this.checkIncludeTotalWeight_CheckedChanged);
			// 
			// checkIncludeGrandTotal
			// 
			this.checkIncludeGrandTotal.Location = new System.Drawing.Point(10, 124);
			this.checkIncludeGrandTotal.Name = "checkIncludeGrandTotal";
			this.checkIncludeGrandTotal.AutoSize = true;
			this.checkIncludeGrandTotal.Size = new System.Drawing.Size(145, 20);
			this.checkIncludeGrandTotal.TabIndex = 4;
			this.checkIncludeGrandTotal.Text = "include Grand Total";
			this.checkIncludeGrandTotal.CheckedChanged += new System.EventHandler(this.checkIncludeGrandTotal_CheckedChanged);
			// 
			// checkIncludeCustomerSignature
			// 
			this.checkIncludeCustomerSignature.Location = new System.Drawing.Point(10, 150);
			this.checkIncludeCustomerSignature.Name = "checkIncludeCustomerSignature";
			this.checkIncludeCustomerSignature.AutoSize = true;
			this.checkIncludeCustomerSignature.Size = new System.Drawing.Size(191, 20);
			this.checkIncludeCustomerSignature.TabIndex = 5;
			this.checkIncludeCustomerSignature.Text = "include Customer Signature";
			this.checkIncludeCustomerSignature.CheckedChanged += new System.EventHandler(this.checkIncludeCustomerSignature_CheckedChanged);
			// 
			// checkIncludeEstimatorSignature
			// 
			this.checkIncludeEstimatorSignature.Location = new System.Drawing.Point(10, 176);
			this.checkIncludeEstimatorSignature.Name = "checkIncludeEstimatorSignature";
			this.checkIncludeEstimatorSignature.AutoSize = true;
			this.checkIncludeEstimatorSignature.Size = new System.Drawing.Size(197, 20);
			this.checkIncludeEstimatorSignature.TabIndex = 6;
			this.checkIncludeEstimatorSignature.Text = "include Estimator Signature";
			this.checkIncludeEstimatorSignature.CheckedChanged += new System.EventHandler(this.checkIncludeEstimatorSignature_CheckedChanged);
			// 
			// checkIncludeDisclaimer
			// 
			this.checkIncludeDisclaimer.Location = new System.Drawing.Point(10, 202);
			this.checkIncludeDisclaimer.Name = "checkIncludeDisclaimer";
			this.checkIncludeDisclaimer.AutoSize = true;
			this.checkIncludeDisclaimer.Size = new System.Drawing.Size(139, 20);
			this.checkIncludeDisclaimer.TabIndex = 7;
			this.checkIncludeDisclaimer.Text = "include Disclaimer";
			this.checkIncludeDisclaimer.CheckedChanged += new System.EventHandler(this.checkIncludeDisclaimer_CheckedChanged);
			// 
			// checkUseDefaultExtFile
			// 
			this.checkUseDefaultExtFile.Location = new System.Drawing.Point(10, 228);
			this.checkUseDefaultExtFile.Name = "checkUseDefaultExtFile";
			this.checkUseDefaultExtFile.AutoSize = true;
			this.checkUseDefaultExtFile.Size = new System.Drawing.Size(197, 20);
			this.checkUseDefaultExtFile.TabIndex = 8;
			this.checkUseDefaultExtFile.Text = "use default Disclaimer file";
			this.checkUseDefaultExtFile.CheckedChanged += new System.EventHandler(this.checkUseDefaultExtFile_CheckedChanged);
			// 
			// txtExtFile
			// 
			this.txtExtFile.ReadOnly = true;
			this.txtExtFile.Location = new System.Drawing.Point(8, 252);
			this.txtExtFile.Name = "txtExtFile";
			this.txtExtFile.Size = new System.Drawing.Size(240, 20);
			this.txtExtFile.TabIndex = 9;
			// 
			// btnBrowseExtFile
			// 
			this.btnBrowseExtFile.Location = new System.Drawing.Point(8, 276);
			this.btnBrowseExtFile.Name = "btnBrowseExtFile";
			this.btnBrowseExtFile.Size = new System.Drawing.Size(90, 24);
			this.btnBrowseExtFile.TabIndex = 10;
			this.btnBrowseExtFile.Text = "Browse";
			this.btnBrowseExtFile.Click += new System.EventHandler(this.btnBrowseExtFile_Click);
			// 
			// gBoxCompanyHeader
			// 
			this.gBoxCompanyHeader.Controls.Add(this.numericCompanyHeaderSectionHeight);
			this.gBoxCompanyHeader.Controls.Add(this.lblCoHeaderHeight);
			this.gBoxCompanyHeader.Controls.Add(this.radioBtnBanner);
			this.gBoxCompanyHeader.Controls.Add(this.radioBtnTextLogo);
			this.gBoxCompanyHeader.Controls.Add(this.radioBtnText);
			this.gBoxCompanyHeader.Location = new System.Drawing.Point(8, 362);
			this.gBoxCompanyHeader.Name = "gBoxCompanyHeader";
			this.gBoxCompanyHeader.Size = new System.Drawing.Size(260, 125);
			this.gBoxCompanyHeader.TabIndex = 2;
			this.gBoxCompanyHeader.TabStop = false;
			this.gBoxCompanyHeader.Text = "Company Header";
			// 
			// radioBtnText
			// 
			this.radioBtnText.Location = new System.Drawing.Point(10, 20);
			this.radioBtnText.Name = "radioBtnText";
			this.radioBtnText.AutoSize = true;
			this.radioBtnText.Size = new System.Drawing.Size(48, 20);
			this.radioBtnText.TabIndex = 0;
			this.radioBtnText.Text = "Text";
			this.radioBtnText.CheckedChanged += new System.EventHandler(this.radioBtnText_CheckedChanged);
			// 
			// radioBtnTextLogo
			// 
			this.radioBtnTextLogo.Location = new System.Drawing.Point(10, 46);
			this.radioBtnTextLogo.Name = "radioBtnTextLogo";
			this.radioBtnTextLogo.AutoSize = true;
			this.radioBtnTextLogo.Size = new System.Drawing.Size(106, 20);
			this.radioBtnTextLogo.TabIndex = 1;
			this.radioBtnTextLogo.Text = "Text and Logo";
			this.radioBtnTextLogo.CheckedChanged += new System.EventHandler(this.radioBtnTextLogo_CheckedChanged);
			// 
			// radioBtnBanner
			// 
			this.radioBtnBanner.Location = new System.Drawing.Point(10, 72);
			this.radioBtnBanner.Name = "radioBtnBanner";
			this.radioBtnBanner.AutoSize = true;
			this.radioBtnBanner.Size = new System.Drawing.Size(61, 20);
			this.radioBtnBanner.TabIndex = 2;
			this.radioBtnBanner.Text = "Banner";
			this.radioBtnBanner.CheckedChanged += new System.EventHandler(this.radioBtnBanner_CheckedChanged);
			// 
			// lblCoHeaderHeight
			// 
			this.lblCoHeaderHeight.Location = new System.Drawing.Point(8, 96);
			this.lblCoHeaderHeight.Name = "lblCoHeaderHeight";
			this.lblCoHeaderHeight.Size = new System.Drawing.Size(140, 17);
			this.lblCoHeaderHeight.TabIndex = 3;
			this.lblCoHeaderHeight.Text = "Section Height (inches)";
			// 
			// numericCompanyHeaderSectionHeight
			// 
			this.numericCompanyHeaderSectionHeight.DecimalPlaces = 2;
			this.numericCompanyHeaderSectionHeight.Increment = new decimal(new int[] {5, 0, 0, 131072});
			this.numericCompanyHeaderSectionHeight.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numericCompanyHeaderSectionHeight.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numericCompanyHeaderSectionHeight.Location = new System.Drawing.Point(150, 94);
			this.numericCompanyHeaderSectionHeight.Name = "numericCompanyHeaderSectionHeight";
			this.numericCompanyHeaderSectionHeight.Size = new System.Drawing.Size(70, 20);
			this.numericCompanyHeaderSectionHeight.TabIndex = 4;
			this.numericCompanyHeaderSectionHeight.Enter += new System.EventHandler(this.numericCompanyHeaderSectionHeight_Enter);
			this.numericCompanyHeaderSectionHeight.Leave += new System.EventHandler(this.numericCompanyHeaderSectionHeight_Leave);
			this.numericCompanyHeaderSectionHeight.ValueChanged += new System.EventHandler(this.numericCompanyHeaderSectionHeight_ValueChanged);
			// 
			// gBoxOrientation
			// 
			this.gBoxOrientation.Controls.Add(this.radioBtnLandscape);
			this.gBoxOrientation.Controls.Add(this.radioBtnPortrait);
			this.gBoxOrientation.Location = new System.Drawing.Point(278, 362);
			this.gBoxOrientation.Name = "gBoxOrientation";
			this.gBoxOrientation.Size = new System.Drawing.Size(260, 50);
			this.gBoxOrientation.TabIndex = 3;
			this.gBoxOrientation.TabStop = false;
			this.gBoxOrientation.Text = "Orientation";
			// 
			// radioBtnPortrait
			// 
			this.radioBtnPortrait.Location = new System.Drawing.Point(8, 20);
			this.radioBtnPortrait.Name = "radioBtnPortrait";
			this.radioBtnPortrait.Size = new System.Drawing.Size(100, 20);
			this.radioBtnPortrait.TabIndex = 0;
			this.radioBtnPortrait.Text = "Portrait";
			this.radioBtnPortrait.CheckedChanged += new System.EventHandler(this.radioBtnPortrait_CheckedChanged);
			// 
			// radioBtnLandscape
			// 
			this.radioBtnLandscape.Location = new System.Drawing.Point(120, 20);
			this.radioBtnLandscape.Name = "radioBtnLandscape";
			this.radioBtnLandscape.Size = new System.Drawing.Size(100, 20);
			this.radioBtnLandscape.TabIndex = 1;
			this.radioBtnLandscape.Text = "Landscape";
			this.radioBtnLandscape.CheckedChanged += new System.EventHandler(this.radioBtnLandscape_CheckedChanged);
			// 
			// gBoxMargins
			// 
			this.gBoxMargins.Controls.Add(this.numericMarginRight);
			this.gBoxMargins.Controls.Add(this.lblMarginRight);
			this.gBoxMargins.Controls.Add(this.numericMarginLeft);
			this.gBoxMargins.Controls.Add(this.lblMarginLeft);
			this.gBoxMargins.Controls.Add(this.numericMarginBtm);
			this.gBoxMargins.Controls.Add(this.lblMarginBtm);
			this.gBoxMargins.Controls.Add(this.numericMarginTop);
			this.gBoxMargins.Controls.Add(this.lblMarginTop);
			this.gBoxMargins.Location = new System.Drawing.Point(278, 416);
			this.gBoxMargins.Name = "gBoxMargins";
			this.gBoxMargins.Size = new System.Drawing.Size(260, 71);
			this.gBoxMargins.TabIndex = 4;
			this.gBoxMargins.TabStop = false;
			this.gBoxMargins.Text = "Margins (inches)";
			// 
			// lblMarginTop
			// 
			this.lblMarginTop.Location = new System.Drawing.Point(8, 20);
			this.lblMarginTop.Name = "lblMarginTop";
			this.lblMarginTop.Size = new System.Drawing.Size(45, 17);
			this.lblMarginTop.TabIndex = 0;
			this.lblMarginTop.Text = "Top";
			// 
			// numericMarginTop
			// 
			this.numericMarginTop.DecimalPlaces = 2;
			this.numericMarginTop.Increment = new decimal(new int[] {5, 0, 0, 131072});
			this.numericMarginTop.Maximum = new decimal(new int[] {5, 0, 0, 0});
			this.numericMarginTop.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numericMarginTop.Location = new System.Drawing.Point(55, 18);
			this.numericMarginTop.Name = "numericMarginTop";
			this.numericMarginTop.Size = new System.Drawing.Size(60, 20);
			this.numericMarginTop.TabIndex = 1;
			this.numericMarginTop.ValueChanged += new System.EventHandler(this.numericMarginTop_ValueChanged);
			// 
			// lblMarginBtm
			// 
			this.lblMarginBtm.Location = new System.Drawing.Point(130, 20);
			this.lblMarginBtm.Name = "lblMarginBtm";
			this.lblMarginBtm.Size = new System.Drawing.Size(50, 17);
			this.lblMarginBtm.TabIndex = 2;
			this.lblMarginBtm.Text = "Bottom";
			// 
			// numericMarginBtm
			// 
			this.numericMarginBtm.DecimalPlaces = 2;
			this.numericMarginBtm.Increment = new decimal(new int[] {5, 0, 0, 131072});
			this.numericMarginBtm.Maximum = new decimal(new int[] {5, 0, 0, 0});
			this.numericMarginBtm.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numericMarginBtm.Location = new System.Drawing.Point(185, 18);
			this.numericMarginBtm.Name = "numericMarginBtm";
			this.numericMarginBtm.Size = new System.Drawing.Size(60, 20);
			this.numericMarginBtm.TabIndex = 3;
			this.numericMarginBtm.ValueChanged += new System.EventHandler(this.numericMarginBtm_ValueChanged);
			// 
			// lblMarginLeft
			// 
			this.lblMarginLeft.Location = new System.Drawing.Point(8, 45);
			this.lblMarginLeft.Name = "lblMarginLeft";
			this.lblMarginLeft.Size = new System.Drawing.Size(45, 17);
			this.lblMarginLeft.TabIndex = 4;
			this.lblMarginLeft.Text = "Left";
			// 
			// numericMarginLeft
			// 
			this.numericMarginLeft.DecimalPlaces = 2;
			this.numericMarginLeft.Increment = new decimal(new int[] {5, 0, 0, 131072});
			this.numericMarginLeft.Maximum = new decimal(new int[] {5, 0, 0, 0});
			this.numericMarginLeft.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numericMarginLeft.Location = new System.Drawing.Point(55, 43);
			this.numericMarginLeft.Name = "numericMarginLeft";
			this.numericMarginLeft.Size = new System.Drawing.Size(60, 20);
			this.numericMarginLeft.TabIndex = 5;
			this.numericMarginLeft.ValueChanged += new System.EventHandler(this.numericMarginLeft_ValueChanged);
			// 
			// lblMarginRight
			// 
			this.lblMarginRight.Location = new System.Drawing.Point(130, 45);
			this.lblMarginRight.Name = "lblMarginRight";
			this.lblMarginRight.Size = new System.Drawing.Size(50, 17);
			this.lblMarginRight.TabIndex = 6;
			this.lblMarginRight.Text = "Right";
			// 
			// numericMarginRight
			// 
			this.numericMarginRight.DecimalPlaces = 2;
			this.numericMarginRight.Increment = new decimal(new int[] {5, 0, 0, 131072});
			this.numericMarginRight.Maximum = new decimal(new int[] {5, 0, 0, 0});
			this.numericMarginRight.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numericMarginRight.Location = new System.Drawing.Point(185, 43);
			this.numericMarginRight.Name = "numericMarginRight";
			this.numericMarginRight.Size = new System.Drawing.Size(60, 20);
			this.numericMarginRight.TabIndex = 7;
			this.numericMarginRight.ValueChanged += new System.EventHandler(this.numericMarginRight_ValueChanged);
			// 
			// gBoxHeaderFont
			// 
			this.gBoxHeaderFont.Controls.Add(this.numericUpDownHeaderFontSize);
			this.gBoxHeaderFont.Controls.Add(this.lblHeaderFontSize);
			this.gBoxHeaderFont.Controls.Add(this.lstBoxHeaderFontStyle);
			this.gBoxHeaderFont.Controls.Add(this.lblHeaderFontStyle);
			this.gBoxHeaderFont.Controls.Add(this.lstBoxHeaderFont);
			this.gBoxHeaderFont.Controls.Add(this.lblHeaderFont);
			this.gBoxHeaderFont.Location = new System.Drawing.Point(8, 491);
			this.gBoxHeaderFont.Name = "gBoxHeaderFont";
			this.gBoxHeaderFont.Size = new System.Drawing.Size(260, 150);
			this.gBoxHeaderFont.TabIndex = 5;
			this.gBoxHeaderFont.TabStop = false;
			this.gBoxHeaderFont.Text = "Header Font";
			// 
			// lblHeaderFont
			// 
			this.lblHeaderFont.Location = new System.Drawing.Point(8, 18);
			this.lblHeaderFont.Name = "lblHeaderFont";
			this.lblHeaderFont.Size = new System.Drawing.Size(120, 17);
			this.lblHeaderFont.TabIndex = 0;
			this.lblHeaderFont.Text = "Font";
			// 
			// lstBoxHeaderFont
			// 
			this.lstBoxHeaderFont.Items.AddRange(new object[] {
			"Arial",
			"Courier New",
			"Microsoft Sans Serif",
			"Tahoma",
			"Times New Roman",
			"Verdana"});
			this.lstBoxHeaderFont.Location = new System.Drawing.Point(8, 36);
			this.lstBoxHeaderFont.Name = "lstBoxHeaderFont";
			this.lstBoxHeaderFont.Size = new System.Drawing.Size(130, 82);
			this.lstBoxHeaderFont.TabIndex = 1;
			this.lstBoxHeaderFont.SelectedIndexChanged += new System.EventHandler(this.lstBoxHeaderFont_SelectedIndexChanged);
			// 
			// lblHeaderFontStyle
			// 
			this.lblHeaderFontStyle.Location = new System.Drawing.Point(145, 18);
			this.lblHeaderFontStyle.Name = "lblHeaderFontStyle";
			this.lblHeaderFontStyle.Size = new System.Drawing.Size(100, 17);
			this.lblHeaderFontStyle.TabIndex = 2;
			this.lblHeaderFontStyle.Text = "Style";
			// 
			// lstBoxHeaderFontStyle
			// 
			this.lstBoxHeaderFontStyle.Items.AddRange(new object[] {
			"Regular",
			"Bold",
			"Italic"});
			this.lstBoxHeaderFontStyle.Location = new System.Drawing.Point(145, 36);
			this.lstBoxHeaderFontStyle.Name = "lstBoxHeaderFontStyle";
			this.lstBoxHeaderFontStyle.Size = new System.Drawing.Size(100, 56);
			this.lstBoxHeaderFontStyle.TabIndex = 3;
			this.lstBoxHeaderFontStyle.SelectedIndexChanged += new System.EventHandler(this.lstBoxHeaderFontStyle_SelectedIndexChanged);
			// 
			// lblHeaderFontSize
			// 
			this.lblHeaderFontSize.Location = new System.Drawing.Point(145, 100);
			this.lblHeaderFontSize.Name = "lblHeaderFontSize";
			this.lblHeaderFontSize.Size = new System.Drawing.Size(40, 17);
			this.lblHeaderFontSize.TabIndex = 4;
			this.lblHeaderFontSize.Text = "Size";
			// 
			// numericUpDownHeaderFontSize
			// 
			this.numericUpDownHeaderFontSize.DecimalPlaces = 0;
			this.numericUpDownHeaderFontSize.Increment = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownHeaderFontSize.Maximum = new decimal(new int[] {36, 0, 0, 0});
			this.numericUpDownHeaderFontSize.Minimum = new decimal(new int[] {6, 0, 0, 0});
			this.numericUpDownHeaderFontSize.Location = new System.Drawing.Point(188, 98);
			this.numericUpDownHeaderFontSize.Name = "numericUpDownHeaderFontSize";
			this.numericUpDownHeaderFontSize.Size = new System.Drawing.Size(55, 20);
			this.numericUpDownHeaderFontSize.TabIndex = 5;
			this.numericUpDownHeaderFontSize.ValueChanged += new System.EventHandler(this.numericUpDownHeaderFontSize_ValueChanged);
			// 
			// gBoxBodyFont
			// 
			this.gBoxBodyFont.Controls.Add(this.numericUpDownBodyFontSize);
			this.gBoxBodyFont.Controls.Add(this.lblBodyFontSize);
			this.gBoxBodyFont.Controls.Add(this.lstBoxBodyFontStyle);
			this.gBoxBodyFont.Controls.Add(this.lblBodyFontStyle);
			this.gBoxBodyFont.Controls.Add(this.lstBoxBodyFont);
			this.gBoxBodyFont.Controls.Add(this.lblBodyFont);
			this.gBoxBodyFont.Location = new System.Drawing.Point(278, 491);
			this.gBoxBodyFont.Name = "gBoxBodyFont";
			this.gBoxBodyFont.Size = new System.Drawing.Size(260, 150);
			this.gBoxBodyFont.TabIndex = 6;
			this.gBoxBodyFont.TabStop = false;
			this.gBoxBodyFont.Text = "Body Font";
			// 
			// lblBodyFont
			// 
			this.lblBodyFont.Location = new System.Drawing.Point(8, 18);
			this.lblBodyFont.Name = "lblBodyFont";
			this.lblBodyFont.Size = new System.Drawing.Size(120, 17);
			this.lblBodyFont.TabIndex = 0;
			this.lblBodyFont.Text = "Font";
			// 
			// lstBoxBodyFont
			// 
			this.lstBoxBodyFont.Items.AddRange(new object[] {
			"Arial",
			"Courier New",
			"Microsoft Sans Serif",
			"Tahoma",
			"Times New Roman",
			"Verdana"});
			this.lstBoxBodyFont.Location = new System.Drawing.Point(8, 36);
			this.lstBoxBodyFont.Name = "lstBoxBodyFont";
			this.lstBoxBodyFont.Size = new System.Drawing.Size(130, 82);
			this.lstBoxBodyFont.TabIndex = 1;
			this.lstBoxBodyFont.SelectedIndexChanged += new System.EventHandler(this.lstBoxBodyFont_SelectedIndexChanged);
			// 
			// lblBodyFontStyle
			// 
			this.lblBodyFontStyle.Location = new System.Drawing.Point(145, 18);
			this.lblBodyFontStyle.Name = "lblBodyFontStyle";
			this.lblBodyFontStyle.Size = new System.Drawing.Size(100, 17);
			this.lblBodyFontStyle.TabIndex = 2;
			this.lblBodyFontStyle.Text = "Style";
			// 
			// lstBoxBodyFontStyle
			// 
			this.lstBoxBodyFontStyle.Items.AddRange(new object[] {
			"Regular",
			"Bold",
			"Italic"});
			this.lstBoxBodyFontStyle.Location = new System.Drawing.Point(145, 36);
			this.lstBoxBodyFontStyle.Name = "lstBoxBodyFontStyle";
			this.lstBoxBodyFontStyle.Size = new System.Drawing.Size(100, 56);
			this.lstBoxBodyFontStyle.TabIndex = 3;
			this.lstBoxBodyFontStyle.SelectedIndexChanged += new System.EventHandler(this.lstBoxBodyFontStyle_SelectedIndexChanged);
			// 
			// lblBodyFontSize
			// 
			this.lblBodyFontSize.Location = new System.Drawing.Point(145, 100);
			this.lblBodyFontSize.Name = "lblBodyFontSize";
			this.lblBodyFontSize.Size = new System.Drawing.Size(40, 17);
			this.lblBodyFontSize.TabIndex = 4;
			this.lblBodyFontSize.Text = "Size";
			// 
			// numericUpDownBodyFontSize
			// 
			this.numericUpDownBodyFontSize.DecimalPlaces = 0;
			this.numericUpDownBodyFontSize.Increment = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownBodyFontSize.Maximum = new decimal(new int[] {36, 0, 0, 0});
			this.numericUpDownBodyFontSize.Minimum = new decimal(new int[] {6, 0, 0, 0});
			this.numericUpDownBodyFontSize.Location = new System.Drawing.Point(188, 98);
			this.numericUpDownBodyFontSize.Name = "numericUpDownBodyFontSize";
			this.numericUpDownBodyFontSize.Size = new System.Drawing.Size(55, 20);
			this.numericUpDownBodyFontSize.TabIndex = 5;
			this.numericUpDownBodyFontSize.ValueChanged += new System.EventHandler(this.numericUpDownBodyFontSize_ValueChanged);
			// 
			// grpMisc
			// 
			this.grpMisc.Controls.Add(this.checkDisplayProductRecords);
			this.grpMisc.Location = new System.Drawing.Point(8, 645);
			this.grpMisc.Name = "grpMisc";
			this.grpMisc.Size = new System.Drawing.Size(260, 50);
			this.grpMisc.TabIndex = 7;
			this.grpMisc.TabStop = false;
			this.grpMisc.Text = "Products";
			// 
			// checkDisplayProductRecords
			// 
			this.checkDisplayProductRecords.Location = new System.Drawing.Point(8, 20);
			this.checkDisplayProductRecords.Name = "checkDisplayProductRecords";
			this.checkDisplayProductRecords.Size = new System.Drawing.Size(240, 20);
			this.checkDisplayProductRecords.TabIndex = 0;
			this.checkDisplayProductRecords.Text = "display Product records";
			this.checkDisplayProductRecords.CheckedChanged += new System.EventHandler(this.checkDisplayProductRecords_CheckedChanged);
			// 
			// grpFilterMisc
			// 
			this.grpFilterMisc.Controls.Add(this.check2020CabinetsOnly);
			this.grpFilterMisc.Location = new System.Drawing.Point(278, 645);
			this.grpFilterMisc.Name = "grpFilterMisc";
			this.grpFilterMisc.Size = new System.Drawing.Size(260, 50);
			this.grpFilterMisc.TabIndex = 8;
			this.grpFilterMisc.TabStop = false;
			this.grpFilterMisc.Text = "2020 Filter";
			// 
			// check2020CabinetsOnly
			// 
			this.check2020CabinetsOnly.Location = new System.Drawing.Point(8, 20);
			this.check2020CabinetsOnly.Name = "check2020CabinetsOnly";
			this.check2020CabinetsOnly.Size = new System.Drawing.Size(240, 20);
			this.check2020CabinetsOnly.TabIndex = 0;
			this.check2020CabinetsOnly.Text = "2020 Cabinets only";
			this.check2020CabinetsOnly.CheckedChanged += new System.EventHandler(this.check2020CabinetsOnly_CheckedChanged);
			// 
			// grpFilterProucts
			// 
			this.grpFilterProucts.Controls.Add(this.txt2020Filter);
			this.grpFilterProucts.Location = new System.Drawing.Point(8, 699);
			this.grpFilterProucts.Name = "grpFilterProucts";
			this.grpFilterProucts.Size = new System.Drawing.Size(530, 50);
			this.grpFilterProucts.TabIndex = 9;
			this.grpFilterProucts.TabStop = false;
			this.grpFilterProucts.Text = "2020 Filter text";
			// 
			// txt2020Filter
			// 
			this.txt2020Filter.Location = new System.Drawing.Point(8, 20);
			this.txt2020Filter.Name = "txt2020Filter";
			this.txt2020Filter.Size = new System.Drawing.Size(510, 20);
			this.txt2020Filter.TabIndex = 0;
			// 
			// lblTwip
			// 
			this.lblTwip.Location = new System.Drawing.Point(8, 755);
			this.lblTwip.Name = "lblTwip";
			this.lblTwip.Size = new System.Drawing.Size(530, 17);
			this.lblTwip.TabIndex = 10;
			this.lblTwip.Text = "Column Layout: Width, Height and Spacing in twips (1440 twips = 1 inch)";
			// 
			// c1GridColumnLayout
			// 
			this.c1GridColumnLayout.AllowAddNew = false;
			this.c1GridColumnLayout.AlternatingRows = true;
			this.c1GridColumnLayout.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
			this.c1GridColumnLayout.Location = new System.Drawing.Point(8, 775);
			this.c1GridColumnLayout.Name = "c1GridColumnLayout";
			this.c1GridColumnLayout.Size = new System.Drawing.Size(530, 260);
			this.c1GridColumnLayout.TabIndex = 11;
			this.c1GridColumnLayout.Text = "c1GridColumnLayout";
			this.c1GridColumnLayout.PropBag = "Column||Text|True|100|True|0;" +
				"Width||Text|True|50|False|5;" +
				"Height||Text|True|50|True|6;" +
				"Wrap||Check|True|40|False|8;" +
				"Alignment||Text|True|60|False|4;" +
				"Spacing||Text|True|50|False|7;" +
				"Column Name||Text|True|110|False|2;" +
				"Include||Check|True|50|False|1;" +
				"Order ID||Text|True|55|False|3;";
			this.c1GridColumnLayout.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridColumnLayout_BeforeColUpdate);
			this.c1GridColumnLayout.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridColumnLayout_UnboundColumnFetch);
			// 
			// gBoxGrouping
			// 
			this.gBoxGrouping.Controls.Add(this.txtGroupByLabel1);
			this.gBoxGrouping.Controls.Add(this.gBoxGrpGroupSort);
			this.gBoxGrouping.Controls.Add(this.checkCombine);
			this.gBoxGrouping.Controls.Add(this.checkIncludeSubtotals);
			this.gBoxGrouping.Controls.Add(this.grpGrouping2ndry);
			this.gBoxGrouping.Controls.Add(this.grpGroupingPrimary);
			this.gBoxGrouping.Location = new System.Drawing.Point(8, 8);
			this.gBoxGrouping.Name = "gBoxGrouping";
			this.gBoxGrouping.Size = new System.Drawing.Size(530, 300);
			this.gBoxGrouping.TabIndex = 0;
			this.gBoxGrouping.TabStop = false;
			this.gBoxGrouping.Text = "Grouping";
			// 
			// grpGroupingPrimary
			// 
			this.grpGroupingPrimary.Controls.Add(this.cboGroupsPrimary);
			this.grpGroupingPrimary.Location = new System.Drawing.Point(8, 18);
			this.grpGroupingPrimary.Name = "grpGroupingPrimary";
			this.grpGroupingPrimary.Size = new System.Drawing.Size(250, 55);
			this.grpGroupingPrimary.TabIndex = 0;
			this.grpGroupingPrimary.TabStop = false;
			this.grpGroupingPrimary.Text = "Primary Grouping";
			// 
			// cboGroupsPrimary
			// 
			this.cboGroupsPrimary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGroupsPrimary.Items.AddRange(new object[] {
			"No Grouping",
			"Category",
			"CPhase",
			"Manufacturer",
			"Project",
			"Usage"});
			this.cboGroupsPrimary.Location = new System.Drawing.Point(8, 22);
			this.cboGroupsPrimary.Name = "cboGroupsPrimary";
			this.cboGroupsPrimary.Size = new System.Drawing.Size(200, 21);
			this.cboGroupsPrimary.TabIndex = 0;
			this.cboGroupsPrimary.SelectedIndexChanged += new System.EventHandler(this.cboGroupsPrimary_SelectedIndexChanged);
			// 
			// grpGrouping2ndry
			// 
			this.grpGrouping2ndry.Controls.Add(this.txtGrouping2ndry);
			this.grpGrouping2ndry.Controls.Add(this.lblGrouping2ndry);
			this.grpGrouping2ndry.Controls.Add(this.cboGroups2ndry);
			this.grpGrouping2ndry.Location = new System.Drawing.Point(268, 18);
			this.grpGrouping2ndry.Name = "grpGrouping2ndry";
			this.grpGrouping2ndry.Size = new System.Drawing.Size(254, 100);
			this.grpGrouping2ndry.TabIndex = 1;
			this.grpGrouping2ndry.TabStop = false;
			this.grpGrouping2ndry.Text = "Secondary Grouping";
			// 
			// cboGroups2ndry
			// 
			this.cboGroups2ndry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGroups2ndry.Location = new System.Drawing.Point(8, 22);
			this.cboGroups2ndry.Name = "cboGroups2ndry";
			this.cboGroups2ndry.Size = new System.Drawing.Size(200, 21);
			this.cboGroups2ndry.TabIndex = 0;
			this.cboGroups2ndry.SelectedIndexChanged += new System.EventHandler(this.cboGroups2ndry_SelectedIndexChanged);
			// 
			// lblGrouping2ndry
			// 
			this.lblGrouping2ndry.Location = new System.Drawing.Point(8, 48);
			this.lblGrouping2ndry.Name = "lblGrouping2ndry";
			this.lblGrouping2ndry.Size = new System.Drawing.Size(240, 17);
			this.lblGrouping2ndry.TabIndex = 1;
			this.lblGrouping2ndry.Text = "Grouped by Names in Ascending order only";
			// 
			// txtGrouping2ndry
			// 
			this.txtGrouping2ndry.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtGrouping2ndry.Multiline = true;
			this.txtGrouping2ndry.ReadOnly = true;
			this.txtGrouping2ndry.TabStop = false;
			this.txtGrouping2ndry.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.txtGrouping2ndry.BackColor = System.Drawing.SystemColors.Window;
			this.txtGrouping2ndry.Location = new System.Drawing.Point(8, 68);
			this.txtGrouping2ndry.Name = "txtGrouping2ndry";
			this.txtGrouping2ndry.Size = new System.Drawing.Size(240, 28);
			this.txtGrouping2ndry.TabIndex = 2;
			this.txtGrouping2ndry.Text = "Secondary Groups are listed inside each Primary Group.";
			// 
			// checkIncludeSubtotals
			// 
			this.checkIncludeSubtotals.Location = new System.Drawing.Point(8, 80);
			this.checkIncludeSubtotals.Name = "checkIncludeSubtotals";
			this.checkIncludeSubtotals.Size = new System.Drawing.Size(250, 20);
			this.checkIncludeSubtotals.TabIndex = 2;
			this.checkIncludeSubtotals.Text = "include Group sub-Totals";
			this.checkIncludeSubtotals.CheckedChanged += new System.EventHandler(this.checkIncludeSubtotals_CheckedChanged);
			// 
			// checkCombine
			// 
			this.checkCombine.Location = new System.Drawing.Point(8, 104);
			this.checkCombine.Name = "checkCombine";
			this.checkCombine.Size = new System.Drawing.Size(250, 20);
			this.checkCombine.TabIndex = 3;
			this.checkCombine.Text = "combine similar Products";
			this.checkCombine.CheckedChanged += new System.EventHandler(this.checkCombine_CheckedChanged);
			// 
			// gBoxGrpGroupSort
			// 
			this.gBoxGrpGroupSort.Controls.Add(this.radioBtnGrpList);
			this.gBoxGrpGroupSort.Controls.Add(this.radioBtnGrpDesc);
			this.gBoxGrpGroupSort.Controls.Add(this.radioBtnGrpAsc);
			this.gBoxGrpGroupSort.Location = new System.Drawing.Point(8, 128);
			this.gBoxGrpGroupSort.Name = "gBoxGrpGroupSort";
			this.gBoxGrpGroupSort.Size = new System.Drawing.Size(250, 95);
			this.gBoxGrpGroupSort.TabIndex = 4;
			this.gBoxGrpGroupSort.TabStop = false;
			this.gBoxGrpGroupSort.Text = "Order";
			// 
			// radioBtnGrpAsc
			// 
			this.radioBtnGrpAsc.Location = new System.Drawing.Point(10, 20);
			this.radioBtnGrpAsc.Name = "radioBtnGrpAsc";
			this.radioBtnGrpAsc.AutoSize = true;
			this.radioBtnGrpAsc.Size = new System.Drawing.Size(80, 20);
			this.radioBtnGrpAsc.TabIndex = 0;
			this.radioBtnGrpAsc.Text = "Ascending";
			this.radioBtnGrpAsc.CheckedChanged += new System.EventHandler(this.radioBtnGrpAsc_CheckedChanged);
			// 
			// radioBtnGrpDesc
			// 
			this.radioBtnGrpDesc.Location = new System.Drawing.Point(10, 46);
			this.radioBtnGrpDesc.Name = "radioBtnGrpDesc";
			this.radioBtnGrpDesc.AutoSize = true;
			this.radioBtnGrpDesc.Size = new System.Drawing.Size(87, 20);
			this.radioBtnGrpDesc.TabIndex = 1;
			this.radioBtnGrpDesc.Text = "Descending";
			this.radioBtnGrpDesc.CheckedChanged += new System.EventHandler(this.radioBtnGrpDesc_CheckedChanged);
			// 
			// radioBtnGrpList
			// 
			this.radioBtnGrpList.Location = new System.Drawing.Point(109, 20);
			this.radioBtnGrpList.Name = "radioBtnGrpList";
			this.radioBtnGrpList.AutoSize = true;
			this.radioBtnGrpList.Size = new System.Drawing.Size(67, 20);
			this.radioBtnGrpList.TabIndex = 2;
			this.radioBtnGrpList.Text = "QG List";
			this.radioBtnGrpList.CheckedChanged += new System.EventHandler(this.radioBtnGrpList_CheckedChanged);
			// 
			// txtGroupByLabel1
			// 
			this.txtGroupByLabel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtGroupByLabel1.Multiline = true;
			this.txtGroupByLabel1.ReadOnly = true;
			this.txtGroupByLabel1.TabStop = false;
			this.txtGroupByLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.txtGroupByLabel1.BackColor = System.Drawing.SystemColors.Window;
			this.txtGroupByLabel1.Location = new System.Drawing.Point(268, 128);
			this.txtGroupByLabel1.Name = "txtGroupByLabel1";
			this.txtGroupByLabel1.Size = new System.Drawing.Size(254, 95);
			this.txtGroupByLabel1.TabIndex = 5;
			this.txtGroupByLabel1.Text = "Note that if option 'QG List' is selected any record with a Group Name which does not exist in the Group List is added to the Report below the Listed Groups.";
			// 
			// gBoxOrder
			// 
			this.gBoxOrder.Controls.Add(this.lblSortByQuote);
			this.gBoxOrder.Controls.Add(this.checkSortGridOrder);
			this.gBoxOrder.Controls.Add(this.radioBtnSortDescription);
			this.gBoxOrder.Controls.Add(this.radioBtnSortSku);
			this.gBoxOrder.Location = new System.Drawing.Point(8, 312);
			this.gBoxOrder.Name = "gBoxOrder";
			this.gBoxOrder.Size = new System.Drawing.Size(530, 100);
			this.gBoxOrder.TabIndex = 1;
			this.gBoxOrder.TabStop = false;
			this.gBoxOrder.Text = "Sorting";
			// 
			// radioBtnSortSku
			// 
			this.radioBtnSortSku.Location = new System.Drawing.Point(8, 20);
			this.radioBtnSortSku.Name = "radioBtnSortSku";
			this.radioBtnSortSku.Size = new System.Drawing.Size(150, 20);
			this.radioBtnSortSku.TabIndex = 0;
			this.radioBtnSortSku.Text = "Product Sku";
			this.radioBtnSortSku.CheckedChanged += new System.EventHandler(this.radioBtnSortSku_CheckedChanged);
			// 
			// radioBtnSortDescription
			// 
			this.radioBtnSortDescription.Location = new System.Drawing.Point(8, 44);
			this.radioBtnSortDescription.Name = "radioBtnSortDescription";
			this.radioBtnSortDescription.Size = new System.Drawing.Size(150, 20);
			this.radioBtnSortDescription.TabIndex = 1;
			this.radioBtnSortDescription.Text = "Description";
			this.radioBtnSortDescription.CheckedChanged += new System.EventHandler(this.radioBtnSortDescription_CheckedChanged);
			// 
			// checkSortGridOrder
			// 
			this.checkSortGridOrder.Location = new System.Drawing.Point(200, 20);
			this.checkSortGridOrder.Name = "checkSortGridOrder";
			this.checkSortGridOrder.Size = new System.Drawing.Size(250, 20);
			this.checkSortGridOrder.TabIndex = 2;
			this.checkSortGridOrder.Text = "same Order as Quote in Grid";
			this.checkSortGridOrder.CheckedChanged += new System.EventHandler(this.checkSortGridOrder_CheckedChanged);
			// 
			// lblSortByQuote
			// 
			this.lblSortByQuote.Location = new System.Drawing.Point(200, 44);
			this.lblSortByQuote.Name = "lblSortByQuote";
			this.lblSortByQuote.Size = new System.Drawing.Size(320, 17);
			this.lblSortByQuote.TabIndex = 3;
			this.lblSortByQuote.Text = "(Disables Filtering, Grouping, Display Controls)";
			// 
			// gBoxGroupByFilter
			// 
			this.gBoxGroupByFilter.Controls.Add(this.txtGroupByFilterLabel2);
			this.gBoxGroupByFilter.Controls.Add(this.c1GridGroupByFilter);
			this.gBoxGroupByFilter.Controls.Add(this.btnGroupByFilterHideAll);
			this.gBoxGroupByFilter.Controls.Add(this.btnGroupByFilterDisplayAll);
			this.gBoxGroupByFilter.Controls.Add(this.checkGroupByFilterIncludeNonGroups);
			this.gBoxGroupByFilter.Controls.Add(this.txtGroupByFilterLabel1);
			this.gBoxGroupByFilter.Location = new System.Drawing.Point(8, 416);
			this.gBoxGroupByFilter.Name = "gBoxGroupByFilter";
			this.gBoxGroupByFilter.Size = new System.Drawing.Size(530, 320);
			this.gBoxGroupByFilter.TabIndex = 2;
			this.gBoxGroupByFilter.TabStop = false;
			this.gBoxGroupByFilter.Text = "Group Filter";
			// 
			// txtGroupByFilterLabel1
			// 
			this.txtGroupByFilterLabel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtGroupByFilterLabel1.Multiline = true;
			this.txtGroupByFilterLabel1.ReadOnly = true;
			this.txtGroupByFilterLabel1.TabStop = false;
			this.txtGroupByFilterLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.txtGroupByFilterLabel1.BackColor = System.Drawing.SystemColors.Window;
			this.txtGroupByFilterLabel1.Location = new System.Drawing.Point(8, 18);
			this.txtGroupByFilterLabel1.Name = "txtGroupByFilterLabel1";
			this.txtGroupByFilterLabel1.Size = new System.Drawing.Size(514, 30);
			this.txtGroupByFilterLabel1.TabIndex = 0;
			this.txtGroupByFilterLabel1.Text = "Only the checked Groups (of the Primary Grouping) are included in the Report.";
			// 
			// checkGroupByFilterIncludeNonGroups
			// 
			this.checkGroupByFilterIncludeNonGroups.Location = new System.Drawing.Point(8, 52);
			this.checkGroupByFilterIncludeNonGroups.Name = "checkGroupByFilterIncludeNonGroups";
			this.checkGroupByFilterIncludeNonGroups.Size = new System.Drawing.Size(300, 20);
			this.checkGroupByFilterIncludeNonGroups.TabIndex = 1;
			this.checkGroupByFilterIncludeNonGroups.Text = "include records without a Group";
			this.checkGroupByFilterIncludeNonGroups.Click += new System.EventHandler(this.checkGroupByFilterIncludeNonGroups_Click);
			// 
			// btnGroupByFilterDisplayAll
			// 
			this.btnGroupByFilterDisplayAll.Location = new System.Drawing.Point(320, 50);
			this.btnGroupByFilterDisplayAll.Name = "btnGroupByFilterDisplayAll";
			this.btnGroupByFilterDisplayAll.Size = new System.Drawing.Size(95, 24);
			this.btnGroupByFilterDisplayAll.TabIndex = 2;
			this.btnGroupByFilterDisplayAll.Text = "Display All";
			this.btnGroupByFilterDisplayAll.Click += new System.EventHandler(this.btnGroupByFilterDisplayAll_Click);
			// 
			// btnGroupByFilterHideAll
			// 
			this.btnGroupByFilterHideAll.Location = new System.Drawing.Point(425, 50);
			this.btnGroupByFilterHideAll.Name = "btnGroupByFilterHideAll";
			this.btnGroupByFilterHideAll.Size = new System.Drawing.Size(95, 24);
			this.btnGroupByFilterHideAll.TabIndex = 3;
			this.btnGroupByFilterHideAll.Text = "Hide All";
			this.btnGroupByFilterHideAll.Click += new System.EventHandler(this.btnGroupByFilterHideAll_Click);
			// 
			// c1GridGroupByFilter
			// 
			this.c1GridGroupByFilter.AllowAddNew = false;
			this.c1GridGroupByFilter.AlternatingRows = true;
			this.c1GridGroupByFilter.Location = new System.Drawing.Point(8, 80);
			this.c1GridGroupByFilter.Name = "c1GridGroupByFilter";
			this.c1GridGroupByFilter.Size = new System.Drawing.Size(514, 200);
			this.c1GridGroupByFilter.TabIndex = 4;
			this.c1GridGroupByFilter.Text = "c1GridGroupByFilter";
			this.c1GridGroupByFilter.PropBag = "Group||Text|True|300|True;" +
				"Include||Check|True|60;";
			this.c1GridGroupByFilter.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridGroupByFilter_BeforeColUpdate);
			this.c1GridGroupByFilter.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridGroupByFilter_UnboundColumnFetch);
			// 
			// txtGroupByFilterLabel2
			// 
			this.txtGroupByFilterLabel2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtGroupByFilterLabel2.Multiline = true;
			this.txtGroupByFilterLabel2.ReadOnly = true;
			this.txtGroupByFilterLabel2.TabStop = false;
			this.txtGroupByFilterLabel2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.txtGroupByFilterLabel2.BackColor = System.Drawing.SystemColors.Window;
			this.txtGroupByFilterLabel2.Location = new System.Drawing.Point(8, 284);
			this.txtGroupByFilterLabel2.Name = "txtGroupByFilterLabel2";
			this.txtGroupByFilterLabel2.Size = new System.Drawing.Size(514, 30);
			this.txtGroupByFilterLabel2.TabIndex = 5;
			this.txtGroupByFilterLabel2.Text = "The Group Filter is available when a Primary Grouping is selected.";
			// 
			// txtDisplay1
			// 
			this.txtDisplay1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDisplay1.Multiline = true;
			this.txtDisplay1.ReadOnly = true;
			this.txtDisplay1.TabStop = false;
			this.txtDisplay1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.txtDisplay1.BackColor = System.Drawing.SystemColors.Window;
			this.txtDisplay1.Location = new System.Drawing.Point(8, 8);
			this.txtDisplay1.Name = "txtDisplay1";
			this.txtDisplay1.Size = new System.Drawing.Size(530, 18);
			this.txtDisplay1.TabIndex = 0;
			this.txtDisplay1.Text = "Products checked in the Display column are shown on the Reports.";
			// 
			// txtDisplay2
			// 
			this.txtDisplay2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDisplay2.Multiline = true;
			this.txtDisplay2.ReadOnly = true;
			this.txtDisplay2.TabStop = false;
			this.txtDisplay2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.txtDisplay2.BackColor = System.Drawing.SystemColors.Window;
			this.txtDisplay2.Location = new System.Drawing.Point(8, 28);
			this.txtDisplay2.Name = "txtDisplay2";
			this.txtDisplay2.Size = new System.Drawing.Size(530, 18);
			this.txtDisplay2.TabIndex = 1;
			this.txtDisplay2.Text = "Unchecked Products are hidden when a Report hides Display records.";
			// 
			// txtDisplay3
			// 
			this.txtDisplay3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDisplay3.Multiline = true;
			this.txtDisplay3.ReadOnly = true;
			this.txtDisplay3.TabStop = false;
			this.txtDisplay3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.txtDisplay3.BackColor = System.Drawing.SystemColors.Window;
			this.txtDisplay3.Location = new System.Drawing.Point(8, 48);
			this.txtDisplay3.Name = "txtDisplay3";
			this.txtDisplay3.Size = new System.Drawing.Size(530, 18);
			this.txtDisplay3.TabIndex = 2;
			this.txtDisplay3.Text = "The Display setting is stored with the Product (Display in Reports).";
			// 
			// txtDisplay4
			// 
			this.txtDisplay4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDisplay4.Multiline = true;
			this.txtDisplay4.ReadOnly = true;
			this.txtDisplay4.TabStop = false;
			this.txtDisplay4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.txtDisplay4.BackColor = System.Drawing.SystemColors.Window;
			this.txtDisplay4.Location = new System.Drawing.Point(8, 68);
			this.txtDisplay4.Name = "txtDisplay4";
			this.txtDisplay4.Size = new System.Drawing.Size(530, 18);
			this.txtDisplay4.TabIndex = 3;
			this.txtDisplay4.Text = "'Display All' checks every Product, 'Hide All' clears every Product.";
			// 
			// txtDisplay5
			// 
			this.txtDisplay5.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDisplay5.Multiline = true;
			this.txtDisplay5.ReadOnly = true;
			this.txtDisplay5.TabStop = false;
			this.txtDisplay5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.txtDisplay5.BackColor = System.Drawing.SystemColors.Window;
			this.txtDisplay5.Location = new System.Drawing.Point(8, 88);
			this.txtDisplay5.Name = "txtDisplay5";
			this.txtDisplay5.Size = new System.Drawing.Size(530, 18);
			this.txtDisplay5.TabIndex = 4;
			this.txtDisplay5.Text = "Changes are saved with Save (right click) or when the Designer is closed.";
			// 
			// txtDisplay6
			// 
			this.txtDisplay6.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDisplay6.Multiline = true;
			this.txtDisplay6.ReadOnly = true;
			this.txtDisplay6.TabStop = false;
			this.txtDisplay6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.txtDisplay6.BackColor = System.Drawing.SystemColors.Window;
			this.txtDisplay6.Location = new System.Drawing.Point(8, 108);
			this.txtDisplay6.Name = "txtDisplay6";
			this.txtDisplay6.Size = new System.Drawing.Size(530, 18);
			this.txtDisplay6.TabIndex = 5;
			this.txtDisplay6.Text = "Records of the Quote without a matching Product are always shown.";
			// 
			// txtDisplay7
			// 
			this.txtDisplay7.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDisplay7.Multiline = true;
			this.txtDisplay7.ReadOnly = true;
			this.txtDisplay7.TabStop = false;
			this.txtDisplay7.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.txtDisplay7.BackColor = System.Drawing.SystemColors.Window;
			this.txtDisplay7.Location = new System.Drawing.Point(8, 128);
			this.txtDisplay7.Name = "txtDisplay7";
			this.txtDisplay7.Size = new System.Drawing.Size(530, 18);
			this.txtDisplay7.TabIndex = 6;
			this.txtDisplay7.Text = "Comment records are not affected by the Display setting.";
			// 
			// checkHideDisplayRecords
			// 
			this.checkHideDisplayRecords.Location = new System.Drawing.Point(8, 152);
			this.checkHideDisplayRecords.Name = "checkHideDisplayRecords";
			this.checkHideDisplayRecords.Size = new System.Drawing.Size(330, 20);
			this.checkHideDisplayRecords.TabIndex = 7;
			this.checkHideDisplayRecords.Text = "hide the unchecked (Display) records on Reports";
			this.checkHideDisplayRecords.CheckedChanged += new System.EventHandler(this.checkHideDisplayRecords_CheckedChanged);
			// 
			// btnDisplayAll
			// 
			this.btnDisplayAll.Location = new System.Drawing.Point(340, 150);
			this.btnDisplayAll.Name = "btnDisplayAll";
			this.btnDisplayAll.Size = new System.Drawing.Size(95, 24);
			this.btnDisplayAll.TabIndex = 8;
			this.btnDisplayAll.Text = "Display All";
			this.btnDisplayAll.Click += new System.EventHandler(this.btnDisplayAll_Click);
			// 
			// btnHideAll
			// 
			this.btnHideAll.Location = new System.Drawing.Point(443, 150);
			this.btnHideAll.Name = "btnHideAll";
			this.btnHideAll.Size = new System.Drawing.Size(95, 24);
			this.btnHideAll.TabIndex = 9;
			this.btnHideAll.Text = "Hide All";
			this.btnHideAll.Click += new System.EventHandler(this.btnHideAll_Click);
			// 
			// c1GridDisplay
			// 
			this.c1GridDisplay.AllowAddNew = false;
			this.c1GridDisplay.AlternatingRows = true;
			this.c1GridDisplay.Location = new System.Drawing.Point(8, 180);
			this.c1GridDisplay.Name = "c1GridDisplay";
			this.c1GridDisplay.Size = new System.Drawing.Size(530, 555);
			this.c1GridDisplay.TabIndex = 10;
			this.c1GridDisplay.Text = "c1GridDisplay";
			this.c1GridDisplay.PropBag = "Description||Text|True|300|True;" +
				"Sku||Text|True|120|True;" +
				"Display||Check|True|60;";
			this.c1GridDisplay.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridDisplay_BeforeColUpdate);
			this.c1GridDisplay.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridDisplay_UnboundColumnFetch);
			// 
			// ppvCustomerReports
			// 
			this.ppvCustomerReports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ppvCustomerReports.PreviewPane.ZoomMode = C1.Win.C1Preview.ZoomModeEnum.ActualSize;
			this.ppvCustomerReports.Location = new System.Drawing.Point(570, 8);
			this.ppvCustomerReports.Name = "ppvCustomerReports";
			this.ppvCustomerReports.Size = new System.Drawing.Size(702, 766);
			this.ppvCustomerReports.TabIndex = 1;
			// 
			// frmReportDesigner
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1280, 800);
			this.Controls.Add(this.ppvCustomerReports);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.statusStrip1);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ContextMenu = this.contextMenu1;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "frmReportDesigner";
			this.Text = MSG_TITLE;
			this.Load += new System.EventHandler(this.frmReportDesigner_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmReportDesigner_Closing);
			((System.ComponentModel.ISupportInitialize)(this.c1GridReports)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridColumnLayout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridGroupByFilter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridDisplay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericCompanyHeaderSectionHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMarginTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMarginBtm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMarginLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMarginRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeaderFontSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBodyFontSize)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabReports.ResumeLayout(false);
			this.tabReports.PerformLayout();
			this.tabLayout.ResumeLayout(false);
			this.tabLayout.PerformLayout();
			this.tabGroupSort.ResumeLayout(false);
			this.tabGroupSort.PerformLayout();
			this.tabDisplay.ResumeLayout(false);
			this.tabDisplay.PerformLayout();
			this.groupReportOptions.ResumeLayout(false);
			this.groupReportOptions.PerformLayout();
			this.gBoxHeader.ResumeLayout(false);
			this.gBoxHeader.PerformLayout();
			this.gBoxReportFooter.ResumeLayout(false);
			this.gBoxReportFooter.PerformLayout();
			this.gBoxCompanyHeader.ResumeLayout(false);
			this.gBoxCompanyHeader.PerformLayout();
			this.gBoxOrientation.ResumeLayout(false);
			this.gBoxOrientation.PerformLayout();
			this.gBoxMargins.ResumeLayout(false);
			this.gBoxMargins.PerformLayout();
			this.gBoxHeaderFont.ResumeLayout(false);
			this.gBoxHeaderFont.PerformLayout();
			this.gBoxBodyFont.ResumeLayout(false);
			this.gBoxBodyFont.PerformLayout();
			this.grpMisc.ResumeLayout(false);
			this.grpMisc.PerformLayout();
			this.grpFilterMisc.ResumeLayout(false);
			this.grpFilterMisc.PerformLayout();
			this.grpFilterProucts.ResumeLayout(false);
			this.grpFilterProucts.PerformLayout();
			this.gBoxGrouping.ResumeLayout(false);
			this.gBoxGrouping.PerformLayout();
			this.grpGroupingPrimary.ResumeLayout(false);
			this.grpGroupingPrimary.PerformLayout();
			this.grpGrouping2ndry.ResumeLayout(false);
			this.grpGrouping2ndry.PerformLayout();
			this.gBoxGrpGroupSort.ResumeLayout(false);
			this.gBoxGrpGroupSort.PerformLayout();
			this.gBoxOrder.ResumeLayout(false);
			this.gBoxOrder.PerformLayout();
			this.gBoxGroupByFilter.ResumeLayout(false);
			this.gBoxGroupByFilter.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
