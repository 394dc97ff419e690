using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Zenvono.QG
{
	public partial class frmExportFilterSetup : System.Windows.Forms.Form
	{
		/// <summary>
		/// Counts rows in tblGridExportRecords whose ExportYN is true and shows the count in the
		/// status label. The warning only informs; the label is still updated, to 0 when nothing is
		/// marked.
		/// </summary>
		private void CountExportRecords()
		{
			try
			{
				strExpr = "ExportYN = True";
				foundRows = dsExports.Tables["tblGridExportRecords"].Select(strExpr);
				if (foundRows.Length==0)
				{
					msg = "Warning !\nThere are NO records to Export.";
					MessageBox.Show(msg,"Export records",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}


				// Runs even after the warning, so the label always reflects the latest count,
				// including zero.
				tsLabel1.Text = "Total Records to Export: " + foundRows.Length.ToString();
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"Export Filter:Count",true,true);
			}
			

		}//CountExportRecords

		/// <summary>
		/// Walks the grid rows and, for each one whose column 8 is false, sets column 25 on every
		/// row in tblExportRecords with the same UniqueID. This must run after totals or door rows
		/// are rebuilt, because those steps set column 25 on every row.
		/// </summary>
		private  void DisableRecordsMarkedAsNonExport()
		{
			//When an item is in the Export and then manually disabled, it will be re-enabled
			//	when the addition of Grand totals, loose doors etc is recalculated.  So this
			//	function will check if the original record was disabled, then if it was, this
			//	will disable the export record.

			try
			{
				bool blnIsDisabled;
				Int32 intUniqueID;

				foreach (DataRow row in dsExports.Tables["tblGridExportRecords"].Rows)
				{
					// Column 8 is cast straight to bool, so a DBNull here throws and the whole
					// pass stops at the catch.
					blnIsDisabled = (bool)row[8];

					if (!blnIsDisabled)
					{
						intUniqueID = 0;
						// Column 12 is the UniqueID link between the grid row and
						// tblExportRecords. A value of 0 matches nothing unless some row was given
						// UniqueID 0.
						intUniqueID = (Int32)row[12];
						strExpr = "UniqueID = " + intUniqueID;
						foundRows = tblExportRecords.Select(strExpr);

						foreach (DataRow dr in foundRows)
						{
							// Column 25 is the flag the grid uses for comment or masked rows. More
							// than one row can share a UniqueID, and all of them are changed
							// together.
							dr[25] = true;
						}
					}
				}
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"Export Filter:DRMANE",true,true);
			}
		}//DisableRecordsMarkedAsNonExport 

		/// <summary>
		/// Sets column 25 to RemoveYN on every comment row. Group headers, group totals and the
		/// grand total are also comment rows, so they are affected too.
		/// </summary>
		private void DisplayComments(bool RemoveYN)
		{
			try
			{
				strExpr = "CommentRecordYN = True";
				foundRows = tblExportRecords.Select(strExpr);
				foreach (DataRow dr in foundRows)
				{
					dr[25] = RemoveYN;
				}
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"Export Filter:DC",true,true);
			}
		}//DisplayComments

		/// <summary>
		/// Rebuilds group header and group total rows for the grouping chosen in
		/// cboPrimaryGrouping. Old header and total rows are always removed first, so calling this
		/// with false only clears them.
		/// </summary>
		private void DisplayGroupTotals(bool DisplayYN)
		{
			//NOTE:  This function will <b>add</b> group totals for the selected
			//	Primary Grouping from the ToolStrip Combo Box.

			int intUniqueID = 0, intRecordID = 0;
			String strKeyOld = "", strKeyValue = "", strCommentType = "";
			
			DataRow dr;

			ArrayList aList = new ArrayList();

			try
			{
				//First delete any previously added group totals
				strExpr = "CommentRecordYN = True AND CommentType = 'Group Header'";
				foundRows = tblExportRecords.Select(strExpr);
				foreach (DataRow drDelete in foundRows)
				{
					drDelete.Delete();
				}

				strExpr = "CommentRecordYN = True AND CommentType = 'Group Total'";
				foundRows = tblExportRecords.Select(strExpr);
				foreach (DataRow drDelete in foundRows)
				{
					drDelete.Delete();
				}

				tblExportRecords.AcceptChanges();

				// When DisplayYN is false the method ends here, with the old group rows already
				// removed.
				if (DisplayYN)
				{
					//Next NEW ones, if user chose so...
					strExpr = "CommentRecordYN = false";
				
					strSort = "";
					String strPrimGroup = cboPrimaryGrouping.Text;

					// Category is sorted on the Status column but its key is read from column 10,
					// so column 10 must hold the same value as Status for the change detection
					// below to work. The same applies to each case: the sort column and the column
					// read further down must match.
					switch(strPrimGroup)
					{
						case "Category":
							strSort = "Status Asc";
							strCommentType = "Category";
							break;
						case "CPhase":
							strSort = "CPhase Asc";
							strCommentType = "CPhase";
							break;
						case "Manufacturer":
							strSort = "MfgID Asc";
							strCommentType = "MfgID";
							break;
						case "Project":
							strSort = "ProjectName Asc";
							strCommentType = "Project";
							break;
						case "Usage":
							strSort = "Usage Asc";
							strCommentType = "Usage";
							break;
					}

					// An unknown grouping such as "No Grouping" leaves strSort empty, which gives
					// an empty key list and adds no rows.
					if (!string.IsNullOrEmpty(strSort))
					{
						foundRows = tblExportRecords.Select(strExpr,strSort);
						foreach (DataRow row in foundRows)
						{
							switch(strPrimGroup)
							{
								case "Category":
									strKeyValue = row[10].ToString();
									break;
								case "CPhase":
									strKeyValue = row[21].ToString();
									break;
								case "Manufacturer":
									strKeyValue = row[30].ToString();
									break;
								case "Project":
									strKeyValue = row[0].ToString();
									break;
								case "Usage":
									strKeyValue = row[48].ToString();
									break;
							}
						
							// A new key is added only when it differs from the previous one, so
							// keys are distinct only because the rows are sorted. If the sort
							// column and the key column ever disagree, the same key can be added
							// twice. An empty key is never added for the first row, because
							// strKeyOld starts as "".
							if (strKeyOld != strKeyValue)
							{
								//has a new grouping been found...?
								aList.Add(strKeyValue);
								strKeyOld = strKeyValue;
							}
						}
					}
					
					IEnumerator outEnum = aList.GetEnumerator();
					while (outEnum.MoveNext())
					{
						//Add new ones
						Double dblTotal = 0;
						strExpr = "";
						string strKeyTotal = outEnum.Current.ToString();
						switch(strPrimGroup)
						{
							case "Category":
								// Single quotes are doubled so a key such as O'Neil stays a valid
								// DataTable filter.
								strExpr = "Status = '" + strKeyTotal.Replace("'", "''") + "' AND DisabledYN = False";
								break;
							case "CPhase":
								strExpr = "CPhase = '" + strKeyTotal.Replace("'", "''") + "' AND DisabledYN = False";
								break;
							case "Manufacturer":
								strExpr = "MfgID = '" + strKeyTotal.Replace("'", "''") + "' AND DisabledYN = False";
								break;
							case "Project":
								strExpr = "ProjectName = '" + strKeyTotal.Replace("'", "''") + "' AND DisabledYN = False";
								break;
							case "Usage":
								strExpr = "Usage = '" + strKeyTotal.Replace("'", "''") + "' AND DisabledYN = False";
								break;
						}

						if (strExpr.Length > 0)
						{
							dblTotal = 0;
							
							// The totals come from tblQuote, not from the export rows, and
							// disabled quote lines are left out. Column 9 must be a non-null
							// Double or the cast throws.
							foundRows = tblQuote.Select(strExpr);		//grab from Project Data Set
							foreach (DataRow drProject in foundRows)
							{
								dblTotal += (Double)drProject[9];		//Unit total
							}

							// Each header and each total gets its own UniqueID and RecordID. The
							// header and the total in one group do not share IDs.
							intUniqueID = AssignUniqueID();
							intRecordID = AssignRecordID();

							//Add Header
							dr = tblExportRecords.NewRow();

							// Only the column that matches the chosen grouping gets the key. The
							// others stay empty, so Selects on other groupings do not pick up
							// these rows.
							if (strCommentType == "Project")
							{
								dr[0] = strKeyTotal;		//gridcolh1
							}
							else
							{
								dr[0] = "";					//gridcolh1
							}
							
							dr[1] = "";						//gridcol1
							
							dr[2] = strKeyTotal;			//gridcol2 - Tag
							dr[3] = (float)0;				//gridcol3
							dr[4] = 0;					//gridcol4
							dr[5] = 0;					//gridcol5
							dr[6] = (float)0;				//gridcol6
							dr[7] = "";						//gridcol7
							dr[8] = 0;						//gridcol8
							dr[9] = (float)0;				//gridcol9
							
							if (strCommentType == "Category")
							{
								dr[10] = strKeyTotal;		//gridcolh2 - Category
							}
							else
							{
								dr[10] = "";
							}
							dr[11] = "Black";				//gridcol10 - tag
							dr[12] = 0;						//gridcol11 query record id
							dr[13] = "";					//gridcol12
							dr[14] = "";					//gridcol13
							dr[15] = (Decimal)0.00;			//gridcol14
							dr[16] = (Decimal)0.00;			//gridcol15
							dr[17] = (Decimal)0.00;			//gridcol16
							dr[18] = (Decimal)0.00;			//gridcol17
							dr[19] = (Decimal)0.00;			//gridcol18
							dr[20] = "";					//gridcol19 - tag
							
							if (strCommentType == "CPhase")
							{
								dr[21] = strKeyTotal;		//gridcolh3
							}
							else
							{
								dr[21] = "";
							}
							dr[22] = true;					//gridcolh4
							dr[23] = intRecordID;			//gridcolh5
							dr[24] = "";					//gridcolh6
							dr[25] = false;					//gridcolh7
							dr[26] = false;					//gridcolh8
							dr[27] = "";					//gridcolh9
							dr[28] = 0;						//gridcolh10
							dr[29] = "";					//gridcolh11
							
							if (strCommentType == "MfgID")
							{
								dr[30] = strKeyTotal;		//gridcolh12
							}
							else
							{
								dr[30] = "";
							}
							dr[31] = "";					//gridcolh13
							dr[32] = "";					//gridcolh14
							dr[33] = "";					//gridcolh15
							dr[34] = false;					//gridcolh16
							dr[35] = true;					//gridcolh17
							dr[36] = false;					//gridcolh18
							dr[37] = false;					//gridcolh19
							dr[38] = 0;						//gridcolh20
							dr[39] = "";					//gridcolh21
							dr[40] = "";					//gridcolh22
							dr[41] = false;					//gridcolh23
							dr[42] = false;					//gridcolh24
							dr[43] = false;					//gridcolh25
							dr[44] = "";					//gridcolh26
							dr[45] = false;					//gridcolh27
							dr[46] = false;					//gridcolh28
							dr[47] = "";					//gridcolh29
							
							if (strCommentType == "Usage")
							{
								dr[48] = strKeyTotal;		//gridcolh30
							}
							else
							{
								dr[48] = "";
							}
							dr[49] = false;					//gridcolh31
							dr[50] = 0;						//gridcolh32
							dr[51] = intUniqueID;			//gridcolh33
							dr[52] = "Group Header";		//gridcolh34
							dr[53] = "";					//gridcolh35
							dr[54] = 0;				//gridcolh36
							dr[55] = 1;				//gridcolh37
							dr[56] = 0;				//gridcolh38
							dr[57] = 0;				//gridcolh39
							dr[58] = 0;				//gridcolh40
							dr[59] = 1;				//gridcolh41
							dr[60] = "";					//gridcolh42
							dr[61] = 0;				//gridcolh43
							dr[62] = true;					//gridcolh44
							dr[63] = (Decimal)0.0000;		//gridcolh45
							dr[64] = (Decimal)0.00;			//gridcolh46
							dr[65] = 0;				//gridcolh47
							dr[66] = 0;				//gridcolh48
							dr[67] = 0;				//gridcolh49
							dr[68] = 0;				//gridcolh50
							dr[69] = 0;				//gridcolh51
							dr[70] = 0;				//gridcolh52
							dr[71] = 0;				//gridcolh53
							dr[72] = (float)0;				//gridcolh54
							dr[73] = (float)0;				//gridcolh55
							dr[74] = (float)0;				//gridcolh56
							dr[75] = (float)0;				//gridcolh57
							dr[76] = (float)0;				//gridcolh58
							dr[77] = "";					//gridcolh59
							dr[78] = "";					//gridcolh60
							dr[79] = "";					//gridcolh61
							dr[80] = "";					//gridcolh62
							dr[81] = "";					//gridcolh63
							dr[82] = "";					//gridcolh64
							
							// The header row's CommentType (column 52) is "Group Header". That
							// value must stay exactly as written, because the delete filter at the
							// top of this method matches it.
							tblExportRecords.Rows.Add(dr);


							//Add Total
							intUniqueID = AssignUniqueID();
							intRecordID = AssignRecordID();

							dr = tblExportRecords.NewRow();
							if (strCommentType == "Project")
							{
								dr[0] = strKeyTotal;
							}
							else
							{
								dr[0] = "";					//gridcolh1
							}
							
							dr[1] = "";						//gridcol1
							
							// For example, a key of Doors with a total of 1234.5 shows "Doors
							// Group Total:  $1234.50". The "#.00" format prints ".00" when the
							// total is 0, with no leading zero.
							dr[2] = strKeyTotal + " Group Total:  " + "$" + String.Format("{0:#.00}",dblTotal);	//gridcol2
							dr[3] = (float)0;				//gridcol3
							dr[4] = 0;					//gridcol4
							dr[5] = 0;					//gridcol5
							dr[6] = dblTotal;				//gridcol6
							dr[7] = "EA";					//gridcol7
							dr[8] = 1;						//gridcol8
							dr[9] = dblTotal;				//gridcol9
							
							if (strCommentType == "Category")
							{
								dr[10] = strKeyTotal;		//gridcolh2 - Category
							}
							else
							{
								dr[10] = "";
							}
							dr[11] = "Black";				//gridcol10 - tag
							dr[12] = 0;						//gridcol11 query record id
							dr[13] = "";					//gridcol12
							dr[14] = "";					//gridcol13
							dr[15] = (Decimal)0.00;			//gridcol14
							dr[16] = (Decimal)0.00;			//gridcol15
							dr[17] = (Decimal)0.00;			//gridcol16
							dr[18] = (Decimal)0.00;			//gridcol17
							dr[19] = (Decimal)0.00;			//gridcol18
							dr[20] = "C";					//gridcol19 - Code
							
							if (strCommentType == "CPhase")
							{
								dr[21] = strKeyTotal;		//gridcolh3
							}
							else
							{
								dr[21] = "";
							}
							dr[22] = true;					//gridcolh4
							dr[23] = intRecordID;			//gridcolh5
							dr[24] = "";					//gridcolh6
							dr[25] = false;					//gridcolh7
							dr[26] = false;					//gridcolh8
							dr[27] = "";					//gridcolh9
							dr[28] = 0;						//gridcolh10
							dr[29] = "";					//gridcolh11
							
							if (strCommentType == "MfgID")
							{
								dr[30] = strKeyTotal;		//gridcolh12
							}
							else
							{
								dr[30] = "";
							}
							dr[31] = "";					//gridcolh13
							dr[32] = "";					//gridcolh14
							dr[33] = "";					//gridcolh15
							dr[34] = false;					//gridcolh16
							dr[35] = true;					//gridcolh17
							dr[36] = false;					//gridcolh18
							dr[37] = false;					//gridcolh19
							dr[38] = 0;						//gridcolh20
							dr[39] = "";					//gridcolh21
							dr[40] = "";					//gridcolh22
							dr[41] = false;					//gridcolh23
							dr[42] = false;					//gridcolh24
							dr[43] = false;					//gridcolh25
							dr[44] = "";					//gridcolh26
							dr[45] = false;					//gridcolh27
							dr[46] = false;					//gridcolh28
							dr[47] = "";					//gridcolh29
							
							if (strCommentType == "Usage")
							{
								dr[48] = strKeyTotal;		//gridcolh30
							}
							else
							{
								dr[48] = "";
							}
							dr[49] = false;					//gridcolh31
							dr[50] = 0;						//gridcolh32
							dr[51] = intUniqueID;			//gridcolh33
							// Must match the 'Group Total' delete filter exactly.
							dr[52] = "Group Total";			//gridcolh34
							dr[53] = "";					//gridcolh35
							dr[54] = 0;				//gridcolh36
							dr[55] = 1;				//gridcolh37
							dr[56] = 1;				//gridcolh38
							dr[57] = 0;				//gridcolh39
							dr[58] = 0;				//gridcolh40
							dr[59] = 1;				//gridcolh41
							dr[60] = "";					//gridcolh42
							dr[61] = 1;				//gridcolh43
							dr[62] = true;					//gridcolh44
							dr[63] = (Decimal)0.0000;		//gridcolh45
							dr[64] = (Decimal)0.00;			//gridcolh46
							dr[65] = 0;				//gridcolh47
							dr[66] = 0;				//gridcolh48
							dr[67] = 0;				//gridcolh49
							dr[68] = 0;				//gridcolh50
							dr[69] = 0;				//gridcolh51
							dr[70] = 0;				//gridcolh52
							dr[71] = 0;				//gridcolh53
							dr[72] = (float)0;				//gridcolh54
							dr[73] = (float)0;				//gridcolh55
							dr[74] = (float)0;				//gridcolh56
							dr[75] = (float)0;				//gridcolh57
							dr[76] = (float)0;				//gridcolh58
							dr[77] = "";					//gridcolh59
							dr[78] = "";					//gridcolh60
							dr[79] = "";					//gridcolh61
							dr[80] = "";					//gridcolh62
							dr[81] = "";					//gridcolh63
							dr[82] = "";					//gridcolh64
							
							tblExportRecords.Rows.Add(dr);
						

						}//end fill dsExports
					}//end while
				}
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"Export Filter:GT",true,true);
			}
		}//DisplayGroupTotals

		/// <summary>
		/// Switches column 25 on every row. When DisplayYN is true it also rebuilds the group rows
		/// by calling DisplayGroupTotals(true). New header and total rows are created with column
		/// 25 false, and the step after that sets the headers back to true.
		/// </summary>
		private void DisplayGroupTotalsONLY(bool DisplayYN)
		{
			//NOTE:  This function <u>only</u> allows the addition (or removal) of Grp Totals.
			//	This function CANNOT add NEW Grp Total Headers and Footers, labels, descriptions, etc
			//	Use: DisplayGroupTotals for this.  This function only changes the visibility of 
			//		Grp Total Headers and Footers and the CommentRecordYN flag of Columns J.
			try
			{
				if (DisplayYN)
				{
					//show all non-masked Rows (and Group Total Headers, Groups Footers)
					foreach (DataRow row in tblExportRecords.Rows)
					{
						//update all rows, no matter what type they are
						row[25] = true;
					}

					//Re-create Group Total Headers and Footers again
					DisplayGroupTotals(true);	//True = ok to display all options

					//Re-hide Group Total Headers...
					strExpr = "CommentRecordYN = True AND CommentType = 'Group Header'";
					foundRows = tblExportRecords.Select(strExpr);
					foreach (DataRow dr in foundRows)
					{
						dr[25] = true;
					}
				}
				else
				{

					//show all non-masked Rows (and Group Total Headers, Groups Footers)
					foreach (DataRow row in tblExportRecords.Rows)
					{
						//update all rows, no matter what type they are
						row[25] = false;
					}
				}
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"Export Filter:GTO",true,true);
			}
		}//DisplayGroupTotalsONLY

		/// <summary>
		/// Removes any earlier grand total row. When DisplayYN is true it sums column 9 over the
		/// rows that pass the test below, then sets column 25 on all rows, and appends a single
		/// Grand Total row.
		/// </summary>
		private void DisplayGrandTotal(bool DisplayYN)
		{
			int intUniqueID = 0, intRecordID = 0;
			Double dblGrandTotal = 0, dblExtPrice;
			bool blnCommentRecord, blnDisabledRecord;

			DataRow dr;

			try
			{
				//First delete any previously added totals
				strExpr = "CommentRecordYN = True AND CommentType = 'Grand Total'";
				foundRows = tblExportRecords.Select(strExpr);
				foreach (DataRow drDelete in foundRows)
				{
					drDelete.Delete();
				}
				tblExportRecords.AcceptChanges();

				if (DisplayYN)
				{
					//Calculate grand total for use in Grand Total Line
					foreach (DataRow row in tblExportRecords.Rows)
					{
						//check if row is a uom conversion or comment
						blnCommentRecord = System.Convert.ToBoolean(row[22].ToString());
						// Columns 22 and 25 are parsed from text, so a DBNull or a non-boolean
						// value throws and no total row is added.
						blnDisabledRecord = System.Convert.ToBoolean(row[25].ToString());

						if ((!blnCommentRecord) && (!blnDisabledRecord))
						{
							//This is NOT a comment or disabled row, so add to grand total
							dblExtPrice = (Double)row[9];				//gridcol9
							dblGrandTotal += dblExtPrice;
						}
					}

					//show all non-masked Rows (and Group Total Headers, Groups Footers)
					foreach (DataRow row in tblExportRecords.Rows)
					{
						// Every row's column 25 is set true only after the sum, so the sum above
						// still skips just the rows that were disabled before.
						row[25] = true;
					}

					//Add Total
					intUniqueID = AssignUniqueID();
					intRecordID = AssignRecordID();

					dr = tblExportRecords.NewRow();
					dr[0] = "";						//gridcolh1
					dr[1] = "";						//gridcol1
					dr[2] = "Grand Total (not including taxs)";	//gridcol2
					dr[3] = (float)0;				//gridcol3
					dr[4] = 0;					//gridcol4
					dr[5] = 0;					//gridcol5
					dr[6] = dblGrandTotal;			//gridcol6
					dr[7] = "EA";					//gridcol7
					dr[8] = 1;						//gridcol8
					dr[9] = dblGrandTotal;			//gridcol9
					dr[10] = "";					//gridcolh2
					dr[11] = "Black";				//gridcol10 - tag
					dr[12] = 0;						//gridcol11 query record id
					dr[13] = "";					//gridcol12
					dr[14] = "";					//gridcol13
					dr[15] = (Decimal)0.00;			//gridcol14
					dr[16] = (Decimal)0.00;			//gridcol15
					dr[17] = (Decimal)0.00;			//gridcol16
					dr[18] = (Decimal)0.00;			//gridcol17
					dr[19] = (Decimal)0.00;			//gridcol18
					dr[20] = "C";					//gridcol19 - Code
					dr[21] = "";					//gridcolh3
					dr[22] = true;					//gridcolh4
					dr[23] = intRecordID;			//gridcolh5
					dr[24] = "";					//gridcolh6
					dr[25] = false;					//gridcolh7
					dr[26] = false;					//gridcolh8
					dr[27] = "";					//gridcolh9
					dr[28] = 0;						//gridcolh10
					dr[29] = "";					//gridcolh11
					dr[30] = "";					//gridcolh12
					dr[31] = "";					//gridcolh13
					dr[32] = "";					//gridcolh14
					dr[33] = "";					//gridcolh15
					dr[34] = false;					//gridcolh16
					dr[35] = true;					//gridcolh17
					dr[36] = false;					//gridcolh18
					dr[37] = false;					//gridcolh19
					dr[38] = 0;						//gridcolh20
					dr[39] = "";					//gridcolh21
					dr[40] = "";					//gridcolh22
					dr[41] = false;					//gridcolh23
					dr[42] = false;					//gridcolh24
					dr[43] = false;					//gridcolh25
					dr[44] = "";					//gridcolh26
					dr[45] = false;					//gridcolh27
					dr[46] = false;					//gridcolh28
					dr[47] = "";					//gridcolh29
					dr[48] = "";					//gridcolh30
					dr[49] = false;					//gridcolh31
					dr[50] = 0;						//gridcolh32
					dr[51] = intUniqueID;			//gridcolh33
					// Must match the 'Grand Total' delete filter above, or repeated calls will
					// stack up total rows.
					dr[52] = "Grand Total";			//gridcolh34
					dr[53] = "";					//gridcolh35
					dr[54] = 0;				//gridcolh36
					dr[55] = 1;				//gridcolh37
					dr[56] = 1;				//gridcolh38
					dr[57] = 0;				//gridcolh39
					dr[58] = 0;				//gridcolh40
					dr[59] = 1;				//gridcolh41
					dr[60] = "";					//gridcolh42
					dr[61] = 1;				//gridcolh43
					dr[62] = true;					//gridcolh44
					dr[63] = (Decimal)0.0000;		//gridcolh45
					dr[64] = (Decimal)0.00;			//gridcolh46
					dr[65] = 0;				//gridcolh47
					dr[66] = 0;				//gridcolh48
					dr[67] = 0;				//gridcolh49
					dr[68] = 0;				//gridcolh50
					dr[69] = 0;				//gridcolh51
					dr[70] = 0;				//gridcolh52
					dr[71] = 0;				//gridcolh53
					dr[72] = (float)0;				//gridcolh54
					dr[73] = (float)0;				//gridcolh55
					dr[74] = (float)0;				//gridcolh56
					dr[75] = (float)0;				//gridcolh57
					dr[76] = (float)0;				//gridcolh58
					dr[77] = "";					//gridcolh59
					dr[78] = "";					//gridcolh60
					dr[79] = "";					//gridcolh61
					dr[80] = "";					//gridcolh62
					dr[81] = "";					//gridcolh63
					dr[82] = "";					//gridcolh64
					
					tblExportRecords.Rows.Add(dr);
				}
				else
				{
					//hide all non-masked Rows (and Group Total Headers, Groups Footers)
					foreach (DataRow row in tblExportRecords.Rows)
					{
						row[25] = false;
					}
				}

			
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"Export Filter:GrandT",true,true);
			}
		}//DisplayGrandTotal
	
		/// <summary>
		/// Removes the earlier Same Sku rows, then either adds combined rows for the current
		/// grouping or sets column 25 false on the original rows listed in objAL_SameSkus.
		/// </summary>
		private void DisplaySameSkuProducts(bool CombineYN)
		{
			Int32 intUniqueID = 0;

			try
			{
				// This filter requires CommentRecordYN to be false, so combined rows have to be
				// added as non-comment rows or they will never be removed here.
				strExpr = "CommentRecordYN = False AND CommentType = 'Same Sku'";
				foundRows = tblExportRecords.Select(strExpr);
				foreach (DataRow dr in foundRows)
				{
					//First delete the previously added Sku Records
					dr.Delete();
				}
				tblExportRecords.AcceptChanges();
			
				if (CombineYN)
				{
					//Add new ones...by grouping
					String strPrimaryGrouping = cboPrimaryGrouping.Text;

					if (strPrimaryGrouping == "No Grouping")
					{
						AddSameSkuRecords_NoGrouping();
					}
					else
					{
						AddSameSkuRecords_ByGroup();
					}
				}
				else
				{
					//hide records within the original set
					if (objAL_SameSkus.Count > 0)
					{
						IEnumerator outEnum = objAL_SameSkus.GetEnumerator();
						while (outEnum.MoveNext())
						{
							intUniqueID = 0;
							intUniqueID = (Int32)outEnum.Current;
							strExpr = "UniqueID = " + intUniqueID;
							foundRows = tblExportRecords.Select(strExpr);
							foreach (DataRow drSkus in foundRows)
							{
								drSkus[25] = false;
							}
						}//end aList
					}
					
					// The list is cleared only when combining is turned off. This is why turning
					// it off after turning it on can restore exactly those rows.
					objAL_SameSkus.Clear();
					objAL_SameSkus.TrimToSize();
				}
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"Export Filter:DSSP",true,true);
			}
			

		}//DisplaySameSkuProducts

		/// <summary>
		/// Rebuilds tblGrid_Filter with one row for each distinct value of the chosen column, then
		/// always makes sure there is an NA entry. Option 1, or any unknown value, leaves the list
		/// holding only NA.
		/// </summary>
		private void displayFilterOptions(Byte iFilterOption)
		{
			Boolean blnCombine = false;
			DataRow[] foundRows;

			try
			{
				strExpr = "";
				dsExports.Tables["tblGrid_Filter"].Rows.Clear();

				// checkCombine is cleared while the list is rebuilt and set again afterwards. Its
				// change handler is assumed to react to this, so the order must stay as it is.
				if (checkCombine.Checked)
				{
					blnCombine = true;
					checkCombine.Checked = false;
				}

				switch(iFilterOption)
				{
					case 1:
						//Show All Records
						strExpr = "";
						break;
					case 2:
						//Show category
						strExpr = "RecordID > 0";
						// strSort is a field. Option 1 does not reset it, but the empty filter
						// then skips the Select, so a stale sort does no harm.
						strSort = "Status Asc";
						break;
					case 3:
						//Show Phase
						strExpr = "RecordID > 0";
						strSort = "CPhase Asc";
						break;
					case 4:
						//Show Manufacturer
						strExpr = "RecordID > 0";
						strSort = "MfgID Asc";
						break;
					case 5:
						//Show Projects
						strExpr = "RecordID > 0";
						strSort = "ProjectName Asc";
						break;
					case 6:
						//Show Usage
						strExpr = "RecordID > 0";
						strSort = "Usage Asc";
						break;
				}

				if (!string.IsNullOrEmpty(strExpr))
				{
					String strOldName = "";
					String strFieldCategory = "";
					foundRows = tblExportRecords.Select(strExpr,strSort);
					foreach (DataRow drFilter in foundRows)
					{
						switch (iFilterOption)
						{
							case 2:
								strFieldCategory = drFilter[10].ToString();
								break;
							case 3:
								//Phase
								strFieldCategory = drFilter[21].ToString();
								break;
							case 4:
								strFieldCategory = drFilter[30].ToString();
								break;
							case 5:
								strFieldCategory = drFilter[0].ToString();
								break;
							case 6:
								strFieldCategory = drFilter[48].ToString();
								break;
						}
						

						// Distinct values depend on the sort order. Empty values and the word
						// "comment", in any case, are never listed.
						if ((strFieldCategory != strOldName) && (strFieldCategory.Length > 0))
						{
							if (strFieldCategory.ToUpper() != "COMMENT")
							{
								DataRow dr = dsExports.Tables["tblGrid_Filter"].NewRow();
								dr[0] = true;
								dr[1] = strFieldCategory;
								dsExports.Tables["tblGrid_Filter"].Rows.Add(dr);

								strOldName = strFieldCategory;
							}
						}
					}
				}

				//Always add NA Filter option...last...
				strExpr = "Name = 'NA'";
				foundRows = dsExports.Tables["tblGrid_Filter"].Select(strExpr);
				if (foundRows.Length == 0)
				{
					DataRow newrow = dsExports.Tables["tblGrid_Filter"].NewRow();
					newrow[0] = true;
					newrow[1] = "NA";
					dsExports.Tables["tblGrid_Filter"].Rows.Add(newrow);
				}


				if (blnCombine)
				{
					checkCombine.Checked = true;
				}

				//Rebind and keep row selected...
				Int32 intRow = c1GridFilter.Row;
				c1GridFilter.Rebind(true);
				c1GridFilter.Row = intRow;

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"Export Filter:Fltr",true,true);
			}
		}//displayFilterOptions

		/// <summary>
		/// Builds tblDoorHeaders with one row per door set and shows the door editor. When
		/// tblSameRecords has rows, sets are grouped by SameRecordID. Otherwise they are grouped by
		/// the column 4 value of the door grid rows. If the editor returns an empty table, the Door
		/// Header rows are deleted.
		/// </summary>
		private void DisplayMvpDoorEditor()
		{
			Int32 intUID = 1, intNewRow = 0, intCount, intOldID, intNewID;
			Double dblCost, dblQty, dblRet, dblTotRet = 0, dblTotExt = 0;
			String strHeaderTag = "Door Header", strDesc, strNewSku, strUsage, strCPhase;
			String strType, strStyle, strSize, strSwing, strBore, strComFldName, strMiscData= "";
			String strComType, strComFldValue = "";

			ArrayList myArrayList = new ArrayList();
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				DataRow[] foundRows;
				DataRow drFinal;
				DataTable dtCol;

				if (dsExports.Tables["tblDoorHeaders"] == null)
				{
					dtCol = new DataTable("tblDoorHeaders");

					dtCol.Columns.Add(new DataColumn("UID",typeof(Int32)));
					dtCol.Columns.Add(new DataColumn("Sku",typeof(String)));
					dtCol.Columns.Add(new DataColumn("Description",typeof(String)));

					dtCol.Columns.Add(new DataColumn("Cost",typeof(double)));
					dtCol.Columns.Add(new DataColumn("Retail",typeof(double)));
					dtCol.Columns.Add(new DataColumn("TakeoffQty",typeof(Int32)));

					dtCol.Columns.Add(new DataColumn("Type",typeof(String)));
					dtCol.Columns.Add(new DataColumn("Style",typeof(String)));
					dtCol.Columns.Add(new DataColumn("Size",typeof(String)));
					dtCol.Columns.Add(new DataColumn("Hand",typeof(String)));
					dtCol.Columns.Add(new DataColumn("Bore",typeof(String)));
					dtCol.Columns.Add(new DataColumn("CPhase",typeof(String)));
					dtCol.Columns.Add(new DataColumn("Category",typeof(String)));
					dtCol.Columns.Add(new DataColumn("Usage",typeof(String)));

					dsExports.Tables.Add(dtCol);
				}
				else
				{
					dsExports.Tables["tblDoorHeaders"].Clear();
				}
				

				// This assumes tblSameRecords exists. If it does not, indexing it throws and the
				// editor is never shown.
				if (dsExports.Tables["tblSameRecords"].Rows.Count > 0)
				{
					//Get distinct "related" products. Most likely a Door, Frame and Hardware sets..								
					intOldID = 0;
					strExpr = "SameRecordID > 0";
					strSort = "SameRecordID ASC";

					foundRows = dsExports.Tables["tblSameRecords"].Select(strExpr,strSort);
					foreach (DataRow drFilter in foundRows)
					{
						intNewID = (int)drFilter[0];

						// Distinct IDs rely on the ascending sort.
						if (intOldID != intNewID)
						{
							myArrayList.Add(intNewID);
							intOldID = intNewID;
						}
					}

					foreach (int objVal in myArrayList)
					{
						intNewID = objVal;
						dblCost = 0;
						dblTotExt = 0;
						dblTotRet = 0;
						intCount = 0;
						strCPhase = "";
						strType = "";
						strStyle = "";
						strSize = "";
						strSwing = "";
						strBore = "";
						strUsage = "";
						strDesc = "";
						strMiscData = "";
						strComFldName = "Consolidated Doors";

						strExpr = "SameRecordID = " + intNewID;
						foundRows = dsExports.Tables["tblSameRecords"].Select(strExpr);
						intCount = foundRows.Length;
						
						foreach (DataRow drFilter in foundRows)
						{
							// The phase always comes from the first row of the set, so the loop
							// only builds up strDesc. For example, rows "A" and "B" give "A, B".
							strCPhase = foundRows[0][1].ToString();

							if (string.IsNullOrEmpty(strDesc))
							{
								//Build multi-comments..if available...
								strDesc = drFilter[1].ToString();
							}
							else
							{
								strDesc += ", " + drFilter[1].ToString();
							}
							
						}

						
						//Assuming Only 1 CPhase per set (Phase 4 for example)
						strExpr = "CPhase = '" + strCPhase.Replace("'", "''") + "'";
						foundRows = tblExportRecords.Select(strExpr);

						foreach (DataRow dr in foundRows)
						{
							dblQty = (Double)(dr[61]);			//gridcolh42
							dblCost = (Double)(dr[3]);			//gridcol3
							dblTotExt += (dblCost * dblQty);

							dblRet = (Double)(dr[6]);			//gridcol6
							dblTotRet += (dblRet * dblQty);


							strUsage = dr[48].ToString();


							if (string.IsNullOrEmpty(strMiscData))
							{
								strMiscData = dr[44].ToString();	//gridcolh26
							}
						}

						// The per-phase sums are multiplied by the number of rows in the set. For
						// example, two rows at 10 × qty 3 give 30, multiplied by a count of 2 to
						// give 60.
						dblTotExt = dblTotExt * intCount;
						dblTotRet = dblTotRet * intCount;
						
						if (!string.IsNullOrEmpty(strMiscData))
						{	
							strType = ExtractMiscData_OSE(strMiscData,"Type");
							strStyle = ExtractMiscData_OSE(strMiscData,"Style");
							strSize = ExtractMiscData_OSE(strMiscData,"Size");
							strSwing = ExtractMiscData_OSE(strMiscData,"Swing");
							strBore = ExtractMiscData_OSE(strMiscData,"Bore");
						}
				

						// For example, size 3068, swing LH, type Slab and style 6P with
						// descriptions A and B give "3068 LH Slab 6P, #A, B".
						strDesc = strSize + " " + strSwing + " " + strType + " " + strStyle + ", #" + strDesc;
						strNewSku = "SOdoor" + intUID.ToString();

						//append to the new data set
						drFinal = dsExports.Tables["tblDoorHeaders"].NewRow();

					
						drFinal[0] = intUID;
						drFinal[1] = strNewSku;
						drFinal[2] = strDesc;

						drFinal[3] = dblTotExt;				//gridcol3 (from record)
						drFinal[4] = dblTotRet;
						drFinal[5] = intCount;				//gridcolh42 (on screen)

						drFinal[6] = strType;
						drFinal[7] = strStyle;
						drFinal[8] = strSize;
						drFinal[9] = strSwing;
						drFinal[10] = strBore;
						drFinal[11] = strComFldName;
						drFinal[12] = strHeaderTag;
						drFinal[13] = strUsage;

						dsExports.Tables["tblDoorHeaders"].Rows.Add(drFinal);
						intUID += 1;
					}
				}
				else
				{
					//Get all doors from exports dataset
					strComType = "";
					// Only these two exact Usage values are picked up. Other spellings are
					// ignored.
					strExpr = "Usage = 'Exterior Doors' OR Usage = 'Interior Doors'";
					strSort = "CPhase ASC";

					foundRows = dsExports.Tables["tblGridExportRecords"].Select(strExpr,strSort);
					foreach (DataRow drFilter in foundRows)
					{
						strComFldValue = drFilter[4].ToString();		//gridcol4

						if (strComType != strComFldValue)
						{
							myArrayList.Add(strComFldValue);
							strComType = strComFldValue;
						}
					}

					foreach (string objVal in myArrayList)
					{
						strComFldValue = objVal;
						dblCost = 0;
						dblTotExt = 0;
						dblTotRet = 0;
						// In this branch each value counts as one door, so the totals are not
						// multiplied.
						intCount = 1;
						strUsage = "";
						strMiscData = "";
						strType = "";
						strStyle = "";
						strSize = "";
						strSwing = "";
						strBore = "";

						strExpr = "CPhase = '" + strComFldValue.Replace("'", "''") + "'";
						foundRows = tblExportRecords.Select(strExpr);
						foreach (DataRow dr in foundRows)
						{
							dblQty = (Double)(dr[61]);
							dblCost = (Double)(dr[3]);
							dblTotExt += (dblCost * dblQty);

							dblRet = (Double)(dr[6]);
							dblTotRet += (dblRet * dblQty);


							strUsage = dr[48].ToString();


							if (string.IsNullOrEmpty(strMiscData))
							{
								strMiscData = dr[44].ToString();
							}
						}
						

						if (!string.IsNullOrEmpty(strMiscData))
						{
							strType = ExtractMiscData_OSE(strMiscData,"Type");
							strStyle = ExtractMiscData_OSE(strMiscData,"Style");
							strSize = ExtractMiscData_OSE(strMiscData,"Size");
							strSwing = ExtractMiscData_OSE(strMiscData,"Swing");
							strBore = ExtractMiscData_OSE(strMiscData,"Bore");
						}
				

						strDesc = strSize + " " + strSwing + " " + strType + " " + strStyle + ", " + strComFldValue;
						strNewSku = "SOdoor" + intUID.ToString();

						//append to the new data set
						drFinal = dsExports.Tables["tblDoorHeaders"].NewRow();

					
						drFinal[0] = intUID;
						drFinal[1] = strNewSku;
						drFinal[2] = strDesc;

						drFinal[3] = dblTotExt;				//gridcol3 (from record)
						drFinal[4] = dblTotRet;
						drFinal[5] = intCount;				//gridcolh42 (on screen)

						drFinal[6] = strType;
						drFinal[7] = strStyle;
						drFinal[8] = strSize;
						drFinal[9] = strSwing;
						drFinal[10] = strBore;
						drFinal[11] = strComFldValue;
						drFinal[12] = strHeaderTag;
						drFinal[13] = strUsage;


						dsExports.Tables["tblDoorHeaders"].Rows.Add(drFinal);
						intUID += 1;
					}

				}
				
				// The cursor is reset before the dialog opens. If an exception occurs earlier, the
				// cursor is left as the wait cursor.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

				//Invoke the forms...
				DataTable dtDoors = new DataTable();
				
				frmEditor_MvpDoorExports objChange = new frmEditor_MvpDoorExports(dsExports.Tables["tblDoorHeaders"]);
				objChange.ShowDialog();
				dtDoors = objChange.objTable_DoorHeaders;
				objChange.Dispose();

				// An empty table returned by the editor means no doors are kept, so the rows are
				// removed. A null table throws and ends in the catch.
				if (dtDoors.Rows.Count == 0)
				{
					DeleteRecords_MvpDoors();	//Remove Doors...they are not needed...
				}
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"Export Filter:DE MVP",true,true);
			}
			

		}//DisplayMvpDoorEditor

		/// <summary>
		/// Deletes the grid rows whose CPhase is 'Door Header' and commits, so the deletions cannot
		/// be undone by RejectChanges.
		/// </summary>
		private void DeleteRecords_MvpDoors()
		{
			try
			{
				strExpr = "CPhase = 'Door Header'";
				DataRow[] foundRows = dsExports.Tables["tblGridExportRecords"].Select(strExpr);
				foreach (DataRow dr in foundRows)
				{
					dr.Delete();
				}

				dsExports.Tables["tblGridExportRecords"].AcceptChanges();

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"Export Filter:DR MVP",true,true);
			}
		}//DeleteRecords_MvpDoors
	}
}
