/*
 * Imports a design tool XML export into the quote's staging tables. The file is loaded through an
 * XML schema into a DataSet, its header sections fill the quote and customer properties, and each
 * MATERIAL row is matched against the product catalogue before it is written to tblImportFile.
 * Metal rows also feed tblDT_Metskins and tblLPakDetails, qualifying lumber is handed to
 * ConvertToLF and rows are then read back from tblDT_LF, and kit items are summed in tblKits_BOM
 * for ProcessKitRecords_DTools. After the product rows come the optional group comment rows, a
 * sort, the specification rows and the footer comments, in that order. The method shares state
 * with the rest of the class through objQuote, objData, strExpr, strSort and strMsg, and it clears
 * its staging tables first so each call starts from empty.
 */
using System;
using System.Collections;
using System.CodeDom;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

namespace Zenvono.QG
{
    internal partial class clsImport
    {
        #region [Methods]

        /// <summary>
        /// Returns true when every step completes and false when any exception is thrown; the
        /// exception text is shown through displayMessage rather than rethrown. FileName is the XML
        /// export to read, and SchemaFileName names a schema file under subFolderSchema. The whole
        /// import runs in one try block, so a failure part way through leaves in place whatever
        /// rows were already added to the quote tables.
        /// </summary>
        private bool OpenZenvonoDT_File(string FileName, string SchemaFileName, bool frmMainRunningMaximizedYN)
        {
            // Also carries the result of ProcessKitRecords_DTools forward to decide whether
            // ENGINEERED POST comment rows are removed, before it is set to true at the end.
            bool objReturn = false;
            // Set when any material row has usage SUNSPACE; those rows are held back from
            // tblImportFile and handed to ProcessSunspaceSkus as a batch after the main loops.
            bool SunspaceYN = false;
            bool BlnCatalogYN = true;
            // Raised when a material row has no sku, so that a single log entry can be written at
            // the end.
            bool MissingSkuYN = false;
            bool blnStandardYN = true;
            bool blnAddRecordYN;
            bool blnSpecialOrderYN;
            // Counts the product rows added to tblImportFile. It also numbers the placeholder
            // skus: a missing sku before any row is added becomes S0_0, and two missing skus with
            // no row added between them get the same placeholder.
            int SkipCtr = 0;

            double dblDiscountAmount = 0.0d;
            double dblConvertedLFlength = 0.0d;
            double dblLength = 0.0d;
            double dblMetQty = 0.0d;
            double dblFileVersion = 0.0d;
            // The version the importer expects; a file whose DESIGN_INFO version differs is still
            // imported, after a warning.
            double dblIntVersion = 1.0d;
            double dblQtyOrdered = 0.0d;
            double dblStandardCost = 0.0d;
            double dblFutureCost = 0.0d;
            double dblMetricCost = 0.0d;
            double dblWidth = 0.0d;
            double dblLFlength = 0.0d;
            double dblSheetRate = 0.0d;
            double dblPricingQty = 0.0d;
            double dblMarginPct = 0.0d;
            double dblMarkupAmount = 0.0d;
            double dblExtendedCost = 0.0d;

            // Written into every row added to tblImportFile and used as MappedApp when looking up
            // unit conversions, so it must match the MappedApp values stored in tblUnitConversion.
            string strAppName = "Zenvono DesignTools";
            string strUnit = "";
            string strDesignName = "";
            string strProjectName = "";
            string strCategory = "";
            string strSku = "";
            string strDescription = "";
            string strWoodType = "";
            string strProductSku = "";
            string strProductDescription = "";
            string strLength = "";
            string strSpecialOrderDT = "";
            string strMaterialGroup = "";
            string strCPhase = "";
            string strMetGuid = "";
            string strQuoteType = "C";
            string strMaterialUsage = "";
            string strLocation = "";
            string strMaterialType = "";
            string strSurchargeSku = "";
            string strWeb = "";
            string strMaterialComponentDT = "";
            string strRecordType = "";
            string strImportDT;
            string strMappedSku;

            DataRow objDRQuote;
            DataRow[] foundRows;
            // Collects each distinct grouping value in first-seen order, chosen by
            // DToolsSortOrder, so that one order comment row per group can be built later.
            System.Collections.ArrayList arrayListUseSort = new System.Collections.ArrayList();
            // Declared outside the try so the finally block can dispose it whether or not loading
            // succeeds.
            DataSet objDS = null;
            XmlDataDocument objXML;

            try
            {
                // Clearing these tables first means tblDT_LF and tblKits_BOM hold only rows added
                // during this import when they are read later; tblLPakDetails is not cleared and
                // only gains rows.
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Clear();
                objQuote.dsQuote.Tables["tblDT_Metskins"].Rows.Clear();
                objQuote.dsQuote.Tables["tblDT_LF"].Rows.Clear();
                objData.Tables["tblKits_BOM"].Rows.Clear();
                // Only these callers get a file name here, formatted by formatFileName and
                // prefixed with DT_; images are saved near the end only when QuoteFileName is
                // non-empty.
                if (objQuote.QuoteCallingApp.ToUpper() == "DESIGNTOOLS" || (objQuote.QuoteCallingApp.ToUpper() == "LUXPEDITER" && objQuote.QuoteSourceApp.ToUpper() == "ZENVONO DESIGNTOOLS"))
                {
                    objQuote.QuoteFileName = objMisc.formatFileName(FileName, true, true);
                    objQuote.QuoteFileName = "DT_" + objQuote.QuoteFileName;
                }

                objDS = new DataSet();
                // The schema must be read before the XmlDataDocument is built, because loading the
                // XML fills only the tables and columns that the schema defines in objDS.
                objDS.ReadXmlSchema(subFolderSchema + @"\" + SchemaFileName);

                // Because the document is synchronised with objDS, loading it populates
                // DESIGN_INFO, STORE_INFO, MATERIAL and the other tables read below.
                objXML = new XmlDataDocument(objDS);

                // Reads the file as UTF-8; the using block closes the file as soon as the document
                // is loaded.
                using (var oSR = new StreamReader(FileName, System.Text.Encoding.UTF8))
                {
                    objXML.Load(oSR);
                }

                // Both dates are set to today in the current culture's long date format, whatever
                // date the file carries.
                objQuote.QuoteCreationDate = DateTime.Today.ToLongDateString();
                objQuote.QuoteModificationDate = DateTime.Today.ToLongDateString();
                // With several rows the last one wins; with none, the version stays 0 and the
                // warning below is shown. The cast at index 6 throws if the value is not a boxed
                // double, for instance DBNull, which ends the import through the catch block.
                foreach (DataRow objDR in objDS.Tables["DESIGN_INFO"].Rows)
                {
                    strDesignName = objDR[3].ToString();
                    strProjectName = objDR[4].ToString();
                    dblFileVersion = (double)objDR[6];
                }

                // Example: a file that reports version 1.1 is compared with 1.0, the warning is
                // shown, and the import carries on.
                if (dblFileVersion != dblIntVersion)
                {
                    strMsg = "WARNING !\nFile Version is different.\nWill attempt to Import the File.";
                    objMisc.displayMessage(strMsg, "C_Import:Open DTool (XML) File", true, true);
                }

                // Like the loops around it, this copies fields by column position, so the schema's
                // column order must stay as these indexes expect; if there are several rows, the
                // last one wins.
                foreach (DataRow objDR in objDS.Tables["STORE_INFO"].Rows)
                {
                    objQuote.Quote_StoreID = objDR[0].ToString();
                    objQuote.QuoteEstimatorName = objDR[7].ToString();
                    objQuote.Quote_StoreName = objDR[8].ToString();
                }

                foreach (DataRow objDR in objDS.Tables["CUSTOMER_INFO"].Rows)
                {
                    objQuote.QuoteImportCustomerID = objDR[1].ToString();
                    objQuote.QuoteImportLastName = objDR[2].ToString();
                    objQuote.QuoteImportPhone = objDR[3].ToString();
                    objQuote.QuoteImportCompanyName = objDR[4].ToString();
                    objQuote.QuoteImportCity = objDR[5].ToString();
                    objQuote.QuoteImportZip = objDR[6].ToString();
                    objQuote.QuoteImportCountry = objDR[7].ToString();
                    objQuote.QuoteImportAddress = objDR[8].ToString();
                    // The address is two columns joined with a space, so an empty second part
                    // leaves a trailing space.
                    objQuote.QuoteImportAddress = objQuote.QuoteImportAddress + " " + objDR[9].ToString();
                    objQuote.QuoteImportFax = objDR[10].ToString();
                    objQuote.QuoteImportState = objDR[11].ToString();
                }

                // record for header
                strImportDT = objMisc.formatFileName(FileName, true, true);
                strRecordType = "Project Header";
                // Columns are set by index throughout, and every row built for tblImportFile sets
                // indexes 0 to 58; the header marks itself with true at index 18 and "Project
                // Header" at index 33.
                objDRQuote = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                objDRQuote[0] = "";
                objDRQuote[1] = "Design Tools File: " + strImportDT;
                objDRQuote[2] = 0;
                objDRQuote[3] = 0;
                objDRQuote[4] = 0;
                objDRQuote[5] = 0;
                objDRQuote[6] = "";
                objDRQuote[7] = 0;
                objDRQuote[8] = 0;
                objDRQuote[9] = "0";
                objDRQuote[10] = strAppName;
                objDRQuote[11] = strProjectName;
                objDRQuote[12] = 0;
                objDRQuote[13] = 0;
                objDRQuote[14] = 0;
                objDRQuote[15] = 0;
                objDRQuote[16] = "";
                objDRQuote[17] = "0";
                objDRQuote[18] = true;
                objDRQuote[19] = "";
                objDRQuote[20] = "";
                objDRQuote[21] = "";
                objDRQuote[22] = "";
                objDRQuote[23] = false;
                objDRQuote[24] = "";
                objDRQuote[25] = "";
                objDRQuote[26] = false;
                objDRQuote[27] = "0";
                // Each row copies the three tax options from the settings as they stand at import
                // time.
                objDRQuote[28] = objQuote.objData.OptionApplyTax1RateYN;
                objDRQuote[29] = objQuote.objData.OptionApplyTax2RateYN;
                objDRQuote[30] = "0";
                objDRQuote[31] = objQuote.objData.OptionApplyTax3RateYN;
                objDRQuote[32] = 0;
                objDRQuote[33] = strRecordType;
                objDRQuote[34] = "Project";
                objDRQuote[35] = 0;
                objDRQuote[36] = 0;
                objDRQuote[37] = "";
                objDRQuote[38] = 0;
                objDRQuote[39] = false;
                objDRQuote[40] = 0;
                objDRQuote[41] = 1;
                objDRQuote[42] = 0;
                objDRQuote[43] = 0;
                objDRQuote[44] = 0;
                objDRQuote[45] = 0;
                objDRQuote[46] = 0;
                objDRQuote[47] = 0;
                objDRQuote[48] = 0;
                objDRQuote[49] = 0;
                objDRQuote[50] = 0;
                objDRQuote[51] = 0;
                objDRQuote[52] = 0;
                objDRQuote[53] = "";
                objDRQuote[54] = "";
                objDRQuote[55] = "";
                objDRQuote[56] = "";
                objDRQuote[57] = "";
                objDRQuote[58] = "";
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objDRQuote);

                // Each MATERIAL row is reduced to at most one candidate product row. Flags and
                // values are reset or reread at the top of each pass, so nothing from the previous
                // material carries into this one.
                foreach (DataRow objDR in objDS.Tables["MATERIAL"].Rows)
                {
                    blnAddRecordYN = true;
                    BlnCatalogYN = true;
                    dblConvertedLFlength = 0.0d;
                    dblLength = 0.0d;
                    dblMetQty = 0.0d;
                    dblMetricCost = 0.0d;
                    dblStandardCost = 0.0d;
                    dblQtyOrdered = 0.0d;
                    dblFutureCost = 0.0d;
                    dblSheetRate = 0.0d;
                    dblMarginPct = 0.0d;
                    dblMarkupAmount = 0.0d;
                    dblExtendedCost = 0.0d;
                    dblDiscountAmount = 0.0d;
                    strSku = "";
                    strDescription = "";
                    strWoodType = "";
                    strProductSku = "";
                    strProductDescription = "";
                    strLength = "";
                    strSpecialOrderDT = "";
                    strMaterialUsage = "";
                    strMetGuid = "";
                    strCategory = "";
                    strQuoteType = "C";
                    strLocation = "";
                    strMaterialType = "";
                    strSurchargeSku = "";
                    strMaterialComponentDT = "";
                    strCategory = objDR[0].ToString();
                    strSku = objDR[2].ToString();
                    strWoodType = objDR[3].ToString();
                    strDescription = objDR[4].ToString();
                    strMaterialComponentDT = objDR[5].ToString();
                    // The double casts and Convert.ToBoolean below throw if a column holds DBNull
                    // or, for column 17, any text other than True or False, including an empty
                    // string; one bad row aborts the whole import.
                    dblQtyOrdered = (double)objDR[9];
                    strCPhase = objDR[10].ToString();
                    strMaterialGroup = objDR[11].ToString();
                    strLength = objDR[12].ToString();
                    dblStandardCost = (double)objDR[13];
                    dblFutureCost = (double)objDR[14];
                    strQuoteType = objDR[15].ToString();
                    strMetGuid = objDR[16].ToString();
                    blnSpecialOrderYN = Convert.ToBoolean(objDR[17].ToString());
                    strSpecialOrderDT = objDR[19].ToString();
                    strMaterialUsage = objDR[21].ToString();
                    strLocation = objDR[22].ToString();
                    strMaterialType = objDR[23].ToString();
                    strSurchargeSku = objDR[24].ToString();
                    strWeb = objDR[26].ToString();
                    dblWidth = (double)objDR[27];
                    dblLFlength = (double)objDR[28];
                    dblLength = (double)objDR[29];
                    dblMetQty = (double)objDR[30];
                    dblConvertedLFlength = (double)objDR[31];
                    dblMetricCost = (double)objDR[32];
                    dblSheetRate = (double)objDR[33];

                    // SUNSPACE rows still go through the lookups and kit accumulation below, but
                    // they are not written as ordinary rows unless the S0_ rule further down turns
                    // the flag back on.
                    if (strMaterialUsage == "SUNSPACE")
                    {
                        blnAddRecordYN = false;
                        SunspaceYN = true;
                    }

                    // An unrecognised or null sort order, including None, falls to the default and
                    // groups by CPhase, so order comments can still be built when sorting is off.
                    switch (objQuote.objData.DToolsSortOrder ?? "")
                    {
                        case "CPhase":
                            {
                                if (!arrayListUseSort.Contains(strCPhase))
                                {
                                    arrayListUseSort.Add(strCPhase);
                                }

                                break;
                            }
                        case "MaterialGroup":
                            {
                                if (!arrayListUseSort.Contains(strMaterialGroup))
                                {
                                    arrayListUseSort.Add(strMaterialGroup);
                                }

                                break;
                            }
                        case "Category":
                            {
                                // Only in Category mode is a blank category renamed General here;
                                // in the other modes a blank category becomes NA when the row is
                                // added.
                                if (strCategory.Length == 0)
                                {
                                    strCategory = "General";
                                }

                                if (!arrayListUseSort.Contains(strCategory))
                                {
                                    arrayListUseSort.Add(strCategory);
                                }

                                break;
                            }
                        default:
                            {
                                if (!arrayListUseSort.Contains(strCPhase))
                                {
                                    arrayListUseSort.Add(strCPhase);
                                }

                                break;
                            }
                    }

                    int intWoodID = 0;
                    // Lumber whose wood type ID falls in the range 2000 to 2050 inclusive is
                    // passed to ConvertToLF and is not added as it stands; rows read later from
                    // tblDT_LF are written separately.
                    intWoodID = GetWoodTypeID(strWoodType);
                    if (strCategory.ToUpper() == "LUMBER" && intWoodID >= 2000 && intWoodID <= 2050)
                    {
                        ConvertToLF(strSku, dblQtyOrdered, strWoodType, strCPhase, strMaterialGroup);

                        blnAddRecordYN = false;
                    }

                    // A blank sku gets a placeholder built from SkipCtr, so the row can still be
                    // looked up and added.
                    if (String.IsNullOrEmpty(strSku))
                    {
                        MissingSkuYN = true;
                        strSku = "S0_" + SkipCtr.ToString();
                    }

                    // skip Standard SKU 'ShadoeTrack (Heavy Duty Galvanized)' with no cost from DT_File
                    if (dblQtyOrdered == 0d && strProductDescription == "ShadoeTrack (Heavy Duty Galvanized)")
                    {
                        blnAddRecordYN = false;
                    }

                    // for metal adjust QtyOrdered for SqFt or SkFt
                    if (strCategory.ToUpper() == "METAL")
                    {
                        dblQtyOrdered = dblMetricCost;
                        if (strLength.ToUpper() == "LF")
                        {
                            // Example with dblLength 10, dblMetQty 6 and dblMetricCost 3: with
                            // rounding on, the leftover inches round the length up by a whole
                            // foot, giving (10 + 1) * 3 = 33; with no leftover inches it is 10 * 3
                            // = 30.
                            if (objQuote.objData.RndLFlengthsYN)
                            {
                                if (dblMetQty > 0d)
                                {
                                    dblQtyOrdered = (dblLength + 1d) * dblMetricCost;
                                }
                                else
                                {
                                    // no rounding
                                    dblQtyOrdered = dblLength * dblMetricCost;
                                }
                            }
                            else
                            {
                                // Without rounding, feet and inches are priced separately: 10 * 3
                                // = 30 LF plus 6 * 3 = 18 inches, which become Math.Ceiling(18 /
                                // 12) = 2 LF, for 32 in total.
                                double dblLFonly;
                                double dblLIonly;
                                double dblLFfromLI;

                                dblLFonly = dblLength * dblMetricCost;
                                dblLIonly = dblMetQty * dblMetricCost;

                                // convert LI to LF and round up if necessary
                                dblLFfromLI = 0.0d;
                                if (dblLIonly > 0d)
                                {
                                    dblLFfromLI = Math.Ceiling(dblLIonly / 12d);
                                }

                                dblQtyOrdered = dblLFonly + dblLFfromLI;
                            }
                        }

                        if (strLength.ToUpper() == "LI")
                        {
                            // Example: 10 feet 6 inches with a multiplier of 3 gives (10 * 12 + 6)
                            // * 3 = 378 inches.
                            dblQtyOrdered = (dblLength * 12d + dblMetQty) * dblMetricCost;
                        }

                        int intCtr = -1;
                        // Everything from "@ $" onward is cut off, the remainder becomes the
                        // product description, and the count from dblMetricCost is appended; with
                        // no "@ $" the description is kept whole.
                        intCtr = strDescription.IndexOf("@ $", 0);
                        if (intCtr > -1)
                        {
                            strDescription = strDescription.Remove(intCtr);
                            strProductDescription = strDescription;
                            strDescription = strDescription + " x " + dblMetricCost + " Sheets";
                        }

                        // Each metal row is also recorded in tblLPakDetails under category METAL,
                        // with dblLength and dblMetQty truncated to int; checked throws if either
                        // value is outside the int range.
                        objDRQuote = objQuote.dsQuote.Tables["tblLPakDetails"].NewRow();
                        objDRQuote[0] = strDesignName;
                        objDRQuote[1] = strSku;
                        objDRQuote[2] = "METAL";
                        objDRQuote[3] = strMaterialGroup;
                        objDRQuote[4] = strDescription;
                        objDRQuote[5] = checked((int)dblLength);
                        objDRQuote[6] = checked((int)dblMetQty);
                        objDRQuote[7] = dblFutureCost;
                        objDRQuote[8] = strLength;
                        objDRQuote[9] = dblMetricCost;
                        objDRQuote[10] = dblExtendedCost;
                        objDRQuote[11] = strProjectName;
                        objDRQuote[12] = strMaterialUsage;
                        objDRQuote[13] = 1;
                        objQuote.dsQuote.Tables["tblLPakDetails"].Rows.Add(objDRQuote);

                        // A full copy of the metal row's dimensions and derived quantity goes to
                        // tblDT_Metskins, which was cleared at the start of this method.
                        objDRQuote = objQuote.dsQuote.Tables["tblDT_Metskins"].NewRow();
                        objDRQuote[0] = strSku;
                        objDRQuote[1] = strDescription;
                        objDRQuote[2] = "METAL";
                        objDRQuote[3] = strWeb;
                        objDRQuote[4] = strMaterialGroup;
                        objDRQuote[5] = dblWidth;
                        objDRQuote[6] = dblLFlength;
                        objDRQuote[7] = dblLength;
                        objDRQuote[8] = dblMetQty;
                        objDRQuote[9] = dblConvertedLFlength;
                        objDRQuote[10] = strMetGuid;
                        objDRQuote[11] = dblMetricCost;
                        objDRQuote[12] = dblSheetRate;
                        objDRQuote[13] = dblFutureCost;
                        objDRQuote[14] = strLength;
                        objDRQuote[15] = dblQtyOrdered;
                        objDRQuote[16] = strLocation;
                        objDRQuote[17] = strMaterialUsage;
                        objDRQuote[18] = strMaterialUsage;
                        objDRQuote[19] = strMaterialType;
                        objDRQuote[20] = strSurchargeSku;
                        objDRQuote[21] = strDesignName;
                        objQuote.dsQuote.Tables["tblDT_Metskins"].Rows.Add(objDRQuote);
                    }

                    BlnCatalogYN = true;
                    blnStandardYN = true;
                    // The pricing quantity starts equal to the ordered quantity and changes only
                    // when a unit conversion exists for the matched product.
                    dblPricingQty = dblQtyOrdered;
                    strUnit = strLength;
                    strExpr = "LPakSku = '" + strSku + "'";
                    // The first lookup matches the raw sku against LPakSku; only when that finds
                    // nothing are the DT- prefix, the formatted Sku lookup and the mapped sku
                    // tried.
                    foundRows = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
                    if (foundRows.Length == 0)
                    {
                        // Skus starting with DT- are kept as given, with the file's own
                        // description and costs.
                        if (strSku.StartsWith("DT-"))
                        {
                            strProductSku = strSku;
                            strProductDescription = strDescription;
                            // When a discount percentage is set and the file supplies only a
                            // future cost, a standard cost is derived from it: a future cost of 50
                            // with CostDiscount 10 gives a discount of 5 and a standard cost of
                            // 45.
                            if (objQuote.objData.CostDiscount > 0d && dblFutureCost > 0d && dblStandardCost == 0d)
                            {
                                dblStandardCost = dblFutureCost;
                                dblDiscountAmount = dblStandardCost * (objQuote.objData.CostDiscount / 100d);
                                dblStandardCost = dblStandardCost - dblDiscountAmount;
                            }
                        }
                        else
                        {
                            // The sku is normalised by format_string before it is matched against
                            // the catalogue's Sku column; the normalised form also replaces strSku
                            // in the row written later.
                            strSku = objMisc.format_string(strSku, 1);
                            strExpr = "Sku = '" + strSku + "'";
                            foundRows = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
                            if (foundRows.Length > 0)
                            {
                                double dblStandardCostQ;
                                double dblFutureCostQ;
                                string strUnitQ;
                                string strDescriptionQ;
                                dblStandardCostQ = 0.0d;
                                dblFutureCostQ = 0.0d;
                                strUnitQ = "";
                                strDescriptionQ = "";
                                // If several products match, the values from the last row are
                                // used.
                                foreach (DataRow objDR1 in foundRows)
                                {
                                    strProductSku = objDR1[0].ToString();
                                    strDescriptionQ = objDR1[1].ToString();
                                    strUnitQ = objDR1[2].ToString();
                                    dblStandardCostQ = (double)objDR1[4];
                                    dblFutureCostQ = (double)objDR1[5];
                                }

                                // A matched row with an empty sku in column 0 is treated as no
                                // match, and the file's own values are kept.
                                if (!String.IsNullOrEmpty(strProductSku))
                                {
                                    strProductDescription = strDescriptionQ;
                                    strUnit = strUnitQ;
                                    dblStandardCost = dblStandardCostQ;
                                    dblFutureCost = dblFutureCostQ;
                                    // Matched catalogue items take their quote type from the first
                                    // row of tblPriceLevelFactorValues, which must have at least
                                    // one row.
                                    strQuoteType = objQuote.objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[0][1].ToString();
                                    strExpr = "UserSku = '" + strProductSku + "' AND MappedApp = '" + strAppName + "'";
                                    // find conversion
                                    foundRows = objQuote.objData.dsData.Tables["tblUnitConversion"].Select(strExpr);
                                    if (foundRows.Length > 0)
                                    {
                                        // RECALCULATE_PQTY is called only when a conversion row
                                        // exists for this product and application, so the pricing
                                        // and ordered quantities can differ on the row that is
                                        // written.
                                        dblPricingQty = objQuote.RECALCULATE_PQTY(strProductSku, strAppName, dblQtyOrdered);
                                    }

                                    BlnCatalogYN = false;
                                }
                            }
                            else
                            {
                                // else set up with user sku
                                strProductSku = strSku;
                                strProductDescription = strDescription;
                                // Unmatched user skus get the same discount derivation as DT-
                                // skus.
                                if (objQuote.objData.CostDiscount > 0d && dblFutureCost > 0d && dblStandardCost == 0d)
                                {
                                    dblStandardCost = dblFutureCost;
                                    dblDiscountAmount = dblStandardCost * (objQuote.objData.CostDiscount / 100d);
                                    dblStandardCost = dblStandardCost - dblDiscountAmount;
                                }
                            }
                        }

                        // A mapped sku, when VerifyMappedSku_SO returns one, replaces the product
                        // sku and marks the row as not from the catalogue, but the description and
                        // costs found so far are kept.
                        strMappedSku = VerifyMappedSku_SO(strProductSku, "Design Tools");
                        if (!String.IsNullOrEmpty(strMappedSku))
                        {
                            strProductSku = strMappedSku;
                            BlnCatalogYN = false;
                        }
                        // added for the new DT_Import Markup calculations
                        if (dblStandardCost > 0d)
                        {
                            // Markup and margin are computed only for a positive standard cost;
                            // otherwise they keep the zero set at the top of the pass.
                            dblMarkupAmount = objQuote.calculateMarkup(dblStandardCost, dblFutureCost);
                            dblMarginPct = objQuote.calculateMargin(dblStandardCost, dblFutureCost);
                        }

                        // A product whose sku identifies a kit is not added itself; its quantity
                        // is summed into tblKits_BOM for each matching kit, keyed by KitID and
                        // CPhase.
                        strExpr = "IdentifyingSku = '" + strProductSku + "'";
                        foundRows = objData.Tables["tblKits"].Select(strExpr);
                        if (foundRows.Length > 0)
                        {
                            int intKitID = 0;
                            string strKitName = "";
                            foreach (DataRow objDR1 in foundRows)
                            {
                                intKitID = (int)objDR1[0];
                                strKitName = objDR1[1].ToString();
                                strExpr = "KitID = " + intKitID + " AND CPhase = '" + strCPhase + "'";
                                DataRow[] bomRows = objData.Tables["tblKits_BOM"].Select(strExpr);
                                // The first item for a kit and phase creates the BOM row, and
                                // later items add to its quantity at index 4, so 4 and then 6 give
                                // 10; the category and group stored are those of the first item.
                                if (bomRows.Length == 0)
                                {
                                    var withBlock1 = objData.Tables["tblKits_BOM"];
                                    withBlock1.Rows.Add(intKitID, strCPhase, strCategory, strKitName, dblQtyOrdered, strProjectName, strMaterialGroup);
                                }
                                else
                                {
                                    foreach (DataRow objDR2 in bomRows)
                                    {
                                        double quant;
                                        quant = (double)objDR2[4];
                                        quant = quant + dblQtyOrdered;
                                        objDR2[4] = quant;
                                    }
                                }
                            }

                            // set flag to not add to the tblImportFile 
                            blnAddRecordYN = false;
                        }
                    }
                    else
                    {
                        // full sku
                        double dblStandardCostP = 0.0d;
                        // A direct LPakSku match takes its description, unit and both costs from
                        // the catalogue row, from the last one if several match; the DT- prefix,
                        // discount, mapped sku and kit checks are not applied on this path.
                        double dblFutureCostP = 0.0d;
                        string strUnitP = "";
                        string strDescriptionP = "";
                        foreach (DataRow objDR1 in foundRows)
                        {
                            strProductSku = objDR1[0].ToString();
                            strDescriptionP = objDR1[1].ToString();
                            strUnitP = objDR1[2].ToString();
                            dblStandardCostP = (double)objDR1[4];
                            dblFutureCostP = (double)objDR1[5];
                        }

                        if (!String.IsNullOrEmpty(strProductSku))
                        {
                            strProductDescription = strDescriptionP;
                            strUnit = strUnitP;
                            dblStandardCost = dblStandardCostP;
                            dblFutureCost = dblFutureCostP;
                            strQuoteType = objQuote.objData.dsData.Tables["tblPriceLevelFactorValues"].Rows[0][1].ToString();
                            strExpr = "UserSku = '" + strProductSku + "' AND MappedApp = '" + strAppName + "'";
                            // find conversion
                            foundRows = objQuote.objData.dsData.Tables["tblUnitConversion"].Select(strExpr);
                            if (foundRows.Length > 0)
                            {
                                dblPricingQty = objQuote.RECALCULATE_PQTY(strProductSku, strAppName, dblQtyOrdered);
                            }

                            BlnCatalogYN = false;
                        }

                        // added for the new DT_Import Markup calculations
                        if (dblStandardCost > 0d)
                        {
                            dblMarkupAmount = objQuote.calculateMarkup(dblStandardCost, dblFutureCost);
                            dblMarginPct = objQuote.calculateMargin(dblStandardCost, dblFutureCost);
                        }
                    }

                    // Extended cost is worked out for every row, including rows that will be
                    // skipped, from the pricing quantity, the future cost and any discount amount.
                    dblExtendedCost = objQuote.calculateProductTotal(dblPricingQty, dblFutureCost, dblDiscountAmount);
                    // A placeholder-sku row with no description in category UNAVAILABLE is forced
                    // back into the import as a special order component, which overrides the
                    // sunspace, lumber and kit exclusions above.
                    if (strProductSku.StartsWith("S0_") && strProductDescription.Length == 0 && strCategory.ToUpper() == "UNAVAILABLE")
                    {
                        strProductDescription = "Component: " + strMaterialComponentDT;
                        strSpecialOrderDT = "Special Order item";
                        blnAddRecordYN = true;
                    }

                    // if its a cut from next record is the header for it so ignore
                    if (strProductSku.ToUpper().StartsWith("CUT FROM") || strSku.ToUpper().StartsWith("CUT FROM"))
                    {
                        // This check runs after the S0_ rule, so such rows are still dropped.
                        blnAddRecordYN = false;
                    }

                    if (blnAddRecordYN)
                    {
                        // Blank group fields become NA only on rows that are actually written, so
                        // the group values collected earlier for sorting may still include blanks.
                        if (strMaterialGroup.Length == 0)
                        {
                            strMaterialGroup = "NA";
                        }

                        if (strCPhase.Length == 0)
                        {
                            strCPhase = "NA";
                        }

                        if (strCategory.Length == 0)
                        {
                            strCategory = "NA";
                        }

                        // Product rows carry the file's original sku and description at indexes 20
                        // and 21, beside the resolved product sku and description at 0 and 1, and
                        // false at index 18 to set them apart from comment rows.
                        objDRQuote = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                        objDRQuote[0] = strProductSku;
                        objDRQuote[1] = strProductDescription;
                        objDRQuote[2] = dblStandardCost;
                        objDRQuote[3] = dblMarginPct;
                        objDRQuote[4] = dblMarkupAmount;
                        objDRQuote[5] = dblFutureCost;
                        objDRQuote[6] = strLength;
                        objDRQuote[7] = dblQtyOrdered;
                        objDRQuote[8] = dblExtendedCost;
                        objDRQuote[9] = strCategory;
                        objDRQuote[10] = strAppName;
                        objDRQuote[11] = strProjectName;
                        objDRQuote[12] = 0;
                        objDRQuote[13] = 0;
                        objDRQuote[14] = 0;
                        objDRQuote[15] = 0;
                        objDRQuote[16] = strQuoteType;
                        objDRQuote[17] = strCPhase;
                        objDRQuote[18] = false;
                        objDRQuote[19] = strSpecialOrderDT;
                        objDRQuote[20] = strSku;
                        objDRQuote[21] = strDescription;
                        objDRQuote[22] = strLocation;
                        objDRQuote[23] = BlnCatalogYN;
                        objDRQuote[24] = strMaterialUsage;
                        objDRQuote[25] = "";
                        objDRQuote[26] = false;
                        objDRQuote[27] = strCategory;
                        objDRQuote[28] = objQuote.objData.OptionApplyTax1RateYN;
                        objDRQuote[29] = objQuote.objData.OptionApplyTax2RateYN;
                        objDRQuote[30] = strMaterialGroup;
                        objDRQuote[31] = objQuote.objData.OptionApplyTax3RateYN;
                        objDRQuote[32] = 0;
                        objDRQuote[33] = "";
                        objDRQuote[34] = "";
                        objDRQuote[35] = dblStandardCost;
                        objDRQuote[36] = dblStandardCost;
                        objDRQuote[37] = strUnit;
                        objDRQuote[38] = dblPricingQty;
                        objDRQuote[39] = blnStandardYN;
                        objDRQuote[40] = dblStandardCost;
                        objDRQuote[41] = 1;
                        objDRQuote[42] = 0;
                        objDRQuote[43] = 0;
                        objDRQuote[44] = 0;
                        objDRQuote[45] = 0;
                        objDRQuote[46] = 0;
                        objDRQuote[47] = 0;
                        objDRQuote[48] = 0;
                        objDRQuote[49] = 0;
                        objDRQuote[50] = 0;
                        objDRQuote[51] = 0;
                        objDRQuote[52] = 0;
                        objDRQuote[53] = "";
                        objDRQuote[54] = "";
                        objDRQuote[55] = "";
                        objDRQuote[56] = "";
                        objDRQuote[57] = "";
                        objDRQuote[58] = "";
                        objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objDRQuote);

                        // Counted only for rows that are actually added.
                        SkipCtr += 1;
                    }
                }

                // Each row here yields one LF lumber item; these rows are always added, with
                // LUMBER at index 27 and true at index 26.
                foreach (DataRow objDR in objQuote.dsQuote.Tables["tblDT_LF"].Rows)
                {
                    int intWoodID;
                    double DeccMakeUp;
                    string WoodType;

                    intWoodID = 0;
                    DeccMakeUp = 0.0d;
                    WoodType = "";
                    dblWidth = 0.0d;
                    dblMarginPct = 0.0d;
                    dblMarkupAmount = 0.0d;
                    dblDiscountAmount = 0.0d;
                    BlnCatalogYN = true;

                    WoodType = objDR[0].ToString();
                    // Convert.ToInt32 on the text throws on anything that is not numeric, which
                    // ends the import.
                    intWoodID = Convert.ToInt32(objDR[2].ToString());
                    DeccMakeUp = (double)objDR[3];
                    dblWidth = (double)objDR[4];
                    dblQtyOrdered = (double)objDR[5];
                    strCPhase = objDR[6].ToString();
                    // The generated sku joins the wood ID, thickness and width: wood ID 2010,
                    // thickness 2 and width 6 give DT-201026LF and the description 2x6 LF. Both
                    // are replaced if tblLPakSkus has a matching LF row.
                    strSku = "DT-" + intWoodID + DeccMakeUp + dblWidth + "LF";
                    strDescription = DeccMakeUp + "x" + dblWidth + " LF";
                    strLength = "LF";
                    dblStandardCost = 0.0d;
                    dblFutureCost = 0.0d;
                    // The quote type is always 1 for these rows, whether or not a catalogue
                    // product is found.
                    strQuoteType = "1";
                    strSpecialOrderDT = "";
                    if (strCPhase.Length == 0)
                    {
                        strCPhase = "NA";
                    }

                    blnStandardYN = true;
                    dblPricingQty = dblQtyOrdered;
                    strUnit = strLength;
                    strExpr = "WoodTypeID = " + intWoodID + " AND Thickness = " + DeccMakeUp + " AND Width = " + dblWidth + " AND Unit = 'LF'";
                    // If several LF skus match, the last one found supplies the sku and the
                    // description.
                    foundRows = objQuote.objData.dsData.Tables["tblLPakSkus"].Select(strExpr);
                    foreach (DataRow objDR1 in foundRows)
                    {
                        strSku = objDR1[0].ToString();
                        strDescription = objDR1[1].ToString();
                    }

                    strProductSku = strSku;
                    strProductDescription = strDescription;
                    // get material details
                    WoodType = objMisc.format_string(WoodType, 1);
                    strExpr = "Sku = '" + WoodType + "'";
                    foundRows = objDS.Tables["MATERIAL"].Select(strExpr);
                    if (foundRows.Length > 0)
                    {
                        strMaterialUsage = foundRows[0][21].ToString();
                        strLocation = foundRows[0][22].ToString();
                    }

                    // Catalogue lookup as in the main loop: a match sets the costs and unit, may
                    // recalculate the pricing quantity and clears the catalogue flag; without a
                    // match both costs stay 0 and no markup is computed.
                    strExpr = "LPakSku = '" + strSku + "'";
                    foundRows = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
                    foreach (DataRow objDR1 in foundRows)
                    {
                        strProductSku = objDR1[0].ToString();
                        strProductDescription = objDR1[1].ToString();
                        strUnit = objDR1[2].ToString();
                        dblStandardCost = (double)objDR1[4];
                        dblFutureCost = (double)objDR1[5];
                        strExpr = "UserSku = '" + strProductSku + "' AND MappedApp = '" + strAppName + "'";
                        // find conversion
                        DataRow[] conversionRows = objQuote.objData.dsData.Tables["tblUnitConversion"].Select(strExpr);
                        if (conversionRows.Length > 0)
                        {
                            dblPricingQty = objQuote.RECALCULATE_PQTY(strProductSku, strAppName, dblQtyOrdered);
                        }

                        BlnCatalogYN = false;
                    }

                    if (dblStandardCost > 0d)
                    {
                        dblMarkupAmount = objQuote.calculateMarkup(dblStandardCost, dblFutureCost);
                        dblMarginPct = objQuote.calculateMargin(dblStandardCost, dblFutureCost);
                    }

                    // dblDiscountAmount was reset at the top of this pass, so no discount enters
                    // these totals.
                    dblExtendedCost = objQuote.calculateProductTotal(dblPricingQty, dblFutureCost, dblDiscountAmount);
                    objDRQuote = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                    objDRQuote[0] = strProductSku;
                    objDRQuote[1] = strProductDescription;
                    objDRQuote[2] = dblStandardCost;
                    objDRQuote[3] = dblMarginPct;
                    objDRQuote[4] = dblMarkupAmount;
                    objDRQuote[5] = dblFutureCost;
                    objDRQuote[6] = strLength;
                    objDRQuote[7] = dblQtyOrdered;
                    objDRQuote[8] = dblExtendedCost;
                    objDRQuote[9] = "NA";
                    objDRQuote[10] = strAppName;
                    objDRQuote[11] = strProjectName;
                    objDRQuote[12] = 0;
                    objDRQuote[13] = 0;
                    objDRQuote[14] = 0;
                    objDRQuote[15] = 0;
                    objDRQuote[16] = strQuoteType;
                    objDRQuote[17] = strCPhase;
                    objDRQuote[18] = false;
                    objDRQuote[19] = strSpecialOrderDT;
                    objDRQuote[20] = strSku;
                    objDRQuote[21] = strDescription;
                    objDRQuote[22] = strLocation;
                    objDRQuote[23] = BlnCatalogYN;
                    objDRQuote[24] = strMaterialUsage;
                    objDRQuote[25] = "";
                    objDRQuote[26] = true;
                    objDRQuote[27] = "LUMBER";
                    objDRQuote[28] = objQuote.objData.OptionApplyTax1RateYN;
                    objDRQuote[29] = objQuote.objData.OptionApplyTax2RateYN;
                    objDRQuote[30] = "NA";
                    objDRQuote[31] = objQuote.objData.OptionApplyTax3RateYN;
                    objDRQuote[32] = 0;
                    objDRQuote[33] = "";
                    objDRQuote[34] = "";
                    objDRQuote[35] = dblStandardCost;
                    objDRQuote[36] = dblStandardCost;
                    objDRQuote[37] = strUnit;
                    objDRQuote[38] = dblPricingQty;
                    objDRQuote[39] = blnStandardYN;
                    objDRQuote[40] = dblStandardCost;
                    objDRQuote[41] = 1;
                    objDRQuote[42] = 0;
                    objDRQuote[43] = 0;
                    objDRQuote[44] = 0;
                    objDRQuote[45] = 0;
                    objDRQuote[46] = 0;
                    objDRQuote[47] = 0;
                    objDRQuote[48] = 0;
                    objDRQuote[49] = 0;
                    objDRQuote[50] = 0;
                    objDRQuote[51] = 0;
                    objDRQuote[52] = 0;
                    objDRQuote[53] = "";
                    objDRQuote[54] = "";
                    objDRQuote[55] = "";
                    objDRQuote[56] = "";
                    objDRQuote[57] = "";
                    objDRQuote[58] = "";
                    objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objDRQuote);

                    SkipCtr += 1;
                }

