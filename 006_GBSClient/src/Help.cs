/*
 * Shows a fixed list of usage tips in a read-only box, with a check box whose state is stored as
 * the text "true" or "false" in the current user's registry. The constructor loads the stored
 * value into the check box, and each later change is written straight back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace GBSClient
{
	/// <summary>
	/// Tips dialog, shown by the Tips button and, while "Show tips at startup" stays checked, when
	/// the main window loads. The check box is kept as show_tips ("true"/"false") under
	/// HKCU\SOFTWARE\Autodesk\Green Building Studio.
	/// </summary>
	public class Help : Form
	{
		#region Fields

		private const string REG_KEY = "SOFTWARE\\Autodesk\\Green Building Studio";

		private TextBox txtTips;
		private CheckBox chkOpenOnStartup;
		private Button btnOK;

		#endregion

		public Help()
		{
			this.InitializeComponent();
			// The stored value is loaded before the handler is attached on the next line, so
			// filling the check box here does not raise CheckedChanged and write the value back
			// unchanged.
			this.chkOpenOnStartup.Checked = this.OpenOnStartup();
			this.chkOpenOnStartup.CheckedChanged += this.chkOpenOnStartup_CheckedChanged;
			this.changeFontSize();
		}

		/// <summary>
		/// True until the user clears "Show tips at startup".
		/// </summary>
		public bool OpenOnStartup()
		{
			// CreateSubKey opens the key or creates it if it is absent, so a first run reads the
			// default "true" instead of failing.
			Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(REG_KEY);
			bool showTips = Conversions.ToBoolean(registryKey.GetValue("show_tips", "true"));
			registryKey.Close();
			return showTips;
		}

		public void changeFontSize()
		{
			// Only the size changes, to the value GBSClient.getFontSize returns; the current font
			// family is kept.
			this.Font = new Font(this.Font.Name, GBSClient.getFontSize());
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.txtTips = new TextBox();
			this.chkOpenOnStartup = new CheckBox();
			this.btnOK = new Button();
			this.SuspendLayout();
			//
			//txtTips
			//
			this.txtTips.BackColor = Color.White;
			this.txtTips.Location = new Point(12, 12);
			this.txtTips.Multiline = true;
			this.txtTips.Name = "txtTips";
			this.txtTips.ReadOnly = true;
			this.txtTips.ScrollBars = ScrollBars.Vertical;
			this.txtTips.Size = new Size(360, 190);
			this.txtTips.TabIndex = 0;
			this.txtTips.TabStop = false;
			this.txtTips.Text = "1. Sign in with your user ID and password. Use Set Proxy... first if your network needs a proxy server." + Environment.NewLine + Environment.NewLine +
				"2. Choose a project. Its runs are listed below it; choose a run whose analysis is completed and click View Results to open its results in your browser." + Environment.NewLine + Environment.NewLine +
				"3. To create a new run, browse for a gbXML file (or start this program with the file's path), check the run title and click Create New Run. The file is compressed and uploaded to the selected project." + Environment.NewLine + Environment.NewLine +
				"4. View 3D VRML writes a VRML model of the selected gbXML file beside it and opens it in your VRML viewer.";
			//
			//chkOpenOnStartup
			//
			this.chkOpenOnStartup.Location = new Point(12, 210);
			this.chkOpenOnStartup.Name = "chkOpenOnStartup";
			this.chkOpenOnStartup.Size = new Size(200, 24);
			this.chkOpenOnStartup.TabIndex = 1;
			this.chkOpenOnStartup.Text = "Show tips at startup";
			//
			//btnOK
			//
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(297, 210);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			//
			//Help
			//
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new Size(384, 245);
			this.Controls.Add(this.txtTips);
			this.Controls.Add(this.chkOpenOnStartup);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Help";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Tips";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private void chkOpenOnStartup_CheckedChanged(object sender, EventArgs e)
		{
			Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(REG_KEY);
			registryKey.SetValue("show_tips", this.chkOpenOnStartup.Checked ? "true" : "false");
			registryKey.Close();
		}
	}
}
