/*
 * Hosts the plugin view for a family of pressure sensors. On load it builds the plotters and lays
 * out panels from sensorConfiguration, which must already be set. It then creates the sensor
 * object and takes either a BMP58x/BMP585 path or a BMP482/BMP486 path, wiring memory-map events
 * and setting dictionaries. The shown handler finishes start-up: it reads calibration and
 * binary-view data on a separate thread, then sets the combo boxes, menus and window title. Later
 * steps branch on the flags _bmp580Enabled and BMP486Enabled set during load. PowerOnReset cycles
 * the board supplies and rereads the same data, and UpdateAnalogDial maps Mode and the current
 * unit onto a dial image and scale.
 */
#region Organised using directives
using BSTMVDLLInterface;
using BSTProtocol;
using BSTSensors;
using BSTUserControlLib;
using BSTUtil;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using XMLConfigLib;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using BaseMasterView;
using BMP380;
using System.Security.Policy;
using System.Runtime.InteropServices.ComTypes;


#endregion

namespace BMP482
{
    public partial class BMP482 : BaseSensorView, IMVDLLPlugin
    {
        #region Variables

        #region Controls
        /// <summary>
        /// Can be null; UpdateAnalogDial then skips the dial and only renames the dial menu item.
        /// </summary>
        private Dial objDial;
        private RegisterAccessForm _objRegisterAccess;
        private Binary_view _objBinaryView;
        private GradientPanel panGeneralSettings;
        private DockingManager dockingManager1;
        private ImageList imageList1;
        private GradientPanel panRegisterMap;
        private BackgroundWorker bgw;
        private ToolStripMenuItem panelsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private GradientPanel panPlotter2;
        private BAPEPlotter objTemperaturePlotter;
        private BAPEPlotter objPressurePlotter;
        private GradientPanel panPlotter1;
        private Panel panAsicSelection;
        private Button btnPOReset;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem loadBSECToolStripMenuItem;
        private ToolStripMenuItem saveBSECStarteToolStripMenuItem;
        private GradientPanel panTemperatureandPressureSettings;
        private TableLayoutPanel tlbPressureandTemperatureSettings;
        private Label lblUncompensatedPressure;
        private TextBox txtUncompensatedPressure;
        private Label lblUncompensatedTemperature;
        private Label lblAbsoluteAltitude;
        private ComboBoxAdv cmbAbsoluteAltitude;
        private TextBox txtAbsoluteAltitude;
        private Label lblSeaLevelPressure;
        private ComboBoxAdv cmbSeaLevelPressure;
        private ComboBoxAdv cmbAbsolutePressure;
        private ComboBoxAdv cmbAbsoluteTemperature;
        private Label lblAbsolutePressure;
        private Label lblAbsoluteTemperature;
        private TextBox txtAbsolutePressure;
        private TextBox txtSeaLevelPressure;
        private TextBox txtAbsoluteTemperature;
        private TextBox txtUncompensatedTemperature;
        private GradientPanel panSensorSettings;
        private ButtonAdv btnSoftreset;
        private ButtonAdv btnForceMeasurement;
        private BSTUserControlLib.NumericTextBox txtDefaultSamplingRate;
        private Label lblCustomHz;
        private RadioButton rdbtnCustomSamplingRate;
        private RadioButton rdbtnDefaultSamplingRate;
        private Label lblSamplingRate;
        private TableLayoutPanel tlbSensorSettings;
        private Label lblPowerMode;
        private ComboBoxAdv cmbPowerMode;
        private Label lblOverSamplingTemperature;
        public ComboBoxAdv cmbOverSamplingTemperature;
        private Label lblOverSamplingPressure;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem dialToolStripMenuItem;
        private ToolStripMenuItem mmtoolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem generalSettingsToolStripMenuItem;
        private ToolStripMenuItem registerAccesstoolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem dataexporttoolStripMenuItem;
        private ToolStripMenuItem calibrationToolStripMenuItem;
        private ToolStripMenuItem defaultViewtoolStripMenuItem;
        private ToolStripMenuItem pressureToolStripMenuItem;
        private ToolStripMenuItem temperatureToolStripMenuItem;
        public ComboBoxAdv cmbOversamplingPressure;
        private ToolStripMenuItem calibrationRegistersToolStripMenuItem;
        private ToolStripMenuItem interruptsToolStripMenuItem;
        private ToolStripMenuItem memorymaptoolStripMenuItem;
        private ToolStripMenuItem nvmregisterToolStripMenuItem;
        private ToolStripMenuItem checkcrcToolStripMenuItem;
        private ToolStripMenuItem gainToolStripMenuItem;
        private ToolStripMenuItem fIFOToolStripMenuItem;
        private ToolStripMenuItem interruptViewToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripSeparator toolStripSeparator11;
        private Label lblPressureEnable;
        private Label lblTempenable;
        private CheckBox chkTemperatureEnable;
        private Label lblODR;
        public ComboBoxAdv cmbODR;
        private Button btnExportRegisters;
        public CheckBox chkPressureEnable;
        private Label lblUUID;
        private TextBox txtUID;
        private PictureBox ledConfigErrorStatus;
        private Label lblConfigurationError;
        private Label lblModeSwitching;
        public ToolStripMenuItem selfTestToolStripMenuItem;
        private IContainer components = null;
        #endregion

