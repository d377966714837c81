namespace BMP482
{
    /// <summary>
    /// Plotter and dial modes; the value is the plug-in's Mode.
    /// </summary>
    public enum enmMode : byte
    {
        Altimeter = 0,
        Barometer = 1,
        Manometer = 2
    }

    /// <summary>
    /// Altitude units, in the order of cmbAbsoluteAltitude.
    /// </summary>
    public enum enmAltitudeUnit : byte
    {
        meter = 0,
        feet = 1
    }

    /// <summary>
    /// Sea level pressure units, in the order of cmbSeaLevelPressure.
    /// </summary>
    public enum enmBarometerUnit : byte
    {
        hPa = 0,
        mmHg = 1,
        PSI = 2
    }

    /// <summary>
    /// Absolute pressure units, in the order of cmbAbsolutePressure.
    /// </summary>
    public enum EManometerUnit : byte
    {
        hPa = 0,
        mmHg = 1,
        PSI = 2
    }

    /// <summary>
    /// Altitude unit names used in the data export header.
    /// </summary>
    public enum Altitudeunit : byte
    {
        meter = 0,
        feet = 1
    }

    /// <summary>
    /// Pressure unit names used in the data export header.
    /// </summary>
    public enum Pressureunit : byte
    {
        hPa = 0,
        mmHg = 1,
        PSI = 2
    }
}