                // process sunspace records
                if (SunspaceYN)
                {
                    // The whole MATERIAL table is passed, not only the sunspace rows, after all
                    // product and LF rows are in place.
                    ProcessSunspaceSkus(objDS.Tables["MATERIAL"]);
                }

                // process kits
                if (objData.Tables["tblKits_BOM"].Rows.Count > 0)
                {
                    // Kit rows are processed once, after all materials have added to tblKits_BOM;
                    // the result is kept for the ENGINEERED POST check below.
                    objReturn = ProcessKitRecords_DTools();
                }

                // Add Order Comments- Y/N
                if (objQuote.objData.AddOrderCommentsYN && arrayListUseSort.Count > 0)
                {
                    // Builds one comment row per collected group value, in first-seen order, with
                    // the value upper-cased as its description.
                    IEnumerator _enum;
                    _enum = arrayListUseSort.GetEnumerator();
                    while (_enum.MoveNext())
                    {
                        string strValue = "";
                        string strcPhase = "";
                        string strGroupCategory = "";
                        string strGroupUsage = "";
                        strRecordType = "";
                        strValue = _enum.Current.ToString();
                        // Category values go to index 9, MaterialGroup values to indexes 27 and
                        // 30, and CPhase values, the default, to index 17; index 33 records which
                        // kind the row is.
                        switch (objQuote.objData.DToolsSortOrder ?? "")
                        {
                            case "CPhase":
                                {
                                    strcPhase = strValue;
                                    strRecordType = "CPhase";
                                    break;
                                }
                            case "Category":
                                {
                                    strGroupCategory = strValue;
                                    strRecordType = "Category";
                                    break;
                                }
                            case "MaterialGroup":
                                {
                                    strGroupUsage = strValue;
                                    strRecordType = "Usage";
                                    break;
                                }

                            default:
                                {
                                    strcPhase = strValue;
                                    strRecordType = "CPhase";
                                    break;
                                }
                        }

                        // Comment rows are marked by true at index 18 and PGCR at index 19, with
                        // zero costs and quantities.
                        objDRQuote = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                        objDRQuote[0] = "";
                        objDRQuote[1] = strValue.ToUpper();
                        objDRQuote[2] = 0;
                        objDRQuote[3] = 0;
                        objDRQuote[4] = 0;
                        objDRQuote[5] = 0;
                        objDRQuote[6] = "";
                        objDRQuote[7] = 0;
                        objDRQuote[8] = 0;
                        objDRQuote[9] = strGroupCategory;
                        objDRQuote[10] = strAppName;
                        objDRQuote[11] = strProjectName;
                        objDRQuote[12] = 0;
                        objDRQuote[13] = 0;
                        objDRQuote[14] = 0;
                        objDRQuote[15] = 0;
                        objDRQuote[16] = "";
                        objDRQuote[17] = strcPhase;
                        objDRQuote[18] = true;
                        objDRQuote[19] = "PGCR";
                        objDRQuote[20] = "";
                        objDRQuote[21] = "";
                        objDRQuote[22] = "";
                        objDRQuote[23] = false;
                        objDRQuote[24] = "";
                        objDRQuote[25] = strValue.ToUpper();
                        objDRQuote[26] = false;
                        objDRQuote[27] = strGroupUsage;
                        objDRQuote[28] = objQuote.objData.OptionApplyTax1RateYN;
                        objDRQuote[29] = objQuote.objData.OptionApplyTax2RateYN;
                        objDRQuote[30] = strGroupUsage;
                        objDRQuote[31] = objQuote.objData.OptionApplyTax3RateYN;
                        objDRQuote[32] = 0;
                        objDRQuote[33] = strRecordType;
                        objDRQuote[34] = "";
                        objDRQuote[35] = 0;
                        objDRQuote[36] = 0;
                        objDRQuote[37] = "";
                        objDRQuote[38] = 0;
                        objDRQuote[39] = false;
                        objDRQuote[40] = 0;
                        objDRQuote[41] = 1;
                        objDRQuote[42] = 0;
                        objDRQuote[43] = 0;
                        objDRQuote[44] = 0;
                        objDRQuote[45] = 0;
                        objDRQuote[46] = 0;
                        objDRQuote[47] = 0;
                        objDRQuote[48] = 0;
                        objDRQuote[49] = 0;
                        objDRQuote[50] = 0;
                        objDRQuote[51] = 0;
                        objDRQuote[52] = 0;
                        objDRQuote[53] = "";
                        objDRQuote[54] = "";
                        objDRQuote[55] = "";
                        objDRQuote[56] = "";
                        objDRQuote[57] = "";
                        objDRQuote[58] = "";
                        objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objDRQuote);
                    }
                }

