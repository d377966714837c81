/*
 * Drives the BMP482 viewer's pressure and temperature plotters and analog dial from the current
 * readings, and switches the pressure plotter between altimeter, barometer and manometer modes. It
 * also implements the plug-in interface for the host, and loads and saves register text files.
 * UpdateCurrentValues converts raw pressure and temperature into display strings in the selected
 * units. FeedingPlotter, FeedingDial and UpdateGeneralSettings then read those strings. Changing
 * mode or resetting a plotter re-centres its Y axis on the current value, so those calls need the
 * current values first. Loading a file writes the user page and the NVM rows back to the device.
 */
using System;
using System.Collections.Generic;
using BaseMasterView;
using System.Windows.Forms;
using BSTSensors;
using Syncfusion.Windows.Forms.Tools;
using System.IO;
using BSTUtil;
using System.Drawing;
using System.Globalization;
using BSTBoard;
using BSTProtocol;

namespace BMP482
{
    /// <summary>
    /// BMP482 plug-in viewer
    /// </summary>
    public partial class BMP482 : BaseSensorView, BSTMVDLLInterface.IMVDLLPlugin
    {
        #region FEEDING PLOTTER
        /// <summary>
        /// Pushes one sample to each plotter. The pressure plotter always gets two channels: the
        /// mode's value first, then the Interrupt1 state from the streaming data.
        /// </summary>
        private void FeedingPlotter()
        {
            // Three sensor cases. With BMP486 enabled, both plotters are fed on every call.
            // Otherwise both are fed only while CompPEn is set. With _bmp580Enabled, pressure
            // depends on Pressure_en but temperature is always fed.
            if (_bmp580Enabled == false)
            {
                if (BMP486Enabled == true)
                {
                    // The mode decides which string goes on the pressure channel. Manometer and
                    // any other mode value fall through to absolute pressure.
                    if (Mode == (byte)enmMode.Altimeter)
                    {
                        objPressurePlotter.AddDataToChannels(new double[] { Convert.ToDouble(currentAltitude), objBMP380Sensor.ObjBAP380.PressureStreaming.Interrupt1 });
                    }
                    else if (Mode == (byte)enmMode.Barometer)
                    {
                        objPressurePlotter.AddDataToChannels(new double[] { Convert.ToDouble(currentSeaLevelPressure), objBMP380Sensor.ObjBAP380.PressureStreaming.Interrupt1 });
                    }
                    else
                    {
                        objPressurePlotter.AddDataToChannels(new double[] { Convert.ToDouble(currentAbsolutePressure), objBMP380Sensor.ObjBAP380.PressureStreaming.Interrupt1 });
                    }

                    objTemperaturePlotter.AddDataToChannels(new double[] { Convert.ToDouble(currentTemperature) });
                }
                else
                {
                    if (objBMP380Sensor.ObjBAP380.BAP482MMP.CompPEn == true)
                    {
                        if (Mode == (byte)enmMode.Altimeter)
                        {
                            objPressurePlotter.AddDataToChannels(new double[] { Convert.ToDouble(currentAltitude), objBMP380Sensor.ObjBAP380.PressureStreaming.Interrupt1 });
                        }
                        else if (Mode == (byte)enmMode.Barometer)
                        {
                            objPressurePlotter.AddDataToChannels(new double[] { Convert.ToDouble(currentSeaLevelPressure), objBMP380Sensor.ObjBAP380.PressureStreaming.Interrupt1 });
                        }
                        else
                        {
                            objPressurePlotter.AddDataToChannels(new double[] { Convert.ToDouble(currentAbsolutePressure), objBMP380Sensor.ObjBAP380.PressureStreaming.Interrupt1 });
                        }
                        objTemperaturePlotter.AddDataToChannels(new double[] { Convert.ToDouble(currentTemperature) });
                    }
                }
            }

            else
            {
                // Unlike the BAP482 branch above, the 580 branch checks its enable flag only for
                // pressure. Temperature below is fed whatever Pressure_en holds.
                if (objBMP380Sensor.ObjBAP380.BAP580MMP.Pressure_en == true)
                {
                    if (Mode == (byte)enmMode.Altimeter)
                    {
                        objPressurePlotter.AddDataToChannels(new double[] { Convert.ToDouble(currentAltitude), objBMP380Sensor.ObjBAP380.PressureStreaming.Interrupt1 });
                    }
                    else if (Mode == (byte)enmMode.Barometer)
                    {
                        objPressurePlotter.AddDataToChannels(new double[] { Convert.ToDouble(currentSeaLevelPressure), objBMP380Sensor.ObjBAP380.PressureStreaming.Interrupt1 });
                    }
                    else
                    {
                        objPressurePlotter.AddDataToChannels(new double[] { Convert.ToDouble(currentAbsolutePressure), objBMP380Sensor.ObjBAP380.PressureStreaming.Interrupt1 });
                    }
                }
                objTemperaturePlotter.AddDataToChannels(new double[] { Convert.ToDouble(currentTemperature) });
            }
        }
        #endregion

