/*
 * Writes the current quote held in objQuote, together with the enabled rows of tblExportRecords,
 * to import files in three layouts: a quoted comma-separated order file, a slash-prefixed
 * comma-separated quote file, and a fixed-width text file. Each exporter sets the wait cursor and
 * opens a StreamWriter that overwrites its target in strDestinationFolder. It then writes header
 * lines, one line per export row, and in the second layout a closing summary line. Text fields
 * pass through objMisc.testStringForCommas and, where a width applies, objMisc.testStringLength
 * before they go into a line. The class fields strExpr, foundRows and strMsg are shared scratch
 * state that each method overwrites, and any exception becomes a false return after the finally
 * block restores the cursor and closes the writer, so a partly written file can remain.
 */
using System.Data;
using System.IO;
using System;
using System.Windows.Forms;

namespace Zenvono.QG
{
    public partial class clsExport
    {
        /// <summary>
        /// Builds a file always named Order.txt in the destination folder with one H header, one B
        /// bill-to and one S ship-to record. It then writes a C record for each enabled header row
        /// and a D record for each enabled product row, and returns true on success or false after
        /// reporting an exception.
        /// </summary>
        private bool ExportToSage(string strDestinationFolder, string strFileName)
        {
            // Stays 0 throughout; it fills several numeric slots of the H record.
            int iProductVendor = 0;
            long iCount = 0;

            string strBlank = "";

            string strInvoiceNo = "";
            // The same record number is stamped on every line written, so all records belong to
            // one order.
            string strRecord = "0000000001";
            DataTable objTable;
            StreamWriter objStreamWriter = null;

            string strCustomerNo, strCustomerName, strInvoiceDate, strPO, strEstimator;
            int iMonth;
            string strMonth;
            int iDay;
            string strDay;
            string strBillToAddress1, strBillToCity, strBillToState, strBillToZip, strBillToCountry, strBillToPhone, strBillToFax, strBillToEmail, strBillToName;

            string strShipToAddress1, strShipToCity, strShipToState, strShipToZip, strShipToCountry, strShipToPhone, strShipToFax, strShipToEmail, strShipToName;

            string description, sku, origSku, vendor, memo, itemTaxable, lineTaxable, inventory;
            bool isHeader, taxable, rowTaxable, normallyStocked;
            double rowTotalPrice, rowUnitPrice, rowPrice;
            int startIndex;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The country lookups below need tblCountries with Name and ShortName columns; the
                // table is created empty here when the shared data set lacks it and is filled by
                // the next step.
                if (objDS.Tables["tblCountries"] == null)
                {
                    objTable = new DataTable("tblCountries");
                    objTable.Columns.Add(new DataColumn("Name", typeof(string)));
                    objTable.Columns.Add(new DataColumn("ShortName", typeof(string)));
                    objDS.Tables.Add(objTable);
                }

                // Populate_Countries runs only when the table has no rows, so a list loaded
                // earlier is reused as it stands.
                if (objDS.Tables["tblCountries"].Rows.Count == 0)
                {
                    Populate_Countries();
                }

                // Append is false, so an existing Order.txt is overwritten; a missing folder makes
                // the constructor throw, and the method returns false.
                objStreamWriter = new StreamWriter(strDestinationFolder + @"\Order.txt", false);

                strCustomerNo = objQuote.QuoteSoldToCustomerID;
                strCustomerNo = objMisc.testStringForCommas(strCustomerNo);

                strCustomerName = objQuote.QuoteSoldToCompanyName;

                // A quote with no company name falls back to first and last name joined by a
                // space; with both of those empty, the name is a single space.
                if (string.IsNullOrEmpty(strCustomerName))
                {
                    strCustomerName = objQuote.QuoteSoldToFirstName + " " + objQuote.QuoteSoldToLastName;
                }

                strCustomerName = objMisc.testStringForCommas(strCustomerName);

                strInvoiceDate = "";

                strMonth = "00";

                // Month and day are zero-padded to two digits, so month 3 and day 5 give 03/05
                // followed by the four-digit year; the date is the moment of export, not a value
                // from the quote.
                iMonth = DateTime.Now.Month;

                if (iMonth < 10)
                {
                    strMonth = "0" + iMonth.ToString();
                }
                else
                {
                    strMonth = iMonth.ToString();
                }

                strDay = "00";

                iDay = DateTime.Now.Day;

                if (iDay < 10)
                {
                    strDay = "0" + iDay.ToString();
                }
                else
                {
                    strDay = iDay.ToString();
                }

                strInvoiceDate = strMonth + "/" + strDay + "/" + DateTime.Now.Year.ToString();

                strPO = objQuote.QuotePO;
                strPO = objMisc.testStringForCommas(strPO);

                strEstimator = objQuote.QuoteEstimatorName;
                strEstimator = objMisc.testStringForCommas(strEstimator);

                // Header Record //

                strInvoiceNo = string.Format("\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",{6},{7},{8},{9},{10},{11},{12},\"{13}\",\"{14}\",{15},{16},\"{17}\",{18},{19},\"{20}\",{21},\"{22}\",{23},{24},\"{25}\",{26},{27},\"{28}\",{29},{30},{31},{32},\"{33}\",{34},{35},\"{36}\",{37},\"{38}\",{39},\"{40}\",\"{41}\",\"{42}\",\"{43}\",{44},{45},{46},{47},{48},\"{49}\"",
                        "H", strRecord, "Q", strCustomerNo, strCustomerName, strInvoiceDate, strPO, strBlank, strBlank, strEstimator, "0.00000", strBlank, strBlank, "0", "0", iProductVendor, iProductVendor, "0", iProductVendor, iProductVendor, "0", "0.00000", "0", iProductVendor, iProductVendor, "0", iProductVendor, iProductVendor, "0", "0.00000", strBlank, strBlank, strBlank, "000000", strBlank, strBlank, "0000", strBlank, "0", "0.00000", "0000", "0000", "0000", "0000", strBlank, strBlank, strBlank, strBlank, strBlank, "0000/00/00"
                    );

                // The H record quotes text fields and leaves numeric ones bare; constants such as
                // 0.00000, 0000 and 0000/00/00 fill slots this export supplies no data for.
                objStreamWriter.WriteLine(strInvoiceNo);

                strBillToAddress1 = objQuote.QuoteSoldToAddress;
                strBillToAddress1 = objMisc.testStringForCommas(strBillToAddress1);

                strBillToCity = objQuote.QuoteSoldToCity;
                strBillToCity = objMisc.testStringForCommas(strBillToCity);

                strBillToState = objQuote.QuoteSoldToState;
                strBillToState = objMisc.testStringForCommas(strBillToState);

                strBillToZip = objQuote.QuoteSoldToZip;
                strBillToZip = objMisc.testStringForCommas(strBillToZip);

                strBillToCountry = "";
                string strSoldToCountryName = objQuote.QuoteSoldToCountry;
                // The country name is matched against the Name column of tblCountries, with single
                // quotes doubled to stay valid inside the Select expression, so Côte d'Ivoire is
                // searched as 'Côte d''Ivoire'; a null name is searched as an empty string.
                strExpr = "Name = '" + (strSoldToCountryName ?? "").Replace("'", "''") + "'";
                foundRows = objDS.Tables["tblCountries"].Select(strExpr);

                // Column 1 is ShortName; with several matches the last one wins, and with none the
                // country stays empty.
                foreach (DataRow dr in foundRows)
                {
                    strBillToCountry = dr[1].ToString();
                }

                strBillToCountry = objMisc.testStringForCommas(strBillToCountry);
                // The short country name is then passed to testStringLength with a limit of 3.
                strBillToCountry = objMisc.testStringLength(strBillToCountry, 3);

                strBillToPhone = objQuote.QuoteSoldToPhone;
                strBillToPhone = objMisc.testStringForCommas(strBillToPhone);

                strBillToFax = objQuote.QuoteSoldToFax;
                strBillToFax = objMisc.testStringForCommas(strBillToFax);

                strBillToEmail = objQuote.QuoteSoldToEmail;
                strBillToEmail = objMisc.testStringForCommas(strBillToEmail);

                strBillToName = objQuote.QuoteSoldToFirstName + " " + objQuote.QuoteSoldToLastName;
                strBillToName = objMisc.testStringForCommas(strBillToName);

                // B Record //
                strInvoiceNo = string.Format("\"{0}\",\"{1}\",\"{2}\",{3},\"{4}\",{5},{6},{7},\"{8}\",\"{9}\",\"{10}\",\"{11}\",\"{12}\",{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27},\"{28}\",{29},\"{30}\",{31},\"{32}\"",
                    "B", strRecord, strCustomerName, strBlank, strBillToAddress1, strBlank, strBlank, strBlank, strBillToCity, strBillToState, strBillToZip, strBillToCountry, strBillToPhone, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, "01", strBlank, strEstimator, strBlank, "0"
                    );

                // B and S records share one layout and differ only in the record letter, the
                // address source and the last field, 0 for bill-to and 1 for ship-to; both carry
                // the customer name computed above, not the contact name.
                objStreamWriter.WriteLine(strInvoiceNo);

                strShipToAddress1 = objQuote.QuoteShipToAddress;
                strShipToAddress1 = objMisc.testStringForCommas(strShipToAddress1);

                strShipToCity = objQuote.QuoteShipToCity;
                strShipToCity = objMisc.testStringForCommas(strShipToCity);

                strShipToState = objQuote.QuoteShipToState;
                strShipToState = objMisc.testStringForCommas(strShipToState);

                strShipToZip = objQuote.QuoteShipToZip;
                strShipToZip = objMisc.testStringForCommas(strShipToZip);

                strShipToCountry = "";
                string strShipToCountryName = objQuote.QuoteShipToCountry;
                strExpr = "Name = '" + (strShipToCountryName ?? "").Replace("'", "''") + "'";
                // Same lookup as for the bill-to country, this time with the ship-to country name.
                foundRows = objDS.Tables["tblCountries"].Select(strExpr);

                foreach (DataRow dr in foundRows)
                {
                    strShipToCountry = dr[1].ToString();
                }

                strShipToCountry = objMisc.testStringForCommas(strShipToCountry);
                strShipToCountry = objMisc.testStringLength(strShipToCountry, 3);

                strShipToPhone = objQuote.QuoteShipToPhone;
                strShipToPhone = objMisc.testStringForCommas(strShipToPhone);

                strShipToFax = objQuote.QuoteShipToFax;
                strShipToFax = objMisc.testStringForCommas(strShipToFax);

                strShipToEmail = objQuote.QuoteShipToEmail;
                strShipToEmail = objMisc.testStringForCommas(strShipToEmail);

                strShipToName = objQuote.QuoteShipToFirstName + " " + objQuote.QuoteShipToLastName;
                strShipToName = objMisc.testStringForCommas(strShipToName);

                // S Record //
                strInvoiceNo = string.Format("\"{0}\",\"{1}\",\"{2}\",{3},\"{4}\",{5},{6},{7},\"{8}\",\"{9}\",\"{10}\",\"{11}\",\"{12}\",{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27},\"{28}\",{29},\"{30}\",{31},\"{32}\"",
                    "S", strRecord, strCustomerName, strBlank, strShipToAddress1, strBlank, strBlank, strBlank, strShipToCity, strShipToState, strShipToZip, strShipToCountry, strShipToPhone, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, strBlank, "01", strBlank, strEstimator, strBlank, "1"
                    );

                objStreamWriter.WriteLine(strInvoiceNo);

                // Only rows whose DisabledYN column is False are exported; the shared foundRows
                // field now holds them, and the loop walks that array.
                strExpr = "DisabledYN = False";
                foundRows = tblExportRecords.Select(strExpr);

                foreach (DataRow dr in foundRows)
                {
                    description = dr[2].ToString();
                    description = objMisc.testStringForCommas(description);

                    // Column 22 flags a section header. Convert.ToBoolean accepts True or False
                    // text in any case; a DBNull cell becomes an empty string, which throws
                    // FormatException, stops the export and returns false.
                    isHeader = Convert.ToBoolean(dr[22].ToString());

                    if (isHeader)
                    {
                        // C Record //
                        strInvoiceNo = string.Format("\"{0}\",\"{1}\",\"{2}\"", "C", strRecord, description);

                        // A header row becomes a C record carrying only its description.
                        objStreamWriter.WriteLine(strInvoiceNo);
                    }
                    else
                    {
                        // Defaults for a row with no vendor prefix or with flags off: vendor 00
                        // and all three indicator fields 0.
                        sku = "";
                        vendor = "00";
                        itemTaxable = "0";
                        lineTaxable = "0";
                        inventory = "0";

                        origSku = dr[1].ToString();

                        // These casts unbox directly, so columns 3, 6 and 61 must hold double
                        // values; a DBNull or a value of another numeric type throws
                        // InvalidCastException.
                        rowTotalPrice = (double)dr[3];
                        rowUnitPrice = (double)dr[6];

                        memo = dr[7].ToString();

                        taxable = Convert.ToBoolean(dr[42].ToString());
                        rowTaxable = Convert.ToBoolean(dr[43].ToString());
                        normallyStocked = Convert.ToBoolean(dr[49].ToString());

                        rowPrice = (double)dr[61];

                        startIndex = -1;
                        // The stored code is split at its first underscore into vendor and item,
                        // so ABC_12_7 gives vendor ABC and sku 12_7; a code without an underscore
                        // is used whole with vendor 00.
                        startIndex = origSku.IndexOf("_");

                        if (startIndex == -1)
                        {
                            sku = origSku;
                        }
                        else
                        {
                            vendor = origSku.Substring(0, startIndex);
                            sku = origSku.Substring(startIndex + 1, origSku.Length - (startIndex + 1));
                        }

                        sku = objMisc.testStringForCommas(sku);
                        vendor = objMisc.testStringForCommas(vendor);
                        memo = objMisc.testStringForCommas(memo);

                        // Each true flag becomes 1 in its D field: column 42 for item taxable, 43
                        // for line taxable and 49 for normally stocked.
                        if (taxable)
                        {
                            itemTaxable = "1";
                        }

                        if (rowTaxable)
                        {
                            lineTaxable = "1";
                        }

                        if (normallyStocked)
                        {
                            inventory = "1";
                        }

                        // D Record //
                        strInvoiceNo = string.Format(
                            "\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",{6:#.00000},{7:#.00000},{8},{9},{10},{11},{12:#.00000},{13:#.00000},{14},{15},\"{16}\",\"{17}\",{18},{19},{20},{21}",
                            "D", strRecord, vendor, sku, description, memo, rowPrice, rowPrice, "0.00000", "1.00000", "0.00000", "0.00000", rowUnitPrice, rowTotalPrice, "0.00000", "0.00000", "0000/00/00", "0000/00/00", itemTaxable, lineTaxable, inventory, "0"
                            );

                        // The custom format #.00000 prints five decimals with no leading zero, so
                        // 12.5 becomes 12.50000, 0.5 becomes .50000 and 0 becomes .00000, using
                        // the current culture's separator. rowPrice from column 61 fills both
                        // price slots, followed later by unit price from column 6 and total from
                        // column 3.
                        objStreamWriter.WriteLine(strInvoiceNo);
                    }

                    iCount = iCount + 1;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Lines written before the failure stay in Order.txt; the caller learns of the
                // failure only through the false return.
                objMisc.displayMessage(ex.Message, "C_Export:Sage", true, true);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;

                // The writer is null when the exception came before the file was opened; otherwise
                // closing here flushes buffered lines, so partial output reaches disk.
                if (objStreamWriter != null)
                {
                    objStreamWriter.Close();
                    objStreamWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// Asks for a quote number and a sales account number, then writes strFileName.csv with one
        /// QTEHDR line, one QTELI line per enabled export row and a closing QTESUM line with tax
        /// totals and addresses. Every line starts with a slash field, and the method returns false
        /// without creating a file when either number is out of range.
        /// </summary>
        private bool ExportToSage2013(string strDestinationFolder, string strFileName)
        {
            int iQuote = 1;
            int iSalesAccount = 1;

            long iCount = 0;

            string strNull = "";

            string strLine = "";
            string strLong = "";
            string strSage3Descr = "";
            string strSage4Descr = "";
            string strTmpSku = "";

            string strSageVendorCode;
            string strSageItem;
            string strManufacturer;
            int indexOfChar;

            StreamWriter objStreamWriter = null;

            frmNumericInput frmfrmNumericInput;

            try
            {
                frmfrmNumericInput = new frmNumericInput("Enter Quote Number", false);
                frmfrmNumericInput.ShowDialog();
                // Math.Truncate drops the fraction before the cast, so 12.9 becomes 12 and 0.5
                // becomes 0, which the range check then rejects.
                iQuote = (int)Math.Truncate(frmfrmNumericInput.dblValue);
                frmfrmNumericInput.Dispose();

                // Out-of-range values stop the export before any file is created; the finally
                // block still runs but finds no writer to close.
                if ((iQuote < 1) || (iQuote > 999999))
                {
                    strMsg = "Invalid Quote Number. Valid values = 1-999999.\nOperation Cancelled !";
                    MessageBox.Show(strMsg, "Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                frmfrmNumericInput = new frmNumericInput("Enter Sales Account Number", false);
                frmfrmNumericInput.ShowDialog();
                iSalesAccount = (int)Math.Truncate(frmfrmNumericInput.dblValue);
                frmfrmNumericInput.Dispose();

                // The sales account must be 1 to 999; it is written into every product line.
                if ((iSalesAccount < 1) || (iSalesAccount > 999))
                {
                    strMsg = "Invalid Sales Account Number. Valid values = 1-999.\nOperation Cancelled !";
                    MessageBox.Show(strMsg, "Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                Cursor.Current = Cursors.WaitCursor;

                // Here the name comes from strFileName with .csv appended, and any existing file
                // is overwritten.
                objStreamWriter = new StreamWriter(strDestinationFolder + @"\" + strFileName + ".csv", false);

                //HDR

                string strSageCustomerNo = objQuote.QuoteSoldToCustomerID;
                strSageCustomerNo = objMisc.testStringForCommas(strSageCustomerNo);
                // The customer ID gets a testStringLength limit of 12, and the quote description a
                // limit of 20.
                strSageCustomerNo = objMisc.testStringLength(strSageCustomerNo, 12);

                string strSageDescr = objQuote.Quote_Description;
                strSageDescr = objMisc.testStringForCommas(strSageDescr);
                strSageDescr = objMisc.testStringLength(strSageDescr, 20);

                string strQuoteDate = "";

                string strQMonth = "00";

                // Same zero-padding as in the first exporter: month 3 and day 5 give 03/05
                // followed by the four-digit year.
                int iMonth = DateTime.Now.Month;

                if (iMonth < 10)
                {
                    strQMonth = "0" + iMonth.ToString();
                }
                else
                {
                    strQMonth = iMonth.ToString();
                }

                string strQDay = "00";

                int iDay = DateTime.Now.Day;

                if (iDay < 10)
                {
                    strQDay = "0" + iDay.ToString();
                }
                else
                {
                    strQDay = iDay.ToString();
                }

                strQuoteDate = strQMonth + "/" + strQDay + "/" + DateTime.Now.Year.ToString();

                string strSageTaxed = "Y";
                double dblTotalTax = 0;
                // The header taxed flag is Y unless the category 1 tax total over tblExportRecords
                // is exactly 0; categories 2 and 3 are not consulted here.
                dblTotalTax = objQuote.CalculateTotalTax(1, tblExportRecords);

                if (dblTotalTax == 0)
                {
                    strSageTaxed = "N";
                }

                strLine = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17}",
                "/", "QTEHDR", strSageCustomerNo, "O", iQuote.ToString(), strSageDescr, strQuoteDate, strNull, strNull, strNull, strNull, strNull, "O", "0", strSageTaxed, "0", "0", "0");

                // QTEHDR carries the slash marker, the customer, O, the quote number, the
                // description and the date; the empty and zero fields are fixed placeholders.
                objStreamWriter.WriteLine(strLine);

                strExpr = "DisabledYN = False";
                // foundRows is reassigned inside the loop for the product lookup, but foreach
                // already holds the array selected here, so the iteration is unaffected.
                foundRows = tblExportRecords.Select(strExpr);

                foreach (DataRow dr in foundRows)
                {
                    // Continuation text is set only for long descriptions, so both parts are
                    // cleared for each row; otherwise a short description would carry the previous
                    // row's overflow.
                    strSage3Descr = "";
                    strSage4Descr = "";

                    bool bolHeader = Convert.ToBoolean(dr[22].ToString());

                    if (bolHeader)
                    {
                        strLong = dr[2].ToString();
                        strLong = objMisc.testStringForCommas(strLong);

                        // Descriptions longer than 28 characters are split into up to three parts.
                        // The remainder starts at index 27, and the first part is passed to
                        // testStringLength with a limit of 28. A 60-character text gives a
                        // 33-character remainder, which is over 28, so the third part starts at
                        // its index 27 and holds 6 characters.
                        if (strLong.Length > 28)
                        {
                            strSage3Descr = strLong.Substring(27);
                            strLong = objMisc.testStringLength(strLong, 28);
                        }

                        if (strSage3Descr.Length > 28) { strSage4Descr = strSage3Descr.Substring(27); }

                        strSage4Descr = objMisc.testStringLength(strSage4Descr, 28);
                        strSage3Descr = objMisc.testStringLength(strSage3Descr, 28);

                        // A header row becomes a V line holding only its description parts.
                        strLine = string.Format("{0},{1},{2},{3},{4},{5}", "/", "QTELI", "V", strLong, strSage3Descr, strSage4Descr);

                        objStreamWriter.WriteLine(strLine);
                    }
                    else // Is Product
                    {
                        // The taxed flag is reset to Y for each product and set to N when column
                        // 42 is false. After the loop it keeps the last product row's value, or
                        // the header value when no product row exists, and that decides whether
                        // tax is summed for QTESUM.
                        strSageTaxed = "Y";

                        strSageVendorCode = dr[1].ToString();

                        double decRowTotalPrice = (double)dr[6];
                        string strSageQty = dr[7].ToString();
                        string strSageUnits = dr[24].ToString();

                        bool bolTempTaxable = Convert.ToBoolean(dr[42].ToString());

                        double decProductRowDiscount = (double)dr[50];

                        double decAdjustedPrice = (double)dr[61];

                        // The unit price written is column 6 less the row discount in column 50,
                        // so 100 minus 15 gives 85. These doubles use default formatting, so 85
                        // prints as 85 and 12.5 as 12.5, with the current culture's separator.
                        double decSageUnitPrice = decRowTotalPrice - decProductRowDiscount;

                        if (!bolTempTaxable)
                        {
                            strSageTaxed = "N";
                        }

                        // The code is passed through format_string, and the result is matched
                        // against the Sku column of tblProducts in the quote's own data set.
                        strTmpSku = objMisc.format_string(strSageVendorCode, 1);

                        strExpr = "Sku = '" + strTmpSku + "'";
                        foundRows = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);

                        // When no product row matches, an N line is written with description and
                        // prices but no item code.
                        if (foundRows.Length == 0)
                        {
                            strLong = dr[2].ToString();
                            strLong = objMisc.testStringForCommas(strLong);

                            if (strLong.Length > 28)
                            {
                                strSage3Descr = strLong.Substring(27);
                                strLong = objMisc.testStringLength(strLong, 28);
                            }

                            if (strSage3Descr.Length > 28) { strSage4Descr = strSage3Descr.Substring(27); }

                            strSage4Descr = objMisc.testStringLength(strSage4Descr, 28);
                            strSage3Descr = objMisc.testStringLength(strSage3Descr, 28);

                            strLine = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}", "/", "QTELI", "N", strLong, strSage3Descr, strSage4Descr, decAdjustedPrice, decRowTotalPrice, decProductRowDiscount, decSageUnitPrice, iSalesAccount, strSageTaxed);

                            objStreamWriter.WriteLine(strLine);
                        }
                        else
                        {
                            strLong = dr[2].ToString();
                            strLong = objMisc.testStringForCommas(strLong);

                            if (strLong.Length > 28)
                            {
                                strSage3Descr = strLong.Substring(27);
                                strLong = objMisc.testStringLength(strLong, 28);
                            }

                            if (strSage3Descr.Length > 28) { strSage4Descr = strSage3Descr.Substring(27); }

                            strSage4Descr = objMisc.testStringLength(strSage4Descr, 28);
                            strSage3Descr = objMisc.testStringLength(strSage3Descr, 28);

                            indexOfChar = -1;
                            indexOfChar = strSageVendorCode.IndexOf("_");

                            if (indexOfChar == -1)
                            {
                                strSageVendorCode = objMisc.testStringForCommas(strSageVendorCode);
                                strSageVendorCode = objMisc.testStringLength(strSageVendorCode, 10);

                                strLine = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12}", "/", "QTELI", "I", strSageVendorCode, strLong, strSage3Descr, strSage4Descr, decAdjustedPrice, decRowTotalPrice, decProductRowDiscount, decSageUnitPrice, iSalesAccount, strSageTaxed);

                                objStreamWriter.WriteLine(strLine);
                            }
                            else
                            {
                                // A matched code with an underscore becomes a P line. The part
                                // before the first underscore is the manufacturer (limit 12) and
                                // the rest is the item (limit 20), and the units from column 24
                                // are appended.
                                strSageItem = "";
                                strManufacturer = "";

                                strManufacturer = strSageVendorCode.Substring(0, indexOfChar);
                                strSageItem = strSageVendorCode.Substring(indexOfChar + 1, strSageVendorCode.Length - (indexOfChar + 1));

                                strSageItem = objMisc.testStringForCommas(strSageItem);
                                strSageItem = objMisc.testStringLength(strSageItem, 20);

                                strManufacturer = objMisc.testStringForCommas(strManufacturer);
                                strManufacturer = objMisc.testStringLength(strManufacturer, 12);

                                strSageUnits = objMisc.testStringForCommas(strSageUnits);
                                strSageUnits = objMisc.testStringLength(strSageUnits, 1000);

                                strLine = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14}", "/", "QTELI", "P", strSageItem, strLong, strSage3Descr, strSage4Descr, decAdjustedPrice, decRowTotalPrice, decProductRowDiscount, decSageUnitPrice, iSalesAccount, strSageTaxed, strManufacturer, strSageUnits);

                                objStreamWriter.WriteLine(strLine);
                            }
                        }
                    }

                    // Counts every enabled row, headers included; the total goes into the log
                    // entry.
                    iCount = iCount + 1;
                }
                double Tax1 = 0;
                double Tax2 = 0;
                double Tax3 = 0;
                // The three tax names come from objData and each gets a testStringLength limit of
                // 4.
                string strTax1ID = objData.Tax1Name;
                string strTax2ID = objData.Tax2Name;
                string strTax3ID = objData.Tax3Name;
                string companyName = objQuote.QuoteSoldToCompanyName;
                string streetAddress = objQuote.QuoteSoldToAddress;
                string cityAddress = objQuote.QuoteSoldToCity;
                string stateAddress = objQuote.QuoteSoldToState;
                string zipAddress = objQuote.QuoteSoldToZip;
                string shipCompanyName = objQuote.QuoteShipToCompanyName;
                string shipStreetAddress = objQuote.QuoteShipToAddress;
                string shipCityAddress = objQuote.QuoteShipToCity;
                string shipStateAddress = objQuote.QuoteShipToState;
                string shipZipAddress = objQuote.QuoteShipToZip;
                string shipPhone = objQuote.QuoteShipToPhone;
                string shipEmail = objQuote.QuoteShipToEmail;

                // Empty company names fall back to first and last name, separately for sold-to and
                // ship-to.
                if (string.IsNullOrEmpty(companyName)) { companyName = objQuote.QuoteSoldToFirstName + " " + objQuote.QuoteSoldToLastName; }

                if (string.IsNullOrEmpty(shipCompanyName)) { shipCompanyName = objQuote.QuoteShipToFirstName + " " + objQuote.QuoteShipToLastName; }

                // Tax amounts for categories 1 to 3 are computed only when the flag is Y, so all
                // three stay 0 when the last product row was untaxed.
                if (strSageTaxed == "Y")
                {
                    Tax1 = objQuote.CalculateTotalTax(1, tblExportRecords);
                    Tax2 = objQuote.CalculateTotalTax(2, tblExportRecords);
                    Tax3 = objQuote.CalculateTotalTax(3, tblExportRecords);
                }

                strTax1ID = objMisc.testStringForCommas(strTax1ID);
                strTax1ID = objMisc.testStringLength(strTax1ID, 4);

                strTax2ID = objMisc.testStringForCommas(strTax2ID);
                strTax2ID = objMisc.testStringLength(strTax2ID, 4);

                strTax3ID = objMisc.testStringForCommas(strTax3ID);
                strTax3ID = objMisc.testStringLength(strTax3ID, 4);

                companyName = objMisc.testStringForCommas(companyName);
                companyName = objMisc.testStringLength(companyName, 40);

                streetAddress = objMisc.testStringForCommas(streetAddress);
                streetAddress = objMisc.testStringLength(streetAddress, 40);

                cityAddress = objMisc.testStringForCommas(cityAddress);
                cityAddress = objMisc.testStringLength(cityAddress, 40);

                stateAddress = objMisc.testStringForCommas(stateAddress);
                // States get a limit of 2 and zip codes a limit of 10, the same as the ship-to
                // fields below.
                stateAddress = objMisc.testStringLength(stateAddress, 2);

                zipAddress = objMisc.testStringForCommas(zipAddress);
                zipAddress = objMisc.testStringLength(zipAddress, 10);

                shipCompanyName = objMisc.testStringForCommas(shipCompanyName);
                shipCompanyName = objMisc.testStringLength(shipCompanyName, 40);

                shipStreetAddress = objMisc.testStringForCommas(shipStreetAddress);
                shipStreetAddress = objMisc.testStringLength(shipStreetAddress, 40);

                shipCityAddress = objMisc.testStringForCommas(shipCityAddress);
                shipCityAddress = objMisc.testStringLength(shipCityAddress, 40);

                shipStateAddress = objMisc.testStringForCommas(shipStateAddress);
                shipStateAddress = objMisc.testStringLength(shipStateAddress, 2);

                shipZipAddress = objMisc.testStringForCommas(shipZipAddress);
                shipZipAddress = objMisc.testStringLength(shipZipAddress, 10);

                shipPhone = objMisc.testStringForCommas(shipPhone);
                shipPhone = objMisc.testStringLength(shipPhone, 14);

                shipEmail = objMisc.testStringForCommas(shipEmail);
                shipEmail = objMisc.testStringLength(shipEmail, 200);

                strLine = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22}", "/", "QTESUM", strTax1ID, strTax2ID, strTax3ID, Tax1, Tax2, Tax3, "0", "0", "0", companyName, streetAddress, cityAddress, stateAddress, zipAddress, shipCompanyName, shipStreetAddress, shipCityAddress, shipStateAddress, shipZipAddress, shipPhone, shipEmail);

                // QTESUM lists the three tax IDs, their amounts and three zero fields. It then
                // gives the sold-to name and address, followed by the ship-to name, address, phone
                // and email.
                objStreamWriter.WriteLine(strLine);

                strMsg = "Total Quote records = " + iCount.ToString();
                strMsg = strMsg + ", Export File Saved to " + strDestinationFolder + @"\" + strFileName + ".csv";

                // The log entry records the row count and the file path, and is made only after a
                // successful export.
                objQuote.addQuoteLogEntry(strMsg, "C_Export:Sage", false);

                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Export:Sage 2013", true, true);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;

                if (objStreamWriter != null)
                {
                    objStreamWriter.Close();
                    objStreamWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes strFileName.txt as fixed-width text with an ACCOUNT line, a MODULE line and one
        /// line per enabled product row; header rows produce no output.
        /// </summary>
        private bool ExportToSpruce(string strDestinationFolder, string strFileName)
        {
            long iCount = 0;

            string strLine = "";

            StreamWriter objStreamWriter = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Empties the shared array1D list and trims its capacity before the export.
                array1D.Clear();
                array1D.TrimToSize();

                objStreamWriter = new StreamWriter(strDestinationFolder + @"\" + strFileName + ".txt", false);
                // Negative alignment pads on the right to at least the given width and does not
                // cut longer values, so the customer ID fills 10 columns and the description 30.
                strLine = String.Format("ACCOUNT{0,-10}{1,-30}", objQuote.QuoteSoldToCustomerID, objQuote.Quote_Description);
                objStreamWriter.WriteLine(strLine);

                // The module ID comes from column 14 of the first export row; an empty table
                // throws here after the ACCOUNT line is written, and the method returns false.
                string sprModId = tblExportRecords.Rows[0][14].ToString();
                string sprOrderId = "";
                string sprComment = "";
                string sprConfirmDate = "";

                // A null delivery date throws here, and an empty one leaves the confirm date
                // blank. Otherwise the date, parsed with current culture rules, becomes MMDDYY, so
                // month 7 and day 4 give 0704 followed by the year's last two digits.
                if (objQuote.QuoteDeliveryDate.Length > 0)
                {
                    DateTime dtConfirmDate = DateTime.Parse(objQuote.QuoteDeliveryDate);

                    string confirmedMonth = dtConfirmDate.Month.ToString();
                    if (confirmedMonth.Length == 1)
                        confirmedMonth = confirmedMonth.Insert(0, "0");

                    string confirmedDay = dtConfirmDate.Day.ToString();
                    if (confirmedDay.Length == 1)
                        confirmedDay = confirmedDay.Insert(0, "0");

                    string confirmedYear = dtConfirmDate.Year.ToString();
                    if (confirmedYear.Length == 4)
                        confirmedYear = confirmedYear.Remove(0, 2);

                    sprConfirmDate = confirmedMonth + confirmedDay + confirmedYear;
                }

                // Order ID and comment stay empty, so after the module ID (padded to 6) come 40
                // spaces, then the confirm date padded to 8.
                strLine = String.Format("MODULE{0,-6}{1,-10}{2,-30}{3,-8}", sprModId, sprOrderId, sprComment, sprConfirmDate);

                objStreamWriter.WriteLine(strLine);

                bool bTempDisabled;
                string rowSku;
                string rowDescription;
                double rowPrice;
                double qty;
                bool bIsHeader;

                foreach (DataRow dr in tblExportRecords.Rows)
                {
                    // The disabled flag is read from column 25 of every row rather than through a
                    // Select filter; a true value skips the row.
                    bTempDisabled = Convert.ToBoolean(dr[25].ToString());

                    if (!bTempDisabled)
                    {
                        rowSku = "";
                        rowDescription = "";

                        rowPrice = 0;

                        qty = 0;

                        bIsHeader = false;
                        bIsHeader = Convert.ToBoolean(dr[22].ToString());

                        if (!bIsHeader)
                        {
                            rowSku = dr[1].ToString();

                            rowPrice = (double)dr[6];
                            rowDescription = dr[7].ToString();

                            // Quantity comes from column 56 and must be a double; it is printed
                            // with default formatting, left-aligned in 6 columns.
                            qty = (double)dr[56];

                            rowSku = objMisc.testStringLength(rowSku, 16);
                            // The description column is passed to testStringLength with a limit of
                            // 4, and the result is written in two slots.
                            rowDescription = objMisc.testStringLength(rowDescription, 4);

                            string sprLine = "";

                            // The format #.00 right-aligned in 10 columns prints 12.5 as five
                            // spaces then 12.50, and 0 as .00 after seven spaces; the empty
                            // sprLine adds 32 trailing spaces.
                            strLine = String.Format("{0,-16}{1,-6}{2,-4}{3,10:#.00}{4,-4}{5,-32}", rowSku, qty, rowDescription, rowPrice, rowDescription, sprLine);

                            objStreamWriter.WriteLine(strLine);

                            // Only written product lines are counted, so the log can compare them
                            // with the table's full row count.
                            iCount++;
                        }
                    }
                }

                // The total includes disabled and header rows, and the written count does not.
                strMsg = "Total Quote records = ";
                strMsg = strMsg + tblExportRecords.Rows.Count.ToString();
                strMsg = strMsg + ", Records written to file = " + iCount.ToString();
                strMsg = strMsg + ", Export file saved to " + strDestinationFolder + @"\" + strFileName + ".txt";

                objQuote.addQuoteLogEntry(strMsg, "C_Export:Export Spruce", false);

                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Export:Spruce (1)", true, true);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;

                if (objStreamWriter != null)
                {
                    objStreamWriter.Close();
                    objStreamWriter.Dispose();
                }
            }
        }
    }
}
