/*
 * Runs the calibration panel of the pressure-sensor view, along with the sensor reset methods and
 * the setting lists of the same partial class. The panel keeps a reference sea-level pressure and
 * a reference altitude. Leaving either text box converts the typed value into pascals or metres
 * and stores it in unit members. Switching a unit combo box rewrites the box from those members
 * with new limits, and the calibrate button checks the entered pressure, turns it into hPa and
 * derives the altitude with the barometric formula. InitialiseCalibrationPanel has to run first,
 * because it wires the panel handlers and seeds the stored values. The reset methods stop any
 * running stream and reread the register and trim data for the enabled sensor variant, and
 * DictionaryItems fills the mode, oversampling and data-rate combo boxes with display text paired
 * with register codes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Syncfusion.Windows.Forms.Tools;
using System.Collections.Generic;
using BSTUserControlLib;
using BaseMasterView;
using BSTMVDLLInterface;

namespace BMP482
{
    public partial class BMP482 : BaseSensorView, IMVDLLPlugin
    {
        #region Methods

        #region User defined

        /// <summary>
        /// Checks the input value is lying with the range of default sea level pressure unit
        /// </summary>
        /// <returns></returns>
        private bool CheckBoundaryConditionsforPressure(double inputRefPressure, out string errorMessage)
        {
            // Returns true when the value is out of range, with errorMessage set; false means the
            // value may be used. The unit comes from the combo box index (0 hPa, 1 mmHg, 2 PSI),
            // and the Pa limits minimumPressureinPascal and maximumPressureinPascal are scaled
            // into that unit by the same per-pascal factors SeaLevelPressureUnitConversion uses.
            // Any other index, such as -1 with nothing selected, matches no case, so the value
            // passes with an empty message.
            bool blIserror = false;
            errorMessage = "";
            switch (_objCalibration.userControlCalibration.cmbReferenceSeaLevelPressure.SelectedIndex)
            {
                case 0:
                    // Both limits are inclusive: a value exactly equal to a scaled limit passes,
                    // and only values strictly below or above it fail.
                    if (inputRefPressure < minimumPressureinPascal * ONEPASCAL || inputRefPressure > maximumPressureinPascal * ONEPASCAL)
                    { 
                        errorMessage = string.Format("Value entered is out of range for reference sea level pressure. Please enter a value between {0} and {1} hpa.",
                            (minimumPressureinPascal * ONEPASCAL).ToString(), (maximumPressureinPascal * ONEPASCAL).ToString()); 
                        blIserror= true; 
                    }
                    break;
                case 1:
                    if (inputRefPressure < minimumPressureinPascal * ONETORR || inputRefPressure > maximumPressureinPascal * ONETORR)
                        {
                        errorMessage = string.Format("Value entered is out of range for reference sea level pressure. Please enter a value between {0} and {1} mmHg.",
                            (minimumPressureinPascal * ONETORR).ToString(), (maximumPressureinPascal * ONETORR).ToString());
                     blIserror = true;
                }
                    break;
                case 2:
                    if (inputRefPressure < minimumPressureinPascal * ONEPSI || inputRefPressure > maximumPressureinPascal * ONEPSI)
                    {
                        errorMessage = string.Format("Value entered is out of range for reference sea level pressure. Please enter a value between {0} and {1} PSI.",
                            (minimumPressureinPascal * ONEPSI).ToString(), (maximumPressureinPascal * ONEPSI).ToString());
                      blIserror = true;
                }
                    break;
            }
            return blIserror;
        }

        /// <summary>
        /// Returns the altitude value corresponding to the selected unit
        /// </summary>
        /// <param name="altitude"></param>
        /// <returns></returns>
        private double AltitudeValueForSelectedUnit(double altitude)
        {
            // Unit 0 (metres) matches no case, so the metre value comes back unchanged; unit 1
            // scales metres by ONEFEET for display. btnCalibrate_Click stores the metre value
            // separately and uses this result only for the text box.
            switch (refAltitudeUnit)
            {
                case 1: altitude = altitude * ONEFEET; break;
            }
            return altitude;
        }

        /// <summary>
        /// Converts the input pressure into hpa for the calculation purpose 
        /// </summary>
        /// <param name="inputRefPressure"></param>
        /// <returns></returns>
        private double ConvertInputPressureTohPa(double inputRefPressure)
        {
            // Turns the text box value, in the unit given by the pressure combo index, into Pa and
            // then scales it by 0.01 to hPa. For hPa the two steps cancel: 1013.25 becomes 101,325
            // Pa and then 1013.25 hPa again. An unselected index (-1) skips the switch, so the
            // value is only multiplied by 0.01.
            switch (_objCalibration.userControlCalibration.cmbReferenceSeaLevelPressure.SelectedIndex)
            {
                case 0: inputRefPressure = 100 * inputRefPressure; break;
                // Scales mmHg into Pa with the plug-in's ONETORR before the common multiply by
                // 0.01 below. Example: 760 mmHg becomes 101,325.2 Pa, which is 1013.25 hPa.
                case 1: inputRefPressure = inputRefPressure / ONETORR; break;
                // Scales PSI into Pa with ONEPSI. Example: 14.7 PSI becomes 101,351 Pa,
                // which is 1013.51 hPa.
                case 2: inputRefPressure = inputRefPressure / ONEPSI; break;
            }

            // This is the shared Pa-to-hPa step for every unit; it has to stay after the switch
            // because each case yields Pa.
            inputRefPressure *= 0.01f;
            return inputRefPressure;
        }

        /// <summary>
        /// Update the sea level pressure unit members based on the current sea level pressure input value Pa
        /// </summary>
        /// <param name="pressureinPascal"></param>
        private void SeaLevelPressureUnitConversion(double pressureinPascal)
        {
            // ONEPASCAL, ONETORR and ONEPSI are used here as per-pascal factors, so one Pa input
            // fills all three unit members at once, each rounded to three decimals.
            // cmbReferenceSeaLevelPressure_SelectedIndexChanged later shows whichever member
            // matches the new unit, rather than converting the text itself.
            seaLevelPressureinhPa = Math.Round(ONEPASCAL * pressureinPascal, 3);
            seaLevelPressureinmmHg = Math.Round(ONETORR * pressureinPascal, 3);
            seaLevelPressureinPSI = Math.Round(ONEPSI * pressureinPascal, 3);
        }
        /// <summary>
        /// Update the altitude unit member based on the current input value meter
        /// </summary>
        /// <param name="altitudemeter"></param>
        private void AltitudeUnitConversion(double altitudemeter)
        {
             // Only metres are stored. The feet view is computed from this member when the
             // altitude unit changes, as 3.2808399 times the value, rounded to two decimals.
             altitudeinMeterCalibration = Math.Round(altitudemeter, 3);
        }

        /// <summary>
        /// Resize the controls and also do first time inialisation
        /// </summary>
        private void InitialiseCalibrationPanel()
        {
            // The address list below is placed from txtLocation's position and size as they stand
            // after this resize.
            _objCalibration.userControlCalibration.ResizeForm(_objCalibration);

            EventMapping();

            // The search button starts disabled with the disabled image.
            // rdbtnRefseapressure_CheckChanged enables it only when sea-level pressure mode is
            // checked and the location text is not empty.
            _objCalibration.userControlCalibration.btnSearch.Enabled = false;
            _objCalibration.userControlCalibration.btnSearch.BackgroundImage = global::BMP482.Properties.Resources.search02_disabled;
            // The address list sits just below txtLocation, with the same width and a height of 75
            // pixels. It is not added to a panel here; both of its handlers remove it from
            // PanCalibrationGeo.
            m_ctrlAddressList.Location = new System.Drawing.Point(_objCalibration.userControlCalibration.txtLocation.Location.X, _objCalibration.userControlCalibration.txtLocation.Location.Y
                + (_objCalibration.userControlCalibration.txtLocation.Size.Height));
            m_ctrlAddressList.Size = new Size(_objCalibration.userControlCalibration.txtLocation.Width, 75);
            m_ctrlAddressList.DoubleClick += new EventHandler(CtrlAddressList_DoubleClick);
            m_ctrlAddressList.Leave += new EventHandler(CtrlAddressList_Leave);

            // The default of 1013.25 is shown in hPa, which matches refSeaLevelPressureUnit = 0
            // set below. The stored unit members are filled from DEFAULT_SEA_LEVEL_PRESSURE, given
            // in Pa.
            _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.DoubleValue = 1013.25f;
            SeaLevelPressureUnitConversion(DEFAULT_SEA_LEVEL_PRESSURE);
            // Both unit trackers are reset to their first entries (hPa and metres), and the first
            // combo change is compared against these values.
            refSeaLevelPressureUnit = 0;
            refAltitudeUnit = 0;
            float altitude;

            try
            {
                // Barometric formula h = 44330 × (1 − (p / p0)^0.190294), where p is the current
                // streamed Pa value scaled to hPa by ONEPASCAL and p0 is fixed at 1013.25 hPa.
                // Example: p = 900 hPa gives a ratio of 0.8882, which raised to 0.190294 is
                // 0.9777, so h ≈ 44330 × 0.0223 ≈ 989 m. A p of 1013.25 gives 0 m.
                altitude = Convert.ToSingle(44330.0 * (1.0 - Math.Pow(Convert.ToDouble(ONEPASCAL * objBMP380Sensor.ObjBAP380.PressureStreaming.PressureinPascal) / 1013.25, 0.190294)));
                // Shown with two decimals and also stored in metres through
                // AltitudeUnitConversion; the feet view is later derived from that stored value.
                _objCalibration.userControlCalibration.txtReferenceAltitude.DoubleValue = Math.Round(altitude, 2);
                AltitudeUnitConversion(_objCalibration.userControlCalibration.txtReferenceAltitude.DoubleValue);
            }
            catch (DivideByZeroException)
            {
                // On this path the text box shows 0 while altitudeinMeterCalibration keeps its
                // previous value.
                _objCalibration.userControlCalibration.txtReferenceAltitude.DoubleValue = 0;
            }
        }

        /// <summary>
        /// Events Mapping
        /// </summary>
        private void EventMapping()
        {
            // Each line adds a handler and nothing here removes them, so running EventMapping more
            // than once would make each handler fire that many times per event.
            _objCalibration.userControlCalibration.rdbtnRefseapressure.CheckChanged+=new EventHandler(rdbtnRefseapressure_CheckChanged);
            _objCalibration.userControlCalibration.btnCalibrate.Click += new EventHandler(btnCalibrate_Click);
            _objCalibration.userControlCalibration.cmbReferenceSeaLevelPressure.SelectedIndexChanged += new EventHandler(cmbReferenceSeaLevelPressure_SelectedIndexChanged);
            _objCalibration.userControlCalibration.cmbReferenceAltitude.SelectedIndexChanged += new EventHandler(cmbReferenceAltitude_SelectedIndexChanged);
            _objCalibration.userControlCalibration.txtReferenceAltitude.Leave += new EventHandler(txtReferenceAltitude_Leave);
            _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.Leave += new EventHandler(txtReferenceSeaLevelPressure_Leave);
        }

        /// <summary>
        /// update the unit when focus gets out from sea level pressure text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtReferenceSeaLevelPressure_Leave(object sender, EventArgs e)
        {
            try
            {
                // The box value is read in the unit last recorded in refSeaLevelPressureUnit,
                // which cmbReferenceSeaLevelPressure_SelectedIndexChanged updates. Example in hPa:
                // 1000 becomes 100,000 Pa.
                float refPressure = (float)_objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.DoubleValue;

                //Converting sea level pressure to Pascal
                switch (refSeaLevelPressureUnit)
                {
                    case 0: refPressure *= 100.0f; break;//hPa to Pa
                    // Dividing by ONETORR mmHg per Pa turns mmHg into Pa. Example: 760 mmHg gives
                    // 101,325.23 Pa. This factor is the same as the one used in
                    // ConvertInputPressureTohPa.
                    case 1: refPressure = (float)Math.Round((refPressure / ONETORR), 2); break;//mm/Hg to Pa
                    // Dividing by ONEPSI PSI per Pa turns PSI into Pa. Example: 14.7 PSI
                    // gives about 101,351 Pa.
                    case 2: refPressure = (float)Math.Round((refPressure / ONEPSI), 2); break;//psi to Pa
                }
                // Refreshes all three stored unit members from the Pa value, so a later unit
                // switch shows this entry converted.
                SeaLevelPressureUnitConversion(refPressure);
            }
            catch (System.FormatException)
            {
                // A value that cannot be read blanks the box, and the stored unit members keep
                // their previous values.
                _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.Text = "";
            }
        }

        /// <summary>
        /// update the unit when focus gets out from  text altitude box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtReferenceAltitude_Leave(object sender, EventArgs e)
        {
            try
            {
                float altitude = (float)Convert.ToDouble(_objCalibration.userControlCalibration.txtReferenceAltitude.Text);
                switch (refAltitudeUnit)
                {
                    case 0: break;
                    // Feet become metres through a factor of 0.3048: 1000 ft becomes 304.8 m, and
                    // switching back to feet shows 304.8 × 3.2808399 ≈ 1000.0.
                    case 1: altitude *= 0.30480f; break;//ft to to m 
                }
                // Whichever unit was typed, the value is stored here in metres.
                AltitudeUnitConversion(altitude);
            }
            catch (System.FormatException)
            {
                // With the text cleared, the next altitude unit switch returns early, since
                // cmbReferenceAltitude_SelectedIndexChanged skips an empty box.
                _objCalibration.userControlCalibration.txtReferenceAltitude.Text = "";
            }
        }

        /// <summary>
        /// To update sea level pressure change to different unit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbReferenceSeaLevelPressure_SelectedIndexChanged(object sender, EventArgs e)
        {
            double seaLevelPressure = 0;
            // The previous unit is kept so the box is only rewritten when the selection really
            // changes; choosing the same unit again leaves the typed value as it is.
            byte lastRefSeaLevelPressureUnit = refSeaLevelPressureUnit;
            // The unit is recorded even when the text box is empty and the method returns early.
            // This keeps refSeaLevelPressureUnit in step with the combo box.
            refSeaLevelPressureUnit = (byte)_objCalibration.userControlCalibration.cmbReferenceSeaLevelPressure.SelectedIndex;
            // Nothing is converted when the box is empty, so the limits and unit label are only
            // changed when there is a value to show.
            string txtpressure = _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.Text.Trim();

            if (txtpressure.Length == 0)
            {
                return;
            }
            if (lastRefSeaLevelPressureUnit != refSeaLevelPressureUnit)
            {
                switch (refSeaLevelPressureUnit)
                {
                    // Each unit sets its limits and unit label before the value is written: 920 to
                    // 1080 hPa, 689.0 to 808.9 mmHg, or 13.34 to 15.66 PSI. The value comes from
                    // the member SeaLevelPressureUnitConversion filled most recently.
                    case 0://hpa
                        seaLevelPressure = this.seaLevelPressureinhPa;
                        _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.MaximumValue = 1080.0;
                        _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.MinimumValue = 920.0;
                        _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.TextBoxUnit = "hPa";
                        break;
                    case 1://mmHg
                        seaLevelPressure = this.seaLevelPressureinmmHg;
                        _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.MaximumValue = 808.9;
                        _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.MinimumValue = 689.0;
                        _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.TextBoxUnit = "mmHg";
                        break;
                    case 2://PSI
                        seaLevelPressure = this.seaLevelPressureinPSI;
                        _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.MaximumValue = 15.66;
                        _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.MinimumValue = 13.34;
                        _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.TextBoxUnit = "PSI";
                        break;
                }
                // The hint label is rebuilt from the limits just set. For hPa it reads "Sea level
                // pressure must be in the range of (920-1080)hPa".
                _objCalibration.userControlCalibration.lblReferencePressure.Text = string.Format("Sea level pressure must be in the range of ({0}-{1}){2}",
            _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.MinimumValue.ToString(), _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.MaximumValue.ToString(), _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.TextBoxUnit.ToString());
                // Shows the stored member for the new unit instead of converting the displayed
                // text, so all three units reflect one Pa value computed together.
                _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.DoubleValue = seaLevelPressure;
            }
        }

        /// <summary>
        /// to update the altitude unit when it gets changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbReferenceAltitude_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new unit is recorded before the empty check. Whichever unit is chosen, an empty
            // box returns before the limits or the value change.
            byte lastRefAltitudeUnit = refAltitudeUnit;
            double altitude = 0;
            refAltitudeUnit = (byte)_objCalibration.userControlCalibration.cmbReferenceAltitude.SelectedIndex;

            if (refAltitudeUnit != lastRefAltitudeUnit)
            {
                string txtaltitude = _objCalibration.userControlCalibration.txtReferenceAltitude.Text.Trim();
                if (txtaltitude.Length <= 0)
                {
                    return;
                }
                switch (refAltitudeUnit)
                {
                    case 0://Meter
                        // Metres are shown from the stored metre value, rounded to two decimals,
                        // with limits of -500 to 9000 m.
                        altitude = Math.Round(altitudeinMeterCalibration, 2);
                        _objCalibration.userControlCalibration.txtReferenceAltitude.MinimumValue = -500;
                        _objCalibration.userControlCalibration.txtReferenceAltitude.MaximumValue = 9000;
                        _objCalibration.userControlCalibration.txtReferenceAltitude.TextBoxUnit = "m";
                        break;
                    case 1://feet
                        // Feet are metres × 3.2808399, rounded to two decimals, with limits of
                        // -1640 to 29520 ft. Example: 100 m shows as 328.08 ft.
                        altitude = Math.Round(altitudeinMeterCalibration* 3.2808399, 2);
                        _objCalibration.userControlCalibration.txtReferenceAltitude.MinimumValue = -1640;
                        _objCalibration.userControlCalibration.txtReferenceAltitude.MaximumValue = 29520;
                        _objCalibration.userControlCalibration.txtReferenceAltitude.TextBoxUnit = "ft";
                        break;
                }
                _objCalibration.userControlCalibration.txtReferenceAltitude.DoubleValue = altitude;
            }
        }

        /// <summary>
        /// For calibration based on sea level pressure and also altitude
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbtnRefseapressure_CheckChanged(object sender, EventArgs e)
        {
            // Checking the sea-level pressure option makes pressure the input and altitude the
            // result. The pressure box becomes editable and the pressure unit combo and location
            // box are enabled, while the altitude box turns read-only and its unit combo is
            // disabled. Unchecking reverses each of these.
            _objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.ReadOnly = !_objCalibration.userControlCalibration.rdbtnRefseapressure.Checked;
            _objCalibration.userControlCalibration.txtReferenceAltitude.ReadOnly = _objCalibration.userControlCalibration.rdbtnRefseapressure.Checked;
            _objCalibration.userControlCalibration.cmbReferenceAltitude.Enabled = !_objCalibration.userControlCalibration.rdbtnRefseapressure.Checked;
            _objCalibration.userControlCalibration.cmbReferenceSeaLevelPressure.Enabled = _objCalibration.userControlCalibration.rdbtnRefseapressure.Checked;
            _objCalibration.userControlCalibration.txtLocation.Enabled = _objCalibration.userControlCalibration.rdbtnRefseapressure.Checked;

            // The search and get-pressure buttons follow the option only when a location is
            // entered; with an empty location they keep whatever state they had.
            if (_objCalibration.userControlCalibration.txtLocation.Text != "")
            {
                _objCalibration.userControlCalibration.btnSearch.Enabled = _objCalibration.userControlCalibration.rdbtnRefseapressure.Checked;
                _objCalibration.userControlCalibration.btnGetSeaLevelPressure.Enabled = _objCalibration.userControlCalibration.rdbtnRefseapressure.Checked;
                if (_objCalibration.userControlCalibration.rdbtnRefseapressure.Checked)
                {
                    _objCalibration.userControlCalibration.btnSearch.BackgroundImage = global::BMP482.Properties.Resources.search02_off;
                    _objCalibration.userControlCalibration.btnGetSeaLevelPressure.BackColor = System.Drawing.Color.FromArgb(0, 59, 106);
                }
                else
                {
                    _objCalibration.userControlCalibration.btnSearch.BackgroundImage = global::BMP482.Properties.Resources.search02_disabled;
                    _objCalibration.userControlCalibration.btnGetSeaLevelPressure.BackColor = SystemColors.ControlDark;
                }
            }
        }

        /// <summary>
        /// For handling the calibrate button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            double refPressure;
            float pressure;
            double altitudeMeters, altitudeInUnit;
            string errorMessage;
            // The current streamed pressure is scaled from Pa by 0.01 to hPa, the unit
            // ConvertInputPressureTohPa also produces, so both sides of the ratio below share one
            // unit.
            pressure = Convert.ToSingle(objBMP380Sensor.ObjBAP380.PressureStreaming.PressureinPascal * 0.01f);
            
            // The value is read in the unit of the pressure combo box and checked in that unit
            // before any conversion. On an out-of-range value an error box is shown and nothing is
            // stored.
            refPressure = (float)_objCalibration.userControlCalibration.txtReferenceSeaLevelPressure.DoubleValue;

            if (CheckBoundaryConditionsforPressure(refPressure, out errorMessage))
            {
                MessageBox.Show(errorMessage, "Development Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // With hPa selected, an entry of 1020 is still 1020 after the round trip through Pa.
            refPressure = ConvertInputPressureTohPa(refPressure);
           
            // This is the same barometric formula as at panel start, but with the entered
            // reference in place of 1013.25. Example: a reading of 1000 hPa against 1013.25 hPa
            // gives a ratio of 0.98692, which raised to 0.190294 is 0.99750, so the altitude is
            // about 44330 × 0.00250 ≈ 111 m.
            altitudeInUnit = Convert.ToSingle(44330.0 * (1.0 - Math.Pow(Convert.ToDouble(pressure) / refPressure, 0.190294)));
            // altitudeMeters keeps the metre value for the stored calibration. altitudeInUnit is converted only
            // for display in the chosen altitude unit.
            altitudeMeters = altitudeInUnit;
            altitudeInUnit = AltitudeValueForSelectedUnit(altitudeInUnit);

            // dAltitudeInMeter and altitudeinMeterCalibration both get the metre value rounded to
            // two decimals; the altitude unit handler later derives the feet view from the latter.
            dAltitudeInMeter = Math.Round(altitudeMeters, 2);
            altitudeinMeterCalibration = dAltitudeInMeter;

            // The box shows the result in the unit chosen by refAltitudeUnit, as converted by
            // AltitudeValueForSelectedUnit.
            _objCalibration.userControlCalibration.txtReferenceAltitude.DoubleValue = Math.Round(altitudeInUnit, 2);

            // Copies the chosen pressure unit to the view's own cmbSeaLevelPressure, so both combo
            // boxes show the same unit.
            cmbSeaLevelPressure.SelectedIndex = _objCalibration.userControlCalibration.cmbReferenceSeaLevelPressure.SelectedIndex;

            // The reference is stored in hPa whatever unit was entered. In barometer mode, when
            // the dial exists, it is set to that same hPa value.
            referencePressureinhPa = refPressure;
            if ((Mode == (byte)enmMode.Barometer)&&objDial!=null)
            {
                objDial.analogDisplay.CurrentValue = (float)refPressure;
            }
            // Runs only after the reference pressure and altitude members have been stored.
            UpdateCurrentValues();
            UpdateGeneralSettings();
            // When streaming runs, it is stopped, paused for 250 ms and started again; the click
            // handler's thread is blocked during the pause.
            if (blStartButtonClicked)
            {
             HandleStreamingData(false, false);
            Thread.Sleep(250);
            HandleStreamingData(true, false);
            }
        }

        /// <summary>
        /// Double click for getting the geolocation value from the address list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrlAddressList_DoubleClick(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. In that case the location text is left
            // unchanged, but the list is still removed.
            if (m_ctrlAddressList.SelectedIndex >= 0)
            {
                _objCalibration.userControlCalibration.txtLocation.Text = m_ctrlAddressList.Items[m_ctrlAddressList.SelectedIndex].ToString();
            }
            _objCalibration.userControlCalibration.PanCalibrationGeo.Controls.Remove(m_ctrlAddressList);
        }

        /// <summary>
        /// to hide the list box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrlAddressList_Leave(object sender, EventArgs e)
        {
            // Losing focus hides the list by taking it off the panel. m_ctrlAddressList still
            // refers to it, so it can be added again.
            _objCalibration.userControlCalibration.PanCalibrationGeo.Controls.Remove(m_ctrlAddressList);
        }

        #endregion
        #region Properties
        public bool PowermodeCheck { get; set; }
        public string TempenableCheck { get; set; }
        public string PressureEnableCheck { get; set; }
        private string CharacterDelimiter { get; set; }
        public bool TRANSMIT { get; set; }
        public bool FIFOStreamingStarted { get; set; }

        /// <summary>
        /// Enables the button with a dark blue background, or disables it with the system
        /// ControlDark background; the text is white in both states. These are the same colours
        /// rdbtnRefseapressure_CheckChanged uses for the get-pressure button.
        /// </summary>
        public void ButtonColor(Button control, bool status)
        {
            if (status)
            {
                control.Enabled = true;
                control.BackColor = Color.FromArgb(0, 59, 106);
                control.ForeColor = Color.White;
            }
            else
            {
                control.Enabled = false;
                control.BackColor = SystemColors.ControlDark;
                control.ForeColor = Color.White;
            }
        }

        //To set the error status of the application
        public bool SetUpdateErrorStatus
        {
            // Reading the property always returns false, so only the setter has an effect: true
            // shows the green LED image and false the orange one.
            get { return false; }
            set
            {
                if (value)
                    ledConfigErrorStatus.Image = global::BMP482.Properties.Resources.ledgreen_small;
                else
                    ledConfigErrorStatus.Image = global::BMP482.Properties.Resources.Orangeled;

            }
        }

        #endregion
        #region "Methods"
        #region Common (BMP4 4XX, 3XX)
        /// <summary>
        /// To reset the sensor
        /// </summary>
        private void ResetSensor()
        {
            // When streaming runs, it is stopped first behind a wait cursor, with 300 ms pauses
            // before and after. Join with a timeout on the current thread returns once the timeout
            // passes, so each Join here acts as a timed wait. This method does not restart
            // streaming.
            if (blStartButtonClicked)
            {
                this.Cursor = Cursors.WaitCursor;
                Thread.Sleep(300);
                HandleStreamingData(false, false);
                Thread.CurrentThread.Join(300);
                this.Cursor = Cursors.Default;
            }
            // The command value 0xB6 goes to the Cmd member of the block for the active variant,
            // BAP580MMP when _bmp580Enabled and BAP482MMP otherwise, followed by a 500 ms wait.
            if (_bmp580Enabled)
            {
                objBMP380Sensor.ObjBAP380.BAP580MMP.Cmd = 0xB6;
                Thread.CurrentThread.Join(500);
            }
            else
            {
                objBMP380Sensor.ObjBAP380.BAP482MMP.Cmd = 0xB6;
                Thread.CurrentThread.Join(500);
            }
            // After the command, the register view and then the trim registers for the active
            // variant are reread, each followed by a wait. The checks run in the order 580, then
            // 486, then the default, so _bmp580Enabled wins if both flags are set.
            ReadBinaryViewdata();
            if (_bmp580Enabled)
            {
                ReadTrimRegistersBMP580();
                Thread.CurrentThread.Join(1000);
            }
            else if (BMP486Enabled)
            {
                ReadTrimRegistersBMP486();
                Thread.CurrentThread.Join(1000);
            }
            else
            {
                ReadTrimRegisters();
                Thread.CurrentThread.Join(1000);
            }
            // Over I2C the register view is read a second time after the trim read.
            if (objBMP380Sensor.SensorInterface == BSTProtocol.ESensorInterface.eI2C)
            {
                ReadBinaryViewdata();
                Thread.CurrentThread.Join(500);
            }
            // One byte at 0x7E is read for every variant, and only the 580 variant then has
            // INT_CONFIG written with 0x3B.
            objBMP380Sensor.ObjBAP380.ReadBytes(0x7E, 1, BSTProtocol.EWriteMode.eOutNow);
            Thread.CurrentThread.Join(100);
            if (_bmp580Enabled == true)
            {
                objBMP380Sensor.ObjBAP380.Write((byte)BSTSensors.enmRegister.INT_CONFIG, 0x3B);
                Thread.CurrentThread.Join(100);
            }
        }
        /// <summary>
        /// To reset the sensor
        /// </summary>
        private void ResetSensorThroughRegisterAccess()
        {
            // Follows the same stop-and-reread sequence as ResetSensor, but writes no command
            // value before rereading.
            if (blStartButtonClicked)
            {
                this.Cursor = Cursors.WaitCursor;
                Thread.Sleep(300);
                HandleStreamingData(false, false);
                Thread.CurrentThread.Join(300);
                this.Cursor = Cursors.Default;              
            }
            // UILoad stays false for the whole reread and is set back to true only at the end.
            UILoad = false;
            ReadBinaryViewdata();
            Thread.CurrentThread.Join(1000);
            if (_bmp580Enabled)
            {
                ReadTrimRegistersBMP580();
                Thread.CurrentThread.Join(1000);
            }
            else if (BMP486Enabled)
            {
                ReadTrimRegistersBMP486();
                Thread.CurrentThread.Join(1000);
            }
            else
            {
                ReadTrimRegisters();
                Thread.CurrentThread.Join(1000);
            }
            // Here the 0x7E read is skipped for the 580 variant, whereas ResetSensor performs it
            // for every variant.
            if (_bmp580Enabled == false)
            {
                objBMP380Sensor.ObjBAP380.ReadBytes(0x7E, 1, BSTProtocol.EWriteMode.eOutNow);
                Thread.CurrentThread.Join(100);
            }
            UILoad = true;
        }
        private void DictionaryItems()
        {
            // Items are DictionaryEntry pairs: the Key text is shown through DisplayMember, and
            // the Value is the code for that choice. Power mode codes differ by variant: for the
            // 580 variant Normal is 0x01 and Force is 0x02, while for the others Forced is 0x01
            // and Normal is 0x02.
            cmbPowerMode.Items.Clear();
            if (_bmp580Enabled)
            {
                cmbPowerMode.Items.AddRange(new object[] {
                    new DictionaryEntry("Standby mode", 0x00),
                    new DictionaryEntry("Normal mode", 0x01),
                    new DictionaryEntry("Force mode", 0x02),
                    new DictionaryEntry("Non-Stop mode", 0x03)});
            }
            else
            {
                cmbPowerMode.Items.AddRange(new object[] {
                    new DictionaryEntry("Standby mode", 0x00),
                    new DictionaryEntry("Forced mode", 0x01),
                    new DictionaryEntry("Normal mode", 0x02)});
            }
            cmbPowerMode.DisplayMember = "Key";
            cmbPowerMode.ValueMember = "Value";

            cmbOverSamplingTemperature.Items.Clear();
            if (_bmp580Enabled)
            {
                // The 580 variant offers eight oversampling steps, x1 to x128 with codes 0x00 to
                // 0x07, while the others stop at x32 (0x05). The pressure list below follows the
                // same pattern.
                cmbOverSamplingTemperature.Items.AddRange(new object[] {
                    new DictionaryEntry("ovs_t_x1", 0x00),
                    new DictionaryEntry("ovs_t_x2", 0x01),
                    new DictionaryEntry("ovs_t_x4", 0x02),
                    new DictionaryEntry("ovs_t_x8", 0x03),
                    new DictionaryEntry("ovs_t_x16", 0x04),
                    new DictionaryEntry("ovs_t_x32", 0x05),
                    new DictionaryEntry("ovs_t_x64", 0x06),
                    new DictionaryEntry("ovs_t_x128", 0x07)});
            }
            else
            {
                cmbOverSamplingTemperature.Items.AddRange(new object[] {
                    new DictionaryEntry("ovs_t_x1", 0x00),
                    new DictionaryEntry("ovs_t_x2", 0x01),
                    new DictionaryEntry("ovs_t_x4", 0x02),
                    new DictionaryEntry("ovs_t_x8", 0x03),
                    new DictionaryEntry("ovs_t_x16", 0x04),
                    new DictionaryEntry("ovs_t_x32", 0x05)});
            }
            cmbOverSamplingTemperature.DisplayMember = "Key";
            cmbOverSamplingTemperature.ValueMember = "Value";

            cmbOversamplingPressure.Items.Clear();

            if (_bmp580Enabled)
            {
                cmbOversamplingPressure.Items.AddRange(new object[] {
                    new DictionaryEntry("ovs_p_x1", 0x00),
                    new DictionaryEntry("ovs_p_x2", 0x01),
                    new DictionaryEntry("ovs_p_x4", 0x02),
                    new DictionaryEntry("ovs_p_x8", 0x03),
                    new DictionaryEntry("ovs_p_x16", 0x04),
                    new DictionaryEntry("ovs_p_x32", 0x05),
                    new DictionaryEntry("ovs_p_x64", 0x06),
                    new DictionaryEntry("ovs_p_x128", 0x07)});
            }
            else
            {
                cmbOversamplingPressure.Items.AddRange(new object[] {
                    new DictionaryEntry("ovs_p_x1", 0x00),
                    new DictionaryEntry("ovs_p_x2", 0x01),
                    new DictionaryEntry("ovs_p_x4", 0x02),
                    new DictionaryEntry("ovs_p_x8", 0x03),
                    new DictionaryEntry("ovs_p_x16", 0x04),
                    new DictionaryEntry("ovs_p_x32", 0x05) });
            }
            cmbOversamplingPressure.DisplayMember = "Key";
            cmbOversamplingPressure.ValueMember = "Value";

            cmbPressureRange.Items.Add("Standard pressure range");
            cmbPressureRange.Items.Add("Extended pressure range");

            cmbODR.Items.Clear();
            
            if (_bmp580Enabled)
            {
                // The 580 variant lists 32 data rates with codes 0x00 to 0x1F, running from 240 Hz
                // down to 0.125 Hz as the code rises.
                cmbODR.Items.AddRange(new object[] {
                    new DictionaryEntry("240 Hz",0x00),
                    new DictionaryEntry("218.537 Hz",0x01),
                    new DictionaryEntry("199.111 Hz",0x02),
                    new DictionaryEntry("179.2 Hz",0x03),
                    new DictionaryEntry("160 Hz",0x04),
                    new DictionaryEntry("149.333 Hz",0x05),
                    new DictionaryEntry("140 Hz",0x06),
                    new DictionaryEntry("129.855 Hz",0x07),
                    new DictionaryEntry("120 Hz",0x08),
                    new DictionaryEntry("110.164 Hz",0x09),
                    new DictionaryEntry("100.299 Hz",0x0a),
                    new DictionaryEntry("89.600 Hz",0x0B),
                    new DictionaryEntry("80 Hz",0x0C),
                    new DictionaryEntry("70 Hz",0x0D),
                    new DictionaryEntry("60 Hz",0x0E),
                    new DictionaryEntry("50.056 Hz",0x0F),
                    new DictionaryEntry("45.025 Hz",0x10),
                    new DictionaryEntry("40 Hz",0x11),
                    new DictionaryEntry("35 Hz",0x12),
                    new DictionaryEntry("30 Hz",0x13),
                    new DictionaryEntry("25.005 Hz",0x14),
                    new DictionaryEntry("20 Hz",0x15),
                    new DictionaryEntry("15 Hz",0x16),
                    new DictionaryEntry("10 Hz",0x17),
                    new DictionaryEntry("5 Hz",0x18),
                    new DictionaryEntry("4 Hz",0x19),
                    new DictionaryEntry("3 Hz",0x1a),
                    new DictionaryEntry("2 Hz",0x1b),
                    new DictionaryEntry("1 Hz",0x1c),
                    new DictionaryEntry("0.5 Hz",0x1d),
                    new DictionaryEntry("0.250 Hz",0x1e),
                    new DictionaryEntry("0.125 Hz",0x1f)});
            }
            else
            {
                // Other variants list 13 entries in the opposite order. Code 0x00 is the
                // forced-mode entry, and rates rise from 0.12 Hz at 0x01 to 240 Hz at 0x0C.
                cmbODR.Items.AddRange(new object[] {
                    new DictionaryEntry("forced_mode_enabled",0x00),
                    new DictionaryEntry("0.12Hz",0x01),
                    new DictionaryEntry("0.23Hz",0x02),
                    new DictionaryEntry("0.47Hz",0x03),
                    new DictionaryEntry("0.94Hz",0x04),
                    new DictionaryEntry("1.88Hz",0x05),
                    new DictionaryEntry("3.75Hz",0x06),
                    new DictionaryEntry("7.5Hz",0x07),
                    new DictionaryEntry("15Hz",0x08),
                    new DictionaryEntry("30Hz",0x09),
                    new DictionaryEntry("60Hz",0x0A),
                    new DictionaryEntry("120Hz",0x0B),
                    new DictionaryEntry("240Hz",0x0C)});
            }
            cmbODR.DisplayMember = "Key";
            cmbODR.ValueMember = "Value";

        }
        /// <summary>
        /// To retrive data
        /// </summary>
        private void GetOneSampleForPlotterSettingsUpdate()
        {
            // Waits 500 ms, then reads six bytes starting at 0x1D in one transfer and hands them
            // to the stream manager as one sample.
            Thread.CurrentThread.Join(500);
            byte[] Readbytes = objBMP380Sensor.ObjBAP380.ReadBytes(0x1D, 6, BSTProtocol.EWriteMode.eOutNow);

            // Each variant uses its own decode call. The 580 variant and the default share
            // AssignStreamingData with different flag settings, while the 486 variant also passes
            // the selected pressure range index.
            if (_bmp580Enabled)
            {
                objBMP380Sensor.StreamManager.AssignStreamingData(Readbytes, false, _dataStartIndex, false, false, true);
            }

            else if (BMP486Enabled)
            {
                objBMP380Sensor.StreamManager.AssignStreamingDataBMP486(Readbytes, _dataStartIndex, (byte)cmbPressureRange.SelectedIndex);
            }

            else
            {
                objBMP380Sensor.StreamManager.AssignStreamingData(Readbytes, false, _dataStartIndex, true, false, false);
            }
            // Runs only after the sample has been handed to the stream manager.
            UpdateCurrentValues();
            UpdateGeneralSettings();
        }
        #endregion
        #endregion
        #endregion
    }
}
