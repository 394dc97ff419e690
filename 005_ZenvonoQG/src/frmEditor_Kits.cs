/*
 * Keeps the kit editor's in-memory tables in objDS: finishes, styles, kits, kit products, part
 * groups and parts, each with a tblGrid_ twin that feeds a grid. CreateTables builds the schemas
 * once, and most lookups read columns by position, so the column order set there is what every
 * other method depends on. Lookups turn names into UIDs and back with DataTable.Select filters
 * held in the shared fields m_strExpr and m_strSort, which each call overwrites. Record methods
 * add, delete or copy rows, take the next UID as the highest UID plus one, and then either call
 * Save or set a modified flag. Errors are caught in each method and shown through
 * objMisc.displayMessage with a short tag, so callers get a default value rather than an
 * exception.
 */
namespace Zenvono.QG
{
	using System;
	using System.Windows.Forms;
	using System.Data;

	using C1.Win.C1TrueDBGrid;

	public partial class frmEditor_Kits : Form
	{
		/// <summary>
		/// Removes the named table's rows but keeps its columns; an unknown name makes the table
		/// indexer return null, so the resulting exception is reported and not thrown.
		/// </summary>
		void ClearTable(string strTableName)
		{
			try
			{
				objDS.Tables[strTableName].Rows.Clear();
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:ClrT",true, true);
			}
		}

