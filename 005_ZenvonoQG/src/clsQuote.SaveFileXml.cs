/*
 * Writes the open quote to an XML file and maps a SKU's retail price to a price-level code.
 * SaveFileXML can first validate products and customer data, then resets grouping and sort to the
 * default while keeping the user's choices. It then settles on a target path from the calling app,
 * the auto-save option and, when needed, a save dialog. It writes header fields, the kept sort
 * choices and one element per row of several dsQuote tables, and returns 0, 1 or 2 for failure,
 * success or cancel. DISPOSE_FILE_OBJECTS runs before the file is opened and RELOCK_FILE runs in
 * the finally block on every exit from the try. setPriceLevel finds a SKU's product rows in
 * objData.dsData, matches the rounded retail price against five stored values and returns the
 * second column of the matching tblPriceLevelFactorValues row, or "C" by default.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using System.ComponentModel;
using ICSharpCode.SharpZipLib.Zip;



namespace Zenvono.QG
{
    public partial class clsQuote
    {
        /// <summary>
        /// Any return, including the early returns of 2 from inside the try, still runs the finally
        /// block, so RELOCK_FILE, the cursor reset and the cleared panel1 text happen on cancel and
        /// on failure as well as on success. bResult becomes 1 only after the root element has been
        /// closed, and an exception anywhere sets it to 0 through the catch.
        /// </summary>
        public byte SaveFileXML(bool saveFileAsYN, bool VerifyYN)
        {
            //saveFileAsYN = if true, action is triggered from FILE:SaveAs Form, default is false
            //VerifyYN = if true, trigger VerifyProducts() & verifyCustomerInformation, default is false
            // returns: 0=failed, 1=Success, 2=Cancelled
            bool bOldFileYN = false;
            bool bYN = false;
            // Starts at 0, so a run that never writes the file, such as one where FileName ends up
            // empty, reports failure.
            byte bResult = 0;
            // dbl is reused for every double column; each (double) cast unboxes the cell, so a
            // cell that holds DBNull or another numeric type throws InvalidCastException and ends
            // the save through the catch.
            double dbl = 0;
            string strItem = "";
            string fileSav = "";
            // These three hold the user's grouping and sort choices captured before the default
            // order is applied; they, not the defaults, are what get written to the GSO_ elements.
            string m_save_strSortOrder = "";
            string m_save_strGroupByOption = "";
            string m_save_strSortOption = "";
            XmlTextWriter localWriter = null;

            try
            {
                panel1.Text = "Verifying Quote !";

                // Each check runs only when both its general option and its on-save option are
                // set. Only a false result from validateProducts stops the save, returning 2 as a
                // cancel; validateCustInfo is called but its result, if any, does not affect the
                // save.
                if (VerifyYN)
                {
                    //cancel Save only if user hits Cancel
                    if (objData.OptionVerifyProductInfoYN && objData.OptionVerifyProductInfoOnSaveYN)
                        if (!validateProducts())
                            return 2;

                    if (objData.OptionVerifyCustInfoYN && objData.OptionVerifyCustInfoOnSaveYN)
                        validateCustInfo();
                }

                panel1.Text = "Saving Quote !";

                //Save Current Sort Parameter & Return to Default
                m_save_strSortOrder = this.m_strGroupSortOption_SortParameter;
                m_save_strGroupByOption = this.m_strGroupSortOption_GroupBy;
                m_save_strSortOption = this.m_strGroupSortOption_SortBy;

                // SetDefaultSortOrder is called only when DEFAULT_DISPLAY_ORDER returns false; the
                // three choices captured just above survive this reset because they were copied
                // first.
                if (!DEFAULT_DISPLAY_ORDER())
                    SetDefaultSortOrder();

                // The local folder option wins whenever it is non-empty; otherwise
                // subFolderQGquotes is used. With the option set to "Q", every folder-relative
                // name built below starts with "Q\".
                string strSavingFolder = this.subFolderQGquotes;
                if (objData.Saving_strLocalFolder.Length > 0)
                    strSavingFolder = objData.Saving_strLocalFolder;

                bool bFromDesignTools = false;
                // ToUpper makes these tests case-insensitive. For the two calling apps, the quote
                // counts as tied to them when QuoteSourceApp is one of the six listed values or
                // when QuoteCallingApp matches the first calling-app name.
                if (CallingApp.ToUpper() == "DESIGNTOOLS" || CallingApp.ToUpper() == "LUXPEDITER")
                {
                    switch (QuoteSourceApp.ToUpper())
                    {
                        case "ZENVONO DESIGNTOOLS":
                        case "ZENVONOTAKEOFF":
                        case "MSP":
                        case "MVP":
                        case "MVPORDER":
                        case "ENVISIONEER":
                            bFromDesignTools = true;
                            break;
                    }

                    if (QuoteCallingApp.ToUpper() == "DESIGNTOOLS")
                        bFromDesignTools = true;

                    if (bFromDesignTools)
                    {
                        //imported quote (load or import) so continue saving to that file

                        if (!m_LoadingSavedQuoteYN)
                        {
                            if (FileName.Length > 0)
                                FileName = classMisc.formatFileName(FileName, true, true);

                            FileName = strSavingFolder + "\\" + FileName;
                        }

                        // Set for every tied quote, whether or not it was loaded from a saved
                        // file.
                        bOldFileYN = true;

                    }
                }

                // fileSav keeps the name as it stood before prefix stripping; it drives the
                // existing-file check below and, on Save As, appears in the log message.
                fileSav = FileName;

                // Removes everything through the first underscore when the name starts with one of
                // the three prefixes: "DT_Kitchen" becomes "Kitchen" and "OSE_A_B" becomes "A_B".
                // A full path does not start with these prefixes, so only a bare name is changed.
                if (FileName.StartsWith("DT_") || FileName.StartsWith("OSE_") || FileName.StartsWith("ENV_"))
                    FileName = FileName.Remove(0, FileName.IndexOf('_') + 1);

                bool bShowDialogYN = false;

                if (CallingApp.ToUpper() == "DESIGNTOOLS" || CallingApp.ToUpper() == "LUXPEDITER")
                {
                    bool bFileExistsYN = false;

                    // The check against an existing .xml file uses fileSav, the name before its
                    // prefix was stripped. A DesignTools quote that is already on disk is
                    // therefore saved again without asking, unless Save As was chosen.
                    if (fileSav.Length > 0)
                    {
                        // With fileSav empty this test is skipped and the file counts as not on
                        // disk.
                        string strXmlFile = fileSav + ".xml";
                        if (System.IO.File.Exists(strXmlFile))
                            bFileExistsYN = true;
                    }

                    // A DesignTools or Luxpediter quote opens the dialog on Save As, or when its
                    // file is not yet on disk and auto-save is off.
                    if (saveFileAsYN || (!bFileExistsYN && !objData.Saving_AutoSaveYN))
                        bShowDialogYN = true;
                }
                else if (saveFileAsYN || (!objData.Saving_AutoSaveYN && FileName.Length == 0))
                {
                    // Other calling apps reach here on Save As, or when auto-save is off and no
                    // name exists yet; with auto-save on, an unnamed quote instead gets the
                    // generated name in the branch below.
                    bShowDialogYN = true;
                }

                if (bShowDialogYN)
                {
                    //saveFileAsYN = if true, action is triggered from FILE:SaveAs Form, default is false

                    SaveFileDialog saveBox = new SaveFileDialog();
                    
                    saveBox.Title = "Save Quote";

                    saveBox.InitialDirectory = strSavingFolder;
                    // AddExtension is false and the filter only limits the listing, so the chosen
                    // name may lack ".xml"; the write step appends it when missing.
                    // OverwritePrompt makes the dialog ask before an existing file is replaced.
                    saveBox.AddExtension = false;
                    saveBox.OverwritePrompt = true;
                    saveBox.FileName = FileName;
                    saveBox.Filter = "QG File(*.xml)|*.xml";

                    if (saveBox.ShowDialog() == DialogResult.OK)
                    {
                        // FileName now holds the full path picked in the dialog.
                        FileName = saveBox.FileName;

                        //may have change file name in the scope of saveBox
                        saveBox.Dispose();

                        // For quotes not tied to the design-tool apps, the chosen path is reduced
                        // by formatFileName and rejected if it starts with a reserved prefix. This
                        // also replaces fileSav, so a Save As log message then names the new base
                        // name.
                        if (!bOldFileYN)
                        {

                            fileSav = classMisc.formatFileName(FileName, true, true);

                            if (fileSav.StartsWith("DT_") || fileSav.StartsWith("OSE_") || fileSav.StartsWith("ENV_"))
                            {
                                // Takes the first three characters: "DT_Kitchen" gives "DT_",
                                // while "OSE_X" gives "OSE" and "ENV_X" gives "ENV".
                                strItem = fileSav.Substring(0, 3);

                                msg = "Names cannot start with " + strItem + "\nOperation Cancelled !";
                                classMisc.displayMessage(msg, "C_Quote:Save Quote", false, false);
                                // Clearing FileName on rejection leaves the quote with no name for
                                // the next save; returning 2 reports the rejection as a cancel.
                                FileName = "";
                                return 2;
                            }
                        }

                    }
                    else
                    {
                        // Closing the dialog without OK leaves FileName as it was and returns 2.
                        saveBox.Dispose();
                        return 2;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(FileName))
                    {
                        // ToFileTime of Now gives each auto-saved quote its own name.
                        FileName = strSavingFolder + "\\AutoSavedQuote_" + System.DateTime.Now.ToFileTime();
                    }
                    else
                    {
                        // A bare name with no backslash that does not already start with the
                        // folder is formatted, with false as the third argument unlike the other
                        // formatFileName calls, then placed in the saving folder: "Smith" with
                        // folder "Q" becomes "Q\" plus the formatted name. Any name holding a
                        // backslash is used as it stands.
                        if (!bShowDialogYN && !FileName.StartsWith(strSavingFolder) && !FileName.Contains("\\"))
                        {
                            FileName = classMisc.formatFileName(FileName, true, false);
                            FileName = strSavingFolder + "\\" + FileName;
                        }
                    }
                }

                // DISPOSE_FILE_OBJECTS runs just before the target file is opened for writing; its
                // counterpart RELOCK_FILE sits in finally, so a failure anywhere after this line
                // still reaches it.
                DISPOSE_FILE_OBJECTS();

                // objCultural supplies Convert_DoubleToString for the double values written below.
                clsCultural objCultural = new clsCultural();

                // If FileName is empty here nothing is written and bResult stays 0, while the
                // status bar and ModifiedYN below are still updated.
                if (!string.IsNullOrEmpty(FileName))
                {

                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                    // m_strFileFullPath is stored before ".xml" is appended, so it can lack the
                    // extension that the written file has.
                    m_strFileFullPath = FileName;
                    // ToLongDateString follows the current culture, so the stored ModificationDate
                    // text depends on regional settings.
                    ModificationDate = System.DateTime.Today.ToLongDateString();

                    if (QuoteCallingApp.ToUpper() == "DESIGNTOOLS")
                    {
                        // SaveDToolImages receives the base name formatted from the path, taken
                        // before the extension is added.
                        string strCurrProjectName = classMisc.formatFileName(m_strFileFullPath, true, true);
                        SaveDToolImages(strCurrProjectName);

                    }

                    // Appends the extension only when missing: "Smith" becomes "Smith.xml" and
                    // "Smith.xml" stays. EndsWith is case-sensitive here, so "Smith.XML" becomes
                    // "Smith.XML.xml".
                    if (!FileName.EndsWith(".xml")) FileName = FileName + ".xml";
                    // With a null encoding XmlTextWriter writes UTF-8 and omits the encoding
                    // attribute from the declaration. Constructing it creates or truncates the
                    // file, so the previous contents are gone from here on even if a later step
                    // fails.
                    localWriter = new XmlTextWriter(FileName, null);

                    localWriter.Formatting = System.Xml.Formatting.Indented;

                    localWriter.WriteStartDocument();
                    // The root declares a default namespace, and every element written with
                    // WriteElementString inherits it.
                    localWriter.WriteStartElement("QGquote", "http://www.zenvono.com/QGquote.xsd");

                    // Version goes through Convert_DoubleToString like the other double values.
                    localWriter.WriteElementString("Version", objCultural.Convert_DoubleToString(QB_QUOTE_VERSION));

                    localWriter.WriteElementString("CreationDate", CreationDate);
                    localWriter.WriteElementString("ModificationDate", ModificationDate);
                    localWriter.WriteElementString("QuoteLength", QuoteLength.ToString());
                    localWriter.WriteElementString("Status", Status);
                    localWriter.WriteElementString("ExpiryDate", ExpiryDate);
                    localWriter.WriteElementString("EstimatorNotes", EstimatorNotes);
                    localWriter.WriteElementString("EstimatorName", EstimatorName);
                    localWriter.WriteElementString("StoreID", StoreID);
                    localWriter.WriteElementString("StoreName", StoreName);
                    localWriter.WriteElementString("CustomerPriceLevel", CustomerPriceLevel.ToString());
                    localWriter.WriteElementString("SoldToCustomerID", SoldToCustomerID);
                    // Several element names differ from the properties they come from: SoldToCName
                    // from SoldToCompanyName, SoldToPhone from SoldToPhone1 and QuoteDescription
                    // from QuoteNotes. A reader of the file must use the element names.
                    localWriter.WriteElementString("SoldToCName", SoldToCompanyName);
                    localWriter.WriteElementString("SoldToFName", SoldToFirstName);
                    localWriter.WriteElementString("SoldToLName", SoldToLastName);
                    localWriter.WriteElementString("SoldToAddress", SoldToAddress);
                    localWriter.WriteElementString("SoldToCity", SoldToCity);
                    localWriter.WriteElementString("SoldToState", SoldToState);
                    localWriter.WriteElementString("SoldToZip", SoldToZip);
                    localWriter.WriteElementString("SoldToCountry", SoldToCountry);
                    localWriter.WriteElementString("SoldToPhone", SoldToPhone1);
                    localWriter.WriteElementString("SoldToFax", SoldToFax);
                    localWriter.WriteElementString("SoldToEMail", SoldToEmail);
                    localWriter.WriteElementString("ShipToCustomerID", ShipToCustomerID);
                    localWriter.WriteElementString("ShipToCName", ShipToCompanyName);
                    localWriter.WriteElementString("ShipToFName", ShipToFirstName);
                    localWriter.WriteElementString("ShipToLName", ShipToLastName);
                    localWriter.WriteElementString("ShipToAddress", ShipToAddress);
                    localWriter.WriteElementString("ShipToCity", ShipToCity);
                    localWriter.WriteElementString("ShipToState", ShipToState);
                    localWriter.WriteElementString("ShipToZip", ShipToZip);
                    localWriter.WriteElementString("ShipToCountry", ShipToCountry);
                    localWriter.WriteElementString("ShipToPhone", ShipToPhone1);
                    localWriter.WriteElementString("ShipToFax", ShipToFax);
                    localWriter.WriteElementString("ShipToEMail", ShipToEmail);
                    localWriter.WriteElementString("PO", PO);
                    localWriter.WriteElementString("OrderNum", OrderNum);
                    localWriter.WriteElementString("OrderDate", OrderDate);
                    localWriter.WriteElementString("InvoiceNum", InvoiceNum);
                    localWriter.WriteElementString("InvoiceDate", InvoiceDate);
                    localWriter.WriteElementString("DeliveryDate", DeliveryDate);
                    localWriter.WriteElementString("QuoteID", QuoteID);
                    localWriter.WriteElementString("QuoteName", QuoteName);
                    localWriter.WriteElementString("QuoteDescription", QuoteNotes);

                    //Source Compiler
                    string strSrcSaving = "";
                    // Src records the text of DisplayCompilerVersion at the time of the save.
                    clsVersion objVersion = new clsVersion();
                    strSrcSaving = objVersion.DisplayCompilerVersion;

                    localWriter.WriteElementString("Src", strSrcSaving);

                    // The empty xmlns attribute takes this element out of the root's default
                    // namespace, so a namespace-aware reader finds it with no namespace, unlike
                    // the WriteElementString elements; the same holds for every element written
                    // this way below.
                    localWriter.WriteStartElement("GSO_SortParameter");
                    localWriter.WriteAttributeString("xmlns", "");
                    localWriter.WriteString(m_save_strSortOrder);
                    localWriter.WriteEndElement();

                    localWriter.WriteStartElement("GSO_GroupBy");
                    localWriter.WriteAttributeString("xmlns", "");
                    localWriter.WriteString(m_save_strGroupByOption);
                    localWriter.WriteEndElement();

                    localWriter.WriteStartElement("GSO_SortBy");
                    localWriter.WriteAttributeString("xmlns", "");
                    localWriter.WriteString(m_save_strSortOption);
                    localWriter.WriteEndElement();

                    localWriter.WriteStartElement("iMisc1");
                    localWriter.WriteAttributeString("xmlns", "");
                    localWriter.WriteString(m_iMisc1.ToString());
                    localWriter.WriteEndElement();

                    localWriter.WriteStartElement("iMisc2");
                    localWriter.WriteAttributeString("xmlns", "");
                    localWriter.WriteString(m_iMisc2.ToString());
                    localWriter.WriteEndElement();

                    localWriter.WriteStartElement("dMisc1");
                    localWriter.WriteAttributeString("xmlns", "");
                    // m_dMisc1 and m_dMisc2 use plain double ToString, whose decimal separator
                    // follows the current culture; the other double values go through
                    // Convert_DoubleToString instead.
                    localWriter.WriteString(m_dMisc1.ToString());
                    localWriter.WriteEndElement();

                    localWriter.WriteStartElement("dMisc2");
                    localWriter.WriteAttributeString("xmlns", "");
                    localWriter.WriteString(m_dMisc2.ToString());
                    localWriter.WriteEndElement();

                    localWriter.WriteStartElement("sMisc1");
                    localWriter.WriteAttributeString("xmlns", "");
                    // The sMisc1 element carries SourceApp.
                    localWriter.WriteString(SourceApp);
                    localWriter.WriteEndElement();

                    localWriter.WriteStartElement("sMisc2");
                    localWriter.WriteAttributeString("xmlns", "");
                    localWriter.WriteString(m_strMisc2);
                    localWriter.WriteEndElement();

                    localWriter.WriteStartElement("Image1");
                    localWriter.WriteAttributeString("xmlns", "");
                    localWriter.WriteString(m_strImage1);
                    localWriter.WriteEndElement();

                    localWriter.WriteStartElement("Image2");
                    localWriter.WriteAttributeString("xmlns", "");
                    localWriter.WriteString(m_strImage2);
                    localWriter.WriteEndElement();

                    localWriter.WriteStartElement("SoldToCounty");
                    localWriter.WriteAttributeString("xmlns", "");
                    localWriter.WriteString(SoldToCounty);
                    localWriter.WriteEndElement();

                    // Each table row becomes one element named after its table, with one child per
                    // column used. Cells are read by position, so these writers depend on the
                    // column order of the dsQuote tables. If a table other than tblOtto is
                    // missing, Tables returns null, reading Rows throws, and the catch ends the
                    // save.
                    foreach (DataRow dr in dsQuote.Tables["tblImports"].Rows)
                    {
                        localWriter.WriteStartElement("tblImports");

                        localWriter.WriteElementString("Name", dr[0].ToString());
                        localWriter.WriteElementString("QuoteFile", dr[1].ToString());
                        localWriter.WriteElementString("SchemaType", dr[2].ToString());
                        localWriter.WriteElementString("SchemaFile", dr[3].ToString());
                        localWriter.WriteElementString("ID", dr[4].ToString());

                        localWriter.WriteEndElement();
                    }

                    // tblOrder rows mix text columns written by ToString with double columns cast
                    // and passed through Convert_DoubleToString. Each double cell must be a boxed
                    // double for the cast to succeed.
                    foreach (DataRow dr in dsQuote.Tables["tblOrder"].Rows)
                    {
                        localWriter.WriteStartElement("tblOrder");

                        localWriter.WriteElementString("ProjectName", dr[0].ToString());
                        localWriter.WriteElementString("ProductSku", dr[1].ToString());
                        localWriter.WriteElementString("ProductName", dr[2].ToString());

                        dbl = (double)dr[3];
                        localWriter.WriteElementString("CostPrice", objCultural.Convert_DoubleToString(dbl));

                        dbl = (double)dr[4];
                        localWriter.WriteElementString("Margin", objCultural.Convert_DoubleToString(dbl));

                        dbl = (double)dr[5];
                        localWriter.WriteElementString("Markup", objCultural.Convert_DoubleToString(dbl));

                        dbl = (double)dr[6];
                        localWriter.WriteElementString("RetailPrice", objCultural.Convert_DoubleToString(dbl));

                        localWriter.WriteElementString("Unit", dr[7].ToString());

                        dbl = (double)dr[8];
                        localWriter.WriteElementString("Qty", objCultural.Convert_DoubleToString(dbl));

                        dbl = (double)dr[9];
                        localWriter.WriteElementString("TotalPrice", objCultural.Convert_DoubleToString(dbl));

                        localWriter.WriteElementString("Status", dr[10].ToString());
                        localWriter.WriteElementString("FontColour", dr[11].ToString());
                        localWriter.WriteElementString("CategoryOrderID", dr[12].ToString());
                        localWriter.WriteElementString("Job", dr[13].ToString());
                        localWriter.WriteElementString("JobCategory", dr[14].ToString());

                        // Columns 15 through 19 are not written; the output goes from column 14
                        // straight to column 20.
                        localWriter.WriteElementString("PL", dr[20].ToString());
                        localWriter.WriteElementString("CPhase", dr[21].ToString());

                        // Boolean cells are read through their text: "True" writes 1 and "False"
                        // writes 0. Convert.ToBoolean throws FormatException on any other text,
                        // including the empty string of a DBNull cell, and the catch then ends the
                        // save.
                        bYN = Convert.ToBoolean(dr[22].ToString());

                        if (bYN)
                            localWriter.WriteElementString("CommentRecordYN", "1");
                        else
                            localWriter.WriteElementString("CommentRecordYN", "0");


                        localWriter.WriteElementString("RecordID", dr[23].ToString());
                        localWriter.WriteElementString("ProductNote", dr[24].ToString());

                        bYN = Convert.ToBoolean(dr[25].ToString());

                        if (bYN)
                            localWriter.WriteElementString("DisabledYN", "1");
                        else
                            localWriter.WriteElementString("DisabledYN", "0");

                        bYN = Convert.ToBoolean(dr[26].ToString());

                        if (bYN)
                            localWriter.WriteElementString("LockedYN", "1");
                        else
                            localWriter.WriteElementString("LockedYN", "0");


                        localWriter.WriteElementString("RetailUnit", dr[27].ToString());

                        dbl = (double)dr[28];
                        localWriter.WriteElementString("ApplicationRate", objCultural.Convert_DoubleToString(dbl));

                        localWriter.WriteElementString("ProductColour", dr[29].ToString());
                        localWriter.WriteElementString("MfgID", dr[30].ToString());
                        localWriter.WriteElementString("MfgSku", dr[31].ToString());
                        localWriter.WriteElementString("MaterialCategory", dr[32].ToString());
                        localWriter.WriteElementString("SupplierID", dr[33].ToString());

                        bYN = Convert.ToBoolean(dr[34].ToString());

                        if (bYN)
                            localWriter.WriteElementString("LabourYN", "1");
                        else
                            localWriter.WriteElementString("LabourYN", "0");

                        bYN = Convert.ToBoolean(dr[35].ToString());

                        if (bYN)
                            localWriter.WriteElementString("StockedYN", "1");
                        else
                            localWriter.WriteElementString("StockedYN", "0");

                        bYN = Convert.ToBoolean(dr[36].ToString());

                        if (bYN)
                            localWriter.WriteElementString("SpecialOrderYN", "1");
                        else
                            localWriter.WriteElementString("SpecialOrderYN", "0");

                        bYN = Convert.ToBoolean(dr[37].ToString());

                        if (bYN)
                            localWriter.WriteElementString("DiscontinuedYN", "1");
                        else
                            localWriter.WriteElementString("DiscontinuedYN", "0");

                        localWriter.WriteElementString("ProductID", dr[38].ToString());
                        localWriter.WriteElementString("LPakSku", dr[39].ToString());
                        localWriter.WriteElementString("LPakSkuDescription", dr[40].ToString());


                        bYN = Convert.ToBoolean(dr[41].ToString());

                        if (bYN)
                            localWriter.WriteElementString("usingLPakSkuYN", "1");
                        else
                            localWriter.WriteElementString("usingLPakSkuYN", "0");

                        bYN = Convert.ToBoolean(dr[42].ToString());

                        if (bYN)
                            localWriter.WriteElementString("ApplyTax1RateYN", "1");
                        else
                            localWriter.WriteElementString("ApplyTax1RateYN", "0");


                        bYN = Convert.ToBoolean(dr[43].ToString());

                        if (bYN)
                            localWriter.WriteElementString("ApplyTax2RateYN", "1");
                        else
                            localWriter.WriteElementString("ApplyTax2RateYN", "0");

                        localWriter.WriteStartElement("MfgDescription");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[44].ToString());
                        localWriter.WriteEndElement();

                        // LF_YN is always written as "0"; column 45 is not read.
                        localWriter.WriteStartElement("LF_YN");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString("0");
                        localWriter.WriteEndElement();

                        // Column 46 holds the exported flag; the numbering picks up after the
                        // skipped column 45.
                        bYN = Convert.ToBoolean(dr[46].ToString());

                        localWriter.WriteStartElement("RecordExportedYN");
                        localWriter.WriteAttributeString("xmlns", "");
                        if (bYN)
                            localWriter.WriteString("1");
                        else
                            localWriter.WriteString("0");
                        localWriter.WriteEndElement();


                        localWriter.WriteStartElement("ExportDate");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[47].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("Usage");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[48].ToString());
                        localWriter.WriteEndElement();

                        bYN = Convert.ToBoolean(dr[49].ToString());
                        localWriter.WriteStartElement("ApplyTax3RateYN");
                        localWriter.WriteAttributeString("xmlns", "");
                        if (bYN)
                            localWriter.WriteString("1");
                        else
                            localWriter.WriteString("0");
                        localWriter.WriteEndElement();


                        localWriter.WriteStartElement("RetailDiscount");
                        localWriter.WriteAttributeString("xmlns", "");
                        dbl = (double)dr[50];
                        localWriter.WriteString(objCultural.Convert_DoubleToString(dbl));
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("UniqueID");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[51].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("CommentType");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[52].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("CommentTypeValue");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[53].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("CommentAssociatedRecordID");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[54].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("QtyMultiplier");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[55].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("xQty");
                        localWriter.WriteAttributeString("xmlns", "");
                        dbl = (double)dr[56];
                        localWriter.WriteString(objCultural.Convert_DoubleToString(dbl));
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("ReplacementCost");
                        localWriter.WriteAttributeString("xmlns", "");
                        dbl = (double)dr[57];
                        localWriter.WriteString(objCultural.Convert_DoubleToString(dbl));
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("MarketCost");
                        localWriter.WriteAttributeString("xmlns", "");
                        dbl = (double)dr[58];
                        localWriter.WriteString(objCultural.Convert_DoubleToString(dbl));
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("CostField");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[59].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("PUnit");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[60].ToString());
                        localWriter.WriteEndElement();

                        dbl = 0;

                        localWriter.WriteStartElement("PQty");
                        localWriter.WriteAttributeString("xmlns", "");
                        dbl = (double)dr[61];
                        localWriter.WriteString(objCultural.Convert_DoubleToString(dbl));
                        localWriter.WriteEndElement();

                        bYN = Convert.ToBoolean(dr[62].ToString());

                        localWriter.WriteStartElement("UnitConvertedYN");
                        localWriter.WriteAttributeString("xmlns", "");
                        if (bYN)
                            localWriter.WriteString("1");
                        else
                            localWriter.WriteString("0");
                        localWriter.WriteEndElement();

                        dbl = 0;

                        localWriter.WriteStartElement("ListPrice");
                        localWriter.WriteAttributeString("xmlns", "");
                        dbl = (double)dr[63];
                        localWriter.WriteString(objCultural.Convert_DoubleToString(dbl));
                        localWriter.WriteEndElement();

                        dbl = 0;

                        localWriter.WriteStartElement("CostFactor");
                        localWriter.WriteAttributeString("xmlns", "");
                        dbl = (double)dr[64];
                        localWriter.WriteString(objCultural.Convert_DoubleToString(dbl));
                        localWriter.WriteEndElement();

                        dbl = 0;

                        localWriter.WriteStartElement("SellFactorLevel");
                        localWriter.WriteAttributeString("xmlns", "");
                        // The SellFactorLevel cell is unboxed as int, so that column must hold
                        // Int32; the value is then widened to double for Convert_DoubleToString.
                        dbl = (int)dr[65];
                        localWriter.WriteString(objCultural.Convert_DoubleToString(dbl));
                        localWriter.WriteEndElement();

                        dbl = 0;

                        localWriter.WriteStartElement("Weight");
                        localWriter.WriteAttributeString("xmlns", "");
                        dbl = (double)dr[66];
                        localWriter.WriteString(objCultural.Convert_DoubleToString(dbl));
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("Depth");
                        localWriter.WriteAttributeString("xmlns", "");
                        // The dimension columns 67 to 76 and the style columns are written as
                        // their ToString text, with no numeric conversion.
                        localWriter.WriteString(dr[67].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("Depth_x16");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[68].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("Height");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[69].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("Height_x16");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[70].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("Width");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[71].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("Width_x16");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[72].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("ToekickDepth");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[73].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("ToekickDepth_x16");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[74].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("ToekickHeight");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[75].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("ToekickHeight_x16");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[76].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("DoorStyle");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[77].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("DrawerStyle");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[78].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("Finish");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[79].ToString());
                        localWriter.WriteEndElement();

                        // Closes the tblOrder element for this row.
                        localWriter.WriteEndElement();
                    }

                    // In tblLPakDetails, LengthFt and LengthIn are written as text, while Cost,
                    // Qty and Total are doubles.
                    foreach (DataRow dr in dsQuote.Tables["tblLPakDetails"].Rows)
                    {
                        localWriter.WriteStartElement("tblLPakDetails");

                        localWriter.WriteElementString("ProjectName", dr[0].ToString());
                        localWriter.WriteElementString("RecordID", dr[1].ToString());
                        localWriter.WriteElementString("RecordType", dr[2].ToString());
                        localWriter.WriteElementString("Area", dr[3].ToString());
                        localWriter.WriteElementString("Description", dr[4].ToString());
                        localWriter.WriteElementString("LengthFt", dr[5].ToString());
                        localWriter.WriteElementString("LengthIn", dr[6].ToString());

                        dbl = (double)dr[7];
                        localWriter.WriteElementString("Cost", objCultural.Convert_DoubleToString(dbl));

                        localWriter.WriteElementString("Unit", dr[8].ToString());

                        dbl = (double)dr[9];
                        localWriter.WriteElementString("Qty", objCultural.Convert_DoubleToString(dbl));

                        dbl = (double)dr[10];
                        localWriter.WriteElementString("Total", objCultural.Convert_DoubleToString(dbl));

                        localWriter.WriteElementString("Module", dr[11].ToString());
                        localWriter.WriteElementString("Mfg", dr[12].ToString());


                        localWriter.WriteEndElement();
                    }

                    //version 155 check if dsQuote.Tables["tblOtto"] exists
                    if (dsQuote.Tables["tblOtto"] != null)
                    {

                        // tblOtto is checked for null first, so a dataset without that table still
                        // saves, just without these rows.
                        foreach (DataRow dr in dsQuote.Tables["tblOtto"].Rows)
                        {
                            localWriter.WriteStartElement("tblOtto");

                            localWriter.WriteElementString("OrderNum", dr[0].ToString());
                            localWriter.WriteElementString("CustomerNum", dr[1].ToString());
                            localWriter.WriteElementString("PO", dr[2].ToString());
                            localWriter.WriteElementString("Item", dr[3].ToString());
                            localWriter.WriteElementString("Profile", dr[4].ToString());
                            localWriter.WriteElementString("Guage", dr[5].ToString());
                            localWriter.WriteElementString("Colour", dr[6].ToString());

                            dbl = (double)dr[7];
                            localWriter.WriteElementString("Pieces", objCultural.Convert_DoubleToString(dbl));

                            localWriter.WriteElementString("Feet", dr[8].ToString());
                            localWriter.WriteElementString("Inches", dr[9].ToString());

                            dbl = (double)dr[10];
                            localWriter.WriteElementString("Squares", objCultural.Convert_DoubleToString(dbl));

                            dbl = (double)dr[11];
                            localWriter.WriteElementString("Qty", objCultural.Convert_DoubleToString(dbl));

                            dbl = (double)dr[12];
                            localWriter.WriteElementString("CostPrice", objCultural.Convert_DoubleToString(dbl));

                            localWriter.WriteEndElement();
                        }
                    }

                    // msg is a class member, not a local. FileName already ends with ".xml" here,
                    // so the message names the exact file written.
                    if (saveFileAsYN)
                        msg = "Quote successfully 'SavedAs' to " + FileName
                        + " (Original Quote = " + fileSav + ")";
                    else
                        msg = "Quote successfully Saved to " + FileName;

                    //Log this save event
                    addQuoteLogEntry(msg, "C_Quote:Save Quote", false);

                    // addQuoteLogEntry is called before tblQuoteLog is written, so any row it adds
                    // for this save is stored in the same file.
                    foreach (DataRow dr in dsQuote.Tables["tblQuoteLog"].Rows)
                    {
                        localWriter.WriteStartElement("tblQuoteLog");

                        localWriter.WriteElementString("EntryDate", dr[0].ToString());
                        localWriter.WriteElementString("EntryTime", dr[1].ToString());

                        // ErrorYN follows the same True/False text rule as the tblOrder flags.
                        bYN = Convert.ToBoolean(dr[2].ToString());

                        if (bYN)
                            localWriter.WriteElementString("ErrorYN", "1");
                        else
                            localWriter.WriteElementString("ErrorYN", "0");

                        localWriter.WriteElementString("Transaction", dr[3].ToString());
                        localWriter.WriteElementString("Details", dr[4].ToString());

                        localWriter.WriteEndElement();
                    }


                    // In tblQuoteKits, Qty is written as text while Height and Width are cast to
                    // double, so those two cells must hold doubles.
                    foreach (DataRow dr in dsQuote.Tables["tblQuoteKits"].Rows)
                    {
                        localWriter.WriteStartElement("tblQuoteKits");

                        localWriter.WriteElementString("KitSku", dr[0].ToString());
                        localWriter.WriteElementString("KitSku_Parent", dr[1].ToString());
                        localWriter.WriteElementString("KitType", dr[2].ToString());
                        localWriter.WriteElementString("CPhase", dr[3].ToString());
                        localWriter.WriteElementString("Qty", dr[4].ToString());

                        localWriter.WriteElementString("Finish", dr[5].ToString());

                        dbl = 0;
                        localWriter.WriteStartElement("Height");
                        localWriter.WriteAttributeString("xmlns", "");
                        dbl = (double)dr[6];
                        localWriter.WriteString(objCultural.Convert_DoubleToString(dbl));
                        localWriter.WriteEndElement();

                        dbl = 0;
                        localWriter.WriteStartElement("Width");
                        localWriter.WriteAttributeString("xmlns", "");
                        dbl = (double)dr[7];
                        localWriter.WriteString(objCultural.Convert_DoubleToString(dbl));
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("DrawerStyle");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[8].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteStartElement("DoorStyle");
                        localWriter.WriteAttributeString("xmlns", "");
                        localWriter.WriteString(dr[9].ToString());
                        localWriter.WriteEndElement();

                        localWriter.WriteEndElement();
                    }

                    // Closes the root element; WriteEndDocument is not called, and Close in
                    // finally completes the document.
                    localWriter.WriteEndElement();

                    // This text is replaced just below by the shorter file-name form.
                    panel2.Text = "File: " + FileName;
                    bResult = 1;
                }

                // Shows only the part after the last backslash, so "Q\Kitchen.xml" shows
                // "Kitchen.xml". With no backslash, or one only at position 0, the whole string is
                // shown.
                char cSep = Convert.ToChar(@"\");
                int index = FileName.LastIndexOf(cSep);

                if (index > 0)
                {
                    panel2.Text = "File: " + FileName.Remove(0, index + 1);
                }
                else
                    panel2.Text = "File: " + FileName;

                // ModifiedYN is cleared whenever the try reaches here, including when FileName was
                // empty and nothing was written.
                ModifiedYN = false;

            }
            catch (Exception ex)
            {
                // On any exception the message is shown and 0 is returned; the partly written file
                // stays on disk and is closed in finally.
                classMisc.displayMessage(ex.Message, "C_Quote:SQ", true, true);
                bResult = 0;
            }
            finally
            {
                // Flush and Close run only when the writer was created. Close ends any elements
                // still open, so a file cut short by an exception still ends with closing tags.
                if (localWriter != null)
                {
                    localWriter.Flush();
                    localWriter.Close();
                }

                // RELOCK_FILE runs on every exit from the try: success, cancel and exception
                // alike.
                RELOCK_FILE();

                System.Windows.Forms.Cursor.Current = Cursors.Default;
                panel1.Text = "";
            }

            return bResult;
        }

    
		/// <summary>
		/// Maps a SKU's retail price to a price-level code. It returns "C" at once when the option
		/// is set, when no product matches the SKU, or on error; otherwise the result is the last
		/// value found through the level lookup.
		/// </summary>
		public string setPriceLevel(string strSku, double dblRetailIn)
        {
            // lUID holds the matched level, 1 to 5, or 0 when the price matches none of them.
            int lUID = 0;

            double dblPL1 = 0;
            double dblPL2 = 0;
            double dblPL3 = 0;
            double dblPL4 = 0;
            double dblPL5 = 0;

            // rstRecordSet is the result; it stays "C" unless a tblPriceLevelFactorValues row is
            // found.
            string rstRecordSet = "C";

            try
            {
                // When OptionUsePricelLevelFactorValuesYN is set, the method returns "C" without
                // any lookup.
                if (objData.OptionUsePricelLevelFactorValuesYN)
                    return rstRecordSet;


                // The SKU is placed inside single quotes in a DataTable.Select filter, so when
                // testStringForSingleDoubleQuotes reports a quote it is first passed through
                // format_string.
                if (classMisc.testStringForSingleDoubleQuotes(strSku)) strSku = classMisc.format_string(strSku, 1);

                // strExpr and foundRows are not declared here, so they are class members; after
                // the call they hold the last filter and its result.
                strExpr = "Sku = '" + strSku + "'";
                foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);

                // If several product rows share the SKU, each one runs the lookup and the last
                // match wins. Reassigning foundRows inside the loop does not disturb it, because
                // foreach already holds the original array.
                foreach (DataRow dr in foundRows)
                {
                    // Columns 5 to 9 are rounded to two decimals and compared as levels 1 to 5;
                    // each must hold a boxed double or the cast throws.
                    dblPL1 = Math.Round((double)dr[5], 2);
                    dblPL2 = Math.Round((double)dr[6], 2);
                    dblPL3 = Math.Round((double)dr[7], 2);
                    dblPL4 = Math.Round((double)dr[8], 2);
                    dblPL5 = Math.Round((double)dr[9], 2);

                    // Math.Round uses round-half-to-even by default; a retail price of 12.499
                    // becomes 12.50.
                    dblRetailIn = Math.Round(dblRetailIn, 2);


                    // The first equal level wins: with levels 10.00, 12.50 and 12.50 and a rounded
                    // retail price of 12.50, lUID is 2, not 3. A price matching no level gives 0.
                    if (dblRetailIn == dblPL1) lUID = 1;
                    else if (dblRetailIn == dblPL2) lUID = 2;
                    else if (dblRetailIn == dblPL3) lUID = 3;
                    else if (dblRetailIn == dblPL4) lUID = 4;
                    else if (dblRetailIn == dblPL5) lUID = 5;
                    else lUID = 0;

                    // The filter becomes, for example, "UID = 2"; if no row matches, rstRecordSet
                    // keeps its earlier value.
                    strExpr = "UID = " + lUID;
                    foundRows = objData.dsData.Tables["tblPriceLevelFactorValues"].Select(strExpr);

                    foreach (DataRow dr2 in foundRows)
                    {
                        // When several rows share the UID, the second column of the last one is
                        // returned.
                        rstRecordSet = dr2[1].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                // Any error shows the SKU with the message and returns "C".
                classMisc.displayMessage("Error on Sku# " + strSku + "\n" + ex.Message, "C_Quote:set PL1", true, true);
                rstRecordSet = "C";
            }

            return rstRecordSet;
        }
    }
}
