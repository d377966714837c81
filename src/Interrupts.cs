using System.Windows.Forms;

namespace BMP482
{
    /// <summary>
    /// Interrupt status view
    /// </summary>
    public partial class Interrupts : Form
    {
        public Interrupts()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Update the interrupt LEDs with the latest status
        /// </summary>
        public void UpdateLEDControls(bool drdy, bool fifofull, bool fifoThreshold, bool pressureOutofRange, bool porInterrupt, bool hardwareInterruptStatus)
        {
            // Each LED is overwritten with the flag passed in. Nothing is latched, so a flag that
            // reads false in the next status turns its LED off.
            ledDRDYStatus.LedState = drdy;
            ledPressureOutofRange.LedState = pressureOutofRange;
            ledInterrupt1.LedState = hardwareInterruptStatus;
        }

        /// <summary>
        /// Switch off all interrupt LEDs
        /// </summary>
        public void ClearInterruptData()
        {
            // Same three LEDs as UpdateLEDControls; keep both lists in step.
            ledDRDYStatus.LedState = false;
            ledPressureOutofRange.LedState = false;
            ledInterrupt1.LedState = false;
        }
    }
}
