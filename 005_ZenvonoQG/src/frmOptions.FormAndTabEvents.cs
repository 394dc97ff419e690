/*
 * Holds the Options form's event handlers, which copy each control's value into the shared
 * settings object objData and set optionsModifiedYN so the change is recorded. Loading runs table
 * setup, binding, list filling and per-tab control setup with FormLoadingYN raised. Closing calls
 * saveOptions. The estimator list lives in the tblEstimators table of objDS_Local and is shown in
 * an unbound C1 TrueDBGrid, so handlers here add, delete, edit and fetch its rows by hand. Several
 * Browse buttons use their own Text ("Browse" or "Clear") to decide which action the next click
 * takes.
 */
using System;
using System.Data;
using String = System.String;
using C1.Win.C1TrueDBGrid;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.ComponentModel;

namespace Zenvono.QG
{
	public partial class frmOptions : System.Windows.Forms.Form
	{
        /// <summary>
        /// Runs the whole setup sequence while FormLoadingYN is true. Tables are created before
        /// binding, lists are filled before populateControls, and the per-tab setControls calls
        /// come last, so each tab's enabled state is worked out from values already loaded.
        /// </summary>
        private void frmOptions_Load(System.Object sender, System.EventArgs e)
        {
            // Raised first, so the handlers that test it (checkExportFileName and
            // txtExportFileName) ignore the control changes made while the form is being filled.
            FormLoadingYN = true;
            CreateTables();
            Bind();
            Populate();
            Populate_Countries();
            Populate_Estimators();
            Populate_States();
            populateControls();
            setControlsTabQuote();
            setControls3rdParty();
            setControlsTabExport();
            // The customer and product tabs get the stored verify flags directly, the same boolean
            // their checkbox handlers pass later, so each tab opens in the state that matches the
            // saved option.
            setControlsTabCustomer(objData.OptionVerifyCustInfoYN);
            setControlsTabProduct(objData.OptionVerifyProductInfoYN);
            setControlsTabEstimator();
            setControlsTabTaxes();
            setControlsTabCompany();
            setControlsTabSaving();
            setControlsTabEditors();
            setControlsTabEMail();
            setControlsTabPOS();
            // BrowseButtonClickedYN is reset here and is not read anywhere else in these handlers.
            BrowseButtonClickedYN = false;
            // Cleared last, so any guarded change event after this point is treated as a user
            // edit.
            FormLoadingYN = false;
        }


        /// <summary>
        /// saveOptions runs on every close, whether it starts from tsBtnClose or the window frame.
        /// It runs whatever the value of optionsModifiedYN, and this handler never sets e.Cancel.
        /// </summary>
        private void frmOptions_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            saveOptions();
        }

