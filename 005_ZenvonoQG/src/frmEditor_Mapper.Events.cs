/*
 * Runs a two-grid mapping editor that links 3rd party product records to user product records,
 * either one at a time by dragging a 3rd party row onto a user row or in bulk through AutoMap.
 * Both grids fill unbound columns from tables in objDS and colour rows by their mapping state.
 * Drag state (ptGridStartDrag, iDragRow, m_iCurrentGridRow) is set on mouse down in the 3rd party
 * grid, read on mouse move and drop, and cleared through ResetDragDrop. m_FormLoadingYN stops the
 * sort, filter and app combo handlers from acting during Load, and m_RecordsModifiedYN records
 * unsaved edits so FormClosing can offer to save.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
    public partial class frmEditor_Mapper : Form
    {
        /// <summary>
        /// Takes objData, objQuote and objGlobal from the parent form rather than creating its own,
        /// and creates the DataSet, the clone table read on drop and the Misc helper before any
        /// event can use them.
        /// </summary>
        public frmEditor_Mapper(frmMain parent)
            : base()
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call
            objMisc = new Misc();
            objDS = new DataSet();
            objTable_CloneGrid_UserProducts = new DataTable();

            objData = parent.objData;
            objQuote = parent.objQuote;
            objGlobal = parent.objGlobal;
        }

        #region "Form Level Events"

        private void frmEditor_Mapper_Load(object sender, EventArgs e)
        {
            // Raised first so that SelectedIndexChanged events fired during setup make the sort,
            // filter and app handlers return at once; the two Find handlers do not check this
            // flag.
            m_FormLoadingYN = true;
            tsLabel2.Text = "";
            // Upload starts disabled; only the app combo handler enables it, for one app choice.
            tsBtnUpload.Enabled = false;

            objAL_Mfgs = new ArrayList();
            objAL_UserMfgs = new ArrayList();
            objAL_Libraries = new ArrayList();
            objAL_UserCategories = new ArrayList();


            // These steps run in this fixed order, and each works on the state left by the steps
            // before it; CountMappedRecords runs last so its count reflects the records loaded
            // here.
            SetPaths();
            CreateTables();
            Bind();
            Populate();
            UpdateMasterRecords_3P();
            UpdateMasterRecords_User();
            CountMappedRecords();

            // Cleared after setup so that changes made while loading are not treated as user edits
            // when the form closes.
            m_RecordsModifiedYN = false;
            m_FormLoadingYN = false;
        }

        private void frmEditor_Mapper_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a Yes answer saves; No lets the form close without saving, and the close is not
            // stopped in either case because e.Cancel is never set.
            if (m_RecordsModifiedYN == true)
            {
                m_strMsg = "Data has been modified ! Save Changes ?";
                m_strMsg = m_strMsg + "\nPress Yes to Save";
                m_strMsg = m_strMsg + "\nNo to Cancel";
                if (MessageBox.Show(m_strMsg, "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Save();
                }
            }
        }

        #endregion

        #region "Control Buttons"

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportRecords();
        }

        private void tsBtn3PProperties_Click(object sender, EventArgs e)
        {
            DisplayProperties3P();
        }

        private void tsbtnDTools_Click(object sender, EventArgs e)
        {
            CreateDToolsMapFile();
        }

        private void tsBtnPurge_Click(object sender, EventArgs e)
        {
            PurgeOrphanedMappedRecords_3P();
        }

        private void tsBtnPurgeQG_Click(object sender, EventArgs e)
        {
            PurgeOrphanedMappedRecords_QG();
        }

        private void tsBtnUnMap_Click(object sender, EventArgs e)
        {
            UnMapRecords();
        }

        private void tsBtnAutoMap_Click(object sender, EventArgs e)
        {
            // An empty feature string makes AutoMap prompt for confirmation and for the mapping
            // method before it does any work.
            AutoMap("");
        }

        private void tsBtnUpload_Click(object sender, EventArgs e)
        {
            MSP_UploadData();
        }

        private void tsBtnImportVendorSkus_Click(object sender, EventArgs e)
        {
            ImportVendorToMfgRecords();
        }

        #endregion

        #region "Filter Bars"

        private void tsCboSort_3P_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_FormLoadingYN == true) return;
            SortRecords(2);
        }

        private void tsCboFilter_3P_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_FormLoadingYN == true) return;
            FilterRecords_3P();
        }

        private void tsCboFind_3P_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs even while the form is loading, unlike the sort and filter handlers.
            FindRecord(2);
        }

        private void tsCbo3rdPartyApp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_FormLoadingYN == true) return;
            // The current mappings are saved before the app changes, so edits made under the
            // previous app are written before the grids are rebuilt for the new one.
            Save();
            switch (tsCbo3rdPartyApp.Text)
            {
                // Each app choice enables its own tool: the map file button for this one, the
                // upload button for the next one, and neither for the last.
                case "Zenvono DesignTools":
                    tsbtnDTools.Enabled = true;
                    tsBtnUpload.Enabled = false;
                    break;
                case "MSP Coffman":
                    tsbtnDTools.Enabled = false;
                    tsBtnUpload.Enabled = true;
                    // Defaults to downloading, so only an explicit Cancel (no local rows) or No
                    // (rows present) skips contacting the portal.
                    bool blnDownload = true;
                    // With an empty product table the prompt is OK/Cancel because the rows must be
                    // fetched; with rows already present it is Yes/No, asking whether to refresh
                    // them.
                    if ((objDS.Tables["tblMspProducts"].Rows.Count) == 0)
                    {
                        m_strMsg = "There are No MSP records. QG has to contact the Web Portal";
                        m_strMsg = m_strMsg + "\nto Download them. This will take a few minutes.";
                        m_strMsg = m_strMsg + "\nclick OK to continue.";
                        m_strMsg = m_strMsg + "\nclick Cancel to abort Download.";
                        DialogResult rslt1 = MessageBox.Show(m_strMsg, "Display 3rd Party records", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        if (rslt1 != DialogResult.Cancel)
                        {
                            blnDownload = true;
                        }
                        else
                        {
                            blnDownload = false;
                        }
                    }
                    else
                    {
                        m_strMsg = "Would you like to contact the Web Portal to Update";
                        m_strMsg = m_strMsg + "\nMSP records ? (Process will take a few minutes)";
                        m_strMsg = m_strMsg + "\nclick YES to Download.";
                        m_strMsg = m_strMsg + "\nclick NO to use existing records.";
                        DialogResult rslt2 = MessageBox.Show(m_strMsg, "Display 3rd Party records", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if (rslt2 == DialogResult.No)
                        {
                            blnDownload = false;
                        }
                    }
                    if (blnDownload == true)
                    {
                        // A false result only shows a message; the master record updates below
                        // still run on whatever rows the table holds.
                        if (MSP_DownloadData() == false)
                        {
                            m_strMsg = "Error Downloading Data.\nOperation Cancelled !";
                            MessageBox.Show(m_strMsg, "Display 3rd Party records", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    break;
                case "Professional Estimating":
                    tsbtnDTools.Enabled = false;
                    tsBtnUpload.Enabled = false;
                    // The Part table is filled only once; later switches to this app reuse the
                    // rows already loaded.
                    if ((objDS.Tables["Part"].Rows.Count) == 0)
                    {
                        PopulatePE7();
                    }
                    break;
            }
            // Runs after every app choice, including combo text that matches no case, so both
            // master tables are rebuilt for the app now shown.
            UpdateMasterRecords_3P();
            UpdateMasterRecords_User();
        }

        private void tsCboSort_User_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_FormLoadingYN == true) return;
            SortRecords(1);
        }

        private void tsCboFilter_User_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_FormLoadingYN == true) return;
            FilterRecords_User();
        }

        private void tsCboFind_User_SelectedIndexChanged(object sender, EventArgs e)
        {
            FindRecord(1);
        }

        #endregion

        #region "Drag Drop"

        private void c1Grid3rdPartyProducts_DragDrop(object sender, DragEventArgs e)
        {
            // A drop back onto the source grid creates no mapping and only clears the pending drag
            // state.
            ResetDragDrop();
        }

        #endregion

        #region "Grid Events"

        private void c1Grid3rdPartyProducts_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
        {
            // Column 6 of this table holds the map sku, the same value the grid shows under "Map
            // Sku".
            string strTable = "tblGrid_3rdPartyProducts";
            try
            {
                // Negative row numbers are skipped before the bounds check, so only rows 0 to
                // Rows.Count - 1 are coloured; for example, with 10 rows, e.Row 10 is ignored.
                if (e.Row < 0) return;
                int iRows = objDS.Tables[strTable].Rows.Count;
                if ((e.Row >= 0) & (iRows > 0) & (e.Row <= (iRows - 1)))
                {
                    string strSkuMap = objDS.Tables[strTable].Rows[e.Row][6].ToString();
                    // Only rows that already carry a map sku are tested; when
                    // IsOrphanedMappedRecord reports the mapping as orphaned, the row turns blue
                    // on white.
                    if (strSkuMap.Length > 0)
                    {
                        if (IsOrphanedMappedRecord(strSkuMap) == true)
                        {
                            e.CellStyle.BackColor = Color.Blue;
                            e.CellStyle.ForeColor = Color.White;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown through displayMessage and not rethrown, so one failing row
                // does not stop the grid from painting.
                objMisc.displayMessage(ex.Message, "fMapEditor:c1g3rdP FRS", true, true);
            }
        }

        private void c1Grid3rdPartyProducts_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // With more than one row selected, the handler returns before clearing the drag
                // fields, so no new drag is started from a multi-row selection.
                if ((c1Grid3rdPartyProducts.SelectedRows.Count) > 1) return;
                ptGridStartDrag = Point.Empty;
                iDragRow = -1;
                int iCol;
                int iRow;
                // A drag can start only when the press lands on a cell; otherwise ptGridStartDrag
                // stays empty and MouseMove does nothing.
                if (c1Grid3rdPartyProducts.CellContaining(e.X, e.Y, out iRow, out iCol))
                {
                    ptGridStartDrag = new Point(e.X, e.Y);
                    iDragRow = iRow;
                    // Kept apart from iDragRow so that the drop handler can reselect this row
                    // after Rebind, even after ResetDragDrop has cleared the drag fields.
                    m_iCurrentGridRow = iRow;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:c1g3rdP MD", true, true);
            }
        }

        private void c1Grid3rdPartyProducts_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (ptGridStartDrag.IsEmpty == false)
                {
                    Rectangle marginRect = new Rectangle(ptGridStartDrag, Size.Empty);
                    //inflate the rectangle so that there is a margin in which the 
                    //mouse movement doesn't force the drag operation.
                    marginRect.Inflate(2, 2);
                    // Inflating an empty rectangle at the start point by 2 gives a 4 by 4 box; a
                    // press at (100, 50) starts a drag only once X reaches 98 or less or 102 or
                    // more, or Y does the same around 50.
                    if (marginRect.Contains(e.X, e.Y) == false)
                    {
                        c1Grid3rdPartyProducts.Row = iDragRow;
                        c1Grid3rdPartyProducts.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
                        // The row index is passed as the drag payload as a boxed int; the user
                        // grid drop handler reads it back with GetData(typeof(int)).
                        c1Grid3rdPartyProducts.DoDragDrop(iDragRow, DragDropEffects.Copy);
                    }
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:c1g3rdP MM", true, true);
            }
        }

        private void c1Grid3rdPartyProducts_MouseUp(object sender, MouseEventArgs e)
        {
            ResetDragDrop();
        }

        private void c1Grid3rdPartyProducts_UnboundColumnFetch(object sender, UnboundColumnFetchEventArgs e)
        {
            string strTable = "tblGrid_3rdPartyProducts";
            try
            {
                // Each column is matched by its caption to a fixed index in the row's ItemArray; a
                // caption not listed here leaves e.Value unset, so renaming a column caption
                // blanks that column.
                switch (c1Grid3rdPartyProducts.Columns[e.Col].Caption)
                {
                    case "Sku":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[0].ToString();
                        break;
                    case "Description":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[1].ToString();
                        break;
                    case "Unit":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[2].ToString();
                        break;
                    case "Mfg Sku":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[3].ToString();
                        break;
                    case "Mfg Description":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[4].ToString();
                        break;
                    case "MaterialType":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[5].ToString();
                        break;
                    case "Map Sku":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[6].ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:c1g3rdP UCF", true, true);
            }
        }

        private void c1GridUserProducts_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Every drag entering the user grid is accepted as a copy, whatever the payload,
                // so the payload is checked only on drop.
                e.Effect = DragDropEffects.Copy;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:c1gUser DD", true, true);
            }
        }

        private void c1GridUserProducts_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string strSkuUser = "";
                string strDescriptionUser = "";
                string strSkuUserMfg = "";
                // The drop point comes in screen coordinates and must be converted to grid client
                // coordinates before RowContaining can find the target row.
                Point pt = c1GridUserProducts.PointToClient(new Point(e.X, e.Y));
                int iRow = c1GridUserProducts.RowContaining(pt.Y);
                // The target's user sku, description and mfg sku are read from the clone table at
                // the grid row index (columns 2, 3 and 4), so that table's row order must match
                // the grid rows.
                strSkuUser = objTable_CloneGrid_UserProducts.Rows[iRow][2].ToString();
                strDescriptionUser = objTable_CloneGrid_UserProducts.Rows[iRow][3].ToString();
                strSkuUserMfg = objTable_CloneGrid_UserProducts.Rows[iRow][4].ToString();
                // A target row without a user sku cancels the drop before anything is checked or
                // changed.
                if (string.IsNullOrEmpty(strSkuUser))
                {
                    m_strMsg = "Invalid Target Row or User Sku not found.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "MAP record", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                int iCmr3Row = (int)e.Data.GetData(typeof(int));
                // The 3rd party values are read by column caption through the grid, so they come
                // from the unbound fetch for the dragged row.
                string strSku3P = c1Grid3rdPartyProducts[iCmr3Row, "Sku"].ToString();
                string strDescription3P = c1Grid3rdPartyProducts[iCmr3Row, "Description"].ToString();
                string strUnit3P = c1Grid3rdPartyProducts[iCmr3Row, "Unit"].ToString();

                // Each side may be mapped only once: the 3rd party sku is checked first, then the
                // user sku, and either match cancels the drop with its own message.
                if (IsMapped(strSku3P, true) == true)
                {
                    m_strMsg = "3rdParty record already Mapped.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "MAP record", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (IsMapped(strSkuUser, false) == true)
                {
                    m_strMsg = "User record already Mapped.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "MAP record", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (MapRecord(strSkuUser, strDescriptionUser, strSkuUserMfg, strSku3P, strDescription3P, strUnit3P) == true)
                {
                    // Both grids are rebound to show the new mapping, then the dragged row and the
                    // drop row are reselected, because Rebind can move the current row.
                    c1Grid3rdPartyProducts.Rebind(true);
                    c1GridUserProducts.Rebind(true);
                    c1Grid3rdPartyProducts.Row = m_iCurrentGridRow;
                    c1GridUserProducts.Row = iRow;
                    CountMappedRecords();
                    m_RecordsModifiedYN = true;
                }
                // Runs whether or not MapRecord succeeded, but not after the early returns above.
                ResetDragDrop();

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:c1gUser DD", true, true);
            }
        }

        private void c1GridUserProducts_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
        {
            bool blnIsMapped = true;
            string strTable = "tblGrid_UserProducts";
            try
            {
                // Same bounds check as the 3rd party grid: only rows 0 to Rows.Count - 1 are read.
                if (e.Row < 0) return;
                int iRows = objDS.Tables[strTable].Rows.Count;
                if ((e.Row >= 0) & (iRows > 0) & (e.Row <= (iRows - 1)))
                {
                    // Column 5 holds the mapped flag as text that must parse as "True" or "False";
                    // any other text throws, and the exception is shown through displayMessage
                    // below.
                    blnIsMapped = Convert.ToBoolean(objDS.Tables[strTable].Rows[e.Row][5].ToString());
                    if (blnIsMapped == false)
                    {
                        // Unmapped user rows are painted red on white so they stand out.
                        e.CellStyle.BackColor = Color.Red;
                        e.CellStyle.ForeColor = Color.White;
                    }
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:c1gUser FRS", true, true);
            }
        }

        private void c1GridUserProducts_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing in the user grid clears any drag started in the 3rd party grid, so a later
            // move over it cannot carry an old row.
            ResetDragDrop();
        }

        private void c1GridUserProducts_UnboundColumnFetch(object sender, UnboundColumnFetchEventArgs e)
        {
            string strTable = "tblGrid_UserProducts";
            try
            {
                // Index 5, the mapped flag used for row colouring, is not shown by any caption;
                // "Mfg Sku" and "Vendor Sku" read indexes 6 and 7.
                switch (c1GridUserProducts.Columns[e.Col].Caption)
                {
                    case "3rdParty Sku":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[0].ToString();
                        break;
                    case "3rdParty Description":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[1].ToString();
                        break;
                    case "User Sku":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[2].ToString();
                        break;
                    case "User Description":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[3].ToString();
                        break;
                    case "Unit":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[4].ToString();
                        break;
                    case "Mfg Sku":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[6].ToString();
                        break;
                    case "Vendor Sku":
                        e.Value = objDS.Tables[strTable].Rows[e.Row].ItemArray[7].ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:c1gUser UCF", true, true);
            }
        }

        #endregion

        #region "Auto Mapping Records"

        /// <summary>
        /// Maps user records to 3rd party records in bulk. It first asks for a method; three
        /// methods are handed to dedicated routines. The others collect the unique keys from the
        /// 3rd party master rows, and for each key look for exactly one unmapped user record with a
        /// matching value. On a single match the user sku is written into the 3rd party rows, and
        /// the 3rd party sku and description into the user rows, in both the master and grid
        /// tables. Keys that match several user records are logged and left unmapped.
        /// </summary>
        private void AutoMap(string strAutoMapFeature)
        {
            // i counts keys tested, for the progress text; k counts keys that found exactly one
            // unmapped user record.
            long i = 1;
            long k = 0;
            int iAdd = -1;
            string strSku3P = "";
            string strSkuFind = "";
            string strSkuMfg = "";
            string strThirdPartyApp = "";
            DataRow[] drows1;
            DataRow[] drows2;
            ArrayList alSkuMfg = new ArrayList();
            try
            {
                // Without 3rd party master rows there is nothing to map to, so the method stops
                // before asking anything.
                if (objDS.Tables["tblMasterRecords_3P"].Rows.Count == 0)
                {
                    m_strMsg = "There are no 3rd Party records to Map to.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Auto MAP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Only an empty feature string shows the confirmation and the method list; the app
                // name is taken from the combo only in this branch.
                if (string.IsNullOrEmpty(strAutoMapFeature))
                {
                    //What app are we working with ?
                    strThirdPartyApp = tsCbo3rdPartyApp.Text;
                    m_strMsg = "This operation will attempt to Map records";
                    m_strMsg = m_strMsg + "\nbetween 3rdParty and QG Products. Continue ?";
                    // The backup warning is added only for the app that matches the string tested
                    // here.
                    if (strThirdPartyApp == "Professional Estimating")
                    {
                        m_strMsg = m_strMsg + "\n\nWarning !";
                        m_strMsg = m_strMsg + "\nMake sure 3rd Party Database has";
                        m_strMsg = m_strMsg + "\nbeen Backed up BEFORE continuing.";
                    }
                    m_strMsg = m_strMsg + "\n\nPress Yes to Continue";
                    m_strMsg = m_strMsg + "\nNo to Cancel operation";
                    if (MessageBox.Show(m_strMsg, "Auto MAP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }

                    ResetDragDrop();
                    //Display available param fields in 3rdParty database for AutoMapping
                    alSkuMfg.Add("3rdParty Sku");
                    alSkuMfg.Add("Mfg Sku");
                    alSkuMfg.Add("Vendor Sku");
                    alSkuMfg.Add("Map Sku");
                    alSkuMfg.Add("Aliases");
                    alSkuMfg.Add("3rdParty Cadsoft");
                    // displayListbox returns the chosen text; an empty result is treated as a
                    // cancel, and the method stops.
                    strSkuFind = objMisc.displayListbox("Select Auto Map method", alSkuMfg);
                    if (string.IsNullOrEmpty(strSkuFind))
                    {
                        return;
                    }
                }
                //Map from Vendor Sku for Zenvono DesignTools only
                if ((strSkuFind == "Vendor Sku") & (strThirdPartyApp == "Zenvono DesignTools"))
                {
                    AutoMap_VendorSkus();
                    return;
                }
                //Map from Aliases only
                if (strSkuFind == "Aliases")
                {
                    AutoMap_ProductDescriptionAliases();
                    return;
                }
                //Map from 3rdParty Cadsoft
                if (strSkuFind == "3rdParty Cadsoft")
                {
                    AutoMap_Cadsoft();
                    return;
                }
                // A START and an END entry bracket every general run in the map log, with one
                // entry per mapped key or duplicate set between them.
                clsLog objLog = new clsLog();
                m_strMsg = "Auto Map START -----------------------------------";
                objLog.MAP_LOG("Auto Map - " + strThirdPartyApp, m_strMsg);
                Cursor.Current = Cursors.WaitCursor;
                tsLabel2.Text = "Auto Mapping records !";
                statusStrip1.Refresh();
                //Find out how many unmapped SkuMfg records we have
                alSkuMfg.Clear();
                alSkuMfg.TrimToSize();
                switch (strThirdPartyApp)
                {
                    case "Zenvono DesignTools":
                        m_strExpr = "Sku <> ''";
                        // Only 3rd party rows with a non-empty Sku supply keys; the chosen method
                        // decides which column supplies the key.
                        drows1 = objDS.Tables["tblMasterRecords_3P"].Select(m_strExpr);
                        foreach (DataRow dr in drows1)
                        {
                            switch (strSkuFind)
                            {
                                case "Mfg Sku":
                                    strSkuMfg = dr[3].ToString();
                                    break;
                                case "3rdParty Sku":
                                    strSku3P = dr[0].ToString();
                                    // For the 3rd party sku method only skus beginning with "DT-"
                                    // supply keys, with that prefix removed; "DT-AB12" supplies
                                    // the key "AB12".
                                    if ((string.IsNullOrEmpty(strSku3P) == false) & (strSku3P.StartsWith("DT-") == true))
                                    {
                                        strSkuMfg = strSku3P.Remove(0, 3);
                                    }
                                    break;
                                case "Map Sku":
                                    strSkuMfg = dr[8].ToString();
                                    break;
                            }
                            if (string.IsNullOrEmpty(strSkuMfg) == false)
                            {
                                // The IndexOf check keeps each key once, so rows that share a key
                                // produce a single test below.
                                iAdd = alSkuMfg.IndexOf(strSkuMfg);
                                if (iAdd == -1)
                                {
                                    alSkuMfg.Add(strSkuMfg);
                                }
                            }
                        }
                        break;
                    case "Professional Estimating":
                        //1. Copied records from 3rd Party App into Table tblMasterRecords_3P
                        m_strExpr = "Sku <> ''";
                        drows1 = objDS.Tables["tblMasterRecords_3P"].Select(m_strExpr);
                        foreach (DataRow dr in drows1)
                        {
                            switch (strSkuFind)
                            {
                                case "Mfg Sku":
                                    strSkuMfg = dr[3].ToString();
                                    break;
                                case "3rdParty Sku":
                                    // For this app the 3rd party sku is used as it stands, with no
                                    // prefix stripped.
                                    strSkuMfg = dr[0].ToString();
                                    break;
                                case "Map Sku":
                                    strSkuMfg = dr[8].ToString();
                                    break;
                            }
                            if (string.IsNullOrEmpty(strSkuMfg) == false)
                            {
                                iAdd = alSkuMfg.IndexOf(strSkuMfg);
                                if (iAdd == -1)
                                {
                                    alSkuMfg.Add(strSkuMfg);
                                }
                            }
                        }
                        break;
                }
                // An empty key list means no 3rd party row supplied a usable value for the chosen
                // method.
                if (alSkuMfg.Count == 0)
                {
                    m_strMsg = "No 3rd Party records available to Map to.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Auto MAP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                bool blnSameRecords = false;
                //2. Loop through the unique 3rd Party sku records
                foreach (string strSkuKey in alSkuMfg)
                {
                    // The key is passed through format_string before it is placed inside the
                    // quoted filter expressions built below.
                    strSku3P = objMisc.format_string(strSkuKey, 1);
                    //A. Find out if 1 unique 3rd Party record matches the match fields
                    //NOTE: THIS LOGIC WILL NOT MAP IDENTICAL 3RD PARTY RECORDS !!
                    switch (strThirdPartyApp)
                    {
                        case "Zenvono DesignTools":
                        case "Professional Estimating":
                            switch (strSkuFind)
                            {
                                case "Mfg Sku":
                                    // "Sku3P = ''" keeps the search to user records not yet
                                    // mapped; for the Mfg Sku method and key "X100" the filter
                                    // reads Sku3P = '' AND SkuMfg = 'X100'.
                                    m_strExpr = "Sku3P = '' AND " + "SkuMfg" + " = '" + strSku3P + "'";
                                    break;
                                case "3rdParty Sku":
                                    m_strExpr = "Sku3P = '' AND " + "Sku" + " = '" + strSku3P + "'";
                                    break;
                                case "Map Sku":
                                    m_strExpr = "Sku3P = '' AND " + "Sku" + " = '" + strSku3P + "'";
                                    break;
                            }
                            drows1 = objDS.Tables["tblMasterRecords_User"].Select(m_strExpr);
                            // Only a single match is mapped; zero matches do nothing, and two or
                            // more are logged below as duplicates.
                            if (drows1.Length == 1)
                            {
                                foreach (DataRow dr1 in drows1)
                                {
                                    string strSkuUser = dr1[2].ToString();
                                    string strSku = "";
                                    string strDescription = "";
                                    switch (strSkuFind)
                                    {
                                        case "Mfg Sku":
                                            // The second filter finds the 3rd party rows for the
                                            // same key, in the column the key came from: MfgSku,
                                            // Sku or SkuMap.
                                            m_strExpr = "MfgSku = '" + strSku3P + "'";
                                            break;
                                        case "3rdParty Sku":
                                            if (strThirdPartyApp == "Zenvono DesignTools")
                                            {
                                                // The prefix removed when the keys were collected is
                                                // restored, so key "AB12" finds 3rd party Sku
                                                // "DT-AB12".
                                                strSku3P = "DT-" + strSku3P;
                                            }
                                            m_strExpr = "Sku = '" + strSku3P + "'";
                                            break;
                                        case "Map Sku":
                                            m_strExpr = "SkuMap = '" + strSku3P + "'";
                                            break;
                                    }
                                    drows2 = objDS.Tables["tblMasterRecords_3P"].Select(m_strExpr);
                                    foreach (DataRow dr2 in drows2)
                                    {
                                        strSku = dr2[0].ToString();
                                        strDescription = dr2[1].ToString();
                                        // Column 8 of the 3rd party master row receives the user
                                        // sku; when several rows match, strSku and strDescription
                                        // keep the values of the last one.
                                        dr2[8] = strSkuUser;
                                    }
                                    drows2 = objDS.Tables["tblGrid_3rdPartyProducts"].Select(m_strExpr);
                                    foreach (DataRow dr2 in drows2)
                                    {
                                        // The grid table keeps the same link in column 6, the
                                        // value its row style reads to test for orphans.
                                        dr2[6] = strSkuUser;
                                    }
                                    //Update arrays with new Sku
                                    strSkuUser = objMisc.format_string(strSkuUser, 1);
                                    m_strExpr = "Sku = '" + strSkuUser + "'";
                                    drows2 = objDS.Tables["tblMasterRecords_User"].Select(m_strExpr);
                                    foreach (DataRow dr2 in drows2)
                                    {
                                        // Columns 0 and 1 of the user master row receive the 3rd
                                        // party sku and description, and columns 5 and 7 are set
                                        // true; in the grid table column 5 is the flag that clears
                                        // the red row colour.
                                        dr2[0] = strSku;
                                        dr2[1] = strDescription;
                                        dr2[5] = true;
                                        dr2[7] = true;
                                    }
                                    drows2 = objDS.Tables["tblGrid_UserProducts"].Select(m_strExpr);
                                    foreach (DataRow dr2 in drows2)
                                    {
                                        dr2[0] = strSku;
                                        dr2[1] = strDescription;
                                        dr2[5] = true;
                                    }
                                    m_strMsg = "POS Sku: " + strSkuUser + " Mapped to " + strThirdPartyApp + " Sku: " + strSku;
                                    objLog.MAP_LOG("Auto Map - " + strThirdPartyApp, m_strMsg);
                                }
                                // Counted once per key with a single user match, however many 3rd
                                // party rows the second filter found.
                                k += 1;
                            }
                            if (drows1.Length > 1)
                            {
                                m_strMsg = "POS Skus ";
                                int j = 1;
                                // Builds one log line naming every user sku that shares the key,
                                // with "and" placed before the last one.
                                foreach (DataRow dr1 in drows1)
                                {
                                    string strSkuP = dr1[2].ToString();
                                    if (j == drows1.Length)
                                    {
                                        m_strMsg = m_strMsg + " and " + strSkuP;
                                    }
                                    else
                                    {
                                        m_strMsg = m_strMsg + strSkuP + ", ";
                                    }
                                    j += 1;
                                }
                                m_strMsg = m_strMsg + " have same " + strThirdPartyApp + " " + strSkuFind + ". Records not Mapped !";
                                objLog.MAP_LOG("Auto Map - " + strThirdPartyApp, m_strMsg);
                                // Set once any duplicate set is seen, so the final message tells
                                // the user to check the map log.
                                blnSameRecords = true;
                            }
                            break;
                    }
                    //3. Update progress display
                    tsLabel2.Text = "Testing record " + i + " of " + alSkuMfg.Count;
                    statusStrip1.Refresh();
                    i += 1;
                }
                //5. Show results
                m_strMsg = "Records Mapped = " + k.ToString();
                objLog.MAP_LOG("Auto Map - " + strThirdPartyApp, m_strMsg);
                m_strMsg = "Auto Map END ------------------------------------";
                objLog.MAP_LOG("Auto Map - " + strThirdPartyApp, m_strMsg);
                // The grids are rebound and the record count refreshed only when at least one key
                // was mapped.
                if (k > 0)
                {
                    c1GridUserProducts.Rebind(true);
                    c1Grid3rdPartyProducts.Rebind(true);
                    CountMappedRecords();
                    m_RecordsModifiedYN = true;
                }
                m_strMsg = "Operation complete ! Records Mapped = " + k.ToString();
                if (blnSameRecords == true)
                {
                    m_strMsg = m_strMsg + "\n\nPOS records found with same matching criteria.";
                    m_strMsg = m_strMsg + "\nThese records were not Mapped.";
                    m_strMsg = m_strMsg + "\nSee MAP LOG for details !";
                }
                MessageBox.Show(m_strMsg, "Auto Map - " + strThirdPartyApp, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "fMapEditor:AM", true, true);
            }
            finally
            {
                // Runs on every exit from the try block, including the early returns, so the
                // cursor and status text are always restored.
                Cursor.Current = Cursors.Default;
                tsLabel2.Text = "";
                statusStrip1.Refresh();
            }
        }

        #endregion "Auto Mapping Records"
    }
}
