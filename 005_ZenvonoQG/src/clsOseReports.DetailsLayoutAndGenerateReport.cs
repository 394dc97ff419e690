/*
 * Builds C1Report documents for door and wood-trim specification reports from quote data, and
 * reorders the door rows kept in the shared objData table tblSameRecords. GenerateReport is the
 * entry point: it may ask the user to pick an account, sets margins, orientation and printable
 * width, then fills tblReport_DetailsLayout with one row per printed column. After that it calls
 * the header, record, detail and footer builders in a fixed order. The two reorder methods rebuild
 * tblSameRecords through a cloned scratch table, and every Select reuses the shared filter fields
 * m_strExpr and m_strSort. Each method catches its own exceptions and shows them through
 * objMisc.displayMessage instead of rethrowing.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections;
using System.Windows.Forms;

using C1.C1Report;

namespace Zenvono.QG
{
    partial class clsOseReports
    {
        /// <summary>
        /// Writes one row per printed column of the chosen report into tblReport_DetailsLayout,
        /// each holding heading, alignment, width, top, a new-line flag and left position.
        /// dblPageWidth is the printable width in twips that GenerateReport passes in, so 15480 for
        /// landscape and 11880 for portrait. In every layout each column's Left is the previous
        /// column's Left plus its width, with the first column nudged to 2. Widening one column
        /// means shifting the Left of every column after it. The last column takes whatever width
        /// remains.
        /// </summary>
        private void PopulateTable_tblReportDetailsLayout(double dblPageWidth, int iReportID)
        {
            // These are only starting values; every loop below resets them at the top of each
            // column pass, so a width, alignment or flag set for one column never leaks into the
            // next.
            bool blnPrintThisColumnYN = true;
            bool blnNewlineYN = false;
            double dblLeft = 0;
            double dblTop = 50;
            double dblWidth = 800;
            string strHeading = "";
            string strAlignment = "Center";
            string strTableName = "tblReport_DetailsLayout";
            try
            {
                // Runs before the switch, so a report ID that matches no case below still has this
                // call made on its table but gets no new rows.
                ClearTable(strTableName);
                switch (iReportID)
                {
                    case 1:   // Door Specification: Interior Doors
                    case 11:  // Door Specification: Interior Doors (No Prices)
                    case 20:  // Door Specification: Interior Doors (No Task)
                        // ii runs 1 to 13, giving 13 columns. The ordinal ii is stored with each
                        // row, and every case of the inner switch has to supply that column's
                        // Left.
                        for (int ii = 1; ii < 14; ii++)
                        {
                            blnPrintThisColumnYN = true;
                            blnNewlineYN = false;
                            dblLeft = 0;
                            dblTop = 50;
                            dblWidth = 800;
                            strHeading = "";
                            strAlignment = "Center";
                            switch (ii)
                            {
                                case 1:
                                    strHeading = "TYPE";
                                    // The first column starts at 2 rather than 0. Every later Left
                                    // still steps from 0, so column 2 begins at 800.
                                    dblLeft = 2;
                                    break;
                                case 2:
                                    strHeading = "HAND";
                                    dblLeft = 800;
                                    break;
                                case 3:
                                    strHeading = "SIZE";
                                    dblLeft = 1600;
                                    break;
                                case 4:
                                    strHeading = "STYLE";
                                    dblLeft = 2400;
                                    blnNewlineYN = true;
                                    break;
                                case 5:
                                    strHeading = "BORE";
                                    dblLeft = 3200;
                                    break;
                                case 6:
                                    strHeading = "JAMB";
                                    dblLeft = 4000;
                                    dblWidth = 1800;
                                    // The jamb, casing and hinge columns are the only left-aligned
                                    // ones in this layout; every other column keeps the centered
                                    // default.
                                    strAlignment = "Left";
                                    blnNewlineYN = true;
                                    break;
                                case 7:
                                    strHeading = "H.CASING";
                                    dblLeft = 5800;
                                    dblWidth = 1800;
                                    strAlignment = "Left";
                                    blnNewlineYN = true;
                                    break;
                                case 8:
                                    strHeading = "O.CASING";
                                    dblLeft = 7600;
                                    dblWidth = 1800;
                                    strAlignment = "Left";
                                    blnNewlineYN = true;
                                    break;
                                case 9:
                                    strHeading = "HINGES";
                                    dblLeft = 9400;
                                    dblWidth = 1100;
                                    strAlignment = "Left";
                                    blnNewlineYN = true;
                                    break;
                                case 10:
                                    strHeading = "PRICE";
                                    dblLeft = 10500;
                                    dblWidth = 700;
                                    break;
                                case 11:
                                    strHeading = "QTY";
                                    dblLeft = 11200;
                                    dblWidth = 700;
                                    break;
                                case 12:
                                    strHeading = "TOTAL";
                                    dblLeft = 11900;
                                    dblWidth = 700;
                                    break;
                                case 13:
                                    strHeading = "LOCATION & NOTES";
                                    dblLeft = 12600;
                                    // The final column fills the remaining width; on a landscape
                                    // page this is 15480 - (12600 + 3) = 2877 twips.
                                    dblWidth = dblPageWidth - (dblLeft + 3);
                                    blnNewlineYN = true;
                                    break;
                            }
                            // Cells are written by position, so the order of indexes 0 to 9 must
                            // match the column order of tblReport_DetailsLayout; the same mapping
                            // is repeated in every layout loop below.
                            DataRow objDataRow;
                            objDataRow = objData.Tables[strTableName].NewRow();
                            objDataRow[0] = iReportID;
                            // The heading is written to both column 1 and column 3.
                            objDataRow[1] = strHeading;
                            objDataRow[2] = blnPrintThisColumnYN;
                            objDataRow[3] = strHeading;
                            // Column 4 gets the loop counter, so columns are numbered 1..N in the
                            // order they are laid out.
                            objDataRow[4] = ii;
                            objDataRow[5] = strAlignment;
                            objDataRow[6] = dblWidth;
                            objDataRow[7] = dblTop;
                            objDataRow[8] = blnNewlineYN;
                            objDataRow[9] = dblLeft;
                            objData.Tables[strTableName].Rows.Add(objDataRow);
                        }
                        break;
                    case 2:   // Door Specification: Exterior Doors
                    case 12:  // Door Specification: Exterior Doors (No Prices)
                    case 21:  // Door Specification: Exterior Doors (No Task)
                        // 14 columns: FRAME replaces JAMB, THRESHOLD is added after HINGES, QTY
                        // narrows to 500, and no column overrides the centered alignment.
                        for (int ii = 1; ii < 15; ii++)
                        {
                            blnPrintThisColumnYN = true;
                            blnNewlineYN = false;
                            dblLeft = 0;
                            dblTop = 50;
                            dblWidth = 800;
                            strHeading = "";
                            strAlignment = "Center";
                            switch (ii)
                            {
                                case 1:
                                    strHeading = "TYPE";
                                    dblLeft = 2;
                                    break;
                                case 2:
                                    strHeading = "HAND";
                                    dblLeft = 800;
                                    break;
                                case 3:
                                    strHeading = "SIZE";
                                    dblLeft = 1600;
                                    break;
                                case 4:
                                    strHeading = "STYLE";
                                    dblLeft = 2400;
                                    blnNewlineYN = true;
                                    break;
                                case 5:
                                    strHeading = "BORE";
                                    dblLeft = 3200;
                                    break;
                                case 6:
                                    strHeading = "FRAME";
                                    dblLeft = 4000;
                                    dblWidth = 1700;
                                    blnNewlineYN = true;
                                    break;
                                case 7:
                                    strHeading = "H.CASING";
                                    dblLeft = 5700;
                                    dblWidth = 1700;
                                    blnNewlineYN = true;
                                    break;
                                case 8:
                                    strHeading = "O.CASING";
                                    dblLeft = 7400;
                                    dblWidth = 1700;
                                    blnNewlineYN = true;
                                    break;
                                case 9:
                                    strHeading = "HINGES";
                                    dblLeft = 9100;
                                    dblWidth = 1100;
                                    blnNewlineYN = true;
                                    break;
                                case 10:
                                    strHeading = "THRESHOLD";
                                    dblLeft = 10200;
                                    dblWidth = 1700;
                                    blnNewlineYN = true;
                                    break;
                                case 11:
                                    strHeading = "PRICE";
                                    dblLeft = 11900;
                                    dblWidth = 700;
                                    break;
                                case 12:
                                    strHeading = "QTY";
                                    dblLeft = 12600;
                                    dblWidth = 500;
                                    break;
                                case 13:
                                    strHeading = "TOTAL";
                                    dblLeft = 13100;
                                    dblWidth = 700;
                                    break;
                                case 14:
                                    strHeading = "LOCATION & NOTES";
                                    dblLeft = 13800;
                                    // Landscape remainder: 15480 - (13800 + 3) = 1677 twips for
                                    // the notes column.
                                    dblWidth = dblPageWidth - (dblLeft + 3);
                                    blnNewlineYN = true;
                                    break;
                            }
                            DataRow objDataRow;
                            objDataRow = objData.Tables[strTableName].NewRow();
                            objDataRow[0] = iReportID;
                            objDataRow[1] = strHeading;
                            objDataRow[2] = blnPrintThisColumnYN;
                            objDataRow[3] = strHeading;
                            objDataRow[4] = ii;
                            objDataRow[5] = strAlignment;
                            objDataRow[6] = dblWidth;
                            objDataRow[7] = dblTop;
                            objDataRow[8] = blnNewlineYN;
                            objDataRow[9] = dblLeft;
                            objData.Tables[strTableName].Rows.Add(objDataRow);
                        }
                        break;
                    case 3:   // Wood Trim Specification: Jambs
                    case 4:   // Wood Trim Specification: Jambs/Casing 
                    case 5:   // Wood Trim Specification: Threshold
                    case 6:   // Wood Trim Specification: Base Mold / Shoe
                    case 7:   // Wood Trim Specification: Windows / Fascia (Flats)
                    case 8:   // Wood Trim Specification: Handrail
                    case 13:  // Wood Trim Specification: Jambs (NO PRICES)
                    case 14:  // Wood Trim Specification: Jambs/Casing  (NO PRICES)
                    case 15:  // Wood Trim Specification: Threshold  (NO PRICES)
                    case 16:  // Wood Trim Specification: Base Mold / Shoe  (NO PRICES)
                    case 17:  // Wood Trim Specification: Windows / Fascia (Flats)  (NO PRICES)
                    case 18:  // Wood Trim Specification: Handrail  (NO PRICES)
                    case 22:  // Door Specification: Special Items (Windows / Fascia / Solid Bottoms etc.)
                        // All wood-trim reports and the special-items report share one portrait
                        // layout of five columns; the wide DESCRIPTION column holds 8000 of the
                        // roughly 11880 twips.
                        for (int ii = 1; ii < 6; ii++)
                        {
                            blnPrintThisColumnYN = true;
                            blnNewlineYN = false;
                            dblLeft = 0;
                            dblTop = 50;
                            dblWidth = 800;
                            strHeading = "";
                            strAlignment = "Center";
                            switch (ii)
                            {
                                case 1:
                                    strHeading = "QUANTITY";
                                    dblLeft = 2;
                                    break;
                                case 2:
                                    strHeading = "UNIT";
                                    dblLeft = 800;
                                    break;
                                case 3:
                                    strHeading = "DESCRIPTION";
                                    dblLeft = 1600;
                                    dblWidth = 8000;
                                    strAlignment = "Left";
                                    break;
                                case 4:
                                    strHeading = "PRICE";
                                    dblLeft = 9600;
                                    break;
                                case 5:
                                    strHeading = "TOTAL";
                                    dblLeft = 10400;
                                    // Portrait remainder: 11880 - (10400 + 3) = 1477 twips for
                                    // TOTAL.
                                    dblWidth = dblPageWidth - (dblLeft + 3);
                                    break;
                            }
                            DataRow objDataRow;
                            objDataRow = objData.Tables[strTableName].NewRow();
                            objDataRow[0] = iReportID;
                            objDataRow[1] = strHeading;
                            objDataRow[2] = blnPrintThisColumnYN;
                            objDataRow[3] = strHeading;
                            objDataRow[4] = ii;
                            objDataRow[5] = strAlignment;
                            objDataRow[6] = dblWidth;
                            objDataRow[7] = dblTop;
                            objDataRow[8] = blnNewlineYN;
                            objDataRow[9] = dblLeft;
                            objData.Tables[strTableName].Rows.Add(objDataRow);
                        }
                        break;
                    case 9:   // Door Specification: Interior Doors - Parts List (for fabrication)
                        // The parts list drops PRICE, TOTAL and notes and spends the space on
                        // wider SIZE, STYLE, jamb, casing and hinge columns, ending with QTY.
                        for (int ii = 1; ii < 11; ii++)
                        {
                            blnPrintThisColumnYN = true;
                            blnNewlineYN = false;
                            dblLeft = 0;
                            dblTop = 50;
                            dblWidth = 800;
                            strHeading = "";
                            strAlignment = "Center";
                            switch (ii)
                            {
                                case 1:
                                    strHeading = "TYPE";
                                    dblLeft = 2;
                                    break;
                                case 2:
                                    strHeading = "HAND";
                                    dblLeft = 800;
                                    break;
                                case 3:
                                    strHeading = "SIZE";
                                    dblLeft = 1600;
                                    dblWidth = 1000;
                                    break;
                                case 4:
                                    strHeading = "STYLE";
                                    dblLeft = 2600;
                                    dblWidth = 1200;
                                    blnNewlineYN = true;
                                    break;
                                case 5:
                                    strHeading = "BORE";
                                    dblLeft = 3800;
                                    break;
                                case 6:
                                    strHeading = "JAMB";
                                    dblLeft = 4600;
                                    dblWidth = 2500;
                                    strAlignment = "Left";
                                    blnNewlineYN = true;
                                    break;
                                case 7:
                                    strHeading = "H.CASING";
                                    dblLeft = 7100;
                                    dblWidth = 2500;
                                    strAlignment = "Left";
                                    blnNewlineYN = true;
                                    break;
                                case 8:
                                    strHeading = "O.CASING";
                                    dblLeft = 9600;
                                    dblWidth = 2500;
                                    strAlignment = "Left";
                                    blnNewlineYN = true;
                                    break;
                                case 9:
                                    strHeading = "HINGES";
                                    dblLeft = 12100;
                                    dblWidth = 2800;
                                    strAlignment = "Left";
                                    blnNewlineYN = true;
                                    break;
                                case 10:
                                    strHeading = "QTY";
                                    dblLeft = 14900;
                                    // QTY gets 15480 - (14900 + 3) = 577 twips.
                                    dblWidth = dblPageWidth - (dblLeft + 3);
                                    break;
                            }
                            DataRow objDataRow;
                            objDataRow = objData.Tables[strTableName].NewRow();
                            objDataRow[0] = iReportID;
                            objDataRow[1] = strHeading;
                            objDataRow[2] = blnPrintThisColumnYN;
                            objDataRow[3] = strHeading;
                            objDataRow[4] = ii;
                            objDataRow[5] = strAlignment;
                            objDataRow[6] = dblWidth;
                            objDataRow[7] = dblTop;
                            objDataRow[8] = blnNewlineYN;
                            objDataRow[9] = dblLeft;
                            objData.Tables[strTableName].Rows.Add(objDataRow);
                        }
                        break;
                    case 10:  // Door Specification: Exterior Doors - Parts List (for fabrication)
                        // Same idea as the interior parts list, with FRAME and THRESHOLD columns
                        // and 11 columns in all.
                        for (int ii = 1; ii < 12; ii++)
                        {
                            blnPrintThisColumnYN = true;
                            blnNewlineYN = false;
                            dblLeft = 0;
                            dblTop = 50;
                            dblWidth = 800;
                            strHeading = "";
                            strAlignment = "Center";
                            switch (ii)
                            {
                                case 1:
                                    strHeading = "TYPE";
                                    dblLeft = 2;
                                    break;
                                case 2:
                                    strHeading = "HAND";
                                    dblLeft = 800;
                                    break;
                                case 3:
                                    strHeading = "SIZE";
                                    dblLeft = 1600;
                                    dblWidth = 1000;
                                    break;
                                case 4:
                                    strHeading = "STYLE";
                                    dblLeft = 2600;
                                    dblWidth = 1400;
                                    blnNewlineYN = true;
                                    break;
                                case 5:
                                    strHeading = "BORE";
                                    dblLeft = 4000;
                                    break;
                                case 6:
                                    strHeading = "FRAME";
                                    dblLeft = 4800;
                                    dblWidth = 2000;
                                    blnNewlineYN = true;
                                    break;
                                case 7:
                                    strHeading = "H.CASING";
                                    dblLeft = 6800;
                                    dblWidth = 2100;
                                    blnNewlineYN = true;
                                    break;
                                case 8:
                                    strHeading = "O.CASING";
                                    dblLeft = 8900;
                                    dblWidth = 2100;
                                    blnNewlineYN = true;
                                    break;
                                case 9:
                                    strHeading = "HINGES";
                                    dblLeft = 11000;
                                    dblWidth = 2000;
                                    blnNewlineYN = true;
                                    break;
                                case 10:
                                    strHeading = "THRESHOLD";
                                    dblLeft = 13000;
                                    dblWidth = 2000;
                                    blnNewlineYN = true;
                                    break;
                                case 11:
                                    strHeading = "QTY";
                                    dblLeft = 15000;
                                    // QTY gets 15480 - (15000 + 3) = 477 twips, the narrowest
                                    // closing column of all the layouts.
                                    dblWidth = dblPageWidth - (dblLeft + 3);
                                    break;
                            }
                            DataRow objDataRow;
                            objDataRow = objData.Tables[strTableName].NewRow();
                            objDataRow[0] = iReportID;
                            objDataRow[1] = strHeading;
                            objDataRow[2] = blnPrintThisColumnYN;
                            objDataRow[3] = strHeading;
                            objDataRow[4] = ii;
                            objDataRow[5] = strAlignment;
                            objDataRow[6] = dblWidth;
                            objDataRow[7] = dblTop;
                            objDataRow[8] = blnNewlineYN;
                            objDataRow[9] = dblLeft;
                            objData.Tables[strTableName].Rows.Add(objDataRow);
                        }
                        break;
                    case 19:  // Door Specification: Summary
                        // Two columns only. The starting width (1000) and alignment (Left) differ
                        // from the other layouts, but both cases override the width anyway.
                        for (int ii = 1; ii < 3; ii++)
                        {
                            blnPrintThisColumnYN = true;
                            blnNewlineYN = false;
                            dblLeft = 0;
                            dblTop = 50;
                            dblWidth = 1000;
                            strHeading = "";
                            strAlignment = "Left";
                            switch (ii)
                            {
                                case 1:
                                    strHeading = "TAKEOFF AREA";
                                    dblLeft = 2;
                                    dblWidth = 10100;
                                    break;
                                case 2:
                                    strHeading = "TOTAL";
                                    strAlignment = "Right";
                                    dblLeft = 10100;
                                    // TOTAL is right-aligned and fills the remainder: 11880 -
                                    // (10100 + 3) = 1777 twips.
                                    dblWidth = dblPageWidth - (dblLeft + 3);
                                    break;
                            }
                            DataRow objDataRow;
                            objDataRow = objData.Tables[strTableName].NewRow();
                            objDataRow[0] = iReportID;
                            objDataRow[1] = strHeading;
                            objDataRow[2] = blnPrintThisColumnYN;
                            objDataRow[3] = strHeading;
                            objDataRow[4] = ii;
                            objDataRow[5] = strAlignment;
                            objDataRow[6] = dblWidth;
                            objDataRow[7] = dblTop;
                            objDataRow[8] = blnNewlineYN;
                            objDataRow[9] = dblLeft;
                            objData.Tables[strTableName].Rows.Add(objDataRow);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Rows already added before a failure stay in the table, so the layout can be
                // partial after an error is shown.
                objMisc.displayMessage(ex.Message, "C_OseRpt:PoP T RDL", true, true);
            }
        }

        /// <summary>
        /// Rewrites tblSameRecords so that rows sharing a SameRecordID (column 0) sit together,
        /// ordered by TakeoffID. Column 3 is read as each row's takeoff value and is compared with
        /// TakeoffID throughout. The first group with exactly one row, found in TakeoffID order,
        /// becomes a pivot. Complete groups that lie entirely before the pivot come first, then the
        /// pivot row, then everything after it. A group that spans the pivot is emitted later,
        /// once, at its last member.
        /// </summary>
        private void ReOrderDoorRecords()
        {
            bool blnFlag = false;
            int iIndex = -1;
            int iSameRecordID = 0;
            int iDoorID = 0;
            int iPrevTakeoffID = 0;
            ArrayList arrlstUnique = new ArrayList();
            try
            {
                // Clone copies only the schema, so the new order is built here and copied back
                // over the original at the end.
                DataTable dtbTable = objData.Tables["tblSameRecords"].Clone();
                // m_strExpr and m_strSort are shared fields that every Select in this class
                // overwrites, so each query sets both right before use.
                m_strExpr = "TakeoffID > 0";
                m_strSort = "TakeoffID ASC";
                DataRow[] arrDataRows = objData.Tables["tblSameRecords"].Select(m_strExpr, m_strSort);
                // Walks rows in TakeoffID order looking for the first SameRecordID whose group has
                // exactly one row; that row's column 3 becomes the pivot.
                foreach (DataRow dtrRow in arrDataRows)
                {
                    iSameRecordID = (int)dtrRow[0];
                    iDoorID = (int)dtrRow[3];
                    if (!blnFlag)
                    {
                        m_strExpr = "SameRecordID = " + iSameRecordID;
                        DataRow[] dtrRows = objData.Tables["tblSameRecords"].Select(m_strExpr);
                        if (dtrRows.Length == 1)
                        {
                            iPrevTakeoffID = iDoorID;
                            // After the pivot is found the loop still visits the remaining rows,
                            // but the flag skips their group lookups.
                            blnFlag = true;
                        }
                    }
                }
                // Stays 0 when no group has exactly one row, and then the before-pivot and pivot
                // steps are skipped entirely.
                if (iPrevTakeoffID > 0)
                {
                    ArrayList arrlstList = new ArrayList();
                    m_strExpr = "TakeoffID < " + iPrevTakeoffID;
                    m_strSort = "TakeoffID ASC";
                    arrDataRows = objData.Tables["tblSameRecords"].Select(m_strExpr, m_strSort);
                    foreach (DataRow dtrRow in arrDataRows)
                    {
                        iSameRecordID = (int)dtrRow[0];
                        iIndex = -1;
                        // ArrayList.IndexOf compares the boxed ints by value, so each SameRecordID
                        // is kept once, in order of its first appearance by TakeoffID.
                        iIndex = arrlstList.IndexOf(iSameRecordID);
                        if (iIndex == -1)
                        {
                            arrlstList.Add(iSameRecordID);
                        }
                    }
                    IEnumerator arrEnum = arrlstList.GetEnumerator();
                    while (arrEnum.MoveNext())
                    {
                        bool blnList = true;
                        iSameRecordID = Convert.ToInt32(arrEnum.Current.ToString());
                        m_strExpr = "SameRecordID = " + iSameRecordID;
                        m_strSort = "TakeoffID ASC";
                        arrDataRows = objData.Tables["tblSameRecords"].Select(m_strExpr, m_strSort);
                        foreach (DataRow dtrRow in arrDataRows)
                        {
                            iDoorID = (int)dtrRow[3];
                            // A group with any member after the pivot is held back here; the
                            // after-pivot pass below emits it whole at its last member, so it is
                            // never written twice.
                            if (iDoorID > iPrevTakeoffID)
                            {
                                blnList = false;
                            }
                        }
                        if (blnList)
                        {
                            // The group's rows are copied in TakeoffID order, so all of its
                            // members come out together.
                            foreach (DataRow dtrRow in arrDataRows)
                            {
                                DataRow dtrRecord = dtbTable.NewRow();
                                dtrRecord[0] = dtrRow[0];
                                dtrRecord[1] = dtrRow[1];
                                dtrRecord[2] = dtrRow[2];
                                // Column 3 is written from each row's own column 3.
                                dtrRecord[3] = dtrRow[3];
                                dtbTable.Rows.Add(dtrRecord);
                            }
                        }
                    }
                }
                if (iPrevTakeoffID > 0)
                {
                    // The pivot's own row is added after every complete earlier group. The pivot
                    // group has exactly one member, so this Select normally returns one row.
                    m_strExpr = "TakeoffID = " + iPrevTakeoffID;
                    arrDataRows = objData.Tables["tblSameRecords"].Select(m_strExpr);
                    foreach (DataRow dtrRow in arrDataRows)
                    {
                        DataRow dtrRecord = dtbTable.NewRow();
                        dtrRecord[0] = dtrRow[0];
                        dtrRecord[1] = dtrRow[1];
                        dtrRecord[2] = dtrRow[2];
                        // Column 3 is set from the pivot value, which equals the TakeoffID this
                        // row was selected by.
                        dtrRecord[3] = iPrevTakeoffID;
                        dtbTable.Rows.Add(dtrRecord);
                    }
                }
                // Collects the distinct column-3 values after the pivot in ascending TakeoffID
                // order; with no pivot the filter is TakeoffID > 0. Example: rows (A,1) (A,3)
                // (B,2) (C,4) (D,5) (D,6) make B the pivot at 2. Group A is held back in the first
                // pass. Output is B2, A1, A3, C4, D5, D6, because A is emitted at 3 and D at 6.
                m_strExpr = "TakeoffID > " + iPrevTakeoffID;
                m_strSort = "TakeoffID ASC";
                arrDataRows = objData.Tables["tblSameRecords"].Select(m_strExpr, m_strSort);
                foreach (DataRow dtrRow in arrDataRows)
                {
                    iDoorID = (int)dtrRow[3];
                    iIndex = -1;
                    iIndex = arrlstUnique.IndexOf(iDoorID);
                    if (iIndex == -1)
                    {
                        arrlstUnique.Add(iDoorID);
                    }
                }
                IEnumerator arrEnU = arrlstUnique.GetEnumerator();
                while (arrEnU.MoveNext())
                {
                    // iPrevTakeoffID is reused here as the current takeoff value; the pivot is no
                    // longer needed.
                    iPrevTakeoffID = Convert.ToInt32(arrEnU.Current.ToString());
                    m_strExpr = "TakeoffID = " + iPrevTakeoffID;
                    arrDataRows = objData.Tables["tblSameRecords"].Select(m_strExpr);
                    // If several rows share this TakeoffID, the SameRecordID of the last one
                    // returned is the one used.
                    foreach (DataRow dtrRow in arrDataRows)
                    {
                        iSameRecordID = (int)dtrRow[0];
                    }
                    m_strExpr = "SameRecordID = " + iSameRecordID;
                    m_strSort = "TakeoffID ASC";
                    arrDataRows = objData.Tables["tblSameRecords"].Select(m_strExpr, m_strSort);
                    if (arrDataRows.Length > 1)
                    {
                        bool blnGroupEnds = false;
                        m_strExpr = "SameRecordID = " + iSameRecordID + " AND TakeoffID > " + iPrevTakeoffID;
                        DataRow[] dtrRows = objData.Tables["tblSameRecords"].Select(m_strExpr);
                        // No member of the group has a larger TakeoffID, so the current value is
                        // the group's last member and the whole group is written now. Earlier
                        // members are passed over so the group appears only once.
                        if (dtrRows.Length == 0)
                        {
                            blnGroupEnds = true;
                        }
                        if (blnGroupEnds)
                        {
                            foreach (DataRow dtrRow in arrDataRows)
                            {
                                DataRow dtrRecord = dtbTable.NewRow();
                                dtrRecord[0] = iSameRecordID;
                                dtrRecord[1] = dtrRow[1];
                                dtrRecord[2] = dtrRow[2];
                                dtrRecord[3] = dtrRow[3];
                                dtbTable.Rows.Add(dtrRecord);
                            }
                        }
                    }
                    else
                    {
                        // A one-row group is written straight away with column 3 set to the
                        // current takeoff value.
                        DataRow dtrRowX = dtbTable.NewRow();
                        dtrRowX[0] = iSameRecordID;
                        dtrRowX[1] = arrDataRows[0][1];
                        dtrRowX[2] = arrDataRows[0][2];
                        dtrRowX[3] = iPrevTakeoffID;
                        dtbTable.Rows.Add(dtrRowX);
                    }
                }
                // Rows not placed by any pass are left out. For example, with no pivot, rows whose
                // TakeoffID is 0 or less are dropped here.
                objData.Tables["tblSameRecords"].Clear();
                foreach (DataRow dtrRow in dtbTable.Rows)
                {
                    objData.Tables["tblSameRecords"].ImportRow(dtrRow);
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_OseRpt:RODR", true, true);
            }
        }

        /// <summary>
        /// Reads a slab width for each door row from the quote's order lines and rebuilds
        /// tblSameRecords from a scratch table with two extra integer columns, SlabWidth and
        /// OrderID. Order lines are matched by ProjectName 'ZENVONOTAKEOFF', the CPhase taken from
        /// the row's description, and the Usage value for exterior or interior doors. The width is
        /// parsed out of the pipe-delimited text in column 44 of tblOrder. The wait cursor is shown
        /// while this runs.
        /// </summary>
        private void ReOrderDoorRecordsBySlabWidth(bool ExteriorDoorsYN, clsQuote objQuote)
        {
            bool blnFlag = true;
            int iIndex = -1;
            int iSortingNum = 1;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataTable dtbTable = objData.Tables["tblSameRecords"].Clone();
                // The clone is expected to have four columns, so the added SlabWidth and OrderID
                // land at indexes 4 and 5, which are the indexes written and read below.
                dtbTable.Columns.Add(new DataColumn("SlabWidth", typeof(System.Int32)));
                dtbTable.Columns.Add(new DataColumn("OrderID", typeof(System.Int32)));
                // BeginLoadData suspends notifications, index maintenance and constraint checks
                // while rows are added; EndLoadData below turns them back on.
                dtbTable.BeginLoadData();
                m_strExpr = "TakeoffID > 0";
                m_strSort = "TakeoffID ASC";
                DataRow[] arrDataRows = objData.Tables["tblSameRecords"].Select(m_strExpr, m_strSort);
                foreach (DataRow dtrRow in arrDataRows)
                {
                    int iSameRecordID = (int)dtrRow[0];
                    string strTakeoffDesc = dtrRow[1].ToString();
                    // objMisc.format_string(description, 1) produces the CPhase value used to find
                    // this row's order lines.
                    string strCPhase = objMisc.format_string(strTakeoffDesc, 1);
                    DataRow[] arrOrderRows;
                    if (ExteriorDoorsYN)
                    {
                        // Single quotes in CPhase are doubled so the value stays one string
                        // literal inside the DataTable filter expression.
                        m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND CPhase = '" + strCPhase.Replace("'", "''") + "' AND Usage = '" + "Exterior Doors" + "'";
                    }
                    else
                    {
                        m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND CPhase = '" + strCPhase.Replace("'", "''") + "' AND Usage = '" + "Interior Doors" + "'";
                    }
                    arrOrderRows = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
                    foreach (DataRow dtrRowX in arrOrderRows)
                    {
                        int iSlabWidth = 0;
                        string strWidth = "";
                        string strRow = "";
                        // Column 44 of each matching order line holds the pipe-delimited text that
                        // carries the size and the door kind; an empty value adds nothing for that
                        // line.
                        string strDoorDrilling = dtrRowX[44].ToString();
                        if (!String.IsNullOrEmpty(strDoorDrilling))
                        {
                            iIndex = 0;
                            int iStart = 0;
                            int iPipeNo = 1;
                            int iEnd1 = 0;
                            int iIndexEnd1 = 0;
                            int iIndexStart2 = 0;
                            ArrayList alPipeList = new ArrayList();
                            // Records the position of every '|' in the text, from left to right,
                            // until IndexOf returns -1.
                            while (iIndex != -1)
                            {
                                iIndex = strDoorDrilling.IndexOf("|", iStart);
                                if (iIndex > -1)
                                {
                                    alPipeList.Add(iIndex);
                                    iStart = iIndex + 1;
                                }
                            }
                            // Only the first three pipe positions are kept. The first marks the
                            // end of the leading segment, and the second and third bound the
                            // segment that names the door kind. Later positions are ignored.
                            foreach (int i in alPipeList)
                            {
                                iIndex = i;
                                switch (iPipeNo)
                                {
                                    case 1:
                                        iEnd1 = iIndex;
                                        break;
                                    case 2:
                                        iIndexEnd1 = iIndex;
                                        break;
                                    case 3:
                                        iIndexStart2 = iIndex;
                                        break;
                                    case 4:
                                        break;
                                    case 5:
                                        break;
                                }
                                iPipeNo++;
                            }
                            // The parsing expects at least three pipes and a first segment of at
                            // least 12 characters. Otherwise a Substring call throws, the catch
                            // shows the message, and the whole reorder stops.
                            strRow = strDoorDrilling.Substring(0, iEnd1);
                            strWidth = (strDoorDrilling.Substring(iIndexEnd1 + 1, iIndexStart2 - iIndexEnd1 - 1));
                            string strWidth2 = strRow.Substring(0, 12);
                            int iForwardSlashAt = strWidth2.IndexOf("x");
                            // If the first 'x' in the first 12 characters is at index 11, a
                            // 3-digit width is read from indexes 5 to 7. Otherwise a 2-digit width
                            // is read from indexes 5 and 6. For "ABCDE123456x" this gives "123",
                            // and for "ABCDE24....." it gives "24".
                            if (iForwardSlashAt == 11)
                            {
                                strWidth2 = strWidth2.Substring(5, 3);
                            }
                            else
                            {
                                strWidth2 = strWidth2.Substring(5, 2);
                            }
                            strWidth2 = strWidth2.Trim();
                            // The width is converted only when testForNonNumericCharacters returns
                            // false; otherwise iSlabWidth stays 0.
                            if (!objMisc.testForNonNumericCharacters(strWidth2, false, false))
                            {
                                iSlabWidth = Convert.ToInt32(strWidth2);
                            }
                            // Drops the first five characters of the door-kind segment before
                            // comparing. For example, "abcdeTWIN " becomes "TWIN".
                            strWidth = strWidth.Remove(0, 5);
                            strWidth = strWidth.Trim();
                            // iSlabWidth
                            if (strWidth.ToUpper() == "TWIN" || strWidth.ToUpper() == "STACK" || strWidth.ToUpper() == "TWIN POCKET")
                            {
                                // Integer division: twin, stack and twin-pocket widths are halved,
                                // so 36 becomes 18 and 31 becomes 15.
                                iSlabWidth /= 2;
                            }
                            if (strWidth.ToUpper() == "TWIN STACK")
                            {
                                // A twin stack is divided by four, so 30 becomes 7.
                                iSlabWidth /= 4;
                            }
                            // The first order line that reaches this point is stored with OrderID
                            // 1, and iSortingNum then moves to 2.
                            if (blnFlag)
                            {
                                DataRow objRow = dtbTable.NewRow();
                                objRow[0] = dtrRow[0];
                                objRow[1] = dtrRow[1];
                                objRow[2] = dtrRow[2];
                                objRow[3] = dtrRow[3];
                                objRow[4] = iSlabWidth;
                                objRow[5] = iSortingNum;
                                dtbTable.Rows.Add(objRow);
                                iSortingNum++;
                                blnFlag = false;
                            }
                            else
                            {
                                // For later lines, iNextSortOrder ends as the OrderID of the last
                                // stored row whose SlabWidth is smaller than iSlabWidth, and
                                // iSortingNum advances only when that value exceeds 1.
                                int iNextSortOrder = 1;
                                foreach (DataRow dtrRow1 in dtbTable.Rows)
                                {
                                    int iDSlabWidth = (int)dtrRow1[4];
                                    int iDSortOrder = (int)dtrRow1[5];
                                    if (iSlabWidth > iDSlabWidth)
                                    {
                                        iNextSortOrder = iDSortOrder;
                                    }
                                }
                                if (iNextSortOrder > 1)
                                {
                                    iSortingNum++;
                                }
                            }
                        }
                    }
                }
                dtbTable.EndLoadData();
                // tblSameRecords is replaced only when at least one row was built; otherwise it is
                // left untouched.
                if (dtbTable.Rows.Count > 0)
                {
                    objData.Tables["tblSameRecords"].Clear();
                    objData.Tables["tblSameRecords"].BeginLoadData();
                    foreach (DataRow dtrRow in dtbTable.Rows)
                    {
                        // Only columns 0 to 3 are copied back, so the SlabWidth and OrderID helper
                        // columns do not reach tblSameRecords.
                        DataRow objRow = objData.Tables["tblSameRecords"].NewRow();
                        objRow[0] = dtrRow[0];
                        objRow[1] = dtrRow[1];
                        objRow[2] = dtrRow[2];
                        objRow[3] = dtrRow[3];
                        objData.Tables["tblSameRecords"].Rows.Add(objRow);
                    }
                    objData.Tables["tblSameRecords"].EndLoadData();
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_OseRpt:RODR BSW", true, true);
            }
            finally
            {
                // The finally block puts the cursor back even after an error has been shown.
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// Sets m_strPath_Data from the registry value DataPath under "QG". If that read returns
        /// null or empty, a fixed default folder is used instead.
        /// </summary>
        private void SetPaths()
        {
            try
            {
                m_strPath_Data = "";
                m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");
                if (String.IsNullOrEmpty(m_strPath_Data))
                {
                    m_strPath_Data = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";
                }
            }
            catch (Exception ex)
            {
                // A failure is shown but not rethrown; m_strPath_Data then holds whatever was
                // assigned before the failure.
                objMisc.displayMessage(ex.Message, "C_OseRpt:SP", true, true);
            }
        }

        /// <summary>
        /// Builds the requested report into objC1Report and returns it. The steps run in this
        /// order: optional account choice, margins and orientation, the column layout table, the
        /// page header, the report's records and details, and finally the page footer. The report
        /// ID picks both the page shape and the pair of record and detail builders.
        /// </summary>
        public C1Report GenerateReport(int iReportID, clsQuote objQuote)
        {
            int iPurchaseOrderID = 0;
            // Margins are given in inches and converted to twips (1440 per inch) below.
            double Top = 0.125;         // inches
            double Left = 0.125;        // inches
            double Right = 0.125;       // inches
            double Bottom = 0.125;      // inches
            string strTableName_POS = "tblCommon_POS";
            try
            {
                clsData objDataClass = new clsData();
                // When UseOseOptionsYN is set, the user chooses an account from tblCommon_POS.
                // iPurchaseOrderID stays 0 when the option is off, becomes 1 whenever no account
                // can be chosen, and otherwise holds the chosen row's ID.
                if (objDataClass.UseOseOptionsYN)
                {
                    string strPONumber = "";
                    ClearTable(strTableName_POS);
                    m_strSQL = "SELECT ID, DisplayName FROM tblCommon_POS WHERE ID > 0";
                    // A failed load sets 1, but the row-count check below still runs on whatever
                    // the table holds.
                    if (!this.PopulateTable(m_strSQL, strTableName_POS, this.objData)) { iPurchaseOrderID = 1; }
                    // A single row also counts as "no account", because at least two rows are
                    // needed to offer a choice.
                    if (this.objData.Tables[strTableName_POS].Rows.Count < 2)
                    {
                        // Error - No Account Information Entered...
                        iPurchaseOrderID = 1;
                    }
                    else
                    {
                        ArrayList arrlstPONumbers = new ArrayList();
                        foreach (DataRow dtrRow in this.objData.Tables[strTableName_POS].Rows)
                        {
                            arrlstPONumbers.Add(dtrRow[1]);
                        }
                        // The dialog lists the DisplayName column; the entry the user picks comes
                        // back through InputName.
                        frmListInput frm = new frmListInput("Select Account", arrlstPONumbers);
                        frm.ShowDialog();
                        strPONumber = frm.InputName;
                        frm.Dispose();
                        // An empty answer, for example from closing the dialog without a choice,
                        // falls back to 1.
                        if (String.IsNullOrEmpty(strPONumber))
                        {
                            iPurchaseOrderID = 1;
                        }
                        else
                        {
                            // Get The POS ID here
                            m_strExpr = "DisplayName = '" + strPONumber.Replace("'", "''") + "'";
                            // The quotes in the name are doubled for the filter. If several rows
                            // share the display name, the ID of the last one returned wins.
                            DataRow[] rows_POS = objData.Tables[strTableName_POS].Select(m_strExpr);
                            foreach (DataRow dr_POS in rows_POS)
                            {
                                iPurchaseOrderID = (int)dr_POS[0];
                            }
                        }
                    }
                }
                Cursor.Current = Cursors.WaitCursor;
                // The report is cleared before reuse because objC1Report is a shared field built
                // anew on each call.
                objC1Report.Clear();
                Layout layout = objC1Report.Layout;
                // 0.125 inch × 1440 = 180 twips on every side.
                layout.MarginTop = System.Math.Round(Top * 1440, 0);
                layout.MarginLeft = System.Math.Round(Left * 1440, 0);
                layout.MarginRight = System.Math.Round(Right * 1440, 0);
                layout.MarginBottom = System.Math.Round(Bottom * 1440, 0);
                switch (iReportID)
                {
                    case 1:   // Door Specification: Interior Doors
                    case 2:   // Door Specification: Exterior Doors
                    case 9:   // Door Specification: Interior Doors - Parts List (for fabrication)
                    case 10:  // Door Specification: Exterior Doors - Parts List (for fabrication)
                    case 11:   // Door Specification: Interior Doors (NO PRICES)
                    case 12:   // Door Specification: Exterior Doors (NO PRICES)
                    case 20:   // Door Specification: Interior Doors (No Task)
                    case 21:   // Door Specification: Exterior Doors (No Task)
                        layout.Orientation = OrientationEnum.Landscape;
                        // Landscape printable width: (11 - 0.25) × 1440 = 15480 twips.
                        layout.Width = (11 - (Left + Right)) * 1440;
                        break;
                    case 3:   // Wood Trim Specification: Jambs
                    case 4:   // Wood Trim Specification: Jambs/Casing 
                    case 5:   // Wood Trim Specification: Threshold
                    case 6:   // Wood Trim Specification: Base Mold / Shoe
                    case 7:   // Wood Trim Specification: Windows / Fascia (Flats)
                    case 8:   // Wood Trim Specification: Handrail
                    case 13:   // Wood Trim Specification: Jambs (NO PRICES)
                    case 14:   // Wood Trim Specification: Jambs/Casing  (NO PRICES)
                    case 15:   // Wood Trim Specification: Threshold  (NO PRICES)
                    case 16:   // Wood Trim Specification: Base Mold / Shoe  (NO PRICES)
                    case 17:   // Wood Trim Specification: Windows / Fascia (Flats)  (NO PRICES)
                    case 18:   // Wood Trim Specification: Handrail  (NO PRICES)
                    case 19:  // Door Specification: Summary
                    case 22:  // Door Specification: Special Items (Windows / Fascia / Solid Bottoms etc.)
                        layout.Orientation = OrientationEnum.Portrait;
                        // Portrait printable width: (8.5 - 0.25) × 1440 = 11880 twips.
                        layout.Width = (8.5 - (Left + Right)) * 1440;
                        break;
                }
                // The column layout is filled from the width chosen above, before the header and
                // detail builders run.
                PopulateTable_tblReportDetailsLayout(layout.Width, iReportID);
                // The account result, including the fallback value 1, is passed to the header and
                // later to the footer.
                CreatePageHeaderLayout(layout.Width, objQuote, iReportID, iPurchaseOrderID);
                switch (iReportID)
                {
                    case 1:   // Door Specification: Interior Doors
                    case 11:   // Door Specification: Interior Doors (NO PRICES)
                    case 20:  // Door Specification: Interior Doors (No Task)
                        // The first flag is true for exterior doors and the second is true for the
                        // parts-list reports, matching the report IDs in each case.
                        AddRecords_Doors(false, false, iReportID, objQuote);
                        CreatePageDetails_IntDoors(iReportID, layout.Width, objQuote);
                        break;
                    case 2:   // Door Specification: Exterior Doors
                    case 12:  // Door Specification: Exterior Doors (NO PRICES)
                    case 21:  // Door Specification: Exterior Doors (No Task)
                        AddRecords_Doors(true, false, iReportID, objQuote);
                        CreatePageDetails_ExtDoors(iReportID, layout.Width, objQuote);
                        break;
                    case 4:   // Wood Trim Specification: Jambs/Casing 
                    case 14:   // Wood Trim Specification: Jambs/Casing  (NO PRICES)
                        // Jambs/Casing reports use a by-location record builder; the other trim
                        // reports use AddRecords below, but all of them share CreatePageDetails.
                        AddRecords_TrimByLocation(objQuote);
                        CreatePageDetails(iReportID, layout.Width, objQuote);
                        break;
                    case 3:   // Wood Trim Specification: Jambs
                    case 5:   // Wood Trim Specification: Threshold
                    case 6:   // Wood Trim Specification: Base Mold / Shoe
                    case 7:   // Wood Trim Specification: Windows / Fascia (Flats)
                    case 8:   // Wood Trim Specification: Handrail
                    case 13:   // Wood Trim Specification: Jambs (NO PRICES)
                    case 15:   // Wood Trim Specification: Threshold  (NO PRICES)
                    case 16:   // Wood Trim Specification: Base Mold / Shoe  (NO PRICES)
                    case 17:   // Wood Trim Specification: Windows / Fascia (Flats)  (NO PRICES)
                    case 18:   // Wood Trim Specification: Handrail  (NO PRICES)
                        AddRecords(iReportID, objQuote);
                        CreatePageDetails(iReportID, layout.Width, objQuote);
                        break;
                    case 9:   // Door Specification: Interior Doors - Parts List (for fabrication)
                        AddRecords_Doors(false, true, iReportID, objQuote);
                        CreatePageDetails_IntDoorPartsList(iReportID, layout.Width, objQuote);
                        break;
                    case 10:  // Door Specification: Exterior Doors - Parts List (for fabrication)
                        AddRecords_Doors(true, true, iReportID, objQuote);
                        CreatePageDetails_ExtDoorPartsList(iReportID, layout.Width, objQuote);
                        break;
                    case 19:  // Door Specification: Summary
                        AddRecords_Summary(objQuote);
                        CreatePageDetails_Summary(iReportID, layout.Width, objQuote);
                        break;
                    case 22:  // Door Specification: Special Items (Windows / Fascia / Solid Bottoms etc.)
                        AddRecords_SpecialItems(objQuote);
                        CreatePageDetails(iReportID, layout.Width, objQuote);
                        break;
                }
                // The footer is added last, after the details for every report type.
                CreatePageFooterLayout(layout.Width, objQuote, iPurchaseOrderID);
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_OseRpt:GR", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // objC1Report is returned even when an exception was caught, so the caller may receive
            // a partly built report.
            return objC1Report;
        }
    }
}
