/*
 * Defines the report designer window as one part of a partial Windows Forms class. It declares the
 * controls for the Reports, Layout, Display and Group/Sort tabs, along with fields for option
 * flags, field geometry, query text and data rows. The constructor runs the designer-generated
 * setup first. It then creates a helper object, an empty DataSet and a report object, and takes
 * the data object from the owning main form. Dispose releases the designer's component container
 * before handing off to the base Form cleanup.
 */
using System.Windows.Forms;
using System.IO;                        // Added to be able to process paths


using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Checksum;


namespace Zenvono.QG
{
    public partial class frmReportDesigner : System.Windows.Forms.Form
    {
        /// <summary>
        /// Text for message boxes or captions; as a const it is substituted into each place it is
        /// used when the code is compiled.
        /// </summary>
        private const string MSG_TITLE = "Report Designer";
        /// <summary>
        /// A double constant with value 1.0; being const, it cannot change at run time and is fixed
        /// into every use site.
        /// </summary>
        private const double QB_REPORTS_VERSION = 1.0;

        /// <summary>
        /// Container for designer-created components; it may stay null, which is why Dispose checks
        /// it before calling into it.
        /// </summary>
        private System.ComponentModel.Container components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabReports;
        private System.Windows.Forms.TabPage tabLayout;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem mnuReportNew;
        private System.Windows.Forms.MenuItem mnuReportDelete;
        private System.Windows.Forms.MenuItem mnuSep1m1;
        private System.Windows.Forms.MenuItem mnuClose;
        private System.Windows.Forms.MenuItem mnuSave;
        private System.Windows.Forms.MenuItem mnuReportUp;
        private System.Windows.Forms.MenuItem mnuReportDown;
        private System.Windows.Forms.MenuItem mnuSep2;
        private C1.C1Report.C1Report rptCustomerReports;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridReports;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.CheckBox checkIncludeCompanyHeader;
        private System.Windows.Forms.CheckBox checkIncludeTaxs;
        private System.Windows.Forms.CheckBox checkIncludeVDate;
        private System.Windows.Forms.CheckBox checkIncludeDisclaimer;
        private System.Windows.Forms.CheckBox checkIncludeNotes;
        private System.Windows.Forms.CheckBox checkIncludeCustomerInfo;
        private System.Windows.Forms.CheckBox checkIncludeLPak;
        private System.Windows.Forms.CheckBox checkIncludeQuoteTotals;
        private System.Windows.Forms.GroupBox groupReportOptions;
        private System.Windows.Forms.GroupBox gBoxCompanyHeader;
        private System.Windows.Forms.GroupBox gBoxReportFooter;
        private System.Windows.Forms.GroupBox gBoxHeader;
        private System.Windows.Forms.RadioButton radioBtnBanner;
        private System.Windows.Forms.RadioButton radioBtnTextLogo;
        private System.Windows.Forms.RadioButton radioBtnText;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridColumnLayout;
        private System.Windows.Forms.GroupBox gBoxMargins;
        private System.Windows.Forms.GroupBox gBoxOrientation;
        private System.Windows.Forms.GroupBox gBoxHeaderFont;
        private System.Windows.Forms.GroupBox gBoxBodyFont;
        private System.Windows.Forms.ListBox lstBoxHeaderFont;
        private System.Windows.Forms.ListBox lstBoxHeaderFontStyle;
        private System.Windows.Forms.ListBox lstBoxBodyFontStyle;
        private System.Windows.Forms.ListBox lstBoxBodyFont;
        private System.Windows.Forms.Label lblMarginBtm;
        private System.Windows.Forms.Label lblMarginRight;
        private System.Windows.Forms.Label lblMarginLeft;
        private System.Windows.Forms.Label lblMarginTop;
        private System.Windows.Forms.Label lblReport;
        private System.Windows.Forms.Label lblReport2;
        private System.Windows.Forms.Label lblHeaderFont;
        private System.Windows.Forms.Label lblHeaderFontSize;
        private System.Windows.Forms.Label lblHeaderFontStyle;
        private System.Windows.Forms.Label lblBodyFontStyle;
        private System.Windows.Forms.Label lblBodyFontSize;
        private System.Windows.Forms.Label lblBodyFont;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.NumericUpDown numericMarginBtm;
        private System.Windows.Forms.NumericUpDown numericMarginRight;
        private System.Windows.Forms.NumericUpDown numericMarginLeft;
        private System.Windows.Forms.NumericUpDown numericMarginTop;
        private System.Windows.Forms.NumericUpDown numericUpDownHeaderFontSize;
        private System.Windows.Forms.NumericUpDown numericUpDownBodyFontSize;
        private System.Windows.Forms.RadioButton radioBtnLandscape;
        private System.Windows.Forms.RadioButton radioBtnPortrait;
        private System.Windows.Forms.Label lblCoHeaderHeight;
        private System.Windows.Forms.NumericUpDown numericCompanyHeaderSectionHeight;
        private System.Windows.Forms.CheckBox checkIncludeDToolsSummary;
        private System.Windows.Forms.GroupBox grpMisc;
        private System.Windows.Forms.CheckBox checkDisplayProductRecords;
        private System.Windows.Forms.CheckBox checkIncludeDToolImages;

