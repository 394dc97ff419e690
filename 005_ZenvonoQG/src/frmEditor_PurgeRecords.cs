/*
 * Lets the user pick products, filtered by category, and permanently delete them and their related
 * rows from the database. On load it builds a local grid table, binds the grid to it and fills the
 * category combo from the shared tblProducts table. Choosing a category refills the grid from that
 * shared table. A purge runs DELETE statements per selected Sku, or one delete for a whole
 * category when every row of a real category is selected. It then reloads tblProducts and tblMSkus
 * into objData.dsData, which the parent form also holds, and refreshes the grid.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvono.QG
{
	public class frmEditor_PurgeRecords : System.Windows.Forms.Form
	{
		#region Class Level / Form Specific Variables

			private const string MSG_TITLE = "fPurgePR";
			private System.ComponentModel.IContainer components;

		#endregion

		#region Windows Form Designer generated variables
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
		private System.Windows.Forms.ToolStripStatusLabel tsLabel1;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1Grid;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripLabel lblFilterCategory;
		private System.Windows.Forms.ToolStripComboBox cboFilterByCategory;
		private System.Windows.Forms.Button btnUnSelectAll;
		private System.Windows.Forms.Button btnSelectAll;
		private ToolStripDropDownButton tsBtnDelete;
		#endregion

		#region My "global" vars etc
			/// <summary>
			/// Set by Select All and cleared by unSelect All and after a purge; Records_Delete also
			/// clears it unless every grid row is selected under a real category, so only that case
			/// uses the category-wide delete.
			/// </summary>
			bool m_AllRecordsSelectedYN;

			/// <summary>
			/// Scratch strings shared by every method and overwritten on each use; m_strExpr is
			/// reused by Populate and UpdateGrid.
			/// </summary>
			string m_strMsg, m_strExpr, m_strSort, m_strSQL;

			#endregion

		#region Object Reference Setup
			/// <summary>
			/// Taken from the parent form, so the post-purge reload of dsData is visible outside
			/// this form; objDS holds only tblGrid_Products.
			/// </summary>
			clsData objData;
			DataSet objDS;
			Misc objMisc;
		#endregion

		#region Windows Form Designer Generated Fundtion
			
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_PurgeRecords));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsBtnDelete = new System.Windows.Forms.ToolStripDropDownButton();
			this.c1Grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.lblFilterCategory = new System.Windows.Forms.ToolStripLabel();
			this.cboFilterByCategory = new System.Windows.Forms.ToolStripComboBox();
			this.btnUnSelectAll = new System.Windows.Forms.Button();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Grid)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.tsBtnDelete,
            this.tsLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 449);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(585, 22);
			this.statusStrip1.TabIndex = 71;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tsBtnClose
			// 
			this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
			this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnClose.Image")));
			this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnClose.Name = "tsBtnClose";
			this.tsBtnClose.ShowDropDownArrow = false;
			this.tsBtnClose.Size = new System.Drawing.Size(37, 20);
			this.tsBtnClose.Text = "Close";
			this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			// 
			// tsLabel1
			// 
			this.tsLabel1.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.tsLabel1.ForeColor = System.Drawing.Color.Blue;
			this.tsLabel1.Margin = new System.Windows.Forms.Padding(50, 3, 0, 2);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Size = new System.Drawing.Size(0, 17);
			// 
			// tsBtnDelete
			// 
			this.tsBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnDelete.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
			this.tsBtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnDelete.Image")));
			this.tsBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnDelete.Margin = new System.Windows.Forms.Padding(50, 2, 0, 0);
			this.tsBtnDelete.Name = "tsBtnDelete";
			this.tsBtnDelete.ShowDropDownArrow = false;
			this.tsBtnDelete.Size = new System.Drawing.Size(47, 20);
			this.tsBtnDelete.Text = "PURGE";
			this.tsBtnDelete.ToolTipText = "Deletes selected records";
			this.tsBtnDelete.Click += new System.EventHandler(this.tsBtnDelete_Click);
			// 
			// c1Grid
			// 
			this.c1Grid.AlternatingRows = true;
			this.c1Grid.EmptyRows = true;
			this.c1Grid.ExtendRightColumn = true;
			this.c1Grid.GroupByCaption = "Drag a column header here to group by that column";
			this.c1Grid.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid.Images"))));
			this.c1Grid.Location = new System.Drawing.Point(5, 73);
			this.c1Grid.Name = "c1Grid";
			this.c1Grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1Grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1Grid.PreviewInfo.ZoomFactor = 75D;
			this.c1Grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1Grid.PrintInfo.PageSettings")));
			this.c1Grid.Size = new System.Drawing.Size(568, 363);
			this.c1Grid.TabIndex = 78;
			this.c1Grid.Text = "c1TrueDBGrid1";
			this.c1Grid.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid_UnboundColumnFetch);
			this.c1Grid.PropBag = resources.GetString("c1Grid.PropBag");
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblFilterCategory,
            this.cboFilterByCategory});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(585, 25);
			this.toolStrip1.TabIndex = 79;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// lblFilterCategory
			// 
			this.lblFilterCategory.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.lblFilterCategory.Name = "lblFilterCategory";
			this.lblFilterCategory.Size = new System.Drawing.Size(100, 22);
			this.lblFilterCategory.Text = "Filter by Category";
			// 
			// cboFilterByCategory
			// 
			this.cboFilterByCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFilterByCategory.DropDownWidth = 150;
			this.cboFilterByCategory.Name = "cboFilterByCategory";
			this.cboFilterByCategory.Size = new System.Drawing.Size(150, 25);
			this.cboFilterByCategory.SelectedIndexChanged += new System.EventHandler(this.cboFilterByCategory_SelectedIndexChanged);
			// 
			// btnUnSelectAll
			// 
			this.btnUnSelectAll.BackColor = System.Drawing.SystemColors.Control;
			this.btnUnSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUnSelectAll.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnUnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnUnSelectAll.Image")));
			this.btnUnSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnUnSelectAll.Location = new System.Drawing.Point(480, 43);
			this.btnUnSelectAll.Name = "btnUnSelectAll";
			this.btnUnSelectAll.Size = new System.Drawing.Size(93, 24);
			this.btnUnSelectAll.TabIndex = 81;
			this.btnUnSelectAll.Text = "unSelect All";
			this.btnUnSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnUnSelectAll.UseVisualStyleBackColor = false;
			this.btnUnSelectAll.Click += new System.EventHandler(this.btnUnSelectAll_Click);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.BackColor = System.Drawing.SystemColors.Control;
			this.btnSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSelectAll.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.Image")));
			this.btnSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSelectAll.Location = new System.Drawing.Point(5, 43);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(79, 24);
			this.btnSelectAll.TabIndex = 80;
			this.btnSelectAll.Text = "Select All";
			this.btnSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSelectAll.UseVisualStyleBackColor = false;
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// frmEditor_PurgeRecords
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(585, 471);
			this.Controls.Add(this.btnUnSelectAll);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.c1Grid);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditor_PurgeRecords";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Purge Record Editor";
			this.Load += new System.EventHandler(this.frmEditor_PurgeRecords_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Grid)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Constructor
			public frmEditor_PurgeRecords(frmMain parent)
			{
				InitializeComponent();
				objMisc = new Misc();
				objDS = new DataSet();
				objData = parent.objData;
			}
		#endregion

		#region Form Events
		/// <summary>
		/// Order matters: Bind reads tblGrid_Products, so CreateTables must run first, and
		/// Populate's SelectedIndex = 0 raises SelectedIndexChanged, which fills the already bound
		/// table through UpdateGrid.
		/// </summary>
		private void frmEditor_PurgeRecords_Load(object sender, System.EventArgs e)
		{
			m_AllRecordsSelectedYN = false;
			CreateTables();
			Bind();
			Populate();
		}
		private void cboFilterByCategory_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateGrid();
		}
		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			// Selects grid rows by position 0..Count-1; with 3 rows it adds 0, 1 and 2.
			if(objDS.Tables["tblGrid_Products"].Rows.Count == 0)
				return;

			for(int i=0; i < objDS.Tables["tblGrid_Products"].Rows.Count; i++)
			{
				c1Grid.SelectedRows.Add(i);
			}
			m_AllRecordsSelectedYN = true;
		}
		private void btnUnSelectAll_Click(object sender, EventArgs e)
		{
			c1Grid.SelectedRows.Clear();
			m_AllRecordsSelectedYN = false;
		}
		private void tsBtnDelete_Click(object sender, EventArgs e)
		{
			Records_Delete();
		}
		/// <summary>
		/// Values are chosen by column caption: Sku comes from grid-table column 0 and Description
		/// from column 1, and any other caption leaves e.Value unchanged.
		/// </summary>
		private void c1Grid_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
		{
			string tableName = "tblGrid_Products";
			try
			{
				switch(c1Grid.Columns[e.Col].Caption)
				{
					case "Sku":
						e.Value = objDS.Tables[tableName].Rows[e.Row].ItemArray[0].ToString();
						break;
					case "Description":
						e.Value = objDS.Tables[tableName].Rows[e.Row].ItemArray[1].ToString();
						break;
				}
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fPurgePR:c1G UCF",true,true);
			}
		}
		#endregion

		#region Bind
		private void Bind()
		{
			string strTableName = "";
			try
			{
				strTableName = "tblGrid_Products";
				c1Grid.SetDataBinding(this.objDS, objDS.Tables[strTableName].TableName, true);
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fPurgePR:B", true, true);
			}
		}
		#endregion

		#region CreateTables
		private void CreateTables()
		{
			try
			{
				// Creates the table only once; its column order Sku, Description, Category is
				// relied on by position in UpdateGrid and Records_Delete.
				if(objDS.Tables["tblGrid_Products"] == null)
				{
					DataTable myTable = new DataTable("tblGrid_Products");
						myTable.Columns.Add(new DataColumn("Sku", typeof(string)));
						myTable.Columns.Add(new DataColumn("Description", typeof(string)));
						myTable.Columns.Add(new DataColumn("Category", typeof(string)));
					objDS.Tables.Add(myTable);
				}
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fPurgePR:CT", true, true);
			}
			finally { }
		}
		#endregion

		#region Populate
		/// <summary>
		/// The combo always starts with the pseudo-entries "ALL" and "Not Assigned", followed by
		/// each distinct non-empty category (column 3 of tblProducts) in ascending order, from rows
		/// with a non-empty Sku. Because those two items are always present, index 0 ("ALL") is
		/// always selected, which loads the grid.
		/// </summary>
		private void Populate()
		{
			ArrayList arrCategory = new ArrayList();
			try
			{
				// Category Combo
				cboFilterByCategory.Items.Clear();
				cboFilterByCategory.Items.Add("ALL");
				cboFilterByCategory.Items.Add("Not Assigned");
					m_strExpr = "Sku <> ''";
					m_strSort = "Category ASC";
					DataRow [] drCategories = objData.dsData.Tables["tblProducts"].Select(m_strExpr, m_strSort);
					string category;
					int ret;
					foreach(DataRow dr in drCategories)
					{
						category = dr[3].ToString();
						if(!String.IsNullOrEmpty(category))
						{
							// IndexOf keeps each category in the combo once even though many
							// products share it.
							ret = cboFilterByCategory.Items.IndexOf(category);
							if(ret == -1)
							{
								cboFilterByCategory.Items.Add(category);
							}
						}
					}
				if(cboFilterByCategory.Items.Count > 0)
				{cboFilterByCategory.SelectedIndex = 0;}
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fPurgePR:PoP",true,true);
			}
		}
		#endregion

		#region  Records_Delete
		private void Records_Delete()
		{
			long ctr = 1;
			try
			{
				// With nothing selected, a message is shown and no database call is made.
				if(c1Grid.SelectedRows.Count == 0)
				{
					m_strMsg = "No records selected.";
					m_strMsg += "\nOperation Cancelled !";
					MessageBox.Show(m_strMsg, "Purge", MessageBoxButtons.OK, MessageBoxIcon.Information);	
					return;
				}
				m_strMsg = "Warning !";
				m_strMsg += "\nPurging will PERMANTLY remove records from database";
				m_strMsg += "\n(including thoses that are Mapped and|or assigned to Kits)";
				m_strMsg += "\n\nNOTE !";
				m_strMsg += "\nLong Process if large number of Products";
				m_strMsg += "\n\nPress Yes to Continue";
				m_strMsg += "\nNo to Cancel operation";
				if (MessageBox.Show(m_strMsg, "Purge", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}	

				// A Select All followed by deselecting one row falls back to per-Sku deletes; for
				// example 10 rows with 9 selected clears the flag.
				if(objDS.Tables["tblGrid_Products"].Rows.Count != c1Grid.SelectedRows.Count)
				{ m_AllRecordsSelectedYN = false; }

				// "ALL" and "Not Assigned" are not real categories
				string selectedCategory = cboFilterByCategory.Text;
				if(selectedCategory == "ALL" || selectedCategory == "Not Assigned")
				{ m_AllRecordsSelectedYN = false; }

				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				
				clsDB_SQL ods = new clsDB_SQL();
				string ttlToDelete = c1Grid.SelectedRows.Count.ToString();
				string strSku;

				// if ALL Records in Category SELECTED
				// Delete form DB as whole category
				if(m_AllRecordsSelectedYN)
				{
					strSku = cboFilterByCategory.Text;
					strSku = objMisc.format_string(strSku, (byte)1);
					m_strSQL = "DELETE FROM tblProducts WHERE tblProducts.Category = '" + strSku + "'";
					ods.ExecuteNonQuery(m_strSQL);
				}
				
				// SelectedRows holds grid-table row indexes, so the Sku is read from column 0 of
				// that row. Rows in tblMSkus, tblProductPrices and tblKitProducts are always
				// deleted per Sku, even after a category-wide delete.
				foreach(int i in c1Grid.SelectedRows)
				{
					strSku = objDS.Tables["tblGrid_Products"].Rows[i][0].ToString();
					strSku = objMisc.format_string(strSku,(byte)1);
					
					// if ALL Records in Category SELECTED
					// Already deleted, do not try again
					if(!m_AllRecordsSelectedYN)
					{
						m_strSQL = "DELETE FROM tblProducts WHERE tblProducts.Sku = '" + strSku + "'";
						ods.ExecuteNonQuery(m_strSQL);
					}

					m_strSQL = "DELETE FROM tblMSkus WHERE tblMSkus.UserSku = '" + strSku + "'";
					ods.ExecuteNonQuery(m_strSQL);
					m_strSQL = "DELETE FROM tblProductPrices WHERE tblProductPrices.UserSku = '" + strSku + "'";
					ods.ExecuteNonQuery(m_strSQL);
					m_strSQL = "DELETE FROM tblKitProducts WHERE tblKitProducts.Sku = '" + strSku + "'";
					ods.ExecuteNonQuery(m_strSQL);
				
					// ctr starts at 1 and is incremented after each row, so after 5 rows it is 6
					// and the log entry reports ctr - 1 = 5.
					tsLabel1.Text = "Deleting record " + ctr + " of " + ttlToDelete;
					statusStrip1.Refresh();
					ctr++;
				}
				tsLabel1.Text = "Updating QG data !";
				statusStrip1.Refresh();

				//Reset affected tables
				// tables: tblProducts & tblMSkus		
				objData.dsData.Tables["tblProducts"].Clear();
				m_strSQL = "SELECT * FROM tblProducts";
				if(!ods.PopulateTable(m_strSQL,"tblProducts", objData.dsData))
				{
					m_strMsg = "Error on Pop #1";
					m_strMsg += "\nRe-start QG after Purge complete";
					objMisc.displayMessage(m_strMsg, "fPurgePR:Purge", true, true);
				}

				objData.dsData.Tables["tblMSkus"].Clear();
				m_strSQL = "SELECT * FROM tblMSkus";
				if(!ods.PopulateTable(m_strSQL,"tblMSkus", objData.dsData))
				{
					m_strMsg = "Error on Pop #2";
					m_strMsg += "\nRe-start QG after Purge complete";
					objMisc.displayMessage(m_strMsg, "fPurgePR:Purge", true, true);
				}

				// The grid is rebuilt from the reloaded tblProducts, so purged Skus disappear
				// under the current filter.
				UpdateGrid();
				m_AllRecordsSelectedYN = false;

				// log to file
				{
					clsLog objLog = new clsLog();
					m_strMsg = (ctr - 1) + " Product records PURGED";
					objLog.writeMessageToFile(m_strMsg, "Purge", false);
				}

			}
			catch(Exception ex)
			{	
				objMisc.displayMessage(ex.Message, "fPurgePR:RD", true, true);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		#endregion

		#region UpdateGrid
		private void UpdateGrid()
		{
			string tableName = "tblGrid_Products";
			string categoryText = "";
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				objDS.Tables[tableName].Clear();
				categoryText = cboFilterByCategory.Text;
				// Builds a DataTable.Select filter. An empty selection or "ALL" matches any
				// non-empty Sku, and "Not Assigned" matches an empty Category. Any other category
				// has its single quotes doubled, so O'Brien becomes 'O''Brien'.
				if(String.IsNullOrEmpty(categoryText) || categoryText == "ALL")
				{
					m_strExpr = "Sku <> ''";
				}
				else if(categoryText == "Not Assigned")
				{
					m_strExpr = "Category = ''";
				}
				else
				{
					m_strExpr = "Category = '" + categoryText.Replace("'", "''") + "'";
				}
					
				c1Grid.SuspendLayout();
				// BeginLoadData/EndLoadData suspend notifications and constraint checks while rows
				// are bulk-added.
				objDS.Tables[tableName].BeginLoadData();
				DataRow dr;
				DataRow [] drS = objData.dsData.Tables["tblProducts"].Select(m_strExpr);
				foreach(DataRow drs in drS)
				{
					// Copies source columns 0, 1 and 3 into grid columns 0, 1 and 2; source column
					// 2 is not shown.
					dr = objDS.Tables[tableName].NewRow();
					dr[0]=drs[0];// Sku
					dr[1]=drs[1];// Desc
					dr[2]=drs[3];// Category
					objDS.Tables[tableName].Rows.Add(dr);
				}
				objDS.Tables[tableName].EndLoadData();
				c1Grid.ResumeLayout();
				c1Grid.Rebind(true);
				// The count is that of the filtered source rows, which equals the rows just added.
				tsLabel1.Text = "Total records: " + drS.Length.ToString();
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fPurgePR:UG",true,true);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		#endregion
	}
}
