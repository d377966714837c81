using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System.Threading;
using BSTSensors;
using System.Reflection;
using System.Resources;
using BSTBoard;
using BSTAsics;
using BSTUserControlLib;
using Syncfusion.Windows.Forms;

namespace BMP482
{
    public partial class BMP482 : BaseMasterView.BaseSensorView , BSTMVDLLInterface.IMVDLLPlugin
    {
        #region Layout changes related to BMP580
        public void RemoveControlsForBMP580()
        {
            if (_bmp580Enabled == true)
            {
                this.tlbSensorSettings.Controls.Remove(this.lblTempenable);
                this.tlbSensorSettings.Controls.Remove(this.chkTemperatureEnable);
                // RowCount is set twice: to 6 while the error LED row is added, then to 5 once the
                // mode switching row is removed.
                this.tlbSensorSettings.RowCount = 6;
                this.tlbSensorSettings.Controls.Add(this.ledConfigErrorStatus, 1, 5);
                this.tlbSensorSettings.Controls.Add(this.lblConfigurationError, 0, 5);
                this.tlbSensorSettings.Controls.Remove(this.lblModeSwitching);
                this.tlbSensorSettings.Controls.Remove(this.cmbPressureRange);
                this.tlbSensorSettings.RowCount = 5;
                this.tlbPressureandTemperatureSettings.RowCount = 4;
                this.tlbPressureandTemperatureSettings.Size = new System.Drawing.Size(317, 200);
                this.panTemperatureandPressureSettings.Size = new System.Drawing.Size(325, 210);
                this.tlbPressureandTemperatureSettings.Controls.Remove(this.lblUncompensatedTemperature);
                this.tlbPressureandTemperatureSettings.Controls.Remove(this.txtUncompensatedPressure);
                this.tlbPressureandTemperatureSettings.Controls.Remove(this.lblUncompensatedPressure);
                this.tlbPressureandTemperatureSettings.Controls.Remove(this.txtUncompensatedTemperature);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.lblAbsoluteAltitude, 0, 0);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.txtAbsoluteAltitude, 1, 0);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.cmbAbsoluteAltitude, 2, 0);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.lblSeaLevelPressure, 0, 1);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.cmbSeaLevelPressure, 2, 1);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.txtSeaLevelPressure, 1, 1);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.lblAbsolutePressure, 0, 2);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.txtAbsolutePressure, 1, 2);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.cmbAbsolutePressure, 2, 2);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.lblAbsoluteTemperature, 0, 3);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.txtAbsoluteTemperature, 1, 3);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.cmbAbsoluteTemperature, 2, 3);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.lblUUID, 0, 4);
                this.tlbPressureandTemperatureSettings.Controls.Add(this.txtUID, 1, 4);
                this.lblUUID.Visible = true;
                this.txtUID.Visible = true;
                this.interruptsToolStripMenuItem.Visible = true;
                this.interruptsToolStripMenuItem.Enabled = true;
                this.calibrationRegistersToolStripMenuItem.Visible = false;
                this.calibrationToolStripMenuItem.Visible = true;
                this.calibrationToolStripMenuItem.Enabled = true;
                this.fIFOToolStripMenuItem.Visible = false;
                this.checkcrcToolStripMenuItem.Visible = false;
                this.interruptViewToolStripMenuItem.Visible = true;
                this.interruptViewToolStripMenuItem.Enabled = true;
                this.toolStripSeparator7.Visible = false;
                this.btnPOReset.Location = new System.Drawing.Point(9, 650);
                // The default sampling rate on BMP580 can go down to 0.125.
                txtDefaultSamplingRate.MinimumValue = 0.125;
                panSensorSettings.Size = new System.Drawing.Size(325, 420);
                tlbSensorSettings.Size = new System.Drawing.Size(321, 311);
            }
        }
        #endregion


        #region BMP580 SPECIFIC

        /// <summary>
        ///  Toggles the pressure item on the menu strip and changes the dock visibility of the pressure graph accordingly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pressureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pressureToolStripMenuItem.Checked = !pressureToolStripMenuItem.Checked;
            dockingManager1.SetDockVisibility(this.panPlotter1, pressureToolStripMenuItem.Checked);
        }
        /// <summary>
        /// Toggles the temperature item on the menu strip and changes the dock visibility of the temperature graph accordingly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void temperatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            temperatureToolStripMenuItem.Checked = !temperatureToolStripMenuItem.Checked;
            dockingManager1.SetDockVisibility(this.panPlotter2, temperatureToolStripMenuItem.Checked);
        }

        /// <summary>
        /// opens an analog dial view for bmp580
        /// IF dial form not avalible open a new dial form
        /// if dial form is avalable then  close the dial form displaying the dial values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dialToolStripMenuItem.Checked = !dialToolStripMenuItem.Checked;
            if (objDial == null)
            {
                objDial = new Dial();
                objDial.Show();
                // FormClosing is attached after Show; Dial_FormClosing clears objDial so the next
                // click creates a new dial.
                objDial.FormClosing += new FormClosingEventHandler(Dial_FormClosing);
                UpdateAnalogDial();
                FeedingDial();
            }
            else
            {
                // Disposing here closes the form without raising FormClosing, so the field is
                // cleared by hand and the menu check was already toggled above.
                objDial.Dispose();
                objDial = null;
            }
        }

        /// <summary>
        /// opens an interrupt view for bmp580
        /// IF interrupt view form not avalible open a new interrupt view form else close the interrupt view form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void interruptsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            interruptsToolStripMenuItem.Checked = !interruptsToolStripMenuItem.Checked;
            if (_objInterrupts == null)
            {
                _objInterrupts = new Interrupts();
                //BSTIDS control needs to create a handle before the form is loaded or shown.
                //Pass an Invokemethod from another control like label, which triggers the handle creation
                BeginInvoke(new MethodInvoker(delegate
                {
                    _objInterrupts.Show();
                }));
                _objInterrupts.FormClosing += new FormClosingEventHandler(ObjInterrupts_FormClosing);
            }
            else
            {
                _objInterrupts.Dispose();
                _objInterrupts = null;
            }
        }

        /// <summary>
        /// Toggles the calibration registers item on the menu strip
        /// IF calibrationRegistersView form not avalible open a new calibrationRegistersView form else close it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void calibrationRegistersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.calibrationRegistersToolStripMenuItem.Checked = !this.calibrationRegistersToolStripMenuItem.Checked;
            this.Cursor = Cursors.WaitCursor;
            if (this._objCalibrationRegistersView == null)
            {
                this._objCalibrationRegistersView = new Binary_view();
                this._objCalibrationRegistersView.Text = "Calibration Registers";
                this._objCalibrationRegistersView.Show();
                _objCalibrationRegistersView.Height = _objCalibrationRegistersView.Height + 60;
                _objCalibrationRegistersView.DisbaleDataGrid = false;
                _objCalibrationRegistersView.DisableWriteButton = false;
                _objCalibrationRegistersView.FormClosing += new FormClosingEventHandler(ObjCalibrationRegisters_FormClosing);
                // The read button is enabled only when streaming has been started.
                if (blStartButtonClicked == true)
                    _objCalibrationRegistersView.DisableReadButton = false;
            }
            else
            {
                _objCalibrationRegistersView.Dispose();
                this._objCalibrationRegistersView = null;
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Toggles the calibration item on the menu strip
        /// IF calibration window is not visible initialize and show it, else hide it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void calibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            calibrationToolStripMenuItem.Checked = !calibrationToolStripMenuItem.Checked;
            // The calibration form is created elsewhere and only shown or hidden here; it is set
            // up again through InitializeCalibrationWindow every time it is shown.
            if (this._objCalibration.Visible == false)
            {
                this.InitializeCalibrationWindow();
                this._objCalibration.Show();
            }
            else
            {
                _objCalibration.Hide();
            }
        }

        /// <summary>
        /// opens an register access view for both bmp580 and bmp585
        /// IF register access form not avalible open a new register access form else close the register access form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void registerAccesstoolStripMenuItem_Click(object sender, EventArgs e)
        {
            registerAccesstoolStripMenuItem.Checked = !registerAccesstoolStripMenuItem.Checked;
            if (this._objRegisterAccess == null)
            {
                _objRegisterAccess = new RegisterAccessForm();
                _objRegisterAccess.Show();
                SetMinMaxRegisterAccess();
                _objRegisterAccess.ReadButtonEvent += new BSTUserControlLib.RegisterAccessForm.RegisterAccessRead(ObjRegisterAccess_ReadButtonEvent);
                _objRegisterAccess.WriteButtonEvent += new BSTUserControlLib.RegisterAccessForm.RegisterAccessWrite(ObjRegisterAccess_WriteButtonEvent);
                _objRegisterAccess.FormClosing += new FormClosingEventHandler(ObjRegisterAccess_FormClosing);

            }
            else
            {
                // Handlers are removed before Dispose so a disposed form no longer calls back into
                // this view.
                _objRegisterAccess.ReadButtonEvent -= new BSTUserControlLib.RegisterAccessForm.RegisterAccessRead(ObjRegisterAccess_ReadButtonEvent);
                _objRegisterAccess.WriteButtonEvent -= new BSTUserControlLib.RegisterAccessForm.RegisterAccessWrite(ObjRegisterAccess_WriteButtonEvent);
                _objRegisterAccess.Dispose();
                this._objRegisterAccess = null;
            }
        }
        /// <summary>
        /// opens an dataexport view for bmp580 and bmp585
        /// IF dataexport form not avalible open a new dataexport form 
        /// if dataexport form is avalable then hide the dataexport form 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataexporttoolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataexporttoolStripMenuItem.Checked = !dataexporttoolStripMenuItem.Checked;
            if (this._objDataexport == null)
            {
                this._objDataexport = new DataExport();
                this._objDataexport.CharacterDelimiter = CharacterDelimiter;
                _objDataexport.DisableDataexportContents = true;
                _objDataexport.FormClosing += new FormClosingEventHandler(Dataexport_FormClosing);
                BeginInvoke(new MethodInvoker(delegate
                {
                    _objDataexport.Show();
                }));
            }
            else
            {

                if (dataexporttoolStripMenuItem.Checked)
                {
                    BeginInvoke(new MethodInvoker(delegate
                    {
                        _objDataexport.Show();
                    }));
                }
                else
                {
                    _objDataexport.Hide();
                }
            }
        }

        /// <summary>
        /// opens an Binary view for bmp580 
        /// IF Binary view form not avalible open a new Binary view form 
        /// if Binary view form is avalable then close the Binary view form 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void memorymaptoolStripMenuItem_Click(object sender, EventArgs e)
        {
            memorymaptoolStripMenuItem.Checked = !memorymaptoolStripMenuItem.Checked;
            if (this._objBinaryView == null)
            {
                this._objBinaryView = new Binary_view();
                this._objBinaryView.Text = "Binary View";
                _objBinaryView.ReadButtonEvent += new BSTUserControlLib.Binary_view.RegisterAccessRead(BinaryView_ReadButtonEvent);
                _objBinaryView.WriteButtonEvent += new BSTUserControlLib.Binary_view.RegisterAccessWrite(BinaryView_WriteButtonEvent);
                _objBinaryView.FormClosing += new FormClosingEventHandler(ObjBinaryviewAccess_FormClosing);
                _objBinaryView.AddressData += new Binary_view.RegisterData(BinaryView_AddressData);
                _objBinaryView.EventGetoldData += new Binary_view.GetOldData(_objBinaryView_EventGetoldData);
                UpdateBinaryView();
                BeginInvoke(new MethodInvoker(delegate
                {
                    _objBinaryView.Show();
                }));
            }
            else
            {
                // Only the read handler is removed here; the other subscriptions end with the
                // disposed form.
                _objBinaryView.ReadButtonEvent -= new Binary_view.RegisterAccessRead(BinaryView_ReadButtonEvent);
                _objBinaryView.Dispose();
                this._objBinaryView = null;
            }
        }

        /// <summary>
        /// opens an Nvm register access view for bmp580
        /// IF Nvm register access form not avalible open a new Nvm register access form 
        /// if Nvm register access form is avalable then hide the Nvm register access form 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nvmregisterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            nvmregisterToolStripMenuItem.Checked = !nvmregisterToolStripMenuItem.Checked;
            if (nvmregisterToolStripMenuItem.Checked == true)
            {
                if (this._objNvmRegisterView == null)
                {
                    this._objNvmRegisterView = new Binary_view();
                    this._objNvmRegisterView.Text = "NVM Register Access";
                    _objNvmRegisterView._changeColumnWidth = true;
                    _objNvmRegisterView.UpdateColumnWidth();
                    _objNvmRegisterView.ReadButtonEvent += new Binary_view.RegisterAccessRead(NvmRegisterView_ReadButtonEvent);
                    _objNvmRegisterView.WriteButtonEvent += new Binary_view.RegisterAccessWrite(NvmRegisterView_WriteButtonEvent);
                    _objNvmRegisterView.FormClosing += new FormClosingEventHandler(NvmRegisterView_FormClosing);
                    // Columns 0..2 are each narrowed by 40 pixels, so this assumes the grid has at
                    // least three columns whenever any exist.
                    if (_objNvmRegisterView.dataGridView1.ColumnCount > 0)
                    {
                        DataGridViewElementStates states = new DataGridViewElementStates();
                        _objNvmRegisterView.dataGridView1.Columns.GetColumnsWidth(states);
                        _objNvmRegisterView.dataGridView1.Columns[0].Width = _objNvmRegisterView.dataGridView1.Columns[0].Width - 40;
                        _objNvmRegisterView.dataGridView1.Columns[1].Width = _objNvmRegisterView.dataGridView1.Columns[1].Width - 40;
                        _objNvmRegisterView.dataGridView1.Columns[2].Width = _objNvmRegisterView.dataGridView1.Columns[2].Width - 40;
                    }
                    // The grid is filled from _nvmRowValues, which holds the last NVM read, before the form
                    // is first shown.
                    UpdateNvmRegisterView();
                    BeginInvoke(new MethodInvoker(delegate
                    {
                        _objNvmRegisterView.Show();
                    }));
                }
                else
                {
                    if (nvmregisterToolStripMenuItem.Checked == true)
                    {
                        BeginInvoke(new MethodInvoker(delegate
                        {
                            _objNvmRegisterView.Show();
                        }));
                    }

                }
            }
            else
            {
                // Hiding assumes the NVM form was created by an earlier checked click; the
                // reference is not null-checked.
                BeginInvoke(new MethodInvoker(delegate
                {
                    _objNvmRegisterView.Hide();
                }));
            }
        }
        /// <summary>
        /// opens an CRC view for bmp580 and bmp585
        /// IF CRC view form not avalible open a new CRC view form 
        /// if CRC view form is avalable then hide the CRC view form 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkcrcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkcrcToolStripMenuItem.Checked = !checkcrcToolStripMenuItem.Checked;
            if (checkcrcToolStripMenuItem.Checked == true)
            {
                if (this._objCrcCheck == null)
                {
                    this._objCrcCheck = new CRCCheck(this);
                    this._objCrcCheck.FormClosing += new FormClosingEventHandler(CrcCheck_FormClosing);
                    // Stored and calculated CRC values are loaded before the form is shown.
                    _objCrcCheck.CRCStored();
                    _objCrcCheck.CRCCalculated();
                    BeginInvoke(new MethodInvoker(delegate
                   {
                       _objCrcCheck.Show();
                   }));
                }
                else
                {
                    BeginInvoke(new MethodInvoker(delegate
                    {
                        _objCrcCheck.Show();
                    }));
                }
            }
            else
            {
                BeginInvoke(new MethodInvoker(delegate
                 {
                     _objCrcCheck.Hide();
                 }));
            }
        }
        /// <summary>
        /// opens an Gain view for bmp580 and bmp585
        /// IF gain form not avalible open a new gain form 
        /// if gain form is avalable then hide the gain form 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gainToolStripMenuItem.Checked = !gainToolStripMenuItem.Checked;
            if (gainToolStripMenuItem.Checked == true)
            {
                if (this._objGain == null)
                {
                    this._objGain = new Gain(this);
                    _objGain.AddComboBoxItems();
                    BeginInvoke(new MethodInvoker(delegate
                    {
                        _objGain.Show();
                    }));
                }
                else
                {
                    BeginInvoke(new MethodInvoker(delegate
                    {
                        _objGain.Show();
                    }));
                }
            }
            else
            {
                BeginInvoke(new MethodInvoker(delegate
               {
                   _objGain.Hide();
               }));
            }
        }
        /// <summary>
        /// opens an FIFO view for bmp580 and bmp585
        /// IF FIFO form not avalible open a new FIFO form else close the FIFO form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fIFOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fIFOToolStripMenuItem.Checked = !fIFOToolStripMenuItem.Checked;
            if (_objFIFO == null)
            {
                _objFIFO = new FIFO(this);
                _objFIFO.FormClosing += new FormClosingEventHandler(FIFO_FormClosing);
                if (blStartButtonClicked == true)
                {
                    // FIFO controls start disabled and are enabled only when streaming has already
                    // been started.
                    _objFIFO.DisableButton(false);
                }
                BeginInvoke(new MethodInvoker(delegate
                {
                    _objFIFO.Show();
                }));
            }
            else
            {
                _objFIFO.Dispose();
                _objFIFO = null;
            }
        }
        /// <summary>
        /// opens an InterruptView view for bmp585
        /// IF InterruptView form not avalible open a new InterruptView form 
        /// if InterruptView form is avalable then hide the InterruptView form 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void interruptViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            interruptViewToolStripMenuItem.Checked = !interruptViewToolStripMenuItem.Checked;
            if (interruptViewToolStripMenuItem.Checked == true)
            {
                if (this._objInterruptView == null)
                {
                    this._objInterruptView = new InterruptView(this);
                }
                this._objInterruptView.Show();
            }
            else
            {
                _objInterruptView.Hide();
            }
        }



        /// <summary>
        /// Occurs when [dial form closing] by doing so the menu strip option for dial will be unchecked  and object for dial will be set to null
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        void Dial_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each closing handler toggles the Checked state rather than setting it to false, so
            // it relies on the menu item being checked whenever the form is open.
            dialToolStripMenuItem.Checked = !dialToolStripMenuItem.Checked;
            objDial = null;
        }
        /// <summary>
        /// Occurs when [dataexport form closing] by doing so the menu strip option for dataexport will be unchecked, the closing is cancelled and the form is hidden
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        void Dataexport_FormClosing(object sender, FormClosingEventArgs e)
        {
            dataexporttoolStripMenuItem.Checked = !dataexporttoolStripMenuItem.Checked;
            // Closing is cancelled, so the export form and its settings stay alive; it is only
            // hidden and later shown again.
            e.Cancel = true;
            _objDataexport.Hide();
        }
        /// <summary>
        ///  Occurs when [obj interrupts form closing] by doing so the menu strip option for interrupt will be unchecked  and object for  interrupt form will be set to null 
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        void ObjInterrupts_FormClosing(object sender, FormClosingEventArgs e)
        {
            interruptsToolStripMenuItem.Checked = !interruptsToolStripMenuItem.Checked;
            _objInterrupts = null;
        }
        /// <summary>
        /// Objs the register access write button event.
        /// </summary>
        void ObjRegisterAccess_WriteButtonEvent()
        {
            this.Cursor = Cursors.WaitCursor;
            byte address = (byte)_objRegisterAccess.numAdressRegAccess.Value;
            byte data = (byte)_objRegisterAccess.numDataRegAccess.Value;
            // Writing 0xB6 to 0x7E is treated as a reset request; the flag tells the "Cmd"
            // property handler that the reset came from this form, so it re-initialises the
            // sensor.
            if (address == 0x7e && data == 0xb6)
            {
                _resetFromRegisterAccess = true;
            }
            bTransmit = false;
            objBMP380Sensor.ObjBAP380.Write(address, data);
            bTransmit = true;
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Handles the FormClosing event of the FIFO control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        void FIFO_FormClosing(object sender, FormClosingEventArgs e)
        {
            fIFOToolStripMenuItem.Checked = !fIFOToolStripMenuItem.Checked;
            this._objFIFO = null;
        }
        /// <summary>
        /// Handles the FormClosing event of the InterruptView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        void _objInterruptView_FormClosing(object sender, FormClosingEventArgs e)
        {
            interruptViewToolStripMenuItem.Checked = !interruptViewToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Objs the register access read button event.
        /// </summary>
        void ObjRegisterAccess_ReadButtonEvent()
        {
            this.Cursor = Cursors.WaitCursor;
            // ReadBytes returns a buffer whose payload begins at _dataStartIndex, not at 0; only
            // that one byte is taken.
            this._objRegisterAccess.numDataRegAccess.Value = objBMP380Sensor.ObjBAP380.ReadBytes((byte)this._objRegisterAccess.numAdressRegAccess.Value, 1)[_dataStartIndex];
            BinaryViewUpdate();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Objs the register access_ form closing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        void ObjRegisterAccess_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.registerAccesstoolStripMenuItem.Checked = !this.registerAccesstoolStripMenuItem.Checked;
            this._objRegisterAccess = null;
        }
        /// <summary>
        /// Handles the FormClosing event of the ObjBinaryviewAccess control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        void ObjBinaryviewAccess_FormClosing(object sender, FormClosingEventArgs e)
        {
            memorymaptoolStripMenuItem.Checked = !memorymaptoolStripMenuItem.Checked;
            _objBinaryView = null;
        }
        void ObjCalibrationRegisters_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.calibrationRegistersToolStripMenuItem.Checked = !calibrationRegistersToolStripMenuItem.Checked;
            this._objCalibrationRegistersView = null;
        }
        /// <summary>
        /// Handles the ReadButtonEvent event of the NvmRegisterView control.
        /// </summary>
        void NvmRegisterView_ReadButtonEvent()
        {
            this.Cursor = Cursors.WaitCursor;
            ReadNvmTrimRegisters();
            UpdateNvmRegisterView();
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Handles the WriteButtonEvent event of the NvmRegisterView control.
        /// </summary>
        void NvmRegisterView_WriteButtonEvent()
        {
            int col = 0;
            int row = 0;
            // The whole write pass is skipped, with no message, when NvmRdy reads false.
            if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy == true)
            {
                for (byte i = 0; i <= 31; i++)
                {
                    objBMP380Sensor.ObjBAP380.BAP482MMP.NvmProgEn = true;
                    objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRowAddress = i;
                    // The grid holds two rows per NVM row, LSB then MSB, with the row address in
                    // column 0 and the value in column 2. Only when the address read here equals i
                    // are both rows consumed (row += 2); a row missing from the grid is neither
                    // consumed nor programmed.
                    if (row < _objNvmRegisterView.DataTable.Rows.Count && Convert.ToByte(_objNvmRegisterView.DataTable.Rows[row][col].ToString(), 16) == i)
                    {
                        // Grid cells are parsed as hex text; a cell that is not valid hex makes
                        // Convert.ToByte throw and leaves the write loop partway through the 32
                        // rows.
                        byte datalsb = Convert.ToByte(_objNvmRegisterView.DataTable.Rows[row][col + 2].ToString(), 16);
                        byte datamsb = Convert.ToByte(_objNvmRegisterView.DataTable.Rows[row + 1][col + 2].ToString(), 16);
                        objBMP380Sensor.ObjBAP380.Write(0x2C, datalsb);
                        objBMP380Sensor.ObjBAP380.Write(0x2D, datamsb);
                        row = row + 2;
                    }
                    else
                    {
                        continue;
                    }
                    // 0x5D then 0xA0 are written to the command register as a pair, once for every
                    // row index i from 0 to 31 that the grid holds data for; the write sequence
                    // depends on this order.
                    objBMP380Sensor.ObjBAP380.Write(0x7E, 0x5D);
                    objBMP380Sensor.ObjBAP380.Write(0x7E, 0xA0);
                }
            }
        }
        /// <summary>
        /// Handles the FormClosing event of the NvmRegisterView control.
        /// </summary>
        private void NvmRegisterView_FormClosing(object sender, FormClosingEventArgs e)
        {
            nvmregisterToolStripMenuItem.Checked = !nvmregisterToolStripMenuItem.Checked;
            _objNvmRegisterView = null;
        }
        /// <summary>
        /// Updates the nvm register view.
        /// </summary>
        private void UpdateNvmRegisterView()
        {
            _objNvmRegisterView.ClearGrid();
            for (byte row = 0; row <= 31; row++)
            {
                if (_nvmRowValues != null)
                {
                    if (_nvmRowValues.ContainsKey(row))
                    {
                        // A row that a partial read or a settings load did not store is left out
                        // of the grid.
                        List<byte> list = _nvmRowValues[row];
                        _objNvmRegisterView.UpdateRegisterValues(row, list[0]);
                        _objNvmRegisterView.UpdateRegisterValues(row, list[1]);
                    }
                }
            }
            // While _registerName is true, the four wafer and lot values are written into rows
            // 0..3 as register names; it is reset to false right after so later updates are
            // treated as data again.
            _objNvmRegisterView._registerName = true;
            _objNvmRegisterView.UpdateRegisterValues(0, (byte)waferX);
            _objNvmRegisterView.UpdateRegisterValues(1, (byte)waferY);
            _objNvmRegisterView.UpdateRegisterValues(2, (byte)waferid);
            _objNvmRegisterView.UpdateRegisterValues(3, lotid);
            _objNvmRegisterView._registerName = false;
            _objNvmRegisterView.UpdateScrollBar();
        }
        /// <summary>
        /// Reads the nvm trim registers.
        /// </summary>
        private void ReadNvmTrimRegisters()
        {
            this.Cursor = Cursors.WaitCursor;
            if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy == true)
            {
                for (byte i = 0; i <= 31; i++)
                {
                    objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRowAddress = i;
                    // Each row read first sets NvmRowAddress, then sends 0x5D followed by 0xA5 to
                    // the command register, and only after that reads the two trim bytes at 0x2C.
                    objBMP380Sensor.ObjBAP380.Write(0x7E, 0x5D);
                    objBMP380Sensor.ObjBAP380.Write(0x7E, 0xA5);
                    //read trim register
                    objBMP380Sensor.ObjBAP380.ReadBytes(0x2C, 2);
                    //IF trim register data read ,then these values will be populated in the registerview grid
                    if (objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy == true)
                    {
                        List<byte> list = new List<byte>();
                        list.Add(objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataLsb);
                        list.Add(objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataMsb);
                        // The entry is replaced when present, so _nvmRowValues always holds at most one
                        // LSB/MSB pair per row index 0..31.
                        if (_nvmRowValues.ContainsKey(i))
                            _nvmRowValues[i] = list;
                        else
                            _nvmRowValues.Add(i, list);
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }
        #region BMP580 -BAP100 communication
        /// <summary>
        /// Handles the FormClosing event of the CrcCheck control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        void CrcCheck_FormClosing(object sender, FormClosingEventArgs e)
        {
            checkcrcToolStripMenuItem.Checked = !checkcrcToolStripMenuItem.Checked;
            this._objCrcCheck = null;
        }
        /// <summary>
        /// subscribe Bmp580 memory map events method is used to subscribe BMP580MMP events here.
        /// </summary>
        public void SubscribeBMP580MemoryMapEvents()
        {
            BMP580MMP.ASICPropertyUpdateEvent += new BMP580MMP.AsicProperty(BMP580MMPASICPropertyUpdateEvent);
            BMP580MMP.BinaryViewUpdateEvent += new BMP580MMP.BinaryViewUpdate(BMP580MMP_BinaryViewUpdateEvent);
        }
        /// <summary>
        /// Un subscribe BMP580 memory map events method is used to un subscribe BMP580MMP events here.
        /// </summary>
        public void UnSubscribeBMP580MemoryMapEvents()
        {
            BMP580MMP.ASICPropertyUpdateEvent -= new BMP580MMP.AsicProperty(BMP580MMPASICPropertyUpdateEvent);
            BMP580MMP.BinaryViewUpdateEvent -= new BMP580MMP.BinaryViewUpdate(BMP580MMP_BinaryViewUpdateEvent);
        }
        /// <summary>
        /// BMP580 MMP ASIC property update event is used to update Bmp580  MMP property using this event handler.
        /// </summary>
        /// <param name="prop">The property.</param>
        /// <param name="index">The index.</param>
        private void BMP580MMPASICPropertyUpdateEvent(string prop, byte index)
        {
            // TRANSMIT is false while the UI is updated from chip values, so combo and checkbox
            // change handlers triggered here do not write back to the sensor; every case falls
            // through to restoring it to true.
            TRANSMIT = false;
            switch (prop)
            {
                case "Odr":
                    foreach (DictionaryEntry item in cmbODR.Items)
                    {
                        // Combo items are DictionaryEntry pairs whose Value is the register code;
                        // the first entry equal to index is selected, and if none matches the
                        // selection stays unchanged.
                        if (Convert.ToByte(item.Value) == index)
                        {
                            cmbODR.SelectedItem = item;
                            OdrValue = index;
                            HandleBMP580ODRComboBox(index);
                            break;
                        }
                    }
                    break;
                case "Osr_t":
                    foreach (DictionaryEntry item in cmbOverSamplingTemperature.Items)
                    {
                        if (Convert.ToByte(item.Value) == index)
                        {
                            cmbOverSamplingTemperature.SelectedItem = item;
                            break;
                        }
                    }
                    break;
                case "Osr_p":
                    foreach (DictionaryEntry item in cmbOversamplingPressure.Items)
                    {
                        if (Convert.ToByte(item.Value) == index)
                        {
                            cmbOversamplingPressure.SelectedItem = item;
                            break;
                        }
                    }
                    break;
                case "Pressure_en":
                    chkPressureEnable.Checked = Convert.ToBoolean(index);
                    break;
                case "Powermode":
                    PopulatePowerModeBMP580(index);
                    break;
                case "odr_is_valid":
                    UpdateErrorStatusofBMP580(index);
                    break;
                case "Cmd":
                    // "Cmd" changes are acted on only after a reset written from the register
                    // access form; the flag is cleared afterwards even when the command was not
                    // 0xB6.
                    if (_resetFromRegisterAccess == true)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        if (index == 0xB6)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            ResetSensorThroughRegisterAccess();
                            this.Cursor = Cursors.WaitCursor;
                            objBMP380Sensor.ObjBAP380.ReadBytes(0x38, 1);
                            // Blocks the UI thread for one second after the reset command so the
                            // chip can finish its reset before the next write; the sensor gets no
                            // further commands during this wait.
                            Thread.CurrentThread.Join(1000);
                            if (_bmp580Enabled == true)
                            {
                                // On BMP580 the register at 0x14 is written with 0x3b after the
                                // reset, followed by a 100 ms wait.
                                objBMP380Sensor.ObjBAP380.Write((byte)enmRegister.INT_CONFIG, 0x3b);
                                Thread.CurrentThread.Join(100);
                            }
                        }
                        this.Cursor = Cursors.Default;
                        _resetFromRegisterAccess = false;
                    }
                    break;
            }
            TRANSMIT = true;
        }
        /// <summary>
        /// calls when ever odr_is_valid register value changes
        /// </summary>
        /// <param name="value"></param>
        private void UpdateErrorStatusofBMP580(byte value)
        {
            // A value of 1 means the current ODR configuration is valid, and the LED turns green;
            // any other value turns it orange and disables streaming.
            if (value == 1)
            {
                ledConfigErrorStatus.Image = global::BMP482.Properties.Resources.ledgreen_small;
                // In continuous modes (neither sleep nor forced) a valid configuration either
                // enables Start, or, when streaming is already running, stops it and restarts it
                // 500 ms later with the new settings.
                if (objBMP380Sensor.ObjBAP380.BAP580MMP.Powermode != (int)EPowerMode.POWERMODE_SLEEP && objBMP380Sensor.ObjBAP380.BAP580MMP.Powermode != (int)EPowerMode.POWERMODE_FORCED)
                {
                    if (_start == false)
                    {
                        Host.EnableStartStreamingButton(true);
                    }
                    else
                    {
                        StopStreaming();
                        Thread.CurrentThread.Join(500);
                        HandleStreamingData(true, false);
                    }
                    ButtonColor(btnForceMeasurement, false);
                }
                if (objBMP380Sensor.ObjBAP380.BAP580MMP.Powermode == (int)EPowerMode.POWERMODE_FORCED)
                {
                    ButtonColor(btnForceMeasurement, true);
                    Host.EnableStartStreamingButton(false);
                }
                if (objBMP380Sensor.ObjBAP380.BAP580MMP.Powermode == (int)EPowerMode.POWERMODE_SLEEP && _start == false)
                    Host.EnableStartStreamingButton(false);
            }
            else
            {
                ledConfigErrorStatus.Image = global::BMP482.Properties.Resources.Orangeled;
                // An invalid configuration while streaming stops the stream, then waits 500 ms on
                // the UI thread.
                if (_start == true)
                {
                    this.Cursor = Cursors.WaitCursor;
                    HandleStreamingData(false, false);
                    Thread.CurrentThread.Join(500);
                }
                if (objBMP380Sensor.ObjBAP380.BAP580MMP.Powermode == (int)EPowerMode.POWERMODE_FORCED)
                    ButtonColor(btnForceMeasurement, false);

                Host.EnableStartStreamingButton(false);
            }
        }
        /// <summary>
        /// BMP580 MMP_ binary view update event is used to update the property after binary view update event triggered
        /// </summary>
        /// <param name="byindex">The index.</param>
        private void BMP580MMP_BinaryViewUpdateEvent(byte byindex)
        {
            UpdateBinaryView();
        }
        #endregion
        #region BMP482 -BAP100 communication
        /// <summary>
        /// BMP482 MMP_ binary view update event is used to update the property after binary view update event triggered
        /// </summary>
        /// <param name="byindex">The index.</param>
        private void BMP482MMP_BinaryViewUpdateEvent(byte byindex)
        {
            UpdateBinaryView();
        }
        #endregion
        /// <summary>
        /// Handles the pressurerange click event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmbPressureRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            _modeSwitch = true;
            if (_bmp580Enabled == false)
            {
                // On BMP482, memory map events are turned off before the range change so register
                // updates made by the worker thread do not fire UI handlers.
                objBMP380Sensor.ObjBAP380.BAP482MMP.EventRaise = false;
                objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP.EventRaise = false;
            }
            // The pressure range change runs on a separate thread so the UI stays responsive.
            Thread modifypressurerange = new Thread(ModifyPressureRange);
            modifypressurerange.Start();
        }

        #endregion

    }
}
