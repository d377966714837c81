/*
 * Edits two 3-bit gain trim fields that share one sensor register, 0x0B: bits 0–2 hold the
 * pressure code and bits 3–5 the temperature code. Each combo box lists KeyValuePair items that
 * pair a display label with its code from 0 to 7, and the read and write handlers map between
 * these items and the register byte. Both handlers first write 0x37, 0x9A and 0xC0 to register
 * 0x7E and 0x90 to 0x7F, and finish by writing 0 to 0x7F. The combo boxes must be filled through
 * AddComboBoxItems before a read can select anything, and loading the form triggers a read.
 * Closing hides the form unless CloseForm is set.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

namespace BMP482
{
    public  class Gain : Form
    {
        private BMP482 _objBMP482;
        private Syncfusion.Windows.Forms.Tools.GradientLabel lblpressureGaintrim;
        private Syncfusion.Windows.Forms.Tools.GradientLabel lblTempGainTrim;
        private System.Windows.Forms.Button btnGainRead;
        private System.Windows.Forms.Button btnGainWrite;
        private System.Windows.Forms.ComboBox cmbPressureGainTrimValues;
        private System.Windows.Forms.ComboBox cmbTempGainTrimValues;
        /// <summary>
        /// Label-to-code maps that feed the combo boxes. They are never cleared, so a second
        /// AddComboBoxItems call throws on the duplicate keys passed to Dictionary.Add.
        /// </summary>
        Dictionary<string, byte> GainPressure = new Dictionary<string, byte>();
        Dictionary<string, byte> GainTemperature = new Dictionary<string, byte>();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// While this is false, closing only hides the form so it can be shown again with its
        /// state; set it to true to let a close go through.
        /// </summary>
        [DefaultValue(false)]
        public bool CloseForm { get; set; }

        #region Constructor

        public Gain(BMP482 bmp482)
        {
            _objBMP482 = bmp482;
            InitializeComponent();
        }

        #endregion

        #region Events

        //Read Button
        public void ReadGainAdjustment()
        {
            // Passes a null sender and null args, which the handler does not use.
            btnGainRead_Click(null, null);
        }

        /// <summary>
        /// Enables or disables both buttons together and recolours them: dark blue when enabled,
        /// system dark grey when disabled.
        /// </summary>
        public void ButtonsState(bool enable)
        {
            btnGainRead.Enabled = enable;
            btnGainWrite.Enabled = enable;
            if (enable)
            {
                btnGainRead.BackColor = System.Drawing.Color.FromArgb(0, 59, 106);
                btnGainRead.ForeColor = System.Drawing.Color.White;
                btnGainWrite.BackColor = System.Drawing.Color.FromArgb(0, 59, 106);
                btnGainWrite.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                btnGainRead.BackColor = System.Drawing.SystemColors.ControlDark;
                btnGainRead.ForeColor = System.Drawing.Color.White;
                btnGainWrite.BackColor = System.Drawing.SystemColors.ControlDark;
                btnGainWrite.ForeColor = System.Drawing.Color.White;
            }
        }
        /// <summary>
        /// This function is to store the Gain Trim values and its bit values in a Dictionary Combo box and add it into the combo box.
        /// </summary>
        public void AddComboBoxItems()
        {
            // Must run once per form instance and before any read, since a read only selects among
            // items already in the lists.
            PressureGainComboItems();
            TemperatureGainComboItems();
        }
        /// <summary>
        /// This Function is to Store Pressure Gain Trim values and its bit values in a Dictionary Combo box and add it into the combo box.
        /// </summary>
        private void PressureGainComboItems()
        {
            cmbPressureGainTrimValues.Items.Clear();
            GainPressure.Add("0.05", 0);
            GainPressure.Add("0.1", 1);
            // Code 2 is kept as an entry so a register holding 2 still matches an item and is
            // shown as reserved.
            GainPressure.Add("reserved", 2);//Reserved value
            GainPressure.Add("0.2", 3);
            GainPressure.Add("0.45", 4);
            GainPressure.Add("0.5", 5);
            GainPressure.Add("0.9", 6);
            GainPressure.Add("1", 7);

            // Items are added as KeyValuePair objects. DisplayMember Key shows the label, and the
            // handlers cast the items back to read the code.
            foreach (KeyValuePair<string, byte> item in GainPressure)
            {
                cmbPressureGainTrimValues.Items.Add(item);
            }
            cmbPressureGainTrimValues.DisplayMember = "Key";
            cmbPressureGainTrimValues.ValueMember = "Value";
        }

        /// <summary>
        /// This Function is to Store Temperature Gain Trim values and its bit values in a Dictionary Combo box and add it into the combo box.
        /// </summary>
        private void TemperatureGainComboItems()
        {
            cmbTempGainTrimValues.Items.Clear();

            GainTemperature.Add("0.05", 0);
            GainTemperature.Add("0.1", 1);
            GainTemperature.Add("reserved", 2);//Reserved value
            GainTemperature.Add("0.2", 3);
            GainTemperature.Add("0.45", 4);
            GainTemperature.Add("0.5", 5);
            GainTemperature.Add("0.9", 6);
            GainTemperature.Add("1", 7);

            foreach (KeyValuePair<string, byte> item in GainTemperature)
            {
                cmbTempGainTrimValues.Items.Add(item);
            }
            cmbTempGainTrimValues.DisplayMember = "Key";
            cmbTempGainTrimValues.ValueMember = "Value";

        }
        private void btnGainRead_Click(object sender, EventArgs e)
        {
            try
            {
                // The write handler opens with the same four writes. The closing write of 0 to
                // 0x7F at the end of the try block is skipped if anything in between throws.
                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7E, 0x37, BSTProtocol.EWriteRespone.ReadResponse);
                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7E, 0x9A, BSTProtocol.EWriteRespone.ReadResponse);
                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7E, 0xC0, BSTProtocol.EWriteRespone.ReadResponse);
                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7F, 0x90, BSTProtocol.EWriteRespone.ReadResponse);

                // Only one byte is requested, and the code takes the register value from element 7
                // of the returned array.
                byte[] readData = _objBMP482.objBMP380Sensor.ObjBAP380.ReadBytes(0x0B, 1, BSTProtocol.EWriteMode.DefaultRead);
                var pressureGain = readData[7] & 0x7; //Bits 0 to 2 hold the pressure gain trim
                // Example: 0x1D gives pressure 0x1D & 7 = 5, label 0.5, and temperature (0x1D &
                // 0x38) >> 3 = 3, label 0.2.
                var temperatureGain = (readData[7] & 0x38) >> 3; //Bits 3 to 5 hold the temperature gain trim


                //Compares the values and loads the Combobox accoridingly
                foreach (var item in cmbPressureGainTrimValues.Items)
                {
                    // If no item has the code, the selection is left as it was, so a value from an
                    // earlier read can remain shown.
                    if (Convert.ToByte(((KeyValuePair<string, byte>)item).Value) == pressureGain)
                    {
                        cmbPressureGainTrimValues.SelectedItem = item;
                        break;
                    }
                }
                foreach (var item in cmbTempGainTrimValues.Items)
                {
                    if (Convert.ToByte(((KeyValuePair<string, byte>)item).Value) == temperatureGain)
                    {
                        cmbTempGainTrimValues.SelectedItem = item;
                        break;
                    }
                }
                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7F, 0x0, BSTProtocol.EWriteRespone.ReadResponse);
            }
            catch (Exception ex)
            {
                // Errors only go to the trace log, and only when its info level is on, so a failed
                // read leaves the form unchanged.
                BSTUtil.BSTTraceLog.WriteLineIf(BSTUtil.BSTTraceLog.Sm_TraceLevelSwitch.TraceInfo, "Exception in reading the gain value\n" + ex.Message);
            }
        }

        private void btnGainWrite_Click(object sender, EventArgs e)
        {
            try
            {
                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7E, 0x37, BSTProtocol.EWriteRespone.ReadResponse);
                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7E, 0x9A, BSTProtocol.EWriteRespone.ReadResponse);
                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7E, 0xC0, BSTProtocol.EWriteRespone.ReadResponse);
                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7F, 0x90, BSTProtocol.EWriteRespone.ReadResponse);

                // With nothing selected, SelectedIndex is -1, indexing throws and the catch logs
                // it; the four opening writes have already been sent by then.
                KeyValuePair<string, byte> pressureGainBit = (KeyValuePair<string, byte>)cmbPressureGainTrimValues.Items[cmbPressureGainTrimValues.SelectedIndex];
                byte pressureGain = pressureGainBit.Value; //Stores the value of respective Gain Pressure

                KeyValuePair<string, byte> tempGainBit = (KeyValuePair<string, byte>)cmbTempGainTrimValues.Items[cmbTempGainTrimValues.SelectedIndex];
                byte tempGain = tempGainBit.Value; //Stores the value of respective Gain Temperature

                // This is the inverse of the read: temperature 3 and pressure 5 give (3 << 3) | 5
                // = 0x1D. Bits 6 and 7 are written as zero. The codes come from the lists, so they
                // stay within 0–7 and cannot spill into the other field.
                byte data = (byte)((tempGain << 3) | pressureGain);
                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x0B, data, BSTProtocol.EWriteRespone.ReadResponse);
                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x0B, data, BSTProtocol.EWriteRespone.ReadResponse);

                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7F, 0x0, BSTProtocol.EWriteRespone.ReadResponse);
            }
            catch (Exception ex)
            {

                BSTUtil.BSTTraceLog.WriteLineIf(BSTUtil.BSTTraceLog.Sm_TraceLevelSwitch.TraceInfo, "Exception in modifying the gain value\n" + ex.Message);
            }
        }

        private void Gain_Load(object sender, EventArgs e)
        {
            ReadGainAdjustment(); //Read Gain whenever Form is Loaded
        }

        //If user tries to close the form by clicking on "X", in Gain adjustment.
        //will hide the form and not close it.
        //This method hides the form whenever close button is clicked but if the value of closeForm is TRUE, will close the form if button clicked.
        private void Gain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The menu check state is cleared on every close attempt, including attempts that only
            // hide the form.
            _objBMP482.GainMenuItemCheckState = false;
            if (!CloseForm)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the two labelled combo boxes and the Read and Write buttons, and wires the
        /// button clicks, Load and FormClosing to their handlers. The DropDownList style means a
        /// value can only come from the listed items.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblpressureGaintrim = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.lblTempGainTrim = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.btnGainRead = new System.Windows.Forms.Button();
            this.btnGainWrite = new System.Windows.Forms.Button();
            this.cmbPressureGainTrimValues = new System.Windows.Forms.ComboBox();
            this.cmbTempGainTrimValues = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblpressureGaintrim
            // 
            this.lblpressureGaintrim.AutoSize = true;
            this.lblpressureGaintrim.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(237, 240, 247), System.Drawing.Color.FromArgb(241, 241, 241));
            this.lblpressureGaintrim.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.lblpressureGaintrim.BorderSides = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
            this.lblpressureGaintrim.Location = new System.Drawing.Point(12, 27);
            this.lblpressureGaintrim.Name = "lblpressureGaintrim";
            this.lblpressureGaintrim.Size = new System.Drawing.Size(135, 17);
            this.lblpressureGaintrim.TabIndex = 0;
            this.lblpressureGaintrim.Text = "Pressure Gain Trim";
            this.lblpressureGaintrim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTempGainTrim
            // 
            this.lblTempGainTrim.AutoSize = true;
            this.lblTempGainTrim.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(237, 240, 247), System.Drawing.Color.FromArgb(241, 241, 241));
            this.lblTempGainTrim.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.lblTempGainTrim.BorderSides = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
            this.lblTempGainTrim.Location = new System.Drawing.Point(11, 78);
            this.lblTempGainTrim.Name = "lblTempGainTrim";
            this.lblTempGainTrim.Size = new System.Drawing.Size(157, 17);
            this.lblTempGainTrim.TabIndex = 1;
            this.lblTempGainTrim.Text = "Temperature Gain Trim";
            this.lblTempGainTrim.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnGainRead
            // 
            this.btnGainRead.BackColor = System.Drawing.Color.FromArgb(0, 59, 105);
            this.btnGainRead.ForeColor = System.Drawing.Color.White;
            this.btnGainRead.Location = new System.Drawing.Point(59, 132);
            this.btnGainRead.Name = "btnGainRead";
            this.btnGainRead.Size = new System.Drawing.Size(100, 30);
            this.btnGainRead.TabIndex = 4;
            this.btnGainRead.Text = "Read";
            this.btnGainRead.UseVisualStyleBackColor = false;
            this.btnGainRead.Click += new System.EventHandler(this.btnGainRead_Click);
            // 
            // btnGainWrite
            // 
            this.btnGainWrite.BackColor = System.Drawing.Color.FromArgb(0, 59, 105);
            this.btnGainWrite.ForeColor = System.Drawing.Color.White;
            this.btnGainWrite.Location = new System.Drawing.Point(186, 132);
            this.btnGainWrite.Name = "btnGainWrite";
            this.btnGainWrite.Size = new System.Drawing.Size(100, 30);
            this.btnGainWrite.TabIndex = 5;
            this.btnGainWrite.Text = "Write";
            this.btnGainWrite.UseVisualStyleBackColor = false;
            this.btnGainWrite.Click += new System.EventHandler(this.btnGainWrite_Click);
            // 
            // cmbPressureGainTrimValues
            // 
            this.cmbPressureGainTrimValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPressureGainTrimValues.FormattingEnabled = true;
            this.cmbPressureGainTrimValues.Location = new System.Drawing.Point(224, 23);
            this.cmbPressureGainTrimValues.Name = "cmbPressureGainTrimValues";
            this.cmbPressureGainTrimValues.Size = new System.Drawing.Size(121, 25);
            this.cmbPressureGainTrimValues.TabIndex = 6;
            // 
            // cmbTempGainTrimValues
            // 
            this.cmbTempGainTrimValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTempGainTrimValues.FormattingEnabled = true;
            this.cmbTempGainTrimValues.Location = new System.Drawing.Point(224, 74);
            this.cmbTempGainTrimValues.Name = "cmbTempGainTrimValues";
            this.cmbTempGainTrimValues.Size = new System.Drawing.Size(121, 25);
            this.cmbTempGainTrimValues.TabIndex = 7;
            // 
            // Gain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.ClientSize = new System.Drawing.Size(360, 171);
            this.Controls.Add(this.cmbTempGainTrimValues);
            this.Controls.Add(this.cmbPressureGainTrimValues);
            this.Controls.Add(this.btnGainWrite);
            this.Controls.Add(this.btnGainRead);
            this.Controls.Add(this.lblTempGainTrim);
            this.Controls.Add(this.lblpressureGaintrim);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Gain";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gain Adjustment ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Gain_FormClosing);
            this.Load += new System.EventHandler(this.Gain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
