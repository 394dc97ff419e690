/*
 * A modal dialog that asks the user to map one third-party product, shown read-only at the top, to
 * one POS product picked from a grid. The constructor only stores the candidate rows and the
 * third-party values; Load then builds a two-column table, binds the grid to it and copies the
 * rows in. Each button leaves its outcome in the public strSelectedSku before closing: empty for
 * "Don't Map", the text "CancelOperation" for "Cancel Operation", or the chosen sku after OK
 * passes ValidateRecord.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Zenvono.QG {
    public partial class frmSelect_List : Form {
        private const string MSG_TITLE = "fSelectL";

        private string m_strMsg;
        private string m_strSku3P;
        private string m_strDescription3P;
        private DataRow[] m_foundRows;

        private DataSet objDS;
        private Misc objMisc;
        /// <summary>
        /// Empty means no mapping, "CancelOperation" means stop, and any other value is the sku in
        /// column 0 of the chosen grid row.
        /// </summary>
        public string strSelectedSku;

        /// <summary>
        /// Each row in objRows needs at least four columns, because Populate reads indexes 2 and 3.
        /// </summary>
        public frmSelect_List( DataRow[] objRows, string strSku3P, string strDescription3P) {          
            InitializeComponent();
            objMisc = new Misc();
            objDS = new DataSet();
            
            m_foundRows = objRows;
            m_strSku3P = strSku3P;
            m_strDescription3P = strDescription3P;
        }
        private void frmSelect_List_Load(object sender, EventArgs e) {
            // Resetting first means that any close without a valid OK reports no choice.
            // CreateTables must run before Bind, since Bind looks up tblGrid.
            strSelectedSku = "";
            CreateTables();
            Bind();
            Populate();
        }
        private void btnClose_Click(object sender, EventArgs e) {
            strSelectedSku = "";
            Close();
        }
        private void btnCancelOp_Click(object sender, EventArgs e) {
            strSelectedSku = "CancelOperation";
            Close();
        }
        private void btnOK_Click(object sender, EventArgs e) {
            if (ValidateRecord()) {
                Close();
            }
        }
        /// <summary>
        /// Chooses the table column from the grid column's caption, and uses e.Row as a direct
        /// index into tblGrid. Any other caption leaves e.Value unchanged.
        /// </summary>
        private void c1Grid_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e) {
            string strTabl = "tblGrid";

            try {
                switch (c1Grid.Columns[e.Col].Caption) {
                    case "Sku":
                        e.Value = objDS.Tables[strTabl].Rows[e.Row].ItemArray[0].ToString();
                        break;
                    case "Description":
                        e.Value = objDS.Tables[strTabl].Rows[e.Row].ItemArray[1].ToString();
                        break;
                }
            }
            catch (Exception ex) {
                objMisc.displayMessage(ex.Message, (MSG_TITLE + ":c1g UCF"), true, true);
            }
        }
        private void Bind() {
            string strTabl = "tblGrid";

            try {
                c1Grid.SetDataBinding(objDS, objDS.Tables[strTabl].TableName.ToString(), true);
            }
            catch (Exception ex) {
                objMisc.displayMessage(ex.Message, (MSG_TITLE + ":B"), true, true);
            }
        }
        private void CreateTables() {
            try {
                // This check stops a second call from adding a second tblGrid, which the DataSet
                // would reject.
                if (objDS.Tables["tblGrid"] == null) {
                    DataTable objTabl = new DataTable("tblGrid");

                    objTabl.Columns.Add(new DataColumn("sku", typeof(System.String)));
                    objTabl.Columns.Add(new DataColumn("Description", typeof(System.String)));

                    objDS.Tables.Add(objTabl);
                }
            }
            catch (Exception ex) {
                objMisc.displayMessage(ex.Message, (MSG_TITLE + ":CT"), true, true);
            }
        }
        private void Populate() {
            string strTabl = "tblGrid";

            try {
                Cursor.Current = Cursors.WaitCursor;

                txt3PSku.Text = m_strSku3P;
                txt3PDescription.Text = m_strDescription3P;
                // Clearing first keeps a repeated Populate from duplicating rows. BeginLoadData
                // pauses notifications while the rows are added in bulk.
                objDS.Tables[strTabl].Clear();
                objDS.Tables[strTabl].BeginLoadData();

                DataRow objRow;
                foreach (DataRow itemRow in m_foundRows) {
                    objRow = objDS.Tables[strTabl].NewRow();
                    // For example, a source row [a, b, "X100", "Blue cup"] becomes the grid row
                    // ["X100", "Blue cup"].
                    objRow[0] = itemRow[2];
                    objRow[1] = itemRow[3];
                    objDS.Tables[strTabl].Rows.Add(objRow);
                }

                objDS.Tables[strTabl].EndLoadData();
                c1Grid.Refresh();
            }
            catch (Exception ex) {
                objMisc.displayMessage(ex.Message, (MSG_TITLE + ":PoP"), true, true);
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }
        private bool ValidateRecord() {
            bool isValidRecord = false;
            string strTabl = "tblGrid";

            try {
                // With exactly one candidate row, it is accepted even if nothing is selected in
                // the grid.
                if (objDS.Tables[strTabl].Rows.Count == 1) {
                    strSelectedSku = objDS.Tables[strTabl].Rows[0][0].ToString();
                }
                else {
                    if (c1Grid.SelectedRows.Count > 1) {
                        m_strMsg = "Select only 1 record\nOperation Cancelled OK !";
                        MessageBox.Show(m_strMsg, "Select Item", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // The guard above leaves at most one selected index here, so the loop assigns
                    // the sku once or not at all.
                    foreach (int itemIndex in c1Grid.SelectedRows) {
                        strSelectedSku = objDS.Tables[strTabl].Rows[itemIndex][0].ToString();
                    }

                    // This is still empty only if nothing was selected, because Load cleared it.
                    if (string.IsNullOrEmpty(strSelectedSku)) {
                        m_strMsg = "Select a record before clicking OK !";
                        MessageBox.Show(m_strMsg, "Select Item", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                isValidRecord = true;
            }
            catch (Exception ex) {
                objMisc.displayMessage(ex.Message, (MSG_TITLE + ":VR"), true, true);
            }

            return isValidRecord;
        }
    }
}
