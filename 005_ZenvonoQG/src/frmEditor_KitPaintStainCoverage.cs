/*
 * Edits the paint or stain coverage ranges of one kit and SKU in a grid, then writes the changes
 * to the database when the form closes. Populate loads every row of the kit into
 * tblKitPaintStainCoverage, and each row carries an UpdateStatus flag: 0 unchanged, 1 new, 2
 * edited, 3 to be deleted. UpdateGrid copies the current SKU's live rows into tblGrid, which the
 * grid displays. New, Copy, Delete and cell edits change the master table, set m_RecordsModifiedYN
 * and rebuild the grid. Save then turns each flag into SQL statements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using System.Collections;
namespace Zenvono.QG
{
	public class frmEditor_KitPaintStainCoverage : System.Windows.Forms.Form
	{
		/// <summary>
		/// Prefix for message box titles; each method appends its own short tag so an error message
		/// shows where it came from.
		/// </summary>
		private const string MSG_TITLE = "fKitPSC";

		/// <summary>
		/// Only stores the kit and SKU; no data is read until the Load event.
		/// </summary>
		public frmEditor_KitPaintStainCoverage(int iKitID, string strSku)
		{
			InitializeComponent();

			this.objMisc = new Zenvono.QG.Misc();
			this.m_objDS = new DataSet();

			this.m_iKitID = iKitID;
			this.m_strSku = strSku;
		}

		/// <summary>
		/// The order matters: Bind needs the tblGrid that CreateTables builds, and UpdateGrid
		/// filters the rows that Populate loads.
		/// </summary>
		private void frmEditor_KitPaintStainCoverage_Load(object sender, System.EventArgs e)
		{
			// Populate raises this to the highest UID in the database; if that query returns null
			// or DBNull it stays 0, so the first new row gets UID 1.
			this.m_iNextAvailableUID = 0;

			CreateTables();
			
			Bind();
			
			Populate();

			UpdateGrid();

			// Cleared last so that loading the data does not count as an edit and trigger a save
			// on close.
			this.m_RecordsModifiedYN = false;
		}

		/// <summary>
		/// Pending changes are saved without asking; if Save fails, its error is shown but the
		/// close still goes ahead.
		/// </summary>
		private void frmEditor_KitPaintStainCoverage_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (this.m_RecordsModifiedYN)
			{
				Save();
			}
		}

		private void tsBtnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			Record_New();
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			Record_Copy();
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			Record_Delete();
		}

		/// <summary>
		/// Writes an edited cell into both tblGrid and the master row with the same UID.
		/// </summary>
		private void c1Grid_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
		{
			double dblValue;
			string strTableName = "tblGrid";

			try
			{
				if (this.m_objDS.Tables[strTableName].Rows.Count == 0)
				{
					return;
				}

				// Grid rows are zero-based, so with 3 data rows a cursor on Row 3 gives 3 < 4 and
				// returns; this skips the blank rows the grid shows because EmptyRows is set.
				if (this.m_objDS.Tables[strTableName].Rows.Count < (c1Grid.Row + 1))
				{
					return;
				}

				// A cancelled edit is un-cancelled and the old value is put back in the column, so
				// the code below applies the old value.
				if (e.Cancel)
				{
					e.Cancel = false;
					c1Grid.Columns[e.ColIndex].Value = e.OldValue;
				}

				int intValue;
				intValue = Convert.ToInt32(this.m_objDS.Tables[strTableName].Rows[c1Grid.Row][0].ToString());

				// Each caption maps to a tblGrid column and a master column: Min Size to 1 and 3,
				// Max Size to 2 and 4, Coverage (mL) to 3 and 5. A caption that matches no case
				// changes nothing but still sets the modified flag.
				switch (c1Grid.Columns[e.ColIndex].Caption)
				{
					case "Min Size":
						dblValue = Convert.ToDouble(c1Grid.Columns["Min Size"].Value.ToString());
						this.m_objDS.Tables[strTableName].Rows[c1Grid.Row][1] = dblValue;
						UpdateRecord(intValue, 3, dblValue);
						break;
					case "Max Size":
						dblValue = Convert.ToDouble(c1Grid.Columns["Max Size"].Value.ToString());
						this.m_objDS.Tables[strTableName].Rows[c1Grid.Row][2] = dblValue;
						UpdateRecord(intValue, 4, dblValue);
						break;
					case "Coverage (mL)":
						dblValue = Convert.ToDouble(c1Grid.Columns["Coverage (mL)"].Value.ToString());
						this.m_objDS.Tables[strTableName].Rows[c1Grid.Row][3] = dblValue;
						UpdateRecord(intValue, 5, dblValue);
						break;
				}
				c1Grid.Refresh();
				this.m_RecordsModifiedYN = true;
			}
			catch (Exception x)
			{
				objMisc.displayMessage(x.Message, MSG_TITLE + ":c1g BCU", true, true);
			}
		}

		/// <summary>
		/// Fills the displayed cells from tblGrid by row position, as text.
		/// </summary>
		private void c1Grid_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
		{
			string strTableName = "tblGrid";

			try
			{
				switch (c1Grid.Columns[e.Col].Caption)
				{
					case "Min Size":
						e.Value = this.m_objDS.Tables[strTableName].Rows[e.Row].ItemArray[1].ToString();
						break;
					case "Max Size":
						e.Value = this.m_objDS.Tables[strTableName].Rows[e.Row].ItemArray[2].ToString();
						break;
					case "Coverage (mL)":
						e.Value = this.m_objDS.Tables[strTableName].Rows[e.Row].ItemArray[3].ToString();
						break;
				}
			}
			catch (Exception x)
			{
				objMisc.displayMessage(x.Message, MSG_TITLE + ":c1g UCF", true, true);
			}
		}

		#region SubRoutines
		private void Bind()
		{
			string strTable = "";

			try
			{
				strTable = "tblGrid";

				// Binds the grid to tblGrid, not to the master table, so the grid shows only what
				// UpdateGrid has copied there.
				c1Grid.SetDataBinding(this.m_objDS, this.m_objDS.Tables[strTable].TableName, true);
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message, MSG_TITLE + ":B", true, true);
			}
		}

		private void ClearTable(string strTableName)
		{
			try
			{
				this.m_objDS.Tables[strTableName].Rows.Clear();
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message, MSG_TITLE + ":ClrT", true, true);
			}
		}

		/// <summary>
		/// Other methods reach columns by index, so this column order is relied on: master 0 UID, 1
		/// KitID, 2 Sku, 3 MinSize, 4 MaxSize, 5 Coverage, 6 CoverageUnit, 7 UpdateStatus; grid 0
		/// UID, 1 MinSize, 2 MaxSize, 3 Coverage.
		/// </summary>
		private void CreateTables()
		{
			try
			{
				DataTable objTable;
				if (this.m_objDS.Tables["tblKitPaintStainCoverage"] == null)
				{
					objTable = new DataTable("tblKitPaintStainCoverage");
					objTable.Columns.Add(new DataColumn("UID", typeof(System.Int32)));
					objTable.Columns.Add(new DataColumn("KitID", typeof(System.Int32)));
					objTable.Columns.Add(new DataColumn("Sku", typeof(System.String)));
					objTable.Columns.Add(new DataColumn("MinSize", typeof(System.Double)));
					objTable.Columns.Add(new DataColumn("MaxSize", typeof(System.Double)));
					objTable.Columns.Add(new DataColumn("Coverage", typeof(System.Double)));
					objTable.Columns.Add(new DataColumn("CoverageUnit", typeof(System.String)));
					objTable.Columns.Add(new DataColumn("UpdateStatus", typeof(System.Int32)));
					this.m_objDS.Tables.Add(objTable);
				}

				if (this.m_objDS.Tables["tblGrid"] == null)
				{
					objTable = new DataTable("tblGrid");
					objTable.Columns.Add(new DataColumn("UID", typeof(System.Int32)));
					objTable.Columns.Add(new DataColumn("MinSize", typeof(System.Double)));
					objTable.Columns.Add(new DataColumn("MaxSize", typeof(System.Double)));
					objTable.Columns.Add(new DataColumn("Coverage", typeof(System.Double)));
					this.m_objDS.Tables.Add(objTable);
				}
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message, MSG_TITLE + ":CT", true, true);
			}
		}

		private void Populate()
		{
			int i = 1;
			string strTableName = "";

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				object objReturn;

				clsDB_SQL objDB = new clsDB_SQL();

				this.m_strSku = objMisc.format_string(this.m_strSku, 1);

				// Takes the highest UID across the whole table, not just this kit, so new UIDs
				// stay above every stored one: with a maximum of 41, the next new row gets 42.
				this.m_strSQL = "SELECT MAX (UID) FROM tblKitPaintStainCoverage";
				objReturn = objDB.GetValue(this.m_strSQL);
				if ((!System.DBNull.Value.Equals(objReturn)) && (objReturn != null))
				{
					this.m_iNextAvailableUID = Convert.ToInt32(objReturn.ToString());
				}
				
				strTableName = "tblKitPaintStainCoverage";

				ClearTable(strTableName);

				this.m_strSQL = "SELECT * FROM " + strTableName;
				this.m_strSQL = this.m_strSQL + " WHERE KitID = " + this.m_iKitID;

				if (!objDB.PopulateTable(this.m_strSQL, strTableName, this.m_objDS))
				{
					this.m_strMsg = "Error on Process #" + i;
					objMisc.displayMessage(this.m_strMsg, MSG_TITLE + ":PoP", true, true);
				}

				// Sets every loaded row to status 0, so Save ignores it unless it is later edited
				// or deleted.
				foreach (DataRow objDR in this.m_objDS.Tables[strTableName].Rows)
				{
					objDR[7] = 0;
				}
			}
			catch (Exception e)
			{
				this.m_strMsg = e.Message + "\nerror on Process" + i;
				objMisc.displayMessage(this.m_strMsg, MSG_TITLE + ":PoP", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Replaces the current SKU's rows with copies of the rows of another SKU that the user
		/// picks from the same kit.
		/// </summary>
		private void Record_Copy()
		{
			string strProduct = "";
			string strTableName = "tblKitPaintStainCoverage";
			ArrayList arrProducts = new ArrayList();

			try
			{
				this.m_strMsg = "This operation will Replace existing records";
				this.m_strMsg += "\n\nPress YES to Continue";
				this.m_strMsg += "\nPress NO to Cancel operation";
				DialogResult objResult = MessageBox.Show(this.m_strMsg, "Copy", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (objResult == DialogResult.No)
				{
					return;
				}

				string strPrevValue = "";

				this.m_strExpr = "KitID = " + this.m_iKitID;
				this.m_strSort = "Sku Asc";

				// Sorting by Sku places equal values next to each other, so comparing each value
				// with the previous one, ignoring case, gives a distinct list: "A", "a", "B"
				// yields A and B. Rows are not filtered by status, so the list can include the
				// current SKU and rows already flagged 3.
				DataRow[] objDRArray = this.m_objDS.Tables[strTableName].Select(this.m_strExpr, this.m_strSort);
				if (objDRArray.Length > 0)
				{
					foreach (DataRow objDR in objDRArray)
					{
						strProduct = objDR[2].ToString();
						if ((!string.IsNullOrEmpty(strProduct)) && (strProduct.ToUpper() != strPrevValue.ToUpper()))
						{
							arrProducts.Add(strProduct);
							strPrevValue = strProduct;
						}
					}

				}
				else
				{
					this.m_strMsg = "No records have been\nassigned to any Kit Products.\nOperation Cancelled !";
					MessageBox.Show(this.m_strMsg, "Copy", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				strProduct = "";
				strProduct = objMisc.displayListbox("Products with Coverage records", arrProducts);
				if (string.IsNullOrEmpty(strProduct))
				{
					return;
				}

				Cursor.Current = Cursors.WaitCursor;

				// Existing rows of the current SKU are flagged for deletion before the copies are
				// added, so the copies, flagged 1, replace them.
				this.m_strExpr = "KitID = " + this.m_iKitID + " AND Sku = '" + this.m_strSku + "'";
				objDRArray = this.m_objDS.Tables[strTableName].Select(this.m_strExpr);
				foreach (DataRow objDR in objDRArray)
				{
					objDR[7] = 3;
				}


				this.m_strExpr = "KitID = " + this.m_iKitID + " AND Sku = '" + strProduct + "'";
				this.m_strSort = "Coverage ASC";
				// If the chosen SKU is the current one, this also selects the rows just flagged 3
				// and copies them under new UIDs.
				objDRArray = this.m_objDS.Tables[strTableName].Select(this.m_strExpr, this.m_strSort);
				foreach (DataRow objDR in objDRArray)
				{
					// Each copy gets a fresh UID from the shared counter so it cannot clash with
					// the source row.
					this.m_iNextAvailableUID += 1;

					DataRow objNewDR = this.m_objDS.Tables[strTableName].NewRow();
					objNewDR[0] = this.m_iNextAvailableUID;
					objNewDR[1] = this.m_iKitID;
					objNewDR[2] = this.m_strSku;
					objNewDR[3] = objDR[3];
					objNewDR[4] = objDR[4];
					objNewDR[5] = objDR[5];
					objNewDR[6] = objDR[6];
					objNewDR[7] = 1;
					this.m_objDS.Tables[strTableName].Rows.Add(objNewDR);
				}

				UpdateGrid();
				this.m_RecordsModifiedYN = true;
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message, MSG_TITLE + ":RC", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Deletes the selected grid rows and flags the matching master rows.
		/// </summary>
		private void Record_Delete()
		{
			string strTableName = "tblGrid";
			ArrayList arrUIDs = new ArrayList();

			try
			{
				if (c1Grid.SelectedRows.Count == 0)
				{
					this.m_strMsg = "No records selected.\nOperation Cancelled !";
					MessageBox.Show(this.m_strMsg, "Delete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				Cursor.Current = Cursors.WaitCursor;

				int intTarget;
				// SelectedRows holds row indexes into tblGrid. All UIDs are gathered before any
				// row is deleted, so the index lookups finish before the deletions start.
				foreach (int index in c1Grid.SelectedRows)
				{
					intTarget = (int)this.m_objDS.Tables[strTableName].Rows[index][0];
					arrUIDs.Add(intTarget);
				}

				foreach(int intUID in arrUIDs)
				{
					this.m_strExpr = "UID = " + intUID;
					DataRow[] objDRArray = this.m_objDS.Tables[strTableName].Select(this.m_strExpr);
					foreach (DataRow objDR in objDRArray)
					{
						objDR.Delete();
					}

					this.m_strExpr = "UID = " + intUID;
					objDRArray = this.m_objDS.Tables["tblKitPaintStainCoverage"].Select(this.m_strExpr);
					foreach (DataRow objDR in objDRArray)
					{
						// Master rows are flagged rather than removed so Save can issue the
						// DELETE; UpdateGrid's UpdateStatus < 3 filter hides them.
						objDR[7] = 3;
					}
				}

				UpdateGrid();
				this.m_RecordsModifiedYN = true;
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message, MSG_TITLE + ":RD", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Adds a row with the sizes the user enters, a default coverage of 100 and the unit "mL".
		/// </summary>
		private void Record_New()
		{
			double dblMinSize = 0.0;
			double dblMaxSize = 0.0;
			double dblCoverage = 100.0;
			string strTableName = "tblKitPaintStainCoverage";

			try
			{
				dblMinSize = this.objMisc.displayNumericDialogbox("Enter Minimum Size", false);
				// A result of -1.0 is taken as a cancel, so -1 cannot be entered as a size.
				if (dblMinSize == -1.0)
				{
					return;
				}

				dblMaxSize = this.objMisc.displayNumericDialogbox("Enter Maximum Size", false);
				if (dblMaxSize == -1.0)
				{
					return;
				}

				this.m_iNextAvailableUID += 1;

				DataRow objNewDR = this.m_objDS.Tables[strTableName].NewRow();
				objNewDR[0] = this.m_iNextAvailableUID;
				objNewDR[1] = this.m_iKitID;
				objNewDR[2] = this.m_strSku;
				objNewDR[3] = dblMinSize;
				objNewDR[4] = dblMaxSize;
				objNewDR[5] = dblCoverage;
				objNewDR[6] = "mL";
				objNewDR[7] = 1;
				this.m_objDS.Tables[strTableName].Rows.Add(objNewDR);

				UpdateGrid();
				this.m_RecordsModifiedYN = true;
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message, MSG_TITLE + ":RN", true, true);
			}
		}

		/// <summary>
		/// Runs three passes in order: new rows, then edited rows, then deleted rows, each read
		/// from the master table by its status flag.
		/// </summary>
		private void Save()
		{
			int i = 1;
			string strTable = "tblKitPaintStainCoverage";

			Cursor.Current = Cursors.WaitCursor;

			try
			{
				clsDB_SQL objDB = new clsDB_SQL();
				DataRow[] objDRArray;

				this.m_strExpr = "UpdateStatus = 1";
				objDRArray = this.m_objDS.Tables[strTable].Select(this.m_strExpr);
				foreach (DataRow objDR in objDRArray)
				{
					int iUID = (int)objDR[0];
					int iKitID = (int)objDR[1];
					string strSku = objDR[2].ToString();
					double dblMinSize = (double)objDR[3];
					double dblMaxSize = (double)objDR[4];
					double dblCoverage = (double)objDR[5];
					string strCoverageUnit = objDR[6].ToString();

					strSku = objMisc.format_string(strSku, 1);
					strCoverageUnit = objMisc.format_string(strCoverageUnit, 1);

					//DELETE
					this.m_strSQL = "DELETE FROM tblKitPaintStainCoverage ";
					// Deleting by UID and SKU before the insert means that running this pass again
					// for the same row does not leave a duplicate.
					this.m_strSQL = this.m_strSQL + " WHERE tblKitPaintStainCoverage.UID = " + iUID + " AND tblKitPaintStainCoverage.Sku = '" + strSku + "'";
					objDB.ExecuteNonQuery(this.m_strSQL);

					//INSERT
					this.m_strSQL = "INSERT INTO tblKitPaintStainCoverage ";
					// Values are positional and follow the first seven master columns;
					// UpdateStatus is not sent.
					this.m_strSQL = this.m_strSQL + "VALUES (";
					this.m_strSQL = this.m_strSQL + iUID + ", ";
					this.m_strSQL = this.m_strSQL + iKitID + ", ";
					this.m_strSQL = this.m_strSQL + "'" + strSku + "', ";
					this.m_strSQL = this.m_strSQL + dblMinSize + ", ";
					this.m_strSQL = this.m_strSQL + dblMaxSize + ", ";
					this.m_strSQL = this.m_strSQL + dblCoverage + ", ";
					this.m_strSQL = this.m_strSQL + "'" + strCoverageUnit + "'";
					this.m_strSQL = this.m_strSQL + ")";
					objDB.ExecuteNonQuery(this.m_strSQL);
				}

				//UPDATE
				i += 1;
				// Edited rows are changed in place, matched by UID alone.
				this.m_strExpr = "UpdateStatus = 2";
				objDRArray = this.m_objDS.Tables[strTable].Select(this.m_strExpr);
				foreach (DataRow objDR in objDRArray)
				{
					int iUID = (int)objDR[0];
					int iKitID = (int)objDR[1];
					string strSku = objDR[2].ToString();
					double dblMinSize = (double)objDR[3];
					double dblMaxSize = (double)objDR[4];
					double dblCoverage = (double)objDR[5];
					string strCoverageUnit = objDR[6].ToString();

					strSku = objMisc.format_string(strSku, 1);
					strCoverageUnit = objMisc.format_string(strCoverageUnit, 1);

					this.m_strSQL = "UPDATE tblKitPaintStainCoverage SET ";
					this.m_strSQL = this.m_strSQL + "KitID = " + iKitID + ", ";
					this.m_strSQL = this.m_strSQL + "Sku = '" + strSku + "', ";
					this.m_strSQL = this.m_strSQL + "MinSize = " + dblMinSize + ", ";
					this.m_strSQL = this.m_strSQL + "MaxSize = " + dblMaxSize + ", ";
					this.m_strSQL = this.m_strSQL + "Coverage = " + dblCoverage + ", ";
					this.m_strSQL = this.m_strSQL + "CoverageUnit = '" + strCoverageUnit + "'";
					this.m_strSQL = this.m_strSQL + " WHERE tblKitPaintStainCoverage.UID = " + iUID;
					objDB.ExecuteNonQuery(this.m_strSQL);
				}

				//DELETE
				i += 1;
				this.m_strExpr = "UpdateStatus = 3";
				objDRArray = this.m_objDS.Tables[strTable].Select(this.m_strExpr);
				foreach (DataRow objDR in objDRArray)
				{
					int iUID = (int)objDR[0];
					this.m_strSQL = "DELETE FROM tblKitPaintStainCoverage ";
					this.m_strSQL = this.m_strSQL + " WHERE tblKitPaintStainCoverage.UID = " + iUID;
					objDB.ExecuteNonQuery(this.m_strSQL);

					// Marks the row deleted so AcceptChanges below removes it from the master
					// table.
					objDR.Delete(); //we need to delete the rows from the datatable
				}

				// Rows flagged 1 or 2 keep their flags after this, so a second Save would send
				// them again.
				this.m_objDS.Tables[strTable].AcceptChanges();

				this.m_RecordsModifiedYN = false;
			}
			catch (Exception e)
			{
				// i tells which pass failed, 1 insert, 2 update, 3 delete; statements from earlier
				// passes have already run.
				this.m_strMsg = e.Message + "\nError on Process #" + i;
				objMisc.displayMessage(this.m_strMsg, MSG_TITLE + ":Sv", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default; ;
			}
		}

		/// <summary>
		/// Rebuilds tblGrid from the master rows of this kit and SKU that are not flagged 3, sorted
		/// by MinSize, and refreshes the grid.
		/// </summary>
		private void UpdateGrid()
		{
			string strTableName = "tblGrid";

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// Clearing first keeps rows from piling up, since this runs after every change.
				ClearTable(strTableName);

				DataRow objNewDR;
				DataRow[] objDRArray;

				string strTemp = objMisc.format_string(this.m_strSku, 1);

				this.m_strExpr = "UpdateStatus < 3 AND KitID = " + this.m_iKitID + " AND Sku = '" + strTemp + "'";
				this.m_strSort = "MinSize ASC";
				objDRArray = this.m_objDS.Tables["tblKitPaintStainCoverage"].Select(this.m_strExpr, this.m_strSort);

				foreach (DataRow objDR in objDRArray)
				{
					objNewDR = this.m_objDS.Tables[strTableName].NewRow();
					objNewDR[0] = objDR[0];		//UID
					objNewDR[1] = objDR[3];		//MinSize
					objNewDR[2] = objDR[4];		//MaxSize
					objNewDR[3] = objDR[5];		//Coverage Range
					this.m_objDS.Tables[strTableName].Rows.Add(objNewDR);
				}

				this.m_objDS.Tables[strTableName].EndLoadData();

				c1Grid.Refresh();
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message, MSG_TITLE + ":UG", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Sets column iCol on the master row with UID iUID. Only status 0 moves to 2; a new row
		/// keeps 1 so it is still inserted, and a row flagged 3 stays deleted.
		/// </summary>
		private void UpdateRecord(int iUID, int iCol, object objValue)
		{
			string strTableName = "tblKitPaintStainCoverage";

			try
			{
				this.m_strExpr = "UID = " + iUID;
				DataRow[] objDRArray = this.m_objDS.Tables[strTableName].Select(this.m_strExpr);
				foreach (DataRow objDR in objDRArray)
				{
					objDR[iCol] = objValue;
					int statusFlag = (int)objDR[7];
					if (statusFlag == 0)
					{
						objDR[7] = 2;
					}
				}
			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message, MSG_TITLE + ":UR KP", true, true);
			}
		}
		#endregion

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

		/// <summary>
		/// Lays out the toolbar, grid and status bar, and attaches the grid's BeforeColUpdate and
		/// UnboundColumnFetch handlers and the form's Load and FormClosing handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_KitPaintStainCoverage));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.lbl1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.c1Grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnNew = new System.Windows.Forms.ToolStripButton();
			this.btnCopy = new System.Windows.Forms.ToolStripButton();
			this.btnDelete = new System.Windows.Forms.ToolStripButton();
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
			this.statusStrip1.Location = new System.Drawing.Point(0, 237);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(283, 22);
			this.statusStrip1.TabIndex = 72;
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
			// lbl1
			// 
			this.lbl1.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(207, 17);
			this.lbl1.Text = "Min/Max Size values expressed in SqIn";
			// 
			// c1Grid
			// 
			this.c1Grid.AlternatingRows = true;
			this.c1Grid.EmptyRows = true;
			this.c1Grid.ExtendRightColumn = true;
			this.c1Grid.GroupByCaption = "Drag a column header here to group by that column";
			this.c1Grid.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid.Images"))));
			this.c1Grid.Location = new System.Drawing.Point(2, 28);
			this.c1Grid.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightCell;
			this.c1Grid.Name = "c1Grid";
			this.c1Grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1Grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1Grid.PreviewInfo.ZoomFactor = 75;
			this.c1Grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1Grid.PrintInfo.PageSettings")));
			this.c1Grid.Size = new System.Drawing.Size(275, 201);
			this.c1Grid.TabIndex = 73;
			this.c1Grid.Text = "c1TrueDBGrid1";
			this.c1Grid.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1Grid_BeforeColUpdate);
			this.c1Grid.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid_UnboundColumnFetch);
			this.c1Grid.PropBag = ((string)(resources.GetObject("c1Grid.PropBag")));
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnCopy,
            this.btnDelete});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(283, 25);
			this.toolStrip1.TabIndex = 89;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btnNew
			// 
			this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
			this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnNew.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(23, 22);
			this.btnNew.Text = "New";
			this.btnNew.ToolTipText = "New Record";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnCopy
			// 
			this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
			this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCopy.Margin = new System.Windows.Forms.Padding(25, 1, 0, 2);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(23, 22);
			this.btnCopy.Text = "Copy";
			this.btnCopy.ToolTipText = "Import Records";
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
			this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDelete.Margin = new System.Windows.Forms.Padding(75, 1, 0, 2);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(23, 22);
			this.btnDelete.Text = "Delete";
			this.btnDelete.ToolTipText = "Delete Record";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// frmEditor_KitPaintStainCoverage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(283, 259);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.c1Grid);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditor_KitPaintStainCoverage";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Door Paint-Stain Coverage";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditor_KitPaintStainCoverage_FormClosing);
			this.Load += new System.EventHandler(this.frmEditor_KitPaintStainCoverage_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Grid)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region Private Variables
		/// <summary>
		/// True once any change is pending; it decides whether closing calls Save.
		/// </summary>
		private bool m_RecordsModifiedYN;
		/// <summary>
		/// Highest UID handed out so far; each new or copied row adds one before taking it.
		/// </summary>
		private int m_iNextAvailableUID;
		private int m_iKitID;
		/// <summary>
		/// After Populate this holds the SKU as returned by format_string, and that form is used in
		/// filters and new rows.
		/// </summary>
		private string m_strSku;
		private string m_strMsg;
		/// <summary>
		/// Shared scratch strings for filter, sort and SQL text; each method sets them before use.
		/// </summary>
		private string m_strExpr;
		private string m_strSort;
		private string m_strSQL;
		private Zenvono.QG.Misc objMisc;
		/// <summary>
		/// Holds both the master table and the grid table.
		/// </summary>
		private DataSet m_objDS;
		#endregion

		private IContainer components;
		private StatusStrip statusStrip1;
		private ToolStripDropDownButton tsBtnClose;
		private C1TrueDBGrid c1Grid;
		private ToolStripStatusLabel lbl1;
		private ToolStrip toolStrip1;
		private ToolStripButton btnNew;
		private ToolStripButton btnCopy;
		private ToolStripButton btnDelete;
	}
}
