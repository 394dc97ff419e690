/*
 * Edits a list of kits in a grid window, working on two DataSets: the caller's, which holds the
 * kit, finish and kit product tables, and a private one that holds a working copy of the kits, the
 * filtered grid table and staging tables for copies. On load the private tables are built and the
 * working kit table is filled from the caller's kit rows. Choosing a filter then rebuilds the grid
 * table from that working table. Edits, Modify, Copy and Delete change working rows and tag each
 * with an UpdateStatus of 1 (new), 2 (changed) or 3 (to delete); Save walks those tags in that
 * order, issues SQL through clsDB_SQL and resets each tag to 0. Copy and Delete call Save at once,
 * while grid edits and Modify only set a flag that makes closing the window save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
	public class frmEditor_KitList : Form
	{
		private System.ComponentModel.IContainer components;

		private const string	MSG_TITLE = "fKitList";

		/// <summary>
		/// Set by grid edits and Modify and cleared by a completed Save; when it is still true at
		/// closing, the form saves before it goes.
		/// </summary>
		private bool			m_RecordsModifiedYN;

		/// <summary>
		/// Text of the latest message box or error, reused by every method that shows one.
		/// </summary>
		private string			m_strMsg;
		/// <summary>
		/// Scratch filter expression shared by all lookups; each use sets it just before its own
		/// Select.
		/// </summary>
		private string			m_strExpr;
		/// <summary>
		/// Sort expression for the working kit table: Sort stores the user's choice here and
		/// UpdateGrid reads it, so a chosen order lasts until a filter change resets it to Name
		/// Asc; Copy also uses it as scratch.
		/// </summary>
		private string			m_strSort;
		/// <summary>
		/// SQL statement under construction; each one is built piece by piece and then passed to
		/// clsDB_SQL.
		/// </summary>
		private string			m_strSQL;

		/// <summary>
		/// Private working tables made by CreateTables: tblKits (one row per kit, with an
		/// UpdateStatus tag in column 6), tblGrid_Kits (the rows shown), and the coverage and door
		/// rate tables with their New staging twins.
		/// </summary>
		private DataSet			m_objDS;
		/// <summary>
		/// The caller's DataSet, kept by reference, so rows Copy adds to its tblKits and
		/// tblKitProducts are seen by the caller too; it must hold tblKits, tblFinishes and
		/// tblKitProducts.
		/// </summary>
		private DataSet			m_objDS_KitTables;

		private Misc			objMisc;

		/// <summary>
		/// Becomes true after a Save completes, so the caller can learn that the database was
		/// written while this window was open.
		/// </summary>
		public bool				ModifiedRecordsSavedYN;

		private StatusStrip statusStrip1;
		private ToolStripDropDownButton tsBtnClose;
		private C1TrueDBGrid c1Grid;
		private ToolStrip toolStrip1;
		private ToolStripLabel lblFilter;
		private ToolStripComboBox cboFilter;
		private ToolStripButton btnCopy;
		private ToolStripButton btnDelete;
		private Button btnSelectAll;
		private Button btnUnSelectAll;
		private ToolStripButton btnModify;
		private ToolStripButton btnSort;
		private ToolStripButton btnSave;
		private ToolStripStatusLabel lbl1;

		/// <summary>
		/// Only stores the caller's DataSet; the private tables are built later, in the Load
		/// handler.
		/// </summary>
		public frmEditor_KitList (DataSet objDS_KitTables)
		{
			InitializeComponent();

			objMisc =					new Misc();
			m_objDS =					new DataSet();
			m_objDS_KitTables =			objDS_KitTables;
		}

		/// <summary>
		/// Order matters: the tables must exist before Bind attaches the grid to tblGrid_Kits, and
		/// the working kit table must be filled before any filter builds the grid rows.
		/// </summary>
		private void frmEditor_KitList_Load(object sender, System.EventArgs e)
		{
			CreateTables();

			Bind();

			Populate();

			// Populate adds every row with UpdateStatus 0, so nothing is pending at this point.
			m_RecordsModifiedYN =		false;
			ModifiedRecordsSavedYN =	false;

			// Selecting index 0 (ALL) fires SelectedIndexChanged, which fills the grid through
			// UpdateGrid; without this the grid stays empty until a filter is picked.
			if (cboFilter.Items.Count > 0)
				cboFilter.SelectedIndex = 0;
		}

		private void frmEditor_KitList_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Save reports its own errors, and closing is not cancelled either way.
			if (m_RecordsModifiedYN)
				Save();
		}

		private void tsBtnClose_Click (object sender, EventArgs e)
		{
			Close();
		}

		private void btnSave_Click (object sender, EventArgs e)
		{
			Save();
		}

		private void btnCopy_Click (object sender, EventArgs e)
		{
			Kits_Copy();
		}

		private void btnDelete_Click (object sender, EventArgs e)
		{
			Kits_Delete();
		}

		private void btnModify_Click(object sender, EventArgs e)
		{
			Kits_Modify();
		}

		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			// Adds each row index of the grid table, 0 through Count - 1, to the grid selection;
			// with 3 rows it adds 0, 1 and 2.
			if (m_objDS.Tables["tblGrid_Kits"].Rows.Count == 0)
				return;

			for (int i = 0; i < m_objDS.Tables["tblGrid_Kits"].Rows.Count; i++)
				c1Grid.SelectedRows.Add(i);
		}

		private void btnUnSelectAll_Click(object sender, EventArgs e)
		{
			if (c1Grid.SelectedRows.Count > 0)
				c1Grid.SelectedRows.Clear();
		}

		private void btnSort_Click (object sender, EventArgs e)
		{
			Sort();
		}

		private void cboFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An empty sort argument makes UpdateGrid fall back to Name Asc, so changing the
			// filter also drops any order chosen with Sort.
			UpdateGrid("");
		}

		/// <summary>
		/// Runs before the grid commits a cell edit. It checks the value by column caption, writes
		/// it into both the grid row and the working kit row, then marks the kit changed.
		/// </summary>
		private void c1Grid_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
		{
			string			strValue = "";
			bool			boolValue;

			string			StyleName = "tblGrid_Kits";


			try
			{
				// These guards keep c1Grid.Row inside the grid table; with 3 rows, a Row of 3
				// gives 3 < 4 and the edit is ignored.
				if (m_objDS.Tables[StyleName].Rows.Count == 0)
					return;

				if (m_objDS.Tables[StyleName].Rows.Count < (c1Grid.Row + 1))
					return;


				// A cancelled edit is turned back into an accepted one that carries the old value,
				// so the steps below run with the unchanged cell.
				if (e.Cancel == true)
				{
					e.Cancel = false;
					c1Grid.Columns[e.ColIndex].Value = e.OldValue;
				}

				// Column 0 of the grid row is the kit UID, the key UpdateRecord uses to find the
				// working kit row.
				int kitID = Convert.ToInt32(m_objDS.Tables[StyleName].Rows[c1Grid.Row][0].ToString());

				switch (c1Grid.Columns[e.ColIndex].Caption)
				{
					case "Kit Sku":
					   strValue = c1Grid.Columns[e.ColIndex].Value.ToString();

						// An empty SKU is refused: the cell goes back to its old value and the
						// method returns before the kit is marked changed.
						if (string.IsNullOrEmpty(strValue))
						{
							m_strMsg = "Empty values not allowed !";

							MessageBox.Show (
								m_strMsg, 
								"Modify", 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Information);

							e.Cancel = false;
							c1Grid.Columns[e.ColIndex].Value = e.OldValue;

							return;
						}

						// Grid column 1 and working column 1 line up, so the same index serves
						// both tables.
						m_objDS.Tables[StyleName].Rows[c1Grid.Row][1] = strValue;

						UpdateRecord(kitID, 1, strValue);

						break;

					case "Name":
					   strValue = c1Grid.Columns[e.ColIndex].Value.ToString();

						if (string.IsNullOrEmpty(strValue))
						{
							m_strMsg = "Empty values not allowed !";

							MessageBox.Show (
								m_strMsg, 
								"Modify", 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Information);

							e.Cancel = false;
							c1Grid.Columns[e.ColIndex].Value = e.OldValue;

							return;
						}

						m_objDS.Tables[StyleName].Rows[c1Grid.Row][2] = strValue;

						UpdateRecord(kitID, 2, strValue);

						break;

					case "Complete":

						// Convert.ToBoolean accepts True or False in any letter case; any other
						// text throws and ends in the catch below, without marking the kit.
						boolValue = Convert.ToBoolean(c1Grid.Columns[e.ColIndex].Value.ToString());

						m_objDS.Tables[StyleName].Rows[c1Grid.Row][5] = boolValue;

						UpdateRecord(kitID, 5, boolValue);

						break;
				}

				// Reached for any caption, including ones the switch does not handle, so every
				// accepted edit sets UpdateStatus 2 and the modified flag.
				UpdateRecord(kitID, 6, 2);

				m_RecordsModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitList:c1g BCU", true, true);
			}
		}

		/// <summary>
		/// Supplies each displayed cell from the grid table by caption: Kit Sku, Name, Kit Type,
		/// Finish and Complete map to columns 1 to 5. e.Row indexes the grid table directly, so the
		/// grid table's row order is the order shown.
		/// </summary>
		private void c1Grid_UnboundColumnFetch(object sender, UnboundColumnFetchEventArgs e)
		{
			string			StyleName = "tblGrid_Kits";


			try
			{
				switch(c1Grid.Columns[e.Col].Caption)
				{
					case "Kit Sku":

						e.Value = m_objDS.Tables[StyleName].Rows[e.Row].ItemArray[1].ToString();

						break;

					case "Name":

						e.Value = m_objDS.Tables[StyleName].Rows[e.Row].ItemArray[2].ToString();

						break;

					case "Kit Type":

						e.Value = m_objDS.Tables[StyleName].Rows[e.Row].ItemArray[3].ToString();

						break;

					case "Finish":

						e.Value = m_objDS.Tables[StyleName].Rows[e.Row].ItemArray[4].ToString();

						break;

					case "Complete":

						e.Value = m_objDS.Tables[StyleName].Rows[e.Row].ItemArray[5].ToString();

						break;
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitList:c1g UCF", true, true);
			}
		}

		private void Bind()
		{
			string		strTableName = "";

			try
			{
				strTableName = "tblGrid_Kits";

				// Binds the grid to tblGrid_Kits by name, which is why UpdateGrid refills that
				// table instead of making a new one.
				c1Grid.SetDataBinding(m_objDS, m_objDS.Tables[strTableName].TableName, true);
			}
			catch (Exception excpt)
			{
				objMisc.displayMessage(excpt.Message, "fKitList:B", true, true);
			}
		}

		/// <summary>
		/// Removes all rows of one private table; an unknown table name throws and is reported, not
		/// rethrown.
		/// </summary>
		private void ClearTable(string strTableName)
		{
			try
			{
				m_objDS.Tables[strTableName].Rows.Clear();
			}
			catch (Exception excpt)
			{
				objMisc.displayMessage(excpt.Message, "fKitList:ClrT", true, true);
			}
		}

		/// <summary>
		/// Adds each private table only when the DataSet does not already hold it, so a second call
		/// leaves existing tables and rows alone.
		/// </summary>
		private void CreateTables()
		{
			try
			{
				if (m_objDS.Tables["tblKitPaintStainCoverage"] == null)
				{
					DataTable dt = new DataTable("tblKitPaintStainCoverage");

					dt.Columns.Add(new DataColumn("UID", typeof(int)));
					dt.Columns.Add(new DataColumn("KitID", typeof(int)));
					dt.Columns.Add(new DataColumn("Sku", typeof(string)));
					dt.Columns.Add(new DataColumn("MinSize", typeof(double)));
					dt.Columns.Add(new DataColumn("MaxSize", typeof(double)));
					dt.Columns.Add(new DataColumn("Coverage", typeof(double)));
					dt.Columns.Add(new DataColumn("CoverageUnit", typeof(string)));

					m_objDS.Tables.Add(dt);
				}

				// Each New twin has the schema of its source table and holds the renumbered rows
				// that Copy builds for Save to insert.
				if (m_objDS.Tables["tblKitPaintStainCoverageNew"] == null)
				{
					DataTable dt = new DataTable("tblKitPaintStainCoverageNew");

					dt.Columns.Add(new DataColumn("UID", typeof(int)));
					dt.Columns.Add(new DataColumn("KitID", typeof(int)));
					dt.Columns.Add(new DataColumn("Sku", typeof(string)));
					dt.Columns.Add(new DataColumn("MinSize", typeof(double)));
					dt.Columns.Add(new DataColumn("MaxSize", typeof(double)));
					dt.Columns.Add(new DataColumn("Coverage", typeof(double)));
					dt.Columns.Add(new DataColumn("CoverageUnit", typeof(string)));

					m_objDS.Tables.Add(dt);
				}

				if (m_objDS.Tables["tblKitDoorRates"] == null)
				{
					DataTable dt = new DataTable("tblKitDoorRates");

					dt.Columns.Add(new DataColumn("UID", typeof(int)));
					dt.Columns.Add(new DataColumn("KitID", typeof(int)));
					dt.Columns.Add(new DataColumn("MinSize", typeof(double)));
					dt.Columns.Add(new DataColumn("MaxSize", typeof(double)));
					dt.Columns.Add(new DataColumn("Assembly", typeof(double)));
					dt.Columns.Add(new DataColumn("CNC", typeof(double)));
					dt.Columns.Add(new DataColumn("Painting", typeof(double)));
					dt.Columns.Add(new DataColumn("Sanding", typeof(double)));
					dt.Columns.Add(new DataColumn("UpdateStatus", typeof(int)));

					m_objDS.Tables.Add(dt);
				}

				if (m_objDS.Tables["tblKitDoorRatesNew"] == null)
				{
					DataTable dt = new DataTable("tblKitDoorRatesNew");

					dt.Columns.Add(new DataColumn("UID", typeof(int)));
					dt.Columns.Add(new DataColumn("KitID", typeof(int)));
					dt.Columns.Add(new DataColumn("MinSize", typeof(double)));
					dt.Columns.Add(new DataColumn("MaxSize", typeof(double)));
					dt.Columns.Add(new DataColumn("Assembly", typeof(double)));
					dt.Columns.Add(new DataColumn("CNC", typeof(double)));
					dt.Columns.Add(new DataColumn("Painting", typeof(double)));
					dt.Columns.Add(new DataColumn("Sanding", typeof(double)));
					dt.Columns.Add(new DataColumn("UpdateStatus", typeof(int)));

					m_objDS.Tables.Add(dt);
				}

				// Working kit table: the grid table's layout plus UpdateStatus, where 0 means
				// unchanged, 1 new, 2 changed and 3 to delete, as Save reads it.
				if (m_objDS.Tables["tblKits"] == null)
				{
					DataTable dt = new DataTable("tblKits");

					dt.Columns.Add(new DataColumn("UID", typeof(int)));
					dt.Columns.Add(new DataColumn("KitSku", typeof(string)));
					dt.Columns.Add(new DataColumn("Name", typeof(string)));
					dt.Columns.Add(new DataColumn("KitType", typeof(string)));
					dt.Columns.Add(new DataColumn("Finish", typeof(string)));
					dt.Columns.Add(new DataColumn("CompleteYN", typeof(bool)));
					dt.Columns.Add(new DataColumn("UpdateStatus", typeof(int)));

					m_objDS.Tables.Add(dt);
				}

				// Has no UpdateStatus column; its rows are copies rebuilt by UpdateGrid, so edits
				// reach the working table only through UpdateRecord or direct writes.
				if (m_objDS.Tables["tblGrid_Kits"] == null)
				{
					DataTable dt = new DataTable("tblGrid_Kits");

					dt.Columns.Add(new DataColumn("UID", typeof(int)));
					dt.Columns.Add(new DataColumn("KitSku", typeof(string)));
					dt.Columns.Add(new DataColumn("Name", typeof(string)));
					dt.Columns.Add(new DataColumn("KitType", typeof(string)));
					dt.Columns.Add(new DataColumn("Finish", typeof(string)));
					dt.Columns.Add(new DataColumn("CompleteYN", typeof(bool)));

					m_objDS.Tables.Add(dt);
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitList:CT", true, true);
			}
		}

		/// <summary>
		/// Looks up a finish UID by name in the caller's tblFinishes. Empty text or ANY gives 0,
		/// which GetFinishName turns back into ANY when no finish has UID 0. When several rows
		/// match, the last one wins; no match leaves 0.
		/// </summary>
		private int GetFinishID (string strName)
		{
			int		ID = 0;

			string	StyleName = "tblFinishes";

			try
			{
				if (string.IsNullOrEmpty(strName) || (strName == "ANY"))
					return 0;

				m_strExpr = "Name = '" + strName + "'";

				DataRow[] drFinish = m_objDS_KitTables.Tables[StyleName].Select(m_strExpr);

				foreach (DataRow dr in drFinish)
				{
					ID = (int)dr[0];
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitList:GFID", true, true);
			}
			
			return ID;
		}

		/// <summary>
		/// Reverse lookup from UID to the name in column 1 of tblFinishes; the default ANY is
		/// returned when no row matches or the lookup throws.
		/// </summary>
		private string GetFinishName (int iID)
		{
			string	strName = "ANY";

			string	StyleName = "tblFinishes";

			try
			{
				m_strExpr = "UID = " + iID;

				DataRow[] drFinish = m_objDS_KitTables.Tables[StyleName].Select(m_strExpr);

				foreach (DataRow dr in drFinish)
				{
					strName = dr[1].ToString();
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitList:GFN", true, true);
			}

			return strName;
		}

		/// <summary>
		/// Duplicates one selected kit: a new kit row with the next UID and _COPY added to SKU and
		/// name, plus its kit product rows and its paint coverage and door rate rows, read from the
		/// database and renumbered. It then calls Save, which inserts everything for the status 1
		/// row.
		/// </summary>
		private void Kits_Copy()
		{
			int			OldID = 0;

			int			NewID = 0;
			int			NewFinishID = 0;

			int			PanelClearanceX = 0;
			int			BtmRailWidthX = 0;
			int			TopRailWidthX = 0;
			int			StileWidthX = 0;

			double		PanelClearance = 0;
			double		TopRailWidth = 0;
			double		BtmRailWidth = 0;
			double		StileWidth = 0;
			double		TenonDepth = 0;

			string		strFinish = "";

			string		StyleName = "";
			string		FinishName = "";
			string		DoorConstructionMethod = "";

			int			iIndex = 0;

			try
			{
				if (c1Grid.SelectedRows.Count == 0)
				{
					m_strMsg = "No records selected.\nOperation Cancelled !";

					MessageBox.Show (
						m_strMsg, 
						"Copy", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Information);

					return;
				}

				// More than one selected row is refused, so the loop below runs exactly once.
				if (c1Grid.SelectedRows.Count > 1)
				{
					m_strMsg = "Can only Copy 1 Kit at a time.\nOperation Cancelled !";

					MessageBox.Show (
						m_strMsg, 
						"Copy", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Information);

					return;
				}

				Cursor.Current = Cursors.WaitCursor;

				lbl1.Text = "Copying records !";
				statusStrip1.Refresh();

				clsDB_SQL	objDB = new clsDB_SQL();

				string OldColor = "NA";

				string NewSKU = "";
				string NewName = "";

				bool NewComplete = false;


				foreach (int iRowNum in c1Grid.SelectedRows)
				{
					// SelectedRows holds row indexes of the grid table; column 0 gives the kit UID
					// used to find the source row.
					OldID = (int)m_objDS.Tables["tblGrid_Kits"].Rows[iRowNum][0];

					///
					///	Get Data from Kit table
					///
					m_strExpr = "UID = " + OldID;
					// Reads the caller's kit row column by column; if several rows share the UID
					// the last one's values are used, and if none does the copy keeps the starting
					// values set above.
					DataRow[] drColors = m_objDS_KitTables.Tables["tblKits"].Select (m_strExpr);
					foreach (DataRow dr in drColors)
					{
						NewSKU = dr[1].ToString();
						NewName = dr[2].ToString();
						OldColor = dr[4].ToString();

						iIndex =			(int)dr[5];
						NewFinishID =		(int)dr[6];

						strFinish =				dr[7].ToString();
						PanelClearanceX =	(int)dr[8];
						TopRailWidthX =		(int)dr[9];
						BtmRailWidthX =		(int)dr[10];
						StileWidthX =		(int)dr[11];

						PanelClearance =		(double)dr[13];
						TopRailWidth =			(double)dr[14];
						BtmRailWidth =			(double)dr[15];
						StileWidth =			(double)dr[16];
						TenonDepth =			(double)dr[17];

						DoorConstructionMethod =  dr[18].ToString();
					}

					///
					///	New Kit ID
					///
					m_strExpr = "UID > 0";
					m_strSort = "UID DESC";

					// The next kit UID is the highest UID above 0, plus one: with UIDs 3, 7 and 5
					// the descending sort puts 7 first and the copy gets 8, and an empty table
					// gives 1.
					drColors = m_objDS_KitTables.Tables["tblKits"].Select (m_strExpr, m_strSort);

					if (drColors.Length > 0)
						NewID = (int)drColors[0][0];

					NewID++;

					///
					///	Add data to Kit Table
					///
					NewName += "_COPY";
					// The suffix keeps the copy apart from its source in the list; SKU K100
					// becomes K100_COPY.
					NewSKU += "_COPY";

					DataRow newRow = m_objDS_KitTables.Tables["tblKits"].NewRow();

					newRow[0] = NewID;
					newRow[1] = NewSKU;
					newRow[2] = NewName;
					// Column 3 is set to true and column 12, read elsewhere as the complete flag,
					// to false, so a copy always starts incomplete.
					newRow[3] = true;
					newRow[4] = OldColor;
					newRow[5] = iIndex;
					newRow[6] = NewFinishID;
					newRow[7] = strFinish;
					newRow[8] = PanelClearanceX;
					newRow[9] = TopRailWidthX;
					newRow[10] = BtmRailWidthX;
					newRow[11] = StileWidthX;
					newRow[12] = NewComplete;
					newRow[13] = PanelClearance;
					newRow[14] = TopRailWidth;
					newRow[15] = BtmRailWidth;
					newRow[16] = StileWidth;
					newRow[17] = TenonDepth;
					newRow[18] = DoorConstructionMethod;

					// Adding to the caller's table makes the copy visible to the caller, and Save
					// reads this row for the columns of the insert.
					m_objDS_KitTables.Tables["tblKits"].Rows.Add(newRow);


					FinishName = GetFinishName(NewFinishID);

					///
					///	Update main table
					///
					newRow = m_objDS.Tables["tblKits"].NewRow();

					// The working row takes the name in column 1 and the SKU in column 2, the
					// reverse of the caller's table, which matches how Populate fills it; status 1
					// marks it for insertion.
					newRow[0] = NewID;
					newRow[1] = NewName;
					newRow[2] = NewSKU;	// opposite to Kit_Table in grid !
					newRow[3] = OldColor;
					newRow[4] = FinishName;
					newRow[5] = NewComplete;
					newRow[6] = 1;
					m_objDS.Tables["tblKits"].Rows.Add(newRow);

					///
					///	Update list table
					///
					newRow = m_objDS.Tables["tblGrid_Kits"].NewRow();

					// The grid row is added directly, whatever the current filter, so the copy
					// shows without a rebuild of the filtered list.
					newRow[0] = NewID;
					newRow[1] = NewName;
					newRow[2] = NewSKU;	// opposite to Kit_Table in grid !
					newRow[3] = OldColor;
					newRow[4] = FinishName;
					newRow[5] = NewComplete;
					m_objDS.Tables["tblGrid_Kits"].Rows.Add(newRow);

					
					// Kit Product Configurations
					int			CNewID = 0;


					m_strExpr = "UID >  0";
					m_strSort = "UID DESC";

					// Kit product UIDs continue after the highest in the caller's tblKitProducts
					// and rise by one per copied row: if the highest is 40 and the source kit has
					// 2 rows, they get 41 and 42.
					drColors = m_objDS_KitTables.Tables["tblKitProducts"].Select (m_strExpr, m_strSort);

					if (drColors.Length > 0)
						CNewID = (int)drColors[0][0];

					CNewID++;

					// Columns 2 to 11 are copied as they are; only the row UID and the kit ID
					// change.
					m_strExpr = "KitID = " + OldID;

					drColors = m_objDS_KitTables.Tables["tblKitProducts"].Select (m_strExpr);

					foreach (DataRow dr in drColors)
					{
						newRow = m_objDS_KitTables.Tables["tblKitProducts"].NewRow();

						newRow[0] = CNewID;
						newRow[1] = NewID;
						newRow[2] = dr[2];
						newRow[3] = dr[3];
						newRow[4] = dr[4];
						newRow[5] = dr[5];
						newRow[6] = dr[6];
						newRow[7] = dr[7];
						newRow[8] = dr[8];
						newRow[9] = dr[9];
						newRow[10] = dr[10];
						newRow[11] = dr[11];

						m_objDS_KitTables.Tables["tblKitProducts"].Rows.Add(newRow);

						CNewID++;
					}



					// Paint Type Coverage
					int			NewPKID = 0;


					CNewID = 0;

					// Both staging and source tables are emptied first, so only this copy's rows
					// are pending; the source table is then reloaded from the database for the old
					// kit.
					ClearTable("tblKitPaintStainCoverageNew");

					StyleName = "tblKitPaintStainCoverage";

					ClearTable(StyleName);

					m_strSQL =	"SELECT * FROM " +
								StyleName;

					m_strSQL +=	" WHERE KitID = " +
								OldID;

					m_strSQL += " ORDER BY UID ASC";

					// A failed load is reported, and the copy continues.
					if (objDB.PopulateTable(m_strSQL, StyleName, m_objDS) == false)
					{
						m_strMsg = "Error 1";

						objMisc.displayMessage(m_strMsg, "fKitList:KC", true, true);
					}

					// New coverage UIDs start after the database's highest UID, not the local one:
					// a MAX(UID) of 12 gives 13, 14 and so on, and a null or DBNull result, as
					// from an empty table, gives 1.
					m_strSQL = "SELECT MAX (UID) FROM " + StyleName;

					object objValue = objDB.GetValue(m_strSQL);

					if (DBNull.Value.Equals(objValue) || objValue == null)
						NewPKID = 0;
					else
						NewPKID = Convert.ToInt32 (objValue.ToString());

					NewPKID++;

					// Columns 2 to 6 carry over into the New table under the new kit ID, where
					// Save picks them up by KitID.
					foreach (DataRow dr in m_objDS.Tables[StyleName].Rows)
					{
						newRow = m_objDS.Tables["tblKitPaintStainCoverageNew"].NewRow();

						newRow[0] = NewPKID;
						newRow[1] = NewID;
						newRow[2] = dr[2];
						newRow[3] = dr[3];
						newRow[4] = dr[4];
						newRow[5] = dr[5];
						newRow[6] = dr[6];

						m_objDS.Tables["tblKitPaintStainCoverageNew"].Rows.Add(newRow);

						NewPKID++;
					}


					// Door Rate Table
					NewPKID = 0;


					CNewID = 0;

					// Same steps as for coverage: reload the old kit's door rates, number from the
					// database's MAX(UID) plus one, and stage copies of columns 2 to 7 under the
					// new kit ID in tblKitDoorRatesNew.
					ClearTable("tblKitDoorRatesNew");

					StyleName = "tblKitDoorRates";

					ClearTable(StyleName);

					m_strSQL =	"SELECT * FROM " +
								StyleName;

					m_strSQL +=	" WHERE KitID = " +
								OldID;

					m_strSQL += " ORDER BY UID ASC";

					if (objDB.PopulateTable(m_strSQL, StyleName, m_objDS) == false)
					{
						m_strMsg = "Error 2";

						objMisc.displayMessage(m_strMsg, "fKitList:KC", true, true);
					}

					m_strSQL = "SELECT MAX (UID) FROM " + StyleName;

					objValue = objDB.GetValue(m_strSQL);

					if (DBNull.Value.Equals(objValue) || objValue == null)
						NewPKID = 0;
					else
						NewPKID = Convert.ToInt32 (objValue.ToString());

					NewPKID++;

					foreach (DataRow dr in m_objDS.Tables[StyleName].Rows)
					{
						newRow = m_objDS.Tables["tblKitDoorRatesNew"].NewRow();

						newRow[0] = NewPKID;
						newRow[1] = NewID;
						newRow[2] = dr[2];
						newRow[3] = dr[3];
						newRow[4] = dr[4];
						newRow[5] = dr[5];
						newRow[6] = dr[6];
						newRow[7] = dr[7];

						m_objDS.Tables["tblKitDoorRatesNew"].Rows.Add(newRow);

						NewPKID++;
					}
				}

				// Rebind refreshes the grid over the added grid row before Save writes the copy
				// and resets its status to 0.
				c1Grid.Rebind(true);

				Save();
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitList:KC", true, true);

				return;
			}
			finally
			{
				// Runs on success, early return and error alike, clearing the wait cursor and the
				// status text.
				Cursor.Current = Cursors.Default;

				lbl1.Text = "";
				statusStrip1.Refresh();
			}
		}

		/// <summary>
		/// After a Yes confirmation, removes each selected kit from the grid, tags its working row
		/// with status 3 and calls Save, which deletes the kit and its product, coverage and door
		/// rate rows from the database.
		/// </summary>
		private void Kits_Delete()
		{
			string		StyleName = "tblGrid_Kits";

			ArrayList	arrIndexes = new ArrayList();

			int			ID = 0;


			try
			{
				if (c1Grid.SelectedRows.Count == 0)
				{
					m_strMsg = "No records selected.\nOperation Cancelled !";

					MessageBox.Show (
						m_strMsg, 
						"Delete", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Information);

					return;
				}

				m_strMsg = "Warning !";
				m_strMsg += "\nYou are about to Delete records";
				m_strMsg += "\n\nPress Yes to Continue";
				m_strMsg += "\nNo to Cancel operation";

				if (MessageBox.Show (
						m_strMsg, 
						"Delete", 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question) == DialogResult.No)
					return;

				this.Cursor = Cursors.WaitCursor;


				///
				///	Get Indexes
				///
				foreach (int rowIndex in c1Grid.SelectedRows)
				{
					// UIDs are collected first because deleting grid rows below could shift the
					// row indexes that the selection refers to.
					ID = (int)m_objDS.Tables[StyleName].Rows[rowIndex][0];

					arrIndexes.Add(ID);
				}				

				foreach (int Col in arrIndexes)
				{
					///
					///	Delete the Grid
					///
					m_strExpr = "UID = " + Col;

					// Matching by UID removes the right rows however the grid is ordered.
					DataRow[] drColor = m_objDS.Tables[StyleName].Select (m_strExpr);

					foreach (DataRow dr in drColor)
						dr.Delete();


					///
					///	Flag the Kit for deletion
					///
					m_strExpr = "UID = " + Col;

					drColor = m_objDS.Tables["tblKits"].Select (m_strExpr);

					// Status 3 replaces whatever tag the kit had before.
					foreach (DataRow dr in drColor)
						dr[6] = 3;
				}

				// Commits the grid row deletions so the rows leave the table before the grid
				// repaints.
				m_objDS.Tables[StyleName].AcceptChanges();

				c1Grid.Refresh();

				Save();
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitList:KD", true, true);

				return;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Sets one property, Finish or Kit Type, to a single value on all selected kits, using two
		/// list dialogs: first the property, then the value. Changes stay in memory and are tagged
		/// for Save's update pass.
		/// </summary>
		private void Kits_Modify()
		{
			int			Index = 0;
			int			KitID = 0;

			string		strProperty = "";
			string		strValue = "";

			string		StyleName = "tblGrid_Kits";


			try
			{
				if (c1Grid.SelectedRows.Count == 0)
				{
					m_strMsg = "No records selected.\nOperation Cancelled !";

					MessageBox.Show (
						m_strMsg, 
						"Modify", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Information);

					return;
				}

				ArrayList	arrProperty = new ArrayList();

				arrProperty.Add ("Finish");
				arrProperty.Add ("Kit Type");

				frmListInput objInput = new frmListInput("Kit Properties", arrProperty);

				objInput.ShowDialog();

				strProperty = objInput.InputName;

				objInput.Dispose();

				// An empty InputName cancels the whole operation.
				if (string.IsNullOrEmpty(strProperty))
					return;

				// The same list is reused for the value options.
				arrProperty.Clear();
				arrProperty.TrimToSize();


				switch (strProperty)
				{
					case "Finish":

						// Index 4 is the Finish column in both the grid and working tables; the
						// Finish choices are column 1 of each tblFinishes row.
						Index = 4;

						foreach (DataRow dr in m_objDS_KitTables.Tables["tblFinishes"].Rows)
						{
							arrProperty.Add(dr[1]);
						}
						break;

					case "Kit Type":

						// Index 3 is the Kit Type column in both tables.
						Index = 3;

						arrProperty.Add ("Base Cabinet");
						arrProperty.Add ("Tall Cabinet");
						arrProperty.Add ("Wall Cabinet");
						arrProperty.Add ("Cabinet Door");
						arrProperty.Add ("NA");

						break;
				}

				objInput = new frmListInput("Property options", arrProperty);

				objInput.ShowDialog();

				strValue = objInput.InputName;

				objInput.Dispose();

				if (string.IsNullOrEmpty(strValue))
					return;

				this.Cursor = Cursors.WaitCursor;
				
				DataRow[] drGrids;
				
				foreach (int Row in c1Grid.SelectedRows)
				{
					// Each selected grid row gives a UID; the grid row and the working row are
					// both updated.
					KitID = (int)m_objDS.Tables[StyleName].Rows[Row][0];

					m_strExpr = "UID = " + KitID;

					drGrids = m_objDS.Tables[StyleName].Select (m_strExpr);

					foreach (DataRow dr in drGrids)
						dr[Index] = strValue;

					UpdateRecord(KitID, Index, strValue);

					// Column 6 is written directly here, so a row tagged 1 also becomes 2.
					UpdateRecord(KitID, 6, 2);
				}

				c1Grid.Rebind(true);

				m_RecordsModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitList:KM", true, true);

				return;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Builds the working kit table from the caller's tblKits: UID, source column 2 into column
		/// 1 and source column 1 into column 2, kit type from source column 4, the finish name
		/// looked up from the finish ID in source column 6, the complete flag from source column
		/// 12, and status 0.
		/// </summary>
		private void Populate()
		{
			try
			{
				DataRow newRow;

				int ID = 0;

				string FinishName = "";

				foreach (DataRow dr in m_objDS_KitTables.Tables["tblKits"].Rows)
				{
					// The cast needs a non-null integer finish ID; a DBNull throws and stops the
					// fill at that row, and the rows added so far are kept.
					ID = (int)dr[6];
					FinishName = GetFinishName(ID);

					newRow = m_objDS.Tables["tblKits"].NewRow();

					newRow[0] = dr[0];
					newRow[1] = dr[2];
					newRow[2] = dr[1];
					newRow[3] = dr[4];
					newRow[4] = FinishName;
					newRow[5] = dr[12];
					newRow[6] = 0;

					m_objDS.Tables["tblKits"].Rows.Add(newRow);
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitList:PoP", true, true);
			}
		}

		/// <summary>
		/// Writes pending kits to the database in three passes over the working table, chosen by
		/// UpdateStatus: 1 inserts, 2 updates and 3 deletes. Each processed row goes back to 0 or
		/// is removed. iR counts the passes, so an error message names pass 1, 2 or 3.
		/// </summary>
		private void Save()
		{
			int			iR = 1;
			int			iRet = -1;

			int			UID = -1;
			int			ApplicationMethodID =	0;
			int			BorderCornerTypeID =	0;
			int			StyleID =		0;
			int			FinishID =		0;
			int			ProductID =		0;

			int			PanelClearanceX =	0;
			int			TopRailWidthX =		0;
			int			BtmRailWidthX =		0;
			int			StileWidthX =		0;

			int			PaintCoverageID =	0;
			int			DoorRateID =		0;

			double		PanelClearance =	0;
			double		TopRailWidth =		0;
			double		BtmRailWidth =		0;
			double		StileWidth =		0;
			double		TenonDepth =		0;

			bool		Fixture =       false;
			bool		CompleteYN =	false;

			double		MinSize =			0;
			double		MaxSize =			0;
			double		Coverage =			0;

			double		Assembly =			0;
			double		CNC =				0;
			double		Painting =			0;
			double		Sanding =			0;

			double		Width =				0;
			double		Length =			0;

			string		Kit_Length = "NA";
			string		Name = "";
			string		KitSku = "";
			string		KitType = "NA";
			string		Finish = "";
			string		DoorConstructionMethod = "";
			string		Sku = "";
			string		CoverageUnit = "";

			string		TableName = "tblKits";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				lbl1.Text = "Saving records !";
				statusStrip1.Refresh();

				clsDB_SQL	objDB =		new clsDB_SQL();

				///
				///	New records
				///
				m_strExpr = "UpdateStatus = 1";

				// Pass 1: for each new kit, the full record comes from the caller's tblKits, since
				// the working row holds only the listed columns.
				DataRow[] drLines = m_objDS.Tables[TableName].Select (m_strExpr);

				foreach (DataRow drLine in drLines)
				{
					UID = (int)drLine[0];

					///
					///	Insert Kit
					///
					m_strExpr = "UID = " + UID;

					DataRow[] drKits = m_objDS_KitTables.Tables["tblKits"].Select (m_strExpr);

					foreach (DataRow drKit in drKits)
					{
						KitSku =							drKit[1].ToString();
						Name =								drKit[2].ToString();
						KitType =							drKit[4].ToString();

						StyleID =							(int)drKit[5];
						FinishID =							(int)drKit[6];
						Finish =							drKit[7].ToString();
						PanelClearanceX =					(int)drKit[8];
						TopRailWidthX =						(int)drKit[9];
						BtmRailWidthX =						(int)drKit[10];
						StileWidthX =						(int)drKit[11];

						CompleteYN =						(bool)drKit[12];
						PanelClearance =					(double)drKit[13];
						TopRailWidth =						(double)drKit[14];
						BtmRailWidth =						(double)drKit[15];
						StileWidth =						(double)drKit[16];
						TenonDepth =						(double)drKit[17];

						DoorConstructionMethod =			drKit[18].ToString();

						// Text values go through format_string before they are placed between
						// single quotes in the SQL.
						KitSku = objMisc.format_string(KitSku, 1);
						Name = objMisc.format_string(Name, 1);
						KitType = objMisc.format_string(KitType, 1);
						Finish = objMisc.format_string(Finish, 1);
						DoorConstructionMethod = objMisc.format_string(DoorConstructionMethod, 1);

						m_strSQL =	"SELECT COUNT(*)";

						m_strSQL += " FROM tblKits";

						m_strSQL +=	" WHERE tblKits.UID = " + 
									UID;

						// The kit insert runs only when no database row has this UID, so saving a
						// kit twice adds no second row; the product, coverage and door rate steps
						// below still run.
						iRet = objDB.TestForRecord(m_strSQL);

						if (iRet == 0)
						{
							m_strSQL = "INSERT INTO tblKits ";

							m_strSQL += "VALUES (";

							m_strSQL += UID + ", ";

							m_strSQL += "'" + KitSku + "', ";
							m_strSQL += "'" + Name + "', ";
							m_strSQL += "'" + KitType + "', ";

							m_strSQL += StyleID + ", ";
							m_strSQL += FinishID + ", ";

							m_strSQL += "'" + Finish + "', ";

							m_strSQL += PanelClearanceX + ", ";
							m_strSQL += TopRailWidthX + ", ";
							m_strSQL += BtmRailWidthX + ", ";
							m_strSQL += StileWidthX + ", ";

							// The complete flag is written as 1 or 0.
							if (CompleteYN)
								m_strSQL += "1, ";
							else
								m_strSQL += "0, ";

							// Doubles use the invariant culture, so the decimal mark is always a
							// dot: 0.75 stays 0.75 even where the system culture would write 0,75.
							m_strSQL += PanelClearance.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
							m_strSQL += TopRailWidth.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
							m_strSQL += BtmRailWidth.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
							m_strSQL += StileWidth.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
							m_strSQL += TenonDepth.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";

							m_strSQL += "'" + DoorConstructionMethod + "'";

							m_strSQL += ")";

							iRet = objDB.ExecuteNonQuery(m_strSQL);
						}
					}

					///
					///	Update Kit Product
					///
					m_strSQL = "DELETE FROM tblKitProducts ";

					m_strSQL +=	" WHERE tblKitProducts.KitID = " +
								UID;

					// Kit products are replaced, not merged: this clears the kit's database rows,
					// then each row in the caller's tblKitProducts with this KitID is inserted
					// again.
					iRet = objDB.ExecuteNonQuery(m_strSQL);

					m_strExpr = "KitID = " + UID;

					drKits = m_objDS_KitTables.Tables["tblKitProducts"].Select (m_strExpr);

					foreach (DataRow drKit in drKits)
					{
						ProductID =							(int)		drKit[2];

						Fixture	=							(bool)		drKit[3];

						Kit_Length =							drKit[4].ToString();

						Length =							(double)	drKit[5];
						Width =								(double)	drKit[6];

						// Application method is written as 0 whatever the staged row holds.
						ApplicationMethodID =				0;

						BorderCornerTypeID =				(int)		drKit[8];

						DoorRateID =						(int)		drKit[11];

						Kit_Length = objMisc.format_string(Kit_Length, 1);

						m_strSQL =	"INSERT INTO tblKitProducts ";

						m_strSQL += "VALUES (";

						m_strSQL += UID + ", ";
						m_strSQL += ProductID + ", ";

						if (Fixture)
							m_strSQL += "1, ";
						else
							m_strSQL += "0, ";

						m_strSQL += "'" + Kit_Length + "', ";

						m_strSQL += Length.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
						m_strSQL += Width.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";

						m_strSQL += ApplicationMethodID + ", ";
						m_strSQL += BorderCornerTypeID + ", ";

						m_strSQL += DoorRateID;
						
						m_strSQL += ")";

						iRet = objDB.ExecuteNonQuery(m_strSQL);
					}

					///
					///	Update Paint Type Coverage
					///
					m_strExpr = "KitID = " + UID;

					// Coverage rows come from the New staging table that Copy fills, keeping the
					// UIDs numbered there; the staging table holds rows only for the latest copy.
					drKits = m_objDS.Tables["tblKitPaintStainCoverageNew"].Select (m_strExpr);

					foreach (DataRow drKit in drKits)
					{
						PaintCoverageID =					(int)		drKit[0];

						Sku =								drKit[2].ToString();

						MinSize =							(double)	drKit[3];
						MaxSize =							(double)	drKit[4];
						Coverage =							(double)	drKit[5];

						CoverageUnit =						drKit[6].ToString();

						Sku = objMisc.format_string(Sku, 1);
						CoverageUnit = objMisc.format_string(CoverageUnit, 1);

						m_strSQL =	"INSERT INTO tblKitPaintStainCoverage ";

						m_strSQL += "VALUES (";

						m_strSQL += PaintCoverageID + ", ";
						m_strSQL += UID + ", ";
						m_strSQL += "'" + Sku + "', ";
						
						m_strSQL += MinSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
						m_strSQL += MaxSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
						m_strSQL += Coverage.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";

						m_strSQL += "'" + CoverageUnit + "'";
						
						m_strSQL += ")";

						iRet = objDB.ExecuteNonQuery(m_strSQL);
					}

					///
					///	Update Door Rates
					///
					m_strExpr = "KitID = " + UID;

					drKits = m_objDS.Tables["tblKitDoorRatesNew"].Select (m_strExpr);

					foreach (DataRow drKit in drKits)
					{
						DoorRateID =					(int)		drKit[0];

						MinSize =							(double)	drKit[2];
						MaxSize =							(double)	drKit[3];
						Assembly =							(double)	drKit[4];
						CNC =								(double)	drKit[5];
						Painting =							(double)	drKit[6];
						Sanding =							(double)	drKit[7];

						m_strSQL =	"INSERT INTO tblKitDoorRates ";

						m_strSQL += "VALUES (";

						m_strSQL += DoorRateID + ", ";
						m_strSQL += UID + ", ";

						m_strSQL += MinSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
						m_strSQL += MaxSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";

						m_strSQL += Assembly.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
						m_strSQL += CNC.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
						m_strSQL += Painting.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
						m_strSQL += Sanding.ToString(System.Globalization.CultureInfo.InvariantCulture);
						
						m_strSQL += ")";

						iRet = objDB.ExecuteNonQuery(m_strSQL);
					}
	

					// Resetting to 0 makes the next Save skip this kit.
					drLine[6] = 0;
				}


				iR++;

				///
				///	Update
				///
				m_strExpr = "UpdateStatus = 2";

				// Pass 2: name, SKU, kit type and complete flag come from the working row, and the
				// remaining columns from the caller's row with the same UID. Kits not found in the
				// database are skipped but still reset to 0.
				drLines = m_objDS.Tables[TableName].Select (m_strExpr);

				foreach (DataRow drLine in drLines)
				{
					UID = (int)drLine[0];

					KitSku =		drLine[1].ToString();
					Name =			drLine[2].ToString();
					KitType =		drLine[3].ToString();
					CompleteYN =	(bool)drLine[5];

					m_strSQL =	"SELECT COUNT(*)";

					m_strSQL += " FROM tblKits";

					m_strSQL +=	" WHERE tblKits.UID = " + 
								UID;

					iRet = objDB.TestForRecord(m_strSQL);

					if (iRet > 0)
					{
						FinishID = 0;

						m_strExpr = "UID = " + UID;

						DataRow[] drKits = m_objDS_KitTables.Tables["tblKits"].Select (m_strExpr);

						foreach (DataRow drKit in drKits)
						{
							StyleID =							(int)drKit[5];
							FinishID =							(int)drKit[6];
							// The finish ID is kept while its name still matches the working row,
							// and otherwise looked up by the new name: if ID 4 names Finish A and
							// the row now says Finish B, Finish B's ID is written; ANY gives 0.
							if (drLine[4].ToString() != GetFinishName(FinishID))
								FinishID = GetFinishID(drLine[4].ToString());
							Finish =							drKit[7].ToString();
							PanelClearanceX =					(int)drKit[8];
							TopRailWidthX =						(int)drKit[9];
							BtmRailWidthX =						(int)drKit[10];
							StileWidthX =						(int)drKit[11];

							PanelClearance =					(double)drKit[13];
							TopRailWidth =						(double)drKit[14];
							BtmRailWidth =						(double)drKit[15];
							StileWidth =						(double)drKit[16];
							TenonDepth =						(double)drKit[17];

							DoorConstructionMethod =			drKit[18].ToString();

							Name = objMisc.format_string(Name, 1);
							KitSku = objMisc.format_string(KitSku, 1);
							KitType = objMisc.format_string(KitType, 1);
							Finish = objMisc.format_string(Finish, 1);
							DoorConstructionMethod = objMisc.format_string(DoorConstructionMethod, 1);

							m_strSQL = "UPDATE tblKits SET ";

							// Working column 1 is written to Name and column 2 to IdentifyingSku.
							m_strSQL += "Name = '" + Name + "', ";
							m_strSQL += "IdentifyingSku = '" + KitSku + "', ";
							m_strSQL += "KitType = '" + KitType + "', ";

							m_strSQL += "StyleID = " + StyleID + ", ";
							m_strSQL += "FinishID = " + FinishID + ", ";

							if (CompleteYN)
								m_strSQL += "KitCompleteYN = 1, ";
							else
								m_strSQL += "KitCompleteYN = 0, ";

							m_strSQL += "PanelClearance = " + PanelClearance.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
							m_strSQL += "TopRailWidth = " + TopRailWidth.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
							m_strSQL += "BtmRailWidth = " + BtmRailWidth.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
							m_strSQL += "StileWidth = " + StileWidth.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
							m_strSQL += "TenonDepth = " + TenonDepth.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";

							m_strSQL += "DoorConstructionMethod = '" + DoorConstructionMethod + "'";

							m_strSQL +=	" WHERE tblKits.UID = " + 
										UID;

							iRet = objDB.ExecuteNonQuery(m_strSQL);
						}
					}

					drLine[6] = 0;
				}


				iR++;

				///
				///	Delete
				///
				m_strExpr = "UpdateStatus = 3";

				// Pass 3: deletes the kit and its product, coverage and door rate rows from the
				// database, then removes the working row.
				drLines = m_objDS.Tables[TableName].Select (m_strExpr);

				foreach (DataRow drLine in drLines)
				{
					UID = (int)drLine[0];

					///
					///	Deleting Kit
					///
					m_strSQL = "DELETE FROM tblKits ";

					m_strSQL +=	" WHERE tblKits.UID = " + 
								UID;

					iRet = objDB.ExecuteNonQuery(m_strSQL);

					///
					///	Deleting Kit Product
					///
					m_strSQL = "DELETE FROM tblKitProducts ";

					m_strSQL +=	" WHERE tblKitProducts.KitID = " +
								UID;

					iRet = objDB.ExecuteNonQuery(m_strSQL);


					///
					///	Deleting Kit Paint Type
					///
					m_strSQL = "DELETE FROM tblKitPaintStainCoverage ";

					m_strSQL +=	" WHERE tblKitPaintStainCoverage.KitID = " +
								UID;

					iRet = objDB.ExecuteNonQuery(m_strSQL);

					///
					///	Deleting Kit Door Rate
					///
					m_strSQL = "DELETE FROM tblKitDoorRates ";

					m_strSQL +=	" WHERE tblKitDoorRates.KitID = " +
								UID;

					iRet = objDB.ExecuteNonQuery(m_strSQL);

					drLine.Delete();
				}

				// Commits the pass 3 removals together with the status resets of the earlier
				// passes.
				m_objDS.Tables[TableName].AcceptChanges();


				// Reached only when every pass finishes; after an error the modified flag stays as
				// it was, so closing tries again.
				m_RecordsModifiedYN = false;

				ModifiedRecordsSavedYN = true;
			}
			catch (Exception ex)
			{
				m_strMsg = ex.Message;
				m_strMsg += "\nError on Process #" + iR;

				objMisc.displayMessage(m_strMsg, "fKitList:Sv", true, true);

				return;
			}
			finally
			{
				this.Cursor = Cursors.Default;

				lbl1.Text = "";
				statusStrip1.Refresh();
			}
		}

		/// <summary>
		/// Asks for one of four orders and turns it into a sort expression on the working table's
		/// KitSku or Name column.
		/// </summary>
		private void Sort ()
		{
			string		Operation = "";


			try
			{
				ArrayList arrSortOptions = new ArrayList();

				arrSortOptions.Add ("Sku Ascending");
				arrSortOptions.Add ("Sku Descending");
				arrSortOptions.Add ("Name Ascending");
				arrSortOptions.Add ("Name Descending");

				frmListInput	objInput = new frmListInput("Sort Options", arrSortOptions);

				objInput.ShowDialog();

				Operation = objInput.InputName;

				objInput.Dispose();

				if (string.IsNullOrEmpty(Operation))
					return;

				// An unmatched choice leaves m_strSort as it was.
				switch (Operation)
				{
					case "Sku Ascending":

						m_strSort = "KitSku Asc";
						break;

					case "Sku Descending":

						m_strSort = "KitSku Desc";
						break;

					case "Name Ascending":

						m_strSort = "Name Asc";
						break;

					case "Name Descending":

						m_strSort = "Name Desc";
						break;
				}

				// UpdateGrid applies m_strSort; the non-empty argument only stops it from
				// resetting to the default.
				UpdateGrid(m_strSort);
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitList:Srt", true, true);

				return;
			}
		}

		/// <summary>
		/// Rebuilds the grid table from the working kit table, using the kit type chosen in
		/// cboFilter and the current sort, and leaves out rows tagged 3.
		/// </summary>
		private void UpdateGrid(string strSort)
		{
			string		TableName = "tblGrid_Kits";

			DataRow		newRow;


			try
			{
				ClearTable(TableName);

				switch (cboFilter.Text)
				{
					case "Base Cabinet":
					case "Tall Cabinet":
					case "Wall Cabinet":
					case "Cabinet Door":

						// UpdateStatus < 3 hides kits marked for deletion under every filter.
						m_strExpr = "KitType = '" + cboFilter.Text + "' And UpdateStatus < 3";
						break;

					case "NA":

						// The NA choice matches kits whose kit type is empty text.
						m_strExpr = "KitType = '' And UpdateStatus < 3";
						break;

					default:

						// ALL, or any other text, shows every kit with a UID above 0.
						m_strExpr = "UID > 0 And UpdateStatus < 3";
						break;
				}

				// Only an empty argument resets the order to Name Asc; otherwise m_strSort, as set
				// by Sort, is used.
				if (string.IsNullOrEmpty(strSort))
					m_strSort = "Name Asc";


				DataRow[] drLines = m_objDS.Tables["tblKits"].Select (m_strExpr, m_strSort);

				foreach (DataRow dr in drLines)
				{
					newRow = m_objDS.Tables[TableName].NewRow();

					newRow[0] = dr[0];
					newRow[1] = dr[1];
					newRow[2] = dr[2];
					newRow[3] = dr[3];
					newRow[4] = dr[4];
					newRow[5] = dr[5];

					m_objDS.Tables[TableName].Rows.Add(newRow);
				}

				c1Grid.Refresh();

				// An empty result still leaves the grid cleared, and a notice is shown.
				if (drLines.Length == 0)
					MessageBox.Show("No Records found !", "Filter records", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitList:UG", true, true);
			}
		}

		/// <summary>
		/// Writes a value into one column of the working kit row with the given UID, then tags a
		/// status 0 row as 2. Rows tagged 1 or 3 keep their tag unless column 6 itself is the
		/// target. Example: UpdateRecord(5, 4, value) on a status 0 kit sets column 4 and status 2.
		/// </summary>
		private void UpdateRecord(int iKitID, int iColumnID, object objValue)
		{
			string		TableName = "tblKits";

			try
			{
				m_strExpr = "UID = " + iKitID;

				DataRow[] drProperties = m_objDS.Tables[TableName].Select(m_strExpr);
				foreach (DataRow dr in drProperties)
				{
					dr[iColumnID] = objValue;

					// The cast needs the status column filled, which Populate (0) and Copy (1) do
					// for the rows they add.
					int iUpState = (int)dr[6];

					if (iUpState == 0)
						dr[6] = 2;
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitList:UR", true, true);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, before the base form
			// is disposed.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_KitList));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.c1Grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.lblFilter = new System.Windows.Forms.ToolStripLabel();
			this.cboFilter = new System.Windows.Forms.ToolStripComboBox();
			this.btnSort = new System.Windows.Forms.ToolStripButton();
			this.btnModify = new System.Windows.Forms.ToolStripButton();
			this.btnCopy = new System.Windows.Forms.ToolStripButton();
			this.btnDelete = new System.Windows.Forms.ToolStripButton();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.btnUnSelectAll = new System.Windows.Forms.Button();
			this.lbl1 = new System.Windows.Forms.ToolStripStatusLabel();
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
            this.lbl1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 519);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(845, 22);
			this.statusStrip1.TabIndex = 71;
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
			// c1Grid
			// 
			this.c1Grid.AlternatingRows = true;
			this.c1Grid.EmptyRows = true;
			this.c1Grid.ExtendRightColumn = true;
			this.c1Grid.GroupByCaption = "Drag a column header here to group by that column";
			this.c1Grid.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid.Images"))));
			this.c1Grid.Location = new System.Drawing.Point(12, 57);
			this.c1Grid.Name = "c1Grid";
			this.c1Grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1Grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1Grid.PreviewInfo.ZoomFactor = 75;
			this.c1Grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1Grid.PrintInfo.PageSettings")));
			this.c1Grid.Size = new System.Drawing.Size(821, 449);
			this.c1Grid.TabIndex = 79;
			this.c1Grid.Text = "c1TrueDBGrid1";
			this.c1Grid.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1Grid_BeforeColUpdate);
			this.c1Grid.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid_UnboundColumnFetch);
			this.c1Grid.PropBag = resources.GetString("c1Grid.PropBag");
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSave,
            this.lblFilter,
            this.cboFilter,
            this.btnSort,
            this.btnModify,
            this.btnCopy,
            this.btnDelete});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(845, 25);
			this.toolStrip1.TabIndex = 80;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btnSave
			// 
			this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(23, 22);
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// lblFilter
			// 
			this.lblFilter.Margin = new System.Windows.Forms.Padding(50, 1, 0, 2);
			this.lblFilter.Name = "lblFilter";
			this.lblFilter.Size = new System.Drawing.Size(94, 22);
			this.lblFilter.Text = "Filter by Kit Type";
			// 
			// cboFilter
			// 
			this.cboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFilter.Items.AddRange(new object[] {
            "ALL",
            "Base Cabinet",
            "Tall Cabinet",
            "Wall Cabinet",
            "Cabinet Door",
            "NA"});
			this.cboFilter.Margin = new System.Windows.Forms.Padding(10, 0, 1, 0);
			this.cboFilter.Name = "cboFilter";
			this.cboFilter.Size = new System.Drawing.Size(121, 25);
			this.cboFilter.ToolTipText = "Select a Kit Type";
			this.cboFilter.SelectedIndexChanged += new System.EventHandler(this.cboFilter_SelectedIndexChanged);
			// 
			// btnSort
			// 
			this.btnSort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSort.Image = ((System.Drawing.Image)(resources.GetObject("btnSort.Image")));
			this.btnSort.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSort.Margin = new System.Windows.Forms.Padding(25, 1, 0, 2);
			this.btnSort.Name = "btnSort";
			this.btnSort.Size = new System.Drawing.Size(23, 22);
			this.btnSort.Text = "Sort";
			this.btnSort.ToolTipText = "Sort records";
			this.btnSort.Click += new System.EventHandler(this.btnSort_Click);
			// 
			// btnModify
			// 
			this.btnModify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnModify.Image = ((System.Drawing.Image)(resources.GetObject("btnModify.Image")));
			this.btnModify.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnModify.Margin = new System.Windows.Forms.Padding(25, 1, 0, 2);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(23, 22);
			this.btnModify.Text = "Modify";
			this.btnModify.ToolTipText = "Change Properties of selected Kits";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnCopy
			// 
			this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
			this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCopy.Margin = new System.Windows.Forms.Padding(50, 1, 0, 2);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(23, 22);
			this.btnCopy.Text = "Copy";
			this.btnCopy.ToolTipText = "make Copies of selected Kits";
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
			this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDelete.Margin = new System.Windows.Forms.Padding(50, 1, 0, 2);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(23, 22);
			this.btnDelete.Text = "Delete";
			this.btnDelete.ToolTipText = "Delete selected Kits";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Location = new System.Drawing.Point(12, 28);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
			this.btnSelectAll.TabIndex = 81;
			this.btnSelectAll.Text = "Select All";
			this.btnSelectAll.UseVisualStyleBackColor = true;
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// btnUnSelectAll
			// 
			this.btnUnSelectAll.Location = new System.Drawing.Point(758, 28);
			this.btnUnSelectAll.Name = "btnUnSelectAll";
			this.btnUnSelectAll.Size = new System.Drawing.Size(75, 23);
			this.btnUnSelectAll.TabIndex = 82;
			this.btnUnSelectAll.Text = "unSelect All";
			this.btnUnSelectAll.UseVisualStyleBackColor = true;
			this.btnUnSelectAll.Click += new System.EventHandler(this.btnUnSelectAll_Click);
			// 
			// lbl1
			// 
			this.lbl1.Margin = new System.Windows.Forms.Padding(25, 3, 0, 2);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(0, 17);
			// 
			// frmEditor_KitList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(845, 541);
			this.Controls.Add(this.btnUnSelectAll);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.c1Grid);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditor_KitList";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Kit List";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditor_KitList_FormClosing);
			this.Load += new System.EventHandler(this.frmEditor_KitList_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Grid)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
