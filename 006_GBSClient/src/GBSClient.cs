/*
 * Gives a desktop window for signing in to a remote SOAP service, browsing the user's projects and
 * runs, uploading a gbXML model as a new run, and rendering a local VRML view of that model.
 * Signing in trades the typed credentials for an access token. Each later service call sends that
 * token along with the selected ProjectID or RunID, and each builds a fresh BasicHttpBinding that
 * first gets the registry-backed proxy settings. Project and run lists arrive as XML text, are
 * loaded into DataSets and are bound to a combo box and a list box; their selection events trigger
 * the next fetch and turn control groups on or off. The gbXML path comes from a file dialog or
 * from a zip named on the command line, and both the upload and the VRML conversion read it from
 * dlgFile.FileName.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Xsl;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using GBSClient.ServiceGBSSOAP;
using System.Net;

namespace GBSClient
{
	/// <summary>
	/// Main window. The fields below hold the session (token, current project and run), the proxy
	/// settings and the last fetched project and run tables, and all of the event handlers share
	/// them.
	/// </summary>
	public class GBSClient : Form
	{
        #region Fields and Properties
		/// <summary>
		/// Decrypts the OAuth consumer key and secret held in application settings when the form is
		/// constructed.
		/// </summary>
		private ClientSecurity my_crypto;

		/// <summary>
		/// Proxy host and port, filled by getProxySettings from the registry; setProxyWCFBinding
		/// reads them only while bUseProxy is true.
		/// </summary>
		private string sProxyAddress;
		private string sProxyPort;
		/// <summary>
		/// Consumer key and secret, passed to OAuthAuthenticate on every sign-in attempt.
		/// </summary>
		private string consumerKey;
		private string secretKey;
		private bool bUseProxy;
		/// <summary>
		/// When non-empty, replaces the c:\ starting folder that btnFile_Click gives the file
		/// dialog.
		/// </summary>
		private string initFolder;
		/// <summary>
		/// Endpoint passed to every generated service client the form creates, so each call goes to
		/// the same address from settings.
		/// </summary>
		public System.ServiceModel.EndpointAddress serviceaddress;
		/// <summary>
		/// Set only when a sign-in reply passes the error checks; every list, upload and results
		/// call sends it.
		/// </summary>
		private string AccessToken;
		/// <summary>
		/// Id of the project selected in cboProject, written by SetProjectData; the value 0 comes
		/// from the placeholder row the service returns when there are no projects.
		/// </summary>
		private int ProjectID;
		/// <summary>
		/// Stays null until a sign-in succeeds. RefreshProjectList, RefreshRunsList and
		/// btnResults_Click check it and show "Invalid inputs" instead of calling the service.
		/// </summary>
		private string Username;
		private string Password;
		private int UserID;
		/// <summary>
		/// Id of the run selected in lstRuns; btnViewRun_Click asks for results of this run.
		/// </summary>
		private int RunID;
		/// <summary>
		/// Model path, set from the command line or the file dialog.
		/// </summary>
		private string gbXMLFile;
		/// <summary>
		/// Each refresh replaces this with a new DataSet before calling the service, so a failed
		/// refresh leaves it empty; id lookups read Tables[0].
		/// </summary>
		private DataSet datProjSet;
		private DataSet datRunSet;
		/// <summary>
		/// Not assigned anywhere in this file; proxy use goes through setProxyWCFBinding instead.
		/// </summary>
		private System.Net.IWebProxy proxyObject;

		private Button _btnResults;
		private Button _btnExit;
		private LinkLabel _LinkLabel_SSO;
		private TextBox _txtPassword;
		private Button _btnLogin;
		private ListBox _lstRuns;
		private ComboBox _cboProject;
		private Button _btnDefaultProject;
		private Button _btnViewRun;
		private Button _btnFile;
		private Button _Button1;
		private Button _btnProxy;
		private Button _btnVRML;
		private Button _btnRunList;
		/// <summary>
		/// Proxy settings dialog; btnProxy_Click shows it, then re-reads the registry.
		/// </summary>
		private Proxy proxyform;
		private System.ComponentModel.IContainer components;

		internal virtual TextBox txtRunTitle
		{
			get;
			set;
		}
		/// <summary>
		/// Each control property with a backing field follows one wiring pattern: the setter
		/// detaches the handler from the old control and attaches it to the new one. The
		/// assignments in InitializeComponent therefore connect each control to its handler, and
		/// replacing a control moves the handler along with it.
		/// </summary>
		internal virtual Button btnResults
		{
			get { return _btnResults; }
			set
			{
				EventHandler handler = new EventHandler(this.btnResults_Click);
				Button button = this._btnResults;
				if (button != null)
				{
					button.Click -= handler;
				}
				this._btnResults = value;
				button = this._btnResults;
				if (button != null)
				{
					button.Click += handler;
				}
			}
		}
		internal virtual Button btnExit
		{
			get { return _btnExit; }
			set
			{
				EventHandler handler = new EventHandler(this.btnExit_Click);
				Button button = this._btnExit;
				if (button != null)
				{
					button.Click -= handler;
				}
				this._btnExit = value;
				button = this._btnExit;
				if (button != null)
				{
					button.Click += handler;
				}
			}
		}
		internal virtual GroupBox GroupBox1
		{
			get;
			set;
		}
		/// <summary>
		/// Tips dialog. It is created in the constructor and reused: at load when it asks to open
		/// on startup, and from Button1.
		/// </summary>
		private Help helpform;

		internal virtual Label Label5
		{
			get;
			set;
		}
		internal virtual Label Label6
		{
			get;
			set;
		}
		internal virtual Label Label7
		{
			get;
			set;
		}
		internal virtual Label Label_VerNum
		{
			get;
			set;
		}
		internal virtual LinkLabel LinkLabel_SSO
		{
			get { return _LinkLabel_SSO; }
			set
			{
				LinkLabelLinkClickedEventHandler handler = new LinkLabelLinkClickedEventHandler(this.LinkLabel_SSO_LinkClicked);
				LinkLabel linkLabel = this._LinkLabel_SSO;
				if (linkLabel != null)
				{
					linkLabel.LinkClicked -= handler;
				}
				this._LinkLabel_SSO = value;
				linkLabel = this._LinkLabel_SSO;
				if (linkLabel != null)
				{
					linkLabel.LinkClicked += handler;
				}
			}
		}

        #endregion

		/// <summary>
		/// Subscribed to the static SystemEvents.UserPreferenceChanged in the constructor. It
		/// rescales this form and both dialogs together, so all three keep matching font sizes.
		/// </summary>
		private void UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
            this.changeFontSize();
            this.helpform.changeFontSize();
            this.proxyform.changeFontSize();
		}

		/// <summary>
		/// Applies the size from getFontSize to the form. The three heading labels get the same
		/// size plus 1.75 points, in bold; for example, 8.25 becomes 10.0 for the headings.
		/// </summary>
		private void changeFontSize()
		{
			float fontSize = GBSClient.getFontSize();
			this.Font = new Font(this.Font.Name, fontSize);
			Font font = new Font(this.Label5.Font.Name, fontSize + 1.75f, FontStyle.Bold);
			this.Label6.Font = font;
			this.Label7.Font = font;
			this.Label5.Font = font;
		}

		/// <summary>
		/// Takes the first byte of the IconFont registry value and returns 255 minus that byte
		/// minus 1.75. For example, a first byte of 243 gives 255 - 243 - 1.75 = 10.25. The initial
		/// 8.25 is always overwritten once the value is read.
		/// </summary>
		public static float getFontSize()
		{
			float fontSize = 8.25f;
			Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Control Panel\\\\Desktop\\\\WindowMetrics");
			byte[] iconFont = (byte[])registryKey.GetValue("IconFont");
			fontSize = (255 - iconFont[0]) - 1.75f;
			registryKey.Close();
			return fontSize;
		}

		/// <summary>
		/// The order matters here. The help and proxy dialogs must exist before the
		/// UserPreferenceChanged handler can call them. changeFontSize uses Label5, so it has to
		/// run after InitializeComponent. getProxySettings fills the proxy fields before any
		/// service call. Label_VerNum shows the product version of the running assembly.
		/// </summary>
		public GBSClient()
		{
			this.Load += this.GBSClient_Load;
			this.my_crypto = new ClientSecurity();
			this.sProxyAddress = string.Empty;
			this.sProxyPort = string.Empty;
			this.consumerKey = this.my_crypto.DecryptString(My.MySettingsProperty.Settings.identityOAuthConsumerKey);
			this.secretKey = this.my_crypto.DecryptString(My.MySettingsProperty.Settings.identityOAuthConsumerSecret);
			this.bUseProxy = false;
			this.initFolder = string.Empty;
			this.serviceaddress = new System.ServiceModel.EndpointAddress(My.MySettingsProperty.Settings.GBSSoap_ServiceAddress);
			this.helpform = new Help();
			this.proxyform = new Proxy();
			this.InitializeComponent();
			this.changeFontSize();
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += this.UserPreferenceChanged;
			this.getProxySettings();
			this.Label_VerNum.Text = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code

		internal virtual Label Label1
		{
			get;
			set;
		}
		internal virtual Label Label2
		{
			get;
			set;
		}
		internal virtual TextBox txtUsername
		{
			get;
			set;
		}
		/// <summary>
		/// This wiring routes key presses in the password box to txtPassword_KeyPress, which turns
		/// Enter into a sign-in.
		/// </summary>
		internal virtual TextBox txtPassword
		{
			get
			{
				return this._txtPassword;
			}
			set
			{
				KeyPressEventHandler handler = new KeyPressEventHandler(this.txtPassword_KeyPress);
				TextBox textBox = this._txtPassword;
				if (textBox != null)
				{
					textBox.KeyPress -= handler;
				}
				this._txtPassword = value;
				textBox = this._txtPassword;
				if (textBox != null)
				{
					textBox.KeyPress += handler;
				}
			}
		}
		internal virtual Label Label3
		{
			get;
			set;
		}
		internal virtual Label Label4
		{
			get;
			set;
		}
		internal virtual ToolTip tipNewUser
		{
			get;
			set;
		}
		internal virtual Button btnLogin
		{
			get { return _btnLogin; }
			set
			{
				// The Sign In button is wired to btnLogin_Click.
				EventHandler handler = new EventHandler(this.btnLogin_Click);
				Button button = this._btnLogin;
				if (button != null)
				{
					button.Click -= handler;
				}
				this._btnLogin = value;
				button = this._btnLogin;
				if (button != null)
				{
					button.Click += handler;
				}
			}
		}
		/// <summary>
		/// Any change of selection reaches lstRuns_SelectedIndexChanged, including the SetSelected
		/// call that RefreshRunsList makes after binding.
		/// </summary>
		internal virtual ListBox lstRuns
		{
			get
			{
				return this._lstRuns;
			}
			set
			{
				EventHandler handler = new EventHandler(this.lstRuns_SelectedIndexChanged);
				ListBox listBox = this._lstRuns;
				if (listBox != null)
				{
					listBox.SelectedIndexChanged -= handler;
				}
				this._lstRuns = value;
				listBox = this._lstRuns;
				if (listBox != null)
				{
					listBox.SelectedIndexChanged += handler;
				}
			}
		}
		/// <summary>
		/// Selection changes reach cboProject_SelectedValueChanged, which loads the chosen
		/// project's details and its runs.
		/// </summary>
		internal virtual ComboBox cboProject
		{
			get
			{
				return this._cboProject;
			}
			set
			{
				EventHandler handler = new EventHandler(this.cboProject_SelectedValueChanged);
				ComboBox comboBox = this._cboProject;
				if (comboBox != null)
				{
					comboBox.SelectedValueChanged -= handler;
				}
				this._cboProject = value;
				comboBox = this._cboProject;
				if (comboBox != null)
				{
					comboBox.SelectedValueChanged += handler;
				}
			}
		}
		internal virtual Button btnDefaultProject
		{
			get { return _btnDefaultProject; }
			set
			{
				EventHandler handler = new EventHandler(this.btnDefaultProject_Click);
				Button button = this._btnDefaultProject;
				if (button != null)
				{
					button.Click -= handler;
				}
				this._btnDefaultProject = value;
				button = this._btnDefaultProject;
				if (button != null)
				{
					button.Click += handler;
				}
			}
		}
		internal virtual Button btnViewRun
		{
			get { return _btnViewRun; }
			set
			{
				EventHandler handler = new EventHandler(this.btnViewRun_Click);
				Button button = this._btnViewRun;
				if (button != null)
				{
					button.Click -= handler;
				}
				this._btnViewRun = value;
				button = this._btnViewRun;
				if (button != null)
				{
					button.Click += handler;
				}
			}
		}
		internal virtual Label lblProjInfo
		{
			get;
			set;
		}
		internal virtual Button btnFile
		{
			get { return _btnFile; }
			set
			{
				EventHandler handler = new EventHandler(this.btnFile_Click);
				Button button = this._btnFile;
				if (button != null)
				{
					button.Click -= handler;
				}
				this._btnFile = value;
				button = this._btnFile;
				if (button != null)
				{
					button.Click += handler;
				}
			}
		}
		internal virtual OpenFileDialog dlgFile
		{
			get;
			set;
		}
		internal virtual Label lblFile
		{
			get;
			set;
		}
		internal virtual Button Button1
		{
			get { return _Button1; }
			set
			{
				EventHandler handler = new EventHandler(this.Button1_Click);
				Button button = this._Button1;
				if (button != null)
				{
					button.Click -= handler;
				}
				this._Button1 = value;
				button = this._Button1;
				if (button != null)
				{
					button.Click += handler;
				}
			}
		}
		internal virtual Button btnProxy
		{
			get { return _btnProxy; }
			set
			{
				EventHandler handler = new EventHandler(this.btnProxy_Click);
				Button button = this._btnProxy;
				if (button != null)
				{
					button.Click -= handler;
				}
				this._btnProxy = value;
				button = this._btnProxy;
				if (button != null)
				{
					button.Click += handler;
				}
			}
		}
		internal virtual CheckBox chkExterior
		{
			get;
			set;
		}
		internal virtual Button btnVRML
		{
			get { return _btnVRML; }
			set
			{
				EventHandler handler = new EventHandler(this.btnVRML_Click);
				Button button = this._btnVRML;
				if (button != null)
				{
					button.Click -= handler;
				}
				this._btnVRML = value;
				button = this._btnVRML;
				if (button != null)
				{
					button.Click += handler;
				}
			}
		}
		internal virtual CheckBox chkUnderground
		{
			get;
			set;
		}
		internal virtual CheckBox chkInterior
		{
			get;
			set;
		}
		internal virtual Button btnRunList
		{
			get { return _btnRunList; }
			set
			{
				EventHandler handler = new EventHandler(this.btnRunList_Click);
				Button button = this._btnRunList;
				if (button != null)
				{
					button.Click -= handler;
				}
				this._btnRunList = value;
				button = this._btnRunList;
				if (button != null)
				{
					button.Click += handler;
				}
			}
		}
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GBSClient));
			this.Label5 = new Label();
			this.Label6 = new Label();
			this.Label7 = new Label();
			this.Label1 = new Label();
			this.Label2 = new Label();
			this.txtUsername = new TextBox();
			this.txtPassword = new TextBox();
			this.Label3 = new Label();
			this.btnLogin = new Button();
			this.Label4 = new Label();
			this.tipNewUser = new ToolTip(this.components);
			this.btnDefaultProject = new Button();
			this.btnViewRun = new Button();
			this.txtRunTitle = new TextBox();
			this.btnVRML = new Button();
			this.btnRunList = new Button();
			this.lstRuns = new ListBox();
			this.cboProject = new ComboBox();
			this.lblProjInfo = new Label();
			this.chkUnderground = new CheckBox();
			this.chkInterior = new CheckBox();
			this.chkExterior = new CheckBox();
			this.lblFile = new Label();
			this.btnResults = new Button();
			this.btnFile = new Button();
			this.dlgFile = new OpenFileDialog();
			this.Button1 = new Button();
			this.btnExit = new Button();
			this.btnProxy = new Button();
			this.GroupBox1 = new GroupBox();
			this.Label_VerNum = new Label();
			this.LinkLabel_SSO = new LinkLabel();
			Label lblRunTitle = new Label();
			Label Label8 = new Label();
			this.SuspendLayout();
			//
			//lblRunTitle
			//
			lblRunTitle.AutoSize = true;
			lblRunTitle.Location = new System.Drawing.Point(13, 532);
			lblRunTitle.Name = "lblRunTitle";
			lblRunTitle.Size = new System.Drawing.Size(73, 13);
			lblRunTitle.TabIndex = 27;
			lblRunTitle.Text = "Save Run As:";
			//
			//Label8
			//
			Label8.AutoSize = true;
			Label8.Location = new System.Drawing.Point(13, 420);
			Label8.Name = "Label8";
			Label8.Size = new System.Drawing.Size(94, 13);
			Label8.TabIndex = 22;
			Label8.Text = "3D VRML Display:";
			//
			//Label5
			//
			this.Label5.AccessibleName = "";
			this.Label5.AutoSize = true;
			this.Label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.Label5.Location = new System.Drawing.Point(5, 9);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(66, 20);
			this.Label5.TabIndex = 0;
			this.Label5.Text = "Sign In";
			//
			//Label6
			//
			this.Label6.AutoSize = true;
			this.Label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.Label6.Location = new System.Drawing.Point(5, 151);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(199, 20);
			this.Label6.TabIndex = 0;
			this.Label6.Text = "View Projects and Runs";
			//
			//Label7
			//
			this.Label7.AutoSize = true;
			this.Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.Label7.Location = new System.Drawing.Point(4, 353);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(155, 20);
			this.Label7.TabIndex = 19;
			this.Label7.Text = "Create a New Run";
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(13, 38);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(66, 13);
			this.Label1.TabIndex = 1;
			this.Label1.Text = "Autodesk ID";
			//
			//Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(13, 67);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(53, 13);
			this.Label2.TabIndex = 3;
			this.Label2.Text = "Password";
			//
			//txtUsername
			//
			this.txtUsername.Location = new System.Drawing.Point(85, 31);
			this.txtUsername.MaxLength = 50;
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(189, 20);
			this.txtUsername.TabIndex = 2;
			//
			//txtPassword
			//
			this.txtPassword.Location = new System.Drawing.Point(85, 60);
			this.txtPassword.MaxLength = 50;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(189, 20);
			this.txtPassword.TabIndex = 4;
			//
			//Label3
			//
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(13, 177);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(48, 13);
			this.Label3.TabIndex = 11;
			this.Label3.Text = "Projects:";
			//
			//btnLogin
			//
			this.btnLogin.FlatStyle = FlatStyle.System;
			this.btnLogin.Location = new System.Drawing.Point(85, 88);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Size = new System.Drawing.Size(79, 23);
			this.btnLogin.TabIndex = 6;
			this.btnLogin.Text = "Sign In";
			//
			//Label4
			//
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(13, 225);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(35, 13);
			this.Label4.TabIndex = 15;
			this.Label4.Text = "Runs:";
			//
			//btnDefaultProject
			//
			this.btnDefaultProject.Enabled = false;
			this.btnDefaultProject.FlatStyle = FlatStyle.System;
			this.btnDefaultProject.Location = new System.Drawing.Point(329, 175);
			this.btnDefaultProject.Name = "btnDefaultProject";
			this.btnDefaultProject.Size = new System.Drawing.Size(86, 23);
			this.btnDefaultProject.TabIndex = 13;
			this.btnDefaultProject.Text = "Refresh";
			this.tipNewUser.SetToolTip(this.btnDefaultProject, "Refresh the project list at left.");
			//
			//btnViewRun
			//
			this.btnViewRun.Enabled = false;
			this.btnViewRun.FlatStyle = FlatStyle.System;
			this.btnViewRun.Location = new System.Drawing.Point(72, 319);
			this.btnViewRun.Name = "btnViewRun";
			this.btnViewRun.Size = new System.Drawing.Size(79, 23);
			this.btnViewRun.TabIndex = 18;
			this.btnViewRun.Text = "View Results";
			this.tipNewUser.SetToolTip(this.btnViewRun, "View results for run selected at left in browser.");
			//
			//txtRunTitle
			//
			this.txtRunTitle.Enabled = false;
			this.txtRunTitle.Location = new System.Drawing.Point(99, 529);
			this.txtRunTitle.MaxLength = 50;
			this.txtRunTitle.Name = "txtRunTitle";
			this.txtRunTitle.Size = new System.Drawing.Size(316, 20);
			this.txtRunTitle.TabIndex = 28;
			this.tipNewUser.SetToolTip(this.txtRunTitle, "Enter unique title for this run.");
			//
			//btnVRML
			//
			this.btnVRML.Enabled = false;
			this.btnVRML.FlatStyle = FlatStyle.System;
			this.btnVRML.Location = new System.Drawing.Point(329, 496);
			this.btnVRML.Name = "btnVRML";
			this.btnVRML.Size = new System.Drawing.Size(86, 23);
			this.btnVRML.TabIndex = 26;
			this.btnVRML.Text = "View 3D VRML";
			this.tipNewUser.SetToolTip(this.btnVRML, "View 3D VRML file for selected file.");
			//
			//btnRunList
			//
			this.btnRunList.Enabled = false;
			this.btnRunList.FlatStyle = FlatStyle.System;
			this.btnRunList.Location = new System.Drawing.Point(329, 225);
			this.btnRunList.Name = "btnRunList";
			this.btnRunList.Size = new System.Drawing.Size(86, 23);
			this.btnRunList.TabIndex = 17;
			this.btnRunList.Text = "Refresh";
			this.tipNewUser.SetToolTip(this.btnRunList, "Refresh the Runs list at left.");
			//
			//lstRuns
			//
			this.lstRuns.Enabled = false;
			this.lstRuns.HorizontalScrollbar = true;
			this.lstRuns.Location = new System.Drawing.Point(72, 225);
			this.lstRuns.Name = "lstRuns";
			this.lstRuns.Size = new System.Drawing.Size(251, 82);
			this.lstRuns.TabIndex = 16;
			//
			//cboProject
			//
			this.cboProject.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboProject.Enabled = false;
			this.cboProject.Location = new System.Drawing.Point(72, 177);
			this.cboProject.Name = "cboProject";
			this.cboProject.Size = new System.Drawing.Size(251, 21);
			this.cboProject.TabIndex = 12;
			//
			//lblProjInfo
			//
			this.lblProjInfo.Location = new System.Drawing.Point(72, 201);
			this.lblProjInfo.Name = "lblProjInfo";
			this.lblProjInfo.Size = new System.Drawing.Size(353, 21);
			this.lblProjInfo.TabIndex = 14;
			//
			//chkUnderground
			//
			this.chkUnderground.Checked = true;
			this.chkUnderground.CheckState = CheckState.Checked;
			this.chkUnderground.Enabled = false;
			this.chkUnderground.Location = new System.Drawing.Point(33, 496);
			this.chkUnderground.Name = "chkUnderground";
			this.chkUnderground.Size = new System.Drawing.Size(152, 24);
			this.chkUnderground.TabIndex = 25;
			this.chkUnderground.Text = "Underground Surfaces";
			//
			//chkInterior
			//
			this.chkInterior.Checked = true;
			this.chkInterior.CheckState = CheckState.Checked;
			this.chkInterior.Enabled = false;
			this.chkInterior.Location = new System.Drawing.Point(33, 466);
			this.chkInterior.Name = "chkInterior";
			this.chkInterior.Size = new System.Drawing.Size(128, 24);
			this.chkInterior.TabIndex = 24;
			this.chkInterior.Text = "Interior Surfaces";
			//
			//chkExterior
			//
			this.chkExterior.Checked = true;
			this.chkExterior.CheckState = CheckState.Checked;
			this.chkExterior.Enabled = false;
			this.chkExterior.Location = new System.Drawing.Point(33, 436);
			this.chkExterior.Name = "chkExterior";
			this.chkExterior.Size = new System.Drawing.Size(128, 24);
			this.chkExterior.TabIndex = 23;
			this.chkExterior.Text = "Exterior Surfaces";
			//
			//lblFile
			//
			this.lblFile.Location = new System.Drawing.Point(151, 388);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(274, 18);
			this.lblFile.TabIndex = 21;
			//
			//btnResults
			//
			this.btnResults.Enabled = false;
			this.btnResults.FlatStyle = FlatStyle.System;
			this.btnResults.Location = new System.Drawing.Point(17, 565);
			this.btnResults.Name = "btnResults";
			this.btnResults.Size = new System.Drawing.Size(117, 23);
			this.btnResults.TabIndex = 29;
			this.btnResults.Text = "Create New Run";
			//
			//btnFile
			//
			this.btnFile.Enabled = false;
			this.btnFile.FlatStyle = FlatStyle.System;
			this.btnFile.Location = new System.Drawing.Point(17, 382);
			this.btnFile.Name = "btnFile";
			this.btnFile.Size = new System.Drawing.Size(117, 23);
			this.btnFile.TabIndex = 20;
			this.btnFile.Text = "Browse gbXML File...";
			//
			//Button1
			//
			this.Button1.FlatStyle = FlatStyle.System;
			this.Button1.Location = new System.Drawing.Point(382, 6);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(43, 23);
			this.Button1.TabIndex = 9;
			this.Button1.Text = "Tips";
			//
			//btnExit
			//
			this.btnExit.FlatStyle = FlatStyle.System;
			this.btnExit.Location = new System.Drawing.Point(329, 565);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(86, 23);
			this.btnExit.TabIndex = 30;
			this.btnExit.Text = "Close";
			//
			//btnProxy
			//
			this.btnProxy.FlatStyle = FlatStyle.System;
			this.btnProxy.Location = new System.Drawing.Point(329, 115);
			this.btnProxy.Name = "btnProxy";
			this.btnProxy.Size = new System.Drawing.Size(86, 23);
			this.btnProxy.TabIndex = 8;
			this.btnProxy.Text = "Set Proxy...";
			//
			//GroupBox1
			//
			this.GroupBox1.Location = new System.Drawing.Point(2, 146);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(423, 2);
			this.GroupBox1.TabIndex = 10;
			this.GroupBox1.TabStop = false;
			//
			//Label_VerNum
			//
			this.Label_VerNum.AutoSize = true;
			this.Label_VerNum.Location = new System.Drawing.Point(347, 601);
			this.Label_VerNum.Name = "Label_VerNum";
			this.Label_VerNum.Size = new System.Drawing.Size(42, 13);
			this.Label_VerNum.TabIndex = 1;
			this.Label_VerNum.Text = "Version";
			//
			//LinkLabel_SSO
			//
			this.LinkLabel_SSO.AutoSize = true;
			this.LinkLabel_SSO.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.LinkLabel_SSO.Location = new System.Drawing.Point(85, 121);
			this.LinkLabel_SSO.Name = "LinkLabel_SSO";
			this.LinkLabel_SSO.Size = new System.Drawing.Size(172, 17);
			this.LinkLabel_SSO.TabIndex = 31;
            this.LinkLabel_SSO.TabStop = true;
			this.LinkLabel_SSO.Text = "Having trouble signing in?";
			//
			//GBSClient
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.BackColor = Color.White;
			this.ClientSize = new System.Drawing.Size(431, 625);
			this.Controls.Add(this.LinkLabel_SSO);
			this.Controls.Add(this.Label_VerNum);
			this.Controls.Add(Label8);
			this.Controls.Add(this.chkUnderground);
			this.Controls.Add(this.Label7);
			this.Controls.Add(this.chkInterior);
			this.Controls.Add(this.btnVRML);
			this.Controls.Add(this.chkExterior);
			this.Controls.Add(this.txtRunTitle);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(lblRunTitle);
			this.Controls.Add(this.Label6);
			this.Controls.Add(this.btnResults);
			this.Controls.Add(this.Label5);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.btnRunList);
			this.Controls.Add(this.btnProxy);
			this.Controls.Add(this.btnFile);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.Button1);
			this.Controls.Add(this.lblProjInfo);
			this.Controls.Add(this.btnViewRun);
			this.Controls.Add(this.btnDefaultProject);
			this.Controls.Add(this.Label4);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUsername);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.cboProject);
			this.Controls.Add(this.lstRuns);
			this.Controls.Add(this.btnLogin);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.Name = "GBSClient";
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Autodesk Green Building Studio 2010 Desktop";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

#endregion

		/// <summary>
		/// Copies one named entry out of a zip file and returns true when the copy completes. It
		/// returns false when the entry is missing, or after showing the message of any exception.
		/// With OriginalPath equal to 1, the entry is written under its own stored directory,
		/// resolved against the current directory; otherwise it goes flat into DestPath under its
		/// file name alone.
		/// </summary>
		private bool ExtractSpecificZipFile(string SourceZipPath, string FileName, string DestPath, string password, int OriginalPath)
		{
			bool result;
			try
			{
				// The copy loop reads decompressed data through this fixed 4097-byte buffer, so
				// memory use does not grow with the size of the entry.
				byte[] buffer = new byte[4097];
				FileStream fileStream = new FileStream(SourceZipPath, FileMode.Open, FileAccess.Read);
				ZipFile zipFile = new ZipFile(fileStream);
				ZipEntry entry = zipFile.GetEntry(FileName);
				if ((entry == null))
				{
					result = false;
				}
				else
				{
					ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream inflaterInputStream = (ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream)zipFile.GetInputStream(entry);
					FileStream destStream;
					if ((OriginalPath == 1))
					{
						// The entry's directory part is created first so that the FileStream below
						// can open a file inside it.
						string directoryName = Path.GetDirectoryName(entry.Name);
						Directory.CreateDirectory(directoryName);
						destStream = new FileStream(directoryName + "\\" + Path.GetFileName(entry.Name), FileMode.Create, FileAccess.Write);
					}
					else
					{
						destStream = new FileStream(DestPath + "\\" + Path.GetFileName(entry.Name), FileMode.Create, FileAccess.Write);
					}
					int bytesRead;
					do
					{
						// Read returns 0 only at the end of the entry. The final zero-length write
						// is harmless, and the loop then exits.
						bytesRead = inflaterInputStream.Read(buffer, 0, buffer.Length);
						destStream.Write(buffer, 0, bytesRead);
					}
					while ((bytesRead > 0));
					inflaterInputStream.Close();
					destStream.Close();
					fileStream.Close();
					result = true;
				}
			}
			catch (Exception ex)
			{
				// Records the error in the VB runtime error state, shows it, then clears it; the
				// caller sees only false.
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Picks up a model passed at launch. The arguments "/TmpFile &lt;zip&gt;" name a zip in
		/// the temp folder, whose model.xml is extracted there and used. Any other command line is
		/// taken as a model path as-is. The path is shown and the VRML controls are turned on only
		/// if that file exists.
		/// </summary>
		private void CheckCommandLine()
		{
			// Interaction.Command returns every launch argument as one string, which is then split
			// on single spaces.
			this.gbXMLFile = Interaction.Command();
			string[] commandArgs = Strings.Split(this.gbXMLFile, " ", -1, CompareMethod.Binary);
			if (commandArgs.Length > 1 && Operators.CompareString(commandArgs[0], "/TmpFile", false) == 0)
			{
				// Only the last path segment of the second argument is kept and looked up in the
				// temp folder. For example, "C:\x\export.zip" in quotes becomes export.zip inside
				// Path.GetTempPath().
				string[] pathParts = commandArgs[1].Replace("\"", null).Split('\\');
				if (this.ExtractSpecificZipFile(Path.GetTempPath() + pathParts[pathParts.Length - 1], "model.xml", Path.GetTempPath(), "none", 0))
				{
					// Reached only on a successful extraction; if extraction fails, gbXMLFile
					// still holds the raw command line, and the File.Exists check below then
					// fails.
					this.gbXMLFile = Path.GetTempPath() + "model.xml";
				}
			}
			// Presetting the dialog's file name lets upload and VRML conversion use this model
			// without browsing.
			this.dlgFile.FileName = this.gbXMLFile;
			if (File.Exists(this.gbXMLFile))
			{
				this.lblFile.Text = this.gbXMLFile;
				// A path too wide for the label is shortened to its first 7 characters, ".. ..",
				// and the part from the last backslash onward. For example,
				// C:\Users\me\projects\model.xml is shown as C:\User.. ..\model.xml, and the
				// tooltip keeps the full path.
				if (this.lblFile.PreferredWidth > 375)
				{
					this.lblFile.Text = Strings.Left(this.gbXMLFile, 7) + ".. .." + Strings.Right(this.gbXMLFile, this.gbXMLFile.Length - this.gbXMLFile.LastIndexOf("\\"));
				}
				this.tipNewUser.SetToolTip(this.lblFile, this.gbXMLFile);
				// The suggested run title is the file name after the last backslash, for example
				// model.xml.
				this.txtRunTitle.Text = Strings.Right(this.gbXMLFile, this.gbXMLFile.Length - this.gbXMLFile.LastIndexOf("\\") - 1);
				this.EnableGroupVRML(true);
			}
		}

		/// <summary>
		/// Reads the command line before the optional startup tips dialog appears, so a model
		/// passed at launch is already shown behind it.
		/// </summary>
		private void GBSClient_Load(object sender, EventArgs e)
		{
			this.CheckCommandLine();
			try
			{
				if (this.helpform.OpenOnStartup())
				{
					this.helpform.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message + " Type: " + ex.GetType().ToString(), MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Removes the plain username and password values when the encrypted username_x1 value does
		/// not exist yet; DeleteValue with false ignores values that are missing.
		/// </summary>
		private void CheckPasswordDeleteOnly(ref Microsoft.Win32.RegistryKey regsubkey)
		{
			if (Information.IsNothing(regsubkey.GetValue("username_x1")))
			{
				regsubkey.DeleteValue("username", false);
				regsubkey.DeleteValue("password", false);
			}
		}

		/// <summary>
		/// Moves credentials to encrypted storage and prefills the sign-in boxes. Without
		/// username_x1, it reads the plain values, deletes them, and writes their encrypted forms
		/// (or empty strings) under the _x1 names. With username_x1 present, it decrypts both
		/// stored values instead.
		/// </summary>
		private void DoNewPasswordLogic(ref Microsoft.Win32.RegistryKey regsubkey)
		{
			string encryptedUserName = "";
			string encryptedPassword = "";
			ClientSecurity clientSecurity = new ClientSecurity();
			string userName;
			string password;
			if (Information.IsNothing(regsubkey.GetValue("username_x1")))
			{
				userName = Conversions.ToString(regsubkey.GetValue("username", ""));
				password = Conversions.ToString(regsubkey.GetValue("password", ""));
				regsubkey.DeleteValue("username", false);
				regsubkey.DeleteValue("password", false);
				// Encrypts only when both plain values are non-empty; otherwise empty _x1 values
				// are written, which still mark the migration as done on later calls.
				if ((Operators.CompareString(userName, "", false) != 0) & (Operators.CompareString(password, "", false) != 0))
				{
					encryptedUserName = clientSecurity.EncryptString(userName);
					encryptedPassword = clientSecurity.EncryptString(password);
				}
				if (((Operators.CompareString(encryptedUserName, "", false) == 0) | (Operators.CompareString(encryptedPassword, "", false) == 0)))
				{
					regsubkey.SetValue("username_x1", "");
					regsubkey.SetValue("password_x1", "");
				}
				else
				{
					regsubkey.SetValue("username_x1", encryptedUserName);
					regsubkey.SetValue("password_x1", encryptedPassword);
				}
			}
			else
			{
				encryptedUserName = Conversions.ToString(regsubkey.GetValue("username_x1", ""));
				encryptedPassword = Conversions.ToString(regsubkey.GetValue("password_x1", ""));
				userName = clientSecurity.DecryptString(encryptedUserName);
				password = clientSecurity.DecryptString(encryptedPassword);
			}
			// The text boxes are filled only when both a user name and a password were recovered.
			if (((Operators.CompareString(userName, "", false) != 0) & (Operators.CompareString(password, "", false) != 0)))
			{
				this.txtUsername.Text = userName;
				this.txtPassword.Text = password;
			}
		}

		/// <summary>
		/// Validates and trims the credentials, then asks OAuthAuthenticate for an access token. A
		/// reply starting with "-" has its first three characters removed and the rest is shown as
		/// a warning. A reply containing a space is shown as a message. Any other reply is stored
		/// as the token, and the project list and the first project's data are then loaded.
		/// </summary>
		private void btnLogin_Click(object sender, EventArgs e)
		{
			string reply;
			try
			{
				if ((Operators.CompareString(this.txtUsername.Text.Trim(), "", false) == 0))
				{
					Interaction.MsgBox("Please enter a username.", MsgBoxStyle.OkOnly, null);
				}
				else if ((Operators.CompareString(this.txtPassword.Text.Trim(), "", false) == 0))
				{
					Interaction.MsgBox("Please enter a password.", MsgBoxStyle.OkOnly, null);
				}
				else
				{
					// The trimmed values are written back into the boxes, so the text that is sent
					// and the values kept in Username and Password are identical.
					this.txtUsername.Text = this.txtUsername.Text.Trim();
					this.txtPassword.Text = this.txtPassword.Text.Trim();
					Cursor = Cursors.WaitCursor;
					OAuthAuthenticate oAuthAuthenticate = new OAuthAuthenticate(this.consumerKey, this.secretKey);
					reply = oAuthAuthenticate.GetAccessToken(this.txtUsername.Text, this.txtPassword.Text);
					if ((reply.Length == 0) | (Operators.CompareString(reply.Substring(0, 1), "-", false) == 0))
					{
						reply = reply.Remove(0, 3);
						Interaction.MsgBox(reply, MsgBoxStyle.Exclamation, null);
					}
					else if (reply.Contains(" "))
					{
						Interaction.MsgBox(reply, MsgBoxStyle.Exclamation, null);
					}
					else
					{
						this.AccessToken = reply;
						this.Username = this.txtUsername.Text;
						this.Password = this.txtPassword.Text;
						// SetProjectData runs only when the list was bound. The Refresh button is
						// enabled either way, so the user can retry after a failed listing.
						if (this.RefreshProjectList())
						{
							this.SetProjectData();
						}
						this.btnDefaultProject.Enabled = true;
					}
				}
			}
			catch (Exception ex)
			{
				// Unlike the other handlers, this catch skips the VB project-error calls; the wait
				// cursor is reset after it in every case.
				Interaction.MsgBox(ex.Message, MsgBoxStyle.Exclamation, null);
			}
			this.Cursor = Cursors.Default;
		}

		private void cboProject_SelectedValueChanged(object sender, EventArgs e)
		{
			try
			{
				// Reads the sender's canselect property by late binding, which resolves to
				// Control.CanSelect. A disabled or hidden combo, such as the one bound to the
				// placeholder project, therefore does not reload data.
				if (Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "canselect", new object[0], null, null, null)))
				{
					this.SetProjectData();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Refresh button: lists the projects again and reloads the selected one, just as sign-in
		/// does.
		/// </summary>
		private void btnDefaultProject_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.RefreshProjectList())
				{
					this.SetProjectData();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Uploads the chosen model as a new run. It needs a chosen file and a non-blank title. The
		/// file is compressed into a one-entry zip, the zip is Base64-encoded, and GBS_NewRun is
		/// called with the token, the title and ProjectID. A reply starting with "http" is opened
		/// in a browser; anything else is shown as a message.
		/// </summary>
		private void btnResults_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.dlgFile.FileName.Length == 0)
				{
					Interaction.MsgBox("Please select a gbXML file before continuing.", MsgBoxStyle.Information, null);
				}
				else if (this.txtRunTitle.Text.Trim().Length == 0)
				{
					Interaction.MsgBox("Please enter a title for this run before continuing.", MsgBoxStyle.Information, null);
					// The title is trimmed only on this failure path; a valid title is sent as
					// typed.
					this.txtRunTitle.Text = this.txtRunTitle.Text.Trim();
				}
				else
				{
					Cursor = Cursors.WaitCursor;
					// GetTempFileName creates an empty temp file, and the zip is written next to
					// it with ".zip" appended, for example tmp1A.tmp.zip.
					string fileName = Path.GetTempFileName();
					FileStream fileStream = File.OpenRead(this.dlgFile.FileName);
					byte[] modelBytes = new byte[fileStream.Length];
					fileStream.Read(modelBytes, 0, modelBytes.Length);
					Crc32 crc = new Crc32();
					ZipOutputStream zipOutputStream = new ZipOutputStream(File.Create(fileName + ".zip"));
					// Level 9 is the strongest compression the library offers, which shrinks the
					// upload at the cost of CPU time.
					zipOutputStream.SetLevel(9);
					// The entry is named after the model's file name alone, without its folders.
					ZipEntry zipEntry = new ZipEntry(this.dlgFile.FileName.Substring(this.dlgFile.FileName.LastIndexOf("\\") + 1));
					zipEntry.DateTime = DateTime.Now;
					// Size and CRC are set on the entry before PutNextEntry, so its header carries
					// the final values for the single known-length write that follows.
					zipEntry.Size = fileStream.Length;
					fileStream.Close();
					crc.Reset();
					crc.Update(modelBytes);
					zipEntry.Crc = crc.Value;
					zipOutputStream.PutNextEntry(zipEntry);
					zipOutputStream.Write(modelBytes, 0, modelBytes.Length);
					zipOutputStream.Finish();
					zipOutputStream.Close();
					zipOutputStream.Dispose();
					string zipPath = fileName + ".zip";
					byte[] zipBytes = new byte[FileSystem.FileLen(zipPath)];
					if (File.Exists(zipPath))
					{
						FileStream zipFileStream = new FileStream(zipPath, FileMode.Open, FileAccess.Read);
						BinaryReader binaryReader = new BinaryReader(zipFileStream);
						// The whole zip is read into memory. The checked cast throws
						// OverflowException if the length does not fit in an int, and the catch
						// below shows that message.
						zipBytes = binaryReader.ReadBytes(checked((int)FileSystem.FileLen(zipPath)));
						zipFileStream.Close();
					}
					// The service takes the zip as Base64 text, which is about four thirds the
					// size of the binary zip.
					string zipBase64 = Convert.ToBase64String(zipBytes);
					if ((this.Username == null))
					{
						Interaction.MsgBox("Invalid inputs", MsgBoxStyle.Information, null);
					}
					else
					{
						BasicHttpBinding basicHttpBinding = new BasicHttpBinding("ClientBinding");
						this.setProxyWCFBinding(ref basicHttpBinding);
						GBS_NewRunClient gBS_NewRunClient = new GBS_NewRunClient(basicHttpBinding, this.serviceaddress);
						string reply = gBS_NewRunClient.GBS_NewRun(this.AccessToken, this.txtRunTitle.Text, this.ProjectID, zipBase64);
						// Only the first four characters are compared, so any reply beginning with
						// "http" is treated as a results address and handed to a browser process.
						if ((Operators.CompareString(reply.Substring(0, 4), "http", false) == 0))
						{
							Process process = new Process();
							process.StartInfo.FileName = "iexplore";
							process.StartInfo.Arguments = reply;
							process.Start();
							// The run list is refreshed unless the returned address ends with the
							// 15 characters "hasCredit=false".
							if ((Operators.CompareString(reply.Substring(reply.Length - 15, 15), "hasCredit=false", false) != 0))
							{
								this.RefreshRunsList();
							}
						}
						else
						{
							Interaction.MsgBox(reply, MsgBoxStyle.OkOnly, null);
						}
						// The client is closed only after a reply is handled; an exception skips
						// this Close and goes straight to the message box.
						gBS_NewRunClient.Close();
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Tracks the selected run and enables View Results only for a run whose status column
		/// (index 4) equals "Analysis Completed". The canselect check skips the disabled list left
		/// by an empty or failed refresh.
		/// </summary>
		private void lstRuns_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				if (Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "canselect", new object[0], null, null, null)))
				{
					// SelectedValue comes from the "id" column set as ValueMember in
					// RefreshRunsList.
					this.RunID = Conversions.ToInteger(this.lstRuns.SelectedValue);
					if (this.RunID > 0)
					{
						// Selects the matching row by a filter string, for example id='57' for
						// RunID 57, and takes the first match.
						DataRow dataRow = this.datRunSet.Tables[0].Select("id='" + Conversions.ToString(this.RunID) + "'")[0];
						if (Operators.ConditionalCompareObjectEqual(dataRow[4], "Analysis Completed", false))
						{
							this.btnViewRun.Enabled = true;
						}
						else
						{
							this.btnViewRun.Enabled = false;
						}
					}
					else
					{
						this.btnViewRun.Enabled = false;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Sets up the shared dialog and shows it. After an OK it stores the path, shows it
		/// shortened as CheckCommandLine does, proposes the file name as the run title and enables
		/// the VRML controls.
		/// </summary>
		private void btnFile_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = this.dlgFile;
				openFileDialog.CheckFileExists = true;
				openFileDialog.Multiselect = false;
				openFileDialog.Title = "Select gbXML File";
				openFileDialog.InitialDirectory = "c:\\";
				openFileDialog.Filter = "gbXML files (*.xml)|*.xml|All files (*.*)|*.*";
				openFileDialog.FilterIndex = 1;
				// A remembered folder takes priority over the c:\ default set just above.
				if (!string.IsNullOrEmpty(this.initFolder))
				{
					this.dlgFile.InitialDirectory = this.initFolder;
				}
				if ((openFileDialog.ShowDialog() == DialogResult.OK))
				{
					this.gbXMLFile = this.dlgFile.FileName;
					Path.GetDirectoryName(this.gbXMLFile);
					this.lblFile.Text = openFileDialog.FileName;
					if (this.lblFile.PreferredWidth > 375)
					{
						this.lblFile.Text = Strings.Left(openFileDialog.FileName, 7) + ".. .." + Strings.Right(openFileDialog.FileName, openFileDialog.FileName.Length - openFileDialog.FileName.LastIndexOf("\\"));
					}
					this.tipNewUser.SetToolTip(this.lblFile, openFileDialog.FileName);
					this.txtRunTitle.Text = Strings.Right(openFileDialog.FileName, openFileDialog.FileName.Length - openFileDialog.FileName.LastIndexOf("\\") - 1);
					this.EnableGroupVRML(true);
				}
				openFileDialog = null;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Asks GBS_GetResults for the selected run with 0 as the third argument. A reply starting
		/// with "http" opens in a browser, and any other reply is shown as a message.
		/// </summary>
		private void btnViewRun_Click(object sender, EventArgs e)
		{
			try
			{
				BasicHttpBinding basicHttpBinding = new BasicHttpBinding("ClientBinding");
				this.setProxyWCFBinding(ref basicHttpBinding);
				GBS_GetResultsClient gBS_GetResultsClient = new GBS_GetResultsClient(basicHttpBinding, this.serviceaddress);
				string reply = gBS_GetResultsClient.GBS_GetResults(this.AccessToken, this.RunID, 0);
				if ((Operators.CompareString(reply.Substring(0, 4), "http", false) == 0))
				{
					Process process = new Process();
					process.StartInfo.FileName = "iexplore";
					process.StartInfo.Arguments = reply;
					process.Start();
				}
				else
				{
					Interaction.MsgBox(reply, MsgBoxStyle.OkOnly, null);
				}
				gBS_GetResultsClient.Close();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Reloads the runs of ProjectID into lstRuns. A reply starting with "-" is an error, shown
		/// without its first three characters, and the list is disabled. An XML reply is bound,
		/// with the first run selected. A reply starting with the id='0' run element clears and
		/// disables the list. Anything else is shown as a message.
		/// </summary>
		private void RefreshRunsList()
		{
			try
			{
				this.datRunSet = new DataSet();
				if ((this.Username == null))
				{
					Interaction.MsgBox("Invalid inputs", MsgBoxStyle.Information, null);
				}
				else
				{
					BasicHttpBinding basicHttpBinding = new BasicHttpBinding("ClientBinding");
					this.setProxyWCFBinding(ref basicHttpBinding);
					GBS_ListRunsClient gBS_ListRunsClient = new GBS_ListRunsClient(basicHttpBinding, this.serviceaddress);
					string reply = gBS_ListRunsClient.GBS_ListRuns(this.AccessToken, this.ProjectID);
					if ((Operators.CompareString(reply.Substring(0, 1), "-", false) == 0))
					{
						reply = reply.Remove(0, 3);
						this.lstRuns.DataBindings.Clear();
						this.lstRuns.Enabled = false;
						Interaction.MsgBox(reply, MsgBoxStyle.Exclamation, null);
					}
					else if (reply.Length > 21)
					{
						if ((Operators.CompareString(reply.Substring(0, 21), "<?xml version='1.0'?>", false) == 0))
						{
							this.lstRuns.DataBindings.Clear();
							// The XML is read into datRunSet; its first table supplies the "title"
							// shown and the "id" used as value.
							this.LoadXmlToDataSet(ref reply, ref this.datRunSet);
							this.lstRuns.DataSource = this.datRunSet.Tables[0];
							this.lstRuns.DisplayMember = "title";
							this.lstRuns.ValueMember = "id";
							this.lstRuns.Enabled = true;
							// Selecting the first row triggers lstRuns_SelectedIndexChanged, so
							// RunID and the View Results button follow the new list right away.
							this.lstRuns.SetSelected(0, true);
						}
						else if ((Operators.CompareString(reply.Substring(0, 17), "<Run id='0' date=", false) == 0))
						{
							// The id='0' reply means there are no runs, so the data source is
							// removed before Items.Clear; clearing the items of a bound list is
							// not allowed.
							this.lstRuns.DataSource = null;
							this.lstRuns.Items.Clear();
							this.lstRuns.Enabled = false;
						}
						else
						{
							Interaction.MsgBox(reply, MsgBoxStyle.Information, null);
						}
					}
					else
					{
						Interaction.MsgBox(reply, MsgBoxStyle.Information, null);
					}
					gBS_ListRunsClient.Close();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message + " Type: " + ex.GetType().ToString(), MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Loads the account's projects into cboProject and returns true only when a table was
		/// bound. A real XML list enables the combo. The id='0' placeholder reply is bound too but
		/// leaves the combo disabled, so SetProjectData still runs and shows where to create a
		/// project.
		/// </summary>
		private bool RefreshProjectList()
		{
			bool bListBound = default;
			try
			{
				this.datProjSet = new DataSet();
				if ((this.Username == null))
				{
					Interaction.MsgBox("Invalid inputs", MsgBoxStyle.Information, null);
				}
				else
				{
					BasicHttpBinding basicHttpBinding = new BasicHttpBinding("ClientBinding");
					this.setProxyWCFBinding(ref basicHttpBinding);
					GBS_ListProjectsClient gBS_ListProjectsClient = new GBS_ListProjectsClient(basicHttpBinding, this.serviceaddress);
					string reply = gBS_ListProjectsClient.GBS_ListProjects(this.AccessToken);
					// Here the length check comes before the "-" test, so a short error reply is
					// shown as it is, with nothing stripped.
					if (reply.Length > 21)
					{
						if ((Operators.CompareString(reply.Substring(0, 1), "-", false) == 0))
						{
							reply = reply.Remove(0, 3);
							Interaction.MsgBox(reply, MsgBoxStyle.Exclamation, null);
						}
						else if ((Operators.CompareString(reply.Substring(0, 21), "<?xml version='1.0'?>", false) == 0))
						{
							this.cboProject.DataBindings.Clear();
							this.LoadXmlToDataSet(ref reply, ref this.datProjSet);
							this.cboProject.DataSource = this.datProjSet.Tables[0];
							this.cboProject.DisplayMember = "title";
							this.cboProject.ValueMember = "id";
							this.cboProject.Enabled = true;
							bListBound = true;
						}
						else if ((Operators.CompareString(reply.Substring(0, 21), "<project id='0' date=", false) == 0))
						{
							this.cboProject.DataBindings.Clear();
							this.LoadXmlToDataSet(ref reply, ref this.datProjSet);
							this.cboProject.DataSource = this.datProjSet.Tables[0];
							this.cboProject.DisplayMember = "title";
							this.cboProject.ValueMember = "id";
							this.cboProject.Enabled = false;
							bListBound = true;
						}
						else
						{
							Interaction.MsgBox(reply, MsgBoxStyle.Information, null);
						}
					}
					else
					{
						Interaction.MsgBox(reply, MsgBoxStyle.Information, null);
					}
					gBS_ListProjectsClient.Close();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message, MsgBoxStyle.Information, null);
				ProjectData.ClearProjectError();
			}
			return bListBound;
		}

		/// <summary>
		/// Reads the selected project's row and either handles the no-project placeholder (id 0) or
		/// shows the project's date and rights. It enables the new-run controls unless the rights
		/// are read-only, then reloads the runs. Sign-in, Refresh and a combo selection all call
		/// it.
		/// </summary>
		public void SetProjectData()
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				this.ProjectID = Conversions.ToInteger(this.cboProject.SelectedValue);
				// Indexing [0] throws when no row has the id; the catch below shows that message
				// and the runs stay as they were.
				DataRow dataRow = this.datProjSet.Tables[0].Select("id='" + Conversions.ToString(this.ProjectID) + "'")[0];
				if ((this.ProjectID == 0))
				{
					// For the placeholder project, the new-run controls and run refresh are
					// disabled, RefreshRunsList still clears the run list, and the user is pointed
					// to the configured site link.
					this.EnableGroupNewRun(false);
					this.RefreshRunsList();
					this.btnRunList.Enabled = false;
					Interaction.MsgBox("Please go to " + My.MySettingsProperty.Settings.GBS_Link + " to create a project.", MsgBoxStyle.Information, null);
				}
				else
				{
					// Column 1 is shown as a date in "MMM d, yyyy" form and column 2 (the rights)
					// is appended after " | Rights: ".
					this.lblProjInfo.Text = Conversions.ToString(Operators.ConcatenateObject("Project added: " + Strings.Format(Convert.ToDateTime(dataRow[1]), "MMM d, yyyy") + " | Rights: ", dataRow[2]));
					// Compares characters 2 to 5 of the rights text with "Read"; a match disables
					// new runs. A rights value shorter than five characters throws, and the catch
					// shows the error.
					if (Operators.CompareString(Conversions.ToString(dataRow[2]).Substring(1, 4), "Read", false) == 0)
					{
						this.EnableGroupNewRun(false);
					}
					else
					{
						this.EnableGroupNewRun(true);
					}
					this.RefreshRunsList();
					this.btnRunList.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
			this.Cursor = Cursors.Default;
		}

		private void Button1_Click(object sender, EventArgs e)
		{
			this.helpform.ShowDialog();
		}

		/// <summary>
		/// ProjectData.EndApp ends the whole application, not just this form.
		/// </summary>
		private void btnExit_Click(object sender, EventArgs e)
		{
			ProjectData.EndApp();
		}

		/// <summary>
		/// Re-reads the registry after the modal proxy dialog closes, so changed settings apply to
		/// the next service call.
		/// </summary>
		private void btnProxy_Click(object sender, EventArgs e)
		{
			this.proxyform.ShowDialog();
			this.getProxySettings();
		}

		/// <summary>
		/// Reads proxy settings from the current user's registry key and creates the key if it is
		/// missing. The use_proxy value defaults to "false" and is converted to a Boolean. When the
		/// proxy is on, both a URL and a port are required; without them a warning is shown and the
		/// previous fields are kept unchanged.
		/// </summary>
		private void getProxySettings()
		{
			try
			{
				Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser;
				Microsoft.Win32.RegistryKey settingsKey = registryKey.OpenSubKey("SOFTWARE\\Autodesk\\Green Building Studio", true);
				if ((settingsKey == null))
				{
					registryKey.CreateSubKey("SOFTWARE\\Autodesk\\Green Building Studio");
					// The key is opened again for writing, because CreateSubKey's result is
					// discarded.
					settingsKey = registryKey.OpenSubKey("SOFTWARE\\Autodesk\\Green Building Studio", true);
				}
				if (Conversions.ToBoolean(settingsKey.GetValue("use_proxy", "false")))
				{
					string proxyUrl = Conversions.ToString(settingsKey.GetValue("proxyurl", ""));
					string proxyPort = Conversions.ToString(settingsKey.GetValue("proxyport", ""));
					if (proxyUrl.Length > 0 & proxyPort.Length > 0)
					{
						this.sProxyAddress = proxyUrl;
						this.sProxyPort = proxyPort;
						this.bUseProxy = true;
					}
					else
					{
						Interaction.MsgBox("You have specified that a proxy be used, but a URL and port have not been specified. Please check your proxy settings.", MsgBoxStyle.OkOnly, null);
					}
				}
				else
				{
					// Turning the proxy off clears the host and port, so a stale address cannot be
					// used later.
					this.sProxyAddress = string.Empty;
					this.sProxyPort = string.Empty;
					this.bUseProxy = false;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message + " Type: " + ex.GetType().ToString(), MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Converts the chosen gbXML file to VRML with xml2vrml.xsl from the application folder. It
		/// writes the result next to the model with a .vrml extension and opens it. The three check
		/// boxes choose the values passed to the stylesheet.
		/// </summary>
		private void btnVRML_Click(object sender, EventArgs e)
		{
			try
			{
				if (File.Exists(Application.StartupPath + "\\xml2vrml.xsl"))
				{
					string ns = "http://www.gbxml.org/schema";
					if (this.dlgFile.FileName.Length == 0)
					{
						Interaction.MsgBox("Please select a gbXML file before continuing.", MsgBoxStyle.Information, null);
					}
					else
					{
						System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
						// With no resolver, no external DTDs or entities are fetched while
						// loading.
						xmlDocument.XmlResolver = null;
						xmlDocument.Load(this.dlgFile.FileName);
						// Only the root element's local name is tested, so any namespace is
						// accepted at this step.
						if ((Operators.CompareString(xmlDocument.DocumentElement.LocalName, "gbXML", false) != 0))
						{
							Interaction.MsgBox("File does not appear to be a gbXML file.", MsgBoxStyle.OkOnly, null);
						}
						else
						{
							string namespaceURI = xmlDocument.DocumentElement.NamespaceURI;
							// A root in another namespace has every quoted copy of that namespace
							// URI replaced in the document text, and the text is reloaded. This
							// lets the stylesheet, which expects the standard gbXML namespace,
							// match its elements.
							if ((Operators.CompareString(namespaceURI, "http://www.gbxml.org/schema", false) != 0))
							{
								string xmlString = xmlDocument.OuterXml;
								xmlString = Strings.Replace(xmlString, "\"" + namespaceURI + "\"", "\"" + ns + "\"", 1, -1, CompareMethod.Binary);
								xmlDocument.LoadXml(xmlString);
							}
							XslTransform xslTransform = new XslTransform();
							xslTransform.Load(Application.StartupPath + "\\xml2vrml.xsl");
							Stream stream = new MemoryStream();
							XsltArgumentList xsltArgumentList = new XsltArgumentList();
							// A checked box passes 0.4 (0.6 for interior surfaces) and an
							// unchecked box passes 1, each as a string parameter with an empty
							// namespace.
							xsltArgumentList.AddParam("ExteriorTrans", "", Interaction.IIf(this.chkExterior.Checked, "0.4", "1"));
							xsltArgumentList.AddParam("InteriorTrans", "", Interaction.IIf(this.chkInterior.Checked, "0.6", "1"));
							xsltArgumentList.AddParam("UndergroundTrans", "", Interaction.IIf(this.chkUnderground.Checked, "0.4", "1"));
							xslTransform.Transform(xmlDocument, xsltArgumentList, stream, null);
							// The memory stream is rewound before reading, so the reader starts at
							// the beginning of the transform output.
							stream.Position = 0L;
							StreamReader streamReader = new StreamReader(stream);
							string vrmlText = streamReader.ReadToEnd();
							// The output path drops the last three characters of the model path
							// and adds "vrml", so model.xml becomes model.vrml. A file already at
							// that path is deleted and replaced.
							if (File.Exists(this.dlgFile.FileName.Substring(0, this.dlgFile.FileName.Length - 3) + "vrml"))
							{
								File.Delete(this.dlgFile.FileName.Substring(0, this.dlgFile.FileName.Length - 3) + "vrml");
							}
							StreamWriter streamWriter = File.CreateText(this.dlgFile.FileName.Substring(0, this.dlgFile.FileName.Length - 3) + "vrml");
							streamWriter.WriteLine(vrmlText);
							streamWriter.Close();
							streamWriter = null;
							streamReader.Close();
							stream.Close();
							// The .vrml file is opened through the shell association for that
							// extension; Mono's shell hands no document on, so there xdg-open opens it.
							if (Environment.OSVersion.Platform == PlatformID.Unix)
							{
								Process.Start("xdg-open", "\"" + this.dlgFile.FileName.Substring(0, this.dlgFile.FileName.Length - 3) + "vrml\"");
							}
							else
							{
								Process.Start(this.dlgFile.FileName.Substring(0, this.dlgFile.FileName.Length - 3) + "vrml");
							}
						}
					}
				}
				else
				{
					Interaction.MsgBox("The XSLT Stylesheet (" + Application.StartupPath + "\\xml2vrml.xsl) can not be found. It is required for this command to work.", MsgBoxStyle.OkOnly, null);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Reloads the runs for the current ProjectID; RefreshRunsList already shows its own
		/// errors.
		/// </summary>
		private void btnRunList_Click(object sender, EventArgs e)
		{
			try
			{
				this.RefreshRunsList();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
		}

		private void setProxyWCFBinding(ref System.ServiceModel.BasicHttpBinding binding)
		{
			if (this.bUseProxy)
			{
				if (!this.sProxyAddress.Contains("http://"))
				{
					this.sProxyAddress = "http://" + this.sProxyAddress;
				}
				binding.ProxyAddress = new Uri(this.sProxyAddress + ":" + this.sProxyPort);
				binding.BypassProxyOnLocal = false;
				binding.UseDefaultWebProxy = false;
			}
			else
			{
				// Without a proxy, local addresses are marked as bypassing; since no proxy address
				// is set, requests go out directly.
				binding.BypassProxyOnLocal = true;
				binding.UseDefaultWebProxy = false;
			}
		}

		/// <summary>
		/// Returns how many meters one unit of the named length unit is, by exact name match. For
		/// example, "Feet" gives 0.3048, so 10 feet is 3.048 meters. Any unmatched name gives 1.0,
		/// the same as meters.
		/// </summary>
		private double fLengthFactor(string strLengthUnit, string strAreaUnit)
		{
			double lengthFactor = 1.0;
			if (Operators.CompareString(strLengthUnit, "Kilometers", false) == 0)
			{
				lengthFactor = 1000.0;
			}
			else if (Operators.CompareString(strLengthUnit, "Meters", false) == 0)
			{
				lengthFactor = 1.0;
			}
			else if (Operators.CompareString(strLengthUnit, "Centimeters", false) == 0)
			{
				lengthFactor = 0.01;
			}
			else if (Operators.CompareString(strLengthUnit, "Millimeters", false) == 0)
			{
				lengthFactor = 0.001;
			}
			else if (Operators.CompareString(strLengthUnit, "Miles", false) == 0)
			{
				lengthFactor = 1609.344;
			}
			else if (Operators.CompareString(strLengthUnit, "Yards", false) == 0)
			{
				lengthFactor = 0.9144;
			}
			else if (Operators.CompareString(strLengthUnit, "Feet", false) == 0)
			{
				lengthFactor = 0.3048;
			}
			else if (Operators.CompareString(strLengthUnit, "Inches", false) == 0)
			{
				lengthFactor = 0.0254;
			}
			return lengthFactor;
		}

		/// <summary>
		/// Produces an HTML report from the model using results_tech.xsl from the executable's
		/// folder. It applies the same root and namespace checks as the VRML export and passes a
		/// length factor for the file's unit. It writes model.htm beside the model and opens it
		/// through the shell.
		/// </summary>
		private void btnSurfaces_Click(object sender, EventArgs e)
		{
			try
			{
				// The folder is found by cutting the executable path at its last backslash.
				if (File.Exists(Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf("\\")) + "\\results_tech.xsl"))
				{
					string ns = "http://www.gbxml.org/schema";
					if (this.dlgFile.FileName.Length == 0)
					{
						Interaction.MsgBox("Please select a gbXML file before continuing.", MsgBoxStyle.Information, null);
					}
					else
					{
						System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
						xmlDocument.XmlResolver = null;
						xmlDocument.Load(this.dlgFile.FileName);
						if ((Operators.CompareString(xmlDocument.DocumentElement.LocalName, "gbXML", false) != 0))
						{
							Interaction.MsgBox("File does not appear to be a gbXML file.", MsgBoxStyle.OkOnly, null);
						}
						else
						{
							string namespaceURI = xmlDocument.DocumentElement.NamespaceURI;
							if ((Operators.CompareString(namespaceURI, "http://www.gbxml.org/schema", false) != 0))
							{
								string xmlString = xmlDocument.OuterXml;
								xmlString = Strings.Replace(xmlString, "\"" + namespaceURI + "\"", "\"" + ns + "\"", 1, -1, CompareMethod.Binary);
								xmlDocument.LoadXml(xmlString);
							}
							// Reads the lengthUnit and areaUnit attributes of the root element; if
							// either is missing, GetNamedItem returns null and the catch shows the
							// resulting error.
							string lengthUnit = xmlDocument.DocumentElement.Attributes.GetNamedItem("lengthUnit").InnerText;
							string areaUnit = xmlDocument.DocumentElement.Attributes.GetNamedItem("areaUnit").InnerText;
							double lengthFactor = this.fLengthFactor(lengthUnit, areaUnit);
							XslTransform xslTransform = new XslTransform();
							xslTransform.Load(Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf("\\")) + "\\results_tech.xsl");
							Stream stream = new MemoryStream();
							XsltArgumentList xsltArgumentList = new XsltArgumentList();
							// Passes the meters-per-unit factor, for example 0.3048 for a file in
							// feet.
							xsltArgumentList.AddParam("LengthFactor", "", lengthFactor);
							xslTransform.Transform(xmlDocument, xsltArgumentList, stream, null);
							stream.Position = 0L;
							StreamReader streamReader = new StreamReader(stream);
							string htmlText = streamReader.ReadToEnd();
							if (File.Exists(this.dlgFile.FileName.Substring(0, this.dlgFile.FileName.Length - 3) + "htm"))
							{
								File.Delete(this.dlgFile.FileName.Substring(0, this.dlgFile.FileName.Length - 3) + "htm");
							}
							StreamWriter streamWriter = File.CreateText(this.dlgFile.FileName.Substring(0, this.dlgFile.FileName.Length - 3) + "htm");
							streamWriter.WriteLine(htmlText);
							streamWriter.Close();
							streamWriter = null;
							streamReader.Close();
							stream.Close();
							Process.Start(this.dlgFile.FileName.Substring(0, this.dlgFile.FileName.Length - 3) + "htm");
						}
					}
				}
				else
				{
					Interaction.MsgBox("The XSLT Stylesheet (" + Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf("\\")) + "\\results_tech.xsl) can not be found. It is required for this command to work.", MsgBoxStyle.OkOnly, null);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Fills ds from XML text through DataSet.ReadXml, which infers the tables from the
		/// elements. The callers bind Tables[0] and need it to have "id" and "title" columns.
		/// </summary>
		private void LoadXmlToDataSet(ref string xmlText, ref DataSet ds)
		{
			StringReader reader = new StringReader(xmlText);
			ds.ReadXml(reader);
			reader = null;
		}

		/// <summary>
		/// Turns the three surface check boxes and the VRML button on or off together.
		/// </summary>
		private void EnableGroupVRML(bool enabled)
		{
			this.chkExterior.Enabled = enabled;
			this.chkInterior.Enabled = enabled;
			this.chkUnderground.Enabled = enabled;
			this.btnVRML.Enabled = enabled;
		}

		/// <summary>
		/// Turns the new-run controls on or off, and the VRML group along with them.
		/// </summary>
		private void EnableGroupNewRun(bool enabled)
		{
			this.btnFile.Enabled = enabled;
			this.txtRunTitle.Enabled = enabled;
			this.btnResults.Enabled = enabled;
			this.EnableGroupVRML(enabled);
		}

		/// <summary>
		/// Enter in the password box runs the same sign-in as the button; other keys are left for
		/// normal typing.
		/// </summary>
		private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				this.btnLogin_Click(sender, e);
			}
		}

		/// <summary>
		/// Opens the sign-in help link from application settings. On other platforms, Process.Start
		/// hands the address to the shell.
		/// </summary>
		private void LinkLabel_SSO_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Mono's shell hands no address on: there xdg-open opens it
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				Process.Start("xdg-open", "\"" + My.MySettingsProperty.Settings.GBS_ForgotUserID_Link + "\"");
			}
			else
			{
				Process.Start(My.MySettingsProperty.Settings.GBS_ForgotUserID_Link);
			}
		}
	}

}