        #region Measured values and calibration
        public ComboBoxAdv cmbPressureRange;
        private string currentAltitude;
        private string currentAbsolutePressure;
        private string currentSeaLevelPressure;
        private string currentTemperature;
        private byte refSeaLevelPressureUnit = 0;
        /// <summary>
        /// These Pascal limits equal 1080 and 920 hPa, the same span the barometer dial uses for
        /// hPa in GetBarometerDialMinMaxValue.
        /// </summary>
        private float maximumPressureinPascal = 1.08e5f;
        private float minimumPressureinPascal = .92e5f;
        private ListBox m_ctrlAddressList = new ListBox();
        private double dAltitudeInMeter = 0.0;
        private byte refAltitudeUnit = 0;
        /// <summary>
        /// Holds its default value until the load handler copies the sensor's PressureStreaming
        /// data into it.
        /// </summary>
        private PressureTemperatureCal objPressureTempData = default(PressureTemperatureCal);

        /// <summary>
        /// Factors per Pascal. Multiplying by ONEPASCAL gives hPa, by ONEPSI gives PSI and by
        /// ONETORR gives mmHg, so 101325 Pa becomes 1013.25 hPa, about 14.70 PSI and about 760
        /// mmHg.
        /// </summary>
        private const double ONEPASCAL = 0.01;
        private const double ONEPSI = 0.00014504;
        private const double ONETORR = 0.0075006;
        /// <summary>
        /// Feet per meter, so 100 m times 3.2808 gives 328.08 ft.
        /// </summary>
        private const double ONEFEET = 3.2808;
        /// <summary>
        /// Default Sea Level Pressure in Pascal
        /// </summary>
        private const double DEFAULT_SEA_LEVEL_PRESSURE = 101325;
        private double seaLevelPressureinhPa;
        private double seaLevelPressureinmmHg;
        private double seaLevelPressureinPSI;
        private double altitudeinMeterCalibration;
        #endregion

        #region Dictionary Declaration for O/S and mode
        private Dictionary<int, Dictionary<int, int>> _dictFreeRunningMode;
        private Dictionary<int, Dictionary<int, int>> _dictForceMode;
        private List<Dictionary<int, Dictionary<int, int>>> _configurationList;
        #endregion

        private double altitudeinMeter;

        /// <summary>
        /// Rate table for the BMP482/BMP486 path, keyed 1 to 12. Each step about doubles the value,
        /// from 0.12 at key 1 to 240.0 at key 12.
        /// </summary>
        private Dictionary<int, double> _dictODRValues = new Dictionary<int, double>() { { 1, .12 }, { 2, .23 }, { 3, .47 }, { 4, .94 }, { 5, 1.88 }, { 6, 3.75 }, { 7, 7.5 }, { 8, 15.0 }, { 9, 30.0 }, { 10, 60.0 }, { 11, 120.0 }, { 12, 240.0 } };

        private Interrupts _objInterrupts = null;
        private InterruptView _objInterruptView = null;


        private List<object> _powerModeValues = new List<object>();
        /// <summary>
        /// Flag to detect whether the mode is switching or not
        /// </summary>
        private bool _modeSwitch = false;

        #region BMP580 & BMP585
        /// <summary>
        /// Rate table for the BMP58x/BMP585 path, with 32 entries keyed 0 to 31. Unlike
        /// _dictODRValues, the value falls as the key rises: key 0 is 240.0 and key 31 is 0.125.
        /// </summary>
        private Dictionary<int, double> _dictBMP580ODRValues = new Dictionary<int, double>() { { 0, 240.0 }, { 1, 218.537 }, { 2, 199.111 }, { 3, 179.2 },
                                                                                                    { 4, 160.0 }, { 5, 149.333 }, { 6, 140.0 }, { 7, 129.855 },
                                                                                                    { 8, 120.0 }, { 9, 110.164 }, { 10, 100.299 }, { 11, 89.600 },
                                                                                                    { 12, 80.0 }, { 13, 70.000 }, { 14, 60.000 }, { 15, 50.056 },
                                                                                                    { 16, 45.025 }, { 17, 40.0 }, { 18, 35.000 }, { 19, 30.000 },
                                                                                                    { 20, 25.005 }, { 21, 20.000 }, { 22, 15.000 }, { 23, 10.000 },
                                                                                                    { 24, 5.000 }, { 25, 4.000 }, { 26, 3.000 }, { 27, 2.000 },
                                                                                                    { 28, 1.000 }, { 29, 0.500 }, { 30, 0.250 }, { 31, 0.125 } };
        # endregion

