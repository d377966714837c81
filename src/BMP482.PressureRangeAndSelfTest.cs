/*
 * Changes the sensor's pressure range, takes one reading to fill the calibration panel, and shows
 * or hides the self-test window. Range changes write the register fields with fixed blocking
 * waits, then put back the saved output rate and trigger. The single reading briefly forces
 * minimal oversampling, reads six bytes, and passes them through the stream manager as one
 * non-streaming sample. Afterwards the settings are reapplied from the current combo and checkbox
 * selections. Stored fields such as isOneSampleReceived and _initCalibrationPanelRequired keep the
 * one-time work from repeating.
 */
using BSTMVDLLInterface;
using BSTProtocol;
using BSTSensors;
using BSTUserControlLib;
using System;
using BaseMasterView;
using Syncfusion.Windows.Forms.Tools;
#pragma warning disable CS0612
namespace BMP482
{
    public partial class BMP482 : BaseSensorView, IMVDLLPlugin
    {
        private void ModifyPressureRange()
        {
            // Register writes happen only while bTransmit is set; otherwise the combo change is
            // not sent to the device.
            if (bTransmit)
            {
                // Trig is cleared before PrsHighFsEn is written and set again afterwards, with
                // Join on the current thread used as a fixed blocking delay between the writes.
                objBMP380Sensor.ObjBAP380.BAP482MMP.Trig = false;
                System.Threading.Thread.CurrentThread.Join(100);
                // Combo index 0 gives false; any other index gives true.
                objBMP380Sensor.ObjBAP380.BAP482MMP.PrsHighFsEn = Convert.ToBoolean(cmbPressureRange.SelectedIndex);
                System.Threading.Thread.CurrentThread.Join(100);
                objBMP380Sensor.ObjBAP380.BAP482MMP.Trig = true;
                System.Threading.Thread.CurrentThread.Join(1000);

                // Index 0 of _powerModeValues is put back as the output rate and index 1 as the
                // trigger, so the list needs at least two entries.
                if(_powerModeValues != null && _powerModeValues.Count > 1 && !_modeSwitch)
                {
                    objBMP380Sensor.ObjBAP380.BAP482MMP.Odr = (byte)_powerModeValues[0];
                    System.Threading.Thread.CurrentThread.Join(500);
                    objBMP380Sensor.ObjBAP380.BAP482MMP.Trig = Convert.ToBoolean(_powerModeValues[1]);
                    System.Threading.Thread.CurrentThread.Join(500);
                }
                if (!_bmp580Enabled)
                {
                    objBMP380Sensor.ObjBAP380.BAP482MMP.EventRaise = true;
                    objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP.EventRaise = true;
                }
            }
        }
        private void InitializeCalibrationWindow()
        {
            if (_initCalibrationPanelRequired)
            {
                if (!isOneSampleReceived)
                {
                    // The sample is taken only if none has been received yet, so the panel has
                    // values to start from.
                    GetonePressureSampleOnFormLoad(true);
                }
                // The flag is cleared before the panel is built, so this runs once.
                _initCalibrationPanelRequired = false;
                InitialiseCalibrationPanel();
            }
        }

        private void GetonePressureSampleOnFormLoad(bool settingsEnabled = true)
        {
            // The UI selections are read first because the register values are overwritten below
            // and later restored from these.
            int oversamplingPressure = cmbOversamplingPressure.SelectedIndex;
            int oversamplingTemperature = cmbOverSamplingTemperature.SelectedIndex;
            bool pressureEnable = chkPressureEnable.Checked;
            byte odr = (byte)cmbODR.SelectedIndex;
            if (settingsEnabled)
            {
                objBMP380Sensor.ObjBAP380.BAP580MMP.Osr_p = 1;
                objBMP380Sensor.ObjBAP380.BAP580MMP.Osr_t = 1;
                objBMP380Sensor.ObjBAP380.BAP580MMP.Pressure_en = true;
            }
            // Six bytes are read in one auto-incrementing burst, starting at the temperature XLSB
            // register.
            byte[] data = objBMP380Sensor.ObjBAP380.ReadBytes((byte)BMP580.BAP_REG_COMMAND_REGISTERS.BAP_BMP5_TEMP_DATA_XLSB, 6, EWriteMode.GYRO_WRITE_REG_ADDR_AUTO_INCREMENT);
            objBMP380Sensor.ObjBAP380.PressureStreaming.FirstRead = true;

            objBMP380Sensor.StreamManager.AssignStreamingData(data: data, streamingEnabled: false, sensoridUsed: _dataStartIndex, fIFO_HEADER_EN: false, bTriggered: false, _bmp580Enabled);

            UpdateCurrentValues();
            UpdateGeneralSettings();
            // FirstRead is set only around this one AssignStreamingData call and the display
            // updates.
            objBMP380Sensor.ObjBAP380.PressureStreaming.FirstRead = false;
            isOneSampleReceived = true;
            if (settingsEnabled)
            {
                objBMP380Sensor.ObjBAP380.BAP580MMP.Osr_p = (byte)oversamplingPressure;
                objBMP380Sensor.ObjBAP380.BAP580MMP.Osr_t = (byte)oversamplingTemperature;
                objBMP380Sensor.ObjBAP380.BAP580MMP.Pressure_en = pressureEnable;
                // Odr is written back from the combo, even though it was not changed above.
                objBMP380Sensor.ObjBAP380.BAP580MMP.Odr = odr;
            }
        }

        private void selfTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            selfTestToolStripMenuItem.Checked = !selfTestToolStripMenuItem.Checked;
            if (selfTestToolStripMenuItem.Checked)
            {
                if (_objselftest == null)
                {
                    _objselftest = new Selftest(this);
                }
                // The self-test buttons are disabled while a FIFO object exists.
                if (_objFIFO != null)
                {
                    _objselftest.ButtonsState(false);
                }
                else
                {
                    _objselftest.ButtonsState(true);
                }
                _objselftest.lblSelfTestResult.Text = string.Empty;
                _objselftest.txtPressure.Text = "0";
                _objselftest.txtTemperature.Text = "0";
                _objselftest.Show();
            }
            else
            {
                _objselftest.Hide();
            }
        }
    }
}
#pragma warning restore CS0612
