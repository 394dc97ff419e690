/*
 * Shows the DTools versions from the "tblDToolVersions" table of a DataSet passed in by the
 * caller, and lets the user pick one. On load, the path field is cleared and the grid is bound to
 * that table. The "Version" column has no data field behind it, so its text is built for each row
 * from the row's first two fields. OK copies the third field of the current row into
 * strSelectedDToolsPath and closes the form only when that value is not empty.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System;
using System.Data;
using C1.C1Report;
using C1.Win.C1TrueDBGrid;
using ICSharpCode.SharpZipLib.Zip;
using Zenvono;

namespace Zenvono.QG {
	/// <summary>
	/// Summary description for frmSelectDToolsVersion.
	/// </summary>
	public class frmSelectDToolsVersion : System.Windows.Forms.Form {
	    const string MSG_TITLE = "frmDToolsVersion";
		private System.ComponentModel.IContainer components=null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
		private System.Windows.Forms.TextBox txtLabel;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridVersions;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnOK;
		protected string m_strMsg=null;
		protected System.Data.DataSet objData=null;
		protected Misc objMisc=null;
		/// <summary>
		/// The caller reads this after the form closes. It holds the third field of the chosen row,
		/// or "" if no pick was confirmed.
		/// </summary>
		public string strSelectedDToolsPath=null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectDToolsVersion));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsBtnOK = new System.Windows.Forms.ToolStripDropDownButton();
			this.txtLabel = new System.Windows.Forms.TextBox();
			this.c1GridVersions = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1GridVersions)).BeginInit();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.tsBtnOK});
			this.statusStrip1.Location = new System.Drawing.Point(0, 192);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(266, 22);
			this.statusStrip1.TabIndex = 0;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tsBtnClose
			// 
			this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnClose.Enabled = false;
			this.tsBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
			this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnClose.Image")));
			this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnClose.Name = "tsBtnClose";
			this.tsBtnClose.ShowDropDownArrow = false;
			this.tsBtnClose.Size = new System.Drawing.Size(37, 20);
			this.tsBtnClose.Text = "Close";
			this.tsBtnClose.Visible = false;
			this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
			// 
			// tsBtnOK
			// 
			this.tsBtnOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsBtnOK.ForeColor = System.Drawing.Color.Blue;
			this.tsBtnOK.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnOK.Image")));
			this.tsBtnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnOK.Name = "tsBtnOK";
			this.tsBtnOK.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
			this.tsBtnOK.ShowDropDownArrow = false;
			this.tsBtnOK.Size = new System.Drawing.Size(45, 20);
			this.tsBtnOK.Text = "OK";
			this.tsBtnOK.Click += new System.EventHandler(this.tsBtnOK_Click);
			// 
			// txtLabel
			// 
			this.txtLabel.BackColor = System.Drawing.SystemColors.Window;
			this.txtLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtLabel.Location = new System.Drawing.Point(9, 10);
			this.txtLabel.Multiline = true;
			this.txtLabel.Name = "txtLabel";
			this.txtLabel.ReadOnly = true;
			this.txtLabel.Size = new System.Drawing.Size(256, 30);
			this.txtLabel.TabIndex = 1;
			this.txtLabel.TabStop = false;
			this.txtLabel.Text = "Multiple versions of DTools have been found on this system. Select the version yo" +
    "u wish to reference.";
			this.txtLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// c1GridVersions
			// 
			this.c1GridVersions.AllowColSelect = false;
			this.c1GridVersions.AllowFilter = false;
			this.c1GridVersions.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
			this.c1GridVersions.AllowSort = false;
			this.c1GridVersions.AlternatingRows = true;
			this.c1GridVersions.EmptyRows = true;
			this.c1GridVersions.ExtendRightColumn = true;
			this.c1GridVersions.GroupByCaption = "Drag a column header here to group by that column";
			this.c1GridVersions.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridVersions.Images"))));
			this.c1GridVersions.Location = new System.Drawing.Point(9, 46);
			this.c1GridVersions.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
			this.c1GridVersions.Name = "c1GridVersions";
			this.c1GridVersions.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1GridVersions.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1GridVersions.PreviewInfo.ZoomFactor = 75;
			this.c1GridVersions.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridVersions.PrintInfo.PageSettings")));
			this.c1GridVersions.RecordSelectors = false;
			this.c1GridVersions.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.c1GridVersions.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.None;
			this.c1GridVersions.Size = new System.Drawing.Size(245, 139);
			this.c1GridVersions.TabAcrossSplits = true;
			this.c1GridVersions.TabAction = C1.Win.C1TrueDBGrid.TabActionEnum.ColumnNavigation;
			this.c1GridVersions.TabIndex = 2;
			this.c1GridVersions.Text = "c1TrueDBGrid1";
			this.c1GridVersions.WrapCellPointer = true;
			this.c1GridVersions.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridVersions_UnboundColumnFetch);
			this.c1GridVersions.PropBag = resources.GetString("c1GridVersions.PropBag");
			// 
			// frmSelectDToolsVersion
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(266, 214);
			this.Controls.Add(this.c1GridVersions);
			this.Controls.Add(this.txtLabel);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectDToolsVersion";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select DTools Version";
			this.Load += new System.EventHandler(this.frmSelectDToolsVersion_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1GridVersions)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// construction
		public frmSelectDToolsVersion(DataSet objDataSet) {
		    // Required for Windows Form Designer support
			InitializeComponent();
			objMisc=new Misc();
			objData=objDataSet;
		} //new

		private void frmSelectDToolsVersion_Load(object sender, System.EventArgs e) {
			// Cleared on every load, so a value left from an earlier showing is never returned.
			strSelectedDToolsPath="";
			Bind();
		} // frmSelectDToolsVersion_Load

		private void tsBtnClose_Click(object sender, System.EventArgs e) {
			Close();
		} //tsBtnClose_Click

		private void tsBtnOK_Click(object sender, System.EventArgs e) {
			if (Confirm()) {
				Close();
			}//if
		} //tsBtnOK_Click

		private void c1GridVersions_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e) {
		    const string TABLE = "tblDToolVersions";
			try {
			    // The column is matched by its caption, so if the caption "Version" changes in the
			    // stored grid layout, this column stays blank.
			    string strCell=c1GridVersions.Columns[e.Col].Caption;
				switch (strCell) {
					case "Version":
						string strTemp="";
						strTemp=objData.Tables[TABLE].Rows[e.Row].ItemArray[0].ToString();
						// The match ignores case. For example, a row with "dt_rail" and "X" in its
						// first two fields shows "X Rail (Desktop)". Any kind not listed here
						// shows "?".
						switch (strTemp.ToUpper()) {
							case "DESIGNTOOLS":
								strTemp="Design Tools (Deck-Fence-Garage-Postframe)";
								break;
							case "DT_RAIL":
								strTemp=objData.Tables[TABLE].Rows[e.Row].ItemArray[1].ToString() + " Rail (Desktop)";
								break;
							case "LX_RAIL":
								strTemp=objData.Tables[TABLE].Rows[e.Row].ItemArray[1].ToString() + " Rail (Connect)";
								break;
							default:
								strTemp="?";
								break;
						} //switch
						e.Value=strTemp;
						break;
				} // switch
			} catch (System.Exception excep) {
				objMisc.displayMessage(excep.Message,"frmDToolsVersion:Versions_UCF",true,true);
			} // try
		} // c1GridVersions_UnboundColumnFetch

		private void Bind() {
		    const string TABLE = "tblDToolVersions";
			try {
				// If the table is missing, the lookup throws and the message is shown instead of
				// filling the grid.
				c1GridVersions.SetDataBinding(objData,objData.Tables[TABLE].TableName,true);
			} catch (System.Exception excep) {
				objMisc.displayMessage(excep.Message,"frmDToolsVersion:Bind",true,true);
			} // try
		} // Bind

		private bool Confirm() {
		    const string TABLE = "tblDToolVersions";
			try {
				// The grid's current row number is used as an index into the table's rows. This
				// holds only while grid order matches table order, which is why sorting and
				// filtering are turned off.
				strSelectedDToolsPath=objData.Tables[TABLE].Rows[c1GridVersions.Row][2].ToString();
				if (strSelectedDToolsPath.Length==0) {
					// Advise no version chosen
					m_strMsg="Select a Row then the OK button." +
					          "\nOperation Cancelled !";
					MessageBox.Show(m_strMsg, "Validate",
								MessageBoxButtons.OK,
								MessageBoxIcon.Asterisk);
					// Returning false keeps the dialog open, so the user can pick another row.
					return false;
				} else {
					return true;
				} //if
			} catch (System.Exception excep) {
				objMisc.displayMessage(excep.Message,"frmDToolsVersion:Validate",true,true);
				// A failed lookup, such as a row index out of range, also keeps the dialog open.
				return false;
			} // try
		} // Confirm

	} // class frmSelectDToolsVersion
} // namespace Zenvono.QG 