        /// <summary>
        /// Close raises Closing, so the toolbar button also goes through saveOptions.
        /// </summary>
        private void tsBtnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Asks for a name and adds it as a new tblEstimators row with the name in column 0. A
        /// cancelled or empty entry returns before anything changes. Names are not checked for
        /// duplicates here, and the delete handler removes every row that shares a name.
        /// </summary>
        private void btnEstimatorAdd_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                string estName = classMisc.displayStrDialogbox("Enter Estimator's Name", false);
                if (string.IsNullOrEmpty(estName)) { return; }
                // NewRow builds a detached row with the table's schema, and Rows.Add attaches it.
                // Until then the grid cannot see it.
                DataRow dr = objDS_Local.Tables["tblEstimators"].NewRow();
                dr[0] = estName;
                objDS_Local.Tables["tblEstimators"].Rows.Add(dr);
                // Saves the grid's current row index and puts it back after Refresh, so the
                // selection stays at the same position.
                int i = c1GridEstimators.Row;
                c1GridEstimators.Refresh();
                c1GridEstimators.Row = i;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                // Errors are shown through classMisc.displayMessage with a short context tag and
                // are not rethrown, so the form stays open.
                classMisc.displayMessage(ex.Message, "Options:EstA clk");
            }
        }
        /// <summary>
        /// Deletes by name, not by position. It reads the name in column 0 of the grid's current
        /// row and then deletes every table row whose Name matches, so if "Smith" appears twice,
        /// both rows go.
        /// </summary>
        private void btnEstimatorDelete_Click(System.Object sender, System.EventArgs e)
        {
            int iRow = -1;
            string strName = "";
            try
            {
                // A current row of -1 means no row is selected, and nothing is deleted.
                iRow = c1GridEstimators.Row;
                if (iRow >= 0)
                {
                    strName = objDS_Local.Tables["tblEstimators"].Rows[iRow][0].ToString();
                    // A row with an empty name is left in place. The filter below could not single
                    // it out by name.
                    if (strName.Length > 0)
                    {
                        // Single quotes are doubled for DataTable expression syntax. For example,
                        // O'Neil becomes the filter Name = 'O''Neil'.
                        string strFilter = "Name = '" + strName.Replace("'", "''") + "'";
                        DataRow[] dr = objDS_Local.Tables["tblEstimators"].Select(strFilter);
                        // Delete removes rows that were added since the last AcceptChanges right
                        // away. Rows that were already there stay in the collection, marked
                        // Deleted.
                        foreach (DataRow dr2 in dr) { dr2.Delete(); }
                        // AcceptChanges removes the rows marked Deleted from Rows. Without it,
                        // UnboundColumnFetch would read ItemArray on a deleted row, which throws.
                        // After this call every row in the table is Unchanged, and the positions
                        // of rows below the deleted ones shift up.
                        objDS_Local.Tables["tblEstimators"].AcceptChanges();
                        int i = c1GridEstimators.Row;
                        // Rebind makes the grid re-read the now shorter table. The saved index is
                        // then restored, so the cursor stays at the same position rather than on
                        // the same name.
                        c1GridEstimators.Rebind(true);
                        c1GridEstimators.Row = i;
                        optionsModifiedYN = true;
                    }
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:btnEstimatorAdd_Click()");
            }
        }

        /// <summary>
        /// The button's Text is its state. With "Browse", it opens an image picker starting in
        /// m_strPath_Data, and OK stores the path and switches the button to "Clear". With "Clear",
        /// it empties the path. Either way the textbox value is then written to objData.CompanyLogo
        /// and the options are marked modified.
        /// </summary>
        private void btnLogo_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (btnLogo.Text == "Browse")
                {
                    OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Multiselect = false;
                    dlg.Title = "Select File";
                    dlg.InitialDirectory = m_strPath_Data;
                    // Each filter entry is a description and a pattern joined by "|". There are
                    // four entries, and the first one, PNG, is selected when the dialog opens.
                    dlg.Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|BMP (*.bmp)|*.bmp|GIF (*.gif)|*.gif";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        txtBoxLogo.Text = dlg.FileName;
                        btnLogo.Text = "Clear";
                    }
                    else
                    {
                        // On Cancel the button stays "Browse" and the textbox keeps its previous
                        // text, which is written back below unchanged.
                        btnLogo.Text = "Browse";
                    }
                    dlg.Dispose();
                }
                else
                {
                    txtBoxLogo.Text = "";
                    btnLogo.Text = "Browse";
                }
                // This also runs after a cancelled dialog, so CompanyLogo is set again to whatever
                // the textbox already held.
                objData.CompanyLogo = txtBoxLogo.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:btnLogo_Click()");
            }
        }

        /// <summary>
        /// Uses the same Browse/Clear toggle as btnLogo_Click, but for the banner image path. The
        /// result is written to objData.CompanyBanner.
        /// </summary>
        private void btnBaner_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (btnBaner.Text == "Browse")
                {
                    OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Multiselect = false;
                    dlg.Title = "Select File";
                    dlg.InitialDirectory = m_strPath_Data;
                    dlg.Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|BMP (*.bmp)|*.bmp|GIF (*.gif)|*.gif";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen full file path is stored as is; the file is not checked or
                        // copied here.
                        txtBoxBanner.Text = dlg.FileName;
                        btnBaner.Text = "Clear";
                    }
                    else
                    {
                        btnBaner.Text = "Browse";
                    }
                    dlg.Dispose();
                }
                else
                {
                    txtBoxBanner.Text = "";
                    btnBaner.Text = "Browse";
                }
                // This runs on both branches and after a cancel, so CompanyBanner always ends up
                // equal to txtBoxBanner.Text.
                objData.CompanyBanner = txtBoxBanner.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:btnBaner_Click");
            }
        }

        /// <summary>
        /// Uses the same Browse/Clear toggle for the external export program. The picker starts in
        /// Application.StartupPath and accepts any file type.
        /// </summary>
        private void btnBrowseExportApp_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (btnBrowseExportApp.Text == "Browse")
                {
                    OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Multiselect = false;
                    dlg.Title = "Select Program";
                    dlg.InitialDirectory = Application.StartupPath;
                    dlg.Filter = "All (*.*)|*.*";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Setting Text raises txtExportExtAppPath_TextChanged whenever the text
                        // actually changes. That handler writes the same property, so the
                        // assignment on the line before optionsModifiedYN repeats the value.
                        txtExportExtAppPath.Text = dlg.FileName;
                        btnBrowseExportApp.Text = "Clear";
                    }
                    else
                    {
                        btnBrowseExportApp.Text = "Browse";
                    }
                    dlg.Dispose();
                }
                else
                {
                    txtExportExtAppPath.Text = "";
                    btnBrowseExportApp.Text = "Browse";
                }
                objData.strExportExternalProgram = txtExportExtAppPath.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:btnExportApp_C");
            }
        }

        /// <summary>
        /// Uses the same Text-as-state toggle, but the folder comes from selectFolder instead of a
        /// file dialog. The button switches to "Clear" with whatever selectFolder returns, without
        /// checking the result. Only the textbox is updated; objData is not written in this
        /// handler.
        /// </summary>
        private void btnSaving_LocalFolder_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnSaving_LocalFolder.Text == "Clear")
                {
                    txtSaving_LocalFolder.Text = "";
                    btnSaving_LocalFolder.Text = "Browse";
                }
                else
                {
                    // selectFolder's return value goes straight into the textbox, so an empty
                    // result still flips the button to "Clear".
                    txtSaving_LocalFolder.Text = selectFolder();
                    btnSaving_LocalFolder.Text = "Clear";
                }
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:bLocalFolder_C", true, false);
            }
        }

        /// <summary>
        /// Same toggle as btnSaving_LocalFolder_Click, applied to the export local folder textbox.
        /// It uses the same error tag, so messages from the two buttons look alike.
        /// </summary>
        private void btnLocalFolderClear_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (btnLocalFolderClear.Text == "Clear")
                {
                    txtExportLocalFolder.Text = "";
                    btnLocalFolderClear.Text = "Browse";
                }
                else
                {
                    txtExportLocalFolder.Text = selectFolder();
                    btnLocalFolderClear.Text = "Clear";
                }
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:bLocalFolder_C", true, false);
            }
        }

        /// <summary>
        /// Only empties the textbox and marks the options modified. The stored remote folder in
        /// objData is not touched here.
        /// </summary>
        private void btnExport_RemoteFolderClear_Click(System.Object sender, System.EventArgs e)
        {
            txtExport_RemoteFolder.Text = "";
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Builds a clsFTP from the export settings already stored in objData, not from the
        /// textboxes, so the test uses whatever values objData holds at the moment of the click.
        /// Any exception from setup or TEST_CONNECTION is shown as a message.
        /// </summary>
        private void btnExport_Test_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                clsFTP objFTP = new clsFTP();
                objFTP.FtpServerAddress = objData.Export_strServerAddress;
                objFTP.FtpServerFolder = objData.Export_strServerFolder;
                objFTP.FtpUserName = objData.Export_strUserName;
                objFTP.FtpPassword = objData.Export_strPassword;
                objFTP.FtpConnectMode = objData.Export_strTransferMode;
                objFTP.FtpTransferProtocol = objData.Export_strTransferProtocol;
                objFTP.FtpTransferType = objData.Export_strTransferType;
                objFTP.FtpServerPort = objData.Export_iServerPort;
                // What TEST_CONNECTION reports on success or failure is handled inside clsFTP.
                // Only exceptions that escape it reach the catch below.
                objFTP.TEST_CONNECTION();
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:bExport Test", true, false);
            }
        }

        private void checkExportFileName_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Skipped during load, so filling the checkbox does not clear the saved file name or
            // mark the options modified.
            if (FormLoadingYN) { return; }
            if (checkExportFileName.Checked == true)
            {
                txtExportFileName.Enabled = true;
                objData.UseSameExportFileNameYN = true;
            }
            else
            {
                // Clearing the text here raises txtExportFileName_TextChanged. Because load is
                // finished, that handler writes an empty strExportFileName to objData.
                txtExportFileName.Text = "";
                txtExportFileName.Enabled = false;
                objData.UseSameExportFileNameYN = false;
            }
            optionsModifiedYN = true;
        }

        private void txtExportFileName_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Skipped during load, so putting the saved name into the box does not count as an
            // edit.
            if (FormLoadingYN) { return; }
            objData.strExportFileName = txtExportFileName.Text;
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Keeps exactly one export target group enabled: the local folder group when the box is
        /// checked, the FTP group when it is not. This handler has no FormLoadingYN check.
        /// </summary>
        private void checkExport_useLocalFolder_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkExport_useLocalFolder.Checked == true)
            {
                grpExport_LocalFolder.Enabled = true;
                grpQG_FTP.Enabled = false;
                objData.Export_UseLocalFolderYN = true;
            }
            else
            {
                grpExport_LocalFolder.Enabled = false;
                grpQG_FTP.Enabled = true;
                objData.Export_UseLocalFolderYN = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// The sold-to mandatory checkboxes below each map one-to-one onto a boolean on objData:
        /// the flag takes the Checked value, and optionsModifiedYN is set on every change,
        /// including unchecking.
        /// </summary>
        private void checkCName_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkCName.Checked == true)
            {
                objData.OptionMandatorySoldToCNameYN = true;
            }
            else
            {
                objData.OptionMandatorySoldToCNameYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkFName_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkFName.Checked == true)
            {
                objData.OptionMandatorySoldToFNameYN = true;
            }
            else
            {
                objData.OptionMandatorySoldToFNameYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkLName_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkLName.Checked == true)
            {
                objData.OptionMandatorySoldToLNameYN = true;
            }
            else
            {
                objData.OptionMandatorySoldToLNameYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkAddress_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkAddress.Checked == true)
            {
                objData.OptionMandatorySoldToAddressYN = true;
            }
            else
            {
                objData.OptionMandatorySoldToAddressYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkCity_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkCity.Checked == true)
            {
                objData.OptionMandatorySoldToCityYN = true;
            }
            else
            {
                objData.OptionMandatorySoldToCityYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkState_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkState.Checked == true)
            {
                objData.OptionMandatorySoldToStateYN = true;
            }
            else
            {
                objData.OptionMandatorySoldToStateYN = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Same pattern, for the zip field.
        /// </summary>
        private void checkZip_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkZip.Checked == true)
            {
                objData.OptionMandatorySoldToZipYN = true;
            }
            else
            {
                objData.OptionMandatorySoldToZipYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkCountry_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkCountry.Checked == true)
            {
                objData.OptionMandatorySoldToCountryYN = true;
            }
            else
            {
                objData.OptionMandatorySoldToCountryYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkPhone_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkPhone.Checked == true)
            {
                objData.OptionMandatorySoldToPhoneYN = true;
            }
            else
            {
                objData.OptionMandatorySoldToPhoneYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkFax_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkFax.Checked == true)
            {
                objData.OptionMandatorySoldToFaxYN = true;
            }
            else
            {
                objData.OptionMandatorySoldToFaxYN = false;
            }
            optionsModifiedYN = true;
        }


        private void checkEmail_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkEmail.Checked == true)
            {
                objData.OptionMandatorySoldToEmailYN = true;
            }
            else
            {
                objData.OptionMandatorySoldToEmailYN = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Same pattern, for the purchase order field.
        /// </summary>
        private void checkPO_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkPO.Checked == true)
            {
                objData.OptionMandatorySoldToPOYN = true;
            }
            else
            {
                objData.OptionMandatorySoldToPOYN = false;
            }
            optionsModifiedYN = true;
        }
        
        /// <summary>
        /// Stores whether the price level price is assigned to retail, taken directly from the
        /// checkbox.
        /// </summary>
        private void checkPriceLevelToRetail_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkPriceLevelToRetail.Checked == true)
            {
                objData.AssignPriceLevelPriceToRetailYN = true;
            }
            else
            {
                objData.AssignPriceLevelPriceToRetailYN = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// The NumericUpDown value is a decimal and is cast to double for objData. For example,
        /// 12.5m becomes 12.5.
        /// </summary>
        private void numericMargin_ValueChanged(object sender, EventArgs e)
        {
            objData.DefaultMarginRate = (double)numericMargin.Value;
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Leave writes the same value again, so DefaultMarginRate matches the control's committed
        /// Value at the moment focus moves away.
        /// </summary>
        private void numericMargin_Leave(object sender, EventArgs e)
        {
            objData.DefaultMarginRate = (double)numericMargin.Value;
            optionsModifiedYN = true;
        }

        private void numericMarkup_ValueChanged(object sender, EventArgs e)
        {
            objData.DefaultMarkupRate = (double)numericMarkup.Value;
            optionsModifiedYN = true;
        }

        private void numericMarkup_Leave(object sender, EventArgs e)
        {
            objData.DefaultMarkupRate = (double)numericMarkup.Value;
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Same ValueChanged and Leave pairing as the margin and markup controls, for CostDiscount.
        /// </summary>
        private void numericCostDiscount_Leave(object sender, EventArgs e)
        {
            objData.CostDiscount = (double)numericCostDiscount.Value;
            optionsModifiedYN = true;
        }

        private void numericCostDiscount_ValueChanged(object sender, EventArgs e)
        {
            objData.CostDiscount = (double)numericCostDiscount.Value;
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Stores whether a quote validation value is mandatory.
        /// </summary>
        private void checkQuote_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkQuote.Checked == true)
            {
                objData.OptionMandatoryQuoteValidationValueYN = true;
            }
            else
            {
                objData.OptionMandatoryQuoteValidationValueYN = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Stores whether the estimator name is mandatory.
        /// </summary>
        private void checkEstimator_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkEstimator.Checked == true)
            {
                objData.OptionMandatoryEstimatorNameYN = true;
            }
            else
            {
                objData.OptionMandatoryEstimatorNameYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkNotes_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkNotes.Checked == true)
            {
                objData.OptionMandatoryEstimatorNotesYN = true;
            }
            else
            {
                objData.OptionMandatoryEstimatorNotesYN = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// The four stock-selection checkboxes act like radio buttons. Checking one sets the method
        /// code (CatSku 1, CatProduct 2, Sku 3, Product 4) and unchecks the other three. Unchecking
        /// a box takes only the modified-flag path, so objData keeps the last code even if no box
        /// is left checked.
        /// </summary>
        private void checkStockSelectCatSku_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkStockSelectCatSku.Checked == true)
            {
                objData.OptionStockItemSearchSelectionMethod = 1;
                // Unchecking another box raises that box's CheckedChanged, which sees Checked
                // false and only sets optionsModifiedYN. For example, checking Sku while CatSku is
                // checked sets the code to 3, then CatSku's handler runs and leaves the code
                // alone.
                checkStockSelectSku.Checked = false;
                checkStockSelectCatProduct.Checked = false;
                checkStockSelectProduct.Checked = false;
            }
            optionsModifiedYN = true;
        }

        private void checkStockSelectCatProduct_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkStockSelectCatProduct.Checked == true)
            {
                objData.OptionStockItemSearchSelectionMethod = 2;
                checkStockSelectCatSku.Checked = false;
                checkStockSelectProduct.Checked = false;
                checkStockSelectSku.Checked = false;
            }
            optionsModifiedYN = true;
        }

        private void checkStockSelectSku_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkStockSelectSku.Checked == true)
            {
                objData.OptionStockItemSearchSelectionMethod = 3;
                checkStockSelectCatSku.Checked = false;
                checkStockSelectCatProduct.Checked = false;
                checkStockSelectProduct.Checked = false;
            }
            optionsModifiedYN = true;
        }

        private void checkStockSelectProduct_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkStockSelectProduct.Checked == true)
            {
                objData.OptionStockItemSearchSelectionMethod = 4;
                checkStockSelectCatSku.Checked = false;
                checkStockSelectCatProduct.Checked = false;
                checkStockSelectSku.Checked = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// The grand total adjustment uses the same ValueChanged and Leave pairing, with a
        /// decimal-to-double cast.
        /// </summary>
        private void numericGrandTtlAdjust_ValueChanged(System.Object sender, System.EventArgs e)
        {
            objData.OptionGrandTotalAdjustmentRate = (double)numericGrandTtlAdjust.Value;
            optionsModifiedYN = true;
        }

        private void numericGrandTtlAdjust_Leave(System.Object sender, System.EventArgs e)
        {
            objData.OptionGrandTotalAdjustmentRate = (double)numericGrandTtlAdjust.Value;
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Stores whether the cost column can be edited.
        /// </summary>
        private void checkEditCost_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkEditCost.Checked == true)
            {
                objData.OptionEditCostColumnYN = true;
            }
            else
            {
                objData.OptionEditCostColumnYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkCustID_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkCustID.Checked == true)
            {
                objData.OptionMandatorySoldToCustIDYN = true;
            }
            else
            {
                objData.OptionMandatorySoldToCustIDYN = false;
            }
            optionsModifiedYN = true;
        }
        
        /// <summary>
        /// Besides storing the flag, this re-runs setControlsTabCustomer with the new value, the
        /// same call the load makes, so the customer tab's dependent controls follow the checkbox
        /// at once.
        /// </summary>
        private void checkVerifyCustomerInfo_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkVerifyCustomerInfo.Checked == true)
            {
                objData.OptionVerifyCustInfoYN = true;
                setControlsTabCustomer(true);
            }
            else
            {
                objData.OptionVerifyCustInfoYN = false;
                setControlsTabCustomer(false);
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// The save, export and report verify options each store one flag, taken directly from
        /// their checkbox.
        /// </summary>
        private void checkCustomerVerifySave_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkCustomerVerifySave.Checked == true)
            {
                objData.OptionVerifyCustInfoOnSaveYN = true;
            }
            else
            {
                objData.OptionVerifyCustInfoOnSaveYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkCustomerVerifyExport_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkCustomerVerifyExport.Checked == true)
            {
                objData.OptionVerifyCustInfoOnExportYN = true;
            }
            else
            {
                objData.OptionVerifyCustInfoOnExportYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkCustomerVerifyReport_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkCustomerVerifyReport.Checked == true)
            {
                objData.OptionVerifyCustInfoOnReportYN = true;
            }
            else
            {
                objData.OptionVerifyCustInfoOnReportYN = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Mirrors checkVerifyCustomerInfo_CheckedChanged for products: it stores the flag and
        /// re-runs setControlsTabProduct with it.
        /// </summary>
        private void checkVerifyProductInfo_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkVerifyProductInfo.Checked == true)
            {
                objData.OptionVerifyProductInfoYN = true;
                setControlsTabProduct(true);
            }
            else
            {
                objData.OptionVerifyProductInfoYN = false;
                setControlsTabProduct(false);
            }
            optionsModifiedYN = true;
        }
        
        private void checkProductVerifySave_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkProductVerifySave.Checked == true)
            {
                objData.OptionVerifyProductInfoOnSaveYN = true;
            }
            else
            {
                objData.OptionVerifyProductInfoOnSaveYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkProductVerifyExport_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkProductVerifyExport.Checked == true)
            {
                objData.OptionVerifyProductInfoOnExportYN = true;
            }
            else
            {
                objData.OptionVerifyProductInfoOnExportYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkProductVerifyReport_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkProductVerifyReport.Checked == true)
            {
                objData.OptionVerifyProductInfoOnReportYN = true;
            }
            else
            {
                objData.OptionVerifyProductInfoOnReportYN = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// The SKU delete option depends on SKU being mandatory. It is enabled only when this box
        /// is checked, and both branches reset it to unchecked. Unchecking it raises its own
        /// handler, which stores false in OptionDeleteProductSkuYN if it had been checked.
        /// </summary>
        private void checkProductSku_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkProductSku.Checked == true)
            {
                objData.OptionMandatoryProductSkuYN = true;
                checkProductSkuDelete.Enabled = true;
                checkProductSkuDelete.Checked = false;
            }
            else
            {
                objData.OptionMandatoryProductSkuYN = false;
                // Unchecked before being disabled, so the dependent option ends cleared in objData
                // and cannot stay true while it cannot be changed.
                checkProductSkuDelete.Checked = false;
                checkProductSkuDelete.Enabled = false;
            }
            optionsModifiedYN = true;
        }
        
        
        /// <summary>
        /// Stores whether the SKU delete option is on. It can only become true while
        /// checkProductSku is checked, because that handler enables it.
        /// </summary>
        private void checkProductSkuDelete_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkProductSkuDelete.Checked == true)
            {
                objData.OptionDeleteProductSkuYN = true;
            }
            else
            {
                objData.OptionDeleteProductSkuYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkProductName_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkProductName.Checked == true)
            {
                objData.OptionMandatoryProductNameYN = true;
            }
            else
            {
                objData.OptionMandatoryProductNameYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkProductCost_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkProductCost.Checked == true)
            {
                objData.OptionMandatoryProductCostYN = true;
            }
            else
            {
                objData.OptionMandatoryProductCostYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkProductQty_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkProductQty.Checked == true)
            {
                objData.OptionMandatoryProductQtyYN = true;
            }
            else
            {
                objData.OptionMandatoryProductQtyYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkProductRetail_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkProductRetail.Checked == true)
            {
                objData.OptionMandatoryProductRetailYN = true;
            }
            else
            {
                objData.OptionMandatoryProductRetailYN = false;
            }
            optionsModifiedYN = true;
        }

        private void checkProductTotal_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkProductTotal.Checked == true)
            {
                objData.OptionMandatoryProductTotalYN = true;
            }
            else
            {
                objData.OptionMandatoryProductTotalYN = false;
            }
            optionsModifiedYN = true;
        }
        
        /// <summary>
        /// Stores whether the product validation message is shown.
        /// </summary>
        private void checkProductWarning_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkProductWarning.Checked == true)
            {
                objData.OptionDisplayProductValidationMsgYN = true;
            }
            else
            {
                objData.OptionDisplayProductValidationMsgYN = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Stores the cancel action flag, taken directly from the checkbox.
        /// </summary>
        private void checkProductCancel_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkProductCancel.Checked == true)
            {
                objData.OptionCancelActionYN = true;
            }
            else
            {
                objData.OptionCancelActionYN = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Stores whether zero prices are passed on during a price update.
        /// </summary>
        private void checkPriceUpdate0Prices_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkPriceUpdate0Prices.Checked == true)
            {
                objData.OptionPassZeroPricingOnPriceUpdateYN = true;
            }
            else
            {
                objData.OptionPassZeroPricingOnPriceUpdateYN = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Stores whether a price update changes prices only.
        /// </summary>
        private void checkPriceUpdatePricesOnly_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkPriceUpdatePricesOnly.Checked == true)
            {
                objData.OptionUpdatePricesOnlyYN = true;
            }
            else
            {
                objData.OptionUpdatePricesOnlyYN = false;
            }
            optionsModifiedYN = true;
        }
        
        /// <summary>
        /// Stores whether type-ahead is enabled.
        /// </summary>
        private void checkTypeAhead_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkTypeAhead.Checked == true)
            {
                objData.OptionEnableTypeAheadYN = true;
            }
            else
            {
                objData.OptionEnableTypeAheadYN = false;
            }
            optionsModifiedYN = true;
        }
        
        /// <summary>
        /// Stores whether the export filter group options are shown.
        /// </summary>
        private void checkEnableExportFilter_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (checkEnableExportFilter.Checked == true)
            {
                objData.OptionDisplayExportFilterGroupOptionsYN = true;
            }
            else
            {
                objData.OptionDisplayExportFilterGroupOptionsYN = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Stores whether the application stays open, taken directly from the checkbox.
        /// </summary>
        private void checkKeepAppOpen_CheckedChanged(object sender, EventArgs e)
        {
            if (checkKeepAppOpen.Checked == true)
            {
                objData.KeepAppOpenYN = true;
            }
            else
            {
                objData.KeepAppOpenYN = false;
            }
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Stores the display text of the selected item, via ToString, as the default state. This
        /// handler has no try block.
        /// </summary>
        private void cboDefaultState_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            objData.DefaultState = cboDefaultState.SelectedItem.ToString();
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Same approach for the default country: the selected item's ToString value is stored.
        /// </summary>
        private void cboDefaultCountry_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            objData.DefaultCountry = cboDefaultCountry.SelectedItem.ToString();
            optionsModifiedYN = true;
        }

        /// <summary>
        /// Stores the combo's Text as the default POS, then re-runs setControlsTabPOS, the same
        /// call the load makes, so the POS tab follows the new choice right away.
        /// </summary>
        private void cboBoxDefaultPOS_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                objData.strDefaultPOS = cboBoxDefaultPOS.Text;
                setControlsTabPOS();
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:Default POS SIC");
            }
        }

        /// <summary>
        /// The grid's columns are unbound, so a cell edit has to be copied into tblEstimators by
        /// hand. The grid's Row and Col are used directly as the table's row and column indexes,
        /// and the value is stored as a string.
        /// </summary>
        private void c1GridEstimators_BeforeColUpdate(System.Object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            try
            {
                if (c1GridEstimators.Row > objDS_Local.Tables["tblEstimators"].Rows.Count) return;
                // If this edit arrives already cancelled, the cancel is undone and the column's
                // value is set back to OldValue. The grid then completes the update with the old
                // text, so the edit is thrown away without the cell staying in a cancelled state.
                if (e.Cancel)
                {
                    e.Cancel = false;
                    c1GridEstimators.Columns[e.ColIndex].Value = e.OldValue;
                    return;
                }
                int i = c1GridEstimators.Row;
                int j = c1GridEstimators.Col;
                // Grid column j is written to table column j. This relies on the grid's columns
                // being in the same order as the table's.
                objDS_Local.Tables["tblEstimators"].Rows[i][j] = c1GridEstimators.Columns[j].Value.ToString();
                int k = c1GridEstimators.Row;
                // Rebind re-reads the table so the unbound fetch shows the stored value, and the
                // current row index is restored afterwards.
                c1GridEstimators.Rebind(true);
                c1GridEstimators.Row = k;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:c1GridEstimators_BBCU");
            }
        }

        /// <summary>
        /// Supplies each cell of the unbound grid. A column is matched by its Caption, and
        /// "Estimator Name" returns column 0 of table row e.Row. Other captions leave e.Value
        /// unset, so renaming the caption in the designer would leave the cells blank.
        /// </summary>
        private void c1GridEstimators_UnboundColumnFetch(System.Object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            try
            {
                switch (c1GridEstimators.Columns[e.Col].Caption)
                {
                    case "Estimator Name":
                        // e.Row indexes straight into Rows, which is why the delete handler calls
                        // AcceptChanges before rebinding.
                        e.Value = objDS_Local.Tables["tblEstimators"].Rows[e.Row].ItemArray[0].ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:c1GridEstimators UCF");
            }
        }

        /// <summary>
        /// The company detail textboxes copy their text into objData on every TextChanged, with no
        /// trimming or validation, and mark the options modified each time.
        /// </summary>
        private void txtBoxCoName_TextChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Each keystroke overwrites CompanyName, so the stored value is always the box's
                // full current text.
                objData.CompanyName = txtBoxCoName.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:txtBoxCoName_TextChanged()");
            }
        }

        private void txtBoxAddress_TextChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                objData.CompanyAddress = txtBoxAddress.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:txtBoxAddress_TextChanged()");
            }
        }

        private void txtBoxCity_TextChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                objData.CompanyCity = txtBoxCity.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:txtBoxCity_TextChanged()");
            }
        }

        /// <summary>
        /// The zip is kept as plain text, so any characters the user types are stored.
        /// </summary>
        private void txtBoxZip_TextChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                objData.CompanyZip = txtBoxZip.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:txtBoxZip_TextChanged()");
            }
        }

        private void txtBoxPhone_TextChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                objData.CompanyPhone = txtBoxPhone.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:txtBoxPhone_TextChanged()");
            }
        }

        private void txtBoxFax_TextChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                objData.CompanyFax = txtBoxFax.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:txtBoxFax_TextChanged()");
            }
        }

        private void txtBoxEmail_TextChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                objData.CompanyEmail = txtBoxEmail.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:txtBoxEmail_TextChanged()");
            }
        }

        private void txtBoxWeb_TextChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                objData.CompanyWebsite = txtBoxWeb.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:txtBoxWeb_TextChanged()");
            }
        }

        /// <summary>
        /// The contact field follows the same copy-on-change pattern as the other company fields.
        /// </summary>
        private void txtBoxContact_TextChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                objData.CompanyContact = txtBoxContact.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:txtBoxContact_TextChanged()");
            }
        }

        /// <summary>
        /// The state and country combos store the combo's Text on SelectedValueChanged, so the
        /// stored value is what the combo displays.
        /// </summary>
        private void cboBoxState_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                objData.CompanyState = cboBoxState.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:cboBoxState_SelectedValueChanged()");
            }
        }

        /// <summary>
        /// Same approach for the company country, taken from the combo's Text.
        /// </summary>
        private void cboBoxCountry_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                objData.CompanyCountry = cboBoxCountry.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:cboBoxCountry_SelectedValueChanged()");
            }
        }

        /// <summary>
        /// Also fires when btnBrowseExportApp_Click sets or clears the path, and on typing. Both
        /// routes end with the same text in strExportExternalProgram.
        /// </summary>
        private void txtExportExtAppPath_TextChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                objData.strExportExternalProgram = txtExportExtAppPath.Text;
                optionsModifiedYN = true;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Options:txtExportExtAppPath_TextChanged()");
            }
        }
    }
}
