/*
 * Implements the quote form's order-grid helpers, all working on the tblOrder table in
 * objQuote.dsQuote and the tblProducts table in objData.dsData. A type-ahead list builds a prefix
 * filter from the characters in arrFilter, and removeCharacter edits that filter before calling
 * populateSQLsearchListbox again. Sort rebuilds tblOrder in a new order, renumbering RecordID and
 * re-inserting hidden rows next to their parents or groups. substituteProduct swaps a product on
 * one or many lines, and UpdateRecordPricing applies one typed value to selected lines. These
 * methods share the form fields foundRows, strExpr and strSort, so each call overwrites what an
 * earlier one left there. After rebuilding or editing the table they call rebindGrid, and any
 * exception is shown through objMisc.displayMessage with a short tag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Drawing.Printing;
using System.Windows.Forms;
using C1.C1Report;
using C1.Win.C1TrueDBGrid;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Net.Mail;

namespace Zenvono.QG
{
	public partial class frmQuote_V2 : Form
	{
		#region user defined methods

		//**************************************************
		private void populateSQLsearchListbox(int GridColID)
		{
			// Built from every character held in arrFilter, cut at the first '*'. A "*" is
			// appended in the LIKE pattern, so the list shows a prefix match: a filter of A, B, *,
			// C becomes "AB" and matches every value starting with "AB".
			string strSearchString = "";

			try
			{
				listTypeAhead.Items.Clear();

				foreach(object ch in arrFilter)
				{
					strSearchString += ch.ToString();    //create search criteria from Collection items
				}

				int index = strSearchString.IndexOf('*');

				if(index > -1)
				{
					strSearchString = strSearchString.Remove(index, strSearchString.Length - index);    //Remove remainder of string if "*" (Wildcard) found in middle of string
				}

				// The filter text goes into a DataTable.Select expression inside single quotes, so
				// text holding quotes is passed through format_string with mode 1 first.
				if(objMisc.testStringForSingleDoubleQuotes(strSearchString))
				{
					strSearchString = objMisc.format_string(strSearchString, 1);
				}
                
                // Column 1 filters on Description. Column 0 and any other id fall to the default
                // branch and filter on Sku, while the width still comes from the display column at
                // GridColID.
                switch(GridColID)
				{
					case 0:                 //Sku
					default:
						strExpr = "Sku LIKE '" + strSearchString + "*'";
						strSort = "Sku Asc";

						listTypeAhead.Left = c1GridOrder.Left + 18;
						// If the row top plus 135 passes the grid's Bottom, the list is placed 140
						// above the row top. Otherwise it sits just under the row: grid Top plus
						// row top plus the height of column 0 plus 2.
						if((c1GridOrder.RowTop(c1GridOrder.Row) + 135 ) > c1GridOrder.Bottom)
						{
							listTypeAhead.Top = (c1GridOrder.RowTop(c1GridOrder.Row) - 140);
						}
						else
						{
							listTypeAhead.Top = c1GridOrder.Top + c1GridOrder.RowTop(c1GridOrder.Row) + c1GridOrder.Splits[0].DisplayColumns[0].Height + 2;
						}

						listTypeAhead.Width = c1GridOrder.Splits[0].DisplayColumns[GridColID].Width + 2;
						break;

					case 1:                 //Description
						strExpr = "Description LIKE '" + strSearchString + "*'";
						strSort = "Description Asc";

						listTypeAhead.Left = c1GridOrder.Left + c1GridOrder.Splits[0].DisplayColumns[0].Width + 20;
						if((c1GridOrder.RowTop(c1GridOrder.Row) + 135 ) > c1GridOrder.Bottom)
						{
							listTypeAhead.Top = (c1GridOrder.RowTop(c1GridOrder.Row) - 140);
						}
						else
						{
							listTypeAhead.Top = c1GridOrder.Top + c1GridOrder.RowTop(c1GridOrder.Row) + c1GridOrder.Splits[0].DisplayColumns[0].Height + 2;
						}

						listTypeAhead.Width = c1GridOrder.Splits[0].DisplayColumns[GridColID].Width + 2;
						break;
				}

				foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr, strSort);

				foreach(DataRow row in foundRows)
				{
					// The grid column id doubles as the tblProducts column index, so column 0
					// lists Sku values and column 1 lists Description values.
					listTypeAhead.Items.Add(row[GridColID]);
				}

				// The list is shown even when no product matches, leaving it empty.
				listTypeAhead.Visible = true;
				listTypeAhead.BringToFront();
			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, "F_Quote:PS LB", true, true);
			}
		}

		//**************************************************
		private void removeCharacter(int GridColID, int GridRowID, int characterPosition, int keyCode)
		{
			try
			{
				// The characterPosition argument is only used for this guard. The position
				// actually edited is the form field currentCharacterPostion, and the cell read
				// below comes from the fields currentGridRow and currentGridCol rather than the
				// GridRowID argument.
				if(characterPosition < -1)
				{
					return;
				}
			
				if(currentCharacterPostion == -1)           //no character selected
				{                                           //get ALL arrFilter characters
					// When no position is set and the filter is already filled, nothing is removed
					// here and the list is only refreshed.
					if(arrFilter.Count == 0)                //load char IF arrFilter empty
					{                     
						// Seeds the filter from the current cell text after removing one
						// character. On an empty cell the Remove call throws, and the catch
						// reports it.
						string editStr = objQuote.dsQuote.Tables["tblOrder"].Rows[currentGridRow][currentGridCol].ToString();
                        
						switch(keyCode)	                //8=backspace | 46=delete
						{
							case (int)Keys.Back:
								// For example, "ABC" with Backspace becomes "AB" with position 1
								// (its last index). With Delete it becomes "BC" and the position
								// stays -1.
								editStr = editStr.Remove(editStr.Length - 1, 1);    //remove last charater

								currentCharacterPostion = editStr.Length - 1;
							break;
							case (int)Keys.Delete:
								editStr = editStr.Remove(0,1);                      //remove 1st character
								currentCharacterPostion = -1;
							break;
						}

						char[] charArray = editStr.ToCharArray();

						foreach(char ch in charArray)
						{
							arrFilter.Add(ch);
						}
					}
				}
				else	                                                //Remove selected character
				{
					// With a position set, Backspace removes the character at that position and
					// moves one step left, and Delete removes the character just after it. For
					// example, with filter A,B,C and position 1, Backspace leaves A,C at position
					// 0 and Delete leaves A,B.
					switch(keyCode)	                                //8=backspace | 46=delete
					{
						case (int)Keys.Back:
							arrFilter.RemoveAt(currentCharacterPostion);

							currentCharacterPostion --;
						break;

						case (int)Keys.Delete:
							arrFilter.RemoveAt(currentCharacterPostion + 1);
						break;
					}
				}

				// The list is rebuilt after every key, so it always matches the current filter.
				populateSQLsearchListbox(GridColID);
			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, "F_Quote:Remove C", true, true);
			}
		}
		
		//**************************************************
		private void repopulate_tblOrder()
		{
			try
			{
				// The cast expects the history entry's new value to be a DataTable. Any other type
				// throws and is reported by the catch.
				DataTable tblOrder = (DataTable)objModificationHistory.newObjValue;

                // The live table is cleared and refilled in place rather than replaced, so the
                // grid keeps its binding to the same DataTable object.
                objQuote.dsQuote.Tables["tblOrder"].Clear();

                foreach(DataRow objRow in tblOrder.Rows)
				{
					objQuote.dsQuote.Tables["tblOrder"].ImportRow(objRow);
				}
				
				// The grid, totals and undo/redo controls are refreshed only after every row is
				// back, and the quote is then flagged as modified.
				refreshGrid();
				displayTotals();
				ValidateUndoRedoControls();
				objQuote.QuoteModifiedYN = true;
			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, "F_Quote:rePoP", true, true);
			}
		}

		//**************************************************
		private void rebindGrid()
		{
			try
			{
				// Keeps the current row index, not the record, so after a reorder the cursor sits
				// on whatever row now has that index.
				int GridRow = c1GridOrder.Row;
				c1GridOrder.Refresh();
				c1GridOrder.Row = GridRow;
			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, "F_Quote:RG", true, true);
			}
		}
		
		//**************************************************
		private void ResetGridDragDrop()
		{
			try
			{
				// Point.Empty marks that no drag is in progress, and the marquee goes back to the
				// plain solid cell border.
				ptGridStartDrag = Point.Empty;
				c1GridOrder.MarqueeStyle = MarqueeEnum.SolidCellBorder;
			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, "F_Quote:Reset GDD", true, true);
			}
		}

		//**************************************************
		private void RunSortQuery(string strExpression)
		{
			try
			{
                // Select runs on a copy, so the rows it returns belong to that copy and are still
                // readable after the live table is cleared below.
                DataTable objTable = objQuote.dsQuote.Tables["tblOrder"].Copy();

                // Rows with a negative RecordID are left out of the rebuilt table. If the filter
                // matches nothing, the live table is left as it was.
                foundRows = objTable.Select("RecordID >= 0", strExpression);

				if(foundRows.Length > 0)
				{
					objQuote.dsQuote.Tables["tblOrder"].Clear();

					foreach(DataRow objRow in foundRows)
					{
						objQuote.dsQuote.Tables["tblOrder"].ImportRow(objRow);
					}

					rebindGrid();
					setRecordNavControls();
				}
			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, "F_Quote:RSQ", true, true);
			}
		}

		//**************************************************
		private void setFocusToDefaultControl()
		{
			try
			{
				btnDummy.Focus();
			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, "F_Quote:Focus DC", true, true);
			}
		}
		
		//**************************************************
		private void SetPaths()
		{
			try
			{
				m_strPath_Data = "";
				// When the registry value is missing or empty, the fixed public documents folder
				// below is used instead.
				m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");

				if(string.IsNullOrEmpty(m_strPath_Data))
				{
					m_strPath_Data = @"C:\Users\Public\Documents\Zenvono\QG\";
				}
			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, "F_Quote:SP", true, true);
			}
		}
		
		//**************************************************
		private void Sort(string strParameter_Sort, string strGroupBy, string strSortBy)
		{
			// This flag stays true only when both GroupBy and SortBy are "DEFAULT" (in any case)
			// and the sort is exactly "RecordID Asc". In that case only the options are stored and
			// the grid refreshed, and no rows move.
			bool FromDefaulySortOption = true;
			int currPos = -1;
			int _UniqueID = 0;
            string strExpression = "RecordID > 0";
            string strTblName = "tblOrder";
            DataRow row;
            DataTable objTable = null;

            try
			{
				// An empty table returns before the options are stored.
				if(objQuote.dsQuote.Tables[strTblName].Rows.Count == 0)
				{
					return;
				}

				// Runs before the default check, so it happens on both the default and the
				// rebuilding paths.
				objQuote.SetDefaultSortOrder();
                
                if(strGroupBy.ToUpper() != "DEFAULT")
				{
					FromDefaulySortOption = false;
				}

				if(strSortBy.ToUpper() != "DEFAULT")
				{
					FromDefaulySortOption = false;
				}

				if(strParameter_Sort != "RecordID Asc")
				{
					FromDefaulySortOption = false;
				}

				if(FromDefaulySortOption == true)
				{
					objQuote.GroupSortOption_SortParameter = strParameter_Sort;
					objQuote.GroupSortOption_GroupBy = strGroupBy;
					objQuote.GroupSortOption_SortBy = strSortBy;

					rebindGrid();
					setRecordNavControls();
					return;
				}
                
                System.Collections.ArrayList AL_unique_ids = new System.Collections.ArrayList();

				// Rows are rebuilt into this empty copy, and the live table is not touched until
				// the end. That keeps the lookups by UniqueID below working against the unchanged
				// original rows.
				objTable = objQuote.dsQuote.Tables[strTblName].Clone();     //"objTable" contains NO data - just the row schema

                // Only rows with RecordID above zero take part, in the order given by
                // strParameter_Sort.
                foundRows = objQuote.dsQuote.Tables[strTblName].Select(strExpression, strParameter_Sort);

                bool _HideYN;

				foreach(DataRow objRow in foundRows)
				{
					// Column 22 is the hide flag. Hidden rows are held back, their UniqueID
					// (column 51) is collected, and they are also copied into
					// tblRecordsNotDisplayed. Visible rows are copied in sorted order.
					_HideYN = Convert.ToBoolean(objRow[22].ToString());
					
					if(_HideYN == true)
					{
						_UniqueID = ((int)objRow[51]);
						AL_unique_ids.Add(_UniqueID);					//storee Parent UniqueID of hidden records (associated products only)
						objQuote.tblRecordsNotDisplayed.ImportRow(objRow);
					}
					else
					{
						objTable.ImportRow(objRow);
					}
				}

				// Column 23 is RecordID, and visible rows are renumbered 1, 2, 3 and so on in the
				// new order. Later inserts shift these numbers rather than reusing them.
				currPos = 1;

				foreach(DataRow objRow in objTable.Rows)
				{
					objRow[23] = currPos;
					currPos ++;
				}

				int _RecordIdNo;
                string _parentType, _groupByItem;
                DataRow objDataRow;

                // For each hidden row, the original row is found again by UniqueID. A position is
                // chosen from its parent type in column 52, every row at or after that position
                // moves up by one, and a copy is added at that position.
                foreach(int uniqueId in AL_unique_ids)                  //Load hidden associated products into position
				{
					_UniqueID = uniqueId;
					strExpr = "UniqueID = " + _UniqueID;

					// foreach evaluates its source once, so reassigning foundRows inside the loop
					// does not change the rows being walked here.
					foundRows = objQuote.dsQuote.Tables[strTblName].Select(strExpr);
                    
                    foreach(DataRow objRow in foundRows)
					{
						// currPos starts at -1, and a branch that leaves it there means the row is
						// not re-added.
						currPos = -1;
						_RecordIdNo = -1;
						_groupByItem = "";
                        _parentType = objRow[52].ToString();	// [52] = parent product type

                        switch(_parentType)		//has Parent product been loaded yet? - for header/footer parent types
						{
							case "Associated Product":
								// Column 54 holds the parent's UniqueID. For example, a parent at
								// RecordID 4 gives position 5, rows 5 and up become 6 and up, and
								// the hidden row takes 5. If the parent is not among the visible
								// rows, the position becomes 0.
								_RecordIdNo = Convert.ToInt32(objRow[54]);
                                strExpr = "UniqueID = " + _RecordIdNo;
                                foundRows = objTable.Select(strExpr);
                            
                                foreach(DataRow objDr in foundRows)
								{
									objDataRow = objDr;
									currPos = ((int)objDataRow[23]);
								}
                                
                                currPos ++;

                                strExpr = "RecordID >= " + currPos;
                                strSort = "RecordID Asc";
                                foundRows = objTable.Select(strExpr, strSort);

                                foreach(DataRow objPos in foundRows)
                                {
                                    int _currpos = ((int)objPos[23]);
                                    objPos[23] = _currpos + 1;
                                }
                               
 								break;

							case "Project Header":
								// Project headers move only when grouping by Project. Column 53
								// names the project, and the header takes the place of that
								// project's first row, pushing the project down by one.
								if(strGroupBy != "Project")
								{
									break;
								}

								_groupByItem = objRow[53].ToString();

                                strExpr = "ProjectName = '" + _groupByItem + "'";
                                strSort = "RecordID Asc";
                                foundRows = objTable.Select(strExpr, strSort);

                                // With no visible row in the project, currPos stays -1 and the
                                // header is not added back.
                                if(foundRows.Length > 0)
								{
									currPos = ((int)foundRows[0][23]);
								}

                                strExpr = "RecordID >= " + currPos;
                                strSort = "RecordID Asc";
                                foundRows = objTable.Select(strExpr, strSort);

                                foreach(DataRow objPos in foundRows)
                                {
                                    int _currpos = ((int)objPos[23]);
                                    objPos[23] = _currpos + 1;
                                }
                               
 								break;

							case "Project Footer":
                                // Footers are placed only when grouping by Project, and are
                                // skipped if no row of the project was found.
                                if(strGroupBy != "Project")
								{
									break;
								}

								int _maxPos = 0;

                                _groupByItem = objRow[53].ToString();

                                strExpr = "ProjectName = '" + _groupByItem + "'";
                                strSort = "RecordID Desc";
                                foundRows = objTable.Select(strExpr, strSort);

                                if(foundRows.Length > 0)
								{
									// The footer goes one place after the last row of its project.
									// The shift starts at that place, so the last row keeps its
									// position and the footer lands directly after it.
									_maxPos = ((int)foundRows[0][23]);
									currPos = _maxPos + 1;
								}

                                if(_maxPos <= 0)
								{
									break;
								}

                                strExpr = "RecordID >= " + currPos;
                                strSort = "RecordID Asc";
                                foundRows = objTable.Select(strExpr, strSort);

                                foreach(DataRow objPos in foundRows)
                                {
                                    int _currpos = ((int)objPos[23]);
                                    objPos[23] = _currpos + 1;
                                }

								break;
							case "Quote Footer":
								// The quote footer goes one past the highest RecordID, for example
								// 13 after 12, so no rows need shifting. The inner break stops
								// after the first row in descending order.
								strExpr = "RecordID >= 0";
								strSort = "RecordID Desc";
											
								foundRows = objTable.Select(strExpr, strSort);

								foreach(DataRow objDr in foundRows)
								{
									currPos = ((int)objDr[23]) + 1;
									break;
								}
								break;
							default:                    //Category, Qty per Phase, Usage
								// Only runs when the group name equals the parent type. Category
								// reads column 10 and matches it against the Status column, CPhase
								// reads column 21 and Usage reads column 48. Any other group
								// leaves searchString empty, so the row is not re-added.
								if(strGroupBy != _parentType)
								{
									break;
								}

								string searchString = "";

                                switch(strGroupBy)
								{
									case "Category":
										_groupByItem = objRow[10].ToString();
										searchString = "Status";
									break;
									case "CPhase":
										_groupByItem = objRow[21].ToString();
										searchString = strGroupBy;
									break;
									case "Usage":
										_groupByItem = objRow[48].ToString();
										searchString = strGroupBy;
									break;
								}

                                if(searchString.Length > 0)
								{
									strExpr = searchString + " = '" + _groupByItem + "'";
									strSort = "RecordID Asc";
									foundRows = objTable.Select(strExpr, strSort);

									if(foundRows.Length > 0)
									{
										// The group's row is inserted at the first row of that
										// group, and the group moves down by one.
										currPos = ((int)foundRows[0][23]);
									}

									strExpr = "RecordID >= " + currPos;
									strSort = "RecordID Asc";
									foundRows = objTable.Select(strExpr, strSort);

									foreach(DataRow objPos in foundRows)
									{
										int _currpos = ((int)objPos[23]);
										objPos[23] = _currpos + 1;
									}
								}

								break;
						}

						if(currPos > -1)
						{
							// A row is built from objTable because a row belonging to the original
							// table cannot be added to another table. Columns 0 to 66 are copied,
							// with the hide flag forced on and RecordID set to the chosen
							// position.
							row = objTable.NewRow();

							row[0]	= objRow[0];
							row[1]	= objRow[1];
							row[2]	= objRow[2];
							row[3]	= objRow[3];
							row[4]	= objRow[4];
							row[5]	= objRow[5];
							row[6]	= objRow[6];
							row[7]	= objRow[7];
							row[8]	= objRow[8];
							row[9]	= objRow[9];
							row[10]	= objRow[10];
							row[11]	= objRow[11];
							row[12]	= objRow[12];
							row[13]	= objRow[13];
							row[14]	= objRow[14];
							row[15]	= objRow[15];
							row[16]	= objRow[16];
							row[17]	= objRow[17];
							row[18]	= objRow[18];
							row[19]	= objRow[19];
							row[20]	= objRow[20];
							row[21]	= objRow[21];
							row[22]	= true;					//hidden record
							row[23]	= currPos;
							row[24]	= objRow[24];
							row[25]	= objRow[25];
							row[26]	= objRow[26];
							row[27]	= objRow[27];
							row[28]	= objRow[28];
							row[29]	= objRow[29];
							row[30]	= objRow[30];
							row[31]	= objRow[31];
							row[32]	= objRow[32];
							row[33]	= objRow[33];
							row[34]	= objRow[34];
							row[35]	= objRow[35];
							row[36]	= objRow[36];
							row[37]	= objRow[37];
							row[38]	= objRow[38];
							row[39]	= objRow[39];
							row[40]	= objRow[40];
							row[41]	= objRow[41];
							row[42]	= objRow[42];
							row[43]	= objRow[43];
							row[44]	= objRow[44];
							row[45]	= objRow[45];
							row[46]	= objRow[46];
							row[47]	= objRow[47];
							row[48]	= objRow[48];
							row[49]	= objRow[49];
							row[50]	= objRow[50];
							row[51]	= objRow[51];
							row[52]	= objRow[52];
							row[53]	= objRow[53];
							row[54]	= objRow[54];
							row[55]	= objRow[55];
							row[56]	= objRow[56];
							row[57]	= objRow[57];
							row[58]	= objRow[58];
							row[59]	= objRow[59];
							row[60]	= objRow[60];
							row[61]	= objRow[61];
							row[62]	= objRow[62];
							row[63]	= objRow[63];
							row[64]	= objRow[64];
							row[65]	= objRow[65];
							row[66]	= objRow[66];
                            
                            objTable.Rows.Add(row);
						}
					}
				}

				if(objTable.Rows.Count > 0)                 //table sort completed, rebuild origional with sorted results
				{
					// The live table is cleared and refilled in RecordID order. The options are
					// stored only after the rebuild succeeds, and the quote is flagged as
					// modified.
					objQuote.dsQuote.Tables[strTblName].Clear();

					strExpr = "RecordID >= 0";
					strSort = "RecordID Asc";

					foundRows = objTable.Select(strExpr, strSort);

					foreach(DataRow objRow in foundRows)
					{
						objQuote.dsQuote.Tables[strTblName].ImportRow(objRow);      //import in sorted order
					}
					
					objQuote.GroupSortOption_SortParameter = strParameter_Sort;
					objQuote.GroupSortOption_GroupBy = strGroupBy;
					objQuote.GroupSortOption_SortBy = strSortBy;

					rebindGrid();
					setRecordNavControls();
					objQuote.QuoteModifiedYN = true;
				}
			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, "F_Quote:Sort", true, true);
			}
		}

		//**************************************************
		private void substituteProduct(int iGridRowID, int recordID, string strOrgSku, ArrayList objAL_PI, bool singleRecordOnlyYN, bool UsingStockedSkuYN)
		{
			bool discontinuedYN = false;
			
			double subQty = 1;
			double sQty = 1;
			double modRetail = 0;
			double modRetail2 = 0;
			double modRetail3 = 0;
			double modMargin = 0;
			double modMarkup = 0;
			double modCost = 0;
			double modRetail4 = 0;
			double subResurCost = 0;
			double modRetail5 = 0;
			double subMatCost = 0;
			double retailDiscount = 0;
			double modSell = 0;
			
			string strNewSku = "";
			string modDescr = "";
			string subPUMBy = "";
			string modLPakSku = "";
			string modMfgID = "";
			string modLPakSkuDescription = "";
			string strProjectName = "";
			string orgPUM = "";
			string modMfgSku = "";
			
			ArrayList arrModRecordIDs = new ArrayList();
			
			try
			{
				// With a single item, the argument is a Sku or a Description to look up in
				// tblProducts, and the last matching row wins. Otherwise the items are Sku,
				// Description, purchase unit and cost, with cost also used for both sub-costs.
				if(objAL_PI.Count == 1)
				{
					modDescr = objAL_PI[0].ToString();

					if(objMisc.testStringForSingleDoubleQuotes(modDescr))
					{
						modDescr = objMisc.format_string(modDescr, 1);
					}

					if(UsingStockedSkuYN == true)
					{
						strExpr = "Sku = '" + modDescr + "'";
					}
					else
					{
						strExpr = "Description = '" + modDescr + "'";
					}

					foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);

					foreach(DataRow row in foundRows)
					{
						// If several products match, each one overwrites these values, so the last
						// match is used. The direct double casts throw if those columns hold
						// another type.
						strNewSku = row[0].ToString();
						modDescr = row[1].ToString();
						subPUMBy = row[2].ToString();
						modCost = (double)row[4];
						modRetail = (double)row[5];
						modRetail2 = (double)row[6];
						modRetail3 = (double)row[7];
						modRetail4 = (double)row[8];
						modRetail5 = (double)row[9];
						modLPakSku = row[10].ToString();
						modMfgSku = row[11].ToString();
						modMfgID = row[12].ToString();
						modLPakSkuDescription = row[13].ToString();
						discontinuedYN = Convert.ToBoolean(row[14].ToString());
						subResurCost = (double)row[16];
						subMatCost = (double)row[17];
					}
				}
				else
				{
					strNewSku = objAL_PI[0].ToString();
					modDescr = objAL_PI[1].ToString();
					subPUMBy = objAL_PI[2].ToString();
					modCost = Convert.ToDouble(objAL_PI[3].ToString());
					subResurCost = modCost;
					subMatCost = modCost;
					discontinuedYN = false;          //closed product source ONLY
				}

				// An empty new Sku, for example when no product matched the lookup, ends the
				// method without any change or message.
				if(strNewSku.Length > 0)
				{
					// Either only the given RecordID is changed, or every tblOrder line whose
					// ProductSku equals the original Sku is changed, collected by their RecordID
					// (column 23).
					if(singleRecordOnlyYN == true)
					{
						arrModRecordIDs.Add(recordID);
					}
					else
					{
						if(objMisc.testStringForSingleDoubleQuotes(strOrgSku))
						{
							strOrgSku = objMisc.format_string(strOrgSku, 1);
						}

						strExpr = "ProductSku = '" + strOrgSku + "'";
						foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);

						foreach(DataRow objRow in foundRows)
						{
							recordID = ((int)objRow[23]);			//RecordID (tblOrder)
							arrModRecordIDs.Add(recordID);
						}
					}

					// Project, PUM, retail discount and sQty come from the row at index
					// iGridRowID. They are applied to every target line, not read per line.
					strProjectName = objQuote.dsQuote.Tables["tblOrder"].Rows[iGridRowID][0].ToString();	//ProjectName
					orgPUM = objQuote.dsQuote.Tables["tblOrder"].Rows[iGridRowID][7].ToString();	//PUM
					retailDiscount = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[iGridRowID][50];		//RetailDiscount
					sQty = (double)objQuote.dsQuote.Tables["tblOrder"].Rows[iGridRowID][56];		//sQty

					// The list can only be empty on the many-lines path, when no line carries the
					// original Sku.
					if(arrModRecordIDs.Count == 0)
					{
						strMsg = "No records found (under Sku: " + strOrgSku + ") to replace !";
						objMisc.displayMessage(strMsg, "Substitute", false, true);

						return;
					}
					
					int NoOfRecordsModified = 0;

					clsUMconversion objUM;

					foreach(int tblOrderRecordID in arrModRecordIDs)		//using RecordID column of Order table (tblOrder)
					{
						objUM = new clsUMconversion(objData.dsData);

						// When the units differ, a conversion is tried, and its failure ends the
						// method. Any lines already changed in earlier passes keep their new
						// values, with no refresh, log entry or modified flag.
						if(objUM.COMPARE_UM(orgPUM, subPUMBy) == false)
						{
							if(objUM.CONVERT(false, strProjectName, strNewSku, modDescr, orgPUM, subPUMBy))
							{
								subQty = objQuote.RECALCULATE_PQTY(strNewSku, strProjectName, sQty);
							}
							else
							{
								return;
							}
						}
						else
						{
							// With the same unit, the quantity carries over unchanged.
							subQty = sQty;
						}

						// Markup, margin and sell are only worked out when cost is above zero.
						// Otherwise the values from the previous loop pass, or zero, are written.
						if(modCost > 0)
						{
							modMarkup = objQuote.calculateMarkup(modCost, modRetail);
							modMargin = objQuote.calculateMargin(modCost, modRetail);
							modSell = objQuote.calculateProductTotal(subQty, modRetail, retailDiscount);
						}

						strExpr = "RecordID = " + tblOrderRecordID;
						// The line is found by RecordID, so every row sharing that RecordID is
						// overwritten.
						foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);

						foreach(DataRow row in foundRows)
						{
							row[1] = strNewSku;						//ProductSku
							row[2] = modDescr;						//ProductDescr
							row[3] = modCost;						//Cost
							row[4] = modMargin;						//Margin
							row[5] = modMarkup;						//Markup
							row[6] = modRetail;						//Retail
							// The original PUM is kept on the line. The new product's own unit goes
							// into column 60.
							row[7] = orgPUM;						//PUM
							row[9] = modSell;						//Sell (Total)
							row[15] = modRetail;
							row[16] = modRetail2;
							row[17] = modRetail3;
							row[18] = modRetail4;
							row[19] = modRetail5;
							// The substituted line resets its multipliers to 1 and clears the
							// hide, subbed and slash flags and the old description and alternate
							// Sku list. It is then marked as modified.
							row[20] = 1;							//QtyMultiplier
							row[30] = modMfgID;
							row[31] = modMfgSku;					//MfgSku
							row[37] = discontinuedYN;		//DiscontinuedYN
							row[39] = modLPakSku;					//LPakSku
							row[40] = modLPakSkuDescription;
							row[41] = false;						//hideYN
							row[44] = "";							//OldDescr
							row[45] = false;						//SubbedYN
							row[46] = false;						//SlashSkuYN
							row[47] = "";							//AltSkusList
							row[57] = subResurCost;					//sRCost
							row[58] = subMatCost;					//sMCost
							row[59] = 1;							//sQtyMultiplier
							row[60] = subPUMBy;						//sPUM
							row[61] = subQty;						//sQty
							row[62] = true;							//modified_yn
						}

						// Counts each RecordID processed, whether or not a row matched it.
						NoOfRecordsModified ++;
					}

					rebindGrid();
					displayTotals();

					// For example, three changed lines show "3 records updated !" and log a line
					// ending "3 record(s) modified.". A single line gets only the log entry.
					if(NoOfRecordsModified > 1)
					{
						strMsg = NoOfRecordsModified + " records updated !";
						objMisc.displayMessage(strMsg, "Substitute", false, true);
					}

					strMsg = "Sku: " + strOrgSku + " replaced with Sku: " + strNewSku + ", " + NoOfRecordsModified + " record(s) modified.";
					objQuote.addQuoteLogEntry(strMsg, "SubP", false);
					objQuote.QuoteModifiedYN = true;
				}
			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, "F_Quote:Substitute", true, true);
			}
		}

		//**************************************************
		private void UpdateRecordPricing(string strColName)
		{
			bool ModifySameSkuProducts = false;
			bool _DoubleYN = true;

			int _ColNo = 0;
			int _UniqueID;
			int _PUM_No = 0;
			
			double _Value = 0;
			
			string _Sku;

			ArrayList arrMod_UniqueIDs = new ArrayList();
			
			try
			{
				// SelectedRows holds row indexes, used below directly as indexes into
				// tblOrder.Rows.
				if(c1GridOrder.SelectedRows.Count == 0)
				{
					strMsg = "No rows were selected.\nOperation Cancelled !";
					objMisc.displayMessage(strMsg, "Modify Pricing", false, false);
					return;
				}

				// The same-Sku question appears only for exactly one selected row, and with
				// several rows the sweep never runs. Cancel aborts, and No changes only the
				// selected row.
				if(c1GridOrder.SelectedRows.Count == 1)			//single row modification
				{
					strMsg = "Apply the New value to ALL records with the same Sku ?";
					strMsg += "\n\nPress YES to apply New value to same Sku Products.";
					strMsg += "\nPress NO to apply New value to current record only.";
					strMsg += "\nPress CANCEL to abort operation.";

					DialogResult result = MessageBox.Show(strMsg, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

					if(result == DialogResult.Yes)
					{
						ModifySameSkuProducts = true;
					}

					if(result == DialogResult.Cancel)
					{
						return;
					}
				}

				strMsg = "Enter a Numeric value";

				// Maps the column name to a tblOrder column. The three cost columns also get a PUM
				// number from 1 to 3, and every other column keeps 0. An unknown name leaves
				// column 0 with the generic prompt.
				switch(strColName)
				{
					case "AvgCost":
						strMsg = "Enter Cost value";
						_ColNo = 3;
						_PUM_No = 1;
						break;
					case "RCost":
						strMsg = "Enter Cost value";
						_ColNo = 57;
						_PUM_No = 2;
						break;
					case "MCost":
						strMsg = "Enter Cost value";
						_ColNo = 58;
						_PUM_No = 3;
						break;
					case "Markup":
						strMsg = "Enter Markup value(%)";
						_ColNo = 5;
						break;
					case "Margin":
						strMsg = "Enter Margin value(%)";
						_ColNo = 4;
						break;
					case "Retail":
						strMsg = "Enter Retail value";
						_ColNo = 6;
						break;
					case "Discount":
						strMsg = "Enter Retail Discount %";
						_ColNo = 50;
						break;
					case "QtyMultiplier":
						strMsg = "Enter Qty Multiplier value";
						_ColNo = 55;
						_DoubleYN = false;
						break;
				}

				_Value = objMisc.displayNumericDialogbox(strMsg, _DoubleYN);

				// -1 from the dialog means cancel, so a typed value of -1 also ends the method
				// before anything changes.
				if(_Value == -1)
				{
					return;
				}

				// Runs before any row is changed.
				serialize_tblOrder();

				bool _disabledYN;
				bool _lockedYN;

				foreach(int rowNo in c1GridOrder.SelectedRows)
				{
					_disabledYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[rowNo][25].ToString());
					_lockedYN = Convert.ToBoolean(objQuote.dsQuote.Tables["tblOrder"].Rows[rowNo][26].ToString());

					_UniqueID = ((int)objQuote.dsQuote.Tables["tblOrder"].Rows[rowNo][51]);						//Unique ID

					// Disabled and locked lines are never changed, either directly or through
					// the same-Sku sweep.
					if(_disabledYN == false && _lockedYN == false)
					{
						// For cost columns, a row whose PUM source (column 59) equals this
						// column's number is queued for objQuote.UpdateRecordPricing. Any other
						// row gets the value written straight into the column. For example,
						// AvgCost on a row with column 59 = 2 sets column 3 directly.
						if(_PUM_No > 0)											//Cost items ONLY require a "same" PUM type to include in modification (Standard Cost, Resurface cost, Materials cost)
						{
							int _No = ((int)objQuote.dsQuote.Tables["tblOrder"].Rows[rowNo][59]);	//PUM_No (source of the Standard Cost/Resurface Cost/Materials Cost)

							if(_No == _PUM_No)
							{
								arrMod_UniqueIDs.Add(_UniqueID);
							}
							else
							{
								objQuote.dsQuote.Tables["tblOrder"].Rows[rowNo][_ColNo] = _Value;
							}
						}
						else
						{
							arrMod_UniqueIDs.Add(_UniqueID);
						}
					}
                    
					// The sweep runs even when the selected row itself is disabled or locked,
					// because only the swept rows' own flags are checked.
					if(ModifySameSkuProducts == true)
					{
						_Sku = objQuote.dsQuote.Tables["tblOrder"].Rows[rowNo][1].ToString();
						// The Sku is always passed through format_string before going into the
						// Select expression, without the quote test used elsewhere.
						_Sku = objMisc.format_string(_Sku, 1);

						strExpr = "ProductSku = '" + _Sku + "'";
						foundRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);

						foreach(DataRow objRow in foundRows)
						{
							_disabledYN = Convert.ToBoolean(objRow[25].ToString());
							_lockedYN = Convert.ToBoolean(objRow[26].ToString());
							
							_UniqueID = ((int)objRow[51]);							//Unique ID

							if(_disabledYN == false && _lockedYN == false)
							{
								if (_PUM_No > 0)											//Cost items ONLY require a "same" PUM type to include in modification (Standard Cost, Resurface cost, Materials cost)
								{
									int _No = ((int)objRow[59]);						//PUM_No (source of the Standard Cost/Resurface Cost/Materials Cost)

									if(_No == _PUM_No)
									{
										arrMod_UniqueIDs.Add(_UniqueID);
									}
									else
									{
										objRow[_ColNo] = _Value;
									}
								}
								else
								{
									arrMod_UniqueIDs.Add(_UniqueID);
								}
							}
						}
					}
				}

				object NewValue;

				foreach(int UniqueID in arrMod_UniqueIDs)
				{
					// The Qty Multiplier column gets an int, and the cast drops any fraction: 2.7
					// becomes 2.
					if(_ColNo == 55)										//Qty Multiplier
					{
						NewValue = (int)_Value;
					}
					else
					{
						NewValue = _Value;
					}

					objQuote.UpdateRecordPricing(UniqueID, _ColNo, _PUM_No, NewValue);
				}

				// After all updates, the totals and grid are refreshed, the selection is cleared
				// and the price statement is rebuilt before the quote is flagged as modified.
				displayTotals();
				rebindGrid();
				c1GridOrder.SelectedRows.Clear();
				OSE_UpdatePriceStatementAll();
				objQuote.QuoteModifiedYN = true;
			}
			catch(Exception e)
			{
				objMisc.displayMessage(e.Message, "F_Quote:URP", true, true);
			}
		}

		#endregion
	}
}
