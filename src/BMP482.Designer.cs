namespace BMP482
{
    partial class BMP482
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dockingManager1 = new Syncfusion.Windows.Forms.Tools.DockingManager(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.bgw = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.panelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generalSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pressureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.temperatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.defaultViewtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAccesstoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.memorymaptoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.dataexporttoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.calibrationRegistersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fIFOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkcrcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nvmregisterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.interruptsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interruptViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selfTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mmtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.loadBSECToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.saveBSECStarteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.panGeneralSettings = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.panSensorSettings = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.tlbSensorSettings = new System.Windows.Forms.TableLayoutPanel();
            this.lblPowerMode = new System.Windows.Forms.Label();
            this.cmbPowerMode = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblODR = new System.Windows.Forms.Label();
            this.cmbODR = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblOverSamplingTemperature = new System.Windows.Forms.Label();
            this.cmbOverSamplingTemperature = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblOverSamplingPressure = new System.Windows.Forms.Label();
            this.cmbOversamplingPressure = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblPressureEnable = new System.Windows.Forms.Label();
            this.chkPressureEnable = new System.Windows.Forms.CheckBox();
            this.lblTempenable = new System.Windows.Forms.Label();
            this.chkTemperatureEnable = new System.Windows.Forms.CheckBox();
            this.lblModeSwitching = new System.Windows.Forms.Label();
            this.cmbPressureRange = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblConfigurationError = new System.Windows.Forms.Label();
            this.ledConfigErrorStatus = new System.Windows.Forms.PictureBox();
            this.lblSamplingRate = new System.Windows.Forms.Label();
            this.rdbtnDefaultSamplingRate = new System.Windows.Forms.RadioButton();
            this.rdbtnCustomSamplingRate = new System.Windows.Forms.RadioButton();
            this.txtDefaultSamplingRate = new BSTUserControlLib.NumericTextBox();
            this.lblCustomHz = new System.Windows.Forms.Label();
            this.btnSoftreset = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnForceMeasurement = new Syncfusion.Windows.Forms.ButtonAdv();
            this.panTemperatureandPressureSettings = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.tlbPressureandTemperatureSettings = new System.Windows.Forms.TableLayoutPanel();
            this.lblUncompensatedPressure = new System.Windows.Forms.Label();
            this.txtUncompensatedPressure = new System.Windows.Forms.TextBox();
            this.lblUncompensatedTemperature = new System.Windows.Forms.Label();
            this.txtUncompensatedTemperature = new System.Windows.Forms.TextBox();
            this.lblAbsoluteAltitude = new System.Windows.Forms.Label();
            this.txtAbsoluteAltitude = new System.Windows.Forms.TextBox();
            this.cmbAbsoluteAltitude = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblSeaLevelPressure = new System.Windows.Forms.Label();
            this.txtSeaLevelPressure = new System.Windows.Forms.TextBox();
            this.cmbSeaLevelPressure = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblAbsolutePressure = new System.Windows.Forms.Label();
            this.txtAbsolutePressure = new System.Windows.Forms.TextBox();
            this.cmbAbsolutePressure = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblAbsoluteTemperature = new System.Windows.Forms.Label();
            this.txtAbsoluteTemperature = new System.Windows.Forms.TextBox();
            this.cmbAbsoluteTemperature = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblUUID = new System.Windows.Forms.Label();
            this.txtUID = new System.Windows.Forms.TextBox();
            this.btnPOReset = new System.Windows.Forms.Button();
            this.btnExportRegisters = new System.Windows.Forms.Button();
            this.panAsicSelection = new System.Windows.Forms.Panel();
            this.panPlotter1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.objPressurePlotter = new BSTUserControlLib.BAPEPlotter();
            this.panPlotter2 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.objTemperaturePlotter = new BSTUserControlLib.BAPEPlotter();
            this.panRegisterMap = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.menuStrip1.SuspendLayout();
            this.panGeneralSettings.SuspendLayout();
            this.panSensorSettings.SuspendLayout();
            this.tlbSensorSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledConfigErrorStatus)).BeginInit();
            this.panTemperatureandPressureSettings.SuspendLayout();
            this.tlbPressureandTemperatureSettings.SuspendLayout();
            this.panPlotter1.SuspendLayout();
            this.panPlotter2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.panelsToolStripMenuItem,
            this.toolStripMenuItem1});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1184, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // panelsToolStripMenuItem
            // 
            this.panelsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generalSettingsToolStripMenuItem,
            this.pressureToolStripMenuItem,
            this.temperatureToolStripMenuItem,
            this.toolStripSeparator1,
            this.defaultViewtoolStripMenuItem});
            this.panelsToolStripMenuItem.Name = "panelsToolStripMenuItem";
            this.panelsToolStripMenuItem.Text = "Panels";
            // 
            // generalSettingsToolStripMenuItem
            // 
            this.generalSettingsToolStripMenuItem.Checked = true;
            this.generalSettingsToolStripMenuItem.Name = "generalSettingsToolStripMenuItem";
            this.generalSettingsToolStripMenuItem.Text = "General settings";
            this.generalSettingsToolStripMenuItem.Click += new System.EventHandler(this.generalSettingsToolStripMenuItem_Click);
            // 
            // pressureToolStripMenuItem
            // 
            this.pressureToolStripMenuItem.Checked = true;
            this.pressureToolStripMenuItem.Name = "pressureToolStripMenuItem";
            this.pressureToolStripMenuItem.Text = "Pressure";
            this.pressureToolStripMenuItem.Click += new System.EventHandler(this.pressureToolStripMenuItem_Click);
            // 
            // temperatureToolStripMenuItem
            // 
            this.temperatureToolStripMenuItem.Checked = true;
            this.temperatureToolStripMenuItem.Name = "temperatureToolStripMenuItem";
            this.temperatureToolStripMenuItem.Text = "Temperature";
            this.temperatureToolStripMenuItem.Click += new System.EventHandler(this.temperatureToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // defaultViewtoolStripMenuItem
            // 
            this.defaultViewtoolStripMenuItem.Name = "defaultViewtoolStripMenuItem";
            this.defaultViewtoolStripMenuItem.Text = "Default view";
            this.defaultViewtoolStripMenuItem.Click += new System.EventHandler(this.defaultViewtoolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.registerAccesstoolStripMenuItem,
            this.memorymaptoolStripMenuItem,
            this.toolStripSeparator2,
            this.dataexporttoolStripMenuItem,
            this.toolStripSeparator7,
            this.calibrationRegistersToolStripMenuItem,
            this.fIFOToolStripMenuItem,
            this.checkcrcToolStripMenuItem,
            this.nvmregisterToolStripMenuItem,
            this.gainToolStripMenuItem,
            this.toolStripSeparator3,
            this.interruptsToolStripMenuItem,
            this.interruptViewToolStripMenuItem,
            this.selfTestToolStripMenuItem,
            this.calibrationToolStripMenuItem,
            this.dialToolStripMenuItem,
            this.toolStripSeparator4,
            this.mmtoolStripMenuItem,
            this.toolStripSeparator5,
            this.loadBSECToolStripMenuItem,
            this.toolStripSeparator8,
            this.saveBSECStarteToolStripMenuItem,
            this.toolStripSeparator10,
            this.toolStripSeparator11});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Tools";
            // 
            // registerAccesstoolStripMenuItem
            // 
            this.registerAccesstoolStripMenuItem.Name = "registerAccesstoolStripMenuItem";
            this.registerAccesstoolStripMenuItem.Text = "Register access";
            this.registerAccesstoolStripMenuItem.Click += new System.EventHandler(this.registerAccesstoolStripMenuItem_Click);
            // 
            // memorymaptoolStripMenuItem
            // 
            this.memorymaptoolStripMenuItem.Name = "memorymaptoolStripMenuItem";
            this.memorymaptoolStripMenuItem.Text = "Memory map";
            this.memorymaptoolStripMenuItem.Click += new System.EventHandler(this.memorymaptoolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // dataexporttoolStripMenuItem
            // 
            this.dataexporttoolStripMenuItem.Name = "dataexporttoolStripMenuItem";
            this.dataexporttoolStripMenuItem.Text = "Data export";
            this.dataexporttoolStripMenuItem.Click += new System.EventHandler(this.dataexporttoolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // calibrationRegistersToolStripMenuItem
            // 
            this.calibrationRegistersToolStripMenuItem.Name = "calibrationRegistersToolStripMenuItem";
            this.calibrationRegistersToolStripMenuItem.Text = "Calibration registers";
            this.calibrationRegistersToolStripMenuItem.Click += new System.EventHandler(this.calibrationRegistersToolStripMenuItem_Click);
            // 
            // fIFOToolStripMenuItem
            // 
            this.fIFOToolStripMenuItem.Name = "fIFOToolStripMenuItem";
            this.fIFOToolStripMenuItem.Text = "FIFO";
            this.fIFOToolStripMenuItem.Click += new System.EventHandler(this.fIFOToolStripMenuItem_Click);
            // 
            // checkcrcToolStripMenuItem
            // 
            this.checkcrcToolStripMenuItem.Name = "checkcrcToolStripMenuItem";
            this.checkcrcToolStripMenuItem.Text = "Check CRC";
            this.checkcrcToolStripMenuItem.Click += new System.EventHandler(this.checkcrcToolStripMenuItem_Click);
            // 
            // nvmregisterToolStripMenuItem
            // 
            this.nvmregisterToolStripMenuItem.Enabled = false;
            this.nvmregisterToolStripMenuItem.Name = "nvmregisterToolStripMenuItem";
            this.nvmregisterToolStripMenuItem.Text = "NVM register";
            this.nvmregisterToolStripMenuItem.Visible = false;
            this.nvmregisterToolStripMenuItem.Click += new System.EventHandler(this.nvmregisterToolStripMenuItem_Click);
            // 
            // gainToolStripMenuItem
            // 
            this.gainToolStripMenuItem.Enabled = false;
            this.gainToolStripMenuItem.Name = "gainToolStripMenuItem";
            this.gainToolStripMenuItem.Text = "Gain adjustment";
            this.gainToolStripMenuItem.Visible = false;
            this.gainToolStripMenuItem.Click += new System.EventHandler(this.gainToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // interruptsToolStripMenuItem
            // 
            this.interruptsToolStripMenuItem.Enabled = false;
            this.interruptsToolStripMenuItem.Name = "interruptsToolStripMenuItem";
            this.interruptsToolStripMenuItem.Text = "Interrupts";
            this.interruptsToolStripMenuItem.Visible = false;
            this.interruptsToolStripMenuItem.Click += new System.EventHandler(this.interruptsToolStripMenuItem_Click);
            // 
            // interruptViewToolStripMenuItem
            // 
            this.interruptViewToolStripMenuItem.Enabled = false;
            this.interruptViewToolStripMenuItem.Name = "interruptViewToolStripMenuItem";
            this.interruptViewToolStripMenuItem.Text = "Interrupt view";
            this.interruptViewToolStripMenuItem.Visible = false;
            this.interruptViewToolStripMenuItem.Click += new System.EventHandler(this.interruptViewToolStripMenuItem_Click);
            // 
            // selfTestToolStripMenuItem
            // 
            this.selfTestToolStripMenuItem.Name = "selfTestToolStripMenuItem";
            this.selfTestToolStripMenuItem.Text = "Self test";
            this.selfTestToolStripMenuItem.Visible = false;
            this.selfTestToolStripMenuItem.Click += new System.EventHandler(this.selfTestToolStripMenuItem_Click);
            // 
            // calibrationToolStripMenuItem
            // 
            this.calibrationToolStripMenuItem.Enabled = false;
            this.calibrationToolStripMenuItem.Name = "calibrationToolStripMenuItem";
            this.calibrationToolStripMenuItem.Text = "Sea level calibration";
            this.calibrationToolStripMenuItem.Visible = false;
            this.calibrationToolStripMenuItem.Click += new System.EventHandler(this.calibrationToolStripMenuItem_Click);
            // 
            // dialToolStripMenuItem
            // 
            this.dialToolStripMenuItem.Enabled = false;
            this.dialToolStripMenuItem.Name = "dialToolStripMenuItem";
            this.dialToolStripMenuItem.Text = "Dial";
            this.dialToolStripMenuItem.Click += new System.EventHandler(this.dialToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Visible = false;
            // 
            // mmtoolStripMenuItem
            // 
            this.mmtoolStripMenuItem.Name = "mmtoolStripMenuItem";
            this.mmtoolStripMenuItem.Text = "MM";
            this.mmtoolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Visible = false;
            // 
            // loadBSECToolStripMenuItem
            // 
            this.loadBSECToolStripMenuItem.Name = "loadBSECToolStripMenuItem";
            this.loadBSECToolStripMenuItem.Text = "Load BSEC state";
            this.loadBSECToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Visible = false;
            // 
            // saveBSECStarteToolStripMenuItem
            // 
            this.saveBSECStarteToolStripMenuItem.Name = "saveBSECStarteToolStripMenuItem";
            this.saveBSECStarteToolStripMenuItem.Text = "Save BSEC state";
            this.saveBSECStarteToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Visible = false;
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Visible = false;
            // 
            // panGeneralSettings
            // 
            this.panGeneralSettings.AutoScroll = true;
            this.panGeneralSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panGeneralSettings.Controls.Add(this.btnExportRegisters);
            this.panGeneralSettings.Controls.Add(this.btnPOReset);
            this.panGeneralSettings.Controls.Add(this.panTemperatureandPressureSettings);
            this.panGeneralSettings.Controls.Add(this.panSensorSettings);
            this.panGeneralSettings.Dock = System.Windows.Forms.DockStyle.Right;
            this.panGeneralSettings.Name = "panGeneralSettings";
            this.panGeneralSettings.Size = new System.Drawing.Size(440, 737);
            this.panGeneralSettings.TabIndex = 3;
            // 
            // panSensorSettings
            // 
            this.panSensorSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panSensorSettings.Controls.Add(this.tlbSensorSettings);
            this.panSensorSettings.Controls.Add(this.lblSamplingRate);
            this.panSensorSettings.Controls.Add(this.rdbtnDefaultSamplingRate);
            this.panSensorSettings.Controls.Add(this.rdbtnCustomSamplingRate);
            this.panSensorSettings.Controls.Add(this.txtDefaultSamplingRate);
            this.panSensorSettings.Controls.Add(this.lblCustomHz);
            this.panSensorSettings.Controls.Add(this.btnSoftreset);
            this.panSensorSettings.Controls.Add(this.btnForceMeasurement);
            this.panSensorSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSensorSettings.Name = "panSensorSettings";
            this.panSensorSettings.Size = new System.Drawing.Size(421, 460);
            this.panSensorSettings.TabIndex = 0;
            // 
            // tlbSensorSettings
            // 
            this.tlbSensorSettings.ColumnCount = 2;
            this.tlbSensorSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlbSensorSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlbSensorSettings.Controls.Add(this.lblPowerMode, 0, 0);
            this.tlbSensorSettings.Controls.Add(this.cmbPowerMode, 1, 0);
            this.tlbSensorSettings.Controls.Add(this.lblODR, 0, 1);
            this.tlbSensorSettings.Controls.Add(this.cmbODR, 1, 1);
            this.tlbSensorSettings.Controls.Add(this.lblOverSamplingTemperature, 0, 2);
            this.tlbSensorSettings.Controls.Add(this.cmbOverSamplingTemperature, 1, 2);
            this.tlbSensorSettings.Controls.Add(this.lblOverSamplingPressure, 0, 3);
            this.tlbSensorSettings.Controls.Add(this.cmbOversamplingPressure, 1, 3);
            this.tlbSensorSettings.Controls.Add(this.lblPressureEnable, 0, 4);
            this.tlbSensorSettings.Controls.Add(this.chkPressureEnable, 1, 4);
            this.tlbSensorSettings.Controls.Add(this.lblTempenable, 0, 5);
            this.tlbSensorSettings.Controls.Add(this.chkTemperatureEnable, 1, 5);
            this.tlbSensorSettings.Controls.Add(this.lblModeSwitching, 0, 6);
            this.tlbSensorSettings.Controls.Add(this.cmbPressureRange, 1, 6);
            this.tlbSensorSettings.Controls.Add(this.lblConfigurationError, 0, 7);
            this.tlbSensorSettings.Controls.Add(this.ledConfigErrorStatus, 1, 7);
            this.tlbSensorSettings.Location = new System.Drawing.Point(2, 2);
            this.tlbSensorSettings.Name = "tlbSensorSettings";
            this.tlbSensorSettings.RowCount = 7;
            this.tlbSensorSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlbSensorSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlbSensorSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlbSensorSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlbSensorSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlbSensorSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlbSensorSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlbSensorSettings.Size = new System.Drawing.Size(395, 350);
            this.tlbSensorSettings.TabIndex = 0;
            // 
            // lblPowerMode
            // 
            this.lblPowerMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPowerMode.AutoSize = true;
            this.lblPowerMode.Name = "lblPowerMode";
            this.lblPowerMode.TabIndex = 0;
            this.lblPowerMode.Text = "Power mode";
            // 
            // cmbPowerMode
            // 
            this.cmbPowerMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPowerMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPowerMode.Name = "cmbPowerMode";
            this.cmbPowerMode.TabIndex = 1;
            this.cmbPowerMode.SelectedIndexChanged += new System.EventHandler(this.CmbPowerMode_SelectedIndexChanged);
            // 
            // lblODR
            // 
            this.lblODR.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblODR.AutoSize = true;
            this.lblODR.Name = "lblODR";
            this.lblODR.TabIndex = 2;
            this.lblODR.Text = "ODR";
            // 
            // cmbODR
            // 
            this.cmbODR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbODR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbODR.Name = "cmbODR";
            this.cmbODR.TabIndex = 3;
            this.cmbODR.SelectedIndexChanged += new System.EventHandler(this.CmbODR_SelectedIndexChanged);
            // 
            // lblOverSamplingTemperature
            // 
            this.lblOverSamplingTemperature.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOverSamplingTemperature.AutoSize = true;
            this.lblOverSamplingTemperature.Name = "lblOverSamplingTemperature";
            this.lblOverSamplingTemperature.TabIndex = 4;
            this.lblOverSamplingTemperature.Text = "Oversampling temperature";
            // 
            // cmbOverSamplingTemperature
            // 
            this.cmbOverSamplingTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOverSamplingTemperature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOverSamplingTemperature.Name = "cmbOverSamplingTemperature";
            this.cmbOverSamplingTemperature.TabIndex = 5;
            this.cmbOverSamplingTemperature.SelectedIndexChanged += new System.EventHandler(this.cmbOverSamplingTemperature_SelectedIndexChanged);
            // 
            // lblOverSamplingPressure
            // 
            this.lblOverSamplingPressure.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOverSamplingPressure.AutoSize = true;
            this.lblOverSamplingPressure.Name = "lblOverSamplingPressure";
            this.lblOverSamplingPressure.TabIndex = 6;
            this.lblOverSamplingPressure.Text = "Oversampling pressure";
            // 
            // cmbOversamplingPressure
            // 
            this.cmbOversamplingPressure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOversamplingPressure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOversamplingPressure.Name = "cmbOversamplingPressure";
            this.cmbOversamplingPressure.TabIndex = 7;
            this.cmbOversamplingPressure.SelectedIndexChanged += new System.EventHandler(this.cmbOversamplingPressure_SelectedIndexChanged);
            // 
            // lblPressureEnable
            // 
            this.lblPressureEnable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPressureEnable.AutoSize = true;
            this.lblPressureEnable.Name = "lblPressureEnable";
            this.lblPressureEnable.TabIndex = 8;
            this.lblPressureEnable.Text = "Enable pressure compensation";
            // 
            // chkPressureEnable
            // 
            this.chkPressureEnable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkPressureEnable.AutoSize = true;
            this.chkPressureEnable.Name = "chkPressureEnable";
            this.chkPressureEnable.TabIndex = 9;
            this.chkPressureEnable.CheckedChanged += new System.EventHandler(this.ChkPressureEnable_CheckedChanged);
            // 
            // lblTempenable
            // 
            this.lblTempenable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTempenable.AutoSize = true;
            this.lblTempenable.Name = "lblTempenable";
            this.lblTempenable.TabIndex = 10;
            this.lblTempenable.Text = "Enable temperature compensation";
            // 
            // chkTemperatureEnable
            // 
            this.chkTemperatureEnable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkTemperatureEnable.AutoSize = true;
            this.chkTemperatureEnable.Name = "chkTemperatureEnable";
            this.chkTemperatureEnable.TabIndex = 11;
            this.chkTemperatureEnable.CheckedChanged += new System.EventHandler(this.ChkTemperatureEnable_CheckedChanged);
            // 
            // lblModeSwitching
            // 
            this.lblModeSwitching.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblModeSwitching.AutoSize = true;
            this.lblModeSwitching.Name = "lblModeSwitching";
            this.lblModeSwitching.TabIndex = 12;
            this.lblModeSwitching.Text = "Pressure range";
            // 
            // cmbPressureRange
            // 
            this.cmbPressureRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPressureRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPressureRange.Name = "cmbPressureRange";
            this.cmbPressureRange.TabIndex = 13;
            this.cmbPressureRange.SelectedIndexChanged += new System.EventHandler(this.cmbPressureRange_SelectedIndexChanged);
            // 
            // lblConfigurationError
            // 
            this.lblConfigurationError.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblConfigurationError.AutoSize = true;
            this.lblConfigurationError.Name = "lblConfigurationError";
            this.lblConfigurationError.TabIndex = 14;
            this.lblConfigurationError.Text = "ODR configuration";
            // 
            // ledConfigErrorStatus
            // 
            this.ledConfigErrorStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ledConfigErrorStatus.Name = "ledConfigErrorStatus";
            this.ledConfigErrorStatus.Size = new System.Drawing.Size(20, 20);
            this.ledConfigErrorStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ledConfigErrorStatus.TabIndex = 15;
            this.ledConfigErrorStatus.TabStop = false;
            // 
            // lblSamplingRate
            // 
            this.lblSamplingRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSamplingRate.AutoSize = true;
            this.lblSamplingRate.Location = new System.Drawing.Point(6, 360);
            this.lblSamplingRate.Name = "lblSamplingRate";
            this.lblSamplingRate.TabIndex = 1;
            this.lblSamplingRate.Text = "Sampling rate";
            // 
            // rdbtnDefaultSamplingRate
            // 
            this.rdbtnDefaultSamplingRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rdbtnDefaultSamplingRate.AutoSize = true;
            this.rdbtnDefaultSamplingRate.Checked = true;
            this.rdbtnDefaultSamplingRate.Location = new System.Drawing.Point(10, 382);
            this.rdbtnDefaultSamplingRate.Name = "rdbtnDefaultSamplingRate";
            this.rdbtnDefaultSamplingRate.TabIndex = 2;
            this.rdbtnDefaultSamplingRate.TabStop = true;
            this.rdbtnDefaultSamplingRate.Text = "Default";
            // 
            // rdbtnCustomSamplingRate
            // 
            this.rdbtnCustomSamplingRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rdbtnCustomSamplingRate.AutoSize = true;
            this.rdbtnCustomSamplingRate.Location = new System.Drawing.Point(110, 382);
            this.rdbtnCustomSamplingRate.Name = "rdbtnCustomSamplingRate";
            this.rdbtnCustomSamplingRate.TabIndex = 3;
            this.rdbtnCustomSamplingRate.Text = "Custom";
            this.rdbtnCustomSamplingRate.CheckedChanged += new System.EventHandler(this.RdbtnCustomSamplingRate_CheckedChanged);
            // 
            // txtDefaultSamplingRate
            // 
            this.txtDefaultSamplingRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtDefaultSamplingRate.Enabled = false;
            this.txtDefaultSamplingRate.Location = new System.Drawing.Point(200, 381);
            this.txtDefaultSamplingRate.MaximumValue = 240D;
            this.txtDefaultSamplingRate.MinimumValue = 0.12D;
            this.txtDefaultSamplingRate.Name = "txtDefaultSamplingRate";
            this.txtDefaultSamplingRate.Size = new System.Drawing.Size(80, 21);
            this.txtDefaultSamplingRate.TabIndex = 4;
            // 
            // lblCustomHz
            // 
            this.lblCustomHz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCustomHz.AutoSize = true;
            this.lblCustomHz.Location = new System.Drawing.Point(286, 384);
            this.lblCustomHz.Name = "lblCustomHz";
            this.lblCustomHz.TabIndex = 5;
            this.lblCustomHz.Text = "Hz";
            // 
            // btnSoftreset
            // 
            this.btnSoftreset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSoftreset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(106)))));
            this.btnSoftreset.ForeColor = System.Drawing.Color.White;
            this.btnSoftreset.Location = new System.Drawing.Point(6, 416);
            this.btnSoftreset.Name = "btnSoftreset";
            this.btnSoftreset.Size = new System.Drawing.Size(140, 30);
            this.btnSoftreset.TabIndex = 6;
            this.btnSoftreset.Text = "Soft reset";
            this.btnSoftreset.Click += new System.EventHandler(this.btnSoftreset_Click);
            // 
            // btnForceMeasurement
            // 
            this.btnForceMeasurement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnForceMeasurement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(106)))));
            this.btnForceMeasurement.ForeColor = System.Drawing.Color.White;
            this.btnForceMeasurement.Location = new System.Drawing.Point(152, 416);
            this.btnForceMeasurement.Name = "btnForceMeasurement";
            this.btnForceMeasurement.Size = new System.Drawing.Size(140, 30);
            this.btnForceMeasurement.TabIndex = 7;
            this.btnForceMeasurement.Text = "Display one sample";
            this.btnForceMeasurement.Click += new System.EventHandler(this.btnForceMeasurement_Click);
            // 
            // panTemperatureandPressureSettings
            // 
            this.panTemperatureandPressureSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panTemperatureandPressureSettings.Controls.Add(this.tlbPressureandTemperatureSettings);
            this.panTemperatureandPressureSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTemperatureandPressureSettings.Name = "panTemperatureandPressureSettings";
            this.panTemperatureandPressureSettings.Size = new System.Drawing.Size(421, 250);
            this.panTemperatureandPressureSettings.TabIndex = 1;
            // 
            // tlbPressureandTemperatureSettings
            // 
            this.tlbPressureandTemperatureSettings.ColumnCount = 3;
            this.tlbPressureandTemperatureSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54F));
            this.tlbPressureandTemperatureSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlbPressureandTemperatureSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21F));
            this.tlbPressureandTemperatureSettings.Controls.Add(this.lblUncompensatedPressure, 0, 0);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.txtUncompensatedPressure, 1, 0);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.lblUncompensatedTemperature, 0, 1);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.txtUncompensatedTemperature, 1, 1);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.lblAbsoluteAltitude, 0, 2);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.txtAbsoluteAltitude, 1, 2);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.cmbAbsoluteAltitude, 2, 2);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.lblSeaLevelPressure, 0, 3);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.txtSeaLevelPressure, 1, 3);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.cmbSeaLevelPressure, 2, 3);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.lblAbsolutePressure, 0, 4);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.txtAbsolutePressure, 1, 4);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.cmbAbsolutePressure, 2, 4);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.lblAbsoluteTemperature, 0, 5);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.txtAbsoluteTemperature, 1, 5);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.cmbAbsoluteTemperature, 2, 5);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.lblUUID, 0, 6);
            this.tlbPressureandTemperatureSettings.Controls.Add(this.txtUID, 1, 6);
            this.tlbPressureandTemperatureSettings.Location = new System.Drawing.Point(3, 3);
            this.tlbPressureandTemperatureSettings.Name = "tlbPressureandTemperatureSettings";
            this.tlbPressureandTemperatureSettings.RowCount = 7;
            this.tlbPressureandTemperatureSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlbPressureandTemperatureSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlbPressureandTemperatureSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlbPressureandTemperatureSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlbPressureandTemperatureSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlbPressureandTemperatureSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlbPressureandTemperatureSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlbPressureandTemperatureSettings.Size = new System.Drawing.Size(317, 240);
            this.tlbPressureandTemperatureSettings.TabIndex = 0;
            // 
            // lblUncompensatedPressure
            // 
            this.lblUncompensatedPressure.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUncompensatedPressure.AutoSize = true;
            this.lblUncompensatedPressure.Name = "lblUncompensatedPressure";
            this.lblUncompensatedPressure.TabIndex = 0;
            this.lblUncompensatedPressure.Text = "Uncompensated pressure";
            // 
            // txtUncompensatedPressure
            // 
            this.txtUncompensatedPressure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUncompensatedPressure.Name = "txtUncompensatedPressure";
            this.txtUncompensatedPressure.ReadOnly = true;
            this.txtUncompensatedPressure.TabIndex = 1;
            // 
            // lblUncompensatedTemperature
            // 
            this.lblUncompensatedTemperature.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUncompensatedTemperature.AutoSize = true;
            this.lblUncompensatedTemperature.Name = "lblUncompensatedTemperature";
            this.lblUncompensatedTemperature.TabIndex = 2;
            this.lblUncompensatedTemperature.Text = "Uncompensated temperature";
            // 
            // txtUncompensatedTemperature
            // 
            this.txtUncompensatedTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUncompensatedTemperature.Name = "txtUncompensatedTemperature";
            this.txtUncompensatedTemperature.ReadOnly = true;
            this.txtUncompensatedTemperature.TabIndex = 3;
            // 
            // lblAbsoluteAltitude
            // 
            this.lblAbsoluteAltitude.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAbsoluteAltitude.AutoSize = true;
            this.lblAbsoluteAltitude.Name = "lblAbsoluteAltitude";
            this.lblAbsoluteAltitude.TabIndex = 4;
            this.lblAbsoluteAltitude.Text = "Absolute altitude";
            // 
            // txtAbsoluteAltitude
            // 
            this.txtAbsoluteAltitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAbsoluteAltitude.Name = "txtAbsoluteAltitude";
            this.txtAbsoluteAltitude.ReadOnly = true;
            this.txtAbsoluteAltitude.TabIndex = 5;
            // 
            // cmbAbsoluteAltitude
            // 
            this.cmbAbsoluteAltitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAbsoluteAltitude.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAbsoluteAltitude.Items.AddRange(new object[] {
            "meter",
            "feet"});
            this.cmbAbsoluteAltitude.Name = "cmbAbsoluteAltitude";
            this.cmbAbsoluteAltitude.TabIndex = 6;
            this.cmbAbsoluteAltitude.SelectedIndexChanged += new System.EventHandler(this.CmbAbsoluteAltitude_SelectedIndexChanged);
            // 
            // lblSeaLevelPressure
            // 
            this.lblSeaLevelPressure.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSeaLevelPressure.AutoSize = true;
            this.lblSeaLevelPressure.Name = "lblSeaLevelPressure";
            this.lblSeaLevelPressure.TabIndex = 7;
            this.lblSeaLevelPressure.Text = "Sea level pressure";
            // 
            // txtSeaLevelPressure
            // 
            this.txtSeaLevelPressure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSeaLevelPressure.Name = "txtSeaLevelPressure";
            this.txtSeaLevelPressure.ReadOnly = true;
            this.txtSeaLevelPressure.TabIndex = 8;
            // 
            // cmbSeaLevelPressure
            // 
            this.cmbSeaLevelPressure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSeaLevelPressure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSeaLevelPressure.Items.AddRange(new object[] {
            "hPa",
            "mmHg",
            "PSI"});
            this.cmbSeaLevelPressure.Name = "cmbSeaLevelPressure";
            this.cmbSeaLevelPressure.TabIndex = 9;
            this.cmbSeaLevelPressure.SelectedIndexChanged += new System.EventHandler(this.CmbSeaLevelPressure_SelectedIndexChanged);
            // 
            // lblAbsolutePressure
            // 
            this.lblAbsolutePressure.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAbsolutePressure.AutoSize = true;
            this.lblAbsolutePressure.Name = "lblAbsolutePressure";
            this.lblAbsolutePressure.TabIndex = 10;
            this.lblAbsolutePressure.Text = "Absolute pressure";
            // 
            // txtAbsolutePressure
            // 
            this.txtAbsolutePressure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAbsolutePressure.Name = "txtAbsolutePressure";
            this.txtAbsolutePressure.ReadOnly = true;
            this.txtAbsolutePressure.TabIndex = 11;
            // 
            // cmbAbsolutePressure
            // 
            this.cmbAbsolutePressure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAbsolutePressure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAbsolutePressure.Items.AddRange(new object[] {
            "hPa",
            "mmHg",
            "PSI"});
            this.cmbAbsolutePressure.Name = "cmbAbsolutePressure";
            this.cmbAbsolutePressure.TabIndex = 12;
            this.cmbAbsolutePressure.SelectedValueChanged += new System.EventHandler(this.CmbAbsolutePressure_SelectedValueChanged);
            // 
            // lblAbsoluteTemperature
            // 
            this.lblAbsoluteTemperature.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAbsoluteTemperature.AutoSize = true;
            this.lblAbsoluteTemperature.Name = "lblAbsoluteTemperature";
            this.lblAbsoluteTemperature.TabIndex = 13;
            this.lblAbsoluteTemperature.Text = "Temperature";
            // 
            // txtAbsoluteTemperature
            // 
            this.txtAbsoluteTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAbsoluteTemperature.Name = "txtAbsoluteTemperature";
            this.txtAbsoluteTemperature.ReadOnly = true;
            this.txtAbsoluteTemperature.TabIndex = 14;
            // 
            // cmbAbsoluteTemperature
            // 
            this.cmbAbsoluteTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAbsoluteTemperature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAbsoluteTemperature.Items.AddRange(new object[] {
            "°C",
            "°F",
            "K"});
            this.cmbAbsoluteTemperature.Name = "cmbAbsoluteTemperature";
            this.cmbAbsoluteTemperature.TabIndex = 15;
            this.cmbAbsoluteTemperature.SelectedIndexChanged += new System.EventHandler(this.CmbAbsoluteTemperature_SelectedIndexChanged);
            // 
            // lblUUID
            // 
            this.lblUUID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUUID.AutoSize = true;
            this.lblUUID.Name = "lblUUID";
            this.lblUUID.TabIndex = 16;
            this.lblUUID.Text = "UID";
            this.lblUUID.Visible = false;
            // 
            // txtUID
            // 
            this.txtUID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUID.Name = "txtUID";
            this.txtUID.ReadOnly = true;
            this.txtUID.TabIndex = 17;
            this.txtUID.Visible = false;
            // 
            // btnPOReset
            // 
            this.btnPOReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(106)))));
            this.btnPOReset.ForeColor = System.Drawing.Color.White;
            this.btnPOReset.Location = new System.Drawing.Point(9, 730);
            this.btnPOReset.Name = "btnPOReset";
            this.btnPOReset.Size = new System.Drawing.Size(140, 30);
            this.btnPOReset.TabIndex = 2;
            this.btnPOReset.Text = "Power-on reset";
            this.btnPOReset.Click += new System.EventHandler(this.BtnPOReset_Click);
            // 
            // btnExportRegisters
            // 
            this.btnExportRegisters.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(106)))));
            this.btnExportRegisters.ForeColor = System.Drawing.Color.White;
            this.btnExportRegisters.Location = new System.Drawing.Point(155, 730);
            this.btnExportRegisters.Name = "btnExportRegisters";
            this.btnExportRegisters.Size = new System.Drawing.Size(140, 30);
            this.btnExportRegisters.TabIndex = 3;
            this.btnExportRegisters.Text = "Export registers";
            // 
            // panAsicSelection
            // 
            this.panAsicSelection.Name = "panAsicSelection";
            this.panAsicSelection.TabIndex = 4;
            this.panAsicSelection.Visible = false;
            // 
            // panPlotter1
            // 
            this.panPlotter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panPlotter1.Controls.Add(this.objPressurePlotter);
            this.panPlotter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPlotter1.Name = "panPlotter1";
            this.panPlotter1.Size = new System.Drawing.Size(744, 368);
            this.panPlotter1.TabIndex = 2;
            // 
            // objPressurePlotter
            // 
            this.objPressurePlotter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objPressurePlotter.Name = "objPressurePlotter";
            this.objPressurePlotter.TabIndex = 0;
            // 
            // panPlotter2
            // 
            this.panPlotter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panPlotter2.Controls.Add(this.objTemperaturePlotter);
            this.panPlotter2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPlotter2.Name = "panPlotter2";
            this.panPlotter2.TabIndex = 1;
            // 
            // objTemperaturePlotter
            // 
            this.objTemperaturePlotter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objTemperaturePlotter.Name = "objTemperaturePlotter";
            this.objTemperaturePlotter.TabIndex = 0;
            // 
            // panRegisterMap
            // 
            this.panRegisterMap.Name = "panRegisterMap";
            this.panRegisterMap.TabIndex = 5;
            this.panRegisterMap.Visible = false;
            // 
            // BMP482
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1184, 761);
            this.Controls.Add(this.panAsicSelection);
            this.Controls.Add(this.panRegisterMap);
            this.Controls.Add(this.panPlotter2);
            this.Controls.Add(this.panPlotter1);
            this.Controls.Add(this.panGeneralSettings);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "BMP482";
            this.Text = "BMP482";
            this.Load += new System.EventHandler(this.BMP482_Load);
            this.Shown += new System.EventHandler(this.BMP482_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panGeneralSettings.ResumeLayout(false);
            this.panSensorSettings.ResumeLayout(false);
            this.panSensorSettings.PerformLayout();
            this.tlbSensorSettings.ResumeLayout(false);
            this.tlbSensorSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledConfigErrorStatus)).EndInit();
            this.panTemperatureandPressureSettings.ResumeLayout(false);
            this.tlbPressureandTemperatureSettings.ResumeLayout(false);
            this.tlbPressureandTemperatureSettings.PerformLayout();
            this.panPlotter1.ResumeLayout(false);
            this.panPlotter2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
