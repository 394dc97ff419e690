/*
 * Shows a modal product picker: the caller passes a source DataTable and its table name, and the
 * form copies candidate products into a private DataSet. On Load the form builds
 * tblMasterRecords_3P (the full candidate list) and tblGrid (Sku, Description, IncludeYN), fills
 * the master from the source, binds the grid to tblGrid and selects the first filter. Each filter
 * choice rebuilds tblGrid from the master with every row unticked. The grid's Include column
 * writes back into IncludeYN. OK copies the ticked Skus into the public m_objAL, while Close
 * empties it, so the caller reads m_objAL once the form has closed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using Microsoft.Win32;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Zenvono;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
	public class frmGrid_ProductSelect : System.Windows.Forms.Form
	{
		private const string CLASS_TITLE = "PS";
		/// <summary>
		/// Scratch filter expression shared by Populate, UpdateGrid and UpdateList; each overwrites
		/// it before use.
		/// </summary>
		private string m_strExpr;
		private string m_strSort;
		/// <summary>
		/// Distinct manufacturer names, sorted, gathered only when the source is tblLPakSkus; the
		/// Manufacturer filter offers them.
		/// </summary>
		private System.Collections.ArrayList objAL_Mfgs;
		/// <summary>
		/// Distinct material types built the same way; the Material Type filter offers them.
		/// </summary>
		private System.Collections.ArrayList objAL_Libraries;
		/// <summary>
		/// Picks the Populate branch; a name not listed there leaves the master table empty.
		/// </summary>
		private string m_strSrcTableName;
		private DataTable m_objTable;
		private DataSet objDS;
		private Misc objMsg;
		private clsData objData;
		/// <summary>
		/// Result list of selected Sku strings, filled by UpdateList on OK and cleared on Close.
		/// </summary>
		public ArrayList m_objAL;
	#region ERP Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnOK;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1Grid;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Button btnUnselect;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripLabel tsLabelFilter;
		private System.Windows.Forms.ToolStripComboBox tsCboFilter;

		/// <summary>
		/// Designer layout. The grid has sorting and filtering turned off, which keeps grid row
		/// numbers equal to tblGrid row indexes for c1Grid_BeforeColUpdate.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGrid_ProductSelect));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsBtnOK = new System.Windows.Forms.ToolStripDropDownButton();
			this.c1Grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.btnSelect = new System.Windows.Forms.Button();
			this.btnUnselect = new System.Windows.Forms.Button();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsLabelFilter = new System.Windows.Forms.ToolStripLabel();
			this.tsCboFilter = new System.Windows.Forms.ToolStripComboBox();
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
            this.tsBtnOK});
			this.statusStrip1.Location = new System.Drawing.Point(0, 504);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(476, 22);
			this.statusStrip1.TabIndex = 36;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tsBtnClose
			// 
			this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
			this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnClose.Image")));
			this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnClose.Name = "tsBtnClose";
			this.tsBtnClose.ShowDropDownArrow = false;
			this.tsBtnClose.Size = new System.Drawing.Size(37, 20);
			this.tsBtnClose.Text = "Close";
			this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
			// 
			// tsBtnOK
			// 
			this.tsBtnOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnOK.ForeColor = System.Drawing.Color.Blue;
			this.tsBtnOK.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnOK.Image")));
			this.tsBtnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnOK.Margin = new System.Windows.Forms.Padding(310, 2, 0, 0);
			this.tsBtnOK.Name = "tsBtnOK";
			this.tsBtnOK.ShowDropDownArrow = false;
			this.tsBtnOK.Size = new System.Drawing.Size(27, 20);
			this.tsBtnOK.Text = "OK";
			this.tsBtnOK.Click += new System.EventHandler(this.tsBtnOK_Click);
			// 
			// c1Grid
			// 
			this.c1Grid.AllowColSelect = false;
			this.c1Grid.AllowFilter = false;
			this.c1Grid.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
			this.c1Grid.AllowSort = false;
			this.c1Grid.AlternatingRows = true;
			this.c1Grid.EmptyRows = true;
			this.c1Grid.ExtendRightColumn = true;
			this.c1Grid.GroupByCaption = "Drag a column header here to group by that column";
			this.c1Grid.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid.Images"))));
			this.c1Grid.Location = new System.Drawing.Point(5, 60);
			this.c1Grid.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
			this.c1Grid.Name = "c1Grid";
			this.c1Grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1Grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1Grid.PreviewInfo.ZoomFactor = 75;
			this.c1Grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1Grid.PrintInfo.PageSettings")));
			this.c1Grid.RecordSelectors = false;
			this.c1Grid.Size = new System.Drawing.Size(459, 441);
			this.c1Grid.TabAcrossSplits = true;
			this.c1Grid.TabAction = C1.Win.C1TrueDBGrid.TabActionEnum.ColumnNavigation;
			this.c1Grid.TabIndex = 41;
			this.c1Grid.Text = "c1TrueDBGrid1";
			this.c1Grid.WrapCellPointer = true;
			this.c1Grid.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1Grid_BeforeColUpdate);
			this.c1Grid.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid_UnboundColumnFetch);
			this.c1Grid.PropBag = resources.GetString("c1Grid.PropBag");
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point(5, 32);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(61, 22);
			this.btnSelect.TabIndex = 44;
			this.btnSelect.Text = "Select All";
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnUnselect
			// 
			this.btnUnselect.Location = new System.Drawing.Point(386, 32);
			this.btnUnselect.Name = "btnUnselect";
			this.btnUnselect.Size = new System.Drawing.Size(78, 22);
			this.btnUnselect.TabIndex = 45;
			this.btnUnselect.Text = "un-Select All";
			this.btnUnselect.UseVisualStyleBackColor = true;
			this.btnUnselect.Click += new System.EventHandler(this.btnUnselect_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLabelFilter,
            this.tsCboFilter});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(476, 25);
			this.toolStrip1.TabIndex = 46;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsLabelFilter
			// 
			this.tsLabelFilter.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.tsLabelFilter.Name = "tsLabelFilter";
			this.tsLabelFilter.Size = new System.Drawing.Size(33, 22);
			this.tsLabelFilter.Text = "Filter";
			// 
			// tsCboFilter
			// 
			this.tsCboFilter.AutoCompleteCustomSource.AddRange(new string[] {
            "All",
            "Manufacturer",
            "Material Type"});
			this.tsCboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsCboFilter.Items.AddRange(new object[] {
            "All",
            "Manufacturer",
            "Material Type",
            "Product Sku",
            "Product Description"});
			this.tsCboFilter.Name = "tsCboFilter";
			this.tsCboFilter.Size = new System.Drawing.Size(150, 25);
			this.tsCboFilter.SelectedIndexChanged += new System.EventHandler(this.tsCboFilter_SelectedIndexChanged);
			// 
			// frmGrid_ProductSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(476, 526);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.btnUnselect);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.c1Grid);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmGrid_ProductSelect";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Product Select";
			this.Load += new System.EventHandler(this.frmGrid_ProductSelect_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Grid)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	#endregion

		#region CONSTRUCTORS
		/// <summary>
		/// Only stores references; the tables are not built until Load.
		/// </summary>
		public frmGrid_ProductSelect
			(clsData objData, DataTable objTable, string strTableName)
		{
			InitializeComponent();
			
			objMsg = new Misc();
			objDS = new DataSet();
			m_objAL = new System.Collections.ArrayList();
			this.objData = objData;
			m_objTable = objTable;
			m_strSrcTableName = strTableName;
		}
		#endregion

		/// <summary>
		/// CreateTables must run before Populate, which adds master rows, and before Bind, which
		/// needs tblGrid. Moving SelectedIndex from -1 to 0 fires SelectedIndexChanged, and
		/// UpdateGrid then fills tblGrid with the first filter.
		/// </summary>
		private void frmGrid_ProductSelect_Load(object sender, System.EventArgs e)
		{
			objAL_Mfgs = new System.Collections.ArrayList();
			objAL_Libraries = new System.Collections.ArrayList();
			CreateTables();
			Populate();
			Bind();
			if (tsCboFilter.Items.Count > 0)
				tsCboFilter.SelectedIndex = 0;
		}
		private void tsBtnClose_Click(object sender, System.EventArgs e)
		{
			// Emptying the list tells the caller nothing was chosen.
			m_objAL.Clear();
			this.Close();
		}
		private void tsBtnOK_Click(object sender, System.EventArgs e)
		{
			UpdateList();
			this.Close();
		}
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			SelectGridRecords(true);
		}
		private void btnUnselect_Click(object sender, System.EventArgs e)
		{
			SelectGridRecords(false);
		}
		private void tsCboFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateGrid();
		}
		private void c1Grid_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
		{
			string strTable = "tblGrid";
			try
			{
				// With EmptyRows on, the grid can show more rows than tblGrid holds; edits there
				// have no backing row, so they are ignored.
				if (c1Grid.RowCount > objDS.Tables[strTable].Rows.Count)
					return;
				// A cancelled edit is undone by restoring the old value, and the Include value is
				// still written back.
				if (e.Cancel)
				{
					e.Cancel = false;
					c1Grid.Columns[e.ColIndex].Value = e.OldValue;
				}
				// The cell text must parse as "True" or "False"; other text throws and is
				// reported.
				bool YN = Convert.ToBoolean(c1Grid.Columns["Include"].Value.ToString());
				// Writes to the tblGrid row at the grid's current row, relying on both keeping the
				// same order.
				objDS.Tables[strTable].Rows[c1Grid.Row][2] = YN;
				c1Grid.Refresh();
			}
			catch (Exception ex) { objMsg.displayMessage(ex.Message,"PS:c1G BCU",true,true); }
		}
		private void c1Grid_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
		{
			string strTable = "tblGrid";
			try
			{
				// Values are supplied by column caption, reading tblGrid columns 0 to 2; Include
				// gets the bool as text.
				switch (c1Grid.Columns[e.Col].Caption)
				{
					case "Sku": 
						e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[0].ToString();
						break;
					case "Description": 
						e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[1].ToString();
						break;
					case "Include": 
						e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[2].ToString();
						break;
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message,"PS:c1G UCF",true,true);
			}
		}
		private void Bind()
		{
			try
			{
				c1Grid.SetDataBinding(objDS, objDS.Tables["tblGrid"].TableName, true);
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message,"PS:Bind",true,true);
			}
		}
		/// <summary>
		/// Builds a DataTable filter that ANDs a LIKE test for each '+'-separated term. For
		/// "oak+board", the '+' sits at position 3. The first pass adds "Description LIKE '*oak*'".
		/// After the loop, Substring(4, 5) gives "board", which adds " AND Description LIKE
		/// '*board*'". For "a+b+c", the second pass takes "b+c" and cuts it at the next '+' to get
		/// "b". A leading '+' gives an empty first term, "LIKE '**'". Null or empty input returns
		/// "".
		/// </summary>
		private string CreateSearchString(string strColumName, string strValue)
		{
			int intPos = 0;	string strExpr = "";
			ArrayList objPosAL = new ArrayList();
			try
			{
				if (String.IsNullOrEmpty(strValue)) return strExpr;
				// Positions are counted after trimming, so they index the trimmed string.
				strValue = strValue.Trim();
				char[] objChars = strValue.ToCharArray();
				foreach (char objChar in objChars)
				{
					if (objChar == '+') objPosAL.Add(intPos);
					intPos++;
				}
				if (objPosAL.Count == 0)
				{
					// Each term passes through format_string before being placed in the filter.
					strValue = objMsg.format_string(strValue, 3);
					strExpr = strColumName + " LIKE '*" + strValue + "*'";
				}
				else // add the multiple stuff..... (ugh!)
				{
					bool YN = true; int intPos1 = 0; string strSegment = "";
					strExpr = strColumName;
					foreach (object objItem in objPosAL)
					{
						intPos = Convert.ToInt32(objItem.ToString());
						if (YN)
						{
							strSegment = strValue.Substring(0, intPos);
							strSegment = objMsg.format_string(strSegment, 3);
							strExpr = strExpr + " LIKE '*" + strSegment + "*'";
							YN = false;
						}
						else
						{
							strSegment = strValue.Substring(intPos1 + 1, strValue.Length - intPos1 - 1);
							int intPos2 = strSegment.IndexOf("+");
							if (intPos2 > -1)
								strSegment = strSegment.Substring(0, intPos2);
							strSegment = objMsg.format_string(strSegment, 3);
							strExpr = strExpr + " AND " + strColumName + " LIKE '*" + strSegment + "*'";
						}
						intPos1 = intPos;
					}
					strSegment = strValue.Substring(intPos1 + 1, strValue.Length - intPos1 - 1);
					strSegment = objMsg.format_string(strSegment, 3);
					strExpr = strExpr + " AND " + strColumName + " LIKE '*" + strSegment + "*'";
				}
			}
			catch (Exception ex)
			{
				objMsg.displayMessage(ex.Message,"PS:CSS",true,true); 
				// On error the empty result makes UpdateGrid return without changing the grid.
				strExpr = "";
			}
			return strExpr;
		}
		/// <summary>
		/// Each table is created only if absent, so a repeat call adds nothing. Column order
		/// matters: Populate writes by index 0 to 9, UpdateGrid reads 0 and 1, and the grid reads 0
		/// to 2.
		/// </summary>
		private void CreateTables()
		{
			try
			{
				DataTable objTable;
				if (objDS.Tables["tblMasterRecords_3P"] == null)
				{
					objTable = new DataTable("tblMasterRecords_3P");
					objTable.Columns.Add(new DataColumn("Sku", typeof(string)));
					objTable.Columns.Add(new DataColumn("Description", typeof(string)));
					objTable.Columns.Add(new DataColumn("Unit", typeof(string)));
					objTable.Columns.Add(new DataColumn("MfgSku", typeof(string)));
					objTable.Columns.Add(new DataColumn("MfgDescription", typeof(string)));
					objTable.Columns.Add(new DataColumn("MfgName", typeof(string)));
					objTable.Columns.Add(new DataColumn("LibraryName", typeof(string)));
					objTable.Columns.Add(new DataColumn("iMsic1", typeof(int)));
					objTable.Columns.Add(new DataColumn("SkuMap", typeof(string)));
					objTable.Columns.Add(new DataColumn("iMsic2", typeof(int)));
					objDS.Tables.Add(objTable);
				}
				if (objDS.Tables["tblGrid"] == null)
				{
					objTable = new DataTable("tblGrid");
					objTable.Columns.Add(new DataColumn("Sku", typeof(string)));
					objTable.Columns.Add(new DataColumn("Description", typeof(string)));
					objTable.Columns.Add(new DataColumn("IncludeYN", typeof(bool)));
					objDS.Tables.Add(objTable);
				}
			}
			catch (Exception ex) { objMsg.displayMessage(ex.Message,"PS:CT",true,true); }
		}
		private void Populate()
		{
			string strTable = "tblMasterRecords_3P";
			try
			{
				DataRow[] objDataRows;
				DataRow objRow;
				DataRow objDataRow;
				string strMaterialType;
				string strDescription;
				string strMfgName;
				int intMsic1;
				int intLumberType;
				int intWoodType;
				int intPos;
				// For the DTools tables and tblProducts, only Sku and Description, columns 0 and
				// 1, are copied, and the other master cells get blanks or zeros. After at least
				// one row, the filter list holds only "All".
				switch (m_strSrcTableName)
				{
					case "tblDToolsEngHdrs":
					case "tblDToolsEngPosts":
					case "tblDToolsMetskin":
					case "tblDToolsMettrim":
						m_strExpr = "Sku <> ''";
						m_strSort = "Sku Asc";
						objDataRows = m_objTable.Select(m_strExpr, m_strSort);
						foreach (DataRow row in objDataRows)
						{
							objDataRow = row;
							objRow = objDS.Tables[strTable].NewRow();
							objRow[0] = objDataRow[0];
							objRow[1] = objDataRow[1];
							objRow[2] = "";
							objRow[3] = "";
							objRow[4] = "";
							objRow[5] = "";
							objRow[6] = "";
							objRow[7] = 0;
							objRow[8] = "";
							objRow[9] = 0;
							objDS.Tables[strTable].Rows.Add(objRow);
							objAL_Mfgs.Clear();
							objAL_Libraries.Clear();
							tsCboFilter.Items.Clear();
							tsCboFilter.Items.Add("All");
						}
						break;
					case "tblLPakSkus":
						// Keeps only rows with a Sku and an empty UserSku, sorted by Sku.
						m_strExpr = "Sku <> '' AND UserSku = ''";
						m_strSort = "Sku Asc";
						objDataRows = m_objTable.Select(m_strExpr, m_strSort);
						foreach (DataRow row in objDataRows)
						{
							objDataRow = row;
							strMaterialType = "";
							strDescription = objDataRow[4].ToString();
							strMfgName = objDataRow[7].ToString();
							objRow = objDS.Tables[strTable].NewRow();
							objRow[0] = objDataRow[0];
							objRow[1] = objDataRow[1];
							// Source columns map to master indexes as follows: 11 to 2, 5 to 3, 6
							// to 4, 7 to 5, 4 to 8 and 2 to 9.
							objRow[2] = objDataRow[11];
							objRow[3] = objDataRow[5];
							objRow[4] = objDataRow[6];
							objRow[5] = strMfgName;
							intMsic1 = 2;
							intLumberType = Convert.ToInt32(objDataRow[2].ToString());
							intWoodType = Convert.ToInt32(objDataRow[3].ToString());
							// Only the lowest bit of the lumber type counts. For example, 5 gives
							// 1, which looks up a wood type name, while 4 gives 0, which becomes 2
							// and "OTHER". iMsic1 stores this 1 or 2.
							intPos = intLumberType & 1; //can not be both wood and other material....
							if (intPos == 0)
								intPos = 2;
							if (intPos == 2)
								strMaterialType = "OTHER";
							else
							{
								if (objData.dsData.Tables["tblDToolsWoodTypes"].Rows.Count > 0)
								{
									m_strExpr = "ID = " + intWoodType;
									// Reassigning objDataRows does not disturb the outer foreach,
									// which took its array when it began. When several rows match
									// the ID, the last one's column 1 wins; with no match the type
									// falls back to "LUMBER MISC".
									objDataRows = objData.dsData.Tables["tblDToolsWoodTypes"].Select(m_strExpr);
									foreach (DataRow objRowx in objDataRows)
									{
										strMaterialType = objRowx[1].ToString();
									}
								}
								if (String.IsNullOrEmpty(strMaterialType))
									strMaterialType = "LUMBER MISC";
							}
							objRow[6] = strMaterialType;
							objRow[7] = intPos;
							objRow[8] = strDescription;
							objRow[9] = intLumberType;
							objDS.Tables[strTable].Rows.Add(objRow);
							//load searchable box values
							intPos = objAL_Mfgs.IndexOf(strMfgName);
							if (!String.IsNullOrEmpty(strMfgName) && intPos == -1)
								objAL_Mfgs.Add(strMfgName);
							intPos = objAL_Libraries.IndexOf(strMaterialType);
							if (!String.IsNullOrEmpty(strMaterialType) && intPos == -1)
								objAL_Libraries.Add(strMaterialType);
						}
						objAL_Mfgs.Sort();
						objAL_Libraries.Sort();
						break;
					case "tblProducts":
						m_strExpr = "Sku <> ''";
						m_strSort = "Sku Asc";
						objDataRows = m_objTable.Select(m_strExpr, m_strSort);
						foreach (DataRow row in objDataRows)
						{
							objDataRow = row;
							objRow = objDS.Tables[strTable].NewRow();
							objRow[0] = objDataRow[0];
							objRow[1] = objDataRow[1];
							objRow[2] = "";
							objRow[3] = "";
							objRow[4] = "";
							objRow[5] = "";
							objRow[6] = "";
							objRow[7] = 0;
							objRow[8] = "";
							objRow[9] = 0;
							objDS.Tables[strTable].Rows.Add(objRow);
							objAL_Mfgs.Clear();
							objAL_Libraries.Clear();
							tsCboFilter.Items.Clear();
							tsCboFilter.Items.Add("All");
						}
						break;
				}
			}
			catch (Exception ex) { objMsg.displayMessage(ex.Message,"PS:PoP",true,true); }
		}
		/// <summary>
		/// Only rows under the current filter are in tblGrid, so only those are ticked or unticked.
		/// </summary>
		private void SelectGridRecords(bool SelectAllYN)
		{
			string strTable = "tblGrid";
			try
			{
				if (c1Grid.RowCount == 0) return;
				foreach (DataRow objRow in objDS.Tables[strTable].Rows)
				{
					objRow[2] = SelectAllYN;
				}
				c1Grid.Refresh();
			}
			catch (Exception ex) { objMsg.displayMessage(ex.Message,"PS:SGR",true,true); }
		}
		private void UpdateGrid()
		{
			string strItem = "";
			string strTable = "tblMasterRecords_3P";
			DataRow[] objDataRows;
			DataRow objRow2;
			frmStringInput objFrmInput = null;
			try
			{
				// Clearing first drops any ticks made under the previous filter.
				objDS.Tables["tblGrid"].Clear();
				m_strExpr = "";
				string strItemSelected = tsCboFilter.Text;
				switch (strItemSelected)
				{
					case "All": 
						m_strExpr = "Sku <> ''";
						break;
					case "Manufacturer": 
						strItem = objMsg.displayListbox("Select a Manufacturer", objAL_Mfgs);
						if (String.IsNullOrEmpty(strItem))
						{
							m_strExpr = "Sku <> ''";
							break;
						}
						else
						{
							// The chosen name passes through format_string before it is quoted
							// into the expression.
							strItem = objMsg.format_string(strItem, 1);
							m_strExpr = "MfgName = '" + strItem + "'";
						}
						break;
					case "Material Type": 
						strItem = objMsg.displayListbox("Select Material Type", objAL_Libraries);
						if (String.IsNullOrEmpty(strItem))
						{
							m_strExpr = "Sku <> ''";
							break;
						}
						else
						{
							strItem = objMsg.format_string(strItem, 1);
							// "OTHER" matches on LibraryName alone; any other type also requires
							// iMsic1 = 1, the lumber rows set in Populate.
							if (strItem.ToUpper() == "OTHER")
							{
								m_strExpr = "LibraryName = '" + strItem + "'";
							}
							else
							{
								m_strExpr = "iMsic1 = 1 AND LibraryName = '" + strItem + "'";
							}
						}
						break;
					case "Product Sku":
						objFrmInput = new frmStringInput("", "Search Criteria (Single Parameter only)", "", "", false, "", "");
						objFrmInput.ShowDialog();
						strItem = objFrmInput.InputName;
						objFrmInput.Dispose();
						// An empty or cancelled entry leaves m_strExpr empty, so tblGrid stays
						// cleared and the grid shows no rows.
						if (String.IsNullOrEmpty(strItem)) break;
						strItem = objMsg.format_string(strItem, 3);
						m_strExpr = "Sku LIKE '*" + strItem + "*'";
						break;
					case "Product Description":
						objFrmInput = new frmStringInput("", "Search Criteria (Multiple Parametrs Accepted, seperate with +)", "", "", false, "", "");
						objFrmInput.ShowDialog();
						strItem = objFrmInput.InputName;
						objFrmInput.Dispose();
						if (String.IsNullOrEmpty(strItem)) break;
						m_strExpr = CreateSearchString("Description", strItem);
						// A failed or empty search returns before the refresh.
						if (String.IsNullOrEmpty(m_strExpr)) return;
						break;
				}
				if (!String.IsNullOrEmpty(m_strExpr))
				{
					// BeginLoadData suspends notifications and constraints while rows are added in
					// bulk; EndLoadData restores them.
					objDS.Tables["tblGrid"].BeginLoadData();
					objDataRows = objDS.Tables[strTable].Select(m_strExpr);
					foreach (DataRow objRow in objDataRows)
					{
						objRow2 = objDS.Tables["tblGrid"].NewRow();
						objRow2[0] = objRow[0];
						objRow2[1] = objRow[1];
						// Every rebuilt row starts unticked.
						objRow2[2] = false; 
						objDS.Tables["tblGrid"].Rows.Add(objRow2);
					}
					objDS.Tables["tblGrid"].EndLoadData();
				}
				c1Grid.Refresh();
			}
			catch (Exception ex) { objMsg.displayMessage(ex.Message,"PS:PoP",true,true); }
		}
		private void UpdateList()
		{
			try
			{
				m_objAL.Clear();
				// Only Skus ticked under the current filter are returned, because tblGrid holds
				// nothing else.
				m_strExpr = "IncludeYN = True";
				DataRow[] objDataRows = objDS.Tables["tblGrid"].Select(m_strExpr);
				foreach (DataRow objRow in objDataRows)
				{
					m_objAL.Add(objRow[0].ToString());
				}
			}
			catch (Exception ex) { objMsg.displayMessage(ex.Message,"PS:UL",true,true); }
		}
	}
}
