using System;
using System.Text;
using System.Net.Mail;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using C1.Win.C1TrueDBGrid;
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Data;
using Zenvono.QG;
using Zenvono;

namespace Zenvono.QG
{
    public partial class frmOptions : System.Windows.Forms.Form
    {
        #region System Component Designer generated code

        /// <summary>Required method for Designer support. Do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.txtHost.BackColor = System.Drawing.SystemColors.Control;
            this.txtHost.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHost.Location = new System.Drawing.Point(169, 63);
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new System.Drawing.Size(264, 20);
            this.txtHost.TabIndex = 0;
            this.txtHost.TextChanged += new System.EventHandler(this.txtHost_TextChanged);
            // 
            // lblHost
            // 
            this.lblHost.AutoSize = true;
            this.lblHost.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHost.Location = new System.Drawing.Point(6, 66);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(147, 13);
            this.lblHost.TabIndex = 37;
            this.lblHost.Text = "Host | Outgoing (Smtp) Server";
            this.lblHost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMsgEMail
            // 
            this.txtMsgEMail.BackColor = System.Drawing.SystemColors.Window;
            this.txtMsgEMail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMsgEMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMsgEMail.Location = new System.Drawing.Point(8, 15);
            this.txtMsgEMail.Multiline = true;
            this.txtMsgEMail.Name = "txtMsgEMail";
            this.txtMsgEMail.ReadOnly = true;
            this.txtMsgEMail.Size = new System.Drawing.Size(578, 31);
            this.txtMsgEMail.TabIndex = 32;
            this.txtMsgEMail.TabStop = false;
            this.txtMsgEMail.Text = resources.GetString("txtMsgEMail.Text");
            this.txtMsgEMail.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpAuthenticate
            // 
            this.grpAuthenticate.Controls.Add(this.txtUserPassword);
            this.grpAuthenticate.Controls.Add(this.lblUserPassword);
            this.grpAuthenticate.Controls.Add(this.txtUserName);
            this.grpAuthenticate.Controls.Add(this.lblUserName);
            this.grpAuthenticate.Controls.Add(this.txtMsgAuthentication);
            this.grpAuthenticate.Controls.Add(this.checkAuthenticate);
            this.grpAuthenticate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpAuthenticate.Location = new System.Drawing.Point(8, 115);
            this.grpAuthenticate.Name = "grpAuthenticate";
            this.grpAuthenticate.Size = new System.Drawing.Size(578, 118);
            this.grpAuthenticate.TabIndex = 20;
            this.grpAuthenticate.TabStop = false;
            this.grpAuthenticate.Text = "Authentication";
            // 
            // txtUserPassword
            // 
            this.txtUserPassword.BackColor = System.Drawing.SystemColors.Control;
            this.txtUserPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserPassword.Location = new System.Drawing.Point(122, 91);
            this.txtUserPassword.Name = "txtUserPassword";
            this.txtUserPassword.PasswordChar = '*';
            this.txtUserPassword.Size = new System.Drawing.Size(312, 20);
            this.txtUserPassword.TabIndex = 4;
            this.txtUserPassword.UseSystemPasswordChar = true;
            this.txtUserPassword.TextChanged += new System.EventHandler(this.txtUserPassword_TextChanged);
            // 
            // lblUserPassword
            // 
            this.lblUserPassword.AutoSize = true;
            this.lblUserPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserPassword.Location = new System.Drawing.Point(38, 94);
            this.lblUserPassword.Name = "lblUserPassword";
            this.lblUserPassword.Size = new System.Drawing.Size(78, 13);
            this.lblUserPassword.TabIndex = 37;
            this.lblUserPassword.Text = "User Password";
            this.lblUserPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUserName
            // 
            this.txtUserName.BackColor = System.Drawing.SystemColors.Control;
            this.txtUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserName.Location = new System.Drawing.Point(122, 65);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(312, 20);
            this.txtUserName.TabIndex = 3;
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserName.Location = new System.Drawing.Point(7, 68);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(109, 13);
            this.lblUserName.TabIndex = 35;
            this.lblUserName.Text = "User (Account) Name";
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMsgAuthentication
            // 
            this.txtMsgAuthentication.BackColor = System.Drawing.SystemColors.Window;
            this.txtMsgAuthentication.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMsgAuthentication.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMsgAuthentication.Location = new System.Drawing.Point(15, 19);
            this.txtMsgAuthentication.Multiline = true;
            this.txtMsgAuthentication.Name = "txtMsgAuthentication";
            this.txtMsgAuthentication.ReadOnly = true;
            this.txtMsgAuthentication.Size = new System.Drawing.Size(408, 20);
            this.txtMsgAuthentication.TabIndex = 33;
            this.txtMsgAuthentication.TabStop = false;
            this.txtMsgAuthentication.Text = "Fill in following if Server requires authentication";
            // 
            // checkAuthenticate
            // 
            this.checkAuthenticate.BackColor = System.Drawing.SystemColors.Window;
            this.checkAuthenticate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkAuthenticate.Location = new System.Drawing.Point(10, 41);
            this.checkAuthenticate.Name = "checkAuthenticate";
            this.checkAuthenticate.Size = new System.Drawing.Size(221, 16);
            this.checkAuthenticate.TabIndex = 2;
            this.checkAuthenticate.Text = "E-Mail Server requires Authentication";
            this.checkAuthenticate.UseVisualStyleBackColor = false;
            this.checkAuthenticate.CheckedChanged += new System.EventHandler(this.checkAuthenticate_CheckedChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.tsLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 570);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(617, 22);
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
            this.tsBtnClose.Size = new System.Drawing.Size(37, 20);
            this.tsBtnClose.Text = "Close";
            this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
            // 
            // tsLabel1
            // 
            this.tsLabel1.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.tsLabel1.Name = "tsLabel1";
            this.tsLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // grpISP
            // 
            this.grpISP.Controls.Add(this.txtISP_ExportFolder);
            this.grpISP.Controls.Add(this.btnBrowseISP_ExportFolder);
            this.grpISP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpISP.ForeColor = System.Drawing.Color.Blue;
            this.grpISP.Location = new System.Drawing.Point(10, 394);
            this.grpISP.Name = "grpISP";
            this.grpISP.Size = new System.Drawing.Size(576, 57);
            this.grpISP.TabIndex = 26;
            this.grpISP.TabStop = false;
            this.grpISP.Text = "Installed Sales+ Export Folder";
            // 
            // txtISP_ExportFolder
            // 
            this.txtISP_ExportFolder.BackColor = System.Drawing.SystemColors.Control;
            this.txtISP_ExportFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtISP_ExportFolder.Location = new System.Drawing.Point(7, 22);
            this.txtISP_ExportFolder.Name = "txtISP_ExportFolder";
            this.txtISP_ExportFolder.Size = new System.Drawing.Size(500, 20);
            this.txtISP_ExportFolder.TabIndex = 27;
            this.txtISP_ExportFolder.TextChanged += new System.EventHandler(this.txtISP_ExportFolder_TextChanged);
            // 
            // btnBrowseISP_ExportFolder
            // 
            this.btnBrowseISP_ExportFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseISP_ExportFolder.Location = new System.Drawing.Point(513, 22);
            this.btnBrowseISP_ExportFolder.Name = "btnBrowseISP_ExportFolder";
            this.btnBrowseISP_ExportFolder.Size = new System.Drawing.Size(56, 23);
            this.btnBrowseISP_ExportFolder.TabIndex = 28;
            this.btnBrowseISP_ExportFolder.UseVisualStyleBackColor = true;
            this.btnBrowseISP_ExportFolder.Click += new System.EventHandler(this.btnBrowseISP_ExportFolder_Click);
            // 
            // frmOptions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(617, 592);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = MSG_TITLE;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOptions_Closing);
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabCompanyInfo.ResumeLayout(false);
            this.tabCompanyInfo.PerformLayout();
            this.tabQuoteOptions.ResumeLayout(false);
            this.grpCost.ResumeLayout(false);
            this.groupBoxPriceUpdate.ResumeLayout(false);
            this.groupMisc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericCostDiscount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGrandTtlAdjust)).EndInit();
            this.groupBoxPL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1GridPriceLevelNames)).EndInit();
            this.groupBoxRate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericMarkup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMargin)).EndInit();
            this.groupBoxSelectItem.ResumeLayout(false);
            this.tabEditors.ResumeLayout(false);
            this.grpCustomerPriceAssignment.ResumeLayout(false);
            this.grpCustomerPriceAssignment.PerformLayout();
            this.grpPasswords.ResumeLayout(false);
            this.grpPasswords.PerformLayout();
            this.tabTaxes.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1GridStateCounties)).EndInit();
            this.groupTaxs.ResumeLayout(false);
            this.groupTaxs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTax3Rate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTax2Rate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTax1Rate)).EndInit();
            this.tabMiscOptions.ResumeLayout(false);
            this.grpCommission.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numCommissionBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCommission)).EndInit();
            this.groupCustomerDefaults.ResumeLayout(false);
            this.grpDbaseBUP.ResumeLayout(false);
            this.grpDbaseBUP.PerformLayout();
            this.groupEstimators.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1GridEstimators)).EndInit();
            this.tabCustomerVerification.ResumeLayout(false);
            this.groupCustomerMandatory.ResumeLayout(false);
            this.groupCustomerVerify.ResumeLayout(false);
            this.tabProductVerification.ResumeLayout(false);
            this.groupProductAction.ResumeLayout(false);
            this.groupProductMandatory.ResumeLayout(false);
            this.groupProductVerify.ResumeLayout(false);
            this.tabSaving.ResumeLayout(false);
            this.tabSaving.PerformLayout();
            this.grpSaving_FTP.ResumeLayout(false);
            this.grpSaving_FTP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSaving_ServerPort)).EndInit();
            this.grpSavingLocal.ResumeLayout(false);
            this.grpSavingLocal.PerformLayout();
            this.tab3rdParty.ResumeLayout(false);
            this.grpImport2020.ResumeLayout(false);
            this.grpImport2020.PerformLayout();
            this.grpOSE.ResumeLayout(false);
            this.grpDTools.ResumeLayout(false);
            this.grpDTools.PerformLayout();
            this.grpDToolsImportGrouping.ResumeLayout(false);
            this.grpDToolsImportGrouping.PerformLayout();
            this.grpPF.ResumeLayout(false);
            this.grpPF.PerformLayout();
            this.tabExport.ResumeLayout(false);
            this.tabExport.PerformLayout();
            this.grpQG_FTP.ResumeLayout(false);
            this.grpQG_FTP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericExport_ServerPort)).EndInit();
            this.grpExport_LocalFolder.ResumeLayout(false);
            this.grpExport_LocalFolder.PerformLayout();
            this.tabPOS.ResumeLayout(false);
            this.tabPOS.PerformLayout();
            this.tabEMail.ResumeLayout(false);
            this.tabEMail.PerformLayout();
            this.grpEMailDefaults.ResumeLayout(false);
            this.grpEMailDefaults.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericEMailServerPort)).EndInit();
            this.grpAuthenticate.ResumeLayout(false);
            this.grpAuthenticate.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.grpISP.ResumeLayout(false);
            this.grpISP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
