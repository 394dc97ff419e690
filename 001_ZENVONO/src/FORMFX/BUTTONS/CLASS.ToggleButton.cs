using System.Windows.Forms;
using System.Drawing;

namespace ZENVONO.FORMFX.BUTTONS
{
    /// <summary>
    /// A CheckBox drawn as a button, so Checked keeps the on/off state between clicks.
    /// </summary>
    public class ToggleButton : CheckBox
    {

        public ToggleButton()
        {
            // Make it appear like an ordinary Button
            Appearance = Appearance.Button;

            // Set center alignment
            TextAlign = ContentAlignment.MiddleCenter;

            // Set default Text
            Text = "ToggleButton(ON)";
        }

    }
}
