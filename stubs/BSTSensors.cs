// Stand-in for the vendor's BSTSensors library: the sensor object the plug-in talks through (register access with
// live and shadow memory maps), the trim and interface-bound map types, and the decoding of samples into °C and Pa
// with the unit conversions the plug-in shows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using BSTAsics;
using BSTBoard;
using BSTProtocol;

namespace BSTSensors
{
    /// <summary>
    /// Register addresses the plug-in names (layout in BSTBoard's chip).
    /// </summary>
    public enum enmRegister
    {
        BINARY_VIEW1_ADDR_REG = 0x02,
        INT_CONFIG = 0x14,
        PWR_CTRL = 0x37,
        ODR_CONFIG = 0x37,
    }

    public enum PowerMode
    {
        Sleep = 0,
    }

    public enum EPowerMode
    {
        POWERMODE_SLEEP = 0,
        POWERMODE_FORCED = 2,
    }

    public class SensorBMP380
    {
        /// <param name="loadMemoryMap">Read the whole map at once.</param>
        /// <param name="bmp58x">The chip is a BMP58x (its maps mirror the chip; otherwise the BMP482 maps do).</param>
        public SensorBMP380(bool loadMemoryMap, bool bmp58x)
        {
            ObjBAP380 = new BAP380(bmp58x);
            StreamManager = new SensorStreamManager(ObjBAP380.PressureStreaming);
            if (loadMemoryMap)
            {
                ObjBAP380.ReadBytes(0, 128);
            }
        }

        public BAP380 ObjBAP380 { get; }

        public SensorStreamManager StreamManager { get; }

        /// <summary>
        /// The bus in use (the board's active bus).
        /// </summary>
        public ESensorInterface SensorInterface
        {
            get { return CBoard.Interface; }
            set { CBoard.Interface = value; }
        }

        /// <summary>
        /// Drops the samples still queued.
        /// </summary>
        public void dispose()
        {
            Protocol.ProtocolDecoder.StreamingData.M_ClearBuffer();
        }
    }

    /// <summary>
    /// Register access to the sensor. Reads answer a 7-byte header followed by the data; reads and writes are
    /// mirrored into the live and shadow maps of the chip family in use, which raise the change events.
    /// </summary>
    public class BAP380 : IDisposable
    {
        private readonly RegisterMap _live;
        private readonly RegisterMap _shadow;

        public BAP380(bool bmp58x)
        {
            BAP482MMP = new BAP482(false);
            BAP482SHADOWMMP = new BAP482(true);
            BAP580MMP = new BAP580(false);
            BAP580SHADOWMMP = new BAP580(true);
            foreach (RegisterMap map in new RegisterMap[] { BAP482MMP, BAP482SHADOWMMP, BAP580MMP, BAP580SHADOWMMP })
            {
                map.Writer = (address, value) => Write(address, value);
            }
            _live = bmp58x ? (RegisterMap)BAP580MMP : BAP482MMP;
            _shadow = bmp58x ? (RegisterMap)BAP580SHADOWMMP : BAP482SHADOWMMP;
            PressureStreaming = new PressureTemperatureCal(BAP482MMP);
        }

        public BAP482 BAP482MMP { get; }

        public BAP482 BAP482SHADOWMMP { get; }

        public BAP580 BAP580MMP { get; }

        public BAP580 BAP580SHADOWMMP { get; }

        /// <summary>
        /// The last decoded sample.
        /// </summary>
        public PressureTemperatureCal PressureStreaming { get; }

        public ESensorInterface EInterfaceSelection
        {
            get { return CBoard.Interface; }
        }

        public ESensorInterfaceCS ChipSelect { get; set; }

        public MultioIOMASKS ProtocolSelect { get; set; }

        public EONOFF AnalogSwitchState { get; set; }

        public ushort DeviceAddress { get; set; }

        public void Write(byte addr, byte data, EWriteRespone response = EWriteRespone.Direct)
        {
            WriteBlock(addr, new[] { data });
        }

        public byte[] Read(byte addr)
        {
            return ReadBytes(addr, 1);
        }

