// Stand-in for the vendor's BSTAsics library: the register memory maps of the BMP482/BMP486 and BMP58x sensors
// (128-byte mirrors of the chip with named bit-fields) and their static change events.
using System;
using System.Collections.Generic;
using System.Linq;
using BSTBoard;

namespace BSTAsics
{
    /// <summary>
    /// A 128-byte mirror of the chip's registers. Named fields are bit-fields of its bytes: reading one reads the mirror,
    /// setting one writes its register to the chip (read-modify-write). A live map raises one event per named field
    /// that a chip access changed (every field of the bytes read while AllowIndexToUpdateAgain), then one binary-view
    /// event. A shadow map keeps what the user edits; its indexer raises the field events only while UpdateControl.
    /// </summary>
    public abstract class RegisterMap
    {
        private readonly bool _shadow;
        private readonly (string Name, byte Address, int Shift, int Width, bool Raised)[] _fields;

        protected RegisterMap(bool shadow, (string, byte, int, int, bool)[] fields)
        {
            _shadow = shadow;
            _fields = fields;
        }

        public byte[] MemoryMap { get; } = new byte[128];

        public bool AllowIndexToUpdateAgain { get; set; }

        public bool UpdateControl { get; set; }

        /// <summary>Writes a register to the chip and mirrors it (set by the sensor object that owns the map).</summary>
        internal Action<byte, byte> Writer { get; set; }

        public byte this[byte address]
        {
            get => MemoryMap[address];
            set
            {
                byte old = MemoryMap[address];
                MemoryMap[address] = value;
                OnChanged(address);
                if (UpdateControl)
                {
                    Raise(address, old);
                }
            }
        }

        protected virtual bool Raising => true;

        protected virtual bool Raises(string name) => true;

        protected abstract void OnProperty(string name, byte value);

        protected abstract void OnBinaryView(byte address);

        /// <summary>Called for every byte that changed.</summary>
        protected virtual void OnChanged(byte address)
        {
        }

        protected byte Get(string name)
        {
            var field = Field(name);
            return Bits(MemoryMap[field.Address], field);
        }

        protected bool Flag(string name) => Get(name) != 0;

        /// <summary>Writes the field to the chip (read-modify-write of its register).</summary>
        protected void Set(string name, int value)
        {
            var field = Field(name);
            Writer(field.Address, Merge(CBoard.ReadRegister(field.Address), field, value));
        }

        /// <summary>Changes the field in this map only.</summary>
        protected void Put(string name, int value)
        {
            var field = Field(name);
            this[field.Address] = Merge(MemoryMap[field.Address], field, value);
        }

        /// <summary>Mirrors what the chip holds (or was given) from start on and raises the events.</summary>
        internal void Update(byte start, IList<byte> values)
        {
            bool again = AllowIndexToUpdateAgain;
            List<(byte Address, byte Old)> changed = new List<(byte, byte)>();
            for (int i = 0; i < values.Count; i++)
            {
                byte address = (byte)((start + i) & 0x7F);
                if (again || MemoryMap[address] != values[i])
                {
                    changed.Add((address, MemoryMap[address]));
                    MemoryMap[address] = values[i];
                }
            }
            foreach (var (address, old) in changed)
            {
                OnChanged(address);
                if (!_shadow)
                {
                    Raise(address, again ? (byte?)null : old);
                }
            }
            if (!_shadow && changed.Count > 0 && Raising)
            {
                OnBinaryView(start);
            }
        }

        /// <summary>Raises the fields of a byte that differ from its old value (all of them without one).</summary>
        private void Raise(byte address, byte? old)
        {
            foreach (var field in _fields.Where(f => f.Address == address && f.Raised))
            {
                byte value = Bits(MemoryMap[address], field);
                if (Raising && Raises(field.Name) && (old == null || Bits(old.Value, field) != value))
                {
                    OnProperty(field.Name, value);
                }
            }
        }

        private (string Name, byte Address, int Shift, int Width, bool Raised) Field(string name) => _fields.First(f => f.Name == name);

        private static byte Bits(byte value, (string Name, byte Address, int Shift, int Width, bool Raised) field) =>
            (byte)((value >> field.Shift) & ((1 << field.Width) - 1));

        private static byte Merge(byte current, (string Name, byte Address, int Shift, int Width, bool Raised) field, int value)
        {
            int mask = ((1 << field.Width) - 1) << field.Shift;
            return (byte)((current & ~mask) | ((value << field.Shift) & mask));
        }
    }

    /// <summary>The BMP482/BMP486 map (layout in BSTBoard's chip). Events are raised only while EventRaise is set;
    /// "PrsHighFsEn" only on a BMP486.</summary>
    public class BMP482MMP : RegisterMap
    {
        private static readonly (string, byte, int, int, bool)[] Fields =
        {
            ("PackageRevId", 0x02, 3, 2, false),
            ("NvmRdy", 0x28, 1, 1, false),
            ("NvmErr", 0x28, 2, 1, false),
            ("NvmRowAddress", 0x2B, 0, 6, false),
            ("NvmProgEn", 0x2B, 6, 1, false),
            ("NvmDataLsb", 0x2C, 0, 8, false),
            ("NvmDataMsb", 0x2D, 0, 8, false),
            ("OvsT", 0x36, 0, 3, true),
            ("OvsP", 0x36, 3, 3, true),
            ("CompPEn", 0x36, 6, 1, true),
            ("CompTEn", 0x36, 7, 1, true),
            ("Odr", 0x37, 2, 4, true),
            ("Trig", 0x37, 0, 1, true),
            ("PrsHighFsEn", 0x37, 6, 1, true),
            ("Cmd", 0x7E, 0, 8, true),
        };

