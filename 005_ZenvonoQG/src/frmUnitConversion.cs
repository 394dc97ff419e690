/*
 * Shows a dialog in which the user sets how many takeoff units equal how many pricing units for
 * one product, along with its cost and retail price. The constructor fills the read-only header
 * fields and keeps the caller's DataSet. On Load, SetControls resets the results, defaults both
 * unit values to 1, and looks the SKU up in tblProducts to decide whether cost and retail can be
 * edited. Apply runs ValidateControls and then Save, which writes the public result fields the
 * caller reads after the form closes; Cancel clears those fields instead. FindUnitValue matches a
 * unit name against tblUnit, directly or through tblUnitSynonyms.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Zenvono;


namespace Zenvono.QG
{
    public class frmUnitConversion : System.Windows.Forms.Form
    {
        #region DECLARATIONS

        const string MSG_TITLE                  = "fUnitsEditor";

        /// <summary>
        /// When false, ValidateControls asks the user to confirm before accepting a zero cost or
        /// retail; when true, that prompt is skipped.
        /// </summary>
        protected bool m_MappedRecordYN         = false;

        protected double m_dblThickness         = 0;
        protected double m_dblWidth             = 0;
        protected double m_dblLength            = 0;
        protected double m_dblPUnitValue        = 0;

        protected string m_strMsg               = "";
        /// <summary>
        /// Scratch DataTable.Select filter shared by FindUnitValue and SetControls; each lookup
        /// overwrites it, so it holds only the most recent filter.
        /// </summary>
        protected string m_strExpr              = "";

        protected string m_strPUnit             = "";
        protected string m_strSku               = "";

        /// <summary>
        /// The code looks up tblProducts, tblUnit and tblUnitSynonyms here by name; a missing table
        /// throws inside the callers' try blocks and is reported through displayMessage.
        /// </summary>
        protected System.Data.DataSet dsData;
        protected Misc objMisc;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblSku;
        private System.Windows.Forms.Label lblTUnit;
        private System.Windows.Forms.Label lblPUnit;
        private System.Windows.Forms.TextBox txtProduct;
        private System.Windows.Forms.TextBox txtSku;
        private System.Windows.Forms.TextBox txtTUnit;
        private System.Windows.Forms.TextBox txtPUnit;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnOK;
        private System.Windows.Forms.GroupBox grpConversion;
        private System.Windows.Forms.NumericUpDown numericPUnitValue;
        private System.Windows.Forms.NumericUpDown numericTUnitValue;
        private System.Windows.Forms.Label lblPUnit2;
        private System.Windows.Forms.Label lblTUnit2;
        private System.Windows.Forms.Label lblEquals;
        private System.Windows.Forms.CheckBox checkRndUp;
        private System.Windows.Forms.TextBox txtSpecialInstructions;
        private System.Windows.Forms.Label lblPUnit3;
        private System.Windows.Forms.Label lblTUnit3;
        private System.Windows.Forms.Label lblCost;
        private System.Windows.Forms.Label lblRetail;
        private System.Windows.Forms.NumericUpDown numericCost;
        private System.Windows.Forms.NumericUpDown numericRetail;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.NumericUpDown numericLength;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.NumericUpDown numericWidth;
        private System.Windows.Forms.Label lblThickness;
        private System.Windows.Forms.ComboBox cboThickness;

        /// <summary>
        /// Results the caller reads once the form has closed. FormulaAppliedYN becomes true only
        /// when Save reaches its last step; SetControls and Cancel set it back to false.
        /// </summary>
        public bool FormulaAppliedYN            = false;
        public bool RndUpYN                     = false;

        public double dblUnitValue              = 0;
        public double dblCost                   = 0;
        public double dblRetail                 = 0;

        /// <summary>
        /// After Save this holds " * ", " / " or " = ", chosen from the two unit values; otherwise
        /// it is empty.
        /// </summary>
        public string strNumericOperator        = "";

        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// The description and both unit names are shown for reference only. The SKU is also stored
        /// in m_strSku, because SetControls uses it to query tblProducts.
        /// </summary>
        public frmUnitConversion(bool MappedRecordYN,
                                 string strSku, string strDescription, 
                                string strTUnit, string strPUnit,
                                DataSet dsData)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            objMisc = new Misc();

            m_MappedRecordYN = MappedRecordYN;

            txtProduct.Text = strDescription;

            m_strSku = strSku;
            txtSku.Text = m_strSku;

            txtTUnit.Text = strTUnit;
            lblTUnit2.Text = strTUnit;

            m_strPUnit = strPUnit;
            txtPUnit.Text = m_strPUnit;
            lblPUnit2.Text = m_strPUnit;

            this.dsData = dsData;
        }
        #endregion

        #region EVENTS
        /// <summary>
        /// The form's defaults and the stock lookup are applied here, when the form loads, not in
        /// the constructor.
        /// </summary>
        private void frmUnitConversion_Load(object sender, System.EventArgs e)
        {
            SetControls();
        }

        /// <summary>
        /// Clears every public result before closing, so a caller that checks FormulaAppliedYN sees
        /// false and zero values.
        /// </summary>
        private void tsBtnClose_Click(object sender, System.EventArgs e)
        {
            FormulaAppliedYN = false;
            RndUpYN = false;
            dblUnitValue = 0;
            dblCost = 0;
            dblRetail = 0;
            strNumericOperator = "";
            this.Close();
        }

        /// <summary>
        /// The form stays open while validation fails. Save catches its own exceptions, so the form
        /// still closes after a failed Save, and FormulaAppliedYN then keeps the false value
        /// SetControls gave it.
        /// </summary>
        private void tsBtnOK_Click(object sender, System.EventArgs e)
        {
            if(ValidateControls() == true)
            {
                Save();
                this.Close();
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Returns true when a tblUnit row found for strTUnit has column 2 equal to strApp_Unit,
        /// ignoring case. It tries a match on Name first, then on Description, then on a synonym
        /// Name whose ID points to a tblUnit row, and returns at the first hit.
        /// </summary>
        private bool FindUnitValue(string strTUnit, string strApp_Unit)
        {
            string strTable = "";
            System.Data.DataRow[] foundRows; 
            bool Result = false;

            try
            {
                // Doubles single quotes so a unit such as 2' becomes 2'' and fits inside the
                // quoted filter literal. A null unit becomes an empty string.
                string strTUnitFilter = (strTUnit ?? "").Replace("'", "''");

                strTable = "tblUnit";
                m_strExpr = "Name = '" + strTUnitFilter +  "'";
                foundRows = dsData.Tables[strTable].Select(m_strExpr);
                foreach(DataRow dRow in foundRows)
                {
                    string strApp = dRow[2].ToString();
                    if(strApp_Unit.ToUpper() == strApp.ToUpper())
                    {
                        return true;
                    }
                }

                m_strExpr = "Description = '" + strTUnitFilter +  "'";
                foundRows = dsData.Tables[strTable].Select(m_strExpr);
                foreach(DataRow dRow in foundRows)
                {
                    string strApp = dRow[2].ToString();
                    if(strApp_Unit.ToUpper() == strApp.ToUpper())
                    {
                        return true;
                    }
                }

                //SYNONYMS
                strTable = "tblUnitSynonyms";
                m_strExpr = "Name = '" + strTUnitFilter +  "'";
                foundRows = dsData.Tables[strTable].Select(m_strExpr);
                foreach(DataRow dRow in foundRows)
                {
                    // The synonym's first column is taken as a tblUnit ID; if it is not an int,
                    // the cast throws and the catch below handles it.
                    int intID = (int)dRow[0];
                    m_strExpr = "ID = " + intID;

                    foreach(DataRow dRowX in dsData.Tables["tblUnit"].Select(m_strExpr))
                    {
                        string strApp = dRowX[2].ToString();
                        if(strApp_Unit.ToUpper() == strApp.ToUpper())
                        {
                            return true;
                        }
                    }
                }

                Result = false;
            }
            catch(Exception exc)
            {
                // Any lookup error is shown to the user, and the method reports no match.
                objMisc.displayMessage(exc.Message, MSG_TITLE + ":FUV", true, true);
                Result = false;
            }

            return Result;
        }

        private void Save()
        {
            try
            {
                if(checkRndUp.Checked == true)
                {
                    RndUpYN = true;
                }
                else
                {
                    RndUpYN = false;
                }

                // The three checks run in order, and a later match overrides an earlier one. For
                // example, 1 TUnit = 12 PUnits gives " * " and 12; 12 TUnits = 1 PUnit gives " / "
                // and 12; 1 = 1 ends on " = " and 1. When neither side is 1 and the two differ,
                // the operator is " * " and the value is PUnits divided by TUnits.
                strNumericOperator = " * ";
                // This is the general case, run before the special cases below; for 3 TUnits = 12
                // PUnits it gives " * " and 4. ValidateControls has already rejected a TUnit value
                // of 0, so the division is never by zero.
                dblUnitValue = (double)(numericPUnitValue.Value / numericTUnitValue.Value);

                if(numericTUnitValue.Value == 1)
                {                    
                    strNumericOperator = " * ";
                    dblUnitValue = (double)numericPUnitValue.Value;
                }
                
                // For 12 TUnits = 1 PUnit this overrides the step above, giving " / " with 12
                // instead of " * " with 12.
                if(numericPUnitValue.Value == 1)
                {                    
                    strNumericOperator = " / ";
                    dblUnitValue = (double)numericTUnitValue.Value;
                }
                
                // Equality is checked last, so it wins: 1 = 1 first matches both earlier checks
                // and still ends on " = " and 1.
                if(numericTUnitValue.Value == numericPUnitValue.Value)
                {
                    strNumericOperator = " = ";
                    dblUnitValue = 1;
                }

                // These values are read even while the controls are disabled; for stock items they
                // hold the prices SetControls loaded.
                dblCost = (double)numericCost.Value;
                dblRetail = (double)numericRetail.Value;

                // Set only after every step before it has succeeded, so an exception leaves the
                // flag false.
                FormulaAppliedYN = true;
            }
            catch(Exception exc)
            {
                objMisc.displayMessage(exc.Message, MSG_TITLE + ":Sv", true, true);
            }
        }

        private void SetControls()
        {
            try
            {
                FormulaAppliedYN = false;
                strNumericOperator = "";
                
                txtSpecialInstructions.Text = "";

                m_dblThickness = 0;
                m_dblWidth = 0;
                m_dblLength = 0;

                // Round-up is turned on again each time the form loads, whatever the caller had
                // before.
                RndUpYN = true;
                checkRndUp.Checked = RndUpYN;

                numericTUnitValue.Enabled = true;
                numericTUnitValue.Visible = true;
                numericPUnitValue.Enabled = true;
                numericPUnitValue.Visible = true;
                lblTUnit2.Visible = true;
                lblTUnit3.Visible = true;
                lblPUnit2.Visible = true;
                lblPUnit3.Visible = true;
                lblEquals.Visible = true;

                m_dblPUnitValue = 1;
                numericPUnitValue.Value = (decimal)m_dblPUnitValue;

                numericTUnitValue.Value = 1;

                // The length, width and thickness inputs are hidden and disabled, so they play no
                // part in the result.
                numericWidth.Visible = false;
                numericWidth.Enabled = false;
                numericLength.Visible = false;
                numericLength.Enabled = false;
                cboThickness.Visible = false;
                cboThickness.Enabled = false;
                lblLength.Visible = false;
                lblWidth.Visible = false;
                lblThickness.Visible = false;

                // Starts the result at 1, which matches the default TUnit value set just above.
                dblUnitValue = (double)numericTUnitValue.Value;                

                // The SKU is passed through format_string before it is put into the filter, and
                // the result replaces m_strSku.
                m_strSku = objMisc.format_string(m_strSku, 1);
                m_strExpr = "Sku = '" + m_strSku +  "'";
                // Columns 4 and 5 are read as cost and retail. If several rows match, the last one
                // wins. A value that is not a double, or that lies outside the NumericUpDown
                // range, throws and is reported by the catch.
                foreach(DataRow dTRow in dsData.Tables["tblProducts"].Select(m_strExpr))
                {                    
                    dblCost = (double)dTRow[4];
                    dblRetail = (double)dTRow[5];

                    numericCost.Value = (decimal)dblCost;
                    numericRetail.Value = (decimal)dblRetail;
                }

                // The same filter is run again; any matching row marks the product as a stock
                // item, so its prices are locked.
                if(dsData.Tables["tblProducts"].Select(m_strExpr).Length > 0)
                {
                    numericCost.Enabled = false;
                    numericRetail.Enabled = false;
                    txtSpecialInstructions.Text = "Cost and Retail cannot be modified on Stock items.";
                }
                else
                {
                    // For an item not found in tblProducts, the prices start at zero and can be
                    // edited, which leads to the zero-price prompt in ValidateControls.
                    numericCost.Enabled = true;
                    numericRetail.Enabled = true;

                    dblCost = 0;
                    dblRetail = 0;
                    numericCost.Value = (decimal)dblCost;
                    numericRetail.Value = (decimal)dblRetail;

                    txtSpecialInstructions.Text = "Assign a Cost and Retail Price.";
                }
            }
            catch(Exception exc)
            {
                objMisc.displayMessage(exc.Message, MSG_TITLE + ":SC", true, true);
            }
        }

        /// <summary>
        /// Returns false and shows a message for the first problem it finds. Both zero checks
        /// protect the division Save performs.
        /// </summary>
        private bool ValidateControls()
        {
            try
            {
                //TUnitValue
                if(numericTUnitValue.Value == 0)
                {
                    m_strMsg = "Takeoff Unit value cannot be 0.";
                    MessageBox.Show(m_strMsg, "Validate", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                //PUnitValue
                if(numericPUnitValue.Value == 0)
                {
                    m_strMsg = "Pricing Unit value cannot be 0.";
                    MessageBox.Show(m_strMsg, "Validate", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                //Cost/Retail = 0... 
                if(m_MappedRecordYN == false)
                {
                    if(numericCost.Value == 0 || numericRetail.Value == 0)
                    {
                        m_strMsg = "There are $0.00 Prices !";
                        m_strMsg = m_strMsg + "\n\nClick YES to continue.";
                        m_strMsg = m_strMsg + "\nClick NO to change.";
                        DialogResult result;
                        result = MessageBox.Show(m_strMsg, "Validate", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if(result == DialogResult.No)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
            catch(Exception exc)
            {
                // An exception counts as failed validation, so the form stays open.
                objMisc.displayMessage(exc.Message, MSG_TITLE + ":Val", true, true);
                return false;
            }
        }     
        #endregion

        #region WINFORM CODE
        /// <summary>
        /// Releases the designer components container, then defers to the base form.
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

        /// <summary>
        /// Designer layout. The two unit-value spinners allow up to 1000 with six decimals, and
        /// cost and retail allow up to 10000 with two. Apply and Cancel are status-strip buttons
        /// wired to the click handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUnitConversion));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsBtnOK = new System.Windows.Forms.ToolStripDropDownButton();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblSku = new System.Windows.Forms.Label();
            this.lblTUnit = new System.Windows.Forms.Label();
            this.lblPUnit = new System.Windows.Forms.Label();
            this.txtProduct = new System.Windows.Forms.TextBox();
            this.txtSku = new System.Windows.Forms.TextBox();
            this.txtTUnit = new System.Windows.Forms.TextBox();
            this.txtPUnit = new System.Windows.Forms.TextBox();
            this.grpConversion = new System.Windows.Forms.GroupBox();
            this.lblThickness = new System.Windows.Forms.Label();
            this.cboThickness = new System.Windows.Forms.ComboBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.lblLength = new System.Windows.Forms.Label();
            this.numericLength = new System.Windows.Forms.NumericUpDown();
            this.lblPUnit3 = new System.Windows.Forms.Label();
            this.lblTUnit3 = new System.Windows.Forms.Label();
            this.txtSpecialInstructions = new System.Windows.Forms.TextBox();
            this.checkRndUp = new System.Windows.Forms.CheckBox();
            this.lblEquals = new System.Windows.Forms.Label();
            this.numericPUnitValue = new System.Windows.Forms.NumericUpDown();
            this.numericTUnitValue = new System.Windows.Forms.NumericUpDown();
            this.lblPUnit2 = new System.Windows.Forms.Label();
            this.lblTUnit2 = new System.Windows.Forms.Label();
            this.lblCost = new System.Windows.Forms.Label();
            this.lblRetail = new System.Windows.Forms.Label();
            this.numericCost = new System.Windows.Forms.NumericUpDown();
            this.numericRetail = new System.Windows.Forms.NumericUpDown();
            this.statusStrip1.SuspendLayout();
            this.grpConversion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPUnitValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTUnitValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRetail)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.tsBtnOK});
            this.statusStrip1.Location = new System.Drawing.Point(0, 315);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(345, 22);
            this.statusStrip1.TabIndex = 39;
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
            this.tsBtnOK.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnOK.ForeColor = System.Drawing.Color.Blue;
            this.tsBtnOK.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnOK.Image")));
            this.tsBtnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnOK.Margin = new System.Windows.Forms.Padding(200, 2, 0, 0);
            this.tsBtnOK.Name = "tsBtnOK";
            this.tsBtnOK.ShowDropDownArrow = false;
            this.tsBtnOK.Size = new System.Drawing.Size(41, 20);
            this.tsBtnOK.Text = "Apply";
            this.tsBtnOK.Click += new System.EventHandler(this.tsBtnOK_Click);
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(29, 10);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(44, 13);
            this.lblProduct.TabIndex = 40;
            this.lblProduct.Text = "Product";
            this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSku
            // 
            this.lblSku.AutoSize = true;
            this.lblSku.Location = new System.Drawing.Point(47, 36);
            this.lblSku.Name = "lblSku";
            this.lblSku.Size = new System.Drawing.Size(26, 13);
            this.lblSku.TabIndex = 41;
            this.lblSku.Text = "Sku";
            this.lblSku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTUnit
            // 
            this.lblTUnit.AutoSize = true;
            this.lblTUnit.Location = new System.Drawing.Point(7, 61);
            this.lblTUnit.Name = "lblTUnit";
            this.lblTUnit.Size = new System.Drawing.Size(66, 13);
            this.lblTUnit.TabIndex = 42;
            this.lblTUnit.Text = "Takeoff Unit";
            this.lblTUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPUnit
            // 
            this.lblPUnit.AutoSize = true;
            this.lblPUnit.Location = new System.Drawing.Point(12, 89);
            this.lblPUnit.Name = "lblPUnit";
            this.lblPUnit.Size = new System.Drawing.Size(61, 13);
            this.lblPUnit.TabIndex = 43;
            this.lblPUnit.Text = "Pricing Unit";
            this.lblPUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduct
            // 
            this.txtProduct.Location = new System.Drawing.Point(79, 10);
            this.txtProduct.Name = "txtProduct";
            this.txtProduct.ReadOnly = true;
            this.txtProduct.Size = new System.Drawing.Size(253, 20);
            this.txtProduct.TabIndex = 44;
            this.txtProduct.TabStop = false;
            // 
            // txtSku
            // 
            this.txtSku.Location = new System.Drawing.Point(79, 36);
            this.txtSku.Name = "txtSku";
            this.txtSku.ReadOnly = true;
            this.txtSku.Size = new System.Drawing.Size(253, 20);
            this.txtSku.TabIndex = 45;
            this.txtSku.TabStop = false;
            // 
            // txtTUnit
            // 
            this.txtTUnit.Location = new System.Drawing.Point(79, 61);
            this.txtTUnit.Name = "txtTUnit";
            this.txtTUnit.ReadOnly = true;
            this.txtTUnit.Size = new System.Drawing.Size(78, 20);
            this.txtTUnit.TabIndex = 46;
            this.txtTUnit.TabStop = false;
            // 
            // txtPUnit
            // 
            this.txtPUnit.Location = new System.Drawing.Point(79, 87);
            this.txtPUnit.Name = "txtPUnit";
            this.txtPUnit.ReadOnly = true;
            this.txtPUnit.Size = new System.Drawing.Size(78, 20);
            this.txtPUnit.TabIndex = 47;
            this.txtPUnit.TabStop = false;
            // 
            // grpConversion
            // 
            this.grpConversion.Controls.Add(this.lblThickness);
            this.grpConversion.Controls.Add(this.cboThickness);
            this.grpConversion.Controls.Add(this.lblWidth);
            this.grpConversion.Controls.Add(this.numericWidth);
            this.grpConversion.Controls.Add(this.lblLength);
            this.grpConversion.Controls.Add(this.numericLength);
            this.grpConversion.Controls.Add(this.lblPUnit3);
            this.grpConversion.Controls.Add(this.lblTUnit3);
            this.grpConversion.Controls.Add(this.txtSpecialInstructions);
            this.grpConversion.Controls.Add(this.checkRndUp);
            this.grpConversion.Controls.Add(this.lblEquals);
            this.grpConversion.Controls.Add(this.numericPUnitValue);
            this.grpConversion.Controls.Add(this.numericTUnitValue);
            this.grpConversion.Controls.Add(this.lblPUnit2);
            this.grpConversion.Controls.Add(this.lblTUnit2);
            this.grpConversion.Location = new System.Drawing.Point(11, 128);
            this.grpConversion.Name = "grpConversion";
            this.grpConversion.Size = new System.Drawing.Size(321, 176);
            this.grpConversion.TabIndex = 48;
            this.grpConversion.TabStop = false;
            this.grpConversion.Text = "Conversion";
            // 
            // lblThickness
            // 
            this.lblThickness.AutoSize = true;
            this.lblThickness.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblThickness.Location = new System.Drawing.Point(27, 115);
            this.lblThickness.Name = "lblThickness";
            this.lblThickness.Size = new System.Drawing.Size(59, 13);
            this.lblThickness.TabIndex = 57;
            this.lblThickness.Text = "Thickness ";
            this.lblThickness.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboThickness
            // 
            this.cboThickness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboThickness.FormattingEnabled = true;
            this.cboThickness.Items.AddRange(new object[] {
            "1",
            "1 1/4",
            "1 1/2",
            "2",
            "3",
            "4",
            "5",
            "6",
            "8",
            "10",
            "12"});
            this.cboThickness.Location = new System.Drawing.Point(21, 91);
            this.cboThickness.Name = "cboThickness";
            this.cboThickness.Size = new System.Drawing.Size(69, 21);
            this.cboThickness.TabIndex = 56;
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblWidth.Location = new System.Drawing.Point(127, 114);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(65, 13);
            this.lblWidth.TabIndex = 55;
            this.lblWidth.Text = "Width (Inch)";
            this.lblWidth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericWidth
            // 
            this.numericWidth.BackColor = System.Drawing.SystemColors.Control;
            this.numericWidth.Location = new System.Drawing.Point(130, 91);
            this.numericWidth.Name = "numericWidth";
            this.numericWidth.Size = new System.Drawing.Size(60, 20);
            this.numericWidth.TabIndex = 54;
            this.numericWidth.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblLength.Location = new System.Drawing.Point(235, 115);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(58, 13);
            this.lblLength.TabIndex = 53;
            this.lblLength.Text = "Length (Ft)";
            this.lblLength.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericLength
            // 
            this.numericLength.BackColor = System.Drawing.SystemColors.Control;
            this.numericLength.Location = new System.Drawing.Point(233, 91);
            this.numericLength.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericLength.Name = "numericLength";
            this.numericLength.Size = new System.Drawing.Size(60, 20);
            this.numericLength.TabIndex = 52;
            this.numericLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblPUnit3
            // 
            this.lblPUnit3.AutoSize = true;
            this.lblPUnit3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblPUnit3.Location = new System.Drawing.Point(192, 69);
            this.lblPUnit3.Name = "lblPUnit3";
            this.lblPUnit3.Size = new System.Drawing.Size(33, 13);
            this.lblPUnit3.TabIndex = 51;
            this.lblPUnit3.Text = "PUnit";
            this.lblPUnit3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTUnit3
            // 
            this.lblTUnit3.AutoSize = true;
            this.lblTUnit3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblTUnit3.Location = new System.Drawing.Point(36, 69);
            this.lblTUnit3.Name = "lblTUnit3";
            this.lblTUnit3.Size = new System.Drawing.Size(36, 13);
            this.lblTUnit3.TabIndex = 50;
            this.lblTUnit3.Text = "TUnit ";
            this.lblTUnit3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSpecialInstructions
            // 
            this.txtSpecialInstructions.BackColor = System.Drawing.SystemColors.Control;
            this.txtSpecialInstructions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSpecialInstructions.Location = new System.Drawing.Point(9, 131);
            this.txtSpecialInstructions.Multiline = true;
            this.txtSpecialInstructions.Name = "txtSpecialInstructions";
            this.txtSpecialInstructions.ReadOnly = true;
            this.txtSpecialInstructions.Size = new System.Drawing.Size(306, 33);
            this.txtSpecialInstructions.TabIndex = 49;
            this.txtSpecialInstructions.TabStop = false;
            this.txtSpecialInstructions.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkRndUp
            // 
            this.checkRndUp.AutoSize = true;
            this.checkRndUp.BackColor = System.Drawing.SystemColors.Control;
            this.checkRndUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkRndUp.Location = new System.Drawing.Point(68, 19);
            this.checkRndUp.Name = "checkRndUp";
            this.checkRndUp.Size = new System.Drawing.Size(184, 17);
            this.checkRndUp.TabIndex = 47;
            this.checkRndUp.Text = "Round Up to next Whole Number";
            this.checkRndUp.UseVisualStyleBackColor = false;
            // 
            // lblEquals
            // 
            this.lblEquals.AutoSize = true;
            this.lblEquals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEquals.Location = new System.Drawing.Point(143, 48);
            this.lblEquals.Name = "lblEquals";
            this.lblEquals.Size = new System.Drawing.Size(14, 13);
            this.lblEquals.TabIndex = 46;
            this.lblEquals.Text = "=";
            this.lblEquals.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericPUnitValue
            // 
            this.numericPUnitValue.BackColor = System.Drawing.SystemColors.Control;
            this.numericPUnitValue.DecimalPlaces = 6;
            this.numericPUnitValue.Location = new System.Drawing.Point(172, 46);
            this.numericPUnitValue.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericPUnitValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.numericPUnitValue.Name = "numericPUnitValue";
            this.numericPUnitValue.Size = new System.Drawing.Size(71, 20);
            this.numericPUnitValue.TabIndex = 3;
            this.numericPUnitValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            // 
            // numericTUnitValue
            // 
            this.numericTUnitValue.BackColor = System.Drawing.SystemColors.Control;
            this.numericTUnitValue.DecimalPlaces = 6;
            this.numericTUnitValue.Location = new System.Drawing.Point(21, 46);
            this.numericTUnitValue.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericTUnitValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.numericTUnitValue.Name = "numericTUnitValue";
            this.numericTUnitValue.Size = new System.Drawing.Size(71, 20);
            this.numericTUnitValue.TabIndex = 2;
            this.numericTUnitValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            // 
            // lblPUnit2
            // 
            this.lblPUnit2.AutoSize = true;
            this.lblPUnit2.Location = new System.Drawing.Point(249, 48);
            this.lblPUnit2.Name = "lblPUnit2";
            this.lblPUnit2.Size = new System.Drawing.Size(44, 13);
            this.lblPUnit2.TabIndex = 43;
            this.lblPUnit2.Text = "PUnit(s)";
            this.lblPUnit2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTUnit2
            // 
            this.lblTUnit2.AutoSize = true;
            this.lblTUnit2.Location = new System.Drawing.Point(96, 48);
            this.lblTUnit2.Name = "lblTUnit2";
            this.lblTUnit2.Size = new System.Drawing.Size(50, 13);
            this.lblTUnit2.TabIndex = 42;
            this.lblTUnit2.Text = "TUnit(s)  ";
            this.lblTUnit2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCost
            // 
            this.lblCost.AutoSize = true;
            this.lblCost.Location = new System.Drawing.Point(226, 68);
            this.lblCost.Name = "lblCost";
            this.lblCost.Size = new System.Drawing.Size(28, 13);
            this.lblCost.TabIndex = 49;
            this.lblCost.Text = "Cost";
            this.lblCost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRetail
            // 
            this.lblRetail.AutoSize = true;
            this.lblRetail.Location = new System.Drawing.Point(220, 93);
            this.lblRetail.Name = "lblRetail";
            this.lblRetail.Size = new System.Drawing.Size(34, 13);
            this.lblRetail.TabIndex = 50;
            this.lblRetail.Text = "Retail";
            this.lblRetail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericCost
            // 
            this.numericCost.BackColor = System.Drawing.SystemColors.Control;
            this.numericCost.DecimalPlaces = 2;
            this.numericCost.Location = new System.Drawing.Point(262, 64);
            this.numericCost.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericCost.Name = "numericCost";
            this.numericCost.Size = new System.Drawing.Size(69, 20);
            this.numericCost.TabIndex = 0;
            // 
            // numericRetail
            // 
            this.numericRetail.BackColor = System.Drawing.SystemColors.Control;
            this.numericRetail.DecimalPlaces = 2;
            this.numericRetail.Location = new System.Drawing.Point(262, 90);
            this.numericRetail.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericRetail.Name = "numericRetail";
            this.numericRetail.Size = new System.Drawing.Size(69, 20);
            this.numericRetail.TabIndex = 1;
            // 
            // frmUnitConversion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(345, 337);
            this.Controls.Add(this.numericRetail);
            this.Controls.Add(this.numericCost);
            this.Controls.Add(this.lblRetail);
            this.Controls.Add(this.lblCost);
            this.Controls.Add(this.grpConversion);
            this.Controls.Add(this.txtPUnit);
            this.Controls.Add(this.txtTUnit);
            this.Controls.Add(this.txtSku);
            this.Controls.Add(this.txtProduct);
            this.Controls.Add(this.lblPUnit);
            this.Controls.Add(this.lblTUnit);
            this.Controls.Add(this.lblSku);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUnitConversion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Unit Conversion";
            this.Load += new System.EventHandler(this.frmUnitConversion_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.grpConversion.ResumeLayout(false);
            this.grpConversion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPUnitValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTUnitValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
