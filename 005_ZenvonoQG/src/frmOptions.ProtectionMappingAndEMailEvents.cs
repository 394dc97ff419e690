/*
 * Event handlers of the options form copy each edited control into the shared objData settings
 * object and set optionsModifiedYN, so other code can tell that options changed. Most handlers
 * wrap their work in try/catch and report errors through classMisc.displayMessage with a short tag
 * naming the handler. Several handlers return early while FormLoadingYN is set, so filling
 * controls during load does not write values back or open dialogs. The password-protection boxes
 * prompt through frmPasswordEditor or a string dialog, and they undo their own check state by
 * re-entering themselves when the input is empty or wrong. Changing the sku file path offers to
 * save and restart the application, and the POS handlers update matching rows of the tblPosOptions
 * table.
 */
#region Using directives

using System;
using System.Data;
using System.IO;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Microsoft.Win32;

#endregion

namespace Zenvono.QG
{
	public partial class frmOptions : System.Windows.Forms.Form

	{

		/// <summary>
		/// Checking the box enables the path text box and the browse button and turns the flag on.
		/// Unchecking also empties the path in both the text box and objData and resets the button
		/// caption, so a later re-check starts with no program chosen.
		/// </summary>
		private void checkRunExportExtApp_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (checkRunExportExtApp.Checked)
				{
					txtExportExtAppPath.Enabled = true;
					btnBrowseExportApp.Enabled = true;
					objData.RunExportExternalProgramYN = true;

				}
				else
				{
					txtExportExtAppPath.Enabled = false;
					btnBrowseExportApp.Enabled = false;
					txtExportExtAppPath.Text = "";
					objData.strExportExternalProgram = "";
					btnBrowseExportApp.Text = "Browse";
					objData.RunExportExternalProgramYN = false;
				}
				// This is set in both branches, so toggling the box back to its earlier state
				// still marks the options as modified.
				optionsModifiedYN = true;

			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:checkRunExportExtApp_CheckedChanged()", true, true);
			}
		}

		private void checkDToolCommentsYN_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The handler is skipped while the form loads, so setting the box at that time is
				// not recorded as a user change.
				if (FormLoadingYN)
					return;
				if (checkDToolCommentsYN.Checked)
				{
					objData.AddOrderCommentsYN = true;
				}
				else
				{
					objData.AddOrderCommentsYN = false;
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:DTC_CC", true, true);
			}
		}

		/// <summary>
		/// This mirrors the check state into objData.RndLFlengthsYN. It has no load guard, so it
		/// also runs and marks options modified when the box is set during loading.
		/// </summary>
		private void checkRndLFlengths_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (checkRndLFlengths.Checked)
				{
					objData.RndLFlengthsYN = true;
				}
				else
				{
					objData.RndLFlengthsYN = false;
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:DTC_CC", true, true);
			}

		}

		/// <summary>
		/// This runs on every keystroke, so objData always holds the full current text, including
		/// an empty string when the box is cleared.
		/// </summary>
		private void txtExportLocalFolder_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.Export_strLocalFolder = txtExportLocalFolder.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:txtExportLocalFolder_TC", true, true);
			}
		}

		private void txtExport_ServerAddress_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.Export_strServerAddress = txtExport_ServerAddress.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:txtExportServerAddress_TC", true, true);
			}
		}

		private void txtExport_UserName_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.Export_strUserName = txtExport_UserName.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:txtExportUserName_TC", true, true);
			}
		}

		private void txtExport_Password_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.Export_strPassword = txtExport_Password.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:txtExportPW_TC", true, true);
			}

		}

		private void txtExport_RemoteFolder_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.Export_strServerFolder = txtExport_RemoteFolder.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:txtExportRemoteFolder_TC", true, true);
			}

		}

		/// <summary>
		/// NumericUpDown.Value is a decimal, and the cast to int drops any fractional part; for
		/// example, 21.0 becomes 21.
		/// </summary>
		private void numericExport_ServerPort_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.Export_iServerPort = (int)numericExport_ServerPort.Value;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:numExportServerPort_VC", true, true);
			}
		}

		/// <summary>
		/// The combo's displayed text is stored, not its index, so renaming a list item changes the
		/// value saved in objData.
		/// </summary>
		private void cboExport_TransferMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.Export_strTransferMode = cboExport_TransferMode.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:cboExportTransferMode_SIC", true, true);
			}
		}

		private void cboExport_TransferProtocol_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.Export_strTransferProtocol = cboExport_TransferProtocol.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:cboExportTransferProtocol_SIC", true, true);
			}
		}

		private void cboExport_TransferType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.Export_strTransferType = cboExport_TransferType.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:cboExport_TransferType_SIC", true, true);
			}
		}

		private void txtSaving_LocalFolder_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.Saving_strLocalFolder = txtSaving_LocalFolder.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:txtSavingLF_TC", true, true);
			}
		}

		/// <summary>
		/// Both branches empty the logo path box and reset the button caption to "Browse"; only the
		/// enabled state and the flag differ. As a result, any toggle discards a previously typed
		/// logo path.
		/// </summary>
		private void checkUseDefaultCompanyLogoFile_CheckedChanged(object sender, System.EventArgs e)
		{

			try
			{
				if (checkUseDefaultCompanyLogoFile.Checked)
				{
					txtBoxLogo.Text = "";
					txtBoxLogo.Enabled = false;
					btnLogo.Text = "Browse";
					btnLogo.Enabled = false;
					objData.UseDefaultLogoFileYN = true;
				}
				else
				{
					txtBoxLogo.Enabled = true;
					txtBoxLogo.Text = "";
					btnLogo.Enabled = true;
					btnLogo.Text = "Browse";
					objData.UseDefaultLogoFileYN = false;
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:cDefaultLogo_CC", true, true);
			}

		}

		/// <summary>
		/// This works like the logo handler on the banner controls, so each toggle discards any
		/// typed banner path.
		/// </summary>
		private void checkUseDefaultCompanyBannerFile_CheckedChanged(object sender, System.EventArgs e)
		{

			try
			{
				if (checkUseDefaultCompanyBannerFile.Checked)
				{
					txtBoxBanner.Text = "";
					txtBoxBanner.Enabled = false;
					btnBaner.Text = "Browse";
					btnBaner.Enabled = false;
					objData.UseDefaultBannerFileYN = true;
				}
				else
				{
					txtBoxBanner.Enabled = true;
					txtBoxBanner.Text = "";
					btnBaner.Enabled = true;
					btnBaner.Text = "Browse";
					objData.UseDefaultBannerFileYN = false;
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:cDefaultBanner_CC", true, true);
			}

		}

		private void checkAutoSaveQuote_CheckedChanged(object sender, System.EventArgs e)
		{

			try
			{
				if (checkAutoSaveQuote.Checked)
				{
					objData.Saving_AutoSaveYN = true;
				}
				else
				{
					objData.Saving_AutoSaveYN = false;
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:AutoSave_CC", true, true);
			}

		}

		/// <summary>
		/// Master protection puts one password on all four areas. Checking it first unchecks and
		/// locks the four per-area boxes. Each Checked = false runs that box's own handler, which
		/// for a protected mapping, groups or report designer area asks for its password and
		/// re-checks the box when the entry does not match.
		/// </summary>
		private void checkPPYN_Master_CheckedChanged(object sender, System.EventArgs e)
		{

			try
			{
				if (FormLoadingYN)
					return;

				if (checkPPYN_Master.Checked)
				{
					checkPPYN_Options.Checked = false;
					checkPPYN_Options.Enabled = false;
					checkPPYN_Mapping.Checked = false;
					checkPPYN_Mapping.Enabled = false;
					checkPPYN_Groups.Checked = false;
					checkPPYN_Groups.Enabled = false;
					checkPPYN_ReportDesigner.Checked = false;
					checkPPYN_ReportDesigner.Enabled = false;

					// An area whose current password was not entered stays checked, and master
					// protection is not put over it.
					if (checkPPYN_Mapping.Checked || checkPPYN_Groups.Checked || checkPPYN_ReportDesigner.Checked)
					{
						checkPPYN_Master.Checked = false;
						return;
					}

					// If the editor returns an empty password, the master box is unchecked again.
					// That re-enters this handler through the else branch, which unlocks the
					// per-area boxes.
					string strPswrd = "";
					frmPasswordEditor frmPE = new frmPasswordEditor("");
					frmPE.ShowDialog();
					strPswrd = frmPE.strNewPswrd;
					frmPE.Dispose();
					if (strPswrd.Length == 0)
					{
						checkPPYN_Master.Checked = false;
					}
					else
					{
						// The entered password is copied into the master field and all four area
						// password fields, so every area field holds the master password.
						objData.PswrdProtect_MasterYN = true;
						objData.strPswrd_Master = strPswrd;
						objData.strPswrd_Options = strPswrd;
						objData.strPswrd_Mapping = strPswrd;
						objData.strPswrd_Groups = strPswrd;
						objData.strPswrd_ReportDesigner = strPswrd;
					}

				}
				else
				{
					// Turning master protection off clears every area password, so no area stays
					// locked by the old master password. When it was never turned on, each area
					// keeps what its own box left.
					if (objData.PswrdProtect_MasterYN)
					{
						objData.PswrdProtect_MasterYN = false;
						objData.strPswrd_Master = "";
						objData.strPswrd_Options = "";
						objData.strPswrd_Mapping = "";
						objData.strPswrd_Groups = "";
						objData.strPswrd_ReportDesigner = "";
					}
					// The per-area boxes are re-enabled on every uncheck, including the one caused
					// by an empty master password.
					checkPPYN_Options.Enabled = true;
					checkPPYN_Mapping.Enabled = true;
					checkPPYN_Groups.Enabled = true;
					checkPPYN_ReportDesigner.Enabled = true;
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:PP_Master_CC", true, true);
			}
		}

		/// <summary>
		/// The protection flag is set before the dialog opens. If no password comes back,
		/// unchecking the box re-enters this handler through the else branch, which clears the flag
		/// and the password again. Unlike the mapping, groups and report designer boxes, unchecking
		/// this one asks for no password.
		/// </summary>
		private void checkPPYN_Options_CheckedChanged(object sender, System.EventArgs e)
		{

			try
			{
				if (FormLoadingYN)
					return;

				if (checkPPYN_Options.Checked)
				{
					objData.PswrdProtect_OptionsYN = true;
					string strPswrd = "";

					frmPasswordEditor frmPE = new frmPasswordEditor("");
					frmPE.ShowDialog();

					strPswrd = frmPE.strNewPswrd;
					frmPE.Dispose();

					if (strPswrd.Length == 0)
					{
						checkPPYN_Options.Checked = false;
					}
					else
					{
						objData.PswrdProtect_OptionsYN = true;
						objData.strPswrd_Options = strPswrd;
					}

				}
				else
				{
					objData.PswrdProtect_OptionsYN = false;
					objData.strPswrd_Options = "";
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:PP_Options_CC", true, true);
			}


		}

		/// <summary>
		/// When the box is checked, a password is asked for only if none is stored yet. Because of
		/// this, the re-check made after a wrong password passes quietly, since the stored password
		/// is still there.
		/// </summary>
		private void checkPPYN_Mapping_CheckedChanged(object sender, System.EventArgs e)
		{

			try
			{
				if (FormLoadingYN)
					return;

				if (checkPPYN_Mapping.Checked)
				{
					// If a mapping password already exists, for example one set by master
					// protection, nothing changes here and PswrdProtect_MappingYN keeps its value.
					if (objData.strPswrd_Mapping.Length == 0)
					{
						string strPswrd = "";

						frmPasswordEditor frmPE = new frmPasswordEditor("");
						frmPE.ShowDialog();
						strPswrd = frmPE.strNewPswrd;
						frmPE.Dispose();
						if (strPswrd.Length == 0)
						{
							checkPPYN_Mapping.Checked = false;
						}
						else
						{
							objData.PswrdProtect_MappingYN = true;
							objData.strPswrd_Mapping = strPswrd;
						}
					}
				}
				else
				{
					// Removing protection needs the current password. A mismatch shows a message,
					// re-checks the box and returns before optionsModifiedYN is set, so the
					// cancelled change is not counted. The comparison is ordinal and
					// case-sensitive: a stored "abc" does not match an entered "ABC".
					if (objData.PswrdProtect_MappingYN)
					{
						string strPassword = "";
						strPassword = classMisc.displayStrDialogbox("Enter Password", true);
						if (objData.strPswrd_Mapping != strPassword)
						{
							m_strMsg = "Incorrect Password\nOperation Cancelled !";
							classMisc.displayMessage(m_strMsg, "Change Password", false, false);
							checkPPYN_Mapping.Checked = true;
							return;
						}
					}
					// This is reached when the password matched or when the area was not flagged
					// as protected; both the flag and the stored password are cleared.
					objData.PswrdProtect_MappingYN = false;
					objData.strPswrd_Mapping = "";
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:PP_Mapping_CC", true, true);
			}

		}

		/// <summary>
		/// This follows the same flow as the mapping box, applied to the groups flag and password.
		/// </summary>
		private void checkPPYN_Groups_CheckedChanged(object sender, System.EventArgs e)
		{


			try
			{
				if (FormLoadingYN)
					return;

				if (checkPPYN_Groups.Checked)
				{
					if (objData.strPswrd_Groups.Length == 0)
					{
						string strPswrd = "";
						frmPasswordEditor frmPE = new frmPasswordEditor("");
						frmPE.ShowDialog();
						strPswrd = frmPE.strNewPswrd;
						frmPE.Dispose();
						if (strPswrd.Length == 0)
						{
							checkPPYN_Groups.Checked = false;
						}
						else
						{
							objData.PswrdProtect_GroupsYN = true;
							objData.strPswrd_Groups = strPswrd;
						}
					}
				}
				else
				{
					if (objData.PswrdProtect_GroupsYN)
					{
						string strPassword = "";
						strPassword = classMisc.displayStrDialogbox("Enter Password", true);
						if (objData.strPswrd_Groups != strPassword)
						{
							m_strMsg = "Incorrect Password\nOperation Cancelled !";
							classMisc.displayMessage(m_strMsg, "Change Password", false, false);
							checkPPYN_Groups.Checked = true;
							return;
						}
					}
					objData.PswrdProtect_GroupsYN = false;
					objData.strPswrd_Groups = "";
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:PP_Groups_CC", true, true);
			}
		}

		/// <summary>
		/// This follows the same flow as the mapping box, applied to the report designer flag and
		/// password.
		/// </summary>
		private void checkPPYN_ReportDesigner_CheckedChanged(object sender, System.EventArgs e)
		{

			try
			{
				if (FormLoadingYN)
					return;

				if (checkPPYN_ReportDesigner.Checked)
				{
					if (objData.strPswrd_ReportDesigner.Length == 0)
					{
						string strPswrd = "";
						frmPasswordEditor frmPE = new frmPasswordEditor("");
						frmPE.ShowDialog();
						strPswrd = frmPE.strNewPswrd;
						frmPE.Dispose();
						if (strPswrd.Length == 0)
						{
							checkPPYN_ReportDesigner.Checked = false;
						}
						else
						{
							objData.PswrdProtect_ReportDesignerYN = true;
							objData.strPswrd_ReportDesigner = strPswrd;
						}
					}
				}
				else
				{
					if (objData.PswrdProtect_ReportDesignerYN)
					{
						string strPassword = "";
						strPassword = classMisc.displayStrDialogbox("Enter Password", true);
						if (objData.strPswrd_ReportDesigner != strPassword)
						{
							m_strMsg = "Incorrect Password\nOperation Cancelled !";
							classMisc.displayMessage(m_strMsg, "Change Password", false, false);
							checkPPYN_ReportDesigner.Checked = true;
							return;
						}
					}
					objData.PswrdProtect_ReportDesignerYN = false;
					objData.strPswrd_ReportDesigner = "";
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:PP_ReportDesigner_CC", true, true);
			}



		}

		/// <summary>
		/// Hiding sensitive prices also unchecks and locks the edit-cost box, so cost editing
		/// cannot stay on while prices are hidden. Unchecking only re-enables that box and leaves
		/// it unchecked.
		/// </summary>
		private void checkHSP_CheckedChanged(object sender, System.EventArgs e)
		{

			try
			{
				if (FormLoadingYN)
					return;
				if (checkHSP.Checked)
				{
					objData.HideSensitivePricesYN = true;
					checkEditCost.Checked = false;
					checkEditCost.Enabled = false;
				}
				else
				{
					objData.HideSensitivePricesYN = false;
					checkEditCost.Enabled = true;
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:HPC_CC", true, true);
			}

		}

		/// <summary>
		/// Checking sets UseDToolsRegistryYN, empties and locks the manual folder controls, and
		/// offers a restart. Answering Yes runs saveOptions before Application.Restart, so the
		/// change is stored before the program starts again.
		/// </summary>
		private void checkMappingFolder_CheckedChanged(object sender, System.EventArgs e)
		{

			DialogResult dlgRes;
			try
			{
				if (FormLoadingYN)
					return;
				if (checkMappingFolder.Checked)
				{
					optionsModifiedYN = true;
					objData.UseDToolsRegistryYN = true;
					txtMappingFolder.Enabled = false;
					btnBrowseMappingFolder.Enabled = false;
					// Emptying the text fires txtMappingFolder_TextChanged. With an empty string
					// nothing is stripped, so that handler stores an empty path and shows no
					// second restart prompt.
					txtMappingFolder.Text = "";

					m_strMsg = "Quote Generator has to Restart in order for changes to apply.";
					m_strMsg += "\n\n Press YES to Restart";
					m_strMsg += "\nPress NO to continue (DTools Files may not load properly).";
					dlgRes = MessageBox.Show(m_strMsg, "Restart Program", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
					if (dlgRes == DialogResult.Yes)
					{
						saveOptions();
						Application.Restart();
					}
				}
				else
				{
					// Unchecking only unlocks the folder controls; no restart is offered here.
					objData.UseDToolsRegistryYN = false;
					txtMappingFolder.Enabled = true;
					btnBrowseMappingFolder.Enabled = true;
					optionsModifiedYN = true;
				}
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:cMap_CC", true, true);
			}

		}

		/// <summary>
		/// Each typed change is stored as the sku path. A path ending in .sku or .SKU is cut back
		/// to its folder at the last backslash; for example, C:\Data\items.sku becomes C:\Data. A
		/// mixed-case ending such as .Sku is not matched, so that path is stored whole.
		/// </summary>
		private void txtMappingFolder_TextChanged(object sender, System.EventArgs e)
		{
			string strReg = "";
			string strRegStart = "";
			DialogResult dlgRes;
			int index;
			try
			{
				// BrowseButtonClickedYN makes this handler return when
				// btnBrowseMappingFolder_Click writes the text box, so the same change does not
				// produce a second prompt.
				if (FormLoadingYN || BrowseButtonClickedYN)
					return;
				strReg = txtMappingFolder.Text;
				strRegStart = txtMappingFolder.Text;

				if (!string.IsNullOrEmpty(strReg))
				{
					if (strReg.EndsWith(".sku") || strReg.EndsWith(".SKU"))
					{
						index = -1;
						index = strReg.LastIndexOf("\\");
						// Because the check is index > 0, a path whose only backslash is its first
						// character is left unchanged.
						if (index > 0)
						{
							strReg = strReg.Remove(index, (strReg.Length - index));
						}
					}
				}
				// objData receives the stripped folder, while the text box keeps the full typed
				// text.
				objData.strDToolsSkuFilePath = strReg;
				optionsModifiedYN = true;

				// A prompt appears only when stripping changed the text, that is, when a .sku file
				// name was typed. Plain folder edits are stored without asking to restart.
				if (strReg != strRegStart)
				{
					optionsModifiedYN = true;
					m_strMsg = "Quote Generator has to Restart in order for changes to apply.";
					m_strMsg += "\n\n Press YES to Restart";
					m_strMsg += "\nPress NO to continue (DTools Files may not load properly).";
					dlgRes = MessageBox.Show(m_strMsg, "Restart Program", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
					if (dlgRes == DialogResult.Yes)
					{
						saveOptions();						
						Application.Restart();
					}
				}


			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:txtMF_TC", true, true);
			}


		}

		/// <summary>
		/// The button toggles between Browse and Clear. In Browse mode it opens a sku file picker
		/// in the application folder and keeps only the folder part of the chosen file. In Clear
		/// mode strReg stays empty, so the path is cleared, and a cancelled picker also leaves
		/// strReg empty and clears the path.
		/// </summary>
		private void btnBrowseMappingFolder_Click(object sender, System.EventArgs e)
		{
			string strReg = "";
			string strRegStart = "";
			DialogResult dlgRes;
			int index;
			try
			{
				// The flag is set before the text box is written below, so
				// txtMappingFolder_TextChanged returns at once; it is cleared again right after
				// that write.
				BrowseButtonClickedYN = true;
				strRegStart = txtMappingFolder.Text;

				if (btnBrowseMappingFolder.Text == "Browse")
				{
					OpenFileDialog dlgOpenF = new OpenFileDialog();
					dlgOpenF.Multiselect = false;
					dlgOpenF.Title = "Select Sku File";
					dlgOpenF.InitialDirectory = Application.StartupPath;
					dlgOpenF.Filter = "Sku Files (*.sku)|*.sku";

					if (dlgOpenF.ShowDialog() == DialogResult.OK)
					{
						strReg = dlgOpenF.FileName;
						if (!string.IsNullOrEmpty(strReg))
						{
							if (strReg.EndsWith(".sku") || strReg.EndsWith(".SKU"))
							{
								index = -1;
								index = strReg.LastIndexOf("\\");
								if (index > 0)
								{
									strReg = strReg.Remove(index, (strReg.Length - index));
								} 
							}
						}
						btnBrowseMappingFolder.Text = "Clear";
					}
					else
					{
						btnBrowseMappingFolder.Text = "Browse";
					}
					dlgOpenF.Dispose();
				}
				else
				{
					btnBrowseMappingFolder.Text = "Browse";
				}

				objData.strDToolsSkuFilePath = strReg;

				txtMappingFolder.Text = strReg;
				BrowseButtonClickedYN = false;

				// The new folder is compared with the text box contents from before the change.
				// Choosing a file in the same folder, or clearing an already empty path, shows no
				// restart prompt.
				if (strReg != strRegStart)
				{
					optionsModifiedYN = true;
					m_strMsg = "Quote Generator has to Restart in order for changes to apply.";
					m_strMsg += "\n\n Press YES to Restart";
					m_strMsg += "\nPress NO to continue (DTools Files may not load properly).";
					dlgRes = MessageBox.Show(m_strMsg, "Restart Program", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
					if (dlgRes == DialogResult.Yes)
					{
						saveOptions();
						Application.Restart();
					}
				}



			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:btnDToolPath_C", true, true);
			}

		}

		/// <summary>
		/// CheckedChanged fires both for the button gaining the check and for the one losing it.
		/// Only the checked button writes the rate type, but both set optionsModifiedYN.
		/// </summary>
		private void radioDefaultRateMargin_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioDefaultRateMargin.Checked)
			{
				objData.OptionDefaultRateTypeMarginYN = true;
			}
			optionsModifiedYN = true;
		}

		private void radioDefaultRateMarkup_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioDefaultRateMarkup.Checked)
			{
				objData.OptionDefaultRateTypeMarginYN = false;
			}
			optionsModifiedYN = true;
		}

		/// <summary>
		/// Each of the three cost message buttons stores its own id, from 1 to 3, when it becomes
		/// checked.
		/// </summary>
		private void rBtnCostMsgOption1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rBtnCostMsgOption1.Checked)
			{
				objData.iCostMsgID = 1;
			}
			optionsModifiedYN = true;
		}

		private void rBtnCostMsgOption2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rBtnCostMsgOption2.Checked)
			{
				objData.iCostMsgID = 2;
			}
			optionsModifiedYN = true;
		}

		private void rBtnCostMsgOption3_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rBtnCostMsgOption3.Checked)
			{
				objData.iCostMsgID = 3;
			}
			optionsModifiedYN = true;
		}

		private void checkPriceLevelFactor_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkPriceLevelFactor.Checked)
			{
				objData.OptionUsePricelLevelFactorValuesYN = true;
			}
			else
			{
				objData.OptionUsePricelLevelFactorValuesYN = false;
			}
			optionsModifiedYN = true;
		}

		/// <summary>
		/// A grid edit is written back into tblPriceLevelFactorValues, and the method returns early
		/// when the grid shows more rows than the table holds. A cancelled update is undone by
		/// putting the old value back into the column and carrying on, so the table receives the
		/// old value.
		/// </summary>
		private void c1GridPriceLevelNames_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
		{
			int iRow;
			double dValue;
			int iRing;
			try
			{
				if (c1GridPriceLevelNames.RowCount > objData.dsData.Tables["tblPriceLevelFactorValues"].Rows.Count)
					return;
				if (e.Cancel)
				{
					e.Cancel = false;
					c1GridPriceLevelNames.Columns[e.ColIndex].Value = e.OldValue;
				}

				iRow = c1GridPriceLevelNames.Row;
				iRing = c1GridPriceLevelNames.Col;

				switch (iRing)
				{
					case 1:
						objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[iRow][iRing] = c1GridPriceLevelNames.Columns[iRing].Value.ToString();
						break;
					case 2:
						dValue = Convert.ToDouble(c1GridPriceLevelNames.Columns[iRing].Value.ToString());
						objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[iRow][iRing] = dValue;
						break;
				}
				// The current row is saved and restored around Rebind(true), so the grid stays on
				// the edited row after reloading its data.
				iRow = c1GridPriceLevelNames.Row;
				c1GridPriceLevelNames.Rebind(true);
				c1GridPriceLevelNames.Row = iRow;
				optionsModifiedYN = true;

			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:c1gPL BCU", true, true);
			}


		}

		/// <summary>
		/// Unbound cell values are supplied by column caption: "Price Level", "Name" and "Factor"
		/// read items 0, 1 and 2 of the same table row as text. Any other caption leaves e.Value as
		/// it was given.
		/// </summary>
		private void c1GridPriceLevelNames_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
		{
			try
			{
				switch (c1GridPriceLevelNames.Columns[e.Col].Caption)
				{
					case "Price Level":
						e.Value = objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[e.Row].ItemArray[0].ToString();
						break;
					case "Name":
						e.Value = objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[e.Row].ItemArray[1].ToString();
						break;
					case "Factor":
						e.Value = objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[e.Row].ItemArray[2].ToString();
						break;
				}

			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:c1gPL UCF", true, true);
			}

		}

		/// <summary>
		/// Each of the three price assignment buttons stores 0, 1 or 2 when checked, then clears
		/// the POS combo selection. That fires cboCustomerPOS_SelectedIndexChanged, which returns
		/// at once for index -1.
		/// </summary>
		private void rBtnCustomerPriceAssignment_Never_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (rBtnCustomerPriceAssignment_Never.Checked)
				{
					objData.iCustomerPriceAssignmentID = 0;
				}
				cboCustomerPOS.SelectedIndex = -1;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:PA0_CC", true, true);
			}

		}

		private void CustomerPriceAssignment_PriceLevel_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (CustomerPriceAssignment_PriceLevel.Checked)
				{
					objData.iCustomerPriceAssignmentID = 1;
				}
				cboCustomerPOS.SelectedIndex = -1;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:PA1_CC", true, true);
			}

		}

		private void CustomerPriceAssignment_ProductPrices_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (CustomerPriceAssignment_ProductPrices.Checked)
				{
					objData.iCustomerPriceAssignmentID = 2;
				}
				cboCustomerPOS.SelectedIndex = -1;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:PA2_CC", true, true);
			}

		}

		/// <summary>
		/// Picking a POS chooses the matching price assignment by clicking its radio button, and
		/// "NA" or any unlisted name chooses Never. For example, the name mapped to product prices
		/// clicks that button, which sets id 2 and resets the combo to -1, so the combo ends with
		/// no selection.
		/// </summary>
		private void cboCustomerPOS_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
            {
                // This guard ignores the reset to -1 made by the radio handlers, which would
                // otherwise click a button again.
                if (cboCustomerPOS.SelectedIndex == -1)
                {
                    return;
                }


				switch(cboCustomerPOS.Text)
				{
					case "NA":
						rBtnCustomerPriceAssignment_Never.PerformClick();
						break;
					case "Mainframe Assocs Controller Series":
						CustomerPriceAssignment_PriceLevel.PerformClick();
						break;
					case "Regal Rail":
						CustomerPriceAssignment_ProductPrices.PerformClick();
						break;
					default:
						rBtnCustomerPriceAssignment_Never.PerformClick();
						break;
				}

			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:cboPOS SIC", true, true);
			}

		}

		/// <summary>
		/// The host text is copied into objData on every keystroke.
		/// </summary>
		private void txtHost_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.strHost = txtHost.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:txtHost_TC", true, true);
			}

		}

		private void txtUserName_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.strUserName = txtUserName.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:txtUN_TC", true, true);
			}
		}

		private void txtUserPassword_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.strUserPassword = txtUserPassword.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:txtUP_TC", true, true);
			}

		}

		/// <summary>
		/// The body text is stored whole on each change, so objData always matches the box.
		/// </summary>
		private void txtEMailBody_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.strEMailBody = txtEMailBody.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:txtBody_TC", true, true);
			}

		}

		private void txtEMailSubject_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.strEMailSubject = txtEMailSubject.Text;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:txtSubject_TC", true, true);
			}

		}

		private void checkEMailEdit_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (checkEMailEdit.Checked)
				{
					objData.ModifyEMailYN = true;
				}
				else
				{
					objData.ModifyEMailYN = false;
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:cEditEMail_CC", true, true);
			}

		}

		private void checkAuthenticate_CheckedChanged(object sender, System.EventArgs e)
		{

			try
			{
				if (checkAuthenticate.Checked)
				{
					objData.RequiresAuthenticationYN = true;
				}
				else
				{
					objData.RequiresAuthenticationYN = false;
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:cAuthenticate_CC", true, true);
			}

		}

		/// <summary>
		/// Both this handler and the ValueChanged handler store the same port in objData.iPort, so
		/// whichever runs last leaves the current value.
		/// </summary>
		private void numericEMailServerPort_Leave(object sender, System.EventArgs e)
		{
			try
			{
				objData.iPort = (int)numericEMailServerPort.Value;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:nEMport_L", true, true);
			}

		}

		private void numericEMailServerPort_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				objData.iPort = (int)numericEMailServerPort.Value;
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:nEMport_VC", true, true);
			}
		}

		/// <summary>
		/// This updates the POS option named by lblPOS_Label1 for the POS id from Get_PosID. Every
		/// matching row gets the new value in column 3 and true in column 4.
		/// </summary>
		private void cboPOS1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataRow[] drArr;

			// The handler returns while the form loads or while PosChangingYN is set, so filling
			// the POS controls does not mark rows as changed.
			if (FormLoadingYN || PosChangingYN)
				return;

			try
			{
				int intPosID = Get_PosID();
				// Single quotes in the label are doubled to fit DataTable.Select's string literal
				// syntax, so Owner's Tag becomes 'Owner''s Tag'. strExpr is a form field reused by
				// each POS handler.
				strExpr = "PosID = " + intPosID.ToString() + " AND Name = '" + lblPOS_Label1.Text.Replace("'", "''") + "'";
				drArr = objData.dsData.Tables["tblPosOptions"].Select(strExpr);

				// When no row matches, nothing is written, yet optionsModifiedYN is still set
				// below.
				foreach (DataRow drTemp in drArr)
				{
					drTemp[3] = cboPOS1.Text;
					drTemp[4] = true;
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:POS1 SIC", true, true);
			}

		}

		/// <summary>
		/// This makes the same update as the first POS control, keyed on lblPOS_Label2, and writes
		/// the text box value on each keystroke.
		/// </summary>
		private void txtPOS2_TextChanged(object sender, System.EventArgs e)
		{
			DataRow[] drArr;

			if (FormLoadingYN || PosChangingYN)
				return;
			try
			{
				int intPosID = Get_PosID();
				strExpr = "PosID = " + intPosID.ToString() + " AND Name = '" + lblPOS_Label2.Text.Replace("'", "''") + "'";
				drArr = objData.dsData.Tables["tblPosOptions"].Select(strExpr);
				foreach (DataRow drTemp in drArr)
				{
					drTemp[3] = txtPOS2.Text;
					drTemp[4] = true;
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:POS2 TC", true, true);
			}


		}

		/// <summary>
		/// This makes the same update keyed on lblPOS_Label3, and writes the third text box value
		/// on each keystroke.
		/// </summary>
		private void txtPOS3_TextChanged(object sender, System.EventArgs e)
		{
			DataRow[] drArr;

			if (FormLoadingYN || PosChangingYN)
				return;
			try
			{
				int intPosID = Get_PosID();
				strExpr = "PosID = " + intPosID.ToString() + " AND Name = '" + lblPOS_Label3.Text.Replace("'", "''") + "'";
				drArr = objData.dsData.Tables["tblPosOptions"].Select(strExpr);
				foreach (DataRow drTemp in drArr)
				{
					drTemp[3] = txtPOS3.Text;
					drTemp[4] = true;
				}
				optionsModifiedYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Options:POS3 TC", true, true);
			}


		}

	}


}
