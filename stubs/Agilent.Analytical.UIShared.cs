// Stand-in for the shared units library (Agilent.Analytical.UIShared): unit kinds, raw instrument
// values to display text, pneumatics results and enum display text. The flow physics is in
// FlowEngine.cs beside this file.
//
// Raw (instrument) scales used throughout:
//   temperature  degrees C            temperature rate  degrees C/min
//   time         minutes              LocalTime         milliseconds
//   flow         mL/min at NTP        flow rate         mL/min/min
//   pressure     microbar, gauge (relative to FlowEngine.PNTP); PSIA shows it as absolute psi
//   pressure rate microbar/min
//   length       m (column length, and also diameter and film thickness, shown in um)
//   velocity     cm/s                 volume            uL (uL) or mL (T_ML)
//   voltage      mV (IonChamberVoltage)
using System;
using System.Globalization;
using System.Text;

namespace Agilent.Analytical.UIShared
{
    /// <summary>
    /// Kinds of units a value can carry. Spellings of one unit share one value; 0 is unitless.
    /// </summary>
    public enum UnitsTypes
    {
        /// <summary>No units: the raw value is shown as it is.</summary>
        None = 0,
        NoUnits = None,
        Nounits = None,
        unitless = None,
        T_NONE = None,
        Undefined = None,
        Unknown = None,
        Enumerated = None,

        /// <summary>Temperature, raw degrees C.</summary>
        Celsius = 1,
        C = Celsius,
        degC = Celsius,
        TemperatureC = Celsius,
        eUT_DEGREE_CELSIUS = Celsius,
        Temperature = Celsius,
        TEMPERATURE = Celsius,
        utTemperature = Celsius,
        ColdTrapTemp = Celsius,

        /// <summary>Temperature rate, raw degrees C per minute.</summary>
        CelsiusPerMin = 2,
        TEMPERATURE_RATE = CelsiusPerMin,

        /// <summary>Time, raw minutes.</summary>
        Minutes = 3,
        Mins = Minutes,
        T_MIN = Minutes,
        utMinute = Minutes,
        UNITS_MINUTES = Minutes,
        Time = Minutes,
        TIME = Minutes,
        InjTime = Minutes,

        /// <summary>Time, raw milliseconds, shown in minutes.</summary>
        LocalTime = 4,

        /// <summary>Gas flow, raw mL/min.</summary>
        Flow = 5,
        FLOW = Flow,
        ml_min = Flow,
        mLMin = Flow,
        mLperMin = Flow,
        MLPerMIN = Flow,
        UNITS_ML_PER_MIN = Flow,
        UNITS_FLOW_ML_PER_MIN = Flow,
        utGasFlowRate = Flow,
        VolumetricFlow = Flow,

        /// <summary>Flow rate, raw mL/min per minute.</summary>
        FLOW_RATE = 6,

        /// <summary>Gauge pressure, raw microbar, shown in the pressure display unit.</summary>
        Pressure = 7,
        PRESSURE = Pressure,
        PressurePSI = Pressure,
        UNITS_PSI = Pressure,
        KPASig = Pressure,

        /// <summary>Pressure rate, raw microbar per minute.</summary>
        PRESSURE_RATE = 8,

        /// <summary>Gauge pressure, raw microbar, shown as absolute psi.</summary>
        PSIA = 9,

        /// <summary>Long length, raw m.</summary>
        Length = 10,
        LENGTH = Length,

        /// <summary>Short length (diameter, film), raw m, shown in um.</summary>
        MicroLength = 11,
        IDIA = MicroLength,

        /// <summary>Linear velocity, raw cm/s.</summary>
        Velocity = 12,
        VELOCITY = Velocity,

        /// <summary>Volume, raw uL.</summary>
        uL = 13,

        /// <summary>Volume, raw mL.</summary>
        T_ML = 14,
        VialUnitsML = T_ML,

        /// <summary>Voltage, raw mV, shown in V.</summary>
        IonChamberVoltage = 15,
    }

    /// <summary>
    /// Display formatter for one kind of quantity: display value = (raw + offset) * DisplayMultiplier.
    /// </summary>
    public class QPInfo
    {
        private const string DefaultFormat = "0.###";
        private const double RelativeTolerance = 1.0e-6;

        private double m_offset;
        private string m_format = DefaultFormat;