        /// <summary>
        /// In this file it becomes true only at the very end of BMP482_Shown, after every start-up
        /// read and UI change.
        /// </summary>
        private bool bTransmit = false;
        /// <summary>
        /// When true, PowerOnReset first stops streaming through HandleStreamingData(false, false)
        /// before touching the supplies.
        /// </summary>
        private bool blStartButtonClicked = false;

        #region NextgenVariables
        /// <summary>
        /// The load handler casts this to Office2007Form and uses it as MdiParent, so it must hold
        /// the host form before load runs.
        /// </summary>
        private IMVDLLPluginHost NextGenHost;
        protected EI2CSpeed eI2CSpeed;
        #endregion

        #region DialInterfaceVariables
        /// <summary>
        /// This is DEFAULT_SEA_LEVEL_PRESSURE (101325 Pa) times ONEPASCAL, so both defaults
        /// describe the same pressure.
        /// </summary>
        private double referencePressureinhPa = 1013.25;
        private int scaleMin = 0;
        private int span = 0;
        private float division = 5;
        private BarItem _hwInterrupt1 = new BarItem();
        private BarItem _altimeterMode = new BarItem();
        private BarItem _barometerMode = new BarItem();
        private BarItem _manometerMode = new BarItem();
        #endregion



        #region PlotterVariables
        private List<string> _temperatureUnits = new List<string>() { "˚C", "˚F", "K" };
        private List<string> _altimeterUnits = new List<string>() { "meter", "feet" };
        private List<string> _pressureBMUnits = new List<string>() { "hPa", "mmHg", "PSI" };
        private List<string> _temperatureAxis = new List<string>() { "Temperature" };
        private List<string> _pressureAxis;
        private double _spanDuration = 5.78703693463467e-05;
        private short _ringbufferduration = 3600;
        #endregion

        private CInterfaceSelection.SensorSamplingTime _samplingTime = default(CInterfaceSelection.SensorSamplingTime);
        private bool isUpdatePlotterScaleRequired = true;

        private InterfaceSelection _objInterfaceSelection;

        /// <summary>
        /// Exposed read-only through DelayForPowerDown; nothing in this file changes it from 2300.
        /// </summary>
        private short _delayForPowerDown = 2300;

        #region PlotterSizes

        private Size _plotterSize1;
        private Size _plotterSize2;

        #endregion

        private byte _dataStartIndex = 7;

        //Firstsampleread flag is used to check sensor is is properly set
        private bool _firstSampleRead = false;

        private SeaLevelPressure _objCalibration = new SeaLevelPressure();


        private bool _bmp580Enabled = false;

        private bool _start = false;

        private bool _initCalibrationPanelRequired = true;

        private bool isOneSampleReceived = false;

        private bool _resetFromRegisterAccess = false;

        Dictionary<byte, List<byte>> _nvmRowValues = new Dictionary<byte, List<byte>>();

        /// <summary>
        /// Set during load when the revision byte identifies a BMP486. It selects
        /// ReadTrimRegistersBMP486 in PowerOnReset, suppresses the 1.8 V warning and the gain menu,
        /// and forces cmbPressureRange to its first item.
        /// </summary>
        public bool BMP486Enabled { get; set; }

        private FIFO _objFIFO;
        private Selftest _objselftest;
        private Binary_view _objCalibrationRegistersView;
        private DataExport _objDataexport;
        private Binary_view _objNvmRegisterView;
        private CRCCheck _objCrcCheck;

        private Gain _objGain;

        private string XMLFileName = null;
        private bool isHeaderExportNeeded = true;
        private bool blRunBGWorker = true;
        private bool blIsUpdateGraphRequired = true;

        #endregion

        #region Constructor
        /// <summary>
        /// Only builds the designer controls; the sensor object and its settings are created later,
        /// in the load handler.
        /// </summary>
        public BMP482()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// This and the next two properties let code outside the class read or set the menu check
        /// marks without reaching the menu items.
        /// </summary>
        public bool SelfTestMenuItemCheckState
        {
            get
            {
                return selfTestToolStripMenuItem.Checked;
            }

            set
            {
                selfTestToolStripMenuItem.Checked = value;
            }
        }


