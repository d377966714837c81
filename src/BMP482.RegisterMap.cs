/*
 * Connects a sensor panel's register grid, unit combo boxes and power-mode controls to the
 * sensor's register memory map and its OTP rows. ReadBinaryViewdata bulk-reads registers from
 * address 0 into the shadow map that _bmp580Enabled selects. UpdateBinaryView then copies shadow
 * entries 0 to 127 into the grid, and grid edits go back into that shadow map before WriteBytes
 * sends it to the device. Each trim and ID row is read the same way: set a row address, write the
 * two OTP commands to 0x7E, then read two data bytes at 0x2C. Memory-map events arrive in
 * BMP482MMPASICPropertyUpdateEvent, which copies register fields into the combo boxes. bTransmit
 * is cleared at the start of the register read, grid edit and write paths and set again at their
 * end.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Security.AccessControl;
using System.Runtime;
using System.Runtime.CompilerServices;
using BMP482.Properties;
using BSTUserControlLib;
using Microsoft.VisualBasic;
using Syncfusion.Windows.Forms.Tools;





namespace BMP482
{
    #region "BMP482"
    public partial class BMP482 : BaseMasterView.BaseSensorView, BSTMVDLLInterface.IMVDLLPlugin
    {

        #region "Declaration"
        /// <summary>
        /// Every sensor access in this class goes through ObjBAP380 on this object, including both
        /// shadow maps, so it must be assigned before any method here runs.
        /// </summary>
        public BSTSensors.SensorBMP380 objBMP380Sensor { get; set; }
        /// <summary>
        /// waferX and waferY are set by ReadUIDValues from the low and high byte of OTP row 25.
        /// </summary>
        public int waferX { get; set; }
        public int waferY { get; set; }
        /// <summary>
        /// waferid is the low five bits of OTP row 26, set in ReadUIDValues.
        /// </summary>
        public int waferid { get; set; }
        /// <summary>
        /// lotid is built in ReadUIDValues from rows 26 and 27; the bit layout is given there.
        /// </summary>
        public int lotid { get; set; }
        /// <summary>
        /// Holds the last ODR index from the Odr property event, after clamping. PopulatePowerMode
        /// reads it, so an Odr event must arrive before a Trig event for the power mode to use the
        /// new rate.
        /// </summary>
        public byte OdrValue { get; set; } = 0;
        public byte TemperatureUnit { get; set; }
        private void CmbAbsolutePressure_SelectedValueChanged(object sender, EventArgs e)
        {
            // The old unit is kept so that the plotter unit list is rebuilt only when the unit
            // really changes.
            byte prevAbsolutePressureUnit = AbsolutePressureUnit;
            AbsolutePressureUnit = (byte)cmbAbsolutePressure.SelectedIndex;
            if (Mode == (byte)enmMode.Manometer)
            {
                if (blStartButtonClicked)
                {
                    HandleStreamingData(false);
                    // A thread joining itself only returns at the timeout, so this blocks the
                    // calling UI thread for 250 ms between stopping and restarting the stream.
                    System.Threading.Thread.CurrentThread.Join(250);
                    HandleStreamingData(true);
                }

                UpdatePressurePlotter();
                UpdateAnalogDial();
                if (AbsolutePressureUnit != prevAbsolutePressureUnit)
                {
                    // UnitNames reloads the list before SelectedUnit picks from it. hPa maps to
                    // entry 0, mmHg to entry 1, and any other index to entry 2.
                    objPressurePlotter.UnitNames(_pressureBMUnits);
                    if (AbsolutePressureUnit == (byte)EManometerUnit.hPa)
                    {
                        objPressurePlotter.SelectedUnit(_pressureBMUnits[0]);
                    }
                    else if (AbsolutePressureUnit == (byte)EManometerUnit.mmHg)
                    {
                        objPressurePlotter.SelectedUnit(_pressureBMUnits[1]);
                    }
                    else
                    {
                        objPressurePlotter.SelectedUnit(_pressureBMUnits[2]);
                    }
                }
            }
            // These three calls run in every mode, not only in manometer mode.
            UpdateCurrentValues();
            UpdateGeneralSettings();
            CheckForHeaderExport();

        }
        /// <summary>
        /// Follows the same flow as the pressure handler, but for altimeter mode and the altitude
        /// unit list.
        /// </summary>
        private void CmbAbsoluteAltitude_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte prevAltitudeUnit = AltitudeUnit;
            AltitudeUnit = (byte)cmbAbsoluteAltitude.SelectedIndex;
            if (Mode == (byte)enmMode.Altimeter)
            {
                if (blStartButtonClicked)
                {
                    HandleStreamingData(false);
                    System.Threading.Thread.CurrentThread.Join(250);
                    HandleStreamingData(true);
                }

                UpdatePressurePlotter();
                UpdateAnalogDial();
                if (AltitudeUnit != prevAltitudeUnit)
                {
                    objPressurePlotter.UnitNames(_altimeterUnits);
                    // Only indices 0 and 1 pick an entry. Any other index leaves whatever
                    // selection UnitNames produced.
                    switch (AltitudeUnit)
                    {
                        case 0:
                            objPressurePlotter.SelectedUnit(_altimeterUnits[0]);
                            break;
                        case 1:
                            objPressurePlotter.SelectedUnit(_altimeterUnits[1]);
                            break;

                    }
                }
            }
            // As in the pressure handler, these calls run whatever the mode.
            UpdateCurrentValues();
            UpdateGeneralSettings();
            CheckForHeaderExport();

        }

        #endregion

        #region "User Methods"
        /// <summary>
        /// Public entry point that only forwards to ResetSensor.
        /// </summary>
        public void SoftResetFuncCall()
        {
            ResetSensor();
        }
        /// <summary>
        /// To Update the Binaryview Memory Map Values.
        /// </summary>
        public void BinaryViewUpdate()
        {
            // Does nothing when no grid exists. Otherwise it clears the grid and copies addresses
            // 0 to 127 from the BAP580 shadow map when _bmp580Enabled is true, and from the BAP482
            // map when it is false.
            if (_objBinaryView != null)
            {
                _objBinaryView.ClearGrid();

                if (_bmp580Enabled == true)
                {
                    for (byte address = 0; address <= 127; address++)
                    {
                        _objBinaryView.UpdateRegisterValues(address, objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP[address]);
                    }
                }
                else
                {
                    for (byte address = 0; address <= 127; address++)
                    {
                        _objBinaryView.UpdateRegisterValues(address, objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP[address]);
                    }
                }

                // The scroll bar is refreshed only after all rows are filled.
                _objBinaryView.UpdateScrollBar();
            }
        }
        /// <summary>
        /// To read the BBM register values.
        /// </summary>
        public void ReadCalibBinaryViewData()
        {
            // On the BMP580 path this reads the registers, then the OTP ID rows, then waits 1 s
            // and reads one byte at 0x7E. Other chips take either the BMP486 or the generic trim
            // read, and ReadNvmTrimRegisters runs only when BMP486Enabled is false.
            if (_bmp580Enabled == true)
            {
                // The wait cursor covers the blocking pauses below, which all run on the calling
                // thread.
                this.Cursor = Cursors.WaitCursor;
                ReadBinaryViewdata();
                ReadTrimRegistersBMP580();
                System.Threading.Thread.CurrentThread.Join(1000);
                objBMP380Sensor.ObjBAP380.ReadBytes(0x7E, 1, BSTProtocol.EWriteMode.Direct);
                System.Threading.Thread.CurrentThread.Join(100);
                this.Cursor = Cursors.Default;
            }
            else
            {
                this.Cursor = Cursors.WaitCursor;
                ReadBinaryViewdata();
                if (BMP486Enabled == true)
                {
                    ReadTrimRegistersBMP486();
                }
                else
                {
                    ReadTrimRegisters();
                }
                System.Threading.Thread.CurrentThread.Join(100);
                if (BMP486Enabled == false)
                {
                    ReadNvmTrimRegisters();
                }
                System.Threading.Thread.CurrentThread.Join(100);
                // Both paths end with a one-byte read of 0x7E, the register that the OTP and reset
                // commands in this class are written to.
                objBMP380Sensor.ObjBAP380.ReadBytes(0x7E, 1, BSTProtocol.EWriteMode.Direct);
                System.Threading.Thread.CurrentThread.Join(100);
                this.Cursor = Cursors.Default;
            }


        }


        /// <summary>
        /// To subscribe from BMP482MMP events.
        /// </summary>
        public void SubscribeBMP482MemoryMapEvents()
        {
            // Attaches handlers to static events on BMP482MMP. Each call attaches them again, so
            // one call per panel keeps each event from firing its handler twice.
            BSTAsics.BMP482MMP.ASICPropertyUpdateEvent += BMP482MMPASICPropertyUpdateEvent;
            BSTAsics.BMP482MMP.BinaryViewUpdateEvent += BMP482MMP_BinaryViewUpdateEvent;
        }
        /// <summary>
        /// To update the Binaryview Memory Map Values.
        /// </summary>
        public void UpdateBinaryView()
        {
            // Performs the same refresh as BinaryViewUpdate: clear the grid, copy 128 entries from
            // the active shadow map, then update the scroll bar. The read and write button
            // handlers call this method after rereading.
            if (_objBinaryView != null)
            {
                _objBinaryView.ClearGrid();
                if (_bmp580Enabled == true)
                {
                    for (byte address = 0; address <= 127; address++)
                    {
                        _objBinaryView.UpdateRegisterValues(address, objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP[address]);
                    }
                }
                else
                {
                    for (byte address = 0; address <= 127; address++)
                    {
                        _objBinaryView.UpdateRegisterValues(address, objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP[address]);
                    }
                }
                _objBinaryView.UpdateScrollBar();
            }
        }
        /// <summary>
        /// To read the Binaryview data from the sensor.
        /// </summary>
        private void ReadBinaryViewdata()
        {
            // bTransmit is lowered for the whole read, including the follow-up INT_CONFIG write,
            // and raised only at the end.
            bTransmit = false;
            if (_bmp580Enabled == true)
            {
                // AllowIndexToUpdateAgain is true only around the bulk read and its 1 s pause, and
                // is set back to false afterwards.
                objBMP380Sensor.ObjBAP380.BAP580MMP.AllowIndexToUpdateAgain = true;
                objBMP380Sensor.ObjBAP380.ReadBytes(0, 127, BSTProtocol.EWriteMode.Direct);
                System.Threading.Thread.CurrentThread.Join(1000);
                // ODR_CONFIG is read again on its own once the bulk read has settled.
                objBMP380Sensor.ObjBAP380.ReadBytes((byte)BSTSensors.enmRegister.ODR_CONFIG, 1, BSTProtocol.EWriteMode.Direct);
                System.Threading.Thread.CurrentThread.Join(100);
                objBMP380Sensor.ObjBAP380.BAP580MMP.AllowIndexToUpdateAgain = false;
            }
            else
            {
                objBMP380Sensor.ObjBAP380.BAP482MMP.AllowIndexToUpdateAgain = true;
                objBMP380Sensor.ObjBAP380.ReadBytes(0, 127, BSTProtocol.EWriteMode.Direct);
                System.Threading.Thread.CurrentThread.Join(1000);
                objBMP380Sensor.ObjBAP380.BAP482MMP.AllowIndexToUpdateAgain = false;

            }
            // This follows a grid write that put 0xB6 into 0x7E (see BinaryView_WriteButtonEvent).
            // The flag is cleared first, so INT_CONFIG is rewritten with 0x3B only once, on this
            // read.
            if (BinaryViewReset == true)
            {
                BinaryViewReset = false;
                objBMP380Sensor.ObjBAP380.Write((byte)BSTSensors.enmRegister.INT_CONFIG, 0x3B);
                System.Threading.Thread.CurrentThread.Join(100);
            }
            bTransmit = true;
        }

        /// <summary>
        /// Reading The Trim Register from the Sensor.
        /// </summary>
        private void ReadTrimRegisters()
        {
            // Holds the 14 flag bits from OTP row 23: LSB bits 0 to 7 at indices 0 to 7, and MSB
            // bits 0 to 5 at indices 8 to 13.
            List<bool> _trimvalue = new List<bool>();
            // Cleared so that each call rebuilds the set from nothing.
            if (objBMP380Sensor.ObjBAP380.BAP482MMP.TrimValues.Count > 0)
            {
                objBMP380Sensor.ObjBAP380.BAP482MMP.TrimValues.Clear();
            }
            // When NVM is not ready on entry, no row is read and StoretheTrimValues is not called,
            // so the cleared set stays empty.
            if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy == true)
            {
                // Each OTP row read sets NvmRowAddress, writes the two commands in this order and
                // then reads the two data bytes. NvmRdy is checked after the read, before the
                // bytes are used.
                objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRowAddress = 23;
                objBMP380Sensor.ObjBAP380.Write(0x7E, 0x5D, BSTProtocol.EWriteRespone.Direct); //power up otp
                objBMP380Sensor.ObjBAP380.Write(0x7E, 0xA5, BSTProtocol.EWriteRespone.Direct); // start the read otp
                objBMP380Sensor.ObjBAP380.ReadBytes(0x2C, 2, BSTProtocol.EWriteMode.Direct);  //Read the Data from the register.
                if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy == true)
                {
                    var byte1 = objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataLsb;
                    var byte2 = objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataMsb;
                    for (byte i = 0; i <= 7; i++)
                    {
                        // position is 2^i, and masking then shifting by i gives 1 only when bit i
                        // is set. Example: byte1 = 0x05 gives true, false, true, then false for i
                        // = 3 to 7.
                        byte position = (byte)Math.Pow(2, i);
                        var currentstate = false;
                        if ((byte1 & position) >> i == 1)
                        {
                            currentstate = true;
                        }

                        _trimvalue.Add(currentstate);
                    }
                    // Only bits 0 to 5 of the MSB are taken, which makes 14 flags in total.
                    for (byte i = 0; i <= 5; i++)
                    {
                        byte position = (byte)Math.Pow(2, i);
                        var currentstate = false;
                        if ((byte2 & position) >> i == 1)
                        {
                            currentstate = true;
                        }

                        _trimvalue.Add(currentstate);
                    }

                }
                // The ID rows 25 to 27 are read here, before the trim rows. That read can affect
                // the loop below only through the shared NvmErr state.
                ReadUIDValues();
                // Rows 7 to 20 are 14 rows, which matches the 14 bits taken from row 23. Each
                // stored entry is the row's LSB, its MSB and its matching bit. If row 23 was not
                // ready, _trimvalue is empty and each row is stored with a zero bit.
                for (byte addr = 7; addr <= 20; addr++)
                {
                    // An NVM error stops the loop, and the rows already gathered are still stored
                    // below. A row that is merely not ready is skipped with no entry. Example: row
                    // 15 takes _trimvalue[8], which is bit 0 of row 23's MSB.
                    if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmErr == false)
                    {
                        objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRowAddress = addr;
                        objBMP380Sensor.ObjBAP380.Write(0x7E, 0x5D, BSTProtocol.EWriteRespone.Direct); //power up otp
                        objBMP380Sensor.ObjBAP380.Write(0x7E, 0xA5, BSTProtocol.EWriteRespone.Direct); // start the read otp
                        objBMP380Sensor.ObjBAP380.ReadBytes(0x2C, 2, BSTProtocol.EWriteMode.Direct);  //Read the Data from the register.
                        if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy == true)
                        {
                            objBMP380Sensor.ObjBAP380.BAP482MMP.TrimValues.Add(addr, new List<byte>() { objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataLsb, objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataMsb, Convert.ToByte(_trimvalue.Count > 0 && _trimvalue[addr - 7]) });

                        }
                    }
                    else
                    {
                        break;
                    }

                }
                // Called even when the loop broke early, so it may receive fewer than 14 rows.
                objBMP380Sensor.ObjBAP380.BAP482MMP.StoretheTrimValues();
            }
        }
        /// <summary>
        /// BMP486 variant: it reads the same row 23 bits and rows 7 to 20, plus rows 21, 22, 24 and
        /// 28 to 30 stored with a zero flag. The ID rows are read after storing instead of before.
        /// </summary>
        private void ReadTrimRegistersBMP486()
        {
            List<bool> _trimvalue = new List<bool>();
            if (objBMP380Sensor.ObjBAP380.BAP482MMP.TrimValues.Count > 0)
            {
                objBMP380Sensor.ObjBAP380.BAP482MMP.TrimValues.Clear();
            }
            if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy == true)
            {
                objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRowAddress = 23;
                objBMP380Sensor.ObjBAP380.Write(0x7E, 0x5D, BSTProtocol.EWriteRespone.Direct); //power up otp
                objBMP380Sensor.ObjBAP380.Write(0x7E, 0xA5, BSTProtocol.EWriteRespone.Direct); // start the read otp
                objBMP380Sensor.ObjBAP380.ReadBytes(0x2C, 2, BSTProtocol.EWriteMode.Direct);  //Read the Data from the register.
                if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy == true)
                {
                    var byte1 = objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataLsb;
                    var byte2 = objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataMsb;
                    for (byte i = 0; i <= 7; i++)
                    {
                        byte position = (byte)Math.Pow(2, i);
                        var currentstate = false;
                        if ((byte1 & position) >> i == 1)
                        {
                            currentstate = true;
                        }

                        _trimvalue.Add(currentstate);
                    }
                    for (byte i = 0; i <= 5; i++)
                    {
                        byte position = (byte)Math.Pow(2, i);
                        var currentstate = false;
                        if ((byte2 & position) >> i == 1)
                        {
                            currentstate = true;
                        }

                        _trimvalue.Add(currentstate);
                    }

                }

                for (byte addr = 7; addr <= 20; addr++)
                {
                    if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmErr == false)
                    {
                        objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRowAddress = addr;
                        objBMP380Sensor.ObjBAP380.Write(0x7E, 0x5D, BSTProtocol.EWriteRespone.Direct); //power up otp
                        objBMP380Sensor.ObjBAP380.Write(0x7E, 0xA5, BSTProtocol.EWriteRespone.Direct); // start the read otp
                        objBMP380Sensor.ObjBAP380.ReadBytes(0x2C, 2, BSTProtocol.EWriteMode.Direct);  //Read the Data from the register.
                        if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy == true)
                        {
                            objBMP380Sensor.ObjBAP380.BAP482MMP.TrimValues.Add(addr, new List<byte>() { objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataLsb, objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataMsb, Convert.ToByte(_trimvalue.Count > 0 && _trimvalue[addr - 7]) });

                        }
                    }
                    else
                    {
                        break;
                    }

                }

                // Row 23 is skipped because it was already read as the flag row, and rows 25 to 27
                // are left to ReadUIDValues. A break here leaves only this loop. An error still
                // set from the earlier loop ends this one at its first listed row.
                for (byte addr = 21; addr <= 30; addr++)
                {
                    if (addr == 21 || addr == 22 || addr == 24 || addr == 28 || addr == 29 || addr == 30)
                    {
                        if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmErr == false)
                        {
                            objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRowAddress = addr;
                            objBMP380Sensor.ObjBAP380.Write(0x7E, 0x5D, BSTProtocol.EWriteRespone.Direct); //power up otp
                            objBMP380Sensor.ObjBAP380.Write(0x7E, 0xA5, BSTProtocol.EWriteRespone.Direct); // start the read otp
                            objBMP380Sensor.ObjBAP380.ReadBytes(0x2C, 2, BSTProtocol.EWriteMode.Direct);  //Read the Data from the register.
                            if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy == true)
                            {
                                objBMP380Sensor.ObjBAP380.BAP482MMP.TrimValues.Add(addr, new List<byte>() { objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataLsb, objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataMsb, Convert.ToByte(0x00) });

                            }
                        }
                        else
                        {
                            break;

                        }
                    }

                }


                // The store runs before the ID rows are read.
                objBMP380Sensor.ObjBAP380.BAP482MMP.StoreTrimValuesBMP486();
                ReadUIDValues();
            }
        }

        /// <summary>
        /// Reads OTP rows 25, 26 and 27 in order and appends each row's LSB then MSB to _uidData.
        /// Row 25 lands at indices 0 and 1, row 26 at 2 and 3, and row 27 at 4 and 5. The indices
        /// used below rely on that order, which is why a failed row ends the method.
        /// </summary>
        private void ReadUIDValues()
        {
            List<byte> _uidData = new List<byte>();
            UInt16 top1 = 0;
            UInt16 top2 = 0;
            UInt16 top3 = 0;
            var row26 = 0;
            var row26Msb = 0;
            var row26Bits7_6 = 0;
            var row27 = 0;
            var lotLsb = 0;
            var lotMsb = 0;
            for (byte addr = 25; addr <= 27; addr++)
            {
                if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmErr == false)
                {
                    objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRowAddress = addr;
                    objBMP380Sensor.ObjBAP380.Write(0x7E, 0x5D, BSTProtocol.EWriteRespone.Direct); //power up otp
                    objBMP380Sensor.ObjBAP380.Write(0x7E, 0xA5, BSTProtocol.EWriteRespone.Direct); // start the read otp
                    objBMP380Sensor.ObjBAP380.ReadBytes(0x2C, 2, BSTProtocol.EWriteMode.Direct);  //Read the Data from the register.
                    if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy == true)
                    {
                        _uidData.Add(objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataLsb);
                        _uidData.Add(objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataMsb);
                        if (addr == 25)
                        {
                            // Row 25 supplies the low 16 UID bits. Its LSB is the wafer X and its
                            // MSB the wafer Y.
                            top1 = Convert.ToUInt16((_uidData[1] << 8) | (_uidData[0]));
                            waferX = Convert.ToInt32(_uidData[0]);
                            waferY = Convert.ToInt32(_uidData[1]);
                        }
                        if (addr == 26)
                        {
                            top2 = Convert.ToUInt16((_uidData[3] << 8) | (_uidData[2]));
                            // Within row 26, bits 0 to 4 are the wafer id, bits 6 and 7 and the
                            // MSB feed lotid below, and the whole word forms UID bits 16 to 31.
                            waferid = Convert.ToInt32(((_uidData[3] << 8) | (_uidData[2])) & 31);
                            row26 = ((_uidData[3]) << 8) | (_uidData[2]);
                            row26Bits7_6 = row26 & 0xC0;
                            row26Msb = (row26 & 0xFF00) >> 8;
                        }
                        if (addr == 27)
                        {
                            top3 = Convert.ToUInt16((_uidData[5] << 8) | (_uidData[4]));
                            // The UID is top3, top2 and top1 joined into 48 bits. Example: top1 =
                            // 0x0102, top2 = 0x0304 and top3 = 0x0506 give 0x050603040102.
                            UInt64 uid = Convert.ToUInt64(((UInt64)top3 << 32) | (UInt32)((top2 << 16) | top1));
                            txtUID.Text = uid.ToString();
                            row27 = (_uidData[5] << 8) | (_uidData[4]);
                            lotLsb = row27 & 255;
                            lotMsb = (row27 & 65280) >> 8;
                            // lotid bits 0 and 1 come from row 26 bits 6 and 7, bits 2 to 9 from
                            // row 26's MSB, bits 10 to 17 from row 27's LSB, and bits 18 to 25
                            // from row 27's MSB. Example: row 26 = 0x12C0 and row 27 = 0x0001 give
                            // 3 + 0x48 + 0x400 = 1099.
                            lotid = Convert.ToInt32((lotMsb << 18) | (lotLsb << 10) | (row26Msb << 2) | (row26Bits7_6 >> 6));

                        }


                    }
                    else
                    {
                        // A row that is not ready stops the ID read as an NVM error does, since
                        // the indices above need every earlier row.
                        return;
                    }

                }
                else
                {
                    // An NVM error ends the read and keeps the fields already set. txtUID and
                    // lotid change only if row 27 is reached.
                    return;
                }

            }

        }
        /// <summary>
        /// Reads the BMP580's 48-bit ID from OTP rows 35 to 38 into txtUID. It uses the BMP580
        /// shadow map and writes the row number straight to 0x2B instead of going through
        /// NvmRowAddress.
        /// </summary>
        private void ReadTrimRegistersBMP580()
        {
            List<byte> _uidData = new List<byte>();
            UInt32 top1 = 0, top2 = 0, top3 = 0, top4 = 0;
            // Unless the read was started by a register-access reset, the sensor first gets 0xB6
            // at 0x7E, the value the Cmd handler treats as a reset. The registers are then reread
            // before the OTP rows.
            if (_resetFromRegisterAccess == false)
            {
                objBMP380Sensor.ObjBAP380.Write(0x7E, 0xB6, BSTProtocol.EWriteRespone.Direct);
                Thread.CurrentThread.Join(500);
                ReadBinaryViewdata();
                Thread.CurrentThread.Join(1000);
            }
            for (byte addr = 35; addr <= 38; addr++)
            {
                // _uidData is cleared for each row, so each row's LSB and MSB always sit at
                // indices 0 and 1.
                _uidData.Clear();
                objBMP380Sensor.ObjBAP380.ReadBytes(0x28, 1, BSTProtocol.EWriteMode.Direct);
                Thread.CurrentThread.Join(500);
                // A row is used only if NvmRdy is true and NvmErr is false here, NvmRdy is true
                // after the commands, and NvmErr is false after the data read. A row that fails
                // any of these checks is skipped silently.
                if (objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP.NvmRdy == true && objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP.NvmErr == false)
                {
                    objBMP380Sensor.ObjBAP380.Write(0x2B, addr, BSTProtocol.EWriteRespone.Direct);
                    objBMP380Sensor.ObjBAP380.Write(0x7E, 0x5D, BSTProtocol.EWriteRespone.Direct); //power up otp
                    objBMP380Sensor.ObjBAP380.Write(0x7E, 0xA5, BSTProtocol.EWriteRespone.Direct); // start the read otp
                    Thread.CurrentThread.Join(100);
                    if (objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP.NvmRdy == true)
                    {
                        // Unlike the BMP482 path, this read uses BlockingTask mode and waits 500
                        // ms before NvmErr is checked.
                        objBMP380Sensor.ObjBAP380.ReadBytes(0x2C, 2, BSTProtocol.EWriteMode.BlockingTask);  //Read the Data from the register.
                        Thread.CurrentThread.Join(500);
                        if (objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP.NvmErr == false)
                        {
                            _uidData.Add(objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP.NvmDataLsb);
                            _uidData.Add(objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP.NvmDataMsb);
                            if (addr == 35)
                            {
                                top1 = Convert.ToUInt32((_uidData[1] << 8) | (_uidData[0]));

                            }
                            if (addr == 36)
                            {
                                top2 = Convert.ToUInt32((_uidData[1] << 8) | (_uidData[0]));
                            }
                            if (addr == 37)
                            {
                                top3 = Convert.ToUInt32((_uidData[1] << 8) | (_uidData[0]));
                            }
                            if (addr == 38)
                            {
                                top4 = Convert.ToUInt32((_uidData[1] << 8) | (_uidData[0]));
                                // Only the MSB of row 35 and the LSB of row 38 are used. Example:
                                // top1 = 0x1200, top2 = 0x3456, top3 = 0x789A and top4 = 0x00BC
                                // give 0xBC789A345612. txtUID changes only when row 38 succeeds,
                                // and any earlier failed row leaves its part at zero.
                                UInt64 uid = Convert.ToUInt64(((UInt64)(top4 & 0xFF) << 40) | ((UInt64)top3 << 24) | ((UInt64)top2 << 8) | ((UInt64)(top1 & 0xFF00) >> 8));
                                txtUID.Text = uid.ToString();
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region "User Event Methods"
        /// <summary>
        /// Stores one edited byte in the active chip's shadow map, with UpdateControl raised only
        /// for that assignment. BinaryView_WriteButtonEvent later sends the map through WriteBytes.
        /// </summary>
        private void BinaryView_AddressData(byte address, byte memoryMapValue)
        {
            bTransmit = false;
            if (_bmp580Enabled == true)
            {
                objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP.UpdateControl = true;
                objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP[address] = memoryMapValue;
                objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP.UpdateControl = false;

            }
            else
            {
                objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP.UpdateControl = true;
                objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP[address] = memoryMapValue;
                objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP.UpdateControl = false;
            }
            bTransmit = true;
        }
        /// <summary>
        /// Gives the grid the current shadow value at an address, taken from the same map the edit
        /// handler writes to.
        /// </summary>
        private void _objBinaryView_EventGetoldData(byte address)
        {
            if (_bmp580Enabled == true)
            {
                _objBinaryView.OldValue = objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP[address];
            }
            else
            {
                _objBinaryView.OldValue = objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP[address];
            }
        }
        /// <summary>
        /// Sends the shadow map, waits 2 s, then rereads and redraws the grid. I2C uses the
        /// overload with a Direct response, and other interfaces use the shorter overload.
        /// </summary>
        private void BinaryView_WriteButtonEvent()
        {
            bTransmit = false;
            if (objBMP380Sensor.ObjBAP380.EInterfaceSelection == BSTProtocol.ESensorInterface.I2C)
            {
                this.Cursor = Cursors.WaitCursor;
                UILoad = false;
                objBMP380Sensor.ObjBAP380.WriteBytes(0, 127, BSTProtocol.EWriteRespone.Direct);
                System.Threading.Thread.CurrentThread.Join(2000);
                this.Cursor = Cursors.WaitCursor;
                // If the written map holds 0xB6 at 0x7E on a BMP580, this flag makes the next
                // ReadBinaryViewdata rewrite INT_CONFIG.
                if (_bmp580Enabled == true && objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP[0x7E] == 0xB6)
                {
                    BinaryViewReset = true;
                }
                ReadBinaryViewdata();
                UpdateBinaryView();
                this.Cursor = Cursors.Default;
                UILoad = true;

            }
            else
            {
                this.Cursor = Cursors.WaitCursor;
                UILoad = false;
                objBMP380Sensor.ObjBAP380.WriteBytes(0, 127);
                System.Threading.Thread.CurrentThread.Join(2000);
                this.Cursor = Cursors.WaitCursor;
                if (_bmp580Enabled == true && objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP[0x7E] == 0xB6)
                {
                    BinaryViewReset = true;
                }
                ReadBinaryViewdata();
                UpdateBinaryView();
                UILoad = true;
            }
            this.Cursor = Cursors.WaitCursor;
            // On the BMP580 only, one more byte at 0x38 is read, followed by a 1 s pause.
            if (_bmp580Enabled == true)
            {
                objBMP380Sensor.ObjBAP380.ReadBytes(0x38, 1, BSTProtocol.EWriteMode.Direct);
                System.Threading.Thread.CurrentThread.Join(1000);
            }
            bTransmit = true;
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Rereads all registers and redraws the grid under a wait cursor.
        /// </summary>
        private void BinaryView_ReadButtonEvent()
        {
            this.Cursor = Cursors.WaitCursor;
            ReadBinaryViewdata();
            UpdateBinaryView();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Copies one memory-map field into its control: prop names the field and index holds its
        /// raw value.
        /// </summary>
        private void BMP482MMPASICPropertyUpdateEvent(string prop, byte index)
        {

            switch (prop)
            {
                case "Odr":
                    foreach (DictionaryEntry item in cmbODR.Items)
                    {
                        // ODR values 13, 14 and 15 are shown as 12. Example: index 14 selects the
                        // item whose value is 12, and OdrValue becomes 12. If no item matches,
                        // nothing changes.
                        if (index == 13 || index == 14 || index == 15)
                        {
                            index = 12;
                        }
                        if (Convert.ToByte(item.Value) == index)
                        {
                            cmbODR.SelectedItem = item;
                            OdrValue = index;
                            HandleODRComboBox(index);
                            break;
                        }
                    }
                    break;
                case "OvsT":
                    foreach (DictionaryEntry item in cmbOverSamplingTemperature.Items)
                    {
                        if (Convert.ToByte(item.Value) == index)
                        {
                            cmbOverSamplingTemperature.SelectedItem = item;
                            break;
                        }
                    }
                    break;
                case "OvsP":
                    foreach (DictionaryEntry item in cmbOversamplingPressure.Items)
                    {
                        if (Convert.ToByte(item.Value) == index)
                        {
                            cmbOversamplingPressure.SelectedItem = item;
                            break;
                        }
                    }
                    break;
                case "CompPEn":
                    // Any nonzero value checks the box.
                    chkPressureEnable.Checked = Convert.ToBoolean(index);
                    break;
                case "CompTEn":
                    chkTemperatureEnable.Checked = Convert.ToBoolean(index);
                    break;
                case "Trig":
                    PopulatePowerMode(index);
                    break;
                case "PrsHighFsEn":
                    // The raw value is used directly as the range combo index.
                    cmbPressureRange.SelectedIndex = index;
                    break;
                case "Cmd":
                    // Cmd is handled only when the reset came from register access. The flag is
                    // cleared afterwards even when the value was not 0xB6.
                    if (_resetFromRegisterAccess == true)
                    {
                        Cursor = Cursors.WaitCursor;
                        if (index == 0xB6)
                        {

                            Cursor = Cursors.WaitCursor;
                            ResetSensorThroughRegisterAccess();
                            Cursor = Cursors.WaitCursor;
                            // After the reset, the ODR configuration is checked using the power
                            // mode index minus one and the two oversampling indices.
                            CheckODRConfigurationError(cmbPowerMode.SelectedIndex - 1, cmbOverSamplingTemperature.SelectedIndex, cmbOversamplingPressure.SelectedIndex);
                        }
                        Cursor = Cursors.Default;
                        _resetFromRegisterAccess = false;

                    }

                    break;

            }
        }
        /// <summary>
        /// to populate the powermode.
        /// </summary>
        /// <param name="trigValue"></param>
        public void PopulatePowerMode(byte trigValue)
        {
            // Trig 1 with ODR 0 gives power mode 1, Trig 1 with a nonzero ODR gives 2, and any
            // other Trig gives 0. The result is matched against cmbPowerMode item values, and no
            // match leaves the selection unchanged.
            byte _powermode = 0;
            if (trigValue == 1 && OdrValue == 0)
            {
                _powermode = 1;
            }
            else if (trigValue == 1 && OdrValue > 0)
            {
                _powermode = 2;
            }
            else
            {
                _powermode = 0;
            }
            foreach (DictionaryEntry item in cmbPowerMode.Items)
            {
                if (Convert.ToByte(item.Value) == _powermode)
                {
                    cmbPowerMode.SelectedItem = item;
                    break;
                }
            }

        }
        /// <summary>
        /// to populate the powermode for bmp580.
        /// </summary>
        /// <param name="trigValue"></param>
        public void PopulatePowerModeBMP580(byte trigValue)
        {
            // Trig values 0 to 3 map to the same power mode value, and any other value falls back
            // to 0.
            byte _powermode = 0;
            if (trigValue == 3)
            {
                _powermode = 3;
            }
            else if (trigValue == 2)
            {
                _powermode = 2;
            }
            else if (trigValue == 1)
            {
                _powermode = 1;
            }
            else if (trigValue == 0)
            {
                _powermode = 0;
            }
            foreach (DictionaryEntry item in cmbPowerMode.Items)
            {
                if (Convert.ToByte(item.Value) == _powermode)
                {
                    cmbPowerMode.SelectedItem = item;
                    break;
                }
            }

        }
        /// <summary>
        /// To Disable the Interrupt in GUI.
        /// </summary>
        private void DisableInterrupts()
        {
            // The click is raised before the item is disabled because WinForms PerformClick does
            // nothing on a disabled item.
            objPressurePlotter.InterruptsEnabled(false, false);
            objPressurePlotter.interruptDropDownItem.PerformClick();
            objPressurePlotter.interruptDropDownItem.Enabled = false;
        }

        #endregion
    }
    #endregion
}
