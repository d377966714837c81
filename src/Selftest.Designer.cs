namespace BMP482
{
    partial class Selftest
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnSelfTestTrigger;
        private System.Windows.Forms.Panel panSelfTest;
        private System.Windows.Forms.TableLayoutPanel tblSelfTest;
        private System.Windows.Forms.Label lblTemperature;
        private System.Windows.Forms.Label lblPressure;
        public System.Windows.Forms.TextBox txtTemperature;
        public System.Windows.Forms.TextBox txtPressure;
        private System.Windows.Forms.Label lblUnitT;
        private System.Windows.Forms.Label lblUnitP;
        public System.Windows.Forms.Label lblSelfTestResult;
        private BSTUserControlLib.LedControl ledTemperature;
        private BSTUserControlLib.LedControl ledPressure;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSelfTestTrigger = new System.Windows.Forms.Button();
            this.panSelfTest = new System.Windows.Forms.Panel();
            this.tblSelfTest = new System.Windows.Forms.TableLayoutPanel();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.lblPressure = new System.Windows.Forms.Label();
            this.lblUnitT = new System.Windows.Forms.Label();
            this.lblUnitP = new System.Windows.Forms.Label();
            this.txtPressure = new System.Windows.Forms.TextBox();
            this.ledTemperature = new BSTUserControlLib.LedControl();
            this.ledPressure = new BSTUserControlLib.LedControl();
            this.txtTemperature = new System.Windows.Forms.TextBox();
            this.lblSelfTestResult = new System.Windows.Forms.Label();
            this.panSelfTest.SuspendLayout();
            this.tblSelfTest.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSelfTestTrigger
            // 
            this.btnSelfTestTrigger.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(106)))));
            this.btnSelfTestTrigger.ForeColor = System.Drawing.Color.White;
            this.btnSelfTestTrigger.Location = new System.Drawing.Point(102, 167);
            this.btnSelfTestTrigger.Name = "btnSelfTestTrigger";
            this.btnSelfTestTrigger.Size = new System.Drawing.Size(94, 27);
            this.btnSelfTestTrigger.TabIndex = 0;
            this.btnSelfTestTrigger.Text = "Trigger";
            this.btnSelfTestTrigger.UseVisualStyleBackColor = false;
            this.btnSelfTestTrigger.Click += new System.EventHandler(this.btnSelfTestTrigger_Click);
            // 
            // panSelfTest
            // 
            this.panSelfTest.BackColor = System.Drawing.SystemColors.Control;
            this.panSelfTest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panSelfTest.Controls.Add(this.tblSelfTest);
            this.panSelfTest.Controls.Add(this.btnSelfTestTrigger);
            this.panSelfTest.Location = new System.Drawing.Point(12, 12);
            this.panSelfTest.Name = "panSelfTest";
            this.panSelfTest.Size = new System.Drawing.Size(309, 199);
            this.panSelfTest.TabIndex = 1;
            // 
            // tblSelfTest
            // 
            this.tblSelfTest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblSelfTest.BackColor = System.Drawing.SystemColors.Control;
            this.tblSelfTest.ColumnCount = 4;
            this.tblSelfTest.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.86705F));
            this.tblSelfTest.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.13295F));
            this.tblSelfTest.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tblSelfTest.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblSelfTest.Controls.Add(this.lblTemperature, 0, 0);
            this.tblSelfTest.Controls.Add(this.lblPressure, 0, 1);
            this.tblSelfTest.Controls.Add(this.lblUnitT, 2, 0);
            this.tblSelfTest.Controls.Add(this.lblUnitP, 2, 1);
            this.tblSelfTest.Controls.Add(this.txtPressure, 1, 1);
            this.tblSelfTest.Controls.Add(this.ledTemperature, 3, 0);
            this.tblSelfTest.Controls.Add(this.ledPressure, 3, 1);
            this.tblSelfTest.Controls.Add(this.txtTemperature, 1, 0);
            this.tblSelfTest.Location = new System.Drawing.Point(3, 3);
            this.tblSelfTest.Name = "tblSelfTest";
            this.tblSelfTest.RowCount = 2;
            this.tblSelfTest.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblSelfTest.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblSelfTest.Size = new System.Drawing.Size(301, 158);
            this.tblSelfTest.TabIndex = 1;
            // 
            // lblTemperature
            // 
            this.lblTemperature.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTemperature.AutoSize = true;
            this.lblTemperature.Location = new System.Drawing.Point(3, 31);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(90, 17);
            this.lblTemperature.TabIndex = 0;
            this.lblTemperature.Text = "Temperature";
            // 
            // lblPressure
            // 
            this.lblPressure.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPressure.AutoSize = true;
            this.lblPressure.Location = new System.Drawing.Point(3, 110);
            this.lblPressure.Name = "lblPressure";
            this.lblPressure.Size = new System.Drawing.Size(68, 17);
            this.lblPressure.TabIndex = 1;
            this.lblPressure.Text = "Pressure";
            // 
            // lblUnitT
            // 
            this.lblUnitT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblUnitT.AutoSize = true;
            this.lblUnitT.Location = new System.Drawing.Point(204, 31);
            this.lblUnitT.Name = "lblUnitT";
            this.lblUnitT.Size = new System.Drawing.Size(25, 17);
            this.lblUnitT.TabIndex = 6;
            this.lblUnitT.Text = "°C";
            // 
            // lblUnitP
            // 
            this.lblUnitP.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblUnitP.AutoSize = true;
            this.lblUnitP.Location = new System.Drawing.Point(199, 110);
            this.lblUnitP.Name = "lblUnitP";
            this.lblUnitP.Size = new System.Drawing.Size(34, 17);
            this.lblUnitP.TabIndex = 7;
            this.lblUnitP.Text = "hPa";
            // 
            // txtPressure
            // 
            this.txtPressure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPressure.Location = new System.Drawing.Point(101, 106);
            this.txtPressure.Name = "txtPressure";
            this.txtPressure.ReadOnly = true;
            this.txtPressure.Size = new System.Drawing.Size(89, 25);
            this.txtPressure.TabIndex = 4;
            this.txtPressure.Text = "0";
            // 
            // ledTemperature
            // 
            this.ledTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ledTemperature.AutoSize = true;
            this.ledTemperature.BackColor = System.Drawing.Color.Transparent;
            this.ledTemperature.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
