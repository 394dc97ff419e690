/*
 * Shows a log string in a read-only rich text box, titled with the caller's form title followed by
 * " LOG".
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Zenvono.QG
{
	public class frmViewLog : System.Windows.Forms.Form
	{
		#region VariableDeclaration
			private const string MSG_TITLE = "View Log";
			private System.ComponentModel.Container components = null;
			private System.Windows.Forms.RichTextBox richTextLog;
			private System.Windows.Forms.StatusStrip statusStrip1;
			private System.Windows.Forms.ToolStripSplitButton sbBtnClose;
		#endregion VariableDeclaration

		/// <summary>
		/// Text and title are set after InitializeComponent because the rich text box exists only
		/// once it has run.
		/// </summary>
		public frmViewLog(string strLog, string FormTitle)
		{
			InitializeComponent();
			richTextLog.Text = strLog;
			this.Text = FormTitle + " LOG";
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
				if (components != null) components.Dispose();
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// The Close split button is left hidden and disabled and URL detection is off, so the log
		/// appears as plain text and the dialog is closed from its window frame.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewLog));
			this.richTextLog = new System.Windows.Forms.RichTextBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.sbBtnClose = new System.Windows.Forms.ToolStripSplitButton();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();

			this.richTextLog.BackColor = System.Drawing.SystemColors.Window;
			this.richTextLog.Cursor = System.Windows.Forms.Cursors.Default;
			this.richTextLog.DetectUrls = false;
			this.richTextLog.Location = new System.Drawing.Point(0, 0);
			this.richTextLog.Name = "richTextLog";
			this.richTextLog.ReadOnly = true;
			this.richTextLog.Size = new System.Drawing.Size(696, 490);
			this.richTextLog.TabIndex = 0;
			this.richTextLog.Text = "";

			this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.sbBtnClose});
			this.statusStrip1.Location = new System.Drawing.Point(0, 493);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(696, 22);
			this.statusStrip1.TabIndex = 178;
			this.statusStrip1.Text = "statusStrip1";

			this.sbBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.sbBtnClose.Enabled = false;
			this.sbBtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.sbBtnClose.ForeColor = System.Drawing.Color.Red;
			this.sbBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("sbBtnClose.Image")));
			this.sbBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sbBtnClose.Name = "sbBtnClose";
			this.sbBtnClose.Size = new System.Drawing.Size(56, 21);
			this.sbBtnClose.Text = "Close";
			this.sbBtnClose.Visible = false;
			this.sbBtnClose.ButtonClick += new System.EventHandler(this.sbBtnClose_ButtonClick);

			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(696, 515);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.richTextLog);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmViewLog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/********************************************************/
		/********************************************************/
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/********************************************************/
		/********************************************************/
		private void sbBtnClose_ButtonClick(object sender, System.EventArgs e)
		{
			this.Close();
		}


	}
}
