using System;
using System.Collections.Generic;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.ColumnDB;
using Agilent.Analytical.UIShared;

namespace WSMetadata.Extensions
{
    public static class Inlet
    {
        public static InletMetadataType APC { get; set; }
        public static double CryoMinAirTemp { get; set; }
        public static InletMetadataType PPZ { get; set; }
        public static InletMetadataType PTV2 { get; set; }
        public static InletMetadataType QQQ { get; set; }
        public static InletMetadataType SSZ { get; set; }
    }
    public static class ThermalAuxZones
    {
        public static double DefaultMaxRate { get; set; }
        public static double MinimumCO2Cryo { get; set; }
        public static double MinimumN2Cryo { get; set; }
        public static double UserConfigurableMaxRate { get; set; }
        public static double UserConfigurableMaxTemp { get; set; }
    }
    public static class ColumnOutlet
    {
        public static ColumnOutletPressure Pressure { get; set; }
    }
    public static class ALS
    {
        public static double SyringVolumeMinimum { get; set; }
    }
    public static class TCD
    {
        public static double H2MakeupFlowMaximum { get; set; }
    }
    public class ColumnOutletPressure
    {
        public double Maximum { get; set; }
        public double Minimum { get; set; }
    }
}
