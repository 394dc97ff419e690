/*
 * Rebuilds the export grid's data from the quote data and the form's grouping, sort, combine and
 * comment options. UpdateRecords, UpdateRecords_MVP and UpdateRecords_MaintainedQuoteOrder each
 * prepare tblExportRecords differently, and each ends by calling UpdateGrid. UpdateGrid copies the
 * enabled rows into the bound grid table and rebinds the grid. The row-ordering passes write
 * positions into column 23 and then rebuild tblExportRecords in RecordID order. Filter and sort
 * text is built in the non-local strExpr and strSort, so any step may overwrite what an earlier
 * step left there.
 */
using System;

namespace Zenvono.QG
{
	public partial class frmExportFilterSetup : System.Windows.Forms.Form
	{
		/// <summary>
		/// Makes a value usable inside a single-quoted DataTable filter literal by doubling each
		/// apostrophe, so a'b becomes a''b and the filter parser does not end the literal early.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			// A null value is returned unchanged rather than turned into an empty string.
			if (value == null) return value;
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Maps the grouping combo and the three radio-button pairs to a DataView-style sort
		/// string: a group key, then ProductSku or ProductName, each with its own direction.
		/// </summary>
		private string SetSortString()
		{
			string sortString = "";

			// The "Category" text sorts on the Status column and "Manufacturer" on MfgID. Any
			// other combo text returns an empty string.
			switch (cboPrimaryGrouping.Text)
			{
				case "Category":
					// For example, Manufacturer with the group direction descending, the sort
					// direction ascending and SKU chosen gives "MfgID Desc, ProductSku Asc". If
					// neither SKU nor description is checked, the result stays empty.
					if (radioBtnGrpDesc.Checked == true)
					{	
						if (radioBtnSortDesc.Checked == true)
						{
							if (radioBtnSortSku.Checked == true) sortString = "Status Desc, ProductSku Desc";
							if (radioBtnSortDescription.Checked == true) sortString = "Status Desc, ProductName Desc";
						}
						else
						{
							if (radioBtnSortSku.Checked == true) sortString = "Status Desc, ProductSku Asc";
							if (radioBtnSortDescription.Checked == true) sortString = "Status Desc, ProductName Asc";
						}
					}
					else
					{
						if (radioBtnSortDesc.Checked == true)
						{
							if (radioBtnSortSku.Checked == true) sortString = "Status Asc, ProductSku Desc";
							if (radioBtnSortDescription.Checked == true) sortString = "Status Asc, ProductName Desc";
						}
						else
						{
							if (radioBtnSortSku.Checked == true) sortString = "Status Asc, ProductSku Asc";
							if (radioBtnSortDescription.Checked == true) sortString = "Status Asc, ProductName Asc";
						}
					}				
					break;
				case "CPhase":
					if (radioBtnGrpDesc.Checked == true)
					{	
						if (radioBtnSortDesc.Checked == true)
						{
							if (radioBtnSortSku.Checked == true) sortString = "CPhase Desc, ProductSku Desc";
							if (radioBtnSortDescription.Checked == true) sortString = "CPhase Desc, ProductName Desc";
						}
						else
						{
							if (radioBtnSortSku.Checked == true) sortString = "CPhase Desc, ProductSku Asc";
							if (radioBtnSortDescription.Checked == true) sortString = "CPhase Desc, ProductName Asc";
						}
					}
					else
					{
						if (radioBtnSortDesc.Checked == true)
						{
							if (radioBtnSortSku.Checked == true) sortString = "CPhase Asc, ProductSku Desc";
							if (radioBtnSortDescription.Checked == true) sortString = "CPhase Asc, ProductName Desc";
						}
						else
						{
							if (radioBtnSortSku.Checked == true) sortString = "CPhase Asc, ProductSku Asc";
							if (radioBtnSortDescription.Checked == true) sortString = "CPhase Asc, ProductName Asc";
						}
					}				
					break;
				case "Manufacturer":			
					if (radioBtnGrpDesc.Checked == true)
					{	
						if (radioBtnSortDesc.Checked == true)
						{						
							if (radioBtnSortSku.Checked == true) sortString = "MfgID Desc, ProductSku Desc";
							if (radioBtnSortDescription.Checked == true) sortString = "MfgID Desc, ProductName Desc";
						}
						else
						{
							if (radioBtnSortSku.Checked == true) sortString = "MfgID Desc, ProductSku Asc";
							if (radioBtnSortDescription.Checked == true) sortString = "MfgID Desc, ProductName Asc";
						}
					}
					else
					{
						if (radioBtnSortDesc.Checked == true)
						{
							if (radioBtnSortSku.Checked == true) sortString = "MfgID Asc, ProductSku Desc";
							if (radioBtnSortDescription.Checked == true) sortString = "MfgID Asc, ProductName Desc";
						}
						else
						{
							if (radioBtnSortSku.Checked == true) sortString = "MfgID Asc, ProductSku Asc";
							if (radioBtnSortDescription.Checked == true) sortString = "MfgID Asc, ProductName Asc";
						}
					}				
					break;
				case "Project":
					if (radioBtnGrpDesc.Checked == true)
					{
						if (radioBtnSortDesc.Checked == true)
						{
							if (radioBtnSortSku.Checked == true) sortString = "ProjectName Desc, ProductSku Desc";
							if (radioBtnSortDescription.Checked == true) sortString = "ProjectName Desc, ProductName Desc";
						}
						else
						{
							if (radioBtnSortSku.Checked == true) sortString = "ProjectName Desc, ProductSku Asc";
							if (radioBtnSortDescription.Checked == true) sortString = "ProjectName Desc, ProductName Asc";
						}
					}
					else
					{
						if (radioBtnSortDesc.Checked == true)
						{
							if (radioBtnSortSku.Checked == true) sortString = "ProjectName Asc, ProductSku Desc";
							if (radioBtnSortDescription.Checked == true) sortString = "ProjectName Asc, ProductName Desc";
						}
						else
						{
							if (radioBtnSortSku.Checked == true) sortString = "ProjectName Asc, ProductSku Asc";
							if (radioBtnSortDescription.Checked == true) sortString = "ProjectName Asc, ProductName Asc";
						}
					}
					break;
				case "Usage":
					if (radioBtnGrpDesc.Checked == true)
					{
						if (radioBtnSortDesc.Checked == true)
						{
							if (radioBtnSortSku.Checked == true) sortString = "Usage Desc, ProductSku Desc";
							if (radioBtnSortDescription.Checked == true) sortString = "Usage Desc, ProductName Desc";
						}
						else
						{
							if (radioBtnSortSku.Checked == true) sortString = "Usage Desc, ProductSku Asc";
							if (radioBtnSortDescription.Checked == true) sortString = "Usage Desc, ProductName Asc";
						}
					}
					else
					{
						if (radioBtnSortDesc.Checked == true)
						{
							if (radioBtnSortSku.Checked == true) sortString = "Usage Asc, ProductSku Desc";
							if (radioBtnSortDescription.Checked == true) sortString = "Usage Asc, ProductName Desc";
						}
						else
						{
							if (radioBtnSortSku.Checked == true) sortString = "Usage Asc, ProductSku Asc";
							if (radioBtnSortDescription.Checked == true) sortString = "Usage Asc, ProductName Asc";
						}
					}
					break;
				// Without grouping, the only key is the product sort.
				case "No Grouping":
					if (radioBtnSortDesc.Checked == true)
					{
						if (radioBtnSortSku.Checked == true) sortString = "ProductSku Desc";
						if (radioBtnSortDescription.Checked == true) sortString = "ProductName Desc";
					}
					else
					{
						if (radioBtnSortSku.Checked == true) sortString = "ProductSku Asc";
						if (radioBtnSortDescription.Checked == true) sortString = "ProductName Asc";
					}
					break;
				default:
					break;
			}

			return sortString;
		}

