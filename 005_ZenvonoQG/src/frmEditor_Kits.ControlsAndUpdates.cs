/*
 * Keeps the kit editor form's controls and its in-memory tables in step. Tab changes and the
 * editor mode decide which controls show and which unsaved edits are offered for saving. Setters
 * write edited cell values into the DataSet tables "tblKits", "tblKitParts", "tblKitProducts" and
 * "tblFinishes", then raise one of three modified flags. The UpdateGrid_ methods rebuild each
 * "tblGrid_" display table from its source table and rebind its grid. Most methods share the
 * m_strExpr, m_strSort and m_strMsg fields as scratch space, and each catches its own exceptions
 * and reports them through objMisc.displayMessage with a short location tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zenvono.QG
{
	public partial class frmEditor_Kits : System.Windows.Forms.Form
	{
		// Description: Contains form: frmEditor_Kits

		private void SetControls()
		{
			// Runs on a tab change. Before the new tab's buttons are set, it offers to save the
			// pending edits of the other two tabs: kits (tab 0), parts (tab 1) and styles-finishes
			// (tab 2).
			try
			{
				// *************************************
				// Based on the selected tab ,sets the visibility configuration of All the Controls	
				// *************************************
				switch ( tabControl1.SelectedIndex )
				{
					case 0:
						// When the answer is No, the parts and styles-finishes flags stay set, so
						// the same question comes back on the next tab change.
						if ( m_KitPartRecordsModifiedYN )
						{
							m_strMsg = "Parts have been modified ! Save Changes ?";
							m_strMsg += "\nPress Yes to Save";
							m_strMsg += "\nNo to Cancel";
							if ( ( MessageBox.Show( m_strMsg, "Save", ( System.Windows.Forms.MessageBoxButtons.YesNo ), ( System.Windows.Forms.MessageBoxIcon.Question ) ) == ( System.Windows.Forms.DialogResult.Yes ) ) )
							{
								Save_KitParts();
							}
						}
						if ( m_StyleFinishRecordsModifiedYN )
						{
							m_strMsg = "Finishes-Styles have been modified ! Save Changes ?";
							m_strMsg += "\nPress Yes to Save";
							m_strMsg += "\nNo to Cancel";
							if ( ( MessageBox.Show( m_strMsg, "Save", ( System.Windows.Forms.MessageBoxButtons.YesNo ), ( System.Windows.Forms.MessageBoxIcon.Question ) ) == ( System.Windows.Forms.DialogResult.Yes ) ) )
							{
								Save_FinishesStyles();
							}
						}
						// The kit buttons act on the selected kit, so they are enabled only while
						// the kit tab is showing.
						btnCopy.Enabled = true;
						btnDeleteKit.Enabled = true;
						btnNewKit.Enabled = true;
						btnKitList.Enabled = true;
						break;

					case 1:
						// Unlike the parts and styles prompts, answering No here clears the kits
						// flag, so the kit edits are not offered again.
						if ( m_RecordsModifiedYN )
						{
							m_strMsg = "Kits have been modified ! Save Changes ?";
							m_strMsg += "\nPress Yes to Save";
							m_strMsg += "\nNo to Cancel";
							if ( ( MessageBox.Show( m_strMsg, "Save", ( System.Windows.Forms.MessageBoxButtons.YesNo ), ( System.Windows.Forms.MessageBoxIcon.Question ) ) == ( System.Windows.Forms.DialogResult.Yes ) ) )
							{
								Save();
							}
							else
							{
								m_RecordsModifiedYN = false;
							}
						}
						if ( m_StyleFinishRecordsModifiedYN )
						{
							m_strMsg = "Finishes-Styles have been modified ! Save Changes ?";
							m_strMsg += "\nPress Yes to Save";
							m_strMsg += "\nNo to Cancel";
							if ( ( MessageBox.Show( m_strMsg, "Save", ( System.Windows.Forms.MessageBoxButtons.YesNo ), ( System.Windows.Forms.MessageBoxIcon.Question ) ) == ( System.Windows.Forms.DialogResult.Yes ) ) )
							{
								Save_FinishesStyles();
							}
						}
						btnCopy.Enabled = false;
						btnDeleteKit.Enabled = false;
						btnNewKit.Enabled = false;
						btnKitList.Enabled = false;
						// The guard matters because setting SelectedIndex to 0 on an empty combo
						// throws. Selecting the first group is expected to refill the parts grid
						// through the combo's change handler.
						if ( cboPartGroups.Items.Count > 0 )
						{
							cboPartGroups.SelectedIndex = 0;
						}
						break;

					case 2:
						if ( m_RecordsModifiedYN )
						{
							m_strMsg = "Kits have been modified ! Save Changes ?";
							m_strMsg += "\nPress Yes to Save";
							m_strMsg += "\nNo to Cancel";
							if ( ( MessageBox.Show( m_strMsg, "Save", ( System.Windows.Forms.MessageBoxButtons.YesNo ), ( System.Windows.Forms.MessageBoxIcon.Question ) ) == ( System.Windows.Forms.DialogResult.Yes ) ) )
							{
								Save();
							}
							else
							{
								m_RecordsModifiedYN = false;
							}
						}
						if ( m_KitPartRecordsModifiedYN )
						{
							m_strMsg = "Parts have been modified ! Save Changes ?";
							m_strMsg += "\nPress Yes to Save";
							m_strMsg += "\nNo to Cancel";
							if ( ( MessageBox.Show( m_strMsg, "Save", ( System.Windows.Forms.MessageBoxButtons.YesNo ), ( System.Windows.Forms.MessageBoxIcon.Question ) ) == ( System.Windows.Forms.DialogResult.Yes ) ) )
							{
								Save_KitParts();
							}
						}
						btnCopy.Enabled = false;
						btnDeleteKit.Enabled = false;
						btnNewKit.Enabled = false;
						btnKitList.Enabled = false;
						break;
				}
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:SC", true, true );
			}
		}

		/// <summary>
		/// Called once the form is set up. In 2020 mode the designer layout stays as it is;
		/// otherwise the kit-type, file-path, coverage and door controls are hidden and both extra
		/// tabs are removed.
		/// </summary>
		private void SetEditorControls()
		{
			try
			{
				// *************************************
				// Sets the visibility configuration of All the Controls
				// According to the situation wether editor is in 2020 form or old
				// *************************************
				if ( m_Display2020EditorYN )
				{
					this.Text = "2020 Kit Editor";
				}

				else
				{
					this.Text = "Kit Editor";

					lblFilterKitType.Visible = false;
					lblKitFilePath.Visible = false;
					lblKitType.Visible = false;
					lblKitComplete.Visible = false;
					tsLabel1.Visible = false;
					btnCoverage.Enabled = false;
					btnCoverage.Visible = false;
					btnBrowse_KitFilePath.Enabled = false;
					btnBrowse_KitFilePath.Visible = false;
					cboFilterByKitTypes.Enabled = false;
					cboFilterByKitTypes.Visible = false;
					cboKitType.Enabled = false;
					cboKitType.Visible = false;
					grpDoorSpecs.Enabled = false;
					grpDoorSpecs.Visible = false;
					txtKitFilePath.Enabled = false;
					txtKitFilePath.Visible = false;

					// Disposing a TabPage removes it from the tab control. Index 2 goes first so
					// that index 1 still points at the parts page; the reverse order would shift
					// the styles page into slot 1 and remove it twice.
					tabControl1.TabPages[2].Dispose(); // StylesFinishes
					tabControl1.TabPages[1].Dispose(); // KitParts

					// With the Part and AppRate columns hidden, the remaining Sku and Description
					// columns are widened to fill the product grid.
					c1GridProducts.Splits[0].DisplayColumns["Part"].Visible = false;
					c1GridProducts.Splits[0].DisplayColumns["AppRate"].Visible = false;

					c1GridProducts.Splits[0].DisplayColumns["ProductSku"].Width = 200;
					c1GridProducts.Splits[0].DisplayColumns["Description"].Width = 350;
				}
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:SEC", true, true );
			}
		}

		/// <summary>
		/// The data folder comes from the "QG" registry key, value "DataPath". If that value is
		/// missing or empty, the fixed public-documents folder is used.
		/// </summary>
		private void SetPaths()
		{
			try
			{
				m_strPath_Data = "";

				// Read system registry
				m_strPath_Data = clsRegistry.ReadRegistry( "QG", "DataPath" );
				if ( String.IsNullOrEmpty( m_strPath_Data ) )
				{
					m_strPath_Data = @"C:\Users\Public\Documents\Zenvono\QG\";
				}
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:SP", true, true );
			}
		}

		/// <summary>
		/// Deletes the styles selected in the styles grid. A style is skipped, with a message, if
		/// any kit row still refers to it through StyleID.
		/// </summary>
		private void StyleRecord_Delete()
		{
			DataRow[] rowArray;
			ArrayList arrList = new ArrayList();
			try
			{
				if ( c1GridStyles.SelectedRows.Count == 0 )
				{
					m_strMsg = "No records selected.\nOperation Cancelled !";
					MessageBox.Show( m_strMsg, "Delete", ( System.Windows.Forms.MessageBoxButtons.OK ), ( System.Windows.Forms.MessageBoxIcon.Asterisk ) );
					return;
				}
				int iUID;
				// All UIDs are collected before any deletion, because deleting rows from
				// tblGrid_Styles would shift the row indices that SelectedRows holds. The grid's
				// row index is used directly as an index into tblGrid_Styles.
				foreach ( int i in c1GridStyles.SelectedRows )
				{
					iUID = Convert.ToInt32( objDS.Tables["tblGrid_Styles"].Rows[i][0].ToString() );
					arrList.Add( iUID );
				}
				bool bDelete_Style;
				int iStyleUID;
				// Example: selected rows hold UIDs 5 and 9, and a kit uses style 5. Style 5 shows
				// the message and stays, while 9 is removed from tblStyles and tblGrid_Styles.
				foreach ( int j in arrList )
				{
					bDelete_Style = true;

					iStyleUID = j;
					m_strExpr = "StyleID = " + iStyleUID;
					rowArray = objDS.Tables["tblKits"].Select( m_strExpr );
					if ( rowArray.Length > 0 )
					{
						m_strMsg = "Styles assigned to Kits cannot be deleted.\nDelete Style from Kits to Delete Style";
						MessageBox.Show( m_strMsg, "Delete", ( System.Windows.Forms.MessageBoxButtons.OK ), ( System.Windows.Forms.MessageBoxIcon.Asterisk ) );
						bDelete_Style = false;
					}
					if ( bDelete_Style )
					{
						// Delete record in Style table ----------------------------------
						m_strExpr = "UID = " + iStyleUID;
						rowArray = objDS.Tables["tblStyles"].Select( m_strExpr );
						foreach ( DataRow rStyle in rowArray )
						{
							rStyle.Delete();
						}
						// AcceptChanges right after Delete removes the rows from the table for
						// good instead of leaving them in the Deleted state.
						objDS.Tables["tblStyles"].AcceptChanges();
						// Delete Style from Grid Style table
						m_strExpr = "UID = " + iStyleUID;
						rowArray = objDS.Tables["tblGrid_Styles"].Select( m_strExpr );
						foreach ( DataRow rStyle in rowArray )
						{
							rStyle.Delete();
						}
						objDS.Tables["tblGrid_Styles"].AcceptChanges();
					}
				}
				c1GridStyles.Rebind( true );
				// The flag is raised even when every selected style was blocked.
				m_StyleFinishRecordsModifiedYN = true;
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:SR D", true, true );
			}
		}

		/// <summary>
		/// Asks for a style name and adds it to tblStyles. Nothing happens if the dialog returns an
		/// empty string or the name already exists.
		/// </summary>
		private void StyleRecord_New()
		{
			int iUID = 0;
			string strName = "";
			string strTableName = "tblStyles";
			try
			{
				strName = objMisc.displayStrDialogbox( "Enter Style Name", false );
				if ( String.IsNullOrEmpty( strName ) )
				{
					return;
				}
				DataRow[] rowArray;
				DataRow rRow;
				// The name passed through objMisc.format_string goes only into the Select filter.
				// The row itself stores the name exactly as typed.
				string strTemp = objMisc.format_string( ( strName ), 1 );
				m_strExpr = "Name = '" + strTemp + "'";
				rowArray = objDS.Tables[strTableName].Select( m_strExpr );
				if ( rowArray.Length > 0 )
				{
					m_strMsg = "Name already exists.\nOperation Cancelled !";
					MessageBox.Show( m_strMsg, "New record", ( System.Windows.Forms.MessageBoxButtons.OK ), ( System.Windows.Forms.MessageBoxIcon.Asterisk ) );
					return;
				}
				// Next UID -----------------------------------------------------------
				m_strExpr = "UID > 0";
				m_strSort = "UID DESC";
				rowArray = objDS.Tables[strTableName].Select( m_strExpr, m_strSort );
				if ( rowArray.Length > 0 )
				{
					iUID = ( int )( rowArray[0][0] );
				}
				iUID = iUID + 1;

				// New Style
				rRow = objDS.Tables[strTableName].NewRow();
				rRow[0] = iUID;
				rRow[1] = strName;
				objDS.Tables[strTableName].Rows.Add( rRow );

				// The grid table is rebuilt from tblStyles rather than given the single new row,
				// so the grid stays sorted by name.
				UpdateGrid_Styles();
				m_StyleFinishRecordsModifiedYN = true;
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:SR N", true, true );
			}
		}

		/// <summary>
		/// Writes a value into column iCol of the finish row with this UID, then keeps the
		/// door-construction combo in line with it. The value must be a bool, because it is cast to
		/// bool after the write; any other type throws and is reported.
		/// </summary>
		private void UpdateRecord_Finish( int iCol, int iUID, object objValue )
		{
			int index = -1;
			string strTableName = "tblFinishes";
			try
			{
				m_strExpr = "UID = " + iUID;
				DataRow[] rowArray = objDS.Tables[strTableName].Select( m_strExpr );
				foreach ( DataRow rFinish in rowArray )
				{
					rFinish[iCol] = objValue;
				}
				bool blnValue = ( bool )objValue;
				// The finish's display name is resolved back to an ID, and that ID is what
				// Finish_AssignedToKitType tests.
				string strName = GetFinishName( iUID );
				int iFinishID = GetFinishID( strName );
				// A finish being switched on is added to the combo only when it is assigned to the
				// kit type and not already listed. A finish being switched off is removed whenever
				// it is listed.
				if ( blnValue )
				{
					string strKitName = cboKitName.Text;
					// The ID returned here is not stored.
					GetKitID( strKitName );
					if ( Finish_AssignedToKitType( iFinishID ) )
					{
						index = cboDoorConstructionMethod.Items.IndexOf( strName );
						if ( index == -1 )
						{
							cboDoorConstructionMethod.Items.Add( strName );
						}
					}
				}
				else
				{
					index = cboDoorConstructionMethod.Items.IndexOf( strName );
					if ( index > -1 )
					{
						cboDoorConstructionMethod.Items.Remove( strName );
					}
				}
				m_StyleFinishRecordsModifiedYN = true;
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:UR F", true, true );
			}
		}

		/// <summary>
		/// Writes a value into column iCol of the kit currently named in cboKitName. On each row
		/// changed it also sets column 3 to true, then raises the kits flag that SetControls
		/// checks.
		/// </summary>
		private void UpdateRecord_Kit( int iCol, object objValue )
		{
			int iKitID = 0;
			string strTableName = "tblKits";
			try
			{
				DataRow[] rowArray;

				// Update record in Kit table --------------------------
				string strKitName = cboKitName.Text;
				iKitID = GetKitID( strKitName );
				m_strExpr = "UID = " + iKitID;
				rowArray = objDS.Tables[strTableName].Select( m_strExpr );
				foreach ( DataRow r in rowArray )
				{
					r[iCol] = objValue;
					r[3] = true;
				}
				m_RecordsModifiedYN = true;
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:UR K", true, true );
			}
		}

		/// <summary>
		/// Writes a value into column iCol of the kit-part row with this UID. This method does not
		/// set m_KitPartRecordsModifiedYN itself.
		/// </summary>
		private void UpdateRecord_KitParts( int iUID, int iCol, object objValue )
		{
			string strTableName = "tblKitParts";
			try
			{
				m_strExpr = "UID = " + iUID;
				DataRow[] rowArray = objDS.Tables[strTableName].Select( m_strExpr );
				foreach ( DataRow rPart in rowArray )
				{
					rPart[iCol] = objValue;
				}
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:UR KP", true, true );
			}
		}

		/// <summary>
		/// Same single-row write as UpdateRecord_KitProducts by UID, but on tblKitProducts. No
		/// modified flag is set here.
		/// </summary>
		private void UpdateRecord_KitProducts( int iUID, int iCol, object objValue )
		{
			string strTableName = "tblKitProducts";
			try
			{
				m_strExpr = "UID = " + iUID;
				DataRow[] rowArray = objDS.Tables[strTableName].Select( m_strExpr );
				foreach ( DataRow r in rowArray )
				{
					r[iCol] = objValue;
				}
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:UR KP", true, true );
			}
		}

		/// <summary>
		/// Writes the same value into column iCol of every product row of the given kit, then
		/// rebuilds the product grid so the change shows.
		/// </summary>
		private void UpdateRecordS_KitProducts( int iKitID, int iCol, object objValue )
		{
			string strTableName = "tblKitProducts";
			try
			{
				m_strExpr = "KitID = " + iKitID;
				DataRow[] rowArray = objDS.Tables[strTableName].Select( m_strExpr );
				foreach ( DataRow r in rowArray )
				{
					r[iCol] = objValue;
				}
				UpdateGrid_KitProducts();
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:URS KP", true, true );
			}
		}

		/// <summary>
		/// Refills tblGrid_Finishes from the finishes with UID above zero, sorted by name, and
		/// copies their first four columns.
		/// </summary>
		private void UpdateGrid_Finishes()
		{
			string strTableName = "tblGrid_Finishes";
			try
			{
				ClearTable( strTableName );

				// BeginLoadData turns off notifications, index upkeep and constraints while the
				// rows are added. EndLoadData turns them back on.
				objDS.Tables[strTableName].BeginLoadData();

				DataRow r;
				m_strExpr = "UID > 0";
				m_strSort = "Name ASC";
				DataRow[] rowArray = objDS.Tables["tblFinishes"].Select( m_strExpr, m_strSort );
				foreach ( DataRow rFinish in rowArray )
				{
					r = objDS.Tables[strTableName].NewRow();
					r[0] = rFinish[0];
					r[1] = rFinish[1];
					r[2] = rFinish[2];
					r[3] = rFinish[3];
					objDS.Tables[strTableName].Rows.Add( r );
				}
				objDS.Tables[strTableName].EndLoadData();
				c1GridFinishes.Rebind( true );
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:UG S", true, true );
			}
		}

		/// <summary>
		/// Rebuilds the product grid for the kit selected in cboKitName. Each tblKitProducts row is
		/// turned into a display row, and names, SKUs and product details are filled in from
		/// lookups.
		/// </summary>
		private void UpdateGrid_KitProducts()
		{
			int iKitID = 0;
			string strTableName = "tblGrid_KitProducts";
			try
			{
				ClearTable( strTableName );

				// If there are no kits --------------------------------------------
				if ( cboKitName.Items.Count == 0 )
				{
					c1GridProducts.Rebind( true );
					return;
				}

				// Kits exist ------------------------------------------------------
				DataRow r;
				DataRow[] rowArray, prodArray;
				string strKitName = cboKitName.Text;
				iKitID = GetKitID( strKitName );
				// The SKU returned here is not used.
				GetKitSku( iKitID );
				objDS.Tables[strTableName].BeginLoadData();
				m_strExpr = "KitID = " + iKitID;
				rowArray = objDS.Tables["tblKitProducts"].Select( m_strExpr );
				foreach ( DataRow rKitProd in rowArray )
				{
					string strCategoryKitName = "";
					string strStyle = "ANY";
					string strFinish = "ANY";
					string strCategoryKitSku = "";
					// The casts fix the column types of tblKitProducts. Column 0 is an int UID, 2
					// an int part-or-kit ID, 3 a bool, 5 and 6 doubles, and 7 and 8 int style and
					// finish IDs. A DBNull in any of them throws and ends the rebuild.
					int iUID = ( int )rKitProd[0];
					int iPartID = ( int )rKitProd[2];
					bool blnKitProduct = ( bool )rKitProd[3];
					string strProductSku = ( rKitProd[4].ToString() );
					double dbSpecDeterminer = ( double )rKitProd[5];
					double dbAppRate = ( double )rKitProd[6];
					int iStyleID = ( int )rKitProd[7];
					int iFinishID = ( int )rKitProd[8];
					string strDescription = ( rKitProd[9].ToString() );
					string strUom = ( rKitProd[10].ToString() );

					bool blnAccommodate = false;

					// Get Accommodate softkey, Description, Uom ----------------------
					string strTemp = objMisc.format_string( ( strProductSku ), 1 );
					m_strExpr = "Sku = '" + strTemp + "'";
					prodArray = objData.dsData.Tables["tblProducts"].Select( m_strExpr );
					foreach ( DataRow rProduct in prodArray )
					{
						strDescription = rProduct[1].ToString();
						strUom = rProduct[2].ToString();
						blnAccommodate = Convert.ToBoolean( rProduct[22].ToString() );
					}
					strStyle = GetStyleName( iStyleID );
					strFinish = GetFinishName( iFinishID );
					// When the row is a category kit, column 2 holds a kit ID instead of a part
					// ID. The row then shows the kit's name and SKU, a blank product SKU and
					// description, "EA" as the unit, and accommodate set to true.
					if ( blnKitProduct ) // Category Kit
					{
						strCategoryKitName = GetKitName( iPartID );
						strCategoryKitSku = GetKitSku( iPartID );
						strDescription = "";
						strProductSku = "";
						strUom = "EA";
						blnAccommodate = true;
					}
					else
					{
						strCategoryKitName = GetPartName( iPartID );
						strCategoryKitSku = GetPartSku( iPartID );
					}
					r = objDS.Tables[strTableName].NewRow();
					r[0] = iUID;
					r[1] = strCategoryKitName;
					r[2] = strProductSku;
					r[3] = dbSpecDeterminer;
					r[4] = dbAppRate;
					r[5] = blnKitProduct;
					r[6] = strDescription;
					r[7] = strUom;
					r[8] = strStyle;
					r[9] = strFinish;
					r[10] = strCategoryKitSku;
					r[11] = blnAccommodate;
					// Column 12 always starts at 0 for every rebuilt row.
					r[12] = 0;
					objDS.Tables[strTableName].Rows.Add( r );
				}
				objDS.Tables[strTableName].EndLoadData();

				// - - Sort by CategoryKitSku, Sku ----------------------------------
				DataTable dt4 = objDS.Tables[strTableName].Copy();
				m_strExpr = "UID > 0";
				m_strSort = "CategoryKitSku ASC, Sku ASC";
				rowArray = dt4.Select( m_strExpr, m_strSort );
				if ( rowArray.Length > 0 )
				{
					objDS.Tables[strTableName].Clear();

					foreach ( DataRow r1 in rowArray )
					{
						objDS.Tables[strTableName].ImportRow( r1 );
					}
				}

				c1GridProducts.Rebind( true );
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:UG KP", true, true );
			}
		}

		/// <summary>
		/// Refills the part-group grid with every group of positive UID, sorted by name and keeping
		/// its UID and name.
		/// </summary>
		private void UpdateGrid_KitPartGroups()
		{
			string strTableName = "tblGrid_KitPartGroups";
			try
			{
				ClearTable( strTableName );

				DataRow r;
				m_strExpr = "UID > 0";
				m_strSort = "Name ASC";
				DataRow[] rowArray = objDS.Tables["tblKitPartGroups"].Select( m_strExpr, m_strSort );
				foreach ( DataRow rPartGroup in rowArray )
				{
					r = objDS.Tables[strTableName].NewRow();
					r[0] = rPartGroup[0];
					r[1] = rPartGroup[1];
					objDS.Tables[strTableName].Rows.Add( r );
				}
				objDS.Tables[strTableName].EndLoadData();
				c1GridPartGroups.Rebind( true );
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:UG KPG", true, true );
			}
		}

		/// <summary>
		/// Refills the parts grid, sorted by PartSku. "ALL", or a group name that GetKitPartGroupID
		/// resolves to 0, shows every part; any other group filters on PartGroupID.
		/// </summary>
		private void UpdateGrid_KitParts()
		{
			string strTableName = "tblGrid_KitParts";
			try
			{
				ClearTable( strTableName );

				DataRow r;
				if ( cboPartGroups.Text == "ALL" )
				{
					m_strExpr = "UID > 0";
				}
				else
				{
					int iPartGroupID = GetKitPartGroupID( cboPartGroups.Text );
					if ( iPartGroupID == 0 )
					{
						m_strExpr = "UID > 0";
					}
					else
					{
						m_strExpr = "PartGroupID = " + iPartGroupID;
					}
				}
				m_strSort = "PartSku ASC";
				DataRow[] rowArray = objDS.Tables["tblKitParts"].Select( m_strExpr, m_strSort );
				foreach ( DataRow rKitParts in rowArray )
				{
					r = objDS.Tables[strTableName].NewRow();
					r[0] = rKitParts[0];
					r[1] = rKitParts[1];
					r[2] = rKitParts[2];
					r[3] = rKitParts[3];
					r[4] = rKitParts[4];
					r[5] = rKitParts[5];
					objDS.Tables[strTableName].Rows.Add( r );
				}
				objDS.Tables[strTableName].EndLoadData();
				c1GridParts.Rebind( true );
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:UG KP", true, true );
			}
		}

		/// <summary>
		/// Refills tblGrid_Styles from tblStyles, sorted by name. StyleRecord_New and other callers
		/// use it to pick up added rows.
		/// </summary>
		private void UpdateGrid_Styles()
		{
			string strTableName = "tblGrid_Styles";
			try
			{
				ClearTable( strTableName );

				objDS.Tables[strTableName].BeginLoadData();

				DataRow r;
				m_strExpr = "UID > 0";
				m_strSort = "Name ASC";
				DataRow[] rowArray = objDS.Tables["tblStyles"].Select( m_strExpr, m_strSort );
				foreach ( DataRow rStyle in rowArray )
				{
					r = objDS.Tables[strTableName].NewRow();
					r[0] = rStyle[0];
					r[1] = rStyle[1];
					objDS.Tables[strTableName].Rows.Add( r );
				}
				objDS.Tables[strTableName].EndLoadData();
				c1GridStyles.Rebind( true );
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:UG S", true, true );
			}
		}

		/// <summary>
		/// Fills the kit header controls from the tblKits row of the kit named in cboKitName.
		/// Column 2 is the SKU, 4 the type, 6 the finish UID, 7 the file path and 12 the complete
		/// flag.
		/// </summary>
		private void UpdateKitControls()
		{
			bool bRecordComplete = true;
			int iKitID = 0;
			int iFinishUID = 0;
			int index = -1;
			string strKitSku = "";
			string strKitType = "NA";
			string strCompFinish = "";
			string strKitFilePath = "";
			try
			{
				// m_ValueChangedInCodeYN stays raised while controls are set from data and is
				// lowered at the end. The early return for an empty kit list, and any exception,
				// leave it raised.
				m_ValueChangedInCodeYN = true;
				if ( cboKitName.Items.Count == 0 )
				{
					txtKitSku.Text = "";
					// An index of -1 clears a combo's selection.
					cboKitType.SelectedIndex = index;
					cboDoorConstructionMethod.SelectedIndex = index;
					return;
				}
				DataRow[] rowArray;
				string strKitName = cboKitName.Text;
				iKitID = GetKitID( strKitName );
				m_strExpr = "UID = " + iKitID;
				rowArray = objDS.Tables["tblKits"].Select( m_strExpr );
				foreach ( DataRow r in rowArray )
				{
					strKitSku = r[2].ToString();
					strKitType = r[4].ToString();
					iFinishUID = ( int )r[6];
					strKitFilePath = r[7].ToString();
					bRecordComplete = ( bool )r[12];
				}
				txtKitID.Text = iKitID.ToString();
				txtKitSku.Text = strKitSku;
				// The warning label shows only while the kit row is marked incomplete.
				if ( bRecordComplete )
				{
					lblKitComplete.Visible = false;
				}
				else
				{
					lblKitComplete.Visible = true;
				}
				txtKitFilePath.Text = strKitFilePath;
				// The same button browses for a file when no path is stored, and clears the path
				// when one is.
				if ( String.IsNullOrEmpty( strKitFilePath ) )
				{
					btnBrowse_KitFilePath.Text = "Browse";
				}
				else
				{
					btnBrowse_KitFilePath.Text = "Clear";
				}
				// FindString matches the start of an item, ignoring case, and returns -1 when
				// nothing matches, which clears the selection. A type such as "Door" would select
				// the first item beginning with "Door".
				index = cboKitType.FindString( strKitType, 0 );
				cboKitType.SelectedIndex = index;
				strCompFinish = GetFinishName( iFinishUID );
				index = cboDoorConstructionMethod.FindString( strCompFinish, 0 );
				cboDoorConstructionMethod.SelectedIndex = index;
				m_ValueChangedInCodeYN = false;
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:UKC", true, true );
			}
		}

		/// <summary>
		/// Sets the door-spec controls for the current kit: style, door construction, and the five
		/// measurements in columns 13 to 17. The choice to show them depends on cboKitType's text,
		/// so UpdateKitControls must already have selected this kit's type.
		/// </summary>
		private void UpdateKitCboControls()
		{
			int iKitID = 0;
			int iStyleID = 0;
			int index = -1;
			double sngPanelClear = 0;
			double sngTRailW = 0;
			double sngBRailW = 0;
			double sngStileW = 0;
			double sngTenonD = 0;
			string strFinishType = "";
			string strStyle = "";
			try
			{
				m_ValueChangedInCodeYN = true;
				if ( cboKitName.Items.Count == 0 )
				{
					cboStyle.SelectedIndex = index;
					return;
				}
				DataRow[] rowArray;
				string strKitName = cboKitName.Text;
				iKitID = GetKitID( strKitName );
				m_strExpr = "UID = " + iKitID;
				rowArray = objDS.Tables["tblKits"].Select( m_strExpr );
				foreach ( DataRow r in rowArray )
				{
					r[4].ToString();
					iStyleID = ( int )r[5];
					_ = ( int )r[6];
					sngPanelClear = ( double )r[13];
					sngTRailW = ( double )r[14];
					sngBRailW = ( double )r[15];
					sngStileW = ( double )r[16];
					sngTenonD = ( double )r[17];
					strFinishType = r[18].ToString();
				}

				if ( cboKitType.Text == "Cabinet Door" )
				{
					this.grpDoorSpecs.Visible = true;
					this.grpDoorSpecs.Enabled = true;
					strStyle = GetStyleName( iStyleID );
					// An empty style or finish-type name gives -1. Otherwise FindString would
					// match the first item, because every string starts with an empty prefix.
					if ( String.IsNullOrEmpty( strStyle ) )
						index = -1;
					else
						index = cboStyle.FindString( strStyle, 0 );
					cboStyle.SelectedIndex = index;
					if ( String.IsNullOrEmpty( strFinishType ) )
						index = -1;
					else
						index = cboDoorConstructionMethod.FindString( strFinishType, 0 );
					cboDoorConstructionMethod.SelectedIndex = index;

					// The doubles are converted to decimal for the NumericUpDown controls. A value
					// outside a control's Minimum–Maximum range throws, and the rest of the method
					// is skipped.
					numPanelClearance.Value = ( decimal )sngPanelClear;
					numTRailW.Value = ( decimal )sngTRailW;
					numBRailW.Value = ( decimal )sngBRailW;
					numStileW.Value = ( decimal )sngStileW;
					numTenonD.Value = ( decimal )sngTenonD;
				}
				else
				{
					this.grpDoorSpecs.Enabled = false;
					this.grpDoorSpecs.Visible = false;
				}
				m_ValueChangedInCodeYN = false;
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:UKCC", true, true );
			}
		}

		/// <summary>
		/// Reads the kit's type from column 4. If it is empty or "NA", the user is told the type is
		/// not set; this method does not change the row.
		/// </summary>
		private void ValidateKitOptions( int iKitID )
		{
			string strKitType = "NA";
			string strTableName = "tblKits";
			try
			{
				DataRow[] rowArray;

				m_strMsg = "";
				m_strExpr = "UID = " + iKitID;
				rowArray = objDS.Tables[strTableName].Select( m_strExpr );
				foreach ( DataRow r in rowArray )
				{
					strKitType = r[4].ToString();
				}
				if ( String.IsNullOrEmpty( strKitType ) )
				{
					strKitType = "NA";
				}

				if ( strKitType == "NA" )
				{
					m_strMsg = "Kit Option 'KitType' not set.\nDefaults assigned !";
					MessageBox.Show( m_strMsg, "Validate Kit", ( System.Windows.Forms.MessageBoxButtons.OK ), ( System.Windows.Forms.MessageBoxIcon.Asterisk ) );
				}

			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:VKO", true, true );
			}
		}

		/// <summary>
		/// Returns true only when the product may be added to the selected kit. That needs a kit to
		/// be selected with a nonzero ID and, in 2020 mode, a part with this description. It also
		/// needs no existing row with the same KitID, CategoryKitID and Sku.
		/// </summary>
		private bool ValidateKitProduct( string strPartDescription, string strProductSku )
		{
			int iKitID = 0;
			int iPartID = 0;
			string strTable = "tblKitProducts";
			DataRow[] rowArray;
			try
			{
				if ( cboKitName.Items.Count == 0 )
				{
					return false;
				}
				iKitID = GetKitID( cboKitName.Text );
				if ( iKitID == 0 )
				{
					return false;
				}
				strProductSku = objMisc.format_string( ( strProductSku ), 1 );
				// Outside 2020 mode iPartID stays 0. For example, adding SKU "A1" to kit 4 then
				// checks for "KitID = 4 AND CategoryKitID = 0 AND Sku = 'A1'".
				if ( m_Display2020EditorYN )
				{
					strPartDescription = objMisc.format_string( ( strPartDescription ), 1 );
					m_strExpr = "Description = '" + strPartDescription + "'";
					rowArray = objDS.Tables["tblKitParts"].Select( m_strExpr );
					// When several parts share the description, the ID of the last match is used.
					foreach ( DataRow rPart in rowArray )
					{
						iPartID = ( int )rPart[0];
					}
					if ( iPartID == 0 )
					{
						return false;
					}
				}
				m_strExpr = "KitID = " + iKitID + " AND CategoryKitID = " + iPartID + " AND Sku = '" + strProductSku + "'";

				rowArray = objDS.Tables[strTable].Select( m_strExpr );
				if ( rowArray.Length > 0 )
				{
					return false;
				}

				return true;
			}
			catch ( System.Exception except )
			{
				objMisc.displayMessage( except.Message, "fKitEditor:VKP", true, true );
				// Any exception counts as a failed check, so nothing is added.
				return false;
			}
		}
	}
}
