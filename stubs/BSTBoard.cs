// Stand-in for the board vendor's BSTBoard library: the evaluation board (supplies, active bus, streaming timer) with
// one simulated pressure sensor behind it (BMP482 / BMP486 / BMP58x / BMP585) that measures the ambient values.
using System;
using System.Collections.Generic;
using System.Threading;
using BSTProtocol;

namespace BSTBoard
{
    public static class CBoard
    {
        private static readonly object Sync = new object();
        private static SimChip _chip;
        private static Timer _timer;
        private static byte _sequence;
        private static bool _vddOn;
        private static bool _vddioOn;
        private static ushort _vdd = 3300;
        private static ushort _vddio = 1800;

        static CBoard()
        {
            Connect("BMP482", 101325, 25);
        }

        /// <summary>
        /// "BMP58x"/"BMP585" for those chips, "BMP482" for BMP482 and BMP486 (the plug-in sets "BMP486" itself).
        /// </summary>
        public static string SensorName { get; set; }

        /// <summary>
        /// Pressure the sensor measures, Pa.
        /// </summary>
        public static double AmbientPressure { get; set; }

        /// <summary>
        /// Temperature the sensor measures, °C.
        /// </summary>
        public static double AmbientTemperature { get; set; }

        /// <summary>
        /// The bus the board talks to the sensor on.
        /// </summary>
        public static ESensorInterface Interface { get; set; }

        public static ushort VDDValue
        {
            get { return _vddOn ? _vdd : (ushort)0; }
        }

        public static ushort VDDIOValue
        {
            get { return _vddioOn ? _vddio : (ushort)0; }
        }

        public static ushort VDDMaxValue { get; set; }

        public static ushort VDDMinValue { get; set; }

        public static ushort VDDIOMaxValue { get; set; }

        public static ushort VDDIOMinValue { get; set; }

        /// <summary>
        /// The chip's 64 NVM rows.
        /// </summary>
        public static ushort[] Nvm
        {
            get { return _chip.Nvm; }
        }

        /// <summary>
        /// Puts a fresh chip ("BMP482", "BMP486", "BMP58x" or "BMP585") on the powered board.
        /// </summary>
        public static void Connect(string chip, double pressurePa, double temperatureC)
        {
            StopStreaming();
            lock (Sync)
            {
                _chip = new SimChip(chip);
            }
            SensorName = chip == "BMP486" ? "BMP482" : chip;
            AmbientPressure = pressurePa;
            AmbientTemperature = temperatureC;
            _vddOn = _vddioOn = true;
        }

        /// <summary>
        /// Switches the supplies (values kept within the board limits once they are set); a supply switched off
        /// resets the chip.
        /// </summary>
        public static void SetVDDVDDIO(bool vddOn, ushort vdd, bool vddioOn, ushort vddio)
        {
            _vdd = Limit(vdd, VDDMinValue, VDDMaxValue);
            _vddio = Limit(vddio, VDDIOMinValue, VDDIOMaxValue);
            _vddOn = vddOn;
            _vddioOn = vddioOn;
            if (!vddOn || !vddioOn)
            {
                lock (Sync)
                {
                    _chip.Reset();
                }
            }
        }

        public static byte ReadRegister(byte addr)
        {
            lock (Sync)
            {
                return _chip.Read(addr);
            }
        }

        public static void WriteRegister(byte addr, byte value)
        {
            lock (Sync)
            {
                _chip.Write(addr, value);
            }
        }

        /// <summary>
        /// Every sampling period, queues a packet: header, [4] = 134, then from [5] the data block, the status
        /// block and one byte per interrupt pin (1 = asserted). SPI's dummy bytes are dropped.
        /// </summary>
        internal static void StartStreaming(SSensorStreamingSetting setting)
        {
            StopStreaming();
            double ms = setting.SamplingTimeUnits == ESamplingTimeUnit.US ? setting.SamplingTime / 1000 : setting.SamplingTime;
            int period = Math.Max(1, (int)Math.Round(ms));
            _timer = new Timer(state => Protocol.ProtocolDecoder.StreamingData.Add(Sample(setting)), null, period, period);
        }

        internal static void StopStreaming()
        {
            if (_timer != null)
            {
                _timer.Dispose();
            }
            _timer = null;
        }