        /// <summary>
        /// Helper object created in the constructor, so it is non-null for the life of the form
        /// once construction finishes.
        /// </summary>
        private Misc classMisc;
        
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
        private System.Windows.Forms.ToolStripStatusLabel tsLabel1;

        /// <summary>
        /// Like every int field here, it starts at 0 until assigned, so code that reads it before
        /// any assignment sees 0 rather than failing.
        /// </summary>
        private int previousHeaderID;

        /// <summary>
        /// Position and size values, plus the label and text strings that follow, are kept at form
        /// scope so they persist between calls; the doubles start at 0.0 and the strings at null.
        /// </summary>
        private double colLeft;
        private double colTop;
        private double colWidth;
        private double colHeight;
        private string colLabel;
        private string colText;
        /// <summary>
        /// Report field reference; it is null until something assigns it, so any reader must allow
        /// for null.
        /// </summary>
        private C1.C1Report.Field currentField;

        /// <summary>
        /// Starts false; as a field it outlives any single event handler, which lets one handler
        /// see a state that another set.
        /// </summary>
        private bool FormLoadingYN;
        
        /// <summary>
        /// These three flags also start false and keep their state across events for as long as
        /// this form instance lives.
        /// </summary>
        private bool CodeFiredEventYN;
        private bool SectionHeightModifiedYN;
        private bool optionsModifiedYN;
        
        /// <summary>
        /// Starts at 0 until assigned, so 0 is what any read before the first assignment returns.
        /// </summary>
        private int currentReportID;

        /// <summary>
        /// Scratch strings for message, expression, sort and SQL text; all are null until assigned,
        /// so calling a member on one before then throws NullReferenceException.
        /// </summary>
        private string msg;
        private string strExpr;
        private string strSort;
        private string strSQL;

        /// <summary>
        /// Path string, null until assigned.
        /// </summary>
        private string m_strPath_Data;

        /// <summary>
        /// A single DataRow and an array of rows, both null until assigned; an empty array has
        /// Length 0, and reading element 0 of it throws IndexOutOfRangeException.
        /// </summary>
        private System.Data.DataRow gridRow;
        private System.Data.DataRow[] foundRows;

