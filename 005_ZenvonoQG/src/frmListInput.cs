/*
 * Shows a fixed-size modal list of the caller's items as strings, with the first one preselected.
 * OK, Enter and a double-click all go through ProcessValue, which copies the selected text into
 * InputName and closes the form. Cancel and Escape go through btnClose_Click, which clears
 * InputName.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvono.QG 
{
    /// <summary>
    /// Modal dialog that offers a list of choices; after it closes, read InputName, which holds
    /// the text of the chosen item, or "" when cancelled or nothing was chosen.
    /// </summary>
    public class frmListInput : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ListBox listInput;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// The chosen item's text after OK, Enter or a double-click; "" after Cancel or Escape.
        /// </summary>
        public string InputName;

        public frmListInput(string Title, ArrayList array1D)
        {
            // Title first: Mono leaves room for a caption bar only if the form has a title when its border is set.
            this.Text = Title;
            InitializeComponent();
            // Don't forget the Cancel button
            this.CancelButton = this.btnClose;
            this.AcceptButton = this.btnOK;
            // This default stays if the form closes with nothing selected.
            InputName = "";

            foreach (object objItem in array1D)
            {
                // Each item must be non-null, since only its ToString text is stored.
                listInput.Items.Add(objItem.ToString());
            }
            if (listInput.Items.Count > 0)
            {
                // Preselecting means Enter returns the first item at once; an empty list leaves
                // nothing selected.
                listInput.SelectedIndex = 0;
            }
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.listInput = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listInput
            // 
            this.listInput.Location = new System.Drawing.Point(8, 8);
            this.listInput.Name = "listInput";
            this.listInput.Size = new System.Drawing.Size(240, 160);
            this.listInput.TabIndex = 0;
            this.listInput.DoubleClick += new System.EventHandler(this.listInput_DoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Window;
            this.btnOK.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnOK.Location = new System.Drawing.Point(200, 176);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(48, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Window;
            this.btnClose.ForeColor = System.Drawing.Color.Red;
            this.btnClose.Location = new System.Drawing.Point(8, 176);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(48, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmListInput
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(256, 204);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listInput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmListInput";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

		}
		
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            ProcessValue();
        }
		
        private void listInput_DoubleClick(object sender, System.EventArgs e)
        {
            ProcessValue();
        }
		
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Clearing here keeps Cancel from returning an earlier choice.
            InputName = "";
            Close();
        }
		
        private void ProcessValue()
        {
            // With no selection, InputName keeps its current value, "" unless already set.
            if (listInput.SelectedItem != null)
            {
                InputName = listInput.SelectedItem.ToString();
            }
            Close();
        }
    } //CLASS
} //NAMESPACE