                // remove ENGINEERED POST Order comment if ENGINEERED POST was added
                if (objReturn == true)
                {
                    // Matches only comment rows whose product name is exactly ENGINEERED POST.
                    strExpr = "CommentRecordYN = True AND ProductName = 'ENGINEERED POST'";
                    foundRows = objQuote.dsQuote.Tables["tblImportFile"].Select(strExpr);
                    if (foundRows.Length > 0)
                    {
                        foreach (DataRow objDRC in foundRows)
                        {
                            objDRC.Delete();
                        }

                        // Deleted rows that were already accepted stay in the table, marked
                        // Deleted, until AcceptChanges removes them, so this keeps the later row
                        // counts in line with the visible rows.
                        objQuote.dsQuote.Tables["tblImportFile"].AcceptChanges();
                    }
                }

                // sort prior to adding specification
                strExpr = "Job = 'Zenvono DesignTools'";
                strSort = "";
                // None and unknown orders leave the sort empty, so SortRecords is skipped and rows
                // stay in insertion order. With order comments on, CommentRecordYN Desc follows
                // the group key, so comment rows, where it is true, come before products within
                // each group.
                switch (objQuote.objData.DToolsSortOrder ?? "")
                {
                    case "None":
                        {
                            strSort = "";
                            break;
                        }
                    case "CPhase":
                        {
                            strSort = objQuote.objData.AddOrderCommentsYN == true ? "CPhase ASC, CommentRecordYN Desc, Usage ASC, ProductSku ASC" : "CPhase ASC,  Usage ASC, ProductSku ASC";
                            break;
                        }
                    case "Category":
                        {
                            strSort = objQuote.objData.AddOrderCommentsYN == true ? "Category ASC, CommentRecordYN Desc, CPhase ASC, ProductSku ASC" : "Category ASC, CPhase ASC, ProductSku ASC";
                            break;
                        }
                    case "MaterialGroup":
                        {
                            strSort = objQuote.objData.AddOrderCommentsYN == true ? "Usage ASC, CommentRecordYN Desc, CPhase ASC, ProductSku ASC" : "Usage ASC, CPhase ASC, ProductSku ASC";
                            break;
                        }
                    default:
                        {
                            strSort = "";
                            break;
                        }
                }

