/*
 * Keeps two product lists and their grids in step for a mapping editor. One list is built from the
 * source tables of the third-party app chosen in tsCbo3rdPartyApp, and the other from the user's
 * own products. Each list has a master table in objDS and a grid table that shows a filtered copy
 * of it. UpdateMasterRecords_3P and UpdateMasterRecords_User rebuild or re-tag the master rows and
 * then call FilterRecords_3P or FilterRecords_User, while the UpdateGrid methods copy selected
 * master rows, or re-filter what a grid already holds, and refresh the sort and record counts.
 * UpdatePosSkus reads old/new sku pairs from a workbook, renames them in two database tables and
 * appends mapping lines to a text file; the shared field m_strExpr carries each filter expression
 * and is overwritten by every lookup, and every method shows its errors through
 * objMisc.displayMessage instead of throwing.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Zenvono.QG
{
    public partial class frmEditor_Mapper : Form
    {
        #region Methods

        /// <summary>
        /// Fills tblGrid_3rdPartyProducts in one of two ways: from the master table, or by
        /// narrowing the rows the grid already holds. strQuery is a DataTable.Select filter, and an
        /// empty filter selects every row. Afterwards SortRecords(2) is called and the grid's row
        /// count is shown in txt3P_RecordCnt.
        /// </summary>
        private void UpdateGrid_3P(Boolean UseMasterRecordsYN,string strQuery)
        {
            string strTableName = "tblGrid_3rdPartyProducts";
            try
            {
                // The wait cursor is reset in the finally block, so it clears even when the fill
                // fails.
                Cursor.Current = Cursors.WaitCursor;
                DataRow objRow;

                // True starts over from tblMasterRecords_3P, so earlier filters are dropped. False
                // filters only what the grid currently shows, so successive calls with false
                // narrow the list further.
                if (UseMasterRecordsYN == true)
                {
                    // We are looking at all existing records for optional query
                    objDS.Tables[strTableName].Clear();
                    // BeginLoadData suspends notifications, index upkeep and constraint checks
                    // while the rows are added; EndLoadData below turns them back on.
                    objDS.Tables[strTableName].BeginLoadData();

                    DataRow[] foundRows;
                    foundRows = objDS.Tables["tblMasterRecords_3P"].Select(strQuery);

                    foreach (DataRow objDR in foundRows)
                    {
                        objRow = objDS.Tables[strTableName].NewRow();
                        // The master row is wider than the grid row: master columns 0-4 go to grid
                        // columns 0-4, then master 6 goes to grid 5 and master 8 to grid 6. Master
                        // columns 5, 7 and 9 are left out.
                        objRow[0] = objDR[0];
                        objRow[1] = objDR[1];
                        objRow[2] = objDR[2];
                        objRow[3] = objDR[3];
                        objRow[4] = objDR[4];
                        objRow[5] = objDR[6];
                        objRow[6] = objDR[8];
                        objDS.Tables[strTableName].Rows.Add(objRow);
                    }

                    objDS.Tables[strTableName].EndLoadData();
                }
                else
                {
                    // Filter out only the remaining RECORDS (unmapped) as required
                    DataTable objDT = objDS.Tables[strTableName].Copy();
                    // The copy is taken before Clear because the grid table is both source and
                    // target; selecting after Clear would find nothing.
                    objDS.Tables[strTableName].Clear();
                    objDS.Tables[strTableName].BeginLoadData();

                    DataRow[] foundRows;
                    foundRows = objDT.Select(strQuery);

                    foreach (DataRow objDR in foundRows)
                    {
                        objRow = objDS.Tables[strTableName].NewRow();
                        // Here the source already has the grid's layout, so the seven columns copy
                        // across one for one.
                        objRow[0] = objDR[0];
                        objRow[1] = objDR[1];
                        objRow[2] = objDR[2];
                        objRow[3] = objDR[3];
                        objRow[4] = objDR[4];
                        objRow[5] = objDR[5];
                        objRow[6] = objDR[6];
                        objDS.Tables[strTableName].Rows.Add(objRow);
                    }

                    objDS.Tables[strTableName].EndLoadData();
                }

                SortRecords(2);
                txt3P_RecordCnt.Text = objDS.Tables[strTableName].Rows.Count.ToString();
            }
            catch (Exception exc)
            {
                // Errors are shown, not rethrown, so the grid keeps whatever rows were added
                // before the failure.
                objMisc.displayMessage(exc.Message, "fMapEditor:UG 3rdP", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists third-party master rows that have both a Sku and a SkuMap but no
        /// tblMasterRecords_User row linking them, meaning no user row whose Sku3P equals the Sku
        /// and whose Sku equals the SkuMap. Each such row goes into the grid with the same column
        /// layout as the master path of UpdateGrid_3P.
        /// </summary>
        private void UpdateGrid_3Porphans()
        {
            string strTableName = "tblGrid_3rdPartyProducts";
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                objDS.Tables[strTableName].Clear();
                objDS.Tables[strTableName].BeginLoadData();

                // Rows with an empty Sku or an empty SkuMap are not considered at all.
                m_strExpr = "Sku <> '' AND SkuMap <> ''";
                DataRow[] foundRows3P;
                foundRows3P = objDS.Tables["tblMasterRecords_3P"].Select(m_strExpr);

                string strSku;
                string strSkuMap;

                DataRow objRow;
                foreach (DataRow objDR in foundRows3P)
                {
                    // search the User File, which links the products
                    strSku = objDR[0].ToString();
                    strSkuMap = objDR[8].ToString();
                    // Both values pass through format_string before they go inside the quoted
                    // filter below. The formatted forms, not the raw ones, are what end up in grid
                    // columns 0 and 6.
                    strSku = objMisc.format_string(strSku, intType: 1);
                    strSkuMap = objMisc.format_string(strSkuMap, intType: 1);

                    m_strExpr = "Sku3P = '" + strSku + "' AND Sku = '" + strSkuMap + "'";
                    DataRow[] foundRowsUser;
                    foundRowsUser = objDS.Tables["tblMasterRecords_User"].Select(m_strExpr);

                    // Only a zero-row result counts as unlinked; one or more matching user rows
                    // means the pair is already linked and the row is skipped.
                    if (foundRowsUser.Length == 0)
                    {
                        // Not found, write out the MASTER record
                        objRow = objDS.Tables[strTableName].NewRow();
                        objRow[0] = strSku;
                        objRow[1] = objDR[1];
                        objRow[2] = objDR[2];
                        objRow[3] = objDR[3];
                        objRow[4] = objDR[4];
                        objRow[5] = objDR[6];
                        objRow[6] = strSkuMap;
                        objDS.Tables[strTableName].Rows.Add(objRow);
                    }
                }

                objDS.Tables[strTableName].EndLoadData();
                SortRecords(2);
                txt3P_RecordCnt.Text = objDS.Tables[strTableName].Rows.Count.ToString();
            }
            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, "fMapEditor:UG 3rdPO", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds tblMasterRecords_3P from the source tables of the app named in
        /// tsCbo3rdPartyApp. It also collects distinct upper-cased manufacturers and libraries into
        /// objAL_Mfgs and objAL_Libraries. Each app case maps its own source columns into the same
        /// ten master columns, with column 7 an override flag and column 9 a number. What columns
        /// 5, 6 and 8 hold differs by case, as noted at each case.
        /// </summary>
        private void UpdateMasterRecords_3P()
        {
            int intIDX = -1;
            string strTableName = "tblMasterRecords_3P";
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Both lists are emptied and shrunk first, so afterwards they hold only values
                // gathered by this run.
                objAL_Mfgs.Clear();
                objAL_Mfgs.TrimToSize();
                objAL_Libraries.Clear();
                objAL_Libraries.TrimToSize();

                // Clear the table
                objDS.Tables[strTableName].Clear();

                // The case labels must match the combo text exactly. Any other text leaves the
                // master table and both lists empty, and FilterRecords_3P still runs.
                switch (tsCbo3rdPartyApp.Text)
                {
                    case "Zenvono DesignTools":
                        // The source tables are loaded on demand: if either one has no rows,
                        // PopulateDToolsData is called before anything is read.
                        if (objData.dsData.Tables["tblLPakSkus"].Rows.Count == 0 ||
                            objData.dsData.Tables["tblDToolsWoodTypes"].Rows.Count == 0)
                        {
                            //We need to load dataset
                            objQuote.objData.PopulateDToolsData();
                        }

                        objDS.Tables[strTableName].BeginLoadData();

                        m_strExpr = "Sku <> ''";
                        DataRow[] foundRows;
                        foundRows = objData.dsData.Tables["tblLPakSkus"].Select(m_strExpr);

                        bool YES;
                        string strblank;
                        string strAppSku;
                        string strAppMfg;
                        int intOverrides;
                        DataRow objRow;

                        foreach (DataRow objDR in foundRows)
                        {
                            YES = true;
                            strblank = "";
                            strAppSku = objDR[4].ToString();
                            strAppMfg = objDR[7].ToString();
                            // Rows whose column 4 reads "CUT FROM" in any letter case are skipped
                            // entirely, adding no master row and nothing to either list.
                            if (strAppSku.ToUpper() == "CUT FROM")
                                YES = false;

                            if (YES == true)
                            {
                                objRow = objDS.Tables[strTableName].NewRow();
                                objRow[0] = objDR[0];
                                objRow[1] = objDR[1];
                                objRow[2] = objDR[11];
                                objRow[3] = objDR[5];
                                objRow[4] = objDR[6];
                                objRow[5] = strAppMfg;
                                intOverrides = 2;
                                // Columns 2 and 3 must hold integer text. An empty or non-numeric
                                // value makes Convert.ToInt32 throw, which ends the whole load in
                                // the catch block with only the rows added so far.
                                int _wtResult = Convert.ToInt32(objDR[2].ToString());
                                int _otResult = Convert.ToInt32(objDR[3].ToString());

                                // Only the lowest bit of column 2 decides the override flag: odd
                                // values give 1 and even values give 2. For example 7 & 1 = 1
                                // keeps flag 1, while 6 & 1 = 0 becomes flag 2 and the library is
                                // set to "OTHER".
                                intOverrides = _wtResult & 1;
                                if (intOverrides == 0)
                                {
                                    intOverrides = 2;
                                }

                                // With flag 2 the library text is fixed. With flag 1 it is looked
                                // up as the row of tblDToolsWoodTypes whose ID equals column 3.
                                if (intOverrides == 2)
                                {
                                    strblank = "OTHER";
                                }
                                else
                                {
                                    if (objData.dsData.Tables["tblDToolsWoodTypes"].Rows.Count > 0)
                                    {
                                        // _otResult is an int, so the ID filter is unquoted. If
                                        // several rows match, the last one's column 1 wins.
                                        m_strExpr = "ID = " + _otResult;
                                        DataRow[] foundRows1;
                                        foundRows1 = objData.dsData.Tables["tblDToolsWoodTypes"].Select(m_strExpr);
                                        foreach (DataRow objDR1 in foundRows1)
                                        {
                                            strblank = objDR1[1].ToString();
                                        }
                                    }
                                    // An empty wood-type table, no match, or an empty name all
                                    // fall back to "LUMBER MISC", so the library text is never
                                    // blank in this case.
                                    if (String.IsNullOrEmpty(strblank))
                                        strblank = "LUMBER MISC";
                                }

                                objRow[6] = strblank;
                                objRow[7] = intOverrides;
                                objRow[8] = strAppSku;
                                // Column 9 keeps the full column 2 value, not just the bit used
                                // for the flag.
                                objRow[9] = _wtResult;
                                objDS.Tables[strTableName].Rows.Add(objRow);

                                // Now get all unique Mfgs
                                if (String.IsNullOrEmpty(strAppMfg) == false)
                                {
                                    // Manufacturers are compared and stored upper-cased, so
                                    // spellings that differ only in case count once. The master
                                    // row keeps the original casing set above, because the
                                    // upper-casing happens after the row is added.
                                    strAppMfg = strAppMfg.ToUpper();
                                    intIDX = objAL_Mfgs.IndexOf(strAppMfg);
                                    if (intIDX == -1)
                                    {
                                        objAL_Mfgs.Add(strAppMfg);
                                    }
                                }

                                if (String.IsNullOrEmpty(strblank) == false)
                                {
                                    strblank = strblank.ToUpper();
                                    intIDX = objAL_Libraries.IndexOf(strblank);
                                    if (intIDX == -1)
                                    {
                                        objAL_Libraries.Add(strblank);
                                    }
                                }
                            } // End cut from check
                        } // next record

                        objDS.Tables[strTableName].EndLoadData();
                        break;

                    // The second case reads tblMspProducts from objDS rather than objData.dsData,
                    // and links each product to a user sku through tblMSkus.MspSku.
                    case "MSP Coffman":
                        objDS.Tables[strTableName].BeginLoadData();

                        m_strExpr = "Sku <> ''";
                        DataRow[] foundRows3;
                        foundRows3 = objDS.Tables["tblMspProducts"].Select(m_strExpr);

                        string strMspSku;
                        string strMspSkuFmt;
                        string strUserSku;

                        foreach (DataRow objDR3 in foundRows3)
                        {
                            strUserSku = "";
                            strMspSku = objDR3[0].ToString();
                            strMspSkuFmt = objMisc.format_string(strMspSku, intType: 1);

                            // If several tblMSkus rows share the MspSku, the last one's column 0
                            // is used; with no match, column 8 stays empty.
                            m_strExpr = "MspSku = '" + strMspSkuFmt + "'";
                            DataRow[] foundRows3U;
                            foundRows3U = objData.dsData.Tables["tblMSkus"].Select(m_strExpr);

                            foreach (DataRow objDRU in foundRows3U)
                            {
                                strUserSku = objDRU[0].ToString();
                            }

                            // Columns 3, 4 and 6 are blank and columns 7 and 9 are zero, and this
                            // case adds nothing to objAL_Mfgs or objAL_Libraries.
                            objRow = objDS.Tables[strTableName].NewRow();
                            objRow[0] = strMspSku;
                            objRow[1] = objDR3[1];
                            objRow[2] = objDR3[2];
                            objRow[3] = "";
                            objRow[4] = "";
                            objRow[5] = "Coffman";
                            objRow[6] = "";
                            objRow[7] = 0;
                            objRow[8] = strUserSku;
                            objRow[9] = 0;
                            objDS.Tables[strTableName].Rows.Add(objRow);
                        }

                        objDS.Tables[strTableName].EndLoadData();
                        break;

                    // The third case reads the Part table and finds each part's manufacturer
                    // through tblMSkus rows whose UserSku equals the formatted PartId. The last
                    // match's column 11 is used, and the result is empty when nothing matches.
                    case "Professional Estimating":
                        objDS.Tables[strTableName].BeginLoadData();

                        m_strExpr = "PartId <> ''";
                        DataRow[] foundRows4;
                        foundRows4 = objDS.Tables["Part"].Select(m_strExpr);

                        string strPartId;
                        string strSku;
                        string strPrimaryMat;

                        foreach (DataRow objDR4 in foundRows4)
                        {
                            strAppMfg = "";
                            strPartId = objDR4[0].ToString();
                            strSku = objDR4[4].ToString();
                            strPrimaryMat = objMisc.format_string(strPartId, intType: 1);

                            m_strExpr = "UserSku = '" + strPrimaryMat + "'";
                            DataRow[] foundRows3M;
                            foundRows3M = objData.dsData.Tables["tblMSkus"].Select(m_strExpr);

                            foreach (DataRow objDRM in foundRows3M)
                            {
                                strAppMfg = objDRM[11].ToString();
                            }

                            objRow = objDS.Tables[strTableName].NewRow();
                            objRow[0] = strPartId;
                            objRow[1] = objDR4[1];
                            objRow[2] = objDR4[2];
                            objRow[3] = "";
                            objRow[4] = "";
                            objRow[5] = "Professional Estimating";
                            // Source column 4 becomes the library text, which is upper-cased into
                            // objAL_Libraries below. The manufacturer found above goes to column 8
                            // rather than column 5, so objAL_Mfgs stays empty in this case.
                            objRow[6] = strSku;
                            objRow[7] = 0;
                            objRow[8] = strAppMfg;
                            objRow[9] = 0;
                            objDS.Tables[strTableName].Rows.Add(objRow);

                            // Now get all unique Libraries
                            if (String.IsNullOrEmpty(strSku) == false)
                            {
                                strSku = strSku.ToUpper();
                                intIDX = objAL_Libraries.IndexOf(strSku);
                                if (intIDX == -1)
                                {
                                    objAL_Libraries.Add(strSku);
                                }
                            }

                        }

                        objDS.Tables[strTableName].EndLoadData();
                        break;
                }
                // The lists are sorted only after every row is read, so their order does not
                // depend on the order of the source rows.
                objAL_Mfgs.Sort();
                objAL_Libraries.Sort();
                // FilterRecords_3P runs on the rebuilt table and the sorted lists.
                FilterRecords_3P();
            }
            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, "fMapEditor:UPR 3P", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Does the same two-way fill as UpdateGrid_3P for the user side, with
        /// tblMasterRecords_User feeding the eight-column tblGrid_UserProducts. Afterwards
        /// SortRecords(1) and CountMappedRecords are called, and txtUser_RecordCnt shows the grid
        /// row count.
        /// </summary>
        private void UpdateGrid_User(Boolean UseMasterRecordsYN,string strQuery)
        {
            string strTableName = "tblGrid_UserProducts";
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataRow objRow;

                if (UseMasterRecordsYN == true)
                {
                    // We are looking at all existing records for optional query
                    objDS.Tables[strTableName].Clear();
                    objDS.Tables[strTableName].BeginLoadData();

                    DataRow[] foundRows;
                    foundRows = objDS.Tables["tblMasterRecords_User"].Select(strQuery);

                    foreach (DataRow objDR in foundRows)
                    {
                        objRow = objDS.Tables[strTableName].NewRow();
                        objRow[0] = objDR[0];
                        objRow[1] = objDR[1];
                        objRow[2] = objDR[2];
                        objRow[3] = objDR[3];
                        objRow[4] = objDR[4];
                        // Master columns 0-4 copy straight across, and master columns 7, 9 and 11
                        // fill grid columns 5, 6 and 7. Grid column 5 therefore carries the
                        // visibility flag that UpdateMasterRecords_User sets in master column 7.
                        objRow[5] = objDR[7];
                        objRow[6] = objDR[9];
                        objRow[7] = objDR[11];
                        objDS.Tables[strTableName].Rows.Add(objRow);
                    }

                    objDS.Tables[strTableName].EndLoadData();
                }
                else
                {
                    // Filter out only the remaining RECORDS (unmapped) as required
                    DataTable objDT = objDS.Tables[strTableName].Copy();
                    // The copy is taken first and the table is cleared afterwards, so the filter
                    // reads the rows that were on screen.
                    objDS.Tables[strTableName].Clear();
                    objDS.Tables[strTableName].BeginLoadData();

                    DataRow[] foundRows;
                    foundRows = objDT.Select(strQuery);

                    foreach (DataRow objDR in foundRows)
                    {
                        objRow = objDS.Tables[strTableName].NewRow();
                        // Source and target share the grid layout here, so all eight columns copy
                        // by position.
                        objRow[0] = objDR[0];
                        objRow[1] = objDR[1];
                        objRow[2] = objDR[2];
                        objRow[3] = objDR[3];
                        objRow[4] = objDR[4];
                        objRow[5] = objDR[5];
                        objRow[6] = objDR[6];
                        objRow[7] = objDR[7];
                        objDS.Tables[strTableName].Rows.Add(objRow);
                    }

                    objDS.Tables[strTableName].EndLoadData();
                }

                SortRecords(1);
                CountMappedRecords();
                txtUser_RecordCnt.Text = objDS.Tables[strTableName].Rows.Count.ToString();
            }
            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, "fMapEditor:UG User", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Re-tags every existing tblMasterRecords_User row in place for the app in
        /// tsCbo3rdPartyApp; no rows are added or removed. Each row's third-party sku and
        /// description in columns 0 and 1 are looked up again from scratch, and column 7 records
        /// whether the row stays visible. The visibility check reads tblMasterRecords_3P, so that
        /// table should already hold the current app's rows.
        /// </summary>
        private void UpdateMasterRecords_User()
        {
            string strTableName = "";
            string strSku;
            string strApp3P;

            strTableName = "tblMasterRecords_User";
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                strApp3P = tsCbo3rdPartyApp.Text;

                foreach (DataRow objDR in objDS.Tables[strTableName].Rows)
                {
                    // Columns 0 and 1 are cleared first, so a user sku with no match in the
                    // lookups below ends up with both empty.
                    objDR[0] = "";              // 3P Sku Mapper
                    objDR[1] = "";              // 3P Description Mapper
                    objDR[5] = 0;               // Set Match Found Status, does it exist in master list
                    objDR[6] = strApp3P;        // Set 3rd P App

                    objDR[7] = true;           // initially all visible in grid false= suppress visible in grid

                    // Column 2 is the user's own sku, and it is formatted before it goes into the
                    // quoted filters below.
                    strSku = objDR[2].ToString();
                    strSku = objMisc.format_string(strSku, intType: 1);

                    switch (tsCbo3rdPartyApp.Text)
                    {
                        // The first case reads tblProducts; if several rows match, the last row's
                        // columns 10 and 13 win.
                        case "Zenvono DesignTools":
                            m_strExpr = "Sku = '" + strSku + "'";
                            DataRow[] foundRows1;
                            foundRows1 = objData.dsData.Tables["tblProducts"].Select(m_strExpr);
                            foreach (DataRow objDR1 in foundRows1)
                            {
                                objDR[0] = objDR1[10];
                                objDR[1] = objDR1[13];
                            }
                            break;


                        default:
                            int dt_sku = 0;
                            int dt_desc = 0;

                            // The nested switch picks which tblMSkus columns hold the third-party
                            // sku and description: 9 and 10 for the second case, 11 and 12 for the
                            // third. Any other app leaves dt_sku at 0, which skips the lookup and
                            // leaves columns 0 and 1 empty.
                            switch (tsCbo3rdPartyApp.Text)
                            {
                                case "MSP Coffman":
                                    dt_sku = 9;
                                    dt_desc = 10;
                                    break;

                                case "Professional Estimating":
                                    dt_sku = 11;
                                    dt_desc = 12;
                                    break;
                            }

                            if (dt_sku > 0)
                            {
                                m_strExpr = "UserSku = '" + strSku + "'";
                                DataRow[] foundRows3P;
                                foundRows3P = objData.dsData.Tables["tblMSkus"].Select(m_strExpr);
                                foreach (DataRow objDR3P in foundRows3P)
                                {
                                    objDR[0] = objDR3P[dt_sku];
                                    objDR[1] = objDR3P[dt_desc];
                                }
                            }
                            break;
                    } // End Switch

                    // Determine if the record match exists in other app list.
                    string strSkuM;
                    // A row with no third-party sku keeps column 7 true and is not checked any
                    // further.
                    strSkuM = objDR[0].ToString();
                    if (String.IsNullOrEmpty(strSkuM) == false)
                    {
                        // In the third case the check uses the user's own sku from column 2
                        // instead of the mapped value from column 0.
                        if (tsCbo3rdPartyApp.Text == "Professional Estimating")
                        {
                            strSkuM = objDR[2].ToString();
                        }
                        strSkuM = objMisc.format_string(strSkuM, intType: 1);
                        m_strExpr = "Sku = '" + strSkuM + "'";
                        DataRow[] foundRows3Pm;
                        foundRows3Pm = objDS.Tables["tblMasterRecords_3P"].Select(m_strExpr);
                        // If no master row has that sku, the user row is hidden by setting column
                        // 7 false. Column 5 stays at the 0 set above either way.
                        if (foundRows3Pm.Length == 0)
                        {
                            objDR[7] = false;
                        }
                    }
                } // Next Record

                // FilterRecords_User runs only after every row has been re-tagged.
                FilterRecords_User();
            }
            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, "fMapEditor:UMR User", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Renames skus in bulk from a workbook of old/new pairs. It loads the pairs into tblSkus,
        /// updates tblProducts and tblMSkus in the database for each pair, logs the outcome, then
        /// appends old and new mapping entries to mappedskus.txt. intStep counts finished phases so
        /// that an error message names where the run stopped: 1 while reading the workbook, 2 at
        /// the record count, 3 during the updates, and 4 while writing the file.
        /// </summary>
        private void UpdatePosSkus()
        {
            int intStep = 1;
            long lngCntx = 1;
            long lngUsage = 0;
            long lngOther = 0;
            string strOldSKU = "";
            string strNewSKU = "";

            try
            {
                m_strMsg = "Make sure Customer's Update File exists\nand Delete any existing DTools Update File\nbefore continuing !";

                MessageBox.Show(m_strMsg, "UPS", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // Excel Spreasheet layout
                // Table Name: UPDATE
                // Column Names are Sku_Org,Sku_New
                // One-column: 1 - Sku Original Name
                // Two-column: 2 - Sku new name to replace original name with

                string strExcelFolder = @"c:\temp\Fabrikam_SkuReplacement.xlsx";

                // tblSkus is created on first use and kept in objDS afterwards; later runs only
                // clear it.
                if (objDS.Tables["tblSkus"] == null)
                {
                    DataTable objDT = new DataTable("tblSkus");
                    DataColumn objDC = new DataColumn("Sku_Org", typeof(string));
                    objDT.Columns.Add(objDC);
                    objDC = new DataColumn("Sku_New", typeof(string));
                    objDT.Columns.Add(objDC);
                    objDS.Tables.Add(objDT); // Now inside dataset
                }
                objDS.Tables["tblSkus"].Clear();

                tsLabel2.Text = "Reading in Excel records !";
                statusStrip1.Refresh();

                C1.C1Excel.C1XLBook objExcel = new C1.C1Excel.C1XLBook();
                objExcel.Load(fileName: strExcelFolder, keepStyles: true);

                // Only the first sheet of the workbook is read.
                C1.C1Excel.XLSheet objSheet = objExcel.Sheets[0];

                string strSku;
                string strSkuNew;
                for (int xR= 0; xR <= objSheet.Rows.Count - 1; xR++)
                {
                    strSku = "";
                    strSkuNew = "";
                    // Row 0 is taken as the header and skipped. Every later row adds a pair to
                    // tblSkus, even when both of its cells are empty.
                    if (xR > 0)
                    {
                        for (int xC = 0; xC <= objSheet.Columns.Count - 1; xC++)
                        {
                            // Only columns 0 and 1 are used, and a null cell leaves its value as
                            // an empty string.
                            switch (xC)
                            {
                                case 0:
                                    if (objSheet[xR,xC].Value == null)
                                        break;

                                    strSku = objSheet[xR,xC].Value.ToString();
                                    break;

                                case 1:
                                    if (objSheet[xR,xC].Value != null)
                                        strSkuNew = objSheet[xR,xC].Value.ToString();
                                    break;
                            }
                        }
                        DataRow objRow;
                        objRow = objDS.Tables["tblSkus"].NewRow();
                        objRow[0] = strSku;
                        objRow[1] = strSkuNew;
                        objDS.Tables["tblSkus"].Rows.Add(objRow);
                    }
                }

                clsDB_SQL objClass_DB_SQL = new clsDB_SQL();
                clsLog objLog = new clsLog();

                intStep = intStep + 1;

                Cursor.Current = Cursors.WaitCursor;
                tsLabel2.Text = "";
                statusStrip1.Refresh();

                m_strSQL = "SELECT COUNT(*) FROM tblProducts";
                // The product table's record count is logged before any change, as a reference for
                // the totals logged after the loop.
                int intRecCnt = objClass_DB_SQL.CountTableRecords(m_strSQL);

                m_strMsg = "dBase Table record count = " + intRecCnt;
                objLog.writeMessageToFile(m_strMsg, "UPS", false);

                intStep = intStep + 1;

                foreach (DataRow objDR in objDS.Tables["tblSkus"].Rows)
                {
                    int intCnt = -1;
                    m_strMsg = "";
                    strOldSKU = objDR[0].ToString();
                    strNewSKU = objDR[1].ToString();
                    // Both skus are formatted before they are placed inside the quoted SQL
                    // strings.
                    strOldSKU = objMisc.format_string(strOldSKU, intType: 1);
                    strNewSKU = objMisc.format_string(strNewSKU, intType: 1);

                    // Update Table: tblProducts
                    m_strSQL = "UPDATE tblProducts SET ";
                    m_strSQL = m_strSQL + "Sku = '" + strNewSKU + "' ";
                    m_strSQL = m_strSQL + "WHERE Sku = '" + strOldSKU + "'";
                    intCnt = objClass_DB_SQL.ExecuteNonQuery(m_strSQL);

                    // A pair counts as updated only when exactly one row changed. Zero rows, or
                    // more than one, logs the old sku as not found.
                    if (intCnt == 1)
                    {
                        lngUsage = lngUsage + 1;
                    }
                    else
                    {
                        m_strMsg = "Sku " + strOldSKU + " not found in tblProducts";
                    }

                    // Update Table: tblMSkus
                    m_strSQL = "UPDATE tblMSkus SET ";
                    // The tblMSkus update runs whether or not the tblProducts update changed a
                    // row. Its failure text is appended to the same message, which is logged only
                    // when that message is not empty.
                    m_strSQL = m_strSQL + "UserSku = '" + strNewSKU + "' ";
                    m_strSQL = m_strSQL + "WHERE UserSku = '" + strOldSKU + "'";
                    intCnt = objClass_DB_SQL.ExecuteNonQuery(m_strSQL);

                    if (intCnt == 1)
                    {
                        lngOther = lngOther + 1;
                    }
                    else
                    {
                        m_strMsg = m_strMsg + " or in tblMSkus";
                    }

                    // A record error exists
                    if (String.IsNullOrEmpty(m_strMsg) == false)
                        objLog.writeMessageToFile(m_strMsg, "UPS", true);

                    // The progress position is 1-based: lngCntx starts at 1, so the first of 250
                    // pairs reads "Updating record 1 of 250".
                    tsLabel2.Text = "Updating record " + lngCntx + " of " + objDS.Tables["tblSkus"].Rows.Count;
                    statusStrip1.Refresh();
                    lngCntx = lngCntx + 1;
                }
                // The summary sets the number of pairs read beside the counts of single-row
                // updates in each table.
                m_strMsg = "Update File record count = " + objDS.Tables["tblSkus"].Rows.Count;
                m_strMsg = m_strMsg + ", records updated to tblProducts = " + lngUsage;
                m_strMsg = m_strMsg + ", records updated to tblMSkus = " + lngOther;
                objLog.writeMessageToFile(m_strMsg, "UPS", false);

                intStep = intStep + 1;

                // Change out the existing mappedskus.txt file
                // Create a file to write to.
                tsLabel2.Text = "Creating DTools Update File";
                statusStrip1.Refresh();

                // The output folder is resolved once and kept in objGlobal.strSrcAppPath. If
                // GET_DTOOLS_PATH also returns empty, the user is told and a fixed temp folder is
                // used instead.
                if (String.IsNullOrEmpty(objGlobal.strSrcAppPath) == true)
                {
                    objGlobal.strSrcAppPath = @objGlobal.GET_DTOOLS_PATH(true);
                }

                if (String.IsNullOrEmpty(objGlobal.strSrcAppPath) == true)
                {
                    m_strMsg = "DTools folder was not found.\nUpdate File created to c:\\temp !";
                    MessageBox.Show(m_strMsg, "Save", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    objGlobal.strSrcAppPath = @"c:\temp";
                }

                string strLine = "";
                string strFilePath = objGlobal.strSrcAppPath + "\\mappedskus.txt";
                bool fileExist = System.IO.File.Exists(strFilePath);
                // The writer opens in append mode, so entries from earlier runs stay in the file;
                // the version header is written only when the file did not exist before.
                System.IO.StreamWriter file = new System.IO.StreamWriter(strFilePath, true);


                if (fileExist == false)
                {
                    // Each line is a key and a value joined by a pipe, so the header line reads
                    // VERSION |1.0.
                    strLine = String.Format("{0}|{1}", "VERSION ", "1.0");
                    file.WriteLine(strLine);
                }


                foreach (DataRow objDR in objDS.Tables["tblSkus"].Rows)
                {
                    strOldSKU = objDR[0].ToString();
                    strNewSKU = objDR[1].ToString();
                    strOldSKU = objMisc.format_string(strOldSKU, intType: 1);
                    strNewSKU = objMisc.format_string(strNewSKU, intType: 1);

                    // The old sku is matched against the Sku column of tblMasterRecords_User in
                    // memory; a pair with no matching row writes nothing to the file.
                    m_strExpr = "Sku = '" + strOldSKU + "'";
                    DataRow[] foundRows;
                    foundRows = objDS.Tables["tblMasterRecords_User"].Select(m_strExpr);

                    foreach (DataRow objDR1 in foundRows)
                    {
                        object skuDT = objDR1[0].ToString();
                        object descDT = objDR1[1].ToString();
                        object unitDT = objDR1[3].ToString();
                        object catDT = objDR1[4].ToString();
                        object matsDT = objDR1[8].ToString();
                        object mfgDT = objDR1[9].ToString();

                        // Each matching row produces two seven-line blocks. The first describes
                        // the old sku with ynSku_Unmapped True, the description from column 1,
                        // unit EA, category from column 8 and manufacturer from column 9.
                        for (int xRM = 0; xRM < 7; xRM++)
                        {
                            string strXtraDT = "";
                            string strXtraSkuDT = "";
                            switch (xRM)
                            {
                                case 0:
                                    strXtraDT = "DT_Sku";
                                    strXtraSkuDT = skuDT.ToString();
                                    break;

                                case 1:
                                    strXtraDT = "ynSku_Unmapped";
                                    strXtraSkuDT = "True";
                                    break;

                                case 2:
                                    strXtraDT = "User_Sku";
                                    strXtraSkuDT = strOldSKU;
                                    break;

                                case 3:
                                    strXtraDT = "User_Description";
                                    strXtraSkuDT = descDT.ToString();
                                    break;

                                case 4:
                                    strXtraDT = "User_Unit";
                                    strXtraSkuDT = "EA";
                                    break;

                                case 5:
                                    strXtraDT = "User_Category";
                                    strXtraSkuDT = matsDT.ToString();
                                    break;

                                case 6:
                                    strXtraDT = "User_Mfg";
                                    strXtraSkuDT = mfgDT.ToString();
                                    break;
                            }

                            strLine = String.Format("{0}|{1}", strXtraDT, strXtraSkuDT);

                            file.WriteLine(strLine);
                        }


                        // The second block describes the new sku with ynSku_Unmapped False and
                        // repeats DT_Sku, category and manufacturer. Its description and unit
                        // lines take columns 3 and 4 of the user row, and one matching row
                        // therefore adds 14 lines in all.
                        for (int xRMM = 0; xRMM < 7; xRMM++)
                        {
                            string strXtraMDT = "";
                            string strXtraSkuMDT = "";

                            switch (xRMM)
                            {
                                case 0:
                                    strXtraMDT = "DT_Sku";
                                    strXtraSkuMDT = skuDT.ToString();
                                    break;

                                case 1:
                                    strXtraMDT = "ynSku_Unmapped";
                                    strXtraSkuMDT = "False";
                                    break;

                                case 2:
                                    strXtraMDT = "User_Sku";
                                    strXtraSkuMDT = strNewSKU;
                                    break;

                                case 3:
                                    strXtraMDT = "User_Description";
                                    strXtraSkuMDT = unitDT.ToString();
                                    break;

                                case 4:
                                    strXtraMDT = "User_Unit";
                                    strXtraSkuMDT = catDT.ToString();
                                    break;

                                case 5:
                                    strXtraMDT = "User_Category";
                                    strXtraSkuMDT = matsDT.ToString();
                                    break;

                                case 6:
                                    strXtraMDT = "User_Mfg";
                                    strXtraSkuMDT = mfgDT.ToString();
                                    break;
                            }

                            strLine = String.Format("{0}|{1}", strXtraMDT, strXtraSkuMDT);

                            file.WriteLine(strLine);
                        }
                    }

                }

                // The file is flushed and closed before the completion is logged and shown to the
                // user.
                file.Flush();
                file.Close();

                m_strMsg = "DTools Update File created";
                objLog.writeMessageToFile(m_strMsg, "UPS", false);

                m_strMsg = "Operation Complete !";
                MessageBox.Show(m_strMsg, "UPS", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exc)
            {
                // The step number tells which phase failed, using the phase numbers listed for
                // intStep above.
                m_strMsg = (exc.Message + "\nError on Process #" + intStep);
                objMisc.displayMessage(m_strMsg, "fMapEditor:UPS", true, true);
            }
            finally
            {
                // The cursor and the status label are reset whether the run finished or failed.
                Cursor.Current = Cursors.Default;
                tsLabel2.Text = "";
                statusStrip1.Refresh();
            }

        }

        /// <summary>
        /// Copies descriptions into the database. For every row of tblProducts in objData.dsData,
        /// it sets tblMSkus.MspDescription to the row's column 1 wherever userSku equals the row's
        /// column 0. Both values are formatted first, and the number of rows each update changes is
        /// not checked.
        /// </summary>
        private void TempFunction()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                tsLabel2.Text = "Updating records from Temp Function";
                statusStrip1.Refresh();

                clsDB_SQL objClass_DB_SQL = new clsDB_SQL();

                string strSku;
                string strSkuMap;

                foreach (DataRow objDR in objData.dsData.Tables["tblProducts"].Rows)
                {
                    strSku = objDR[0].ToString(); //Sku
                    strSkuMap = objDR[1].ToString(); //Description
                    strSku = objMisc.format_string(strSku, intType: 1);
                    strSkuMap = objMisc.format_string(strSkuMap, intType: 1);

                    // Update the MSkus with the optional description
                    m_strSQL = "UPDATE tblMSkus SET ";
                    m_strSQL = m_strSQL + "MspDescription = '" + strSkuMap + "' ";
                    m_strSQL = m_strSQL + "WHERE userSku = '" + strSku + "'";
                    objClass_DB_SQL.ExecuteNonQuery(m_strSQL);
                }


            }
            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, "fMapEditor:TF", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                tsLabel2.Text = "";
                statusStrip1.Refresh();
            }
        }


        #endregion Methods
    }
}