        public BMP482MMP(bool shadow) : base(shadow, Fields)
        {
        }

        public delegate void AsicProperty(string prop, byte index);

        public delegate void BinaryViewUpdate(byte index);

        public static event AsicProperty ASICPropertyUpdateEvent;

        public static event BinaryViewUpdate BinaryViewUpdateEvent;

        public bool EventRaise { get; set; }

        public bool BMP486Enabled { get; set; }

        public byte PackageRevId => Get("PackageRevId");

        public bool NvmRdy => Flag("NvmRdy");

        public bool NvmErr => Flag("NvmErr");

        public byte NvmDataLsb => Get("NvmDataLsb");

        public byte NvmDataMsb => Get("NvmDataMsb");

        public byte NvmRowAddress { get => Get("NvmRowAddress"); set => Set("NvmRowAddress", value); }

        public bool NvmProgEn { get => Flag("NvmProgEn"); set => Set("NvmProgEn", value ? 1 : 0); }

        public byte OvsT { get => Get("OvsT"); set => Set("OvsT", value); }

        public byte OvsP { get => Get("OvsP"); set => Set("OvsP", value); }

        public bool CompPEn { get => Flag("CompPEn"); set => Set("CompPEn", value ? 1 : 0); }

        public bool CompTEn { get => Flag("CompTEn"); set => Set("CompTEn", value ? 1 : 0); }

        public byte Odr { get => Get("Odr"); set => Set("Odr", value); }

        public bool Trig { get => Flag("Trig"); set => Set("Trig", value ? 1 : 0); }

        public bool PrsHighFsEn { get => Flag("PrsHighFsEn"); set => Set("PrsHighFsEn", value ? 1 : 0); }

        public byte Cmd { get => Get("Cmd"); set => Set("Cmd", value); }

        protected override bool Raising => EventRaise;

        protected override bool Raises(string name) => name != "PrsHighFsEn" || BMP486Enabled;

        protected override void OnProperty(string name, byte value) => ASICPropertyUpdateEvent?.Invoke(name, value);

        protected override void OnBinaryView(byte address) => BinaryViewUpdateEvent?.Invoke(address);
    }

    /// <summary>The BMP58x map (public register layout; see BSTBoard's chip).</summary>
    public class BMP580MMP : RegisterMap
    {
        private static readonly (string, byte, int, int, bool)[] Fields =
        {
            ("IntMode", 0x14, 0, 1, false),
            ("IntPolarity", 0x14, 1, 1, false),
            ("IntOd", 0x14, 2, 1, false),
            ("IntEnable", 0x14, 3, 1, false),
            ("DrdyDataRegEnable", 0x15, 0, 1, false),
            ("OutofRangePressureEnable", 0x15, 3, 1, false),
            ("NvmRdy", 0x28, 1, 1, false),
            ("NvmErr", 0x28, 2, 1, false),
            ("NvmDataLsb", 0x2C, 0, 8, false),
            ("NvmDataMsb", 0x2D, 0, 8, false),
            ("Osr_t", 0x36, 0, 3, true),
            ("Osr_p", 0x36, 3, 3, true),
            ("Pressure_en", 0x36, 6, 1, true),
            ("Odr", 0x37, 2, 5, true),
            ("Powermode", 0x37, 0, 2, true),
            ("odr_is_valid", 0x38, 7, 1, true),
            ("Cmd", 0x7E, 0, 8, true),
        };

        public BMP580MMP(bool shadow) : base(shadow, Fields)
        {
        }

        public delegate void AsicProperty(string prop, byte index);

        public delegate void BinaryViewUpdate(byte index);

        public static event AsicProperty ASICPropertyUpdateEvent;

        public static event BinaryViewUpdate BinaryViewUpdateEvent;

        public bool NvmRdy => Flag("NvmRdy");

        public bool NvmErr => Flag("NvmErr");

        public byte NvmDataLsb => Get("NvmDataLsb");

        public byte NvmDataMsb => Get("NvmDataMsb");

        /// <summary>0 standby, 1 normal, 2 forced, 3 non-stop.</summary>
        public byte Powermode { get => Get("Powermode"); set => Set("Powermode", value); }

        /// <summary>0 = 240 Hz … 31 = 0.125 Hz.</summary>
        public byte Odr { get => Get("Odr"); set => Set("Odr", value); }

        public byte Osr_p { get => Get("Osr_p"); set => Set("Osr_p", value); }

        public byte Osr_t { get => Get("Osr_t"); set => Set("Osr_t", value); }

        public bool Pressure_en { get => Flag("Pressure_en"); set => Set("Pressure_en", value ? 1 : 0); }

        public byte Cmd { get => Get("Cmd"); set => Set("Cmd", value); }

        protected override void OnProperty(string name, byte value) => ASICPropertyUpdateEvent?.Invoke(name, value);

        protected override void OnBinaryView(byte address) => BinaryViewUpdateEvent?.Invoke(address);
    }
}