                // SortRecords receives the Job filter and the sort string; it is called before the
                // footer comment rows are appended below, so those are not part of the sorted set.
                if (strSort.Length > 0)
                {
                    SortRecords(strExpr, strSort);
                }

                // now add specification to end of ImportFile
                foreach (DataRow objDR in objDS.Tables["WOOD_TYPE"].Rows)
                {
                    // Each WOOD_TYPE row becomes a WOOD specification row in tblLPakDetails,
                    // taking its group from column 1 and its description from column 0, with zero
                    // quantities.
                    objDRQuote = objQuote.dsQuote.Tables["tblLPakDetails"].NewRow();
                    objDRQuote[0] = strDesignName;
                    objDRQuote[1] = "";
                    objDRQuote[2] = "WOOD";
                    objDRQuote[3] = objDR[1];
                    objDRQuote[4] = objDR[0];
                    objDRQuote[5] = 0;
                    objDRQuote[6] = 0;
                    objDRQuote[7] = 0;
                    objDRQuote[8] = "";
                    objDRQuote[9] = 0;
                    objDRQuote[10] = 0;
                    objDRQuote[11] = strProjectName;
                    objDRQuote[12] = "";
                    objDRQuote[13] = 1;
                    objQuote.dsQuote.Tables["tblLPakDetails"].Rows.Add(objDRQuote);
                }

