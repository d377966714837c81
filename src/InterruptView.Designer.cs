namespace BMP482
{
    partial class InterruptView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BMP482 _objBMP482;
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
            this.winpanInOutControlInterrupt1 = new System.Windows.Forms.Panel();
            this.tlbInOutControlInterrupt1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblIntMode = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.numIntMode = new BSTUserControlLib.CustomNumUpdown();
            this.lblIntModeValue = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.lblIntPolarity = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.numIntPolarity = new BSTUserControlLib.CustomNumUpdown();
            this.lblIntPolarityValue = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.lblIntOd = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.numIntOd = new BSTUserControlLib.CustomNumUpdown();
            this.lblIntOdValue = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.lblInterruptEnable = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.numIntEnable = new BSTUserControlLib.CustomNumUpdown();
            this.lblInterruptEnableValue = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.lblInOutControlInterrupt1 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbldrdydataregenable = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.oop_pressure_data_Enable = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.chkDrdyDataRegEnable = new System.Windows.Forms.CheckBox();
            this.chkOorPressureEnable = new System.Windows.Forms.CheckBox();
            this.gradientLabel9 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.btnWriteInterruptView = new System.Windows.Forms.Button();
            this.btnReadInterruptView = new System.Windows.Forms.Button();
            this.winpanInOutControlInterrupt1.SuspendLayout();
            this.tlbInOutControlInterrupt1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIntMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIntPolarity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIntOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIntEnable)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // winpanInOutControlInterrupt1
            // 
            this.winpanInOutControlInterrupt1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.winpanInOutControlInterrupt1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.winpanInOutControlInterrupt1.Controls.Add(this.tlbInOutControlInterrupt1);
            this.winpanInOutControlInterrupt1.Controls.Add(this.lblInOutControlInterrupt1);
            this.winpanInOutControlInterrupt1.Location = new System.Drawing.Point(11, 11);
            this.winpanInOutControlInterrupt1.Margin = new System.Windows.Forms.Padding(2);
            this.winpanInOutControlInterrupt1.Name = "winpanInOutControlInterrupt1";
            this.winpanInOutControlInterrupt1.Size = new System.Drawing.Size(256, 212);
            this.winpanInOutControlInterrupt1.TabIndex = 373;
            // 
            // tlbInOutControlInterrupt1
            // 
            this.tlbInOutControlInterrupt1.ColumnCount = 3;
            this.tlbInOutControlInterrupt1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36F));
            this.tlbInOutControlInterrupt1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21F));
            this.tlbInOutControlInterrupt1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43F));
            this.tlbInOutControlInterrupt1.Controls.Add(this.lblIntMode, 0, 0);
            this.tlbInOutControlInterrupt1.Controls.Add(this.numIntMode, 1, 0);
            this.tlbInOutControlInterrupt1.Controls.Add(this.lblIntModeValue, 2, 0);
            this.tlbInOutControlInterrupt1.Controls.Add(this.lblIntPolarity, 0, 1);
            this.tlbInOutControlInterrupt1.Controls.Add(this.numIntPolarity, 1, 1);
            this.tlbInOutControlInterrupt1.Controls.Add(this.lblIntPolarityValue, 2, 1);
            this.tlbInOutControlInterrupt1.Controls.Add(this.lblIntOd, 0, 2);
            this.tlbInOutControlInterrupt1.Controls.Add(this.numIntOd, 1, 2);
            this.tlbInOutControlInterrupt1.Controls.Add(this.lblIntOdValue, 2, 2);
            this.tlbInOutControlInterrupt1.Controls.Add(this.lblInterruptEnable, 0, 3);
            this.tlbInOutControlInterrupt1.Controls.Add(this.numIntEnable, 1, 3);
            this.tlbInOutControlInterrupt1.Controls.Add(this.lblInterruptEnableValue, 2, 3);
            this.tlbInOutControlInterrupt1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlbInOutControlInterrupt1.Location = new System.Drawing.Point(0, 29);
            this.tlbInOutControlInterrupt1.Margin = new System.Windows.Forms.Padding(2);
            this.tlbInOutControlInterrupt1.Name = "tlbInOutControlInterrupt1";
            this.tlbInOutControlInterrupt1.RowCount = 4;
            this.tlbInOutControlInterrupt1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlbInOutControlInterrupt1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlbInOutControlInterrupt1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlbInOutControlInterrupt1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlbInOutControlInterrupt1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlbInOutControlInterrupt1.Size = new System.Drawing.Size(254, 181);
            this.tlbInOutControlInterrupt1.TabIndex = 793;
            // 
            // lblIntMode
            // 
            this.lblIntMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIntMode.AutoSize = true;
            this.lblIntMode.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.lblIntMode.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.lblIntMode.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom));
            this.lblIntMode.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntMode.Location = new System.Drawing.Point(3, 12);
            this.lblIntMode.Name = "lblIntMode";
            this.lblIntMode.Size = new System.Drawing.Size(55, 21);
            this.lblIntMode.TabIndex = 311;
            this.lblIntMode.Text = "Mode";
            this.lblIntMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIntMode
            // 
            this.numIntMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numIntMode.Location = new System.Drawing.Point(94, 8);
            this.numIntMode.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIntMode.Name = "numIntMode";
            this.numIntMode.Size = new System.Drawing.Size(45, 28);
            this.numIntMode.TabIndex = 325;
            // 
            // lblIntModeValue
            // 
            this.lblIntModeValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIntModeValue.AutoSize = true;
            this.lblIntModeValue.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.lblIntModeValue.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.lblIntModeValue.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom));
            this.lblIntModeValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntModeValue.Location = new System.Drawing.Point(147, 12);
            this.lblIntModeValue.Name = "lblIntModeValue";
            this.lblIntModeValue.Size = new System.Drawing.Size(53, 21);
            this.lblIntModeValue.TabIndex = 326;
            this.lblIntModeValue.Text = "Level";
            this.lblIntModeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIntPolarity
            // 
            this.lblIntPolarity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIntPolarity.AutoSize = true;
            this.lblIntPolarity.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.lblIntPolarity.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.lblIntPolarity.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom));
            this.lblIntPolarity.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntPolarity.Location = new System.Drawing.Point(3, 57);
            this.lblIntPolarity.Name = "lblIntPolarity";
            this.lblIntPolarity.Size = new System.Drawing.Size(70, 21);
            this.lblIntPolarity.TabIndex = 312;
            this.lblIntPolarity.Text = "Polarity";
            this.lblIntPolarity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIntPolarity
            // 
            this.numIntPolarity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numIntPolarity.Location = new System.Drawing.Point(94, 53);
            this.numIntPolarity.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIntPolarity.Name = "numIntPolarity";
            this.numIntPolarity.Size = new System.Drawing.Size(45, 28);
            this.numIntPolarity.TabIndex = 322;
            // 
            // lblIntPolarityValue
            // 
            this.lblIntPolarityValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIntPolarityValue.AutoSize = true;
            this.lblIntPolarityValue.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.lblIntPolarityValue.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.lblIntPolarityValue.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom));
            this.lblIntPolarityValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntPolarityValue.Location = new System.Drawing.Point(147, 57);
            this.lblIntPolarityValue.Name = "lblIntPolarityValue";
            this.lblIntPolarityValue.Size = new System.Drawing.Size(90, 21);
            this.lblIntPolarityValue.TabIndex = 327;
            this.lblIntPolarityValue.Text = "Active low";
            this.lblIntPolarityValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIntOd
            // 
            this.lblIntOd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIntOd.AutoSize = true;
            this.lblIntOd.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.lblIntOd.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.lblIntOd.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom));
            this.lblIntOd.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntOd.Location = new System.Drawing.Point(3, 91);
            this.lblIntOd.Name = "lblIntOd";
            this.lblIntOd.Size = new System.Drawing.Size(85, 42);
            this.lblIntOd.TabIndex = 329;
            this.lblIntOd.Text = "Behaviour";
            this.lblIntOd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIntOd
            // 
            this.numIntOd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numIntOd.Location = new System.Drawing.Point(94, 98);
            this.numIntOd.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIntOd.Name = "numIntOd";
            this.numIntOd.Size = new System.Drawing.Size(45, 28);
            this.numIntOd.TabIndex = 332;
            // 
            // lblIntOdValue
            // 
            this.lblIntOdValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIntOdValue.AutoSize = true;
            this.lblIntOdValue.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.lblIntOdValue.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.lblIntOdValue.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom));
            this.lblIntOdValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntOdValue.Location = new System.Drawing.Point(147, 102);
            this.lblIntOdValue.Name = "lblIntOdValue";
            this.lblIntOdValue.Size = new System.Drawing.Size(85, 21);
            this.lblIntOdValue.TabIndex = 335;
            this.lblIntOdValue.Text = "Push-pull";
            this.lblIntOdValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInterruptEnable
            // 
            this.lblInterruptEnable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInterruptEnable.AutoSize = true;
            this.lblInterruptEnable.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.lblInterruptEnable.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.lblInterruptEnable.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom));
            this.lblInterruptEnable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInterruptEnable.Location = new System.Drawing.Point(3, 137);
            this.lblInterruptEnable.Name = "lblInterruptEnable";
            this.lblInterruptEnable.Size = new System.Drawing.Size(81, 42);
            this.lblInterruptEnable.TabIndex = 337;
            this.lblInterruptEnable.Text = "Interrupt Enable ";
            this.lblInterruptEnable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIntEnable
            // 
            this.numIntEnable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numIntEnable.Location = new System.Drawing.Point(94, 144);
            this.numIntEnable.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIntEnable.Name = "numIntEnable";
            this.numIntEnable.Size = new System.Drawing.Size(45, 28);
            this.numIntEnable.TabIndex = 338;
            // 
            // lblInterruptEnableValue
            // 
            this.lblInterruptEnableValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInterruptEnableValue.AutoSize = true;
            this.lblInterruptEnableValue.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.lblInterruptEnableValue.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.lblInterruptEnableValue.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom));
            this.lblInterruptEnableValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInterruptEnableValue.Location = new System.Drawing.Point(147, 147);
            this.lblInterruptEnableValue.Name = "lblInterruptEnableValue";
            this.lblInterruptEnableValue.Size = new System.Drawing.Size(80, 21);
            this.lblInterruptEnableValue.TabIndex = 339;
            this.lblInterruptEnableValue.Text = "Disabled";
            this.lblInterruptEnableValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInOutControlInterrupt1
            // 
            this.lblInOutControlInterrupt1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(240)))), ((int)(((byte)(247))))), System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(226))))));
            this.lblInOutControlInterrupt1.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom));
            this.lblInOutControlInterrupt1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInOutControlInterrupt1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInOutControlInterrupt1.Location = new System.Drawing.Point(0, 0);
            this.lblInOutControlInterrupt1.Name = "lblInOutControlInterrupt1";
            this.lblInOutControlInterrupt1.Size = new System.Drawing.Size(254, 27);
            this.lblInOutControlInterrupt1.TabIndex = 792;
            this.lblInOutControlInterrupt1.Text = "In Out Control - Interrupt ";
            this.lblInOutControlInterrupt1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Controls.Add(this.gradientLabel9);
            this.panel1.Location = new System.Drawing.Point(289, 12);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(256, 152);
            this.panel1.TabIndex = 374;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.Controls.Add(this.lbldrdydataregenable, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkDrdyDataRegEnable, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.oop_pressure_data_Enable, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkOorPressureEnable, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 29);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.42719F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.57282F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(254, 121);
            this.tableLayoutPanel1.TabIndex = 794;
            // 
            // lbldrdydataregenable
            // 
            this.lbldrdydataregenable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbldrdydataregenable.AutoSize = true;
            this.lbldrdydataregenable.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.lbldrdydataregenable.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.lbldrdydataregenable.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom));
            this.lbldrdydataregenable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldrdydataregenable.Location = new System.Drawing.Point(3, 10);
            this.lbldrdydataregenable.Name = "lbldrdydataregenable";
            this.lbldrdydataregenable.Size = new System.Drawing.Size(158, 42);
            this.lbldrdydataregenable.TabIndex = 311;
            this.lbldrdydataregenable.Text = "Drdy data register enable";
            this.lbldrdydataregenable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // oop_pressure_data_Enable
            // 
            this.oop_pressure_data_Enable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.oop_pressure_data_Enable.AutoSize = true;
            this.oop_pressure_data_Enable.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.oop_pressure_data_Enable.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.oop_pressure_data_Enable.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom));
            this.oop_pressure_data_Enable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.oop_pressure_data_Enable.Location = new System.Drawing.Point(3, 71);
            this.oop_pressure_data_Enable.Name = "oop_pressure_data_Enable";
            this.oop_pressure_data_Enable.Size = new System.Drawing.Size(169, 42);
            this.oop_pressure_data_Enable.TabIndex = 337;
            this.oop_pressure_data_Enable.Text = "Pressure data out-of-range Enable";
            this.oop_pressure_data_Enable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkDrdyDataRegEnable
            // 
            this.chkDrdyDataRegEnable.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkDrdyDataRegEnable.AutoSize = true;
            this.chkDrdyDataRegEnable.Location = new System.Drawing.Point(204, 21);
            this.chkDrdyDataRegEnable.Name = "chkDrdyDataRegEnable";
            this.chkDrdyDataRegEnable.Size = new System.Drawing.Size(22, 21);
            this.chkDrdyDataRegEnable.TabIndex = 338;
            this.chkDrdyDataRegEnable.UseVisualStyleBackColor = true;
            // 
            // chkOorPressureEnable
            // 
            this.chkOorPressureEnable.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkOorPressureEnable.AutoSize = true;
            this.chkOorPressureEnable.Location = new System.Drawing.Point(204, 81);
            this.chkOorPressureEnable.Name = "chkOorPressureEnable";
            this.chkOorPressureEnable.Size = new System.Drawing.Size(22, 21);
            this.chkOorPressureEnable.TabIndex = 341;
            this.chkOorPressureEnable.UseVisualStyleBackColor = true;
            // 
            // gradientLabel9
            // 
            this.gradientLabel9.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(240)))), ((int)(((byte)(247))))), System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(226))))));
            this.gradientLabel9.BorderSides = ((System.Windows.Forms.Border3DSide)(((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom));
            this.gradientLabel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientLabel9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gradientLabel9.Location = new System.Drawing.Point(0, 0);
            this.gradientLabel9.Name = "gradientLabel9";
            this.gradientLabel9.Size = new System.Drawing.Size(254, 27);
            this.gradientLabel9.TabIndex = 792;
            this.gradientLabel9.Text = "Interrupt Enable";
            this.gradientLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnWriteInterruptView
            // 
            this.btnWriteInterruptView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(106)))));
            this.btnWriteInterruptView.ForeColor = System.Drawing.Color.White;
            this.btnWriteInterruptView.Location = new System.Drawing.Point(352, 238);
            this.btnWriteInterruptView.Name = "btnWriteInterruptView";
            this.btnWriteInterruptView.Size = new System.Drawing.Size(75, 23);
            this.btnWriteInterruptView.TabIndex = 376;
            this.btnWriteInterruptView.Text = "Write";
            this.btnWriteInterruptView.UseVisualStyleBackColor = false;
            this.btnWriteInterruptView.Click += new System.EventHandler(this.btnWriteInterruptView_Click);
            // 
            // btnReadInterruptView
            // 
            this.btnReadInterruptView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(106)))));
            this.btnReadInterruptView.ForeColor = System.Drawing.Color.White;
            this.btnReadInterruptView.Location = new System.Drawing.Point(125, 238);
            this.btnReadInterruptView.Name = "btnReadInterruptView";
            this.btnReadInterruptView.Size = new System.Drawing.Size(75, 23);
            this.btnReadInterruptView.TabIndex = 375;
            this.btnReadInterruptView.Text = "Read";
            this.btnReadInterruptView.UseVisualStyleBackColor = false;
            this.btnReadInterruptView.Click += new System.EventHandler(this.btnReadInterruptView_Click);
            // 
            // InterruptView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 273);
            this.Controls.Add(this.btnWriteInterruptView);
            this.Controls.Add(this.btnReadInterruptView);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.winpanInOutControlInterrupt1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "InterruptView";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InterruptView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InterruptView_FormClosing);
            this.winpanInOutControlInterrupt1.ResumeLayout(false);
            this.tlbInOutControlInterrupt1.ResumeLayout(false);
            this.tlbInOutControlInterrupt1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIntMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIntPolarity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIntOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIntEnable)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel winpanInOutControlInterrupt1;
        private System.Windows.Forms.TableLayoutPanel tlbInOutControlInterrupt1;
        private Syncfusion.Windows.Forms.Tools.GradientLabel lblIntMode;
        public BSTUserControlLib.CustomNumUpdown numIntMode;
        public Syncfusion.Windows.Forms.Tools.GradientLabel lblIntModeValue;
        private Syncfusion.Windows.Forms.Tools.GradientLabel lblIntPolarity;
        public BSTUserControlLib.CustomNumUpdown numIntPolarity;
        public Syncfusion.Windows.Forms.Tools.GradientLabel lblIntPolarityValue;
        private Syncfusion.Windows.Forms.Tools.GradientLabel lblIntOd;
        public BSTUserControlLib.CustomNumUpdown numIntOd;
        public Syncfusion.Windows.Forms.Tools.GradientLabel lblIntOdValue;
        private Syncfusion.Windows.Forms.Tools.GradientLabel lblInterruptEnable;
        public BSTUserControlLib.CustomNumUpdown numIntEnable;
        public Syncfusion.Windows.Forms.Tools.GradientLabel lblInterruptEnableValue;
        private Syncfusion.Windows.Forms.Tools.GradientLabel lblInOutControlInterrupt1;
        private System.Windows.Forms.Panel panel1;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Syncfusion.Windows.Forms.Tools.GradientLabel lbldrdydataregenable;
        private Syncfusion.Windows.Forms.Tools.GradientLabel oop_pressure_data_Enable;
        private System.Windows.Forms.CheckBox chkDrdyDataRegEnable;
        private System.Windows.Forms.CheckBox chkOorPressureEnable;
        private System.Windows.Forms.Button btnWriteInterruptView;
        private System.Windows.Forms.Button btnReadInterruptView;
    }
}