        public bool GainMenuItemCheckState
        {
            get
            {
                return gainToolStripMenuItem.Checked;
            }

            set
            {
                gainToolStripMenuItem.Checked = value;
            }
        }

        public bool InterruptViewMenuItemCheckState
        {
            get
            {
                return interruptViewToolStripMenuItem.Checked;
            }

            set
            {
                interruptViewToolStripMenuItem.Checked = value;
            }
        }


        /// <summary>
        /// AltitudeUnit, SeaLevelPressureUnit and AbsolutePressureUnit pick the dial image and
        /// scale in UpdateAnalogDial. An unmatched value leaves the scale at 0 to 0.
        /// </summary>
        public byte AltitudeUnit { get; set; }

        public byte SeaLevelPressureUnit { get; set; }
        public byte AbsolutePressureUnit { get; set; }

        private byte[] _nvmmemoryMapValues = new byte[62];

        /// <summary>
        /// Compared against enmMode in UpdateAnalogDial. A value other than Altimeter, Barometer or
        /// Manometer leaves the dial with empty text, image 0 and a 0 to 0 range.
        /// </summary>
        public byte Mode { get; set; }

        public bool UILoad { get; set; }


        public ReadPressureSensorConfig sensorConfiguration { get; set; }

        /// <summary>
        /// Backed directly by the export button's Visible flag; InitXmlConfiguration sets it from
        /// the configured pressure data.
        /// </summary>
        public bool ExportRegVisibility
        {
            get
            {
                return this.btnExportRegisters.Visible;
            }
            set
            {
                this.btnExportRegisters.Visible = value;
            }
        }
        /// <summary>
        /// Depends on objBMP380Sensor, which the load handler creates. A call made before load sees
        /// whatever that field holds then.
        /// </summary>
        public ESensorInterface GetSensorInterface()
        {
            return objBMP380Sensor.SensorInterface;
        }

        public bool SensorInfoVisibility { get; set; }


        public bool BinaryViewReset { get; set; }

        public bool CRCVisibility { get; set; }

        public short DelayForPowerDown
        {
            get
            {
                return _delayForPowerDown;
            }
        }
        #endregion

        #region Methods



        /// <summary>
        /// Method to reset the sensor
        /// </summary>
        public void PowerOnReset()
        {
            // Streaming is stopped first so that no sample read runs while the supplies are off.
            if (blStartButtonClicked)
            {
                HandleStreamingData(false, false);
            }
            this.Cursor = Cursors.WaitCursor;
            // The current supply levels are saved so that the same VDD and VDDIO values come back
            // after the power cycle.
            ushort vddValue = BSTBoard.CBoard.VDDValue;
            ushort vddioValue = BSTBoard.CBoard.VDDIOValue;
            // Both supplies are switched off, then back on after 2 s at the saved levels. Join
            // with a timeout on the current thread simply blocks it for that long.
            BSTBoard.CBoard.SetVDDVDDIO(false, vddValue, false, vddioValue);
            Thread.CurrentThread.Join(2000);
            BSTBoard.CBoard.SetVDDVDDIO(true, vddValue, true, vddioValue);
            Thread.CurrentThread.Join(2000);
            // AllowIndexToUpdateAgain is opened only around the binary-view read and closed before
            // the trim read. With four 2-second pauses, the whole reset blocks the calling thread
            // for about 8 s.
            if (_bmp580Enabled)
            {
                (objBMP380Sensor.ObjBAP380.BAP580MMP as BAP580).AllowIndexToUpdateAgain = true;

                ReadBinaryViewdata();
                Thread.CurrentThread.Join(2000);
                (objBMP380Sensor.ObjBAP380.BAP580MMP as BAP580).AllowIndexToUpdateAgain = false;
                ReadTrimRegistersBMP580();
                Thread.CurrentThread.Join(2000);
            }
            else
            {
                (objBMP380Sensor.ObjBAP380.BAP482MMP as BAP482).AllowIndexToUpdateAgain = true;

                ReadBinaryViewdata();
                Thread.CurrentThread.Join(2000);
                (objBMP380Sensor.ObjBAP380.BAP482MMP as BAP482).AllowIndexToUpdateAgain = false;
                // BMP486 uses its own trim read; plain BMP482 uses ReadTrimRegisters.
                if (BMP486Enabled)
                {
                    ReadTrimRegistersBMP486();
                }
                else
                {
                    ReadTrimRegisters();
                }
                Thread.CurrentThread.Join(2000);
            }

            this.Cursor = Cursors.Default;
        }

