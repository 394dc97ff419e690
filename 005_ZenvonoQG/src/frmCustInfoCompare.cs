/*
 * Lets the user compare the sold-to customer fields on a quote with the imported customer fields
 * on the same quote, and edit or replace the sold-to values. On load, populateControls fills the
 * country and state lists from the shared data set, then copies both sets of fields into two group
 * boxes; the imported box is read-only. Each editable control writes its value straight back to
 * the matching QuoteSoldTo property whenever it changes, so there is no separate save step and the
 * Continue button only closes the form. The same-as-imported button copies the imported fields
 * onto the sold-to fields and refreshes the editable controls. Errors in every step are caught and
 * shown through the Misc helper's displayMessage rather than thrown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace Zenvono.QG
{
public class frmCustInfoCompare : System.Windows.Forms.Form
{
    private const string MSG_TITLE = "frmCustInfo";
    private System.ComponentModel.Container components = null;
    private GroupBox gBoxCustInfoCurrent;
    private GroupBox gBoxCustInfoImport;
    private Button btnCancel;
    private Label lblCustID;
    private TextBox txtBoxCustID;
    private Label lblCompany;
    private Label lblAddress;
    private Label lblFname;
    private TextBox txtBoxFName;
    private TextBox txtBoxLName;
    private TextBox txtBoxCity;
    private Label lblCity;
    private Label lblLname;
    private Button btnCustInfoDuplicate;
    private Label lblInfo;
    private ComboBox cboBoxState;
    private Label lblCountry;
    private Label lblState;
    private Label lblEmail;
    private Label lblFax;
    private TextBox txtBoxZip;
    private TextBox txtBoxEmail;
    private Label lblZip;
    private ComboBox cboBoxCountry;
    private TextBox txtBoxPhone;
    private Label lblPhone;
    private TextBox txtBoxFax;
    private Label lblCountryImport;
    private Label lblStateImport;
    private Label lblEmailImport;
    private Label lblFaxImport;
    private Label lblZipImport;
    private Label lblPhoneImport;
    private Label lblCustIDImport;
    private Label lblCompanyImport;
    private Label lblAddressImport;
    private Label lblFnameImport;
    private Label lblCityImport;
    private Label lblLnameImport;
    private TextBox txtBoxCustIDImport;
    private TextBox txtBoxFnameImport;
    private TextBox txtBoxLnameImport;
    private TextBox txtBoxCompanyImport;
    private TextBox txtBoxZipImport;
    private TextBox txtBoxEmailImport;
    private TextBox txtBoxPhoneImport;
    private TextBox txtBoxFaxImport;
    private TextBox txtBoxAddressImport;
    private TextBox txtBoxCityImport;
    private TextBox txtBoxStateImport;
    private TextBox txtBoxCountryImport;
    private TextBox txtBoxAddress;
    private TextBox txtBoxCoName;

    /// <summary>
    /// Source and target of every field shown: the editable controls write to its QuoteSoldTo
    /// properties, and the read-only boxes display its QuoteImport properties.
    /// </summary>
    protected clsQuote objQuote;
    protected Misc objMisc;
    /// <summary>
    /// Taken from objQuote in the constructor; its dsData must already hold tblCountries and
    /// tblStates when the form loads, or populateControls reports an error and leaves the form
    /// partly filled.
    /// </summary>
    protected clsData objData;
    public bool orderModifiedYN;

    /// <summary>
    /// objQuote must not be null, because its objData is read straight away; InitializeComponent
    /// runs first so the controls exist before CancelButton refers to one of them.
    /// </summary>
    public frmCustInfoCompare(clsQuote objQuote)
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        this.objQuote = objQuote;
        this.objData = objQuote.objData;

        // Supplies displayMessage, which every catch block in this form uses to report errors.
        objMisc = new Misc();
        // Makes the Escape key press the Continue button, whose click handler closes the form.
        this.CancelButton = btnCancel;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Disposes the designer's component container only on an explicit dispose; the base call
        // still runs in both cases.
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustInfoCompare));
        this.gBoxCustInfoCurrent = new System.Windows.Forms.GroupBox();
        this.cboBoxState = new System.Windows.Forms.ComboBox();
        this.lblCountry = new System.Windows.Forms.Label();
        this.lblState = new System.Windows.Forms.Label();
        this.lblEmail = new System.Windows.Forms.Label();
        this.lblFax = new System.Windows.Forms.Label();
        this.txtBoxZip = new System.Windows.Forms.TextBox();
        this.txtBoxEmail = new System.Windows.Forms.TextBox();
        this.lblZip = new System.Windows.Forms.Label();
        this.cboBoxCountry = new System.Windows.Forms.ComboBox();
        this.txtBoxPhone = new System.Windows.Forms.TextBox();
        this.lblPhone = new System.Windows.Forms.Label();
        this.txtBoxFax = new System.Windows.Forms.TextBox();
        this.lblCustID = new System.Windows.Forms.Label();
        this.txtBoxCustID = new System.Windows.Forms.TextBox();
        this.lblCompany = new System.Windows.Forms.Label();
        this.lblAddress = new System.Windows.Forms.Label();
        this.txtBoxAddress = new System.Windows.Forms.TextBox();
        this.lblFname = new System.Windows.Forms.Label();
        this.txtBoxFName = new System.Windows.Forms.TextBox();
        this.txtBoxLName = new System.Windows.Forms.TextBox();
        this.txtBoxCity = new System.Windows.Forms.TextBox();
        this.lblCity = new System.Windows.Forms.Label();
        this.lblLname = new System.Windows.Forms.Label();
        this.txtBoxCoName = new System.Windows.Forms.TextBox();
        this.gBoxCustInfoImport = new System.Windows.Forms.GroupBox();
        this.txtBoxCountryImport = new System.Windows.Forms.TextBox();
        this.txtBoxStateImport = new System.Windows.Forms.TextBox();
        this.lblCountryImport = new System.Windows.Forms.Label();
        this.lblStateImport = new System.Windows.Forms.Label();
        this.lblEmailImport = new System.Windows.Forms.Label();
        this.lblFaxImport = new System.Windows.Forms.Label();
        this.txtBoxZipImport = new System.Windows.Forms.TextBox();
        this.txtBoxEmailImport = new System.Windows.Forms.TextBox();
        this.lblZipImport = new System.Windows.Forms.Label();
        this.txtBoxPhoneImport = new System.Windows.Forms.TextBox();
        this.lblPhoneImport = new System.Windows.Forms.Label();
        this.txtBoxFaxImport = new System.Windows.Forms.TextBox();
        this.lblCustIDImport = new System.Windows.Forms.Label();
        this.txtBoxCustIDImport = new System.Windows.Forms.TextBox();
        this.lblCompanyImport = new System.Windows.Forms.Label();
        this.lblAddressImport = new System.Windows.Forms.Label();
        this.txtBoxAddressImport = new System.Windows.Forms.TextBox();
        this.lblFnameImport = new System.Windows.Forms.Label();
        this.txtBoxFnameImport = new System.Windows.Forms.TextBox();
        this.txtBoxLnameImport = new System.Windows.Forms.TextBox();
        this.txtBoxCityImport = new System.Windows.Forms.TextBox();
        this.lblCityImport = new System.Windows.Forms.Label();
        this.lblLnameImport = new System.Windows.Forms.Label();
        this.txtBoxCompanyImport = new System.Windows.Forms.TextBox();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnCustInfoDuplicate = new System.Windows.Forms.Button();
        this.lblInfo = new System.Windows.Forms.Label();
        this.gBoxCustInfoCurrent.SuspendLayout();
        this.gBoxCustInfoImport.SuspendLayout();
        this.SuspendLayout();
        // 
        // gBoxCustInfoCurrent
        // 
        this.gBoxCustInfoCurrent.Controls.Add(this.cboBoxState);
        this.gBoxCustInfoCurrent.Controls.Add(this.lblCountry);
        this.gBoxCustInfoCurrent.Controls.Add(this.lblState);
        this.gBoxCustInfoCurrent.Controls.Add(this.lblEmail);
        this.gBoxCustInfoCurrent.Controls.Add(this.lblFax);
        this.gBoxCustInfoCurrent.Controls.Add(this.txtBoxZip);
        this.gBoxCustInfoCurrent.Controls.Add(this.txtBoxEmail);
        this.gBoxCustInfoCurrent.Controls.Add(this.lblZip);
        this.gBoxCustInfoCurrent.Controls.Add(this.cboBoxCountry);
        this.gBoxCustInfoCurrent.Controls.Add(this.txtBoxPhone);
        this.gBoxCustInfoCurrent.Controls.Add(this.lblPhone);
        this.gBoxCustInfoCurrent.Controls.Add(this.txtBoxFax);
        this.gBoxCustInfoCurrent.Controls.Add(this.lblCustID);
        this.gBoxCustInfoCurrent.Controls.Add(this.txtBoxCustID);
        this.gBoxCustInfoCurrent.Controls.Add(this.lblCompany);
        this.gBoxCustInfoCurrent.Controls.Add(this.lblAddress);
        this.gBoxCustInfoCurrent.Controls.Add(this.txtBoxAddress);
        this.gBoxCustInfoCurrent.Controls.Add(this.lblFname);
        this.gBoxCustInfoCurrent.Controls.Add(this.txtBoxFName);
        this.gBoxCustInfoCurrent.Controls.Add(this.txtBoxLName);
        this.gBoxCustInfoCurrent.Controls.Add(this.txtBoxCity);
        this.gBoxCustInfoCurrent.Controls.Add(this.lblCity);
        this.gBoxCustInfoCurrent.Controls.Add(this.lblLname);
        this.gBoxCustInfoCurrent.Controls.Add(this.txtBoxCoName);
        this.gBoxCustInfoCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.gBoxCustInfoCurrent.ForeColor = System.Drawing.Color.Navy;
        this.gBoxCustInfoCurrent.Location = new System.Drawing.Point(8, 56);
        this.gBoxCustInfoCurrent.Name = "gBoxCustInfoCurrent";
        this.gBoxCustInfoCurrent.Size = new System.Drawing.Size(368, 400);
        this.gBoxCustInfoCurrent.TabIndex = 0;
        this.gBoxCustInfoCurrent.TabStop = false;
        this.gBoxCustInfoCurrent.Text = "Current Customer Information";
        // 
        // cboBoxState
        // 
        this.cboBoxState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboBoxState.Location = new System.Drawing.Point(88, 208);
        this.cboBoxState.Name = "cboBoxState";
        this.cboBoxState.Size = new System.Drawing.Size(128, 21);
        this.cboBoxState.TabIndex = 6;
        this.cboBoxState.SelectedIndexChanged += new System.EventHandler(this.cboBoxState_SelectedIndexChanged);
        // 
        // lblCountry
        // 
        this.lblCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblCountry.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblCountry.Location = new System.Drawing.Point(24, 272);
        this.lblCountry.Name = "lblCountry";
        this.lblCountry.Size = new System.Drawing.Size(56, 16);
        this.lblCountry.TabIndex = 195;
        this.lblCountry.Text = "Country";
        this.lblCountry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblState
        // 
        this.lblState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblState.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblState.Location = new System.Drawing.Point(16, 208);
        this.lblState.Name = "lblState";
        this.lblState.Size = new System.Drawing.Size(72, 16);
        this.lblState.TabIndex = 193;
        this.lblState.Text = "State/Prov";
        this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // lblEmail
        // 
        this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblEmail.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblEmail.Location = new System.Drawing.Point(32, 368);
        this.lblEmail.Name = "lblEmail";
        this.lblEmail.Size = new System.Drawing.Size(48, 16);
        this.lblEmail.TabIndex = 198;
        this.lblEmail.Text = "E-Mail";
        this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblFax
        // 
        this.lblFax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblFax.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblFax.Location = new System.Drawing.Point(40, 336);
        this.lblFax.Name = "lblFax";
        this.lblFax.Size = new System.Drawing.Size(40, 16);
        this.lblFax.TabIndex = 197;
        this.lblFax.Text = "Fax";
        this.lblFax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // txtBoxZip
        // 
        this.txtBoxZip.Location = new System.Drawing.Point(88, 240);
        this.txtBoxZip.Name = "txtBoxZip";
        this.txtBoxZip.Size = new System.Drawing.Size(184, 20);
        this.txtBoxZip.TabIndex = 7;
        this.txtBoxZip.TextChanged += new System.EventHandler(this.txtBoxZip_TextChanged);
        // 
        // txtBoxEmail
        // 
        this.txtBoxEmail.Location = new System.Drawing.Point(88, 368);
        this.txtBoxEmail.Name = "txtBoxEmail";
        this.txtBoxEmail.Size = new System.Drawing.Size(184, 20);
        this.txtBoxEmail.TabIndex = 11;
        this.txtBoxEmail.TextChanged += new System.EventHandler(this.txtBoxEmail_TextChanged);
        // 
        // lblZip
        // 
        this.lblZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblZip.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblZip.Location = new System.Drawing.Point(16, 240);
        this.lblZip.Name = "lblZip";
        this.lblZip.Size = new System.Drawing.Size(72, 16);
        this.lblZip.TabIndex = 194;
        this.lblZip.Text = "Zip/Postal";
        this.lblZip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // cboBoxCountry
        // 
        this.cboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboBoxCountry.Location = new System.Drawing.Point(88, 272);
        this.cboBoxCountry.Name = "cboBoxCountry";
        this.cboBoxCountry.Size = new System.Drawing.Size(184, 21);
        this.cboBoxCountry.TabIndex = 8;
        this.cboBoxCountry.SelectedIndexChanged += new System.EventHandler(this.cboBoxCountry_SelectedIndexChanged);
        // 
        // txtBoxPhone
        // 
        this.txtBoxPhone.Location = new System.Drawing.Point(88, 304);
        this.txtBoxPhone.Name = "txtBoxPhone";
        this.txtBoxPhone.Size = new System.Drawing.Size(184, 20);
        this.txtBoxPhone.TabIndex = 9;
        this.txtBoxPhone.TextChanged += new System.EventHandler(this.txtBoxPhone_TextChanged);
        // 
        // lblPhone
        // 
        this.lblPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblPhone.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblPhone.Location = new System.Drawing.Point(32, 304);
        this.lblPhone.Name = "lblPhone";
        this.lblPhone.Size = new System.Drawing.Size(48, 16);
        this.lblPhone.TabIndex = 196;
        this.lblPhone.Text = "Phone";
        this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // txtBoxFax
        // 
        this.txtBoxFax.Location = new System.Drawing.Point(88, 336);
        this.txtBoxFax.Name = "txtBoxFax";
        this.txtBoxFax.Size = new System.Drawing.Size(184, 20);
        this.txtBoxFax.TabIndex = 10;
        this.txtBoxFax.TextChanged += new System.EventHandler(this.txtBoxFax_TextChanged);
        // 
        // lblCustID
        // 
        this.lblCustID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblCustID.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblCustID.Location = new System.Drawing.Point(24, 24);
        this.lblCustID.Name = "lblCustID";
        this.lblCustID.Size = new System.Drawing.Size(56, 24);
        this.lblCustID.TabIndex = 186;
        this.lblCustID.Text = "Customer ID";
        this.lblCustID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // txtBoxCustID
        // 
        this.txtBoxCustID.Location = new System.Drawing.Point(88, 24);
        this.txtBoxCustID.Name = "txtBoxCustID";
        this.txtBoxCustID.Size = new System.Drawing.Size(184, 20);
        this.txtBoxCustID.TabIndex = 0;
        this.txtBoxCustID.TextChanged += new System.EventHandler(this.txtBoxCustID_TextChanged);
        // 
        // lblCompany
        // 
        this.lblCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblCompany.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblCompany.Location = new System.Drawing.Point(8, 56);
        this.lblCompany.Name = "lblCompany";
        this.lblCompany.Size = new System.Drawing.Size(72, 16);
        this.lblCompany.TabIndex = 183;
        this.lblCompany.Text = "Company";
        this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblAddress
        // 
        this.lblAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblAddress.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblAddress.Location = new System.Drawing.Point(24, 152);
        this.lblAddress.Name = "lblAddress";
        this.lblAddress.Size = new System.Drawing.Size(64, 16);
        this.lblAddress.TabIndex = 184;
        this.lblAddress.Text = "Address";
        this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // txtBoxAddress
        // 
        this.txtBoxAddress.Location = new System.Drawing.Point(88, 152);
        this.txtBoxAddress.Name = "txtBoxAddress";
        this.txtBoxAddress.Size = new System.Drawing.Size(272, 20);
        this.txtBoxAddress.TabIndex = 4;
        this.txtBoxAddress.TextChanged += new System.EventHandler(this.txtBoxAddress_TextChanged);
        // 
        // lblFname
        // 
        this.lblFname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblFname.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblFname.Location = new System.Drawing.Point(8, 88);
        this.lblFname.Name = "lblFname";
        this.lblFname.Size = new System.Drawing.Size(80, 16);
        this.lblFname.TabIndex = 181;
        this.lblFname.Text = "First Name";
        this.lblFname.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // txtBoxFName
        // 
        this.txtBoxFName.Location = new System.Drawing.Point(88, 88);
        this.txtBoxFName.Name = "txtBoxFName";
        this.txtBoxFName.Size = new System.Drawing.Size(272, 20);
        this.txtBoxFName.TabIndex = 2;
        this.txtBoxFName.TextChanged += new System.EventHandler(this.txtBoxFName_TextChanged);
        // 
        // txtBoxLName
        // 
        this.txtBoxLName.Location = new System.Drawing.Point(88, 120);
        this.txtBoxLName.Name = "txtBoxLName";
        this.txtBoxLName.Size = new System.Drawing.Size(272, 20);
        this.txtBoxLName.TabIndex = 3;
        this.txtBoxLName.TextChanged += new System.EventHandler(this.txtBoxLName_TextChanged);
        // 
        // txtBoxCity
        // 
        this.txtBoxCity.Location = new System.Drawing.Point(88, 184);
        this.txtBoxCity.Name = "txtBoxCity";
        this.txtBoxCity.Size = new System.Drawing.Size(272, 20);
        this.txtBoxCity.TabIndex = 5;
        this.txtBoxCity.TextChanged += new System.EventHandler(this.txtBoxCity_TextChanged);
        // 
        // lblCity
        // 
        this.lblCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblCity.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblCity.Location = new System.Drawing.Point(48, 184);
        this.lblCity.Name = "lblCity";
        this.lblCity.Size = new System.Drawing.Size(32, 16);
        this.lblCity.TabIndex = 185;
        this.lblCity.Text = "City";
        this.lblCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblLname
        // 
        this.lblLname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblLname.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblLname.Location = new System.Drawing.Point(16, 120);
        this.lblLname.Name = "lblLname";
        this.lblLname.Size = new System.Drawing.Size(72, 16);
        this.lblLname.TabIndex = 182;
        this.lblLname.Text = "Last Name";
        this.lblLname.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // txtBoxCoName
        // 
        this.txtBoxCoName.Location = new System.Drawing.Point(88, 56);
        this.txtBoxCoName.Name = "txtBoxCoName";
        this.txtBoxCoName.Size = new System.Drawing.Size(272, 20);
        this.txtBoxCoName.TabIndex = 1;
        this.txtBoxCoName.TextChanged += new System.EventHandler(this.txtBoxCoName_TextChanged);
        // 
        // gBoxCustInfoImport
        // 
        this.gBoxCustInfoImport.Controls.Add(this.txtBoxCountryImport);
        this.gBoxCustInfoImport.Controls.Add(this.txtBoxStateImport);
        this.gBoxCustInfoImport.Controls.Add(this.lblCountryImport);
        this.gBoxCustInfoImport.Controls.Add(this.lblStateImport);
        this.gBoxCustInfoImport.Controls.Add(this.lblEmailImport);
        this.gBoxCustInfoImport.Controls.Add(this.lblFaxImport);
        this.gBoxCustInfoImport.Controls.Add(this.txtBoxZipImport);
        this.gBoxCustInfoImport.Controls.Add(this.txtBoxEmailImport);
        this.gBoxCustInfoImport.Controls.Add(this.lblZipImport);
        this.gBoxCustInfoImport.Controls.Add(this.txtBoxPhoneImport);
        this.gBoxCustInfoImport.Controls.Add(this.lblPhoneImport);
        this.gBoxCustInfoImport.Controls.Add(this.txtBoxFaxImport);
        this.gBoxCustInfoImport.Controls.Add(this.lblCustIDImport);
        this.gBoxCustInfoImport.Controls.Add(this.txtBoxCustIDImport);
        this.gBoxCustInfoImport.Controls.Add(this.lblCompanyImport);
        this.gBoxCustInfoImport.Controls.Add(this.lblAddressImport);
        this.gBoxCustInfoImport.Controls.Add(this.txtBoxAddressImport);
        this.gBoxCustInfoImport.Controls.Add(this.lblFnameImport);
        this.gBoxCustInfoImport.Controls.Add(this.txtBoxFnameImport);
        this.gBoxCustInfoImport.Controls.Add(this.txtBoxLnameImport);
        this.gBoxCustInfoImport.Controls.Add(this.txtBoxCityImport);
        this.gBoxCustInfoImport.Controls.Add(this.lblCityImport);
        this.gBoxCustInfoImport.Controls.Add(this.lblLnameImport);
        this.gBoxCustInfoImport.Controls.Add(this.txtBoxCompanyImport);
        this.gBoxCustInfoImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.gBoxCustInfoImport.ForeColor = System.Drawing.Color.Red;
        this.gBoxCustInfoImport.Location = new System.Drawing.Point(384, 56);
        this.gBoxCustInfoImport.Name = "gBoxCustInfoImport";
        this.gBoxCustInfoImport.Size = new System.Drawing.Size(368, 400);
        this.gBoxCustInfoImport.TabIndex = 1;
        this.gBoxCustInfoImport.TabStop = false;
        this.gBoxCustInfoImport.Text = "Imported Customer Information";
        // 
        // txtBoxCountryImport
        // 
        this.txtBoxCountryImport.Location = new System.Drawing.Point(88, 272);
        this.txtBoxCountryImport.Name = "txtBoxCountryImport";
        this.txtBoxCountryImport.ReadOnly = true;
        this.txtBoxCountryImport.Size = new System.Drawing.Size(184, 20);
        this.txtBoxCountryImport.TabIndex = 224;
        this.txtBoxCountryImport.TabStop = false;
        // 
        // txtBoxStateImport
        // 
        this.txtBoxStateImport.Location = new System.Drawing.Point(88, 208);
        this.txtBoxStateImport.Name = "txtBoxStateImport";
        this.txtBoxStateImport.ReadOnly = true;
        this.txtBoxStateImport.Size = new System.Drawing.Size(184, 20);
        this.txtBoxStateImport.TabIndex = 223;
        this.txtBoxStateImport.TabStop = false;
        // 
        // lblCountryImport
        // 
        this.lblCountryImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblCountryImport.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblCountryImport.Location = new System.Drawing.Point(24, 270);
        this.lblCountryImport.Name = "lblCountryImport";
        this.lblCountryImport.Size = new System.Drawing.Size(56, 16);
        this.lblCountryImport.TabIndex = 219;
        this.lblCountryImport.Text = "Country";
        this.lblCountryImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblStateImport
        // 
        this.lblStateImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblStateImport.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblStateImport.Location = new System.Drawing.Point(16, 206);
        this.lblStateImport.Name = "lblStateImport";
        this.lblStateImport.Size = new System.Drawing.Size(72, 16);
        this.lblStateImport.TabIndex = 217;
        this.lblStateImport.Text = "State/Prov";
        this.lblStateImport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // lblEmailImport
        // 
        this.lblEmailImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblEmailImport.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblEmailImport.Location = new System.Drawing.Point(32, 366);
        this.lblEmailImport.Name = "lblEmailImport";
        this.lblEmailImport.Size = new System.Drawing.Size(48, 16);
        this.lblEmailImport.TabIndex = 222;
        this.lblEmailImport.Text = "E-Mail";
        this.lblEmailImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblFaxImport
        // 
        this.lblFaxImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblFaxImport.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblFaxImport.Location = new System.Drawing.Point(40, 334);
        this.lblFaxImport.Name = "lblFaxImport";
        this.lblFaxImport.Size = new System.Drawing.Size(40, 16);
        this.lblFaxImport.TabIndex = 221;
        this.lblFaxImport.Text = "Fax";
        this.lblFaxImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // txtBoxZipImport
        // 
        this.txtBoxZipImport.Location = new System.Drawing.Point(88, 238);
        this.txtBoxZipImport.Name = "txtBoxZipImport";
        this.txtBoxZipImport.ReadOnly = true;
        this.txtBoxZipImport.Size = new System.Drawing.Size(184, 20);
        this.txtBoxZipImport.TabIndex = 212;
        this.txtBoxZipImport.TabStop = false;
        // 
        // txtBoxEmailImport
        // 
        this.txtBoxEmailImport.Location = new System.Drawing.Point(88, 366);
        this.txtBoxEmailImport.Name = "txtBoxEmailImport";
        this.txtBoxEmailImport.ReadOnly = true;
        this.txtBoxEmailImport.Size = new System.Drawing.Size(184, 20);
        this.txtBoxEmailImport.TabIndex = 216;
        this.txtBoxEmailImport.TabStop = false;
        // 
        // lblZipImport
        // 
        this.lblZipImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblZipImport.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblZipImport.Location = new System.Drawing.Point(16, 238);
        this.lblZipImport.Name = "lblZipImport";
        this.lblZipImport.Size = new System.Drawing.Size(72, 16);
        this.lblZipImport.TabIndex = 218;
        this.lblZipImport.Text = "Zip/Postal";
        this.lblZipImport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // txtBoxPhoneImport
        // 
        this.txtBoxPhoneImport.Location = new System.Drawing.Point(88, 302);
        this.txtBoxPhoneImport.Name = "txtBoxPhoneImport";
        this.txtBoxPhoneImport.ReadOnly = true;
        this.txtBoxPhoneImport.Size = new System.Drawing.Size(184, 20);
        this.txtBoxPhoneImport.TabIndex = 214;
        this.txtBoxPhoneImport.TabStop = false;
        // 
        // lblPhoneImport
        // 
        this.lblPhoneImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblPhoneImport.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblPhoneImport.Location = new System.Drawing.Point(32, 302);
        this.lblPhoneImport.Name = "lblPhoneImport";
        this.lblPhoneImport.Size = new System.Drawing.Size(48, 16);
        this.lblPhoneImport.TabIndex = 220;
        this.lblPhoneImport.Text = "Phone";
        this.lblPhoneImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // txtBoxFaxImport
        // 
        this.txtBoxFaxImport.Location = new System.Drawing.Point(88, 334);
        this.txtBoxFaxImport.Name = "txtBoxFaxImport";
        this.txtBoxFaxImport.ReadOnly = true;
        this.txtBoxFaxImport.Size = new System.Drawing.Size(184, 20);
        this.txtBoxFaxImport.TabIndex = 215;
        this.txtBoxFaxImport.TabStop = false;
        // 
        // lblCustIDImport
        // 
        this.lblCustIDImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblCustIDImport.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblCustIDImport.Location = new System.Drawing.Point(24, 22);
        this.lblCustIDImport.Name = "lblCustIDImport";
        this.lblCustIDImport.Size = new System.Drawing.Size(56, 24);
        this.lblCustIDImport.TabIndex = 210;
        this.lblCustIDImport.Text = "Customer ID";
        this.lblCustIDImport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // txtBoxCustIDImport
        // 
        this.txtBoxCustIDImport.Location = new System.Drawing.Point(88, 22);
        this.txtBoxCustIDImport.Name = "txtBoxCustIDImport";
        this.txtBoxCustIDImport.ReadOnly = true;
        this.txtBoxCustIDImport.Size = new System.Drawing.Size(184, 20);
        this.txtBoxCustIDImport.TabIndex = 199;
        this.txtBoxCustIDImport.TabStop = false;
        // 
        // lblCompanyImport
        // 
        this.lblCompanyImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblCompanyImport.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblCompanyImport.Location = new System.Drawing.Point(8, 54);
        this.lblCompanyImport.Name = "lblCompanyImport";
        this.lblCompanyImport.Size = new System.Drawing.Size(72, 16);
        this.lblCompanyImport.TabIndex = 207;
        this.lblCompanyImport.Text = "Company";
        this.lblCompanyImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblAddressImport
        // 
        this.lblAddressImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblAddressImport.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblAddressImport.Location = new System.Drawing.Point(24, 150);
        this.lblAddressImport.Name = "lblAddressImport";
        this.lblAddressImport.Size = new System.Drawing.Size(64, 16);
        this.lblAddressImport.TabIndex = 208;
        this.lblAddressImport.Text = "Address";
        this.lblAddressImport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // txtBoxAddressImport
        // 
        this.txtBoxAddressImport.Location = new System.Drawing.Point(88, 150);
        this.txtBoxAddressImport.Name = "txtBoxAddressImport";
        this.txtBoxAddressImport.ReadOnly = true;
        this.txtBoxAddressImport.Size = new System.Drawing.Size(272, 20);
        this.txtBoxAddressImport.TabIndex = 203;
        this.txtBoxAddressImport.TabStop = false;
        // 
        // lblFnameImport
        // 
        this.lblFnameImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblFnameImport.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblFnameImport.Location = new System.Drawing.Point(8, 86);
        this.lblFnameImport.Name = "lblFnameImport";
        this.lblFnameImport.Size = new System.Drawing.Size(80, 16);
        this.lblFnameImport.TabIndex = 205;
        this.lblFnameImport.Text = "First Name";
        this.lblFnameImport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // txtBoxFnameImport
        // 
        this.txtBoxFnameImport.Location = new System.Drawing.Point(88, 86);
        this.txtBoxFnameImport.Name = "txtBoxFnameImport";
        this.txtBoxFnameImport.ReadOnly = true;
        this.txtBoxFnameImport.Size = new System.Drawing.Size(272, 20);
        this.txtBoxFnameImport.TabIndex = 201;
        this.txtBoxFnameImport.TabStop = false;
        // 
        // txtBoxLnameImport
        // 
        this.txtBoxLnameImport.Location = new System.Drawing.Point(88, 118);
        this.txtBoxLnameImport.Name = "txtBoxLnameImport";
        this.txtBoxLnameImport.ReadOnly = true;
        this.txtBoxLnameImport.Size = new System.Drawing.Size(272, 20);
        this.txtBoxLnameImport.TabIndex = 202;
        this.txtBoxLnameImport.TabStop = false;
        // 
        // txtBoxCityImport
        // 
        this.txtBoxCityImport.Location = new System.Drawing.Point(88, 182);
        this.txtBoxCityImport.Name = "txtBoxCityImport";
        this.txtBoxCityImport.ReadOnly = true;
        this.txtBoxCityImport.Size = new System.Drawing.Size(272, 20);
        this.txtBoxCityImport.TabIndex = 204;
        this.txtBoxCityImport.TabStop = false;
        // 
        // lblCityImport
        // 
        this.lblCityImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblCityImport.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblCityImport.Location = new System.Drawing.Point(48, 182);
        this.lblCityImport.Name = "lblCityImport";
        this.lblCityImport.Size = new System.Drawing.Size(32, 16);
        this.lblCityImport.TabIndex = 209;
        this.lblCityImport.Text = "City";
        this.lblCityImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblLnameImport
        // 
        this.lblLnameImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblLnameImport.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblLnameImport.Location = new System.Drawing.Point(16, 118);
        this.lblLnameImport.Name = "lblLnameImport";
        this.lblLnameImport.Size = new System.Drawing.Size(72, 16);
        this.lblLnameImport.TabIndex = 206;
        this.lblLnameImport.Text = "Last Name";
        this.lblLnameImport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // txtBoxCompanyImport
        // 
        this.txtBoxCompanyImport.Location = new System.Drawing.Point(88, 54);
        this.txtBoxCompanyImport.Name = "txtBoxCompanyImport";
        this.txtBoxCompanyImport.ReadOnly = true;
        this.txtBoxCompanyImport.Size = new System.Drawing.Size(272, 20);
        this.txtBoxCompanyImport.TabIndex = 200;
        this.txtBoxCompanyImport.TabStop = false;
        // 
        // btnCancel
        // 
        this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
        this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btnCancel.Location = new System.Drawing.Point(672, 464);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 24);
        this.btnCancel.TabIndex = 13;
        this.btnCancel.Text = "Continue";
        this.btnCancel.UseVisualStyleBackColor = false;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // btnCustInfoDuplicate
        // 
        this.btnCustInfoDuplicate.BackColor = System.Drawing.SystemColors.Control;
        this.btnCustInfoDuplicate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnCustInfoDuplicate.ForeColor = System.Drawing.Color.Navy;
        this.btnCustInfoDuplicate.Location = new System.Drawing.Point(136, 464);
        this.btnCustInfoDuplicate.Name = "btnCustInfoDuplicate";
        this.btnCustInfoDuplicate.Size = new System.Drawing.Size(144, 24);
        this.btnCustInfoDuplicate.TabIndex = 12;
        this.btnCustInfoDuplicate.Text = "same as Imported";
        this.btnCustInfoDuplicate.UseVisualStyleBackColor = false;
        this.btnCustInfoDuplicate.Click += new System.EventHandler(this.btnCustInfoDuplicate_Click);
        // 
        // lblInfo
        // 
        this.lblInfo.Location = new System.Drawing.Point(16, 8);
        this.lblInfo.Name = "lblInfo";
        this.lblInfo.Size = new System.Drawing.Size(736, 40);
        this.lblInfo.TabIndex = 15;
        this.lblInfo.Text = "An incomplete set of customer information will be retained for this quote. Please" +
    " re-enter all the customer information for this quote. Select \"same as Imported" +
    "\" or \"Continue\" to proceed.";
        this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // frmCustInfoCompare
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.BackColor = System.Drawing.SystemColors.Window;
        this.ClientSize = new System.Drawing.Size(762, 496);
        this.Controls.Add(this.lblInfo);
        this.Controls.Add(this.btnCustInfoDuplicate);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.gBoxCustInfoImport);
        this.Controls.Add(this.gBoxCustInfoCurrent);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmCustInfoCompare";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Customer Information Comparison";
        this.Load += new System.EventHandler(this.frmCustInfoCompare_Load);
        this.gBoxCustInfoCurrent.ResumeLayout(false);
        this.gBoxCustInfoCurrent.PerformLayout();
        this.gBoxCustInfoImport.ResumeLayout(false);
        this.gBoxCustInfoImport.PerformLayout();
        this.ResumeLayout(false);

    }
	#endregion

    /// <summary>
    /// Runs when the form is first loaded; all filling is done by populateControls.
    /// </summary>
    private void frmCustInfoCompare_Load(object sender, System.EventArgs e)
    {
        populateControls();
    }

    /// <summary>
    /// Only closes the form; edits were already written to objQuote by the change handlers as they
    /// happened, so closing does not undo them.
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        this.Close();
    }

    private void btnCustInfoDuplicate_Click(object sender, System.EventArgs e)
    {
        duplicateData();
    }

    /// <summary>
    /// Every change handler below follows this pattern: each keystroke, and each Text assignment
    /// made by populateControls or duplicateData, copies the control's whole text onto the matching
    /// QuoteSoldTo property; a setter that throws is reported with the handler's name instead of
    /// escaping the event.
    /// </summary>
    private void txtBoxCustID_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.objQuote.QuoteSoldToCustomerID = this.txtBoxCustID.Text;
        }
        catch (Exception k)
        {
            this.objMisc.displayMessage(k.Message, "frmCustInfo:txtBoxCustID_TextChanged()", true, true);
        }
    }

    private void txtBoxCoName_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.objQuote.QuoteSoldToCompanyName = this.txtBoxCoName.Text;
        }
        catch (Exception k)
        {
            this.objMisc.displayMessage(k.Message, "frmCustInfo:txtBoxCoName_TextChanged()", true, true);
        }
    }

    private void txtBoxFName_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.objQuote.QuoteSoldToFirstName = this.txtBoxFName.Text;
        }
        catch (Exception k)
        {
            this.objMisc.displayMessage(k.Message, "frmCustInfo:txtBoxFName_TextChanged()", true, true);
        }
    }

    private void txtBoxLName_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.objQuote.QuoteSoldToLastName = this.txtBoxLName.Text;
        }
        catch (Exception k)
        {
            this.objMisc.displayMessage(k.Message, "frmCustInfo:txtBoxLName_TextChanged()", true, true);
        }
    }

    private void txtBoxAddress_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.objQuote.QuoteSoldToAddress = this.txtBoxAddress.Text;
        }
        catch (Exception k)
        {
            this.objMisc.displayMessage(k.Message, "frmCustInfo:txtBoxAddress_TextChanged()", true, true);
        }
    }

    private void txtBoxCity_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.objQuote.QuoteSoldToCity = this.txtBoxCity.Text;
        }
        catch (Exception k)
        {
            this.objMisc.displayMessage(k.Message, "frmCustInfo:txtBoxCity_TextChanged()", true, true);
        }
    }

    private void txtBoxZip_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.objQuote.QuoteSoldToZip = this.txtBoxZip.Text;
        }
        catch (Exception k)
        {
            this.objMisc.displayMessage(k.Message, "frmCustInfo:txtBoxZip_TextChanged()", true, true);
        }
    }

    private void txtBoxPhone_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.objQuote.QuoteSoldToPhone = this.txtBoxPhone.Text;
        }
        catch (Exception k)
        {
            this.objMisc.displayMessage(k.Message, "frmCustInfo:txtBoxPhone_TextChanged()", true, true);
        }
    }

    private void txtBoxFax_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.objQuote.QuoteSoldToFax = this.txtBoxFax.Text;
        }
        catch (Exception k)
        {
            this.objMisc.displayMessage(k.Message, "frmCustInfo:txtBoxFax_TextChanged()", true, true);
        }
    }

    private void txtBoxEmail_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.objQuote.QuoteSoldToEmail = this.txtBoxEmail.Text;
        }
        catch (Exception k)
        {
            this.objMisc.displayMessage(k.Message, "frmCustInfo:txtBoxEmail_TextChanged()", true, true);
        }
    }

    /// <summary>
    /// Fires when the user picks a state or when a Text assignment selects a list item; the
    /// selected item's text becomes QuoteSoldToState.
    /// </summary>
    private void cboBoxState_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.objQuote.QuoteSoldToState = this.cboBoxState.Text;
        }
        catch (Exception k)
        {
            this.objMisc.displayMessage(k.Message, "frmCustInfo:cboBoxState_SelectedIndexChanged()", true, true);
        }
    }

    /// <summary>
    /// Same as the state handler, for the country list and QuoteSoldToCountry.
    /// </summary>
    private void cboBoxCountry_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.objQuote.QuoteSoldToCountry = this.cboBoxCountry.Text;
        }
        catch (Exception k)
        {
            this.objMisc.displayMessage(k.Message, "frmCustInfo:cboBoxCountry_SelectedIndexChanged()", true, true);
        }
    }

    #region "populateControls()"
    private void populateControls()
    {
        try
        {
            // Column 0 of each country row becomes a list item; items are appended to whatever the
            // list already holds, so a second call would list every country twice.
            foreach (DataRow objRow in objData.dsData.Tables["tblCountries"].Rows)
            {
                this.cboBoxCountry.Items.Add(objRow[0]);
            }

            foreach (DataRow objRow in objData.dsData.Tables["tblStates"].Rows)
            {
                // State names are read from column 1 of tblStates, not column 0 as for countries.
                this.cboBoxState.Items.Add(objRow[1]);
            }
            //populate controls with current data
            this.txtBoxCustID.Text = this.objQuote.QuoteSoldToCustomerID;

            // Each assignment that changes a box's text fires its TextChanged handler, which
            // writes that text back to the same QuoteSoldTo property it was read from.
            this.txtBoxCoName.Text = this.objQuote.QuoteSoldToCompanyName;

            this.txtBoxFName.Text = this.objQuote.QuoteSoldToFirstName;

            this.txtBoxLName.Text = this.objQuote.QuoteSoldToLastName;

            this.txtBoxAddress.Text = this.objQuote.QuoteSoldToAddress;

            this.txtBoxCity.Text = this.objQuote.QuoteSoldToCity;

            this.txtBoxZip.Text = this.objQuote.QuoteSoldToZip;

            this.txtBoxPhone.Text = this.objQuote.QuoteSoldToPhone;

            this.txtBoxFax.Text = this.objQuote.QuoteSoldToFax;

            this.txtBoxEmail.Text = this.objQuote.QuoteSoldToEmail;

            // The lists are filled above before this point because a drop-down-list combo box
            // selects an entry by Text only when that text matches one of its items; a selection
            // here fires cboBoxState_SelectedIndexChanged.
            this.cboBoxState.Text = this.objQuote.QuoteSoldToState;

            this.cboBoxCountry.Text = this.objQuote.QuoteSoldToCountry;

            //populate controls with import data
            this.txtBoxCustIDImport.Text = this.objQuote.QuoteImportCustomerID;

            // The imported boxes have no change handlers and are read-only, so these assignments
            // only display values.
            this.txtBoxCompanyImport.Text = this.objQuote.QuoteImportCompanyName;

            this.txtBoxFnameImport.Text = this.objQuote.QuoteImportFirstName;

            this.txtBoxLnameImport.Text = this.objQuote.QuoteImportLastName;

            this.txtBoxAddressImport.Text = this.objQuote.QuoteImportAddress;

            this.txtBoxCityImport.Text = this.objQuote.QuoteImportCity;

            this.txtBoxStateImport.Text = this.objQuote.QuoteImportState;

            this.txtBoxZipImport.Text = this.objQuote.QuoteImportZip;

            this.txtBoxCountryImport.Text = this.objQuote.QuoteImportCountry;

            this.txtBoxPhoneImport.Text = this.objQuote.QuoteImportPhone;

            this.txtBoxFaxImport.Text = this.objQuote.QuoteImportFax;

            this.txtBoxEmailImport.Text = this.objQuote.QuoteImportEmail;
        }
        catch (Exception e)
        {
            // No rollback is done, so a failure part way through leaves the earlier controls
            // filled and the later ones empty.
            this.objMisc.displayMessage(e.Message, "frmCustInfo:populateControls()", true, true);
        }
    }
    #endregion

    #region "duplicateData()"
    /// <summary>
    /// Copies all twelve imported fields onto the sold-to fields first, then refreshes the editable
    /// controls; the refresh fires the change handlers, which write the same values to objQuote a
    /// second time.
    /// </summary>
    private void duplicateData()
    {
        try
        {
            this.objQuote.QuoteSoldToCustomerID  = this.objQuote.QuoteImportCustomerID;

            this.objQuote.QuoteSoldToCompanyName = this.objQuote.QuoteImportCompanyName;

            this.objQuote.QuoteSoldToFirstName = this.objQuote.QuoteImportFirstName;

            this.objQuote.QuoteSoldToLastName = this.objQuote.QuoteImportLastName;

            this.objQuote.QuoteSoldToAddress = this.objQuote.QuoteImportAddress;

            this.objQuote.QuoteSoldToCity = this.objQuote.QuoteImportCity;

            this.objQuote.QuoteSoldToState = this.objQuote.QuoteImportState;

            this.objQuote.QuoteSoldToZip = this.objQuote.QuoteImportZip;

            this.objQuote.QuoteSoldToCountry = this.objQuote.QuoteImportCountry;

            this.objQuote.QuoteSoldToPhone = this.objQuote.QuoteImportPhone;

            this.objQuote.QuoteSoldToFax = this.objQuote.QuoteImportFax;

            this.objQuote.QuoteSoldToEmail = this.objQuote.QuoteImportEmail;

            //copy data back to controls
            this.txtBoxCustID.Text = this.objQuote.QuoteSoldToCustomerID;

            this.txtBoxCoName.Text = this.objQuote.QuoteSoldToCompanyName;

            this.txtBoxFName.Text = this.objQuote.QuoteSoldToFirstName;

            this.txtBoxLName.Text = this.objQuote.QuoteSoldToLastName;

            this.txtBoxAddress.Text = this.objQuote.QuoteSoldToAddress;

            this.txtBoxCity.Text = this.objQuote.QuoteSoldToCity;

            this.txtBoxZip.Text = this.objQuote.QuoteSoldToZip;

            this.txtBoxPhone.Text = this.objQuote.QuoteSoldToPhone;

            this.txtBoxFax.Text = this.objQuote.QuoteSoldToFax;

            this.txtBoxEmail.Text = this.objQuote.QuoteSoldToEmail;

            // The combo boxes are refreshed last, using the items loaded earlier by
            // populateControls.
            this.cboBoxState.Text = this.objQuote.QuoteSoldToState;

            this.cboBoxCountry.Text = this.objQuote.QuoteSoldToCountry;
        }
        catch (Exception e)
        {
            // The copies run one at a time, so a failure can leave some sold-to fields replaced
            // and others unchanged.
            this.objMisc.displayMessage(e.Message, "frmCustInfo:duplicateData()", true, true);
        }
    }
    #endregion

}
}
