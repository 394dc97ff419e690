/*
 * Holds the setup state for an export filter dialog. The constructor builds the designer controls,
 * creates empty working collections, records the destination application and the takeoff-only
 * flag, and keeps the caller's order table as the quote source. tblExportRecords starts as a
 * schema-only copy of that table, so rows added later share its columns but none of its data.
 * Dispose releases the designer component container before the base form's own cleanup.
 */
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Win.C1TrueDBGrid;
using C1.C1Excel;
using System.Data;
using System.Data.SqlServerCe;

namespace Zenvono.QG
{
    public partial class frmExportFilterSetup : System.Windows.Forms.Form
    {
        #region Constants

        private const string MSG_TITLE = "Export Filter";
        private const double FILE_SCHEMA_VERSION = 1.2;

        #endregion

        // Data members
        protected bool formLoadingYN;
        protected bool CancelUpdateYN;
        protected bool SetPricesToZeroYN;
        protected bool DisplayGroupCommentsYN;
        protected bool DisplayGridOrderYN;
        protected bool OseTakeoffQuoteOnlyYN;
        protected bool MaintainQuoteOrderYN;

        protected string msg;
        protected string strExpr;
        protected string strSort;
        protected string strSQL;
        protected string strDestinationApp;

        protected DataRow[] foundRows;
        protected DataTable tblQuote;
        protected DataSet dsExports;

        protected Misc objMisc;
        /// <summary>
        /// These untyped ArrayLists are created empty in the constructor, so none is null once
        /// construction finishes, and each item must be cast when read.
        /// </summary>
        protected ArrayList objAL_SameSkus;
        protected ArrayList objAL_FilteredSkus;
        protected ArrayList objAL_RecordsExcluded;

        private string m_strPath_Data;

        /// <summary>
        /// ExportRecordsYN, strExportOptionsLog and tblExportRecords are the public members a
        /// caller can read from this form.
        /// </summary>
        public bool ExportRecordsYN;
        public string strExportOptionsLog;
        public DataTable tblExportRecords;
        
        // Windows Form controls
        private System.ComponentModel.Container components;
		private System.Windows.Forms.GroupBox gBoxGrouping;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox gBoxSort;
		private System.Windows.Forms.GroupBox gBoxGroupAscDesc;
		private System.Windows.Forms.GroupBox gBoxSortAscDesc;
		private System.Windows.Forms.RadioButton radioBtnGrpDesc;
		private System.Windows.Forms.RadioButton radioBtnGrpAsc;
		private System.Windows.Forms.RadioButton radioBtnSortSku;
        private System.Windows.Forms.RadioButton radioBtnSortDescription;
		private System.Windows.Forms.RadioButton radioBtnSortDesc;
		private System.Windows.Forms.RadioButton radioBtnSortAsc;
		private System.Windows.Forms.CheckBox checkGrandtotalOnly;
		private System.Windows.Forms.CheckBox check0Prices;
		private System.Windows.Forms.CheckBox checkCombine;
		private System.Windows.Forms.CheckBox checkComments;
		private System.Windows.Forms.CheckBox checkGroupTotalsOnly;
		private System.Windows.Forms.GroupBox gBoxFilter;
        private C1TrueDBGrid c1GridFilter;
		private System.Windows.Forms.CheckBox checkExcludePreviousExportedRecords;
        private C1TrueDBGrid c1GridExport;
		private System.Windows.Forms.RadioButton radioBtnGrpList;
		private System.Windows.Forms.CheckBox checkDisplayGroupTotals;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
		private System.Windows.Forms.ToolStripStatusLabel tsLabel1;
		private System.Windows.Forms.GroupBox grpOSE;
		private System.Windows.Forms.RadioButton rBtnOSE_DoorConsolidateByTakeoff;
		private System.Windows.Forms.RadioButton rBtnOSE_DoorConsolidateNone;
        private System.Windows.Forms.CheckBox checkMaintainQuoteOrder;
        private System.Windows.Forms.ComboBox cboFilter;
        private System.Windows.Forms.ComboBox cboPrimaryGrouping;
        private ToolStripButton btnSave;
        private ToolStripButton btnDefaultsLoads;
        private ToolStrip toolStrip1;
		private ToolStripButton btnSaveOptions;
		private ToolStripButton btnLoadOptions;
		private ToolStripButton btnQuoteOrder;
		private ToolStripButton btnExport;
		private ToolStripButton btnExportExclude;
		private ToolStripButton btnExportInclude;
        private ToolStripButton btnMVPdoors;
        private ToolStripStatusLabel tsLabel2;

		public frmExportFilterSetup(DataTable tblOrder, 
									string strDestinationApp, bool OseTakeoffQuoteOnlyYN)
		{
			// InitializeComponent runs first so the form's controls exist before the rest of the
			// constructor runs.
			InitializeComponent();
			objMisc = new Misc();
            this.dsExports = new System.Data.DataSet();
			this.objAL_SameSkus = new System.Collections.ArrayList();
			this.objAL_FilteredSkus = new System.Collections.ArrayList();
			this.objAL_RecordsExcluded = new System.Collections.ArrayList();

            // SetPaths runs before strDestinationApp and OseTakeoffQuoteOnlyYN are assigned, so at
            // that point those fields still hold their defaults (null and false).
            this.SetPaths();

            // The parameters share the fields' names, so the this. qualifier is what makes these
            // lines write the fields; without it each line would only assign a parameter to
            // itself.
            this.strDestinationApp = strDestinationApp;
			this.OseTakeoffQuoteOnlyYN = OseTakeoffQuoteOnlyYN;

            // This keeps a reference to the caller's DataTable rather than a copy, so row changes
            // made through either reference are seen by both.
            this.tblQuote = tblOrder;
            // DataTable.Clone copies the columns and constraints but no rows, so the export table
            // starts empty. A null tblOrder throws here.
            this.tblExportRecords = this.tblQuote.Clone();
           
		}

		// Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
            // disposing is true only on an explicit Dispose call, and managed components are
            // released only in that case.
            if( disposing )
            {
                // The null check covers a form whose designer created no component container.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // The base form is disposed on both paths, whether disposing is true or false.
            base.Dispose( disposing );
        }
    }
}
