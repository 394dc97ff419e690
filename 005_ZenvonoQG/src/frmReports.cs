/*
 * Declares a Windows Forms report window that works against a quote object and a data object, and
 * handles disposal of its components. Both constructors build the controls first, create new
 * helper objects for miscellaneous work and two kinds of reports, and take the quote and data
 * objects from their caller. When opened from the main form, it also reuses that form's status
 * panel. When opened directly with quote and data objects, the panel is left null. The other
 * fields hold report layout values, query and sort strings, a DataSet, and the grid, tab, tax and
 * grouping controls that the form shows.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Zenvono;
using C1.C1Report;

namespace Zenvono.QG
{	
	public partial class frmReports : Form
	{
		#region variables

        /// <summary>
        /// Position and size of a report element, stored as doubles, together with its label and
        /// text strings and the Field being worked on. They are protected, so derived forms can
        /// reach them as well.
        /// </summary>
        protected double colLeft;
        protected double colTop;
        protected double colWidth;
        protected double colHeight;
        protected string colLabel;
        protected string colText;
        protected Field currentField;

		private bool m_FormLoadingYN;
		private bool m_CadSoftQuoteYN;
        protected bool m_ReportGenerationCompleteYN;
		protected bool m_CompleteReportGenerationYN;
		private const string MSG_TITLE = "Reports";
		
		/// <summary>
		/// Report identifier and page width. Neither is set by the constructors, so both start at
		/// zero until assigned.
		/// </summary>
		protected int m_iReportID;
		protected double m_dblPageWidth;

		protected string msg;
		protected string strExpr;
		protected string strSort;
		protected string strSQL;
		protected string m_strCurrentBanner;
		protected string	m_strPath_Data;

		/// <summary>
		/// Scratch rows and a DataSet. objDataSet is created empty in each constructor, so it is
		/// not null once the form has been built.
		/// </summary>
		protected System.Data.DataRow gridRow;
		protected System.Data.DataRow[] foundRows;
		protected System.Data.DataSet objDataSet;

		protected Misc classMisc;
        private clsReports objReports;
		private clsQuote objQuote;
		private clsData objData;
        private clsOseReports objOseReports;

		private System.Windows.Forms.Label lblReport;
		private System.Windows.Forms.CheckBox checkIncludeSubtotals;
		private System.Windows.Forms.CheckBox checkCombine;
		private System.Windows.Forms.GroupBox gBoxOrder;
		private System.Windows.Forms.GroupBox gBoxGrpGroupSort;
		private System.Windows.Forms.GroupBox gBoxGrpSort;
		private System.Windows.Forms.GroupBox gBoxGrouping;
		/// <summary>
		/// Starts as null. Dispose checks it before calling into it, so a form with no designer
		/// components can still be disposed without a null reference error.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridCategories;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridCPhase;
		private System.Windows.Forms.ComboBox cboBoxReports;
		private System.Windows.Forms.Button btbCPhase;
		private System.Windows.Forms.Button btnGenerate;
		private System.Windows.Forms.Button btnCategories;
		private System.Windows.Forms.RadioButton radioBtnGrpDesc;
		private System.Windows.Forms.RadioButton radioBtnGrpAsc;
		private System.Windows.Forms.RadioButton radioBtnSortDesc;
		private System.Windows.Forms.RadioButton radioBtnSortAsc;
		private System.Windows.Forms.RadioButton radioBtnSortDescription;
		private System.Windows.Forms.RadioButton radioBtnSortSku;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabFilter;
		private System.Windows.Forms.TabPage tabGroupSort;
		private System.Windows.Forms.TabPage tabTaxs;
		private System.Windows.Forms.CheckBox checkApplyTax3;
		private System.Windows.Forms.CheckBox checkApplyTax2;
		private System.Windows.Forms.CheckBox checkApplyTax1;
		private System.Windows.Forms.NumericUpDown numericUpDownTax3Rate;
		private System.Windows.Forms.NumericUpDown numericUpDownTax2Rate;
		private System.Windows.Forms.NumericUpDown numericUpDownTax1Rate;
		private System.Windows.Forms.TextBox txtBoxTax3Name;
		private System.Windows.Forms.TextBox txtBoxTax2Name;
		private System.Windows.Forms.TextBox txtBoxTax1Name;
		private System.Windows.Forms.TextBox txtTaxLabel1;
		private System.Windows.Forms.TextBox txtTaxLabel2;
		private System.Windows.Forms.GroupBox grpCategories;
		private System.Windows.Forms.GroupBox grpCPhases;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnEMail;
		private System.Windows.Forms.ToolStripStatusLabel tsLabel1;
		private System.Windows.Forms.ToolStripStatusLabel tsLabel2;
		private System.Windows.Forms.TabPage tabFilter2;
		private System.Windows.Forms.GroupBox grpProjects;
		private System.Windows.Forms.Button btnProjects;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridReportProjects;
		private System.Windows.Forms.GroupBox grpMfgs;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridMfg;
		private System.Windows.Forms.Button btnFilterMfg;
		private System.Windows.Forms.GroupBox grpUsage;
		private System.Windows.Forms.Button btnUsage;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridUsage;
		private System.Windows.Forms.TabPage tabDisplay;
		private System.Windows.Forms.TextBox txtDisplay;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridDisplay;
		private System.Windows.Forms.Button btnHideAll;
		private System.Windows.Forms.Button btnDisplayAll;
		private System.Windows.Forms.TextBox txtDisplay2;
		private System.Windows.Forms.CheckBox checkAddComments;
		private System.Windows.Forms.RadioButton radioBtnGrpList;
		private System.Windows.Forms.TextBox txtGroupByLabel1;
		protected System.Windows.Forms.StatusBarPanel panel1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnChangeBanner;
        private C1.C1Report.C1Report rptCustomerReports;
        private C1.Win.C1Preview.C1PrintPreviewControl ppvCustomerReports;
        private System.Windows.Forms.ToolStripDropDownButton btnPDF;
        private System.Windows.Forms.ComboBox cboGroupsPrimary;
        private System.Windows.Forms.GroupBox grpGrouping2ndry;
        private System.Windows.Forms.Label lblGrouping2ndry;
        private System.Windows.Forms.ComboBox cboGroups2ndry;
        private System.Windows.Forms.GroupBox grpGroupingPrimary;
        private System.Windows.Forms.Button btnMVPreports;
        private System.Windows.Forms.CheckBox checkSortGridOrder;
        private System.Windows.Forms.Label lblsortByQuote;
        private System.Windows.Forms.Button btnTaxDefaults;
        private System.Windows.Forms.Button btnPrintPDF;
        #endregion

        /// <summary>
        /// Opens the report window from the main form, which provides the status panel and the
        /// shared quote and data objects.
        /// </summary>
        public frmReports(frmMain parent)
		{
			// Builds the form's controls before anything else, so the assignments below run on a
			// fully created form.
			InitializeComponent();
			classMisc = new Misc();
			objDataSet = new DataSet();
			// Takes the main form's status panel, quote and data objects, so this window works
			// with the objects the main form holds rather than new ones.
			panel1 = parent.sbPanel1;
			objQuote = parent.objQuote;
			objData = parent.objData;
            // The report helpers are created fresh for each form, unlike the quote and data
            // objects, which come from outside.
            objReports = new clsReports();
            objOseReports = new clsOseReports();
        }
		/// <summary>
		/// Lets the window be opened without the main form, given a quote object and a data object
		/// directly.
		/// </summary>
		public frmReports(clsQuote objQuote, clsData objData)
		{
			InitializeComponent();
			classMisc = new Misc();
			objDataSet = new DataSet();
			// No status panel is available on this path, so any status output through panel1 must
			// allow for null.
			panel1 = null;
			this.objQuote = objQuote;
			this.objData = objData;
            objReports = new clsReports();
            objOseReports = new clsOseReports();
        }
		/// <summary>
		/// Standard Windows Forms disposal. disposing is true for an explicit Dispose call, and
		/// only then are the components released. The base call runs on both paths, so the form's
		/// own resources are freed either way.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
