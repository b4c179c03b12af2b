using System;
using System.Collections.Generic;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.ColumnDB;
using Agilent.Analytical.UIShared;

namespace Agilent.Analytical.AgGCDB
{
    public class Syringe
    {
        public int Id { get; set; }
        public string PartNumber { get; set; }
        public int Volume { get; set; }
    }
    public class Liner
    {
    }
    public class ColumnEx
    {
        public double ActualDiameter { get; set; }
        public double ActualLength { get; set; }
        public ColumnSegmentDescription[] AuxSegments { get; set; }
        public DateTime CalibrationDateTime { get; set; }
        public CalibrationModeID CalibrationMode { get; set; }
        public string Description { get; set; }
        public double FilmThickness { get; set; }
        public string GCSerialNumber { get; set; }
        public int HeaterID { get; set; }
        public int InletConnection { get; set; }
        public bool IsComposite { get; set; }
        public bool Locked { get; set; }
        public string Manufacturer { get; set; }
        public double MaxTemp { get; set; }
        public int MinTemp { get; set; }
        public double NominalDiameter { get; set; }
        public double NominalLength { get; set; }
        public int OutletConnection { get; set; }
        public string PartNumber { get; set; }
        public double ProgMaxTemp { get; set; }
        public string SerialNumber { get; set; }
    }
    public static class DBAccess
    {
        public static string Describe(Syringe p0) { throw new System.NotImplementedException(); }
        public static string Describe(Liner p0) { throw new System.NotImplementedException(); }
    }
}
