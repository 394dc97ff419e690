/*
 * Lets a user give each product a QG Unit in an editable grid and writes the choices back to the
 * shared product data and the database. On load it builds three in-memory tables. It copies every
 * product from objData.dsData into tblLocal_Products, then copies all rows or a filtered subset
 * into tblGrid_Products, which the grid is bound to. Picking a unit in the grid updates both
 * tables and flags the local row as modified; a first assignment also records the product's PUnit
 * as a synonym of that unit. Save pushes only the flagged rows and any new synonyms out. The
 * recordsModifiedYN flag triggers a save prompt on close.
 */
namespace Zenvono.QG
{
	using System;
	using System.Data;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using C1.Win.C1TrueDBGrid;
	
	public partial class frmEditor_Products : System.Windows.Forms.Form
	{

		// tblUnitSynonyms = local table holding any new Unit synonyms
		//		added while editing, saved to the dbase on Save
		
		#region variables
		private const string MSG_TITLE = "fProductsEditor";
		/// <summary>
		/// Set by a grid unit selection and cleared at the end of a Save that raises no exception;
		/// FormClosing offers to save only while it is true.
		/// </summary>
		protected bool recordsModifiedYN;
		
		/// <summary>
		/// Scratch strings shared by every method; each method assigns them before use, so their
		/// values never carry meaning from one call to the next.
		/// </summary>
		protected string m_strMsg;
		protected string m_strExpr;
		protected string m_strSort;
		protected string m_strSQL;
		
		/// <summary>
		/// Holds this form's working tables tblLocal_Products, tblUnitSynonyms and
		/// tblGrid_Products, created by createDsTables.
		/// </summary>
		protected System.Data.DataSet dsData;
		protected Misc objMisc;
		private clsData objData;
		#endregion

		#region constructors
		/// <summary>
		/// objData is taken from the parent form because Populate, the unit lists, GetUnitID and
		/// Save all read or write its dsData tables.
		/// </summary>
		public frmEditor_Products(frmMain parent)
		{
			InitializeComponent();

			dsData = new System.Data.DataSet();

			objMisc = new Misc();

			objData = parent.objData;
		}
		#endregion
	
		#region methods, subs, & functions
		/// <summary>
		/// The order matters: the tables must exist before Populate fills them, and the grid must
		/// be bound before UpdateRecords_Grid copies rows in and rebinds.
		/// </summary>
		private void frmEditor_Products_Load(object sender, System.EventArgs e)
		{
			recordsModifiedYN = false;
			tsLabel2.Text = "Records not assigned a QG Unit value marked as NA";

			createDsTables();
			Populate();
			BindGrids();
			UpdateRecords_Grid("ALL", "");
		}

		/// <summary>
		/// e.Cancel is never set, so the form closes whether the user answers Yes or No; No simply
		/// discards the unsaved changes.
		/// </summary>
		private void frmEditor_Products_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (recordsModifiedYN)
			{	
				m_strMsg = "Records have been modified ! Save Changes ?";
				m_strMsg += "\nPress Yes to Save\nNo to Cancel"; 

				if (MessageBox.Show (m_strMsg,"Save Changes", 
					System.Windows.Forms.MessageBoxButtons.YesNo,
					System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Save();
				}
			}
		}

		private void tsBtnClose_Click (object sender, System.EventArgs e) 
		{
			this.Close();
		}

		private void tsBtnSave_Click (object sender, System.EventArgs e) 
		{
			Save();
		}
	
		private void tsBtnSearch_Click (object sender, System.EventArgs e) 
		{
			FindRecord();
		}

		private void tsBtnSort_Click (object sender, System.EventArgs e) 
		{
			SortRecords();
		}

		private void tsBtnFilter_Click (object sender, System.EventArgs e) 
		{
			FilterRecords();
		}

		/// <summary>
		/// Rebuilds the QG Unit drop-down from column 2 of the shared tblUnit table each time the
		/// cell button is pressed, so the list reflects any units present at that moment.
		/// </summary>
		private void c1GridMain_ButtonClick(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
		{
			string tblName = "tblGrid_Products";
			string node = "";
			C1.Win.C1TrueDBGrid.ValueItem item;
			
			try
			{
				// Row + 1 greater than the row count means the cursor sits past the last data row,
				// for example on the grid's empty add-row, so there is nothing to edit.
				if (dsData.Tables[tblName].Rows.Count < this.c1GridMain.Row + 1)
				{
					return;
				}
				
				switch (this.c1GridMain.Columns[e.ColIndex].Caption)
				{
					case "QG Unit":

						this.c1GridMain.Columns["QG Unit"].ValueItems.Values.Clear();
						foreach (System.Data.DataRow row in objData.dsData.Tables["tblUnit"].Rows)
						{
							node = row[2].ToString();
							item = new C1.Win.C1TrueDBGrid.ValueItem(node,node);
							this.c1GridMain.Columns["QG Unit"].ValueItems.Values.Add(item);
						}	
						break;	
						
					default:
						break;
				}
			}	
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":c1gMain_BC", true, true);
			}		
		}		

