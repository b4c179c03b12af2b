using System;
using System.Collections.Generic;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.ColumnDB;
using Agilent.Analytical.UIShared;

namespace WSMetadata
{
    public class Supplier
    {
        public static SupplierCurrent Current { get; set; }
    }
    public class SupplierCurrent
    {
        public SupplierCurrentDetector Detector { get; set; }
        public SupplierCurrentInlet Inlet { get; set; }
        public MetadataMSS MSS { get; set; }
        public InletMetadataType PCM { get; set; }
        public SupplierCurrentThermalAuxZones ThermalAuxZones { get; set; }
        public SupplierCurrentTimes Times { get; set; }
    }
    public class SupplierCurrentInlet
    {
        public InletMetadataType COC { get; set; }
        public InletMetadataType PP { get; set; }
        public InletMetadataType PTV { get; set; }
        public InletMetadataType SS100 { get; set; }
        public InletMetadataType SS150 { get; set; }
        public InletMetadataType VI { get; set; }
    }
    public class SupplierCurrentThermalAuxZones
    {
        public SupplierCurrentThermalAuxZonesAEDTransferLine AEDTransferLine { get; set; }
        public SupplierCurrentThermalAuxZonesMSDTransferLine MSDTransferLine { get; set; }
        public SupplierCurrentThermalAuxZonesNickelCatalystTube NickelCatalystTube { get; set; }
        public SupplierCurrentThermalAuxZonesOther Other { get; set; }
    }
    public class SupplierCurrentDetector
    {
        public DetectorMetadataType ECD { get; set; }
        public DetectorMetadataType FID { get; set; }
        public DetectorMetadataType FPD { get; set; }
        public DetectorMetadataType NPD { get; set; }
        public DetectorMetadataType TCD { get; set; }
    }
    public class SupplierCurrentTimes
    {
        public double MaxRunTime { get; set; }
    }
    public class SupplierCurrentThermalAuxZonesAEDTransferLine
    {
        public double Maximum { get; set; }
    }
    public class SupplierCurrentThermalAuxZonesMSDTransferLine
    {
        public double Maximum { get; set; }
    }
    public class SupplierCurrentThermalAuxZonesNickelCatalystTube
    {
        public double Maximum { get; set; }
    }
    public class SupplierCurrentThermalAuxZonesOther
    {
        public double Maximum { get; set; }
        public double Minimum { get; set; }
    }
}