        #region Update Dial Interface

        /// <summary>
        /// This method is to update the dial interface according to the mode selected.
        /// </summary>
        private void UpdateAnalogDial()
        {
            // All outputs start at zero or empty, so an unmatched mode or unit falls through with
            // these values.
            short maximumdialvalue = 0;
            short minimumdialvalue = 0;
            byte dialimagenumber = 0;
            string dialtext = string.Empty;
            string mode = string.Empty;

            switch (Mode)
            {
                case (byte)enmMode.Altimeter:

                    dialtext = "Altimeter";
                    mode = "Altimeter";
                    GetAltitudeDialMinMaxValue(ref maximumdialvalue, ref minimumdialvalue);
                    // Meter selects image 0, and any other altitude unit selects image 1, which is
                    // paired with the feet scale of -5 to 40.
                    if (AltitudeUnit == (byte)enmAltitudeUnit.meter)
                    {
                        dialimagenumber = 0;
                    }
                    else
                    {
                        dialimagenumber = 1;
                    }
                    break;

                case (byte)enmMode.Barometer:

                    dialtext = "Barometer";
                    mode = "Barometer";
                    GetBarometerDialMinMaxValue(ref maximumdialvalue, ref minimumdialvalue);
                    // For example, Barometer with mmHg gives image 3 and a scale of 650 to 810. A
                    // unit other than hPa, mmHg or PSI keeps image 0.
                    switch (SeaLevelPressureUnit)
                    {
                        case (byte)enmBarometerUnit.hPa:
                            dialimagenumber = 2;
                            break;
                        case (byte)enmBarometerUnit.mmHg:
                            dialimagenumber = 3;
                            break;
                        case (byte)enmBarometerUnit.PSI:
                            dialimagenumber = 4;
                            break;
                        default:
                            break;
                    }
                    break;
                case (byte)enmMode.Manometer:

                    GetManometerDialMinMaxValue(ref maximumdialvalue, ref minimumdialvalue);
                    dialtext = "Manometer";
                    mode = "Manometer";
                    // Manometer uses images 5 to 7 for hPa, mmHg and PSI, so the image numbers of
                    // the three modes never overlap.
                    switch (AbsolutePressureUnit)
                    {
                        case (byte)EManometerUnit.hPa:
                            dialimagenumber = 5;
                            break;
                        case (byte)EManometerUnit.mmHg:
                            dialimagenumber = 6;
                            break;
                        case (byte)EManometerUnit.PSI:
                            dialimagenumber = 7;
                            break;
                        default:
                            break;
                    }
                    break;
            }

            // Text, image and scale are pushed in this order, all from the same switch result.
            if (objDial != null)
            {
                objDial.Text = dialtext;
                objDial.UpdateDialImage(dialimagenumber);
                objDial.FeedDial(minimumdialvalue, maximumdialvalue);
            }


            // The menu item is renamed even when there is no dial. With an unknown Mode its text
            // becomes empty.
            dialToolStripMenuItem.Text = mode;
        }

        /// <summary>
        /// Both refs are left untouched for an unmatched unit, so the caller's zeros remain.
        /// </summary>
        private void GetAltitudeDialMinMaxValue(ref short maximumdialvalue, ref short minimumdialvalue)
        {
            switch (AltitudeUnit)
            {
                case (byte)enmAltitudeUnit.meter:
                    maximumdialvalue = 9;
                    minimumdialvalue = -5;
                    break;
                case (byte)enmAltitudeUnit.feet:
                    maximumdialvalue = 40;
                    minimumdialvalue = -5;
                    break;
            }
        }
        /// <summary>
        /// The hPa scale of 920 to 1080 matches minimumPressureinPascal and
        /// maximumPressureinPascal.
        /// </summary>
        private void GetBarometerDialMinMaxValue(ref short maximumdialvalue, ref short minimumdialvalue)
        {
            switch (SeaLevelPressureUnit)
            {
                case (byte)enmBarometerUnit.hPa:
                    maximumdialvalue = 1080;
                    minimumdialvalue = 920;
                    break;
                case (byte)enmBarometerUnit.mmHg:
                    maximumdialvalue = 810;
                    minimumdialvalue = 650;
                    break;
                case (byte)enmBarometerUnit.PSI:
                    maximumdialvalue = 20;
                    minimumdialvalue = 0;
                    break;
            }
        }

