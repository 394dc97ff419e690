/*
 * Lays out Export, POS and E-Mail tab controls and wires their change or click handlers.
 */
using ZENVONO;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace Zenvono.QG
{
	public partial class frmOptions : System.Windows.Forms.Form
	{
		private void InitializeComponentPart4()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
			this.rBtnCPhase.TabIndex = 10;
			this.rBtnCPhase.TabStop = true;
			this.rBtnCPhase.Text = "by Constuction Phase";
			this.rBtnCPhase.UseVisualStyleBackColor = false;
			this.rBtnCPhase.CheckedChanged += new EventHandler(this.rBtnCPhase_CheckedChanged);
			this.rBtnCategory.AutoSize = true;
			this.rBtnCategory.BackColor = System.Drawing.SystemColors.Window;
			this.rBtnCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.rBtnCategory.Location = new System.Drawing.Point(144, 19);
			this.rBtnCategory.Name = "rBtnCategory";
			this.rBtnCategory.Size = new System.Drawing.Size(81, 17);
			this.rBtnCategory.TabIndex = 11;
			this.rBtnCategory.Text = "by Category";
			this.rBtnCategory.UseVisualStyleBackColor = false;
			this.rBtnCategory.CheckedChanged += new EventHandler(this.rBtnCategory_CheckedChanged);
			this.grpPF.Controls.Add(this.checkRndLFlengths);
			this.grpPF.Controls.Add(this.txtPFCommentLF);
			this.grpPF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.grpPF.Location = new System.Drawing.Point(7, 154);
			this.grpPF.Name = "grpPF";
			this.grpPF.Size = new System.Drawing.Size(566, 97);
			this.grpPF.TabIndex = 12;
			this.grpPF.TabStop = false;
			this.grpPF.Text = "PostFrame Module";
			this.checkRndLFlengths.BackColor = System.Drawing.SystemColors.Window;
			this.checkRndLFlengths.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.checkRndLFlengths.Location = new System.Drawing.Point(7, 74);
			this.checkRndLFlengths.Name = "checkRndLFlengths";
			this.checkRndLFlengths.Size = new System.Drawing.Size(329, 16);
			this.checkRndLFlengths.TabIndex = 10;
			this.checkRndLFlengths.Text = "Round Up each LF length when calculating Total Length";
			this.checkRndLFlengths.UseVisualStyleBackColor = false;
			this.checkRndLFlengths.CheckedChanged += new EventHandler(this.checkRndLFlengths_CheckedChanged);
			this.txtPFCommentLF.BackColor = System.Drawing.SystemColors.Window;
			this.txtPFCommentLF.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtPFCommentLF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtPFCommentLF.Location = new System.Drawing.Point(7, 19);
			this.txtPFCommentLF.Multiline = true;
			this.txtPFCommentLF.Name = "txtPFCommentLF";
			this.txtPFCommentLF.ReadOnly = true;
			this.txtPFCommentLF.Size = new System.Drawing.Size(540, 49);
			this.txtPFCommentLF.TabIndex = 0;
			this.txtPFCommentLF.TabStop = false;
			this.txtPFCommentLF.Text = resources.GetString("txtPFCommentLF.Text");
			this.txtPFCommentLF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tabExport.BackColor = System.Drawing.SystemColors.Window;
            this.tabExport.Controls.Add(this.lblExportFileName);
            this.tabExport.Controls.Add(this.txtExportFileName);
            this.tabExport.Controls.Add(this.checkExportFileName);
            this.tabExport.Controls.Add(this.checkKeepAppOpen);
            this.tabExport.Controls.Add(this.cboBoxDefaultPOS);
            this.tabExport.Controls.Add(this.grpQG_FTP);
            this.tabExport.Controls.Add(this.grpExport_LocalFolder);
            this.tabExport.Controls.Add(this.checkExport_useLocalFolder);
            this.tabExport.Controls.Add(this.lblDefaultPOS);
            this.tabExport.Controls.Add(this.checkEnableExportFilter);
            this.tabExport.Location = new System.Drawing.Point(4, 25);
            this.tabExport.Name = "tabExport";
            this.tabExport.Size = new System.Drawing.Size(589, 522);
            this.tabExport.TabIndex = 6;
            this.tabExport.Text = "Export";
            this.tabExport.ToolTipText = "quote export options";
            // 
            // lblExportFileName
            // 
            this.lblExportFileName.AutoSize = true;
            this.lblExportFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExportFileName.Location = new System.Drawing.Point(10, 100);
            this.lblExportFileName.Name = "lblExportFileName";
            this.lblExportFileName.Size = new System.Drawing.Size(81, 13);
            this.lblExportFileName.TabIndex = 28;
            this.lblExportFileName.Text = "ExportFileName";
            this.lblExportFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblExportFileName.Visible = false;
            // 
            // txtExportFileName
            // 
            this.txtExportFileName.BackColor = System.Drawing.SystemColors.Control;
            this.txtExportFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExportFileName.Location = new System.Drawing.Point(94, 97);
            this.txtExportFileName.Name = "txtExportFileName";
            this.txtExportFileName.Size = new System.Drawing.Size(486, 20);
            this.txtExportFileName.TabIndex = 10;
            this.txtExportFileName.TextChanged += new System.EventHandler(this.txtExportFileName_TextChanged);
            // 
            // checkExportFileName
            // 
            this.checkExportFileName.AutoSize = true;
            this.checkExportFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkExportFileName.Location = new System.Drawing.Point(13, 74);
            this.checkExportFileName.Name = "checkExportFileName";
            this.checkExportFileName.Size = new System.Drawing.Size(285, 17);
            this.checkExportFileName.TabIndex = 9;
            this.checkExportFileName.Text = "always use following File Name when Exporting Quotes";
            this.checkExportFileName.UseVisualStyleBackColor = true;
            this.checkExportFileName.CheckedChanged += new System.EventHandler(this.checkExportFileName_CheckedChanged);
            // 
            // checkKeepAppOpen
            // 
            this.checkKeepAppOpen.BackColor = System.Drawing.SystemColors.Window;
            this.checkKeepAppOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkKeepAppOpen.ForeColor = System.Drawing.SystemColors.WindowText;
            this.checkKeepAppOpen.Location = new System.Drawing.Point(266, 3);
            this.checkKeepAppOpen.Name = "checkKeepAppOpen";
            this.checkKeepAppOpen.Size = new System.Drawing.Size(187, 26);
            this.checkKeepAppOpen.TabIndex = 8;
            this.checkKeepAppOpen.Text = "Keep QG Open after Export";
            this.checkKeepAppOpen.UseVisualStyleBackColor = false;
            this.checkKeepAppOpen.CheckedChanged += new System.EventHandler(this.checkKeepAppOpen_CheckedChanged);
            // 
            // cboBoxDefaultPOS
            // 
            this.cboBoxDefaultPOS.BackColor = System.Drawing.SystemColors.Control;
            this.cboBoxDefaultPOS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoxDefaultPOS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBoxDefaultPOS.FormattingEnabled = true;
            this.cboBoxDefaultPOS.Location = new System.Drawing.Point(130, 35);
            this.cboBoxDefaultPOS.Name = "cboBoxDefaultPOS";
            this.cboBoxDefaultPOS.Size = new System.Drawing.Size(197, 21);
            this.cboBoxDefaultPOS.TabIndex = 1;
            this.cboBoxDefaultPOS.SelectedIndexChanged += new System.EventHandler(this.cboBoxDefaultPOS_SelectedIndexChanged);
            // 
            // grpQG_FTP
            // 
            this.grpQG_FTP.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.grpQG_FTP.Controls.Add(this.cboExport_TransferType);
            this.grpQG_FTP.Controls.Add(this.lblExport_TransferType);
            this.grpQG_FTP.Controls.Add(this.btnExport_Test);
            this.grpQG_FTP.Controls.Add(this.lblQG_RemotePathMemo);
            this.grpQG_FTP.Controls.Add(this.cboExport_TransferProtocol);
            this.grpQG_FTP.Controls.Add(this.cboExport_TransferMode);
            this.grpQG_FTP.Controls.Add(this.numericExport_ServerPort);
            this.grpQG_FTP.Controls.Add(this.btnExport_RemoteFolderClear);
            this.grpQG_FTP.Controls.Add(this.txtExport_RemoteFolder);
            this.grpQG_FTP.Controls.Add(this.txtExport_Password);
            this.grpQG_FTP.Controls.Add(this.txtExport_UserName);
            this.grpQG_FTP.Controls.Add(this.lblExport_TransferProtocol);
            this.grpQG_FTP.Controls.Add(this.lblExport_ConnectionMode);
            this.grpQG_FTP.Controls.Add(this.lblExport_ServerPort);
            this.grpQG_FTP.Controls.Add(this.lblExport_RemoteFolder);
            this.grpQG_FTP.Controls.Add(this.lblExport_Password);
            this.grpQG_FTP.Controls.Add(this.lblExport_UserName);
            this.grpQG_FTP.Controls.Add(this.txtExport_ServerAddress);
            this.grpQG_FTP.Controls.Add(this.lblExport_ServerAddress);
            this.grpQG_FTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpQG_FTP.Location = new System.Drawing.Point(13, 266);
            this.grpQG_FTP.Name = "grpQG_FTP";
            this.grpQG_FTP.Size = new System.Drawing.Size(573, 253);
            this.grpQG_FTP.TabIndex = 7;
            this.grpQG_FTP.TabStop = false;
            this.grpQG_FTP.Text = "Remote Server (via FTP)";
            // 
            // cboExport_TransferType
            // 
            this.cboExport_TransferType.BackColor = System.Drawing.SystemColors.Control;
            this.cboExport_TransferType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExport_TransferType.FormattingEnabled = true;
            this.cboExport_TransferType.Items.AddRange(new object[] {
            "ASCii",
            "Binary"});
            this.cboExport_TransferType.Location = new System.Drawing.Point(100, 228);
            this.cboExport_TransferType.Name = "cboExport_TransferType";
            this.cboExport_TransferType.Size = new System.Drawing.Size(130, 21);
            this.cboExport_TransferType.TabIndex = 16;
            this.cboExport_TransferType.SelectedIndexChanged += new System.EventHandler(this.cboExport_TransferType_SelectedIndexChanged);
            // 
            // lblExport_TransferType
            // 
            this.lblExport_TransferType.AutoSize = true;
            this.lblExport_TransferType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExport_TransferType.Location = new System.Drawing.Point(21, 228);
            this.lblExport_TransferType.Name = "lblExport_TransferType";
            this.lblExport_TransferType.Size = new System.Drawing.Size(73, 13);
            this.lblExport_TransferType.TabIndex = 34;
            this.lblExport_TransferType.Text = "Transfer Type";
            this.lblExport_TransferType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnExport_Test
            // 
            this.btnExport_Test.BackColor = System.Drawing.SystemColors.Control;
            this.btnExport_Test.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport_Test.ForeColor = System.Drawing.Color.Red;
            this.btnExport_Test.Location = new System.Drawing.Point(356, 226);
            this.btnExport_Test.Name = "btnExport_Test";
            this.btnExport_Test.Size = new System.Drawing.Size(56, 23);
            this.btnExport_Test.TabIndex = 17;
            this.btnExport_Test.Text = "Test";
            this.btnExport_Test.UseVisualStyleBackColor = false;
            this.btnExport_Test.Click += new System.EventHandler(this.btnExport_Test_Click);
            // 
            // lblQG_RemotePathMemo
            // 
            this.lblQG_RemotePathMemo.AutoSize = true;
            this.lblQG_RemotePathMemo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQG_RemotePathMemo.Location = new System.Drawing.Point(100, 124);
            this.lblQG_RemotePathMemo.Name = "lblQG_RemotePathMemo";
            this.lblQG_RemotePathMemo.Size = new System.Drawing.Size(200, 13);
            this.lblQG_RemotePathMemo.TabIndex = 32;
            this.lblQG_RemotePathMemo.Text = "(Syntax dependant on Operating System)";
            this.lblQG_RemotePathMemo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboExport_TransferProtocol
            // 
            this.cboExport_TransferProtocol.BackColor = System.Drawing.SystemColors.Control;
            this.cboExport_TransferProtocol.FormattingEnabled = true;
            this.cboExport_TransferProtocol.Items.AddRange(new object[] {
            "FTP"});
            this.cboExport_TransferProtocol.Location = new System.Drawing.Point(100, 205);
            this.cboExport_TransferProtocol.Name = "cboExport_TransferProtocol";
            this.cboExport_TransferProtocol.Size = new System.Drawing.Size(130, 21);
            this.cboExport_TransferProtocol.TabIndex = 15;
            this.cboExport_TransferProtocol.SelectedIndexChanged += new System.EventHandler(this.cboExport_TransferProtocol_SelectedIndexChanged);
            // 
            // cboExport_TransferMode
            // 
            this.cboExport_TransferMode.BackColor = System.Drawing.SystemColors.Control;
            this.cboExport_TransferMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExport_TransferMode.FormattingEnabled = true;
            this.cboExport_TransferMode.Items.AddRange(new object[] {
            "Active",
            "Pasive"});
            this.cboExport_TransferMode.Location = new System.Drawing.Point(100, 182);
            this.cboExport_TransferMode.Name = "cboExport_TransferMode";
            this.cboExport_TransferMode.Size = new System.Drawing.Size(130, 21);
            this.cboExport_TransferMode.TabIndex = 14;
            this.cboExport_TransferMode.SelectedIndexChanged += new System.EventHandler(this.cboExport_TransferMode_SelectedIndexChanged);
            // 
            // numericExport_ServerPort
            // 
            this.numericExport_ServerPort.BackColor = System.Drawing.SystemColors.Control;
            this.numericExport_ServerPort.Location = new System.Drawing.Point(100, 147);
            this.numericExport_ServerPort.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericExport_ServerPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericExport_ServerPort.Name = "numericExport_ServerPort";
            this.numericExport_ServerPort.Size = new System.Drawing.Size(69, 20);
            this.numericExport_ServerPort.TabIndex = 13;
            this.numericExport_ServerPort.ThousandsSeparator = true;
            this.numericExport_ServerPort.Value = new decimal(new int[] {
            21,
            0,
            0,
            0});
            this.numericExport_ServerPort.ValueChanged += new System.EventHandler(this.numericExport_ServerPort_ValueChanged);
            // 
            // btnExport_RemoteFolderClear
            // 
            this.btnExport_RemoteFolderClear.BackColor = System.Drawing.SystemColors.Control;
            this.btnExport_RemoteFolderClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport_RemoteFolderClear.Location = new System.Drawing.Point(356, 127);
            this.btnExport_RemoteFolderClear.Name = "btnExport_RemoteFolderClear";
            this.btnExport_RemoteFolderClear.Size = new System.Drawing.Size(56, 23);
            this.btnExport_RemoteFolderClear.TabIndex = 12;
            this.btnExport_RemoteFolderClear.Text = "Clear";
            this.btnExport_RemoteFolderClear.UseVisualStyleBackColor = false;
            this.btnExport_RemoteFolderClear.Click += new System.EventHandler(this.btnExport_RemoteFolderClear_Click);
            // 
            // txtExport_RemoteFolder
            // 
            this.txtExport_RemoteFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.txtExport_RemoteFolder.BackColor = System.Drawing.SystemColors.Control;
            this.txtExport_RemoteFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExport_RemoteFolder.Location = new System.Drawing.Point(100, 101);
            this.txtExport_RemoteFolder.Name = "txtExport_RemoteFolder";
            this.txtExport_RemoteFolder.Size = new System.Drawing.Size(312, 20);
            this.txtExport_RemoteFolder.TabIndex = 11;
            this.txtExport_RemoteFolder.TextChanged += new System.EventHandler(this.txtExport_RemoteFolder_TextChanged);
            // 
            // txtExport_Password
            // 
            this.txtExport_Password.BackColor = System.Drawing.SystemColors.Control;
            this.txtExport_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExport_Password.Location = new System.Drawing.Point(100, 74);
            this.txtExport_Password.Name = "txtExport_Password";
            this.txtExport_Password.PasswordChar = '*';
            this.txtExport_Password.Size = new System.Drawing.Size(200, 20);
            this.txtExport_Password.TabIndex = 10;
            this.txtExport_Password.TextChanged += new System.EventHandler(this.txtExport_Password_TextChanged);
            // 
            // txtExport_UserName
            // 
            this.txtExport_UserName.AcceptsTab = true;
            this.txtExport_UserName.BackColor = System.Drawing.SystemColors.Control;
            this.txtExport_UserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExport_UserName.Location = new System.Drawing.Point(100, 47);
            this.txtExport_UserName.Name = "txtExport_UserName";
            this.txtExport_UserName.Size = new System.Drawing.Size(200, 20);
            this.txtExport_UserName.TabIndex = 9;
            this.txtExport_UserName.TextChanged += new System.EventHandler(this.txtExport_UserName_TextChanged);
            // 
            // lblExport_TransferProtocol
            // 
            this.lblExport_TransferProtocol.AutoSize = true;
            this.lblExport_TransferProtocol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExport_TransferProtocol.Location = new System.Drawing.Point(6, 205);
            this.lblExport_TransferProtocol.Name = "lblExport_TransferProtocol";
            this.lblExport_TransferProtocol.Size = new System.Drawing.Size(88, 13);
            this.lblExport_TransferProtocol.TabIndex = 30;
            this.lblExport_TransferProtocol.Text = "Transfer Protocol";
            this.lblExport_TransferProtocol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExport_ConnectionMode
            // 
            this.lblExport_ConnectionMode.AutoSize = true;
            this.lblExport_ConnectionMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExport_ConnectionMode.Location = new System.Drawing.Point(60, 182);
            this.lblExport_ConnectionMode.Name = "lblExport_ConnectionMode";
            this.lblExport_ConnectionMode.Size = new System.Drawing.Size(34, 13);
            this.lblExport_ConnectionMode.TabIndex = 29;
            this.lblExport_ConnectionMode.Text = "Mode";
            this.lblExport_ConnectionMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExport_ServerPort
            // 
            this.lblExport_ServerPort.AutoSize = true;
            this.lblExport_ServerPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExport_ServerPort.Location = new System.Drawing.Point(68, 147);
            this.lblExport_ServerPort.Name = "lblExport_ServerPort";
            this.lblExport_ServerPort.Size = new System.Drawing.Size(26, 13);
            this.lblExport_ServerPort.TabIndex = 28;
            this.lblExport_ServerPort.Text = "Port";
            this.lblExport_ServerPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExport_RemoteFolder
            // 
            this.lblExport_RemoteFolder.AutoSize = true;
            this.lblExport_RemoteFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExport_RemoteFolder.Location = new System.Drawing.Point(58, 101);
            this.lblExport_RemoteFolder.Name = "lblExport_RemoteFolder";
            this.lblExport_RemoteFolder.Size = new System.Drawing.Size(36, 13);
            this.lblExport_RemoteFolder.TabIndex = 27;
            this.lblExport_RemoteFolder.Text = "Folder";
            this.lblExport_RemoteFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExport_Password
            // 
            this.lblExport_Password.AutoSize = true;
            this.lblExport_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExport_Password.Location = new System.Drawing.Point(41, 74);
            this.lblExport_Password.Name = "lblExport_Password";
            this.lblExport_Password.Size = new System.Drawing.Size(53, 13);
            this.lblExport_Password.TabIndex = 26;
            this.lblExport_Password.Text = "Password";
            this.lblExport_Password.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExport_UserName
            // 
            this.lblExport_UserName.AutoSize = true;
            this.lblExport_UserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExport_UserName.Location = new System.Drawing.Point(34, 47);
            this.lblExport_UserName.Name = "lblExport_UserName";
            this.lblExport_UserName.Size = new System.Drawing.Size(60, 13);
            this.lblExport_UserName.TabIndex = 25;
            this.lblExport_UserName.Text = "User Name";
            this.lblExport_UserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtExport_ServerAddress
            // 
            this.txtExport_ServerAddress.BackColor = System.Drawing.SystemColors.Control;
            this.txtExport_ServerAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExport_ServerAddress.Location = new System.Drawing.Point(100, 22);
            this.txtExport_ServerAddress.Name = "txtExport_ServerAddress";
            this.txtExport_ServerAddress.Size = new System.Drawing.Size(312, 20);
            this.txtExport_ServerAddress.TabIndex = 8;
            this.txtExport_ServerAddress.TextChanged += new System.EventHandler(this.txtExport_ServerAddress_TextChanged);
            // 
            // lblExport_ServerAddress
            // 
            this.lblExport_ServerAddress.AutoSize = true;
            this.lblExport_ServerAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExport_ServerAddress.Location = new System.Drawing.Point(15, 22);
            this.lblExport_ServerAddress.Name = "lblExport_ServerAddress";
            this.lblExport_ServerAddress.Size = new System.Drawing.Size(79, 13);
            this.lblExport_ServerAddress.TabIndex = 24;
            this.lblExport_ServerAddress.Text = "Server Address";
            this.lblExport_ServerAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpExport_LocalFolder
            // 
            this.grpExport_LocalFolder.Controls.Add(this.btnLocalFolderClear);
            this.grpExport_LocalFolder.Controls.Add(this.txtExportLocalFolder);
            this.grpExport_LocalFolder.Controls.Add(this.btnBrowseExportApp);
            this.grpExport_LocalFolder.Controls.Add(this.txtExportExtAppPath);
            this.grpExport_LocalFolder.Controls.Add(this.checkRunExportExtApp);
            this.grpExport_LocalFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpExport_LocalFolder.Location = new System.Drawing.Point(13, 164);
            this.grpExport_LocalFolder.Name = "grpExport_LocalFolder";
            this.grpExport_LocalFolder.Size = new System.Drawing.Size(573, 96);
            this.grpExport_LocalFolder.TabIndex = 6;
            this.grpExport_LocalFolder.TabStop = false;
            this.grpExport_LocalFolder.Text = "Local Folder";
            // 
            // btnLocalFolderClear
            // 
            this.btnLocalFolderClear.BackColor = System.Drawing.SystemColors.Control;
            this.btnLocalFolderClear.Location = new System.Drawing.Point(511, 15);
            this.btnLocalFolderClear.Name = "btnLocalFolderClear";
            this.btnLocalFolderClear.Size = new System.Drawing.Size(56, 24);
            this.btnLocalFolderClear.TabIndex = 4;
            this.btnLocalFolderClear.UseVisualStyleBackColor = false;
            this.btnLocalFolderClear.Click += new System.EventHandler(this.btnLocalFolderClear_Click);
            // 
            // txtExportLocalFolder
            // 
            this.txtExportLocalFolder.BackColor = System.Drawing.SystemColors.Control;
            this.txtExportLocalFolder.Location = new System.Drawing.Point(9, 19);
            this.txtExportLocalFolder.Name = "txtExportLocalFolder";
            this.txtExportLocalFolder.Size = new System.Drawing.Size(486, 20);
            this.txtExportLocalFolder.TabIndex = 3;
            this.txtExportLocalFolder.TextChanged += new System.EventHandler(this.txtExportLocalFolder_TextChanged);
            // 
            // btnBrowseExportApp
            // 
            this.btnBrowseExportApp.BackColor = System.Drawing.SystemColors.Control;
            this.btnBrowseExportApp.Location = new System.Drawing.Point(511, 62);
            this.btnBrowseExportApp.Name = "btnBrowseExportApp";
            this.btnBrowseExportApp.Size = new System.Drawing.Size(56, 24);
            this.btnBrowseExportApp.TabIndex = 7;
            this.btnBrowseExportApp.UseVisualStyleBackColor = false;
            this.btnBrowseExportApp.Click += new System.EventHandler(this.btnBrowseExportApp_Click);
            // 
            // txtExportExtAppPath
            // 
            this.txtExportExtAppPath.BackColor = System.Drawing.SystemColors.Control;
            this.txtExportExtAppPath.Location = new System.Drawing.Point(10, 66);
            this.txtExportExtAppPath.Name = "txtExportExtAppPath";
            this.txtExportExtAppPath.Size = new System.Drawing.Size(485, 20);
            this.txtExportExtAppPath.TabIndex = 6;
            this.txtExportExtAppPath.TextChanged += new System.EventHandler(this.txtExportExtAppPath_TextChanged);
            // 
            // checkRunExportExtApp
            // 
            this.checkRunExportExtApp.BackColor = System.Drawing.SystemColors.Window;
            this.checkRunExportExtApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkRunExportExtApp.Location = new System.Drawing.Point(10, 45);
            this.checkRunExportExtApp.Name = "checkRunExportExtApp";
            this.checkRunExportExtApp.Size = new System.Drawing.Size(192, 16);
            this.checkRunExportExtApp.TabIndex = 5;
            this.checkRunExportExtApp.Text = "Run External Program on Export";
            this.checkRunExportExtApp.UseVisualStyleBackColor = false;
            this.checkRunExportExtApp.CheckedChanged += new System.EventHandler(this.checkRunExportExtApp_CheckedChanged);
            // 
            // checkExport_useLocalFolder
            // 
            this.checkExport_useLocalFolder.AutoSize = true;
            this.checkExport_useLocalFolder.Checked = true;
            this.checkExport_useLocalFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkExport_useLocalFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkExport_useLocalFolder.Location = new System.Drawing.Point(13, 141);
            this.checkExport_useLocalFolder.Name = "checkExport_useLocalFolder";
            this.checkExport_useLocalFolder.Size = new System.Drawing.Size(314, 17);
            this.checkExport_useLocalFolder.TabIndex = 2;
            this.checkExport_useLocalFolder.Text = "use Local Folder (un-check to use the Remote Server option)";
            this.checkExport_useLocalFolder.UseVisualStyleBackColor = true;
            this.checkExport_useLocalFolder.CheckedChanged += new System.EventHandler(this.checkExport_useLocalFolder_CheckedChanged);
            // 
            // lblDefaultPOS
            // 
            this.lblDefaultPOS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDefaultPOS.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDefaultPOS.Location = new System.Drawing.Point(10, 35);
            this.lblDefaultPOS.Name = "lblDefaultPOS";
            this.lblDefaultPOS.Size = new System.Drawing.Size(115, 16);
            this.lblDefaultPOS.TabIndex = 6;
            this.lblDefaultPOS.Text = "Default Export format";
            // 
            // checkEnableExportFilter
            // 
            this.checkEnableExportFilter.BackColor = System.Drawing.SystemColors.Window;
            this.checkEnableExportFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkEnableExportFilter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.checkEnableExportFilter.Location = new System.Drawing.Point(13, 3);
            this.checkEnableExportFilter.Name = "checkEnableExportFilter";
            this.checkEnableExportFilter.Size = new System.Drawing.Size(239, 26);
            this.checkEnableExportFilter.TabIndex = 0;
            this.checkEnableExportFilter.Text = "Display Export Filter-Group options";
            this.checkEnableExportFilter.UseVisualStyleBackColor = false;
            this.checkEnableExportFilter.CheckedChanged += new System.EventHandler(this.checkEnableExportFilter_CheckedChanged);
            // 
            // tabPOS
            // 
            this.tabPOS.BackColor = System.Drawing.SystemColors.Window;
            this.tabPOS.Controls.Add(this.txtPOS8);
            this.tabPOS.Controls.Add(this.lblPOS_Label8);
            this.tabPOS.Controls.Add(this.txtPOS7);
            this.tabPOS.Controls.Add(this.lblPOS_Label7);
            this.tabPOS.Controls.Add(this.txtPOS6);
            this.tabPOS.Controls.Add(this.lblPOS_Label6);
            this.tabPOS.Controls.Add(this.txtPOS5);
            this.tabPOS.Controls.Add(this.lblPOS_Label5);
            this.tabPOS.Controls.Add(this.txtPOS4);
            this.tabPOS.Controls.Add(this.lblPOS_Label4);
            this.tabPOS.Controls.Add(this.txtPOS3);
            this.tabPOS.Controls.Add(this.lblPOS_Label3);
            this.tabPOS.Controls.Add(this.cboPOS1);
            this.tabPOS.Controls.Add(this.lblPOS_Label1);
            this.tabPOS.Controls.Add(this.txtPOS2);
            this.tabPOS.Controls.Add(this.lblPOS_Label2);
            this.tabPOS.Controls.Add(this.lblPOS_Default);
            this.tabPOS.Location = new System.Drawing.Point(4, 25);
            this.tabPOS.Name = "tabPOS";
            this.tabPOS.Size = new System.Drawing.Size(589, 522);
            this.tabPOS.TabIndex = 11;
            this.tabPOS.Text = "POS";
            // 
            // txtPOS8
            // 
            this.txtPOS8.BackColor = System.Drawing.SystemColors.Control;
            this.txtPOS8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtPOS8.Location = new System.Drawing.Point(160, 307);
            this.txtPOS8.Name = "txtPOS8";
            this.txtPOS8.Size = new System.Drawing.Size(293, 20);
            this.txtPOS8.TabIndex = 7;
            this.txtPOS8.TextChanged += new System.EventHandler(this.txtPOS8_TextChanged);
            // 
            // lblPOS_Label8
            // 
            this.lblPOS_Label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPOS_Label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPOS_Label8.Location = new System.Drawing.Point(3, 308);
            this.lblPOS_Label8.Name = "lblPOS_Label8";
            this.lblPOS_Label8.Size = new System.Drawing.Size(151, 16);
            this.lblPOS_Label8.TabIndex = 215;
            this.lblPOS_Label8.Text = "lbl8";
            this.lblPOS_Label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPOS7
            // 
            this.txtPOS7.BackColor = System.Drawing.SystemColors.Control;
            this.txtPOS7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtPOS7.Location = new System.Drawing.Point(160, 268);
            this.txtPOS7.Name = "txtPOS7";
            this.txtPOS7.Size = new System.Drawing.Size(293, 20);
            this.txtPOS7.TabIndex = 6;
            this.txtPOS7.TextChanged += new System.EventHandler(this.txtPOS7_TextChanged);
            // 
            // lblPOS_Label7
            // 
            this.lblPOS_Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPOS_Label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPOS_Label7.Location = new System.Drawing.Point(0, 272);
            this.lblPOS_Label7.Name = "lblPOS_Label7";
            this.lblPOS_Label7.Size = new System.Drawing.Size(151, 16);
            this.lblPOS_Label7.TabIndex = 213;
            this.lblPOS_Label7.Text = "lbl7";
            this.lblPOS_Label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPOS6
            // 
            this.txtPOS6.BackColor = System.Drawing.SystemColors.Control;
            this.txtPOS6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtPOS6.Location = new System.Drawing.Point(160, 233);
            this.txtPOS6.Name = "txtPOS6";
            this.txtPOS6.Size = new System.Drawing.Size(293, 20);
            this.txtPOS6.TabIndex = 5;
            this.txtPOS6.TextChanged += new System.EventHandler(this.txtPOS6_TextChanged);
            // 
            // lblPOS_Label6
            // 
            this.lblPOS_Label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPOS_Label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPOS_Label6.Location = new System.Drawing.Point(3, 234);
            this.lblPOS_Label6.Name = "lblPOS_Label6";
            this.lblPOS_Label6.Size = new System.Drawing.Size(151, 16);
            this.lblPOS_Label6.TabIndex = 211;
            this.lblPOS_Label6.Text = "lbl6";
            this.lblPOS_Label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPOS5
            // 
            this.txtPOS5.BackColor = System.Drawing.SystemColors.Control;
            this.txtPOS5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtPOS5.Location = new System.Drawing.Point(160, 195);
            this.txtPOS5.Name = "txtPOS5";
            this.txtPOS5.Size = new System.Drawing.Size(293, 20);
            this.txtPOS5.TabIndex = 4;
            this.txtPOS5.TextChanged += new System.EventHandler(this.txtPOS5_TextChanged);
            // 
            // lblPOS_Label5
            // 
            this.lblPOS_Label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPOS_Label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPOS_Label5.Location = new System.Drawing.Point(3, 196);
            this.lblPOS_Label5.Name = "lblPOS_Label5";
            this.lblPOS_Label5.Size = new System.Drawing.Size(151, 16);
            this.lblPOS_Label5.TabIndex = 209;
            this.lblPOS_Label5.Text = "lbl5";
            this.lblPOS_Label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPOS4
            // 
            this.txtPOS4.BackColor = System.Drawing.SystemColors.Control;
            this.txtPOS4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtPOS4.Location = new System.Drawing.Point(160, 159);
            this.txtPOS4.Name = "txtPOS4";
            this.txtPOS4.Size = new System.Drawing.Size(293, 20);
            this.txtPOS4.TabIndex = 3;
            this.txtPOS4.TextChanged += new System.EventHandler(this.txtPOS4_TextChanged);
            // 
            // lblPOS_Label4
            // 
            this.lblPOS_Label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPOS_Label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPOS_Label4.Location = new System.Drawing.Point(3, 159);
            this.lblPOS_Label4.Name = "lblPOS_Label4";
            this.lblPOS_Label4.Size = new System.Drawing.Size(151, 16);
            this.lblPOS_Label4.TabIndex = 207;
            this.lblPOS_Label4.Text = "lbl4";
            this.lblPOS_Label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPOS3
            // 
            this.txtPOS3.BackColor = System.Drawing.SystemColors.Control;
            this.txtPOS3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtPOS3.Location = new System.Drawing.Point(160, 124);
            this.txtPOS3.Name = "txtPOS3";
            this.txtPOS3.Size = new System.Drawing.Size(293, 20);
            this.txtPOS3.TabIndex = 2;
            this.txtPOS3.TextChanged += new System.EventHandler(this.txtPOS3_TextChanged);
            // 
            // lblPOS_Label3
            // 
            this.lblPOS_Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPOS_Label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPOS_Label3.Location = new System.Drawing.Point(0, 125);
            this.lblPOS_Label3.Name = "lblPOS_Label3";
            this.lblPOS_Label3.Size = new System.Drawing.Size(151, 16);
            this.lblPOS_Label3.TabIndex = 205;
            this.lblPOS_Label3.Text = "lbl3";
            this.lblPOS_Label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboPOS1
            // 
            this.cboPOS1.BackColor = System.Drawing.SystemColors.Control;
            this.cboPOS1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPOS1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cboPOS1.Location = new System.Drawing.Point(160, 55);
            this.cboPOS1.Name = "cboPOS1";
            this.cboPOS1.Size = new System.Drawing.Size(184, 21);
            this.cboPOS1.TabIndex = 0;
            this.cboPOS1.SelectedIndexChanged += new System.EventHandler(this.cboPOS1_SelectedIndexChanged);
            // 
            // lblPOS_Label1
            // 
            this.lblPOS_Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPOS_Label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPOS_Label1.Location = new System.Drawing.Point(0, 56);
            this.lblPOS_Label1.Name = "lblPOS_Label1";
            this.lblPOS_Label1.Size = new System.Drawing.Size(151, 16);
            this.lblPOS_Label1.TabIndex = 202;
            this.lblPOS_Label1.Text = "lbl1";
            this.lblPOS_Label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPOS2
            // 
            this.txtPOS2.BackColor = System.Drawing.SystemColors.Control;
            this.txtPOS2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtPOS2.Location = new System.Drawing.Point(160, 87);
            this.txtPOS2.Name = "txtPOS2";
            this.txtPOS2.Size = new System.Drawing.Size(293, 20);
            this.txtPOS2.TabIndex = 1;
            this.txtPOS2.TextChanged += new System.EventHandler(this.txtPOS2_TextChanged);
            // 
            // lblPOS_Label2
            // 
            this.lblPOS_Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPOS_Label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPOS_Label2.Location = new System.Drawing.Point(0, 88);
            this.lblPOS_Label2.Name = "lblPOS_Label2";
            this.lblPOS_Label2.Size = new System.Drawing.Size(151, 16);
            this.lblPOS_Label2.TabIndex = 203;
            this.lblPOS_Label2.Text = "lbl2";
            this.lblPOS_Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPOS_Default
            // 
            this.lblPOS_Default.AutoSize = true;
            this.lblPOS_Default.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPOS_Default.Location = new System.Drawing.Point(143, 20);
            this.lblPOS_Default.Name = "lblPOS_Default";
            this.lblPOS_Default.Size = new System.Drawing.Size(145, 13);
            this.lblPOS_Default.TabIndex = 38;
            this.lblPOS_Default.Text = "NO POS Options to set !";
            this.lblPOS_Default.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabEMail
            // 
            this.tabEMail.BackColor = System.Drawing.SystemColors.Window;
            this.tabEMail.Controls.Add(this.grpEMailDefaults);
            this.tabEMail.Controls.Add(this.numericEMailServerPort);
            this.tabEMail.Controls.Add(this.lblPort);
            this.tabEMail.Controls.Add(this.txtHost);
            this.tabEMail.Controls.Add(this.lblHost);
            this.tabEMail.Controls.Add(this.txtMsgEMail);
            this.tabEMail.Controls.Add(this.grpAuthenticate);
            this.tabEMail.Location = new System.Drawing.Point(4, 25);
            this.tabEMail.Name = "tabEMail";
            this.tabEMail.Size = new System.Drawing.Size(589, 522);
            this.tabEMail.TabIndex = 9;
            this.tabEMail.Text = "E-Mail";
            // 
            // grpEMailDefaults
            // 
            this.grpEMailDefaults.Controls.Add(this.txtEMailSubject);
            this.grpEMailDefaults.Controls.Add(this.lblEMailSubject);
            this.grpEMailDefaults.Controls.Add(this.txtEMailBody);
            this.grpEMailDefaults.Controls.Add(this.lblEMailBody);
            this.grpEMailDefaults.Controls.Add(this.checkEMailEdit);
            this.grpEMailDefaults.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpEMailDefaults.Location = new System.Drawing.Point(8, 239);
            this.grpEMailDefaults.Name = "grpEMailDefaults";
            this.grpEMailDefaults.Size = new System.Drawing.Size(578, 217);
            this.grpEMailDefaults.TabIndex = 39;
            this.grpEMailDefaults.TabStop = false;
            this.grpEMailDefaults.Text = "E-Mail Default Subject + Body text";
            // 
            // txtEMailSubject
            // 
            this.txtEMailSubject.BackColor = System.Drawing.SystemColors.Control;
            this.txtEMailSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEMailSubject.Location = new System.Drawing.Point(56, 22);
            this.txtEMailSubject.Name = "txtEMailSubject";
            this.txtEMailSubject.Size = new System.Drawing.Size(378, 20);
            this.txtEMailSubject.TabIndex = 4;
            this.txtEMailSubject.TextChanged += new System.EventHandler(this.txtEMailSubject_TextChanged);
            // 
            // lblEMailSubject
            // 
            this.lblEMailSubject.AutoSize = true;
            this.lblEMailSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEMailSubject.Location = new System.Drawing.Point(7, 56);
            this.lblEMailSubject.Name = "lblEMailSubject";
            this.lblEMailSubject.Size = new System.Drawing.Size(286, 13);
            this.lblEMailSubject.TabIndex = 37;
            this.lblEMailSubject.Text = "Body (Note: can use HTML TAGs [ie: <br />] to format text)";
            this.lblEMailSubject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEMailBody
            // 
            this.txtEMailBody.BackColor = System.Drawing.SystemColors.Control;
            this.txtEMailBody.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEMailBody.Location = new System.Drawing.Point(10, 72);
            this.txtEMailBody.Multiline = true;
            this.txtEMailBody.Name = "txtEMailBody";
            this.txtEMailBody.Size = new System.Drawing.Size(562, 117);
            this.txtEMailBody.TabIndex = 3;
            this.txtEMailBody.TextChanged += new System.EventHandler(this.txtEMailBody_TextChanged);
            // 
            // lblEMailBody
            // 
            this.lblEMailBody.AutoSize = true;
            this.lblEMailBody.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEMailBody.Location = new System.Drawing.Point(7, 22);
            this.lblEMailBody.Name = "lblEMailBody";
            this.lblEMailBody.Size = new System.Drawing.Size(43, 13);
            this.lblEMailBody.TabIndex = 35;
            this.lblEMailBody.Text = "Subject";
            this.lblEMailBody.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkEMailEdit
            // 
            this.checkEMailEdit.BackColor = System.Drawing.SystemColors.Window;
            this.checkEMailEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkEMailEdit.Location = new System.Drawing.Point(6, 195);
            this.checkEMailEdit.Name = "checkEMailEdit";
            this.checkEMailEdit.Size = new System.Drawing.Size(221, 16);
            this.checkEMailEdit.TabIndex = 2;
            this.checkEMailEdit.Text = "Edit Subject + Body before e-mailing";
            this.checkEMailEdit.UseVisualStyleBackColor = false;
            this.checkEMailEdit.CheckedChanged += new System.EventHandler(this.checkEMailEdit_CheckedChanged);
            // 
            // numericEMailServerPort
            // 
            this.numericEMailServerPort.BackColor = System.Drawing.SystemColors.Control;
            this.numericEMailServerPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericEMailServerPort.Location = new System.Drawing.Point(169, 89);
            this.numericEMailServerPort.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericEMailServerPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericEMailServerPort.Name = "numericEMailServerPort";
            this.numericEMailServerPort.Size = new System.Drawing.Size(64, 20);
            this.numericEMailServerPort.TabIndex = 1;
            this.numericEMailServerPort.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.numericEMailServerPort.ValueChanged += new System.EventHandler(this.numericEMailServerPort_ValueChanged);
            this.numericEMailServerPort.Leave += new System.EventHandler(this.numericEMailServerPort_Leave);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPort.Location = new System.Drawing.Point(127, 89);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(26, 13);
            this.lblPort.TabIndex = 38;
            this.lblPort.Text = "Port";
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }
	}
}
