namespace LorvaFen
{
	partial class frmOptions
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.BtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPOS = new System.Windows.Forms.TabPage();
			this.grpConnectionType = new System.Windows.Forms.GroupBox();
			this.rBtnWebService = new System.Windows.Forms.RadioButton();
			this.rBtnRemoteServer = new System.Windows.Forms.RadioButton();
			this.rBtnLocalFolder = new System.Windows.Forms.RadioButton();
			this.cboPOS = new System.Windows.Forms.ComboBox();
			this.lblPOS = new System.Windows.Forms.Label();
			this.grpRemote = new System.Windows.Forms.GroupBox();
			this.txtDbase_RemoteFile_Customer = new System.Windows.Forms.TextBox();
			this.lblDbase_RemoteFile_Customer = new System.Windows.Forms.Label();
			this.checkDeleteFTPfile = new System.Windows.Forms.CheckBox();
			this.btnDbase_Test = new System.Windows.Forms.Button();
			this.lblDbase_RemotePathMemo = new System.Windows.Forms.Label();
			this.cboDbase_TransferProtocol = new System.Windows.Forms.ComboBox();
			this.cboDbase_TransferMode = new System.Windows.Forms.ComboBox();
			this.numericDbase_ServerPort = new System.Windows.Forms.NumericUpDown();
			this.btnDbase_RemoteFolderClear = new System.Windows.Forms.Button();
			this.txtDbase_RemoteFile = new System.Windows.Forms.TextBox();
			this.txtDbase_Password = new System.Windows.Forms.TextBox();
			this.txtDbase_UserName = new System.Windows.Forms.TextBox();
			this.lblDbase_TransferProtocol = new System.Windows.Forms.Label();
			this.lblDbase_ConnectionMode = new System.Windows.Forms.Label();
			this.lblDbase_ServerPort = new System.Windows.Forms.Label();
			this.lblDbase_RemoteFile = new System.Windows.Forms.Label();
			this.lblDbase_Password = new System.Windows.Forms.Label();
			this.lblDbase_UserName = new System.Windows.Forms.Label();
			this.txtDbase_ServerAddress = new System.Windows.Forms.TextBox();
			this.lblDbase_ServerAddress = new System.Windows.Forms.Label();
			this.grpLocal = new System.Windows.Forms.GroupBox();
			this.txtSQLpswrd = new System.Windows.Forms.TextBox();
			this.lblSQLpswrd = new System.Windows.Forms.Label();
			this.txtSQLname = new System.Windows.Forms.TextBox();
			this.lblSQLname = new System.Windows.Forms.Label();
			this.btnLocalFile_Customers = new System.Windows.Forms.Button();
			this.txtLocalFile_Customers = new System.Windows.Forms.TextBox();
			this.lblLocalFile_Customers = new System.Windows.Forms.Label();
			this.txtDbase_LocalFile = new System.Windows.Forms.TextBox();
			this.lblDbase_LocalFile = new System.Windows.Forms.Label();
			this.btnDbase_LocalFile = new System.Windows.Forms.Button();
			this.tabExport = new System.Windows.Forms.TabPage();
			this.grpZenvono = new System.Windows.Forms.GroupBox();
			this.btnQGSQL = new System.Windows.Forms.Button();
			this.txtQGSQL = new System.Windows.Forms.TextBox();
			this.lblQGSQL = new System.Windows.Forms.Label();
			this.btnBrowsePathOSE = new System.Windows.Forms.Button();
			this.txtPathOSE = new System.Windows.Forms.TextBox();
			this.lblPathOSE = new System.Windows.Forms.Label();
			this.btnBrowsePathQG = new System.Windows.Forms.Button();
			this.txtPathQG = new System.Windows.Forms.TextBox();
			this.lblPathQG = new System.Windows.Forms.Label();
			this.txtGrpZenvonoLabel = new System.Windows.Forms.TextBox();
			this.grpExport3rdParty = new System.Windows.Forms.GroupBox();
			this.txtExportLPswrd = new System.Windows.Forms.TextBox();
			this.txtExportLName = new System.Windows.Forms.TextBox();
			this.lblExportLPswrd = new System.Windows.Forms.Label();
			this.lblExportLName = new System.Windows.Forms.Label();
			this.txtExportURL = new System.Windows.Forms.TextBox();
			this.lblExportURL = new System.Windows.Forms.Label();
			this.cbo3rdPartyApp = new System.Windows.Forms.ComboBox();
			this.lbl3rdPartyApp = new System.Windows.Forms.Label();
			this.btn3rdPartyAppBrowse = new System.Windows.Forms.Button();
			this.txt3rdPartyAppPath = new System.Windows.Forms.TextBox();
			this.txt3rdPartyLabel = new System.Windows.Forms.TextBox();
			this.lbl3rdPartyAppPath = new System.Windows.Forms.Label();
			this.tabImportFilters = new System.Windows.Forms.TabPage();
			this.grpSO = new System.Windows.Forms.GroupBox();
			this.txtSO = new System.Windows.Forms.TextBox();
			this.lblSO3 = new System.Windows.Forms.Label();
			this.lblSO1 = new System.Windows.Forms.Label();
			this.checkSO = new System.Windows.Forms.CheckBox();
			this.cboSO = new System.Windows.Forms.ComboBox();
			this.statusStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPOS.SuspendLayout();
			this.grpConnectionType.SuspendLayout();
			this.grpRemote.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericDbase_ServerPort)).BeginInit();
			this.grpLocal.SuspendLayout();
			this.tabExport.SuspendLayout();
			this.grpZenvono.SuspendLayout();
			this.grpExport3rdParty.SuspendLayout();
			this.tabImportFilters.SuspendLayout();
			this.grpSO.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.BtnClose});
			this.statusStrip1.Location = new System.Drawing.Point(0, 531);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(471, 22);
			this.statusStrip1.TabIndex = 39;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// BtnClose
			// 
			this.BtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.BtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BtnClose.ForeColor = System.Drawing.Color.Red;
			this.BtnClose.Image = ((System.Drawing.Image)(resources.GetObject("BtnClose.Image")));
			this.BtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnClose.Name = "BtnClose";
			this.BtnClose.ShowDropDownArrow = false;
			this.BtnClose.Size = new System.Drawing.Size(37, 20);
			this.BtnClose.Text = "Close";
			this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPOS);
			this.tabControl1.Controls.Add(this.tabExport);
			this.tabControl1.Controls.Add(this.tabImportFilters);
			this.tabControl1.Location = new System.Drawing.Point(9, 5);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(454, 523);
			this.tabControl1.TabIndex = 40;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPOS
			// 
			this.tabPOS.BackColor = System.Drawing.SystemColors.Window;
			this.tabPOS.Controls.Add(this.grpConnectionType);
			this.tabPOS.Controls.Add(this.cboPOS);
			this.tabPOS.Controls.Add(this.lblPOS);
			this.tabPOS.Controls.Add(this.grpRemote);
			this.tabPOS.Controls.Add(this.grpLocal);
			this.tabPOS.Location = new System.Drawing.Point(4, 22);
			this.tabPOS.Name = "tabPOS";
			this.tabPOS.Padding = new System.Windows.Forms.Padding(3);
			this.tabPOS.Size = new System.Drawing.Size(446, 497);
			this.tabPOS.TabIndex = 0;
			this.tabPOS.Text = "POS";
			// 
			// grpConnectionType
			// 
			this.grpConnectionType.Controls.Add(this.rBtnWebService);
			this.grpConnectionType.Controls.Add(this.rBtnRemoteServer);
			this.grpConnectionType.Controls.Add(this.rBtnLocalFolder);
			this.grpConnectionType.ForeColor = System.Drawing.SystemColors.MenuText;
			this.grpConnectionType.Location = new System.Drawing.Point(9, 33);
			this.grpConnectionType.Name = "grpConnectionType";
			this.grpConnectionType.Size = new System.Drawing.Size(421, 36);
			this.grpConnectionType.TabIndex = 35;
			this.grpConnectionType.TabStop = false;
			this.grpConnectionType.Text = "Connection Method";
			// 
			// rBtnWebService
			// 
			this.rBtnWebService.AutoSize = true;
			this.rBtnWebService.Location = new System.Drawing.Point(325, 14);
			this.rBtnWebService.Name = "rBtnWebService";
			this.rBtnWebService.Size = new System.Drawing.Size(87, 17);
			this.rBtnWebService.TabIndex = 2;
			this.rBtnWebService.Text = "Web Service";
			this.rBtnWebService.UseVisualStyleBackColor = true;
			this.rBtnWebService.CheckedChanged += new System.EventHandler(this.rBtnWebService_CheckedChanged);
			// 
			// rBtnRemoteServer
			// 
			this.rBtnRemoteServer.AutoSize = true;
			this.rBtnRemoteServer.Location = new System.Drawing.Point(163, 13);
			this.rBtnRemoteServer.Name = "rBtnRemoteServer";
			this.rBtnRemoteServer.Size = new System.Drawing.Size(96, 17);
			this.rBtnRemoteServer.TabIndex = 1;
			this.rBtnRemoteServer.Text = "Remote Server";
			this.rBtnRemoteServer.UseVisualStyleBackColor = true;
			this.rBtnRemoteServer.CheckedChanged += new System.EventHandler(this.rBtnRemoteServer_CheckedChanged);
			// 
			// rBtnLocalFolder
			// 
			this.rBtnLocalFolder.AutoSize = true;
			this.rBtnLocalFolder.Location = new System.Drawing.Point(8, 13);
			this.rBtnLocalFolder.Name = "rBtnLocalFolder";
			this.rBtnLocalFolder.Size = new System.Drawing.Size(83, 17);
			this.rBtnLocalFolder.TabIndex = 0;
			this.rBtnLocalFolder.Text = "Local Folder";
			this.rBtnLocalFolder.UseVisualStyleBackColor = true;
			this.rBtnLocalFolder.CheckedChanged += new System.EventHandler(this.rBtnLocalFolder_CheckedChanged);
			// 
			// cboPOS
			// 
			this.cboPOS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPOS.FormattingEnabled = true;
			this.cboPOS.Location = new System.Drawing.Point(120, 6);
			this.cboPOS.Name = "cboPOS";
			this.cboPOS.Size = new System.Drawing.Size(220, 21);
			this.cboPOS.TabIndex = 0;
			this.cboPOS.SelectedIndexChanged += new System.EventHandler(this.cboPOS_SelectedIndexChanged);
			// 
			// lblPOS
			// 
			this.lblPOS.AutoSize = true;
			this.lblPOS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPOS.Location = new System.Drawing.Point(85, 9);
			this.lblPOS.Name = "lblPOS";
			this.lblPOS.Size = new System.Drawing.Size(29, 13);
			this.lblPOS.TabIndex = 32;
			this.lblPOS.Text = "POS";
			this.lblPOS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpRemote
			// 
			this.grpRemote.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.grpRemote.Controls.Add(this.txtDbase_RemoteFile_Customer);
			this.grpRemote.Controls.Add(this.lblDbase_RemoteFile_Customer);
			this.grpRemote.Controls.Add(this.checkDeleteFTPfile);
			this.grpRemote.Controls.Add(this.btnDbase_Test);
			this.grpRemote.Controls.Add(this.lblDbase_RemotePathMemo);
			this.grpRemote.Controls.Add(this.cboDbase_TransferProtocol);
			this.grpRemote.Controls.Add(this.cboDbase_TransferMode);
			this.grpRemote.Controls.Add(this.numericDbase_ServerPort);
			this.grpRemote.Controls.Add(this.btnDbase_RemoteFolderClear);
			this.grpRemote.Controls.Add(this.txtDbase_RemoteFile);
			this.grpRemote.Controls.Add(this.txtDbase_Password);
			this.grpRemote.Controls.Add(this.txtDbase_UserName);
			this.grpRemote.Controls.Add(this.lblDbase_TransferProtocol);
			this.grpRemote.Controls.Add(this.lblDbase_ConnectionMode);
			this.grpRemote.Controls.Add(this.lblDbase_ServerPort);
			this.grpRemote.Controls.Add(this.lblDbase_RemoteFile);
			this.grpRemote.Controls.Add(this.lblDbase_Password);
			this.grpRemote.Controls.Add(this.lblDbase_UserName);
			this.grpRemote.Controls.Add(this.txtDbase_ServerAddress);
			this.grpRemote.Controls.Add(this.lblDbase_ServerAddress);
			this.grpRemote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpRemote.Location = new System.Drawing.Point(9, 207);
			this.grpRemote.Name = "grpRemote";
			this.grpRemote.Size = new System.Drawing.Size(421, 284);
			this.grpRemote.TabIndex = 30;
			this.grpRemote.TabStop = false;
			this.grpRemote.Text = "Remote Server";
			// 
			// txtDbase_RemoteFile_Customer
			// 
			this.txtDbase_RemoteFile_Customer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			this.txtDbase_RemoteFile_Customer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDbase_RemoteFile_Customer.Location = new System.Drawing.Point(100, 127);
			this.txtDbase_RemoteFile_Customer.Name = "txtDbase_RemoteFile_Customer";
			this.txtDbase_RemoteFile_Customer.Size = new System.Drawing.Size(312, 20);
			this.txtDbase_RemoteFile_Customer.TabIndex = 33;
			this.txtDbase_RemoteFile_Customer.TextChanged += new System.EventHandler(this.txtDbase_RemoteFile_Customer_TextChanged);
			// 
			// lblDbase_RemoteFile_Customer
			// 
			this.lblDbase_RemoteFile_Customer.AutoSize = true;
			this.lblDbase_RemoteFile_Customer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDbase_RemoteFile_Customer.Location = new System.Drawing.Point(24, 130);
			this.lblDbase_RemoteFile_Customer.Name = "lblDbase_RemoteFile_Customer";
			this.lblDbase_RemoteFile_Customer.Size = new System.Drawing.Size(70, 13);
			this.lblDbase_RemoteFile_Customer.TabIndex = 34;
			this.lblDbase_RemoteFile_Customer.Text = "Customer File";
			this.lblDbase_RemoteFile_Customer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkDeleteFTPfile
			// 
			this.checkDeleteFTPfile.AutoSize = true;
			this.checkDeleteFTPfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkDeleteFTPfile.Location = new System.Drawing.Point(9, 262);
			this.checkDeleteFTPfile.Name = "checkDeleteFTPfile";
			this.checkDeleteFTPfile.Size = new System.Drawing.Size(250, 17);
			this.checkDeleteFTPfile.TabIndex = 12;
			this.checkDeleteFTPfile.Text = "Delete File from Server once Update completed";
			this.checkDeleteFTPfile.UseVisualStyleBackColor = true;
			this.checkDeleteFTPfile.CheckedChanged += new System.EventHandler(this.checkDeleteFTPfile_CheckedChanged);
			// 
			// btnDbase_Test
			// 
			this.btnDbase_Test.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDbase_Test.ForeColor = System.Drawing.Color.Red;
			this.btnDbase_Test.Location = new System.Drawing.Point(356, 235);
			this.btnDbase_Test.Name = "btnDbase_Test";
			this.btnDbase_Test.Size = new System.Drawing.Size(56, 23);
			this.btnDbase_Test.TabIndex = 13;
			this.btnDbase_Test.Text = "Test";
			this.btnDbase_Test.UseVisualStyleBackColor = true;
			this.btnDbase_Test.Click += new System.EventHandler(this.btnDbase_Test_Click);
			// 
			// lblDbase_RemotePathMemo
			// 
			this.lblDbase_RemotePathMemo.AutoSize = true;
			this.lblDbase_RemotePathMemo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDbase_RemotePathMemo.Location = new System.Drawing.Point(90, 155);
			this.lblDbase_RemotePathMemo.Name = "lblDbase_RemotePathMemo";
			this.lblDbase_RemotePathMemo.Size = new System.Drawing.Size(322, 13);
			this.lblDbase_RemotePathMemo.TabIndex = 32;
			this.lblDbase_RemotePathMemo.Text = "Include Path + File Name (Syntax dependant on Operating System)";
			this.lblDbase_RemotePathMemo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboDbase_TransferProtocol
			// 
			this.cboDbase_TransferProtocol.FormattingEnabled = true;
			this.cboDbase_TransferProtocol.Items.AddRange(new object[] {
			"FTP",
			"FTPS Explicit",
			"FTPS Implicit",
			"SFTP",
			"HTTP"});
			this.cboDbase_TransferProtocol.Location = new System.Drawing.Point(100, 235);
			this.cboDbase_TransferProtocol.Name = "cboDbase_TransferProtocol";
			this.cboDbase_TransferProtocol.Size = new System.Drawing.Size(130, 21);
			this.cboDbase_TransferProtocol.TabIndex = 11;
			this.cboDbase_TransferProtocol.SelectedIndexChanged += new System.EventHandler(this.cboDbase_TransferProtocol_SelectedIndexChanged);
			// 
			// cboDbase_TransferMode
			// 
			this.cboDbase_TransferMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDbase_TransferMode.FormattingEnabled = true;
			this.cboDbase_TransferMode.Items.AddRange(new object[] {
			"Active",
			"Pasive"});
			this.cboDbase_TransferMode.Location = new System.Drawing.Point(100, 206);
			this.cboDbase_TransferMode.Name = "cboDbase_TransferMode";
			this.cboDbase_TransferMode.Size = new System.Drawing.Size(130, 21);
			this.cboDbase_TransferMode.TabIndex = 10;
			this.cboDbase_TransferMode.SelectedIndexChanged += new System.EventHandler(this.cboDbase_TransferMode_SelectedIndexChanged);
			// 
			// numericDbase_ServerPort
			// 
			this.numericDbase_ServerPort.Location = new System.Drawing.Point(100, 177);
			this.numericDbase_ServerPort.Maximum = new decimal(new int[] {
			100000,
			0,
			0,
			0});
			this.numericDbase_ServerPort.Name = "numericDbase_ServerPort";
			this.numericDbase_ServerPort.Size = new System.Drawing.Size(69, 20);
			this.numericDbase_ServerPort.TabIndex = 9;
			this.numericDbase_ServerPort.ThousandsSeparator = true;
			this.numericDbase_ServerPort.Value = new decimal(new int[] {
			21,
			0,
			0,
			0});
			this.numericDbase_ServerPort.ValueChanged += new System.EventHandler(this.numericDbase_ServerPort_ValueChanged);
			// 
			// btnDbase_RemoteFolderClear
			// 
			this.btnDbase_RemoteFolderClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDbase_RemoteFolderClear.Location = new System.Drawing.Point(356, 171);
			this.btnDbase_RemoteFolderClear.Name = "btnDbase_RemoteFolderClear";
			this.btnDbase_RemoteFolderClear.Size = new System.Drawing.Size(56, 23);
			this.btnDbase_RemoteFolderClear.TabIndex = 8;
			this.btnDbase_RemoteFolderClear.Text = "Clear";
			this.btnDbase_RemoteFolderClear.UseVisualStyleBackColor = true;
			this.btnDbase_RemoteFolderClear.Click += new System.EventHandler(this.btnDbase_RemoteFolderClear_Click);
			// 
			// txtDbase_RemoteFile
			// 
			this.txtDbase_RemoteFile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			this.txtDbase_RemoteFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDbase_RemoteFile.Location = new System.Drawing.Point(100, 101);
			this.txtDbase_RemoteFile.Name = "txtDbase_RemoteFile";
			this.txtDbase_RemoteFile.Size = new System.Drawing.Size(312, 20);
			this.txtDbase_RemoteFile.TabIndex = 7;
			this.txtDbase_RemoteFile.TextChanged += new System.EventHandler(this.txtDbase_RemoteFile_TextChanged);
			// 
			// txtDbase_Password
			// 
			this.txtDbase_Password.AcceptsReturn = true;
			this.txtDbase_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDbase_Password.Location = new System.Drawing.Point(100, 74);
			this.txtDbase_Password.Name = "txtDbase_Password";
			this.txtDbase_Password.PasswordChar = '*';
			this.txtDbase_Password.Size = new System.Drawing.Size(200, 20);
			this.txtDbase_Password.TabIndex = 6;
			this.txtDbase_Password.TextChanged += new System.EventHandler(this.txtDbase_Password_TextChanged);
			// 
			// txtDbase_UserName
			// 
			this.txtDbase_UserName.AcceptsTab = true;
			this.txtDbase_UserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDbase_UserName.Location = new System.Drawing.Point(100, 47);
			this.txtDbase_UserName.Name = "txtDbase_UserName";
			this.txtDbase_UserName.Size = new System.Drawing.Size(200, 20);
			this.txtDbase_UserName.TabIndex = 5;
			this.txtDbase_UserName.TextChanged += new System.EventHandler(this.txtDbase_UserName_TextChanged);
			// 
			// lblDbase_TransferProtocol
			// 
			this.lblDbase_TransferProtocol.AutoSize = true;
			this.lblDbase_TransferProtocol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDbase_TransferProtocol.Location = new System.Drawing.Point(6, 235);
			this.lblDbase_TransferProtocol.Name = "lblDbase_TransferProtocol";
			this.lblDbase_TransferProtocol.Size = new System.Drawing.Size(88, 13);
			this.lblDbase_TransferProtocol.TabIndex = 30;
			this.lblDbase_TransferProtocol.Text = "Transfer Protocol";
			this.lblDbase_TransferProtocol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDbase_ConnectionMode
			// 
			this.lblDbase_ConnectionMode.AutoSize = true;
			this.lblDbase_ConnectionMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDbase_ConnectionMode.Location = new System.Drawing.Point(60, 206);
			this.lblDbase_ConnectionMode.Name = "lblDbase_ConnectionMode";
			this.lblDbase_ConnectionMode.Size = new System.Drawing.Size(34, 13);
			this.lblDbase_ConnectionMode.TabIndex = 29;
			this.lblDbase_ConnectionMode.Text = "Mode";
			this.lblDbase_ConnectionMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDbase_ServerPort
			// 
			this.lblDbase_ServerPort.AutoSize = true;
			this.lblDbase_ServerPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDbase_ServerPort.Location = new System.Drawing.Point(68, 177);
			this.lblDbase_ServerPort.Name = "lblDbase_ServerPort";
			this.lblDbase_ServerPort.Size = new System.Drawing.Size(26, 13);
			this.lblDbase_ServerPort.TabIndex = 28;
			this.lblDbase_ServerPort.Text = "Port";
			this.lblDbase_ServerPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDbase_RemoteFile
			// 
			this.lblDbase_RemoteFile.AutoSize = true;
			this.lblDbase_RemoteFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDbase_RemoteFile.Location = new System.Drawing.Point(31, 104);
			this.lblDbase_RemoteFile.Name = "lblDbase_RemoteFile";
			this.lblDbase_RemoteFile.Size = new System.Drawing.Size(63, 13);
			this.lblDbase_RemoteFile.TabIndex = 27;
			this.lblDbase_RemoteFile.Text = "Product File";
			this.lblDbase_RemoteFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDbase_Password
			// 
			this.lblDbase_Password.AutoSize = true;
			this.lblDbase_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDbase_Password.Location = new System.Drawing.Point(41, 77);
			this.lblDbase_Password.Name = "lblDbase_Password";
			this.lblDbase_Password.Size = new System.Drawing.Size(53, 13);
			this.lblDbase_Password.TabIndex = 26;
			this.lblDbase_Password.Text = "Password";
			this.lblDbase_Password.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDbase_UserName
			// 
			this.lblDbase_UserName.AutoSize = true;
			this.lblDbase_UserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDbase_UserName.Location = new System.Drawing.Point(34, 50);
			this.lblDbase_UserName.Name = "lblDbase_UserName";
			this.lblDbase_UserName.Size = new System.Drawing.Size(60, 13);
			this.lblDbase_UserName.TabIndex = 25;
			this.lblDbase_UserName.Text = "User Name";
			this.lblDbase_UserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDbase_ServerAddress
			// 
			this.txtDbase_ServerAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDbase_ServerAddress.Location = new System.Drawing.Point(100, 22);
			this.txtDbase_ServerAddress.Name = "txtDbase_ServerAddress";
			this.txtDbase_ServerAddress.Size = new System.Drawing.Size(312, 20);
			this.txtDbase_ServerAddress.TabIndex = 4;
			this.txtDbase_ServerAddress.TextChanged += new System.EventHandler(this.txtDbase_ServerAddress_TextChanged);
			// 
			// lblDbase_ServerAddress
			// 
			this.lblDbase_ServerAddress.AutoSize = true;
			this.lblDbase_ServerAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDbase_ServerAddress.Location = new System.Drawing.Point(65, 25);
			this.lblDbase_ServerAddress.Name = "lblDbase_ServerAddress";
			this.lblDbase_ServerAddress.Size = new System.Drawing.Size(29, 13);
			this.lblDbase_ServerAddress.TabIndex = 24;
			this.lblDbase_ServerAddress.Text = "URL";
			this.lblDbase_ServerAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpLocal
			// 
			this.grpLocal.Controls.Add(this.txtSQLpswrd);
			this.grpLocal.Controls.Add(this.lblSQLpswrd);
			this.grpLocal.Controls.Add(this.txtSQLname);
			this.grpLocal.Controls.Add(this.lblSQLname);
			this.grpLocal.Controls.Add(this.btnLocalFile_Customers);
			this.grpLocal.Controls.Add(this.txtLocalFile_Customers);
			this.grpLocal.Controls.Add(this.lblLocalFile_Customers);
			this.grpLocal.Controls.Add(this.txtDbase_LocalFile);
			this.grpLocal.Controls.Add(this.lblDbase_LocalFile);
			this.grpLocal.Controls.Add(this.btnDbase_LocalFile);
			this.grpLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpLocal.Location = new System.Drawing.Point(9, 75);
			this.grpLocal.Name = "grpLocal";
			this.grpLocal.Size = new System.Drawing.Size(421, 126);
			this.grpLocal.TabIndex = 29;
			this.grpLocal.TabStop = false;
			this.grpLocal.Text = "POS Options";
			// 
			// txtSQLpswrd
			// 
			this.txtSQLpswrd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtSQLpswrd.Location = new System.Drawing.Point(118, 100);
			this.txtSQLpswrd.Name = "txtSQLpswrd";
			this.txtSQLpswrd.PasswordChar = '*';
			this.txtSQLpswrd.Size = new System.Drawing.Size(232, 20);
			this.txtSQLpswrd.TabIndex = 31;
			this.txtSQLpswrd.UseSystemPasswordChar = true;
			this.txtSQLpswrd.TextChanged += new System.EventHandler(this.txtSQLpswrd_TextChanged);
			// 
			// lblSQLpswrd
			// 
			this.lblSQLpswrd.AutoSize = true;
			this.lblSQLpswrd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSQLpswrd.Location = new System.Drawing.Point(6, 103);
			this.lblSQLpswrd.Name = "lblSQLpswrd";
			this.lblSQLpswrd.Size = new System.Drawing.Size(106, 13);
			this.lblSQLpswrd.TabIndex = 30;
			this.lblSQLpswrd.Text = "SQL Login Password";
			this.lblSQLpswrd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtSQLname
			// 
			this.txtSQLname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtSQLname.Location = new System.Drawing.Point(118, 76);
			this.txtSQLname.Name = "txtSQLname";
			this.txtSQLname.Size = new System.Drawing.Size(232, 20);
			this.txtSQLname.TabIndex = 29;
			this.txtSQLname.TextChanged += new System.EventHandler(this.txtSQLname_TextChanged);
			// 
			// lblSQLname
			// 
			this.lblSQLname.AutoSize = true;
			this.lblSQLname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSQLname.Location = new System.Drawing.Point(24, 79);
			this.lblSQLname.Name = "lblSQLname";
			this.lblSQLname.Size = new System.Drawing.Size(88, 13);
			this.lblSQLname.TabIndex = 28;
			this.lblSQLname.Text = "SQL Login Name";
			this.lblSQLname.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnLocalFile_Customers
			// 
			this.btnLocalFile_Customers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLocalFile_Customers.Location = new System.Drawing.Point(356, 44);
			this.btnLocalFile_Customers.Name = "btnLocalFile_Customers";
			this.btnLocalFile_Customers.Size = new System.Drawing.Size(56, 23);
			this.btnLocalFile_Customers.TabIndex = 27;
			this.btnLocalFile_Customers.UseVisualStyleBackColor = true;
			this.btnLocalFile_Customers.Click += new System.EventHandler(this.btnLocalFile_Customers_Click);
			// 
			// txtLocalFile_Customers
			// 
			this.txtLocalFile_Customers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtLocalFile_Customers.Location = new System.Drawing.Point(118, 47);
			this.txtLocalFile_Customers.Name = "txtLocalFile_Customers";
			this.txtLocalFile_Customers.Size = new System.Drawing.Size(232, 20);
			this.txtLocalFile_Customers.TabIndex = 26;
			this.txtLocalFile_Customers.TextChanged += new System.EventHandler(this.txtLocalFile_Customers_TextChanged);
			// 
			// lblLocalFile_Customers
			// 
			this.lblLocalFile_Customers.AutoSize = true;
			this.lblLocalFile_Customers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLocalFile_Customers.Location = new System.Drawing.Point(24, 50);
			this.lblLocalFile_Customers.Name = "lblLocalFile_Customers";
			this.lblLocalFile_Customers.Size = new System.Drawing.Size(70, 13);
			this.lblLocalFile_Customers.TabIndex = 25;
			this.lblLocalFile_Customers.Text = "Customer File";
			this.lblLocalFile_Customers.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDbase_LocalFile
			// 
			this.txtDbase_LocalFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDbase_LocalFile.Location = new System.Drawing.Point(118, 16);
			this.txtDbase_LocalFile.Name = "txtDbase_LocalFile";
			this.txtDbase_LocalFile.Size = new System.Drawing.Size(232, 20);
			this.txtDbase_LocalFile.TabIndex = 2;
			this.txtDbase_LocalFile.TextChanged += new System.EventHandler(this.txtDbase_LocalFile_TextChanged);
			// 
			// lblDbase_LocalFile
			// 
			this.lblDbase_LocalFile.AutoSize = true;
			this.lblDbase_LocalFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDbase_LocalFile.Location = new System.Drawing.Point(24, 19);
			this.lblDbase_LocalFile.Name = "lblDbase_LocalFile";
			this.lblDbase_LocalFile.Size = new System.Drawing.Size(63, 13);
			this.lblDbase_LocalFile.TabIndex = 24;
			this.lblDbase_LocalFile.Text = "Product File";
			this.lblDbase_LocalFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnDbase_LocalFile
			// 
			this.btnDbase_LocalFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDbase_LocalFile.Location = new System.Drawing.Point(356, 14);
			this.btnDbase_LocalFile.Name = "btnDbase_LocalFile";
			this.btnDbase_LocalFile.Size = new System.Drawing.Size(56, 23);
			this.btnDbase_LocalFile.TabIndex = 3;
			this.btnDbase_LocalFile.UseVisualStyleBackColor = true;
			this.btnDbase_LocalFile.Click += new System.EventHandler(this.btnDbase_LocalFile_Click);
			// 
			// tabExport
			// 
			this.tabExport.BackColor = System.Drawing.SystemColors.Window;
			this.tabExport.Controls.Add(this.grpZenvono);
			this.tabExport.Controls.Add(this.grpExport3rdParty);
			this.tabExport.Location = new System.Drawing.Point(4, 22);
			this.tabExport.Name = "tabExport";
			this.tabExport.Size = new System.Drawing.Size(446, 497);
			this.tabExport.TabIndex = 1;
			this.tabExport.Text = "Export Options";
			// 
			// grpZenvono
			// 
			this.grpZenvono.Controls.Add(this.btnQGSQL);
			this.grpZenvono.Controls.Add(this.txtQGSQL);
			this.grpZenvono.Controls.Add(this.lblQGSQL);
			this.grpZenvono.Controls.Add(this.btnBrowsePathOSE);
			this.grpZenvono.Controls.Add(this.txtPathOSE);
			this.grpZenvono.Controls.Add(this.lblPathOSE);
			this.grpZenvono.Controls.Add(this.btnBrowsePathQG);
			this.grpZenvono.Controls.Add(this.txtPathQG);
			this.grpZenvono.Controls.Add(this.lblPathQG);
			this.grpZenvono.Controls.Add(this.txtGrpZenvonoLabel);
			this.grpZenvono.ForeColor = System.Drawing.SystemColors.MenuText;
			this.grpZenvono.Location = new System.Drawing.Point(4, 234);
			this.grpZenvono.Name = "grpZenvono";
			this.grpZenvono.Size = new System.Drawing.Size(435, 260);
			this.grpZenvono.TabIndex = 1;
			this.grpZenvono.TabStop = false;
			this.grpZenvono.Text = "Zenvono Apps";
			// 
			// btnQGSQL
			// 
			this.btnQGSQL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnQGSQL.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnQGSQL.Location = new System.Drawing.Point(357, 164);
			this.btnQGSQL.Name = "btnQGSQL";
			this.btnQGSQL.Size = new System.Drawing.Size(62, 21);
			this.btnQGSQL.TabIndex = 14;
			this.btnQGSQL.UseVisualStyleBackColor = true;
			this.btnQGSQL.Click += new System.EventHandler(this.btnQGSQL_Click);
			// 
			// txtQGSQL
			// 
			this.txtQGSQL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtQGSQL.Location = new System.Drawing.Point(54, 138);
			this.txtQGSQL.Name = "txtQGSQL";
			this.txtQGSQL.Size = new System.Drawing.Size(365, 20);
			this.txtQGSQL.TabIndex = 13;
			this.txtQGSQL.TextChanged += new System.EventHandler(this.txtQGSQL_TextChanged);
			// 
			// lblQGSQL
			// 
			this.lblQGSQL.AutoSize = true;
			this.lblQGSQL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblQGSQL.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblQGSQL.Location = new System.Drawing.Point(1, 141);
			this.lblQGSQL.Name = "lblQGSQL";
			this.lblQGSQL.Size = new System.Drawing.Size(47, 13);
			this.lblQGSQL.TabIndex = 11;
			this.lblQGSQL.Text = "QG SQL";
			// 
			// btnBrowsePathOSE
			// 
			this.btnBrowsePathOSE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowsePathOSE.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnBrowsePathOSE.Location = new System.Drawing.Point(356, 230);
			this.btnBrowsePathOSE.Name = "btnBrowsePathOSE";
			this.btnBrowsePathOSE.Size = new System.Drawing.Size(62, 21);
			this.btnBrowsePathOSE.TabIndex = 10;
			this.btnBrowsePathOSE.UseVisualStyleBackColor = true;
			this.btnBrowsePathOSE.Click += new System.EventHandler(this.btnBrowsePathOSE_Click);
			// 
			// txtPathOSE
			// 
			this.txtPathOSE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtPathOSE.Location = new System.Drawing.Point(40, 204);
			this.txtPathOSE.Name = "txtPathOSE";
			this.txtPathOSE.Size = new System.Drawing.Size(378, 20);
			this.txtPathOSE.TabIndex = 9;
			this.txtPathOSE.TextChanged += new System.EventHandler(this.txtPathOSE_TextChanged);
			// 
			// lblPathOSE
			// 
			this.lblPathOSE.AutoSize = true;
			this.lblPathOSE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPathOSE.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPathOSE.Location = new System.Drawing.Point(6, 207);
			this.lblPathOSE.Name = "lblPathOSE";
			this.lblPathOSE.Size = new System.Drawing.Size(29, 13);
			this.lblPathOSE.TabIndex = 7;
			this.lblPathOSE.Text = "OSE";
			// 
			// btnBrowsePathQG
			// 
			this.btnBrowsePathQG.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowsePathQG.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnBrowsePathQG.Location = new System.Drawing.Point(357, 98);
			this.btnBrowsePathQG.Name = "btnBrowsePathQG";
			this.btnBrowsePathQG.Size = new System.Drawing.Size(62, 21);
			this.btnBrowsePathQG.TabIndex = 6;
			this.btnBrowsePathQG.UseVisualStyleBackColor = true;
			this.btnBrowsePathQG.Click += new System.EventHandler(this.btnBrowsePathQG_Click);
			// 
			// txtPathQG
			// 
			this.txtPathQG.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtPathQG.Location = new System.Drawing.Point(41, 72);
			this.txtPathQG.Name = "txtPathQG";
			this.txtPathQG.Size = new System.Drawing.Size(378, 20);
			this.txtPathQG.TabIndex = 5;
			this.txtPathQG.TextChanged += new System.EventHandler(this.txtPathQG_TextChanged);
			// 
			// lblPathQG
			// 
			this.lblPathQG.AutoSize = true;
			this.lblPathQG.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPathQG.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPathQG.Location = new System.Drawing.Point(7, 75);
			this.lblPathQG.Name = "lblPathQG";
			this.lblPathQG.Size = new System.Drawing.Size(23, 13);
			this.lblPathQG.TabIndex = 3;
			this.lblPathQG.Text = "QG";
			// 
			// txtGrpZenvonoLabel
			// 
			this.txtGrpZenvonoLabel.BackColor = System.Drawing.SystemColors.Window;
			this.txtGrpZenvonoLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtGrpZenvonoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtGrpZenvonoLabel.ForeColor = System.Drawing.SystemColors.MenuText;
			this.txtGrpZenvonoLabel.Location = new System.Drawing.Point(9, 19);
			this.txtGrpZenvonoLabel.Multiline = true;
			this.txtGrpZenvonoLabel.Name = "txtGrpZenvonoLabel";
			this.txtGrpZenvonoLabel.ReadOnly = true;
			this.txtGrpZenvonoLabel.Size = new System.Drawing.Size(411, 34);
			this.txtGrpZenvonoLabel.TabIndex = 2;
			this.txtGrpZenvonoLabel.TabStop = false;
			this.txtGrpZenvonoLabel.Text = "Set Path of any DataBase if it is not located in the 'default' Folder . Leave 'BLANK' to have MilaFen use 'default' Folder .\r\n";
			this.txtGrpZenvonoLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// grpExport3rdParty
			// 
			this.grpExport3rdParty.BackColor = System.Drawing.SystemColors.Window;
			this.grpExport3rdParty.Controls.Add(this.txtExportLPswrd);
			this.grpExport3rdParty.Controls.Add(this.txtExportLName);
			this.grpExport3rdParty.Controls.Add(this.lblExportLPswrd);
			this.grpExport3rdParty.Controls.Add(this.lblExportLName);
			this.grpExport3rdParty.Controls.Add(this.txtExportURL);
			this.grpExport3rdParty.Controls.Add(this.lblExportURL);
			this.grpExport3rdParty.Controls.Add(this.cbo3rdPartyApp);
			this.grpExport3rdParty.Controls.Add(this.lbl3rdPartyApp);
			this.grpExport3rdParty.Controls.Add(this.btn3rdPartyAppBrowse);
			this.grpExport3rdParty.Controls.Add(this.txt3rdPartyAppPath);
			this.grpExport3rdParty.Controls.Add(this.txt3rdPartyLabel);
			this.grpExport3rdParty.Controls.Add(this.lbl3rdPartyAppPath);
			this.grpExport3rdParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpExport3rdParty.ForeColor = System.Drawing.SystemColors.MenuText;
			this.grpExport3rdParty.Location = new System.Drawing.Point(3, 3);
			this.grpExport3rdParty.Name = "grpExport3rdParty";
			this.grpExport3rdParty.Size = new System.Drawing.Size(436, 225);
			this.grpExport3rdParty.TabIndex = 0;
			this.grpExport3rdParty.TabStop = false;
			this.grpExport3rdParty.Text = "Update Files";
			// 
			// txtExportLPswrd
			// 
			this.txtExportLPswrd.AcceptsReturn = true;
			this.txtExportLPswrd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtExportLPswrd.Location = new System.Drawing.Point(92, 188);
			this.txtExportLPswrd.Name = "txtExportLPswrd";
			this.txtExportLPswrd.PasswordChar = '*';
			this.txtExportLPswrd.Size = new System.Drawing.Size(200, 20);
			this.txtExportLPswrd.TabIndex = 29;
			this.txtExportLPswrd.UseSystemPasswordChar = true;
			this.txtExportLPswrd.TextChanged += new System.EventHandler(this.txtExportLPswrd_TextChanged);
			// 
			// txtExportLName
			// 
			this.txtExportLName.AcceptsTab = true;
			this.txtExportLName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtExportLName.Location = new System.Drawing.Point(92, 161);
			this.txtExportLName.Name = "txtExportLName";
			this.txtExportLName.Size = new System.Drawing.Size(200, 20);
			this.txtExportLName.TabIndex = 28;
			this.txtExportLName.TextChanged += new System.EventHandler(this.txtExportLName_TextChanged);
			// 
			// lblExportLPswrd
			// 
			this.lblExportLPswrd.AutoSize = true;
			this.lblExportLPswrd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExportLPswrd.Location = new System.Drawing.Point(33, 191);
			this.lblExportLPswrd.Name = "lblExportLPswrd";
			this.lblExportLPswrd.Size = new System.Drawing.Size(53, 13);
			this.lblExportLPswrd.TabIndex = 32;
			this.lblExportLPswrd.Text = "Password";
			this.lblExportLPswrd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblExportLName
			// 
			this.lblExportLName.AutoSize = true;
			this.lblExportLName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExportLName.Location = new System.Drawing.Point(26, 164);
			this.lblExportLName.Name = "lblExportLName";
			this.lblExportLName.Size = new System.Drawing.Size(60, 13);
			this.lblExportLName.TabIndex = 31;
			this.lblExportLName.Text = "User Name";
			this.lblExportLName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtExportURL
			// 
			this.txtExportURL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtExportURL.Location = new System.Drawing.Point(92, 136);
			this.txtExportURL.Name = "txtExportURL";
			this.txtExportURL.Size = new System.Drawing.Size(327, 20);
			this.txtExportURL.TabIndex = 27;
			this.txtExportURL.TextChanged += new System.EventHandler(this.txtExportURL_TextChanged);
			// 
			// lblExportURL
			// 
			this.lblExportURL.AutoSize = true;
			this.lblExportURL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExportURL.Location = new System.Drawing.Point(57, 139);
			this.lblExportURL.Name = "lblExportURL";
			this.lblExportURL.Size = new System.Drawing.Size(29, 13);
			this.lblExportURL.TabIndex = 30;
			this.lblExportURL.Text = "URL";
			this.lblExportURL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbo3rdPartyApp
			// 
			this.cbo3rdPartyApp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbo3rdPartyApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbo3rdPartyApp.FormattingEnabled = true;
			this.cbo3rdPartyApp.Location = new System.Drawing.Point(92, 39);
			this.cbo3rdPartyApp.Name = "cbo3rdPartyApp";
			this.cbo3rdPartyApp.Size = new System.Drawing.Size(251, 21);
			this.cbo3rdPartyApp.TabIndex = 0;
			this.cbo3rdPartyApp.SelectedIndexChanged += new System.EventHandler(this.cbo3rdPartyApp_SelectedIndexChanged);
			// 
			// lbl3rdPartyApp
			// 
			this.lbl3rdPartyApp.AutoSize = true;
			this.lbl3rdPartyApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl3rdPartyApp.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl3rdPartyApp.Location = new System.Drawing.Point(60, 42);
			this.lbl3rdPartyApp.Name = "lbl3rdPartyApp";
			this.lbl3rdPartyApp.Size = new System.Drawing.Size(26, 13);
			this.lbl3rdPartyApp.TabIndex = 2;
			this.lbl3rdPartyApp.Text = "App";
			// 
			// btn3rdPartyAppBrowse
			// 
			this.btn3rdPartyAppBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn3rdPartyAppBrowse.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btn3rdPartyAppBrowse.Location = new System.Drawing.Point(357, 102);
			this.btn3rdPartyAppBrowse.Name = "btn3rdPartyAppBrowse";
			this.btn3rdPartyAppBrowse.Size = new System.Drawing.Size(62, 21);
			this.btn3rdPartyAppBrowse.TabIndex = 2;
			this.btn3rdPartyAppBrowse.UseVisualStyleBackColor = true;
			this.btn3rdPartyAppBrowse.Click += new System.EventHandler(this.btn3rdPartyAppBrowse_Click);
			// 
			// txt3rdPartyAppPath
			// 
			this.txt3rdPartyAppPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txt3rdPartyAppPath.Location = new System.Drawing.Point(41, 76);
			this.txt3rdPartyAppPath.Name = "txt3rdPartyAppPath";
			this.txt3rdPartyAppPath.Size = new System.Drawing.Size(378, 20);
			this.txt3rdPartyAppPath.TabIndex = 1;
			this.txt3rdPartyAppPath.TextChanged += new System.EventHandler(this.txt3rdPartyAppPath_TextChanged);
			// 
			// txt3rdPartyLabel
			// 
			this.txt3rdPartyLabel.BackColor = System.Drawing.SystemColors.Window;
			this.txt3rdPartyLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txt3rdPartyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txt3rdPartyLabel.ForeColor = System.Drawing.SystemColors.MenuText;
			this.txt3rdPartyLabel.Location = new System.Drawing.Point(9, 19);
			this.txt3rdPartyLabel.Multiline = true;
			this.txt3rdPartyLabel.Name = "txt3rdPartyLabel";
			this.txt3rdPartyLabel.ReadOnly = true;
			this.txt3rdPartyLabel.Size = new System.Drawing.Size(411, 24);
			this.txt3rdPartyLabel.TabIndex = 1;
			this.txt3rdPartyLabel.TabStop = false;
			this.txt3rdPartyLabel.Text = "Select App to set Export Properties";
			this.txt3rdPartyLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lbl3rdPartyAppPath
			// 
			this.lbl3rdPartyAppPath.AutoSize = true;
			this.lbl3rdPartyAppPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl3rdPartyAppPath.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl3rdPartyAppPath.Location = new System.Drawing.Point(6, 79);
			this.lbl3rdPartyAppPath.Name = "lbl3rdPartyAppPath";
			this.lbl3rdPartyAppPath.Size = new System.Drawing.Size(29, 13);
			this.lbl3rdPartyAppPath.TabIndex = 0;
			this.lbl3rdPartyAppPath.Text = "Path";
			// 
			// tabImportFilters
			// 
			this.tabImportFilters.Controls.Add(this.grpSO);
			this.tabImportFilters.Location = new System.Drawing.Point(4, 22);
			this.tabImportFilters.Name = "tabImportFilters";
			this.tabImportFilters.Size = new System.Drawing.Size(446, 497);
			this.tabImportFilters.TabIndex = 2;
			this.tabImportFilters.Text = "Import Options";
			this.tabImportFilters.UseVisualStyleBackColor = true;
			// 
			// grpSO
			// 
			this.grpSO.Controls.Add(this.txtSO);
			this.grpSO.Controls.Add(this.lblSO3);
			this.grpSO.Controls.Add(this.lblSO1);
			this.grpSO.Controls.Add(this.checkSO);
			this.grpSO.Controls.Add(this.cboSO);
			this.grpSO.Location = new System.Drawing.Point(13, 15);
			this.grpSO.Name = "grpSO";
			this.grpSO.Size = new System.Drawing.Size(423, 91);
			this.grpSO.TabIndex = 0;
			this.grpSO.TabStop = false;
			this.grpSO.Text = "Special Order Items";
			// 
			// txtSO
			// 
			this.txtSO.Location = new System.Drawing.Point(282, 57);
			this.txtSO.Name = "txtSO";
			this.txtSO.Size = new System.Drawing.Size(135, 20);
			this.txtSO.TabIndex = 5;
			this.txtSO.TextChanged += new System.EventHandler(this.txtSO_TextChanged);
			// 
			// lblSO3
			// 
			this.lblSO3.AutoSize = true;
			this.lblSO3.Location = new System.Drawing.Point(171, 59);
			this.lblSO3.Name = "lblSO3";
			this.lblSO3.Size = new System.Drawing.Size(105, 13);
			this.lblSO3.TabIndex = 4;
			this.lblSO3.Text = "following Characters ";
			// 
			// lblSO1
			// 
			this.lblSO1.AutoSize = true;
			this.lblSO1.Location = new System.Drawing.Point(6, 40);
			this.lblSO1.Name = "lblSO1";
			this.lblSO1.Size = new System.Drawing.Size(290, 13);
			this.lblSO1.TabIndex = 2;
			this.lblSO1.Text = "Records are identified as Special Order Items where Skus ...";
			// 
			// checkSO
			// 
			this.checkSO.AutoSize = true;
			this.checkSO.Location = new System.Drawing.Point(6, 19);
			this.checkSO.Name = "checkSO";
			this.checkSO.Size = new System.Drawing.Size(59, 17);
			this.checkSO.TabIndex = 1;
			this.checkSO.Text = "Enable";
			this.checkSO.UseVisualStyleBackColor = true;
			this.checkSO.CheckedChanged += new System.EventHandler(this.checkSO_CheckedChanged);
			// 
			// cboSO
			// 
			this.cboSO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSO.FormattingEnabled = true;
			this.cboSO.Items.AddRange(new object[] {
			"Start With",
			"End With",
			"Contain"});
			this.cboSO.Location = new System.Drawing.Point(6, 57);
			this.cboSO.Name = "cboSO";
			this.cboSO.Size = new System.Drawing.Size(156, 21);
			this.cboSO.TabIndex = 0;
			this.cboSO.SelectedIndexChanged += new System.EventHandler(this.cboSO_SelectedIndexChanged);
			// 
			// frmOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(471, 553);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOptions_FormClosing);
			this.Load += new System.EventHandler(this.frmOptions_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPOS.ResumeLayout(false);
			this.tabPOS.PerformLayout();
			this.grpConnectionType.ResumeLayout(false);
			this.grpConnectionType.PerformLayout();
			this.grpRemote.ResumeLayout(false);
			this.grpRemote.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericDbase_ServerPort)).EndInit();
			this.grpLocal.ResumeLayout(false);
			this.grpLocal.PerformLayout();
			this.tabExport.ResumeLayout(false);
			this.grpZenvono.ResumeLayout(false);
			this.grpZenvono.PerformLayout();
			this.grpExport3rdParty.ResumeLayout(false);
			this.grpExport3rdParty.PerformLayout();
			this.tabImportFilters.ResumeLayout(false);
			this.grpSO.ResumeLayout(false);
			this.grpSO.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripDropDownButton BtnClose;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPOS;
		private System.Windows.Forms.GroupBox grpRemote;
		private System.Windows.Forms.Button btnDbase_Test;
		private System.Windows.Forms.Label lblDbase_RemotePathMemo;
		private System.Windows.Forms.ComboBox cboDbase_TransferProtocol;
		private System.Windows.Forms.ComboBox cboDbase_TransferMode;
		private System.Windows.Forms.NumericUpDown numericDbase_ServerPort;
		private System.Windows.Forms.Button btnDbase_RemoteFolderClear;
		private System.Windows.Forms.TextBox txtDbase_RemoteFile;
		private System.Windows.Forms.TextBox txtDbase_Password;
		private System.Windows.Forms.TextBox txtDbase_UserName;
		private System.Windows.Forms.Label lblDbase_TransferProtocol;
		private System.Windows.Forms.Label lblDbase_ConnectionMode;
		private System.Windows.Forms.Label lblDbase_ServerPort;
		private System.Windows.Forms.Label lblDbase_RemoteFile;
		private System.Windows.Forms.Label lblDbase_Password;
		private System.Windows.Forms.Label lblDbase_UserName;
		private System.Windows.Forms.TextBox txtDbase_ServerAddress;
		private System.Windows.Forms.Label lblDbase_ServerAddress;
		private System.Windows.Forms.GroupBox grpLocal;
		private System.Windows.Forms.TextBox txtDbase_LocalFile;
		private System.Windows.Forms.Label lblDbase_LocalFile;
		private System.Windows.Forms.Button btnDbase_LocalFile;
		private System.Windows.Forms.ComboBox cboPOS;
		private System.Windows.Forms.Label lblPOS;
		private System.Windows.Forms.CheckBox checkDeleteFTPfile;
		private System.Windows.Forms.TabPage tabExport;
		private System.Windows.Forms.GroupBox grpExport3rdParty;
		private System.Windows.Forms.Button btn3rdPartyAppBrowse;
		private System.Windows.Forms.TextBox txt3rdPartyAppPath;
		private System.Windows.Forms.TextBox txt3rdPartyLabel;
		private System.Windows.Forms.Label lbl3rdPartyAppPath;
		private System.Windows.Forms.ComboBox cbo3rdPartyApp;
		private System.Windows.Forms.Label lbl3rdPartyApp;
		private System.Windows.Forms.GroupBox grpConnectionType;
		private System.Windows.Forms.RadioButton rBtnWebService;
		private System.Windows.Forms.RadioButton rBtnRemoteServer;
		private System.Windows.Forms.RadioButton rBtnLocalFolder;
		private System.Windows.Forms.Button btnLocalFile_Customers;
		private System.Windows.Forms.TextBox txtLocalFile_Customers;
		private System.Windows.Forms.Label lblLocalFile_Customers;
		private System.Windows.Forms.GroupBox grpZenvono;
		private System.Windows.Forms.Button btnBrowsePathOSE;
		private System.Windows.Forms.TextBox txtPathOSE;
		private System.Windows.Forms.Label lblPathOSE;
		private System.Windows.Forms.Button btnBrowsePathQG;
		private System.Windows.Forms.TextBox txtPathQG;
		private System.Windows.Forms.Label lblPathQG;
		private System.Windows.Forms.TextBox txtGrpZenvonoLabel;
		private System.Windows.Forms.TextBox txtSQLpswrd;
		private System.Windows.Forms.Label lblSQLpswrd;
		private System.Windows.Forms.TextBox txtSQLname;
		private System.Windows.Forms.Label lblSQLname;
		private System.Windows.Forms.TextBox txtDbase_RemoteFile_Customer;
		private System.Windows.Forms.Label lblDbase_RemoteFile_Customer;
		private System.Windows.Forms.Button btnQGSQL;
		private System.Windows.Forms.TextBox txtQGSQL;
		private System.Windows.Forms.Label lblQGSQL;
		private System.Windows.Forms.TabPage tabImportFilters;
		private System.Windows.Forms.GroupBox grpSO;
		private System.Windows.Forms.TextBox txtSO;
		private System.Windows.Forms.Label lblSO3;
		private System.Windows.Forms.Label lblSO1;
		private System.Windows.Forms.CheckBox checkSO;
		private System.Windows.Forms.ComboBox cboSO;
		private System.Windows.Forms.TextBox txtExportLPswrd;
		private System.Windows.Forms.TextBox txtExportLName;
		private System.Windows.Forms.Label lblExportLPswrd;
		private System.Windows.Forms.Label lblExportLName;
		private System.Windows.Forms.TextBox txtExportURL;
		private System.Windows.Forms.Label lblExportURL;
	}
}
