/*
 * Shows the MVP report entries in a grid and lets the user toggle each entry's Active and Quick
 * Print flags. On load it builds a local table named tblGrid_MVPreports, binds the grid to it, and
 * copies rows from the shared objReports.dsReports table "tblMVPreports". The grid's Report,
 * Active and Quick Print cells are read from the local table by row index. Each edit is written
 * both to the local row and to the shared row with the same ReportID, and sets DataModifiedYN.
 */
using System;
using System.Data;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
    public partial class frmEditor_MVPreports : Form
    {
        private const string MSG_TITLE = "F_MVPR";

        /// <summary>
        /// The clsReports instance is kept rather than copied, so edits made in this form change
        /// its dsReports directly. objDS and objMsg must exist before Load runs.
        /// </summary>
        public frmEditor_MVPreports(clsReports objReports)
        {
            InitializeComponent();
            objMsg = new Misc();

            objDS = new DataSet();
            this.objReports = objReports;
        }

        private void frmEditor_MVPreports_Load(object sender, EventArgs e)
        {
            // The order is required: Bind and Populate both look up tblGrid_MVPreports by name,
            // and that table only exists after CreateTables has run.
            CreateTables();
            Bind();
            Populate();

            // Reset after loading, so that only later cell edits set this flag to true.
            DataModifiedYN = false;
        }

        private void frmEditor_MVPreports_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        private void tsBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// These scratch strings are shared between methods; m_strExpr is overwritten in both
        /// BeforeColUpdate and Populate.
        /// </summary>
        private string m_strMsg;
        private string m_strExpr;
        private string m_strSort;

        private DataSet objDS;

        private Misc objMsg;

        private clsReports objReports;

        /// <summary>
        /// Public flag that is false after Load and becomes true after any edit handled by
        /// BeforeColUpdate.
        /// </summary>
        public bool DataModifiedYN;

        private void c1Grid_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
        {
            bool blnOutput = false;
            string strDataTable = "tblGrid_MVPreports";
            try
            {
                // Returns without changes when the grid reports more rows than the local table
                // holds, so c1Grid.Row below cannot index past the table.
                if (c1Grid.RowCount > objDS.Tables[strDataTable].Rows.Count)
                    return;

                // Column 0 holds ReportID. Select(...)[0] throws if the shared table has no
                // matching row, and the catch block below reports that error.
                int intReportID = (int)objDS.Tables[strDataTable].Rows[c1Grid.Row][0];
                DataRow drShared = objReports.dsReports.Tables["tblMVPreports"].Select("ReportID = " + intReportID)[0];

                // ColIndex 1 and 2 are the Active and Quick Print columns. Edits to any other
                // column skip the switch but still rebind and set DataModifiedYN.
                switch (e.ColIndex)
                {
                    case 1: // Active
                        m_strExpr = "ActiveYN = True";
                        DataRow[] drCk = objReports.dsReports.Tables["tblMVPreports"].Select(m_strExpr);
                        // drCk counts the shared rows that are active before this edit is written.
                        // For example, with one active report (Length 1) and the new value false,
                        // the edit is reverted; with two active reports, unchecking one is
                        // allowed.
                        if (drCk.Length < 2 && !Convert.ToBoolean(c1Grid.Columns[e.ColIndex].Value.ToString())) // at least one report must remain Active
                        {
                            m_strMsg = "1 record must remain Active.\nOperation Cancelled !";
                            MessageBox.Show(m_strMsg, "Modify Cell Value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = false;

                            // Puts the old value back into the cell, so the value read on the next
                            // line is the restored one. That value is then written to both tables.
                            c1Grid.Columns[c1Grid.Columns[e.ColIndex].Caption].Value = e.OldValue;
                        }
                        blnOutput = Convert.ToBoolean(c1Grid.Columns[e.ColIndex].Value.ToString());
                        // Local and shared rows share the same column layout, because Populate
                        // copies columns 0–4 by position. The string "True" or "False" is
                        // converted back to a Boolean by the Boolean column.
                        objDS.Tables[strDataTable].Rows[c1Grid.Row][2] = blnOutput.ToString();
                        // Writes to the shared table row that has the same ReportID.
                        drShared[2] = blnOutput.ToString();
                        break;
                    case 2: // Quick Print
                        blnOutput = Convert.ToBoolean(c1Grid.Columns[e.ColIndex].Value.ToString());
                        objDS.Tables[strDataTable].Rows[c1Grid.Row][3] = blnOutput.ToString();
                        drShared[3] = blnOutput.ToString();
                        break;
                }

                // Rebinding makes the grid fetch the unbound cells again, so the display matches
                // the tables.
                c1Grid.Rebind(true);
                DataModifiedYN = true;
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":c1G BCU", true, true);
            }
        }
        /// <summary>
        /// Index 1 is ReportName, 2 is ActiveYN and 3 is QuickPrintYN, each returned as a string.
        /// Any other caption leaves e.Value unset.
        /// </summary>
        private void c1Grid_UnboundColumnFetch(object sender, UnboundColumnFetchEventArgs e)
        {
            string strDataTable = "tblGrid_MVPreports";
            try
            {
                switch (c1Grid.Columns[e.Col].Caption)
                {
                    case "Report":
                        e.Value = objDS.Tables[strDataTable].Rows[e.Row].ItemArray[1].ToString();
                        break;
                    case "Active":
                        e.Value = objDS.Tables[strDataTable].Rows[e.Row].ItemArray[2].ToString();
                        break;
                    case "Quick Print":
                        e.Value = objDS.Tables[strDataTable].Rows[e.Row].ItemArray[3].ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":c1G UCF", true, true);
            }
        }

        private void Bind()
        {
            string strDataTable = "";
            try
            {
                strDataTable = "tblGrid_MVPreports";
                c1Grid.SetDataBinding(objDS, objDS.Tables[strDataTable].TableName, true);
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":Bind", true, true);
            }
        }

        private void CreateTables()
        {
            try
            {
                // Other methods read these columns by position (0–4), so their order must not
                // change.
                DataTable dt = new DataTable("tblGrid_MVPreports");
                DataColumn dc;
                dc = new DataColumn();
                dc.DataType = Type.GetType("System.Int32");
                dc.ColumnName = "ReportID";
                dt.Columns.Add(dc);
                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "ReportName";
                dt.Columns.Add(dc);
                dc = new DataColumn();
                dc.DataType = Type.GetType("System.Boolean");
                dc.ColumnName = "ActiveYN";
                dt.Columns.Add(dc);
                dc = new DataColumn();
                dc.DataType = Type.GetType("System.Boolean");
                dc.ColumnName = "QuickPrintYN";
                dt.Columns.Add(dc);
                dc = new DataColumn();
                dc.DataType = Type.GetType("System.Int32");
                dc.ColumnName = "SortID";
                dt.Columns.Add(dc);

                objDS.Tables.Add(dt) ;
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":CT", true, true);
            }
        }

        private void Populate()
        {
            string strDataTable = "tblGrid_MVPreports";
            try
            {
                // Rows are cleared first, so calling this method again does not duplicate entries.
                objDS.Tables[strDataTable].Rows.Clear();

                m_strExpr = "ReportID > 0";
                m_strSort = "SortID Asc";
                // Only rows with ReportID > 0 are copied, and they are sorted by SortID, so the
                // grid's row order follows SortID.
                DataRow[] drSource = objReports.dsReports.Tables["tblMVPreports"].Select(m_strExpr, m_strSort);
                foreach (DataRow drdr in drSource)
                {
                    DataRow dr = objDS.Tables[strDataTable].NewRow();
                    dr[0] = drdr[0];
                    dr[1] = drdr[1];
                    dr[2] = drdr[2];
                    dr[3] = drdr[3];
                    dr[4] = drdr[4];
                    objDS.Tables[strDataTable].Rows.Add(dr);
                }
                c1Grid.Rebind(true);
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":PoP", true, true);
            }
        }
    }
}
