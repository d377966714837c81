// Stand-in for the host program: the MDI main window that loads the BMP482 plug-in on the simulated board and offers
// the menu the real host has for it (streaming, settings files, sensor interface, VDD/VDDIO reset, exit).
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using BSTBoard;
using BSTMVDLLInterface;
using BSTUtil;
using Syncfusion.Windows.Forms;

namespace Host
{
    public class HostForm : Office2007Form, IMVDLLPluginHost
    {
        public readonly ToolStripButton StartButton = new ToolStripButton("Start streaming") { Enabled = false };
        public readonly ToolStripButton StopButton = new ToolStripButton("Stop streaming");
        public readonly ToolStripMenuItem LoadSettingsItem = new ToolStripMenuItem("Load settings...");
        public readonly ToolStripMenuItem SaveSettingsItem = new ToolStripMenuItem("Save settings...");
        public readonly ToolStripMenuItem SensorInterfaceItem = new ToolStripMenuItem("Sensor interface...");
        public readonly ToolStripMenuItem VddResetItem = new ToolStripMenuItem("VDD/VDDIO reset");
        public readonly ToolStripMenuItem ExitItem = new ToolStripMenuItem("Exit");
        private IMVDLLPlugin _plugin;

        public HostForm()
        {
            Text = "Development Desktop";
            IsMdiContainer = true;
            ClientSize = new Size(1280, 800);
            MainMenuStrip = new MenuStrip();
            MainMenuStrip.Items.Add(new ToolStripMenuItem("File", null, LoadSettingsItem, SaveSettingsItem, new ToolStripSeparator(), ExitItem));
            MainMenuStrip.Items.Add(new ToolStripMenuItem("Board", null, SensorInterfaceItem, VddResetItem));
            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Items.AddRange(new ToolStripItem[] { StartButton, StopButton });
            Controls.Add(toolStrip);
            Controls.Add(MainMenuStrip);

            StartButton.Click += (s, e) => Plugin.HandleStreamingData(true, true);
            StopButton.Click += (s, e) => Plugin.HandleStreamingData(false);
            LoadSettingsItem.Click += (s, e) => WithFile(new OpenFileDialog(), _plugin.LoadSensorSettings);
            SaveSettingsItem.Click += (s, e) => WithFile(new SaveFileDialog(), _plugin.SaveSensorSettings);
            SensorInterfaceItem.Click += (s, e) => _plugin.SensorInterface();
            VddResetItem.Click += (s, e) => ResetSupplies();
            ExitItem.Click += (s, e) => Close();
        }

        /// <summary>
        /// The plug-in that registered itself with this host.
        /// </summary>
        public BMP482.BMP482 Plugin
        {
            get { return (BMP482.BMP482)_plugin; }
        }

        /// <summary>
        /// Creates the plug-in, makes this window its host and shows it with the given configuration file.
        /// </summary>
        public void Open(string xmlPath)
        {
            IMVDLLPlugin plugin = new BMP482.BMP482();
            plugin.Host = this;
            plugin.ShowUI(xmlPath);
        }

        public void Register(IMVDLLPlugin plugin)
        {
            _plugin = plugin;
        }

        public void SetWindowText(string text)
        {
            Text = text;
        }

        public void EnableStartStreamingButton(bool enable)
        {
            StartButton.Enabled = enable;
        }

        public void LoadSaveRequired(bool required)
        {
            LoadSettingsItem.Visible = SaveSettingsItem.Visible = required;
        }

        public void DisableLoadAndSaveSettingsMenuItems(bool enable)
        {
            LoadSettingsItem.Enabled = SaveSettingsItem.Enabled = enable;
        }

        /// <summary>
        /// Switches both supplies off and on again (the chip resets), then lets the plug-in set the sensor up.
        /// </summary>
        public void ResetSupplies()
        {
            ushort vdd = CBoard.VDDValue;
            ushort vddio = CBoard.VDDIOValue;
            CBoard.SetVDDVDDIO(false, vdd, false, vddio);
            CBoard.SetVDDVDDIO(true, vdd, true, vddio);
            if (Utility.PerformInitializeAfterVddvddioReset != null)
            {
                Utility.PerformInitializeAfterVddvddioReset();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (_plugin != null)
            {
                _plugin.DisposeAll();
            }
            base.OnFormClosing(e);
        }

        private static void WithFile(FileDialog dialog, Action<string> action)
        {
            using (dialog)
            {
                dialog.Filter = "Settings files (*.txt)|*.txt|All files (*.*)|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    action(dialog.FileName);
                }
            }
        }
    }

    public static class Program
    {
        /// <summary>
        /// Host.exe [chip: BMP482 (default), BMP486, BMP58x, BMP585] [ambient pressure Pa] [temperature °C]
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            string chip = args.Length > 0 ? args[0] : "BMP482";
            double pressure = args.Length > 1 ? double.Parse(args[1], CultureInfo.InvariantCulture) : 101325;
            double temperature = args.Length > 2 ? double.Parse(args[2], CultureInfo.InvariantCulture) : 25;
            CBoard.Connect(chip, pressure, temperature);
            Application.EnableVisualStyles();
            HostForm host = new HostForm();
            host.Shown += (s, e) => host.Open(Path.Combine(Path.GetDirectoryName(typeof(BMP482.BMP482).Assembly.Location), "BMP482.xml"));
            Application.Run(host);
        }
    }
}
