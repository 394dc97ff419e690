/*
 * Edits measurement units and their synonyms in a dialog. Every change is staged in a form-local
 * DataSet and reaches the database only on Save. On load, createDsTables builds four local tables,
 * BindGrids attaches the two grids to them, and Populate copies the parent's tblUnit rows into
 * tblLocal_Unit and into a display copy, tblGrid_Units. Edits, adds and deletes mark tblLocal_Unit
 * rows with RecordModifiedYN and a ModificationID (1 edited, 2 new, 3 deleted), queue new synonyms
 * in tblNew_UnitSynonyms, and list the units whose synonyms were cleared. Save replays those marks
 * as SQL and mirrors them into the parent's tables.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Microsoft.Win32;

namespace Zenvono.QG
{
	/// <summary>
	/// frmEditor_Units.
	/// </summary>
	public class frmEditor_Units : System.Windows.Forms.Form
	{
		// constants
		private const string MSG_TITLE = "fUnitsEditor";

		// variables
		protected bool recordsModifiedYN;
		/// <summary>
		/// Scratch strings shared by all methods for message text, filter expressions, sort orders
		/// and SQL; every method sets them right before use.
		/// </summary>
		protected string m_strMsg, m_strExpr, m_strSort, m_strSQL;
		
		/// <summary>
		/// Holds the four tables built by createDsTables; both grids bind to tables in this set.
		/// </summary>
		protected DataSet dsData;
		protected Misc objMisc;
		/// <summary>
		/// Data object taken from the parent form in the constructor; its dsData tables tblUnit,
		/// tblUnitSynonyms and tblProducts are read and written directly by this form.
		/// </summary>
		private clsData objData;
		/// <summary>
		/// IDs of units whose synonyms were all removed in Record_Delete; Save runs one DELETE per
		/// entry, then empties the list. The same ID can appear twice, which only repeats the
		/// delete.
		/// </summary>
		private ArrayList objAL_DeleteSynonymsUnitIDs;

		#region InitializeComponent
		// when dragging controls, note variable names 
		// for code-behind by copy / paste

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsBtnSave;
		private System.Windows.Forms.ToolStripButton tsBtnSAdd;
		private System.Windows.Forms.ToolStripButton tsBtnDelete;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
		private System.Windows.Forms.ToolStripStatusLabel tsLabel1;
		private System.Windows.Forms.GroupBox grpUnits;
		private System.Windows.Forms.GroupBox grpSynonyms;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridMain;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridSynonyms;
	
		private System.ComponentModel.IContainer components;

		#endregion

		#region frmEditor_Units events

		// constructors

		public frmEditor_Units(frmMain parent)
		{
			// Must run first so the grids and toolbar exist before the handlers and methods below
			// touch them.
			InitializeComponent();
			
			dsData = new DataSet();
			objMisc = new Misc();
			objData = parent.objData;
			
			// Starts empty each time the form is created, so removals queued in an earlier session
			// are not carried over.
			objAL_DeleteSynonymsUnitIDs = new ArrayList();
		}

		// clean up any resources being used
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void frmEditor_Units_Load(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			// Starts clean; this flag alone decides whether closing the form offers to save.
			recordsModifiedYN = false;
			tsLabel1.Text = "Records marked as 'System' cannot be Modified or Deleted";
			
			// Order matters: BindGrids and Populate both look tables up by name, which fails until
			// createDsTables has added them.
			createDsTables();
			BindGrids();
			Populate();

			this.Cursor = Cursors.Default;
		}

		private void frmEditor_Units_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Only Yes saves. The close is never cancelled, so answering No discards the staged
			// changes.
			if(recordsModifiedYN)
			{
				m_strMsg = "Records have been modified ! Save Changes ?";
				m_strMsg += "\nPress Yes to Save\nNo to Cancel";				
				if(MessageBox.Show(m_strMsg, "Save Changes", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Save();
				}
			}
		}

		private void tsBtnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void tsBtnSave_Click(object sender, System.EventArgs e)
		{
			Save();
		}

		private void tsBtnSAdd_Click(object sender, System.EventArgs e)
		{
			Record_Add();
		}

		private void tsBtnDelete_Click(object sender, System.EventArgs e)
		{
			Record_Delete();
		}

		#region Grid events
		// Main grid

		private void c1GridMain_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
		{
			string strTableName = "tblGrid_Units";
			
			try
			{
				// Skips the edit when the grid row lies past the end of tblGrid_Units (for example
				// a blank row shown by EmptyRows) or the table is empty, so no row value is read.
				if(c1GridMain.Row > (dsData.Tables[strTableName].Rows.Count - 1)
					||  dsData.Tables[strTableName].Rows.Count == 0)
				{
					return;
				}
				
				// If the grid has already cancelled this edit, the cancel is cleared and the old
				// value is put back before the checks below run.
				if(e.Cancel)
				{
					e.Cancel = false;
					c1GridMain.Columns[e.ColIndex].Value = e.OldValue;
				}

				// Column 3 of tblGrid_Units is AppUnitYN; it is parsed from its string form
				// ("True"/"False").
				bool bSystemRecord = Convert.ToBoolean(dsData.Tables[strTableName].Rows[c1GridMain.Row][3].ToString());

				// VERIFY that user is allowed to change this record
				if(bSystemRecord)
				{
					// System rows are reverted by writing the old value back instead of
					// cancelling, so the grid leaves edit mode normally.
					m_strMsg = "Program Unit values cannot be modified.\nOperation Cancelled !";
					MessageBox.Show(m_strMsg, "Modify Data", 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
			
					e.Cancel = false;
					c1GridMain.Columns[e.ColIndex].Value = e.OldValue;
					return;
				}

				// locate local record on ID
				DataRow drLocal = dsData.Tables["tblLocal_Unit"].Select("ID = " + dsData.Tables[strTableName].Rows[c1GridMain.Row][0])[0];

				// make changes
				switch (c1GridMain.Columns[e.ColIndex].Caption)
				{
					// The grid's "Unit" caption is the Name field: column 1 in tblGrid_Units and
					// column 2 in tblLocal_Unit.
					case "Unit":
					{
						// change grid
						dsData.Tables[strTableName].Rows[c1GridMain.Row][1] = c1GridMain.Columns["Unit"].Value;
						
						// save to local ds
						drLocal[2] = 
							c1GridMain.Columns["Unit"].Value;
						
						// Marks the row as edited. A row still at 2 (added but not yet inserted)
						// keeps 2, so Save inserts it with the new text instead of running an
						// UPDATE on a row the database does not have.
						drLocal[4] = true;
						if(Convert.ToInt32(drLocal[5]) != 2) drLocal[5] = 1;
						break;
					}
					case "Name":
					{
						// change grid
						dsData.Tables[strTableName].Rows[c1GridMain.Row][2] = c1GridMain.Columns["Name"].Value;
						
						// save to local ds
						drLocal[3] = 
							c1GridMain.Columns["Name"].Value;
						
						drLocal[4] = true;
						if(Convert.ToInt32(drLocal[5]) != 2) drLocal[5] = 1;
						break;
					}
				}

				// Rebinding redraws the edited value while ReBindGrid keeps the current row.
				recordsModifiedYN = true;
				ReBindGrid();
			}
			catch(Exception myException)
			{
				objMisc.displayMessage(myException.Message,
					MSG_TITLE + ":c1gMain_BCU", true, true);
			}

		}

		private void c1GridMain_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
		{
			// show Synonyms grid
			int iUnitID = 0;
			string strTableName = "tblGrid_Units";

			try
			{
				// Reloads the synonym list for whichever unit is now current; a row past the end
				// throws, and the error is shown.
				iUnitID = (int)dsData.Tables[strTableName].Rows[c1GridMain.Row][0];
				UpdateGrid_Synonyms(iUnitID);
			}
			catch(Exception myException)
			{
				objMisc.displayMessage(myException.Message, 
					MSG_TITLE + ":c1gMain_RCC", true, true);
			}

		}

		private void c1GridMain_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
		{
			string strTableName = "tblGrid_Units";

			try
			{
				// Cells are filled by caption from tblGrid_Units by position: "Unit" gives column
				// 1 (Name), "Name" gives column 2 (Description), "System" gives column 3
				// (AppUnitYN).
				switch (c1GridMain.Columns[e.Col].Caption)
				{
					case "Unit":
					{
						e.Value = dsData.Tables[strTableName].Rows[e.Row].ItemArray[1].ToString();
						break;
					}
					case "Name":
					{
						e.Value = dsData.Tables[strTableName].Rows[e.Row].ItemArray[2].ToString();
						break;
					}
					case "System":
					{
						e.Value = dsData.Tables[strTableName].Rows[e.Row].ItemArray[3].ToString();
						break;
					}
				}
			}
			catch(Exception myException)
			{
				objMisc.displayMessage(myException.Message, MSG_TITLE + ":c1gMain_UCF", true, true);
			}
		}

		// Synonyms grid

		private void c1GridSynonyms_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
		{
			string strTableName = "tblGrid_UnitSynonyms";

			try
			{
				// The synonym grid shows only column 1 (Name); its UnitID column is not displayed.
				switch (c1GridSynonyms.Columns[e.Col].Caption)
				{
					case "Name":
					{
						e.Value = dsData.Tables[strTableName].Rows[e.Row].ItemArray[1].ToString();
						break;
					}
				}
			}
			catch(Exception myException)
			{
				objMisc.displayMessage(myException.Message, MSG_TITLE + ":c1gSynonym_UCF", true, true);
			}

		}
		#endregion
		#endregion
		
		#region App functions

		private void BindGrids()
		{
			string strTableName="";

			try
			{
				// tblUnit
				strTableName = "tblGrid_Units";
				// SetDataBinding needs the tables to exist already; a missing table makes
				// Tables[...] null, and the error is shown instead.
				c1GridMain.SetDataBinding(dsData, dsData.Tables[strTableName].TableName, true);
				
				// tblUnitSynonyms
				strTableName = "tblGrid_UnitSynonyms";
				c1GridSynonyms.SetDataBinding(dsData, dsData.Tables[strTableName].TableName, true);
			}
			catch(Exception myException)
			{
				objMisc.displayMessage(myException.Message, MSG_TITLE + ":Bind", true, true);
			}
		}

		private void createDsTables()
		{
			try
			{
				#region Local DataSets
				// create local Unit dataset
				DataTable dTbl = new DataTable("tblLocal_Unit");

				// create Columns
				DataColumn strColumnName;

				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.Int32");
				strColumnName.ColumnName = "ID";
				dTbl.Columns.Add(strColumnName);

				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.Boolean");
				strColumnName.ColumnName = "AppUnitYN";
				dTbl.Columns.Add(strColumnName);

				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.String");
				strColumnName.ColumnName = "Name";
				dTbl.Columns.Add(strColumnName);

				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.String");
				strColumnName.ColumnName = "Description";
				dTbl.Columns.Add(strColumnName);

				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.Boolean");
				// Save selects rows on these two columns: RecordModifiedYN true plus
				// ModificationID 1 for updates, 2 for inserts and 3 for deletes; 0 means
				// untouched.
				strColumnName.ColumnName = "RecordModifiedYN";
				dTbl.Columns.Add(strColumnName);

				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.Int32");
				strColumnName.ColumnName = "ModificationID";
				dTbl.Columns.Add(strColumnName);

				// add to collection
				dsData.Tables.Add(dTbl);
				#endregion

				#region tblGrid_Unit
				// Display table with a different order: ID, Name, Description, AppUnitYN. Populate
				// and Record_Add map to it by index.
				dTbl = new DataTable("tblGrid_Units");
			
				// create Columns
				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.Int32");
				strColumnName.ColumnName = "ID";
				dTbl.Columns.Add(strColumnName);

				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.String");
				strColumnName.ColumnName = "Name";
				dTbl.Columns.Add(strColumnName);

				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.String");
				strColumnName.ColumnName = "Description";
				dTbl.Columns.Add(strColumnName);

				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.Boolean");
				strColumnName.ColumnName = "AppUnitYN";
				dTbl.Columns.Add(strColumnName);

				// add to collection
				dsData.Tables.Add(dTbl);
				#endregion

				#region tblNew_UnitSynonyms
				// create Columns
				dTbl = new DataTable("tblNew_UnitSynonyms");
			
				// create Columns
				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.Int32");
				strColumnName.ColumnName = "UnitID";
				dTbl.Columns.Add(strColumnName);

				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.String");
				strColumnName.ColumnName = "Name";
				dTbl.Columns.Add(strColumnName);

				// add to collection
				dsData.Tables.Add(dTbl);
				#endregion

				#region tblGrid_UnitSynonyms
				// create Columns
				dTbl = new DataTable("tblGrid_UnitSynonyms");
			
				// create Columns
				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.Int32");
				strColumnName.ColumnName = "UnitID";
				dTbl.Columns.Add(strColumnName);

				strColumnName = new DataColumn();
				strColumnName.DataType = System.Type.GetType("System.String");
				strColumnName.ColumnName = "Name";
				dTbl.Columns.Add(strColumnName);

				// add to collection
				dsData.Tables.Add(dTbl);
				#endregion
			}
			catch(Exception myException)
			{
				objMisc.displayMessage(myException.Message, MSG_TITLE + ":Tables", true, true);
			}
		}

		private void Populate()
		{
			string strTableName="";
			
			try
			{
				this.Cursor = Cursors.WaitCursor;
				
				// tblLocal_Unit
				strTableName = "tblLocal_Unit";
				
				// Clearing first lets Populate rebuild from the parent data, dropping any staged
				// flags held in this table.
				dsData.Tables[strTableName].Rows.Clear();

                foreach (DataRow dRow in objData.dsData.Tables["tblUnit"].Rows)
				{
					DataRow dr = dsData.Tables[strTableName].NewRow();
					dr[0] = dRow[0];
					dr[1] = dRow[1];
					dr[2] = dRow[2];
					dr[3] = dRow[3];
					// Every loaded row starts unmodified with ModificationID 0.
					dr[4] = false;
					dr[5] = 0;
					
					dsData.Tables[strTableName].Rows.Add(dr);
				}

				// tblGrid_Unit
				strTableName = "tblGrid_Units";
				
				dsData.Tables[strTableName].Rows.Clear();

				// Builds the display copy with reordered columns: local indexes 0, 2, 3, 1 become
				// grid indexes 0, 1, 2, 3.
				foreach (DataRow dRow in dsData.Tables["tblLocal_Unit"].Rows)
				{
					DataRow dr = dsData.Tables[strTableName].NewRow();
					dr[0] = dRow[0];
					dr[1] = dRow[2];
					dr[2] = dRow[3];
					dr[3] = dRow[1];
					
					dsData.Tables[strTableName].Rows.Add(dr);
				}

				// Sorts tblGrid_Units by Name and loads the synonyms for the current row.
				SortRecords();
			}
			catch(Exception myException)
			{
				objMisc.displayMessage(myException.Message, MSG_TITLE + ":PoP", true, true);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		
		private void ReBindGrid()
		{
			try
			{
				// Rebind moves the grid to its first row, so the current row is saved and restored
				// around it.
				int iRow = c1GridMain.Row;
				c1GridMain.Rebind(true);
				c1GridMain.Row = iRow;
			}
			catch(Exception myException)
			{
				objMisc.displayMessage(myException.Message, MSG_TITLE + ":BG", true, true);
			}
		}

		private void Record_Add()
		{
			#region Variables
			int iUnitID = 0;
			string strUnit = "", strName = "", strTableName = "", strType = "";
			ArrayList alItems = new ArrayList();
			#endregion

			try
			{
				// is it a Unit or Synonym
				alItems.Add("Unit");
				alItems.Add("Unit Synonym");

				// The chosen item's text comes back; an empty result ends the method without any
				// change.
				strType = objMisc.displayListbox("Select Unit or Unit Synonym (on current Unit)", alItems);
				
				if(strType.Length == 0)
				{
					return;
				}

				switch (strType)
				{
					#region Unit
					case "Unit":
					{
						strTableName = "tblLocal_Unit";

						// Unit Abbreviation, Unit Name
						strUnit = objMisc.displayStrDialogbox("Enter Unit Name (Abbreviation)", false);
						if(strUnit.Length == 0)
						{
							return;
						}
						strName = objMisc.displayStrDialogbox("EnterUnit Description", false);
						if(strName.Length == 0)
						{
							return;
						}

						// test for existing record
						m_strExpr = "Name = '" + strUnit.Replace("'", "''") + "'";

						DataRow[] drFilter = dsData.Tables[strTableName].Select(m_strExpr);
						
						if(drFilter.Length > 0)
						{
							m_strMsg = "Unit already exists.\nOperation Cancelled !";
							objMisc.displayMessage(m_strMsg, "New record", false, false);
							return;
						}
						
						// get the max ID
						m_strExpr = "ID > 0";
						m_strSort = "ID Desc";
						
						drFilter = dsData.Tables[strTableName].Select(m_strExpr, m_strSort);
						
						iUnitID = (int)drFilter[0][0] + 1;

						#region tblLocal_Unit
						// add record tblLocal_Unit
						DataRow dr = dsData.Tables[strTableName].NewRow();
						dr[0] = iUnitID;
						dr[1] = false;
						dr[2] = strUnit;
						dr[3] = strName;
						// AppUnitYN false keeps the new unit editable and deletable;
						// ModificationID 2 makes Save insert it.
						dr[4] = true;
						dr[5] = 2;
						dsData.Tables[strTableName].Rows.Add(dr);
						#endregion

						#region tblGrid_Units
						// add record tblGrid_Units
						strTableName = "tblGrid_Units";
						
						dr = dsData.Tables[strTableName].NewRow();
						dr[0] = iUnitID;
						dr[1] = strUnit;
						dr[2] = strName;
						dr[3] = false;
						dsData.Tables[strTableName].Rows.Add(dr);
						#endregion

						// sort records
						SortRecords();
						
						break;
					}
					#endregion

					#region Unit Synonym
					case "Unit Synonym":
					{
						#region synonyms
						#region add synonyms for current Unit only
						// get the Unit ID for current Unit
						iUnitID = (int)dsData.Tables["tblGrid_Units"].Rows[c1GridMain.Row][0];
						
						// get new Synonym
						strName = objMisc.displayStrDialogbox("Enter Synonym", false);
						
						if(strName.Length == 0)
						{
							return;
						}
						#endregion

						#region tblUnitSynonyms
						// tblUnitSynonyms
						strTableName = "tblUnitSynonyms";
						
						// test for pre-existing
						m_strExpr = "ID = " + iUnitID + " AND Name = '" + strName.Replace("'", "''") + "'";

						DataRow[] drFilter = objData.dsData.Tables[strTableName].Select(m_strExpr);
					
						// add record on ID
						if(drFilter.Length == 0)
						{
							DataRow dr = objData.dsData.Tables[strTableName].NewRow();
							dr[0] = iUnitID;
							dr[1] = strName;
							objData.dsData.Tables[strTableName].Rows.Add(dr);
						}
						#endregion

						#region tblNew_UnitSynonyms
						// tblNew_UnitSynonyms
						strTableName = "tblNew_UnitSynonyms";
						
						// test for pre-existing
						m_strExpr = "UnitID = " + iUnitID + " AND Name = '" + strName.Replace("'", "''") + "'";

						drFilter = dsData.Tables[strTableName].Select(m_strExpr);
					
						// add record on ID
						if(drFilter.Length == 0)
						{
							DataRow dr = dsData.Tables[strTableName].NewRow();
							dr[0] = iUnitID;
							dr[1] = strName;
							dsData.Tables[strTableName].Rows.Add(dr);
						}
						#endregion
						#endregion

						#region grid
						UpdateGrid_Synonyms(iUnitID);
						#endregion
						break;
					}
					#endregion
				}

				// Set even when the synonym already existed in both tables and nothing was added.
				recordsModifiedYN = true;
			}
			catch(Exception myException)
			{
				objMisc.displayMessage(myException.Message, MSG_TITLE + ":RA", true, true);
			}
		}
		
		private void Record_Delete()
		{
			#region Variables
			bool bSystemRecord = true;
			int iUnitID = 0;
			string strUnit = "";
			string strTableName = "";
			string strType = "";
			DataRow[] drFilter;
			
			// which grid is the user on (Unit)
			strTableName = "tblGrid_Units";

			ArrayList alItems = new ArrayList();
			#endregion

			try
			{
				#region validate record selection
				// SelectedRows holds row indexes; exactly one must be selected, so the loop below
				// runs once.
				if(c1GridMain.SelectedRows.Count == 0)
				{
					m_strMsg = "No rows were selected.\nOperation Cancelled !";
					objMisc.displayMessage(m_strMsg, "Modify Data", false, false);
					return;
				}
				else if(c1GridMain.SelectedRows.Count > 1)
				{
					m_strMsg = "Select 1 row only.\nOperation Cancelled !";
					objMisc.displayMessage(m_strMsg, "Modify Data", false, false);
					return;
				}

				// get the proper ID
				foreach(int i in c1GridMain.SelectedRows)
				{
					// retrieves value in the cells
					iUnitID = (int)dsData.Tables[strTableName].Rows[i][0];
					bSystemRecord = Convert.ToBoolean(dsData.Tables[strTableName].Rows[i][3].ToString());
					strUnit = dsData.Tables[strTableName].Rows[i][1].ToString();					
				}
				#endregion
				
				// is it a Unit or Synonym
				alItems.Add("Unit");
				alItems.Add("Unit Synonym");

				strType = objMisc.displayListbox("Delete Unit or Unit Synonyms (on current Unit)", alItems);
				
				if(strType.Length == 0)
				{
					return;
				}

				switch (strType)
				{
					#region Unit
					case "Unit":
					{
						// VERIFY that user is allowed to change this record
						if(bSystemRecord)
						{
							m_strMsg = "Program Unit values cannot be Deleted.\nOperation Cancelled !";
							MessageBox.Show(m_strMsg, "Modify Data", 
								MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}

						// check if Unit is assigned to any products
						m_strExpr = "Unit = '" + strUnit + "'";

						DataRow[] drFilter2 = objData.dsData.Tables["tblProducts"].Select(m_strExpr);

						if(drFilter2.Length > 0)
						{
							m_strMsg = "Units assigned to Products cannot be Deleted.\nOperation Cancelled !";
							MessageBox.Show(m_strMsg, "Modify Data", 
								MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
						
						#region tblLocal_Unit
						// test for pre-existing on ID
						m_strExpr = "ID = " + iUnitID;

						// The database delete waits for Save; here the local row is only marked 3.
						// A unit added this session is switched from 2 to 3, so Save never inserts
						// it and only runs the DELETEs for its ID.
						drFilter = dsData.Tables["tblLocal_Unit"].Select(m_strExpr);

						foreach(DataRow dr in drFilter)
						{
							dr[4] = true;
							dr[5] = 3;
						}
						#endregion

						#region tblGrid_Units
						// test for pre-existing on ID
						m_strExpr = "ID = " + iUnitID;

						// Delete followed by AcceptChanges removes the rows outright instead of
						// leaving them in the Deleted state, where the grid's positional reads
						// would still find them.
						drFilter = dsData.Tables[strTableName].Select(m_strExpr);

						// remove row
						foreach(DataRow dr in drFilter)
						{
							dr.Delete();
						}
					
						// accept changes
						dsData.Tables[strTableName].AcceptChanges();

						// re-bind source
						ReBindGrid();
						#endregion

						#region tblGrid_UnitSynonyms
						// need to clean Synonyms grid
						// test for pre-existing on ID
						m_strExpr = "UnitID = " + iUnitID;

						drFilter = dsData.Tables["tblGrid_UnitSynonyms"].Select(m_strExpr);

						// remove row
						foreach(DataRow dr in drFilter)
						{
							dr.Delete();
						}
					
						// accept changes
						dsData.Tables["tblGrid_UnitSynonyms"].AcceptChanges();

						// After the removal the current grid row belongs to another unit, so its
						// synonyms are loaded.
						int iRow2 = (int)dsData.Tables[strTableName].Rows[c1GridMain.Row][0];
						UpdateGrid_Synonyms(iRow2);
						#endregion
						break;
					}
					#endregion

					#region Unit Synonym
					case "Unit Synonym":
					{
						#region delete synonyms for this Unit
						// Removes every synonym of the unit, not one chosen synonym.
						m_strMsg = "This will remove ALL Unit Synonym records.";
						m_strMsg += "\n\nClick OK to continue";
						m_strMsg += "\nClick CANCEL keep current records";
						
						// display current record
						DialogResult dlgResult = MessageBox.Show(m_strMsg, "Change Unit", 
							MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

						if(dlgResult == DialogResult.Cancel)
						{
							return;
						}
						#endregion

						#region tblGrid_UnitSynonyms
						// need to clean Synonyms grid
						// test for pre-existing on ID
						m_strExpr = "UnitID = " + iUnitID;

						drFilter = dsData.Tables["tblGrid_UnitSynonyms"].Select(m_strExpr);

						// remove row
						foreach(DataRow dr in drFilter)
						{
							dr.Delete();
						}
					
						// accept changes
						dsData.Tables["tblGrid_UnitSynonyms"].AcceptChanges();
						c1GridSynonyms.Rebind(true);
						#endregion

						#region tblUnitSynonyms
						// test for pre-existing on ID
						m_strExpr = "ID = " + iUnitID;

						// The parent table is changed at once and accepted; the database rows are
						// removed in Save through objAL_DeleteSynonymsUnitIDs.
						drFilter = objData.dsData.Tables["tblUnitSynonyms"].Select(m_strExpr);

						// remove row
						foreach(DataRow dr in drFilter)
						{
							dr.Delete();
						}
					
						// accept changes
						objData.dsData.Tables["tblUnitSynonyms"].AcceptChanges();
						#endregion

						#region Save
						// record ID value of Unit whose Synonyms were removed
						objAL_DeleteSynonymsUnitIDs.Add(iUnitID);
						#endregion
						break;
					}
					#endregion
				}

				// Clears the selection, so the next delete needs a fresh selection.
				c1GridMain.SelectedRows.Clear();

				// Set even after the duplicate or no-op paths above, so closing will offer to
				// save.
				recordsModifiedYN = true;
			}
			catch(Exception myException)
			{
				objMisc.displayMessage(myException.Message, MSG_TITLE + ":RD", true, true);
			}
		}

		private void Save()
		{
			#region Variables
			int iUnitID = 0;
			string strUnit = "", strName = "";
			string strTableName = "tblLocal_Unit";
			string strUnitIDs = "";
			
			clsLog objLog;
			#endregion
			try
			{
				// Runs in passes: updates (1), inserts (2), queued new synonyms, deletes (3), then
				// queued synonym removals. Each pass runs SQL through clsDB_SQL and then mirrors
				// the change into objData's tables. An exception stops the remaining passes.
				this.Cursor = Cursors.WaitCursor;
				tsLabel1.Text = "Saving changes !";
				statusStrip1.Refresh();

				objLog = new clsLog();

				#region Updates
				// look for updated records then push to DB
				clsDB_SQL objSQL = new clsDB_SQL();
				
				m_strExpr = "RecordModifiedYN = True AND ModificationID = 1";

				// Edited rows keep their flags after this pass, so every later Save repeats their
				// UPDATE.
				DataRow[] drFilter = dsData.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in drFilter)
				{
					iUnitID = 0;
					strUnit = "";
					strName = "";

					// update the database
					iUnitID = (int)dr[0];
					strUnit = dr[2].ToString();
					strName = dr[3].ToString();

					#region Update UOM table for change
					m_strSQL = "UPDATE tblUnit SET ";
					// Quotes are doubled for SQL literals; for example, O'z becomes 'O''z'.
					m_strSQL += "Name = '" + strUnit.Replace("'", "''") + "', ";
					m_strSQL += "Description = '" + strName.Replace("'", "''") + "' ";
					m_strSQL += "WHERE ID = " + iUnitID;
				
					objSQL.ExecuteNonQuery(m_strSQL);
					#endregion

					#region update Unit table
					// update Unit table
					m_strExpr = "ID = " + iUnitID;

					DataRow[] drFilter3 = objData.dsData.Tables["tblUnit"].Select(m_strExpr);

					foreach(DataRow dr3 in drFilter3)
					{
						dr3[2] = strUnit;
						dr3[3] = strName;
					}
					#endregion

					tsLabel1.Text = "Updating Unit " + strUnit;
					statusStrip1.Refresh();
				}
				#endregion

				#region Inserts
				// look for new records then push to DB
				m_strExpr = "RecordModifiedYN = True AND ModificationID = 2";

				drFilter = dsData.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in drFilter)
				{
					bool bSystemRecord = false;

					iUnitID = 0;
					strUnit = "";
					strName = "";

					// update the database
					iUnitID = (int)dr[0];
					strUnit = dr[2].ToString();
					strName = dr[3].ToString();

					// The format_string result is what goes into both the INSERT and the parent's
					// tblUnit.
					strUnit = objMisc.format_string(strUnit, 1);
					strName = objMisc.format_string(strName, 1);

					#region Insert into Unit table
					// No column list is given, so the values must follow tblUnit's column order:
					// ID, system flag, Name, Description.
					m_strSQL = "INSERT INTO tblUnit ";
					m_strSQL += "VALUES (";
					m_strSQL += iUnitID + ", ";
					// A bool concatenates as its .NET text, "False".
					m_strSQL += bSystemRecord + ", ";
					m_strSQL += "'" + strUnit + "', ";
					m_strSQL += "'" + strName + "'";
					m_strSQL += ")";
				
					objSQL.ExecuteNonQuery(m_strSQL);
					#endregion

					#region update Unit table
					// update Unit table
					DataRow dr3 = objData.dsData.Tables["tblUnit"].NewRow();
					dr3[0] = iUnitID;
					dr3[1] = bSystemRecord;
					dr3[2] = strUnit;
					dr3[3] = strName;
					objData.dsData.Tables["tblUnit"].Rows.Add(dr3);
					#endregion

					// clear local flags
					dr[4] = false;
					dr[5] = 0;

					tsLabel1.Text = "Adding Unit " + strUnit;
					statusStrip1.Refresh();
				}
				#endregion

				#region new synonyms
				tsLabel1.Text = "Updating Unit records";
				statusStrip1.Refresh();

				if(dsData.Tables["tblNew_UnitSynonyms"].Rows.Count > 0)
				{
					foreach(DataRow dr4 in dsData.Tables["tblNew_UnitSynonyms"].Rows)
					{
						iUnitID = 0;
						strName = "";

						// update the database
						iUnitID = (int)dr4[0];
						strName = dr4[1].ToString();

						// Only names that testStringForSingleDoubleQuotes flags go through
						// format_string before being placed in the SQL.
						if(objMisc.testStringForSingleDoubleQuotes(strName))
						{
							strName = objMisc.format_string(strName, 1);
						}

						// test to see if record exists
						m_strSQL = "SELECT COUNT(*)";
						m_strSQL += " FROM tblUnitSynonyms";
						m_strSQL += " WHERE tblUnitSynonyms.ID = " + iUnitID;
						m_strSQL += " AND tblUnitSynonyms.Name = '" + strName + "'";
				
						// Counts matching database rows; 0 means the synonym is not stored yet, so
						// it is inserted, and a duplicate is never added.
						int iRecordExists = objSQL.TestForRecord(m_strSQL);

						if(iRecordExists == 0)
						{
							#region Insert into Synonyms table
							// add to the database
							m_strSQL = "INSERT INTO tblUnitSynonyms ";
							m_strSQL += "VALUES (";
							m_strSQL += iUnitID + ", ";
							m_strSQL += "'" + strName + "'";
							m_strSQL += ")";
				
							objSQL.ExecuteNonQuery(m_strSQL);
							#endregion
						}
					}

					// clear tblNew_UnitSynonyms
					dsData.Tables["tblNew_UnitSynonyms"].Rows.Clear();
				}
				#endregion

				#region Deletes
				// look for deleted records then push to DB
				m_strExpr = "RecordModifiedYN = True AND ModificationID = 3";

				// Deleted rows keep their flags, so a later Save repeats these DELETEs. Each one
				// also removes the unit's synonyms from the database and from the parent's tables.
				drFilter = dsData.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in drFilter)
				{
					iUnitID = 0;
					strUnit = "";

					// update the database
					iUnitID = (int)dr[0];
					strUnit = dr[2].ToString();

					#region Delete UOM table for change
					// delete on ID
					m_strSQL = "DELETE FROM tblUnit WHERE ID = " + iUnitID;
				
					objSQL.ExecuteNonQuery(m_strSQL);
					#endregion

					#region Delete Synonyms table for change
					// delete on ID
					m_strSQL = "DELETE FROM tblUnitSynonyms WHERE ID = " + iUnitID;
				
					objSQL.ExecuteNonQuery(m_strSQL);
					#endregion

					#region update Unit table
					// update Unit table
					m_strExpr = "ID = " + iUnitID;

					DataRow[] drFilter3 = objData.dsData.Tables["tblUnit"].Select(m_strExpr);

					foreach(DataRow dr3 in drFilter3)
					{
						dr3.Delete();
					}
					
					// accept changes
					objData.dsData.Tables["tblUnit"].AcceptChanges();
					#endregion

					#region update Synonyms table
					// update Synonyms table
					m_strExpr = "ID = " + iUnitID;

					DataRow[] drFilter4 = objData.dsData.Tables["tblUnitSynonyms"].Select(m_strExpr);

					foreach(DataRow dr4 in drFilter4)
					{
						dr4.Delete();
					}
					
					// accept changes
					objData.dsData.Tables["tblUnitSynonyms"].AcceptChanges();
					#endregion

					tsLabel1.Text = "Deleting records";
					statusStrip1.Refresh();
				}

				// remove all Synonyms of the recorded Units
				if(objAL_DeleteSynonymsUnitIDs.Count > 0)
				{
					// Units whose synonyms were cleared in Record_Delete; their database rows go
					// here, after the unit deletes.
					foreach(int iDeleteUnitID in objAL_DeleteSynonymsUnitIDs)
					{
						iUnitID = 0;
						iUnitID = iDeleteUnitID;
						
						m_strSQL = "DELETE FROM tblUnitSynonyms WHERE ID = " + iUnitID;
				
						objSQL.ExecuteNonQuery(m_strSQL);
					}
					
					objAL_DeleteSynonymsUnitIDs.Clear();
					objAL_DeleteSynonymsUnitIDs.TrimToSize();
				}
				#endregion

				// assign flags
				recordsModifiedYN = false;
			}
			catch(Exception myException)
			{
				m_strMsg =	myException.Message + "Last updated record = " + strUnitIDs;
				objMisc.displayMessage(m_strMsg, MSG_TITLE + ":Save", true, true);
			}
			finally
			{
				// Runs on success and failure alike, restoring the cursor and the default status
				// text.
				this.Cursor = Cursors.Default;
				tsLabel1.Text = "Records marked as 'System' cannot be Modified or Deleted";
			}
		}
		
		private void SortRecords()
		{
			int iUnitID = 0;
			string strTableName = "tblGrid_Units";

			try
			{
				this.Cursor = Cursors.WaitCursor;
				
				// Binding is suspended while tblGrid_Units is emptied and refilled, so the grid
				// does not fetch from rows that are being rebuilt.
				c1GridMain.SuspendBinding();
				
				// sort names
				DataRow[] drFilter;

				// Sorting a copy keeps the selected rows alive: selecting from the original and
				// then clearing it would detach them before ImportRow.
				DataTable dtSort = dsData.Tables[strTableName].Copy();

				m_strExpr = "ID > 0";
				m_strSort = "Name Asc";
				
				// Only rows with ID > 0 are selected, in Name order, so rows with other IDs are
				// left out of the rebuilt table.
				drFilter = dtSort.Select(m_strExpr, m_strSort);

				if(drFilter.Length > 0)
				{
					dsData.Tables[strTableName].Rows.Clear();

					foreach(DataRow dr in drFilter)
					{
						// ImportRow appends in the selected order, so row positions now follow
						// Name, which the grid's positional reads depend on.
						dsData.Tables[strTableName].ImportRow(dr);
					}

					c1GridMain.ResumeBinding();
					ReBindGrid();

					#region need to sort Synonyms grid
					// Rebinding may change the current row, so the synonym list is reloaded for
					// whichever unit is current now.
					iUnitID = (int)dsData.Tables[strTableName].Rows[c1GridMain.Row][0];

					UpdateGrid_Synonyms(iUnitID);
					#endregion
				}
			}
			catch(Exception myException)
			{
				objMisc.displayMessage(myException.Message, MSG_TITLE + ":SR", true, true);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void UpdateGrid_Synonyms(int iUnitID)
		{
			string strTableName = "tblGrid_UnitSynonyms";

			try
			{
				// Clears the single-unit list first, so the grid never mixes the synonyms of two
				// units.
				dsData.Tables[strTableName].Rows.Clear();

				// tblUnitSynonyms
				// query for selected record
				m_strExpr = "ID = " + iUnitID;

				// Reads the parent's tblUnitSynonyms, whose unit column is ID; the values are
				// copied into the UnitID column of the grid table.
				DataRow[] drFilter = objData.dsData.Tables["tblUnitSynonyms"].Select(m_strExpr);

				foreach(DataRow dRow in drFilter)
				{
					DataRow dr = dsData.Tables[strTableName].NewRow();
					dr[0] = dRow[0];
					dr[1] = dRow[1];
					
					dsData.Tables[strTableName].Rows.Add(dr);
				}

				// Rebind makes the synonym grid fetch the refilled rows through its
				// UnboundColumnFetch handler.
				c1GridSynonyms.Rebind(true);
			}
			catch(Exception myException)
			{
				objMisc.displayMessage(myException.Message, MSG_TITLE + ":UG_S", true, true);
			}
		}
		#endregion


		#region Windows Form Designer generated code
		// this code generated using .NET IDE
		// do not modify directly
		// copy/paste and modify code-behind instead
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_Units));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsBtnSave = new System.Windows.Forms.ToolStripButton();
			this.tsBtnSAdd = new System.Windows.Forms.ToolStripButton();
			this.tsBtnDelete = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.grpUnits = new System.Windows.Forms.GroupBox();
			this.c1GridMain = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.grpSynonyms = new System.Windows.Forms.GroupBox();
			this.c1GridSynonyms = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.grpUnits.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1GridMain)).BeginInit();
			this.grpSynonyms.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1GridSynonyms)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.tsBtnSave,
									this.tsBtnSAdd,
									this.tsBtnDelete});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(532, 25);
			this.toolStrip1.TabIndex = 37;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsBtnSave
			// 
			this.tsBtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnSave.Image")));
			this.tsBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnSave.Name = "tsBtnSave";
			this.tsBtnSave.Size = new System.Drawing.Size(23, 22);
			this.tsBtnSave.Text = "Save";
			this.tsBtnSave.Click += new System.EventHandler(this.tsBtnSave_Click);
			// 
			// tsBtnSAdd
			// 
			this.tsBtnSAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnSAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnSAdd.Image")));
			this.tsBtnSAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnSAdd.Margin = new System.Windows.Forms.Padding(25, 1, 0, 2);
			this.tsBtnSAdd.Name = "tsBtnSAdd";
			this.tsBtnSAdd.Size = new System.Drawing.Size(23, 22);
			this.tsBtnSAdd.Text = "New";
			this.tsBtnSAdd.ToolTipText = "New record";
			this.tsBtnSAdd.Click += new System.EventHandler(this.tsBtnSAdd_Click);
			// 
			// tsBtnDelete
			// 
			this.tsBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsBtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnDelete.Image")));
			this.tsBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnDelete.Name = "tsBtnDelete";
			this.tsBtnDelete.Size = new System.Drawing.Size(23, 22);
			this.tsBtnDelete.Text = "Delete";
			this.tsBtnDelete.ToolTipText = "Delete current record";
			this.tsBtnDelete.Click += new System.EventHandler(this.tsBtnDelete_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.tsBtnClose,
									this.tsLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 240);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(532, 22);
			this.statusStrip1.TabIndex = 38;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tsBtnClose
			// 
			this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnClose.Enabled = false;
			this.tsBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
			this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnClose.Image")));
			this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnClose.Name = "tsBtnClose";
			this.tsBtnClose.ShowDropDownArrow = false;
			this.tsBtnClose.Size = new System.Drawing.Size(41, 20);
			this.tsBtnClose.Text = "Close";
			this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.tsBtnClose.Visible = false;
			this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
			// 
			// tsLabel1
			// 
			this.tsLabel1.ForeColor = System.Drawing.Color.Blue;
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
			this.tsLabel1.Size = new System.Drawing.Size(25, 17);
			// 
			// grpUnits
			// 
			this.grpUnits.Controls.Add(this.c1GridMain);
			this.grpUnits.Location = new System.Drawing.Point(12, 40);
			this.grpUnits.Name = "grpUnits";
			this.grpUnits.Size = new System.Drawing.Size(351, 183);
			this.grpUnits.TabIndex = 39;
			this.grpUnits.TabStop = false;
			this.grpUnits.Text = "Units";
			// 
			// c1GridMain
			// 
			this.c1GridMain.AllowColMove = false;
			this.c1GridMain.AllowColSelect = false;
			this.c1GridMain.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
			this.c1GridMain.AlternatingRows = true;
			this.c1GridMain.EmptyRows = true;
			this.c1GridMain.ExtendRightColumn = true;
			this.c1GridMain.GroupByCaption = "Drag a column header here to group by that column";
			this.c1GridMain.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridMain.Images"))));
			this.c1GridMain.Location = new System.Drawing.Point(8, 19);
			this.c1GridMain.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
			this.c1GridMain.Name = "c1GridMain";
			this.c1GridMain.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1GridMain.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1GridMain.PreviewInfo.ZoomFactor = 75;
			this.c1GridMain.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridMain.PrintInfo.PageSettings")));
			this.c1GridMain.Size = new System.Drawing.Size(337, 158);
			this.c1GridMain.TabIndex = 0;
			this.c1GridMain.Text = "c1TrueDBGrid1";
			this.c1GridMain.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridMain_BeforeColUpdate);
			this.c1GridMain.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.c1GridMain_RowColChange);
			this.c1GridMain.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridMain_UnboundColumnFetch);
			this.c1GridMain.PropBag = resources.GetString("c1GridMain.PropBag");
			// 
			// grpSynonyms
			// 
			this.grpSynonyms.Controls.Add(this.c1GridSynonyms);
			this.grpSynonyms.Location = new System.Drawing.Point(379, 43);
			this.grpSynonyms.Name = "grpSynonyms";
			this.grpSynonyms.Size = new System.Drawing.Size(141, 180);
			this.grpSynonyms.TabIndex = 40;
			this.grpSynonyms.TabStop = false;
			this.grpSynonyms.Text = "Unit Synonyms";
			// 
			// c1GridSynonyms
			// 
			this.c1GridSynonyms.ColumnHeaders = false;
			this.c1GridSynonyms.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
			this.c1GridSynonyms.EmptyRows = true;
			this.c1GridSynonyms.ExtendRightColumn = true;
			this.c1GridSynonyms.GroupByCaption = "Drag a column header here to group by that column";
			this.c1GridSynonyms.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridSynonyms.Images"))));
			this.c1GridSynonyms.Location = new System.Drawing.Point(6, 16);
			this.c1GridSynonyms.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.NoMarquee;
			this.c1GridSynonyms.Name = "c1GridSynonyms";
			this.c1GridSynonyms.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1GridSynonyms.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1GridSynonyms.PreviewInfo.ZoomFactor = 75;
			this.c1GridSynonyms.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridSynonyms.PrintInfo.PageSettings")));
			this.c1GridSynonyms.RecordSelectors = false;
			this.c1GridSynonyms.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.c1GridSynonyms.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.None;
			this.c1GridSynonyms.Size = new System.Drawing.Size(129, 158);
			this.c1GridSynonyms.TabIndex = 0;
			this.c1GridSynonyms.Text = "c1TrueDBGrid1";
			this.c1GridSynonyms.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridSynonyms_UnboundColumnFetch);
			this.c1GridSynonyms.PropBag = resources.GetString("c1GridSynonyms.PropBag");
			// 
			// frmEditor_Units
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(532, 262);
			this.Controls.Add(this.grpSynonyms);
			this.Controls.Add(this.grpUnits);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditor_Units";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Units Editor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditor_Units_FormClosing);
			this.Load += new System.EventHandler(this.frmEditor_Units_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.grpUnits.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1GridMain)).EndInit();
			this.grpSynonyms.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1GridSynonyms)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}


		#endregion

	}
}
