/*
 * Shows a sensor's interrupt settings in a form and lets the user read them from the device or
 * write them back. Every control is bound two-way to a property of the shadow register map held by
 * the BMP482 object passed to the constructor. The Read button requests two registers from
 * INT_CONFIG onward, and the Write button sends the shadow map's bytes for INT_CONFIG and 0x15.
 * Closing only hides the form unless CloseForm is set, and in that case the bindings are cleared.
 */
using BSTProtocol;
using BSTSensors;
using System;
using System.Windows.Forms;

namespace BMP482
{

    /// <summary>Interrupt Control View
    /// 
    /// </summary>
    public partial class InterruptView : Form
    {
        [System.ComponentModel.DefaultValue(false)]
        public bool CloseForm { get; set; }
        /// <summary>constructor of InterruptView
        ///  binds the controls to the sensor's shadow register map
        /// </summary>
        public InterruptView(BMP482 bmp482)
        {
            // The field must be assigned before DataBinding runs, because every binding
            // dereferences _objBMP482.
            _objBMP482 = bmp482;
            InitializeComponent();
            // This runs after InitializeComponent because the controls it binds are created there.
            DataBinding();
        }

        /// <summary>
        /// OnPropertyChanged pushes each control edit into the shadow map at once. Calling this
        /// again without ClearBinding would bind the same control property twice, which WinForms
        /// rejects with an ArgumentException.
        /// </summary>
        public void DataBinding()
        {
            this.numIntMode.DataBindings.Add("Value", _objBMP482.objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP, "IntMode", false, DataSourceUpdateMode.OnPropertyChanged);
            this.numIntPolarity.DataBindings.Add("Value", _objBMP482.objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP, "IntPolarity", false, DataSourceUpdateMode.OnPropertyChanged);
            this.numIntOd.DataBindings.Add("Value", _objBMP482.objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP, "IntOd", false, DataSourceUpdateMode.OnPropertyChanged);
            this.numIntEnable.DataBindings.Add("Value", _objBMP482.objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP, "IntEnable", false, DataSourceUpdateMode.OnPropertyChanged);
            // These labels show each setting's text form from the map, next to its numeric field.
            this.lblIntModeValue.DataBindings.Add("Text", _objBMP482.objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP, "Int_Mode_Value", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblIntPolarityValue.DataBindings.Add("Text", _objBMP482.objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP, "Int_Polarity_Value", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblIntOdValue.DataBindings.Add("Text", _objBMP482.objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP, "Int_Od_Value", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblInterruptEnableValue.DataBindings.Add("Text", _objBMP482.objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP, "Int_Enable_Value", false, DataSourceUpdateMode.OnPropertyChanged);
            // The two check boxes bind Checked to boolean enable properties of the map.
            this.chkDrdyDataRegEnable.DataBindings.Add("Checked", _objBMP482.objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP, "DrdyDataRegEnable", false, DataSourceUpdateMode.OnPropertyChanged);
            this.chkOorPressureEnable.DataBindings.Add("Checked", _objBMP482.objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP, "OutofRangePressureEnable", false, DataSourceUpdateMode.OnPropertyChanged);
        }
        /// <summary>
        /// Removes every binding that DataBinding added, so the controls stop tracking the map.
        /// </summary>
        public void ClearBinding()
        {
            this.numIntMode.DataBindings.Clear();
            this.numIntPolarity.DataBindings.Clear();
            this.numIntOd.DataBindings.Clear();
            this.numIntEnable.DataBindings.Clear();
            this.lblIntModeValue.DataBindings.Clear();
            this.lblIntPolarityValue.DataBindings.Clear();
            this.lblIntOdValue.DataBindings.Clear();
            this.lblInterruptEnableValue.DataBindings.Clear();
            this.chkDrdyDataRegEnable.DataBindings.Clear();
            this.chkOorPressureEnable.DataBindings.Clear();
        }
        private void InterruptView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The menu check state is reset on every close attempt, whether the form ends up
            // hidden or closed.
            _objBMP482.InterruptViewMenuItemCheckState = false;
            // Unless the owner has set CloseForm, the close is cancelled and the form is only
            // hidden, so this instance and its bindings can be shown again.
            if (!this.CloseForm)
            {
                e.Cancel = true;
                this.Hide();
            }
            else
            {
                this.ClearBinding();
            }
        }

        /*******************************************************************************
               Button Commands
        *******************************************************************************/

        /// <summary>Read interrupt registers
        /// Read 2 bytes starting at register 0x14
        /// </summary>
        private void btnReadInterruptView_Click(object sender, EventArgs e)
        {
            // Both interrupt registers are requested in one synchronous read of two consecutive
            // bytes.
            _objBMP482.objBMP380Sensor.ObjBAP380.ReadBytes((byte)enmRegister.INT_CONFIG, 2, EWriteMode.Synchronous);
            // Joining the current thread with a timeout blocks it for 500 ms before the handler
            // returns.
            System.Threading.Thread.CurrentThread.Join(500);
        }

        /// <summary>Write interrupt registers
        /// Write register 0x14 and register 0x15 from the shadow register map
        /// </summary>
        private void btnWriteInterruptView_Click(object sender, EventArgs e)
        {
            // Bytes come from the shadow map indexed by register address, holding whatever the
            // bound controls last set, and are written one register at a time.
            byte byValue = _objBMP482.objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP[(byte)enmRegister.INT_CONFIG];
            _objBMP482.objBMP380Sensor.ObjBAP380.Write((byte)enmRegister.INT_CONFIG, byValue, EWriteRespone.Synchronous);
            byValue = _objBMP482.objBMP380Sensor.ObjBAP380.BAP580SHADOWMMP[0x15];
            _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x15, byValue, EWriteRespone.Synchronous);
        }
    }
}
