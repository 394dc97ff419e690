using System.ComponentModel;


namespace Zenvono.QG {
    public partial class frmEditor_Kits : System.Windows.Forms.Form {
        private const double KIT_FILE_VERSION = 1d;
        private const string MSG_TITLE = "fKitEditor";

        #region Designer Form Variables, Procedures, and Event Procedures.
        private IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
        private System.Windows.Forms.ToolStripStatusLabel tsLabel1;
        private System.Windows.Forms.Label lblKitName;
        private System.Windows.Forms.Label lblKitSku;
        private System.Windows.Forms.ComboBox cboKitName;
        private System.Windows.Forms.TextBox txtKitSku;
        private System.Windows.Forms.ToolStripButton btnNewKit;
        private System.Windows.Forms.ToolStripButton btnDeleteKit;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridProducts;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabKits;
        private System.Windows.Forms.TabPage tabParts;
        private System.Windows.Forms.TabPage tabStylesFinishes;
        private System.Windows.Forms.GroupBox grpPartGroups;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridPartGroups;
        private System.Windows.Forms.GroupBox grpParts;
        private System.Windows.Forms.ComboBox cboPartGroups;
        private System.Windows.Forms.Label lblPartGroup;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridParts;
        private System.Windows.Forms.ComboBox cboKitType;
        private System.Windows.Forms.Label lblKitType;
        private System.Windows.Forms.ComboBox cboDoorConstructionMethod;
        private System.Windows.Forms.Label lblDoorConstructionMethod;
        private System.Windows.Forms.ComboBox cboStyle;
        private System.Windows.Forms.Label lblStyle;
        private System.Windows.Forms.Button btnDelete_Kit;
        private System.Windows.Forms.Button btnAdd_Kit;
        private System.Windows.Forms.Button btnDelete_KitPartGroup;
        private System.Windows.Forms.Button btnAdd_KitPartGroup;
        private System.Windows.Forms.Button btnDelete_KitPart;
        private System.Windows.Forms.Button btnAdd_KitPart;
        private System.Windows.Forms.Button btnKitRename;
        private System.Windows.Forms.ToolStripLabel lblFilterKitType;
        private System.Windows.Forms.ToolStripComboBox cboFilterByKitTypes;
        private System.Windows.Forms.GroupBox grpFinish;
        private System.Windows.Forms.Button btnDelete_Finish;
        private System.Windows.Forms.Button btnAdd_Finish;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridFinishes;
        private System.Windows.Forms.GroupBox grpStyle;
        private System.Windows.Forms.Button btnDelete_Style;
        private System.Windows.Forms.Button btnAdd_Style;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridStyles;
        private System.Windows.Forms.Button btnBrowse_KitFilePath;
        private System.Windows.Forms.TextBox txtKitFilePath;
        private System.Windows.Forms.Label lblKitFilePath;
        private System.Windows.Forms.Button btnKitSkuRename;
        private System.Windows.Forms.TextBox txtKitID;
        private System.Windows.Forms.Label lblKitID;
        private System.Windows.Forms.ToolStripButton btnImport;
        private System.Windows.Forms.ToolStripButton btnExport;
        private System.Windows.Forms.ToolStripStatusLabel tsLabel2;
        private System.Windows.Forms.Label lblBRailW;
        private System.Windows.Forms.NumericUpDown numBRailW;
        private System.Windows.Forms.NumericUpDown numStileW;
        private System.Windows.Forms.Label lblStileW;
        private System.Windows.Forms.Label lblTenonD;
        private System.Windows.Forms.NumericUpDown numTenonD;
        private System.Windows.Forms.NumericUpDown numTRailW;
        private System.Windows.Forms.Label lblTRailW;
        private System.Windows.Forms.ToolStripButton btnKitList;
        private System.Windows.Forms.Label lblKitComplete;
        private System.Windows.Forms.NumericUpDown numPanelClearance;
        private System.Windows.Forms.Label lblPanelClearance;
        private System.Windows.Forms.GroupBox grpDoorSpecs;
        private System.Windows.Forms.Button btnCoverage;
        private System.Windows.Forms.Button btnDoorRates;

        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) { components.Dispose(); }
            base.Dispose( disposing );
        }

        #endregion Designer Form Variables, Procedures, and Event Procedures.

        private bool m_Display2020EditorYN;
        private bool m_FormLoadingYN;
        private bool m_RecordsModifiedYN;
        private bool m_KitPartRecordsModifiedYN;
        private bool m_StyleFinishRecordsModifiedYN;
        private bool m_ValueChangedInCodeYN;
        private string m_strMsg;
        private string m_strExpr;
        private string m_strSort;
        private string m_strSQL;
        private string m_strPath_Data;
        private clsData objData;
        private System.Data.DataSet objDS;
        private Misc objMisc;
    }//frmEditor_Kits Class
}//Zenvono.QG Namespace
