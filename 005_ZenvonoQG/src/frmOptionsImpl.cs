/*
 * Event handlers for an options form, plus helpers for its state and county tax data. Most
 * handlers copy one edited control value into the shared objData object, or into the matching
 * tblPosOptions rows of objData.dsData, and then set optionsModifiedYN. CreateTables builds the
 * working tables in objDS_Local if they are missing, and Bind must run after it to attach
 * c1GridStateCounties, whose unbound columns are filled row by row from tblGrid_StateCounties.
 * Import_StateCounties reads a C1Excel workbook into state and county rows, links each county to
 * its state, and rewrites tblStates and tblStateCounties through clsDB_SQL. It then refills
 * cboTaxState, which reloads the grid. FormLoadingYN and PosChangingYN, together with the
 * form-level fields strExpr, strSort, m_strMsg and m_strSQL, are shared with code elsewhere in the
 * class.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using C1.C1Excel;


namespace Zenvono.QG
{
    public partial class frmOptions : Form
    {
        #region "Handlers - Pos Misc"
        /// <summary>
        /// Writes the POS4 text box into each tblPosOptions row of objData.dsData whose PosID is
        /// the current POS id and whose Name equals the caption of lblPOS_Label4, so the label text
        /// acts as the option key. Column index 3 receives the text and column index 4 is set to
        /// true.
        /// </summary>
        private void txtPOS4_TextChanged(Object sender, EventArgs e)
        {
            // Skipped while the form is loading or while the POS selection is being switched, so
            // filling the boxes from stored values neither rewrites rows nor marks the options as
            // modified.
            if (FormLoadingYN || PosChangingYN) return;
            try
            {
                DataRow[] dRow;
                int intPos = Get_PosID();
                // strExpr is a form-level field that other methods also overwrite, so it is
                // rebuilt on every call. Example: default POS "BisTrack" and label caption
                // "Branch" give "PosID = 25 AND Name = 'Branch'".
                strExpr = "PosID = " + intPos + " AND Name = '" + lblPOS_Label4.Text + "'";
                dRow = objData.dsData.Tables["tblPosOptions"].Select(strExpr);
                // If nothing matches, for example when Get_PosID returns 0, the loop writes
                // nothing but optionsModifiedYN is still set below.
                foreach (DataRow dRow1 in dRow)
                {
                    dRow1[3] = txtPOS4.Text;
                    dRow1[4] = true;
                }
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:POS4 TC");
            }
        }

        /// <summary>
        /// Same pattern as txtPOS4_TextChanged, keyed by the caption of lblPOS_Label5 and writing
        /// the text of txtPOS5.
        /// </summary>
        private void txtPOS5_TextChanged(Object sender, EventArgs e)
        {
            if (FormLoadingYN || PosChangingYN) return;
            try
            {
                DataRow[] dRow;
                int intPos = Get_PosID();
                strExpr = "PosID = " + intPos + " AND Name = '" + lblPOS_Label5.Text + "'";
                dRow = objData.dsData.Tables["tblPosOptions"].Select(strExpr);
                foreach (DataRow dRow1 in dRow)
                {
                    dRow1[3] = txtPOS5.Text;
                    dRow1[4] = true;
                }
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:POS5 TC");
            }
        }

        /// <summary>
        /// Same pattern as txtPOS4_TextChanged, keyed by the caption of lblPOS_Label6 and writing
        /// the text of txtPOS6.
        /// </summary>
        private void txtPOS6_TextChanged(Object sender, EventArgs e)
        {
            if (FormLoadingYN || PosChangingYN) return;
            try
            {
                DataRow[] dRow;
                int intPos = Get_PosID();
                strExpr = "PosID = " + intPos + " AND Name = '" + lblPOS_Label6.Text + "'";
                dRow = objData.dsData.Tables["tblPosOptions"].Select(strExpr);
                foreach (DataRow dRow1 in dRow)
                {
                    dRow1[3] = txtPOS6.Text;
                    dRow1[4] = true;
                }
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:POS6 TC");
            }
        }

        /// <summary>
        /// Same pattern as txtPOS4_TextChanged, keyed by the caption of lblPOS_Label7 and writing
        /// the text of txtPOS7.
        /// </summary>
        private void txtPOS7_TextChanged(Object sender, EventArgs e)
        {
            if (FormLoadingYN || PosChangingYN) return;
            try
            {
                DataRow[] dRow;
                int intPos = Get_PosID();
                strExpr = "PosID = " + intPos + " AND Name = '" + lblPOS_Label7.Text + "'";
                dRow = objData.dsData.Tables["tblPosOptions"].Select(strExpr);

                foreach (DataRow dRow1 in dRow)
                {
                    dRow1[3] = txtPOS7.Text;
                    dRow1[4] = true;
                }
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:POS7 TC");
            }
        }

        /// <summary>
        /// Same pattern as txtPOS4_TextChanged, keyed by the caption of lblPOS_Label8 and writing
        /// the text of txtPOS8.
        /// </summary>
        private void txtPOS8_TextChanged(Object sender, EventArgs e)
        {
            if (FormLoadingYN || PosChangingYN) return;
            try
            {
                DataRow[] dRow;
                int intPos = Get_PosID();
                strExpr = "PosID = " + intPos + " AND Name = '" + lblPOS_Label8.Text + "'";
                dRow = objData.dsData.Tables["tblPosOptions"].Select(strExpr);

                foreach (DataRow dRow1 in dRow)
                {
                    dRow1[3] = txtPOS8.Text;
                    dRow1[4] = true;
                }
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:POS8 TC");
            }
        }

        #endregion
        #region "Handlers - ISP Tools"

        /// <summary>
        /// CheckedChanged fires both when a radio button becomes checked and when it is cleared, so
        /// only the checked state writes objData.DToolsSortOrder. optionsModifiedYN is set in both
        /// cases.
        /// </summary>
        private void rBtnCPhase_CheckedChanged(Object sender, EventArgs e)
        {
            try
            {
                if (rBtnCPhase.Checked == true) objData.DToolsSortOrder = "CPhase";
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:rBCP_CC");
            }
        }

        /// <summary>
        /// Same pattern as the CPhase button, storing "Category" as the sort order.
        /// </summary>
        private void rBtnCategory_CheckedChanged(Object sender, EventArgs e)
        {
            try
            {
                if (rBtnCategory.Checked == true) objData.DToolsSortOrder = "Category";
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:rBC_CC");
            }
        }

        /// <summary>
        /// Same pattern as the CPhase button, storing "MaterialGroup" as the sort order.
        /// </summary>
        private void rBtnMaterialGroup_CheckedChanged(Object sender, EventArgs e)
        {
            try
            {
                if (rBtnMaterialGroup.Checked == true) objData.DToolsSortOrder = "MaterialGroup";
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:rBMG_CC");
            }
        }

        /// <summary>
        /// Choosing "None" also unticks checkDToolCommentsYN. The other sort-order buttons leave
        /// that checkbox as it is.
        /// </summary>
        private void rBtnNone_CheckedChanged(Object sender, EventArgs e)
        {
            try
            {
                if (rBtnNone.Checked == true)
                {
                    objData.DToolsSortOrder = "None";
                    checkDToolCommentsYN.Checked = false;
                }
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:rBN_CC");
            }
        }

        #endregion
        #region "Handlers - OSE Options"

        /// <summary>
        /// Copies the checkbox state into objData.UseOseOptionsYN. There is no FormLoadingYN check,
        /// so a change made from code also marks the options as modified.
        /// </summary>
        private void checkUseOseCompanyInfo_CheckedChanged(Object sender, EventArgs e)
        {
            try
            {
                if (checkUseOseCompanyInfo.Checked) { objData.UseOseOptionsYN = true; }
                else { objData.UseOseOptionsYN = false; }
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:cUOCI_CC");
            }
        }

        /// <summary>
        /// The five 2020 radio buttons set objData.iImportPricingMethod2020 to a code from 0 (None)
        /// to 4 (ConvertToComments). Unlike the sort-order buttons, only the button that becomes
        /// checked sets optionsModifiedYN.
        /// </summary>
        private void rBtn2020None_CheckedChanged(Object sender, EventArgs e)
        {
            try { if (rBtn2020None.Checked) { objData.iImportPricingMethod2020 = 0; optionsModifiedYN = true; } }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:2020 0");
            }
        }

        /// <summary>
        /// Code 1 for the Products choice, written only when this button becomes checked.
        /// </summary>
        private void rBtn2020Products_CheckedChanged(Object sender, EventArgs e)
        {
            try { if (rBtn2020Products.Checked) { objData.iImportPricingMethod2020 = 1; optionsModifiedYN = true; } }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:2020 1");
            }
        }

        /// <summary>
        /// Code 2 for the FactorList choice, written only when this button becomes checked.
        /// </summary>
        private void rBtn2020FactorList_CheckedChanged(Object sender, EventArgs e)
        {
            try { if (rBtn2020FactorList.Checked) { objData.iImportPricingMethod2020 = 2; optionsModifiedYN = true; } }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:2020 2");
            }
        }

        /// <summary>
        /// Code 3 for the Map choice, written only when this button becomes checked.
        /// </summary>
        private void rBtn2020Map_CheckedChanged(Object sender, EventArgs e)
        {
            try { if (rBtn2020Map.Checked) { objData.iImportPricingMethod2020 = 3; optionsModifiedYN = true; } }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:2020 3");
            }
        }

        /// <summary>
        /// Code 4 for the ConvertToComments choice, written only when this button becomes checked.
        /// </summary>
        private void rBtn2020ConvertToComments_CheckedChanged(Object sender, EventArgs e)
        {
            try { if (rBtn2020ConvertToComments.Checked) { objData.iImportPricingMethod2020 = 4; optionsModifiedYN = true; } }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:2020 4");
            }
        }
        #endregion
        #region "Handlers - Misc Options"

        /// <summary>
        /// The Leave and ValueChanged handlers both copy numCommission into objData.Commission, so
        /// the value is stored whether it is committed by the spinner or when focus leaves the
        /// control. The decimal Value is cast to double.
        /// </summary>
        private void numCommission_Leave(Object sender, EventArgs e)
        {
            try
            {
                objData.Commission = (double)numCommission.Value;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:numC_L");
            }
        }

        /// <summary>
        /// Runs on every value change, including changes made from code, because there is no
        /// FormLoadingYN check.
        /// </summary>
        private void numCommission_ValueChanged(Object sender, EventArgs e)
        {
            try
            {
                objData.Commission = (double)numCommission.Value;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:numC_VC");
            }
        }

        /// <summary>
        /// Same Leave and ValueChanged pairing as numCommission, feeding objData.CommissionBase.
        /// </summary>
        private void numCommissionBase_Leave(Object sender, EventArgs e)
        {
            try
            {
                objData.CommissionBase = (double)numCommissionBase.Value;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:numCB_L");
            }
        }

        /// <summary>
        /// Runs on every value change of numCommissionBase, including changes made from code.
        /// </summary>
        private void numCommissionBase_ValueChanged(Object sender, EventArgs e)
        {
            try
            {
                objData.CommissionBase = (double)numCommissionBase.Value;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:numCB_VC");
            }
        }
        #endregion
        #region "Handlers - BUP Options"

        /// <summary>
        /// The button's caption decides its role. When it reads "Clear", the path is emptied and
        /// the caption goes back to "Browse". Otherwise a folder comes from selectFolder and the
        /// caption becomes "Clear". Setting txtDbaseBUP.Text raises txtDbaseBUP_TextChanged, and
        /// that handler is what stores the path in objData.dbBUP.
        /// </summary>
        private void btnDbaseBUP_Click(Object sender, EventArgs e)
        {
            try
            {
                if (btnDbaseBUP.Text == "Clear") { txtDbaseBUP.Text = ""; btnDbaseBUP.Text = "Browse"; }
                else { txtDbaseBUP.Text = selectFolder(); btnDbaseBUP.Text = "Clear"; }
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:bDB_C", true, false);
            }
        }

        /// <summary>
        /// Stores the box text in objData.dbBUP whether it was typed, picked through the button, or
        /// set from code.
        /// </summary>
        private void txtDbaseBUP_TextChanged(Object sender, EventArgs e)
        {
            try
            {
                objData.dbBUP = txtDbaseBUP.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:txtDbaseBUP_TC");
            }
        }
        #endregion
        #region "Handlers - ISP Export Options"
        /// <summary>
        /// Same Browse/Clear toggle as btnDbaseBUP_Click. Setting txtISP_ExportFolder.Text raises
        /// its TextChanged handler, which stores the path in objData.strExportFolder_ISP.
        /// </summary>
        private void btnBrowseISP_ExportFolder_Click(Object sender, EventArgs e)
        {
            try
            {
                if (btnBrowseISP_ExportFolder.Text == "Clear") { txtISP_ExportFolder.Text = ""; btnBrowseISP_ExportFolder.Text = "Browse"; }
                else { txtISP_ExportFolder.Text = selectFolder(); btnBrowseISP_ExportFolder.Text = "Clear"; }
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:bISP_C", true, false);
            }
        }

        /// <summary>
        /// Stores the export folder text in objData.strExportFolder_ISP on every text change,
        /// however it was made.
        /// </summary>
        private void txtISP_ExportFolder_TextChanged(Object sender, EventArgs e)
        {
            try
            {
                objData.strExportFolder_ISP = txtISP_ExportFolder.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:txtEISP TC");
            }
        }
        #endregion
        #region "Handlers - Tax Options"

        /// <summary>
        /// Copies the checkbox state into objData.OptionApplyTax1RateYN. The three tax checkbox
        /// handlers have no try/catch, so an exception here is not routed through
        /// classMisc.displayMessage.
        /// </summary>
        private void checkApplyTax1Rate_CheckedChanged(Object sender, EventArgs e)
        {
            if (checkApplyTax1Rate.Checked) { objData.OptionApplyTax1RateYN = true; }
            else { objData.OptionApplyTax1RateYN = false; }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Same as the tax 1 checkbox, for objData.OptionApplyTax2RateYN.
        /// </summary>
        private void checkApplyTax2Rate_CheckedChanged(Object sender, EventArgs e)
        {
            if (checkApplyTax2Rate.Checked) { objData.OptionApplyTax2RateYN = true; }
            else { objData.OptionApplyTax2RateYN = false; }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Same as the tax 1 checkbox, for objData.OptionApplyTax3RateYN.
        /// </summary>
        private void checkApplyTax3Rate_CheckedChanged(Object sender, EventArgs e)
        {
            if (checkApplyTax3Rate.Checked) { objData.OptionApplyTax3RateYN = true; }
            else { objData.OptionApplyTax3RateYN = false; }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Stores the tax name on every keystroke, so objData.Tax1Name always follows the box text.
        /// </summary>
        private void txtBoxTax1Name_TextChanged(Object sender, EventArgs e)
        {
            try
            {
                objData.Tax1Name = txtBoxTax1Name.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:T1Name_TC");
            }
        }

        /// <summary>
        /// Same as the tax 1 name handler, for objData.Tax2Name.
        /// </summary>
        private void txtBoxTax2Name_TextChanged(Object sender, EventArgs e)
        {
            try
            {
                objData.Tax2Name = txtBoxTax2Name.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:T2Name_TC");
            }
        }

        /// <summary>
        /// Same as the tax 1 name handler, for objData.Tax3Name.
        /// </summary>
        private void txtBoxTax3Name_TextChanged(Object sender, EventArgs e)
        {
            try
            {
                objData.Tax3Name = txtBoxTax3Name.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:T3Name_TC");
            }
        }

        /// <summary>
        /// Same Leave and ValueChanged pairing as the commission spinners. A value of 7.25 in the
        /// control becomes the double 7.25 in objData.Tax1Rate.
        /// </summary>
        private void numericUpDownTax1Rate_Leave(Object sender, EventArgs e)
        {
            try
            {
                objData.Tax1Rate = (double)numericUpDownTax1Rate.Value;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:NUDT1R_L");
            }
        }

        private void numericUpDownTax1Rate_ValueChanged(Object sender, EventArgs e)
        {
            try
            {
                objData.Tax1Rate = (double)numericUpDownTax1Rate.Value;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:NUDT1R_VC");
            }
        }

        /// <summary>
        /// Same pairing for the tax 2 rate, feeding objData.Tax2Rate.
        /// </summary>
        private void numericUpDownTax2Rate_Leave(Object sender, EventArgs e)
        {
            try
            {
                objData.Tax2Rate = (double)numericUpDownTax2Rate.Value;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:NUDT2R_L");
            }
        }

        private void numericUpDownTax2Rate_ValueChanged(Object sender, EventArgs e)
        {
            try
            {
                objData.Tax2Rate = (double)numericUpDownTax2Rate.Value;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:NUDT2R_VC");
            }
        }

        /// <summary>
        /// Same pairing for the tax 3 rate, feeding objData.Tax3Rate.
        /// </summary>
        private void numericUpDownTax3Rate_Leave(Object sender, EventArgs e)
        {
            try
            {
                objData.Tax3Rate = (double)numericUpDownTax3Rate.Value;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:NUDT3R_L");
            }
        }

        private void numericUpDownTax3Rate_ValueChanged(Object sender, EventArgs e)
        {
            try
            {
                objData.Tax3Rate = (double)numericUpDownTax3Rate.Value;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:NUDT3R_VC");
            }
        }

        /// <summary>
        /// Hands off to Import_StateCounties, which asks for confirmation and a file itself.
        /// </summary>
        private void btnTaxImport_Click(Object sender, EventArgs e)
        {
            Import_StateCounties();
        }

        /// <summary>
        /// Reloads the county grid for the chosen state through UpdateGrid_StateCounties. This also
        /// fires when Import_StateCounties selects index 0 after refilling the list.
        /// </summary>
        private void cboTaxState_SelectedIndexChanged(Object sender, EventArgs e)
        {
            UpdateGrid_StateCounties();
        }

        /// <summary>
        /// Supplies values for the grid's unbound columns, chosen by column caption, from row e.Row
        /// of objDS_Local's tblGrid_StateCounties. "County" gets column index 1 (Name) and "Rate"
        /// gets column index 2 (TaxRate), both as strings. Any other caption leaves e.Value unset.
        /// </summary>
        private void c1GridStateCounties_UnboundColumnFetch(Object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            string strTable = "tblGrid_StateCounties";
            try
            {
                switch (c1GridStateCounties.Columns[e.Col].Caption)
                {
                    case "County":
                        e.Value = objDS_Local.Tables[strTable].Rows[e.Row].ItemArray[1].ToString();
                        break;
                    case "Rate":
                        e.Value = objDS_Local.Tables[strTable].Rows[e.Row].ItemArray[2].ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:c1GSC UCF");
            }
        }
        #endregion
        #region "Handlers - Tax 1 Method Changed"
        /// <summary>
        /// Stores the combo's displayed text, not its index, in objData.strTax1Method. The handler
        /// is skipped during form load, so filling the list does not mark the options as modified.
        /// </summary>
        private void cboTax1Method_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (FormLoadingYN) return;

            try { objData.strTax1Method = cboTax1Method.Text; optionsModifiedYN = true; }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:cboT1 SIC");
            }
        }
        #endregion
        #region "Handlers - Tax 2 Method Changed"

        /// <summary>
        /// Same as the tax 1 method handler, storing the text in objData.strTax2Method.
        /// </summary>
        private void cboTax2Method_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (FormLoadingYN) return;

            try { objData.strTax2Method = cboTax2Method.Text; optionsModifiedYN = true; }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:cboT2 SIC");
            }
        }
        #endregion
        #region "Handlers - Tax 3 Method Changed"
        /// <summary>
        /// Same as the tax 1 method handler, storing the text in objData.strTax3Method.
        /// </summary>
        private void cboTax3Method_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (FormLoadingYN) return;

            try { objData.strTax3Method = cboTax3Method.Text; optionsModifiedYN = true; }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:cboT3 SIC");
            }
        }
        #endregion
        #region "Binding"
        /// <summary>
        /// Attaches c1GridStateCounties to tblGrid_StateCounties in objDS_Local, so CreateTables
        /// must run first. If the table is missing, Tables[strTable] is null, the TableName access
        /// throws, and the error is shown as "Options:Bi".
        /// </summary>
        private void Bind()
        {
            string strTable = "";
            try
            {
                strTable = "tblGrid_StateCounties";
                c1GridStateCounties.SetDataBinding(objDS_Local, objDS_Local.Tables[strTable].TableName, true);
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:Bi");
            }
        }
        #endregion
        #region "Dataset - Create Tables"
        /// <summary>
        /// Adds each working table to objDS_Local only if it is not already there, so a second call
        /// keeps the existing tables and their rows. Column order matters because
        /// Import_StateCounties and the grid fetch read columns by index.
        /// </summary>
        private void CreateTables()
        {
            try
            {
                DataTable mytable;
                if (objDS_Local.Tables["tblCountries"] == null)
                {
                    mytable = new DataTable("tblCountries");
                    mytable.Columns.Add(new DataColumn("Name", typeof(String)));
                    mytable.Columns.Add(new DataColumn("ShortName", typeof(String)));
                    objDS_Local.Tables.Add(mytable);
                }
                if (objDS_Local.Tables["tblEstimators"] == null)
                {
                    mytable = new DataTable("tblEstimators");
                    mytable.Columns.Add(new DataColumn("Name", typeof(String)));
                    objDS_Local.Tables.Add(mytable);
                }
                if (objDS_Local.Tables["tblStates"] == null)
                {
                    mytable = new DataTable("tblStates");
                    mytable.Columns.Add(new DataColumn("Name", typeof(String)));
                    mytable.Columns.Add(new DataColumn("ShortName", typeof(String)));
                    objDS_Local.Tables.Add(mytable);
                }
                // Layout is UID (0), Ticker (1), Name (2), TaxRate (3). Import_StateCounties
                // writes these positions and later reads the ticker from index 1 and the rate from
                // index 3.
                if (objDS_Local.Tables["tblStateTaxes"] == null)
                {
                    mytable = new DataTable("tblStateTaxes");
                    mytable.Columns.Add(new DataColumn("UID", typeof(int)));
                    mytable.Columns.Add(new DataColumn("Ticker", typeof(String)));
                    mytable.Columns.Add(new DataColumn("Name", typeof(String)));
                    mytable.Columns.Add(new DataColumn("TaxRate", typeof(double)));
                    objDS_Local.Tables.Add(mytable);
                }
                // Layout is UID (0), StateID (1), Name (2), TaxRate (3), StateTicker (4). StateID
                // holds 0 during import and is then set by matching StateTicker against
                // tblStateTaxes.Ticker.
                if (objDS_Local.Tables["tblStateCountyTaxes"] == null)
                {
                    mytable = new DataTable("tblStateCountyTaxes");
                    mytable.Columns.Add(new DataColumn("UID", typeof(int)));
                    mytable.Columns.Add(new DataColumn("StateID", typeof(int)));
                    mytable.Columns.Add(new DataColumn("Name", typeof(String)));
                    mytable.Columns.Add(new DataColumn("TaxRate", typeof(double)));
                    mytable.Columns.Add(new DataColumn("StateTicker", typeof(String)));
                    objDS_Local.Tables.Add(mytable);
                }
                // Backing table for c1GridStateCounties. The unbound column fetch reads Name at
                // index 1 and TaxRate at index 2.
                if (objDS_Local.Tables["tblGrid_StateCounties"] == null)
                {
                    mytable = new DataTable("tblGrid_StateCounties");
                    mytable.Columns.Add(new DataColumn("CountyID", typeof(int)));
                    mytable.Columns.Add(new DataColumn("Name", typeof(String)));
                    mytable.Columns.Add(new DataColumn("TaxRate", typeof(double)));
                    objDS_Local.Tables.Add(mytable);
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:CT");
            }
        }
        #endregion
        #region "Functions"
        /// <summary>
        /// Maps objData.strDefaultPOS to the numeric PosID that the POS handlers use to filter
        /// tblPosOptions. Null, empty or "NONE" in any letter case give 0, "BisTrack" gives 25 and
        /// "QuickBooks2013" gives 51.
        /// </summary>
        private int Get_PosID()
        {
            int intPosID = 0;
            string strHostName = "";

            try
            {
                strHostName = objData.strDefaultPOS;
                if (string.IsNullOrEmpty(strHostName) || strHostName.ToUpper() == "NONE")
                {
                    return 0;
                }
                // The switch is case-sensitive, unlike the NONE test, so any other spelling such
                // as "bistrack" falls through and 0 is returned.
                switch (strHostName)
                {
                    case "BisTrack":
                        intPosID = 25;
                        break;
                    case "QuickBooks2013":
                        intPosID = 51;
                        break;
                }
            }
            catch (Exception ex)
            {
                // After an exception the message is shown and the initial 0 is returned.
                classMisc.displayMessage(ex.Message, "Options:PosID");
            }
            return intPosID;
        }

        /// <summary>
        /// Replaces the state and county tax data from a tax workbook in five numbered stages, and
        /// intStep tells the error message which one failed. The stages are: read the sheet (1),
        /// link counties to states (2), rewrite tblStates (3), rewrite tblStateCounties (4), and
        /// refill cboTaxState (5).
        /// </summary>
        private void Import_StateCounties()
        {
            int intStep = 1;
            // Progress counter for the two database loops. It is reset to 1 before the county
            // loop.
            long intTotalRecs = 1;
            string strFileName = "";
            string strStateTicker = "";
            try
            {
                m_strMsg = "Importing records will REPLACE existing records.";
                m_strMsg += "\nPress YES to Continue";
                m_strMsg += "\nPress NO to Cancel";
                DataRow[] dRows;
                DialogResult dRes = MessageBox.Show(m_strMsg, "Import", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                // Answering No returns before anything is cleared.
                if (dRes == DialogResult.No) return;

                // Both tables are emptied before a file is chosen, so cancelling the dialog or
                // failing the header check below still leaves them empty.
                if (objData.dsData.Tables["tblStateTaxes"] != null) objData.dsData.Tables["tblStateTaxes"].Clear();
                if (objData.dsData.Tables["tblStateCountyTaxes"] != null) objData.dsData.Tables["tblStateCountyTaxes"].Clear();

                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Multiselect = false;
                dlg.Title = "Zenvono State-County Tax list";
                dlg.InitialDirectory = m_strPath_Data;
                dlg.Filter = "Excel (*.xlsx)|*.xlsx|Excel (*.xls)|*.xls";
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) strFileName = dlg.FileName;
                // A cancelled dialog leaves strFileName empty. The return still passes through
                // finally, which resets the cursor and the status text.
                if (string.IsNullOrEmpty(strFileName)) return;
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                clsCultural objC = new clsCultural();
                // Running UIDs that start at 1 for state rows and county rows, assigned in sheet
                // order.
                int intState = 1;
                int intCounty = 1;

                C1.C1Excel.C1XLBook myBook = new C1.C1Excel.C1XLBook();
                myBook.Load(strFileName, true);
                // Only the first worksheet is read, and its rows are indexed from 0.
                XLSheet mySheet = myBook.Sheets[0];
                for (int intRow = 0; intRow <= mySheet.Rows.Count - 1; intRow++)
                {
                    // These are reset for every row, so a row with no rate cell stores 0 and a row
                    // with no name is skipped.
                    double dblTaxRate = 0;
                    string strName = "";
                    string strRate = "";
                    string strValue = "";

                    // Verify it is a Zenvono Tax Spreadsheet File
                    if (intRow == 0)
                    {
                        // Row 0, column 0 must hold the template marker. The value is trimmed and
                        // upper-cased before the comparison, so letter case and surrounding spaces
                        // in the cell do not matter.
                        if (mySheet[intRow, 0].Value != null) strValue = mySheet[intRow, 0].Value.ToString();
                        strValue = strValue.Trim();
                        if (strValue.ToUpper() != "*!! ZENVONO GENERIC TEMPLATE - TAXES")
                        {
                            m_strMsg = strFileName + "\nis NOT a Zenvono Tax Spreadsheet File.";
                            m_strMsg += "\nOperation Cancelled !";
                            classMisc.displayMessage(m_strMsg, ":Import");
                            return;
                        }
                    }

                    // Column 0 tags each row. "*!!" marks header or note rows, including row 0,
                    // and these are skipped. "*STATE" and "*COUNTY" rows carry data, and any other
                    // value or an empty cell is ignored. The tag tests are case-sensitive prefix
                    // checks.
                    if (mySheet[intRow, 0].Value != null)
                    {
                        strValue = mySheet[intRow, 0].Value.ToString();
                        if (!strValue.StartsWith("*!!"))
                        {
                            if (strValue.StartsWith("*STATE"))
                            {
                                // Walks every column, but only column 1 (name) and column 2 (rate)
                                // match a case.
                                for (int intColumn = 0; intColumn <= mySheet.Columns.Count - 1; intColumn++)
                                {
                                    switch (intColumn)
                                    {
                                        case 1:
                                            // continue moves on to the next column and leaves
                                            // strName empty, so the row is dropped below.
                                            if (mySheet[intRow, intColumn].Value == null) continue;
                                            strName= mySheet[intRow, intColumn].Value.ToString();
                                            break;
                                        case 2:
                                            if (mySheet[intRow, intColumn].Value != null)
                                            {
                                                strRate = mySheet[intRow, intColumn].Value.ToString();
                                                if (!string.IsNullOrEmpty(strRate))
                                                {
                                                    // The rate is converted through clsCultural only
                                                    // when classMisc.testForNonNumericCharacters returns
                                                    // false. Otherwise it stays 0.
                                                    if (!classMisc.testForNonNumericCharacters(strRate, true, false))
                                                        dblTaxRate = objC.Convert_StringToDouble(strRate);
                                                }
                                            }
                                            break;
                                    }

                                }
                                if (!string.IsNullOrEmpty(strName))
                                {
                                    // strStateTicker is kept across rows, so each following county
                                    // row is tied to the most recent state row. Counties must
                                    // therefore come after their state in the sheet, and any
                                    // county above the first state gets an empty ticker.
                                    strStateTicker = strName;
                                    DataRow dRow = objData.dsData.Tables["tblStateTaxes"].NewRow();
                                    dRow[0] = intState;
                                    // The state name is stored as both Ticker and Name.
                                    dRow[1] = strName;
                                    dRow[2] = strName;
                                    dRow[3] = dblTaxRate;

                                    objData.dsData.Tables["tblStateTaxes"].Rows.Add(dRow);
                                    intState++;

                                }
                            }

                            if (strValue.StartsWith("*COUNTY"))
                            {
                                for (int intColumn = 0; intColumn <= mySheet.Columns.Count - 1; intColumn++)
                                {
                                    switch (intColumn)
                                    {
                                        case 1:
                                            if (mySheet[intRow, intColumn].Value == null) continue;
                                            // Same column handling as for state rows: a null name
                                            // cell leaves strName empty and the row is skipped.
                                            strName = mySheet[intRow, intColumn].Value.ToString();
                                            break;
                                        case 2:
                                            if (mySheet[intRow, intColumn].Value != null)
                                            {
                                                strRate = mySheet[intRow, intColumn].Value.ToString();
                                                if (!string.IsNullOrEmpty(strRate))
                                                {
                                                    if (!classMisc.testForNonNumericCharacters(strRate, true, false))
                                                        dblTaxRate = objC.Convert_StringToDouble(strRate);
                                                }
                                            }
                                            break;
                                    }
                                }
                                if (!string.IsNullOrEmpty(strName))
                                {
                                    DataRow dRow = objData.dsData.Tables["tblStateCountyTaxes"].NewRow();
                                    dRow[0] = intCounty;
                                    // StateID is left as 0 here and filled in during stage 2 from
                                    // the StateTicker stored at index 4.
                                    dRow[1] = 0;
                                    dRow[2] = strName;
                                    dRow[3] = dblTaxRate;
                                    dRow[4] = strStateTicker;

                                    objData.dsData.Tables["tblStateCountyTaxes"].Rows.Add(dRow);
                                    intCounty++;
                                }
                            }
                        }
                    }

                    // Progress text is shown for every row, including skipped ones. Refresh
                    // repaints the status strip while this loop is running.
                    m_strMsg = "Reading in record# " + intRow;
                    tsLabel1.Text = m_strMsg;
                    statusStrip1.Refresh();
                }

                intStep++;

                m_strMsg = "updating County records !";
                tsLabel1.Text = m_strMsg;
                statusStrip1.Refresh();
                // Stage 2 goes through objDS_Local's tblStateCountyTaxes and looks up
                // tblStateTaxes rows whose Ticker equals each county's StateTicker.
                foreach (DataRow dRow in objDS_Local.Tables["tblStateCountyTaxes"].Rows)
                {
                    int intStateID = 0;
                    strStateTicker = dRow[4].ToString();
                    // Single quotes are doubled for DataTable filter syntax, so a ticker X'Y
                    // becomes "Ticker = 'X''Y'".
                    strExpr = "Ticker = '" + strStateTicker.Replace("'", "''") + "'";
                    dRows = objDS_Local.Tables["tblStateTaxes"].Select(strExpr);
                    // If several rows match, the UID of the last one is kept. If none match, the
                    // county keeps StateID 0.
                    foreach (DataRow dRow2 in dRows)
                    {
                        intStateID = (int)dRow2[0];
                    }
                    dRow[1] = intStateID;
                }
                intStep++;

                clsDB_SQL objDB = new clsDB_SQL();
                // Stage 3 replaces the whole table: it deletes every row, then runs one positional
                // INSERT per state with the escaped ticker written into both text columns.
                m_strSQL = "DELETE FROM tblStates";
                objDB.ExecuteNonQuery(m_strSQL);
                foreach (DataRow dRow in objDS_Local.Tables["tblStateTaxes"].Rows)
                {
                    int mUID;
                    string mTicker;
                    double mRate;

                    mUID = (int)dRow[0];
                    mTicker = dRow[1].ToString().Replace("'", "''");
                    mRate = (double)dRow[3];

                    m_strSQL = "INSERT INTO tblStates ";
                    m_strSQL += "VALUES (";
                    m_strSQL += mUID + ", ";
                    m_strSQL += "'" + mTicker + "', ";
                    m_strSQL += "'" + mTicker + "', ";
                    // Uses the invariant culture so that 7.25 is written as "7.25" even where the
                    // locale uses a decimal comma, which would otherwise split it into two values
                    // in the SQL list.
                    m_strSQL += mRate.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    m_strSQL += ")";
                    objDB.ExecuteNonQuery(m_strSQL);

                    intTotalRecs++;
                    m_strMsg = "Updating State record " + intTotalRecs + " of " + objData.dsData.Tables["tblStateTaxes"].Rows.Count.ToString();
                    tsLabel1.Text = m_strMsg;
                    statusStrip1.Refresh();
                }
                intStep++;

                intTotalRecs = 1;
                // Stage 4 deletes and reinserts the counties the same way, with values in the
                // order UID, StateID, name, rate.
                m_strSQL = "DELETE FROM tblStateCounties";
                objDB.ExecuteNonQuery(m_strSQL);
                foreach (DataRow dRow in objDS_Local.Tables["tblStateCountyTaxes"].Rows)
                {
                    int mUID;
                    int mStateID;
                    string mCountyName;
                    double mRate;

                    mUID = (int)dRow[0];
                    mStateID = (int)dRow[1];
                    mCountyName = dRow[2].ToString().Replace("'", "''");
                    mRate = (double)dRow[3];

                    m_strSQL = "INSERT INTO tblStateCounties ";
                    m_strSQL += "VALUES (";
                    m_strSQL += mUID + ", ";
                    m_strSQL += mStateID + ", ";
                    m_strSQL += "'" + mCountyName + "', ";
                    m_strSQL += mRate.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    m_strSQL += ")";
                    objDB.ExecuteNonQuery(m_strSQL);

                    intTotalRecs++;
                    m_strMsg = "Updating State record " + intTotalRecs + " of " + objData.dsData.Tables["tblStateCountyTaxes"].Rows.Count.ToString();
                    tsLabel1.Text = m_strMsg;
                    statusStrip1.Refresh();

                }
                intStep++;

                // Stage 5 rebuilds the state list from tblStateTaxes rows with UID > 0, sorted by
                // Ticker, adding the Ticker values.
                cboTaxState.Items.Clear();
                strExpr = "UID > 0";
                strSort = "Ticker Asc";
                dRows = objDS_Local.Tables["tblStateTaxes"].Select(strExpr, strSort);
                foreach (DataRow dRow in dRows)
                {
                    cboTaxState.Items.Add(dRow[1]);
                }

                // Selecting the first item raises cboTaxState_SelectedIndexChanged, which reloads
                // the county grid. An empty list leaves nothing selected.
                if (cboTaxState.Items.Count > 0) cboTaxState.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // intStep names the failing stage. For example, a bad rate value in a database
                // insert during the county loop reports operation 4.
                m_strMsg = ex.Message + "\nError on Operation: " + intStep;
                classMisc.displayMessage(m_strMsg, "Options:Imp SC");
            }
            finally
            {
                // Runs on every exit, including the early returns, to restore the normal cursor
                // and clear the status label.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                m_strMsg = "";
                tsLabel1.Text = m_strMsg;
                statusStrip1.Refresh();
            }
        }
        #endregion
    }
}
