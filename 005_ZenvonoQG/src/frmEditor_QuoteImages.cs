/*
 * Lets the user attach up to two image files to a quote, choosing the slot in a combo box and
 * previewing the image in a picture box. Load selects the first slot, which raises
 * SelectedIndexChanged and so calls LoadImage. LoadImage shows the stored file and relabels the
 * single button Clear or Browse, and btnBrowse_Click chooses its action from that label. Browsing
 * copies the chosen file into the Images subfolder of the data path, under a name built from the
 * quote's file name and the slot. Clearing deletes that copy, and both actions update objQuote's
 * image names and mark the quote modified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


namespace Zenvono.QG
{


    /// 
    /// QG Editor for Quote Images
    /// 
    public partial class frmEditor_QuoteImages : Form
    {
        /// <summary>
        /// Description: QG Quote Images Editor
        /// Class: frmEditor_QuoteImages
        /// 
        /// Errors Trapped: YES
        /// Comments - If an Image File is imported for an Image selected in
        ///            the Quote, the file is copied to the Images folder as: 
        ///                    QuoteName_1.ext (for Image 1)
        ///            or
        ///                    QuoteName_2.ext (for Image 2)
        ///            when Clearing an Image
        ///                    the copied file is deleted
        /// 
        /// </summary>


        #region Quote Images class constants

        /// MESSAGE TITLE for Quote Images Form Messages
        private const String MSG_TITLE = "F_QImages";

        #endregion

        #region Quote Images class local variables

        /// Container for utility functions for Messages and other utility functions
        Misc objMsg;

        #endregion


        /// <summary>
        /// Holds the warning text shown when the quote has not been saved yet.
        /// </summary>
        private String m_strMsg;

        /// <summary>
        /// The quote being edited. strImage1 and strImage2 hold bare file names relative to the
        /// Images folder.
        /// </summary>
        private clsQuote objQuote;


        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripDropDownButton tsBtnClose;
		private Button btnBrowse;
		private Label lblImage;
		private ComboBox cboImage;
		private PictureBox pictureBoxImage;
		private System.Windows.Forms.ToolStripStatusLabel tsLabel1;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not from the finalizer path.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor_QuoteImages));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsBtnClose = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.cboImage = new System.Windows.Forms.ComboBox();
			this.lblImage = new System.Windows.Forms.Label();
			this.pictureBoxImage = new System.Windows.Forms.PictureBox();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnClose,
            this.tsLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 644);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(975, 22);
			this.statusStrip1.TabIndex = 37;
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
			this.tsBtnClose.Size = new System.Drawing.Size(37, 20);
			this.tsBtnClose.Text = "Close";
			this.tsBtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
			// 
			// tsLabel1
			// 
			this.tsLabel1.Margin = new System.Windows.Forms.Padding(100, 3, 0, 2);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Size = new System.Drawing.Size(336, 17);
			this.tsLabel1.Text = "Browse to select Image File (Copies File). Clear to Delete Image";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(540, 12);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(61, 23);
			this.btnBrowse.TabIndex = 42;
			this.btnBrowse.Text = "Browse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// cboImage
			// 
			this.cboImage.FormattingEnabled = true;
			this.cboImage.Items.AddRange(new object[] {
            "Image 1",
            "Image 2"});
			this.cboImage.Location = new System.Drawing.Point(373, 12);
			this.cboImage.Name = "cboImage";
			this.cboImage.Size = new System.Drawing.Size(121, 21);
			this.cboImage.TabIndex = 45;
			this.cboImage.SelectedIndexChanged += new System.EventHandler(this.cboImage_SelectedIndexChanged);
			// 
			// lblImage
			// 
			this.lblImage.AutoSize = true;
			this.lblImage.Location = new System.Drawing.Point(331, 15);
			this.lblImage.Name = "lblImage";
			this.lblImage.Size = new System.Drawing.Size(36, 13);
			this.lblImage.TabIndex = 46;
			this.lblImage.Text = "Image";
			// 
			// pictureBoxImage
			// 
			this.pictureBoxImage.BackColor = System.Drawing.SystemColors.Window;
			this.pictureBoxImage.Location = new System.Drawing.Point(12, 41);
			this.pictureBoxImage.Name = "pictureBoxImage";
			this.pictureBoxImage.Size = new System.Drawing.Size(950, 600);
			this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxImage.TabIndex = 47;
			this.pictureBoxImage.TabStop = false;
			// 
			// frmEditor_QuoteImages
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(975, 666);
			this.Controls.Add(this.pictureBoxImage);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.lblImage);
			this.Controls.Add(this.cboImage);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditor_QuoteImages";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Quote Images";
			this.Load += new System.EventHandler(this.frmEditor_QuoteImages_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
        }
		
		#endregion

        #region Quote Images class constructors

        /// <summary>
        /// Default Constructor
        /// </summary>                
        /// 
        public frmEditor_QuoteImages(clsQuote objQuote)
        {
            // Must run first so the controls exist before any handler touches them.
            InitializeComponent();
            objMsg = new Misc();
            // Must be assigned before Load, because LoadImage reads it as soon as the first slot
            // is selected.
            this.objQuote = objQuote;
        }

        #endregion

        #region Quote Images class control event procedures


        private void frmEditor_QuoteImages_Load(object sender, EventArgs e)
        {
            // Setting the index raises SelectedIndexChanged, which loads slot 1's image and sets
            // the button label.
            cboImage.SelectedIndex = 0;
        }


		/// <summary>
		/// tool strip close on click event handler
		/// </summary>
		private void tsBtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();	
		}


        private void cboImage_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadImage();
        }

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			String strPath = "";
			try
			{
		        // Resolves the data folder with the same registry read and fallback as LoadImage,
		        // then appends the Images subfolder.
		        string _QGData = clsRegistry.ReadRegistry("QG", "DataPath");
                if (String.IsNullOrEmpty(_QGData)) _QGData = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";
				strPath = _QGData + "Images\\";
				// The label set by LoadImage decides the action: Clear when the slot's file
				// exists, Browse otherwise.
				if (this.btnBrowse.Text == "Clear")
				{
                    if (this.cboImage.Text == "Image 2")
                    {
                        strPath += objQuote.strImage2;
                        // The stored name is blanked before the delete, so the quote loses it even
                        // if the deletion then throws.
                        objQuote.strImage2 = "";
                    }
                    else
                    {
                        strPath += objQuote.strImage1;
                        objQuote.strImage1 = "";
                    }
					if(System.IO.File.Exists(strPath)) System.IO.File.Delete(strPath);
				}
				else
				{
					// Image files are named after the quote file, so an unsaved quote has no name
					// to build on.
					if(String.IsNullOrEmpty(objQuote.QuoteFileName))
					{
						m_strMsg = "Quote needs to be Saved before assigning Images.\nOperation Cancelled !";
						MessageBox.Show(m_strMsg, "Assign Image", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					Misc objMsg = new Misc();
					// The result of formatFileName becomes the base of the copied file's name.
					String strFilename = objMsg.formatFileName(objQuote.QuoteFileName, true, true);
					String strPathName = "";
					String strExt = "";
                    OpenFileDialog openFileDialog = new OpenFileDialog();

                    openFileDialog.Multiselect = false;
                    openFileDialog.Title = "Images";
                    openFileDialog.InitialDirectory = strPath;
                    // PNG is listed first, so it is the default type offered in the dialog.
                    openFileDialog.Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|BMP (*.bmp)|*.bmp|GIF (*.gif)|*.gif";

                    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						strPathName = openFileDialog.FileName;
					}

					// Cancelling the dialog leaves strPathName empty, so the method ends here
					// without any change.
					if(String.IsNullOrEmpty(strPathName)) return;

					if(!File.Exists(strPathName)) return;

					// The extension is taken as the last four characters, dot included. Example:
					// photo.png with base name Q in slot 1 is copied as Q_1.png, and an existing
					// copy is overwritten.
					strExt = strPathName.Substring(strPathName.Length - 4, 4);
					if (this.cboImage.Text == "Image 2")
					{
						// ReName to assign QuoteName as Image
						File.Copy(strPathName, strPath + strFilename + "_2" + strExt, true);
						// Only the bare name is stored; LoadImage prepends the Images folder when
						// it reads the file.
						objQuote.strImage2 = strFilename + "_2" + strExt;
					}
					else
					{
						// ReName to assign QuoteName as Image
						File.Copy(strPathName, strPath + strFilename + "_1" + strExt, true);
						objQuote.strImage1 = strFilename + "_1" + strExt;
					}
				}
				// Reloading shows the new image or the error image and flips the button label for
				// the next click.
				LoadImage();
                // Set after both a Clear and a completed Browse. The early returns above skip it.
                objQuote.QuoteModifiedYN = true;
            }
			catch (Exception ex)
			{
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":bBr C", true, true);
			}
		}

		/// <summary>
		/// Load Image
		/// </summary>
		private void LoadImage()
		{
			String strPath = "";
			try
			{
		        string _QGData = clsRegistry.ReadRegistry("QG", "DataPath");
                if (String.IsNullOrEmpty(_QGData)) _QGData = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";
				strPath = _QGData + "Images" + Path.DirectorySeparatorChar;  // "/" under Mono: its image loader (libgdiplus) maps no backslashes
				if (this.cboImage.Text == "Image 2")
				{
					// An empty slot name empties the path, which leads to the error image below.
					if (String.IsNullOrEmpty(objQuote.strImage2))
						strPath = "";
					else
						strPath += objQuote.strImage2;
				}
				else
				{
					if (String.IsNullOrEmpty(objQuote.strImage1))
						strPath = "";
					else
						strPath += objQuote.strImage1;
				}

                if (!String.IsNullOrEmpty(strPath) && System.IO.File.Exists(strPath))
				{
                    // Loads the image synchronously from the file at this path.
                    this.pictureBoxImage.Load(strPath);
					this.pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
					this.btnBrowse.Text = "Clear";
				}
				else
				{
                    // ErrorImage stands in for a missing or unassigned file, and the button then
                    // offers Browse.
                    this.pictureBoxImage.Image = this.pictureBoxImage.ErrorImage;
					this.pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
					this.btnBrowse.Text = "Browse";
				}
			}
			catch (Exception ex)
			{
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":PoP", true, true);
			}
		}
		#endregion
	}
}
