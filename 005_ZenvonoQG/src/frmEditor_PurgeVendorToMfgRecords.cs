/*
 * Lets the user view vendor-to-manufacturer SKU mappings, filter them by manufacturer and delete
 * the chosen ones from the database. On load, the code builds two in-memory tables with the same
 * columns, binds the grid to the display table and fills the source table from the database. The
 * combo box's selection drives UpdateGrid, which copies the source rows that match the filter into
 * the display table and rebinds the grid. Deleting runs SQL DELETE statements, either one per
 * selected row or a single one for the whole filter. After that it reloads both tables and logs
 * how many records were purged.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG 
{
    public partial class frmEditor_PurgeVendorToMfgRecords : System.Windows.Forms.Form
    {
		//=======
		//PURPOSE:  Allow User to view and purge VENDOR TO MFG SKU database records.
		//=======
		#region Class Level Declarations
		
		private const string MSG_TITLE = "fPurgeVMS";
		/// <summary>
		/// Set by Select All and cleared by Unselect All or after a purge. While true,
		/// Records_Delete issues one DELETE for the whole current filter instead of one per row.
		/// </summary>
		private bool m_AllRecordsSelectedYN;
		private string m_strMsg;		
		private string m_strExpr;
        private string m_strSort;
        private string m_strSQL;
        /// <summary>
        /// Holds the source table loaded from the database and the display table the grid is bound
        /// to.
        /// </summary>
        private DataSet objDS;
		private Misc objMisc;
#endregion

		public frmEditor_PurgeVendorToMfgRecords()
        {
            //This call is required by the Designer.
            InitializeComponent();		
			
			objMisc = new Misc();
			objDS = new DataSet();
		}

        private void frmEditor_PurgeRecords_Load(System.Object sender, System.EventArgs e)
		{
			// The order matters: the tables must exist before the grid can bind to the display
			// table, and Populate fills the source table that UpdateGrid later filters.
			m_AllRecordsSelectedYN = false;

			CreateTables();
			Bind();

			Populate();
		}

		private void cboFilterByCategory_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			UpdateGrid();
		}

		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			if (objDS.Tables["tblGrid"].Rows.Count == 0)
				return;

			// Row indexes in the display table match grid row positions, so selecting indexes 0 to
			// Count-1 selects every row the grid shows.
			for (int x = 0; x <= objDS.Tables["tblGrid"].Rows.Count - 1; x++)
			{
				c1Grid.SelectedRows.Add(x);
			}
            //-----------
			m_AllRecordsSelectedYN = true;
		}

		private void btnUnSelectAll_Click(object sender, System.EventArgs e)
		{
			c1Grid.SelectedRows.Clear();

            //-----------
			m_AllRecordsSelectedYN = false;
		}

		private void tsBtnDelete_Click(System.Object sender, System.EventArgs e)
		{
			Records_Delete();
		}

		private void c1Grid_UnboundColumnFetch(object sender, UnboundColumnFetchEventArgs e)
		{
			//INFO: 
			//Parsing occurs here when fetching items from the table (this is when the grid is rebound)

			string strTableName = "tblGrid";

			try
			{
				// Columns are matched by caption and values are read by position, so this relies
				// on the column order set in CreateTables (0 MfgSku, 2 SupplierSku). Captions not
				// listed are left unfilled.
				switch (c1Grid.Columns[e.Col].Caption)
				{
					case "Vendor Sku":
						e.Value = objDS.Tables[strTableName].Rows[e.Row].ItemArray[2].ToString();
						break;
					case "Mfg Sku":
						e.Value = objDS.Tables[strTableName].Rows[e.Row].ItemArray[0].ToString();
						break;
				}
			}
			catch (System.Exception ex)
			{
				objMisc.displayMessage(ex.Message, MSG_TITLE + ":c1G UCF", true, true);
			}
		}

		private void Bind()
		{
			string strTableName = "";

			try
			{
				strTableName = "tblGrid";

                // The grid is bound to the display table and not the source table, so it only ever
                // shows the filtered copy that UpdateGrid builds.
                c1Grid.SetDataBinding(objDS, objDS.Tables[strTableName].TableName, true);
			}
			catch (System.Exception ex)
			{
				objMisc.displayMessage(ex.Message, MSG_TITLE + ":B", true, true);
			}
		}

		private void CreateTables()
		{
			//Adds the source and grid tables to the dataset

			//===============
			DataTable objTable;

			try
			{
				// The null checks stop a second call from adding a table with the same name twice.
				if ((objDS.Tables["tblMfgToSupplierSkus"] == null))
				{
					objTable = new DataTable("tblMfgToSupplierSkus");
					// Code elsewhere reads columns by index, so this order (MfgSku, MfgName,
					// SupplierSku) must stay the same in both tables.
					objTable.Columns.Add(new System.Data.DataColumn("MfgSku", typeof(System.String)));
					objTable.Columns.Add(new System.Data.DataColumn("MfgName", typeof(System.String)));
					objTable.Columns.Add(new System.Data.DataColumn("SupplierSku", typeof(System.String)));
					objDS.Tables.Add(objTable);
				}
				//---------------
				if ((objDS.Tables["tblGrid"] == null))
				{
					objTable = new DataTable("tblGrid");
					objTable.Columns.Add(new System.Data.DataColumn("MfgSku", typeof(System.String)));
					objTable.Columns.Add(new System.Data.DataColumn("MfgName", typeof(System.String)));
					objTable.Columns.Add(new System.Data.DataColumn("SupplierSku", typeof(System.String)));
					objDS.Tables.Add(objTable);
				}
			}
			catch (System.Exception ex)
			{
				objMisc.displayMessage(ex.Message, MSG_TITLE + ":CT", true, true);
			}
		}

		private void Populate()
		{
			// Counts the steps reached, so an error message can report which step failed.
			int intProcess = 1;
            Cursor.Current = Cursors.WaitCursor;

			try
			{                
                string strTableName;
                DataRow[] arrDataRow;

                clsDB_SQL objDBSQL = new clsDB_SQL();

                strTableName = "tblMfgToSupplierSkus";
                objDS.Tables[strTableName].Rows.Clear();
                m_strSQL = "SELECT * FROM " + strTableName;
                // A failed load only shows a message. Execution goes on with whatever rows the
                // table holds.
                if (!objDBSQL.PopulateTable(m_strSQL, strTableName, objDS))
                {
                    m_strMsg = "Error on Process #" + intProcess;
                    objMisc.displayMessage(m_strMsg, MSG_TITLE + ":PoP", true, true);
                }
                intProcess = intProcess + 1;

                cboFilterByCategory.Items.Clear();
                cboFilterByCategory.Items.Add("ALL");
                cboFilterByCategory.Items.Add("Not Assigned");

                // Manufacturer names are taken only from rows with a non-empty SupplierSku, sorted
                // by name. Blank names are skipped and each name is added once, so a list with
                // rows Acme, Acme, Beta gives ALL, Not Assigned, Acme, Beta.
                m_strExpr = "SupplierSku <> ''";
                m_strSort = "MfgName ASC";
                arrDataRow = objDS.Tables[strTableName].Select(m_strExpr, m_strSort);
                foreach (DataRow r in arrDataRow)
                {
                    string strMfg = r[1].ToString();

                    if (!string.IsNullOrEmpty(strMfg))
                    {
                        int intIdx = cboFilterByCategory.Items.IndexOf(strMfg);
                        if (intIdx == -1)
                        {
                            cboFilterByCategory.Items.Add(strMfg);
                        }
                    }
                }

                // Clearing the items leaves no selection, so choosing index 0 here changes the
                // selection. That change raises SelectedIndexChanged, which rebuilds the grid
                // through UpdateGrid.
                if (cboFilterByCategory.Items.Count > 0)
                    cboFilterByCategory.SelectedIndex = 0;
			}
			catch (System.Exception ex)
			{
				m_strMsg = ex.Message + "\nError on Process " + intProcess;
				objMisc.displayMessage(m_strMsg, MSG_TITLE + ":PoP", true, true);
			}
            finally
            {
                Cursor.Current = Cursors.Default;
            }
		}

        private void Records_Delete()
        {
            long lngAffected = 1;
            string strTableName = "tblGrid";

            try
            {
                if (c1Grid.SelectedRows.Count == 0)
                {
                    m_strMsg = "No records selected.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Purge", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                m_strMsg = "Warning !";
                m_strMsg = m_strMsg + "\nPurging will PERMANTLY remove records from database";
                m_strMsg = m_strMsg + "\n\nPress Yes to Continue";
                m_strMsg = m_strMsg + "\nNo to Cancel operation";
                DialogResult res = MessageBox.Show(m_strMsg, "Purge", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.No)
                    return;

                // If the user changed the selection by hand after Select All, the counts differ
                // and the purge falls back to deleting row by row.
                if (objDS.Tables[strTableName].Rows.Count != c1Grid.SelectedRows.Count)
                {
                    m_AllRecordsSelectedYN = false;
                }

                this.Cursor = Cursors.WaitCursor;

                clsDB_SQL objDBSQL = new clsDB_SQL();
                string strCount = c1Grid.SelectedRows.Count.ToString();

                if (m_AllRecordsSelectedYN == true)
                {
                    string strMfg = this.cboFilterByCategory.Text;
                    // In this branch the DELETE follows the filter, not the grid rows. It matches
                    // the same conditions UpdateGrid uses, so it removes every database row under
                    // that filter.
                    if (strMfg.ToUpper() == "ALL")
                    {
                        m_strSQL = "DELETE FROM tblMfgToSupplierSkus WHERE tblMfgToSupplierSkus.SupplierSku <> ''";
                    }
                    else if (strMfg == "Not Assigned")
                    {
                        m_strSQL = "DELETE FROM tblMfgToSupplierSkus WHERE tblMfgToSupplierSkus.MfgName = ''";
                    }
                    else
                    {
                        strMfg = objMisc.format_string(strMfg, 1);
                        m_strSQL = "DELETE FROM tblMfgToSupplierSkus WHERE tblMfgToSupplierSkus.MfgName = '" + strMfg + "'";
                    }
                    objDBSQL.ExecuteNonQuery(m_strSQL);
                    // With all rows selected, the reported count is the number of grid rows and
                    // not a count returned by the database.
                    lngAffected = c1Grid.SelectedRows.Count;
                }
                else
                {
                    // The selected indexes point into the display table. Rows must be read before
                    // Populate and UpdateGrid rebuild it.
                    foreach (int Idx in c1Grid.SelectedRows)
                    {
                        string strMfgSku = objDS.Tables[strTableName].Rows[Idx][0].ToString();
                        string strMfg = objDS.Tables[strTableName].Rows[Idx][1].ToString();
                        string strSupplierSku = objDS.Tables[strTableName].Rows[Idx][2].ToString();

                        strMfgSku = objMisc.format_string(strMfgSku, 1);
                        strMfg = objMisc.format_string(strMfg, 1);
                        strSupplierSku = objMisc.format_string(strSupplierSku, 1);

                        // Each row is deleted by matching all three columns, after each value has
                        // passed through objMisc.format_string.
                        m_strSQL = "DELETE FROM tblMfgToSupplierSkus WHERE tblMfgToSupplierSkus.MfgSku = '" + strMfgSku;
                        m_strSQL = m_strSQL + "' AND tblMfgToSupplierSkus.MfgName = '" + strMfg;
                        m_strSQL = m_strSQL + "' AND tblMfgToSupplierSkus.SupplierSku = '" + strSupplierSku + "'";
                        objDBSQL.ExecuteNonQuery(m_strSQL);

                        this.tsLabel1.Text = "Deleting record " + lngAffected + " of " + strCount;
                        this.statusStrip1.Refresh();
                        lngAffected = lngAffected + 1;
                    }
                    // The counter starts at 1 so the status text reads "1 of N". With 3 rows it
                    // ends at 4, and taking 1 away gives 3 deleted.
                    lngAffected = lngAffected - 1;
                }
                // Populate reloads the source table and the combo list after the deletes.
                // UpdateGrid then refreshes the display table from that data.
                Populate();
                UpdateGrid();

                m_AllRecordsSelectedYN = false;

                clsLog objLog = new clsLog();
                m_strMsg = lngAffected + " VendorToMfg Sku records PURGED";
                objLog.writeMessageToFile(m_strMsg, "Purge", false);
            }
            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":RD", true, true);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void UpdateGrid()
        {
            string strTableName = "tblGrid";
            string strMfg = "";
            
            try
            {
                this.Cursor = Cursors.WaitCursor;
                
                // Clear removes only the rows and keeps the columns that the grid binding depends
                // on.
                objDS.Tables[strTableName].Clear();                                                   

                strMfg = cboFilterByCategory.Text;
                // An empty selection is treated the same as ALL.
                if (string.IsNullOrEmpty(strMfg) || strMfg == "ALL")
                {
                    m_strExpr = "SupplierSku <> ''";
                }
                else if (strMfg == "Not Assigned")
                {
                    m_strExpr = "MfgName = ''";
                }
                else
                {
                    // Single quotes in a manufacturer name are doubled so the name stays a valid
                    // literal inside the Select expression. For example, O'Neil becomes MfgName =
                    // 'O''Neil'.
                    m_strExpr = "MfgName = '" + strMfg.Replace("'", "''") + "'";
                }

                c1Grid.SuspendLayout();
                // BeginLoadData suspends notifications and index upkeep while rows are copied.
                // EndLoadData turns them back on once all rows are in.
                objDS.Tables[strTableName].BeginLoadData();
                DataRow objDataRow;

                DataRow[] arrDataRow = objDS.Tables["tblMfgToSupplierSkus"].Select(m_strExpr);
                foreach (DataRow r in arrDataRow)
                {
                    objDataRow = objDS.Tables[strTableName].NewRow();
                    objDataRow[0] = r[0];
                    objDataRow[1] = r[1];
                    objDataRow[2] = r[2];

                    objDS.Tables[strTableName].Rows.Add(objDataRow);
                }

                objDS.Tables[strTableName].EndLoadData();
                c1Grid.ResumeLayout();
                // Rebind makes the grid fetch its unbound columns again through
                // c1Grid_UnboundColumnFetch.
                c1Grid.Rebind(true); //must rebind so that data appears!
                
                this.tsLabel1.Text = "Total records: " + arrDataRow.Length.ToString();

            }
            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":UG", true, true);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
	}
}
