using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;
using Agilent.RapidControl.DataInterfaces;

namespace Agilent.Analytical.GC7890.GCModel
{
    public static class Utility
    {
        public static double MaxRunTime { get; set; }
        public static void AreEqual(GC_Configuration p0, GC_Configuration p1, out string p2) { throw new System.NotImplementedException(); }
        public static int ArraySize<T>(T[] p0) { throw new System.NotImplementedException(); }
        public static string CompensateForUnicodeHalfWidth(string p0, int p1) { throw new System.NotImplementedException(); }
        public static T GetConfigSetting<T>(string p0, T p1) { throw new System.NotImplementedException(); }
        public static T GetFromXml<T>(string p0) { throw new System.NotImplementedException(); }
        public static string GetModelNumberFull(GCContextualMethod p0) { throw new System.NotImplementedException(); }
        public static T GetMyConfigSetting<T>(string p0, T p1) { throw new System.NotImplementedException(); }
        public static bool Is7890B(GCContextualMethod p0) { throw new System.NotImplementedException(); }
        public static bool IsFlowControl(ColumnFlowModeEnum p0) { throw new System.NotImplementedException(); }
        public static bool IsGCModelNumber(GC78SeriesModelNumber p0) { throw new System.NotImplementedException(); }
        public static bool IsNullOrEmpty<T>(T[] p0) { throw new System.NotImplementedException(); }
        public static bool IsRampedControl(ColumnFlowModeEnum p0) { throw new System.NotImplementedException(); }
        public static double MaxRampValue(RampControl p0, bool p1) { throw new System.NotImplementedException(); }
        public static T[] NewArray<T>(int p0) { throw new System.NotImplementedException(); }
        public static string PutToXml<T>(T p0) { throw new System.NotImplementedException(); }
        public static string RampToString(RampControl p0) { throw new System.NotImplementedException(); }
        public static double RampValue(RampControl p0, double p1) { throw new System.NotImplementedException(); }
        public static T[] ResizeArray<T>(T[] p0, int p1) { throw new System.NotImplementedException(); }
        public static void SetSavedModelNumber(string p0) { throw new System.NotImplementedException(); }
        public static string ShowObject<T>(T p0) { throw new System.NotImplementedException(); }
        public static RampControl StringToRamp(string p0) { throw new System.NotImplementedException(); }
        public static double TotalRampTime(RampControl p0) { throw new System.NotImplementedException(); }
        public static int TryParseDefault(string p0, int p1) { throw new System.NotImplementedException(); }
        public enum GC78SeriesModelNumber
        {
            FOUNDATION = 0,
            FusionLS = 1,
            GC5977 = 2,
            GC6850 = 3,
            GC6890 = 4,
            GC7820 = 5,
            GC7820A = 6,
            GC7890 = 7,
            GC_6980 = 8,
            GC_78_Series_FID = 9,
            Maranelli = 10,
            OVEN = 11,
            SAM = 12,
            SO = 13,
            TOPPER = 14,
        }
    }
}