                // Each SUMMARY row adds a NOTES row whose text comes from column 4.
                foreach (DataRow objDR in objDS.Tables["SUMMARY"].Rows)
                {
                    objDRQuote = objQuote.dsQuote.Tables["tblLPakDetails"].NewRow();
                    objDRQuote[0] = strDesignName;
                    objDRQuote[1] = "";
                    objDRQuote[2] = "NOTES";
                    objDRQuote[3] = "";
                    objDRQuote[4] = objDR[4];
                    objDRQuote[5] = 0;
                    objDRQuote[6] = 0;
                    objDRQuote[7] = 0;
                    objDRQuote[8] = "";
                    objDRQuote[9] = 0;
                    objDRQuote[10] = 0;
                    objDRQuote[11] = strProjectName;
                    objDRQuote[12] = "";
                    objDRQuote[13] = 1;
                    objQuote.dsQuote.Tables["tblLPakDetails"].Rows.Add(objDRQuote);
                }

                // special comments
                string strcodeP;
                // These hold the first half of a two-part comment across iterations. Both pairs
                // below share them, so a pending first line is joined to the next line with a
                // matching ending, even several rows later.
                string strdesP;
                strcodeP = "";
                strdesP = "";
                foreach (DataRow objDR in objDS.Tables["COMMENT"].Rows)
                {
                    bool commentYN;
                    string strComment;
                    commentYN = false;
                    strComment = "";
                    // Comments are trimmed before the prefix and suffix checks, so surrounding
                    // spaces do not prevent a match.
                    strComment = objDR[4].ToString();
                    strComment = strComment.Trim();
                    // Comments starting with these phrases are kept as they are; any other single
                    // comment is dropped unless it completes one of the pairs below.
                    if (strComment.StartsWith("Design requires") || strComment.StartsWith("Footing Details"))
                    {
                        commentYN = true;
                    }
                    // combine the 2 comments using code P(post), 46 " x 4" @14"O/C(connection
                    if (strComment.StartsWith("Requires") || strComment.EndsWith("inches O.C."))
                    {
                        // A line starting with Requires is stored but not written; when a later
                        // line ends with inches O.C., the two are joined with a space, so
                        // "Requires posts" and "12 inches O.C." become "Requires posts 12 inches
                        // O.C.". With no stored line, the ending line is written with a leading
                        // space.
                        if (strComment.StartsWith("Requires"))
                        {
                            strcodeP = strComment;
                        }

                        if (strComment.EndsWith("inches O.C."))
                        {
                            strdesP = strComment;
                            strComment = strcodeP.Trim() + " " + strdesP.Trim();
                            commentYN = true;
                        }
                    }
                    // added trusses for Selection Studio support
                    if (strComment.StartsWith("Truss Details") || strComment.EndsWith("On Center"))
                    {
                        // Truss Details and On Center work the same way and use the same two
                        // holders, so a stored Requires line can also be joined with an On Center
                        // line.
                        if (strComment.StartsWith("Truss Details"))
                        {
                            strcodeP = strComment;
                        }

                        if (strComment.EndsWith("On Center"))
                        {
                            strdesP = strComment;
                            strComment = strcodeP.Trim() + " " + strdesP.Trim();
                            commentYN = true;
                        }
                    }

                    if (commentYN)
                    {
                        // Footer comments use NA groups, true at index 18 and Project Footer at
                        // index 33, and they are appended after the sort.
                        objDRQuote = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                        objDRQuote[0] = "";
                        objDRQuote[1] = strComment;
                        objDRQuote[2] = 0;
                        objDRQuote[3] = 0;
                        objDRQuote[4] = 0;
                        objDRQuote[5] = 0;
                        objDRQuote[6] = "";
                        objDRQuote[7] = 0;
                        objDRQuote[8] = 0;
                        objDRQuote[9] = "NA";
                        objDRQuote[10] = strAppName;
                        objDRQuote[11] = strProjectName;
                        objDRQuote[12] = 0;
                        objDRQuote[13] = 0;
                        objDRQuote[14] = 0;
                        objDRQuote[15] = 0;
                        objDRQuote[16] = "";
                        objDRQuote[17] = "NA";
                        objDRQuote[18] = true;
                        objDRQuote[19] = "";
                        objDRQuote[20] = "";
                        objDRQuote[21] = "";
                        objDRQuote[22] = "";
                        objDRQuote[23] = false;
                        objDRQuote[24] = "NA";
                        objDRQuote[25] = "";
                        objDRQuote[26] = false;
                        objDRQuote[27] = "NA";
                        objDRQuote[28] = objQuote.objData.OptionApplyTax1RateYN;
                        objDRQuote[29] = objQuote.objData.OptionApplyTax2RateYN;
                        objDRQuote[30] = "NA";
                        objDRQuote[31] = objQuote.objData.OptionApplyTax3RateYN;
                        objDRQuote[32] = 0;
                        objDRQuote[33] = "Project Footer";
                        objDRQuote[34] = "DesignTools";
                        objDRQuote[35] = 0;
                        objDRQuote[36] = 0;
                        objDRQuote[37] = "";
                        objDRQuote[38] = 0;
                        objDRQuote[39] = false;
                        objDRQuote[40] = 0;
                        objDRQuote[41] = 1;
                        objDRQuote[42] = 0;
                        objDRQuote[43] = 0;
                        objDRQuote[44] = 0;
                        objDRQuote[45] = 0;
                        objDRQuote[46] = 0;
                        objDRQuote[47] = 0;
                        objDRQuote[48] = 0;
                        objDRQuote[49] = 0;
                        objDRQuote[50] = 0;
                        objDRQuote[51] = 0;
                        objDRQuote[52] = 0;
                        objDRQuote[53] = "";
                        objDRQuote[54] = "";
                        objDRQuote[55] = "";
                        objDRQuote[56] = "";
                        objDRQuote[57] = "";
                        objDRQuote[58] = "";
                        objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(objDRQuote);
                    }
                }