        /// <summary>
        /// Created empty in the constructor, so it holds no tables until something fills it.
        /// </summary>
        private System.Data.DataSet objDataSet;
        private System.Windows.Forms.CheckBox checkIncludeCustomerSignature;
        private System.Windows.Forms.CheckBox checkIncludeEstimatorSignature;
        private System.Windows.Forms.CheckBox checkIncludeTotalCost;
        private System.Windows.Forms.TextBox txtExtFile;
        private System.Windows.Forms.Button btnBrowseExtFile;
        private System.Windows.Forms.TabPage tabDisplay;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridDisplay;
        private System.Windows.Forms.Button btnHideAll;
        private System.Windows.Forms.Button btnDisplayAll;
        private System.Windows.Forms.TextBox txtDisplay1;
        private System.Windows.Forms.TextBox txtDisplay3;
        private System.Windows.Forms.TextBox txtDisplay2;
        private System.Windows.Forms.TextBox txtDisplay4;
        private System.Windows.Forms.TextBox txtDisplay5;
        private System.Windows.Forms.TextBox txtDisplay6;
        private System.Windows.Forms.CheckBox checkHideDisplayRecords;
        private System.Windows.Forms.TextBox txtDisplay7;
        private System.Windows.Forms.CheckBox checkAddComments;
        private System.Windows.Forms.TabPage tabGroupSort;
        private System.Windows.Forms.GroupBox gBoxOrder;
        private System.Windows.Forms.RadioButton radioBtnSortDescription;
        private System.Windows.Forms.RadioButton radioBtnSortSku;
        private System.Windows.Forms.GroupBox gBoxGrouping;
        private System.Windows.Forms.CheckBox checkCombine;
        private System.Windows.Forms.CheckBox checkIncludeSubtotals;
        private System.Windows.Forms.TextBox txtGroupByLabel1;
        private System.Windows.Forms.GroupBox gBoxGrpGroupSort;
        private System.Windows.Forms.RadioButton radioBtnGrpList;
        private System.Windows.Forms.RadioButton radioBtnGrpDesc;
        private System.Windows.Forms.CheckBox checkUseDefaultExtFile;
        private System.Windows.Forms.GroupBox gBoxGroupByFilter;
        private System.Windows.Forms.TextBox txtGroupByFilterLabel1;
        private System.Windows.Forms.CheckBox checkGroupByFilterIncludeNonGroups;
        private System.Windows.Forms.Button btnGroupByFilterHideAll;
        private System.Windows.Forms.Button btnGroupByFilterDisplayAll;
        private System.Windows.Forms.TextBox txtGroupByFilterLabel2;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridGroupByFilter;
        private System.Windows.Forms.CheckBox checkIncludeGrandTotal;
        private System.Windows.Forms.CheckBox checkIncludeCustomerShipTo;
        private System.Windows.Forms.CheckBox checkIncludeTotalWeight;
        private System.Windows.Forms.CheckBox checkIncludeEstimateDetails;

        /// <summary>
        /// Report object created in the constructor, after the controls exist.
        /// </summary>
        private Zenvono.QG.clsReports objReports;
        private C1.Win.C1Preview.C1PrintPreviewControl ppvCustomerReports;
        private ComboBox cboGroupsPrimary;
        private RadioButton radioBtnGrpAsc;
        private GroupBox grpGrouping2ndry;
        private Label lblGrouping2ndry;
        private ComboBox cboGroups2ndry;
        private GroupBox grpGroupingPrimary;
        private TextBox txtGrouping2ndry;
        /// <summary>
        /// Not created here; the constructor copies it from the parent form, so this form works
        /// with whatever object the parent held at that moment.
        /// </summary>
        private clsData objData;
        private MenuItem mnuMVP;
        private Label lblSortByQuote;
        private CheckBox checkSortGridOrder;
        private Label lblTwip;
        private GroupBox grpFilterMisc;
        private CheckBox check2020CabinetsOnly;
        private GroupBox grpFilterProucts;
        private TextBox txt2020Filter;
        private MenuItem mnuSep3;
        private MenuItem mnuExport;
        private MenuItem mnuImport;

        /// <summary>
        /// Builds the form for a given main form. The parent must be non-null because its objData
        /// is read, and a null parent would throw NullReferenceException after the controls were
        /// already built.
        /// </summary>
        public frmReportDesigner(frmMain parent)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // These assignments run only after InitializeComponent, so the controls exist first;
            // their order among themselves does not matter, since none reads a field set by
            // another.
            classMisc = new Misc();
            objDataSet = new System.Data.DataSet();

            // Read once here; if the parent later assigns a different object to its own objData,
            // this form keeps the one read now.
            objData = parent.objData;
            objReports = new Zenvono.QG.clsReports();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true when called through Dispose() and false when called from the
            // finalizer; managed objects such as the container are released only in the first
            // case.
            if (disposing)
            {
                // Guards against a form where the container was never created, so Dispose does not
                // throw NullReferenceException.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs in both cases and runs last, so the base Form releases its own resources and
            // window handle after this form's container has been disposed.
            base.Dispose(disposing);
        }
    }
}