        public byte[] ReadBytes(byte addr, byte count, EWriteMode mode = EWriteMode.Direct)
        {
            byte[] buffer = new byte[7 + count];
            buffer[0] = 0xAA;
            buffer[1] = (byte)buffer.Length;
            buffer[2] = addr;
            buffer[3] = count;
            for (int i = 0; i < count; i++)
            {
                buffer[7 + i] = CBoard.ReadRegister((byte)(addr + i));
            }
            Mirror(addr, buffer.Skip(7).ToArray());
            return buffer;
        }

        /// <summary>
        /// Writes the shadow map's bytes start..end to the chip.
        /// </summary>
        public void WriteBytes(byte start, byte end, EWriteRespone response = EWriteRespone.Direct)
        {
            WriteBlock(start, _shadow.MemoryMap.Skip(start).Take(end - start + 1).ToArray());
        }

        /// <summary>
        /// Writes a buffer to the chip from start on.
        /// </summary>
        public void WriteBytes(byte start, byte[] data, EWriteRespone response, int page, int offset)
        {
            WriteBlock(start, data.ToArray());
        }

        /// <summary>
        /// Stops the board's streaming.
        /// </summary>
        public void Dispose()
        {
            CBoard.StopStreaming();
        }

        private void WriteBlock(byte start, byte[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                CBoard.WriteRegister((byte)(start + i), values[i]);
            }
            Mirror(start, values);
        }

        private void Mirror(byte start, byte[] values)
        {
            _shadow.Update(start, values);
            _live.Update(start, values);
        }
    }

    /// <summary>
    /// The BMP482/BMP486 map, with the NVM trim rows the plug-in reads for compensation.
    /// </summary>
    public class BAP482 : BMP482MMP
    {
        public BAP482(bool shadow) : base(shadow)
        {
        }

        /// <summary>
        /// NVM row → {LSB, MSB, bit 16}.
        /// </summary>
        public Dictionary<byte, List<byte>> TrimValues { get; } = new Dictionary<byte, List<byte>>();

        /// <summary>
        /// The compensation from the stored trim rows, or null before they are stored.
        /// </summary>
        internal TrimScheme Trim { get; private set; }

        public void StoretheTrimValues()
        {
            Trim = new TrimScheme(row => TrimValues.TryGetValue((byte)row, out List<byte> v) ? v[2] << 16 | v[1] << 8 | v[0] : 0);
        }

        /// <summary>
        /// Also takes the extended-range rows 21 and 22.
        /// </summary>
        public void StoreTrimValuesBMP486()
        {
            StoretheTrimValues();
        }
    }

    /// <summary>
    /// The BMP58x map; the interrupt settings are bindable (shadow edits, INotifyPropertyChanged).
    /// </summary>
    public class BAP580 : BMP580MMP, INotifyPropertyChanged
    {
        private static readonly string[][] Texts =
        {
            new[] { "Level", "Pulse" },
            new[] { "Active low", "Active high" },
            new[] { "Push-pull", "Open-drain" },
            new[] { "Disabled", "Enabled" },
        };

        private static readonly string[] IntFields = { "IntMode", "IntPolarity", "IntOd", "IntEnable" };

        public BAP580(bool shadow) : base(shadow)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Mono's data binding listens to these (not to PropertyChanged); raised with it.
        /// </summary>
        public event EventHandler IntModeChanged;
        public event EventHandler IntPolarityChanged;
        public event EventHandler IntOdChanged;
        public event EventHandler IntEnableChanged;
        public event EventHandler Int_Mode_ValueChanged;
        public event EventHandler Int_Polarity_ValueChanged;
        public event EventHandler Int_Od_ValueChanged;
        public event EventHandler Int_Enable_ValueChanged;
        public event EventHandler DrdyDataRegEnableChanged;
        public event EventHandler OutofRangePressureEnableChanged;

        public decimal IntMode
        {
            get { return Get("IntMode"); }
            set { Put("IntMode", (int)value); }
        }

        public decimal IntPolarity
        {
            get { return Get("IntPolarity"); }
            set { Put("IntPolarity", (int)value); }
        }

        public decimal IntOd
        {
            get { return Get("IntOd"); }
            set { Put("IntOd", (int)value); }
        }

        public decimal IntEnable
        {
            get { return Get("IntEnable"); }
            set { Put("IntEnable", (int)value); }
        }

