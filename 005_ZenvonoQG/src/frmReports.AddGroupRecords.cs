/*
 * Builds report tables in which each group's product rows sit between a "GroupHeader" row and a
 * "GroupTotalPrice" row, and also adds one cabinet detail row, trims a note marker from a string
 * and clears the report tables. The marker rows are full-width rows of fixed filler values; only
 * the name in column 2, the unique ID in column 51 and the marker text in column 52 vary. Grouping
 * is done either by sorting on one column or by a caller-supplied list of names, with unlisted
 * rows grouped by name afterwards. Both grouping methods share the form fields strExpr, strSort
 * and foundRows, and take starting IDs from objQuote.ASSIGN_UNIQUE_ID(). Every method catches its
 * own exceptions and reports them through classMisc.displayMessage with a short tag.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using C1.C1Excel;

namespace Zenvono.QG
{
	public partial class frmReports : System.Windows.Forms.Form
	{
		/// <summary>
		/// Appends one detail row to objTable: column 0 holds a fixed label, column 2 the product
		/// note, column 21 the phase, and columns 23 and 51 both the record ID. All other columns
		/// get empty strings, zeros or fixed flags. On failure the message is shown and no row is
		/// added.
		/// </summary>
		private void AddCabinetDetailRecord(int iRecordID, String strProductNote, String strCPhase, DataTable objTable)
		{
			try
			{
				DataRow objRow;
				// Values are set by position from 0 to 66, so the table needs at least 67 columns
				// with compatible types. Otherwise an assignment throws and is caught before
				// Rows.Add runs.
				objRow = objTable.NewRow();
				objRow[0] = "2020 Kitchen";
				objRow[1] = "";
				objRow[2] = strProductNote;
				objRow[3] = 0;
				objRow[4] = 0;
				objRow[5] = 0;
				objRow[6] = 0;
				objRow[7] = "";
				objRow[8] = 0;
				objRow[9] = 0;
				objRow[10] = "";
				objRow[11] = "";
				objRow[12] = 0;
				objRow[13] = "";
				objRow[14] = "";
				objRow[15] = 0;
				objRow[16] = 0;
				objRow[17] = 0;
				objRow[18] = 0;
				objRow[19] = 0;
				objRow[20] = "";
				objRow[21] = strCPhase;
				objRow[22] = true;
				objRow[23] = iRecordID;
				objRow[24] = "";
				objRow[25] = false;
				objRow[26] = false;
				objRow[27] = "";
				objRow[28] = 0;
				objRow[29] = "";
				objRow[30] = "";
				objRow[31] = "";
				objRow[32] = "";
				objRow[33] = "";
				objRow[34] = false;
				objRow[35] = false;
				objRow[36] = false;
				objRow[37] = false;
				objRow[38] = 0;
				objRow[39] = "";
				objRow[40] = "";
				objRow[41] = true;
				objRow[42] = false;
				objRow[43] = false;
				objRow[44] = "";
				objRow[45] = false;
				objRow[46] = false;
				objRow[47] = "";
				objRow[48] = "";
				objRow[49] = false;
				objRow[50] = 0;
				objRow[51] = iRecordID;
				objRow[52] = "";
				objRow[53] = "";
				objRow[54] = 0;
				// Column 55 is 1 here, while the group marker rows below put 0 in the same column.
				objRow[55] = 1;
				objRow[56] = 0;
				objRow[57] = 0;
				objRow[58] = 0;
				objRow[59] = 0;
				objRow[60] = "";
				objRow[61] = 0;
				objRow[62] = true;
				objRow[63] = 0;
				objRow[64] = 0;
				objRow[65] = 0;
				objRow[66] = 0;
				objTable.Rows.Add(objRow);
			}
			catch(Exception error)
			{
				classMisc.displayMessage(error.Message,"Reports:ACDR",true,true);
			}
		}


		/// <summary>
		/// Returns a copy of the rows sorted by strColumnName, with a GroupHeader row before each
		/// group and a GroupTotalPrice row after it. iColID must point at the same column as
		/// strColumnName, because Select sorts by the name while change detection reads by the
		/// index. SortProductsYN adds a second sort key, SKU or name, inside each group.
		/// </summary>
		private DataTable AddGroupRecords_ByGroupName(DataTable objTable_ReportRecords, int iColID, string strColumnName, bool SortProductsYN)
		{
			int iGroupIndex = 0, iPackageUniqueID = 0;
			bool bSkipHeaderYN = true, bExists = false;
			string strSortDirection = "Asc";
			string strGroupName = "", strHoldGroupName = "";
			DataRow objRow = null;
			DataRow[] groupRows;
			DataTable objTable_AccumlatedRecords = null;
			try
			{
				// Clone copies only the schema, so the result starts empty and marker rows can use
				// the source's column layout.
				objTable_AccumlatedRecords = objTable_ReportRecords.Clone();
				// Marker rows get consecutive IDs from this starting value. For a start of 100 and
				// groups A and B: header A is 100, total A is 101, header B is 102 and the final
				// total B is 103.
				iPackageUniqueID = objQuote.ASSIGN_UNIQUE_ID();
				if (radioBtnGrpDesc.Checked)
				{
					strSortDirection = "Desc";
				}
				// strExpr, strSort and foundRows are form fields, not locals, so this call
				// overwrites whatever they held before.
				strExpr = "RecordID >= 0";
				if (SortProductsYN)
				{
					string strSortProdDir = " Asc";
					if(!radioBtnSortAsc.Checked)
						strSortProdDir = " Desc";
					string strSortProd = "ProductSku" + strSortProdDir;
					if(radioBtnSortDescription.Checked)
						strSortProd = "ProductName" + strSortProdDir;
					// For example, with column "Category", group order ascending, product order
					// ascending and description sorting checked, the sort is "Category Asc,
					// ProductName Asc".
					this.strSort = strColumnName + " " + strSortDirection + ", " + strSortProd;
				}
				else
					this.strSort = strColumnName + " " + strSortDirection;
				foundRows = objTable_ReportRecords.Select(strExpr,strSort);
				foreach(DataRow row in foundRows)
				{
					strGroupName = "";
					strGroupName = row[iColID].ToString();
					// The comparison ignores case, so "Oak" and "OAK" next to each other form one
					// group. A leading group whose name is empty equals the initial empty hold
					// name, so its rows get no header.
					if (strGroupName.ToUpper() != strHoldGroupName.ToUpper())
					{
						bExists = false;
						// The select uses the formatted name. The header and later comparisons use
						// the raw name.
						string strFormattedGroupName = classMisc.format_string(strGroupName,1);
						strExpr = strColumnName + " = '" + strFormattedGroupName + "' AND CommentRecordYN = False";
						// This lookup only decides whether a header is written. A group whose rows
						// are all comment records gets no header of its own.
						groupRows = objTable_ReportRecords.Select(strExpr);
						if (groupRows.Length > 0)
						{
							bExists = true;
						}
						if (bExists)
						{
							// bSkipHeaderYN stays true until the first header, so no total row is
							// written before any group has started.
							if (!bSkipHeaderYN)
							{
								objRow = objTable_AccumlatedRecords.NewRow();
								objRow[0] = "NA";
								objRow[1] = "";
								// The total carries the name of the group that just ended, not the
								// one starting.
								objRow[2] = strHoldGroupName;
								objRow[3] = 0;
								objRow[4] = 0;
								objRow[5] = 0;
								objRow[6] = 0;
								objRow[7] = "";
								objRow[8] = 0;
								objRow[9] = 0;
								objRow[10] = "NA";
								objRow[11] = "";
								objRow[12] = 0;
								objRow[13] = "";
								objRow[14] = "";
								objRow[15] = 0;
								objRow[16] = 0;
								objRow[17] = 0;
								objRow[18] = 0;
								objRow[19] = 0;
								objRow[20] = "";
								objRow[21] = "NA";
								objRow[22] = true;
								objRow[23] = iGroupIndex;
								objRow[24] = "";
								objRow[25] = false;
								objRow[26] = false;
								objRow[27] = "";
								objRow[28] = 0;
								objRow[29] = "";
								objRow[30] = "NA";
								objRow[31] = "";
								objRow[32] = "";
								objRow[33] = "";
								objRow[34] = false;
								objRow[35] = false;
								objRow[36] = false;
								objRow[37] = false;
								objRow[38] = 0;
								objRow[39] = "";
								objRow[40] = "";
								objRow[41] = false;
								objRow[42] = false;
								objRow[43] = false;
								objRow[44] = "";
								objRow[45] = false;
								objRow[46] = false;
								objRow[47] = "";
								objRow[48] = "NA";
								objRow[49] = false;
								objRow[50] = 0;
								objRow[51] = iPackageUniqueID;
								objRow[52] = "GroupTotalPrice";
								objRow[53] = "";
								objRow[54] = 0;
								objRow[55] = 0;
								objRow[56] = 0;
								objRow[57] = 0;
								objRow[58] = 0;
								objRow[59] = 0;
								objRow[60] = "";
								objRow[61] = 0;
								objRow[62] = true;
								objRow[63] = 0;
								objRow[64] = 0;
								objRow[65] = 0;
								objRow[66] = 0;
								objTable_AccumlatedRecords.Rows.Add(objRow);
								iPackageUniqueID++;
							}
							objRow = objTable_AccumlatedRecords.NewRow();
							objRow[0] = "NA";
							objRow[1] = "";
							objRow[2] = strGroupName;
							objRow[3] = 0;
							objRow[4] = 0;
							objRow[5] = 0;
							objRow[6] = 0;
							objRow[7] = "";
							objRow[8] = 0;
							objRow[9] = 0;
							objRow[10] = "NA";
							objRow[11] = "";
							objRow[12] = 0;
							objRow[13] = "";
							objRow[14] = "";
							objRow[15] = 0;
							objRow[16] = 0;
							objRow[17] = 0;
							objRow[18] = 0;
							objRow[19] = 0;
							objRow[20] = "";
							objRow[21] = "NA";
							objRow[22] = true;
							objRow[23] = iGroupIndex;
							objRow[24] = "";
							objRow[25] = false;
							objRow[26] = false;
							objRow[27] = "";
							objRow[28] = 0;
							objRow[29] = "";
							objRow[30] = "NA";
							objRow[31] = "";
							objRow[32] = "";
							objRow[33] = "";
							objRow[34] = false;
							objRow[35] = false;
							objRow[36] = false;
							objRow[37] = false;
							objRow[38] = 0;
							objRow[39] = "";
							objRow[40] = "";
							objRow[41] = false;
							objRow[42] = false;
							objRow[43] = false;
							objRow[44] = "";
							objRow[45] = false;
							objRow[46] = false;
							objRow[47] = "";
							objRow[48] = "NA";
							objRow[49] = false;
							objRow[50] = 0;
							objRow[51] = iPackageUniqueID;
							objRow[52] = "GroupHeader";
							objRow[53] = "";
							objRow[54] = 0;
							objRow[55] = 0;
							objRow[56] = 0;
							objRow[57] = 0;
							objRow[58] = 0;
							objRow[59] = 0;
							objRow[60] = "";
							objRow[61] = 0;
							objRow[62] = true;
							objRow[63] = 0;
							objRow[64] = 0;
							objRow[65] = 0;
							objRow[66] = 0;
							objTable_AccumlatedRecords.Rows.Add(objRow);
							iPackageUniqueID++;
							// The hold name changes only when a header is written, so it always
							// names the group whose header came last.
							strHoldGroupName = strGroupName;
							bSkipHeaderYN = false;
						}
					}
					// Every selected row is copied whether or not a header was written, which
					// keeps each row directly after its group's header.
					objTable_AccumlatedRecords.ImportRow(row);
				}
				// The closing total is written for the last group that got a header, if any
				// header was written.
				if (!bSkipHeaderYN)
				{
					// Unlike the earlier markers, the ID is not incremented afterwards, because no
					// later row uses it.
					objRow = objTable_AccumlatedRecords.NewRow();
					objRow[0] = "NA";
					objRow[1] = "";
					objRow[2] = strHoldGroupName;
					objRow[3] = 0;
					objRow[4] = 0;
					objRow[5] = 0;
					objRow[6] = 0;
					objRow[7] = "";
					objRow[8] = 0;
					objRow[9] = 0;
					objRow[10] = "NA";
					objRow[11] = "";
					objRow[12] = 0;
					objRow[13] = "";
					objRow[14] = "";
					objRow[15] = 0;
					objRow[16] = 0;
					objRow[17] = 0;
					objRow[18] = 0;
					objRow[19] = 0;
					objRow[20] = "";
					objRow[21] = "NA";
					objRow[22] = true;
					objRow[23] = iGroupIndex;
					objRow[24] = "";
					objRow[25] = false;
					objRow[26] = false;
					objRow[27] = "";
					objRow[28] = 0;
					objRow[29] = "";
					objRow[30] = "NA";
					objRow[31] = "";
					objRow[32] = "";
					objRow[33] = "";
					objRow[34] = false;
					objRow[35] = false;
					objRow[36] = false;
					objRow[37] = false;
					objRow[38] = 0;
					objRow[39] = "";
					objRow[40] = "";
					objRow[41] = false;
					objRow[42] = false;
					objRow[43] = false;
					objRow[44] = "";
					objRow[45] = false;
					objRow[46] = false;
					objRow[47] = "";
					objRow[48] = "NA";
					objRow[49] = false;
					objRow[50] = 0;
					objRow[51] = iPackageUniqueID;
					objRow[52] = "GroupTotalPrice";
					objRow[53] = "";
					objRow[54] = 0;
					objRow[55] = 0;
					objRow[56] = 0;
					objRow[57] = 0;
					objRow[58] = 0;
					objRow[59] = 0;
					objRow[60] = "";
					objRow[61] = 0;
					objRow[62] = true;
					objRow[63] = 0;
					objRow[64] = 0;
					objRow[65] = 0;
					objRow[66] = 0;
					objTable_AccumlatedRecords.Rows.Add(objRow);
				}
			}
			catch(Exception error)
			{
				// After an exception the method still returns what it has gathered so far. That is
				// null if Clone itself failed, for example on a null input table.
				classMisc.displayMessage(error.Message,"Reports:AGR_BGN",true,true);
			}
			return objTable_AccumlatedRecords;
		}


		/// <summary>
		/// Writes one header, rows and total block per name in objAL, in list order, for each name
		/// that has at least one non-comment row. Rows left unplaced are then grouped by name
		/// through AddGroupRecords_ByGroupName and appended at the end.
		/// </summary>
		private DataTable AddGroupRecords_ByList(DataTable objTable_ReportRecords, ArrayList objAL, int iColID, string strColumnName, bool SortYN)
		{
			bool bExists = false;
			int iPackageUniqueID = 0, iGroupIndex = 0;
			string strGroupName = "";
			DataRow objRow = null;
			DataTable objTable_AccumlatedRecords = null;
			// This collects the column 51 IDs of every row placed so far, both markers and data,
			// so the remainder pass can tell which source rows are still missing.
			ArrayList objAL_UniqueID = new ArrayList();
			ArrayList objAL_RemainderIDs = new ArrayList();
			try
			{
				objTable_AccumlatedRecords = objTable_ReportRecords.Clone();
				iPackageUniqueID = objQuote.ASSIGN_UNIQUE_ID();
				foreach (object entry in objAL)
				{
					strGroupName = entry.ToString();
					bExists = false;
					string strFormattedGroupName = classMisc.format_string(strGroupName,1);
					strExpr = strColumnName + " = '" + strFormattedGroupName + "' AND CommentRecordYN = False";
					foundRows = objTable_ReportRecords.Select(strExpr);
					if (foundRows.Length > 0)
					{
						bExists = true;
					}
					if (bExists)
					{
						// Unlike ByGroupName, each listed group writes its header, rows and total
						// together, so no state carries over between groups.
						objRow = objTable_AccumlatedRecords.NewRow();
						objRow[0] = "NA";
						objRow[1] = "";
						objRow[2] = strGroupName;
						objRow[3] = 0;
						objRow[4] = 0;
						objRow[5] = 0;
						objRow[6] = 0;
						objRow[7] = "";
						objRow[8] = 0;
						objRow[9] = 0;
						objRow[10] = "NA";
						objRow[11] = "";
						objRow[12] = 0;
						objRow[13] = "";
						objRow[14] = "";
						objRow[15] = 0;
						objRow[16] = 0;
						objRow[17] = 0;
						objRow[18] = 0;
						objRow[19] = 0;
						objRow[20] = "";
						objRow[21] = "NA";
						objRow[22] = true;
						objRow[23] = iGroupIndex;
						objRow[24] = "";
						objRow[25] = false;
						objRow[26] = false;
						objRow[27] = "";
						objRow[28] = 0;
						objRow[29] = "";
						objRow[30] = "NA";
						objRow[31] = "";
						objRow[32] = "";
						objRow[33] = "";
						objRow[34] = false;
						objRow[35] = false;
						objRow[36] = false;
						objRow[37] = false;
						objRow[38] = 0;
						objRow[39] = "";
						objRow[40] = "";
						objRow[41] = false;
						objRow[42] = false;
						objRow[43] = false;
						objRow[44] = "";
						objRow[45] = false;
						objRow[46] = false;
						objRow[47] = "";
						objRow[48] = "NA";
						objRow[49] = false;
						objRow[50] = 0;
						objRow[51] = iPackageUniqueID;
						objRow[52] = "GroupHeader";
						objRow[53] = "";
						objRow[54] = 0;
						objRow[55] = 0;
						objRow[56] = 0;
						objRow[57] = 0;
						objRow[58] = 0;
						objRow[59] = 0;
						objRow[60] = "";
						objRow[61] = 0;
						objRow[62] = true;
						objRow[63] = 0;
						objRow[64] = 0;
						objRow[65] = 0;
						objRow[66] = 0;
						objTable_AccumlatedRecords.Rows.Add(objRow);
						objAL_UniqueID.Add(iPackageUniqueID);
						iPackageUniqueID++;
						// This second select drops the comment filter, so a group's comment rows
						// are placed inside its block once the group qualifies.
						strExpr = strColumnName + " = '" + strFormattedGroupName + "'";
						foundRows = objTable_ReportRecords.Select(strExpr);
						int iTempUniqueID;
						foreach(DataRow row in foundRows)
						{
							iTempUniqueID = 0;
							// The cast requires column 51 to hold an int. A DBNull or other type
							// throws, and the outer catch ends the whole method.
							iTempUniqueID = (int)row[51];
							objTable_AccumlatedRecords.ImportRow(row);
							objAL_UniqueID.Add(iTempUniqueID);
						}
						objRow = objTable_AccumlatedRecords.NewRow();
						objRow[0] = "NA";
						objRow[1] = "";
						objRow[2] = strGroupName;
						objRow[3] = 0;
						objRow[4] = 0;
						objRow[5] = 0;
						objRow[6] = 0;
						objRow[7] = "";
						objRow[8] = 0;
						objRow[9] = 0;
						objRow[10] = "NA";
						objRow[11] = "";
						objRow[12] = 0;
						objRow[13] = "";
						objRow[14] = "";
						objRow[15] = 0;
						objRow[16] = 0;
						objRow[17] = 0;
						objRow[18] = 0;
						objRow[19] = 0;
						objRow[20] = "";
						objRow[21] = "NA";
						objRow[22] = true;
						objRow[23] = iGroupIndex;
						objRow[24] = "";
						objRow[25] = false;
						objRow[26] = false;
						objRow[27] = "";
						objRow[28] = 0;
						objRow[29] = "";
						objRow[30] = "NA";
						objRow[31] = "";
						objRow[32] = "";
						objRow[33] = "";
						objRow[34] = false;
						objRow[35] = false;
						objRow[36] = false;
						objRow[37] = false;
						objRow[38] = 0;
						objRow[39] = "";
						objRow[40] = "";
						objRow[41] = false;
						objRow[42] = false;
						objRow[43] = false;
						objRow[44] = "";
						objRow[45] = false;
						objRow[46] = false;
						objRow[47] = "";
						objRow[48] = "NA";
						objRow[49] = false;
						objRow[50] = 0;
						objRow[51] = iPackageUniqueID;
						objRow[52] = "GroupTotalPrice";
						objRow[53] = "";
						objRow[54] = 0;
						objRow[55] = 0;
						objRow[56] = 0;
						objRow[57] = 0;
						objRow[58] = 0;
						objRow[59] = 0;
						objRow[60] = "";
						objRow[61] = 0;
						objRow[62] = true;
						objRow[63] = 0;
						objRow[64] = 0;
						objRow[65] = 0;
						objRow[66] = 0;
						objTable_AccumlatedRecords.Rows.Add(objRow);
						objAL_UniqueID.Add(iPackageUniqueID);
						iPackageUniqueID++;
					}
				}
				// The list is searched linearly for each source row. Any row whose ID was never
				// recorded, such as a row whose group was not listed, counts as remainder.
				foreach(DataRow row in objTable_ReportRecords.Rows)
				{
					int iIndex = -1;
					iPackageUniqueID = 0;
					iPackageUniqueID = (int)row[51];
					iIndex = objAL_UniqueID.IndexOf(iPackageUniqueID);
					if (iIndex == -1)
					{
						objAL_RemainderIDs.Add(iPackageUniqueID);
					}
				}
				if (objAL_RemainderIDs.Count > 0)
				{
					DataTable objTable_Holder = objTable_AccumlatedRecords.Clone();
					DataTable objTable_Holder1 = objTable_AccumlatedRecords.Clone();
					foreach (object entry in objAL_RemainderIDs)
					{
						iPackageUniqueID = 0;
						iPackageUniqueID = (int)entry;
						// The IDs came from column 51 and are matched here against the UniqueID
						// column. Every row sharing a listed ID is copied into the holder.
						strExpr = "UniqueID = " + iPackageUniqueID;
						foundRows = objTable_ReportRecords.Select(strExpr);
						foreach(DataRow row in foundRows)
						{
							objTable_Holder.ImportRow(row);
						}
					}
					if (objTable_Holder.Rows.Count > 0)
					{
						// The recursive call gets its own starting ID from objQuote and overwrites
						// strExpr, strSort and foundRows. This happens after this method's own use
						// of those fields has ended.
						objTable_Holder1 = AddGroupRecords_ByGroupName(objTable_Holder, iColID, strColumnName, SortYN);
						if (objTable_Holder1.Rows.Count > 0)
						{
							// The remainder groups, with their own headers and totals, are
							// appended after all listed groups.
							foreach(DataRow row in objTable_Holder1.Rows)
							{
								objTable_AccumlatedRecords.ImportRow(row);
							}
						}
					}
				}
			}
			catch(Exception error)
			{
				classMisc.displayMessage(error.Message,"Reports:AGR_BL",true,true);
			}
			return objTable_AccumlatedRecords;
		}


		/// <summary>
		/// Returns the text before the first "|OrgNote" marker, or the whole string if there is no
		/// marker. For example, "Door A|OrgNote x" becomes "Door A". A null input throws inside the
		/// try, so the message is shown and null is returned.
		/// </summary>
		private string AddMvpDoorDetails(string strValue)
		{
			int iFind_OrgNote = -1;
			try
			{
				// IndexOf is case-sensitive here, so "|orgnote" is not treated as the marker.
				iFind_OrgNote = strValue.IndexOf("|OrgNote");
				if (iFind_OrgNote > -1)
				{
					string strSendValue = strValue.Substring(0,iFind_OrgNote);
					strValue = strSendValue;
				}
			}
			catch(Exception error)
			{
				classMisc.displayMessage(error.Message,"Reports:MVP DD",true,true);
			}
			return strValue;
		}


		/// <summary>
		/// Empties six report tables in objReports.dsReports, removing rows but keeping their
		/// schemas. The tables are cleared in order. If one name is missing, the indexer returns
		/// null and the exception skips every table after it.
		/// </summary>
		private void clearTables()
		{
			try
			{
				objReports.dsReports.Tables["RD_tblReportDetailOptions"].Rows.Clear();
				objReports.dsReports.Tables["RD_tblReportLayoutOptions"].Rows.Clear();
				objReports.dsReports.Tables["RD_tblReportLayout"].Rows.Clear();
				objReports.dsReports.Tables["RD_GRID_tblReport"].Rows.Clear();
				objReports.dsReports.Tables["RD_GRID_tblReportLayout"].Rows.Clear();
				objReports.dsReports.Tables["RD_GRID_tblCategory"].Rows.Clear();
			}
			catch(Exception error)
			{
				classMisc.displayMessage(error.Message,"Reports:clearTables()",true,true);
			}
		}
	}
}
