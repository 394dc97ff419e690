/*
 * Shows an about dialog whose content comes from a Hashtable of string keys. The constructor
 * applies each recognised entry to the caption, the link labels, the logo, the icon or the stored
 * paths. The Load handler then reads the file named by Info_File_Path into the rich text box.
 * Clicking a link hands its text to the operating system shell, and OK closes the form. Exceptions
 * go to clsErrorHandler.AddErrorItem.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace ZENVONO.FORMFX.FORMS
{
	public class HelpAboutForm : Form
	{
        #region private vars
        private PictureBox picLogo;

		private string m_strForm_Caption;
		private string m_strInfo_File_Path;

		private int m_intForm_Width = 300;
		private int m_intForm_Height = 500;

		private Hashtable m_hshFormValues;

		private string m_strFORM_IMAGE_PATH;
		#endregion

		#region PUBLIC PROPERTIES
		/// 
		/// FROM Datarow Values
		/// 
		public string Form_Caption
		{
			get { return m_strForm_Caption; }
			set { m_strForm_Caption = value; }
		}

		public int Form_Width
		{
			get { return m_intForm_Width; }
			set { m_intForm_Width = value; }
		}

		public int Form_Height
		{
			get { return m_intForm_Height; }
			set { m_intForm_Height = value; }
		}

		public string Info_File_Path
		{
			get { return m_strInfo_File_Path; }
			set { m_strInfo_File_Path = value; }
		}

		/// 
		/// FROM Hashtable Values
		/// 
		public Hashtable FormValues
		{
			get { return m_hshFormValues; }
			set { m_hshFormValues = value; }
		}

		public string FORM_IMAGE_PATH
		{
			get { return m_strFORM_IMAGE_PATH; }
			set { m_strFORM_IMAGE_PATH = value; }
		}

		public string FORM_ICON_PATH
		{
			get { return m_strFORM_ICON_PATH; }
			set { m_strFORM_ICON_PATH = value; }
		}
		#endregion
        private Panel pnl;
        private RichTextBox rtfInfo;
        private Button btnOkay;
        private Label lblEmail;
        private LinkLabel lnkEmail;
        private Label lblWebsite;
        private LinkLabel lnkWebsite;
        private string m_strFORM_ICON_PATH;

        #region CONSTRUCTORS

		public HelpAboutForm()
		{
            InitializeComponent();
		}

		/// <summary>
		/// Keys are matched case-sensitively, and unknown keys are ignored. One try wraps the whole
		/// loop, so the first failure ends processing. Examples are a null value, a non-numeric
		/// FormHeight, or a missing image or icon file. Hashtable order then decides which entries
		/// had already been applied.
		/// </summary>
		public HelpAboutForm(Hashtable hsh)
		{
			try
			{
                InitializeComponent();
                this.FormValues = hsh;

				foreach (DictionaryEntry d in hsh)
				{
					switch (d.Key.ToString())
					{
						case "FormCaption":
							{
								this.Form_Caption = d.Value.ToString();
								this.Text = this.Form_Caption;
								break;
							}
						case "WebAddress":
							{
								// The caption is set only when this entry is present; without it,
								// both the label and the link stay blank.
								this.lblWebsite.Text = "Web Address:";
								this.lnkWebsite.Text = d.Value.ToString();
								lnkWebsite.LinkBehavior = LinkBehavior.AlwaysUnderline;
								break;
							}
						case "EmailAddress":
							{
								this.lblEmail.Text = "Email Address:";
								this.lnkEmail.Text = d.Value.ToString();
								break;
							}
						case "FormHeight":
							{
								this.Form_Height = Convert.ToInt32(d.Value.ToString());
								break;
							}
						case "FormWidth":
							{
								this.Form_Width = Convert.ToInt32(d.Value.ToString());
								break;
							}
						case "Image_File_Path":
							{
								this.FORM_IMAGE_PATH = d.Value.ToString();
								// Image.FromFile keeps the file open for as long as the image is
								// in use.
								picLogo.Image = Image.FromFile(this.FORM_IMAGE_PATH);
								break;
							}
						case "Info_File_Path":
							{
								this.Info_File_Path = d.Value.ToString();
								break;
							}
						case "FORM_ICON_PATH":
							{
								this.FORM_ICON_PATH = d.Value.ToString();
								this.Icon = new Icon(FORM_ICON_PATH);
								break;
							}
					}
				}
			}
			catch (Exception e)
			{

				clsErrorHandler.AddErrorItem(e);

			}
		}

		#endregion

		#region BUTTON CODE

		void btnOK_Click(object sender, EventArgs eArgs)
		{
			this.Close();
		}

		#endregion

		#region DESIGNER

        private void InitializeComponent()
        {
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.pnl = new System.Windows.Forms.Panel();
            this.btnOkay = new System.Windows.Forms.Button();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lnkEmail = new System.Windows.Forms.LinkLabel();
            this.lblWebsite = new System.Windows.Forms.Label();
            this.lnkWebsite = new System.Windows.Forms.LinkLabel();
            this.rtfInfo = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.pnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            this.picLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.picLogo.Location = new System.Drawing.Point(0, 0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(388, 86);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // pnl
            // 
            this.pnl.Controls.Add(this.btnOkay);
            this.pnl.Controls.Add(this.lblEmail);
            this.pnl.Controls.Add(this.lnkEmail);
            this.pnl.Controls.Add(this.lblWebsite);
            this.pnl.Controls.Add(this.lnkWebsite);
            this.pnl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl.Location = new System.Drawing.Point(0, 200);
            this.pnl.Name = "pnl";
            this.pnl.Size = new System.Drawing.Size(388, 90);
            this.pnl.TabIndex = 7;
            // 
            // btnOkay
            // 
            this.btnOkay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOkay.Location = new System.Drawing.Point(291, 38);
            this.btnOkay.Name = "btnOkay";
            this.btnOkay.Size = new System.Drawing.Size(94, 28);
            this.btnOkay.TabIndex = 11;
            this.btnOkay.Text = "&OK";
            this.btnOkay.Click += new System.EventHandler(this.btnOkay_Click_1);
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(3, 48);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(80, 18);
            this.lblEmail.TabIndex = 10;
            // 
            // lnkEmail
            // 
            this.lnkEmail.Location = new System.Drawing.Point(95, 48);
            this.lnkEmail.Name = "lnkEmail";
            this.lnkEmail.Size = new System.Drawing.Size(108, 16);
            this.lnkEmail.TabIndex = 9;
            this.lnkEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEmail_LinkClicked);
            // 
            // lblWebsite
            // 
            this.lblWebsite.Location = new System.Drawing.Point(3, 24);
            this.lblWebsite.Name = "lblWebsite";
            this.lblWebsite.Size = new System.Drawing.Size(80, 18);
            this.lblWebsite.TabIndex = 8;
            // 
            // lnkWebsite
            // 
            this.lnkWebsite.Location = new System.Drawing.Point(95, 24);
            this.lnkWebsite.Name = "lnkWebsite";
            this.lnkWebsite.Size = new System.Drawing.Size(108, 16);
            this.lnkWebsite.TabIndex = 7;
            this.lnkWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
            // 
            // rtfInfo
            // 
            this.rtfInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfInfo.Location = new System.Drawing.Point(0, 86);
            this.rtfInfo.Name = "rtfInfo";
            this.rtfInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtfInfo.Size = new System.Drawing.Size(388, 114);
            this.rtfInfo.TabIndex = 8;
            this.rtfInfo.Text = "";
            // 
            // HelpAboutForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(388, 290);
            this.Controls.Add(this.rtfInfo);
            this.Controls.Add(this.pnl);
            this.Controls.Add(this.picLogo);
            this.Name = "HelpAboutForm";
            this.Load += new System.EventHandler(this.HelpAboutForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.pnl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		
		#endregion

        private void HelpAboutForm_Load(object sender, EventArgs e)
		{
            LoadInfoFile();
		}

		/// <summary>
		/// Runs at Load, after the constructor has stored Info_File_Path. LoadFile with only a path
		/// expects RTF content. A null path, a missing file or non-RTF content throws, goes to
		/// clsErrorHandler and leaves the box empty.
		/// </summary>
		private void LoadInfoFile()
		{
			try
			{
				rtfInfo.LoadFile(Info_File_Path);

			}
			catch (Exception e)
			{

				clsErrorHandler.AddErrorItem(e);

			}

		}

        /// <summary>
        /// The quotes keep the address as one argument for xdg-open; on other platforms the shell
        /// receives the label text, which the WebAddress entry supplied, unchanged.
        /// </summary>
        private void lnkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //goes to website; Mono's shell hands no address on, so there xdg-open opens it
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + lnkWebsite.Text + "\"");
            else
                Process.Start(lnkWebsite.Text);
        }

        private void lnkEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
			// Prefixing "mailto:" makes the shell open the default mail client addressed to the
			// label's text (under Mono through xdg-open, as its shell hands no address on).
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				Process.Start("xdg-open", "\"mailto:" + lnkEmail.Text + "\"");
			else
				Process.Start("mailto:" + lnkEmail.Text);
        }

        private void btnOkay_Click_1(object sender, EventArgs e)
        {
            try
            {
				Close();
            }
            catch (Exception eArg)
            {

                clsErrorHandler.AddErrorItem(eArg);

            }

        }
	}
}
