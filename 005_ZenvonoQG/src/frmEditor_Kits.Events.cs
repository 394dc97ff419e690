/*
 * Connects the kit editor's controls to the private editor methods of this partial class. The
 * constructor takes frmMain's data object and the 2020-editor choice. Load builds the dataset
 * tables, binds the grids and fills the controls. After that, each handler writes one field of the
 * current record through UpdateRecord_Kit, UpdateRecord_KitProducts, UpdateRecord_KitParts or
 * UpdateRecord_Finish. Three flags track unsaved edits: one for kits, one for kit parts and one
 * for styles and finishes. Save and closing commit only the groups whose flag is set, while
 * m_FormLoadingYN and m_ValueChangedInCodeYN make the value handlers return without writing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
	/// <summary>
	/// Tools, Kit Editor and 2020 Kit Editor: the constructor frmMain calls, the Load and the
	/// handlers of the controls, each handing on to the editor's private methods.
	/// </summary>
	public partial class frmEditor_Kits : System.Windows.Forms.Form
	{
		/// <summary>
		/// Display2020EditorYN selects the 2020 Kit Editor (kit types, parts, styles and finishes)
		/// instead of the plain Kit Editor.
		/// </summary>
		public frmEditor_Kits(frmMain parent, bool Display2020EditorYN)
		{
			InitializeComponent();

			// objDS starts empty; CreateTables, run in Load, adds the tables that Bind and the
			// editor methods read by name.
			objMisc = new Misc();
			objDS = new DataSet();
			objData = parent.objData;
			m_Display2020EditorYN = Display2020EditorYN;
		}

		#region Form Events

		private void frmEditor_Kits_Load(object sender, EventArgs e)
		{
			// Set first so that handlers fired while controls are filled return at once. It is
			// cleared after the catch, so it is reset even when a step below throws.
			m_FormLoadingYN = true;
			try
			{
				tsLabel1.Text = "";
				tsLabel2.Text = "";

				// Order matters: Bind needs the display tables that CreateTables creates, so it
				// must not run first.
				SetPaths();
				CreateTables();
				Bind();
				SetEditorControls();

				// The handler sees m_FormLoadingYN, so this selection does not run
				// FilterRecords_KitTypes; DataRefresh below does the loading instead.
				if (cboFilterByKitTypes.Items.Count > 0)
				{
					cboFilterByKitTypes.SelectedIndex = 0;
				}

				DataRefresh();

				// The finish list of the door construction method holds the finishes flagged for
				// doors or cabinets; UpdateRecord_Finish keeps it in step afterwards.
				cboDoorConstructionMethod.Items.Clear();
				// Rows with UID 0 or less are left out. Because of the is-bool tests, a column 2
				// or 3 value that is not a bool, such as DBNull, counts as unset, and a finish
				// needs only one of the two set to be listed.
				foreach (DataRow dr in objDS.Tables["tblFinishes"].Select("UID > 0", "Name ASC"))
				{
					if (dr[2] is bool && (bool)dr[2] || dr[3] is bool && (bool)dr[3])
					{
						cboDoorConstructionMethod.Items.Add(dr[1].ToString());
					}
				}

				UpdateGrid_Finishes();
				UpdateGrid_Styles();
				UpdateKitControls();
				UpdateKitCboControls();
				UpdateGrid_KitProducts();
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitEditor:Load", true, true);
			}
			// Reset after every fill step, even after a failure, so changes made while filling
			// controls never count as unsaved edits.
			m_RecordsModifiedYN = false;
			m_KitPartRecordsModifiedYN = false;
			m_StyleFinishRecordsModifiedYN = false;
			m_FormLoadingYN = false;
		}

		private void frmEditor_Kits_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Commits any cell still being edited in the three editable grids, so its change
			// reaches the data before the flags below are tested.
			c1GridProducts.UpdateData();
			c1GridParts.UpdateData();
			c1GridFinishes.UpdateData();
			if (m_RecordsModifiedYN)
			{
				m_strMsg = "Kits have been modified ! Save Changes ?";
				m_strMsg += "\nPress Yes to Save";
				m_strMsg += "\nNo to Cancel";
				// Answering No leaves that group unsaved. e.Cancel is never set, so the form
				// closes whatever the answers are.
				if (MessageBox.Show(m_strMsg, "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Save();
				}
			}
			if (m_KitPartRecordsModifiedYN)
			{
				m_strMsg = "Parts have been modified ! Save Changes ?";
				m_strMsg += "\nPress Yes to Save";
				m_strMsg += "\nNo to Cancel";
				if (MessageBox.Show(m_strMsg, "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Save_KitParts();
				}
			}
			if (m_StyleFinishRecordsModifiedYN)
			{
				m_strMsg = "Finishes-Styles have been modified ! Save Changes ?";
				m_strMsg += "\nPress Yes to Save";
				m_strMsg += "\nNo to Cancel";
				if (MessageBox.Show(m_strMsg, "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Save_FinishesStyles();
				}
			}
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Tab changes raised while the form is being built are ignored until Load has
			// finished.
			if (m_FormLoadingYN) return;
			SetControls();
		}

		#endregion

		#region Tool Strip

		private void tsBtnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// Same commit and checks as on closing, but without asking; each group is saved on its
			// own, so any combination of the three saves may run.
			c1GridProducts.UpdateData();
			c1GridParts.UpdateData();
			c1GridFinishes.UpdateData();
			if (m_RecordsModifiedYN)
			{
				Save();
			}
			if (m_KitPartRecordsModifiedYN)
			{
				Save_KitParts();
			}
			if (m_StyleFinishRecordsModifiedYN)
			{
				Save_FinishesStyles();
			}
		}

		private void btnNewKit_Click(object sender, EventArgs e)
		{
			KitRecord_New();
		}

		private void btnDeleteKit_Click(object sender, EventArgs e)
		{
			KitRecord_Delete();
		}

		private void btnCopy_Click(object sender, EventArgs e)
		{
			KitRecord_Copy();
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			KitRecords_Import();
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			KitRecords_Export();
		}

		/// <summary>
		/// Opens the list of all kits; pending kit edits are saved first, and the kits are read again
		/// when the list saved changes.
		/// </summary>
		private void btnKitList_Click(object sender, EventArgs e)
		{
			try
			{
				// Only the kit flag is checked here; unsaved part or finish edits are not saved
				// before the list opens.
				if (m_RecordsModifiedYN)
				{
					Save();
				}
				frmEditor_KitList objForm = new frmEditor_KitList(objDS);
				objForm.ShowDialog();
				bool bSavedYN = objForm.ModifiedRecordsSavedYN;
				objForm.Dispose();
				if (bSavedYN)
				{
					DataRefresh();
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitEditor:KL", true, true);
			}
		}

		private void cboFilterByKitTypes_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_FormLoadingYN) return;
			FilterRecords_KitTypes();
		}

		#endregion

		#region Kits tab

		/// <summary>
		/// There is no flag guard, so any selection change, including one made in code during Load,
		/// reloads the kit fields, the kit combo boxes and the product grid.
		/// </summary>
		private void cboKitName_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateKitControls();
			UpdateKitCboControls();
			UpdateGrid_KitProducts();
		}

		private void btnKitRename_Click(object sender, EventArgs e)
		{
			KitName_Rename();
		}

		private void btnKitSkuRename_Click(object sender, EventArgs e)
		{
			KitSku_Rename();
		}

		private void cboKitType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Column 4 takes the type text; the kit combo boxes are refreshed afterwards from the
			// stored type.
			if (m_FormLoadingYN || m_ValueChangedInCodeYN) return;
			UpdateRecord_Kit(4, cboKitType.Text);
			UpdateKitCboControls();
		}

		private void cboStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_FormLoadingYN || m_ValueChangedInCodeYN) return;
			// The style is stored in column 5 as the ID looked up from the shown name, not as the
			// name itself.
			UpdateRecord_Kit(5, GetStyleID(cboStyle.Text));
		}

		/// <summary>The method is a finish: its UID and its name are both kept with the kit.</summary>
		private void cboDoorConstructionMethod_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_FormLoadingYN || m_ValueChangedInCodeYN) return;
			UpdateRecord_Kit(6, GetFinishID(cboDoorConstructionMethod.Text));
			UpdateRecord_Kit(18, cboDoorConstructionMethod.Text);
		}

		private void numPanelClearance_ValueChanged(object sender, EventArgs e)
		{
			if (m_FormLoadingYN || m_ValueChangedInCodeYN) return;
			// The control gives a decimal, which is cast to double. The designer limits these five
			// inputs to 0 through 10 in steps of 0.0625, and columns 13 to 17 each take one of
			// them.
			UpdateRecord_Kit(13, (double)numPanelClearance.Value);
		}

		private void numTRailW_ValueChanged(object sender, EventArgs e)
		{
			if (m_FormLoadingYN || m_ValueChangedInCodeYN) return;
			UpdateRecord_Kit(14, (double)numTRailW.Value);
		}

		private void numBRailW_ValueChanged(object sender, EventArgs e)
		{
			if (m_FormLoadingYN || m_ValueChangedInCodeYN) return;
			UpdateRecord_Kit(15, (double)numBRailW.Value);
		}

		private void numStileW_ValueChanged(object sender, EventArgs e)
		{
			if (m_FormLoadingYN || m_ValueChangedInCodeYN) return;
			UpdateRecord_Kit(16, (double)numStileW.Value);
		}

		private void numTenonD_ValueChanged(object sender, EventArgs e)
		{
			if (m_FormLoadingYN || m_ValueChangedInCodeYN) return;
			UpdateRecord_Kit(17, (double)numTenonD.Value);
		}

		/// <summary>Browse picks the kit's CNC file; with a file set the button clears it.</summary>
		private void btnBrowse_KitFilePath_Click(object sender, EventArgs e)
		{
			try
			{
				// With no kits loaded there is no record to attach a file to.
				if (cboKitName.Items.Count == 0) return;
				string strPath = "";
				// The button text selects the mode. With any text other than Browse, the dialog is
				// skipped, strPath stays empty, and the stored path is cleared.
				if (btnBrowse_KitFilePath.Text == "Browse")
				{
					OpenFileDialog objDialog = new OpenFileDialog();
					objDialog.Multiselect = false;
					objDialog.Title = "Select Kit File";
					objDialog.InitialDirectory = m_strPath_Data;
					if (objDialog.ShowDialog() == DialogResult.OK)
					{
						strPath = objDialog.FileName;
					}
					objDialog.Dispose();
					// Cancelling the dialog leaves the record, the text box and the button
					// unchanged.
					if (string.IsNullOrEmpty(strPath)) return;
				}
				UpdateRecord_Kit(7, strPath);
				txtKitFilePath.Text = strPath;
				btnBrowse_KitFilePath.Text = string.IsNullOrEmpty(strPath) ? "Browse" : "Clear";
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitEditor:B KFP", true, true);
			}
		}

		private void btnAdd_Kit_Click(object sender, EventArgs e)
		{
			ProductRecord_New();
		}

		private void btnDelete_Kit_Click(object sender, EventArgs e)
		{
			ProductRecord_Delete();
		}

		private void btnCoverage_Click(object sender, EventArgs e)
		{
			OpenForm_Coverages();
		}

		private void btnDoorRates_Click(object sender, EventArgs e)
		{
			OpenForm_DoorRates();
		}

		/// <summary>Qty and AppRate of a kit product are edited in the grid.</summary>
		private void c1GridProducts_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
		{
			try
			{
				int iCol;
				// Only these two captions are written back; an edit in any other column returns
				// without storing anything.
				switch (c1GridProducts.Columns[e.ColIndex].Caption)
				{
					case "Qty":
						iCol = 5;
						break;
					case "AppRate":
						iCol = 6;
						break;
					default:
						return;
				}
				double dbValue;
				// Text that does not parse as a double in the current culture, for example an
				// empty cell or "abc", cancels the edit so the cell keeps its old value.
				if (!double.TryParse(Convert.ToString(c1GridProducts.Columns[e.ColIndex].Value), out dbValue))
				{
					e.Cancel = true;
					return;
				}
				// Column 0 holds the product's UID. The grid's Row is used as an index into the
				// table's Rows, which assumes both are in the same order.
				int iUID = (int)objDS.Tables["tblGrid_KitProducts"].Rows[c1GridProducts.Row][0];
				UpdateRecord_KitProducts(iUID, iCol, dbValue);
				// Marks the kit shown in cboKitName as modified, as well as setting the form-wide
				// kit flag.
				KitRecord_MarkAsModified(GetKitID(cboKitName.Text));
				m_RecordsModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitEditor:c1P BCU", true, true);
			}
		}

		#endregion

		#region Parts tab

		private void cboPartGroups_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateGrid_KitParts();
		}

		private void btnAdd_KitPartGroup_Click(object sender, EventArgs e)
		{
			KitPartGroupRecord_New();
		}

		private void btnDelete_KitPartGroup_Click(object sender, EventArgs e)
		{
			KitPartGroupRecord_Delete();
		}

		private void btnAdd_KitPart_Click(object sender, EventArgs e)
		{
			KitPartRecord_New();
		}

		private void btnDelete_KitPart_Click(object sender, EventArgs e)
		{
			KitPartRecord_Delete();
		}

		/// <summary>Part Sku, Description, Export and Usage of a part are edited in the grid.</summary>
		private void c1GridParts_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
		{
			try
			{
				int iCol;
				object objValue = c1GridParts.Columns[e.ColIndex].Value;
				switch (c1GridParts.Columns[e.ColIndex].Caption)
				{
					case "PartSku":
						iCol = 2;
						break;
					case "Description":
						iCol = 3;
						break;
					case "Export":
						iCol = 4;
						// The check value is read through its string form, so "True" gives true. A
						// string Convert.ToBoolean cannot read throws, and the catch reports it
						// without storing the edit.
						objValue = Convert.ToBoolean(Convert.ToString(objValue));
						break;
					case "Usage":
						iCol = 5;
						break;
					default:
						return;
				}
				// The other three columns are stored as strings, so a null cell becomes an empty
				// string.
				if (iCol != 4)
				{
					objValue = Convert.ToString(objValue);
				}
				int iUID = (int)objDS.Tables["tblGrid_KitParts"].Rows[c1GridParts.Row][0];
				UpdateRecord_KitParts(iUID, iCol, objValue);
				// Part edits set only the parts flag, so they are written by Save_KitParts and not
				// by Save.
				m_KitPartRecordsModifiedYN = true;
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitEditor:c1KP BCU", true, true);
			}
		}

		#endregion

		#region Styles-Finishes tab

		private void btnAdd_Style_Click(object sender, EventArgs e)
		{
			StyleRecord_New();
		}

		private void btnDelete_Style_Click(object sender, EventArgs e)
		{
			StyleRecord_Delete();
		}

		private void btnAdd_Finish_Click(object sender, EventArgs e)
		{
			FinishRecord_New();
		}

		private void btnDelete_Finish_Click(object sender, EventArgs e)
		{
			FinishRecord_Delete();
		}

		/// <summary>The Door and Cabinet flags of a finish are set in the grid.</summary>
		private void c1GridFinishes_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
		{
			try
			{
				int iCol;
				switch (c1GridFinishes.Columns[e.ColIndex].Caption)
				{
					case "Door":
						iCol = 2;
						break;
					case "Cabinet":
						iCol = 3;
						break;
					default:
						return;
				}
				// Converted in the same way as the Export column of the parts grid; unreadable
				// text is reported by the catch.
				bool blnValue = Convert.ToBoolean(Convert.ToString(c1GridFinishes.Columns[e.ColIndex].Value));
				int iUID = (int)objDS.Tables["tblGrid_Finishes"].Rows[c1GridFinishes.Row][0];
				// The argument order here is column then UID, the reverse of UpdateRecord_KitParts
				// and UpdateRecord_KitProducts.
				UpdateRecord_Finish(iCol, iUID, blnValue);
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitEditor:c1F BCU", true, true);
			}
		}

		#endregion

		/// <summary>Binds the five grids to their display tables (CreateTables has made them).</summary>
		private void Bind()
		{
			try
			{
				// If one binding throws, the catch skips the ones after it and those grids stay
				// unbound.
				c1GridProducts.SetDataBinding(objDS, "tblGrid_KitProducts", true);
				c1GridPartGroups.SetDataBinding(objDS, "tblGrid_KitPartGroups", true);
				c1GridParts.SetDataBinding(objDS, "tblGrid_KitParts", true);
				c1GridStyles.SetDataBinding(objDS, "tblGrid_Styles", true);
				c1GridFinishes.SetDataBinding(objDS, "tblGrid_Finishes", true);
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "fKitEditor:Bind", true, true);
			}
		}
	}
}
