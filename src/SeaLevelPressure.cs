using System.Windows.Forms;

namespace BMP482
{
    /// <summary>
    /// Sea level pressure calibration view
    /// </summary>
    public partial class SeaLevelPressure : Form
    {
        /// <summary>
        /// Holds only the calibration control, which the designer exposes publicly to the owning
        /// form.
        /// </summary>
        public SeaLevelPressure()
        {
            InitializeComponent();
        }
    }
}
