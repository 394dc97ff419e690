/*
 * Runs a password-change dialog: the constructor receives the current password, and the form asks
 * for that password again, a new password and a confirmation. On Load, ClearMembers empties every
 * field and the old-password box is enabled only when a current password exists. OK runs
 * ValidateNewPassword and closes the form only when it returns true. After that the caller reads
 * the accepted value from strNewPswrd. Exceptions are reported through objMsg.displayMessage
 * instead of propagating.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvono;

namespace Zenvono.QG
{
	public class frmPasswordEditor : System.Windows.Forms.Form	{
		private const string CLASS_TITLE			= "Password" ;
		protected string m_strMsg;
		protected string m_strOldPswrd;
		
		protected Misc objMsg;
        public string strNewPswrd;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// strOldPswrd must be non-null, because Load reads its Length; an empty string means there
		/// is no current password.
		/// </summary>
		public frmPasswordEditor(string strOldPswrd) 	        {   
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
			objMsg				= new Misc();
            m_strOldPswrd = strOldPswrd;
        }

		private void frmPasswordEditor_Load(object sender, System.EventArgs e)
		{
			ClearMembers();
            // With no current password the box is disabled, and ClearMembers has just emptied it,
            // so the later comparison of "" with "" passes without user input.
            if (m_strOldPswrd.Length > 0)
            {
                txtPswrdOld.Enabled = true;
            }
            else
            {
                txtPswrdOld.Enabled = false;
            }
	    }

		private void BtnClose_Click(object sender, System.EventArgs e)
		{
            Close();
		}

		private void BtnOK_Click(object sender, System.EventArgs e)
		{
            if (ValidateNewPassword())
            {
				Close();
			}
		}

        private void txtPswrdNew_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Marking double and single quotes as handled drops those keystrokes, so typed
                // passwords cannot contain them; the confirm box applies the same filter.
                if ((e.KeyChar == '"') || (e.KeyChar == '\''))
                {
                    e.Handled = true;
                }
            }
            catch (System.Exception err)
            {
                objMsg.displayMessage(err.Message, "Password:NP_KP", true, true);
            }
        }
        private void txtPswrdConfirm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar == '"') || (e.KeyChar == '\''))
                {
                    e.Handled = true;
                }
            }
            catch (System.Exception err)
            {
                objMsg.displayMessage(err.Message, "Password:CP_KP", true, true);
            }
        }

		private void ClearMembers(){
			try
			{
				// This is reset on every Load, so closing the form without a successful OK leaves
				// it empty.
				strNewPswrd	= "";
				txtPswrdOld.Text	= "";
				txtPswrdNew.Text	= "";
				txtPswrdConfirm.Text= "";
			}
			catch (System.Exception e)
			{
				objMsg.displayMessage(e.Message, "Password:Clear Members", true, true);
			}
		}
		
    private bool ValidateNewPassword(){
		try{
            // This is an exact, case-sensitive comparison with the constructor value; for example,
            // a stored "abc" and a typed "ABC" fail here.
            if (m_strOldPswrd != txtPswrdOld.Text)
            {
                m_strMsg = "Old Password not correct !";
                MessageBox.Show(m_strMsg, "New Password",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
            if (txtPswrdNew.Text != txtPswrdConfirm.Text)
            {
                m_strMsg = "New and Confirmed Passwords are different !";
                m_strMsg += "\nRe-enter Passwords";
                MessageBox.Show(m_strMsg, "New Password",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On a mismatch both new fields are cleared but the old one is kept, so the user
                // retypes only the new pair.
                txtPswrdNew.Text = "";
                txtPswrdConfirm.Text = "";
                return false;
            }
            // This is reached only after both checks pass; two empty new fields are equal, so an
            // empty new password is accepted.
            strNewPswrd = txtPswrdNew.Text;
        	return true;
		}catch(System.Exception e) {
            objMsg.displayMessage(e.Message, "Password:Validate", true, true);
			return false;
		}
	}
	#region Windows Form Designer generated code
	/// <summary>
	/// When disposing managed resources, this also releases the designer container before the base
	/// form cleans up.
	/// </summary>
	protected override void Dispose( bool disposing )	{
		if( disposing )  {
			if( components != null )
				components.Dispose();
		}
			base.Dispose( disposing );
	}

    private System.Windows.Forms.Label lblPswrdOld;
    private System.Windows.Forms.Label lblPswrdNew;
    private System.Windows.Forms.Label lblPswrdConfirm;
    private System.Windows.Forms.TextBox txtPswrdOld;
    private System.Windows.Forms.TextBox txtPswrdNew;
    private System.Windows.Forms.TextBox txtPswrdConfirm;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripDropDownButton BtnClose;
    private System.Windows.Forms.ToolStripStatusLabel tsLabel1;
    private System.Windows.Forms.ToolStripDropDownButton BtnOK;

	/// <summary>
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPasswordEditor));
            this.lblPswrdOld = new System.Windows.Forms.Label();
            this.lblPswrdNew = new System.Windows.Forms.Label();
            this.lblPswrdConfirm = new System.Windows.Forms.Label();
            this.txtPswrdOld = new System.Windows.Forms.TextBox();
            this.txtPswrdNew = new System.Windows.Forms.TextBox();
            this.txtPswrdConfirm = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.BtnClose = new System.Windows.Forms.ToolStripDropDownButton();
            this.BtnOK = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPswrdOld
            // 
            this.lblPswrdOld.AutoSize = true;
            this.lblPswrdOld.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPswrdOld.Location = new System.Drawing.Point(12, 9);
            this.lblPswrdOld.Name = "lblPswrdOld";
            this.lblPswrdOld.Size = new System.Drawing.Size(91, 13);
            this.lblPswrdOld.TabIndex = 1;
            this.lblPswrdOld.Text = "Original Password";
            // 
            // lblPswrdNew
            // 
            this.lblPswrdNew.AutoSize = true;
            this.lblPswrdNew.ForeColor = System.Drawing.Color.Blue;
            this.lblPswrdNew.Location = new System.Drawing.Point(25, 49);
            this.lblPswrdNew.Name = "lblPswrdNew";
            this.lblPswrdNew.Size = new System.Drawing.Size(78, 13);
            this.lblPswrdNew.TabIndex = 2;
            this.lblPswrdNew.Text = "New Password";
            // 
            // lblPswrdConfirm
            // 
            this.lblPswrdConfirm.AutoSize = true;
            this.lblPswrdConfirm.ForeColor = System.Drawing.Color.Blue;
            this.lblPswrdConfirm.Location = new System.Drawing.Point(12, 89);
            this.lblPswrdConfirm.Name = "lblPswrdConfirm";
            this.lblPswrdConfirm.Size = new System.Drawing.Size(91, 13);
            this.lblPswrdConfirm.TabIndex = 3;
            this.lblPswrdConfirm.Text = "Confirm Password";
            // 
            // txtPswrdOld
            // 
            this.txtPswrdOld.BackColor = System.Drawing.SystemColors.Control;
            this.txtPswrdOld.Location = new System.Drawing.Point(109, 9);
            this.txtPswrdOld.Name = "txtPswrdOld";
            this.txtPswrdOld.PasswordChar = '*';
            this.txtPswrdOld.Size = new System.Drawing.Size(171, 20);
            this.txtPswrdOld.TabIndex = 0;
            // 
            // txtPswrdNew
            // 
            this.txtPswrdNew.BackColor = System.Drawing.SystemColors.Control;
            this.txtPswrdNew.Location = new System.Drawing.Point(109, 49);
            this.txtPswrdNew.Name = "txtPswrdNew";
            this.txtPswrdNew.PasswordChar = '*';
            this.txtPswrdNew.Size = new System.Drawing.Size(171, 20);
            this.txtPswrdNew.TabIndex = 1;
            this.txtPswrdNew.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPswrdNew_KeyPress);
            // 
            // txtPswrdConfirm
            // 
            this.txtPswrdConfirm.AcceptsTab = true;
            this.txtPswrdConfirm.BackColor = System.Drawing.SystemColors.Control;
            this.txtPswrdConfirm.Location = new System.Drawing.Point(109, 89);
            this.txtPswrdConfirm.Name = "txtPswrdConfirm";
            this.txtPswrdConfirm.PasswordChar = '*';
            this.txtPswrdConfirm.Size = new System.Drawing.Size(171, 20);
            this.txtPswrdConfirm.TabIndex = 2;
            this.txtPswrdConfirm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPswrdConfirm_KeyPress);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnClose,
            this.BtnOK,
            this.tsLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 126);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(292, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // BtnClose
            // 
            this.BtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnClose.Enabled = false;
            this.BtnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnClose.ForeColor = System.Drawing.Color.Red;
            this.BtnClose.Image = ((System.Drawing.Image)(resources.GetObject("BtnClose.Image")));
            this.BtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(57, 20);
            this.BtnClose.Text = "Cancel";
            this.BtnClose.Visible = false;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // BtnOK
            // 
            this.BtnOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnOK.ForeColor = System.Drawing.SystemColors.WindowText;
            this.BtnOK.Image = ((System.Drawing.Image)(resources.GetObject("BtnOK.Image")));
            this.BtnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnOK.Margin = new System.Windows.Forms.Padding(10, 2, 0, 0);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(34, 20);
            this.BtnOK.Text = "OK";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // tsLabel1
            // 
            this.tsLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsLabel1.ForeColor = System.Drawing.Color.Red;
            this.tsLabel1.Name = "tsLabel1";
            this.tsLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // frmPasswordEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(292, 148);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.txtPswrdConfirm);
            this.Controls.Add(this.txtPswrdNew);
            this.Controls.Add(this.txtPswrdOld);
            this.Controls.Add(this.lblPswrdConfirm);
            this.Controls.Add(this.lblPswrdNew);
            this.Controls.Add(this.lblPswrdOld);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPasswordEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change Password";
            this.Load += new System.EventHandler(this.frmPasswordEditor_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
      }
	#endregion
  }
}
