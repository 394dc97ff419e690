/*
 * Provides a path picker made of a text box and a browse button, where the button opens a file or
 * folder dialog chosen by DialogueMode and writes the chosen path back into the box. Property
 * setters keep a value in a backing field, and the visual ones also copy it onto the child
 * control. The Load handler copies those values again and then sizes the path font. Every text
 * change, typed or picked, is forwarded to PathUpdated subscribers. Exceptions from loading,
 * sizing and browsing go to clsErrorHandler.AddErrorItem instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENVONO;
using ZENVONO.Properties;

namespace ZENVONO.FORMFX.CONTROLLIB.PathField
{
	public class PathFieldBrowser : System.Windows.Forms.UserControl
	{
		#region designer declarations

		private System.ComponentModel.Container components = null;
		internal System.Windows.Forms.SplitContainer spltMain;
		internal System.Windows.Forms.TextBox txtPath;
		internal System.Windows.Forms.Button btnBrowsePath;
		/// <summary>
		/// Backing delegate for PathUpdated; it stays null until something subscribes, which
		/// txtPath_TextChanged checks before invoking it.
		/// </summary>
		private PathUpdatedEventHandler PathUpdatedEvent;

		#endregion designer declarations

		#region property declarations

		private bool blnButtonAutoSize = true;
		private bool blnSizeFontToField = true;
		private int intFontSize = 10;
		private string strButtonText = "&Browse";
		private Image imgButtonImageFile = Resources.find_16;
		private ContentAlignment enumImageAlignment = ContentAlignment.MiddleCenter;
		/// <summary>
		/// Read only by the three file dialogs as their starting directory; the folder dialog never
		/// uses it.
		/// </summary>
		private string strInitialPath = "C:\\";
		private string strPathText = "";
		/// <summary>
		/// These filters follow the OpenFileDialog format of label|pattern pairs with
		/// semicolon-separated patterns; an edit must keep every label paired with a pattern or
		/// assigning Filter throws.
		/// </summary>
		private string strImageFilter = "Image Files (*.bmp, *.gif, *.jpg, *.png, *.tiff)|*.bmp;*.gif;*.jpg;*.png;*.tiff";
		private string strTKOCompatibleFilterSet = "PTO Compatible Files(*.tog,*.tod,*.pdf,*.dxf,*.dwg,*.jpg,*.bmp,*.png,*.gif,*.tiff)|*.tog;*.tod;*.pdf;*.dxf;*.dwg;*.jpg;*.bmp;*.png;*.gif;*.tiff|PTO Graphics File(*.tog)|*.tog|PTO DATA File(*.tod)|*.tod|PDF File(*.pdf)|*.pdf|JPEG File(*.jpg)|*.jpg|AUTOCAD Files(*.dwg, *.dxf)|*.dwg;*.dxf|Bitmap File(*.bmp)|*.bmp|GIF File(*.gif)|*.gif|PNG File(*.png)|*.png|TIFF File(*.tiff)|*.tiff";
		private string strGenericFileSet = "All Files(*.*)|*.*";
		private DialogueType enumDialogType = DialogueType.FolderOpen;

		#endregion property declarations

		#region EVENTHANDLERS

        public event PathUpdatedEventHandler PathUpdated
        {
            add { PathUpdatedEvent += value; }
            remove { PathUpdatedEvent -= value; }
        }

		#endregion

		#region properties

		[DefaultValue(true)]
		[Description("Sets/Gets the Button Autosize Function")]
		[Category(PropertyGridCategory)]
		public bool ButtonAutoSize
		{
			get { return blnButtonAutoSize; }
			set
			{
				// Writing straight to btnBrowsePath needs InitializeComponent to have run first,
				// as do the other visual setters.
				blnButtonAutoSize = value;
				btnBrowsePath.AutoSize = value;
			}
		}

		private const string PropertyGridCategory = "Special";

		[Category(PropertyGridCategory)]
		[Description("Sets/Gets if Font will be sized to the height of the Path Field")]
		[DefaultValue(true)]
		public bool SetFontSizeToFieldHeight
		{
			get { return blnSizeFontToField; }
			// Only stored; a change takes effect the next time SizeFontToField runs, and Load
			// calls it once.
			set { blnSizeFontToField = value; }
		}

		[DefaultValue(true)]
		[Category(PropertyGridCategory)]
		[Description("Sets/Gets the font size of the Path Field")]
		public int FontSize
		{
			get { return intFontSize; }
			set
			{
				intFontSize = value;
				// Applies at once with Regular style, but while SetFontSizeToFieldHeight is true
				// the SizeFontToField call in Load replaces this size with one taken from the box
				// height.
				txtPath.Font = new Font(txtPath.Font.Name, value, FontStyle.Regular);
			}
		}

		[DefaultValue("&Browse")]
		[Description("Sets/Gets the Button Text")]
		[Category(PropertyGridCategory)]
		public string ButtonText
		{
			get { return strButtonText; }
			set
			{
				strButtonText = value;
				btnBrowsePath.Text = value;
			}
		}

		[DefaultValue(typeof(Image), "")]
		[Description("Sets/Gets the default Button Image")]
		[Category(PropertyGridCategory)]
		public Image ButtonImageFile
		{
			get { return imgButtonImageFile; }
			set
			{
				imgButtonImageFile = value;
				btnBrowsePath.Image = value;
			}
		}

		[DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
		[Description("Sets/Gets the Alignment of the image on the Browse Button")]
		[Category(PropertyGridCategory)]
		public ContentAlignment ButtonImageAlignment
		{
			get { return enumImageAlignment; }
			set
			{
				enumImageAlignment = value;
				btnBrowsePath.ImageAlign = value;
			}
		}

		[DefaultValue("C:\\")]
		[Description("Sets/Gets the intitial Path of the Dialogue Box")]
		[Category(PropertyGridCategory)]
		public string InitialPath
		{
			get { return strInitialPath; }
			set { strInitialPath = value; }
		}

		[DefaultValue("")]
		[Description("Sets/Gets the path that will appear in the Path Text Field")]
		[Category(PropertyGridCategory)]
		public string PathText
		{
			// Writing this also sets the text box, which raises PathUpdated; reading returns
			// what the box currently shows, typed edits included.
			get { return txtPath.Text; }
			set
			{
				strPathText = value;
				txtPath.Text = value;
			}
		}

		[DefaultValue("Image Files (*.bmp, *.gif, *.jpg, *.png, *.tiff)|*.bmp;*.gif;*.jpg;*.png;*.tiff")]
		[Description("Gets the default Image Filter Type for Opening Image files")]
		[Category(PropertyGridCategory)]
		[Browsable(true)]
		public string FilterImageSet
		{
			get { return strImageFilter; }
			set { strImageFilter = value; }
		}

		[DefaultValue("PTO Compatible Files(*.tog,*.tod,*.pdf,*.dxf,*.dwg,*.jpg,*.bmp,*.png,*.gif,*.tiff)|*.tog;*.tod;*.pdf;*.dxf;*.dwg;*.jpg;*.bmp;*.png;*.gif;*.tiff|PTO Graphics File(*.tog)|*.tog|PTO DATA File(*.tod)|*.tod|PDF File(*.pdf)|*.pdf|JPEG File(*.jpg)|*.jpg|AUTOCAD Files(*.dwg, *.dxf)|*.dwg;*.dxf|Bitmap File(*.bmp)|*.bmp|GIF File(*.gif)|*.gif|PNG File(*.png)|*.png|TIFF File(*.tiff)|*.tiff")]
		[Description("Gets the default Filter for all Acceptable PTO Files")]
		[Category(PropertyGridCategory)]
		[Browsable(true)]
		public string FilterTKOSet
		{
			get { return strTKOCompatibleFilterSet; }
			set { strTKOCompatibleFilterSet = value; }
		}

		[DefaultValue("All Files(*.*)|*.*")]
		[Description("Gets the default Filter for All Files")]
		[Browsable(true)]
		[Category(PropertyGridCategory)]
		public string FilterGenericSet
		{
			get { return strGenericFileSet; }
			set { strGenericFileSet = value; }
		}

		[DefaultValue(typeof(DialogueType), "FolderOpen")]
		[Description("Gets the default Filter for All Files")]
		[Category(PropertyGridCategory)]
		[Browsable(true)]
		public DialogueType DialogueMode
		{
			get { return enumDialogType; }
			set { enumDialogType = value; }
		}

		#endregion properties

		#region BROWSER code

		/// <summary>
		/// Copies the stored property values onto the button and text box, then sizes the font. An
		/// exception skips the remaining steps and goes to clsErrorHandler.
		/// </summary>
		private void cmpPathField_Load(object sender, EventArgs e)
		{
			try
			{
				btnBrowsePath.AutoSize = ButtonAutoSize;
				btnBrowsePath.Text = ButtonText;
				btnBrowsePath.Image = ButtonImageFile;
				btnBrowsePath.ImageAlign = ButtonImageAlignment;
				txtPath.Text = PathText;

				SizeFontToField();
			}
			catch (Exception e1)
			{
				clsErrorHandler.AddErrorItem(e1);
			}
		}

		/// <summary>
		/// Public so a host can call it again after a resize. With SetFontSizeToFieldHeight true
		/// the size in points is half the box height in pixels, so the designer height of 26 gives
		/// 13. Otherwise FontSize is used, which is 10 by default. Both branches keep the font
		/// family and reset the style to Regular.
		/// </summary>
		public void SizeFontToField()
		{
			int p = this.txtPath.Height;

			try
			{
				if (SetFontSizeToFieldHeight == true)
				{
					// Integer division floors the value, for example 27 / 2 gives 13.
					p = p / 2;
					// A height under 2 gives 0, which the Font constructor rejects; the catch
					// passes that on to clsErrorHandler and the old font stays.
					Font ft = txtPath.Font;

					txtPath.Font = new Font(ft.Name, p, FontStyle.Regular);
				}
				else		// use the set font size
				{
					Font ft = txtPath.Font;
					txtPath.Font = new Font(ft.Name, this.FontSize, FontStyle.Regular);
				}
			}
			catch (Exception e1)
			{
				clsErrorHandler.AddErrorItem(e1);
			}
		}

		public enum DialogueType
		{
			GenericFileOpen = 0,
			ImageFilesOpen = 1,
			PTOFilesOpen = 2,
			FolderOpen = 3
		}

		/// <summary>
		/// Builds a new dialog on each click for the current DialogueMode. The file modes allow one
		/// selection, use their own filter property and start in InitialPath; FolderOpen starts at
		/// the desktop. Only an OK result writes PathText, which changes the box and so raises
		/// PathUpdated; cancelling leaves the path as it was. A DialogueMode value outside the four
		/// named members matches no case, so nothing opens.
		/// </summary>
		private void btnBrowsePath_Click(object sender, EventArgs e)
		{
			try
			{
				switch (DialogueMode)
				{
					case DialogueType.ImageFilesOpen:
						{
							OpenFileDialog image_file_browser = new OpenFileDialog();
							image_file_browser.Filter = FilterImageSet;
							image_file_browser.Multiselect = false;
							image_file_browser.FilterIndex = 0;
							image_file_browser.InitialDirectory = InitialPath;

							if (image_file_browser.ShowDialog() == DialogResult.OK)
							{
								this.PathText = image_file_browser.FileName;
							}

							break;
						}
					case DialogueType.GenericFileOpen:
						{
							OpenFileDialog generic_file_browser = new OpenFileDialog();

							generic_file_browser.Filter = FilterGenericSet;
							generic_file_browser.Multiselect = false;
							generic_file_browser.FilterIndex = 0;
							generic_file_browser.InitialDirectory = InitialPath;

							if (generic_file_browser.ShowDialog() == DialogResult.OK)
							{
								this.PathText = generic_file_browser.FileName;
							}
							break;
						}
					case DialogueType.PTOFilesOpen:
						{
							OpenFileDialog pto_file_browser = new OpenFileDialog();

							pto_file_browser.Filter = FilterTKOSet;
							pto_file_browser.Multiselect = false;
							pto_file_browser.FilterIndex = 0;
							pto_file_browser.InitialDirectory = InitialPath;

							if (pto_file_browser.ShowDialog() == DialogResult.OK)
							{
								this.PathText = pto_file_browser.FileName;
							}
							break;
						}
					case DialogueType.FolderOpen:
						{
							FolderBrowserDialog dir = new FolderBrowserDialog();
							dir.Description = "Browse to the desired folder";
							dir.RootFolder = Environment.SpecialFolder.Desktop;

							if (dir.ShowDialog() == DialogResult.OK)
							{
								this.PathText = dir.SelectedPath;
							}
							break;
						}
				}
			}
			catch (Exception e1)
			{
				clsErrorHandler.AddErrorItem(e1);
			}
		}

		#endregion

		#region Path text box code

		/// <summary>
		/// Runs for typed, auto-completed and PathText-set changes alike, and passes the text box,
		/// not this control, as sender.
		/// </summary>
		private void txtPath_TextChanged(object sender, EventArgs e)
		{
            if (PathUpdatedEvent != null)
            {
                PathUpdatedEvent(sender, e);
            }
		}

		#endregion


		#region OTHER

		public PathFieldBrowser()
		{
            InitializeComponent();
		}

		/// <summary>
		/// The child controls are created first because the property setters rely on them; the
		/// parameters hide the like-named fields, so the values go through the properties.
		/// </summary>
		public PathFieldBrowser(string strInitialPath, DialogueType enumDialogType)
		{
			InitializeComponent();
			this.DialogueMode = enumDialogType;
			this.InitialPath = strInitialPath;
		}

		#endregion other

		#region DESIGNER

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Puts the text box in the left panel and the button in the right, both filling their
		/// panels, with the splitter at 353 of 463 pixels. The box is multiline without word wrap,
		/// so it takes the docked height that SizeFontToField reads, and it auto-completes from the
		/// file system. The TextChanged, Click and Load handlers are attached here.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.spltMain = new System.Windows.Forms.SplitContainer();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.btnBrowsePath = new System.Windows.Forms.Button();
			this.spltMain.Panel1.SuspendLayout();
			this.spltMain.Panel2.SuspendLayout();
			this.spltMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// spltMain
			// 
			this.spltMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spltMain.Location = new System.Drawing.Point(0, 0);
			this.spltMain.Name = "spltMain";
			this.spltMain.Panel1.Controls.Add(this.txtPath);
			this.spltMain.Panel2.Controls.Add(this.btnBrowsePath);
			this.spltMain.Size = new System.Drawing.Size(463, 26);
			this.spltMain.SplitterDistance = 353;
			this.spltMain.TabIndex = 0;
			// 
			// txtPath
			// 
			this.txtPath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.txtPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			this.txtPath.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtPath.Location = new System.Drawing.Point(0, 0);
			this.txtPath.Multiline = true;
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(353, 26);
			this.txtPath.TabIndex = 4;
			this.txtPath.WordWrap = false;
			this.txtPath.TextChanged += new System.EventHandler(this.txtPath_TextChanged);
			// 
			// btnBrowsePath
			// 
			this.btnBrowsePath.AutoSize = true;
			this.btnBrowsePath.BackgroundImage = Resources.find_16;
			this.btnBrowsePath.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnBrowsePath.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnBrowsePath.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnBrowsePath.Location = new System.Drawing.Point(0, 0);
			this.btnBrowsePath.Name = "btnBrowsePath";
			this.btnBrowsePath.Size = new System.Drawing.Size(106, 26);
			this.btnBrowsePath.TabIndex = 6;
			this.btnBrowsePath.UseVisualStyleBackColor = true;
			this.btnBrowsePath.Click += new System.EventHandler(this.btnBrowsePath_Click);
			// 
			// cmpPathFieldBrowser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.spltMain);
			this.Name = "cmpPathFieldBrowser";
			this.Size = new System.Drawing.Size(463, 26);
			this.Load += new System.EventHandler(this.cmpPathField_Load);
			this.spltMain.Panel1.ResumeLayout(false);
			this.spltMain.Panel1.PerformLayout();
			this.spltMain.Panel2.ResumeLayout(false);
			this.spltMain.Panel2.PerformLayout();
			this.spltMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

    }
}
