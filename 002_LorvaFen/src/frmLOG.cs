/*
 * Shows the text held in clsMessaging's strLogFileContents in a rich text box when the form loads.
 * Two status-strip buttons are offered: Close, and Clear LOG, which calls ClearLOG on the same
 * clsMessaging instance and then empties the box. The constructor must create that instance before
 * the Load event reads from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorvaFen
{
    /// <summary>
    /// This class displays the LOG Summary
    /// </summary>
    public class frmLOG : System.Windows.Forms.Form
    {
        #region Class wide variables

        /// <summary>
        /// STRING variable for the Class Name
        /// </summary>
        private const string CLASS_TITLE = "F_LOG";

        /// <summary>
        /// STRING variable for the Messages
        /// </summary>
        protected string m_strMsg;

        /// <summary>
        /// Objects
        /// </summary>
        protected clsMessaging objMsg; 

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// required variable by the Windows Form Designer
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Filled once on Load; the box does not refresh if the log changes while the form is open.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextLog;
        private StatusStrip statusStrip1;
        private ToolStripDropDownButton BtnClose;
        private ToolStripDropDownButton btnClear;

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; the controls are disposed
            // by the base Form through its Controls collection.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLOG));
            this.richTextLog = new System.Windows.Forms.RichTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.BtnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnClear = new System.Windows.Forms.ToolStripDropDownButton();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextLog
            // 
            this.richTextLog.BackColor = System.Drawing.Color.LightCyan;
            this.richTextLog.Location = new System.Drawing.Point(0, -1);
            this.richTextLog.Name = "richTextLog";
            this.richTextLog.Size = new System.Drawing.Size(492, 345);
            this.richTextLog.TabIndex = 0;
            this.richTextLog.Text = "";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnClose,
            this.btnClear});
            this.statusStrip1.Location = new System.Drawing.Point(0, 346);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(494, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // BtnClose
            // 
            this.BtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnClose.ForeColor = System.Drawing.Color.Red;
            this.BtnClose.Image = ((System.Drawing.Image)(resources.GetObject("BtnClose.Image")));
            this.BtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(50, 20);
            this.BtnClose.Text = "Close";
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // btnClear
            // 
            this.btnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClear.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.ForeColor = System.Drawing.Color.Teal;
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(74, 20);
            this.btnClear.Text = "Clear LOG";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // frmLOG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 368);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.richTextLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLOG";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LOG Summary";
            this.Load += new System.EventHandler(this.frmLOG_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region methods - public

        /// <summary>
        /// This is a public constructor
        /// </summary>
        public frmLOG()
        {
            InitializeComponent();
            // Created after InitializeComponent but before the form can be shown, so frmLOG_Load
            // never finds it null.
            objMsg = new clsMessaging();
        }

        #endregion

        #region methods - events

        /// <summary>
        /// This method is loads the data from memory
        /// </summary>
        /// <param name="sender">OBJECT - Sender</param>
        /// <param name="e">EVENTARGS - Event</param>
        private void frmLOG_Load(object sender, System.EventArgs e)
        {
            richTextLog.Text = objMsg.strLogFileContents;
        }

        /// <summary>
        /// This method closes the form
        /// </summary>
        /// <param name="sender">OBJECT - Sender</param>
        /// <param name="e">EVENTARGS - Event</param>
        private void BtnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// This method clears the text box
        /// </summary>
        /// <param name="sender">OBJECT - Sender</param>
        /// <param name="e">EVENTARGS - Event</param>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            // The log is cleared through objMsg first, then the box is blanked directly instead of
            // being reloaded, so the view is empty whatever strLogFileContents holds afterwards.
            objMsg.ClearLOG();
            richTextLog.Text = "";
        }

        #endregion
    }
}
