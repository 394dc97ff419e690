/*
 * Declares the controls and working state of a Windows Forms options dialog and builds it from a
 * parent frmMain. Construction runs in a fixed order: InitializeComponent, then a new Misc helper
 * and an empty DataSet, then SetPaths, and last the parent's objData is read into this form's own
 * field. Most other fields are control references, flags, strings and a row array that keep their
 * defaults (null or false) until assigned. Dispose releases the components container on explicit
 * disposal and calls the base Form's Dispose on both paths.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using C1.C1Excel;
using C1.Win.C1TrueDBGrid;
using Zenvono;

namespace Zenvono.QG
{
    public partial class frmOptions : System.Windows.Forms.Form
    {

        #region [ Windows Form Designer variables and events ]
        /// <summary>
        /// Control references for the tabs, groups and inputs; as reference fields they are null
        /// until assigned, so reading a member of one before assignment throws
        /// NullReferenceException.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Label lblMargin;
        private System.Windows.Forms.Label lblMarkup;
        private System.Windows.Forms.Label lblGTA;
        private System.Windows.Forms.GroupBox groupBoxRate;
        private System.Windows.Forms.GroupBox groupBoxSelectItem;
        private System.Windows.Forms.GroupBox groupBoxPL;
        private System.Windows.Forms.GroupBox groupMisc;
        private System.Windows.Forms.GroupBox groupCustomerVerify;
        private System.Windows.Forms.GroupBox groupCustomerMandatory;
        private System.Windows.Forms.GroupBox groupProductVerify;
        private System.Windows.Forms.GroupBox groupProductMandatory;
        private System.Windows.Forms.GroupBox groupProductAction;
        /// <summary>
        /// RadioButtons placed in the same parent container uncheck one another automatically, so
        /// whether these two behave as an exclusive pair depends on where they are added, not on
        /// these declarations.
        /// </summary>
        private System.Windows.Forms.RadioButton radioDefaultRateMargin;
        private System.Windows.Forms.RadioButton radioDefaultRateMarkup;
        /// <summary>
        /// NumericUpDown.Value is a decimal kept between Minimum and Maximum; assigning a value
        /// outside that range throws ArgumentOutOfRangeException, so any stored setting loaded into
        /// these controls has to fit their configured limits first.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericGrandTtlAdjust;
        private System.Windows.Forms.NumericUpDown numericMargin;
        private System.Windows.Forms.NumericUpDown numericMarkup;
        /// <summary>
        /// CheckBox.Checked is a plain bool; if ThreeState were enabled, CheckState could also be
        /// Indeterminate, which Checked reports as true.
        /// </summary>
        private System.Windows.Forms.CheckBox checkPriceUpdate0Prices;
        private System.Windows.Forms.CheckBox checkVerifyProductInfo;
        private System.Windows.Forms.CheckBox checkProductVerifyReport;
        private System.Windows.Forms.CheckBox checkProductVerifyExport;
        private System.Windows.Forms.CheckBox checkProductVerifySave;
        private System.Windows.Forms.CheckBox checkProductName;
        private System.Windows.Forms.CheckBox checkProductSku;
        private System.Windows.Forms.CheckBox checkProductRetail;
        private System.Windows.Forms.CheckBox checkProductCost;
        private System.Windows.Forms.CheckBox checkProductQty;
        private System.Windows.Forms.CheckBox checkProductTotal;
        private System.Windows.Forms.CheckBox checkProductSkuDelete;
        private System.Windows.Forms.CheckBox checkCustomerVerifySave;
        private System.Windows.Forms.CheckBox checkCustomerVerifyExport;
        private System.Windows.Forms.CheckBox checkCustomerVerifyReport;
        private System.Windows.Forms.CheckBox checkVerifyCustomerInfo;
        private System.Windows.Forms.CheckBox checkCName;
        private System.Windows.Forms.CheckBox checkFName;
        private System.Windows.Forms.CheckBox checkLName;
        private System.Windows.Forms.CheckBox checkAddress;
        private System.Windows.Forms.CheckBox checkCity;
        private System.Windows.Forms.CheckBox checkZip;
        private System.Windows.Forms.CheckBox checkState;
        private System.Windows.Forms.CheckBox checkCountry;
        private System.Windows.Forms.CheckBox checkPhone;
        private System.Windows.Forms.CheckBox checkFax;
        private System.Windows.Forms.CheckBox checkEmail;
        private System.Windows.Forms.CheckBox checkPO;
        private System.Windows.Forms.CheckBox checkQuote;
        private System.Windows.Forms.CheckBox checkEstimator;
        private System.Windows.Forms.CheckBox checkNotes;
        private System.Windows.Forms.CheckBox checkStockSelectCatSku;
        private System.Windows.Forms.CheckBox checkStockSelectCatProduct;
        private System.Windows.Forms.CheckBox checkStockSelectSku;
        private System.Windows.Forms.CheckBox checkStockSelectProduct;
        private System.Windows.Forms.CheckBox checkEditCost;
        private System.Windows.Forms.CheckBox checkCustID;
        private System.Windows.Forms.CheckBox checkProductCancel;
        private System.Windows.Forms.CheckBox checkProductWarning;
        private System.Windows.Forms.CheckBox checkTypeAhead;
        #endregion

        #region [ Variable Declarations ]
        //these variables track whether changes to the data were made

        private bool optionsModifiedYN;
        /// <summary>
        /// These flags default to false and the constructor sets none of them, so each reads false
        /// until other code assigns it.
        /// </summary>
        private bool BrowseButtonClickedYN;
        private bool PosChangingYN;
        /// <summary>
        /// Protected, unlike the other flags, so a derived form can read or set it too.
        /// </summary>
        protected bool FormLoadingYN;

        /// <summary>
        /// These strings start as null, so code that uses them before assigning them passes null
        /// along.
        /// </summary>
        private string strExpr;
        private string strSort;

        /// <summary>
        /// Null until assigned; string concatenation with + treats a null operand as empty, so
        /// joining one of these before it is set gives no exception and adds no text.
        /// </summary>
        private string m_strSQL;
        private string m_strMsg;
        private string m_strPath_Data;

        /// <summary>
        /// Protected array that is null until assigned, so readers must check for null before using
        /// Length or indexing into it.
        /// </summary>
        protected DataRow[] foundRows;

        //object references
        private Misc classMisc;
        /// <summary>
        /// Filled by the constructor from the parent's objData; the field is read only once, so if
        /// the parent later reassigns its own field, this form does not see the change.
        /// </summary>
        private clsData objData;
        private System.Windows.Forms.Button btnEstimatorAdd;
        private System.Windows.Forms.Button btnEstimatorDelete;
        /// <summary>
        /// ComponentOne True DBGrid controls; like the other control fields, they are only declared
        /// here.
        /// </summary>
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridEstimators;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridPriceLevelNames;
        private TabPage tabCompanyInfo;
        private Label lblCompany;
        private TextBox txtBoxCoName;
        private Label lblWeb;
        private TextBox txtBoxWeb;
        private Label lblContact;
        private TextBox txtBoxContact;
        /// <summary>
        /// ComboBox.SelectedIndex is -1 and SelectedItem is null while nothing is selected, so code
        /// that reads these boxes needs to handle that empty case.
        /// </summary>
        private ComboBox cboBoxState;
        private Label lblCountry;
        private Label lblAddress;
        private Label lblState;
        private Label lblEmail;
        private Label lblFax;
        private TextBox txtBoxAddress;
        private TextBox txtBoxZip;
        private TextBox txtBoxEmail;
        private Label lblZip;
        private ComboBox cboBoxCountry;
        private TextBox txtBoxPhone;
        private TextBox txtBoxCity;
        private Label lblPhone;
        private TextBox txtBoxFax;
        private Label lblCity;
        private Label lblLogo;
        private TextBox txtBoxLogo;
        private Button btnLogo;
        private Button btnBaner;
        private Label lblBanner;
        private TextBox txtBoxBanner;
        private GroupBox groupEstimators;
        /// <summary>
        /// A private const is fixed at compile time and shared by every instance of the form.
        /// </summary>
        private const string MSG_TITLE = "Options";
        [NonSerialized]
        private const double FILE_SCHEMA_VERSION = 3.6;
        /// <summary>
        /// With no access modifier this field is private; the constructor creates it empty, so from
        /// construction onward it is non-null and holds no tables until some are added.
        /// </summary>
        System.Data.DataSet objDS_Local;
        private TabPage tabCustomerVerification;
        private TabPage tabProductVerification;
        private TabPage tabQuoteOptions;
        private TabPage tabMiscOptions;
        /// <summary>
        /// Container that Dispose(true) disposes; it can be null when nothing was created into it,
        /// which is why Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxPriceUpdate;
        private CheckBox checkPriceUpdatePricesOnly;
        private Label lblCostDiscount;
        private NumericUpDown numericCostDiscount;
        private TabPage tabExport;
        private GroupBox grpQG_FTP;
        private Button btnExport_Test;
        private Label lblQG_RemotePathMemo;
        private ComboBox cboExport_TransferProtocol;
        private ComboBox cboExport_TransferMode;
        /// <summary>
        /// NumericUpDown.Value returns a decimal, so a port number needs an explicit conversion,
        /// for example Convert.ToInt32, before it can be used as an int.
        /// </summary>
        private NumericUpDown numericExport_ServerPort;
        private Button btnExport_RemoteFolderClear;
        private TextBox txtExport_RemoteFolder;
        private TextBox txtExport_Password;
        private TextBox txtExport_UserName;
        private Label lblExport_TransferProtocol;
        private Label lblExport_ConnectionMode;
        private Label lblExport_ServerPort;
        private Label lblExport_RemoteFolder;
        private Label lblExport_Password;
        private Label lblExport_UserName;
        private TextBox txtExport_ServerAddress;
        private Label lblExport_ServerAddress;
        private GroupBox grpExport_LocalFolder;
        private Button btnBrowseExportApp;
        private TextBox txtExportExtAppPath;
        private CheckBox checkRunExportExtApp;
        private CheckBox checkEnableExportFilter;
        private Label lblDefaultPOS;
        private CheckBox checkExport_useLocalFolder;
        private ComboBox cboBoxDefaultPOS;
        private Button btnLocalFolderClear;
        private TextBox txtExportLocalFolder;
        /// <summary>
        /// A TabPage's child controls exist as objects even while another tab is selected, so their
        /// values can be read whichever tab is showing.
        /// </summary>
        private TabPage tabSaving;
        private GroupBox grpSaving_FTP;
        private Button btnSaving_Test;
        private Label lblSaving_RemotePathMemo;
        private CheckBox checkSaving_Anonymous;
        private ComboBox cboSaving_TransferProtocol;
        private ComboBox cbSaving_TransferMode;
        private NumericUpDown numericSaving_ServerPort;
        private Button btnSaving_RemoteFolderClear;
        private TextBox txtSaving_RemoteFolder;
        private TextBox txtSaving_Password;
        private TextBox txtSaving_UserName;
        private Label lblSaving_TransferProtocol;
        private Label lblSaving_TransferMode;
        private Label lblSaving_ServerPort;
        private Label lblSaving_RemoteFolder;
        private Label lblSaving_Password;
        private Label lblSaving_UserName;
        private TextBox txtSaving_ServerAddress;
        private Label lblSaving_ServerAddress;
        private GroupBox grpSavingLocal;
        private TextBox txtSaving_LocalFolder;
        private Label lblSaving_LocalFolder;
        private Button btnSaving_LocalFolder;
        private ComboBox cboExport_TransferType;
        private Label lblExport_TransferType;
        private CheckBox checkUseDefaultCompanyBannerFile;
        private CheckBox checkUseDefaultCompanyLogoFile;
        private CheckBox checkAutoSaveQuote;
        private TextBox txtLabelAutoSave;
        private TabPage tabEditors;
        private GroupBox grpPasswords;
        private Label lblOR;
        private Label lblPswrdNote2;
        private CheckBox checkPPYN_Master;
        private Label lblPswrdNote1;
        private CheckBox checkPPYN_Groups;
        private CheckBox checkPPYN_Mapping;
        private CheckBox checkPPYN_Options;
        private CheckBox checkPPYN_ReportDesigner;
        private GroupBox grpDbaseBUP;
        private TextBox txtDbaseBUP;
        private Button btnDbaseBUP;
        private CheckBox checkHSP;
        private TabPage tabEMail;
        private TextBox txtMsgEMail;
        private GroupBox grpAuthenticate;
        private CheckBox checkAuthenticate;
        private GroupBox groupCustomerDefaults;
        private Label lblDefaultState;
        private ComboBox cboDefaultState;
        private Label lblDefaultCountry;
        private ComboBox cboDefaultCountry;
        private TextBox txtMsgAuthentication;
        private Label lblPort;
        private TextBox txtHost;
        private Label lblHost;
        private TextBox txtUserPassword;
        private Label lblUserPassword;
        private TextBox txtUserName;
        private Label lblUserName;
        private NumericUpDown numericEMailServerPort;
        private GroupBox grpEMailDefaults;
        private TextBox txtEMailSubject;
        private Label lblEMailSubject;
        private TextBox txtEMailBody;
        private Label lblEMailBody;
        private CheckBox checkEMailEdit;
        private TabPage tab3rdParty;
        private GroupBox grpDTools;
        private RadioButton rBtnMaterialGroup;
        private RadioButton rBtnCategory;
        private RadioButton rBtnCPhase;
        private CheckBox checkDToolCommentsYN;
        private GroupBox grpPF;
        private CheckBox checkRndLFlengths;
        private TextBox txtPFCommentLF;
        private CheckBox checkKeepAppOpen;
        private Label lblPriceLevelToRetail;
        private CheckBox checkPriceLevelToRetail;
        private RadioButton rBtnNone;
        private TabPage tabPOS;
        private Label lblPOS_Default;
        private ComboBox cboPOS1;
        private Label lblPOS_Label1;
        private TextBox txtPOS2;
        private Label lblPOS_Label2;
        private TextBox txtPOS8;
        private Label lblPOS_Label8;
        private TextBox txtPOS7;
        private Label lblPOS_Label7;
        private TextBox txtPOS6;
        private Label lblPOS_Label6;
        private TextBox txtPOS5;
        private Label lblPOS_Label5;
        private TextBox txtPOS4;
        private Label lblPOS_Label4;
        private TextBox txtPOS3;
        private Label lblPOS_Label3;
        private GroupBox grpCustomerPriceAssignment;
        private RadioButton CustomerPriceAssignment_ProductPrices;
        private RadioButton CustomerPriceAssignment_PriceLevel;
        private RadioButton rBtnCustomerPriceAssignment_Never;
        private GroupBox grpOSE;
        private CheckBox checkUseOseCompanyInfo;
        private TextBox txtCustomerP;
        private ComboBox cboCustomerPOS;
        private GroupBox grpCommission;
        private Label lblCommission;
        /// <summary>
        /// Commission values also come back as decimal; combining them with double values needs an
        /// explicit cast, because C# has no implicit conversion between decimal and double.
        /// </summary>
        private NumericUpDown numCommission;
        private GroupBox grpImport2020;
        private RadioButton rBtn2020FactorList;
        private RadioButton rBtn2020Products;
        private RadioButton rBtn2020None;
        private TextBox txt2020;
        private RadioButton rBtn2020Map;
        private GroupBox grpCost;
        private RadioButton rBtnCostMsgOption1;
        private RadioButton rBtnCostMsgOption3;
        private RadioButton rBtnCostMsgOption2;
        private GroupBox grpDToolsImportGrouping;
        private Label lblDToolsPath;
        private CheckBox checkMappingFolder;
        private TextBox txtMappingFolder;
        private Label lblMappingFolder;
        private Button btnBrowseMappingFolder;
        private Label lblCommissionBase;
        private NumericUpDown numCommissionBase;
        private CheckBox checkPriceLevelFactor;
        private Label lblExportFileName;
        private TextBox txtExportFileName;
        private CheckBox checkExportFileName;
        private TabPage tabTaxes;
        private GroupBox groupTaxs;
        private CheckBox checkApplyTax3Rate;
        private Label lblTax3Rate;
        private NumericUpDown numericUpDownTax3Rate;
        private TextBox txtBoxTax3Name;
        private Label lblTax3Name;
        private CheckBox checkApplyTax2Rate;
        private CheckBox checkApplyTax1Rate;
        private Label lblTax2Rate;
        private NumericUpDown numericUpDownTax2Rate;
        private TextBox txtBoxTax2Name;
        private Label lblTax2Name;
        private Label lblTax1Rate;
        private NumericUpDown numericUpDownTax1Rate;
        private TextBox txtBoxTax1Name;
        private Label lbl1Tax1Name;
        private GroupBox groupBox1;
        private Label lblTaxState;
        private ComboBox cboTaxState;
        private Button btnTaxImport;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridStateCounties;
        private TextBox txtTaxStateRate;
        private Label lblTaxStateRate;
        private TextBox txtTaxImportNotes;
        private ComboBox cboTax3Method;
        private ComboBox cboTax2Method;
        private ComboBox cboTax1Method;
        private StatusStrip statusStrip1;
        private ToolStripDropDownButton tsBtnClose;
        private TextBox txtLblTax;
        private ToolStripStatusLabel tsLabel1;
        private RadioButton rBtn2020ConvertToComments;
        private GroupBox grpISP;
        private TextBox txtISP_ExportFolder;
        private Button btnBrowseISP_ExportFolder;
        #endregion

        #region [ Constructor/Destructor ]
        /// <summary>
        /// Needs a non-null parent: parent.objData is read in the last step, so a null parent
        /// throws NullReferenceException only after InitializeComponent, the Misc and DataSet
        /// creation and SetPaths have already run. Because objData is assigned after SetPaths,
        /// SetPaths runs before the constructor has copied the parent's data object into this form.
        /// </summary>
        public frmOptions(frmMain parent)
        {
            // Runs first so that the later steps, and anything they call, find the designer setup
            // already in place.
            InitializeComponent();
            // Each form instance gets its own new Misc, not one taken from the parent.
            classMisc = new Misc();
            // An empty local DataSet created here and owned by this form, separate from anything
            // the parent's data object holds.
            objDS_Local = new System.Data.DataSet();

            //get folder paths
            SetPaths();

            //assign data class
            objData = parent.objData;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true for an explicit Dispose call and false when called from the
            // finalizer; managed objects such as the components container are released only in the
            // true case, because during finalization they may already have been finalized.
            if (disposing)
            {
                // components is null when nothing was ever added to it, and this check avoids the
                // NullReferenceException that calling Dispose on it would then throw.
                if (components != null)
                {
                    // Disposing the container also disposes each component that was added to it.
                    components.Dispose();
                }
            }
            // Called on both paths so the base Form still releases its own window handle and
            // controls.
            base.Dispose(disposing);
        }
        #endregion
    }
}
