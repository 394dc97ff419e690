// Designer code of frmEditor_Kits (Tools, Kit Editor and 2020 Kit Editor): creates and lays out
// the controls and the five grids the form's other files use, and wires the handlers of
// frmEditor_Kits.Events.cs. (frmEditor_Kits.Designer.cs holds the control fields.)
namespace Zenvono.QG
{
	partial class frmEditor_Kits
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabKits = new System.Windows.Forms.TabPage();
			this.tabParts = new System.Windows.Forms.TabPage();
			this.tabStylesFinishes = new System.Windows.Forms.TabPage();
			this.lblKitName = new System.Windows.Forms.Label();
			this.cboKitName = new System.Windows.Forms.ComboBox();
			this.btnKitRename = new System.Windows.Forms.Button();
			this.lblKitSku = new System.Windows.Forms.Label();
			this.txtKitSku = new System.Windows.Forms.TextBox();
			this.btnKitSkuRename = new System.Windows.Forms.Button();
			this.lblKitID = new System.Windows.Forms.Label();
			this.txtKitID = new System.Windows.Forms.TextBox();
			this.lblKitType = new System.Windows.Forms.Label();
			this.cboKitType = new System.Windows.Forms.ComboBox();
			this.lblKitComplete = new System.Windows.Forms.Label();
			this.lblKitFilePath = new System.Windows.Forms.Label();
			this.txtKitFilePath = new System.Windows.Forms.TextBox();
			this.btnBrowse_KitFilePath = new System.Windows.Forms.Button();
			this.grpDoorSpecs = new System.Windows.Forms.GroupBox();
			this.lblStyle = new System.Windows.Forms.Label();
			this.cboStyle = new System.Windows.Forms.ComboBox();
			this.lblDoorConstructionMethod = new System.Windows.Forms.Label();
			this.cboDoorConstructionMethod = new System.Windows.Forms.ComboBox();
			this.lblPanelClearance = new System.Windows.Forms.Label();
			this.numPanelClearance = new System.Windows.Forms.NumericUpDown();
			this.lblTRailW = new System.Windows.Forms.Label();
			this.numTRailW = new System.Windows.Forms.NumericUpDown();
			this.lblBRailW = new System.Windows.Forms.Label();
			this.numBRailW = new System.Windows.Forms.NumericUpDown();
			this.lblStileW = new System.Windows.Forms.Label();
			this.numStileW = new System.Windows.Forms.NumericUpDown();
			this.lblTenonD = new System.Windows.Forms.Label();
			this.numTenonD = new System.Windows.Forms.NumericUpDown();
			this.btnDoorRates = new System.Windows.Forms.Button();
			this.btnAdd_Kit = new System.Windows.Forms.Button();
			this.btnDelete_Kit = new System.Windows.Forms.Button();
			this.btnCoverage = new System.Windows.Forms.Button();
			this.c1GridProducts = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.grpPartGroups = new System.Windows.Forms.GroupBox();
			this.btnAdd_KitPartGroup = new System.Windows.Forms.Button();
			this.btnDelete_KitPartGroup = new System.Windows.Forms.Button();
			this.c1GridPartGroups = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.grpParts = new System.Windows.Forms.GroupBox();
			this.lblPartGroup = new System.Windows.Forms.Label();
			this.cboPartGroups = new System.Windows.Forms.ComboBox();
			this.btnAdd_KitPart = new System.Windows.Forms.Button();
			this.btnDelete_KitPart = new System.Windows.Forms.Button();
			this.c1GridParts = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.grpStyle = new System.Windows.Forms.GroupBox();
			this.btnAdd_Style = new System.Windows.Forms.Button();
			this.btnDelete_Style = new System.Windows.Forms.Button();
			this.c1GridStyles = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.grpFinish = new System.Windows.Forms.GroupBox();
			this.btnAdd_Finish = new System.Windows.Forms.Button();
			this.btnDelete_Finish = new System.Windows.Forms.Button();
			this.c1GridFinishes = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.btnNewKit = new System.Windows.Forms.ToolStripButton();
			this.btnCopy = new System.Windows.Forms.ToolStripButton();
			this.btnDeleteKit = new System.Windows.Forms.ToolStripButton();
			this.btnKitList = new System.Windows.Forms.ToolStripButton();
			this.btnImport = new System.Windows.Forms.ToolStripButton();
			this.btnExport = new System.Windows.Forms.ToolStripButton();
			this.lblFilterKitType = new System.Windows.Forms.ToolStripLabel();
			this.cboFilterByKitTypes = new System.Windows.Forms.ToolStripComboBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			((System.ComponentModel.ISupportInitialize)(this.c1GridProducts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridPartGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridParts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridStyles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridFinishes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPanelClearance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTRailW)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBRailW)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numStileW)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTenonD)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabKits.SuspendLayout();
			this.tabParts.SuspendLayout();
			this.tabStylesFinishes.SuspendLayout();
			this.grpDoorSpecs.SuspendLayout();
			this.grpPartGroups.SuspendLayout();
			this.grpParts.SuspendLayout();
			this.grpStyle.SuspendLayout();
			this.grpFinish.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnSave,
			this.btnNewKit,
			this.btnCopy,
			this.btnDeleteKit,
			this.btnKitList,
			this.btnImport,
			this.btnExport,
			this.lblFilterKitType,
			this.cboFilterByKitTypes});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btnSave
			// 
			this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnSave.Name = "btnSave";
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnNewKit
			// 
			this.btnNewKit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnNewKit.Name = "btnNewKit";
			this.btnNewKit.Text = "New Kit";
			this.btnNewKit.Click += new System.EventHandler(this.btnNewKit_Click);
			// 
			// btnCopy
			// 
			this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Text = "Copy Kit";
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnDeleteKit
			// 
			this.btnDeleteKit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnDeleteKit.Name = "btnDeleteKit";
			this.btnDeleteKit.Text = "Delete Kit";
			this.btnDeleteKit.Click += new System.EventHandler(this.btnDeleteKit_Click);
			// 
			// btnKitList
			// 
			this.btnKitList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnKitList.Name = "btnKitList";
			this.btnKitList.Text = "Kit List";
			this.btnKitList.Click += new System.EventHandler(this.btnKitList_Click);
			// 
			// btnImport
			// 
			this.btnImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnImport.Name = "btnImport";
			this.btnImport.Text = "Import";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnExport
			// 
			this.btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnExport.Name = "btnExport";
			this.btnExport.Text = "Export";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// lblFilterKitType
			// 
			this.lblFilterKitType.Margin = new System.Windows.Forms.Padding(40, 1, 0, 2);
			this.lblFilterKitType.Name = "lblFilterKitType";
			this.lblFilterKitType.Text = "Kit Type";
			// 
			// cboFilterByKitTypes
			// 
			this.cboFilterByKitTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFilterByKitTypes.Items.AddRange(new object[] {
			"ALL",
			"ANY",
			"Base Cabinet",
			"Cabinet Door",
			"Tall Cabinet",
			"Wall Cabinet"});
			this.cboFilterByKitTypes.Name = "cboFilterByKitTypes";
			this.cboFilterByKitTypes.Size = new System.Drawing.Size(140, 25);
			this.cboFilterByKitTypes.SelectedIndexChanged += new System.EventHandler(this.cboFilterByKitTypes_SelectedIndexChanged);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsBtnClose,
			this.tsLabel1,
			this.tsLabel2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 678);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tsBtnClose
			// 
			this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsBtnClose.ShowDropDownArrow = false;
			this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
			this.tsBtnClose.Name = "tsBtnClose";
			this.tsBtnClose.Text = "Close";
			this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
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
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabKits);
			this.tabControl1.Controls.Add(this.tabParts);
			this.tabControl1.Controls.Add(this.tabStylesFinishes);
			this.tabControl1.Location = new System.Drawing.Point(4, 30);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Size = new System.Drawing.Size(992, 645);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabKits
			// 
			this.tabKits.Controls.Add(this.c1GridProducts);
			this.tabKits.Controls.Add(this.btnCoverage);
			this.tabKits.Controls.Add(this.btnDelete_Kit);
			this.tabKits.Controls.Add(this.btnAdd_Kit);
			this.tabKits.Controls.Add(this.grpDoorSpecs);
			this.tabKits.Controls.Add(this.btnBrowse_KitFilePath);
			this.tabKits.Controls.Add(this.txtKitFilePath);
			this.tabKits.Controls.Add(this.lblKitFilePath);
			this.tabKits.Controls.Add(this.lblKitComplete);
			this.tabKits.Controls.Add(this.cboKitType);
			this.tabKits.Controls.Add(this.lblKitType);
			this.tabKits.Controls.Add(this.txtKitID);
			this.tabKits.Controls.Add(this.lblKitID);
			this.tabKits.Controls.Add(this.btnKitSkuRename);
			this.tabKits.Controls.Add(this.txtKitSku);
			this.tabKits.Controls.Add(this.lblKitSku);
			this.tabKits.Controls.Add(this.btnKitRename);
			this.tabKits.Controls.Add(this.cboKitName);
			this.tabKits.Controls.Add(this.lblKitName);
			this.tabKits.Name = "tabKits";
			this.tabKits.Size = new System.Drawing.Size(984, 619);
			this.tabKits.TabIndex = 0;
			this.tabKits.UseVisualStyleBackColor = true;
			this.tabKits.Text = "Kits";
			// 
			// tabParts
			// 
			this.tabParts.Controls.Add(this.grpParts);
			this.tabParts.Controls.Add(this.grpPartGroups);
			this.tabParts.Name = "tabParts";
			this.tabParts.Size = new System.Drawing.Size(984, 619);
			this.tabParts.TabIndex = 1;
			this.tabParts.UseVisualStyleBackColor = true;
			this.tabParts.Text = "Parts";
			// 
			// tabStylesFinishes
			// 
			this.tabStylesFinishes.Controls.Add(this.grpFinish);
			this.tabStylesFinishes.Controls.Add(this.grpStyle);
			this.tabStylesFinishes.Name = "tabStylesFinishes";
			this.tabStylesFinishes.Size = new System.Drawing.Size(984, 619);
			this.tabStylesFinishes.TabIndex = 2;
			this.tabStylesFinishes.UseVisualStyleBackColor = true;
			this.tabStylesFinishes.Text = "Styles-Finishes";
			// 
			// lblKitName
			// 
			this.lblKitName.Location = new System.Drawing.Point(8, 12);
			this.lblKitName.Name = "lblKitName";
			this.lblKitName.Size = new System.Drawing.Size(80, 17);
			this.lblKitName.TabIndex = 0;
			this.lblKitName.Text = "Kit Name";
			// 
			// cboKitName
			// 
			this.cboKitName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboKitName.Location = new System.Drawing.Point(95, 9);
			this.cboKitName.Name = "cboKitName";
			this.cboKitName.Size = new System.Drawing.Size(300, 21);
			this.cboKitName.TabIndex = 1;
			this.cboKitName.SelectedIndexChanged += new System.EventHandler(this.cboKitName_SelectedIndexChanged);
			// 
			// btnKitRename
			// 
			this.btnKitRename.Location = new System.Drawing.Point(400, 8);
			this.btnKitRename.Name = "btnKitRename";
			this.btnKitRename.Size = new System.Drawing.Size(80, 23);
			this.btnKitRename.TabIndex = 2;
			this.btnKitRename.Text = "Rename";
			this.btnKitRename.Click += new System.EventHandler(this.btnKitRename_Click);
			// 
			// lblKitSku
			// 
			this.lblKitSku.Location = new System.Drawing.Point(8, 40);
			this.lblKitSku.Name = "lblKitSku";
			this.lblKitSku.Size = new System.Drawing.Size(80, 17);
			this.lblKitSku.TabIndex = 3;
			this.lblKitSku.Text = "Kit Sku";
			// 
			// txtKitSku
			// 
			this.txtKitSku.ReadOnly = true;
			this.txtKitSku.Location = new System.Drawing.Point(95, 37);
			this.txtKitSku.Name = "txtKitSku";
			this.txtKitSku.Size = new System.Drawing.Size(300, 20);
			this.txtKitSku.TabIndex = 4;
			// 
			// btnKitSkuRename
			// 
			this.btnKitSkuRename.Location = new System.Drawing.Point(400, 36);
			this.btnKitSkuRename.Name = "btnKitSkuRename";
			this.btnKitSkuRename.Size = new System.Drawing.Size(80, 23);
			this.btnKitSkuRename.TabIndex = 5;
			this.btnKitSkuRename.Text = "Rename";
			this.btnKitSkuRename.Click += new System.EventHandler(this.btnKitSkuRename_Click);
			// 
			// lblKitID
			// 
			this.lblKitID.Location = new System.Drawing.Point(500, 40);
			this.lblKitID.Name = "lblKitID";
			this.lblKitID.Size = new System.Drawing.Size(50, 17);
			this.lblKitID.TabIndex = 6;
			this.lblKitID.Text = "Kit ID";
			// 
			// txtKitID
			// 
			this.txtKitID.ReadOnly = true;
			this.txtKitID.TabStop = false;
			this.txtKitID.Location = new System.Drawing.Point(555, 37);
			this.txtKitID.Name = "txtKitID";
			this.txtKitID.Size = new System.Drawing.Size(60, 20);
			this.txtKitID.TabIndex = 7;
			// 
			// lblKitType
			// 
			this.lblKitType.Location = new System.Drawing.Point(8, 68);
			this.lblKitType.Name = "lblKitType";
			this.lblKitType.Size = new System.Drawing.Size(80, 17);
			this.lblKitType.TabIndex = 8;
			this.lblKitType.Text = "Kit Type";
			// 
			// cboKitType
			// 
			this.cboKitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboKitType.Items.AddRange(new object[] {
			"ANY",
			"Base Cabinet",
			"Cabinet Door",
			"Tall Cabinet",
			"Wall Cabinet"});
			this.cboKitType.Location = new System.Drawing.Point(95, 65);
			this.cboKitType.Name = "cboKitType";
			this.cboKitType.Size = new System.Drawing.Size(200, 21);
			this.cboKitType.TabIndex = 9;
			this.cboKitType.SelectedIndexChanged += new System.EventHandler(this.cboKitType_SelectedIndexChanged);
			// 
			// lblKitComplete
			// 
			this.lblKitComplete.ForeColor = System.Drawing.Color.Red;
			this.lblKitComplete.Visible = false;
			this.lblKitComplete.Location = new System.Drawing.Point(310, 68);
			this.lblKitComplete.Name = "lblKitComplete";
			this.lblKitComplete.Size = new System.Drawing.Size(170, 17);
			this.lblKitComplete.TabIndex = 10;
			this.lblKitComplete.Text = "Kit is not complete !";
			// 
			// lblKitFilePath
			// 
			this.lblKitFilePath.Location = new System.Drawing.Point(8, 96);
			this.lblKitFilePath.Name = "lblKitFilePath";
			this.lblKitFilePath.Size = new System.Drawing.Size(80, 17);
			this.lblKitFilePath.TabIndex = 11;
			this.lblKitFilePath.Text = "Kit File";
			// 
			// txtKitFilePath
			// 
			this.txtKitFilePath.ReadOnly = true;
			this.txtKitFilePath.Location = new System.Drawing.Point(95, 93);
			this.txtKitFilePath.Name = "txtKitFilePath";
			this.txtKitFilePath.Size = new System.Drawing.Size(385, 20);
			this.txtKitFilePath.TabIndex = 12;
			// 
			// btnBrowse_KitFilePath
			// 
			this.btnBrowse_KitFilePath.Location = new System.Drawing.Point(485, 92);
			this.btnBrowse_KitFilePath.Name = "btnBrowse_KitFilePath";
			this.btnBrowse_KitFilePath.Size = new System.Drawing.Size(80, 23);
			this.btnBrowse_KitFilePath.TabIndex = 13;
			this.btnBrowse_KitFilePath.Text = "Browse";
			this.btnBrowse_KitFilePath.Click += new System.EventHandler(this.btnBrowse_KitFilePath_Click);
			// 
			// grpDoorSpecs
			// 
			this.grpDoorSpecs.Controls.Add(this.btnDoorRates);
			this.grpDoorSpecs.Controls.Add(this.numTenonD);
			this.grpDoorSpecs.Controls.Add(this.lblTenonD);
			this.grpDoorSpecs.Controls.Add(this.numStileW);
			this.grpDoorSpecs.Controls.Add(this.lblStileW);
			this.grpDoorSpecs.Controls.Add(this.numBRailW);
			this.grpDoorSpecs.Controls.Add(this.lblBRailW);
			this.grpDoorSpecs.Controls.Add(this.numTRailW);
			this.grpDoorSpecs.Controls.Add(this.lblTRailW);
			this.grpDoorSpecs.Controls.Add(this.numPanelClearance);
			this.grpDoorSpecs.Controls.Add(this.lblPanelClearance);
			this.grpDoorSpecs.Controls.Add(this.cboDoorConstructionMethod);
			this.grpDoorSpecs.Controls.Add(this.lblDoorConstructionMethod);
			this.grpDoorSpecs.Controls.Add(this.cboStyle);
			this.grpDoorSpecs.Controls.Add(this.lblStyle);
			this.grpDoorSpecs.Visible = false;
			this.grpDoorSpecs.Location = new System.Drawing.Point(630, 4);
			this.grpDoorSpecs.Name = "grpDoorSpecs";
			this.grpDoorSpecs.Size = new System.Drawing.Size(346, 200);
			this.grpDoorSpecs.TabIndex = 14;
			this.grpDoorSpecs.TabStop = false;
			this.grpDoorSpecs.Text = "Door Specifications";
			// 
			// lblStyle
			// 
			this.lblStyle.Location = new System.Drawing.Point(8, 22);
			this.lblStyle.Name = "lblStyle";
			this.lblStyle.Size = new System.Drawing.Size(150, 17);
			this.lblStyle.TabIndex = 0;
			this.lblStyle.Text = "Style";
			// 
			// cboStyle
			// 
			this.cboStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStyle.Location = new System.Drawing.Point(165, 19);
			this.cboStyle.Name = "cboStyle";
			this.cboStyle.Size = new System.Drawing.Size(170, 21);
			this.cboStyle.TabIndex = 1;
			this.cboStyle.SelectedIndexChanged += new System.EventHandler(this.cboStyle_SelectedIndexChanged);
			// 
			// lblDoorConstructionMethod
			// 
			this.lblDoorConstructionMethod.Location = new System.Drawing.Point(8, 48);
			this.lblDoorConstructionMethod.Name = "lblDoorConstructionMethod";
			this.lblDoorConstructionMethod.Size = new System.Drawing.Size(150, 17);
			this.lblDoorConstructionMethod.TabIndex = 2;
			this.lblDoorConstructionMethod.Text = "Construction Method";
			// 
			// cboDoorConstructionMethod
			// 
			this.cboDoorConstructionMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDoorConstructionMethod.Location = new System.Drawing.Point(165, 45);
			this.cboDoorConstructionMethod.Name = "cboDoorConstructionMethod";
			this.cboDoorConstructionMethod.Size = new System.Drawing.Size(170, 21);
			this.cboDoorConstructionMethod.TabIndex = 3;
			this.cboDoorConstructionMethod.SelectedIndexChanged += new System.EventHandler(this.cboDoorConstructionMethod_SelectedIndexChanged);
			// 
			// lblPanelClearance
			// 
			this.lblPanelClearance.Location = new System.Drawing.Point(8, 74);
			this.lblPanelClearance.Name = "lblPanelClearance";
			this.lblPanelClearance.Size = new System.Drawing.Size(110, 17);
			this.lblPanelClearance.TabIndex = 4;
			this.lblPanelClearance.Text = "Panel Clearance";
			// 
			// numPanelClearance
			// 
			this.numPanelClearance.DecimalPlaces = 4;
			this.numPanelClearance.Increment = new decimal(new int[] {625, 0, 0, 262144});
			this.numPanelClearance.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numPanelClearance.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numPanelClearance.Location = new System.Drawing.Point(120, 72);
			this.numPanelClearance.Name = "numPanelClearance";
			this.numPanelClearance.Size = new System.Drawing.Size(65, 20);
			this.numPanelClearance.TabIndex = 5;
			this.numPanelClearance.ValueChanged += new System.EventHandler(this.numPanelClearance_ValueChanged);
			// 
			// lblTRailW
			// 
			this.lblTRailW.Location = new System.Drawing.Point(8, 100);
			this.lblTRailW.Name = "lblTRailW";
			this.lblTRailW.Size = new System.Drawing.Size(110, 17);
			this.lblTRailW.TabIndex = 6;
			this.lblTRailW.Text = "Top Rail Width";
			// 
			// numTRailW
			// 
			this.numTRailW.DecimalPlaces = 4;
			this.numTRailW.Increment = new decimal(new int[] {625, 0, 0, 262144});
			this.numTRailW.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numTRailW.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numTRailW.Location = new System.Drawing.Point(120, 98);
			this.numTRailW.Name = "numTRailW";
			this.numTRailW.Size = new System.Drawing.Size(65, 20);
			this.numTRailW.TabIndex = 7;
			this.numTRailW.ValueChanged += new System.EventHandler(this.numTRailW_ValueChanged);
			// 
			// lblBRailW
			// 
			this.lblBRailW.Location = new System.Drawing.Point(8, 126);
			this.lblBRailW.Name = "lblBRailW";
			this.lblBRailW.Size = new System.Drawing.Size(110, 17);
			this.lblBRailW.TabIndex = 8;
			this.lblBRailW.Text = "Btm Rail Width";
			// 
			// numBRailW
			// 
			this.numBRailW.DecimalPlaces = 4;
			this.numBRailW.Increment = new decimal(new int[] {625, 0, 0, 262144});
			this.numBRailW.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numBRailW.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numBRailW.Location = new System.Drawing.Point(120, 124);
			this.numBRailW.Name = "numBRailW";
			this.numBRailW.Size = new System.Drawing.Size(65, 20);
			this.numBRailW.TabIndex = 9;
			this.numBRailW.ValueChanged += new System.EventHandler(this.numBRailW_ValueChanged);
			// 
			// lblStileW
			// 
			this.lblStileW.Location = new System.Drawing.Point(195, 74);
			this.lblStileW.Name = "lblStileW";
			this.lblStileW.Size = new System.Drawing.Size(80, 17);
			this.lblStileW.TabIndex = 10;
			this.lblStileW.Text = "Stile Width";
			// 
			// numStileW
			// 
			this.numStileW.DecimalPlaces = 4;
			this.numStileW.Increment = new decimal(new int[] {625, 0, 0, 262144});
			this.numStileW.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numStileW.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numStileW.Location = new System.Drawing.Point(275, 72);
			this.numStileW.Name = "numStileW";
			this.numStileW.Size = new System.Drawing.Size(65, 20);
			this.numStileW.TabIndex = 11;
			this.numStileW.ValueChanged += new System.EventHandler(this.numStileW_ValueChanged);
			// 
			// lblTenonD
			// 
			this.lblTenonD.Location = new System.Drawing.Point(195, 100);
			this.lblTenonD.Name = "lblTenonD";
			this.lblTenonD.Size = new System.Drawing.Size(80, 17);
			this.lblTenonD.TabIndex = 12;
			this.lblTenonD.Text = "Tenon Depth";
			// 
			// numTenonD
			// 
			this.numTenonD.DecimalPlaces = 4;
			this.numTenonD.Increment = new decimal(new int[] {625, 0, 0, 262144});
			this.numTenonD.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numTenonD.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numTenonD.Location = new System.Drawing.Point(275, 98);
			this.numTenonD.Name = "numTenonD";
			this.numTenonD.Size = new System.Drawing.Size(65, 20);
			this.numTenonD.TabIndex = 13;
			this.numTenonD.ValueChanged += new System.EventHandler(this.numTenonD_ValueChanged);
			// 
			// btnDoorRates
			// 
			this.btnDoorRates.Location = new System.Drawing.Point(8, 160);
			this.btnDoorRates.Name = "btnDoorRates";
			this.btnDoorRates.Size = new System.Drawing.Size(110, 25);
			this.btnDoorRates.TabIndex = 14;
			this.btnDoorRates.Text = "Door Rates";
			this.btnDoorRates.Click += new System.EventHandler(this.btnDoorRates_Click);
			// 
			// btnAdd_Kit
			// 
			this.btnAdd_Kit.Location = new System.Drawing.Point(8, 175);
			this.btnAdd_Kit.Name = "btnAdd_Kit";
			this.btnAdd_Kit.Size = new System.Drawing.Size(110, 25);
			this.btnAdd_Kit.TabIndex = 15;
			this.btnAdd_Kit.Text = "Add Product";
			this.btnAdd_Kit.Click += new System.EventHandler(this.btnAdd_Kit_Click);
			// 
			// btnDelete_Kit
			// 
			this.btnDelete_Kit.Location = new System.Drawing.Point(124, 175);
			this.btnDelete_Kit.Name = "btnDelete_Kit";
			this.btnDelete_Kit.Size = new System.Drawing.Size(110, 25);
			this.btnDelete_Kit.TabIndex = 16;
			this.btnDelete_Kit.Text = "Delete Product";
			this.btnDelete_Kit.Click += new System.EventHandler(this.btnDelete_Kit_Click);
			// 
			// btnCoverage
			// 
			this.btnCoverage.Location = new System.Drawing.Point(240, 175);
			this.btnCoverage.Name = "btnCoverage";
			this.btnCoverage.Size = new System.Drawing.Size(110, 25);
			this.btnCoverage.TabIndex = 17;
			this.btnCoverage.Text = "Coverage";
			this.btnCoverage.Click += new System.EventHandler(this.btnCoverage_Click);
			// 
			// c1GridProducts
			// 
			this.c1GridProducts.AllowAddNew = false;
			this.c1GridProducts.AlternatingRows = true;
			this.c1GridProducts.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
			this.c1GridProducts.Location = new System.Drawing.Point(8, 210);
			this.c1GridProducts.Name = "c1GridProducts";
			this.c1GridProducts.Size = new System.Drawing.Size(968, 400);
			this.c1GridProducts.TabIndex = 18;
			this.c1GridProducts.Text = "c1GridProducts";
			this.c1GridProducts.PropBag = "Part|CategoryKitName|Text|True|150|True;" +
				"ProductSku|Sku|Text|True|120|True;" +
				"Description|Description|Text|True|250|True;" +
				"Unit|Unit|Text|True|50|True;" +
				"Qty|Qty|Text|True|60;" +
				"AppRate|AppRate|Text|True|60;" +
				"Style|Style|Text|True|80|True;" +
				"Finish|Finish|Text|True|80|True;" +
				"Kit|KitYN|Check|True|40|True;";
			this.c1GridProducts.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridProducts_BeforeColUpdate);
			// 
			// grpPartGroups
			// 
			this.grpPartGroups.Controls.Add(this.c1GridPartGroups);
			this.grpPartGroups.Controls.Add(this.btnDelete_KitPartGroup);
			this.grpPartGroups.Controls.Add(this.btnAdd_KitPartGroup);
			this.grpPartGroups.Location = new System.Drawing.Point(8, 8);
			this.grpPartGroups.Name = "grpPartGroups";
			this.grpPartGroups.Size = new System.Drawing.Size(330, 600);
			this.grpPartGroups.TabIndex = 0;
			this.grpPartGroups.TabStop = false;
			this.grpPartGroups.Text = "Part Groups";
			// 
			// btnAdd_KitPartGroup
			// 
			this.btnAdd_KitPartGroup.Location = new System.Drawing.Point(8, 20);
			this.btnAdd_KitPartGroup.Name = "btnAdd_KitPartGroup";
			this.btnAdd_KitPartGroup.Size = new System.Drawing.Size(90, 25);
			this.btnAdd_KitPartGroup.TabIndex = 0;
			this.btnAdd_KitPartGroup.Text = "Add";
			this.btnAdd_KitPartGroup.Click += new System.EventHandler(this.btnAdd_KitPartGroup_Click);
			// 
			// btnDelete_KitPartGroup
			// 
			this.btnDelete_KitPartGroup.Location = new System.Drawing.Point(104, 20);
			this.btnDelete_KitPartGroup.Name = "btnDelete_KitPartGroup";
			this.btnDelete_KitPartGroup.Size = new System.Drawing.Size(90, 25);
			this.btnDelete_KitPartGroup.TabIndex = 1;
			this.btnDelete_KitPartGroup.Text = "Delete";
			this.btnDelete_KitPartGroup.Click += new System.EventHandler(this.btnDelete_KitPartGroup_Click);
			// 
			// c1GridPartGroups
			// 
			this.c1GridPartGroups.AllowAddNew = false;
			this.c1GridPartGroups.AlternatingRows = true;
			this.c1GridPartGroups.Location = new System.Drawing.Point(8, 52);
			this.c1GridPartGroups.Name = "c1GridPartGroups";
			this.c1GridPartGroups.Size = new System.Drawing.Size(314, 540);
			this.c1GridPartGroups.TabIndex = 2;
			this.c1GridPartGroups.Text = "c1GridPartGroups";
			this.c1GridPartGroups.PropBag = "Name|Name|Text|True|260|True;";
			// 
			// grpParts
			// 
			this.grpParts.Controls.Add(this.c1GridParts);
			this.grpParts.Controls.Add(this.btnDelete_KitPart);
			this.grpParts.Controls.Add(this.btnAdd_KitPart);
			this.grpParts.Controls.Add(this.cboPartGroups);
			this.grpParts.Controls.Add(this.lblPartGroup);
			this.grpParts.Location = new System.Drawing.Point(346, 8);
			this.grpParts.Name = "grpParts";
			this.grpParts.Size = new System.Drawing.Size(630, 600);
			this.grpParts.TabIndex = 1;
			this.grpParts.TabStop = false;
			this.grpParts.Text = "Parts";
			// 
			// lblPartGroup
			// 
			this.lblPartGroup.Location = new System.Drawing.Point(8, 24);
			this.lblPartGroup.Name = "lblPartGroup";
			this.lblPartGroup.Size = new System.Drawing.Size(70, 17);
			this.lblPartGroup.TabIndex = 0;
			this.lblPartGroup.Text = "Part Group";
			// 
			// cboPartGroups
			// 
			this.cboPartGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPartGroups.Location = new System.Drawing.Point(80, 21);
			this.cboPartGroups.Name = "cboPartGroups";
			this.cboPartGroups.Size = new System.Drawing.Size(220, 21);
			this.cboPartGroups.TabIndex = 1;
			this.cboPartGroups.SelectedIndexChanged += new System.EventHandler(this.cboPartGroups_SelectedIndexChanged);
			// 
			// btnAdd_KitPart
			// 
			this.btnAdd_KitPart.Location = new System.Drawing.Point(320, 20);
			this.btnAdd_KitPart.Name = "btnAdd_KitPart";
			this.btnAdd_KitPart.Size = new System.Drawing.Size(90, 25);
			this.btnAdd_KitPart.TabIndex = 2;
			this.btnAdd_KitPart.Text = "Add";
			this.btnAdd_KitPart.Click += new System.EventHandler(this.btnAdd_KitPart_Click);
			// 
			// btnDelete_KitPart
			// 
			this.btnDelete_KitPart.Location = new System.Drawing.Point(416, 20);
			this.btnDelete_KitPart.Name = "btnDelete_KitPart";
			this.btnDelete_KitPart.Size = new System.Drawing.Size(90, 25);
			this.btnDelete_KitPart.TabIndex = 3;
			this.btnDelete_KitPart.Text = "Delete";
			this.btnDelete_KitPart.Click += new System.EventHandler(this.btnDelete_KitPart_Click);
			// 
			// c1GridParts
			// 
			this.c1GridParts.AllowAddNew = false;
			this.c1GridParts.AlternatingRows = true;
			this.c1GridParts.Location = new System.Drawing.Point(8, 52);
			this.c1GridParts.Name = "c1GridParts";
			this.c1GridParts.Size = new System.Drawing.Size(614, 540);
			this.c1GridParts.TabIndex = 4;
			this.c1GridParts.Text = "c1GridParts";
			this.c1GridParts.PropBag = "PartSku|PartSku|Text|True|120;" +
				"Description|Description|Text|True|280;" +
				"Export|ExportYN|Check|True|50;" +
				"Usage|Usage|Text|True|100;";
			this.c1GridParts.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridParts_BeforeColUpdate);
			// 
			// grpStyle
			// 
			this.grpStyle.Controls.Add(this.c1GridStyles);
			this.grpStyle.Controls.Add(this.btnDelete_Style);
			this.grpStyle.Controls.Add(this.btnAdd_Style);
			this.grpStyle.Location = new System.Drawing.Point(8, 8);
			this.grpStyle.Name = "grpStyle";
			this.grpStyle.Size = new System.Drawing.Size(380, 600);
			this.grpStyle.TabIndex = 0;
			this.grpStyle.TabStop = false;
			this.grpStyle.Text = "Styles";
			// 
			// btnAdd_Style
			// 
			this.btnAdd_Style.Location = new System.Drawing.Point(8, 20);
			this.btnAdd_Style.Name = "btnAdd_Style";
			this.btnAdd_Style.Size = new System.Drawing.Size(90, 25);
			this.btnAdd_Style.TabIndex = 0;
			this.btnAdd_Style.Text = "Add";
			this.btnAdd_Style.Click += new System.EventHandler(this.btnAdd_Style_Click);
			// 
			// btnDelete_Style
			// 
			this.btnDelete_Style.Location = new System.Drawing.Point(104, 20);
			this.btnDelete_Style.Name = "btnDelete_Style";
			this.btnDelete_Style.Size = new System.Drawing.Size(90, 25);
			this.btnDelete_Style.TabIndex = 1;
			this.btnDelete_Style.Text = "Delete";
			this.btnDelete_Style.Click += new System.EventHandler(this.btnDelete_Style_Click);
			// 
			// c1GridStyles
			// 
			this.c1GridStyles.AllowAddNew = false;
			this.c1GridStyles.AlternatingRows = true;
			this.c1GridStyles.Location = new System.Drawing.Point(8, 52);
			this.c1GridStyles.Name = "c1GridStyles";
			this.c1GridStyles.Size = new System.Drawing.Size(364, 540);
			this.c1GridStyles.TabIndex = 2;
			this.c1GridStyles.Text = "c1GridStyles";
			this.c1GridStyles.PropBag = "Name|Name|Text|True|300|True;";
			// 
			// grpFinish
			// 
			this.grpFinish.Controls.Add(this.c1GridFinishes);
			this.grpFinish.Controls.Add(this.btnDelete_Finish);
			this.grpFinish.Controls.Add(this.btnAdd_Finish);
			this.grpFinish.Location = new System.Drawing.Point(396, 8);
			this.grpFinish.Name = "grpFinish";
			this.grpFinish.Size = new System.Drawing.Size(580, 600);
			this.grpFinish.TabIndex = 1;
			this.grpFinish.TabStop = false;
			this.grpFinish.Text = "Finishes";
			// 
			// btnAdd_Finish
			// 
			this.btnAdd_Finish.Location = new System.Drawing.Point(8, 20);
			this.btnAdd_Finish.Name = "btnAdd_Finish";
			this.btnAdd_Finish.Size = new System.Drawing.Size(90, 25);
			this.btnAdd_Finish.TabIndex = 0;
			this.btnAdd_Finish.Text = "Add";
			this.btnAdd_Finish.Click += new System.EventHandler(this.btnAdd_Finish_Click);
			// 
			// btnDelete_Finish
			// 
			this.btnDelete_Finish.Location = new System.Drawing.Point(104, 20);
			this.btnDelete_Finish.Name = "btnDelete_Finish";
			this.btnDelete_Finish.Size = new System.Drawing.Size(90, 25);
			this.btnDelete_Finish.TabIndex = 1;
			this.btnDelete_Finish.Text = "Delete";
			this.btnDelete_Finish.Click += new System.EventHandler(this.btnDelete_Finish_Click);
			// 
			// c1GridFinishes
			// 
			this.c1GridFinishes.AllowAddNew = false;
			this.c1GridFinishes.AlternatingRows = true;
			this.c1GridFinishes.Location = new System.Drawing.Point(8, 52);
			this.c1GridFinishes.Name = "c1GridFinishes";
			this.c1GridFinishes.Size = new System.Drawing.Size(564, 540);
			this.c1GridFinishes.TabIndex = 2;
			this.c1GridFinishes.Text = "c1GridFinishes";
			this.c1GridFinishes.PropBag = "Name|Name|Text|True|300|True;" +
				"Door|DoorFinishYN|Check|True|60;" +
				"Cabinet|CabinetFinishYN|Check|True|60;";
			this.c1GridFinishes.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1GridFinishes_BeforeColUpdate);
			// 
			// frmEditor_Kits
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 700);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "frmEditor_Kits";
			this.Text = "Kit Editor";
			this.Load += new System.EventHandler(this.frmEditor_Kits_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditor_Kits_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.c1GridProducts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridPartGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridParts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridStyles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1GridFinishes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPanelClearance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTRailW)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBRailW)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numStileW)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTenonD)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabKits.ResumeLayout(false);
			this.tabKits.PerformLayout();
			this.tabParts.ResumeLayout(false);
			this.tabParts.PerformLayout();
			this.tabStylesFinishes.ResumeLayout(false);
			this.tabStylesFinishes.PerformLayout();
			this.grpDoorSpecs.ResumeLayout(false);
			this.grpDoorSpecs.PerformLayout();
			this.grpPartGroups.ResumeLayout(false);
			this.grpPartGroups.PerformLayout();
			this.grpParts.ResumeLayout(false);
			this.grpParts.PerformLayout();
			this.grpStyle.ResumeLayout(false);
			this.grpStyle.PerformLayout();
			this.grpFinish.ResumeLayout(false);
			this.grpFinish.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
