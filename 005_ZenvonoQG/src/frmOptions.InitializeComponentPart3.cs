/*
 * Sets layout, captions and change handlers for the verification, saving and import option tabs;
 * the remote-server group starts hidden and disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace Zenvono.QG
{
	public partial class frmOptions : System.Windows.Forms.Form
	{
		private void InitializeComponentPart3()
		{
			this.groupCustomerMandatory.Text = "Fields to Verify";
			this.checkCName.BackColor = System.Drawing.SystemColors.Window;
			this.checkCName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkCName.Location = new System.Drawing.Point(16, 48);
			this.checkCName.Name = "checkCName";
			this.checkCName.Size = new System.Drawing.Size(120, 16);
			this.checkCName.TabIndex = 5;
			this.checkCName.Text = "Company Name";
			this.checkCName.UseVisualStyleBackColor = false;
			this.checkCName.CheckedChanged += new System.EventHandler(this.checkCName_CheckedChanged);
			this.checkCustID.BackColor = System.Drawing.SystemColors.Window;
			this.checkCustID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkCustID.Location = new System.Drawing.Point(16, 24);
			this.checkCustID.Name = "checkCustID";
			this.checkCustID.Size = new System.Drawing.Size(112, 16);
			this.checkCustID.TabIndex = 4;
			this.checkCustID.Text = "Customer ID";
			this.checkCustID.UseVisualStyleBackColor = false;
			this.checkCustID.CheckedChanged += new System.EventHandler(this.checkCustID_CheckedChanged);
			this.checkPhone.BackColor = System.Drawing.SystemColors.Window;
			this.checkPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkPhone.Location = new System.Drawing.Point(312, 48);
			this.checkPhone.Name = "checkPhone";
			this.checkPhone.Size = new System.Drawing.Size(112, 16);
			this.checkPhone.TabIndex = 13;
			this.checkPhone.Text = "Phone";
			this.checkPhone.UseVisualStyleBackColor = false;
			this.checkPhone.CheckedChanged += new System.EventHandler(this.checkPhone_CheckedChanged);
			this.checkCountry.BackColor = System.Drawing.SystemColors.Window;
			this.checkCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkCountry.Location = new System.Drawing.Point(312, 24);
			this.checkCountry.Name = "checkCountry";
			this.checkCountry.Size = new System.Drawing.Size(120, 16);
			this.checkCountry.TabIndex = 12;
			this.checkCountry.Text = "Country";
			this.checkCountry.UseVisualStyleBackColor = false;
			this.checkCountry.CheckedChanged += new System.EventHandler(this.checkCountry_CheckedChanged);
			this.checkAddress.BackColor = System.Drawing.SystemColors.Window;
			this.checkAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkAddress.Location = new System.Drawing.Point(16, 120);
			this.checkAddress.Name = "checkAddress";
			this.checkAddress.Size = new System.Drawing.Size(112, 16);
			this.checkAddress.TabIndex = 8;
			this.checkAddress.Text = "Address";
			this.checkAddress.UseVisualStyleBackColor = false;
			this.checkAddress.CheckedChanged += new System.EventHandler(this.checkAddress_CheckedChanged);
			this.checkLName.BackColor = System.Drawing.SystemColors.Window;
			this.checkLName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkLName.Location = new System.Drawing.Point(16, 96);
			this.checkLName.Name = "checkLName";
			this.checkLName.Size = new System.Drawing.Size(112, 16);
			this.checkLName.TabIndex = 7;
			this.checkLName.Text = "Last Name";
			this.checkLName.UseVisualStyleBackColor = false;
			this.checkLName.CheckedChanged += new System.EventHandler(this.checkLName_CheckedChanged);
			this.checkFName.BackColor = System.Drawing.SystemColors.Window;
			this.checkFName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkFName.Location = new System.Drawing.Point(16, 72);
			this.checkFName.Name = "checkFName";
			this.checkFName.Size = new System.Drawing.Size(112, 16);
			this.checkFName.TabIndex = 6;
			this.checkFName.Text = "First Name";
			this.checkFName.UseVisualStyleBackColor = false;
			this.checkFName.CheckedChanged += new System.EventHandler(this.checkFName_CheckedChanged);
			this.checkFax.BackColor = System.Drawing.SystemColors.Window;
			this.checkFax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkFax.Location = new System.Drawing.Point(312, 72);
			this.checkFax.Name = "checkFax";
			this.checkFax.Size = new System.Drawing.Size(112, 16);
			this.checkFax.TabIndex = 14;
			this.checkFax.Text = "Fax";
			this.checkFax.UseVisualStyleBackColor = false;
			this.checkFax.CheckedChanged += new System.EventHandler(this.checkFax_CheckedChanged);
			this.checkPO.BackColor = System.Drawing.SystemColors.Window;
			this.checkPO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkPO.Location = new System.Drawing.Point(312, 120);
			this.checkPO.Name = "checkPO";
			this.checkPO.Size = new System.Drawing.Size(112, 16);
			this.checkPO.TabIndex = 16;
			this.checkPO.Text = "Purchase Order";
			this.checkPO.UseVisualStyleBackColor = false;
			this.checkPO.CheckedChanged += new System.EventHandler(this.checkPO_CheckedChanged);
			this.checkEmail.BackColor = System.Drawing.SystemColors.Window;
			this.checkEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkEmail.Location = new System.Drawing.Point(312, 96);
			this.checkEmail.Name = "checkEmail";
			this.checkEmail.Size = new System.Drawing.Size(112, 16);
			this.checkEmail.TabIndex = 15;
			this.checkEmail.Text = "E-Mail";
			this.checkEmail.UseVisualStyleBackColor = false;
			this.checkEmail.CheckedChanged += new System.EventHandler(this.checkEmail_CheckedChanged);
			this.checkCity.BackColor = System.Drawing.SystemColors.Window;
			this.checkCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkCity.Location = new System.Drawing.Point(16, 144);
			this.checkCity.Name = "checkCity";
			this.checkCity.Size = new System.Drawing.Size(112, 16);
			this.checkCity.TabIndex = 9;
			this.checkCity.Text = "City";
			this.checkCity.UseVisualStyleBackColor = false;
			this.checkCity.CheckedChanged += new System.EventHandler(this.checkCity_CheckedChanged);
			this.checkState.BackColor = System.Drawing.SystemColors.Window;
			this.checkState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkState.Location = new System.Drawing.Point(16, 168);
			this.checkState.Name = "checkState";
			this.checkState.Size = new System.Drawing.Size(120, 16);
			this.checkState.TabIndex = 10;
			this.checkState.Text = "State | Province";
			this.checkState.UseVisualStyleBackColor = false;
			this.checkState.CheckedChanged += new System.EventHandler(this.checkState_CheckedChanged);
			this.checkZip.BackColor = System.Drawing.SystemColors.Window;
			this.checkZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkZip.Location = new System.Drawing.Point(16, 192);
			this.checkZip.Name = "checkZip";
			this.checkZip.Size = new System.Drawing.Size(120, 16);
			this.checkZip.TabIndex = 11;
			this.checkZip.Text = "Zip | Postal Code";
			this.checkZip.UseVisualStyleBackColor = false;
			this.checkZip.CheckedChanged += new System.EventHandler(this.checkZip_CheckedChanged);
			this.checkNotes.BackColor = System.Drawing.SystemColors.Window;
			this.checkNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkNotes.Location = new System.Drawing.Point(312, 192);
			this.checkNotes.Name = "checkNotes";
			this.checkNotes.Size = new System.Drawing.Size(112, 16);
			this.checkNotes.TabIndex = 19;
			this.checkNotes.Text = "Estimator Notes";
			this.checkNotes.UseVisualStyleBackColor = false;
			this.checkNotes.CheckedChanged += new System.EventHandler(this.checkNotes_CheckedChanged);
			this.checkEstimator.BackColor = System.Drawing.SystemColors.Window;
			this.checkEstimator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkEstimator.Location = new System.Drawing.Point(312, 168);
			this.checkEstimator.Name = "checkEstimator";
			this.checkEstimator.Size = new System.Drawing.Size(112, 16);
			this.checkEstimator.TabIndex = 18;
			this.checkEstimator.Text = "Estimator Name";
			this.checkEstimator.UseVisualStyleBackColor = false;
			this.checkEstimator.CheckedChanged += new System.EventHandler(this.checkEstimator_CheckedChanged);
			this.checkQuote.BackColor = System.Drawing.SystemColors.Window;
			this.checkQuote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkQuote.Location = new System.Drawing.Point(312, 144);
			this.checkQuote.Name = "checkQuote";
			this.checkQuote.Size = new System.Drawing.Size(112, 16);
			this.checkQuote.TabIndex = 17;
			this.checkQuote.Text = "Quote Length";
			this.checkQuote.UseVisualStyleBackColor = false;
			this.checkQuote.CheckedChanged += new System.EventHandler(this.checkQuote_CheckedChanged);
			// 
			// groupCustomerVerify
			// 
			this.groupCustomerVerify.Controls.Add(this.checkCustomerVerifyReport);
			this.groupCustomerVerify.Controls.Add(this.checkCustomerVerifyExport);
			this.groupCustomerVerify.Controls.Add(this.checkCustomerVerifySave);
			this.groupCustomerVerify.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupCustomerVerify.Location = new System.Drawing.Point(8, 40);
			this.groupCustomerVerify.Name = "groupCustomerVerify";
			this.groupCustomerVerify.Size = new System.Drawing.Size(578, 48);
			this.groupCustomerVerify.TabIndex = 16;
			this.groupCustomerVerify.TabStop = false;
			this.groupCustomerVerify.Text = "Verify when...";
			// 
			// checkCustomerVerifyReport
			// 
			this.checkCustomerVerifyReport.BackColor = System.Drawing.SystemColors.Window;
			this.checkCustomerVerifyReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkCustomerVerifyReport.Location = new System.Drawing.Point(232, 24);
			this.checkCustomerVerifyReport.Name = "checkCustomerVerifyReport";
			this.checkCustomerVerifyReport.Size = new System.Drawing.Size(128, 16);
			this.checkCustomerVerifyReport.TabIndex = 3;
			this.checkCustomerVerifyReport.Text = "Generating Reports";
			this.checkCustomerVerifyReport.UseVisualStyleBackColor = false;
			this.checkCustomerVerifyReport.CheckedChanged += new System.EventHandler(this.checkCustomerVerifyReport_CheckedChanged);
			// 
			// checkCustomerVerifyExport
			// 
			this.checkCustomerVerifyExport.BackColor = System.Drawing.SystemColors.Window;
			this.checkCustomerVerifyExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkCustomerVerifyExport.Location = new System.Drawing.Point(112, 24);
			this.checkCustomerVerifyExport.Name = "checkCustomerVerifyExport";
			this.checkCustomerVerifyExport.Size = new System.Drawing.Size(112, 16);
			this.checkCustomerVerifyExport.TabIndex = 2;
			this.checkCustomerVerifyExport.Text = "Exporting Quote";
			this.checkCustomerVerifyExport.UseVisualStyleBackColor = false;
			this.checkCustomerVerifyExport.CheckedChanged += new System.EventHandler(this.checkCustomerVerifyExport_CheckedChanged);
			// 
			// checkCustomerVerifySave
			// 
			this.checkCustomerVerifySave.BackColor = System.Drawing.SystemColors.Window;
			this.checkCustomerVerifySave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkCustomerVerifySave.Location = new System.Drawing.Point(8, 24);
			this.checkCustomerVerifySave.Name = "checkCustomerVerifySave";
			this.checkCustomerVerifySave.Size = new System.Drawing.Size(96, 16);
			this.checkCustomerVerifySave.TabIndex = 1;
			this.checkCustomerVerifySave.Text = "Saving Quote";
			this.checkCustomerVerifySave.UseVisualStyleBackColor = false;
			this.checkCustomerVerifySave.CheckedChanged += new System.EventHandler(this.checkCustomerVerifySave_CheckedChanged);
			// 
			// tabProductVerification
			// 
			this.tabProductVerification.BackColor = System.Drawing.SystemColors.Window;
			this.tabProductVerification.Controls.Add(this.groupProductAction);
			this.tabProductVerification.Controls.Add(this.groupProductMandatory);
			this.tabProductVerification.Controls.Add(this.checkVerifyProductInfo);
			this.tabProductVerification.Controls.Add(this.groupProductVerify);
			this.tabProductVerification.Location = new System.Drawing.Point(4, 25);
			this.tabProductVerification.Name = "tabProductVerification";
			this.tabProductVerification.Size = new System.Drawing.Size(589, 522);
			this.tabProductVerification.TabIndex = 3;
			this.tabProductVerification.Text = "Product Verification";
			// 
			// groupProductAction
			// 
			this.groupProductAction.Controls.Add(this.checkProductCancel);
			this.groupProductAction.Controls.Add(this.checkProductWarning);
			this.groupProductAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupProductAction.Location = new System.Drawing.Point(8, 344);
			this.groupProductAction.Name = "groupProductAction";
			this.groupProductAction.Size = new System.Drawing.Size(578, 48);
			this.groupProductAction.TabIndex = 22;
			this.groupProductAction.TabStop = false;
			this.groupProductAction.Text = "Verify Failed Action";
			// 
			// checkProductCancel
			// 
			this.checkProductCancel.BackColor = System.Drawing.SystemColors.Window;
			this.checkProductCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkProductCancel.Location = new System.Drawing.Point(248, 24);
			this.checkProductCancel.Name = "checkProductCancel";
			this.checkProductCancel.Size = new System.Drawing.Size(112, 16);
			this.checkProductCancel.TabIndex = 2;
			this.checkProductCancel.Text = "Cancel Operation";
			this.checkProductCancel.UseVisualStyleBackColor = false;
			this.checkProductCancel.CheckedChanged += new System.EventHandler(this.checkProductCancel_CheckedChanged);
			// 
			// checkProductWarning
			// 
			this.checkProductWarning.BackColor = System.Drawing.SystemColors.Window;
			this.checkProductWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkProductWarning.Location = new System.Drawing.Point(8, 24);
			this.checkProductWarning.Name = "checkProductWarning";
			this.checkProductWarning.Size = new System.Drawing.Size(160, 16);
			this.checkProductWarning.TabIndex = 1;
			this.checkProductWarning.Text = "Display Warning message";
			this.checkProductWarning.UseVisualStyleBackColor = false;
			this.checkProductWarning.CheckedChanged += new System.EventHandler(this.checkProductWarning_CheckedChanged);
			// 
			// groupProductMandatory
			// 
			this.groupProductMandatory.Controls.Add(this.checkProductSkuDelete);
			this.groupProductMandatory.Controls.Add(this.checkProductName);
			this.groupProductMandatory.Controls.Add(this.checkProductSku);
			this.groupProductMandatory.Controls.Add(this.checkProductRetail);
			this.groupProductMandatory.Controls.Add(this.checkProductCost);
			this.groupProductMandatory.Controls.Add(this.checkProductQty);
			this.groupProductMandatory.Controls.Add(this.checkProductTotal);
			this.groupProductMandatory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupProductMandatory.Location = new System.Drawing.Point(8, 112);
			this.groupProductMandatory.Name = "groupProductMandatory";
			this.groupProductMandatory.Size = new System.Drawing.Size(578, 216);
			this.groupProductMandatory.TabIndex = 21;
			this.groupProductMandatory.TabStop = false;
			this.groupProductMandatory.Text = "Fields to Verify";
			// 
			// checkProductSkuDelete
			// 
			this.checkProductSkuDelete.BackColor = System.Drawing.SystemColors.Window;
			this.checkProductSkuDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkProductSkuDelete.Location = new System.Drawing.Point(39, 47);
			this.checkProductSkuDelete.Name = "checkProductSkuDelete";
			this.checkProductSkuDelete.Size = new System.Drawing.Size(112, 16);
			this.checkProductSkuDelete.TabIndex = 5;
			this.checkProductSkuDelete.Text = "Delete Sku";
			this.checkProductSkuDelete.UseVisualStyleBackColor = false;
			this.checkProductSkuDelete.CheckedChanged += new System.EventHandler(this.checkProductSkuDelete_CheckedChanged);
			// 
			// checkProductName
			// 
			this.checkProductName.BackColor = System.Drawing.SystemColors.Window;
			this.checkProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkProductName.Location = new System.Drawing.Point(8, 81);
			this.checkProductName.Name = "checkProductName";
			this.checkProductName.Size = new System.Drawing.Size(120, 16);
			this.checkProductName.TabIndex = 6;
			this.checkProductName.Text = "Product Name";
			this.checkProductName.UseVisualStyleBackColor = false;
			this.checkProductName.CheckedChanged += new System.EventHandler(this.checkProductName_CheckedChanged);
			// 
			// checkProductSku
			// 
			this.checkProductSku.BackColor = System.Drawing.SystemColors.Window;
			this.checkProductSku.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkProductSku.Location = new System.Drawing.Point(8, 25);
			this.checkProductSku.Name = "checkProductSku";
			this.checkProductSku.Size = new System.Drawing.Size(112, 16);
			this.checkProductSku.TabIndex = 4;
			this.checkProductSku.Text = "Product Sku";
			this.checkProductSku.UseVisualStyleBackColor = false;
			this.checkProductSku.CheckedChanged += new System.EventHandler(this.checkProductSku_CheckedChanged);
			// 
			// checkProductRetail
			// 
			this.checkProductRetail.BackColor = System.Drawing.SystemColors.Window;
			this.checkProductRetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkProductRetail.Location = new System.Drawing.Point(8, 153);
			this.checkProductRetail.Name = "checkProductRetail";
			this.checkProductRetail.Size = new System.Drawing.Size(112, 16);
			this.checkProductRetail.TabIndex = 9;
			this.checkProductRetail.Text = "Retail Price";
			this.checkProductRetail.UseVisualStyleBackColor = false;
			this.checkProductRetail.CheckedChanged += new System.EventHandler(this.checkProductRetail_CheckedChanged);
			// 
			// checkProductCost
			// 
			this.checkProductCost.BackColor = System.Drawing.SystemColors.Window;
			this.checkProductCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkProductCost.Location = new System.Drawing.Point(8, 105);
			this.checkProductCost.Name = "checkProductCost";
			this.checkProductCost.Size = new System.Drawing.Size(112, 16);
			this.checkProductCost.TabIndex = 7;
			this.checkProductCost.Text = "Cost Price";
			this.checkProductCost.UseVisualStyleBackColor = false;
			this.checkProductCost.CheckedChanged += new System.EventHandler(this.checkProductCost_CheckedChanged);
			// 
			// checkProductQty
			// 
			this.checkProductQty.BackColor = System.Drawing.SystemColors.Window;
			this.checkProductQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkProductQty.Location = new System.Drawing.Point(8, 129);
			this.checkProductQty.Name = "checkProductQty";
			this.checkProductQty.Size = new System.Drawing.Size(112, 16);
			this.checkProductQty.TabIndex = 8;
			this.checkProductQty.Text = "Order Quantity";
			this.checkProductQty.UseVisualStyleBackColor = false;
			this.checkProductQty.CheckedChanged += new System.EventHandler(this.checkProductQty_CheckedChanged);
			// 
			// checkProductTotal
			// 
			this.checkProductTotal.BackColor = System.Drawing.SystemColors.Window;
			this.checkProductTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkProductTotal.Location = new System.Drawing.Point(8, 177);
			this.checkProductTotal.Name = "checkProductTotal";
			this.checkProductTotal.Size = new System.Drawing.Size(128, 16);
			this.checkProductTotal.TabIndex = 10;
			this.checkProductTotal.Text = "Total (Product) Price";
			this.checkProductTotal.UseVisualStyleBackColor = false;
			this.checkProductTotal.CheckedChanged += new System.EventHandler(this.checkProductTotal_CheckedChanged);
			// 
			// checkVerifyProductInfo
			// 
			this.checkVerifyProductInfo.BackColor = System.Drawing.SystemColors.Window;
			this.checkVerifyProductInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkVerifyProductInfo.Location = new System.Drawing.Point(16, 8);
			this.checkVerifyProductInfo.Name = "checkVerifyProductInfo";
			this.checkVerifyProductInfo.Size = new System.Drawing.Size(168, 16);
			this.checkVerifyProductInfo.TabIndex = 0;
			this.checkVerifyProductInfo.Text = "Verify Product Information";
			this.checkVerifyProductInfo.UseVisualStyleBackColor = false;
			this.checkVerifyProductInfo.CheckedChanged += new System.EventHandler(this.checkVerifyProductInfo_CheckedChanged);
			// 
			// groupProductVerify
			// 
			this.groupProductVerify.Controls.Add(this.checkProductVerifyReport);
			this.groupProductVerify.Controls.Add(this.checkProductVerifyExport);
			this.groupProductVerify.Controls.Add(this.checkProductVerifySave);
			this.groupProductVerify.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupProductVerify.Location = new System.Drawing.Point(8, 40);
			this.groupProductVerify.Name = "groupProductVerify";
			this.groupProductVerify.Size = new System.Drawing.Size(578, 48);
			this.groupProductVerify.TabIndex = 19;
			this.groupProductVerify.TabStop = false;
			this.groupProductVerify.Text = "Verify when...";
			// 
			// checkProductVerifyReport
			// 
			this.checkProductVerifyReport.BackColor = System.Drawing.SystemColors.Window;
			this.checkProductVerifyReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkProductVerifyReport.Location = new System.Drawing.Point(232, 24);
			this.checkProductVerifyReport.Name = "checkProductVerifyReport";
			this.checkProductVerifyReport.Size = new System.Drawing.Size(128, 16);
			this.checkProductVerifyReport.TabIndex = 3;
			this.checkProductVerifyReport.Text = "Generating Reports";
			this.checkProductVerifyReport.UseVisualStyleBackColor = false;
			this.checkProductVerifyReport.CheckedChanged += new System.EventHandler(this.checkProductVerifyReport_CheckedChanged);
			// 
			// checkProductVerifyExport
			// 
			this.checkProductVerifyExport.BackColor = System.Drawing.SystemColors.Window;
			this.checkProductVerifyExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkProductVerifyExport.Location = new System.Drawing.Point(112, 24);
			this.checkProductVerifyExport.Name = "checkProductVerifyExport";
			this.checkProductVerifyExport.Size = new System.Drawing.Size(112, 16);
			this.checkProductVerifyExport.TabIndex = 2;
			this.checkProductVerifyExport.Text = "Exporting Quote";
			this.checkProductVerifyExport.UseVisualStyleBackColor = false;
			this.checkProductVerifyExport.CheckedChanged += new System.EventHandler(this.checkProductVerifyExport_CheckedChanged);
			// 
			// checkProductVerifySave
			// 
			this.checkProductVerifySave.BackColor = System.Drawing.SystemColors.Window;
			this.checkProductVerifySave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkProductVerifySave.Location = new System.Drawing.Point(8, 24);
			this.checkProductVerifySave.Name = "checkProductVerifySave";
			this.checkProductVerifySave.Size = new System.Drawing.Size(96, 16);
			this.checkProductVerifySave.TabIndex = 1;
			this.checkProductVerifySave.Text = "Saving Quote";
			this.checkProductVerifySave.UseVisualStyleBackColor = false;
			this.checkProductVerifySave.CheckedChanged += new System.EventHandler(this.checkProductVerifySave_CheckedChanged);
			// 
			// tabSaving
			// 
			this.tabSaving.BackColor = System.Drawing.SystemColors.Window;
			this.tabSaving.Controls.Add(this.txtLabelAutoSave);
			this.tabSaving.Controls.Add(this.checkAutoSaveQuote);
			this.tabSaving.Controls.Add(this.grpSaving_FTP);
			this.tabSaving.Controls.Add(this.grpSavingLocal);
			this.tabSaving.Location = new System.Drawing.Point(4, 25);
			this.tabSaving.Name = "tabSaving";
			this.tabSaving.Size = new System.Drawing.Size(589, 522);
			this.tabSaving.TabIndex = 7;
			this.tabSaving.Text = "Saving";
			this.tabSaving.ToolTipText = "Saving Quote options";
			// 
			// txtLabelAutoSave
			// 
			this.txtLabelAutoSave.BackColor = System.Drawing.SystemColors.Window;
			this.txtLabelAutoSave.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtLabelAutoSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtLabelAutoSave.Location = new System.Drawing.Point(15, 12);
			this.txtLabelAutoSave.Multiline = true;
			this.txtLabelAutoSave.Name = "txtLabelAutoSave";
			this.txtLabelAutoSave.ReadOnly = true;
			this.txtLabelAutoSave.Size = new System.Drawing.Size(559, 35);
			this.txtLabelAutoSave.TabIndex = 31;
			this.txtLabelAutoSave.TabStop = false;
			this.txtLabelAutoSave.Text = "The Auto Save option if selected will not prompt for a File Name or Location.  A " +
				"\'default\' Name will be assigned if no Name exists and the Quote will be Saved to" +
				" the specified Folder (set below)";
			this.txtLabelAutoSave.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// checkAutoSaveQuote
			// 
			this.checkAutoSaveQuote.BackColor = System.Drawing.SystemColors.Window;
			this.checkAutoSaveQuote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkAutoSaveQuote.Location = new System.Drawing.Point(15, 69);
			this.checkAutoSaveQuote.Name = "checkAutoSaveQuote";
			this.checkAutoSaveQuote.Size = new System.Drawing.Size(94, 16);
			this.checkAutoSaveQuote.TabIndex = 28;
			this.checkAutoSaveQuote.Text = "Auto Save";
			this.checkAutoSaveQuote.UseVisualStyleBackColor = false;
			this.checkAutoSaveQuote.CheckedChanged += new System.EventHandler(this.checkAutoSaveQuote_CheckedChanged);
			// 
			// grpSaving_FTP
			// 
			this.grpSaving_FTP.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.grpSaving_FTP.Controls.Add(this.btnSaving_Test);
			this.grpSaving_FTP.Controls.Add(this.lblSaving_RemotePathMemo);
			this.grpSaving_FTP.Controls.Add(this.checkSaving_Anonymous);
			this.grpSaving_FTP.Controls.Add(this.cboSaving_TransferProtocol);
			this.grpSaving_FTP.Controls.Add(this.cbSaving_TransferMode);
			this.grpSaving_FTP.Controls.Add(this.numericSaving_ServerPort);
			this.grpSaving_FTP.Controls.Add(this.btnSaving_RemoteFolderClear);
			this.grpSaving_FTP.Controls.Add(this.txtSaving_RemoteFolder);
			this.grpSaving_FTP.Controls.Add(this.txtSaving_Password);
			this.grpSaving_FTP.Controls.Add(this.txtSaving_UserName);
			this.grpSaving_FTP.Controls.Add(this.lblSaving_TransferProtocol);
			this.grpSaving_FTP.Controls.Add(this.lblSaving_TransferMode);
			this.grpSaving_FTP.Controls.Add(this.lblSaving_ServerPort);
			this.grpSaving_FTP.Controls.Add(this.lblSaving_RemoteFolder);
			this.grpSaving_FTP.Controls.Add(this.lblSaving_Password);
			this.grpSaving_FTP.Controls.Add(this.lblSaving_UserName);
			this.grpSaving_FTP.Controls.Add(this.txtSaving_ServerAddress);
			this.grpSaving_FTP.Controls.Add(this.lblSaving_ServerAddress);
			this.grpSaving_FTP.Enabled = false;
			this.grpSaving_FTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpSaving_FTP.Location = new System.Drawing.Point(15, 189);
			this.grpSaving_FTP.Name = "grpSaving_FTP";
			this.grpSaving_FTP.Size = new System.Drawing.Size(559, 253);
			this.grpSaving_FTP.TabIndex = 27;
			this.grpSaving_FTP.TabStop = false;
			this.grpSaving_FTP.Text = "Remote Server (via FTP)";
			this.grpSaving_FTP.Visible = false;
			// 
			// btnSaving_Test
			// 
			this.btnSaving_Test.BackColor = System.Drawing.SystemColors.Control;
			this.btnSaving_Test.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSaving_Test.ForeColor = System.Drawing.Color.Red;
			this.btnSaving_Test.Location = new System.Drawing.Point(356, 226);
			this.btnSaving_Test.Name = "btnSaving_Test";
			this.btnSaving_Test.Size = new System.Drawing.Size(56, 23);
			this.btnSaving_Test.TabIndex = 32;
			this.btnSaving_Test.Text = "Test";
			this.btnSaving_Test.UseVisualStyleBackColor = false;
			// 
			// lblSaving_RemotePathMemo
			// 
			this.lblSaving_RemotePathMemo.AutoSize = true;
			this.lblSaving_RemotePathMemo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSaving_RemotePathMemo.Location = new System.Drawing.Point(97, 122);
			this.lblSaving_RemotePathMemo.Name = "lblSaving_RemotePathMemo";
			this.lblSaving_RemotePathMemo.Size = new System.Drawing.Size(200, 13);
			this.lblSaving_RemotePathMemo.TabIndex = 31;
			this.lblSaving_RemotePathMemo.Text = "(Syntax dependant on Operating System)";
			this.lblSaving_RemotePathMemo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkSaving_Anonymous
			// 
			this.checkSaving_Anonymous.AutoSize = true;
			this.checkSaving_Anonymous.BackColor = System.Drawing.SystemColors.Window;
			this.checkSaving_Anonymous.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkSaving_Anonymous.Enabled = false;
			this.checkSaving_Anonymous.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkSaving_Anonymous.Location = new System.Drawing.Point(331, 76);
			this.checkSaving_Anonymous.Name = "checkSaving_Anonymous";
			this.checkSaving_Anonymous.Size = new System.Drawing.Size(81, 17);
			this.checkSaving_Anonymous.TabIndex = 7;
			this.checkSaving_Anonymous.Text = "Anonymous";
			this.checkSaving_Anonymous.UseVisualStyleBackColor = false;
			this.checkSaving_Anonymous.Visible = false;
			// 
			// cboSaving_TransferProtocol
			// 
			this.cboSaving_TransferProtocol.BackColor = System.Drawing.SystemColors.Control;
			this.cboSaving_TransferProtocol.FormattingEnabled = true;
			this.cboSaving_TransferProtocol.Items.AddRange(new object[] {
            "FTP",
            "FTPS Explicit",
            "FTPS Implicit",
            "SFTP",
            "HTTP"});
			this.cboSaving_TransferProtocol.Location = new System.Drawing.Point(100, 226);
			this.cboSaving_TransferProtocol.Name = "cboSaving_TransferProtocol";
			this.cboSaving_TransferProtocol.Size = new System.Drawing.Size(130, 21);
			this.cboSaving_TransferProtocol.TabIndex = 12;
			// 
			// cbSaving_TransferMode
			// 
			this.cbSaving_TransferMode.BackColor = System.Drawing.SystemColors.Control;
			this.cbSaving_TransferMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSaving_TransferMode.FormattingEnabled = true;
			this.cbSaving_TransferMode.Items.AddRange(new object[] {
            "Active",
            "Pasive"});
			this.cbSaving_TransferMode.Location = new System.Drawing.Point(100, 197);
			this.cbSaving_TransferMode.Name = "cbSaving_TransferMode";
			this.cbSaving_TransferMode.Size = new System.Drawing.Size(130, 21);
			this.cbSaving_TransferMode.TabIndex = 11;
			// 
			// numericSaving_ServerPort
			// 
			this.numericSaving_ServerPort.BackColor = System.Drawing.SystemColors.Control;
			this.numericSaving_ServerPort.Location = new System.Drawing.Point(100, 168);
			this.numericSaving_ServerPort.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericSaving_ServerPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericSaving_ServerPort.Name = "numericSaving_ServerPort";
			this.numericSaving_ServerPort.Size = new System.Drawing.Size(69, 20);
			this.numericSaving_ServerPort.TabIndex = 10;
			this.numericSaving_ServerPort.ThousandsSeparator = true;
			this.numericSaving_ServerPort.Value = new decimal(new int[] {
            21,
            0,
            0,
            0});
			// 
			// btnSaving_RemoteFolderClear
			// 
			this.btnSaving_RemoteFolderClear.BackColor = System.Drawing.SystemColors.Control;
			this.btnSaving_RemoteFolderClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSaving_RemoteFolderClear.Location = new System.Drawing.Point(356, 125);
			this.btnSaving_RemoteFolderClear.Name = "btnSaving_RemoteFolderClear";
			this.btnSaving_RemoteFolderClear.Size = new System.Drawing.Size(56, 23);
			this.btnSaving_RemoteFolderClear.TabIndex = 9;
			this.btnSaving_RemoteFolderClear.Text = "Clear";
			this.btnSaving_RemoteFolderClear.UseVisualStyleBackColor = false;
			// 
			// txtSaving_RemoteFolder
			// 
			this.txtSaving_RemoteFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			this.txtSaving_RemoteFolder.BackColor = System.Drawing.SystemColors.Control;
			this.txtSaving_RemoteFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSaving_RemoteFolder.Location = new System.Drawing.Point(100, 99);
			this.txtSaving_RemoteFolder.Name = "txtSaving_RemoteFolder";
			this.txtSaving_RemoteFolder.Size = new System.Drawing.Size(312, 20);
			this.txtSaving_RemoteFolder.TabIndex = 8;
			// 
			// txtSaving_Password
			// 
			this.txtSaving_Password.BackColor = System.Drawing.SystemColors.Control;
			this.txtSaving_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSaving_Password.Location = new System.Drawing.Point(100, 73);
			this.txtSaving_Password.Name = "txtSaving_Password";
			this.txtSaving_Password.PasswordChar = '*';
			this.txtSaving_Password.Size = new System.Drawing.Size(200, 20);
			this.txtSaving_Password.TabIndex = 6;
			// 
			// txtSaving_UserName
			// 
			this.txtSaving_UserName.AcceptsTab = true;
			this.txtSaving_UserName.BackColor = System.Drawing.SystemColors.Control;
			this.txtSaving_UserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSaving_UserName.Location = new System.Drawing.Point(100, 46);
			this.txtSaving_UserName.Name = "txtSaving_UserName";
			this.txtSaving_UserName.Size = new System.Drawing.Size(200, 20);
			this.txtSaving_UserName.TabIndex = 5;
			// 
			// lblSaving_TransferProtocol
			// 
			this.lblSaving_TransferProtocol.AutoSize = true;
			this.lblSaving_TransferProtocol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSaving_TransferProtocol.Location = new System.Drawing.Point(6, 226);
			this.lblSaving_TransferProtocol.Name = "lblSaving_TransferProtocol";
			this.lblSaving_TransferProtocol.Size = new System.Drawing.Size(88, 13);
			this.lblSaving_TransferProtocol.TabIndex = 30;
			this.lblSaving_TransferProtocol.Text = "Transfer Protocol";
			this.lblSaving_TransferProtocol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSaving_TransferMode
			// 
			this.lblSaving_TransferMode.AutoSize = true;
			this.lblSaving_TransferMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSaving_TransferMode.Location = new System.Drawing.Point(60, 197);
			this.lblSaving_TransferMode.Name = "lblSaving_TransferMode";
			this.lblSaving_TransferMode.Size = new System.Drawing.Size(34, 13);
			this.lblSaving_TransferMode.TabIndex = 29;
			this.lblSaving_TransferMode.Text = "Mode";
			this.lblSaving_TransferMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSaving_ServerPort
			// 
			this.lblSaving_ServerPort.AutoSize = true;
			this.lblSaving_ServerPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSaving_ServerPort.Location = new System.Drawing.Point(68, 168);
			this.lblSaving_ServerPort.Name = "lblSaving_ServerPort";
			this.lblSaving_ServerPort.Size = new System.Drawing.Size(26, 13);
			this.lblSaving_ServerPort.TabIndex = 28;
			this.lblSaving_ServerPort.Text = "Port";
			this.lblSaving_ServerPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSaving_RemoteFolder
			// 
			this.lblSaving_RemoteFolder.AutoSize = true;
			this.lblSaving_RemoteFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSaving_RemoteFolder.Location = new System.Drawing.Point(58, 99);
			this.lblSaving_RemoteFolder.Name = "lblSaving_RemoteFolder";
			this.lblSaving_RemoteFolder.Size = new System.Drawing.Size(36, 13);
			this.lblSaving_RemoteFolder.TabIndex = 27;
			this.lblSaving_RemoteFolder.Text = "Folder";
			this.lblSaving_RemoteFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSaving_Password
			// 
			this.lblSaving_Password.AutoSize = true;
			this.lblSaving_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSaving_Password.Location = new System.Drawing.Point(41, 73);
			this.lblSaving_Password.Name = "lblSaving_Password";
			this.lblSaving_Password.Size = new System.Drawing.Size(53, 13);
			this.lblSaving_Password.TabIndex = 26;
			this.lblSaving_Password.Text = "Password";
			this.lblSaving_Password.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSaving_UserName
			// 
			this.lblSaving_UserName.AutoSize = true;
			this.lblSaving_UserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSaving_UserName.Location = new System.Drawing.Point(34, 46);
			this.lblSaving_UserName.Name = "lblSaving_UserName";
			this.lblSaving_UserName.Size = new System.Drawing.Size(60, 13);
			this.lblSaving_UserName.TabIndex = 25;
			this.lblSaving_UserName.Text = "User Name";
			this.lblSaving_UserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtSaving_ServerAddress
			// 
			this.txtSaving_ServerAddress.BackColor = System.Drawing.SystemColors.Control;
			this.txtSaving_ServerAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSaving_ServerAddress.Location = new System.Drawing.Point(100, 21);
			this.txtSaving_ServerAddress.Name = "txtSaving_ServerAddress";
			this.txtSaving_ServerAddress.Size = new System.Drawing.Size(312, 20);
			this.txtSaving_ServerAddress.TabIndex = 4;
			// 
			// lblSaving_ServerAddress
			// 
			this.lblSaving_ServerAddress.AutoSize = true;
			this.lblSaving_ServerAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSaving_ServerAddress.Location = new System.Drawing.Point(15, 21);
			this.lblSaving_ServerAddress.Name = "lblSaving_ServerAddress";
			this.lblSaving_ServerAddress.Size = new System.Drawing.Size(79, 13);
			this.lblSaving_ServerAddress.TabIndex = 24;
			this.lblSaving_ServerAddress.Text = "Server Address";
			this.lblSaving_ServerAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpSavingLocal
			// 
			this.grpSavingLocal.Controls.Add(this.txtSaving_LocalFolder);
			this.grpSavingLocal.Controls.Add(this.lblSaving_LocalFolder);
			this.grpSavingLocal.Controls.Add(this.btnSaving_LocalFolder);
			this.grpSavingLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpSavingLocal.Location = new System.Drawing.Point(15, 102);
			this.grpSavingLocal.Name = "grpSavingLocal";
			this.grpSavingLocal.Size = new System.Drawing.Size(559, 57);
			this.grpSavingLocal.TabIndex = 26;
			this.grpSavingLocal.TabStop = false;
			this.grpSavingLocal.Text = "Local Folder - Select location to Save Quotes (defaults to \\QGquotes if not set)";
			// 
			// txtSaving_LocalFolder
			// 
			this.txtSaving_LocalFolder.BackColor = System.Drawing.SystemColors.Control;
			this.txtSaving_LocalFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSaving_LocalFolder.Location = new System.Drawing.Point(48, 16);
			this.txtSaving_LocalFolder.Name = "txtSaving_LocalFolder";
			this.txtSaving_LocalFolder.Size = new System.Drawing.Size(433, 20);
			this.txtSaving_LocalFolder.TabIndex = 1;
			this.txtSaving_LocalFolder.TextChanged += new System.EventHandler(this.txtSaving_LocalFolder_TextChanged);
			// 
			// lblSaving_LocalFolder
			// 
			this.lblSaving_LocalFolder.AutoSize = true;
			this.lblSaving_LocalFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSaving_LocalFolder.Location = new System.Drawing.Point(6, 16);
			this.lblSaving_LocalFolder.Name = "lblSaving_LocalFolder";
			this.lblSaving_LocalFolder.Size = new System.Drawing.Size(36, 13);
			this.lblSaving_LocalFolder.TabIndex = 24;
			this.lblSaving_LocalFolder.Text = "Folder";
			this.lblSaving_LocalFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnSaving_LocalFolder
			// 
			this.btnSaving_LocalFolder.BackColor = System.Drawing.SystemColors.Control;
			this.btnSaving_LocalFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSaving_LocalFolder.Location = new System.Drawing.Point(497, 13);
			this.btnSaving_LocalFolder.Name = "btnSaving_LocalFolder";
			this.btnSaving_LocalFolder.Size = new System.Drawing.Size(56, 23);
			this.btnSaving_LocalFolder.TabIndex = 2;
			this.btnSaving_LocalFolder.UseVisualStyleBackColor = false;
			this.btnSaving_LocalFolder.Click += new System.EventHandler(this.btnSaving_LocalFolder_Click);
			// 
			// tab3rdParty
			// 
			this.tab3rdParty.BackColor = System.Drawing.SystemColors.Window;
			this.tab3rdParty.Controls.Add(this.grpImport2020);
			this.tab3rdParty.Controls.Add(this.grpOSE);
			this.tab3rdParty.Controls.Add(this.grpDTools);
			this.tab3rdParty.Location = new System.Drawing.Point(4, 25);
			this.tab3rdParty.Name = "tab3rdParty";
			this.tab3rdParty.Size = new System.Drawing.Size(589, 522);
			this.tab3rdParty.TabIndex = 10;
			this.tab3rdParty.Text = "Import";
			// 
			// grpImport2020
			// 
			this.grpImport2020.Controls.Add(this.rBtn2020ConvertToComments);
			this.grpImport2020.Controls.Add(this.rBtn2020Map);
			this.grpImport2020.Controls.Add(this.rBtn2020FactorList);
			this.grpImport2020.Controls.Add(this.rBtn2020Products);
			this.grpImport2020.Controls.Add(this.rBtn2020None);
			this.grpImport2020.Controls.Add(this.txt2020);
			this.grpImport2020.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpImport2020.Location = new System.Drawing.Point(10, 344);
			this.grpImport2020.Name = "grpImport2020";
			this.grpImport2020.Size = new System.Drawing.Size(576, 175);
			this.grpImport2020.TabIndex = 14;
			this.grpImport2020.TabStop = false;
			this.grpImport2020.Text = "2020 Kitchen";
			// 
			// rBtn2020ConvertToComments
			// 
			this.rBtn2020ConvertToComments.AutoSize = true;
			this.rBtn2020ConvertToComments.BackColor = System.Drawing.SystemColors.Window;
			this.rBtn2020ConvertToComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rBtn2020ConvertToComments.Location = new System.Drawing.Point(6, 117);
			this.rBtn2020ConvertToComments.Name = "rBtn2020ConvertToComments";
			this.rBtn2020ConvertToComments.Size = new System.Drawing.Size(283, 17);
			this.rBtn2020ConvertToComments.TabIndex = 18;
			this.rBtn2020ConvertToComments.Text = "Convert records to Comments, add Grand Total record ";
			this.rBtn2020ConvertToComments.UseVisualStyleBackColor = false;
			this.rBtn2020ConvertToComments.CheckedChanged += new System.EventHandler(this.rBtn2020ConvertToComments_CheckedChanged);
			// 
			// rBtn2020Map
			// 
			this.rBtn2020Map.AutoSize = true;
			this.rBtn2020Map.BackColor = System.Drawing.SystemColors.Window;
			this.rBtn2020Map.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rBtn2020Map.Location = new System.Drawing.Point(6, 97);
			this.rBtn2020Map.Name = "rBtn2020Map";
			this.rBtn2020Map.Size = new System.Drawing.Size(71, 17);
			this.rBtn2020Map.TabIndex = 17;
			this.rBtn2020Map.Text = "Apply Kits";
			this.rBtn2020Map.UseVisualStyleBackColor = false;
			this.rBtn2020Map.CheckedChanged += new System.EventHandler(this.rBtn2020Map_CheckedChanged);
			// 
			// rBtn2020FactorList
			// 
			this.rBtn2020FactorList.AutoSize = true;
			this.rBtn2020FactorList.BackColor = System.Drawing.SystemColors.Window;
			this.rBtn2020FactorList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rBtn2020FactorList.Location = new System.Drawing.Point(6, 75);
			this.rBtn2020FactorList.Name = "rBtn2020FactorList";
			this.rBtn2020FactorList.Size = new System.Drawing.Size(197, 17);
			this.rBtn2020FactorList.TabIndex = 16;
			this.rBtn2020FactorList.Text = "Apply Price using Catalog Factor List";
			this.rBtn2020FactorList.UseVisualStyleBackColor = false;
			this.rBtn2020FactorList.CheckedChanged += new System.EventHandler(this.rBtn2020FactorList_CheckedChanged);
			// 
			// rBtn2020Products
			// 
			this.rBtn2020Products.AutoSize = true;
			this.rBtn2020Products.BackColor = System.Drawing.SystemColors.Window;
			this.rBtn2020Products.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rBtn2020Products.Location = new System.Drawing.Point(6, 55);
			this.rBtn2020Products.Name = "rBtn2020Products";
			this.rBtn2020Products.Size = new System.Drawing.Size(317, 17);
			this.rBtn2020Products.TabIndex = 15;
			this.rBtn2020Products.Text = "Apply Product Prices (searchs Database for matching records)";
			this.rBtn2020Products.UseVisualStyleBackColor = false;
			this.rBtn2020Products.CheckedChanged += new System.EventHandler(this.rBtn2020Products_CheckedChanged);
			// 
			// rBtn2020None
			// 
			this.rBtn2020None.AutoSize = true;
			this.rBtn2020None.BackColor = System.Drawing.SystemColors.Window;
			this.rBtn2020None.Checked = true;
			this.rBtn2020None.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rBtn2020None.Location = new System.Drawing.Point(6, 36);
			this.rBtn2020None.Name = "rBtn2020None";
			this.rBtn2020None.Size = new System.Drawing.Size(224, 17);
			this.rBtn2020None.TabIndex = 14;
			this.rBtn2020None.TabStop = true;
			this.rBtn2020None.Text = "None (Prices not modified unless Mapped)";
			this.rBtn2020None.UseVisualStyleBackColor = false;
			this.rBtn2020None.CheckedChanged += new System.EventHandler(this.rBtn2020None_CheckedChanged);
			// 
			// txt2020
			// 
			this.txt2020.BackColor = System.Drawing.SystemColors.Window;
			this.txt2020.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txt2020.Location = new System.Drawing.Point(6, 19);
			this.txt2020.Multiline = true;
			this.txt2020.Name = "txt2020";
			this.txt2020.ReadOnly = true;
			this.txt2020.Size = new System.Drawing.Size(362, 20);
			this.txt2020.TabIndex = 12;
			this.txt2020.TabStop = false;
			this.txt2020.Text = "Pricing can be applied to 20-20 Import records using the following methods";
			// 
			// grpOSE
			// 
			this.grpOSE.Controls.Add(this.checkUseOseCompanyInfo);
			this.grpOSE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpOSE.Location = new System.Drawing.Point(10, 278);
			this.grpOSE.Name = "grpOSE";
			this.grpOSE.Size = new System.Drawing.Size(576, 47);
			this.grpOSE.TabIndex = 13;
			this.grpOSE.TabStop = false;
			this.grpOSE.Text = "OSE";
			// 
			// checkUseOseCompanyInfo
			// 
			this.checkUseOseCompanyInfo.BackColor = System.Drawing.SystemColors.Window;
			this.checkUseOseCompanyInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkUseOseCompanyInfo.Location = new System.Drawing.Point(7, 19);
			this.checkUseOseCompanyInfo.Name = "checkUseOseCompanyInfo";
			this.checkUseOseCompanyInfo.Size = new System.Drawing.Size(274, 16);
			this.checkUseOseCompanyInfo.TabIndex = 10;
			this.checkUseOseCompanyInfo.Text = "Use OSE Company information for MVP Reports";
			this.checkUseOseCompanyInfo.UseVisualStyleBackColor = false;
			this.checkUseOseCompanyInfo.CheckedChanged += new System.EventHandler(this.checkUseOseCompanyInfo_CheckedChanged);
			// 
			// grpDTools
			// 
			this.grpDTools.Controls.Add(this.lblDToolsPath);
			this.grpDTools.Controls.Add(this.checkMappingFolder);
			this.grpDTools.Controls.Add(this.txtMappingFolder);
			this.grpDTools.Controls.Add(this.lblMappingFolder);
			this.grpDTools.Controls.Add(this.btnBrowseMappingFolder);
			this.grpDTools.Controls.Add(this.grpDToolsImportGrouping);
			this.grpDTools.Controls.Add(this.grpPF);
			this.grpDTools.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpDTools.Location = new System.Drawing.Point(10, 10);
			this.grpDTools.Name = "grpDTools";
			this.grpDTools.Size = new System.Drawing.Size(576, 262);
			this.grpDTools.TabIndex = 11;
			this.grpDTools.TabStop = false;
			this.grpDTools.Text = "DTools";
			// 
			// lblDToolsPath
			// 
			this.lblDToolsPath.AutoSize = true;
			this.lblDToolsPath.Enabled = false;
			this.lblDToolsPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDToolsPath.ForeColor = System.Drawing.SystemColors.MenuText;
			this.lblDToolsPath.Location = new System.Drawing.Point(49, 138);
			this.lblDToolsPath.Name = "lblDToolsPath";
			this.lblDToolsPath.Size = new System.Drawing.Size(250, 13);
			this.lblDToolsPath.TabIndex = 33;
			this.lblDToolsPath.Text = "If \'manually entering Path include name of Sku File !";
			this.lblDToolsPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDToolsPath.Visible = false;
			// 
			// checkMappingFolder
			// 
			this.checkMappingFolder.AutoSize = true;
			this.checkMappingFolder.BackColor = System.Drawing.SystemColors.Window;
			this.checkMappingFolder.Enabled = false;
			this.checkMappingFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkMappingFolder.Location = new System.Drawing.Point(11, 92);
			this.checkMappingFolder.Name = "checkMappingFolder";
			this.checkMappingFolder.Size = new System.Drawing.Size(389, 17);
			this.checkMappingFolder.TabIndex = 29;
			this.checkMappingFolder.Text = "Let QG find the DTools \\Material Folder (uses the sku.sku file to set the Path)";
			this.checkMappingFolder.UseVisualStyleBackColor = false;
			this.checkMappingFolder.Visible = false;
			this.checkMappingFolder.CheckedChanged += new System.EventHandler(this.checkMappingFolder_CheckedChanged);
			// 
			// txtMappingFolder
			// 
			this.txtMappingFolder.BackColor = System.Drawing.SystemColors.Control;
			this.txtMappingFolder.Enabled = false;
			this.txtMappingFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtMappingFolder.Location = new System.Drawing.Point(52, 115);
			this.txtMappingFolder.Name = "txtMappingFolder";
			this.txtMappingFolder.Size = new System.Drawing.Size(442, 20);
			this.txtMappingFolder.TabIndex = 30;
			this.txtMappingFolder.Visible = false;
			this.txtMappingFolder.TextChanged += new System.EventHandler(this.txtMappingFolder_TextChanged);
			// 
			// lblMappingFolder
			// 
			this.lblMappingFolder.AutoSize = true;
			this.lblMappingFolder.Enabled = false;
			this.lblMappingFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMappingFolder.Location = new System.Drawing.Point(10, 118);
			this.lblMappingFolder.Name = "lblMappingFolder";
			this.lblMappingFolder.Size = new System.Drawing.Size(36, 13);
			this.lblMappingFolder.TabIndex = 32;
			this.lblMappingFolder.Text = "Folder";
			this.lblMappingFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblMappingFolder.Visible = false;
			// 
			// btnBrowseMappingFolder
			// 
			this.btnBrowseMappingFolder.Enabled = false;
			this.btnBrowseMappingFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBrowseMappingFolder.Location = new System.Drawing.Point(511, 113);
			this.btnBrowseMappingFolder.Name = "btnBrowseMappingFolder";
			this.btnBrowseMappingFolder.Size = new System.Drawing.Size(56, 23);
			this.btnBrowseMappingFolder.TabIndex = 31;
			this.btnBrowseMappingFolder.UseVisualStyleBackColor = true;
			this.btnBrowseMappingFolder.Visible = false;
			this.btnBrowseMappingFolder.Click += new System.EventHandler(this.btnBrowseMappingFolder_Click);
			// 
			// grpDToolsImportGrouping
			// 
			this.grpDToolsImportGrouping.Controls.Add(this.checkDToolCommentsYN);
			this.grpDToolsImportGrouping.Controls.Add(this.rBtnNone);
			this.grpDToolsImportGrouping.Controls.Add(this.rBtnMaterialGroup);
			this.grpDToolsImportGrouping.Controls.Add(this.rBtnCPhase);
			this.grpDToolsImportGrouping.Controls.Add(this.rBtnCategory);
			this.grpDToolsImportGrouping.Location = new System.Drawing.Point(7, 19);
			this.grpDToolsImportGrouping.Name = "grpDToolsImportGrouping";
			this.grpDToolsImportGrouping.Size = new System.Drawing.Size(563, 67);
			this.grpDToolsImportGrouping.TabIndex = 14;
			this.grpDToolsImportGrouping.TabStop = false;
			this.grpDToolsImportGrouping.Text = "Import Grouping";
			// 
			// checkDToolCommentsYN
			// 
			this.checkDToolCommentsYN.BackColor = System.Drawing.SystemColors.Window;
			this.checkDToolCommentsYN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkDToolCommentsYN.Location = new System.Drawing.Point(6, 42);
			this.checkDToolCommentsYN.Name = "checkDToolCommentsYN";
			this.checkDToolCommentsYN.Size = new System.Drawing.Size(167, 16);
			this.checkDToolCommentsYN.TabIndex = 9;
			this.checkDToolCommentsYN.Text = "Add Group Headers";
			this.checkDToolCommentsYN.UseVisualStyleBackColor = false;
			this.checkDToolCommentsYN.CheckedChanged += new System.EventHandler(this.checkDToolCommentsYN_CheckedChanged);
			// 
			// rBtnNone
			// 
			this.rBtnNone.AutoSize = true;
			this.rBtnNone.BackColor = System.Drawing.SystemColors.Window;
			this.rBtnNone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rBtnNone.Location = new System.Drawing.Point(345, 19);
			this.rBtnNone.Name = "rBtnNone";
			this.rBtnNone.Size = new System.Drawing.Size(51, 17);
			this.rBtnNone.TabIndex = 13;
			this.rBtnNone.Text = "None";
			this.rBtnNone.UseVisualStyleBackColor = false;
			this.rBtnNone.CheckedChanged += new System.EventHandler(this.rBtnNone_CheckedChanged);
			// 
			// rBtnMaterialGroup
			// 
			this.rBtnMaterialGroup.AutoSize = true;
			this.rBtnMaterialGroup.BackColor = System.Drawing.SystemColors.Window;
			this.rBtnMaterialGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rBtnMaterialGroup.Location = new System.Drawing.Point(231, 19);
			this.rBtnMaterialGroup.Name = "rBtnMaterialGroup";
			this.rBtnMaterialGroup.Size = new System.Drawing.Size(108, 17);
			this.rBtnMaterialGroup.TabIndex = 12;
			this.rBtnMaterialGroup.Text = "by Material Group";
			this.rBtnMaterialGroup.UseVisualStyleBackColor = false;
			this.rBtnMaterialGroup.CheckedChanged += new System.EventHandler(this.rBtnMaterialGroup_CheckedChanged);
			// 
			// rBtnCPhase
			// 
			this.rBtnCPhase.AutoSize = true;
			this.rBtnCPhase.BackColor = System.Drawing.SystemColors.Window;
			this.rBtnCPhase.Checked = true;
			this.rBtnCPhase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rBtnCPhase.Location = new System.Drawing.Point(10, 19);
			this.rBtnCPhase.Name = "rBtnCPhase";
			this.rBtnCPhase.Size = new System.Drawing.Size(128, 17);
		}
	}
}
