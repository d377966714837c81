// Stand-in for the board vendor's BSTProtocol library: bus and streaming enums, the streaming settings the plug-in
// sends, the link set-up classes and the streaming packet queue fed by the simulated board (BSTBoard.CBoard).
using System;
using System.Collections.Generic;
using BSTBoard;
using XMLConfigLib;

namespace BSTProtocol
{
    public enum EWriteMode
    {
        SensorInterfaceOnly,
        GYRO_WRITE_REG_ADDR_AUTO_INCREMENT,
        eOutNow,
        Burst,
        Direct,
        BlockingTask,
        Single_Write,
        DefaultRead,
        Synchronous,
        WriteThenRead,
    }

    public enum EWriteRespone
    {
        Direct,
        ReadResponse,
        Write,
        Synchronous,
    }

    public enum ESensorInterface
    {
        I2C,
        SPI,
        eI2C = I2C,
    }

    public enum EI2CSpeed
    {
    }

    public enum ESPILength
    {
    }

    public enum ESPISpeed
    {
    }

    public enum ESPIMode
    {
    }

    public enum EONOFF
    {
        Off,
        On,
    }

    public enum MultioIOMASKS
    {
        None,
    }

    /// <summary>
    /// Chip-select lines of the SPI bus, numbered like EChipSelect.
    /// </summary>
    public enum ESensorInterfaceCS
    {
        CS,
    }

    /// <summary>
    /// Chip-select pins by the names the sensor configuration gives them (lower case).
    /// </summary>
    public enum EChipSelect
    {
        cs,
    }

    /// <summary>
    /// I2C sensors the board streams from.
    /// </summary>
    public enum ESensorAndChipSelect
    {
        BMP482,
    }

    public enum MultiIO
    {
        MultiIO_6 = 6,
        MultiIO_9 = 9,
    }

    public enum ESamplingTimeUnit
    {
        US,
        MS,
    }

    public enum EStreamingFeature
    {
        StreamingFIFO,
        PressureSensor,
    }

    public enum ESamples
    {
        Sample256,
        Infinite_Samples,
    }

    public enum CommandHeaderType
    {
        CMD_START_STREAM_ADD,
        API_SIGN,
    }

    public enum RegisterType
    {
        BigEndian,
    }

    public enum ClearOnWrite
    {
        NA,
    }

    /// <summary>
    /// What the board reads for one sample: the data block, then the status block, then the interrupt pins.
    /// </summary>
    public struct SSensorDetails
    {
        public byte AccelAddress { get; set; }
        public byte AccelCount { get; set; }
        public byte StatusRegisterAddress { get; set; }
        public byte StatusRegisterCount { get; set; }
        public byte NoofInterrupts { get; set; }
        public MultiIO Int1 { get; set; }
        public MultiIO Int2 { get; set; }
    }

    /// <summary>
    /// Streaming settings of one sensor. SensorInterface is an SPI chip select (ESensorInterfaceCS) or an I2C
    /// sensor (ESensorAndChipSelect); on SPI the data and status counts include one dummy byte each.
    /// </summary>
    public struct SSensorStreamingSetting
    {
        public byte SensorID { get; set; }
        public byte SensorCommandSize { get; set; }
        public Enum SensorInterface { get; set; }
        public EONOFF AnalogSwitchState { get; set; }
        public ushort DeviceAddress { get; set; }
        public double SamplingTime { get; set; }
        public ESamplingTimeUnit SamplingTimeUnits { get; set; }
        public SSensorDetails SensorDetails { get; set; }
    }

    public static class Protocol
    {
        /// <summary>
        /// Commands to the board.
        /// </summary>
        public static class Set
        {
            private static SSensorStreamingSetting _sensor;

            /// <summary>
            /// Infinite pressure-sensor sampling starts the board's timer; every other call stops it.
            /// </summary>
            public static void StartStopStreaming(EStreamingFeature feature, ESamples samples, CommandHeaderType header)
            {
                if (feature == EStreamingFeature.PressureSensor && samples == ESamples.Infinite_Samples)
                {
                    CBoard.StartStreaming(_sensor);
                }
                else
                {
                    CBoard.StopStreaming();
                }
            }

            public static void GeneralStreamingSettings(int n1, int n2, int n3, ESamplingTimeUnit unit, CommandHeaderType header)
            {
                // The simulated board streams by the sensor settings alone; it keeps none of these.
            }

            public static void SensorStreamingSettings(SSensorStreamingSetting setting, CommandHeaderType header, RegisterType registerType, ClearOnWrite clearOnWrite)
            {
                _sensor = setting;
            }
        }

        public static class ProtocolDecoder
        {
            /// <summary>
            /// The queue of streamed packets (thread-safe: the board's timer fills it, the plug-in's worker empties it).
            /// </summary>
            public static class StreamingData
            {
                private static readonly Queue<byte[]> Packets = new Queue<byte[]>();

                public static void M_ClearBuffer()
                {
                    lock (Packets)
                    {
                        Packets.Clear();
                    }
                }

                public static int M_GetBufferCountForDisp()
                {
                    lock (Packets)
                    {
                        return Packets.Count;
                    }
                }

                /// <summary>
                /// The oldest packet, or null when none is queued.
                /// </summary>
                public static byte[] M_ReadOneSampleForDisplay()
                {
                    lock (Packets)
                    {
                        return Packets.Count > 0 ? Packets.Dequeue() : null;
                    }
                }

                internal static void Add(byte[] packet)
                {
                    lock (Packets)
                    {
                        Packets.Enqueue(packet);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets up the board's link to the sensor.
    /// </summary>
    public abstract class SensorCommunicationSetup
    {
        private readonly ESensorInterface _bus;

        protected SensorCommunicationSetup(ESensorInterface bus)
        {
            _bus = bus;
        }

        /// <summary>
        /// Makes this bus the active one; optionally stops streaming first and soft-resets the sensor.
        /// </summary>
        public void Initialise(bool resetSensor, bool stopStreaming)
        {
            if (stopStreaming)
            {
                CBoard.StopStreaming();
            }
            CBoard.Interface = _bus;
            if (resetSensor)
            {
                CBoard.WriteRegister(0x7E, 0xB6);
            }
        }
    }

    public class I2CCommunicationSetup : SensorCommunicationSetup
    {
        public I2CCommunicationSetup(List<AsicConfiguredData> asicInfo, string i2cSpeed) : base(ESensorInterface.I2C)
        {
        }
    }

    public class SPICommunicationSetup : SensorCommunicationSetup
    {
        public SPICommunicationSetup(List<AsicConfiguredData> asicInfo, string csSpeed, string length, string mode) : base(ESensorInterface.SPI)
        {
        }
    }
}
