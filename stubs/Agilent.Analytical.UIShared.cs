using System;
using System.Collections.Generic;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.ColumnDB;
using Agilent.Analytical.UIShared;

namespace Agilent.Analytical.UIShared
{
    public class Pneumatics
    {
        public double Flow { get; set; }
        public GasType gas { get; set; }
        public double Holdup { get; set; }
        public double Pin { get; set; }
        public double Pout { get; set; }
        public double Temperature { get; set; }
        public double time { get; set; }
        public bool Valid { get; set; }
        public double Velocity { get; set; }
        public static double HoldupVelocity(double p0, double p1) { throw new System.NotImplementedException(); }
    }
    public class QPInfo
    {
        public double DisplayMultiplier { get; set; }
        public string DisplayUnits { get; set; }
        public static bool ApproximatelyEqual(double p0, double p1) { throw new System.NotImplementedException(); }
        public string FormatDisplay(double p0, bool p1) { throw new System.NotImplementedException(); }
        public void SetupField(UnitsTypes p0) { throw new System.NotImplementedException(); }
    }
    public enum GasType
    {
        HYDROGEN = 0,
        UNSELECTED = 1,
    }
    public enum UnitsTypes
    {
        C = 0,
        Celsius = 1,
        CelsiusPerMin = 2,
        ColdTrapTemp = 3,
        degC = 4,
        Enumerated = 5,
        eUT_DEGREE_CELSIUS = 6,
        FLOW = 7,
        Flow = 8,
        FLOW_RATE = 9,
        IDIA = 10,
        InjTime = 11,
        IonChamberVoltage = 12,
        KPASig = 13,
        LENGTH = 14,
        Length = 15,
        LocalTime = 16,
        MicroLength = 17,
        Mins = 18,
        Minutes = 19,
        ml_min = 20,
        mLMin = 21,
        mLperMin = 22,
        MLPerMIN = 23,
        None = 24,
        Nounits = 25,
        NoUnits = 26,
        Pressure = 27,
        PRESSURE = 28,
        PRESSURE_RATE = 29,
        PressurePSI = 30,
        PSIA = 31,
        T_MIN = 32,
        T_ML = 33,
        T_NONE = 34,
        TEMPERATURE = 35,
        Temperature = 36,
        TEMPERATURE_RATE = 37,
        TemperatureC = 38,
        TIME = 39,
        Time = 40,
        uL = 41,
        Undefined = 42,
        unitless = 43,
        UNITS_FLOW_ML_PER_MIN = 44,
        UNITS_MINUTES = 45,
        UNITS_ML_PER_MIN = 46,
        UNITS_PSI = 47,
        Unknown = 48,
        utGasFlowRate = 49,
        utMinute = 50,
        utTemperature = 51,
        VELOCITY = 52,
        Velocity = 53,
        VialUnitsML = 54,
        VolumetricFlow = 55,
    }
    public static class FlowEngine
    {
        public static double PNTP { get; set; }
        public static double ColumnDiameter(GC_ColumnInfo p0) { throw new System.NotImplementedException(); }
        public static double ColumnFlow(double p0, double p1, double p2, double p3, double p4, double p5, GasType p6) { throw new System.NotImplementedException(); }
        public static double ColumnFlow(double p0, double p1, double p2, GC_ColumnInfo p3, GasID p4) { throw new System.NotImplementedException(); }
        public static double ColumnLength(GC_ColumnInfo p0) { throw new System.NotImplementedException(); }
        public static double ColumnPressure(double p0, double p1, double p2, double p3, double p4, double p5, GasType p6) { throw new System.NotImplementedException(); }
        public static double ColumnPressure(double p0, double p1, double p2, GC_ColumnInfo p3, GasID p4) { throw new System.NotImplementedException(); }
        public static double ColumnVelocity(double p0, double p1, double p2, double p3, double p4, double p5, GasType p6) { throw new System.NotImplementedException(); }
        public static double ColumnVelocity(double p0, double p1, double p2, GC_ColumnInfo p3, GasID p4) { throw new System.NotImplementedException(); }
        public static double CompoundColumnFlow(double p0, double p1, GasType p2, COPP[] p3, ref double[] p4, ref double[] p5, ref double p6) { throw new System.NotImplementedException(); }
        public static double CompoundColumnHoldup(double p0, double p1, GasType p2, COPP[] p3, ref double[] p4, ref double[] p5) { throw new System.NotImplementedException(); }
        public static double CompoundColumnPressure(double p0, double p1, GasType p2, COPP[] p3, ref double[] p4, ref double[] p5, ref double p6) { throw new System.NotImplementedException(); }
        public static double DiameterFromFlow(double p0, double p1, double p2, double p3, double p4, double p5, GasType p6) { throw new System.NotImplementedException(); }
        public static double LengthFromFlow(double p0, double p1, double p2, double p3, double p4, double p5, GasType p6) { throw new System.NotImplementedException(); }
        public static double PressureFromVelocity(double p0, double p1, double p2, double p3, double p4, double p5, GasType p6) { throw new System.NotImplementedException(); }
        public static double PressureFromVelocity(double p0, double p1, double p2, GC_ColumnInfo p3, GasID p4) { throw new System.NotImplementedException(); }
        public static GasID UIWSGas(GasType p0) { throw new System.NotImplementedException(); }
        public static GasType UIWSGas(GasID p0) { throw new System.NotImplementedException(); }
        public struct COPP
        {
            public double D { get; set; }
            public GasType gas { get; set; }
            public double L { get; set; }
            public double t { get; set; }
            public double T { get; set; }
        }
    }
    public class i18NEnum<T>
    {
        public string Display(T p0) { throw new System.NotImplementedException(); }
    }
    public static class Units
    {
        public static QPInfo FlowChangeUnits { get; set; }
        public static QPInfo FlowUnits { get; set; }
        public static QPInfo LongLengthUnits { get; set; }
        public static double MicroBarToPsi { get; set; }
        public static QPInfo PressureChangeUnits { get; set; }
        public static QPInfo PressureUnits { get; set; }
        public static QPInfo ShortLengthUnits { get; set; }
        public static QPInfo TemperatureChangeUnits { get; set; }
        public static QPInfo TemperatureUnits { get; set; }
        public static QPInfo TimeUnits { get; set; }
        public static string DisplayUnits(UnitsTypes p0) { throw new System.NotImplementedException(); }
        public static string RawToFormat(double p0, UnitsTypes p1, bool p2) { throw new System.NotImplementedException(); }
        public static string RawToFormat(double p0, UnitsTypes p1) { throw new System.NotImplementedException(); }
    }
}
