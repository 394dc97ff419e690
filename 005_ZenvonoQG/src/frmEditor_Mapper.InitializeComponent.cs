// Designer code of frmEditor_Mapper (Tools, Product Mapper Editor): creates and lays out the
// controls and the two grids its other files use, and wires their handlers, among them the
// drag-and-drop from the 3rd Party grid to the QG (User) grid. (frmEditor_Mapper.Designer.cs
// holds other code of the form.)
namespace Zenvono.QG
{
	partial class frmEditor_Mapper
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grp3rdParty = new System.Windows.Forms.GroupBox();
			this.toolStrip3rdParty = new System.Windows.Forms.ToolStrip();
			this.lbl3P_Filter = new System.Windows.Forms.Label();
			this.txt3P_Filter = new System.Windows.Forms.TextBox();
			this.lbl3P_RecordCnt = new System.Windows.Forms.Label();
			this.txt3P_RecordCnt = new System.Windows.Forms.TextBox();
			this.c1Grid3rdPartyProducts = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.txtNote1 = new System.Windows.Forms.TextBox();
			this.txtNote2 = new System.Windows.Forms.TextBox();
			this.grpUser = new System.Windows.Forms.GroupBox();
			this.toolStripUser = new System.Windows.Forms.ToolStrip();
			this.lblUser_Filter = new System.Windows.Forms.Label();
			this.txtUser_Filter = new System.Windows.Forms.TextBox();
			this.lblUser_RecordCnt = new System.Windows.Forms.Label();
			this.txtUser_RecordCnt = new System.Windows.Forms.TextBox();
			this.c1GridUserProducts = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.txtNote3 = new System.Windows.Forms.TextBox();
			this.txtNote4 = new System.Windows.Forms.TextBox();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.tsLbl3rdPartyApp = new System.Windows.Forms.ToolStripLabel();
			this.tsCbo3rdPartyApp = new System.Windows.Forms.ToolStripComboBox();
			this.tsBtn3PProperties = new System.Windows.Forms.ToolStripButton();
			this.tsBtnUnMap = new System.Windows.Forms.ToolStripButton();
			this.tsBtnAutoMap = new System.Windows.Forms.ToolStripButton();
			this.tsBtnPurge = new System.Windows.Forms.ToolStripButton();
			this.tsBtnPurgeQG = new System.Windows.Forms.ToolStripButton();
			this.btnExport = new System.Windows.Forms.ToolStripButton();
			this.tsbtnDTools = new System.Windows.Forms.ToolStripButton();
			this.tsBtnUpload = new System.Windows.Forms.ToolStripButton();
			this.tsBtnImportVendorSkus = new System.Windows.Forms.ToolStripButton();
			this.tsLblSort_3P = new System.Windows.Forms.ToolStripLabel();
			this.tsCboSort_3P = new System.Windows.Forms.ToolStripComboBox();
			this.tsLblFilter_3P = new System.Windows.Forms.ToolStripLabel();
			this.tsCboFilter_3P = new System.Windows.Forms.ToolStripComboBox();
			this.tsLblFind_3P = new System.Windows.Forms.ToolStripLabel();
			this.tsCboFind_3P = new System.Windows.Forms.ToolStripComboBox();
			this.tsLblSort_User = new System.Windows.Forms.ToolStripLabel();
			this.tsCboSort_User = new System.Windows.Forms.ToolStripComboBox();
			this.tsLblFilter_User = new System.Windows.Forms.ToolStripLabel();
			this.tsCboFilter_User = new System.Windows.Forms.ToolStripComboBox();
			this.tsLblFind_User = new System.Windows.Forms.ToolStripLabel();
			this.tsCboFind_User = new System.Windows.Forms.ToolStripComboBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			((System.ComponentModel.ISupportInitialize)(this.c1Grid3rdPartyProducts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridUserProducts)).BeginInit();
			this.grp3rdParty.SuspendLayout();
			this.grpUser.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.toolStrip3rdParty.SuspendLayout();
			this.toolStripUser.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnSave,
			this.tsLbl3rdPartyApp,
			this.tsCbo3rdPartyApp,
			this.tsBtn3PProperties,
			this.tsBtnUnMap,
			this.tsBtnAutoMap,
			this.tsBtnPurge,
			this.tsBtnPurgeQG,
			this.btnExport,
			this.tsbtnDTools,
			this.tsBtnUpload,
			this.tsBtnImportVendorSkus});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1300, 25);
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btnSave
			// 
			this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnSave.Name = "btnSave";
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// tsLbl3rdPartyApp
			// 
			this.tsLbl3rdPartyApp.Name = "tsLbl3rdPartyApp";
			this.tsLbl3rdPartyApp.Text = "3rd Party App";
			// 
			// tsCbo3rdPartyApp
			// 
			this.tsCbo3rdPartyApp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsCbo3rdPartyApp.Name = "tsCbo3rdPartyApp";
			this.tsCbo3rdPartyApp.Size = new System.Drawing.Size(180, 25);
			this.tsCbo3rdPartyApp.SelectedIndexChanged += new System.EventHandler(this.tsCbo3rdPartyApp_SelectedIndexChanged);
			// 
			// tsBtn3PProperties
			// 
			this.tsBtn3PProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtn3PProperties.Name = "tsBtn3PProperties";
			this.tsBtn3PProperties.Text = "Properties";
			this.tsBtn3PProperties.Click += new System.EventHandler(this.tsBtn3PProperties_Click);
			// 
			// tsBtnUnMap
			// 
			this.tsBtnUnMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnUnMap.Name = "tsBtnUnMap";
			this.tsBtnUnMap.Text = "UnMap";
			this.tsBtnUnMap.Click += new System.EventHandler(this.tsBtnUnMap_Click);
			// 
			// tsBtnAutoMap
			// 
			this.tsBtnAutoMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnAutoMap.Name = "tsBtnAutoMap";
			this.tsBtnAutoMap.Text = "AutoMap";
			this.tsBtnAutoMap.Click += new System.EventHandler(this.tsBtnAutoMap_Click);
			// 
			// tsBtnPurge
			// 
			this.tsBtnPurge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnPurge.Name = "tsBtnPurge";
			this.tsBtnPurge.Text = "Purge 3rd Party";
			this.tsBtnPurge.Click += new System.EventHandler(this.tsBtnPurge_Click);
			// 
			// tsBtnPurgeQG
			// 
			this.tsBtnPurgeQG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnPurgeQG.Name = "tsBtnPurgeQG";
			this.tsBtnPurgeQG.Text = "Purge QG";
			this.tsBtnPurgeQG.Click += new System.EventHandler(this.tsBtnPurgeQG_Click);
			// 
			// btnExport
			// 
			this.btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnExport.Name = "btnExport";
			this.btnExport.Text = "Export";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// tsbtnDTools
			// 
			this.tsbtnDTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbtnDTools.Name = "tsbtnDTools";
			this.tsbtnDTools.Text = "DTools";
			this.tsbtnDTools.Click += new System.EventHandler(this.tsbtnDTools_Click);
			// 
			// tsBtnUpload
			// 
			this.tsBtnUpload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnUpload.Name = "tsBtnUpload";
			this.tsBtnUpload.Text = "Upload";
			this.tsBtnUpload.Click += new System.EventHandler(this.tsBtnUpload_Click);
			// 
			// tsBtnImportVendorSkus
			// 
			this.tsBtnImportVendorSkus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnImportVendorSkus.Name = "tsBtnImportVendorSkus";
			this.tsBtnImportVendorSkus.Text = "Import Vendor Skus";
			this.tsBtnImportVendorSkus.Click += new System.EventHandler(this.tsBtnImportVendorSkus_Click);
			// 
			// toolStrip3rdParty
			// 
			this.toolStrip3rdParty.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsLblSort_3P,
			this.tsCboSort_3P,
			this.tsLblFilter_3P,
			this.tsCboFilter_3P,
			this.tsLblFind_3P,
			this.tsCboFind_3P});
			// 
			// tsLblSort_3P
			// 
			this.tsLblSort_3P.Name = "tsLblSort_3P";
			this.tsLblSort_3P.Text = "Sort";
			// 
			// tsCboSort_3P
			// 
			this.tsCboSort_3P.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsCboSort_3P.Items.AddRange(new object[] {
			"3rd Party Sku Asc",
			"3rd Party Sku Desc",
			"3rd Party Description Asc",
			"3rd Party Description Desc",
			"Mfg Sku Asc",
			"Mfg Sku Desc"});
			this.tsCboSort_3P.Name = "tsCboSort_3P";
			this.tsCboSort_3P.Size = new System.Drawing.Size(150, 25);
			this.tsCboSort_3P.SelectedIndexChanged += new System.EventHandler(this.tsCboSort_3P_SelectedIndexChanged);
			// 
			// tsLblFilter_3P
			// 
			this.tsLblFilter_3P.Name = "tsLblFilter_3P";
			this.tsLblFilter_3P.Text = "Filter";
			// 
			// tsCboFilter_3P
			// 
			this.tsCboFilter_3P.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsCboFilter_3P.Items.AddRange(new object[] {
			"Display All records",
			"MaterialType/Category",
			"Manufacturer",
			"Mapped",
			"non-Mapped",
			"Orphaned records",
			"Hide Disabled records"});
			this.tsCboFilter_3P.Name = "tsCboFilter_3P";
			this.tsCboFilter_3P.Size = new System.Drawing.Size(150, 25);
			this.tsCboFilter_3P.SelectedIndexChanged += new System.EventHandler(this.tsCboFilter_3P_SelectedIndexChanged);
			// 
			// tsLblFind_3P
			// 
			this.tsLblFind_3P.Name = "tsLblFind_3P";
			this.tsLblFind_3P.Text = "Find";
			// 
			// tsCboFind_3P
			// 
			this.tsCboFind_3P.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsCboFind_3P.Items.AddRange(new object[] {
			"Sku",
			"Description",
			"Mfg Sku"});
			this.tsCboFind_3P.Name = "tsCboFind_3P";
			this.tsCboFind_3P.Size = new System.Drawing.Size(110, 25);
			this.tsCboFind_3P.SelectedIndexChanged += new System.EventHandler(this.tsCboFind_3P_SelectedIndexChanged);
			// 
			// toolStripUser
			// 
			this.toolStripUser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsLblSort_User,
			this.tsCboSort_User,
			this.tsLblFilter_User,
			this.tsCboFilter_User,
			this.tsLblFind_User,
			this.tsCboFind_User});
			// 
			// tsLblSort_User
			// 
			this.tsLblSort_User.Name = "tsLblSort_User";
			this.tsLblSort_User.Text = "Sort";
			// 
			// tsCboSort_User
			// 
			this.tsCboSort_User.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsCboSort_User.Items.AddRange(new object[] {
			"User Sku Asc",
			"User Sku Desc",
			"User Description Asc",
			"User Description Desc",
			"3rd Party Sku Asc",
			"3rd Party Sku Desc"});
			this.tsCboSort_User.Name = "tsCboSort_User";
			this.tsCboSort_User.Size = new System.Drawing.Size(150, 25);
			this.tsCboSort_User.SelectedIndexChanged += new System.EventHandler(this.tsCboSort_User_SelectedIndexChanged);
			// 
			// tsLblFilter_User
			// 
			this.tsLblFilter_User.Name = "tsLblFilter_User";
			this.tsLblFilter_User.Text = "Filter";
			// 
			// tsCboFilter_User
			// 
			this.tsCboFilter_User.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsCboFilter_User.Items.AddRange(new object[] {
			"Display All records",
			"Manufacturer",
			"Mapped",
			"non-Mapped",
			"User Category"});
			this.tsCboFilter_User.Name = "tsCboFilter_User";
			this.tsCboFilter_User.Size = new System.Drawing.Size(150, 25);
			this.tsCboFilter_User.SelectedIndexChanged += new System.EventHandler(this.tsCboFilter_User_SelectedIndexChanged);
			// 
			// tsLblFind_User
			// 
			this.tsLblFind_User.Name = "tsLblFind_User";
			this.tsLblFind_User.Text = "Find";
			// 
			// tsCboFind_User
			// 
			this.tsCboFind_User.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsCboFind_User.Items.AddRange(new object[] {
			"User Sku",
			"User Description",
			"Mfg Sku",
			"3rdParty Sku",
			"3rdParty Description"});
			this.tsCboFind_User.Name = "tsCboFind_User";
			this.tsCboFind_User.Size = new System.Drawing.Size(120, 25);
			this.tsCboFind_User.SelectedIndexChanged += new System.EventHandler(this.tsCboFind_User_SelectedIndexChanged);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsBtnClose,
			this.tsLabel1,
			this.tsLabel2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 738);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1300, 22);
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tsBtnClose
			// 
			this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnClose.ShowDropDownArrow = false;
			this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
			this.tsBtnClose.Name = "tsBtnClose";
			this.tsBtnClose.Text = "Close";
			// 
			// tsLabel1
			// 
			this.tsLabel1.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Text = "";
			// 
			// tsLabel2
			// 
			this.tsLabel2.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
			this.tsLabel2.Name = "tsLabel2";
			this.tsLabel2.Text = "";
			// 
			// grp3rdParty
			// 
			this.grp3rdParty.Controls.Add(this.txtNote2);
			this.grp3rdParty.Controls.Add(this.txtNote1);
			this.grp3rdParty.Controls.Add(this.c1Grid3rdPartyProducts);
			this.grp3rdParty.Controls.Add(this.txt3P_RecordCnt);
			this.grp3rdParty.Controls.Add(this.lbl3P_RecordCnt);
			this.grp3rdParty.Controls.Add(this.txt3P_Filter);
			this.grp3rdParty.Controls.Add(this.lbl3P_Filter);
			this.grp3rdParty.Controls.Add(this.toolStrip3rdParty);
			this.grp3rdParty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.grp3rdParty.Location = new System.Drawing.Point(8, 30);
			this.grp3rdParty.Name = "grp3rdParty";
			this.grp3rdParty.Size = new System.Drawing.Size(640, 700);
			this.grp3rdParty.TabIndex = 0;
			this.grp3rdParty.TabStop = false;
			this.grp3rdParty.Text = "3rd Party Products";
			// 
			// toolStrip3rdParty
			// 
			this.toolStrip3rdParty.Location = new System.Drawing.Point(3, 16);
			this.toolStrip3rdParty.Name = "toolStrip3rdParty";
			this.toolStrip3rdParty.Size = new System.Drawing.Size(634, 25);
			this.toolStrip3rdParty.TabIndex = 0;
			// 
			// lbl3P_Filter
			// 
			this.lbl3P_Filter.Location = new System.Drawing.Point(8, 48);
			this.lbl3P_Filter.Name = "lbl3P_Filter";
			this.lbl3P_Filter.Size = new System.Drawing.Size(40, 17);
			this.lbl3P_Filter.TabIndex = 1;
			this.lbl3P_Filter.Text = "Filter";
			// 
			// txt3P_Filter
			// 
			this.txt3P_Filter.ReadOnly = true;
			this.txt3P_Filter.TabStop = false;
			this.txt3P_Filter.Location = new System.Drawing.Point(50, 45);
			this.txt3P_Filter.Name = "txt3P_Filter";
			this.txt3P_Filter.Size = new System.Drawing.Size(250, 20);
			this.txt3P_Filter.TabIndex = 2;
			// 
			// lbl3P_RecordCnt
			// 
			this.lbl3P_RecordCnt.Location = new System.Drawing.Point(320, 48);
			this.lbl3P_RecordCnt.Name = "lbl3P_RecordCnt";
			this.lbl3P_RecordCnt.Size = new System.Drawing.Size(60, 17);
			this.lbl3P_RecordCnt.TabIndex = 3;
			this.lbl3P_RecordCnt.Text = "Records";
			// 
			// txt3P_RecordCnt
			// 
			this.txt3P_RecordCnt.ReadOnly = true;
			this.txt3P_RecordCnt.TabStop = false;
			this.txt3P_RecordCnt.Location = new System.Drawing.Point(380, 45);
			this.txt3P_RecordCnt.Name = "txt3P_RecordCnt";
			this.txt3P_RecordCnt.Size = new System.Drawing.Size(250, 20);
			this.txt3P_RecordCnt.TabIndex = 4;
			// 
			// c1Grid3rdPartyProducts
			// 
			this.c1Grid3rdPartyProducts.AllowAddNew = false;
			this.c1Grid3rdPartyProducts.AllowDrop = true;
			this.c1Grid3rdPartyProducts.AlternatingRows = false;
			this.c1Grid3rdPartyProducts.FetchRowStyles = true;
			this.c1Grid3rdPartyProducts.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
			this.c1Grid3rdPartyProducts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.c1Grid3rdPartyProducts.Location = new System.Drawing.Point(8, 70);
			this.c1Grid3rdPartyProducts.Name = "c1Grid3rdPartyProducts";
			this.c1Grid3rdPartyProducts.Size = new System.Drawing.Size(624, 560);
			this.c1Grid3rdPartyProducts.TabIndex = 5;
			this.c1Grid3rdPartyProducts.Text = "c1Grid3rdPartyProducts";
			this.c1Grid3rdPartyProducts.PropBag = "Sku||Text|True|100|True;" +
				"Description||Text|True|200|True;" +
				"Unit||Text|True|40|True;" +
				"Mfg Sku||Text|True|90|True;" +
				"Mfg Description||Text|True|150|True;" +
				"MaterialType||Text|True|90|True;" +
				"Map Sku||Text|True|90|True;";
			this.c1Grid3rdPartyProducts.DragDrop += new System.Windows.Forms.DragEventHandler(this.c1Grid3rdPartyProducts_DragDrop);
			this.c1Grid3rdPartyProducts.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.c1Grid3rdPartyProducts_FetchRowStyle);
			this.c1Grid3rdPartyProducts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1Grid3rdPartyProducts_MouseDown);
			this.c1Grid3rdPartyProducts.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1Grid3rdPartyProducts_MouseMove);
			this.c1Grid3rdPartyProducts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c1Grid3rdPartyProducts_MouseUp);
			this.c1Grid3rdPartyProducts.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1Grid3rdPartyProducts_UnboundColumnFetch);
			// 
			// txtNote1
			// 
			this.txtNote1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtNote1.ReadOnly = true;
			this.txtNote1.TabStop = false;
			this.txtNote1.Location = new System.Drawing.Point(8, 636);
			this.txtNote1.Name = "txtNote1";
			this.txtNote1.Size = new System.Drawing.Size(624, 18);
			this.txtNote1.TabIndex = 6;
			this.txtNote1.Text = "Drag a 3rd Party record onto a QG (User) record to Map the two records.";
			// 
			// txtNote2
			// 
			this.txtNote2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtNote2.ReadOnly = true;
			this.txtNote2.TabStop = false;
			this.txtNote2.Location = new System.Drawing.Point(8, 656);
			this.txtNote2.Name = "txtNote2";
			this.txtNote2.Size = new System.Drawing.Size(624, 18);
			this.txtNote2.TabIndex = 7;
			this.txtNote2.Text = "Blue records are Mapped to a QG Sku that no longer exists (Orphaned records).";
			// 
			// grpUser
			// 
			this.grpUser.Controls.Add(this.txtNote4);
			this.grpUser.Controls.Add(this.txtNote3);
			this.grpUser.Controls.Add(this.c1GridUserProducts);
			this.grpUser.Controls.Add(this.txtUser_RecordCnt);
			this.grpUser.Controls.Add(this.lblUser_RecordCnt);
			this.grpUser.Controls.Add(this.txtUser_Filter);
			this.grpUser.Controls.Add(this.lblUser_Filter);
			this.grpUser.Controls.Add(this.toolStripUser);
			this.grpUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.grpUser.Location = new System.Drawing.Point(656, 30);
			this.grpUser.Name = "grpUser";
			this.grpUser.Size = new System.Drawing.Size(636, 700);
			this.grpUser.TabIndex = 1;
			this.grpUser.TabStop = false;
			this.grpUser.Text = "QG (User) Products";
			// 
			// toolStripUser
			// 
			this.toolStripUser.Location = new System.Drawing.Point(3, 16);
			this.toolStripUser.Name = "toolStripUser";
			this.toolStripUser.Size = new System.Drawing.Size(630, 25);
			this.toolStripUser.TabIndex = 0;
			// 
			// lblUser_Filter
			// 
			this.lblUser_Filter.Location = new System.Drawing.Point(8, 48);
			this.lblUser_Filter.Name = "lblUser_Filter";
			this.lblUser_Filter.Size = new System.Drawing.Size(40, 17);
			this.lblUser_Filter.TabIndex = 1;
			this.lblUser_Filter.Text = "Filter";
			// 
			// txtUser_Filter
			// 
			this.txtUser_Filter.ReadOnly = true;
			this.txtUser_Filter.TabStop = false;
			this.txtUser_Filter.Location = new System.Drawing.Point(50, 45);
			this.txtUser_Filter.Name = "txtUser_Filter";
			this.txtUser_Filter.Size = new System.Drawing.Size(250, 20);
			this.txtUser_Filter.TabIndex = 2;
			// 
			// lblUser_RecordCnt
			// 
			this.lblUser_RecordCnt.Location = new System.Drawing.Point(320, 48);
			this.lblUser_RecordCnt.Name = "lblUser_RecordCnt";
			this.lblUser_RecordCnt.Size = new System.Drawing.Size(60, 17);
			this.lblUser_RecordCnt.TabIndex = 3;
			this.lblUser_RecordCnt.Text = "Records";
			// 
			// txtUser_RecordCnt
			// 
			this.txtUser_RecordCnt.ReadOnly = true;
			this.txtUser_RecordCnt.TabStop = false;
			this.txtUser_RecordCnt.Location = new System.Drawing.Point(380, 45);
			this.txtUser_RecordCnt.Name = "txtUser_RecordCnt";
			this.txtUser_RecordCnt.Size = new System.Drawing.Size(248, 20);
			this.txtUser_RecordCnt.TabIndex = 4;
			// 
			// c1GridUserProducts
			// 
			this.c1GridUserProducts.AllowAddNew = false;
			this.c1GridUserProducts.AllowDrop = true;
			this.c1GridUserProducts.FetchRowStyles = true;
			this.c1GridUserProducts.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
			this.c1GridUserProducts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.c1GridUserProducts.Location = new System.Drawing.Point(8, 70);
			this.c1GridUserProducts.Name = "c1GridUserProducts";
			this.c1GridUserProducts.Size = new System.Drawing.Size(620, 560);
			this.c1GridUserProducts.TabIndex = 5;
			this.c1GridUserProducts.Text = "c1GridUserProducts";
			this.c1GridUserProducts.PropBag = "3rdParty Sku||Text|True|90|True;" +
				"3rdParty Description||Text|True|150|True;" +
				"User Sku||Text|True|90|True;" +
				"User Description||Text|True|180|True;" +
				"Unit||Text|True|40|True;" +
				"Mfg Sku||Text|True|90|True;" +
				"Vendor Sku||Text|True|90|True;";
			this.c1GridUserProducts.DragEnter += new System.Windows.Forms.DragEventHandler(this.c1GridUserProducts_DragEnter);
			this.c1GridUserProducts.DragDrop += new System.Windows.Forms.DragEventHandler(this.c1GridUserProducts_DragDrop);
			this.c1GridUserProducts.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.c1GridUserProducts_FetchRowStyle);
			this.c1GridUserProducts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1GridUserProducts_MouseDown);
			this.c1GridUserProducts.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(this.c1GridUserProducts_UnboundColumnFetch);
			// 
			// txtNote3
			// 
			this.txtNote3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtNote3.ReadOnly = true;
			this.txtNote3.TabStop = false;
			this.txtNote3.Location = new System.Drawing.Point(8, 636);
			this.txtNote3.Name = "txtNote3";
			this.txtNote3.Size = new System.Drawing.Size(620, 18);
			this.txtNote3.TabIndex = 6;
			this.txtNote3.Text = "Red records are QG records that are not Mapped.";
			// 
			// txtNote4
			// 
			this.txtNote4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtNote4.ReadOnly = true;
			this.txtNote4.TabStop = false;
			this.txtNote4.Location = new System.Drawing.Point(8, 656);
			this.txtNote4.Name = "txtNote4";
			this.txtNote4.Size = new System.Drawing.Size(620, 18);
			this.txtNote4.TabIndex = 7;
			this.txtNote4.Text = "Mappings are saved with Save, or when the 3rd Party App or the Editor is closed.";
			// 
			// frmEditor_Mapper
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1300, 760);
			this.Controls.Add(this.grpUser);
			this.Controls.Add(this.grp3rdParty);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "frmEditor_Mapper";
			this.Text = "Product Mapper Editor";
			this.Load += new System.EventHandler(this.frmEditor_Mapper_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditor_Mapper_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.c1Grid3rdPartyProducts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridUserProducts)).EndInit();
			this.grp3rdParty.ResumeLayout(false);
			this.grp3rdParty.PerformLayout();
			this.grpUser.ResumeLayout(false);
			this.grpUser.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStrip3rdParty.ResumeLayout(false);
			this.toolStrip3rdParty.PerformLayout();
			this.toolStripUser.ResumeLayout(false);
			this.toolStripUser.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