        /// <summary>Creates a unitless formatter (multiplier 1).</summary>
        public QPInfo()
        {
            DisplayMultiplier = 1.0;
            DisplayUnits = string.Empty;
        }

        internal QPInfo(double multiplier, string units, double offset = 0.0)
        {
            DisplayMultiplier = multiplier;
            DisplayUnits = units;
            m_offset = offset;
        }

        /// <summary>Factor from raw value to displayed value.</summary>
        public double DisplayMultiplier { get; set; }

        /// <summary>Unit text shown after the value.</summary>
        public string DisplayUnits { get; set; }

        /// <summary>True when the two values agree within a small relative tolerance.</summary>
        public static bool ApproximatelyEqual(double a, double b)
        {
            if (a == b)
            {
                return true;
            }
            return Math.Abs(a - b) <= RelativeTolerance * Math.Max(Math.Abs(a), Math.Abs(b));
        }

        /// <summary>Formats a raw value for display, with the unit text when asked.</summary>
        public string FormatDisplay(double raw, bool withUnits)
        {
            double value = (raw + m_offset) * DisplayMultiplier;
            string text = value.ToString(m_format, CultureInfo.InvariantCulture);
            if (text == "-0")
            {
                text = "0";
            }
            if (withUnits && !string.IsNullOrEmpty(DisplayUnits))
            {
                text += " " + DisplayUnits;
            }
            return text;
        }

        /// <summary>Sets multiplier, unit text and format to those of the given kind of units.</summary>
        public void SetupField(UnitsTypes units)
        {
            QPInfo source = Units.Formatter(units);
            DisplayMultiplier = source.DisplayMultiplier;
            DisplayUnits = source.DisplayUnits;
            m_offset = source.m_offset;
            m_format = source.m_format;
        }
    }

    /// <summary>
    /// Converts raw instrument values to display text. The per-quantity formatters can be
    /// changed (e.g. PressureUnits for another pressure unit); RawToFormat follows them.
    /// </summary>
    public static class Units
    {
        /// <summary>psi per microbar (raw pressure unit).</summary>
        public const double MicroBarToPsi = 14.695948775513449 / 1013250.0;

        private static readonly QPInfo s_none = new QPInfo(1.0, string.Empty);
        private static readonly QPInfo s_localTime = new QPInfo(1.0 / 60000.0, "min");
        private static readonly QPInfo s_psia = new QPInfo(MicroBarToPsi, "psia", FlowEngine.PNTP);
        private static readonly QPInfo s_velocity = new QPInfo(1.0, "cm/s");
        private static readonly QPInfo s_microLiters = new QPInfo(1.0, "\u00b5L");
        private static readonly QPInfo s_milliLiters = new QPInfo(1.0, "mL");
        private static readonly QPInfo s_volts = new QPInfo(0.001, "V");

        /// <summary>Flow display (raw mL/min).</summary>
        public static QPInfo FlowUnits { get; set; } = new QPInfo(1.0, "mL/min");

        /// <summary>Flow rate display (raw mL/min/min).</summary>
        public static QPInfo FlowChangeUnits { get; set; } = new QPInfo(1.0, "mL/min/min");

        /// <summary>Gauge pressure display (raw microbar, shown in psi).</summary>
        public static QPInfo PressureUnits { get; set; } = new QPInfo(MicroBarToPsi, "psi");

        /// <summary>Pressure rate display (raw microbar/min, shown in psi/min).</summary>
        public static QPInfo PressureChangeUnits { get; set; } = new QPInfo(MicroBarToPsi, "psi/min");

        /// <summary>Temperature display (raw degrees C).</summary>
        public static QPInfo TemperatureUnits { get; set; } = new QPInfo(1.0, "\u00b0C");

        /// <summary>Temperature rate display (raw degrees C/min).</summary>
        public static QPInfo TemperatureChangeUnits { get; set; } = new QPInfo(1.0, "\u00b0C/min");

        /// <summary>Time display (raw minutes).</summary>
        public static QPInfo TimeUnits { get; set; } = new QPInfo(1.0, "min");

        /// <summary>Long length display (raw m).</summary>
        public static QPInfo LongLengthUnits { get; set; } = new QPInfo(1.0, "m");

        /// <summary>Short length display (raw m, shown in um).</summary>
        public static QPInfo ShortLengthUnits { get; set; } = new QPInfo(1.0e6, "\u00b5m");

