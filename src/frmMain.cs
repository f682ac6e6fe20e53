/*
 * A window whose only setup is setting its title-bar text.
 */
using System.Windows.Forms;

namespace TimeClockOBMENOWebExtensions
{
    class frmMain : Form
    {
        public frmMain()
        {
            Text = "TimeClockOBMENOWebExtensions";
        }
    }
}
