/*
 * Form that shows one Barometer control: UpdateDialImage picks its dial face by index from a fixed
 * list of eight names, and FeedDial sets its scale limits. InitializeComponent leaves both limits
 * at zero and no face chosen until callers set them.
 */
using System;
using System.Collections.Generic; // for List 
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BMP482
{
    public class Dial : Form
    {
        // The Barometer dials
        public BSTUserControlLib.Barometer analogDisplay;

        // List of the dial outline types supoorted. value of type measurement ==> dial type
        private List<string> _listOfDialNames = new List<string>()
        {
            {"Altimeter_meter"}, // Altimeter, unit : meter
            {"Altimeter_feet"}, // Altimeter, unit : feet
            {"Barometer_hpa"}, // Barometer, unit : hpa
            {"Barometer_mmHg"}, // Barometer, unit : mmHg
            {"Barometer_PSI"}, // Barometer, unit : PSI
            {"Manometer_hpa"}, // Manometer, unit : hpa
            {"Manometer_mmHg"}, // Manometer, unit : mmHg
            {"Manometer_PSI"} // Manometer, unit : PSI
        };

        private IContainer components = null;

        public Dial()
        {
            // Initialize the Barometer dial
            InitializeComponent();
        }

        /// <summary>
        /// type indexes the list directly, so it must be 0 to 7; 3 selects "Barometer_mmHg", while
        /// 8 throws ArgumentOutOfRangeException.
        /// </summary>
        public void UpdateDialImage(Byte type)
        {
            // Update the dial image with the values referring the type of measurement
            analogDisplay.DialType = this._listOfDialNames[type];
        }

        public void FeedDial(short minimumdialvalue, short maximumdialvalue)
        {
            // Update the dial image with the type of measurement measured
            analogDisplay.MaximumValue = 0;
            // Both limits are zeroed before the new pair is written, so neither new limit is set
            // while the other still holds the previous range.
            analogDisplay.MinimumValue = 0;
            analogDisplay.MaximumValue = maximumdialvalue;
            analogDisplay.MinimumValue = minimumdialvalue;
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so only base disposal runs here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Dial));
            this.analogDisplay = new BSTUserControlLib.Barometer();
            this.SuspendLayout();
            // 
            // analogDisplay
            // 
            this.analogDisplay.BackColor = Color.Transparent;
            this.analogDisplay.BackgroundImage = (Image)resources.GetObject("analogDisplay.BackgroundImage");
            this.analogDisplay.BackgroundImageLayout = ImageLayout.Center;
            this.analogDisplay.DialBackgroundColor = Color.White;
            this.analogDisplay.DialType = null;
            this.analogDisplay.DigitColor = Color.FromArgb(0, 59, 106);
            this.analogDisplay.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.analogDisplay.GlossinessStrength = 1F;
            this.analogDisplay.Location = new Point(19, 5);
            this.analogDisplay.MaximumValue = 0F;
            this.analogDisplay.MinimumValue = 0F;
            this.analogDisplay.Name = "analogDisplay";
            this.analogDisplay.Size = new Size(300, 300);
            this.analogDisplay.TabIndex = 1;
            this.analogDisplay.CurrentValue = 0F;
            // 
            // Dial
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(331, 310);
            this.Controls.Add(this.analogDisplay);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "Dial";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Dial";
            this.ResumeLayout(false);
        }
    }
}