		/// <summary>
		/// Refills the grid table from the rows of tblExportRecords that are not disabled, keeping
		/// each row's column 8 value from the previous grid contents, then rebinds the grid and
		/// recounts.
		/// </summary>
		private void UpdateGrid()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			System.Data.DataTable workTable = null;
			System.Data.DataRow workRow;

			try
			{
				// The copy must be taken before the clear, because the old column 8 values are
				// looked up in it below.
				workTable = dsExports.Tables["tblGridExportRecords"].Copy();
				dsExports.Tables["tblGridExportRecords"].Rows.Clear();

				// strExpr and strSort are not locals, so this overwrites whatever the caller left
				// in them.
				strExpr = "DisabledYN = False";
				strSort = "";

				// Rows are ordered by Usage only in the takeoff-quote-only mode when door
				// consolidation is not "none". Otherwise the table's own row order is used, which
				// is why the other methods rebuild tblExportRecords in RecordID order.
				if (OseTakeoffQuoteOnlyYN == true && rBtnOSE_DoorConsolidateNone.Checked == false) strSort = "Usage ASC";

				System.Data.DataRow[] exportRows;

				// An empty sort string would be passed to Select as is, so the one-argument
				// overload is used instead.
				if (String.IsNullOrEmpty(strSort) == true) exportRows = tblExportRecords.Select(strExpr);
				else exportRows = tblExportRecords.Select(strExpr, strSort);
				
				int intUID;
				
				foreach (System.Data.DataRow aRow in exportRows)
				{
					// Column 51 must hold a boxed int. Any other type throws, and the whole
					// refresh ends in the catch below.
					intUID = (int)aRow[51];

					workRow = dsExports.Tables["tblGridExportRecords"].NewRow();
					workRow[0] = aRow[1];
					workRow[1] = aRow[2];
					workRow[2] = aRow[30];
					workRow[3] = aRow[10];
					workRow[4] = aRow[21];
					workRow[5] = (bool)aRow[22];
					workRow[6] = aRow[23];
					// Column 8 defaults to true for rows that were not in the grid before.
					workRow[8] = true;
					workRow[7] = aRow[47];

					// The previous grid row with the same UniqueID supplies the old column 8
					// value. If several match, the last one wins.
					strExpr = "UniqueID = " + intUID;

					foundRows = workTable.Select(strExpr);

					foreach (System.Data.DataRow qtRow in foundRows)
					{
						workRow[8] = qtRow[8];
					}

					workRow[9] = aRow[48];
					workRow[10] = aRow[0];
					workRow[11] = aRow[61];
					workRow[12] = aRow[51];

					dsExports.Tables["tblGridExportRecords"].Rows.Add(workRow);
				}

				int aFirstRow;

				// The current row index is saved and restored so that rebinding does not move the
				// selection back to the top.
				aFirstRow = c1GridExport.Row;

				c1GridExport.Rebind(true);

				c1GridExport.Row = aFirstRow;

				// CountExportRecords runs only after the grid table has been fully rebuilt.
				CountExportRecords();
			}
			catch(System.Exception er)
			{
				// Any failure is shown through objMisc with the "UG" tag. The grid table may then
				// be partly refilled.
				objMisc.displayMessage(er.Message, "Export Filter:UG", true, true);
			}
			finally
			{
				// The wait cursor is reset whether or not the refresh succeeded.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Reloads tblExportRecords from tblQuote and applies the filter, total, combine,
		/// group-total, sort and comment options in a fixed order before refreshing the grid.
		/// </summary>
		private void UpdateRecords()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				tsLabel2.Text = "";

				// Clear removes both the rows and their pending changes, so each refresh starts
				// only from tblQuote.
				if (tblExportRecords.Rows.Count > 0) tblExportRecords.Clear();

				// ImportRow copies each row into tblExportRecords, so later edits here do not
				// touch tblQuote.
				foreach (System.Data.DataRow aRow in tblQuote.Rows)
				{
					tblExportRecords.ImportRow(aRow);
				}

				// SetDataDefaults runs on the freshly imported rows before either branch.
				SetDataDefaults();

				// The normal path runs only when neither totals-only box is checked. Both
				// totals-only displays are switched off first, then the other steps run in
				// sequence.
				if (checkGroupTotalsOnly.Checked == false && checkGrandtotalOnly.Checked == false)
				{
					DisplayGrandTotal(false);
					DisplayGroupTotalsONLY(false);
							
					// Filtering comes before combining, group totals and sorting, so those steps
					// see only the rows that remain after filtering.
					FilterRecords();

					if (checkCombine.Checked == true) DisplaySameSkuProducts(true);
					else DisplaySameSkuProducts(false);

					if (checkDisplayGroupTotals.Checked == true) DisplayGroupTotals(true);
					else DisplayGroupTotals(false);

					GroupSortBy();

					if(checkComments.Checked == true) DisplayComments(true);
					else DisplayComments(false);

				}
				else
				{
					// In totals-only mode, only filtering and the chosen totals-only display run.
					// If both boxes are checked, both displays are applied, group totals first.
					FilterRecords();
					if (checkGroupTotalsOnly.Checked == true) DisplayGroupTotalsONLY(true);
					if (checkGrandtotalOnly.Checked == true) DisplayGrandTotal(true);
				}
		
				// DisplayGridOrderYN ends false on this path and true after the quote-order
				// methods.
				UpdateGrid();
				DisplayGridOrderYN = false;
			}
			catch(System.Exception er)
			{
				objMisc.displayMessage(er.Message, "Export Filter:UR", true, true);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Applies the combine and comment options to the current tblExportRecords without
		/// reloading from tblQuote, then refreshes the grid.
		/// </summary>
		private void UpdateRecords_MVP()
		{

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				tsLabel2.Text = "";

				SetDataDefaults();

				System.Data.DataRow[] foundRows;


				// When combining is off, generated same-SKU rows are removed and the source rows
				// listed in objAL_SameSkus have column 25 set back to false.
				if (checkCombine.Checked == true) AddSameSkuRecords_OSE();
				else
				{
					// Only non-comment rows marked as "Same Sku" match this filter and are
					// deleted.
					strExpr = "CommentRecordYN = False AND CommentType = 'Same Sku'";

					foundRows = tblExportRecords.Select(strExpr);

					foreach (System.Data.DataRow aRow in foundRows)
					{
						aRow.Delete();

					}
					// AcceptChanges turns the deleted rows into real removals, so the later Select
					// calls and UpdateGrid no longer see them.
					tblExportRecords.AcceptChanges();

					// Each UniqueID in the list may match several rows, and every match is reset.
					if (objAL_SameSkus.Count > 0)
					{
						foreach (int aUID in objAL_SameSkus)
						{
							strExpr = "UniqueID = " + aUID;

							foundRows = tblExportRecords.Select(strExpr);

							foreach (System.Data.DataRow aRow in foundRows)
							{
								aRow[25] = false;
							}
						}
					}

					// The list is emptied so that a later combine starts with no leftover IDs.
					objAL_SameSkus.Clear();
					objAL_SameSkus.TrimToSize();
				}

				// With comments on, every comment row has column 25 set to true. With comments
				// off, only some comment rows are set to false.
				if(checkComments.Checked == true)
				{
					strExpr = "CommentRecordYN = True";

					foundRows = tblExportRecords.Select(strExpr);

					foreach (System.Data.DataRow aRow in foundRows)
					{
						aRow[25] = true;
					}
				}
				else
				{
					strExpr = "CommentRecordYN = True";

					foundRows = tblExportRecords.Select(strExpr);

					string sUsage, sCPhase;

					foreach (System.Data.DataRow aRow in foundRows)
					{
						// Column 48 is compared in upper case, so "Interior Doors" and "INTERIOR
						// DOORS" are treated alike.
						sUsage = aRow[48].ToString();

						if (sUsage.ToUpper() == "INTERIOR DOORS" || sUsage.ToUpper() == "EXTERIOR DOORS")
						{
							// A door comment row is set to false when door consolidation is
							// "none". Otherwise it is set to false only when column 21 is
							// "Consolidated Doors", and any other door row keeps its current
							// column 25 value.
							if (rBtnOSE_DoorConsolidateNone.Checked == true)
							{
								aRow[25] = false;
							}
							else
							{
								sCPhase = aRow[21].ToString();
								if (sCPhase == "Consolidated Doors")
								{
									aRow[25] = false;
								}
							}
						}
						else
						{
							// Comment rows that are not door rows are always set to false.
							aRow[25] = false;
						}
					}
				}
		
				// As in UpdateRecords, DisplayGridOrderYN ends false.
				UpdateGrid();
				DisplayGridOrderYN = false;
			}
			catch(System.Exception er)
			{
				objMisc.displayMessage(er.Message, "Export Filter:UR MVP", true, true);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Reloads quote rows and then renumbers column 23 manufacturer by manufacturer. Rows can
		/// be grouped by the chosen grouping column, extra summary rows are added for repeated SKUs
		/// when combining is on, and rows are sorted inside each group. The table is rebuilt in
		/// RecordID order after each pass.
		/// </summary>
		private void UpdateRecords_MaintainedQuoteOrder()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			bool bSameSku = false;
			
			int intIndexOf = -1;
			int intSameSkuMinQuoteOrder = -1;
			int intPrimaryGroupingCode = 0;
			string strMfgDescription = "";
			string strPrimaryGroupingValue = "";

			string strSku;
			System.Data.DataRow[] foundRows;

			System.Collections.ArrayList alMfgGroup = new System.Collections.ArrayList();
			
			System.Collections.IEnumerator enumMfg = null, enumPrimaryValues = null;

			try
			{
				tsLabel2.Text = "";

				// UpdateRecords_QuoteOrder reloads tblExportRecords from tblQuote and refreshes
				// the grid once, before any reordering.
				UpdateRecords_QuoteOrder();

				// The distinct non-empty column 44 values are collected in first-seen order. Every
				// later pass runs once per value, keyed on the MfgDescription filter.
				foreach (System.Data.DataRow aRow in tblExportRecords.Rows)
				{
					intIndexOf = -1;

					strMfgDescription = "";
					strMfgDescription = aRow[44].ToString();
					if (String.IsNullOrEmpty(strMfgDescription) == false)
					{
						intIndexOf = alMfgGroup.IndexOf(strMfgDescription);
						if (intIndexOf == -1)
							alMfgGroup.Add(strMfgDescription);
					}
				}

				// Filtering runs after the manufacturer list is built, so a manufacturer with no
				// rows left after filtering can still appear in the list.
				FilterRecords();

				if (checkComments.Checked == true)
				{
					strExpr = "CommentRecordYN = True";

					foundRows = tblExportRecords.Select(strExpr);

					foreach (System.Data.DataRow aRow in foundRows)
					{
						aRow[25] = true;
					}
				}
		
				bool bCommentYN;
				string strPrimaryValue, strSecondaryValue;
				System.Data.DataTable workTable;
				System.Collections.ArrayList alSecondaryGroup;
				string strPrimaryGrouping = cboPrimaryGrouping.Text;

				// Grouping is skipped entirely for "No Grouping". bSameSku and
				// intPrimaryGroupingCode then stay false and 0, which later sends the sort pass to
				// its simpler branch.
				if (strPrimaryGrouping != "No Grouping")
				{
					enumMfg = alMfgGroup.GetEnumerator();
					
					while (enumMfg.MoveNext())
					{
						strMfgDescription = enumMfg.Current.ToString();

						// bSameSku becomes true as soon as one manufacturer is processed in the
						// grouping pass.
						bSameSku = true;

						int intMoveValue = 0;
						int intSameSkuMaxResyncOrder = 0;

						// The base position is column 23 of this manufacturer's first non-comment
						// row by RecordID. It stays 0 if there is none.
						strExpr = "MfgDescription = '" + EscapeFilterValue(strMfgDescription) + "' AND CommentRecordYN = False";
						strSort = "RecordID Asc";

						foundRows = tblExportRecords.Select(strExpr, strSort);
						if (foundRows.Length > 0) intSameSkuMaxResyncOrder = (int)foundRows[0][23];

						strExpr = "";

						alSecondaryGroup = new System.Collections.ArrayList();
						//Secondary Level Decision
						switch (strPrimaryGrouping)	
						{
							// Each grouping name maps to a column index, used when reading rows,
							// and a column name, used in filters. Category maps to Status at index
							// 10.
							case "Category":
								intPrimaryGroupingCode = 10;		//Status Code				
								strPrimaryGroupingValue = "Status";		//Status

								if (radioBtnGrpDesc.Checked == true) strSort = "Status Desc";		//Status Desc
								else strSort = "Status Asc";											//Status Asc

								break;
							case "CPhase":
								intPrimaryGroupingCode = 21;		//CPhase Code
								strPrimaryGroupingValue = "CPhase";			// Cphase
								
								if (radioBtnGrpDesc.Checked == true) strSort = "CPhase Desc";		//CPhase Desc
								else strSort = "CPhase Asc";										//CPhase Asc

								break;
							case "Manufacturer":
								intPrimaryGroupingCode = 30;		//MfgID
								strPrimaryGroupingValue = "MfgID";			//MfgID

								if (radioBtnGrpDesc.Checked == true) strSort = "MfgID Desc";		//MfgID Desc
								else strSort = "MfgID Asc";											//MfgID Asc
						
								break;
							case "Usage":
								intPrimaryGroupingCode = 48;		//Usage Code
								strPrimaryGroupingValue = "Usage";			//48 is Usage

								if (radioBtnGrpDesc.Checked == true) strSort = "Usage Desc";		//Usage Desc
								else strSort = "Usage Asc";											//Usage Asc
								
								break;
							// For any other text, such as "Project", the code and name keep their
							// values from before. On the first manufacturer the code is still 0,
							// so the grouping step is skipped.
							default:
								break;
						}

						if (intPrimaryGroupingCode > 0)
						{
							strExpr = "MfgDescription = '" + EscapeFilterValue(strMfgDescription) + "'";
							foundRows = tblExportRecords.Select(strExpr, strSort);

							foreach (System.Data.DataRow aRow in foundRows)
							{
								// Comment rows, where column 22 is true, do not add group values.
								// The values are collected in the group sort order.
								bCommentYN = (bool)aRow[22];
								if (bCommentYN == false)
								{
									strPrimaryValue = aRow[intPrimaryGroupingCode].ToString();
									intIndexOf = alSecondaryGroup.IndexOf(strPrimaryValue);
									// Empty values and "NA" never form a group.
									if (intIndexOf == -1 && String.IsNullOrEmpty(strPrimaryValue) == false && strPrimaryValue != "NA")
										alSecondaryGroup.Add(strPrimaryValue);
								}
							}
						}

						// A manufacturer whose rows fall into a single group keeps its positions
						// unchanged.
						if (alSecondaryGroup.Count > 1) 
						{
							enumPrimaryValues = alSecondaryGroup.GetEnumerator();

							while (enumPrimaryValues.MoveNext())
							{
								strPrimaryValue = enumPrimaryValues.Current.ToString();

								strExpr = "MfgDescription = '" + EscapeFilterValue(strMfgDescription) + "' AND " + strPrimaryGroupingValue + " = '" + EscapeFilterValue(strPrimaryValue) + "'";
								// Sorting by CommentRecordYN ascending puts a group's non-comment
								// rows before its comment rows.
								strSort = "CommentRecordYN Asc";
								foundRows = tblExportRecords.Select(strExpr, strSort);

								foreach (System.Data.DataRow aRow in foundRows)
								{
									// Positions are numbered from the base across all groups in
									// turn. For example, with base 5, group A with two rows gets 5
									// and 6, and group B with one row gets 7.
									aRow[23] = intSameSkuMaxResyncOrder + intMoveValue;
									++intMoveValue;
								}
							}
						}
					}

					// The table is rebuilt from a copy in RecordID order so that its physical row
					// order follows RecordID. Only rows with a RecordID of zero or more are
					// imported again.
					workTable = tblExportRecords.Copy();

					strExpr = "RecordID >= 0";
					strSort = "RecordID Asc";

					foundRows = workTable.Select(strExpr, strSort);

					// If no row qualifies, the table is left as it was instead of being emptied.
					if (foundRows.Length > 0)
					{
						tblExportRecords.Clear();
						foreach (System.Data.DataRow aRow in foundRows)
						{
							tblExportRecords.ImportRow(aRow);
						}
					}
				}

				if (checkCombine.Checked == true)
				{
					enumMfg = alMfgGroup.GetEnumerator();

					while (enumMfg.MoveNext())
					{
						strMfgDescription = enumMfg.Current.ToString();
						strSku = "";
						string strCombined = "Combined";

						System.Collections.ArrayList alUniqueSkuGroup = new System.Collections.ArrayList();
						
						// Among this manufacturer's non-comment rows, the SKUs that occur more
						// than once are collected, each only once.
						strExpr = "MfgDescription = '" + EscapeFilterValue(strMfgDescription) + "' AND CommentRecordYN = False";
						strSort = "ProductSku Asc";

						foundRows = tblExportRecords.Select(strExpr, strSort);

						foreach (System.Data.DataRow aRow in foundRows)
						{
							strSku = aRow[1].ToString();

							// foreach keeps enumerating the array it started with, so reassigning
							// foundRows here does not change the outer loop.
							strExpr = "MfgDescription = '" + EscapeFilterValue(strMfgDescription) + "' AND CommentRecordYN = False AND ProductSku = '" + EscapeFilterValue(strSku) + "'";

							foundRows = tblExportRecords.Select(strExpr);
							
							if (foundRows.Length > 1)
							{
								intIndexOf = alUniqueSkuGroup.IndexOf(strSku);
								if (intIndexOf == -1)
									alUniqueSkuGroup.Add(strSku);
							}
						}

						// The insertion base is column 23 of this manufacturer's row with the
						// highest RecordID.
						int intSameSkuMaxResyncOrder = 0;

						strExpr = "MfgDescription = '" + EscapeFilterValue(strMfgDescription) + "'";
						strSort = "RecordID Desc";

						foundRows = tblExportRecords.Select(strExpr, strSort);

						if (foundRows.Length > 0) 
						{
							intSameSkuMaxResyncOrder = (int)foundRows[0][23];
						}

						System.Collections.IEnumerator enumSameSkus = alUniqueSkuGroup.GetEnumerator();

						while (enumSameSkus.MoveNext())
						{

							double dblOriginalCost = 0.0;
							double dblOriginalRetail = 0.0;

							double dblPQty = 0.0, dblPQtySum = 0.0, dblGroupTotalPrice = 0.0;

							string strProject = "";
							string strDescription = "";
							string strUnit = "";

							strSku = enumSameSkus.Current.ToString();

							strExpr = "MfgDescription = '" + EscapeFilterValue(strMfgDescription) + "' AND ProductSku = '" + EscapeFilterValue(strSku) + "'";
							
							foundRows = tblExportRecords.Select(strExpr);
						
							// The PQty values in column 61 are summed, and price is retail times
							// PQty summed. For example, retail 10.5 with PQty 2 and 3 gives 5 and
							// 52.5. Project, description, cost, retail and unit come from the last
							// matching row. Each source row is flagged in column 25.
							foreach (System.Data.DataRow aRow in foundRows)
							{
								strProject = aRow[0].ToString();
								strDescription = aRow[2].ToString();
								// These casts require double values in columns 3, 6 and 61. Any
								// other type throws and ends in the catch.
								dblOriginalCost = (double)aRow[3];
								dblOriginalRetail = (double)aRow[6];
								strUnit = aRow[7].ToString();

								dblPQty = (double)aRow[61];

								dblPQtySum = dblPQtySum + dblPQty;
								dblGroupTotalPrice = dblGroupTotalPrice + (dblOriginalRetail * dblPQty);

								aRow[25] = true;
							}

							// Before each summary row is added, column 23 of every row whose
							// RecordID is above the base is raised by one, across all
							// manufacturers.
							strExpr = "RecordID > " + intSameSkuMaxResyncOrder;
							strSort = "RecordID Asc";

							foundRows = tblExportRecords.Select(strExpr, strSort);

							foreach (System.Data.DataRow aRow in foundRows)
							{
								int intResyncOrder = (int)aRow[23];
								aRow[23] = intResyncOrder + 1;
							}

							// AssignUniqueID supplies the UniqueID of the new row, which
							// UpdateGrid later uses to carry column 8 over.
							int intUID = this.AssignUniqueID();

							// The base is not advanced per SKU, so with base 12 every summary row
							// for this manufacturer gets 13 in column 23.
							int intResyncOrder_SOCW = intSameSkuMaxResyncOrder + 1;

							System.Data.DataRow tblNewRows;

							// Every column from 0 to 82 is set explicitly, so the table must have
							// at least 83 columns, or the indexer throws.
							tblNewRows = tblExportRecords.NewRow();

							tblNewRows[0] = strProject;
							tblNewRows[1] = strSku;
							tblNewRows[2] = strDescription;
							tblNewRows[3] = dblOriginalCost;
							tblNewRows[4] = 0;
							tblNewRows[5] = 0;
							tblNewRows[6] = dblOriginalRetail;
							tblNewRows[7] = strUnit;
							tblNewRows[8] = dblPQtySum;
							// The total price is rounded to two places using .NET's default
							// midpoint rule, which rounds to even. The quantity fields keep the
							// unrounded sum.
							tblNewRows[9] = System.Math.Round(dblGroupTotalPrice, 2);
							tblNewRows[10] = strCombined;
							tblNewRows[11] = "Black";
							tblNewRows[12] = 0;
							tblNewRows[13] = "";
							tblNewRows[14] = "";
							tblNewRows[15] = 0;
							tblNewRows[16] = 0;
							tblNewRows[17] = 0;
							tblNewRows[18] = 0;
							tblNewRows[19] = 0;
							tblNewRows[20] = "C";
							tblNewRows[21] = strCombined;
							tblNewRows[22] = false;
							tblNewRows[23] = intResyncOrder_SOCW;
							tblNewRows[24] = "";
							tblNewRows[25] = false;
							tblNewRows[26] = false;
							tblNewRows[27] = "";
							tblNewRows[28] = 0;
							tblNewRows[29] = "";
							tblNewRows[30] = strCombined;
							tblNewRows[31] = "";
							tblNewRows[32] = "";
							tblNewRows[33] = "";
							tblNewRows[34] = false;
							tblNewRows[35] = true;
							tblNewRows[36] = false;
							tblNewRows[37] = false;
							tblNewRows[38] = 0;
							tblNewRows[39] = "";
							tblNewRows[40] = "";
							tblNewRows[41] = false;
							tblNewRows[42] = false;
							tblNewRows[43] = false;
							tblNewRows[44] = strMfgDescription;
							tblNewRows[45] = false;
							tblNewRows[46] = false;
							tblNewRows[47] = "";
							tblNewRows[48] = strCombined;
							tblNewRows[49] = false;
							tblNewRows[50] = 0;
							tblNewRows[51] = intUID;
							tblNewRows[52] = "Same Sku";
							tblNewRows[53] = "";
							tblNewRows[54] = 0;
							tblNewRows[55] = 1;
							tblNewRows[56] = dblPQtySum;
							tblNewRows[57] = dblOriginalCost;
							tblNewRows[58] = dblOriginalCost;
							tblNewRows[59] = 1;
							tblNewRows[60] = "";
							tblNewRows[61] = dblPQtySum;
							tblNewRows[62] = true;
							tblNewRows[63] = 0;
							tblNewRows[64] = 0;
							tblNewRows[65] = 0;
							tblNewRows[66] = 0;
							tblNewRows[67] = 0;
							tblNewRows[68] = 0;
							tblNewRows[69] = 0;
							tblNewRows[70] = 0;
							tblNewRows[71] = 0;
							tblNewRows[72] = 0;
							tblNewRows[73] = 0;
							tblNewRows[74] = 0;
							tblNewRows[75] = 0;
							tblNewRows[76] = 0;
							tblNewRows[77] = "";
							tblNewRows[78] = "";
							tblNewRows[79] = "";
							tblNewRows[80] = "";
							tblNewRows[81] = "";
							tblNewRows[82] = "";

							// The new row is only appended here. Its place in the order comes from
							// the rebuild that follows.
							tblExportRecords.Rows.Add(tblNewRows);
						}
					}

					// This rebuild follows the same rule as the grouping rebuild: RecordID order,
					// rows with RecordID of zero or more, no change when nothing qualifies.
					workTable = tblExportRecords.Copy();

					strExpr = "RecordID >= 0";
					strSort = "RecordID Asc";

					foundRows = workTable.Select(strExpr, strSort);

					if (foundRows.Length > 0)
					{
						tblExportRecords.Clear();
						foreach (System.Data.DataRow aRow in foundRows)
						{
							tblExportRecords.ImportRow(aRow);
						}
					}
				}

				// The in-group sort runs only when SKU or description is checked, in the chosen
				// direction.
				strSort = "";

				if (radioBtnSortSku.Checked) strSort = "ProductSku";
				if (radioBtnSortDescription.Checked) strSort = "ProductName";

				if (String.IsNullOrEmpty(strSort) == false)
				{
					if (radioBtnSortDesc.Checked) strSort += " Desc";
					else strSort += " Asc";

					enumMfg = alMfgGroup.GetEnumerator();
						
					while (enumMfg.MoveNext())
					{
						strMfgDescription = enumMfg.Current.ToString();

						// The grouped branch is taken only if the grouping pass ran and a grouping
						// column was mapped.
						if (bSameSku && intPrimaryGroupingCode > 0)
						{

							System.Collections.ArrayList alSecondarlyGrouping = new System.Collections.ArrayList();
							
							strExpr = "MfgDescription = '" + EscapeFilterValue(strMfgDescription) + "'";
						
							foundRows = tblExportRecords.Select(strExpr, "RecordID Asc");
						
							foreach (System.Data.DataRow aRow in foundRows)
							{
								// Unlike the grouping pass, this one includes comment rows and
								// "NA" and takes the values in RecordID order. Only empty values
								// are left out.
								strSecondaryValue = aRow[intPrimaryGroupingCode].ToString();
								intIndexOf = alSecondarlyGrouping.IndexOf(strSecondaryValue);
								if (intIndexOf == -1 && String.IsNullOrEmpty(strSecondaryValue) == false)
									alSecondarlyGrouping.Add(strSecondaryValue);
							}

							System.Collections.IEnumerator enumSecondary = alSecondarlyGrouping.GetEnumerator();

							while (enumSecondary.MoveNext())
							{
								strSecondaryValue = enumSecondary.Current.ToString();

								intSameSkuMinQuoteOrder = 0;

								strExpr = "MfgDescription = '" + EscapeFilterValue(strMfgDescription) + "' AND " + strPrimaryGroupingValue + " = '" + EscapeFilterValue(strSecondaryValue) + "'";

								foundRows = tblExportRecords.Select(strExpr, "RecordID Asc");
								// Each group keeps its starting position, taken from its first row
								// by RecordID, and its rows are renumbered upward from there.
								intSameSkuMinQuoteOrder = (int)foundRows[0][23];

								// Rows with ProductNote 'PGCR' are left out, so they keep their
								// current position.
								strExpr = "MfgDescription = '" + EscapeFilterValue(strMfgDescription) + "' AND " + strPrimaryGroupingValue + " = '" + EscapeFilterValue(strSecondaryValue) + "' AND ProductNote <> 'PGCR'";
								
								foundRows = tblExportRecords.Select(strExpr, strSort);

								foreach (System.Data.DataRow aRow in foundRows)
								{
									aRow[23] = intSameSkuMinQuoteOrder;
									++intSameSkuMinQuoteOrder;
								}
							}
						}
						else
						{
							// Ungrouped branch: numbering starts at this manufacturer's first row
							// by RecordID.
							intSameSkuMinQuoteOrder = 0;

							strExpr = "MfgDescription = '" + EscapeFilterValue(strMfgDescription) + "'";
							
							foundRows = tblExportRecords.Select(strExpr, "RecordID Asc");
							intSameSkuMinQuoteOrder = (int)foundRows[0][23];

							// 'PGCR' comment rows are numbered first, then the other rows in sort
							// order. For example, from a start of 20, one 'PGCR' row takes 20 and
							// the remaining rows take 21, 22 and so on.
							strExpr = "MfgDescription = '" + EscapeFilterValue(strMfgDescription) + "' AND CommentRecordYN = True AND ProductNote = 'PGCR'";

							foundRows = tblExportRecords.Select(strExpr);

							foreach (System.Data.DataRow aRow in foundRows)
							{
								aRow[23] = intSameSkuMinQuoteOrder;
								++intSameSkuMinQuoteOrder;
							}

							strExpr = "MfgDescription = '" + EscapeFilterValue(strMfgDescription) + "' AND ProductNote <> 'PGCR'";

							foundRows = tblExportRecords.Select(strExpr, strSort);

							foreach (System.Data.DataRow aRow in foundRows)
							{
								aRow[23] = intSameSkuMinQuoteOrder;
								++intSameSkuMinQuoteOrder;
							}
						}
					}

					// This final rebuild puts the sorted positions into effect before the grid is
					// refreshed.
					workTable = tblExportRecords.Copy();

					strExpr = "RecordID >= 0";
					strSort = "RecordID Asc";

					foundRows = workTable.Select(strExpr, strSort);

					if (foundRows.Length > 0)
					{
						tblExportRecords.Clear();
						foreach (System.Data.DataRow aRow in foundRows)
						{
							tblExportRecords.ImportRow(aRow);
						}
					}
				}

				UpdateGrid();
				DisplayGridOrderYN = true;
			}
			catch(System.Exception er)
			{
				objMisc.displayMessage(er.Message, "Export Filter:UR MQO", true, true);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Replaces tblExportRecords with a copy of every tblQuote row, with no defaults, filtering
		/// or reordering, and refreshes the grid.
		/// </summary>
		private void UpdateRecords_QuoteOrder()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				tsLabel2.Text = "";

				if (tblExportRecords.Rows.Count > 0) tblExportRecords.Clear();

				foreach (System.Data.DataRow aRow in tblQuote.Rows)
				{
					tblExportRecords.ImportRow(aRow);
				}

				// UpdateGrid still skips disabled rows, so the grid may show fewer rows than
				// tblQuote.
				UpdateGrid();
				DisplayGridOrderYN = true;
			}
			catch(System.Exception er)
			{
				objMisc.displayMessage(er.Message, "Export Filter:UR_QO", true, true);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

	}
}
