/*
 * Reads a 16-bit CRC kept in sensor NVM row 31 and computes a CRC-16 over the lower NVM rows, so
 * the two values can be shown side by side in read-only boxes. Both methods access each row the
 * same way: set the row address on the register map object, write 0x5D and then 0xA5 to register
 * 0x7E, read two bytes at 0x2C, and take the data bytes only if the ready flag is still set. The
 * methods do not depend on each other; the caller runs each one and compares the two decimal
 * values shown.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace BMP482
{
    public class CRCCheck : Form
    {

        private BMP482 _objBMP482;
        /// <summary>
        /// These hold the bytes from the last successful row 31 read. Because they are fields, a
        /// failed second ready check in CRCStored reuses the previous values, or zero before any
        /// read.
        /// </summary>
        private byte crclsb;
        private byte crcmsb;
        private ushort crcStored;
        private Syncfusion.Windows.Forms.Tools.GradientLabel lblCRCStored;
        private Syncfusion.Windows.Forms.Tools.GradientLabel lblCRCCalculated;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtCRCStored;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtCRCCalculated;
        /// <summary>
        /// Stores value read across the CRC register row address and finds CRC of whole NVM 
        /// </summary>
        List<byte> crcCheck = new List<byte>();
        private System.ComponentModel.IContainer components = null;
     
        #region Constructor

        public CRCCheck(BMP482 bmp482)
        {
            _objBMP482 = bmp482;
            InitializeComponent();
        }

        #endregion

        #region Method
        /// <summary>
        /// Reads the CRC value stored in NVM row 31 and shows it.
        /// </summary>
        public void CRCStored()
        {

            if (_objBMP482.objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy)
            {
                _objBMP482.objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRowAddress = 31;
                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7E, 0x5D, BSTProtocol.EWriteRespone.ReadResponse);
                _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7E, 0xA5, BSTProtocol.EWriteRespone.ReadResponse);
                _objBMP482.objBMP380Sensor.ObjBAP380.ReadBytes(0x2C, 2, BSTProtocol.EWriteMode.DefaultRead);
                if (_objBMP482.objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy)
                {
                    crclsb = _objBMP482.objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataLsb;
                    crcmsb = _objBMP482.objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataMsb;
                }
                // The MSB goes in the high byte, so LSB 0x34 and MSB 0x12 give 0x1234, which is
                // shown as 4660.
                crcStored = (ushort)((crcmsb << 8) | crclsb);
                txtCRCStored.Text = Convert.ToString(crcStored);
            }
        }
        /// <summary>
        /// /This function reads the value stored in NVM from row address 0 till 27/30 depending on Enable BMP486 function off/on.
        /// After storing the bit information in crcCheck variable it creates new CRC code using bit manipulation.
        /// </summary>
        public void CRCCalculated()
        {
            ushort crcPolynomial = 0x1021;
            uint bitCount = 8;
            uint crcRegister = 0xFFFF;
            byte maxRowAddress = 0;
          
            if (_objBMP482.BMP486Enabled)
            {
                maxRowAddress = 30; //CRC values are from row address 0 to 30
            }
            else
                maxRowAddress = 27; //CRC values are from row address 0 to 27

            // Each calculation starts from an empty list, so a second call reads the rows afresh.
            crcCheck.Clear();
            if (_objBMP482.objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy)
            {
                // Reads 28 rows (56 bytes) or 31 rows (62 bytes). A row whose ready flag drops
                // after the read is skipped, so the list can be shorter and the CRC then covers
                // only the rows actually read.
                for (byte rows = 0; rows <= maxRowAddress; rows++)
                {
                    _objBMP482.objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRowAddress = rows;
                    _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7E, 0x5D, BSTProtocol.EWriteRespone.ReadResponse);
                    _objBMP482.objBMP380Sensor.ObjBAP380.Write(0x7E, 0xA5, BSTProtocol.EWriteRespone.ReadResponse);
                    _objBMP482.objBMP380Sensor.ObjBAP380.ReadBytes(0x2C, 2, BSTProtocol.EWriteMode.DefaultRead);
                    if (_objBMP482.objBMP380Sensor.ObjBAP380.BAP482MMP.NvmRdy)
                    {
                        // The LSB is fed to the CRC before the MSB, so swapping these two lines
                        // changes the result.
                        crcCheck.Add(_objBMP482.objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataLsb);
                        crcCheck.Add(_objBMP482.objBMP380Sensor.ObjBAP380.BAP482MMP.NvmDataMsb);
                    }
                       
                }
            }

            // This is an MSB-first CRC-16 with polynomial 0x1021, start value 0xFFFF and no final
            // XOR. With an empty list the register stays 0xFFFF and 65535 is shown.
            for (int j = 0; j < crcCheck.Count; j++)
            {
                // Shifting the byte into the top 8 bits lines it up with the high end of the
                // register, which the bit loop shifts out first.
                ushort sensorData = (ushort)((crcCheck[j]) << 8);
                crcRegister = crcRegister ^ sensorData;

                for (int bitLoop = 0; bitLoop < bitCount; bitLoop++)
                {
                    crcRegister = crcRegister << 1;
                    // Bit 16 is the bit just shifted out, and clearing it keeps the register
                    // within 16 bits. Example: 0xFFFF shifts to 0x1FFFE, is masked to 0xFFFE and
                    // is XORed to 0xEFDF.
                    if ((crcRegister & 0xffff0000) != 0)
                    {
                        crcRegister &= 0x0000ffff;
                        crcRegister = crcRegister ^ crcPolynomial;
                    }
                }
            }
            txtCRCCalculated.Text = Convert.ToString(crcRegister);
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
        /// Builds the two label and text box pairs. The boxes are disabled and read-only, so only
        /// CRCStored and CRCCalculated set their text.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCRCStored = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.lblCRCCalculated = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.txtCRCStored = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.txtCRCCalculated = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            ((System.ComponentModel.ISupportInitialize)(this.txtCRCStored)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCRCCalculated)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCRCStored
            // 
            this.lblCRCStored.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(237, 240, 247), System.Drawing.Color.FromArgb(241, 241, 241));
            this.lblCRCStored.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.lblCRCStored.BorderSides = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
            this.lblCRCStored.Location = new System.Drawing.Point(45, 21);
            this.lblCRCStored.Name = "lblCRCStored";
            this.lblCRCStored.Size = new System.Drawing.Size(139, 28);
            this.lblCRCStored.TabIndex = 0;
            this.lblCRCStored.Text = "CRC Stored";
            this.lblCRCStored.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCRCCalculated
            // 
            this.lblCRCCalculated.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(237, 240, 247), System.Drawing.Color.FromArgb(241, 241, 241));
            this.lblCRCCalculated.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.lblCRCCalculated.BorderSides = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
            this.lblCRCCalculated.Location = new System.Drawing.Point(45, 77);
            this.lblCRCCalculated.Name = "lblCRCCalculated";
            this.lblCRCCalculated.Size = new System.Drawing.Size(139, 28);
            this.lblCRCCalculated.TabIndex = 1;
            this.lblCRCCalculated.Text = "CRC Calculated";
            this.lblCRCCalculated.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCRCStored
            // 
            this.txtCRCStored.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCRCStored.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCRCStored.Enabled = false;
            this.txtCRCStored.Location = new System.Drawing.Point(216, 21);
            this.txtCRCStored.Name = "txtCRCStored";
            this.txtCRCStored.ReadOnly = true;
            this.txtCRCStored.Size = new System.Drawing.Size(100, 25);
            this.txtCRCStored.TabIndex = 2;
            // 
            // txtCRCCalculated
            // 
            this.txtCRCCalculated.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCRCCalculated.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCRCCalculated.Enabled = false;
            this.txtCRCCalculated.Location = new System.Drawing.Point(216, 77);
            this.txtCRCCalculated.Name = "txtCRCCalculated";
            this.txtCRCCalculated.ReadOnly = true;
            this.txtCRCCalculated.Size = new System.Drawing.Size(100, 25);
            this.txtCRCCalculated.TabIndex = 3;
            // 
            // CRCCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.ClientSize = new System.Drawing.Size(382, 138);
            this.Controls.Add(this.txtCRCCalculated);
            this.Controls.Add(this.txtCRCStored);
            this.Controls.Add(this.lblCRCCalculated);
            this.Controls.Add(this.lblCRCStored);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CRCCheck";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CRC Check";
            ((System.ComponentModel.ISupportInitialize)(this.txtCRCStored)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCRCCalculated)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
