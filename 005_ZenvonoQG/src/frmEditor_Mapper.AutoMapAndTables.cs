/*
 * Matches third-party products to POS (user) products inside the editor's DataSet, and creates the
 * tables that matching works on. CreateTables has to run first, because the auto-map methods and
 * Bind read and write columns by ordinal in the layouts it defines. The alias and vendor-sku
 * passes pick unmapped rows from the master and grid tables and write the link into both sides of
 * each pair. They then rebind both grids and recount mapped records. The SQL pass instead sends
 * one UPDATE per POS row. All three auto-map methods reuse the form fields m_strExpr and m_strMsg
 * as scratch, so every filter is rebuilt just before its Select.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

namespace Zenvono.QG {
	public partial class frmEditor_Mapper : System.Windows.Forms.Form {
		#region Auto Mapping -------------------------------------
		/// <summary>
		/// Runs one interactive pass over every third-party product whose SkuMap is empty. The pass
		/// looks up the product's exact description in the alias list for the selected category and
		/// collects every alias name tied to that description's UID. Each alias drives a LIKE
		/// search over unmapped POS products. The user picks a match in frmSelect_List, and the
		/// pick is written into the master and grid tables on both sides.
		/// </summary>
		private void AutoMap_ProductDescriptionAliases() {
			bool blnNewList = false;
			int intMapCount = 0;
			string strMapApp = "";
			string strLocalDescription;

			try {
				// Both filter combos must name one category, because the 3P filter text becomes
				// the Category value in the alias filter below.
				if(tsCboFilter_3P.Text == "Display All records" || tsCboFilter_User.Text == "Display All records") {
					m_strMsg  = "Filter Options cannot be\n";
					m_strMsg += "set to ALL for this feature.\n";
					m_strMsg += "Operation Cancelled !";
					MessageBox.Show(m_strMsg, "Alias list", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				strMapApp = tsCbo3rdPartyApp.Text;

				// If an alias list is already loaded, answering No clears both alias tables, so
				// the import step below runs again. blnNewList is set only when nothing was loaded
				// before, and it controls whether the explanatory message is shown.
				if(objDS.Tables["tblAliases_ProductDescriptions"].Rows.Count > 0) {
					m_strMsg  = "Use existing Alias list ?";
					m_strMsg += "\n\nPress Yes to Continue";
					m_strMsg += "\nNo to load a New List";

					if(MessageBox.Show(m_strMsg, "Alias list", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
						objDS.Tables["tblAliases_ProductDescriptions"].Rows.Clear();
						objDS.Tables["tblAliases_AliasNames"].Rows.Clear();
					}
				}
				else
					blnNewList = true;

				// The list is still empty either because none existed or because the user cleared
				// it. Either way an alias spreadsheet must be imported before any matching can
				// happen.
				if(objDS.Tables["tblAliases_ProductDescriptions"].Rows.Count == 0) {
					if(blnNewList) {
						m_strMsg  = "An Alias list needs to be created by Importing\n";
						m_strMsg += "a Zenvono Mapping Alias spreadsheet.";
						MessageBox.Show(m_strMsg, "Alias list", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}

					bool blnFileChosen = true;
					OpenFileDialog objFileDialog = new OpenFileDialog();
					objFileDialog.Multiselect = false;
					objFileDialog.Title = "Mapping Alias List";
					objFileDialog.InitialDirectory = m_strDataPathQG;
					objFileDialog.Filter = "Alias File (*.xlsx)|*.xlsx| Alias File (*.xls)|*.xls";

					if(objFileDialog.ShowDialog() == DialogResult.Cancel) {
						blnFileChosen = false;
					}
					objFileDialog.Dispose();
					// Cancelling the file dialog leaves silently, with no log lines and no cursor
					// change.
					if(!blnFileChosen) {
						return;
					}

					if(!PopulateMappingAliases(objFileDialog.FileName)) {
						m_strMsg  = "Error Creating Alias list\n";
						m_strMsg += "Operation Cancelled !";
						MessageBox.Show(m_strMsg, "Alias list", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}

				clsLog objLog = new clsLog();
				m_strMsg = "Auto Map START !";
				// The START line is logged only after a usable alias list exists, so runs
				// cancelled earlier leave no log entry.
				objLog.writeMessageToFile(m_strMsg, "Auto Map2 - " + strMapApp, false);

				Cursor.Current = Cursors.WaitCursor;
				tsLabel2.Text  = "Auto Mapping records !";
				statusStrip1.Refresh();

				// Clone copies only the schema, so this local table holds just the alias
				// descriptions for the chosen category, imported in UID order.
				DataTable tblFilter_ProductDescriptionAliases = objDS.Tables["tblAliases_ProductDescriptions"].Clone();

				// For the app name checked here, every 3P filter value other than OTHER is read
				// from the single 'DTools Lumber' alias category. Any other app, or OTHER, uses
				// the filter text itself as the category.
				if(strMapApp == "Zenvono DesignTools" && tsCboFilter_3P.Text.ToUpper() != "OTHER") {
					m_strExpr = "Category = 'DTools Lumber'";
				} else {
					m_strExpr = "Category = '" + tsCboFilter_3P.Text + "'";
				}

				m_strSort = "UID Asc";

				DataRow[] dtRows = objDS.Tables["tblAliases_ProductDescriptions"].Select(m_strExpr, m_strSort);

				foreach(DataRow drRow in dtRows) {
					tblFilter_ProductDescriptionAliases.ImportRow(drRow);
				}

				// This snapshot holds the third-party products not yet mapped, and it is the table
				// the main loop walks.
				DataTable tblFilter_UnMapped3rdPartyProducts = objDS.Tables["tblGrid_3rdPartyProducts"].Clone();

				m_strExpr = "SkuMap = ''";
				m_strSort = "Sku Asc";

				dtRows = objDS.Tables["tblGrid_3rdPartyProducts"].Select(m_strExpr, m_strSort);

				foreach(DataRow drRow in dtRows) {
					tblFilter_UnMapped3rdPartyProducts.ImportRow(drRow);
				}


				// This snapshot holds the POS products without a Sku3P. Writing col 0 into it
				// after each mapping removes that product from later LIKE searches.
				DataTable tblFilter_UnMappedUserProducts = objDS.Tables["tblGrid_UserProducts"].Clone();

				m_strExpr = "Sku3P = ''";
				m_strSort = "Sku Asc";

				dtRows = objDS.Tables["tblGrid_UserProducts"].Select(m_strExpr, m_strSort);

				foreach(DataRow drRow in dtRows) {
					tblFilter_UnMappedUserProducts.ImportRow(drRow);
				}

				DataRow drDSRow;
				int	intUID;
				string strSku;
				string strDescription;
				string strAliasSearch;
				string strSearch;

				foreach(DataRow drRow in tblFilter_UnMapped3rdPartyProducts.Rows) {
					// intUID resets to 0 for each product. If no alias description matches
					// exactly, the alias lookup below selects MapDescriptionID = 0.
					intUID = 0;
					strSku = drRow[0].ToString();
					strDescription = drRow[1].ToString();
					strLocalDescription = objMisc.format_string(strDescription, Misc.enumQuoteTypes.SingleQuote);

					m_strExpr = "Description3P = '" + strLocalDescription + "'";
					dtRows = tblFilter_ProductDescriptionAliases.Select(m_strExpr);
					// When several alias descriptions match, the loop keeps the UID of the last
					// one returned.
					foreach(DataRow drFoundRow in dtRows) {
						// The cast relies on UID being the int column that CreateTables defines
						// for tblAliases_ProductDescriptions.
						intUID = (int)drFoundRow[0];
					}
					
					// A fresh schema copy is made for each product. The row added to it below goes
					// only into this copy and never into tblAliases_AliasNames.
					DataTable tblFilter_Aliases = objDS.Tables["tblAliases_AliasNames"].Clone();
					m_strExpr = "MapDescriptionID = " + intUID;
					dtRows = objDS.Tables["tblAliases_AliasNames"].Select(m_strExpr);
					foreach(DataRow drFoundRow in dtRows) {
						tblFilter_Aliases.ImportRow(drFoundRow);
					}

					m_strExpr = "AliasName = '" + strLocalDescription + "'";
					dtRows = tblFilter_Aliases.Select(m_strExpr);

					// The product's own description is always searched. If it is not already an
					// alias name, it is appended as one more alias under the same UID.
					if(dtRows.Length == 0) {
						drDSRow = tblFilter_Aliases.NewRow();
						
						drDSRow[0] = intUID;
						drDSRow[1] = strDescription;

						tblFilter_Aliases.Rows.Add(drDSRow);
					}

					foreach(DataRow drAlias in tblFilter_Aliases.Rows) {
						strSearch = "";
						strLocalDescription = drAlias[1].ToString();
						// For that app, outside OTHER, the alias is cut at its first apostrophe
						// when the apostrophe sits past index 5. For example, "Board stock 8'
						// long" has the apostrophe at index 13 and becomes "Board stock 8". An
						// apostrophe at index 3 leaves the text whole.
						if(strMapApp == "Zenvono DesignTools" && tsCboFilter_3P.Text.ToUpper() != "OTHER") {
							int intIndex = strLocalDescription.IndexOf("'");
							if(intIndex > 5) {
								strLocalDescription = strLocalDescription.Remove(intIndex);
								strLocalDescription = strLocalDescription.Trim();
							}
						}

						strAliasSearch = objMisc.format_string(strLocalDescription, Misc.enumQuoteTypes.SingleQuote);

						// The LIKE runs with both the text as it is and its upper-case form. The
						// Sku3P = '' test applies to the snapshot taken before the loop, in which
						// each POS item mapped during the run gets its Sku3P.
						m_strExpr = "Sku3P = '' AND (Description LIKE '%" + strAliasSearch + "%' OR Description LIKE '%" + strAliasSearch.ToUpper() + "%')";

						dtRows = tblFilter_UnMappedUserProducts.Select(m_strExpr);

						// The picker opens only when at least one POS product matches. An empty or
						// null strSelectedSku means that alias is skipped, and the loop moves to
						// the next alias.
						if(dtRows.Length > 0) {
							frmSelect_List objSelectList = new frmSelect_List(dtRows, strSku, strDescription);
							objSelectList.ShowDialog();
							strSearch = objSelectList.strSelectedSku;
							objSelectList.Dispose();
						}

						// The picker's cancel sentinel ends the whole run at once. Mappings
						// already written stay in the tables and the grids are rebound, but no
						// END line is logged. The finally block still resets the cursor and status
						// label.
						if(strSearch == "CancelOperation") {
							if(intMapCount > 0) {
								c1GridUserProducts.Rebind(true);
								c1Grid3rdPartyProducts.Rebind(true);
								CountMappedRecords();
								m_RecordsModifiedYN = true;
							}
							return;
						}

						if(!String.IsNullOrEmpty(strSearch)) {
							// The 3P-side filter uses the current product's Sku, so the SkuMap
							// column (col 8 in the master, col 6 in the grid) receives the chosen
							// POS sku.
							string strSearchNoFiller = objMisc.format_string(strSku, Misc.enumQuoteTypes.SingleQuote);
							m_strExpr = "Sku = '" + strSearchNoFiller + "'";
							dtRows = objDS.Tables["tblMasterRecords_3P"].Select(m_strExpr);
							foreach(DataRow drRow2 in dtRows) {
								drRow2[8] = strSearch;
							}

							dtRows = objDS.Tables["tblGrid_3rdPartyProducts"].Select(m_strExpr);
							foreach(DataRow drRow2 in dtRows) {
								drRow2[6] = strSearch;
							}


							string strNew = objMisc.format_string(strSearch, Misc.enumQuoteTypes.SingleQuote);
							m_strExpr = "Sku = '" + strNew + "'";
							// On the POS side, the chosen sku's rows get the 3P sku and
							// description in cols 0 and 1. Master cols 5 and 7 (Status and
							// RecordExistsInPosYN) are set to true, and grid col 5
							// (RecordExistsInPosYN) is set to true.
							dtRows = objDS.Tables["tblMasterRecords_User"].Select(m_strExpr);
							foreach(DataRow drRow2 in dtRows) {
								drRow2[0]  = strSku;
								drRow2[1]  = strDescription;

								drRow2[5]  = true;
								drRow2[7]  = true;
							}

							dtRows = objDS.Tables["tblGrid_UserProducts"].Select(m_strExpr);
							foreach(DataRow drRow2 in dtRows) {
								drRow2[0] = strSku;
								drRow2[1] = strDescription;
								drRow2[5] = true;
							}

							dtRows = tblFilter_UnMappedUserProducts.Select(m_strExpr);
							foreach(DataRow drRow2 in dtRows) {
								drRow2[0] = strSku;
							}
							// intMapCount counts picks, not distinct products. A product with two
							// aliases that are both picked counts twice.
							intMapCount += 1;
						}
					}
				}

				m_strMsg = "Auto Map END !";
				objLog.writeMessageToFile(m_strMsg, "Auto Map2 - " + strMapApp, false);

				m_strMsg = "Records Mapped = " + intMapCount.ToString();
				objLog.writeMessageToFile(m_strMsg, "Auto Map2 - " + strMapApp, false);

				// The grids are rebound and the modified flag set only when something changed. The
				// completion message is shown even when the count is 0.
				if(intMapCount > 0) {
					c1GridUserProducts.Rebind(true);
					c1Grid3rdPartyProducts.Rebind(true);
					CountMappedRecords();
					m_RecordsModifiedYN = true;
				}
				m_strMsg = "Operation complete ! ";
				m_strMsg += "Records Mapped = " + intMapCount.ToString();
				MessageBox.Show(m_strMsg, "Auto Map2 - " + strMapApp, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception objException) {
				// Any exception ends the pass where it stands. Mappings already written stay in
				// the tables, but the grids are not rebound.
				objMisc.displayMessage(objException.Message, "fMapEditor:AM 2", true, true);
			}
			finally {
				Cursor.Current = Cursors.Default;
				tsLabel2.Text  = "";
				statusStrip1.Refresh();
			}
		}
		/// <summary>
		/// Sends one UPDATE to tblMSkus through clsDB_SQL for each POS master row that has a Sku,
		/// writing that row's Sku and Description into the update's sku and description columns.
		/// </summary>
		private void AutoMap_Cadsoft() {
			int intMapCount = 0;
			string strSku = "";

			try {
				m_strMsg  = "Warning !";
				m_strMsg += "\nThis process will overwrite any current Mapped Cadsoft";
				m_strMsg += "\nProducts with POS Product information . Continue ?";
				m_strMsg += "\n\nPress Yes to Continue";
				m_strMsg += "\nNo to Cancel operation";

				if(MessageBox.Show(m_strMsg, "Auto MAP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
					return;
				}

				Cursor.Current = Cursors.WaitCursor;
				tsLabel2.Text  = "Auto Mapping Cadsoft Skus";
				statusStrip1.Refresh();

				clsDB_SQL objData = new clsDB_SQL();
				clsLog   objLog   = new clsLog();
				m_strMsg = "Auto Map START -----------------------------------";
				objLog.MAP_LOG("Auto Map - Cadsoft", m_strMsg);
				m_strMsg = "Date: " + System.DateTime.Now.ToLongDateString() + " : " + System.DateTime.Now.ToLongTimeString();
				objLog.MAP_LOG("Auto Map - Cadsoft", m_strMsg);

				// Every POS master row with a non-empty Sku is processed, whether or not it is
				// already mapped, which is why the overwrite warning comes first.
				m_strExpr = "Sku <> ''";
				DataRow[] dtRows = objDS.Tables["tblMasterRecords_User"].Select(m_strExpr);
				foreach(DataRow drRow in dtRows) {
					int intRowCount = -1;
					// Col 2 is Sku and col 3 is Description in the tblMasterRecords_User layout.
					// Both values are passed through format_string before being placed in the SQL
					// text.
					strSku = drRow[2].ToString();
					string strDescription = drRow[3].ToString();
					strSku = objMisc.format_string(strSku, Misc.enumQuoteTypes.SingleQuote);
					strDescription = objMisc.format_string(strDescription, Misc.enumQuoteTypes.SingleQuote);

					m_strSQL  = "UPDATE tblMSkus SET ";
					m_strSQL += "CadsoftSku = '" + strSku + "', ";
					m_strSQL += "CadsoftDescription = '" + strDescription + "'";
					m_strSQL += "WHERE UserSku = '" + strSku + "'";

					intRowCount = objData.ExecuteNonQuery(m_strSQL);
					// Only an update that touches exactly one row counts as mapped. Zero rows, or
					// more than one, is logged as not mapped.
					if(intRowCount == 1) {
						intMapCount += 1;
					}
					else {
						m_strMsg = "POS Sku: " + strSku + " not Mapped";
						objLog.MAP_LOG("Auto Map - Cadsoft", m_strMsg);
					}
				}

				// The total is dtRows.Length, meaning every POS row with a Sku, so total minus
				// mapped equals the number of "not Mapped" log lines.
				m_strMsg  = "Total POS records = " + dtRows.Length + ", ";
				m_strMsg += "records Mapped = " + intMapCount;
				objLog.MAP_LOG("Auto Map - Cadsoft", m_strMsg);
				m_strMsg = "Auto Map END ------------------------------------";
				objLog.MAP_LOG("Auto Map - Cadsoft", m_strMsg);

				m_strMsg = "Auto Map - Cadsoft operation complete !";
				MessageBox.Show(m_strMsg, "Auto MAP", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception objException) {
				m_strMsg  = objException.Message + "\n";
				// strSku holds the last sku read, already passed through format_string, so the
				// message names the row whose update failed.
				m_strMsg += "Error processing Sku: " + strSku;
				objMisc.displayMessage(m_strMsg, "fMapEditor:AM C", true, true);
			}
			finally {
				Cursor.Current = Cursors.Default;
				tsLabel2.Text  = "";
				statusStrip1.Refresh();
			}
		}
		/// <summary>
		/// Links POS products to third-party products through manufacturer data. Each POS row's
		/// supplier sku leads to mfg sku and name pairs in tblMfgToSupplierSkus. A pair is applied
		/// only when exactly one unmapped 3P master row has that same mfg sku and name.
		/// </summary>
		private void AutoMap_VendorSkus() {
			int intMapCount = 0;
			string strPosSku = "";
			string strSku    = "";

			try {
				Cursor.Current = Cursors.WaitCursor;
				tsLabel2.Text  = "Auto Mapping by Vendor Skus";
				statusStrip1.Refresh();

				clsLog objLog = new clsLog();
				m_strMsg = "Auto Map START -----------------------------------";
				objLog.MAP_LOG("Auto Map - Vendor Skus", m_strMsg);
				m_strMsg = "Date: " + System.DateTime.Now.ToLongDateString() + " : " + System.DateTime.Now.ToLongTimeString();
				objLog.MAP_LOG("Auto Map - Vendor Skus", m_strMsg);

				// Only POS rows with a supplier sku, tied to that app name and not yet mapped
				// (empty Sku3P) are considered. Col 11 is SkuSupplier and col 2 is Sku.
				m_strExpr = "SkuSupplier <> '' AND App3P = 'Zenvono DesignTools' AND Sku3P = ''";
				DataRow[] dtRows_POS = objDS.Tables["tblMasterRecords_User"].Select(m_strExpr);
				foreach(DataRow drRow_POS in dtRows_POS) {
					strPosSku = drRow_POS[2].ToString();
					strSku    = drRow_POS[11].ToString();
					strSku    = objMisc.format_string(strSku, Misc.enumQuoteTypes.SingleQuote);
					
					m_strExpr = "SupplierSku = '" + strSku + "'";
					DataRow[] dtRows = objDS.Tables["tblMfgToSupplierSkus"].Select(m_strExpr);
					// One supplier sku can list several manufacturer entries, and each one is
					// tried in turn.
					foreach(DataRow drRow in dtRows) {
						string strMfgSku  = drRow[0].ToString();
						string strMfgName = drRow[1].ToString();

						strMfgSku  = objMisc.format_string(strMfgSku, Misc.enumQuoteTypes.SingleQuote);
						strMfgName = objMisc.format_string(strMfgName, Misc.enumQuoteTypes.SingleQuote);

						// The SkuMap = '' test means a 3P row claimed earlier in this pass is no
						// longer found. Because of this, no 3P row is assigned to two POS rows in
						// one run.
						m_strExpr = "SkuMap = '' AND MfgSku = '" + strMfgSku + "' AND MfgName = '" + strMfgName + "'";
						DataRow[] dtRows_Found = objDS.Tables["tblMasterRecords_3P"].Select(m_strExpr);
						if(dtRows_Found.Length == 1) {
							dtRows_Found[0][8] = strPosSku;    //tblMasterRecords_3P
							// POS master cols 0 and 1 take the 3P Sku and Description. Cols 5 and
							// 7 are set to true, and cols 9 and 10 (SkuMfg, MfgID) take the mfg
							// sku and name.
							drRow_POS[0]       = dtRows_Found[0][0];
							drRow_POS[1]       = dtRows_Found[0][1];
							drRow_POS[5]       = true;
							drRow_POS[7]       = true;
							drRow_POS[9]       = strMfgSku;
							drRow_POS[10]      = strMfgName;

							m_strExpr = "Sku = '" + objMisc.format_string(strPosSku, Misc.enumQuoteTypes.SingleQuote) + "'";
							DataRow[] dtRows_Grid = objDS.Tables["tblGrid_UserProducts"].Select(m_strExpr);
							foreach(DataRow drRow_Found2 in dtRows_Grid) {
								drRow_Found2[0] = dtRows_Found[0][0];
								drRow_Found2[1] = dtRows_Found[0][1];
								drRow_Found2[5] = true;
								drRow_Found2[6] = strMfgSku;
							}

							// The 3P grid has no MfgName column, so its rows are matched on the
							// unmapped mfg sku alone.
							m_strExpr = "SkuMap = '' AND MfgSku = '" + strMfgSku + "'";
							dtRows_Grid = objDS.Tables["tblGrid_3rdPartyProducts"].Select(m_strExpr);
							foreach(DataRow drRow_Found2 in dtRows_Grid) {
								drRow_Found2[6] = strPosSku;
							}

							m_strMsg = "POS Sku: " + strPosSku + " Mapped to DTools Sku: " + dtRows_Found[0][0].ToString();
							objLog.MAP_LOG("Auto Map - Vendor Skus", m_strMsg);
							intMapCount++;
						}
						else {
							// When there are zero or several candidates, nothing is mapped. For
							// several candidates, one line lists every candidate 3P sku, for
							// example "Mfg Sku: A1 NOT Mapped, assigned to 3rdParty Skus: S1, S2".
							// When there are none, strFoundSkus stays empty and nothing is logged.
							string	strFoundSkus = "";
							foreach(DataRow drRow_Found2 in dtRows_Found) {
								string strFoundSku_Found2 = drRow_Found2[0].ToString();
								if(String.IsNullOrEmpty(strFoundSkus)) {
									strFoundSkus = "Mfg Sku: " + strMfgSku + " NOT Mapped, assigned to 3rdParty Skus: " + strFoundSku_Found2;
								}
								else {
									strFoundSkus += ", " + strFoundSku_Found2;
								}
							}
							if(!String.IsNullOrEmpty(strFoundSkus)) {
								objLog.MAP_LOG("Auto Map - Vendor Skus", strFoundSkus);
							}
						}
					}
				}

				m_strMsg = "Total records Mapped = " + intMapCount;
				objLog.MAP_LOG("Auto Map - Vendor Skus", m_strMsg);
				m_strMsg = "Auto Map END ------------------------------------";
				objLog.MAP_LOG("Auto Map - Vendor Skus", m_strMsg);

				// Unlike the alias pass, this pass shows no completion box. The result appears
				// only in the log, through the grids and through CountMappedRecords.
				if(intMapCount > 0) {
					c1GridUserProducts.Rebind(true);
					c1Grid3rdPartyProducts.Rebind(true);
					CountMappedRecords();
					m_RecordsModifiedYN = true;
				}
			}
			catch(Exception objException) {
				m_strMsg  = objException.Message;
				m_strMsg += "\nError processing VendorSku: " + strSku + 
					" assigned to POS Sku: " + strPosSku;
				objMisc.displayMessage(m_strMsg, "fMapEditor:AM VS", true, true);
			}
			finally {
				Cursor.Current = Cursors.Default;
				tsLabel2.Text  = "";
				statusStrip1.Refresh();
			}
		}
		#endregion ---------------------------------------------
		/// <summary>
		/// Binds the two grids to the grid tables by table name. strTableName is set before each
		/// bind, but the catch reports only the exception text.
		/// </summary>
		private void Bind() {
			string strTableName = "";

			try {
				strTableName = "tblGrid_3rdPartyProducts";
				c1Grid3rdPartyProducts.SetDataBinding(objDS, objDS.Tables[strTableName].TableName, true);

				strTableName = "tblGrid_UserProducts";
				c1GridUserProducts.SetDataBinding(objDS, objDS.Tables[strTableName].TableName, true);
			}
			catch(Exception objException) {
				objMisc.displayMessage(objException.Message, "fMapEditor:B", true, true);
			}
		}
		/// <summary>
		/// objDS.Tables returns null for an unknown name. The resulting NullReferenceException is
		/// caught here and shown, rather than passed to the caller.
		/// </summary>
		private void ClearTable(string strTableName) 	{
			try {
				objDS.Tables[strTableName].Rows.Clear();
			}
			catch (Exception objException) {
				objMisc.displayMessage(objException.Message, "fMapEditor:ClrT", true, true);
			}
		}
		/// <param name="strColumName">Column name to be used when constructing the search string</param>
		/// <param name="strValue">Search string</param>
		/// <returns>Formatted string to be used when searching tables </returns>
		private string CreateSearchString(string strColumName, string strValue) {
			// Builds a DataTable filter from strValue, treating each '+' as an AND separator. For
			// example, with column Col, "oak+board+2x4" has '+' at indexes 3 and 9 and yields "Col
			// LIKE '*oak*' AND Col LIKE '*board*' AND Col LIKE '*2x4*'".
			int	intIndex = 0;
			string strSearch = "";
			ArrayList intIndexes = new ArrayList();

			try	{
				// Null or empty input returns an empty string, which the caller gets as the
				// filter.
				if (String.IsNullOrEmpty(strValue)) {
					return strSearch;
				}

				// Trimming first means the recorded '+' indexes refer to the trimmed text.
				strValue = strValue.Trim();
				char[] chrArray = strValue.ToCharArray();
				foreach (char ch in chrArray) {
					if (ch == '+') {
						intIndexes.Add(intIndex);
					}
					intIndex += 1;
				}

				// With no '+', the whole value goes through format_string (NoQuote) and becomes a
				// single contains-match.
				if (intIndexes.Count == 0) {
					strValue = objMisc.format_string(strValue, Misc.enumQuoteTypes.NoQuote);
					strSearch = strColumName + " LIKE '*" + strValue + "*'";
				}
				else {
					bool firstTime = true;
					int intIndexUsed = 0;
					String strSearchPhrase = "";

					strSearch = strColumName;

					foreach(System.Int32 intI in intIndexes) {
						if(firstTime) {
							// The first phrase is everything before the first '+'. A leading '+'
							// gives an empty phrase, so the filter becomes LIKE '**'.
							strSearchPhrase = strValue.Substring(0, intI);
							strSearch += " LIKE '*" + strSearchPhrase + "*'";
							firstTime = false;
						}
						else {
							// Later phrases take everything after the previous '+' and cut it at
							// the next '+'. In the example, Substring(4, 9) gives "board+2x4",
							// which is cut to "board".
							strSearchPhrase = strValue.Substring(intIndexUsed + 1, (strValue.Length - intIndexUsed - 1));
							int intTest = strSearchPhrase.IndexOf("+");

							if(intTest > -1) {
								strSearchPhrase = strSearchPhrase.Substring(0, intTest);
							}

							strSearch += " AND " + strColumName + " LIKE '*" + strSearchPhrase + "*'";
						}
						intIndexUsed = intI;
					}
					// The tail after the last '+' is always appended. A trailing '+' leaves it
					// empty, so the last term becomes LIKE '**'.
					strSearchPhrase = strValue.Substring(intIndexUsed + 1, (strValue.Length - intIndexUsed - 1));
					strSearch += " AND " + strColumName + " LIKE '*" + strSearchPhrase + "*'";
				}
			}
			catch(Exception objException) {
				objMisc.displayMessage(objException.Message, "fMapEditor:CSS", true, true);
				// On any exception the error is shown and an empty filter is returned.
				strSearch = "";
			}
			return strSearch;
		}
		/// <summary>
		/// Creates the DataSet tables used by the mapping editor when they do not exist yet
		/// </summary>
		private void CreateTables() {
			// Each table is created only when it is missing, so repeated calls keep existing
			// tables and their rows. The column order fixes the ordinals that the auto-map methods
			// index into.
			DataTable tblDataTable;

			try	{
				// Create tblMfgToSupplierSkus table
				if(objDS.Tables["tblMfgToSupplierSkus"] == null) {
					tblDataTable = new DataTable("tblMfgToSupplierSkus");
					tblDataTable.Columns.Add(new System.Data.DataColumn("MfgSku", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("MfgName", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("SupplierSku", typeof(string)));
					objDS.Tables.Add(tblDataTable);
				}
				// Create tblAliases_ProductDescriptions table
				if(objDS.Tables["tblAliases_ProductDescriptions"] == null) {
					tblDataTable = new DataTable("tblAliases_ProductDescriptions");
					// UID is typed int because the alias pass casts col 0 straight to int and
					// filters MapDescriptionID against it.
					tblDataTable.Columns.Add(new System.Data.DataColumn("UID", typeof(int)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("Category", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("Description3P", typeof(string)));
					objDS.Tables.Add(tblDataTable);
				}
				// Create tblAliases_AliasNames table
				if(objDS.Tables["tblAliases_AliasNames"] == null) {
					tblDataTable = new DataTable("tblAliases_AliasNames");
					tblDataTable.Columns.Add(new System.Data.DataColumn("MapDescriptionID", typeof(int)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("AliasName", typeof(string)));
					objDS.Tables.Add(tblDataTable);
				}
				// Create Part table
				if(objDS.Tables["Part"] == null) {
					tblDataTable = new DataTable("Part");
					tblDataTable.Columns.Add(new System.Data.DataColumn("PartId", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("Description", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("Unit", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("CatVendID", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("CategoryName", typeof(string)));
					objDS.Tables.Add(tblDataTable);
				}
				// Create CatVend table
				if(objDS.Tables["CatVend"] == null) {
					tblDataTable = new DataTable("CatVend");
					tblDataTable.Columns.Add(new System.Data.DataColumn("CatVendID", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("Description", typeof(string)));
					objDS.Tables.Add(tblDataTable);
				}
				// Create tblMspProducts table
				if(objDS.Tables["tblMspProducts"] == null) {
					tblDataTable = new DataTable("tblMspProducts");
					tblDataTable.Columns.Add(new System.Data.DataColumn("Sku", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("Description", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("Unit", typeof(string)));
					objDS.Tables.Add(tblDataTable);
				}
				// Create tblSqlParameters table
				if(objDS.Tables["tblSqlParameters"] == null) {
					tblDataTable = new DataTable("tblSqlParameters");
					tblDataTable.Columns.Add(new System.Data.DataColumn("UID", typeof(int)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("AppName", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("ServerName", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("DatabaseName", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("LoginName", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("LoginPswrd", typeof(string)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("WindowsAuthenticationYN", typeof(bool)));
					tblDataTable.Columns.Add(new System.Data.DataColumn("ExpressYN", typeof(bool)));
					objDS.Tables.Add(tblDataTable);
				}
				// Create tblMasterRecords_3P table
				if(objDS.Tables["tblMasterRecords_3P"] == null) {
					// Col 8, SkuMap, holds the POS sku a 3P product is mapped to. An empty value
					// is how every auto-map pass recognises an unmapped row.
					tblDataTable = new DataTable("tblMasterRecords_3P");
					tblDataTable.Columns.Add(new System.Data.DataColumn("Sku", typeof(string)));						//0
					tblDataTable.Columns.Add(new System.Data.DataColumn("Description", typeof(string)));				//1
					tblDataTable.Columns.Add(new System.Data.DataColumn("Unit", typeof(string)));						//2
					tblDataTable.Columns.Add(new System.Data.DataColumn("MfgSku", typeof(string)));						//3
					tblDataTable.Columns.Add(new System.Data.DataColumn("MfgDescription", typeof(string)));				//4
					tblDataTable.Columns.Add(new System.Data.DataColumn("MfgName", typeof(string)));					//5
					tblDataTable.Columns.Add(new System.Data.DataColumn("LibraryName", typeof(string)));				//6
					tblDataTable.Columns.Add(new System.Data.DataColumn("iMsic1", typeof(int)));						//7
					tblDataTable.Columns.Add(new System.Data.DataColumn("SkuMap", typeof(string)));						//8
					tblDataTable.Columns.Add(new System.Data.DataColumn("iMsic2", typeof(int)));						//9
					objDS.Tables.Add(tblDataTable);
				}
				// Create tblGrid_3rdPartyProducts table, also see Bind()
				if(objDS.Tables["tblGrid_3rdPartyProducts"] == null) {
					// In this grid layout SkuMap is col 6, not col 8 as in the master table, so
					// writes to the grid and to the master use different ordinals.
					tblDataTable = new DataTable("tblGrid_3rdPartyProducts");
					tblDataTable.Columns.Add(new System.Data.DataColumn("Sku", typeof(string)));						//0
					tblDataTable.Columns.Add(new System.Data.DataColumn("Description", typeof(string)));				//1
					tblDataTable.Columns.Add(new System.Data.DataColumn("Unit", typeof(string)));						//2
					tblDataTable.Columns.Add(new System.Data.DataColumn("MfgSku", typeof(string)));						//3
					tblDataTable.Columns.Add(new System.Data.DataColumn("MfgDescription", typeof(string)));				//4
					tblDataTable.Columns.Add(new System.Data.DataColumn("LibraryName", typeof(string)));				//5
					tblDataTable.Columns.Add(new System.Data.DataColumn("SkuMap", typeof(string)));						//6
					objDS.Tables.Add(tblDataTable);
				}
				// Create tblMasterRecords_User table
				if(objDS.Tables["tblMasterRecords_User"] == null) {
					// An empty Sku3P (col 0) marks a POS product as unmapped. Cols 5 and 7 are the
					// ones the auto-map passes set to true once a mapping is made.
					tblDataTable = new DataTable("tblMasterRecords_User");
					tblDataTable.Columns.Add(new System.Data.DataColumn("Sku3P", typeof(string)));						//0
					tblDataTable.Columns.Add(new System.Data.DataColumn("Description3P", typeof(string)));				//1
					tblDataTable.Columns.Add(new System.Data.DataColumn("Sku", typeof(string)));							//2
					tblDataTable.Columns.Add(new System.Data.DataColumn("Description", typeof(string)));				//3
					tblDataTable.Columns.Add(new System.Data.DataColumn("Unit", typeof(string)));						//4
					tblDataTable.Columns.Add(new System.Data.DataColumn("Status", typeof(int)));						//5
					tblDataTable.Columns.Add(new System.Data.DataColumn("App3P", typeof(string)));						//6
					tblDataTable.Columns.Add(new System.Data.DataColumn("RecordExistsInPosYN", typeof(bool)));			//7
					tblDataTable.Columns.Add(new System.Data.DataColumn("UserCategory", typeof(string)));				//8
					tblDataTable.Columns.Add(new System.Data.DataColumn("SkuMfg", typeof(string)));						//9
					tblDataTable.Columns.Add(new System.Data.DataColumn("MfgID", typeof(string)));						//10
					tblDataTable.Columns.Add(new System.Data.DataColumn("SkuSupplier", typeof(string)));				//11
					objDS.Tables.Add(tblDataTable);
				}
				// Create tblGrid_UserProducts table, also see Bind()
				if(objDS.Tables["tblGrid_UserProducts"] == null) {
					// The grid drops Status, App3P, UserCategory and MfgID, so RecordExistsInPosYN
					// moves to col 5 and SkuMfg to col 6.
					tblDataTable = new DataTable("tblGrid_UserProducts");
					tblDataTable.Columns.Add(new System.Data.DataColumn("Sku3P", typeof(string)));						//0
					tblDataTable.Columns.Add(new System.Data.DataColumn("Description3P", typeof(string)));				//1
					tblDataTable.Columns.Add(new System.Data.DataColumn("Sku", typeof(string)));						//2
					tblDataTable.Columns.Add(new System.Data.DataColumn("Description", typeof(string)));				//3
					tblDataTable.Columns.Add(new System.Data.DataColumn("Unit", typeof(string)));						//4
					tblDataTable.Columns.Add(new System.Data.DataColumn("RecordExistsInPosYN", typeof(bool)));			//5
					tblDataTable.Columns.Add(new System.Data.DataColumn("SkuMfg", typeof(string)));						//6
					tblDataTable.Columns.Add(new System.Data.DataColumn("SkuSupplier", typeof(string)));				//7
					objDS.Tables.Add(tblDataTable);
				}
			}
			catch(Exception objException) {
				objMisc.displayMessage(objException.Message, "fMapEditor:CT", true, true);
			}
		}
	}
}
