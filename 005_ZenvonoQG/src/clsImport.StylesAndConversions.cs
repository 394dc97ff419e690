/*
 * Post-processes the imported quote lines in objQuote.dsQuote's "tblImportFile", together with
 * reference tables in objData and objQuote.objData.dsData. Assign2020Styles works on a numbered
 * copy of that table and fills column 27 with "name [code]" strings taken from cabinet up-charge
 * lines, catalog flags and factor lists, then writes that column back by row position.
 * ApplyCostSellFactorValues later parses such strings and rescales cost and sell columns by
 * catalog factors. The other helpers look up door rates and paint costs by size band, turn
 * sixteenth-inch fractions into decimals, total linear feet into tblDT_LF, and clear or reconcile
 * the quote's imported customer fields. Every method reports exceptions through
 * objMisc.displayMessage with a short tag instead of rethrowing, and most lookups put their filter
 * text in the shared strExpr field.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace Zenvono.QG
{
    internal partial class clsImport
    {
        /// <summary>
        /// Fills column 27 of the import lines in several passes over a copy of tblImportFile, then
        /// copies only that column back. The first pass overwrites whole MfgID groups outright. The
        /// later passes write column 27 only where it is still empty, so the earlier passes take
        /// precedence.
        /// </summary>
        private void Assign2020Styles()
        {
            // iID first serves as the running RecordID counter, and later holds the RecordID of
            // the row being scanned.
            int iID = 0;
            int iPos = -1;
            // arrForLead holds the RecordIDs of lead up-charge lines in table order; arrCPhases
            // holds, for one lead at a time, the distinct column-17 values other than "NA".
            ArrayList arrForLead = new ArrayList();
            ArrayList arrCPhases = new ArrayList();

            try
            {
                DataRow[] rowsSearch;
                // Works on a copy so the added RecordID column never reaches the quote's table;
                // only column 27 returns, through the position-based loop at the end.
                DataTable tblQImportFile = objQuote.dsQuote.Tables["tblImportFile"].Copy();
                DataColumn colRecordID = new DataColumn();
                colRecordID.DataType = System.Type.GetType("System.Int32");
                colRecordID.ColumnName = "RecordID";
                tblQImportFile.Columns.Add(colRecordID);
                // RecordID equals each row's index (0, 1, 2, ...). This lets
                // tblQImportFile.Rows[iQFRecID] fetch a lead row directly, and lets "iID <
                // iQFRecID" mean "appears earlier in the file".
                foreach (DataRow rowCQImportFile in tblQImportFile.Rows)
                {
                    rowCQImportFile["RecordID"] = iID;
                    iID++;
                }
                ArrayList arrVRs = new ArrayList();
                // Collects the distinct non-empty column-24 values; ArrayList.IndexOf compares
                // strings by value, so repeated values are added once.
                foreach (DataRow rowQImportFile in tblQImportFile.Rows)
                {
                    string strSku = "";
                    strSku = rowQImportFile[24].ToString();
                    if (!(string.IsNullOrEmpty(strSku)))
                    {
                        iPos = -1;
                        iPos = arrVRs.IndexOf(strSku);
                        if (iPos == -1)
                        {
                            arrVRs.Add(strSku);
                        }
                    }
                }
                foreach (object objVR in arrVRs)
                {
                    bool bExists = false;
                    bool bIsVR = false;
                    int iCatID = 0;
                    string strQF = "";
                    string strDN = "";
                    string strMfgID = "";
                    string strUpCharge = "";
                    string strVR = objVR.ToString();
                    bExists = false;
                    bIsVR = false;
                    iCatID = 0;
                    strMfgID = "";
                    strQF = "";
                    strDN = "";
                    strUpCharge = "";
                    strExpr = "Name = '" + strVR + "'";
                    // If several catalogs share the name, the ID and column-2 flag of the last
                    // match win; with no match iCatID stays 0.
                    rowsSearch = objQuote.objData.dsData.Tables["tblCatalogs"].Select(strExpr);
                    foreach (DataRow rowCatalogs in rowsSearch)
                    {
                        iCatID = (int)rowCatalogs[0];
                        bIsVR = Convert.ToBoolean(rowCatalogs[2].ToString());
                    }
                    // Only catalogs whose column-2 flag is true and whose ID is positive are
                    // scanned for a lead up-charge line.
                    if (bIsVR && iCatID > 0)
                    {
                        strExpr = "MfgID = '" + strVR + "' AND MaterialGroup <> ''";
                        rowsSearch = tblQImportFile.Select(strExpr);
                        foreach (DataRow rowQImportFile in rowsSearch)
                        {
                            string strCategory = "";
                            string strMGroup = "";
                            string strUsage = "";
                            string strUpChargeFmt = "";
                            strCategory = rowQImportFile[9].ToString();
                            strMGroup = rowQImportFile[17].ToString();
                            strUpCharge = rowQImportFile[19].ToString();
                            strUpChargeFmt = rowQImportFile[27].ToString();
                            strUsage = rowQImportFile[30].ToString();
                            // Lead line test: Cabinets category, column 17 equal to "NA" in any
                            // letter case, usage Charge, and column 19 ending in "Up-charge".
                            if ((strCategory == "Cabinets") && (strMGroup.ToUpper() == "NA") && (strUsage == "Charge") && (strUpCharge.EndsWith("Up-charge")))
                            {
                                iPos = -1;
                                // Splits column 27 of the form "name [code]". For example, "Maple
                                // [ABC]" has "[" at 6, giving strQF "Maple" and strDN =
                                // Substring(7, 11 - 8) = "ABC". The final character is dropped on
                                // the assumption that it is "]". If several lines qualify, the
                                // last one's values remain.
                                iPos = strUpChargeFmt.IndexOf("[");
                                if (iPos > -1)
                                {
                                    strQF = strUpChargeFmt.Substring(0, iPos);
                                    strQF = strQF.Trim();
                                    strMfgID = strUpChargeFmt;
                                    strDN = strUpChargeFmt.Substring(iPos + 1, (strUpChargeFmt.Length - (iPos + 2)));
                                    strDN = strDN.Trim();
                                }
                            }
                        }
                    }
                    // The bracketed design code is tried first against tblFactorList for this
                    // catalog, and the plain name only as a fallback.
                    strExpr = "DesignName = '" + strDN + "' AND CatalogID = " + iCatID;
                    rowsSearch = objQuote.objData.dsData.Tables["tblFactorList"].Select(strExpr);
                    if (rowsSearch.Length > 0)
                    {
                        bExists = true;
                    }
                    if (!bExists)
                    {
                        strExpr = "Name = '" + strQF + "' AND CatalogID = " + iCatID;
                        rowsSearch = objQuote.objData.dsData.Tables["tblFactorList"].Select(strExpr);
                        if (rowsSearch.Length > 0)
                        {
                            bExists = true;
                        }
                    }
                    // When either lookup hits, every row with this MfgID gets the lead's full
                    // column-27 text, overwriting whatever it held.
                    if (bExists)
                    {
                        strExpr = "MfgID = '" + strVR + "'";
                        rowsSearch = tblQImportFile.Select(strExpr);
                        foreach (DataRow rowCQImportFile in rowsSearch)
                        {
                            rowCQImportFile[27] = strMfgID;
                        }
                    }
                }
                iID = 0;
                // Records the RecordID of every lead line in the whole table, using the same four
                // tests as above but without the MfgID or catalog conditions.
                foreach (DataRow rowQImportFile in tblQImportFile.Rows)
                {
                    iID = 0;
                    string strCategory = "";
                    string strMGroup = "";
                    string strUsage = "";
                    string strUpChargeFmt = "";
                    strCategory = rowQImportFile[9].ToString();
                    strMGroup = rowQImportFile[17].ToString();
                    strUpChargeFmt = rowQImportFile[19].ToString();
                    strUsage = rowQImportFile[30].ToString();
                    if ((strCategory == "Cabinets") && (strMGroup.ToUpper() == "NA") && (strUsage == "Charge") && (strUpChargeFmt.EndsWith("Up-charge")))
                    {
                        iID = (int)rowQImportFile["RecordID"];
                        arrForLead.Add(iID);
                    }
                }
                foreach (int iQFRecID in arrForLead)
                {
                    string strCategory = "";
                    string strMGroup = "";
                    string strMfgID = "";
                    string strQF = "";
                    string strCPhase = "";
                    string strUpCharge = "";
                    string strUpChargeFmt = "";
                    // Codes are gathered afresh for each lead, so the propagation below only uses
                    // codes seen while scanning against that lead.
                    arrCPhases.Clear();
                    arrCPhases.TrimToSize();
                    // Column 0 of the lead row is used as an option code. Its name comes from
                    // column 3 of the last matching tbl2020Styles row, and the pair is formatted
                    // in the same "name [code]" form that is split above: "Maple" and "ABC" give
                    // "Maple [ABC]". With no style match, strQF stays empty and the result is "
                    // [ABC]".
                    strCPhase = tblQImportFile.Rows[iQFRecID][0].ToString();
                    strExpr = "OptionCode = '" + strCPhase + "'";
                    rowsSearch = objData.Tables["tbl2020Styles"].Select(strExpr);
                    foreach (DataRow row2020Styles in rowsSearch)
                    {
                        strQF = row2020Styles[3].ToString();
                    }
                    strUpChargeFmt = strQF + " [" + strCPhase + "]";
                    strUpCharge = tblQImportFile.Rows[iQFRecID][19].ToString();
                    // The leading word of the lead's column 19 (Base, Tall or Wall) is later
                    // compared with row usage for catalogs without the flag; any other prefix
                    // leaves strMfgID empty.
                    if (strUpCharge.StartsWith("Base"))
                    {
                        strMfgID = "Base";
                    }
                    if (strUpCharge.StartsWith("Tall"))
                    {
                        strMfgID = "Tall";
                    }
                    if (strUpCharge.StartsWith("Wall"))
                    {
                        strMfgID = "Wall";
                    }
                    // Scans every row against this lead, filling only unprotected Cabinets rows
                    // that come before it and whose column 27 is empty. Leads run in ascending
                    // RecordID and filled rows are skipped, so each row takes the nearest lead
                    // after it. With leads at 5 and 10, row 3 gets lead 5's text and row 7 gets
                    // lead 10's.
                    foreach (DataRow rowQImportFile in tblQImportFile.Rows)
                    {
                        bool bProtected = false;
                        bool bExists = true;
                        bool bIsVR = false;
                        int iCatID = 0;
                        string strUsg = "";
                        string strRowCPhase = "";
                        strCategory = "";
                        strMGroup = "";
                        strUpCharge = "";
                        strCategory = rowQImportFile[9].ToString();
                        strMGroup = rowQImportFile[17].ToString();
                        strUpCharge = rowQImportFile[19].ToString();
                        bProtected = Convert.ToBoolean(rowQImportFile[18].ToString());
                        strRowCPhase = rowQImportFile[24].ToString();
                        strUsg = rowQImportFile[30].ToString();
                        iID = (int)rowQImportFile["RecordID"];
                        // The catalog comes from the scanned row's own column 24, not from the
                        // lead.
                        strExpr = "Name = '" + strRowCPhase + "'";
                        rowsSearch = objQuote.objData.dsData.Tables["tblCatalogs"].Select(strExpr);
                        foreach (DataRow rCat in rowsSearch)
                        {
                            iCatID = (int)rCat[0];
                        }
                        // bExists starts true and becomes false only when the lead's code has no
                        // factor row for this catalog and the fallback by style name also finds
                        // none.
                        strExpr = "DesignName = '" + strCPhase + "' AND CatalogID = " + iCatID;
                        rowsSearch = objQuote.objData.dsData.Tables["tblFactorList"].Select(strExpr);
                        if (rowsSearch.Length == 0)
                        {
                            bExists = false;
                        }
                        if (!bExists)
                        {
                            strExpr = "Name = '" + strQF + "' AND CatalogID = " + iCatID;
                            rowsSearch = objQuote.objData.dsData.Tables["tblFactorList"].Select(strExpr);
                            if (rowsSearch.Length > 0)
                            {
                                bExists = true;
                            }
                        }
                        if (bExists)
                        {
                            bIsVR = false;
                            strExpr = "ID = " + iCatID;
                            rowsSearch = objQuote.objData.dsData.Tables["tblCatalogs"].Select(strExpr);
                            foreach (DataRow rCat in rowsSearch)
                            {
                                bIsVR = Convert.ToBoolean(rCat[2].ToString());
                            }
                            // For a flagged catalog any earlier unprotected cabinet row qualifies.
                            // Otherwise the row's usage must equal the lead's Base/Tall/Wall
                            // prefix.
                            if (bIsVR)
                            {
                                if ((!(bProtected)) && iID < iQFRecID && (strCategory == "Cabinets"))
                                {
                                    string strUpChgFmt = "";
                                    strUpChgFmt = rowQImportFile[27].ToString();
                                    if (string.IsNullOrEmpty(strUpChgFmt))
                                    {
                                        rowQImportFile[27] = strUpChargeFmt;
                                    }
                                }
                            }
                            else if ((!(bProtected)) && iID < iQFRecID && (strCategory == "Cabinets") && (strUsg == strMfgID))
                            {
                                string strUpChgFmt = "";
                                strUpChgFmt = rowQImportFile[27].ToString();
                                if (string.IsNullOrEmpty(strUpChgFmt))
                                {
                                    rowQImportFile[27] = strUpChargeFmt;
                                }
                            }
                            // Independently of the flag, earlier Charge rows whose column 17 is
                            // exactly "NA" are also filled; this test is case-sensitive, unlike
                            // the lead test.
                            if ((!(bProtected)) && iID < iQFRecID && (strCategory == "Cabinets") && (strMGroup == "NA") && (strUsg == "Charge"))
                            {
                                string strUpChgFmt = "";
                                strUpChgFmt = rowQImportFile[27].ToString();
                                if (string.IsNullOrEmpty(strUpChgFmt))
                                {
                                    rowQImportFile[27] = strUpChargeFmt;
                                }
                            }
                            // Codes come from every row whose factor check passed, whether or not
                            // it was filled.
                            iPos = -1;
                            iPos = arrCPhases.IndexOf(strMGroup);
                            if (iPos == -1 && strMGroup != "NA")
                            {
                                arrCPhases.Add(strMGroup);
                            }
                        }
                    }
                    // Within each collected code, takes column 27 from the last Cabinets row of
                    // that CPhase with a non-empty MaterialGroup, and copies it into the empty
                    // column 27 of Cabinets rows of that CPhase with an empty MaterialGroup.
                    foreach (string strCP_Code in arrCPhases)
                    {
                        strUpChargeFmt = "";
                        strMGroup = strCP_Code;
                        strExpr = "CPhase = '" + strMGroup + "' AND Category = 'Cabinets' AND MaterialGroup <> ''";
                        rowsSearch = tblQImportFile.Select(strExpr);
                        foreach (DataRow rowCQImportFile in rowsSearch)
                        {
                            strUpChargeFmt = rowCQImportFile[27].ToString();
                        }
                        strMGroup = strCP_Code;
                        strExpr = "CPhase = '" + strMGroup + "' AND Category = 'Cabinets' AND MaterialGroup = ''";
                        rowsSearch = tblQImportFile.Select(strExpr);
                        foreach (DataRow rowCQImportFile in rowsSearch)
                        {
                            strUpCharge = rowCQImportFile[27].ToString();
                            if (string.IsNullOrEmpty(strUpCharge))
                            {
                                rowCQImportFile[27] = strUpChargeFmt;
                            }
                        }
                    }
                }
                // Final pass for Finished Side charge lines (column 1 is "Base", "Tall" or "Wall"
                // plus " Finished Side"). Each such line passes its column 27 to the still-empty
                // column 27 of rows whose ProductNote is the matching "<prefix> Door Up-Charge".
                // Only empty targets are filled, so the first source line in Select order wins.
                strExpr = "Usage = 'Charge' AND CPhase = 'NA' AND Category = 'Cabinets' AND MaterialGroup = ''";
                rowsSearch = tblQImportFile.Select(strExpr);
                foreach (DataRow rowCQImportFile in rowsSearch)
                {
                    string strUsage = "";
                    string strMfgID = "";
                    strUsage = rowCQImportFile[1].ToString();
                    if ((strUsage == "Base Finished Side") || (strUsage == "Tall Finished Side") || (strUsage == "Wall Finished Side"))
                    {
                        if (strUsage.StartsWith("Base"))
                        {
                            strMfgID = "Base";
                        }
                        if (strUsage.StartsWith("Tall"))
                        {
                            strMfgID = "Tall";
                        }
                        if (strUsage.StartsWith("Wall"))
                        {
                            strMfgID = "Wall";
                        }
                        strExpr = "ProductNote = '" + strMfgID + " Door Up-Charge'";
                        strSort = "RecordID ASC";
                        rowsSearch = tblQImportFile.Select(strExpr, strSort);
                        foreach (DataRow rowCQImportFile2 in rowsSearch)
                        {
                            string strUpChargeFmt = "";
                            strUpChargeFmt = rowCQImportFile2[27].ToString();
                            if (string.IsNullOrEmpty(strUpChargeFmt))
                            {
                                rowCQImportFile2[27] = rowCQImportFile[27];
                            }
                        }
                    }
                }
                // Copies column 27 back by row position, which relies on the copy holding the same
                // rows in the same order. RecordID and every other column of the copy are
                // discarded.
                iID = 0;
                foreach (DataRow row in objQuote.dsQuote.Tables["tblImportFile"].Rows)
                {
                    row[27] = tblQImportFile.Rows[iID][27].ToString();
                    iID++;
                }
            }
            catch (Exception ex)
            {
                // An exception before the write-back loop leaves the quote's table unchanged,
                // because all passes worked on the copy.
                objMisc.displayMessage(ex.Message, "C_Import:A2020S", true, true);
            }
        }
        /// <summary>
        /// Finds the coverage row for the kit and sku whose band (low, high] in columns 3 and 4
        /// contains the door size, and returns its column 5 value divided by 1000. For example,
        /// band (0, 10] with value 250 and size 6 returns 0.25. A size equal to a lower bound falls
        /// in the band below, overlapping bands resolve to the last match, and no match returns -1.
        /// </summary>
        private double CalculateDoorPaint(int iKitID, double dblDoorSize, string strSku)
        {
            double dblCosts = -1;
            try
            {
                double dblLow;
                double dblHigh;
                DataRow[] rowsSearch;
                // Apostrophes in the sku are doubled so the filter literal stays well-formed.
                strExpr = "KitID = " + iKitID + " AND Sku = '" + strSku.Replace("'", "''") + "'";
                rowsSearch = objData.Tables["tblKitPaintStainCoverage"].Select(strExpr);
                foreach (DataRow row in rowsSearch)
                {
                    dblLow = (double)row[3];
                    dblHigh = (double)row[4];
                    if ((dblDoorSize > dblLow) && (dblDoorSize <= dblHigh))
                    {
                        dblCosts = (double)row[5];
                    }
                }
                // Only positive values are scaled, so the -1 "no band" result passes through
                // unchanged.
                if (dblCosts > 0)
                {
                    dblCosts = dblCosts / 1000;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:CDP", true, true);
            }
            return dblCosts;
        }
        /// <summary>
        /// Applies the same half-open (low, high] band rule, using columns 2 and 3 of
        /// tblKitDoorRates for the kit. Returns the value in column iColID of the matching row, so
        /// callers pick the rate column by index. No match returns -1. An index outside the row
        /// raises an exception, which is reported, and whatever rate was already set is returned.
        /// </summary>
        private double ReturnDoorRate(int iKitID, double dblDoorSize, int iColID)
        {
            double dblRate = -1;
            try
            {
                strExpr = "KitID = " + iKitID;
                DataRow[] rowsSearch;
                rowsSearch = objData.Tables["tblKitDoorRates"].Select(strExpr);
                foreach (DataRow row in rowsSearch)
                {
                    double dblLow;
                    double dblHigh;
                    dblLow = (double)row[2];
                    dblHigh = (double)row[3];
                    if ((dblDoorSize > dblLow) && (dblDoorSize <= dblHigh))
                    {
                        dblRate = (double)row[iColID];
                    }
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:RDR", true, true);
            }
            return dblRate;
        }
        /// <summary>
        /// For each quote import line whose column 27 holds "name [code]", resolves a catalog from
        /// column 24 and takes cost and discount factors from columns 2 and 3 of tblFactorList,
        /// then multiplies column 40 by them. Example: column 40 = 100 with factors 0.4 and 0.6
        /// gives cost 40 and sell 60, column 8 = 60 × column 7, recomputed margin and markup, and
        /// column 42 set to 1. It edits the quote's table directly, so it sees whatever
        /// Assign2020Styles has written back.
        /// </summary>
        private void ApplyCostSellFactorValues()
        {
            try
            {
                DataRow[] rowsSearch;
                foreach (DataRow row in objQuote.dsQuote.Tables["tblImportFile"].Rows)
                {
                    bool bFacApplied = false;
                    double dblCost = 0;
                    double dblSell = 0;
                    double dblMarkup = 0;
                    double dblMargin = 0;
                    double dblExt = 0;
                    double dblLL = 0;
                    double dblEvalCost = 0;
                    double dblEvalDisc = 0;
                    string strQDesign = "";
                    string strFactorDesign = "";
                    dblCost = (double)row[2];
                    dblSell = (double)row[5];
                    dblLL = (double)row[7];
                    strFactorDesign = row[24].ToString();
                    strQDesign = row[27].ToString();
                    dblExt = (double)row[40];
                    if (!(String.IsNullOrEmpty(strQDesign)))
                    {
                        // Both brackets must be present; the split matches Assign2020Styles, so
                        // "Maple [ABC]" yields "Maple" and "ABC".
                        if ((strQDesign.Contains("[")) && (strQDesign.Contains("]")))
                        {
                            int iPos = -1;
                            string strCFactor = "";
                            string strEDesign = "";
                            iPos = strQDesign.IndexOf("[");
                            if (iPos > -1)
                            {
                                strCFactor = strQDesign.Substring(0, iPos);
                                strCFactor = strCFactor.Trim();
                                strEDesign = strQDesign.Substring(iPos + 1, (strQDesign.Length - (iPos + 2)));
                                strEDesign = strEDesign.Trim();
                            }
                            // An empty name part, as in " [ABC]", leaves the row's values as
                            // imported.
                            if (!(String.IsNullOrEmpty(strCFactor)))
                            {
                                int iCatID = 0;
                                strExpr = "Name = '" + strFactorDesign + "'";
                                rowsSearch = objQuote.objData.dsData.Tables["tblCatalogs"].Select(strExpr);
                                foreach (DataRow rowCatalogs in rowsSearch)
                                {
                                    iCatID = (int)rowCatalogs[0];
                                }
                                // Design code first, then the name as fallback, each within the
                                // resolved catalog; among several matches the last row's factors
                                // win.
                                strExpr = "DesignName = '" + strEDesign + "' AND CatalogID = " + iCatID;
                                rowsSearch = objQuote.objData.dsData.Tables["tblFactorList"].Select(strExpr);
                                if (rowsSearch.Length > 0)
                                {
                                    foreach (DataRow rowFactorList in rowsSearch)
                                    {
                                        dblEvalCost = (double)rowFactorList[2];
                                        dblEvalDisc = (double)rowFactorList[3];
                                    }
                                }
                                else
                                {
                                    strExpr = "Name = '" + strCFactor + "' AND CatalogID = " + iCatID;
                                    rowsSearch = objQuote.objData.dsData.Tables["tblFactorList"].Select(strExpr);
                                    foreach (DataRow rowFactorList in rowsSearch)
                                    {
                                        dblEvalCost = (double)rowFactorList[2];
                                        dblEvalDisc = (double)rowFactorList[3];
                                    }
                                }
                            }
                        }
                    }
                    // A zero factor counts as "not set" and leaves that side as imported. If only
                    // the cost factor applies, margin and markup are computed from the new cost
                    // and the original column-5 sell.
                    if (dblEvalCost != 0)
                    {
                        dblCost = dblExt * dblEvalCost;
                        row[2] = dblCost;
                        // The new cost is written to columns 2, 35 and 36, and the factor itself
                        // to column 41.
                        row[35] = dblCost;
                        row[36] = dblCost;
                        row[41] = dblEvalCost;
                        bFacApplied = true;
                    }
                    if (dblEvalDisc != 0)
                    {
                        dblSell = dblExt * dblEvalDisc;
                        row[5] = dblSell;
                        bFacApplied = true;
                    }
                    if (bFacApplied)
                    {
                        dblMargin = objQuote.calculateMargin(dblCost, dblSell);
                        dblMarkup = objQuote.calculateMarkup(dblCost, dblSell);
                        row[3] = dblMargin;
                        row[4] = dblMarkup;
                        // Column 8 is recomputed as sell times column 7 only for rows where a
                        // factor was applied, and column 42 marks those rows.
                        row[8] = dblSell * dblLL;
                        row[42] = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:ACSFV", true, true);
            }
        }
        /// <summary>
        /// Resets the quote's imported customer fields to empty strings. It also resets the sold-to
        /// county, country and state and the ship-to country and state; the other sold-to fields
        /// keep their values.
        /// </summary>
        private void ClearCustomerImportMembers()
        {
            try
            {
                objQuote.QuoteImportCustomerID = "";
                objQuote.QuoteImportCompanyName = "";
                objQuote.QuoteImportFirstName = "";
                objQuote.QuoteImportLastName = "";
                objQuote.QuoteImportAddress = "";
                objQuote.QuoteImportCity = "";
                objQuote.QuoteImportState = "";
                objQuote.QuoteImportZip = "";
                objQuote.QuoteImportCountry = "";
                objQuote.QuoteImportPhone = "";
                objQuote.QuoteImportFax = "";
                objQuote.QuoteImportEmail = "";
                objQuote.QuoteSoldToCounty = "";
                objQuote.QuoteSoldToCountry = "";
                objQuote.QuoteSoldToState = "";
                objQuote.QuoteShipToCountry = "";
                objQuote.QuoteShipToState = "";
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:CCIM", true, true);
            }
        }
        /// <summary>
        /// Removes all rows from the named table in objData while keeping its columns; a name not
        /// in the set is ignored.
        /// </summary>
        private void ClearTable(string strTableName)
        {
            try
            {
                if (objData.Tables[strTableName] != null)
                {
                    objData.Tables[strTableName].Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:ClrT", true, true);
            }
        }
        /// <summary>
        /// Reconciles the imported customer fields with the quote's sold-to fields in three cases.
        /// If nothing was imported it returns. If sold-to is blank it copies the import over.
        /// Otherwise it compares the fields and, on any difference, asks the user whether to review
        /// them.
        /// </summary>
        private void CompareCustInfo()
        {
            bool bMatch = true;
            try
            {
                // State and country are not part of this emptiness test, so an import holding only
                // a state or country is treated as empty and ignored.
                if (objQuote.QuoteImportCustomerID.Length == 0 &&
                   objQuote.QuoteImportCompanyName.Length == 0 &&
                   objQuote.QuoteImportFirstName.Length == 0 &&
                   objQuote.QuoteImportLastName.Length == 0 &&
                   objQuote.QuoteImportAddress.Length == 0 &&
                   objQuote.QuoteImportCity.Length == 0 &&
                   objQuote.QuoteImportZip.Length == 0 &&
                   objQuote.QuoteImportPhone.Length == 0 &&
                   objQuote.QuoteImportFax.Length == 0 &&
                   objQuote.QuoteImportEmail.Length == 0)
                {
                    return;
                }
                // All twelve fields are copied, including state and country, even though the blank
                // test checks only ten of them.
                if (String.IsNullOrEmpty(objQuote.QuoteSoldToCustomerID) &&
                    String.IsNullOrEmpty(objQuote.QuoteSoldToCompanyName) &&
                    String.IsNullOrEmpty(objQuote.QuoteSoldToFirstName) &&
                    String.IsNullOrEmpty(objQuote.QuoteSoldToLastName) &&
                    String.IsNullOrEmpty(objQuote.QuoteSoldToAddress) &&
                    String.IsNullOrEmpty(objQuote.QuoteSoldToCity) &&
                    String.IsNullOrEmpty(objQuote.QuoteSoldToZip) &&
                    String.IsNullOrEmpty(objQuote.QuoteSoldToPhone) &&
                    String.IsNullOrEmpty(objQuote.QuoteSoldToFax) &&
                    String.IsNullOrEmpty(objQuote.QuoteSoldToEmail))
                {
                    objQuote.QuoteSoldToCustomerID = objQuote.QuoteImportCustomerID;
                    objQuote.QuoteSoldToCompanyName = objQuote.QuoteImportCompanyName;
                    objQuote.QuoteSoldToFirstName = objQuote.QuoteImportFirstName;
                    objQuote.QuoteSoldToLastName = objQuote.QuoteImportLastName;
                    objQuote.QuoteSoldToAddress = objQuote.QuoteImportAddress;
                    objQuote.QuoteSoldToCity = objQuote.QuoteImportCity;
                    objQuote.QuoteSoldToState = objQuote.QuoteImportState;
                    objQuote.QuoteSoldToZip = objQuote.QuoteImportZip;
                    objQuote.QuoteSoldToCountry = objQuote.QuoteImportCountry;
                    objQuote.QuoteSoldToPhone = objQuote.QuoteImportPhone;
                    objQuote.QuoteSoldToFax = objQuote.QuoteImportFax;
                    objQuote.QuoteSoldToEmail = objQuote.QuoteImportEmail;
                    return;
                }
                // C# string comparison here is exact and case-sensitive, and null differs from "".
                // A single differing field, such as "Main St" versus "Main St.", triggers the
                // prompt.
                if (objQuote.QuoteSoldToCustomerID != objQuote.QuoteImportCustomerID) { bMatch = false; }
                if (objQuote.QuoteSoldToCompanyName != objQuote.QuoteImportCompanyName) { bMatch = false; }
                if (objQuote.QuoteSoldToFirstName != objQuote.QuoteImportFirstName) { bMatch = false; }
                if (objQuote.QuoteSoldToLastName != objQuote.QuoteImportLastName) { bMatch = false; }
                if (objQuote.QuoteSoldToAddress != objQuote.QuoteImportAddress) { bMatch = false; }
                if (objQuote.QuoteSoldToCity != objQuote.QuoteImportCity) { bMatch = false; }
                if (objQuote.QuoteSoldToState != objQuote.QuoteImportState) { bMatch = false; }
                if (objQuote.QuoteSoldToZip != objQuote.QuoteImportZip) { bMatch = false; }
                if (objQuote.QuoteSoldToCountry != objQuote.QuoteImportCountry) { bMatch = false; }
                if (objQuote.QuoteSoldToPhone != objQuote.QuoteImportPhone) { bMatch = false; }
                if (objQuote.QuoteSoldToFax != objQuote.QuoteImportFax) { bMatch = false; }
                if (objQuote.QuoteSoldToEmail != objQuote.QuoteImportEmail) { bMatch = false; }
                if (!bMatch)
                {
                    strMsg = "Imported Customer Information is different";
                    strMsg += "\nfrom current Quote Customer Information.";
                    strMsg += "\n\nPress Yes to Review Customer Information";
                    strMsg += "\nPress No to Ignore Imported Customer Information";
                    strMsg += "\n(current Quote Customer Information will be kept)";
                    // Answering No keeps the quote's fields as they are. Yes opens the comparison
                    // form modally on the same quote object, and any changes come from that form.
                    if (MessageBox.Show(strMsg, "Customer Information Disparity",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        using (frmCustInfoCompare frmCustComp = new frmCustInfoCompare(objQuote))
                        {
                            frmCustComp.ShowDialog();
                            frmCustComp.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:CCI", true, true);
            }
        }
        /// <summary>
        /// Maps an exact sixteenth-inch fraction string in lowest terms to n/16; for example "3/8"
        /// = 6/16 = 0.375. Unreduced forms such as "2/16", whole or mixed numbers, added spaces,
        /// empty text and null all return 0.
        /// </summary>
        private double ConvertFractionToNumeric(string strValue)
        {
            double dbl = 0;
            try
            {
                switch (strValue)
                {
                    case "1/16":
                        dbl = 0.0625;
                        break;
                    case "1/8":
                        dbl = 0.125;
                        break;
                    case "3/16":
                        dbl = 0.1875;
                        break;
                    case "1/4":
                        dbl = 0.25;
                        break;
                    case "5/16":
                        dbl = 0.3125;
                        break;
                    case "3/8":
                        dbl = 0.375;
                        break;
                    case "7/16":
                        dbl = 0.4375;
                        break;
                    case "1/2":
                        dbl = 0.5;
                        break;
                    case "9/16":
                        dbl = 0.5625;
                        break;
                    case "5/8":
                        dbl = 0.625;
                        break;
                    case "11/16":
                        dbl = 0.6875;
                        break;
                    case "3/4":
                        dbl = 0.75;
                        break;
                    case "13/16":
                        dbl = 0.8125;
                        break;
                    case "7/8":
                        dbl = 0.875;
                        break;
                    case "15/16":
                        dbl = 0.9375;
                        break;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:CFTN", true, true);
            }
            return dbl;
        }
        /// <summary>
        /// Maps a count of sixteenths from 1 to 15 to n/16; for example 12 gives 0.75. Zero, 16 and
        /// above, and negatives return 0.
        /// </summary>
        private double ConvertFractionToNumeric(int iX16)
        {
            double dbl = 0;
            try
            {
                switch (iX16)
                {
                    case 1:
                        dbl = 0.0625;
                        break;
                    case 2:
                        dbl = 0.125;
                        break;
                    case 3:
                        dbl = 0.1875;
                        break;
                    case 4:
                        dbl = 0.25;
                        break;
                    case 5:
                        dbl = 0.3125;
                        break;
                    case 6:
                        dbl = 0.375;
                        break;
                    case 7:
                        dbl = 0.4375;
                        break;
                    case 8:
                        dbl = 0.5;
                        break;
                    case 9:
                        dbl = 0.5625;
                        break;
                    case 10:
                        dbl = 0.625;
                        break;
                    case 11:
                        dbl = 0.6875;
                        break;
                    case 12:
                        dbl = 0.75;
                        break;
                    case 13:
                        dbl = 0.8125;
                        break;
                    case 14:
                        dbl = 0.875;
                        break;
                    case 15:
                        dbl = 0.9375;
                        break;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:CX16TN", true, true);
            }
            return dbl;
        }
        /// <summary>
        /// Adds a sku's linear footage times the quantity into the tblDT_LF totals, grouped by wood
        /// type ID, width, thickness and CPhase. For example, a sku with 8 linear feet and quantity
        /// 3 adds 24 to its group.
        /// </summary>
        private void ConvertToLF(string strSku, double dblQty, string strWoodType, string strCPhase, string strCategory)
        {
            int iWoodTypeID = 0;
            double dblWth = 0;
            double dblThk = 0;
            double dblLinearFeet = 0;
            string strDesc = "";
            string strNewSku = strSku;
            string strNewCP = strCPhase;
            try
            {
                iWoodTypeID = GetWoodTypeID(strWoodType);
                // Values containing quotes are reformatted through objMisc.format_string for the
                // filter text only; the stored row keeps the raw sku and CPhase.
                if (objMisc.testStringForSingleDoubleQuotes(strSku))
                    strNewSku = objMisc.format_string(strSku, 1);
                strExpr = "Sku = '" + strNewSku + "'";
                DataRow[] rowsSearch;
                rowsSearch = objQuote.objData.dsData.Tables["tblLPakSkus"].Select(strExpr);
                // A match on Sku is preferred, with UserSku as the fallback, and the last matching
                // row wins. For an unknown sku the description stays empty and width, thickness
                // and footage stay 0, so a zero-footage row is added to or updated under width 0
                // and thickness 0.
                if (rowsSearch.Length > 0)
                {
                    foreach (DataRow rowLPakSkus in rowsSearch)
                    {
                        strDesc = rowLPakSkus[1].ToString();
                        dblThk = (double)rowLPakSkus[8];
                        dblWth = (double)rowLPakSkus[9];
                        dblLinearFeet = (double)rowLPakSkus[10];
                    }
                }
                else
                {
                    strExpr = "UserSku = '" + strNewSku + "'";
                    rowsSearch = objQuote.objData.dsData.Tables["tblLPakSkus"].Select(strExpr);
                    foreach (DataRow rowLPakSkus in rowsSearch)
                    {
                        strDesc = rowLPakSkus[1].ToString();
                        dblThk = (double)rowLPakSkus[8];
                        dblWth = (double)rowLPakSkus[9];
                        dblLinearFeet = (double)rowLPakSkus[10];
                    }
                }
                if (objMisc.testStringForSingleDoubleQuotes(strCPhase))
                    strNewCP = objMisc.format_string(strCPhase, 1);
                // Width and thickness are put into the filter as text from the double values, and
                // a group matches only on equal values for all four keys.
                strExpr = "WoodTypeID = " + iWoodTypeID + " AND Width = " + dblWth +
                    " AND Thickness = " + dblThk + " AND CPhase = '" + strNewCP + "'";
                rowsSearch = objQuote.dsQuote.Tables["tblDT_LF"].Select(strExpr);
                // A new group starts with footage × quantity, the raw CPhase, and "NA" in column
                // 7.
                if (rowsSearch.Length == 0)
                {
                    DataRow rowCQDeliveryTruck = objQuote.dsQuote.Tables["tblDT_LF"].NewRow();
                    rowCQDeliveryTruck[0] = strSku;
                    rowCQDeliveryTruck[1] = strDesc;
                    rowCQDeliveryTruck[2] = iWoodTypeID;
                    rowCQDeliveryTruck[3] = dblThk;
                    rowCQDeliveryTruck[4] = dblWth;
                    rowCQDeliveryTruck[5] = dblLinearFeet * dblQty;
                    rowCQDeliveryTruck[6] = strCPhase;
                    rowCQDeliveryTruck[7] = "NA";
                    objQuote.dsQuote.Tables["tblDT_LF"].Rows.Add(rowCQDeliveryTruck);
                }
                else
                {
                    // For an existing group the amount is added to column 5 of each matching row,
                    // so totals accumulate across calls.
                    foreach (DataRow rowCQDeliveryTruck in rowsSearch)
                    {
                        double dblLFVal = 0;
                        dblLFVal = (double)rowCQDeliveryTruck[5];
                        dblLFVal += dblLinearFeet * dblQty;
                        rowCQDeliveryTruck[5] = dblLFVal;
                    }
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:CLF", true, true);
            }
        }
    }
}
