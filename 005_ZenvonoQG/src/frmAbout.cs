using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace Zenvono.QG
{
	/// <summary>
	/// Summary description for frmAbout.
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{
		private const string MSG_TITLE = "About";
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Label lblVersion1;
        private System.Windows.Forms.Label lblVersion2;
        private System.Windows.Forms.Label lblTab1_Phone;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblSupport;
        private System.Windows.Forms.Label lblContactMsg;
        private System.Windows.Forms.Label lblCDate2;
        private System.Windows.Forms.Label lblCDate1;
        private System.Windows.Forms.Label lblAppPath2;
        private System.Windows.Forms.Label lblAppPath1;
        private System.Windows.Forms.Label lblBrowser2;
        private System.Windows.Forms.Label lblDbasePath;
        private System.Windows.Forms.Label lblDbasePath2;
        private System.Windows.Forms.ComboBox cboContacts;
        private System.Windows.Forms.Label lblDBversion2;
        private System.Windows.Forms.Label lblDBversion1;
        private System.Windows.Forms.GroupBox groupBoxBrowser;
        private LinkLabel linkWebsite;
        private LinkLabel linkSupport;
        private PictureBox pictureBox1;
        /// <summary>
        /// Every catch block on this form reports through this object, and setContactInformation
        /// uses it for registry lookups.
        /// </summary>
        private Misc classMisc;
        /// <summary>
        /// The calling and source app names on this object decide which contact set
        /// setContactInformation shows.
        /// </summary>
        private clsQuote objQuote;

		// Retrieves the quote settings from the main window
		public frmAbout(frmMain parent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();	// Do not place above, must be below Designer 
            // This is created in the constructor, so the catch blocks of the Load and click
            // handlers can always use it.
            classMisc = new Misc();

            // Get the global variables from the main window
            objQuote = parent.objQuote;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit Dispose, not when finalizing.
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblVersion1 = new System.Windows.Forms.Label();
            this.lblVersion2 = new System.Windows.Forms.Label();
            this.groupBoxBrowser = new System.Windows.Forms.GroupBox();
            this.cboContacts = new System.Windows.Forms.ComboBox();
            this.lblTab1_Phone = new System.Windows.Forms.Label();
            this.lblBrowser2 = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.linkWebsite = new System.Windows.Forms.LinkLabel();
            this.linkSupport = new System.Windows.Forms.LinkLabel();
            this.lblSupport = new System.Windows.Forms.Label();
            this.lblContactMsg = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblCDate2 = new System.Windows.Forms.Label();
            this.lblCDate1 = new System.Windows.Forms.Label();
            this.lblAppPath2 = new System.Windows.Forms.Label();
            this.lblAppPath1 = new System.Windows.Forms.Label();
            this.lblDBversion2 = new System.Windows.Forms.Label();
            this.lblDBversion1 = new System.Windows.Forms.Label();
            this.lblDbasePath2 = new System.Windows.Forms.Label();
            this.lblDbasePath = new System.Windows.Forms.Label();
            this.groupBoxBrowser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new System.Drawing.Point(5, 104);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(145, 54);
            this.lblCopyright.TabIndex = 20;
            // 
            // lblVersion1
            // 
            this.lblVersion1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblVersion1.Location = new System.Drawing.Point(11, 185);
            this.lblVersion1.Name = "lblVersion1";
            this.lblVersion1.Size = new System.Drawing.Size(85, 16);
            this.lblVersion1.TabIndex = 21;
            this.lblVersion1.Text = "App Version:";
            this.lblVersion1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblVersion2
            // 
            this.lblVersion2.Location = new System.Drawing.Point(104, 185);
            this.lblVersion2.Name = "lblVersion2";
            this.lblVersion2.Size = new System.Drawing.Size(242, 16);
            this.lblVersion2.TabIndex = 22;
            // 
            // groupBoxBrowser
            // 
            this.groupBoxBrowser.Controls.Add(this.cboContacts);
            this.groupBoxBrowser.Controls.Add(this.lblTab1_Phone);
            this.groupBoxBrowser.Controls.Add(this.lblBrowser2);
            this.groupBoxBrowser.Controls.Add(this.lblPhone);
            this.groupBoxBrowser.Controls.Add(this.linkWebsite);
            this.groupBoxBrowser.Controls.Add(this.linkSupport);
            this.groupBoxBrowser.Controls.Add(this.lblSupport);
            this.groupBoxBrowser.Controls.Add(this.lblContactMsg);
            this.groupBoxBrowser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxBrowser.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxBrowser.Location = new System.Drawing.Point(156, 8);
            this.groupBoxBrowser.Name = "groupBoxBrowser";
            this.groupBoxBrowser.Size = new System.Drawing.Size(428, 150);
            this.groupBoxBrowser.TabIndex = 24;
            this.groupBoxBrowser.TabStop = false;
            this.groupBoxBrowser.Text = "Contact Information ";
            // 
            // cboContacts
            // 
            this.cboContacts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboContacts.FormattingEnabled = true;
            this.cboContacts.Location = new System.Drawing.Point(9, 61);
            this.cboContacts.Name = "cboContacts";
            this.cboContacts.Size = new System.Drawing.Size(176, 21);
            this.cboContacts.TabIndex = 32;
            this.cboContacts.SelectedIndexChanged += new System.EventHandler(this.cboContacts_SelectedIndexChanged);
            // 
            // lblTab1_Phone
            // 
            this.lblTab1_Phone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTab1_Phone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblTab1_Phone.Location = new System.Drawing.Point(246, 59);
            this.lblTab1_Phone.Name = "lblTab1_Phone";
            this.lblTab1_Phone.Size = new System.Drawing.Size(176, 16);
            this.lblTab1_Phone.TabIndex = 27;
            // 
            // lblBrowser2
            // 
            this.lblBrowser2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBrowser2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblBrowser2.Location = new System.Drawing.Point(194, 105);
            this.lblBrowser2.Name = "lblBrowser2";
            this.lblBrowser2.Size = new System.Drawing.Size(46, 16);
            this.lblBrowser2.TabIndex = 30;
            this.lblBrowser2.Text = "WEB:";
            this.lblBrowser2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPhone
            // 
            this.lblPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPhone.Location = new System.Drawing.Point(192, 59);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(48, 16);
            this.lblPhone.TabIndex = 29;
            this.lblPhone.Text = "Phone: ";
            this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // linkWebsite
            // 
            this.linkWebsite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkWebsite.Location = new System.Drawing.Point(246, 105);
            this.linkWebsite.Name = "linkWebsite";
            this.linkWebsite.Size = new System.Drawing.Size(176, 16);
            this.linkWebsite.TabIndex = 31;
            this.linkWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkWebsite_LinkClicked);
            // 
            // linkSupport
            // 
            this.linkSupport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkSupport.Location = new System.Drawing.Point(246, 80);
            this.linkSupport.Name = "linkSupport";
            this.linkSupport.Size = new System.Drawing.Size(176, 16);
            this.linkSupport.TabIndex = 25;
            this.linkSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSupport_LinkClicked);
            // 
            // lblSupport
            // 
            this.lblSupport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSupport.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblSupport.Location = new System.Drawing.Point(191, 80);
            this.lblSupport.Name = "lblSupport";
            this.lblSupport.Size = new System.Drawing.Size(53, 16);
            this.lblSupport.TabIndex = 28;
            this.lblSupport.Text = "E-Mail:";
            this.lblSupport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblContactMsg
            // 
            this.lblContactMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactMsg.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblContactMsg.Location = new System.Drawing.Point(6, 16);
            this.lblContactMsg.Name = "lblContactMsg";
            this.lblContactMsg.Size = new System.Drawing.Size(416, 30);
            this.lblContactMsg.TabIndex = 0;
            this.lblContactMsg.Text = "Questions or Problems ? ";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(142, 86);
            this.pictureBox1.TabIndex = 26;
            this.pictureBox1.TabStop = false;
            // 
            // lblCDate2
            // 
            this.lblCDate2.Location = new System.Drawing.Point(104, 170);
            this.lblCDate2.Name = "lblCDate2";
            this.lblCDate2.Size = new System.Drawing.Size(242, 16);
            this.lblCDate2.TabIndex = 29;
            this.lblCDate2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCDate1
            // 
            this.lblCDate1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCDate1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblCDate1.Location = new System.Drawing.Point(8, 170);
            this.lblCDate1.Name = "lblCDate1";
            this.lblCDate1.Size = new System.Drawing.Size(90, 16);
            this.lblCDate1.TabIndex = 30;
            this.lblCDate1.Text = "Creation Date:";
            this.lblCDate1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAppPath2
            // 
            this.lblAppPath2.Location = new System.Drawing.Point(104, 218);
            this.lblAppPath2.Name = "lblAppPath2";
            this.lblAppPath2.Size = new System.Drawing.Size(474, 16);
            this.lblAppPath2.TabIndex = 32;
            // 
            // lblAppPath1
            // 
            this.lblAppPath1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppPath1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblAppPath1.Location = new System.Drawing.Point(31, 218);
            this.lblAppPath1.Name = "lblAppPath1";
            this.lblAppPath1.Size = new System.Drawing.Size(65, 16);
            this.lblAppPath1.TabIndex = 31;
            this.lblAppPath1.Text = "App Path:";
            this.lblAppPath1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDBversion2
            // 
            this.lblDBversion2.Location = new System.Drawing.Point(104, 201);
            this.lblDBversion2.Name = "lblDBversion2";
            this.lblDBversion2.Size = new System.Drawing.Size(242, 16);
            this.lblDBversion2.TabIndex = 34;
            // 
            // lblDBversion1
            // 
            this.lblDBversion1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBversion1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDBversion1.Location = new System.Drawing.Point(8, 201);
            this.lblDBversion1.Name = "lblDBversion1";
            this.lblDBversion1.Size = new System.Drawing.Size(88, 16);
            this.lblDBversion1.TabIndex = 33;
            this.lblDBversion1.Text = "DB Version:";
            this.lblDBversion1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDbasePath2
            // 
            this.lblDbasePath2.Location = new System.Drawing.Point(104, 234);
            this.lblDbasePath2.Name = "lblDbasePath2";
            this.lblDbasePath2.Size = new System.Drawing.Size(474, 16);
            this.lblDbasePath2.TabIndex = 36;
            // 
            // lblDbasePath
            // 
            this.lblDbasePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDbasePath.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDbasePath.Location = new System.Drawing.Point(31, 234);
            this.lblDbasePath.Name = "lblDbasePath";
            this.lblDbasePath.Size = new System.Drawing.Size(65, 16);
            this.lblDbasePath.TabIndex = 35;
            this.lblDbasePath.Text = "DB Path:";
            this.lblDbasePath.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // frmAbout
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(596, 264);
            this.Controls.Add(this.lblDbasePath2);
            this.Controls.Add(this.lblDbasePath);
            this.Controls.Add(this.lblDBversion2);
            this.Controls.Add(this.lblDBversion1);
            this.Controls.Add(this.lblAppPath2);
            this.Controls.Add(this.lblAppPath1);
            this.Controls.Add(this.lblCDate1);
            this.Controls.Add(this.lblCDate2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBoxBrowser);
            this.Controls.Add(this.lblVersion2);
            this.Controls.Add(this.lblVersion1);
            this.Controls.Add(this.lblCopyright);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.groupBoxBrowser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// The labels are filled in order, and one try covers them all. If any step throws, the
        /// labels after it keep their designer text and the error goes to the message box.
        /// </summary>
        private void frmAbout_Load(object sender, EventArgs e)
        {
            try
            {
                string sVersion = "";

                // Catch Version info functions
                clsVersion objCatchVersion = new clsVersion();
                // This compiler text comes before the product version with no separator.
                sVersion = objCatchVersion.DisplayCompilerVersion;


                // Application startup information from QG.exe
                System.Diagnostics.FileVersionInfo ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\QG.exe");
                lblCopyright.Text = ver.LegalCopyright;
                lblVersion2.Text = sVersion + ver.ProductVersion;
                lblAppPath2.Text = Application.StartupPath;
 
                // File Creation info from QG.exe
                System.IO.FileInfo fi = new System.IO.FileInfo(Application.StartupPath + "\\QG.exe");
                // The long date format follows the current culture.
                lblCDate2.Text = fi.CreationTime.ToLongDateString();

                // Database Version
                double dblVersion = 0.0;
                object objValue = null;
                clsDB_SQL objSQL = new clsDB_SQL();
                string sSQL = "SELECT DBversion FROM tblSystem";
                // The result can be DBNull or null. Both leave the version at 0, which shows as
                // "0".
                objValue = objSQL.GetValue(sSQL);
                // The unboxing cast needs the stored value to be a boxed double. Any other numeric
                // type throws into the catch.
                if (!(DBNull.Value.Equals(objValue)))
                    if (objValue != null)
                        dblVersion = (double)objValue;

                lblDBversion2.Text = dblVersion.ToString();
                lblDbasePath2.Text = objSQL.dbPathName;
                // This runs last, so the contact area is filled only if every read above
                // succeeded.
                setContactInformation();
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "About:Ld", true, true);
            }
        }

        /// <summary>
        /// The click builds a mailto target from the label text that the contact code set.
        /// </summary>
        private void linkSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The text is passed as a mailto target, so the label must hold only the address.
                // Mono's shell hands no address on: there xdg-open opens it
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    System.Diagnostics.Process.Start("xdg-open", "\"mailto:" + linkSupport.Text + "\"");
                else
                    System.Diagnostics.Process.Start("mailto:" + linkSupport.Text);
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message + "\nUnable to open default Email program", "About:E-Mail Link", true, true);
            }
        }

        private void linkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Mono's shell hands no address on: there xdg-open opens it
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    System.Diagnostics.Process.Start("xdg-open", "\"http://" + linkWebsite.Text + "\"");
                else
                    System.Diagnostics.Process.Start("http://" + linkWebsite.Text);
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message + "\nUnable to open default Browser", "About:Web Link", true, true);
            }
        }

        /// <summary>
        /// This fires when the user picks an entry, and also when setContactInformation sets
        /// SelectedIndex in code.
        /// </summary>
        private void cboContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The labels are cleared first, so a name that no case matches shows blank
                // contacts instead of the previous ones.
                lblTab1_Phone.Text = "";
                linkSupport.Text = "";
                linkWebsite.Text = "";

                // The entry text is upper-cased, so the listed names (for example "Design Tools")
                // match these upper-case labels.
                switch (cboContacts.Text.ToUpper())
                {
                    case "ENVISIONEER":
                        lblTab1_Phone.Text = "";
                        linkSupport.Text = "support@northfielddesign.example";
                        linkWebsite.Text = "www.northfielddesign.example";
                        break;
                    case "DESIGN TOOLS":
                    case "ON-SITE ESTIMATOR":
                        lblTab1_Phone.Text = "555-555-0100";
                        linkSupport.Text = "support@zenvono.example";
                        linkWebsite.Text = "www.zenvono.example";
                        break;
                }
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "About:cboC SIC", true, true);
            }
        }

        // Sets up the label to indicate the product name and information email, phone and web
        protected void setContactInformation()
        {
            // sContactPrompt stays empty unless one of the app-name cases matches. The fallback
            // test below relies on that.
            string sRegText = "";
            string sContactPrompt = "";
            string sSourceDB = "NA";

            try
            {
                // Both are reset here because the fallback below may hide and disable the combo
                // box.
                cboContacts.Enabled = true;
                cboContacts.Visible = true;
                // remove any items from the combobox list
                cboContacts.Items.Clear();

                sSourceDB = objQuote.QuoteCallingApp;
                // An empty or "DESKTOP" calling app means no single source is known, so the
                // installed programs are detected instead.
                if (String.IsNullOrEmpty(sSourceDB) || sSourceDB.ToUpper() == "DESKTOP")
                {
                    clsGlobal objGlobal = new clsGlobal();
                    int iCount = 0;
                    // Any installed-app count above zero adds the entry.
                    iCount = objGlobal.iDToolsInstalledAppCount;
                    if (iCount > 0)
                    {
                        cboContacts.Items.Add("Design Tools");
                    }

                    sRegText = "";
                    // A non-empty registry value counts as the program being installed.
                    sRegText = classMisc.readRegistry("ENVISIONEER", "Install Path");
                    if (sRegText.Length > 0)
                    {
                        cboContacts.Items.Add("Envisioneer");
                    }

                    sRegText = "";
                    sRegText = classMisc.readRegistry("OSE", "AppPath");
                    if (sRegText.Length > 0)
                    {
                        cboContacts.Items.Add("On-Site Estimator");
                    }

                    // The list is sorted only when there is a choice to make, and the prompt then
                    // asks the user to pick. With one entry, the text is left unchanged.
                    if (cboContacts.Items.Count > 1)
                    {
                        cboContacts.Sorted = true;
                        cboContacts.SelectedIndex = 0;
                        lblContactMsg.Text += " (Select the Source Program for Contact information).";
                    }
                }
                else
                {
                    // With a named calling app, the contacts are fixed and the combo box is not
                    // shown.
                    cboContacts.Visible = false;
                    // For this calling app name, the quote's source app name decides the contacts
                    // instead.
                    if (sSourceDB.ToUpper() == "LUXPEDITER")
                    {
                        sSourceDB = objQuote.QuoteSourceApp;   
                    }
                   
                    // The switch compares upper-cased names. Any other name matches nothing and
                    // leaves sContactPrompt empty for the fallback.
                    switch (sSourceDB.ToUpper())
                    {
                        case "DESIGNTOOLS":
                        case "ZENVONOTAKEOFF":
                            lblTab1_Phone.Text = "555-555-0100";
                            linkSupport.Text = "support@zenvono.example";
                            linkWebsite.Text = "www.zenvono.example";
                            sContactPrompt = " Contact the Zenvono Corporation at:";
                            lblContactMsg.Text += sContactPrompt;
                            break;
                        case "ENVISIONEER":
                            lblTab1_Phone.Text = "";
                            linkSupport.Text = "support@northfielddesign.example";
                            linkWebsite.Text = "www.northfielddesign.example";
                            sContactPrompt = " Contact Northfield Design at:";
                            lblContactMsg.Text += sContactPrompt;
                            break;
                    } // end switch sSourceDB
                }

                // This is the fallback when nothing could be chosen. It covers a desktop start
                // with none of the three programs detected, and a calling or source app name that
                // no case above matches. In both, the Zenvono contacts are shown and the combo box
                // is hidden.
                if (cboContacts.Items.Count == 0 && sContactPrompt.Length == 0)
                {
                    lblTab1_Phone.Text = "555-555-0100";
                    linkSupport.Text = "support@zenvono.example";
                    linkWebsite.Text = "www.zenvono.example";
                    sContactPrompt = " Contact the Zenvono Corporation at:";
                    lblContactMsg.Text += sContactPrompt;
                    cboContacts.Visible = false;
                    cboContacts.Enabled = false;
                }
                else if (cboContacts.Items.Count > 0)
                {
                    // Selecting index 0 fires the change handler, which fills the labels. For
                    // example, when only one program is detected, Count is 1 and this line alone
                    // selects it.
                    cboContacts.SelectedIndex = 0;
                }
                
            }
            catch (Exception ex)
            {
                // Errors here are reported apart from the Load catch, so the labels set before the
                // failure still show.
                classMisc.displayMessage(ex.Message, "About:CI", true, true);
            }
        }       


	}
}