        private static byte[] Sample(SSensorStreamingSetting setting)
        {
            SSensorDetails details = setting.SensorDetails;
            int dummy = setting.SensorInterface is ESensorInterfaceCS ? 1 : 0;
            List<byte> packet = new List<byte> { 0xAA, 0, setting.SensorID, _sequence++, 134 };
            lock (Sync)
            {
                for (int i = 0; i < details.AccelCount - dummy; i++)
                {
                    packet.Add(_chip.Read((byte)(details.AccelAddress + i)));
                }
                for (int i = 0; i < details.StatusRegisterCount - dummy; i++)
                {
                    packet.Add(_chip.Read((byte)(details.StatusRegisterAddress + i)));
                }
                for (int i = 0; i < details.NoofInterrupts; i++)
                {
                    packet.Add(i == 0 ? _chip.Int1 : (byte)0);
                }
            }
            packet[1] = (byte)packet.Count;
            return packet.ToArray();
        }

        private static ushort Limit(ushort value, ushort min, ushort max)
        {
            return max == 0 ? value : Math.Min(Math.Max(value, min), max);
        }
    }

    /// <summary>
    /// The uncompensated-count scheme of BMP482/BMP486, from the 17-bit trim values of NVM rows 7-11 (and 21-22 for the
    /// BMP486 extended range): raw T = 64·v7 + T·v8/8; raw P = pOff + P·pGain/1024 + (T - 25)·(v11 - 65536)/16 with
    /// pOff, pGain = v9, v10 (standard range) or v22, v21 (extended range). The chip uses it forwards, the sensor
    /// library backwards.
    /// </summary>
    internal sealed class TrimScheme
    {
        private readonly double _tOffset;
        private readonly double _tGain;
        private readonly double _pTc;
        private readonly double[] _pOffset;
        private readonly double[] _pGain;

        public TrimScheme(Func<int, int> row)
        {
            _tOffset = row(7) * 64.0;
            _tGain = row(8) / 8.0;
            _pOffset = new double[] { row(9), row(22) };
            _pGain = new[] { row(10) / 1024.0, row(21) / 1024.0 };
            _pTc = (row(11) - 65536) / 16.0;
        }

        public int RawTemperature(double degC)
        {
            return (int)Math.Round(_tOffset + degC * _tGain);
        }

        public double Temperature(int raw)
        {
            return (raw - _tOffset) / _tGain;
        }

        public int RawPressure(double pa, double degC, bool extended)
        {
            return (int)Math.Round(_pOffset[extended ? 1 : 0] + pa * _pGain[extended ? 1 : 0] + (degC - 25) * _pTc);
        }

        public double Pressure(int raw, double degC, bool extended)
        {
            return (raw - _pOffset[extended ? 1 : 0] - (degC - 25) * _pTc) / _pGain[extended ? 1 : 0];
        }
    }

    /// <summary>
    /// The simulated sensor: 128 registers, 64 NVM rows. Shared by all chips: 0x01 chip id, 0x14 INT_CONFIG (mode,
    /// polarity, open drain, enable in bits 0-3), 0x15 INT_SOURCE (bit 0 data ready, bit 3 out of range), 0x1D-0x22
    /// temperature then pressure data (XLSB, LSB, MSB), 0x27 INT_STATUS (bit 0 data ready, 3 out of range, 4 POR;
    /// read clears POR), 0x28 STATUS (bit 1 nvm_rdy, bit 2 nvm_err), 0x2B NVM_ADDR (bits 0-5 row, bit 6 prog_en),
    /// 0x2C/0x2D NVM data, 0x32-0x35 out-of-range threshold (17 bits, Pa) and window (Pa), 0x7E CMD, 0x7F page.
    /// BMP58x: 0x36 OSR_CONFIG (osr_t 0-2, osr_p 3-5, press_en 6), 0x37 ODR_CONFIG (pwr_mode 0-1, odr 2-6), 0x38
    /// OSR_EFF (odr_is_valid bit 7). BMP482/486: 0x02 package id (major revision bits 0-2, revision bits 3-4),
    /// 0x0B gain trim on the extended page, 0x36 (OvsT 0-2, OvsP 3-5, CompPEn 6, CompTEn 7), 0x37 (Trig 0, Odr 2-5,
    /// PrsHighFsEn 6).
    /// </summary>
    internal sealed class SimChip
    {
        private static readonly double[] OdrHz =
        {
            240, 218.537, 199.111, 179.2, 160, 149.333, 140, 129.855, 120, 110.164, 100.299, 89.6, 80, 70, 60, 50.056,
            45.025, 40, 35, 30, 25.005, 20, 15, 10, 5, 4, 3, 2, 1, 0.5, 0.25, 0.125,
        };

