/*
 * Declares the state of a Windows Forms form built around two C1TrueDBGrid grids. Each grid has
 * its own tool strip of sort, filter and find combo boxes, plus text boxes for record counts and
 * filter text. The form also keeps flags, sort and filter strings, drag-tracking fields, ArrayList
 * caches and helper objects that the rest of this partial class shares. The only method shown is
 * Dispose, which releases the designer component container before handing off to the base Form.
 */
using System.Collections;
using System.Data;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Zenvono;
using ZENVONO;

namespace Zenvono.QG 
{
    #region class frmEditor_Mapper

    public partial class frmEditor_Mapper : System.Windows.Forms.Form
    {
        #region constants

        private const string MSG_TITLE = "fMapEditor";
        private const int WEB_SERVICE_CALLING_APP_ID = 2;
        private const double OPTIONS_VERSION = 1d;

        #endregion constants

        #region controls

        /// <summary>
        /// Container that designer-created components are added to; it can stay null when none were
        /// registered, which is why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
        private System.Windows.Forms.ToolStripStatusLabel tsLabel1;
        private System.Windows.Forms.ToolStripStatusLabel tsLabel2;
        private System.Windows.Forms.GroupBox grp3rdParty;
        private System.Windows.Forms.GroupBox grpUser;
        /// <summary>
        /// Both grids come from the C1.Win.C1TrueDBGrid library rather than the standard
        /// DataGridView, so their events and column APIs follow that library.
        /// </summary>
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridUserProducts;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1Grid3rdPartyProducts;
        private System.Windows.Forms.TextBox txtNote1;
        private System.Windows.Forms.TextBox txtNote3;
        private System.Windows.Forms.ToolStrip toolStrip3rdParty;
        private System.Windows.Forms.ToolStrip toolStripUser;
        private System.Windows.Forms.ToolStripLabel tsLblSort_3P;
        private System.Windows.Forms.ToolStripComboBox tsCboSort_3P;
        private System.Windows.Forms.ToolStripLabel tsLblFilter_3P;
        private System.Windows.Forms.ToolStripComboBox tsCboFilter_3P;
        private System.Windows.Forms.ToolStripLabel tsLblFind_3P;
        private System.Windows.Forms.ToolStripComboBox tsCboFind_3P;
        private System.Windows.Forms.ToolStripLabel tsLblSort_User;
        private System.Windows.Forms.ToolStripComboBox tsCboSort_User;
        private System.Windows.Forms.ToolStripLabel tsLblFilter_User;
        private System.Windows.Forms.ToolStripComboBox tsCboFilter_User;
        private System.Windows.Forms.ToolStripLabel tsLblFind_User;
        private System.Windows.Forms.ToolStripComboBox tsCboFind_User;
        private System.Windows.Forms.ToolStripLabel tsLbl3rdPartyApp;
        private System.Windows.Forms.ToolStripComboBox tsCbo3rdPartyApp;
        private System.Windows.Forms.ToolStripButton tsBtnUnMap;
        private System.Windows.Forms.ToolStripButton tsBtn3PProperties;
        private System.Windows.Forms.Label lbl3P_RecordCnt;
        private System.Windows.Forms.Label lblUser_RecordCnt;
        private System.Windows.Forms.TextBox txt3P_RecordCnt;
        private System.Windows.Forms.TextBox txtUser_RecordCnt;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.TextBox txtNote2;
        private System.Windows.Forms.ToolStripButton tsBtnPurge;
        private System.Windows.Forms.ToolStripButton tsBtnPurgeQG;
        private System.Windows.Forms.ToolStripButton btnExport;
        private System.Windows.Forms.ToolStripButton tsbtnDTools;
        private System.Windows.Forms.ToolStripButton tsBtnAutoMap;
        private System.Windows.Forms.TextBox txt3P_Filter;
        private System.Windows.Forms.Label lbl3P_Filter;
        private System.Windows.Forms.TextBox txtUser_Filter;
        private System.Windows.Forms.Label lblUser_Filter;
        private System.Windows.Forms.ToolStripButton tsBtnUpload;
        private System.Windows.Forms.TextBox txtNote4;
        private System.Windows.Forms.ToolStripButton tsBtnImportVendorSkus;

        #endregion controls

        #region variables

        private bool m_FormLoadingYN;
        private bool m_RecordsModifiedYN;
        private bool m_DisplayAllOrphanedSkusYN;
        /// <summary>
        /// Integer field that defaults to 0 until assigned, so row 0 is indistinguishable from
        /// never set unless other code initializes it.
        /// </summary>
        private int m_iCurrentGridRow;
        private string m_strDataPathQG;
        private string m_strMsg;
        private string m_strExpr;
        private string m_strSort;
        private string m_strSQL;
        private int iDragRow;
        /// <summary>
        /// Point is a value type, so this field holds (0,0) rather than null until code assigns a
        /// drag start position.
        /// </summary>
        private System.Drawing.Point ptGridStartDrag;
        /// <summary>
        /// These non-generic ArrayLists store elements as object, so each read needs a cast, and a
        /// wrong element type fails only at runtime.
        /// </summary>
        private System.Collections.ArrayList objAL_Mfgs;
        private System.Collections.ArrayList objAL_UserMfgs;
        private System.Collections.ArrayList objAL_Libraries;
        private System.Collections.ArrayList objAL_UserCategories;
        private System.Data.DataTable objTable_CloneGrid_UserProducts;
        /// <summary>
        /// Declared separately from objTable_CloneGrid_UserProducts; a DataTable held here need not
        /// belong to this DataSet.
        /// </summary>
        private System.Data.DataSet objDS;
        private Misc objMisc;
        private clsData objData;
        private clsQuote objQuote;
        private clsGlobal objGlobal;

        #endregion variables

        #region constructor

        #endregion constructor



        #region code

        /// <summary>
        /// disposing is true when called through Dispose() and false when called from a finalizer;
        /// only the true path may touch other managed objects such as components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Skipping this on the finalizer path avoids disposing managed objects that may
            // already have been finalized.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs on both paths so the base Form still releases its window handle and child
            // controls even when components is null.
            base.Dispose(disposing);
        }

        #endregion code
    }
    #endregion
}
