/*
 * Builds the optimizer dialog; the partial class's designer code creates and lays out every
 * control.
 */
using System.Windows.Forms;

namespace TALDEVIO
{
    public partial class frmOptimize : Form
    {
        public frmOptimize()
        {
            // Must run before any control field is used, since it creates them.
            InitializeComponent();
        }
    }
}
