/*
 * Exercises the plugin's tool windows and maintenance actions against the simulated board. Each
 * tool is opened from its menu item, reached through the plugin's private field and driven by
 * clicking buttons found by control name. Results are checked on both sides, in CBoard registers
 * or NVM words and in the plugin's combos, so a change must reach the chip and flow back into the
 * view. Modal or blocking actions are posted with BeginInvoke so the test thread can keep polling
 * while they run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BaseMasterView;
using BSTBoard;
using BSTMVDLLInterface;
using BSTProtocol;
using BSTUserControlLib;
using BSTUtil;
using Xunit;

namespace BMP482.Tests
{
    /// <summary>The register, NVM and trim tools, resets, settings files, interface, closing.</summary>
    public class ToolsTests
    {
        [Fact]
        public void RegisterAccessReadsAndWritesAndResets()
        {
            using (var s = new Session())
            {
                s.Ui(() => s.Field<ToolStripMenuItem>("registerAccesstoolStripMenuItem").PerformClick());
                var form = s.Field<RegisterAccessForm>("_objRegisterAccess");
                // The address box covers the 128 register addresses, 0 to 127.
                Assert.Equal(new[] { 0m, 127m }, s.Ui(() => new[] { form.numAdressRegAccess.Minimum, form.numAdressRegAccess.Maximum }));
                // ODR 9 (30 Hz) with the trigger: the chip takes the value as written and the combos follow.
                WriteRegister(s, form, 0x37, 0x25);
                Assert.Equal(0x25, CBoard.ReadRegister(0x37));
                Assert.Equal(9, ComboValue(s, s.Plugin.cmbODR));
                Assert.Equal(2, s.Ui(() => s.Field<ComboBox>("cmbPowerMode").SelectedIndex));
                // Reading 0x36 through the form copies the chip value into the data box.
                s.Ui(() => { form.numAdressRegAccess.Value = 0x36; Click(form, "btnRead"); });
                Assert.Equal(CBoard.ReadRegister(0x36), s.Ui(() => (int)form.numDataRegAccess.Value));
                // Trim values are emptied first so their refill can be seen. Writing 0xB6 to 0x7E
                // clears 0x37, resets both combos and brings back 14 trim entries.
                s.Ui(() => s.Plugin.objBMP380Sensor.ObjBAP380.BAP482MMP.TrimValues.Clear());
                WriteRegister(s, form, 0x7E, 0xB6);
                Assert.Equal(0, CBoard.ReadRegister(0x37));
                Assert.Equal(0, s.Ui(() => s.Field<ComboBox>("cmbPowerMode").SelectedIndex));
                Assert.Equal(0, ComboValue(s, s.Plugin.cmbODR));
                Assert.Equal(14, s.Ui(() => s.Plugin.objBMP380Sensor.ObjBAP380.BAP482MMP.TrimValues.Count));
            }
        }

        [Fact]
        public void BinaryViewReadsAndWritesTheMap()
        {
            using (var s = new Session())
            {
                s.Ui(() => s.Field<ToolStripMenuItem>("memorymaptoolStripMenuItem").PerformClick());
                var view = s.Field<Binary_view>("_objBinaryView");
                Session.Until(() => s.Ui(() => view.Visible));
                // One row per register address, 128 in all, with column 2 holding the value as two
                // hex digits.
                Assert.Equal(128, s.Ui(() => view.DataTable.Rows.Count));
                // A value written straight to the board only shows in the grid after Read.
                CBoard.WriteRegister(0x32, 0x12);
                s.Ui(() => Click(view, "btnRead"));
                Assert.Equal("12", s.Ui(() => view.DataTable.Rows[0x32][2]));
                // C8 -> 1B changes all four settings of 0x36; the chip keeps C8 until Write.
                Assert.Equal(0xC8, CBoard.ReadRegister(0x36));
                Edit(s, view, 0x36, "1B");
                // The edit reaches the plugin's shadow map first, polled until it holds 0x1B.
                Session.Until(() => s.Ui(() => s.Plugin.objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP[0x36]) == 0x1B);
                Assert.Equal(0xC8, CBoard.ReadRegister(0x36));
                s.Ui(() => Click(view, "btnWrite"));
                // 0x1B is 0b00011011: oversampling 3 in bits 0-2 and bits 3-5, with enable bits 6
                // and 7 both clear.
                Assert.Equal(0x1B, CBoard.ReadRegister(0x36));
                Assert.Equal("1B", s.Ui(() => view.DataTable.Rows[0x36][2]));
                Assert.Equal(new[] { 3, 3 }, new[] { ComboValue(s, s.Plugin.cmbOverSamplingTemperature), ComboValue(s, s.Plugin.cmbOversamplingPressure) });
                Assert.False(s.Ui(() => s.Plugin.chkPressureEnable.Checked || s.Field<CheckBox>("chkTemperatureEnable").Checked));
            }
        }

        [Fact]
        public void NvmViewReadsAndProgramsTheRows()
        {
            using (var s = new Session())
            {
                // CBoard.Nvm is read again after Write below, so it reflects what the view
                // programs.
                ushort[] nvm = CBoard.Nvm;
                var view = OpenNvmView(s);
                s.Ui(() => Click(view, "btnRead"));
                // Each 16-bit word takes two rows: row 2n holds its low byte and row 2n + 1 its
                // high byte. So row 19 shows nvm[9] >> 8 and row 18 its low byte.
                Assert.Equal(64, s.Ui(() => view.DataTable.Rows.Count));
                Assert.Equal((nvm[9] >> 8).ToString("X2"), s.Ui(() => view.DataTable.Rows[19][2]));
                // Rows 0 to 3 show decoded fields in column 1. For example, word 27 = 0x0102 and
                // word 26 = 0x03C0 give 1 << 18 | 2 << 10 | 3 << 2 | 3 = 264207.
                int lot = (nvm[27] >> 8) << 18 | (nvm[27] & 0xFF) << 10 | (nvm[26] >> 8) << 2 | (nvm[26] & 0xC0) >> 6;
                Assert.Equal(new[] { nvm[25] & 0xFF, nvm[25] >> 8, nvm[26] & 31, lot }.Select(v => v.ToString()), s.Ui(() => Enumerable.Range(0, 4).Select(r => view.DataTable.Rows[r][1].ToString()).ToArray()));
                // Adding one always changes the byte, and the cast wraps 0xFF to 0x00.
                byte lsb = (byte)(nvm[9] + 1);
                Edit(s, view, 18, lsb.ToString("X2"));
                s.Ui(() => Click(view, "btnWrite"));
                Assert.Equal(lsb, nvm[9] & 0xFF);
                // Blanking the cell before Read proves the value comes back from the chip, not
                // from the grid.
                s.Ui(() => view.DataTable.Rows[18][2] = "00");
                s.Ui(() => Click(view, "btnRead"));
                Assert.Equal(lsb.ToString("X2"), s.Ui(() => view.DataTable.Rows[18][2]));
            }
        }

        [Fact]
        public void CrcMatchesOnAFreshChipAndDiffersAfterProgramming()
        {
            using (var s = new Session())
            {
                // On an unprogrammed chip the stored and calculated CRC both equal word 31.
                Assert.Equal(new[] { CBoard.Nvm[31].ToString(), CBoard.Nvm[31].ToString() }, Crc(s));
                var view = OpenNvmView(s);
                // Row 4 is the low byte of word 2. Flipping its bit 0 leaves word 31 unchanged, so
                // the stored CRC still matches it while the calculated one differs.
                Edit(s, view, 4, ((byte)(CBoard.Nvm[2] ^ 1)).ToString("X2"));
                s.Ui(() => Click(view, "btnWrite"));
                string[] crc = Crc(s);
                Assert.Equal(CBoard.Nvm[31].ToString(), crc[0]);
                Assert.NotEqual(crc[0], crc[1]);
            }
        }

        [Fact]
        public void GainReadsAndWritesTheTrim()
        {
            using (var s = new Session())
            {
                s.Ui(() => s.Field<ToolStripMenuItem>("gainToolStripMenuItem").PerformClick());
                var gain = s.Field<Gain>("_objGain");
                Session.Until(() => s.Ui(() => gain.Visible));
                // The combo items are KeyValuePair<string, byte>, and their byte is the trim value
                // compared below.
                var combos = s.Ui(() => new[] { "cmbPressureGainTrimValues", "cmbTempGainTrimValues" }.Select(n => (ComboBox)gain.Controls.Find(n, true)[0]).ToArray());
                Func<int[]> shown = () => s.Ui(() => combos.Select(c => (int)((KeyValuePair<string, byte>)c.SelectedItem).Value).ToArray());
                // The chip keeps pressure gain in bits 0-2 and temperature gain from bit 3 up.
                Assert.Equal(new[] { ChipGain() & 7, ChipGain() >> 3 }, shown());
                // Indices 5 and 3 land as 3 << 3 | 5 = 29.
                s.Ui(() => { combos[0].SelectedIndex = 5; combos[1].SelectedIndex = 3; Click(gain, "btnGainWrite"); });
                Assert.Equal(3 << 3 | 5, ChipGain());
                // Zeroing both combos before Read proves that 5 and 3 come back from the chip.
                s.Ui(() => { combos[0].SelectedIndex = 0; combos[1].SelectedIndex = 0; Click(gain, "btnGainRead"); });
                Assert.Equal(new[] { 5, 3 }, shown());
            }
        }

        [Fact]
        public void ResetsPutTheChipBackAndTheControlsFollow()
        {
            using (var s = new Session())
            {
                var powerMode = s.Field<ComboBox>("cmbPowerMode");
                s.Ui(() => powerMode.SelectedIndex = 2);
                // Soft reset restores 0x36 to 0xC8 and 0x37 to 0, and moves power mode back to
                // index 0.
                s.Ui(() => s.Field<Button>("btnSoftreset").PerformClick());
                Assert.Equal(new byte[] { 0xC8, 0 }, new[] { CBoard.ReadRegister(0x36), CBoard.ReadRegister(0x37) });
                Assert.Equal(0, s.Ui(() => powerMode.SelectedIndex));

                s.Ui(() => powerMode.SelectedIndex = 2);
                // Posting the click lets this thread see both supplies drop to 0 while the reset
                // runs. It then waits up to 30000 ms for VDD at 3300 and the combo at 0.
                s.Host.BeginInvoke((Action)(() => s.Field<Button>("btnPOReset").PerformClick()));
                Session.Until(() => CBoard.VDDValue == 0 && CBoard.VDDIOValue == 0);
                Session.Until(() => s.Ui(() => powerMode.SelectedIndex) == 0 && CBoard.VDDValue == 3300, 30000);
                Assert.Equal(0, CBoard.ReadRegister(0x37));

                s.Ui(() => powerMode.SelectedIndex = 2);
                // The host's VDD reset clears 0x37 and the power mode combo just as the soft reset
                // does.
                s.Ui(() => s.Host.VddResetItem.PerformClick());
                Assert.Equal(0, CBoard.ReadRegister(0x37));
                Assert.Equal(0, s.Ui(() => powerMode.SelectedIndex));
            }
        }

        [Fact]
        public void SettingsFilesSaveAndLoadRegistersAndNvm()
        {
            string file = Path.GetTempFileName(), other = Path.GetTempFileName();
            try
            {
                using (var s = new Session())
                {
                    IMVDLLPlugin plugin = s.Plugin;
                    s.Ui(() => s.Field<ComboBox>("cmbPowerMode").SelectedIndex = 2);
                    s.Ui(() => s.Plugin.cmbODR.SelectedIndex = 8);
                    // Power mode 2 with ODR 8 stores 8 << 2 | 1 = 0x21 in 0x37.
                    s.Ui(() => plugin.SaveSensorSettings(file));
                    string[] lines = File.ReadAllLines(file);
                    Assert.All(lines.Skip(5).Take(128), l => Assert.StartsWith("0x", l));
                    Assert.Equal("0x37      0x21", lines[5 + 0x37]);
                    // 64 hex lines follow the NVM Page marker, one per grid row.
                    Assert.Equal(64, lines.SkipWhile(l => l != "NVM Page").Count(l => l.StartsWith("0x")));
                    // Row 3's LSB is the NVM page's seventh line.
                    int nvmStart = Array.IndexOf(lines, "NVM Page") + 2;
                    lines[nvmStart + 6] = "0x03      0x5A";
                    File.WriteAllLines(file, lines);
                    // The second file differs only in the device name on its first line.
                    File.WriteAllLines(other, new[] { lines[0].Replace("BMP482", "BMP58x") }.Concat(lines.Skip(1)));

                    // Soft reset clears 0x37 first, so after the rejected load it must still read
                    // 0.
                    s.Ui(() => s.Field<Button>("btnSoftreset").PerformClick());
                    s.Ui(() => plugin.LoadSensorSettings(other));
                    Assert.Contains(s.Messages, m => m.Contains("Please select a valid file"));
                    Assert.Equal(0, CBoard.ReadRegister(0x37));

                    // The valid file restores 0x37, the ODR combo and the edited NVM byte.
                    s.Ui(() => plugin.LoadSensorSettings(file));
                    Assert.Equal(0x21, CBoard.ReadRegister(0x37));
                    Assert.Equal(8, ComboValue(s, s.Plugin.cmbODR));
                    Assert.Equal(0x5A, CBoard.Nvm[3] & 0xFF);
                }
            }
            finally
            {
                File.Delete(file);
                File.Delete(other);
            }
        }

        [Fact]
        public void SensorInterfaceOkReadsTheMapAgain()
        {
            using (var s = new Session())
            {
                // Bits 0-2 of 0x36 are set to 3 directly on the board, so the view can only show
                // them after reading the map again.
                CBoard.WriteRegister(0x36, (byte)(CBoard.ReadRegister(0x36) & 0xF8 | 3));
                // The dialog is modal, so its opening click is posted and the test polls OpenForms
                // until the dialog appears.
                s.Host.BeginInvoke((Action)(() => s.Host.SensorInterfaceItem.PerformClick()));
                InterfaceSelection dialog = null;
                Session.Until(() => (dialog = s.Ui(() => Application.OpenForms.OfType<InterfaceSelection>().FirstOrDefault())) != null);
                s.Ui(() => { ((RadioButton)dialog.Controls.Find("rdbI2C", true)[0]).Checked = true; Click(dialog, "btnOK"); });
                Session.Until(() => ComboValue(s, s.Plugin.cmbOverSamplingTemperature) == 3);
                Assert.Equal(ESensorInterface.I2C, s.Ui(() => s.Plugin.GetSensorInterface()));
            }
        }

        [Fact]
        public void FifoAndCalibrationRegisterViewsOpenAndClose()
        {
            using (var s = new Session())
            {
                var fifoItem = s.Field<ToolStripMenuItem>("fIFOToolStripMenuItem");
                // Opens the FIFO window and records whether its streaming button is enabled. It
                // then closes the window with the same menu item, which must dispose the form,
                // null the field and clear the check.
                Func<bool> fifoButton = () =>
                {
                    s.Ui(() => fifoItem.PerformClick());
                    var fifo = s.Field<FIFO>("_objFIFO");
                    Session.Until(() => s.Ui(() => fifo.Visible));
                    bool enabled = s.Ui(() => ((UserControlBMPFIFO)fifo.Controls[0]).btnFifoStreaming.Enabled);
                    s.Ui(() => fifoItem.PerformClick());
                    Assert.Null(s.Field<FIFO>("_objFIFO"));
                    Assert.True(fifo.IsDisposed);
                    Assert.False(s.Ui(() => fifoItem.Checked));
                    return enabled;
                };
                // The FIFO streaming button is disabled while idle and enabled once streaming
                // runs.
                Assert.False(fifoButton());
                s.Ui(() => s.Field<ComboBox>("cmbPowerMode").SelectedIndex = 2);
                s.Ui(() => s.Host.StartButton.PerformClick());
                Assert.True(fifoButton());
                s.Ui(() => s.Host.StopButton.PerformClick());

                var calItem = s.Field<ToolStripMenuItem>("calibrationRegistersToolStripMenuItem");
                // The calibration view opens as a Binary_view titled Calibration Registers and
                // closes the same way as FIFO.
                s.Ui(() => calItem.PerformClick());
                var cal = s.Field<Binary_view>("_objCalibrationRegistersView");
                Assert.Equal("Calibration Registers", s.Ui(() => cal.Visible ? cal.Text : null));
                s.Ui(() => calItem.PerformClick());
                Assert.Null(s.Field<Binary_view>("_objCalibrationRegistersView"));
                Assert.True(cal.IsDisposed);
                Assert.False(s.Ui(() => calItem.Checked));
            }
        }

        [Fact]
        public void ExitDisposesThePlugin()
        {
            // Trace output is captured at Info level so a logged Dispose exception can be found.
            // The finally block restores the old level and removes the listener.
            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);
            TraceLevel level = BSTTraceLog.Sm_TraceLevelSwitch.Level;
            Trace.Listeners.Add(listener);
            BSTTraceLog.Sm_TraceLevelSwitch.Level = TraceLevel.Info;
            try
            {
                // Not disposed: the host is gone after Exit.
                var s = new Session();
                s.Ui(() => s.Field<ComboBox>("cmbPowerMode").SelectedIndex = 2);
                s.Ui(() => s.Host.StartButton.PerformClick());
                // Exiting while streaming must dispose both plugin and host. After 1500 ms the
                // display buffer must be empty.
                s.Ui(() => s.Host.ExitItem.PerformClick());
                Session.Until(() => s.Plugin.IsDisposed && s.Host.IsDisposed);
                System.Threading.Thread.Sleep(1500);
                Assert.Equal(0, Protocol.ProtocolDecoder.StreamingData.M_GetBufferCountForDisp());
                Trace.Flush();
                Assert.DoesNotContain("Exception in Dispose", log.ToString());
            }
            finally
            {
                BSTTraceLog.Sm_TraceLevelSwitch.Level = level;
                Trace.Listeners.Remove(listener);
            }
        }

        /// <summary>
        /// Controls.Find searches child controls recursively, and an unknown name throws at [0].
        /// </summary>
        private static void Click(Control form, string button) => ((Button)form.Controls.Find(button, true)[0]).PerformClick();

        /// <summary>
        /// These combos hold DictionaryEntry items, and Value is the number the tests compare with
        /// register fields.
        /// </summary>
        private static int ComboValue(Session s, ComboBox combo) => s.Ui(() => (int)((DictionaryEntry)combo.SelectedItem).Value);

        private static void WriteRegister(Session s, RegisterAccessForm form, int address, int data) =>
            s.Ui(() => { form.numAdressRegAccess.Value = address; form.numDataRegAccess.Value = data; Click(form, "btnWrite"); });

        /// <summary>Types a value into a grid cell as the user does.</summary>
        private static void Edit(Session s, Binary_view view, int row, string text) => s.Ui(() =>
        {
            DataGridView grid = view.dataGridView1;
            // Column 2 is the hex value column. Setting CurrentCell, then BeginEdit and EndEdit,
            // commits the text the way a typed edit would.
            grid.CurrentCell = grid.Rows[row].Cells[2];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        });

        private static Binary_view OpenNvmView(Session s)
        {
            s.Ui(() => s.Field<ToolStripMenuItem>("nvmregisterToolStripMenuItem").PerformClick());
            var view = s.Field<Binary_view>("_objNvmRegisterView");
            Session.Until(() => s.Ui(() => view.Visible));
            return view;
        }

        /// <summary>Opens the CRC window from the menu and returns stored and calculated CRC, then closes it.</summary>
        private static string[] Crc(Session s)
        {
            s.Ui(() => s.Field<ToolStripMenuItem>("checkcrcToolStripMenuItem").PerformClick());
            var crc = s.Field<CRCCheck>("_objCrcCheck");
            Session.Until(() => s.Ui(() => crc.Visible));
            string[] values = s.Ui(() => new[] { "txtCRCStored", "txtCRCCalculated" }.Select(n => crc.Controls.Find(n, true)[0].Text).ToArray());
            // The window is closed before returning, so each call opens it again from the menu.
            s.Ui(() => crc.Close());
            return values;
        }

        /// <summary>The chip's gain trim, read behind its unlock sequence.</summary>
        private static int ChipGain()
        {
            // The three commands go to 0x7E before 0x90 is written to 0x7F. Writing 0 to 0x7F
            // after the read leaves later register accesses with it cleared.
            foreach (byte cmd in new byte[] { 0x37, 0x9A, 0xC0 })
            {
                CBoard.WriteRegister(0x7E, cmd);
            }
            CBoard.WriteRegister(0x7F, 0x90);
            int gain = CBoard.ReadRegister(0x0B);
            CBoard.WriteRegister(0x7F, 0);
            return gain;
        }
    }
}