        #region FEEDING ANALOG DIAL
        /// <summary>
        /// Scales the current reading for the dial and clamps it to the dial's limits. In altimeter
        /// mode, meters are divided by 100 and the other altitude unit by 1000. For example, 250 m
        /// gives 2.5 and 3000 in the other unit gives 3.0. Barometer and manometer readings are
        /// used unscaled.
        /// </summary>
        private void FeedingDial()
        {
            float dialValue = 0;
          
            if (Mode == (byte)enmMode.Altimeter)
            {
                if (AltitudeUnit == (byte)enmAltitudeUnit.meter)
                {
                    dialValue = (float)Convert.ToDouble(currentAltitude) / 100;
                }
                else
                {
                    dialValue = (float)Convert.ToDouble(currentAltitude) / 1000;
                }
            }
            else if (Mode == (byte)enmMode.Barometer)
            {
                dialValue = (float)Convert.ToDouble(currentSeaLevelPressure);
            }
            else
            {
                dialValue = (float)Convert.ToDouble(currentAbsolutePressure);
            }

            // The dial may not exist yet, so nothing is shown until it is created.
            if (objDial != null)
            {
                // Only values strictly inside the range are shown as-is; larger or smaller values
                // are pinned to the nearest limit. A value exactly equal to a limit matches no
                // branch, so the dial keeps its previous reading.
                if (dialValue < objDial.analogDisplay.MaximumValue && dialValue>objDial.analogDisplay.MinimumValue)
                {
                    objDial.analogDisplay.CurrentValue = dialValue;
                }
                else if (dialValue > objDial.analogDisplay.MaximumValue)
                {
                    objDial.analogDisplay.CurrentValue = objDial.analogDisplay.MaximumValue;
                }
                else if (dialValue < objDial.analogDisplay.MinimumValue)
                {
                    objDial.analogDisplay.CurrentValue = objDial.analogDisplay.MinimumValue;
                }
              
            }
        }
        #endregion

        #region UPDATE GUI

        /// <summary>
        /// Refreshes the text boxes with the latest strings. BeginInvoke queues the work on the UI
        /// thread, so this can be called from a worker thread. It returns before the boxes change.
        /// </summary>
        private void UpdateGeneralSettings()
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                // In manometer mode, altitude and sea-level pressure are shown as "---" instead of
                // the computed values.
                if (Mode == (byte)enmMode.Manometer)
                {
                    txtAbsoluteAltitude.Text = "---";
                    txtSeaLevelPressure.Text = "---";
                }
                else
                {
                    txtAbsoluteAltitude.Text = currentAltitude;
                    txtSeaLevelPressure.Text = currentSeaLevelPressure;
                }