        public readonly ushort[] Nvm = new ushort[64];
        private readonly bool _bmp58x;
        private readonly bool _bmp486;
        private readonly byte _chipId;
        private readonly byte[] _regs = new byte[128];
        private byte _gain;
        private byte _lastCmd;
        private int _unlock;
        private bool _pageOpen;
        private bool _nvmErr;
        private bool _por;

        public SimChip(string name)
        {
            _bmp58x = name.StartsWith("BMP58", StringComparison.Ordinal);
            _bmp486 = name == "BMP486";
            _chipId = (byte)(name == "BMP585" ? 0x51 : _bmp58x ? 0x50 : 0x48);
            int seed = name[4] * 7 + name[5];
            for (int row = 0; row < Nvm.Length; row++)
            {
                Nvm[row] = (ushort)((row * 0x3B5 + seed * 0x1F3) * 0x9E37 >> 5);
            }
            if (_bmp58x)
            {
                Nvm[35] = (ushort)(0x4C00 + seed);
                Nvm[36] = (ushort)(0x91A7 ^ seed);
                Nvm[37] = 0x2E58;
                Nvm[38] = (ushort)(0x0017 + seed);
            }
            else
            {
                int[] trim = { 107187 + seed, 96000, 50000 + 3 * seed, 69632, 68736, 91234, 12000, 77777, 130001, 4095, 65536, 100, 88888, 24680 };
                int extra = 0;
                for (int i = 0; i < trim.Length; i++)
                {
                    Nvm[7 + i] = (ushort)trim[i];
                    extra |= (trim[i] >> 16) << i;
                }
                Nvm[21] = 20480;
                Nvm[22] = 30000;
                Nvm[23] = (ushort)extra;
                Nvm[25] = (ushort)(0x1C0B + seed);
                Nvm[26] = (ushort)(0x5E93 ^ seed);
                Nvm[27] = (ushort)(0x0C41 + seed);
                Nvm[31] = Crc(_bmp486 ? 30 : 27);
            }
            Reset();
        }

        /// <summary>
        /// INT1 pin: 1 while the interrupt is enabled and a status flag is set.
        /// </summary>
        public byte Int1
        {
            get { return (byte)((_regs[0x14] & 0x08) != 0 && Flags() != 0 ? 1 : 0); }
        }

        public void Reset()
        {
            Array.Clear(_regs, 0, _regs.Length);
            _regs[0x01] = _chipId;
            _regs[0x02] = (byte)(_bmp58x ? 0x32 : _bmp486 ? 0x04 : 0x02);
            _regs[0x14] = 0x30;
            _regs[0x15] = 0x01;
            _regs[0x32] = 0xCD;
            _regs[0x33] = 0x8B;
            _regs[0x34] = 0xFF;
            _regs[0x35] = 0x01;
            _regs[0x36] = (byte)(_bmp58x ? 0x48 : 0xC8);
            _regs[0x37] = (byte)(_bmp58x ? 0x70 : 0x00);
            _gain = 0x3F;
            _lastCmd = 0;
            _unlock = 0;
            _pageOpen = _nvmErr = false;
            _por = true;
        }

        public byte Read(byte addr)
        {
            addr &= 0x7F;
            if (addr >= 0x1D && addr <= 0x22)
            {
                return (byte)(Raw(addr >= 0x20) >> (8 * ((addr - 0x1D) % 3)));
            }
            switch (addr)
            {
                case 0x0B:
                    return _pageOpen ? _gain : _regs[addr];
                case 0x27:
                    byte flags = Flags();
                    _por = false;
                    return flags;
                case 0x28:
                    return (byte)(0x03 | (_nvmErr ? 0x04 : 0));
                case 0x38:
                    return _bmp58x ? OsrEff() : _regs[addr];
                case 0x7E:
                    return 0;
                default:
                    return _regs[addr];
            }
        }

        public void Write(byte addr, byte value)
        {
            addr &= 0x7F;
            if (addr == 0x7E)
            {
                Command(value);
            }
            else if (addr == 0x0B && _pageOpen)
            {
                _gain = (byte)(value & 0x3F);
            }
            else if (addr == 0x7F || addr == 0x14 || addr == 0x15 || addr == 0x16 || addr == 0x18 || (addr >= 0x2B && addr <= 0x2D) || (addr >= 0x30 && addr <= 0x37))
            {
                _regs[addr] = value;
                if (addr == 0x7F)
                {
                    _pageOpen = !_bmp58x && value == 0x90 && _unlock == 3;
                    _unlock = 0;
                }
            }
        }

