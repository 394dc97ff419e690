/*
 * Runs the application's main MDI window and every top-level command for working on a quote. Main
 * stores the command-line arguments in a static list and starts the form. frmMain_Load then checks
 * or converts the local database, reads the /P1= to /P8= switches and builds the shared clsGlobal,
 * clsData and clsQuote objects. After that it starts either a desktop session or a session that
 * loads a quote handed over by a calling application. Menu handlers work on those three objects
 * and on one child quote form in objFrmQuote_V2, which is created on demand. Toolbar buttons
 * mostly forward to a menu item through PerformClick, and most data-changing tools refuse to run
 * while the open quote's tblOrder has rows.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.Xml;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;

using System.Windows.Forms;
using ZENVONO.FORMFX.FORMS;

namespace Zenvono.QG
{
	/// <summary>
	/// Main MDI container. objGlobal, objData and objQuote stay null until frmMain_Load builds
	/// them. Any handler that can run earlier, such as the database loader that Load itself
	/// triggers, has to check them for null before use.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		// class vars
		private const string m_strMsg_TITLE = "frmM";
		/// <summary>
		/// Name of the program log file. The View log handler looks for it under the data path read
		/// from the registry, not under m_strPath_Data.
		/// </summary>
		private const string LOG_FILE = "ZenvonoAppLog.xml";

		/// <summary>
		/// These panels are public so other code can write status text. sbPanel1 is passed to
		/// validation, conversion, import, export and mapping calls as their progress display, and
		/// several handlers blank it afterwards.
		/// </summary>
		public StatusBarPanel sbPanel1;
		public StatusBarPanel sbPanel2;
		public StatusBarPanel sbPanel3;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuFileQuoteImport;
		private System.Windows.Forms.MenuItem menuFileQuoteNew;
		private System.Windows.Forms.MenuItem menuFileQuoteOpen;
		private System.Windows.Forms.MenuItem menuFileQuoteSave;
		private System.Windows.Forms.MenuItem menuFileQuoteSaveAs;
		private System.Windows.Forms.MenuItem menuFileReports;
		private System.Windows.Forms.MenuItem menuFileSep1;
		private System.Windows.Forms.MenuItem menuFileSep2;
		private System.Windows.Forms.MenuItem menuTools;
		private System.Windows.Forms.MenuItem menuToolsGroupsEditor;
		private System.Windows.Forms.MenuItem menuToolsOptions;
		private System.Windows.Forms.MenuItem menuToolsReportDesigner;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuFileExit;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuHelpAbout;
		private System.Windows.Forms.MenuItem menuFileSep3;
		private System.Windows.Forms.MenuItem menuFileExport;
		private System.Windows.Forms.MenuItem menuHelpView;
		private System.Windows.Forms.MenuItem menuToolsLog;
		private System.Windows.Forms.MenuItem menuToolsLogView;
		private System.Windows.Forms.MenuItem menuToolsLogClear;
		private System.Windows.Forms.MenuItem menuToolsLogEmail;
		private System.Windows.Forms.MenuItem menuToolsQuoteLog;
		private System.Windows.Forms.MenuItem menuToolsSep2;
		private System.Windows.Forms.MenuItem menuToolsData;
		private System.Windows.Forms.MenuItem menuToolsDataDtoolsMapper;
		private System.Windows.Forms.MenuItem menuToolsDataExport;
		private System.Windows.Forms.MenuItem menuDataSep1;
		private System.Windows.Forms.MenuItem menuDataSep2;
		private System.Windows.Forms.MenuItem menuDataDToolsPriceUpdate;
		private System.Windows.Forms.StatusBar statusBarMain;
		private System.Windows.Forms.ImageList imageListButtons;
		private System.Windows.Forms.MenuItem menuToolsDataLoadDB;
		private System.Windows.Forms.MenuItem menuToolsSep1;
		private System.Windows.Forms.MenuItem menuToolsDataImportCadsoft;
		private System.Windows.Forms.MenuItem menuToolsDataConnectToDataFolder;

		/// <summary>
		/// Static because Main fills it before any form instance exists. frmMain_Load walks it once
		/// to pick out the /Pn= switches, and nothing else here reads it.
		/// </summary>
		private static ArrayList arrLstCommandParameters = new ArrayList();

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btnNew;
		private System.Windows.Forms.ToolStripButton btnOpen;
		private System.Windows.Forms.ToolStripButton btnSave;
		private System.Windows.Forms.ToolStripButton btnReports;
		private System.Windows.Forms.ToolStripButton btnExport;
		private System.Windows.Forms.ToolStripButton btnImport;
		private System.Windows.Forms.ToolStripButton btnQuoteCustInfo;
		private System.Windows.Forms.ToolStripButton btnQuoteSummary;
		private System.Windows.Forms.ToolStripButton btnQuoteDTools;
		private System.Windows.Forms.ToolStripDropDownButton ddBtnMode;
		private System.Windows.Forms.ToolStripMenuItem mnuMode1;
		private System.Windows.Forms.ToolStripMenuItem mnuMode2;
		private System.Windows.Forms.ToolStripMenuItem mnuMode3;
		private System.Windows.Forms.ToolStripMenuItem mnuMode4;
		private System.Windows.Forms.MenuItem menuWindow;
		private System.Windows.Forms.MenuItem menuWindowCascade;
		private System.Windows.Forms.MenuItem menuWindowTile;
		private System.Windows.Forms.MenuItem menuWindowsOpen;
		private System.Windows.Forms.ToolStripLabel lblCurrentMode;
		private System.Windows.Forms.ToolStripLabel lblCurrentMode2;
		private System.Windows.Forms.ToolStripButton btnDToolsCombine;
		private System.Windows.Forms.ToolStripButton btnMVP;
		private System.Windows.Forms.ToolStripButton btnMVP_EditPrices;
		private System.Windows.Forms.MenuItem menuToolsEditor_SOP;
		private System.Windows.Forms.MenuItem menuToolsData2020;
		private System.Windows.Forms.MenuItem menuToolsData2020_FactorList;
		private System.Windows.Forms.MenuItem menuToolsData2020_Products;
		private System.Windows.Forms.MenuItem menuToolsDataProductsImportExcel;
		private System.Windows.Forms.MenuItem menuToolsDataClientsImportExcel;
		private System.Windows.Forms.MenuItem mnuTools2020PViewer;
		private System.Windows.Forms.ToolStripButton btnRenoware;
		private System.Windows.Forms.ToolStripButton btnEditConsolidatedPrices;
		private System.Windows.Forms.MenuItem menuToolsQuoteImages;
		private System.Windows.Forms.MenuItem menuToolsDataPurge;
		private System.Windows.Forms.MenuItem menuToolsDataPurgeCustomers;
		private System.Windows.Forms.MenuItem menuToolsDataPurgeProducts;
		private System.Windows.Forms.MenuItem menuToolsDataPurgeVendorMfgSkus;
		private System.Windows.Forms.MenuItem menuToolsKit;
		private System.Windows.Forms.MenuItem menuToolsKit2020;
		private System.Windows.Forms.MenuItem menuEditor2020;
		private System.Windows.Forms.MenuItem menuToolsDataAutoMap;
		private System.Windows.Forms.MenuItem menuToolsDataAutoMapCadsoft;

		/// <summary>
		/// True for desktop sessions, and for caller-launched sessions whose /P6 is MAXIMIZE. When
		/// false, setup_frmMain shrinks the window to a bare 500x200 box, and Load sends its
		/// termination message to the log file instead of a dialog.
		/// </summary>
		private bool frmMainRunningMaximizedYN = false;
		/// <summary>
		/// Set while frmMain_Load runs, so menuToolsDataLoadDB_Click knows it was triggered during
		/// startup. In that case a failed or cancelled database choice sets
		/// ERROR_DatabaseNotLoadedYN instead of just returning, and no backup or restart happens.
		/// It is cleared only at the end of Load's try block, so an exception in Load leaves it
		/// set.
		/// </summary>
		private bool AppLoadingYN = false;
		/// <summary>
		/// Written only by the database loader during startup. Load reads it right after database
		/// validation and ends the application when it is true.
		/// </summary>
		private bool ERROR_DatabaseNotLoadedYN = false;

		/// <summary>
		/// Hold the text after /P1= to /P8=, upper-cased. Load uses them as calling app, source
		/// quote file, destination folder, source app, destination app, display mode, source app
		/// path and material folder path, in that order. Export reuses P2 to P6 for caller-launched
		/// sessions.
		/// </summary>
		private string strParam1;
		private string strParam2;
		private string strParam3;
		private string strParam4;
		private string strParam5;
		private string strParam6;
		private string strParam7;
		private string strParam8;
		/// <summary>
		/// Shared message buffer that nearly every handler overwrites before showing a dialog. It
		/// carries no state between calls.
		/// </summary>
		private string m_strMsg = "";
		/// <summary>
		/// Folder of the running executable, set by SetPaths. It is the starting folder for most
		/// import dialogs and the place the help file is looked for.
		/// </summary>
		private string appPath = "";
		/// <summary>
		/// Root data folder, ending in a backslash when it comes from the default or from the
		/// Connect to Data Folder handler. Names such as QGquotes, Exports and ISP are appended to
		/// it directly, so a registry value without a trailing backslash yields joined names.
		/// </summary>
		private string m_strPath_Data = "";
		private string m_strSrcAppPath_DTools = "";
		
		/// <summary>
		/// Helper used throughout for message boxes, input prompts, list pickers, file-name
		/// formatting and registry reads.
		/// </summary>
		private Misc classMisc;
		/// <summary>
		/// The single quote child form. A closed form still leaves its reference here, so code that
		/// needs a live form also tests IsHandleCreated, and setFocusToFormQuote builds a new one
		/// when the handle is gone.
		/// </summary>
		private frmQuote_V2 objFrmQuote_V2 = null;
		
		/// <summary>
		/// Shared data, quote and global objects. They are public and created in Load in the order
		/// objGlobal, objData, objQuote, and objQuote receives this form in its constructor.
		/// </summary>
		public clsData objData = null;
		public clsQuote objQuote = null;
		public clsGlobal objGlobal = null;

		/// <summary>
		/// Used only during desktop startup of the OLL build, to check for and perform an online
		/// login.
		/// </summary>
		private clsLogin objLogin;
		private MenuItem menuItem1;
		private MenuItem mnuFileMSP;
		private MenuItem menuToolsData2020_GenercImportProducts;
		private MenuItem menuToolsDataExportDToolsSkuGeneric;
		private ToolStripButton btnFinalListings;
		private MenuItem menuFileFinalListings;
		#region Constructor & Destructor

		/// <summary>
		/// Builds the designer controls first, then the helpers, and publishes this instance
		/// through Program.mainForm. No database or quote objects are created here; that waits
		/// until Load has checked the database.
		/// </summary>
		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			classMisc = new Misc();
			objLogin = new clsLogin();
			Program.mainForm = this;
		}

		/// <summary>
		/// Logs an event of another form (its exception) to the program log.
		/// </summary>
		public void EventsAdd(DateTime EventTime, Exception ex, bool ErrorYN)
		{
			// The log entry title joins the form prefix with the event time, and the body is the
			// exception's full ToString text. A null exception would throw here.
			new clsLog().writeMessageToFile(ex.ToString(), m_strMsg_TITLE + ":Event " + EventTime.ToString(), ErrorYN);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Disposes the designer container, which owns the main menu and the image list.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuFileQuoteNew = new System.Windows.Forms.MenuItem();
			this.menuFileQuoteOpen = new System.Windows.Forms.MenuItem();
			this.menuFileQuoteSave = new System.Windows.Forms.MenuItem();
			this.menuFileQuoteSaveAs = new System.Windows.Forms.MenuItem();
			this.menuFileSep3 = new System.Windows.Forms.MenuItem();
			this.menuFileExport = new System.Windows.Forms.MenuItem();
			this.menuFileQuoteImport = new System.Windows.Forms.MenuItem();
			this.mnuFileMSP = new System.Windows.Forms.MenuItem();
			this.menuFileSep1 = new System.Windows.Forms.MenuItem();
			this.menuFileReports = new System.Windows.Forms.MenuItem();
			this.menuFileFinalListings = new System.Windows.Forms.MenuItem();
			this.menuFileSep2 = new System.Windows.Forms.MenuItem();
			this.menuFileExit = new System.Windows.Forms.MenuItem();
			this.menuTools = new System.Windows.Forms.MenuItem();
			this.menuToolsData = new System.Windows.Forms.MenuItem();
			this.menuToolsDataClientsImportExcel = new System.Windows.Forms.MenuItem();
			this.menuToolsDataProductsImportExcel = new System.Windows.Forms.MenuItem();
			this.menuToolsData2020 = new System.Windows.Forms.MenuItem();
			this.menuToolsData2020_Products = new System.Windows.Forms.MenuItem();
			this.menuToolsData2020_FactorList = new System.Windows.Forms.MenuItem();
			this.menuToolsData2020_GenercImportProducts = new System.Windows.Forms.MenuItem();
			this.menuToolsDataImportCadsoft = new System.Windows.Forms.MenuItem();
			this.menuDataSep2 = new System.Windows.Forms.MenuItem();
			this.menuDataDToolsPriceUpdate = new System.Windows.Forms.MenuItem();
			this.menuToolsDataExportDToolsSkuGeneric = new System.Windows.Forms.MenuItem();
			this.menuToolsDataExport = new System.Windows.Forms.MenuItem();
			this.menuDataSep1 = new System.Windows.Forms.MenuItem();
			this.menuToolsDataConnectToDataFolder = new System.Windows.Forms.MenuItem();
			this.menuToolsDataLoadDB = new System.Windows.Forms.MenuItem();
			this.menuToolsDataPurge = new System.Windows.Forms.MenuItem();
			this.menuToolsDataPurgeCustomers = new System.Windows.Forms.MenuItem();
			this.menuToolsDataPurgeProducts = new System.Windows.Forms.MenuItem();
			this.menuToolsDataPurgeVendorMfgSkus = new System.Windows.Forms.MenuItem();
			this.menuToolsSep1 = new System.Windows.Forms.MenuItem();
			this.menuToolsEditor_SOP = new System.Windows.Forms.MenuItem();
			this.menuEditor2020 = new System.Windows.Forms.MenuItem();
			this.mnuTools2020PViewer = new System.Windows.Forms.MenuItem();
			this.menuToolsKit2020 = new System.Windows.Forms.MenuItem();
			this.menuToolsGroupsEditor = new System.Windows.Forms.MenuItem();
			this.menuToolsKit = new System.Windows.Forms.MenuItem();
			this.menuToolsDataDtoolsMapper = new System.Windows.Forms.MenuItem();
			this.menuToolsQuoteImages = new System.Windows.Forms.MenuItem();
			this.menuToolsReportDesigner = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuToolsQuoteLog = new System.Windows.Forms.MenuItem();
			this.menuToolsLog = new System.Windows.Forms.MenuItem();
			this.menuToolsLogView = new System.Windows.Forms.MenuItem();
			this.menuToolsLogClear = new System.Windows.Forms.MenuItem();
			this.menuToolsLogEmail = new System.Windows.Forms.MenuItem();
			this.menuToolsSep2 = new System.Windows.Forms.MenuItem();
			this.menuToolsOptions = new System.Windows.Forms.MenuItem();
			this.menuWindow = new System.Windows.Forms.MenuItem();
			this.menuWindowCascade = new System.Windows.Forms.MenuItem();
			this.menuWindowTile = new System.Windows.Forms.MenuItem();
			this.menuWindowsOpen = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuHelpView = new System.Windows.Forms.MenuItem();
			this.menuHelpAbout = new System.Windows.Forms.MenuItem();
			this.statusBarMain = new System.Windows.Forms.StatusBar();
			this.sbPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.sbPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.sbPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnNew = new System.Windows.Forms.ToolStripButton();
			this.btnOpen = new System.Windows.Forms.ToolStripButton();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.btnFinalListings = new System.Windows.Forms.ToolStripButton();
			this.btnReports = new System.Windows.Forms.ToolStripButton();
			this.btnExport = new System.Windows.Forms.ToolStripButton();
			this.btnImport = new System.Windows.Forms.ToolStripButton();
			this.btnQuoteCustInfo = new System.Windows.Forms.ToolStripButton();
			this.btnQuoteSummary = new System.Windows.Forms.ToolStripButton();
			this.btnEditConsolidatedPrices = new System.Windows.Forms.ToolStripButton();
			this.btnQuoteDTools = new System.Windows.Forms.ToolStripButton();
			this.btnDToolsCombine = new System.Windows.Forms.ToolStripButton();
			this.btnRenoware = new System.Windows.Forms.ToolStripButton();
			this.btnMVP_EditPrices = new System.Windows.Forms.ToolStripButton();
			this.btnMVP = new System.Windows.Forms.ToolStripButton();
			this.ddBtnMode = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuMode1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMode2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMode3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMode4 = new System.Windows.Forms.ToolStripMenuItem();
			this.lblCurrentMode = new System.Windows.Forms.ToolStripLabel();
			this.lblCurrentMode2 = new System.Windows.Forms.ToolStripLabel();
			this.menuToolsDataAutoMap = new System.Windows.Forms.MenuItem();
			this.menuToolsDataAutoMapCadsoft = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.sbPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbPanel3)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile,
            this.menuTools,
            this.menuWindow,
            this.menuHelp});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileQuoteNew,
            this.menuFileQuoteOpen,
            this.menuFileQuoteSave,
            this.menuFileQuoteSaveAs,
            this.menuFileSep3,
            this.menuFileExport,
            this.menuFileQuoteImport,
            this.mnuFileMSP,
            this.menuFileSep1,
            this.menuFileReports,
            this.menuFileFinalListings,
            this.menuFileSep2,
            this.menuFileExit});
			this.menuFile.Text = "&File";
			// 
			// menuFileQuoteNew
			// 
			this.menuFileQuoteNew.Index = 0;
			this.menuFileQuoteNew.Text = "&New";
			this.menuFileQuoteNew.Click += new System.EventHandler(this.menuFileQuoteNew_Click);
			// 
			// menuFileQuoteOpen
			// 
			this.menuFileQuoteOpen.Index = 1;
			this.menuFileQuoteOpen.Text = "&Open";
			this.menuFileQuoteOpen.Click += new System.EventHandler(this.menuFileQuoteOpen_Click);
			// 
			// menuFileQuoteSave
			// 
			this.menuFileQuoteSave.Index = 2;
			this.menuFileQuoteSave.Text = "&Save";
			this.menuFileQuoteSave.Click += new System.EventHandler(this.menuFileQuoteSave_Click);
			// 
			// menuFileQuoteSaveAs
			// 
			this.menuFileQuoteSaveAs.Index = 3;
			this.menuFileQuoteSaveAs.Text = "Save&As";
			this.menuFileQuoteSaveAs.Click += new System.EventHandler(this.menuFileQuoteSaveAs_Click);
			// 
			// menuFileSep3
			// 
			this.menuFileSep3.Index = 4;
			this.menuFileSep3.Text = "-";
			// 
			// menuFileExport
			// 
			this.menuFileExport.Index = 5;
			this.menuFileExport.Text = "E&xport to POS";
			this.menuFileExport.Click += new System.EventHandler(this.menuFileExport_Click);
			// 
			// menuFileQuoteImport
			// 
			this.menuFileQuoteImport.Index = 6;
			this.menuFileQuoteImport.Text = "&Import 3rd Party Quote";
			this.menuFileQuoteImport.Click += new System.EventHandler(this.menuFileQuoteImport_Click);
			// 
			// mnuFileMSP
			// 
			this.mnuFileMSP.Index = 7;
			this.mnuFileMSP.Text = "MSP Orders";
			this.mnuFileMSP.Click += new System.EventHandler(this.mnuFileMSP_Click);
			// 
			// menuFileSep1
			// 
			this.menuFileSep1.Index = 8;
			this.menuFileSep1.Text = "-";
			// 
			// menuFileReports
			// 
			this.menuFileReports.Index = 9;
			this.menuFileReports.Text = "&Reports";
			this.menuFileReports.Click += new System.EventHandler(this.menuFileReports_Click);
			// 
			// menuFileFinalListings
			// 
			this.menuFileFinalListings.Index = 10;
			this.menuFileFinalListings.Text = "Final Listings";
			this.menuFileFinalListings.Click += new System.EventHandler(this.menuFileFinalListings_Click);
			// 
			// menuFileSep2
			// 
			this.menuFileSep2.Index = 11;
			this.menuFileSep2.Text = "-";
			// 
			// menuFileExit
			// 
			this.menuFileExit.Index = 12;
			this.menuFileExit.Text = "&Exit";
			this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
			// 
			// menuTools
			// 
			this.menuTools.Index = 1;
			this.menuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuToolsData,
            this.menuToolsSep1,
            this.menuEditor2020,
            this.menuToolsGroupsEditor,
            this.menuToolsKit,
            this.menuToolsDataDtoolsMapper,
            this.menuToolsQuoteImages,
            this.menuToolsReportDesigner,
            this.menuToolsEditor_SOP,
            this.menuItem1,
            this.menuToolsQuoteLog,
            this.menuToolsLog,
            this.menuToolsSep2,
            this.menuToolsOptions});
			this.menuTools.Text = "&Tools";
			// 
			// menuToolsData
			// 
			this.menuToolsData.Index = 0;
			this.menuToolsData.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuToolsDataClientsImportExcel,
            this.menuToolsDataProductsImportExcel,
            this.menuToolsData2020,
            this.menuToolsDataImportCadsoft,
            this.menuToolsDataAutoMap,
            this.menuDataSep2,
            this.menuDataDToolsPriceUpdate,
            this.menuToolsDataExportDToolsSkuGeneric,
            this.menuToolsDataExport,
            this.menuDataSep1,
            this.menuToolsDataConnectToDataFolder,
            this.menuToolsDataLoadDB,
            this.menuToolsDataPurge});
			this.menuToolsData.Text = "&Data";
			// 
			// menuToolsDataClientsImportExcel
			// 
			this.menuToolsDataClientsImportExcel.Index = 0;
			this.menuToolsDataClientsImportExcel.Text = "Import Customers (MS Excel)";
			this.menuToolsDataClientsImportExcel.Click += new System.EventHandler(this.menuToolsDataClientsImportExcel_Click);
			// 
			// menuToolsDataProductsImportExcel
			// 
			this.menuToolsDataProductsImportExcel.Index = 1;
			this.menuToolsDataProductsImportExcel.Tag = "";
			this.menuToolsDataProductsImportExcel.Text = "Import Products (MS Excel)";
			this.menuToolsDataProductsImportExcel.Click += new System.EventHandler(this.menuToolsDataProductsImportExcel_Click);
			// 
			// menuToolsData2020
			// 
			this.menuToolsData2020.Index = 2;
			this.menuToolsData2020.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuToolsData2020_Products,
            this.menuToolsData2020_FactorList,
            this.menuToolsData2020_GenercImportProducts});
			this.menuToolsData2020.Text = "Import 2020";
			// 
			// menuToolsData2020_Products
			// 
			this.menuToolsData2020_Products.Index = 0;
			this.menuToolsData2020_Products.Text = "Cardinal Products ";
			this.menuToolsData2020_Products.Click += new System.EventHandler(this.menuToolsData2020_Products_Click);
			// 
			// menuToolsData2020_FactorList
			// 
			this.menuToolsData2020_FactorList.Index = 1;
			this.menuToolsData2020_FactorList.Text = "Catalog Factor List";
			this.menuToolsData2020_FactorList.Click += new System.EventHandler(this.menuToolsData2020_FactorList_Click);
			// 
			// menuToolsData2020_GenercImportProducts
			// 
			this.menuToolsData2020_GenercImportProducts.Index = 2;
			this.menuToolsData2020_GenercImportProducts.Text = "Catalog Products (MS Excel)";
			this.menuToolsData2020_GenercImportProducts.Click += new System.EventHandler(this.menuToolsData2020_GenercImportProducts_Click);
			// 
			// menuToolsDataImportCadsoft
			// 
			this.menuToolsDataImportCadsoft.Index = 3;
			this.menuToolsDataImportCadsoft.Text = "Import Cad&Soft Catalog";
			this.menuToolsDataImportCadsoft.Click += new System.EventHandler(this.menuToolsDataImportCadsoft_Click);
			// 
			// menuDataSep2
			// 
			this.menuDataSep2.Index = 5;
			this.menuDataSep2.Text = "-";
			// 
			// menuDataDToolsPriceUpdate
			// 
			this.menuDataDToolsPriceUpdate.Index = 6;
			this.menuDataDToolsPriceUpdate.Text = "Create D&Tools Price Update File";
			this.menuDataDToolsPriceUpdate.Click += new System.EventHandler(this.menuDataDToolsPriceUpdate_Click);
			// 
			// menuToolsDataExportDToolsSkuGeneric
			// 
			this.menuToolsDataExportDToolsSkuGeneric.Index = 7;
			this.menuToolsDataExportDToolsSkuGeneric.Text = "Create QG Products from DTools";
			this.menuToolsDataExportDToolsSkuGeneric.Click += new System.EventHandler(this.menuToolsDataExportDToolsSkuGeneric_Click);
			// 
			// menuToolsDataExport
			// 
			this.menuToolsDataExport.Index = 8;
			this.menuToolsDataExport.Text = "&Export User Products (MS Excel)";
			this.menuToolsDataExport.Click += new System.EventHandler(this.menuToolsDataExport_Click);
			// 
			// menuDataSep1
			// 
			this.menuDataSep1.Index = 9;
			this.menuDataSep1.Text = "-";
			// 
			// menuToolsDataConnectToDataFolder
			// 
			this.menuToolsDataConnectToDataFolder.Index = 10;
			this.menuToolsDataConnectToDataFolder.Text = "Connect to Data Folder";
			this.menuToolsDataConnectToDataFolder.Click += new System.EventHandler(this.menuToolsDataConnectToDataFolder_Click);
			// 
			// menuToolsDataLoadDB
			// 
			this.menuToolsDataLoadDB.Index = 11;
			this.menuToolsDataLoadDB.Text = "L&oad DataBase";
			this.menuToolsDataLoadDB.Click += new System.EventHandler(this.menuToolsDataLoadDB_Click);
			// 
			// menuToolsDataPurge
			// 
			this.menuToolsDataPurge.Index = 12;
			this.menuToolsDataPurge.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuToolsDataPurgeCustomers,
            this.menuToolsDataPurgeProducts,
            this.menuToolsDataPurgeVendorMfgSkus});
			this.menuToolsDataPurge.Text = "Purge";
			// 
			// menuToolsDataPurgeCustomers
			// 
			this.menuToolsDataPurgeCustomers.Index = 0;
			this.menuToolsDataPurgeCustomers.Text = "Customers";
			this.menuToolsDataPurgeCustomers.Click += new System.EventHandler(this.menuToolsDataPurgeCustomers_Click);
			// 
			// menuToolsDataPurgeProducts
			// 
			this.menuToolsDataPurgeProducts.Index = 1;
			this.menuToolsDataPurgeProducts.Text = "Products";
			this.menuToolsDataPurgeProducts.Click += new System.EventHandler(this.menuToolsDataPurgeProducts_Click);
			// 
			// menuToolsDataPurgeVendorMfgSkus
			// 
			this.menuToolsDataPurgeVendorMfgSkus.Index = 2;
			this.menuToolsDataPurgeVendorMfgSkus.Text = "Vendor to Mfg Skus";
			this.menuToolsDataPurgeVendorMfgSkus.Click += new System.EventHandler(this.menuToolsDataPurgeVendorMfgSkus_Click);
			// 
			// menuToolsSep1
			// 
			this.menuToolsSep1.Index = 1;
			this.menuToolsSep1.Text = "-";
			// 
			// menuToolsEditor_SOP
			// 
			this.menuToolsEditor_SOP.Index = 8;
			this.menuToolsEditor_SOP.Text = "&Special Order Product Mapper Editor";
			this.menuToolsEditor_SOP.Click += new System.EventHandler(this.menuToolsEditor_SOP_Click);
			// 
			// menuEditor2020
			// 
			this.menuEditor2020.Index = 2;
			this.menuEditor2020.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuTools2020PViewer,
            this.menuToolsKit2020});
			this.menuEditor2020.Text = "2020 Kitchen Editors";
			// 
			// mnuTools2020PViewer
			// 
			this.mnuTools2020PViewer.Index = 0;
			this.mnuTools2020PViewer.Text = "2020 Product &Viewer";
			this.mnuTools2020PViewer.Click += new System.EventHandler(this.mnuTools2020PViewer_Click);
			// 
			// menuToolsKit2020
			// 
			this.menuToolsKit2020.Index = 1;
			this.menuToolsKit2020.Text = "2020 Kit Editor";
			this.menuToolsKit2020.Click += new System.EventHandler(this.menuToolsKit2020_Click);
			// 
			// menuToolsGroupsEditor
			// 
			this.menuToolsGroupsEditor.Index = 3;
			this.menuToolsGroupsEditor.Text = "&Groups Editor";
			this.menuToolsGroupsEditor.Click += new System.EventHandler(this.menuToolsGroupsEditor_Click);
			// 
			// menuToolsKit
			// 
			this.menuToolsKit.Index = 4;
			this.menuToolsKit.Text = "&Kit Editor";
			this.menuToolsKit.Click += new System.EventHandler(this.menuToolsKit_Click);
			// 
			// menuToolsDataDtoolsMapper
			// 
			this.menuToolsDataDtoolsMapper.Index = 5;
			this.menuToolsDataDtoolsMapper.Text = "Product &Mapper Editor";
			this.menuToolsDataDtoolsMapper.Click += new System.EventHandler(this.menuToolsDataDtoolsMapper_Click);
			// 
			// menuToolsQuoteImages
			// 
			this.menuToolsQuoteImages.Index = 6;
			this.menuToolsQuoteImages.Text = "Quote &Images Editor";
			this.menuToolsQuoteImages.Click += new System.EventHandler(this.menuToolsQuoteImages_Click);
			// 
			// menuToolsReportDesigner
			// 
			this.menuToolsReportDesigner.Index = 7;
			this.menuToolsReportDesigner.Text = "&Report Designer";
			this.menuToolsReportDesigner.Click += new System.EventHandler(this.menuToolsReportDesigner_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 9;
			this.menuItem1.Text = "-";
			// 
			// menuToolsQuoteLog
			// 
			this.menuToolsQuoteLog.Index = 10;
			this.menuToolsQuoteLog.Text = "&Quote Log";
			this.menuToolsQuoteLog.Click += new System.EventHandler(this.menuToolsQuoteLog_Click);
			// 
			// menuToolsLog
			// 
			this.menuToolsLog.Index = 11;
			this.menuToolsLog.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuToolsLogView,
            this.menuToolsLogClear,
            this.menuToolsLogEmail});
			this.menuToolsLog.Text = "&Program Log";
			// 
			// menuToolsLogView
			// 
			this.menuToolsLogView.Index = 0;
			this.menuToolsLogView.Text = "View";
			this.menuToolsLogView.Click += new System.EventHandler(this.menuToolsLogView_Click);
			// 
			// menuToolsLogClear
			// 
			this.menuToolsLogClear.Index = 1;
			this.menuToolsLogClear.Text = "Clear";
			this.menuToolsLogClear.Click += new System.EventHandler(this.menuToolsLogClear_Click);
			// 
			// menuToolsLogEmail
			// 
			this.menuToolsLogEmail.Index = 2;
			this.menuToolsLogEmail.Text = "E-Mail";
			this.menuToolsLogEmail.Click += new System.EventHandler(this.menuToolsLogEmail_Click);
			// 
			// menuToolsSep2
			// 
			this.menuToolsSep2.Index = 12;
			this.menuToolsSep2.Text = "-";
			// 
			// menuToolsOptions
			// 
			this.menuToolsOptions.Index = 13;
			this.menuToolsOptions.Text = "&Options";
			this.menuToolsOptions.Click += new System.EventHandler(this.menuToolsOptions_Click);
			// 
			// menuWindow
			// 
			this.menuWindow.Enabled = false;
			this.menuWindow.Index = 2;
			this.menuWindow.MdiList = true;
			this.menuWindow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuWindowCascade,
            this.menuWindowTile,
            this.menuWindowsOpen});
			this.menuWindow.Text = "Window";
			this.menuWindow.Visible = false;
			// 
			// menuWindowCascade
			// 
			this.menuWindowCascade.Enabled = false;
			this.menuWindowCascade.Index = 0;
			this.menuWindowCascade.Text = "&Cascade";
			this.menuWindowCascade.Visible = false;
			this.menuWindowCascade.Click += new System.EventHandler(this.menuWindowCascade_Click);
			// 
			// menuWindowTile
			// 
			this.menuWindowTile.Enabled = false;
			this.menuWindowTile.Index = 1;
			this.menuWindowTile.Text = "&Tile";
			this.menuWindowTile.Visible = false;
			this.menuWindowTile.Click += new System.EventHandler(this.menuWindowTile_Click);
			// 
			// menuWindowsOpen
			// 
			this.menuWindowsOpen.Enabled = false;
			this.menuWindowsOpen.Index = 2;
			this.menuWindowsOpen.MdiList = true;
			this.menuWindowsOpen.Text = "Open Windows";
			this.menuWindowsOpen.Visible = false;
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 3;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuHelpView,
            this.menuHelpAbout});
			this.menuHelp.Text = "&Help";
			// 
			// menuHelpView
			// 
			this.menuHelpView.Index = 0;
			this.menuHelpView.Text = "&View Help";
			this.menuHelpView.Click += new System.EventHandler(this.menuHelpView_Click);
			// 
			// menuHelpAbout
			// 
			this.menuHelpAbout.Index = 1;
			this.menuHelpAbout.Text = "&About";
			this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
			// 
			// statusBarMain
			// 
			this.statusBarMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statusBarMain.Location = new System.Drawing.Point(0, 491);
			this.statusBarMain.Name = "statusBarMain";
			this.statusBarMain.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.sbPanel1,
            this.sbPanel2,
            this.sbPanel3});
			this.statusBarMain.ShowPanels = true;
			this.statusBarMain.Size = new System.Drawing.Size(736, 26);
			this.statusBarMain.TabIndex = 1;
			// 
			// sbPanel1
			// 
			this.sbPanel1.Name = "sbPanel1";
			this.sbPanel1.Width = 350;
			// 
			// sbPanel2
			// 
			this.sbPanel2.Name = "sbPanel2";
			this.sbPanel2.Width = 300;
			// 
			// sbPanel3
			// 
			this.sbPanel3.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.sbPanel3.Name = "sbPanel3";
			this.sbPanel3.Width = 200;
			// 
			// imageListButtons
			// 
			this.imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
			this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListButtons.Images.SetKeyName(0, "");
			this.imageListButtons.Images.SetKeyName(1, "");
			this.imageListButtons.Images.SetKeyName(2, "");
			this.imageListButtons.Images.SetKeyName(3, "");
			this.imageListButtons.Images.SetKeyName(4, "");
			this.imageListButtons.Images.SetKeyName(5, "");
			this.imageListButtons.Images.SetKeyName(6, "");
			this.imageListButtons.Images.SetKeyName(7, "");
			this.imageListButtons.Images.SetKeyName(8, "");
			this.imageListButtons.Images.SetKeyName(9, "");
			this.imageListButtons.Images.SetKeyName(10, "");
			this.imageListButtons.Images.SetKeyName(11, "");
			this.imageListButtons.Images.SetKeyName(12, "");
			this.imageListButtons.Images.SetKeyName(13, "db.ico");
			this.imageListButtons.Images.SetKeyName(14, "dBase.ico");
			this.imageListButtons.Images.SetKeyName(15, "ReportDesigner.png");
			this.imageListButtons.Images.SetKeyName(16, "cellphone.ico");
			this.imageListButtons.Images.SetKeyName(17, "CustInfo.png");
			this.imageListButtons.Images.SetKeyName(18, "QuoteSummary.png");
			this.imageListButtons.Images.SetKeyName(19, "DTools.png");
			this.imageListButtons.Images.SetKeyName(20, "Mode1.png");
			this.imageListButtons.Images.SetKeyName(21, "Mode2.png");
			this.imageListButtons.Images.SetKeyName(22, "Mode3.png");
			this.imageListButtons.Images.SetKeyName(23, "Mode4.png");
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnOpen,
            this.btnSave,
            this.btnFinalListings,
            this.btnReports,
            this.btnExport,
            this.btnImport,
            this.btnQuoteCustInfo,
            this.btnQuoteSummary,
            this.btnEditConsolidatedPrices,
            this.btnQuoteDTools,
            this.btnDToolsCombine,
            this.btnRenoware,
            this.btnMVP_EditPrices,
            this.btnMVP,
            this.ddBtnMode,
            this.lblCurrentMode,
            this.lblCurrentMode2});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(736, 27);
			this.toolStrip1.TabIndex = 4;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btnNew
			// 
			this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
			this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnNew.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(24, 24);
			this.btnNew.Text = "New";
			this.btnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnNew.ToolTipText = "New Quote";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
			this.btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOpen.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(24, 24);
			this.btnOpen.Text = "Open";
			this.btnOpen.ToolTipText = "Open Quote";
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnSave
			// 
			this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSave.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(24, 24);
			this.btnSave.Text = "Save";
			this.btnSave.ToolTipText = "Save Quote";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnFinalListings
			// 
			this.btnFinalListings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFinalListings.Image = ((System.Drawing.Image)(resources.GetObject("btnFinalListings.Image")));
			this.btnFinalListings.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFinalListings.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
			this.btnFinalListings.Name = "btnFinalListings";
			this.btnFinalListings.Size = new System.Drawing.Size(24, 24);
			this.btnFinalListings.Text = "FinalListings";
			this.btnFinalListings.ToolTipText = "Final Listings";
			this.btnFinalListings.Click += new System.EventHandler(this.btnFinalListings_Click);
			// 
			// btnReports
			// 
			this.btnReports.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnReports.Image = ((System.Drawing.Image)(resources.GetObject("btnReports.Image")));
			this.btnReports.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnReports.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnReports.Name = "btnReports";
			this.btnReports.Size = new System.Drawing.Size(24, 24);
			this.btnReports.Text = "Reports";
			this.btnReports.Click += new System.EventHandler(this.btnReports_Click);
			// 
			// btnExport
			// 
			this.btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Image")));
			this.btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnExport.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(24, 24);
			this.btnExport.Text = "Export";
			this.btnExport.ToolTipText = "Export Quote";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnImport
			// 
			this.btnImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
			this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnImport.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(24, 24);
			this.btnImport.Text = "Import";
			this.btnImport.ToolTipText = "Import 3rd Party BOM";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnQuoteCustInfo
			// 
			this.btnQuoteCustInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnQuoteCustInfo.Image = ((System.Drawing.Image)(resources.GetObject("btnQuoteCustInfo.Image")));
			this.btnQuoteCustInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnQuoteCustInfo.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
			this.btnQuoteCustInfo.Name = "btnQuoteCustInfo";
			this.btnQuoteCustInfo.Size = new System.Drawing.Size(24, 24);
			this.btnQuoteCustInfo.Text = "Quote Customer Information";
			this.btnQuoteCustInfo.Click += new System.EventHandler(this.btnQuoteCustInfo_Click);
			// 
			// btnQuoteSummary
			// 
			this.btnQuoteSummary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnQuoteSummary.Image = ((System.Drawing.Image)(resources.GetObject("btnQuoteSummary.Image")));
			this.btnQuoteSummary.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnQuoteSummary.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnQuoteSummary.Name = "btnQuoteSummary";
			this.btnQuoteSummary.Size = new System.Drawing.Size(24, 24);
			this.btnQuoteSummary.Text = "Quote Summary";
			this.btnQuoteSummary.Click += new System.EventHandler(this.btnQuoteSummary_Click);
			// 
			// btnEditConsolidatedPrices
			// 
			this.btnEditConsolidatedPrices.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnEditConsolidatedPrices.Image = ((System.Drawing.Image)(resources.GetObject("btnEditConsolidatedPrices.Image")));
			this.btnEditConsolidatedPrices.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEditConsolidatedPrices.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnEditConsolidatedPrices.Name = "btnEditConsolidatedPrices";
			this.btnEditConsolidatedPrices.Size = new System.Drawing.Size(24, 24);
			this.btnEditConsolidatedPrices.Text = "EditConsolidatedPrices";
			this.btnEditConsolidatedPrices.ToolTipText = "Edit Consolidated Product Prices";
			this.btnEditConsolidatedPrices.Click += new System.EventHandler(this.btnEditConsolidatedPrices_Click);
			// 
			// btnQuoteDTools
			// 
			this.btnQuoteDTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnQuoteDTools.Image = ((System.Drawing.Image)(resources.GetObject("btnQuoteDTools.Image")));
			this.btnQuoteDTools.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnQuoteDTools.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnQuoteDTools.Name = "btnQuoteDTools";
			this.btnQuoteDTools.Size = new System.Drawing.Size(24, 24);
			this.btnQuoteDTools.Text = "DTools Information";
			this.btnQuoteDTools.Click += new System.EventHandler(this.btnQuoteDTools_Click);
			// 
			// btnDToolsCombine
			// 
			this.btnDToolsCombine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDToolsCombine.Image = ((System.Drawing.Image)(resources.GetObject("btnDToolsCombine.Image")));
			this.btnDToolsCombine.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDToolsCombine.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnDToolsCombine.Name = "btnDToolsCombine";
			this.btnDToolsCombine.Size = new System.Drawing.Size(24, 24);
			this.btnDToolsCombine.Text = "Combine Quotes";
			this.btnDToolsCombine.ToolTipText = "Add to existing DTools Quote";
			this.btnDToolsCombine.Click += new System.EventHandler(this.btnDToolsCombine_Click);
			// 
			// btnRenoware
			// 
			this.btnRenoware.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnRenoware.ForeColor = System.Drawing.Color.Blue;
			this.btnRenoware.Image = ((System.Drawing.Image)(resources.GetObject("btnRenoware.Image")));
			this.btnRenoware.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRenoware.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnRenoware.Name = "btnRenoware";
			this.btnRenoware.Size = new System.Drawing.Size(117, 24);
			this.btnRenoware.Text = "Installed Sales+";
			this.btnRenoware.ToolTipText = "create an ISP File";
			this.btnRenoware.Click += new System.EventHandler(this.btnRenoware_Click);
			// 
			// btnMVP_EditPrices
			// 
			this.btnMVP_EditPrices.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMVP_EditPrices.Image = ((System.Drawing.Image)(resources.GetObject("btnMVP_EditPrices.Image")));
			this.btnMVP_EditPrices.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMVP_EditPrices.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnMVP_EditPrices.Name = "btnMVP_EditPrices";
			this.btnMVP_EditPrices.Size = new System.Drawing.Size(24, 24);
			this.btnMVP_EditPrices.Text = "Edit Prices";
			this.btnMVP_EditPrices.ToolTipText = "Edit Consolidated Door Prices";
			this.btnMVP_EditPrices.Click += new System.EventHandler(this.btnMVP_EditPrices_Click);
			// 
			// btnMVP
			// 
			this.btnMVP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMVP.Image = ((System.Drawing.Image)(resources.GetObject("btnMVP.Image")));
			this.btnMVP.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMVP.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnMVP.Name = "btnMVP";
			this.btnMVP.Size = new System.Drawing.Size(24, 24);
			this.btnMVP.Text = "MVP";
			this.btnMVP.ToolTipText = "Upload Quote to MVP";
			this.btnMVP.Click += new System.EventHandler(this.btnMVP_Click);
			// 
			// ddBtnMode
			// 
			this.ddBtnMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.ddBtnMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMode1,
            this.mnuMode2,
            this.mnuMode3,
            this.mnuMode4});
			this.ddBtnMode.Image = ((System.Drawing.Image)(resources.GetObject("ddBtnMode.Image")));
			this.ddBtnMode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ddBtnMode.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
			this.ddBtnMode.Name = "ddBtnMode";
			this.ddBtnMode.Size = new System.Drawing.Size(54, 24);
			this.ddBtnMode.Text = "View";
			this.ddBtnMode.ToolTipText = "Grid Views";
			// 
			// mnuMode1
			// 
			this.mnuMode1.Name = "mnuMode1";
			this.mnuMode1.Size = new System.Drawing.Size(129, 24);
			this.mnuMode1.Text = "Mode 1";
			this.mnuMode1.Click += new System.EventHandler(this.mnuMode1_Click);
			// 
			// mnuMode2
			// 
			this.mnuMode2.Name = "mnuMode2";
			this.mnuMode2.Size = new System.Drawing.Size(129, 24);
			this.mnuMode2.Text = "Mode 2";
			this.mnuMode2.Click += new System.EventHandler(this.mnuMode2_Click);
			// 
			// mnuMode3
			// 
			this.mnuMode3.Name = "mnuMode3";
			this.mnuMode3.Size = new System.Drawing.Size(129, 24);
			this.mnuMode3.Text = "Mode 3";
			this.mnuMode3.Click += new System.EventHandler(this.mnuMode3_Click);
			// 
			// mnuMode4
			// 
			this.mnuMode4.Name = "mnuMode4";
			this.mnuMode4.Size = new System.Drawing.Size(129, 24);
			this.mnuMode4.Text = "Mode 4";
			this.mnuMode4.Click += new System.EventHandler(this.mnuMode4_Click);
			// 
			// lblCurrentMode
			// 
			this.lblCurrentMode.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lblCurrentMode.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
			this.lblCurrentMode.Name = "lblCurrentMode";
			this.lblCurrentMode.Size = new System.Drawing.Size(96, 20);
			this.lblCurrentMode.Text = "Current View:";
			// 
			// lblCurrentMode2
			// 
			this.lblCurrentMode2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblCurrentMode2.Name = "lblCurrentMode2";
			this.lblCurrentMode2.Size = new System.Drawing.Size(0, 0);
			// 
			// menuToolsDataAutoMap
			// 
			this.menuToolsDataAutoMap.Index = 4;
			this.menuToolsDataAutoMap.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuToolsDataAutoMapCadsoft});
			this.menuToolsDataAutoMap.Text = "AutoMap Products";
			// 
			// menuToolsDataAutoMapCadsoft
			// 
			this.menuToolsDataAutoMapCadsoft.Index = 0;
			this.menuToolsDataAutoMapCadsoft.Text = "Cadsoft";
			this.menuToolsDataAutoMapCadsoft.Click += new System.EventHandler(this.menuToolsDataAutoMapCadsoft_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(736, 517);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusBarMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Quote Generator";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMain_KeyPress);
			((System.ComponentModel.ISupportInitialize)(this.sbPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbPanel3)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#endregion

		#region Main Code

		/// <summary>
		/// Windows Forms and the common file and folder dialogs used by the handlers need a
		/// single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				// Copies every argument into the static list as given. Parsing and upper-casing
				// happen later in frmMain_Load.
				foreach (string strArg in args)
				{
					arrLstCommandParameters.Add(strArg);
				}
			}
			catch (Exception ex)
			{
				// Shows only the exception text; startup continues with whatever arguments were
				// copied before the failure.
				MessageBox.Show(ex.Message, "frmMain:Main Parameters");
			}

			// Blocks until the main form closes or Application.Exit is called. frmMain_Load runs
			// inside this call when the form is first shown.
			Application.Run(new frmMain());
		}

		#endregion

		#region Form Events Code
		/// <summary>
		/// Startup order matters: clear the log, set paths and folders, validate the database,
		/// parse switches, build objGlobal, objData and objQuote, log the settings, then take
		/// either the desktop path or the caller path. Several steps set termAppYN instead of
		/// stopping, and one block at the end builds the termination message from the collected
		/// flags.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// Failure flags gathered during startup. Each one adds a line to the single
			// termination message assembled after all loading steps.
			bool termAppYN = false;
			bool invalidParamYN = false;
			bool otherErrorYN = false;
			bool importErrorYN = false;
			bool alreadyRunningYN = false;

			// Reset before validation, because the database loader may set it while it is invoked
			// through PerformClick below.
			ERROR_DatabaseNotLoadedYN = false;

			string versionCurrent="";

			Cursor.Current = Cursors.WaitCursor;

			try
			{
				AppLoadingYN = true;
				
				// Clearing the log at start means the log only covers the current session.
				// START_LOG below then writes the version and switches at its top.
				clsLog objLog = new clsLog();
				objLog.clearLogFile();

				// SetPaths must run before anything that builds paths from m_strPath_Data, such as
				// the saved-quote search and export folders.
				SetPaths();
				createSubFolders();
				//***************************
				//Check for valid QG Database
				//***************************
				clsDB_SQL objDB = new clsDB_SQL();

				// Three outcomes: the database file is missing, it exists but fails validation, or
				// it validates but dbValidate reports it needs conversion. Each failure ends in
				// the Load Database dialog.
				if (System.IO.File.Exists(objDB.dbPathName))
				{
					// On failure the loader runs synchronously through PerformClick while
					// AppLoadingYN is true. A cancelled or bad choice there sets
					// ERROR_DatabaseNotLoadedYN, which is checked once validation is finished.
					if (!objDB.ValidateDbase(sbPanel1))
					{
						m_strMsg = "Database could not be Validated !";
						m_strMsg = m_strMsg + "\nSelect another Database.";
						classMisc.displayMessage(m_strMsg, "Validate Data", true, true);
						this.menuToolsDataLoadDB.PerformClick();
					}

					//***************************************************
					//Check to ensure that everything is on the same copy
					//***************************************************
					clsDB_Convert objDBC = new clsDB_Convert();
					// dbValidate false means the file must be converted before use. The user is
					// told first, because conversion time depends on the amount of data.
					if ( !objDBC.dbValidate)
					{
						m_strMsg = "This version of QG uses a New Database.";
						m_strMsg = m_strMsg + "\nThe current Database will need to be";
						m_strMsg = m_strMsg + "\nConverted before continuing. Time to";
						m_strMsg = m_strMsg + "\nconvert depends on the amount of Data.";
						System.Windows.Forms.MessageBox.Show(m_strMsg, "Convert Database", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);

						//-------------------------------------
						//Do a last minute update before trying
						//the Convert
						//-------------------------------------
						clsDbase objDBA = new clsDbase();
						// Attempts to bring the older database up to its latest layout before
						// converting. A failure only warns, and conversion still goes ahead.
						if (!objDBA.checkDBversion(sbPanel1))
						{
							m_strMsg = "Access Database could not be Updated to latest version !";
							m_strMsg = m_strMsg + "\nQG will continue with Converting to the New Database.";
							classMisc.displayMessage(m_strMsg, "Convert Database", true, true);
						}
						
						//-------------------
						//Convert Database
						//-------------------
						Cursor.Current = Cursors.WaitCursor;
						sbPanel1.Text = "Converting Database !";

						// A failed conversion sends the user to pick a database file, just like a
						// failed validation.
						if (!objDBC.dbConvert)
						{
							Cursor.Current = Cursors.Default;
							sbPanel1.Text = "";

							m_strMsg = "Errors occured Converting to New Database !";
							m_strMsg = m_strMsg + "\nSelect a valid QG .sdf Database to continue.";
							classMisc.displayMessage(m_strMsg, "Convert Database", true, true);
							this.menuToolsDataLoadDB.PerformClick();
						}

						Cursor.Current = Cursors.Default;
						sbPanel1.Text = "";
					}
				}
				else
				{
					// No database at the expected path: the message includes that path, and the
					// user is asked to pick a file.
					m_strMsg = "Database not found !";
					m_strMsg = m_strMsg + "\n(Path set to:\n" + objDB.dbPathName + ")";
					m_strMsg = m_strMsg + "\n\nSelect a Database.";
					classMisc.displayMessage(m_strMsg, "Validate Data", true, true);
					this.menuToolsDataLoadDB.PerformClick();
				}

				//***************************
				//End Database Validation
				//***************************
				if (ERROR_DatabaseNotLoadedYN)
				{
						// Application.Exit does not stop this method, so Load returns here
						// and the message loop ends.
						System.Windows.Forms.Application.Exit();
						return;
				}

				//***********************
				//Get Command parameters
				//***********************
				strParam1 = "";
				// All eight switches start empty, so a switch that is not given reads as "" rather
				// than null in the Length and ToUpper checks below.
				strParam2 = "";
				strParam3 = "";
				strParam4 = "";
				strParam5 = "";
				strParam6 = "";
				strParam7 = "";
				strParam8 = "";

				IEnumerator myEnumerator = arrLstCommandParameters.GetEnumerator();
				string valueStr;
				// Every argument is checked against all eight prefixes. A later duplicate of the
				// same switch overwrites the earlier value.
				while ( myEnumerator.MoveNext() )
				{
					valueStr = "";
					valueStr = myEnumerator.Current.ToString();
					valueStr.Trim();
					// The whole argument is upper-cased before matching, so "/p2=c:\q\a.xml"
					// matches the /P2= test and stores "C:\Q\A.XML". File paths and names taken
					// from the switches therefore reach the quote upper-cased.
					valueStr = valueStr.ToUpper();
					
					if (valueStr.StartsWith("/P1="))
					{
						// Each prefix is exactly four characters, so Remove(0,4) leaves only the
						// value. For example, "/P4=MVPORDER" gives "MVPORDER".
						strParam1 = valueStr.Remove(0,4);
					}
					if (valueStr.StartsWith("/P2="))
					{
						strParam2 = valueStr.Remove(0,4);
					}
					if (valueStr.StartsWith("/P3="))
					{
						strParam3 = valueStr.Remove(0,4);
					}
					if (valueStr.StartsWith("/P4="))
					{
						strParam4 = valueStr.Remove(0,4);
					}
					if (valueStr.StartsWith("/P5="))
					{
						strParam5 = valueStr.Remove(0,4);
					}
					if (valueStr.StartsWith("/P6="))
					{
						strParam6 = valueStr.Remove(0,4);
					}
					if (valueStr.StartsWith("/P7="))
					{
						strParam7 = valueStr.Remove(0,4);
					}
					if (valueStr.StartsWith("/P8="))
					{
						strParam8 = valueStr.Remove(0,4);
					}
				}

				//*****************************************
				//Set default parameters if not provided
				//*****************************************
				if (strParam6.Length==0) {
					// A missing display mode defaults to MAXIMIZE, so caller-launched sessions
					// show full size unless P6 asks for something else.
					strParam6="MAXIMIZE";
				}

				bool defaultParametersYN = false;
				// Desktop mode is chosen only by P1 to P5 all being empty. P6 to P8 do not count,
				// and in desktop mode P7 and P8 are replaced a few lines below anyway.
				if (strParam1.Length==0 &&	strParam2.Length==0 &&	
					strParam3.Length==0 && strParam4.Length==0 && strParam5.Length==0){
					defaultParametersYN = true;
				}
				
				//********************
				//Create Global OBJECT
				//********************
				objGlobal = new clsGlobal();

				if (defaultParametersYN)
				{
					// The source application path is looked up only when objGlobal has none
					// stored.
					if (String.IsNullOrEmpty(objGlobal.strSrcAppPath))
					{
						objGlobal.strSrcAppPath = objGlobal.GET_DTOOLS_PATH(true);
					}
					// In desktop mode P7 and P8 are overwritten with the derived source path and
					// its Material subfolder. For example, a source path of D:\App gives a
					// material folder of D:\App\Material.
					strParam7 = objGlobal.strSrcAppPath;

					objGlobal.strDToolsMaterialFolderPath = objGlobal.strSrcAppPath + "\\Material";
					strParam8 = objGlobal.strDToolsMaterialFolderPath;
				}

				//***************************
				//Create data object
				//***************************
				objData = new clsData(strParam7, strParam8);

				
				// The quote object is created after objData, and after P7 and P8 have their final
				// desktop values, because clsData is built from those two strings.
				objQuote = new clsQuote(this);

				//**************************************
				//Display  Command parameters
				//**************************************
				clsVersion objVersion = new clsVersion();
				// The build code returned here (DTC, DTF, OLL or another value) drives the feature
				// gates in this method, in setup_frmMain and in the Open handler.
				versionCurrent = objVersion.CompilerVersion;

				m_strMsg = "Version = ";
				m_strMsg = m_strMsg + versionCurrent + "\n";
				m_strMsg = m_strMsg + "Param1 = " + strParam1 + "\n";
				m_strMsg = m_strMsg + "Param2 = " + strParam2 + "\n";
				m_strMsg = m_strMsg + "Param3 = " + strParam3 + "\n";
				m_strMsg = m_strMsg + "Param4 = " + strParam4 + "\n";
				m_strMsg = m_strMsg + "Param5 = " + strParam5 + "\n";
				m_strMsg = m_strMsg + "Param6 = " + strParam6 + "\n";
				m_strMsg = m_strMsg + "Param7 = " + strParam7 + "\n";
				m_strMsg = m_strMsg + "Param8 = " + strParam8;

				// Writes the version and all eight switch values as the first entry of the newly
				// cleared log.
				objLog.START_LOG(m_strMsg);

				//******************************
				//Check Zenvono App exists
				//if OLL or DesignTools
				//******************************
				Cursor.Current = Cursors.WaitCursor;

				if (defaultParametersYN)
				{
					// The DTC and DTF builds need a companion application to be installed. Without
					// it, startup is marked for termination with the "other error" text.
					if (objVersion.CompilerVersion.ToUpper() == "DTC" 
						|| 	objVersion.CompilerVersion.ToUpper() == "DTF")
					{
						//*****************************
						//Installed by DesignTools ?
						//*****************************
						bool foundOSEYN;
						foundOSEYN = objVersion.Zenvono3rdPartyAppExistsYN;
						if (!foundOSEYN)
						{
							termAppYN = true;
							otherErrorYN = true;
						}
					}

					if (objVersion.CompilerVersion.ToUpper() == "OLL")
					{
						// Only the OLL build in desktop mode asks for an online login, and only
						// when no user is already logged in. Automatic login and remembered login
						// are both switched off first.
						if (!objLogin.IsUserLoggedIn)
						{
							objLogin.AutomaticallyLogin = false;
							objLogin.RememberLogin = false;
							objLogin.Login();
							// The response code is compared as upper-cased text. Codes not listed
							// in the switch leave termAppYN unchanged, so startup continues.
							string respStr = objLogin.LoginResponseObject.ResponseCode.ToString();

							switch (respStr.ToUpper())
			                {
			                    // Two codes let the session continue. Every other listed code
			                    // shows a message, logs the user out and marks startup for
			                    // termination.
			                    case "NODE_ACCEPTED":
			                        break;

			                    case "ALREADY_IN":
			                        break;

			                    case "OVER_MAX_USER":
									m_strMsg = "Maximum users for this Account already reached !";
									MessageBox.Show(m_strMsg, "OL Login", MessageBoxButtons.OK, MessageBoxIcon.Information);
			                        objLogin.LogOut();
									termAppYN = true;
			                        break;

			                    case "0":
									m_strMsg = "Login Cancelled !";
									MessageBox.Show(m_strMsg, "OL Login", MessageBoxButtons.OK, MessageBoxIcon.Information);
			                        objLogin.LogOut();
									termAppYN = true;
			                        break;

			                    case "INCORRECT_LOGIN":
			                    case "INCORRECT_PASS":
									m_strMsg = "Login un-successful !";
									MessageBox.Show(m_strMsg, "OL Login", MessageBoxButtons.OK, MessageBoxIcon.Information);
			                        objLogin.LogOut();
									termAppYN = true;
			                        break;

			                    case "INCORRECT_VERSION":
			                    case "INCOMPATIBLE_VERSION":
			                    case "CHECK_FAILED":
			                    case "UNKNOWN_REQUEST":
			                    case "SERVER_ERROR":
									m_strMsg = "Error: " + respStr;
									MessageBox.Show(m_strMsg, "OL Login", MessageBoxButtons.OK, MessageBoxIcon.Information);
			                        objLogin.LogOut();
									termAppYN = true;
			                        break;
			                }
							
						}
					}

					// A desktop session has no caller, so every source and destination field on
					// the quote is blank. The calling app is set to DESKTOP, which later handlers
					// test for.
					objQuote.QuoteCallingApp = "DESKTOP";
					objQuote.QuoteSourceFile = "";
					objQuote.QuoteDestinationFolder = "";
					objQuote.QuoteSourceApp = "";
					objQuote.QuoteDestinationApp = "";

					// Desktop sessions are always maximized whatever P6 says. setup_frmMain reads
					// this flag right after.
					frmMainRunningMaximizedYN = true;

					setup_frmMain(objQuote.QuoteCallingApp);

				}
				else
				{
					//***************************************
					//Get Command parameters
					//***************************************

					if (strParam1.ToUpper()=="LUXPEDITER" || strParam1.ToUpper()=="DESIGNTOOLS")
					{
						objQuote.QuoteCallingApp = strParam1;
						objQuote.QuoteSourceFile = strParam2;
						objQuote.QuoteDestinationFolder = strParam3;
						objQuote.QuoteSourceApp = strParam4;
						objQuote.QuoteDestinationApp = strParam5;
						// P6 is compared upper-cased. Any value other than MAXIMIZE gives the
						// small, bare window.
						if (strParam6.ToUpper()=="MAXIMIZE")
						{
							frmMainRunningMaximizedYN = true;
						}
						else
						{
							frmMainRunningMaximizedYN = false;
						}

						// The caller's P7 and P8 replace the global paths. If P7 is empty the path
						// is looked up, but the material folder is left as P8 gave it.
						objGlobal.strSrcAppPath = strParam7;
						objGlobal.strDToolsMaterialFolderPath = strParam8;
						if (String.IsNullOrEmpty(objGlobal.strSrcAppPath))
						{
							objGlobal.strSrcAppPath = objGlobal.GET_DTOOLS_PATH(true);
						}
					}
					else
					{
						invalidParamYN = true;
						termAppYN = true;
					}

					//*********************
					//Required to Set Focus
					//*********************
					setup_frmMain(objQuote.QuoteCallingApp);


					//***************************
					//Check if Saved XML file exists
					//If it does
					//Load saved XML file
					//Otherwise Load 3rd party Quote
					//***************************
					bool loadNewQuoteYN = true;
					// loadNewQuoteYN stays true unless a saved quote is opened instead.
					// found3rdPartyYN first decides whether a saved copy is searched for, and is
					// then reused as the "found in a subfolder" flag.
					bool found3rdPartyYN = false;

					//*****************************************
					//Check if DT or OLE Quote has been Saved
					//*****************************************
					if (objQuote.QuoteCallingApp.ToUpper()=="DESIGNTOOLS" 
						|| objQuote.QuoteCallingApp.ToUpper()=="LUXPEDITER")
					{
						found3rdPartyYN = false;

						string strFileName = "";
						string strFileExtension = "";
						strFileExtension = ".xml";

						//DesignTools Quotes do not have the "DT_" in the File Name
						string strFileNameQuote = objQuote.QuoteSourceApp;
						string strFileNameQuoteDisplay = "";
						// The source app chooses the saved-file prefix and the name shown to the
						// user. MVPORDER and unknown sources skip the saved-copy search, because
						// found3rdPartyYN stays false.
						switch (objQuote.QuoteSourceApp.ToUpper())
						{
							case "ZENVONO DESIGNTOOLS":
							case "ZENVONO DTOOLS":
								strFileName = "DT_";
								strFileNameQuoteDisplay = "Design Tools";
								found3rdPartyYN = true;
								break;

							case "MVPORDER":
								found3rdPartyYN = false;
								break;

							case "ZENVONOTAKEOFF":
								strFileName = "OSE_";
								strFileNameQuoteDisplay = "OnSite Estimator";
								found3rdPartyYN = true;
								break;

							case "ENVISIONEER":
								strFileName = "ENV_";
								strFileNameQuoteDisplay = "Envisioneer";
								found3rdPartyYN = true;
								break;

							default:
								break;
						}

						// A DESIGNTOOLS caller forces the DT_ prefix and the search, whatever P4
						// said, and changes the display name used in the fallback message.
						if (objQuote.QuoteCallingApp.ToUpper()=="DESIGNTOOLS")
						{
							strFileName = "DT_";
							strFileNameQuoteDisplay = "Design Tools";
							found3rdPartyYN = true;
							strFileNameQuote = "DESIGN TOOLS";
						}

						if (found3rdPartyYN)
						{
							found3rdPartyYN = false;
							// Saved quotes live under the data root's QGquotes folder unless
							// objData gives its own saving folder.
							string strSaveFolder = m_strPath_Data + "QGquotes\\";
							if (objData.Saving_strLocalFolder.Length > 0)
							{
								strSaveFolder = objData.Saving_strLocalFolder;
							}

							// Only the formatted base name of the source file is used to build
							// candidate paths.
							string strTestPath = classMisc.formatFileName(objQuote.QuoteSourceFile,true,true);

							// Searches only the direct subfolders of the save folder, one level
							// deep, and stops at the first match. For example, with prefix DT_ and
							// base name K1, the first subfolder holding DT_K1.xml is used.
							string[] Folders = Directory.GetDirectories(strSaveFolder);
							foreach (string strDirectory in Folders)
							{
								string strFilePath = strDirectory + "\\" + strFileName + strTestPath + strFileExtension;
								if (System.IO.File.Exists(strFilePath))
								{
									strTestPath = strFilePath;
									found3rdPartyYN = true;
									break;
								}
							}

							if (!found3rdPartyYN)
							{
								// With no match in a subfolder, the candidate becomes prefix plus
								// name plus .xml directly in the save folder, which is then tested
								// for existence.
								strTestPath = strSaveFolder + "\\" + strFileName + strTestPath + strFileExtension;
							}
							
							if (System.IO.File.Exists(strTestPath))
							{
								m_strMsg = "A quote with the same Name has already been Saved";
								m_strMsg = m_strMsg + "\nin Quote Generator. Load the quote saved by QG";
								m_strMsg = m_strMsg + "\nor from " + strFileNameQuoteDisplay + " ?";
								m_strMsg = m_strMsg + "\n\nPress YES to load the quote from " + strFileNameQuoteDisplay;
								m_strMsg = m_strMsg + "\nPress NO to load the quote saved by QG.";
								System.Windows.Forms.DialogResult userAnswer;
								// YES reloads from the caller and NO opens the quote saved
								// earlier. Closing the box any other way matches neither branch,
								// so the third-party import below still runs.
								userAnswer = System.Windows.Forms.MessageBox.Show(m_strMsg, "Load Quote", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
								if (userAnswer == System.Windows.Forms.DialogResult.Yes)
								{
									// Before re-importing, the existing saved file is passed to
									// ARCHIVE_LP_QUOTES. loadNewQuoteYN stays true, so the import
									// block further down runs.
									objQuote.checkOrderStatus(true);
									objQuote.ARCHIVE_LP_QUOTES(strTestPath);
									objQuote.QuoteModifiedYN = false;
									objQuote.Quote_LoadingSavedQuoteYN = false;
									objQuote.Quote_ImportedFrom3rdPartyAppYN = true;
								}
								if (userAnswer == System.Windows.Forms.DialogResult.No)
								{
									// Opening the saved quote makes sure the child form exists,
									// refreshes totals and navigation, and clears loadNewQuoteYN
									// so no import follows.
									if (OpenFile(strTestPath))
									{
										if (objFrmQuote_V2 == null)
										{
											objFrmQuote_V2 = new Zenvono.QG.frmQuote_V2(this);
											objFrmQuote_V2.Show();
										}

										objFrmQuote_V2.displayTotals();
										objFrmQuote_V2.setRecordNavControls();

										objQuote.QuoteModifiedYN = false;
										objQuote.Quote_LoadingSavedQuoteYN = true;
										objQuote.Quote_ImportedFrom3rdPartyAppYN = false;
										loadNewQuoteYN = false;
									}
									else
									{
										// If the saved file fails to open, loadNewQuoteYN is still
										// true, so the quote is imported from the caller instead,
										// as the message says.
										m_strMsg = "An error occurred loading the previuosly Saved Quote.";
										m_strMsg = m_strMsg + "\nThe " + strFileNameQuote + " Quote will be loaded instead.";
										System.Windows.Forms.MessageBox.Show(m_strMsg, "Load Quote", MessageBoxButtons.OK, MessageBoxIcon.Information);

										objQuote.checkOrderStatus(true);
										objQuote.QuoteModifiedYN = false;
										objQuote.Quote_LoadingSavedQuoteYN = true;
										objQuote.Quote_ImportedFrom3rdPartyAppYN = false;
									}
								}
							}
							else
							{
								// No saved copy exists, so the quote is marked as a fresh import
								// and the import block below loads it.
								objQuote.checkOrderStatus(true);
								objQuote.QuoteModifiedYN = false;
								objQuote.Quote_LoadingSavedQuoteYN = false;
								objQuote.Quote_ImportedFrom3rdPartyAppYN = true;
							}
						}
					}

					//*****************************************
					//Load Quote from Web
					//*****************************************
					if (objQuote.QuoteSourceApp.ToUpper()=="MVPORDER")
					{
						// For this source app, P3 (stored as the destination folder) holds the
						// file to open, and no third-party import follows whether or not the open
						// succeeds.
						loadNewQuoteYN = false;
						if (OpenFile(objQuote.QuoteDestinationFolder))
						{
							
							if (objFrmQuote_V2 == null)
							{
								objFrmQuote_V2 = new Zenvono.QG.frmQuote_V2(this);
								objFrmQuote_V2.Show();
							}
							
							objFrmQuote_V2.displayTotals();
							objFrmQuote_V2.setRecordNavControls();

							// A non-default grouping or sort stored in the quote is re-applied to
							// the grid after loading.
							if (!objQuote.DEFAULT_DISPLAY_ORDER())
							{
								objFrmQuote_V2.RESORT_GRID_RECORDS(objQuote.GroupSortOption_SortParameter, objQuote.GroupSortOption_GroupBy, objQuote.GroupSortOption_SortBy);
							}

							int iNotesIndex = -1;
							// Replaces everything before the first "|" with a fixed transaction
							// label. For example, "Transaction: X|ShipDate:Y|" becomes
							// "Transaction: Priced Order|ShipDate:Y|".
							iNotesIndex = objQuote.QuoteEstimatorNotes.IndexOf("|");
							if (iNotesIndex>-1)
							{
								objQuote.QuoteEstimatorNotes = objQuote.QuoteEstimatorNotes.Remove(0,iNotesIndex);
								objQuote.QuoteEstimatorNotes = "Transaction: Priced Order" + objQuote.QuoteEstimatorNotes;
							}

							// P2 (the source file) names the downloaded order. The ship date found
							// for it is appended to the estimator notes before the save below.
							ExtractMVPvalue(objQuote.QuoteSourceFile);
								
							// The updated notes are written to the quote file straight away.
							objQuote.SaveFileXML(false, false);

							objQuote.Quote_LoadingSavedQuoteYN = true;
							objQuote.Quote_ImportedFrom3rdPartyAppYN = false;
						}
					}
					
					//*****************************************
					//Load 3rd party Quote
					//*****************************************
					if (loadNewQuoteYN)
					{
						// A failed import marks startup for termination. On success the child form
						// is made to exist and the records are shown in RecordID order.
						if (!objQuote.ImportQuote(frmMainRunningMaximizedYN, 
							objGlobal.strSrcAppPath))
						{
							importErrorYN = true;
							termAppYN = true;
						}
						else
						{
							if (objFrmQuote_V2 == null)
							{
								objFrmQuote_V2 = new Zenvono.QG.frmQuote_V2(this);
								objFrmQuote_V2.Show();
							}

							objFrmQuote_V2.displayTotals();
							objFrmQuote_V2.setRecordNavControls();

							// An imported quote counts as modified, so it is treated as unsaved
							// until the user saves it.
							objQuote.QuoteModifiedYN = true;
							objFrmQuote_V2.RESORT_GRID_RECORDS("RecordID Asc", "DEFAULT", "DEFAULT");
						}
					}
				}
				if (objQuote.QuoteSourceApp.ToUpper() == "ZENVONOTAKEOFF")
				{
					// The MVP buttons appear only for the takeoff source app, and only when
					// ValidateMVP returns 0. Every other case, including a priced order (1) or a
					// non-MVP quote (-1), hides and disables both buttons.
					if (ValidateMVP() == 0) {
						this.btnMVP.Enabled = true;
						this.btnMVP.Visible = true;

						btnMVP_EditPrices.Enabled = true;
						btnMVP_EditPrices.Visible = true;
					} else {
						this.btnMVP.Visible = false;
						this.btnMVP.Enabled = false;

						btnMVP_EditPrices.Enabled = false;
						btnMVP_EditPrices.Visible = false;
					}
				}
				else
				{
					this.btnMVP.Visible = false;
					this.btnMVP.Enabled = false;

					btnMVP_EditPrices.Visible = false;
					btnMVP_EditPrices.Enabled = false;
				}

				// All failure reasons collected above become one message. It is shown in a dialog
				// for maximized sessions and written to the log otherwise, so a bare
				// caller-launched window does not block on a dialog.
				if (termAppYN)
				{
					//=========================
					//terminate application
					//=========================
					m_strMsg = "\nProgram will Terminate !\n";
					if (otherErrorYN)
					{
                        m_strMsg += "\nError: This version of Quote Generator requires that another Zenvono or";
						m_strMsg += "\nZenvono Partner Program to be installed. Contact Zenvono for more details.";

					}
					if (invalidParamYN)
					{
						m_strMsg += "\nError: Invalid Parameters.";
					}
					if (importErrorYN)
					{
						m_strMsg += "\nError: processing Quote Import.";
					}
					if (alreadyRunningYN)
					{
						m_strMsg += "\nQG is already running on this system !";
						m_strMsg += "\nOnly 1 copy can run at any time.";
					}

					if (frmMainRunningMaximizedYN)
					{
						classMisc.displayMessage(m_strMsg, "frmM:Load", true, true);
					}
					else
					{
						objLog.writeMessageToFile(m_strMsg, "frmM:Load", true);
					}
					
					// Application.Exit asks the message loop to end. Environment.Exit then ends
					// the process at once with code 0, so nothing after this runs.
					System.Windows.Forms.Application.Exit();
					Environment.Exit(0);

				}

				// Reached only when the try block completes. After this, the database loader
				// behaves as a normal menu command again.
				AppLoadingYN = false;

			}
			catch(Exception exc)
			{
				// A startup exception is only shown. The form stays open with whatever objects
				// were built before the failure.
				classMisc.displayMessage(exc.Message, "frmM:Ld", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// objGlobal is only assigned part way through Load. Closing after an early startup
			// failure reaches here with it still null, so nothing is written.
			if (objGlobal == null || objData == null) { return; }

			// The source application path is filled in if needed, and mapped SKUs are written back
			// only when a path is then available.
			if (String.IsNullOrEmpty(objGlobal.strSrcAppPath))
			{
				objGlobal.strSrcAppPath = objGlobal.GET_DTOOLS_PATH(true);
			}

			if (!String.IsNullOrEmpty(objGlobal.strSrcAppPath))
			{
				objData.updateMappedSkus(sbPanel1, objGlobal.strSrcAppPath);
			}
		}
		#endregion

		#region Form Controls Events Code
		private void frmMain_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}
		#endregion

		#region frmMain Menu Control Events Code
	
		/// <summary>
		/// Starts an empty quote. It refuses when the build does not allow NEW or when the grid is
		/// mid-edit, and mapped SKUs are written back before the current quote is cleared.
		/// </summary>
		private void menuFileQuoteNew_Click(object sender, System.EventArgs e)
		{
			bool operationAllowedYN = true;
			clsVersion objVersion = new clsVersion();
			operationAllowedYN = objVersion.ALLOW_OPERATION_YN("NEW");
			if (!operationAllowedYN)
			{
				m_strMsg = "This feature is only available in Full versions of QG.";
				m_strMsg = m_strMsg + "\nOperation Cancelled !";
				classMisc.displayMessage(m_strMsg, "New", false, false);
				return;
			}

			if (objFrmQuote_V2!=null && objFrmQuote_V2.GridInEditModeYN)
			{
				m_strMsg = "Cannot Create a New Quote while Editing an existing record.\nOperation Cancelled !";
				classMisc.displayMessage(m_strMsg, "New", false, false);
				return;
			}

			if (String.IsNullOrEmpty(objGlobal.strSrcAppPath))
			{
				objGlobal.strSrcAppPath = objGlobal.GET_DTOOLS_PATH(true);
			}
			objData.updateMappedSkus(sbPanel1, objGlobal.strSrcAppPath);

			// checkOrderStatus(true) runs on the outgoing quote before setFocusToFormQuote clears
			// the child form's members.
			objQuote.checkOrderStatus(true);
			setFocusToFormQuote(true);
			objQuote.DISPLAY_GROUP_SORT_INFO();

			// A new quote has no rows, so the buttons tied to imported or MVP content are hidden
			// and disabled.
			this.btnQuoteDTools.Enabled = false;
			this.btnQuoteDTools.Visible = false;
			this.btnDToolsCombine.Enabled = false;
			this.btnDToolsCombine.Visible = false;

			this.btnMVP.Visible = false;
			this.btnMVP.Enabled = false;

			btnMVP_EditPrices.Visible = false;
			btnMVP_EditPrices.Enabled = false;

			// Marks the quote as not loaded from a saved file; the Open handler sets this to true.
			objQuote.Quote_LoadingSavedQuoteYN = false;
		}

		/// <summary>
		/// Opens a saved quote file. The grid must not be in edit mode, and the current quote goes
		/// through the same write-back and clear steps as New before the file dialog appears.
		/// </summary>
		private void menuFileQuoteOpen_Click(object sender, System.EventArgs e)
		{
			string strFileName = "";
			string version = "";

			OpenFileDialog dlgFileOpen = null;

			try
			{
				if (objFrmQuote_V2!=null && objFrmQuote_V2.GridInEditModeYN)
				{
					m_strMsg = "Cannot Open a Quote while Editing an existing record.\nOperation Cancelled !";
					classMisc.displayMessage(m_strMsg, "Open", false, false);
					return;
				}

				if (String.IsNullOrEmpty(objGlobal.strSrcAppPath))
				{
					objGlobal.strSrcAppPath = objGlobal.GET_DTOOLS_PATH(true);
				}
				objData.updateMappedSkus(sbPanel1, objGlobal.strSrcAppPath);

				objQuote.checkOrderStatus(true);
				setFocusToFormQuote(true);

				clsVersion objVersion = new clsVersion();
				version = objVersion.CompilerVersion;

				dlgFileOpen = new OpenFileDialog();
				dlgFileOpen.Multiselect = false;
				dlgFileOpen.Title = "Open Quote";
				dlgFileOpen.InitialDirectory = m_strPath_Data + "QGquotes";
				dlgFileOpen.Filter = "QG Quote Files (*.xml)|*.xml";

				// Cancelling the dialog in the DTF build, which cannot create quotes, disables the
				// child form until a quote is opened.
				if (dlgFileOpen.ShowDialog() == DialogResult.OK)
				{
					strFileName = dlgFileOpen.FileName;
					// The dialog disposal and the group-sort display in finally still run after
					// this early return.
					if (String.IsNullOrEmpty(strFileName)) { return; }

					// A failed OpenFile has already shown its error. Execution then goes on to the
					// build and button checks below with whatever data is present.
					if (OpenFile(strFileName))
					{
						if (objFrmQuote_V2 != null )
						{
							objFrmQuote_V2.Enabled = true;
							objFrmQuote_V2.displayTotals();
							objFrmQuote_V2.setRecordNavControls();
							if (!objQuote.DEFAULT_DISPLAY_ORDER())
							{
								objFrmQuote_V2.RESORT_GRID_RECORDS(objQuote.GroupSortOption_SortParameter, objQuote.GroupSortOption_GroupBy, objQuote.GroupSortOption_SortBy);
							}
						}
					}
				}
				else
				{
					if (version.ToUpper() == "DTF")
					{
						m_strMsg = "Open Quote was Cancelled.";
						m_strMsg = m_strMsg + "\nThis version of QG can only";
						m_strMsg = m_strMsg + "\nOpen existing Quotes.";
						m_strMsg = m_strMsg + "\nSelect another Quote to Open";
						m_strMsg = m_strMsg + "\nor Close QG";
						MessageBox.Show(m_strMsg, "Open", System.Windows.Forms.MessageBoxButtons.OK);
						if (objFrmQuote_V2 != null)
						{
							objFrmQuote_V2.Enabled = false;
						}
					}
					return;
				}

				// In the DTF build an opened file with no order rows counts as a new quote, which
				// that build may not create, so the form is disabled and the handler stops.
				if (version.ToUpper() == "DTF")
				{
					if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count == 0)
					{
						m_strMsg = "This version of QG can only";
						m_strMsg = m_strMsg + "\nOpen existing Quotes.";
						m_strMsg = m_strMsg + "\nNew Quotes cannot be created.";
						m_strMsg = m_strMsg + "\nOperation Cancelled !";
						MessageBox.Show(m_strMsg, "Open", System.Windows.Forms.MessageBoxButtons.OK);
						if (objFrmQuote_V2 != null)
						{
							objFrmQuote_V2.Enabled = false;
						}
						return;
					}
				}

				//*********************
				//Show buttons
				//*********************
				if (objQuote.ContainsDToolRecords())
				{
					this.btnQuoteDTools.Visible = true;
					this.btnQuoteDTools.Enabled = true;

					this.btnDToolsCombine.Visible = true;
					this.btnDToolsCombine.Enabled = true;

				}
				else
				{
					this.btnQuoteDTools.Enabled = false;
					this.btnQuoteDTools.Visible = false;
					this.btnDToolsCombine.Enabled = false;
					this.btnDToolsCombine.Visible = false;
				}

				// Here the MVP buttons depend only on ValidateMVP returning 0, not on the source
				// app as in Load.
				if (ValidateMVP() == 0) {
					this.btnMVP.Enabled = true;
					this.btnMVP.Visible = true;

					this.btnMVP_EditPrices.Enabled = true;
					this.btnMVP_EditPrices.Visible = true;
				} else {
					this.btnMVP.Visible = false;
					this.btnMVP.Enabled = false;

					this.btnMVP_EditPrices.Visible = false;
					this.btnMVP_EditPrices.Enabled = false;
				}

				objQuote.Quote_LoadingSavedQuoteYN = true;

			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:Open", true, true);
			}
			finally
			{
				// Runs on every exit path, including early returns, so the dialog is released and
				// the group-sort display is refreshed.
				if (dlgFileOpen != null) { dlgFileOpen.Dispose(); }
				objQuote.DISPLAY_GROUP_SORT_INFO();
			}
		}
		
		/// <summary>
		/// Saves the quote in place. Binding is suspended during the save, and a custom grouping is
		/// re-applied only when the save reports success.
		/// </summary>
		private void menuFileQuoteSave_Click(object sender, System.EventArgs e)
		{
			bool reSort_RecordsYN = false;
			string groupSortOption_SortParameter = "";
			string groupSortOption_GroupBy = "";
			string groupSortOption_SortBy = "";

			try
			{
				if (objFrmQuote_V2==null || !objFrmQuote_V2.IsHandleCreated) { return; }

				// The custom sort settings are copied before saving, so they can be re-applied to
				// the grid after binding resumes.
				if (!objQuote.DEFAULT_DISPLAY_ORDER())
				{
					groupSortOption_SortParameter = objQuote.GroupSortOption_SortParameter;
					groupSortOption_GroupBy = objQuote.GroupSortOption_GroupBy;
					groupSortOption_SortBy = objQuote.GroupSortOption_SortBy;
					reSort_RecordsYN = true;
				}

				objFrmQuote_V2.GRID_BINDING_SUSPEND();
				// SaveFileXML returns a byte. Only 1 is treated as success, and only then is the
				// grid re-sorted.
				byte savedOk = objQuote.SaveFileXML(false, true);
				objFrmQuote_V2.GRID_BINDING_RESUME();
				if (savedOk == 1)
				{
					if  (reSort_RecordsYN)
					{
						objFrmQuote_V2.RESORT_GRID_RECORDS(groupSortOption_SortParameter, groupSortOption_GroupBy, groupSortOption_SortBy);
					}
				}
				
				objQuote.DISPLAY_GROUP_SORT_INFO();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:Save", true, true);
			}			
		}

		/// <summary>
		/// Export requires an allowed build, a live child form and at least one order row. It then
		/// settles the file name, the destination application and the folder before calling
		/// objQuote.Export.
		/// </summary>
		private void menuFileExport_Click(object sender, System.EventArgs e)
		{
			string quoteFilename = "";
			string originalFilename = "";
			
			try
			{
				bool operationAllowedYN = true;
				clsVersion objVersion = new clsVersion();
				operationAllowedYN = objVersion.ALLOW_OPERATION_YN("EXPORT");
				if (!operationAllowedYN)
				{
					m_strMsg = "Feature not available in this version of QG.\nOperation Cancelled !";
					classMisc.displayMessage(m_strMsg, "Export", false, false);
					return;
				}

				if (objFrmQuote_V2==null || !objFrmQuote_V2.IsHandleCreated) { return; }

				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count == 0)
				{
					m_strMsg = "NO records to Export.\nOperation Cancelled !";
					classMisc.displayMessage(m_strMsg, "Export", false, true);
					return;
				}
				
				//*****************************
				//Save Quote before Export
				//*****************************
				objQuote.checkOrderStatus(false);
				//********************************

				string destinationFolderPath = "";
				string sourceAppName = "";
				string destinationAppName = "";
				string displayMode = "";
				// Caller-launched sessions take the file name, destination folder, source app,
				// destination app and display mode from the original switches. Desktop sessions
				// use the quote's own file name and MAXIMIZE.
				if (objQuote.QuoteCallingApp.ToUpper() != "DESKTOP")
				{
					quoteFilename = strParam2;
					destinationFolderPath = strParam3;
					sourceAppName = strParam4;
					destinationAppName = strParam5;
					displayMode = strParam6;
				}
				else
				{
					sourceAppName = "DESKTOP";
					displayMode = "MAXIMIZE";
					quoteFilename = objQuote.QuoteFileName;
				}

				// The name as received is kept separately and passed to Export, while
				// quoteFilename may be changed by the prompt and formatting below.
				originalFilename = quoteFilename;

				if (String.IsNullOrEmpty(quoteFilename))	
				{
					// For one specific default POS setting the name prompt is skipped, so an empty
					// name stays empty. For every other setting, an empty prompt result cancels
					// the export.
					if (objData.strDefaultPOS.ToUpper()!="SAGE2013")
					{
						quoteFilename = classMisc.displayStrDialogbox("Export File Name", false);
						if (String.IsNullOrEmpty(quoteFilename)) { return; }
					}
				}
				else
				{
					if (objData.strDefaultPOS.ToUpper()!="SAGE2013")
					{
						string strPrompt;
						strPrompt = classMisc.formatFileName(quoteFilename, true, true);
						quoteFilename = classMisc.displayStrDialogbox(strPrompt, "Export File Name", "Enter a Name", strPrompt);
						if (String.IsNullOrEmpty(quoteFilename)) { return; }
					}
				}

				// The chosen name is normalized once more with both formatting flags off before it
				// is used as the export file name.
				quoteFilename = classMisc.formatFileName(quoteFilename, false, false);

				if (String.IsNullOrEmpty(destinationAppName))
				{
					// With no default POS ("NONE" or empty), the user picks a destination from the
					// first column of tblImportSchema rows whose AcceptQGexportYN is true. An
					// empty pick cancels.
					if (objData.strDefaultPOS.ToUpper()=="NONE" || objData.strDefaultPOS.Length==0)
					{
						ArrayList m_arrayListSelectValues = new ArrayList();
						m_strMsg = "Select the Destination Application";
						string sortExpression = "AcceptQGexportYN = True";
						DataRow[] foundRows = objData.dsData.Tables["tblImportSchema"].Select(sortExpression);
						foreach (DataRow r1 in foundRows)
						{
							m_arrayListSelectValues.Add(r1[0].ToString());
						}
						destinationAppName = classMisc.displayListbox(m_strMsg, m_arrayListSelectValues);
						m_arrayListSelectValues.Clear();
						m_arrayListSelectValues.TrimToSize();
						if (destinationAppName.Length==0)
						{
							return;
						}
					}
					else
					{
						destinationAppName = objData.strDefaultPOS;
					}
				}

				// A configured local export folder is used only if it exists. A blank or missing
				// folder falls back to the data root's Exports folder, with a message in the
				// missing case.
				if (objData.Export_UseLocalFolderYN)
				{
					destinationFolderPath = objData.Export_strLocalFolder;
					if (destinationFolderPath.Length == 0)
					{
						destinationFolderPath = m_strPath_Data + "Exports";
					}

					if (!System.IO.Directory.Exists(destinationFolderPath)) 
					{
						m_strMsg = "Destination Folder\n'" + destinationFolderPath;
						m_strMsg = m_strMsg + "'\nNOT found !\nQuote will be Saved to the QG\\Exports Folder.";
						classMisc.displayMessage(m_strMsg, "Export", false, true);
						destinationFolderPath = m_strPath_Data + "Exports";
					}
		
				}
				else
				{
					destinationFolderPath = m_strPath_Data + "Exports";
				}
				
				//******************
				//Export Order
				//******************
				bool exportedOk = objQuote.Export(destinationFolderPath, destinationAppName, 
					quoteFilename, sourceAppName, frmMainRunningMaximizedYN, originalFilename);

				if (exportedOk)
				{
					// A desktop session saves after export and starts a new quote unless
					// KeepAppOpenYN is set. A caller-launched session either saves and stays open,
					// or checks the quote status and exits the application.
					if (displayMode.ToUpper()=="MAXIMIZE" && sourceAppName.ToUpper()=="DESKTOP")
					{
						objQuote.SaveFileXML(false, false);
						if (!objData.KeepAppOpenYN)
						{
							menuFileQuoteNew.PerformClick();
						}
					}
					else
					{
						if (objData.KeepAppOpenYN)
						{
							objQuote.SaveFileXML(false, false);
						}
						else
						{
							objQuote.checkOrderStatus(true);
							System.Windows.Forms.Application.Exit();
						}
					}
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:Export", true, true);
			}
			finally
			{
				objQuote.DISPLAY_GROUP_SORT_INFO();
			}			

		}
		
		/// <summary>
		/// Save As suspends grid binding around SaveFileXML(true, true), the same way plain Save
		/// does.
		/// </summary>
		private void menuFileQuoteSaveAs_Click(object sender, System.EventArgs e)
		{
			if (objFrmQuote_V2==null || !objFrmQuote_V2.IsHandleCreated) { return; }

			objFrmQuote_V2.GRID_BINDING_SUSPEND();
			objQuote.SaveFileXML(true, true);
			objFrmQuote_V2.GRID_BINDING_RESUME();
			
			objQuote.DISPLAY_GROUP_SORT_INFO();
		}

		/// <summary>
		/// The import dialog is modal. Only when it was not cancelled is the existing order
		/// serialized (if it has rows) and then updated from the import with the source application
		/// path.
		/// </summary>
		private void menuFileQuoteImport_Click(object sender, System.EventArgs e)
		{
			bool OperationCancelledYN = false;
			try
			{
				Zenvono.QG.frmImport objFrmImport = new Zenvono.QG.frmImport(this, true);
				objFrmImport.ShowDialog();
				OperationCancelledYN = objFrmImport.operationCancelledYN;
				objFrmImport.Dispose();

				if (!OperationCancelledYN)
				{
					//************************************
					//DataSet can be modified on import
					//Serialize data dsOrder to dsOrderSchema
					//************************************
					if (objFrmQuote_V2 != null && objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
					{
						// The comment above notes the import can change the DataSet, so the
						// existing rows are serialized before UpdateOrder runs.
						objFrmQuote_V2.serialize_tblOrder();
					}

					objQuote.UpdateOrder("", "", true, objGlobal.strSrcAppPath);
				}

				if (objFrmQuote_V2 != null )
				{
					objFrmQuote_V2.displayTotals();
					objFrmQuote_V2.setRecordNavControls();
					// After any import attempt, including a cancelled one, the grid is re-sorted
					// by RecordID with default grouping.
					objFrmQuote_V2.RESORT_GRID_RECORDS("RecordID Asc", "DEFAULT", "DEFAULT");
				}

				//*****************************
				//Show or Hide DTool info buttons
				//*****************************
				if (objQuote.ContainsDToolRecords())
				{
					this.btnQuoteDTools.Visible = true;
					this.btnQuoteDTools.Enabled = true;

					this.btnDToolsCombine.Visible = true;
					this.btnDToolsCombine.Enabled = true;

				}
				else
				{
					this.btnQuoteDTools.Enabled = false;
					this.btnQuoteDTools.Visible = false;
					this.btnDToolsCombine.Enabled = false;
					this.btnDToolsCombine.Visible = false;
				}

				//*****************************
				//Show buttons
				//*****************************
				if (ValidateMVP() == 0) {
					this.btnMVP.Enabled = true;
					this.btnMVP.Visible = true;

					this.btnMVP_EditPrices.Enabled = true;
					this.btnMVP_EditPrices.Visible = true;
				} else {
					this.btnMVP.Visible = false;
					this.btnMVP.Enabled = false;

					this.btnMVP_EditPrices.Visible = false;
					this.btnMVP_EditPrices.Enabled = false;
				}

			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:Import", true, true);
			}
			finally
			{
				objQuote.DISPLAY_GROUP_SORT_INFO();
			}			

		}

		/// <summary>
		/// Downloads and opens a web order. The grid must not be mid-edit, the current quote is
		/// written back and checked like New, and the download dialog supplies the file name to
		/// parse.
		/// </summary>
		private void mnuFileMSP_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objFrmQuote_V2!=null && objFrmQuote_V2.GridInEditModeYN)
				{
					m_strMsg = "Cannot view MSP Orders while Editing an existing record.\nOperation Cancelled !";
					MessageBox.Show(m_strMsg, "MSP", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				
				if (string.IsNullOrEmpty(objGlobal.strSrcAppPath))
				{
					objGlobal.strSrcAppPath = objGlobal.GET_DTOOLS_PATH(true);
				}
				objData.updateMappedSkus(sbPanel1, objGlobal.strSrcAppPath);

				objQuote.checkOrderStatus(true);

				string sFilename = "";
				frmWebServiceDownload frm = new frmWebServiceDownload();
				frm.ShowDialog();
				// The file name is read before the dialog is disposed. An empty name means nothing
				// was downloaded, and the handler ends quietly.
				sFilename = frm.strTakeoffFileName;
				frm.Dispose();

				if (!string.IsNullOrEmpty(sFilename))
				{
					clsParseWebTakeoff objWebTakeoff = new clsParseWebTakeoff(objQuote, objData);
					if (objWebTakeoff.OpenTakeoff(sFilename))
					{
						if (objFrmQuote_V2 != null )
						{
							objFrmQuote_V2.Enabled = true;
							objFrmQuote_V2.displayTotals();
							objFrmQuote_V2.setRecordNavControls();
							objFrmQuote_V2.refreshGrid();
						}

						string sourceFile;
						sourceFile = m_strPath_Data + "\\WebDownloads\\" + sFilename + ".xml";
						// The parsed download is moved into the MSP subfolder only when both the
						// file and that folder exist. Otherwise it stays where it was.
						if (System.IO.File.Exists(sourceFile)
							&& System.IO.Directory.Exists(m_strPath_Data + "\\WebDownloads\\MSP"))
						{
							string destfile = m_strPath_Data + "\\WebDownloads\\MSP\\" + sFilename + ".xml";
							System.IO.File.Move(sourceFile, destfile);
						}

						m_strMsg = "Warning !\nProduct Prices set by MSP. Changing Prices in\nQG will result in Price mismatch with MSP Order.";
						MessageBox.Show(m_strMsg, "MSP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						m_strMsg = "An Error occurred loading the MSP Order.\nSee LOG for more details.\nOperation Cancelled !";
						classMisc.displayMessage(m_strMsg, "Open Takeoff",true,true);
						// After a failed parse the quote members are cleared and the grid redrawn,
						// so no partly loaded order remains.
						objQuote.ClearMembers();
						if (objFrmQuote_V2 != null )
						{
							objFrmQuote_V2.refreshGrid();
						}
					}
				}
				
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:MSP", true, true);
			}
		}

		private void menuFileFinalListings_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the final listings dialog on the shared quote and data objects, with no
				// precondition on the quote's contents.
				frmFinalListings objFL = new frmFinalListings(objQuote, objData);
				objFL.ShowDialog();
				objFL.Dispose();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:Open Reports", true, true);
			}
		}

		private void menuFileReports_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objFrmQuote_V2==null || !objFrmQuote_V2.IsHandleCreated) { return; }

				// Reports need at least one order row. Product validation can cancel the reports
				// when enabled for reports, while the customer check runs but does not stop them.
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					if (objData.OptionVerifyCustInfoYN
						&& objData.OptionVerifyCustInfoOnReportYN)
					{
						objQuote.validateCustInfo();
					}

					if (objData.OptionVerifyProductInfoYN
						&& objData.OptionVerifyProductInfoOnReportYN)
					{
						bool validProductsYN = objQuote.validateProducts();
						if (!validProductsYN) { return; }
					}

					Cursor.Current = Cursors.WaitCursor;

					Zenvono.QG.frmReports objFrmReports = 
						new Zenvono.QG.frmReports(this);
					objFrmReports.ShowDialog();
					objFrmReports.Dispose();
				}
				else
				{
					m_strMsg = "No Products to generate Reports";
					m_strMsg = m_strMsg + "\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Reports", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:Open Reports", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;

			}
		}

		private void menuFileExit_Click(object sender, System.EventArgs e)
		{
			// Close raises the Closing event, so mapped SKUs are written back before the
			// application ends.
			Close();
		}

		private void menuToolsDataDtoolsMapper_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The editor opens only on an empty quote, and then behind a password when mapping
				// or master protection is on.
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot open Editor if existing Quote contains Products.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Open Editor", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				if (this.objData.PswrdProtect_MappingYN == true 
					|| this.objData.PswrdProtect_MasterYN == true)
				{
					string userPswrd = "";
					userPswrd = classMisc.displayStrDialogbox("Enter Password", true);
					if (String.IsNullOrEmpty(userPswrd)) { return; }

					// The master password is checked first and the mapping password second. With
					// both protections on, the typed value must equal both stored passwords; with
					// one on, only that one is compared.
					if (objData.PswrdProtect_MasterYN == true 
						&& objData.strPswrd_Master != userPswrd)
					{
						m_strMsg = "Incorrect Password\nOperation Cancelled !";
						classMisc.displayMessage(m_strMsg, "Mapping Editor", false, false);
						return;
					}

					if (objData.PswrdProtect_MappingYN == true 
						&& objData.strPswrd_Mapping != userPswrd)
					{
						m_strMsg = "Incorrect Password\nOperation Cancelled !";
						classMisc.displayMessage(m_strMsg, "Mapping Editor", false, false);
						return;
					}
				}

				Zenvono.QG.frmEditor_Mapper objEditor = 
					new Zenvono.QG.frmEditor_Mapper(this);
				objEditor.ShowDialog();
				objEditor.Dispose();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message,"frmM:Map E",true,true);
			}
		}

		private void menuToolsKit2020_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot open Editor if existing Quote contains Products.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Open Editor", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				// The same kit editor form is used for both kit menu items. This one passes true,
				// and the other kit menu item passes false.
				Zenvono.QG.frmEditor_Kits objEditor = 
					new Zenvono.QG.frmEditor_Kits(this, true);
				objEditor.ShowDialog();
				objEditor.Dispose();
			}
			catch (Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:K2020", true, true);
			}
		}

		private void menuToolsKit_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot open Editor if existing Quote contains Products.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Open Editor", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				Zenvono.QG.frmEditor_Kits objEditor = 
					new Zenvono.QG.frmEditor_Kits(this, false);
				objEditor.ShowDialog();
				objEditor.Dispose();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message,"frmM:Kit",true,true);
			}

		}

		private void menuToolsEditor_SOP_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the special-order editor on the shared data. Its dbTablesUpdatedYN result
				// is read before disposal, and the handler takes no further action.
				Zenvono.QG.frmEditor_SOproducts objEditor = 
					new Zenvono.QG.frmEditor_SOproducts(this.objData);
				objEditor.ShowDialog();
				bool dbTablesUpdated;
				dbTablesUpdated = objEditor.dbTablesUpdatedYN;
				objEditor.Dispose();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message,"frmM:Edit SO",true,true);
			}
		}

		private void menuToolsOptions_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Options can only be edited with an empty quote. When password protection is on,
				// an empty entry cancels, and the master then options passwords are compared as in
				// the mapping editor.
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot open Editor if existing Quote contains Products.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Open Options", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				string userPswrd;

				if (this.objData.PswrdProtect_OptionsYN == true 
					|| this.objData.PswrdProtect_MasterYN == true)
				{
					userPswrd = "";
					userPswrd = classMisc.displayStrDialogbox("Enter Password", true);
					if (userPswrd.Length == 0) { return; }

					if (objData.PswrdProtect_MasterYN == true 
						&& objData.strPswrd_Master != userPswrd)
					{
						m_strMsg = "Incorrect Password\nOperation Cancelled !";
						classMisc.displayMessage(m_strMsg, "Options", false, false);
						return;
					}

					if (objData.PswrdProtect_OptionsYN == true 
						&& objData.strPswrd_Options != userPswrd)
					{
						m_strMsg = "Incorrect Password\nOperation Cancelled !";
						classMisc.displayMessage(m_strMsg, "Options", false, false);
						return;
					}
				}

				Zenvono.QG.frmOptions objOptions = 
					new Zenvono.QG.frmOptions(this);
				objOptions.ShowDialog();
				objOptions.Dispose();

				// The grid is refreshed after the options dialog closes, so the child form
				// reflects any option changes.
				if (objFrmQuote_V2 != null )
				{
					objFrmQuote_V2.refreshGrid();
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message,"frmM:Options",true,true);
			}
		}

		private void menuToolsReportDesigner_Click(object sender, System.EventArgs e)
		{
			try
			{
				string userPswrd;

				// The report designer has no empty-quote requirement, only the master and designer
				// password checks, and it also refreshes the grid afterwards.
				if (this.objData.PswrdProtect_ReportDesignerYN == true 
					|| this.objData.PswrdProtect_MasterYN == true)
				{
					userPswrd = "";
					userPswrd = classMisc.displayStrDialogbox("Enter Password", true);
					if (userPswrd.Length == 0) { return; }

					if (objData.PswrdProtect_MasterYN == true 
						&& objData.strPswrd_Master != userPswrd)
					{
						m_strMsg = "Incorrect Password\nOperation Cancelled !";
						classMisc.displayMessage(m_strMsg, "Report Designer", false, false);
						return;
					}

					if (objData.PswrdProtect_ReportDesignerYN == true 
						&& objData.strPswrd_ReportDesigner != userPswrd)
					{
						m_strMsg = "Incorrect Password\nOperation Cancelled !";
						classMisc.displayMessage(m_strMsg, "Report Designer", false, false);
						return;
					}
				}

				Zenvono.QG.frmReportDesigner objDefaults = 
					new Zenvono.QG.frmReportDesigner(this);
				objDefaults.ShowDialog();
				objDefaults.Dispose();

				if (objFrmQuote_V2 != null )
				{
					objFrmQuote_V2.refreshGrid();
				}

			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message,"frmM:Report Designer",true,true);
			}
		}
		
		private void menuToolsQuoteLog_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Guarded because objQuote is null until startup has created it.
				if (objQuote != null) { objQuote.viewLogFile(); }
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, 
					"frmM:View Quote LOG", true, true);
			}
		}

		private void menuToolsLogView_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The log is found through the registry data path, not m_strPath_Data. When that
				// registry value is empty nothing is shown, not even the "No LOG" message.
				string dataFolder = classMisc.readRegistry("QG", "DataPath");
				if (!String.IsNullOrEmpty(dataFolder))
				{
					string logFile = dataFolder + "\\" + LOG_FILE;
					if (System.IO.File.Exists(logFile))
					{
						clsLog objLog = new clsLog();
						objLog.viewLogFile(logFile, "Program");
					}
					else
					{
						string msg = "No LOG exists !";
						System.Windows.Forms.MessageBox.Show(msg, "frmM:View Log");
					}
				}
				
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:VL", true, true);
			}
		}

		private void menuToolsLogClear_Click(object sender, System.EventArgs e)
		{
			try
			{
				clsLog objLog = new clsLog();
				// Empties the program log, the same call Load makes at each start.
				objLog.clearLogFile();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmMClear LOG", true, true);
			}
		}

		private void menuToolsLogEmail_Click(object sender, System.EventArgs e)
		{
			try
			{
				clsLog objLog = new clsLog();
				objLog.emailLogFile();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:Email LOG", true, true);
			}
		}

		private void menuToolsGroupsEditor_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The groups editor has no empty-quote requirement. It is password-checked like
				// the other editors and refreshes the grid when closed.
				if (this.objData.PswrdProtect_GroupsYN == true 
					|| this.objData.PswrdProtect_MasterYN == true)
				{
					string userPswrd = "";
					userPswrd = classMisc.displayStrDialogbox("Enter Password", true);
					if (userPswrd.Length == 0) { return; }

					if (objData.PswrdProtect_MasterYN == true 
						&& objData.strPswrd_Master != userPswrd)
					{
						m_strMsg = "Incorrect Password\nOperation Cancelled !";
						classMisc.displayMessage(m_strMsg, "Groups Editor", false, false);
						return;
					}

					if (objData.PswrdProtect_GroupsYN == true 
						&& objData.strPswrd_Groups != userPswrd)
					{
						m_strMsg = "Incorrect Password\nOperation Cancelled !";
						classMisc.displayMessage(m_strMsg, "Groups Editor", false, false);
						return;
					}
				}

				Zenvono.QG.frmGroupsEditor objEditor = 
					new Zenvono.QG.frmGroupsEditor(this.objData);
				objEditor.ShowDialog();
				objEditor.Dispose();

				if (objFrmQuote_V2 != null )
				{
					objFrmQuote_V2.refreshGrid();
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:Groups Editor", true, true);
			}
		}

		private void menuDataDToolsPriceUpdate_Click(object sender, System.EventArgs e)
		{
			// Guarded by the mapping or master password. It then writes a price update file for
			// the source application path, with progress shown in sbPanel1.
			if (this.objData.PswrdProtect_MappingYN == true 
				|| this.objData.PswrdProtect_MasterYN == true)
			{
				string userPswrd = "";
				userPswrd = classMisc.displayStrDialogbox("Enter Password", true);
				if (String.IsNullOrEmpty(userPswrd)) { return; }

				if (objData.PswrdProtect_MasterYN == true 
					&& objData.strPswrd_Master != userPswrd)
				{
					m_strMsg = "Incorrect Password\nOperation Cancelled !";
					classMisc.displayMessage(m_strMsg, "Export Data", false, false);
					return;
				}

				if (objData.PswrdProtect_MappingYN == true 
					&& objData.strPswrd_Mapping != userPswrd)
				{
					m_strMsg = "Incorrect Password\nOperation Cancelled !";
					classMisc.displayMessage(m_strMsg, "Export Data", false, false);
					return;
				}
			}

			objData.ExportDToolsPriceUpdateFile(objGlobal.strSrcAppPath, sbPanel1);
			objQuote.DISPLAY_GROUP_SORT_INFO();
		}

		
		private void menuToolsDataClientsImportExcel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Customer imports are blocked while the quote has rows. A confirmed file is
				// handed to the async import form under the "GenericClientsExcel" job name with no
				// schema tables.
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot Update Database if existing Quote contains Products.\nOperation Cancelled !";
					classMisc.displayMessage(m_strMsg, "frmM:Update Records", false, false);
					return;
				}

				OpenFileDialog dlgFileOpen = new OpenFileDialog();
				dlgFileOpen.Multiselect = false;
				dlgFileOpen.Title = "Generic Clients Import";
				dlgFileOpen.InitialDirectory = appPath;
				dlgFileOpen.Filter = "Client Update File (*.xlsx)|*.xlsx| Client Update File (*.xls)|*.xls";
				if (dlgFileOpen.ShowDialog() == DialogResult.OK)
				{
					Zenvono.QG.frmDataImportAsync objFrmDataImport = new Zenvono.QG.frmDataImportAsync(
						"GenericClientsExcel",
						dlgFileOpen.FileName,
						null, null, null);

					objFrmDataImport.ShowDialog();
					objFrmDataImport.Dispose();
				}

				dlgFileOpen.Dispose();

				objQuote.DISPLAY_GROUP_SORT_INFO();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:Gen CE", true, true);
			}

		}

		private void menuToolsDataProductsImportExcel_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot Update Database if existing Quote contains Products.\nOperation Cancelled !";
					classMisc.displayMessage(m_strMsg, "frmM:Update Records", false, false);
					return;
				}

				string srchPath;
				// The file dialog starts in the Data subfolder of the P7 source path when that
				// folder exists, and otherwise in the application folder.
				if (!String.IsNullOrEmpty(strParam7)
					&& System.IO.Directory.Exists(strParam7 + "\\Data"))
				{
					srchPath = strParam7 + "\\Data";
				}
				else
				{
					srchPath = appPath;
				}

				bool showDialogOkYN = true;
				OpenFileDialog dlgFileOpen = new OpenFileDialog();
				dlgFileOpen.Multiselect = false;
				dlgFileOpen.Title = "Generic Products Import";
				dlgFileOpen.InitialDirectory = srchPath;
				dlgFileOpen.Filter = "Product Update File (*.xlsx)|*.xlsx| Product Update File (*.xls)|*.xls";
				if (dlgFileOpen.ShowDialog() == DialogResult.Cancel)
				{
					showDialogOkYN = false;
				}
				dlgFileOpen.Dispose();
				if (!showDialogOkYN ) { return; }

				// An empty copy of tblProducts' schema is passed in for the import to fill, so the
				// live table is not touched until it is repopulated below.
				DataTable DtProducts = objData.dsData.Tables["tblProducts"].Clone();

				Zenvono.QG.frmDataImportAsync objFrmDataImport = new Zenvono.QG.frmDataImportAsync(
					"GenericProductsExcel",
					dlgFileOpen.FileName,
					DtProducts, null, null);

				objFrmDataImport.ShowDialog();
				objFrmDataImport.Dispose();

				// After a product import, a price update file is written when a source application
				// path is known.
				if (!String.IsNullOrEmpty(objGlobal.strSrcAppPath))
				{
					objData.ExportDToolsPriceUpdateFile(objGlobal.strSrcAppPath, sbPanel1);
				}
				//***************************************************
				//NECESSARY to get import SKU's to map correctly
				//adding SKU's that were not in the database original
				//***************************************************
				objData.REPOPULATE_PRODUCT_TABLES();

				objQuote.DISPLAY_GROUP_SORT_INFO();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:Gen PE", true, true);
			}
		}

		private void menuToolsDataImportCadsoft_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot Update Database if existing Quote contains Products.\nOperation Cancelled !";
					classMisc.displayMessage(m_strMsg, "frmM:Update Records", false, false);
					return;
				}

				OpenFileDialog dlgFileOpen = new OpenFileDialog();
				dlgFileOpen.Multiselect = false;
				dlgFileOpen.Title = "CadSoft Catalog Import";
				dlgFileOpen.Filter = "CadSoft Catalog (*.csv)|*.csv|CadSoft Catalog (*.txt)|*.txt";
				dlgFileOpen.InitialDirectory = appPath;

				if (dlgFileOpen.ShowDialog() == DialogResult.OK)
				{
					// The CSV catalog goes through the same async import form under its own job
					// name, with an empty tblProducts clone as the target.
					DataTable DtProducts = objData.dsData.Tables["tblProducts"].Clone();

					Zenvono.QG.frmDataImportAsync objFrmDataImport = new Zenvono.QG.frmDataImportAsync(
						"CadsoftProductsCSV",
						dlgFileOpen.FileName,
						DtProducts,
						null,
						null
						); 

					objFrmDataImport.ShowDialog();
					objFrmDataImport.Dispose();
				}
				dlgFileOpen.Dispose();

				//***************************************************
				//NECESSARY to get import SKU's to map correctly
				//adding SKU's that were not in the database original
				//***************************************************
				objData.REPOPULATE_PRODUCT_TABLES();

				objQuote.DISPLAY_GROUP_SORT_INFO();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:CAD", true, true);
			}
		}

		private void menuToolsDataAutoMapCadsoft_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Automatic mapping needs an empty quote. It runs synchronously with sbPanel1 as
				// progress, and finally clears that panel and the wait cursor.
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot run Feature with Open Quote.\nSelect New Quote to run feature.\nOperation Cancelled !";
					classMisc.displayMessage(m_strMsg, "frmM:Auto Map", false, false);
					return;
				}

				Cursor.Current = Cursors.WaitCursor;
				objData.AutoMapProducts_Cadsoft(sbPanel1);

				m_strMsg = "Operation complete !";
				System.Windows.Forms.MessageBox.Show(m_strMsg, "Auto Map", 
					System.Windows.Forms.MessageBoxButtons.OK);
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:AMP CAD", true, true);
			}
			finally
			{
				sbPanel1.Text = "";
				Cursor.Current = Cursors.Default;
			}
		}

		private void menuToolsData2020_FactorList_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot Update Database if existing Quote contains Products.\nOperation Cancelled !";
					classMisc.displayMessage(m_strMsg, "frmM:Update Records", false, false);
					return;
				}


				OpenFileDialog dlgFileOpen = new OpenFileDialog();
				dlgFileOpen.Multiselect = false;
				dlgFileOpen.Title = "Zenvono Factor List Import";
				dlgFileOpen.InitialDirectory = appPath;
				dlgFileOpen.Filter = "Factor List (*.txt)|*.txt";

				if (dlgFileOpen.ShowDialog() == DialogResult.OK)
				{
					// The factor list import receives three empty schema clones: factor list,
					// catalogs and sell factor levels. Afterwards the factor list tables are
					// reloaded instead of the product tables.
					DataTable DtFactorList = objData.dsData.Tables["tblFactorList"].Clone();
					DataTable DtCatalogs = objData.dsData.Tables["tblCatalogs"].Clone();
					DataTable DtFactorLevels = objData.dsData.Tables["tblSellFactorLevels"].Clone();

					Zenvono.QG.frmDataImportAsync objFrmDataImport = new Zenvono.QG.frmDataImportAsync(
						"2020FactorList",
						dlgFileOpen.FileName,
						DtFactorList,
						DtCatalogs,
						DtFactorLevels
						); 

					objFrmDataImport.ShowDialog();
					objFrmDataImport.Dispose();
				}
				dlgFileOpen.Dispose();

				//***************************************************
				//NECESSARY to get import SKU's to map correctly
				//adding SKU's that were not in the database original
				//***************************************************
				objData.REPOPULATE_FACTORLIST_TABLES();
				objQuote.DISPLAY_GROUP_SORT_INFO();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:2020 FL", true, true);
			}
		}

		private void menuToolsData2020_GenercImportProducts_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot Update Database if existing Quote contains Products.\nOperation Cancelled !";
					classMisc.displayMessage(m_strMsg, "frmM:Update Records", false, false);
					return;
				}

				OpenFileDialog dlgFileOpen = new OpenFileDialog();
				dlgFileOpen.Multiselect = false;
				dlgFileOpen.Title = "Generic Product Import for 2020";
				dlgFileOpen.InitialDirectory = appPath;
				dlgFileOpen.Filter = "Generic Product File (*.xlsx)|*.xlsx|Generic Product File (*.xls)|*.xls";

				if (dlgFileOpen.ShowDialog() == DialogResult.OK)
				{
					// Generic catalog import for 2020 products, using the same empty-clone and
					// repopulate pattern as the other product imports.
					DataTable DtProducts = objData.dsData.Tables["tblProducts"].Clone();

					Zenvono.QG.frmDataImportAsync objFrmDataImport = new Zenvono.QG.frmDataImportAsync(
						"GenericProducts2020",
						dlgFileOpen.FileName,
						DtProducts,
						null,
						null
						); 
					objFrmDataImport.ShowDialog();
					objFrmDataImport.Dispose();
				}

				dlgFileOpen.Dispose();

				//***************************************************
				//NECESSARY to get import SKU's to map correctly
				//adding SKU's that were not in the database original
				//***************************************************
				objData.REPOPULATE_PRODUCT_TABLES();

				objQuote.DISPLAY_GROUP_SORT_INFO();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:2020 GIP", true, true);
			}
		}

		private void menuToolsData2020_Products_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot Update Database if existing Quote contains Products.\nOperation Cancelled !";
					classMisc.displayMessage(m_strMsg, "frmM:Update Records", false, false);
					return;
				}

				OpenFileDialog dlgFileOpen = new OpenFileDialog();
				dlgFileOpen.Multiselect = false;
				dlgFileOpen.Title = "2020 Product-Price Import";
				dlgFileOpen.InitialDirectory = appPath;
				dlgFileOpen.Filter = "2020 Product File (*.xlsx)|*.xlsx|2020 Product File (*.xls)|*.xls";

				if (dlgFileOpen.ShowDialog() == DialogResult.OK)
				{
					// Product-price import for 2020 files, handled like the other product imports
					// apart from its job name and dialog text.
					DataTable DtProducts = objData.dsData.Tables["tblProducts"].Clone();

					Zenvono.QG.frmDataImportAsync objFrmDataImport = new Zenvono.QG.frmDataImportAsync(
						"2020Products",
						dlgFileOpen.FileName,
						DtProducts,
						null,
						null
						); 
					objFrmDataImport.ShowDialog();
					objFrmDataImport.Dispose();
				}

				dlgFileOpen.Dispose();

				//***************************************************
				//NECESSARY to get import SKU's to map correctly
				//adding SKU's that were not in the database original
				//***************************************************
				objData.REPOPULATE_PRODUCT_TABLES();

				objQuote.DISPLAY_GROUP_SORT_INFO();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:2020 P", true, true);
			}
		}


		private void menuToolsDataExport_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Exporting user products is gated by the mapping or master password, the same way
				// the mapping editor is.
				if (objData.PswrdProtect_MappingYN == true 
					|| objData.PswrdProtect_MasterYN == true)
				{
					string userPswrd = "";
					userPswrd = classMisc.displayStrDialogbox("Enter Password", true);
					if (String.IsNullOrEmpty(userPswrd)) { return; }

					if (objData.PswrdProtect_MasterYN == true 
						&& objData.strPswrd_Master != userPswrd)
					{
						m_strMsg = "Incorrect Password\nOperation Cancelled !";
						classMisc.displayMessage(m_strMsg, "Export Data", false, false);
						return;
					}

					if (objData.PswrdProtect_MappingYN == true 
						&& objData.strPswrd_Mapping != userPswrd)
					{
						m_strMsg = "Incorrect Password\nOperation Cancelled !";
						classMisc.displayMessage(m_strMsg, "Export Data", false, false);
						return;
					}
				}

				// The false argument is passed through to ExportUserProductsToExcel unchanged,
				// with sbPanel1 as progress.
				objData.ExportUserProductsToExcel(sbPanel1, false);
				objQuote.DISPLAY_GROUP_SORT_INFO();

			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:ExP CSV", true, true);
			}

		}

		private void menuToolsDataExportDToolsSkuGeneric_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objData.PswrdProtect_MappingYN == true 
					|| objData.PswrdProtect_MasterYN == true)
				{
					string userPswrd = "";
					userPswrd = classMisc.displayStrDialogbox("Enter Password", true);
					if (String.IsNullOrEmpty(userPswrd)) { return; }

					if (objData.PswrdProtect_MasterYN == true 
						&& objData.strPswrd_Master != userPswrd)
					{
						m_strMsg = "Incorrect Password\nOperation Cancelled !";
						classMisc.displayMessage(m_strMsg, "Export Data", false, false);
						return;
					}

					if (objData.PswrdProtect_MappingYN == true 
						&& objData.strPswrd_Mapping != userPswrd)
					{
						m_strMsg = "Incorrect Password\nOperation Cancelled !";
						classMisc.displayMessage(m_strMsg, "Export Data", false, false);
						return;
					}
				}

				// Builds generic products from the source application's SKUs, behind the same
				// password gate as the export above.
				objData.CreateGenericProductsFromDToolSkus(sbPanel1);
				objQuote.DISPLAY_GROUP_SORT_INFO();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:ExDTools", true, true);
			}

		}

		/// <summary>
		/// Copies the database file and the two option and report XML files from the data root into
		/// a chosen folder. The quote must be empty first.
		/// </summary>
		private void menuToolsDataBackupDB_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot Backup Data if existing Quote contains Products.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Backup Data", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				string bkupFolder = "";
				System.Windows.Forms.FolderBrowserDialog folderDlg = new System.Windows.Forms.FolderBrowserDialog();
				if (folderDlg.ShowDialog() == DialogResult.OK)
				{
					bkupFolder = folderDlg.SelectedPath;
				}
				folderDlg.Dispose();

				// dbBackup is read through a new clsDB_SQL before the cancel check, so the backup
				// call runs whether or not a folder was chosen.
				clsDB_SQL objDB = new clsDB_SQL();
				//***************************
				// Create Backup copy of QG
				//***************************
				string bkupOk = objDB.dbBackup;
				//******************************************
				// Cancelled
				//******************************************
				if (String.IsNullOrEmpty(bkupFolder)) { return; }

				//***************************
				// Create Backup copy of data
				//***************************
				if (System.IO.File.Exists(m_strPath_Data + "QG.sdf"))
				{
					// Each file is copied only if present, overwriting any copy already in the
					// chosen folder.
					System.IO.File.Copy(m_strPath_Data + "QG.sdf", 
						bkupFolder + "\\QG.sdf", true);
				}
				if (System.IO.File.Exists(m_strPath_Data + "Data\\QGoptions.xml"))
				{
					System.IO.File.Copy(m_strPath_Data + "Data\\QGoptions.xml", 
						bkupFolder + "\\QGoptions.xml", true);
				}
				if (System.IO.File.Exists(m_strPath_Data + "Data\\QGreports.xml"))
				{
					System.IO.File.Copy(m_strPath_Data + "Data\\QGreports.xml", 
						bkupFolder + "\\QGreports.xml", true);
				}

				System.Windows.Forms.MessageBox.Show("Data Files backed up !", "Backup Data", 
					System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);


			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:DB_B", true, true);
			}
		}
		
		/// <summary>
		/// Swaps the active database file. It can run from the menu or from Load through
		/// PerformClick. During startup (AppLoadingYN) failures set ERROR_DatabaseNotLoadedYN for
		/// Load to act on; otherwise the current database is backed up first, and the application
		/// restarts on success.
		/// </summary>
		private void menuToolsDataLoadDB_Click(object sender, System.EventArgs e)
		{
			string strFileName = "";
			string dbBackupFile = "";
			OpenFileDialog dlgFileOpen = null;
			
			try
			{
				// objQuote is null when this runs during startup, hence the null test before the
				// empty-quote rule.
				if (objQuote != null && objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot Load a New Database if existing Quote contains Products.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Load Database", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				m_strMsg = "Important !";
				m_strMsg = m_strMsg + "\nNew Database must exist in the SAME Data Folder as current Database.";
				System.Windows.Forms.MessageBox.Show(m_strMsg, "Load Database", 
					System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);

				dlgFileOpen = new OpenFileDialog();
				dlgFileOpen.Multiselect = false;
				dlgFileOpen.Title = "Open Database File";
				dlgFileOpen.InitialDirectory = m_strPath_Data;
				// The filter shows only files whose names start with QG and end in .sdf.
				dlgFileOpen.Filter = "QG Database Files (QG*.sdf)|QG*.sdf";

				if (dlgFileOpen.ShowDialog() == DialogResult.OK)
				{
					strFileName = dlgFileOpen.FileName;
				}
				dlgFileOpen.Dispose();

				//***********************
				// Nothing entered
				//***********************
				if (String.IsNullOrEmpty(strFileName))
				{
					if (AppLoadingYN)
					{
						m_strMsg = "No Database selected.";
						m_strMsg = m_strMsg + "\nProgram will Terminate !";
						classMisc.displayMessage(m_strMsg, "Load Database", true, true);
						ERROR_DatabaseNotLoadedYN = true;
						return;
					}
					else
					{
						return;
					}
				}

				//***********************
				// new Dbase named QG.SDF
				//***********************
				if (System.IO.Path.GetFileName(strFileName).ToUpper()== "QG.SDF")
				{
					m_strMsg = "Replacement Database cannot be named QG.sdf\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Load Database", 
						System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if (AppLoadingYN)
					{
						ERROR_DatabaseNotLoadedYN = true;
					}
					return;
				}

				clsDB_SQL objDBconn = new clsDB_SQL();

				//***************************
				// Create Backup copy of QG
				//***************************
				if (!AppLoadingYN)
				{
					dbBackupFile = objDBconn.dbBackup;
					if (String.IsNullOrEmpty(dbBackupFile))
					{
						m_strMsg = "Unable to Backup Original Database. Continue ?";
						m_strMsg = m_strMsg + "\nClick YES to Continue.";
						m_strMsg = m_strMsg + "\nClick NO to Cancel operation.";
						System.Windows.Forms.DialogResult userResp;
                        userResp = System.Windows.Forms.MessageBox.Show(m_strMsg, "Load Database",
						System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
						if (userResp == DialogResult.No) { return; }
					}

				}

				//*****************************
				// Connect to newly chosen file
				//*****************************
				if (objDBconn.LoadDB(strFileName))
				{
					//********************************
					//Is Newly loaded File a QG Dbase
					//********************************
					if (!objDBconn.ValidateDbase(sbPanel1))
					{
						if (AppLoadingYN)
						{
							m_strMsg = "Error Validating New Database !";
							m_strMsg = m_strMsg + "\nProgram will Terminate !";
							classMisc.displayMessage(m_strMsg, "Load Database", true, true);
							ERROR_DatabaseNotLoadedYN = true;
							return;
						}
						else
						{
							m_strMsg = "Error Validating New Database !";
							m_strMsg = m_strMsg + "\nLoad another Database !";
							classMisc.displayMessage(m_strMsg, "Load Database", true, true);
							return;
						}
					}

					//*********************
					// Rebind  Dataset
					//*********************
					if (objData != null)
					{
						// Reloads the shared data from the new file when objData already exists.
						// During early startup it is still null, and Load builds it later from the
						// new file.
						objData.REFRESH();
					}

					//****************************************************
					//Message only if not loading App for first time
					//If QG is loading, then skip this messagebox
					//after import is completed or QG has started
					//****************************************************
					if (AppLoadingYN)
					{
						m_strMsg = "New Database successfully Loaded !";
						System.Windows.Forms.MessageBox.Show(m_strMsg, "Load Database", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						m_strMsg = "New Database successfully Loaded ! QG will now re-Start to load New Data.";
						System.Windows.Forms.MessageBox.Show(m_strMsg, "Load Database", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
						// Outside startup the application restarts, so every object is rebuilt
						// from the new database.
						System.Windows.Forms.Application.Restart();
					}
				}
				else
				{
					if (AppLoadingYN)
					{
						m_strMsg = "Error Loading New Database !";
						m_strMsg = m_strMsg + "\nProgram will Terminate !";
						classMisc.displayMessage(m_strMsg, "Load Database", true, true);
						ERROR_DatabaseNotLoadedYN = true;
						return;
					}
					else
					{
						//***********************************************************
						// If New Database load not successful, restore original QG
						//***********************************************************
						if (System.IO.File.Exists(m_strPath_Data + @"\" + dbBackupFile))
						{
							System.IO.File.Copy(m_strPath_Data + @"\" + dbBackupFile, 
								m_strPath_Data + @"\QG.sdf", true);
							m_strMsg = "Error Loading New Database !";
							m_strMsg = m_strMsg + "\nExisting Database still in use.";
							classMisc.displayMessage(m_strMsg, "Load Database", false, true);
						}
						else
						{
							m_strMsg = "Error Loading New Database !";
							m_strMsg = m_strMsg + "\nUnable to restore Original Database.";
							classMisc.displayMessage(m_strMsg, "Load Database", true, true);
						}
					}
				}

				if (objQuote != null)
				{
					objQuote.DISPLAY_GROUP_SORT_INFO();
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:mTDLDB C", true, true);
			}
			finally
			{
				if (dlgFileOpen != null) { dlgFileOpen.Dispose(); }
			}


		}
		
		/// <summary>
		/// Points the application at another data root. The new path is written to the registry
		/// with a trailing backslash, then the application restarts so SetPaths reads it.
		/// </summary>
		private void menuToolsDataConnectToDataFolder_Click(object sender, System.EventArgs e)
		{
			string dataFolderPath = "";

			try
			{
				if (objQuote != null && objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot connect to a new Data Folder if existing Quote is open.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Connect to Data Folder", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				m_strMsg = "Following operation will connect to a new Data";
				m_strMsg = m_strMsg + "\nFolder. QG will re-Start once completed.";
				m_strMsg = m_strMsg + "\n\nImportant !";
				m_strMsg = m_strMsg + "\nTo use this feature QG MUST be run under Adminstrative mode.";
				m_strMsg = m_strMsg + "\nClose QG then re-Start it by selecting 'Run as Administrator'";
				System.Windows.Forms.MessageBox.Show(m_strMsg, "Connect to Data Folder", 
					System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);

				System.Windows.Forms.FolderBrowserDialog folderDlg = new System.Windows.Forms.FolderBrowserDialog();
				if (folderDlg.ShowDialog() == DialogResult.OK)
				{
					dataFolderPath = folderDlg.SelectedPath;
				}
				folderDlg.Dispose();

				//************************************************
				// Cancelled
				//************************************************
				if (String.IsNullOrEmpty(dataFolderPath)) { return; }

				// Adds the trailing backslash that later code relies on when joining folder names
				// directly onto the data root.
				if (!dataFolderPath.EndsWith("\\")) {
					dataFolderPath = dataFolderPath + "\\";
				}
				if (clsRegistry.WriteRegistry("QG", "DataPath", dataFolderPath))
				{
					m_strMsg = "Successfully connected to new Data Folder !\nData Folder set to:\n" 
						+ dataFolderPath 
						+ "\nQG will now re-start";
					classMisc.displayMessage(m_strMsg, "Connect to Data Folder", false, true);
					System.Windows.Forms.Application.Restart();

				}
				else
				{
					m_strMsg = "Error connecting to new Data Folder !\nExisting Data Folder still in use.";
					classMisc.displayMessage(m_strMsg, "Connect to Data Folder", true, true);
				}

			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:CTDF", true, true);
			}
		}

		private void mnuTools2020PViewer_Click(object sender, System.EventArgs e)
		{
			try
			{
				Zenvono.QG.frm2020ProductViewer objPViewer = 
					new Zenvono.QG.frm2020ProductViewer(
					objData.dsData.Tables["tblProducts"]);
				objPViewer.ShowDialog();
				objPViewer.Dispose();
			}
			catch (Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:2020PV", true, true);
			}
		}
		private void menuToolsQuoteImages_Click(object sender, System.EventArgs e)
		{
			try
			{
				Zenvono.QG.frmEditor_QuoteImages objEditor =
					new Zenvono.QG.frmEditor_QuoteImages(this.objQuote);
				objEditor.ShowDialog();
				objEditor.Dispose();
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message,"frmM:2020PV",true,true);
			}
		}
		private void menuToolsDataPurgeCustomers_Click(object sender, System.EventArgs e)
		{
			// PurgeData selects its action by number: 1 for customers, 2 for products, 3 for
			// vendor-to-manufacturer SKUs.
			PurgeData(1);
		}

		private void menuToolsDataPurgeProducts_Click(object sender, System.EventArgs e)
		{
			PurgeData(2);
		}

		private void menuToolsDataPurgeVendorMfgSkus_Click(object sender, System.EventArgs e)
		{
			PurgeData(3);
		}
		#endregion

		#region Window Menu
    
		private void menuWindowCascade_Click(object sender, System.EventArgs e)
		{
		}
		
		private void menuWindowTile_Click(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region Help Menu Code
		
		private void menuHelpView_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The help file must sit beside the executable. It opens in the Windows HTML Help
				// viewer as a separate process.
				if (System.IO.File.Exists(appPath + "\\QG.chm"))
				{
					System.Diagnostics.Process.Start("Hh.exe", appPath + "\\QG.chm");
				}
				else
				{
					classMisc.displayMessage("Error ! Unable to locate File", 
						"Open Help File", false, false);
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:HV", true, true);
			}
		}

		private void menuHelpAbout_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The About dialog receives this form. The grid is refreshed after it closes.
				Zenvono.QG.frmAbout dlgAbout = new Zenvono.QG.frmAbout(this);
				dlgAbout.ShowDialog();
				dlgAbout.Dispose();
				if (objFrmQuote_V2 != null )
				{
					objFrmQuote_V2.refreshGrid();
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:HA", true, true);
			}
		}

		#endregion

		#region Toolbar Button Events Code

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			// The toolbar buttons from here on reuse the menu handlers through PerformClick, so
			// each action's checks live in one place.
			this.menuFileQuoteNew.PerformClick();
		}
		
		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			this.menuFileQuoteOpen.PerformClick();
		}
		
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			this.menuFileQuoteSave.PerformClick();
		}

		private void btnFinalListings_Click(object sender, System.EventArgs e)
		{
			this.menuFileFinalListings.PerformClick();
		}

		private void btnReports_Click(object sender, System.EventArgs e)
		{
			this.menuFileReports.PerformClick();
		}
		
		private void btnExport_Click(object sender, System.EventArgs e)
		{
			this.menuFileExport.PerformClick();
		}
		
		private void btnImport_Click(object sender, System.EventArgs e)
		{
			this.menuFileQuoteImport.PerformClick();
		}
		
		private void btnQuoteCustInfo_Click(object sender, System.EventArgs e)
		{
			try
			{
				// These toolbar buttons act only when a child quote form exists and otherwise do
				// nothing.
				if (objFrmQuote_V2 != null)
				{
					objFrmQuote_V2.DisplayCustInfo();
				}
			}
			catch (Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:bQCI C", true, true);
			}
		}

		private void btnQuoteSummary_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objFrmQuote_V2 != null)
				{
					objFrmQuote_V2.DisplayQuoteSummary();
				}
			}
			catch (Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:bQS C", true, true);
			}

		}

		private void btnEditConsolidatedPrices_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objFrmQuote_V2 != null)
				{
					objFrmQuote_V2.DisplayEditor_ConsolidatedProductPrices();
				}
			}
			catch (Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:bECP", true, true);
			}
		}
		
		private void btnQuoteDTools_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objFrmQuote_V2 != null)
				{
					objFrmQuote_V2.DisplayDToolsInfo();
				}
			}
			catch (Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:bQDT C", true, true);
			}
		}
		
		private void btnDToolsCombine_Click(object sender, System.EventArgs e)
		{
			// Merges the open quote into a chosen saved quote. The open quote's rows are copied
			// out first, because clearing the form and opening the file replace the live tables.
			string strFileName = "";

			try
			{
				//***********************************
				//Validate conditions are met
				//***********************************
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count == 0)
				{
					m_strMsg = "NO records to Combine.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Combine DTool Quotes", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}


				OpenFileDialog dlgFileOpen = new OpenFileDialog();
				dlgFileOpen.Multiselect = false;
				dlgFileOpen.Title = "Select existing Quote";
				dlgFileOpen.InitialDirectory = m_strPath_Data + "QGquotes";
				dlgFileOpen.Filter = "QG Quotes (*.xml)|*.xml";

				if (dlgFileOpen.ShowDialog() == DialogResult.OK)
				{
					strFileName = dlgFileOpen.FileName;
				}

				if (strFileName.Length == 0) { return; }

				DataTable dtTempOrder;
				DataTable dtTempLPakDetails;
				// Copy rather than Clone keeps the rows as well as the schema, so both tables
				// survive the clear and the file load below.
				dtTempOrder = objQuote.dsQuote.Tables["tblOrder"].Copy();
				dtTempLPakDetails = objQuote.dsQuote.Tables["tblLPakDetails"].Copy();


				// Clears the child form, then loads the chosen file. CombineQuotes adds the saved
				// copies back in, and totals and sort are refreshed only if the merge succeeds.
				setFocusToFormQuote(true);
				if (OpenFile(strFileName))
				{
					if (objQuote.CombineQuotes(dtTempOrder, dtTempLPakDetails) )
					{
						objFrmQuote_V2.displayTotals();
						objFrmQuote_V2.setRecordNavControls();

						if (!objQuote.DEFAULT_DISPLAY_ORDER())
						{
							objFrmQuote_V2.RESORT_GRID_RECORDS(objQuote.GroupSortOption_SortParameter,
								objQuote.GroupSortOption_GroupBy, objQuote.GroupSortOption_SortBy);
						}
					}
				}
			}
			catch (Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:bDTC C", true, true);
			}
		}

		private void btnMVP_EditPrices_Click(object sender, System.EventArgs e)
		{
			bool fixPricingYN = false;
			try
			{
				Zenvono.QG.frmEditor_DoorPricesMVP objMVPeditor =
					new Zenvono.QG.frmEditor_DoorPricesMVP(objQuote);
				objMVPeditor.ShowDialog();
				// The editor's modified flag is read before disposal. Only a change refreshes
				// totals and marks the quote modified.
				fixPricingYN = objMVPeditor.RecordsModifiedYN;
				objMVPeditor.Dispose();
				if (fixPricingYN)
				{
					objFrmQuote_V2.displayTotals();
					objFrmQuote_V2.setRecordNavControls();
					objQuote.QuoteModifiedYN = true;
				}
			}
			catch (Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:btnMVP_EP C", true, true);
			}
		}

		private void btnMVP_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The quote status is checked with false, as Export does, before the upload object
				// sends the quote with sbPanel1 as progress.
				objQuote.checkOrderStatus(false);

				Zenvono.QG.clsMVP_Upload objII =
					new Zenvono.QG.clsMVP_Upload(objQuote, sbPanel1);
				objII.UploadQuote();
			}
			catch (Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:btnMVP C", true, true);
			}
		}

		private void btnRenoware_Click(object sender, System.EventArgs e)
		{
			// Delegates to SendToRenoware, which does all the checks and the file creation.
			SendToRenoware();
		}


		private void mnuMode1_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objFrmQuote_V2 != null)
				{
					// Each mode item sets iCurrentMode on the child form and reapplies its
					// controls. Mode 1 to Mode 4 pass 0, 1, 3 and 2 in that order, and the label
					// changes even when no child form exists.
					objFrmQuote_V2.iCurrentMode=0;
					objFrmQuote_V2.setControls(objFrmQuote_V2.iCurrentMode);
				}
				this.lblCurrentMode2.Text = "Mode 1";
			}
			catch (Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:mM1 C", true, true);
			}
		}

		private void mnuMode2_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objFrmQuote_V2 != null)
				{
					objFrmQuote_V2.iCurrentMode=1;
					objFrmQuote_V2.setControls(objFrmQuote_V2.iCurrentMode);
				}
				this.lblCurrentMode2.Text = "Mode 2";
			}
			catch (Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:mM2 C", true, true);
			}
		}

		private void mnuMode3_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objFrmQuote_V2 != null)
				{
					objFrmQuote_V2.iCurrentMode=3;
					objFrmQuote_V2.setControls(objFrmQuote_V2.iCurrentMode);
				}
				this.lblCurrentMode2.Text = "Mode 3";
			}
			catch (Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:mM3 C", true, true);
			}
		}

		private void mnuMode4_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (objFrmQuote_V2 != null)
				{
					objFrmQuote_V2.iCurrentMode=2;
					objFrmQuote_V2.setControls(objFrmQuote_V2.iCurrentMode);
				}
				this.lblCurrentMode2.Text = "Mode 4";
			}
			catch (Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:mM4 C", true, true);
			}
		}
		#endregion

		#region Methods
		
		/// <summary>
		/// Creates the standard subfolders under the registry data path, or under a fixed default
		/// folder when the registry is empty. Create does nothing for a folder that already exists.
		/// </summary>
		private void createSubFolders()
		{
			bool setDefaultYN = false;
			try
			{
				System.IO.DirectoryInfo objDir;
				string sPath = classMisc.readRegistry("QG", "DataPath");
				if (String.IsNullOrEmpty(sPath))
				{
					sPath = "C:\\Users\\Public\\Documents\\Zenvono\\QG";
					setDefaultYN = true;
				}
				objDir = new System.IO.DirectoryInfo(sPath + "\\Data");
				objDir.Create();
				objDir = new System.IO.DirectoryInfo(sPath + "\\Exports");
				objDir.Create();
				objDir = new System.IO.DirectoryInfo(sPath + "\\Images");
				objDir.Create();
				objDir = new System.IO.DirectoryInfo(sPath + "\\Imports");
				objDir.Create();
				objDir = new System.IO.DirectoryInfo(sPath + "\\Zenvono DesignTools");
				objDir.Create();
				objDir = new System.IO.DirectoryInfo(sPath + "\\MVP");
				objDir.Create();
				objDir = new System.IO.DirectoryInfo(sPath + "\\QGquotes");
				objDir.Create();
				objDir = new System.IO.DirectoryInfo(sPath + "\\ISP");
				objDir.Create();
				objDir = new System.IO.DirectoryInfo(sPath + "\\Schemas");
				objDir.Create();
				objDir = new System.IO.DirectoryInfo(sPath + "\\WebDownloads");
				objDir.Create();
				objDir = new System.IO.DirectoryInfo(sPath + "\\WebDownloads\\MSP");
				objDir.Create();
			}
			catch(Exception exc)
			{
				// On failure the message mentions the default path only when the registry gave
				// none.
				m_strMsg = exc.Message;
				if (setDefaultYN)
				{
					m_strMsg = m_strMsg + "dbase Path not found, default assigned !";
				}
				classMisc.displayMessage(m_strMsg, "frmM:CSF", true, true);
			}
		}
		
		/// <summary>
		/// Finds the ship date for a downloaded order and writes it into the estimator notes. Any
		/// earlier ship date in the notes is replaced, not duplicated.
		/// </summary>
		private void ExtractMVPvalue(string strSrcFile)
		{
			//-------------------------
			//Extract Values from MVP
			//-------------------------
			int iFind = -1;
			string shipDateMVP = "";
			string MVPFileName = "";
			object objTemp = null;
			try
			{
				// The lookup uses the name without its .xml extension. For example, "ORDER7.XML"
				// becomes "ORDER7".
				if (strSrcFile.ToUpper().EndsWith(".XML"))
				{
					strSrcFile = strSrcFile.Remove(strSrcFile.Length-4);
				}

				string strSQL;
				strSQL = "SELECT Name FROM tblMVP_TakeoffDownloadLOG";
				// Only log rows not yet converted or parsed match. The name is bound as a
				// parameter instead of being pasted into the SQL.
				strSQL = strSQL + " WHERE ConvertedYN = 0 AND ParsedYN = 0 AND Name = @Name";

				objTemp = GetDbaseValueOSE(strSQL, strSrcFile);
				if (objTemp != null) { MVPFileName = (string)objTemp; }

				//Undownloaded MSP file not processed
				if (!String.IsNullOrEmpty(MVPFileName))
				{
					// The matching order file is expected as the returned name plus .xml in the
					// data root's MVP folder.
					MVPFileName = m_strPath_Data + @"MVP\" + MVPFileName;
					MVPFileName = MVPFileName + ".xml";

					if (System.IO.File.Exists(MVPFileName))
					{
						shipDateMVP = ParseTag_MVP(MVPFileName, "ShipDate");

						// Everything from the last "ShipDate:" onward is replaced. For example,
						// "Transaction: Priced Order|ShipDate:A|" with date B becomes
						// "Transaction: Priced Order|ShipDate:B|".
						iFind = objQuote.QuoteEstimatorNotes.LastIndexOf("ShipDate:");
						if (iFind==-1)
						{
							objQuote.QuoteEstimatorNotes = objQuote.QuoteEstimatorNotes + "ShipDate:" + shipDateMVP + "|";
						}
						else
						{
							objQuote.QuoteEstimatorNotes = objQuote.QuoteEstimatorNotes.Remove(iFind);
							objQuote.QuoteEstimatorNotes = objQuote.QuoteEstimatorNotes + "ShipDate:" + shipDateMVP + "|";
						}
					}
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:EMVP", true, true);
			}
		}

		/// <summary>
		/// Reads one value from another application's database, located by two registry entries.
		/// Either entry missing returns null before any connection is made.
		/// </summary>
		private object GetDbaseValueOSE(string strSQL, string strName)
		{
			string strDataPath = "";
			string appName = "";
			string strDatabaseConnector = "";
			object retNbrouter = null;

			try
			{
				strDataPath = clsRegistry.ReadRegistry(@"OSE", @"dbPath");
				if (String.IsNullOrEmpty(strDataPath))
				{
					return null;
				}
				appName = clsRegistry.ReadRegistry(@"OSE", @"dbName");
				if (String.IsNullOrEmpty(appName))
				{
					return null;
				}
				strDatabaseConnector = "Data Source = '" + strDataPath + @"\" + appName + ".sdf';";
				strDatabaseConnector = strDatabaseConnector + " Persist Security Info = False;";
				strDatabaseConnector = strDatabaseConnector + " Password = 'YOUR_DB_PASSWORD';";

				using (SqlCeConnection objConn = new SqlCeConnection())
				{
					objConn.ConnectionString = strDatabaseConnector;
					objConn.Open();

					SqlCeCommand objCmd = objConn.CreateCommand();
					objCmd.CommandText = strSQL;
					// A null name is bound as an empty string, so the query runs and simply
					// matches nothing.
					objCmd.Parameters.AddWithValue("@Name", strName ?? "");
					SqlCeDataReader objRdr = objCmd.ExecuteReader();
					// With several matching rows, the last row's first column wins. With none,
					// null is returned.
					while (objRdr.Read())
					{
						retNbrouter = objRdr.GetValue(0);
					}

					objRdr.Close();
					objConn.Close();
					objConn.Dispose();
				}
			}
			catch(Exception exc)
			{
				// Errors are shown and null is returned, which callers treat the same as no match.
				classMisc.displayMessage(exc.Message, "frmM:GDV OSE", true, true);
			}

			return retNbrouter;
		}

		
		/// <summary>
		/// Returns true only when OpenFileXML succeeds. An exception is shown here and reported as
		/// false, so callers need only test the result.
		/// </summary>
		private bool OpenFile(string strFileName)
		{
			try
			{
				if (objQuote.OpenFileXML(strFileName))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:OF", true, true);
				return false;
			}

		}

		/// <summary>
		/// Captures the inner XML of the JOB element and passes it to ParseElement_JobTag for the
		/// requested tag. If several JOB elements exist, the last one wins.
		/// </summary>
		private string ParseTag_MVP(string strFileName, string strTag)
		{
			string retFoundValue = "";
			string strJobWrapperElement= "";

			XmlTextReader objXMLreader = null;

			try
			{
				objXMLreader = new XmlTextReader(strFileName);
				// A null resolver stops the reader from fetching external entities or DTDs
				// referenced by the file.
				objXMLreader.XmlResolver = null;
				objXMLreader.WhitespaceHandling = WhitespaceHandling.None;
				objXMLreader.MoveToContent();

				//******************************
				//Element, EndElement, Comment
				//******************************
				while (objXMLreader.EOF == false)
				{
					if (objXMLreader.NodeType == XmlNodeType.Element)
					{
						switch(objXMLreader.Name.ToUpper())
						{
							case "JOB":
								strJobWrapperElement = objXMLreader.ReadInnerXml();
								// ReadInnerXml already moves past the element, so the loop
								// continues without the extra Read that other nodes need.
								continue;
							default:
								//ignore
								objXMLreader.Read();
								break;
						} //switch(objXMLreader.Name.ToUpper())
					}
					else
					{
						//ignore
						objXMLreader.Read();
					}
				}

				if (!String.IsNullOrEmpty(strJobWrapperElement) )
				{
					retFoundValue = ParseElement_JobTag(strJobWrapperElement, strTag);
				}

			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmMPSPT", true, true);
			}
			finally
			{
				if (objXMLreader != null)
				{
					objXMLreader.Close();
				}
			}

			return retFoundValue;

		}

		/// <summary>
		/// Wraps the JOB fragment in a root element so that sibling child elements parse as one
		/// well-formed document. The fragment is read from memory.
		/// </summary>
		private string ParseElement_JobTag(string strElementString, string strTag)
		{
			string transaction_notes = "";
			string shipdate_notes = "";
			string retFoundString = "";
			string ElementWrapper = "";
			ElementWrapper = "<RE>";

			XmlTextReader objXMLreader =null;
			System.IO.MemoryStream objStream = null;
			System.IO.StreamWriter objStreamWriter = null;
			try
			{
				objStream = new System.IO.MemoryStream();
				objStreamWriter = new System.IO.StreamWriter(objStream);
				ElementWrapper = ElementWrapper + strElementString + "</RE>";
				objStreamWriter.Write(ElementWrapper);
				objStreamWriter.Flush();
				// The writer is flushed and the stream rewound so the reader starts at the
				// beginning of the wrapped text.
				objStream.Position = 0;

				objXMLreader = new XmlTextReader(objStream);
				objXMLreader.XmlResolver = null;
				objXMLreader.WhitespaceHandling = WhitespaceHandling.None;
				objXMLreader.MoveToContent();

				//******************************
				//Element, EndElement, Comment
				//******************************
				while (objXMLreader.EOF == false)
				{
					if (objXMLreader.NodeType == XmlNodeType.Element)
					{
						switch(objXMLreader.Name.ToUpper())
						{
							case "TRANSACTION":
								// ReadString returns the element's text and moves the reader
								// forward, so the loop continues without another Read.
								transaction_notes = objXMLreader.ReadString();
								continue;
							case "SHIPDATE":
								shipdate_notes = objXMLreader.ReadString();
								continue;
							default:
								//ignore
								objXMLreader.Read();
								break;
						} //switch(objXMLreader.Name.ToUpper())
					}
					else
					{
						//ignore
						objXMLreader.Read();
					}
				}

				// Element names are matched ignoring case, but strTag must be exactly
				// "Transaction" or "ShipDate". Any other tag returns an empty string.
				switch(strTag)
				{
					case "Transaction":
						retFoundString = transaction_notes;
						break;

					case "ShipDate":
						retFoundString = shipdate_notes;
						break;

					default:
						break;
				}

			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmMPE JT", true, true);
			}
			finally
			{
				if (objStreamWriter != null)
				{
					objStreamWriter.Close();
					objStreamWriter.Dispose();
				}
				if (objStream != null)
				{
					objStream.Close();
					objStream.Dispose();
				}
				if (objXMLreader != null)
				{
					objXMLreader.Close();
				}
			}

			return retFoundString;

		}

		/// <summary>
		/// Action 1 deletes every customer row after a YES confirmation. Actions 2 and 3 open their
		/// purge editors, and any other number does nothing. All of them require an empty quote.
		/// </summary>
		private void PurgeData(byte bID)
		{
			string strSQL = "";

			try
			{
				if (objQuote != null && objQuote.dsQuote.Tables["tblOrder"].Rows.Count > 0)
				{
					m_strMsg = "Cannot Purge Data if existing Quote contains Products.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Purge", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				System.Windows.Forms.DialogResult userAnswer;

				switch(bID)
				{
					case 1:
						m_strMsg = "Warning !";
						m_strMsg = m_strMsg + "\nPurging will PERMANTLY remove records from database";
						m_strMsg = m_strMsg + "\nPress YES to continue";
						m_strMsg = m_strMsg + "\nPress NO to Cancel operation";
						userAnswer = System.Windows.Forms.MessageBox.Show(m_strMsg, "Purge", 
							System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Information);
						if (userAnswer == System.Windows.Forms.DialogResult.No) { return; }

						Cursor.Current = Cursors.WaitCursor;

						// The DELETE has no WHERE clause, so every row of tblCustomer is removed.
						strSQL = "DELETE FROM tblCustomer";
						clsDB_SQL objSQL0 = new clsDB_SQL();
						objSQL0.ExecuteNonQuery(strSQL);

						System.Windows.Forms.MessageBox.Show("Customer Data successfully Deleted !"
							, "Purge", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
						break;

					case 2:
						Zenvono.QG.frmEditor_PurgeRecords objFrmEditor =
							new Zenvono.QG.frmEditor_PurgeRecords(this);
						objFrmEditor.ShowDialog();
						objFrmEditor.Dispose();
						break;

					case 3:
						Zenvono.QG.frmEditor_PurgeVendorToMfgRecords objFrmVendorEditor =
							new Zenvono.QG.frmEditor_PurgeVendorToMfgRecords();
						objFrmVendorEditor.ShowDialog();
						objFrmVendorEditor.Dispose();
						break;
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:PD", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;

			}
		}
		
		/// <summary>
		/// Sets up window chrome and command availability for the session. A non-maximized caller
		/// session gets a bare box; a maximized one gets the full menus, gated by build code. For
		/// most builds it also creates the child quote form.
		/// </summary>
		private void setup_frmMain(string strCallingApp)
		{
			try
			{
				//***************************
				//Set frmMain size & Location
				//Hide menu buttons and buttons
				//***************************
				if (!frmMainRunningMaximizedYN)
				{
					int width = 500;
					int height = 200;
					this.Size = new System.Drawing.Size(width, height);
					this.WindowState = FormWindowState.Normal;

					Rectangle r = Screen.PrimaryScreen.WorkingArea;
					// Places the 500x200 box 10 pixels in from the bottom-right of the primary
					// working area. For example, a 1920x1040 area gives a position of 1410, 830.
					int left = r.Width - (width + 10);
					int top = r.Height - (height + 10);
					if (left < r.Width && top < r.Height)
					{
						this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
						this.Location = new System.Drawing.Point(left, top);
					}
					else
					{
						this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
					}

					menuFile.Visible = false;
					menuFile.Enabled = false;
					menuHelp.Visible = false;
					menuHelp.Enabled = false;
					menuTools.Visible = false;
					menuTools.Enabled = false;

					toolStrip1.Visible = false;
					toolStrip1.Enabled = false;

					// Removing the control box leaves the bare window with no close or minimize
					// buttons.
					this.ControlBox = false;

					this.Refresh();
				}
				else
				{
					this.Size = new System.Drawing.Size(744, 564);
					this.WindowState = FormWindowState.Maximized;
					this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

					menuFile.Visible = true;
					menuFile.Enabled = true;
					menuHelp.Visible = true;
					menuHelp.Enabled = true;
					menuTools.Visible = true;
					menuTools.Enabled = true;

					toolStrip1.Visible = true;
					toolStrip1.Enabled = true;

					this.ControlBox = true;

					//***********************
					//ZENVONO DESIGNTOOLS
					// set frmQuote size & location
					//***********************
					string version = "";
					clsVersion objVersion = new clsVersion();
					version = objVersion.CompilerVersion;
					switch (version.ToUpper())
					{
						// The DTC build turns off new, open, save and export. It creates the child
						// quote form only for caller-launched sessions, where reports and summary
						// are also turned on.
						case "DTC" :
							menuFileQuoteNew.Enabled = false;
							menuFileQuoteOpen.Enabled = false;
							menuFileQuoteSave.Enabled = false;
							menuFileQuoteSaveAs.Enabled = false;
							menuFileQuoteImport.Enabled = true;
							menuFileExport.Enabled = false;
							btnNew.Enabled = false;
							btnOpen.Enabled = false;
							btnSave.Enabled = false;

							btnQuoteCustInfo.Enabled = true;

							btnFinalListings.Enabled = false;
							btnFinalListings.Visible = false;
							menuFileFinalListings.Enabled = false;

							if (objQuote.QuoteCallingApp.Length == 0 
								|| objQuote.QuoteCallingApp.ToUpper() == "DESKTOP")
							{
								menuFileReports.Enabled = false;
								btnReports.Enabled = false;
								btnQuoteDTools.Enabled = false;
								btnQuoteSummary.Enabled = false;
							}
							else
							{
								menuFileReports.Enabled = true;
								btnReports.Enabled = true;
								btnQuoteDTools.Enabled = true;
								btnQuoteSummary.Enabled = true;

								objFrmQuote_V2 = new Zenvono.QG.frmQuote_V2(this);
								objFrmQuote_V2.Show();
							}
							break;

						// The DTF build can open and save but not create quotes. The child form is
						// created later, by the Open handler, not here.
						case "DTF" :
							menuFileQuoteNew.Enabled = false;
							menuFileQuoteOpen.Enabled = true;
							menuFileQuoteSave.Enabled = true;
							menuFileQuoteSaveAs.Enabled = true;
							menuFileQuoteImport.Enabled = true;
							menuFileExport.Enabled = true;
							menuFileReports.Enabled = true;
							btnNew.Enabled = false;
							btnOpen.Enabled = true;
							btnSave.Enabled = true;
							btnReports.Enabled = true;
							btnQuoteCustInfo.Enabled = true;
							btnQuoteSummary.Enabled = true;
							btnFinalListings.Enabled = false;
							btnFinalListings.Visible = false;
							menuFileFinalListings.Enabled = false;

							if (objQuote.QuoteCallingApp.ToUpper() == "DESIGNTOOLS")
							{
								this.btnQuoteDTools.Visible = true;
								this.btnQuoteDTools.Enabled = true;

								this.btnDToolsCombine.Visible = true;
								this.btnDToolsCombine.Enabled = true;

							}
							else
							{
								this.btnQuoteDTools.Enabled = false;
								this.btnQuoteDTools.Visible = false;
								this.btnDToolsCombine.Enabled = false;
								this.btnDToolsCombine.Visible = false;
							}

							break;
					
						// Full builds enable every file command and the installed-sales and
						// final-listing buttons, and always create the child form. The combine and
						// info buttons show only for the DESIGNTOOLS caller.
						default:
							menuFileQuoteNew.Enabled = true;
							menuFileQuoteOpen.Enabled = true;
							menuFileQuoteSave.Enabled = true;
							menuFileQuoteSaveAs.Enabled = true;
							menuFileExport.Enabled = true;
							menuFileQuoteImport.Enabled = true;
							menuFileReports.Enabled = true;
							btnNew.Enabled = true;
							btnOpen.Enabled = true;
							btnSave.Enabled = true;
							btnReports.Enabled = true;
							btnRenoware.Enabled = true;
							btnRenoware.Visible = true;
							btnFinalListings.Enabled = true;
							btnFinalListings.Visible = true;
							menuFileFinalListings.Enabled = true;

							//*****************************************************
							//Only display DTool buttons if Quote is DTools
							//*************************************************
							if (objQuote.QuoteCallingApp.ToUpper() == "DESIGNTOOLS")
							{
								this.btnQuoteDTools.Visible = true;
								this.btnQuoteDTools.Enabled = true;

								this.btnDToolsCombine.Visible = true;
								this.btnDToolsCombine.Enabled = true;
							}
							else
							{
								this.btnQuoteDTools.Enabled = false;
								this.btnQuoteDTools.Visible = false;
								this.btnDToolsCombine.Enabled = false;
								this.btnDToolsCombine.Visible = false;
							}

							objFrmQuote_V2 = new Zenvono.QG.frmQuote_V2(this);
							objFrmQuote_V2.Show();
							
							break;
					}
						
					this.lblCurrentMode2.Text = "Mode 1";

					menuDataDToolsPriceUpdate.Enabled = true;
					menuDataDToolsPriceUpdate.Visible = true;

					// The product viewer is available only when the 2020 import pricing method is
					// 1.
					if (objData.iImportPricingMethod2020 == 1)
					{
						mnuTools2020PViewer.Enabled = true;
					}
					else
					{
						mnuTools2020PViewer.Enabled = false;
					}
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:SU", true, true);
			}
		}

		/// <summary>
		/// Builds an ISP file for the default POS and launches the installed-sales program. Each
		/// failed precondition shows a message and stops before any file is created.
		/// </summary>
		private void SendToRenoware()
		{
			string posPgm;
			string strPath = "";

			try
			{

				//********************************************
				// Check if exists any records in the Order
				//********************************************
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count == 0)
				{
					m_strMsg = "No records to Export.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Export ISP", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				//*****************************
				// Validate Customer Info
				//*****************************
				if ((objData.OptionVerifyCustInfoOnExportYN)
					&& !objQuote.validateCustInfo())
				{
					m_strMsg = "Invalid Customer information.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Export ISP", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				//*****************************
				// Validate Product Info
				//*****************************
				if ((objData.OptionVerifyProductInfoOnExportYN) 
					&& (!objQuote.validateProducts()))
				{
					m_strMsg = "Invalid Product information.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Export ISP", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				//*****************************
				// Validate POS is selected
				//*****************************
				posPgm = objData.strDefaultPOS;
				if (String.IsNullOrEmpty(posPgm))
				{
					m_strMsg = "POS not selected in Options.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Export ISP", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				//*********************************
				// Save Quote before Export
				//*********************************
				objQuote.checkOrderStatus(false);

				//*****************************
				// Validate Quote Name
				//*****************************
				if (String.IsNullOrEmpty(objQuote.QuoteFileName))
				{
					m_strMsg = "Quote missing File Name.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Export ISP", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				//*****************************
				// Validate POS records
				//*****************************
				if (posPgm.ToUpper() == "BISTRACK" 
					|| posPgm.ToUpper() == "MAINFRAME ASSOCS CONTROLLER SERIES"
					|| posPgm.ToUpper() == "PRISM" 
					|| posPgm.ToUpper() == "QUICKBOOKS2013"
					|| posPgm.ToUpper() == "SILK DIMENSIONS" 
					|| posPgm.ToUpper() == "SILK DIMENSIONS2"
					)
				{
					if (!objQuote.ValidateRenowareData(posPgm.ToUpper()))
					{
						return;
					}
				}

				// A configured ISP export folder is used with a backslash added. Otherwise the
				// data root's ISP folder is used as is.
				if (!string.IsNullOrEmpty(objData.strExportFolder_ISP))
				{
					strPath = objData.strExportFolder_ISP + "\\";
				}
				else
				{
					strPath = m_strPath_Data + "ISP";
				}

				//*****************************
				// Create ISP file
				//*****************************
				if (objQuote.ISP_CreateFile(posPgm, strPath))
				{
					Cursor.Current = Cursors.WaitCursor;
					// The program's install folder comes from the registry, with a fixed default
					// folder when it is empty. The executable name is appended directly, so the
					// folder must end in a backslash.
					string sInstallPath  = clsRegistry.ReadRegistry("ISP", "RenowareInstallLocation");
					if (string.IsNullOrEmpty(sInstallPath))
					{
						sInstallPath = "C:\\Program Files\\Renoware\\Renoware\\";
					}
					sInstallPath = sInstallPath + @"Renoware.exe";
					if (System.IO.File.Exists(sInstallPath))
					{
						// Starts a new quote before launching the external program, so the
						// exported quote is cleared from the window.
						this.btnNew.PerformClick();
						System.Diagnostics.Process.Start(sInstallPath);
					}
					else
					{
						m_strMsg = "Installed Sales Plus NOT found !";
						System.Windows.Forms.MessageBox.Show(m_strMsg, "Export ISP", 
							System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
					m_strMsg = "Error Creating ISP File ! See LOG for details.";
					System.Windows.Forms.MessageBox.Show(m_strMsg, "Export ISP", 
						System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:STR", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}			

		}
		
		private void SetPaths()
		{
			try
			{
				// Must run before any code that builds paths from m_strPath_Data. An empty
				// registry value falls back to a fixed default folder that ends in a backslash.
				appPath = System.Windows.Forms.Application.StartupPath;
				
				//***************************
				//Get Path to QG dbase
				//***************************
				m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");
				if (String.IsNullOrEmpty(m_strPath_Data))
				{
					m_strPath_Data = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";
				}

			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:SP", true, true);
			}
		}

		/// <summary>
		/// Makes sure a live child quote form exists and has focus. A form whose handle is gone is
		/// replaced with a new instance, and its members are cleared when asked.
		/// </summary>
		private void setFocusToFormQuote(bool clearMembersYN)
		{
			try
			{
				if (objFrmQuote_V2==null || !objFrmQuote_V2.IsHandleCreated)
				{
					objFrmQuote_V2 = new Zenvono.QG.frmQuote_V2(this);
					objFrmQuote_V2.Show();
					objFrmQuote_V2.Focus();
				}
				else
				{
					objFrmQuote_V2.Focus();
				}
				if (clearMembersYN)
				{
					objFrmQuote_V2.ClearMembers();
				}
			}			
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:SFQ", true, true);
			}
		}

		/// <summary>
		/// Reports whether the quote holds MVP rows that are not comment rows, and whether the notes
		/// mark it as priced.
		/// </summary>
		private int ValidateMVP()
		{
			// Column 13 is compared to MVP ignoring case, and column 22 must hold boolean text. A
			// value other than True or False throws, and the catch shows it and returns -1.
			bool foundMVP = false;
			try
			{
				// An empty order returns -1 at once, which callers treat like a quote without MVP
				// rows.
				if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count == 0) { return -1; }

				string strJob;
				bool bCommentRecordYN;
				foreach (DataRow drOrder in objQuote.dsQuote.Tables["tblOrder"].Rows) {
					strJob = drOrder[13].ToString();
					bCommentRecordYN = Convert.ToBoolean(drOrder[22].ToString());
					if (!bCommentRecordYN && strJob.ToUpper() == "MVP") {
						foundMVP = true;
					}
				}

				if (foundMVP) {
					// The priced test needs this exact prefix. With MVP rows present, any other
					// notes text returns 0, the value that makes callers show the MVP buttons.
					if (objQuote.QuoteEstimatorNotes.StartsWith("Transaction: PricedOrder|")) {
						return 1; // MVP Order is priced
					} else {
						return 0; // MVP Order is not priced
					}
				} else
					return -1; // Not an MVP Order
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "frmM:V MVP", true, true);
				return -1;
			}			

		}
		#endregion
	}
}
