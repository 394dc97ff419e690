/*
 * Lists third-party quote files in a grid and offers close, clear, import and save actions from a
 * status strip. The constructor builds an empty DataSet and takes the data object from the parent
 * form. Load then creates two in-memory tables, binds the grid to the file table, builds the
 * Imports and Schemas folder paths from a registry value, and disables the import button when the
 * version check refuses imports. The grid fills its "3rdParty App" and "File" columns by reading
 * positions 1 and 2 of the matching row in tblGrid_3rdPartyFiles. Errors in each step are caught
 * and shown through displayMessage with a short tag naming the step.
 */
#define _DB_CE

using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;

using Zenvono;

using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
    public class frmEditor_Import : System.Windows.Forms.Form
    {
        private const String MSG_TITLE = "fMapEditor";

        // control
        private System.ComponentModel.IContainer components;

        // control
        private System.Windows.Forms.StatusStrip statusStrip1;

        // control
        private System.Windows.Forms.ToolStripDropDownButton btnClose;

        // control
        private System.Windows.Forms.ToolStripDropDownButton btnClearPaths;

        // control
        private System.Windows.Forms.ToolStripDropDownButton sbBtnImport;

        // control
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1Grid;

        // control
        private System.Windows.Forms.ToolStripDropDownButton btnOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuImportComments;
        private System.Windows.Forms.ToolStripMenuItem mnuImportNonAssignedCategories;
        private System.Windows.Forms.ToolStripMenuItem mnuImportNonAssignedCPhases;
        private System.Windows.Forms.ToolStripMenuItem mnuImportNonAssignedMfgs;

        /// <summary>
        /// Set true at the start of Load and false at its end, so the option menu handlers return
        /// at once while loading runs.
        /// </summary>
        private bool m_FormLoadingYN;
        private bool m_AllowImportsYN;

        private String m_strMsg;
        private String m_strExpr;
        private String m_strSort;

        /// <summary>
        /// SetPaths builds both by appending a folder name to the data path with no separator, so
        /// the data path must end in a backslash.
        /// </summary>
        private String m_subFolderImports;
        private String m_subFolderSchemas;


        /// <summary>
        /// Holds tbl3rdPartyApps and tblGrid_3rdPartyFiles, both added by CreateTables; the grid is
        /// bound to the second.
        /// </summary>
        private System.Data.DataSet objDS;

        /// <summary>
        /// Taken from the parent form in the constructor rather than created here.
        /// </summary>
        private clsData objData;
        private Misc objMisc;


        // Note: clsQuote holds all Quote Properties
        private clsQuote objQuote;



        /// <summary>
        /// Disposes the designer component container only on an explicit dispose, then lets the
        /// base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_Import));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.btnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnClearPaths = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuImportComments = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportNonAssignedCategories = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportNonAssignedCPhases = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportNonAssignedMfgs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.sbBtnImport = new System.Windows.Forms.ToolStripDropDownButton();
            this.c1Grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnClearPaths,
            this.btnOptions,
            this.sbBtnImport});
            this.statusStrip1.Location = new System.Drawing.Point(0, 239);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(658, 22);
            this.statusStrip1.TabIndex = 180;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // btnClose
            // 
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClose.ForeColor = System.Drawing.Color.Red;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.ShowDropDownArrow = false;
            this.btnClose.Size = new System.Drawing.Size(40, 20);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnClearPaths
            // 
            this.btnClearPaths.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClearPaths.Image = ((System.Drawing.Image)(resources.GetObject("btnClearPaths.Image")));
            this.btnClearPaths.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClearPaths.Margin = new System.Windows.Forms.Padding(150, 2, 0, 0);
            this.btnClearPaths.Name = "btnClearPaths";
            this.btnClearPaths.ShowDropDownArrow = false;
            this.btnClearPaths.Size = new System.Drawing.Size(76, 20);
            this.btnClearPaths.Text = "Clear Entries";
            this.btnClearPaths.Click += new System.EventHandler(this.btnClearPaths_Click);
            // 
            // btnOptions
            // 
            this.btnOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImportComments,
            this.mnuImportNonAssignedCategories,
            this.mnuImportNonAssignedCPhases,
            this.mnuImportNonAssignedMfgs,
            this.mnuSave});
            this.btnOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnOptions.Image")));
            this.btnOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOptions.Margin = new System.Windows.Forms.Padding(100, 2, 0, 0);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(62, 20);
            this.btnOptions.Text = "Options";
            // 
            // mnuImportComments
            // 
            this.mnuImportComments.Name = "mnuImportComments";
            this.mnuImportComments.Size = new System.Drawing.Size(269, 22);
            this.mnuImportComments.Text = "Import Comments";
            this.mnuImportComments.Click += new System.EventHandler(this.mnuImportComments_Click);
            // 
            // mnuImportNonAssignedCategories
            // 
            this.mnuImportNonAssignedCategories.Name = "mnuImportNonAssignedCategories";
            this.mnuImportNonAssignedCategories.Size = new System.Drawing.Size(269, 22);
            this.mnuImportNonAssignedCategories.Text = "Import Non-Assigned Categories";
            this.mnuImportNonAssignedCategories.Click += new System.EventHandler(this.mnuImportNonAssignedCategories_Click);
            // 
            // mnuImportNonAssignedCPhases
            // 
            this.mnuImportNonAssignedCPhases.Name = "mnuImportNonAssignedCPhases";
            this.mnuImportNonAssignedCPhases.Size = new System.Drawing.Size(269, 22);
            this.mnuImportNonAssignedCPhases.Text = "Import Non-Assigned CPhases";
            this.mnuImportNonAssignedCPhases.Click += new System.EventHandler(this.mnuImportNonAssignedCPhases_Click);
            // 
            // mnuImportNonAssignedMfgs
            // 
            this.mnuImportNonAssignedMfgs.Name = "mnuImportNonAssignedMfgs";
            this.mnuImportNonAssignedMfgs.Size = new System.Drawing.Size(269, 22);
            this.mnuImportNonAssignedMfgs.Text = "Import Non-Assigned Manufacturers";
            this.mnuImportNonAssignedMfgs.Click += new System.EventHandler(this.mnuImportNonAssignedMfgs_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Size = new System.Drawing.Size(269, 22);
            this.mnuSave.Text = "Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // sbBtnImport
            // 
            this.sbBtnImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sbBtnImport.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbBtnImport.ForeColor = System.Drawing.Color.Blue;
            this.sbBtnImport.Image = ((System.Drawing.Image)(resources.GetObject("sbBtnImport.Image")));
            this.sbBtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbBtnImport.Margin = new System.Windows.Forms.Padding(100, 2, 0, 0);
            this.sbBtnImport.Name = "sbBtnImport";
            this.sbBtnImport.ShowDropDownArrow = false;
            this.sbBtnImport.Size = new System.Drawing.Size(56, 20);
            this.sbBtnImport.Text = "IMPORT";
            this.sbBtnImport.ToolTipText = "Imports selected Files";
            this.sbBtnImport.Click += new System.EventHandler(this.sbBtnImport_Click);
            // 
            // c1Grid
            // 
            this.c1Grid.AllowRowSelect = false;
            this.c1Grid.AlternatingRows = true;
            this.c1Grid.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
            this.c1Grid.EmptyRows = true;
            this.c1Grid.ExtendRightColumn = true;
            this.c1Grid.GroupByCaption = "Drag a column header here to group by that column";
            this.c1Grid.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid.Images"))));
            this.c1Grid.Location = new System.Drawing.Point(12, 3);
            this.c1Grid.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.NoMarquee;
            this.c1Grid.Name = "c1Grid";
            this.c1Grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1Grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1Grid.PreviewInfo.ZoomFactor = 75;
            this.c1Grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1Grid.PrintInfo.PageSettings")));
            this.c1Grid.Size = new System.Drawing.Size(634, 233);
            this.c1Grid.TabIndex = 181;
            this.c1Grid.Text = "c1TrueDBGrid1";
            this.c1Grid.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1Grid_BeforeColUpdate);
            this.c1Grid.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid_UnboundColumnFetch);
            this.c1Grid.ButtonClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1Grid_ButtonClick);
            this.c1Grid.PropBag = resources.GetString("c1Grid.PropBag");
            // 
            // frmEditor_Import
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(658, 261);
            this.Controls.Add(this.c1Grid);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditor_Import";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import 3rd Party Quotes";
            this.Load += new System.EventHandler(this.frmEditor_Import_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// parent must not be null, because its objData is read. InitializeComponent runs first so
        /// the controls exist before Load uses them.
        /// </summary>
        public frmEditor_Import(frmMain parent, bool AllowImportsYN)
        {
            InitializeComponent();

            objDS = new DataSet();
            objMisc = new Misc();

            m_AllowImportsYN = AllowImportsYN;
            objData = parent.objData;
        }

        private void frmEditor_Import_Load(object sender, System.EventArgs e)
        {
            // The order matters: Bind looks the grid table up by name, so it must run after
            // CreateTables. Otherwise the lookup returns null and the resulting exception is
            // caught and shown by Bind.
            this.m_FormLoadingYN = true;

            this.CreateTables();
            this.Bind();
            this.SetPaths();
            this.Populate();

            this.m_FormLoadingYN = false;
        }
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void btnClearPaths_Click(object sender, System.EventArgs e)
        {
            this.ClearData();
        }
        private void sbBtnImport_Click(object sender, System.EventArgs e)
        {
            this.ImportQuotes();
        }



        private void mnuImportComments_Click(object sender, System.EventArgs e)
        {
            if (this.m_FormLoadingYN) return;
        }

        private void mnuImportNonAssignedCategories_Click(object sender, System.EventArgs e)
        {
            if (this.m_FormLoadingYN) return;
        }
        private void mnuImportNonAssignedCPhases_Click(object sender, System.EventArgs e)
        {
            if (this.m_FormLoadingYN) return;
        }
        private void mnuImportNonAssignedMfgs_Click(object sender, System.EventArgs e)
        {
            if (this.m_FormLoadingYN) return;
        }
        private void mnuSave_Click(object sender, System.EventArgs e)
        {
            this.Save();
        }



        // *******************
        // Programmatic Events
        // *******************
        private void c1Grid_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
        }

        // **********
        // ButtonClik
        // **********
        private void c1Grid_ButtonClick(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            try
            {
                switch (e.ColIndex)
                {
                    // Base_Comp
                    case 1:
                        break;

                    // Alias
                    case 2:
                        break;
                }
            }
            catch (Exception ex)
            {
                this.objMisc.displayMessage(ex.Message, "fMapEditor:c1g BC", true, true);
            }
        }

        // ******
        // Unbnd
        // ******
        private void c1Grid_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            // Values are chosen by column caption, not index, so a caption changed in the grid's
            // PropBag stops that column being filled.
            string strTableName = "tblGrid_3rdPartyFiles";

            try
            {
                switch (this.c1Grid.Columns[e.Col].Caption)
                {
                    // 3rd Party Schema used to Import the File
                    case "3rdParty App":
                        // e.Row indexes the table rows directly, and ItemArray positions follow
                        // the column order in CreateTables: 0 is UID, 1 is 3rdPartyApp, 2 is File.
                        // For example, a row (1, "X", "Y") shows "X" here and "Y" in the File
                        // column. A row index past the last row throws, and the catch below shows
                        // the message.
                        e.Value = this.objDS.Tables[strTableName].Rows[e.Row].ItemArray[1].ToString();
                        break;

                    // File containing the Quotes to import
                    case "File":
                        e.Value = this.objDS.Tables[strTableName].Rows[e.Row].ItemArray[2].ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                this.objMisc.displayMessage(ex.Message, "fMapEditor:c1g UCF", true, true);
            }


        }



        private void Bind()
        {
            String strTableGrid = "";

            try
            {
                strTableGrid = "tblGrid_3rdPartyFiles";
                // The true argument keeps the grid's existing column layout instead of generating
                // columns from the table.
                this.c1Grid.SetDataBinding(this.objDS, this.objDS.Tables[strTableGrid].TableName, true);
            }
            catch (Exception ex)
            {
                this.objMisc.displayMessage(ex.Message, "fMapEditor:B", true, true);
            }
        }


        /// <summary>
        /// Empties the grid table and then rebinds, so the grid redraws with the same columns and
        /// no rows.
        /// </summary>
        private void ClearData()
        {
            string strTableGrid = "tblGrid_3rdPartyFiles";

            try
            {
                this.ClearTable(strTableGrid);
                this.c1Grid.Rebind(true);
            }
            catch (Exception ex)
            {
                this.objMisc.displayMessage(ex.Message, "fMapEditor:Clr D", true, true);
            }
        }
        private void ClearTable(string strTableName)
        {
            try
            {
                // If the table does not exist, the lookup returns null and the exception is caught
                // here, so ClearData still goes on to rebind.
                this.objDS.Tables[strTableName].Rows.Clear();
            }
            catch (Exception ex)
            {
                this.objMisc.displayMessage(ex.Message, "fMapEditor:Clr", true, true);
            }
        }
        /// <summary>
        /// Each table is added only if no table of that name exists, so a second call adds no
        /// duplicates. The column order fixes the ItemArray positions read in
        /// c1Grid_UnboundColumnFetch.
        /// </summary>
        private void CreateTables()
        {
            try
            {
                DataTable objTable;

                // Available 3rd Party Apps
                if (this.objDS.Tables["tbl3rdPartyApps"] == null)
                {
                    objTable = new DataTable("tbl3rdPartyApps");

                    objTable.Columns.Add(new DataColumn("UID", typeof(int)));
                    objTable.Columns.Add(new DataColumn("3rdPartyApp", typeof(string)));
                    objTable.Columns.Add(new DataColumn("3rdPartySchema", typeof(string)));
                    objTable.Columns.Add(new DataColumn("SchemaType", typeof(int)));

                    objDS.Tables.Add(objTable);
                }

                // 3rd Party Files
                if (this.objDS.Tables["tblGrid_3rdPartyFiles"] == null)
                {
                    objTable = new DataTable("tblGrid_3rdPartyFiles");

                    objTable.Columns.Add(new DataColumn("UID", typeof(int)));
                    objTable.Columns.Add(new DataColumn("3rdPartyApp", typeof(string)));
                    objTable.Columns.Add(new DataColumn("File", typeof(string)));

                    objDS.Tables.Add(objTable);
                }
            }
            catch (Exception ex)
            {
                this.objMisc.displayMessage(ex.Message, "fMapEditor:CT", true, true);
            }
        }

        private void ImportQuotes()
        {
        }

        private void Populate()
        {
            try
            {
                bool bAllowThis = true;

                clsVersion objVersion = new clsVersion();
                // When the version check refuses "IMPORT", only the import button is disabled. The
                // Options menu stays usable, as the message says.
                bAllowThis = objVersion.ALLOW_OPERATION_YN("IMPORT");

                if (!bAllowThis)
                {
                    this.m_strMsg = "This Version of QG does not allow Imports";
                    this.m_strMsg += "\n(however, Import Options can be changed)"; ;
                    MessageBox.Show(m_strMsg, "Import", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    this.sbBtnImport.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                this.objMisc.displayMessage(ex.Message, "fMapEditor:PoP", true, true);
            }
        }

        private void Save()
        {
        }

        private void SetPaths()
        {
            try
            {
                // If the registry value is null or empty, the default public documents path is
                // used, which ends in a backslash. For example, "D:\QG\" gives "D:\QG\Imports",
                // but "D:\QG" would give "D:\QGImports".
                string strDataPath = clsRegistry.ReadRegistry("QG", "DataPath");

                if (string.IsNullOrEmpty(strDataPath))
                    strDataPath = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";

                m_subFolderImports = strDataPath + "Imports";
                m_subFolderSchemas = strDataPath + "Schemas";
            }
            catch (Exception ex)
            {
                this.objMisc.displayMessage(ex.Message, "fMapEditor:SP", true, true);
            }
        }

    }
}
