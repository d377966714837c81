// Stand-in for the vendor's utility library: trace switches and the log-file helpers the plug-in uses.
using System;
using System.Diagnostics;
using System.Globalization;

namespace BSTUtil
{
    /// <summary>
    /// Trace output through System.Diagnostics.Trace, gated by the configured switches.
    /// </summary>
    public static class BSTTraceLog
    {
        public static BooleanSwitch Sm_TraceEnableSwitch = new BooleanSwitch("TraceEnable", "Enables the trace log");

        public static TraceSwitch Sm_TraceLevelSwitch = new TraceSwitch("TraceLevel", "Level of the trace log");

        public static void WriteLineIf(bool condition, string message)
        {
            Trace.WriteLineIf(condition, message);
        }
    }

    public static class Utility
    {
        /// <summary>
        /// The CSV delimiter of the current culture (its list separator).
        /// </summary>
        public static string _charDelimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

        /// <summary>
        /// Called by the host after it changed VDD/VDDIO, so the plug-in can set the sensor up again.
        /// </summary>
        public static Action PerformInitializeAfterVddvddioReset;

        public static string InitializeLogFileDelimiter()
        {
            _charDelimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            return _charDelimiter;
        }
    }
}
