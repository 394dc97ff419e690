/*
 * Shows the customer rows of the caller's DataSet table "tblCustomer" in a grid and lets the user
 * pick one, view its details, reorder the list or jump within it. After the form closes, the
 * caller reads strCustID. OK copies column 0 of the grid's current row into m_strCustID, and
 * Cancel clears it. Sorting rewrites the shared table in place: it copies the table, selects the
 * rows in the chosen order and imports them back. The goto combo then finds the first row whose
 * sort column starts with the chosen character and moves the grid there. The helper methods catch
 * their exceptions and report them through objMsg.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zenvono.QG
{
	public class frmCustomerList : System.Windows.Forms.Form
	{
		private const string CLASS_TITLE = "Customer List";

		protected bool FormLoadingYN;
		private System.ComponentModel.IContainer components;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridCustList;
        private System.Windows.Forms.ComboBox cboSort;
        private System.Windows.Forms.Label lblSort;
        /// <summary>
        /// m_strExpr and m_strSort are scratch fields shared by displayDetails, Goto1stRecord and
        /// Sort, and each call overwrites them.
        /// </summary>
        protected string m_strMsg;
        /// <summary>
        /// Holds the result for the caller; it is reset to empty on Load, on Cancel and at the end
        /// of displayDetails.
        /// </summary>
        protected string m_strCustID;
        protected string m_strSQL;
        protected string m_strExpr;
        protected string m_strSort;
        /// <summary>
        /// Kept by reference, not copied, so the reordering done by Sort is visible to whoever
        /// passed the DataSet in.
        /// </summary>
        protected System.Data.DataSet objData;
        protected Misc objMsg;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripSplitButton sbBtnClose;
        private System.Windows.Forms.ToolStripDropDownButton sbBtnOK;
        private System.Windows.Forms.ToolStripDropDownButton sbBtnDetails;
        private System.Windows.Forms.Label lblGoto;
        private System.Windows.Forms.ComboBox cboGoto;
        
        public frmCustomerList(System.Data.DataSet objData)
		{
			InitializeComponent();
			objMsg = new Misc();
            this.objData = objData;
        }

        /// <summary>
        /// Empty after Cancel, or when getCustomerID could not read an ID from the current row.
        /// </summary>
        public string strCustID { get { return m_strCustID; } }
		
        private void frmCustomerList_Load(object sender, System.EventArgs e)
        {
            // Order matters: the grid is bound before the sort choice is set. Setting index 0
            // raises cboSort_SelectedIndexChanged, so the list is sorted by "AccountID Asc"
            // (CustID ascending) before it is first shown.
            ClearMembers();
            BindGrids();
            if (cboSort.Items.Count > 0) cboSort.SelectedIndex = 0;
        }
		
        private void sbBtnClose_ButtonClick(object sender, System.EventArgs e)
        {
            m_strCustID = "";
            Close();
        }

        private void sbBtnOK_Click(object sender, System.EventArgs e)
        {
            // If no ID could be read, getCustomerID shows a prompt, but the form still closes and
            // the caller gets an empty ID.
            this.getCustomerID();
            Close();
        }

        private void sbBtnDetails_Click(object sender, System.EventArgs e)
        {
            displayDetails();
        }

        private void cboSort_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            c1GridCustList.SelectedRows.Clear();
            // Setting -1 raises cboGoto_SelectedIndexChanged, which stops at its -1 guard, so no
            // jump happens while the rows are being reordered.
            cboGoto.SelectedIndex = -1;
            Sort(cboSort.Text);
        }

        private void cboGoto_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cboGoto.SelectedIndex == -1) return;
            Goto1stRecord(cboGoto.Text);
        }

        /// <summary>
        /// Maps each column caption to a fixed position in the row's ItemArray, so the table's
        /// first four columns must stay in the order ID, Company, First Name, Last Name. Any other
        /// caption leaves e.Value untouched.
        /// </summary>
        private void c1GridCustList_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            String sTable = "tblCustomer";
            try
            {
                switch (c1GridCustList.Columns[e.Col].Caption)
                {
                    case "ID":
                        e.Value = objData.Tables[sTable].Rows[e.Row].ItemArray[0].ToString();
                        break;
                    case "Company":
                        e.Value = objData.Tables[sTable].Rows[e.Row].ItemArray[1].ToString();
                        break;
                    case "First Name":
                        e.Value = objData.Tables[sTable].Rows[e.Row].ItemArray[2].ToString();
                        break;
                    case "Last Name":
                        e.Value = objData.Tables[sTable].Rows[e.Row].ItemArray[3].ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Customer List:CustomerList_UCF", true, true);
            }
        }

        private void BindGrids()
        {
            String sTable = "";
            try
            {
                sTable = "tblCustomer";
                // The grid is bound through the DataSet to the table, and Sort's Rebind depends on
                // this binding to show the rewritten rows.
                c1GridCustList.SetDataBinding(objData, objData.Tables[sTable].TableName, true);
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Customer List:Bind", true, true);
            }
        }

        private void ClearMembers()
        {
            try
            {
                m_strCustID = "";
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Customer List:Clr", true, true);
            }
        }

        private void ClearTable(String strTableName)
        {
            try
            {
                // A missing table is skipped quietly instead of raising an error.
                if (objData.Tables[strTableName] == null) return;
                objData.Tables[strTableName].Rows.Clear();
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Customer List:ClrT", true, true);
            }
        }

        private void displayDetails()
        {
            String sTable = "tblCustomer";
            try
            {
                this.getCustomerID();
                m_strCustID = objMsg.format_string(m_strCustID, 1);
                // Single quotes are doubled so the ID stays one literal in the Select filter: an
                // ID of O'B becomes CustID = 'O''B'. A null ID becomes an empty string.
                m_strExpr = "CustID = '" + (m_strCustID ?? "").Replace("'", "''") + "'";
                System.Data.DataRow[] foundRows;
                // Use the Select method to find all rows matching the filter.
                foundRows = objData.Tables[sTable].Select(m_strExpr);
                // If several rows match, only the last one's text is kept. If none match, m_strMsg
                // keeps its earlier text, such as the prompt getCustomerID may have just set.
                foreach (System.Data.DataRow row in foundRows)
                {
                    m_strMsg = "Customer ID: " + row[0].ToString();
                    m_strMsg += "\nCompany: " + row[1].ToString();
                    m_strMsg += "\nFirst Name: " + row[2].ToString();
                    m_strMsg += "\nLast Name: " + row[3].ToString();
                    m_strMsg += "\nAddress: " + row[4].ToString();
                    m_strMsg += "\nCity: " + row[5].ToString();
                    m_strMsg += "\nState: " + row[6].ToString();
                    m_strMsg += "\nZip: " + row[7].ToString();
                    m_strMsg += "\nCountry: " + row[8].ToString();
                    m_strMsg += "\nPhone: " + row[9].ToString();
                    m_strMsg += "\nFax: " + row[10].ToString();
                    m_strMsg += "\nEMail: " + row[12].ToString();
                }
                MessageBox.Show(m_strMsg, "Customer Details", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Customer List:Display", true, true);
            }
            finally
            {
                // Runs even after an error, so viewing details never leaves an ID behind for the
                // caller.
                m_strCustID = "";
            }
        }
        
        
        private void getCustomerID()
        {
            String sTable = "tblCustomer";
            try
            {
                m_strCustID = "";
                if (objData.Tables[sTable].Rows.Count > 0)
                {
                    // Uses the grid's current row number as the row's position in tblCustomer, so
                    // the grid rows must stay in the table's order.
                    m_strCustID = objData.Tables[sTable].Rows[c1GridCustList.Row][0].ToString();
                }
                if (m_strCustID.Length == 0)
                {
                    m_strMsg = "No Customer was picked !\nSelect a Customer before \nclicking on the Continue button.";
                    objMsg.displayMessage(m_strMsg, "Select Customer", false, false);
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Customer List:Get_CID", true, true);
            }
        }

        
        private void Goto1stRecord(string strLetter)
        {
            int iRow = 0;
            string strFID = "";
            string sTable = "tblCustomer";
            try
            {
                c1GridCustList.SelectedRows.Clear();
                m_strExpr = "";
                m_strSort = "";
                // Each sort choice yields a LIKE filter on that same column, with "*" as the
                // wildcard. For example, "CompanyName Asc" with "B" gives CompanyName LIKE 'B*',
                // sorted by CompanyName ASC.
                String strBy = cboSort.Text;
                switch (strBy)
                {
                    case "AccountID Asc":
                        m_strExpr = "CustID LIKE '" + strLetter + "*'";
                        m_strSort = "CustID ASC";
                        break;
                    case "AccountID Desc":
                        m_strExpr = "CustID LIKE '" + strLetter + "*'";
                        m_strSort = "CustID DESC";
                        break;
                    case "CompanyName Asc":
                        m_strExpr = "CompanyName LIKE '" + strLetter + "*'";
                        m_strSort = "CompanyName ASC";
                        break;
                    case "CompanyName Desc":
                        m_strExpr = "CompanyName LIKE '" + strLetter + "*'";
                        m_strSort = "CompanyName DESC";
                        break;
                    case "FirstName Asc":
                        m_strExpr = "FirstName LIKE '" + strLetter + "*'";
                        m_strSort = "FirstName ASC";
                        break;
                    case "FirstName Desc":
                        m_strExpr = "FirstName LIKE '" + strLetter + "*'";
                        m_strSort = "FirstName DESC";
                        break;
                    case "LastName Asc":
                        m_strExpr = "LastName LIKE '" + strLetter + "*'";
                        m_strSort = "LastName ASC";
                        break;
                    case "LastName Desc":
                        m_strExpr = "LastName LIKE '" + strLetter + "*'";
                        m_strSort = "LastName DESC";
                        break;
                }
                // Unrecognised sort text leaves both strings empty, and the grid does not move.
                if (String.IsNullOrEmpty(m_strExpr) || String.IsNullOrEmpty(m_strSort)) return;
                System.Data.DataRow[] dr;
                dr = objData.Tables[sTable].Select(m_strExpr, m_strSort);
                // Because the table was already rewritten in the same order, the first selected
                // row is the first matching customer as displayed.
                if (dr.Length > 0) strFID = dr[0][0].ToString();
                if (String.IsNullOrEmpty(strFID)) return;
                // Walks the rows counting positions until the target ID is found; if an ID occurs
                // twice, the later position wins because the scan does not stop.
                foreach (System.Data.DataRow row in objData.Tables[sTable].Rows)
                {
                    string strID = row[0].ToString();
                    if (strID == strFID)
                    {
                        c1GridCustList.Bookmark = iRow;
                    }
                    iRow++;
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Customer List:G1R", true, true);
            }
        }

        
        private void Sort(string strSort)
        {
            String sTable = "tblCustomer";
            System.Data.DataTable tblTemp = null;
            try
            {
                // A copy is needed because ClearTable empties the original table, and the selected
                // rows must survive that to be imported back.
                tblTemp = objData.Tables[sTable].Copy();
                // Only the AccountID choices need renaming to the CustID column. The other choices
                // already read as "Column Asc/Desc", which Select accepts as a sort string.
                if (strSort == "AccountID Asc") strSort = "CustID Asc";
                if (strSort == "AccountID Desc") strSort = "CustID Desc";
                // Rows whose CustID is empty are not selected, so the rewrite drops them from the
                // table.
                m_strExpr = "CustID <> ''";
                m_strSort = strSort;
                System.Data.DataRow[] drRows;
                drRows = tblTemp.Select(m_strExpr, m_strSort);
                // When nothing passes the filter, the table is left as it was.
                if (drRows.Length > 0)
                {
                    this.ClearTable(sTable);
                    // Suspends notifications, index upkeep and constraint checks while the rows
                    // are re-imported one by one.
                    objData.Tables[sTable].BeginLoadData();
                    foreach (System.Data.DataRow dr in drRows)
                    {
                        objData.Tables[sTable].ImportRow(dr);
                    }
                    objData.Tables[sTable].EndLoadData();
                    // The row number is restored, not the customer, so the cursor stays at the
                    // same position while a different customer may now be under it.
                    int xRow = c1GridCustList.Row;
                    c1GridCustList.Rebind(true);
                    c1GridCustList.Row = xRow;
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, "Customer List:Sort", true, true);
            }
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomerList));
            this.c1GridCustList = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.cboSort = new System.Windows.Forms.ComboBox();
            this.lblSort = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sbBtnClose = new System.Windows.Forms.ToolStripSplitButton();
            this.sbBtnDetails = new System.Windows.Forms.ToolStripDropDownButton();
            this.sbBtnOK = new System.Windows.Forms.ToolStripDropDownButton();
            this.lblGoto = new System.Windows.Forms.Label();
            this.cboGoto = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridCustList)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1GridCustList
            // 
            this.c1GridCustList.AllowRowSelect = false;
            this.c1GridCustList.AlternatingRows = true;
            this.c1GridCustList.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.c1GridCustList.EmptyRows = true;
            this.c1GridCustList.ExtendRightColumn = true;
            this.c1GridCustList.GroupByCaption = "Drag a column header here to group by that column";
            this.c1GridCustList.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridCustList.Images"))));
            this.c1GridCustList.Location = new System.Drawing.Point(12, 48);
            this.c1GridCustList.Margin = new System.Windows.Forms.Padding(4);
            this.c1GridCustList.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.FloatingEditor;
            this.c1GridCustList.Name = "c1GridCustList";
            this.c1GridCustList.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1GridCustList.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1GridCustList.PreviewInfo.ZoomFactor = 75;
            this.c1GridCustList.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridCustList.PrintInfo.PageSettings")));
            this.c1GridCustList.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1GridCustList.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.None;
            this.c1GridCustList.Size = new System.Drawing.Size(659, 430);
            this.c1GridCustList.TabIndex = 0;
            this.c1GridCustList.Text = "c1TrueDBGrid1";
            this.c1GridCustList.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridCustList_UnboundColumnFetch);
            this.c1GridCustList.PropBag = resources.GetString("c1GridCustList.PropBag");
            // 
            // cboSort
            // 
            this.cboSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSort.FormattingEnabled = true;
            this.cboSort.Items.AddRange(new object[] {
            "AccountID Asc",
            "AccountID Desc",
            "CompanyName Asc",
            "CompanyName Desc",
            "FirstName Asc",
            "FirstName Desc",
            "LastName Asc",
            "LastName Desc"});
            this.cboSort.Location = new System.Drawing.Point(69, 13);
            this.cboSort.Margin = new System.Windows.Forms.Padding(4);
            this.cboSort.Name = "cboSort";
            this.cboSort.Size = new System.Drawing.Size(207, 24);
            this.cboSort.TabIndex = 3;
            this.cboSort.SelectedIndexChanged += new System.EventHandler(this.cboSort_SelectedIndexChanged);
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSort.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblSort.Location = new System.Drawing.Point(8, 16);
            this.lblSort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(53, 17);
            this.lblSort.TabIndex = 4;
            this.lblSort.Text = "Sorting";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbBtnClose,
            this.sbBtnDetails,
            this.sbBtnOK});
            this.statusStrip1.Location = new System.Drawing.Point(0, 487);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(688, 23);
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sbBtnClose
            // 
            this.sbBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sbBtnClose.DropDownButtonWidth = 0;
            this.sbBtnClose.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbBtnClose.ForeColor = System.Drawing.Color.Red;
            this.sbBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("sbBtnClose.Image")));
            this.sbBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbBtnClose.Name = "sbBtnClose";
            this.sbBtnClose.Size = new System.Drawing.Size(53, 21);
            this.sbBtnClose.Text = "Cancel";
            this.sbBtnClose.ButtonClick += new System.EventHandler(this.sbBtnClose_ButtonClick);
            // 
            // sbBtnDetails
            // 
            this.sbBtnDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sbBtnDetails.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbBtnDetails.Image = ((System.Drawing.Image)(resources.GetObject("sbBtnDetails.Image")));
            this.sbBtnDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbBtnDetails.Margin = new System.Windows.Forms.Padding(150, 2, 0, 0);
            this.sbBtnDetails.Name = "sbBtnDetails";
            this.sbBtnDetails.ShowDropDownArrow = false;
            this.sbBtnDetails.Size = new System.Drawing.Size(88, 21);
            this.sbBtnDetails.Text = "Client Details";
            this.sbBtnDetails.Click += new System.EventHandler(this.sbBtnDetails_Click);
            // 
            // sbBtnOK
            // 
            this.sbBtnOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sbBtnOK.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbBtnOK.ForeColor = System.Drawing.Color.Blue;
            this.sbBtnOK.Image = ((System.Drawing.Image)(resources.GetObject("sbBtnOK.Image")));
            this.sbBtnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbBtnOK.Margin = new System.Windows.Forms.Padding(200, 2, 0, 0);
            this.sbBtnOK.Name = "sbBtnOK";
            this.sbBtnOK.ShowDropDownArrow = false;
            this.sbBtnOK.Size = new System.Drawing.Size(30, 21);
            this.sbBtnOK.Text = "OK";
            this.sbBtnOK.ToolTipText = "Selects current Customer";
            this.sbBtnOK.Click += new System.EventHandler(this.sbBtnOK_Click);
            // 
            // lblGoto
            // 
            this.lblGoto.AutoSize = true;
            this.lblGoto.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGoto.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblGoto.Location = new System.Drawing.Point(512, 16);
            this.lblGoto.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblGoto.Name = "lblGoto";
            this.lblGoto.Size = new System.Drawing.Size(39, 17);
            this.lblGoto.TabIndex = 13;
            this.lblGoto.Text = "Goto";
            // 
            // cboGoto
            // 
            this.cboGoto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGoto.FormattingEnabled = true;
            this.cboGoto.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z",
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cboGoto.Location = new System.Drawing.Point(565, 12);
            this.cboGoto.Margin = new System.Windows.Forms.Padding(4);
            this.cboGoto.Name = "cboGoto";
            this.cboGoto.Size = new System.Drawing.Size(105, 24);
            this.cboGoto.TabIndex = 14;
            this.cboGoto.SelectedIndexChanged += new System.EventHandler(this.cboGoto_SelectedIndexChanged);
            // 
            // frmCustomerList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(688, 510);
            this.Controls.Add(this.cboGoto);
            this.Controls.Add(this.lblGoto);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lblSort);
            this.Controls.Add(this.cboSort);
            this.Controls.Add(this.c1GridCustList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustomerList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Client List";
            this.Load += new System.EventHandler(this.frmCustomerList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.c1GridCustList)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	} // CLASS
} // NAMESPACE
