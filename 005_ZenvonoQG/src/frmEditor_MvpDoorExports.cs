/*
 * Shows a caller's DataTable of door header rows in a grid so the user can edit Sku and
 * Description before choosing OK or Cancel. On load it builds a private "tblGrid" table, imports
 * every row of the caller's table into it, and binds the grid to it. The grid's unbound-column
 * fetch and edit handlers reach that table by column position. Selecting a row fills read-only
 * text boxes with that row's type, style, size, swing, bore and usage. Either status-strip button
 * rewrites the caller's table in place: OK replaces its rows with the edited copies, and Cancel
 * leaves it empty.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

using System.Data;
using System.IO;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
	/// <summary>
	/// View or edit current MVP Door Export information for current job.
	/// </summary>
	public class frmEditor_MvpDoorExports : System.Windows.Forms.Form
	{
		// ----- Constants
		private const string MSG_TITLE = "Export MVP Doors";

		// ----- Private members
		private System.ComponentModel.IContainer components;


		// ----- Windows controls
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnOK;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1Grid;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label lblStyle;
		private System.Windows.Forms.Label lblSize;
		private System.Windows.Forms.Label lblHand;
		private System.Windows.Forms.Label lblBore;
		private System.Windows.Forms.TextBox txtLabel;
		private System.Windows.Forms.Label lblUsage;
		private System.Windows.Forms.TextBox txtType;
		private System.Windows.Forms.TextBox txtStyle;
		private System.Windows.Forms.TextBox txtSize;
		private System.Windows.Forms.TextBox txtSwing;
		private System.Windows.Forms.TextBox txtBore;
		private System.Windows.Forms.TextBox txtUsage;
		/// <summary>
		/// Filter expression last built by UpdateControls, such as "UID = 42".
		/// </summary>
		private string m_strExpr;
		private DataSet objDS;
		private Misc objMsg;
		/// <summary>
		/// Holds the caller's table by reference, so whatever UpdateRecords puts in it is what the
		/// caller sees after the dialog closes.
		/// </summary>
		public DataTable objTable_DoorHeaders;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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


		#region C1 Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_MvpDoorExports));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsBtnOK = new System.Windows.Forms.ToolStripDropDownButton();
			this.c1Grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.lblType = new System.Windows.Forms.Label();
			this.lblStyle = new System.Windows.Forms.Label();
			this.lblSize = new System.Windows.Forms.Label();
			this.lblHand = new System.Windows.Forms.Label();
			this.lblBore = new System.Windows.Forms.Label();
			this.txtLabel = new System.Windows.Forms.TextBox();
			this.lblUsage = new System.Windows.Forms.Label();
			this.txtType = new System.Windows.Forms.TextBox();
			this.txtStyle = new System.Windows.Forms.TextBox();
			this.txtSize = new System.Windows.Forms.TextBox();
			this.txtSwing = new System.Windows.Forms.TextBox();
			this.txtBore = new System.Windows.Forms.TextBox();
			this.txtUsage = new System.Windows.Forms.TextBox();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Grid)).BeginInit();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.tsBtnOK});
			this.statusStrip1.Location = new System.Drawing.Point(0, 402);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(605, 22);
			this.statusStrip1.TabIndex = 37;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tsBtnClose
			// 
			this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
			this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnClose.Image")));
			this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnClose.Name = "tsBtnClose";
			this.tsBtnClose.ShowDropDownArrow = false;
			this.tsBtnClose.Size = new System.Drawing.Size(43, 20);
			this.tsBtnClose.Text = "Cancel";
			this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
			// 
			// tsBtnOK
			// 
			this.tsBtnOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnOK.ForeColor = System.Drawing.Color.Blue;
			this.tsBtnOK.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnOK.Image")));
			this.tsBtnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsBtnOK.Margin = new System.Windows.Forms.Padding(450, 2, 0, 0);
			this.tsBtnOK.Name = "tsBtnOK";
			this.tsBtnOK.ShowDropDownArrow = false;
			this.tsBtnOK.Size = new System.Drawing.Size(27, 20);
			this.tsBtnOK.Text = "OK";
			this.tsBtnOK.Click += new System.EventHandler(this.tsBtnOK_Click);
			// 
			// c1Grid
			// 
			this.c1Grid.AllowColSelect = false;
			this.c1Grid.AllowFilter = false;
			this.c1Grid.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
			this.c1Grid.AllowSort = false;
			this.c1Grid.AlternatingRows = true;
			this.c1Grid.EmptyRows = true;
			this.c1Grid.ExtendRightColumn = true;
			this.c1Grid.GroupByCaption = "Drag a column header here to group by that column";
			this.c1Grid.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Grid.Images"))));
			this.c1Grid.Location = new System.Drawing.Point(5, 52);
			this.c1Grid.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
			this.c1Grid.Name = "c1Grid";
			this.c1Grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1Grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1Grid.PreviewInfo.ZoomFactor = 75;
			this.c1Grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1Grid.PrintInfo.PageSettings")));
			this.c1Grid.Size = new System.Drawing.Size(595, 257);
			this.c1Grid.TabAcrossSplits = true;
			this.c1Grid.TabAction = C1.Win.C1TrueDBGrid.TabActionEnum.ColumnNavigation;
			this.c1Grid.TabIndex = 40;
			this.c1Grid.Text = "c1TrueDBGrid1";
			this.c1Grid.WrapCellPointer = true;
			this.c1Grid.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1Grid_BeforeColUpdate);
			this.c1Grid.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.c1Grid_RowColChange);
			this.c1Grid.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid_UnboundColumnFetch);
			this.c1Grid.PropBag = resources.GetString("c1Grid.PropBag");
			// 
			// lblType
			// 
			this.lblType.AutoSize = true;
			this.lblType.Location = new System.Drawing.Point(11, 325);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(34, 13);
			this.lblType.TabIndex = 41;
			this.lblType.Text = "Type:";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblStyle
			// 
			this.lblStyle.AutoSize = true;
			this.lblStyle.Location = new System.Drawing.Point(12, 351);
			this.lblStyle.Name = "lblStyle";
			this.lblStyle.Size = new System.Drawing.Size(33, 13);
			this.lblStyle.TabIndex = 42;
			this.lblStyle.Text = "Style:";
			this.lblStyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSize
			// 
			this.lblSize.AutoSize = true;
			this.lblSize.Location = new System.Drawing.Point(15, 376);
			this.lblSize.Name = "lblSize";
			this.lblSize.Size = new System.Drawing.Size(30, 13);
			this.lblSize.TabIndex = 43;
			this.lblSize.Text = "Size:";
			this.lblSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblHand
			// 
			this.lblHand.AutoSize = true;
			this.lblHand.Location = new System.Drawing.Point(280, 325);
			this.lblHand.Name = "lblHand";
			this.lblHand.Size = new System.Drawing.Size(39, 13);
			this.lblHand.TabIndex = 44;
			this.lblHand.Text = "Swing:";
			this.lblHand.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBore
			// 
			this.lblBore.AutoSize = true;
			this.lblBore.Location = new System.Drawing.Point(287, 351);
			this.lblBore.Name = "lblBore";
			this.lblBore.Size = new System.Drawing.Size(32, 13);
			this.lblBore.TabIndex = 45;
			this.lblBore.Text = "Bore:";
			this.lblBore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtLabel
			// 
			this.txtLabel.BackColor = System.Drawing.SystemColors.Window;
			this.txtLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtLabel.Location = new System.Drawing.Point(5, 5);
			this.txtLabel.Multiline = true;
			this.txtLabel.Name = "txtLabel";
			this.txtLabel.ReadOnly = true;
			this.txtLabel.Size = new System.Drawing.Size(484, 34);
			this.txtLabel.TabIndex = 46;
			this.txtLabel.TabStop = false;
			this.txtLabel.Text = "Following records can be (optionally) added to the POS File. Both Skus and Descri" +
    "ptions can be modfied before sending. Click OK to include records.";
			this.txtLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblUsage
			// 
			this.lblUsage.AutoSize = true;
			this.lblUsage.Location = new System.Drawing.Point(278, 376);
			this.lblUsage.Name = "lblUsage";
			this.lblUsage.Size = new System.Drawing.Size(41, 13);
			this.lblUsage.TabIndex = 47;
			this.lblUsage.Text = "Usage:";
			this.lblUsage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtType
			// 
			this.txtType.BackColor = System.Drawing.SystemColors.Window;
			this.txtType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtType.Location = new System.Drawing.Point(51, 328);
			this.txtType.Name = "txtType";
			this.txtType.ReadOnly = true;
			this.txtType.Size = new System.Drawing.Size(213, 13);
			this.txtType.TabIndex = 48;
			this.txtType.TabStop = false;
			// 
			// txtStyle
			// 
			this.txtStyle.BackColor = System.Drawing.SystemColors.Window;
			this.txtStyle.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtStyle.Location = new System.Drawing.Point(51, 354);
			this.txtStyle.Name = "txtStyle";
			this.txtStyle.ReadOnly = true;
			this.txtStyle.Size = new System.Drawing.Size(213, 13);
			this.txtStyle.TabIndex = 49;
			this.txtStyle.TabStop = false;
			// 
			// txtSize
			// 
			this.txtSize.BackColor = System.Drawing.SystemColors.Window;
			this.txtSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtSize.Location = new System.Drawing.Point(51, 379);
			this.txtSize.Name = "txtSize";
			this.txtSize.ReadOnly = true;
			this.txtSize.Size = new System.Drawing.Size(213, 13);
			this.txtSize.TabIndex = 50;
			this.txtSize.TabStop = false;
			// 
			// txtSwing
			// 
			this.txtSwing.BackColor = System.Drawing.SystemColors.Window;
			this.txtSwing.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtSwing.Location = new System.Drawing.Point(322, 328);
			this.txtSwing.Name = "txtSwing";
			this.txtSwing.ReadOnly = true;
			this.txtSwing.Size = new System.Drawing.Size(213, 13);
			this.txtSwing.TabIndex = 51;
			this.txtSwing.TabStop = false;
			// 
			// txtBore
			// 
			this.txtBore.BackColor = System.Drawing.SystemColors.Window;
			this.txtBore.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtBore.Location = new System.Drawing.Point(322, 354);
			this.txtBore.Name = "txtBore";
			this.txtBore.ReadOnly = true;
			this.txtBore.Size = new System.Drawing.Size(213, 13);
			this.txtBore.TabIndex = 52;
			this.txtBore.TabStop = false;
			// 
			// txtUsage
			// 
			this.txtUsage.BackColor = System.Drawing.SystemColors.Window;
			this.txtUsage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtUsage.Location = new System.Drawing.Point(322, 379);
			this.txtUsage.Name = "txtUsage";
			this.txtUsage.ReadOnly = true;
			this.txtUsage.Size = new System.Drawing.Size(278, 13);
			this.txtUsage.TabIndex = 53;
			this.txtUsage.TabStop = false;
			// 
			// frmEditor_MvpDoorExports
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(605, 424);
			this.Controls.Add(this.txtUsage);
			this.Controls.Add(this.txtBore);
			this.Controls.Add(this.txtSwing);
			this.Controls.Add(this.txtSize);
			this.Controls.Add(this.txtStyle);
			this.Controls.Add(this.txtType);
			this.Controls.Add(this.lblUsage);
			this.Controls.Add(this.txtLabel);
			this.Controls.Add(this.lblBore);
			this.Controls.Add(this.lblHand);
			this.Controls.Add(this.lblSize);
			this.Controls.Add(this.lblStyle);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.c1Grid);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditor_MvpDoorExports";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MVP Door Header records";
			this.Load += new System.EventHandler(this.frmEditor_MvpDoorExports_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Grid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// *****************************************************************
		// ***** Public Interface *******************************************
		// *****************************************************************
		public frmEditor_MvpDoorExports(DataTable objTable)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			objMsg = new Misc();
			objDS = new DataSet();
			// The table is only stored here; its rows are not read until the Load handler runs
			// Populate.
			objTable_DoorHeaders = objTable;
		}

		// *****************************************************************
		// ***** Private Using Events ***************************************
		// *****************************************************************
		private void frmEditor_MvpDoorExports_Load(object sender, System.EventArgs e)
		{
			// Create query table
			CreateTables();

			// Populate query table with data
			Populate();

			// Bind datasource with grid
			Bind();
		}

		private void tsBtnClose_Click(object sender, System.EventArgs e)
		{
			// Cancel clears the caller's table rather than leaving it untouched, so the caller
			// ends up with no records.
			UpdateRecords(false);
			this.Close();
		}

		private void tsBtnOK_Click(object sender, System.EventArgs e)
		{
			UpdateRecords(true);
			this.Close();
		}

		private void c1Grid_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
		{
			string m_strTableName = "tblGrid";
			try
			{
				// Skips the update when the table is empty or the grid reports more rows than the
				// table holds, because c1Grid.Row would then index past the table's last row.
				if (objDS.Tables[m_strTableName].Rows.Count == 0) return;
				if (c1Grid.RowCount > objDS.Tables[m_strTableName].Rows.Count) return;

				// If the edit arrives already cancelled, the cell is reset to its old value and
				// the update goes ahead with that value.
				if (e.Cancel)
				{
					e.Cancel = false;
					c1Grid.Columns[e.ColIndex].Value = e.OldValue;
				}

				// Copies the edited cell into the table by position: Sku at index 1 and
				// Description at index 2, matching CreateTables. Edits to any other caption are
				// not written to the table.
				switch (c1Grid.Columns[e.ColIndex].Caption)
				{
					case "Sku":
						objDS.Tables[m_strTableName].Rows[c1Grid.Row][1] = c1Grid.Columns["Sku"].Value;
						break;
					case "Description":
						objDS.Tables[m_strTableName].Rows[c1Grid.Row][2] = c1Grid.Columns["Description"].Value;
						break;
				}

				// Rebinds so the unbound columns fetch the values just stored.
				c1Grid.Rebind(true);
			}
			catch (Exception excep)
			{
				objMsg.displayMessage(excep.Message, MSG_TITLE + ":c1G BCU", true, true);
			}
		}

		private void c1Grid_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
		{
			int iUID = 0;
			string m_strTableName = "tblGrid";
			try
			{
				if (objDS.Tables[m_strTableName].Rows.Count == 0) return;
				if (c1Grid.RowCount > objDS.Tables[m_strTableName].Rows.Count) return;

				// Column 0 is UID; a null UID makes the cast throw, and the error is reported
				// through displayMessage.
				iUID = (int)objDS.Tables[m_strTableName].Rows[c1Grid.Row][0];
				UpdateControls(iUID);
			}
			catch (Exception excep)
			{
				objMsg.displayMessage(excep.Message, MSG_TITLE + ":c1G RCC", true, true);
			}
		}

		private void c1Grid_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
		{
			string m_strTableName = "tblGrid";
			try
			{
				// Maps captions to positional indexes. Qty reads index 5, which is the TakeoffQty
				// column, and Retail reads index 4. Cost at index 3 has no caption here.
				switch (c1Grid.Columns[e.Col].Caption)
				{
					case "Sku":
						e.Value = objDS.Tables[m_strTableName].Rows[e.Row].ItemArray[1].ToString();
						break;
					case "Description":
						e.Value = objDS.Tables[m_strTableName].Rows[e.Row].ItemArray[2].ToString();
						break;
					case "Retail":
						e.Value = objDS.Tables[m_strTableName].Rows[e.Row].ItemArray[4].ToString();
						break;
					case "Qty":
						e.Value = objDS.Tables[m_strTableName].Rows[e.Row].ItemArray[5].ToString();
						break;
				}
			}
			catch (Exception excep)
			{
				objMsg.displayMessage(excep.Message, MSG_TITLE + ":c1G UCF", true, true);
			}
		}


		// *****************************************************************
		// ***** Private Methods ********************************************
		// *****************************************************************
		private void Bind()
		{
			try
			{
				// Needs CreateTables to have run first; otherwise the table lookup fails and the
				// error is shown.
				c1Grid.SetDataBinding(objDS, objDS.Tables["tblGrid"].TableName, true);
			}
			catch (Exception excep)
			{
				objMsg.displayMessage(excep.Message, MSG_TITLE + ":Bind", true, true);
			}
		}

		private void CreateTables()
		{
			try
			{
				// The column order is relied on by every positional index in this class, so
				// inserting a column shifts Sku, Description, Retail, Qty and the detail fields.
				DataTable dt = new DataTable("tblGrid");
				dt.Columns.Add(new DataColumn("UID", typeof(int)));
				dt.Columns.Add(new DataColumn("Sku", typeof(string)));
				dt.Columns.Add(new DataColumn("Description", typeof(string)));
				dt.Columns.Add(new DataColumn("Cost", typeof(double)));
				dt.Columns.Add(new DataColumn("Retail", typeof(double)));
				dt.Columns.Add(new DataColumn("TakeoffQty", typeof(int)));
				dt.Columns.Add(new DataColumn("Type", typeof(string)));
				dt.Columns.Add(new DataColumn("Style", typeof(string)));
				dt.Columns.Add(new DataColumn("Size", typeof(string)));
				dt.Columns.Add(new DataColumn("Hand", typeof(string)));
				dt.Columns.Add(new DataColumn("Bore", typeof(string)));
				dt.Columns.Add(new DataColumn("CPhase", typeof(string)));
				dt.Columns.Add(new DataColumn("Category", typeof(string)));
				dt.Columns.Add(new DataColumn("Usage", typeof(string)));
				objDS.Tables.Add(dt);
			}
			catch (Exception excep)
			{
				objMsg.displayMessage(excep.Message, MSG_TITLE + ":CT", true, true);
			}
		}

		private void Populate()
		{
			try
			{
				// ImportRow matches columns by name, so source columns absent here are dropped,
				// and grid columns missing from the source stay null.
				foreach (DataRow row in objTable_DoorHeaders.Rows)
					objDS.Tables["tblGrid"].ImportRow(row);
			}
			catch (Exception excep)
			{
				objMsg.displayMessage(excep.Message, MSG_TITLE + ":PoP", true, true);
			}
		}

		private void UpdateControls(int iUID)
		{
			string m_strTableName = "tblGrid";
			try
			{
				//Clear previous records
				txtBore.Text = "";
				// Boxes are cleared first, so a UID with no matching row leaves them blank.
				txtSize.Text = "";
				txtStyle.Text = "";
				txtSwing.Text = "";
				txtType.Text = "";
				txtUsage.Text = "";

				//Find selected record
				m_strExpr = "UID = " + iUID;
				// The UID column is int, so the expression compares numbers, e.g. "UID = 7"
				// returns the rows whose UID is 7.
				DataRow[] rows = objDS.Tables[m_strTableName].Select(m_strExpr);

				// If several rows share a UID, the last one's values remain in the boxes.
				foreach (DataRow row in rows)
				{
					// Indexes 6 to 10 and 13 follow CreateTables: Type, Style, Size, Hand (shown
					// as swing), Bore and Usage.
					txtBore.Text = row[10].ToString();
					txtSize.Text = row[8].ToString();
					txtStyle.Text = row[7].ToString();
					txtSwing.Text = row[9].ToString();
					txtType.Text = row[6].ToString();
					txtUsage.Text = row[13].ToString();
				}
			}
			catch (Exception excep)
			{
				objMsg.displayMessage(excep.Message, MSG_TITLE + ":UC", true, true);
			}
		}

		private void UpdateRecords(bool UpdateYN)
		{
			try
			{
				// Clearing runs on both paths, so the caller's original rows are gone whether or
				// not the edited rows are copied back.
				objTable_DoorHeaders.Clear();
				if (UpdateYN)
				{
					foreach (DataRow row in objDS.Tables["tblGrid"].Rows)
						objTable_DoorHeaders.ImportRow(row);
				}
			}
			catch (Exception excep)
			{
				objMsg.displayMessage(excep.Message, MSG_TITLE + ":UR", true, true);
			}
		}
	}
}