        public string Int_Mode_Value
        {
            get { return Text(0); }
            set { FromText(0, value); }
        }

        public string Int_Polarity_Value
        {
            get { return Text(1); }
            set { FromText(1, value); }
        }

        public string Int_Od_Value
        {
            get { return Text(2); }
            set { FromText(2, value); }
        }

        public string Int_Enable_Value
        {
            get { return Text(3); }
            set { FromText(3, value); }
        }

        public bool DrdyDataRegEnable
        {
            get { return Flag("DrdyDataRegEnable"); }
            set { Put("DrdyDataRegEnable", value ? 1 : 0); }
        }

        public bool OutofRangePressureEnable
        {
            get { return Flag("OutofRangePressureEnable"); }
            set { Put("OutofRangePressureEnable", value ? 1 : 0); }
        }

        protected override void OnChanged(byte address)
        {
            IEnumerable<string> names = address == 0x14 ? IntFields.Concat(new[] { "Int_Mode_Value", "Int_Polarity_Value", "Int_Od_Value", "Int_Enable_Value" })
                : address == 0x15 ? new[] { "DrdyDataRegEnable", "OutofRangePressureEnable" } : Enumerable.Empty<string>();
            foreach (string name in names)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
                EventHandler changed = typeof(BAP580).GetField(name + "Changed", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this) as EventHandler;
                if (changed != null)
                {
                    changed(this, EventArgs.Empty);
                }
            }
        }

        private string Text(int field)
        {
            return Texts[field][Get(IntFields[field])];
        }

