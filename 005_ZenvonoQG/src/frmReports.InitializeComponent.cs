/*
 * Builds the report window: a report picker and preview beside five tabs of filter grids,
 * grouping, sorting, display and tax options, each wired to its handler.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using C1.C1Report;

using C1.Win.C1TrueDBGrid;


namespace Zenvono.QG
{
	/// <summary>
	/// frmReports is the Quote Generator Reporting System......
	/// </summary>
	public partial class frmReports : System.Windows.Forms.Form
	{

        /// <summary>
        /// Layout and grid initialisation are suspended first and resumed last, so each control
        /// lays out only once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReports));
            this.lblReport = new System.Windows.Forms.Label();
            this.cboBoxReports = new System.Windows.Forms.ComboBox();
            this.ppvCustomerReports = new C1.Win.C1Preview.C1PrintPreviewControl();
            this.rptCustomerReports = new C1.C1Report.C1Report();
            this.c1GridCategories = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.btnCategories = new System.Windows.Forms.Button();
            this.gBoxGrouping = new System.Windows.Forms.GroupBox();
            this.grpGrouping2ndry = new System.Windows.Forms.GroupBox();
            this.lblGrouping2ndry = new System.Windows.Forms.Label();
            this.cboGroups2ndry = new System.Windows.Forms.ComboBox();
            this.grpGroupingPrimary = new System.Windows.Forms.GroupBox();
            this.cboGroupsPrimary = new System.Windows.Forms.ComboBox();
            this.txtGroupByLabel1 = new System.Windows.Forms.TextBox();
            this.checkCombine = new System.Windows.Forms.CheckBox();
            this.checkIncludeSubtotals = new System.Windows.Forms.CheckBox();
            this.gBoxGrpGroupSort = new System.Windows.Forms.GroupBox();
            this.radioBtnGrpList = new System.Windows.Forms.RadioButton();
            this.radioBtnGrpDesc = new System.Windows.Forms.RadioButton();
            this.radioBtnGrpAsc = new System.Windows.Forms.RadioButton();
            this.gBoxOrder = new System.Windows.Forms.GroupBox();
            this.lblsortByQuote = new System.Windows.Forms.Label();
            this.checkSortGridOrder = new System.Windows.Forms.CheckBox();
            this.gBoxGrpSort = new System.Windows.Forms.GroupBox();
            this.radioBtnSortDesc = new System.Windows.Forms.RadioButton();
            this.radioBtnSortAsc = new System.Windows.Forms.RadioButton();
            this.radioBtnSortDescription = new System.Windows.Forms.RadioButton();
            this.radioBtnSortSku = new System.Windows.Forms.RadioButton();
            this.c1GridCPhase = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.btbCPhase = new System.Windows.Forms.Button();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabFilter = new System.Windows.Forms.TabPage();
            this.grpUsage = new System.Windows.Forms.GroupBox();
            this.btnUsage = new System.Windows.Forms.Button();
            this.c1GridUsage = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.grpCPhases = new System.Windows.Forms.GroupBox();
            this.grpCategories = new System.Windows.Forms.GroupBox();
            this.tabFilter2 = new System.Windows.Forms.TabPage();
            this.checkAddComments = new System.Windows.Forms.CheckBox();
            this.grpMfgs = new System.Windows.Forms.GroupBox();
            this.c1GridMfg = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.btnFilterMfg = new System.Windows.Forms.Button();
            this.grpProjects = new System.Windows.Forms.GroupBox();
            this.btnProjects = new System.Windows.Forms.Button();
            this.c1GridReportProjects = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.tabGroupSort = new System.Windows.Forms.TabPage();
            this.tabDisplay = new System.Windows.Forms.TabPage();
            this.txtDisplay2 = new System.Windows.Forms.TextBox();
            this.c1GridDisplay = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.btnHideAll = new System.Windows.Forms.Button();
            this.btnDisplayAll = new System.Windows.Forms.Button();
            this.txtDisplay = new System.Windows.Forms.TextBox();
            this.tabTaxs = new System.Windows.Forms.TabPage();
            this.btnTaxDefaults = new System.Windows.Forms.Button();
            this.txtTaxLabel2 = new System.Windows.Forms.TextBox();
            this.txtTaxLabel1 = new System.Windows.Forms.TextBox();
            this.txtBoxTax3Name = new System.Windows.Forms.TextBox();
            this.txtBoxTax2Name = new System.Windows.Forms.TextBox();
            this.txtBoxTax1Name = new System.Windows.Forms.TextBox();
            this.numericUpDownTax3Rate = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTax2Rate = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTax1Rate = new System.Windows.Forms.NumericUpDown();
            this.checkApplyTax3 = new System.Windows.Forms.CheckBox();
            this.checkApplyTax2 = new System.Windows.Forms.CheckBox();
            this.checkApplyTax1 = new System.Windows.Forms.CheckBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsBtnEMail = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnPDF = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsBtnChangeBanner = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnMVPreports = new System.Windows.Forms.Button();
            this.btnPrintPDF = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ppvCustomerReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ppvCustomerReports.PreviewPane)).BeginInit();
            this.ppvCustomerReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptCustomerReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridCategories)).BeginInit();
            this.gBoxGrouping.SuspendLayout();
            this.grpGrouping2ndry.SuspendLayout();
            this.grpGroupingPrimary.SuspendLayout();
            this.gBoxGrpGroupSort.SuspendLayout();
            this.gBoxOrder.SuspendLayout();
            this.gBoxGrpSort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridCPhase)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabFilter.SuspendLayout();
            this.grpUsage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridUsage)).BeginInit();
            this.grpCPhases.SuspendLayout();
            this.grpCategories.SuspendLayout();
            this.tabFilter2.SuspendLayout();
            this.grpMfgs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridMfg)).BeginInit();
            this.grpProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridReportProjects)).BeginInit();
            this.tabGroupSort.SuspendLayout();
            this.tabDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridDisplay)).BeginInit();
            this.tabTaxs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTax3Rate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTax2Rate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTax1Rate)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblReport
            // 
            this.lblReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReport.ForeColor = System.Drawing.Color.Blue;
            this.lblReport.Location = new System.Drawing.Point(367, 27);
            this.lblReport.Name = "lblReport";
            this.lblReport.Size = new System.Drawing.Size(57, 18);
            this.lblReport.TabIndex = 0;
            this.lblReport.Text = "Report";
            this.lblReport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboBoxReports
            // 
            this.cboBoxReports.BackColor = System.Drawing.SystemColors.Control;
            this.cboBoxReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxReports.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBoxReports.Location = new System.Drawing.Point(431, 22);
            this.cboBoxReports.Name = "cboBoxReports";
            this.cboBoxReports.Size = new System.Drawing.Size(437, 25);
            this.cboBoxReports.TabIndex = 1;
            this.cboBoxReports.SelectedIndexChanged += new System.EventHandler(this.cboBoxReports_SelectedIndexChanged);
            // 
            // ppvCustomerReports
            // 
            this.ppvCustomerReports.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ppvCustomerReports.AvailablePreviewActions = ((C1.Win.C1Preview.C1PreviewActionFlags)((((C1.Win.C1Preview.C1PreviewActionFlags.FileChecked | C1.Win.C1Preview.C1PreviewActionFlags.PageChecked) 
            | C1.Win.C1Preview.C1PreviewActionFlags.NavigationChecked) 
            | C1.Win.C1Preview.C1PreviewActionFlags.ToolStrip)));
            this.ppvCustomerReports.ImageSet = C1.Win.C1Preview.ImageSetEnum.Office2007;
            this.ppvCustomerReports.Location = new System.Drawing.Point(370, 57);
            this.ppvCustomerReports.Name = "ppvCustomerReports";
            this.ppvCustomerReports.NavigationPanelVisible = false;
            this.ppvCustomerReports.Padding = new System.Windows.Forms.Padding(5);
            // 
            // 
            // 
            this.ppvCustomerReports.PreviewOutlineView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ppvCustomerReports.PreviewOutlineView.Enabled = false;
            this.ppvCustomerReports.PreviewOutlineView.Location = new System.Drawing.Point(0, 0);
            this.ppvCustomerReports.PreviewOutlineView.Name = "OutlineView";
            this.ppvCustomerReports.PreviewOutlineView.Size = new System.Drawing.Size(165, 422);
            this.ppvCustomerReports.PreviewOutlineView.TabIndex = 0;
            this.ppvCustomerReports.PreviewOutlineView.Visible = false;
            this.ppvCustomerReports.PreviewPane.ExportOptions.Content = new C1.Win.C1Preview.ExporterOptions[] {
        new C1.Win.C1Preview.ExporterOptions("C1dExportProvider", "C1.C1Preview.Export.C1dOptionsForm", false, true, false),
        new C1.Win.C1Preview.ExporterOptions("C1dxExportProvider", "C1.C1Preview.Export.C1dOptionsForm", false, true, false),
        new C1.Win.C1Preview.ExporterOptions("C1mdxExportProvider", "C1.C1Preview.Export.C1mdxOptionsForm", false, true, false),
        new C1.Win.C1Preview.ExporterOptions("ReportRTFExportProvider", "C1.C1Preview.Export.ReportRtfOptionsForm", false, true, true),
        new C1.Win.C1Preview.ExporterOptions("ReportTextExportProvider", "C1.C1Preview.Export.ReportTextOptionsForm", false, true, true),
        new C1.Win.C1Preview.ExporterOptions("ReportMetafileExportProvider", "C1.C1Preview.Export.DefaultExportOptionsForm", false, true, true),
        new C1.Win.C1Preview.ExporterOptions("ReportExcelExportProvider", "C1.C1Preview.Export.DefaultExportOptionsForm", false, true, true),
        new C1.Win.C1Preview.ExporterOptions("ReportOpenXmlExportProvider", "C1.C1Preview.Export.DefaultExportOptionsForm", false, true, true)};
            this.ppvCustomerReports.PreviewPane.HideMargins = C1.Win.C1Preview.HideMarginsFlags.None;
            this.ppvCustomerReports.PreviewPane.IntegrateExternalTools = true;
            this.ppvCustomerReports.PreviewPane.ShowRulers = C1.Win.C1Preview.ShowRulersFlags.None;
            this.ppvCustomerReports.PreviewPane.TabIndex = 0;
            this.ppvCustomerReports.PreviewPane.ZoomMode = C1.Win.C1Preview.ZoomModeEnum.PageWidth;
            // 
            // 
            // 
            this.ppvCustomerReports.PreviewTextSearchPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ppvCustomerReports.PreviewTextSearchPanel.Location = new System.Drawing.Point(551, 0);
            this.ppvCustomerReports.PreviewTextSearchPanel.MinimumSize = new System.Drawing.Size(200, 240);
            this.ppvCustomerReports.PreviewTextSearchPanel.Name = "PreviewTextSearchPanel";
            this.ppvCustomerReports.PreviewTextSearchPanel.Size = new System.Drawing.Size(240, 663);
            this.ppvCustomerReports.PreviewTextSearchPanel.TabIndex = 0;
            this.ppvCustomerReports.PreviewTextSearchPanel.Visible = false;
            // 
            // 
            // 
            this.ppvCustomerReports.PreviewThumbnailView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ppvCustomerReports.PreviewThumbnailView.Location = new System.Drawing.Point(0, 0);
            this.ppvCustomerReports.PreviewThumbnailView.Name = "ThumbnailView";
            this.ppvCustomerReports.PreviewThumbnailView.Size = new System.Drawing.Size(165, 422);
            this.ppvCustomerReports.PreviewThumbnailView.TabIndex = 0;
            this.ppvCustomerReports.PreviewThumbnailView.UseImageAsThumbnail = false;
            this.ppvCustomerReports.PreviewThumbnailView.Visible = false;
            this.ppvCustomerReports.Size = new System.Drawing.Size(849, 699);
            this.ppvCustomerReports.TabIndex = 2;
            this.ppvCustomerReports.ToolBars.File.Open.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.File.Open.Image")));
            this.ppvCustomerReports.ToolBars.File.Open.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.File.Open.Name = "btnFileOpen";
            this.ppvCustomerReports.ToolBars.File.Open.Size = new System.Drawing.Size(32, 22);
            this.ppvCustomerReports.ToolBars.File.Open.Tag = "C1PreviewActionEnum.FileOpen";
            this.ppvCustomerReports.ToolBars.File.Open.ToolTipText = "Open File";
            this.ppvCustomerReports.ToolBars.File.Open.Visible = false;
            this.ppvCustomerReports.ToolBars.File.PageSetup.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.File.PageSetup.Image")));
            this.ppvCustomerReports.ToolBars.File.PageSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.File.PageSetup.Name = "btnPageSetup";
            this.ppvCustomerReports.ToolBars.File.PageSetup.Size = new System.Drawing.Size(23, 22);
            this.ppvCustomerReports.ToolBars.File.PageSetup.Tag = "C1PreviewActionEnum.PageSetup";
            this.ppvCustomerReports.ToolBars.File.PageSetup.ToolTipText = "Page Setup";
            this.ppvCustomerReports.ToolBars.File.Print.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.File.Print.Image")));
            this.ppvCustomerReports.ToolBars.File.Print.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.File.Print.Name = "btnPrint";
            this.ppvCustomerReports.ToolBars.File.Print.Size = new System.Drawing.Size(23, 22);
            this.ppvCustomerReports.ToolBars.File.Print.Tag = "C1PreviewActionEnum.Print";
            this.ppvCustomerReports.ToolBars.File.Print.ToolTipText = "Print";
            this.ppvCustomerReports.ToolBars.File.Reflow.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.File.Reflow.Image")));
            this.ppvCustomerReports.ToolBars.File.Reflow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.File.Reflow.Name = "btnReflow";
            this.ppvCustomerReports.ToolBars.File.Reflow.Size = new System.Drawing.Size(23, 22);
            this.ppvCustomerReports.ToolBars.File.Reflow.Tag = "C1PreviewActionEnum.Reflow";
            this.ppvCustomerReports.ToolBars.File.Reflow.ToolTipText = "Reflow";
            this.ppvCustomerReports.ToolBars.File.Reflow.Visible = false;
            this.ppvCustomerReports.ToolBars.File.Save.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.File.Save.Image")));
            this.ppvCustomerReports.ToolBars.File.Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.File.Save.Name = "btnFileSave";
            this.ppvCustomerReports.ToolBars.File.Save.Size = new System.Drawing.Size(23, 22);
            this.ppvCustomerReports.ToolBars.File.Save.Tag = "C1PreviewActionEnum.FileSave";
            this.ppvCustomerReports.ToolBars.File.Save.ToolTipText = "Save File";
            this.ppvCustomerReports.ToolBars.Navigation.GoFirst.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Navigation.GoFirst.Image")));
            this.ppvCustomerReports.ToolBars.Navigation.GoFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Navigation.GoFirst.Name = "btnGoFirst";
            this.ppvCustomerReports.ToolBars.Navigation.GoFirst.Size = new System.Drawing.Size(23, 24);
            this.ppvCustomerReports.ToolBars.Navigation.GoFirst.Tag = "C1PreviewActionEnum.GoFirst";
            this.ppvCustomerReports.ToolBars.Navigation.GoFirst.ToolTipText = "Go To First Page";
            this.ppvCustomerReports.ToolBars.Navigation.GoLast.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Navigation.GoLast.Image")));
            this.ppvCustomerReports.ToolBars.Navigation.GoLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Navigation.GoLast.Name = "btnGoLast";
            this.ppvCustomerReports.ToolBars.Navigation.GoLast.Size = new System.Drawing.Size(23, 24);
            this.ppvCustomerReports.ToolBars.Navigation.GoLast.Tag = "C1PreviewActionEnum.GoLast";
            this.ppvCustomerReports.ToolBars.Navigation.GoLast.ToolTipText = "Go To Last Page";
            this.ppvCustomerReports.ToolBars.Navigation.GoNext.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Navigation.GoNext.Image")));
            this.ppvCustomerReports.ToolBars.Navigation.GoNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Navigation.GoNext.Name = "btnGoNext";
            this.ppvCustomerReports.ToolBars.Navigation.GoNext.Size = new System.Drawing.Size(23, 24);
            this.ppvCustomerReports.ToolBars.Navigation.GoNext.Tag = "C1PreviewActionEnum.GoNext";
            this.ppvCustomerReports.ToolBars.Navigation.GoNext.ToolTipText = "Go To Next Page";
            this.ppvCustomerReports.ToolBars.Navigation.GoPrev.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Navigation.GoPrev.Image")));
            this.ppvCustomerReports.ToolBars.Navigation.GoPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Navigation.GoPrev.Name = "btnGoPrev";
            this.ppvCustomerReports.ToolBars.Navigation.GoPrev.Size = new System.Drawing.Size(23, 24);
            this.ppvCustomerReports.ToolBars.Navigation.GoPrev.Tag = "C1PreviewActionEnum.GoPrev";
            this.ppvCustomerReports.ToolBars.Navigation.GoPrev.ToolTipText = "Go To Previous Page";
            this.ppvCustomerReports.ToolBars.Navigation.HistoryNext.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Navigation.HistoryNext.Image")));
            this.ppvCustomerReports.ToolBars.Navigation.HistoryNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Navigation.HistoryNext.Name = "btnHistoryNext";
            this.ppvCustomerReports.ToolBars.Navigation.HistoryNext.Size = new System.Drawing.Size(32, 24);
            this.ppvCustomerReports.ToolBars.Navigation.HistoryNext.Tag = "C1PreviewActionEnum.HistoryNext";
            this.ppvCustomerReports.ToolBars.Navigation.HistoryNext.ToolTipText = "Next View";
            this.ppvCustomerReports.ToolBars.Navigation.HistoryNext.Visible = false;
            this.ppvCustomerReports.ToolBars.Navigation.HistoryPrev.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Navigation.HistoryPrev.Image")));
            this.ppvCustomerReports.ToolBars.Navigation.HistoryPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Navigation.HistoryPrev.Name = "btnHistoryPrev";
            this.ppvCustomerReports.ToolBars.Navigation.HistoryPrev.Size = new System.Drawing.Size(32, 24);
            this.ppvCustomerReports.ToolBars.Navigation.HistoryPrev.Tag = "C1PreviewActionEnum.HistoryPrev";
            this.ppvCustomerReports.ToolBars.Navigation.HistoryPrev.ToolTipText = "Previous View";
            this.ppvCustomerReports.ToolBars.Navigation.HistoryPrev.Visible = false;
            this.ppvCustomerReports.ToolBars.Navigation.LblOfPages.Name = "lblOfPages";
            this.ppvCustomerReports.ToolBars.Navigation.LblOfPages.Size = new System.Drawing.Size(35, 24);
            this.ppvCustomerReports.ToolBars.Navigation.LblOfPages.Tag = "C1PreviewActionEnum.GoPageCount";
            this.ppvCustomerReports.ToolBars.Navigation.LblOfPages.Text = "of 0";
            this.ppvCustomerReports.ToolBars.Navigation.LblPage.Name = "lblPage";
            this.ppvCustomerReports.ToolBars.Navigation.LblPage.Size = new System.Drawing.Size(41, 24);
            this.ppvCustomerReports.ToolBars.Navigation.LblPage.Tag = "C1PreviewActionEnum.GoPageLabel";
            this.ppvCustomerReports.ToolBars.Navigation.LblPage.Text = "Page";
            this.ppvCustomerReports.ToolBars.Navigation.ToolTipPageNo = null;
            this.ppvCustomerReports.ToolBars.Page.Continuous.Checked = true;
            this.ppvCustomerReports.ToolBars.Page.Continuous.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ppvCustomerReports.ToolBars.Page.Continuous.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Page.Continuous.Image")));
            this.ppvCustomerReports.ToolBars.Page.Continuous.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Page.Continuous.Name = "btnPageContinuous";
            this.ppvCustomerReports.ToolBars.Page.Continuous.Size = new System.Drawing.Size(23, 22);
            this.ppvCustomerReports.ToolBars.Page.Continuous.Tag = "C1PreviewActionEnum.PageContinuous";
            this.ppvCustomerReports.ToolBars.Page.Continuous.ToolTipText = "Continuous View";
            this.ppvCustomerReports.ToolBars.Page.Continuous.Visible = false;
            this.ppvCustomerReports.ToolBars.Page.Facing.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Page.Facing.Image")));
            this.ppvCustomerReports.ToolBars.Page.Facing.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Page.Facing.Name = "btnPageFacing";
            this.ppvCustomerReports.ToolBars.Page.Facing.Size = new System.Drawing.Size(23, 22);
            this.ppvCustomerReports.ToolBars.Page.Facing.Tag = "C1PreviewActionEnum.PageFacing";
            this.ppvCustomerReports.ToolBars.Page.Facing.ToolTipText = "Pages Facing View";
            this.ppvCustomerReports.ToolBars.Page.Facing.Visible = false;
            this.ppvCustomerReports.ToolBars.Page.FacingContinuous.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Page.FacingContinuous.Image")));
            this.ppvCustomerReports.ToolBars.Page.FacingContinuous.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Page.FacingContinuous.Name = "btnPageFacingContinuous";
            this.ppvCustomerReports.ToolBars.Page.FacingContinuous.Size = new System.Drawing.Size(23, 22);
            this.ppvCustomerReports.ToolBars.Page.FacingContinuous.Tag = "C1PreviewActionEnum.PageFacingContinuous";
            this.ppvCustomerReports.ToolBars.Page.FacingContinuous.ToolTipText = "Pages Facing Continuous View";
            this.ppvCustomerReports.ToolBars.Page.FacingContinuous.Visible = false;
            this.ppvCustomerReports.ToolBars.Page.Single.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Page.Single.Image")));
            this.ppvCustomerReports.ToolBars.Page.Single.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Page.Single.Name = "btnPageSingle";
            this.ppvCustomerReports.ToolBars.Page.Single.Size = new System.Drawing.Size(23, 22);
            this.ppvCustomerReports.ToolBars.Page.Single.Tag = "C1PreviewActionEnum.PageSingle";
            this.ppvCustomerReports.ToolBars.Page.Single.ToolTipText = "Single Page View";
            this.ppvCustomerReports.ToolBars.Page.Single.Visible = false;
            this.ppvCustomerReports.ToolBars.Text.Find.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Text.Find.Image")));
            this.ppvCustomerReports.ToolBars.Text.Find.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Text.Find.Name = "btnFind";
            this.ppvCustomerReports.ToolBars.Text.Find.Size = new System.Drawing.Size(23, 22);
            this.ppvCustomerReports.ToolBars.Text.Find.Tag = "C1PreviewActionEnum.Find";
            this.ppvCustomerReports.ToolBars.Text.Find.ToolTipText = "Find Text";
            this.ppvCustomerReports.ToolBars.Text.Find.Visible = false;
            this.ppvCustomerReports.ToolBars.Text.Hand.Checked = true;
            this.ppvCustomerReports.ToolBars.Text.Hand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ppvCustomerReports.ToolBars.Text.Hand.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Text.Hand.Image")));
            this.ppvCustomerReports.ToolBars.Text.Hand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Text.Hand.Name = "btnHandTool";
            this.ppvCustomerReports.ToolBars.Text.Hand.Size = new System.Drawing.Size(23, 22);
            this.ppvCustomerReports.ToolBars.Text.Hand.Tag = "C1PreviewActionEnum.HandTool";
            this.ppvCustomerReports.ToolBars.Text.Hand.ToolTipText = "Hand Tool";
            this.ppvCustomerReports.ToolBars.Text.Hand.Visible = false;
            this.ppvCustomerReports.ToolBars.Text.SelectText.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Text.SelectText.Image")));
            this.ppvCustomerReports.ToolBars.Text.SelectText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Text.SelectText.Name = "btnSelectTextTool";
            this.ppvCustomerReports.ToolBars.Text.SelectText.Size = new System.Drawing.Size(23, 22);
            this.ppvCustomerReports.ToolBars.Text.SelectText.Tag = "C1PreviewActionEnum.SelectTextTool";
            this.ppvCustomerReports.ToolBars.Text.SelectText.ToolTipText = "Text Select Tool";
            this.ppvCustomerReports.ToolBars.Text.SelectText.Visible = false;
            this.ppvCustomerReports.ToolBars.Zoom.DropZoomFactor.Name = "dropZoomFactor";
            this.ppvCustomerReports.ToolBars.Zoom.DropZoomFactor.Size = new System.Drawing.Size(13, 24);
            this.ppvCustomerReports.ToolBars.Zoom.DropZoomFactor.Tag = "C1PreviewActionEnum.ZoomFactor";
            this.ppvCustomerReports.ToolBars.Zoom.ToolTipToolZoomIn = null;
            this.ppvCustomerReports.ToolBars.Zoom.ToolTipToolZoomOut = null;
            this.ppvCustomerReports.ToolBars.Zoom.ToolTipZoomFactor = null;
            this.ppvCustomerReports.ToolBars.Zoom.ZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Zoom.ZoomIn.Image")));
            this.ppvCustomerReports.ToolBars.Zoom.ZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Zoom.ZoomIn.Name = "btnZoomIn";
            this.ppvCustomerReports.ToolBars.Zoom.ZoomIn.Size = new System.Drawing.Size(23, 24);
            this.ppvCustomerReports.ToolBars.Zoom.ZoomIn.Tag = "C1PreviewActionEnum.ZoomIn";
            this.ppvCustomerReports.ToolBars.Zoom.ZoomIn.ToolTipText = "Zoom In";
            this.ppvCustomerReports.ToolBars.Zoom.ZoomInTool.Name = "itemZoomInTool";
            this.ppvCustomerReports.ToolBars.Zoom.ZoomInTool.Size = new System.Drawing.Size(69, 22);
            this.ppvCustomerReports.ToolBars.Zoom.ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Zoom.ZoomOut.Image")));
            this.ppvCustomerReports.ToolBars.Zoom.ZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Zoom.ZoomOut.Name = "btnZoomOut";
            this.ppvCustomerReports.ToolBars.Zoom.ZoomOut.Size = new System.Drawing.Size(23, 24);
            this.ppvCustomerReports.ToolBars.Zoom.ZoomOut.Tag = "C1PreviewActionEnum.ZoomOut";
            this.ppvCustomerReports.ToolBars.Zoom.ZoomOut.ToolTipText = "Zoom Out";
            this.ppvCustomerReports.ToolBars.Zoom.ZoomOutTool.Name = "itemZoomOutTool";
            this.ppvCustomerReports.ToolBars.Zoom.ZoomOutTool.Size = new System.Drawing.Size(69, 22);
            this.ppvCustomerReports.ToolBars.Zoom.ZoomTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ppvCustomerReports.ToolBars.Zoom.ZoomInTool,
            this.ppvCustomerReports.ToolBars.Zoom.ZoomOutTool});
            this.ppvCustomerReports.ToolBars.Zoom.ZoomTool.Image = ((System.Drawing.Image)(resources.GetObject("ppvCustomerReports.ToolBars.Zoom.ZoomTool.Image")));
            this.ppvCustomerReports.ToolBars.Zoom.ZoomTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ppvCustomerReports.ToolBars.Zoom.ZoomTool.Name = "btnZoomTool";
            this.ppvCustomerReports.ToolBars.Zoom.ZoomTool.Size = new System.Drawing.Size(32, 24);
            this.ppvCustomerReports.ToolBars.Zoom.ZoomTool.Tag = "C1PreviewActionEnum.ZoomInTool";
            this.ppvCustomerReports.ToolBars.Zoom.ZoomTool.ToolTipText = "Zoom In Tool";
            // 
            // rptCustomerReports
            // 
            this.rptCustomerReports.ReportDefinition = resources.GetString("rptCustomerReports.ReportDefinition");
            this.rptCustomerReports.ReportName = "c1Report1";
            // 
            // c1GridCategories
            // 
            this.c1GridCategories.AllowRowSelect = false;
            this.c1GridCategories.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1GridCategories.AlternatingRows = true;
            this.c1GridCategories.CaptionHeight = 19;
            this.c1GridCategories.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
            this.c1GridCategories.EmptyRows = true;
            this.c1GridCategories.ExtendRightColumn = true;
            this.c1GridCategories.GroupByCaption = "Drag a column header here to group by that column";
            this.c1GridCategories.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridCategories.Images"))));
            this.c1GridCategories.Location = new System.Drawing.Point(10, 45);
            this.c1GridCategories.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
            this.c1GridCategories.Name = "c1GridCategories";
            this.c1GridCategories.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1GridCategories.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1GridCategories.PreviewInfo.ZoomFactor = 75;
            this.c1GridCategories.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridCategories.PrintInfo.PageSettings")));
            this.c1GridCategories.RecordSelectors = false;
            this.c1GridCategories.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1GridCategories.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.c1GridCategories.RowHeight = 17;
            this.c1GridCategories.Size = new System.Drawing.Size(310, 173);
            this.c1GridCategories.TabIndex = 16;
            this.c1GridCategories.Text = "c1TrueDBGrid1";
            this.c1GridCategories.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridCategories_BeforeColUpdate);
            this.c1GridCategories.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridCategories_UnboundColumnFetch);
            this.c1GridCategories.PropBag = resources.GetString("c1GridCategories.PropBag");
            // 
            // btnCategories
            // 
            this.btnCategories.BackColor = System.Drawing.SystemColors.Control;
            this.btnCategories.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnCategories.Image = ((System.Drawing.Image)(resources.GetObject("btnCategories.Image")));
            this.btnCategories.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCategories.Location = new System.Drawing.Point(229, 10);
            this.btnCategories.Name = "btnCategories";
            this.btnCategories.Size = new System.Drawing.Size(89, 28);
            this.btnCategories.TabIndex = 19;
            this.btnCategories.Text = "Select All";
            this.btnCategories.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCategories.UseVisualStyleBackColor = false;
            this.btnCategories.Click += new System.EventHandler(this.btnCategories_Click);
            // 
            // gBoxGrouping
            // 
            this.gBoxGrouping.Controls.Add(this.grpGrouping2ndry);
            this.gBoxGrouping.Controls.Add(this.grpGroupingPrimary);
            this.gBoxGrouping.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gBoxGrouping.ForeColor = System.Drawing.SystemColors.WindowText;
            this.gBoxGrouping.Location = new System.Drawing.Point(12, 17);
            this.gBoxGrouping.Name = "gBoxGrouping";
            this.gBoxGrouping.Size = new System.Drawing.Size(325, 387);
            this.gBoxGrouping.TabIndex = 23;
            this.gBoxGrouping.TabStop = false;
            this.gBoxGrouping.Text = "Grouping";
            // 
            // grpGrouping2ndry
            // 
            this.grpGrouping2ndry.Controls.Add(this.lblGrouping2ndry);
            this.grpGrouping2ndry.Controls.Add(this.cboGroups2ndry);
            this.grpGrouping2ndry.ForeColor = System.Drawing.Color.Blue;
            this.grpGrouping2ndry.Location = new System.Drawing.Point(7, 284);
            this.grpGrouping2ndry.Name = "grpGrouping2ndry";
            this.grpGrouping2ndry.Size = new System.Drawing.Size(310, 86);
            this.grpGrouping2ndry.TabIndex = 38;
            this.grpGrouping2ndry.TabStop = false;
            this.grpGrouping2ndry.Text = "Secondary Grouping";
            // 
            // lblGrouping2ndry
            // 
            this.lblGrouping2ndry.AutoSize = true;
            this.lblGrouping2ndry.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblGrouping2ndry.Location = new System.Drawing.Point(7, 32);
            this.lblGrouping2ndry.Name = "lblGrouping2ndry";
            this.lblGrouping2ndry.Size = new System.Drawing.Size(284, 17);
            this.lblGrouping2ndry.TabIndex = 37;
            this.lblGrouping2ndry.Text = "Grouped by Names in Ascending order only";
            // 
            // cboGroups2ndry
            // 
            this.cboGroups2ndry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroups2ndry.FormattingEnabled = true;
            this.cboGroups2ndry.Location = new System.Drawing.Point(6, 51);
            this.cboGroups2ndry.Name = "cboGroups2ndry";
            this.cboGroups2ndry.Size = new System.Drawing.Size(181, 25);
            this.cboGroups2ndry.TabIndex = 36;
            this.cboGroups2ndry.SelectedIndexChanged += new System.EventHandler(this.cboGroups2ndry_SelectedIndexChanged);
            // 
            // grpGroupingPrimary
            // 
            this.grpGroupingPrimary.Controls.Add(this.cboGroupsPrimary);
            this.grpGroupingPrimary.Controls.Add(this.txtGroupByLabel1);
            this.grpGroupingPrimary.Controls.Add(this.checkCombine);
            this.grpGroupingPrimary.Controls.Add(this.checkIncludeSubtotals);
            this.grpGroupingPrimary.Controls.Add(this.gBoxGrpGroupSort);
            this.grpGroupingPrimary.ForeColor = System.Drawing.Color.Blue;
            this.grpGroupingPrimary.Location = new System.Drawing.Point(8, 22);
            this.grpGroupingPrimary.Name = "grpGroupingPrimary";
            this.grpGroupingPrimary.Size = new System.Drawing.Size(311, 255);
            this.grpGroupingPrimary.TabIndex = 37;
            this.grpGroupingPrimary.TabStop = false;
            this.grpGroupingPrimary.Text = "Primary Grouping";
            // 
            // cboGroupsPrimary
            // 
            this.cboGroupsPrimary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroupsPrimary.FormattingEnabled = true;
            this.cboGroupsPrimary.Items.AddRange(new object[] {
            "No Grouping",
            "Category",
            "CPhase",
            "Manufacturer",
            "Project",
            "Usage"});
            this.cboGroupsPrimary.Location = new System.Drawing.Point(7, 22);
            this.cboGroupsPrimary.Name = "cboGroupsPrimary";
            this.cboGroupsPrimary.Size = new System.Drawing.Size(183, 25);
            this.cboGroupsPrimary.TabIndex = 35;
            this.cboGroupsPrimary.SelectedIndexChanged += new System.EventHandler(this.cboGroupsPrimary_SelectedIndexChanged);
            // 
            // txtGroupByLabel1
            // 
            this.txtGroupByLabel1.BackColor = System.Drawing.SystemColors.Window;
            this.txtGroupByLabel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGroupByLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupByLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtGroupByLabel1.Location = new System.Drawing.Point(7, 179);
            this.txtGroupByLabel1.Multiline = true;
            this.txtGroupByLabel1.Name = "txtGroupByLabel1";
            this.txtGroupByLabel1.ReadOnly = true;
            this.txtGroupByLabel1.Size = new System.Drawing.Size(293, 61);
            this.txtGroupByLabel1.TabIndex = 34;
            this.txtGroupByLabel1.TabStop = false;
            this.txtGroupByLabel1.Text = "Note that if option \'QG List\' is selected any record with a Group Name which does" +
                " not exist in the Group List is added to the Report below the Listed Groups (Sor" +
                "ted by Group Name in Asc order)";
            this.txtGroupByLabel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkCombine
            // 
            this.checkCombine.BackColor = System.Drawing.SystemColors.Window;
            this.checkCombine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkCombine.Location = new System.Drawing.Point(7, 65);
            this.checkCombine.Name = "checkCombine";
            this.checkCombine.Size = new System.Drawing.Size(183, 18);
            this.checkCombine.TabIndex = 24;
            this.checkCombine.Text = "combine similar Products";
            this.checkCombine.UseVisualStyleBackColor = false;
            this.checkCombine.CheckedChanged += new System.EventHandler(this.checkCombine_CheckedChanged);
            // 
            // checkIncludeSubtotals
            // 
            this.checkIncludeSubtotals.BackColor = System.Drawing.SystemColors.Window;
            this.checkIncludeSubtotals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkIncludeSubtotals.Location = new System.Drawing.Point(7, 90);
            this.checkIncludeSubtotals.Name = "checkIncludeSubtotals";
            this.checkIncludeSubtotals.Size = new System.Drawing.Size(183, 18);
            this.checkIncludeSubtotals.TabIndex = 21;
            this.checkIncludeSubtotals.Text = "include Group sub-Totals";
            this.checkIncludeSubtotals.UseVisualStyleBackColor = false;
            this.checkIncludeSubtotals.CheckedChanged += new System.EventHandler(this.checkIncludeSubtotals_CheckedChanged);
            // 
            // gBoxGrpGroupSort
            // 
            this.gBoxGrpGroupSort.Controls.Add(this.radioBtnGrpList);
            this.gBoxGrpGroupSort.Controls.Add(this.radioBtnGrpDesc);
            this.gBoxGrpGroupSort.Controls.Add(this.radioBtnGrpAsc);
            this.gBoxGrpGroupSort.ForeColor = System.Drawing.Color.Blue;
            this.gBoxGrpGroupSort.Location = new System.Drawing.Point(7, 128);
            this.gBoxGrpGroupSort.Name = "gBoxGrpGroupSort";
            this.gBoxGrpGroupSort.Size = new System.Drawing.Size(293, 44);
            this.gBoxGrpGroupSort.TabIndex = 31;
            this.gBoxGrpGroupSort.TabStop = false;
            this.gBoxGrpGroupSort.Text = "Order";
            // 
            // radioBtnGrpList
            // 
            this.radioBtnGrpList.BackColor = System.Drawing.SystemColors.Window;
            this.radioBtnGrpList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnGrpList.Location = new System.Drawing.Point(205, 18);
            this.radioBtnGrpList.Name = "radioBtnGrpList";
            this.radioBtnGrpList.Size = new System.Drawing.Size(83, 19);
            this.radioBtnGrpList.TabIndex = 30;
            this.radioBtnGrpList.Text = "QG List";
            this.radioBtnGrpList.UseVisualStyleBackColor = false;
            this.radioBtnGrpList.CheckedChanged += new System.EventHandler(this.radioBtnGrpList_CheckedChanged);
            // 
            // radioBtnGrpDesc
            // 
            this.radioBtnGrpDesc.BackColor = System.Drawing.SystemColors.Window;
            this.radioBtnGrpDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnGrpDesc.Location = new System.Drawing.Point(100, 18);
            this.radioBtnGrpDesc.Name = "radioBtnGrpDesc";
            this.radioBtnGrpDesc.Size = new System.Drawing.Size(98, 19);
            this.radioBtnGrpDesc.TabIndex = 29;
            this.radioBtnGrpDesc.Text = "Descending";
            this.radioBtnGrpDesc.UseVisualStyleBackColor = false;
            this.radioBtnGrpDesc.CheckedChanged += new System.EventHandler(this.radioBtnGrpDesc_CheckedChanged);
            // 
            // radioBtnGrpAsc
            // 
            this.radioBtnGrpAsc.BackColor = System.Drawing.SystemColors.Window;
            this.radioBtnGrpAsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnGrpAsc.Location = new System.Drawing.Point(10, 18);
            this.radioBtnGrpAsc.Name = "radioBtnGrpAsc";
            this.radioBtnGrpAsc.Size = new System.Drawing.Size(96, 19);
            this.radioBtnGrpAsc.TabIndex = 28;
            this.radioBtnGrpAsc.Text = "Ascending";
            this.radioBtnGrpAsc.UseVisualStyleBackColor = false;
            this.radioBtnGrpAsc.CheckedChanged += new System.EventHandler(this.radioBtnGrpAsc_CheckedChanged);
            // 
            // gBoxOrder
            // 
            this.gBoxOrder.Controls.Add(this.lblsortByQuote);
            this.gBoxOrder.Controls.Add(this.checkSortGridOrder);
            this.gBoxOrder.Controls.Add(this.gBoxGrpSort);
            this.gBoxOrder.Controls.Add(this.radioBtnSortDescription);
            this.gBoxOrder.Controls.Add(this.radioBtnSortSku);
            this.gBoxOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gBoxOrder.ForeColor = System.Drawing.SystemColors.WindowText;
            this.gBoxOrder.Location = new System.Drawing.Point(12, 423);
            this.gBoxOrder.Name = "gBoxOrder";
            this.gBoxOrder.Size = new System.Drawing.Size(330, 222);
            this.gBoxOrder.TabIndex = 24;
            this.gBoxOrder.TabStop = false;
            this.gBoxOrder.Text = "Sorting";
            // 
            // lblsortByQuote
            // 
            this.lblsortByQuote.AutoSize = true;
            this.lblsortByQuote.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblsortByQuote.Location = new System.Drawing.Point(7, 187);
            this.lblsortByQuote.Name = "lblsortByQuote";
            this.lblsortByQuote.Size = new System.Drawing.Size(303, 17);
            this.lblsortByQuote.TabIndex = 38;
            this.lblsortByQuote.Text = "(Disables Filtering, Grouping, Display Controls)";
            // 
            // checkSortGridOrder
            // 
            this.checkSortGridOrder.BackColor = System.Drawing.SystemColors.Window;
            this.checkSortGridOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkSortGridOrder.ForeColor = System.Drawing.Color.Blue;
            this.checkSortGridOrder.Location = new System.Drawing.Point(10, 165);
            this.checkSortGridOrder.Name = "checkSortGridOrder";
            this.checkSortGridOrder.Size = new System.Drawing.Size(218, 18);
            this.checkSortGridOrder.TabIndex = 33;
            this.checkSortGridOrder.Text = "same Order as Quote in Grid";
            this.checkSortGridOrder.UseVisualStyleBackColor = false;
            this.checkSortGridOrder.CheckedChanged += new System.EventHandler(this.checkSortGridOrder_CheckedChanged);
            // 
            // gBoxGrpSort
            // 
            this.gBoxGrpSort.Controls.Add(this.radioBtnSortDesc);
            this.gBoxGrpSort.Controls.Add(this.radioBtnSortAsc);
            this.gBoxGrpSort.ForeColor = System.Drawing.Color.Blue;
            this.gBoxGrpSort.Location = new System.Drawing.Point(7, 72);
            this.gBoxGrpSort.Name = "gBoxGrpSort";
            this.gBoxGrpSort.Size = new System.Drawing.Size(316, 42);
            this.gBoxGrpSort.TabIndex = 32;
            this.gBoxGrpSort.TabStop = false;
            this.gBoxGrpSort.Text = "Order";
            // 
            // radioBtnSortDesc
            // 
            this.radioBtnSortDesc.BackColor = System.Drawing.SystemColors.Window;
            this.radioBtnSortDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnSortDesc.Location = new System.Drawing.Point(120, 22);
            this.radioBtnSortDesc.Name = "radioBtnSortDesc";
            this.radioBtnSortDesc.Size = new System.Drawing.Size(101, 18);
            this.radioBtnSortDesc.TabIndex = 26;
            this.radioBtnSortDesc.Text = "Descending";
            this.radioBtnSortDesc.UseVisualStyleBackColor = false;
            this.radioBtnSortDesc.CheckedChanged += new System.EventHandler(this.radioBtnSortDesc_CheckedChanged);
            // 
            // radioBtnSortAsc
            // 
            this.radioBtnSortAsc.BackColor = System.Drawing.SystemColors.Window;
            this.radioBtnSortAsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnSortAsc.Location = new System.Drawing.Point(7, 22);
            this.radioBtnSortAsc.Name = "radioBtnSortAsc";
            this.radioBtnSortAsc.Size = new System.Drawing.Size(101, 18);
            this.radioBtnSortAsc.TabIndex = 25;
            this.radioBtnSortAsc.Text = "Ascending";
            this.radioBtnSortAsc.UseVisualStyleBackColor = false;
            this.radioBtnSortAsc.CheckedChanged += new System.EventHandler(this.radioBtnSortAsc_CheckedChanged);
            // 
            // radioBtnSortDescription
            // 
            this.radioBtnSortDescription.BackColor = System.Drawing.SystemColors.Window;
            this.radioBtnSortDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnSortDescription.ForeColor = System.Drawing.Color.Blue;
            this.radioBtnSortDescription.Location = new System.Drawing.Point(10, 37);
            this.radioBtnSortDescription.Name = "radioBtnSortDescription";
            this.radioBtnSortDescription.Size = new System.Drawing.Size(96, 18);
            this.radioBtnSortDescription.TabIndex = 27;
            this.radioBtnSortDescription.Text = "Description";
            this.radioBtnSortDescription.UseVisualStyleBackColor = false;
            this.radioBtnSortDescription.CheckedChanged += new System.EventHandler(this.radioBtnSortDescription_CheckedChanged);
            // 
            // radioBtnSortSku
            // 
            this.radioBtnSortSku.BackColor = System.Drawing.SystemColors.Window;
            this.radioBtnSortSku.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnSortSku.ForeColor = System.Drawing.Color.Blue;
            this.radioBtnSortSku.Location = new System.Drawing.Point(10, 18);
            this.radioBtnSortSku.Name = "radioBtnSortSku";
            this.radioBtnSortSku.Size = new System.Drawing.Size(105, 19);
            this.radioBtnSortSku.TabIndex = 26;
            this.radioBtnSortSku.Text = "Product Sku";
            this.radioBtnSortSku.UseVisualStyleBackColor = false;
            this.radioBtnSortSku.CheckedChanged += new System.EventHandler(this.radioBtnSortSku_CheckedChanged);
            // 
            // c1GridCPhase
            // 
            this.c1GridCPhase.AllowRowSelect = false;
            this.c1GridCPhase.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1GridCPhase.AlternatingRows = true;
            this.c1GridCPhase.CaptionHeight = 19;
            this.c1GridCPhase.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
            this.c1GridCPhase.EmptyRows = true;
            this.c1GridCPhase.ExtendRightColumn = true;
            this.c1GridCPhase.GroupByCaption = "Drag a column header here to group by that column";
            this.c1GridCPhase.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridCPhase.Images"))));
            this.c1GridCPhase.Location = new System.Drawing.Point(6, 46);
            this.c1GridCPhase.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
            this.c1GridCPhase.Name = "c1GridCPhase";
            this.c1GridCPhase.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1GridCPhase.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1GridCPhase.PreviewInfo.ZoomFactor = 75;
            this.c1GridCPhase.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridCPhase.PrintInfo.PageSettings")));
            this.c1GridCPhase.RecordSelectors = false;
            this.c1GridCPhase.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1GridCPhase.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.c1GridCPhase.RowHeight = 17;
            this.c1GridCPhase.Size = new System.Drawing.Size(307, 173);
            this.c1GridCPhase.TabIndex = 26;
            this.c1GridCPhase.Text = "c1TrueDBGrid1";
            this.c1GridCPhase.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridCPhase_BeforeColUpdate);
            this.c1GridCPhase.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridCPhase_UnboundColumnFetch);
            this.c1GridCPhase.PropBag = resources.GetString("c1GridCPhase.PropBag");
            // 
            // btbCPhase
            // 
            this.btbCPhase.BackColor = System.Drawing.SystemColors.Control;
            this.btbCPhase.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btbCPhase.Image = ((System.Drawing.Image)(resources.GetObject("btbCPhase.Image")));
            this.btbCPhase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btbCPhase.Location = new System.Drawing.Point(224, 12);
            this.btbCPhase.Name = "btbCPhase";
            this.btbCPhase.Size = new System.Drawing.Size(89, 27);
            this.btbCPhase.TabIndex = 28;
            this.btbCPhase.Text = "Select All";
            this.btbCPhase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btbCPhase.UseVisualStyleBackColor = false;
            this.btbCPhase.Click += new System.EventHandler(this.btbCPhase_Click);
            // 
            // btnGenerate
            // 
            this.btnGenerate.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnGenerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerate.ForeColor = System.Drawing.SystemColors.Window;
            this.btnGenerate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGenerate.Location = new System.Drawing.Point(875, 18);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(135, 28);
            this.btnGenerate.TabIndex = 29;
            this.btnGenerate.Text = "reGenerate Report";
            this.btnGenerate.UseVisualStyleBackColor = false;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left));
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabFilter);
            this.tabControl1.Controls.Add(this.tabFilter2);
            this.tabControl1.Controls.Add(this.tabGroupSort);
            this.tabControl1.Controls.Add(this.tabDisplay);
            this.tabControl1.Controls.Add(this.tabTaxs);
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(10, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(354, 754);
            this.tabControl1.TabIndex = 0;
            // 
            // tabFilter
            // 
            this.tabFilter.BackColor = System.Drawing.SystemColors.Window;
            this.tabFilter.Controls.Add(this.grpUsage);
            this.tabFilter.Controls.Add(this.grpCPhases);
            this.tabFilter.Controls.Add(this.grpCategories);
            this.tabFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabFilter.ForeColor = System.Drawing.Color.Blue;
            this.tabFilter.Location = new System.Drawing.Point(4, 29);
            this.tabFilter.Name = "tabFilter";
            this.tabFilter.Padding = new System.Windows.Forms.Padding(3);
            this.tabFilter.Size = new System.Drawing.Size(346, 721);
            this.tabFilter.TabIndex = 0;
            this.tabFilter.Text = "Filter 1";
            this.tabFilter.ToolTipText = "Filter Options";
            // 
            // grpUsage
            // 
            this.grpUsage.Controls.Add(this.btnUsage);
            this.grpUsage.Controls.Add(this.c1GridUsage);
            this.grpUsage.Location = new System.Drawing.Point(11, 482);
            this.grpUsage.Name = "grpUsage";
            this.grpUsage.Size = new System.Drawing.Size(323, 229);
            this.grpUsage.TabIndex = 32;
            this.grpUsage.TabStop = false;
            this.grpUsage.Text = "Usage";
            // 
            // btnUsage
            // 
            this.btnUsage.BackColor = System.Drawing.SystemColors.Control;
            this.btnUsage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnUsage.Image = ((System.Drawing.Image)(resources.GetObject("btnUsage.Image")));
            this.btnUsage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUsage.Location = new System.Drawing.Point(224, 12);
            this.btnUsage.Name = "btnUsage";
            this.btnUsage.Size = new System.Drawing.Size(89, 27);
            this.btnUsage.TabIndex = 28;
            this.btnUsage.Text = "Select All";
            this.btnUsage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUsage.UseVisualStyleBackColor = false;
            this.btnUsage.Click += new System.EventHandler(this.btnUsage_Click);
            // 
            // c1GridUsage
            // 
            this.c1GridUsage.AllowRowSelect = false;
            this.c1GridUsage.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1GridUsage.AlternatingRows = true;
            this.c1GridUsage.CaptionHeight = 19;
            this.c1GridUsage.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
            this.c1GridUsage.EmptyRows = true;
            this.c1GridUsage.ExtendRightColumn = true;
            this.c1GridUsage.GroupByCaption = "Drag a column header here to group by that column";
            this.c1GridUsage.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridUsage.Images"))));
            this.c1GridUsage.Location = new System.Drawing.Point(6, 46);
            this.c1GridUsage.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
            this.c1GridUsage.Name = "c1GridUsage";
            this.c1GridUsage.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1GridUsage.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1GridUsage.PreviewInfo.ZoomFactor = 75;
            this.c1GridUsage.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridUsage.PrintInfo.PageSettings")));
            this.c1GridUsage.RecordSelectors = false;
            this.c1GridUsage.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1GridUsage.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.c1GridUsage.RowHeight = 17;
            this.c1GridUsage.Size = new System.Drawing.Size(307, 173);
            this.c1GridUsage.TabIndex = 26;
            this.c1GridUsage.Text = "c1TrueDBGrid1";
            this.c1GridUsage.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridUsage_BeforeColUpdate);
            this.c1GridUsage.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridUsage_UnboundColumnFetch);
            this.c1GridUsage.PropBag = resources.GetString("c1GridUsage.PropBag");
            // 
            // grpCPhases
            // 
            this.grpCPhases.Controls.Add(this.btbCPhase);
            this.grpCPhases.Controls.Add(this.c1GridCPhase);
            this.grpCPhases.Location = new System.Drawing.Point(11, 243);
            this.grpCPhases.Name = "grpCPhases";
            this.grpCPhases.Size = new System.Drawing.Size(323, 229);
            this.grpCPhases.TabIndex = 31;
            this.grpCPhases.TabStop = false;
            this.grpCPhases.Text = "CPhases (Delivery Load)";
            // 
            // grpCategories
            // 
            this.grpCategories.Controls.Add(this.btnCategories);
            this.grpCategories.Controls.Add(this.c1GridCategories);
            this.grpCategories.Location = new System.Drawing.Point(11, 7);
            this.grpCategories.Name = "grpCategories";
            this.grpCategories.Size = new System.Drawing.Size(324, 228);
            this.grpCategories.TabIndex = 30;
            this.grpCategories.TabStop = false;
            this.grpCategories.Text = "Categories";
            // 
            // tabFilter2
            // 
            this.tabFilter2.BackColor = System.Drawing.SystemColors.Window;
            this.tabFilter2.Controls.Add(this.checkAddComments);
            this.tabFilter2.Controls.Add(this.grpMfgs);
            this.tabFilter2.Controls.Add(this.grpProjects);
            this.tabFilter2.Location = new System.Drawing.Point(4, 29);
            this.tabFilter2.Name = "tabFilter2";
            this.tabFilter2.Size = new System.Drawing.Size(346, 721);
            this.tabFilter2.TabIndex = 3;
            this.tabFilter2.Text = "Filter 2";
            // 
            // checkAddComments
            // 
            this.checkAddComments.BackColor = System.Drawing.SystemColors.Control;
            this.checkAddComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkAddComments.Location = new System.Drawing.Point(17, 692);
            this.checkAddComments.Name = "checkAddComments";
            this.checkAddComments.Size = new System.Drawing.Size(249, 19);
            this.checkAddComments.TabIndex = 34;
            this.checkAddComments.Text = "Include Comment records";
            this.checkAddComments.UseVisualStyleBackColor = false;
            this.checkAddComments.CheckedChanged += new System.EventHandler(this.checkAddComments_CheckedChanged);
            // 
            // grpMfgs
            // 
            this.grpMfgs.Controls.Add(this.c1GridMfg);
            this.grpMfgs.Controls.Add(this.btnFilterMfg);
            this.grpMfgs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpMfgs.Location = new System.Drawing.Point(11, 277);
            this.grpMfgs.Name = "grpMfgs";
            this.grpMfgs.Size = new System.Drawing.Size(323, 240);
            this.grpMfgs.TabIndex = 33;
            this.grpMfgs.TabStop = false;
            this.grpMfgs.Text = "Manufacturers";
            // 
            // c1GridMfg
            // 
            this.c1GridMfg.AllowRowSelect = false;
            this.c1GridMfg.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1GridMfg.AlternatingRows = true;
            this.c1GridMfg.CaptionHeight = 19;
            this.c1GridMfg.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
            this.c1GridMfg.EmptyRows = true;
            this.c1GridMfg.ExtendRightColumn = true;
            this.c1GridMfg.GroupByCaption = "Drag a column header here to group by that column";
            this.c1GridMfg.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridMfg.Images"))));
            this.c1GridMfg.Location = new System.Drawing.Point(6, 45);
            this.c1GridMfg.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
            this.c1GridMfg.Name = "c1GridMfg";
            this.c1GridMfg.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1GridMfg.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1GridMfg.PreviewInfo.ZoomFactor = 75;
            this.c1GridMfg.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridMfg.PrintInfo.PageSettings")));
            this.c1GridMfg.RecordSelectors = false;
            this.c1GridMfg.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1GridMfg.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.c1GridMfg.RowHeight = 17;
            this.c1GridMfg.Size = new System.Drawing.Size(311, 188);
            this.c1GridMfg.TabIndex = 30;
            this.c1GridMfg.Text = "c1TrueDBGrid1";
            this.c1GridMfg.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridMfg_BeforeColUpdate);
            this.c1GridMfg.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridMfg_UnboundColumnFetch);
            this.c1GridMfg.PropBag = resources.GetString("c1GridMfg.PropBag");
            // 
            // btnFilterMfg
            // 
            this.btnFilterMfg.BackColor = System.Drawing.SystemColors.Control;
            this.btnFilterMfg.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnFilterMfg.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterMfg.Image")));
            this.btnFilterMfg.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFilterMfg.Location = new System.Drawing.Point(215, 10);
            this.btnFilterMfg.Name = "btnFilterMfg";
            this.btnFilterMfg.Size = new System.Drawing.Size(98, 28);
            this.btnFilterMfg.TabIndex = 29;
            this.btnFilterMfg.Text = "Select All";
            this.btnFilterMfg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFilterMfg.UseVisualStyleBackColor = false;
            this.btnFilterMfg.Click += new System.EventHandler(this.btnFilterMfg_Click);
            // 
            // grpProjects
            // 
            this.grpProjects.Controls.Add(this.btnProjects);
            this.grpProjects.Controls.Add(this.c1GridReportProjects);
            this.grpProjects.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpProjects.Location = new System.Drawing.Point(11, 18);
            this.grpProjects.Name = "grpProjects";
            this.grpProjects.Size = new System.Drawing.Size(324, 240);
            this.grpProjects.TabIndex = 30;
            this.grpProjects.TabStop = false;
            this.grpProjects.Text = "Projects";
            // 
            // btnProjects
            // 
            this.btnProjects.BackColor = System.Drawing.SystemColors.Control;
            this.btnProjects.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnProjects.Image = ((System.Drawing.Image)(resources.GetObject("btnProjects.Image")));
            this.btnProjects.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProjects.Location = new System.Drawing.Point(215, 12);
            this.btnProjects.Name = "btnProjects";
            this.btnProjects.Size = new System.Drawing.Size(105, 27);
            this.btnProjects.TabIndex = 18;
            this.btnProjects.Text = "Select All";
            this.btnProjects.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnProjects.UseVisualStyleBackColor = false;
            this.btnProjects.Click += new System.EventHandler(this.btnProjects_Click);
            // 
            // c1GridReportProjects
            // 
            this.c1GridReportProjects.AllowRowSelect = false;
            this.c1GridReportProjects.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1GridReportProjects.AlternatingRows = true;
            this.c1GridReportProjects.CaptionHeight = 19;
            this.c1GridReportProjects.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
            this.c1GridReportProjects.EmptyRows = true;
            this.c1GridReportProjects.ExtendRightColumn = true;
            this.c1GridReportProjects.GroupByCaption = "Drag a column header here to group by that column";
            this.c1GridReportProjects.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridReportProjects.Images"))));
            this.c1GridReportProjects.Location = new System.Drawing.Point(7, 46);
            this.c1GridReportProjects.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
            this.c1GridReportProjects.Name = "c1GridReportProjects";
            this.c1GridReportProjects.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1GridReportProjects.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1GridReportProjects.PreviewInfo.ZoomFactor = 75;
            this.c1GridReportProjects.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridReportProjects.PrintInfo.PageSettings")));
            this.c1GridReportProjects.RecordSelectors = false;
            this.c1GridReportProjects.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1GridReportProjects.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.c1GridReportProjects.RowHeight = 17;
            this.c1GridReportProjects.Size = new System.Drawing.Size(311, 187);
            this.c1GridReportProjects.TabIndex = 4;
            this.c1GridReportProjects.Text = "c1TrueDBGrid1";
            this.c1GridReportProjects.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridReportProjects_BeforeColUpdate);
            this.c1GridReportProjects.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridReportProjects_UnboundColumnFetch);
            this.c1GridReportProjects.PropBag = resources.GetString("c1GridReportProjects.PropBag");
            // 
            // tabGroupSort
            // 
            this.tabGroupSort.BackColor = System.Drawing.SystemColors.Window;
            this.tabGroupSort.Controls.Add(this.gBoxGrouping);
            this.tabGroupSort.Controls.Add(this.gBoxOrder);
            this.tabGroupSort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabGroupSort.ForeColor = System.Drawing.Color.SlateGray;
            this.tabGroupSort.Location = new System.Drawing.Point(4, 29);
            this.tabGroupSort.Name = "tabGroupSort";
            this.tabGroupSort.Padding = new System.Windows.Forms.Padding(3);
            this.tabGroupSort.Size = new System.Drawing.Size(346, 721);
            this.tabGroupSort.TabIndex = 1;
            this.tabGroupSort.Text = "Group-Sort";
            this.tabGroupSort.ToolTipText = "Group-Sort Options";
            // 
            // tabDisplay
            // 
            this.tabDisplay.BackColor = System.Drawing.SystemColors.Window;
            this.tabDisplay.Controls.Add(this.txtDisplay2);
            this.tabDisplay.Controls.Add(this.c1GridDisplay);
            this.tabDisplay.Controls.Add(this.btnHideAll);
            this.tabDisplay.Controls.Add(this.btnDisplayAll);
            this.tabDisplay.Controls.Add(this.txtDisplay);
            this.tabDisplay.Location = new System.Drawing.Point(4, 29);
            this.tabDisplay.Name = "tabDisplay";
            this.tabDisplay.Size = new System.Drawing.Size(346, 721);
            this.tabDisplay.TabIndex = 4;
            this.tabDisplay.Text = "Display";
            this.tabDisplay.ToolTipText = "Display | Hide records on Report";
            // 
            // txtDisplay2
            // 
            this.txtDisplay2.BackColor = System.Drawing.SystemColors.Window;
            this.txtDisplay2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDisplay2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDisplay2.Location = new System.Drawing.Point(4, 120);
            this.txtDisplay2.Multiline = true;
            this.txtDisplay2.Name = "txtDisplay2";
            this.txtDisplay2.ReadOnly = true;
            this.txtDisplay2.Size = new System.Drawing.Size(337, 46);
            this.txtDisplay2.TabIndex = 23;
            this.txtDisplay2.TabStop = false;
            this.txtDisplay2.Text = "Comment records identified by RED text. Note that Comments that don\'t match Filter" +
                "-Group options are removed from Report";
            this.txtDisplay2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // c1GridDisplay
            // 
            this.c1GridDisplay.AllowRowSelect = false;
            this.c1GridDisplay.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
            this.c1GridDisplay.AlternatingRows = true;
            this.c1GridDisplay.CaptionHeight = 19;
            this.c1GridDisplay.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
            this.c1GridDisplay.EmptyRows = true;
            this.c1GridDisplay.ExtendRightColumn = true;
            this.c1GridDisplay.FetchRowStyles = true;
            this.c1GridDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1GridDisplay.GroupByCaption = "Drag a column header here to group by that column";
            this.c1GridDisplay.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridDisplay.Images"))));
            this.c1GridDisplay.Location = new System.Drawing.Point(4, 173);
            this.c1GridDisplay.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
            this.c1GridDisplay.Name = "c1GridDisplay";
            this.c1GridDisplay.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1GridDisplay.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1GridDisplay.PreviewInfo.ZoomFactor = 75;
            this.c1GridDisplay.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridDisplay.PrintInfo.PageSettings")));
            this.c1GridDisplay.RecordSelectors = false;
            this.c1GridDisplay.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1GridDisplay.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.c1GridDisplay.RowHeight = 17;
            this.c1GridDisplay.Size = new System.Drawing.Size(337, 542);
            this.c1GridDisplay.TabIndex = 22;
            this.c1GridDisplay.Text = "c1TrueDBGrid1";
            this.c1GridDisplay.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridDisplay_BeforeColUpdate);
            this.c1GridDisplay.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridDisplay_UnboundColumnFetch);
            this.c1GridDisplay.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.c1GridDisplay_FetchRowStyle);
            this.c1GridDisplay.PropBag = resources.GetString("c1GridDisplay.PropBag");
            // 
            // btnHideAll
            // 
            this.btnHideAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnHideAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHideAll.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnHideAll.Image = ((System.Drawing.Image)(resources.GetObject("btnHideAll.Image")));
            this.btnHideAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHideAll.Location = new System.Drawing.Point(232, 80);
            this.btnHideAll.Name = "btnHideAll";
            this.btnHideAll.Size = new System.Drawing.Size(80, 27);
            this.btnHideAll.TabIndex = 21;
            this.btnHideAll.Text = "Hide All";
            this.btnHideAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnHideAll.UseVisualStyleBackColor = false;
            this.btnHideAll.Click += new System.EventHandler(this.btnHideAll_Click);
            // 
            // btnDisplayAll
            // 
            this.btnDisplayAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnDisplayAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDisplayAll.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnDisplayAll.Image = ((System.Drawing.Image)(resources.GetObject("btnDisplayAll.Image")));
            this.btnDisplayAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDisplayAll.Location = new System.Drawing.Point(25, 80);
            this.btnDisplayAll.Name = "btnDisplayAll";
            this.btnDisplayAll.Size = new System.Drawing.Size(95, 27);
            this.btnDisplayAll.TabIndex = 20;
            this.btnDisplayAll.Text = "Display All";
            this.btnDisplayAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDisplayAll.UseVisualStyleBackColor = false;
            this.btnDisplayAll.Click += new System.EventHandler(this.btnDisplayAll_Click);
            // 
            // txtDisplay
            // 
            this.txtDisplay.BackColor = System.Drawing.SystemColors.Window;
            this.txtDisplay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDisplay.Location = new System.Drawing.Point(4, 3);
            this.txtDisplay.Multiline = true;
            this.txtDisplay.Name = "txtDisplay";
            this.txtDisplay.ReadOnly = true;
            this.txtDisplay.Size = new System.Drawing.Size(337, 70);
            this.txtDisplay.TabIndex = 1;
            this.txtDisplay.TabStop = false;
            this.txtDisplay.Text = resources.GetString("txtDisplay.Text");
            this.txtDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tabTaxs
            // 
            this.tabTaxs.BackColor = System.Drawing.SystemColors.Window;
            this.tabTaxs.Controls.Add(this.btnTaxDefaults);
            this.tabTaxs.Controls.Add(this.txtTaxLabel2);
            this.tabTaxs.Controls.Add(this.txtTaxLabel1);
            this.tabTaxs.Controls.Add(this.txtBoxTax3Name);
            this.tabTaxs.Controls.Add(this.txtBoxTax2Name);
            this.tabTaxs.Controls.Add(this.txtBoxTax1Name);
            this.tabTaxs.Controls.Add(this.numericUpDownTax3Rate);
            this.tabTaxs.Controls.Add(this.numericUpDownTax2Rate);
            this.tabTaxs.Controls.Add(this.numericUpDownTax1Rate);
            this.tabTaxs.Controls.Add(this.checkApplyTax3);
            this.tabTaxs.Controls.Add(this.checkApplyTax2);
            this.tabTaxs.Controls.Add(this.checkApplyTax1);
            this.tabTaxs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabTaxs.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.tabTaxs.Location = new System.Drawing.Point(4, 29);
            this.tabTaxs.Name = "tabTaxs";
            this.tabTaxs.Size = new System.Drawing.Size(346, 721);
            this.tabTaxs.TabIndex = 2;
            this.tabTaxs.Text = "Taxs";
            this.tabTaxs.ToolTipText = "Tax Options";
            // 
            // btnTaxDefaults
            // 
            this.btnTaxDefaults.BackColor = System.Drawing.SystemColors.Control;
            this.btnTaxDefaults.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnTaxDefaults.Location = new System.Drawing.Point(80, 163);
            this.btnTaxDefaults.Name = "btnTaxDefaults";
            this.btnTaxDefaults.Size = new System.Drawing.Size(159, 26);
            this.btnTaxDefaults.TabIndex = 37;
            this.btnTaxDefaults.Text = "use default Tax settings";
            this.btnTaxDefaults.UseVisualStyleBackColor = false;
            this.btnTaxDefaults.Click += new System.EventHandler(this.btnTaxDefaults_Click);
            // 
            // txtTaxLabel2
            // 
            this.txtTaxLabel2.BackColor = System.Drawing.SystemColors.Window;
            this.txtTaxLabel2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTaxLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTaxLabel2.ForeColor = System.Drawing.Color.Red;
            this.txtTaxLabel2.Location = new System.Drawing.Point(16, 219);
            this.txtTaxLabel2.Multiline = true;
            this.txtTaxLabel2.Name = "txtTaxLabel2";
            this.txtTaxLabel2.ReadOnly = true;
            this.txtTaxLabel2.Size = new System.Drawing.Size(309, 56);
            this.txtTaxLabel2.TabIndex = 36;
            this.txtTaxLabel2.Text = "This Report has not been setup to include Taxes ! Select (check) any \'Apply Tax\' " +
                "option to add (applied to this Quote only, does not change Report settings). ";
            this.txtTaxLabel2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtTaxLabel1
            // 
            this.txtTaxLabel1.BackColor = System.Drawing.SystemColors.Window;
            this.txtTaxLabel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTaxLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTaxLabel1.Location = new System.Drawing.Point(16, 10);
            this.txtTaxLabel1.Multiline = true;
            this.txtTaxLabel1.Name = "txtTaxLabel1";
            this.txtTaxLabel1.ReadOnly = true;
            this.txtTaxLabel1.Size = new System.Drawing.Size(309, 41);
            this.txtTaxLabel1.TabIndex = 35;
            this.txtTaxLabel1.Text = "Default Tax options can be changed. Changes only affect this Report";
            this.txtTaxLabel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtBoxTax3Name
            // 
            this.txtBoxTax3Name.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxTax3Name.Location = new System.Drawing.Point(4, 117);
            this.txtBoxTax3Name.Name = "txtBoxTax3Name";
            this.txtBoxTax3Name.Size = new System.Drawing.Size(128, 23);
            this.txtBoxTax3Name.TabIndex = 33;
            this.txtBoxTax3Name.TextChanged += new System.EventHandler(this.txtBoxTax3Name_TextChanged);
            // 
            // txtBoxTax2Name
            // 
            this.txtBoxTax2Name.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxTax2Name.Location = new System.Drawing.Point(4, 85);
            this.txtBoxTax2Name.Name = "txtBoxTax2Name";
            this.txtBoxTax2Name.Size = new System.Drawing.Size(128, 23);
            this.txtBoxTax2Name.TabIndex = 32;
            this.txtBoxTax2Name.TextChanged += new System.EventHandler(this.txtBoxTax2Name_TextChanged);
            // 
            // txtBoxTax1Name
            // 
            this.txtBoxTax1Name.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxTax1Name.Location = new System.Drawing.Point(4, 58);
            this.txtBoxTax1Name.Name = "txtBoxTax1Name";
            this.txtBoxTax1Name.Size = new System.Drawing.Size(128, 23);
            this.txtBoxTax1Name.TabIndex = 31;
            this.txtBoxTax1Name.TextChanged += new System.EventHandler(this.txtBoxTax1Name_TextChanged);
            // 
            // numericUpDownTax3Rate
            // 
            this.numericUpDownTax3Rate.DecimalPlaces = 3;
            this.numericUpDownTax3Rate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownTax3Rate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownTax3Rate.Location = new System.Drawing.Point(139, 115);
            this.numericUpDownTax3Rate.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            131072});
            this.numericUpDownTax3Rate.Name = "numericUpDownTax3Rate";
            this.numericUpDownTax3Rate.Size = new System.Drawing.Size(70, 23);
            this.numericUpDownTax3Rate.TabIndex = 30;
            this.numericUpDownTax3Rate.ValueChanged += new System.EventHandler(this.numericUpDownTax3Rate_ValueChanged);
            this.numericUpDownTax3Rate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownTax3Rate_KeyPress);
            this.numericUpDownTax3Rate.Leave += new System.EventHandler(this.numericUpDownTax3Rate_Leave);
            // 
            // numericUpDownTax2Rate
            // 
            this.numericUpDownTax2Rate.DecimalPlaces = 3;
            this.numericUpDownTax2Rate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownTax2Rate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownTax2Rate.Location = new System.Drawing.Point(139, 85);
            this.numericUpDownTax2Rate.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            131072});
            this.numericUpDownTax2Rate.Name = "numericUpDownTax2Rate";
            this.numericUpDownTax2Rate.Size = new System.Drawing.Size(70, 23);
            this.numericUpDownTax2Rate.TabIndex = 29;
            this.numericUpDownTax2Rate.ValueChanged += new System.EventHandler(this.numericUpDownTax2Rate_ValueChanged);
            this.numericUpDownTax2Rate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownTax2Rate_KeyPress);
            this.numericUpDownTax2Rate.Leave += new System.EventHandler(this.numericUpDownTax2Rate_Leave);
            // 
            // numericUpDownTax1Rate
            // 
            this.numericUpDownTax1Rate.DecimalPlaces = 3;
            this.numericUpDownTax1Rate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownTax1Rate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownTax1Rate.Location = new System.Drawing.Point(139, 58);
            this.numericUpDownTax1Rate.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            131072});
            this.numericUpDownTax1Rate.Name = "numericUpDownTax1Rate";
            this.numericUpDownTax1Rate.Size = new System.Drawing.Size(70, 23);
            this.numericUpDownTax1Rate.TabIndex = 28;
            this.numericUpDownTax1Rate.ValueChanged += new System.EventHandler(this.numericUpDownTax1Rate_ValueChanged);
            this.numericUpDownTax1Rate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownTax1Rate_KeyPress);
            this.numericUpDownTax1Rate.Leave += new System.EventHandler(this.numericUpDownTax1Rate_Leave);
            // 
            // checkApplyTax3
            // 
            this.checkApplyTax3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkApplyTax3.Location = new System.Drawing.Point(227, 115);
            this.checkApplyTax3.Name = "checkApplyTax3";
            this.checkApplyTax3.Size = new System.Drawing.Size(114, 26);
            this.checkApplyTax3.TabIndex = 27;
            this.checkApplyTax3.Text = "Apply Tax3";
            this.checkApplyTax3.CheckedChanged += new System.EventHandler(this.checkApplyTax3_CheckedChanged);
            // 
            // checkApplyTax2
            // 
            this.checkApplyTax2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkApplyTax2.Location = new System.Drawing.Point(227, 85);
            this.checkApplyTax2.Name = "checkApplyTax2";
            this.checkApplyTax2.Size = new System.Drawing.Size(114, 26);
            this.checkApplyTax2.TabIndex = 26;
            this.checkApplyTax2.Text = "Apply Tax2";
            this.checkApplyTax2.CheckedChanged += new System.EventHandler(this.checkApplyTax2_CheckedChanged);
            // 
            // checkApplyTax1
            // 
            this.checkApplyTax1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkApplyTax1.Location = new System.Drawing.Point(227, 58);
            this.checkApplyTax1.Name = "checkApplyTax1";
            this.checkApplyTax1.Size = new System.Drawing.Size(114, 25);
            this.checkApplyTax1.TabIndex = 25;
            this.checkApplyTax1.Text = "Apply Tax1";
            this.checkApplyTax1.CheckedChanged += new System.EventHandler(this.checkApplyTax1_CheckedChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.tsBtnEMail,
            this.btnPDF,
            this.tsBtnChangeBanner,
            this.tsLabel1,
            this.tsLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 763);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1237, 26);
            this.statusStrip1.TabIndex = 31;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsBtnClose
            // 
            this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
            this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnClose.Image")));
            this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnClose.Name = "tsBtnClose";
            this.tsBtnClose.ShowDropDownArrow = false;
            this.tsBtnClose.Size = new System.Drawing.Size(44, 24);
            this.tsBtnClose.Text = "Close";
            this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
            // 
            // tsBtnEMail
            // 
            this.tsBtnEMail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnEMail.ForeColor = System.Drawing.Color.Blue;
            this.tsBtnEMail.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnEMail.Image")));
            this.tsBtnEMail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnEMail.Margin = new System.Windows.Forms.Padding(50, 2, 0, 0);
            this.tsBtnEMail.Name = "tsBtnEMail";
            this.tsBtnEMail.ShowDropDownArrow = false;
            this.tsBtnEMail.Size = new System.Drawing.Size(62, 24);
            this.tsBtnEMail.Text = "E-Mail";
            this.tsBtnEMail.Click += new System.EventHandler(this.tsBtnEMail_Click);
            // 
            // btnPDF
            // 
            this.btnPDF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPDF.Image = ((System.Drawing.Image)(resources.GetObject("btnPDF.Image")));
            this.btnPDF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPDF.Margin = new System.Windows.Forms.Padding(10, 2, 0, 0);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.ShowDropDownArrow = false;
            this.btnPDF.Size = new System.Drawing.Size(39, 24);
            this.btnPDF.Text = "PDF";
            this.btnPDF.ToolTipText = "create a PDF of current Report";
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // tsBtnChangeBanner
            // 
            this.tsBtnChangeBanner.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnChangeBanner.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnChangeBanner.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.tsBtnChangeBanner.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnChangeBanner.Image")));
            this.tsBtnChangeBanner.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnChangeBanner.Margin = new System.Windows.Forms.Padding(10, 2, 0, 0);
            this.tsBtnChangeBanner.Name = "tsBtnChangeBanner";
            this.tsBtnChangeBanner.ShowDropDownArrow = false;
            this.tsBtnChangeBanner.Size = new System.Drawing.Size(58, 24);
            this.tsBtnChangeBanner.Text = "Banner";
            this.tsBtnChangeBanner.ToolTipText = "Change Banner";
            this.tsBtnChangeBanner.Click += new System.EventHandler(this.tsBtnChangeBanner_Click);
            // 
            // tsLabel1
            // 
            this.tsLabel1.ForeColor = System.Drawing.Color.Teal;
            this.tsLabel1.Margin = new System.Windows.Forms.Padding(25, 3, 0, 2);
            this.tsLabel1.Name = "tsLabel1";
            this.tsLabel1.Size = new System.Drawing.Size(0, 21);
            // 
            // tsLabel2
            // 
            this.tsLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsLabel2.ForeColor = System.Drawing.Color.Red;
            this.tsLabel2.Margin = new System.Windows.Forms.Padding(25, 3, 0, 2);
            this.tsLabel2.Name = "tsLabel2";
            this.tsLabel2.Size = new System.Drawing.Size(0, 21);
            // 
            // btnMVPreports
            // 
            this.btnMVPreports.BackColor = System.Drawing.SystemColors.Control;
            this.btnMVPreports.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMVPreports.ForeColor = System.Drawing.Color.Blue;
            this.btnMVPreports.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMVPreports.Location = new System.Drawing.Point(1110, 20);
            this.btnMVPreports.Name = "btnMVPreports";
            this.btnMVPreports.Size = new System.Drawing.Size(109, 28);
            this.btnMVPreports.TabIndex = 32;
            this.btnMVPreports.Text = "MVP QuickPrint";
            this.btnMVPreports.UseVisualStyleBackColor = false;
            this.btnMVPreports.Click += new System.EventHandler(this.btnMVPreports_Click);
            // 
            // btnPrintPDF
            // 
            this.btnPrintPDF.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrintPDF.Location = new System.Drawing.Point(1026, 20);
            this.btnPrintPDF.Name = "btnPrintPDF";
            this.btnPrintPDF.Size = new System.Drawing.Size(54, 27);
            this.btnPrintPDF.TabIndex = 33;
            this.btnPrintPDF.Text = "PDF";
            this.btnPrintPDF.UseVisualStyleBackColor = false;
            this.btnPrintPDF.Click += new System.EventHandler(this.btnPrintPDF_Click);
            // 
            // frmReports
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1237, 789);
            this.Controls.Add(this.btnPrintPDF);
            this.Controls.Add(this.btnMVPreports);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.ppvCustomerReports);
            this.Controls.Add(this.cboBoxReports);
            this.Controls.Add(this.lblReport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "frmReports";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = MSG_TITLE;
            this.Load += new System.EventHandler(this.frmReports_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ppvCustomerReports.PreviewPane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ppvCustomerReports)).EndInit();
            this.ppvCustomerReports.ResumeLayout(false);
            this.ppvCustomerReports.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptCustomerReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridCategories)).EndInit();
            this.gBoxGrouping.ResumeLayout(false);
            this.grpGrouping2ndry.ResumeLayout(false);
            this.grpGrouping2ndry.PerformLayout();
            this.grpGroupingPrimary.ResumeLayout(false);
            this.grpGroupingPrimary.PerformLayout();
            this.gBoxGrpGroupSort.ResumeLayout(false);
            this.gBoxOrder.ResumeLayout(false);
            this.gBoxOrder.PerformLayout();
            this.gBoxGrpSort.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1GridCPhase)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabFilter.ResumeLayout(false);
            this.grpUsage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1GridUsage)).EndInit();
            this.grpCPhases.ResumeLayout(false);
            this.grpCategories.ResumeLayout(false);
            this.tabFilter2.ResumeLayout(false);
            this.grpMfgs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1GridMfg)).EndInit();
            this.grpProjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1GridReportProjects)).EndInit();
            this.tabGroupSort.ResumeLayout(false);
            this.tabDisplay.ResumeLayout(false);
            this.tabDisplay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridDisplay)).EndInit();
            this.tabTaxs.ResumeLayout(false);
            this.tabTaxs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTax3Rate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTax2Rate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTax1Rate)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
