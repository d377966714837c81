// Stand-in for the host's base view library: the sensor view base with its small panel manager, the panel layout record,
// the interface selection dialog and the streaming sampling-time helpers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BSTProtocol;
using BSTSensors;
using Syncfusion.Windows.Forms.Tools;

namespace BaseMasterView
{
    /// <summary>
    /// Base of a sensor view. It keeps the docked panels with their menu items and lays them out by the
    /// CPanelSizeLocation each panel carries in its Tag (WinForms Dock and Size).
    /// </summary>
    public class BaseSensorView : Form
    {
        private readonly Dictionary<Control, ToolStripMenuItem> _panels = new Dictionary<Control, ToolStripMenuItem>();
        private DockingManager _dockingManager;
        private bool _loaded;

        /// <summary>
        /// True while the panels are laid out again after a size change.
        /// </summary>
        protected bool Resizing { get; private set; }

        /// <summary>
        /// Works out each panel's CPanelSizeLocation (views override this).
        /// </summary>
        public virtual void CalculateDefaultViewAlignment()
        {
        }

        /// <summary>
        /// Registers the view's panels; called whenever the layout changes (views override this).
        /// </summary>
        protected virtual void UpdateViewDetails()
        {
        }

        protected void InitViewManager(DockingManager dockingManager, bool floating)
        {
            _dockingManager = dockingManager;
            UpdateViewDetails();
        }

        protected void AddPanelDetails(Control panel, ToolStripMenuItem menuItem, bool plotter = false)
        {
            _panels[panel] = menuItem;
        }

        protected void AddViewPanelDetailsRuntime(Control panel, ToolStripMenuItem menuItem)
        {
            AddPanelDetails(panel, menuItem);
        }

        /// <summary>
        /// Lays the panels out at their default places and shows them all.
        /// </summary>
        protected void SetDefaultView()
        {
            LayoutPanels();
            foreach (KeyValuePair<Control, ToolStripMenuItem> panel in _panels)
            {
                _dockingManager.SetDockVisibility(panel.Key, true);
                panel.Value.Checked = true;
            }
        }

        protected void ResizePanels()
        {
            Resizing = true;
            UpdateViewDetails();
            CalculateDefaultViewAlignment();
            LayoutPanels();
            Resizing = false;
        }

        protected void DisposeViewManager(bool disposing)
        {
            if (disposing)
            {
                _panels.Clear();
                _dockingManager = null;
            }
        }

        /// <summary>
        /// Raises Load once: mono raises it again when a loading view sets its MdiParent.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!_loaded)
            {
                _loaded = true;
                base.OnLoad(e);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (_dockingManager != null)
            {
                ResizePanels();
            }
        }

        private void LayoutPanels()
        {
            SuspendLayout();
            // WinForms docks the last control of Controls first; bringing the side panels to the front before the
            // top/bottom ones lets the side panels take the full height.
            foreach (Control panel in _panels.Keys.OrderBy(p => ((CPanelSizeLocation)p.Tag).DockStyle > DockingStyle.Right))
            {
                CPanelSizeLocation place = (CPanelSizeLocation)panel.Tag;
                panel.Dock = (DockStyle)Enum.Parse(typeof(DockStyle), place.DockStyle.ToString());
                panel.Size = place.Size;
                panel.BringToFront();
            }
            ResumeLayout();
        }
    }

    /// <summary>
    /// Where a docked panel goes: dock side, size and (for a floating panel) its screen location.
    /// </summary>
    public class CPanelSizeLocation
    {
        public DockingStyle DockStyle { get; set; }

        public Size Size { get; set; }

        public Point Location { get; set; }

        /// <summary>
        /// True while the panel sits at the place CalculateDefaultViewAlignment gave it.
        /// </summary>
        public bool DefaultPlace { get; set; }
    }

    /// <summary>
    /// A dialog choosing the sensor's bus; OK switches the sensor to the chosen one.
    /// </summary>
    public class InterfaceSelection : Form
    {
        private readonly SensorBMP380 _sensor;
        private readonly RadioButton _i2c = new RadioButton { Name = "rdbI2C", Text = "I2C", Location = new Point(20, 15), AutoSize = true };
        private readonly RadioButton _spi = new RadioButton { Name = "rdbSPI", Text = "SPI", Location = new Point(20, 40), AutoSize = true };

        public InterfaceSelection(Form view, SensorBMP380 sensor)
        {
            _sensor = sensor;
            Text = "Sensor interface";
            Font = view.Font;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(220, 110);
            _i2c.Checked = sensor.SensorInterface == ESensorInterface.I2C;
            _spi.Checked = !_i2c.Checked;
            Button ok = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(40, 75) };
            Button cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(125, 75) };
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { _i2c, _spi, ok, cancel });
        }

        /// <summary>
        /// True after the user confirmed I2C.
        /// </summary>
        public bool IsI2C { get; set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                IsI2C = _i2c.Checked;
                _sensor.SensorInterface = IsI2C ? ESensorInterface.I2C : ESensorInterface.SPI;
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// The bus settings of the configuration and the board's streaming period.
    /// </summary>
    public static class CInterfaceSelection
    {
        /// <summary>
        /// A streaming period: SamplingTime in timeInUnits.
        /// </summary>
        public struct SensorSamplingTime
        {
            public ushort SamplingTime;

            public ESamplingTimeUnit timeInUnits;
        }

        public static ESPILength SPILength { get; set; }

        public static ESPISpeed SPISPEED { get; set; }

        public static ESPIMode SPIMODE { get; set; }

        public static EI2CSpeed I2CSPEED { get; set; }

        /// <summary>
        /// The period of a data rate in Hz: in µs while that fits the 16-bit count, else in ms.
        /// </summary>
        public static SensorSamplingTime CalculateSensorSamplingTime(ESensorInterface sensorInterface, double dataRateHz, byte byteCount, byte analogSwitchState)
        {
            double periodUs = 1e6 / dataRateHz;
            return periodUs <= ushort.MaxValue
                ? new SensorSamplingTime { SamplingTime = (ushort)Math.Round(periodUs), timeInUnits = ESamplingTimeUnit.US }
                : new SensorSamplingTime { SamplingTime = (ushort)Math.Round(periodUs / 1000), timeInUnits = ESamplingTimeUnit.MS };
        }

        /// <summary>
        /// How many samples of that period fill the given number of seconds.
        /// </summary>
        public static double NumberOfSamples(SensorSamplingTime samplingTime, short seconds)
        {
            double periodSeconds = samplingTime.SamplingTime / (samplingTime.timeInUnits == ESamplingTimeUnit.US ? 1e6 : 1e3);
            return Math.Round(seconds / periodSeconds);
        }
    }
}
