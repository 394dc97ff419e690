/*
 * A dialog over three values in the current user's registry key: loading copies them into the
 * controls, and OK copies the controls back. The checkbox enables or disables the address and port
 * boxes, and the font size comes from GBSClient.getFontSize at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace GBSClient
{
	/// <summary>
	/// Proxy settings dialog. OK writes use_proxy ("true"/"false"), proxyurl and proxyport under
	/// HKCU\SOFTWARE\Autodesk\Green Building Studio, where GBSClient.getProxySettings reads them
	/// after the dialog closes. Cancel leaves the registry as it was.
	/// </summary>
	public class Proxy : Form
	{
		#region Fields

		private const string REG_KEY = "SOFTWARE\\Autodesk\\Green Building Studio";

		private CheckBox chkUseProxy;
		private Label lblProxyUrl;
		private TextBox txtProxyUrl;
		private Label lblProxyPort;
		private TextBox txtProxyPort;
		private Button btnOK;
		private Button btnCancel;

		#endregion

		public Proxy()
		{
			this.Load += this.Proxy_Load;
			this.InitializeComponent();
			// InitializeComponent sets no font, so the child controls that set none of their own
			// take this size as well.
			this.changeFontSize();
		}

		public void changeFontSize()
		{
			this.Font = new Font(this.Font.Name, GBSClient.getFontSize());
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.chkUseProxy = new CheckBox();
			this.lblProxyUrl = new Label();
			this.txtProxyUrl = new TextBox();
			this.lblProxyPort = new Label();
			this.txtProxyPort = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			//
			//chkUseProxy
			//
			this.chkUseProxy.Location = new Point(12, 12);
			this.chkUseProxy.Name = "chkUseProxy";
			this.chkUseProxy.Size = new Size(260, 24);
			this.chkUseProxy.TabIndex = 0;
			this.chkUseProxy.Text = "Use a proxy server";
			this.chkUseProxy.CheckedChanged += this.chkUseProxy_CheckedChanged;
			//
			//lblProxyUrl
			//
			this.lblProxyUrl.AutoSize = true;
			this.lblProxyUrl.Location = new Point(12, 45);
			this.lblProxyUrl.Name = "lblProxyUrl";
			this.lblProxyUrl.Size = new Size(48, 13);
			this.lblProxyUrl.TabIndex = 1;
			this.lblProxyUrl.Text = "Address:";
			//
			//txtProxyUrl
			//
			this.txtProxyUrl.Location = new Point(70, 42);
			this.txtProxyUrl.Name = "txtProxyUrl";
			this.txtProxyUrl.Size = new Size(200, 20);
			this.txtProxyUrl.TabIndex = 2;
			//
			//lblProxyPort
			//
			this.lblProxyPort.AutoSize = true;
			this.lblProxyPort.Location = new Point(12, 74);
			this.lblProxyPort.Name = "lblProxyPort";
			this.lblProxyPort.Size = new Size(29, 13);
			this.lblProxyPort.TabIndex = 3;
			this.lblProxyPort.Text = "Port:";
			//
			//txtProxyPort
			//
			this.txtProxyPort.Location = new Point(70, 71);
			this.txtProxyPort.MaxLength = 5;
			this.txtProxyPort.Name = "txtProxyPort";
			this.txtProxyPort.Size = new Size(60, 20);
			this.txtProxyPort.TabIndex = 4;
			//
			//btnOK
			//
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(114, 104);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += this.btnOK_Click;
			//
			//btnCancel
			//
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(195, 104);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			//
			//Proxy
			//
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(284, 139);
			this.Controls.Add(this.chkUseProxy);
			this.Controls.Add(this.lblProxyUrl);
			this.Controls.Add(this.txtProxyUrl);
			this.Controls.Add(this.lblProxyPort);
			this.Controls.Add(this.txtProxyPort);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Proxy";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Proxy Settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Shows the stored settings each time the dialog opens.
		/// </summary>
		private void Proxy_Load(object sender, EventArgs e)
		{
			// CreateSubKey opens the key and creates it if it is absent, so a first run reads the
			// defaults: false and two empty strings.
			Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(REG_KEY);
			this.chkUseProxy.Checked = Conversions.ToBoolean(registryKey.GetValue("use_proxy", "false"));
			this.txtProxyUrl.Text = Conversions.ToString(registryKey.GetValue("proxyurl", ""));
			this.txtProxyPort.Text = Conversions.ToString(registryKey.GetValue("proxyport", ""));
			registryKey.Close();
			// This is called directly because setting Checked to the value it already has raises
			// no CheckedChanged. Without the call, an unchecked box would leave both text boxes
			// enabled.
			this.chkUseProxy_CheckedChanged(this.chkUseProxy, EventArgs.Empty);
		}

		private void chkUseProxy_CheckedChanged(object sender, EventArgs e)
		{
			this.txtProxyUrl.Enabled = this.chkUseProxy.Checked;
			this.txtProxyPort.Enabled = this.chkUseProxy.Checked;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(REG_KEY);
			registryKey.SetValue("use_proxy", this.chkUseProxy.Checked ? "true" : "false");
			// The address and port are stored as trimmed text; the port's only limit is the
			// five-character MaxLength.
			registryKey.SetValue("proxyurl", this.txtProxyUrl.Text.Trim());
			registryKey.SetValue("proxyport", this.txtProxyPort.Text.Trim());
			registryKey.Close();
		}
	}
}
