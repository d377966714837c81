/*
 * Runs the BMP58x/BMP585 and BMP486 variants of the plug-in end to end against a simulated board.
 * Each test opens a Session for one chip, with an ambient pressure in Pa and a temperature in °C.
 * It drives the plug-in's controls through s.Ui and reads private fields by name. It then checks
 * the results in CBoard's registers and NVM rows or in the text the plug-in shows. Most BMP58x
 * tests first wait in Open until the UID text is filled, and the helpers at the end convert
 * pressure to altitude, look up fields by reflection and read LED states.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BSTBoard;
using BSTMVDLLInterface;
using Xunit;

namespace BMP482.Tests
{
    /// <summary>The BMP58x/BMP585 and BMP486 variants: their view, settings, streaming, dial, sea-level calibration,
    /// self test, interrupts, pressure range, trim rows, CRC and settings load.</summary>
    public class VariantTests
    {
        [Fact]
        public void Bmp58xViewAndSettingsReachTheChip()
        {
            using (var s = Open("BMP585"))
            {
                // On a BMP585 the temperature-enable checkbox has no parent control, so it is not
                // part of the shown view.
                Assert.Null(s.Ui(() => s.Field<CheckBox>("chkTemperatureEnable").Parent));
                ushort[] nvm = CBoard.Nvm;
                // The UID is 48 bits gathered from NVM rows 35-38: the low byte of row 38 goes to
                // bits 40-47, all of row 37 to bits 24-39, all of row 36 to bits 8-23, and only
                // the high byte of row 35 to bits 0-7. For example, a row 35 of 0xAB12 adds just
                // 0xAB.
                ulong uid = ((ulong)nvm[38] & 0xFF) << 40 | (ulong)nvm[37] << 24 | (ulong)nvm[36] << 8 | (ulong)nvm[35] >> 8;
                Assert.Equal(uid.ToString(), s.Ui(() => s.Field<TextBox>("txtUID").Text));
                foreach (string item in new[] { "interruptsToolStripMenuItem", "interruptViewToolStripMenuItem", "calibrationToolStripMenuItem", "selfTestToolStripMenuItem", "dialToolStripMenuItem" })
                {
                    Assert.True(s.Ui(() => s.Field<ToolStripMenuItem>(item).Available && s.Field<ToolStripMenuItem>(item).Enabled), item);
                }

                Select(s, "cmbPowerMode", 1);
                // The power mode sits in bits 0-1 of register 0x37.
                Assert.Equal(1, CBoard.ReadRegister(0x37) & 3);
                Assert.True(s.Ui(() => s.Host.StartButton.Enabled && Green(s)));
                Select(s, "cmbODR", 0);
                Select(s, "cmbOversamplingPressure", 4);
                // The output data rate index sits in bits 2-6 of register 0x37, and pressure
                // oversampling in bits 3-5 of register 0x36.
                Assert.Equal(0, CBoard.ReadRegister(0x37) >> 2 & 0x1F);
                Assert.Equal(4, CBoard.ReadRegister(0x36) >> 3 & 7);
                // This combination of data rate index 0 and pressure oversampling index 4 is
                // refused by the plug-in: Start is disabled and the configuration LED is not
                // green.
                Assert.False(s.Ui(() => s.Host.StartButton.Enabled || Green(s)));
                Select(s, "cmbOversamplingPressure", 0);
                Select(s, "cmbOverSamplingTemperature", 2);
                s.Ui(() => s.Plugin.chkPressureEnable.Checked = false);
                // Register 0x36 now holds temperature oversampling 2 in bits 0-2 and pressure
                // oversampling 0, with bit 6 (pressure enable) cleared, giving 0x02.
                Assert.Equal(0x02, CBoard.ReadRegister(0x36) & 0x7F);
                Assert.True(s.Ui(() => s.Host.StartButton.Enabled && Green(s)));
                Select(s, "cmbPowerMode", 3);
                Assert.Equal(3, CBoard.ReadRegister(0x37) & 3);
                Select(s, "cmbPowerMode", 2);
                Assert.Equal(2, CBoard.ReadRegister(0x37) & 3);
                // Power mode 2 also disables Start.
                Assert.False(s.Ui(() => s.Host.StartButton.Enabled));
                Select(s, "cmbPowerMode", 0);
                Assert.Equal(0, CBoard.ReadRegister(0x37) & 3);
            }
        }

        [Fact]
        public void Bmp58xStreamsAltitudeAndPressure()
        {
            // 95000 Pa and 30 °C should show as 950.00 hPa and 30.00, with the sea level reference
            // still at its default of 1013.25 hPa.
            using (var s = Open("BMP58x", 95000, 30))
            {
                Select(s, "cmbPowerMode", 1);
                Select(s, "cmbODR", 23);
                s.Ui(() => s.Host.StartButton.PerformClick());
                Session.Until(() => s.Ui(() => s.Field<TextBox>("txtAbsolutePressure").Text) == "950.00");
                Assert.Equal("30.00", s.Ui(() => s.Field<TextBox>("txtAbsoluteTemperature").Text));
                // With these values the altitude comes to about 540.4 m.
                Assert.Equal(Altitude(95000, 1013.25).ToString("F2"), s.Ui(() => s.Field<TextBox>("txtAbsoluteAltitude").Text));
                Assert.Equal("1013.25", s.Ui(() => s.Field<TextBox>("txtSeaLevelPressure").Text));
            }
        }

        [Fact]
        public void DialFollowsTheModeAndTheLiveValue()
        {
            using (var s = Open("BMP58x", 95000))
            {
                Select(s, "cmbPowerMode", 1);
                Select(s, "cmbODR", 23);
                s.Ui(() => s.Host.StartButton.PerformClick());
                s.Ui(() => s.Field<ToolStripMenuItem>("dialToolStripMenuItem").PerformClick());
                Dial dial = s.Field<Dial>("objDial");
                Assert.Equal("Altimeter", s.Ui(() => dial.Text));
                Assert.Equal("Altimeter_meter", dial.analogDisplay.DialType);
                // In altimeter mode the dial's scale runs from -5 to 9, and its value is the
                // altitude divided by 100, about 5.40 here.
                Assert.Equal(new[] { -5f, 9f }, new[] { dial.analogDisplay.MinimumValue, dial.analogDisplay.MaximumValue });
                Session.Until(() => Math.Abs(dial.analogDisplay.CurrentValue - Altitude(95000, 1013.25) / 100) < 0.01);

                s.Ui(() => s.Field<BSTUserControlLib.BAPEPlotter>("objPressurePlotter").Plottermode.Items[1].PerformClick());
                // Plotter mode item 1 switches the dial to a 920-1080 scale, where it settles on
                // the 1013.25 sea level reference rather than the 950 hPa measured.
                Assert.Equal(new[] { 920f, 1080f }, new[] { dial.analogDisplay.MinimumValue, dial.analogDisplay.MaximumValue });
                Session.Until(() => Math.Abs(dial.analogDisplay.CurrentValue - 1013.25) < 0.01);

                s.Ui(() => s.Field<BSTUserControlLib.BAPEPlotter>("objPressurePlotter").Plottermode.Items[2].PerformClick());
                Select(s, "cmbAbsolutePressure", 1);
                Assert.Equal("Manometer_mmHg", dial.analogDisplay.DialType);
                Assert.Equal(new[] { 225f, 825f }, new[] { dial.analogDisplay.MinimumValue, dial.analogDisplay.MaximumValue });
                // Plotter mode item 2 with unit index 1 gives an mmHg manometer: 95000 Pa ×
                // 0.0075006 ≈ 712.56.
                Session.Until(() => Math.Abs(dial.analogDisplay.CurrentValue - 95000 * 0.0075006) < 0.01);

                s.Ui(() => dial.Close());
                // Closing the dial clears its menu check and sets the plug-in's objDial field back
                // to null.
                Assert.False(s.Ui(() => s.Field<ToolStripMenuItem>("dialToolStripMenuItem").Checked));
                Assert.Null(s.Field<Dial>("objDial"));
            }
        }

        [Fact]
        public void SeaLevelCalibrationSetsTheReference()
        {
            using (var s = Open("BMP58x", 95000))
            {
                s.Ui(() => s.Field<ToolStripMenuItem>("calibrationToolStripMenuItem").PerformClick());
                var cal = s.Field<SeaLevelPressure>("_objCalibration").userControlCalibration;
                Assert.True(s.Ui(() => cal.Visible));
                // The calibration view starts with the altitude computed from the current pressure
                // and the default 1013.25 hPa reference.
                Assert.Equal(Altitude(95000, 1013.25), cal.txtReferenceAltitude.DoubleValue, 0.01);

                s.Ui(() => cal.txtReferenceSeaLevelPressure.Text = "1100");
                s.Ui(() => cal.btnCalibrate.PerformClick());
                // 1100 hPa lies outside the accepted 920-1080 hPa window, so a message is logged
                // and the reference stays at 1013.25.
                Session.Until(() => s.Messages.Exists(m => m.Contains("between 920 and 1080 hpa")));
                Assert.Equal(1013.25, s.Field<double>("referencePressureinhPa"));

                s.Ui(() => s.Field<BSTUserControlLib.BAPEPlotter>("objPressurePlotter").Plottermode.Items[1].PerformClick());
                s.Ui(() => cal.txtReferenceSeaLevelPressure.Text = "1000");
                s.Ui(() => cal.btnCalibrate.PerformClick());
                Assert.Equal(1000, s.Field<double>("referencePressureinhPa"), 0.001);
                // Calibrating to 1000 hPa moves the reference altitude to about 430.6 m, and the
                // main view's altitude and sea level pressure follow it.
                Assert.Equal(Altitude(95000, 1000), cal.txtReferenceAltitude.DoubleValue, 0.01);
                Session.Until(() => s.Ui(() => s.Field<TextBox>("txtAbsoluteAltitude").Text) == Altitude(95000, 1000).ToString("F2"));
                Assert.Equal("1000.00", s.Ui(() => s.Field<TextBox>("txtSeaLevelPressure").Text));

                // 760 mmHg entered, then shown in hPa: both the unit switch and Calibrate take it as 1013.25 hPa.
                s.Ui(() => cal.cmbReferenceSeaLevelPressure.SelectedIndex = 1);
                s.Ui(() => cal.txtReferenceSeaLevelPressure.Text = "760");
                // Setting Text in code does not move focus, so Leave never fires; the handler is
                // invoked by name so the mmHg value is converted.
                s.Call("txtReferenceSeaLevelPressure_Leave", null, EventArgs.Empty);
                s.Ui(() => cal.btnCalibrate.PerformClick());
                Assert.Equal(1013.25, s.Field<double>("referencePressureinhPa"), 0.01);
                // The main sea level unit selector follows the calibration view's unit index 1.
                Assert.Equal(1, s.Ui(() => s.Field<ComboBox>("cmbSeaLevelPressure").SelectedIndex));
                s.Ui(() => cal.cmbReferenceSeaLevelPressure.SelectedIndex = 0);
                Assert.Equal(1013.25, cal.txtReferenceSeaLevelPressure.DoubleValue, 0.01);
                s.Ui(() => cal.cmbReferenceSeaLevelPressure.SelectedIndex = 2);
                // Unit index 2 shows 14.696, which is 1013.25 hPa in psi.
                Assert.Equal(14.696, cal.txtReferenceSeaLevelPressure.DoubleValue, 0.001);
            }
        }

        [Fact]
        public void SelfTestPassesFailsAndRestoresTheSettings()
        {
            using (var s = Open("BMP58x"))
            {
                Select(s, "cmbODR", 23);
                Select(s, "cmbOverSamplingTemperature", 2);
                Select(s, "cmbOversamplingPressure", 3);
                s.Ui(() => s.Plugin.chkPressureEnable.Checked = false);
                // The settings chosen above (data rate 23, temperature oversampling 2, pressure
                // oversampling 3, pressure off) must come back after the self test.
                s.Ui(() => s.Plugin.selfTestToolStripMenuItem.PerformClick());
                Selftest test = s.Field<Selftest>("_objselftest");
                var trigger = Get<Button>(test, "btnSelfTestTrigger");
                s.Ui(() => trigger.PerformClick());
                Assert.Equal("Self Test - Passed", s.Ui(() => test.lblSelfTestResult.Text));
                Assert.Equal("1013.25", s.Ui(() => test.txtPressure.Text));
                Assert.Equal(23, CBoard.ReadRegister(0x37) >> 2 & 0x1F);
                // 0x1A is pressure oversampling 3 in bits 3-5 (0x18) plus temperature oversampling
                // 2 (0x02), with pressure enable bit 6 cleared.
                Assert.Equal(0x1A, CBoard.ReadRegister(0x36) & 0x7F);
                Assert.False(s.Ui(() => s.Plugin.chkPressureEnable.Checked));

                CBoard.AmbientPressure = 80000;
                s.Ui(() => trigger.PerformClick());
                Assert.Equal("Self Test - Failed", s.Ui(() => test.lblSelfTestResult.Text));
                // At 80000 Pa the test fails and the pressure reads 800, shown without decimals.
                Assert.Equal("800", s.Ui(() => test.txtPressure.Text));
            }
        }

        [Fact]
        public void InterruptLedsAndInterruptControlView()
        {
            using (var s = Open("BMP58x"))
            {
                Select(s, "cmbPowerMode", 1);
                Select(s, "cmbODR", 23);
                s.Ui(() => s.Field<ToolStripMenuItem>("interruptViewToolStripMenuItem").PerformClick());
                InterruptView view = s.Field<InterruptView>("_objInterruptView");
                // After start-up the interrupt view holds mode 1, polarity 1, open drain 0 and
                // enable 1, and mode 1 is labelled Pulse.
                Assert.Equal(new decimal[] { 1, 1, 0, 1 }, s.Ui(() => new[] { view.numIntMode.Value, view.numIntPolarity.Value, view.numIntOd.Value, view.numIntEnable.Value }));
                Assert.Equal("Pulse", s.Ui(() => view.lblIntModeValue.Text));

                // Writing 0x30 straight into register 0x14 and then pressing Read shows that the
                // view reloads from the chip: mode and enable both read 0.
                CBoard.WriteRegister(0x14, 0x30);
                s.Ui(() => Get<Button>(view, "btnReadInterruptView").PerformClick());
                Assert.Equal(new decimal[] { 0, 0 }, s.Ui(() => new[] { view.numIntMode.Value, view.numIntEnable.Value }));

                s.Ui(() => view.numIntEnable.Value = 1);
                s.Ui(() => Get<CheckBox>(view, "chkOorPressureEnable").Checked = true);
                s.Ui(() => Get<Button>(view, "btnWriteInterruptView").PerformClick());
                // Setting enable to 1 turns 0x30 into 0x38, so enable is bit 3 and the other
                // fields read from 0x30 are written back unchanged; register 0x15 ends at 0x09
                // once the out-of-range pressure source is enabled.
                Assert.Equal(0x38, CBoard.ReadRegister(0x14));
                Assert.Equal(0x09, CBoard.ReadRegister(0x15));

                s.Ui(() => s.Field<ToolStripMenuItem>("interruptsToolStripMenuItem").PerformClick());
                Interrupts leds = s.Field<Interrupts>("_objInterrupts");
                CBoard.AmbientPressure = 95000;
                s.Ui(() => s.Host.StartButton.PerformClick());
                // 95000 Pa falls outside the configured pressure window, so the out-of-range LED
                // lights together with the data-ready and INT1 LEDs, and it goes out again once
                // the pressure returns to 101325 Pa.
                Session.Until(() => Led(leds, "ledPressureOutofRange"));
                Assert.True(Led(leds, "ledDRDYStatus") && Led(leds, "ledInterrupt1"));
                CBoard.AmbientPressure = 101325;
                Session.Until(() => !Led(leds, "ledPressureOutofRange"));
            }
        }

        [Fact]
        public void Bmp486RangeTrimCrcAndSettingsLoad()
        {
            // The session is built directly instead of through Open, so the test does not wait for
            // a UID.
            using (var s = new Session("BMP486", 95000))
            {
                Assert.EndsWith("- BMP486", s.Ui(() => s.Host.Text));
                var trim = s.Plugin.objBMP380Sensor.ObjBAP380.BAP482MMP.TrimValues;
                // Each of these nine trim rows must have been read into TrimValues.
                Assert.All(new byte[] { 7, 11, 20, 21, 22, 24, 28, 29, 30 }, row => Assert.True(trim.ContainsKey(row), row.ToString()));
                // A trim row holds its two bytes low byte first, so bytes {0x34, 0x12} rebuild row
                // value 0x1234.
                Assert.Equal(CBoard.Nvm[21], trim[21][0] | trim[21][1] << 8);

                s.Ui(() => s.Field<ToolStripMenuItem>("checkcrcToolStripMenuItem").PerformClick());
                CRCCheck crc = s.Field<CRCCheck>("_objCrcCheck");
                // Both the stored and the calculated CRC shown equal NVM row 31, and recalculating
                // does not change the shown value.
                Assert.Equal(CBoard.Nvm[31].ToString(), s.Ui(() => Get<TextBox>(crc, "txtCRCStored").Text));
                Assert.Equal(CBoard.Nvm[31].ToString(), s.Ui(() => Get<TextBox>(crc, "txtCRCCalculated").Text));
                s.Ui(() => crc.CRCCalculated());
                Assert.Equal(CBoard.Nvm[31].ToString(), s.Ui(() => Get<TextBox>(crc, "txtCRCCalculated").Text));

                // A settings file with NVM rows 0-30, loaded while the plug-in holds no NVM read (BMP486 reads none at
                // start): the rows are programmed, the CRC row 31 is left as it is.
                string file = Path.GetTempFileName();
                try
                {
                    ushort crcRow = CBoard.Nvm[31];
                    s.Ui(() => ((IMVDLLPlugin)s.Plugin).SaveSensorSettings(file));
                    string[] lines = File.ReadAllLines(file);
                    // Each of rows 0-30 becomes two lines, "0xRR" followed by the byte, low byte
                    // first, which makes 62 lines; index 6 is therefore the low byte of row 3.
                    string[] nvm = Enumerable.Range(0, 31).SelectMany(r => new[] { CBoard.Nvm[r] & 0xFF, CBoard.Nvm[r] >> 8 }.Select(b => "0x" + r.ToString("X2") + "      0x" + b.ToString("X2"))).ToArray();
                    // Flipping bit 0 of row 3's low byte (for example 0x5A to 0x5B) makes the file
                    // differ from the chip, so programming can be detected.
                    int lsb3 = (CBoard.Nvm[3] & 0xFF) ^ 1;
                    nvm[6] = "0x03      0x" + lsb3.ToString("X2");
                    // The saved file's last line is dropped, and the NVM lines plus a closing
                    // "END" are appended in its place.
                    File.WriteAllLines(file, lines.Take(lines.Length - 1).Concat(nvm).Concat(new[] { "END" }));
                    s.Ui(() => ((IMVDLLPlugin)s.Plugin).LoadSensorSettings(file));
                    Assert.Equal(lsb3, CBoard.Nvm[3] & 0xFF);
                    Assert.Equal(crcRow, CBoard.Nvm[31]);
                }
                finally
                {
                    File.Delete(file);
                }

                Select(s, "cmbPowerMode", 2);
                s.Ui(() => s.Host.StartButton.PerformClick());
                // In the default range, 95000 Pa is reported uncompensated as 95000 × 64 =
                // 6080000, and it still compensates to 950.00 hPa.
                Session.Until(() => s.Ui(() => s.Field<TextBox>("txtUncompensatedPressure").Text) == (95000 * 64).ToString());
                Assert.Equal("950.00", s.Ui(() => s.Field<TextBox>("txtAbsolutePressure").Text));
                s.Ui(() => s.Host.StopButton.PerformClick());

                s.Ui(() => s.Plugin.cmbPressureRange.SelectedIndex = 1);
                // Range index 1 sets bit 6 of register 0x37, and the uncompensated scale drops to
                // ×16 (1520000), while the compensated pressure is unchanged.
                Session.Until(() => (CBoard.ReadRegister(0x37) & 0x40) != 0);
                s.Ui(() => s.Host.StartButton.PerformClick());
                Session.Until(() => s.Ui(() => s.Field<TextBox>("txtUncompensatedPressure").Text) == (95000 * 16).ToString());
                Assert.Equal("950.00", s.Ui(() => s.Field<TextBox>("txtAbsolutePressure").Text));
                s.Ui(() => s.Host.StopButton.PerformClick());

                // Without on-chip compensation the plug-in compensates with the trim rows (21, 22 in this range).
                s.Ui(() => s.Field<CheckBox>("chkTemperatureEnable").Checked = false);
                s.Ui(() => s.Plugin.chkPressureEnable.Checked = false);
                s.Ui(() => s.Host.StartButton.PerformClick());
                // With both enables off, the raw value changes away from the on-chip-compensated
                // 1520000, yet the plug-in's own compensation still gives 950.00 hPa and the
                // default 25.00 °C.
                Session.Until(() => s.Ui(() => s.Field<TextBox>("txtUncompensatedPressure").Text) != (95000 * 16).ToString());
                Session.Until(() => s.Ui(() => s.Field<TextBox>("txtAbsolutePressure").Text) == "950.00");
                Assert.Equal("25.00", s.Ui(() => s.Field<TextBox>("txtAbsoluteTemperature").Text));
            }
        }

        /// <summary>Opens a BMP58x session and waits until the plug-in has read the UID (its start-up reset is done).</summary>
        private static Session Open(string chip, double pressurePa = 101325, double temperatureC = 25)
        {
            // The defaults are standard sea-level pressure (101325 Pa) and 25 °C.
            var s = new Session(chip, pressurePa, temperatureC);
            // Tests that select settings first wait here, so their writes come after the plug-in
            // has set itself up.
            Session.Until(() => s.Ui(() => s.Field<TextBox>("txtUID").Text) != "");
            return s;
        }

        /// <summary>
        /// Changing SelectedIndex raises the combo's index-changed handler, the same as a user
        /// picking an item; setting the index it already has raises nothing.
        /// </summary>
        private static void Select(Session s, string combo, int index) => s.Ui(() => s.Field<ComboBox>(combo).SelectedIndex = index);

        /// <summary>
        /// Uses the barometric formula, with the pressure in Pa scaled to hPa. For example, 95000
        /// Pa against 1013.25 hPa gives 44330 × (1 − 0.93758^0.190294) ≈ 540.4 m.
        /// </summary>
        private static double Altitude(double pa, double refhPa) => 44330.0 * (1.0 - Math.Pow(pa * 0.01 / refhPa, 0.190294));

        /// <summary>
        /// Finds an instance field of any visibility by exact name; GetField returns null for an
        /// unknown name, so GetValue then throws NullReferenceException.
        /// </summary>
        private static T Get<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        /// <summary>
        /// Reads the LedState of the LedControl field with that name on the given form.
        /// </summary>
        private static bool Led(Form form, string name) => Get<BSTUserControlLib.LedControl>(form, name).LedState;

        /// <summary>The configuration LED shows the green image (the orange one has more red than green).</summary>
        private static bool Green(Session s)
        {
            // Only the centre pixel is sampled, so this relies on the LED image being a solid
            // colour there.
            var image = (Bitmap)s.Field<PictureBox>("ledConfigErrorStatus").Image;
            Color c = image.GetPixel(image.Width / 2, image.Height / 2);
            return c.G > c.R;
        }
    }
}
