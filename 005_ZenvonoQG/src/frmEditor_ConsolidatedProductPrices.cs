/*
 * Dialog that folds a quote's product lines into one row per Sku, lets the user change a Sku or
 * its retail price in the grid, and copies the changes back into the quote table when it closes.
 * The constructor keeps a reference to the caller's DataTable, so write-backs change the caller's
 * rows directly. On Load the private table tblGrid_Products is created, bound and filled. The grid
 * then reads cells through UnboundColumnFetch and reports edits through BeforeColUpdate, which
 * stores them with change flags. FormClosing hands the flagged rows to UpdateQuoteRecords.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;
using System.Xml.Xsl;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
	public partial class frmEditor_ConsolidatedProductPrices : Form
	{
		private const string MSG_TITLE = "F_CPP";
		private string m_strMsg;
		private string m_strExpr;
		private string m_strSort;

		private DataTable objTable_QuoteProducts;

		private Misc objMsg;
		private clsQuote objQuote;
		private DataSet objDS;

		/// <summary>
		/// Reset to false on Load and set to true only by UpdateQuoteRecords after it finds at
		/// least one flagged row, so the caller can tell whether the quote table was changed.
		/// </summary>
		public bool RecordsModifiedYN;

		public frmEditor_ConsolidatedProductPrices(DataTable objTable_QuoteProducts, clsQuote objQuote)
		{
			InitializeComponent();

			objMsg = new Misc();
			objDS = new DataSet();

			this.objTable_QuoteProducts = objTable_QuoteProducts;
			this.objQuote = objQuote;
		}

		#region commands
		private void frmEditor_ConsolidatedProductPrices_Load(object sender, EventArgs e)
		{
			// The table has to exist before Bind looks it up by name, and Populate's Rebind needs
			// the binding in place.
			CreateTables();
			Bind();

			Populate();
			RecordsModifiedYN = false;
		}

		private void frmEditor_ConsolidatedProductPrices_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs on every close, whether from the Close button or the window's own close, so
			// edits are applied without a separate save step.
			UpdateQuoteRecords();
		}

		private void tsBtnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void c1Grid_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
		{
			string tableName = "tblGrid_Products";
			try {
				// When the grid reports more rows than the private table holds, the edit returns
				// without touching the table.
				if (c1Grid.RowCount > objDS.Tables[tableName].Rows.Count) { return; }		// nothing there

				if (e.Cancel) {
					e.Cancel = false;
					c1Grid.Columns[e.ColIndex].Value = e.OldValue;
				}

				// workout which column is being edited
				string strCaption = c1Grid.Columns[e.ColIndex].Caption;
				
				string strOldValue;
				string strNewValue;
				double dbNewValue;
				// Only Sku and Retail are acted on; edits under any other caption leave the
				// private table unchanged.
				switch (strCaption) {
					case "Sku":
						strOldValue = e.OldValue.ToString();
						strNewValue = c1Grid.Columns[strCaption].Value.ToString();
						if (String.IsNullOrEmpty(strNewValue)) {					// must enter a value
							e.Cancel = false;
							c1Grid.Columns[e.ColIndex].Value = e.OldValue;
							return;
						}
						if (strNewValue == strOldValue) {							// nothing changed
							e.Cancel = false;
							c1Grid.Columns[e.ColIndex].Value = e.OldValue;
						}
						// The mapping test uses the old code, the one the quote lines still carry.
						if (IsMapped(strOldValue)) {								// cannot change a Sku which has been mapped
							m_strMsg = "Cannot modify Mapped Skus.\nOperation Cancelled !";
							MessageBox.Show(m_strMsg, "Modify record", MessageBoxButtons.OK);
							e.Cancel = false;
							c1Grid.Columns[e.ColIndex].Value = e.OldValue;
							return;
						}
						// update dataset
						objDS.Tables[tableName].Rows[c1Grid.Row][1] = strNewValue;
						// The grid row index is used directly as the table row index; this holds
						// because sorting and filtering are turned off on the grid and rows are
						// added in order.
						// Column 8 keeps the code the quote lines carry now, because
						// UpdateQuoteRecords looks them up by this old code and not by the new
						// one. A second change of the same row leaves it as it is.
						if (!(bool)objDS.Tables[tableName].Rows[c1Grid.Row][7]) {
							objDS.Tables[tableName].Rows[c1Grid.Row][8] = strOldValue;
						}
						objDS.Tables[tableName].Rows[c1Grid.Row][7] = true;			// changed Sku flag
						break;
					case "Retail":
						// The value just typed becomes the new retail price. Text that is not a
						// number throws and is shown as an error by the catch below.
						dbNewValue = Convert.ToDouble(c1Grid.Columns[strCaption].Value.ToString());

						// Example: typing 12.50 stores 12.5 in Retail and sets the price flag, so
						// UpdateQuoteRecords later reprices every quote line found under this
						// row's column 8 code.
						objDS.Tables[tableName].Rows[c1Grid.Row][5] = dbNewValue;	// Retail
						objDS.Tables[tableName].Rows[c1Grid.Row][6] = true;			// changed price flag
						c1Grid.Rebind(true);
						break;
				}
			}
			catch (Exception exc) {
				objMsg.displayMessage(exc.Message, MSG_TITLE + ":c1g BCU", true, true);
			}
		}

		private void c1Grid_UnboundColumnFetch(object sender, UnboundColumnFetchEventArgs e)
		{
			string tableName = "tblGrid_Products";
			try {
				// Cells are read by caption: Sku, Description, Qty, Unit and Retail come from
				// table columns 1 to 5 of the row at the grid's row index; any other caption
				// leaves e.Value unset.
				string strCaption = c1Grid.Columns[e.Col].Caption;
				switch (strCaption) {
					case "Sku":
						e.Value = objDS.Tables[tableName].Rows[e.Row].ItemArray[1].ToString();
						break;
					case "Description":
						e.Value = objDS.Tables[tableName].Rows[e.Row].ItemArray[2].ToString();
						break;
					case "Qty":
						e.Value = objDS.Tables[tableName].Rows[e.Row].ItemArray[3].ToString();
						break;
					case "Unit":
						e.Value = objDS.Tables[tableName].Rows[e.Row].ItemArray[4].ToString();
						break;
					case "Retail":
						e.Value = objDS.Tables[tableName].Rows[e.Row].ItemArray[5].ToString();
						break;
				}
			}
			catch (Exception exc) {
				objMsg.displayMessage(exc.Message, MSG_TITLE + ":c1g UCF", true, true);
			}
		}
		#endregion

		#region procedures
		private void Bind()
		{
			string tableName = "";
			try {
				tableName = "tblGrid_Products";
				c1Grid.SetDataBinding(objDS, objDS.Tables[tableName].TableName, true);
			}
			catch (Exception exc) {
				objMsg.displayMessage(exc.Message, MSG_TITLE + ":Bind", true, true);
			}
		}
	
		private void ClearTable(string strTableName)
		{
			try {
				// Only rows are removed, and the columns stay for Populate to refill. A missing
				// table gives null from the Tables indexer and is skipped.
				if (objDS.Tables[strTableName] != null) {
					objDS.Tables[strTableName].Rows.Clear();
				}
			}
			catch (Exception exc) {
				objMsg.displayMessage(exc.Message, MSG_TITLE + ":CT", true, true);
			}
		}

		private void CreateTables()
		{
			DataTable objTable;
			DataColumn objCol;

			try {
				// The check keeps a second call from adding a duplicate table. Other methods reach
				// these columns by index: 1 Sku, 5 Retail, 6 and 7 the price and Sku flags, 8
				// NewSku.
				if (objDS.Tables["tblGrid_Products"] == null) {								// products listing
					objTable = new DataTable("tblGrid_Products");
					objCol = objTable.Columns.Add("UID", typeof(System.Int32));
					objCol = objTable.Columns.Add("Sku", typeof(System.String));
					objCol = objTable.Columns.Add("Description", typeof(System.String));
					objCol = objTable.Columns.Add("Qty", typeof(System.Double));
					objCol = objTable.Columns.Add("Unit", typeof(System.String));
					objCol = objTable.Columns.Add("Retail", typeof(System.Double));
					objCol = objTable.Columns.Add("PriceModifiedYN", typeof(System.Boolean));
					objCol = objTable.Columns.Add("SkuModifiedYN", typeof(System.Boolean));
					objCol = objTable.Columns.Add("NewSku", typeof(System.String));
					objDS.Tables.Add(objTable);
				}
			}
			catch (Exception exc) {
				objMsg.displayMessage(exc.Message, MSG_TITLE + ":CT", true, true);
			}
		}

		private bool IsMapped(string strSku)
		{
			bool bMappedYN = false;
			int i;
			string strSupplier;
			try {

				// The loop runs for i = 1, 2 and 3 and returns false at the first supplier for
				// which TestForMappedSku reports no mapping. True comes back only when every pass
				// reports a mapping. After an exception, the last result is returned.
				for (i = 1; i < 4; i++) {
					strSupplier = "";
					switch (i) {
						case 0:
							strSupplier = "ENVISIONEER";
							break;
						case 1:
							strSupplier = "ZENVONO DESIGNTOOLS";
							break;
						case 2:
							strSupplier = "ZENVONOTAKEOFF";
							break;
					}

					bMappedYN = objQuote.TestForMappedSku(objMsg.format_string(strSku, 1), strSupplier);
					if (!(bMappedYN)) {
						return false;												// Sku not mapped yet
					}
				}
			}
			catch (Exception exc) {
				objMsg.displayMessage(exc.Message, MSG_TITLE + ":IM", true, true);
			}
			return bMappedYN;
		}

		private void Populate()
		{
			int intSequence = 1;
			string strSku = "";
			string strTableName = "tblGrid_Products";							// the grid's binding source
			ArrayList arl_Skus = new ArrayList();
			DataRow[] objRows;

			try {
				Cursor.Current = Cursors.WaitCursor;
				ClearTable(strTableName);

				// Comment lines and lines with no Sku are left out. Sorting by Sku puts the grid
				// rows in ascending Sku order.
				m_strExpr = "CommentRecordYN = False AND ProductSku <> ''";
				m_strSort = "ProductSku Asc";
				objRows = objTable_QuoteProducts.Select(m_strExpr, m_strSort);

				foreach (DataRow objRow in objRows) {								// build arrayList of unique Skus
					strSku = objRow[1].ToString();
					// IndexOf compares exact strings, so codes that differ only in letter case or
					// spacing become separate entries.
					int findindex = arl_Skus.IndexOf(strSku);
					if (findindex == -1) {
						arl_Skus.Add(strSku);
					}
				}

				foreach (string strUniqueSku in arl_Skus) {
					double dbQty = 0.0;
					double dbPrice = 0.0;
					string strDescription = "";
					string strUnit = "";

					strSku = strUniqueSku;
					string strEditedSku = objMsg.format_string(strSku, 1);
					m_strExpr = "ProductSku = '" + strEditedSku + "'";
					objRows = objTable_QuoteProducts.Select(m_strExpr);
					if (objRows.Length > 0) {
						strDescription = objRows[0][2].ToString();
						// Description, price and unit come from the first quote line with this
						// code; only the quantity is combined over all of them.
						dbPrice = (double)objRows[0][6];
						strUnit = objRows[0][7].ToString();
						foreach (DataRow objRow in objRows) {
							// Example: three lines of the same Sku with quantities 2, 3 and 5 give
							// one grid row with Qty 10.
							dbQty += (double)objRow[61];							// sum all Qtys
						}
					}

					var objNewRow = objDS.Tables[strTableName].NewRow();
					objNewRow["UID"] = intSequence;
					objNewRow["Sku"] = strSku;
					objNewRow["Description"] = strDescription;
					objNewRow["Qty"] = dbQty;
					objNewRow["Unit"] = strUnit;
					objNewRow["Retail"] = dbPrice;
					objNewRow["PriceModifiedYN"] = false;
					objNewRow["SkuModifiedYN"] = false;
					// NewSku starts as the current code and is the key UpdateQuoteRecords uses to
					// find the quote lines. A Sku edit in the grid leaves it holding this same
					// value.
					objNewRow["NewSku"] = strSku;
					objDS.Tables[strTableName].Rows.Add(objNewRow);
					intSequence++;
				}
				c1Grid.Rebind(true);												// refresh whole grid
			}
			catch (Exception exc) {
				objMsg.displayMessage(exc.Message, MSG_TITLE + ":PoP", true, true);
			}
			finally {
				Cursor.Current = Cursors.Default;
			}
		}

		private void UpdateQuoteRecords()
		{
			string strSku = "";
			string strEditedSku = "";
			string strTableName = "tblGrid_Products";
			DataRow[] objRows;

			try {
				m_strExpr = "PriceModifiedYN = True OR SkuModifiedYN = True";
				objRows = objDS.Tables[strTableName].Select(m_strExpr);
				if (objRows.Length > 0) {
					Cursor.Current = Cursors.WaitCursor;
					// Reassigning objRows inside the loop does not change what is iterated,
					// because foreach keeps the array it started with.
					foreach (DataRow objRow in objRows) {
						bool PriceModifiedYN = (bool)objRow[6];
						bool SkuModifiedYN = (bool)objRow[7];

						// Prices are applied first, while the quote lines are still found under
						// the old code in column 8.
						if (PriceModifiedYN) {
							strSku = objRow[8].ToString();
							double dbNewPrice = (double)objRow[5];
							strEditedSku = objMsg.format_string(strSku, 1);
							m_strExpr = "ProductSku = '" + strEditedSku + "'";
							objRows = objTable_QuoteProducts.Select(m_strExpr);
							foreach (DataRow objRow2 in objRows) {
								double dbCost = (double)objRow2[3];
								double dbSubCategoryId = (double)objRow2[50];
								double dbProductQty = (double)objRow2[61];
								objRow2[4] = objQuote.calculateMargin(dbCost, dbNewPrice);
								objRow2[5] = objQuote.calculateMarkup(dbCost, dbNewPrice);
								objRow2[6] = dbNewPrice;
								// Lines with a sub-category above zero get their total from
								// calculateProductTotal; otherwise the total is price times
								// quantity, e.g. 12.5 times 4 gives 50.
								if (dbSubCategoryId > 0) {
									objRow2[9] = objQuote.calculateProductTotal(dbProductQty, dbNewPrice, dbSubCategoryId);
								}
								else {
									objRow2[9] = dbNewPrice * dbProductQty;
								}
							}
						}
						if (SkuModifiedYN) {
							string strNewSku = objRow[1].ToString();
							strSku = objRow[8].ToString();
							strEditedSku = objMsg.format_string(strSku, 1);
							m_strExpr = "ProductSku = '" + strEditedSku + "'";
							objRows = objTable_QuoteProducts.Select(m_strExpr);
							foreach (DataRow objRow2 in objRows) {
								// Every quote line found under the old code gets the new code in
								// column 1.
								objRow2[1] = strNewSku;
							}
						}
					}
					RecordsModifiedYN = true;
				}
			}
			catch (Exception exc) {
				objMsg.displayMessage(exc.Message, MSG_TITLE + ":UQR", true, true);
			}
			finally {
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion
	}
}
