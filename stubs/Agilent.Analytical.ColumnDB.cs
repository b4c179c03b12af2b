using System;
using System.Collections.Generic;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.ColumnDB;
using Agilent.Analytical.UIShared;

namespace Agilent.Analytical.ColumnDB
{
    public class ColumnDescriptionEx
    {
        public ColumnSegmentDescription[] AuxSegments { get; set; }
        public double CalculatedDiameter { get; set; }
        public double CalculatedLength { get; set; }
        public DateTime CalibrationDateTime { get; set; }
        public CalibrationModeID CalibrationMode { get; set; }
        public double ColumnMaxTemp { get; set; }
        public double FilmThickness { get; set; }
        public int HeaterID { get; set; }
        public int InletConnection { get; set; }
        public bool IsComposite { get; set; }
        public string Name { get; set; }
        public double NominalDiameter { get; set; }
        public double NominalLength { get; set; }
        public int OutletConnection { get; set; }
        public bool Present { get; set; }
        public string SerialNumber { get; set; }
        public string Type { get; set; }
    }
    public class ColumnSegmentDescription
    {
        public double FilmThickness { get; set; }
        public int HeaterId { get; set; }
        public double NominalDiameter { get; set; }
        public double NominalLength { get; set; }
        public void SetParameters(double p0, double p1, double p2, int p3) { throw new System.NotImplementedException(); }
        public enum EId
        {
            Segment0 = 0,
            Segment1 = 1,
            Segment2 = 2,
        }
    }
    public static class ColumnDescription
    {
        public static string FormCombinedName(string p0, string p1) { throw new System.NotImplementedException(); }
        public static void SplitName(string p0, out string p1, out string p2) { throw new System.NotImplementedException(); }
    }
}
