/*
 * Fills the options form's controls from the settings object objData and its dsData tables:
 * password-protection and mapping-folder choices, customer price assignment, e-mail server fields,
 * point-of-sale option fields, the data path, and the state county tax grid. The methods share the
 * form fields strExpr and strSort as scratch strings for DataTable filters and sorts, so each one
 * sets them before every Select. Each method wraps its work in a try block and reports any
 * exception through classMisc.displayMessage with its own short caption, so a failure stops that
 * method partway and leaves the rest of its controls as they were.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Zenvono;

namespace Zenvono.QG
{
	public partial class frmOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Mirrors the password flags and mapping-folder settings into the editors tab, then checks
		/// the radio button for the stored customer price assignment.
		/// </summary>
		private void setControlsTabEditors()
		{
			try
			{
				// Master protection overrides the four finer flags: they are shown unchecked and
				// locked, whatever their stored values are.
				if (objData.PswrdProtect_MasterYN)
				{
					checkPPYN_Master.Checked = true;
					checkPPYN_Options.Checked = false;
					checkPPYN_Options.Enabled = false;
					checkPPYN_Mapping.Checked = false;
					checkPPYN_Mapping.Enabled = false;
					checkPPYN_Groups.Checked = false;
					checkPPYN_Groups.Enabled = false;
					checkPPYN_ReportDesigner.Checked = false;
					checkPPYN_ReportDesigner.Enabled = false;
				}
				else
				{
					// Without master protection each box is unlocked and takes its own stored
					// flag.
					checkPPYN_Master.Checked = false;
					checkPPYN_Options.Enabled = true;
					checkPPYN_Mapping.Enabled = true;
					checkPPYN_Groups.Enabled = true;
					checkPPYN_ReportDesigner.Enabled = true;
					if (objData.PswrdProtect_OptionsYN)
					{
						checkPPYN_Options.Checked = true;
					}
					else
					{
						checkPPYN_Options.Checked = false;
					}
					if (objData.PswrdProtect_MappingYN)
					{
						checkPPYN_Mapping.Checked = true;
					}
					else
					{
						checkPPYN_Mapping.Checked = false;
					}
					if (objData.PswrdProtect_GroupsYN)
					{
						checkPPYN_Groups.Checked = true;
					}
					else
					{
						checkPPYN_Groups.Checked = false;
					}
					if (objData.PswrdProtect_ReportDesignerYN)
					{
						checkPPYN_ReportDesigner.Checked = true;
					}
					else
					{
						checkPPYN_ReportDesigner.Checked = false;
					}
				}
				// When the registry flag is set the folder box and button are locked, and the box
				// text is not loaded from objData.
				if (objData.UseDToolsRegistryYN)
				{
					checkMappingFolder.Checked = true;
					txtMappingFolder.Enabled = false;
					btnBrowseMappingFolder.Text = "Browse";
					btnBrowseMappingFolder.Enabled = false;
				}
				else
				{
					txtMappingFolder.Enabled = true;
					btnBrowseMappingFolder.Enabled = true;
					txtMappingFolder.Text = objData.strDToolsSkuFilePath;
					// The button caption depends on whether a path is stored: "Browse" for a null
					// or empty path and "Clear" otherwise.
					if (string.IsNullOrEmpty(objData.strDToolsSkuFilePath))
					{
						btnBrowseMappingFolder.Text = "Browse";
					}
					else
					{
						btnBrowseMappingFolder.Text = "Clear";
					}
				}
				// Only the values 0, 1 and 2 select a radio button; any other value leaves the
				// group as it already was.
				switch (objData.iCustomerPriceAssignmentID)
				{
					case 0:
						//Never use Customer Price
						rBtnCustomerPriceAssignment_Never.Checked = true;
						break;
					case 1:
						//Use Price Level
						CustomerPriceAssignment_PriceLevel.Checked = true;
						break;
					case 2:
						//Use Customer Price
						CustomerPriceAssignment_ProductPrices.Checked = true;
						break;
				}
			}
			catch (Exception eException)
			{
				classMisc.displayMessage(eException.Message, "Options:SCT Editors", true, true);
			}
		}

		/// <summary>
		/// Copies the e-mail flags, server, credentials and message texts from objData into the
		/// e-mail tab.
		/// </summary>
		private void setControlsTabEMail()
		{
			try
			{
				if (objData.ModifyEMailYN)
				{
					checkEMailEdit.Checked = true;
				}
				else
				{
					checkEMailEdit.Checked = false;
				}
				if (objData.RequiresAuthenticationYN)
				{
					checkAuthenticate.Checked = true;
				}
				else
				{
					checkAuthenticate.Checked = false;
				}
				// A NumericUpDown throws when given a value outside its Minimum and Maximum; the
				// catch then reports it, and host, user and message fields stay unfilled.
				numericEMailServerPort.Value = objData.iPort;
				txtHost.Text = objData.strHost;
				txtUserName.Text = objData.strUserName;
				txtUserPassword.Text = objData.strUserPassword;
				txtEMailBody.Text = objData.strEMailBody;
				txtEMailSubject.Text = objData.strEMailSubject;
			}
			catch (Exception eException)
			{
				classMisc.displayMessage(eException.Message, "Options:SCT EMail", true, true);
			}
		}

		/// <summary>
		/// Rebuilds the POS tab for the POS that Get_PosID returns. Every label, combo and text box
		/// is first reset and hidden, so that no field from an earlier POS stays visible.
		/// </summary>
		private void setControlsTabPOS()
		{
			int iPos_ID = 0;
			string strValue = "";
			try
			{
				// Held true while the controls are filled and set back to false at the end of a
				// successful pass.
				PosChangingYN = true;
				lblPOS_Default.Text = "NO POS Options to set !";
				lblPOS_Label1.Text = "lbl1";
				lblPOS_Label1.Visible = false;
				lblPOS_Label2.Text = "lbl2";
				lblPOS_Label2.Visible = false;
				lblPOS_Label3.Text = "lbl3";
				lblPOS_Label3.Visible = false;
				lblPOS_Label4.Text = "lbl4";
				lblPOS_Label4.Visible = false;
				lblPOS_Label5.Text = "lbl5";
				lblPOS_Label5.Visible = false;
				lblPOS_Label6.Text = "lbl6";
				lblPOS_Label6.Visible = false;
				lblPOS_Label7.Text = "lbl7";
				lblPOS_Label7.Visible = false;
				lblPOS_Label8.Text = "lbl8";
				lblPOS_Label8.Visible = false;
				cboPOS1.Items.Clear();
				cboPOS1.Visible = false;
				cboPOS1.Enabled = false;
				txtPOS2.Text = "";
				txtPOS2.Visible = false;
				txtPOS2.Enabled = false;
				txtPOS3.Text = "";
				txtPOS3.Visible = false;
				txtPOS3.Enabled = false;
				txtPOS4.Text = "";
				txtPOS4.Visible = false;
				txtPOS4.Enabled = false;
				txtPOS5.Text = "";
				txtPOS5.Visible = false;
				txtPOS5.Enabled = false;
				txtPOS6.Text = "";
				txtPOS6.Visible = false;
				txtPOS6.Enabled = false;
				txtPOS7.Text = "";
				txtPOS7.Visible = false;
				txtPOS7.Enabled = false;
				txtPOS8.Text = "";
				txtPOS8.Visible = false;
				txtPOS8.Enabled = false;
				// An id of 0 returns here, so the tab keeps only the "NO POS Options to set !"
				// heading.
				iPos_ID = Get_PosID();
				if (iPos_ID == 0)
				{
					return;
				}
				System.Data.DataRow[] foundRow;
				// Only ids 25 and 51 have layouts; any other id leaves the fields hidden but still
				// gets the heading below.
				switch (iPos_ID)
				{
					case 25:
						lblPOS_Label1.Text = "Quote Type";
						lblPOS_Label1.Visible = true;
						lblPOS_Label2.Text = "Account ID";
						lblPOS_Label2.Visible = true;
						cboPOS1.Visible = true;
						cboPOS1.Enabled = true;
						txtPOS2.Visible = true;
						txtPOS2.Enabled = true;
						// Each lookup matches the Name column against the label's display text, so
						// the label text must equal the stored option name exactly, e.g. "PosID =
						// 25 AND Name = 'Quote Type'".
						strExpr = "PosID = " + iPos_ID + " AND Name = '" + lblPOS_Label1.Text + "'";
						foundRow = this.objData.dsData.Tables["tblPosOptions"].Select(strExpr);
						foreach (DataRow drow in foundRow)
						{
							cboPOS1.Items.Add("Order");
							cboPOS1.Items.Add("Quote");
							cboPOS1.Items.Add("Prompt");
							strValue = "";
							// Column 3 holds the option value; when several rows match, the last
							// one read wins.
							strValue = drow[3].ToString();
						}
						// With no matching row strValue stays empty and the combo text is left
						// unset.
						if (!string.IsNullOrEmpty(strValue))
						{
							cboPOS1.Text = strValue;
						}
						strExpr = "PosID = " + iPos_ID + " AND Name = '" + lblPOS_Label2.Text + "'";
						foundRow = this.objData.dsData.Tables["tblPosOptions"].Select(strExpr);
						foreach (DataRow drow in foundRow)
						{
							txtPOS2.Text = drow[3].ToString();
						}
						break;
					case 51:
						lblPOS_Label2.Text = "Sales Income Account";
						lblPOS_Label2.Visible = true;
						lblPOS_Label3.Text = "Inventory Asset Account";
						lblPOS_Label3.Visible = true;
						lblPOS_Label4.Text = "Cost Of Goods Sold Account";
						lblPOS_Label4.Visible = true;
						lblPOS_Label5.Text = "Sales Tax Vendor";
						lblPOS_Label5.Visible = true;
						lblPOS_Label6.Text = "Sales Tax Liability Account";
						lblPOS_Label6.Visible = true;
						lblPOS_Label7.Text = "Sales Tax Inventory Item";
						lblPOS_Label7.Visible = true;
						lblPOS_Label8.Text = "Sales Tax Code";
						lblPOS_Label8.Visible = true;
						txtPOS2.Visible = true;
						txtPOS2.Enabled = true;
						txtPOS3.Visible = true;
						txtPOS3.Enabled = true;
						txtPOS4.Visible = true;
						txtPOS4.Enabled = true;
						txtPOS5.Visible = true;
						txtPOS5.Enabled = true;
						txtPOS6.Visible = true;
						txtPOS6.Enabled = true;
						txtPOS7.Visible = true;
						txtPOS7.Enabled = true;
						txtPOS8.Visible = true;
						txtPOS8.Enabled = true;
						// Seven options are read the same way, one filter per label, each value
						// going into the text box with the same number.
						strExpr = "PosID = " + iPos_ID + " AND Name = '" + lblPOS_Label2.Text + "'";
						foundRow = this.objData.dsData.Tables["tblPosOptions"].Select(strExpr);
						foreach (DataRow drow in foundRow)
						{
							txtPOS2.Text = drow[3].ToString();
						}
						strExpr = "PosID = " + iPos_ID + " AND Name = '" + lblPOS_Label3.Text + "'";
						foundRow = this.objData.dsData.Tables["tblPosOptions"].Select(strExpr);
						foreach (DataRow drow in foundRow)
						{
							txtPOS3.Text = drow[3].ToString();
						}
						strExpr = "PosID = " + iPos_ID + " AND Name = '" + lblPOS_Label4.Text + "'";
						foundRow = this.objData.dsData.Tables["tblPosOptions"].Select(strExpr);
						foreach (DataRow drow in foundRow)
						{
							txtPOS4.Text = drow[3].ToString();
						}
						strExpr = "PosID = " + iPos_ID + " AND Name = '" + lblPOS_Label5.Text + "'";
						foundRow = this.objData.dsData.Tables["tblPosOptions"].Select(strExpr);
						foreach (DataRow drow in foundRow)
						{
							txtPOS5.Text = drow[3].ToString();
						}
						strExpr = "PosID = " + iPos_ID + " AND Name = '" + lblPOS_Label6.Text + "'";
						foundRow = this.objData.dsData.Tables["tblPosOptions"].Select(strExpr);
						foreach (DataRow drow in foundRow)
						{
							txtPOS6.Text = drow[3].ToString();
						}
						strExpr = "PosID = " + iPos_ID + " AND Name = '" + lblPOS_Label7.Text + "'";
						foundRow = this.objData.dsData.Tables["tblPosOptions"].Select(strExpr);
						foreach (DataRow drow in foundRow)
						{
							txtPOS7.Text = drow[3].ToString();
						}
						strExpr = "PosID = " + iPos_ID + " AND Name = '" + lblPOS_Label8.Text + "'";
						foundRow = this.objData.dsData.Tables["tblPosOptions"].Select(strExpr);
						foreach (DataRow drow in foundRow)
						{
							txtPOS8.Text = drow[3].ToString();
						}
						break;
				}
				// The heading names the stored default POS, and this line is reached for every id
				// other than 0.
				lblPOS_Default.Text = "Options for POS " + objData.strDefaultPOS;
				PosChangingYN = false;
			}
			catch (Exception eException)
			{
				classMisc.displayMessage(eException.Message, "Options:SCT POS", true, true);
			}
		}

		/// <summary>
		/// Loads the data folder from the registry value DataPath and falls back to a fixed folder
		/// under Public Documents when the value is empty.
		/// </summary>
		private void SetPaths()
		{
			try
			{
				m_strPath_Data = "";
				m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");
				if (string.IsNullOrEmpty(m_strPath_Data))
				{
					// The fallback path ends in a backslash.
					m_strPath_Data = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";
				}
			}
			catch (Exception eException)
			{
				classMisc.displayMessage(eException.Message, "Options:SP", true, true);
			}
		}

		/// <summary>
		/// Rebuilds the local county grid for the state picked in cboTaxState and shows that
		/// state's rate.
		/// </summary>
		private void UpdateGrid_StateCounties()
		{
			int iStateID = 0;
			double iRate = 0;
			string strTableName = "tblGrid_StateCounties";

			try
			{
				// Rows are cleared and the rate reset to "0" before the empty-combo check, so an
				// empty combo leaves an empty grid and a zero rate.
				objDS_Local.Tables[strTableName].Rows.Clear();
				txtTaxStateRate.Text = "0";
				if (cboTaxState.Items.Count == 0)
				{
					return;
				}

				// Single quotes are doubled for the DataTable filter syntax, so a ticker X'Y
				// becomes 'X''Y' inside the expression.
				strExpr = "Ticker = '" + cboTaxState.Text.Replace("'", "''") + "'";
				System.Data.DataRow[] foundRow = this.objData.dsData.Tables["tblStateTaxes"].Select(strExpr);
				// When no state row matches, iStateID stays 0 and iRate 0, so the county query
				// below runs with "StateID = 0".
				foreach (DataRow drow in foundRow)
				{
					iStateID = (int)drow[0];
					iRate = (double)drow[3];
				}
				txtTaxStateRate.Text = iRate.ToString();

				strExpr = "StateID = " + iStateID;
				strSort = "Name Asc";
				// Counties come back sorted by Name ascending, and that order is kept in the grid.
				foundRow = this.objData.dsData.Tables["tblStateCountyTaxes"].Select(strExpr, strSort);
				foreach (DataRow drow in foundRow)
				{
					// Columns 0, 2 and 3 of each county row fill the three columns of the grid's
					// local table.
					System.Data.DataRow xrowData = this.objDS_Local.Tables[strTableName].NewRow();
					xrowData[0] = drow[0];
					xrowData[1] = drow[2];
					xrowData[2] = drow[3];
					objDS_Local.Tables[strTableName].Rows.Add(xrowData);
				}
				// Rebinding makes the C1 grid show the rows that were just replaced in
				// objDS_Local.
				c1GridStateCounties.Rebind(true);
			}
			catch (Exception eException)
			{
				classMisc.displayMessage(eException.Message, "Options:UG SC", true, true);
			}
		}
	}
}
