/*
 * Runs a sensor self test from a dialog. Clicking Trigger saves the main window's oversampling,
 * ODR and pressure-enable selections, soft-resets the sensor and writes a fixed configuration into
 * the sensor's register model. It then reads one data buffer, decodes it repeatedly into averaged
 * temperature and pressure, and restores the saved selections. A pass requires both averages to
 * lie strictly inside fixed ranges, and the result is shown in read-only boxes, LEDs and a status
 * label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BMP482
{
    /// <summary>
    /// Self-test View
    /// </summary>
    public partial class Selftest : Form
    {
        /// <summary>
        /// Main form whose combo boxes, checkbox and sensor objects this dialog reads and writes.
        /// </summary>
        BMP482 _objBMP482;
        /// <summary>
        /// Running averages; they are never reset, so a later run starts from the previous run's
        /// result.
        /// </summary>
        double _temperatureValue = 0;
        double _pressureValue = 0;
        bool pressureSuccess = false;
        bool temperatureSuccess = false;
        /// <summary>
        /// Set on the first trigger; FormClosing then hides the dialog instead of letting it close.
        /// </summary>
        bool _selfTestTrigger = false;

        /// <summary>
        /// Snapshot of the main form's selections, taken before the soft reset and written back
        /// after the measurement.
        /// </summary>
        int _temperatureSettings;
        int _pressureSettings;
        int _ODRValue;
        bool _pressureEnable;

        /// <summary>
        /// Exclusive limits; pressure limits are in hPa, compared after the Pa conversion.
        /// </summary>
        float _minTemperature = 0f;
        float _maxTemperature = 40f;
        float _minPressure = 900f;
        float _maxPressure = 1100f;
        #region Properties
        /// <summary>
        /// Self test form close on RayleigModule Reset - Program shutdown
        /// </summary>
        [DefaultValue(false)]
        public bool CloseForm
        {
            get;
            set;
        }
        #endregion
        public Selftest(BMP482 obj)
        {
            InitializeComponent();
            _objBMP482 = obj;
            ledTemperature.LedState = false;
            ledPressure.LedState = false;
        }

        #region Controls method
        /// <summary>
        /// Also recolours the button, because a disabled button keeps its custom back colour
        /// otherwise.
        /// </summary>
        public void ButtonsState(bool enable)
        {
            if (enable)
            {
                btnSelfTestTrigger.Enabled = true;
                btnSelfTestTrigger.BackColor = Color.FromArgb(0, 59, 106);
                btnSelfTestTrigger.ForeColor = Color.White;
            }
            else
            {
                btnSelfTestTrigger.Enabled = false;
                btnSelfTestTrigger.BackColor = SystemColors.ControlDark;
                btnSelfTestTrigger.ForeColor = Color.White;
            }
        }
        #endregion
        #region Form events
        /// <summary>
        /// Perform Self Test on user button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelfTestTrigger_Click(object sender, EventArgs e)
        {
            _selfTestTrigger = true;
            this.Cursor = Cursors.WaitCursor;
            ButtonsState(false);
            lblSelfTestResult.Text = "Please do not apply pressure to the sensor";
            // The snapshot must precede SoftResetFuncCall so the user's selections can be put back
            // by reloadPressureTempODRValues.
            collectPressureTempODRValues();
            _objBMP482.SoftResetFuncCall();
            lblSelfTestResult.Text = "Self Test is in progress...";
            GetPressureTemperatureValue();
            reloadPressureTempODRValues();
            // Both flags are overwritten by GetPressureTemperatureValue on every run, so a
            // previous result cannot leak in.
            if (pressureSuccess && temperatureSuccess) lblSelfTestResult.Text = "Self Test - Passed";
            else lblSelfTestResult.Text = "Self Test - Failed";
            ButtonsState(true);
            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// store pressure and temperature settings while self test
        /// </summary>
        void collectPressureTempODRValues()
        {
            _temperatureSettings = _objBMP482.cmbOverSamplingTemperature.SelectedIndex;
            _pressureSettings = _objBMP482.cmbOversamplingPressure.SelectedIndex;
            _ODRValue = _objBMP482.cmbODR.SelectedIndex;
            _pressureEnable = _objBMP482.chkPressureEnable.Checked;
        }

        /// <summary>
         /// Repopulate the Pressure and Temperature settings on UI
         /// </summary>
        void reloadPressureTempODRValues()
        {
            _objBMP482.cmbOverSamplingTemperature.SelectedIndex= _temperatureSettings;
            _objBMP482.cmbOversamplingPressure.SelectedIndex= _pressureSettings;
            _objBMP482.cmbODR.SelectedIndex= _ODRValue ;
            _objBMP482.chkPressureEnable.Checked = _pressureEnable;
           
        }

        /// <summary>
        /// Function to collect pressure temperature values for running self test
        /// </summary>
        private void GetPressureTemperatureValue()
        {

            // Fixed measurement setup applied to the register model, independent of the user's
            // combo selections.
            _objBMP482.objBMP380Sensor.ObjBAP380.BAP580MMP.Osr_p = 0;
            _objBMP482.objBMP380Sensor.ObjBAP380.BAP580MMP.Osr_t = 0;
            _objBMP482.objBMP380Sensor.ObjBAP380.BAP580MMP.Pressure_en = true;
            _objBMP482.objBMP380Sensor.ObjBAP380.BAP580MMP.Odr = 20;
            _objBMP482.objBMP380Sensor.ObjBAP380.BAP580MMP.Powermode = 1;
            // Six bytes starting at the temperature XLSB register are read once; every loop pass
            // decodes this same buffer.
            byte[] bufferRead = _objBMP482.objBMP380Sensor.ObjBAP380.ReadBytes((byte)BMP580.BAP_REG_COMMAND_REGISTERS.BAP_BMP5_TEMP_DATA_XLSB, 6, BSTProtocol.EWriteMode.WriteThenRead);

            for (int i = 0; i < 100; i++)
            {

                // FirstRead is raised only for the duration of each AssignStreamingData call and
                // then lowered again.
                _objBMP482.objBMP380Sensor.ObjBAP380.PressureStreaming.FirstRead = true;
                _objBMP482.objBMP380Sensor.StreamManager.AssignStreamingData(bufferRead, false, 7, false, false, true);
                _objBMP482.objBMP380Sensor.ObjBAP380.PressureStreaming.FirstRead = false;

                // Each pass moves the average halfway toward the decoded value: starting from 0
                // with 25 °C gives 12.5, 18.75, 21.875, and after 100 passes it equals 25 to
                // within rounding.
                _temperatureValue = (_temperatureValue + _objBMP482.objBMP380Sensor.ObjBAP380.PressureStreaming.TemperatureinDegC) / 2;
                _pressureValue = (_pressureValue + _objBMP482.objBMP380Sensor.ObjBAP380.PressureStreaming.PressureinPascal) / 2;
            }
            // Converts Pa to hPa, e.g. 101325 Pa becomes 1013.25 hPa.
            _pressureValue = _pressureValue * 0.01f;

            txtPressure.Text = Convert.ToString(Math.Round(_pressureValue, 2));
            txtTemperature.Text = Convert.ToString(Math.Round(_temperatureValue, 2));

            // Strict comparisons: exactly 0 °C or 40 °C fails.
            if (_temperatureValue > _minTemperature && _temperatureValue < _maxTemperature)
            {
                ledTemperature.LedState = true;
                temperatureSuccess = true;
            }
            else
            {
                // Failure sets the out-of-range state rather than clearing LedState, so the LED
                // shows a distinct indication.
                ledTemperature.LedStateOOR = true;
                temperatureSuccess = false;
            }

            if (_pressureValue > _minPressure && _pressureValue < _maxPressure)
            {
                ledPressure.LedState = true;
                pressureSuccess = true;
            }
            else
            {
                ledPressure.LedStateOOR = true;
                pressureSuccess = false;
            }
        }
        /// <summary>
        /// Self test form close on RayleigModule Reset - Program Shutdown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Selftest_FormClosing(object sender, FormClosingEventArgs e)
        {
            _objBMP482.SelfTestMenuItemCheckState = false;
            // Once a test has run, closing is cancelled and the form hidden unless CloseForm is
            // set; the LEDs are cleared in either case.
            if (CloseForm == false && _selfTestTrigger == true)
            {
                e.Cancel = true;
                this.Hide();
            }
            ledPressure.LedState = false;
            ledTemperature.LedState = false;

        }
        #endregion

    }
}
