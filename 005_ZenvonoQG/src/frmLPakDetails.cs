/*
 * Shows a read-only breakdown of one project at a time from the caller's quote dataset, whose
 * tblLPakDetails table holds WOOD, METAL and NOTES rows keyed by ProjectName. On load it builds
 * two empty local tables in dsLocal, binds the wood and metal grids to them, lists each distinct
 * project name in the tree, and then shows the alphabetically first project. Picking a tree node
 * calls FilterRecords, which empties the local tables and labels, copies that project's rows
 * across by column position, and rebinds both grids. The grids' fetch events read values back out
 * of dsLocal by row and column index, so the column order built in createDsTables must line up
 * with the indexes used when copying and fetching.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using C1.Win.C1TrueDBGrid;
using ZENVONO;

namespace Zenvono.QG
{
	/// <summary>
	/// Fixed-size dialog with no minimize or maximize box; it only reads the quote dataset and
	/// never writes to it.
	/// </summary>
	public class frmLPakDetails : System.Windows.Forms.Form
	{
		#region VELTALIO Members

		private const string MSG_TITLE = "LPakDetails";

		#endregion VELTALIO Members

		#region Private Members

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RichTextBox richTxtLPak;
		private System.Windows.Forms.Label lblNotes;
		private System.Windows.Forms.Label lblWoodAssignments;
		private System.Windows.Forms.Label lblMetal;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridWood;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridMetal;
		private System.Windows.Forms.TreeView treeLPakJobs;
		private System.Windows.Forms.Label lblJob;
		private System.Windows.Forms.Label lblModule1;
		private System.Windows.Forms.Label lblModule2;
		private System.Windows.Forms.Label lblMfg2;
		private System.Windows.Forms.Label lblMfg1;

		// VELTALIO Members
		protected string LPakNotes = "";
		/// <summary>
		/// Scratch fields shared by PopulateTreeNodes and FilterRecords; each call overwrites them,
		/// so they carry nothing from one call to the next.
		/// </summary>
		protected string strExpr = "";
		protected string strSort = "";
		protected DataRow tempRow;
		protected DataRow[] foundRows;
        /// <summary>
        /// Holds only the two local tables added by createDsTables; both grids are bound to it.
        /// </summary>
        protected System.Data.DataSet dsLocal;
		/// <summary>
		/// Source data passed in by the caller; every lookup here expects a table named
		/// tblLPakDetails with ProjectName at column 0.
		/// </summary>
		protected System.Data.DataSet dsQuote;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripSplitButton sbBtnClose;
		protected Misc classMisc;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Only keeps the dataset reference; nothing is read from it until the Load event.
		/// </summary>
		public frmLPakDetails(DataSet ds)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			dsQuote = ds;
			dsLocal = new System.Data.DataSet();
			classMisc = new Misc(); // Local

		}

		#endregion Constructor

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

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLPakDetails));
			this.richTxtLPak = new System.Windows.Forms.RichTextBox();
			this.lblNotes = new System.Windows.Forms.Label();
			this.lblWoodAssignments = new System.Windows.Forms.Label();
			this.lblMetal = new System.Windows.Forms.Label();
			this.c1GridWood = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1GridMetal = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.treeLPakJobs = new System.Windows.Forms.TreeView();
			this.lblJob = new System.Windows.Forms.Label();
			this.lblModule1 = new System.Windows.Forms.Label();
			this.lblModule2 = new System.Windows.Forms.Label();
			this.lblMfg2 = new System.Windows.Forms.Label();
			this.lblMfg1 = new System.Windows.Forms.Label();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.sbBtnClose = new System.Windows.Forms.ToolStripSplitButton();
			((System.ComponentModel.ISupportInitialize)(this.c1GridWood)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridMetal)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// richTxtLPak
			// 
			this.richTxtLPak.BackColor = System.Drawing.SystemColors.Control;
			this.richTxtLPak.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTxtLPak.Location = new System.Drawing.Point(8, 336);
			this.richTxtLPak.Name = "richTxtLPak";
			this.richTxtLPak.ReadOnly = true;
			this.richTxtLPak.Size = new System.Drawing.Size(664, 128);
			this.richTxtLPak.TabIndex = 3;
			this.richTxtLPak.Text = "";
			// 
			// lblNotes
			// 
			this.lblNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNotes.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblNotes.Location = new System.Drawing.Point(8, 320);
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.Size = new System.Drawing.Size(48, 16);
			this.lblNotes.TabIndex = 2;
			this.lblNotes.Text = "Notes";
			// 
			// lblWoodAssignments
			// 
			this.lblWoodAssignments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWoodAssignments.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblWoodAssignments.Location = new System.Drawing.Point(312, 8);
			this.lblWoodAssignments.Name = "lblWoodAssignments";
			this.lblWoodAssignments.Size = new System.Drawing.Size(112, 16);
			this.lblWoodAssignments.TabIndex = 3;
			this.lblWoodAssignments.Text = "Wood Assignments";
			// 
			// lblMetal
			// 
			this.lblMetal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMetal.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblMetal.Location = new System.Drawing.Point(8, 168);
			this.lblMetal.Name = "lblMetal";
			this.lblMetal.Size = new System.Drawing.Size(80, 16);
			this.lblMetal.TabIndex = 4;
			this.lblMetal.Text = "Metal Details";
			// 
			// c1GridWood
			// 
			this.c1GridWood.AllowColMove = false;
			this.c1GridWood.AllowColSelect = false;
			this.c1GridWood.AllowRowSelect = false;
			this.c1GridWood.AllowRowSizing = RowSizingEnum.None;
			this.c1GridWood.AlternatingRows = true;
			this.c1GridWood.EmptyRows = true;
			this.c1GridWood.ExtendRightColumn = true;
			this.c1GridWood.GroupByCaption = "Drag a column header here to group by that column";
			this.c1GridWood.Images.AddRange(new System.Drawing.Image[] {
																		   ((System.Drawing.Image)(resources.GetObject("c1GridWood.Images")))});
			this.c1GridWood.Location = new System.Drawing.Point(312, 24);
			this.c1GridWood.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.NoMarquee;
			this.c1GridWood.Name = "c1GridWood";
			this.c1GridWood.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1GridWood.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1GridWood.PreviewInfo.ZoomFactor = 75D;
			this.c1GridWood.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridWood.PrintInfo.PageSettings")));
			this.c1GridWood.RecordSelectors = false;
			this.c1GridWood.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.c1GridWood.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.None;
			this.c1GridWood.Size = new System.Drawing.Size(360, 136);
			this.c1GridWood.TabIndex = 1;
			this.c1GridWood.Text = "c1TrueDBGrid1";
			this.c1GridWood.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridWood_UnboundColumnFetch);
			this.c1GridWood.PropBag = resources.GetString("c1GridWood.PropBag");
			// 
			// c1GridMetal
			// 
			this.c1GridMetal.AllowColMove = false;
			this.c1GridMetal.AllowColSelect = false;
			this.c1GridMetal.AllowRowSelect = false;
			this.c1GridMetal.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
			this.c1GridMetal.AlternatingRows = true;
			this.c1GridMetal.EmptyRows = true;
			this.c1GridMetal.ExtendRightColumn = true;
			this.c1GridMetal.GroupByCaption = "Drag a column header here to group by that column";
			this.c1GridMetal.Images.AddRange(new System.Drawing.Image[] {
																			((System.Drawing.Image)(resources.GetObject("c1GridMetal.Images")))});
			this.c1GridMetal.Location = new System.Drawing.Point(8, 184);
			this.c1GridMetal.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.NoMarquee;
			this.c1GridMetal.Name = "c1GridMetal";
			this.c1GridMetal.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1GridMetal.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1GridMetal.PreviewInfo.ZoomFactor = 75D;
			this.c1GridMetal.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridMetal.PrintInfo.PageSettings")));
			this.c1GridMetal.RecordSelectors = false;
			this.c1GridMetal.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.c1GridMetal.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.None;
			this.c1GridMetal.Size = new System.Drawing.Size(664, 128);
			this.c1GridMetal.TabIndex = 2;
			this.c1GridMetal.Text = "c1TrueDBGrid2";
			this.c1GridMetal.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridMetal_UnboundColumnFetch);
			this.c1GridMetal.FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(this.c1GridMetal_FetchCellStyle);
			this.c1GridMetal.PropBag = resources.GetString("c1GridMetal.PropBag");
			// 
			// treeLPakJobs
			// 
			this.treeLPakJobs.BackColor = System.Drawing.SystemColors.Control;
			this.treeLPakJobs.Location = new System.Drawing.Point(8, 24);
			this.treeLPakJobs.Name = "treeLPakJobs";
			this.treeLPakJobs.ShowLines = false;
			this.treeLPakJobs.ShowPlusMinus = false;
			this.treeLPakJobs.ShowRootLines = false;
			this.treeLPakJobs.Size = new System.Drawing.Size(136, 136);
			this.treeLPakJobs.TabIndex = 0;
			this.treeLPakJobs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeLPakJobs_AfterSelect);
			// 
			// lblJob
			// 
			this.lblJob.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblJob.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblJob.Location = new System.Drawing.Point(8, 8);
			this.lblJob.Name = "lblJob";
			this.lblJob.Size = new System.Drawing.Size(112, 16);
			this.lblJob.TabIndex = 5;
			this.lblJob.Text = "Project Name";
			// 
			// lblModule1
			// 
			this.lblModule1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblModule1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblModule1.Location = new System.Drawing.Point(160, 8);
			this.lblModule1.Name = "lblModule1";
			this.lblModule1.Size = new System.Drawing.Size(128, 16);
			this.lblModule1.TabIndex = 6;
			this.lblModule1.Text = "Design Tools Module";
			this.lblModule1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblModule2
			// 
			this.lblModule2.BackColor = System.Drawing.SystemColors.Window;
			this.lblModule2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblModule2.Location = new System.Drawing.Point(152, 24);
			this.lblModule2.Name = "lblModule2";
			this.lblModule2.Size = new System.Drawing.Size(152, 24);
			this.lblModule2.TabIndex = 1;
			this.lblModule2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMfg2
			// 
			this.lblMfg2.BackColor = System.Drawing.SystemColors.Window;
			this.lblMfg2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMfg2.Location = new System.Drawing.Point(152, 88);
			this.lblMfg2.Name = "lblMfg2";
			this.lblMfg2.Size = new System.Drawing.Size(152, 24);
			this.lblMfg2.TabIndex = 7;
			this.lblMfg2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMfg1
			// 
			this.lblMfg1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMfg1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblMfg1.Location = new System.Drawing.Point(160, 72);
			this.lblMfg1.Name = "lblMfg1";
			this.lblMfg1.Size = new System.Drawing.Size(128, 16);
			this.lblMfg1.TabIndex = 8;
			this.lblMfg1.Text = "Metal Mfg / Supplier";
			this.lblMfg1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// statusStrip1
			// 
			this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																						  this.sbBtnClose});
			this.statusStrip1.Location = new System.Drawing.Point(0, 471);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(682, 22);
			this.statusStrip1.TabIndex = 178;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// sbBtnClose
			// 
			this.sbBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.sbBtnClose.Enabled = false;
			this.sbBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.sbBtnClose.ForeColor = System.Drawing.Color.Red;
			this.sbBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("sbBtnClose.Image")));
			this.sbBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sbBtnClose.Name = "sbBtnClose";
			this.sbBtnClose.Size = new System.Drawing.Size(53, 20);
			this.sbBtnClose.Text = "Close";
			this.sbBtnClose.Visible = false;
			this.sbBtnClose.ButtonClick += new System.EventHandler(this.sbBtnClose_ButtonClick);
			// 
			// frmLPakDetails
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(682, 493);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.lblMfg2);
			this.Controls.Add(this.lblMfg1);
			this.Controls.Add(this.lblModule2);
			this.Controls.Add(this.lblModule1);
			this.Controls.Add(this.lblJob);
			this.Controls.Add(this.treeLPakJobs);
			this.Controls.Add(this.c1GridMetal);
			this.Controls.Add(this.c1GridWood);
			this.Controls.Add(this.lblMetal);
			this.Controls.Add(this.lblWoodAssignments);
			this.Controls.Add(this.lblNotes);
			this.Controls.Add(this.richTxtLPak);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLPakDetails";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Design Tools Quote Details";
			this.Load += new System.EventHandler(this.frmLPakDetails_Load);
			((System.ComponentModel.ISupportInitialize)(this.c1GridWood)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridMetal)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// The order matters: the tables must exist before binding, because a missing table name
		/// yields null and reading TableName on it throws, which the catch below reports.
		/// </summary>
		private void frmLPakDetails_Load(object sender, System.EventArgs e)
		{
			try
			{
				createDsTables();

				// Binds by table name so the grid follows whatever rows FilterRecords later puts
				// into the local table.
				c1GridWood.SetDataBinding(dsLocal, dsLocal.Tables["tblLPakWoodAssignments"].TableName, true);
				c1GridMetal.SetDataBinding(dsLocal, dsLocal.Tables["tblLPakMetalAssignments"].TableName, true);

				// Populate the Project names
				PopulateTreeNodes();

				// Filter the information per the Project name in the treeView
				FilterRecords("");

			}
			catch (Exception er)
			{
				classMisc.displayMessage(er.Message, MSG_TITLE + ":Load", true, true);
			}
		}

		/// <summary>
		/// Close the form
		/// </summary>
		private void sbBtnClose_ButtonClick(object sender, EventArgs e)
		{
			// The designer leaves this button hidden and disabled, and nothing in this class turns
			// it on.
			Close();
		}

		/// <summary>
		/// createDsTables
		/// </summary>
		private void createDsTables()
		{
			try
			{
				DataColumn dc;

				// Local Table 1 : PAKLIST Match list
				DataTable tblLPakWoodAssignments = new DataTable("tblLPakWoodAssignments");

				// 3. Area
 
				dc = new DataColumn();
				// Column types are looked up by type name; Area and WoodType hold text.
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "Area";
				tblLPakWoodAssignments.Columns.Add(dc);

				// 4. WoodType 
 
				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "WoodType";
				tblLPakWoodAssignments.Columns.Add(dc);

				dsLocal.Tables.Add(tblLPakWoodAssignments);


				// Local Table 2 : Metal list
				DataTable tblLPakMetalAssignments = new DataTable("tblLPakMetalAssignments");

				// 3. Area
            
				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "Area";
				tblLPakMetalAssignments.Columns.Add(dc);

				// 4. Description
 
				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "Description";
				tblLPakMetalAssignments.Columns.Add(dc);

				// 5. LengthFt
           
				dc = new DataColumn();
				// Numeric columns: a value copied in by FilterRecords must convert to this type,
				// or the assignment throws and that project's remaining rows are not loaded.
				dc.DataType = System.Type.GetType("System.Int32");
				dc.ColumnName = "LengthFt";
				tblLPakMetalAssignments.Columns.Add(dc);

				// 6. LengthIn
 
				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Int32");
				dc.ColumnName = "LengthIn";
				tblLPakMetalAssignments.Columns.Add(dc);

				// 7. Cost
            
				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Double");
				dc.ColumnName = "Cost";
				tblLPakMetalAssignments.Columns.Add(dc);

				// 8. Unit
 
				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.String");
				dc.ColumnName = "Unit";
				tblLPakMetalAssignments.Columns.Add(dc);

				// 9. Qty
 
				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Double");
				dc.ColumnName = "Qty";
				tblLPakMetalAssignments.Columns.Add(dc);

				// 10. Total
 
				dc = new DataColumn();
				dc.DataType = System.Type.GetType("System.Double");
				dc.ColumnName = "Total";
				tblLPakMetalAssignments.Columns.Add(dc);

				dsLocal.Tables.Add(tblLPakMetalAssignments);

			}
			catch (Exception er)
			{
				classMisc.displayMessage(er.Message, MSG_TITLE + ":FilterRecords()", true, true);
			}
		}

		/// <summary>
		/// clearMembers
		/// </summary>
		private void clearMembers()
		{
			// The null checks let this run even if createDsTables failed and the tables were never
			// added.
			try
			{
				if (dsLocal.Tables["tblLPakWoodAssignments"] != null)
				{
					dsLocal.Tables["tblLPakWoodAssignments"].Rows.Clear();
				}
				if (dsLocal.Tables["tblLPakMetalAssignments"] != null)
				{
					dsLocal.Tables["tblLPakMetalAssignments"].Rows.Clear();
				}
				lblModule2.Text = "";
				lblMfg2.Text = "";
				richTxtLPak.Text = "";
			}
			catch (Exception er)
			{
				classMisc.displayMessage(er.Message, MSG_TITLE + ":clearDsTables()", true, true);
			}
		}

		/// <summary>
		/// PopulateTreeNodes
		/// </summary>
		private void PopulateTreeNodes()
		{
			// Holds the previous name; because rows arrive sorted, comparing with only the last
			// name is enough to drop repeats, e.g. Annex, Annex, Barn gives two nodes, Annex and
			// Barn.
			string TempString = "";
			try
			{
				treeLPakJobs.BeginUpdate();

				treeLPakJobs.Nodes.Clear();

				// Rows whose ProjectName is an empty string are left out of the tree.
				strExpr = "ProjectName <> ''";
				strSort = "ProjectName Asc";

				// All rows that have a project name, sorted by project name.
				foundRows = dsQuote.Tables["tblLPakDetails"].Select(strExpr, strSort);

				foreach (DataRow dr in foundRows)
				{
					// Column 0 is taken as ProjectName, the same position FilterRecords reads.
					string strProjectName = dr[0].ToString();
					if (strProjectName != TempString)
					{
						TempString = strProjectName;
						treeLPakJobs.Nodes.Add(TempString);
					}
				}
				treeLPakJobs.CollapseAll();
				treeLPakJobs.EndUpdate();
			}
			catch (Exception er)
			{
				classMisc.displayMessage(er.Message, MSG_TITLE + ":PopulateTreeNodes()", true, true);
			}
		}


		/// <summary>
		/// FilterRecords
		/// </summary>
		private void FilterRecords(string ProjectName)
		{
			try
			{
				clearMembers();

				// An empty name means no project was chosen yet, so the first one in sorted order
				// is shown instead.
				if (ProjectName.Length == 0)
				{
					// Nothing to show, then return
					if (dsQuote.Tables["tblLPakDetails"].Rows.Count == 0)
					{
						// Returns after clearMembers, so both local tables and all labels are left
						// empty.
						return;
					}

					strExpr = "ProjectName <> ''";
					strSort = "ProjectName Asc";

					// All rows that have a project name, sorted by project name.
					foundRows = dsQuote.Tables["tblLPakDetails"].Select(strExpr, strSort);

					if (foundRows.Length > 0)
					{
						// With names Barn and Annex the ascending sort makes Annex the default; if
						// no row has a name, ProjectName stays empty.
						ProjectName = foundRows[0][0].ToString(); // [0] - ProjectName, [1] - RecordType
					}
				}

				// Quotes inside the name must be doubled in a filter expression
				string FilterName = ProjectName.Replace("'", "''");

				// For a project named O'Neil the filter text becomes ProjectName = 'O''Neil' AND
				// RecordType = 'WOOD'.
				strExpr = "ProjectName = '" + FilterName + "' AND RecordType = 'WOOD'";

				foundRows = dsQuote.Tables["tblLPakDetails"].Select(strExpr);

				foreach (DataRow dr in foundRows)
				{
					tempRow = dsLocal.Tables["tblLPakWoodAssignments"].NewRow();

					// Source columns 3 and 4 fill the two wood columns in order.
					tempRow[0] = dr[3];  // [3] - Area
					tempRow[1] = dr[4];  // [4] - WoodType
					

					dsLocal.Tables["tblLPakWoodAssignments"].Rows.Add(tempRow);
				}


				// Ensures the supplier label takes column 12 of the first METAL row only; later
				// rows do not change it.
				bool bFirstTimeOnly = true;

				strExpr = "ProjectName = '" + FilterName + "' AND RecordType = 'METAL'";

				foundRows = dsQuote.Tables["tblLPakDetails"].Select(strExpr);

				foreach (DataRow dr in foundRows)
				{
					tempRow = dsLocal.Tables["tblLPakMetalAssignments"].NewRow();

					// Source columns 3 to 10 go into local columns 0 to 7 by position, so the
					// local column order fixes which value lands where.
					tempRow[0] = dr[3];		// [3] - Area
					tempRow[1] = dr[4];		// [4] - Description
					tempRow[2] = dr[5];		// [5] - Qty
					tempRow[3] = dr[6];		// [6] - Unit
					tempRow[4] = dr[7];		// [7] - LengthFt
					tempRow[5] = dr[8];		// [8] - LengthIn
					tempRow[6] = dr[9];		// [9] - Cost
					tempRow[7] = dr[10];	// [10] - Total


					dsLocal.Tables["tblLPakMetalAssignments"].Rows.Add(tempRow);

					// Update TextBox --> Manufacturer / Supplier [12] - SupplierName
					if (bFirstTimeOnly)
					{
						lblMfg2.Text = dr[12].ToString();
						bFirstTimeOnly = false;
					}


				}

				// Every NOTES row of the project adds to the notes box.
				strExpr = "ProjectName = '" + FilterName + "' AND RecordType = 'NOTES'";

				foundRows = dsQuote.Tables["tblLPakDetails"].Select(strExpr);

				foreach (DataRow dr in foundRows)
				{
					// Notes --> Send the notes text to the richTXtBox
					richTxtLPak.Text += dr[4].ToString(); // [0] - ProjectName, [1] - RecordType, [3] - Area
				}

				// No RecordType filter here, so the model label comes from the project's first row
				// of any type.
				strExpr = "ProjectName = '" + FilterName + "'";

				foundRows = dsQuote.Tables["tblLPakDetails"].Select(strExpr);

				if(foundRows.Length > 0)
				{
					// Product Type --> Update TExtBox --> [11] - Model
					lblModule2.Text = foundRows[0][11].ToString(); // [0] - ProjectName, [1] - RecordType, [11] - Model
				}

				// Rebind the data grid.
				int i = this.c1GridWood.Row;
				this.c1GridWood.Rebind(true);
				this.c1GridWood.Row = i;

				int j = this.c1GridMetal.Row;
				this.c1GridMetal.Rebind(true);
				this.c1GridMetal.Row = j;
			}
			catch (Exception er)
			{
				classMisc.displayMessage(er.Message, MSG_TITLE + ":FilterRecords()", true, true);
			}
		}

		private void c1GridWood_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
		{
			try
			{

				// e.Row is used directly as an index into the local table, so grid row order must
				// match table row order; columns other than 0 and 1 get no value.
				switch (e.Col)
				{
					case 0:

						// ToString turns a DBNull value into an empty cell.
						e.Value = dsLocal.Tables["tblLPakWoodAssignments"].Rows[e.Row].ItemArray[0].ToString();
						break;
					case 1:

						e.Value = dsLocal.Tables["tblLPakWoodAssignments"].Rows[e.Row].ItemArray[1].ToString();
						break;
				}
			}

			catch(Exception er)
			{
				classMisc.displayMessage(er.Message, MSG_TITLE + ":c1GridWood_UnboundColumnFetch()", true, true);
			}
		}

		/// <summary>
		/// Each grid column 0 to 7 shows the local metal column with the same index, as text.
		/// </summary>
		private void c1GridMetal_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
		{
			try
			{

				switch (e.Col)
				{
					case 0:

						// Numeric values are shown in their default ToString form, e.g. a Double
						// of 12.5 shows as 12.5.
						e.Value = dsLocal.Tables["tblLPakMetalAssignments"].Rows[e.Row].ItemArray[0].ToString();
						break;
					case 1:

						e.Value = dsLocal.Tables["tblLPakMetalAssignments"].Rows[e.Row].ItemArray[1].ToString();
						break;
					case 2:

						e.Value = dsLocal.Tables["tblLPakMetalAssignments"].Rows[e.Row].ItemArray[2].ToString();
						break;

					case 3:

						e.Value = dsLocal.Tables["tblLPakMetalAssignments"].Rows[e.Row].ItemArray[3].ToString();
						break;

					case 4:

						e.Value = dsLocal.Tables["tblLPakMetalAssignments"].Rows[e.Row].ItemArray[4].ToString();
						break;

					case 5:

						e.Value = dsLocal.Tables["tblLPakMetalAssignments"].Rows[e.Row].ItemArray[5].ToString();
						break;

					case 6:

						e.Value = dsLocal.Tables["tblLPakMetalAssignments"].Rows[e.Row].ItemArray[6].ToString();
						break;

					case 7:

						e.Value = dsLocal.Tables["tblLPakMetalAssignments"].Rows[e.Row].ItemArray[7].ToString();
						break;
				}
			}

			catch(Exception er)
			{
				classMisc.displayMessage(er.Message, MSG_TITLE + ":c1GridMetal_UnboundColumnFetch()", true, true);
			}
		}

		/// <summary>
		/// Colours every cell of a metal row by that row's Area value.
		/// </summary>
		private void c1GridMetal_FetchCellStyle(object sender, C1.Win.C1TrueDBGrid.FetchCellStyleEventArgs e)
		{
			try
			{
				// Negative rows have no data row behind them and keep their default style.
				if (e.Row < 0)
				{
					return;
				}

				// Get the number of rows in the local metal table.
				int rcount = dsLocal.Tables["tblLPakMetalAssignments"].Rows.Count;
				string strArea = "";

				// EmptyRows is on, so the grid can ask for rows beyond the table. Those rows keep
				// strArea empty and take the default black colour.
				if (rcount > 0 && e.Row <= rcount -1)
				{
					// Column 0 of the local metal table is Area.
					strArea = dsLocal.Tables["tblLPakMetalAssignments"].Rows[e.Row][0].ToString();
				}

				switch(strArea)
				{
					// Matches are exact and case-sensitive; roof in lower case falls to the
					// default black.
					case "Roof":
						// Color Roof styles                       
						e.CellStyle.ForeColor	= Color.DarkCyan;
						
						break;

					case "Walls":
						// Color Wall styles                       
						e.CellStyle.ForeColor	= Color.DarkSalmon;
						
						break;

					case "Gable Ends":
						// Color Gable Wall styles
						e.CellStyle.ForeColor	= Color.DarkSlateGray;
						
						break;
			
					default:
						// Some Other Color styles 
						e.CellStyle.ForeColor	= Color.Black;
						
						break;
				}

			}
			catch(Exception er)
			{
				classMisc.displayMessage(er.Message, MSG_TITLE + ":c1GridMetal_FetchCellStyle()", true, true);
			}
		}

		/// <summary>
		/// treeLPakJobs_AfterSelect : Since there is only 1 level of nodes
		/// only the Project Name (Parent) is passed
		/// </summary>
		private void treeLPakJobs_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				// The tree has a single level, so a node's text is always a project name and can
				// be passed straight to FilterRecords.
				TreeNode tn = treeLPakJobs.SelectedNode;

				if (tn != null)
				{
					FilterRecords(tn.Text);
				}
			}
			catch (Exception er)
			{
				classMisc.displayMessage(er.Message, MSG_TITLE + ":treeLPakJobs_AfterSelect()", true, true);
			}
		}

		#endregion End Event Handlers


	}
}