                // Save Images and Documents here
                if (!String.IsNullOrEmpty(objQuote.QuoteFileName))
                {
                    // Images are saved to a destination derived from the quote file name, so
                    // nothing is saved when no name was set.
                    string strTempDestLink;
                    // default destination for PDF images
                    strTempDestLink = objMisc.formatFileName(objQuote.QuoteFileName, true, true);
                    SaveDToolImages(strTempDestLink);
                }

                // One log entry covers all missing skus, however many there were.
                if (MissingSkuYN)
                {
                    strMsg = "1 or more records were missing a Sku#, these records are prepended with SO_";
                    objQuote.addQuoteLogEntry(strMsg, "C_Import:DTool (2)", true);
                }

                if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count == 0)
                {
                    strMsg = FileName + " contained NO Products to Import";
                    objQuote.addQuoteLogEntry(strMsg, "C_Import:DTool (2)", true);
                }

                // Written when tblImportFile holds fewer rows than SkipCtr counted as added, and
                // it reports both counts.
                if (objQuote.dsQuote.Tables["tblImportFile"].Rows.Count < SkipCtr)
                {
                    strMsg = "Total records in Import file =  " + objQuote.dsQuote.Tables["tblImportFile"].Rows.Count;
                    strMsg = strMsg + "\nTotal Product records = " + SkipCtr.ToString();
                    objQuote.addQuoteLogEntry(strMsg, "C_Import:DTool (2)", false);
                }

                // Reaching this point means every step ran, so the kit result stored earlier is
                // replaced by true.
                objReturn = true;
            }
            catch (Exception ex)
            {
                // Any exception, including a bad cast, a missing table or a missing schema file,
                // shows its message, and the method returns false; rows already added are not
                // rolled back.
                objMisc.displayMessage(ex.Message, "C_Import:DTools", true, true);
                objReturn = false;
            }
            finally
            {
                // Disposal of the loaded DataSet runs on success and on failure; the quote tables
                // filled from it keep the values copied into their own rows.
                if (objDS != null)
                {
                    objDS.Dispose();
                }
            }

            return objReturn;
        }

        #endregion
    }
}
