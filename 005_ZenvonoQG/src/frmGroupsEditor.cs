/*
 * A form for editing the four group tables held in the caller's clsData dataset. The user picks a
 * group, edits its rows in a True DBGrid bound to the matching table, and can add or delete rows
 * in memory before writing the changed tables to the database. The group combo box drives the
 * form: its text, mapped by GetTableName, decides the grid binding and which table every other
 * method reads. Each edit, add or delete records that table name in m_ModifiedTables. Save walks
 * that list, calling the matching clsData update method for each name. Closing the form first
 * flushes any pending grid edit and then offers to save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
    /// <summary>
    /// Tools, Groups Editor (password protected by the caller): edits the four group lists a quote
    /// and its reports are grouped by (Categories, CPhases, Manufacturers, Usage) in the clsData
    /// tables tblCategories, tblCPhase, tblMfg and tblUsage, and writes the changed lists back to
    /// the database through clsData.update_dBaseTable_*. Records with LockYN set can't be edited
    /// and records without AllowDeleteYN can't be deleted.
    /// </summary>
    public class frmGroupsEditor : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used both as the form caption and as the prefix of the context tag passed with every
        /// error message.
        /// </summary>
        private const string MSG_TITLE = "Groups Editor";

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripLabel lblGroup;
        private System.Windows.Forms.ToolStripComboBox cboGroup;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1Grid;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
        private System.Windows.Forms.ToolStripStatusLabel tsLabel1;

        private string m_strMsg;
        private clsData objData;
        private Misc objMisc;
        /// <summary>The tables edited since the last save.</summary>
        private List<string> m_ModifiedTables;

        /// <summary>
        /// Only the reference is stored, so every edit, add and delete changes the caller's
        /// objData.dsData tables directly, whether or not Save is run.
        /// </summary>
        public frmGroupsEditor(clsData objData)
        {
            InitializeComponent();
            this.objData = objData;
            objMisc = new Misc();
            m_ModifiedTables = new List<string>();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.lblGroup = new System.Windows.Forms.ToolStripLabel();
            this.cboGroup = new System.Windows.Forms.ToolStripComboBox();
            this.c1Grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSave,
            this.btnAdd,
            this.btnDelete,
            this.lblGroup,
            this.cboGroup});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(520, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.ToolTipText = "Save the changed Groups";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAdd.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "Add";
            this.btnAdd.ToolTipText = "Add a Group record";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "Delete";
            this.btnDelete.ToolTipText = "Delete the selected Group records";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblGroup
            // 
            this.lblGroup.Margin = new System.Windows.Forms.Padding(30, 1, 0, 2);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Text = "Group";
            // 
            // cboGroup
            // 
            this.cboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroup.Items.AddRange(new object[] {
            "Categories",
            "CPhases",
            "Manufacturers",
            "Usage"});
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.Size = new System.Drawing.Size(150, 25);
            this.cboGroup.SelectedIndexChanged += new System.EventHandler(this.cboGroup_SelectedIndexChanged);
            // 
            // c1Grid
            // 
            this.c1Grid.AllowAddNew = false;
            this.c1Grid.AlternatingRows = true;
            this.c1Grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c1Grid.Location = new System.Drawing.Point(8, 32);
            this.c1Grid.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
            this.c1Grid.Name = "c1Grid";
            this.c1Grid.Size = new System.Drawing.Size(504, 400);
            this.c1Grid.TabIndex = 1;
            this.c1Grid.Text = "c1Grid";
            this.c1Grid.PropBag = "ID|ID|Text|True|100;" +
                "Name|Name|Text|True|250;" +
                "Order|OrderID|Text|True|60;";
            this.c1Grid.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.c1Grid_BeforeColEdit);
            this.c1Grid.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1Grid_BeforeColUpdate);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.tsLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 440);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(520, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsBtnClose
            // 
            this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
            this.tsBtnClose.Name = "tsBtnClose";
            this.tsBtnClose.ShowDropDownArrow = false;
            this.tsBtnClose.Size = new System.Drawing.Size(40, 20);
            this.tsBtnClose.Text = "Close";
            this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
            // 
            // tsLabel1
            // 
            this.tsLabel1.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.tsLabel1.Name = "tsLabel1";
            this.tsLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // frmGroupsEditor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(520, 462);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.c1Grid);
            this.Controls.Add(this.toolStrip1);
            this.MinimizeBox = false;
            this.Name = "frmGroupsEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = MSG_TITLE;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGroupsEditor_FormClosing);
            this.Load += new System.EventHandler(this.frmGroupsEditor_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Grid)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Events

        /// <summary>
        /// Setting the index raises SelectedIndexChanged, which binds the grid to tblCategories;
        /// without it the grid starts unbound.
        /// </summary>
        private void frmGroupsEditor_Load(object sender, EventArgs e)
        {
            cboGroup.SelectedIndex = 0;
        }

        private void frmGroupsEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits a cell that is still being edited to the bound row before the modified
            // check, so that change is also offered for saving.
            c1Grid.UpdateData();
            if (m_ModifiedTables.Count > 0)
            {
                m_strMsg = "Groups have been modified ! Save Changes ?";
                m_strMsg += "\nPress Yes to Save";
                m_strMsg += "\nNo to Cancel";
                // Answering No closes without writing to the database, but the changes stay in the
                // shared dataset; the close is never cancelled.
                if (MessageBox.Show(m_strMsg, "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Save();
                }
            }
        }

        private void tsBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Flushes an unfinished cell edit first so that Save writes it along with everything
            // else.
            c1Grid.UpdateData();
            Save();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Record_New();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Record_Delete();
        }

        private void cboGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Passing true keeps the grid's existing column layout when it switches to another
                // table; a missing table throws here and is reported by the catch.
                c1Grid.SetDataBinding(objData.dsData, GetTableName(), true);
                tsLabel1.Text = objData.dsData.Tables[GetTableName()].Rows.Count + " records";
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":cboG SIC", true, true);
            }
        }

        private void c1Grid_BeforeColEdit(object sender, BeforeColEditEventArgs e)
        {
            // The grid row index is used directly as a position in table.Rows; row is null when
            // there is no current row.
            DataRow row = GetGridRow(c1Grid.Row);
            if (row != null && IsTrue(row["LockYN"]))
            {
                e.Cancel = true;
                tsLabel1.Text = "Locked records cannot be edited";
            }
        }

        /// <summary>
        /// Runs when an edited value is about to be written to the row, and marks the current table
        /// as changed only once.
        /// </summary>
        private void c1Grid_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
        {
            string strTableName = GetTableName();
            if (!m_ModifiedTables.Contains(strTableName))
            {
                m_ModifiedTables.Add(strTableName);
            }
        }

        #endregion

        #region Methods

        /// <summary>The clsData table of the group chosen in cboGroup.</summary>
        private string GetTableName()
        {
            // Any other text, including an empty one before a group is chosen, falls through to
            // tblCategories.
            switch (cboGroup.Text)
            {
                case "CPhases":
                    return "tblCPhase";
                case "Manufacturers":
                    return "tblMfg";
                case "Usage":
                    return "tblUsage";
                default:
                    return "tblCategories";
            }
        }

        private DataRow GetGridRow(int iRow)
        {
            DataTable table = objData.dsData.Tables[GetTableName()];
            // For a table of 5 rows, an index of 5 or -1 returns null instead of throwing.
            if (iRow < 0 || iRow >= table.Rows.Count)
            {
                return null;
            }
            return table.Rows[iRow];
        }

        private static bool IsTrue(object value)
        {
            // Null and DBNull count as false; any other value goes through Convert.ToBoolean,
            // which throws for a string such as "abc".
            return value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }

        private void Record_New()
        {
            try
            {
                string strTableName = GetTableName();
                DataTable table = objData.dsData.Tables[strTableName];

                // An empty answer to either prompt ends the add with nothing changed.
                string strID = objMisc.displayStrDialogbox("Enter the ID of the new record", false);
                if (String.IsNullOrEmpty(strID))
                {
                    return;
                }
                string strName = objMisc.displayStrDialogbox("Enter the Name of the new record", false);
                if (String.IsNullOrEmpty(strName))
                {
                    return;
                }
                // Both ID and Name must be new, compared case-insensitively, so "abc" is refused
                // when "ABC" exists.
                foreach (DataRow row in table.Rows)
                {
                    if (string.Equals(row["ID"].ToString(), strID, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(row["Name"].ToString(), strName, StringComparison.OrdinalIgnoreCase))
                    {
                        m_strMsg = "ID or Name already exists.\nOperation Cancelled !";
                        MessageBox.Show(m_strMsg, "New record", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                // Both counters start at 0 and take the column maximum, skipping null values. For
                // OrderIDs 1, 3 and 7 the new row gets 8, and an empty table gives 1.
                int iOrderID = 0;
                int iUID = 0;
                foreach (DataRow row in table.Rows)
                {
                    if (row["OrderID"] != DBNull.Value)
                    {
                        iOrderID = Math.Max(iOrderID, Convert.ToInt32(row["OrderID"]));
                    }
                    // Not every group table has a UID column, so it is read and filled only where
                    // present.
                    if (table.Columns.Contains("UID") && row["UID"] != DBNull.Value)
                    {
                        iUID = Math.Max(iUID, Convert.ToInt32(row["UID"]));
                    }
                }

                DataRow newRow = table.NewRow();
                newRow["ID"] = strID;
                newRow["Name"] = strName;
                newRow["OrderID"] = iOrderID + 1;
                // These three columns must exist in every group table; if one is missing, the
                // exception is reported before the row is added.
                newRow["ImportYN"] = false;
                newRow["LockYN"] = false;
                newRow["AllowDeleteYN"] = true;
                if (table.Columns.Contains("UID"))
                {
                    newRow["UID"] = iUID + 1;
                }
                if (table.Columns.Contains("SkuPrefix"))
                {
                    newRow["SkuPrefix"] = "";
                }
                table.Rows.Add(newRow);

                if (!m_ModifiedTables.Contains(strTableName))
                {
                    m_ModifiedTables.Add(strTableName);
                }
                // The new row is the last one in the table, so after the rebind its position in
                // the table is also its grid row.
                c1Grid.Rebind(true);
                c1Grid.Row = table.Rows.Count - 1;
                tsLabel1.Text = table.Rows.Count + " records";
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":RN", true, true);
            }
        }

        private void Record_Delete()
        {
            try
            {
                // SelectedRows holds grid row indexes, which GetGridRow maps to table rows.
                if (c1Grid.SelectedRows.Count == 0)
                {
                    m_strMsg = "No records selected.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Delete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                string strTableName = GetTableName();
                List<DataRow> rows = new List<DataRow>();
                bool bRefused = false;
                // All rows are collected before any is deleted, so removing one cannot shift the
                // indexes of those still to be looked up.
                foreach (int i in c1Grid.SelectedRows)
                {
                    DataRow row = GetGridRow(i);
                    if (row == null)
                    {
                        continue;
                    }
                    if (!IsTrue(row["AllowDeleteYN"]))
                    {
                        bRefused = true;
                        continue;
                    }
                    rows.Add(row);
                }
                // The warning does not stop the deletion: the rows that allow it are still
                // removed.
                if (bRefused)
                {
                    m_strMsg = "Some of the selected records cannot be deleted.";
                    MessageBox.Show(m_strMsg, "Delete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (rows.Count == 0)
                {
                    return;
                }
                foreach (DataRow row in rows)
                {
                    row.Delete();
                }
                // This removes the deleted rows from the table, so the grid and Rows.Count match
                // what is left. It also marks every other pending edit and added row in this table
                // as unchanged.
                objData.dsData.Tables[strTableName].AcceptChanges();
                // The old indexes now point at different rows, so the selection is dropped.
                c1Grid.SelectedRows.Clear();

                if (!m_ModifiedTables.Contains(strTableName))
                {
                    m_ModifiedTables.Add(strTableName);
                }
                c1Grid.Rebind(true);
                tsLabel1.Text = objData.dsData.Tables[strTableName].Rows.Count + " records";
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":RD", true, true);
            }
        }

        /// <summary>Writes every group table changed since the last save to the database.</summary>
        private void Save()
        {
            try
            {
                // Each table name appears only once in the list, so each table is written once;
                // any other name is ignored.
                foreach (string strTableName in m_ModifiedTables)
                {
                    switch (strTableName)
                    {
                        case "tblCategories":
                            objData.update_dBaseTable_tblCategories();
                            break;
                        case "tblCPhase":
                            objData.update_dBaseTable_tblCPhases();
                            break;
                        case "tblMfg":
                            objData.update_dBaseTable_tblMfgs();
                            break;
                        case "tblUsage":
                            objData.update_dBaseTable_tblUsage();
                            break;
                    }
                }
                // This is reached only if every update returns without throwing. After a failure
                // the list keeps its names, so closing the form still offers to save.
                m_ModifiedTables.Clear();
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":S", true, true);
            }
        }

        #endregion
    }
}