        private void FromText(int field, string text)
        {
            Put(IntFields[field], Array.IndexOf(Texts[field], text) == 1 ? 1 : 0);
        }
    }

    /// <summary>
    /// Decodes samples into PressureStreaming.
    /// </summary>
    public class SensorStreamManager
    {
        private readonly PressureTemperatureCal _sample;

        public SensorStreamManager(PressureTemperatureCal sample)
        {
            _sample = sample;
        }

        /// <param name="sensoridUsed">Index of the first data byte (7 in a read answer, 5 in a streamed packet).</param>
        /// <param name="bmp58x">BMP58x format; otherwise BMP482.</param>
        public void AssignStreamingData(byte[] data, bool streamingEnabled, int sensoridUsed, bool fIFO_HEADER_EN, bool bTriggered, bool bmp58x)
        {
            _sample.Decode(data, sensoridUsed, bmp58x, false);
        }

        /// <param name="pressureRange">0 standard, 1 extended.</param>
        public void AssignStreamingDataBMP486(byte[] data, int startIndex, int pressureRange)
        {
            _sample.Decode(data, startIndex, false, pressureRange != 0);
        }
    }

    /// <summary>
    /// One decoded sample (raw bytes, counts, °C, Pa, interrupt flags) and the unit conversions for display.
    /// </summary>
    public class PressureTemperatureCal
    {
        private const double ONEPASCAL = 0.01;
        private const double ONETORR = 0.0075006;
        private const double ONEPSI = 0.00014504;
        private const double ONEFEET = 3.2808;
        private readonly BAP482 _trim;

        public PressureTemperatureCal(BAP482 trim)
        {
            _trim = trim;
        }

        /// <summary>
        /// Set around a single decode outside streaming.
        /// </summary>
        public bool FirstRead { get; set; }

        /// <summary>
        /// BMP482/486 pressure data are raw counts (on-chip compensation off).
        /// </summary>
        public bool InternalPressureCompensationNeeded { get; set; }

        /// <summary>
        /// BMP482/486 temperature data are raw counts (on-chip compensation off).
        /// </summary>
        public bool TemperatureCompensationNeeded { get; set; }

        public double PressureinPascal { get; private set; }

        public double TemperatureinDegC { get; private set; }

        public int UnCompensatedPressure { get; private set; }

        public int UnCompensatedTemperature { get; private set; }

        public byte TempXLSB { get; private set; }

        public byte TempLSB { get; private set; }

        public byte TempMSB { get; private set; }

        public byte PressureXLSB { get; private set; }

        public byte PressureLSB { get; private set; }

        public byte PressureMSB { get; private set; }

        /// <summary>
        /// INT1 pin, 1 = asserted.
        /// </summary>
        public byte Interrupt1 { get; private set; }

        public bool DataReadyInterrupt { get; private set; }

        public bool FifoFullInterrupt { get; private set; }

        public bool FifoThresholdInterrupt { get; private set; }

        public bool PressureOutOfRangeInterrupt { get; private set; }

        public bool PORInterrupt { get; private set; }

        /// <summary>
        /// 0 °C, 1 °F, 2 K.
        /// </summary>
        public string GetTemperatureForSelectedUnit(double degC, byte unit)
        {
            return (unit == 1 ? degC * 9 / 5 + 32 : unit == 2 ? degC + 273.15 : degC).ToString("F2");
        }

        /// <summary>
        /// 0 m, 1 ft, from the pressure and the sea-level reference in hPa.
        /// </summary>
        public string GetAltitudeForSelectedUnit(double pa, double refSeaLevelhPa, byte unit)
        {
            return AltitudeUnitValue(44330.0 * (1.0 - Math.Pow(pa * ONEPASCAL / refSeaLevelhPa, 0.190294)), unit);
        }

        public string AltitudeUnitValue(double altitudeM, byte unit)
        {
            return (unit == 1 ? altitudeM * ONEFEET : altitudeM).ToString("F2");
        }

        /// <summary>
        /// 0 hPa, 1 mmHg, 2 PSI.
        /// </summary>
        public string GetAbsolutePressureForSelcetedUnit(double pa, byte unit)
        {
            return unit == 1 ? (pa * ONETORR).ToString("F3") : unit == 2 ? (pa * ONEPSI).ToString("F4") : (pa * ONEPASCAL).ToString("F2");
        }

        /// <summary>
        /// The pressure reduced to sea level from the altitude (the reference is not needed then).
        /// </summary>
        public string GetSeaLevelPressureForSelectedUnit(double pa, double refhPa, double altitudeM, byte unit)
        {
            return GetAbsolutePressureForSelcetedUnit(pa / Math.Pow(1.0 - altitudeM / 44330.0, 1 / 0.190294), unit);
        }

        public string SeaLevelPressureUnitValue(float refhPa, byte unit)
        {
            return GetAbsolutePressureForSelcetedUnit(refhPa / ONEPASCAL, unit);
        }

        /// <summary>
        /// Temperature XLSB, LSB, MSB then pressure XLSB, LSB, MSB from start; a status byte and the INT1 byte
        /// may follow (streamed packets).
        /// </summary>
        internal void Decode(byte[] data, int start, bool bmp58x, bool extended)
        {
            TempXLSB = data[start];
            TempLSB = data[start + 1];
            TempMSB = data[start + 2];
            PressureXLSB = data[start + 3];
            PressureLSB = data[start + 4];
            PressureMSB = data[start + 5];
            UnCompensatedTemperature = TempMSB << 16 | TempLSB << 8 | TempXLSB;
            UnCompensatedPressure = PressureMSB << 16 | PressureLSB << 8 | PressureXLSB;
            TrimScheme trim = _trim.Trim;
            if (bmp58x || !TemperatureCompensationNeeded)
            {
                TemperatureinDegC = ((UnCompensatedTemperature ^ 0x800000) - 0x800000) / 65536.0;
            }
            else if (trim != null)
            {
                TemperatureinDegC = trim.Temperature(UnCompensatedTemperature);
            }
            else
            {
                TemperatureinDegC = 0;
            }
            if (bmp58x || !InternalPressureCompensationNeeded)
            {
                PressureinPascal = UnCompensatedPressure / (extended ? 16.0 : 64.0);
            }
            else if (trim != null)
            {
                PressureinPascal = trim.Pressure(UnCompensatedPressure, TemperatureinDegC, extended);
            }
            else
            {
                PressureinPascal = 0;
            }
            byte status = data.Length > start + 6 ? data[start + 6] : (byte)0;
            DataReadyInterrupt = (status & 0x01) != 0;
            FifoFullInterrupt = (status & 0x02) != 0;
            FifoThresholdInterrupt = (status & 0x04) != 0;
            PressureOutOfRangeInterrupt = (status & 0x08) != 0;
            PORInterrupt = (status & 0x10) != 0;
            Interrupt1 = data.Length > start + 7 ? data[start + 7] : (byte)0;
        }
    }
}
