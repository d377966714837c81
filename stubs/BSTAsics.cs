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
        private readonly BitField[] _fields;

        protected RegisterMap(bool shadow, BitField[] fields)
        {
            _shadow = shadow;
            _fields = fields;
        }

        public byte[] MemoryMap { get; } = new byte[128];

        public bool AllowIndexToUpdateAgain { get; set; }

        public bool UpdateControl { get; set; }

        /// <summary>
        /// Writes a register to the chip and mirrors it (set by the sensor object that owns the map).
        /// </summary>
        internal Action<byte, byte> Writer { get; set; }

        public byte this[byte address]
        {
            get
            {
                return MemoryMap[address];
            }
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

        protected virtual bool Raising
        {
            get { return true; }
        }

        protected virtual bool Raises(string name)
        {
            return true;
        }

        protected abstract void OnProperty(string name, byte value);

        protected abstract void OnBinaryView(byte address);

        /// <summary>
        /// Called for every byte that changed.
        /// </summary>
        protected virtual void OnChanged(byte address)
        {
        }

        protected byte Get(string name)
        {
            var field = Field(name);
            return Bits(MemoryMap[field.Address], field);
        }

        protected bool Flag(string name)
        {
            return Get(name) != 0;
        }

        /// <summary>
        /// Writes the field to the chip (read-modify-write of its register).
        /// </summary>
        protected void Set(string name, int value)
        {
            var field = Field(name);
            Writer(field.Address, Merge(CBoard.ReadRegister(field.Address), field, value));
        }

        /// <summary>
        /// Changes the field in this map only.
        /// </summary>
        protected void Put(string name, int value)
        {
            var field = Field(name);
            this[field.Address] = Merge(MemoryMap[field.Address], field, value);
        }

        /// <summary>
        /// Mirrors what the chip holds (or was given) from start on and raises the events.
        /// </summary>
        internal void Update(byte start, IList<byte> values)
        {
            bool again = AllowIndexToUpdateAgain;
            List<ChangedByte> changed = new List<ChangedByte>();
            for (int i = 0; i < values.Count; i++)
            {
                byte address = (byte)((start + i) & 0x7F);
                if (again || MemoryMap[address] != values[i])
                {
                    changed.Add(new ChangedByte(address, MemoryMap[address]));
                    MemoryMap[address] = values[i];
                }
            }
            foreach (ChangedByte change in changed)
            {
                OnChanged(change.Address);
                if (!_shadow)
                {
                    Raise(change.Address, again ? (byte?)null : change.Old);
                }
            }
            if (!_shadow && changed.Count > 0 && Raising)
            {
                OnBinaryView(start);
            }
        }

        /// <summary>
        /// Raises the fields of a byte that differ from its old value (all of them without one).
        /// </summary>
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

        private BitField Field(string name)
        {
            return _fields.First(f => f.Name == name);
        }

        private static byte Bits(byte value, BitField field)
        {
            return (byte)((value >> field.Shift) & ((1 << field.Width) - 1));
        }

        private static byte Merge(byte current, BitField field, int value)
        {
            int mask = ((1 << field.Width) - 1) << field.Shift;
            return (byte)((current & ~mask) | ((value << field.Shift) & mask));
        }

        /// <summary>
        /// A named bit-field: Width bits from bit Shift of the register at Address; Raised when it has a change event.
        /// </summary>
        protected sealed class BitField
        {
            public readonly string Name;
            public readonly byte Address;
            public readonly int Shift;
            public readonly int Width;
            public readonly bool Raised;

            public BitField(string name, byte address, int shift, int width, bool raised)
            {
                Name = name;
                Address = address;
                Shift = shift;
                Width = width;
                Raised = raised;
            }
        }

        /// <summary>
        /// A byte that an update changed, with its value before.
        /// </summary>
        private sealed class ChangedByte
        {
            public readonly byte Address;
            public readonly byte Old;

            public ChangedByte(byte address, byte old)
            {
                Address = address;
                Old = old;
            }
        }
    }

    /// <summary>
    /// The BMP482/BMP486 map (layout in BSTBoard's chip). Events are raised only while EventRaise is set;
    /// "PrsHighFsEn" only on a BMP486.
    /// </summary>
    public class BMP482MMP : RegisterMap
    {
        private static readonly BitField[] Fields =
        {
            new BitField("PackageRevId", 0x02, 3, 2, false),
            new BitField("NvmRdy", 0x28, 1, 1, false),
            new BitField("NvmErr", 0x28, 2, 1, false),
            new BitField("NvmRowAddress", 0x2B, 0, 6, false),
            new BitField("NvmProgEn", 0x2B, 6, 1, false),
            new BitField("NvmDataLsb", 0x2C, 0, 8, false),
            new BitField("NvmDataMsb", 0x2D, 0, 8, false),
            new BitField("OvsT", 0x36, 0, 3, true),
            new BitField("OvsP", 0x36, 3, 3, true),
            new BitField("CompPEn", 0x36, 6, 1, true),
            new BitField("CompTEn", 0x36, 7, 1, true),
            new BitField("Odr", 0x37, 2, 4, true),
            new BitField("Trig", 0x37, 0, 1, true),
            new BitField("PrsHighFsEn", 0x37, 6, 1, true),
            new BitField("Cmd", 0x7E, 0, 8, true),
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

        public byte PackageRevId
        {
            get { return Get("PackageRevId"); }
        }

        public bool NvmRdy
        {
            get { return Flag("NvmRdy"); }
        }

        public bool NvmErr
        {
            get { return Flag("NvmErr"); }
        }

        public byte NvmDataLsb
        {
            get { return Get("NvmDataLsb"); }
        }

        public byte NvmDataMsb
        {
            get { return Get("NvmDataMsb"); }
        }

        public byte NvmRowAddress
        {
            get { return Get("NvmRowAddress"); }
            set { Set("NvmRowAddress", value); }
        }

        public bool NvmProgEn
        {
            get { return Flag("NvmProgEn"); }
            set { Set("NvmProgEn", value ? 1 : 0); }
        }

        public byte OvsT
        {
            get { return Get("OvsT"); }
            set { Set("OvsT", value); }
        }

        public byte OvsP
        {
            get { return Get("OvsP"); }
            set { Set("OvsP", value); }
        }

        public bool CompPEn
        {
            get { return Flag("CompPEn"); }
            set { Set("CompPEn", value ? 1 : 0); }
        }

        public bool CompTEn
        {
            get { return Flag("CompTEn"); }
            set { Set("CompTEn", value ? 1 : 0); }
        }

        public byte Odr
        {
            get { return Get("Odr"); }
            set { Set("Odr", value); }
        }

        public bool Trig
        {
            get { return Flag("Trig"); }
            set { Set("Trig", value ? 1 : 0); }
        }

        public bool PrsHighFsEn
        {
            get { return Flag("PrsHighFsEn"); }
            set { Set("PrsHighFsEn", value ? 1 : 0); }
        }

        public byte Cmd
        {
            get { return Get("Cmd"); }
            set { Set("Cmd", value); }
        }

        protected override bool Raising
        {
            get { return EventRaise; }
        }

        protected override bool Raises(string name)
        {
            return name != "PrsHighFsEn" || BMP486Enabled;
        }

        protected override void OnProperty(string name, byte value)
        {
            if (ASICPropertyUpdateEvent != null)
            {
                ASICPropertyUpdateEvent(name, value);
            }
        }

        protected override void OnBinaryView(byte address)
        {
            if (BinaryViewUpdateEvent != null)
            {
                BinaryViewUpdateEvent(address);
            }
        }
    }

    /// <summary>
    /// The BMP58x map (public register layout; see BSTBoard's chip).
    /// </summary>
    public class BMP580MMP : RegisterMap
    {
        private static readonly BitField[] Fields =
        {
            new BitField("IntMode", 0x14, 0, 1, false),
            new BitField("IntPolarity", 0x14, 1, 1, false),
            new BitField("IntOd", 0x14, 2, 1, false),
            new BitField("IntEnable", 0x14, 3, 1, false),
            new BitField("DrdyDataRegEnable", 0x15, 0, 1, false),
            new BitField("OutofRangePressureEnable", 0x15, 3, 1, false),
            new BitField("NvmRdy", 0x28, 1, 1, false),
            new BitField("NvmErr", 0x28, 2, 1, false),
            new BitField("NvmDataLsb", 0x2C, 0, 8, false),
            new BitField("NvmDataMsb", 0x2D, 0, 8, false),
            new BitField("Osr_t", 0x36, 0, 3, true),
            new BitField("Osr_p", 0x36, 3, 3, true),
            new BitField("Pressure_en", 0x36, 6, 1, true),
            new BitField("Odr", 0x37, 2, 5, true),
            new BitField("Powermode", 0x37, 0, 2, true),
            new BitField("odr_is_valid", 0x38, 7, 1, true),
            new BitField("Cmd", 0x7E, 0, 8, true),
        };

        public BMP580MMP(bool shadow) : base(shadow, Fields)
        {
        }

        public delegate void AsicProperty(string prop, byte index);

        public delegate void BinaryViewUpdate(byte index);

        public static event AsicProperty ASICPropertyUpdateEvent;

        public static event BinaryViewUpdate BinaryViewUpdateEvent;

        public bool NvmRdy
        {
            get { return Flag("NvmRdy"); }
        }

        public bool NvmErr
        {
            get { return Flag("NvmErr"); }
        }

        public byte NvmDataLsb
        {
            get { return Get("NvmDataLsb"); }
        }

        public byte NvmDataMsb
        {
            get { return Get("NvmDataMsb"); }
        }

        /// <summary>
        /// 0 standby, 1 normal, 2 forced, 3 non-stop.
        /// </summary>
        public byte Powermode
        {
            get { return Get("Powermode"); }
            set { Set("Powermode", value); }
        }

        /// <summary>
        /// 0 = 240 Hz … 31 = 0.125 Hz.
        /// </summary>
        public byte Odr
        {
            get { return Get("Odr"); }
            set { Set("Odr", value); }
        }

        public byte Osr_p
        {
            get { return Get("Osr_p"); }
            set { Set("Osr_p", value); }
        }

        public byte Osr_t
        {
            get { return Get("Osr_t"); }
            set { Set("Osr_t", value); }
        }

        public bool Pressure_en
        {
            get { return Flag("Pressure_en"); }
            set { Set("Pressure_en", value ? 1 : 0); }
        }

        public byte Cmd
        {
            get { return Get("Cmd"); }
            set { Set("Cmd", value); }
        }

        protected override void OnProperty(string name, byte value)
        {
            if (ASICPropertyUpdateEvent != null)
            {
                ASICPropertyUpdateEvent(name, value);
            }
        }

        protected override void OnBinaryView(byte address)
        {
            if (BinaryViewUpdateEvent != null)
            {
                BinaryViewUpdateEvent(address);
            }
        }
    }
}
