/*
 * Collects a group-by choice and a sort column and direction, and hands them back through three
 * public string fields that the caller reads after the form closes. Load clears those fields and
 * selects the first group-by entry. The Sort button fills them from the controls via
 * SetParameters, Default Sort writes fixed values, and Cancel clears them. Errors are reported
 * through objMisc.displayMessage with a title that names the step that failed.
 */
namespace Zenvono.QG
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmGroupBySortOptions : Form
    {
        private const string MSG_TITLE = "frm_GroupSort";
        /// <summary>
        /// While this is true, the Asc/Desc handlers skip their step of unchecking the other box.
        /// </summary>
        protected bool FormLoadingYN = false;
        protected string strMsg;
        protected Misc objMisc;
        private IContainer components;
        private GroupBox grpSort;
        private CheckBox checkAsc;
        private CheckBox checkDesc;
        private ComboBox cboGroupBy;
        private Label lblComment;
        private Label lblGroupBy;
        private Label lblIn;
        private Label lblOrder;
        private RadioButton rBtnDescription;
        private RadioButton rBtnRecordID;
        private RadioButton rBtnSku;
        private StatusStrip statusStrip1;
        private ToolStripDropDownButton tsBtnClose;
        private ToolStripDropDownButton tsBtnDefault;
        private ToolStripDropDownButton tsBtnSort;
        /// <summary>
        /// Holds the chosen combo text, "DEFAULT" after Default Sort, or empty after Load or
        /// Cancel.
        /// </summary>
        public string strGroupBy;
        /// <summary>
        /// An ordering list of "column direction" pairs joined by commas, built by SetParameters or
        /// set to "RecordID Asc" by Default Sort.
        /// </summary>
        public string strParameter_Sort;
        public string strSortBy;

        public frmGroupBySortOptions()
        {
            this.InitializeComponent();
            this.objMisc = new Misc();
        }

        /// <summary>
        /// Only checking a box clears the other one. Unchecking Asc leaves both boxes off, and
        /// SetParameters then falls back to "Asc".
        /// </summary>
        private void checkAsc_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.FormLoadingYN && this.checkAsc.Checked)
            {
                this.checkDesc.Checked = false;
            }
        }

        private void checkDesc_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.FormLoadingYN && this.checkDesc.Checked)
            {
                this.checkAsc.Checked = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Resetting the fields here means that closing the window without Sort or Default Sort
        /// returns empty strings. Index 0 is "NONE", so by default there is no grouping prefix.
        /// </summary>
        private void frmGroupBySortOptions_Load(object sender, EventArgs e)
        {
            try
            {
                this.strGroupBy = "";
                this.strSortBy = "";
                this.strParameter_Sort = "";
                this.cboGroupBy.SelectedIndex = 0;
            }
            catch (Exception exception)
            {
                this.objMisc.displayMessage(exception.Message, "frm_GroupSort:Load", true, true);
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmGroupBySortOptions));
            this.statusStrip1 = new StatusStrip();
            this.tsBtnClose = new ToolStripDropDownButton();
            this.tsBtnSort = new ToolStripDropDownButton();
            this.tsBtnDefault = new ToolStripDropDownButton();
            this.grpSort = new GroupBox();
            this.lblOrder = new Label();
            this.checkDesc = new CheckBox();
            this.checkAsc = new CheckBox();
            this.lblIn = new Label();
            this.rBtnDescription = new RadioButton();
            this.rBtnSku = new RadioButton();
            this.rBtnRecordID = new RadioButton();
            this.cboGroupBy = new ComboBox();
            this.lblGroupBy = new Label();
            this.lblComment = new Label();
            this.statusStrip1.SuspendLayout();
            this.grpSort.SuspendLayout();
            base.SuspendLayout();
            this.statusStrip1.BackColor = SystemColors.Control;
            ToolStripItemCollection items = this.statusStrip1.Items;
            ToolStripItem[] toolStripItems = new ToolStripItem[] { this.tsBtnClose, this.tsBtnSort, this.tsBtnDefault };
            items.AddRange(toolStripItems);
            this.statusStrip1.Location = new Point(0, 0x97);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(0x132, 0x16);
            this.statusStrip1.TabIndex = 0x20;
            this.statusStrip1.Text = "statusStrip1";
            this.tsBtnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsBtnClose.Enabled = false;
            this.tsBtnClose.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.tsBtnClose.ForeColor = Color.Red;
            this.tsBtnClose.Image = (Image)manager.GetObject("tsBtnClose.Image");
            this.tsBtnClose.ImageTransparentColor = Color.Magenta;
            this.tsBtnClose.Name = "tsBtnClose";
            this.tsBtnClose.ShowDropDownArrow = false;
            this.tsBtnClose.Size = new Size(0x30, 0x14);
            this.tsBtnClose.Text = "Cancel";
            this.tsBtnClose.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.tsBtnClose.Visible = false;
            this.tsBtnClose.Click += new EventHandler(this.tsBtnClose_Click);
            this.tsBtnSort.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsBtnSort.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.tsBtnSort.ForeColor = Color.Blue;
            this.tsBtnSort.Image = (Image)manager.GetObject("tsBtnSort.Image");
            this.tsBtnSort.ImageTransparentColor = Color.Magenta;
            this.tsBtnSort.Name = "tsBtnSort";
            this.tsBtnSort.Padding = new Padding(10, 0, 0, 0);
            this.tsBtnSort.ShowDropDownArrow = false;
            this.tsBtnSort.Size = new Size(0x2d, 0x14);
            this.tsBtnSort.Text = "Sort";
            this.tsBtnSort.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.tsBtnSort.ToolTipText = "Sort ";
            this.tsBtnSort.Click += new EventHandler(this.tsBtnSort_Click);
            this.tsBtnDefault.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsBtnDefault.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.tsBtnDefault.ForeColor = Color.SlateGray;
            this.tsBtnDefault.Image = (Image)manager.GetObject("tsBtnDefault.Image");
            this.tsBtnDefault.ImageTransparentColor = Color.Magenta;
            this.tsBtnDefault.Margin = new Padding(20, 2, 0, 0);
            this.tsBtnDefault.Name = "tsBtnDefault";
            this.tsBtnDefault.Padding = new Padding(10, 0, 0, 0);
            this.tsBtnDefault.ShowDropDownArrow = false;
            this.tsBtnDefault.Size = new Size(0x59, 0x14);
            this.tsBtnDefault.Text = "Default Sort";
            this.tsBtnDefault.ToolTipText = "Default SoSorts records using default settingsrt";
            this.tsBtnDefault.Click += new EventHandler(this.tsBtnDefault_Click);
            this.grpSort.Controls.Add(this.lblOrder);
            this.grpSort.Controls.Add(this.checkDesc);
            this.grpSort.Controls.Add(this.checkAsc);
            this.grpSort.Controls.Add(this.lblIn);
            this.grpSort.Controls.Add(this.rBtnDescription);
            this.grpSort.Controls.Add(this.rBtnSku);
            this.grpSort.Controls.Add(this.rBtnRecordID);
            this.grpSort.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.grpSort.ForeColor = SystemColors.WindowText;
            this.grpSort.Location = new Point(12, 0x30);
            this.grpSort.Name = "grpSort";
            this.grpSort.Size = new Size(0x11b, 0x40);
            this.grpSort.TabIndex = 1;
            this.grpSort.TabStop = false;
            this.grpSort.Text = "Sort by";
            this.lblOrder.AutoSize = true;
            this.lblOrder.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblOrder.Location = new Point(0x7b, 40);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new Size(0x24, 13);
            this.lblOrder.TabIndex = 6;
            this.lblOrder.Text = "order";
            this.lblOrder.TextAlign = ContentAlignment.MiddleLeft;
            this.checkDesc.AutoSize = true;
            this.checkDesc.BackColor = SystemColors.Control;
            this.checkDesc.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.checkDesc.Location = new Point(0x4e, 0x27);
            this.checkDesc.Name = "checkDesc";
            this.checkDesc.Size = new Size(0x33, 0x11);
            this.checkDesc.TabIndex = 4;
            this.checkDesc.Text = "Desc";
            this.checkDesc.UseVisualStyleBackColor = false;
            this.checkDesc.CheckedChanged += new EventHandler(this.checkDesc_CheckedChanged);
            this.checkAsc.AutoSize = true;
            this.checkAsc.BackColor = SystemColors.Control;
            this.checkAsc.Checked = true;
            this.checkAsc.CheckState = CheckState.Checked;
            this.checkAsc.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.checkAsc.Location = new Point(0x20, 0x27);
            this.checkAsc.Name = "checkAsc";
            this.checkAsc.Size = new Size(0x2c, 0x11);
            this.checkAsc.TabIndex = 3;
            this.checkAsc.Text = "Asc";
            this.checkAsc.UseVisualStyleBackColor = false;
            this.checkAsc.CheckedChanged += new EventHandler(this.checkAsc_CheckedChanged);
            this.lblIn.AutoSize = true;
            this.lblIn.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblIn.Location = new Point(7, 0x27);
            this.lblIn.Name = "lblIn";
            this.lblIn.Size = new Size(0x16, 13);
            this.lblIn.TabIndex = 3;
            this.lblIn.Text = "In ";
            this.lblIn.TextAlign = ContentAlignment.MiddleLeft;
            this.rBtnDescription.AutoSize = true;
            this.rBtnDescription.BackColor = SystemColors.Control;
            this.rBtnDescription.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rBtnDescription.Location = new Point(60, 0x13);
            this.rBtnDescription.Name = "rBtnDescription";
            this.rBtnDescription.Size = new Size(78, 0x11);
            this.rBtnDescription.TabIndex = 2;
            this.rBtnDescription.Text = "Description";
            this.rBtnDescription.UseVisualStyleBackColor = false;
            this.rBtnSku.AutoSize = true;
            this.rBtnSku.BackColor = SystemColors.Control;
            this.rBtnSku.Checked = true;
            this.rBtnSku.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rBtnSku.Location = new Point(10, 0x13);
            this.rBtnSku.Name = "rBtnSku";
            this.rBtnSku.Size = new Size(0x2c, 0x11);
            this.rBtnSku.TabIndex = 1;
            this.rBtnSku.TabStop = true;
            this.rBtnSku.Text = "Sku";
            this.rBtnSku.UseVisualStyleBackColor = false;
            this.rBtnRecordID.AutoSize = true;
            this.rBtnRecordID.BackColor = SystemColors.Control;
            this.rBtnRecordID.Enabled = false;
            this.rBtnRecordID.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rBtnRecordID.Location = new Point(0xab, 0x13);
            this.rBtnRecordID.Name = "rBtnRecordID";
            this.rBtnRecordID.Size = new Size(0x47, 0x11);
            this.rBtnRecordID.TabIndex = 0;
            this.rBtnRecordID.Text = "RecordID";
            this.rBtnRecordID.UseVisualStyleBackColor = false;
            this.rBtnRecordID.Visible = false;
            this.cboGroupBy.BackColor = SystemColors.Control;
            this.cboGroupBy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboGroupBy.FormattingEnabled = true;
            this.cboGroupBy.Items.AddRange(new object[] { "NONE", "Category", "CPhase", "Project", "Usage" });
            this.cboGroupBy.Location = new Point(0x62, 12);
            this.cboGroupBy.Name = "cboGroupBy";
            this.cboGroupBy.Size = new Size(0x9c, 0x15);
            this.cboGroupBy.TabIndex = 0;
            this.lblGroupBy.AutoSize = true;
            this.lblGroupBy.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblGroupBy.Location = new Point(0x1d, 12);
            this.lblGroupBy.Name = "lblGroupBy";
            this.lblGroupBy.Size = new Size(0x3a, 13);
            this.lblGroupBy.TabIndex = 0x25;
            this.lblGroupBy.Text = "Group by";
            this.lblComment.AutoSize = true;
            this.lblComment.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblComment.ForeColor = SystemColors.ControlText;
            this.lblComment.Location = new Point(9, 0x7e);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new Size(0x11e, 13);
            this.lblComment.TabIndex = 0x26;
            this.lblComment.Text = "Comment records which do not match criteria will be hidden";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            base.ClientSize = new Size(0x132, 0xad);
            base.Controls.Add(this.lblComment);
            base.Controls.Add(this.lblGroupBy);
            base.Controls.Add(this.cboGroupBy);
            base.Controls.Add(this.grpSort);
            base.Controls.Add(this.statusStrip1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmGroupBySortOptions";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "GroupBy - Sort Options";
            base.Load += new EventHandler(this.frmGroupBySortOptions_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.grpSort.ResumeLayout(false);
            this.grpSort.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Example: with Sku selected, Desc checked and "Project" chosen, strSortBy becomes
        /// "ProductSku Desc" and strParameter_Sort becomes "CommentRecordYN Desc, ProjectName Asc,
        /// ProductSku Desc".
        /// </summary>
        private void SetParameters()
        {
            string strGroupByText = "";
            string strSortColumn = "";
            string strSortOrder = "";
            try
            {
                // If neither radio button is checked, strSortColumn stays empty and the pair reads
                // " Asc" or " Desc".
                if (this.rBtnSku.Checked)
                {
                    strSortColumn = "ProductSku";
                }
                if (this.rBtnDescription.Checked)
                {
                    strSortColumn = "ProductName";
                }
                // Any state other than Desc checked, including both boxes unchecked, gives "Asc".
                if (this.checkDesc.Checked)
                {
                    strSortOrder = "Desc";
                }
                else
                {
                    strSortOrder = "Asc";
                }
                // RecordID overrides the column and direction, but only in strSortBy.
                // strParameter_Sort still uses strSortColumn and strSortOrder.
                if (this.rBtnRecordID.Checked)
                {
                    this.strSortBy = "DEFAULT";
                }
                else
                {
                    this.strSortBy = strSortColumn + " " + strSortOrder;
                }
                strGroupByText = this.cboGroupBy.Text;
                this.strGroupBy = strGroupByText;
                // The combo is a DropDownList, so its text is one of its five items, and each item
                // has a case here. Any other text would leave strParameter_Sort at its previous
                // value.
                switch (strGroupByText.ToUpper())
                {
                    case "NONE":
                        this.strParameter_Sort = strSortColumn + " " + strSortOrder;
                        break;
                    // For every grouped choice, CommentRecordYN Desc comes first, then the group
                    // column. "Category" groups on the Status column.
                    case "CATEGORY":
                        this.strParameter_Sort = "CommentRecordYN Desc, Status Asc, " + strSortColumn + " " + strSortOrder;
                        break;
                    case "CPHASE":
                        this.strParameter_Sort = "CommentRecordYN Desc, CPhase Asc, " + strSortColumn + " " + strSortOrder;
                        break;
                    case "PROJECT":
                        this.strParameter_Sort = "CommentRecordYN Desc, ProjectName Asc, " + strSortColumn + " " + strSortOrder;
                        break;
                    case "USAGE":
                        this.strParameter_Sort = "CommentRecordYN Desc, Usage Asc, " + strSortColumn + " " + strSortOrder;
                        break;
                }
            }
            catch (Exception exception)
            {
                this.objMisc.displayMessage(exception.Message, "frm_GroupSort:SP", true, true);
            }
        }

        private void tsBtnClose_Click(object sender, EventArgs e)
        {
            this.strGroupBy = "";
            this.strSortBy = "";
            this.strParameter_Sort = "";
            base.Close();
        }

        /// <summary>
        /// Ignores every control and returns fixed values.
        /// </summary>
        private void tsBtnDefault_Click(object sender, EventArgs e)
        {
            this.strGroupBy = "DEFAULT";
            this.strSortBy = "DEFAULT";
            this.strParameter_Sort = "RecordID Asc";
            base.Close();
        }

        /// <summary>
        /// SetParameters runs before Close so the fields are filled by the time the caller reads
        /// them.
        /// </summary>
        private void tsBtnSort_Click(object sender, EventArgs e)
        {
            this.SetParameters();
            base.Close();
        }
    }
}
