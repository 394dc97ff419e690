/*
 * An MDI child form over a quote's order grid, declared as one part of a partial class. Its
 * constructor sets the frmMain parent and then takes that parent's status bar panels and its
 * shared quote, data and global objects, so this form works on the same objects as the main
 * window. It creates a private DataSet and builds a ModificationHistory over the quote's
 * "tblOrder" table. Dispose releases the designer's component container before base disposal.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;
using C1.C1Report;
using C1.C1Excel;

namespace Zenvono.QG
{
	/// <summary>
	/// Summary description for frmQuote_V2.
	/// </summary>
	public partial class frmQuote_V2 : System.Windows.Forms.Form
	{
		private const string MSG_TITLE = "F_Quote";

		/// <summary>
		/// UNDO and REDO stuff
		/// </summary>
		[field: NonSerialized()]
		protected bool UndoRedoYN = false;

		/// <summary>
		/// The field: target puts NonSerializedAttribute on the backing field itself, so runtime
		/// serialization skips the history object.
		/// </summary>
		[field: NonSerialized()]
		protected ModificationHistory objModificationHistory;

		#region properties
		/// <summary>
		/// Public, so code outside the form can read or set the grid's edit state. It starts false.
		/// </summary>
		public bool GridInEditModeYN = false;				
				
		/// <summary>
		/// These private flags and indexes all start at false or 0 when the form is created. The
		/// grid row and column indexes start at the first cell.
		/// </summary>
		private bool GrandTotalValueCalculatedByCodeYN = false;		
		private bool GridHasFocusYN = false;		
		private bool SetFocusToGrandTotalYN = false;		
		private int currentCharacterPostion = 0;
		private int KeyAsciiValue = 0;
		private int currentGridRow = 0;
		private int currentGridCol = 0;
		private string strMsg;
		private string strExpr;      
		private string strSort;      
		private string strSQL;
		/// <summary>
		/// Public mode byte that starts at 0, so other code can read or switch the form's mode.
		/// </summary>
		public byte iCurrentMode = 0;
		
		private string m_strPath_Data;
		
		/// <summary>
		/// Created with the form, so the filter list is empty rather than null from the start.
		/// </summary>
		private ArrayList arrFilter = new ArrayList();		
		private DataRow[] foundRows;
		private System.Windows.Forms.StatusBarPanel panel1;
		private System.Windows.Forms.StatusBarPanel panel2;
		private System.Windows.Forms.StatusBarPanel panel3;
		private Point ptGridStartDrag;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblGrandTotal1;
		private System.Windows.Forms.Button btnRedo;
		private System.Windows.Forms.Button btnUndo;
		private System.Windows.Forms.NumericUpDown numericGrandTotal;
		private System.Data.DataSet objDS;
		private Misc objMisc;
		private clsQuote objQuote;
		private clsData objData;		
		private clsGlobal objGlobal;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridOrder;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem mnuSep1;
		private System.Windows.Forms.MenuItem mnuDisable;
		private System.Windows.Forms.MenuItem mnuEnable;
		private System.Windows.Forms.MenuItem mnuSep2;
		private System.Windows.Forms.MenuItem mnuSep3;
		private System.Windows.Forms.MenuItem mnuSep4;
		private System.Windows.Forms.MenuItem mnuMove;
		private System.Windows.Forms.MenuItem mnuLock;
		private System.Windows.Forms.MenuItem mnuUnlock;
		private System.Windows.Forms.MenuItem mnuCategory;
		private System.Windows.Forms.MenuItem mnuCPhase;
		private System.Windows.Forms.MenuItem mnuMarkup;
		private System.Windows.Forms.MenuItem mnuMargin;
		private System.Windows.Forms.MenuItem mnuPL;
		private System.Windows.Forms.MenuItem mnuTax;
		private System.Windows.Forms.MenuItem mnuVerify;
		private System.Windows.Forms.MenuItem mnuApplyTax1;
		private System.Windows.Forms.MenuItem mnuRemoveTax1;
		private System.Windows.Forms.MenuItem mnuApplyTax2;
		private System.Windows.Forms.MenuItem mnuRemoveTax2;
		private System.Windows.Forms.MenuItem mnuAddComment;
		private System.Windows.Forms.ListBox listTypeAhead;
		private System.Windows.Forms.MenuItem mnuAddStockItem;
		private System.Windows.Forms.MenuItem mnuSubstitute;
		private System.Windows.Forms.MenuItem mnuCostSurcharge;
		private System.Windows.Forms.MenuItem mnuUnMap;
		private System.Windows.Forms.MenuItem mnuMfg;
		private System.Windows.Forms.MenuItem mnuGroupSort;
		private System.Windows.Forms.MenuItem mnuUsage;
		private System.Windows.Forms.MenuItem mnuOptimize;
		private System.Windows.Forms.MenuItem mnuCost;
		private System.Windows.Forms.MenuItem mnuRetail;
		private System.Windows.Forms.MenuItem mnuApplyRetailDiscount;
		private System.Windows.Forms.MenuItem mnuApplyTax3;
		private System.Windows.Forms.MenuItem mnuRemoveTax3;
		private System.Windows.Forms.MenuItem mnuQtyMultiplier;
		private System.Windows.Forms.MenuItem mnuCostAvg;
		private System.Windows.Forms.MenuItem mnuCostReplacement;
		private System.Windows.Forms.MenuItem mnuCostMarket;
		private System.Windows.Forms.MenuItem mnuCostCol;
		private System.Windows.Forms.MenuItem mnuCostColAvg;
		private System.Windows.Forms.MenuItem mnuCostColReplacement;
		private System.Windows.Forms.MenuItem mnuCostColMarket;
		private System.Windows.Forms.GroupBox grpModifyAll;
		private System.Windows.Forms.Button btnModifyAll;
		private System.Windows.Forms.ComboBox cboModifyAll;
		private System.Windows.Forms.Label lblModifyAll;
		
		private System.Windows.Forms.GroupBox grpTotals;
		private System.Windows.Forms.TextBox txtMargin;
		private System.Windows.Forms.Label lblExtension;
		private System.Windows.Forms.Label lblMarkup;
		private System.Windows.Forms.Label lblMargin;
		private System.Windows.Forms.TextBox txtTotalProfit;
		private System.Windows.Forms.TextBox txtExtension;
		private System.Windows.Forms.Label lblTotalProfit;
		private System.Windows.Forms.TextBox txtMarkup;
		private System.Windows.Forms.MenuItem mnuExportGrid;
		private System.Windows.Forms.MenuItem mnuExportGridAsPDF;
		private System.Windows.Forms.MenuItem mnuExportGridAsExcel;
		private System.Windows.Forms.MenuItem mnuAddMutipleStockItems;
		private System.Windows.Forms.Button btnDummy;
		private System.Windows.Forms.MenuItem mnuAddNonStockItem;
		private System.Windows.Forms.MenuItem mnuAssignToSOS;
		private System.Windows.Forms.MenuItem mnuHideDisplayPrices;
		private System.Windows.Forms.MenuItem mnuHideDisplay_Display;
		private System.Windows.Forms.MenuItem mnuHideDisplay_Hide;
		private System.Windows.Forms.TextBox txtCommission;
		private System.Windows.Forms.Label lblCommission;
		private System.Windows.Forms.TextBox txtDiscount;
		private System.Windows.Forms.Label lblDiscount;
		private System.Windows.Forms.Label lblSubTotal;
		private System.Windows.Forms.TextBox txtSubTotal;
		#endregion
		private System.Windows.Forms.MenuItem mnuAddKitItems;
		private System.Windows.Forms.MenuItem mnuMap;

		#region Constructor
		// Class constructor
		public frmQuote_V2(frmMain parent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must run before the reads below, because each of them casts this.MdiParent back
			// to frmMain. Passing a frmMain that is not an MDI container makes this assignment
			// throw an ArgumentException.
			this.MdiParent = parent;
						
			// Create objects for all of our classes
			
			objMisc = new Misc();
			
			// These are the parent's own StatusBarPanel objects, copied by reference, so text this
			// form writes to them appears in the main window's status bar.
			panel1 = ((frmMain)this.MdiParent).sbPanel1;
			panel2 = ((frmMain)this.MdiParent).sbPanel2;
			panel3 = ((frmMain)this.MdiParent).sbPanel3;
						
			// objQuote, objData and objGlobal are shared references to the parent's instances, so
			// changes made here are seen by every other user of them. objDS is new for each form.
			objQuote = ((frmMain)this.MdiParent).objQuote;
			objData = ((frmMain)this.MdiParent).objData;
			objDS = new DataSet();
			objGlobal = ((frmMain)this.MdiParent).objGlobal;

			
			// This must come after objQuote is assigned. The string indexer on DataTableCollection
			// returns null for a missing table name, so without a "tblOrder" table the history
			// gets null rather than an exception here.
			objModificationHistory = new ModificationHistory(objQuote.dsQuote.Tables["tblOrder"]);
		}
		#endregion

		#region  Windows Form Designer generted code
		/// <summary>
		/// disposing is true when called through Dispose() and false from the finalizer. Designer
		/// components are managed objects, so they are released only in the true case.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// The base Form cleanup runs on both paths, after the components are released.
			base.Dispose( disposing );
		}
		#endregion
	}
}