		/// <summary>
		/// Adds each table only when it is missing, so calling this again keeps existing tables and
		/// their rows; columns are read elsewhere by index, so inserting or reordering one shifts
		/// those reads.
		/// </summary>
		void CreateTables()
		{
			try
			{
				DataTable dtTable;

				if(objDS.Tables["tblFinishes"] == null)
				{
					dtTable = new DataTable("tblFinishes");
					// Typed columns let other methods cast cells directly, as (int)dr[0] or
					// (bool)dr[2], instead of parsing strings.
					dtTable.Columns.Add(new DataColumn("UID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("Name",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("DoorFinishYN",System.Type.GetType("System.Boolean")));
					dtTable.Columns.Add(new DataColumn("CabinetFinishYN",System.Type.GetType("System.Boolean")));
					objDS.Tables.Add(dtTable);
				}

				// Has the same four columns as tblFinishes, and FinishRecord_Delete removes a
				// finish from both tables by UID.
				if(objDS.Tables["tblGrid_Finishes"] == null)
				{
					dtTable = new DataTable("tblGrid_Finishes");
					dtTable.Columns.Add(new DataColumn("UID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("Name",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("DoorFinishYN",System.Type.GetType("System.Boolean")));
					dtTable.Columns.Add(new DataColumn("CabinetFinishYN",System.Type.GetType("System.Boolean")));
					objDS.Tables.Add(dtTable);
				}

				if(objDS.Tables["tblStyles"] == null)
				{
					dtTable = new DataTable("tblStyles");
					dtTable.Columns.Add(new DataColumn("UID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("Name",System.Type.GetType("System.String")));
					objDS.Tables.Add(dtTable);
				}

				if(objDS.Tables["tblGrid_Styles"] == null)
				{
					dtTable = new DataTable("tblGrid_Styles");
					dtTable.Columns.Add(new DataColumn("UID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("Name",System.Type.GetType("System.String")));
					objDS.Tables.Add(dtTable);
				}

				// Index map used by other methods: 0 UID, 1 Name, 2 IdentifyingSku, 3 ModifiedYN,
				// 4 KitType, 5 StyleID, 6 FinishID, 7 KitCnCPath, 8 to 12 the size columns and
				// KitcompleteYN, 13 to 17 the door doubles, 18 DoorConstructionMethod.
				if(objDS.Tables["tblKits"] == null)
				{
					dtTable = new DataTable("tblKits");
					dtTable.Columns.Add(new DataColumn("UID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("Name",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("IdentifyingSku",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("ModifiedYN",System.Type.GetType("System.Boolean")));
					dtTable.Columns.Add(new DataColumn("KitType",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("StyleID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("FinishID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("KitCnCPath",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("Ht",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("Ht16",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("Width",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("Width16",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("KitcompleteYN",System.Type.GetType("System.Boolean")));
					dtTable.Columns.Add(new DataColumn("PanelClearance",System.Type.GetType("System.Double")));
					dtTable.Columns.Add(new DataColumn("TopRailWidth",System.Type.GetType("System.Double")));
					dtTable.Columns.Add(new DataColumn("BtmRailWidth",System.Type.GetType("System.Double")));
					dtTable.Columns.Add(new DataColumn("StileWidth",System.Type.GetType("System.Double")));
					dtTable.Columns.Add(new DataColumn("TenonDepth",System.Type.GetType("System.Double")));
					dtTable.Columns.Add(new DataColumn("DoorConstructionMethod",System.Type.GetType("System.String")));
					objDS.Tables.Add(dtTable);
				}

				// KitID at index 1 links each product row to a kit; KitRecord_Copy copies indexes
				// 2 to 11 by position, so these columns must keep their order.
				if(objDS.Tables["tblKitProducts"] == null)
				{
					dtTable = new DataTable("tblKitProducts");
					dtTable.Columns.Add(new DataColumn("UID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("KitID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("CategoryKitID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("KitYN",System.Type.GetType("System.Boolean")));
					dtTable.Columns.Add(new DataColumn("Sku",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("Qty",System.Type.GetType("System.Double")));
					dtTable.Columns.Add(new DataColumn("AppRate",System.Type.GetType("System.Double")));
					dtTable.Columns.Add(new DataColumn("StyleID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("FinishID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("Description",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("Unit",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("Waste",System.Type.GetType("System.Int32")));
					objDS.Tables.Add(dtTable);
				}

				// Holds display text (CategoryKitName, Style, Finish) in place of the IDs and has
				// no KitID column.
				if(objDS.Tables["tblGrid_KitProducts"] == null)
				{
					dtTable = new DataTable("tblGrid_KitProducts");
					dtTable.Columns.Add(new DataColumn("UID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("CategoryKitName",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("Sku",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("Qty",System.Type.GetType("System.Double")));
					dtTable.Columns.Add(new DataColumn("AppRate",System.Type.GetType("System.Double")));
					dtTable.Columns.Add(new DataColumn("KitYN",System.Type.GetType("System.Boolean")));
					dtTable.Columns.Add(new DataColumn("Description",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("Unit",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("Style",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("Finish",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("CategoryKitSku",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("StockItemYN",System.Type.GetType("System.Boolean")));
					dtTable.Columns.Add(new DataColumn("Waste",System.Type.GetType("System.Int32")));
					objDS.Tables.Add(dtTable);
				}

				if(objDS.Tables["tblKitPartGroups"] == null)
				{
					dtTable = new DataTable("tblKitPartGroups");
					dtTable.Columns.Add(new DataColumn("UID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("Name",System.Type.GetType("System.String")));
					objDS.Tables.Add(dtTable);
				}

				if(objDS.Tables["tblGrid_KitPartGroups"] == null)
				{
					dtTable = new DataTable("tblGrid_KitPartGroups");
					dtTable.Columns.Add(new DataColumn("UID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("Name",System.Type.GetType("System.String")));
					objDS.Tables.Add(dtTable);
				}

				if(objDS.Tables["tblKitParts"] == null)
				{
					dtTable = new DataTable("tblKitParts");
					dtTable.Columns.Add(new DataColumn("UID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("PartGroupID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("PartSku",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("Description",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("ExportYN",System.Type.GetType("System.Boolean")));
					dtTable.Columns.Add(new DataColumn("Usage",System.Type.GetType("System.String")));
					objDS.Tables.Add(dtTable);
				}

				if(objDS.Tables["tblGrid_KitParts"] == null)
				{
					dtTable = new DataTable("tblGrid_KitParts");
					dtTable.Columns.Add(new DataColumn("UID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("PartGroupID",System.Type.GetType("System.Int32")));
					dtTable.Columns.Add(new DataColumn("PartSku",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("Description",System.Type.GetType("System.String")));
					dtTable.Columns.Add(new DataColumn("ExportYN",System.Type.GetType("System.Boolean")));
					dtTable.Columns.Add(new DataColumn("Usage",System.Type.GetType("System.String")));
					objDS.Tables.Add(dtTable);
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:CT",true, true);
			}
		}

		/// <summary>
		/// Reloads the tables, rebuilds the part group grid and clears the modified flag, then
		/// rebuilds the kit list, which selects its first kit.
		/// </summary>
		private void DataRefresh()
		{
			try
			{
				Populate();
				UpdateGrid_KitPartGroups();
				m_RecordsModifiedYN = false;
				FilterRecords_KitTypes();
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:DR",true, true);
			}
		}

		/// <summary>
		/// Fills cboKitName with the names of kits of the chosen type, sorted by name, and selects
		/// the first one.
		/// </summary>
		void FilterRecords_KitTypes()
		{
			string strKitType = "";
			string strTableName = "tblKits";

			try
			{
				cboKitName.Items.Clear();

				if(m_Display2020EditorYN)
				{
					// Only the 2020 editor mode uses the type filter combo; otherwise every kit is
					// listed.
					strKitType = cboFilterByKitTypes.Text;
				}
				else
				{
					strKitType = "ALL";
				}

				if(strKitType == "ALL")
				{
					// Matches every kit whose UID is positive.
					m_strExpr = "UID > 0";
				}
				else
				{
					// Any other value becomes an exact match, e.g. Wall Cabinet gives KitType =
					// 'Wall Cabinet'.
					m_strExpr = "KitType = '" + strKitType + "'";
				}

				m_strSort = "Name ASC";

				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr, m_strSort);

				foreach(DataRow dr in objRows)
				{
					// Column 1 of tblKits is Name.
					cboKitName.Items.Add(dr[1]);
				}

				// Setting index 0 raises SelectedIndexChanged; after Items.Clear the index is
				// already -1, so setting it again raises nothing and the handler is called
				// directly so the empty case is still handled.
				if(cboKitName.Items.Count > 0)
				{
					cboKitName.SelectedIndex = 0;
				}
				else
				{
					cboKitName.SelectedIndex = -1;
					EventArgs e = new EventArgs();
					cboKitName_SelectedIndexChanged(this, e);
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:FR KT",true, true);
			}
		}

		/// <summary>
		/// Decides whether finish iUID may be used with the kit selected in cboKitName. Cabinet
		/// Door needs DoorFinishYN, Base, Tall and Wall Cabinet need CabinetFinishYN, and ANY and
		/// any other type accept the finish. Example: a finish with DoorFinishYN true and
		/// CabinetFinishYN false gives false for a Wall Cabinet kit and true for a Cabinet Door
		/// kit.
		/// </summary>
		bool Finish_AssignedToKitType(int iUID)
		{
			bool bRetVal = false;
			bool bDF = false;
			bool bCF = false;

			try
			{
				m_strExpr = "UID = " + iUID;

				DataRow[] drs = objDS.Tables["tblFinishes"].Select(m_strExpr);

				// Columns 2 and 3 are DoorFinishYN and CabinetFinishYN; when no finish matches,
				// both stay false, so only ANY and the default case accept it.
				foreach(DataRow dr in drs)
				{
					bDF = (bool)dr[2];
					bCF = (bool)dr[3];
				}

				string strKitType = "";

				string strKitName = cboKitName.Text;
				int iKitID = GetKitID(strKitName);

				m_strExpr = "UID = " + iKitID;

				drs = objDS.Tables["tblKits"].Select(m_strExpr);

				foreach(DataRow dr in drs)
				{
					strKitType = dr[4].ToString();
				}

				// A kit name not found gives ID 0, no row and an empty type, so the answer is
				// false.
				if(string.IsNullOrEmpty(strKitType))
				{
					return false;
				}

				switch(strKitType)
				{
					case "ANY":
						bRetVal = true;
						break;
					case "Cabinet Door":
						if(bDF == false)
						{
							// Leaving the switch here keeps bRetVal false.
							break;
						}
						bRetVal = true;
						break;
					case "Base Cabinet":
					case "Tall Cabinet":
					case "Wall Cabinet":
						if(bCF == false)
						{
							break;
						}
						bRetVal = true;
						break;
					default:
						bRetVal = true;
						break;
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:F ATKT",true, true);
				return false;
			}

			return bRetVal;
		}

		/// <summary>
		/// Deletes the finishes selected in c1GridFinishes, except those a kit still uses through
		/// FinishID.
		/// </summary>
		void FinishRecord_Delete()
		{
			DataRow[] objRows;
			System.Collections.ArrayList CList = new System.Collections.ArrayList();

			try
			{
				
				if (c1GridFinishes.SelectedRows.Count == 0)
				{
					m_strMsg = "No records selected.\nOperation Cancelled !";
					MessageBox.Show(m_strMsg,"Delete",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return;
				}

				// Selected rows come back as row numbers and are used as indexes into
				// tblGrid_Finishes; all UIDs are gathered before any row is deleted, so deletions
				// cannot shift the positions being read.
				foreach(int bm in c1GridFinishes.SelectedRows)
				{
					int iUID = Convert.ToInt32(objDS.Tables["tblGrid_Finishes"].Rows[bm][0].ToString());
					CList.Add(iUID);
				}

				foreach(int iID in CList)
				{
					bool Delete_YN = true;

					int iKitFinishID = iID;

					m_strExpr = "FinishID = " + iKitFinishID;

					objRows = objDS.Tables["tblKits"].Select(m_strExpr);

					// The check runs for each finish, so a finish in use only skips itself with
					// its own message, and the other selected finishes are still deleted.
					if (objRows.Length > 0)
					{
						m_strMsg = "Finishes assigned to Kits cannot be deleted.\nDelete Finish from Kits to Delete finish";
						MessageBox.Show(m_strMsg,"Delete",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						Delete_YN = false;
					}

					if (Delete_YN == true)
					{
						string strKitFinishName = GetFinishName(iKitFinishID);
						int iComboIndex = cboDoorConstructionMethod.Items.IndexOf(strKitFinishName);

						if (iComboIndex > -1)
						{
							cboDoorConstructionMethod.Items.Remove(strKitFinishName);
						}

						m_strExpr = "UID = " + iKitFinishID;
						objRows = objDS.Tables["tblFinishes"].Select(m_strExpr);

						foreach(DataRow dr in objRows)
						{
							dr.Delete();
						}

						// AcceptChanges right after Delete removes the rows for good, so later
						// Select calls and Rows[index] reads no longer see them.
						objDS.Tables["tblFinishes"].AcceptChanges();

						m_strExpr = "UID = " + iKitFinishID;
						objRows = objDS.Tables["tblGrid_Finishes"].Select(m_strExpr);

						foreach(DataRow dr in objRows)
						{
							dr.Delete();
						}

						objDS.Tables["tblGrid_Finishes"].AcceptChanges();

					}

				}

				// Refreshes the grid from the changed table; the flag is set even when every
				// selected finish was refused.
				c1GridFinishes.Rebind(true);

				m_StyleFinishRecordsModifiedYN = true;

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:FR D",true, true);
			}

		}

		/// <summary>
		/// Asks for a name and adds a finish with both flags false; a cancelled or empty entry does
		/// nothing.
		/// </summary>
		void FinishRecord_New()
		{
			int iID = 0;
			string strName = "";
			string strTableName = "tblFinishes";

			try
			{
				strName = objMisc.displayStrDialogbox("Enter Finish Name", false);

				if(string.IsNullOrEmpty(strName))
				{
					return;
				}

				DataRow[] objRows;
				DataRow dr;

				string strValue = objMisc.format_string(strName, 1);

				// The duplicate check filters on the value from objMisc.format_string, while the
				// new row stores the name as typed.
				m_strExpr = "Name = '" + strValue + "'";
				objRows = objDS.Tables[strTableName].Select(m_strExpr);

				if (objRows.Length > 0)
				{
					m_strMsg = "Name already exists.\nOperation Cancelled !";
					MessageBox.Show(m_strMsg,"New record",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return;
				}

				m_strExpr = "UID > 0";
				m_strSort = "UID DESC";

				objRows = objDS.Tables[strTableName].Select(m_strExpr, m_strSort);

				// The new UID is the highest UID plus one, or 1 for an empty table; e.g. UIDs 1, 2
				// and 5 give 6.
				if (objRows.Length > 0)
				{
					iID = (int)objRows[0][0];
				}

				iID = iID + 1;
				dr = objDS.Tables[strTableName].NewRow();
				dr[0] = iID;
				dr[1] = strName;
				dr[2] = false;
				dr[3] = false;
				objDS.Tables[strTableName].Rows.Add(dr);

				// Rebuilds the grid table so the new finish appears.
				UpdateGrid_Finishes();

				m_StyleFinishRecordsModifiedYN = true;
			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:FR N",true, true);
			}

		}

		/// <summary>
		/// Finds a part's UID by Description; gives 0 when none matches or on error, and when
		/// several match, the last row returned by Select wins.
		/// </summary>
		int GetPartID(string strDescription)
		{
			int iRetVal = 0;
			string strTableName = "tblKitParts";

			try
			{
				strDescription = objMisc.format_string(strDescription, 1);
				m_strExpr = "Description = '" + strDescription + "'";
				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					iRetVal = (int)dr[0];
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GPID",true, true);
			}

			return iRetVal;
		}

		/// <summary>
		/// Gives the PartSku (column 2) of part iID, or an empty string when none matches.
		/// </summary>
		string GetPartSku(int iID)
		{
			string strRetVal = "";
			string strTableName = "tblKitParts";

			try
			{
				m_strExpr = "UID = " + iID;
				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					strRetVal = dr[2].ToString();
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GPS",true, true);
			}

			return strRetVal;
		}

		/// <summary>
		/// Gives the Description (column 3) of part iID, not a separate name column.
		/// </summary>
		string GetPartName(int iID)
		{
			string strRetVal = "";
			string strTableName = "tblKitParts";

			try
			{
				m_strExpr = "UID = " + iID;
				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					strRetVal = dr[3].ToString();
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GPN",true, true);
			}

			return strRetVal;
		}

		/// <summary>
		/// Turns a finish name into its UID; an empty name or ANY gives 0, the ID that
		/// GetFinishName turns back into ANY.
		/// </summary>
		int GetFinishID(string strName)
		{
			int iRetVal = 0;
			string strTableName = "tblFinishes";

			try
			{

				if(string.IsNullOrEmpty(strName) || strName == "ANY")
				{
					return 0;
				}

				strName = objMisc.format_string(strName, 1);
				m_strExpr = "Name = '" + strName + "'";
				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					iRetVal = (int)dr[0];
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GFID",true, true);
			}

			return iRetVal;
		}

		string GetFinishName(int iID)
		{
			// The default ANY is returned for 0 or any UID with no row, so ANY and 0 map to each
			// other.
			string strRetVal = "ANY";
			string strTableName = "tblFinishes";

			try
			{
				m_strExpr = "UID = " + iID;
				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					strRetVal = dr[1].ToString();
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GFN",true, true);
			}

			return strRetVal;
		}

		/// <summary>
		/// Maps a kit product UID to its KitID (column 1), or 0 when none matches.
		/// </summary>
		int GetKitID_FromKitProducts(int iKitPartID)
		{
			int iRetVal = 0;
			string strTableName = "tblKitProducts";

			try
			{
				m_strExpr = "UID = " + iKitPartID;
				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					iRetVal = (int)dr[1];
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GKID1",true, true);
			}

			return iRetVal;
		}

		/// <summary>
		/// Finds a kit's UID from its name; other methods pass cboKitName.Text, and 0 means no kit
		/// was found.
		/// </summary>
		int GetKitID(string strName)
		{
			int iRetVal = 0;
			string strTableName = "tblKits";

			try
			{
				strName = objMisc.format_string(strName, 1);
				m_strExpr = "Name = '" + strName + "'";
				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					iRetVal = (int)dr[0];
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GKID2",true, true);
			}

			return iRetVal;
		}

		string GetKitName(int iID)
		{
			string strRetVal = "";
			string strTableName = "tblKits";

			try
			{
				m_strExpr = "UID = " + iID;
				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					strRetVal = dr[1].ToString();
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GKN",true, true);
			}

			return strRetVal;
		}

		/// <summary>
		/// Column 4 is KitType; an empty string means no kit has this UID.
		/// </summary>
		string GetKitType(int iID)
		{
			string strRetVal = "";
			string strTableName = "tblKits";

			try
			{
				m_strExpr = "UID = " + iID;
				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					strRetVal = dr[4].ToString();
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GKT",true, true);
			}

			return strRetVal;
		}

		/// <summary>
		/// Column 2 is IdentifyingSku.
		/// </summary>
		string GetKitSku(int iID)
		{
			string strRetVal = "";
			string strTableName = "tblKits";

			try
			{
				m_strExpr = "UID = " + iID;
				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					strRetVal = dr[2].ToString();
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GKS",true, true);
			}

			return strRetVal;
		}

		/// <summary>
		/// Finds a part group's UID by name, or 0 when none matches.
		/// </summary>
		int GetKitPartGroupID(string strName)
		{
			int iRetVal = 0;
			string strTableName = "tblKitPartGroups";

			try
			{
				strName = objMisc.format_string(strName, 1);
				m_strExpr = "Name = '" + strName + "'";
				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					iRetVal = (int)dr[0];
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GKPGID",true, true);
			}

			return iRetVal;
		}

		/// <summary>
		/// Empty or ANY gives 0, as GetFinishID does.
		/// </summary>
		int GetStyleID(string strName)
		{
			int iRetVal = 0;
			string strTableName = "tblStyles";

			try
			{
				if(string.IsNullOrEmpty(strName) || strName == "ANY")
				{
					return 0;
				}

				m_strExpr = "Name = '" + strName + "'";
				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					iRetVal = (int)dr[0];
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GSID",true, true);
			}

			return iRetVal;
		}

		string GetStyleName(int iID)
		{
			// The default ANY is returned for 0 or any UID with no row.
			string strRetVal = "ANY";
			string strTableName = "tblStyles";

			try
			{
				m_strExpr = "UID = " + iID;
				DataRow[] objRows = objDS.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					strRetVal = dr[1].ToString();
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GSN",true, true);
			}

			return strRetVal;
		}

		/// <summary>
		/// Product lookups read tblProducts in objData.dsData, not this form's objDS; in that table
		/// column 0 is Sku, 1 Description and 2 Unit.
		/// </summary>
		string GetProductSku(string strDescription)
		{
			string strRetVal = "";
			string strTableName = "tblProducts";

			try
			{
				strDescription= objMisc.format_string(strDescription, 1);
				m_strExpr = "Description = '" + strDescription + "'";
				DataRow[] objRows = objData.dsData.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					strRetVal = dr[0].ToString();
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GPS",true, true);
			}

			return strRetVal;
		}

		/// <summary>
		/// Gives the Description of the product with this Sku, or an empty string when none
		/// matches.
		/// </summary>
		string GetProductDescription(string strSku)
		{
			string strRetVal = "";
			string strTableName = "tblProducts";

			try
			{
				strSku = objMisc.format_string(strSku, 1);
				m_strExpr = "Sku = '" + strSku + "'";
				DataRow[] objRows = objData.dsData.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					strRetVal = dr[1].ToString();
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GPD",true, true);
			}

			return strRetVal;
		}

		/// <summary>
		/// Gives the Unit of the product with this Sku, or an empty string when none matches.
		/// </summary>
		string GetProductUnit(string strSku)
		{
			string strRetVal = "";
			string strTableName = "tblProducts";

			try
			{
				strSku = objMisc.format_string(strSku, 1);
				m_strExpr = "Sku = '" + strSku + "'";
				DataRow[] objRows = objData.dsData.Tables[strTableName].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					strRetVal = dr[2].ToString();
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:GPU",true, true);
			}

			return strRetVal;
		}

		/// <summary>
		/// Renames the selected kit. It stops on cancel, on an unchanged name or on a name another
		/// kit already has, otherwise it saves and rebuilds the list.
		/// </summary>
		void KitName_Rename()
		{
			int iComboIndex = -1;

			string strKitName = "";
			string strCurKitName = "";
			string strTableName = "tblKits";
			try
			{
				strCurKitName = cboKitName.Text;

				strKitName = objMisc.displayStrDialogbox(strCurKitName, "Rename Kit", "", "");

				if(string.IsNullOrEmpty(strKitName))
				{
					return;
				}

				if(strKitName == cboKitName.Text)
				{
					return;
				}

				DataRow[] objRows;

				string strValue = objMisc.format_string(strKitName, 1);

				m_strExpr = "Name = '" + strValue + "'";
				objRows = objDS.Tables[strTableName].Select(m_strExpr);

				if (objRows.Length > 0)
				{
					m_strMsg = "Kit Name already exists.\nOperation Cancelled !";
					MessageBox.Show(m_strMsg,"Rename Kit",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return;
				}

				UpdateRecord_Kit(1, strKitName);

				Save();

				FilterRecords_KitTypes();

				// FindString matches by case-insensitive prefix and returns the first such item in
				// the sorted list, or -1, which leaves nothing selected.
				if(cboKitName.Items.Count > 0)
				{
					iComboIndex = cboKitName.FindString(strKitName);
					cboKitName.SelectedIndex = iComboIndex;
				}

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:KN R",true, true);
			}

		}

		/// <summary>
		/// Replaces the selected kit's SKU and updates the text box before saving; a cancelled,
		/// empty or unchanged value does nothing.
		/// </summary>
		void KitSku_Rename()
		{
			string strValue = "";
			string strCurValue = "";

			try
			{
				strCurValue = txtKitSku.Text;

				strValue = objMisc.displayStrDialogbox(strCurValue, "Rename Kit Sku", "", "");

				if(string.IsNullOrEmpty(strValue))
				{
					return;
				}

				if(strValue == txtKitSku.Text)
				{
					return;
				}

				UpdateRecord_Kit(2, strValue);

				txtKitSku.Text = strValue;

				Save();

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:KS R",true, true);
			}

		}

		/// <summary>
		/// Duplicates the selected kit and its product rows under new UIDs, selects the copy and
		/// saves.
		/// </summary>
		void KitRecord_Copy()
		{
			int iCopyID = 0;
			int iCopyStyleID = 0;
			int copyFinishID = 0;
			int iCopyProductID = 0;

			double iCopyPanelClearance = 0;
			double iCopyParenTopRailWidth = 0;
			double iCopyBottomRailWidth = 0;
			double iCopyStileWidth = 0;
			double iCopyStileTenonThinkness = 0;

			string strCopyKitType = "NA";
			string strCopySku = "";
			string strCopyKitName = "";
			string strCopyCncPath = "";
			string strCopyDoorConstructionMethod = "";

			string strTableName = "tblKits";

			DataRow[] objRows;

			try
			{

				if(cboKitName.Items.Count == 0)
				{
					return;
				}

				// Answering No skips the save, but the copy still goes ahead.
				if (m_RecordsModifiedYN == true)
				{
					m_strMsg  = "Data has been modified ! Save Changes ?";
					m_strMsg = m_strMsg + "\nPress Yes to Save";
					m_strMsg = m_strMsg + "\nNo to Cancel";

					if(MessageBox.Show(m_strMsg,"Save",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
					{
						Save();
					}

				}

				// The early return above runs before the wait cursor is set; the finally block
				// resets the cursor either way.
				Cursor.Current = Cursors.WaitCursor;

				int iKitID = GetKitID(cboKitName.Text);

				m_strExpr = "UID = " + iKitID;

				objRows = objDS.Tables[strTableName].Select(m_strExpr);

				// When no kit matches, the defaults above (type NA, style and finish 0) stay in
				// place for the new row.
				foreach(DataRow dr in objRows)
				{
					strCopyKitName = dr[1].ToString();
					strCopySku = dr[2].ToString();
					strCopyKitType = dr[4].ToString();
					iCopyStyleID = (int)dr[5];
					copyFinishID = (int)dr[6];
					strCopyCncPath = dr[7].ToString();
					iCopyPanelClearance = (double)dr[13];
					iCopyParenTopRailWidth = (double)dr[14];
					iCopyBottomRailWidth = (double)dr[15];
					iCopyStileWidth = (double)dr[16];
					iCopyStileTenonThinkness = (double)dr[17];
					strCopyDoorConstructionMethod = dr[18].ToString();
				}

				m_strExpr = "UID > 0";
				m_strSort = "UID DESC";

				objRows = objDS.Tables[strTableName].Select(m_strExpr, m_strSort);

				if (objRows.Length > 0)
				{
					iCopyID = (int)objRows[0][0];
				}

				iCopyID = iCopyID + 1;

				// Example: kit Shaker with SKU SH1 becomes Shaker_COPY with SH1_COPY, and copying
				// that gives Shaker_COPY_COPY.
				strCopySku = strCopySku + "_COPY";
				strCopyKitName = strCopyKitName + "_COPY";

				DataRow dr2 = objDS.Tables[strTableName].NewRow();
				dr2[0] = iCopyID;
				dr2[1] = strCopyKitName;
				dr2[2] = strCopySku;
				// The copy is marked modified, and the size columns 8 to 12 are reset to 0, with 0
				// stored as false in KitcompleteYN, while the door dimensions are carried over.
				dr2[3] = true;
				dr2[4] = strCopyKitType;
				dr2[5] = iCopyStyleID;
				dr2[6] = copyFinishID;
				dr2[7] = strCopyCncPath;
				dr2[8] = 0;
				dr2[9] = 0;
				dr2[10] = 0;
				dr2[11] = 0;
				dr2[12] = 0;
				dr2[13] = iCopyPanelClearance;
				dr2[14] = iCopyParenTopRailWidth;
				dr2[15] = iCopyBottomRailWidth;
				dr2[16] = iCopyStileWidth;
				dr2[17] = iCopyStileTenonThinkness;
				dr2[18] = strCopyDoorConstructionMethod;
				objDS.Tables[strTableName].Rows.Add(dr2);

				m_strExpr = "UID >  0";
				m_strSort = "UID DESC";

				// New product UIDs start after the highest existing one and rise by one per copied
				// row; e.g. a highest UID of 40 and three products give 41, 42 and 43.
				objRows = objDS.Tables["tblKitProducts"].Select(m_strExpr, m_strSort);

				if (objRows.Length > 0)
				{
					iCopyProductID = (int)objRows[0][0];
				}

				iCopyProductID = iCopyProductID + 1;

				m_strExpr = "KitID = " + iKitID;

				// Select returns an array, so adding rows to the same table inside the loop does
				// not change what the loop iterates.
				objRows = objDS.Tables["tblKitProducts"].Select(m_strExpr);

				foreach(DataRow dr in objRows)
				{
					dr2 = objDS.Tables["tblKitProducts"].NewRow();
					dr2[0] = iCopyProductID;
					dr2[1] = iCopyID;
					dr2[2] = dr[2];
					dr2[3] = dr[3];
					dr2[4] = dr[4];
					dr2[5] = dr[5];
					dr2[6] = dr[6];
					dr2[7] = dr[7];
					dr2[8] = dr[8];
					dr2[9] = dr[9];
					dr2[10] = dr[10];
					dr2[11] = dr[11];
					objDS.Tables["tblKitProducts"].Rows.Add(dr2);
					iCopyProductID = iCopyProductID + 1;
				}

				// The copy has the source kit's type, so the rebuilt list includes it and IndexOf
				// finds it by exact name before Save stores it.
				FilterRecords_KitTypes();

				int iComboIndex = cboKitName.Items.IndexOf(strCopyKitName);
				cboKitName.SelectedIndex = iComboIndex;

				Save();

			}
			catch(Exception ex)
			{
				objMisc.displayMessage(ex.Message,"fKitEditor:KRC",true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

	}
}
