// Stand-in for the vendor's XML configuration library: reads the sensor configuration file (src/BMP482.xml) with System.Xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Syncfusion.Windows.Forms.Tools;

namespace XMLConfigLib
{
    /// <summary>
    /// The configuration of one sensor view: communication, board power, ASIC data and UI panels. A file that cannot be
    /// read leaves defaults behind and makes PopulateUIConfiguration throw, where the view reports a broken file.
    /// </summary>
    public class ReadConfiguredData
    {
        private readonly List<AsicConfiguredData> _asics = new List<AsicConfiguredData>();
        private readonly List<KeyValuePair<string, string>> _panels = new List<KeyValuePair<string, string>>();
        private readonly Exception _error;
        private CommunicationSetting _communication;
        private PowerDetails _power;
        private bool _i2cActive;

        public ReadConfiguredData(string xmlFileName)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(xmlFileName);
                Read(document.DocumentElement);
            }
            catch (Exception ex)
            {
                _error = ex;
            }
        }

        public List<AsicConfiguredData> GetAsicConfiguredDataList()
        {
            return _asics;
        }

        /// <summary>
        /// The first ASIC entry; an empty one when the file could not be read.
        /// </summary>
        public AsicConfiguredData GetConfiguredPressureData()
        {
            AsicConfiguredData asic = _asics.FirstOrDefault();
            if (asic == null)
            {
                asic = new AsicConfiguredData();
            }
            return asic;
        }

        public CommunicationSetting GetCommSettings()
        {
            return _communication;
        }

        public PowerDetails GetBoardPowerDetails()
        {
            return _power;
        }

        public bool IsI2CActive()
        {
            return _i2cActive;
        }

        /// <summary>
        /// Names and shows the Panels menu items the file lists (by item name); an unknown name is an error.
        /// </summary>
        public void PopulateUIConfiguration(DockingManager dockingManager, ToolStripMenuItem panelsMenu)
        {
            if (_error != null)
            {
                throw new XmlException("Cannot read the sensor configuration: " + _error.Message, _error);
            }
            foreach (KeyValuePair<string, string> panel in _panels)
            {
                ToolStripItem item = panelsMenu.DropDownItems[panel.Key];
                if (item == null)
                {
                    throw new XmlException("Unknown panel item " + panel.Key);
                }
                item.Text = panel.Value;
                item.Visible = true;
            }
        }

        private void Read(XmlElement root)
        {
            XmlElement communication = Child(root, "Communication");
            XmlElement i2c = Child(communication, "I2C");
            XmlElement spi = Child(communication, "SPI");
            _i2cActive = Attr(communication, "Interface") == "I2C";
            _communication = new CommunicationSetting
            {
                I2CSettings = new I2CSettings { SelectedI2CSpeed = Attr(i2c, "Speed") },
                SPISettings = new SPISettings { SelectedSPILength = Attr(spi, "Length"), SelectedSPICSpeed = Attr(spi, "Speed"), SelectedSPIMode = Attr(spi, "Mode") },
            };

            XmlElement power = Child(root, "BoardPower");
            _power = new PowerDetails
            {
                BoardVDD = Millivolts(power, "VDD"),
                BoardVDDIO = Millivolts(power, "VDDIO"),
                BoardVDDMIN = Millivolts(power, "VDDMin"),
                BoardVDDMAX = Millivolts(power, "VDDMax"),
                BoardVDDIOMIN = Millivolts(power, "VDDIOMin"),
                BoardVDDIOMAX = Millivolts(power, "VDDIOMax"),
            };

            foreach (XmlElement asic in root.SelectNodes("Asic"))
            {
                _asics.Add(new AsicConfiguredData
                {
                    RegAccessMinRange = Convert.ToByte(Attr(asic, "RegAccessMin"), CultureInfo.InvariantCulture),
                    RegAccessMaxRange = Convert.ToByte(Attr(asic, "RegAccessMax"), CultureInfo.InvariantCulture),
                    ExportRegVisibility = Flag(asic, "ExportRegVisibility"),
                    SensorInfoVisibility = Flag(asic, "SensorInfoVisibility"),
                    CRCVisbility = Flag(asic, "CRCVisibility"),
                    NVMRegisterAccessVisibility = Flag(asic, "NVMRegisterAccessVisibility"),
                    GainAdjustmentVisibility = Flag(asic, "GainAdjustmentVisibility"),
                    objI2CDetails = new I2CDetails { LoadAddress = Attr(Child(asic, "I2C"), "LoadAddress") },
                    SPIConfigList = asic.SelectNodes("SPI").Cast<XmlElement>().Select(s => new SPIConfig
                    {
                        ChipSelect = s.SelectNodes("ChipSelect").Cast<XmlElement>().Select(cs => new ChipSelectConfig
                        {
                            PinType = Attr(cs, "PinType"),
                            MultiIOPinNo = Convert.ToByte(Attr(cs, "PinNo"), CultureInfo.InvariantCulture),
                            MultiIOPinstate = Flag(cs, "PinState"),
                        }).ToList(),
                    }).ToList(),
                });
            }

            foreach (XmlElement panel in Child(root, "Panels").SelectNodes("Panel"))
            {
                _panels.Add(new KeyValuePair<string, string>(Attr(panel, "Item"), Attr(panel, "Text")));
            }
        }

        private static XmlElement Child(XmlElement parent, string name)
        {
            XmlElement child = parent[name];
            if (child == null)
            {
                throw new XmlException("Missing element " + name + " in " + parent.Name);
            }
            return child;
        }

        private static string Attr(XmlElement element, string name)
        {
            if (!element.HasAttribute(name))
            {
                throw new XmlException("Missing attribute " + name + " of " + element.Name);
            }
            return element.GetAttribute(name);
        }

        private static bool Flag(XmlElement element, string name)
        {
            return XmlConvert.ToBoolean(Attr(element, name));
        }

        private static ushort Millivolts(XmlElement element, string name)
        {
            return Convert.ToUInt16(Attr(element, name), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The configuration reader of the pressure sensors.
    /// </summary>
    public class ReadPressureSensorConfig : ReadConfiguredData
    {
        public ReadPressureSensorConfig(string xmlFileName) : base(xmlFileName)
        {
        }
    }

    /// <summary>
    /// One ASIC entry: register-access range, visibility flags and its bus wiring.
    /// </summary>
    public class AsicConfiguredData
    {
        public byte RegAccessMinRange { get; set; }

        public byte RegAccessMaxRange { get; set; }

        public bool ExportRegVisibility { get; set; }

        public bool SensorInfoVisibility { get; set; }

        public bool CRCVisbility { get; set; }

        public bool NVMRegisterAccessVisibility { get; set; }

        public bool GainAdjustmentVisibility { get; set; }

        public List<SPIConfig> SPIConfigList { get; set; } = new List<SPIConfig>();

        public I2CDetails objI2CDetails { get; set; }
    }

    public class SPIConfig
    {
        public List<ChipSelectConfig> ChipSelect { get; set; }
    }

    /// <summary>
    /// The chip-select pin: its type, multi-IO pin number and the analog switch state.
    /// </summary>
    public class ChipSelectConfig
    {
        public string PinType { get; set; }

        public byte MultiIOPinNo { get; set; }

        public bool MultiIOPinstate { get; set; }
    }

    public class I2CDetails
    {
        /// <summary>
        /// The I2C device address as hex text, e.g. "76".
        /// </summary>
        public string LoadAddress { get; set; }
    }

    public class CommunicationSetting
    {
        public SPISettings SPISettings { get; set; }

        public I2CSettings I2CSettings { get; set; }
    }

    /// <summary>
    /// SPI settings as decimal text of the BSTProtocol enums.
    /// </summary>
    public class SPISettings
    {
        public string SelectedSPILength { get; set; }

        public string SelectedSPICSpeed { get; set; }

        public string SelectedSPIMode { get; set; }
    }

    public class I2CSettings
    {
        public string SelectedI2CSpeed { get; set; }
    }

    /// <summary>
    /// Board supply limits and values in mV.
    /// </summary>
    public class PowerDetails
    {
        public ushort BoardVDD { get; set; }

        public ushort BoardVDDIO { get; set; }

        public ushort BoardVDDMIN { get; set; }

        public ushort BoardVDDMAX { get; set; }

        public ushort BoardVDDIOMIN { get; set; }

        public ushort BoardVDDIOMAX { get; set; }
    }
}
