// Stand-in for the Syncfusion form and button: plain WinForms Form and Button.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public class Office2007Form : Form
    {
    }

    public class ButtonAdv : Button
    {
    }
}
