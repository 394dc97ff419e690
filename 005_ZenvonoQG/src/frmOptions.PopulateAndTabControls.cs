/*
 * Loads lookup data into the options form and copies saved settings into its controls. Edited
 * estimators are later copied back for saving. Populate, Populate_Countries, Populate_States and
 * Populate_Estimators each clear one table in the form's local DataSet objDS_Local and refill it
 * from the database or from XML under m_strPath_Data. populateControls turns the country, state
 * and import-schema rows into combo box items, which setControlsTabCustomer and
 * setControlsTabExport later select by text, so it has to run before them. The setControls methods
 * copy values from objData into each tab, and saveOptions moves the local estimator rows into
 * objData and persists them. Every method except saveOptions catches exceptions from its body and
 * reports them through classMisc.displayMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;

/* ver 2.0.6 start */
using ICSharpCode.SharpZipLib.Zip;
/* ver 2.0.6 stop */
/* ver 2.0.4.5 start */
using System.Data.SqlServerCe;
/* ver 2.0.4.5 stop */

namespace Zenvono.QG
{
    /// <summary> Represents the FRM OPTIONS class. </summary>
    public partial class frmOptions : Form
    {
        /// <summary>
        /// Refills the two tax lookup tables in objDS_Local from the database, one query per
        /// numbered step. A failed step is reported but does not stop the next one, so one table
        /// can end up empty while the other loads. The method returns nothing, so callers cannot
        /// tell whether either step succeeded.
        /// </summary>
        private void Populate()
        {

            // Step counter used only in error text. It is 1 during the state query and 2 during
            // the county query, so a failure in the county query is reported as process 2.
            int iStep = 1;
            // Holds the table name being cleared. It is set before each Clear so that the step
            // being reported and the table being touched stay in line.
            string strTable = "";
            try
            {
                // Shows the wait cursor while the database is queried. The finally block resets it
                // on both the success and the failure path.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // populate taxes table
                /* ver 2.0.4.5 start */
                clsDB_SQL clsDB_SQL = new clsDB_SQL();
                //10/16/03 Start - change to take the states=true tax rates from database
                strTable = "tblStateTaxes";
                // Clearing first stops a repeated call from appending to the rows left by an
                // earlier load. If objDS_Local has no table of this name, Tables returns null, the
                // Clear throws, and the catch reports step 1.
                objDS_Local.Tables[strTable].Rows.Clear();
                m_strSQL = "SELECT * FROM tblStates";
                // PopulateTable signals failure by returning false rather than throwing. Rows from
                // tblStates are loaded under the local table name tblStateTaxes, so the query's
                // source table and the destination table differ by name.
                if (!clsDB_SQL.PopulateTable(m_strSQL, "tblStateTaxes", objDS_Local))
                {
                    classMisc.displayMessage("Error on Process " + iStep.ToString(), "Options:PoP", true, true);
                }
                // Advances the counter before the second query so any error from here on is
                // reported as step 2.
                iStep = iStep + 1;
                strTable = "tblStateCountyTaxes";
                objDS_Local.Tables[strTable].Rows.Clear();
                m_strSQL = "SELECT * FROM tblStateCounties";
                // Same pattern as the first step: rows from tblStateCounties are loaded into the
                // local tblStateCountyTaxes.
                if (!clsDB_SQL.PopulateTable(m_strSQL, "tblStateCountyTaxes", objDS_Local))
                {
                    classMisc.displayMessage("Error on Process " + iStep.ToString(), "Options:PoP", true, true);
                }
                /* ver 2.0.4.5 stop */
            }
            catch (Exception e)
            {
                // Exceptions thrown out of either step land here. The message carries the step
                // reached, not the table name.
                m_strMsg = e.Message + "\nError on Process" + iStep;
                classMisc.displayMessage(m_strMsg, "Options:PoP", true, true);
            }
            finally
            {
                // Runs whether or not an exception occurred, so the cursor never stays on the wait
                // cursor after this method returns.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }

        }
        /// <summary>
        /// Reloads objDS_Local's tblCountries from Countries.xml in the data folder and returns
        /// true on success. It returns false when reading or selecting throws, in which case the
        /// local table may already have been cleared or partly filled.
        /// </summary>
        private bool Populate_Countries()
        {
            System.Data.DataRow[] foundRows;
            System.Data.DataSet dsImport = new System.Data.DataSet();
            // Starts as null so the finally block can refer to it even though the constructor runs
            // inside the try.
            System.Xml.XmlTextReader xtrImport = null;
            bool blnReturn;
            try
            {
                // Cleared before reading so a reload replaces the old country list rather than
                // adding to it.
                objDS_Local.Tables["tblCountries"].Rows.Clear();
                xtrImport = new System.Xml.XmlTextReader(m_strPath_Data + @"Data\Countries.xml");
                // ReadSchema mode builds the table structure from the schema embedded in the XML
                // itself. The table named Countries must therefore be defined by that file.
                dsImport.ReadXml(xtrImport, XmlReadMode.ReadSchema);
                // strExpr and strSort are form-level fields shared with other methods, so each
                // method sets them immediately before using them.
                strExpr = "ShortName <> ''";
                strSort = "ShortName Asc";
                // Keeps rows whose ShortName is not an empty string and sorts them ascending. For
                // example, ShortName values Mexico, an empty string and Canada yield Canada then
                // Mexico.
                foundRows = dsImport.Tables["Countries"].Select(strExpr, strSort);
                foreach (System.Data.DataRow dr in foundRows)
                {
                    // ImportRow copies each row's values and row state into the local table. Rows
                    // are appended in the sorted order of foundRows, which is the order
                    // populateControls later adds them to the combos.
                    objDS_Local.Tables["tblCountries"].ImportRow(dr);
                }
                blnReturn = true;
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:PoP C", true, true);
                // Tells the caller the country list could not be loaded; the message has already
                // been shown.
                blnReturn = false;
            }
            finally
            {
                // Releases the XML reader and the temporary DataSet on both the success and the
                // failure path.
                xtrImport.Close();
                dsImport.Dispose();
            }
            return blnReturn;
        }
        /// <summary>
        /// Fills the company and customer-default combo boxes from the loaded lookup tables, and
        /// the default POS combo from the import schemas. It reads objDS_Local's tblCountries and
        /// tblStates, so Populate_Countries and Populate_States must have run first or the combos
        /// stay empty. Items are added without clearing the combos first.
        /// </summary>
        private void populateControls()
        {
            try
            {
                // Column 0 of each country row is added to both the company country combo and the
                // default country combo, so the two lists match item for item.
                foreach (System.Data.DataRow dr in objDS_Local.Tables["tblCountries"].Rows)
                {
                    cboBoxCountry.Items.Add(dr[0]);
                    cboDefaultCountry.Items.Add(dr[0]);
                }
                foreach (System.Data.DataRow dr in objDS_Local.Tables["tblStates"].Rows)
                {
                    // The state combos take column 1 of each state row, not column 0 as the
                    // country combos do.
                    cboBoxState.Items.Add(dr[1]);
                    cboDefaultState.Items.Add(dr[1]);
                }
                // NONE is added before the schema names so the POS list always has at least one
                // entry, even when no schema qualifies.
                cboBoxDefaultPOS.Items.Add("NONE");
                strExpr = "AcceptQGexportYN = True";
                // Only rows in objData's tblImportSchema whose AcceptQGexportYN is true are
                // offered. foundRows is a form-level field reused here.
                foundRows = objData.dsData.Tables["tblImportSchema"].Select(strExpr);
                foreach (System.Data.DataRow dr in foundRows)
                {
                    cboBoxDefaultPOS.Items.Add(dr[0]);
                }
                // Turning sorting on reorders every item, NONE included. For example, schemas Zeta
                // and Alpha give Alpha, NONE, Zeta, so NONE does not stay at index 0.
                cboBoxDefaultPOS.Sorted = true;
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:PC", true, true);
            }
        }
        /// <summary>
        /// Reloads objDS_Local's tblEstimators from QGoptions.xml. The data is read against the
        /// QGoption.xsd schema in the Schemas folder. Errors are reported and leave the local table
        /// cleared or partly filled, with no return value to signal the failure.
        /// </summary>
        private void Populate_Estimators()
        {
            System.Data.DataSet dsEstimators = new System.Data.DataSet();
            try
            {
                // Cleared first so the estimator grid, which is bound to this table, shows only
                // freshly read rows.
                objDS_Local.Tables["tblEstimators"].Rows.Clear();
                clsUpdateXML classUpdateXML = new clsUpdateXML();
                // ValidateXML is called on the options file before any data is read from it.
                classUpdateXML.ValidateXML("QGoptions", "QGoptions");
                // The schema is loaded before the data so that the IgnoreSchema read below has
                // tables and columns to fill.
                dsEstimators.ReadXmlSchema(m_strPath_Data + @"Schemas\QGoption.xsd");
                // IgnoreSchema skips any inline schema and reads into the structure from the xsd.
                // Data that does not fit that structure is discarded instead of creating new
                // tables or columns.
                dsEstimators.ReadXml(m_strPath_Data + @"Data\QGoptions.xml", System.Data.XmlReadMode.IgnoreSchema);
                System.Xml.XmlDataDocument xmldoc = new System.Xml.XmlDataDocument(dsEstimators);
                // Each estimator row is copied into the local table, which becomes the grid's
                // working copy until saveOptions copies it back.
                foreach (System.Data.DataRow dr in dsEstimators.Tables["tblEstimators"].Rows)
                {
                    objDS_Local.Tables["tblEstimators"].ImportRow(dr);
                }
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:PoP E", true, true);
            }
            finally
            {
                // Releases the temporary DataSet whether or not the read succeeded.
                dsEstimators.Dispose();
            }
        }
        /// <summary>
        /// Reloads objDS_Local's tblStates from States.xml in the same way Populate_Countries loads
        /// countries. It keeps rows with a non-empty ShortName, sorted ascending, and returns false
        /// after reporting any error.
        /// </summary>
        private bool Populate_States()
        {
            System.Data.DataRow[] foundRows;
            System.Data.DataSet dsImport = new System.Data.DataSet();
            // Null until constructed, so the finally block can refer to it.
            System.Xml.XmlTextReader xtrImport = null;
            bool blnReturn;
            try
            {
                // Cleared first so reloading replaces the state list.
                objDS_Local.Tables["tblStates"].Rows.Clear();
                xtrImport = new System.Xml.XmlTextReader(m_strPath_Data + @"Data\States.xml");
                // The States table structure comes from the schema embedded in the XML.
                dsImport.ReadXml(xtrImport, XmlReadMode.ReadSchema);
                strExpr = "ShortName <> ''";
                strSort = "ShortName Asc";
                // Filter and sort work as in Populate_Countries. A row with an empty ShortName is
                // left out, and the rest are ordered by ShortName.
                foundRows = dsImport.Tables["States"].Select(strExpr, strSort);
                foreach (System.Data.DataRow dr in foundRows)
                {
                    // Copied in sorted order; populateControls later adds column 1 of these rows
                    // to the state combos.
                    objDS_Local.Tables["tblStates"].ImportRow(dr);
                }
                blnReturn = true;
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:PoP S", true, true);
                blnReturn = false;
            }
            finally
            {
                xtrImport.Close();
                dsImport.Dispose();
            }
            return blnReturn;
        }
        /// <summary>
        /// Saves all the options values from the Options form.
        /// </summary>
        private void saveOptions()
        {
            // Clearing then importing makes objData's estimator table hold exactly the rows the
            // user left in the local copy, including the removal of deleted rows. There is no
            // catch here, so exceptions from the copy or from either save go to the caller.
            objData.dsData.Tables["tblEstimators"].Rows.Clear();
            foreach (System.Data.DataRow dr in objDS_Local.Tables["tblEstimators"].Rows)
            {
                objData.dsData.Tables["tblEstimators"].ImportRow(dr);
            }

            // The estimator copy must come before these calls so the saved options include the
            // edited estimators. Options are written through SaveOptions first, then through
            // SaveOptions_ToDbase.
            objData.SaveOptions();
            /* ver 2.0.4.5 start */
            objData.SaveOptions_ToDbase();
            /* ver 2.0.4.5 stop */
        }
        /// <summary>
        /// Lets the user pick a folder and returns its path. It returns an empty string when the
        /// dialog is cancelled or an exception is caught, so callers can treat empty as no choice.
        /// </summary>
        private string selectFolder()
        {
            string sPath = "";
            try
            {
                FolderBrowserDialog MyDialog = new FolderBrowserDialog();

                // SelectedPath is read only when the user confirms with OK; any other result
                // leaves sPath empty.
                if (MyDialog.ShowDialog() == DialogResult.OK)
                {
                    sPath = MyDialog.SelectedPath;
                }
                MyDialog.Dispose();
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:SFolder", true, true);
            }
            return sPath;
        }
        /// <summary>
        /// Initializes the controls that appear on the Estimators tab.

        /// </summary>
        private void setControlsTabEstimator()
        {
            try
            {
                // The double-to-decimal cast and the NumericUpDown value both throw when the
                // number does not fit, for example a value above the control's Maximum. Because
                // the whole tab is one try block, such a failure skips the grid binding and folder
                // fields below.
                numCommission.Value = (decimal)objData.Commission;
                numCommissionBase.Value = (decimal)objData.CommissionBase;
                // The grid is bound to the local estimator table, so edits made in it reach
                // objData only when saveOptions copies the rows back.
                c1GridEstimators.SetDataBinding(objDS_Local, objDS_Local.Tables["tblEstimators"].TableName, true);
                txtDbaseBUP.Text = objData.dbBUP;
                // The button label reflects whether a path is stored: an empty or null backup path
                // shows Browse, anything else shows Clear.
                if (string.IsNullOrEmpty(objData.dbBUP))
                {
                    btnDbaseBUP.Text = "Browse";
                }
                else
                {
                    btnDbaseBUP.Text = "Clear";
                }
                //  display ISP export folder
                txtISP_ExportFolder.Text = objData.strExportFolder_ISP;
                // Uses the same Browse/Clear rule for the ISP export folder as for the database
                // backup path.
                if (string.IsNullOrEmpty(objData.strExportFolder_ISP))
                {
                    btnBrowseISP_ExportFolder.Text = "Browse";
                }
                else
                {
                    btnBrowseISP_ExportFolder.Text = "Clear";
                }

            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:SC Est", true, true);
            }
        }
        /// <summary>
        /// Initializes the controls that appear on the Taxes tab.
        /// </summary>
        private void setControlsTabTaxes()
        {
            try
            {
                //  display tax names and rates
                txtBoxTax1Name.Text = objData.Tax1Name;
                txtBoxTax2Name.Text = objData.Tax2Name;
                txtBoxTax3Name.Text = objData.Tax3Name;
                // Each stored tax rate is cast to decimal for the spin box. A rate outside the
                // control's range throws and skips the remaining tax settings.
                numericUpDownTax1Rate.Value = (decimal)objData.Tax1Rate;
                numericUpDownTax2Rate.Value = (decimal)objData.Tax2Rate;
                numericUpDownTax3Rate.Value = (decimal)objData.Tax3Rate;
                // Each apply-rate check box simply mirrors its stored flag.
                if (objData.OptionApplyTax1RateYN)
                {
                    checkApplyTax1Rate.Checked = true;
                }
                else
                {
                    checkApplyTax1Rate.Checked = false;
                }
                if (objData.OptionApplyTax2RateYN)
                {
                    checkApplyTax2Rate.Checked = true;
                }
                else
                {
                    checkApplyTax2Rate.Checked = false;
                }
                if (objData.OptionApplyTax3RateYN)
                {
                    checkApplyTax3Rate.Checked = true;
                }
                else
                {
                    checkApplyTax3Rate.Checked = false;
                }
                // Maps the stored method text to a fixed position in the combo, so the combo's
                // items must stay in this order. Any unrecognised text, including null, falls back
                // to index 0.
                switch (objData.strTax1Method)
                {
                    case "use Tax1 Rate":
                        cboTax1Method.SelectedIndex = 0;
                        break;
                    case "use State List":
                        cboTax1Method.SelectedIndex = 1;
                        break;
                    case "use County List":
                        cboTax1Method.SelectedIndex = 2;
                        break;
                    default:
                        cboTax1Method.SelectedIndex = 0;
                        break;
                }
                switch (objData.strTax2Method)
                {
                    // Tax 2 expects its own rate label. A stored value of use Tax1 Rate here
                    // matches no case and still lands on index 0 through the default.
                    case "use Tax2 Rate":
                        cboTax2Method.SelectedIndex = 0;
                        break;
                    case "use State List":
                        cboTax2Method.SelectedIndex = 1;
                        break;
                    case "use County List":
                        cboTax2Method.SelectedIndex = 2;
                        break;
                    default:
                        cboTax2Method.SelectedIndex = 0;
                        break;
                }
                switch (objData.strTax3Method)
                {
                    // Tax 3 follows the same mapping: use County List selects index 2, and unknown
                    // text selects 0.
                    case "use Tax3 Rate":
                        cboTax3Method.SelectedIndex = 0;
                        break;
                    case "use State List":
                        cboTax3Method.SelectedIndex = 1;
                        break;
                    case "use County List":
                        cboTax3Method.SelectedIndex = 2;
                        break;
                    default:
                        cboTax3Method.SelectedIndex = 0;
                        break;
                }
                // Cleared first so reopening the tab does not repeat the state list.
                cboTaxState.Items.Clear();
                strExpr = "UID > 0";
                strSort = "Ticker Asc";
                // Reads objData's tblStateTaxes, not the local table loaded by Populate. Rows with
                // UID 0 or below are excluded, and the rest are ordered by Ticker, so UIDs 0, 3
                // and 7 give two items.
                System.Data.DataRow[] dr = objData.dsData.Tables["tblStateTaxes"].Select(strExpr, strSort);
                foreach (System.Data.DataRow myRow in dr)
                {
                    // Column 1 of each selected row becomes the item text.
                    cboTaxState.Items.Add(myRow[1]);
                }
                // The guard is needed because setting SelectedIndex to 0 on an empty combo throws.
                if (cboTaxState.Items.Count > 0)
                {
                    cboTaxState.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:SCT Tax", true, true);
            }
        }
        /// <summary>
        /// Initializes the controls that appear on the Company tab.
        /// </summary>
        private void setControlsTabCompany()
        {
            //  display company info
            try
            {
                // Company details are copied straight from objData. A null string property is set
                // as is and does not throw here.
                txtBoxCoName.Text = objData.CompanyName;
                txtBoxAddress.Text = objData.CompanyAddress;
                txtBoxCity.Text = objData.CompanyCity;
                // The state and country combos get their text directly rather than by index, so a
                // stored value not in the lists from populateControls is still shown when the
                // combo's style allows free text.
                cboBoxState.Text = objData.CompanyState;
                txtBoxZip.Text = objData.CompanyZip;
                cboBoxCountry.Text = objData.CompanyCountry;
                txtBoxPhone.Text = objData.CompanyPhone;
                txtBoxFax.Text = objData.CompanyFax;
                txtBoxEmail.Text = objData.CompanyEmail;
                txtBoxWeb.Text = objData.CompanyWebsite;
                txtBoxContact.Text = objData.CompanyContact;
                // With the default banner in use, the path box is emptied and both the box and its
                // button are disabled, so no custom path can be entered.
                if (objData.UseDefaultBannerFileYN)
                {
                    txtBoxBanner.Text = "";
                    txtBoxBanner.Enabled = false;
                    btnBaner.Text = "Browse";
                    btnBaner.Enabled = false;
                    checkUseDefaultCompanyBannerFile.Checked = true;
                }
                else
                {
                    // With a custom banner, the stored path is shown and editing is allowed.
                    // Calling Length on a null CompanyBanner throws, and the catch then skips the
                    // logo settings below.
                    txtBoxBanner.Text = objData.CompanyBanner;
                    txtBoxBanner.Enabled = true;
                    btnBaner.Enabled = true;
                    // An empty path offers Browse, and a set path offers Clear.
                    if (objData.CompanyBanner.Length == 0)
                    {
                        btnBaner.Text = "Browse";
                    }
                    else
                    {
                        btnBaner.Text = "Clear";
                    }
                    checkUseDefaultCompanyBannerFile.Checked = false;
                }
                // The logo settings follow the same rules as the banner, based on
                // UseDefaultLogoFileYN and CompanyLogo.
                if (objData.UseDefaultLogoFileYN)
                {
                    txtBoxLogo.Text = "";
                    txtBoxLogo.Enabled = false;
                    btnLogo.Text = "Browse";
                    btnLogo.Enabled = false;
                    checkUseDefaultCompanyLogoFile.Checked = true;
                }
                else
                {
                    txtBoxLogo.Text = objData.CompanyLogo;
                    txtBoxLogo.Enabled = true;
                    btnLogo.Enabled = true;
                    if (objData.CompanyLogo.Length == 0)
                    {
                        btnLogo.Text = "Browse";
                    }
                    else
                    {
                        btnLogo.Text = "Clear";
                    }
                    checkUseDefaultCompanyLogoFile.Checked = false;
                }
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:SCT Company", true, true);
            }
        }
        /// <summary>
        /// Initializes the controls that appear on the Quote tab.
        /// </summary>
        private void setControlsTabQuote()
        {
            // display quote options
            try
            {
                // This grid is bound directly to objData's price level table rather than a local
                // copy, so cell edits change the shared data immediately.
                c1GridPriceLevelNames.SetDataBinding(objData.dsData, objData.dsData.Tables["tblPriceLevelFactorValues"].TableName, true);
                // Each of the following check boxes mirrors one boolean option.
                if (objData.OptionUsePricelLevelFactorValuesYN)
                {
                    checkPriceLevelFactor.Checked = true;
                }
                else
                {
                    checkPriceLevelFactor.Checked = false;
                }
                if (objData.AssignPriceLevelPriceToRetailYN)
                {
                    checkPriceLevelToRetail.Checked = true;
                }
                else
                {
                    checkPriceLevelToRetail.Checked = false;
                }
                if (objData.OptionUpdatePricesOnlyYN)
                {
                    checkPriceUpdatePricesOnly.Checked = true;
                }
                else
                {
                    checkPriceUpdatePricesOnly.Checked = false;
                }
                if (objData.OptionPassZeroPricingOnPriceUpdateYN)
                {
                    checkPriceUpdate0Prices.Checked = true;
                }
                else
                {
                    checkPriceUpdate0Prices.Checked = false;
                }
                if (objData.OptionEnableTypeAheadYN)
                {
                    checkTypeAhead.Checked = true;
                }
                else
                {
                    checkTypeAhead.Checked = false;
                }
                // Only one radio button is set. The other button in the same container is cleared
                // automatically by the radio-button behaviour, so false selects markup.
                if (objData.OptionDefaultRateTypeMarginYN)
                {
                    radioDefaultRateMargin.Checked = true;
                }
                else
                {
                    radioDefaultRateMarkup.Checked = true;
                }
                // dRate is reused for each rate. Each value goes through a decimal cast, and any
                // out-of-range value throws into the catch.
                double dRate = 0;
                dRate = objData.DefaultMarginRate;
                numericMargin.Value = (decimal)dRate;
                dRate = objData.DefaultMarkupRate;
                numericMarkup.Value = (decimal)dRate;
                dRate = objData.CostDiscount;
                numericCostDiscount.Value = (decimal)dRate;
                // The four stock-search check boxes are made mutually exclusive by code: exactly
                // one is checked per stored method. For example, 4 leaves only the product box
                // checked.
                switch (objData.OptionStockItemSearchSelectionMethod)
                {
                    case 4:
                        checkStockSelectCatProduct.Checked = false;
                        checkStockSelectSku.Checked = false;
                        checkStockSelectCatSku.Checked = false;
                        checkStockSelectProduct.Checked = true;
                        break;
                    case 3:
                        checkStockSelectCatSku.Checked = false;
                        checkStockSelectCatProduct.Checked = false;
                        checkStockSelectProduct.Checked = false;
                        checkStockSelectSku.Checked = true;
                        break;
                    case 2:
                        checkStockSelectCatSku.Checked = false;
                        checkStockSelectSku.Checked = false;
                        checkStockSelectProduct.Checked = false;
                        checkStockSelectCatProduct.Checked = true;
                        break;
                    case 1:
                    // Method 1 and any value not listed above select the category and SKU option.
                    default:
                        checkStockSelectCatProduct.Checked = false;
                        checkStockSelectSku.Checked = false;
                        checkStockSelectProduct.Checked = false;
                        checkStockSelectCatSku.Checked = true;
                        break;
                }
                dRate = objData.OptionGrandTotalAdjustmentRate;
                numericGrandTtlAdjust.Value = (decimal)dRate;
                // Hiding sensitive prices forces cost editing off and disables that box, whatever
                // OptionEditCostColumnYN holds.
                if (objData.HideSensitivePricesYN)
                {
                    checkHSP.Checked = true;
                    checkEditCost.Checked = false;
                    checkEditCost.Enabled = false;
                }
                else
                {
                    checkHSP.Checked = false;
                    checkEditCost.Enabled = true;
                    // Only when prices are visible does the stored edit-cost flag decide the check
                    // box.
                    if (objData.OptionEditCostColumnYN)
                    {
                        checkEditCost.Checked = true;
                    }
                    else
                    {
                        checkEditCost.Checked = false;
                    }
                }
                // Values 2 and 3 pick their own radio buttons; 1 and any other value pick the
                // first option.
                switch (objData.iCostMsgID)
                {
                    case 3:
                        rBtnCostMsgOption3.Checked = true;
                        break;
                    case 2:
                        rBtnCostMsgOption2.Checked = true;
                        break;
                    case 1:
                    default:
                        rBtnCostMsgOption1.Checked = true;
                        break;
                }
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:SCT Quote", true, true);
            }
        }
        /// <summary>
        /// Initializes the controls that appear on the 3rd Party tab.
        /// </summary>
        private void setControls3rdParty()
        {
            try
            {
                // Sets the comments box first because the sort-order switch below may override it.
                if (objData.AddOrderCommentsYN)
                {
                    checkDToolCommentsYN.Checked = true;
                }
                else
                {
                    checkDToolCommentsYN.Checked = false;
                }
                // Maps the stored sort order text to a radio button. Unknown text selects CPhase.
                switch (objData.DToolsSortOrder)
                {
                    case "CPhase":
                        rBtnCPhase.Checked = true;
                        break;
                    case "Category":
                        rBtnCategory.Checked = true;
                        break;
                    case "MaterialGroup":
                        rBtnMaterialGroup.Checked = true;
                        break;
                    case "None":
                        rBtnNone.Checked = true;
                        // A sort order of None forces comments off even when AddOrderCommentsYN is
                        // true. This depends on this switch running after the comments check box
                        // is set.
                        checkDToolCommentsYN.Checked = false;
                        break;
                    default:
                        rBtnCPhase.Checked = true;
                        break;
                }
                if (objData.RndLFlengthsYN)
                {
                    checkRndLFlengths.Checked = true;
                }
                else
                {
                    checkRndLFlengths.Checked = false;
                }
                if (objData.UseOseOptionsYN)
                {
                    checkUseOseCompanyInfo.Checked = true;
                }
                else
                {
                    checkUseOseCompanyInfo.Checked = false;
                }
                // Pricing methods 1 to 4 each select their own radio button. Method 0 and any
                // out-of-range value select None.
                switch (objData.iImportPricingMethod2020)
                {
                    case 4:
                        rBtn2020ConvertToComments.Checked = true;
                        break;
                    case 3:
                        rBtn2020Map.Checked = true;
                        break;
                    case 2:
                        rBtn2020FactorList.Checked = true;
                        break;
                    case 1:
                        rBtn2020Products.Checked = true;
                        break;
                    case 0:
                    default:
                        rBtn2020None.Checked = true;
                        break;
                }
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:SCT 3rdP", true, true);
            }
        }
        /// <summary>
        /// Initializes the controls that appear on the Export tab.
        /// </summary>
        private void setControlsTabExport()
        {
            // display export options
            try
            {
                // The fixed export file name is shown and editable only when the same name is
                // reused; otherwise the box is emptied and disabled.
                if (objData.UseSameExportFileNameYN)
                {
                    checkExportFileName.Checked = true;
                    txtExportFileName.Enabled = true;
                    txtExportFileName.Text = objData.strExportFileName;
                }
                else
                {
                    checkExportFileName.Checked = false;
                    txtExportFileName.Text = "";
                    txtExportFileName.Enabled = false;
                }
                //  display [remote] external app name and open/don't
                txtExportExtAppPath.Text = objData.strExportExternalProgram;
                // Calling Length on a null program path throws, skipping the rest of the export
                // tab. A non-empty path offers Clear, and an empty one offers Browse.
                if (objData.strExportExternalProgram.Length > 0)
                {
                    btnBrowseExportApp.Text = "Clear";
                }
                else
                {
                    btnBrowseExportApp.Text = "Browse";
                }
                // The path box and browse button are enabled only while running the external
                // program is switched on, whatever path is stored.
                if (objData.RunExportExternalProgramYN)
                {
                    checkRunExportExtApp.Checked = true;
                    txtExportExtAppPath.Enabled = true;
                    btnBrowseExportApp.Enabled = true;
                }
                else
                {
                    checkRunExportExtApp.Checked = false;
                    txtExportExtAppPath.Enabled = false;
                    btnBrowseExportApp.Enabled = false;
                }
                //  enable/disable the filter[ coupled with the SQL string to be appended to the SELECT statement] for filtering the Project table
                // ver 2.0.0.0 start
                if (objData.OptionDisplayExportFilterGroupOptionsYN)
                {
                    // This flag only sets the check box; no other control on the tab is enabled or
                    // disabled by it here.
                    checkEnableExportFilter.Checked = true;
                }
                else
                {
                    checkEnableExportFilter.Checked = false;
                }


                if (objData.KeepAppOpenYN)
                {
                    checkKeepAppOpen.Checked = true;
                }
                else
                {
                    checkKeepAppOpen.Checked = false;
                }
                // The local export folder follows the same Browse/Clear rule as the other path
                // fields.
                txtExportLocalFolder.Text = objData.Export_strLocalFolder;
                if (objData.Export_strLocalFolder.Length > 0)
                {
                    btnLocalFolderClear.Text = "Clear";
                }
                else
                {
                    btnLocalFolderClear.Text = "Browse";
                }
                // Set by text, so it matches an item only if populateControls has already added
                // NONE and the qualifying schema names.
                cboBoxDefaultPOS.Text = objData.strDefaultPOS;
                cboExport_TransferMode.Text = objData.Export_strTransferMode;
                cboExport_TransferProtocol.Text = objData.Export_strTransferProtocol;
                cboExport_TransferType.Text = objData.Export_strTransferType;
                // The int port converts to decimal implicitly, but a port outside the spin box's
                // range still throws.
                numericExport_ServerPort.Value = objData.Export_iServerPort;
                txtExport_ServerAddress.Text = objData.Export_strServerAddress;
                txtExport_UserName.Text = objData.Export_strUserName;
                txtExport_Password.Text = objData.Export_strPassword;
                txtExport_RemoteFolder.Text = objData.Export_strServerFolder;
                // The local-folder group and the FTP group are always enabled in opposite states,
                // so only one export route can be edited at a time.
                if (objData.Export_UseLocalFolderYN)
                {
                    grpExport_LocalFolder.Enabled = true;
                    grpQG_FTP.Enabled = false;
                    checkExport_useLocalFolder.Checked = true;
                }
                else
                {
                    grpExport_LocalFolder.Enabled = false;
                    grpQG_FTP.Enabled = true;
                    checkExport_useLocalFolder.Checked = false;
                }
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:SCT Export", true, true);
            }
        }
        /// <summary>
        /// Shows the save folder and the auto-save flag. The button reads Clear when a folder is
        /// stored and Browse when the folder string is empty.
        /// </summary>
        private void setControlsTabSaving()
        {
            try
            {
                txtSaving_LocalFolder.Text = objData.Saving_strLocalFolder;
                if (objData.Saving_strLocalFolder.Length > 0)
                {
                    btnSaving_LocalFolder.Text = "Clear";
                }
                else
                {
                    btnSaving_LocalFolder.Text = "Browse";
                }
                // The auto-save check box mirrors the stored flag directly.
                if (objData.Saving_AutoSaveYN)
                {
                    checkAutoSaveQuote.Checked = true;
                }
                else
                {
                    checkAutoSaveQuote.Checked = false;
                }
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:SCT Saving", true, true);
            }
        }
        /// <summary>
        /// Initializes the controls that appear on the Customer tab.
        /// </summary>
        /// <param name="verifyEnabledYN">Indicates if the check boxes are enabled (True) or disabled (False).</param>
        private void setControlsTabCustomer(bool verifyEnabledYN)
        {
            try
            {
                // When enabled, every verification and mandatory-field box becomes editable and
                // mirrors its stored flag.
                if (verifyEnabledYN)
                {
                    checkCustomerVerifySave.Enabled = true;
                    checkCustomerVerifyExport.Enabled = true;
                    checkCustomerVerifyReport.Enabled = true;
                    checkCName.Enabled = true;
                    checkFName.Enabled = true;
                    checkLName.Enabled = true;
                    checkAddress.Enabled = true;
                    checkCity.Enabled = true;
                    checkState.Enabled = true;
                    checkZip.Enabled = true;
                    checkCountry.Enabled = true;
                    checkPhone.Enabled = true;
                    checkFax.Enabled = true;
                    checkEmail.Enabled = true;
                    checkPO.Enabled = true;
                    checkQuote.Enabled = true;
                    checkNotes.Enabled = true;
                    checkEstimator.Enabled = true;
                    checkCustID.Enabled = true;
                    // Each mandatory-field check box below mirrors its matching OptionMandatory
                    // flag on objData.
                    if (objData.OptionMandatorySoldToCNameYN)
                    {
                        checkCName.Checked = true;
                    }
                    else
                    {
                        checkCName.Checked = false;
                    }
                    if (objData.OptionMandatorySoldToFNameYN)
                    {
                        checkFName.Checked = true;
                    }
                    else
                    {
                        checkFName.Checked = false;
                    }
                    if (objData.OptionMandatorySoldToLNameYN)
                    {
                        checkLName.Checked = true;
                    }
                    else
                    {
                        checkLName.Checked = false;
                    }
                    if (objData.OptionMandatorySoldToAddressYN)
                    {
                        checkAddress.Checked = true;
                    }
                    else
                    {
                        checkAddress.Checked = false;
                    }
                    if (objData.OptionMandatorySoldToCityYN)
                    {
                        checkCity.Checked = true;
                    }
                    else
                    {
                        checkCity.Checked = false;
                    }
                    if (objData.OptionMandatorySoldToStateYN)
                    {
                        checkState.Checked = true;
                    }
                    else
                    {
                        checkState.Checked = false;
                    }
                    if (objData.OptionMandatorySoldToZipYN)
                    {
                        checkZip.Checked = true;
                    }
                    else
                    {
                        checkZip.Checked = false;
                    }
                    if (objData.OptionMandatorySoldToCountryYN)
                    {
                        checkCountry.Checked = true;
                    }
                    else
                    {
                        checkCountry.Checked = false;
                    }
                    if (objData.OptionMandatorySoldToPhoneYN)
                    {
                        checkPhone.Checked = true;
                    }
                    else
                    {
                        checkPhone.Checked = false;
                    }
                    if (objData.OptionMandatorySoldToFaxYN)
                    {
                        checkFax.Checked = true;
                    }
                    else
                    {
                        checkFax.Checked = false;
                    }
                    if (objData.OptionMandatorySoldToEmailYN)
                    {
                        checkEmail.Checked = true;
                    }
                    else
                    {
                        checkEmail.Checked = false;
                    }
                    if (objData.OptionMandatorySoldToPOYN)
                    {
                        checkPO.Checked = true;
                    }
                    else
                    {
                        checkPO.Checked = false;
                    }
                    if (objData.OptionMandatoryQuoteValidationValueYN)
                    {
                        checkQuote.Checked = true;
                    }
                    else
                    {
                        checkQuote.Checked = false;
                    }
                    if (objData.OptionMandatoryEstimatorNotesYN)
                    {
                        checkNotes.Checked = true;
                    }
                    else
                    {
                        checkNotes.Checked = false;
                    }
                    if (objData.OptionMandatoryEstimatorNameYN)
                    {
                        checkEstimator.Checked = true;
                    }
                    else
                    {
                        checkEstimator.Checked = false;
                    }
                    if (objData.OptionMandatorySoldToCustIDYN)
                    {
                        checkCustID.Checked = true;
                    }
                    else
                    {
                        checkCustID.Checked = false;
                    }
                    // The master verify box is set only in this branch; the else branch neither
                    // unchecks nor disables it.
                    if (objData.OptionVerifyCustInfoYN)
                    {
                        checkVerifyCustomerInfo.Checked = true;
                    }
                    else
                    {
                        checkVerifyCustomerInfo.Checked = false;
                    }
                    // The save, export and report verify boxes record when customer details are
                    // checked.
                    if (objData.OptionVerifyCustInfoOnSaveYN)
                    {
                        checkCustomerVerifySave.Checked = true;
                    }
                    else
                    {
                        checkCustomerVerifySave.Checked = false;
                    }
                    if (objData.OptionVerifyCustInfoOnExportYN)
                    {
                        checkCustomerVerifyExport.Checked = true;
                    }
                    else
                    {
                        checkCustomerVerifyExport.Checked = false;
                    }
                    if (objData.OptionVerifyCustInfoOnReportYN)
                    {
                        checkCustomerVerifyReport.Checked = true;
                    }
                    else
                    {
                        checkCustomerVerifyReport.Checked = false;
                    }
                }
                else
                {
                    // When disabled, every box is both disabled and unchecked, so the stored flags
                    // are not shown until verification is enabled again.
                    checkCustomerVerifySave.Enabled = false;
                    checkCustomerVerifyExport.Enabled = false;
                    checkCustomerVerifyReport.Enabled = false;
                    checkCName.Enabled = false;
                    checkFName.Enabled = false;
                    checkLName.Enabled = false;
                    checkAddress.Enabled = false;
                    checkCity.Enabled = false;
                    checkState.Enabled = false;
                    checkZip.Enabled = false;
                    checkCountry.Enabled = false;
                    checkPhone.Enabled = false;
                    checkFax.Enabled = false;
                    checkEmail.Enabled = false;
                    checkPO.Enabled = false;
                    checkQuote.Enabled = false;
                    checkNotes.Enabled = false;
                    checkEstimator.Enabled = false;
                    checkCustID.Enabled = false;

                    // Unchecking after disabling means the stored flags are not shown in a
                    // disabled state.
                    checkCustomerVerifySave.Checked = false;
                    checkCustomerVerifyExport.Checked = false;
                    checkCustomerVerifyReport.Checked = false;
                    checkCName.Checked = false;
                    checkFName.Checked = false;
                    checkLName.Checked = false;
                    checkAddress.Checked = false;
                    checkCity.Checked = false;
                    checkState.Checked = false;
                    checkZip.Checked = false;
                    checkCountry.Checked = false;
                    checkPhone.Checked = false;
                    checkFax.Checked = false;
                    checkEmail.Checked = false;
                    checkPO.Checked = false;
                    checkQuote.Checked = false;
                    checkNotes.Checked = false;
                    checkEstimator.Checked = false;
                    checkCustID.Checked = false;
                }
                int iIndex = -1;
                // FindString finds the first item whose text begins with the stored value,
                // ignoring case, searching from the start because of -1. For example, tex would
                // select Texas. The lists come from populateControls, so an earlier call to it is
                // required for any match.
                iIndex = cboDefaultState.FindString(objData.DefaultState, -1);
                // -1 from a failed lookup is a valid index and leaves the combo with no selection
                // rather than throwing.
                cboDefaultState.SelectedIndex = iIndex;
                iIndex = -1;
                // The default country is matched the same way as the default state.
                iIndex = cboDefaultCountry.FindString(objData.DefaultCountry, -1);
                cboDefaultCountry.SelectedIndex = iIndex;
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:SCT Customer", true, true);
            }
        }
        /// <summary>
        /// Initializes the controls that appear on the Product tab.
        /// </summary>
        /// <param name="verifyEnabledYN">Indicates if the check boxes are enabled (True) or disabled (False).</param>
        private void setControlsTabProduct(bool verifyEnabledYN)
        {
            try
            {
                // When enabled, the product verification boxes become editable and mirror their
                // stored flags. When disabled, all are turned off and unchecked, including the
                // master verify box, which the customer tab leaves untouched.
                if (verifyEnabledYN)
                {
                    checkProductVerifySave.Enabled = true;
                    checkProductVerifyExport.Enabled = true;
                    checkProductVerifyReport.Enabled = true;
                    checkProductSku.Enabled = true;
                    checkProductSkuDelete.Enabled = true;
                    checkProductName.Enabled = true;
                    checkProductCost.Enabled = true;
                    checkProductQty.Enabled = true;
                    checkProductRetail.Enabled = true;
                    checkProductTotal.Enabled = true;
                    checkProductWarning.Enabled = true;
                    checkProductCancel.Enabled = true;
                    // The master verify box is only checked or cleared here; its enabled state is
                    // not changed by this method.
                    if (objData.OptionVerifyProductInfoYN)
                    {
                        checkVerifyProductInfo.Checked = true;
                    }
                    else
                    {
                        checkVerifyProductInfo.Checked = false;
                    }
                    if (objData.OptionVerifyProductInfoOnSaveYN)
                    {
                        checkProductVerifySave.Checked = true;
                    }
                    else
                    {
                        checkProductVerifySave.Checked = false;
                    }
                    if (objData.OptionVerifyProductInfoOnExportYN)
                    {
                        checkProductVerifyExport.Checked = true;
                    }
                    else
                    {
                        checkProductVerifyExport.Checked = false;
                    }
                    if (objData.OptionVerifyProductInfoOnReportYN)
                    {
                        checkProductVerifyReport.Checked = true;
                    }
                    else
                    {
                        checkProductVerifyReport.Checked = false;
                    }
                    // The SKU-delete option depends on the SKU being mandatory. Only then is it
                    // enabled and loaded from OptionDeleteProductSkuYN.
                    if (objData.OptionMandatoryProductSkuYN)
                    {
                        checkProductSku.Checked = true;
                        checkProductSkuDelete.Enabled = true;
                        if (objData.OptionDeleteProductSkuYN)
                        {
                            checkProductSkuDelete.Checked = true;
                        }
                        else
                        {
                            checkProductSkuDelete.Checked = false;
                        }
                    }
                    else
                    {
                        // Without a mandatory SKU, the delete option is cleared and disabled even
                        // though it was enabled a few lines above. For example, a stored delete
                        // flag of true still shows unchecked here.
                        checkProductSku.Checked = false;
                        checkProductSkuDelete.Checked = false;
                        checkProductSkuDelete.Enabled = false;
                    }
                    // The remaining mandatory-field and warning boxes each mirror one stored flag.
                    if (objData.OptionMandatoryProductNameYN)
                    {
                        checkProductName.Checked = true;
                    }
                    else
                    {
                        checkProductName.Checked = false;
                    }
                    if (objData.OptionMandatoryProductCostYN)
                    {
                        checkProductCost.Checked = true;
                    }
                    else
                    {
                        checkProductCost.Checked = false;
                    }
                    if (objData.OptionMandatoryProductQtyYN)
                    {
                        checkProductQty.Checked = true;
                    }
                    else
                    {
                        checkProductQty.Checked = false;
                    }
                    if (objData.OptionMandatoryProductRetailYN)
                    {
                        checkProductRetail.Checked = true;
                    }
                    else
                    {
                        checkProductRetail.Checked = false;
                    }
                    if (objData.OptionMandatoryProductTotalYN)
                    {
                        checkProductTotal.Checked = true;
                    }
                    else
                    {
                        checkProductTotal.Checked = false;
                    }
                    if (objData.OptionDisplayProductValidationMsgYN)
                    {
                        checkProductWarning.Checked = true;
                    }
                    else
                    {
                        checkProductWarning.Checked = false;
                    }
                    if (objData.OptionCancelActionYN)
                    {
                        checkProductCancel.Checked = true;
                    }
                    else
                    {
                        checkProductCancel.Checked = false;
                    }
                }
                else
                {
                    // Every product verification box is disabled first.
                    checkProductVerifySave.Enabled = false;
                    checkProductVerifyExport.Enabled = false;
                    checkProductVerifyReport.Enabled = false;
                    checkProductSku.Enabled = false;
                    checkProductSkuDelete.Enabled = false;
                    checkProductName.Enabled = false;
                    checkProductCost.Enabled = false;
                    checkProductQty.Enabled = false;
                    checkProductRetail.Enabled = false;
                    checkProductTotal.Enabled = false;
                    checkProductWarning.Enabled = false;
                    checkProductCancel.Enabled = false;

                    // All boxes are then unchecked, so a disabled tab never shows stored product
                    // flags.
                    checkVerifyProductInfo.Checked = false;
                    checkProductVerifySave.Checked = false;
                    checkProductVerifyExport.Checked = false;
                    checkProductVerifyReport.Checked = false;
                    checkProductSku.Checked = false;
                    checkProductSkuDelete.Checked = false;
                    checkProductName.Checked = false;
                    checkProductCost.Checked = false;
                    checkProductQty.Checked = false;
                    checkProductRetail.Checked = false;
                    checkProductTotal.Checked = false;
                    checkProductWarning.Checked = false;
                    checkProductCancel.Checked = false;
                }
            }
            catch (Exception e)
            {
                classMisc.displayMessage(e.Message, "Options:SCT Product", true, true);
            }
        }
    }
}