        /// <summary>
        /// Manometer scales are wider than barometer ones: 300 to 1100 hPa against 920 to 1080 hPa.
        /// </summary>
        private void GetManometerDialMinMaxValue(ref short maximumdialvalue, ref short minimumdialvalue)
        {
            switch (AbsolutePressureUnit)
            {
                case (byte)EManometerUnit.hPa:
                    maximumdialvalue = 1100;
                    minimumdialvalue = 300;
                    break;
                case (byte)EManometerUnit.mmHg:
                    maximumdialvalue = 825;
                    minimumdialvalue = 225;
                    break;
                case (byte)EManometerUnit.PSI:
                    maximumdialvalue = 20;
                    minimumdialvalue = 0;
                    break;
            }
        }

        #endregion

        private void SetMinMaxRegisterAccess()
        {
            // Only the first configured ASIC entry is used, so the list must contain at least one
            // item.
            List<AsicConfiguredData> list = sensorConfiguration.GetAsicConfiguredDataList();
            ((NumericUpDown)_objRegisterAccess.numAdressRegAccess).Minimum = (decimal)list[0].RegAccessMinRange;

            // The maximum is changed only when it is above the minimum. An equal or inverted range
            // keeps the control's existing Maximum.
            if (list[0].RegAccessMaxRange > list[0].RegAccessMinRange)
            {
                ((NumericUpDown)_objRegisterAccess.numAdressRegAccess).Maximum = (decimal)list[0].RegAccessMaxRange;
            }
        }

        /// <summary>
        /// This method invokes the pressurexmlconfig class to get required properties
        /// </summary>
        private void InitXmlConfiguration()
        {
            // Reads configuration kind 1 from XMLFileName. The load handler uses
            // sensorConfiguration immediately, so this must run before load; otherwise
            // PopulateUIConfiguration throws and the catch block ends the process.
            sensorConfiguration = (ReadPressureSensorConfig)BMP380.MarkerFactory.GetSensorConfiguration(1, XMLFileName);
            this.ExportRegVisibility = sensorConfiguration.GetConfiguredPressureData().ExportRegVisibility;
            this.SensorInfoVisibility = sensorConfiguration.GetConfiguredPressureData().SensorInfoVisibility;
            this.CRCVisibility = sensorConfiguration.GetConfiguredPressureData().CRCVisbility;

        }
        #region  Initialization and Declaration

        /// <summary>
        /// Runs first in the load handler, before any sensor object exists. It hooks the
        /// calibration form's closing and builds and subscribes the plotters.
        /// </summary>
        private void ObjectInitialization()
        {
            _objCalibration.FormClosing += new FormClosingEventHandler(Calibration_FormClosing);
            PlotterInit();
            PlottersEventSubscription();
        }

        private void Calibration_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled and the form only hidden, so the single _objCalibration
            // instance is reused. The menu check is flipped rather than cleared, so it stays
            // correct only if it was checked while the form was visible.
            e.Cancel = true;
            _objCalibration.Hide();
            calibrationToolStripMenuItem.Checked = !calibrationToolStripMenuItem.Checked;
        }

