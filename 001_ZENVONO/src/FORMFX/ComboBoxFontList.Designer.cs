namespace ZENVONO.FORMFX
{
    partial class ComboBoxFontList
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.FontListComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // FontListComboBox
            // 
            this.FontListComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FontListComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.FontListComboBox.FormattingEnabled = true;
            this.FontListComboBox.Location = new System.Drawing.Point(0, 0);
            this.FontListComboBox.Name = "FontListComboBox";
            this.FontListComboBox.Size = new System.Drawing.Size(148, 21);
            this.FontListComboBox.TabIndex = 0;
            this.FontListComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.FontListComboBox_DrawItem);
            this.FontListComboBox.SelectedIndexChanged += new System.EventHandler(this.FontListComboBox_SelectedIndexChanged);
            this.FontListComboBox.Resize += new System.EventHandler(this.FontListComboBox_Resize);
            // 
            // ComboBoxFontList
            // 
            this.Controls.Add(this.FontListComboBox);
            this.Name = "ComboBoxFontList";
            this.Size = new System.Drawing.Size(148, 27);
            this.SizeChanged += new System.EventHandler(this.ComboBoxFontList_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox FontListComboBox;
    }
}
