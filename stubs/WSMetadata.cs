// Stand-in for the instrument's metadata supplier (namespace WSMetadata): the limits of each device
// kind that the model checks setpoints against. One fixed set of plausible instrument values, in
// raw units: flow mL/min, temperature degrees C, time minutes.
using Agilent.Analytical.WS7890.Client;

namespace WSMetadata
{
    /// <summary>Supplies the instrument limits.</summary>
    public static class Supplier
    {
        /// <summary>Limits of the current instrument.</summary>
        public static SupplierCurrent Current { get; } = new SupplierCurrent();

        /// <summary>An inlet kind's total flow ranges: with He or H2, and with Ar or N2 (and other gases).</summary>
        internal static InletMetadataType MakeInlet(double maxHeH2, double maxArN2, double min = 0.0)
        {
            return new InletMetadataType
            {
                TotalFlowHeH2 = new InletMetadataTypeTotalFlowHeH2 { Minimum = min, Maximum = maxHeH2 },
                TotalFlowArN2 = new InletMetadataTypeTotalFlowArN2 { Minimum = min, Maximum = maxArN2 },
            };
        }

        /// <summary>A detector kind's makeup flow limit.</summary>
        internal static DetectorMetadataType MakeDetector(double maxMakeup)
        {
            return new DetectorMetadataType { MakeupFlow = new DetectorMetadataTypeMakeupFlow { Maximum = maxMakeup } };
        }
    }

    /// <summary>Limits of the current instrument, by device kind.</summary>
    public class SupplierCurrent
    {
        /// <summary>Detector limits.</summary>
        public SupplierCurrentDetector Detector { get; } = new SupplierCurrentDetector();
        /// <summary>Inlet limits.</summary>
        public SupplierCurrentInlet Inlet { get; } = new SupplierCurrentInlet();
        /// <summary>Mini sample station limits.</summary>
        public MetadataMSS MSS { get; } = new MetadataMSS();
        /// <summary>Pressure control module channel A flow limits.</summary>
        public InletMetadataType PCM { get; } = Supplier.MakeInlet(100.0, 100.0);
        /// <summary>Thermal aux zone limits.</summary>
        public SupplierCurrentThermalAuxZones ThermalAuxZones { get; } = new SupplierCurrentThermalAuxZones();
        /// <summary>Time limits.</summary>
        public SupplierCurrentTimes Times { get; } = new SupplierCurrentTimes();
    }

    /// <summary>Total flow limits of each inlet kind.</summary>
    public class SupplierCurrentInlet
    {
        /// <summary>Cool on-column inlet.</summary>
        public InletMetadataType COC { get; } = Supplier.MakeInlet(200.0, 100.0);
        /// <summary>Purged packed inlet.</summary>
        public InletMetadataType PP { get; } = Supplier.MakeInlet(200.0, 100.0);
        /// <summary>Programmable temperature vaporizing inlet.</summary>
        public InletMetadataType PTV { get; } = Supplier.MakeInlet(1250.0, 200.0);
        /// <summary>Split/splitless inlet, 100 psi.</summary>
        public InletMetadataType SS100 { get; } = Supplier.MakeInlet(1250.0, 200.0);
        /// <summary>Split/splitless inlet, 150 psi.</summary>
        public InletMetadataType SS150 { get; } = Supplier.MakeInlet(1250.0, 200.0);
        /// <summary>Volatiles interface.</summary>
        public InletMetadataType VI { get; } = Supplier.MakeInlet(100.0, 100.0);
    }

    /// <summary>Maximum temperatures of the thermal aux zone kinds.</summary>
    public class SupplierCurrentThermalAuxZones
    {
        /// <summary>AED transfer line.</summary>
        public SupplierCurrentThermalAuxZonesAEDTransferLine AEDTransferLine { get; } = new SupplierCurrentThermalAuxZonesAEDTransferLine();
        /// <summary>MSD transfer line.</summary>
        public SupplierCurrentThermalAuxZonesMSDTransferLine MSDTransferLine { get; } = new SupplierCurrentThermalAuxZonesMSDTransferLine();
        /// <summary>Nickel catalyst tube.</summary>
        public SupplierCurrentThermalAuxZonesNickelCatalystTube NickelCatalystTube { get; } = new SupplierCurrentThermalAuxZonesNickelCatalystTube();
        /// <summary>Any other zone.</summary>
        public SupplierCurrentThermalAuxZonesOther Other { get; } = new SupplierCurrentThermalAuxZonesOther();
    }

    /// <summary>Makeup flow limits of each detector kind.</summary>
    public class SupplierCurrentDetector
    {
        /// <summary>Electron capture detector.</summary>
        public DetectorMetadataType ECD { get; } = Supplier.MakeDetector(150.0);
        /// <summary>Flame ionization detector.</summary>
        public DetectorMetadataType FID { get; } = Supplier.MakeDetector(100.0);
        /// <summary>Flame photometric detector.</summary>
        public DetectorMetadataType FPD { get; } = Supplier.MakeDetector(100.0);
        /// <summary>Nitrogen-phosphorus detector.</summary>
        public DetectorMetadataType NPD { get; } = Supplier.MakeDetector(100.0);
        /// <summary>Thermal conductivity detector (H2 makeup has its own limit).</summary>
        public DetectorMetadataType TCD { get; } = Supplier.MakeDetector(20.0);
    }

    /// <summary>Time limits.</summary>
    public class SupplierCurrentTimes
    {
        /// <summary>Longest run (and post-run) time, minutes.</summary>
        public double MaxRunTime { get; } = 999.99;
    }

    /// <summary>AED transfer line limit.</summary>
    public class SupplierCurrentThermalAuxZonesAEDTransferLine
    {
        /// <summary>Maximum temperature, degrees C.</summary>
        public double Maximum { get; } = 450.0;
    }

    /// <summary>MSD transfer line limit.</summary>
    public class SupplierCurrentThermalAuxZonesMSDTransferLine
    {
        /// <summary>Maximum temperature, degrees C.</summary>
        public double Maximum { get; } = 350.0;
    }

    /// <summary>Nickel catalyst tube limit.</summary>
    public class SupplierCurrentThermalAuxZonesNickelCatalystTube
    {
        /// <summary>Maximum temperature, degrees C.</summary>
        public double Maximum { get; } = 400.0;
    }

    /// <summary>Limits of any other thermal aux zone.</summary>
    public class SupplierCurrentThermalAuxZonesOther
    {
        /// <summary>Maximum temperature, degrees C.</summary>
        public double Maximum { get; } = 400.0;
        /// <summary>Minimum temperature without cryo, degrees C.</summary>
        public double Minimum { get; } = 0.0;
    }
}