((byte)(0)));
            this.ledTemperature.LedState = false;
            this.ledTemperature.LedStateOOR = false;
            this.ledTemperature.LedText = null;
            this.ledTemperature.Location = new System.Drawing.Point(243, 3);
            this.ledTemperature.Name = "ledTemperature";
            this.ledTemperature.Size = new System.Drawing.Size(55, 73);
            this.ledTemperature.TabIndex = 8;
            // 
            // ledPressure
            // 
            this.ledPressure.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ledPressure.AutoSize = true;
            this.ledPressure.BackColor = System.Drawing.Color.Transparent;
            this.ledPressure.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
((byte)(0)));
            this.ledPressure.LedState = false;
            this.ledPressure.LedStateOOR = false;
            this.ledPressure.LedText = null;
            this.ledPressure.Location = new System.Drawing.Point(243, 82);
            this.ledPressure.Name = "ledPressure";
            this.ledPressure.Size = new System.Drawing.Size(55, 73);
            this.ledPressure.TabIndex = 9;
            // 
            // txtTemperature
            // 
            this.txtTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTemperature.Location = new System.Drawing.Point(101, 27);
            this.txtTemperature.Name = "txtTemperature";
            this.txtTemperature.ReadOnly = true;
            this.txtTemperature.Size = new System.Drawing.Size(89, 25);
            this.txtTemperature.TabIndex = 3;
            this.txtTemperature.Text = "0";
            // 
            // lblSelfTestResult
            // 
            this.lblSelfTestResult.AutoSize = true;
            this.lblSelfTestResult.Location = new System.Drawing.Point(11, 217);
            this.lblSelfTestResult.Name = "lblSelfTestResult";
            this.lblSelfTestResult.Size = new System.Drawing.Size(0, 17);
            this.lblSelfTestResult.TabIndex = 2;
            // 
            // Selftest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(333, 240);
            this.Controls.Add(this.lblSelfTestResult);
            this.Controls.Add(this.panSelfTest);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Selftest";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Self Test";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Selftest_FormClosing);
            this.panSelfTest.ResumeLayout(false);
            this.tblSelfTest.ResumeLayout(false);
            this.tblSelfTest.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