        private void Command(byte cmd)
        {
            int row = _regs[0x2B] & 0x3F;
            if (cmd == 0xB6)
            {
                Reset();
                return;
            }
            if (cmd == 0xA5 && _lastCmd == 0x5D)
            {
                _regs[0x2C] = (byte)Nvm[row];
                _regs[0x2D] = (byte)(Nvm[row] >> 8);
                _nvmErr = false;
            }
            else if (cmd == 0xA0 && _lastCmd == 0x5D)
            {
                _nvmErr = (_regs[0x2B] & 0x40) == 0;
                if (!_nvmErr)
                {
                    Nvm[row] = (ushort)(_regs[0x2C] | _regs[0x2D] << 8);
                }
            }
            _unlock = cmd == 0x37 ? 1 : cmd == 0x9A && _unlock == 1 ? 2 : cmd == 0xC0 && _unlock == 2 ? 3 : 0;
            _lastCmd = cmd;
        }

        /// <summary>
        /// The data register value: BMP58x and compensated BMP482/486 output 1/65536 °C and 1/64 Pa (1/16 Pa
        /// in the BMP486 extended range, saturating); uncompensated output follows the trim scheme; pressure off (BMP58x)
        /// reads 0.
        /// </summary>
        private int Raw(bool pressure)
        {
            double t = CBoard.AmbientTemperature;
            double p = CBoard.AmbientPressure;
            bool on = (_regs[0x36] & (pressure ? 0x40 : 0x80)) != 0;
            if (!pressure && (_bmp58x || on))
            {
                return (int)Math.Round(t * 65536);
            }
            bool extended = _bmp486 && (_regs[0x37] & 0x40) != 0;
            if (_bmp58x || on)
            {
                return on ? (int)Math.Min(Math.Round(p * (extended ? 16 : 64)), 0xFFFFFF) : 0;
            }
            TrimScheme trim = new TrimScheme(Row17);
            return pressure ? trim.RawPressure(p, t, extended) : trim.RawTemperature(t);
        }

        /// <summary>
        /// Trim value of a row: rows 7-20 take bit 16 from row 23 (bit row - 7).
        /// </summary>
        private int Row17(int row)
        {
            return row >= 7 && row <= 20 ? Nvm[row] | ((Nvm[23] >> (row - 7)) & 1) << 16 : Nvm[row];
        }

        private byte Flags()
        {
            bool measuring = (_regs[0x37] & (_bmp58x ? 0x03 : 0x01)) != 0;
            int threshold = _regs[0x32] | _regs[0x33] << 8 | (_regs[0x35] & 1) << 16;
            bool outOfRange = Math.Abs(CBoard.AmbientPressure - threshold) > _regs[0x34];
            return (byte)((measuring && (_regs[0x15] & 0x01) != 0 ? 0x01 : 0) | (outOfRange && (_regs[0x15] & 0x08) != 0 ? 0x08 : 0) | (_por ? 0x10 : 0));
        }

        /// <summary>
        /// OSR_EFF: the oversampling in use; odr_is_valid when one measurement (1 ms + 0.5 ms per temperature
        /// sample + 0.5 ms per pressure sample) fits the ODR period.
        /// </summary>
        private byte OsrEff()
        {
            int osrT = _regs[0x36] & 7;
            int osrP = (_regs[0x36] >> 3) & 7;
            double measureMs = 1 + 0.5 * (1 << osrT) + ((_regs[0x36] & 0x40) != 0 ? 0.5 * (1 << osrP) : 0);
            bool valid = measureMs <= 1000 / OdrHz[(_regs[0x37] >> 2) & 0x1F];
            return (byte)(osrT | osrP << 3 | (valid ? 0x80 : 0));
        }

        /// <summary>
        /// CRC-16 (poly 0x1021, start 0xFFFF, MSB first) over rows 0..lastRow, LSB then MSB.
        /// </summary>
        private ushort Crc(int lastRow)
        {
            ushort crc = 0xFFFF;
            for (int row = 0; row <= lastRow; row++)
            {
                foreach (byte b in new[] { (byte)Nvm[row], (byte)(Nvm[row] >> 8) })
                {
                    crc ^= (ushort)(b << 8);
                    for (int bit = 0; bit < 8; bit++)
                    {
                        crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
                    }
                }
            }
            return crc;
        }
    }
}
