/*
 * Drives the BMP482 plugin view through a Session on the simulated board, setting controls by
 * their private field names. Each check looks at two sides: the chip registers read back through
 * CBoard, and what the view shows. Control properties are read and set through s.Ui. Session.Until
 * polls for values that come in through streaming, so the asserts do not race the sampling loop.
 * Small helpers select combo indices, read text boxes, copy a plotter's private sample list under
 * its lock, find a plotter's Units menu and read the export file while it is still being written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BSTBoard;
using BSTUserControlLib;
using Xunit;

namespace BMP482.Tests
{
    /// <summary>The BMP482 view: settings, streaming, one sample, units, plotter modes, data export, panels.</summary>
    public class SettingsAndStreamingTests
    {
        [Fact]
        public void SettingsReachTheChipAndTheLedFollowsTheLimitsTable()
        {
            using (var s = new Session())
            {
                // Both combos at index 5 land in 0x36 with temperature oversampling in bits 0-2
                // and pressure oversampling in bits 3-5. That gives 5 | 5 << 3 = 45 (0x2D), and
                // the mask 0x3F ignores the two enable bits above.
                s.Ui(() => s.Plugin.cmbOverSamplingTemperature.SelectedIndex = 5);
                s.Ui(() => s.Plugin.cmbOversamplingPressure.SelectedIndex = 5);
                Assert.Equal(5 | 5 << 3, CBoard.ReadRegister(0x36) & 0x3F);
                Select(s, "cmbPowerMode", 2);
                // Power mode index 2 writes 1 into the low two bits of 0x37 and the ODR combo's
                // current index 5 into bits 2 and up: 5 << 2 | 1 = 21.
                Assert.Equal(5 << 2 | 1, CBoard.ReadRegister(0x37));
                Assert.True(s.Ui(() => s.Host.StartButton.Enabled));
                // ODR index 12 gives 12 << 2 | 1 = 49 and shows 240 in the default rate box. With
                // both oversampling settings at 5 this breaks the limits table, so the LED turns
                // orange and Start is disabled.
                Select(s, "cmbODR", 12);
                Assert.Equal(12 << 2 | 1, CBoard.ReadRegister(0x37));
                Assert.Equal("240", s.Ui(() => s.Field<NumericTextBox>("txtDefaultSamplingRate").Text));
                Assert.True(LedIsOrange(s));
                Assert.False(s.Ui(() => s.Host.StartButton.Enabled));
                // FindForm returning the plugin shows the LED is hosted inside the plugin view,
                // not on the host form.
                Assert.Same(s.Plugin, s.Ui(() => s.Field<PictureBox>("ledConfigErrorStatus").FindForm()));
                // Index 7 stays within the limits for oversampling 5, so the LED clears and Start
                // comes back.
                Select(s, "cmbODR", 7);
                Assert.False(LedIsOrange(s));
                Assert.True(s.Ui(() => s.Host.StartButton.Enabled));
                // The custom rate radio enables the rate box. Start and Stop are clicked before
                // _samplingTime is read, where the typed 10 appears as 100.
                s.Ui(() => s.Field<RadioButton>("rdbtnCustomSamplingRate").Checked = true);
                Assert.True(s.Ui(() => s.Field<NumericTextBox>("txtDefaultSamplingRate").Enabled));
                s.Ui(() => s.Field<NumericTextBox>("txtDefaultSamplingRate").Text = "10");
                s.Ui(() => s.Host.StartButton.PerformClick());
                s.Ui(() => s.Host.StopButton.PerformClick());
                Assert.Equal(100, s.Field<BaseMasterView.CInterfaceSelection.SensorSamplingTime>("_samplingTime").SamplingTime);
                // Power mode 1 writes 1 with the ODR bits clear, disables Start and puts the rate
                // choice back on the default radio button. Mode 0 then clears the register and
                // Start stays disabled.
                Select(s, "cmbPowerMode", 1);
                Assert.Equal(1, CBoard.ReadRegister(0x37));
                Assert.False(s.Ui(() => s.Host.StartButton.Enabled));
                Assert.True(s.Ui(() => s.Field<RadioButton>("rdbtnDefaultSamplingRate").Checked));
                Select(s, "cmbPowerMode", 0);
                Assert.Equal(0, CBoard.ReadRegister(0x37));
                Assert.False(s.Ui(() => s.Host.StartButton.Enabled));
                // Clearing pressure enable drops bit 6 of 0x36 and keeps bit 7 (0x80), and the
                // view posts a message about internal pressure compensation. Clearing temperature
                // as well leaves both bits 0.
                s.Ui(() => s.Plugin.chkPressureEnable.Checked = false);
                Assert.Equal(0x80, CBoard.ReadRegister(0x36) & 0xC0);
                Assert.Contains(s.Messages, m => m.Contains("enable internal pressure compensation"));
                s.Ui(() => s.Field<CheckBox>("chkTemperatureEnable").Checked = false);
                Assert.Equal(0, CBoard.ReadRegister(0x36) & 0xC0);

                // A register write read back from the chip moves the view.
                s.Ui(() => s.Plugin.objBMP380Sensor.ObjBAP380.Write(0x36, 0x40 | 3 << 3 | 2));
                // 0x40 | 3 << 3 | 2 = 0x5A sets the pressure enable bit, pressure oversampling 3
                // and temperature oversampling 2, and each control follows.
                Assert.Equal(3, s.Ui(() => s.Plugin.cmbOversamplingPressure.SelectedIndex));
                Assert.Equal(2, s.Ui(() => s.Plugin.cmbOverSamplingTemperature.SelectedIndex));
                Assert.True(s.Ui(() => s.Plugin.chkPressureEnable.Checked));
                // 9 << 2 | 1 = 37 moves power mode to index 2, and the ODR index equals the
                // register shifted right by two, here 9.
                s.Ui(() => s.Plugin.objBMP380Sensor.ObjBAP380.Write(0x37, 9 << 2 | 1));
                Assert.Equal(2, s.Ui(() => s.Field<ComboBox>("cmbPowerMode").SelectedIndex));
                Assert.Equal(CBoard.ReadRegister(0x37) >> 2, s.Ui(() => s.Plugin.cmbODR.SelectedIndex));
            }
        }

        [Fact]
        public void StartStreamsLiveValuesIntoTheViewAndStopEndsIt()
        {
            // The expected texts below all follow from 95000 Pa and 20 °C on the simulated board.
            using (var s = new Session(pressurePa: 95000, temperatureC: 20))
            {
                Select(s, "cmbPowerMode", 2);
                Select(s, "cmbODR", 9);
                s.Ui(() => s.Host.StartButton.PerformClick());
                // More than two samples in each plotter shows streaming has really begun before
                // settings and values are checked.
                Session.Until(() => Plotted(s, "objPressurePlotter").Count > 2 && Plotted(s, "objTemperaturePlotter").Count > 2);
                Assert.False(s.Ui(() => s.Field<ComboBox>("cmbPowerMode").Enabled));
                // ODR index 9 is 30 Hz, and 1000000 / 30 rounds down to 33333.
                Assert.Equal(33333, s.Field<BaseMasterView.CInterfaceSelection.SensorSamplingTime>("_samplingTime").SamplingTime);
                Assert.Equal("950.00", Text(s, "txtAbsolutePressure"));
                Assert.Equal("20.00", Text(s, "txtAbsoluteTemperature"));
                // 95000 Pa shows as 950.00 hPa, while the sea-level box holds 1013.25.
                Assert.Equal("1013.25", Text(s, "txtSeaLevelPressure"));
                // Raw board values: 6080000 = 95000 × 64 and 1310720 = 20 × 65536.
                Assert.Equal("6080000", Text(s, "txtUncompensatedPressure"));
                Assert.Equal("1310720", Text(s, "txtUncompensatedTemperature"));
                // Altitude for 950 hPa against 1013.25 is about 540 m, so a range is checked
                // instead of exact text.
                Assert.InRange(double.Parse(Text(s, "txtAbsoluteAltitude")), 539, 542);
                // Changing the simulated pressure mid-stream proves values are read live. At 900
                // hPa the plotted altitude rises above 980 m while temperature stays 20.
                CBoard.AmbientPressure = 90000;
                Session.Until(() => Text(s, "txtAbsolutePressure") == "900.00");
                Session.Until(() => Plotted(s, "objPressurePlotter").Last()[0] > 980);
                Assert.Equal(20, Plotted(s, "objTemperaturePlotter").Last()[0]);
                s.Ui(() => s.Host.StopButton.PerformClick());
                Assert.True(s.Ui(() => s.Field<ComboBox>("cmbPowerMode").Enabled && s.Plugin.cmbODR.Enabled));
                // The first sleep lets samples already in flight land. After that the count must
                // not grow for a full second.
                System.Threading.Thread.Sleep(500);
                int count = Plotted(s, "objPressurePlotter").Count;
                System.Threading.Thread.Sleep(1000);
                Assert.Equal(count, Plotted(s, "objPressurePlotter").Count);
            }
        }

        [Fact]
        public void DisplayOneSampleReadsAForcedMeasurement()
        {
            using (var s = new Session(pressurePa: 95000, temperatureC: 20))
            {
                // Power mode 1 with no measurement yet shows 0.00. The force button reads one
                // sample, and 0x37 still reads 1 afterwards.
                Select(s, "cmbPowerMode", 1);
                Assert.Equal("0.00", Text(s, "txtAbsolutePressure"));
                s.Ui(() => s.Field<Button>("btnForceMeasurement").PerformClick());
                Assert.Equal(1, CBoard.ReadRegister(0x37));
                Session.Until(() => Text(s, "txtAbsolutePressure") == "950.00");
                Assert.Equal("20.00", Text(s, "txtAbsoluteTemperature"));
            }
        }

        [Fact]
        public void UnitsFollowTheCombosAndThePlotterMenus()
        {
            using (var s = new Session(pressurePa: 95000, temperatureC: 20))
            {
                Select(s, "cmbPowerMode", 1);
                s.Ui(() => s.Field<Button>("btnForceMeasurement").PerformClick());
                // Index 1 is feet: 540.41 m × 3.28084 ≈ 1773. The pressure plotter, showing
                // altitude in mode 0, checks feet to match.
                Select(s, "cmbAbsoluteAltitude", 1);
                Session.Until(() => Text(s, "txtAbsoluteAltitude").StartsWith("177"));
                Assert.Equal("feet", CheckedUnit(s, "objPressurePlotter"));
                // Picking a unit in the plotter menu writes back to the combo, so combo and menu
                // follow each other both ways.
                ClickUnit(s, "objPressurePlotter", "meter");
                Assert.Equal(0, s.Ui(() => s.Field<ComboBox>("cmbAbsoluteAltitude").SelectedIndex));
                Session.Until(() => Text(s, "txtAbsoluteAltitude").StartsWith("540"));
                // 20 °C shows as 68.00 at index 1 (°F) and 293.15 at index 2 (K).
                Select(s, "cmbAbsoluteTemperature", 1);
                Session.Until(() => Text(s, "txtAbsoluteTemperature") == "68.00");
                Assert.Equal("˚F", CheckedUnit(s, "objTemperaturePlotter"));
                ClickUnit(s, "objTemperaturePlotter", "K");
                Assert.Equal(2, s.Ui(() => s.Field<ComboBox>("cmbAbsoluteTemperature").SelectedIndex));
                Session.Until(() => Text(s, "txtAbsoluteTemperature") == "293.15");
                // 950 hPa is 712.557 mmHg at index 1, and sea-level 1013.25 hPa is 14.6962 PSI at
                // index 2.
                Select(s, "cmbAbsolutePressure", 1);
                Session.Until(() => Text(s, "txtAbsolutePressure") == "712.557");
                Select(s, "cmbSeaLevelPressure", 2);
                Session.Until(() => Text(s, "txtSeaLevelPressure") == "14.6962");
                // In plotter mode 2 the Units menu follows cmbAbsolutePressure, so it shows mmHg.
                // Choosing PSI moves that combo to index 2, and 950 hPa becomes 13.7788.
                s.Ui(() => s.Field<BAPEPlotter>("objPressurePlotter").Plottermode.Items[2].PerformClick());
                Assert.Equal("mmHg", CheckedUnit(s, "objPressurePlotter"));
                ClickUnit(s, "objPressurePlotter", "PSI");
                Assert.Equal(2, s.Ui(() => s.Field<ComboBox>("cmbAbsolutePressure").SelectedIndex));
                Session.Until(() => Text(s, "txtAbsolutePressure") == "13.7788");
                // Mode 1 follows cmbSeaLevelPressure instead: its PSI is checked, and choosing hPa
                // moves that combo back to 0.
                s.Ui(() => s.Field<BAPEPlotter>("objPressurePlotter").Plottermode.Items[1].PerformClick());
                Assert.Equal("PSI", CheckedUnit(s, "objPressurePlotter"));
                ClickUnit(s, "objPressurePlotter", "hPa");
                Assert.Equal(0, s.Ui(() => s.Field<ComboBox>("cmbSeaLevelPressure").SelectedIndex));
                Session.Until(() => Text(s, "txtSeaLevelPressure") == "1013.25");
            }
        }

        [Fact]
        public void PlotterModesChangeThePlottedValueAndResetClearsThePlot()
        {
            using (var s = new Session(pressurePa: 95000, temperatureC: 20))
            {
                BAPEPlotter plotter = s.Field<BAPEPlotter>("objPressurePlotter");
                Select(s, "cmbPowerMode", 2);
                Select(s, "cmbODR", 9);
                s.Ui(() => s.Host.StartButton.PerformClick());
                // Mode 0 plots altitude, so the wait requires the last value above 539 m before
                // the range check.
                Session.Until(() => Plotted(s, "objPressurePlotter").Count > 0 && Plotted(s, "objPressurePlotter").Last()[0] > 539);
                Assert.InRange(Plotted(s, "objPressurePlotter").Last()[0], 539, 542);
                Assert.Equal("Altitude", s.Ui(() => s.Field<ToolStripMenuItem>("pressureToolStripMenuItem").Text));
                // Mode 1 renames the panel menu item to Pressure, swaps in pressure units and
                // plots sea-level pressure, 1013.25.
                s.Ui(() => plotter.Plottermode.Items[1].PerformClick());
                Assert.Equal(1, s.Plugin.Mode);
                Assert.Equal("Pressure", s.Ui(() => s.Field<ToolStripMenuItem>("pressureToolStripMenuItem").Text));
                Assert.Equal(new[] { "hPa", "mmHg", "PSI" }, s.Ui(() => Units(s, "objPressurePlotter").Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
                Session.Until(() => Plotted(s, "objPressurePlotter").Count > 0 && Math.Abs(Plotted(s, "objPressurePlotter").Last()[0] - 1013.25) < 0.01);
                // Mode 2 plots absolute pressure, 950, with neither other mode item checked and
                // the altitude box showing ---.
                s.Ui(() => plotter.Plottermode.Items[2].PerformClick());
                Assert.Equal(2, s.Plugin.Mode);
                Assert.False(s.Ui(() => plotter.Plottermode.Items[0].Checked || plotter.Plottermode.Items[1].Checked));
                Session.Until(() => Plotted(s, "objPressurePlotter").Count > 0 && Plotted(s, "objPressurePlotter").Last()[0] == 950);
                Session.Until(() => Text(s, "txtAbsoluteAltitude") == "---");
                s.Ui(() => plotter.Plottermode.Items[0].PerformClick());
                Assert.Equal(0, s.Plugin.Mode);
                // Stopping and waiting 300 ms first keeps new samples from refilling the plots
                // after Reset empties them.
                s.Ui(() => s.Host.StopButton.PerformClick());
                System.Threading.Thread.Sleep(300);
                s.Ui(() => plotter.Reset.PerformClick());
                s.Ui(() => s.Field<BAPEPlotter>("objTemperaturePlotter").Reset.PerformClick());
                Assert.Empty(Plotted(s, "objPressurePlotter"));
                Assert.Empty(Plotted(s, "objTemperaturePlotter"));
                // The same array instance is read after each click. The first interrupt item
                // toggles element 1: the first click clears it and the item's check, and the
                // second sets both again.
                bool[] shown = (bool[])typeof(BAPEPlotter).GetField("_shown", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plotter);
                for (int i = 0; i < 2; i++)
                {
                    s.Ui(() => plotter.interruptDropDownItem.Items[0].PerformClick());
                    Assert.Equal(i == 1, s.Ui(() => plotter.interruptDropDownItem.Items[0].Checked));
                    Assert.Equal(i == 1, shown[1]);
                }
            }
        }

        [Fact]
        public void DataExportWritesTheHeaderOnceThenOneLinePerSample()
        {
            // A unique name keeps repeated runs from sharing one export file.
            string path = Path.Combine(Path.GetTempPath(), "bmp482-export-" + Guid.NewGuid() + ".csv");
            using (var s = new Session(pressurePa: 95000, temperatureC: 20))
            {
                Select(s, "cmbPowerMode", 2);
                Select(s, "cmbODR", 9);
                s.Ui(() => s.Field<ToolStripMenuItem>("dataexporttoolStripMenuItem").PerformClick());
                Session.Until(() => s.Ui(() => s.Field<DataExport>("_objDataexport")?.Visible == true));
                // The file name is set before Start, so the first sample line follows the first
                // header.
                s.Ui(() => s.Field<DataExport>("_objDataexport").FileName = path);
                s.Ui(() => s.Host.StartButton.PerformClick());
                // More than four lines means both header lines plus at least three samples are
                // written.
                Session.Until(() => Lines(path).Length > 4);
                // Switching temperature to kelvin makes the exporter write a new header pair. The
                // wait also demands a sample line after it.
                Select(s, "cmbAbsoluteTemperature", 2);
                Session.Until(() => Lines(path).Count(l => l.StartsWith("# system_time_ns")) == 2 && !Lines(path).Last().StartsWith("#"));
                s.Ui(() => s.Host.StopButton.PerformClick());
                s.Ui(() => s.Field<DataExport>("_objDataexport").Close());
            }
            string[] lines = File.ReadAllLines(path);
            File.Delete(path);
            Assert.StartsWith("# Plotter Mode - Altimeter,Power Mode - Normal mode,ODR - 30Hz,", lines[0]);
            Assert.Equal("# system_time_ns,temperature_msb,temperature_lsb,temperature_xlsb,pressure_msb,pressure_lsb,pressure_xlsb,pressure_raw,temperature_raw,"
                + "altitude_meter,pressure_hPa,pressure_sea_level_hPa,temperature_deg_celsius,", lines[1]);
            string[] sample = lines[2].Split(',');
            // Each raw triple is msb, lsb, xlsb: 0x14 << 16 = 1310720 and 0x5C << 16 | 0xC6 << 8 =
            // 6080000. Altitude, both pressures and temperature for 95000 Pa and 20 °C follow.
            Assert.Equal(new[] { "0x14", "0x00", "0x00", "0x5C", "0xC6", "0x00", "6080000", "1310720", "540.41", "950.00", "1013.25", "20.00" }, sample.Skip(1));
            // The first column is nanoseconds since 1970. Ticks are 100 ns, so ticks × 100 from
            // five minutes ago is a lower bound.
            Assert.InRange(long.Parse(sample[0]), (DateTime.UtcNow.AddMinutes(-5) - new DateTime(1970, 1, 1)).Ticks * 100, long.MaxValue);
            // The last header ends in temperature_kelvin, and its first sample shows 20 °C as
            // 293.15.
            int second = Array.FindLastIndex(lines, l => l.StartsWith("# system_time_ns"));
            Assert.EndsWith("temperature_kelvin,", lines[second]);
            Assert.Equal("293.15", lines[second + 1].Split(',').Last());
            // Two mode lines mean one header per configuration, not one per sample.
            Assert.Equal(2, lines.Count(l => l.StartsWith("# Plotter Mode")));
        }

        [Fact]
        public void PanelItemsHideAndShowPanelsAndDefaultViewRestoresThem()
        {
            using (var s = new Session())
            {
                string[] items = { "generalSettingsToolStripMenuItem", "pressureToolStripMenuItem", "temperatureToolStripMenuItem" };
                string[] panels = { "panGeneralSettings", "panPlotter1", "panPlotter2" };
                // The first click on each item hides its panel and clears the item's check.
                for (int i = 0; i < 3; i++)
                {
                    s.Ui(() => s.Field<ToolStripMenuItem>(items[i]).PerformClick());
                    Assert.False(s.Ui(() => s.Field<Control>(panels[i]).Visible || s.Field<ToolStripMenuItem>(items[i]).Checked));
                }
                s.Ui(() => s.Field<ToolStripMenuItem>(items[1]).PerformClick());
                Assert.True(s.Ui(() => s.Field<Control>(panels[1]).Visible && s.Field<ToolStripMenuItem>(items[1]).Checked));
                // Default view shows all three panels again and docks them right, top and bottom.
                s.Ui(() => s.Field<ToolStripMenuItem>("defaultViewtoolStripMenuItem").PerformClick());
                for (int i = 0; i < 3; i++)
                {
                    Assert.True(s.Ui(() => s.Field<Control>(panels[i]).Visible && s.Field<ToolStripMenuItem>(items[i]).Checked));
                }
                Assert.Equal(new[] { DockStyle.Right, DockStyle.Top, DockStyle.Bottom }, s.Ui(() => panels.Select(p => s.Field<Control>(p).Dock).ToArray()));
            }
        }

        private static void Select(Session s, string combo, int index) => s.Ui(() => s.Field<ComboBox>(combo).SelectedIndex = index);

        private static string[] Lines(string path)
        {
            // ReadWrite and Delete sharing lets the file be read while the exporter still holds it
            // open. OpenOrCreate lets a poll run before the exporter has made the file, giving no
            // lines.
            using (var reader = new StreamReader(new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
            {
                // Dropping empty entries keeps a trailing newline from counting as a line.
                return reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        private static string Text(Session s, string box) => s.Ui(() => s.Field<TextBox>(box).Text);

        /// <summary>The samples a plotter holds (its private list), copied on the UI thread.</summary>
        private static List<double[]> Plotted(Session s, string plotter) => s.Ui(() =>
        {
            // The lock is taken on the plotter's _times object while _values is copied. ToList
            // makes a new list, but the double arrays inside are still shared with the plotter.
            object values = typeof(BAPEPlotter).GetField("_values", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(s.Field<BAPEPlotter>(plotter));
            lock (typeof(BAPEPlotter).GetField("_times", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(s.Field<BAPEPlotter>(plotter)))
            {
                return ((List<double[]>)values).ToList();
            }
        });

        /// <summary>
        /// Single throws unless the plotter has exactly one ToolStrip holding exactly one item
        /// titled Units.
        /// </summary>
        private static ToolStripItemCollection Units(Session s, string plotter) =>
            s.Field<BAPEPlotter>(plotter).Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Units").DropDownItems;

        /// <summary>
        /// Exactly one unit item must be checked, else Single throws.
        /// </summary>
        private static string CheckedUnit(Session s, string plotter) => s.Ui(() => Units(s, plotter).OfType<ToolStripMenuItem>().Single(i => i.Checked).Text);

        private static void ClickUnit(Session s, string plotter, string unit) => s.Ui(() => Units(s, plotter).OfType<ToolStripMenuItem>().Single(i => i.Text == unit).PerformClick());

        private static bool LedIsOrange(Session s) => s.Ui(() =>
        {
            // One pixel of the LED image is sampled, and a red channel above green counts as the
            // orange error state.
            Color c = ((Bitmap)s.Field<PictureBox>("ledConfigErrorStatus").Image).GetPixel(5, 5);
            return c.R > c.G;
        });
    }
}