        /// <summary>
        /// This method is called during form load
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        private void BMP482_Load(object sender, EventArgs e)
        {
            ObjectInitialization();
            if (BSTTraceLog.Sm_TraceEnableSwitch != null)
                BSTTraceLog.WriteLineIf(BSTTraceLog.Sm_TraceLevelSwitch.TraceInfo, "BMP482 - Inside Form Load");
            // Turns off the WinForms cross-thread check for the whole process, so the background
            // worker and the reader threads started later can update controls directly.
            Control.CheckForIllegalCrossThreadCalls = false;
            Thread.Sleep(1000);
            try
            {
                // Any failure while building panels from configuration is traced, shown as an
                // error and ends the process with exit code 0.
                sensorConfiguration.PopulateUIConfiguration(dockingManager1, panelsToolStripMenuItem);
            }
            catch (Exception ex)
            {
                BSTTraceLog.WriteLineIf(BSTTraceLog.Sm_TraceLevelSwitch.TraceInfo, "Exception in populating UI from xml\n" + ex.Message);
                MessageBox.Show("Invalid sensor configuration file. Please reinstall the application and try again.", "Development Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);

                Environment.Exit(0);
            }
            MdiParent = (Office2007Form)NextGenHost;
            this.Dock = DockStyle.Fill;
            this.Cursor = Cursors.WaitCursor;

            // The worker starts with cancellation support before the sensor object below is
            // created.
            bgw.WorkerSupportsCancellation = true;
            bgw.DoWork += new DoWorkEventHandler(Bgw_DoWork);
            bgw.RunWorkerAsync();
            // The board's sensor name picks the path: BMP58x or BMP585 on one side, everything
            // else on the other, which is then split into BMP482 and BMP486.
            if (BSTBoard.CBoard.SensorName == "BMP58x" || BSTBoard.CBoard.SensorName == "BMP585")
            {
                _bmp580Enabled = true;
                objBMP380Sensor = new SensorBMP380(loadMemoryMap: false, _bmp580Enabled);
                ConfigSensorInterface();
                InitialiseSensorCommunication();
                SetBoardPowerDetails();
                // Both paths put the sensor into sleep mode through PWR_CTRL before any further
                // read.
                objBMP380Sensor.ObjBAP380.Write((byte)enmRegister.PWR_CTRL, (byte)PowerMode.Sleep);
                Host.DisableLoadAndSaveSettingsMenuItems(false);
                Host.LoadSaveRequired(false);
                CharacterDelimiter = Utility.InitializeLogFileDelimiter();
                dialToolStripMenuItem.Enabled = true;
                selfTestToolStripMenuItem.Visible = true;
            }
            else
            {
                _bmp580Enabled = false;
                objBMP380Sensor = new SensorBMP380(loadMemoryMap: false, _bmp580Enabled);
                ConfigSensorInterface();
                InitialiseSensorCommunication();
                SetBoardPowerDetails();
                objBMP380Sensor.ObjBAP380.Write((byte)enmRegister.PWR_CTRL, (byte)PowerMode.Sleep);
                // The event is reset before the read, then waited on for at most 1 s before the
                // buffer is checked.
                _resetEvent.Reset(); // makes all threads calling this handle Wait .
                byte[] packageRevisionBuffer = objBMP380Sensor.ObjBAP380.Read((byte)enmRegister.BINARY_VIEW1_ADDR_REG);
                _resetEvent.WaitOne(1000);
                // Only an 8-byte reply is judged: byte 7 equal to 0b00000100 means BMP486, and any
                // other value means BMP482. A null or wrong-length reply skips both branches, so
                // the title, sensor name and layout stay as they were and BMP486Enabled stays
                // false.
                if (packageRevisionBuffer != null && packageRevisionBuffer.Length == 8)
                {
                    if (packageRevisionBuffer[7] == 0b00000100) // Check PackageMajorRevId for BMP486 device
                    {
                        // The flag is set on both the main and the shadow memory map so that both
                        // use the BMP486 behaviour.
                        BMP486Enabled = true;
                        (objBMP380Sensor.ObjBAP380.BAP482MMP as BAP482).BMP486Enabled = true;
                        (objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP as BAP482).BMP486Enabled = true;
                        Host.SetWindowText("Development Desktop - BMP486");
                        CharacterDelimiter = Utility._charDelimiter;
                        BSTBoard.CBoard.SensorName = "BMP486";
                    }
                    else
                    {
                        Host.SetWindowText("Development Desktop - BMP482");
                        CharacterDelimiter = Utility.InitializeLogFileDelimiter();
                        BSTBoard.CBoard.SensorName = "BMP482";
                        // For BMP482, the mode-switching label and pressure-range combo are
                        // removed, the table drops to 7 rows, and the table and panel get fixed
                        // smaller sizes.
                        tlbSensorSettings.Controls.Remove(this.lblModeSwitching);
                        tlbSensorSettings.Controls.Remove(this.cmbPressureRange);
                        tlbSensorSettings.RowCount = 7;
                        panSensorSettings.Size = new Size(325, 420);
                        tlbSensorSettings.Size = new Size(321, 311);
                    }
                }
            }
            // Done after either path, once objBMP380Sensor exists.
            objPressureTempData = objBMP380Sensor.ObjBAP380.PressureStreaming;
            if (_bmp580Enabled)
            {
                // The event subscriptions follow the same flag as the sensor object, so the BMP58x
                // and BMP482 memory maps are never both hooked.
                SubscribeBMP580MemoryMapEvents();
            }
            else
            {
                SubscribeBMP482MemoryMapEvents();
            }

            DictionaryItems();
            PopulateDictionary();
            if (BMP486Enabled)
            {
                // BMP486 starts with the first pressure range selected.
                cmbPressureRange.SelectedIndex = 0;
            }
            // After a VDD/VDDIO change the utility calls back into this view, which runs the
            // soft-reset handler.
            Utility.PerformInitializeAfterVddvddioReset = ResetSensorAfterVddVddioUpdate;
        }

        /// <summary>
        /// Method to reset the sensor after user clicks on VDD/IO reset
        /// </summary>
        private void ResetSensorAfterVddVddioUpdate()
        {
            // Passes null sender and args, so btnSoftreset_Click must not depend on them.
            btnSoftreset_Click(null, null);
        }

        private void BMP482_Shown(object sender, EventArgs e)
        {
            // The 1.8 V warning appears only for plain BMP482. Invoke runs it on the UI thread,
            // and the cursor is reset so the dialog is not shown under a wait cursor.
            if (!_bmp580Enabled && !BMP486Enabled)
            {
                Invoke(new Action(() =>
                        {
                            Cursor = Cursors.Default;
                            MessageBox.Show("BMP482 is designed to work with 1.8V for VDDIO. " +
                                                                "Please connect the sensor with level shifter",
                                               "Development Desktop", MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning);
                        }
                      ));
            }

            Cursor = Cursors.WaitCursor;
            // Index updates are allowed here and, unlike in PowerOnReset, are not switched off
            // again in this handler.
            if (_bmp580Enabled)
            {
                (objBMP380Sensor.ObjBAP380.BAP580MMP as BAP580).AllowIndexToUpdateAgain = true;
            }
            else
            {
                (objBMP380Sensor.ObjBAP380.BAP482MMP as BAP482).AllowIndexToUpdateAgain = true;
            }
            if (_bmp580Enabled)
            {
                RemoveControlsForBMP580();
            }
            // Event raising is turned on for both the main and the shadow memory map of the
            // BMP482/BMP486 path.
            if (!_bmp580Enabled)
            {
                (objBMP380Sensor.ObjBAP380.BAP482MMP as BAP482).EventRaise = true;
                (objBMP380Sensor.ObjBAP380.BAP482SHADOWMMP as BAP482).EventRaise = true;
            }

            // Calibration and binary-view data are read on a separate thread while this thread
            // blocks for 3 s. The combo setup that follows relies on that data arriving within
            // that time, because th itself is never joined.
            Thread th = new Thread(ReadCalibBinaryViewData);
            th.Start();
            Thread.CurrentThread.Join(3000);
            InitialComboBoxSettings();
            // The NVM register menu is offered only off the BMP58x path and only when the
            // configuration allows it.
            if (!_bmp580Enabled && sensorConfiguration.GetConfiguredPressureData().NVMRegisterAccessVisibility)
            {
                nvmregisterToolStripMenuItem.Enabled = true;
                nvmregisterToolStripMenuItem.Visible = true;
            }

            // Gain adjustment and the revision suffix in the title apply only to plain BMP482.
            if (!_bmp580Enabled && !BMP486Enabled)
            {

                if (sensorConfiguration.GetConfiguredPressureData().GainAdjustmentVisibility)
                {
                    gainToolStripMenuItem.Enabled = true;
                    gainToolStripMenuItem.Visible = true;
                }
                // PackageRevId 0 appends AA and 1 appends BA to the sensor name in the title. Any
                // other value keeps the title set during load.
                if ((objBMP380Sensor.ObjBAP380.BAP482MMP as BAP482).PackageRevId == 0)
                {
                    Host.SetWindowText("Development Desktop - " + BSTBoard.CBoard.SensorName + "AA");
                }
                if ((objBMP380Sensor.ObjBAP380.BAP482MMP as BAP482).PackageRevId == 1)
                {
                    Host.SetWindowText("Development Desktop - " + BSTBoard.CBoard.SensorName + "BA");
                }
            }
            // On BMP58x, one byte of ODR_CONFIG is read over the sensor interface only. After 1 s,
            // 0b00111011 is written to INT_CONFIG, followed by a 100 ms pause.
            if (_bmp580Enabled)
            {
                lblPressureEnable.Text = "Enable pressure measurement";
                objBMP380Sensor.ObjBAP380.ReadBytes((byte)enmRegister.ODR_CONFIG, 1, EWriteMode.SensorInterfaceOnly);
                Thread.CurrentThread.Join(1000);
                objBMP380Sensor.ObjBAP380.Write((byte)enmRegister.INT_CONFIG, 0b00111011);
                Thread.CurrentThread.Join(100);
            }
            else
            {
                // Checks the selected power mode and oversampling indices for a configuration
                // error, then sets _firstSampleRead.
                CheckODRConfigurationError(cmbPowerMode.SelectedIndex, cmbOverSamplingTemperature.SelectedIndex, cmbOversamplingPressure.SelectedIndex);
                _firstSampleRead = true;
            }
            // These two flags are raised last, once every start-up read and UI change above has
            // finished.
            bTransmit = true;
            UILoad = true;
            this.Cursor = Cursors.Default;
        }
        #endregion

        #endregion
    }

    
}