        /// <summary>Unit text for the kind of units (empty when unitless).</summary>
        public static string DisplayUnits(UnitsTypes units)
        {
            return Formatter(units).DisplayUnits;
        }

        /// <summary>Raw value to display text with its unit text.</summary>
        public static string RawToFormat(double raw, UnitsTypes units)
        {
            return RawToFormat(raw, units, true);
        }

        /// <summary>Raw value to display text, with the unit text when withUnits is true.</summary>
        public static string RawToFormat(double raw, UnitsTypes units, bool withUnits)
        {
            return Formatter(units).FormatDisplay(raw, withUnits);
        }

        /// <summary>The formatter used for a kind of units.</summary>
        internal static QPInfo Formatter(UnitsTypes units)
        {
            switch (units)
            {
                case UnitsTypes.Celsius: return TemperatureUnits;
                case UnitsTypes.CelsiusPerMin: return TemperatureChangeUnits;
                case UnitsTypes.Minutes: return TimeUnits;
                case UnitsTypes.LocalTime: return s_localTime;
                case UnitsTypes.Flow: return FlowUnits;
                case UnitsTypes.FLOW_RATE: return FlowChangeUnits;
                case UnitsTypes.Pressure: return PressureUnits;
                case UnitsTypes.PRESSURE_RATE: return PressureChangeUnits;
                case UnitsTypes.PSIA: return s_psia;
                case UnitsTypes.Length: return LongLengthUnits;
                case UnitsTypes.MicroLength: return ShortLengthUnits;
                case UnitsTypes.Velocity: return s_velocity;
                case UnitsTypes.uL: return s_microLiters;
                case UnitsTypes.T_ML: return s_milliLiters;
                case UnitsTypes.IonChamberVoltage: return s_volts;
                default: return s_none;
            }
        }
    }

    /// <summary>
    /// One column's pneumatic state. Pressures raw microbar gauge, Temperature degrees C,
    /// Flow mL/min (NTP), Velocity cm/s (average linear), Holdup and time minutes.
    /// </summary>
    public class Pneumatics
    {
        /// <summary>Creates an invalid state with no gas selected.</summary>
        public Pneumatics()
        {
            gas = GasType.UNSELECTED;
        }

        /// <summary>Column flow, mL/min at NTP.</summary>
        public double Flow { get; set; }

        /// <summary>Carrier gas.</summary>
        public GasType gas { get; set; }

        /// <summary>Holdup (dead) time, minutes.</summary>
        public double Holdup { get; set; }

        /// <summary>Inlet pressure, raw gauge.</summary>
        public double Pin { get; set; }

        /// <summary>Outlet pressure, raw gauge (-FlowEngine.PNTP is vacuum).</summary>
        public double Pout { get; set; }

        /// <summary>Column temperature, degrees C.</summary>
        public double Temperature { get; set; }

        /// <summary>Time in the run, minutes.</summary>
        public double time { get; set; }

        /// <summary>True when the values were solved.</summary>
        public bool Valid { get; set; }

        /// <summary>Average linear velocity, cm/s.</summary>
        public double Velocity { get; set; }

        /// <summary>
        /// Converts velocity (cm/s) to holdup (min), or holdup to velocity, for a column of the
        /// given length (m): result = length / (0.6 * value). A value of 0 gives 0.
        /// </summary>
        public static double HoldupVelocity(double value, double length)
        {
            if (value == 0.0)
            {
                return 0.0;
            }
            return length / (0.6 * value);
        }
    }

    /// <summary>Display text for the values of an enum.</summary>
    public class i18NEnum<T>
    {
        /// <summary>The value's name split into words ("LengthOnly" gives "Length Only").</summary>
        public string Display(T value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            string name = value.ToString();
            StringBuilder text = new StringBuilder(name.Length + 8);
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (c == '_')
                {
                    if (text.Length > 0 && text[text.Length - 1] != ' ')
                    {
                        text.Append(' ');
                    }
                    continue;
                }
                if (i > 0 && char.IsUpper(c) && char.IsLower(name[i - 1]) && text.Length > 0 && text[text.Length - 1] != ' ')
                {
                    text.Append(' ');
                }
                text.Append(c);
            }
            return text.ToString().Trim();
        }
    }
}
