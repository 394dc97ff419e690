/*
 * Resolves unit-of-measure names against the tblUnit and tblUnitSynonyms tables of a shared
 * in-memory DataSet, and records unit conversions. COMPARE_UM decides whether two units match.
 * CONVERT runs the frmUnitConversion dialog and stores its result in tblUnitConversion, and also
 * in the database through clsDB_SQL for mapped records. UPDATE_ProductUnitValues assigns resolved
 * units to unassigned products in tblP and tblProducts. All lookups follow one order: tblUnit by
 * Name, then by Description, then through a synonym's unit ID, taking column 2 of the tblUnit row
 * found.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Zenvono.QG
{
	class clsUMconversion
	{
		#region Declarations

		private const string MSG_TITLE = "C_UMC";                   // used as 'Where' param on error Msg calls

		private string m_strMsg = "";                               // communicates error Msg 
		private string m_strSQL = "";                               // used for building sql stmts
		private string m_strExpr = "";                              // used for building row filter stmts for ADO Table

	    private DataSet dsData;
	    private DataSet dsGlobalDataset;							// pass-by-reference for working dataset	

		private Misc objMisc;

		#endregion

		/// <summary>
		/// Keeps the caller's DataSet reference rather than a copy, so rows added or changed here
		/// are seen by the rest of the program.
		/// </summary>
		public clsUMconversion(DataSet dsGlobalDataset)
		{
			objMisc = new Misc();

			dsData = new DataSet();
		    this.dsGlobalDataset = dsGlobalDataset;
		}

		/// <summary>
		/// Returns true when the two names are equal ignoring case, or when both resolve to the
		/// same non-empty column-2 value. For example, if "Foot" matches a row by Description and
		/// "FT" matches a row by Name, and both rows hold the same column-2 value, the result is
		/// true. Lookups still run after a direct match; if one throws, the catch keeps the result
		/// reached so far.
		/// </summary>
		public bool COMPARE_UM(string strTUnit, string strPUnit)
		{
			// Purpose: Check Target and Product UM values for match

			bool boolResult = false;
			string strTValue = "";
			string strPValue = "";

		    try
			{

				if (strTUnit.ToUpper() == strPUnit.ToUpper())
				{
					boolResult = true;
				}
			
				m_strExpr = "Name = '" + strTUnit + "'";
				DataRow[] tUnitRow = dsGlobalDataset.Tables["tblUnit"].Select(m_strExpr);
				// When several rows match, the loop keeps the last row's value.
				foreach (DataRow dr in tUnitRow)
				{
					strTValue = dr[2].ToString();
				}

				if (string.IsNullOrEmpty(strTValue))
				{
					m_strExpr = "Description = '" + strTUnit + "'";
					tUnitRow = dsGlobalDataset.Tables["tblUnit"].Select(m_strExpr);
					foreach (DataRow dr in tUnitRow)
					{
						strTValue = dr[2].ToString();
					}
				}

				// Synonym rows hold the unit ID in column 0, which must be an int for the cast;
				// that ID selects the tblUnit row whose column 2 is used.
				if (string.IsNullOrEmpty(strTValue))
				{
					m_strExpr = "Name = '" + strTUnit + "'";
					DataRow[] tempRow = dsGlobalDataset.Tables["tblUnitSynonyms"].Select(m_strExpr);
					foreach (DataRow dr in tempRow)
					{
                        int unitId = (int)dr[0];
						m_strExpr = "ID = " + unitId;
						DataRow[] tUnitIDRow = dsGlobalDataset.Tables["tblUnit"].Select(m_strExpr);
						foreach (DataRow dr1 in tUnitIDRow)
						{
							strTValue = dr1[2].ToString();
						}
					}
				}

				// The product unit goes through the same three lookup steps as the target unit.
				m_strExpr = "Name = '" + strPUnit + "'";
				tUnitRow = dsGlobalDataset.Tables["tblUnit"].Select(m_strExpr);
				foreach (DataRow dr in tUnitRow)
				{
					strPValue = dr[2].ToString();
				}

			    if (strPValue.Length == 0)
				{
					m_strExpr = "Description = '" + strPUnit + "'";
					tUnitRow = dsGlobalDataset.Tables["tblUnit"].Select(m_strExpr);
					foreach (DataRow dr in tUnitRow)
					{
						strPValue = dr[2].ToString();
					}
				}

				if (strPValue.Length == 0)
				{
					m_strExpr = "Name = '" + strPUnit + "'";
					DataRow[] tempRow = dsGlobalDataset.Tables["tblUnitSynonyms"].Select(m_strExpr);
					foreach (DataRow dr in tempRow)
					{
                        int unitId = (int)dr[0];
						m_strExpr = "ID = " + unitId;
						DataRow[] tUnitIDRow = dsGlobalDataset.Tables["tblUnit"].Select(m_strExpr);
						foreach (DataRow dr1 in tUnitIDRow)
						{
							strPValue = dr1[2].ToString();
						}
					}
				}

				// A unit that does not resolve leaves its value empty, and two empty values are
				// no match.
				if (strTValue.Length > 0 && strTValue.ToUpper() == strPValue.ToUpper())
				{
					boolResult = true;
				}
			}

            catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, MSG_TITLE + ":Cmp", true, true);
			}

			return boolResult;
		}

		/// <summary>
		/// Returns false when the dialog reports no formula applied, discarding its values, or on
		/// an exception. Otherwise it stores the dialog's operator, factor, rounding flag, units,
		/// cost and retail against the SKU and source app, and returns true.
		/// </summary>
		public bool CONVERT(bool MappedRecordYN,
								string strSrcApp,
								string strSku, 
								string strDescription,
								string strTUnit,
								string strPUnit)
		{
			bool FormulaAppliedYN = false;      // Returns Yes if Formula Applied vs Crtl ovverride
			bool Rnd;
			double Factor = 0;
			double Cost = 0;
			double Retail = 0;
			string strOperator = "";

		    string tableName = "tblUnitConversion";

			try
			{
				frmUnitConversion obj_frmUnitConversion = new frmUnitConversion(MappedRecordYN, strSku, strDescription, strTUnit, strPUnit, dsGlobalDataset);
				// ShowDialog blocks until the dialog closes; its results are read before Dispose.
				obj_frmUnitConversion.ShowDialog();
				FormulaAppliedYN = obj_frmUnitConversion.FormulaAppliedYN;
				Rnd = obj_frmUnitConversion.RndUpYN;
				Factor = obj_frmUnitConversion.dblUnitValue;
				Cost = obj_frmUnitConversion.dblCost;
				Retail = obj_frmUnitConversion.dblRetail;
				strOperator = obj_frmUnitConversion.strNumericOperator;
				obj_frmUnitConversion.Dispose();

				if (FormulaAppliedYN == false)
				{
					return false;
				}

				// Single quotes in the SKU are doubled so the filter string stays well formed,
				// e.g. 12'x becomes 12''x.
				m_strExpr = "UserSku = '" + (strSku ?? "").Replace("'", "''") + "'" +
								" AND MappedApp = '" + strSrcApp + "'";

		        DataRow[] results = dsGlobalDataset.Tables[tableName].Select(m_strExpr);

                // With no match, a row is added with all nine columns by position, so the
                // positions must follow the table's layout. Existing matches get every column
                // overwritten except the SKU (0) and app (3).
                if (results.Length == 0)
				{
                    DataRow dr = dsGlobalDataset.Tables[tableName].NewRow();

                    dr[0] = strSku;
                    dr[1] = strOperator;
                    dr[2] = Factor;

                    dr[3] = strSrcApp;
                    dr[4] = Rnd;
                    dr[5] = strTUnit;
                    dr[6] = strPUnit;
                    dr[7] = Cost;
                    dr[8] = Retail;

                    dsGlobalDataset.Tables[tableName].Rows.Add(dr);
				}
				else
				{
					foreach (DataRow dr in results)
					{
						dr[1] = strOperator;
						dr[2] = Factor;
                        dr[4] = Rnd;
						dr[5] = strTUnit;
						dr[6] = strPUnit;
						dr[7] = Cost;
						dr[8] = Retail;
					}
				}

				// Only mapped records are written to the database; other records live only in the
				// in-memory table.
				if (MappedRecordYN)
				{
					clsLog objLog = new clsLog();
					clsDB_SQL objDBSQL = new clsDB_SQL();

					// Check for special characters
					if (objMisc.testStringForSingleDoubleQuotes(strSku))
					{
						strSku = objMisc.format_string(strSku, 1);
					}

					// Double single quotes in values placed in SQL
					strSrcApp = (strSrcApp ?? "").Replace("'", "''");
					strOperator = (strOperator ?? "").Replace("'", "''");
					strTUnit = (strTUnit ?? "").Replace("'", "''");
					strPUnit = (strPUnit ?? "").Replace("'", "''");

					// A count query chooses between INSERT and UPDATE, keyed on SKU and app like
					// the in-memory lookup.
					m_strSQL = "SELECT COUNT(*)";
					m_strSQL = m_strSQL + " FROM tblUnitConversion";
					m_strSQL = m_strSQL + " WHERE tblUnitConversion.UserSku = '" + strSku + "'" +
									" AND tblUnitConversion.MappedApp = '" + strSrcApp + "'";

					int iRow = objDBSQL.TestForRecord(m_strSQL);

					if (iRow == 0)
					{
						// The INSERT gives seven values by position: SKU, operator, factor, app,
						// rounding as 1 or 0, target unit and product unit. Cost and Retail go
						// only to the in-memory row. For example, factor 2.5 with rounding on
						// gives "..., 2.5, 'app', 1, ...".
						m_strSQL = "INSERT INTO tblUnitConversion ";
						m_strSQL = m_strSQL + "VALUES (";
						m_strSQL = m_strSQL + "'" + strSku + "', ";
						m_strSQL = m_strSQL + "'" + strOperator + "', ";
						// Factor is formatted with the invariant culture, so the decimal separator
						// is always a period whatever the current culture.
						m_strSQL = m_strSQL + Factor.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
						m_strSQL = m_strSQL + "'" + strSrcApp + "', ";
						if (Rnd)
						{
							m_strSQL = m_strSQL + "1, ";
						}
						else
						{
							m_strSQL = m_strSQL + "0, ";
						}
						m_strSQL = m_strSQL + "'" + strTUnit + "', ";
						m_strSQL = m_strSQL + "'" + strPUnit + "'";
						m_strSQL = m_strSQL + ")";

						objDBSQL.ExecuteNonQuery(m_strSQL);
					}
					else
					{
						// Sets the same fields by name, with SKU and app as the key.
						m_strSQL = "UPDATE tblUnitConversion SET ";
						m_strSQL = m_strSQL + "Operator = '" + strOperator + "', ";
						m_strSQL = m_strSQL + "UnitValue = " + Factor.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ";
						if (Rnd)
						{
							m_strSQL = m_strSQL + "RndUpYN = 1, ";
						}
						else
						{
							m_strSQL = m_strSQL + "RndUpYN = 0, ";
						}
						m_strSQL = m_strSQL + "TUnit = '" + strTUnit + "', ";
						m_strSQL = m_strSQL + "PUnit = '" + strPUnit + "' ";
						m_strSQL = m_strSQL + "WHERE UserSku = '" + strSku + "'" +
									" AND MappedApp = '" + strSrcApp + "'";

						objDBSQL.ExecuteNonQuery(m_strSQL);
					}
				}

				return true;

			}

            catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, MSG_TITLE + ":Cvrt", true, true);
				return false;
			}
		}

		/// <summary>
		/// The status panel shows the SKU of each row as the loop runs. Unresolved rows are left
		/// unchanged, and one message box at the end tells the user if any remain.
		/// </summary>
		public void UPDATE_ProductUnitValues(StatusBarPanel Panel1)
		{
			// Purpose: checks QG known units for match to Product Sku's UM, if
			// found will update Product table
			//
			//  Name,     Description  , Code    , DefUoM
			// FT       , Foot        , FT      , N
			// IN       , Inch        , IN      , N
			// LB       , Pounds      , LB      , N
			// OZ       , Ounces      , OZ      , N
			// SQUARE FT, Square Foot , FT2     , N
			// EA       , Each        , EACH    , N
			// GAL      , Gallons     , GAL-US  , N
			// YARD     , Yard        , YD      , N
			// GR       , Grams       , GRAM    , N
			// PC       , Pieces      , EACH    , N
			// LT       , Liters      , LTR     , N
			// DZ       , Dozen       , DOZ     , N
			// BX       , Box         , BOX     , N
			// BOX      , Box         , BOX     , N
			// PR       , Pair        , PR      , N
			// EACH     , Each        , CARD    , N
			//

			string strSku = "";
			string strUnit = "";

            const string tableName = "tblP";

			try
			{
                // An empty product table returns at once; the finally block still runs.
                if (dsGlobalDataset.Tables[tableName].Rows.Count == 0)
				{
					return;
				}


				Cursor.Current = Cursors.WaitCursor;

				clsDB_SQL objSQL = new clsDB_SQL();
				m_strExpr = "UnitAssignedYN = False";
			    DataRow[] tblProws = dsGlobalDataset.Tables[tableName].Select(m_strExpr);
				foreach (DataRow dr in tblProws)
				{
				    string strPUnit = "";

					strSku = dr[0].ToString();
					// Quotes in the unit are doubled for the row-filter strings; the SKU is
					// escaped separately, only for the SQL.
					strUnit = dr[1].ToString().Replace("'", "''");

					m_strExpr = "Name = '" + strUnit + "'";
				    DataRow[] tblUnitRow = dsGlobalDataset.Tables["tblUnit"].Select(m_strExpr);
					foreach (DataRow dr1 in tblUnitRow)
					{
						strPUnit = dr1[2].ToString();
					}

					if (strPUnit.Length == 0)
					{
						m_strExpr = "Description = '" + strUnit + "'";
						tblUnitRow = dsGlobalDataset.Tables["tblUnit"].Select(m_strExpr);
						foreach (DataRow dr1 in tblUnitRow)
						{
							strPUnit = dr1[2].ToString();
						}
					}

					if (strPUnit.Length == 0)
					{
						m_strExpr = "Name = '" + strUnit + "'";
						DataRow[] tempRow = dsGlobalDataset.Tables["tblUnitSynonyms"].Select(m_strExpr);
						foreach (DataRow dr1 in tempRow)
						{
                            int unitId = (int)dr1[0];
							m_strExpr = "ID = " + unitId;
							DataRow[] tUnitIDRow = dsGlobalDataset.Tables["tblUnit"].Select(m_strExpr);
							foreach (DataRow dr2 in tUnitIDRow)
							{
								strPUnit = dr2[2].ToString();
							}
						}
					}

					if (strPUnit.Length > 0)
					{
						// Check for special characters
						if (objMisc.testStringForSingleDoubleQuotes(strSku))
						{
							strSku = objMisc.format_string(strSku, 1);
						}

						m_strSQL = "UPDATE tblProducts SET ";
						m_strSQL = m_strSQL + "UnitAssignedYN = True, ";
						m_strSQL = m_strSQL + "QG_PUnit = '" + strPUnit.Replace("'", "''") + "' ";
						m_strSQL = m_strSQL + "WHERE Sku = '" + strSku + "'";

						objSQL.ExecuteNonQuery(m_strSQL);

						// Column 2 of the in-memory row is set to true in step with the database
						// update, so the dataset changes without a reload.
						dr[2] = true;
					}

					m_strMsg = "Validating Unit on Sku: " + strSku;
					Panel1.Text = m_strMsg;
				}

				// The table is filtered again after the loop to find any product still unassigned.
				m_strExpr = "UnitAssignedYN = False";
		        tblProws = dsGlobalDataset.Tables[tableName].Select(m_strExpr);
				if (tblProws.Length > 0)
				{
					m_strMsg = "There are Products which contain Units of Measure";
					m_strMsg = m_strMsg + "\nwhich cannot be identified by QG. These Products";
					m_strMsg = m_strMsg + "\ncan be updated via the Product Editor.";
					MessageBox.Show(m_strMsg, "Update Product Units", MessageBoxButtons.OK);
				}
			}

            catch (Exception ex)
			{
				m_strMsg = ex.Message + "\nLast Validated on Sku: " + strSku;
				objMisc.displayMessage(ex.Message, MSG_TITLE + ":UPUV", true, true);
			}

			finally
			{
				// Restores the normal cursor on every exit, including the early return and
				// exceptions.
				Cursor.Current = Cursors.Default;
			}
		}


	}
}
