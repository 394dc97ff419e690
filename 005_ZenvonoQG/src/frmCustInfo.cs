/*
 * Lets the user edit one quote's sold-to, ship-to, estimator and order details on a four-tab
 * dialog, and saves the sold-to or ship-to address as a customer record in a SQL Server Compact
 * table. The caller passes in the quote. Every edit handler writes its control's value straight
 * into that quote and sets orderModifiedYN, so the quote changes as the user types, not on save.
 * On load, the form fills a private DataSet with customers and state and county taxes from the
 * database, and with countries, states and estimators from XML files. It then fills the combo
 * boxes and copies the quote into the controls. Lookups, county lists and tax checks query that
 * DataSet; only Save_CustomerRecord writes to the database, and it reloads the DataSet afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Zenvono.QG
{
    /// <summary>
    /// Tab positions carry meaning: SoldTo is index 0 and ShipTo is index 1 in tabCustInfo. Lookup,
    /// fill and save code branches on SelectedIndex to decide which set of controls it reads or
    /// writes.
    /// </summary>
    public class frmCustInfo : System.Windows.Forms.Form
    {
        private const string MSG_TITLE = "F_Customer";

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblFname;
        private System.Windows.Forms.Label lblLname;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Label lblFax;
        private System.Windows.Forms.Label lblZip;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lblManCoName;
        private System.Windows.Forms.Label lblManFstName;
        private System.Windows.Forms.Label lblManLstName;
        private System.Windows.Forms.Label lblManAddress;
        private System.Windows.Forms.Label lblManCity;
        private System.Windows.Forms.Label lblManState;
        private System.Windows.Forms.Label lblManCountry;
        private System.Windows.Forms.Label lblManPhone;
        private System.Windows.Forms.Label lblManFax;
        private System.Windows.Forms.Label lblManEmail;
        private System.Windows.Forms.Label lblManEstimator;
        private System.Windows.Forms.Label lblEstimator;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.Label lblManNotes;
        private System.Windows.Forms.Label lblManCustID;
        private System.Windows.Forms.Label lblCustID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblPO;
        private System.Windows.Forms.Label lblManPO;
        private System.Windows.Forms.Label lblInvoice;
        private System.Windows.Forms.Label lblOrder;
        private System.Windows.Forms.Label lblDateInvoice;
        private System.Windows.Forms.Label lblDateOrder;
        private System.Windows.Forms.Label lblDateDeliver;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblDateClose;
        private System.Windows.Forms.Label lblQuote;
        private System.Windows.Forms.Label lblQuoteID;
        private System.Windows.Forms.Label lblQuoteName;
        private System.Windows.Forms.Label lblQuoteDescription;
        private System.Windows.Forms.NumericUpDown numericUpDownQuote;
        private System.Windows.Forms.ComboBox cboBoxStateShipTo;
        private System.Windows.Forms.ComboBox cboBoxCountryShipTo;
        private System.Windows.Forms.ComboBox cboStatus;
        private System.Windows.Forms.ComboBox cboEstimator;
        private System.Windows.Forms.ComboBox cboBoxState;
        private System.Windows.Forms.ComboBox cboBoxCountry;
        private System.Windows.Forms.TabPage tabSoldTo;
        private System.Windows.Forms.TabPage tabEstInfo;
        private System.Windows.Forms.TabPage tabShipTo;
        private System.Windows.Forms.TabControl tabCustInfo;
        private System.Windows.Forms.TabPage tabMiscInfo;
        private System.Windows.Forms.Button btnCustInfoDuplicate;
        private System.Windows.Forms.TextBox txtBoxCustIDShipTo;
        private System.Windows.Forms.TextBox txtBoxCustID;
        private System.Windows.Forms.TextBox txtBoxOrder;
        private System.Windows.Forms.TextBox txtBoxPO;
        private System.Windows.Forms.TextBox txtBoxInvoice;
        private System.Windows.Forms.TextBox textBoxAddressShipTo;
        private System.Windows.Forms.TextBox txtBoxZipShipTo;
        private System.Windows.Forms.TextBox txtBoxEmailShipTo;
        private System.Windows.Forms.TextBox txtBoxFNameShipTo;
        private System.Windows.Forms.TextBox txtBoxPhoneShipTo;
        private System.Windows.Forms.TextBox txtBoxLNameShipTo;
        private System.Windows.Forms.TextBox txtBoxCityShipTo;
        private System.Windows.Forms.TextBox txtBoxFaxShipTo;
        private System.Windows.Forms.TextBox textBoxCoNameShipTo;
        private System.Windows.Forms.TextBox txtBoxMDate;
        private System.Windows.Forms.TextBox txtBoxCDate;
        private System.Windows.Forms.TextBox txtBoxCity;
        private System.Windows.Forms.TextBox txtBoxZip;
        private System.Windows.Forms.TextBox txtBoxFax;
        private System.Windows.Forms.TextBox txtBoxEmail;
        private System.Windows.Forms.TextBox txtBoxPhone;
        private System.Windows.Forms.TextBox txtBoxFName;
        private System.Windows.Forms.TextBox txtBoxLName;
        private System.Windows.Forms.TextBox textBoxCoName;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.TextBox txtBoxNotes;
        private System.Windows.Forms.TextBox txtBoxEDate;
        private System.Windows.Forms.TextBox txtBoxQuoteDescription;
        private System.Windows.Forms.TextBox txtBoxQuoteID;
        private System.Windows.Forms.TextBox txtBoxQuoteName;
        private System.Windows.Forms.DateTimePicker dateTimePickInvoice;
        private System.Windows.Forms.DateTimePicker dateTimePickOrder;
        private System.Windows.Forms.DateTimePicker dateTimePickDelivery;
        private System.Windows.Forms.Button btnSelectCustomer2;
        private System.Windows.Forms.Button btnSelectCustomer1;
        /// <summary>
        /// Shows the "* Denotes Mandatory Field" legend and is reused as a progress message while
        /// saving or repricing; the finally blocks put the legend back.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsLabel1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnSave;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ComboBox cboCounty;
        private System.Windows.Forms.Label lblCounty;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
        private System.Windows.Forms.Label lblManZip;

        /// <summary>
        /// Scratch text for MessageBox prompts, rebuilt before each use.
        /// </summary>
        private string m_strMsg;
        /// <summary>
        /// Shared filter string for DataTable.Select. Each method rebuilds it before selecting, so
        /// its value means nothing between calls.
        /// </summary>
        private string m_strExpr;
        private string m_strSort;
        /// <summary>
        /// Holds the SQL text of the last command built by Populate or Save_CustomerRecord.
        /// </summary>
        private string m_strSQL;
        /// <summary>
        /// Data folder set by SetPaths. It must end in a path separator because file names such as
        /// "Data\\Countries.xml" are appended to it directly.
        /// </summary>
        private string m_strPath_Data;
        /// <summary>
        /// In-memory lookup data: customers, state and county taxes, states, countries and
        /// estimators. CreateTables defines its tables, the Populate methods fill them, and it is
        /// also handed to frmCustomerList for customer selection.
        /// </summary>
        private DataSet m_objData;
        /// <summary>
        /// Quote owned by the caller and edited in place; the controls are loaded from it, and
        /// every handler writes back into it.
        /// </summary>
        private clsQuote objQuote;
        /// <summary>
        /// Settings object taken from the quote. It supplies the tax methods, the mandatory-field
        /// flags and the price assignment mode this form branches on.
        /// </summary>
        private clsData objData;
        private Misc classMisc;
        private System.Windows.Forms.Label lblManQuote;
        /// <summary>
        /// Set true by every edit handler and by the duplicate button. It is reset to false by
        /// ClearMembers and by MarkMandatoryFields at the end of loading, so only edits made after
        /// load leave it true.
        /// </summary>
        public bool orderModifiedYN;

        // This form requires the Quote object to be passed when referenced !
        public frmCustInfo(clsQuote objQuote)
        {
            // Controls and their event wiring exist after this call, but no handler runs until a
            // value changes, which first happens during the Load sequence.
            InitializeComponent();

            // objQuote must not be null, because its objData is read on the next line and the
            // handlers write into it.
            this.objQuote = objQuote;
            this.objData = this.objQuote.objData;
            classMisc = new Misc();
            // Starts empty; its tables are only added in frmCustInfo_Load through CreateTables.
            m_objData = new DataSet();
        }

        /// <summary>
        /// Releases the designer component container, if any, before the base form disposes its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. tabSoldTo, tabShipTo, tabEstInfo and tabMiscInfo are added in that
        /// order, which fixes the SelectedIndex values used elsewhere. Every "*" marker label
        /// starts hidden until MarkMandatoryFields shows it, and cboStatus gets a fixed list of
        /// status words.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustInfo));
            this.lblFname = new System.Windows.Forms.Label();
            this.txtBoxLName = new System.Windows.Forms.TextBox();
            this.lblLname = new System.Windows.Forms.Label();
            this.textBoxCoName = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.txtBoxCity = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.cboBoxState = new System.Windows.Forms.ComboBox();
            this.lblState = new System.Windows.Forms.Label();
            this.txtBoxZip = new System.Windows.Forms.TextBox();
            this.lblZip = new System.Windows.Forms.Label();
            this.cboBoxCountry = new System.Windows.Forms.ComboBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtBoxPhone = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.txtBoxFax = new System.Windows.Forms.TextBox();
            this.txtBoxEmail = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblFax = new System.Windows.Forms.Label();
            this.lblManCoName = new System.Windows.Forms.Label();
            this.lblManFstName = new System.Windows.Forms.Label();
            this.lblManLstName = new System.Windows.Forms.Label();
            this.lblManAddress = new System.Windows.Forms.Label();
            this.lblManCity = new System.Windows.Forms.Label();
            this.lblManState = new System.Windows.Forms.Label();
            this.lblManCountry = new System.Windows.Forms.Label();
            this.lblManPhone = new System.Windows.Forms.Label();
            this.lblManFax = new System.Windows.Forms.Label();
            this.lblManEmail = new System.Windows.Forms.Label();
            this.txtBoxFName = new System.Windows.Forms.TextBox();
            this.tabCustInfo = new System.Windows.Forms.TabControl();
            this.tabSoldTo = new System.Windows.Forms.TabPage();
            this.lblManZip = new System.Windows.Forms.Label();
            this.cboCounty = new System.Windows.Forms.ComboBox();
            this.lblCounty = new System.Windows.Forms.Label();
            this.btnSelectCustomer1 = new System.Windows.Forms.Button();
            this.lblCustID = new System.Windows.Forms.Label();
            this.txtBoxCustID = new System.Windows.Forms.TextBox();
            this.lblManCustID = new System.Windows.Forms.Label();
            this.tabShipTo = new System.Windows.Forms.TabPage();
            this.btnSelectCustomer2 = new System.Windows.Forms.Button();
            this.btnCustInfoDuplicate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBoxCustIDShipTo = new System.Windows.Forms.TextBox();
            this.cboBoxStateShipTo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxAddressShipTo = new System.Windows.Forms.TextBox();
            this.txtBoxZipShipTo = new System.Windows.Forms.TextBox();
            this.txtBoxEmailShipTo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboBoxCountryShipTo = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtBoxFNameShipTo = new System.Windows.Forms.TextBox();
            this.txtBoxPhoneShipTo = new System.Windows.Forms.TextBox();
            this.txtBoxLNameShipTo = new System.Windows.Forms.TextBox();
            this.txtBoxCityShipTo = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtBoxFaxShipTo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxCoNameShipTo = new System.Windows.Forms.TextBox();
            this.tabEstInfo = new System.Windows.Forms.TabPage();
            this.txtBoxQuoteDescription = new System.Windows.Forms.TextBox();
            this.lblQuoteDescription = new System.Windows.Forms.Label();
            this.txtBoxQuoteName = new System.Windows.Forms.TextBox();
            this.lblQuoteName = new System.Windows.Forms.Label();
            this.txtBoxQuoteID = new System.Windows.Forms.TextBox();
            this.lblQuoteID = new System.Windows.Forms.Label();
            this.txtBoxEDate = new System.Windows.Forms.TextBox();
            this.lblDateClose = new System.Windows.Forms.Label();
            this.numericUpDownQuote = new System.Windows.Forms.NumericUpDown();
            this.lblQuote = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cboStatus = new System.Windows.Forms.ComboBox();
            this.txtBoxMDate = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtBoxCDate = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cboEstimator = new System.Windows.Forms.ComboBox();
            this.lblManNotes = new System.Windows.Forms.Label();
            this.txtBoxNotes = new System.Windows.Forms.TextBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.lblManEstimator = new System.Windows.Forms.Label();
            this.lblEstimator = new System.Windows.Forms.Label();
            this.tabMiscInfo = new System.Windows.Forms.TabPage();
            this.dateTimePickDelivery = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickOrder = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickInvoice = new System.Windows.Forms.DateTimePicker();
            this.lblDateDeliver = new System.Windows.Forms.Label();
            this.lblDateOrder = new System.Windows.Forms.Label();
            this.lblDateInvoice = new System.Windows.Forms.Label();
            this.txtBoxOrder = new System.Windows.Forms.TextBox();
            this.lblOrder = new System.Windows.Forms.Label();
            this.txtBoxInvoice = new System.Windows.Forms.TextBox();
            this.lblInvoice = new System.Windows.Forms.Label();
            this.lblManPO = new System.Windows.Forms.Label();
            this.txtBoxPO = new System.Windows.Forms.TextBox();
            this.lblPO = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsBtnSave = new System.Windows.Forms.ToolStripDropDownButton();
            this.lblManQuote = new System.Windows.Forms.Label();
            this.tabCustInfo.SuspendLayout();
            this.tabSoldTo.SuspendLayout();
            this.tabShipTo.SuspendLayout();
            this.tabEstInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQuote)).BeginInit();
            this.tabMiscInfo.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFname
            // 
            this.lblFname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFname.ForeColor = System.Drawing.Color.Blue;
            this.lblFname.Location = new System.Drawing.Point(19, 83);
            this.lblFname.Name = "lblFname";
            this.lblFname.Size = new System.Drawing.Size(96, 19);
            this.lblFname.TabIndex = 116;
            this.lblFname.Text = "First Name";
            this.lblFname.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtBoxLName
            // 
            this.txtBoxLName.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxLName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxLName.Location = new System.Drawing.Point(115, 120);
            this.txtBoxLName.Name = "txtBoxLName";
            this.txtBoxLName.Size = new System.Drawing.Size(327, 23);
            this.txtBoxLName.TabIndex = 3;
            this.txtBoxLName.TextChanged += new System.EventHandler(this.txtBoxLName_TextChanged);
            // 
            // lblLname
            // 
            this.lblLname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLname.ForeColor = System.Drawing.Color.Blue;
            this.lblLname.Location = new System.Drawing.Point(29, 120);
            this.lblLname.Name = "lblLname";
            this.lblLname.Size = new System.Drawing.Size(86, 18);
            this.lblLname.TabIndex = 118;
            this.lblLname.Text = "Last Name";
            this.lblLname.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxCoName
            // 
            this.textBoxCoName.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxCoName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCoName.Location = new System.Drawing.Point(115, 46);
            this.textBoxCoName.Name = "textBoxCoName";
            this.textBoxCoName.Size = new System.Drawing.Size(327, 23);
            this.textBoxCoName.TabIndex = 1;
            this.textBoxCoName.TextChanged += new System.EventHandler(this.textBoxCoName_TextChanged);
            // 
            // lblCompany
            // 
            this.lblCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompany.ForeColor = System.Drawing.Color.Blue;
            this.lblCompany.Location = new System.Drawing.Point(29, 46);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(77, 19);
            this.lblCompany.TabIndex = 138;
            this.lblCompany.Text = "Company";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAddress
            // 
            this.lblAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddress.ForeColor = System.Drawing.Color.Blue;
            this.lblAddress.Location = new System.Drawing.Point(38, 157);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(77, 18);
            this.lblAddress.TabIndex = 139;
            this.lblAddress.Text = "Address";
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAddress.Location = new System.Drawing.Point(115, 157);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(327, 23);
            this.textBoxAddress.TabIndex = 4;
            this.textBoxAddress.TextChanged += new System.EventHandler(this.textBoxAddress_TextChanged);
            // 
            // txtBoxCity
            // 
            this.txtBoxCity.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxCity.Location = new System.Drawing.Point(115, 194);
            this.txtBoxCity.Name = "txtBoxCity";
            this.txtBoxCity.Size = new System.Drawing.Size(327, 23);
            this.txtBoxCity.TabIndex = 5;
            this.txtBoxCity.TextChanged += new System.EventHandler(this.txtBoxCity_TextChanged);
            // 
            // lblCity
            // 
            this.lblCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCity.ForeColor = System.Drawing.Color.Blue;
            this.lblCity.Location = new System.Drawing.Point(67, 194);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(39, 18);
            this.lblCity.TabIndex = 142;
            this.lblCity.Text = "City";
            this.lblCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboBoxState
            // 
            this.cboBoxState.BackColor = System.Drawing.SystemColors.Control;
            this.cboBoxState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBoxState.Location = new System.Drawing.Point(115, 231);
            this.cboBoxState.Name = "cboBoxState";
            this.cboBoxState.Size = new System.Drawing.Size(154, 25);
            this.cboBoxState.TabIndex = 6;
            this.cboBoxState.SelectedIndexChanged += new System.EventHandler(this.cboBoxState_SelectedIndexChanged);
            // 
            // lblState
            // 
            this.lblState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblState.ForeColor = System.Drawing.Color.Blue;
            this.lblState.Location = new System.Drawing.Point(29, 231);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(86, 18);
            this.lblState.TabIndex = 144;
            this.lblState.Text = "State/Prov";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtBoxZip
            // 
            this.txtBoxZip.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxZip.Location = new System.Drawing.Point(115, 301);
            this.txtBoxZip.Name = "txtBoxZip";
            this.txtBoxZip.Size = new System.Drawing.Size(221, 23);
            this.txtBoxZip.TabIndex = 8;
            this.txtBoxZip.TextChanged += new System.EventHandler(this.txtBoxZip_TextChanged);
            // 
            // lblZip
            // 
            this.lblZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZip.ForeColor = System.Drawing.Color.Blue;
            this.lblZip.Location = new System.Drawing.Point(29, 301);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(86, 19);
            this.lblZip.TabIndex = 146;
            this.lblZip.Text = "Zip/Postal";
            this.lblZip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboBoxCountry
            // 
            this.cboBoxCountry.BackColor = System.Drawing.SystemColors.Control;
            this.cboBoxCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBoxCountry.Location = new System.Drawing.Point(115, 338);
            this.cboBoxCountry.Name = "cboBoxCountry";
            this.cboBoxCountry.Size = new System.Drawing.Size(221, 25);
            this.cboBoxCountry.TabIndex = 9;
            this.cboBoxCountry.SelectedIndexChanged += new System.EventHandler(this.cboBoxCountry_SelectedIndexChanged);
            // 
            // lblCountry
            // 
            this.lblCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountry.ForeColor = System.Drawing.Color.Blue;
            this.lblCountry.Location = new System.Drawing.Point(38, 338);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(68, 19);
            this.lblCountry.TabIndex = 148;
            this.lblCountry.Text = "Country";
            this.lblCountry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBoxPhone
            // 
            this.txtBoxPhone.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxPhone.Location = new System.Drawing.Point(115, 375);
            this.txtBoxPhone.Name = "txtBoxPhone";
            this.txtBoxPhone.Size = new System.Drawing.Size(221, 23);
            this.txtBoxPhone.TabIndex = 10;
            this.txtBoxPhone.TextChanged += new System.EventHandler(this.txtBoxPhone_TextChanged);
            // 
            // lblPhone
            // 
            this.lblPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhone.ForeColor = System.Drawing.Color.Blue;
            this.lblPhone.Location = new System.Drawing.Point(48, 375);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(58, 18);
            this.lblPhone.TabIndex = 150;
            this.lblPhone.Text = "Phone";
            this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBoxFax
            // 
            this.txtBoxFax.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxFax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxFax.Location = new System.Drawing.Point(115, 412);
            this.txtBoxFax.Name = "txtBoxFax";
            this.txtBoxFax.Size = new System.Drawing.Size(221, 23);
            this.txtBoxFax.TabIndex = 11;
            this.txtBoxFax.TextChanged += new System.EventHandler(this.txtBoxFax_TextChanged);
            // 
            // txtBoxEmail
            // 
            this.txtBoxEmail.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxEmail.Location = new System.Drawing.Point(115, 449);
            this.txtBoxEmail.Name = "txtBoxEmail";
            this.txtBoxEmail.Size = new System.Drawing.Size(221, 23);
            this.txtBoxEmail.TabIndex = 12;
            this.txtBoxEmail.TextChanged += new System.EventHandler(this.txtBoxEmail_TextChanged);
            // 
            // lblEmail
            // 
            this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmail.ForeColor = System.Drawing.Color.Blue;
            this.lblEmail.Location = new System.Drawing.Point(48, 449);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(58, 18);
            this.lblEmail.TabIndex = 154;
            this.lblEmail.Text = "E-Mail";
            this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFax
            // 
            this.lblFax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFax.ForeColor = System.Drawing.Color.Blue;
            this.lblFax.Location = new System.Drawing.Point(58, 412);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(48, 18);
            this.lblFax.TabIndex = 153;
            this.lblFax.Text = "Fax";
            this.lblFax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblManCoName
            // 
            this.lblManCoName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManCoName.ForeColor = System.Drawing.Color.Navy;
            this.lblManCoName.Location = new System.Drawing.Point(10, 46);
            this.lblManCoName.Name = "lblManCoName";
            this.lblManCoName.Size = new System.Drawing.Size(9, 19);
            this.lblManCoName.TabIndex = 161;
            this.lblManCoName.Text = "*";
            this.lblManCoName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManCoName.Visible = false;
            // 
            // lblManFstName
            // 
            this.lblManFstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManFstName.ForeColor = System.Drawing.Color.Navy;
            this.lblManFstName.Location = new System.Drawing.Point(10, 83);
            this.lblManFstName.Name = "lblManFstName";
            this.lblManFstName.Size = new System.Drawing.Size(9, 19);
            this.lblManFstName.TabIndex = 162;
            this.lblManFstName.Text = "*";
            this.lblManFstName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManFstName.Visible = false;
            // 
            // lblManLstName
            // 
            this.lblManLstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManLstName.ForeColor = System.Drawing.Color.Navy;
            this.lblManLstName.Location = new System.Drawing.Point(10, 120);
            this.lblManLstName.Name = "lblManLstName";
            this.lblManLstName.Size = new System.Drawing.Size(9, 18);
            this.lblManLstName.TabIndex = 163;
            this.lblManLstName.Text = "*";
            this.lblManLstName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManLstName.Visible = false;
            // 
            // lblManAddress
            // 
            this.lblManAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManAddress.ForeColor = System.Drawing.Color.Navy;
            this.lblManAddress.Location = new System.Drawing.Point(10, 148);
            this.lblManAddress.Name = "lblManAddress";
            this.lblManAddress.Size = new System.Drawing.Size(9, 18);
            this.lblManAddress.TabIndex = 164;
            this.lblManAddress.Text = "*";
            this.lblManAddress.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManAddress.Visible = false;
            // 
            // lblManCity
            // 
            this.lblManCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManCity.ForeColor = System.Drawing.Color.Navy;
            this.lblManCity.Location = new System.Drawing.Point(10, 194);
            this.lblManCity.Name = "lblManCity";
            this.lblManCity.Size = new System.Drawing.Size(9, 18);
            this.lblManCity.TabIndex = 165;
            this.lblManCity.Text = "*";
            this.lblManCity.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManCity.Visible = false;
            // 
            // lblManState
            // 
            this.lblManState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManState.ForeColor = System.Drawing.Color.Navy;
            this.lblManState.Location = new System.Drawing.Point(10, 231);
            this.lblManState.Name = "lblManState";
            this.lblManState.Size = new System.Drawing.Size(9, 18);
            this.lblManState.TabIndex = 166;
            this.lblManState.Text = "*";
            this.lblManState.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManState.Visible = false;
            // 
            // lblManCountry
            // 
            this.lblManCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManCountry.ForeColor = System.Drawing.Color.Navy;
            this.lblManCountry.Location = new System.Drawing.Point(10, 338);
            this.lblManCountry.Name = "lblManCountry";
            this.lblManCountry.Size = new System.Drawing.Size(9, 19);
            this.lblManCountry.TabIndex = 168;
            this.lblManCountry.Text = "*";
            this.lblManCountry.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManCountry.Visible = false;
            // 
            // lblManPhone
            // 
            this.lblManPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManPhone.ForeColor = System.Drawing.Color.Navy;
            this.lblManPhone.Location = new System.Drawing.Point(10, 375);
            this.lblManPhone.Name = "lblManPhone";
            this.lblManPhone.Size = new System.Drawing.Size(9, 18);
            this.lblManPhone.TabIndex = 169;
            this.lblManPhone.Text = "*";
            this.lblManPhone.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManPhone.Visible = false;
            // 
            // lblManFax
            // 
            this.lblManFax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManFax.ForeColor = System.Drawing.Color.Navy;
            this.lblManFax.Location = new System.Drawing.Point(10, 412);
            this.lblManFax.Name = "lblManFax";
            this.lblManFax.Size = new System.Drawing.Size(9, 18);
            this.lblManFax.TabIndex = 170;
            this.lblManFax.Text = "*";
            this.lblManFax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManFax.Visible = false;
            // 
            // lblManEmail
            // 
            this.lblManEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManEmail.ForeColor = System.Drawing.Color.Navy;
            this.lblManEmail.Location = new System.Drawing.Point(10, 449);
            this.lblManEmail.Name = "lblManEmail";
            this.lblManEmail.Size = new System.Drawing.Size(9, 18);
            this.lblManEmail.TabIndex = 171;
            this.lblManEmail.Text = "*";
            this.lblManEmail.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManEmail.Visible = false;
            // 
            // txtBoxFName
            // 
            this.txtBoxFName.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxFName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxFName.Location = new System.Drawing.Point(115, 83);
            this.txtBoxFName.Name = "txtBoxFName";
            this.txtBoxFName.Size = new System.Drawing.Size(327, 23);
            this.txtBoxFName.TabIndex = 2;
            this.txtBoxFName.TextChanged += new System.EventHandler(this.txtBoxFName_TextChanged);
            // 
            // tabCustInfo
            // 
            this.tabCustInfo.Controls.Add(this.tabSoldTo);
            this.tabCustInfo.Controls.Add(this.tabShipTo);
            this.tabCustInfo.Controls.Add(this.tabEstInfo);
            this.tabCustInfo.Controls.Add(this.tabMiscInfo);
            this.tabCustInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCustInfo.Location = new System.Drawing.Point(10, 14);
            this.tabCustInfo.Name = "tabCustInfo";
            this.tabCustInfo.SelectedIndex = 0;
            this.tabCustInfo.Size = new System.Drawing.Size(585, 516);
            this.tabCustInfo.TabIndex = 175;
            this.tabCustInfo.SelectedIndexChanged += new System.EventHandler(this.tabCustInfo_SelectedIndexChanged);
            // 
            // tabSoldTo
            // 
            this.tabSoldTo.BackColor = System.Drawing.SystemColors.Window;
            this.tabSoldTo.Controls.Add(this.lblManZip);
            this.tabSoldTo.Controls.Add(this.cboCounty);
            this.tabSoldTo.Controls.Add(this.lblCounty);
            this.tabSoldTo.Controls.Add(this.btnSelectCustomer1);
            this.tabSoldTo.Controls.Add(this.lblCustID);
            this.tabSoldTo.Controls.Add(this.txtBoxCustID);
            this.tabSoldTo.Controls.Add(this.lblManCustID);
            this.tabSoldTo.Controls.Add(this.cboBoxState);
            this.tabSoldTo.Controls.Add(this.lblCompany);
            this.tabSoldTo.Controls.Add(this.lblCountry);
            this.tabSoldTo.Controls.Add(this.lblAddress);
            this.tabSoldTo.Controls.Add(this.lblState);
            this.tabSoldTo.Controls.Add(this.lblEmail);
            this.tabSoldTo.Controls.Add(this.lblFax);
            this.tabSoldTo.Controls.Add(this.textBoxAddress);
            this.tabSoldTo.Controls.Add(this.txtBoxZip);
            this.tabSoldTo.Controls.Add(this.txtBoxEmail);
            this.tabSoldTo.Controls.Add(this.lblManFstName);
            this.tabSoldTo.Controls.Add(this.lblZip);
            this.tabSoldTo.Controls.Add(this.lblManLstName);
            this.tabSoldTo.Controls.Add(this.lblManAddress);
            this.tabSoldTo.Controls.Add(this.lblManCity);
            this.tabSoldTo.Controls.Add(this.lblManState);
            this.tabSoldTo.Controls.Add(this.lblManCountry);
            this.tabSoldTo.Controls.Add(this.lblManPhone);
            this.tabSoldTo.Controls.Add(this.cboBoxCountry);
            this.tabSoldTo.Controls.Add(this.lblFname);
            this.tabSoldTo.Controls.Add(this.lblManFax);
            this.tabSoldTo.Controls.Add(this.lblManEmail);
            this.tabSoldTo.Controls.Add(this.txtBoxFName);
            this.tabSoldTo.Controls.Add(this.txtBoxPhone);
            this.tabSoldTo.Controls.Add(this.txtBoxLName);
            this.tabSoldTo.Controls.Add(this.txtBoxCity);
            this.tabSoldTo.Controls.Add(this.lblPhone);
            this.tabSoldTo.Controls.Add(this.txtBoxFax);
            this.tabSoldTo.Controls.Add(this.lblManCoName);
            this.tabSoldTo.Controls.Add(this.lblCity);
            this.tabSoldTo.Controls.Add(this.lblLname);
            this.tabSoldTo.Controls.Add(this.textBoxCoName);
            this.tabSoldTo.Location = new System.Drawing.Point(4, 26);
            this.tabSoldTo.Name = "tabSoldTo";
            this.tabSoldTo.Size = new System.Drawing.Size(577, 486);
            this.tabSoldTo.TabIndex = 0;
            this.tabSoldTo.Text = "SoldTo ";
            // 
            // lblManZip
            // 
            this.lblManZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManZip.ForeColor = System.Drawing.Color.Navy;
            this.lblManZip.Location = new System.Drawing.Point(10, 301);
            this.lblManZip.Name = "lblManZip";
            this.lblManZip.Size = new System.Drawing.Size(9, 19);
            this.lblManZip.TabIndex = 177;
            this.lblManZip.Text = "*";
            this.lblManZip.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManZip.Visible = false;
            // 
            // cboCounty
            // 
            this.cboCounty.BackColor = System.Drawing.SystemColors.Control;
            this.cboCounty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboCounty.Location = new System.Drawing.Point(115, 264);
            this.cboCounty.Name = "cboCounty";
            this.cboCounty.Size = new System.Drawing.Size(221, 25);
            this.cboCounty.TabIndex = 7;
            this.cboCounty.SelectedIndexChanged += new System.EventHandler(this.cboCounty_SelectedIndexChanged);
            // 
            // lblCounty
            // 
            this.lblCounty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCounty.ForeColor = System.Drawing.Color.Blue;
            this.lblCounty.Location = new System.Drawing.Point(29, 264);
            this.lblCounty.Name = "lblCounty";
            this.lblCounty.Size = new System.Drawing.Size(77, 19);
            this.lblCounty.TabIndex = 176;
            this.lblCounty.Text = "County";
            this.lblCounty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSelectCustomer1
            // 
            this.btnSelectCustomer1.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectCustomer1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectCustomer1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectCustomer1.Location = new System.Drawing.Point(437, 6);
            this.btnSelectCustomer1.Name = "btnSelectCustomer1";
            this.btnSelectCustomer1.Size = new System.Drawing.Size(125, 27);
            this.btnSelectCustomer1.TabIndex = 12;
            this.btnSelectCustomer1.Text = "Select Customer";
            this.btnSelectCustomer1.UseVisualStyleBackColor = false;
            this.btnSelectCustomer1.Click += new System.EventHandler(this.btnSelectCustomer1_Click);
            // 
            // lblCustID
            // 
            this.lblCustID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustID.ForeColor = System.Drawing.Color.Blue;
            this.lblCustID.Location = new System.Drawing.Point(23, 9);
            this.lblCustID.Name = "lblCustID";
            this.lblCustID.Size = new System.Drawing.Size(83, 28);
            this.lblCustID.TabIndex = 174;
            this.lblCustID.Text = "Account ID";
            this.lblCustID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtBoxCustID
            // 
            this.txtBoxCustID.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxCustID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxCustID.Location = new System.Drawing.Point(115, 9);
            this.txtBoxCustID.Name = "txtBoxCustID";
            this.txtBoxCustID.Size = new System.Drawing.Size(221, 23);
            this.txtBoxCustID.TabIndex = 0;
            this.txtBoxCustID.TextChanged += new System.EventHandler(this.txtBoxCustID_TextChanged);
            this.txtBoxCustID.Leave += new System.EventHandler(this.txtBoxCustID_Leave);
            // 
            // lblManCustID
            // 
            this.lblManCustID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManCustID.ForeColor = System.Drawing.Color.Navy;
            this.lblManCustID.Location = new System.Drawing.Point(10, 9);
            this.lblManCustID.Name = "lblManCustID";
            this.lblManCustID.Size = new System.Drawing.Size(9, 19);
            this.lblManCustID.TabIndex = 172;
            this.lblManCustID.Text = "*";
            this.lblManCustID.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManCustID.Visible = false;
            // 
            // tabShipTo
            // 
            this.tabShipTo.BackColor = System.Drawing.SystemColors.Window;
            this.tabShipTo.Controls.Add(this.btnSelectCustomer2);
            this.tabShipTo.Controls.Add(this.btnCustInfoDuplicate);
            this.tabShipTo.Controls.Add(this.label1);
            this.tabShipTo.Controls.Add(this.txtBoxCustIDShipTo);
            this.tabShipTo.Controls.Add(this.cboBoxStateShipTo);
            this.tabShipTo.Controls.Add(this.label2);
            this.tabShipTo.Controls.Add(this.label3);
            this.tabShipTo.Controls.Add(this.label4);
            this.tabShipTo.Controls.Add(this.label5);
            this.tabShipTo.Controls.Add(this.label6);
            this.tabShipTo.Controls.Add(this.label7);
            this.tabShipTo.Controls.Add(this.textBoxAddressShipTo);
            this.tabShipTo.Controls.Add(this.txtBoxZipShipTo);
            this.tabShipTo.Controls.Add(this.txtBoxEmailShipTo);
            this.tabShipTo.Controls.Add(this.label8);
            this.tabShipTo.Controls.Add(this.cboBoxCountryShipTo);
            this.tabShipTo.Controls.Add(this.label9);
            this.tabShipTo.Controls.Add(this.txtBoxFNameShipTo);
            this.tabShipTo.Controls.Add(this.txtBoxPhoneShipTo);
            this.tabShipTo.Controls.Add(this.txtBoxLNameShipTo);
            this.tabShipTo.Controls.Add(this.txtBoxCityShipTo);
            this.tabShipTo.Controls.Add(this.label10);
            this.tabShipTo.Controls.Add(this.txtBoxFaxShipTo);
            this.tabShipTo.Controls.Add(this.label11);
            this.tabShipTo.Controls.Add(this.label13);
            this.tabShipTo.Controls.Add(this.textBoxCoNameShipTo);
            this.tabShipTo.Location = new System.Drawing.Point(4, 26);
            this.tabShipTo.Name = "tabShipTo";
            this.tabShipTo.Size = new System.Drawing.Size(577, 486);
            this.tabShipTo.TabIndex = 2;
            this.tabShipTo.Text = "ShipTo ";
            // 
            // btnSelectCustomer2
            // 
            this.btnSelectCustomer2.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectCustomer2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectCustomer2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectCustomer2.Location = new System.Drawing.Point(442, 9);
            this.btnSelectCustomer2.Name = "btnSelectCustomer2";
            this.btnSelectCustomer2.Size = new System.Drawing.Size(124, 28);
            this.btnSelectCustomer2.TabIndex = 13;
            this.btnSelectCustomer2.Text = "Select Customer";
            this.btnSelectCustomer2.UseVisualStyleBackColor = false;
            this.btnSelectCustomer2.Click += new System.EventHandler(this.btnSelectCustomer2_Click);
            // 
            // btnCustInfoDuplicate
            // 
            this.btnCustInfoDuplicate.BackColor = System.Drawing.SystemColors.Control;
            this.btnCustInfoDuplicate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCustInfoDuplicate.ForeColor = System.Drawing.Color.Blue;
            this.btnCustInfoDuplicate.Location = new System.Drawing.Point(432, 415);
            this.btnCustInfoDuplicate.Name = "btnCustInfoDuplicate";
            this.btnCustInfoDuplicate.Size = new System.Drawing.Size(134, 28);
            this.btnCustInfoDuplicate.TabIndex = 14;
            this.btnCustInfoDuplicate.Text = "same as SoldTo";
            this.btnCustInfoDuplicate.UseVisualStyleBackColor = false;
            this.btnCustInfoDuplicate.Click += new System.EventHandler(this.btnCustInfoDuplicate_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 28);
            this.label1.TabIndex = 198;
            this.label1.Text = "Account ID";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtBoxCustIDShipTo
            // 
            this.txtBoxCustIDShipTo.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxCustIDShipTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxCustIDShipTo.Location = new System.Drawing.Point(106, 9);
            this.txtBoxCustIDShipTo.Name = "txtBoxCustIDShipTo";
            this.txtBoxCustIDShipTo.Size = new System.Drawing.Size(220, 23);
            this.txtBoxCustIDShipTo.TabIndex = 1;
            this.txtBoxCustIDShipTo.TextChanged += new System.EventHandler(this.txtBoxCustIDShipTo_TextChanged);
            this.txtBoxCustIDShipTo.Leave += new System.EventHandler(this.txtBoxCustIDShipTo_Leave);
            // 
            // cboBoxStateShipTo
            // 
            this.cboBoxStateShipTo.BackColor = System.Drawing.SystemColors.Control;
            this.cboBoxStateShipTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBoxStateShipTo.Location = new System.Drawing.Point(106, 231);
            this.cboBoxStateShipTo.Name = "cboBoxStateShipTo";
            this.cboBoxStateShipTo.Size = new System.Drawing.Size(153, 25);
            this.cboBoxStateShipTo.TabIndex = 7;
            this.cboBoxStateShipTo.SelectedIndexChanged += new System.EventHandler(this.cboBoxStateShipTo_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(10, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 19);
            this.label2.TabIndex = 189;
            this.label2.Text = "Company";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(29, 305);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 18);
            this.label3.TabIndex = 194;
            this.label3.Text = "Country";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(29, 157);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 18);
            this.label4.TabIndex = 190;
            this.label4.Text = "Address";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(19, 231);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 18);
            this.label5.TabIndex = 192;
            this.label5.Text = "State/Prov";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(38, 415);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 19);
            this.label6.TabIndex = 197;
            this.label6.Text = "E-Mail";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(48, 378);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 19);
            this.label7.TabIndex = 196;
            this.label7.Text = "Fax";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxAddressShipTo
            // 
            this.textBoxAddressShipTo.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxAddressShipTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAddressShipTo.Location = new System.Drawing.Point(106, 157);
            this.textBoxAddressShipTo.Name = "textBoxAddressShipTo";
            this.textBoxAddressShipTo.Size = new System.Drawing.Size(326, 23);
            this.textBoxAddressShipTo.TabIndex = 5;
            this.textBoxAddressShipTo.TextChanged += new System.EventHandler(this.textBoxAddressShipTo_TextChanged);
            // 
            // txtBoxZipShipTo
            // 
            this.txtBoxZipShipTo.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxZipShipTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxZipShipTo.Location = new System.Drawing.Point(106, 268);
            this.txtBoxZipShipTo.Name = "txtBoxZipShipTo";
            this.txtBoxZipShipTo.Size = new System.Drawing.Size(220, 23);
            this.txtBoxZipShipTo.TabIndex = 8;
            this.txtBoxZipShipTo.TextChanged += new System.EventHandler(this.txtBoxZipShipTo_TextChanged);
            // 
            // txtBoxEmailShipTo
            // 
            this.txtBoxEmailShipTo.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxEmailShipTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxEmailShipTo.Location = new System.Drawing.Point(106, 415);
            this.txtBoxEmailShipTo.Name = "txtBoxEmailShipTo";
            this.txtBoxEmailShipTo.Size = new System.Drawing.Size(220, 23);
            this.txtBoxEmailShipTo.TabIndex = 12;
            this.txtBoxEmailShipTo.TextChanged += new System.EventHandler(this.txtBoxEmailShipTo_TextChanged);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(19, 268);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(87, 18);
            this.label8.TabIndex = 193;
            this.label8.Text = "Zip/Postal";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboBoxCountryShipTo
            // 
            this.cboBoxCountryShipTo.BackColor = System.Drawing.SystemColors.Control;
            this.cboBoxCountryShipTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBoxCountryShipTo.Location = new System.Drawing.Point(106, 305);
            this.cboBoxCountryShipTo.Name = "cboBoxCountryShipTo";
            this.cboBoxCountryShipTo.Size = new System.Drawing.Size(220, 25);
            this.cboBoxCountryShipTo.TabIndex = 9;
            this.cboBoxCountryShipTo.SelectedIndexChanged += new System.EventHandler(this.cboBoxCountryShipTo_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(10, 83);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(96, 19);
            this.label9.TabIndex = 187;
            this.label9.Text = "First Name";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtBoxFNameShipTo
            // 
            this.txtBoxFNameShipTo.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxFNameShipTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxFNameShipTo.Location = new System.Drawing.Point(106, 83);
            this.txtBoxFNameShipTo.Name = "txtBoxFNameShipTo";
            this.txtBoxFNameShipTo.Size = new System.Drawing.Size(326, 23);
            this.txtBoxFNameShipTo.TabIndex = 3;
            this.txtBoxFNameShipTo.TextChanged += new System.EventHandler(this.txtBoxFNameShipTo_TextChanged);
            // 
            // txtBoxPhoneShipTo
            // 
            this.txtBoxPhoneShipTo.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxPhoneShipTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxPhoneShipTo.Location = new System.Drawing.Point(106, 342);
            this.txtBoxPhoneShipTo.Name = "txtBoxPhoneShipTo";
            this.txtBoxPhoneShipTo.Size = new System.Drawing.Size(220, 23);
            this.txtBoxPhoneShipTo.TabIndex = 10;
            this.txtBoxPhoneShipTo.TextChanged += new System.EventHandler(this.txtBoxPhoneShipTo_TextChanged);
            // 
            // txtBoxLNameShipTo
            // 
            this.txtBoxLNameShipTo.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxLNameShipTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxLNameShipTo.Location = new System.Drawing.Point(106, 120);
            this.txtBoxLNameShipTo.Name = "txtBoxLNameShipTo";
            this.txtBoxLNameShipTo.Size = new System.Drawing.Size(326, 23);
            this.txtBoxLNameShipTo.TabIndex = 4;
            this.txtBoxLNameShipTo.TextChanged += new System.EventHandler(this.txtBoxLNameShipTo_TextChanged);
            // 
            // txtBoxCityShipTo
            // 
            this.txtBoxCityShipTo.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxCityShipTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxCityShipTo.Location = new System.Drawing.Point(106, 194);
            this.txtBoxCityShipTo.Name = "txtBoxCityShipTo";
            this.txtBoxCityShipTo.Size = new System.Drawing.Size(326, 23);
            this.txtBoxCityShipTo.TabIndex = 6;
            this.txtBoxCityShipTo.TextChanged += new System.EventHandler(this.txtBoxCityShipTo_TextChanged);
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Red;
            this.label10.Location = new System.Drawing.Point(38, 342);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(58, 18);
            this.label10.TabIndex = 195;
            this.label10.Text = "Phone";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBoxFaxShipTo
            // 
            this.txtBoxFaxShipTo.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxFaxShipTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxFaxShipTo.Location = new System.Drawing.Point(106, 378);
            this.txtBoxFaxShipTo.Name = "txtBoxFaxShipTo";
            this.txtBoxFaxShipTo.Size = new System.Drawing.Size(220, 23);
            this.txtBoxFaxShipTo.TabIndex = 11;
            this.txtBoxFaxShipTo.TextChanged += new System.EventHandler(this.txtBoxFaxShipTo_TextChanged);
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Red;
            this.label11.Location = new System.Drawing.Point(58, 194);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(38, 18);
            this.label11.TabIndex = 191;
            this.label11.Text = "City";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(19, 120);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(87, 18);
            this.label13.TabIndex = 188;
            this.label13.Text = "Last Name";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxCoNameShipTo
            // 
            this.textBoxCoNameShipTo.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxCoNameShipTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCoNameShipTo.Location = new System.Drawing.Point(106, 46);
            this.textBoxCoNameShipTo.Name = "textBoxCoNameShipTo";
            this.textBoxCoNameShipTo.Size = new System.Drawing.Size(326, 23);
            this.textBoxCoNameShipTo.TabIndex = 2;
            this.textBoxCoNameShipTo.TextChanged += new System.EventHandler(this.textBoxCoNameShipTo_TextChanged);
            // 
            // tabEstInfo
            // 
            this.tabEstInfo.BackColor = System.Drawing.SystemColors.Window;
            this.tabEstInfo.Controls.Add(this.txtBoxQuoteDescription);
            this.tabEstInfo.Controls.Add(this.lblQuoteDescription);
            this.tabEstInfo.Controls.Add(this.txtBoxQuoteName);
            this.tabEstInfo.Controls.Add(this.lblQuoteName);
            this.tabEstInfo.Controls.Add(this.txtBoxQuoteID);
            this.tabEstInfo.Controls.Add(this.lblQuoteID);
            this.tabEstInfo.Controls.Add(this.txtBoxEDate);
            this.tabEstInfo.Controls.Add(this.lblDateClose);
            this.tabEstInfo.Controls.Add(this.lblManQuote);
            this.tabEstInfo.Controls.Add(this.numericUpDownQuote);
            this.tabEstInfo.Controls.Add(this.lblQuote);
            this.tabEstInfo.Controls.Add(this.lblStatus);
            this.tabEstInfo.Controls.Add(this.cboStatus);
            this.tabEstInfo.Controls.Add(this.txtBoxMDate);
            this.tabEstInfo.Controls.Add(this.label17);
            this.tabEstInfo.Controls.Add(this.txtBoxCDate);
            this.tabEstInfo.Controls.Add(this.label15);
            this.tabEstInfo.Controls.Add(this.cboEstimator);
            this.tabEstInfo.Controls.Add(this.lblManNotes);
            this.tabEstInfo.Controls.Add(this.txtBoxNotes);
            this.tabEstInfo.Controls.Add(this.lblNotes);
            this.tabEstInfo.Controls.Add(this.lblManEstimator);
            this.tabEstInfo.Controls.Add(this.lblEstimator);
            this.tabEstInfo.ForeColor = System.Drawing.Color.Navy;
            this.tabEstInfo.Location = new System.Drawing.Point(4, 26);
            this.tabEstInfo.Name = "tabEstInfo";
            this.tabEstInfo.Size = new System.Drawing.Size(577, 486);
            this.tabEstInfo.TabIndex = 1;
            this.tabEstInfo.Text = "Estimator Information";
            // 
            // txtBoxQuoteDescription
            // 
            this.txtBoxQuoteDescription.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxQuoteDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxQuoteDescription.Location = new System.Drawing.Point(10, 83);
            this.txtBoxQuoteDescription.Multiline = true;
            this.txtBoxQuoteDescription.Name = "txtBoxQuoteDescription";
            this.txtBoxQuoteDescription.Size = new System.Drawing.Size(556, 65);
            this.txtBoxQuoteDescription.TabIndex = 3;
            this.txtBoxQuoteDescription.TextChanged += new System.EventHandler(this.txtBoxQuoteDescription_TextChanged);
            // 
            // lblQuoteDescription
            // 
            this.lblQuoteDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuoteDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblQuoteDescription.Location = new System.Drawing.Point(10, 65);
            this.lblQuoteDescription.Name = "lblQuoteDescription";
            this.lblQuoteDescription.Size = new System.Drawing.Size(124, 18);
            this.lblQuoteDescription.TabIndex = 225;
            this.lblQuoteDescription.Text = "Quote Description";
            this.lblQuoteDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtBoxQuoteName
            // 
            this.txtBoxQuoteName.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxQuoteName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxQuoteName.Location = new System.Drawing.Point(96, 37);
            this.txtBoxQuoteName.Name = "txtBoxQuoteName";
            this.txtBoxQuoteName.Size = new System.Drawing.Size(144, 23);
            this.txtBoxQuoteName.TabIndex = 1;
            this.txtBoxQuoteName.TextChanged += new System.EventHandler(this.txtBoxQuoteName_TextChanged);
            // 
            // lblQuoteName
            // 
            this.lblQuoteName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuoteName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblQuoteName.Location = new System.Drawing.Point(10, 37);
            this.lblQuoteName.Name = "lblQuoteName";
            this.lblQuoteName.Size = new System.Drawing.Size(86, 18);
            this.lblQuoteName.TabIndex = 223;
            this.lblQuoteName.Text = "Quote Name";
            this.lblQuoteName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtBoxQuoteID
            // 
            this.txtBoxQuoteID.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxQuoteID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxQuoteID.Location = new System.Drawing.Point(96, 9);
            this.txtBoxQuoteID.Name = "txtBoxQuoteID";
            this.txtBoxQuoteID.Size = new System.Drawing.Size(144, 23);
            this.txtBoxQuoteID.TabIndex = 0;
            this.txtBoxQuoteID.TextChanged += new System.EventHandler(this.txtBoxQuoteID_TextChanged);
            // 
            // lblQuoteID
            // 
            this.lblQuoteID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuoteID.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblQuoteID.Location = new System.Drawing.Point(10, 9);
            this.lblQuoteID.Name = "lblQuoteID";
            this.lblQuoteID.Size = new System.Drawing.Size(67, 19);
            this.lblQuoteID.TabIndex = 221;
            this.lblQuoteID.Text = "Quote ID";
            this.lblQuoteID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtBoxEDate
            // 
            this.txtBoxEDate.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxEDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxEDate.Location = new System.Drawing.Point(154, 212);
            this.txtBoxEDate.Name = "txtBoxEDate";
            this.txtBoxEDate.ReadOnly = true;
            this.txtBoxEDate.Size = new System.Drawing.Size(192, 23);
            this.txtBoxEDate.TabIndex = 219;
            this.txtBoxEDate.TabStop = false;
            // 
            // lblDateClose
            // 
            this.lblDateClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateClose.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDateClose.Location = new System.Drawing.Point(67, 212);
            this.lblDateClose.Name = "lblDateClose";
            this.lblDateClose.Size = new System.Drawing.Size(87, 19);
            this.lblDateClose.TabIndex = 218;
            this.lblDateClose.Text = "Expiry Date";
            this.lblDateClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericUpDownQuote
            // 
            this.numericUpDownQuote.BackColor = System.Drawing.SystemColors.Control;
            this.numericUpDownQuote.Location = new System.Drawing.Point(278, 185);
            this.numericUpDownQuote.Name = "numericUpDownQuote";
            this.numericUpDownQuote.Size = new System.Drawing.Size(68, 23);
            this.numericUpDownQuote.TabIndex = 5;
            this.numericUpDownQuote.ValueChanged += new System.EventHandler(this.numericUpDownQuote_ValueChanged);
            this.numericUpDownQuote.Leave += new System.EventHandler(this.numericUpDownQuote_Leave);
            // 
            // lblQuote
            // 
            this.lblQuote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblQuote.Location = new System.Drawing.Point(144, 185);
            this.lblQuote.Name = "lblQuote";
            this.lblQuote.Size = new System.Drawing.Size(134, 18);
            this.lblQuote.TabIndex = 216;
            this.lblQuote.Text = "Quote Length (Days)";
            this.lblQuote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStatus.Location = new System.Drawing.Point(106, 157);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(48, 18);
            this.lblStatus.TabIndex = 213;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboStatus
            // 
            this.cboStatus.BackColor = System.Drawing.SystemColors.Control;
            this.cboStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboStatus.Items.AddRange(new object[] {
            "NA",
            "Pending",
            "Active",
            "Expired",
            "Complete"});
            this.cboStatus.Location = new System.Drawing.Point(154, 157);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Size = new System.Drawing.Size(192, 25);
            this.cboStatus.TabIndex = 4;
            this.cboStatus.SelectedIndexChanged += new System.EventHandler(this.cboStatus_SelectedIndexChanged);
            // 
            // txtBoxMDate
            // 
            this.txtBoxMDate.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxMDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxMDate.Location = new System.Drawing.Point(374, 37);
            this.txtBoxMDate.Name = "txtBoxMDate";
            this.txtBoxMDate.ReadOnly = true;
            this.txtBoxMDate.Size = new System.Drawing.Size(192, 23);
            this.txtBoxMDate.TabIndex = 210;
            this.txtBoxMDate.TabStop = false;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Location = new System.Drawing.Point(259, 37);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(115, 18);
            this.label17.TabIndex = 211;
            this.label17.Text = "Modification Date";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBoxCDate
            // 
            this.txtBoxCDate.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxCDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxCDate.Location = new System.Drawing.Point(374, 9);
            this.txtBoxCDate.Name = "txtBoxCDate";
            this.txtBoxCDate.ReadOnly = true;
            this.txtBoxCDate.Size = new System.Drawing.Size(192, 23);
            this.txtBoxCDate.TabIndex = 208;
            this.txtBoxCDate.TabStop = false;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Location = new System.Drawing.Point(278, 9);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(96, 19);
            this.label15.TabIndex = 209;
            this.label15.Text = "Creation Date";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboEstimator
            // 
            this.cboEstimator.BackColor = System.Drawing.SystemColors.Control;
            this.cboEstimator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboEstimator.Location = new System.Drawing.Point(86, 249);
            this.cboEstimator.Name = "cboEstimator";
            this.cboEstimator.Size = new System.Drawing.Size(480, 25);
            this.cboEstimator.TabIndex = 6;
            this.cboEstimator.SelectedIndexChanged += new System.EventHandler(this.cboEstimator_SelectedIndexChanged);
            this.cboEstimator.TextChanged += new System.EventHandler(this.cboEstimator_TextChanged);
            // 
            // lblManNotes
            // 
            this.lblManNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManNotes.ForeColor = System.Drawing.Color.Navy;
            this.lblManNotes.Location = new System.Drawing.Point(10, 277);
            this.lblManNotes.Name = "lblManNotes";
            this.lblManNotes.Size = new System.Drawing.Size(9, 18);
            this.lblManNotes.TabIndex = 186;
            this.lblManNotes.Text = "*";
            this.lblManNotes.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManNotes.Visible = false;
            // 
            // txtBoxNotes
            // 
            this.txtBoxNotes.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxNotes.Location = new System.Drawing.Point(10, 295);
            this.txtBoxNotes.Multiline = true;
            this.txtBoxNotes.Name = "txtBoxNotes";
            this.txtBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBoxNotes.Size = new System.Drawing.Size(556, 171);
            this.txtBoxNotes.TabIndex = 7;
            this.txtBoxNotes.TextChanged += new System.EventHandler(this.txtBoxNotes_TextChanged);
            // 
            // lblNotes
            // 
            this.lblNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNotes.Location = new System.Drawing.Point(29, 277);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(57, 18);
            this.lblNotes.TabIndex = 184;
            this.lblNotes.Text = "Notes";
            this.lblNotes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblManEstimator
            // 
            this.lblManEstimator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManEstimator.ForeColor = System.Drawing.Color.Navy;
            this.lblManEstimator.Location = new System.Drawing.Point(10, 249);
            this.lblManEstimator.Name = "lblManEstimator";
            this.lblManEstimator.Size = new System.Drawing.Size(9, 19);
            this.lblManEstimator.TabIndex = 180;
            this.lblManEstimator.Text = "*";
            this.lblManEstimator.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManEstimator.Visible = false;
            // 
            // lblEstimator
            // 
            this.lblEstimator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEstimator.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEstimator.Location = new System.Drawing.Point(19, 249);
            this.lblEstimator.Name = "lblEstimator";
            this.lblEstimator.Size = new System.Drawing.Size(67, 19);
            this.lblEstimator.TabIndex = 179;
            this.lblEstimator.Text = "Estimator";
            this.lblEstimator.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabMiscInfo
            // 
            this.tabMiscInfo.BackColor = System.Drawing.SystemColors.Window;
            this.tabMiscInfo.Controls.Add(this.dateTimePickDelivery);
            this.tabMiscInfo.Controls.Add(this.dateTimePickOrder);
            this.tabMiscInfo.Controls.Add(this.dateTimePickInvoice);
            this.tabMiscInfo.Controls.Add(this.lblDateDeliver);
            this.tabMiscInfo.Controls.Add(this.lblDateOrder);
            this.tabMiscInfo.Controls.Add(this.lblDateInvoice);
            this.tabMiscInfo.Controls.Add(this.txtBoxOrder);
            this.tabMiscInfo.Controls.Add(this.lblOrder);
            this.tabMiscInfo.Controls.Add(this.txtBoxInvoice);
            this.tabMiscInfo.Controls.Add(this.lblInvoice);
            this.tabMiscInfo.Controls.Add(this.lblManPO);
            this.tabMiscInfo.Controls.Add(this.txtBoxPO);
            this.tabMiscInfo.Controls.Add(this.lblPO);
            this.tabMiscInfo.Location = new System.Drawing.Point(4, 26);
            this.tabMiscInfo.Name = "tabMiscInfo";
            this.tabMiscInfo.Size = new System.Drawing.Size(577, 486);
            this.tabMiscInfo.TabIndex = 3;
            this.tabMiscInfo.Text = "Miscellaneous";
            // 
            // dateTimePickDelivery
            // 
            this.dateTimePickDelivery.CalendarMonthBackground = System.Drawing.SystemColors.Control;
            this.dateTimePickDelivery.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimePickDelivery.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickDelivery.Location = new System.Drawing.Point(163, 111);
            this.dateTimePickDelivery.Name = "dateTimePickDelivery";
            this.dateTimePickDelivery.Size = new System.Drawing.Size(192, 23);
            this.dateTimePickDelivery.TabIndex = 8;
            this.dateTimePickDelivery.ValueChanged += new System.EventHandler(this.dateTimePickDelivery_ValueChanged);
            // 
            // dateTimePickOrder
            // 
            this.dateTimePickOrder.CalendarMonthBackground = System.Drawing.SystemColors.Control;
            this.dateTimePickOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimePickOrder.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickOrder.Location = new System.Drawing.Point(355, 65);
            this.dateTimePickOrder.Name = "dateTimePickOrder";
            this.dateTimePickOrder.Size = new System.Drawing.Size(192, 23);
            this.dateTimePickOrder.TabIndex = 4;
            this.dateTimePickOrder.ValueChanged += new System.EventHandler(this.dateTimePickOrder_ValueChanged);
            // 
            // dateTimePickInvoice
            // 
            this.dateTimePickInvoice.CalendarMonthBackground = System.Drawing.SystemColors.Control;
            this.dateTimePickInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimePickInvoice.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickInvoice.Location = new System.Drawing.Point(355, 37);
            this.dateTimePickInvoice.Name = "dateTimePickInvoice";
            this.dateTimePickInvoice.Size = new System.Drawing.Size(192, 23);
            this.dateTimePickInvoice.TabIndex = 2;
            this.dateTimePickInvoice.ValueChanged += new System.EventHandler(this.dateTimePickInvoice_ValueChanged);
            // 
            // lblDateDeliver
            // 
            this.lblDateDeliver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateDeliver.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDateDeliver.Location = new System.Drawing.Point(48, 111);
            this.lblDateDeliver.Name = "lblDateDeliver";
            this.lblDateDeliver.Size = new System.Drawing.Size(115, 18);
            this.lblDateDeliver.TabIndex = 203;
            this.lblDateDeliver.Text = "Delivery Date";
            this.lblDateDeliver.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDateOrder
            // 
            this.lblDateOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDateOrder.Location = new System.Drawing.Point(307, 65);
            this.lblDateOrder.Name = "lblDateOrder";
            this.lblDateOrder.Size = new System.Drawing.Size(39, 18);
            this.lblDateOrder.TabIndex = 197;
            this.lblDateOrder.Text = "Date";
            this.lblDateOrder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDateInvoice
            // 
            this.lblDateInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateInvoice.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDateInvoice.Location = new System.Drawing.Point(307, 37);
            this.lblDateInvoice.Name = "lblDateInvoice";
            this.lblDateInvoice.Size = new System.Drawing.Size(39, 18);
            this.lblDateInvoice.TabIndex = 195;
            this.lblDateInvoice.Text = "Date";
            this.lblDateInvoice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBoxOrder
            // 
            this.txtBoxOrder.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxOrder.Location = new System.Drawing.Point(163, 65);
            this.txtBoxOrder.Name = "txtBoxOrder";
            this.txtBoxOrder.Size = new System.Drawing.Size(120, 23);
            this.txtBoxOrder.TabIndex = 3;
            this.txtBoxOrder.TextChanged += new System.EventHandler(this.txtBoxOrder_TextChanged);
            // 
            // lblOrder
            // 
            this.lblOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOrder.Location = new System.Drawing.Point(48, 65);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(115, 18);
            this.lblOrder.TabIndex = 192;
            this.lblOrder.Text = "Order#";
            this.lblOrder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBoxInvoice
            // 
            this.txtBoxInvoice.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxInvoice.Location = new System.Drawing.Point(163, 37);
            this.txtBoxInvoice.Name = "txtBoxInvoice";
            this.txtBoxInvoice.Size = new System.Drawing.Size(120, 23);
            this.txtBoxInvoice.TabIndex = 1;
            this.txtBoxInvoice.TextChanged += new System.EventHandler(this.txtBoxInvoice_TextChanged);
            // 
            // lblInvoice
            // 
            this.lblInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInvoice.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblInvoice.Location = new System.Drawing.Point(48, 37);
            this.lblInvoice.Name = "lblInvoice";
            this.lblInvoice.Size = new System.Drawing.Size(115, 18);
            this.lblInvoice.TabIndex = 189;
            this.lblInvoice.Text = "Invoice#";
            this.lblInvoice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblManPO
            // 
            this.lblManPO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManPO.ForeColor = System.Drawing.Color.Navy;
            this.lblManPO.Location = new System.Drawing.Point(10, 9);
            this.lblManPO.Name = "lblManPO";
            this.lblManPO.Size = new System.Drawing.Size(9, 19);
            this.lblManPO.TabIndex = 186;
            this.lblManPO.Text = "*";
            this.lblManPO.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManPO.Visible = false;
            // 
            // txtBoxPO
            // 
            this.txtBoxPO.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxPO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxPO.Location = new System.Drawing.Point(163, 9);
            this.txtBoxPO.Name = "txtBoxPO";
            this.txtBoxPO.Size = new System.Drawing.Size(120, 23);
            this.txtBoxPO.TabIndex = 0;
            this.txtBoxPO.TextChanged += new System.EventHandler(this.txtBoxPO_TextChanged);
            // 
            // lblPO
            // 
            this.lblPO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPO.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPO.Location = new System.Drawing.Point(48, 9);
            this.lblPO.Name = "lblPO";
            this.lblPO.Size = new System.Drawing.Size(115, 19);
            this.lblPO.TabIndex = 184;
            this.lblPO.Text = "Purchase Order#";
            this.lblPO.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.tsLabel1,
            this.tsBtnSave});
            this.statusStrip1.Location = new System.Drawing.Point(0, 547);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(612, 26);
            this.statusStrip1.TabIndex = 176;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsBtnClose
            // 
            this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnClose.ForeColor = System.Drawing.Color.Red;
            this.tsBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnClose.Image")));
            this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnClose.Name = "tsBtnClose";
            this.tsBtnClose.ShowDropDownArrow = false;
            this.tsBtnClose.Size = new System.Drawing.Size(49, 24);
            this.tsBtnClose.Text = "Close";
            this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
            // 
            // tsLabel1
            // 
            this.tsLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsLabel1.Margin = new System.Windows.Forms.Padding(25, 3, 0, 2);
            this.tsLabel1.Name = "tsLabel1";
            this.tsLabel1.Size = new System.Drawing.Size(171, 21);
            this.tsLabel1.Text = "* Denotes Mandatory Field";
            // 
            // tsBtnSave
            // 
            this.tsBtnSave.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsBtnSave.ForeColor = System.Drawing.Color.Blue;
            this.tsBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnSave.Margin = new System.Windows.Forms.Padding(200, 2, 0, 0);
            this.tsBtnSave.Name = "tsBtnSave";
            this.tsBtnSave.ShowDropDownArrow = false;
            this.tsBtnSave.Size = new System.Drawing.Size(45, 24);
            this.tsBtnSave.Text = "Save";
            this.tsBtnSave.ToolTipText = "Saves Customer info to dBase";
            this.tsBtnSave.Click += new System.EventHandler(this.tsBtnSave_Click);
            // 
            // lblManQuote
            // 
            this.lblManQuote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManQuote.ForeColor = System.Drawing.Color.Navy;
            this.lblManQuote.Location = new System.Drawing.Point(134, 185);
            this.lblManQuote.Name = "lblManQuote";
            this.lblManQuote.Size = new System.Drawing.Size(10, 18);
            this.lblManQuote.TabIndex = 217;
            this.lblManQuote.Text = "*";
            this.lblManQuote.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblManQuote.Visible = false;
            // 
            // frmCustInfo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(612, 573);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabCustInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Customer Information";
            this.Load += new System.EventHandler(this.frmCustInfo_Load);
            this.tabCustInfo.ResumeLayout(false);
            this.tabSoldTo.ResumeLayout(false);
            this.tabSoldTo.PerformLayout();
            this.tabShipTo.ResumeLayout(false);
            this.tabShipTo.PerformLayout();
            this.tabEstInfo.ResumeLayout(false);
            this.tabEstInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQuote)).EndInit();
            this.tabMiscInfo.ResumeLayout(false);
            this.tabMiscInfo.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs the start-up steps in an order that matters: path, then tables, then data, then
        /// combo items, then control values, then flag reset.
        /// </summary>
        private void frmCustInfo_Load(
            object sender,
            System.EventArgs e)
        {
            // Must run first, since Populate_Countries, Populate_Estimators and Populate_States
            // build their file paths from m_strPath_Data.
            SetPaths();
            // Tables must exist before the loaders call Rows.Clear on them; a missing table
            // returns null from Tables[name], and the resulting exception would only be reported
            // by their catch blocks.
            CreateTables();
            // On a freshly built form the text boxes are already empty, so these blank assignments
            // raise no TextChanged and leave objQuote as the caller passed it.
            ClearMembers();
            Populate();
            Populate_Countries();
            Populate_Estimators();
            Populate_States();
            // Combo items are added before populateControls, so setting a combo's Text there can
            // match an entry, and a state selection can load its county list before the county is
            // set.
            this.populateCboboxs();
            // Copying the quote into the controls fires the edit handlers, which write the same
            // values back and set orderModifiedYN.
            this.populateControls();
            // Runs last partly because it resets orderModifiedYN to false, so loading alone does
            // not count as an edit.
            this.MarkMandatoryFields();
            // The form opens on tab 0 (SoldTo), one of the two tabs where saving applies.
            this.tsBtnSave.Visible = true;
            return;
        }

        private void tsBtnClose_Click(
            object sender,
            System.EventArgs e)
        {
            // Closes without saving a customer record; any edits already sit in objQuote through
            // the change handlers.
            this.Close();
            return;
        }

        private void btnSelectCustomer1_Click(
            object sender,
            System.EventArgs e)
        {
            // true lets the chosen customer's price level reprice the quote; only the SoldTo
            // button does this.
            this.displayCustomerList(true);
            return;
        }

        private void btnSelectCustomer2_Click(
            object sender,
            System.EventArgs e)
        {
            // false fills the ShipTo fields from the chosen customer without touching prices.
            this.displayCustomerList(false);
            return;
        }

        private void tsBtnSave_Click(
            object sender,
            System.EventArgs e)
        {
            // Saves the address on whichever tab is selected, either SoldTo or ShipTo.
            this.Save_CustomerRecord();
            return;
        }

        private void textBoxCoName_TextChanged(
            object sender,
            System.EventArgs e)
        {
            // Like every edit handler below, this copies the control value into the matching quote
            // property unchecked and marks the quote as modified.
            this.objQuote.QuoteSoldToCompanyName = this.textBoxCoName.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxFName_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteSoldToFirstName = this.txtBoxFName.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxLName_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteSoldToLastName = this.txtBoxLName.Text;
            this.orderModifiedYN = true;
        }

        private void textBoxAddress_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteSoldToAddress = this.textBoxAddress.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxCity_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteSoldToCity = this.txtBoxCity.Text;
            this.orderModifiedYN = true;
        }

        private void cboBoxState_SelectedIndexChanged(
            object sender,
            System.EventArgs e)
        {
            // Order matters: the state is stored first, then the county list is rebuilt for it
            // (which clears any county), then the state's tax rate is checked.
            this.objQuote.QuoteSoldToState = this.cboBoxState.Text;
            this.populateCbo_StateCounties();
            this.CheckForTaxRate(true);
            this.orderModifiedYN = true;
            return;
        }

        private void cboCounty_SelectedIndexChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteSoldToCounty = this.cboCounty.Text;
            // false sends CheckForTaxRate down its county path, which looks up the rate for this
            // county within the selected state.
            this.CheckForTaxRate(false);
            this.orderModifiedYN = true;
            return;
        }

        private void txtBoxZip_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteSoldToZip = this.txtBoxZip.Text;
            this.orderModifiedYN = true;
        }

        private void cboBoxCountry_SelectedIndexChanged(
            object sender,
            System.EventArgs e)
        {
            // The country reaches the quote only through SelectedIndexChanged, so it is stored
            // when a list entry is selected.
            this.objQuote.QuoteSoldToCountry = this.cboBoxCountry.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxPhone_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteSoldToPhone = this.txtBoxPhone.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxFax_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteSoldToFax = this.txtBoxFax.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxEmail_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteSoldToEmail = this.txtBoxEmail.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxPO_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuotePO = this.txtBoxPO.Text;
            this.orderModifiedYN = true;
        }

        private void numericUpDownQuote_ValueChanged(
            object sender,
            System.EventArgs e)
        {
            // The value is truncated to whole days. The quote then recomputes its expiry date,
            // which is shown in the read-only expiry box.
            this.objQuote.QuoteValidationLength = (int)this.numericUpDownQuote.Value;
            this.objQuote.QuoteExpiryDate = this.objQuote.calculateQuoteExpiryDate();
            this.txtBoxEDate.Text = this.objQuote.QuoteExpiryDate;
            this.orderModifiedYN = true;
        }

        private void numericUpDownQuote_Leave(
            object sender,
            System.EventArgs e)
        {
            // Repeats the ValueChanged work when focus leaves the spinner, so the stored length
            // and expiry match what is shown.
            this.objQuote.QuoteValidationLength = (int)this.numericUpDownQuote.Value;
            this.objQuote.QuoteExpiryDate = this.objQuote.calculateQuoteExpiryDate();
            this.txtBoxEDate.Text = this.objQuote.QuoteExpiryDate;
            this.orderModifiedYN = true;
        }

        private void txtBoxNotes_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteEstimatorNotes = this.txtBoxNotes.Text;
            this.orderModifiedYN = true;
        }

        private void cboEstimator_SelectedIndexChanged(
            object sender,
            System.EventArgs e)
        {
            // Stores the name when a list entry is picked; the TextChanged handler below also
            // covers names typed freely.
            this.objQuote.QuoteEstimatorName = this.cboEstimator.Text;
            this.orderModifiedYN = true;
        }

        private void cboEstimator_TextChanged(
            object sender,
            System.EventArgs e)
        {
            // Keeps the quote in step with typed text that matches no list entry.
            this.objQuote.QuoteEstimatorName = this.cboEstimator.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxCustID_TextChanged(
            object sender,
            System.EventArgs e)
        {
            // Only records the ID. Matching it against known customers waits until the box loses
            // focus.
            this.objQuote.QuoteSoldToCustomerID = this.txtBoxCustID.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxCustID_Leave(
            object sender,
            System.EventArgs e)
        {
            // Leaving the Account ID box either loads a known customer or, for an unknown ID,
            // offers to blank the sold-to fields.
            bool foundYN = false;
            DialogResult dlgResult;

            // Checks only the in-memory tblCustomer copy loaded by Populate, not the database.
            foundYN = this.checkForExistingCustID();
            if (foundYN == true)
            {
                // Fills the fields of the currently selected tab, which is SoldTo while this box
                // has focus.
                this.populateCustInfoControls(this.txtBoxCustID.Text);
                return;
            }
            // An unknown or empty ID with some sold-to text already present triggers the prompt;
            // with all fields blank, nothing happens.
            foundYN = this.CheckSoldToData();
            if (foundYN == true)
            {
                m_strMsg = "Clear existing Data ?";
                m_strMsg += "\n\nPress OK to Clear";
                m_strMsg += "\nPress Cancel to keep existing Data";
                dlgResult = MessageBox.Show(
                     m_strMsg,
                     "Clear Data",
                     MessageBoxButtons.OKCancel,
                     MessageBoxIcon.Question);
                // Cancel keeps the typed fields along with the new, unmatched ID.
                if (dlgResult == DialogResult.OK)
                    this.ClearSoldToControls();
            }
            return;
        }

        private void btnCustInfoDuplicate_Click(
          object sender,
          System.EventArgs e)
        {
            try
            {
                // Each assignment fires the matching ShipTo handler, so the quote's ship-to
                // properties follow. County is not copied, since the ShipTo tab has no county
                // control.
                this.txtBoxCustIDShipTo.Text = this.txtBoxCustID.Text;
                this.textBoxCoNameShipTo.Text = this.textBoxCoName.Text;
                this.txtBoxFNameShipTo.Text = this.txtBoxFName.Text;
                this.txtBoxLNameShipTo.Text = this.txtBoxLName.Text;
                this.textBoxAddressShipTo.Text = this.textBoxAddress.Text;
                this.txtBoxCityShipTo.Text = this.txtBoxCity.Text;
                // Combo values are copied as text. State and country reach the quote only through
                // their SelectedIndexChanged handlers.
                this.cboBoxStateShipTo.Text = this.cboBoxState.Text;
                this.txtBoxZipShipTo.Text = this.txtBoxZip.Text;
                this.cboBoxCountryShipTo.Text = this.cboBoxCountry.Text;
                this.txtBoxPhoneShipTo.Text = this.txtBoxPhone.Text;
                this.txtBoxFaxShipTo.Text = this.txtBoxFax.Text;
                this.txtBoxEmailShipTo.Text = this.txtBoxEmail.Text;
                // Set explicitly so the copy counts as an edit even where no handler fired.
                this.orderModifiedYN = true;
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(
                    ex.Message, "F_Customer:btnCustInfoDuplicate_Click()",
                    true,
                    true);
            }
            return;
        }

        private void txtBoxCustIDShipTo_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteShipToCustomerID = this.txtBoxCustIDShipTo.Text;
            this.orderModifiedYN = true;
        }

        /// <summary>
        /// Intentionally empty: no customer lookup or clear prompt for the ship-to ID.
        /// </summary>
        private void txtBoxCustIDShipTo_Leave(
          object sender,
          System.EventArgs e)
        {
            // Check for an existing customer will not prompt for shipto Customers
            return;
        }

        private void textBoxCoNameShipTo_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteShipToCompanyName = this.textBoxCoNameShipTo.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxFNameShipTo_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteShipToFirstName = this.txtBoxFNameShipTo.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxLNameShipTo_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteShipToLastName = this.txtBoxLNameShipTo.Text;
            this.orderModifiedYN = true;
        }

        private void textBoxAddressShipTo_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteShipToAddress = this.textBoxAddressShipTo.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxCityShipTo_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteShipToCity = this.txtBoxCityShipTo.Text;
            this.orderModifiedYN = true;
        }

        private void cboBoxStateShipTo_SelectedIndexChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteShipToState = this.cboBoxStateShipTo.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxZipShipTo_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteShipToZip = this.txtBoxZipShipTo.Text;
            this.orderModifiedYN = true;
        }

        private void cboBoxCountryShipTo_SelectedIndexChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteShipToCountry = this.cboBoxCountryShipTo.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxPhoneShipTo_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteShipToPhone = this.txtBoxPhoneShipTo.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxFaxShipTo_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteShipToFax = this.txtBoxFaxShipTo.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxEmailShipTo_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteShipToEmail = this.txtBoxEmailShipTo.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxOrder_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteOrderNum = this.txtBoxOrder.Text;
            this.orderModifiedYN = true;
        }

        private void dateTimePickOrder_ValueChanged(
            object sender,
            System.EventArgs e)
        {
            // Dates are stored as short date strings in the current culture, and populateControls
            // parses them back with DateTime.Parse.
            this.objQuote.QuoteOrderDate = this.dateTimePickOrder.Value.ToShortDateString();
            this.orderModifiedYN = true;
        }

        private void txtBoxInvoice_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteInvoiceNum = this.txtBoxInvoice.Text;
            this.orderModifiedYN = true;
        }

        private void dateTimePickInvoice_ValueChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteInvoiceDate = this.dateTimePickInvoice.Value.ToShortDateString();
            this.orderModifiedYN = true;
        }

        private void cboStatus_SelectedIndexChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteStatus = this.cboStatus.Text;
            this.orderModifiedYN = true;
        }

        private void dateTimePickDelivery_ValueChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.QuoteDeliveryDate = this.dateTimePickDelivery.Value.ToShortDateString();
            this.orderModifiedYN = true;
        }

        private void txtBoxQuoteID_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.Quote_ID = this.txtBoxQuoteID.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxQuoteName_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.Quote_Name = this.txtBoxQuoteName.Text;
            this.orderModifiedYN = true;
        }

        private void txtBoxQuoteDescription_TextChanged(
            object sender,
            System.EventArgs e)
        {
            this.objQuote.Quote_Description = this.txtBoxQuoteDescription.Text;
            this.orderModifiedYN = true;
        }

        private void tabCustInfo_SelectedIndexChanged(
            object sender,
            System.EventArgs e)
        {
            try
            {
                // Save_CustomerRecord reads its fields from the selected tab, so the button is
                // offered only on SoldTo (0) and ShipTo (1).
                switch (this.tabCustInfo.SelectedIndex)
                {
                    case 0:
                    case 1:
                        this.tsBtnSave.Visible = true;
                        break;
                    default:
                        this.tsBtnSave.Visible = false;
                        break;
                }
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:tCI SIC", true, true);
            }
            return;
        }

        /// <summary>
        /// Returns true when the typed Account ID matches a row in the in-memory tblCustomer. An
        /// empty ID, or an error (which is reported), returns false.
        /// </summary>
        private bool checkForExistingCustID()
        {
            bool foundYN = false;
            string strCustID = "";
            string strTable = "tblCustomer";

            try
            {
                strCustID = this.txtBoxCustID.Text;
                if (!string.IsNullOrEmpty(strCustID))
                {
                    // Single quotes are doubled for DataTable expression syntax; for example,
                    // O'Neil becomes CustID = 'O''Neil'.
                    m_strExpr = "CustID = '" + strCustID.Replace("'", "''") + "'";
                    DataRow[] foundRows = m_objData.Tables[strTable].Select(m_strExpr);
                    if (foundRows.Length > 0)
                        foundYN = true;
                }
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:CC", true, true);
            }
            return foundYN;
        }

        /// <summary>
        /// Warns when the chosen state (StateYN true) or county (false) has no positive rate, but
        /// only if one of the three tax methods uses the matching list. It displays a message and
        /// changes nothing.
        /// </summary>
        private void CheckForTaxRate(bool StateYN)
        {
            int stateID = 0;
            double taxRate = 0;
            string strName = "";
            DataRow[] foundRows;

            try
            {
                if (StateYN)
                {
                    // Returns early with no state entries, which happens before populateCboboxs
                    // has run.
                    if (this.cboBoxState.Items.Count == 0)
                        return;
                    // The literal "use State List" must match the option text held in objData
                    // exactly.
                    if (objData.strTax1Method == "use State List" ||
                        objData.strTax2Method == "use State List" ||
                        objData.strTax3Method == "use State List")
                    {
                        strName = this.cboBoxState.Text;
                        m_strExpr = "Ticker = '" + strName.Replace("'", "''") + "'";
                        foundRows = m_objData.Tables["tblStateTaxes"].Select(m_strExpr);
                        // Column 3 is TaxRate. If several rows share the ticker, the last one
                        // wins; no match leaves taxRate at 0 and triggers the warning.
                        foreach (DataRow row in foundRows)
                            taxRate = (double)row[3];
                        if (taxRate == 0)
                        {
                            m_strMsg = "The SoldTo State has a 0 Tax Rate !\nState Taxes cannot be applied. See State Tax list in options.";
                            MessageBox.Show(
                                m_strMsg,
                                "Select State",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                        }
                    }
                }
                else
                {
                    if (this.cboCounty.Items.Count == 0)
                        return;
                    if (objData.strTax1Method == "use County List" ||
                        objData.strTax2Method == "use County List" ||
                        objData.strTax3Method == "use County List")
                    {
                        // A county is found by its state's UID and its own name, so the state's
                        // Ticker is resolved to a UID first. An unmatched state leaves stateID at
                        // 0.
                        strName = this.cboBoxState.Text;
                        m_strExpr = "Ticker = '" + strName.Replace("'", "''") + "'";
                        foundRows = m_objData.Tables["tblStateTaxes"].Select(m_strExpr);
                        foreach (DataRow row in foundRows)
                            stateID = (int)row[0];
                        strName = this.cboCounty.Text;
                        // For example, stateID 5 and county "Kent" give StateID = 5 AND Name =
                        // 'Kent'.
                        m_strExpr = "StateID = " + stateID + " AND Name = '" + strName.Replace("'", "''") + "'";
                        foundRows = m_objData.Tables["tblStateCountyTaxes"].Select(m_strExpr);
                        foreach (DataRow row in foundRows)
                            taxRate = (double)row[3];
                        if (taxRate == 0)
                        {
                            m_strMsg = "The SoldTo State County has a 0 Tax Rate !\nCounty Taxes cannot be applied. See County Tax list in options.";
                            MessageBox.Show(
                                m_strMsg,
                                "Select State County",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:TRate", true, true);
            }
            return;
        }

        /// <summary>
        /// Returns true if any sold-to text box has content. CustID and the state, county and
        /// country combos are not considered.
        /// </summary>
        private bool CheckSoldToData()
        {
            try
            {
                if (this.txtBoxFName.Text.Length > 0 ||
                    this.txtBoxLName.Text.Length > 0 ||
                    this.textBoxCoName.Text.Length > 0 ||
                    this.textBoxAddress.Text.Length > 0 ||
                    this.txtBoxCity.Text.Length > 0 ||
                    this.txtBoxZip.Text.Length > 0 ||
                    this.txtBoxPhone.Text.Length > 0 ||
                    this.txtBoxFax.Text.Length > 0 ||
                    this.txtBoxEmail.Text.Length > 0)
                    return true;
                return false;
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:Check STC", true, true);
                // An error is treated as data present, which leads txtBoxCustID_Leave to ask
                // before clearing.
                return true;
            }
        }

        /// <summary>
        /// Blanks the main text fields and resets orderModifiedYN. Combos, dates and ship-to fields
        /// are left unchanged.
        /// </summary>
        private void ClearMembers()
        {
            this.txtBoxCustID.Text = "";
            this.textBoxCoName.Text = "";
            this.txtBoxFName.Text = "";
            this.txtBoxLName.Text = "";
            this.textBoxAddress.Text = "";
            this.txtBoxCity.Text = "";
            this.txtBoxZip.Text = "";
            this.txtBoxPhone.Text = "";
            this.txtBoxFax.Text = "";
            this.txtBoxEmail.Text = "";
            this.txtBoxPO.Text = "";
            this.txtBoxNotes.Text = "";
            this.txtBoxOrder.Text = "";
            this.txtBoxInvoice.Text = "";
            this.statusStrip1.Refresh();
            this.orderModifiedYN = false;
            return;
        }

        /// <summary>
        /// Blanks the sold-to fields but keeps the Account ID. Each cleared control's handler
        /// writes the blank value into objQuote.
        /// </summary>
        private void ClearSoldToControls()
        {
            try
            {
                this.textBoxCoName.Text = "";
                this.txtBoxFName.Text = "";
                this.txtBoxLName.Text = "";
                this.textBoxAddress.Text = "";
                this.txtBoxCity.Text = "";
                this.txtBoxZip.Text = "";
                this.txtBoxPhone.Text = "";
                this.txtBoxFax.Text = "";
                this.txtBoxEmail.Text = "";
                this.cboBoxCountry.SelectedIndex = -1;
                this.cboBoxState.SelectedIndex = -1;
                // Clearing the state first fires its handler, which rebuilds and empties the
                // county list before the county selection is cleared.
                this.cboCounty.SelectedIndex = -1;
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:CSTC", true, true);
            }
            return;
        }

        /// <summary>
        /// Defines the in-memory tables. Only missing tables are added, so repeated calls leave
        /// existing tables and rows in place. Code elsewhere reads columns by position: tblCustomer
        /// 13 is PriceLevelID; tblStateTaxes 0, 1 and 3 are UID, Ticker and TaxRate;
        /// tblStateCountyTaxes 2 and 3 are Name and TaxRate.
        /// </summary>
        private void CreateTables()
        {
            DataTable objTable;

            try
            {
                if (m_objData.Tables["tblCountries"] == null)
                {
                    objTable = new DataTable("tblCountries");
                    objTable.Columns.Add(new DataColumn("Name", typeof(string)));
                    objTable.Columns.Add(new DataColumn("ShortName", typeof(string)));
                    m_objData.Tables.Add(objTable);
                }
                if (m_objData.Tables["tblCustomer"] == null)
                {
                    objTable = new DataTable("tblCustomer");
                    objTable.Columns.Add(new DataColumn("CustID", typeof(string)));
                    objTable.Columns.Add(new DataColumn("CompanyName", typeof(string)));
                    objTable.Columns.Add(new DataColumn("FirstName", typeof(string)));
                    objTable.Columns.Add(new DataColumn("LastName", typeof(string)));
                    objTable.Columns.Add(new DataColumn("Address", typeof(string)));
                    objTable.Columns.Add(new DataColumn("City", typeof(string)));
                    objTable.Columns.Add(new DataColumn("State", typeof(string)));
                    objTable.Columns.Add(new DataColumn("Zip", typeof(string)));
                    objTable.Columns.Add(new DataColumn("Country", typeof(string)));
                    objTable.Columns.Add(new DataColumn("Phone", typeof(string)));
                    objTable.Columns.Add(new DataColumn("Fax", typeof(string)));
                    objTable.Columns.Add(new DataColumn("Cellular", typeof(string)));
                    objTable.Columns.Add(new DataColumn("EMail", typeof(string)));
                    objTable.Columns.Add(new DataColumn("PriceLevelID", typeof(int)));
                    m_objData.Tables.Add(objTable);
                }
                if (m_objData.Tables["tblEstimators"] == null)
                {
                    objTable = new DataTable("tblEstimators");
                    objTable.Columns.Add(new DataColumn("Name", typeof(string)));
                    m_objData.Tables.Add(objTable);
                }
                if (m_objData.Tables["tblStateTaxes"] == null)
                {
                    objTable = new DataTable("tblStateTaxes");
                    objTable.Columns.Add(new DataColumn("UID", typeof(int)));
                    objTable.Columns.Add(new DataColumn("Ticker", typeof(string)));
                    objTable.Columns.Add(new DataColumn("Name", typeof(string)));
                    objTable.Columns.Add(new DataColumn("TaxRate", typeof(double)));
                    m_objData.Tables.Add(objTable);
                }
                if (m_objData.Tables["tblStateCountyTaxes"] == null)
                {
                    objTable = new DataTable("tblStateCountyTaxes");
                    objTable.Columns.Add(new DataColumn("UID", typeof(int)));
                    objTable.Columns.Add(new DataColumn("StateID", typeof(int)));
                    objTable.Columns.Add(new DataColumn("Name", typeof(string)));
                    objTable.Columns.Add(new DataColumn("TaxRate", typeof(double)));
                    objTable.Columns.Add(new DataColumn("StateTicker", typeof(string)));
                    m_objData.Tables.Add(objTable);
                }
                if (m_objData.Tables["tblStates"] == null)
                {
                    objTable = new DataTable("tblStates");
                    objTable.Columns.Add(new DataColumn("Name", typeof(string)));
                    objTable.Columns.Add(new DataColumn("ShortName", typeof(string)));
                    m_objData.Tables.Add(objTable);
                }
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:CT", true, true);
            }
            return;
        }

        /// <summary>
        /// Shows the customer list modally. If a customer is chosen, it fills the selected tab, and
        /// when ApplyPriceLevelPrices is true and the customer's PriceLevelID is positive, it
        /// reprices the quote according to objData.iCustomerPriceAssignmentID.
        /// </summary>
        private void displayCustomerList(bool ApplyPriceLevelPrices)
        {
            int priceLevelID = 0;
            string strCustID = "";
            string strTable = "tblCustomer";
            DataRow[] foundRows;

            try
            {
                frmCustomerList frmList = new frmCustomerList(m_objData);
                frmList.ShowDialog();
                // The chosen ID is read after the dialog closes; empty means nothing was chosen.
                strCustID = frmList.strCustID;
                frmList.Dispose();
                if (!string.IsNullOrEmpty(strCustID))
                {
                    this.populateCustInfoControls(strCustID);
                    if (ApplyPriceLevelPrices)
                    {
                        m_strExpr = "CustID = '" + strCustID.Replace("'", "''") + "'";
                        foundRows = m_objData.Tables[strTable].Select(m_strExpr);
                        foreach (DataRow row in foundRows)
                            priceLevelID = (int)row[13];
                        if (priceLevelID > 0)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            this.tsLabel1.Text = "Updating Product Prices !";
                            this.statusStrip1.Refresh();
                            // Mode 1 calls SetNewRetailFromPriceLevel and mode 2 calls
                            // ApplyPriceLevelPrices; any other mode leaves prices as they are.
                            switch (objData.iCustomerPriceAssignmentID)
                            {
                                case 1:
                                    this.objQuote.SetNewRetailFromPriceLevel(priceLevelID, "");
                                    break;
                                case 2:
                                    this.objQuote.ApplyPriceLevelPrices(priceLevelID);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:DCL", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.WaitCursor;
                this.tsLabel1.Text = "* Denotes Mandatory Field";
                this.statusStrip1.Refresh();
            }
            return;
        }

        /// <summary>
        /// Shows the "*" beside each field that the options in objData mark as mandatory. It only
        /// marks fields and enforces nothing.
        /// </summary>
        private void MarkMandatoryFields()
        {
            try
            {
                if (objData.OptionMandatorySoldToCustIDYN)
                    this.lblManCustID.Visible = true;
                else
                    this.lblManCustID.Visible = false;
                if (objData.OptionMandatorySoldToCNameYN)
                    this.lblManCoName.Visible = true;
                else
                    this.lblManCoName.Visible = false;
                if (objData.OptionMandatorySoldToFNameYN)
                    this.lblManFstName.Visible = true;
                else
                    this.lblManFstName.Visible = false;
                if (objData.OptionMandatorySoldToLNameYN)
                    this.lblManLstName.Visible = true;
                else
                    this.lblManLstName.Visible = false;
                if (objData.OptionMandatorySoldToAddressYN)
                    this.lblManAddress.Visible = true;
                else
                    this.lblManAddress.Visible = false;
                if (objData.OptionMandatorySoldToCityYN)
                    this.lblManCity.Visible = true;
                else
                    this.lblManCity.Visible = false;
                if (objData.OptionMandatorySoldToStateYN)
                    this.lblManState.Visible = true;
                else
                    this.lblManState.Visible = false;
                if (objData.OptionMandatorySoldToZipYN)
                    this.lblManZip.Visible = true;
                else
                    this.lblManZip.Visible = false;
                if (objData.OptionMandatorySoldToCountryYN)
                    this.lblManCountry.Visible = true;
                else
                    this.lblManCountry.Visible = false;
                if (objData.OptionMandatorySoldToPhoneYN)
                    this.lblManPhone.Visible = true;
                else
                    this.lblManPhone.Visible = false;
                if (objData.OptionMandatorySoldToFaxYN)
                    this.lblManFax.Visible = true;
                else
                    this.lblManFax.Visible = false;
                if (objData.OptionMandatorySoldToEmailYN)
                    this.lblManEmail.Visible = true;
                else
                    this.lblManEmail.Visible = false;
                if (objData.OptionMandatorySoldToPOYN)
                    this.lblManPO.Visible = true;
                else
                    this.lblManPO.Visible = false;
                if (objData.OptionMandatoryQuoteValidationValueYN)
                    this.lblManQuote.Visible = true;
                else
                    this.lblManQuote.Visible = false;
                if (objData.OptionMandatoryEstimatorNotesYN)
                    this.lblManNotes.Visible = true;
                else
                    this.lblManNotes.Visible = false;
                if (objData.OptionMandatoryEstimatorNameYN)
                    this.lblManEstimator.Visible = true;
                else
                    this.lblManEstimator.Visible = false;
                // Clears the modified flag; because this runs last in Load, values copied in
                // during loading do not count as user edits.
                this.orderModifiedYN = false;
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:MMF", true, true);
            }
            return;
        }

        /// <summary>
        /// Rebuilds the county combo for the selected state, sorted by name. The list is filled
        /// only when a tax method uses the county list; otherwise it stays empty.
        /// </summary>
        private void populateCbo_StateCounties()
        {
            int stateID = 0;
            string strState = "";
            DataRow[] foundRows;

            try
            {
                // Clearing first means a state without counties, or a tax setup without county
                // lists, leaves an empty county box.
                this.cboCounty.Items.Clear();
                this.cboCounty.Text = "";
                if (this.cboBoxState.Items.Count == 0)
                    return;
                if (objData.strTax1Method == "use County List" ||
                    objData.strTax2Method == "use County List" ||
                    objData.strTax3Method == "use County List")
                {
                    strState = this.cboBoxState.Text;
                    m_strExpr = "Ticker = '" + strState.Replace("'", "''") + "'";
                    foundRows = m_objData.Tables["tblStateTaxes"].Select(m_strExpr);
                    foreach (DataRow row in foundRows)
                        stateID = (int)row[0];
                    // For example, a Ticker row with UID 12 gives StateID = 12, sorted by name. An
                    // unmatched state leaves stateID 0.
                    m_strExpr = "StateID = " + stateID;
                    m_strSort = "Name Asc";
                    foundRows = m_objData.Tables["tblStateCountyTaxes"].Select(m_strExpr, m_strSort);
                    foreach (DataRow row in foundRows)
                        this.cboCounty.Items.Add(row[2]);
                }
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:PoP CBO SC", true, true);
            }
            return;
        }

        /// <summary>
        /// Reloads customers and state and county tax rows from the database into m_objData. Each
        /// table is cleared first, so calling it again after a save replaces rows instead of adding
        /// duplicates.
        /// </summary>
        private void Populate()
        {
            int process = 1;
            string strTable = "";

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                clsDB_SQL objDB = new clsDB_SQL();

                strTable = "tblCustomer";
                m_objData.Tables[strTable].Rows.Clear();
                m_strSQL = "SELECT * FROM tblCustomer";
                if (!objDB.PopulateTable(m_strSQL, "tblCustomer", m_objData))
                    this.classMisc.displayMessage("Error on Process " + process.ToString(), "F_Customer:PoP", true, true);

                // process counts the steps so a failure message names the failing load: 1
                // customers, 2 state taxes, 3 county taxes. checked makes an overflow throw
                // instead of wrapping.
                process = checked(process + 1);
                strTable = "tblStateTaxes";
                m_objData.Tables[strTable].Rows.Clear();
                // The database table tblStates fills the in-memory tblStateTaxes; the separate
                // in-memory tblStates comes from States.xml.
                m_strSQL = "SELECT * FROM tblStates";
                if (!objDB.PopulateTable(m_strSQL, "tblStateTaxes", m_objData))
                    this.classMisc.displayMessage("Error on Process " + process.ToString(), "F_Customer:PoP", true, true);

                process = checked(process + 1);
                strTable = "tblStateCountyTaxes";
                m_objData.Tables[strTable].Rows.Clear();
                m_strSQL = "SELECT * FROM tblStateCounties";
                if (!objDB.PopulateTable(m_strSQL, "tblStateCountyTaxes", m_objData))
                    this.classMisc.displayMessage("Error on Process " + process.ToString(), "F_Customer:PoP", true, true);
            }
            catch (System.Exception ex)
            {
                m_strMsg = ex.Message + "\nError on Process" + process;
                this.classMisc.displayMessage(m_strMsg, "F_Customer:PoP", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return;
        }

        /// <summary>
        /// Loads Countries.xml, keeps rows with a non-empty ShortName sorted by it, and copies them
        /// into tblCountries. Returns false after reporting any error; Load ignores the result.
        /// </summary>
        private bool Populate_Countries()
        {
            DataRow[] foundRows;
            DataSet dsCountries = new DataSet();
            XmlTextReader xmlReader = null;
            bool resultYN;

            try
            {
                m_objData.Tables["tblCountries"].Rows.Clear();
                xmlReader = new XmlTextReader(m_strPath_Data + "Data\\Countries.xml");
                // With no resolver, the reader fetches no external DTDs or entities referenced by
                // the file.
                xmlReader.XmlResolver = null;
                dsCountries.ReadXml(xmlReader, XmlReadMode.ReadSchema);
                // Rows with an empty ShortName are dropped; the sort fixes the order in which
                // country names later appear in the combos.
                m_strExpr = "ShortName <> ''";
                m_strSort = "ShortName Asc";
                foundRows = dsCountries.Tables["Countries"].Select(m_strExpr, m_strSort);
                foreach (DataRow row in foundRows)
                    m_objData.Tables["tblCountries"].ImportRow(row);
                resultYN = true;
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:PoP C", true, true);
                resultYN = false;
            }
            finally
            {
                if (xmlReader != null)
                    xmlReader.Close();
                dsCountries.Dispose();
            }
            return resultYN;
        }

        /// <summary>
        /// Adds list items. Countries go into both country combos by Name, and the ship-to state
        /// combo gets ShortName from States.xml. The sold-to state combo gets tax-table Tickers
        /// when a tax method uses the state list, so CheckForTaxRate's Ticker lookup can match.
        /// </summary>
        private void populateCboboxs()
        {
            try
            {
                foreach (DataRow row in m_objData.Tables["tblEstimators"].Rows)
                    this.cboEstimator.Items.Add(row[0]);
                foreach (DataRow row in m_objData.Tables["tblCountries"].Rows)
                {
                    this.cboBoxCountry.Items.Add(row[0]);
                    this.cboBoxCountryShipTo.Items.Add(row[0]);
                }
                foreach (DataRow row in m_objData.Tables["tblStates"].Rows)
                    this.cboBoxStateShipTo.Items.Add(row[1]);
                if (objData.strTax1Method == "use State List" ||
                    objData.strTax2Method == "use State List" ||
                    objData.strTax3Method == "use State List")
                {
                    foreach (DataRow row in m_objData.Tables["tblStateTaxes"].Rows)
                        this.cboBoxState.Items.Add(row[1]);
                }
                else
                {
                    foreach (DataRow row in m_objData.Tables["tblStates"].Rows)
                        this.cboBoxState.Items.Add(row[1]);
                }
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:PoP CBO", true, true);
            }
            return;
        }

        /// <summary>
        /// Copies every quote property into its control. The handlers this fires write the same
        /// values back, and MarkMandatoryFields clears the resulting flag afterwards.
        /// </summary>
        private void populateControls()
        {
            string strDate = "";

            try
            {
                this.txtBoxCustID.Text = this.objQuote.QuoteSoldToCustomerID;
                this.textBoxCoName.Text = this.objQuote.QuoteSoldToCompanyName;
                this.txtBoxFName.Text = this.objQuote.QuoteSoldToFirstName;
                this.txtBoxLName.Text = this.objQuote.QuoteSoldToLastName;
                this.textBoxAddress.Text = this.objQuote.QuoteSoldToAddress;
                this.txtBoxCity.Text = this.objQuote.QuoteSoldToCity;
                this.txtBoxZip.Text = this.objQuote.QuoteSoldToZip;
                // An empty state clears the selection instead of setting blank text. A non-empty
                // state fires the state handler, which loads counties before the county is set
                // below.
                if (string.IsNullOrEmpty(this.objQuote.QuoteSoldToState))
                    this.cboBoxState.SelectedIndex = -1;
                else
                    this.cboBoxState.Text = this.objQuote.QuoteSoldToState;
                if (string.IsNullOrEmpty(this.objQuote.QuoteSoldToCounty))
                    this.cboCounty.SelectedIndex = -1;
                else
                    this.cboCounty.Text = this.objQuote.QuoteSoldToCounty;
                if (string.IsNullOrEmpty(this.objQuote.QuoteSoldToCountry))
                    this.cboBoxCountry.SelectedIndex = -1;
                else
                    this.cboBoxCountry.Text = this.objQuote.QuoteSoldToCountry;
                this.txtBoxPhone.Text = this.objQuote.QuoteSoldToPhone;
                this.txtBoxFax.Text = this.objQuote.QuoteSoldToFax;
                this.txtBoxEmail.Text = this.objQuote.QuoteSoldToEmail;
                this.txtBoxPO.Text = this.objQuote.QuotePO;

                this.txtBoxCustIDShipTo.Text = this.objQuote.QuoteShipToCustomerID;
                this.textBoxCoNameShipTo.Text = this.objQuote.QuoteShipToCompanyName;
                this.txtBoxFNameShipTo.Text = this.objQuote.QuoteShipToFirstName;
                this.txtBoxLNameShipTo.Text = this.objQuote.QuoteShipToLastName;
                this.textBoxAddressShipTo.Text = this.objQuote.QuoteShipToAddress;
                this.txtBoxCityShipTo.Text = this.objQuote.QuoteShipToCity;
                if (string.IsNullOrEmpty(this.objQuote.QuoteShipToState))
                    this.cboBoxStateShipTo.SelectedIndex = -1;
                else
                    this.cboBoxStateShipTo.Text = this.objQuote.QuoteShipToState;
                this.txtBoxZipShipTo.Text = this.objQuote.QuoteShipToZip;
                if (string.IsNullOrEmpty(this.objQuote.QuoteShipToCountry))
                    this.cboBoxCountryShipTo.SelectedIndex = -1;
                else
                    this.cboBoxCountryShipTo.Text = this.objQuote.QuoteShipToCountry;
                this.txtBoxPhoneShipTo.Text = this.objQuote.QuoteShipToPhone;
                this.txtBoxFaxShipTo.Text = this.objQuote.QuoteShipToFax;
                this.txtBoxEmailShipTo.Text = this.objQuote.QuoteShipToEmail;

                this.txtBoxQuoteID.Text = this.objQuote.Quote_ID;
                this.txtBoxQuoteName.Text = this.objQuote.Quote_Name;
                this.txtBoxQuoteDescription.Text = this.objQuote.Quote_Description;

                this.txtBoxOrder.Text = this.objQuote.QuoteOrderNum;
                strDate = this.objQuote.QuoteOrderDate;
                // Empty date strings leave the picker at its default value. Non-empty ones are
                // parsed in the current culture, matching how the pickers' handlers stored them.
                if (strDate.Length > 0)
                    this.dateTimePickOrder.Value = DateTime.Parse(strDate);
                this.txtBoxInvoice.Text = this.objQuote.QuoteInvoiceNum;
                strDate = this.objQuote.QuoteInvoiceDate;
                if (strDate.Length > 0)
                    this.dateTimePickInvoice.Value = DateTime.Parse(strDate);
                strDate = this.objQuote.QuoteDeliveryDate;
                if (strDate.Length > 0)
                    this.dateTimePickDelivery.Value = DateTime.Parse(strDate);

                // A negative length leaves the spinner as is. The value must also lie within the
                // spinner's default 0 to 100 range; an out-of-range value throws, and the catch
                // skips every assignment after it.
                if (this.objQuote.QuoteValidationLength >= 0)
                    this.numericUpDownQuote.Value = (decimal)this.objQuote.QuoteValidationLength;
                this.txtBoxNotes.Text = this.objQuote.QuoteEstimatorNotes;
                this.txtBoxCDate.Text = this.objQuote.QuoteCreationDate;
                this.txtBoxMDate.Text = this.objQuote.QuoteModificationDate;
                this.cboStatus.Text = this.objQuote.QuoteStatus;
                this.cboEstimator.Text = this.objQuote.QuoteEstimatorName;
                this.txtBoxEDate.Text = this.objQuote.QuoteExpiryDate;
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:PoP", true, true);
            }
            return;
        }

        /// <summary>
        /// Looks up a customer ID in the in-memory tblCustomer and copies its fields into the
        /// SoldTo or ShipTo controls, depending on the selected tab. An empty ID or an empty table
        /// returns without changes.
        /// </summary>
        private void populateCustInfoControls(string strCustID)
        {
            string strCompanyName = "";
            string strFirstName = "";
            string strLastName = "";
            string strAddress = "";
            string strCity = "";
            string strCounty = "";
            string strState = "";
            string strZip = "";
            string strCountry = "";
            string strPhone = "";
            string strFax = "";
            string strEmail = "";
            string strTable = "tblCustomer";

            try
            {
                if (strCustID.Length == 0)
                    return;
                if (m_objData.Tables[strTable].Rows.Count == 0)
                    return;
                m_strExpr = "CustID = '" + strCustID.Replace("'", "''") + "'";
                DataRow[] foundRows = m_objData.Tables[strTable].Select(m_strExpr);
                // If several rows matched, the last one's values win; no match leaves every field
                // blank, and those blanks are still written to the tab below.
                foreach (DataRow row in foundRows)
                {
                    strCompanyName = row[1].ToString();
                    strFirstName = row[2].ToString();
                    strLastName = row[3].ToString();
                    strAddress = row[4].ToString();
                    strCity = row[5].ToString();
                    strState = row[6].ToString();
                    strZip = row[7].ToString();
                    strCountry = row[8].ToString();
                    strPhone = row[9].ToString();
                    strFax = row[10].ToString();
                    // Position 11 (Cellular) is skipped, since there is no cellular control.
                    strEmail = row[12].ToString();
                    // County is read from position 14, one past the fourteen columns CreateTables
                    // defines, so this relies on the loaded table having that column.
                    strCounty = row[14].ToString();
                }
                // Tabs 2 and 3 fall through with no change. County is filled only on SoldTo,
                // because ShipTo has no county control.
                switch (this.tabCustInfo.SelectedIndex)
                {
                    case 0:
                        this.txtBoxCustID.Text = strCustID;
                        this.textBoxCoName.Text = strCompanyName;
                        this.txtBoxFName.Text = strFirstName;
                        this.txtBoxLName.Text = strLastName;
                        this.textBoxAddress.Text = strAddress;
                        this.txtBoxCity.Text = strCity;
                        this.cboBoxState.Text = strState;
                        this.cboCounty.Text = strCounty;
                        this.txtBoxZip.Text = strZip;
                        this.cboBoxCountry.Text = strCountry;
                        this.txtBoxPhone.Text = strPhone;
                        this.txtBoxFax.Text = strFax;
                        this.txtBoxEmail.Text = strEmail;
                        break;
                    case 1:
                        this.txtBoxCustIDShipTo.Text = strCustID;
                        this.textBoxCoNameShipTo.Text = strCompanyName;
                        this.txtBoxFNameShipTo.Text = strFirstName;
                        this.txtBoxLNameShipTo.Text = strLastName;
                        this.textBoxAddressShipTo.Text = strAddress;
                        this.txtBoxCityShipTo.Text = strCity;
                        this.cboBoxStateShipTo.Text = strState;
                        this.txtBoxZipShipTo.Text = strZip;
                        this.cboBoxCountryShipTo.Text = strCountry;
                        this.txtBoxPhoneShipTo.Text = strPhone;
                        this.txtBoxFaxShipTo.Text = strFax;
                        this.txtBoxEmailShipTo.Text = strEmail;
                        break;
                }
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:PCIC", true, true);
            }
            return;
        }

        /// <summary>
        /// Reloads tblEstimators from the options XML after ValidateXML has been called on it. The
        /// schema file defines the table structure, and the inline schema in the data file is
        /// ignored.
        /// </summary>
        private void Populate_Estimators()
        {
            DataSet dsOptions = new DataSet();

            try
            {
                m_objData.Tables["tblEstimators"].Rows.Clear();
                clsUpdateXML objUpdateXML = new clsUpdateXML();
                objUpdateXML.ValidateXML("QGoptions", "QGoptions");
                dsOptions.ReadXmlSchema(m_strPath_Data + "Schemas\\QGoption.xsd");
                dsOptions.ReadXml(m_strPath_Data + "Data\\QGoptions.xml", XmlReadMode.IgnoreSchema);
                new XmlDataDocument(dsOptions);
                foreach (DataRow row in dsOptions.Tables["tblEstimators"].Rows)
                    m_objData.Tables["tblEstimators"].ImportRow(row);
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:PoP E", true, true);
            }
            finally
            {
                dsOptions.Dispose();
            }
            return;
        }

        /// <summary>
        /// Loads States.xml in the same way as Populate_Countries: external references are
        /// disabled, rows with a blank ShortName are dropped, and the rest are sorted by ShortName
        /// and copied into tblStates.
        /// </summary>
        private bool Populate_States()
        {
            DataRow[] foundRows;
            DataSet dsStates = new DataSet();
            XmlTextReader xmlReader = null;
            bool resultYN;

            try
            {
                m_objData.Tables["tblStates"].Rows.Clear();
                xmlReader = new XmlTextReader(m_strPath_Data + "Data\\States.xml");
                xmlReader.XmlResolver = null;
                dsStates.ReadXml(xmlReader, XmlReadMode.ReadSchema);
                m_strExpr = "ShortName <> ''";
                m_strSort = "ShortName Asc";
                foundRows = dsStates.Tables["States"].Select(m_strExpr, m_strSort);
                foreach (DataRow row in foundRows)
                    m_objData.Tables["tblStates"].ImportRow(row);
                resultYN = true;
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:PoP S", true, true);
                resultYN = false;
            }
            finally
            {
                if (xmlReader != null)
                    xmlReader.Close();
                dsStates.Dispose();
            }
            return resultYN;
        }

        /// <summary>
        /// Writes the selected tab's address to tblCustomer in one transaction: an UPDATE if the
        /// Account ID already exists in the database, otherwise an INSERT. It then reloads the
        /// in-memory tables so later lookups see the record.
        /// </summary>
        private void Save_CustomerRecord()
        {
            int recordCount = 0;
            long priceLevelID = 0;
            string strCustID = "";
            string strCompanyName = "";
            string strFirstName = "";
            string strLastName = "";
            string strAddress = "";
            string strCity = "";
            string strState = "";
            string strCounty = "";
            string strZip = "";
            string strCountry = "";
            string strPhone = "";
            string strFax = "";
            string strEmail = "";
            string strCellular = "";
            object objResult = null;
            SqlCeCommand cmdSQL = null;
            SqlCeConnection cnnSQL = null;
            SqlCeTransaction trnSQL = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.tsLabel1.Text = "Saving record !";
                this.statusStrip1.Refresh();

                // On any other tab, all values stay empty and the empty-ID path below runs; the
                // Save button is normally hidden there.
                switch (this.tabCustInfo.SelectedIndex)
                {
                    case 0:
                        strCustID = this.txtBoxCustID.Text;
                        strCompanyName = this.textBoxCoName.Text;
                        strFirstName = this.txtBoxFName.Text;
                        strLastName = this.txtBoxLName.Text;
                        strAddress = this.textBoxAddress.Text;
                        strCity = this.txtBoxCity.Text;
                        strState = this.cboBoxState.Text;
                        strCounty = this.cboCounty.Text;
                        strZip = this.txtBoxZip.Text;
                        strCountry = this.cboBoxCountry.Text;
                        strPhone = this.txtBoxPhone.Text;
                        strFax = this.txtBoxFax.Text;
                        strEmail = this.txtBoxEmail.Text;
                        break;
                    case 1:
                        strCustID = this.txtBoxCustIDShipTo.Text;
                        strCompanyName = this.textBoxCoNameShipTo.Text;
                        strFirstName = this.txtBoxFNameShipTo.Text;
                        strLastName = this.txtBoxLNameShipTo.Text;
                        strAddress = this.textBoxAddressShipTo.Text;
                        strCity = this.txtBoxCityShipTo.Text;
                        strState = this.cboBoxStateShipTo.Text;
                        strZip = this.txtBoxZipShipTo.Text;
                        strCountry = this.cboBoxCountryShipTo.Text;
                        strPhone = this.txtBoxPhoneShipTo.Text;
                        strFax = this.txtBoxFaxShipTo.Text;
                        strEmail = this.txtBoxEmailShipTo.Text;
                        break;
                }

                clsDB_SQL objDB = new clsDB_SQL();
                cnnSQL = new SqlCeConnection();
                cnnSQL.ConnectionString = objDB.dbConnectionString;
                cnnSQL.Open();

                // An empty ID gets a generated one from the current row count: with 41 customers,
                // the new ID is "NR42". recordCount stays 0, so an INSERT follows.
                if (string.IsNullOrEmpty(strCustID))
                {
                    int customerCount = 0;
                    m_strSQL = "SELECT COUNT(*)";
                    m_strSQL += " FROM tblCustomer";
                    cmdSQL = new SqlCeCommand(m_strSQL, cnnSQL);
                    objResult = cmdSQL.ExecuteScalar();
                    if (!DBNull.Value.Equals(objResult) && objResult != null)
                        customerCount = (int)objResult;
                    cmdSQL.Dispose();
                    // checked makes the count overflow throw instead of wrapping to a negative ID.
                    customerCount = checked(customerCount + 1);
                    strCustID = "NR" + customerCount.ToString();
                }
                else
                {
                    m_strSQL = "SELECT COUNT(*)";
                    m_strSQL += " FROM tblCustomer";
                    m_strSQL += " WHERE tblCustomer.CustID = @CustID";
                    cmdSQL = new SqlCeCommand(m_strSQL, cnnSQL);
                    cmdSQL.Parameters.AddWithValue("@CustID", strCustID);
                    objResult = cmdSQL.ExecuteScalar();
                    // The existence check runs against the database, not the in-memory copy, so
                    // customers added elsewhere since the form loaded are updated rather than
                    // duplicated.
                    if (!DBNull.Value.Equals(objResult) && objResult != null)
                        recordCount = (int)objResult;
                    cmdSQL.Dispose();
                }

                // Both the UPDATE and the INSERT command are bound to this transaction, so a
                // failure in ExecuteNonQuery can be rolled back.
                trnSQL = cnnSQL.BeginTransaction();
                if (recordCount > 0)
                {
                    m_strSQL = "UPDATE tblCustomer SET ";
                    m_strSQL += "CompanyName = @CompanyName, ";
                    m_strSQL += "FirstName = @FirstName, ";
                    m_strSQL += "LastName = @LastName, ";
                    m_strSQL += "Address = @Address, ";
                    m_strSQL += "City = @City, ";
                    m_strSQL += "State = @State, ";
                    m_strSQL += "Zip = @Zip, ";
                    m_strSQL += "Country = @Country, ";
                    m_strSQL += "Phone = @Phone, ";
                    m_strSQL += "Fax = @Fax, ";
                    // Assigning the column to itself leaves the stored cellular number unchanged,
                    // and the UPDATE does not touch PriceLevelID.
                    m_strSQL += "Cellular = Cellular, ";
                    m_strSQL += "EMail = @EMail, ";
                    m_strSQL += "StateCounty = @StateCounty ";
                    m_strSQL += "WHERE CustID = @CustID";
                    cmdSQL = new SqlCeCommand(m_strSQL, cnnSQL, trnSQL);
                }
                else
                {
                    m_strSQL = "INSERT INTO tblCustomer ";
                    // The VALUES list is positional, with fifteen values that must follow the
                    // table's column order ending in StateCounty.
                    m_strSQL += "VALUES (";
                    m_strSQL += "@CustID, ";
                    m_strSQL += "@CompanyName, ";
                    m_strSQL += "@FirstName, ";
                    m_strSQL += "@LastName, ";
                    m_strSQL += "@Address, ";
                    m_strSQL += "@City, ";
                    m_strSQL += "@State, ";
                    m_strSQL += "@Zip, ";
                    m_strSQL += "@Country, ";
                    m_strSQL += "@Phone, ";
                    m_strSQL += "@Fax, ";
                    m_strSQL += "@Cellular, ";
                    m_strSQL += "@EMail, ";
                    m_strSQL += "@PriceLevelID, ";
                    m_strSQL += "@StateCounty";
                    m_strSQL += ")";
                    cmdSQL = new SqlCeCommand(m_strSQL, cnnSQL, trnSQL);
                    // New records get price level 0 and an empty cellular number.
                    cmdSQL.Parameters.AddWithValue("@PriceLevelID", priceLevelID);
                    cmdSQL.Parameters.AddWithValue("@Cellular", strCellular);
                }
                cmdSQL.Parameters.AddWithValue("@CustID", strCustID);
                cmdSQL.Parameters.AddWithValue("@CompanyName", strCompanyName);
                cmdSQL.Parameters.AddWithValue("@FirstName", strFirstName);
                cmdSQL.Parameters.AddWithValue("@LastName", strLastName);
                cmdSQL.Parameters.AddWithValue("@Address", strAddress);
                cmdSQL.Parameters.AddWithValue("@City", strCity);
                cmdSQL.Parameters.AddWithValue("@State", strState);
                cmdSQL.Parameters.AddWithValue("@Zip", strZip);
                cmdSQL.Parameters.AddWithValue("@Country", strCountry);
                cmdSQL.Parameters.AddWithValue("@Phone", strPhone);
                cmdSQL.Parameters.AddWithValue("@Fax", strFax);
                cmdSQL.Parameters.AddWithValue("@EMail", strEmail);
                // From the ShipTo tab, strCounty is still empty, so the county is saved blank.
                cmdSQL.Parameters.AddWithValue("@StateCounty", strCounty);
                cmdSQL.ExecuteNonQuery();

                trnSQL.Commit();
                cmdSQL.Dispose();
                // Reloads the in-memory tables so checkForExistingCustID and the customer list
                // include this record.
                Populate();
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:Sv", true, true);
                // trnSQL is null when the failure came before BeginTransaction, for example while
                // opening the connection, so there is nothing to roll back.
                if (trnSQL != null)
                    trnSQL.Rollback();
            }
            finally
            {
                Cursor.Current = Cursors.WaitCursor;
                this.tsLabel1.Text = "* Denotes Mandatory Field";
                this.statusStrip1.Refresh();
                if (trnSQL != null)
                    trnSQL.Dispose();
                if (cnnSQL != null)
                {
                    cnnSQL.Close();
                    cnnSQL.Dispose();
                }
            }
            return;
        }

        /// <summary>
        /// Reads the data folder from the registry and falls back to a fixed folder under the
        /// public documents directory when the value is empty. Both must end with a separator for
        /// the appended file names.
        /// </summary>
        private void SetPaths()
        {
            try
            {
                m_strPath_Data = "";
                m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");
                if (string.IsNullOrEmpty(m_strPath_Data))
                    m_strPath_Data = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";
            }
            catch (System.Exception ex)
            {
                this.classMisc.displayMessage(ex.Message, "F_Customer:SP", true, true);
            }
            return;
        }
    }
}
