/*
 * A font picker control that fills an inner owner-drawn combo box with font family names, draws
 * each name in its own typeface and raises FontSelectedEvent with the chosen index and name. The
 * constructor runs InitializeComponent, then loads the names, then sets IsLoaded; the selection
 * handler only raises the event once IsLoaded is true. Raising the event also invalidates the
 * inner list so it repaints. Both resize handlers keep the inner list as wide as the control.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;



namespace ZENVONO.FORMFX
{
    public partial class ComboBoxFontList : ComboBox
    {

        //Init event members
        bool IsLoaded;

        //declare event handler
        public delegate void FontSelectedHandler(object o, FontSelectedEventArgs e);

        /// <summary>
        /// Carries the selected position in the inner list and the text shown for it; both fields
        /// are read-only once constructed.
        /// </summary>
        public class FontSelectedEventArgs : EventArgs
        {

            public readonly int FontListIndex;
            public readonly string FontNameString;

            public FontSelectedEventArgs(int FontListIndexVal, string FontNameStringVal)
            {
                this.FontListIndex = FontListIndexVal;
                this.FontNameString = FontNameStringVal;
            }

        }

        // declare the event
        public event FontSelectedHandler FontSelectedEvent;


        //----------------------
        public ComboBoxFontList()
        {
            InitializeComponent();
            // Passing false loads the fixed list of 14 names rather than every family in
            // FontFamily.Families.
            this.LoadFontComboBox(false); //loads fonts from a list
            // This is set only after loading, so the selection handler ignores any selection
            // change raised while items are being added.
            this.IsLoaded = true;  //sets loaded var to true and raises events
        }

        //----------------------
        private void LoadFontComboBox(bool UseAllFonts)
        {
            if (UseAllFonts == true)
            {
                string Family = "";

                System.Drawing.FontFamily[] fontFamilies = System.Drawing.FontFamily.Families;
                foreach (System.Drawing.FontFamily ff in fontFamilies)
                {
                    // GetName(0) asks for the family name in the neutral language.
                    Family = ff.GetName(0);
                    this.FontListComboBox.Items.Add(Family);
                }
            }
            else
            {
                // Names are added without checking that they are installed; the DrawItem handler
                // deals with the ones that are not.
                ArrayList listOfItems = new ArrayList();
                listOfItems.Add("Agency FB");
                listOfItems.Add("Arial");
                listOfItems.Add("Arial Black");
                listOfItems.Add("Arial Rounded MT Bold");
                listOfItems.Add("Century");
                listOfItems.Add("Comic Sans MS");
                listOfItems.Add("Courier New");
                listOfItems.Add("Impact");
                listOfItems.Add("Lucida Console");
                listOfItems.Add("Lucida Sans");
                listOfItems.Add("Microsoft Sans Serif");
                listOfItems.Add("Tahoma");
                listOfItems.Add("Times New Roman");
                listOfItems.Add("Verdana");


                foreach (string s in listOfItems)
                {
                    this.FontListComboBox.Items.Add(s);
                }
            }

        }

        //============================================================================================ 
        private void FontListComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.IsLoaded == true)
            {
                //get index and text of the font selected in the list

                int IndexNum = this.FontListComboBox.SelectedIndex;
                // Text is read from the box rather than from Items, so it is whatever the box
                // currently shows.
                string strFontName = this.FontListComboBox.Text;

                //call function to raise event
                this.CallFontSelectedEvent(IndexNum, strFontName);

            }

        }


        //============================================================================================ 
        public void CallFontSelectedEvent(int int_FontListIndexVal, string str_FontNameStringVal)
        {

            // notify subscribers of the event and pass in the arguments
            FontSelectedEventArgs e = new FontSelectedEventArgs(int_FontListIndexVal, str_FontNameStringVal);
            // The null check skips raising the event when nothing is subscribed; the repaint below
            // happens either way.
            if (this.FontSelectedEvent != null)
            {
                this.FontSelectedEvent(this, e);
            }

            //redraw combobox
            this.FontListComboBox.Invalidate();
        }

        //============================================================================================ 
        private void FontListComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when the box draws its edit area with no selection, and out-of-range
            // indexes would read past Items.
            if (e.Index == -1 || e.Index >= FontListComboBox.Items.Count) return;

            // Draw the default background
            e.DrawBackground();

            // If the ListBox has focus, draw the focus rectangle around the selected item.
            if ((e.State & DrawItemState.Focus) != 0)
            {
                e.DrawFocusRectangle();
            }

            //--------------------------------------
            Brush myBrush = null;

            try
            {
                // e.ForeColor depends on the item state, so a selected row gets the highlight text
                // color.
                myBrush = new SolidBrush(e.ForeColor);
                string strFontName = FontListComboBox.Items[e.Index].ToString();

                // Each item's text is used as a family name; a name that matches no installed
                // family leaves its row blank.
                FontFamily family;
                try
                {
                    family = new FontFamily(strFontName);
                }
                catch (ArgumentException)
                {
                    return;
                }
                // Each style the family supports adds one more AddToCombo call, and every call
                // draws the same name in the same font at e.Bounds. A family with Regular, Bold
                // and Italic therefore draws its text three times over the same spot.
                bool bool_HasReg_Style = family.IsStyleAvailable(FontStyle.Regular);
                bool bool_HasBold_Style = family.IsStyleAvailable(FontStyle.Bold);
                bool bool_HasItalics_Style = family.IsStyleAvailable(FontStyle.Italic);
                bool bool_HasUnderline_Style = family.IsStyleAvailable(FontStyle.Underline);
                bool bool_HasStrikeout_Style = family.IsStyleAvailable(FontStyle.Strikeout);


                #region DRAW FONT NAMES TO LIST

                if (bool_HasReg_Style == true)
                {
                    AddToCombo(myBrush, e, strFontName);
                }

                if (bool_HasBold_Style == true)
                {
                    AddToCombo(myBrush, e, strFontName);
                }

                if (bool_HasItalics_Style == true)
                {
                    AddToCombo(myBrush, e, strFontName);
                }

                if (bool_HasUnderline_Style == true)
                {
                    AddToCombo(myBrush, e, strFontName);
                }

                if (bool_HasStrikeout_Style == true)
                {
                    AddToCombo(myBrush, e, strFontName);
                }


                #endregion




            }
            finally
            {
                // The finally also runs on the early return for an unknown family, so the brush is
                // released on every path once it exists.
                if (myBrush != null)
                {
                    myBrush.Dispose();
                }
                myBrush = null;
            }



        }

        //============================================================================================ 
        private static void AddToCombo(Brush b, DrawItemEventArgs e, string strFontName)
        {
            try
            {
                // The font is built from the name at the list's own font size. Any exception from
                // creating it or from drawing is swallowed, and the row is left without text.
                Font fn = new Font(strFontName, e.Font.Size);
                e.Graphics.DrawString(strFontName, fn, b, e.Bounds);
            }
            catch (System.Exception)
            {
            }

        }




        //============================================================================================ 
        private void FontListComboBox_Resize(object sender, EventArgs e)
        {
            // Matching widths keeps the inner list spanning the whole control when the inner list
            // is resized.
            this.FontListComboBox.Width = this.Width;
        }

        //============================================================================================ 
        private void ComboBoxFontList_SizeChanged(object sender, EventArgs e)
        {
            // This applies the same width rule when the control's own size changes.
            this.FontListComboBox.Width = this.Width;
        }




    }
}
