/*
 * Drives this sensor view's bus setup, streaming and panel layout. Values from sensorConfiguration
 * set the SPI/I2C parameters, chip select, device address and board supply. StartStreaming then
 * sends the streaming settings to the board and starts infinite streaming. A background worker
 * drains decoded samples, passes each to the stream manager that matches the _bmp580Enabled or
 * BMP486Enabled flag, and pushes the result to the plotters, dial, export and interrupt LEDs.
 * Shared flags such as blStartButtonClicked, isHeaderExportNeeded and blIsUpdateGraphRequired
 * coordinate UI events with that worker, and Dispose tears the whole view down.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using BSTSensors;
using BSTBoard;
using BSTAsics;
using BaseMasterView;
using BSTProtocol;
using BSTUserControlLib;
using System.IO.Ports;
using System.Management;
using BSTUtil;
using XMLConfigLib;
using BSTMVDLLInterface;
using Syncfusion.Windows.Forms.Tools;
using System.Linq;

namespace BMP482
{
    public partial class BMP482 : BaseSensorView, IMVDLLPlugin
    {
        /// <summary>
        /// Function that disables the Controls
        /// </summary>
        /// <param name="disabled"></param>
        private void ControlsDisabled(bool disabled)
        {

            // Passing true disables and false re-enables each setting control below. The
            // force-measurement button and ODR box are then set again only at the power-mode index
            // that matches the active variant.
            cmbPowerMode.Enabled = !disabled;
            rdbtnDefaultSamplingRate.Enabled = !disabled;
            rdbtnCustomSamplingRate.Enabled = !disabled;
            chkPressureEnable.Enabled = !disabled;
            chkTemperatureEnable.Enabled = !disabled;
            cmbOversamplingPressure.Enabled = !disabled;
            cmbOverSamplingTemperature.Enabled = !disabled;
            cmbPressureRange.Enabled = !disabled;
            cmbODR.Enabled = !disabled;

            if (_bmp580Enabled)
            {
                // For the BMP580 variant, power-mode index 2 is the one where the
                // force-measurement button is toggled. At other indexes the button keeps its
                // current state.
                if (cmbPowerMode.SelectedIndex == 2)
                {
                    this.ButtonColor(btnForceMeasurement, !disabled);
                    cmbODR.Enabled = !disabled;

                }
            }
            else
            {
                // The other variants use index 1 for the same toggle, so each power-mode index
                // means something different per variant.
                if (cmbPowerMode.SelectedIndex == 1)
                {
                    this.ButtonColor(btnForceMeasurement, !disabled);
                    cmbODR.Enabled = !disabled;

                }
                // Load/save is reported as not required at power-mode index 2 and as required at
                // every other index, whatever the disabled argument is.
                if (cmbPowerMode.SelectedIndex == 2)
                {
                    Host.LoadSaveRequired(false);
                }
                else
                {
                    Host.LoadSaveRequired(true);
                }
            }
            this.ButtonColor(btnSoftreset, !disabled);
            this.ButtonColor(btnPOReset, !disabled);
            // These child views may not have been opened yet, so each is null-checked before its
            // buttons are switched.
            if (_objCalibrationRegistersView != null)
            {
                this._objCalibrationRegistersView.DisableReadButton = !disabled;
            }
            if (_objGain != null)
            {
                _objGain.ButtonsState(!disabled);
            }
        }

        void IMVDLLPlugin.SensorInterface()
        {
                // A new selection dialog is built on every call. The follow-up sequence runs only
                // when the user confirms with OK and the dialog reports I2C.
                _objInterfaceSelection = new InterfaceSelection(this, objBMP380Sensor);
            if (System.Windows.Forms.DialogResult.OK == _objInterfaceSelection.ShowDialog() && _objInterfaceSelection.IsI2C)
            {
                // Register 0x00 receives a zero, then the dialog's I2C flag is cleared so a later
                // check starts from the non-I2C state.
                objBMP380Sensor.ObjBAP380.Write(0x00, 0x00);
                _objInterfaceSelection.IsI2C = false;
                // AllowIndexToUpdateAgain is raised on the memory map of the active variant. It
                // stays raised only while the reads, waits and writes below run, and the end of
                // this block clears it again.
                if(_bmp580Enabled)
                    objBMP380Sensor.ObjBAP380.BAP580MMP.AllowIndexToUpdateAgain = true;
                else
                    objBMP380Sensor.ObjBAP380.BAP482MMP.AllowIndexToUpdateAgain = true;
                ReadBinaryViewdata();
                // Join on the current thread with a timeout blocks for that time. This gives a
                // fixed 2 s pause between refreshing the binary view and reading register 0x7E.
                Thread.CurrentThread.Join(2000);
                objBMP380Sensor.ObjBAP380.ReadBytes(0x7E, 1, EWriteMode.Single_Write);
                Thread.CurrentThread.Join(100);
                // Only the BMP580 variant writes its INT_CONFIG register here, followed by another
                // 100 ms pause.
                if (_bmp580Enabled)
                {
                    objBMP380Sensor.ObjBAP380.Write((byte)enmRegister.INT_CONFIG, 0x3B);
                    Thread.CurrentThread.Join(100);
                }
                if (_bmp580Enabled)
                    objBMP380Sensor.ObjBAP380.BAP580MMP.AllowIndexToUpdateAgain = false;
                else
                    objBMP380Sensor.ObjBAP380.BAP482MMP.AllowIndexToUpdateAgain = false;
            }
        }

        /// <summary>
        /// Function to configure the Sensor
        /// </summary>
        private void ConfigSensorInterface()
        {
            // Each stored setting string is parsed as a decimal number, narrowed to a byte and
            // cast to its enum. The configuration must therefore hold the enum's numeric value,
            // not its name, and a non-numeric string makes Convert throw.
            SPISettings spiSettings = sensorConfiguration.GetCommSettings().SPISettings;

            ////SPI Setting initialization
            CInterfaceSelection.SPILength = (ESPILength)(byte)Convert.ToUInt16(spiSettings.SelectedSPILength);
            CInterfaceSelection.SPISPEED = (ESPISpeed)(byte)Convert.ToUInt16(spiSettings.SelectedSPICSpeed);
            CInterfaceSelection.SPIMODE = (ESPIMode)(byte)Convert.ToUInt16(spiSettings.SelectedSPIMode);

            //I2C Setting initialization
            CInterfaceSelection.I2CSPEED = (EI2CSpeed)(byte)Convert.ToUInt16(sensorConfiguration.GetCommSettings().I2CSettings.SelectedI2CSpeed);
            // Chip select and device address are applied last, after the static speed, mode and
            // length settings.
            this.ConfigurePressureSensorInterface();
        }

        /// <summary>
        /// Function to handle the Board(T2) power Details
        /// </summary>
        private void SetBoardPowerDetails()
        {
            // The four voltage limits are assigned to CBoard before SetVDDVDDIO is called. Both
            // supplies are then switched on with the configured VDD and VDDIO values.
            PowerDetails supplyDetails = sensorConfiguration.GetBoardPowerDetails();

            CBoard.VDDIOMaxValue = supplyDetails.BoardVDDIOMAX;
            CBoard.VDDIOMinValue = supplyDetails.BoardVDDIOMIN;
            CBoard.VDDMaxValue = supplyDetails.BoardVDDMAX;
            CBoard.VDDMinValue = supplyDetails.BoardVDDMIN;

            CBoard.SetVDDVDDIO(true, supplyDetails.BoardVDD, true, supplyDetails.BoardVDDIO);
        }

        /// <summary>
        /// Function to configure Sensor Interface
        /// </summary>
        private void ConfigurePressureSensorInterface()
        {
            // Only the first SPI configuration entry and its first chip select are used; an empty
            // list makes the indexing throw.
            AsicConfiguredData asicinfo = sensorConfiguration.GetConfiguredPressureData();

            objBMP380Sensor.ObjBAP380.ChipSelect = this.PopulateChipSelect(asicinfo.SPIConfigList[0].ChipSelect[0].PinType, asicinfo.SPIConfigList[0].ChipSelect[0].MultiIOPinNo);
            objBMP380Sensor.ObjBAP380.ProtocolSelect = MultioIOMASKS.None;
            // The configured pin state chooses the analog switch: true gives On, false gives Off.
            if (asicinfo.SPIConfigList[0].ChipSelect[0].MultiIOPinstate == true)
            {
                objBMP380Sensor.ObjBAP380.AnalogSwitchState = EONOFF.On;
            }
            else
            {
                objBMP380Sensor.ObjBAP380.AnalogSwitchState = EONOFF.Off;
            }
            // LoadAddress is parsed in base 16, so a configured "1A" becomes device address 26.
            objBMP380Sensor.ObjBAP380.DeviceAddress = Convert.ToUInt16(asicinfo.objI2CDetails.LoadAddress, 16);
        }

        /// <summary>
        /// Function to initialise the required communication to the sensor
        /// </summary>
        private void InitialiseSensorCommunication()
        {
            // IsI2CActive decides the bus. I2C gets a setup built with the I2C speed; anything
            // else gets an SPI setup built with clock speed, length and mode.
            List<AsicConfiguredData> asicinfo = sensorConfiguration.GetAsicConfiguredDataList();
            CommunicationSetting commInterface = sensorConfiguration.GetCommSettings();

            ESensorInterface eSensor;
            SensorCommunicationSetup communicationprocess;

            if (sensorConfiguration.IsI2CActive() == true)
            {
                string strI2cSpeed = commInterface.I2CSettings.SelectedI2CSpeed;
                communicationprocess = new I2CCommunicationSetup(asicinfo, strI2cSpeed);
                eSensor = ESensorInterface.I2C;
            }
            else
            {
                string strCS_Speed = commInterface.SPISettings.SelectedSPICSpeed, strMode = commInterface.SPISettings.SelectedSPIMode, strLength = commInterface.SPISettings.SelectedSPILength;
                communicationprocess = new SPICommunicationSetup(asicinfo, strCS_Speed, strLength, strMode);
                eSensor = ESensorInterface.SPI;
            }
            // The chosen bus is recorded on the sensor before initialisation runs.
            objBMP380Sensor.SensorInterface = eSensor;

            communicationprocess.Initialise(false, false);
            // A fixed 200 ms pause, a Join with a timeout on the current thread, follows
            // initialisation before the caller continues.
            Thread.CurrentThread.Join(200);
        }

        /// <summary>
        /// Function to populate Chipselect value
        /// </summary>
        /// <param name="pintype"></param>
        /// <param name="pinno"></param>
        /// <returns></returns>
        private ESensorInterfaceCS PopulateChipSelect(string pintype, byte pinno)
        {
            EChipSelect eCSensor;
            // A pin type containing "multi" in any case gets the pin number appended to the
            // unchanged type, e.g. "MultiIO" with pin 3 parses "MultiIO3". Any other type is
            // lower-cased first and parsed as is.
            if (pintype.ToLower().Contains("multi"))
            {
                string strCS = pintype + Convert.ToString(pinno);
                // Enum.Parse is case-sensitive here and throws ArgumentException when the built
                // name matches no EChipSelect member.
                eCSensor = (EChipSelect)Enum.Parse(typeof(EChipSelect), strCS);
            }
            else
            {
                eCSensor = (EChipSelect)Enum.Parse(typeof(EChipSelect), pintype.ToLower());
            }

            // The chip-select value is converted to a byte and reinterpreted as
            // ESensorInterfaceCS, so the two enums must share numeric values.
            return (ESensorInterfaceCS)Convert.ToByte(eCSensor);
        }

        /// <summary>
        /// Event Handler to unsubscribe Memory Map Events
        /// </summary>
        private void UnsubscribeMemoryMapEvents()
        {
            // Removing handlers that were never added has no effect. Once they are removed, memory
            // map updates no longer reach this view.
            BMP482MMP.ASICPropertyUpdateEvent -= new BSTAsics.BMP482MMP.AsicProperty(BMP482MMPASICPropertyUpdateEvent);
            BMP482MMP.BinaryViewUpdateEvent -= new BSTAsics.BMP482MMP.BinaryViewUpdate(BMP482MMP_BinaryViewUpdateEvent);
        }

        /// <summary>
        /// Perform the required deinitialization before closing TestMasterView
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Teardown runs only for an explicit dispose with a component container; base.Dispose
            // is still called at the end in every case.
            if (disposing && components != null)
            {
                try
                {
                    // The worker's handler is detached and cancellation is requested first, ahead
                    // of disposing the views and sensor that its loop uses.
                    bgw.DoWork -= Bgw_DoWork;
                    bgw.CancelAsync();
                    bgw.Dispose();
                    //Dispose forms which are already open
                    if (_objRegisterAccess != null)
                        _objRegisterAccess.Dispose();
                    if (_objCalibration != null)
                    {
                        _objCalibration.Dispose();
                        _objCalibration = null;
                    }
                    if (_objBinaryView != null)
                        _objBinaryView.Dispose();
                    if (_objCalibrationRegistersView != null)
                        _objCalibrationRegistersView.Dispose();
                    if (objDial != null)
                        objDial.Dispose();
                    // The data log is closed before the exporter itself is disposed.
                    if (_objDataexport != null)
                    {
                        _objDataexport.CloseDatalog();
                        _objDataexport.Dispose();
                    }
                        
                    if (_objInterfaceSelection != null)
                        _objInterfaceSelection.Dispose();
                    if (_objFIFO != null)
                        _objFIFO.Dispose();
                    if (_objInterrupts != null)
                        _objInterrupts.Dispose();
                    // The NVM view's three handlers are removed before disposal and the field is
                    // nulled, so the disposed form can no longer be reached through this
                    // reference.
                    if (_objNvmRegisterView != null)
                    {
                        _objNvmRegisterView.ReadButtonEvent -= NvmRegisterView_ReadButtonEvent;
                        _objNvmRegisterView.WriteButtonEvent -= NvmRegisterView_WriteButtonEvent;
                        _objNvmRegisterView.FormClosing -= NvmRegisterView_FormClosing;
                        _objNvmRegisterView.Dispose();
                        _objNvmRegisterView = null;
                    }
                    if (_objCrcCheck != null)
                    {
                        _objCrcCheck.Dispose();
                        _objCrcCheck = null;
                    }
                    if (_objGain != null)
                    {
                        _objGain.Dispose();
                        _objGain = null;
                    }
                    // The view manager, docking manager and designer components go after the child
                    // forms.
                    DisposeViewManager(true);
                    dockingManager1.Dispose();
                    components.Dispose();//Dispose the components which are not needed once the TestMasterView UI is closed
                    this.UnsubscribeMemoryMapEvents();
                    this.UnSubscribeBMP580MemoryMapEvents();

                    //Dispose sensor communication
                    if (this.objBMP380Sensor != null)
                    {
                        this.objBMP380Sensor.ObjBAP380.Dispose();
                        objBMP380Sensor.dispose();
                    }
                    // This block runs only if _objDataexport is still set, and it also flips the
                    // check state of the data-export menu item.
                    if (_objDataexport != null)
                    {
                        _objDataexport.Dispose();
                        _objDataexport = null;
                        dataexporttoolStripMenuItem.Checked = !dataexporttoolStripMenuItem.Checked;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception inside the teardown skips the remaining steps but is only
                    // logged, so base.Dispose still runs afterwards.
                    BSTTraceLog.WriteLineIf(BSTTraceLog.Sm_TraceLevelSwitch.TraceInfo, "Exception in Dispose.\n" + ex.Message);
                }
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Holds the rate set by either ODR handler; the default-rate branch of
        /// SendBMP482PressureStreaming reads it.
        /// </summary>
        public double DataRate { get; set; }
        /// <summary>
        /// Maps the ODR list index to DataRate and its display text. Indexes 12 to 15 all give 240,
        /// and an index above 15 leaves DataRate unchanged and the text empty.
        /// </summary>
        public void HandleODRComboBox(byte index)
        {
            string textSamplingTime = string.Empty;
            switch (index)
            {
                case 0: DataRate = 200; textSamplingTime = "200"; break;
                case 1: DataRate = 0.12; textSamplingTime = "0.12"; break;
                case 2: DataRate = 0.23; textSamplingTime = "0.23"; break;
                case 3: DataRate = 0.47; textSamplingTime = "0.47"; break;
                case 4: DataRate = 0.94; textSamplingTime = "0.94"; break;
                case 5: DataRate = 1.88; textSamplingTime = "1.88"; break;
                case 6: DataRate = 3.75; textSamplingTime = "3.75"; break;
                case 7: DataRate = 7.5; textSamplingTime = "7.5"; break;
                case 8: DataRate = 15; textSamplingTime = "15"; break;
                case 9: DataRate = 30; textSamplingTime = "30"; break;
                case 10: DataRate = 60; textSamplingTime = "60"; break;
                case 11: DataRate = 120; textSamplingTime = "120"; break;
                case 12:
                case 13:
                case 14:
                case 15: DataRate = 240; textSamplingTime = "240"; break;
            }

            // The text box is updated only while the default sampling rate is selected, so a
            // custom value typed by the user is not overwritten.
            if (this.rdbtnDefaultSamplingRate.Checked)
            {
                this.txtDefaultSamplingRate.Text = textSamplingTime;
            }
        }

        /// <summary>
        /// Looks the rate up in _dictBMP580ODRValues by index, and an index missing from the
        /// dictionary throws KeyNotFoundException. The shown text is the value's default ToString
        /// form.
        /// </summary>
        public void HandleBMP580ODRComboBox(byte index)
        {
            DataRate = _dictBMP580ODRValues[index];
            string textSamplingTime = _dictBMP580ODRValues[index].ToString();
                
            if (rdbtnDefaultSamplingRate.Checked)
            {
                txtDefaultSamplingRate.Text = textSamplingTime;
            }
        }
        /// <summary>
        /// Function to start the streaming
        /// </summary>
        private void StartStreaming()
        {
            // Settings must reach the board before the start command. Plot axes and sample counts
            // are reset only after streaming has started.
            this.SendBMP482PressureStreaming();
            Protocol.Set.StartStopStreaming(EStreamingFeature.PressureSensor, ESamples.Infinite_Samples, CommandHeaderType.API_SIGN);
            UpdateNumberofSamplestoRead();
        }

        /// <summary>
        /// Function to Update Number of samples to read
        /// </summary>
        private void UpdateNumberofSamplestoRead()
        {
            // Both plotters start their X axis at the current time, as an OLE Automation date,
            // spanning _spanDuration.
            objPressurePlotter.SetXAxisRange(DateTime.Now.ToOADate(), _spanDuration);
            objTemperaturePlotter.SetXAxisRange(DateTime.Now.ToOADate(), _spanDuration);
            // The sample count is derived from _samplingTime and the ring-buffer duration and
            // becomes each plotter's reset threshold. It must run after
            // SendBMP482PressureStreaming has set _samplingTime.
            double numberOfSamples = CInterfaceSelection.NumberOfSamples(_samplingTime, _ringbufferduration);
            objPressurePlotter.ResetSamples = numberOfSamples;
            objTemperaturePlotter.ResetSamples = numberOfSamples;
        }

        /// <summary>
        /// Function to send the Pressure Sensor Streaming.
        /// </summary>
        private void SendBMP482PressureStreaming()
        {
            // Builds the streaming packet and sensor details, derives the sampling time from the
            // chosen rate and the bus's byte counts, then sends the general and sensor streaming
            // settings in that order.
            SSensorStreamingSetting sStreamingPacket = new SSensorStreamingSetting();
            SSensorDetails sensorDetails = new SSensorDetails();
            sensorDetails.AccelAddress = 0x1D;
            sensorDetails.StatusRegisterAddress = 0x27;
            sensorDetails.Int1 = MultiIO.MultiIO_6;
            sensorDetails.Int2 = MultiIO.MultiIO_9;
            sensorDetails.NoofInterrupts = 1;

            sStreamingPacket.SensorID = 0x01;
            sStreamingPacket.SensorCommandSize = 0x0F;
            ESensorInterface interfaceSelected;

            // SPI uses the configured chip select and one more byte in each of the two counts than
            // I2C. Otherwise the packet targets the fixed BMP482 entry.
            if (objBMP380Sensor.ObjBAP380.EInterfaceSelection == ESensorInterface.SPI)
            {
                sStreamingPacket.SensorInterface = objBMP380Sensor.ObjBAP380.ChipSelect;
                interfaceSelected = ESensorInterface.SPI;

                sensorDetails.AccelCount = 0x07;
                sensorDetails.StatusRegisterCount = 0x02;
            }
            else
            {
                sStreamingPacket.SensorInterface = ESensorAndChipSelect.BMP482;

                interfaceSelected = ESensorInterface.I2C;
                sensorDetails.AccelCount = 0x06;
                sensorDetails.StatusRegisterCount = 0x01;
            }

            sStreamingPacket.AnalogSwitchState = EONOFF.On;
            sStreamingPacket.DeviceAddress = objBMP380Sensor.ObjBAP380.DeviceAddress;

            // With the default rate selected DataRate is used. Otherwise the text box value is
            // used, so a custom rate needs a valid number there.
            if (rdbtnDefaultSamplingRate.Checked)
            {
                // The byte count passed is AccelCount + StatusRegisterCount + NoofInterrupts;
                // for I2C that is 6 + 1 + 1 = 8, for SPI 7 + 2 + 1 = 10.
                _samplingTime = CInterfaceSelection.CalculateSensorSamplingTime(interfaceSelected, DataRate,
                   (byte)(sensorDetails.AccelCount + sensorDetails.StatusRegisterCount + sensorDetails.NoofInterrupts), (byte)sStreamingPacket.AnalogSwitchState);
            }
            else
            {
                _samplingTime = CInterfaceSelection.CalculateSensorSamplingTime(interfaceSelected, txtDefaultSamplingRate.DoubleValue,
                   (byte)(sensorDetails.AccelCount + sensorDetails.StatusRegisterCount + sensorDetails.NoofInterrupts), (byte)sStreamingPacket.AnalogSwitchState);
            }

            // The result stays in the _samplingTime field for UpdateNumberofSamplestoRead. Only
            // microsecond and millisecond units are copied; any other unit leaves the packet's
            // default.
            sStreamingPacket.SamplingTime = _samplingTime.SamplingTime;
            if (_samplingTime.timeInUnits == ESamplingTimeUnit.US)
                sStreamingPacket.SamplingTimeUnits = ESamplingTimeUnit.US;
            else if (_samplingTime.timeInUnits == ESamplingTimeUnit.MS)
                sStreamingPacket.SamplingTimeUnits = ESamplingTimeUnit.MS;

            sStreamingPacket.SensorDetails = sensorDetails;
            // General settings are sent before the sensor settings, both with the API header.
            Protocol.Set.GeneralStreamingSettings(1, 1, 250, ESamplingTimeUnit.MS, CommandHeaderType.API_SIGN);

            Protocol.Set.SensorStreamingSettings(sStreamingPacket, CommandHeaderType.API_SIGN, RegisterType.BigEndian, ClearOnWrite.NA);

        }

        /// <summary>
        /// Requests a header row on the next export only while the start-button state is set.
        /// </summary>
        private void CheckForHeaderExport()
        {
            if (blStartButtonClicked)
            {
                isHeaderExportNeeded = true;
            }
        }
        /// <summary>
        /// While a header is pending, header and data are written together, and the flag stays set
        /// until DodataExport reports success, so a failed write is retried with the next sample.
        /// After that only data rows are written, with a null header.
        /// </summary>
        private void CallDataExport()
        {
            if (isHeaderExportNeeded)
            {
                if (!_objDataexport.DodataExport(GetHeaderforDataexport(), GetDataforDataexport(), isHeaderExportNeeded))
                {
                    isHeaderExportNeeded = true;
                }
                else
                {
                    isHeaderExportNeeded = false;
                }
            }
            else
            {
                _objDataexport.DodataExport(null, GetDataforDataexport(), isHeaderExportNeeded);
            }
        }

        /// <summary>
        /// Polls about every millisecond until blRunBGWorker is cleared. It drains the decoder's
        /// display buffer while normal or FIFO streaming is active.
        /// </summary>
        private void Bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            byte[] arrData = null;
            int count = 0;
            int packetNumber = 0;
            byte[] fifoBuffer = new byte[0];
            while (blRunBGWorker)
            {
                Thread.Sleep(1);

                if (blStartButtonClicked || FIFOStreamingStarted)
                {
                    // The count is read once per pass, so samples that arrive during the drain are
                    // picked up on the next pass.
                    count = Protocol.ProtocolDecoder.StreamingData.M_GetBufferCountForDisp();
                    // && binds tighter than ||, so this reads as count != 0 with either streaming
                    // flag set; clearing both flags ends the drain early.
                    while (count != 0 && blStartButtonClicked || count != 0 && FIFOStreamingStarted)
                    {
                        arrData = Protocol.ProtocolDecoder.StreamingData.M_ReadOneSampleForDisplay();

                        if (arrData != null)
                        {
                            // Byte 4 of each sample selects the path. Type 134 is decoded from
                            // offset 5 by the stream manager of the active variant; 135 and 138 go
                            // to FIFO parsing; any other type is only counted off.
                            if (arrData[4] == 134)
                            {
                                if (_bmp580Enabled)
                                {
                                    objBMP380Sensor.StreamManager.AssignStreamingData(arrData, false, 5, false, false, true);
                                }
                                else if (BMP486Enabled)
                                {
                                    objBMP380Sensor.StreamManager.AssignStreamingDataBMP486(arrData, 5, (byte)cmbPressureRange.SelectedIndex);
                                }
                                else
                                {
                                    objBMP380Sensor.StreamManager.AssignStreamingData(arrData, false, 5, true, false, false);
                                }
                                UpdatingDataIntoPlotterAndUI();
                            }
                            else if (arrData[4] == 135 || arrData[4] == 138)
                            {
                                packetNumber = FIFODataParsing(packetNumber, fifoBuffer);
                            }

                            // count drops only for non-null samples.
                            count--;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the passed buffer and returns the packet number it was given, so the caller's
        /// counter carries over between FIFO packets.
        /// </summary>
        private int FIFODataParsing(int previousPacketNumber, byte[] data)
        {
            if (_objFIFO != null)
            {
                byte[] fifoData = new byte[0];
                System.Array.Clear(data, 0, data.Length);
                if (fifoData.Length != 0 && objBMP380Sensor.ObjBAP380.EInterfaceSelection == ESensorInterface.SPI)
                {
                    byte[] data1 = new byte[512];
                    Array.Copy(fifoData, 1, data1, 0, data1.Length);
                }
            }
            return previousPacketNumber;
        }

        /// <summary>
        /// Passes five interrupt flags plus Interrupt1 to the interrupt view's LEDs;
        /// Convert.ToBoolean turns a non-zero Interrupt1 into true.
        /// </summary>
        private void UpdateInterruptDetails()
        {
            _objInterrupts.UpdateLEDControls(objBMP380Sensor.ObjBAP380.PressureStreaming.DataReadyInterrupt, objBMP380Sensor.ObjBAP380.PressureStreaming.FifoFullInterrupt,
                objBMP380Sensor.ObjBAP380.PressureStreaming.FifoThresholdInterrupt, objBMP380Sensor.ObjBAP380.PressureStreaming.PressureOutOfRangeInterrupt,
                objBMP380Sensor.ObjBAP380.PressureStreaming.PORInterrupt, Convert.ToBoolean(objBMP380Sensor.ObjBAP380.PressureStreaming.Interrupt1));
        }

        static ManualResetEvent _resetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Runs once per decoded sample, called from the background worker.
        /// </summary>
        private void UpdatingDataIntoPlotterAndUI()
        {
            // blIsUpdateGraphRequired is a one-shot flag. When set, it triggers one extra value
            // update and, if isUpdatePlotterScaleRequired is also set, a rescale of both plotters,
            // after which both flags are cleared.
            if (blIsUpdateGraphRequired)
            {
                blIsUpdateGraphRequired = false;
                UpdateCurrentValues();
                if (isUpdatePlotterScaleRequired)
                {
                    UpdatePressurePlotter();
                    UpdateTemperaturePlotter();
                    isUpdatePlotterScaleRequired = false;
                }
            }
            // Every sample then updates the values, settings, plotter and dial. Export runs only
            // with an open exporter, and interrupt LEDs update only for the BMP580 variant with
            // its interrupt view open.
            UpdateCurrentValues();
            UpdateGeneralSettings();
            FeedingPlotter();
            FeedingDial();
            if (_objDataexport != null)
            {
                CallDataExport();
            }
            if (_objInterrupts != null && _bmp580Enabled)
            {
                UpdateInterruptDetails();
            }
        }

        /// <summary>
        /// The default layout is computed into the panels' tags first, then the base view applies
        /// it.
        /// </summary>
        public void SetDefaultViewAlignment()
        {
            CalculateDefaultViewAlignment();
            base.SetDefaultView();
        }
        public void RealignViews()
        {
            // Registers both plotter panels with their menu items at runtime.
            AddViewPanelDetailsRuntime(panPlotter1, pressureToolStripMenuItem);
            AddViewPanelDetailsRuntime(panPlotter2, temperatureToolStripMenuItem);
        }
        /// <summary>
        /// Each panel keeps its dock style, size and screen location in a CPanelSizeLocation stored
        /// in Tag, created on first use. A panel is recalculated unless the view is resizing and
        /// the panel has left its default place.
        /// </summary>
        public override void CalculateDefaultViewAlignment()
        {
            Rectangle rect = ClientRectangle;
            CPanelSizeLocation panelSizeLocation = panGeneralSettings.Tag as CPanelSizeLocation;
            if (panelSizeLocation == null)
            {
                panelSizeLocation = new CPanelSizeLocation();
                panGeneralSettings.Tag = panelSizeLocation;
            }

            if (!Resizing || panelSizeLocation.DefaultPlace)
            {
                // The settings panel docks right at full client height minus the dock tab height.
                // It is 440 wide for BMP486 and 366 otherwise.
                panelSizeLocation.DockStyle = DockingStyle.Right;
                if (BMP486Enabled)
                {
                    panelSizeLocation.Size = new Size(440, rect.Height - dockingManager1.DockTabHeight);
                    panelSizeLocation.Location = this.PointToScreen(new Point(rect.Right - 440, rect.Top));
                }
                else
                {
                    panelSizeLocation.Size = new Size(366, rect.Height - dockingManager1.DockTabHeight);
                    // Here the location sits 368 from the right edge while the width is 366.
                    panelSizeLocation.Location = this.PointToScreen(new Point(rect.Right - 368, rect.Top));
                }
                panelSizeLocation.DefaultPlace = true;
            }

            CPanelSizeLocation panelSizeLocation1 = panPlotter1.Tag as CPanelSizeLocation;
            if (panelSizeLocation1 == null)
            {
                panelSizeLocation1 = new CPanelSizeLocation();
                panPlotter1.Tag = panelSizeLocation1;
            }

            if (!Resizing || panelSizeLocation1.DefaultPlace)
            {
                // The two plotters split the remaining height in half, top and bottom. With a 1200
                // x 800 client area, a tab height of 20 and BMP486 off, the first plotter gets 833
                // x 390 and the second gets 834 x 390, placed at y 390.
                panelSizeLocation1.DockStyle = DockingStyle.Top;
                if (BMP486Enabled)
                {
                    panelSizeLocation1.Size = new Size(rect.Width - 366 - 74, (int)((rect.Height - dockingManager1.DockTabHeight) * 0.5));
                }
                else
                {
                    panelSizeLocation1.Size = new Size(rect.Width - 367, (int)((rect.Height - dockingManager1.DockTabHeight) * 0.5));
                }
                
                panelSizeLocation1.Location = base.PointToScreen(new Point(rect.Left, rect.Top));
                // The first computed size is kept and never replaced. The auto-scroll minimum is
                // 100 less in each direction, so 833 x 390 gives 733 x 290, and scroll bars appear
                // once the panel shrinks below that.
                if (_plotterSize1.Width == 0 && _plotterSize1.Height == 0)
                {
                    _plotterSize1 = panelSizeLocation1.Size;
                }
                panPlotter1.AutoScrollMinSize = new Size(_plotterSize1.Width - 100, _plotterSize1.Height - 100);
                panelSizeLocation1.DefaultPlace = true;
            }

            CPanelSizeLocation panelSizeLocation2 = panPlotter2.Tag as CPanelSizeLocation;
            if (panelSizeLocation2 == null)
            {
                panelSizeLocation2 = new CPanelSizeLocation();
                panPlotter2.Tag = panelSizeLocation2;
            }

            if (!Resizing || panelSizeLocation2.DefaultPlace)
            {
                panelSizeLocation2.DockStyle = DockingStyle.Bottom;
                if (BMP486Enabled)
                {
                    panelSizeLocation2.Size = new Size(rect.Width - 366 - 74, (int)((rect.Height - dockingManager1.DockTabHeight) * 0.5));
                }
                else
                {
                    panelSizeLocation2.Size = new Size(rect.Width - 366, (int)((rect.Height - dockingManager1.DockTabHeight) * 0.5));
                }
                panelSizeLocation2.Location = base.PointToScreen(new Point(rect.Left, (int)((rect.Height - dockingManager1.DockTabHeight) * 0.5)));

                // Same one-time size capture for the second plotter.
                if (_plotterSize2.Width == 0 && _plotterSize2.Height == 0)
                {
                    _plotterSize2 = panelSizeLocation2.Size;
                }
                panPlotter2.AutoScrollMinSize = new Size(_plotterSize2.Width - 100, _plotterSize2.Height - 100);
                panelSizeLocation2.DefaultPlace = true;
            }
        }
        protected override void UpdateViewDetails()
        {
            // RealignViews re-registers the plotter panels before all three panels are added with
            // their menu items.
            RealignViews();

            AddPanelDetails(panGeneralSettings, generalSettingsToolStripMenuItem);
            AddPanelDetails(panPlotter2, temperatureToolStripMenuItem, true);
            AddPanelDetails(panPlotter1, pressureToolStripMenuItem, true);
        }
    }

}
