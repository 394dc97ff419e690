/*
 * Groups the door takeoff rows of the export table into sets of phases whose parts and prices
 * match. It then writes one header row for each set, followed by part rows whose quantities are
 * scaled by the number of members. Distinct phases are read in descending order, and each phase
 * not yet placed in tblSameRecords becomes a reference with a new group id. Every other phase of
 * the same usage is compared with the reference row by row, then through CompareDoorSpecs or
 * CompareNonSlabTakeoffProperties, and through order price lookups with GetValue_tblOrder. A
 * matching phase joins the first reference that claims it, so no phase sits in two groups. With
 * the flag false, no grouping is done: UpdateRecords_QuoteOrder runs instead while CancelUpdateYN
 * is raised.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Windows.Forms;
using Zenvono;
using ICSharpCode.SharpZipLib.Zip;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.SqlServerCe;
using C1.Win.C1TrueDBGrid;
using Microsoft.Win32;

namespace Zenvono.QG
{
	/// <summary>
	/// Summary description for frmExportFilterSetup.
	/// </summary>
	public partial class frmExportFilterSetup : System.Windows.Forms.Form
	{
        /// <summary>
        /// On either path this method first clears three option checkboxes, empties tblSameRecords
        /// and calls DeleteRecords_MvpDoors, so every call rebuilds the grouping from nothing. With
        /// ConsolidateYN true it builds the groups, appends the consolidated rows and refreshes the
        /// grid. Any exception, including a failed cast of a cell or a failed number conversion,
        /// ends the run with a message. Rows already appended before the failure stay in the table.
        /// </summary>
        private void ConsolidateOseDoorTakeoffRecords(bool ConsolidateYN)
        {
            // Set per reference, and true only when the reference phase has at least one enabled
            // row. Only then are other phases compared with it.
            bool bFound = false;

            // Number of recognised part rows in the reference. A candidate whose count differs is
            // rejected even when each of its rows matched.
            int iCountSpecs = 0;
            // Reference order ID used as the left side of the Misc and Threshold price lookups.
            int iOrgOrderID = 0;
            // Group id shared by a reference and every phase that matches it. It stays at 1 for
            // the first reference, because tblSameRecords is empty then. After that it becomes the
            // highest id in use plus one.
            int iNextID = 1;

            // Holds the phase after objMisc.format_string, for use inside filter expressions. In
            // the second pass it is reused for the template phase of a group.
            string SamePhase = "";
            string strTempPhase = "";
            // Reused by three loops to drop repeated values from results sorted on a phase or id
            // column. It also briefly holds the formatted candidate phase.
            string LastPhase = "";

            DataRow[] eRows;
            DataRow dr;

            // Distinct reference phases, distinct candidate phases for the current reference, and
            // distinct group ids for the output pass.
            ArrayList alPhases = new ArrayList();
            ArrayList alPhases_Sub = new ArrayList();
            ArrayList alPhases_Diff = new ArrayList();

            // Misc part names of the reference and of the current candidate. Both lists are
            // compared by count and by name once the candidate's rows are read.
            ArrayList alMisc = new ArrayList();
            ArrayList alTempMisc = new ArrayList();

            // Threshold part names, kept apart from Misc but checked by the same rules.
            ArrayList alExtraParts = new ArrayList();
            ArrayList alTempExtraParts = new ArrayList();

            object oValue = null;

            try
            {
                // All three options are cleared before any rows are touched, whichever branch
                // follows.
                if (checkCombine.Checked)
                {
                    checkCombine.Checked = false;
                }

                if (checkComments.Checked)
                {
                    checkComments.Checked = false;
                }

                if (checkExcludePreviousExportedRecords.Checked)
                {
                    checkExcludePreviousExportedRecords.Checked = false;
                }

                // Emptying the grouping table means no group membership survives from an earlier
                // call.
                this.dsExports.Tables["tblSameRecords"].Clear();

                this.DeleteRecords_MvpDoors();

                if (ConsolidateYN)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // strExpr and strSort are members of the form rather than locals. Each Select
                    // below sets them just before it runs and overwrites the previous filter.
                    strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND Job = 'MVP' AND (Usage = 'Exterior Doors' OR Usage = 'Interior Doors')";
                    strSort = "CPhase DESC";
                    // Disabled rows are not filtered out here, so a phase whose rows are all
                    // disabled still becomes a reference and forms a group of one.
                    eRows = tblExportRecords.Select(strExpr, strSort);

                    foreach (DataRow aRow in eRows)
                    {
                        strTempPhase = "";
                        strTempPhase = aRow[21].ToString();

                        // Because the rows are sorted by CPhase, equal phases arrive together and
                        // only the first of each run is kept. For phases D3, D3, D2 the list
                        // becomes D3, D2. Empty and NA phases still update LastPhase but are not
                        // listed.
                        if (strTempPhase != LastPhase)
                        {
                            if (!string.IsNullOrEmpty(strTempPhase) && (strTempPhase.ToUpper()) != "NA")
                            {
                                alPhases.Add(strTempPhase);
                            }

                            LastPhase = strTempPhase;
                        }
                    }

                    // Each distinct phase, in descending order, is either skipped because an
                    // earlier reference already grouped it, or becomes a new reference.
                    foreach (string epSub in alPhases)
                    {
                        bFound = false;
                        // True when the reference has an enabled Slab row. A candidate must agree
                        // on this.
                        bool bSlab = false;

                        iCountSpecs = 0;

                        // Cost and retail for each single-row part type of the reference. A type
                        // the reference lacks keeps 0 and an empty sku, so any candidate row of
                        // that type fails unless it also has an empty sku and zero prices.
                        double dSlabCost = 0;
                        double dSlabRetail = 0;

                        double dJambCost = 0;
                        double dJambRetail = 0;

                        double dHCasingCost = 0;
                        double dHCasingRetail = 0;

                        double dOCasingCost = 0;
                        double dOCasingRetail = 0;

                        double dHingesCost = 0;
                        double dHingesRetail = 0;

                        double dStopsCost = 0;
                        double dStopsRetail = 0;

                        double dWStripCost = 0;
                        double dWStripRetail = 0;

                        string strTemp = "";
                        string strStatus = "";
                        string strSlabDescr = "";
                        string strJambSkuDescr = "";
                        string strHCasingSkuDescr = "";
                        string strOCasingSkuDescr = "";
                        string strHingesSkuDescr = "";
                        string strStopsSkuDescr = "";
                        string strWStripSkuDescr = "";
                        string strMisc = "";
                        string strUsage = "";
                        string strSubPhase = "";
                        // Becomes true if the reference's first row or any enabled row has usage
                        // Exterior Doors. It is then stored on every member row of this group.
                        bool bExteriorDoorYN = false;

                        strTempPhase = epSub.ToString();
                        SamePhase = objMisc.format_string(strTempPhase, 1);

                        // The reference name lists live outside the loop, so they are emptied for
                        // each new reference.
                        alMisc.Clear();
                        alMisc.TrimToSize();
                        alExtraParts.Clear();
                        alExtraParts.TrimToSize();

                        bool boolAddDoorNumber = false;

                        strExpr = "CPhase = '" + SamePhase + "'";
                        // A hit means an earlier reference already claimed this phase as a match,
                        // so it gets no group of its own.
                        eRows = dsExports.Tables["tblSameRecords"].Select(strExpr);

                        if (eRows.Length == 0)
                        {
                            boolAddDoorNumber = true;
                        }

                        if (boolAddDoorNumber)
                        {
                            // Finds the highest group id in use. With groups 1 and 2 present,
                            // iNextID becomes 3. With an empty table it keeps its current value.
                            strExpr = "SameRecordID > 0";
                            strSort = "SameRecordID DESC";

                            eRows = dsExports.Tables["tblSameRecords"].Select(strExpr, strSort);

                            if (eRows.Length > 0)
                            {
                                iNextID = (int)eRows[0][0];
                                ++iNextID;
                            }

                            strExpr = "CPhase = '" + SamePhase + "'";
                            eRows = tblExportRecords.Select(strExpr);
                            if (eRows.Length > 0)
                            {
                                strTemp = "";
                                // Column 30 holds the order ID of the reference phase. It is used
                                // later to look up Misc and Threshold prices. If the column is
                                // empty, the value from the previous reference is kept.
                                strTemp = eRows[0][30].ToString();

                                if (!string.IsNullOrEmpty(strTemp))
                                {
                                    // Convert.ToInt32 throws on text that is not a whole number,
                                    // which ends the run through the catch block.
                                    iOrgOrderID = Convert.ToInt32(strTemp);
                                }

                                // The first row's usage sets the exterior flag early. strUsage is
                                // then overwritten by the loop below and ends as the usage of the
                                // last enabled row read, which drives the candidate filter.
                                strUsage = eRows[0][48].ToString();

                                if (strUsage.ToUpper() == "EXTERIOR DOORS")
                                {
                                    bExteriorDoorYN = true;
                                }
                            }

                            // The reference becomes the first member of its group, with the group
                            // id, phase, exterior flag and order ID in columns 0 to 3.
                            dr = dsExports.Tables["tblSameRecords"].NewRow();

                            dr[0] = iNextID;
                            dr[1] = strTempPhase;
                            dr[2] = bExteriorDoorYN;
                            dr[3] = iOrgOrderID;
                            dsExports.Tables["tblSameRecords"].Rows.Add(dr);

                            // The reference profile is built only from enabled rows. If the phase
                            // has several rows of the same part type, the last one read wins for
                            // sku, cost and retail, but each row still adds to iCountSpecs.
                            strExpr = "CPhase = '" + strTempPhase + "' AND DisabledYN = False";
                            eRows = tblExportRecords.Select(strExpr);

                            if (eRows.Length > 0)
                            {
                                foreach (DataRow oRow in eRows)
                                {
                                    // Column 10 names the part type. A row whose value matches no
                                    // case, including NA, adds nothing to the profile or to
                                    // iCountSpecs.
                                    strStatus = oRow[10].ToString();
                                    strUsage = oRow[48].ToString();

                                    if (strUsage.ToUpper() == "EXTERIOR DOORS")
                                    {
                                        bExteriorDoorYN = true;
                                    }

                                    switch (strStatus)
                                    {

                                        case "Slab":

                                            // The slab compares column 2, its description. All
                                            // other part types use column 1, the sku.
                                            strSlabDescr = oRow[2].ToString();
                                            // Columns 3 and 6 are cast straight to double. A value
                                            // of any other type throws and ends the run.
                                            dSlabCost = (double)oRow[3];
                                            dSlabRetail = (double)oRow[6];
                                            bSlab = true;
                                            ++iCountSpecs;

                                            break;

                                        case "Jambs":
                                        case "Exterior Jambs":

                                            strJambSkuDescr = oRow[1].ToString();
                                            dJambCost = (double)oRow[3];
                                            dJambRetail = (double)oRow[6];
                                            ++iCountSpecs;

                                            break;

                                        case "HCasing":

                                            strHCasingSkuDescr = oRow[1].ToString();
                                            dHCasingCost = (double)oRow[3];
                                            dHCasingRetail = (double)oRow[6];
                                            ++iCountSpecs;

                                            break;

                                        case "OCasing":

                                            strOCasingSkuDescr = oRow[1].ToString();
                                            dOCasingCost = (double)oRow[3];
                                            dOCasingRetail = (double)oRow[6];
                                            ++iCountSpecs;

                                            break;

                                        case "Hinges":

                                            strHingesSkuDescr = oRow[1].ToString();
                                            dHingesCost = (double)oRow[3];
                                            dHingesRetail = (double)oRow[6];
                                            ++iCountSpecs;

                                            break;

                                        case "Stops":

                                            strStopsSkuDescr = oRow[1].ToString();
                                            dStopsCost = (double)oRow[3];
                                            dStopsRetail = (double)oRow[6];
                                            ++iCountSpecs;

                                            break;

                                        case "Weather Strip":

                                            strWStripSkuDescr = oRow[1].ToString();
                                            dWStripCost = (double)oRow[3];
                                            dWStripRetail = (double)oRow[6];
                                            ++iCountSpecs;

                                            break;

                                        case "Misc":

                                            // Misc and Threshold keep only their names here. Their
                                            // prices are compared later through the order lookup,
                                            // not from this row.
                                            strMisc = oRow[1].ToString();
                                            alMisc.Add(strMisc);
                                            ++iCountSpecs;

                                            break;

                                        case "Threshold":

                                            strMisc = oRow[1].ToString();
                                            alExtraParts.Add(strMisc);
                                            ++iCountSpecs;

                                            break;
                                    }
                                }

                                // Set regardless of which part types the enabled rows held, even
                                // if none matched a case.
                                bFound = true;
                            }

                            // Column 25 is set on every row of the reference phase, disabled rows
                            // included. The consolidated rows written later have it false.
                            strExpr = "CPhase = '" + strTempPhase + "'";
                            DataRow[] eSameRows = tblExportRecords.Select(strExpr);

                            foreach (DataRow apRow in eSameRows)
                            {
                                apRow[25] = true;
                            }

                            // A reference with no enabled rows is never compared with other phases
                            // and stays a group of one.
                            if (bFound)
                            {
                                LastPhase = "";
                                strSubPhase = "";

                                alPhases_Sub.Clear();
                                alPhases_Sub.TrimToSize();

                                // Unlike the first query, this one filters only on usage, phase
                                // and the disabled flag. Because the usage must match exactly, an
                                // Exterior Doors reference is never grouped with Interior Doors
                                // phases. Only phases with at least one enabled row are returned.
                                strExpr = "Usage = '" + strUsage + "' AND CPhase <> '" + strTempPhase + "' AND CPhase <> 'NA' AND CPhase <> '' AND DisabledYN = False";
                                strSort = "CPhase ASC";
                                eRows = tblExportRecords.Select(strExpr, strSort);

                                // Drops repeats the same way as the first loop, this time in
                                // ascending order. Phases already grouped are still listed here;
                                // the check before adding a member keeps them from joining twice.
                                foreach (DataRow epRow in eRows)
                                {
                                    strSubPhase = "";
                                    strSubPhase = epRow[21].ToString();

                                    if (strSubPhase != LastPhase)
                                    {
                                        alPhases_Sub.Add(strSubPhase);
                                        LastPhase = strSubPhase;
                                    }
                                }

                                foreach (string epSub1 in alPhases_Sub)
                                {
                                    // A candidate starts as a match, and any single difference
                                    // clears the flag for good. No later check sets it back to
                                    // true: the non-slab comparison call runs only while it is
                                    // still true.
                                    bool bSameYN = true;
                                    // Records whether the candidate has an enabled Slab row, for
                                    // the comparison with bSlab.
                                    bool bSlabFound = false;

                                    // iCountRows counts the candidate's recognised part rows, for
                                    // the comparison with iCountSpecs. iCountHere is declared per
                                    // candidate, so it starts at 0 and stays 0 if no row carries
                                    // an order ID.
                                    int iCountRows = 0;
                                    int iCountHere = 0;

                                    double dCost = 0;
                                    double dRetail = 0;

                                    string strEachSkuDescr = "";
                                    string strOrgNotes = "";

                                    strSubPhase = epSub1.ToString();

                                    alTempMisc.Clear();
                                    alTempMisc.TrimToSize();
                                    alTempExtraParts.Clear();
                                    alTempExtraParts.TrimToSize();

                                    strExpr = "CPhase = '" + strSubPhase + "' AND DisabledYN = False";
                                    eSameRows = tblExportRecords.Select(strExpr);

                                    // Each enabled candidate row is checked against the reference
                                    // value for its part type. Misc and Threshold rows only
                                    // collect names here; their prices are checked after the loop.
                                    foreach (DataRow eRow in eSameRows)
                                    {
                                        dCost = 0;
                                        dRetail = 0;
                                        strEachSkuDescr = "";
                                        strOrgNotes = "";

                                        strStatus = eRow[10].ToString();
                                        // iCountHere ends up as the order ID of the last enabled
                                        // row read for this candidate. It is stored as the group
                                        // member's order ID and used for the price lookups.
                                        strTemp = eRow[30].ToString();

                                        if (!string.IsNullOrEmpty(strTemp))
                                        {
                                            iCountHere = Convert.ToInt32(strTemp);
                                        }

                                        switch (strStatus)
                                        {

                                            case "NA":

                                                // A comment row that carries original notes is
                                                // never merged with others. Its notes would be lost
                                                // in the consolidated row.
                                                bool boolCommentRecord = (bool)eRow[22];

                                                if (boolCommentRecord)
                                                {
                                                    string strXMLData = eRow[44].ToString();
                                                    // Only comment rows are parsed. ExtractMiscData_OSE
                                                    // reads the OrgNotes value from the XML in column
                                                    // 44.
                                                    strOrgNotes = ExtractMiscData_OSE(strXMLData, "OrgNotes");

                                                    if (!string.IsNullOrEmpty(strOrgNotes))
                                                    {
                                                        bSameYN = false;
                                                    }
                                                }

                                                break;

                                            case "Slab":

                                                // Column 23 is read into iSlabRecordID, which plays
                                                // no part in the comparison.
                                                strEachSkuDescr = eRow[2].ToString();
                                                dCost = (double)eRow[3];
                                                dRetail = (double)eRow[6];
                                                int iSlabRecordID = (int)eRow[23];

                                                // For a slab with a matching description, a false
                                                // CompareDoorSpecs clears the result. A difference
                                                // found in a row read earlier is kept. The cost and
                                                // retail checks that follow can clear it as well.
                                                if (strSlabDescr == strEachSkuDescr)
                                                {
                                                    if (!CompareDoorSpecs(strTempPhase, strSubPhase, strUsage))
                                                    {
                                                        bSameYN = false;
                                                    }
                                                }
                                                else
                                                {
                                                    bSameYN = false;
                                                }

                                                // Prices are compared as doubles for exact equality.
                                                // A tiny difference in a stored value is enough to
                                                // keep two doors apart.
                                                if (dCost != dSlabCost)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dRetail != dSlabRetail)
                                                {
                                                    bSameYN = false;
                                                }

                                                bSlabFound = true;

                                                ++iCountRows;

                                                break;

                                            // Both jamb types share one reference slot. An
                                            // Exterior Jambs row in a candidate is compared with
                                            // whichever jamb row the reference read last.
                                            case "Jambs":
                                            case "Exterior Jambs":

                                                strEachSkuDescr = eRow[1].ToString();
                                                dCost = (double)eRow[3];
                                                dRetail = (double)eRow[6];

                                                // The sku, cost and retail checks are independent;
                                                // any one of them alone rejects the candidate. The
                                                // same three checks repeat for HCasing, OCasing,
                                                // Hinges, Stops and Weather Strip.
                                                if (strEachSkuDescr != strJambSkuDescr)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dCost != dJambCost)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dRetail != dJambRetail)
                                                {
                                                    bSameYN = false;
                                                }

                                                ++iCountRows;

                                                break;

                                            case "HCasing":

                                                strEachSkuDescr = eRow[1].ToString();
                                                dCost = (double)eRow[3];
                                                dRetail = (double)eRow[6];

                                                if (strEachSkuDescr != strHCasingSkuDescr)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dCost != dHCasingCost)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dRetail != dHCasingRetail)
                                                {
                                                    bSameYN = false;
                                                }

                                                ++iCountRows;

                                                break;

                                            case "OCasing":

                                                strEachSkuDescr = eRow[1].ToString();
                                                dCost = (double)eRow[3];
                                                dRetail = (double)eRow[6];

                                                if (strEachSkuDescr != strOCasingSkuDescr)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dCost != dOCasingCost)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dRetail != dOCasingRetail)
                                                {
                                                    bSameYN = false;
                                                }

                                                ++iCountRows;

                                                break;

                                            case "Hinges":

                                                strEachSkuDescr = eRow[1].ToString();
                                                dCost = (double)eRow[3];
                                                dRetail = (double)eRow[6];

                                                if (strEachSkuDescr != strHingesSkuDescr)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dCost != dHingesCost)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dRetail != dHingesRetail)
                                                {
                                                    bSameYN = false;
                                                }

                                                ++iCountRows;

                                                break;

                                            case "Stops":
                                                strEachSkuDescr = eRow[1].ToString();
                                                dCost = (double)eRow[3];
                                                dRetail = (double)eRow[6];

                                                if (strEachSkuDescr != strStopsSkuDescr)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dCost != dStopsCost)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dRetail != dStopsRetail)
                                                {
                                                    bSameYN = false;
                                                }

                                                ++iCountRows;

                                                break;

                                            case "Weather Strip":

                                                strEachSkuDescr = eRow[1].ToString();
                                                dCost = (double)eRow[3];
                                                dRetail = (double)eRow[6];

                                                if (strEachSkuDescr != strWStripSkuDescr)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dCost != dWStripCost)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dRetail != dWStripRetail)
                                                {
                                                    bSameYN = false;
                                                }

                                                ++iCountRows;

                                                break;

                                            case "Misc":

                                                // The name goes into the candidate list and adds to
                                                // the row count. Its price is checked later through
                                                // the order tables.
                                                strEachSkuDescr = eRow[1].ToString();
                                                alTempMisc.Add(strEachSkuDescr);
                                                ++iCountRows;

                                                break;

                                            case "Threshold":

                                                // Threshold names collect in their own list, which
                                                // is compared with alExtraParts after the loop.
                                                strEachSkuDescr = eRow[1].ToString();
                                                alTempExtraParts.Add(strEachSkuDescr);
                                                ++iCountRows;

                                                break;

                                        }
                                    }

                                    // A slab on one side only rejects the match, whatever the
                                    // other parts show.
                                    if (bSlabFound != bSlab)
                                    {
                                        bSameYN = false;
                                    }

                                    // A reference with a slab, a jamb and two hinge rows counts 4.
                                    // A candidate with a slab, a jamb and one hinge row counts 3
                                    // and is rejected even though each of its rows matched.
                                    if (iCountRows != iCountSpecs)
                                    {
                                        bSameYN = false;
                                    }

                                    // The lists must have the same length. Then each reference
                                    // name is looked up in the candidate list; the candidate's
                                    // order is not considered.
                                    if (alTempMisc.Count == alMisc.Count)
                                    {
                                        foreach (string epMisc in alMisc)
                                        {
                                            int iIndex = -1;
                                            strMisc = epMisc.ToString();

                                            iIndex = alTempMisc.IndexOf(strMisc);

                                            // A reference name missing from the candidate rejects
                                            // the match. Prices are fetched only for names found
                                            // on both sides.
                                            if (iIndex == -1)
                                            {
                                                bSameYN = false;
                                            }
                                            else
                                            {
                                                double dEachCost = 0;
                                                double dEachRetail = 0;
                                                double dDummyCost = 0;
                                                double dDummyRetail = 0;

                                                // Misc prices come from the order tables and not from
                                                // the export rows. The reference order ID is
                                                // compared with the candidate order ID for column 3
                                                // (cost) and column 6 (retail). A missing value
                                                // counts as zero on both sides.
                                                oValue = this.GetValue_tblOrder(3, iOrgOrderID, strMisc);

                                                // If the reference order gives 12.5 for this name
                                                // and the candidate's lookup returns null, 12.5 is
                                                // compared with 0 and the candidate is rejected.
                                                if (oValue != null)
                                                {
                                                    dEachCost = (double)oValue;
                                                }

                                                oValue = null;
                                                oValue = this.GetValue_tblOrder(6, iOrgOrderID, strMisc);

                                                if (oValue != null)
                                                {
                                                    dEachRetail = (double)oValue;
                                                }

                                                oValue = null;
                                                oValue = this.GetValue_tblOrder(3, iCountHere, strMisc);

                                                if (oValue != null)
                                                {
                                                    dDummyCost = (double)oValue;
                                                }

                                                oValue = null;
                                                oValue = this.GetValue_tblOrder(6, iCountHere, strMisc);

                                                if (oValue != null)
                                                {
                                                    dDummyRetail = (double)oValue;
                                                }

                                                if (dEachCost != dDummyCost)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dEachRetail != dDummyRetail)
                                                {
                                                    bSameYN = false;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        bSameYN = false;
                                    }

                                    // Threshold parts use the same count, name and price rules as
                                    // Misc.
                                    if (alTempExtraParts.Count == alExtraParts.Count)
                                    {
                                        foreach (string epExtraPart in alExtraParts)
                                        {
                                            int iIndex = -1;
                                            strMisc = epExtraPart.ToString();

                                            // A Threshold name found on both sides goes through
                                            // the same four lookups as Misc, keyed by the
                                            // reference order ID and the candidate order ID.
                                            iIndex = alTempExtraParts.IndexOf(strMisc);

                                            if (iIndex == -1)
                                            {
                                                bSameYN = false;
                                            }
                                            else
                                            {
                                                double dEachCost = 0;
                                                double dEachRetail = 0;
                                                double dDummyCost = 0;
                                                double dDummyRetail = 0;

                                                oValue = this.GetValue_tblOrder(3, iOrgOrderID, strMisc);

                                                if (oValue != null)
                                                {
                                                    dEachCost = (double)oValue;
                                                }

                                                oValue = null;
                                                oValue = this.GetValue_tblOrder(6, iOrgOrderID, strMisc);

                                                if (oValue != null)
                                                {
                                                    dEachRetail = (double)oValue;
                                                }

                                                oValue = null;
                                                oValue = this.GetValue_tblOrder(3, iCountHere, strMisc);

                                                if (oValue != null)
                                                {
                                                    dDummyCost = (double)oValue;
                                                }

                                                oValue = null;
                                                oValue = this.GetValue_tblOrder(6, iCountHere, strMisc);

                                                if (oValue != null)
                                                {
                                                    dDummyRetail = (double)oValue;
                                                }

                                                if (dEachCost != dDummyCost)
                                                {
                                                    bSameYN = false;
                                                }

                                                if (dEachRetail != dDummyRetail)
                                                {
                                                    bSameYN = false;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        bSameYN = false;
                                    }

                                    // When neither side has a slab, the match also depends on
                                    // CompareNonSlabTakeoffProperties. When both have slabs,
                                    // CompareDoorSpecs has already run for each matching slab row.
                                    if (!bSlabFound && !bSlab)
                                    {
                                        if (bSameYN)
                                        {
                                            bSameYN = CompareNonSlabTakeoffProperties(strTempPhase, strSubPhase, strUsage);
                                        }
                                    }

                                    if (bSameYN)
                                    {
                                        // LastPhase is reused to hold the formatted candidate
                                        // phase for the membership filter. Its role as the repeat
                                        // check is over for this reference.
                                        LastPhase = objMisc.format_string(strSubPhase, 1);

                                        strExpr = "CPhase = '" + LastPhase + "'";
                                        eSameRows = dsExports.Tables["tblSameRecords"].Select(strExpr);

                                        // A phase already in any group stays where it is, so the
                                        // first reference to match wins. With references D3 then
                                        // D2, a phase D1 that matches both stays in D3's group.
                                        if (eSameRows.Length == 0)
                                        {
                                            dr = dsExports.Tables["tblSameRecords"].NewRow();

                                            dr[0] = iNextID;
                                            dr[1] = strSubPhase;
                                            dr[2] = bExteriorDoorYN;
                                            // Each member stores its own order ID, not the
                                            // reference's.
                                            dr[3] = iCountHere;

                                            dsExports.Tables["tblSameRecords"].Rows.Add(dr);

                                            strExpr = "CPhase = '" + strSubPhase + "'";
                                            eSameRows = tblExportRecords.Select(strExpr);

                                            // Every row of the joined phase, disabled ones
                                            // included, gets column 25 set, as the reference rows
                                            // did.
                                            foreach (DataRow cmRow in eSameRows)
                                            {
                                                cmRow[25] = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Second pass. Group ids are read in ascending order. iLast starts at 0 and
                    // every id is above 0, so the first id is always kept and repeats are dropped:
                    // ids 1, 1, 2 give 1, 2.
                    int iLast = 0;

                    strExpr = "SameRecordID > 0";
                    strSort = "SameRecordID ASC";

                    eRows = dsExports.Tables["tblSameRecords"].Select(strExpr, strSort);

                    foreach (DataRow apRow in eRows)
                    {
                        int iSame = 0;

                        iSame = (int)apRow[0];

                        if (iSame != iLast)
                        {
                            alPhases_Diff.Add(iSame);
                            iLast = iSame;
                        }
                    }

                    // Each group yields one header row, then one row per non-comment row of its
                    // template phase.
                    foreach (object apDiff in alPhases_Diff)
                    {
                        int iSame = 0;
                        int iHowMany = 1;
                        int iRecordID = 0;
                        int iUniqueID = 0;
                        string strSlashedList = "";
                        string strUsage = "";

                        SamePhase = "";

                        iSame = (int)apDiff;

                        strExpr = "SameRecordID = " + iSame;
                        eRows = dsExports.Tables["tblSameRecords"].Select(strExpr);
                        // The member count of the group is the multiplier for quantities and
                        // totals below.
                        iHowMany = eRows.Length;

                        // Member phases are joined with ", " in the order Select returns them, for
                        // example "D3, D1". SamePhase ends as the last member read, and that
                        // phase's rows become the template.
                        foreach (DataRow sRow in eRows)
                        {
                            SamePhase = sRow[1].ToString();

                            if (string.IsNullOrEmpty(strSlashedList))
                            {
                                strSlashedList = SamePhase;
                            }
                            else
                            {
                                strSlashedList = strSlashedList + ", " + SamePhase;
                            }
                        }

                        // The group usage comes from the template's first non-comment row. It
                        // stays empty if the template has none.
                        strExpr = "CPhase = '" + SamePhase + "' AND CommentRecordYN = False";
                        eRows = tblExportRecords.Select(strExpr);

                        if (eRows.Length > 0)
                        {
                            strUsage = eRows[0][48].ToString();
                        }

                        // Every row appended in this pass takes fresh ids from AssignRecordID and
                        // AssignUniqueID.
                        iRecordID = this.AssignRecordID();
                        iUniqueID = this.AssignUniqueID();

                        // Header row. The member list goes in column 2, column 22 is set as a
                        // comment row, column 21 becomes "Consolidated Doors", and quantities and
                        // prices are zero. The table is filled by position, so every column from 0
                        // to 82 is given a value.
                        dr = tblExportRecords.NewRow();

                        dr[0] = "";
                        dr[1] = "";
                        dr[2] = strSlashedList;
                        dr[3] = 0;
                        dr[4] = 0;
                        dr[5] = 0;
                        dr[6] = 0;
                        dr[7] = "";
                        dr[8] = 0;
                        dr[9] = 0;
                        dr[10] = "";
                        dr[11] = "Black";
                        dr[12] = 0;
                        dr[13] = "";
                        dr[14] = "";
                        dr[15] = 0;
                        dr[16] = 0;
                        dr[17] = 0;
                        dr[18] = 0;
                        dr[19] = 0;
                        dr[20] = "C";
                        dr[21] = "Consolidated Doors";
                        dr[22] = true;
                        dr[23] = iRecordID;
                        dr[24] = "";
                        dr[25] = false;
                        dr[26] = false;
                        dr[27] = "";
                        dr[28] = 0;
                        dr[29] = "";
                        dr[30] = "";
                        dr[31] = "";
                        dr[32] = "";
                        dr[33] = "";
                        dr[34] = false;
                        dr[35] = true;
                        dr[36] = false;
                        dr[37] = false;
                        dr[38] = 0;
                        dr[39] = "";
                        dr[40] = "";
                        dr[41] = false;
                        dr[42] = false;
                        dr[43] = false;
                        dr[44] = "";
                        dr[45] = false;
                        dr[46] = false;
                        dr[47] = "";
                        dr[48] = strUsage;
                        dr[49] = false;
                        dr[50] = 0;
                        dr[51] = iUniqueID;
                        dr[52] = "";
                        dr[53] = "";
                        dr[54] = 0;
                        dr[55] = 1;
                        dr[56] = 0;
                        dr[57] = 0;
                        dr[58] = 0;
                        dr[59] = 1;
                        dr[60] = "";
                        dr[61] = 0;
                        dr[62] = true;

                        // Columns 63 to 76 are numeric and set to zero; columns 77 to 82 are text
                        // and set to empty.
                        for (int i = 63; i <= 76; i++)
                        {
                            dr[i] = 0;
                        }

                        for (int i = 77; i <= 82; i++)
                        {
                            dr[i] = "";
                        }

                        tblExportRecords.Rows.Add(dr);

                        // The header just added has phase "Consolidated Doors" and its comment
                        // flag set, so it is not picked up by this filter.
                        strExpr = "CPhase = '" + SamePhase + "' AND CommentRecordYN = False";
                        eRows = tblExportRecords.Select(strExpr);

                        // One consolidated row is written per non-comment part of the template
                        // phase, including disabled rows. Only the template phase's quantities
                        // and totals are copied, which is correct because every member matched it.
                        foreach (DataRow sRow in eRows)
                        {
                            double dQty = 0;
                            double dTotalPrice = 0;
                            double dGroupQty = 0;
                            double dGroupTotalPrice = 0;

                            dQty = (double)sRow[8];
                            dTotalPrice = (double)sRow[9];

                            // A template row with quantity 2 and total 150, in a group of three
                            // phases, becomes quantity 6 and total 450. Unit cost and retail in
                            // columns 3 and 6 are copied unchanged.
                            dGroupQty = dQty * iHowMany;
                            dGroupTotalPrice = dTotalPrice * iHowMany;

                            iRecordID = this.AssignRecordID();
                            iUniqueID = this.AssignUniqueID();

                            dr = tblExportRecords.NewRow();
                            // Most columns come straight from the template row. Column 38 and
                            // column 50 are zeroed, 46 is false and 47 is empty, 48 takes the
                            // group usage, 55 and 59 are 1, and columns 56 and 61 hold the group
                            // quantity.
                            dr[0] = sRow[0];
                            dr[1] = sRow[1];
                            dr[2] = sRow[2];
                            dr[3] = sRow[3];
                            dr[4] = sRow[4];
                            dr[5] = sRow[5];
                            dr[6] = sRow[6];
                            dr[7] = sRow[7];
                            dr[8] = dGroupQty;
                            dr[9] = dGroupTotalPrice;
                            dr[10] = sRow[10];
                            dr[11] = "Black";
                            dr[12] = sRow[12];
                            dr[13] = sRow[13];
                            dr[14] = sRow[14];
                            dr[15] = sRow[15];
                            dr[16] = sRow[16];
                            dr[17] = sRow[17];
                            dr[18] = sRow[18];
                            dr[19] = sRow[19];
                            dr[20] = "C";
                            dr[21] = "Consolidated Doors";
                            // Part rows are not comment rows, unlike the header. Columns 20 and 21
                            // carry the same markers as the header, so the whole group sorts
                            // together under one phase.
                            dr[22] = false;
                            dr[23] = iRecordID;
                            dr[24] = sRow[24];
                            dr[25] = false;
                            dr[26] = false;
                            dr[27] = sRow[27];
                            dr[28] = sRow[28];
                            dr[29] = sRow[29];
                            dr[30] = sRow[30];
                            dr[31] = sRow[31];
                            dr[32] = sRow[32];
                            dr[33] = sRow[33];
                            dr[34] = sRow[34];
                            dr[35] = sRow[35];
                            dr[36] = sRow[36];
                            dr[37] = sRow[37];
                            dr[38] = 0;
                            dr[39] = sRow[39];
                            dr[40] = sRow[40];
                            dr[41] = sRow[41];
                            dr[42] = sRow[42];
                            dr[43] = sRow[43];
                            dr[44] = sRow[44];
                            dr[45] = sRow[45];
                            dr[46] = false;
                            dr[47] = "";
                            dr[48] = strUsage;
                            dr[49] = sRow[49];
                            dr[50] = 0;
                            dr[51] = iUniqueID;
                            dr[52] = "";
                            dr[53] = "";
                            dr[54] = 0;
                            dr[55] = 1;
                            dr[56] = dGroupQty;
                            dr[57] = sRow[57];
                            dr[58] = sRow[58];
                            dr[59] = 1;
                            dr[60] = sRow[60];
                            dr[61] = dGroupQty;
                            dr[62] = sRow[62];

                            for (int i = 63; i <= 76; i++)
                            {
                                dr[i] = 0;
                            }

                            for (int i = 77; i <= 82; i++)
                            {
                                dr[i] = "";
                            }

                            tblExportRecords.Rows.Add(dr);
                        }

                    }

                    // The grid is refreshed only after every group has been written. An exception
                    // skips the refresh.
                    this.UpdateGrid();
                }
                else
                {
                    // CancelUpdateYN is raised while setControls(7) and UpdateRecords_QuoteOrder
                    // run, and lowered once both return.
                    this.CancelUpdateYN = true;

                    this.setControls(7);

                    this.UpdateRecords_QuoteOrder();

                    this.CancelUpdateYN = false;
                }
            }
            catch (System.Exception Ex)
            {
                // Shows the exception text under a fixed caption. Nothing is rolled back, so
                // groups and rows added before the failure remain.
                objMisc.displayMessage(Ex.Message, "Export Filter:CODTR", true, true);
            }
            finally
            {
                // Restores the default cursor on both paths, including the one that never set the
                // wait cursor.
                Cursor.Current = Cursors.Default;
            }
        }
	}
}
