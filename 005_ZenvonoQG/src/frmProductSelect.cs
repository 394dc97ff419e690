/*
 * Lets the user either pick a stocked product from a combo box filled from the shared tblProducts
 * table, or tick a check box and type a custom product's sku, description, unit and cost. The
 * constructor stores prefill values, and Load lists products by sku, copies the prefill into the
 * custom fields and disables the custom group. OK writes the result into the public objAL list:
 * one entry for a stock pick, or four strings for a custom product once validation passes. Cancel
 * empties objAL, clears UsingStockedSkuYN, then closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Zenvono;
using System.Collections;
namespace Zenvono.QG
{
//
//		Name		:		frmProductSelect
//		Description	:		Form to allow user to select a Stock, or Enter a new Custom Product
//		Return		:		AL with required fields
//		Version 	:		1.00
//		Date 		:		03-01-06 (last changed: )
//
	public class frmProductSelect : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private const string MSG_TITLE="Product Select";
		/// <summary>
		/// Callers read this with objAL: it is true after a stock listing by sku, and false after a
		/// listing by description, a custom OK or a cancel.
		/// </summary>
		public bool UsingStockedSkuYN;
		/// <summary>
		/// True only while Load runs, so the radio-button handlers skip repopulating the combo
		/// during setup.
		/// </summary>
		private bool FormLoadingYN;
		private System.Windows.Forms.ComboBox cboStockProductNames;
		/// <summary>
		/// The result list: empty after cancel or after toggling the custom check box, one combo
		/// string for a stock pick, or sku, description, unit and cost for a custom product.
		/// </summary>
		public ArrayList objAL = new ArrayList();
		private System.Windows.Forms.GroupBox grpStock;
		private System.Windows.Forms.GroupBox grpCustom;
		private System.Windows.Forms.TextBox txtSku;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label lblCost;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblSku;
		private System.Windows.Forms.TextBox txtUnit;
		private System.Windows.Forms.NumericUpDown numericCost;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.CheckBox checkCustom;
		private System.Windows.Forms.Label lblStockOption;
		private System.Windows.Forms.RadioButton rBtnDescription;
		private System.Windows.Forms.RadioButton rBtnSku;
		private string strExpr="";
		private string strSort="";
		private string m_strMsg="";
		private string m_strSku="";
		private string m_strDescription="";
		private string m_strUnit="";
		private double m_dblCost=0.0;
		private Misc classMisc;

		//method to allow passing of data to this form
		public frmProductSelect(string strSku, string strDesc, string strUnit,
			double dblCost)
		{
			InitializeComponent();
			m_strSku=strSku;
			m_strDescription=strDesc;
			m_strUnit=strUnit;
			m_dblCost=dblCost;
			classMisc=new Misc();
			this.CancelButton = btnClose;
			
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.cboStockProductNames = new System.Windows.Forms.ComboBox();
			this.grpStock = new System.Windows.Forms.GroupBox();
			this.lblStockOption = new System.Windows.Forms.Label();
			this.rBtnDescription = new System.Windows.Forms.RadioButton();
			this.rBtnSku = new System.Windows.Forms.RadioButton();
			this.grpCustom = new System.Windows.Forms.GroupBox();
			this.numericCost = new System.Windows.Forms.NumericUpDown();
			this.txtUnit = new System.Windows.Forms.TextBox();
			this.txtSku = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblCost = new System.Windows.Forms.Label();
			this.lblUnit = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblSku = new System.Windows.Forms.Label();
			this.checkCustom = new System.Windows.Forms.CheckBox();
			this.grpStock.SuspendLayout();
			this.grpCustom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericCost)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.Control;
			this.btnOK.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnOK.Location = new System.Drawing.Point(394, 279);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(48, 20);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.ForeColor = System.Drawing.Color.Red;
			this.btnClose.Location = new System.Drawing.Point(9, 279);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(48, 20);
			this.btnClose.TabIndex = 7;
			this.btnClose.Text = "Cancel";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// cboStockProductNames
			// 
			this.cboStockProductNames.BackColor = System.Drawing.SystemColors.Control;
			this.cboStockProductNames.Location = new System.Drawing.Point(4, 45);
			this.cboStockProductNames.Name = "cboStockProductNames";
			this.cboStockProductNames.Size = new System.Drawing.Size(422, 21);
			this.cboStockProductNames.TabIndex = 0;
			// 
			// grpStock
			// 
			this.grpStock.Controls.Add(this.lblStockOption);
			this.grpStock.Controls.Add(this.rBtnDescription);
			this.grpStock.Controls.Add(this.rBtnSku);
			this.grpStock.Controls.Add(this.cboStockProductNames);
			this.grpStock.Location = new System.Drawing.Point(8, 12);
			this.grpStock.Name = "grpStock";
			this.grpStock.Size = new System.Drawing.Size(434, 100);
			this.grpStock.TabIndex = 3;
			this.grpStock.TabStop = false;
			this.grpStock.Text = "Method #1: select a Stock Product";
			// 
			// lblStockOption
			// 
			this.lblStockOption.AutoSize = true;
			this.lblStockOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStockOption.Location = new System.Drawing.Point(6, 21);
			this.lblStockOption.Name = "lblStockOption";
			this.lblStockOption.Size = new System.Drawing.Size(118, 13);
			this.lblStockOption.TabIndex = 3;
			this.lblStockOption.Text = "List Products By option ";
			// 
			// rBtnDescription
			// 
			this.rBtnDescription.AutoSize = true;
			this.rBtnDescription.BackColor = System.Drawing.SystemColors.Control;
			this.rBtnDescription.Location = new System.Drawing.Point(202, 21);
			this.rBtnDescription.Name = "rBtnDescription";
			this.rBtnDescription.Size = new System.Drawing.Size(78, 17);
			this.rBtnDescription.TabIndex = 2;
			this.rBtnDescription.Text = "Description";
			this.rBtnDescription.UseVisualStyleBackColor = false;
			this.rBtnDescription.CheckedChanged += new System.EventHandler(this.rBtnDescription_CheckedChanged);
			// 
			// rBtnSku
			// 
			this.rBtnSku.AutoSize = true;
			this.rBtnSku.BackColor = System.Drawing.SystemColors.Control;
			this.rBtnSku.Checked = true;
			this.rBtnSku.Location = new System.Drawing.Point(152, 21);
			this.rBtnSku.Name = "rBtnSku";
			this.rBtnSku.Size = new System.Drawing.Size(44, 17);
			this.rBtnSku.TabIndex = 1;
			this.rBtnSku.TabStop = true;
			this.rBtnSku.Text = "Sku";
			this.rBtnSku.UseVisualStyleBackColor = false;
			this.rBtnSku.CheckedChanged += new System.EventHandler(this.rBtnSku_CheckedChanged);
			// 
			// grpCustom
			// 
			this.grpCustom.Controls.Add(this.numericCost);
			this.grpCustom.Controls.Add(this.txtUnit);
			this.grpCustom.Controls.Add(this.txtSku);
			this.grpCustom.Controls.Add(this.txtDescription);
			this.grpCustom.Controls.Add(this.lblCost);
			this.grpCustom.Controls.Add(this.lblUnit);
			this.grpCustom.Controls.Add(this.lblDescription);
			this.grpCustom.Controls.Add(this.lblSku);
			this.grpCustom.Location = new System.Drawing.Point(9, 156);
			this.grpCustom.Name = "grpCustom";
			this.grpCustom.Size = new System.Drawing.Size(433, 108);
			this.grpCustom.TabIndex = 4;
			this.grpCustom.TabStop = false;
			this.grpCustom.Text = "Method #2: Enter Custom Product details";
			// 
			// numericCost
			// 
			this.numericCost.BackColor = System.Drawing.SystemColors.Control;
			this.numericCost.DecimalPlaces = 2;
			this.numericCost.Location = new System.Drawing.Point(345, 79);
			this.numericCost.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numericCost.Name = "numericCost";
			this.numericCost.Size = new System.Drawing.Size(82, 20);
			this.numericCost.TabIndex = 6;
			this.numericCost.ThousandsSeparator = true;
			// 
			// txtUnit
			// 
			this.txtUnit.BackColor = System.Drawing.SystemColors.Control;
			this.txtUnit.Location = new System.Drawing.Point(80, 78);
			this.txtUnit.Name = "txtUnit";
			this.txtUnit.Size = new System.Drawing.Size(158, 20);
			this.txtUnit.TabIndex = 5;
			// 
			// txtSku
			// 
			this.txtSku.BackColor = System.Drawing.SystemColors.Control;
			this.txtSku.Location = new System.Drawing.Point(80, 26);
			this.txtSku.Name = "txtSku";
			this.txtSku.Size = new System.Drawing.Size(158, 20);
			this.txtSku.TabIndex = 3;
			// 
			// txtDescription
			// 
			this.txtDescription.BackColor = System.Drawing.SystemColors.Control;
			this.txtDescription.Location = new System.Drawing.Point(80, 52);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(347, 20);
			this.txtDescription.TabIndex = 4;
			// 
			// lblCost
			// 
			this.lblCost.AutoSize = true;
			this.lblCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCost.Location = new System.Drawing.Point(307, 78);
			this.lblCost.Name = "lblCost";
			this.lblCost.Size = new System.Drawing.Size(28, 13);
			this.lblCost.TabIndex = 3;
			this.lblCost.Text = "Cost";
			// 
			// lblUnit
			// 
			this.lblUnit.AutoSize = true;
			this.lblUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUnit.Location = new System.Drawing.Point(48, 78);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(26, 13);
			this.lblUnit.TabIndex = 2;
			this.lblUnit.Text = "Unit";
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDescription.Location = new System.Drawing.Point(6, 52);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(60, 13);
			this.lblDescription.TabIndex = 1;
			this.lblDescription.Text = "Description";
			// 
			// lblSku
			// 
			this.lblSku.AutoSize = true;
			this.lblSku.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSku.Location = new System.Drawing.Point(48, 26);
			this.lblSku.Name = "lblSku";
			this.lblSku.Size = new System.Drawing.Size(26, 13);
			this.lblSku.TabIndex = 0;
			this.lblSku.Text = "Sku";
			// 
			// checkCustom
			// 
			this.checkCustom.AutoSize = true;
			this.checkCustom.BackColor = System.Drawing.SystemColors.Control;
			this.checkCustom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkCustom.ForeColor = System.Drawing.SystemColors.WindowText;
			this.checkCustom.Location = new System.Drawing.Point(14, 133);
			this.checkCustom.Name = "checkCustom";
			this.checkCustom.Size = new System.Drawing.Size(135, 17);
			this.checkCustom.TabIndex = 2;
			this.checkCustom.Text = "Create Custom Product";
			this.checkCustom.UseVisualStyleBackColor = false;
			this.checkCustom.CheckedChanged += new System.EventHandler(this.checkCustom_CheckedChanged);
			// 
			// frmProductSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(454, 310);
			this.Controls.Add(this.checkCustom);
			this.Controls.Add(this.grpCustom);
			this.Controls.Add(this.grpStock);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProductSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Stock | Custom Products";
			this.Load += new System.EventHandler(this.frmProductSelect_Load);
			this.grpStock.ResumeLayout(false);
			this.grpStock.PerformLayout();
			this.grpCustom.ResumeLayout(false);
			this.grpCustom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericCost)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#region Form Private Methods

		private void frmProductSelect_Load(object sender, System.EventArgs e)
		{
			FormLoadingYN=true;
			UsingStockedSkuYN=true;
			PopulateControls();
			SetControls();
			FormLoadingYN=false;		
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			UsingStockedSkuYN=false;
			this.objAL.Clear();
			this.objAL.TrimToSize();
			this.Close();		
		}		
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			objAL.Clear();
			objAL.TrimToSize();
			if(checkCustom.Checked)
			{
				if(ValidateControls())
				{
					objAL.Add(txtSku.Text);
					objAL.Add(txtDescription.Text);
					objAL.Add(txtUnit.Text);
					// Cost goes in as a string, so every entry in a custom result is a string.
					objAL.Add(numericCost.Value.ToString());
					UsingStockedSkuYN=false;
				}
				else
				{
					// Returning here keeps the form open with objAL already emptied, so the user
					// can correct the fields.
					return;
				}
			}
			else
			{
				// Only the combo text is returned; whether it is a sku or a description depends on
				// the radio button, which UsingStockedSkuYN reflects.
				objAL.Add(this.cboStockProductNames.Text);
			}

			this.Close();		
		}		

		#endregion

		#region Misc Methods
		private void rBtnSku_CheckedChanged(object sender, System.EventArgs e)
		{
			if(FormLoadingYN){return;}
			if(rBtnSku.Checked)
			{
				PopulateCboStockProducts(true);
			}		
		}
		private void rBtnDescription_CheckedChanged(object sender, System.EventArgs e)
		{
			if(FormLoadingYN){return;}
			if(rBtnDescription.Checked)
			{
				PopulateCboStockProducts(false);
			}		
		}
		private void checkCustom_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(checkCustom.Checked)
				{
					// Clearing the selection keeps a previous stock choice from showing while the
					// stock group is disabled.
					this.cboStockProductNames.SelectedIndex=-1;
					grpStock.Enabled=false;
					this.grpCustom.Enabled=true;
				}
				else
				{
					grpStock.Enabled=true;
					if(cboStockProductNames.Items.Count>0)
					{
						this.cboStockProductNames.SelectedIndex=0;
					}
					this.grpCustom.Enabled=false;
				}
				this.objAL.Clear();
				this.objAL.TrimToSize();
			}
			catch(Exception er)
			{
				classMisc.displayMessage(er.Message,"Product Select:cCustom_CC",true,true);
			}		
		}
		private void PopulateCboStockProducts(bool UseSkuYN)
		{
			int j=0;

			try
			{
				this.cboStockProductNames.Items.Clear();
				DataRow[] objDR;
				clsData cData=new clsData();
				if(UseSkuYN)
				{
					// j picks the row column shown in the combo: column 0 when listing by sku,
					// column 1 otherwise.
					j=0;
					UsingStockedSkuYN=true;
				}
				else
				{
					j=1;
					UsingStockedSkuYN=false;
				}

				// Both listing modes drop rows with an empty Sku and sort by Sku ascending, so a
				// description listing also follows sku order.
				strExpr="Sku <> ''";
				this.strSort="Sku Asc";


				objDR=	cData.dsData.Tables["tblProducts"].Select(strExpr,strSort);					
				foreach (DataRow dr in objDR)
				{
					this.cboStockProductNames.Items.Add(dr[j]);
				}

				// Selecting the first entry makes OK return a value even if the user never opens
				// the list.
				if(cboStockProductNames.Items.Count>0)
				{
					this.cboStockProductNames.SelectedIndex=0;
				}
			}
			catch(Exception er)
			{
				classMisc.displayMessage(er.Message,"Product Select:PCSP",true,true);
			}
		}

		private void PopulateControls()
		{
			try
			{
				PopulateCboStockProducts(true);

				this.txtSku.Text="";
				this.txtDescription.Text="";
				this.txtUnit.Text="";
				this.numericCost.Value=0;

				this.txtSku.Text=m_strSku;
				this.txtDescription.Text=m_strDescription;
				this.txtUnit.Text=m_strUnit;
				// numericCost accepts 0 to 10000, so a prefill cost outside that range throws here
				// and is reported by the catch.
				this.numericCost.Value=Convert.ToDecimal(m_dblCost);
			}
			catch(Exception er)
			{
				classMisc.displayMessage(er.Message,"Product Select:PC",true,true);
			}
		}
		private void SetControls()
		{
			try
			{
				this.checkCustom.Checked=false;
				this.grpCustom.Enabled=false;
			}
			catch(Exception er)
			{
				classMisc.displayMessage(er.Message,"Product Select:SC",true,true);
			}
		}

		private bool ValidateControls()
		{
			string test="";
			
			try
			{
				test=txtSku.Text;
				// Only sku and description are required; an empty unit or a zero cost passes.
				if(test.Length==0)
				{
					m_strMsg="Product Sku required\nOperation Cancelled !";
					MessageBox.Show(m_strMsg,"Validate",MessageBoxButtons.OK,MessageBoxIcon.Hand);
					return false;				
				}
				test="";
				test=txtDescription.Text;
				if(test.Length==0)
				{
					m_strMsg="Product Description required\nOperation Cancelled !";
					MessageBox.Show(m_strMsg,"Validate",MessageBoxButtons.OK,MessageBoxIcon.Hand);
					return false;				
				}
				return true;
			}
			catch(Exception er)
			{
				classMisc.displayMessage(er.Message,"Product Select:Validate",true,true);
				return false;
			}
		}

		#endregion
	}
}
