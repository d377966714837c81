// Stand-in for the vendor's BMP380-family library: its factory of sensor configuration readers.
namespace BMP380
{
    public static class MarkerFactory
    {
        /// <summary>
        /// The configuration reader for a sensor kind (1 = pressure sensor) and its XML file.
        /// </summary>
        public static XMLConfigLib.ReadConfiguredData GetSensorConfiguration(byte sensorKind, string xmlFileName)
        {
            return new XMLConfigLib.ReadPressureSensorConfig(xmlFileName);
        }
    }
}
