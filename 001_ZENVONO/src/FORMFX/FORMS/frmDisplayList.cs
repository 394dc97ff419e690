/*
 * A dialog that shows a list of strings in a multi-select ListBox. Double-click or Enter opens the
 * selected lines in a popup text box, and Ctrl+C copies them to the clipboard. Data arrives
 * through the ListDataArray property or the constructors. The constructors set AppendToList first
 * because the ListDataArray setter reads it to decide whether to clear existing rows. Every
 * selection change is mirrored into SelectedIndexValue so callers can read it after the form
 * closes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ZENVONO.UTILLIB;



namespace ZENVONO.FORMFX.FORMS
{
    public partial class frmDisplayList : Form
    {
        /// <summary>
        /// These backing fields are public, and writing them directly skips the property setters
        /// and their effects on the ListBox and the form's opacity.
        /// </summary>
        public int m_SelectedIndexValue;
        public double m_FormOpacity;
        public bool m_AppendToList;
        public ArrayList m_ListDataArray;


        #region //========================

        public int SelectedIndexValue
        {
            get
            {
                return this.m_SelectedIndexValue;
            }
            set
            {
                this.m_SelectedIndexValue = value;
            }
        }

        //---------------
        public double FormOpacity
        {
            get
            {
                // Values at or above 1.0 are stored back as exactly 1.0; lower values are returned
                // unchanged, including the default 0 when no opacity was ever set.
                if (m_FormOpacity >= 1.0)
                {
                    m_FormOpacity = 1.0;
                }
                return this.m_FormOpacity;
            }
            set
            {
                this.m_FormOpacity = value;
                // The value is also applied to the window at once.
                this.Opacity = value;
            }
        }

        //---------------
        public bool AppendToList
        {
            get
            {
                return this.m_AppendToList;
            }
            set
            {
                this.m_AppendToList = value;
            }
        }

        //---------------
        public ArrayList ListDataArray
        {

            get
            {
                // Creating the list on first read means this getter never returns null, even when
                // no data was ever set.
                if (this.m_ListDataArray == null)
                {
                    this.m_ListDataArray = new ArrayList();
                }
                return m_ListDataArray;
            }
            set
            {
                // Only the last list assigned is kept here, so with AppendToList true the ListBox
                // can hold rows from earlier assignments that this list does not contain.
                this.m_ListDataArray = value;

                if (this.AppendToList == false)
                {
                    DataList.Items.Clear();
                }

                // Each element is cast to string, so an element of another type throws
                // InvalidCastException partway through filling the rows.
                foreach (string s in value)
                {
                    DataList.Items.Add(s);
                }
            }


        }


        #endregion



        //=======================
        public frmDisplayList()
        {
            InitializeComponent();
        }

        //==========================
        public frmDisplayList(ArrayList listdata, bool Append)
        {
            InitializeComponent();
            this.AppendToList = Append;
            this.ListDataArray = listdata;
        }

        //==========================
        public frmDisplayList(ArrayList listdata, bool Append, double formOpacity)
        {
            InitializeComponent();
            this.FormOpacity = formOpacity;
            this.AppendToList = Append;
            this.ListDataArray = listdata;
        }


        //------------------
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }



        //------------------------------------------------------------
        private void DataList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected; with several rows selected it reports
            // only one of their indexes.
            this.SelectedIndexValue = this.DataList.SelectedIndex;
        }

        //------------------------------------------------------------
        private void DataList_DoubleClick(object sender, EventArgs e)
        {
            this.ShowLineItem();
        }

        //------------------------------------------------------------
        private void ShowLineItem()
        {
            // Nothing opens when no row is selected, for example when Enter is pressed on an empty
            // list.
            if (DataList.SelectedItem == null)
            {
                return;
            }

            // The popup is a plain Form built at runtime with one multiline TextBox filling it;
            // changes typed into the box are not read back after it closes.
            Form frm = new Form();
            TextBox txt = new TextBox();

            frm.Icon = global::ZENVONO.Properties.Resources.DTOOLS;

            frm.Width = 300;
            frm.Height = 100;
            txt.Multiline = true;
            txt.AcceptsReturn = true;
            txt.AcceptsTab = true;
            txt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left
                | System.Windows.Forms.AnchorStyles.Right;
            txt.Dock = System.Windows.Forms.DockStyle.Fill;

            // Several rows are joined with a newline after each one, including the last: selecting
            // "a" and "b" gives "a", newline, "b", newline.
            if (DataList.SelectedIndices.Count > 1)
            {
                string strFullText = "";
                foreach (string strData in DataList.SelectedItems)
                {
                    strFullText = strFullText + strData + Environment.NewLine;
                }
                txt.Text = strFullText;                
            }
            else
            {
                txt.Text = DataList.SelectedItem.ToString();
            }

            frm.SuspendLayout();
            {
                frm.Controls.Add(txt);
            }
            frm.ResumeLayout();

            // ShowDialog blocks until the user closes the popup.
            DialogResult result = frm.ShowDialog();

            switch (result)
            {
                case DialogResult.None:
                    break;
                case DialogResult.OK:
                    break;
                case DialogResult.Cancel:
                    break;
                case DialogResult.Abort:
                    break;
                case DialogResult.Retry:
                    break;
                case DialogResult.Ignore:
                    break;
                case DialogResult.Yes:
                    break;
                case DialogResult.No:
                    break;
                default:
                    break;
            }

        }

        //------------------------------------------------------------
        private void DataList_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    this.ShowLineItem();
                    break;

                case Keys.C:

                    // Modifiers must equal Control exactly, so Ctrl+Shift+C and Ctrl+Alt+C do not
                    // copy.
                    if (e.Modifiers == Keys.Control)
                    {
                        // This builds the same newline-terminated text as ShowLineItem. With no
                        // row selected neither branch runs, and the clipboard is left as it was.
                        if (DataList.SelectedIndices.Count > 1)
                        {
                            string strFullText = "";
                            foreach (string strData in DataList.SelectedItems)
                            {
                                strFullText = strFullText + strData + Environment.NewLine;
                            }
                            System.Windows.Forms.Clipboard.SetText(strFullText);

                        }
                        else if (DataList.SelectedItem != null)
                        {
                            System.Windows.Forms.Clipboard.SetText(DataList.SelectedItem.ToString());
                        }

                    }



                    break;

                default:
                    break;
            }


        }

    }


}
