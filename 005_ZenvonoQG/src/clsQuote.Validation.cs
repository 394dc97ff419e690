/*
 * Validates a quote before it is acted on, checking its sold-to customer fields, its product lines
 * and the settings that an export to a chosen point-of-sale system needs, and it can also show the
 * quote's log. The checks read the quote's own fields and its dsQuote tables, and each check is
 * switched on or off by the options held in objData. The methods share the msg, strExpr and
 * foundRows fields as scratch space and write progress text into panel1. Problems are reported
 * through message boxes or classMisc.displayMessage. Each method catches its own exceptions, so a
 * failure shows a message and the bool checks return false instead of throwing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlServerCe;
using System.Xml.Schema;

using ZENVONO;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
    public partial class clsQuote
    {
        #region ================================================== Prep ==
        #region ViewCustomerInfo
        /// <summary>
        /// Opens the customer information dialog modally, passing this quote to it. After the
        /// dialog closes, the form's orderModifiedYN is copied into ModifiedYN. The validation
        /// below calls this to let the user fill in a missing field.
        /// </summary>
        public void ViewCustomerInfo()
        {
            try
            {
                frmCustInfo CIform = new frmCustInfo(this);
                CIform.ShowDialog();
                // The flag is overwritten, not combined with its old value, so it holds the result
                // of the most recent dialog session only.
                ModifiedYN = CIform.orderModifiedYN;
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here once its flag has been read.
                CIform.Dispose();
                CIform = null;
                return;
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:VCI", true, true);
                return;
            }
        }
        #endregion
        #endregion

        #region ================================================== Validate ==
        /// <summary>
        /// Checks the sold-to fields in a fixed order, and each check runs only when its mandatory
        /// option is on. For most fields a failed check shows a message, opens the customer dialog
        /// and then moves to the next field without checking the same field again. Only a missing
        /// last name returns false. A field that is null throws on Length and ends in the catch,
        /// which also returns false.
        /// </summary>
        public bool validateCustInfo()
        {
            try
            {
                // This status text is not cleared anywhere in this method.
                panel1.Text = "Validating Customer Information !";

                if (SoldToCustomerID.Length == 0 && objData.OptionMandatorySoldToCustIDYN)
                {
                    msg = "Quote requires a Customer ID entry !"; MessageBox.Show(msg, "Validate Customer Information");
                    // The checks go on after the dialog closes, so one call can open the dialog
                    // several times. For example, an empty customer ID and an empty company name,
                    // with both options on, give two messages and two dialogs.
                    ViewCustomerInfo();
                }
                if (SoldToCompanyName.Length == 0 && objData.OptionMandatorySoldToCNameYN)
                {
                    msg = "Quote requires CompanyName !"; MessageBox.Show(msg, "Validate Customer Information");
                    ViewCustomerInfo();
                }
                if (SoldToFirstName.Length == 0 && objData.OptionMandatorySoldToFNameYN)
                {
                    msg = "Quote requires First Name !"; MessageBox.Show(msg, "Validate Customer Information");
                    ViewCustomerInfo();
                }
                // Unlike the other fields, a missing last name stops validation at once and does
                // not open the dialog.
                if (SoldToLastName.Length == 0 && objData.OptionMandatorySoldToLNameYN)
                {
                    msg = "Quote requires Last Name !"; MessageBox.Show(msg, "Validate Customer Information");
                    return false;
                }
                if (SoldToAddress.Length == 0 && objData.OptionMandatorySoldToAddressYN)
                {
                    msg = "Quote requires an Address entry !"; MessageBox.Show(msg, "Validate Customer Information");
                    ViewCustomerInfo();
                }
                if (SoldToCity.Length == 0 && objData.OptionMandatorySoldToCityYN)
                {
                    msg = "Quote requires an City entry !"; MessageBox.Show(msg, "Validate Customer Information");
                    ViewCustomerInfo();
                }
                if (SoldToState.Length == 0 && objData.OptionMandatorySoldToStateYN)
                {
                    msg = "Quote requires an State entry !"; MessageBox.Show(msg, "Validate Customer Information");
                    ViewCustomerInfo();
                }
                if (SoldToZip.Length == 0 && objData.OptionMandatorySoldToZipYN)
                {
                    msg = "Quote requires an Zip entry !"; MessageBox.Show(msg, "Validate Customer Information");
                    ViewCustomerInfo();
                }
                if (SoldToCountry.Length == 0 && objData.OptionMandatorySoldToCountryYN)
                {
                    msg = "Quote requires an Country entry !"; MessageBox.Show(msg, "Validate Customer Information");
                    ViewCustomerInfo();
                }
                if (SoldToPhone1.Length == 0 && objData.OptionMandatorySoldToPhoneYN)
                {
                    msg = "Quote requires an Phone entry !"; MessageBox.Show(msg, "Validate Customer Information");
                    ViewCustomerInfo();
                }
                if (SoldToFax.Length == 0 && objData.OptionMandatorySoldToFaxYN)
                {
                    msg = "Quote requires a Fax entry !"; MessageBox.Show(msg, "Validate Customer Information");
                    ViewCustomerInfo();
                }
                if (SoldToEmail.Length == 0 && objData.OptionMandatorySoldToEmailYN)
                {
                    msg = "Quote requires an E-Mail entry !"; MessageBox.Show(msg, "Validate Customer Information");
                    ViewCustomerInfo();
                }
                // The purchase order is tested here under a sold-to option, even though PO is not
                // a sold-to field.
                if (PO.Length == 0 && objData.OptionMandatorySoldToPOYN)
                {
                    msg = "Quote requires an Purchase Order entry !"; MessageBox.Show(msg, "Validate Customer Information");
                    ViewCustomerInfo();
                }

                // This is reached whenever the last-name check passed, even if fields flagged
                // above are still empty after their dialogs.
                return true; //Ok to proceed
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:ValidateCI", true, true);
                return false;
            }
        }

        /// <summary>
        /// Checks every line in tblOrder against the mandatory-product options and returns whether
        /// the caller may go on. An empty or missing table cancels at once. Non-comment lines with
        /// a blank SKU may be deleted first. Each failing line is counted, and the end of the
        /// method decides whether to cancel, ask the user or carry on.
        /// </summary>
        public bool validateProducts()
        {
            bool YNRet = true;
            try
            {
                // The wait cursor and the status text are reset in the finally block, and that
                // block also runs after the early return below.
                Cursor.Current = Cursors.WaitCursor;
                panel1.Text = "Validating Products !";

                bool goodDataYN = true;

                // The null test comes first, and the || stops there, so Rows is never read on a
                // table that does not exist.
                if (dsQuote.Tables["tblOrder"] == null ||
                    dsQuote.Tables["tblOrder"].Rows.Count == 0)
                {
                    msg = "Quote contains No Products.\nOperation Cancelled !"; 
                    classMisc.displayMessage(msg, "Validate Products", false, false);
                    return false;
                }

                if (objData.OptionDeleteProductSkuYN)
                {
                    // The filter names the columns, while the loop below reads them by position.
                    strExpr = "ProductSku = '' AND CommentRecordYN = false";
                    foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);

                    foreach (DataRow foundRow in foundRows)
                    {
                        // Rows are deleted from the array that Select returned, not from inside a
                        // loop over Rows, so the table's row collection is not changed while it is
                        // being looped over.
                        foundRow.Delete(); 
                    }
                    // AcceptChanges removes the deleted rows from Rows. Without it the loop below
                    // would meet deleted rows, and reading their values throws.
                    dsQuote.Tables["tblOrder"].AcceptChanges();
                }

                string projectName, productSKU, productName;
                double productCost, productRetail, productQty, productTotal;
                bool commentRecordYN;
                foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows)
                {
                    // msg is reset for each line, so one line's error list does not carry into the
                    // next line's message.
                    msg = "";
                    projectName = dr[0].ToString();
                    productSKU = dr[1].ToString();
                    productName = dr[2].ToString();
                    // These direct casts need the cells to hold boxed doubles. A DBNull or another
                    // numeric type throws InvalidCastException, and the catch then returns false.
                    productCost = (double)dr[3];
                    productRetail = (double)dr[6];
                    productQty = (double)dr[8];
                    productTotal = (double)dr[9];
                    // Convert.ToBoolean accepts "True" or "False" here. A DBNull cell becomes an
                    // empty string, which throws FormatException.
                    commentRecordYN = Convert.ToBoolean(dr[22].ToString());

                    msg += "\nProject: " + projectName;
                    msg += "\nSku: " + productSKU;
                    msg += "\nProduct: " + productName;
                    msg += "\nErrors = ";
                    msg += "\n-----------";

                    // Comment lines skip every check. They are never reported, although their
                    // header text was already built above.
                    if (!commentRecordYN)
                    {
                        if (productSKU.Length == 0 && objData.OptionMandatoryProductSkuYN)
                        {
                            msg += "\nSku is empty"; goodDataYN = false;
                        }
                        if (productName.Length == 0 && objData.OptionMandatoryProductNameYN)
                        {
                            msg += "\nProduct Name is empty"; goodDataYN = false;
                        }
                        // These are exact comparisons with zero, so a tiny non-zero value such as
                        // 0.001 passes.
                        if (productQty == 0 && objData.OptionMandatoryProductQtyYN)
                        {
                            msg += "\n0 Qty"; goodDataYN = false;
                        }
                        if (productCost == 0 && objData.OptionMandatoryProductCostYN)
                        {
                            msg += "\n$0.00 Cost Price"; goodDataYN = false;
                        }
                        if (productRetail == 0 && objData.OptionMandatoryProductRetailYN)
                        {
                            msg += "\n$0.00 Retail Price"; goodDataYN = false;
                        }
                        if (productTotal == 0 && objData.OptionMandatoryProductTotalYN)
                        {
                            msg += "\n$0.00 Total Price"; goodDataYN = false;
                        }
                        // A bad line always counts as a failure. Its message is shown only when
                        // the display-message option is on.
                        if (!goodDataYN)
                        {
                            YNRet = false;
                            if (objData.OptionDisplayProductValidationMsgYN)
                                classMisc.displayMessage(msg, "Validate Products", false, false);
                        }
                    }
                    // The per-line flag is reset here so that one bad line does not mark the lines
                    // after it. YNRet keeps the overall failure.
                    goodDataYN = true;
                }

                // When lines fail and the cancel option is on, the method returns false whatever
                // the display option is set to.
                if (!YNRet && objData.OptionCancelActionYN)
                {
                    msg = "Product Validation Errors reported.\nOperation Cancelled !";
                    classMisc.displayMessage(msg, "Validate Products", false, false);
                    YNRet = false;
                }
                else if (!YNRet && objData.OptionDisplayProductValidationMsgYN)
                {
                    // The question is asked only when lines failed, cancel is off and the display
                    // option is on. Answering No leaves YNRet false.
                    msg = "Some Products contain Invalid data !";
                    msg += "\nYou may continue or Cancel the current";
                    msg += "\noperation in order to fix the problems.";
                    msg += "\nPress Yes to Continue";
                    msg += "\nNo to Cancel (the operation)";
                    DialogResult dlgRes = MessageBox.Show(msg, "Validate Products", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgRes == DialogResult.Yes)
                    {
                        YNRet = true;
                    }
                }
                else
                {
                    // With neither option on, no question is asked and the operation goes on.
                    YNRet = true;
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a bad cast from a cell, is shown and counted as a failed
                // validation.
                classMisc.displayMessage(ex.Message, "C_Quote:Validate1", true, true);
                YNRet = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                panel1.Text = "";
            }
            return YNRet;
        }

        /// <summary>
        /// A grid-driven version of the product check. All six checks always run and do not depend
        /// on the mandatory options. Every failing line's message is always shown, and a summary
        /// message ends the run instead of a Yes/No question. The grid's current row is stepped
        /// forward once for each table row as the rows are checked. Deleting blank-SKU lines still
        /// depends on the delete option.
        /// </summary>
        public bool validateProducts(C1TrueDBGrid c1Grid)
        {
            bool YNRet = true;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                panel1.Text = "Validating Products !";

                bool goodDataYN = true;
                // The grid is moved to its first row before the empty-table check and before any
                // rows are deleted.
                c1Grid.MoveFirst();

                if (dsQuote.Tables["tblOrder"] == null ||
                    dsQuote.Tables["tblOrder"].Rows.Count == 0)
                {
                    msg = "Quote contains No Products.\nOperation Cancelled !"; 
                    classMisc.displayMessage(msg, "Validate Products", false, false);
                    return false;
                }

                if (objData.OptionDeleteProductSkuYN)
                {
                    // Same filter as the other overload. Comment lines are kept even when their
                    // SKU is blank.
                    strExpr = "ProductSku = '' AND CommentRecordYN = false";
                    foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);

                    foreach (DataRow foundRow in foundRows)
                    {
                        foundRow.Delete(); 
                    }
                    dsQuote.Tables["tblOrder"].AcceptChanges();
                }

                string projectName, productSKU, productName;
                double productCost, productRetail, productQty, productTotal;
                bool commentRecordYN;
                foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows)
                {
                    // The row reading below uses the same column positions and cast rules as the
                    // other overload, with the same exceptions when a cell type does not match.
                    msg = "";
                    projectName = dr[0].ToString();
                    productSKU = dr[1].ToString();
                    productName = dr[2].ToString();
                    productCost = (double)dr[3];
                    productRetail = (double)dr[6];
                    productQty = (double)dr[8];
                    productTotal = (double)dr[9];
                    commentRecordYN = Convert.ToBoolean(dr[22].ToString());

                    msg += "\nProject: " + projectName;
                    msg += "\nSku: " + productSKU;
                    msg += "\nProduct: " + productName;
                    msg += "\nErrors = ";
                    msg += "\n-----------";

                    if (!commentRecordYN)
                    {
                        // These checks have no option guards, so a zero cost on a line fails here
                        // even where the other overload would accept it.
                        if (productSKU.Length == 0)
                        {
                            msg += "\nSku is empty"; goodDataYN = false;
                        }
                        if (productName.Length == 0)
                        {
                            msg += "\nProduct Name is empty"; goodDataYN = false;
                        }
                        if (productQty == 0)
                        {
                            msg += "\n0 Qty"; goodDataYN = false;
                        }
                        if (productCost == 0)
                        {
                            msg += "\n$0.00 Cost Price"; goodDataYN = false;
                        }
                        if (productRetail == 0)
                        {
                            msg += "\n$0.00 Retail Price"; goodDataYN = false;
                        }
                        if (productTotal == 0)
                        {
                            msg += "\n$0.00 Total Price"; goodDataYN = false;
                        }
                        if (!goodDataYN)
                        {
                            YNRet = false;
                            classMisc.displayMessage(msg, "Validate Products", false, false);
                        }
                    }
                    goodDataYN = true;
                    // MoveNext runs for comment lines too, so the grid takes exactly one step per
                    // table row.
                    c1Grid.MoveNext();
                }
                // The summary is shown in both cases. When every line passes, the user still sees
                // a confirmation.
                if (YNRet)
                {
                    msg = "Records Validated ! No errrors found.";
                    classMisc.displayMessage(msg, "Validate Products", false, false);
                }
                else
                {
                    msg = "Some Products contain Invalid data !";
                    classMisc.displayMessage(msg, "Validate Products", false, false);
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "C_Quote:Validate2", true, true);
                YNRet = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                panel1.Text = "";
            }
            return YNRet;
        }
        #endregion
        #region ================================================== Validate For ISP Export ==
        /// <summary>
        /// Checks the prerequisites for exporting to the named point-of-sale system. The name is
        /// upper-cased and matched against the case labels, so matching ignores letter case. A name
        /// that matches no case leaves YNRet true and passes. A null name throws on ToUpper, and
        /// the catch then returns false.
        /// </summary>
        public bool ValidateRenowareData(string strPOS)
        {
            try
            {
                panel1.Text = "Validating ISP Data !";
                bool YNRet = true;
                int intRet = 0;

                switch (strPOS.ToUpper())
                {
                    case "BISTRACK":
                        string accountID = "";
                        // Reads the option rows selected by this PosID. In each row, column 1
                        // holds the option's name and column 3 holds its value.
                        strExpr = "PosID = 25";
                        foundRows = objData.dsData.Tables["tblPosOptions"].Select(strExpr);
                        foreach (DataRow foundRow in foundRows)
                        {
                            // If several rows carry the same option name, the last one read sets
                            // the value.
                            switch (foundRow[1].ToString())
                            {
                                case "Account ID": accountID = foundRow[3].ToString(); break;
                            }
                        }
                        // An account ID that is missing or empty cancels the export.
                        if (string.IsNullOrEmpty(accountID))
                        {
                            msg = "Bistrack AccountID required. See TAB 'POS' in Options.";
                            msg += "\nOperation Cancelled !";
                            MessageBox.Show(msg, "C_Quote:Validate ISP Export", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            YNRet = false;
                        }
                        break;

                    case "MAINFRAME ASSOCS CONTROLLER SERIES":
                        if (string.IsNullOrEmpty(QuoteID))
                        {
                            msg = "QuoteID required.";
                            msg += "\nOperation Cancelled !";
                            MessageBox.Show(msg, "C_Quote:Validate ISP Export", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            YNRet = false;
                        }
                        break;

                    case "PRISM":
                        bool prismProductNumericYN = true;
                        strExpr = "CommentRecordYN = False";
                        // Only non-comment lines are checked, and column 1 holds the SKU.
                        foundRows = dsQuote.Tables["tblOrder"].Select(strExpr);
                        foreach (DataRow foundRow in foundRows)
                        {
                            string prismSku = foundRow[1].ToString();
                            // A true result counts as a failure. The loop does not stop at the
                            // first bad SKU, so it always scans every line.
                            if (classMisc.testForNonNumericCharacters(prismSku, false, false))
                            {
                                prismProductNumericYN = false;
                            }
                        }
                        if (!prismProductNumericYN)
                        {
                            msg = "Prism POS File contains Product Skus with non-Numeric characters.";
                            msg += "\nOperation Cancelled !";
                            MessageBox.Show(msg, "C_Quote:Validate ISP Export", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            YNRet = false;
                            // Breaking here leaves the switch, so the customer ID check below is
                            // skipped once a SKU has failed.
                            break;
                        }

                        // An empty customer ID is allowed. Only a non-empty ID is tested for
                        // non-numeric characters.
                        if (!string.IsNullOrEmpty(QuoteSoldToCustomerID) && classMisc.testForNonNumericCharacters(QuoteSoldToCustomerID, false, false))
                        {
                            msg = "Prism POS SoldTo CustomerID cannot contain non-Numeric characters";
                            msg += "\nOperation Cancelled !";
                            MessageBox.Show(msg, "C_Quote:Validate ISP Export", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            YNRet = false;
                        }
                        break;

                    case "QUICKBOOKS2013":
                        string salesIncomeAccount = "";
                        string inventoryAssetAccount = "";
                        string costOfGoodsSoldAccount = "";
                        string salesTaxVendor = "";
                        string salesTaxLiabilityAccount = "";
                        string salesTaxInventoryItem = "";
                        string salesTaxCode = "";
                        strExpr = "PosID = 51";
                        foundRows = objData.dsData.Tables["tblPosOptions"].Select(strExpr);
                        // Option values are picked out by their exact name. An option row whose
                        // name matches no label here is ignored.
                        foreach (DataRow foundRow in foundRows)
                        {
                            switch (foundRow[1].ToString())
                            {
                                case "Sales Income Account": salesIncomeAccount = foundRow[3].ToString(); break;
                                case "Inventory Asset Account": inventoryAssetAccount = foundRow[3].ToString(); break;
                                case "Cost Of Goods Sold Account": costOfGoodsSoldAccount = foundRow[3].ToString(); break;
                                case "Sales Tax Vendor": salesTaxVendor = foundRow[3].ToString(); break;
                                case "Sales Tax Liability Account": salesTaxLiabilityAccount = foundRow[3].ToString(); break;
                                case "Sales Tax Inventory Item": salesTaxInventoryItem = foundRow[3].ToString(); break;
                                case "Sales Tax Code": salesTaxCode = foundRow[3].ToString(); break;
                            }
                        }
                        // All seven values must be non-empty. Any one missing cancels the export
                        // with the same message.
                        if (string.IsNullOrEmpty(salesIncomeAccount) || string.IsNullOrEmpty(inventoryAssetAccount) || string.IsNullOrEmpty(costOfGoodsSoldAccount) ||
                            string.IsNullOrEmpty(salesTaxVendor) || string.IsNullOrEmpty(salesTaxLiabilityAccount) ||
                            string.IsNullOrEmpty(salesTaxInventoryItem) || string.IsNullOrEmpty(salesTaxCode))
                        {
                            msg = "1 or more QuickBook 2013 Options are not filled in.";
                            msg += "\nAll Fields are required in order to Export.";
                            msg += "\nSee TAB 'POS' in Options.";
                            msg += "\nOperation Cancelled !";
                            MessageBox.Show(msg, "C_Quote:Validate ISP Export", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            YNRet = false;
                            break;
                        }

                        // The estimator name is checked only after every option has passed.
                        if (string.IsNullOrEmpty(QuoteEstimatorName))
                        {
                            msg = "Estimator Name required.";
                            msg += "\nOperation Cancelled !";
                            MessageBox.Show(msg, "C_Quote:Validate ISP Export", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            YNRet = false;
                        }
                        break;

                    case "SILK DIMENSIONS":
                    case "SILK DIMENSIONS2":
                        // The name is checked after classMisc.formatFileName has reformatted it,
                        // so its length and characters are measured on the reformatted result.
                        string fileName = classMisc.formatFileName(FileName, true, true);
                        // Length is checked first, so an empty name or a name of nine or more
                        // characters fails before its characters are looked at.
                        if (string.IsNullOrEmpty(fileName) || fileName.Length > 8)
                        {
                            msg = "Silk POS File Name must contain 1 to 8 NUMERIC characters with no leading 0's.";
                            msg += "\nOperation Cancelled !";
                            MessageBox.Show(msg, "C_Quote:Validate ISP Export", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            YNRet = false;
                            break;
                        }

                        // intRet counts the character positions from zero, so the check for a
                        // leading 0 applies only to the first character. For example, "10" passes,
                        // while "01" and "1a" both fail.
                        char[] fnChars = fileName.ToCharArray();
                        foreach (char fnChar in fnChars)
                        {
                            // YNRet starts out true and only ever moves to false in this loop, so
                            // a single bad character fails the whole name.
                            if (fnChar < '0' || fnChar > '9') YNRet = false;
                            if (intRet == 0 && fnChar == '0') YNRet = false;
                            intRet++;
                        }
                        // The message here is the same as the length message except that it drops
                        // the Silk prefix.
                        if (!YNRet)
                        {
                            msg = "File Name must contain 1 to 8 NUMERIC characters with no leading 0's.";
                            msg += "\nOperation Cancelled !";
                            MessageBox.Show(msg, "C_Quote:Validate ISP Export", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            YNRet = false;
                            break;
                        }
                        break;
                }
                return YNRet;
            }
            catch(Exception ex)
            {
                // An exception, for example when tblPosOptions or tblOrder is missing, is shown
                // and treated as a failed validation.
                classMisc.displayMessage(ex.Message, "C_Quote:Val ISP", true, true);
                return false;
            }
        }
        #endregion

        #region ================================================== Logs ==
        #region viewLogFile
        /// <summary>
        /// Shows the quote's log in a modal viewer when tblQuoteLog has rows, using the text that
        /// parseBody returns. When the table is empty, it tells the user that no log exists yet.
        /// </summary>
        public void viewLogFile()
        {
            try
            {
                // If tblQuoteLog is missing, reading Rows throws, and the catch below shows the
                // exception in a plain message box.
                if(dsQuote.Tables["tblQuoteLog"].Rows.Count > 0)
                {
                    string strLog = parseBody();
                    frmViewLog LogForm = new frmViewLog(strLog, "Quote");
                    LogForm.ShowDialog();
                    // The viewer is disposed only after ShowDialog returns, so its resources are
                    // released once the user closes it.
                    LogForm.Dispose();
                    LogForm = null;
                }
                else
                {
                    string strNoLog = "No Log yet exists.\nOperation Cancelled !";
                    MessageBox.Show(strNoLog, "View Log");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "C_Quote:View Log");
            }
        }
        #endregion
        #endregion
    }
}