		/// <summary>
		/// Applies a unit chosen from the drop-down to the current grid row and to its
		/// tblLocal_Products row, which marks it for the next Save.
		/// </summary>
		private void c1GridMain_ComboSelect(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
		{
			string strSku = "";
			string strNewQGunit = "";
			string tblName = "tblGrid_Products";
			
			try
			{
				if (dsData.Tables[tblName].Rows.Count < this.c1GridMain.Row + 1)
				{
					return;
				}
				
				switch (this.c1GridMain.Columns[e.ColIndex].Caption)
				{
					case "QG Unit":
						
						bool currQGunitAssignedYN = false;
						DialogResult result;
						
						// Column 4 of the grid table is AssignedQGUnitYN. Replacing an existing
						// unit needs confirmation, and Cancel leaves every table untouched.
						currQGunitAssignedYN = Convert.ToBoolean(dsData.Tables[tblName].Rows[this.c1GridMain.Row][4].ToString());
						if (currQGunitAssignedYN)
						{
							m_strMsg = "Are you sure you want to change the current Unit ? Recommend";
							m_strMsg += "\nonly changing if current Unit has been incorrectly assigned.";
							m_strMsg += "\n\nClick OK to change Unit";
							m_strMsg += "\nClick CANCEL keep current Unit";
							
							result = MessageBox.Show(m_strMsg, "Change Unit", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
							if (result == DialogResult.Cancel)
							{
								return;
							}
						}						
						
						strSku = dsData.Tables[tblName].Rows[this.c1GridMain.Row][0].ToString();
						strNewQGunit = this.c1GridMain.Columns["QG Unit"].Value.ToString();
						
						// Only a first assignment records a synonym. For a product whose PUnit is
						// "BX" given the unit "Box", the pair (ID of Box, "BX") is added, and
						// other products with PUnit "BX" may be updated too.
						if (!currQGunitAssignedYN)
						{
							int iUnitID = GetUnitID(strNewQGunit);
							
							string strPUnit = GetPUnit(strSku);
							UpdateRecords_Synonyms(iUnitID, strPUnit, strNewQGunit);
						}
						
						// This runs after UpdateRecords_Synonyms, which may already have changed
						// other grid rows with the same PUnit. UpdateRecords_Product then sets the
						// RecordModifiedYN flag, which only tblLocal_Products has, and ReBindGrid
						// refreshes the display.
						dsData.Tables[tblName].Rows[this.c1GridMain.Row][3] = strNewQGunit; 						
						dsData.Tables[tblName].Rows[this.c1GridMain.Row][4] = true; 						
						
						UpdateRecords_Product(strSku, strNewQGunit);
						ReBindGrid();
						
						recordsModifiedYN = true;
						break;
					
					default:
						break;
				}
			}	
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":c1gMain_CS", true, true);
			}		
		}		
		
		
		/// <summary>
		/// Paints the QG Unit cell red with white text for rows whose AssignedQGUnitYN is false;
		/// those rows show "NA" as set by Populate.
		/// </summary>
		private void c1GridMain_FetchCellStyle(object sender, C1.Win.C1TrueDBGrid.FetchCellStyleEventArgs e)
		{
			string tblName = "tblGrid_Products";
			
			try
			{
				if(e.Row < 0 || dsData.Tables[tblName].Rows.Count == 0)
				{
					return;
				}
				
				// The grid can ask for a row index past the end of the table, such as the add-row;
				// those rows keep the default style.
				if (e.Row <= dsData.Tables[tblName].Rows.Count - 1)
				{
					bool assignYN = false; 
	           		
					assignYN = Convert.ToBoolean(dsData.Tables[tblName].Rows[e.Row][4].ToString());
	            	
		           	switch (this.c1GridMain.Columns[e.Col].Caption)
		           	{
						case "QG Unit":
							if (!assignYN)
							{
								e.CellStyle.BackColor = Color.Red;
								e.CellStyle.ForeColor = Color.White;
							}
							break;
							
						default:
							break;
		           	}
				}	
			}
		    
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":c1gMain_FCS", true, true);
			}
		}

		private void c1GridMain_RowColChange(object sender, RowColChangeEventArgs e)
		{
			SetRecordNavControls();
		}
		
		/// <summary>
		/// Supplies cell values by column position from tblGrid_Products: 0 Sku, 1 Description, 2
		/// PUnit, 3 QG Unit. The captions must match the grid's column captions exactly.
		/// </summary>
		private void c1GridMain_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
		{
			string tblName = "tblGrid_Products";
			
			try
			{	
				switch (this.c1GridMain.Columns[e.Col].Caption)
				{
					case "Sku":
						e.Value = dsData.Tables[tblName].Rows[e.Row].ItemArray[0].ToString();
	           			break;

					case "Description":
						e.Value = dsData.Tables[tblName].Rows[e.Row].ItemArray[1].ToString();
						break;
						
					case "PUnit":
						e.Value = dsData.Tables[tblName].Rows[e.Row].ItemArray[2].ToString();
						break;
					
					case "QG Unit":
						e.Value = dsData.Tables[tblName].Rows[e.Row].ItemArray[3].ToString();
						break;
						
					default:
						break;
				}
			}	
		    	
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":c1gMain_UCF", true, true);
			}
		}

		/// <summary>
		/// Binds the grid once to tblGrid_Products; later changes refill that same table and call
		/// ReBindGrid rather than binding again.
		/// </summary>
		private void BindGrids()
		{
			string tblName = "";
			
			try
			{	
				tblName = "tblGrid_Products";
				this.c1GridMain.SetDataBinding(dsData, dsData.Tables[tblName].TableName, true);
			}	
		    	
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":Bind", true, true);
			}
		}

		/// <summary>
		/// Every other method reads these columns by position, so the column order here is part of
		/// the contract: UserSku, Description, PUnit, QGUnit, AssignedQGUnitYN, then
		/// RecordModifiedYN in the local table only.
		/// </summary>
		private void createDsTables()
		{
			try
			{
				System.Data.DataTable tblLocal_Products = new System.Data.DataTable("tblLocal_Products");
				
				// add columns
				System.Data.DataColumn columns;
				columns = new System.Data.DataColumn();
				columns.DataType = System.Type.GetType("System.String");
				columns.ColumnName = "UserSku";
				tblLocal_Products.Columns.Add(columns);
				

				columns = new System.Data.DataColumn();
				columns.DataType = System.Type.GetType("System.String");
				columns.ColumnName = "Description";
				tblLocal_Products.Columns.Add(columns);

				columns = new System.Data.DataColumn();
				columns.DataType = System.Type.GetType("System.String");
				columns.ColumnName = "PUnit";
				tblLocal_Products.Columns.Add(columns);


				columns = new System.Data.DataColumn();
				columns.DataType = System.Type.GetType("System.String");
				columns.ColumnName = "QGUnit";
				tblLocal_Products.Columns.Add(columns);


				columns = new System.Data.DataColumn();
				columns.DataType = System.Type.GetType("System.Boolean");
				columns.ColumnName = "AssignedQGUnitYN";
				tblLocal_Products.Columns.Add(columns);
				
				// Save selects on this flag, so only rows touched since loading are written back.
				columns = new System.Data.DataColumn();
				columns.DataType = System.Type.GetType("System.Boolean");
				columns.ColumnName = "RecordModifiedYN";
				tblLocal_Products.Columns.Add(columns);
							
				
				// add databable to data set
				dsData.Tables.Add(tblLocal_Products);


				// Collects (UnitID, Name) pairs added while editing; Save inserts each pair that
				// the database does not already hold.
				System.Data.DataTable tblUnitSynonyms = new System.Data.DataTable("tblUnitSynonyms");
				
				// add columns
				columns = new System.Data.DataColumn();
				columns.DataType = System.Type.GetType("System.Int32");
				columns.ColumnName = "UnitID";
				tblUnitSynonyms.Columns.Add(columns);

				columns = new System.Data.DataColumn();
				columns.DataType = System.Type.GetType("System.String");
				columns.ColumnName = "Name";
				tblUnitSynonyms.Columns.Add(columns);

				// add databable to data set
				dsData.Tables.Add(tblUnitSynonyms);
				


				// Has the same first five columns as tblLocal_Products, so the grid-filling loops
				// can copy fields 0 to 4 by index.
				System.Data.DataTable tblGrid_Products = new System.Data.DataTable("tblGrid_Products");
				
				// add columns
				columns = new System.Data.DataColumn();
				columns.DataType = System.Type.GetType("System.String");
				columns.ColumnName = "UserSku";
				tblGrid_Products.Columns.Add(columns);
				

				columns = new System.Data.DataColumn();
				columns.DataType = System.Type.GetType("System.String");
				columns.ColumnName = "Description";
				tblGrid_Products.Columns.Add(columns);

				columns = new System.Data.DataColumn();
				columns.DataType = System.Type.GetType("System.String");
				columns.ColumnName = "PUnit";
				tblGrid_Products.Columns.Add(columns);


				columns = new System.Data.DataColumn();
				columns.DataType = System.Type.GetType("System.String");
				columns.ColumnName = "QGUnit";
				tblGrid_Products.Columns.Add(columns);


				columns = new System.Data.DataColumn();
				columns.DataType = System.Type.GetType("System.Boolean");
				columns.ColumnName = "AssignedQGUnitYN";
				tblGrid_Products.Columns.Add(columns);
				
				
				// add databable to data set
				dsData.Tables.Add(tblGrid_Products);
			}	
		    
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":Tables", true, true);
			}
		}

		/// <summary>
		/// Returns column 0 of the last tblUnit row whose Name matches, or 0 when nothing matches
		/// or the Select throws.
		/// </summary>
		private int GetUnitID(string strName)
		{
			int iID = 0;
			
			try
			{
				// get synonym id from tblUnit dbase table
				m_strExpr = "Name = '" + strName + "'"; 
				DataRow[] rows = objData.dsData.Tables["tblUnit"].Select(m_strExpr);
				foreach (DataRow row in rows)
				{
					iID = (int) row[0];
				}
				
				return iID;
			}	
		    
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":Get UI", true, true);
			}
			
			return iID;			
		}

		/// <summary>
		/// Returns the PUnit (column 2) of the last local product with that UserSku, or an empty
		/// string when none matches.
		/// </summary>
		private string GetPUnit(string strSku)
		{
			string strUnit  = "";
			string tblName = "tblLocal_Products";
			
			try
			{
				// Doubling each single quote keeps a Sku such as O'Neil from ending the string
				// literal inside the Select filter.
				m_strExpr = "UserSku = '" + strSku.Replace("'", "''") + "'"; 
				DataRow[] rows = dsData.Tables[tblName].Select(m_strExpr);
				foreach (DataRow row in rows)
				{
					strUnit = row[2].ToString();
				}
			}	
		    
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":Get UI", true, true);
			}
			
			return strUnit;			
		}
		
		/// <summary>
		/// "ALL" and "NOT Assigned QGUnit values" go straight to UpdateRecords_Grid. "QG Unit" asks
		/// a second question whose list comes from tblUnit column 2. An empty answer at either step
		/// leaves the grid as it was.
		/// </summary>
		private void FilterRecords()
		{
			string strRecordArea = "";
			ArrayList list = new ArrayList();
			
			try
			{
				list.Add("ALL");
				list.Add("NOT Assigned QGUnit values");
				list.Add("QG Unit");

				strRecordArea = objMisc.displayListbox("Select Filter option", list);
				
				if (strRecordArea.Length == 0)
				{
					return;
				}
				
				// filter by qg unit as well
				if (strRecordArea == "QG Unit")
				{
					string strQGunit = "";
					list.Clear();
					list.TrimToSize();
					foreach (DataRow row in objData.dsData.Tables["tblUnit"].Rows)
					{
						list.Add(row[2]);
					}
					
					strQGunit = objMisc.displayListbox("Select QG Unit", list);
					
					if (strQGunit.Length == 0)
					{
						return;
					}

					UpdateRecords_Grid(strRecordArea, strQGunit);
				}
				
				else
				{
					UpdateRecords_Grid(strRecordArea, "");
				}
			}
			
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":FR", true, true);
			}		
		}
		
		
		/// <summary>
		/// Finds the first grid row whose Sku or Description equals the typed text, then moves the
		/// grid cursor to it. The Select call only checks that a match exists; the loop that
		/// follows finds its position.
		/// </summary>
		private void FindRecord()
		{	
			int row = 0;
			string tblName = "tblGrid_Products";
			string columnName = "";
			string strChoice = "";
			string strSearch = "";
			string strExpr = "";
			DataRow[] rows;
			ArrayList list = new ArrayList();
				
			try
			{
				list.Add("Sku");
				list.Add("Description");

				strChoice = objMisc.displayListbox("Select Column to seach under", list);
				
				if (strChoice.Length == 0)
				{
					return;
				}

				// text prompt
				if (strChoice == "Description")
				{
					strSearch = "Type in Product Description";
					columnName = "Description";
				}
				
				else
				{
					strSearch = "Type in Product Sku";
					columnName = "UserSku";
				}

				strExpr = objMisc.displayStrDialogbox("", strSearch);

				Cursor.Current = Cursors.WaitCursor;
				
				// search for matching record in grid dbase table
				m_strExpr = columnName + " = '" + strExpr + "'";
				
				rows = dsData.Tables[tblName].Select(m_strExpr);

				if (rows.Length == 0)
				{
					m_strMsg = "No matching records found !";
					MessageBox.Show(m_strMsg,"Search", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				
				// get indexed record nr
				foreach (DataRow recrow in dsData.Tables[tblName].Rows)
				{
					string strUnit = recrow[columnName].ToString();
					if (strUnit.ToUpper() == strExpr.ToUpper())
					{
						break;
					}
				
					// row counts the rows passed before the match, so it ends as the zero-based
					// index that the grid's Row property expects. It stays valid after a sort
					// because the search runs over tblGrid_Products in its current order.
					row  = row + 1;
				}

				// jump to matching record
				this.c1GridMain.Row = row;
			}
				
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":Search", true, true);
			}
			
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Rebuilds tblLocal_Products from the shared tblProducts table. Column 18 holds the
		/// unit-assigned flag and column 19 the unit; Save writes the same two positions back.
		/// </summary>
		private void Populate()
		{	
			string tblName = "";
			
			try
			{
				Cursor = Cursors.WaitCursor;
			
				tblName = "tblLocal_Products";
				
				// clear data before repopulating
				dsData.Tables[tblName].Rows.Clear();
		
				System.Data.DataRow recRow;

				bool bUnitAssignedYN = false;
				string strUnit = "NA";
			
				foreach (DataRow row in objData.dsData.Tables["tblProducts"].Rows)
				{	
					bUnitAssignedYN = false;
					strUnit = "NA";

					// set unitYN value
					bUnitAssignedYN = Convert.ToBoolean(row[18].ToString());
					// The flag is parsed from its text form. A value that does not read as True or
					// False throws, which ends the loop early and shows the error from the catch
					// block.
					if (bUnitAssignedYN == true)
					{
						// set new QGUnit value
						strUnit = row[19].ToString();
					}
					
					// populate records
					recRow = dsData.Tables[tblName].NewRow();
					recRow[0] = row[0];
					recRow[1] = row[1];
					recRow[2] = row[2];
					recRow[3] = strUnit;
					recRow[4] = bUnitAssignedYN;
					// Every row starts unmodified; only UpdateRecords_Product and
					// UpdateRecords_Synonyms set this flag to true.
					recRow[5] = false;

					// add row to data table
					dsData.Tables[tblName].Rows.Add(recRow);
				}
			}
			
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":PoP", true, true);
			}
			
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Rebind resets the grid position, so the current row is saved first and restored
		/// afterwards, and the record counter is then refreshed.
		/// </summary>
		private void ReBindGrid()
		{
			try
			{
				int row = this.c1GridMain.Row;
				this.c1GridMain.Rebind(true);
				this.c1GridMain.Row = row;
				SetRecordNavControls();
			}
			
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":BG", true, true);
			}
		}

		/// <summary>
		/// For each local row flagged as modified, writes the flag and unit to the matching shared
		/// tblProducts rows and runs a direct SQL UPDATE. It then inserts each collected synonym
		/// pair that a COUNT query does not find in the database. A failed UPDATE is only logged,
		/// so the loop moves on to the next Sku.
		/// </summary>
		private void Save()
		{	
			string strSku = "";
			string strUnit = "";
			string tblName = "tblLocal_Products";
			
			try
			{
				Cursor = Cursors.WaitCursor;
				tsLabel2.Text = "Saving changes !";
				this.statusStrip1.Refresh();
				
				DataRow[] rows;
				DataRow[] rows2;

				clsLog objLog = new clsLog();
				clsDbase objDbase = new clsDbase();
	
				// get only records with recORDMODIFIED = true 
				m_strExpr = "RecordModifiedYN = True";
				// The Select filter compares a boolean column with the literal True, so rows still
				// holding their initial false are skipped.
				rows = dsData.Tables[tblName].Select(m_strExpr);

				bool unitYN = false;
				
				foreach(DataRow row in rows)
				{
					strSku = row[0].ToString();
					strUnit = row[3].ToString();
					unitYN = Convert.ToBoolean(row[4].ToString());
				
					// format fields for single or double quotes
					if (objMisc.testStringForSingleDoubleQuotes(strSku))
					{
						strSku = objMisc.format_string(strSku, 1);
					}
			
					if (objMisc.testStringForSingleDoubleQuotes(strUnit))
					{
						strUnit = objMisc.format_string(strUnit, 1);
					}


					// get modified record from source data table

					// match dbase record to grid record
					m_strExpr = "Sku = '" + strSku + "'";
					// The shared table names its key column Sku, not UserSku as in the local
					// tables. The Sku used here is the quote-formatted value built just above.
					rows2 = objData.dsData.Tables["tblProducts"].Select(m_strExpr);
					foreach (DataRow row2 in rows2)
					{
						// match dbase record to grid record
						row2[18] = unitYN;
						row2[19] = strUnit;
					}

				
					// post direct to dbase
					m_strSQL = "UPDATE tblP SET ";
					// Concatenating a bool inserts the text True or False into the SQL statement.
					m_strSQL += "UnitAssignedYN = " + unitYN + ", ";
					m_strSQL += "QG_PUnit = '" + strUnit + "' ";
					m_strSQL += "WHERE Sku = '" + strSku + "'";
					if (!objDbase.runQueryAccess_updateDbaseTableRecord(m_strSQL))
					{
						objLog.writeMessageToFile("Error Updating Unit value on Sku " + strSku, MSG_TITLE + ":Save", true);
					}
					
					tsLabel2.Text = "Updating Sku " + strSku;
					this.statusStrip1.Refresh();

				}
				
				
				// save new tblUnitSynonyms records if any
				if (dsData.Tables["tblUnitSynonyms"].Rows.Count > 0)
				{
					int iUnitID;
					string strPUnit = "";
		
					foreach (DataRow row in dsData.Tables["tblUnitSynonyms"].Rows)
					{
						iUnitID = (int) row[0];
						strPUnit = row[1].ToString();
				
						// format fields for single or double quotes
						if (objMisc.testStringForSingleDoubleQuotes(strPUnit))
						{
							strPUnit = objMisc.format_string(strPUnit, 1);
						}
				
						// Checking the database first means a synonym already stored is not
						// inserted twice, even though the local table keeps its rows after a save.
						m_strSQL = "SELECT COUNT(*)";
						m_strSQL += " FROM tblUnitSynonyms";
						m_strSQL += " WHERE tblUnitSynonyms.ID = " + iUnitID + " AND tblUnitSynonyms.Name = '" + strPUnit + "'"; 
				
						int iRecCount;
						iRecCount = objDbase.runQueryAccess_testForRecord(m_strSQL);
				
						if (iRecCount == 0)
						{
							m_strSQL = "INSERT INTO tblUnitSynonyms ";
							m_strSQL += "VALUES (";
							m_strSQL += iUnitID + ", ";
							m_strSQL += "'" + strPUnit + "'";
							m_strSQL += ")";

							objDbase.runQueryAccess_updateDbaseTableRecord(m_strSQL);
						}

						tsLabel2.Text = "Updating Unit Synonym records !";
						this.statusStrip1.Refresh();

					}
				}
				
				
				// Reached only if no exception occurred, so a failed save keeps the close prompt
				// active.
				recordsModifiedYN = false;
			}	
		
			catch (System.Exception excep)
			{
				m_strMsg = excep.Message + "Last updated record = " + strSku;
				objMisc.displayMessage (m_strMsg, MSG_TITLE + ":Save", true, true);
			}
			
			finally
			{
				Cursor = Cursors.Default;
				tsLabel2.Text = "Records not assigned a QG Unit value marked as NA";
				this.statusStrip1.Refresh();
			}
			
		}
		
		/// <summary>
		/// Reorders only tblGrid_Products; tblLocal_Products keeps its load order, so a later
		/// filter rebuilds the grid unsorted.
		/// </summary>
		private void SortRecords()
		{	
			string strChoice = "";
			string tblName = "tblGrid_Products";
			DataRow[] rows;
			ArrayList list = new ArrayList();

			try
			{
				list.Add("Sku Ascending");
				list.Add("Sku Descending");
				list.Add("Description Ascending");
				list.Add("Description Descending");

				strChoice = objMisc.displayListbox("Select Sort option", list);
				
				if (strChoice.Length == 0)
				{
					return;
				}
				
				Cursor = Cursors.WaitCursor;
				
				// Sorting works from a copy because clearing the live table would detach the very
				// rows that are being imported back.
				System.Data.DataTable newTable = dsData.Tables[tblName].Copy();
				
				switch (strChoice)
				{
					case "Sku Ascending":
						m_strSort = "UserSku Asc";
						break;

					case "Sku Descending":
						m_strSort = "UserSku Desc";
						break;
				
					case "Description Ascending":
						m_strSort = "Description Asc";
						break;
						
					case "Description Descending":
						m_strSort = "Description Desc";
						break;
				}
				
				// clear blank records
				m_strExpr = "UserSku <> ''";

				// sort grid
				rows = newTable.Select(m_strExpr,m_strSort);
				
				// The filter drops rows with a blank UserSku. If no row passes, the table is left
				// unchanged rather than emptied.
				if (rows.Length > 0)
				{
					// empty table of data
					dsData.Tables[tblName].Rows.Clear();
		
					// Populate table with sorted data
					foreach (DataRow row in rows)
					{
						dsData.Tables[tblName].ImportRow(row);
					}

					ReBindGrid();
				}
			}
			
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":SR", true, true);
			}
			
			finally
			{
				Cursor = Cursors.Default;
			}
		}
		
		/// <summary>
		/// Shows the one-based position, for example grid Row 2 of 10 rows as "Record 3 of 10", or
		/// "Record 0 of 0" when the grid table is empty.
		/// </summary>
		private void SetRecordNavControls()
		{
			string strCurrRecNo = "";
			string strMaxRecNo = "";
			string tblName = "tblGrid_Products";
			
			try
			{
				if (dsData.Tables[tblName].Rows.Count == 0)
				{
					strCurrRecNo = "0";
					strMaxRecNo  = "0";
				}

				else
				{
					strCurrRecNo = (this.c1GridMain.Row + 1).ToString();
					strMaxRecNo = (dsData.Tables[tblName].Rows.Count).ToString();
				}
				
				this.tsLabel1.Text = "Record " + strCurrRecNo + " of " + strMaxRecNo;
			}	

			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":SRNC", true, true);
			}	
		}

		/// <summary>
		/// Refills tblGrid_Products from tblLocal_Products by copying fields 0 to 4 of the selected
		/// rows. Binding is suspended while rows are added and then resumed before the rebind.
		/// </summary>
		private void UpdateRecords_Grid(string strFilter, string str2ndryFilter)
		{
			string tblName = "tblGrid_Products";

			try
			{
				Cursor = Cursors.WaitCursor;
			
				// clear data before repopulating
				dsData.Tables[tblName].Rows.Clear();

				// suspend data flow
				this.c1GridMain.SuspendBinding();

				// "NOT Assigned QGUnit values" keeps rows whose flag is false, and "QG Unit" keeps
				// rows whose unit equals str2ndryFilter.
				switch (strFilter)
				{
					case "NOT Assigned QGUnit values":
						m_strExpr = "AssignedQGUnitYN = False"; 
						DataRow[] rows = dsData.Tables["tblLocal_Products"].Select(m_strExpr);
						foreach (DataRow row in rows)
						{
							DataRow recRow = dsData.Tables[tblName].NewRow();
							recRow[0] = row[0];
							recRow[1] = row[1];
							recRow[2] = row[2];
							recRow[3] = row[3];
							recRow[4] = row[4];

							// add row to data table
							dsData.Tables[tblName].Rows.Add(recRow);
						}		
						break;    
		
						// filter by qg unit as well
					case "QG Unit":
						m_strExpr = "QGUnit = '" + str2ndryFilter + "'"; 
						rows = dsData.Tables["tblLocal_Products"].Select(m_strExpr);
						foreach (DataRow row in rows)
						{
							DataRow recRow = dsData.Tables[tblName].NewRow();
							recRow[0] = row[0];
							recRow[1] = row[1];
							recRow[2] = row[2];
							recRow[3] = row[3];
							recRow[4] = row[4];

							// add row to data table
							dsData.Tables[tblName].Rows.Add(recRow);
						}		
						break;    
		
						// ALL
					default:
						// The default case handles "ALL" and any other filter string by copying
						// every local row.
						foreach (DataRow row in dsData.Tables["tblLocal_Products"].Rows)
						{
							// populate records
							DataRow recRow = dsData.Tables[tblName].NewRow();
							recRow[0] = row[0];
							recRow[1] = row[1];
							recRow[2] = row[2];
							recRow[3] = row[3];
							recRow[4] = row[4];

							// add row to data table
							dsData.Tables[tblName].Rows.Add(recRow);
						}

						break;
				}

				// restore data flow
				this.c1GridMain.ResumeBinding();

				// ReBindGrid runs after ResumeBinding so the grid reads the refilled table and the
				// record counter matches the new row count.
				ReBindGrid();
			}
			
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":UR_G", true, true);
			}
			
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Sets the unit on every local row with that UserSku and marks them assigned and modified,
		/// which is what Save selects on.
		/// </summary>
		private void UpdateRecords_Product(string strSku, string strQGunit)
		{
			string tblName = "tblLocal_Products";

			try
			{
				// find matching record
						
				m_strExpr = "UserSku = '" + strSku.Replace("'", "''") + "'"; 
				DataRow[] rows = dsData.Tables[tblName].Select(m_strExpr);
				
				foreach (DataRow row in rows)
				{
					row[3] = strQGunit;
					row[4] = true;
					row[5] = true;
				}
			}	
			
			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":UR_P", true, true);
			}
		}

		/// <summary>
		/// Adds the (unit ID, PUnit) pair to both the local and the shared tblUnitSynonyms table
		/// when it is missing, then offers to apply the unit to every product sharing that PUnit.
		/// </summary>
		private void UpdateRecords_Synonyms(int iUnitID, string strPUnit, string strQGunit)
		{
			string tblName = "tblUnitSynonyms";
			
			try
			{
				m_strExpr = "UnitID = " + iUnitID + " AND Name = '" + strPUnit + "'";
				DataRow[] rows = dsData.Tables[tblName].Select(m_strExpr);
				// The existence check keeps one local row per pair, so choosing the same unit for
				// several products with the same PUnit does not queue duplicate inserts for Save.
				if (rows.Length == 0)
				{
					DataRow row = dsData.Tables[tblName].NewRow();
					row[0] = iUnitID;
					row[1] = strPUnit;
					dsData.Tables[tblName].Rows.Add(row);
				}

				m_strExpr = "ID = " + iUnitID + " AND Name = '" + strPUnit + "'";
				// The shared table names its ID column ID, while the local table uses UnitID.
				rows = objData.dsData.Tables[tblName].Select(m_strExpr);
				if (rows.Length == 0)
				{
					DataRow row = objData.dsData.Tables[tblName].NewRow();
					row[0] = iUnitID;
					row[1] = strPUnit;
					objData.dsData.Tables[tblName].Rows.Add(row);
				}
				
				// update other records similar to current record as well ?
				m_strExpr = "PUnit = '" + strPUnit + "'"; 
				rows = dsData.Tables["tblLocal_Products"].Select(m_strExpr);
				
				// The current product is itself among these rows, so more than one match means
				// other products share this PUnit. Answering No skips those products, but the
				// synonym added above remains.
				if (rows.Length  > 1)
				{	
					m_strMsg = "There are other records with the same PUnit value.";
					m_strMsg += "\nAssign the QG Unit value to these records as well ?";
					m_strMsg += "\n\nClick YES to update other records";
					m_strMsg += "\nClick NO to update current record only";

					DialogResult result;
					result = MessageBox.Show(m_strMsg, "Change Unit", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					
					if (result == DialogResult.No)
					{
						return;
					}
				
					foreach (DataRow row in rows)
					{
						row[3] = strQGunit; 						
						row[4] = true; 						
						row[5] = true; 						
					}

					// update data source grid
					m_strExpr = "PUnit = '" + strPUnit + "'"; 
					// The grid table has no RecordModifiedYN column, so only the unit and assigned
					// flag are set here; the local rows above carry the modified flag.
					rows = dsData.Tables["tblGrid_Products"].Select(m_strExpr);
					
					foreach (DataRow row in rows)
					{
						row[3] = strQGunit; 						
						row[4] = true; 						
					}
					
				}
			}	

			catch (System.Exception excep)
			{
				objMisc.displayMessage (excep.Message, MSG_TITLE + ":UR_S", true, true);
			}
		}

		#endregion

	}
}
