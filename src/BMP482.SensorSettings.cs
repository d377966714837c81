/*
 * Holds the settings-panel handlers of a pressure sensor view that drives either of two register
 * models, BAP580MMP when _bmp580Enabled is set and BAP482MMP otherwise, each handler writing to
 * the device only while bTransmit is set. After most writes the handlers either run a lookup-table
 * check on the selected ODR (non-580) or bracket a register read with short waits (580), both
 * gated by UILoad so that resets can suppress them. PopulateDictionary must run before any ODR
 * check, because CheckODRConfigurationError indexes the _configurationList it builds. The export
 * methods emit a header pair and then data rows whose columns must stay aligned with FrameHeader's
 * unit columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BaseMasterView;
using BSTBoard;
using BSTMVDLLInterface;
using BSTProtocol;
using BSTSensors;
using BSTUserControlLib;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace BMP482
{
    public partial class BMP482 : BaseSensorView, IMVDLLPlugin
    {
        #region Events

        /// <summary>
        /// This event occurs when user select an item from power mode
        /// combobox and changes power mode of bmp482
        /// </summary>
        private void CmbPowerMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item is a DictionaryEntry whose Value is the mode code, not the list position;
            // the switch below branches on that code.
            DictionaryEntry entry = (DictionaryEntry)cmbPowerMode.Items[cmbPowerMode.SelectedIndex];
            int value = (int)entry.Value;
            bool blDisableODR = false;
            bool blTrig = false;
            byte pwrValue = 0;
            byte odrValue = 0;

            // Cleared first so it holds only the ODR and trigger pair written by this call, or
            // stays empty when bTransmit is false.
            _powerModeValues.Clear();

            _modeSwitch = false;
            switch (value)
            {
                // Mode code 0 stops streaming and the start button for both sensors; for the
                // non-580 sensor it also leaves trigger off and ODR 0, the defaults written below.
                case 0:
                    {
                        blDisableODR = false;
                        if (_bmp580Enabled)
                        {
                            pwrValue = 0;
                        }
                        else
                        {
                            blTrig = false;
                            odrValue = 0;
                        }

                        HandleStreamingData(false, false);
                        Host.EnableStartStreamingButton(false);
                        ButtonColor(btnForceMeasurement, false);
                        cmbPowerMode.Enabled = true;

                        // The CRC menu item is shown for the non-580 sensor in codes 0, 1 and 2
                        // and is not touched in the 580 branch.
                        if (!_bmp580Enabled)
                        {
                            CrcVisibilityFunction(true);
                        }


                        break;
                    }
                // Code 1 on the non-580 sensor turns the trigger on with ODR 0, highlights the
                // single-sample button, forces the default sampling rate and locks the ODR
                // controls through blDisableODR.
                case 1:
                    {
                        if (_bmp580Enabled)
                        {
                            pwrValue = 0x01;
                            blDisableODR = false;
                        }
                        else
                        {
                            blTrig = true;
                            odrValue = 0;
                            blDisableODR = true; //Disabled
                            ButtonColor(btnForceMeasurement, true);
                            rdbtnDefaultSamplingRate.Checked = true;
                            Host.EnableStartStreamingButton(false);
                            CrcVisibilityFunction(true);
                        }
                        break;
                    }
                // Code 2 locks ODR selection on the 580 sensor and stops streaming, while on the
                // non-580 sensor it writes trigger on with ODR code 0x05 and enables the start
                // button.
                case 2:
                    {
                        if (_bmp580Enabled)
                        {
                            pwrValue = 2;
                            // Disables normal mode odr combo changes even after software reset.It is because after software reset the combobox items will be loaded properly. 
                            blDisableODR = true;
                            rdbtnDefaultSamplingRate.Checked = true;

                            HandleStreamingData(false, false);
                            Host.EnableStartStreamingButton(false);
                        }
                        else
                        {
                            blTrig = true;
                            odrValue = 0x05;
                            blDisableODR = false;
                            Host.EnableStartStreamingButton(true);

                            ButtonColor(btnForceMeasurement, false);
                            CrcVisibilityFunction(true);
                        }

                        break;
                    }
                // Code 3 exists only for the 580 sensor; on the other sensor no case field
                // changes, so the default pair of ODR 0 and trigger off is written below.
                case 3:
                    {
                        if (_bmp580Enabled)
                        {
                            pwrValue = 0x03;
                            blDisableODR = false;
                        }

                        break;
                    }
            }

            if (_bmp580Enabled)
            {
                if (bTransmit)
                {
                    // The power mode value reaches the 580 register model here only; pwrValue
                    // keeps 0 for any code the switch does not set.
                    objBMP380Sensor.ObjBAP380.BAP580MMP.Powermode = pwrValue;

                    // Join on the current thread blocks the UI thread for 500 ms, so this handler
                    // returns only after the write has had that delay.
                    System.Threading.Thread.CurrentThread.Join(500);

                    // When code 1 is applied outside a reset, a sample is taken right away so the
                    // plotter reflects the new settings, followed by a one-second wait.
                    if (UILoad && value == 1)
                    {
                        GetOneSampleForPlotterSettingsUpdate();
                        System.Threading.Thread.CurrentThread.Join(1000);
                    }
                }
            }
            else
            {
                if (bTransmit)
                {
                    // ODR is written before the trigger flag, with 500 ms pauses after each, so
                    // the trigger change always follows the new ODR.
                    objBMP380Sensor.ObjBAP380.BAP482MMP.EventRaise = true;
                    objBMP380Sensor.ObjBAP380.BAP482MMP.Odr = odrValue;

                    System.Threading.Thread.CurrentThread.Join(500);
                    objBMP380Sensor.ObjBAP380.BAP482MMP.Trig = blTrig;

                    System.Threading.Thread.CurrentThread.Join(500);

                    // The sample is taken only once per _firstSampleRead arming and only on code
                    // 2; the flag is cleared afterwards so later switches into code 2 skip it.
                    if (_firstSampleRead && value == 2)
                    {
                        GetOneSampleForPlotterSettingsUpdate();
                        System.Threading.Thread.CurrentThread.Join(1000);
                        _firstSampleRead = false;
                    }
                    _powerModeValues.Add(odrValue);
                    _powerModeValues.Add(blTrig);
                }
            }


            if (!_bmp580Enabled)
            {
                if (UILoad)
                {
                    // Passes list positions, not the DictionaryEntry values, which is the form
                    // CheckODRConfigurationError expects.
                    CheckODRConfigurationError(cmbPowerMode.SelectedIndex, cmbOverSamplingTemperature.SelectedIndex, cmbOversamplingPressure.SelectedIndex);
                }

                // Receives the mode code: code 2 sets the enable flag to false, codes 0, 1 and 3
                // set it to true.
                EnableNVMAndLoadSaveSettings(value);
            }
            else
            {
                if (UILoad)
                {
                    // The AllowIndexToUpdateAgain flag is raised only around this read and 100 ms
                    // wait, then lowered again, so the window applies to this read alone.
                    objBMP380Sensor.ObjBAP380.BAP580MMP.AllowIndexToUpdateAgain = true;
                    objBMP380Sensor.ObjBAP380.Read(0x38);
                    System.Threading.Thread.CurrentThread.Join(100);
                    objBMP380Sensor.ObjBAP380.BAP580MMP.AllowIndexToUpdateAgain = false;
                }
            }

            // ODR combo and custom-rate radio share one lock; for example non-580 code 1 sets
            // blDisableODR true and disables both.
            cmbODR.Enabled = !blDisableODR;
            rdbtnCustomSamplingRate.Enabled = !blDisableODR;

        }

        /// <summary>
        /// Shows and enables, or hides and disables, the CRC check menu item together so it is
        /// never visible yet inactive or the reverse.
        /// </summary>
        private void CrcVisibilityFunction(bool enable)
        {
            checkcrcToolStripMenuItem.Visible = enable;
            checkcrcToolStripMenuItem.Enabled = enable;
        }

        /// <summary>
        /// This event occurs when user selects either default sampling rate 
        /// or custom sampling rate
        /// </summary>
        private void RdbtnCustomSamplingRate_CheckedChanged(object sender, EventArgs e)
        {
            // The sampling-rate text box is editable only while the default-rate radio is
            // unchecked; this handler runs on either radio's change.
            if (rdbtnDefaultSamplingRate.Checked)
            {
                txtDefaultSamplingRate.Enabled = false;

            }
            else
            {
                txtDefaultSamplingRate.Enabled = true;

            }

        }

        /// <summary>
        /// This event occurs when user change a combobox item and changes
        /// oversampling settings of temperature measurement data for bmp482
        /// </summary>
        private void cmbOverSamplingTemperature_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The DictionaryEntry value is cast to byte before the write, so the combo values must
            // fit in 0 to 255.
            DictionaryEntry entry = (DictionaryEntry)cmbOverSamplingTemperature.Items[cmbOverSamplingTemperature.SelectedIndex];
            int value = (int)entry.Value;

            // The value goes to Osr_t on the 580 model or OvsT on the other model, and only while
            // bTransmit is set.
            if (_bmp580Enabled)
            {
                if (bTransmit)
                {
                    objBMP380Sensor.ObjBAP380.BAP580MMP.Osr_t = (byte)value;
                }

            }
            else
            {
                if (bTransmit)
                {
                    objBMP380Sensor.ObjBAP380.BAP482MMP.OvsT = (byte)value;
                }
            }
            if (!_bmp580Enabled)
            {
                if (UILoad)
                {
                    // Rechecks the ODR limit because the oversampling index is one of the two keys
                    // of the limit table.
                    CheckODRConfigurationError(cmbPowerMode.SelectedIndex, cmbOverSamplingTemperature.SelectedIndex, cmbOversamplingPressure.SelectedIndex);
                }
            }
            else
            {
                if (UILoad)
                {
                    // The 580 path re-reads register 0x38 and waits 100 ms instead of checking the
                    // table; unlike the power mode and pressure handlers it does not raise
                    // AllowIndexToUpdateAgain.
                    objBMP380Sensor.ObjBAP380.Read(0x38);
                    System.Threading.Thread.CurrentThread.Join(100);
                }
            }
        }


        private void cmbOversamplingPressure_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the temperature oversampling handler for pressure, writing Osr_p or OvsP.
            DictionaryEntry entry = (DictionaryEntry)cmbOversamplingPressure.Items[cmbOversamplingPressure.SelectedIndex];
            int value = (int)entry.Value;
            if (_bmp580Enabled)
            {
                if (bTransmit)
                {
                    objBMP380Sensor.ObjBAP380.BAP580MMP.Osr_p = (byte)value;
                }

            }
            else
            {
                if (bTransmit)
                {
                    objBMP380Sensor.ObjBAP380.BAP482MMP.OvsP = (byte)value;
                }
            }

            if (!_bmp580Enabled)
            {
                if (UILoad)
                {
                    // Pressure oversampling index is the outer key of the limit table, so a change
                    // here can flip the error status as well.
                    CheckODRConfigurationError(cmbPowerMode.SelectedIndex, cmbOverSamplingTemperature.SelectedIndex, cmbOversamplingPressure.SelectedIndex);
                }
            }
            else
            {

                if (UILoad)
                {
                    objBMP380Sensor.ObjBAP380.Read(0x38);
                    System.Threading.Thread.CurrentThread.Join(100);
                }
            }

        }

        /// <summary>
        /// This event occurs user clicks on chkPressuredataEnable
        /// check box and changes pressure data enable parameter 
        /// of bmp482
        /// </summary>
        /// <seealso cref="T:System.EventHandler"/>
        private void ChkPressureEnable_CheckedChanged(object sender, EventArgs e)
        {
            // PressureEnableCheck is the text placed into the export meta header.
            if (chkPressureEnable.Checked)
            {
                PressureEnableCheck = "Enabled";
            }
            else
            {
                PressureEnableCheck = "Disabled";
            }

            if (_bmp580Enabled)
            {
                if (bTransmit)
                {
                    objBMP380Sensor.ObjBAP380.BAP580MMP.Pressure_en = chkPressureEnable.Checked;
                }

            }
            else
            {
                // The streaming layer's compensation flag is set to the inverse of the checkbox
                // even when bTransmit is false, so it always tracks the UI.
                objBMP380Sensor.ObjBAP380.PressureStreaming.InternalPressureCompensationNeeded = !chkPressureEnable.Checked;
                if (bTransmit)
                {
                    objBMP380Sensor.ObjBAP380.BAP482MMP.CompPEn = chkPressureEnable.Checked;
                }
            }
            if (!_bmp580Enabled)
            {
                // The non-580 check reads CompPEn and CompTEn back from the register model, not
                // from the checkboxes.
                CheckConfiguration();
            }

            // Same flag-raised read of register 0x38 as in the power mode handler, used only for
            // the 580 sensor outside a reset.
            if (_bmp580Enabled && UILoad)
            {
                objBMP380Sensor.ObjBAP380.BAP580MMP.AllowIndexToUpdateAgain = true;
                objBMP380Sensor.ObjBAP380.Read(0x38);
                System.Threading.Thread.CurrentThread.Join(100);
                objBMP380Sensor.ObjBAP380.BAP580MMP.AllowIndexToUpdateAgain = false;
            }
        }

        /// <summary>
        /// This event occurs when user changes Temperature enable/disable 
        /// check box and changes Temperature data enable parameter
        /// of bmp482
        /// </summary>
        /// <seealso cref="T:System.EventHandler"/>
        private void ChkTemperatureEnable_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the pressure handler, this one has no 580 branch and always targets the
            // BAP482MMP model and CheckConfiguration.
            if (chkTemperatureEnable.Checked)
            {
                TempenableCheck = "Enabled";
            }
            else
            {
                TempenableCheck = "Disabled";
            }
            // As with pressure, the streaming compensation flag is the inverse of the checkbox and
            // is set regardless of bTransmit.
            objBMP380Sensor.ObjBAP380.PressureStreaming.TemperatureCompensationNeeded = !chkTemperatureEnable.Checked;
            if (bTransmit)
            {
                objBMP380Sensor.ObjBAP380.BAP482MMP.CompTEn = chkTemperatureEnable.Checked;
            }
            CheckConfiguration();

        }
        /// <summary>
        /// This method shows an error when pressure measurement is disabled 
        /// when temperature measurement is enabled 
        /// </summary>
        private void CheckConfiguration()
        {
            // Warns only in the one case where temperature compensation is on and pressure
            // compensation is off; every other pair passes silently.
            if (!objBMP380Sensor.ObjBAP380.BAP482MMP.CompPEn && objBMP380Sensor.ObjBAP380.BAP482MMP.CompTEn)
            {
                //Dispaly the error message to enable the internal pressure compensation
                MessageBox.Show("Please enable internal pressure compensation to get valid pressure data.", "Invalid configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Checks for ODR configuration error.
        /// </summary>
        /// <param name="powermode">The powermode.</param>
        /// <param name="osrs_t">The osrs_t.</param>
        /// <param name="osrs_p">The osrs_p.</param>
        private void CheckODRConfigurationError(int powermode, int osrs_t, int osrs_p)
        {
            // A negative index means no selection and skips the check entirely; the same holds for
            // the two oversampling indices below.
            if (powermode >= 0)
            {
                // Indices 1 and 2 are shifted down to 0 and 1, so index 0 and 1 both use the force
                // table at list position 0 and index 2 uses the free-running table at position 1.
                if ((powermode == 1) || (powermode == 2))
                {
                    powermode--;
                }

                // Any power mode index above 2 would address a list position that
                // PopulateDictionary never creates.
                Dictionary<int, Dictionary<int, int>> dic = _configurationList[powermode];
                if (osrs_p >= 0)
                {
                    // Pressure oversampling index is the outer key and must be one of 0 to 5.
                    Dictionary<int, int> keyvalue = dic[osrs_p];
                    int datarate = 0;
                    // The loop is a keyed lookup of osrs_t; if it is not a key, nothing is set and
                    // the error status keeps its previous value.
                    foreach (int i in keyvalue.Keys)
                    {
                        if (osrs_t >= 0)
                        {
                            if (i == osrs_t)
                            {
                                datarate = keyvalue[i];
                                // Example: index 2 becomes table 1, osrs_p 3 and osrs_t 1 give
                                // limit 10; an ODR entry value of 12 exceeds it, so the status is
                                // false and the start button is disabled.
                                if (((int)((DictionaryEntry)cmbODR.Items[cmbODR.SelectedIndex]).Value) <= datarate)
                                {
                                    SetUpdateErrorStatus = true;
                                    // After the decrement, 1 means the free-running table, so the
                                    // start button is toggled only for that mode.
                                    if (powermode == 1)
                                    {
                                        Host.EnableStartStreamingButton(true);
                                    }
                                }
                                else
                                {
                                    SetUpdateErrorStatus = false;
                                    if (powermode == 1)
                                    {
                                        Host.EnableStartStreamingButton(false);
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Given -1 or code 2 the flag is false; any other code sets it true, and the same flag
        /// drives both the NVM controls and the load/save menu items.
        /// </summary>
        private void EnableNVMAndLoadSaveSettings(int powermode)
        {
            bool enable = false;
            if (powermode != -1)
            {
                if (powermode == 2) { enable = false; }
                else { enable = true; }
            }

            // When the NVM view exists its buttons take the flag, otherwise only the menu item
            // that opens it is changed.
            if (_objNvmRegisterView != null)
            {
                _objNvmRegisterView.DisableReadButton = enable;
                _objNvmRegisterView.DisableWriteButton = enable;
            }
            else
            {
                nvmregisterToolStripMenuItem.Enabled = enable;
            }
            // LoadSaveRequired(true) is called on every path, independent of the flag.
            Host.LoadSaveRequired(true);
            Host.DisableLoadAndSaveSettingsMenuItems(enable);
        }

        /// <summary>
        /// Populates the dictionary.
        /// </summary>
        private void PopulateDictionary()
        {
            // Both tables must exist before the list is built, since the list holds the references
            // present at this moment.
            PopulateForceModeConfigDictionary();
            PopulateNormalModeConfigDictionary();
            // List order is fixed: position 0 is the force table and position 1 the free-running
            // table, matching the index shift in CheckODRConfigurationError.
            _configurationList = new List<Dictionary<int, Dictionary<int, int>>>() { _dictForceMode, _dictFreeRunningMode };
        }

        /// <summary>
        /// Outer key is the pressure oversampling index and inner key the temperature oversampling
        /// index; each value is the limit the selected ODR entry value is compared against.
        /// </summary>
        private void PopulateForceModeConfigDictionary()
        {
            _dictForceMode = new Dictionary<int, Dictionary<int, int>>()
            {
                {0x00, new Dictionary<int, int>(){{0x00,12},{0x01,11},{0x02,10},{0x03,10},{0x04,9},{0x05,8} } },
                {0x01, new Dictionary<int, int>(){{0x00,11},{0x01,11},{0x02,10},{0x03,9},{0x04,9},{0x05,8} } },
                {0x02, new Dictionary<int, int>(){{0x00,10},{0x01,10},{0x02,10},{0x03,9},{0x04,9},{0x05,8} } },
                {0x03, new Dictionary<int, int>(){{0x00,10},{0x01,9},{0x02,9},{0x03,9},{0x04,8},{0x05,8} } },
                {0x04, new Dictionary<int, int>(){{0x00,9},{0x01,9},{0x02,9},{0x03,8},{0x04,8},{0x05,7} } },
                {0x05, new Dictionary<int, int>(){{0x00,8},{0x01,8},{0x02,8},{0x03,8},{0x04,7},{0x05,7} } },
            };
        }

        /// <summary>
        /// Same layout as the force table; the two differ only at pressure 1 with temperature 3 and
        /// at pressure 3 with temperature 1, where this table holds 10 instead of 9.
        /// </summary>
        private void PopulateNormalModeConfigDictionary()
        {
            _dictFreeRunningMode = new Dictionary<int, Dictionary<int, int>>()
            {
                {0x00, new Dictionary<int, int>(){{0x00,12},{0x01,11},{0x02,10},{0x03,10},{0x04,9},{0x05,8} } },
                {0x01, new Dictionary<int, int>(){{0x00,11},{0x01,11},{0x02,10},{0x03,10},{0x04,9},{0x05,8} } },
                {0x02, new Dictionary<int, int>(){{0x00,10},{0x01,10},{0x02,10},{0x03,9},{0x04,9},{0x05,8} } },
                {0x03, new Dictionary<int, int>(){{0x00,10},{0x01,10},{0x02,9},{0x03,9},{0x04,8},{0x05,8} } },
                {0x04, new Dictionary<int, int>(){{0x00,9},{0x01,9},{0x02,9},{0x03,8},{0x04,8},{0x05,7} } },
                {0x05, new Dictionary<int, int>(){{0x00,8},{0x01,8},{0x02,8},{0x03,8},{0x04,7},{0x05,7} } },
            };

        }

        /// <summary>
        /// Initials the radiobutton settings.
        /// </summary>
        private void InitialComboBoxSettings()
        {
            // Mode is used directly as an index into the plotter mode items, so the enum value
            // must match the item order.
            Mode = (byte)enmMode.Altimeter;
            objPressurePlotter.Plottermode.Items[Mode].Checked = true;
            if (!_bmp580Enabled)
            {
                // Interrupts are disabled here only for the non-580 sensor.
                DisableInterrupts();
            }
            PressurePlotterModeIndex();


            // Unit combos are set from the stored unit fields, which fires their change handlers;
            // the reference altitude combo is always reset to its first item.
            cmbAbsoluteAltitude.SelectedIndex = AltitudeUnit;
            cmbAbsolutePressure.SelectedIndex = AbsolutePressureUnit;
            cmbSeaLevelPressure.SelectedIndex = SeaLevelPressureUnit;
            cmbAbsoluteTemperature.SelectedIndex = TemperatureUnit;
            _objCalibration.userControlCalibration.cmbReferenceAltitude.SelectedIndex = 0;
            _objCalibration.userControlCalibration.cmbReferenceSeaLevelPressure.SelectedIndex = SeaLevelPressureUnit;

        }

        /// <summary>
        /// Gets the header for the data exporting.
        /// </summary>
        /// <returns></returns>
        private string[] GetHeaderforDataexport()
        {
            // The plotter mode text is taken from the first checked item and stays empty if none
            // is checked.
            string checkedplottermode = string.Empty;
            string strMetaHeader = string.Empty;
            List<string> ExportDataHeader;
            foreach (BarItem menuItem in objPressurePlotter.Plottermode.Items)
            {
                if (menuItem.Checked)
                {
                    checkedplottermode = menuItem.Text;
                    break;

                }
            }
            ExportDataHeader = new List<string>();
            // The 580 meta header omits the temperature compensation field, so it carries six
            // settings instead of seven.
            if (_bmp580Enabled)
            {
                strMetaHeader = string.Format(
                "# Plotter Mode - {0}" + CharacterDelimiter
                + "Power Mode - {1}" + CharacterDelimiter
                + "ODR - {2}" + CharacterDelimiter
                + "Internal pressure compensation - {3}" + CharacterDelimiter
                + "Pressure oversampling settings - {4}" + CharacterDelimiter
                + "Temperature oversampling settings - {5}", checkedplottermode, cmbPowerMode.Text, cmbODR.Text, PressureEnableCheck, cmbOversamplingPressure.Text, cmbOverSamplingTemperature.Text);
            }
            else
            {
                strMetaHeader = string.Format(
                  "# Plotter Mode - {0}" + CharacterDelimiter
                  + "Power Mode - {1}" + CharacterDelimiter
                  + "ODR - {2}" + CharacterDelimiter
                  + "Internal pressure compensation - {3}" + CharacterDelimiter
                  + "Internal temperature compensation  - {4}" + CharacterDelimiter
                  + "Pressure oversampling settings - {5}" + CharacterDelimiter
                  + "Temperature oversampling settings - {6}", checkedplottermode, cmbPowerMode.Text, cmbODR.Text, PressureEnableCheck, TempenableCheck, cmbOversamplingPressure.Text, cmbOverSamplingTemperature.Text);
            }
            // The first returned line describes settings; the second, built next, names the
            // columns.
            ExportDataHeader.Add(strMetaHeader);
            if (_bmp580Enabled)
            {
                strMetaHeader =
               String.Format("# system_time_ns" +
                                CharacterDelimiter + "temperature_msb" +
                                CharacterDelimiter + "temperature_lsb" +
                                CharacterDelimiter + "temperature_xlsb" +
                                CharacterDelimiter + "pressure_msb" +
                                CharacterDelimiter + "pressure_lsb" +
                                CharacterDelimiter + "pressure_xlsb" +
                                 CharacterDelimiter);
            }
            else
            {
                // Only the non-580 header adds pressure_raw and temperature_raw, matching the two
                // raw values GetDataforDataexport appends for that sensor.
                strMetaHeader =
          String.Format("# system_time_ns" +
                           CharacterDelimiter + "temperature_msb" +
                           CharacterDelimiter + "temperature_lsb" +
                           CharacterDelimiter + "temperature_xlsb" +
                           CharacterDelimiter + "pressure_msb" +
                           CharacterDelimiter + "pressure_lsb" +
                           CharacterDelimiter + "pressure_xlsb" +
                        CharacterDelimiter + "pressure_raw" + CharacterDelimiter
                        + "temperature_raw" + CharacterDelimiter);
            }

            // FrameHeader appends the unit and interrupt columns that follow the raw bytes, so
            // both methods must add columns in the same order.
            strMetaHeader = strMetaHeader + FrameHeader();
            ExportDataHeader.Add(strMetaHeader);
            return ExportDataHeader.ToArray();
        }
        /// <summary>
        /// Gets the data for data exporting.
        /// </summary>
        /// <returns></returns>
        private string[] GetDataforDataexport()
        {
            // The X2 format writes each byte as two uppercase hex digits, for example a byte of 10
            // becomes 0x0A.
            string strHexFormatTwoDigits = "{0,2:X2}";
            List<string> exportData = new List<string>();
            exportData.Add("0x" + ((string.Format(strHexFormatTwoDigits, objPressureTempData.TempMSB))));
            exportData.Add("0x" + ((string.Format(strHexFormatTwoDigits, objPressureTempData.TempLSB))));
            exportData.Add("0x" + ((string.Format(strHexFormatTwoDigits, objPressureTempData.TempXLSB))));
            exportData.Add("0x" + ((string.Format(strHexFormatTwoDigits, objPressureTempData.PressureMSB))));
            exportData.Add("0x" + ((string.Format(strHexFormatTwoDigits, objPressureTempData.PressureLSB))));
            exportData.Add("0x" + ((string.Format(strHexFormatTwoDigits, objPressureTempData.PressureXLSB))));
            if (!_bmp580Enabled)
            {
                // Raw uncompensated values are added only for the non-580 sensor, lining up with
                // the extra header columns.
                exportData.Add((objPressureTempData.UnCompensatedPressure).ToString());
                exportData.Add((objPressureTempData.UnCompensatedTemperature).ToString());
            }
            // Outside manometer mode four values are written: altitude, absolute pressure,
            // sea-level pressure and temperature.
            if (Mode != (byte)enmMode.Manometer)
            {
                if (_bmp580Enabled)
                {
                    // When the pressure source is off, three empty strings keep the row at the
                    // same column count as the header.
                    if (objBMP380Sensor.ObjBAP380.BAP580MMP.Pressure_en)
                    {
                        exportData.Add(currentAltitude);
                        exportData.Add(currentAbsolutePressure);
                        exportData.Add(currentSeaLevelPressure);
                    }
                    else
                    {

                        exportData.Add(string.Empty);
                        exportData.Add(string.Empty);
                        exportData.Add(string.Empty);

                    }
                }
                else
                {
                    // BMP486Enabled bypasses the compensation check and always writes the values.
                    if (BMP486Enabled)
                    {
                        exportData.Add(currentAltitude);
                        exportData.Add(currentAbsolutePressure);
                        exportData.Add(currentSeaLevelPressure);
                    }
                    else
                    {
                        if (objBMP380Sensor.ObjBAP380.BAP482MMP.CompPEn)
                        {
                            exportData.Add(currentAltitude);
                            exportData.Add(currentAbsolutePressure);
                            exportData.Add(currentSeaLevelPressure);
                        }
                        else
                        {

                            exportData.Add(string.Empty);
                            exportData.Add(string.Empty);
                            exportData.Add(string.Empty);
                        }
                    }
                }
                // Temperature is blanked only on the non-580, non-486 path when CompTEn is off.
                if (_bmp580Enabled)
                {
                    exportData.Add(currentTemperature);
                }
                else
                {
                    if (BMP486Enabled)
                    {
                        exportData.Add(currentTemperature);
                    }
                    else
                    {
                        if (objBMP380Sensor.ObjBAP380.BAP482MMP.CompTEn)
                        {
                            exportData.Add(currentTemperature);
                        }
                        else
                        {

                            exportData.Add(string.Empty);
                        }
                    }
                }

            }
            else
            {
                // Manometer mode writes just absolute pressure and temperature, matching
                // FrameHeader's two manometer columns.
                LogManometerData(exportData);
            }
            // Interrupt columns always come last in the row, as they do in the header.
            LogInterruptsData(exportData);
            return exportData.ToArray();
        }
        /// <summary>
        /// Logs the data related to absolute pressure 
        /// and temperature readings of bmp482
        /// </summary>
        /// <param name="data">data container</param>
        /// <returns></returns>
        public List<string> LogManometerData(List<string> data)
        {
            // Pressure follows the same rule as in GetDataforDataexport: blank when the active
            // sensor's pressure source is off, except that BMP486Enabled always writes it.
            if (_bmp580Enabled)
            {
                if (objBMP380Sensor.ObjBAP380.BAP580MMP.Pressure_en)
                {
                    data.Add(currentAbsolutePressure);

                }
                else
                {
                    data.Add(string.Empty);
                }
            }
            else
            {
                if (BMP486Enabled)
                {
                    data.Add(currentAbsolutePressure);
                }
                else
                {
                    if (objBMP380Sensor.ObjBAP380.BAP482MMP.CompPEn)
                    {
                        data.Add(currentAbsolutePressure);
                    }
                    else
                    {

                        data.Add(string.Empty);
                    }
                }
            }
            // For the 580 sensor temperature is always written; only the non-580, non-486 path can
            // leave it blank.
            if (_bmp580Enabled)
            {
                data.Add(currentTemperature);
            }
            else
            {
                if (BMP486Enabled)
                {
                    data.Add(currentTemperature);
                }
                else
                {
                    if (objBMP380Sensor.ObjBAP380.BAP482MMP.CompTEn)
                    {
                        data.Add(currentTemperature);
                    }
                    else
                    {
                        data.Add(string.Empty);
                    }
                }
            }
            // Returns the same list it was given, after appending to it in place.
            return data;
        }

        /// <summary>
        /// Logs the data related to hardware ,data ready and
        /// and pressure out of range  interrupts
        /// of bmp482
        /// </summary>
        /// <param name="data">data container</param>
        /// <returns></returns>
        public List<string> LogInterruptsData(List<string> data)
        {

            // Only the 580 sensor gets interrupt columns; for the other sensor the list is
            // returned unchanged.
            if (_bmp580Enabled) // 580 specific Interrupts
            {
                // Convert.ToByte on a bool gives 1 or 0, so each flag appears as the text 1 or 0.
                data.Add(Convert.ToString(Convert.ToByte(objBMP380Sensor.ObjBAP380.PressureStreaming.Interrupt1)));
                data.Add(Convert.ToString(Convert.ToByte(objBMP380Sensor.ObjBAP380.PressureStreaming.DataReadyInterrupt)));
                data.Add(Convert.ToString(Convert.ToByte(objBMP380Sensor.ObjBAP380.PressureStreaming.PressureOutOfRangeInterrupt)));
            }
            return data;
        }

        /// <summary>
        /// Frames the header.
        /// </summary>
        /// <returns></returns>
        private string FrameHeader()
        {
            string strheader = string.Empty;
            // Column names carry the unit name taken from the enum; the order mirrors the values
            // GetDataforDataexport writes.
            if (Mode != (byte)enmMode.Manometer)
            {
                strheader = strheader + string.Format("altitude_{0}" + CharacterDelimiter, (Enum.GetName(typeof(Altitudeunit), AltitudeUnit)));
                strheader = strheader + string.Format("pressure_{0}" + CharacterDelimiter, (Enum.GetName(typeof(Pressureunit), AbsolutePressureUnit)));
                strheader = strheader + string.Format("pressure_sea_level_{0}" + CharacterDelimiter, (Enum.GetName(typeof(Pressureunit), SeaLevelPressureUnit)));
                // Only temperature unit values 0, 1 and 2 add a temperature column; any other
                // value adds none.
                switch (TemperatureUnit)
                {
                    case 0:
                        strheader = strheader + ("temperature_deg_celsius" + CharacterDelimiter);
                        break;

                    case 1:
                        strheader = strheader + ("temperature_deg_fahrenheit" + CharacterDelimiter);
                        break;

                    case 2:
                        strheader = strheader + ("temperature_kelvin" + CharacterDelimiter);
                        break;
                }

            }
            else
            {

                // Manometer mode names just the absolute pressure and temperature columns.
                strheader = strheader + string.Format("pressure_{0}" + CharacterDelimiter, (Enum.GetName(typeof(Pressureunit), AbsolutePressureUnit)));
                switch (TemperatureUnit)
                {
                    case 0:
                        strheader = strheader + ("temperature_deg_celsius" + CharacterDelimiter);
                        break;

                    case 1:
                        strheader = strheader + ("temperature_deg_fahrenheit" + CharacterDelimiter);
                        break;

                    case 2:
                        strheader = strheader + ("temperature_kelvin" + CharacterDelimiter);
                        break;
                }

            }
            // Interrupt column names are added only for the 580 sensor, matching
            // LogInterruptsData.
            if (_bmp580Enabled)
            {
                strheader = strheader + string.Format
                        ("hardware_interrupt"
                        + CharacterDelimiter
                        + "dataready_interrupt"
                        + CharacterDelimiter
                        + "pressure_out_of_range_interrupt"
                        + CharacterDelimiter);
            }
            return strheader;
        }

        /// <summary>
        /// This event occurs user changes ODR value changes ODR value
        /// of bmp482
        /// </summary>
        private void CmbODR_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The ODR entry value selects both the displayed sampling rate and the byte written to
            // the register.
            DictionaryEntry entry = (DictionaryEntry)cmbODR.Items[cmbODR.SelectedIndex];
            int value = (int)entry.Value;

            if (_bmp580Enabled)
            {
                // The sampling-rate text changes only when the value is a key in the 580 rate
                // table; otherwise it keeps its previous text.
                if (_dictBMP580ODRValues.ContainsKey(value))
                {
                    txtDefaultSamplingRate.Text = _dictBMP580ODRValues[value].ToString();

                }
                if (bTransmit)
                {
                    objBMP380Sensor.ObjBAP380.BAP580MMP.Odr = (byte)value;
                }
            }
            else
            {

                // Non-580 sensor uses its own rate table with the same keep-previous behavior on a
                // missing key.
                if (_dictODRValues.ContainsKey(value))
                {
                    txtDefaultSamplingRate.Text = _dictODRValues[value].ToString();

                }
                if (bTransmit)
                {
                    objBMP380Sensor.ObjBAP380.BAP482MMP.Odr = (byte)value;
                }
            }


            if (!_bmp580Enabled)
            {
                if (UILoad)
                {
                    // A new ODR is checked against the limit table for the current power mode and
                    // oversampling pair.
                    CheckODRConfigurationError(cmbPowerMode.SelectedIndex, cmbOverSamplingTemperature.SelectedIndex, cmbOversamplingPressure.SelectedIndex);
                }
            }
            else
            {

                if (UILoad)
                {
                    // The 580 path instead re-reads register 0x38 and waits 100 ms, only outside a
                    // reset.
                    objBMP380Sensor.ObjBAP380.Read(0x38);
                    System.Threading.Thread.CurrentThread.Join(100);
                }
            }


        }

        private void btnSoftreset_Click(object sender, EventArgs e)
        {

            // UILoad is cleared during the reset so that any of the handlers above that run
            // meanwhile skip their UILoad-gated checks and reads.
            Cursor = Cursors.WaitCursor;
            UILoad = false;

            ResetSensor();
            UILoad = true;
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// This event occurs when user clicks 'Display One Sample' button
        /// and display one pressure and temperature data of bmp482
        /// </summary>

        private void btnForceMeasurement_Click(object sender, EventArgs e)
        {
            // The 580 sensor takes one sample after power mode 0x02 is written; the other sensor
            // after ODR 0 and trigger on, the same pair power mode code 1 writes.
            if (_bmp580Enabled)
            {
                objBMP380Sensor.ObjBAP380.BAP580MMP.Powermode = 0x02;
                GetOneSampleForPlotterSettingsUpdate();
            }
            else
            {
                objBMP380Sensor.ObjBAP380.BAP482MMP.Odr = 0x00;
                objBMP380Sensor.ObjBAP380.BAP482MMP.Trig = true;
                GetOneSampleForPlotterSettingsUpdate();
            }
        }
        private void BtnPOReset_Click(object sender, EventArgs e)
        {
            // UILoad is cleared only around PowerOnReset itself; the waits and reads after it run
            // with UILoad set again.
            UILoad = false;
            PowerOnReset();
            UILoad = true;

            System.Threading.Thread.CurrentThread.Join(1000);
            // Over SPI the binary view is read and one byte from register 0x7E is read in burst
            // mode, with waits of one second and 100 ms.
            if (objBMP380Sensor.SensorInterface == ESensorInterface.SPI)
            {
                ReadBinaryViewdata();
                System.Threading.Thread.CurrentThread.Join(1000);
                objBMP380Sensor.ObjBAP380.ReadBytes(0x7E, 1,
                    EWriteMode.Burst);
                System.Threading.Thread.CurrentThread.Join(100);
            }

            if (_bmp580Enabled)
            {
                // For the 580 sensor the interrupt configuration register is written with 0x3B
                // after the reset, then 100 ms wait.
                objBMP380Sensor.ObjBAP380.Write((byte)enmRegister.INT_CONFIG, 0x3B);
                System.Threading.Thread.CurrentThread.Join(100);
            }


        }

        #endregion


        #region View Control
        private void defaultViewtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetDefaultViewAlignment();
        }

        private void generalSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu check mark and the dock panel visibility are toggled together, so the check
            // mark always reflects the panel state.
            generalSettingsToolStripMenuItem.Checked = !generalSettingsToolStripMenuItem.Checked;
            dockingManager1.SetDockVisibility(this.panGeneralSettings, generalSettingsToolStripMenuItem.Checked);
        }
        #endregion



        #region Conversion
        /// <summary>
        /// This event occurs when user changes item from temperature unit combo box.
        /// </summary>
        private void CmbAbsoluteTemperature_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous unit is kept so that label, value and header updates run only on a real
            // change.
            byte prevunit = TemperatureUnit;
            TemperatureUnit = (byte)cmbAbsoluteTemperature.SelectedIndex;
            // The plotter update runs even when the unit is unchanged.
            UpdateTemperaturePlotter();

            if (TemperatureUnit != prevunit)
            {
                // Unit index maps straight to the label list: 0, 1 and 2 pick _temperatureUnits at
                // the same position.
                switch (TemperatureUnit)
                {
                    case 0:
                        {
                            objTemperaturePlotter.SelectedUnit(_temperatureUnits[0]);
                            break;
                        }
                    case 1:
                        {
                            objTemperaturePlotter.SelectedUnit(_temperatureUnits[1]);
                            break;
                        }
                    case 2:
                        {
                            objTemperaturePlotter.SelectedUnit(_temperatureUnits[2]);
                            break;
                        }
                }
                UpdateCurrentValues();
                UpdateGeneralSettings();
                CheckForHeaderExport();
            }


        }



        /// <summary>
        /// This event occurs when user changes item from Pressure unit combo box.
        /// </summary>
        private void CmbSeaLevelPressure_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte prevSLPunit = SeaLevelPressureUnit;
            SeaLevelPressureUnit = (byte)cmbSeaLevelPressure.SelectedIndex;

            // Sea-level pressure affects the plot only in barometer mode; in other modes just the
            // values, settings and header are refreshed.
            if (Mode == (byte)enmMode.Barometer)
            {
                // Active streaming is stopped, paused for 250 ms and restarted so it continues
                // after the unit change.
                if (blStartButtonClicked)
                {
                    HandleStreamingData(false, false);
                    System.Threading.Thread.CurrentThread.Join(250);
                    HandleStreamingData(true, false);
                }
                UpdatePressurePlotter();
                UpdateAnalogDial();
                if (SeaLevelPressureUnit != prevSLPunit)
                {
                    objPressurePlotter.UnitNames(_pressureBMUnits);
                    // The hPa and mmHg units pick the first two labels; every other unit falls to
                    // the third.
                    if (SeaLevelPressureUnit == (byte)enmBarometerUnit.hPa)
                    {
                        objPressurePlotter.SelectedUnit(_pressureBMUnits[0]);
                    }
                    else if (SeaLevelPressureUnit == (byte)enmBarometerUnit.mmHg)
                    {
                        objPressurePlotter.SelectedUnit(_pressureBMUnits[1]);
                    }
                    else
                    {
                        objPressurePlotter.SelectedUnit(_pressureBMUnits[2]);
                    }
                }
            }

            // These refreshes run on every selection, even when the unit did not change.
            UpdateCurrentValues();
            UpdateGeneralSettings();
            CheckForHeaderExport();
        }
        #endregion
    }
}