                txtAbsolutePressure.Text = currentAbsolutePressure;
                txtAbsoluteTemperature.Text = currentTemperature;
                // The uncompensated values come straight from objPressureTempData as numbers, not
                // from the current-value strings.
                txtUncompensatedPressure.Text = objPressureTempData.UnCompensatedPressure.ToString();
                txtUncompensatedTemperature.Text = objPressureTempData.UnCompensatedTemperature.ToString();


            }));
        }

        #endregion

        #region REFERENCE PRESSURE ASSIGNING FOR DIFFERENT MODES
        /// <summary>
        /// Puts the pressure plotter into barometer form with one axis named "Barometer", the
        /// pressure unit list and the mode's colour. The selected unit follows the sea-level
        /// pressure combo box.
        /// </summary>
        private void BarometerFunctionality()
        {
            byte PressureIndex = (byte)cmbSeaLevelPressure.SelectedIndex;
            pressureToolStripMenuItem.Text = "Pressure";
            _pressureAxis.Clear();
            _pressureAxis.Add("Barometer");
            objPressurePlotter.AxesNames(_pressureAxis);
            objPressurePlotter.Axisname = "Pressure At Sea Level - ";
            objPressurePlotter.UnitNames(_pressureBMUnits);
            // When ColorUpdateCheck is set, the plotter's own colour configuration is applied for
            // this mode's name. Otherwise a colour is set directly by name with index 0.
            if(objPressurePlotter.ColorUpdateCheck == true)
            {
                objPressurePlotter.ConfigureAxesColor(_barometerMode.Text);
            }
            else
            {
                objPressurePlotter.AxisColor(_barometerMode.Text, 0);
            }
            

            // The combo index is cast to byte, so no selection (-1) becomes 255. That, or any
            // index above 2, matches no case and leaves the plotter's unit unchanged.
            switch (PressureIndex)
            {
                case 0:
                    objPressurePlotter.SelectedUnit(_pressureBMUnits[0]);
                    break;
                case 1:
                    objPressurePlotter.SelectedUnit(_pressureBMUnits[1]);
                    break;
                case 2:
                    objPressurePlotter.SelectedUnit(_pressureBMUnits[2]);
                    break;
            }
        }

        /// <summary>
        /// Same setup as barometer mode, but named "Manometer" and with the unit taken from the
        /// absolute pressure combo box.
        /// </summary>
        private void ManometerFunctionality()
        {
            byte PressureIndex = (byte)cmbAbsolutePressure.SelectedIndex;
            pressureToolStripMenuItem.Text = "Pressure";

            _pressureAxis.Clear();
            _pressureAxis.Add("Manometer");
            objPressurePlotter.AxesNames(_pressureAxis);
            objPressurePlotter.Axisname = "Absolute Pressure - ";
            objPressurePlotter.UnitNames(_pressureBMUnits);
            if (objPressurePlotter.ColorUpdateCheck == true)
            {
                objPressurePlotter.ConfigureAxesColor(_manometerMode.Text);
            }
            else
            {
                objPressurePlotter.AxisColor(_manometerMode.Text, 0);
            }
           

            switch (PressureIndex)
            {
                case 0:
                    objPressurePlotter.SelectedUnit(_pressureBMUnits[0]);
                    break;
                case 1:
                    objPressurePlotter.SelectedUnit(_pressureBMUnits[1]);
                    break;
                case 2:
                    objPressurePlotter.SelectedUnit(_pressureBMUnits[2]);
                    break;
            }
        }

        /// <summary>
        /// Altimeter form gets two axis names, unlike the other modes, and uses the two-entry
        /// altitude unit list. Its unit comes from the absolute altitude combo box.
        /// </summary>
        private void AltimeterFunctionality()
        {
            byte AltitudeIndex = (byte)cmbAbsoluteAltitude.SelectedIndex;
            pressureToolStripMenuItem.Text = "Altitude";
            _pressureAxis.Clear();
            _pressureAxis.Add("Altimeter");
            _pressureAxis.Add("ss");
            objPressurePlotter.AxesNames(_pressureAxis);
            objPressurePlotter.Axisname = "Altitude - ";
            objPressurePlotter.UnitNames(_altimeterUnits);
            if (objPressurePlotter.ColorUpdateCheck == true)
            {
                objPressurePlotter.ConfigureAxesColor(_altimeterMode.Text);
            }
            else
            {
                objPressurePlotter.AxisColor(_altimeterMode.Text, 0);
            }
            

            // Only indices 0 and 1 exist for altitude units; any other index leaves the plotter's
            // unit unchanged.
            switch (AltitudeIndex)
            {
                case 0:
                    objPressurePlotter.SelectedUnit(_altimeterUnits[0]);
                    break;
                case 1:
                    objPressurePlotter.SelectedUnit(_altimeterUnits[1]);
                    break;
            }
        }
        /// <summary>
        /// Applies the checked mode menu item. It sets Mode, reconfigures the axes and units,
        /// re-centres the Y axis and the dial, and clears the plot. A fresh _pressureAxis list is
        /// built on each call. If several items were checked, the later checks win: manometer over
        /// barometer over altimeter.
        /// </summary>
        private void PressurePlotterModeIndex()
        {
            _pressureAxis = new List<string>();

            if (_altimeterMode.Checked == true)
            {
                Mode = (byte)enmMode.Altimeter;
                AltimeterFunctionality();
            }
            if (_barometerMode.Checked == true)
            {
                Mode = (byte)enmMode.Barometer;
                BarometerFunctionality();
            }
            if (_manometerMode.Checked == true)
            {
                Mode = (byte)enmMode.Manometer;
                ManometerFunctionality();
            }
            // Runs after Mode is set, because the Y-axis centre value is chosen by Mode.
            UpdatePressurePlotter();
            UpdateAnalogDial();
            objPressurePlotter.ResetPlotter(true);
            // The flag is raised so that other code can rescale the plotter.
            isUpdatePlotterScaleRequired = true;
 
        }
        #endregion

        #region UPDATE PLOTTER

        /// <summary>
        /// Centres the temperature Y axis on the current temperature, spanning division on each
        /// side. For example, 25 °C with division 5 gives scaleMin 20 and span 10, so the axis
        /// shows 20 to 30. Convert.ToInt16 rounds to the nearest whole number.
        /// </summary>
        private void UpdateTemperaturePlotter()
        {
            float temValue = Convert.ToSingle(objPressureTempData.GetTemperatureForSelectedUnit(objPressureTempData.TemperatureinDegC, TemperatureUnit));
            // A reading of exactly zero is treated as no data yet. The range is left unchanged and
            // only a trace line is written.
            if (temValue != 0)
            {
                scaleMin = Convert.ToInt16(temValue - division);
                span = Convert.ToInt16(division * 2);
                objTemperaturePlotter.SetYAxisRange(scaleMin, span, 1);
            }
            else
                BSTTraceLog.WriteLineIf(BSTTraceLog.Sm_TraceLevelSwitch.TraceInfo, "Value zero during intial scaling");

            
        }

        /// <summary>
        /// Centres the pressure Y axis on the current value of the active mode, the same way as for
        /// temperature but rounded with Int32. Any exception is shown in a message box and traced,
        /// instead of reaching the caller.
        /// </summary>
        private void UpdatePressurePlotter()
        {
            try
            {
                float Value = 0;
                switch (Mode)
                {
                    case (byte)enmMode.Altimeter:
                        // Altimeter mode converts the stored altitudeinMeter into the chosen
                        // altitude unit.
                        Value = Convert.ToSingle(objPressureTempData.AltitudeUnitValue(altitudeinMeter, AltitudeUnit));
                        break;
                    case (byte)enmMode.Barometer:
                        // Barometer mode centres on the reference pressure in the selected unit,
                        // not on a measured value.
                        Value = Convert.ToSingle(objPressureTempData.SeaLevelPressureUnitValue(Convert.ToSingle(referencePressureinhPa), SeaLevelPressureUnit));
                        break;
                    case (byte)enmMode.Manometer:
                        Value = Convert.ToSingle(objPressureTempData.GetAbsolutePressureForSelcetedUnit(objPressureTempData.PressureinPascal, AbsolutePressureUnit));
                        break;
                }

                // A zero value means nothing has been measured, so neither the range nor the plot
                // is changed.
                if (Value != 0)
                {
                    scaleMin = Convert.ToInt32(Value - division);
                    span = Convert.ToInt32(division * 2);
                    objPressurePlotter.SetYAxisRange(scaleMin, span, 1);
                    objPressurePlotter.ResetPlotter(true);
                }
                else
                    BSTTraceLog.WriteLineIf(BSTTraceLog.Sm_TraceLevelSwitch.TraceInfo, "Value zero during intial scaling");
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message);
                BSTTraceLog.WriteLineIf(BSTTraceLog.Sm_TraceLevelSwitch.TraceInfo, "Value zero during intial scaling");
            }
            
        }
        #endregion

        #region PLOTTER INITIALISATION  

        /// <summary>
        /// Hooks the plotters' unit menus back to the matching combo boxes, and their Reset buttons
        /// to the reset routines. Call it once, since each call adds another handler.
        /// </summary>
        private void PlottersEventSubscription()
        {
            objPressurePlotter.UnitChangedEvent += ObjPressurePlotter_UnitChangedEvent;
            objTemperaturePlotter.UnitChangedEvent += ObjTemperaturePlotter_UnitChangedEvent;
            objTemperaturePlotter.UnitNames(_temperatureUnits);
            objTemperaturePlotter.Reset.Click += ResetTemperaturePlotter_Click;
            objPressurePlotter.Reset.Click += ResetPressurePlotter_Click;
        }

        /// <summary>
        /// PressurePlotterInit must run before PressurePlotterLoadSettings. The load step looks for
        /// a checked item among the mode items that the init step adds.
        /// </summary>
        private void PlotterInit()
        {
            //Initialise the pressure plotter
            PressurePlotterInit();

            //Load Pressure plotter settings
            PressurePlotterLoadSettings();

            TemperaturePlotterInit();

            TemperaturePlotterLoadSettings();
        }    

        /// <summary>
        /// Sets the pressure plotter's tooltips, builds the Interrupt1 and the three mode menu
        /// items, and attaches their click handlers. Interrupt1 starts checked.
        /// </summary>
        private void PressurePlotterInit()
        {          
            objPressurePlotter.AxisBarItemVisibility = false;
            objPressurePlotter.UnitsBarITemtoolTip = "To change the units of the respective mode";
            objPressurePlotter.ResetBarITemtoolTip = "Resets the Pressure plotter to its initial configuration";
            objPressurePlotter.ColorBarITemtoolTip = "To configure the color of Pressure/Altitude data";
            objPressurePlotter.AxesZoomBarITemtoolTip = "Zoom in / out the Pressure/Altitude data to control the speed of plotting";

            _hwInterrupt1.Text = "Interrupt1";
            _hwInterrupt1.Checked = true;
            _hwInterrupt1.Click += Interrupt1_Click;

            _altimeterMode.Text = "Altimeter";
            _altimeterMode.Click += Altimeter_Click;
            _barometerMode.Text = "Barometer";
            _barometerMode.Click += Barometer_Click;
            _manometerMode.Text = "Manometer";
            _manometerMode.Click += Manometer_Click;

            objPressurePlotter.Plottermode.Visible = true;
            objPressurePlotter.Plottermode.Items.Add(_altimeterMode);
            objPressurePlotter.Plottermode.Items.Add(_barometerMode);
            objPressurePlotter.Plottermode.Items.Add(_manometerMode);
            objPressurePlotter.interruptDropDownItem.Items.Add(_hwInterrupt1);
        }

        
        /// <summary>
        /// Starts the pressure plot with a 0 to 1000 Y range and an X axis that begins at the
        /// current time as an OLE Automation date. It then colours the axis for the first checked
        /// mode item. If no mode item is checked, no colour is set.
        /// </summary>
        private void PressurePlotterLoadSettings()
        {
            objPressurePlotter.SetYAxisRange(0, 1000, 1);
            objPressurePlotter.SetXAxisRange(DateTime.Now.ToOADate(), 5.79282423132099E-05);
            objPressurePlotter.EnableXAxistoTimeFormat = true;
            objPressurePlotter.ResetPlotter(true);
            //Initial plotter colour 
            foreach (Syncfusion.Windows.Forms.Tools.XPMenus.BarItem menuItem in objPressurePlotter.Plottermode.Items)
            {
                if (menuItem.Checked == true)
                {
                    objPressurePlotter.AxisColor(menuItem.Text, 0);
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the temperature plotter's axis name, tooltips and first temperature unit.
        /// _temperatureUnits must already hold at least one entry.
        /// </summary>
        private void TemperaturePlotterInit()
        {
            objTemperaturePlotter.AxisBarItemVisibility = false;
            objTemperaturePlotter.Axisname = "Temperature - ";
            objTemperaturePlotter.UnitsBarITemtoolTip = "To change the units of Absolute Temperature";
            objTemperaturePlotter.ResetBarITemtoolTip = "Resets the Temperature plotter to its initial configuration";
            objTemperaturePlotter.ColorBarITemtoolTip = "To configure the color of Temperature data";
            objTemperaturePlotter.AxesZoomBarITemtoolTip = "Zoom in / out the Temperature data to control the speed of plotting";
            objTemperaturePlotter.SelectedUnit(_temperatureUnits[0]);
        }

        /// <summary>
        /// Starts the temperature plot with a 0 to 40 Y range and a time-based X axis that begins
        /// now. The colour is set with index 1, where the pressure plotter uses 0.
        /// </summary>
        private void TemperaturePlotterLoadSettings()
        {
            objTemperaturePlotter.AxesNames(_temperatureAxis);
            objTemperaturePlotter.AxisColor(_temperatureAxis[0], 1);
            objTemperaturePlotter.SetYAxisRange(0, 40, 1);
            objTemperaturePlotter.EnableXAxistoTimeFormat = true;
            objTemperaturePlotter.SetXAxisRange(DateTime.Now.ToOADate(), 5.79282423132099E-05);
            objTemperaturePlotter.ResetPlotter(true);
        }
        #endregion

        #region UPDATE CURRENT VALUES  
        /// <summary>
        /// Recomputes the pressure-derived display strings from PressureinPascal and
        /// referencePressureinhPa in each selected unit. It also stores the altitude number that
        /// UpdatePressurePlotter uses to centre the altimeter axis.
        /// </summary>
        private void UpdatePressureCurrentValues()
        {
           // Outside barometer mode, the sea-level value is just the reference pressure in the
           // chosen unit. In barometer mode it is computed from the measured pressure. It uses
           // the altitude of this pressure against the reference (altitudeinMeter is updated
           // only on the next line).
           if(Mode != (byte)enmMode.Barometer)
            {
                currentSeaLevelPressure = objPressureTempData.SeaLevelPressureUnitValue(Convert.ToSingle(referencePressureinhPa), SeaLevelPressureUnit);
            }
            else
            {
                currentSeaLevelPressure = objPressureTempData.GetSeaLevelPressureForSelectedUnit(objPressureTempData.PressureinPascal, referencePressureinhPa,Convert.ToDouble(objPressureTempData.GetAltitudeForSelectedUnit(objPressureTempData.PressureinPascal, referencePressureinhPa,0)), SeaLevelPressureUnit);            
            }
            // The altitude is computed with unit argument 0 and kept as a double for scaling.
            // currentAltitude, on the next line, holds the same altitude in the user's chosen
            // unit.
            altitudeinMeter = Convert.ToDouble(objPressureTempData.GetAltitudeForSelectedUnit(objPressureTempData.PressureinPascal, referencePressureinhPa,0));
            currentAltitude = objPressureTempData.GetAltitudeForSelectedUnit(objPressureTempData.PressureinPascal, referencePressureinhPa, AltitudeUnit);
            currentAbsolutePressure = objPressureTempData.GetAbsolutePressureForSelcetedUnit(objPressureTempData.PressureinPascal, AbsolutePressureUnit);
        }

        private void UpdateTemperatureCurrentValues()
        {
            currentTemperature = objPressureTempData.GetTemperatureForSelectedUnit(objPressureTempData.TemperatureinDegC, TemperatureUnit);
        }

        /// <summary>
        /// Pressure and temperature are computed independently, so their order does not matter.
        /// Both must run before the feeding and GUI update methods read the strings.
        /// </summary>
        private void UpdateCurrentValues()
        {
            UpdatePressureCurrentValues();
            UpdateTemperatureCurrentValues();
        }

        #endregion

        #region GUI EVENT HANDLERS

        /// <summary>
        /// Keeps the combo boxes in step when the unit is changed from the plotter's menu. An
        /// altitude unit always goes to the altitude combo. A pressure unit goes to the sea-level
        /// combo in barometer mode, and to the absolute pressure combo in every other mode.
        /// </summary>
        private void ObjPressurePlotter_UnitChangedEvent(String unit)
        {
            if (_altimeterUnits.Contains(unit))
            {                
                // Any altitude unit other than the first is taken as index 1, which relies on
                // _altimeterUnits having two entries.
                if (_altimeterUnits[0] == unit)
                {
                    cmbAbsoluteAltitude.SelectedIndex = 0;
                }
                else
                {
                    cmbAbsoluteAltitude.SelectedIndex = 1;
                }
            }
            else
            {
                if (Mode == (byte)enmMode.Barometer)
                {
                    if (_pressureBMUnits[0] == unit)
                    {
                        cmbSeaLevelPressure.SelectedIndex = 0;
                    }
                    else if (_pressureBMUnits[1] == unit)
                    {
                        cmbSeaLevelPressure.SelectedIndex = 1;
                    }
                    else if (_pressureBMUnits[2] == unit)
                    {
                        cmbSeaLevelPressure.SelectedIndex = 2;
                    }
                }
                else
                {
                    if (_pressureBMUnits[0] == unit)
                    {
                        cmbAbsolutePressure.SelectedIndex = 0;
                    }
                    else if (_pressureBMUnits[1] == unit)
                    {
                        cmbAbsolutePressure.SelectedIndex = 1;
                    }
                    else if (_pressureBMUnits[2] == unit)
                    {
                        cmbAbsolutePressure.SelectedIndex = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the chosen temperature unit to combo index 0 to 2. A unit matching none of the
        /// first three entries leaves the combo unchanged.
        /// </summary>
        private void ObjTemperaturePlotter_UnitChangedEvent(String unit)
        {
            if (_temperatureUnits[0] == unit)
            {
                cmbAbsoluteTemperature.SelectedIndex = 0;
            }
            else if (_temperatureUnits[1] == unit)
            {
                cmbAbsoluteTemperature.SelectedIndex = 1;
            }
            else if (_temperatureUnits[2] == unit)
            {
                cmbAbsoluteTemperature.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Works like a radio group: it checks the clicked item, clears the other two modes, and
        /// then rebuilds the plotter for the new mode.
        /// </summary>
        private void Manometer_Click(object sender, EventArgs e)
        {
            var menuItem = sender as Syncfusion.Windows.Forms.Tools.XPMenus.BarItem;
            menuItem.Checked = true;
            _altimeterMode.Checked = false;
            _barometerMode.Checked = false;
            PressurePlotterModeIndex();
        }

        private void Altimeter_Click(object sender, EventArgs e)
        {
            var menuItem = sender as Syncfusion.Windows.Forms.Tools.XPMenus.BarItem;
            menuItem.Checked = true;
            _barometerMode.Checked = false;
            _manometerMode.Checked = false;
            PressurePlotterModeIndex();
        }

        /// <summary>
        /// Toggles the Interrupt1 item and passes its new state to the plotter. Interrupt1 is the
        /// only item wired to this handler, so reading _hwInterrupt1 gives the toggled value.
        /// </summary>
        private void Interrupt1_Click(object sender, EventArgs e)
        {
            var menuItem = sender as Syncfusion.Windows.Forms.Tools.XPMenus.BarItem;
            menuItem.Checked = !menuItem.Checked;
            objPressurePlotter.InterruptsEnabled(_hwInterrupt1.Checked, false);
        }

        private void Barometer_Click(object sender, EventArgs e)
        {
            var menuItem = sender as Syncfusion.Windows.Forms.Tools.XPMenus.BarItem;
            menuItem.Checked = true;
            _altimeterMode.Checked = false;
            _manometerMode.Checked = false;
            PressurePlotterModeIndex();
        }

        private void ResetTemperaturePlotter_Click(object sender, EventArgs e)
        {
            TemperaturePlotterReset();
        }

        /// <summary>
        /// Runs the plotter's own reset, restarts the X axis at the current time with
        /// _spanDuration, then re-centres the Y axis on the current temperature.
        /// </summary>
        private void TemperaturePlotterReset()
        {
            objTemperaturePlotter.Reset_Click();
            objTemperaturePlotter.SetXAxisRange(System.DateTime.Now.ToOADate(), _spanDuration);
            UpdateTemperaturePlotter();
        }

        private void ResetPressurePlotter_Click(object sender, EventArgs e)
        {
            PressurePlotterReset();
        }

        /// <summary>
        /// Works like the temperature reset, but the Y axis is re-centred on the current value for
        /// the active pressure mode.
        /// </summary>
        private void PressurePlotterReset()
        {
            objPressurePlotter.Reset_Click();

            objPressurePlotter.SetXAxisRange(System.DateTime.Now.ToOADate(), _spanDuration);
            UpdatePressurePlotter();
        }
        #endregion


        /// <summary>
        /// Gets the ChipId of the IC
        /// </summary>
        public string ChipId { get; set; }
        public string TrimRevID { get; set; }

        #region IPlugin Implementation

        /// <summary>
        /// Each time the host is assigned, this plug-in is registered with the new host.
        /// </summary>
        public BSTMVDLLInterface.IMVDLLPluginHost Host
        {
            get
            {
                return this.NextGenHost;
            }
            set
            {
                this.NextGenHost = value;
                NextGenHost.Register(this);
            }
        }

        /// <summary>
        /// The view is kept hidden while the XML configuration and docking layout are built. It is
        /// then shown and aligned with the default view alignment.
        /// </summary>
        void BSTMVDLLInterface.IMVDLLPlugin.ShowUI(string xmlFileName)
        {
            Visible = false;
            XMLFileName = xmlFileName;
            InitUserInterface();
            this.Show();
            this.SetDefaultViewAlignment();
        }

        private void InitUserInterface()
        {
            this.InitXmlConfiguration();
            this.InitViewManager(dockingManager1, false);
        }

        /// <summary>
        /// No chip ID is read; an empty string is always returned for any file.
        /// </summary>
        string BSTMVDLLInterface.IMVDLLPlugin.GetChipId(string xmlFileName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Waits 500 ms, clears blRunBGWorker, and closes the interrupt view if one exists.
        /// CloseForm is set before Close so the form is allowed to close.
        /// </summary>
        void BSTMVDLLInterface.IMVDLLPlugin.DisposeAll()
        {
            System.Threading.Thread.CurrentThread.Join(500);
            blRunBGWorker = false;
            if (_objInterruptView != null)
            {
                _objInterruptView.ClearBinding();
                _objInterruptView.CloseForm = true;
                _objInterruptView.Close();
            }
        }

        void BSTMVDLLInterface.IMVDLLPlugin.LoadSensorSettings(string filename)
        {
            LoadSensorSettings(filename);
        }

        void BSTMVDLLInterface.IMVDLLPlugin.SaveSensorSettings(string filename)
        {
            SaveSensorSettings(filename);
        }

        /// <summary>
        /// Reads a file in the layout SaveSensorSettings writes. It expects a header line naming
        /// the sensor, four lines skipped unread, 128 user-page register lines, three more skipped
        /// lines and 62 NVM data lines. Each section is sent to the device as soon as it is fully
        /// parsed.
        /// </summary>
        private void LoadSensorSettings(string filename)
        {
            String str;
            int iRegValue = 0;

            System.IO.StreamReader rdFilename = new System.IO.StreamReader(filename);

            //read header line
            str = rdFilename.ReadLine();
            // The first line must contain CBoard.SensorName; otherwise the file is refused before
            // anything is changed.
            if (str == null || !str.Contains(CBoard.SensorName))
            {
                rdFilename.Close();
                MessageBox.Show("Please select a valid file to load data.", "Development Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Read Blank space
            str = rdFilename.ReadLine();
            //Read User ID line
            str = rdFilename.ReadLine();
            //Read Blank space
            str = rdFilename.ReadLine();
            //Read Column header
            str = rdFilename.ReadLine();

            // A register line is "0x" plus a two-digit address, six spaces, then "0x" and two data
            // digits, so Substring(10, 4) is the "0xNN" data field. Convert.ToInt16 with base 16
            // accepts the "0x" prefix. A shorter or missing line is refused like a bad value.
            for (int i = 0; i <= 0x7F; i++)
            {
                // Reaching the end of the file gives null, and Substring then throws. That lands
                // in the catch below, like any other malformed line.
                str = rdFilename.ReadLine();
                try
                {
                    str = str.Substring(10, 4);
                    iRegValue = Convert.ToInt16(str, 16);
                }
                catch (Exception)
                {
                    // Returning here leaves any earlier entries already stored in the shadow map,
                    // but the user page is not sent to the device.
                    rdFilename.Close();
                    MessageBox.Show("Register values stored are incorrect. Please load a valid file.", "Development Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // AllowIndexToUpdateAgain is raised before every index write and lowered once
                // after the loop. That lets all 128 entries, 0x00 to 0x7F, be stored.
                objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP.AllowIndexToUpdateAgain = true;
                objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP[(byte)i] = (byte)iRegValue;
            }
            objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP.AllowIndexToUpdateAgain = false;
            // The user page is written before the NVM section is parsed. An error in the NVM part
            // below therefore leaves the new user page already written.
            this.WriteUserPageSettings();

            //Read Blank space
            str = rdFilename.ReadLine();
            //Read ckech-tag header line
            str = rdFilename.ReadLine();
            //Read Column header
            str = rdFilename.ReadLine();
            // 62 values, indices 0 to 61, fill _nvmmemoryMapValues. WriteNVMSettings pairs them
            // into 31 LSB/MSB rows.
            for (int i = 0; i <= 61; i++)
            {
                str = rdFilename.ReadLine();
                try
                {
                    str = str.Substring(10, 4);
                    iRegValue = Convert.ToInt16(str, 16);
                }
                catch (Exception)
                {
                    rdFilename.Close();
                    MessageBox.Show("Register values stored are incorrect. Please load a valid file!", "Development Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                _nvmmemoryMapValues[i] = (byte)iRegValue;
            }
            rdFilename.Close();
            this.WriteNVMSettings();
        }

        /// <summary>
        /// Writes the live BAP482MMP register map and the stored NVM rows as text. Addresses and
        /// data are two-digit uppercase hex with an "0x" prefix, formatted with the invariant
        /// culture. The first five lines are the ones LoadSensorSettings reads or skips before the
        /// register lines.
        /// </summary>
        private void SaveSensorSettings(string filename)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                string FullPath = System.IO.Path.GetFullPath(filename);
                // With no extension, the bare path is deleted and the file is written with a .txt
                // extension instead.
                if (!System.IO.Path.HasExtension(FullPath))
                {
                    System.IO.File.Delete(FullPath);
                    filename = System.IO.Path.ChangeExtension(FullPath, ".txt");
                }

                sw = System.IO.File.CreateText(filename);
                sw.WriteLine(CBoard.SensorName + " Development Desktop-Memory Map Register values");
                sw.WriteLine("Date and time of file saved " + System.DateTime.Now.ToString());
                sw.WriteLine("Page 0");
                sw.WriteLine("Address   Data");
                sw.WriteLine();
                for (int i = 0; i <= 0x7F; i++)
                {
                    // Each line is "0x" plus the address, six spaces, then "0x" plus the data, for
                    // example "0x1A      0x3F". LoadSensorSettings relies on this layout for its
                    // fixed offsets.
                    sw.WriteLine("0x" + string.Format(CultureInfo.InvariantCulture, "{0:X2}", i) + "      0x" +
                        string.Format(CultureInfo.InvariantCulture, "{0:X2}", this.objBMP380Sensor.ObjBAP380.BAP482MMP[(byte)i]));
                }
                sw.WriteLine();
                sw.WriteLine("NVM Page");
                sw.WriteLine("Address   Data");

                // Each NVM address writes two lines, LSB then MSB, both carrying the same address.
                // Load counts 62 data lines and ignores the addresses. A row that _nvmRowValues does not
                // hold is left out.
                for (byte i = 0; i <= 0x1F; i++)
                {
                    if (_nvmRowValues != null && _nvmRowValues.ContainsKey(i))
                    {
                        List<byte> memValues = _nvmRowValues[i];
                        sw.WriteLine("0x" + string.Format(CultureInfo.InvariantCulture, "{0:X2}", i) + "      0x" + string.Format(CultureInfo.InvariantCulture, "{0:X2}", memValues[0]));
                        sw.WriteLine("0x" + string.Format(CultureInfo.InvariantCulture, "{0:X2}", i) + "      0x" + string.Format(CultureInfo.InvariantCulture, "{0:X2}", memValues[1]));
                    }
                }
                sw.WriteLine("END");
                sw.Close();
            }
            catch (System.Exception err)
            {
                BSTTraceLog.WriteLineIf(BSTTraceLog.Sm_TraceLevelSwitch.TraceInfo, "Exception in save sensor settings.\n" + err.Message);
                if (sw != null)
                {
                    sw.Close();
                }
                MessageBox.Show("Sensor settings could not be saved.\n" + err.Message, "Development Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends the whole shadow memory map to the device in one WriteBytes call with bTransmit
        /// cleared. It then waits about one second before returning.
        /// </summary>
        private void WriteUserPageSettings()
        {
            bTransmit = false;
            objBMP380Sensor.ObjBAP380.WriteBytes(0, objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP.MemoryMap, EWriteRespone.Write, 1, 0);
            bTransmit = true;
            System.Threading.Thread.CurrentThread.Join(1000);
        }

        /// <summary>
        /// Turns the 62 loaded bytes into LSB/MSB pairs for NVM rows 0x00 to 0x1E. For example, row
        /// 0 gets indices 0 and 1, and row 0x1E gets indices 60 and 61. The rows are stored in
        /// _nvmRowValues, shown in the NVM register view, and written through that view's write
        /// event.
        /// </summary>
        private void WriteNVMSettings()
        {
            int i = 0;
            byte registerAddress = 0;

            while (registerAddress <= 0x1E)
            {
                byte Lsb = _nvmmemoryMapValues[i];
                byte Msb = _nvmmemoryMapValues[i + 1];
                List<byte> values = new List<byte> { Lsb, Msb };

                // If _nvmRowValues is null, nothing is stored, yet the view is still refreshed and the
                // write event still fires.
                if (_nvmRowValues != null)
                {
                    // An existing row is replaced and a new one is added, so loading twice leaves
                    // one entry per address.
                    if (_nvmRowValues.ContainsKey(registerAddress))
                    {
                        _nvmRowValues[registerAddress] = values;
                    }
                    else
                    {
                        _nvmRowValues.Add(registerAddress, values);
                    }
                }
                registerAddress = (byte)(registerAddress + 1);
                i += 2;
            }
            // If the NVM register view has not been opened yet, it is opened through its menu
            // handler so the update and write calls below have a view to use.
            if (_objNvmRegisterView == null)
                nvmregisterToolStripMenuItem_Click(null, null);
            this.UpdateNvmRegisterView();
            this.NvmRegisterView_WriteButtonEvent();
        }

        void BSTMVDLLInterface.IMVDLLPlugin.ResizeViews()
        {
            ResizePanels();
        }

        void BSTMVDLLInterface.IMVDLLPlugin.SetFocus()
        {
            Focus();
        }

        void BSTMVDLLInterface.IMVDLLPlugin.CommunicationInterfaceChanged(byte CInterface)
        {
        }

        #endregion

        #region ModelView_StandardControlEvents

        /// <summary>
        /// Starts or stops streaming and switches the controls to match. On start, a FIFO stream
        /// command is sent, the decoder buffer is cleared, both plots are reset, and streaming
        /// begins. Register export and the sampling-rate box are locked until streaming stops.
        /// </summary>
        public void HandleStreamingData(bool Start, bool newSession = false)
        {
            if (Start) //Starting the Data Streaming
            {
                Protocol.Set.StartStopStreaming(EStreamingFeature.StreamingFIFO, ESamples.Sample256, CommandHeaderType.CMD_START_STREAM_ADD);//Data Ready streaming started
                // The pause after the stream command comes before the buffer is cleared.
                System.Threading.Thread.CurrentThread.Join(200);
                Protocol.ProtocolDecoder.StreamingData.M_ClearBuffer();

                // A new data log is prepared only when a new session is requested and an exporter
                // exists.
                if (newSession && _objDataexport != null)
                {
                    _objDataexport.PrepareDatalog();
                }

                _start = true;

                objPressurePlotter.ResetPlotter(true);
                objTemperaturePlotter.ResetPlotter(true);

                System.Threading.Thread.Sleep(10);

                blStartButtonClicked = true;
                //To check for header export
                CheckForHeaderExport();
                StartStreaming();
                System.Threading.Thread.CurrentThread.Join(200);
                // A rescale is requested once streaming has started, so that other code can fit
                // the plotters to the live values.
                isUpdatePlotterScaleRequired = true;
                btnExportRegisters.Enabled = false;
                btnExportRegisters.BackColor = SystemColors.ControlDark;
                txtDefaultSamplingRate.Enabled = false;
            }
            else //if Stop Button was pressed
            {
                _start = false;
                blStartButtonClicked = false;
                //Stop Data Streaming
                StopStreaming();
                btnExportRegisters.Enabled = true;
                btnExportRegisters.BackColor = Color.FromArgb(0, 59, 106);
                // On stop, the sampling-rate box is re-enabled only when the custom sampling-rate
                // option is selected.
                if (rdbtnCustomSamplingRate.Checked)
                {
                    txtDefaultSamplingRate.Enabled = true;
                }
                if (_objInterrupts != null)
                {
                    _objInterrupts.ClearInterruptData();
                }
            }
            // Runs for both start and stop, with Start telling it which way to switch the
            // remaining controls.
            ControlsDisabled(Start);
        }

        /// <summary>
        /// Sends the streaming command to the board and sets blIsUpdateGraphRequired after the
        /// stop.
        /// </summary>
        private void StopStreaming()
        {
            Protocol.Set.StartStopStreaming(EStreamingFeature.StreamingFIFO, ESamples.Sample256, CommandHeaderType.CMD_START_STREAM_ADD);
            blIsUpdateGraphRequired = true;
        }
        #endregion
    }
}
