/*
 * Merges repeated product SKUs in the in-memory export table, builds the form's helper tables,
 * binds the grids and compares door notes between phases. The two same-SKU routines find SKUs that
 * appear on two or more active, non-comment rows of tblExportRecords. For each such SKU they flag
 * the source rows in column 25, record the source rows' column-51 values in the shared
 * objAL_SameSkus list, and append one combined row. That row's IDs come from AssignRecordID and
 * AssignUniqueID. All methods use the form fields strExpr, strSort and foundRows as scratch space
 * for DataTable.Select, and createDsTables must run before Bind because Bind looks up two of its
 * tables by name. Each method catches exceptions in its body and passes the message to
 * objMisc.displayMessage with its own short tag instead of rethrowing.
 */
namespace Zenvono.QG
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections;
    using System.Data.OleDb;
    using System.Data.SqlServerCe;
    using C1.Win.C1TrueDBGrid;
    using C1.C1Report;
    
    
    public partial class frmExportFilterSetup : System.Windows.Forms.Form
    {
        /// <summary>
        /// Merges every product SKU that appears on two or more active rows into one appended row.
        /// The source rows stay in the table with column 25 set to true. The combined row has
        /// column 25 false and column 52 "Same Sku". objAL_SameSkus is emptied at the start, so
        /// after a call it holds only what this call merged.
        /// </summary>
        private void AddSameSkuRecords_NoGrouping()
        {
            System.Data.DataRow RecordRow;

            // Holds each qualifying SKU once. Contains is a linear search, so step 1 costs a list
            // scan plus a full-table Select for every row.
            System.Collections.ArrayList aSkus = new System.Collections.ArrayList();

            try
            {
                // Clear empties the shared list and TrimToSize then drops its spare capacity.
                // Entries from an earlier run never survive into this one.
                objAL_SameSkus.Clear();
                objAL_SameSkus.TrimToSize();

                // Step 1. Collect all Skus with more than 1 record based on Sort Criteria
                string strSkus;

                // Step 1 enumerates the table's own rows before any combined row exists. Adding
                // rows to a DataRowCollection while enumerating it throws, which is why the new
                // rows are only added later, in the loop over aSkus.
                foreach (System.Data.DataRow currentRow in tblExportRecords.Rows)
                {
                    strSkus = currentRow[1].ToString();
                    // Single quotes are doubled so that a SKU such as 2'x4 becomes '2''x4' inside
                    // the filter and does not end the literal early. The SKU is read from column 1
                    // by position but matched against ProductSku by name.
                    strExpr = "CommentRecordYN = False AND DisabledYN = False AND ProductSku = '" + strSkus.Replace("'", "''") + "'";
                    foundRows = tblExportRecords.Select(strExpr);
                    // Every row of a repeated SKU reaches this test, so Contains keeps a SKU with
                    // three rows from being listed three times. The row that triggers the check
                    // may itself be a comment or disabled row, because only the Select count
                    // decides.
                    if ((foundRows.Length >= 2) && aSkus.Contains(strSkus) == false)
                    {
                        aSkus.Add(strSkus);
                    }
                }

                // Step 2. Set the Export flag to False of records based on the Sku array.
                //         Get the Sum Qty, Sum Ext Price, phase, skus, recDesc
                string Sku;
                string TrimmedDescription;
                double Cost;
                int SourceUniqueID;
                int RecordID;
                int UniqueID;
                double UnitPrice;
                double PQty;
                double PQtySum;
                double TotalPrice;
                string Description;
                string Unit;
                bool SlabYN;
                int idx1;
                int idx2;
                int idx3;

                // Runs once per listed SKU, in the order step 1 first met them, so combined rows
                // are appended in that order.
                foreach (object currentSku in aSkus)
                {
                    Sku = currentSku.ToString();
                    // Every accumulator is reset per SKU, so sums and last-row values from the
                    // previous SKU never reach the next combined row.
                    RecordID = 0;
                    UniqueID = 0;
                    SourceUniqueID = 0;
                    Cost = 0;
                    UnitPrice = 0;
                    PQty = 0;
                    PQtySum = 0;
                    TotalPrice = 0;
                    Description = "";
                    Unit = "";
                    // This filter also requires an empty CommentType, which step 1 does not check.
                    // The rows summed here can therefore be fewer than the rows counted there.
                    strExpr = "ProductSku = '" + Sku.Replace("'", "''") + "' AND DisabledYN = False AND CommentRecordYN = False AND CommentType = ''";
                    foundRows = tblExportRecords.Select(strExpr);
                    foreach (System.Data.DataRow rowData in foundRows)
                    {
                        // Description, Cost, UnitPrice and Unit are overwritten on each row, so
                        // the combined line takes them from the last matching row. Only PQtySum
                        // and TotalPrice are summed.
                        Description = rowData[2].ToString();
                        // The casts need columns 3, 6 and 61 to hold doubles and column 51 an int.
                        // A DBNull or other type throws, and the catch ends the whole method. Rows
                        // already flagged and combined rows already added before the failure stay
                        // as they are.
                        Cost = (double) rowData[3];
                        UnitPrice = (double) rowData[6];
                        Unit = rowData[7].ToString();
                        SourceUniqueID = (int) rowData[51];
                        PQty = (double) rowData[61];
                        PQtySum = PQtySum + PQty;
                        // The price is summed per line. For example, rows with UnitPrice 2 and
                        // PQty 10, and UnitPrice 3 and PQty 15, give PQtySum 25 and TotalPrice
                        // 2*10 + 3*15 = 65.
                        TotalPrice = TotalPrice + (UnitPrice * PQty);
                        // Setting column 25 is the only change made to a source row; the rows are
                        // not removed from the table.
                        rowData[25] = true;
                        // The UniqueID read from column 51 is recorded for every merged line.
                        objAL_SameSkus.Add(SourceUniqueID);
                    }

                    // Step 3. Assign the next Record ID
                    RecordID = AssignRecordID();

                    // Step 4. Assign the next Unique ID
                    UniqueID = AssignUniqueID();

                    // Step 5. Cleanse Comment Field
                    SlabYN = false;
                    idx1 = -1;
                    idx2 = -1;
                    idx3 = -1;
                    TrimmedDescription = Description;
                    // Slab descriptions are trimmed only when they contain "Sheets". The text is
                    // cut at the first apostrophe, or, if there is none, at the first double quote;
                    // then the last space-separated word is dropped. For example, "Sheets 1/2 4' x 8'"
                    // becomes "Sheets 1/2 4" and then "Sheets 1/2".
                    idx1 = TrimmedDescription.IndexOf("Sheets");
                    // IndexOf with a string argument is case-sensitive, so "sheets" in lower case
                    // skips trimming. "Sheets" may sit anywhere in the text, even after the cut
                    // point.
                    if (idx1 > -1)
                    {
                        idx2 = -1;
                        idx2 = TrimmedDescription.IndexOf("\'");
                        // The double quote is searched only when the text has no apostrophe. When
                        // both occur, the apostrophe alone decides the cut.
                        if (idx2 == -1)
                        {
                            idx3 = -1;
                            idx3 = TrimmedDescription.IndexOf("\"");
                            if (idx3 > -1)
                            {
                                TrimmedDescription = TrimmedDescription.Remove(idx3);
                                idx2 = TrimmedDescription.LastIndexOf(" ");
                                if (idx2 > -1)
                                {
                                    TrimmedDescription = TrimmedDescription.Remove(idx2);
                                    SlabYN = true;
                                }
                            }
                        }
                        else
                        {
                            // If the apostrophe is the first character, Remove leaves an empty
                            // string and LastIndexOf finds no space. SlabYN then stays false and
                            // the original description is kept.
                            TrimmedDescription = TrimmedDescription.Remove(idx2);
                            idx2 = TrimmedDescription.LastIndexOf(" ");
                            if (idx2 > -1)
                            {
                                TrimmedDescription = TrimmedDescription.Remove(idx2);
                                SlabYN = true;
                            }
                        }
                    }

                    // Description is replaced only when both cuts succeeded. Otherwise the last
                    // row's description is kept unchanged.
                    if (SlabYN)
                    {
                        Description = TrimmedDescription;
                    }

                    // Step 6. Add the new record
                    RecordRow = tblExportRecords.NewRow();
                    // Columns are filled by index from 0 to 82, so these lines depend on
                    // tblExportRecords keeping this column order. A value that cannot be converted
                    // to a column's type throws here and is caught below.
                    RecordRow[0] = "";
                    RecordRow[1] = Sku;
                    RecordRow[2] = Description;
                    RecordRow[3] = Cost;
                    RecordRow[4] = 0;
                    RecordRow[5] = 0;
                    RecordRow[6] = UnitPrice;
                    RecordRow[7] = Unit;
                    RecordRow[8] = PQtySum;
                    // Only the total price is rounded to two decimals. PQtySum is stored
                    // unrounded in columns 8, 56 and 61.
                    RecordRow[9] = System.Math.Round(TotalPrice, 2);
                    RecordRow[10] = "";
                    RecordRow[11] = "Black";
                    RecordRow[12] = 0;
                    RecordRow[13] = "";
                    RecordRow[14] = "";
                    RecordRow[15] = 0;
                    RecordRow[16] = 0;
                    RecordRow[17] = 0;
                    RecordRow[18] = 0;
                    RecordRow[19] = 0;
                    RecordRow[20] = "C";
                    RecordRow[21] = "";
                    RecordRow[22] = false;
                    // Column 23 is the index AssignRecordID reads from its highest-RecordID row.
                    // Once this row is added, the next SKU's call sees it. For example, with a
                    // highest RecordID of 40 the first combined row gets 41 and the second gets
                    // 42.
                    RecordRow[23] = RecordID;
                    RecordRow[24] = "";
                    // Column 25 is false here, while the merged source rows were set to true. This
                    // separates the combined row from the lines it was built from.
                    RecordRow[25] = false;
                    RecordRow[26] = false;
                    RecordRow[27] = "";
                    RecordRow[28] = 0;
                    RecordRow[29] = "";
                    RecordRow[30] = "";
                    RecordRow[31] = "";
                    RecordRow[32] = "";
                    RecordRow[33] = "";
                    RecordRow[34] = false;
                    RecordRow[35] = true;
                    RecordRow[36] = false;
                    RecordRow[37] = false;
                    RecordRow[38] = 0;
                    RecordRow[39] = "";
                    RecordRow[40] = "";
                    RecordRow[41] = false;
                    RecordRow[42] = false;
                    RecordRow[43] = false;
                    RecordRow[44] = "";
                    RecordRow[45] = false;
                    RecordRow[46] = false;
                    RecordRow[47] = "";
                    RecordRow[48] = "";
                    RecordRow[49] = false;
                    RecordRow[50] = 0;
                    // Column 51 gets a fresh value from AssignUniqueID. The source rows' own
                    // column-51 values are the ones collected in objAL_SameSkus, not this one.
                    RecordRow[51] = UniqueID;
                    // Column 52 labels the row as produced by the same-SKU merge.
                    RecordRow[52] = "Same Sku";
                    RecordRow[53] = "";
                    RecordRow[54] = 0;
                    RecordRow[55] = 1;
                    // Columns 56 and 61 both carry PQtySum. Column 61 is the per-line PQty that
                    // step 2 adds up.
                    RecordRow[56] = PQtySum;
                    RecordRow[57] = Cost;
                    // Columns 57 and 58 both carry Cost, which comes from the last merged row
                    // and is not a sum.
                    RecordRow[58] = Cost;
                    RecordRow[59] = 1;
                    RecordRow[60] = "";
                    RecordRow[61] = PQtySum;
                    RecordRow[62] = true;
                    RecordRow[63] = 0;
                    RecordRow[64] = 0;
                    RecordRow[65] = 0;
                    RecordRow[66] = 0;
                    RecordRow[67] = 0;
                    RecordRow[68] = 0;
                    RecordRow[69] = 0;
                    RecordRow[70] = 0;
                    RecordRow[71] = 0;
                    RecordRow[72] = 0;
                    RecordRow[73] = 0;
                    RecordRow[74] = 0;
                    RecordRow[75] = 0;
                    RecordRow[76] = 0;
                    RecordRow[77] = "";
                    RecordRow[78] = "";
                    RecordRow[79] = "";
                    RecordRow[80] = "";
                    RecordRow[81] = "";
                    RecordRow[82] = "";
                    // The row is added before the next SKU is processed, so the following
                    // AssignRecordID and AssignUniqueID calls count it and return higher values.
                    tblExportRecords.Rows.Add(RecordRow);
                }

            }
            catch (System.Exception ex)
            {
                // Nothing is rolled back after an error, so a partial merge remains in
                // tblExportRecords.
                objMisc.displayMessage(ex.Message, "Export Filter:SS_NG", true, true);
            }
        }

        /// <summary>
        /// Same merge as AddSameSkuRecords_NoGrouping, but lines whose column 48 is an interior or
        /// exterior door usage are left out of the sums and are not flagged. There is also no slab
        /// description trimming.
        /// </summary>
        private void AddSameSkuRecords_OSE()
        {
            System.Data.DataRow RecordRow;

            // Filled in step 1 with each qualifying SKU once, in the order the non-door rows are
            // visited.
            System.Collections.ArrayList aSkus = new System.Collections.ArrayList();

            try
            {
                // Excluded Doors
                objAL_SameSkus.Clear();
                // The shared list is emptied first. Door rows are never added to it, so after this
                // call it holds only the column-51 values of the non-door rows merged here.
                objAL_SameSkus.TrimToSize();

                // Only non-door rows start step 1, but the count below re-selects by SKU alone and
                // includes door rows. A SKU with one non-door row and one door row therefore still
                // qualifies, and in step 2 only the non-door row is summed.
                strExpr = "Usage <> 'Exterior Doors' AND Usage <> 'Interior Doors'";
                foundRows = tblExportRecords.Select(strExpr);

                // Step 1. Collect all items with more than 1 record
                string strSkus;

                // foreach over an array keeps walking the array it started with. Reassigning
                // foundRows inside the loop therefore does not change which rows step 1 visits.
                foreach (System.Data.DataRow currentRow in foundRows)
                {
                    strSkus = currentRow[1].ToString();
                    strExpr = "CommentRecordYN = False AND DisabledYN = False AND ProductSku = '" + strSkus.Replace("'", "''") + "'";
                    foundRows = tblExportRecords.Select(strExpr);
                    if ((foundRows.Length >= 2) && aSkus.Contains(strSkus) == false)
                    {
                        aSkus.Add(strSkus);
                    }
                }

                // Step 2. Set the Export flag to False of records based on the Sku array.
                //         Get the Sum Qty, Sum Ext Price, phase, skus, recDesc
                string Sku;
                double Cost;
                int SourceUniqueID;
                double UnitPrice;
                double PQty;
                double PQtySum;
                double TotalPrice;
                string Description;
                string Unit;
                string Usage;
                bool NotDoorYN;
                int RecordID;
                int UniqueID;

                foreach (object currentSku in aSkus)
                {
                    Sku = currentSku.ToString();
                    RecordID = 0;
                    UniqueID = 0;
                    SourceUniqueID = 0;
                    Cost = 0;
                    UnitPrice = 0;
                    PQty = 0;
                    PQtySum = 0;
                    TotalPrice = 0;
                    Description = "";
                    Unit = "";
                    // Door rows pass this filter; they are separated inside the loop by the Usage
                    // test instead.
                    strExpr = "ProductSku = '" + Sku.Replace("'", "''") + "' AND DisabledYN = False AND CommentRecordYN = False AND CommentType = ''";
                    foundRows = tblExportRecords.Select(strExpr);
                    foreach (System.Data.DataRow rowData in foundRows)
                    {
                        // NotDoorYN is reset for each row, so a door row does not exclude the rows
                        // after it.
                        NotDoorYN = true;
                        Usage = "";
                        // Description is read before the door test. The combined line can
                        // therefore take its description from a door row even though that row is
                        // not summed.
                        Description = rowData[2].ToString();
                        Usage = rowData[48].ToString();
                        // ToUpper makes this test case-insensitive, so "interior doors" is
                        // excluded as well. A SKU whose matching rows are all doors still gets a
                        // combined row, with zero sums, zero cost and price, an empty unit and the
                        // last row's description.
                        if (Usage.ToUpper() == "INTERIOR DOORS" || Usage.ToUpper() == "EXTERIOR DOORS")
                        {
                            NotDoorYN = false;
                        }

                        if (NotDoorYN)
                        {
                            Cost = (double) rowData[3];
                            UnitPrice = (double) rowData[6];
                            Unit = rowData[7].ToString();
                            SourceUniqueID = (int) rowData[51];
                            PQty = (double) rowData[61];
                            PQtySum = PQtySum + PQty;
                            // PQtySum and TotalPrice are summed as in the NoGrouping variant.
                            TotalPrice = TotalPrice + (UnitPrice * PQty);
                            rowData[25] = true;
                            // Only summed rows reach the list; a door row adds nothing to
                            // objAL_SameSkus and keeps its column 25 unchanged.
                            objAL_SameSkus.Add(SourceUniqueID);
                        }
                    }

                    // Step 3. Assign the next Record ID
                    RecordID = AssignRecordID();

                    // Step 4. Assign the next Unique ID
                    UniqueID = AssignUniqueID();

                    // Step 5. Add the new record
                    RecordRow = tblExportRecords.NewRow();
                    // Apart from the untrimmed description, this row matches the NoGrouping row
                    // column for column, including the fresh RecordID in 23 and UniqueID in 51.
                    RecordRow[0] = "";
                    RecordRow[1] = Sku;
                    RecordRow[2] = Description;
                    RecordRow[3] = Cost;
                    RecordRow[4] = 0;
                    RecordRow[5] = 0;
                    RecordRow[6] = UnitPrice;
                    RecordRow[7] = Unit;
                    RecordRow[8] = PQtySum;
                    RecordRow[9] = System.Math.Round(TotalPrice, 2);
                    RecordRow[10] = "";
                    RecordRow[11] = "Black";
                    RecordRow[12] = 0;
                    RecordRow[13] = "";
                    RecordRow[14] = "";
                    RecordRow[15] = 0;
                    RecordRow[16] = 0;
                    RecordRow[17] = 0;
                    RecordRow[18] = 0;
                    RecordRow[19] = 0;
                    RecordRow[20] = "C";
                    RecordRow[21] = "";
                    RecordRow[22] = false;
                    RecordRow[23] = RecordID;
                    RecordRow[24] = "";
                    RecordRow[25] = false;
                    RecordRow[26] = false;
                    RecordRow[27] = "";
                    RecordRow[28] = 0;
                    RecordRow[29] = "";
                    RecordRow[30] = "";
                    RecordRow[31] = "";
                    RecordRow[32] = "";
                    RecordRow[33] = "";
                    RecordRow[34] = false;
                    RecordRow[35] = true;
                    RecordRow[36] = false;
                    RecordRow[37] = false;
                    RecordRow[38] = 0;
                    RecordRow[39] = "";
                    RecordRow[40] = "";
                    RecordRow[41] = false;
                    RecordRow[42] = false;
                    RecordRow[43] = false;
                    RecordRow[44] = "";
                    RecordRow[45] = false;
                    RecordRow[46] = false;
                    RecordRow[47] = "";
                    RecordRow[48] = "";
                    RecordRow[49] = false;
                    RecordRow[50] = 0;
                    RecordRow[51] = UniqueID;
                    RecordRow[52] = "Same Sku";
                    RecordRow[53] = "";
                    RecordRow[54] = 0;
                    RecordRow[55] = 1;
                    RecordRow[56] = PQtySum;
                    RecordRow[57] = Cost;
                    RecordRow[58] = Cost;
                    RecordRow[59] = 1;
                    RecordRow[60] = "";
                    RecordRow[61] = PQtySum;
                    RecordRow[62] = true;
                    RecordRow[63] = 0;
                    RecordRow[64] = 0;
                    RecordRow[65] = 0;
                    RecordRow[66] = 0;
                    RecordRow[67] = 0;
                    RecordRow[68] = 0;
                    RecordRow[69] = 0;
                    RecordRow[70] = 0;
                    RecordRow[71] = 0;
                    RecordRow[72] = 0;
                    RecordRow[73] = 0;
                    RecordRow[74] = 0;
                    RecordRow[75] = 0;
                    RecordRow[76] = 0;
                    RecordRow[77] = "";
                    RecordRow[78] = "";
                    RecordRow[79] = "";
                    RecordRow[80] = "";
                    RecordRow[81] = "";
                    RecordRow[82] = "";
                    tblExportRecords.Rows.Add(RecordRow);
                }
            }
            catch (System.Exception ex)
            {
                // As in the NoGrouping variant, an error leaves any flags and combined rows made
                // before it in place.
                objMisc.displayMessage(ex.Message, "Export Filter:SS_OSE", true, true);
            }
        }

        /// <summary>
        /// Returns one more than the largest value, read from column 51 of the first row after
        /// sorting by UniqueID descending. With no row where UniqueID &gt;= 0, such as an empty
        /// table, the result is 0. At int.MaxValue the checked addition throws OverflowException,
        /// which is caught, so 0 is returned. A DBNull or non-int in column 51 also ends in 0.
        /// </summary>
        private int AssignUniqueID()
        {
            int val = 0;

            try
            {
                // strExpr and strSort are shared form fields, so this call overwrites the filter
                // and sort the caller last stored in them.
                strExpr = "UniqueID >= 0";
                strSort = "UniqueID Desc";
                // Every matching row is sorted just to read the first, and the merge methods make
                // one such call per SKU.
                System.Data.DataRow[] rows = tblExportRecords.Select(strExpr, strSort);
                if (rows.Length > 0)
                {
                    int iMaxUniqueID = (int) rows[0][51];
                    val = checked(iMaxUniqueID + 1);
                }
            }
            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:AUI", true, true);
            }

            return val;
        }

        /// <summary>
        /// Returns one more than the largest value, read from column 23 of the first row after
        /// sorting by RecordID descending. An empty table, or no row with RecordID &gt;= 0, gives
        /// 0. Overflow at int.MaxValue or a bad cast is caught and also gives 0.
        /// </summary>
        private int AssignRecordID()
        {
            int id = 0;

            try
            {
                strExpr = "RecordID >= 0";
                strSort = "RecordID Desc";
                System.Data.DataRow[] rows = tblExportRecords.Select(strExpr, strSort);
                if (rows.Length > 0)
                {
                    // rows[0] is the row with the largest RecordID because the sort above is
                    // descending.
                    int iMaxRecordID = (int) rows[0][23];
                    id = checked(iMaxRecordID + 1);
                }
            }
            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:ARI", true, true);
            }

            return id;
        }

        /// <summary>
        /// Binds c1GridExport to tblGridExportRecords and c1GridFilter to tblGrid_Filter in
        /// dsExports. If a table is missing, Tables[name] returns null and reading TableName
        /// throws. The error is shown under the Bind tag, and when the first lookup fails the
        /// second grid is not bound either.
        /// </summary>
        private void Bind()
        {
            try
            {
                this.c1GridExport.SetDataBinding(this.dsExports, this.dsExports.Tables["tblGridExportRecords"].TableName, true);
                this.c1GridFilter.SetDataBinding(this.dsExports, this.dsExports.Tables["tblGrid_Filter"].TableName, true);
            }
            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:Bind", true, true);
            }
        }

        /// <summary>
        /// Shows, enables and checks checkMaintainQuoteOrder only when every non-comment row of
        /// tblQuote has a non-empty column 44; otherwise the box stays hidden, disabled and
        /// unchecked. For example, non-comment rows with column 44 values "A", "B" and "" give idx
        /// 1 and keep it hidden. An empty tblQuote gives idx 0 and shows it.
        /// </summary>
        private void CheckForPrimaryGroups()
        {
            bool NoPrimaryGroupsYN = true;

            try
            {
                //*******************************************
                //*** Determine if quote has primary groups
                //*******************************************
                checkMaintainQuoteOrder.Checked = false;
                // Hiding before the scan means any exception in the loop, such as a DBNull in
                // column 22 failing the bool cast, leaves the box unchecked and hidden.
                checkMaintainQuoteOrder.Enabled = false;
                checkMaintainQuoteOrder.Visible = false;
                int idx = 0;

                bool commentYN;
                string strGroupName;

                foreach (System.Data.DataRow rowData in tblQuote.Rows)
                {
                    // Rows with column 22 true are skipped whatever their column 44 holds.
                    commentYN = (bool) rowData[22];

                    if (!(commentYN))
                    {
                        strGroupName = rowData[44].ToString();

                        // A DBNull in column 44 turns into an empty string through ToString, so it
                        // counts the same as an empty name.
                        if (string.IsNullOrEmpty(strGroupName))
                        {
                            idx = idx + 1;
                        }
                    }
                }

                if (idx > 0)
                {
                    NoPrimaryGroupsYN = false;
                }

                if (NoPrimaryGroupsYN)
                {
                    checkMaintainQuoteOrder.Checked = true;
                    checkMaintainQuoteOrder.Enabled = true;
                    checkMaintainQuoteOrder.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:CPG", true, true);
            }
        }

        /// <summary>
        /// Resets the option flags, the export options log and the status label to their defaults.
        /// setControls(1) is called last, after every flag has been reset.
        /// </summary>
        private void ClearMembers()
        {
            try
            {
                CancelUpdateYN = false;
                strExportOptionsLog = "";
                tsLabel2.Text = "";
                SetPricesToZeroYN = false;
                DisplayGroupCommentsYN = false;
                DisplayGridOrderYN = false;
                MaintainQuoteOrderYN = false;
                setControls(1);
            }
            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:Clr", true, true);
            }
        }

        /// <summary>
        /// Adds five empty tables to dsExports: tblSameRecords, tblExportOptions,
        /// tblGridExportRecords, tblGrid_Filter and tblSameSkus. Each table is added right after
        /// its columns, so an exception partway leaves the earlier tables in place and the later
        /// ones missing. A second call on the same DataSet makes Tables.Add throw
        /// DuplicateNameException at the first table; that is caught and nothing new is added.
        /// </summary>
        private void createDsTables()
        {
            try
            {
                System.Data.DataColumn MyColumn;

                // Create tblSameRecords
                DataTable MyTable = new DataTable("tblSameRecords");

                MyColumn = new DataColumn();
                // Type.GetType with these System type names resolves the built-in types without an
                // assembly name.
                MyColumn.DataType = System.Type.GetType("System.Int32");
                MyColumn.ColumnName = "SameRecordID";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "CPhase";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "IntDoorYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Int32");
                MyColumn.ColumnName = "TakeoffID";
                MyTable.Columns.Add(MyColumn);

                dsExports.Tables.Add(MyTable);

                //  Create tblExportOptions

                MyTable = new DataTable("tblExportOptions");

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "FilterBy";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "GroupBy";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "DisplayGroupTotalsOnlyYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "GroupBySortOrderAscYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "SortBy";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "SortBySortOrderAscYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "CombineSameSkusYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "RemoveCommentsYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "SetPricesToZeroYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "DisplayGrandTotalYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "ExcludePreviousExportsYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "GroupBySort_ListYN";
                MyTable.Columns.Add(MyColumn);

                //  Global
                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "DisplayGroupCommentsYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "DisplayGridOrderYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "DisplayGroupTotalsYN";
                MyTable.Columns.Add(MyColumn);

                dsExports.Tables.Add(MyTable);

                //  Create tblGridExportRecords

                MyTable = new DataTable("tblGridExportRecords");

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "Sku";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "Description";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "Mfg";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "Category";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "CPhase";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "CommentYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Int32");
                MyColumn.ColumnName = "RecordID";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                // ExportDate is a string column, so its values compare and sort as text rather
                // than as dates.
                MyColumn.ColumnName = "ExportDate";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "ExportYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "Usage";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "Project";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Double");
                MyColumn.ColumnName = "Qty";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Int32");
                MyColumn.ColumnName = "UniqueID";
                MyTable.Columns.Add(MyColumn);

                // This table and tblGrid_Filter below are the two that Bind looks up by name, so
                // they must exist before Bind runs.
                dsExports.Tables.Add(MyTable);

                //  Create tblGrid_Filter

                MyTable = new DataTable("tblGrid_Filter");

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.Boolean");
                MyColumn.ColumnName = "IncludeYN";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "Name";
                MyTable.Columns.Add(MyColumn);

                dsExports.Tables.Add(MyTable);

                // Create tblSameSkus

                MyTable = new DataTable("tblSameSkus");

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "Sku";
                MyTable.Columns.Add(MyColumn);

                MyColumn = new DataColumn();
                MyColumn.DataType = System.Type.GetType("System.String");
                MyColumn.ColumnName = "GroupName";
                MyTable.Columns.Add(MyColumn);

                dsExports.Tables.Add(MyTable);




            }
            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:CT", true, true);
            }
        }

        /// <summary>
        /// Returns true only when the notes of the two phases yield equal Bore, Size, Swing, Style,
        /// Type and OrgNotes fields. Each side's notes come from non-comment rows with Status
        /// 'Slab' and the given usage in that phase. When neither phase has such notes, all twelve
        /// fields stay empty and the result is true.
        /// </summary>
        private bool CompareDoorSpecs(string strCPhase_Src, string strCPhase_Target, string strUsage)
        {
            bool val;

            string OrgNotes_Src = "";
            string Bore_Src = "";
            string Size_Src = "";
            string Style_Src = "";
            string Swing_Src = "";
            string Type_Src = "";
            string OrgNotesField_Src = "";

            string OrgNotes_Target = "";
            string Bore_Target = "";
            string Size_Target = "";
            string Style_Target = "";
            string Swing_Target = "";
            string Type_Target = "";
            string OrgNotesField_Target = "";

            System.Data.DataRow[] foundRows;
            string strNotes;
            string strPhase_Src;
            string strPhase_Target;
            string strFormattedUsage;

            try
            {
                val = false;
                strFormattedUsage = objMisc.format_string(strUsage, 1);
                strPhase_Src = objMisc.format_string(strCPhase_Src, 1);
                strPhase_Target = objMisc.format_string(strCPhase_Target, 1);

                //Get Source Data
                strExpr = @"CPhase = '" + strPhase_Src + "'" + " AND " + @"CommentRecordYN = False" + " AND Status = 'Slab'" + " AND Usage = '" + strFormattedUsage + "'";
                foundRows = tblExportRecords.Select(strExpr);
                // Later rows overwrite earlier ones, so when several matching rows have notes only
                // the last non-empty one is compared. Rows with empty notes do not clear an
                // earlier value.
                foreach (System.Data.DataRow rowData in foundRows)
                {
                    strNotes = "";
                    strNotes = rowData[44].ToString();
                    if (!(string.IsNullOrEmpty(strNotes)))
                    {
                        OrgNotes_Src = strNotes;
                    }
                }

                //Get Target Data
                strExpr = @"CPhase = '" + strPhase_Target + "'" + " AND " + @"CommentRecordYN = False" + " AND Status = 'Slab'" + " AND Usage = '" + strFormattedUsage + "'";
                // The target side uses the same filter with the target phase, so both sides are
                // picked by identical rules.
                foundRows = tblExportRecords.Select(strExpr);
                foreach (System.Data.DataRow rowData in foundRows)
                {
                    strNotes = "";
                    strNotes = rowData[44].ToString();
                    if (!(string.IsNullOrEmpty(strNotes)))
                    {
                        OrgNotes_Target = strNotes;
                    }
                }

                //Extract Source Issues
                if (!(string.IsNullOrEmpty(OrgNotes_Src)))
                {
                    // Fields are extracted only when notes were found; otherwise they keep their
                    // empty defaults and compare equal to another side's empty fields.
                    Bore_Src = ExtractMiscData_OSE(OrgNotes_Src, "Bore");
                    Size_Src = ExtractMiscData_OSE(OrgNotes_Src, "Size");
                    Swing_Src = ExtractMiscData_OSE(OrgNotes_Src, "Swing");
                    Style_Src = ExtractMiscData_OSE(OrgNotes_Src, "Style");
                    Type_Src = ExtractMiscData_OSE(OrgNotes_Src, "Type");
                    OrgNotesField_Src = ExtractMiscData_OSE(OrgNotes_Src, "OrgNotes");
                }

                //Extract Target Issues
                if (!(string.IsNullOrEmpty(OrgNotes_Target)))
                {
                    Bore_Target = ExtractMiscData_OSE(OrgNotes_Target, "Bore");
                    Size_Target = ExtractMiscData_OSE(OrgNotes_Target, "Size");
                    Swing_Target = ExtractMiscData_OSE(OrgNotes_Target, "Swing");
                    Style_Target = ExtractMiscData_OSE(OrgNotes_Target, "Style");
                    Type_Target = ExtractMiscData_OSE(OrgNotes_Target, "Type");
                    OrgNotesField_Target = ExtractMiscData_OSE(OrgNotes_Target, "OrgNotes");
                }

                // Compare Issues
                if (Bore_Src != Bore_Target)
                {
                    val = false;
                }
                else if (Size_Src != Size_Target)
                {
                    val = false;
                }
                else if (Swing_Src != Swing_Target)
                {
                    val = false;
                }
                else if (Style_Src != Style_Target)
                {
                    val = false;
                }
                else if (Type_Src != Type_Target)
                {
                    val = false;
                }
                else if (OrgNotesField_Src != OrgNotesField_Target)
                {
                    val = false;
                }
                else
                {
                    val = true;
                }
            }
            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:CDS", true, true);
                // Any exception, including one from ExtractMiscData_OSE or a filter expression
                // that fails to parse, makes the result false.
                val = false;
            }

            return val;
        }

        /// <summary>
        /// Makes the same six-field comparison as CompareDoorSpecs, but it reads comment rows of
        /// each phase with the given usage and does not filter on Status.
        /// </summary>
        private bool CompareNonSlabTakeoffProperties(string strCPhase_Src, string strCPhase_Target, string strUsage)
        {
            bool val;

            string OrgNotes_Src = "";
            string Bore_Src = "";
            string Size_Src = "";
            string Style_Src = "";
            string Swing_Src = "";
            string Type_Src = "";
            string OrgNotesField_Src = "";

            string OrgNotes_Target = "";
            string Bore_Target = "";
            string Size_Target = "";
            string Style_Target = "";
            string Swing_Target = "";
            string Type_Target = "";
            string OrgNotesField_Target = "";

            System.Data.DataRow[] foundRows;
            string strNotes;
            string strPhase_Src;
            string strPhase_Target;
            string strFormattedUsage;

            try
            {
                val = false;
                strFormattedUsage = objMisc.format_string(strUsage, 1);
                strPhase_Src = objMisc.format_string(strCPhase_Src, 1);
                strPhase_Target = objMisc.format_string(strCPhase_Target, 1);

                //Get Source Data
                strExpr = @"CPhase = '" + strPhase_Src + "'" + " AND " + @"CommentRecordYN = True" + " AND Usage = '" + strFormattedUsage + "'";
                // Because only CommentRecordYN and Usage are checked, any comment row of that
                // phase and usage can supply the notes.
                foundRows = tblExportRecords.Select(strExpr);
                foreach (System.Data.DataRow rowData in foundRows)
                {
                    strNotes = "";
                    strNotes = rowData[44].ToString();
                    if (!(string.IsNullOrEmpty(strNotes)))
                    {
                        OrgNotes_Src = strNotes;
                        // OrgNotesField is extracted for each row that has notes, so it ends up
                        // from the same last non-empty row as OrgNotes_Src. The other five fields
                        // are extracted once after the loop.
                        OrgNotesField_Src = ExtractMiscData_OSE(strNotes, "OrgNotes");
                    }
                }

                //Get Target Data
                strExpr = @"CPhase = '" + strPhase_Target + "'" + " AND " + @"CommentRecordYN = True" + " AND Usage = '" + strFormattedUsage + "'";
                foundRows = tblExportRecords.Select(strExpr);
                foreach (System.Data.DataRow rowData in foundRows)
                {
                    strNotes = "";
                    strNotes = rowData[44].ToString();
                    if (!(string.IsNullOrEmpty(strNotes)))
                    {
                        OrgNotes_Target = strNotes;
                        OrgNotesField_Target = ExtractMiscData_OSE(strNotes, "OrgNotes");
                    }
                }

                //Extract Source Issues
                if (!(string.IsNullOrEmpty(OrgNotes_Src)))
                {
                    Bore_Src = ExtractMiscData_OSE(OrgNotes_Src, "Bore");
                    Size_Src = ExtractMiscData_OSE(OrgNotes_Src, "Size");
                    Swing_Src = ExtractMiscData_OSE(OrgNotes_Src, "Swing");
                    Style_Src = ExtractMiscData_OSE(OrgNotes_Src, "Style");
                    Type_Src = ExtractMiscData_OSE(OrgNotes_Src, "Type");
                }

                //Extract Target Issues
                if (!(string.IsNullOrEmpty(OrgNotes_Target)))
                {
                    Bore_Target = ExtractMiscData_OSE(OrgNotes_Target, "Bore");
                    Size_Target = ExtractMiscData_OSE(OrgNotes_Target, "Size");
                    Swing_Target = ExtractMiscData_OSE(OrgNotes_Target, "Swing");
                    Style_Target = ExtractMiscData_OSE(OrgNotes_Target, "Style");
                    Type_Target = ExtractMiscData_OSE(OrgNotes_Target, "Type");
                }

                // Compare Issues
                if (Bore_Src != Bore_Target)
                {
                    val = false;
                }
                else if (Size_Src != Size_Target)
                {
                    val = false;
                }
                else if (Swing_Src != Swing_Target)
                {
                    val = false;
                }
                else if (Style_Src != Style_Target)
                {
                    val = false;
                }
                else if (Type_Src != Type_Target)
                {
                    val = false;
                }
                else if (OrgNotesField_Src != OrgNotesField_Target)
                {
                    val = false;
                }
                else
                {
                    val = true;
                }
            }
            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, "Export Filter:CNSTP", true, true);
                // As in CompareDoorSpecs, any caught error makes the comparison report a mismatch.
                val = false;
            }

            return val;
        }
    }
}
