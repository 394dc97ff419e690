// *** clsQuote ***
using System;
using System.Drawing;		// Rectangle is part of System.Drawing, not System.Data
using System.Windows.Forms; // MessageBox is part of System.Windows.Forms, not System.Data
using System.Data;
using System.Xml;
using C1.C1Excel;
using System.IO;			// Data File
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;

namespace Zenvono.QG {
	public partial class clsQuote {
		#region Private Functions
		/// <summary>
		/// Empties the rows of eight quote tables but keeps their columns. Each table is checked
		/// for null first, so a dataset that lacks one of them is skipped without an error. Any
		/// exception is shown through classMisc.displayMessage and is not rethrown.
		/// </summary>
		private void clearDsTables() {
			try {
				if (dsQuote.Tables["tblQuoteKits"] != null) { dsQuote.Tables["tblQuoteKits"].Rows.Clear(); }
				if (dsQuote.Tables["tblOptimizerLengths"] != null) { dsQuote.Tables["tblOptimizerLengths"].Rows.Clear(); }
				if (dsQuote.Tables["tblImports"] != null) { dsQuote.Tables["tblImports"].Rows.Clear(); }
				if (dsQuote.Tables["tblOriginalOrderIDs"] != null) { dsQuote.Tables["tblOriginalOrderIDs"].Rows.Clear(); }
				if (dsQuote.Tables["tblOrder"] != null) { dsQuote.Tables["tblOrder"].Rows.Clear(); }
				if (dsQuote.Tables["tblQuoteLog"] != null) { dsQuote.Tables["tblQuoteLog"].Rows.Clear(); }
				if (dsQuote.Tables["tblLPakDetails"] != null) { dsQuote.Tables["tblLPakDetails"].Rows.Clear(); }
				if (dsQuote.Tables["tblDToolsSummary"] != null) { dsQuote.Tables["tblDToolsSummary"].Rows.Clear(); }
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:clear Tables", true, true);
			}
		}
		private bool checkLPversionSaveParameters(string OriginalName, string NewName) {
			bool retVal = false;
			bool lpMsg0 = false;

			try {
				if (lpMsg0) {
					msg = "Changes have been made to the File Name and|or default Folder\n";
					msg += "These changes are exceptable, however, Quote Generator will not\n";
					msg += "be able to reload this quote the next time your Program sends the\n";
					msg += "same Quote into Quote Generator";
					classMisc.displayMessage(msg, "Test for $0 Cost", false, false);
				}
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:LP SP", true, true);
			}
			return retVal;
		}
		/// <summary>
		/// Makes two passes over tblCategories. The first strips each category's prefix (column 6)
		/// from the order SKUs and writes the category name into column 10. The second deletes
		/// order rows whose Status equals a category whose column 3 flag is false. The tagging must
		/// finish before the delete pass, because the Status filter depends on the values it
		/// writes.
		/// </summary>
		private void checkProductsAgainstCategories() {
			try {
				Cursor.Current = Cursors.WaitCursor;
				panel1.Text = "Filtering records !";

				foreach (DataRow dr in objData.dsData.Tables["tblCategories"].Rows) {
					string CategoryName = dr[1].ToString();
					// Convert.ToBoolean on the cell text accepts only "True" or "False". A DBNull
					// cell gives an empty string, which throws and ends both passes in the catch
					// below.
					bool ExtractYN = Convert.ToBoolean(dr[3].ToString());
					string CategoryPrefix = dr[6].ToString();

					// An empty prefix is skipped; every SKU starts with "", so otherwise every row
					// would be tagged with that category.
					if (CategoryPrefix.Length > 0) {
						foreach (DataRow eDr in dsQuote.Tables["tblOrder"].Rows) {
							string sku = eDr[1].ToString();

							if (sku.Length > 0) {
								sku = sku.ToUpper();
								// Both sides are upper-cased, so the match ignores case, and a
								// matched SKU is written back upper-cased. Example: prefix "ab" on
								// SKU "abc123" stores "C123".
								CategoryPrefix = CategoryPrefix.ToUpper();

								if (sku.StartsWith(CategoryPrefix)) {
									sku = sku.Remove(0, CategoryPrefix.Length);
									eDr[1] = sku;
									eDr[10] = CategoryName;
								}
							}
						}
					}
				}
				foreach (DataRow dr in objData.dsData.Tables["tblCategories"].Rows) {
					string CategoryName = dr[1].ToString();
					bool ExtractYN = Convert.ToBoolean(dr[3].ToString());

					if (ExtractYN == false) {
						strExpr = "Status = '" + CategoryName + "'";
						foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);

						// Delete only marks the rows; AcceptChanges below removes them, so later
						// loops over Rows do not read deleted rows, whose values throw on access.
						foreach (DataRow eDr in foundRows) {
							eDr.Delete();
						}
					}
				}
				dsQuote.Tables["tblOrder"].AcceptChanges();
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:CPAC", true, true);
			}
			finally {
				Cursor.Current = Cursors.Default;
				panel1.Text = ""; 
			}
		}
		/// <summary>
		/// Rebuilds tblOriginalOrderIDs from scratch, with one row per order row pairing column 51
		/// (original order ID) with column 23 (RecordID). A row whose column 51 is 0 is first given
		/// its own RecordID. Example: RecordID 7 with original 0 gives 7/7, and RecordID 9 with
		/// original 4 gives 4/9.
		/// </summary>
		private void CheckUniqueIDs() {
			string TableName = "tblOrder";

			try {
				dsQuote.Tables["tblOriginalOrderIDs"].Rows.Clear();

				foreach (DataRow dRow in dsQuote.Tables[TableName].Rows) {
					int QStarRecordID = 0;
					int OriginalOrderID = 0;
					// These casts throw if a cell is DBNull or not an int. The catch then stops
					// the rebuild partway, leaving the pairs added so far in place.
					QStarRecordID = (int)dRow[23];
					OriginalOrderID = (int)dRow[51];

					strExpr = "RecordID = " + QStarRecordID;
					foundRows = dsQuote.Tables[TableName].Select(strExpr);

					if (OriginalOrderID == 0) {
						OriginalOrderID = QStarRecordID;
						dRow[51] = OriginalOrderID;
					}

					DataRow gRow = dsQuote.Tables["tblOriginalOrderIDs"].NewRow();
					gRow[0] = OriginalOrderID;
					gRow[1] = QStarRecordID;
					dsQuote.Tables["tblOriginalOrderIDs"].Rows.Add(gRow);
				}
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:CUI", true, true);
			}
		}
		/// <summary>
		/// Filters the imported order rows in stages. It first tags manufacturers by SKU prefix and
		/// drops those marked not to extract. It then optionally drops comment rows and rows with
		/// unassigned category, CPhase or manufacturer, each stage controlled by an objData flag.
		/// Next it sets the extra-charge column, then logs a count per reason. Each stage ends with
		/// AcceptChanges, so the next stage only walks surviving rows.
		/// </summary>
		private void FilterImportRecords(string QuoteFileName) {
			int iMfg = 0;
			int iCmt = 0;
			int iNonCat = 0;
			int iNonCP = 0;
			int iNonMfg = 0;

			try {
				Cursor.Current = Cursors.WaitCursor;
				panel1.Text = "Filtering records !";

				#region delete marked Mfgs
				// For every manufacturer with a prefix in column 6, the prefix is stripped from
				// non-comment SKUs and the manufacturer ID is stored in column 30.
				foreach (DataRow dr in objData.dsData.Tables["tblMfg"].Rows) {
					string MfgID = dr[0].ToString();
					string MPX = dr[6].ToString();

					if (MPX.Length > 0) {
						foreach (DataRow eDr in dsQuote.Tables["tblOrder"].Rows) {
							string sku = eDr[1].ToString();
							bool CommentRecordYN = Convert.ToBoolean(eDr[22].ToString());

							if (sku.Length > 0 && CommentRecordYN == false) {
								// The "DT-" is removed only from the local copy; it is written
								// back stripped only when the manufacturer prefix also matches.
								// Example: "DT-ABC12" with prefix "ABC" becomes "12", while
								// "DT-XYZ1" with no matching prefix keeps its "DT-".
								if (sku.StartsWith("DT-")) {
									sku = sku.Remove(0, 3);
								}
								sku = sku.ToUpper();
								MPX = MPX.ToUpper();

								if (sku.StartsWith(MPX)) {
									sku = sku.Remove(0, MPX.Length);
									eDr[1] = sku;
									eDr[30] = MfgID;
								}
							}
						}
					}
				}
				// Deletes rows tagged with a manufacturer whose column 3 flag is false. Each
				// deletion counts toward the "(marked)Mfg" line of the log.
				foreach (DataRow dr in objData.dsData.Tables["tblMfg"].Rows) {
					string MfgID = dr[0].ToString();
					bool ExtractYN = Convert.ToBoolean(dr[3].ToString());

					if (ExtractYN == false) {
						strExpr = "MfgID = '" + MfgID + "'";
						foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);

						foreach (DataRow eDr in foundRows) {
							eDr.Delete();
							iMfg++;
						}
					}
				}
				dsQuote.Tables["tblOrder"].AcceptChanges();
				#endregion
				#region delete comment records
				if (objData.ImportCommentRecordsYN == false) {
					foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows) {
						bool CommentRecordYN = Convert.ToBoolean(dr[22].ToString());

						if (CommentRecordYN == true) {
							dr.Delete();
							iCmt++;
						}
					}
					dsQuote.Tables["tblOrder"].AcceptChanges();
				}
				#endregion
				#region delete category records
				// A row survives this stage if it is a comment, if its column 30 manufacturer is
				// in tblMfg with column 3 true, or if its category name exists in tblCategories. A
				// row with an empty category and none of the first two is deleted without a
				// lookup.
				if (objData.ImportNonAssignedCategoriesYN == false) {
					foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows) {
						bool MatchFound = false; 
						string CategoryName = dr[10].ToString();
						bool CommentRecordYN = Convert.ToBoolean(dr[22].ToString());
						string MfgID = dr[30].ToString();		// col 31 in import Quote file
						
						strExpr = "ID = '" + MfgID + "'";
						foundRows = objData.dsData.Tables["tblMfg"].Select(strExpr);
						// Several manufacturer rows may match the ID; any one that is enabled is
						// enough.
						foreach (DataRow dr1 in foundRows) {
							bool EnabledYN = Convert.ToBoolean(dr1[3].ToString());
							if (EnabledYN == true) {
								MatchFound = true;
							}
						}
						if ((MatchFound == false) && (CommentRecordYN == false)) {
							if (CategoryName.Length == 0) {
								dr.Delete();
								iNonCat++;
							}
							else {
								strExpr = "Name = '" + CategoryName + "'";
								foundRows = objData.dsData.Tables["tblCategories"].Select(strExpr);
								if (foundRows.Length == 0) {
									dr.Delete();
									iNonCat++;
								}
							}
						}
					}
					dsQuote.Tables["tblOrder"].AcceptChanges();
				}
				#endregion
				#region delete CPhase records
				// Applies the same rule as the category stage, with column 21 checked against
				// tblCPhase. Rows removed by the category stage are no longer present because of
				// the AcceptChanges before this point.
				if (objData.ImportNonAssignedCPhasesYN == false) {
					foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows) {
						bool MatchFound = false;
						string CPhase = dr[21].ToString();			// col 22
						bool CommentRecordYN = Convert.ToBoolean(dr[22].ToString());
						string MfgID = dr[30].ToString();		// col 31 in import Quote file

						strExpr = "ID = '" + MfgID + "'";
						foundRows = objData.dsData.Tables["tblMfg"].Select(strExpr);
						foreach (DataRow dr1 in foundRows) {
							bool EnabledYN = Convert.ToBoolean(dr1[3].ToString());
							if (EnabledYN == true) {
								MatchFound = true;
							}
						}
						if ((MatchFound == false) && (CommentRecordYN == false)) {
							if (CPhase.Length == 0) {
								dr.Delete();
								iNonCP++;
							}
							else {
								strExpr = "Name = '" + CPhase + "'";
								foundRows = objData.dsData.Tables["tblCPhase"].Select(strExpr);
								if (foundRows.Length == 0) {
									dr.Delete();
									iNonCP++;
								}
							}
						}
					}
					dsQuote.Tables["tblOrder"].AcceptChanges();
				}
				#endregion
				#region delete Mfg records
				// Unlike the earlier stages, this ignores the enabled flag. A non-comment row is
				// deleted when its manufacturer ID is empty or is not found in tblMfg at all.
				if (objData.ImportNonAssignedMfgsYN == false) {
					foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows) {
						bool CommentRecordYN = Convert.ToBoolean(dr[22].ToString());

						if (CommentRecordYN == false) {

							string MfgID = dr[30].ToString();		// col 31 in import Quote file

							if (MfgID.Length == 0) {
								dr.Delete();
								iNonMfg++;
							}
							else {
								strExpr = "ID = '" + MfgID + "'";
								foundRows = objData.dsData.Tables["tblMfg"].Select(strExpr);
								if (foundRows.Length == 0) {
									dr.Delete();
									iNonMfg++;
								}
							}
						}
					}
					dsQuote.Tables["tblOrder"].AcceptChanges();

				}
				#endregion

				#region set ExtraChargeYN field 
				// Sets column 26 to true when the row's category, CPhase or manufacturer has
				// column 4 true. It never sets false, so a true value already in the row stays,
				// and comment rows are left as they are.
				foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows) {
					string CategoryName = dr[10].ToString();
					string CPhase = dr[21].ToString();
					bool CommentRecordYN = Convert.ToBoolean(dr[22].ToString());
					string MfgID = dr[30].ToString();

					if (CommentRecordYN == false) {
						//ExtraCharge col 27
						if (CategoryName.Length > 0) {
							strExpr = "Name = '" + CategoryName + "'";
							foundRows = objData.dsData.Tables["tblCategories"].Select(strExpr);
							foreach (DataRow tbl in foundRows) {
								bool ExtraCharge = Convert.ToBoolean(tbl[4].ToString());
								if (ExtraCharge == true) {
									dr[26] = true;
								}
							}
						}
						if (CPhase.Length > 0) {
							// The CPhase and manufacturer values go through
							// classMisc.format_string before their lookups; the category name is
							// used as it stands.
							CPhase = classMisc.format_string(CPhase, 1);
							strExpr = "Name = '" + CPhase + "'";
							foundRows = objData.dsData.Tables["tblCPhase"].Select(strExpr);
							foreach (DataRow tbl in foundRows) {
								bool ExtraCharge = Convert.ToBoolean(tbl[4].ToString());
								if (ExtraCharge == true) {
									dr[26] = true;
								}
							}
						}
						//MfgXC
						if (MfgID.Length > 0) {
							MfgID = classMisc.format_string(MfgID, 1);
							strExpr = "ID = '" + MfgID + "'";
							foundRows = objData.dsData.Tables["tblMfg"].Select(strExpr);
							foreach (DataRow tbl in foundRows) {
								bool ExtraCharge = Convert.ToBoolean(tbl[4].ToString());
								if (ExtraCharge == true) {
									dr[26] = true;
								}
							}
						}
					}
				}
				#endregion

				bool blnRecordsDeleted = false;

				msg = "Records Deleted from Import file:  " + QuoteFileName;
				if (iMfg > 0) {
					msg = msg + "\n(marked)Mfg count = " + iMfg;
					blnRecordsDeleted = true;
				}
				if (iCmt > 0) {
					msg = msg + "\nComment count = " + iCmt;
					blnRecordsDeleted = true;
				}
				if (iNonCat > 0) {
					msg = msg + "\n(non-assigned)Category count = " + iNonCat;
					blnRecordsDeleted = true;
				}
				if (iNonCP > 0) {
					msg = msg + "\n(non-assigned)CPhase count = " + iNonCP;
					blnRecordsDeleted = true;
				}
				if (iNonMfg > 0) {
					msg = msg + "\n(non-assigned)Mfg count = " + iNonMfg;
					blnRecordsDeleted = true;
				}

				if (blnRecordsDeleted == false) {
					msg += "\nNo records deleted !";
				}
				// The log entry is always added, ending in "No records deleted !" when all five
				// counters are zero.
				addQuoteLogEntry(msg, "Filter Import Records", false);

				// This warning fires when the table is empty after filtering, which also covers an
				// import that brought in no rows.
				if (dsQuote.Tables["tblOrder"].Rows.Count == 0) {
					msg = "Warning ! Either NO records were Imported OR\n";
					msg += "Current Filter options have removed All records from the Import file.";
					classMisc.displayMessage(msg, "Filter Import Records", true, true);
				}
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:FIR", true, true);
			}
			finally {
				Cursor.Current = Cursors.Default;
				panel1.Text = ""; 
			}
		}
		/// <summary>
		/// Looks up the SKU in tblProducts and returns column 21 of the last matching row. It
		/// returns 0 when nothing matches or when an error is shown.
		/// </summary>
		private double GetProductExtraCharge(string strSku) {
			double retVal = 0;
			try {
				strSku = classMisc.format_string(strSku, 1);
				strExpr = "Sku = '" + strSku + "'";
				foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
				foreach (DataRow dr in foundRows) {
					retVal = (double)dr[21];
				}
			}
			catch (Exception eRror) {
				MessageBox.Show(eRror.Message, "C_Quote:GPEC");
			}
			return retVal;
		}
		/// <summary>
		/// Returns 0 at once for a "20-20 Kitchen" source when pricing method 1 is set. Otherwise
		/// it matches on Sku and falls back to LPakSku only when no Sku row exists. The last match
		/// wins, and 0 is returned when there is no match.
		/// </summary>
		private double GetProductWeight(string strSku, string strSrcApp) {
			double retVal = 0;

			try {
				if ((strSrcApp == "20-20 Kitchen") && (objData.iImportPricingMethod2020 == 1)) {
					return 0;
				}
				strSku = classMisc.format_string(strSku, 1);
				strExpr = "Sku = '" + strSku + "'";
				foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);

				if (foundRows.Length > 0) {
					foreach (DataRow dr in foundRows) {
						retVal = (double)dr[21];
					}
				}
				else {
					strExpr = "LPakSku = '" + strSku + "'";
					foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);

					foreach (DataRow dr in foundRows) {
						retVal = (double)dr[21];
					}
				}
			}
			catch (Exception eRror) {
				MessageBox.Show(eRror.Message, "C_Quote:GPW");
			}
			return retVal;
		}
		/// <summary>
		/// Builds a text dump of log entries with a non-empty Transaction, newest first, sorted by
		/// EntryDate and then EntryTime. Every entry is preceded by "\n\n", and each one after the
		/// first also starts with a dashed separator. No entries yields an empty string.
		/// </summary>
		private string parseBody() {
			string retVal = "";
			try {
				// Display all Log Entries
				bool isFirstRow = true;

				strExpr = "Transaction <> ''";
				strSort = "EntryDate Desc, EntryTime Desc";
				foundRows = dsQuote.Tables["tblQuoteLog"].Select(strExpr, strSort);
				foreach (DataRow dr in foundRows) {
					string strLine = "";
					string EntryDate = dr[0].ToString();
					string EntryTime = dr[1].ToString();
					bool Error = Convert.ToBoolean(dr[2].ToString());
					string Transaction = dr[3].ToString();
					string Details = dr[4].ToString();

					if (isFirstRow == false) { strLine = "-------------------------" + "\n"; }
					strLine = strLine + "EntryDate: " + EntryDate + "\n";
					strLine = strLine + "EntryTime: " + EntryTime + "\n";
					if (Error == true) { strLine += "Error = TRUE" + "\n"; }

					strLine = strLine + "Transaction: " + Transaction + "\n";
					strLine = strLine + "Details: " + Details;

					retVal = retVal + "\n\n" + strLine;

					isFirstRow = false;
				}
			}
			catch (Exception eRror) {
				MessageBox.Show(eRror.Message, "C_Quote:PB");
			}
			return retVal;
		}
		/// <summary>
		/// Copies View1.jpg and View2.jpg from the design tools folder into the images folder as
		/// name_1.jpg and name_2.jpg, overwriting any existing files. Both image fields are cleared
		/// first, so a missing view leaves its field empty instead of holding an earlier name. The
		/// folders come from SetPaths, which must run before this.
		/// </summary>
		private void SaveDToolImages(string strImageFileName) {
			try {
				m_strImage1 = "";
				m_strImage2 = "";

				if (File.Exists(subFolderDesignTools + "\\View1.jpg")) {
					File.Copy(subFolderDesignTools + "\\View1.jpg", subFolderImages + "\\" + strImageFileName + "_1.jpg", true);
					m_strImage1 = strImageFileName + "_1.jpg";
				}
				if (File.Exists(subFolderDesignTools + "\\View2.jpg")) {
					File.Copy(subFolderDesignTools + "\\View2.jpg", subFolderImages + "\\" + strImageFileName + "_2.jpg", true);
					m_strImage2 = strImageFileName + "_2.jpg";
				}
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:SDTI", true, true);
			}
		}
		/// <summary>
		/// Subfolder names are appended with no separator, so the registry path must end in a
		/// backslash. Example: "D:\QG\" gives "D:\QG\Exports", while "D:\QG" would give
		/// "D:\QGExports".
		/// </summary>
		private void SetPaths() {
			try {
				string DataPath = clsRegistry.ReadRegistry("QG", "DataPath");
				if (string.IsNullOrEmpty(DataPath)) {
					DataPath = @"C:\Users\Public\Documents\Zenvono\QG\";
				}
				subFolderDesignTools = DataPath + "Zenvono DesignTools";
				subFolderExport = DataPath + "Exports";
				subFolderImages = DataPath + "Images";
				subFolderQGquotes = DataPath + "QGquotes";
				subFolderSchema = DataPath + "Schemas";
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:SP", true, true);
			}
		}
		/// <summary>
		/// Affects only rows of this project that are not comments and whose column 3 is exactly 0.
		/// For each, it zeroes columns 4 and 5 and copies column 6 into columns 3, 57 and 58. The
		/// message is shown once, however many rows changed.
		/// </summary>
		private void testFor0DollarCost(string QuoteName) {
			bool ZeroDollarPriceFound = false;
			try {
				strExpr = "ProjectName = '" + QuoteName + "'";
				foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);

				foreach (DataRow dr in foundRows) {
					bool CommentRecordYN = Convert.ToBoolean(dr[22].ToString());

					if (CommentRecordYN == false) {
						double CostPrice = (double)dr[3];
						if (CostPrice == 0) {
							dr[4] = 0;
							dr[5] = 0;
							dr[3] = dr[6];
							dr[57] = dr[6];
							dr[58] = dr[6];
							ZeroDollarPriceFound = true;
						}
					}
				}
				if (ZeroDollarPriceFound == true) {
					msg = "There are Products with a $0.00 Cost Price\n";
					msg += "The Cost Price for these records has beeen set to the Retail Price";
					classMisc.displayMessage(msg, "Test for $0 Cost", false, false);
				}
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:Test 0Dollar", true, true);
			}
		}
		/// <summary>
		/// Walks the rows from the highest RecordID down. The rows with ID 0 are numbered on from
		/// one past the highest ID. Example: with IDs 5, 3, 0, 0 the zero rows become 6 and 7.
		/// </summary>
		private void UpdateQuoteRecordIDs() {
			// Starts at 1, so a table whose IDs are all 0 is numbered 1, 2, 3 and so on.
			int iRecordID = 1;
			string TableName = "tblOrder";

			try {
				// Rows with negative IDs are left out. The descending sort places every zero row
				// after all positive ones, so iRecordID has already passed the highest ID before
				// any zero row is numbered.
				strExpr = "RecordID >= " + 0;   //RecordID
				strSort = "RecordID Desc";
				foundRows = dsQuote.Tables[TableName].Select(strExpr, strSort);
				foreach (DataRow dr in foundRows) {
					int qRecordID = (int)dr[23];			// RecordID
					if (qRecordID == 0) {
						dr[23] = iRecordID;
						iRecordID++;
					}
					else if (qRecordID >= iRecordID) {
						iRecordID = qRecordID + 1;
					}
				}
				// Runs after numbering, so original IDs that default from RecordID pick up the new
				// numbers instead of 0.
				CheckUniqueIDs();
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:UIDs", true, true);
			}
		}
		/// <summary>
		/// Copies column 3 into columns 57 and 58, the columns applyRate reads for price types 2
		/// and 3. This is done for every row, comment rows included.
		/// </summary>
		private void UpdateQuoteRecordCostPrices() {
			try {
				if (dsQuote.Tables["tblOrder"] != null)
					if (dsQuote.Tables["tblOrder"].Rows.Count > 0) {
						foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows) {
							dr[57] = dr[3];
							dr[58] = dr[3];
						}
					}
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:UC 5758", true, true);
			}
		}
		/// <summary>
		/// Copies columns 7 and 8 into columns 60 and 61 for every row.
		/// </summary>
		private void UpdateQuoteRecordPValues() {
			try {
				if (dsQuote.Tables["tblOrder"] != null)
					if (dsQuote.Tables["tblOrder"].Rows.Count > 0) {
						foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows) {
							dr[60] = dr[7];
							dr[61] = dr[8];
						}
					}
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:UC 6061", true, true);
			}
		}
		/// <summary>
		/// Sets column 62 to true when the text of columns 7 and 60 is equal, ignoring case. It
		/// never sets false.
		/// </summary>
		private void UpdateCol62() {
			try {
				if (dsQuote.Tables["tblOrder"] != null)
					if (dsQuote.Tables["tblOrder"].Rows.Count > 0) {
						foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows) {
							string cUnitCost = dr[7].ToString();
							string pUnitCost = dr[60].ToString();
							if (cUnitCost.ToUpper() == pUnitCost.ToUpper()) {
								dr[62] = true;
							}
						}
					}
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:UC 62", true, true);
			}
		}
		private void UpdateCol63() {
			try {
				if (dsQuote.Tables["tblOrder"] != null)
					if (dsQuote.Tables["tblOrder"].Rows.Count > 0) {
						foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows) {
							dr[63] = dr[3];
						}
					}
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:UC 63", true, true);
			}
		}
		/// <summary>
		/// Acts only when iVersion is 31: columns 6 and 7 of every kit row are set to 0. Any other
		/// version leaves the data unchanged.
		/// </summary>
		private void UpdateQuoteFile(int iVersion) {
			try {
				int cmpVersion = iVersion;

				if (cmpVersion == 31) {
					if (dsQuote.Tables["tblQuoteKits"] != null)
						if (dsQuote.Tables["tblQuoteKits"].Rows.Count > 0) {
							foreach (DataRow dr in dsQuote.Tables["tblQuoteKits"].Rows) {
								dr[6] = 0;
								dr[7] = 0;
							}
						}
				}
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:UQF", true, true);
			}
		}
		private void UpdateCol6465() {
			try {
				if (dsQuote.Tables["tblOrder"] != null)
					if (dsQuote.Tables["tblOrder"].Rows.Count > 0) {
						foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows) {
							dr[64] = 0;
							dr[65] = 0;
						}
					}
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:UC 6465", true, true);
			}
		}
		/// <summary>
		/// Loads the whole file as XML and returns true only when the root element is named exactly
		/// "QGquote", compared case-sensitively. A missing file or malformed XML is shown as an
		/// error and returns false.
		/// </summary>
		private bool ValidateFile(string strFileName) {
			try {
				XmlDocument thisXML = new XmlDocument();
				thisXML.Load(strFileName);
				XmlNode rootNode = thisXML.DocumentElement;

				if (rootNode.Name != "QGquote") {
					msg = "This is NOT a QG file.\nOperation Cancelled !";
					System.Windows.Forms.MessageBox.Show(msg, "Validate File");
					return false;
				}
				return true;
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:VP", true, true);
				return false;
			}
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Copies the file beside itself as name_N.xml, where N is one more than the number of
		/// existing name_*.xml files. Example: for "C:\Q\job.xml" with job_1.xml and job_2.xml
		/// present, it writes job_3.xml. Removing four characters assumes a four-character
		/// extension such as ".xml".
		/// </summary>
		public void ARCHIVE_LP_QUOTES(string strFile) {
			int index = -1;
			char split = '\\';
			string folderPath = "";
			string fileName = "";

			try {
				index = strFile.LastIndexOf(split);
				if (index > -1) {
					fileName = strFile.Remove(0, index + 1);
					fileName = fileName.Remove(fileName.Length - 4, 4);
					folderPath = strFile.Remove(index);
				}

				string[] files = Directory.GetFiles(folderPath, fileName + "_*.xml");
				int fileNum = files.Length + 1;

				// The copy does not overwrite, so if name_N.xml already exists the copy throws and
				// the error is shown.
				File.Copy(strFile, folderPath + @"\" + fileName + "_" + fileNum + ".xml");
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:Archive", true, true);
			}
		} 
		/// <summary>
		/// Appends a row with the current long date and time, the error flag as a real boolean, the
		/// transaction and the details. The row is left as added; nothing here calls AcceptChanges.
		/// </summary>
		public void addQuoteLogEntry(string strDetails, string strTransaction, bool ErrorYN) {
			try {
				DataRow dr = dsQuote.Tables["tblQuoteLog"].NewRow();

				dr[0] = DateTime.Now.ToLongDateString();
				dr[1] = DateTime.Now.ToLongTimeString();
				if (ErrorYN == true) { dr[2] = true; }
				else { dr[2] = false; }
				dr[3] = strTransaction;
				dr[4] = strDetails;

				dsQuote.Tables["tblQuoteLog"].Rows.Add(dr);
			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:Quote Log Entry", true, true);
			}
		}
		/// <summary>
		/// For every order row that is not a comment, locked or disabled, calls UpdateRecordPricing
		/// with column 51's ID, the fixed value 55, the row's price type from column 59 and the
		/// multiplier. It returns false on any exception, and rows handled before the error keep
		/// their changes.
		/// </summary>
		public bool ApplyQtyMuliplier(int iQtyMultiplier) {
			int ctlQtyMultiplier = 55;				// QtyMultiplier

			try {
				Cursor.Current = Cursors.WaitCursor;

				foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows) {
					int iRecID = 0;
					bool CommentRecordYN = false;
					bool LockedYN = false;
					bool DisabledYN = false;
					
					CommentRecordYN = Convert.ToBoolean(dr[22].ToString());
					DisabledYN = Convert.ToBoolean(dr[25].ToString());
					LockedYN = Convert.ToBoolean(dr[26].ToString());

					if ((CommentRecordYN == false) && (LockedYN == false) && (DisabledYN == false)) {
						iRecID = (int)dr[51];
						int iPriceType = (int)dr[59]; 
						UpdateRecordPricing(iRecID, ctlQtyMultiplier, iPriceType, iQtyMultiplier);
					}
				}
				msg = "Modification complete !";
				classMisc.displayMessage(msg, "Apply Qty Multiplier", false, false);
				return true;

			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:AQM", true, true);
				return false;
			}
			finally {
				Cursor.Current = Cursors.Default;
			}
		}
		/// <summary>
		/// Reprices order rows that are not comments, disabled or locked, selected by named
		/// columns. In margin mode Rate is the margin and markup is derived from the new retail
		/// price; in markup mode it is the reverse. Columns 4, 5, 6, 9 and 20 are written, and a
		/// log entry records the rate.
		/// </summary>
		public bool applyRate(bool useMarginYN, double Rate)  {
			string sku = "";

			double unitCost = 0.0;
			double rowMarkup = 0.0;
			double Margin = 0.0;
			double Markup = 0.0;
			double unitRetail = 0.0;
			double Weight = 0.0;
			double productTotal = 0.0;

			int iPriceType = 1;
			int ctlUnitCost = 3;				//UnitCost CPrice
			try {
				Cursor.Current = Cursors.WaitCursor;

				strExpr = "CommentRecordYN = False AND DisabledYN = False AND LockedYN = False";
				foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
				foreach (DataRow dr in foundRows) {
					// These are reset on every row so one row's price type does not carry over. A
					// price type other than 1, 2 or 3 keeps the default cost column 3.
					iPriceType = 1;
					ctlUnitCost = 3;			//UnitCost CPrice
					sku = dr[1].ToString();
					unitRetail = (double)dr[6]; 
					Weight = (double)dr[8];
					rowMarkup = (double)dr[50];
					iPriceType = (int)dr[59];
					switch (iPriceType) {
						case 1:
							//UnitCost CPrice
							ctlUnitCost = 3;
							break;
						case 2:
							//UnitCost PPrice
							ctlUnitCost = 57;
							break;
						case 3:
							//UnitCost CostPrice
							ctlUnitCost = 58;
							break;
					}
					unitCost = (double)dr[ctlUnitCost];

					// A zero cost with a zero retail zeroes margin, markup and total. A zero cost
					// with a nonzero retail leaves the row unchanged.
					if (unitCost == 0) {
						if (unitRetail == 0) {
							Margin = 0;
							Markup = 0;
							productTotal = 0;
							dr[4] = Margin;
							dr[5] = Markup;
							dr[9] = productTotal;
							dr[20] = setPriceLevel(sku, unitRetail);
						}
					}
					else
					{
						if (useMarginYN) {
							Margin = Rate;
							unitRetail = calculateRetail(unitCost, Margin, true);
							Markup = calculateMarkup(unitCost, unitRetail);
							productTotal = calculateProductTotal(Weight, unitRetail, rowMarkup);
						}
						else {
							Markup = Rate;
							unitRetail = calculateRetail(unitCost, Markup, false);
							Margin = calculateMargin(unitCost, unitRetail);
							productTotal = calculateProductTotal(Weight, unitRetail, rowMarkup);
						}
						dr[4] = Margin;
						dr[5] = Markup;
						dr[6] = unitRetail;
						dr[9] = productTotal;
						dr[20] = setPriceLevel(sku, unitRetail);
					}
				}
				msg = "Modification complete !";
				classMisc.displayMessage(msg, "Apply New Rate", false, false);
				if (useMarginYN) {
					msg = "A Margin value of " + Rate.ToString() + "% was applied to ALL Products !";
				}
				else {
					msg = "A Markup value of " + Rate.ToString() + "% was applied to ALL Products !";
				}
				addQuoteLogEntry(msg, "Apply New Rate", false);
				return true;

			}
			catch (Exception eRror) {
				classMisc.displayMessage(eRror.Message, "C_Quote:AR", true, true);
				return false;
			}
			finally {
				Cursor.Current = Cursors.Default;
			}
		} 
	}
		#endregion
}
